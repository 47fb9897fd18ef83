/*
 * Turns an XML layout description into a camera status bar: a WrapPanel of bound text blocks and a
 * ContextMenu whose checkable entries show or hide each block. ParserUI starts a BackgroundWorker.
 * Its DoWork reads the global settings, resolves the camera node map and parses every Category
 * element into a tree of StatusbarHierarchicalModel objects holding DynamicStatusBarViewModel
 * items. The finished list is passed through a progress report at 50, where BindToViewModel
 * connects each item to a LabelControl on the genicam, gentl or stream node map and builds the WPF
 * elements. The completion handler then raises UICreationCompletedEventCallback with the panel,
 * and Cleanup disconnects the items again.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using OpenTK;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Threading;
using System.Xml.Linq;
using SpinnakerNET;
using SpinnakerNET.GenApi;

namespace SpinnakerNET.GUI.WPFControls
{
    /// <summary>
    /// Holds the three node maps and their mappers, the debug and decimal-place settings read from
    /// the XML, and the parsed models. All categories share one panel and one menu, so every status
    /// text ends up in a single flat panel.
    /// </summary>
    internal class ViewerParser
    {
        /// <summary>
        /// Used only to fetch a node map lazily when the matching one was passed to the constructor
        /// as null.
        /// </summary>
        private IManagedCamera _camera;
        private readonly BackgroundWorker _worker = null;
        private XElement _xmlRoot;
        private INodeMap _gentlNodeMap;
        private INodeMap _streamNodeMap;
        private INodeMap _camNodeMap;
        private List<StatusbarHierarchicalModel> _models;
        private WrapPanel _panel;
        private ContextMenu _menu;
        /// <summary>
        /// When the XML sets this, features that fail to connect or are unavailable still get a
        /// placeholder label instead of being dropped.
        /// </summary>
        private bool _debugModeActive;
        /// <summary>
        /// _mapper serves the camera node map and is built in DoWork. _genTLMapper and
        /// _streamMapper are built on first use in BindToViewModel and then reused by every later
        /// item of that namespace.
        /// </summary>
        private Mapper _mapper;
        private Mapper _genTLMapper;
        private Mapper _streamMapper;


        /// <summary>
        /// True while the background parse runs. RunWorkerAsync on a busy BackgroundWorker throws
        /// InvalidOperationException, so callers can check this before calling ParserUI again.
        /// </summary>
        internal bool IsBusy 
        { 
            get 
            {
                return _worker != null && _worker.IsBusy;
            } 
        } 

        private static readonly ILog log = LogManager.GetLogger(typeof(ViewerParser));
        /// <summary>
        /// Any of the node maps may be null; each is then fetched from the camera when first
        /// needed. The serial number is read only when the camera node map is supplied.
        /// BackgroundWorker raises ProgressChanged and RunWorkerCompleted through the
        /// synchronization context that is current when RunWorkerAsync is called. ParserUI
        /// therefore needs to be called on the WPF UI thread, so that the controls created in those
        /// handlers belong to it.
        /// </summary>
        public ViewerParser(IManagedCamera camera, INodeMap genicamNodeMap, INodeMap streamNodeMap, INodeMap genTLNodemap, XElement xmlRoot)
        {
            _xmlRoot = xmlRoot;
            _camera = camera;
            _gentlNodeMap = genTLNodemap;
            _streamNodeMap = streamNodeMap;
            _camNodeMap = genicamNodeMap;
            if (_camNodeMap != null)
            {
                _serialNumber = BaseClass.RetrieveSerialNumber(_camNodeMap);
            }
            // The list is created once here and is only ever added to, so a second run appends a
            // new set of models after the first.
            _models = new List<StatusbarHierarchicalModel>();
            _worker = new BackgroundWorker();
            _worker.WorkerReportsProgress = true;
            _worker.DoWork += new DoWorkEventHandler(worker_DoWork);
            _worker.ProgressChanged += new ProgressChangedEventHandler(worker_ProgressChanged);
			_worker.RunWorkerCompleted += Worker_RunWorkerCompleted;
        }



        /// <summary>
        /// Starts at 2 places. DoWork replaces it with the value read from the XML, and it then
        /// becomes the default of each top-level category.
        /// </summary>
        private int _decimalPlaces = 2;
		/// <summary>
		/// Field initializers run before the constructor body, so this empty default does not
		/// overwrite the serial number read there.
		/// </summary>
		private string _serialNumber = "";

        /// <summary>
        /// Used as a log prefix. A serial of 12345 gives "[SN:12345] " with a trailing space; an
        /// empty serial gives "", so the message starts directly.
        /// </summary>
        internal string FormattedSerialNumber
        {
            get
            {
                if (!String.IsNullOrEmpty(_serialNumber))
                {
                    return String.Format("[SN:{0}] ", _serialNumber);
                }
                return "";
            }
        }
        /// <summary>
        /// Passes the XML root as the worker argument. The call returns at once, and the results
        /// arrive later through the progress and completion handlers.
        /// </summary>
        public void ParserUI()
        {
            _worker.RunWorkerAsync(_xmlRoot);
        }

        /// <summary>
        /// UI创建完成时回调
        /// </summary>
        /// <param name="panel">获取的Panel面板</param>
        public delegate void StatusbarCreationCompleted(WrapPanel panel);
        /// <summary>
        /// Raised from the completion handler with the panel. Menu and Models can be read from the
        /// properties by that point.
        /// </summary>
        public event StatusbarCreationCompleted UICreationCompletedEventCallback;

        /// <summary>
        /// Panel and Menu stay null until the progress handler has run.
        /// </summary>
        public WrapPanel Panel { get { return _panel; } }
        public ContextMenu Menu { get { return _menu; } }
        public List<StatusbarHierarchicalModel> Models { get { return _models; } }

        /// <summary>
        /// 用于创建界面显示参数xml文件中定义的参数
        /// </summary>
        internal class StatusbarHierarchicalModel
        {
            /// <summary>
            /// _children and _subModels are null until ParseElements runs and are non-null after
            /// it.
            /// </summary>
            private List<DynamicStatusBarViewModel> _children;
            private List<StatusbarHierarchicalModel> _subModels;
            private string _categoryName;
            private XElement _element;
            private string _tooltip;
            /// <summary>
            /// Only items that give a DecimalPlaces value get an entry, keyed by item Name.
            /// BindToViewModel uses DefaultDecimalPlaces for the rest.
            /// </summary>
            private Dictionary<string, int> _decimalPlaces;
            /// <summary>
            /// Set by DoWork for the models it creates. Sub-models built in ParseElements keep the
            /// empty string, so their log lines carry no serial.
            /// </summary>
            internal string _serialNumber = "";
            internal string FormattedSerialNumber
            {
                get
                {
                    if (!String.IsNullOrEmpty(_serialNumber))
                    {
                        return String.Format("[SN:{0}] ", _serialNumber);
                    }
                    return "";
                }
            }
            public string CategoryName
            {
                get { return _categoryName; }
                set { _categoryName = value; }
            }
            public List<DynamicStatusBarViewModel> Children
            {
                get { return _children; }
            }

            public List<StatusbarHierarchicalModel> SubModels
            {
                get { return _subModels; }
            }

            public string ToolTip
            {
                get { return _tooltip; }
                set { _tooltip = value; }
            }

            /// <summary>
            /// Models created in DoWork get the global value from the XML. Sub-categories are never
            /// assigned one, so they keep 2.
            /// </summary>
            private int _defaultDecimalPlaces = 2;

            public int DefaultDecimalPlaces
            {
                get { return _defaultDecimalPlaces; }
                set { _defaultDecimalPlaces = value; }
            }

            public Dictionary<string, int> DecimalPlaces
            {
                get { return _decimalPlaces; }
            }

            private static readonly ILog log = LogManager.GetLogger(typeof(StatusbarHierarchicalModel));
            /// <summary>
            /// Only stores the element and name. Nothing is read until ParseElements is called.
            /// </summary>
            public StatusbarHierarchicalModel(XElement element, string categoryName)
            {
                _element = element;
                _categoryName = categoryName;
                _decimalPlaces = new Dictionary<string, int>();
            }

            /// <summary>
            /// Reads the category's tooltip, recursively builds one sub-model per SubCategory
            /// child, then turns each Item child into a view model. For each item field, an
            /// attribute wins over a child element of the same name. Throws when the element is
            /// null or an item has no Name, which stops the parse of every enclosing category as
            /// well.
            /// </summary>
            internal void ParseElements()
            {
                if (_element == null)
                {
                    log.Error(String.Format("{0}XElement is null. Aborting!", _serialNumber));
                    throw new Exception(String.Format("{0}XElement is null. Aborting!", _serialNumber));
                }

                // The caller has already copied the Tooltip attribute, so this mainly adds the
                // child-element form. It leaves ToolTip unchanged when neither form is present.
                XAttribute tooltip = _element.Attribute("Tooltip");
                if (tooltip != null)
                {
                    _tooltip = tooltip.Value;
                }
                else
                {
                    XElement tooltipElem = _element.Element("Tooltip");
                    if (tooltipElem != null)
                    {
                        _tooltip = tooltipElem.Value;
                    }
                }


                // XContainer.Elements returns an empty sequence rather than null, so this test and
                // the one for Item always pass. Both lists therefore exist after parsing, even for
                // a category with no children, and BindToViewModel relies on Children being
                // non-null.
                if (_element.Elements("SubCategory") != null)
                {
                    if (SubModels == null)
                    {
                        _subModels = new List<StatusbarHierarchicalModel>();
                    }

                    IEnumerable<XElement> subElem = _element.Elements("SubCategory");
                    if (subElem != null)
                    {
                        foreach (XElement elem in subElem)
                        {
                            string categoryName = "";
                            XAttribute categoryNameAttrib = elem.Attribute("Name");
                            if (categoryNameAttrib != null)
                            {
                                categoryName = categoryNameAttrib.Value;
                            }


                            string tt = "";
                            XAttribute tooltipRef = elem.Attribute("Tooltip");
                            if (tooltipRef != null)
                            {
                                tt = tooltipRef.Value;
                            }

                            // Each sub-model parses its own subtree before it is added, giving
                            // depth-first order. Neither the serial number nor
                            // DefaultDecimalPlaces is copied to it.
                            StatusbarHierarchicalModel sm =
                                new StatusbarHierarchicalModel(elem, categoryName);
                            sm.ToolTip = tt;
                            sm.ParseElements();
                            _subModels.Add(sm);
                        }
                    }
                }

                if (_element.Elements("Item") != null)
                {
                    IEnumerable<XElement> subElem = _element.Elements("Item");
                    if (subElem != null)
                    {

                        if (_children == null)
                        {
                            _children = new List<DynamicStatusBarViewModel>();
                        }

                        foreach (XElement e in subElem)
                        {

                            DynamicStatusBarViewModel vm = new DynamicStatusBarViewModel();

                            // The value is lowercased before Enum.Parse, which matches
                            // case-sensitively, so "GenICam" and "GENICAM" both become genicam.
                            XAttribute nameSpaceAttrib = e.Attribute("Namespace");
                            if (nameSpaceAttrib != null)
                            {
                                try
                                {
                                    UINameSpace nameSpace = (UINameSpace)Enum.Parse(typeof(UINameSpace), nameSpaceAttrib.Value.ToLower());
                                    vm.UINamespace = nameSpace;
                                }
                                catch (Exception)
                                {
                                    log.Warn(String.Format("{1}Unknown control namespace: \"{0}\" found.", nameSpaceAttrib, _serialNumber));
                                    // An unknown namespace drops the item completely: no view
                                    // model is added for it.
                                    continue;
                                }
                            }
                            else
                            {
                                XElement namespaceElement = e.Element("Namespace");
                                if (namespaceElement != null)
                                {
                                    try
                                    {
                                        UINameSpace nameSpace = (UINameSpace)Enum.Parse(typeof(UINameSpace), namespaceElement.Value.ToLower());
                                        vm.UINamespace = nameSpace;
                                    }
                                    catch (Exception)
                                    {
                                        log.Warn(String.Format("{1}Unknown control namespace: \"{0}\" found.", namespaceElement, _serialNumber));
                                        continue;
                                    }
                                }
                            }


                            // Name is the node the label connects to and the key for
                            // DecimalPlaces. Unlike the other fields, it is required.
                            XAttribute nameAttrib = e.Attribute("Name");
                            if (nameAttrib != null)
                            {
                                vm.Name = nameAttrib.Value;
                            }
                            else
                            {
                                XElement nameElement = e.Element("Name");
                                if (nameElement != null)
                                {
                                    vm.Name = nameElement.Value;
                                }
                                else
                                {
                                    // Throwing here ends ParseElements for this category and for
                                    // every enclosing one, and the exception leaves DoWork.
                                    log.Fatal(String.Format("{1}XML error: Name attribute not found in {0}.", e.Value, _serialNumber));
                                    throw new Exception(String.Format("{1}XML error: Name attribute not found in {0}.", e.Value, _serialNumber));
                                }
                            }

                            // An unparsable Type only logs a warning. The item is still kept with
                            // whatever ItemType the view model starts with.
                            XAttribute typeAttrib = e.Attribute("Type");
                            if (typeAttrib != null)
                            {
                                try
                                {
                                    vm.ItemType = (DynamicStatusBarItemTypes)Enum.Parse(typeof(DynamicStatusBarItemTypes), typeAttrib.Value.ToLower());
                                }
                                catch (Exception)
                                {
                                    log.Warn(String.Format("{1}Unknown control type attribute: \"{0}\" found.", typeAttrib.Value, _serialNumber));
                                }
                            }
                            else
                            {
                                XElement typeElement = e.Element("Type");
                                if (typeElement != null)
                                {
                                    try
                                    {
                                        vm.ItemType = (DynamicStatusBarItemTypes)Enum.Parse(typeof(DynamicStatusBarItemTypes), typeElement.Value.ToLower());
                                    }
                                    catch (Exception)
                                    {
                                        log.Warn(String.Format("{1}Unknown control type Element: \"{0}\" found.", typeElement.Value, _serialNumber));
                                    }
                                }
                            }

                            // "3" gives 3. A non-integer such as "two" gives 2 rather than the
                            // category default: TryParse sets val to 0 on failure, and the
                            // fallback is the literal 2.
                            XAttribute decimalPlaces = e.Attribute("DecimalPlaces");
                            if (decimalPlaces != null)
                            {
                                int val = _defaultDecimalPlaces;
                                if (!int.TryParse(decimalPlaces.Value, out val))
                                {
                                    val = 2;
                                }
                                // Dictionary.Add throws ArgumentException when two items in the
                                // same category that both set DecimalPlaces share a Name. That
                                // aborts the parse just like a missing Name.
                                _decimalPlaces.Add(vm.Name, val);
                            }
                            else
                            {
                                XElement decimalPlacesElement = e.Element("DecimalPlaces");
                                if (decimalPlacesElement != null)
                                {
                                    int val = 2;
                                    if (!int.TryParse(decimalPlacesElement.Value, out val))
                                    {
                                        val = 2;
                                    }
                                    _decimalPlaces.Add(vm.Name, val);
                                }
                            }

                            // bool.TryParse accepts "true" or "false" in any case; any other text
                            // yields false and hides the item. With no Onoff at all, IsVisible
                            // keeps the view model's own value.
                            XAttribute onoffStat = e.Attribute("Onoff");
                            if (onoffStat != null)
                            {
                                try
                                {
                                    bool b = false;
                                    bool.TryParse(onoffStat.Value, out b);
                                    vm.IsVisible = b;
                                }
                                catch (Exception)
                                {
                                    log.Warn(String.Format("{1}Unknown On/off flag attribute: \"{0}\" found.", onoffStat.Value, _serialNumber));
                                }
                            }
                            else
                            {
                                XElement onoffStatusElement = e.Element("Onoff");
                                if (onoffStatusElement != null)
                                {
                                    try
                                    {
                                        bool b = false;
                                        bool.TryParse(onoffStatusElement.Value, out b);
                                        vm.IsVisible = b;
                                    }
                                    catch (Exception)
                                    {
                                        log.Warn(String.Format("{1}Unknown Onoff flag Element: \"{0}\" found.", onoffStat.Value, _serialNumber));
                                    }
                                }
                            }

                            // When present, this XML tooltip takes priority over the label
                            // control's own tooltip in BindToViewModel.
                            XAttribute tt = e.Attribute("Tooltip");
                            if (tt != null)
                            {
                                try
                                {
                                    vm.ToolTip = tt.Value;
                                }
                                catch (Exception)
                                {
                                    log.Warn(String.Format("{1}Unknown ToolTip text attribute: \"{0}\" found.", onoffStat.Value, _serialNumber));
                                }
                            }
                            else
                            {
                                XElement ttElement = e.Element("Tooltip");
                                if (ttElement != null)
                                {
                                    try
                                    {
                                        vm.ToolTip = ttElement.Value;
                                    }
                                    catch (Exception)
                                    {
                                        log.Warn(String.Format("{1}Unknown ToolTip text Element: \"{0}\" found.", ttElement.Value, _serialNumber));
                                    }
                                }
                            }

                            // Reached for every item whose namespace parsed or was absent. Items
                            // without a Namespace are kept with whatever UINamespace the view
                            // model starts with.
                            _children.Add(vm);
                        }
                    }
                }

            }

            /// <summary>
            /// Disconnects this category's items first, then recurses into each sub-category, so
            /// the whole subtree is released.
            /// </summary>
            public void Disconnect()
            {
                if (Children != null)
                {
                    foreach (DynamicStatusBarViewModel child in Children)
                    {
                        child.Disconnect();
                    }
                }

                if (_subModels != null)
                {
                    foreach (StatusbarHierarchicalModel model in _subModels)
                    {
                        model.Disconnect();
                    }
                }
            }

        }

        /// <summary>
        /// Each model's Disconnect recurses into its sub-categories, so nested items are reached
        /// from this loop too.
        /// </summary>
        public void Cleanup()
        {
            if (_models != null)
            {
                foreach (var model in _models)
                {
                    model.Disconnect();
                }
            }
        }

        /// <summary>
        /// Clears every checkable sibling at the same menu level. The entries are bound two-way to
        /// IsVisible, so two checked items in a category both get IsVisible set to false.
        /// Sub-category headers and the Check All and Uncheck All entries are not checkable, so
        /// they are left alone, and so are items nested under sub-categories. OfType skips the
        /// Separator.
        /// </summary>
        private void contextmenu_uncheck_Click(object sender, RoutedEventArgs e)
        {
            if (sender is MenuItem)
            {
                IEnumerable<MenuItem> items = null;
                MenuItem menu = (MenuItem)sender;
                if (menu.Parent is ContextMenu)
                    items = ((ContextMenu)menu.Parent).Items.OfType<MenuItem>();

                if (menu.Parent is MenuItem)
                    items = ((MenuItem)menu.Parent).Items.OfType<MenuItem>();

                if (items != null)
                {
                    foreach (MenuItem m in items)
                    {
                        if (m.IsCheckable && m != menu)
                            m.IsChecked = false;
                    }
                }
            }
        }

        /// <summary>
        /// Counterpart of the handler above: it checks the same checkable siblings, which writes
        /// true to each bound IsVisible.
        /// </summary>
        private void contextmenu_check_Click(object sender, RoutedEventArgs e)
        {
            if (sender is MenuItem)
            {
                IEnumerable<MenuItem> items = null;
                MenuItem menu = (MenuItem) sender;
                if( menu.Parent is ContextMenu)
                    items = ((ContextMenu) menu.Parent).Items.OfType<MenuItem>();

                if (menu.Parent is MenuItem)
                    items = ((MenuItem) menu.Parent).Items.OfType<MenuItem>();

                if (items != null)
                {
                    foreach (MenuItem m in items)
                    {
                        if (m.IsCheckable && m != menu)
                            m.IsChecked = true;
                    }
                }
            }
        }

		/// <summary>
		/// Runs after DoWork finishes, including when it threw. The event receives whatever _panel
		/// holds, which is null on a first run if the progress report at 50 never happened.
		/// </summary>
		private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
            if (UICreationCompletedEventCallback != null)
            {
                UICreationCompletedEventCallback(_panel);
            }
		}

        /// <summary>
        /// Runs on the thread that called RunWorkerAsync, which is why the WPF elements are built
        /// here rather than in DoWork. Only the report at 50 sent by DoWork is acted on.
        /// </summary>
        private void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {

            int value = e.ProgressPercentage;
            if (e.ProgressPercentage == 50)
            {
                var models = e.UserState as List<StatusbarHierarchicalModel>;

                // Created only when missing, so a repeated run adds its entries to the existing
                // menu and panel.
                if (_menu == null)
                {
                    _menu = new ContextMenu();
                }

                if (_panel == null)
                {
                    _panel = new WrapPanel();
                }
                // A null parent makes top-level categories go straight into _menu.
                BindToViewModel(null, models);

            }

        }

        /// <summary>
        /// Needs _panel and _menu to exist, which the progress handler ensures. For each category
        /// it builds a MenuItem, first recursing into sub-categories so their submenus come before
        /// the category's own entries. Then, for each item, it connects a LabelControl, adds a
        /// bound TextBlock to the shared panel and adds a checkable menu entry. For a category A
        /// with sub-category B, B's blocks therefore precede A's in the panel.
        /// </summary>
        private void BindToViewModel(MenuItem parentMenu, List<StatusbarHierarchicalModel> models)
        {
            foreach (StatusbarHierarchicalModel item in models)
            {
                MenuItem contextMenuItem = new MenuItem();
                contextMenuItem.Header = item.CategoryName;

                if( !String.IsNullOrEmpty(item.ToolTip))
                {
                    contextMenuItem.ToolTip = item.ToolTip;
                }

                // Each sub-model is wrapped in a one-element list so the same method can attach it
                // beneath this category's menu item.
                if (item.SubModels != null && item.SubModels.Count > 0)
                {
                    foreach (var model in item.SubModels)
                    {
                        List<StatusbarHierarchicalModel> subItems = new List<StatusbarHierarchicalModel>();
                        subItems.Add(model);
                        BindToViewModel(contextMenuItem, subItems);
                    }
                }

                bool addCheckAllMenu = true;
                foreach (DynamicStatusBarViewModel data in item.Children)
                {
                    // A namespace not handled by a case gets no label control, but it still gets a
                    // text block and a menu entry below.
                    switch (data.UINamespace)
                    {
                        case UINameSpace.genicam:
                            // Fetches the camera node map only if DoWork did not. A failure is
                            // swallowed, and the map stays null for the Connect call below.
                            if (_camNodeMap == null)
                            {
                                try
                                {
                                    _camNodeMap = _camera.GetNodeMap();
                                }
                                catch
                                {
                                }
                            }

                            LabelControl cLabelCntrl = new LabelControl();
                            cLabelCntrl.ForceUpdateEvenIfNotVisible = true;
                            // _mapper is the one built in DoWork and is shared by every genicam
                            // item.
                            cLabelCntrl.SetMapper(_mapper);
                            cLabelCntrl._serialNumber = _serialNumber;
                            try
                            {
                                cLabelCntrl.Connect(_camNodeMap, data.Name, "");
                            }
                            catch
                            {
                                log.Debug(String.Format("{1}Feature {0} not found.", data.Name, FormattedSerialNumber));
                                // When Connect throws, normal mode drops the item with continue,
                                // so no text block or menu entry is made. Debug mode keeps the
                                // control and shows a placeholder name and content.
                                if (!_debugModeActive)
                                {
                                    cLabelCntrl = null;
                                    continue;
                                }
                                else
                                {
                                    cLabelCntrl.ControlNameLabel = data.Name;
                                    cLabelCntrl.ContentLabel = "<Feature not found>";
                                    log.Debug(String.Format("{1}Creating dummy label for {0} feature", data.Name, FormattedSerialNumber));
                                }
                            }

                            data.GeniCamLabelControl = cLabelCntrl;

                            // A feature can connect and still be unavailable. Outside debug mode
                            // the control is disconnected and detached from the view model so the
                            // category check below does not count it, and the item is dropped.
                            if (!cLabelCntrl.GetFeatureAvailability())
                            {
                                if (!_debugModeActive)
                                {
                                    try
                                    {
                                        cLabelCntrl.Disconnect();
                                    }
                                    catch
                                    {

                                    }
                                    data.GeniCamLabelControl = null;
                                    continue;
                                }
                                else
                                {
                                    cLabelCntrl.ControlNameLabel = data.Name;
                                    cLabelCntrl.ContentLabel = "<Feature not implemented>";
                                    log.Debug(String.Format("{1}Creating dummy label for {0} feature", data.Name, FormattedSerialNumber));
                                }

                            }

                            break;

                        case UINameSpace.gentl:
                            if (_gentlNodeMap == null)
                            {
                                try
                                {
                                    _gentlNodeMap = _camera.GetTLDeviceNodeMap();
                                }
                                catch
                                {
                                }
                            }
                            // Built once, on the first gentl item, and reused for the rest.
                            if (_genTLMapper == null)
                            {
                                _genTLMapper = new Mapper(_xmlRoot, _gentlNodeMap);
                            }
                            LabelControl tlLabelControl = new LabelControl();
                            tlLabelControl.ForceUpdateEvenIfNotVisible = true;
                            tlLabelControl.SetMapper(_genTLMapper);
                            tlLabelControl._serialNumber = _serialNumber;
                            try
                            {
                                // Failures are handled as in the genicam case, except that no
                                // debug message is logged when Connect fails outside debug mode.
                                tlLabelControl.Connect(_gentlNodeMap, data.Name, "");

                            }
                            catch
                            {
                                if (!_debugModeActive)
                                {
                                    tlLabelControl = null;
                                    continue;
                                }
                                else
                                {
                                    tlLabelControl.ControlNameLabel = data.Name;
                                    tlLabelControl.ContentLabel = "<Feature not found>";
                                    log.Debug(String.Format("{1}Creating dummy label for {0} feature", data.Name, FormattedSerialNumber));
                                }
                            }

                            data.GeniCamLabelControl = tlLabelControl;

                            if (!tlLabelControl.GetFeatureAvailability())
                            {
                                if (!_debugModeActive)
                                {
                                    try
                                    {
                                        tlLabelControl.Disconnect();
                                    }
                                    catch
                                    {

                                    }
                                    data.GeniCamLabelControl = null;
                                    continue;
                                }
                                else
                                {
                                    tlLabelControl.ControlNameLabel = data.Name;
                                    tlLabelControl.ContentLabel = "<Feature not implemented>";
                                    log.Debug(String.Format("{1}Creating dummy label for {0} feature", data.Name, FormattedSerialNumber));
                                }
                            }
                            break;

                        case UINameSpace.stream:
                            if (_streamNodeMap == null)
                            {
                                // As in the genicam and gentl cases, a failure here is swallowed.
                                try
                                {
                                    _streamNodeMap = _camera.GetTLStreamNodeMap();
                                }
                                catch
                                {
                                }
                            }
                            // Built once, on the first stream item, from the stream node map as it
                            // stands at that moment.
                            if (_streamMapper == null)
                            {
                                _streamMapper = new Mapper(_xmlRoot, _streamNodeMap);
                            }

                            LabelControl streamLabelControl = new LabelControl();
                            streamLabelControl.ForceUpdateEvenIfNotVisible = true;
                            streamLabelControl.SetMapper(_streamMapper);
                            streamLabelControl._serialNumber = _serialNumber;
                            try
                            {
                                streamLabelControl.Connect(_streamNodeMap, data.Name, "");
                            }
                            catch
                            {
                                if (!_debugModeActive)
                                {
                                    streamLabelControl = null;
                                    continue;
                                }
                                else
                                {
                                    streamLabelControl.ControlNameLabel = data.Name;
                                    streamLabelControl.ContentLabel = "<Feature not found>";
                                    log.Debug(String.Format("{1}Creating dummy label for {0} feature", data.Name, FormattedSerialNumber));
                                }
                            }

                            data.GeniCamLabelControl = streamLabelControl;

                            if (!streamLabelControl.GetFeatureAvailability())
                            {
                                if (!_debugModeActive)
                                {
                                    try
                                    {
                                        streamLabelControl.Disconnect();
                                    }
                                    catch
                                    {

                                    }
                                    data.GeniCamLabelControl = null;
                                    continue;
                                }
                                else
                                {
                                    streamLabelControl.ControlNameLabel = data.Name;
                                    streamLabelControl.ContentLabel = "<Feature not implemented>";
                                    log.Debug(String.Format("creating dummy label for {0} feature", data.Name));
                                }
                            }


                            break;

                        // View-control items get no label control. Clearing the flag makes the
                        // category keep its menu entry without the emptiness check below.
                        case UINameSpace.viewerctrl:

                            addCheckAllMenu = false;

                            break;
                    }

                    if (data.GeniCamLabelControl != null)
                    {
                        // The value comes from the category's dictionary when the item set one,
                        // otherwise from the category default. An item with DecimalPlaces="3" gets
                        // 3; others in a top-level category get the global XML value, and those in
                        // a sub-category get 2.
                        int val = _decimalPlaces;
                        if (item.DecimalPlaces.TryGetValue(data.Name, out val))
                        {
                            data.GeniCamLabelControl.DecimalPlaces = val;
                        }
                        else
                        {
                            data.GeniCamLabelControl.DecimalPlaces = item.DefaultDecimalPlaces;
                        }
                    }

                    // Each item that survived the switch adds one block to the panel shared by all
                    // categories. The block shows data.Text and follows TextVisibility.
                    TextBlock block = new TextBlock();
                    var binding = new Binding("Text");
                    binding.Source = data;
                    var visiBinding = new Binding("TextVisibility");
                    visiBinding.Source = data;
                    block.SetBinding(TextBlock.TextProperty, binding);
                    block.SetBinding(TextBlock.VisibilityProperty, visiBinding);
                    block.Margin = new Thickness(8, 0, 8, 0);
                    block.TextTrimming = TextTrimming.CharacterEllipsis;
                    block.FontWeight = FontWeights.DemiBold;
                    block.FontSize = 11.5f;
                    _panel.Children.Add(block);

                    MenuItem contextItem = new MenuItem();
                    contextItem.IsCheckable = true;
                    contextItem.IsChecked = data.IsVisible;
                    // The header mirrors the block's text. IsChecked is bound two-way to IsVisible
                    // so toggling the entry writes to the view model, and this binding replaces
                    // the IsChecked value assigned just above.
                    var headerBinding = new Binding("Text");
                    headerBinding.Source = data;
                    var isCheckedBinding = new Binding("IsVisible");
                    isCheckedBinding.Source = data;
                    isCheckedBinding.Mode = BindingMode.TwoWay;
                    contextItem.SetBinding(MenuItem.HeaderProperty, headerBinding);
                    contextItem.SetBinding(MenuItem.IsCheckedProperty, isCheckedBinding);
                    // An XML tooltip wins, otherwise the label control's tooltip is used. With
                    // neither, the block and the entry get no tooltip.
                    if (String.IsNullOrEmpty(data.ToolTip) && data.GeniCamLabelControl != null)
                    {
                        contextItem.ToolTip = data.GeniCamLabelControl.GetToolTip();
                        block.ToolTip = data.GeniCamLabelControl.GetToolTip();
                    }
                    else if (!String.IsNullOrEmpty(data.ToolTip))
                    {
                        contextItem.ToolTip = data.ToolTip;
                        block.ToolTip = data.ToolTip;
                    }

                    contextMenuItem.Items.Add(contextItem);
                }

                // A category with no connected item and no attached subcategory entry is skipped
                // with continue, so its menu entry is never added.
                if (addCheckAllMenu)
                {
                    // Each item not dropped by continue has already added an entry, so this
                    // effectively tests whether the category menu has any entries, sub-category
                    // submenus included. A category whose items all failed to connect outside
                    // debug mode ends up here with zero entries and is left out.
                    bool invalid = contextMenuItem.Items.Count == 0;
                    foreach (DynamicStatusBarViewModel data in item.Children)
                    {
                        if (data.GeniCamLabelControl != null)
                        {
                            invalid = false;
                            break;
                        }
                    }

                    if (invalid)
                    {
                        continue;
                    }
                }

                // The separator and the two commands follow the item entries. Their click handlers
                // act only on the checkable siblings in this menu item.
                contextMenuItem.Items.Add(new Separator());
                MenuItem checkAll = new MenuItem();
                checkAll.IsCheckable = false;
                checkAll.Header = "Check All";
                checkAll.ToolTip = "Select all items";
                checkAll.Click += contextmenu_check_Click;

                MenuItem uncheckAll = new MenuItem();
                uncheckAll.IsCheckable = false;
                uncheckAll.Header = "Uncheck All";
                uncheckAll.ToolTip = "Un-select all items";
                uncheckAll.Click += contextmenu_uncheck_Click;

                contextMenuItem.Items.Add(checkAll);
                contextMenuItem.Items.Add(uncheckAll);

                // Top-level calls attach to the shared context menu; recursive calls attach under
                // the enclosing category.
                if (parentMenu == null)
                {
                    _menu.Items.Add(contextMenuItem);
                }
                else
                {
                    parentMenu.Items.Add(contextMenuItem);
                }

            }
        }



        /// <summary>
        /// Runs on a pool thread and creates no WPF elements, only the node map, the mapper and the
        /// model tree.
        /// </summary>
        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            XElement rootElement = (XElement)e.Argument;
            // Any failure in this setup block is swallowed and parsing goes on. It then uses
            // whatever settings were read before the failure, and _mapper may still be null.
            try
            {
                _debugModeActive = XMLParser.CheckDebugFlag(_xmlRoot);
                _decimalPlaces = XMLParser.CheckDecimalPlaces(_xmlRoot);
                if (_camNodeMap == null)
                {
                    _camNodeMap = _camera.GetNodeMap();
                }
                _mapper = new Mapper(_xmlRoot, _camNodeMap);            
            }
            catch
            {
            }

            // Descendants finds Category elements at any depth, in document order, not only direct
            // children of the root.
            var categories = rootElement.Descendants("Category").Select(item => item);
            int dataCount = categories.Count();

            foreach (XElement element in categories)
            {
                string categoryName = "";
                XAttribute categoryNameAttrib = element.Attribute("Name");
                if (categoryNameAttrib != null)
                {
                    categoryName = categoryNameAttrib.Value;
                }

            string tooltip = "";
            XAttribute tooltipRef = element.Attribute("Tooltip");
            if (tooltipRef != null)
            {
                tooltip = tooltipRef.Value;
            }
                StatusbarHierarchicalModel model = new StatusbarHierarchicalModel(element, categoryName);
                model.ToolTip = tooltip;
                // The model takes the global decimal places read above as its default for items
                // without their own value.
                model.DefaultDecimalPlaces = _decimalPlaces;
				model._serialNumber = _serialNumber;
                // A throw here, from a missing Name or a duplicate DecimalPlaces name, leaves
                // DoWork. The worker passes it to the completion handler as Error, and the
                // progress report below never happens, so no controls are built.
                model.ParseElements();
                _models.Add(model);
            }

            // Hands the list to the UI thread. 50 is the value the progress handler checks for.
            worker.ReportProgress(50, _models);

        }

    }
}
