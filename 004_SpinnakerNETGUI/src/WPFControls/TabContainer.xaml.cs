using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using SpinnakerNET;
using SpinnakerNET.GenApi;
using Visibility = System.Windows.Visibility;

namespace SpinnakerNET.GUI.WPFControls
{
    /// <summary>
    /// Interaction logic for Tab Container.xaml.
    /// </summary>
    public sealed partial class TabContainer : BaseClass
    {
        static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(TabContainer));

        private Dock _tabOrientation = Dock.Left;
        private CameraControlCollection _children;
        private List<string> _childrenStringList;
        private List<string> _tabNameList;
        /// <summary>
        /// Holds one tab index for each entry of ChildrenStringList, in the same order.
        /// </summary>
        private List<int> _childrenIndexList;
        /// <summary>
        /// Holds the tab index of each entry of _children, in the same order.
        /// </summary>
        private List<int> _childTabIndices = new List<int>();
        private XMLParser _parser;
        private List<string> _requiredChildren;
        /// <summary>
        /// This stays true until a child ID fails to match. Nothing in this class sets it back to
        /// true.
        /// </summary>
        private bool _isComplete = true;

        /// <summary>
        /// Value that is true if container was populated with required children, otherwise false.
        /// </summary>
        public bool IsComplete
        {
            get { return _isComplete; }
        }

        internal List<string> RequiredChildren
        {
            get { return _requiredChildren; }
            set { _requiredChildren = value; }
        }

        internal XMLParser Parser
        {
            get { return _parser; }
            set { _parser = value; }
        }

        /// <summary>
        /// Sets and gets the tab orientation.
        /// </summary>
        public Dock TabOrientation
        {
            get
            {
                return _tabOrientation;
            }
            set
            {
                _tabOrientation = value;
                // The setter applies the style straight away, so setting it before the resources
                // can be found will throw from FindResource.
                SetTabOrientation(_tabOrientation);
            }
        }

        /// <summary>
        /// Sets and gets the string list of children .
        /// </summary>
        public List<string> ChildrenStringList
        {
            get { return _childrenStringList; }
            set { _childrenStringList = value; }
        }

        /// <summary>
        /// Sets and gets the tab name list.
        /// </summary>
        public List<string> TabNameList
        {
            get { return _tabNameList; }
            set { _tabNameList = value; }
        }

        /// <summary>
        /// Sets and gets the children index list.
        /// </summary>
        public List<int> ChildrenIndexList
        {
            get { return _childrenIndexList; }
            set { _childrenIndexList = value; }
        }

        /// <summary>
        /// Returns an empty string; setting has no effect.
        /// </summary>
        public override string ControlNameLabel
        {
            get
            {
                return String.Empty;
            }

            set
            {
            }
        }
        #region Constructor

        /// <summary>
        /// Default constructor.
        /// </summary>
        public TabContainer()
        {
            InitializeComponent();

            // initializing lists
            _requiredChildren = new List<string>();
            _childrenIndexList = new List<int>();
            _childrenStringList = new List<string>();
            _children = new CameraControlCollection();
        }

        /// <summary>
        /// Constructor used to clone the control.
        /// </summary>
        /// <param name="originalControl">The object of tab container that is going to be cloned.</param>
        internal TabContainer(TabContainer originalControl)
        {
            InitializeComponent();

            // initializing lists
            _requiredChildren = new List<string>();
            _childrenIndexList = new List<int>();
            _childrenStringList = new List<string>();
            _children = new CameraControlCollection();

            // set parameters
            SetMapper(originalControl.GetMapper());
            SetVisibility(originalControl.Visibility);
            SetControlID(originalControl.ControlID);
            SetMin(originalControl.GetMin());
            SetMax(originalControl.GetMax());
            SetControlNameLabel(originalControl.ControlNameLabel);
            SetNameLabelVisibility(originalControl.GetNameLabelVisibility());
            SetNameLabelBoldness(originalControl.GetNameLabelBoldness());
            // A failure while copying the tooltip is ignored, so cloning still succeeds when the
            // original has no tooltip. GetToolTip throws when ToolTip is null.
            try
            {
                SetToolTip(originalControl.GetToolTip());

            }
            catch (Exception)
            {
            }

            SetMaximumControlSize(originalControl.GetMaximumControlSize());
            SetMinimumControlSize(originalControl.GetMinimumControlSize());
            SetControlHeight(originalControl.GetControlHeight());
            SetControlWidth(originalControl.GetControlWidth());
            SetRefreshTime(originalControl.GetRefreshTime());
            SetMargin(originalControl.GetMargin());

            // set members
            Parser = originalControl.Parser;
            TabNameList = originalControl.TabNameList;
            ChildrenStringList = originalControl.ChildrenStringList;
            ChildrenIndexList = originalControl.ChildrenIndexList;
            TabOrientation = originalControl.TabOrientation;
        }
        #endregion

        /// <summary>
        ///  Sets the tab orientation.
        /// </summary>
        /// <param name="dock">The orientation of the tab to set.</param>
        public void SetTabOrientation(Dock dock)
        {
            switch (dock)
            {
                case Dock.Left:
                    {
                        Style TabControlLeft = this.FindResource("TabControlLeft") as Style;
                        tabControl.Style = TabControlLeft;
                        tabControl.TabStripPlacement = Dock.Left;
                        _tabOrientation = Dock.Left;
                        break;
                    }
                case Dock.Top:
                    {
                        Style TabControlTop = this.FindResource("TabControlTop") as Style;
                        tabControl.Style = TabControlTop;
                        tabControl.TabStripPlacement = Dock.Top;
                        _tabOrientation = Dock.Top;
                        break;
                    }
                case Dock.Right:
                    {
                        Style TabControlRight = this.FindResource("TabControlRight") as Style;
                        tabControl.Style = TabControlRight;
                        tabControl.TabStripPlacement = Dock.Right;
                        _tabOrientation = Dock.Right;
                        break;
                    }
                case Dock.Bottom:
                    {
                        Style TabControlBottom = this.FindResource("TabControlBottom") as Style;
                        tabControl.Style = TabControlBottom;
                        tabControl.TabStripPlacement = Dock.Bottom;
                        _tabOrientation = Dock.Bottom;
                        break;
                    }
                default:
                    {
                        Style TabControlLeft = this.FindResource("TabControlLeft") as Style;
                        tabControl.Style = TabControlLeft;
                        tabControl.TabStripPlacement = Dock.Left;
                        _tabOrientation = Dock.Left;
                        break;
                    }
            }
        }

        /// <summary>
        /// Gets the current selected tab orientation.
        /// </summary>
        /// <returns>Returns the dock enum class object indicating the tab orientation.</returns>
        public Dock GetTabOrientation()
        {
            return _tabOrientation;
        }

        /// <summary>
        /// Populates the tabs with the child controls.
        /// </summary>
        /// <param name="ChildControls"></param>
        /// <returns>Returns a Boolean flag of true for success and false for failure.</returns>
        public bool PopulateTabContainer(CameraControlCollection ChildControls)
        {
            try
            {
                // fill up the children list if it is empty
                if (_children.Count == 0)
                {
                    if (_childrenStringList != null && _childrenStringList.Count > 0)
                    {
                        for (int i = 0; i < _childrenStringList.Count; i++)
                        {
                            bool found = false;

                            // Only the first control whose ID matches is taken for each listed ID.
                            // An ID listed twice will match the same control twice.
                            foreach (BaseClass child in ChildControls)
                            {
                                if (child == null)
                                {
                                    continue;
                                }

                                if (_childrenStringList[i].Equals(child.GetControlID()))
                                {
                                    _children.Add(child);
                                    _childTabIndices.Add(_childrenIndexList[i]);
                                    found = true;
                                    break;
                                }
                            }

                            // Any missing child marks the container incomplete, even when the
                            // child is optional or a dummy replaces it. IsComplete therefore means
                            // that every listed ID was matched.
                            if (!found)
                            {
                                _isComplete = false;

                                if (_requiredChildren.Contains(_childrenStringList[i]))
                                {
                                    if (_parser != null && _parser.DebugModeEnabled)
                                    {
                                        log.Warn(string.Format("{2}Essential child \"{0}\" was missing from \"{1}\" Tab container.", _childrenStringList[i], ControlID, FormattedSerialNumber));
                                        log.Warn(string.Format("{2}Creating dummy child \"{0}\" for \"{1}\" Tab container.", _childrenStringList[i], ControlID, FormattedSerialNumber));
                                        BaseClass dummyControl = _parser.CreateDummyControl(_childrenStringList[i], true);
                                        _children.Add(dummyControl);
                                        _childTabIndices.Add(_childrenIndexList[i]);
                                    }
                                    else
                                    {
                                        log.Warn(string.Format("Essential child \"{0}\" was missing from \"{1}\" Tab control. Returning empty table.", _childrenStringList[i], ControlID));
                                        // A missing required child outside debug mode stops
                                        // population before any tab is built. Children matched
                                        // earlier in this call stay in _children.
                                        _featureAvailable = false;
                                        return false;
                                    }
                                }
                                else
                                {
                                    // Outside debug mode a missing optional child is simply left
                                    // out.
                                    if (_parser != null && _parser.DebugModeEnabled)
                                    {
                                        log.Warn(string.Format("{2}Creating dummy child \"{0}\" for \"{1}\" Tab container.", _childrenStringList[i], ControlID, FormattedSerialNumber));
                                        BaseClass dummyControl = _parser.CreateDummyControl(_childrenStringList[i], false);
                                        _children.Add(dummyControl);
                                        _childTabIndices.Add(_childrenIndexList[i]);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // With no child IDs configured, the method returns success before any tabs
                        // are created, even if TabNameList holds names.
                        _featureAvailable = true;
                        return true;
                    }
                }

                // create tab items
                List<TabItem> tabItems = new List<TabItem>();

                // fill up the tabs
                for (int index = 0; index < _tabNameList.Count; index++)
                {
                    string name = TabNameList[index];

                    // Create a tab item
                    TabItem tabItem = new TabItem();

                    // Set the tab header
                    tabItem.Header = name;

                    // add to the tab items
                    tabItems.Add(tabItem);

                    // add the tab to the tab control
                    this.tabControl.Items.Add(tabItem);
                }

                int i2 = 0;

                // Null entries are skipped but still take up their index. This keeps the positions
                // of _children lined up with _childTabIndices.
                while (i2 < _children.Count)
                {
                    UserControl ctrl = _children[i2];

                    if (ctrl == null)
                    {
                        i2++;
                        continue;
                    }
                    // A control that already has a WPF parent cannot be assigned as the content of
                    // a second TabItem, so the parser is asked for another control with the same
                    // ID. This requires Parser to be set whenever a matched child can already sit
                    // in the visual tree.
                    if (ctrl.Parent != null)
                    {
                        UserControl copyCtrl = Parser.GetControlByName(_children[i2].GetControlID());
                        ctrl = copyCtrl;
                    }

                    // _childTabIndices is parallel to _children: entry i2 names the tab for
                    // child i2. Both lists must stay the same length and in the same order, and
                    // every index must be below the tab count, or an ArgumentOutOfRangeException
                    // drops into the catch and the whole container reports failure. For example,
                    // with tabs "Image" and "Gain", an index list of {0, 1, 1} puts the first
                    // child on "Image" and the next two on "Gain".
                    tabItems[_childTabIndices[i2]].Content = ctrl;

                    i2++;
                }

                // An empty tab strip counts as failure only when a parser exists and debug mode is
                // off. With no parser, an empty container is still reported as available.
                if (tabControl.Items.Count == 0 && _parser != null && (!_parser.DebugModeEnabled))
                {
                    log.Debug(string.Format("{1}Empty Tab Container \"{0}\" is not returned due to [Debug Flag = false]", ControlID, FormattedSerialNumber));
                    _featureAvailable = false;
                    return false;
                }
                else
                {
                    _featureAvailable = true;
                    return true;
                }
            }
            catch (Exception e)
            {
                log.Error(string.Format("{0}Problem building Tab Container.", FormattedSerialNumber), e);
                _featureAvailable = false;
                return false;
            }
        }

        /// <summary>
        /// Empty method that returns nothing to satisfy base class's abstract method.
        /// </summary>
        /// <param name="nodemap">A node map object.</param>
        /// <param name="nodeName">A string for node name.</param>
        /// <param name="nameLabel">A string for the name label.</param>
        public override void Connect(INodeMap nodemap, string nodeName, string nameLabel)
        {
        }

        /// <summary>
        /// Disconnects the event handle.
        /// </summary>
        public override void Disconnect()
        {
            if ((_children != null) && (_children.Count > 0))
            {
                foreach (ICameraControl child in _children)
                {
                    // One child failing to disconnect does not stop the others from disconnecting.
                    try
                    {
                        child.Disconnect();
                    }
                    catch (Exception) { }
                }
            }
        }

        /// <summary>
        /// Method that returns false.
        /// </summary>
        /// <returns>Returns a Boolean value.</returns>
        public override bool GetNameLabelBoldness()
        {
            return false;
        }

        /// <summary>
        /// Does nothing since name label boldness is not supported for this control.
        /// </summary>
        /// <param name="status">A Boolean value representing whether the labels should be bold as true or false.</param>
        public override void SetNameLabelBoldness(bool status)
        {
        }

        /// <summary>
        /// Sets the tool tip.
        /// </summary>
        /// <param name="tooltip">The tooltip to assign to the control.</param>
        public override void SetToolTip(string tooltip)
        {
            this.tabControl.ToolTip = tooltip;
        }

        /// <summary>
        /// Empty method to set the control nameLabel.
        /// </summary>
        /// <param name="nameLabel">Sets the name label.</param>
        public override void SetControlNameLabel(string nameLabel)
        {
        }

        /// <summary>
        /// Empty method to set the name label visibility.
        /// </summary>
        /// <param name="visibility">Sets the Name Label's visibility.</param>
        public override void SetNameLabelVisibility(Visibility visibility)
        {
        }

        /// <summary>
        /// Empty method to set the RefreshTime.
        /// </summary>
        /// <param name="seconds">An int value representing the number of seconds to wait between refreshes.</param>
        public override void SetRefreshTime(int seconds)
        {
        }

        /// <summary>
        /// Refreshes the children controls.
        /// </summary>
        public override void Refresh()
        {
            if ((_children != null) && (_children.Count > 0))
            {
                // Unlike Disconnect, an exception from one child stops the refresh of the
                // remaining children and is passed to the caller.
                foreach (ICameraControl child in _children)
                {
                    child.Refresh();
                }
            }
        }

        /// <summary>
        /// Gets the tooltip for the selected control.
        /// </summary>
        /// <returns>The tool tip for the control.</returns>
        public override string GetToolTip()
        {
            // Throws NullReferenceException when no tooltip has been set.
            return this.tabControl.ToolTip.ToString();
        }

        /// <summary>
        /// Empty method that does nothing to satisfy abstract method requirement.
        /// </summary>
        /// <returns>Returns an empty string.</returns>
        public override string GetControlNameLabel()
        {
            return String.Empty;
        }

        /// <summary>
        /// Empty method that does nothing to satisfy abstract method requirement.
        /// </summary>
        /// <returns>Returns a Visibility value of Visible.</returns>
        public override Visibility GetNameLabelVisibility()
        {
            return Visibility.Visible;
        }

        /// <summary>
        /// Returns an empty string.
        /// </summary>
        /// <returns>Empty String.</returns>
        public override string GetNodeToControl()
        {
            return String.Empty;
        }
    }

    internal struct ItemPosition
    {
        public int rowIndex;
        public int colIndex;

        public ItemPosition(int row, int col)
        {
            rowIndex = row;
            colIndex = col;
        }
    }

    internal struct ControlPositionInfo
    {
        public ICameraControl CameraControl;
        public ItemPosition Position;

        public ControlPositionInfo(ICameraControl control, ItemPosition position)
        {
            CameraControl = control;
            Position = position;
        }
    }
}
