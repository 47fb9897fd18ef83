/*
 * Models the installer's selectable feature list as a tree of checkable nodes that raise
 * property-change notifications for bound views. InitTree builds the fixed tree, links each node
 * to its parent and records the heading names that SetTree must not set directly. InitTree has to
 * run before SetTree, which reads that static list. Checking a node pushes its state down to its
 * enabled descendants, then re-derives each ancestor as checked when any of its children is
 * checked. The static helpers walk the tree to read out the checked feature names, restore them
 * from a list, check one item, clear everything or apply a user-profile preset.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace SpinnakerInstaller.Model
{
    /// <summary>
    /// Each instance is one node and reaches its parent through _parent. That link is null until
    /// Initialize runs, so upward updates do nothing on a tree that has not been initialized.
    /// </summary>
    public class FeatureTreeModel : INotifyPropertyChanged
    {
        /// <summary>
        /// The root uses this text as both its display name and its feature name, and InitTree puts
        /// it on the ignore list so SetTree never sets the root directly.
        /// </summary>
        public const string Feature_TopLevel_Name = "Spinnaker SDK Feature List";

        public const string Feature_Documentation = "Documentation";
        public const string Feature_APIDocs = "APIDocs";

        public const string Feature_DriversHeading = "DriversHeading";
        public const string Feature_USBDrivers = "USBDrivers";
        public const string Feature_USBDriversLegacy = "USBDriversLegacy";
        public const string Feature_GigEDrivers = "GigEDrivers";

        public const string Feature_VisualStudioHeading = "VisualStudioHeading";

        public const string Feature_VisualStudio2015 = "VisualStudio2015";
        public const string Feature_Runtimes2015 = "Runtimes_v140";
        public const string Feature_VCRedist2015 = "VCRedist_v140";
        public const string Feature_GenTL2015 = "GenTL_v140";
        public const string Feature_SpinView2015 = "SpinView_v140";
        public const string Feature_Utilities2015 = "Utilities_v140";
        public const string Feature_DevelopmentFiles2015 = "SourceCode_v140";
        public const string Feature_CSharpSrc2015 = "CSharpSrc_v140";
        public const string Feature_CPPSrc2015 = "CPPSrc_v140";
        public const string Feature_CSrc2015 = "CSrc_v140";
        public const string Feature_VBSrc2015 = "VBSrc_v140";
        public const string Feature_SpinVideo2015 = "SpinVideo_v140";
        public const string Feature_SpinnakerRelay2015 = "SpinnakerRelay_v140";
        public const string Feature_ThirdPartyHeading2015 = "ThirdParty_2015";
        public const string Feature_AIK2015 = "SpinnakerAIK_v140";
        public const string Feature_DirectShow2015 = "SpinDirectShow_v140";

        private FeatureTreeModel _parent;
        /// <summary>
        /// Static and shared by every tree. InitTree fills it with the heading names; it is null
        /// until InitTree has run, so calling SetTree first throws.
        /// </summary>
        private static List<string> featureIgnoreList;
        private bool? _isChecked = false;
        private bool? _isExpanded = false;
        private bool? _isEnabled = true;

        private string _toolTip = "";
        private bool? _toolTipEnabled = false;


        /// <summary>
        /// The flags go straight into the fields, so initial checked and expanded values do not
        /// cascade, do not reach the parent and raise no notification. A node built as checked can
        /// therefore sit under an unchecked parent, as Runtime Files does under Visual Studio 2015.
        /// </summary>
        private FeatureTreeModel(string name, string featureName, bool isChecked, bool isExpanded)
        {
            Name = name;
            FeatureName = featureName;
            Children = new List<FeatureTreeModel>();
            _isChecked = isChecked;
            _isExpanded = isExpanded;
            _isEnabled = true;
            _toolTip = "";
            _toolTipEnabled = false;
        }

        public string Name { get; private set; }
        public string FeatureName { get; private set; }
        public List<FeatureTreeModel> Children { get; private set; }
        public bool IsInitiallySelected { get; private set; }
        /// <summary>
        /// An outside assignment cascades down and re-evaluates upward. The internal calls pass
        /// narrower flags so the walk does not bounce back.
        /// </summary>
        public bool? IsChecked
        {
            get { return _isChecked; }
            set { SetIsChecked(value, updateChildren: true, updateParent: true); }
        }

        void SetIsChecked(bool? value, bool updateChildren, bool updateParent)
        {
            // The early exit also ends the recursion: a parent whose derived state has not changed
            // neither notifies nor climbs further.
            if (value == _isChecked) return;

            // A disabled node keeps its stored value and does not cascade, yet the parent check
            // and the notification below still run. Because the cascade calls SetIsChecked on each
            // child, a disabled child also stays as it was when its parent is checked.
            if (_isEnabled == true)
            {
                _isChecked = value;
                // Null is never pushed down. Children are told not to update their parent, because
                // this node is already being set and its own parent is handled below.
                if (updateChildren && _isChecked.HasValue)
                    Children.ForEach(c => c.SetIsChecked(_isChecked, updateChildren: true, updateParent: false));
            }

            if (updateParent && _parent != null)
                _parent.VerifyCheckedState();

            NotifyPropertyChanged("IsChecked");
        }

        /// <summary>
        /// Derives this node's state from its children: true if any child is true, otherwise false,
        /// so a partial selection shows as checked and null is never produced. Example: Drivers,
        /// with USB Driver and USB Driver Legacy checked, stays true when USB Driver is unchecked
        /// and turns false once Legacy is unchecked too.
        /// </summary>
        void VerifyCheckedState()
        {
            bool? state = false;

            for (int i = 0; i < Children.Count; i++)
            {
                bool? current = Children[i].IsChecked;
                if (current == true)
                {
                    state = current;
                    break;
                }
            }

            // updateChildren is false so deriving this node does not overwrite its children's
            // choices. updateParent is true so the check climbs to the root.
            SetIsChecked(state, updateChildren: false, updateParent: true);
        }

        public bool? IsExpanded
        {
            get { return _isExpanded; }
            set { SetIsExpanded(value, updateChildren: true, updateParent: true); }
        }

        /// <summary>
        /// Expansion cascades down like checking, but it never flows up and ignores IsEnabled.
        /// </summary>
        void SetIsExpanded(bool? value, bool updateChildren, bool updateParent)
        {
            if (value == _isExpanded) return;
            _isExpanded = value;
            if (updateChildren && _isExpanded.HasValue)
                Children.ForEach(c => c.SetIsExpanded(_isExpanded, updateChildren: true, updateParent: false));
            NotifyPropertyChanged("IsExpanded");
        }

        public bool? IsEnabled
        {
            get { return _isEnabled; }
            set
            {
                if (_isEnabled != value)
                {
                    _isEnabled = value;
                    NotifyPropertyChanged("IsEnabled");
                }
            }
        }
        public string ToolTip
        {
            get { return _toolTip; }
            set
            {
                if (_toolTip != value)
                {
                    _toolTip = value;

                    // A non-empty tooltip switches ToolTipEnabled on. Setting the tooltip back to
                    // empty does not switch it off.
                    if (!String.IsNullOrEmpty(_toolTip))
                    {
                        ToolTipEnabled = true;
                    }
                    NotifyPropertyChanged("ToolTip");
                }
            }
        }

        public bool? ToolTipEnabled
        {
            get
            {
                return _toolTipEnabled;
            }
            set
            {
                if (_toolTipEnabled != value)
                {
                    _toolTipEnabled = value;
                    NotifyPropertyChanged("ToolTipEnabled");
                }
            }
        }

        /// <summary>
        /// Sets each child's back-link, recursively. It must run after all children are added,
        /// which is why InitTree calls it last.
        /// </summary>
        void Initialize()
        {
            foreach (FeatureTreeModel child in Children)
            {
                child._parent = this;
                child.Initialize();
            }
        }

        /// <summary>
        /// Builds the fixed tree and returns it as a one-element list holding the root. Each call
        /// replaces the static ignore list.
        /// </summary>
        public static List<FeatureTreeModel> InitTree()
        {
            List<FeatureTreeModel> trees = new List<FeatureTreeModel>();

            FeatureTreeModel root = new FeatureTreeModel(Feature_TopLevel_Name, Feature_TopLevel_Name, true, true);
            // Only the top-level, Documentation, Drivers and Visual Studio heading names are
            // ignored. Visual Studio 2015 and Third Party are not on the list, so SetTree sets
            // them directly.
            featureIgnoreList = new List<string>();
            featureIgnoreList.Add(Feature_TopLevel_Name);
            trees.Add(root);

            FeatureTreeModel documentationTree = new FeatureTreeModel(Feature_Documentation, Feature_Documentation, true, false);
            featureIgnoreList.Add(Feature_Documentation);
            root.Children.Add(documentationTree);
            documentationTree.Children.Add(new FeatureTreeModel("API Documentation", Feature_APIDocs, true, false));

            FeatureTreeModel driversTree = new FeatureTreeModel("Drivers", Feature_DriversHeading, true, false);
            featureIgnoreList.Add(Feature_DriversHeading);
            root.Children.Add(driversTree);
            driversTree.Children.Add(new FeatureTreeModel("GigE Driver", Feature_GigEDrivers, false, false));
            driversTree.Children.Add(new FeatureTreeModel("USB Driver", Feature_USBDrivers, true, false));
            driversTree.Children.Add(new FeatureTreeModel("USB Driver Legacy", Feature_USBDriversLegacy, true, false));

            FeatureTreeModel visualStudio = new FeatureTreeModel("Visual Studio Version", Feature_VisualStudioHeading, false, false);
            featureIgnoreList.Add(Feature_VisualStudioHeading);

            FeatureTreeModel VS2015 = new FeatureTreeModel("Visual Studio 2015", Feature_VisualStudio2015, false, false);
            FeatureTreeModel ThirdParty2015 = new FeatureTreeModel("Third Party", Feature_ThirdPartyHeading2015, false, false);

            VS2015.Children.Add(new FeatureTreeModel("Runtime Files", Feature_Runtimes2015, true, false));
            VS2015.Children.Add(new FeatureTreeModel("Utilities", Feature_Utilities2015, false, false));
            VS2015.Children.Add(new FeatureTreeModel("SpinView", Feature_SpinView2015, false, false));
            VS2015.Children.Add(new FeatureTreeModel("SpinVideo", Feature_SpinVideo2015, false, false));
            VS2015.Children.Add(new FeatureTreeModel("SpinnakerRelay", Feature_SpinnakerRelay2015, false, false));
            VS2015.Children.Add(new FeatureTreeModel("C# Source", Feature_CSharpSrc2015, false, false));
            VS2015.Children.Add(new FeatureTreeModel("C++ Source", Feature_CPPSrc2015, false, false));
            VS2015.Children.Add(new FeatureTreeModel("C Source", Feature_CSrc2015, false, false));
            VS2015.Children.Add(new FeatureTreeModel("VB Source", Feature_VBSrc2015, false, false));
            ThirdParty2015.Children.Add(new FeatureTreeModel("SpinnakerAIK", Feature_AIK2015, false, false));
            ThirdParty2015.Children.Add(new FeatureTreeModel("SpinnakerDirectShow", Feature_DirectShow2015, false, false));
            // Third Party becomes the last child of Visual Studio 2015, so it is a subheading
            // whose state follows its two items.
            VS2015.Children.Add(ThirdParty2015);


            visualStudio.Children.Add(VS2015);

            root.Children.Add(visualStudio);

            root.Initialize();


            return trees;
        }
        
        /// <summary>
        /// Appends checked names in post-order: each child subtree first, then the node itself if
        /// checked, so headings come after their items. Example: Documentation checked with API
        /// Documentation checked yields "APIDocs" and then "Documentation". The caller supplies the
        /// list; it is appended to, not cleared.
        /// </summary>
        public static void GetTree(FeatureTreeModel tree, List<string> featureNames)
        {
            if (tree.Children.Count == 0)
            {
                if (tree.IsChecked == true)
                {
                    featureNames.Add(tree.FeatureName);
                }
                return;
            }

            foreach (FeatureTreeModel child in tree.Children)
            {
                GetTree(child, featureNames);
            }

            if (tree.IsChecked == true)
            {
                featureNames.Add(tree.FeatureName);
            }
        }

        /// <summary>
        /// Restores a selection from names such as GetTree produces. Each non-ignored node is
        /// checked exactly when its name is in the list, and that cascades to its enabled
        /// descendants. When the name is present the walk stops there, since the cascade already
        /// set the subtree; for example, "VisualStudio2015" checks that node and all its enabled
        /// items without visiting them. When the name is absent, the node is unchecked, which
        /// clears its subtree, and each child is then set on its own.
        /// </summary>
        public static void SetTree(FeatureTreeModel tree, List<string> featureNames)
        {
            if (!featureIgnoreList.Contains(tree.FeatureName))
            {
                tree.IsChecked = featureNames.Contains(tree.FeatureName);
            }

            if (!featureNames.Contains(tree.FeatureName))
            {
                foreach (FeatureTreeModel child in tree.Children)
                {
                    SetTree(child, featureNames);
                }
            }
        }

        /// <summary>
        /// Checks every node whose feature name matches, leaf or branch, visiting children before
        /// the node. Each match goes through IsChecked, so it cascades down and re-derives its
        /// ancestors. An unknown name changes nothing.
        /// </summary>
        public static void SetTreeItem(FeatureTreeModel tree, string featureName)
        {
            if (tree.Children.Count == 0)
            {
                if (tree.FeatureName.Equals(featureName))
                {
                    tree.IsChecked = true;
                }
                return;
            }

            foreach (FeatureTreeModel child in tree.Children)
            {
                SetTreeItem(child, featureName);
            }

            if (tree.FeatureName.Equals(featureName))
            {
                tree.IsChecked = true;
            }
        }

        /// <summary>
        /// Unchecks children before their node. Enabled nodes end unchecked; disabled ones keep
        /// their state.
        /// </summary>
        public static void ClearTreeSelections(FeatureTreeModel tree)
        {
            if (tree.Children.Count == 0)
            {
                tree.IsChecked = false;
                return;
            }

            foreach (FeatureTreeModel child in tree.Children)
            {
                ClearTreeSelections(child);
            }

            tree.IsChecked = false;
        }

        /// <summary>
        /// First checks and expands the root, which cascades to all enabled nodes, then overrides
        /// each top-level branch by feature name. Every later assignment re-derives ancestors, so
        /// the final heading states follow their children.
        /// </summary>
        public static void SetUserProfileTreeSelection(bool isUserProfileDeveloper, FeatureTreeModel tree, bool oldSaperaDetected, bool oldWindowsDetected)
        {
            tree.IsExpanded = true;
            tree.IsChecked = true;
            foreach (FeatureTreeModel child in tree.Children)
            {
                if (child.FeatureName.Equals(Feature_Documentation))
                {
                    child.IsChecked = true;
                    child.IsExpanded = false;
                }
                else if (child.FeatureName.Equals(Feature_DriversHeading))
                {
                    child.IsChecked = true;
                    child.IsExpanded = true;
                    foreach (FeatureTreeModel gchild in child.Children)
                    {
                        gchild.IsExpanded = true;
                        if (gchild.FeatureName.Equals(Feature_USBDrivers) || gchild.FeatureName.Equals(Feature_GigEDrivers) || gchild.FeatureName.Equals(Feature_USBDriversLegacy))
                        {
                            // Once IsEnabled is false, later IsChecked assignments leave this
                            // node's value unchanged. When both conditions hold, the SaperaLT
                            // message is the one shown.
                            if (gchild.FeatureName.Equals(Feature_GigEDrivers) && (oldSaperaDetected || oldWindowsDetected))
                            {
                                gchild.IsEnabled = false;
                                if (oldSaperaDetected)
                                {
                                    gchild.ToolTip = "GigE drivers are disabled for installation because an incompatible version of SaperaLT SDK has been detected.\n" +
                                        "Please remove SaperaLT prior to installing Spinnaker if you would like to use GigE cameras.";
                                }
                                else
                                {
                                    gchild.ToolTip = "GigE drivers are disabled for installation because it is not supported on the current version of Windows.\n" +
                                        "Please upgrade to Windows 10 if you would like to use GigE cameras.";
                                }
                            }
                            else
                            {
                                gchild.IsChecked = true;
                            }
                        }
                        else
                        {
                            // Any driver other than the three named ones is unchecked.
                            gchild.IsChecked = false;
                        }
                    }
                }
                else if (child.FeatureName.Equals(Feature_VisualStudioHeading))
                {
                    child.IsExpanded = true;
                    // Unchecking the heading first clears the whole Visual Studio subtree, so the
                    // version node and its items start from false before being set one by one.
                    child.IsChecked = false;
                    foreach (FeatureTreeModel gchild in child.Children)
                    {
                        if (gchild.FeatureName.Equals(Feature_VisualStudio2015))
                        {
                            gchild.IsChecked = true;
                            gchild.IsExpanded = true;
                            // Items fall into three groups. Runtime, Utilities, SpinView and
                            // SpinVideo are always on. Third Party (with its two items, through
                            // the cascade), VB, C and SpinnakerRelay are always off. The rest,
                            // here C# and C++ source, follow isUserProfileDeveloper. Example: with
                            // false, C# and C++ end unchecked while Visual Studio 2015 stays
                            // checked, because Runtime Files is checked.
                            foreach (FeatureTreeModel gggchild in gchild.Children)
                            {
                                if (gggchild.FeatureName.Equals(Feature_Runtimes2015) || 
                                    gggchild.FeatureName.Equals(Feature_Utilities2015) || 
                                    gggchild.FeatureName.Equals(Feature_SpinView2015) ||
                                    gggchild.FeatureName.Equals(Feature_SpinVideo2015))
                                {
                                    gggchild.IsChecked = true;
                                }
                                else if (gggchild.FeatureName.Equals(Feature_ThirdPartyHeading2015) ||
                                    gggchild.FeatureName.Equals(Feature_VBSrc2015) ||
                                    gggchild.FeatureName.Equals(Feature_CSrc2015) ||
                                    gggchild.FeatureName.Equals(Feature_SpinnakerRelay2015))
                                {
                                    gggchild.IsChecked = false;
                                }
                                else
                                {
                                    gggchild.IsChecked = isUserProfileDeveloper;
                                }
                            }
                        }
                        else
                        {
                            gchild.IsChecked = false;
                            gchild.IsExpanded = false;
                        }
                    }
                }
                else
                {
                    // Any other top-level branch is unchecked and collapsed.
                    child.IsChecked = false;
                    child.IsExpanded = false;
                }
            }
        }

        /// <summary>
        /// Raises PropertyChanged with the given property name when any handler is attached.
        /// </summary>
        void NotifyPropertyChanged(String info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
