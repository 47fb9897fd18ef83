/*
 * Binds a WPF checkbox to a single boolean GenApi node in a camera node map and keeps the two in
 * step in both directions. Connect looks up and type-checks the node, copies its value, label,
 * tooltip and writability into the checkbox, and subscribes to the node's Updated event.
 * Camera-side changes arrive through boolNode_Updated and are throttled by a BackgroundWorker that
 * sleeps before completing. The completion handler then applies them on the UI thread, and an
 * optional timer also calls Refresh periodically. User clicks go the other way through
 * checkbox_Checked and checkbox_Unchecked, which write the node and refresh dependent controls.
 * The shared flags _initializing, _skipCallback and _isUpdating stop each direction from echoing
 * changes made by the other.
 */
namespace SpinnakerNET.GUI.WPFControls
{
    using GenApi;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Runtime;
    using System.Runtime.ExceptionServices;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using Visibility = System.Windows.Visibility;

    /// <summary>
    /// Interaction logic for CheckboxControl.xaml
    /// </summary>
    public sealed partial class CheckboxControl : BaseClass
    {
        #region Logging
        /// <summary>
        /// Per-class logger for errors, debug details and node callback messages.
        /// </summary>
        private static readonly log4net.ILog log =
            log4net.LogManager.GetLogger(typeof(CheckboxControl));
        /// <summary>
        /// Separate named logger that receives user-initiated value changes through
        /// AnalyticsNodeUpdateAction.
        /// </summary>
        private static readonly log4net.ILog analytics =
            log4net.LogManager.GetLogger("Analytics");
        #endregion

        #region Members

        /// <summary>
        /// Set up a thread to send updates back to control in real time
        /// </summary>
        private BackgroundWorker _updateWorker;

        /// <summary>
        /// Backing field for LabelAppearLeft; the getter returns it as stored, while the setter
        /// also pushes the matching FlowDirection to the checkbox.
        /// </summary>
        private bool _labelAppearLeft = false;

        /// <summary>
        /// Show the checkbox text on the left or the right
        /// </summary>
        public bool LabelAppearLeft
        {
            get { return _labelAppearLeft; }
            set
            {
                _labelAppearLeft = value;
                // RightToLeft flow puts the checkbox content, which holds the label, to the left
                // of the box; it also mirrors the layout of that content.
                if (value)
                {
                    this.checkbox.FlowDirection = FlowDirection.RightToLeft;
                }
                else
                {
                    this.checkbox.FlowDirection = FlowDirection.LeftToRight;
                }
            }
        }

        /// <summary>
        /// Raised around programmatic writes to the checkbox or the node, so boolNode_Updated drops
        /// the node callback such a write may trigger instead of queuing a redundant update.
        /// </summary>
        private bool _skipCallback = false;

        /// <summary>
        /// Guards Dispose so that Disconnect runs at most once through the disposing path.
        /// </summary>
        private bool _disposed = false;
        #endregion
        #region Constructors

        /// <summary>
        /// Convenience constructor for CheckboxControl
        /// </summary>
        public CheckboxControl()
        {
            // InitializeComponent must create the checkbox before anything touches it, and
            // DataContext = this lets the XAML bind to this control's own properties.
            InitializeComponent();
            this.DataContext = this;
            // The timer is created but not started; SetRefreshTime starts one only when given a
            // positive interval.
            _timer = new System.Windows.Forms.Timer();
            _dependencyStringList = new List<string>();
            _dependencyControlList = new CameraControlCollection();
            // The worker is the throttle for camera callbacks: DoWork sleeps, and the completion
            // handler applies the node state to the UI.
            _updateWorker = new BackgroundWorker();
            _updateWorker.DoWork += _updateWorker_DoWork;
            _updateWorker.RunWorkerCompleted += _updateWorker_RunWorkerCompleted;
        }


        /// <summary>
        /// Finalizer path: detaches from the node's Updated event via Disconnect, which swallows
        /// its own exceptions.
        /// </summary>
        ~CheckboxControl()
        {
            Disconnect();
        }

        /// <summary>
        /// Copy constructor - makes a copy of the control
        /// </summary>
        /// <param name="originalControl">The control to copy</param>
        internal CheckboxControl(CheckboxControl originalControl)
        {
            InitializeComponent();
            this.DataContext = this;
            _timer = new System.Windows.Forms.Timer();

            _updateWorker = new BackgroundWorker();
            _updateWorker.DoWork += _updateWorker_DoWork;
            _updateWorker.RunWorkerCompleted += _updateWorker_RunWorkerCompleted;

            // Connect runs before the remaining setters, so values it derives from the node
            // (label, tooltip, editability) are then replaced by the original control's settings;
            // if Connect throws, construction fails.
            SetMapper(originalControl.GetMapper());
            Connect(originalControl.NodeMap, originalControl.GetNodeToControl(), originalControl.GetControlNameLabel());
            SetNameLabelBoldness(originalControl.NameLabelBoldness);
            SetVisibility(originalControl.ControlVisibility); // property
            SetControlID(originalControl.ControlID);
            SetMin(originalControl.GetMin());
            SetMax(originalControl.GetMax());
            SetControlNameLabel(originalControl.ControlNameLabel); // property
            SetNameLabelVisibility(originalControl.GetNameLabelVisibility());
            SetNameLabelBoldness(originalControl.GetNameLabelBoldness());
            // A tooltip that cannot be read or set is ignored so the rest of the copy still
            // completes.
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
            // Copying the refresh time starts a new timer on this copy when the original's value
            // is positive.
            SetRefreshTime(originalControl.GetRefreshTime());
            SetMargin(originalControl.GetMargin());
        }
        #endregion // Constructors

        #region Methods
        /// <summary>
        /// This code is added to the Dispose or finailizer function
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // disposing is true for an explicit Dispose call; only then is Disconnect run here,
            // while the finalizer calls Disconnect itself. base.Dispose runs on every call, even
            // after the first.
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
        /// Sets the real-time refresh interval.
        /// </summary>
        /// <param name="seconds">Desired refresh interval. A value greater than 0 starts the refresh timer.</param>
        public override void SetRefreshTime(int seconds)
        {
            // The value is stored even when it is zero or negative, but only a positive value
            // creates and starts a timer.
            _refreshTime = seconds;
            if (_refreshTime > 0)
            {
                try
                {
                    _timer = new System.Windows.Forms.Timer();
                    // Timer.Interval is in milliseconds, so the argument is used as milliseconds
                    // whatever the parameter name says: SetRefreshTime(500) ticks about twice a
                    // second, and each tick calls Refresh.
                    _timer.Interval = _refreshTime;
                    _timer.Tick += timer_Tick;
                    _timer.Start();
                }
                catch (System.Exception)
                {

                }
            }
        }

        /// <summary>
        /// Updates value and status
        /// </summary>
        public override void Refresh()
        {
            try
            {
                // _initializing makes checkbox_Checked and checkbox_Unchecked ignore the
                // programmatic IsChecked change below, so a refresh never writes back to the
                // camera.
                _initializing = true;
                
                if (_boolNode != null && _boolNode.IsReadable)
                {
                    // Assigning only when different avoids raising Checked/Unchecked needlessly;
                    // the comparison is bool? against bool, so an indeterminate (null) box always
                    // counts as different.
                    if (checkbox.IsChecked != _boolNode.Value)
                    {
                        _skipCallback = true;
                        checkbox.IsChecked = _boolNode.Value;
                        _skipCallback = false;
                    }
                }
                else
                {
                    // Unreadable or unconnected node: null shows the indeterminate state rather
                    // than a stale true or false.
                    _skipCallback = true;
                    this.checkbox.IsChecked = null;
                    _skipCallback = false;
                }

                //updates isEditable
                UpdateControlStatus();
            } 
            catch(Exception)
            {
                //ignore
            }
            finally
            {
                // Cleared in finally so an exception from the node cannot leave the control
                // permanently ignoring user clicks.
                _initializing = false;
            }
        }

        /// <summary>
        /// Sets the string used for the name label or primary button text name.
        /// If name is empty, then the DisplayName for the node will be used instead.
        /// </summary>
        /// <param name="namelabel"></param>
        public override void SetControlNameLabel(string namelabel)
        {
            // null is ignored and keeps the current label; an empty string falls back to the
            // node's DisplayName, but only once a node is connected, otherwise nothing changes.
            if (namelabel == null)
            {
                return;
            }
            else if (namelabel.Length > 0)
            {
                ControlNameLabel = namelabel;
            }
            else // use node name
            {
                if (_boolNode != null)
                {
                    ControlNameLabel = _boolNode.DisplayName;
                }
            }
        }

        /// <summary>
        /// Sets the visibility of the Name/Text of the Control.
        /// </summary>
        /// <param name="visibility">Desired visibility from Visibility Enum</param>
        public override void SetNameLabelVisibility(System.Windows.Visibility visibility)
        {
            if (visibility == System.Windows.Visibility.Collapsed || visibility == System.Windows.Visibility.Hidden)
            {
                // The label text lives in the checkbox Content, so hiding it means clearing the
                // Content; Collapsed and Hidden are treated alike.
                checkbox.Content = "";
            }
            else
            {
                checkbox.Content = _controlNameLabel;
            }
        }

        /// <summary>
        /// Gets the visibility of the Name/Text of the control.
        /// </summary>
        /// <returns>The visibility as a System.Windows.Visibility Enum</returns>
        public override Visibility GetNameLabelVisibility()
        {
            // Visibility is inferred from the Content text rather than stored, so a label that is
            // simply empty reports Collapsed, and Hidden is never returned.
            if (checkbox.Content.ToString().Length > 0)
            {
                return Visibility.Visible;
            }
            return Visibility.Collapsed;
        }

        /// <summary>
        /// Connects the specified MELREMEX control to the node in the nodemap
        /// </summary>
        /// <param name="nodemap">The nodemap containing the node being controlled</param>
        /// <param name="nodename">The name of the node to control</param>
        /// <param name="namelabel">The optional Name of the MELREMEX control. If no name is given, then the nodes' DisplayName is used instead.</param>
        public override void Connect(INodeMap nodemap, string nodename, string namelabel = "")
        {
            // Missing input is a silent no-op rather than an error, and the control stays
            // unconnected.
            if (nodename == string.Empty || nodemap == null)
            {
                return;
            }
            _propertyToControl = nodename;
            _nodeMap = nodemap;

            //Retrieve Model Name and Serial Number information from device
            if (string.IsNullOrWhiteSpace(_serialNumber))
            {
                // Device identity is read only while the stored value is empty, so reconnecting to
                // another node map keeps the earlier serial number and model name.
                _serialNumber = RetrieveSerialNumber(nodemap);
            }
            if (string.IsNullOrWhiteSpace(_deviceModelName))
            {
                _deviceModelName = RetrieveModelName(nodemap);
            }

            try
            {
                IValue node = nodemap.GetNode<IValue>(nodename);
                if (node == null)
                {
                    throw new Exception("Feature not found");
                }
                // The check is for the exact BoolNode runtime type, so a node of any other type,
                // including a derived one, is rejected as not boolean.
                if (node.GetType() != typeof(BoolNode))
                {
                    _featureAvailable = false;
                    log.Error(String.Format("{1}{0} is not a Bool node", nodename, FormattedSerialNumber));
                    throw new Exception(String.Format("{1}{0} is not a Bool node", nodename, FormattedSerialNumber));
                }
                _nodeType = node.GetType();

                _boolNode = _nodeMap.GetNode<IBool>(nodename);
                // _featureAvailable follows IsImplemented; a node that exists but is not
                // implemented still connects, and UpdateControlStatus then disables the checkbox.
                _featureAvailable = _boolNode.IsImplemented;

                UpdateCheckBoxStatus(_boolNode);

                // Assigning the raw label first and then passing it to SetControlNameLabel makes
                // an empty namelabel resolve to the node's DisplayName; Connect(map, name) with
                // the default "" shows the feature's display name.
                ControlNameLabel = namelabel;
                SetControlNameLabel(ControlNameLabel);
                SetToolTip(_boolNode.ToolTip.ToString());
                
                UpdateControlStatus();

                // Subscribing last means a failure above leaves no handler attached;
                // _callbackRegistered tells Disconnect whether there is one to remove.
                _boolNode.Updated += boolNode_Updated;
                _callbackRegistered = true;
            }
            catch (Exception ex)
            {
                // Every failure, including the two thrown above, is logged at debug level and
                // rethrown as a new plain Exception carrying only the message, so the original
                // stack trace survives only in the log.
                _featureAvailable = false;
                log.Debug(String.Format("{1}Problem accessing {0} node.", _propertyToControl, FormattedSerialNumber), ex);
                throw new Exception(String.Format("Problem accessing {0} node. {1}", _propertyToControl, ex.Message));
            }
            finally
            {

            }
        }

        public override void Disconnect()
        {
            try
            {
                // Removing the handler only when it was registered skips nodes whose subscription
                // was never made because Connect failed partway.
                if(_boolNode != null && _callbackRegistered)
                {
                    _boolNode.Updated -= boolNode_Updated;
                }
                // With the node reference cleared, Refresh shows the indeterminate state and the
                // click handlers return early until the next Connect.
                _boolNode = null;
                _mapper = null;
                _callbackRegistered = false;

                base.Disconnect();
            }
            catch(System.Exception)
            {
                //ignore if not connected
            }
        }

        /// <summary>
        /// These attributes let the catch below receive corrupted-state exceptions on .NET
        /// Framework, which would otherwise bypass it.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        [System.Security.SecurityCritical]
        private void _updateWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            bool refreshRequired = false;

            if (e.Cancelled == true)
            {

            }
            else
            {
                // A completion arriving after the node map is gone is dropped without touching the
                // UI.
                if (_nodeMap == null)
                {
                    return;
                }
                try
                {
                    // Invoke runs the update synchronously on the UI thread, so refreshRequired is
                    // final when it returns and the code after it can rely on it.
                    Dispatcher.Invoke(() =>
                    {
                        // _initializing and _skipCallback make boolNode_Updated ignore echo
                        // callbacks, and _isUpdating keeps a new worker run from starting
                        // mid-update; all three are cleared in the finally below.
                        _initializing = true;
                        _skipCallback = true;
                        _isUpdating = true;
                        INode node = e.Result as INode;
                        // NodeStatus snapshots the node's state; when it records an exception
                        // nothing is changed and refreshRequired stays false.
                        NodeStatus nodeStatus = new NodeStatus(node, null, 2);
                        if (nodeStatus.ExceptionObject != null)
                        {
                        }
                        else
                        {
                            string message = String.Format("Spinnaker Callback: Feature=\"{0}\"", nodeStatus.NodeName);
                            message += String.Format(", Value=\"{0}\"", nodeStatus.CurrentStringValue);
                            LogNodeCallback(log, nodeStatus.NodeName, message);
                            ControlNameLabel = nodeStatus.NodeDisplayName;
                            if (nodeStatus.IsReadable)
                            {
                                // Checked is detached around the assignment so a camera-driven
                                // change is not written back to the node; Unchecked stays attached
                                // but returns early because _initializing is set. Any change sets
                                // refreshRequired.
                                if (checkbox.IsChecked != nodeStatus.CurrentBooleanValue)
                                {
                                    checkbox.Checked -= checkbox_Checked;
                                    checkbox.IsChecked = nodeStatus.CurrentBooleanValue;
                                    checkbox.Checked += checkbox_Checked;
                                    refreshRequired = true;
                                }
                            }
                            else
                            {
                                // Unreadable node: show the indeterminate state, again without
                                // triggering a write.
                                checkbox.Checked -= checkbox_Checked;
                                checkbox.IsChecked = null;
                                checkbox.Checked += checkbox_Checked;
                                refreshRequired = true;
                            }

                            //update EditableStatus
                            if (IsEditable 
                                && (!nodeStatus.IsImplemented || !nodeStatus.IsAvailable || !nodeStatus.IsReadable))
                            {
                                // Editability rules are applied in order: an unimplemented,
                                // unavailable or unreadable node disables the checkbox, so does
                                // one that is not writable, and a writable node re-enables a
                                // disabled control.
                                this.IsEditable = false;
                                checkbox.IsEnabled = false;
                            }

                            if (IsEditable 
                                && !nodeStatus.IsWritable)
                            {
                                this.IsEditable = false;
                                checkbox.IsEnabled = false;
                            }

                            // When IsEditable is false and the node has become writable, the
                            // control is enabled and refreshRequired triggers a Refresh that
                            // re-reads the value; disabling alone does not request one.
                            if (!IsEditable 
                                && nodeStatus.IsWritable)
                            {
                                this.IsEditable = true;
                                if (!checkbox.IsEnabled)
                                {
                                    checkbox.IsEnabled = true;
                                }
                                refreshRequired = true;
                            }
                        }
                    });
                }
                catch (Exception ex)
                {
                    // Failures are only logged; the finally still clears the flags, so later
                    // callbacks are not blocked.
                    log.Debug(String.Format("{1}Problem updating control for {0} node", _propertyToControl, FormattedSerialNumber), ex);
                }
                finally
                {
                    _initializing = false;
                    _skipCallback = false;
                    _isUpdating = false;
                }

                // Nothing changed on screen, so no extra Refresh is needed.
                if (refreshRequired == false)
                {
                    return;
                }
                else
                {
                    // Refresh must run on the UI thread: from another thread it is queued at
                    // Background priority, otherwise it runs directly.
                    if (!Dispatcher.CheckAccess())
                    {
                        Dispatcher.BeginInvoke(new Action(() =>
                        {
                            Refresh();
                        }), System.Windows.Threading.DispatcherPriority.Background);
                    }
                    else
                    {
                        Refresh();
                    }
                }
            }
        }

        /// <summary>
        /// Used to limit real-time refreshes based on maximum update rate
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _updateWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Integer division gives the throttle delay in milliseconds: 10 Hz sleeps 100 ms and 3
            // Hz sleeps 333 ms. Callbacks that arrive meanwhile are dropped in boolNode_Updated
            // because the worker is busy.
            Thread.Sleep(1000 / _maxRefreshRateHz);
            var node = e.Argument as INode;
            // The node is passed through unchanged, so the completion handler reads its state
            // after the delay rather than at callback time.
            e.Result = node;
        }

        //These events are to update the threaded control events
        private void boolNode_Updated(GenApi.INode node)
        {
            // Ignores callbacks caused by this control's own writes or by a programmatic update
            // already in progress.
            if (_initializing || _skipCallback)
            {
                return;
            }

            if (_nodeMap == null)
            {
                return;
            }

            // Only one throttled update runs at a time; events during the sleep or the UI update
            // are discarded, and the completion handler reads the node's state whenever it runs.
            if (_updateWorker.IsBusy || _isUpdating)
            {
                return;
            }

            // Hidden controls skip camera updates; a later Refresh can pick up the value.
            if (!IsVisible)
            {
                return;
            }

            // RunWorkerAsync throws if the worker is busy; the IsBusy check above prevents that.
            _updateWorker.RunWorkerAsync(node);
        }

        /// <summary>
        /// Sets the Checkbox according to the current value of the node in the camera.
        /// </summary>
        private void UpdateCheckBoxStatus(IBool node)
        {
            // Same guard pattern as Refresh: the programmatic IsChecked assignment must not be
            // taken for a user click. An unreadable node leaves the checkbox unchanged, and errors
            // are swallowed.
            _initializing = true;
            try
            {
                if (node != null && node.IsReadable)
                {
                    _skipCallback = true;
                    checkbox.IsChecked = _boolNode.Value;
                    _skipCallback = false;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                _initializing = false;
            }
        }

        /// <summary>
        /// Sets the IsEditable flag and Enables Controls if needed, based on current value from camera.
        /// </summary>
        private void UpdateControlStatus()
        {
            // Without a node map the checkbox is always disabled.
            if (_nodeMap == null)
            {
                IsEditable = false;
                checkbox.IsEnabled = false;
                return;
            }
            // An exception in this block leaves IsEditable and IsEnabled as they were.
            try
            {
                // The node is looked up again by name instead of using _boolNode, so the status
                // reflects the node map's current entry.
                IValue node = _nodeMap.GetNode<IValue>(_propertyToControl);
                // Each failing check disables the control and returns; only an implemented,
                // available, readable and writable node reaches the enable step.
                if (node == null
                    || !node.IsImplemented
                    || !node.IsAvailable
                    || !node.IsReadable)
                {
                    IsEditable = false;
                    checkbox.IsEnabled = false;
                    return;
                }
                if (!node.IsWritable)
                {
                    IsEditable = false;
                    checkbox.IsEnabled = false;
                    return;
                }
                IsEditable = true;
                if (!checkbox.IsEnabled)
                {
                    checkbox.IsEnabled = true;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Block double-clicks from propagating, as these can cause accidental change of status.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkbox_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The second press of a double click is marked handled so it does not reach the
            // checkbox and toggle it back.
            if (e.ClickCount == 2)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Refreshes the control on each tick of the refresh timer
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer_Tick(object sender, EventArgs e)
        {
            // Uses the same Refresh path as manual calls, so a timer tick also re-reads
            // writability.
            Refresh();
        }
        #endregion
        #region Events

        //node callbacks for cameras
        private void checkbox_Checked(object sender, RoutedEventArgs e)
        {
            // This is here to avoid a race condition in the Avalon GUI calls
            if (_initializing
                || _boolNode == null)
            {
                return;
            }
            // _initializing filters out programmatic changes made by Refresh and
            // UpdateCheckBoxStatus, and a null node means the control is disconnected.
            try
            {
                // _skipCallback is raised before the write so the node's Updated event from this
                // write is ignored; the value is logged to both loggers before it is written.
                _skipCallback = true;
                LogNodeUpdateAction(log, _boolNode, "True");
                AnalyticsNodeUpdateAction(analytics, _boolNode, "True");
                _boolNode.Value = true;
                _skipCallback = false;
                // After the node accepts the value, controls registered as dependents are
                // refreshed so their state follows this one; an empty list skips the call.
                if (_dependencyControlList != null && _dependencyControlList.Count > 0)
                {
                    _dependencyControlList.Refresh();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Mirrors checkbox_Checked for the false value, with the same guards, logging and echo
        /// suppression.
        /// </summary>
        private void checkbox_Unchecked(object sender, RoutedEventArgs e)
        {
            // This is here to avoid a race condition in the Avalon GUI calls
            if (_initializing
                || _boolNode == null)
            {
                return;
            }
            try
            {
                _skipCallback = true;
                LogNodeUpdateAction(log, _boolNode, "False");
                AnalyticsNodeUpdateAction(analytics, _boolNode, "False");
                _boolNode.Value = false;
                _skipCallback = false;
                if (_dependencyControlList != null && _dependencyControlList.Count > 0)
                {
                    _dependencyControlList.Refresh();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Not stored separately: reads and writes the Orientation of rootLayout directly, so
        /// SetContentOrientation and GetContentOrientation act on the live layout.
        /// </summary>
        public override System.Windows.Controls.Orientation ContentOrientation
        {
            get
            {
                return rootLayout.Orientation;
            }
            set
            {
                rootLayout.Orientation = value;
            }
        }

        /// <summary>
        /// Change where the name is placed in relation to the Checkbox, layout as Horizontal or Vertical.
        /// </summary>
        /// <param name="newOrientation"></param>
        public void SetContentOrientation(System.Windows.Controls.Orientation newOrientation)
        {
            ContentOrientation = newOrientation;
        }

        /// <summary>
        /// Gets where the name is placed in relation to the Checkbox, layout as Horizontal or Vertical.
        /// </summary>
        public System.Windows.Controls.Orientation GetContentOrientation()
        {
            return ContentOrientation;
        }
        #endregion
    }
}
