/*
 * Builds the tree model behind a property grid from one or more GenApi node maps. Starting at each
 * map's "Root" category, it walks categories recursively, turns each implemented leaf feature into
 * a PropertyGridFeature holding a WPF camera control chosen by a Mapper, and hangs it under its
 * category. Every build first loads a GUI XML, taken from the GuiXml string, else Input.XML in the
 * working directory, else the embedded default, which supplies the debug flag, decimal places and
 * the Mapper's rules. The selector builders also nest the features a selector node selects beneath
 * that selector and use _knownNodeNames to place a name once. Created controls collect in
 * _allCameraControlObjects, which no build resets, and HasChildren and GetChildren expose the
 * finished tree.
 */
namespace SpinnakerNET.GUI.WPFControls {
    using GenApi = SpinnakerNET.GenApi;
    using log4net;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Windows;
    using System.Windows.Automation.Peers;
    using System.Windows.Controls;
    using System.Xml;
    using System.Xml.Linq;
    using WPFControls.Components;

    /// <summary>
    /// Serves a tree view through HasChildren and GetChildren; until one of the Create methods
    /// runs, the root built by the default constructor has no children, so the view shows an empty
    /// tree.
    /// </summary>
    internal class FeatureModel : IHierarchicalDataModel {

        /// <summary>
        /// The logger is obtained for PropertyGridControl, so messages from this model appear under
        /// that type's logger name.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(PropertyGridControl));
        /// <summary>
        /// Shared by both XML load paths: DTDs are ignored, the null XmlResolver means no external
        /// entity or schema is fetched, and whitespace-only nodes are dropped from the loaded tree.
        /// </summary>
        private static readonly XmlReaderSettings _safeXmlSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null, IgnoreWhitespace = true };
        private PropertyGridFeature _rootFeature;
        /// <summary>
        /// Recursion depth of the tree builders: 0 between builds and 1 while the direct features
        /// of a map's Root category are walked; it decides whether a category is always kept or
        /// kept only when it ends up with children.
        /// </summary>
        private int _level = 0;
        /// <summary>
        /// Bumped once for every category or leaf a builder processes, across all instances, and
        /// never reset here; the multi-map builders declare a local count that shadows it.
        /// </summary>
        public static int count = 0;

        /// <summary>
        /// Log prefix, e.g. serial "1234" gives "[SN:1234] " with a trailing space so it can sit
        /// directly before the message; without a serial it adds nothing.
        /// </summary>
        internal string FormattedSerialNumber {
            get {
                if (!string.IsNullOrEmpty(this._serialNumber)) {
                    return string.Format("[SN:{0}] ", this._serialNumber);
                } else {
                    return "";
                }
            }
        }

        /// <summary>
        /// Returns the live list, not a copy, so callers see controls added by later builds.
        /// </summary>
        public List<ICameraControl> AllControls {
            get { return _allCameraControlObjects; }
        }

        /// <summary>
        /// When non-empty this XML wins over Input.XML and the embedded default; it must be set
        /// before a Create call to affect that build.
        /// </summary>
        private string _guiXml = string.Empty;
        public string GuiXml {
            get {
                return _guiXml;
            }
            set {
                _guiXml = value;
            }
        }

        private string _keyWords = string.Empty;
        private string _alternativeKeywords = string.Empty;
        private GenApi.INodeMap _nodeMap;
        private List<GenApi.INodeMap> _nodeMaps;
        /// <summary>
        /// Set only by the single-map builders; the multi-map builders create a local Mapper for
        /// each map and leave this field unchanged.
        /// </summary>
        private Mapper _mapper;
        private GenApi.Visibility _visibility;
        private List<ICameraControl> _allCameraControlObjects;
        /// <summary>
        /// IDs of earlier controls that have already been handed back out in selector mode, so a
        /// second feature with the same name gets a fresh control instead of the same one again.
        /// </summary>
        private List<string> _matchedExistingControls;
        private bool _searchDescriptionArea = false;
        private bool _searchWholeWords = false;
        private bool _matchCase = false;
        /// <summary>
        /// Names already placed under a selector node; each selector build resets it to null, and
        /// the first leaf the selector walk meets creates it.
        /// </summary>
        private List<string> _knownNodeNames;
        private bool _debugModeActive = false;
        private int _decimalPlaces = 2; // Pulling from XML File. Setting default
        internal string _serialNumber = "";
        internal PropertyGridInternal _propertyGridInternal;

        /// <summary>
        /// Starts with an empty root so GetChildren and HasChildren work before any build.
        /// </summary>
        public FeatureModel() {
            this._rootFeature = new PropertyGridFeature();
        }

        /// <summary>
        /// Shares, rather than copies, the other model's root feature and control list; everything
        /// else, including GuiXml, keeps its defaults, so a build on this model loads the file or
        /// default XML and appends to the same control list the source model uses.
        /// </summary>
        public FeatureModel(FeatureModel model) {
            this._rootFeature = model.RootFeature;
            _allCameraControlObjects = model.AllControls;
        }

        public bool SearchDescriptionArea {
            set { _searchDescriptionArea = value; }
            get { return _searchDescriptionArea; }
        }

        public bool SearchWholeWords {
            set { _searchWholeWords = value; }
            get { return _searchWholeWords; }
        }

        public bool MatchCase {
            set { _matchCase = value; }
            get { return _matchCase; }
        }

        /// <summary>
        /// Single-map build: stores the map and visibility, loads the XML, reads the debug flag and
        /// decimal places from it, builds the Mapper, then replaces the root and fills it
        /// recursively. Failures on single features are logged inside the walk, while errors
        /// loading XML or reading "Root" reach the caller; otherwise it returns true.
        /// </summary>
        public bool CreateModel(GenApi.INodeMap map, GenApi.Visibility visibility) {
            this._nodeMap = map;
            this._visibility = visibility;

            XElement xmlRoot = LoadGUIXML(null);

            this._debugModeActive = GUI.XMLParser.CheckDebugFlag(xmlRoot);
            this._decimalPlaces = GUI.XMLParser.CheckDecimalPlaces(xmlRoot);

            this._mapper = new Mapper(xmlRoot, this._nodeMap);
            // The map's "Root" node must be a category; any other node type makes this cast throw.
            var category = (GenApi.ICategory)map["Root"];

            // Each build replaces the root, discarding the previous tree, but the control list
            // from earlier builds stays.
            this._rootFeature = new PropertyGridFeature();
            this._rootFeature.FeatureDisplayName = "root";
            this._rootFeature.FeatureName = "root";
            this._rootFeature.NodeVisibility = GenApi.Visibility.Beginner;

            //Start Recursive process
            CreateFeatureTreeModel(category, this._rootFeature, map, _mapper);

            return true;
        }

        /// <summary>
        /// Multi-map build. When categoryStrings is given it must hold at least one name per map,
        /// used in map order as a wrapper category for that map's features; without it the features
        /// of all maps merge directly under one root.
        /// </summary>
        public bool CreateModel(List<GenApi.INodeMap> maps, GenApi.Visibility visibility, List<string> categoryStrings = null) {
            this._nodeMaps = maps;
            this._visibility = visibility;

            XElement xmlRoot = LoadGUIXML(null);

            this._debugModeActive = GUI.XMLParser.CheckDebugFlag(xmlRoot);
            this._decimalPlaces = GUI.XMLParser.CheckDecimalPlaces(xmlRoot);

            this._rootFeature = new PropertyGridFeature();
            this._rootFeature.FeatureDisplayName = "root";
            this._rootFeature.FeatureName = "root";
            this._rootFeature.NodeVisibility = GenApi.Visibility.Beginner;

            // Index into categoryStrings, advanced only when a wrapper category is created.
            int count = 0;
            // Each element is cast to the concrete GenApi.NodeMap type, so a list entry of another
            // INodeMap type throws here.
            foreach (GenApi.NodeMap map in maps) {
                // A Mapper per map, so control types are resolved against the map whose features
                // are being built.
                Mapper mapper = new Mapper(xmlRoot, map);
                var category = (GenApi.ICategory)map["Root"];

                if (categoryStrings != null) {
                    PropertyGridFeature cat_feat = new PropertyGridFeature();
                    cat_feat.Model = this;

                    cat_feat.FeatureDisplayName = categoryStrings[count++];
                    cat_feat.FeatureName = cat_feat.FeatureDisplayName;

                    cat_feat.Node = category;
                    cat_feat.NodeVisibility = GenApi.Visibility.Beginner;
                    // Falls back to the wrapper's display name when the Root category has no
                    // tooltip, so the wrapper always shows some tooltip text.
                    cat_feat.ToolTipString = string.IsNullOrEmpty(category.ToolTip) ? cat_feat.FeatureDisplayName : category.ToolTip;

                    CreateFeatureTreeModel(category, cat_feat, map, mapper);
                    this._rootFeature.ChildFeatures.Add(cat_feat);
                } else {
                    CreateFeatureTreeModel(category, this._rootFeature, map, mapper);
                }
            }

            return true;
        }

        /// <summary>
        /// Same steps as CreateModel but walks with the selector-aware builder; clearing
        /// _knownNodeNames first makes duplicate detection start fresh for this tree.
        /// </summary>
        public bool CreateSelectorModel(GenApi.INodeMap map, GenApi.Visibility visibility) {
            this._nodeMap = map;
            this._visibility = visibility;

            this._knownNodeNames = null;
            XElement xmlRoot = LoadGUIXML(null);

            this._debugModeActive = GUI.XMLParser.CheckDebugFlag(xmlRoot);
            this._decimalPlaces = GUI.XMLParser.CheckDecimalPlaces(xmlRoot);

            this._mapper = new Mapper(xmlRoot, this._nodeMap);
            var category = (GenApi.ICategory)map["Root"];

            this._rootFeature = new PropertyGridFeature();
            this._rootFeature.FeatureDisplayName = "root";
            this._rootFeature.FeatureName = "root";
            this._rootFeature.NodeVisibility = GenApi.Visibility.Beginner;

            //Start Recursive process
            CreateSelectorBasedFeatureTreeModel(category, this._rootFeature, map, _mapper);

            return true;
        }

        /// <summary>
        /// _knownNodeNames is cleared once before the loop, so names placed under a selector while
        /// walking one map also stop the same names from being added in later maps.
        /// </summary>
        public bool CreateSelectorModel(List<GenApi.INodeMap> maps, GenApi.Visibility visibility, List<string> categoryStrings = null) {
            this._nodeMaps = maps;
            this._visibility = visibility;

            XElement xmlRoot = null;
            this._knownNodeNames = null;
            // LoadGUIXML overwrites its argument in every branch, so passing null or a prior value
            // makes no difference.
            xmlRoot = LoadGUIXML(xmlRoot);

            this._debugModeActive = GUI.XMLParser.CheckDebugFlag(xmlRoot);
            this._decimalPlaces = GUI.XMLParser.CheckDecimalPlaces(xmlRoot);

            this._rootFeature = new PropertyGridFeature();
            this._rootFeature.FeatureDisplayName = "root";
            this._rootFeature.FeatureName = "root";

            int count = 0;
            foreach (GenApi.NodeMap map in maps) {
                Mapper mapper = new Mapper(xmlRoot, map);

                var category = (GenApi.ICategory)map["Root"];

                if (categoryStrings != null) {

                    PropertyGridFeature cat_feat = new PropertyGridFeature();
                    cat_feat.Model = this;
                    cat_feat.FeatureDisplayName = categoryStrings[count++];
                    cat_feat.FeatureName = cat_feat.FeatureDisplayName;
                    cat_feat.NodeVisibility = GenApi.Visibility.Beginner;

                    cat_feat.Node = category;
                    cat_feat.ToolTipString = string.IsNullOrEmpty(category.ToolTip) ? cat_feat.FeatureDisplayName : category.ToolTip;

                    CreateSelectorBasedFeatureTreeModel(category, cat_feat, map, mapper);

                    this._rootFeature.ChildFeatures.Add(cat_feat);
                } else {
                    CreateSelectorBasedFeatureTreeModel(category, this._rootFeature, map, mapper);
                }
            }

            return true;
        }

        /// <summary>
        /// Chooses the GUI XML by precedence: the GuiXml string when non-empty, else Input.XML
        /// relative to the current directory, else the embedded default resource, and returns the
        /// parsed root element.
        /// </summary>
        private XElement LoadGUIXML(XElement _xmlRoot) {
            // Check if the GUIXML has been passed in. If it hasn't then process the stock xml.
            if (string.IsNullOrEmpty(this._guiXml)) {
                // Check if Input.xml exists.
                if (File.Exists("Input.XML")) {
                    bool customFileLoaded = true;
                    // Any exception while opening or parsing Input.XML, including malformed
                    // content, clears the flag so the embedded default is used instead of failing
                    // the build.
                    try {
                        using (XmlReader reader = XmlReader.Create("Input.XML", _safeXmlSettings)) {
                            _xmlRoot = XElement.Load(reader);
                        }
                        // Logs only the working directory that the relative file name resolved
                        // against.
                        log.Debug(string.Format("{1}GUI_XML_PATH = {0}.", Environment.CurrentDirectory.ToString(), this.FormattedSerialNumber));
                    } catch (Exception) {
                        log.Debug("Host-side GUI XML not found.");
                        customFileLoaded = false;
                    }

                    if (!customFileLoaded) {
                        // Reached only when Input.XML existed but could not be read or parsed.
                        _xmlRoot = XElement.Parse(SpinnakerNET.GUI.Properties.Resources.DefaultInput);
                        log.Debug(string.Format("{0}GUI_XML_PATH = default.", this.FormattedSerialNumber));
                    }
                } else {
                    _xmlRoot = XElement.Parse(SpinnakerNET.GUI.Properties.Resources.DefaultInput);
                    log.Debug(string.Format("{0}GUI_XML_PATH = default.", this.FormattedSerialNumber));
                }
            } else {
                log.Debug(string.Format("{0}GUI_XML_PATH = device.", this.FormattedSerialNumber));
                // Device-supplied XML is parsed without a catch, so a malformed GuiXml string
                // throws out of the Create method that called this.
                using (XmlReader reader = XmlReader.Create(new StringReader(this._guiXml), _safeXmlSettings)) {
                    _xmlRoot = XElement.Load(reader);
                }
            }

            return _xmlRoot;
        }

        public PropertyGridFeature RootFeature {
            get { return _rootFeature; }
        }

        /// <summary>
        /// Joins the two keyword strings with one space, e.g. "gain" and "exposure" give "gain
        /// exposure"; an empty AlternativeKeywords yields KeyWords alone.
        /// </summary>
        public string FullKeyWords {
            get {
                return string.IsNullOrEmpty(this.AlternativeKeywords) ? KeyWords : KeyWords + " " + AlternativeKeywords;
            }
        }

        public string KeyWords {
            set {
                _keyWords = value;
            }

            get {
                return _keyWords;
            }
        }

        public string AlternativeKeywords {
            set {
                _alternativeKeywords = value;
            }

            get {
                return _alternativeKeywords;
            }
        }

        /// <summary>
        /// The builders read this when deciding which leaf features to keep, so changing it only
        /// affects trees built afterwards.
        /// </summary>
        public GenApi.Visibility CurrentGridVisibility {
            set { this._visibility = value; }
            get { return this._visibility; }
        }

        internal PropertyGridInternal GridInternal {
            set { _propertyGridInternal = value; }
            get { return _propertyGridInternal; }
        }

        /// <summary>
        /// Returns every feature below the root in depth-first pre-order, each child followed by
        /// its descendants as PropertyGridFeature.GetAllChildren lists them; the root itself is not
        /// included and children of other types are skipped.
        /// </summary>
        internal IEnumerable<PropertyGridFeature> GetAllChildren() {
            List<PropertyGridFeature> objToReturn = new List<PropertyGridFeature>();

            foreach (var child in this._rootFeature.ChildFeatures.OfType<PropertyGridFeature>()) {
                objToReturn.Add(child);
                objToReturn.AddRange(child.GetAllChildren());
            }

            return objToReturn;
        }

        /// <summary>
        /// Recursive walk for the plain tree: categories become group features that recurse into
        /// their own features, and leaves get a control from CreateControlForFeature plus tooltip,
        /// visibility, node and enum entries. Each feature is wrapped in a try so one failing node
        /// is logged and the rest of the category is still built.
        /// </summary>
        private void CreateFeatureTreeModel(GenApi.ICategory category, PropertyGridFeature parentFeature, GenApi.INodeMap map, Mapper mapper) {
            // Paired with the decrement at the end of the method, so _level always equals the
            // current nesting depth while this call runs.
            _level++;

            foreach (GenApi.IValue feature in category.Features) {
                if (feature is GenApi.ICategory) {
                    try {
                        // Unimplemented categories are skipped unless the XML turns on debug mode,
                        // in which case they are built like any other category.
                        if (!feature.IsImplemented) {
                            log.Debug(string.Format("{1}\"{0}\" feature not implemented.", feature.Name, this.FormattedSerialNumber));
                            if (!this._debugModeActive) {
                                log.Debug(string.Format("{1}Skipping \"{0}\" node in PropertyGrid [Debug_Flag = false].", feature.Name, this.FormattedSerialNumber));
                                continue;
                            }
                        }
                        FeatureModel.count++;
                        // Categories met while walking Root (depth 1) are always added, even when
                        // empty; deeper ones are kept only if their own walk produced children.
                        // For Root > Acquisition > Triggering where every Triggering feature is
                        // filtered out, Acquisition stays and Triggering is dropped.
                        if (_level <= 1) {
                            try {
                                PropertyGridFeature pgf = new PropertyGridFeature();

                                pgf.FeatureDisplayName = feature.DisplayName;
                                pgf.FeatureName = feature.Name;
                                pgf.MELREMEXNodeControl = null;
                                pgf.NodeVisibility = feature.Visibility;
                                pgf.Model = this;
                                pgf.Node = feature;
                                pgf.NodeType = typeof(GenApi.Category);
                                pgf.ToolTipString = feature.ToolTip;
                                // Recursing before the add means the group is attached with all
                                // its children already built.
                                CreateFeatureTreeModel((GenApi.ICategory)feature, pgf, map, mapper);
                                parentFeature.ChildFeatures.Add(pgf);
                            } catch (Exception ex) {
                                log.Debug("Problem creating feature.", ex);
                            }
                        } else {
                            try {
                                // if no child exists, do not add it.
                                PropertyGridFeature pgfeature = new PropertyGridFeature();
                                pgfeature.Node = feature;
                                pgfeature.FeatureDisplayName = feature.DisplayName;
                                pgfeature.FeatureName = feature.Name;
                                pgfeature.NodeVisibility = feature.Visibility;
                                pgfeature.Model = this;
                                pgfeature.Node = feature;
                                pgfeature.NodeType = typeof(GenApi.Category);
                                pgfeature.ToolTipString = feature.ToolTip;
                                CreateFeatureTreeModel((GenApi.ICategory)feature, pgfeature, map, mapper);
                                // Only children actually added count, so pruning cascades: a
                                // category whose subcategories were all pruned is itself empty and
                                // dropped too.
                                if (pgfeature.ChildFeatures.Count > 0) {
                                    parentFeature.ChildFeatures.Add(pgfeature);
                                }
                            } catch (Exception ex) {
                                log.Debug("Problem creating feature.", ex);
                            }
                        }
                    } catch (Exception ex) {
                        log.Debug("Problem creating feature.", ex);
                    }
                } else {
                    // Keeps the error log meaningful when the failure happens before the feature
                    // name is read.
                    string featureName = "undefined";
                    try {
                        if (!feature.IsImplemented) {
                            log.Debug(string.Format("{1}\"{0}\" feature not implemented.", feature.Name, this.FormattedSerialNumber));
                            if (!this._debugModeActive) {
                                log.Debug(string.Format("{1}Skipping \"{0}\" node in PropertyGrid [Debug_Flag = false].", feature.Name, this.FormattedSerialNumber));
                                continue;
                            }
                        }
                        featureName = feature.Name;
                        // The Mapper chooses the control type from the node name using the rules
                        // in the loaded XML.
                        ControlType controlType = mapper.DetermineControlTypeFromNodeName(feature.Name);
                        FeatureModel.count++;
                        // Initialize the pgfeature to not null for the proper control initialization process
                        PropertyGridFeature pgfeature = new PropertyGridFeature();
                        // Called without the selector flag, so the plain tree always gets a newly
                        // built control and never reuses an existing one.
                        pgfeature = CreateControlForFeature(feature, map, mapper, controlType);
                        pgfeature.ToolTipString = feature.ToolTip;
                        pgfeature.NodeVisibility = feature.Visibility;
                        pgfeature.Model = this;
                        pgfeature.Node = feature;
                        pgfeature.NodeType = feature.GetType();

                        // Compares the exact runtime type, so only nodes whose type is
                        // GenApi.Enumeration itself get their entry display names copied for the
                        // grid.
                        if (feature.GetType() == typeof(GenApi.Enumeration)) {
                            // Load up the enum entries
                            var entries = feature as GenApi.Enumeration;
                            if (entries != null) {
                                foreach (GenApi.EnumEntry entry in entries.Entries) {
                                    pgfeature.EnumEntries.Add(entry.DisplayName);
                                }
                            }
                        }

                        // Visibility levels are ordered, so the node is kept only when it is not
                        // more advanced than the grid's level; with Expert selected, a Guru
                        // feature is left out while Beginner and Expert ones stay.
                        if (pgfeature.NodeVisibility <= _visibility) {
                            parentFeature.ChildFeatures.Add(pgfeature);
                        }
                    } catch (Exception ex) {
                        log.Error(string.Format("{0}There was a problem populating propertygrid. Feature name: {1}. Error: {2}", this.FormattedSerialNumber, featureName, ex.Message), ex);
                    }
                }
            }

            _level--;
        }

        /// <summary>
        /// Selector-aware variant of the plain walk: it skips names already placed under a
        /// selector, routes selector nodes to CreateSelectorNodes, and lets CreateControlForFeature
        /// reuse an existing control with the same ID. Unlike the plain walk, the category branch
        /// has no try, so an exception there leaves this call.
        /// </summary>
        internal void CreateSelectorBasedFeatureTreeModel(GenApi.ICategory category, PropertyGridFeature parentFeature, GenApi.INodeMap map, Mapper mapper) {
            _level++;

            foreach (GenApi.IValue feature in category.Features) {
                if (feature is GenApi.ICategory) {
                    //Parse categories that are not disabled
                    if (!feature.IsImplemented) {
                        log.Debug(string.Format("{1}\"{0}\" feature not implemented.", feature.Name, this.FormattedSerialNumber));
                        if (!this._debugModeActive) {
                            log.Debug(string.Format("{1}Skipping \"{0}\" node in PropertyGrid [Debug_Flag = false].", feature.Name, this.FormattedSerialNumber));
                            continue;
                        }
                    }
                    FeatureModel.count++;
                    // Same keep rule as the plain walk: categories at depth 1 are always added,
                    // deeper ones only when non-empty.
                    if (_level <= 1) {
                        PropertyGridFeature pgf = new PropertyGridFeature();
                        pgf.FeatureDisplayName = feature.DisplayName;
                        pgf.FeatureName = feature.Name;
                        pgf.MELREMEXNodeControl = null;
                        pgf.NodeVisibility = feature.Visibility;
                        pgf.Model = this;
                        pgf.Node = feature;
                        pgf.ToolTipString = feature.ToolTip;
                        CreateSelectorBasedFeatureTreeModel((GenApi.ICategory)feature, pgf, map, mapper);
                        parentFeature.ChildFeatures.Add(pgf);
                    } else {
                        // if no child exists, do not add it.
                        PropertyGridFeature pgfeature = new PropertyGridFeature();
                        pgfeature.Node = feature;
                        pgfeature.FeatureDisplayName = feature.DisplayName;
                        pgfeature.FeatureName = feature.Name;
                        pgfeature.NodeVisibility = feature.Visibility;
                        pgfeature.Model = this;
                        pgfeature.Node = feature;
                        pgfeature.ToolTipString = feature.ToolTip;
                        CreateSelectorBasedFeatureTreeModel((GenApi.ICategory)feature, pgfeature, map, mapper);
                        if (pgfeature.ChildFeatures.Count > 0) {
                            parentFeature.ChildFeatures.Add(pgfeature);
                        }
                    }
                } else {
                    if (!feature.IsImplemented) {
                        log.Debug(string.Format("{1}\"{0}\" feature not implemented.", feature.Name, this.FormattedSerialNumber));
                        if (!this._debugModeActive) {
                            log.Debug(string.Format("{1}Skipping \"{0}\" node in PropertyGrid [Debug_Flag = false].", feature.Name, this.FormattedSerialNumber));
                            continue;
                        }
                    }
                    // Only CreateSelectorNodes records names, so a leaf is skipped here only when
                    // an earlier selector already nested it. If selector S selecting F comes
                    // before F in the category, F appears only under S; if F comes first, it is
                    // added here and again under S.
                    if (_knownNodeNames == null) {
                        _knownNodeNames = new List<string>();
                    } else {
                        if (_knownNodeNames.Contains(feature.Name)) {
                            continue;
                        }
                    }
                    ControlType controlType = DetermineControlType(map, mapper, feature);

                    FeatureModel.count++;
                    string featureName = "undefined";
                    // Selector nodes become a branch holding the features they select instead of a
                    // single row.
                    if (feature.IsSelector) {
                        // Handle the selector nodes
                        try {
                            featureName = feature.Name;
                            CreateSelectorNodes(parentFeature, map, mapper, feature, controlType);
                        } catch (Exception ex) {
                            log.Error(string.Format("{0}There was a problem populating propertygrid. Feature name: {1}. Error: {2}", this.FormattedSerialNumber, featureName, ex.Message), ex);
                        }

                    } else {
                        try {
                            featureName = feature.Name;
                            // Initialize the pgfeature to not null for the proper control initialization process
                            PropertyGridFeature pgfeature = new PropertyGridFeature();
                            // Passing true lets a control already created for this node name be
                            // reused instead of building a second one.
                            pgfeature = CreateControlForFeature(feature, map, mapper, controlType, true);
                            pgfeature.ToolTipString = feature.ToolTip;
                            pgfeature.NodeVisibility = feature.Visibility;
                            pgfeature.Model = this;
                            pgfeature.Node = feature;
                            pgfeature.NodeType = feature.GetType();
                            if (feature.GetType() == typeof(GenApi.Enumeration)) {
                                // Load up the enum entries
                                var entries = feature as GenApi.Enumeration;
                                if (entries != null) {
                                    foreach (GenApi.EnumEntry entry in entries.Entries) {
                                        pgfeature.EnumEntries.Add(entry.DisplayName);
                                    }
                                }
                            }
                            if (pgfeature.NodeVisibility <= _visibility) {
                                parentFeature.ChildFeatures.Add(pgfeature);
                            }
                        } catch (Exception ex) {
                            log.Error(string.Format("{0}There was a problem populating propertygrid. Feature name: {1}. Error: {2}", this.FormattedSerialNumber, featureName, ex.Message), ex);
                        }
                    }
                }
            }

            _level--;
        }

        /// <summary>
        /// Builds a branch for one selector: a feature marked IsSelectorNode with its own control,
        /// whose children are the features it selects, recursing for selected features that are
        /// themselves selectors so selector chains nest. Any exception in the outer block is logged
        /// as a warning and nothing is attached to the parent; a value that is not an ISelector
        /// adds nothing.
        /// </summary>
        private void CreateSelectorNodes(PropertyGridFeature parentFeature, GenApi.INodeMap map, Mapper mapper, GenApi.IValue value, ControlType controlType) {
            try {
                var selectorValue = (value as GenApi.ISelector);
                if (selectorValue != null) {
                    // Initialize the pgfeature to not null for the proper control initialization process
                    PropertyGridFeature pgfeature = new PropertyGridFeature();
                    pgfeature = CreateControlForFeature(value, map, mapper, controlType, true);

                    pgfeature.ToolTipString = value.ToolTip;
                    pgfeature.NodeVisibility = value.Visibility;
                    pgfeature.Model = this;
                    pgfeature.Node = value;
                    pgfeature.IsSelectorNode = true;
                    pgfeature.NodeType = value.GetType();

                    if (value.GetType() == typeof(GenApi.Enumeration)) {
                        // Load up the enum entries
                        var entries = value as GenApi.Enumeration;
                        if (entries != null) {
                            foreach (GenApi.EnumEntry entry in entries.Entries) {
                                pgfeature.EnumEntries.Add(entry.DisplayName);
                            }
                        }
                    }

                    // Examine all selected features for further selectors and add them to this branch of the tree
                    foreach (GenApi.IValue selectedFeature in selectorValue.SelectedFeatures) {
                        // if selected feature is a selector, call this function for selectedfeature
                        // otherwise add it to the current pgEntry.
                        try {
                            // _knownNodeNames must already exist; the selector walk creates it at
                            // the first leaf it reaches, before any selector can be processed.
                            if (_knownNodeNames.Contains(selectedFeature.Name)) {
                                continue; // Skip duplicate nodes
                            }

                            // Unlike the walk above, unimplemented selected features are skipped
                            // even in debug mode.
                            if (!selectedFeature.IsImplemented) {
                                continue; // Skip unimplemented nodes
                            }

                            if (selectedFeature.IsSelector) {
                                ControlType selectedControlType = DetermineControlType(map, mapper, selectedFeature);
                                // The nested selector attaches itself to this branch and records
                                // its own name inside the recursive call.
                                CreateSelectorNodes(pgfeature, map, mapper, selectedFeature, selectedControlType);
                            } else {
                                // Selected features are added without the visibility check the
                                // walk applies to ordinary leaves.
                                ControlType selectedControlType = DetermineControlType(map, mapper, selectedFeature);
                                PropertyGridFeature selectedPropertyFeature = new PropertyGridFeature();
                                selectedPropertyFeature = CreateControlForFeature(selectedFeature, map, mapper, selectedControlType, true);
                                selectedPropertyFeature.ToolTipString = selectedFeature.ToolTip;
                                selectedPropertyFeature.NodeVisibility = selectedFeature.Visibility;
                                selectedPropertyFeature.Model = this;
                                selectedPropertyFeature.Node = selectedFeature;
                                selectedPropertyFeature.NodeType = selectedFeature.GetType();
                                if (selectedFeature.GetType() == typeof(GenApi.Enumeration)) {
                                    // Load up the enum entries
                                    var entries = selectedFeature as GenApi.Enumeration;
                                    if (entries != null) {
                                        foreach (GenApi.EnumEntry entry in entries.Entries) {
                                            selectedPropertyFeature.EnumEntries.Add(entry.DisplayName);
                                        }
                                    }
                                }

                                pgfeature.ChildFeatures.Add(selectedPropertyFeature);
                            }

                            // The name is recorded only after the child was built; an exception
                            // skips this and the empty catch moves on to the next selected
                            // feature, so that name can still be placed elsewhere later.
                            _knownNodeNames.Add(selectedFeature.Name);
                        } catch { }
                    }

                    // The selector's own name is recorded and the branch is attached only after
                    // all its selected features have been processed.
                    _knownNodeNames.Add(value.Name);
                    parentFeature.ChildFeatures.Add(pgfeature);
                }
            } catch (Exception ex) {
                log.Warn(string.Format("There was a problem creating selector feature \"{0}\"", value.Name), ex);
            }
        }

        /// <summary>
        /// Delegates to the Mapper's name-based lookup; the map argument takes no part in the
        /// choice.
        /// </summary>
        private ControlType DetermineControlType(GenApi.INodeMap map, Mapper mapper, GenApi.IValue value) {
            return mapper.DetermineControlTypeFromNodeName(value.Name);
        }

        /// <summary>
        /// Wraps a control for the node in a new PropertyGridFeature with display name and name
        /// set; callers add tooltip, visibility, node and model. In selector mode it first looks
        /// for an existing control to reuse, and every control it builds is registered in
        /// _allCameraControlObjects.
        /// </summary>
        private PropertyGridFeature CreateControlForFeature(GenApi.IValue value, GenApi.INodeMap map, Mapper mapper, ControlType controlType, bool IsSelectorModel = false) {
            PropertyGridFeature returnControl = new PropertyGridFeature();

            ICameraControl controlToUse = null;

            // Prevent duplicate control creation
            bool controlFound = false;
            // Matches control IDs to node names case-insensitively. If the first match was already
            // reused, the scan stops and a new control is built; a match that is not a BaseClass
            // is passed over and the scan continues.
            if (this._allCameraControlObjects != null & IsSelectorModel) {
                foreach (ICameraControl ctrl in this._allCameraControlObjects) {
                    if (ctrl.GetControlID().ToLower() == value.Name.ToLower()) {
                        if (this._matchedExistingControls != null && this._matchedExistingControls.Contains(value.Name)) {
                            break;
                        }

                        BaseClass baseClass = ctrl as BaseClass;
                        if (baseClass != null) {
                            controlFound = true;
                            controlToUse = ctrl;
                            break;
                        }
                    }
                }
            }

            if (controlToUse == null) {
                // Each branch gives the control the node name as its ID, the Mapper, a connection
                // to that node in the map, and the grid reference; any type without its own case
                // falls back to an edit box.
                switch (controlType) {
                    case ControlType.checkbox:
                        CheckboxControl new_checkboxcontrol = new CheckboxControl();
                        new_checkboxcontrol.SetControlID(value.Name);
                        new_checkboxcontrol.SetMapper(mapper);
                        new_checkboxcontrol.Connect(map, value.Name, "");
                        new_checkboxcontrol.SetPropertyGridInternal(this.GridInternal);
                        controlToUse = new_checkboxcontrol;
                        break;

                    case ControlType.combobox:
                        ComboBoxControl new_comboboxcontrol = new ComboBoxControl();
                        new_comboboxcontrol.SetControlID(value.Name);
                        new_comboboxcontrol.SetMapper(mapper);
                        new_comboboxcontrol.Connect(map, value.Name, "");
                        new_comboboxcontrol.SetPropertyGridInternal(this.GridInternal);

                        controlToUse = new_comboboxcontrol;
                        break;

                    case ControlType.editbox:
                        EditBoxControl new_editboxcontrol = new EditBoxControl();
                        new_editboxcontrol.SetControlID(value.Name);
                        new_editboxcontrol.SetMapper(mapper);
                        new_editboxcontrol.Connect(map, value.Name, "");

                        new_editboxcontrol.SetPropertyGridInternal(this.GridInternal);

                        controlToUse = new_editboxcontrol;
                        break;

                    case ControlType.label:
                        LabelControl new_labelcontrol = new LabelControl();
                        new_labelcontrol.SetControlID(value.Name);
                        new_labelcontrol.SetMapper(mapper);
                        new_labelcontrol.Connect(map, value.Name, "");
                        new_labelcontrol.SetPropertyGridInternal(GridInternal);
                        controlToUse = new_labelcontrol;
                        break;

                    case ControlType.slider:
                        SliderControl new_slidercontrol = new SliderControl();
                        new_slidercontrol.SetControlID(value.Name);
                        new_slidercontrol.SetMapper(mapper);
                        new_slidercontrol.Connect(map, value.Name, "");
                        // Hides the unit labels for sliders.
                        if (new_slidercontrol.Unit == "") {
                            new_slidercontrol.UnitLabelVisibility = Visibility.Collapsed;
                        }
                        new_slidercontrol.SetPropertyGridInternal(this.GridInternal);
                        controlToUse = new_slidercontrol;
                        break;

                    case ControlType.logslider:
                        LogarithmicSliderControl new_logslidercontrol = new LogarithmicSliderControl();
                        new_logslidercontrol.SetControlID(value.Name);
                        new_logslidercontrol.SetMapper(mapper);
                        new_logslidercontrol.Connect(map, value.Name, "");
                        // Hides the unit labels for sliders.
                        if (new_logslidercontrol.Unit == "") {
                            new_logslidercontrol.UnitLabelVisibility = Visibility.Collapsed;
                        }
                        new_logslidercontrol.SetPropertyGridInternal(this.GridInternal);

                        controlToUse = new_logslidercontrol;
                        break;

                    case ControlType.button:
                        ButtonControl new_buttoncontrol = new ButtonControl();
                        new_buttoncontrol.SetControlID(value.Name);
                        new_buttoncontrol.SetMapper(mapper);
                        new_buttoncontrol.Connect(map, value.Name, "");
                        new_buttoncontrol.SetPropertyGridInternal(GridInternal);
                        controlToUse = new_buttoncontrol;
                        break;

                    case ControlType.radiobutton:
                        RadioButtonControl new_radiobuttoncontrol = new RadioButtonControl();
                        new_radiobuttoncontrol.SetControlID(value.Name);
                        new_radiobuttoncontrol.SetMapper(mapper);
                        new_radiobuttoncontrol.Connect(map, value.Name, "");
                        new_radiobuttoncontrol.SetPropertyGridInternal(GridInternal);
                        controlToUse = new_radiobuttoncontrol;
                        break;

                    default:
                        EditBoxControl editboxcontrol = new EditBoxControl();
                        editboxcontrol.SetControlID(value.Name);
                        editboxcontrol.SetMapper(mapper);
                        editboxcontrol.Connect(map, value.Name, "");
                        editboxcontrol.SetPropertyGridInternal(GridInternal);
                        controlToUse = editboxcontrol;
                        break;
                }

                // Layout and font settings are applied only to newly built controls; reused
                // controls keep the settings they already have.
                controlToUse.SetNameLabelVisibility(Visibility.Collapsed);
                controlToUse.SetMargin(new Thickness(3, 0, 3, 0));

                (controlToUse as System.Windows.Controls.UserControl).FontSize = 12;

                // Uses the decimal places read from the XML by the current build, or 2 before any
                // build has run.
                controlToUse.SetDecimalPlaces(this._decimalPlaces);
                if (controlToUse is SliderControl) {
                    SliderControl slider = controlToUse as SliderControl;
                    slider.EditBoxWidth = 65;
                    slider.editbox.FontSize = 11;
                    slider.SliderAppearRight();
                } else if (controlToUse is EditBoxControl) {
                    EditBoxControl editbox = controlToUse as EditBoxControl;
                    editbox.editbox.FontSize = 11;
                    editbox.editbox.MinWidth = 105;
                    editbox.editbox.Margin = new Thickness(0);
                } else if (controlToUse is LogarithmicSliderControl) {
                    LogarithmicSliderControl logSlider = controlToUse as LogarithmicSliderControl;
                    logSlider.EditBoxWidth = 65;
                    logSlider.editbox.FontSize = 11;
                    logSlider.SliderAppearRight();
                }

            }

            // The same UserControl assumption applies here; for reused controls this is the
            // existing control instance.
            returnControl.MELREMEXNodeControl = (UserControl)controlToUse;
            returnControl.FeatureDisplayName = value.DisplayName;
            returnControl.FeatureName = value.Name;

            // Both lists are created lazily by the first control, and neither is cleared by any
            // build.
            if (_allCameraControlObjects == null) {
                _allCameraControlObjects = new List<ICameraControl>();
            }


            if (this._matchedExistingControls == null) {
                this._matchedExistingControls = new List<string>();
            }

            // New controls join the list that later selector builds search, while a reused
            // control's ID is recorded so it is not handed out again.
            if (!controlFound) {
                _allCameraControlObjects.Add(controlToUse);
            } else {
                this._matchedExistingControls.Add(controlToUse.GetControlID());
            }

            return returnControl;

        }

        /// <summary>
        /// The parent must be a PropertyGridFeature; unlike GetChildren there is no fallback for
        /// null, so null or another type throws.
        /// </summary>
        public Boolean HasChildren(Object parent) {
            return (parent as PropertyGridFeature).ChildFeatures.Count > 0;
        }

        /// <summary>
        /// A null parent means the root, which is how a tree view asks for the top level; it
        /// returns the live ChildFeatures collection, not a copy.
        /// </summary>
        public System.Collections.IEnumerable GetChildren(Object parent) {
            if (parent == null) {
                parent = _rootFeature;
            }

            return (parent as PropertyGridFeature).ChildFeatures;
        }
    }
}
