/*
 * Shows a GenApi node map in a WinForms PropertyGrid and keeps grid edits in step with the device
 * nodes. Connect or RefreshProperties walks the map from its "Root" category into a PropertyBag,
 * adding one PropertySpec per implemented string, enumeration, float, integer, boolean or command
 * node. The bag's GetValue and SetValue events are hooked on Load, and they read or write the live
 * node each time the grid shows or changes a row. Selecting a row records its PropertySpec, so the
 * right-click menu can show that node in a separate WPF "Node Information" window. Most device
 * calls swallow exceptions, so one failing node leaves the rest of the grid usable.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using SpinnakerNET.GenApi;

namespace SpinnakerNET.GUI.WinFormControls
{
    class PropertyGridControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Starts at Beginner, but Connect sets it to Guru through SetVisibility before the grid is
        /// first shown.
        /// </summary>
        public Visibility _visibility = Visibility.Beginner;
        private bool _refresh = true;
        private PropertyGrid propertyGrid1;
        private PropertyBag _bag;
        private SpinnakerNET.GenApi.NodeMap _map;
        private string _searchText = "";
        /// <summary>
        /// Holds the time of the last keystroke that caused a grid refresh; TextChanged compares
        /// against it.
        /// </summary>
        private DateTime _previousKeyStroke;
        /// <summary>
        /// Set by UserIsEditing and cleared by the _UIUnderEditing timer 7 seconds after the last
        /// call.
        /// </summary>
        private bool _userIsEditing = false;
        private System.Windows.Forms.Timer _UIUnderEditing;
        private TableLayoutPanel tableLayoutPanel1;
        private ContextMenuStrip contextMenuNodeInformation;
        private ToolStripMenuItem nodeInformationToolStripMenuItem;
        private System.ComponentModel.IContainer components = null;
        private GridItem _oldItem;
        /// <summary>
        /// PropertySpec behind the row last selected in the grid; the node information menu and
        /// live window updates look up its node by InternalName.
        /// </summary>
        private PropertySpec _currentSelectedItem = null;
        private System.Windows.Window _nodeInformationControlWindow;
        private NodeInformationControl _nodeInformationControl;
        /// <summary>
        /// Marks that the WPF window has been closed and must be rebuilt before it can be shown
        /// again.
        /// </summary>
        private bool _nodeWindowClosed = false;

        /// <summary>
        /// Depth counter for CreatePropertyBag; it is reset to 0 before each rebuild, so only Root
        /// and its direct child categories are expanded.
        /// </summary>
        private int _level = 0;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
            this.contextMenuNodeInformation = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.nodeInformationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.contextMenuNodeInformation.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // propertyGrid1
            // 
            this.propertyGrid1.ContextMenuStrip = this.contextMenuNodeInformation;
            this.propertyGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyGrid1.Location = new System.Drawing.Point(3, 3);
            this.propertyGrid1.Name = "propertyGrid1";
            this.propertyGrid1.Size = new System.Drawing.Size(301, 465);
            this.propertyGrid1.TabIndex = 3;
            this.propertyGrid1.ToolbarVisible = false;
            this.propertyGrid1.SelectedGridItemChanged += new System.Windows.Forms.SelectedGridItemChangedEventHandler(this.propertyGrid1_SelectedGridItemChanged);
            this.propertyGrid1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.propertyGrid1_MouseClick);
            // 
            // contextMenuNodeInformation
            // 
            this.contextMenuNodeInformation.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.nodeInformationToolStripMenuItem});
            this.contextMenuNodeInformation.Name = "contextMenuNodeInformation";
            this.contextMenuNodeInformation.Size = new System.Drawing.Size(179, 26);
            // 
            // nodeInformationToolStripMenuItem
            // 
            this.nodeInformationToolStripMenuItem.Name = "nodeInformationToolStripMenuItem";
            this.nodeInformationToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.nodeInformationToolStripMenuItem.Text = "Node Information...";
            this.nodeInformationToolStripMenuItem.Click += new System.EventHandler(this.nodeInformationToolStripMenuItem_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tableLayoutPanel1.Controls.Add(this.propertyGrid1, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(307, 471);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // PropertyGridControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "PropertyGridControl";
            this.Size = new System.Drawing.Size(307, 471);
            this.Load += new System.EventHandler(this.PropertyGridControl_Load);
            this.contextMenuNodeInformation.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        public Visibility NodeVisibility
        {
            get
            {
                return _visibility;
            }
            set
            {
                _visibility = value;
            }
        }

        public string KeyWords
        {
            get
            {
                // Returns lower-case text so callers can compare without regard to case; empty
                // text stays empty.
                if (_searchText.Length == 0)
                {
                    return string.Empty;
                }
                else
                {
                    return _searchText.ToLower();
                }
            }
            set
            {
                _searchText = value;

                // Setting the text triggers a throttled grid refresh.
                TextChanged();
            }
        }

        public PropertyGrid Grid
        {
            get
            {
                return propertyGrid1;
            }
        }

        public PropertySort SortMethod
        {
            get
            {
                return propertyGrid1.PropertySort;
            }
            set
            {
                propertyGrid1.PropertySort = value;
            }
        }

        public PropertyGridControl() : base()
        {
            this.InitializeComponent();

            _UIUnderEditing = new System.Windows.Forms.Timer();
            // A 7000 ms window that UserIsEditing restarts and whose tick clears the editing flag.
            _UIUnderEditing.Interval = 7000;
            _UIUnderEditing.Tick += new EventHandler(UIUnderEditing_Tick);

            // The bag gets a reference to this control, but its value events are hooked in
            // PropertyGridControl_Load rather than here.
            _bag = new PropertyBag(this);

            _nodeInformationControl = new NodeInformationControl();
            // The window is built once here and rebuilt later only after the user closes it.
            InitializeNodeInformationWindow();
        }

        internal void DeinitializeNodeInformationWindow()
        {
            // Close errors are swallowed, so teardown continues even if the window is already
            // closed.
            try
            {
                _nodeInformationControlWindow.Close();
            }
            catch (Exception)
            {
                
            }

            return;
        }

        private void InitializeNodeInformationWindow()
        {
            _nodeInformationControlWindow = new System.Windows.Window();

            System.Windows.Controls.DockPanel container = new System.Windows.Controls.DockPanel();
            // WindowsFormsHost lets the WinForms NodeInformationControl sit inside the WPF window;
            // the same control instance is rehosted each time the window is rebuilt.
            WindowsFormsHost hostControl = new WindowsFormsHost();
            hostControl.Child = _nodeInformationControl;
            container.LastChildFill = true;
            container.Children.Add(hostControl);
            _nodeInformationControlWindow.Content = container;
            _nodeInformationControlWindow.Title = "Node Information";
            _nodeInformationControlWindow.Width = 250;
            _nodeInformationControlWindow.Height = 330;
            _nodeInformationControlWindow.ResizeMode = System.Windows.ResizeMode.CanResizeWithGrip;
            _nodeInformationControlWindow.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;

            _nodeInformationControlWindow.Closing += _nodeInformationControlWindow_Closing;
        }

        private void _nodeInformationControlWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // A closed WPF Window cannot be shown again, so this flag tells the menu handler to
            // build a fresh window first.
            _nodeWindowClosed = true;
        }

        public void EnablePropertyGridControls()
        {
            this.Enabled = true;
        }

        public void DisablePropertyGridControls() 
        {
            // The bag is detached first, so the grid no longer shows or reads node values while it
            // is disabled.
            Grid.SelectedObject = null;
            this.Enabled = false;
        }

        public bool Connect(SpinnakerNET.GenApi.NodeMap nodeMap)
        {
            try
            {
                IDeviceInfo x;

                // The map is kept for later value reads, writes, Poll and node information
                // lookups; any exception during the build makes Connect return false.
                _map = nodeMap;

                x = _map;

                _bag.Properties.Clear();
                _level = 0;
                // Root's own features and those of each direct child category are flattened into
                // the bag, and the child category's DisplayName becomes the grid group.
                CreatePropertyBag(_map["Root"] as ICategory, _bag, "");

                Grid.SelectedObject = _bag;
                Grid.SelectedGridItemChanged +=new SelectedGridItemChangedEventHandler(Grid_SelectedGridItemChanged);

                // Rebuilds the bag a second time with Guru visibility through RefreshProperties.
                SetVisibility(Visibility.Guru);

                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        private void Grid_SelectedGridItemChanged(object sender, SelectedGridItemChangedEventArgs e)
        {
            if (e.OldSelection == null)
            {

            }
            else
            {
                _oldItem = e.NewSelection;
            }

            return;
        }

        public void RefreshProperties()
        {
            try
            {
                // Uses the same steps as Connect and needs a prior Connect; if _map is null, the
                // exception is swallowed after the bag was already cleared.
                _bag.Properties.Clear();
                _level = 0;
                CreatePropertyBag(_map["Root"] as ICategory, _bag, "");

                Grid.SelectedObject = _bag;
            }
            catch (Exception e)
            {

            }
        }

        private void PropertyGridControl_Load(object sender, EventArgs e)
        {
            // Attaching here means live node reads and writes only start once the control has
            // loaded.
            _bag.GetValue += new PropertySpecEventHandler(bag_GetValue);
            _bag.SetValue += new PropertySpecEventHandler(bag_SetValue);
        }

        public void SetSortMethod(PropertySort sortMethod)
        {
            SortMethod = sortMethod;
            // A change of sort order clears the bag and rebuilds it from the node map.
            RefreshProperties();
        }

        public void SetVisibility(Visibility visibility)
        {
            _visibility = visibility; 
            // A change of visibility also clears the bag and rebuilds it from the node map.
            RefreshProperties();
        }

        public void Poll(int interval)
        {
            // Does nothing before Connect; errors from Poll are swallowed.
            if (_map != null)
            {
                try
                {
                    _map.Poll(interval);
                }
                catch (Exception e)
                {
                }
            }
        }

        private void TextChanged()
        {
            // Throttles refreshes: if the last refresh was under 50 ms ago and search text exists,
            // this keystroke is skipped. For example, keystrokes at 0 ms and 30 ms refresh only at
            // 0 ms. Clearing the text always refreshes, and the timestamp moves only when a
            // refresh runs.
            if ((DateTime.Now - _previousKeyStroke) < new TimeSpan(0, 0, 0, 0, 50))
            {
                if (_searchText.Length > 0)
                {
                    return;
                }
            }

            _previousKeyStroke = DateTime.Now;
            Grid.Refresh();
            // Reopens every group after the refresh.
            Grid.ExpandAllGridItems();
        }


        public void ExpandGroup(PropertyGrid propertyGrid, string groupName)
        {
            // Climbs from the selected item to the grid root, expands the top-level category whose
            // label equals groupName and collapses every other top-level item; with nothing
            // selected, it does nothing.
            GridItem root = propertyGrid.SelectedGridItem;

            while (root != null && root.Parent != null)
            {
                root = root.Parent;
            }

            if (root != null)
            {
                foreach (GridItem g in root.GridItems)
                {
                    if (g.GridItemType == GridItemType.Category && g.Label == groupName)
                    {
                        g.Expanded = true;
                    }
                    else
                    {
                        g.Expanded = false;
                    }
                }
            }
        }

        private void CreatePropertyBag(SpinnakerNET.GenApi.ICategory category, PropertyBag bag, 
            string nodeCategory)
        {
            // The Root call raises _level to 1, so child categories recursed from it run at level
            // 2. Categories nested inside those are skipped, and the decrement at the end restores
            // the caller's level.
            _level++; 

            string tab = new string(' ', 2);

            foreach (IValue n in category.Features)
            {
                if (n is ICategory)
                {
                    if (_level <= 1)
                    {
                        CreatePropertyBag((ICategory)n, bag, n.DisplayName);
                    }
                    else
                    {
                        // We remove the nested child expansion. 
                    }
                }
                else
                {
                    // Unimplemented nodes get no row.
                    if (!n.IsImplemented)
                    {
                        continue;
                    }

                    // Matches the exact runtime type, so a node whose concrete class derives from
                    // one of these types reaches the empty else and gets no row.
                    if (n.GetType() == typeof(StringReg))
                    {
                        try
                        {
                            // Each node is fetched again through its interface by name. A failed
                            // value read keeps the default (an empty string here, 0 or false
                            // below) and the row is still added, while any other error drops only
                            // this node.
                            IString str = n.NodeMap.GetNode<IString>(n.Name);
                            string dummy = "";
                            try
                            {
                                dummy = str.Value;
                            }
                            catch (Exception ex)
                            {
                            }

                            // Read-only is the inverse of IsWritable at build time; bag_GetValue
                            // updates it on every read.
                            bag.Properties.Add(new PropertySpec(str.DisplayName, str.Name, PropertySpec.NodeType.IString,
                                n.Visibility, typeof(string), nodeCategory, str.Description, dummy, !str.IsWritable));

                        }
                        catch (Exception ex)
                        { }
                    }
                    else if (n.GetType() == typeof(Enumeration))
                    {
                        try
                        {
                            IEnum enumeration = n.NodeMap.GetNode<IEnum>(n.Name);

                            // Enumeration rows use ComboBoxConverter and list the symbolic names
                            // as choices; their current value comes later from bag_GetValue.
                            PropertySpecOptions p = new PropertySpecOptions(enumeration.DisplayName, enumeration.Name, PropertySpec.NodeType.IEnum,
                                n.Visibility, nodeCategory, enumeration.Description, typeof(ComboBoxConverter), n.NodeMap);

                            if (enumeration.Symbolics != null)
                            {
                                for (int j = 0; j < enumeration.Symbolics.Length; ++j)
                                {
                                    p.ValuesList.Add(enumeration.Symbolics[j]);
                                }
                            }

                            bag.Properties.Add(p);
                        }
                        catch (Exception ex)
                        { }
                    }
                    else if (n.GetType() == typeof(Float))
                    {
                        try
                        {
                            IFloat dbl = n.NodeMap.GetNode<IFloat>(n.Name);
                            // Appends the unit in brackets: DisplayName "Gain" with Unit "dB"
                            // gives "Gain (dB)", and with no unit the name keeps a trailing space,
                            // "Gain ".
                            string unitString = string.Format("{0}", dbl.Unit.Length > 0 ? "(" + dbl.Unit + ")" : "");
                            string name = string.Format("{0} {1}", dbl.DisplayName,
                                dbl.Unit.Length > 0 ? unitString : "");
                            double dblValue = 0;
                            try
                            {
                                dblValue = dbl.Value;
                            }
                            catch (Exception ex)
                            { }

                            bag.Properties.Add(new PropertySpec(name, dbl.Name, PropertySpec.NodeType.IFloat,
                                n.Visibility, typeof(float), nodeCategory, dbl.Description, (float)dblValue, typeof(ValueEditor), "", !dbl.IsWritable, n.NodeMap));

                        }
                        catch (Exception E)
                        { }
                    }
                    else if (n.GetType() == typeof(Integer))
                    {
                        try
                        {
                            IInteger intval = n.NodeMap.GetNode<IInteger>(n.Name);
                            long lValue = 0;
                            try
                            {
                                lValue = intval.Value;
                            }
                            catch (Exception ex)
                            { }

                            // The integer is stored as the decimal string from FormatString and
                            // edited with ValueEditor.
                            bag.Properties.Add(new PropertySpec(intval.DisplayName, intval.Name, PropertySpec.NodeType.IInteger,
                                n.Visibility, typeof(int), nodeCategory, intval.Description, FormatString(intval.DisplayName, (int)lValue),
                                typeof(ValueEditor), "", !intval.IsWritable, n.NodeMap));
                        }
                        catch (Exception ex)
                        { }
                    }
                    else if (n.GetType() == typeof(BoolNode))
                    {
                        try
                        {
                            IBool bln = n.NodeMap.GetNode<IBool>(n.Name);
                            bool bValue = false;
                            try
                            {
                                bValue = bln.Value;
                            }
                            catch (Exception ex)
                            { }

                            bag.Properties.Add(new PropertySpec(bln.DisplayName, bln.Name, PropertySpec.NodeType.IBool,
                                n.Visibility, typeof(bool), nodeCategory, bln.Description, bValue, !bln.IsWritable));
                        }
                        catch (Exception ex)
                        { }
                    }
                    else if (n.GetType() == typeof(Command))
                    {
                        ICommand command = n.NodeMap.GetNode<ICommand>(n.Name);
                        // Command rows hold the text "Command" and are created writable;
                        // bag_GetValue later sets read-only from IsWritable and shows
                        // "Execute...".
                        bag.Properties.Add(new PropertySpec(command.DisplayName, command.Name, PropertySpec.NodeType.ICommand,
                            n.Visibility, typeof(string), nodeCategory, command.Description, "Command", typeof(ValueEditor), "",
                            false, n.NodeMap));
                    }
                    else
                    { 
                        
                    }
                }
            }

            _level--;

            return;
        }

        private void Node_Updated(INode node)
        {
            if (_userIsEditing)
            {
                return;
            }
        }

        private PropertySpec FindPropertySpecFromName(string nodeName)
        {
            PropertySpec ret = null;

            foreach (PropertySpec p in _bag.Properties)
            {
                if (p.InternalName.ToLower().Contains(nodeName.ToLower()))
                {
                    ret = p;
                    break;
                }
            }

            return ret;
        }

        private void bag_SetValue(object sender, PropertySpecEventArgs e)
        {
            try
            {
                // Checks IsWritable on the live node again, so a node that has become read-only is
                // left unchanged.
                IValue node = _map.GetNode<IValue>(e.Property.InternalName);
                if (!node.IsWritable)
                {
                    return;
                }

                switch (e.Property.InterfaceType)
                {
                    case PropertySpec.NodeType.IBool:
                        IBool bln = _map.GetNode<IBool>(e.Property.InternalName);
                        bln.Value = (bool)(e.Value);
                        break;
                    case PropertySpec.NodeType.ICommand:
                        ICommand cmd = _map.GetNode<ICommand>(e.Property.InternalName);
                        // Any set on a command row executes it, and the edited value itself is
                        // ignored.
                        cmd.Execute();
                        break;
                    case PropertySpec.NodeType.IEnum:
                        IEnum enumeration = _map.GetNode<IEnum>(e.Property.InternalName);
                        // Sets the enumeration by the symbolic name chosen in the combo box.
                        enumeration.Value = e.Value.ToString();
                        break;
                    case PropertySpec.NodeType.IFloat:
                        IFloat dbl = _map.GetNode<IFloat>(e.Property.InternalName);
                        Type t = e.Value.GetType();
                        // The boxed value may arrive as Int32 or float, and each must be unboxed
                        // as its exact type, so the cast is chosen by the runtime type name.
                        if (t.Name == "Int32")
                        {
                            dbl.Value = (int)e.Value;
                        }
                        else
                        {
                            dbl.Value = (float)e.Value;
                        }
                        break;
                    case PropertySpec.NodeType.IInteger:
                        IInteger val = _map.GetNode<IInteger>(e.Property.InternalName);
                        // Allows up to three attempts: failures 1 and 2 continue (counter 1, then
                        // 2), and failure 3 makes counter 3 and breaks out, leaving the node
                        // unchanged.
                        int counter = 0;
                        while (true)
                        {
                            try
                            {
                                val.Value = int.Parse(e.Value.ToString());
                                break;
                            }
                            catch (Exception ex)
                            {
                                counter++;
                                if (counter <= 2)
                                {
                                    continue;
                                }
                            }

                            break;
                        }
                        break;
                    case PropertySpec.NodeType.IString:
                        // String rows are not written back.
                        break;
                }

            }
            catch (Exception ex)
            {

            }

            return;
        }

        private void bag_GetValue(object sender, PropertySpecEventArgs e)
        {
            // Fills e.Value from the live node on each grid read and refreshes IsReadOnly, so
            // writability changes on the device show up; unreadable nodes return without setting
            // e.Value.
            if (_refresh)
            {
                try
                {
                    IValue node = _map.GetNode<IValue>(e.Property.InternalName);
                    if (!node.IsReadable)
                    {
                        return;
                    }

                    switch (e.Property.InterfaceType)
                    {
                        case PropertySpec.NodeType.IBool:
                            IBool bln = _map.GetNode<IBool>(e.Property.InternalName);
                            e.Property.IsReadOnly = !bln.IsWritable;
                            e.Value = bln.Value;
                            break;
                        case PropertySpec.NodeType.ICommand:
                            ICommand cmd = _map.GetNode<ICommand>(e.Property.InternalName);
                            e.Property.IsReadOnly = !cmd.IsWritable;
                            e.Value = "Execute...";
                            break;
                        case PropertySpec.NodeType.IEnum:
                            IEnum enumeration = _map.GetNode<IEnum>(e.Property.InternalName);
                            e.Property.IsReadOnly = !enumeration.IsWritable;
                            // Shows the current entry's symbolic string rather than its integer
                            // value.
                            e.Value = enumeration.Value.String;
                            break;
                        case PropertySpec.NodeType.IFloat:
                            IFloat dbl = _map.GetNode<IFloat>(e.Property.InternalName);
                            e.Property.IsReadOnly = !dbl.IsWritable;
                            e.Value = (float)dbl.Value;
                            break;
                        case PropertySpec.NodeType.IInteger:
                            IInteger val = _map.GetNode<IInteger>(e.Property.InternalName);
                            e.Property.IsReadOnly = !val.IsWritable;
                            e.Value = FormatString(val.DisplayName, val.Value);
                            break;
                        case PropertySpec.NodeType.IString:
                            IString str = _map.GetNode<IString>(e.Property.InternalName);
                            e.Property.IsReadOnly = !str.IsWritable;
                            e.Value = str.Value;
                            break;
                    }
                }
                catch (Exception ex)
                { 
                }
            }

            return;
        }

        private string FormatString(string nodename, long input)
        {
            // Ignores nodename and returns the plain decimal text, for example 1024 gives "1024".
            return input.ToString();
        }

        public int GetGridLabelWidth()
        {
            // Reads PropertyGrid's non-public gridView field and its InternalLabelWidth property
            // by reflection and returns the grid width minus that value, for example 301 − 120 =
            // 181. If GetProperty finds no such member, prop is null and the call throws.
            var view = typeof(System.Windows.Forms.PropertyGrid).InvokeMember("gridView",
                System.Reflection.BindingFlags.Instance |
                System.Reflection.BindingFlags.NonPublic |
                System.Reflection.BindingFlags.GetField, null, propertyGrid1, null);
            var flags = System.Reflection.BindingFlags.Instance |
                System.Reflection.BindingFlags.Public |
                System.Reflection.BindingFlags.NonPublic;

            var gridViewType = view.GetType();
            var prop = gridViewType.GetProperty("InternalLabelWidth", flags);
            var res = prop.GetValue(view, System.Reflection.BindingFlags.GetProperty, null, null, null);

            return Grid.Width - (int)res;
        }

        public void UserIsEditing()
        {
            // Stop followed by Start restarts the full 7-second interval on every call.
            _userIsEditing = true;

            if (_UIUnderEditing.Enabled)
            {
                _UIUnderEditing.Stop();
            }

            _UIUnderEditing.Start();
        }

        private void UIUnderEditing_Tick(object sender, EventArgs e)
        {
            _userIsEditing = false;
            // Stopping on the first tick makes the timer fire only once.
            _UIUnderEditing.Stop();
        }

        public static Control FindFocusedControl(Control control)
        {
            // Follows ActiveControl down through nested containers and returns the innermost
            // control. A control that is not a ContainerControl is returned as it is, and the
            // result is null if a container has no active control.
            var container = control as ContainerControl;
            while (container != null)
            {
                control = container.ActiveControl;
                container = control as ContainerControl;
            }
            return control;
        }

        private void nodeInformationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Nothing happens until a property row has been selected.
            if (_currentSelectedItem != null)
            {
                IValue node = _map.GetNode<IValue>(_currentSelectedItem.InternalName);

                // The content is updated before showing, so the window opens with the chosen node.
                _nodeInformationControl.UpdateNodeInformation(node);

                if (_nodeWindowClosed == false)
                {
                    _nodeInformationControlWindow.Show();
                }
                else
                {
                    // A closed window is rebuilt around the same NodeInformationControl before it
                    // is shown.
                    InitializeNodeInformationWindow();
                    _nodeInformationControlWindow.Show();
                    _nodeWindowClosed = false;
                }
            }
        }

        private void propertyGrid1_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                if (propertyGrid1.SelectedGridItem != null)
                {
                    // Category headers have no PropertyDescriptor, so the menu appears only on
                    // property rows.
                    if (propertyGrid1.SelectedGridItem.PropertyDescriptor != null)
                    {
                        // Converts the cursor position from screen coordinates to this control's
                        // client coordinates.
                        contextMenuNodeInformation.Show(this, this.PointToClient(Cursor.Position));
                    }
                }
            }
        }

        private void propertyGrid1_SelectedGridItemChanged(object sender, SelectedGridItemChangedEventArgs e)
        {
            PropertyGrid pg = sender as PropertyGrid;
            GridItem g = pg.SelectedGridItem;
            System.Windows.Forms.GridItem gi = Grid.SelectedGridItem;

            if (gi != null)
            {
                // Only rows built from the PropertyBag carry a PropertySpecDescriptor; other rows
                // leave the current selection unchanged.
                PropertyBag.PropertySpecDescriptor d = gi.PropertyDescriptor as PropertyBag.PropertySpecDescriptor;
                if (d != null)
                {
                    _currentSelectedItem = d.GetItem();

                    if (_nodeWindowClosed == false)
                    {
                        // Updates the window live only while it is open and on screen; otherwise
                        // the menu refreshes it when opening.
                        if (_nodeInformationControlWindow.IsVisible)
                        {
                            IValue node = _map.GetNode<IValue>(_currentSelectedItem.InternalName);
                            _nodeInformationControl.UpdateNodeInformation(node);
                        }
                    }
                }
                else
                {
                }
            }
            else
            {
                
            }
        }
    }
}
