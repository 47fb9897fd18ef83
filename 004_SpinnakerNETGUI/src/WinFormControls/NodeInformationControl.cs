/*
 * Shows the details of one GenApi node in a property grid and lets the user copy them to the
 * clipboard as indented text. UpdateNodeInformation stores the node and calls RefreshGrid, which
 * cancels running work and starts the all-features worker. That worker's DoWork calls
 * BuildPropertyBag to gather the type, reflected string and bool properties, fixed node
 * attributes, type-specific values, and one level of child and selector bags. When the build
 * completes on the UI thread, its bag replaces _bag in the grid, and the properties worker is then
 * started to append a Properties entry built from the node's Properties map. The busy flags,
 * IsBusy checks and _refreshPending keep the two workers in step, so a node change during a build
 * restarts it once the running build ends.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Linq.Expressions;
using System.Reflection;
using System.Text;
using System.Windows.Input;

using SpinnakerNET.GenApi;

namespace SpinnakerNET.GUI.WinFormControls
{
    /// <summary>
    /// Hosts a single docked PropertyGrid. The worker DoWork methods read _node and _toolTips and
    /// set the busy flags off the UI thread; the completed handlers and everything else run on the
    /// UI thread.
    /// </summary>
    internal class NodeInformationControl : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        PropertyGrid _nodeInformationGrid = null;
        /// <summary>
        /// The bag shown in the grid. It starts as an empty bag from the constructor, so
        /// RefreshGrid can clear it on the first call. Each successfully completed all-features
        /// build replaces it, and the properties worker appends its Properties entry to it.
        /// </summary>
        PropertyBag _bag = null;
        /// <summary>
        /// Last non-null node passed to UpdateNodeInformation. A null call clears the grid but
        /// leaves this value set.
        /// </summary>
        IValue _node = null;

        /// <summary>
        /// Maps property names to tooltip text. Every BuildPropertyBag row looks up its tip here by
        /// name.
        /// </summary>
        Dictionary<String, String> _toolTips = null;

        /// <summary>
        /// Adds the Properties entry after each build. It takes the node as its argument.
        /// </summary>
        BackgroundWorker _propertiesWorker = null;
        /// <summary>
        /// Builds the whole bag for _node. RefreshGrid starts it without an argument.
        /// </summary>
        BackgroundWorker _allFeaturesWorker = null;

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
            _nodeInformationGrid = new PropertyGrid();
            this.SuspendLayout();
            _nodeInformationGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            _nodeInformationGrid.Location = new System.Drawing.Point(0, 0);
            _nodeInformationGrid.Name = "_nodeInformationGrid";
            _nodeInformationGrid.Size = new System.Drawing.Size(246, 326);
            _nodeInformationGrid.TabIndex = 0;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._nodeInformationGrid);
            this.Name = "NodeInformationControl";
            this.Size = new System.Drawing.Size(246, 326);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Set true inside each DoWork on the worker thread and cleared only in the matching
        /// completed handler. Together with IsBusy, they cover the whole span from the start of a
        /// build until its completed handler has finished.
        /// </summary>
        private bool _propertiesWorkerBusy = false;
        private bool _allFeaturesWorkerBusy = false;
        /// <summary>
        /// Set by RefreshGrid when a build is still running. The all-features completed handler
        /// consumes it and starts a fresh build instead of showing the stale result.
        /// </summary>
        private bool _refreshPending = false;

        public NodeInformationControl()
        {
            this.InitializeComponent();

            // The initial bag gets the same SetValue and GetValue handlers that BuildPropertyBag
            // attaches to every top-level bag it makes.
            _bag = new PropertyBag();
            _bag.SetValue += new PropertySpecEventHandler(this.SetValue);
            _bag.GetValue += new PropertySpecEventHandler(this.GetValue);

            // The tooltip table must exist before any build runs, because BuildPropertyBag reads
            // it from the worker thread.
            this.GenerateToolTips();

            _propertiesWorker = new BackgroundWorker();
            // Cancellation support is required by the CancelAsync calls in RefreshGrid. Without
            // it, CancelAsync throws InvalidOperationException.
            _propertiesWorker.WorkerSupportsCancellation = true;
            _propertiesWorker.DoWork += new DoWorkEventHandler(PropertiesWorker_DoWork);
            _propertiesWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(PropertiesWorker_RunWorkerCompleted);

            _allFeaturesWorker = new BackgroundWorker();
            _allFeaturesWorker.WorkerSupportsCancellation = true;
            _allFeaturesWorker.DoWork += new DoWorkEventHandler(_allFeaturesWorker_DoWork);
            _allFeaturesWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_allFeaturesWorker_RunWorkerCompleted);

            // Any failure while changing the grid's toolbar is swallowed. The control still works,
            // just without the copy button, and button stays null.
            try
            {
                // The PropertyGrid hosts its toolbar as a ToolStrip among its child controls. Only
                // the first ToolStrip found is changed, because of the break below.
                foreach (Control control in _nodeInformationGrid.Controls)
                {
                    if (control as ToolStrip != null)
                    {
                        button = new ToolStripButton();
                        button.Text = "Copy to Clipboard";
                        button.ToolTipText = "Copy to clipboard";
                        button.Margin = new Padding(3);
                        button.Click += new EventHandler(button_Click);

                        (control as ToolStrip).Items.Add(button);

                        ToolStripButton test = null;

                        // This walk also visits the copy button just added. Its text matches none
                        // of the three names, so it stays visible while every separator and the
                        // three standard buttons are hidden.
                        foreach (var t in (control as ToolStrip).Items)
                        {
                            if (t.GetType() == typeof(ToolStripSeparator))
                            {
                                ToolStripSeparator separator = t as ToolStripSeparator;

                                separator.Visible = false;
                            }
                            else if (t.GetType() == typeof(ToolStripButton))
                            {
                                ToolStripButton template = t as ToolStripButton;

                                // Buttons are matched by their displayed text, lowercased. A
                                // standard button whose text differs from these three stays
                                // visible.
                                if (template.Text.ToLower() == "property pages" || template.Text.ToLower() == "categorized" || template.Text.ToLower() == "alphabetical")
                                {
                                    test = template;
                                    test.Visible = false;
                                }
                            }
                        }

                        break;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Runs on the UI thread. A cancelled or failed build leaves the previous bag in the grid
        /// and only clears the busy flag. A node change that arrived during the build starts a
        /// new one.
        /// </summary>
        void _allFeaturesWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // This is checked before Cancelled because the finished result belongs to an older
            // node. It is discarded and a new build for the current _node starts. The busy flag is
            // cleared first so that RefreshGrid does not defer a second time.
            if (_refreshPending)
            {
                _refreshPending = false;
                _allFeaturesWorkerBusy = false;
                RefreshGrid();
                return;
            }

            // A cancelled or failed build leaves the previous bag in the grid and starts no
            // properties worker.
            if (e.Cancelled || e.Error != null)
            {
                _allFeaturesWorkerBusy = false;
                return;
            }

            // e.Result is read only once the build is known to be neither cancelled nor failed.
            // Reading it in those cases would throw.
            _bag = e.Result as PropertyBag;
            _nodeInformationGrid.SelectedObject = _bag;
            _allFeaturesWorkerBusy = false;

            // RunWorkerAsync throws InvalidOperationException if the worker is still running. The
            // idle check plus this catch keep that from escaping the handler.
            try
            {
                if (!_propertiesWorker.IsBusy && !_propertiesWorker.CancellationPending && !_propertiesWorkerBusy)
                {
                    _propertiesWorker.RunWorkerAsync(_node);
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Builds the full bag for the current _node off the UI thread. The completed handler then
        /// starts the properties worker only when that worker is idle by every measure. The
        /// properties bag is therefore always attached to the bag that was just built.
        /// </summary>
        void _allFeaturesWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;

            // Set here on the worker thread, not in RefreshGrid. Between RunWorkerAsync and this
            // line, only IsBusy marks the build as running.
            _allFeaturesWorkerBusy = true;

            // Reads the _node field at the moment the build starts. A later UpdateNodeInformation
            // changes the field and sets _refreshPending through RefreshGrid.
            PropertyBag bag = BuildPropertyBag(_node, false);

            e.Result = bag;

            // Cancellation is checked only after the whole build, so a build always runs to the
            // end. The result assigned above is then ignored by the completed handler.
            if (worker.CancellationPending)
            {
                e.Cancel = true;
            }
        }

        void PropertiesWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // On cancel or error, _bag keeps no Properties entry for this run. Only the busy flag
            // is cleared.
            if (e.Cancelled || e.Error != null)
            {
                _propertiesWorkerBusy = false;

                return;
            }

            // Both must be set to attach the entry. The entry's category is taken from the node's
            // DisplayName.
            if (_bag != null && _node != null)
            {
                // e.Result is null when the node has no Properties entries. The Properties row is
                // then still added, with a null value.
                PropertyBag bag = e.Result as PropertyBag;

                _bag.Properties.Add(new PropertySpec("Properties", "Properties", PropertySpec.NodeType.IEnum, Visibility.Beginner, typeof(PropertyBag), _node.DisplayName, "Properties for current node", bag, null, typeof(PropertyBagTypeConverter)));

                // Invoke is used even though RunWorkerCompleted normally runs on the thread that
                // started the worker. Here that thread is the UI thread, so Invoke runs directly.
                this.Invoke(new ThreadStart(() =>
                {
                    _nodeInformationGrid.SelectedObject = _bag;
                }));

            }

            _propertiesWorkerBusy = false;
        }

        void PropertiesWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Marks the worker busy for the all-features completed handler's idle check. The
                // flag is cleared only in PropertiesWorker_RunWorkerCompleted.
                _propertiesWorkerBusy = true;

                IValue node = e.Argument as IValue;
                BackgroundWorker worker = sender as BackgroundWorker;

                if (node == null)
                    return;

                // A node without a Properties map, or with an empty one, leaves e.Result null.
                if (node.Properties != null && node.Properties.Count > 0)
                {
                    PropertyBag bag = new PropertyBag();

                    bag.GetValue += new PropertySpecEventHandler(this.GetValue);

                    // Cancellation is checked before each entry, so a cancel stops the loop
                    // between entries.
                    foreach (var t in node.Properties)
                    {
                        if (worker.CancellationPending)
                        {
                            e.Cancel = true;

                            break;
                        }

                        try
                        {
                            // Each key becomes a row whose value is the first item of its Values,
                            // as a string. For example, if that first item is 5, the row shows
                            // "5". An entry whose Values throws on indexing is skipped by the
                            // catch below.
                            bag.Properties.Add(new PropertySpec(t.Key.ToString(), t.Key.ToString(), PropertySpec.NodeType.IEnum, Visibility.Beginner, typeof(PropertyBag), "Children", "", t.Value.Values[0].ToString(), true));
                        }
                        catch
                        {

                        }
                    }

                    // The result is set even after a cancel break. The completed handler ignores
                    // it in that case because Cancelled is checked first.
                    e.Result = bag;
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Uses reflection on the PropertyGrid's non-public parts to get the grid's entries, since
        /// the public API has no call for this.
        /// </summary>
        GridItemCollection GetAllGridEntries(PropertyGrid grid)
        {
            if (grid == null) return null;
            // Reads the grid's private "gridView" field. If the field is missing, GetField returns
            // null and the chained call throws NullReferenceException, which button_Click catches
            // and reports.
            object view = grid.GetType().
                   GetField("gridView",
                    BindingFlags.NonPublic |
                    BindingFlags.Instance).GetValue(grid);
            // Calls the view's non-public GetAllGridEntries method. The result is cast straight to
            // GridItemCollection.
            return (GridItemCollection)view.GetType().InvokeMember("GetAllGridEntries",
                    BindingFlags.NonPublic |
                    BindingFlags.Instance |
                    BindingFlags.InvokeMethod, null, view, null);
        }

        void button_Click(object sender, EventArgs e)
        {
            // With no bag or node, nothing is copied and the clipboard is left unchanged.
            if (_bag == null || _node == null)
                return;

            try
            {
                // Produces text such as "[Gain]" followed by lines like "- Max: 10". Entries
                // nested under a parent get one more tab per level, as in "\t- Min: 0".
                StringBuilder sb = new StringBuilder();

                // Because this header is always written, the clipboard text is never empty, and
                // Clipboard.SetText would reject empty text.
                sb.Append("[" + _node.DisplayName + "]");
                sb.AppendLine();

                GridItemCollection coll = this.GetAllGridEntries(_nodeInformationGrid);

                // Starts at index 1, so the first entry of the collection is not written.
                for (int i = 1; i < coll.Count; i++)
                {
                    GridItem item = coll[i];

                    // Entries that have sub-items get a label line and are expanded by
                    // CopyToString one tab deeper. Leaves are written as label and value on one
                    // line.
                    if (item.GridItems.Count > 0)
                    {
                        sb.Append("- " + item.Label + ": ");
                        sb.AppendLine();

                        this.CopyToString(ref sb, item, "\t");
                    }
                    else
                    {
                        // A leaf with a null Value is written with an empty value.
                        sb.Append("- " + item.Label + ": ").Append(item.Value);
                        sb.AppendLine();
                    }
                }
                
                //  Copy text to clipboard
                Clipboard.SetText(sb.ToString());
            }
            catch (System.Exception ex)
            {
                // The error is shown in a message box rather than escaping the click handler.
                MessageBox.Show(String.Format("Error copying text to clipboard. {0}", ex.Message));
            }
        }

        /// <summary>
        /// Walks the item's sub-items depth-first in grid order. Each level adds one tab to the
        /// indent, so a grandchild of a top-level entry is written with two tabs.
        /// </summary>
        private void CopyToString(ref StringBuilder sb, GridItem item, string indent = "")
        {
            for (int i = 0; i < item.GridItems.Count; i++)
            {
                GridItem subItem = item.GridItems[i];

                if (subItem.GridItems.Count > 0)
                {
                    sb.Append(indent + "- " + subItem.Label + ": ");
                    sb.AppendLine();

                    // The recursion ends at items without sub-items. Nested bags from
                    // BuildPropertyBag go only one level deep, so the depth stays small.
                    this.CopyToString(ref sb, subItem, indent + "\t");
                }
                else
                {
                    sb.Append(indent + "- " + subItem.Label + ": ").Append(subItem.Value);
                    sb.AppendLine();
                }
            }
        }

        /// <summary>
        /// Set in the constructor only when the grid's ToolStrip is found. It stays null otherwise.
        /// </summary>
        internal ToolStripButton button;

        /// <summary>
        /// Keys match reflected property names and the fixed row names used in BuildPropertyBag.
        /// Dictionary.Add throws on a duplicate key, so each key appears once.
        /// </summary>
        private void GenerateToolTips()
        {
            _toolTips = new Dictionary<string, string>();

            _toolTips.Add("DisplayName", "Name which is to be displayed in a UI");
            _toolTips.Add("Name", "The short name of this node.");
            _toolTips.Add("NameSpace", "The namespace this node resides in");
            _toolTips.Add("ToolTip", "Tooltip of this node");
            _toolTips.Add("Description", "The descriptive text of this node");
            _toolTips.Add("QualifiedName", "Full name of this node");
            _toolTips.Add("Visibility", "GenICam Visibility setting for this node");
            _toolTips.Add("IsStreamable", "whether this node is intended to be savable or loadable");
            _toolTips.Add("IsCacheable", "whether this node is cacheable");
            _toolTips.Add("CachingMode", "CachingMode of this node");
            _toolTips.Add("PollingTime", "Time when this node should be reread (invalidated)");
            _toolTips.Add("EventID", "Event ID of the event this node is associated with");
            _toolTips.Add("VerifyWrite", "Whether this node should verify the values being written");
            _toolTips.Add("VerifyRead", "Whether this node should verify the values being read");
            _toolTips.Add("IsAvailable", "Whether the node is available");
            _toolTips.Add("IsImplemented", "Whether this node is implemented");
            _toolTips.Add("IsReadable", "Whether this node is readable");
            _toolTips.Add("IsRegister", "If node implements the GenApi::IRegister interface");
            _toolTips.Add("IsFeature", "If node can be reached via category nodes from the Root category");
            _toolTips.Add("IsWritable", "Whether the node is writable");
            _toolTips.Add("IsSelector", "Whether this node is a selector node");
            _toolTips.Add("Increment", "Increment value of this node");
            _toolTips.Add("Max", "Maximum value of this node");
            _toolTips.Add("Min", "Minimum value of this node");
            _toolTips.Add("Representation", "Desired graphical representation of this node");
            _toolTips.Add("Value", "Value of this node");
            _toolTips.Add("Unit", "Physical unit of this node");
            _toolTips.Add("Address", "Address of this register");
            _toolTips.Add("Length", "Number of bytes this register consists of");
            _toolTips.Add("Type", "GenICam Node type");
            _toolTips.Add("AccessMode", "Current access mode");
            _toolTips.Add("Alias", "Another node which describes the same feature in a different manner");
        }

        /// <summary>
        /// A null node clears the grid and returns without cancelling the workers or changing
        /// _node.
        /// </summary>
        internal void UpdateNodeInformation(IValue node)
        {
            if (node == null)
            {
                _nodeInformationGrid.SelectedObject = null;

                return;
            }
            _node = node;

            RefreshGrid();
        }

        /// <summary>
        /// Cancels any running workers and then starts a new build. If the all-features worker is
        /// still winding down, the build is started again once that worker completes.
        /// </summary>
        private void RefreshGrid()
        {
            // CancelAsync only sets CancellationPending. Each DoWork decides when to stop: the
            // properties worker stops between entries, and the all-features worker only checks
            // after its build.
            if (_propertiesWorker.IsBusy)
            {
                _propertiesWorker.CancelAsync();
            }

            if (_allFeaturesWorker.IsBusy)
            {
                _allFeaturesWorker.CancelAsync();
            }

            // IsBusy stays true right after CancelAsync, so a running build always defers the
            // restart to its completed handler. The flag covers the completed handler while it is
            // still running.
            if (_allFeaturesWorker.IsBusy || _allFeaturesWorkerBusy)
            {
                _refreshPending = true;
                return;
            }

            // Empties the bag currently in the grid before the new build starts. The grid keeps
            // that bag object until the new build replaces it.
            _bag.Properties.Clear();
            _allFeaturesWorker.RunWorkerAsync();
        }

        /// <summary>
        /// When queryingSubFeatures is true, the children and selector sections are skipped. This
        /// limits nested bags to one level below the top-level node. A null node yields null.
        /// </summary>
        private PropertyBag BuildPropertyBag(IValue node, bool queryingSubFeatures = false)
        {
            if (node == null) return null;

            PropertyBag bag = new PropertyBag();

            bag.SetValue += new PropertySpecEventHandler(this.SetValue);
            bag.GetValue += new PropertySpecEventHandler(this.GetValue);

            // The runtime type is used for the Type row and for the exact type comparisons that
            // choose the type-specific rows.
            Type type = node.GetType();

            //  Type Property ================================================================================
            //  ==============================================================================================
            try
            {
                string tip = string.Empty;

                this._toolTips.TryGetValue("Type", out tip);
                var pType = new PropertySpec("Type", "Type", PropertySpec.NodeType.IString, Visibility.Beginner, typeof(string), node.DisplayName, tip, type.FullName, true);

                bag.Properties.Add(pType);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message + ex.InnerException.Message);
            }


            //  Common Properties ============================================================================
            //  ==============================================================================================
            Func<PropertyInfo, string> propertyAccessor = propertyInfo =>
            {
                try
                {
                    return propertyInfo.GetGetMethod().Invoke(node, null).ToString();
                }
                catch (Exception ex1)
                {
                    return ex1.InnerException != null ? ex1.InnerException.Message : ex1.Message;
                }
            };

            //  String type properties
            var stringProperties = node.GetType().GetProperties()
                .Where(pi => pi.PropertyType == typeof(String) && pi.GetGetMethod() != null)
                .Select(pi => new { Name = pi.Name, Value = propertyAccessor(pi) });

            foreach (var t in stringProperties)
            {
                string tip = string.Empty;

                this._toolTips.TryGetValue(t.Name, out tip);
                var pString = new PropertySpec(t.Name, t.Name, PropertySpec.NodeType.IString, Visibility.Beginner, typeof(string), node.DisplayName, tip, t.Value, true);

                bag.Properties.Add(pString);
            }

            //  Bool type properties
            var boolProperties = node.GetType().GetProperties()
                .Where(pi => pi.PropertyType == typeof(Boolean) && pi.GetGetMethod() != null && pi.CanRead)
                .Select(pi => new { Name = pi.Name, Value = propertyAccessor(pi) });

            foreach (var t in boolProperties)
            {
                // Any property whose name contains "disposed", in any letter case, is left out.
                if (t.Name.ToLower().Contains("disposed"))
                {
                    continue;
                }

                string tip = string.Empty;

                this._toolTips.TryGetValue(t.Name, out tip);
                var pBool = new PropertySpec(t.Name, t.Name, PropertySpec.NodeType.IBool, Visibility.Beginner, typeof(bool), node.DisplayName, tip, t.Value, true);

                bag.Properties.Add(pBool);
            }

            //  AccessMode
            try
            {
                string tip = string.Empty;

                this._toolTips.TryGetValue("AccessMode", out tip);
                var pAccessMode = new PropertySpec("AccessMode", "AccessMode", PropertySpec.NodeType.IString, Visibility.Beginner, typeof(string), node.DisplayName, tip, node.AccessMode.ToString(), true);

                bag.Properties.Add(pAccessMode);
            }
            catch (Exception) { }

            //  Alias
            try
            {
                string tip = string.Empty;

                this._toolTips.TryGetValue("Alias", out tip);
                // A node without an alias shows "None" instead of an empty value.
                var pAlias = new PropertySpec("Alias", "Alias", PropertySpec.NodeType.IString, Visibility.Beginner, typeof(string), node.DisplayName, tip, node.Alias == null ? "None" : node.Alias.DisplayName, true);

                bag.Properties.Add(pAlias);
            }
            catch (Exception) { }


            //  NameSpace
            try
            {
                string tip = string.Empty;

                this._toolTips.TryGetValue("NameSpace", out tip);
                var pNameSpace = new PropertySpec("NameSpace", "NameSpace", PropertySpec.NodeType.IString, Visibility.Beginner, typeof(string), node.DisplayName, tip, node.NameSpace, true);

                bag.Properties.Add(pNameSpace);
            }
            catch (Exception) { }

            // Visibility
            try
            {
                string tip = string.Empty;

                this._toolTips.TryGetValue("Visibility", out tip);
                var pVisibility = new PropertySpec("Visibility", "Visibility", PropertySpec.NodeType.IString, Visibility.Beginner, typeof(string), node.DisplayName, tip, node.Visibility.ToString(), true);

                bag.Properties.Add(pVisibility);
            }
            catch (Exception) { }


            // Caching Mode
            try
            {
                string tip = string.Empty;

                this._toolTips.TryGetValue("CachingMode", out tip);
                // The display name contains a space, but the tooltip key and property name do not.
                // The same pattern is used for Polling Time below.
                var pCachingMode = new PropertySpec("Caching Mode", "CachingMode", PropertySpec.NodeType.IString, Visibility.Beginner, typeof(string), node.DisplayName, tip, node.CachingMode.ToString(), true);

                bag.Properties.Add(pCachingMode);
            }
            catch (Exception) { }

            //   PollingTime
            try
            {
                string tip = string.Empty;

                this._toolTips.TryGetValue("PollingTime", out tip);
                var pPollingTime = new PropertySpec("Polling Time", "PollingTime", PropertySpec.NodeType.IString, Visibility.Beginner, typeof(string), node.DisplayName, tip, node.PollingTime, true);

                bag.Properties.Add(pPollingTime);
            }
            catch (Exception) { }

            // These are exact type matches, so a subclass of these types gets none of the
            // type-specific rows.
            if (type == typeof(Integer))
            {
                // One try covers the whole block, so a throw drops that row and every row after
                // it, in the order Value, Max, Min, Increment, Representation.
                try
                {
                    // Gets the typed view of the same node by looking its Name up in its own
                    // NodeMap.
                    var inode = node.NodeMap.GetNode<IInteger>(node.Name);
                    string tip = string.Empty;

                    // Value is read only when the node is readable. Max, Min and Increment are
                    // read regardless.
                    if (inode.IsReadable)
                    {
                        this._toolTips.TryGetValue("Value", out tip);
                        
                        // Integer value
                        var pValueInt = new PropertySpec("Value", "Value", PropertySpec.NodeType.IInteger, Visibility.Beginner, typeof(Int32), node.DisplayName, tip, inode.Value, true);
                        bag.Properties.Add(pValueInt);
                    }

                    tip = string.Empty;

                    // Max
                    this._toolTips.TryGetValue("Max", out tip);
                    var pMax = new PropertySpec("Max", "Max", PropertySpec.NodeType.IInteger, Visibility.Beginner, typeof(Int32), node.DisplayName, tip, inode.Max, true);
                    bag.Properties.Add(pMax);

                    tip = string.Empty;

                    // Min
                    this._toolTips.TryGetValue("Min", out tip);
                    var pMin = new PropertySpec("Min", "Min", PropertySpec.NodeType.IInteger, Visibility.Beginner, typeof(Int32), node.DisplayName, tip, inode.Min, true);
                    bag.Properties.Add(pMin);

                    tip = string.Empty;

                    // Increment
                    this._toolTips.TryGetValue("Increment", out tip);
                    var pIncrement = new PropertySpec("Increment", "Increment", PropertySpec.NodeType.IInteger, Visibility.Beginner, typeof(Int32), node.DisplayName, tip, inode.Increment, true);
                    bag.Properties.Add(pIncrement);

                    tip = string.Empty;

                    // Representation
                    this._toolTips.TryGetValue("Representation", out tip);
                    var pRepresenstation = new PropertySpec("Representation", "Representation", PropertySpec.NodeType.IString, Visibility.Beginner, typeof(string), node.DisplayName, tip, inode.Representation.ToString(), true);
                    bag.Properties.Add(pRepresenstation);
                }
                catch (Exception) { }
            }
            else if (type == typeof(Enumeration))
            {
                // This branch has no surrounding try. A throw here leaves BuildPropertyBag: at top
                // level it becomes the DoWork error, so the grid keeps its previous bag, and for a
                // nested node the caller's per-item catch drops that item.
                var enode = node.NodeMap.GetNode<IEnum>(node.Name);

                if (enode.Entries != null)
                {
                    PropertyBag enumEntryBag = new PropertyBag();
                    enumEntryBag.GetValue += new PropertySpecEventHandler(this.GetValue);

                    // Each EnumEntry becomes a row named by its DisplayName, with that entry's
                    // tooltip and its numeric value as a string.
                    for (int i = 0; i < (enode.Entries).Length; i++)
                    {
                        var p = new PropertySpec(enode.Entries[i].DisplayName, enode.Entries[i].DisplayName, PropertySpec.NodeType.IString,
                            Visibility.Beginner, typeof(string), enode.Entries[i].DisplayName, enode.Entries[i].ToolTip, enode.Entries[i].Value.ToString(), true);
                        enumEntryBag.Properties.Add(p);
                    }
                    
                    bag.Properties.Add(new PropertySpec("Entries", "Entries", PropertySpec.NodeType.IEnum, Visibility.Beginner, typeof(PropertyBag), enode.DisplayName, "EnumEntry nodes of the enumeration", enumEntryBag, null, typeof(PropertyBagTypeConverter)));
                }


                if (enode.Symbolics != null)
                {
                    PropertyBag symbolicBag = new PropertyBag();
                    symbolicBag.GetValue += new PropertySpecEventHandler(this.GetValue);

                    // Symbolics rows carry only names. Their value is an empty string.
                    for (int i = 0; i < enode.Symbolics.Length; i++)
                    {
                        var p = new PropertySpec(enode.Symbolics[i], enode.Symbolics[i], PropertySpec.NodeType.IString,
                            Visibility.Beginner, typeof(string), enode.Symbolics[i], "", "", true);
                        symbolicBag.Properties.Add(p);
                    }
                    
                    bag.Properties.Add(new PropertySpec("Symbolics", "Symbolics", PropertySpec.NodeType.IEnum, Visibility.Beginner, typeof(PropertyBag), enode.DisplayName, "The original name of the EnumEntry", symbolicBag, null, typeof(PropertyBagTypeConverter)));
                }

                if (enode.IsReadable)
                {
                    try
                    {
                        string tip = string.Empty;

                        this._toolTips.TryGetValue("Value", out tip);
                        // Shows the integer value of the current entry, in its own try so a
                        // failure drops only this row.
                        var pValue = new PropertySpec("Value", "Value", PropertySpec.NodeType.IEnum, Visibility.Beginner, typeof(Int32), node.DisplayName, tip, enode.Value.Int, true);
                        bag.Properties.Add(pValue);
                    }
                    catch (Exception) { }
                }
            }
            else if (type == typeof(Float))
            {
                // Same pattern as the Integer branch, but Increment is read last. A throw drops
                // the current row and the rows after it.
                try
                {
                    var fnode = node.NodeMap.GetNode<IFloat>(node.Name);
                    string tip = string.Empty;

                    if (fnode.IsReadable)
                    {
                        this._toolTips.TryGetValue("Value", out tip);
                        var pValue = new PropertySpec("Value", "Value", PropertySpec.NodeType.IInteger, Visibility.Beginner, typeof(Int32), node.DisplayName, tip, fnode.Value, true);
                        bag.Properties.Add(pValue);
                    }

                    tip = string.Empty;

                    this._toolTips.TryGetValue("Max", out tip);
                    var pMax = new PropertySpec("Max", "Max", PropertySpec.NodeType.IInteger, Visibility.Beginner, typeof(Int32), node.DisplayName, tip, fnode.Max, true);
                    bag.Properties.Add(pMax);

                    tip = string.Empty;

                    this._toolTips.TryGetValue("Min", out tip);
                    var pMin = new PropertySpec("Min", "Min", PropertySpec.NodeType.IInteger, Visibility.Beginner, typeof(Int32), node.DisplayName, tip, fnode.Min, true);
                    bag.Properties.Add(pMin);

                    tip = string.Empty;

                    this._toolTips.TryGetValue("Representation", out tip);
                    var pRepresenstation = new PropertySpec("Representation", "Representation", PropertySpec.NodeType.IString, Visibility.Beginner, typeof(string), node.DisplayName, tip, fnode.Representation.ToString(), true);
                    bag.Properties.Add(pRepresenstation);

                    tip = string.Empty;

                    this._toolTips.TryGetValue("Increment", out tip);
                    var pIncrement = new PropertySpec("Increment", "Increment", PropertySpec.NodeType.IFloat, Visibility.Beginner, typeof(float), node.DisplayName, tip, fnode.Increment, true);
                    bag.Properties.Add(pIncrement);
                }
                catch (Exception) { }
            }
            else if (type == typeof(Register))
            {
                // Like the Enumeration branch, this has no try, so a failure propagates to the
                // caller.
                var rnode = node.NodeMap.GetNode<IRegister>(node.Name);
                string tip = string.Empty;

                this._toolTips.TryGetValue("Address", out tip);
                var pAddress = new PropertySpec("Address", "Address", PropertySpec.NodeType.IString, Visibility.Beginner, typeof(string), node.DisplayName, tip, rnode.Address, true);
                bag.Properties.Add(pAddress);

                // TryGetValue overwrites tip even when the key is missing, setting it to null.
                // That is why the value left from Address cannot leak into this row.
                this._toolTips.TryGetValue("Length", out tip);
                var pLength = new PropertySpec("Length", "Length", PropertySpec.NodeType.IString, Visibility.Beginner, typeof(Int32), node.DisplayName, tip, rnode.Length, true);
                bag.Properties.Add(pLength);
            }

            // Children and selector sections are added only for the top-level node. Each listed
            // node gets its own bag built with queryingSubFeatures set to true.
            if (!queryingSubFeatures)
            {
                try
                {
                    if (node.Children != null)
                    {
                        if (node.Children.Length > 0)
                        {
                            PropertyBag childrenBag = new PropertyBag();
                            childrenBag.GetValue += new PropertySpecEventHandler(this.GetValue);

                            // A child that is not an IValue, or whose bag build throws, is skipped
                            // by the per-child catch. The remaining children are still listed.
                            foreach (var childNode in node.Children)
                            {
                                try
                                {
                                    IValue enode = (IValue)childNode;

                                    childrenBag.Properties.Add(new PropertySpec(childNode.DisplayName, childNode.DisplayName, PropertySpec.NodeType.IEnum, Visibility.Beginner, typeof(PropertyBag), "Children", childNode.ToolTip,
                                        BuildPropertyBag(enode, true),
                                        null, typeof(PropertyBagTypeConverter)));
                                }
                                catch { }
                            }

                            bag.Properties.Add(new PropertySpec("Children", "Children", PropertySpec.NodeType.IEnum, Visibility.Beginner, typeof(PropertyBag), node.DisplayName, "Children for current node", childrenBag, null, typeof(PropertyBagTypeConverter)));
                        }
                    }
                }
                catch (Exception) { }

                try
                {
                    if (node.SelectingFeatures != null)
                    {
                        if (node.SelectingFeatures.Length > 0)
                        {
                            PropertyBag selectingBag = new PropertyBag();
                            selectingBag.GetValue += new PropertySpecEventHandler(GetValue);

                            // Uses the same one-level nesting as Children, with rows grouped under
                            // the "SelectingFeatures" category.
                            foreach (var sNode in node.SelectingFeatures)
                            {
                                try
                                {
                                    selectingBag.Properties.Add(new PropertySpec(sNode.DisplayName, sNode.DisplayName,
                                        PropertySpec.NodeType.IEnum,
                                        Visibility.Beginner, typeof(PropertyBag), "SelectingFeatures",
                                        sNode.ToolTip,
                                        BuildPropertyBag(sNode, true),
                                        null, typeof(PropertyBagTypeConverter)));
                                }
                                catch { }
                            }

                            bag.Properties.Add(new PropertySpec("SelectingFeatures", "SelectingFeatures", PropertySpec.NodeType.IEnum,
                                Visibility.Beginner, typeof(PropertyBag), node.DisplayName, "",
                                selectingBag,
                                null, typeof(PropertyBagTypeConverter)));
                        }
                    }
                }
                catch (Exception) { }

                try
                {
                    if (node.SelectedFeatures != null)
                    {
                        if (node.SelectedFeatures.Length > 0)
                        {
                            PropertyBag selectedBag = new PropertyBag();
                            selectedBag.GetValue += new PropertySpecEventHandler(GetValue);

                            // Uses the same pattern for the features this node selects, grouped
                            // under "SelectedFeatures".
                            foreach (var sNode in node.SelectedFeatures)
                            {
                                try
                                {
                                    selectedBag.Properties.Add(new PropertySpec(sNode.DisplayName, sNode.DisplayName,
                                        PropertySpec.NodeType.IEnum,
                                        Visibility.Beginner, typeof(PropertyBag), "SelectedFeatures",
                                        sNode.ToolTip,
                                        BuildPropertyBag(sNode, true),
                                        null, typeof(PropertyBagTypeConverter)));
                                }
                                catch { }
                            }

                            bag.Properties.Add(new PropertySpec("SelectedFeatures", "SelectedFeatures", PropertySpec.NodeType.IEnum,
                                Visibility.Beginner, typeof(PropertyBag), node.DisplayName, "",
                                selectedBag,
                                null, typeof(PropertyBagTypeConverter)));
                        }
                    }
                }
                catch (Exception) { }
            }

            return bag;
        }


        /// <summary>
        /// Returns the value stored in the spec when the bag was built, so the grid shows a
        /// snapshot and does not read the node again. A null default leaves e.Value as the bag set
        /// it.
        /// </summary>
        private void GetValue(object sender, PropertySpecEventArgs e)
        {
            if (e.Property.DefaultValue != null)
                e.Value = e.Property.DefaultValue;
        }

        private void SetValue(object sender, PropertySpecEventArgs e)
        {
        }

        private void NodeInfoForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.Hide();

            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
            }
        }
    }
}
