/*
 * Binds one integer or float node from a camera node map to a WPF slider, an edit box and, for a
 * float node whose alias is a readable Integer node, an up/down spinner. Connect looks the node
 * up, fills Min, Max, Unit, the label and the current value through UpdateControlValues, sets
 * enabled states with UpdateControlStatus and subscribes node_Updated to the node's Updated event.
 * A device-side change starts a BackgroundWorker that waits 1000 / _maxRefreshRateHz milliseconds
 * and then, on the dispatcher thread, copies a fresh NodeStatus into the bound properties. User
 * edits flow the other way, through CheckValueBounds and UpdateNodeValue, which snaps integers to
 * the node increment and retries float writes. The flags _initializing, _skipCallback,
 * _dragStarted and _isUpdating are shared by all these paths so that values the control writes
 * itself are not treated as new user edits.
 */
using System;
using System.Linq;
using SpinnakerNET.GenApi;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.ComponentModel;
using Visibility = System.Windows.Visibility;

namespace SpinnakerNET.GUI.WPFControls {
    public sealed partial class SliderControl : BaseClass, IEditableObject {
        /// <summary>
        /// Diagnostic logger for this control type; node access failures, bound warnings and
        /// callback traces go here.
        /// </summary>
        static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(SliderControl));
        /// <summary>
        /// Separate logger named "Analytics" that receives AnalyticsNodeUpdateAction records when
        /// the user finishes a slider click, presses Enter in the edit box or clicks a spinner
        /// arrow.
        /// </summary>
        static readonly log4net.ILog analytics = log4net.LogManager.GetLogger("Analytics");
        #region Member Variables
        /// <summary>
        /// UpdateNodeValue's float path loops until a write stops throwing or this many attempts
        /// have thrown.
        /// </summary>
        private const int k_numOfRetried = 5; // The maximum number of attempts to update a single frame.

        //if only one is true, the other one is false
        //if both are false, the control doesn't have a name label
        bool _nameLabelOnTop = false;
        bool _nameLabelOnBottom = false;

        /// <summary>
        /// Untyped handle used for availability and writability checks and for log and analytics
        /// records; set in Connect and cleared in Disconnect.
        /// </summary>
        INode _node;
        /// <summary>
        /// UpdateControlValues fills this or _floatNode, according to _nodeType; the other one
        /// stays as it was.
        /// </summary>
        IInteger _integerNode;
        IFloat _floatNode;
        /// <summary>
        /// Non-null only when Connect found the float node's alias to be an available, readable
        /// node of exactly type Integer; its presence is what lets SpinButtonVisibility report
        /// anything other than Hidden.
        /// </summary>
        Integer _pAliasNode;

        /// <summary>
        /// True only when the node is both readable and available, as computed in
        /// UpdateControlValues and RunWorkerCompleted.
        /// </summary>
        bool _isNodeReadable = false;
        bool _disposed = false;
        /// <summary>
        /// Last edit-box text that parsed as a double, saved by BeginEdit and EndEdit and written
        /// back by CancelEdit.
        /// </summary>
        double _oldValue = 0.0;

        /// <summary>
        /// UpdateNodeValue sets the small step to the integer node's Increment and the large one to
        /// twice that, so an increment of 4 gives 4 and 8.
        /// </summary>
        double _smallIncrement = 1.0;
        double _largeIncrement = 1.0;

        /// <summary>
        /// Placeholder range 0 to 1 until a readable node supplies its own Min and Max.
        /// </summary>
        double _min = 0.0;
        double _max = 1.0;
        string _unit;

        /// <summary>
        /// Holds text of the form "Min: x, Max: y", both formatted with "G5".
        /// </summary>
        string _editBoxTooltip;

        bool _isEditboxEnabled;
        bool _isEditboxReadOnly;
        bool _isSpinnerControlEnabled;
        bool _isSliderBarEnabled;
        /// <summary>
        /// Mirror of the alias node's value; SyncSpinnerValue reads it in and
        /// spinnerControl_ValueChanged writes it out.
        /// </summary>
        long _spinnerValue;
        /// <summary>
        /// Stored value only; the SpinButtonVisibility getter returns Hidden regardless of this
        /// while _pAliasNode is null.
        /// </summary>
        Visibility _SpinButtonVisibility = Visibility.Hidden;

        /// <summary>
        /// Single worker that throttles node callbacks; node_Updated drops any callback that
        /// arrives while it is busy instead of queuing it.
        /// </summary>
        BackgroundWorker _updateWorker;
        /// <summary>
        /// Raised by RegisterGenICamCallbacks and lowered by Disconnect; the finalizer calls
        /// Disconnect only when it is not zero.
        /// </summary>
        int _counter = 0;

        /// <summary>
        /// Set by any user text change and cleared on LostFocus; LostFocus pushes the text into the
        /// slider only while it is true.
        /// </summary>
        Boolean _textChanged = false;
        /// <summary>
        /// True from the slider's DragStarted to DragCompleted; during that span ValueChanged does
        /// not write the node, node callbacks are ignored and timer refreshes are skipped.
        /// </summary>
        Boolean _dragStarted = false;
        Boolean _editStarted = false;
        /// <summary>
        /// Raised around every programmatic change of the slider, edit box or spinner so their
        /// change handlers and node_Updated return early instead of writing the value back to the
        /// node.
        /// </summary>
        Boolean _skipCallback = false;
        #endregion
        #region Properties

        /// <summary>
        /// Each of these setters stores the value and raises NotifyPropertyChanged with the
        /// property's own name; because the constructor sets DataContext to this control, bindings
        /// on these names pick up the change, so the string must match the property name exactly.
        /// </summary>
        public bool IsSliderBarEnabled {
            get { return _isSliderBarEnabled; }
            set {
                _isSliderBarEnabled = value;
                NotifyPropertyChanged("IsSliderBarEnabled");
            }
        }

        public bool IsEditboxEnabled {
            get { return _isEditboxEnabled; }
            set {
                _isEditboxEnabled = value;
                NotifyPropertyChanged("IsEditboxEnabled");
            }
        }

        public bool IsEditboxReadOnly {
            get { return _isEditboxReadOnly; }
            set {
                _isEditboxReadOnly = value;
                NotifyPropertyChanged("IsEditboxReadOnly");
            }
        }

        public bool IsSpinnerControlEnabled {
            get { return _isSpinnerControlEnabled; }
            set {
                _isSpinnerControlEnabled = value;
                NotifyPropertyChanged("IsSpinnerControlEnabled");
            }
        }

        /// <summary>
        /// The getter overrides the stored value with Hidden whenever there is no alias node, so
        /// setting Visible has no visible effect for integer nodes or for floats without an Integer
        /// alias.
        /// </summary>
        public Visibility SpinButtonVisibility {
            get {
                if (_pAliasNode == null)
                    return Visibility.Hidden;
                else {
                    return _SpinButtonVisibility;
                }
            }
            set {
                _SpinButtonVisibility = value;
                NotifyPropertyChanged("SpinButtonVisibility");
            }
        }

        /// <summary>
        /// The setter is private: the value is only derived from node state, in UpdateControlValues
        /// and RunWorkerCompleted.
        /// </summary>
        public bool IsNodeReadable {
            get { return _isNodeReadable; }
            private set {
                _isNodeReadable = value;
                NotifyPropertyChanged("IsNodeReadable");
            }
        }

        /// <summary>
        /// Backed by the ValueProperty dependency property instead of a field, so it can act as a
        /// WPF binding source and target and report changes without NotifyPropertyChanged.
        /// </summary>
        public double CurrentValue {
            get { return (double)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        /// <summary>
        /// Setting this notifies bindings; the write to the alias node happens only in
        /// spinnerControl_ValueChanged, which reads this property.
        /// </summary>
        public long SpinnerValue {
            get { return _spinnerValue; }
            set {
                _spinnerValue = value;
                // Inform the UI that a GenICam property has changed
                NotifyPropertyChanged("SpinnerValue");
            }
        }

        public string EditBoxTooltip {
            get { return _editBoxTooltip; }
            set {
                _editBoxTooltip = value;
                // Inform the UI that a GenICam property has changed
                NotifyPropertyChanged("EditBoxTooltip");
            }
        }

        /// <summary>
        /// Min and Max hold the range last read from the node; CheckValueBounds tests typed input
        /// against them inclusively, so with Min 0 and Max 100 both 0 and 100 pass and 101 fails.
        /// </summary>
        public double Min {
            get { return _min; }
            set {
                _min = value;
                // Inform the UI that a GenICam property has changed
                NotifyPropertyChanged("Min");
            }
        }

        public double Max {
            get { return _max; }
            set {
                _max = value;
                // Inform the UI that a GenICam property has changed
                NotifyPropertyChanged("Max");
            }
        }
        public double IncrementSmall {
            get { return _smallIncrement; }
            set {
                _smallIncrement = value;
                // Inform the UI that a GenICam property has changed
                NotifyPropertyChanged("IncrementSmall");
            }
        }

        public double IncrementLarge {
            get { return _largeIncrement; }
            set {
                _largeIncrement = value;
                // Inform the UI that a GenICam property has changed
                NotifyPropertyChanged("IncrementLarge");
            }
        }

        public string Unit {
            get { return _unit; }
            set {
                _unit = value;
                // Inform the UI that a GenICam property has changed
                NotifyPropertyChanged("Unit");
            }
        }
        #endregion
        #region Public Accessor Methods
        /// <summary>
        /// Setting true rebuilds the layout with the label above the controls; setting false leaves
        /// the layout as it is. If both this and NameLabelOnBottom are set true in turn, the later
        /// call decides the layout.
        /// </summary>
        public bool NameLabelOnTop {
            get { return _nameLabelOnTop; }
            set {
                _nameLabelOnTop = value;
                if (_nameLabelOnTop)
                    LabelAppearOnTop();
            }
        }
        public bool NameLabelOnBottom {
            get { return _nameLabelOnBottom; }
            set {
                _nameLabelOnBottom = value;
                if (_nameLabelOnBottom)
                    LabelAppearOnBottom();
            }
        }

        /// <summary>
        /// These pass-through properties read and write the named elements from the markup directly
        /// and raise no change notification.
        /// </summary>
        public Visibility UnitLabelVisibility {
            set { unitLabel.Visibility = value; }
            get { return unitLabel.Visibility; }
        }

        public Visibility EditBoxVisibility {
            set {
                editbox.Visibility = value;
            }
            get {
                return editbox.Visibility;
            }
        }

        public Visibility SliderVisibility {
            set { sliderbar.Visibility = value; }
            get { return sliderbar.Visibility; }
        }

        public double MinLabelWidth {
            get { return nameLabel.MinWidth; }
            set { nameLabel.MinWidth = value; }
        }

        public double MaxLabelWidth {
            get { return nameLabel.MaxWidth; }
            set { nameLabel.MaxWidth = value; }
        }

        /// <summary>
        /// The getter returns the rendered ActualWidth while the setter writes the requested Width,
        /// so a read straight after a write can return the old size until WPF runs its next layout
        /// pass.
        /// </summary>
        public double EditBoxWidth {
            get { return editbox.ActualWidth; }
            set { editbox.Width = value; }
        }

        public double MinEditBoxWidth {
            get { return editbox.MinWidth; }
            set { editbox.MinWidth = value; }
        }

        public double MaxEditBoxWidth {
            get { return editbox.MaxWidth; }
            set { editbox.MaxWidth = value; }
        }
        #endregion

        /// <summary>
        /// DataContext is set to the control itself so the bindings in its markup resolve against
        /// the properties above. The timer is created but not started; only SetRefreshTime with a
        /// positive value starts one.
        /// </summary>
        public SliderControl() {
            InitializeComponent();
            DataContext = this;


            _timer = new System.Windows.Forms.Timer();
            _updateWorker = new BackgroundWorker();
            _updateWorker.DoWork += new DoWorkEventHandler(_updateWorker_DoWork);
            _updateWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_updateWorker_RunWorkerCompleted);
        }

        // Destructor
        ~SliderControl() {
            // Only calls Disconnect when callbacks are counted as registered, which
            // RegisterGenICamCallbacks records through _counter.
            if (_counter != 0)
                Disconnect();
        }

        // "Copy Control" Constructor
        // This constructor is used by the CameraGUI to duplicate a control and place it in the control clipboard.
        // Ideally this should be part of a IDisposable Clone() method call.
        internal SliderControl(SliderControl originalControl) {
            InitializeComponent();
            DataContext = this;


            _timer = new System.Windows.Forms.Timer();
            _updateWorker = new BackgroundWorker();
            _updateWorker.DoWork += new DoWorkEventHandler(_updateWorker_DoWork);
            _updateWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_updateWorker_RunWorkerCompleted);

            // The copy connects to the same node map and node name as the original, so it
            // registers its own Updated handler and raises its own _counter instead of sharing the
            // original's subscription.
            SetMapper(originalControl.GetMapper());
            Connect(originalControl.NodeMap, originalControl.GetNodeToControl(), originalControl.GetControlNameLabel());

            SetNameLabelBoldness(originalControl.NameLabelBoldness);
            SetVisibility(originalControl.ControlVisibility);
            SetControlID(originalControl.ControlID);
            // These run after Connect and overwrite the node-derived range with the original's
            // values; GetMin and GetMax return the original slider's Minimum and Maximum, not its
            // Min and Max fields.
            SetMin(originalControl.GetMin());
            SetMax(originalControl.GetMax());
            SetControlNameLabel(originalControl.ControlNameLabel);
            SetNameLabelVisibility(originalControl.NameLabelVisibility);
            SetNameLabelBoldness(originalControl.GetNameLabelBoldness());

            // Any exception from copying the tooltip is swallowed, so the copy continues without
            // it.
            try {
                SetToolTip(originalControl.GetToolTip());
            } catch (Exception) {
            }

            SetMaximumControlSize(originalControl.GetMaximumControlSize());
            SetMinimumControlSize(originalControl.GetMinimumControlSize());
            SetControlHeight(originalControl.GetControlHeight());
            SetControlWidth(originalControl.GetControlWidth());
            SetRefreshTime(originalControl.GetRefreshTime());
            SetMargin(originalControl.GetMargin());

            // The setters rebuild the layout only for a true value, so an original with neither
            // flag set keeps the default layout from the markup.
            NameLabelOnTop = originalControl.NameLabelOnTop;
            NameLabelOnBottom = originalControl.NameLabelOnBottom;
            UnitLabelVisibility = originalControl.UnitLabelVisibility;
            MinLabelWidth = originalControl.MinLabelWidth;
            MaxLabelWidth = originalControl.MaxLabelWidth;
            MinEditBoxWidth = originalControl.MinEditBoxWidth;
            MaxEditBoxWidth = originalControl.MaxEditBoxWidth;
        }

        /// <summary>
        /// Disconnect runs on the first call whatever the value of disposing, and _disposed stops
        /// it from running again; the base class is always given the call.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // Check to see if Dispose has already been called.
            if (!this._disposed) {
                if (disposing) {
                }

                Disconnect();
                _disposed = true;
            }
            base.Dispose(disposing);
        }

        #region Internal Interface Control Methods

        /// <summary>
        /// Rebinds the edit box text two-way to the slider's Value with a format of "0." plus one
        /// '#' per decimal place. With 2 places the format is "{0:0.##}", so 1.256 shows as "1.26"
        /// and 1.5 as "1.5"; with 0 places the trailing point is dropped and 3.7 shows as "4". Any
        /// earlier binding on the text is replaced.
        /// </summary>
        public override void SetDecimalPlaces(int decimalPlaces) {
            DecimalPlaces = decimalPlaces;
            Binding myBinding = new Binding("Value");
            myBinding.Source = sliderbar;
            myBinding.Mode = BindingMode.TwoWay;
            string format = "0.";
            for (int i = 0; i < decimalPlaces; i++)
                format += "#";

            myBinding.StringFormat = "{0:" + format + "}";
            editbox.SetBinding(TextBox.TextProperty, myBinding);
        }

        public override void SetMin(double min) {
            Min = min;
        }

        public override void SetMax(double max) {
            Max = max;
        }

        /// <summary>
        /// The value is used directly as the WinForms Timer interval, which counts milliseconds.
        /// Each positive value creates, subscribes and starts a new timer assigned to _timer; zero
        /// or a negative value leaves _timer as it is.
        /// </summary>
        public override void SetRefreshTime(int seconds) {
            RefreshTime = seconds;
            // Check to see if the timer is already instantiated, if so then simply change the tick time
            if (_refreshTime > 0) {
                try {
                    _timer = new System.Windows.Forms.Timer();
                    _timer.Interval = _refreshTime;
                    _timer.Tick += new EventHandler(timer_Tick);
                    _timer.Start();
                } catch (Exception) {
                }
            }
        }

        /// <summary>
        /// Queued at Background priority, so it runs after pending input and rendering.
        /// _initializing is held true so that the slider and edit-box handlers ignore the values it
        /// loads; PropertyToControl and ControlNameLabel are passed so the current node name and
        /// label are kept, and errors are discarded.
        /// </summary>
        public override void Refresh() {
            this.Dispatcher.BeginInvoke((Action)(() => {
                try {
                    try {
                        _initializing = true;
                        UpdateControlValues(_nodeType, _nodeMap, PropertyToControl, ControlNameLabel);
                        UpdateControlStatus();
                    } catch (Exception) {
                    }
                } finally {
                    _initializing = false;
                }
            }), System.Windows.Threading.DispatcherPriority.Background);
        }

        #endregion
        #region Public Interface Control Methods
        public void SetUnitLabel(string unitLabel) {
            Unit = unitLabel;
        }

        public void SetUnitLabelVisibility(Visibility visibility) {
            UnitLabelVisibility = visibility;
        }

        /// <summary>
        /// The visibility is applied only when overrideDefault is true; otherwise the call does
        /// nothing.
        /// </summary>
        public void SetEditBoxVisibility(bool overrideDefault, Visibility visibility) {
            if (overrideDefault)
                editbox.Visibility = visibility;
        }

        public void SetSliderVisibility(Visibility visibility) {
            sliderbar.Visibility = visibility;
        }

        /// <summary>
        /// Reports the slider element's own Minimum, which can differ from Min until its binding
        /// updates.
        /// </summary>
        public override double GetMin() {
            return sliderbar.Minimum;
        }

        public override double GetMax() {
            return sliderbar.Maximum;
        }
        #endregion

        #region Internal GenICam Interface Methods
        /// <summary>
        /// The name and map are stored before any checks so that later refreshes and log messages
        /// can use them even when the lookup fails. A null map or an empty name leaves the control
        /// unavailable and touches nothing else.
        /// </summary>
        public override void Connect(INodeMap nodemap, string nodename, string namelabel = "") {
            _propertyToControl = nodename;
            _nodeMap = nodemap;

            // Serial number and model name are fetched only while still blank, so reconnecting to
            // another map keeps the first values.
            if (nodemap != null && nodename.Length > 0) {
                if (String.IsNullOrWhiteSpace(_serialNumber)) {
                    _serialNumber = RetrieveSerialNumber(nodemap);
                    // Fetch the serial number
                }

                if (String.IsNullOrWhiteSpace(_deviceModelName)) {
                    _deviceModelName = RetrieveModelName(nodemap);
                    // Fetch the model name
                }
                try {
                    // _nodeType holds the node's concrete runtime type; later code compares it
                    // with typeof(Float) and typeof(Integer), and UpdateControlValues throws for
                    // any other type.
                    _node = nodemap.GetNode<INode>(nodename);

                    if (_node == null) {
                        // Check to see if the feature/node was successfullly retreived
                        throw new Exception("Feature not found");
                    }
                    _nodeType = _node.GetType();  // Get the specialized form of the node class (ie. string, integer, float..)
                    _featureAvailable = _node.IsImplemented;

                    // Get and store the tool tip for the node. Used for mouseover operations
                    SetToolTip(_node.ToolTip);
                } catch (Exception e) {
                    _featureAvailable = false;

                    UpdateControlStatus();
                    log.Debug(String.Format("{1}Problem accessing {0} node. {2}", _propertyToControl, FormattedSerialNumber, e.Message), e);
                    throw new Exception(String.Format("Problem accessing {0} node. {1}", _propertyToControl, e.Message));
                }

                // _initializing stays true for the whole setup so that slider and text handlers
                // fired by the loaded values do not write back; the finally block always clears
                // it.
                _initializing = true;
                try {
                    try {
                        UpdateControlValues(_nodeType, _nodeMap, _propertyToControl, namelabel);

                        if (_nodeType == typeof(Float)) {
                            // The spinner is used only when the alias is available, readable and
                            // exactly of type Integer. Its value, step, maximum and minimum are
                            // copied from the alias before ValueChanged is subscribed, so setting
                            // them does not write to the alias.
                            if (_floatNode.Alias != null && _floatNode.Alias.IsAvailable && _floatNode.Alias.GetType() == typeof(Integer) && _floatNode.Alias.IsReadable) {
                                _pAliasNode = _floatNode.Alias as Integer;

                                SpinButtonVisibility = Visibility.Visible;
                                spinnerControl.Value = (decimal)_pAliasNode.Value;
                                spinnerControl.Change = (decimal)_pAliasNode.Increment;
                                spinnerControl.Maximum = (decimal)_pAliasNode.Max;
                                spinnerControl.Minimum = (decimal)_pAliasNode.Min;

                                spinnerControl.ValueChanged += spinnerControl_ValueChanged;
                            } else {
                                SpinButtonVisibility = Visibility.Hidden;
                            }
                        } else {
                            SpinButtonVisibility = Visibility.Hidden;
                        }

                        UpdateControlStatus();
                        RegisterGenICamCallbacks();
                        // The feature is only marked available after values, status and callbacks
                        // all succeed; a failure on the way is logged as a warning and rethrown.
                        _featureAvailable = true;
                    } catch (Exception e) {
                        log.Warn(String.Format("{1}Problem accessing {0} node.", _propertyToControl, FormattedSerialNumber), e);
                        throw e;
                    }
                } finally {
                    _initializing = false;
                }
            } else
                _featureAvailable = false;
        }

        // Disconnects the node and frees any resources retained
        public override void Disconnect() {
            try {
                if (_floatNode != null) {
                    _floatNode.Updated -= node_Updated;
                    _floatNode = null;

                } else if (_integerNode != null) {
                    _integerNode.Updated -= node_Updated;
                    _integerNode = null;
                }
                _node = null;
                _mapper = null;
                _counter--;
                base.Disconnect();
            } catch (Exception) {
            }
        }

        /// <summary>
        /// Subscribes at most one typed node, preferring the float node, and counts the
        /// registration in _counter so Disconnect and the finalizer can balance it.
        /// </summary>
        private void RegisterGenICamCallbacks() {
            if (_floatNode != null)
                _floatNode.Updated += new NodeEventHandler(node_Updated);
            else if (_integerNode != null)
                _integerNode.Updated += new NodeEventHandler(node_Updated);

            _counter++;
        }

        #endregion

        #region Background Worker Methods
        //4.0 Attributed HandleProcessCorruptedStateExceptions will not allow .NET to process corrupted states exceptions such as accessing a bad memory pointer...

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        [System.Security.SecurityCritical] // or [System.Security.SecuritySafeCritical]
        private void _updateWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            // Runs after _updateWorker_DoWork's delay; e.Result is the node that node_Updated
            // handed to the worker. A cancelled run does nothing.
            Boolean refreshRequired = false;
            if (e.Cancelled) {
                // Do something if the thread was cancelled by an external source
                return;
            } else
                try {
                    // Dispatcher.Invoke is synchronous, so all property updates happen on the UI
                    // thread and the finally block below clears the flags only after they are
                    // done.
                    this.Dispatcher.Invoke((Action)(() => {
                        if (_nodeMap == null)
                            return;

                        if (e.Error != null) {
                            log.Debug(String.Format("{1}There was a problem updating control status for \"{0}\"", _propertyToControl, FormattedSerialNumber), e.Error);
                            return;
                        }

                        // NodeStatus reads the node's current state at this moment, so a value
                        // that changed during the delay is still picked up; a status holding an
                        // exception aborts the update.
                        INode returnNode = e.Result as INode;
                        NodeStatus currentNodeStatus = new NodeStatus(returnNode);
                        if (currentNodeStatus.ExceptionObject != null)
                            return;

                        string callbackMessage = string.Format("Spinnaker Callback: Feature=\"{0}\"", currentNodeStatus.NodeName);
                        if (currentNodeStatus.IsReadable)
                            callbackMessage += string.Format(", Value=\"{0}\"", currentNodeStatus.CurrentStringValue);

                        LogNodeCallback(log, currentNodeStatus.NodeName, callbackMessage);

                        if (currentNodeStatus.IsReadable) {
                            // These three flags make node_Updated, the slider and edit-box
                            // handlers ignore the changes applied below; the finally block resets
                            // all three.
                            _skipCallback = true;
                            _initializing = true;
                            _isUpdating = true;

                            // Each field is copied only when it differs, and most such differences
                            // set refreshRequired so a full Refresh runs afterward. For example,
                            // if the node's Max drops from 100 to 50, Max becomes 50, the edit-box
                            // tooltip becomes "Min: 0, Max: 50", and Refresh reloads everything.
                            if (_controlNameLabel != currentNodeStatus.NodeDisplayName)
                                ControlNameLabel = currentNodeStatus.NodeDisplayName;

                            if (_unit != currentNodeStatus.Unit) {
                                Unit = currentNodeStatus.Unit;
                                refreshRequired = true;
                            }

                            if (_tooltip != currentNodeStatus.Tooltip) {
                                ControlToolTip = currentNodeStatus.Tooltip;
                                refreshRequired = true;
                            }

                            if (IsNodeReadable != (currentNodeStatus.IsReadable && currentNodeStatus.IsAvailable)) {
                                IsNodeReadable = (currentNodeStatus.IsReadable && currentNodeStatus.IsAvailable);
                                refreshRequired = true;
                            }

                            if (Min != currentNodeStatus.Min) {
                                Min = currentNodeStatus.Min;
                                refreshRequired = true;
                            }

                            if (Max != currentNodeStatus.Max) {
                                Max = currentNodeStatus.Max;
                                refreshRequired = true;
                                EditBoxTooltip = string.Format("Min: {0}, Max: {1}", Min.ToString("G5"), Max.ToString("G5"));
                            }

                            // The slider's ValueChanged handler is detached while CurrentValue is
                            // set, so a value coming from the device is not written straight back
                            // to it.
                            if (currentNodeStatus.IsReadable)
                                if (CurrentValue != currentNodeStatus.CurrentValue) {
                                    if (!this.Dispatcher.CheckAccess()) {
                                        this.Dispatcher.BeginInvoke((Action)(() => {
                                            sliderbar.ValueChanged -= sliderbar_ValueChanged;
                                            this.CurrentValue = currentNodeStatus.CurrentValue;
                                            sliderbar.ValueChanged += sliderbar_ValueChanged;
                                        }), System.Windows.Threading.DispatcherPriority.Background);
                                    } else {
                                        sliderbar.ValueChanged -= sliderbar_ValueChanged;
                                        this.CurrentValue = currentNodeStatus.CurrentValue;
                                        sliderbar.ValueChanged += sliderbar_ValueChanged;
                                    }
                                    refreshRequired = true;

                                }

                            // A readable but non-writable node leaves the edit box enabled but
                            // read-only, while the slider and spinner are disabled and the spin
                            // buttons hidden.
                            if (!currentNodeStatus.IsWritable) {
                                IsEditable = false; IsSliderBarEnabled = false; IsEditboxReadOnly = true; IsSpinnerControlEnabled = false;
                                SpinButtonVisibility = Visibility.Hidden;
                            }

                            if (currentNodeStatus.IsWritable) {
                                IsEditable = true;
                                IsSliderBarEnabled = true;
                                IsEditboxEnabled = true;
                                IsSpinnerControlEnabled = true;

                                // Setting Visible still yields Hidden through the getter when
                                // there is no alias node.
                                SpinButtonVisibility = Visibility.Visible;
                                IsEditboxReadOnly = false;
                            }
                        } else {
                            IsEditable = false; IsSliderBarEnabled = false; IsEditboxReadOnly = true; IsSpinnerControlEnabled = false;
                            SpinButtonVisibility = Visibility.Hidden;
                        }
                    }));
                } catch (Exception ex) {
                    log.Debug(String.Format("{1}Problem updating control for {0} node", _propertyToControl, FormattedSerialNumber), ex);
                } finally {
                    _skipCallback = false;
                    _initializing = false;
                    _isUpdating = false;
                }

            // The Refresh runs only after the flags above have been reset, and goes through the
            // dispatcher when this handler is not on the UI thread.
            if (refreshRequired)
                if (!this.Dispatcher.CheckAccess()) {
                    this.Dispatcher.BeginInvoke((Action)(() => {
                        Refresh();
                    }), System.Windows.Threading.DispatcherPriority.Background);
                } else {
                    Refresh();
                }
        }

        private void _updateWorker_DoWork(object sender, DoWorkEventArgs e) {
            // Throttles updates: with _maxRefreshRateHz at 10 the worker waits 100 ms. The
            // division is integer, and a value of 0 makes it throw, which RunWorkerCompleted sees
            // as e.Error and only logs.
            System.Threading.Thread.Sleep(1000 / _maxRefreshRateHz);
            INode iNode = e.Argument as INode;
            e.Result = iNode;
        }
        #endregion

        /// <summary>
        /// Callbacks are dropped while the user is dragging, while the control is loading values
        /// itself, while a worker run or update is in progress, and while the control is not
        /// visible. A dropped callback is not replayed; the next worker run reads whatever state
        /// the node has then.
        /// </summary>
        private void node_Updated(INode node) {
            if (_dragStarted || _initializing || _skipCallback) // We don't want the callback to fire and update the control's value fields when we are modifying the nodemap (modifing the control's values from the UI)
                return;

            if (_updateWorker.IsBusy || _isUpdating)
                return;

            if (!IsVisible)
                return;

            _updateWorker.RunWorkerAsync(node);
        }

        /// <summary>
        /// Registered under the name "CurrentValue" so it matches the CLR wrapper above; the
        /// default is 0.
        /// </summary>
        public static DependencyProperty ValueProperty = DependencyProperty.Register(
            "CurrentValue",
            typeof(double),
            typeof(SliderControl),
            new FrameworkPropertyMetadata((double)0));

        /// <summary>
        /// Programmatic text changes are ignored; for user typing the text is marked as changed so
        /// LostFocus will push it, and out-of-range text is reverted through CancelEdit.
        /// </summary>
        private void editbox_TextChanged(object sender, TextChangedEventArgs e) {
            if (_initializing || _skipCallback)
                return;

            _textChanged = true;
            BeginEdit();

            // If the new value is invalid, revert to the old value
            if (!CheckValueBounds(editbox.Text)) {
                CancelEdit();
            }

        }

        /// <summary>
        /// On a double click the event is marked handled so the text box's own word selection does
        /// not replace SelectAll; every click also snapshots the current value for CancelEdit.
        /// </summary>
        private void editbox_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            if (e.ClickCount == 2) {
                e.Handled = true;
                editbox.SelectAll();
            }
            BeginEdit();
        }

        /// <summary>
        /// Records the value once the mouse is released; integers are written as is and floats with
        /// two decimals, so 12.3456 is logged as "12.35".
        /// </summary>
        private void Sliderbar_OnPreviewMouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            if (_nodeType == typeof(Integer)) {
                AnalyticsNodeUpdateAction(analytics, _node, CurrentValue.ToString());
            } else if (_nodeType == typeof(Float))
                AnalyticsNodeUpdateAction(analytics, _node, string.Format("{0:0.00}", CurrentValue));
        }

        /// <summary>
        /// Marking double clicks handled stops them from reaching the slider's own mouse handling.
        /// </summary>
        private void Sliderbar_OnPreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            if (e.ClickCount == 2) {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Returns false while the control is loading values, so callers revert the text. The input
        /// is first converted to node format by _mapper when one is set. It also returns true when
        /// the node is missing, not writable or of another type, and when an exception is
        /// swallowed, because isValueValid starts true.
        /// </summary>
        private bool CheckValueBounds(String input) {
            if (_initializing)
                return false;

            // Convert the string input from the control display format to the format of the GenICam feature.
            // Examples: Convert String display of "100%" to integer value of "0", Convert String "1.25 um" to floating point value of "0.0000125"
            Boolean isValueValid = true;
            if (_nodeType == typeof(Integer)) {
                try {
                    if (_integerNode != null && _integerNode.IsWritable) {
                        string inputStr;

                        if (_mapper != null)
                            inputStr = _mapper.ConvertStringToNodeFormat(_propertyToControl, input);
                        else
                            inputStr = input;

                        Int64 integerValue = 0;

                        if (_integerNode.Representation == Representation.HexNumber)
                            inputStr.Replace("0x", "");

                        bool success = true;
                        try {
                            Int64.TryParse(inputStr, out integerValue);
                        } catch {
                            success = false;
                        }

                        if (success == false) {
                            try {
                                Int64.TryParse(input, out integerValue);

                                // If parsing succeeds with orig value, but fails with mapped value, the mapping is failing and we should not update.
                                success = true;
                            } catch {
                                success = false;
                            }
                            
                        }

                        // Bounds are inclusive and come from Min and Max as last read from the
                        // node. With Min 0 and Max 100, "150" logs an above-maximum warning and
                        // returns false.
                        if (success == true) {
                            // Protect input value from being out of acceptable node bounds
                            // If the problematic check fails, calls within will restore the old value
                            if (integerValue < Min) {
                                isValueValid = false;
                                log.Warn(String.Format("{3}{0} is below minimum allowable value of {1} for feature {2}.", inputStr, Min, _propertyToControl, FormattedSerialNumber));
                            } else if (integerValue > Max) {
                                isValueValid = false;
                                log.Warn(String.Format("{3}{0} is above maximum allowable value of {1} for feature {2}.", inputStr, Max, _propertyToControl, FormattedSerialNumber));
                            }

                            return isValueValid;
                        } else {
                            isValueValid = false;
                            log.Warn(String.Format("{2}Invalid Input: {0} for feature {1}", inputStr, _propertyToControl, FormattedSerialNumber));
                        }
                    }
                } catch (Exception) {
                }
            } else if (_nodeType == typeof(Float)) {
                try {
                    if (_floatNode != null && _floatNode.IsWritable) {
                        string inputStr;

                        if (_mapper != null)
                            inputStr = _mapper.ConvertStringToNodeFormat(_propertyToControl, input);
                        else
                            inputStr = input;

                        float floatValue = 0;

                        if (_floatNode.Representation == Representation.HexNumber)
                            inputStr.Replace("0x", "");

                        bool success = true;
                        try {
                            float.TryParse(inputStr, out floatValue);
                        } catch {
                            success = false;
                        }

                        if (success == false) {
                            try {
                                float.TryParse(input, out floatValue);

                                // If parsing succeeds with orig value, but fails with mapped value, the mapping is failing and we should not update.
                                success = true;
                            } catch {
                                success = false;
                            }
                        }

                        if (success == true) {
                            // Protect input value from being out of acceptable node bounds
                            // If the problematic check fails, calls within will restore the old value
                            if (floatValue < Min) {
                                isValueValid = false;
                                log.Warn(String.Format("{3}{0} is below minimum allowable value of {1} for feature {2}.", inputStr, Min, _propertyToControl, FormattedSerialNumber));
                            } else if (floatValue > Max) {
                                isValueValid = false;
                                log.Warn(String.Format("{3}{0} is above maximum allowable value of {1} for feature {2}.", inputStr, Max, _propertyToControl, FormattedSerialNumber));
                            }

                            return isValueValid;
                        } else {
                            isValueValid = false;
                            log.Warn(String.Format("{2}Invalid Input: {0} for feature {1}", inputStr, _propertyToControl, FormattedSerialNumber));
                        }
                    }
                } catch (Exception) {
                }
            }
            return isValueValid;
        }

        /// <summary>
        /// Sets one of three states: node missing, unavailable or unimplemented disables every
        /// part; a non-writable node leaves only a read-only edit box; otherwise everything is
        /// enabled and editable. Errors are logged and rethrown as a new Exception carrying only
        /// the message.
        /// </summary>
        private void UpdateControlStatus() {
            // Update control status.
            // Again, another observable behavior that SFNC can't provide the tool for.
            // We are determining the correct values for these properties.
            // Add to this function as desired.
            try {
                if (_node == null || _node.IsAvailable == false || _node.IsImplemented == false) {
                    IsEditable = false;
                    IsSliderBarEnabled = false;
                    IsEditboxEnabled = false;
                    IsSpinnerControlEnabled = false;
                    SpinButtonVisibility = Visibility.Hidden;
                    return;
                }

                if (_node.IsWritable == false) {
                    IsEditable = false;
                    IsSliderBarEnabled = false;
                    IsEditboxReadOnly = true;
                    IsSpinnerControlEnabled = false;

                    SpinButtonVisibility = Visibility.Hidden;
                    return;
                }
                // turn on control elements
                IsEditable = true;
                IsSliderBarEnabled = true;
                IsEditboxEnabled = true;
                IsSpinnerControlEnabled = true;
                SpinButtonVisibility = Visibility.Visible;

                IsEditboxReadOnly = false;
            } catch (Exception ex) {
                log.Error(String.Format("{1}There was a problem updating control status for \"{0}\"", _propertyToControl, FormattedSerialNumber), ex);
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// A null map does nothing; a failed lookup is logged and returns early, leaving the
        /// previous values shown. Any node type other than Float or Integer is logged and thrown.
        /// </summary>
        private void UpdateControlValues(Type type, INodeMap nodemap, string nodename, string namelabel = "") {
            if (nodemap == null)
                return;

            if (type == typeof(Float)) {
                try {
                    _floatNode = nodemap.GetNode<IFloat>(nodename);
                } catch (Exception ex) {
                    log.Error(String.Format("{0}Problem accessing {1} from Nodemap.", FormattedSerialNumber, nodename), ex);
                    return;
                }

                // An empty namelabel falls back to the node's display name, so passing a label
                // overrides the device's wording.
                ControlNameLabel = (namelabel.Length == 0) ? _floatNode.DisplayName : namelabel;
                Unit = _floatNode.Unit;
                ControlToolTip = _floatNode.ToolTip;
                IsNodeReadable = _floatNode.IsReadable && _floatNode.IsAvailable;
                if (IsNodeReadable) {
                    try {
                        // _skipCallback is held while the range and value are loaded so the
                        // resulting slider changes are not written back to the node. Min and Max
                        // are assigned only when they differ, which avoids extra change
                        // notifications.
                        _skipCallback = true;
                        if (Min != _floatNode.Min) Min = _floatNode.Min;
                        if (Max != _floatNode.Max) Max = _floatNode.Max;
                        if (_pAliasNode != null && _pAliasNode.IsReadable)
                            SpinnerValue = _pAliasNode.Value;
                        CurrentValue = _floatNode.Value;
                    } catch (Exception) {
                    } finally {
                        _skipCallback = false;
                    }
                }
            } else if (type == typeof(Integer)) {
                try {
                    _integerNode = nodemap.GetNode<IInteger>(nodename);

                    
                } catch (Exception ex) {
                    log.Error(String.Format("{0}Problem accessing {1} from Nodemap.", FormattedSerialNumber, nodename), ex);
                    return;
                }

                // Tick snapping keeps the slider on discrete positions for integer nodes.
                sliderbar.IsSnapToTickEnabled = true;

                IsNodeReadable = _integerNode.IsReadable && _integerNode.IsAvailable;
                if (IsNodeReadable) {
                    try {
                        _skipCallback = true;
                        if (Min != _integerNode.Min) Min = _integerNode.Min;
                        if (Max != _integerNode.Max) Max = _integerNode.Max;
                        CurrentValue = _integerNode.Value;
                    } catch (Exception e) {
                        log.Error(String.Format("{1}There was a problem fetching node value for \"{0}\"", _propertyToControl, FormattedSerialNumber), e);
                    } finally {
                        _skipCallback = false;
                    }
                }

                // Integer nodes set the label after the values and always clear the unit.
                ControlNameLabel = (namelabel.Length == 0) ? _integerNode.DisplayName : namelabel;
                Unit = String.Empty;
                ControlToolTip = _integerNode.ToolTip;
            } else { // error
                log.Error(String.Format("{0}Unexpected control type for {1} node from Nodemap.", FormattedSerialNumber, nodename));
                throw new Exception(String.Format("Unexpected control type!"));
            }
            try {
                // "G5" keeps five significant digits, so a Max of 1234567 appears as "1.2346E+06"
                // and 0.000012345678 as "1.2346E-05".
                EditBoxTooltip = string.Format("Min: {0}, Max: {1}", Min.ToString("G5"), Max.ToString("G5"));
            } catch (Exception) {

            }
        }

        #region UI Interface Methods
        /// <summary>
        /// Timer refreshes are skipped while the user is dragging or editing so the value under
        /// their hand is not overwritten.
        /// </summary>
        void timer_Tick(object sender, EventArgs e) {
            try {
                if (_dragStarted || _editStarted)   // No need to update if we are currently modifying the control already
                    return;

                Refresh();
            } catch (Exception) {
                log.Warn(string.Format("{1}Problem retrieving new value from {0} node", _propertyToControl, FormattedSerialNumber));
            }
        }

        /// <summary>
        /// Enter validates the text, saves it as the new revert value and pushes it through the
        /// text binding into the slider; the slider's ValueChanged then writes the node. The
        /// spinner is then resynced, since the alias can change with the float value. Escape
        /// reverts to the saved value. Without a binding from SetDecimalPlaces,
        /// GetBindingExpression returns null and the catch absorbs the resulting error.
        /// </summary>
        private void editbox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e) {
            if (e.Key == System.Windows.Input.Key.Enter || e.Key == System.Windows.Input.Key.Return) {
                try {
                    // Check value bounds of input before we attempt to update value
                    if (!CheckValueBounds(editbox.Text)) {
                        // If new value is invalid, revert to our stored value
                        CancelEdit();
                        return;
                    }

                    EndEdit();

                    BindingExpression binding = editbox.GetBindingExpression(TextBox.TextProperty);
                    binding.UpdateSource();

                    SyncSpinnerValue();

                    if (_nodeType == typeof(Integer)) {
                        AnalyticsNodeUpdateAction(analytics, _node, CurrentValue.ToString());
                    } else if (_nodeType == typeof(Float))
                        AnalyticsNodeUpdateAction(analytics, _node, string.Format("{0:0.00}", CurrentValue));
                } catch (Exception) {
                }
            } else if (e.Key == System.Windows.Input.Key.Escape)
                CancelEdit();
        }

        /// <summary>
        /// Leaving the box applies the same validation as Enter, but the text is pushed to the
        /// slider only when the user actually changed it.
        /// </summary>
        private void editbox_LostFocus(object sender, System.Windows.RoutedEventArgs e) {
            if (!CheckValueBounds(editbox.Text)) {
                // If new value is invalid, revert to our stored value
                CancelEdit();
                return;
            }

            EndEdit();
            if (_textChanged) {
                BindingExpression binding = editbox.GetBindingExpression(TextBox.TextProperty);
                binding.UpdateSource();

                SyncSpinnerValue();
            }

            _textChanged = false;
        }

        /// <summary>
        /// The node is written once, with the final position, while _dragStarted is still true so
        /// ValueChanged cannot also write; the flag is cleared afterward.
        /// </summary>
        private void sliderbar_DragCompleted(object sender, System.Windows.Controls.Primitives.DragCompletedEventArgs e) {
            UpdateNodeValue(sliderbar.Value);

            _dragStarted = false;

            SyncSpinnerValue();
        }

        private void sliderbar_DragStarted(object sender, System.Windows.Controls.Primitives.DragStartedEventArgs e) {
            _dragStarted = true;
        }

        /// <summary>
        /// Changes from arrow keys or track clicks write the node immediately; changes during a
        /// drag wait for DragCompleted.
        /// </summary>
        private void sliderbar_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e) {
            if (_skipCallback || _initializing)
                return;

            if (!_dragStarted)
                UpdateNodeValue(e.NewValue, e.OldValue);
        }
        #endregion
        #region Edit Methods
        /// <summary>
        /// Part of IEditableObject. Text that does not parse as a double leaves the saved value
        /// unchanged.
        /// </summary>
        public void BeginEdit() {
            // Store current value in case the we need to revert the changes (invalid value, etc.)
            // Also, note that we do not know when the external node value gets changed (by another application using the same device).
            // For this reason, we must store it whenever they start editing so we can possibly revert to it.
            double val = 0.0;
            if (double.TryParse(editbox.Text, out val))
                _oldValue = val;
        }

        /// <summary>
        /// Setting the text raises TextChanged again; no node write happens here.
        /// </summary>
        public void CancelEdit() {
            // Revert to stored value
            // Do not actually modify the node value, since I don't think we need to. It's the same value we started with.
            editbox.Text = _oldValue.ToString();
        }

        public void EndEdit() {
            // Store the node value for later use.
            // We may need to revert to it in the future for edits that we must cancel.
            double val = 0.0;
            if (double.TryParse(editbox.Text, out val))
                _oldValue = val;
        }

        /// <summary>
        /// Returns false while loading values, when the node is not writable, or when the integer
        /// write throws; for floats the retry loop runs first. After the attempt the slider is
        /// always reloaded from the node under _skipCallback, so it shows what the device actually
        /// holds.
        /// </summary>
        private Boolean UpdateNodeValue(double newValue, double oldValue = 0.0f) {
            if (_initializing)
                return false;

            Boolean success = true;
            if (_nodeType == typeof(Integer)) {
                try {
                    if (_integerNode != null && _integerNode.IsWritable) {
                        double currentValue = _integerNode.Value;
                        double nodeMin = _integerNode.Min;
                        double nodeMax = _integerNode.Max;

                        double interpolatedValue = newValue;

                        // Snapping moves the requested value one unit at a time toward the current
                        // side until it sits on min plus a whole number of increments.
                        IncrementSmall = _integerNode.Increment;
                        IncrementLarge = IncrementSmall * 2;

                        //if max - min is divisible by the increment (perfectly--no remainder), then always use the small increment
                        if ((nodeMax - nodeMin) % IncrementSmall == 0) {
                            while ((interpolatedValue - nodeMin) % IncrementSmall != 0) {
                                if (interpolatedValue < currentValue) {
                                    interpolatedValue--;
                                } else {
                                    interpolatedValue++;
                                }

                                if (interpolatedValue >= nodeMax) {
                                    interpolatedValue = nodeMax;
                                    break;
                                }

                                if (interpolatedValue < nodeMin) {
                                    interpolatedValue = nodeMin;
                                    break;
                                }
                            }
                        } else {
                            // When the range is not a multiple, nodeMax itself is off-grid, so
                            // hitting it steps back down to the last valid value. With min 0, max
                            // 10, increment 4 and current 0, a request of 9 reaches 10, drops to 9
                            // and then to 8, and 8 is written.
                            while ((interpolatedValue - nodeMin) % IncrementSmall != 0) {
                                if (interpolatedValue < currentValue) {
                                    interpolatedValue--;
                                } else {
                                    interpolatedValue++;
                                }

                                if (interpolatedValue >= nodeMax) {
                                    interpolatedValue--;
                                    while ((interpolatedValue - nodeMin) % IncrementSmall != 0) {
                                        interpolatedValue--;
                                    }

                                    break;
                                }

                                if (interpolatedValue < nodeMin) {
                                    interpolatedValue = nodeMin;
                                    break;
                                }
                            }
                        }

                        newValue = interpolatedValue;

                        // _skipCallback blocks node_Updated from reacting to this control's own
                        // write.
                        _skipCallback = true;
                        _integerNode.Value = (Int64)newValue;
                        LogNodeUpdateAction(log, _node, newValue.ToString());
                        _skipCallback = false;
                    } else {
                        log.Debug(String.Format("{1}{0} node is currently not writable.", _propertyToControl, FormattedSerialNumber));
                        success = false;
                    }
                } catch (Exception ex) {
                    success = false;
                    log.Error(String.Format("{1}Problem updating {0} node.", _propertyToControl, FormattedSerialNumber), ex);
                } finally {
                    if (_integerNode != null && _integerNode.IsReadable) {
                        _skipCallback = true;
                        sliderbar.Value = _integerNode.Value;
                        _skipCallback = false;
                    }
                }
            } else if (_nodeType == typeof(Float)) {
                bool setValueSucceeded = false;
                try {
                    if (_floatNode != null && _floatNode.IsWritable) {
                        int attempt = 0;
                        // Each attempt clears _skipCallback in its finally block, whether or not
                        // the write threw.
                        while (!setValueSucceeded && attempt < k_numOfRetried) {
                            try {
                                _skipCallback = true;
                                _floatNode.Value = newValue;
                                LogNodeUpdateAction(log, _node, newValue.ToString());
                                setValueSucceeded = true;
                            } catch (Exception) {
                                attempt++;
                            } finally {
                                _skipCallback = false;
                            }
                        }
                    } else {
                        log.Debug(String.Format("{1}{0} node is currently not writable.", _propertyToControl, FormattedSerialNumber));
                        success = false;
                    }
                } catch (Exception ex) {
                    success = false;
                    log.Error(String.Format("{1}Problem updating node value for feature {0}.", _propertyToControl, FormattedSerialNumber), ex);
                } finally {
                    if (_floatNode != null && _floatNode.IsReadable) {
                        _skipCallback = true;
                        sliderbar.Value = _floatNode.Value;
                        _skipCallback = false;
                    }
                }
            }
            //4.0: update dependent controls
            if (_dependencyControlList != null && _dependencyControlList.Count > 0)
                _dependencyControlList.Refresh();

            return success;
        }
        #endregion
        #region Layout
        // Reset the rootLayout (dock panel) to have the sliderbar appear on the right
        public void SliderAppearRight() {
            // A DockPanel docks children in the order they are added, and with the default
            // LastChildFill the slider, added last, takes the remaining width to the right of the
            // label, edit box, unit and lock icon. Clear detaches the current children first so
            // they can be added again.
            try {

                _skipCallback = true;
                rootLayout.Children.Clear();

                DockPanel.SetDock(nameLabel, Dock.Left);
                DockPanel.SetDock(editboxContainer, Dock.Left);
                DockPanel.SetDock(unitLabel, Dock.Left);
                DockPanel.SetDock(lockIconBtn, Dock.Left);
                DockPanel.SetDock(sliderbar, Dock.Left);

                rootLayout.Children.Add(nameLabel);
                rootLayout.Children.Add(editboxContainer);
                rootLayout.Children.Add(unitLabel);
                rootLayout.Children.Add(lockIconBtn);
                rootLayout.Children.Add(sliderbar);

                UpdateControlStatus();
            } catch {
            } finally {
                _skipCallback = false;
            }
        }

        // Reset the rootLayout (dock panel) to have the sliderbar appear between the name label and the edit box
        public void SliderAppearLeft() {
            // The label docks left while the unit, edit box and lock icon dock right, in that
            // order from the outer edge; the slider, added last, fills the space between them.
            try {

                _skipCallback = true;
                rootLayout.Children.Clear();

                DockPanel.SetDock(nameLabel, Dock.Left);
                DockPanel.SetDock(unitLabel, Dock.Right);
                DockPanel.SetDock(editboxContainer, Dock.Right);
                DockPanel.SetDock(lockIconBtn, Dock.Right);

                rootLayout.Children.Add(nameLabel);
                rootLayout.Children.Add(unitLabel);
                rootLayout.Children.Add(editboxContainer);
                rootLayout.Children.Add(lockIconBtn);
                rootLayout.Children.Add(sliderbar);

                UpdateControlStatus();
            } catch {
            } finally {
                _skipCallback = false;
            }
        }

        // Reset the rootLayout (dock panel) to have the label nameLabel appear on the top
        public void LabelAppearOnTop() {
            // The label docks to the top and the rest go into a new inner panel docked at the
            // bottom, where the slider fills the width left by the right-docked parts.
            // LastChildFill is turned off so that inner panel keeps its own height instead of
            // stretching over the free space.
            try {

                _skipCallback = true;
                rootLayout.Children.Clear();

                DockPanel.SetDock(nameLabel, Dock.Top);

                DockPanel.SetDock(lockIconBtn, Dock.Right);
                DockPanel.SetDock(unitLabel, Dock.Right);
                DockPanel.SetDock(editboxContainer, Dock.Right);
                DockPanel.SetDock(sliderbar, Dock.Left);

                DockPanel bottomDockPanel = new DockPanel();
                DockPanel.SetDock(bottomDockPanel, Dock.Bottom);

                bottomDockPanel.Children.Add(lockIconBtn);
                bottomDockPanel.Children.Add(unitLabel);
                bottomDockPanel.Children.Add(editboxContainer);
                bottomDockPanel.Children.Add(sliderbar);

                rootLayout.LastChildFill = false;

                rootLayout.Children.Add(nameLabel);
                rootLayout.Children.Add(bottomDockPanel);

                UpdateControlStatus();
            } catch {
            } finally {
                _skipCallback = false;
            }
        }

        // Reset the rootLayout (dock panel) to have the label nameLabel appear on the bottom
        public void LabelAppearOnBottom() {
            // Mirrors LabelAppearOnTop: the label docks to the bottom and the other parts go into
            // a new inner panel where the slider fills the width left by the right-docked parts.
            // UpdateControlStatus is applied again to the rebuilt layout.
            try {

                _skipCallback = true;
                rootLayout.Children.Clear();

                DockPanel topDockPanel = new DockPanel();

                DockPanel.SetDock(nameLabel, Dock.Bottom);

                DockPanel.SetDock(lockIconBtn, Dock.Right);
                DockPanel.SetDock(unitLabel, Dock.Right);
                DockPanel.SetDock(editboxContainer, Dock.Right);
                DockPanel.SetDock(sliderbar, Dock.Left);

                topDockPanel.Children.Add(lockIconBtn);
                topDockPanel.Children.Add(unitLabel);
                topDockPanel.Children.Add(editboxContainer);
                topDockPanel.Children.Add(sliderbar);

                rootLayout.Children.Add(nameLabel);
                rootLayout.Children.Add(topDockPanel);

                UpdateControlStatus();
            } catch {
            } finally {
                _skipCallback = false;
            }
        }

        /// <summary>
        /// Writes SpinnerValue rather than the event's new value to the alias node, only when the
        /// alias is writable; programmatic spinner changes made under _skipCallback are ignored and
        /// a failed write is only logged.
        /// </summary>
        private void spinnerControl_ValueChanged(object sender, RoutedPropertyChangedEventArgs<decimal> e) {
            if (_skipCallback)
                return;

            if (_pAliasNode != null) {
                try {
                    if (_pAliasNode.IsWritable) {
                        LogNodeUpdateAction(log, _pAliasNode, SpinnerValue.ToString());
                        _pAliasNode.Value = SpinnerValue;
                    }
                } catch (Exception ex) {
                    log.Debug(String.Format("{1}Problem updating pAlias \"{2}\" for {0} node.", _propertyToControl, FormattedSerialNumber, _pAliasNode.Name), ex);
                }
            }
        }

        /// <summary>
        /// Detaching the handler while copying the alias value in keeps the copy from being written
        /// straight back to the alias node.
        /// </summary>
        private void SyncSpinnerValue() {
            if (_pAliasNode != null && _pAliasNode.IsReadable) {
                //Disable callback just in case the spinner value causes another property change
                spinnerControl.ValueChanged -= spinnerControl_ValueChanged;
                SpinnerValue = _pAliasNode.Value;
                spinnerControl.ValueChanged += spinnerControl_ValueChanged;
            }
        }

        //if a user double-clicks on the up/down button, prevent the event from going to the pAlink
        private void spinnerControl_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            e.Handled = true;
        }

        /// <summary>
        /// Single clicks are handled here instead of by the spinner's own buttons. A click on the
        /// Rectangle named "UpRect" or "DownRect" first resyncs from the alias and then moves
        /// SpinnerValue by exactly one, not by the alias increment, so an alias value of 3 becomes
        /// 4 or 2. Clicks on other parts are consumed without effect.
        /// </summary>
        private void spinnerControl_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            if (e.ClickCount == 1) {
                e.Handled = true;
                object s = e.OriginalSource;
                if (s != null && s.GetType() == typeof(System.Windows.Shapes.Rectangle)) {
                    System.Windows.Shapes.Rectangle clickedElement = s as System.Windows.Shapes.Rectangle;
                    if (clickedElement == null)
                        return;

                    SyncSpinnerValue();

                    if (clickedElement.Name == "UpRect") {
                        SpinnerValue++;
                    } else if (clickedElement.Name == "DownRect") {
                        SpinnerValue--;
                    }
                    if (_nodeType == typeof(Integer)) {
                        AnalyticsNodeUpdateAction(analytics, _node, CurrentValue.ToString());
                    } else if (_nodeType == typeof(Float))
                        AnalyticsNodeUpdateAction(analytics, _node, string.Format("{0:0.00}", CurrentValue));
                }
            }
        }

        /// <summary>
        /// Entering the box selects all its text and snapshots the current value so a later Escape
        /// or invalid entry can revert to it.
        /// </summary>
        private void editbox_GotFocus(object sender, RoutedEventArgs e) {
            editbox.SelectAll();
            BeginEdit();
        }
        #endregion
    }
}
