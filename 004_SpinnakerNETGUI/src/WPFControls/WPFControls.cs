using System;
using System.Linq;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Forms;
using SpinnakerNET.GenApi;
using Visibility = System.Windows.Visibility;


namespace SpinnakerNET.GUI.WPFControls
{
    /// <summary>
    /// Converter for polygon node display.
    /// </summary>
    public class MyPointCollectionConverter : IValueConverter
    {
        /// <summary>
        /// Convert method.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            PointCollection d = new PointCollection();

            // This cast throws if value is null or not an ObservableCollection of points. The
            // points are copied, so later changes to the source are not seen until the binding
            // converts again.
            ObservableCollection<System.Windows.Point> a = (ObservableCollection<System.Windows.Point>)value;

            foreach (System.Windows.Point p in a)
                d.Add(p);

            return d;
        }

        /// <summary>
        /// ConvertBack method.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType,
            object parameter, System.Globalization.CultureInfo culture)
        {
            // The binding is one-way only; nothing is converted back.
            return null;
        }
    }

    /// <summary>
    /// Control for a node that is preset but not configurable from the GUI.
    /// </summary>
    public sealed partial class LabelControl : BaseClass
    {
        /// <summary>
        /// Event code for callback registered.
        /// </summary>
        /// <param name="node"></param>
        public delegate void ControlUpdated(INode node);

        /// <summary>
        /// Event that other controls can listen for when control value is updated from Spinnaker.
        /// </summary>
        public event ControlUpdated OnControlUpdated;


        #region Private Member Variables
        /// <summary>
        /// Logging object.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(LabelControl));

        /// <summary>
        /// Node from Spinnaker attached to this control.
        /// </summary>
        private IValue _node;

        /// <summary>
        /// Float node from Spinnaker attached to this control.
        /// </summary>
        private IFloat _floatNode;

        /// <summary>
        ///  Int node from Spinnaker attached to this control.
        /// </summary>
        private IInteger _integerNode;

        /// <summary>
        /// Enum node from Spinnaker attached to this control.
        /// </summary>
        private IEnum _enumNode;
        /// <summary>
        /// String node from Spinnaker attached to this control.
        /// </summary>
        private IString _stringNode;

        /// <summary>
        /// String representation of the node value.
        /// </summary>
        private string _contentLabel;

        /// <summary>
        /// Background worker for updating control. Done so that GenApi does not go recursive when update occurs.
        /// </summary>
        private BackgroundWorker _updateWorker;

        /// <summary>
        /// Track when the last poll for this node value was performed.
        /// </summary>
        private DateTime lastPollTime;
        #endregion

        #region Public Properties 
        /// <summary>
        /// String representation of the value.
        /// </summary>
        public string ContentLabel { get { return _contentLabel; } set { _contentLabel = value; NotifyPropertyChanged("ContentLabel"); } }

        /// <summary>
        /// Overall visibility of the control's content.
        /// </summary>
        public Visibility ContentVisibility { get { return content.Visibility; } set { content.Visibility = value; } }

        /// <summary>
        /// Force the control to update its value even if it is not visible in the GUI.
        /// </summary>
        public bool ForceUpdateEvenIfNotVisible { get { return _forceUpdateEvenIfNotVisible; } set { _forceUpdateEvenIfNotVisible = value; } }
        #endregion

        /// <summary>
        /// Private variable: is the control disposed?
        /// </summary>
        private bool _disposed = false;

        private string _unit = "";

        private bool _forceUpdateEvenIfNotVisible = false;
        /// <summary>
        /// Default constructor.
        /// </summary>
        public LabelControl() : base()
        {
            InitializeComponent();

            // This timer is replaced by SetRefreshTime and never started here, so without a
            // refresh time the label updates only from device callbacks.
            _timer = new System.Windows.Forms.Timer();
            ContentLabel = "";

            //setup background worker to allow update in different thread. required because update causes
            //callback to spinnaker which fires this function causing recursion and messes up GAPI
            _updateWorker = new BackgroundWorker();
            _updateWorker.DoWork += new DoWorkEventHandler(_updateWorker_DoWork);
            _updateWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_updateWorker_RunWorkerCompleted);

            //track when we polled the spinnaker to avoid flooding it with poll requests
            lastPollTime = DateTime.Now;

        
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="originalControl"></param>
        internal LabelControl(LabelControl originalControl) : base()
        {
            InitializeComponent();

            _timer = new System.Windows.Forms.Timer();
            ContentLabel = "";

            //setup background worker to allow update in different thread. required because update causes
            //callback to spinnaker which fires this function causing recursion and messes up GAPI
            _updateWorker = new BackgroundWorker();
            _updateWorker.DoWork += new DoWorkEventHandler(_updateWorker_DoWork);
            _updateWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_updateWorker_RunWorkerCompleted);

            //copy settings
            SetMapper(originalControl.GetMapper());
            // Connect must come after the mapper is set, because the first value shown is
            // formatted through the mapper.
            Connect(originalControl.NodeMap, originalControl.GetNodeToControl(), originalControl.GetControlNameLabel());
            SetNameLabelBoldness(originalControl.NameLabelBoldness);
            SetVisibility(originalControl.GetVisibility());
            SetControlID(originalControl.GetControlID());
            SetMin(originalControl.GetMin());
            SetMax(originalControl.GetMax());
            SetControlNameLabel(originalControl.ControlNameLabel);
            SetNameLabelVisibility(originalControl.NameLabelVisibility);
            SetNameLabelBoldness(originalControl.GetNameLabelBoldness());

            // A tooltip that cannot be copied does not stop the rest of the copy.
            try
            {
                SetToolTip(originalControl.GetToolTip());
            }
            catch (Exception) { }


            SetMaximumControlSize(originalControl.GetMaximumControlSize());
            SetMinimumControlSize(originalControl.GetMinimumControlSize());
            SetControlHeight(originalControl.GetControlHeight());
            SetControlWidth(originalControl.GetControlWidth());
            // This starts a polling timer in the copy when the original's refresh time is above
            // zero.
            SetRefreshTime(originalControl.GetRefreshTime());
            SetMargin(originalControl.GetMargin());

            //labels only
            ContentVisibility = originalControl.ContentVisibility;
        }

        /// <summary>
        /// Clean up after being disposed.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Disconnect runs only on the first dispose, so callbacks are detached once. The base
            // dispose still runs every time.
            if (!_disposed)
            {
                Disconnect();
                _disposed = true;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Set refresh time used by this control, in ms.
        /// </summary>
        /// <param name="seconds"></param>
        public override void SetRefreshTime(int seconds)
        {
            // The value is used directly as the timer interval in milliseconds, even though the
            // parameter is named seconds. Zero or a negative value starts no timer.
            _refreshTime = seconds;

            //0 indicates no polling.
            if (_refreshTime > 0)
            {
                try
                {
                    // A new timer is made on every call. Any timer from an earlier call keeps
                    // running with its own Tick handler.
                    _timer = new System.Windows.Forms.Timer();
                    _timer.Interval = _refreshTime;
                    _timer.Tick += timer_Tick;
                    _timer.Start();
                }
                catch (Exception) { }//some controls may not require this	// Windows Forms timer 
            }
        }

        /// <summary>
        /// Connect the control to a node.
        /// </summary>
        /// <param name="nodemap"></param>
        /// <param name="nodename"></param>
        /// <param name="namelabel"></param>
        public override void Connect(INodeMap nodemap, string nodename, string namelabel = "")
        {
            // A null node map or an empty node name makes this a plain caption: the name label is
            // shown and the value column is hidden.
            if (nodemap != null && nodename != null && nodename.Length > 0)
            {
                // Serial number and model name are looked up only once. They are used to prefix
                // log messages.
                if (String.IsNullOrWhiteSpace(_serialNumber))
                    _serialNumber = RetrieveSerialNumber(nodemap);

                if (String.IsNullOrWhiteSpace(_deviceModelName))
                    _deviceModelName = RetrieveModelName(nodemap);

                //get node and nodemap
                try
                {
                    _node = nodemap.GetNode<IValue>(nodename);

                    if (_node == null)
                    {
                        _featureAvailable = false;
                        // Thrown only to reach the catch below, which logs the problem; _node
                        // stays null, so the else branch marks the feature unavailable.
                        throw new System.Exception("Feature not found");
                    }

                    _nodeMap = nodemap;
                    _propertyToControl = nodename;
                }
                catch (Exception ee)
                {
                    log.Debug(String.Format("{0}Problem accessing {1}.", FormattedSerialNumber, nodename), ee);
                }


                if (_node != null)
                {
                    try
                    {
                        // _initializing stays set while the first value is read and the tooltip is
                        // applied, and finally always clears it, even if that setup throws.
                        _initializing = true;
                        _nodeType = _node.GetType();
                        RegisterGeniCamCallback(nodemap, nodename, _node);

                        //get start value as well as unit info
                        UpdateLabelDisplay(nodemap, nodename, _node);

                        SetToolTip(_node.ToolTip.ToString());
                        _featureAvailable = _node.IsImplemented;
                    }
                    catch (Exception e)
                    {
                        log.Debug(string.Format("{1}Problem accessing {0} node.", _propertyToControl, FormattedSerialNumber), e);
                        // The original exception is logged at debug level, and the caller gets a
                        // new exception that names only the node.
                        throw new Exception(string.Format("Problem accessing {0} node", _propertyToControl));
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
            else
            {
                //generic label
                ControlNameLabel = namelabel;
                SetControlNameLabel(_controlNameLabel);
                content.Visibility = Visibility.Hidden;
                //this is a manufactured feature
                _featureAvailable = true;
            }

        }

        /// <summary>
        /// Disconnect from node map.
        /// </summary>
        public override void Disconnect()
        {
            //attempt to unregister genicam callback
            try
            {
                // If this call throws, the fields below are not cleared. The catch hides that, so
                // the node references may stay set after a failed disconnect.
                UnregisterGeniCamCallback(NodeMap, PropertyToControl, _node);
                _node = null;
                _floatNode = null;
                _integerNode = null;
                _boolNode = null;
                _mapper = null;
                _nodeMap = null;
                base.Disconnect();
            }
            catch(Exception ) { }
        }

        /// <summary>
        /// Unregister GenICam callback.
        /// </summary>
        /// <param name="nodemap"></param>
        /// <param name="nodename"></param>
        /// <param name="node"></param>
        private void UnregisterGeniCamCallback(INodeMap nodemap, String nodename, IValue node)
        {
            if (nodemap == null || node == null)
                return;

            //get node type
            Type nodetype = node.GetType();

            // Each branch also needs the typed node field set and a registration done, so
            // detaching never removes a handler that was not added. IntReg nodes are registered as
            // integers, but only Integer is checked here, so an IntReg handler is not detached by
            // this method.
            if (nodetype == typeof(SpinnakerNET.GenApi.Float) && _floatNode != null && _callbackRegistered)
            {
                _floatNode.Updated -= new NodeEventHandler(LabelControlNode_Updated);
            }
            else if (nodetype == typeof(SpinnakerNET.GenApi.Integer) && _integerNode != null && _callbackRegistered)
            {
                _integerNode.Updated -= new NodeEventHandler(LabelControlNode_Updated);
            }
            else if (nodetype == typeof(SpinnakerNET.GenApi.BoolNode) && _boolNode != null && _callbackRegistered)
            {
                _boolNode.Updated -= new NodeEventHandler(LabelControlNode_Updated);
            }
            else if (nodetype == typeof(SpinnakerNET.GenApi.Enumeration) && _enumNode != null && _callbackRegistered)
            {
                _enumNode.Updated -= new NodeEventHandler(LabelControlNode_Updated);
            }
            else if (nodetype == typeof(SpinnakerNET.GenApi.StringNode) && _stringNode != null && _callbackRegistered)
            {
                _stringNode.Updated -= new NodeEventHandler(LabelControlNode_Updated);
            }
        }

        /// <summary>
        /// REgister GenICam callback.
        /// </summary>
        /// <param name="nodemap"></param>
        /// <param name="nodename"></param>
        /// <param name="node"></param>
        private void RegisterGeniCamCallback(INodeMap nodemap, String nodename, IValue node)
        {
            //get node type
            Type nodetype = node.GetType();

            // The typed node field is set here before UpdateLabelDisplay runs. That lets
            // UpdateLabelDisplay reuse it instead of looking the node up again.
            if (nodetype == typeof(SpinnakerNET.GenApi.Float))
            {
                _floatNode = nodemap.GetNode<IFloat>(nodename);
                _floatNode.Updated += new NodeEventHandler(LabelControlNode_Updated);
            }
            else if (nodetype == typeof(SpinnakerNET.GenApi.Integer) || nodetype == typeof(SpinnakerNET.GenApi.IntReg))
            {
                _integerNode = nodemap.GetNode<IInteger>(nodename);
                _integerNode.Updated += new NodeEventHandler(LabelControlNode_Updated);
            }
            else if (nodetype == typeof(SpinnakerNET.GenApi.BoolNode))
            {
                _boolNode = nodemap.GetNode<IBool>(nodename);
                _boolNode.Updated += new NodeEventHandler(LabelControlNode_Updated);
            }
            else if (nodetype == typeof(SpinnakerNET.GenApi.Enumeration))
            {
                _enumNode = nodemap.GetNode<SpinnakerNET.GenApi.Enumeration>(nodename);
                _enumNode.Updated += new NodeEventHandler(LabelControlNode_Updated);
            }
            else if (nodetype == typeof(SpinnakerNET.GenApi.StringNode))
            {
                _stringNode = nodemap.GetNode<SpinnakerNET.GenApi.StringNode>(nodename);
                _stringNode.Updated += new NodeEventHandler(LabelControlNode_Updated);
            }

            // The flag is set even if the node type matched no branch and no handler was added;
            // unregistering relies on the typed field being non-null as well.
            _callbackRegistered = true;
        }

        /// <summary>
        /// Return all controls that this one depends on.
        /// </summary>
        /// <returns></returns>
        internal override CameraControlCollection GetDependencyControls()
        {
            return null;
        }

        #region Events

        /// <summary>
        /// Timer event when we poll the node for new value.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer_Tick(object sender, System.EventArgs e)
        {
            Refresh();
        }


        /// <summary>
        /// Callback for node update.
        /// </summary>
        /// <param name="node"></param>
        private void LabelControlNode_Updated(INode node)
        {
            // The node map is cleared on Disconnect, so callbacks still in flight after a
            // disconnect do nothing.
            if (_nodeMap == null)
                return;
            //active or update in progress
            if (_updateWorker.IsBusy || _isUpdating)
                return;
            // Not visible and not forced to update, don't bother.
            if (!_forceUpdateEvenIfNotVisible && !this.IsVisible)
                return;
            //start to update value.
            _updateWorker.RunWorkerAsync(node);
        }

        /// <summary>
        /// Update label with new value and unit.
        /// </summary>
       /// <param name="nodemap"></param>
        /// <param name="nodename"></param>
        /// <param name="node"></param>
        private void UpdateLabelDisplay(INodeMap nodemap, String nodename, IValue node)
        {
            // Refresh can arrive before Connect succeeded; an unset map or empty name leaves the
            // label unchanged.
            if (nodemap == null || nodename.Length == 0)
            {
                return;
            }
            
            //get node type
            Type nodetype = node.GetType();
            if (nodetype == typeof(SpinnakerNET.GenApi.Float))
            {
                if (_floatNode == null)
                    _floatNode = nodemap.GetNode<IFloat>(nodename);

                SetControlNameLabel(_floatNode.DisplayName);

                // The unit is read before the readable check, so it stays current even while the
                // value cannot be shown.
                _unit = _floatNode.Unit;
                // A node that cannot be read keeps the last shown value instead of clearing the
                // label.
                if (!_floatNode.IsReadable)
               
                {
                    return;
                }
 
                string s = "";
                if (_mapper != null)
                {
                    s = _mapper.FormatNodeValueToString(_propertyToControl, "", DecimalPlaces);
                }
                else
                {
                    // Without a mapper the number is rounded to DecimalPlaces here. Integer and
                    // other nodes use a fixed 2 when a mapper is present.
                    s = NumericFormatter.FormatNumericToString(_floatNode.Value, DecimalPlaces);
                }
                // The unit goes after the value with one space, for example 12.50 ms. With no unit
                // the number is shown alone.
                ContentLabel = s + string.Format("{0}", _unit.Length > 0 ? " " + _unit : "");
            }
            else if (nodetype == typeof(SpinnakerNET.GenApi.Integer) || nodetype == typeof(SpinnakerNET.GenApi.IntReg))
            {
                if (_integerNode == null)
                    _integerNode = nodemap.GetNode<IInteger>(nodename);

                SetControlNameLabel(_integerNode.DisplayName);

                if (!_integerNode.IsReadable)
                    return;

                if(_mapper != null)                                                 
                    ContentLabel = _mapper.FormatNodeValueToString(_propertyToControl, "", 2);
                                    
                else                                    
                    ContentLabel = _integerNode.Value.ToString();
                
            }
            else
            {
                if (_node == null)
                    _node = _nodeMap.GetNode<IValue>(nodename);

                SetControlNameLabel(_node.DisplayName);

                if (!_node.IsReadable)
                {
                    return;
                }
                // For node types other than float and integer, the value is shown only through the
                // mapper. Without a mapper only the name label changes.
                if (_mapper != null)
                {
                    ContentLabel = _mapper.FormatNodeValueToString(_propertyToControl, "", 2);
                }
            }
        }

        /// <summary>
        /// Invalidate the node so that its value is updated instead of from cache
        /// </summary>
        public void InvalidateNode()
        {
            // The time starts at construction, so the first invalidate is skipped until one
            // polling interval has passed since the control was created.
            TimeSpan timeSinceLastPoll = DateTime.Now - lastPollTime;
            //to avoid saturating camera with poll requests only poll every so often
            if(_node != null)
            {
                // A PollingTime of -1 means the node gives no polling interval, so a 2000 ms gap
                // is used instead. With PollingTime 500, Invalidate runs at most once per 500 ms
                // no matter how often this is called.
                long pollingTime = _node.PollingTime == -1 ? 2000 : _node.PollingTime;
                // The comparison is strict, so a call exactly at the interval boundary still skips
                // the invalidate. lastPollTime only moves forward when an invalidate is actually
                // sent.
                if (timeSinceLastPoll.TotalMilliseconds > pollingTime)
                {
                    _node.Invalidate();
                    lastPollTime = DateTime.Now;
                }
            }            
        }

        /// <summary>
        /// Refresh value of node from GenICam.
        /// </summary>
        public override void Refresh()
        {
            try
            {
                _initializing = true;

                UpdateLabelDisplay(_nodeMap, _propertyToControl, _node);
            }
            catch (Exception ee)
            {
                log.Warn(String.Format("{1}Problem retrieving new value from {0} node", _propertyToControl, FormattedSerialNumber), ee);
            }
            finally
            {
                _initializing = false;
            }
        }

        /// <summary>
        /// Function in background thread to update value. This is done so that control does not update
        /// recursively within eventhandler, which leads to problems with GenAPI
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _updateWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            //wait a little before updating to avoid CPU flooding
            System.Threading.Thread.Sleep(1000 / _maxRefreshRateHz);
            // DoWork only delays and hands the node back as the result; all reading of the node
            // and every control update happen in RunWorkerCompleted, on the thread that started
            // the worker.
            INode node = e.Argument as INode;
            e.Result = node;
        }

        /// <summary>
        /// Function executed after update worker has completed. Update label with new value.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        [System.Security.SecurityCritical]
        private void _updateWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            bool updated = false;
            if (e.Cancelled)
            {
                return;
            }
            // The control may have been disconnected while the worker slept, so the node map is
            // checked again before the node is touched.
            if(_nodeMap == null)
            {
                return;
            }
            try
            {
                _isUpdating = true;
                _initializing = true;
                INode node = e.Result as INode;
                // The status is built with two decimal places, matching the mapper formatting used
                // for integer and other nodes.
                NodeStatus status = new NodeStatus(node, _mapper, 2);

                // If reading the node status failed, the label and event are left as they were and
                // no listener is told.
                if (status.ExceptionObject != null)
                    return;

                String outputString = string.Format("Spinnaker Callback: Feature=\"{0}\"", status.NodeName);
                if (status.IsReadable)
                {
                    outputString += string.Format(", Value=\"{0}\"", status.CurrentValue);
                }

                LogNodeCallback(log, status.NodeName, outputString);

                if (ControlNameLabel != status.NodeDisplayName)
                {
                    SetControlNameLabel(status.NodeDisplayName);
                }

                if (_unit != status.Unit)
                {
                    _unit = status.Unit;
                }
                // The label is rebuilt only when the readable value string differs from the shown
                // text. For float nodes the shown text carries the unit, so the two will usually
                // differ and the label is rebuilt on most callbacks.
                if (status.IsReadable && this.ContentLabel != status.CurrentStringValue)
                {
                    UpdateLabelDisplay(_nodeMap, _propertyToControl, _node);
                    updated = true;
                }  

                // Listeners are notified even when the label text did not change.
                if (OnControlUpdated != null)
                    OnControlUpdated(status.CurrentNode);
            }
            catch (Exception ee)
            {
                log.Debug(string.Format("{1}Problem updating control for {0} node", _propertyToControl, FormattedSerialNumber), ee);
            }
            finally
            {
                // Both flags are cleared in finally so that an exception during the update does
                // not leave later callbacks blocked for good.
                _initializing = false;
                _isUpdating = false;
            }
          
            // This second refresh runs after the flags are cleared. When not on the dispatcher
            // thread it is queued at Background priority, so it runs after pending input and
            // rendering work.
            if (updated)
            {
                if (!this.Dispatcher.CheckAccess())
                {
                    this.Dispatcher.BeginInvoke((Action)(() =>
                    {
                        Refresh();
                    }), System.Windows.Threading.DispatcherPriority.Background);
                   
                    return;
                }
                Refresh();
            }
        }
        #endregion
    }

}
