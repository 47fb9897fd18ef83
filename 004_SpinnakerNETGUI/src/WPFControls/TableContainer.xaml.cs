/*
 * Shows a set of camera controls as a table laid out in a WPF Grid, with an optional border and a
 * name label. The properties describe the table: row and column counts, size strings, child IDs
 * with their cell positions and alignments, and spans. These must be set before BuildTable runs.
 * BuildTable turns them into row and column definitions, matches each configured ID against the
 * supplied controls, and places the matches in their cells. In debug mode it can put parser-made
 * dummy controls in place of missing children. Refresh, the refresh timer and Disconnect all pass
 * through to the child controls that BuildTable collected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using log4net;

using SpinnakerNET.GenApi;
using Visibility = System.Windows.Visibility;

namespace SpinnakerNET.GUI.WPFControls
{
    /// <summary>
    /// Interaction logic for TableContainer.xaml
    /// </summary>
    public sealed partial class TableContainer : BaseClass
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(TableContainer));

        /// <summary>
        /// Mirrors the border state: true goes with a thickness of 1 and false with 0. ShowBorder
        /// and SetBorderVisibility keep the two in step.
        /// </summary>
        bool _borderVisible = false;
        /// <summary>
        /// Only stored and returned here; no code in this class reads it to decide anything.
        /// </summary>
        bool _nodemapRefreshAllowed = true;
        /// <summary>
        /// Starts true and is set to false by BuildTable as soon as any configured child ID has no
        /// matching control, even if a dummy later fills the cell. Nothing here sets it back to
        /// true.
        /// </summary>
        bool _isComplete = true;

        /// <summary>
        /// Children placed by BuildTable, in the order they were matched. It has the same length
        /// and order as _childIndices, and BuildTable only fills it while it is still empty.
        /// </summary>
        List<ControlPositionInfo> _children;
        /// <summary>
        /// For each entry of _children, holds that child's index in the configuration lists. Spans
        /// are read through this index, so a child's spans stay tied to its original position even
        /// when earlier IDs were skipped.
        /// </summary>
        List<int> _childIndices = new List<int>();
        /// <summary>
        /// Indexed in parallel with _childrenStringList, so it needs at least as many entries as
        /// there are child IDs.
        /// </summary>
        List<HorizontalAlignment> _cellHorizontalAlignmentStringList;
        List<VerticalAlignment> _cellVerticalAlignmentStringList;

        /// <summary>
        /// Keyed by ControlPositionInfo instances made while matching. BuildTable later looks them
        /// up with the separate instance held in _children.
        /// </summary>
        Dictionary<ControlPositionInfo, HorizontalAlignment> _cellHorizontalAlignment;
        Dictionary<ControlPositionInfo, VerticalAlignment> _cellVerticalAlignment;

        /// <summary>
        /// Indexed through _childIndices, in parallel with _childrenStringList. WPF rejects a row
        /// or column span below 1, so a 0 here makes BuildTable throw.
        /// </summary>
        List<int> _rowSpanList;
        List<int> _columnSpanList;

        /// <summary>
        /// Control IDs to place, compared with each candidate's GetControlID. An ID's position in
        /// this list is its index into every other per-child list.
        /// </summary>
        List<string> _childrenStringList;
        List<ItemPosition> _childrenPositionList;

        int _numOfRows;
        int _numOfCols;

        /// <summary>
        /// Maps a zero-based row or column index to "*", "auto" or a number of pixels. BuildTable
        /// ignores keys at or beyond the row or column count.
        /// </summary>
        Dictionary<int, string> _rowHeights;
        Dictionary<int, string> _colWidths;

        XMLParser _parser;
        List<string> _requiredChildren;
        /// <summary>
        /// IDs of children whose absence makes BuildTable fail outside debug mode. Other missing
        /// children are skipped, or replaced by dummies in debug mode.
        /// </summary>
        internal List<string> RequiredChildren
        {
            get { return _requiredChildren; }
            set { _requiredChildren = value; }
        }
        /// <summary>
        /// Supplies the debug flag, dummy controls and lookup by name to BuildTable. BuildTable
        /// needs it whenever a child control already has a parent.
        /// </summary>
        internal XMLParser Parser
        {
            get { return _parser; }
            set { _parser = value; }
        }

        /// <summary>
        /// Gets whether UI creation is FULLY complete
        /// </summary>
        public bool IsComplete
        {
            get { return _isComplete; }
        }

        /// <summary>
        /// Internal access to the grid member
        /// </summary>
        internal Grid LayOutGrid
        {
            // Exposes the generated "grid" element that BuildTable fills with row and column
            // definitions and with children.
            get { return grid; }
        }
        #region BaseClass Getters and Setters

        public override bool NameLabelBoldness
        {
            get { return _nameLabelBoldness; }
            set
            {
                _nameLabelBoldness = value;
                // Keeps the label's font weight in step with the stored flag, so reading the
                // property matches what is shown.
                if (_nameLabelBoldness)
                    nameLabel.FontWeight = System.Windows.FontWeights.Bold;
                else
                    nameLabel.FontWeight = System.Windows.FontWeights.Normal;
            }
        }

        /// <summary>
        /// Gets the list of child camera control names
        /// </summary>
        public List<string> ChildrenStringList
        {
            get { return _childrenStringList; }
            set { _childrenStringList = value; }
        }

        /// <summary>
        /// Gets the list of child camera control positions with the container
        /// </summary>
        internal List<ItemPosition> ChildrenPositionList
        {
            get { return _childrenPositionList; }
            set { _childrenPositionList = value; }
        }

        public override string ControlNameLabel
        {
            get
            {
                // Gives an empty string rather than null while no label content is set.
                if (nameLabel.Content != null)
                    return nameLabel.Content.ToString();
                else
                    return string.Empty;
            }
            set { nameLabel.Content = value; }
        }

        /// <summary>
        /// Gets or sets the number of rows for the control layout
        /// </summary>
        public int NumberOfRows
        {
            get { return _numOfRows; }
            set { _numOfRows = value; }
        }

        /// <summary>
        /// Gets or sets the number of columns for the control layout
        /// </summary>
        public int NumberOfColumns
        {
            get { return _numOfCols; }
            set { _numOfCols = value; }
        }

        /// <summary>
        /// Gets or sets whether to display the boarder for a control 
        /// </summary>
        public bool ShowBorder
        {
            get { return _borderVisible; }
            set
            {
                _borderVisible = value;
                // Uses a 1-pixel border when shown and 0 when hidden; SetBorderVisibility does the
                // same thing.
                if (_borderVisible)
                    border.BorderThickness = new Thickness(1);
                else
                    border.BorderThickness = new Thickness(0);
            }
        }

        public bool ShowGridLine
        {
            // Passes straight through to the Grid's ShowGridLines, so no separate field holds the
            // value.
            get { return grid.ShowGridLines; }
            set { grid.ShowGridLines = value; }
        }

        /// <summary>
        /// Gets or sets whether Nodemap refresh is necessary after changing the value of the control (false will suppress Nodemap refresh after value change)
        /// </summary>
        public bool NodemapRefreshAllowed
        {
            get { return _nodemapRefreshAllowed; }
            set { _nodemapRefreshAllowed = value; }
        }

        /// <summary>
        /// Gets or sets the list of row heights
        /// </summary>
        public Dictionary<int, string> RowHeights
        {
            get { return _rowHeights; }
            set { _rowHeights = value; }
        }

        /// <summary>
        /// Gets or sets the list of column widths
        /// </summary>
        public Dictionary<int, string> ColumnWidths
        {
            get { return _colWidths; }
            set { _colWidths = value; }
        }

        /// <summary>
        /// Gets or sets the list of cell horizontal alignments
        /// </summary>
        public List<HorizontalAlignment> CellHorizontalAlignmentStringList
        {
            get { return _cellHorizontalAlignmentStringList; }
            set { _cellHorizontalAlignmentStringList = value; }
        }

        /// <summary>
        /// Gets or sets the list of cell vertical alignments
        /// </summary>
        public List<VerticalAlignment> CellVerticalAlignmentStringList
        {
            get { return _cellVerticalAlignmentStringList; }
            set { _cellVerticalAlignmentStringList = value; }
        }

        /// <summary>
        /// Gets or sets the space around the control (inner border)
        /// </summary>
        public double ControlMargin
        {
            // Returns only the left side of Margin, while the setter applies the value to all four
            // sides. A margin set elsewhere with unequal sides therefore reads back as its left
            // value.
            get { return this.Margin.Left; }
            set { this.Margin = new System.Windows.Thickness(value); }
        }

        /// <summary>
        /// Gets or sets the row span list. Row Span must be a nonegative value
        /// </summary>
        public List<int> RowSpanList
        {
            get { return _rowSpanList; }
            set { _rowSpanList = value; }
        }

        /// <summary>
        /// Gets or sets the Colomn span list. Colomn Span must be a nonnegative value
        /// </summary>
        public List<int> ColumnSpanList
        {
            get { return _columnSpanList; }
            set { _columnSpanList = value; }
        }

        public CameraControlCollection Dependency
        {
            // Wraps the _dependencyControlList field inherited from BaseClass.
            get { return _dependencyControlList; }
            set { _dependencyControlList = value; }
        }

        #endregion BaseClass Getters and Setters

        /// <summary>
        /// Initializes component and event handlers
        /// </summary>
        public TableContainer()
        {
            // InitializeComponent must run first so that grid, border and nameLabel exist before
            // any property touches them.
            InitializeComponent();

            // Every collection is created empty here, so BuildTable starts with no children and
            // will match them from the configuration.
            _requiredChildren = new List<string>();

            _children = new List<ControlPositionInfo>();

            _cellVerticalAlignment = new Dictionary<ControlPositionInfo, System.Windows.VerticalAlignment>();
            _cellHorizontalAlignment = new Dictionary<ControlPositionInfo, HorizontalAlignment>();

            _cellHorizontalAlignmentStringList = new List<HorizontalAlignment>();
            _cellVerticalAlignmentStringList = new List<VerticalAlignment>();

            _columnSpanList = new List<int>();
            _rowSpanList = new List<int>();
        }

        /// <summary>
        /// Creates a new instance of a TableContainer from an existing instance
        /// Editing the clone does not change the original
        /// </summary>
        internal TableContainer(TableContainer originalControl)
        {
            // Runs the same setup as the default constructor, so the per-instance collections that
            // BuildTable fills (_children, _childIndices and the alignment dictionaries) are new
            // for the copy.
            InitializeComponent();

            _requiredChildren = new List<string>();

            _children = new List<ControlPositionInfo>();

            _cellVerticalAlignment = new Dictionary<ControlPositionInfo, System.Windows.VerticalAlignment>();
            _cellHorizontalAlignment = new Dictionary<ControlPositionInfo, HorizontalAlignment>();

            _cellHorizontalAlignmentStringList = new List<HorizontalAlignment>();
            _cellVerticalAlignmentStringList = new List<VerticalAlignment>();

            _columnSpanList = new List<int>();
            _rowSpanList = new List<int>();


            // Copies the BaseClass settings through their setters, so each one's side effects,
            // such as the label font weight, apply to the new control.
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
                // GetToolTip calls ToString on grid.ToolTip, which throws while the original has
                // no tooltip. The empty catch lets the copy go ahead without one.
                this.SetToolTip(originalControl.GetToolTip());
            }
            catch (Exception)
            {
            }
            this.SetMaximumControlSize(originalControl.GetMaximumControlSize());
            this.SetMinimumControlSize(originalControl.GetMinimumControlSize());
            this.SetControlHeight(originalControl.GetControlHeight());
            this.SetControlWidth(originalControl.GetControlWidth());
            // SetRefreshTime starts a new timer on the copy whenever the original's refresh time
            // is positive.
            this.SetRefreshTime(originalControl.GetRefreshTime());
            this.SetMargin(originalControl.GetMargin());

            // The configuration lists and dictionaries below are assigned as the original's
            // instances, not as new ones, so the copy is configured exactly like the original.
            this.Parser = originalControl.Parser;
            this.NumberOfColumns = originalControl.NumberOfColumns;
            this.NumberOfRows = originalControl.NumberOfRows;

            this.ChildrenStringList = originalControl.ChildrenStringList;
            this.ChildrenPositionList = originalControl.ChildrenPositionList;

            this.RowHeights = originalControl.RowHeights;
            this.ColumnWidths = originalControl.ColumnWidths;

            this.CellHorizontalAlignmentStringList = originalControl._cellHorizontalAlignmentStringList;
            this.CellVerticalAlignmentStringList = originalControl._cellVerticalAlignmentStringList;

            this.ShowBorder = originalControl.ShowBorder;
            this.ShowGridLine = originalControl.ShowGridLine;
            this.NodemapRefreshAllowed = originalControl.NodemapRefreshAllowed;

            this.RowSpanList = originalControl.RowSpanList;
            this.ColumnSpanList = originalControl.ColumnSpanList;
        }

        /// <summary>
        /// Sets the visibility of the control border
        /// </summary>
        /// <param name="visible"></param>
        public void SetBorderVisibility(bool visible)
        {
            // Sets the same state as the ShowBorder setter, keeping the flag and the border
            // thickness in step.
            if (visible)
            {
                _borderVisible = true;
                border.BorderThickness = new Thickness(1);
            }
            else
            {
                _borderVisible = false;
                border.BorderThickness = new Thickness(0);
            }
        }

        /// <summary>
        /// Gets the visibility of the control border
        /// </summary>
        /// <returns></returns>
        public bool GetBorderVisibility()
        {
            return _borderVisible;
        }

        /// <summary>
        /// Initializes the layout of the grid and adds the chidlren based on the XML Description
        /// </summary>
        /// <returns></returns>
        public bool BuildTable(CameraControlCollection childControls)
        {
            // Any exception in the whole build, such as an index past the end of a per-child list
            // or a failed cast, is logged in the catch block and rethrown as a new exception that
            // carries only the message.
            try
            {
                // build layout grid
                if (ColumnWidths != null && ColumnWidths.Count > 0)
                {
                    // create dynamic columns
                    for (int i = 0; i < _numOfCols; i++)
                    {
                        // Looks for a size string whose key equals the current column index.
                        // Columns with no entry get Auto width. For example, with 3 columns and
                        // {0:"auto", 2:"120"}, the columns become Auto, Auto and 120 pixels.
                        bool found = false;
                        foreach (KeyValuePair<int, string> kvp in _colWidths)
                        {
                            if (kvp.Key == i)
                            {
                                ColumnDefinition col = new ColumnDefinition();

                                // "*" gives an equal star share and "auto" (in any case) sizes the
                                // column to its content.
                                if (kvp.Value.ToLower() == "*")
                                    col.Width = new GridLength(1, GridUnitType.Star);
                                else if (kvp.Value.ToLower() == "auto")
                                    col.Width = new GridLength(1, GridUnitType.Auto);
                                else
                                {
                                    double width = 0;
                                    // Any other text is read as pixels. If it does not parse, the
                                    // new ColumnDefinition keeps WPF's default width of one star.
                                    if (double.TryParse(kvp.Value, out width))
                                        col.Width = new GridLength(width);
                                }

                                grid.ColumnDefinitions.Add(col);

                                found = true;
                                break;
                            }
                        }

                        if (!found)
                        {
                            ColumnDefinition col = new ColumnDefinition();
                            col.Width = new GridLength(1, GridUnitType.Auto);

                            grid.ColumnDefinitions.Add(col);
                        }
                    }
                }
                else
                {
                    // create auto fill star columns
                    for (int i = 0; i < _numOfCols; i++)
                    {
                        ColumnDefinition col = new ColumnDefinition();
                        col.Width = new GridLength(1, GridUnitType.Star);
                        grid.ColumnDefinitions.Add(col);
                    }
                }

                // Rows follow the same rules as columns: an index with no entry becomes Auto, "*"
                // is a star share, "auto" sizes to content, and an unparsable number keeps WPF's
                // default of one star.
                if (_rowHeights != null && _rowHeights.Count > 0)
                {
                    // create dynamic rows
                    for (int i = 0; i < _numOfRows; i++)
                    {
                        bool found = false;
                        foreach (KeyValuePair<int, string> kvp in _rowHeights)
                        {
                            if (kvp.Key == i)
                            {
                                RowDefinition row = new RowDefinition();

                                if (kvp.Value.ToLower() == "*")
                                    row.Height = new GridLength(1, GridUnitType.Star);
                                else if (kvp.Value.ToLower() == "auto")
                                    row.Height = new GridLength(1, GridUnitType.Auto);
                                else
                                {
                                    double width = 0;
                                    if (double.TryParse(kvp.Value, out width))
                                        row.Height = new GridLength(width);
                                }

                                grid.RowDefinitions.Add(row);

                                found = true;
                                break;
                            }
                        }

                        if (!found)
                        {
                            RowDefinition row = new RowDefinition();
                            row.Height = new GridLength(1, GridUnitType.Auto);

                            grid.RowDefinitions.Add(row);
                        }
                    }
                }
                else
                {
                    // create auto fill star rows
                    for (int i = 0; i < _numOfRows; i++)
                    {
                        RowDefinition row = new RowDefinition();
                        row.Height = new GridLength(1, GridUnitType.Star);
                        grid.RowDefinitions.Add(row);
                    }
                }

                // determine how to populate children (based on child strings or based on positions)
                if (_children.Count == 0)
                {
                    // Both the ID list and the position list must be non-empty, otherwise the
                    // table is marked unavailable. The position list and both alignment lists are
                    // read at every ID index, so each must be at least as long as the ID list.
                    if (_childrenStringList != null && _childrenStringList.Count > 0 && _childrenPositionList != null && _childrenPositionList.Count > 0)
                    {
                        for (int i = 0; i < _childrenStringList.Count; i++)
                        {
                            bool matched = false;

                            // Takes the first non-null control whose ID matches. Later controls
                            // with the same ID are ignored for this entry.
                            foreach (ICameraControl control in childControls)
                            {
                                if (control == null)
                                    continue;

                                if (_childrenStringList[i].Equals(control.GetControlID()))
                                {
                                    _children.Add(new ControlPositionInfo(control, _childrenPositionList[i]));
                                    // Records the configuration index so that the span lists can
                                    // be read at the right entry when the control is placed.
                                    _childIndices.Add(i);
                                    HorizontalAlignment cellHorizontalAlignment = _cellHorizontalAlignmentStringList[i];
                                    VerticalAlignment cellVerticalAlignment = _cellVerticalAlignmentStringList[i];
                                    // These keys are new ControlPositionInfo instances, separate
                                    // from the one added to _children above.
                                    _cellHorizontalAlignment.Add(new ControlPositionInfo(control, _childrenPositionList[i]), cellHorizontalAlignment);
                                    _cellVerticalAlignment.Add(new ControlPositionInfo(control, _childrenPositionList[i]), cellVerticalAlignment);

                                    matched = true;
                                    break;
                                }
                            }

                            if (!matched)
                            {
                                // Any unmatched ID marks the table as not fully built, whether or
                                // not a dummy then fills its place.
                                _isComplete = false;

                                if (_requiredChildren.Contains(_childrenStringList[i]))
                                {
                                    // if debug mode is enabled, create a dummy control
                                    if (_parser != null && _parser.DebugModeEnabled)
                                    {
                                        log.Warn(string.Format("{2}Essential child \"{0}\" was missing from \"{1}\" table container.", _childrenStringList[i], ControlID, FormattedSerialNumber));
                                        log.Warn(string.Format("{2}Creating dummy child \"{0}\" for \"{1}\" table container.", _childrenStringList[i], ControlID, FormattedSerialNumber));
                                        // The true argument tells the parser this dummy stands for
                                        // a required child; the non-required case below passes
                                        // false.
                                        BaseClass dummy = _parser.CreateDummyControl(_childrenStringList[i], true);
                                        _children.Add(new ControlPositionInfo(dummy, _childrenPositionList[i]));
                                        _childIndices.Add(i);
                                        HorizontalAlignment cellHorizontalAlignment = _cellHorizontalAlignmentStringList[i];
                                        VerticalAlignment cellVerticalAlignment = _cellVerticalAlignmentStringList[i];
                                        _cellHorizontalAlignment.Add(new ControlPositionInfo(dummy, _childrenPositionList[i]), cellHorizontalAlignment);
                                        _cellVerticalAlignment.Add(new ControlPositionInfo(dummy, _childrenPositionList[i]), cellVerticalAlignment);
                                    }
                                    // if debug mode is disabled, return an empty table
                                    else
                                    {
                                        log.Warn(string.Format("{2}Essential child \"{0}\" was missing from \"{1}\" table control. Returning empty table.", _childrenStringList[i], ControlID, FormattedSerialNumber));

                                        // Returns early: the row and column definitions already
                                        // added stay on the grid, and the children matched so far
                                        // are never placed.
                                        _featureAvailable = false;

                                        return false;
                                    }
                                }
                                else
                                {
                                    // if debug mode is enabled, create a dummy control
                                    if (_parser != null && _parser.DebugModeEnabled)
                                    {
                                        log.Warn(string.Format("{2}Creating dummy child \"{0}\" for \"{1}\" table container.", _childrenStringList[i], ControlID, FormattedSerialNumber));
                                        BaseClass dummy = _parser.CreateDummyControl(_childrenStringList[i], false);
                                        _children.Add(new ControlPositionInfo(dummy, _childrenPositionList[i]));
                                        _childIndices.Add(i);
                                        HorizontalAlignment cellHorizontalAlignment = _cellHorizontalAlignmentStringList[i];
                                        VerticalAlignment cellVerticalAlignment = _cellVerticalAlignmentStringList[i];
                                        _cellHorizontalAlignment.Add(new ControlPositionInfo(dummy, _childrenPositionList[i]), cellHorizontalAlignment);
                                        _cellVerticalAlignment.Add(new ControlPositionInfo(dummy, _childrenPositionList[i]), cellVerticalAlignment);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Without both child IDs and positions there is nothing to place, so the
                        // table reports that it is unavailable.
                        _featureAvailable = false;

                        return false;
                    }
                }

                // add children to layout grid
                for (int i = 0; i < _children.Count; i++)
                {
                    ControlPositionInfo info = _children[i];
                    // The cast gives null for a null entry, which the next check skips. An entry
                    // that is not a UserControl throws here, and the catch block handles it.
                    UserControl control = (UserControl)info.CameraControl;

                    // check for null controls
                    if (control == null)
                        continue;

                    // check if control has already been added to another control, if so we need a full reference
                    if (control.Parent != null)
                    {
                        UserControl existingControl = Parser.GetControlByName(info.CameraControl.GetControlID());

                        control = existingControl;
                    }

                    // set layout properties
                    Grid.SetRow(control, info.Position.rowIndex);
                    // Grid.SetRow and Grid.SetColumn use the zero-based indices from the item's
                    // position.
                    Grid.SetColumn(control, info.Position.colIndex);

                    // align controls within grid cell
                    HorizontalAlignment cellHorizontalAlignment;
                    // The lookup uses the entry from _children rather than the key instance stored
                    // during matching. Whether it finds the stored alignment depends on how
                    // ControlPositionInfo compares instances; when it does not, Stretch is used.
                    if (_cellHorizontalAlignment.TryGetValue(info, out cellHorizontalAlignment))
                        control.HorizontalAlignment = cellHorizontalAlignment;
                    else
                        control.HorizontalAlignment = HorizontalAlignment.Stretch;

                    VerticalAlignment cellVerticalAlignment;
                    if (_cellVerticalAlignment.TryGetValue(info, out cellVerticalAlignment))
                        control.VerticalAlignment = cellVerticalAlignment;
                    else
                        control.VerticalAlignment = VerticalAlignment.Stretch;

                    // configure row and column spans
                    Grid.SetRowSpan(control, _rowSpanList[_childIndices[i]]);
                    Grid.SetColumnSpan(control, _columnSpanList[_childIndices[i]]);

                    grid.Children.Add(control);
                }

                // An empty grid is only rejected when a parser is present and debug mode is off.
                // With no parser at all, an empty table still returns true.
                if (grid.Children.Count == 0 && _parser != null && !_parser.DebugModeEnabled)
                {
                    log.Debug(string.Format("{1}Empty table container \"{0}\" is not returned due to Debug Flag = false", ControlID, FormattedSerialNumber));

                    _featureAvailable = false;

                    return false;
                }

                // Reaching this point means the grid was built, so the control reports its feature
                // as available.
                _featureAvailable = true;

                return true;
            }
            catch (Exception exception)
            {
                _featureAvailable = false;

                log.Error(string.Format("{0}Problem building grid layout.", FormattedSerialNumber), exception);

                // The new exception keeps only the original message, not the original exception as
                // its inner exception. The full details are in the log entry above.
                throw new Exception(string.Format("Problem building Grid layout! {0}", exception.Message));
            }
        }

        #region BaseClass Members

        /// <summary>
        /// Sets the tooltip of the table container. (Does not effect child controls)
        /// </summary>
        /// <param name="tooltip"></param>
        public override void SetToolTip(string tooltip)
        {
            // The tooltip is put on the inner grid, not on the control itself, and it is not
            // passed on to the children.
            grid.ToolTip = tooltip;
        }

        /// <summary>
        /// Sets the text of the name label
        /// </summary>
        /// <param name="nameLabel"></param>
        public override void SetControlNameLabel(string nameLabel)
        {
            // A null name is ignored and the current label is kept, whereas the ControlNameLabel
            // setter stores whatever it is given.
            if (nameLabel != null)
                this.nameLabel.Content = nameLabel;
        }

        /// <summary>
        /// Sets the visibility of the name label (not related to the visibility of the control)
        /// </summary>
        /// <param name="visibility"></param>
        public override void SetNameLabelVisibility(Visibility visibility)
        {
            // Changes only the label; the Visibility of the table itself is left alone.
            nameLabel.Visibility = visibility;
        }

        /// <summary>
        /// Sets the refresh rate of the table and all its sub-controls
        /// </summary>
        /// <param name="seconds"></param>
        public override void SetRefreshTime(int seconds)
        {
            // System.Windows.Forms.Timer.Interval is in milliseconds, so the stored value is used
            // as milliseconds. For example, 500 ticks twice a second.
            _refreshTime = seconds;
            // A value of zero or less starts no timer and does not stop one that is already
            // running. Each positive value creates a new timer.
            if (_refreshTime > 0)
            {
                _timer = new System.Windows.Forms.Timer();
                _timer.Interval = _refreshTime;
                _timer.Tick += new EventHandler(timer_Tick);
                _timer.Start();
            }
        }

        /// <summary>
        /// Includes timed value update handler
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            // Each tick refreshes every child through Refresh.
            Refresh();
        }

        /// <summary>
        /// Refreshes the table as well as all sub-controls
        /// </summary>
        public override void Refresh()
        {
            // Before BuildTable has matched any children, this does nothing. After that it
            // refreshes each child in the order it was matched.
            if (_children != null && _children.Count > 0)
            {
                foreach (ControlPositionInfo info in _children)
                {
                    info.CameraControl.Refresh();
                }
            }
        }

        /// <summary>
        /// Gets the tooltip of the table container
        /// </summary>
        /// <returns></returns>
        public override string GetToolTip()
        {
            // grid.ToolTip is null until SetToolTip has been called, and ToString then throws; the
            // copy constructor catches this case.
            return grid.ToolTip.ToString();
        }

        /// <summary>
        /// Gets the text of the table container name label
        /// </summary>
        /// <returns></returns>
        public override string GetControlNameLabel()
        {
            // Reads the ControlNameLabel property, which gives an empty string when the label has
            // no content.
            return ControlNameLabel;
        }

        /// <summary>
        /// Gets the visibilty of the table container name label
        /// </summary>
        /// <returns></returns>
        public override Visibility GetNameLabelVisibility()
        {
            // Reports only the name label's visibility, separate from that of the table.
            return this.nameLabel.Visibility;
        }

        /// <summary>
        /// Gets the visibility of the table container
        /// </summary>
        /// <returns></returns>
        public override Visibility GetVisibility()
        {
            // Reads the visibility of the table itself, not that of the name label or of any
            // child.
            return this.Visibility;
        }

        /// <summary>
        /// Gets an empty string since there is no node directly associated to a table
        /// </summary>
        /// <returns></returns>
        public override string GetNodeToControl()
        {
            // A table is not tied to a node itself; its child controls are.
            return string.Empty;
        }

        /// <summary>
        /// Does nothing since there is no node directly associated to a table
        /// </summary>
        public override void Connect(INodeMap nodemap, string nodename, string namelabel = "")
        {
        }

        /// <summary>
        /// Disconnects the table
        /// </summary>
        public override void Disconnect()
        {
            // Stops and disposes the refresh timer, if one was started, before the children are
            // disconnected.
            if (_timer != null)
            {
                _timer.Stop();
                _timer.Dispose();
            }

            if (_children != null && _children.Count > 0)
            {
                foreach (ControlPositionInfo info in _children)
                {
                    // Each child is disconnected in its own try block, so a failure in one child
                    // does not keep the rest from being disconnected.
                    try
                    {
                        if (info.CameraControl != null)
                            info.CameraControl.Disconnect();
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        #endregion BaseClass Members
    }
}
