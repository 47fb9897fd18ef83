namespace SpinnakerNET.GUI.WPFControls
{
    using System;
    using System.Windows.Controls;
    using SpinnakerNET.GenApi;
    using System.Linq;
    using System.Windows;
    using System.ComponentModel;

    public sealed partial class SelectorControl : BaseClass
    {
        #region Properties
        public IBool SelectorEnable
        {
            get { return _selectorEnableNode; }
        }

        public IEnum SelectorEntry
        {
            get { return _selectorEntryNode; }
        }
        #endregion


        #region Members
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(SelectorControl));

        private bool _skipCallback = false;
        private bool _disposed = false;

        //Node references
        private IBool _selectorEnableNode;
        private IEnum _selectorEntryNode;
        private INodeMap _nodemap;

        private System.Collections.Generic.List<CheckBox> _checkboxes;
        #endregion


        #region Constructors
        public SelectorControl()
        {
            InitializeComponent();
            _selectorEntryNodeUpdateWorker = new BackgroundWorker();
            _selectorEntryNodeUpdateWorker.DoWork += selectorEntryNodeUpdateWorker_DoWork;
            _selectorEntryNodeUpdateWorker.RunWorkerCompleted += selectorEnableNodeUpdateWorker_RunWorkerCompleted;

            _selectorEnableNodeUpdateWorker = new BackgroundWorker();
            _selectorEnableNodeUpdateWorker.DoWork += selectorEnableNodeUpdateWorker_DoWork;
            _selectorEnableNodeUpdateWorker.RunWorkerCompleted += selectorEnableNodeUpdateWorker_RunWorkerCompleted;
        }

        ~SelectorControl()
        {
            Disconnect();
        }
        #endregion


        #region Methods
        /// <summary>
        /// Clean up the control.
        /// </summary>
        /// <param name="disposing">Determines whether or not disposring has occured.</param>
        protected override void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    Disconnect();
                }

                _disposed = true;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the refresh time for the control.
        /// </summary>
        public override void SetRefreshTime(int seconds)
        {
            // The value is used directly as the Forms timer interval, which is in milliseconds, so
            // a "seconds" argument of 1 ticks every 1 ms. Zero or less leaves no timer running.
            _refreshTime = seconds;

            if (_refreshTime > 0)
            {
                try
                {
                    //Open the Timer
                    _timer = new System.Windows.Forms.Timer();

                    //Set the Interval
                    _timer.Interval = _refreshTime;
                    _timer.Tick += timer_Tick;

                    //Start Timer
                    _timer.Start();
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Refresh the control.
        /// </summary>
        public override void Refresh()
        {
            UpdateControlStatus();
        }
     
        /// <summary>
        /// Determines if the name label should be hidden.
        /// </summary>
        /// <returns>The visibility of the name label.</returns>
        public override System.Windows.Visibility GetNameLabelVisibility()
        {
            if (controlLabel.Content.ToString().Length > 0)
            {
                return System.Windows.Visibility.Visible;
            }
            else
            {
                return System.Windows.Visibility.Collapsed;
            }
        }

        /// <summary>
        /// This method should not be called directly. Use Connect(string EnableNode, string EntryNode, NodeMap nodemap)
        /// </summary>
        /// <param name="nodemap">The nodemap contains all of the Features and there data on the device.</param>
        /// <param name="nodename">The name of the node in the device node map.</param>
        /// <param name="namelabel">An optional label for the name of the node.</param>
        public override void Connect(INodeMap nodemap, string nodename, string namelabel = "")
        {
            // This overload cannot bind a selector because it takes one node name; it always
            // throws.
            throw new NotImplementedException(string.Format("See \"Connect(string EnableNode, string EntryNode, NodeMap nodemap)\"",nodename));
        }

        /// <summary>
        /// Connects with to the enumeration values and converts them into check boxes.
        /// </summary>
        /// <param name="EnableNode">The enable node name for the selector.</param>
        /// <param name="EntryNode">The entry node name for the selector.</param>
        /// <param name="nodemap">The nodemap contains all of the Features and there data on the device.</param>
        public void Connect(string EnableNode, string EntryNode, INodeMap nodemap)
        {
            if (nodemap == null)
            {
                log.Error("Nodemap object is null");
                throw new ArgumentNullException("Nodemap object is null");
            }

            //Retrieve device information from node map
            if (string.IsNullOrWhiteSpace(_serialNumber))
            {
                _serialNumber = BaseClass.RetrieveSerialNumber(nodemap);
            }

            if (string.IsNullOrWhiteSpace(_deviceModelName))
            {
                _deviceModelName = BaseClass.RetrieveModelName(nodemap);
            }

            //Test for  null node strings
            if ((EnableNode == null) || (EnableNode.Length == 0))
            {
                log.Error(string.Format("{0}Selector Enable Node string can not be null nor empty", FormattedSerialNumber));
                throw new ArgumentNullException("Selector Enable Node string can not be null nor empty");
            }
            if ((EntryNode == null) || (EntryNode.Length == 0))
            {
                log.Error(string.Format("{0}Selector Entry Node string can not be null nor empty", FormattedSerialNumber));
                throw new ArgumentNullException("Selector Entry Node string can not be null nor empty");
            }
            
            //Create Node Control
            try
            {
                //Save the nodemap
                _nodemap = _nodeMap = nodemap;

                //Retrieve selectors
                _selectorEnableNode = nodemap.GetNode<BoolNode>(EnableNode);
                // Any failure in this block, including these not-implemented cases, is rethrown as
                // InvalidOperationException with the inner message folded into the text.
                if (_selectorEnableNode == null || !_selectorEnableNode.IsImplemented)
                {
                    _featureAvailable = false;
                    log.Debug(string.Format("{1}{0} is not implemented.", EnableNode, FormattedSerialNumber));
                    throw new InvalidOperationException(string.Format("{1}{0} is not implemented.", EnableNode, FormattedSerialNumber));
                }
                _selectorEntryNode = nodemap.GetNode<Enumeration>(EntryNode);
                if (_selectorEntryNode == null || !_selectorEntryNode.IsImplemented)
                {
                    _featureAvailable = false;
                    log.Debug(string.Format("{1}{0} is not implemented.",EntryNode, FormattedSerialNumber));
                    throw new InvalidOperationException(string.Format("{1}{0} is not implemented.", EntryNode, FormattedSerialNumber));
                }
            }
            catch (Exception ex)
            {
                log.Debug(string.Format("{0}Problem creating Selector Control. {1}", FormattedSerialNumber, ex.Message));
                throw new InvalidOperationException(string.Format("{0}Problem creating Selector Control. {1}", FormattedSerialNumber, ex.Message));
            }

            //Register callbacks for controlling node
            try
            {
                _featureAvailable = true;

                //Set the label and header
                controlLabel.Content = _selectorEnableNode.DisplayName;
                expander.Header = _selectorEnableNode.DisplayName;

                //Save the current enumeration VALUE
                long initialValue = _selectorEntryNode.Value.Int;

                foreach (EnumEntry selectorEntryItem in _selectorEntryNode.Entries)
                {
                    CheckBox control = new CheckBox();
                    control.Content = selectorEntryItem.DisplayName;
                    // When the nodes cannot be probed, the box is still added but left unchecked.
                    if(_selectorEntryNode.IsWritable && _selectorEnableNode.IsReadable)
                    {
                        try
                        {
                            // Each entry is probed by pointing the selector at it and then reading
                            // the enable flag, so the selector value changes once per entry during
                            // this loop.
                            _selectorEntryNode.Value = selectorEntryItem.Value;
                            control.IsChecked = _selectorEnableNode.Value;
                        }
                        catch(Exception) { continue; }
                    }
                    control.Margin = new System.Windows.Thickness(3);
                    control.Tag = selectorEntryItem;
                    control.ToolTip = string.Format("Toggle {0}", selectorEntryItem.DisplayName);
                    control.Click += checkbox_Click;
                    itemContainer.Children.Add(control);

                    // The list is created lazily, so it stays null if the selector has no entries;
                    // UpdateControlStatus would then throw on the loop.
                    if (_checkboxes == null)
                    {
                        _checkboxes = new System.Collections.Generic.List<CheckBox>();
                    }

                    _checkboxes.Add(control);
                }

                RegisterInterfaceEvents();

                //Restore the selector.
                try
                {
                    // The probing loop left the selector on the last entry, so the value saved
                    // before the loop is written back here.
                    _selectorEntryNode.Value = initialValue;
                }
                catch (Exception de)
                {
                    log.Warn(string.Format("{0}Problem updating node value.", FormattedSerialNumber), de);
                }

                // Update callbacks are attached only after the probe and restore, so the selector
                // writes made here do not start the workers.
                _selectorEntryNode.Updated += selectorEntryNode_Updated;
                _selectorEnableNode.Updated += selectorEnableNode_Updated;
                _callbackRegistered = true;
            }
            catch (Exception ex)
            {
                log.Error(string.Format("{0}Problem creating SelectorControl.", FormattedSerialNumber), ex);
                throw new System.Exception(string.Format("{1}Problem creating SelectorControl: {0}", ex.Message, FormattedSerialNumber));
            }
        }

        /// <summary>
        /// Clean up the control.
        /// </summary>
        public override void Disconnect()
        {
            try
            {
                // Handlers are removed only if Connect got as far as registering them.
                if (_selectorEnableNode != null && _callbackRegistered)
                {
                    _selectorEnableNode.Updated -= selectorEnableNode_Updated;
                }

                if (_selectorEntryNode != null && _callbackRegistered)
                {
                    _selectorEntryNode.Updated -= selectorEntryNode_Updated;
                }

                _mapper = null;

                base.Disconnect();
            }
            catch (Exception) { }
        }
        #endregion

        #region Events

        private void timer_Tick(object sender, EventArgs e)
        {
            Refresh();
        }

        // description: this method fires when the enable node update worker has finished and updates the check boxes while blocking node callbacks
        private void selectorEnableNodeUpdateWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // While the boxes are rewritten, node callbacks raised by the selector writes are
                // ignored.
                _skipCallback = true;

                // retrieve node status object from DoWork handler
                NodeStatus status = (NodeStatus)e.Result;

                //Update the controls
                UpdateControlStatus(status.CurrentNode);
            }
            catch (Exception) {}
            finally
            {
                _skipCallback = false;
            }
        }

        /// <summary>
        /// Runs off the UI thread and only builds and logs a NodeStatus.
        /// </summary>
        private void selectorEntryNodeUpdateWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            INode node = e.Argument as INode;
            BackgroundWorker worker = sender as BackgroundWorker;

            NodeStatus status = new NodeStatus(node);

            // build log entry
            string strLogEntry = string.Format("Spinnaker Callback: Feature=\"{0}\"", status.NodeName);
            strLogEntry += string.Format(", Value=\"{0}\"", status.CurrentStringValue);

            // write log entry
            LogNodeCallback(log, status.NodeName, strLogEntry);

            // return this instance of NodeStatus to UI thread 
            e.Result = status;
        }

        private void selectorEnableNodeUpdateWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            INode node = e.Argument as INode;
            BackgroundWorker worker = sender as BackgroundWorker;

            NodeStatus status = new NodeStatus(node);

            // build log entry
            string strLogEntry = string.Format("Spinnaker Callback: Feature=\"{0}\"", status.NodeName);
            strLogEntry += string.Format(", Value=\"{0}\"", status.CurrentStringValue);

            // write log entry
            LogNodeCallback(log, status.NodeName, strLogEntry);

            // return this instance of NodeStatus to UI thread 
            e.Result = status;
        }

        private void selectorEnableNode_Updated(INode node)
        {
            // Dropped while this control is itself writing nodes, so its own writes do not queue a
            // refresh.
            if (_skipCallback) return;
            if (_nodeMap == null) return;

            // do not attempt to update control while system is busy
            if (_selectorEnableNodeUpdateWorker.IsBusy)
            {
                return;
            }

            // do not run workder when window is not visible
            if (!this.IsVisible)
            {
                return;
            }

            _selectorEnableNodeUpdateWorker.RunWorkerAsync(node);
        }

        private void selectorEntryNode_Updated(INode node)
        {
            if (_skipCallback) return;
            if (_nodeMap == null) return;

            // do not attempt to update control while system is busy
            if (_selectorEntryNodeUpdateWorker.IsBusy)
            {
                return;
            }

            // do not run worker when window is not visible
            if (!this.IsVisible)
            {
                return;
            }

            _selectorEntryNodeUpdateWorker.RunWorkerAsync(node);
        }

        /// <summary>
        /// The selector is pointed at the box's entry first, then the enable flag is written, so
        /// the flag lands on that entry. The selector is left on this entry afterwards.
        /// </summary>
        private void checkbox_Click(object sender, RoutedEventArgs e)
        {
            _skipCallback = true;
            try
            {
                CheckBox control = sender as CheckBox;
                if (control == null)
                {
                    throw new ArgumentNullException("Item is not a check box");
                }

                // If either node is read-only the click is ignored, but WPF has already toggled
                // the box, so it shows the new state until the next refresh.
                if (!_selectorEnableNode.IsWritable || !_selectorEntryNode.IsWritable)
                {
                    return;
                }

                //Get the tag
                EnumEntry entryNode = control.Tag as EnumEntry;

                //Update the selector
                _skipCallback = true;
                _selectorEntryNode.Value = entryNode.Value;
                _selectorEnableNode.Value = control.IsChecked.Value;
                _skipCallback = false;
            }
            catch (Exception) {}
            finally
            {
                _skipCallback = false;
            }
        }
        #endregion

        #region Helpers
        /// <summary>
        /// With a changed node, only the box matching the current selector entry is updated.
        /// Without one, every entry is probed and the selector is then restored. The whole update
        /// is skipped unless the enable node is readable and the selector is readable and writable.
        /// </summary>
        private void UpdateControlStatus(INode nodeChanged = null)
        {

            if (_selectorEnableNode.IsReadable && _selectorEntryNode.IsWritable && _selectorEntryNode.IsReadable)
            {
                //Block clock re-entry
                _skipCallback = true;

                //Save the current enumeration VALUE
                long currentValue = _selectorEntryNode.Value.Int;

                //Is there a node that has been changed?
                if (nodeChanged != null)
                {
                    foreach (CheckBox control in _checkboxes)
                    {
                        EnumEntry enumContent = control.Tag as EnumEntry;
                        if (enumContent != null)
                        {
                            // Entries are matched by symbolic name against the selector's current
                            // string value; break stops after the first match.
                            if (enumContent.Symbolic == _selectorEntryNode.Value.String)
                            {
                                try
                                {
                                    control.IsChecked = _selectorEnableNode.Value;
                                }
                                catch (Exception) { }
                                break;
                            }
                        }
                    }
                }
                else
                {
                    foreach (CheckBox control in _checkboxes)
                    {
                        try
                        {
                            EnumEntry enumContent = control.Tag as EnumEntry;
                            // Boxes whose Tag is not an EnumEntry throw here and are skipped by
                            // the empty catch.
                            _selectorEntryNode.Value = enumContent.Value;
                            control.IsChecked = _selectorEnableNode.Value;
                        }
                        catch (Exception) { }
                    }

                    //Restore the selector.
                    try
                    {
                        _selectorEntryNode.Value = currentValue;
                    }
                    catch (Exception) { }
                }
            }

            //Unblock clock re-entry
            _skipCallback = false;
        }

        private BackgroundWorker _selectorEntryNodeUpdateWorker;
        private BackgroundWorker _selectorEnableNodeUpdateWorker;
        #endregion
    }
}
