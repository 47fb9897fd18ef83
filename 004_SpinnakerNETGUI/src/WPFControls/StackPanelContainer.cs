namespace SpinnakerNET.GUI.WPFControls
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Controls;
    using System.Windows;
    using System.Windows.Media;
    using log4net;

    /// <summary>
    ///     Container control that holds camera controls.<para/>
    ///     Provides a stack panel that wraps multiple <see cref="ICameraControl"/>.
    /// </summary>
    public sealed partial class StackPanelContainer : BaseClass
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(StackPanelContainer));

        private List<HorizontalAlignment> _cellHorizontalAlignmentStringList;
        private List<VerticalAlignment> _cellVerticalAlignmentStringList;
        private Dictionary<ICameraControl, HorizontalAlignment> _cellHorizontalAlignment;
        private Dictionary<ICameraControl, VerticalAlignment> _cellVerticalAlignment;
        private List<String> _childrenStringList;
        private CameraControlCollection _children;
        private XMLParser _parser;
        private List<String> _requiredChildren;
        private bool _borderVisible = false;
        private bool _isComplete = true;

        /// <summary>
        /// Determines if all dependents children have been found. Helps with recursion of controls.
        /// </summary>
        public bool IsComplete
        {
            // This starts true and is only ever cleared by PopulateStackPanel. It reports whether
            // every listed ID was matched to an existing control.
            get { return _isComplete; }
        }

        /// <summary>
        /// List of children that are used in the StackPanel. If one of theses children is missing or empty then the parsing should stop. 
        /// </summary>
        internal List<String> RequiredChildren
        {
            get { return _requiredChildren; }
            set { _requiredChildren = value; }
        }

        /// <summary>
        /// XMLParser that initialized the StackPanel control
        /// </summary>
        internal XMLParser Parser
        {
            get { return _parser; }
            set { _parser = value; }
        }

        /// <summary>
        /// Panel that holds the child controls
        /// </summary>
        internal StackPanel RootPanel
        {
            get
            {
                return panelLayout;
            }
        }

        /// <summary>
        /// Gets or sets the value of the name of the control
        /// </summary>
        public override String ControlNameLabel
        {
            get
            {
                // A label that was never set or was set to null reads back as an empty string,
                // never as null.
                if (nameLabel.Content != null)
                {
                    return nameLabel.Content.ToString();
                }
                return String.Empty;
            }
            set
            {
                nameLabel.Content = value;
            }
        }

        /// <summary>
        /// List of strings that correspond to the children that are contained within the stackpanel element
        /// </summary>
        public List<String> ChildrenStringList
        {
            get
            {
                return _childrenStringList;
            }
            set
            {
                _childrenStringList = value;
            }
        }

        /// <summary>
        /// The number of children the StackPanel holds
        /// </summary>
        public int NumberOfChildren
        {
            get
            {
                // This counts controls actually placed in the panel, not the IDs listed or the
                // entries in _children. It is 0 until PopulateStackPanel has added something.
                return panelLayout.Children.Count;
            }
        }

        /// <summary>
        /// Indicates what orientation the children should have inside the StackPanelContainer
        /// </summary>
        public Orientation LayoutOrientation
        {
            get 
            { 
                return panelLayout.Orientation; }
            set 
            { 
                panelLayout.Orientation = value;
            }
        }

        /// <summary>
        /// Horizontal alignment of each child, in the order of the children list
        /// </summary>
        public List<HorizontalAlignment> CellHorizontalAlignmentStringList
        {
            get
            {
                return _cellHorizontalAlignmentStringList;
            }
            set
            {
                _cellHorizontalAlignmentStringList = value;
            }
        }

        /// <summary>
        /// Vertical alignment of each child, in the order of the children list
        /// </summary>
        public List<VerticalAlignment> CellVerticalAlignmentStringList
        {
            get
            {
                return _cellVerticalAlignmentStringList;
            }
            set
            {
                _cellVerticalAlignmentStringList = value;
            }
        }

        /// <summary>
        /// Bolds or unbolds the name label
        /// </summary>
        public override bool NameLabelBoldness
        {
            get { return _nameLabelBoldness; }
            set
            {
                _nameLabelBoldness = value;
                if (_nameLabelBoldness)
                {
                    this.nameLabel.FontWeight = System.Windows.FontWeights.Bold;
                }
                else
                {
                    this.nameLabel.FontWeight = System.Windows.FontWeights.Normal;
                }
            }
        }

        /// <summary>
        /// Shows the boundary of the top level panel in which all children are layed out
        /// </summary>
        public bool ShowBorder
        {
            get { return _borderVisible; }
            set
            {
                _borderVisible = value;
                // This uses the same 1 and 0 thicknesses as SetBorderVisibility, so both paths
                // leave _borderVisible and the drawn border in step.
                if (_borderVisible)
                {
                    border.BorderThickness = new System.Windows.Thickness(1);
                }
                else
                {
                    border.BorderThickness = new System.Windows.Thickness(0);
                }
            }
        }

        /// <summary>
        /// Constructor for XAML initialization
        /// </summary>
        public StackPanelContainer()
        {
            InitializeComponent();
            // Every collection is created up front, so PopulateStackPanel, Refresh and Disconnect
            // can run before any setter has been called.
            this._requiredChildren = new List<string>();
            this._children = new CameraControlCollection();         //// List of camera controls added to StackPanelContainer
            //// Creates our dictionaries that control the orientation of each widget
            this._cellVerticalAlignment = new Dictionary<ICameraControl, VerticalAlignment>();
            this._cellHorizontalAlignment = new Dictionary<ICameraControl, HorizontalAlignment>();
            this._cellHorizontalAlignmentStringList = new List<HorizontalAlignment>();
            this._cellVerticalAlignmentStringList = new List<VerticalAlignment>();
        }

        /// <summary>
        /// Copy constructor used to copy the original stack panel control
        /// </summary>
        /// <param name="originalControl">The original user control being copied</param>
        internal StackPanelContainer(StackPanelContainer originalControl)
        {
            InitializeComponent();
            // RequiredChildren is not copied, so a copy starts with nothing required. A missing
            // child never empties a copy; it is only skipped or replaced by a dummy.
            this._requiredChildren = new List<string>();
            this._children = new CameraControlCollection();         //// List of camera controls added to StackPanelContainer

            //// Creates our dictionaries that control the orientation of each widget
            this._cellVerticalAlignment = new Dictionary<ICameraControl, VerticalAlignment>();
            this._cellHorizontalAlignment = new Dictionary<ICameraControl, HorizontalAlignment>();
            this._cellHorizontalAlignmentStringList = new List<HorizontalAlignment>();
            this._cellVerticalAlignmentStringList = new List<VerticalAlignment>();

            //copy base class parameters
            this.SetMapper(originalControl.GetMapper());
            this.SetNameLabelBoldness(originalControl.NameLabelBoldness);
            this.SetVisibility(originalControl.Visibility);
            this.SetControlID(originalControl.ControlID);
            this.SetMin(originalControl.GetMin());
            this.SetMax(originalControl.GetMax());
            this.SetControlNameLabel(originalControl.ControlNameLabel);
            this.SetNameLabelVisibility(originalControl.GetNameLabelVisibility());
            this.SetNameLabelBoldness(originalControl.GetNameLabelBoldness());
            try
            {
                // GetToolTip calls ToString on the panel's tooltip and throws when none is set.
                // That case is swallowed here so the remaining properties are still copied.
                this.SetToolTip(originalControl.GetToolTip());
            }
            catch (Exception)
            {
                //// if this fails, it means the tooltip for this control was null
                //// therefore do nothing
                //// otherwise this stops other controls tooltips from being generated
            }
            this.SetMaximumControlSize(originalControl.GetMaximumControlSize());
            this.SetMinimumControlSize(originalControl.GetMinimumControlSize());
            this.SetControlHeight(originalControl.GetControlHeight());
            this.SetControlWidth(originalControl.GetControlWidth());
            this.SetRefreshTime(originalControl.GetRefreshTime());
            this.SetMargin(originalControl.GetMargin());

            //copy stackpanel unique parameters
            this.LayoutOrientation = originalControl.LayoutOrientation;
            this.Parser = originalControl.Parser;
            // The list references are shared, not copied. Changing ChildrenStringList or either
            // alignment list on one container also changes it on the other.
            this.ChildrenStringList = originalControl.ChildrenStringList;
            this.CellHorizontalAlignmentStringList = originalControl._cellHorizontalAlignmentStringList;
            this.CellVerticalAlignmentStringList = originalControl._cellVerticalAlignmentStringList;
            this.ShowBorder = originalControl.ShowBorder;
        }

        /// <summary>
        /// Populates the stackpanel with the strings that are in this control's xml meta data
        /// </summary>
        /// <param name="childControls">Reference to the parser's list of all possible camera controls</param>
        /// <returns>True if populate Stack Panel was successful, false otherwise</returns>
        public Boolean PopulateStackPanel(CameraControlCollection childControls)
        {
            try
            {
                if (this._childrenStringList != null && this._childrenStringList.Count > 0)
                {
                    // Only _children is cleared here. The alignment dictionaries and the panel's
                    // existing children are left as they are.
                    this._children.Clear();
                    for (int i = 0; i < this._childrenStringList.Count; i++)
                    {                       
                        Boolean childFound = false;
                        foreach (BaseClass child in childControls)
                        {
                            // Null entries in the parser's collection are skipped rather than
                            // matched.
                            if (child == null)
                            {
                                continue;
                            }
                            // IDs are matched with case-sensitive ordinal equality, and the first
                            // matching control in childControls wins.
                            if (this._childrenStringList[i].Equals(child.GetControlID()))
                            {
                                this._children.Add(child);
                                // The alignment lists are read at the same index as
                                // ChildrenStringList, so each must be at least as long. A shorter
                                // list throws, and the outer catch then turns that into a false
                                // return with the feature marked unavailable.
                                HorizontalAlignment horAlignment = this._cellHorizontalAlignmentStringList[i];
                                VerticalAlignment vertAlignment = this._cellVerticalAlignmentStringList[i];
                                // Dictionary.Add throws if the same control is already a key, for
                                // example when an ID appears twice in ChildrenStringList. The
                                // outer catch turns that into a false return.
                                this._cellHorizontalAlignment.Add(child, horAlignment);
                                this._cellVerticalAlignment.Add(child, vertAlignment);
                                childFound = true;
                                break;
                            }
                        }
                        if (!childFound)
                        {
                            // This is cleared for any unmatched ID, optional or required, even
                            // when a dummy stands in for it. Nothing in this class sets it back to
                            // true.
                            _isComplete = false;
                            // Without debug mode, a missing optional child is just skipped. A
                            // missing required child aborts the whole container before anything is
                            // added to the panel.
                            if (this._requiredChildren.Contains(this._childrenStringList[i]))
                            {                                
                                if (_parser != null && _parser.DebugModeEnabled)
                                {
                                    log.Warn(String.Format("{2}Essential child \"{0}\" was missing from \"{1}\" StackPanel container.", this._childrenStringList[i], ControlID, FormattedSerialNumber));
                                    log.Warn(String.Format("{2}Creating dummy child \"{0}\" for \"{1}\" StackPanel container.", this._childrenStringList[i], ControlID, FormattedSerialNumber));
                                    // In debug mode a dummy control stands in for the missing
                                    // child, so the layout keeps its slot and alignment. The
                                    // second argument differs between the required (true) and
                                    // optional (false) cases.
                                    BaseClass child = _parser.CreateDummyControl(this._childrenStringList[i], true);
                                    this._children.Add(child);
                                    HorizontalAlignment horAlignment = this._cellHorizontalAlignmentStringList[i];
                                    VerticalAlignment vertAlignment = this._cellVerticalAlignmentStringList[i];
                                    this._cellHorizontalAlignment.Add(child, horAlignment);
                                    this._cellVerticalAlignment.Add(child, vertAlignment);
                                }
                                else 
                                {
                                // essential widget wasn't found, therefore the stack panel that would hold that widget should be empty                                
                                    log.Warn(String.Format("{2}Essential child \"{0}\" was missing from \"{1}\" StackPanel container control. Returning empty container.", this._childrenStringList[i], ControlID, FormattedSerialNumber));
                                    this._featureAvailable = false;
                                    // Children matched before this point stay in _children but are
                                    // never added to the panel.
                                    return false;
                                }
                            }
                            else
                            {
                                if (_parser != null && _parser.DebugModeEnabled)
                                {
                                    log.Warn(String.Format("{2}Creating dummy child \"{0}\" for \"{1}\" StackPanel container.", 
                                        this._childrenStringList[i], ControlID, FormattedSerialNumber));
                                    BaseClass child = _parser.CreateDummyControl(this._childrenStringList[i], false);
                                    this._children.Add(child);
                                    HorizontalAlignment horAlignment = this._cellHorizontalAlignmentStringList[i];
                                    VerticalAlignment vertAlignment = this._cellVerticalAlignmentStringList[i];
                                    this._cellHorizontalAlignment.Add(child, horAlignment);
                                    this._cellVerticalAlignment.Add(child, vertAlignment);
                                }

                                // the widget wasn't found, but doesn't need to be present. 
                            }
                        }
                    }
                }
                else
                {
                     // A null or empty ID list means there is nothing to show, so the container
                     // reports itself unavailable.
                     this._featureAvailable = false;
                    return false;
                }

                for (int i = 0; i < this._children.Count; i++)
                {
                    // Entries can be null if a dummy could not be created. Those entries are
                    // skipped rather than added to the panel.
                    UserControl tempControl = _children[i];
                    if (tempControl == null)
                    {
                      continue;
                    }
                    // A WPF element can have only one visual parent, so a control already placed
                    // in another panel cannot be added here. The parser is asked for a control
                    // with the same ID, and that one is added instead. The alignment lookups below
                    // still key on the original entry in _children.
                    if (tempControl.Parent != null)
                    {
                        tempControl = (UserControl)Parser.GetControlByName(_children[i].GetControlID());
                    }

                    HorizontalAlignment childHorzAlignment;
                    if (this._cellHorizontalAlignment.TryGetValue(this._children[i], out childHorzAlignment))
                    {
                        tempControl.HorizontalAlignment = childHorzAlignment;
                    }
                    else
                    {
                        // Stretch is the fallback when no alignment was recorded for this child.
                        tempControl.HorizontalAlignment = HorizontalAlignment.Stretch;
                    }

                    VerticalAlignment childVertAlignment;
                    if (this._cellVerticalAlignment.TryGetValue(this._children[i], out childVertAlignment))
                    {
                        tempControl.VerticalAlignment = childVertAlignment;
                    }
                    else
                    {
                        tempControl.VerticalAlignment = VerticalAlignment.Stretch;
                    }

                    panelLayout.Children.Add(tempControl);
                }

                // An empty panel is rejected only when a parser is present and debug mode is off.
                // With debug mode on, or with no parser, an empty container is still reported as
                // available.
                if (panelLayout.Children.Count == 0 && _parser != null && _parser.DebugModeEnabled == false)
                {
                    log.Debug(String.Format("{1}Empty StackPanel container \"{0}\" is not returned due to [Debug Flag = false]", ControlID, FormattedSerialNumber));
                    _featureAvailable = false;
                    return false;
                }

                // This is reached only when at least one child was placed, or when an empty panel
                // is allowed because debug mode is on or there is no parser.
                this._featureAvailable = true;
                return true;
            }
            catch (Exception ex)
            {
                log.Error(String.Format("{0}Problem building StackPanel Container.", FormattedSerialNumber), ex);
                this._featureAvailable = false;
                return false;
            }
        }

        /// <summary>
        /// Prepare Control for use. Sets up connections to camera Api.
        /// </summary>
        /// <param name="nodemap">Reference to camera node map</param>
        /// <param name="nodeName">The name of the node being mapped. It is the name of the Api call for camera communication</param>
        /// <param name="nameLabel">Used to override the visible label next to the control</param>
        public override void Connect(SpinnakerNET.GenApi.INodeMap nodemap, String nodeName, String nameLabel)
        {
            // do nothing
        }

        /// <summary>
        /// Disconnects the control from the camera
        /// </summary>
        public override void Disconnect()
        {
            if (this._children != null && this._children.Count > 0)
            {
                // disconnect will destroy any allocated memory for sub controls.
                foreach (ICameraControl child in this._children)
                {
                    try
                    {
                        // Each child is disconnected on its own, so one failing child does not
                        // stop the others from disconnecting.
                        child.Disconnect();
                    }
                    catch (Exception)
                    {
                        // if this controls fails, it shouldn't impace disconnection of the other controls. 
                    }
                }
            }
        }

        /// <summary>
        /// Sets the tool tip of the user control.
        /// </summary>
        /// <param name="tooltip">A string of text describing the camera control</param>
        public override void SetToolTip(string tooltip)
        {
            this.panelLayout.ToolTip = tooltip;
        }

        /// <summary>
        /// Changes the label displayed by the Stacak panel control.
        /// </summary>
        /// <param name="nameLabel">Label string shown</param>
        public override void SetControlNameLabel(string nameLabel)
        {
            // A null label is ignored and the previous text stays. This differs from the
            // ControlNameLabel setter, which assigns null directly.
            if (nameLabel != null)
            {
                this.nameLabel.Content = nameLabel;
            }
        }

        /// <summary>
        /// Sets the visibility of the control's label.
        /// </summary>
        /// <param name="visibility">True if label is to be shown, false otherwise</param>
        public override void SetNameLabelVisibility(Visibility visibility)
        {
            this.nameLabel.Visibility = visibility;
        }

        /// <summary>
        /// Refresh the control to reflect the state of the camera. Used with polling functionality.
        /// </summary>
        public override void Refresh()
        {
            if (this._children != null && this._children.Count > 0)
            {
                // Unlike Disconnect, an exception from one child ends the loop and propagates, so
                // later children are not refreshed.
                foreach (ICameraControl child in this._children)
                {
                    child.Refresh();
                }
            }            
        }

        /// <summary>
        /// Gets the tool tip of the user control.
        /// </summary>
        /// <returns>Tool tip string set in the control if set, otherwise null</returns>
        public override String GetToolTip()
        {
            // This throws NullReferenceException when no tooltip has been set, rather than
            // returning null.
            return this.panelLayout.ToolTip.ToString();
        }

        /// <summary>
        /// Gets the visibility of the control's label.
        /// </summary>
        /// <returns>Visibility of the name label</returns>
        public override Visibility GetNameLabelVisibility()
        {
            return this.nameLabel.Visibility;
        }

        /// <summary>
        /// LEGACY CODE
        /// </summary>
        /// <returns>Always 0</returns>
        public override int GetRefreshTime()
        {
            // This always returns 0. The container has no polling interval of its own, so the copy
            // constructor passes 0 to SetRefreshTime.
            return 0;
        }

        /// <summary>
        /// Sets whether the boundary outlining the top-level stack panel should be visible
        /// </summary>
        /// <param name="visible">True, make border visible, false otherwise</param>
        public void SetBorderVisibility(bool visible)
        {
            if (visible)
            {
                _borderVisible = true;
                this.border.BorderThickness = new System.Windows.Thickness(1);
            }
            else
            {
                _borderVisible = false;
                this.border.BorderThickness = new System.Windows.Thickness(0);
            }
        }

        /// <summary>
        /// Gets if the border is visible or not
        /// </summary>
        /// <returns>Returns true if the border is visible, false otherwise</returns> 
        public bool GetBorderVisibility()
        {
            return _borderVisible;
        }

        /// <summary>
        /// LEGACY CODE
        /// </summary>
        /// <returns>Always an empty string</returns>
        public override String GetNodeToControl()
        {
            return String.Empty;
        }
    }
}
