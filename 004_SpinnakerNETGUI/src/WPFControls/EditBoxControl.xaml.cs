/*
 * A WPF edit box tied to one GenICam feature in a camera node map. Connect looks the node up by
 * name, picks a float, integer or string path from the node's runtime type, fills in the value,
 * range, unit and labels, and subscribes to the node's Updated event. A camera-side change goes
 * from Node_Updated to a BackgroundWorker that only waits to throttle the rate; its completion
 * handler then re-reads status and value on the UI thread and calls Refresh. A user edit goes the
 * other way: Return or loss of focus runs CheckValueBounds, then UpdateNodeValue writes the parsed
 * text to the node and reads it back. All of these paths share the flags _skipCallback,
 * _initializing and _isUpdating, which stop the control from reacting to changes it makes itself.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using SpinnakerNET;
using SpinnakerNET.GenApi;
using System.Windows.Input;
using log4net;
using log4net.Repository.Hierarchy;
using System.Windows.Threading;
using Image = System.Windows.Controls.Image;
using Microsoft.Win32;
using Visibility = System.Windows.Visibility;

namespace SpinnakerNET.GUI.WPFControls
{
    /// <summary>
    /// Interaction logic for EditBoxControl.xaml
    /// </summary>
    public sealed partial class EditBoxControl : BaseClass, IEditableObject
    {
        /// <summary>
        /// Class-wide logger for diagnostics. Every user write is also sent to the separate
        /// "Analytics" logger below through AnalyticsNodeUpdateAction.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(EditBoxControl));
        private static readonly ILog analytics = LogManager.GetLogger("Analytics");

        /// <summary>
        /// Generic handle found by Connect. Its runtime type is stored in _nodeType, and that type
        /// picks the float, integer or string branch in every method below.
        /// </summary>
        private IValue _node = null;
        /// <summary>
        /// Typed views of the same node. Which one gets filled depends on _nodeType, and each is
        /// looked up only once, when it is still null in UpdateControlValues. Connect also sets the
        /// float view.
        /// </summary>
        private IInteger _integerNode = null;
        private IFloat _floatNode = null;
        private IString _stringNode = null;

        /// <summary>
        /// Backing fields for the displayed range. They are reloaded from the node on each
        /// UpdateControlValues for float and integer nodes; only the integer branch sets
        /// _increment.
        /// </summary>
        private double _min;
        private double _max;
        private double _increment;
        private bool _integerDisplay = false;
        /// <summary>
        /// Text shown as the feature's value. It is set to "N/A" when the node can't be read, and
        /// it is compared as a string against the callback value to decide whether a refresh is
        /// needed.
        /// </summary>
        private string _currentValue;

        /// <summary>
        /// Set while this control itself reads or writes the node. Node_Updated and
        /// spinnerControl_ValueChanged return at once while it is true, so the control's own
        /// changes don't come back as new work.
        /// </summary>
        private bool _skipCallback = false;

        private bool _isEditboxEnabled;
        private bool _isEditboxReadOnly;
        private bool _isSpinnerControlEnabled;

        private bool _disposed = false;

        /// <summary>
        /// Last numeric text the box held, captured by BeginEdit and EndEdit and put back by
        /// CancelEdit. It stays 0 until the box has held text that parses as a double.
        /// </summary>
        private double _oldValue = 0;
        /// <summary>
        /// Runs one throttled callback at a time. While IsBusy is true, Node_Updated drops further
        /// callbacks instead of queueing them.
        /// </summary>
        private BackgroundWorker _updateWorker;
        /// <summary>
        /// Set by every TextChanged event and cleared at the end of LostFocus. It decides whether
        /// losing focus writes to the node; pressing Return writes either way.
        /// </summary>
        private bool _textChanged = false;

        // Spinner Control Variables and Properties
        private Integer _pAliasNode;
        /// <summary>
        /// Value of the integer alias node that drives the spinner. SyncSpinnerValue and the alias
        /// completion handler keep it in step with the camera.
        /// </summary>
        private long _spinnerValue;

        /// <summary>
        /// Stored spin button visibility. The getter of SpinButtonVisibility reports Hidden anyway
        /// unless an alias node is present.
        /// </summary>
        private Visibility _SpinButtonVisibility = Visibility.Hidden;
        /// <summary>
        /// Each enable or read-only property raises NotifyPropertyChanged with its own name, so
        /// bindings on the edit box and spinner pick up the new state.
        /// </summary>
        public bool IsEditboxEnabled
        {
            get
            {
                return _isEditboxEnabled;
            }
            set
            {
                _isEditboxEnabled = value;
                NotifyPropertyChanged("IsEditboxEnabled");
            }
        }

        public bool IsEditboxReadOnly
        {
            get
            {
                return _isEditboxReadOnly;
            }
            set
            {
                _isEditboxReadOnly = value;
                NotifyPropertyChanged("IsEditboxReadOnly");
            }
        }

        public bool IsSpinnerControlEnabled
        {
            get
            {
                return _isSpinnerControlEnabled;
            }
            set
            {
                _isSpinnerControlEnabled = value;
                NotifyPropertyChanged("IsSpinnerControlEnabled");
            }
        }

        public Visibility SpinButtonVisibility
        {
            get
            {
                // The buttons show only after Connect has found a readable Integer alias; without
                // one the getter reports Hidden whatever the setter stored.
                if (_pAliasNode != null)
                {
                    return _SpinButtonVisibility;
                }

                return Visibility.Hidden;
            }
            set
            {
                _SpinButtonVisibility = value;
                NotifyPropertyChanged("SpinButtonVisibility");
            }
        }

        public long SpinnerValue
        {
            get
            {
                return _spinnerValue;
            }
            set
            {
                _spinnerValue = value;
                NotifyPropertyChanged("SpinnerValue");
            }
        }

        public string CurrentValue
        {
            get
            {
                return _currentValue;
            }
            set
            {
                _currentValue = value;
                NotifyPropertyChanged("CurrentValue");
            }
        }

        public double Min
        {
            get
            {
                return _min;
            }
            set
            {
                _min = value;
                NotifyPropertyChanged("Min");
            }
        }

        public double Max
        {
            get
            {
                return _max;
            }
            set
            {
                _max = value;
                NotifyPropertyChanged("Max");
            }
        }

        public double Increment
        {
            get
            {
                return _increment;
            }
            set
            {
                _increment = value;
                NotifyPropertyChanged("Increment");
            }
        }

        /// <summary>
        /// Reads and writes the unit label's content directly. The getter returns the content
        /// converted with ToString.
        /// </summary>
        public string Unit
        {
            get
            {
                return unitLabel.Content.ToString();
            }
            set
            {
                unitLabel.Content = value;
            }
        }

        public Visibility UnitLabelVisibility
        {
            get
            {
                return unitLabel.Visibility;
            }
            set
            {
                unitLabel.Visibility = value;
            }
        }

        public Visibility EditBoxVisibility
        {
            get
            {
                return editbox.Visibility;
            }
            set
            {
                editbox.Visibility = value;
            }
        }

        /// <summary>
        /// Forwards to the base field. SetRefreshTime puts this value straight into a Forms Timer
        /// Interval, which counts milliseconds.
        /// </summary>
        public override int RefreshTime
        {
            get
            {
                return _refreshTime;
            }
            set
            {
                _refreshTime = value;
            }
        }

        public double MinEditBoxWidth
        {
            get
            {
                return editbox.MinWidth;
            }
            set
            {
                editbox.MinWidth = value;
            }
        }

        public double MaxEditBoxWidth
        {
            get
            {
                return editbox.MaxWidth;
            }
            set
            {
                editbox.MaxWidth = value;
            }
        }

        public EditBoxControl()
        {
            InitializeComponent();
            // The control is its own DataContext, so bindings in the XAML resolve against the
            // properties of this class.
            DataContext = this;
            _timer = new System.Windows.Forms.Timer();
            _updateWorker = new BackgroundWorker();
            _updateWorker.DoWork += new DoWorkEventHandler(_updateWorker_DoWork);
            // The worker's handlers are wired once here. Node_Updated starts the worker, and the
            // completion handler does the UI work.
            _updateWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_updateWorker_RunWorkerCompleted);
        }

        ~EditBoxControl()
        {
            // Unsubscribes from the node's Updated events and drops the node references when the
            // object is collected.
            Disconnect();
        }

        /// <summary>
        /// Makes a second control on the same node map and feature as an existing one. The mapper
        /// is copied before Connect because UpdateControlValues, run inside Connect, formats the
        /// value through _mapper. The display settings are copied after Connect, so they replace
        /// the label and range that Connect just read from the node.
        /// </summary>
        internal EditBoxControl(EditBoxControl originalControl)
        {
            InitializeComponent();
            DataContext = this;
            _timer = new System.Windows.Forms.Timer();
            _updateWorker = new BackgroundWorker();
            _updateWorker.DoWork += new DoWorkEventHandler(_updateWorker_DoWork);
            _updateWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_updateWorker_RunWorkerCompleted);

            SetMapper(originalControl.GetMapper());
            Connect(originalControl.NodeMap, originalControl.GetNodeToControl(), originalControl.GetControlNameLabel());
            this.SetNameLabelBoldness(originalControl.NameLabelBoldness);
            this.SetVisibility(originalControl.ControlVisibility);
            this.SetControlID(originalControl.ControlID);
            this.SetMin(originalControl.GetMin());
            this.SetMax(originalControl.GetMax());
            this.SetControlNameLabel(originalControl.ControlNameLabel);
            this.SetNameLabelVisibility(originalControl.NameLabelVisibility);
            this.SetNameLabelBoldness(originalControl.GetNameLabelBoldness());
            // A failure to read or apply the source tooltip is ignored, so the copy still ends up
            // with all the remaining settings.
            try
            {
                this.SetToolTip(originalControl.GetToolTip());
            }
            catch (Exception)
            {
            }
            this.SetMaximumControlSize(originalControl.GetMaximumControlSize());
            this.SetMinimumControlSize(originalControl.GetMinimumControlSize());
            this.SetControlHeight(originalControl.GetControlHeight());
            this.SetControlWidth(originalControl.GetControlWidth());
            this.SetRefreshTime(originalControl.GetRefreshTime());
            this.SetMargin(originalControl.GetMargin());
            this.UnitLabelVisibility = originalControl.UnitLabelVisibility;
            this.SetIntegerDisplay(originalControl.GetIntegerDisplay());
            this.MinEditBoxWidth = originalControl.MinEditBoxWidth;
            this.MaxEditBoxWidth = originalControl.MaxEditBoxWidth;
        }

        /// <summary>
        /// Guarded by _disposed, so Disconnect runs only on the first call, whether it comes from
        /// Dispose or from the finalizer path.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!this._disposed)
            {
                if (disposing)
                {
                }
                Disconnect();
                this._disposed = true;
            }
            base.Dispose(disposing);
        }

        public override void SetMin(double min)
        {
            Min = min;
        }

        public override void SetMax(double max)
        {
            Max = max;
        }

        public override void SetRefreshTime(int seconds)
        {
            RefreshTime = seconds;
            // Only a positive value starts a timer. Each tick calls Refresh, so with 500 the
            // control re-reads the node about twice a second; zero or a negative value leaves
            // periodic refresh off.
            if (_refreshTime > 0)
            {
                try
                {
                    _timer = new System.Windows.Forms.Timer();
                    _timer.Interval = _refreshTime;
                    _timer.Tick += new EventHandler(timer_Tick);
                    _timer.Start();
                }
                catch (Exception)
                {
                }
            }
        }

        public override void Refresh()
        {
            // Without a node map (never connected, or after Disconnect) there is nothing to read,
            // so the call does nothing.
            if (_nodeMap == null)
            {
                return;
            }
            try
            {
                // While _initializing is true, CheckValueBounds and UpdateNodeValue return false,
                // so text changes caused by redrawing can't be written back. The finally block
                // clears the flag even when reading throws.
                _initializing = true;
                UpdateControlValues(_nodeType, _nodeMap, PropertyToControl, ControlNameLabel);
                UpdateControlStatus();
            }
            catch (Exception)
            {
            }
            finally
            {
                _initializing = false;
            }
        }

        public void SetUnitLabel(string unitLabel)
        {
            Unit = unitLabel;
        }

        public void SetUnitLabelVisibility(Visibility visibility)
        {
            UnitLabelVisibility = visibility;
        }

        public void SetEditBoxVisibility(Visibility visibility)
        {
            editbox.Visibility = visibility;
        }


        public override double GetMin()
        {
            return _min;
        }

        public override double GetMax()
        {
            return _max;
        }

        public void SetIntegerDisplay(bool status)
        {
            _integerDisplay = status;
        }

        public bool GetIntegerDisplay()
        {
            return _integerDisplay;
        }

        /// <summary>
        /// Stores the name and map before anything else, even when the map is null or the name
        /// empty; in that case the lookup below is skipped. Failures surface as exceptions with a
        /// generic message, and the details go to the log.
        /// </summary>
        public override void Connect(INodeMap nodemap, string nodename, string label = "")
        {
            _propertyToControl = nodename;
            _nodeMap = nodemap;

            if ((nodemap != null) && (nodename.Length > 0))
            {
                // The serial number and model name are fetched only when still blank, so a
                // reconnect keeps the first values, which prefix log lines.
                if (string.IsNullOrWhiteSpace(_serialNumber))
                {
                    _serialNumber = RetrieveSerialNumber(nodemap);
                }

                if (string.IsNullOrWhiteSpace(_deviceModelName))
                {
                    _deviceModelName = RetrieveModelName(nodemap);
                }

                try
                {
                    _node = nodemap.GetNode<IValue>(nodename);

                    // A missing node is turned into an exception here, so the catch below handles
                    // it like any other lookup failure: it marks the feature unavailable, disables
                    // the control and rethrows.
                    if (_node == null)
                    {
                        throw new Exception("Feature not found");
                    }

                    _nodeType = _node.GetType();
                    this.SetToolTip(_node.ToolTip.ToString());
                    _featureAvailable = _node.IsImplemented;
                }
                catch (Exception ex)
                {
                    _featureAvailable = false;

                    UpdateControlStatus();

                    log.Debug($"{FormattedSerialNumber}Problem fetching {PropertyToControl} feature.", ex);
                    throw new Exception($"Problem connecting to {PropertyToControl}!");
                }
            }

            // The rest of the set-up runs with _initializing set, so filling the box isn't
            // mistaken for a user edit.
            _initializing = true;
            try
            {

                // The spinner is offered only for Float features whose alias is a readable Integer
                // node. Its value, step and range are copied from that alias, and the ValueChanged
                // handler is attached only in that case.
                if (_nodeType == typeof(Float))
                {
                    _floatNode = _node as IFloat;
                    if ((_floatNode.Alias != null) && (_floatNode.Alias).GetType() == typeof(Integer) && (_floatNode.Alias.IsReadable))
                    {
                        _pAliasNode = _floatNode.Alias as Integer;
                        SpinButtonVisibility = Visibility.Visible;
                        spinnerControl.Value = _pAliasNode.Value;
                        spinnerControl.Change = _pAliasNode.Increment;
                        spinnerControl.Maximum = _pAliasNode.Max;
                        spinnerControl.Minimum = _pAliasNode.Min;
                        spinnerControl.ValueChanged += spinnerControl_ValueChanged;
                    }
                    else
                    {
                        SpinButtonVisibility = Visibility.Hidden;
                    }
                }
                else
                {
                    SpinButtonVisibility = Visibility.Hidden;
                }

                // Reads the value first, then sets the enable state, then subscribes to node
                // updates, so the typed node that RegisterGenICamCallbacks needs has already been
                // looked up by UpdateControlValues.
                UpdateControlValues(_nodeType, _nodeMap, _propertyToControl, label);
                UpdateControlStatus();
                RegisterGenICamCallbacks();

                _featureAvailable = _node.IsImplemented;
            }
            catch (Exception ex)
            {
                log.Error($"{FormattedSerialNumber}Problem accessing {_propertyToControl} node.", ex);
                throw new Exception($"Problem accessing {_propertyToControl} node. {ex.Message}");
            }
            finally
            {
                _initializing = false;
            }
        }

        /// <summary>
        /// Removes Node_Updated from whichever typed node exists, provided a subscription was made.
        /// Errors while detaching are ignored so that clearing the references always happens. After
        /// _nodeMap is null, later callbacks, worker completions and Refresh calls return early.
        /// </summary>
        public override void Disconnect()
        {
            try
            {
                if (_floatNode != null)
                {
                    if (_callbackRegistered)
                    {
                        _floatNode.Updated -= Node_Updated;
                    }
                }

                if (_integerNode != null)
                {
                    if (_callbackRegistered)
                    {
                        _integerNode.Updated -= Node_Updated;
                    }
                }

                if (_stringNode != null)
                {
                    if (_callbackRegistered)
                    {
                        _stringNode.Updated -= Node_Updated;
                    }
                }
            }
            catch (Exception)
            {
            }

            _mapper = null;
            _node = null;
            _integerNode = null;
            _floatNode = null;
            _stringNode = null;
            _pAliasNode = null;
            _nodeMap = null;

            base.Disconnect();
        }

        /// <summary>
        /// Subscribes only the typed node that matches _nodeType and is already set.
        /// _callbackRegistered becomes true either way, and Disconnect checks it before detaching.
        /// </summary>
        private void RegisterGenICamCallbacks()
        {
            if (_nodeType == typeof(Float))
            {
                if (_floatNode != null)
                {
                    _floatNode.Updated += Node_Updated;
                }
            }
            if ((_nodeType == typeof(Integer)) || (_nodeType == typeof(IntReg)))
            {
                if (_integerNode != null)
                {
                    _integerNode.Updated += Node_Updated;
                }
            }
            if ((_nodeType == typeof(StringNode)) || (_nodeType == typeof(StringReg)))
            {
                if (_stringNode != null)
                {
                    _stringNode.Updated += Node_Updated;
                }
            }
            _callbackRegistered = true;
        }

        /// <summary>
        /// These attributes let the catch below also see corrupted-state exceptions coming from
        /// native calls during the UI update, under the .NET Framework rules for that attribute.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        [System.Security.SecurityCritical]
        private void _updateWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // This method will run on the main thread.
            bool refreshNeeded = false;

            if (e.Cancelled)
            {
                // The user canceled the operation.
                return;
            }
            else
            {
                // A disconnect between the callback and completion makes the result meaningless,
                // so it is discarded.
                if (_nodeMap == null)
                {
                    return;
                }

                try
                {
                    // Runs synchronously on the UI thread. _isUpdating and _skipCallback are set
                    // first, so Node_Updated drops new callbacks while this pass runs.
                    Dispatcher.Invoke(() =>
                    {
                        _isUpdating = true;
                        _initializing = true;
                        _skipCallback = true;

                        // The node passed from DoWork, unchanged.
                        INode pNode = e.Result as INode;
                        NodeStatus nodeStatus;
                        try
                        {
                            // With SkipApiExceptions, an API failure is recorded in
                            // ExceptionObject rather than thrown. Either way the pass ends
                            // quietly, and the finally block below still resets the flags.
                            nodeStatus = new NodeStatus(pNode, null, NodeHandling.SkipApiExceptions);
                            if (nodeStatus.ExceptionObject != null) { return; }
                        }
                        catch (Exception)
                        {
                            return;
                        }

                        string debugMessage = $"Spinnaker Callback: Feature=\"{nodeStatus.NodeName}\"";
                        if (nodeStatus.IsReadable)
                        {
                            debugMessage += $", Value=\"{ nodeStatus.CurrentStringValue}\"";
                        }
                        LogNodeCallback(log, nodeStatus.NodeName, debugMessage);

                        // The name label follows the node's current display name when that name
                        // changes.
                        if (_controlNameLabel != nodeStatus.NodeDisplayName)
                        {
                            SetControlNameLabel(nodeStatus.NodeDisplayName);
                        }

                        // While the user is typing in an editable box, the shown value isn't
                        // overwritten.
                        bool skipUpdate = (editbox.IsFocused) && (IsEditable);

                        // Get current value for readable nodes
                        if ((nodeStatus.IsReadable) && (!skipUpdate) && (CurrentValue != nodeStatus.CurrentStringValue))
                        {
                            IsEditboxReadOnly = false;
                            IsEditboxEnabled = true;
                            IsSpinnerControlEnabled = true;
                            CurrentValue = nodeStatus.CurrentStringValue;
                            refreshNeeded = true;
                        }

                        // Also catches the case where the values differ but the node isn't
                        // readable, so a Refresh still runs and shows "N/A" or the latest state.
                        if ((!skipUpdate) && (CurrentValue != nodeStatus.CurrentStringValue))
                        {
                            refreshNeeded = true;
                        }

                        // Check if node is available
                        if (!nodeStatus.IsAvailable)
                        {
                            IsEditable = false;
                            IsEditboxEnabled = false;
                            IsSpinnerControlEnabled = false;
                        }

                        // Check if node is readonly
                        if (!nodeStatus.IsWritable)
                        {
                            IsEditboxReadOnly = true;
                            IsSpinnerControlEnabled = false;
                            IsEditable = false;
                        }
                        else
                        {
                            IsEditable = true;
                            IsEditboxReadOnly = false;
                            IsEditboxEnabled = true;
                            IsSpinnerControlEnabled = true;
                            refreshNeeded = true;
                        }
                    });
                }
                catch (Exception ex)
                {
                    log.Debug($"{FormattedSerialNumber}Problem updating control for {_propertyToControl} node", ex);
                }
                finally
                {
                    // Resume acquiring callbacks regardless of outcome.
                    _initializing = false;
                    _skipCallback = false;
                    _isUpdating = false;
                }

                // Refresh control value only when value has changed.
                if (!refreshNeeded) { return; }

                // If this completion is running off the UI thread, Refresh is queued at Background
                // priority; on the UI thread it runs at once.
                if (!Dispatcher.CheckAccess())
                {
                    Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() =>
                    {
                        Refresh();
                    }), null);
                }
                else
                {
                    Refresh();
                }
            }
        }

        private void _updateWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Waits only to limit the update rate; the node is passed through unchanged. The
            // division is integer division, so with _maxRefreshRateHz of 10 the wait is 100 ms,
            // and with 3 it is 333 ms.
            System.Threading.Thread.Sleep(1000 / _maxRefreshRateHz);
            INode pNode = e.Argument as INode;
            e.Result = pNode;
        }

        /// <summary>
        /// Callbacks are dropped rather than queued when the control is writing, disconnected, busy
        /// or hidden. The next callback or a timer Refresh then picks up the latest value.
        /// </summary>
        private void Node_Updated(INode node)
        {
            // Do not accept camera nodemap callbacks, if we are not ready to accept them.
            if (_skipCallback) { return; }

            // Check if we can accept camera nodemap callbacks.
            if (_nodeMap == null) { return; }

            // Do not acquire anymore callbacks until we are done processing the current one.
            if ((_updateWorker.IsBusy) || (_isUpdating)) { return; }

            if (!IsVisible)
            {
                // When the control is NOT visible, the UI thread is often busy.
                return;
            }

            _updateWorker.RunWorkerAsync(node);
        }

        private void editbox_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // A double click selects all the text and is marked handled, which stops the default
            // word selection. Every click records the current numeric value through BeginEdit.
            if (e.ClickCount == 2)
            {
                e.Handled = true;
                editbox.SelectAll();
            }

            BeginEdit();
        }

        /// <summary>
        /// Fetches the node again by name and sets the enable, edit and read-only flags from its
        /// availability and writability. An exception leaves the flags as they were.
        /// </summary>
        private void UpdateControlStatus()
        {
            if (_nodeMap == null)
            {
                IsEditable = false;
                IsEditboxEnabled = false;
                IsSpinnerControlEnabled = false;
                return;
            }
            try
            {
                IValue node = _nodeMap.GetNode<IValue>(_propertyToControl);

                // Check if node is available
                if ((node == null) || (!node.IsAvailable))
                {
                    IsEditable = false;
                    IsEditboxEnabled = false;
                    IsSpinnerControlEnabled = false;
                    return;
                }
                // Check if node is readonly
                if (!node.IsWritable)
                {
                    IsEditboxReadOnly = true;
                    IsSpinnerControlEnabled = false;
                    IsEditable = false;
                    return;
                }
                else
                {
                    IsEditable = true;
                    IsEditboxReadOnly = false;
                    IsSpinnerControlEnabled = true;
                    IsEditboxEnabled = true;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns early while the user is typing in an editable box, so a refresh can't overwrite
        /// unfinished input. Each branch sets _skipCallback while it reads the node, and the
        /// matching finally block clears it.
        /// </summary>
        private void UpdateControlValues(Type type, INodeMap nodemap, string nodename, string namelabel = "")
        {
            if (editbox.IsFocused && IsEditable)
            {
                return;
            }
            if (type == typeof(Float))
            {
                try
                {
                    _skipCallback = true;
                    // The typed node is fetched once and reused after that; Disconnect clears it.
                    if (_floatNode == null)
                    {
                        _floatNode = nodemap.GetNode<IFloat>(nodename);
                    }

                    if (_floatNode.IsReadable)
                    {
                        Min = _floatNode.Min;
                        Max = _floatNode.Max;

                        // With a mapper, the text comes from the mapper's formatting, limited to
                        // DecimalPlaces. Without one, the raw value is formatted with
                        // DecimalPlaces by NumericFormatter.
                        if (_mapper != null)
                        {
                            CurrentValue = _mapper.FormatNodeValueToString(_propertyToControl, "", DecimalPlaces);
                        }
                        else
                        {
                            CurrentValue = NumericFormatter.FormatNumericToString(_floatNode.Value, DecimalPlaces);
                        }
                    }
                    else
                    {
                        CurrentValue = "N/A";
                    }

                    // An explicit label passed in wins over the node's display name; an empty
                    // string means the display name is used.
                    ControlNameLabel = namelabel.Length == 0 ? _floatNode.DisplayName : namelabel;
                    Unit = _floatNode.Unit;
                    // Keeps the spinner showing the alias node's value whenever the float value is
                    // redrawn.
                    SyncSpinnerValue();

                    nameLabel.ToolTip = _floatNode.ToolTip;
                    try
                    {
                        // G5 keeps five significant digits. For example, a Max of 1234567 shows as
                        // "1.2346E+06", and a Min of 0.5 shows as "0.5".
                        editbox.ToolTip = $"Min: {Min.ToString("G5")}, Max: {Max.ToString("G5")}";
                    }
                    catch (Exception ex)
                    {
                        log.Debug($"{FormattedSerialNumber}{_propertyToControl} - Problem updating tooltip. {ex.Message}");
                    }
                }
                catch (Exception ex)
                {
                    log.Warn($"{FormattedSerialNumber}{_propertyToControl} - Problem retrieving node value. {ex.Message}");
                }
                finally
                {
                    _skipCallback = false;
                }
            }
            else if ((type == typeof(StringNode)) || (type == typeof(StringReg)))
            {
                try
                {
                    _skipCallback = true;
                    if (_stringNode == null)
                    {
                        _stringNode = nodemap.GetNode<IString>(nodename);
                    }

                    if (_stringNode.IsReadable)
                    {
                        if (_mapper != null)
                        {
                            // String nodes carry no range, so the box tooltip is the node's own
                            // tooltip instead of Min and Max.
                            CurrentValue = _mapper.FormatNodeValueToString(_propertyToControl);
                        }
                        else
                        {
                            CurrentValue = _stringNode.Value.ToString();
                        }
                    }
                    else
                    {
                        CurrentValue = "N/A";
                    }
                    ControlNameLabel = namelabel.Length == 0 ? _stringNode.DisplayName : namelabel;
                    nameLabel.ToolTip = _stringNode.ToolTip;

                    try
                    {
                        editbox.ToolTip = _stringNode.ToolTip;
                    }
                    catch (Exception ex)
                    {
                        log.Debug($"{FormattedSerialNumber}{_propertyToControl} - Problem updating tooltip. {ex.Message}");
                    }
                }
                catch (Exception ex)
                {
                    log.Warn($"{FormattedSerialNumber}{_propertyToControl} - Problem retrieving node value. {ex.Message}");
                }
                finally
                {
                    _skipCallback = false;
                }
            }
            else if ((type == typeof(Integer)) || (type == typeof(IntReg)))
            {
                try
                {
                    _skipCallback = true;
                    if (_integerNode == null)
                    {
                        _integerNode = nodemap.GetNode<IInteger>(nodename);
                    }

                    if (_integerNode.IsReadable)
                    {
                        Min = _integerNode.Min;
                        Max = _integerNode.Max;
                        // Only the integer branch loads Increment. The mapper gets the node type
                        // and map so it can format integer values.
                        Increment = _integerNode.Increment;

                        if (_mapper != null)
                        {
                            CurrentValue = _mapper.FormatNodeValueToString(_propertyToControl, type, nodemap);
                        }
                        else
                        {
                            CurrentValue = _integerNode.Value.ToString();
                        }
                    }
                    else
                    {
                        CurrentValue = "N/A";
                    }

                    ControlNameLabel = namelabel.Length == 0 ? _integerNode.DisplayName : namelabel;
                    // The integer branch always clears the unit label.
                    Unit = string.Empty;
                    nameLabel.ToolTip = _integerNode.ToolTip;

                    try
                    {
                        editbox.ToolTip = $"Min: {Min.ToString("G5")}, Max: {Max.ToString("G5")}";
                    }
                    catch (Exception ex)
                    {
                        log.Debug($"{FormattedSerialNumber}{_propertyToControl} - Problem updating tooltip. {ex.Message}");
                    }
                }
                catch (Exception ex)
                {
                    log.Warn($"{FormattedSerialNumber}{_propertyToControl} - Problem retrieving node value. {ex.Message}");
                    // Returns after logging; the finally block still clears _skipCallback.
                    return;
                }
                finally
                {
                    _skipCallback = false;
                }
            }
            else
            {
                // Any other node type is only logged, and the box keeps whatever it showed before.
                log.Debug($"{FormattedSerialNumber}{_propertyToControl} - Unexpected control type!");
            }
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            try
            {
                // Errors from a timed refresh are swallowed, so one failed read doesn't end the
                // timer's ticks.
                Refresh();
            }
            catch (Exception)
            {
            }
        }

        private void editbox_GotFocus(object sender, RoutedEventArgs e)
        {
            // Selects all the text on focus so typing replaces it, and records the current number
            // in case the edit is cancelled.
            editbox.SelectAll();
            BeginEdit();
        }

        private void editbox_TextChanged(object sender, TextChangedEventArgs e)
        {
            _textChanged = true;
        }

        private void editbox_LostFocus(object sender, RoutedEventArgs e)
        {
            // A non-editable box never writes. It returns before _textChanged is cleared.
            if (!IsEditable) { return; }

            // In range: the new text becomes the value to restore later, and the node is written
            // only if the text actually changed; then the value and spinner are read back. Out of
            // range or unparsable: the last remembered number is put back.
            if (CheckValueBounds(editbox.Text))
            {
                EndEdit();
                if (_textChanged)
                {
                    UpdateNodeValue();
                    UpdateControlValues(_nodeType, _nodeMap, _propertyToControl, ControlNameLabel);
                    SyncSpinnerValue();
                }

                UnfocusControl(editbox);
            }
            else
            {
                CancelEdit();
                UnfocusControl(editbox);
            }
            _textChanged = false;
        }

        private void editbox_KeyDown(object sender, KeyEventArgs e)
        {
            // Return writes even when the text is unchanged, and reads back the value the camera
            // accepted. Escape only restores the remembered value and drops focus.
            if (e.Key == Key.Return)
            {
                if (CheckValueBounds(editbox.Text))
                {
                    EndEdit();
                    UpdateNodeValue();
                    UpdateControlValues(_nodeType, _nodeMap, _propertyToControl, ControlNameLabel);
                    UnfocusControl(editbox);
                    SyncSpinnerValue();
                }
                else
                {
                    CancelEdit();

                    UnfocusControl(editbox);
                }
            }
            else if (e.Key == Key.Escape)
            {
                CancelEdit();

                UnfocusControl(editbox);
            }

        }

        /// <summary>
        /// Only text that parses as a double updates _oldValue. Other text, such as a string
        /// feature's value, leaves the previous number in place.
        /// </summary>
        public void BeginEdit()
        {
            double dValue = 0;

            if (double.TryParse(editbox.Text, out dValue))
            {
                _oldValue = dValue;
            }
        }

        public void CancelEdit()
        {
            // Uses double's default ToString in the current culture, so 2.50 comes back as "2.5".
            editbox.Text = _oldValue.ToString();
        }

        public void EndEdit()
        {
            double dValue = 0;

            if (double.TryParse(editbox.Text, out dValue))
            {
                _oldValue = dValue;
            }
        }

        /// <summary>
        /// Returns false while _initializing is set. Only Integer and Float nodes are checked. Any
        /// other type, a null or unwritable typed node, or an exception inside the check gives
        /// true, and UpdateNodeValue then decides what to do.
        /// </summary>
        private bool CheckValueBounds(string input)
        {
            if (_initializing) { return false; }

            bool valueOk = true;

            if (_nodeType == typeof(Integer))
            {
                try
                {
                    if ((_integerNode != null) && (_integerNode.IsWritable))
                    {
                        string valueString;
                        if (_mapper != null)
                        {
                            valueString = _mapper.ConvertStringToNodeFormat(_propertyToControl, input);
                        }
                        else
                        {
                            valueString = input;
                        }

                        // Convert.ToInt64 with base 16 accepts an optional 0x or 0X prefix, so
                        // "0x1F" becomes "31" before the range test.
                        if (valueString.ToLower().Contains("0x"))
                        {
                            valueString = Convert.ToInt64(valueString, 16).ToString();
                        }
                        long newValue = 0;
                        // With Min 0 and Max 100, "150" fails the max test and "-1" fails the min
                        // test; each logs a warning and returns false.
                        if (long.TryParse(valueString, out newValue))
                        {
                            if (newValue < _integerNode.Min)
                            {
                                valueOk = false;
                                log.Warn($"{FormattedSerialNumber}{_propertyToControl} - {valueString} is below minimum range of {_integerNode.Min}.");
                            }
                            else if (newValue > _integerNode.Max)
                            {
                                valueOk = false;
                                log.Warn($"{FormattedSerialNumber}{_propertyToControl} - {valueString} is above maximum range of {_integerNode.Max}.");
                            }
                        }
                        else
                        {
                            valueOk = false;
                            log.Warn($"{FormattedSerialNumber}{_propertyToControl} - Invalid Input: {input}");
                        }
                    }
                }
                catch
                {
                }
            }
            else if (_nodeType == typeof(Float))
            {
                try
                {
                    if ((_floatNode != null) && (_floatNode.IsWritable))
                    {
                        string valueString;
                        if (_mapper != null)
                        {
                            valueString = _mapper.ConvertStringToNodeFormat(_propertyToControl, input);
                        }
                        else
                        {
                            valueString = input;
                        }

                        // The prefix is stripped, and the rest is read as a hexadecimal integer.
                        // Hex input for a float is therefore whole numbers only: "0x1A" becomes
                        // "26".
                        if (valueString.ToLower().Contains("0x"))
                        {
                            valueString = valueString.ToLower().Replace("0x", "");
                            valueString = Convert.ToInt64(valueString, 16).ToString();
                        }
                        double newValue = 0;
                        if (double.TryParse(valueString, out newValue))
                        {
                            if (newValue < _floatNode.Min)
                            {
                                valueOk = false;
                                log.Warn($"{FormattedSerialNumber}{_propertyToControl} - {valueString} is below minimum range of {_floatNode.Min}.");
                            }
                            else if (newValue > _floatNode.Max)
                            {
                                valueOk = false;
                                log.Warn($"{FormattedSerialNumber}{_propertyToControl} - {valueString} is above maximum range of {_floatNode.Max}.");
                            }
                        }
                        else
                        {
                            valueOk = false;
                            log.Warn($"{FormattedSerialNumber}{_propertyToControl} - Invalid Input: {input}");
                        }
                    }
                }
                catch (Exception)
                {
                }
            }

            return valueOk;
        }

        /// <summary>
        /// Writes the edit box text to the node and then reads the node back into CurrentValue, so
        /// the box shows what the camera kept. _skipCallback hides the Updated events the write
        /// itself causes. Returns false during initialization, when the node can't be written, or
        /// on an exception.
        /// </summary>
        private bool UpdateNodeValue()
        {
            if (_initializing) { return false; }

            bool status = true;

            if ((_nodeType == typeof(Integer)) || (_nodeType == typeof(IntReg)))
            {
                try
                {
                    _skipCallback = true;
                    if ((_integerNode != null) && (_integerNode.IsWritable))
                    {
                        string valueString = editbox.Text;
                        if (_mapper != null)
                        {
                            valueString = _mapper.ConvertStringToNodeFormat(_propertyToControl, valueString);
                        }

                        if (valueString.ToLower().Contains("0x"))
                        {
                            // As in CheckValueBounds, a base-16 conversion turns hex input such as
                            // "0xFF" into "255" before parsing.
                            valueString = Convert.ToInt64(valueString, 16).ToString();
                        }

                        long newValue = 0;
                        // Logging and analytics record the raw text the user typed, before the
                        // write is attempted.
                        LogNodeUpdateAction(log, _integerNode, editbox.Text);
                        AnalyticsNodeUpdateAction(analytics, _integerNode, editbox.Text);

                        if (long.TryParse(valueString, out newValue))
                        {
                            _integerNode.Value = newValue;
                        }
                        else
                        {
                            // On a parse failure the remembered number is shown, and the read-back
                            // below then replaces it with the node's present value.
                            CurrentValue = _oldValue.ToString();
                            log.Error($"Node {_propertyToControl}: can't convert string {valueString} to long");
                        }
                    }
                    else
                    {
                        status = false;
                    }

                    if (_mapper != null)
                    {
                        CurrentValue = _mapper.FormatNodeValueToString(_propertyToControl);
                    }
                    else
                    {
                        CurrentValue = _integerNode.Value.ToString();
                    }
                }
                catch (Exception ex)
                {
                    status = false;
                    // Dropping focus after a failure also lifts the focused-box guard in
                    // UpdateControlValues, so later refreshes can redraw the value.
                    UnfocusControl(this);
                    log.Error($"{FormattedSerialNumber}{_propertyToControl} - Problem updating node value. {ex.Message}");
                }
                finally
                {
                    _skipCallback = false;
                }
            }
            else if ((_nodeType == typeof(StringNode)) || (_nodeType == typeof(StringReg)))
            {
                try
                {
                    _skipCallback = true;
                    if ((_stringNode != null) && (_stringNode.IsWritable))
                    {
                        string valueString = editbox.Text;
                        if (_mapper != null)
                        {
                            valueString = _mapper.ConvertStringToNodeFormat(_propertyToControl, valueString);
                        }
                        LogNodeUpdateAction(log, _stringNode, editbox.Text);
                        AnalyticsNodeUpdateAction(analytics, _stringNode, editbox.Text);
                        // String nodes take the mapped text as it is, with no parsing or range
                        // check.
                        _stringNode.Value = valueString;

                        if (_mapper != null)
                        {
                            CurrentValue = _mapper.FormatNodeValueToString(_propertyToControl);
                        }
                        else
                        {
                            CurrentValue = _stringNode.Value.ToString();
                        }
                    }
                    else
                    {
                        log.Warn($"{FormattedSerialNumber}{_propertyToControl} node is currently not writable.");
                        status = false;
                    }
                }
                catch (Exception ex)
                {
                    status = false;
                    UnfocusControl(this);
                    log.Error($"{FormattedSerialNumber}{_propertyToControl} - Problem updating node value.", ex);
                }
                finally
                {
                    _skipCallback = false;
                }
            }
            else if (_nodeType == typeof(Float))
            {
                try
                {
                    _skipCallback = true;
                    if ((_floatNode != null) && (_floatNode.IsWritable))
                    {
                        string valueString;
                        // The 0x prefix is removed before the mapper runs. What remains is parsed
                        // as a decimal float, not converted from hex.
                        if (editbox.Text.ToLower().Contains("0x"))
                        {
                            valueString = editbox.Text.ToLower().Replace("0x", "");
                        }
                        else
                        {
                            valueString = editbox.Text;
                        }

                        if (_mapper != null)
                        {
                            valueString = _mapper.ConvertStringToNodeFormat(_propertyToControl, valueString);
                        }

                        float newValue = 0;
                        // Parsed as a 32-bit float, so for example 0.1 reaches the node as about
                        // 0.100000001 after widening.
                        if (float.TryParse(valueString, out newValue))
                        {
                            LogNodeUpdateAction(log, _floatNode, editbox.Text);
                            AnalyticsNodeUpdateAction(analytics, _floatNode, editbox.Text);
                            _floatNode.Value = newValue;
                        }
                        else
                        {
                            CurrentValue = _oldValue.ToString();
                            log.Error($"Node {_propertyToControl}: can't convert string {valueString} to long");
                        }

                        if (_mapper != null)
                        {
                            CurrentValue = _mapper.FormatNodeValueToString(_propertyToControl);
                        }
                        else
                        {
                            CurrentValue = _floatNode.Value.ToString();
                        }
                    }
                    else
                    {
                        log.Warn($"{FormattedSerialNumber}{_propertyToControl} node is currently not writable.");
                        status = false;
                    }
                }
                catch (Exception ex)
                {
                    status = false;
                    UnfocusControl(this);
                    log.Error($"{FormattedSerialNumber}{_propertyToControl} - Problem updating node value. {ex.Message}", ex);
                }
                finally
                {
                    _skipCallback = false;
                }
            }

            // Dependent controls are refreshed after every attempt to write, whatever the result,
            // so they reflect any change this write caused on the camera.
            if ((_dependencyControlList != null) && (_dependencyControlList.Count > 0))
            {
                _dependencyControlList.Refresh();
            }

            return status;
        }

        /// <summary>
        /// Switches rootLayout's Orientation, which arranges the control's content horizontally or
        /// vertically.
        /// </summary>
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

        public Orientation GetContetntOrientation()
        {
            return ContentOrientation;
        }

        // Spinner Control Methods

        private void SyncSpinnerValue()
        {
            // The handler is detached around the assignment, so a ValueChanged caused by syncing
            // isn't written back to the alias node. Nothing happens if there is no alias or it
            // can't be read.
            if ((_pAliasNode != null) && (_pAliasNode.IsReadable))
            {
                spinnerControl.ValueChanged -= spinnerControl_ValueChanged;
                SpinnerValue = _pAliasNode.Value;
                spinnerControl.ValueChanged += spinnerControl_ValueChanged;
            }
        }

        private void spinnerControl_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Marks the double click handled, so the spinner's default double-click handling
            // doesn't run.
            e.Handled = true;
        }

        private void spinnerControl_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Inrement spinnerControl manually, not being incremented by calling DoubleClick(sender, e)
            if (e.ClickCount == 2)
            {
                // On the second click of a double click, the event is handled and the step is
                // applied by hand. The spinner is first resynced to the camera, then stepped by
                // exactly 1 according to which rectangle was hit, so 5 becomes 6 on UpRect.
                e.Handled = true;
                var ctrl = e.OriginalSource;
                if ((ctrl != null) && (ctrl.GetType() == typeof(System.Windows.Shapes.Rectangle)))
                {
                    System.Windows.Shapes.Rectangle control = ctrl as System.Windows.Shapes.Rectangle;
                    if (control == null) { return; }

                    SyncSpinnerValue();

                    if (control.Name == "UpRect")
                    {
                        SpinnerValue++;
                    }
                    else if (control.Name == "DownRect")
                    {
                        SpinnerValue--;
                    }
                }
            }
        }

        /// <summary>
        /// Expects a NodeStatus as the worker result. It copies an Integer or IntReg alias value
        /// into SpinnerValue only when the value differs, with both flags set so the change isn't
        /// treated as a user action.
        /// </summary>
        private void _aliasNodeUpdateWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (_nodeMap == null) { return; }

            try
            {
                _skipCallback = true;
                _initializing = true;

                NodeStatus nodeStatus = (NodeStatus)e.Result;

                if (!nodeStatus.IsReadable) { return; }

                Type aliasNodeType = nodeStatus.NodeType;

                if ((aliasNodeType == typeof(Integer)) || (aliasNodeType == typeof(IntReg)))
                {
                    if (_spinnerValue != (long)nodeStatus.CurrentValue)
                    {
                        SpinnerValue = (long)nodeStatus.CurrentValue;
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                _skipCallback = false;
                _initializing = false;
            }
        }

        /// <summary>
        /// Writes the SpinnerValue property, not the event's new value, to the alias node when it
        /// is writable. Changes made while _skipCallback is set are ignored, and write failures are
        /// only logged.
        /// </summary>
        private void spinnerControl_ValueChanged(object sender, RoutedPropertyChangedEventArgs<decimal> e)
        {
            // Do not accept camera nodemap callbacks, if we are not ready to accept them.
            if (_skipCallback) { return; }

            if (_pAliasNode != null)
            {
                try
                {
                    if (_pAliasNode.IsWritable)
                    {
                        _pAliasNode.Value = SpinnerValue;
                    }
                }
                catch (Exception ex)
                {
                    log.Debug($"{FormattedSerialNumber}Problem updating pAlias \"{_pAliasNode.Name}\" for {_propertyToControl} node.", ex);
                }
            }
        }

        private void UnfocusControl(UIElement element)
        {
            // Clears logical focus in the element's focus scope and also clears keyboard focus, so
            // the edit box loses focus, lets go of selection and edit mode, and can be redrawn by
            // later refreshes.
            var focusScope = FocusManager.GetFocusScope(element);
            FocusManager.SetFocusedElement(focusScope, null);
            Keyboard.ClearFocus();
        }
    }
}
