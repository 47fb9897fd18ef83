using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using SpinnakerNET.GenApi;
using System.Threading;
using System.Runtime.ExceptionServices;
using System.Security;
using Visibility = System.Windows.Visibility;

namespace SpinnakerNET.GUI.WPFControls
{
    /// <summary>
    /// Interaction logic for ButtonControl.xaml
    /// </summary>
    public sealed partial class ButtonControl : BaseClass
    {
        #region Property

        private bool _disposed = false;
        private SpinnakerNET.GenApi.ICommand _commandNode = null;
        private readonly static log4net.ILog log = log4net.LogManager.GetLogger(typeof(ButtonControl));
        private readonly static log4net.ILog analytics = log4net.LogManager.GetLogger("Analytics");

        private string _buttonLabel = "Execute";
        private bool _isButtonEnabled;

        // Using BackgroundWorker to make the control update non-blocking of the NodeMap callback. This is meant to avoid
        // reading the value of a node from within the callback, which could fail since we can't know if the node value has
        // been updated by then. Instead, we use a BackgroundWorker to block until notified that the node is updated and then
        // do the value acquisition, updating the value in the control on the UI thread.
        //
        // Without this BackgroundWorker, using the NodeMap callbacks and Node Exceptions, we are able to get values form the 
        // callbacks right away (non intrusive) and use back the Node Exception to do fancy things
        private System.ComponentModel.BackgroundWorker _updateWorker;

        #endregion

        /// <summary>
        /// Common cleanup method. This should be called on all ButtonControl at the end of its life. Failure to do so may result
        /// in a memory leak.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    // Dispose of all managed resources here 
                }

                // Disconnect runs whether or not disposing is true, so callbacks are removed even
                // on the finalizer path.
                Disconnect();

                _disposed = true;
            }
            base.Dispose(disposing);
        }

        #region UI Element Properties
        public bool IsButtonEnabled
        {
            get { return _isButtonEnabled; }
            set { _isButtonEnabled = value; NotifyPropertyChanged("IsButtonEnabled"); }
        }

        public Visibility ButtonVisibility
        {
            get { return button.Visibility; }
            set { button.Visibility = value; NotifyPropertyChanged("ButtonVisibility"); }
        }

        public string ButtonLabel
        {
            get { return _buttonLabel; }
            set { _buttonLabel = value; NotifyPropertyChanged("ButtonLabel"); }
        }

        #endregion

        #region Constructors
        /// <summary>
        /// Constructor for unconnected ButtonControl -- Need to call Connect after using this constructor.
        /// </summary>
        public ButtonControl()
        {
            InitializeComponent();

            _updateWorker = new System.ComponentModel.BackgroundWorker();
            _updateWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(_updateWorker_DoWork);
            _updateWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(_updateWorker_RunWorkerCompleted);
        }

        /// <summary>
        /// Used by Duplicate -- this is a copy of the original control in the other form
        /// </summary>
        /// <param name="originalControl">The original control we want to make a copy of</param>
        internal ButtonControl(ButtonControl originalControl)
        {
            // Copy constructor: the mapper must be set before Connect so the initial read uses it.
            InitializeComponent();

            _updateWorker = new System.ComponentModel.BackgroundWorker();
            _updateWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(_updateWorker_DoWork);
            _updateWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(_updateWorker_RunWorkerCompleted);

            // Copy the internal variables using the setters
            // Initialization and other status updates
            SetMapper(originalControl.GetMapper());

            // Apply the connect settings on this control (need to be applied separately due to the different nature of the IValues)
            Connect(originalControl.NodeMap, originalControl.GetNodeToControl(), originalControl.GetControlNameLabel());

            // Copy some control specific and UI specific settings, and the live data such as Description, Tooltip, etc.
            SetNameLabelBoldness(originalControl.NameLabelBoldness);
            // Label text is copied again after Connect, overriding the display name Connect may
            // have chosen.
            SetVisibility(originalControl.ControlVisibility);
            SetControlID(originalControl.ControlID);
            SetMin(originalControl.GetMin());
            SetMax(originalControl.GetMax());
            SetControlNameLabel(originalControl.ControlNameLabel);
            SetNameLabelVisibility(originalControl.NameLabelVisibility);
            SetNameLabelBoldness(originalControl.GetNameLabelBoldness());
            // Tooltip copy errors are ignored so duplicating the control never fails on the
            // tooltip alone.
            try
            {
                SetToolTip(originalControl.GetToolTip());
            }
            catch (Exception)
            { }
            SetMaximumControlSize(originalControl.GetMaximumControlSize());
            SetMinimumControlSize(originalControl.GetMinimumControlSize());
            SetControlHeight(originalControl.GetControlHeight());
            SetControlWidth(originalControl.GetControlWidth());
            SetRefreshTime(originalControl.GetRefreshTime());
            SetMargin(originalControl.GetMargin());
        }

        #endregion

        /// <summary>
        /// Setting the ButtonLael for IButtonControl
        /// </summary>
        /// <param name="newValue"></param>
        public void SetButtonLabel( string label )
        {
            ButtonLabel = label;
        }

        public override void Refresh()
        {
            UpdateControlStatus();
        }

        public string GetButtonLabel()
        {
            return ButtonLabel;
        }

        #region Connecting and Disconnecting MELREMEXProperty

        /// <summary>
        /// Used to set the property that this control will be monitoring
        /// 
        /// Acquires nodemap from camera, then connects registers update functions with genicam.
        /// </summary>
        public override void Connect(INodeMap nodemap, string nodename, string label = "")
        {
            // Node name and map are stored before validation, so a later failure still leaves them
            // in place for UpdateControlStatus.
            _propertyToControl = nodename;
            _nodeMap = nodemap;

            // Assuming that we got a new nodemap, we should register ourselves to the callback vent and make the initial update
            if (nodemap != null && nodename.Length > 0)
            {
                // Initialising the Camera ID
                if (string.IsNullOrWhiteSpace(_serialNumber))
                {
                    _serialNumber = RetrieveSerialNumber(nodemap);
                }
                if (string.IsNullOrWhiteSpace(_deviceModelName))
                {
                    _deviceModelName = RetrieveModelName(nodemap);
                }

                // Get the node we're going to monitor
                try
                {
                    var nodePointer = nodemap.GetNode<IValue>(nodename);
                    if (nodePointer == null)
                    {
                        throw new Exception("Feature not found");
                    }

                    // Exact type check: only the Command node type is accepted, any other node
                    // type makes Connect throw.
                    _nodeType = nodePointer.GetType();

                    if (_nodeType != typeof(Command))
                    {
                        log.Error(String.Format("{1}{0} is not a command node!", nodename, FormattedSerialNumber));
                        throw new Exception(String.Format("{1}{0} is not a command node!", nodename, FormattedSerialNumber));
                    }

                    _featureAvailable = nodePointer.IsImplemented;
                }
                catch (Exception ex)
                {
                    log.Debug(String.Format("{2}Problem connecting to node {0} {1}!", nodename, ex.Message, FormattedSerialNumber));
                    _featureAvailable = false;
                    // Status is updated before rethrowing so the button shows disabled even when
                    // the caller catches the error.
                    UpdateControlStatus();
                    throw new Exception(String.Format("Problem accessing {0} node. {1}", _propertyToControl, ex.Message));
                }

                //Do not register callbacks or animate
                _initializing = true;

                try
                {
                    try
                    {
                        UpdateControlValues(_nodeType, _nodeMap, _propertyToControl, label);
                        UpdateControlStatus();
                        // Callbacks are registered last, so no update arrives before label and
                        // status are set.
                        RegisterGenICamCallbacks();
                    }
                    catch (Exception ex)
                    {
                        log.Error(String.Format("{2}Problem accessing {0} node. {1}", _propertyToControl, ex.Message, FormattedSerialNumber));
                        throw new Exception(String.Format("Problem accessing {0} node. {1}", _propertyToControl, ex.Message));
                    }
                }
                finally
                {
                    _initializing = false;
                }
            }
            else
            {
                _featureAvailable = false;
            }
        }

        /// <summary>
        /// Used to deregister from callbacks
        /// </summary>
        public override void Disconnect()
        {
            try
            {
                if(_commandNode != null)
                {
                // Unsubscribing before dropping the reference stops the node from keeping this
                // control alive.
                _commandNode.Updated -= node_Updated;
                }

                _commandNode = null;
                base.Disconnect();
            }
            catch (Exception)
            {
                //Do Nothing
            }
        }

        /// <summary>
        /// Enables or disables the control depending on whether the node is available and writable
        /// </summary>
        private void UpdateControlStatus()
        {
            // Button is enabled only when the map exists and the node is found, available and
            // writable; any error leaves the last state unchanged.
            if (_nodeMap == null)
            {
                IsEditable = false;
                IsButtonEnabled = false;
                return;
            }

            try
            {
                var nodePointer = _nodeMap.GetNode<IValue>(_propertyToControl);
                if (nodePointer == null || !nodePointer.IsAvailable)
                {
                    IsEditable = false;
                    IsButtonEnabled = false;
                    return;
                }

                if (!nodePointer.IsWritable)
                {
                    IsButtonEnabled = false;
                    IsEditable = false;
                    return;
                }

                IsEditable = true;
                // Only raises the change notification when the value actually flips to true.
                if (!IsButtonEnabled)
                {
                    IsButtonEnabled = true;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Obtains the command node from the nodemap and sets the label and tooltip of the control
        /// </summary>
        private void UpdateControlValues(Type type, INodeMap nodemap, string nodename, string namelabel = "")
        {
            if (type == typeof(Command))
            {
                try
                {
                    _commandNode = nodemap.GetNode<SpinnakerNET.GenApi.ICommand>(nodename);
                }
                catch (Exception)
                {
                    Console.Out.WriteLine(String.Format("Problem obtaining {0} from NodeMap.", nodename));
                    // If the lookup throws, _commandNode keeps its previous value and the label
                    // and tooltip are left as they were.
                    return;
                }

                // An empty label falls back to the node's display name.
                ControlNameLabel = namelabel.Length == 0 ? _commandNode.DisplayName : namelabel;
                button.ToolTip = _commandNode.ToolTip;
            }
            else
            {
                log.Error(String.Format("{0}Unexpected control type for {1} node from Nodemap.", FormattedSerialNumber, nodename));
                throw new Exception("Unexpected control type!");
            }
        }

        /// <summary>
        /// Registers this control to the update callback of the command node
        /// </summary>
        private void RegisterGenICamCallbacks()
        {
            if (_commandNode != null)
            {
                _commandNode.Updated += node_Updated;
            }
        }

        #endregion

        #region Background Worker
        /// <summary>
        /// Attributes let this handler catch corrupted-state exceptions thrown by native node
        /// access.
        /// </summary>
        [HandleProcessCorruptedStateExceptions][SecurityCritical]
        void _updateWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            bool refreshRequired = false;
            if (e.Cancelled)
            {
                return;
            }

            if (_nodeMap == null)
            {
                return;
            }

            // Doing this in a try catch block just in case something goes wrong.
            try
            {
                    // Runs synchronously on the UI thread so the flags and properties below are
                    // set before refreshRequired is checked.
                    Dispatcher.Invoke(new Action(() =>
                    {
                        _isUpdating = true;
                        _initializing = true;
                        var pGenApiNode = e.Result as INode;

                        var currentNode = new NodeStatus(pGenApiNode);

                        // A snapshot with any read failure is ignored, leaving the control as it
                        // was.
                        if (currentNode.ExceptionObject != null)
                        {
                            return;
                        }
                        // Log the callback node name and value for fine tuning purpose                           
                        string logInfoMessage = string.Format("Spinnaker Callback: Feature=\"{0}\"", currentNode.NodeName);
                        logInfoMessage += string.Format(", Value=\"{0}\"", currentNode.CurrentStringValue);

                        // Logging the node callback 
                        LogNodeCallback(log, currentNode.NodeName, logInfoMessage);

                        // We need to update some stuff
                        if (_controlNameLabel != currentNode.NodeDisplayName)
                        {
                            ControlNameLabel = currentNode.NodeDisplayName;
                            refreshRequired = true;
                        }

                        // Not available already disables the button; the writable check below can
                        // still enable it again if the node reports writable.
                        if (!currentNode.IsAvailable)
                        {
                            IsEditable = false;
                            IsButtonEnabled = false;
                        }

                        if (!currentNode.IsWritable)
                        {
                            IsButtonEnabled = false;
                            IsEditable = false;
                        }
                        else
                        {
                            IsEditable = true;
                            if (!IsButtonEnabled)
                            {
                                IsButtonEnabled = true;
                            }
                            refreshRequired = true;
                        };
                        
                    }));

            }
            catch (Exception ex)
            {
                log.Debug(String.Format("{1}Problem updating control for {0} node", _propertyToControl, FormattedSerialNumber), ex);
            }
            finally
            {
                // Cleared here so node_Updated can start a new update even after a failed one.
                _initializing = false;
                _isUpdating = false;
            }

            // We need to refresh the value of what is displayed on the control
            if (!refreshRequired)
            {
                return;
            }

            // The refresh has to be call on the UI thread because it updates UI elements... 
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.BeginInvoke((Action)(() =>
                {
                    Refresh();
                }), System.Windows.Threading.DispatcherPriority.Background, null);
            }
            else
            {
                Refresh();
            }
        }

        private void _updateWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // This will pause the thread, waiting for node to be updated
            Thread.Sleep(1000 / _maxRefreshRateHz);

            var node = e.Argument as INode;
            e.Result = node;

            return;
        }

        #endregion

        #region Event Callbacks
        /// <summary>
        /// Sent from node map, and will call the Update function on a background worker thread
        /// This thread will pause until the update function finished, at which point it will call
        /// a function on the UI thread to update based on the results 
        /// 
        /// This approach is used, because callbacks sent here are meant to be non-blocking, and
        /// the nodemap is a protected resource. the nodemap is supposed to be updated first
        /// that's why we're pausing until the nodemap has been updated before proceeding.
        /// </summary>
        private void node_Updated( SpinnakerNET.GenApi.INode node)
        {
            // Callbacks are ignored after Disconnect, while an update is pending, or while the
            // control is hidden, so a hidden control can show stale state until refreshed.
            if (this._nodeMap == null)
            {
                return;
            }

            // Multiple updates before the first event?  drop them.  Don't care!
            if (_updateWorker.IsBusy || _isUpdating)
            {
                return;
            }

            if (!this.IsVisible)
            {
                return;
            }

            // Start thread to process GenICam event -- which will update the UI.
            _updateWorker.RunWorkerAsync(node);
        }

        /// <summary>
        ///  To prevent Window from Maximizing when doubleclick any part of the control
        /// </summary> 
        public void PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        private void button_Click(object sender, RoutedEventArgs e)
        {
            if (_commandNode != null)
            {
                // Execute the command
                try
                {
                    // Wait cursor is cleared in finally so it is never left on after an error.
                    Mouse.OverrideCursor = Cursors.Wait;
                    if (_commandNode.IsWritable)
                    {
                        //Set the MELREMEXProperty
                        LogNodeUpdateAction(log, _commandNode, "Executed");
                        AnalyticsNodeUpdateAction(analytics, _commandNode, "Executed");
                        _commandNode.Execute();

                        //Wait for completion
                        while (!_commandNode.IsDone())
                        {
                            Thread.Sleep(2);
                        }
                    }
                    else
                    {
                        System.Windows.MessageBox.Show("Command is currently not executable.");
                    }
                }
                catch (Exception ex)
                {
                    log.Error(String.Format("There was a problem executing {0}", _commandNode.Name), ex);
                }
                finally
                {
                    Mouse.OverrideCursor = null;
                }
            }
        }
        #endregion

        public override Orientation ContentOrientation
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

        public void SetContentOrientation(Orientation newOrientation)
        {
            ContentOrientation = newOrientation;
        }

        public Orientation GetContentOrientation()
        {
            return ContentOrientation;
        }
    }
}
