/*
 * Shows a GenICam float or integer node as a slider whose thumb moves on a logarithmic scale, next
 * to an edit box, a unit label and, for a float node with a readable integer alias, a spinner
 * bound to that alias. Connect looks the node up, loads its bounds and value through
 * UpdateControlValues, sets the enabled flags through UpdateControlStatus and subscribes
 * node_Updated to the node's Updated event. User input from the slider, edit box or spinner goes
 * through CurrentValue, which converts between slider position and value with log2Double and
 * double2Log. UpdateNodeValue then writes that value to the node and reads back what the node
 * accepted. Device callbacks are throttled by a BackgroundWorker and applied on the dispatcher.
 * The flags _skipCallback, _initializing, _isEditing and _dragStarted stop programmatic changes
 * from being written back and stop callbacks from overwriting input in progress.
 */
namespace SpinnakerNET.GUI.WPFControls
{
    using log4net;
    using SpinnakerNET.GenApi;
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Runtime.ExceptionServices;
    using System.Security;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Threading;
    using UserControl = System.Windows.Controls.UserControl;
    using Visibility = System.Windows.Visibility;

    public sealed partial class LogarithmicSliderControl : BaseClass
    {
        /// <summary>
        /// Number of write attempts UpdateNodeValue makes before it gives up; after five failed
        /// writes it carries on without an error, and its final read-back shows whatever value the
        /// node kept.
        /// </summary>
        private const int k_numOfRetried = 5;

        // Get rid of unused field warnings
#pragma warning disable 0169

        private static readonly ILog log = LogManager.GetLogger(typeof(LogarithmicSliderControl));

        /// <summary>
        /// Separate logger that receives only reports of user-initiated changes (slider release,
        /// Enter in the edit box, spinner clicks), apart from the diagnostic log.
        /// </summary>
        private static readonly ILog analytics = LogManager.GetLogger("Analytics");

        // Name Label vs. Control
        private bool _nameLabelOnTop = false;
        private bool _nameLabelOnBottom = false;

        // Node type of the Control
        private bool _isNodeReadable = false;

        // Maximum / Minimum / Incremental for the node
        private double _minimum = 0;

        /// <summary>
        /// Upper bound loaded from the node; with _minimum it defines the logarithmic range, and
        /// both must be positive for log2Double and double2Log to give finite results.
        /// </summary>
        private double _maximum = 0;

        /// <summary>
        /// Filled from the integer node's increment in UpdateControlValues; UpdateNodeValue reads
        /// the increment directly from the node instead.
        /// </summary>
        private double _increment = 0;

        /// <summary>
        /// Set by Dispose so that repeated Dispose calls skip Disconnect.
        /// </summary>
        private bool _disposed = false;

        /// <summary>
        /// The node found by name in Connect; its runtime type selects the float or integer path,
        /// and its availability and writability drive UpdateControlStatus.
        /// </summary>
        private INode _node;

        /// <summary>
        /// Typed views of the same node; UpdateControlValues fills the one that matches _nodeType,
        /// and Disconnect unsubscribes from whichever is set, checking the float view first.
        /// </summary>
        private IInteger _integerNode;

        private IFloat _floatNode;

        /// <summary>
        /// Last parseable edit box text, captured by BeginEdit and EndEdit; CancelEdit writes it
        /// back into the edit box.
        /// </summary>
        private double _oldValue = 0;

        /// <summary>
        /// True from BeginEdit until EndEdit or CancelEdit; node_Updated ignores device callbacks
        /// while it is set, so text being typed is not overwritten.
        /// </summary>
        private bool _isEditing = false;

        private string _editBoxTooltip;

        private bool _isEditboxEnabled;

        private bool _isEditboxReadOnly;

        private bool _isSpinnerControlEnabled;

        private bool _isSliderBarEnabled;

        /// <summary>
        /// True while the slider thumb is dragged; sliderbar_ValueChanged holds back node writes,
        /// and node_Updated and timer_Tick skip updates until sliderbar_DragCompleted clears it.
        /// </summary>
        private bool _dragStarted = false;

        /// <summary>
        /// timer_Tick skips its refresh while this or _dragStarted is set.
        /// </summary>
        private bool _editStarted = false;

        /// <summary>
        /// Set around programmatic value changes so that sliderbar_ValueChanged,
        /// spinnerControl_ValueChanged and node_Updated do not treat them as user input and write
        /// them back to the node.
        /// </summary>
        private bool _skipCallback = false;

        /// <summary>
        /// Counts callback registrations: RegisterGenICamCallbacks adds one, Disconnect subtracts
        /// one, and the finalizer calls Disconnect only while the count is non-zero.
        /// </summary>
        private int _counter = 0;

        /// <summary>
        /// Runs the throttling delay for a device callback off the UI thread; node_Updated starts
        /// it only when it is idle, so callbacks that arrive during the delay are dropped, not
        /// queued.
        /// </summary>
        private System.ComponentModel.BackgroundWorker _updateWorker;

        /// <summary>
        /// Stored visibility, returned by SpinButtonVisibility only when an alias node exists.
        /// </summary>
        private Visibility _SpinButtonVisibility = Visibility.Hidden;

        /// <summary>
        /// Integer alias of the float node, set in Connect when the alias is readable; the spinner
        /// reads and writes this node instead of the float node.
        /// </summary>
        private Integer _pAliasNode;

        /// <summary>
        /// Spinner value mirrored from the alias node; spinnerControl_ValueChanged writes it to the
        /// alias.
        /// </summary>
        private long _spinnerValue;

        /// <summary>
        /// This and the flags below are set together by UpdateControlStatus and by the worker
        /// completion handler; each setter raises change notification by property name so bound
        /// elements follow.
        /// </summary>
        public bool IsSliderBarEnabled
        {
            get
            {
                return this._isSliderBarEnabled;
            }
            set
            {
                this._isSliderBarEnabled = value;
                this.NotifyPropertyChanged("IsSliderBarEnabled");
            }
        }

        public bool IsEditboxEnabled
        {
            get
            {
                return this._isEditboxEnabled;
            }
            set
            {
                this._isEditboxEnabled = value;
                this.NotifyPropertyChanged("IsEditboxEnabled");
            }
        }

        public bool IsEditboxReadOnly
        {
            get
            {
                return this._isEditboxReadOnly;
            }
            set
            {
                this._isEditboxReadOnly = value;
                this.NotifyPropertyChanged("IsEditboxReadOnly");
            }
        }

        public bool IsSpinnerControlEnabled
        {
            get
            {
                return this._isSpinnerControlEnabled;
            }
            set
            {
                this._isSpinnerControlEnabled = value;
                this.NotifyPropertyChanged("IsSpinnerControlEnabled");
            }
        }

        public string EditBoxTooltip
        {
            get
            {
                return this._editBoxTooltip;
            }
            set
            {
                this._editBoxTooltip = value;
                this.NotifyPropertyChanged("EditBoxTooltip");
            }
        }

        /// <summary>
        /// The getter reports Hidden whenever there is no alias node, whatever was set last, so an
        /// integer node or a float node without an integer alias never shows spin buttons, even
        /// after UpdateControlStatus sets Visible.
        /// </summary>
        public Visibility SpinButtonVisibility
        {
            get
            {
                if (this._pAliasNode == null)
                {
                    return Visibility.Hidden;
                }

                return this._SpinButtonVisibility;
            }

            set
            {
                this._SpinButtonVisibility = value;
                this.NotifyPropertyChanged("SpinButtonVisibility");
            }
        }

        /// <summary>
        /// Holds the alias node's value for the spinner; SyncSpinnerValue and UpdateControlValues
        /// copy it from the alias, and spinnerControl_ValueChanged writes it back.
        /// </summary>
        public long SpinnerValue
        {
            get
            {
                return this._spinnerValue;
            }
            set
            {
                this._spinnerValue = value;
                this.NotifyPropertyChanged("SpinnerValue");
            }
        }

        /// <summary>
        /// Set from the node's readability in UpdateControlValues; the CurrentValue setter does
        /// nothing while it is false.
        /// </summary>
        public bool IsNodeReadable
        {
            get
            {
                return this._isNodeReadable;
            }
            set
            {
                this._isNodeReadable = value;
                this.NotifyPropertyChanged("IsNodeReadable");
            }
        }

        /// <summary>
        /// The slider holds a logarithmic position, not the value itself; the getter converts it
        /// back with log2Double and yields NaN if the slider is absent or the conversion throws.
        /// </summary>
        public double CurrentValue
        {
            get
            {
                try
                {
                    if (this.sliderbar != null)
                    {
                        return this.log2Double(this.sliderbar.Value);
                    }

                    return double.NaN;
                }
                catch (Exception)
                {
                    return double.NaN;
                }
            }

            // The setter ignores writes while the node is unreadable and drops any value whose
            // position is NaN or infinite; with Min 10, a value of 0 gives Math.Log(0) = negative
            // infinity, so the slider stays put. Setting sliderbar.Value raises the slider's
            // ValueChanged, which writes the node unless _skipCallback or _initializing is set, so
            // code that only displays a value sets _skipCallback first.
            set
            {
                if (this.IsNodeReadable)
                {
                    double result = this.double2Log(value);

                    if (!double.IsNaN(result) && !double.IsNegativeInfinity(result) && !double.IsPositiveInfinity(result))
                    {
                        this.sliderbar.Value = result;
                        this.NotifyPropertyChanged("CurrentValue");
                    }
                }
            }
        }

        /// <summary>
        /// Min, Max and Increment are plain stored values with no change notification; changing
        /// them does not move the slider until CurrentValue is set again.
        /// </summary>
        public double Min
        {
            get
            {
                return this._minimum;
            }
            set
            {
                this._minimum = value;
            }
        }

        public double Max
        {
            get
            {
                return this._maximum;
            }
            set
            {
                this._maximum = value;
            }
        }

        public double Increment
        {
            get
            {
                return this._increment;
            }
            set
            {
                this._increment = value;
            }
        }

        /// <summary>
        /// Text of the unit label; the getter calls ToString on the label's Content.
        /// </summary>
        public string Unit
        {
            get
            {
                return this.unitLabel.Content.ToString();
            }
            set
            {
                this.unitLabel.Content = value;
            }
        }

        public Visibility UnitLabelVisibility
        {
            get
            {
                return this.unitLabel.Visibility;
            }
            set
            {
                this.unitLabel.Visibility = value;
            }
        }

        public Visibility EditBoxVisibility
        {
            get
            {
                return this.editbox.Visibility;
            }
            set
            {
                this.editbox.Visibility = value;
            }
        }

        public Visibility SliderVisibility
        {
            get
            {
                return this.sliderbar.Visibility;
            }
            set
            {
                this.sliderbar.Visibility = value;
            }
        }

        public double MinLabelWidth
        {
            get
            {
                return this.nameLabel.MinWidth;
            }
            set
            {
                this.nameLabel.MinWidth = value;
            }
        }

        public double MaxLabelWidth
        {
            get
            {
                return this.nameLabel.MaxWidth;
            }
            set
            {
                this.nameLabel.MaxWidth = value;
            }
        }

        /// <summary>
        /// The getter reports the rendered ActualWidth while the setter requests Width, so a read
        /// right after a set can return the old width until layout runs.
        /// </summary>
        public double EditBoxWidth
        {
            get
            {
                return this.editbox.ActualWidth;
            }
            set
            {
                this.editbox.Width = value;
            }
        }

        public double MinEditBoxWidth
        {
            get
            {
                return this.editbox.MinWidth;
            }
            set
            {
                this.editbox.MinWidth = value;
            }
        }

        public double MaxEditBoxWidth
        {
            get
            {
                return this.editbox.MaxWidth;
            }
            set
            {
                this.editbox.MaxWidth = value;
            }
        }

        /// <summary>
        /// Only setting true rebuilds the layout through LabelAppearOnTop; setting false just
        /// records the flag and leaves the current arrangement.
        /// </summary>
        public bool NameLabelOnTop
        {
            get
            {
                return this._nameLabelOnTop;
            }
            set
            {
                this._nameLabelOnTop = value;
                if (this._nameLabelOnTop)
                {
                    LabelAppearOnTop();
                }
            }
        }

        /// <summary>
        /// Like NameLabelOnTop: only true rebuilds the layout, here through LabelAppearOnBottom.
        /// </summary>
        public bool NameLabelOnBottom
        {
            get
            {
                return this._nameLabelOnBottom;
            }
            set
            {
                this._nameLabelOnBottom = value;
                if (this._nameLabelOnBottom)
                {
                    LabelAppearOnBottom();
                }
            }
        }

        /// <summary>
        /// Making the control its own DataContext lets the XAML bindings resolve against the
        /// properties above. The timer created here is not started; SetRefreshTime starts one when
        /// given a positive interval.
        /// </summary>
        public LogarithmicSliderControl()
        {
            this.InitializeComponent();

            this.DataContext = this;

            // Construct the timer
            this._timer = new System.Windows.Forms.Timer();

            // Attach Background Thread
            this._updateWorker = new BackgroundWorker();
            // DoWork waits on a pool thread and RunWorkerCompleted applies the node state, so each
            // callback is handled as a throttle step followed by an update step.
            this._updateWorker.DoWork += new DoWorkEventHandler(_updateWorker_DoWork);
            this._updateWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this._updateWorker_RunWorkerCompleted);
        }

        // Destructor to unregister properly
        ~LogarithmicSliderControl()
        {
            // Perform the necessary clean up to release all allocated resources
            if (this._counter != 0)
            {
                // Runs only while a callback registration is still counted, so a control that was
                // never connected, or has already disconnected, skips it.
                this.Disconnect();
            }
        }

        /// <summary>
        /// Builds a second control on the same node map and node as originalControl and copies its
        /// presentation settings. The mapper is copied before Connect so that bounds checks convert
        /// input the same way. Connect throws if the node is not found, and that exception leaves
        /// this constructor. The later SetMin and SetMax replace the bounds Connect just read from
        /// the node with the original control's values, and SetRefreshTime starts this control's
        /// own timer.
        /// </summary>
        internal LogarithmicSliderControl(LogarithmicSliderControl originalControl)
        {
            this.InitializeComponent();

            this.DataContext = this;

            // Construct the timer
            this._timer = new System.Windows.Forms.Timer();

            // Attach Background Thread
            this._updateWorker = new BackgroundWorker();
            this._updateWorker.DoWork += new DoWorkEventHandler(_updateWorker_DoWork);
            this._updateWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this._updateWorker_RunWorkerCompleted);

            this.SetMapper(originalControl.GetMapper());
            this.Connect(originalControl.NodeMap, originalControl.GetNodeToControl(), originalControl.GetControlNameLabel());
            this.SetNameLabelBoldness(originalControl.NameLabelBoldness);
            this.SetVisibility(originalControl.ControlVisibility);
            this.SetControlID(originalControl.ControlID);
            this.SetMin(originalControl.GetMin());
            this.SetMax(originalControl.GetMax());
            this.SetControlNameLabel(originalControl.ControlNameLabel);
            this.SetNameLabelVisibility(originalControl.NameLabelVisibility);
            this.SetNameLabelBoldness(originalControl.GetNameLabelBoldness());

            // A failure while copying the tooltip is swallowed so the remaining settings still
            // carry over.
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
            this.NameLabelOnTop = originalControl.NameLabelOnTop;
            this.NameLabelOnBottom = originalControl.NameLabelOnBottom;
            this.UnitLabelVisibility = originalControl.UnitLabelVisibility;
            this.MinLabelWidth = originalControl.MinLabelWidth;
            this.MaxLabelWidth = originalControl.MaxLabelWidth;
            this.MinEditBoxWidth = originalControl.MinEditBoxWidth;
            this.MaxEditBoxWidth = originalControl.MinEditBoxWidth;
        }

        // Dispose method
        protected override void Dispose(bool disposing)
        {
            // The _disposed flag makes repeated calls skip Disconnect; both the disposing path and
            // the finalizer path disconnect, because removing node callbacks is the only cleanup
            // done here.
            if (!this._disposed)
            {
                if (disposing)
                {
                    // Free other state (managed objects).
                }

                // Free your own state (unmanaged objects).
                this.Disconnect();

                // Set disposed flag.
                this._disposed = true;
            }

            base.Dispose(disposing);
        }

        // Set the minimum value of the control
        public override void SetMin(double min)
        {
            this.Min = min;
        }

        // Set the maximum value of the control
        public override void SetMax(double max)
        {
            this.Max = max;
        }

        // Set the refresh time (Property should be refresh in _refreshTime ms)
        public override void SetRefreshTime(int seconds)
        {
            // The value is stored through RefreshTime, and the timer interval comes from
            // _refreshTime; zero or below leaves periodic refresh off. Each positive call creates
            // and starts a new timer whose ticks go to timer_Tick.
            this.RefreshTime = seconds;

            if (this._refreshTime > 0)
            {
                try
                {
                    this._timer = new System.Windows.Forms.Timer();
                    this._timer.Interval = this._refreshTime;
                    this._timer.Tick += new EventHandler(this.timer_Tick);
                    this._timer.Start();
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Reloads bounds, label, unit, tooltip and value from the node, then reapplies the enabled
        /// flags, and does nothing without a node map. _initializing is held true so the slider's
        /// ValueChanged and CheckValueBounds do not treat the reload as user input; finally clears
        /// it even if the reload throws, and exceptions are swallowed. Passing ControlNameLabel
        /// keeps the current label unless it is empty, in which case the node's display name is
        /// used.
        /// </summary>
        public override void Refresh()
        {
            if (this._nodeMap == null)
            {
                return;
            }

            try
            {
                this._initializing = true;

                this.UpdateControlValues(this._nodeType, this._nodeMap, this.PropertyToControl, this.ControlNameLabel);
                this.UpdateControlStatus();
            }
            catch (Exception)
            {
            }
            finally
            {
                this._initializing = false;
            }
        }

        public void SetUnitLabel(string unitLabel)
        {
            this.Unit = unitLabel;
        }

        public void SetUnitLabelVisibility(Visibility visibility)
        {
            this.UnitLabelVisibility = visibility;
        }

        /// <summary>
        /// With overrideDefault false, the call leaves the edit box visibility unchanged.
        /// </summary>
        public void SetEditBoxVisibility(bool overrideDefault, Visibility visibility)
        {
            if (overrideDefault)
            {
                this.editbox.Visibility = visibility;
            }
        }

        public void SetSliderVisibility(Visibility visibility)
        {
            this.sliderbar.Visibility = visibility;
        }

        public override double GetMin()
        {
            return this.Min;
        }

        public override double GetMax()
        {
            return this.Max;
        }

        /// <summary>
        /// Stores the map and node name, then looks up the node and records its runtime type and
        /// whether it is implemented. A missing node marks the feature unavailable, disables the UI
        /// through UpdateControlStatus and rethrows. Otherwise it loads values, sets up the alias
        /// spinner, applies the enabled flags and subscribes to node updates, all under
        /// _initializing; failures in that second stage are only logged. An empty node name or a
        /// null map is stored and the method returns without touching the UI.
        /// </summary>
        public override void Connect(INodeMap nodemap, string nodename, string namelabel = "")
        {
            this._propertyToControl = nodename;
            this._nodeMap = nodemap;

            // Serial number and model name are fetched only when they are not already known, so a
            // reconnect keeps them.
            if (nodemap != null && nodename.Length > 0)
            {
                // Retrieve camera serial number
                if (string.IsNullOrWhiteSpace(this._serialNumber))
                {
                    this._serialNumber = RetrieveSerialNumber(nodemap);
                }

                // Retrieve camera model name
                if (string.IsNullOrWhiteSpace(this._deviceModelName))
                {
                    this._deviceModelName = RetrieveModelName(nodemap);
                }

                try
                {
                    this._node = nodemap.GetNode<INode>(nodename);

                    if (this._node == null)
                    {
                        throw new Exception("Feature not found");
                    }

                    // The exact runtime type is compared later with Float and Integer; a node of
                    // any other type gets only a warning in UpdateControlValues and no value.
                    this._nodeType = this._node.GetType();
                    this._featureAvailable = this._node.IsImplemented;
                }
                catch (Exception ex)
                {
                    this._featureAvailable = false;
                    this.UpdateControlStatus();
                    // The debug log keeps the original exception; the rethrown exception carries
                    // only its message.
                    log.Debug(string.Format("{1}Problem accessing {0} node. {2}", this._propertyToControl, this.FormattedSerialNumber, ex.Message), ex);
                    throw new Exception(string.Format("Problem accessing {0} node. {1}", this._propertyToControl, ex.Message));
                }

                this._initializing = true;

                try
                {
                    this.UpdateControlValues(this._nodeType, this._nodeMap, this._propertyToControl, namelabel);

                    // This check runs after UpdateControlValues has filled _floatNode. On a first
                    // connect _pAliasNode is still null during that load, so the spinner is seeded
                    // here directly from the alias node rather than through SpinnerValue.
                    if (this._nodeType == typeof(Float))
                    {
                        if (this._floatNode.Alias != null && this._floatNode.Alias.GetType() == typeof(Integer) && this._floatNode.Alias.IsReadable)
                        {
                            this._pAliasNode = this._floatNode.Alias as Integer;

                            this.SpinButtonVisibility = Visibility.Visible;
                            this.spinnerControl.Value = this._pAliasNode.Value;
                            this.spinnerControl.Change = this._pAliasNode.Increment;
                            this.spinnerControl.Maximum = this._pAliasNode.Max;
                            this.spinnerControl.Minimum = this._pAliasNode.Min;

                            // From here on, spinner changes are forwarded to the alias node by
                            // spinnerControl_ValueChanged.
                            this.spinnerControl.ValueChanged += new RoutedPropertyChangedEventHandler<decimal>(this.spinnerControl_ValueChanged);
                        }
                        else
                        {
                            this.SpinButtonVisibility = Visibility.Hidden;
                        }
                    }
                    else
                    {
                        this.SpinButtonVisibility = Visibility.Hidden;
                    }

                    this.UpdateControlStatus();
                    // Subscription happens after the values are loaded and while _initializing is
                    // still set, so node_Updated ignores any update raised during setup.
                    this.RegisterGenICamCallbacks();
                    this.RegisterInterfaceEvents();
                }
                catch (Exception ex)
                {
                    log.Error(string.Format("{1}Problem accessing {0} node.", this._propertyToControl, this.FormattedSerialNumber), ex);
                }
                finally
                {
                    this._initializing = false;
                }
            }
        }

        // Function to disconnect from the nodemap
        public override void Disconnect()
        {
            // Removes the update handler from whichever typed node is set, then clears the node
            // references and the mapper before handing off to the base class; the decrement pairs
            // with the increment in RegisterGenICamCallbacks. Exceptions are swallowed so Dispose
            // and the finalizer can call this without failing.
            try
            {
                // Unregister callback
                if (this._floatNode != null)
                {
                    this._floatNode.Updated -= this.node_Updated;
                    this._floatNode = null;
                }
                else if (this._integerNode != null)
                {
                    this._integerNode.Updated -= this.node_Updated;
                    this._integerNode = null;
                }

                this._node = null;

                this._mapper = null;

                this._counter--;

                base.Disconnect();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Subscribes node_Updated to the float node if present, otherwise to the integer node, and
        /// counts the registration in _counter even when neither node is set.
        /// </summary>
        private void RegisterGenICamCallbacks()
        {
            if (this._floatNode != null)
            {
                this._floatNode.Updated += new NodeEventHandler(this.node_Updated);
            }
            else if (this._integerNode != null)
            {
                this._integerNode.Updated += new NodeEventHandler(this.node_Updated);
            }

            this._counter++;
        }

        /// <summary>
        /// Applies a throttled device update: it reads the node's current state, updates label,
        /// tooltip, bounds, value and enabled flags, and records whether anything shown changed.
        /// _isUpdating and _skipCallback stay set meanwhile, so node_Updated drops new updates and
        /// slider changes made here are not written back. If anything changed, Refresh then reloads
        /// the full state.
        /// </summary>
        [HandleProcessCorruptedStateExceptions, SecurityCritical]
        private void _updateWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Reading e.Result of a cancelled run throws, so nothing is applied.
            if (e.Cancelled)
            {
                return;
            }

            bool refreshRequired = false;

            try
            {
                // Timer OnTick after UpdateControlValues
                this.Dispatcher.Invoke(new Action(() =>
                {
                    // Invoke runs this block synchronously on the UI thread, so the
                    // refreshRequired set inside it is visible to the check after the call; a
                    // return inside only leaves the block, and the finally still resets both
                    // flags.
                    this._isUpdating = true;
                    this._skipCallback = true;

                    var currentNode = e.Result as INode;

                    var currentNodeStatus = new NodeStatus(currentNode, null, 2);

                    // A node whose state could not be read is skipped without touching the
                    // control.
                    if (currentNodeStatus.ExceptionObject != null)
                    {
                        return;
                    }

                    string anonymousMessage = string.Format("Spinnaker Callback: Feature=\"{0}\"", currentNodeStatus.NodeName);
                    anonymousMessage += string.Format(", Value=\"{0}\"", currentNodeStatus.CurrentStringValue);

                    LogNodeCallback(log, currentNodeStatus.NodeName, anonymousMessage);

                    if (this._controlNameLabel != currentNodeStatus.NodeDisplayName)
                    {
                        this.ControlNameLabel = currentNodeStatus.NodeDisplayName;
                    }

                    if (this._tooltip != currentNodeStatus.Tooltip)
                    {
                        this.ControlToolTip = currentNodeStatus.Tooltip;
                        refreshRequired = true;
                    }

                    if (this.Min != currentNodeStatus.Min)
                    {
                        this.Min = currentNodeStatus.Min;
                        refreshRequired = true;
                    }

                    if (this.Max != currentNodeStatus.Max)
                    {
                        this.Max = currentNodeStatus.Max;
                        // A new Max rebuilds the edit box hint with five significant digits in the
                        // current culture; for example, Min 0.5 and Max 1000000 give "Min: 0.5,
                        // Max: 1E+06".
                        this.EditBoxTooltip = string.Format("Min: {0}, Max: {1}", this.Min.ToString("G5"), this.Max.ToString("G5"));
                        refreshRequired = true;
                    }

                    if (!double.IsNaN(currentNodeStatus.CurrentValue))
                    {
                        // CurrentValue is computed back through log2Double, so a tiny
                        // floating-point difference from the round trip also counts as a change
                        // here.
                        if (this.CurrentValue != currentNodeStatus.CurrentValue)
                        {
                            // IValue callback updates from a seperate thread
                            if (!this.Dispatcher.CheckAccess())
                            {
                                this.Dispatcher.BeginInvoke(new System.Action(() =>
                                {
                                    this.sliderbar.ValueChanged -= this.sliderbar_ValueChanged;
                                    this.CurrentValue = currentNodeStatus.CurrentValue;
                                    this.sliderbar.ValueChanged += this.sliderbar_ValueChanged;
                                }), DispatcherPriority.Background, null);
                            }
                            else
                            {
                                // The slider's ValueChanged handler is detached while the device
                                // value is shown, so this display update is not written back to
                                // the node.
                                this.sliderbar.ValueChanged -= this.sliderbar_ValueChanged;
                                this.CurrentValue = currentNodeStatus.CurrentValue;
                                this.sliderbar.ValueChanged += this.sliderbar_ValueChanged;
                            }

                            refreshRequired = true;
                        }
                    }

                    // Unlike the unavailable case in UpdateControlStatus, a non-writable node
                    // leaves the edit box enabled but read-only.
                    if (!currentNodeStatus.IsWritable)
                    {
                        this.IsEditable = false;
                        this.IsSliderBarEnabled = false;
                        this.IsEditboxReadOnly = true;
                        this.IsSpinnerControlEnabled = false;
                        this.SpinButtonVisibility = Visibility.Hidden;
                    }

                    if (currentNodeStatus.IsWritable)
                    {
                        this.IsEditable = true;
                        this.IsSliderBarEnabled = true;
                        this.IsEditboxEnabled = true;
                        this.IsSpinnerControlEnabled = true;
                        this.SpinButtonVisibility = Visibility.Visible;
                        this.IsEditboxReadOnly = false;
                    }
                }));
            }
            catch (Exception e1)
            {
                log.Debug(string.Format("{1}Problem updating control for {0} node", this._propertyToControl, this.FormattedSerialNumber), e1);
            }
            finally
            {
                this._skipCallback = false;
                this._isUpdating = false;
            }

            // When nothing shown has changed, the full Refresh and its node re-read are skipped.
            if (!refreshRequired)
            {
                return;
            }

            if (!this.Dispatcher.CheckAccess())
            {
                this.Dispatcher.BeginInvoke(new System.Action(() =>
                {
                    this.Refresh();
                }), DispatcherPriority.Background, null);
            }
            else
            {
                this.Refresh();
            }
        }

        /// <summary>
        /// Waits 1000 / _maxRefreshRateHz milliseconds on the worker thread (integer division, so
        /// 100 ms at 10 Hz and 333 ms at 3 Hz), then passes the node through unchanged as the
        /// result; with the IsBusy check in node_Updated, this caps how often device updates reach
        /// the UI.
        /// </summary>
        private void _updateWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Manage max update rate
            System.Threading.Thread.Sleep(1000 / this._maxRefreshRateHz);

            var currentNode = e.Argument as INode;
            e.Result = currentNode;
        }

        /// <summary>
        /// Handles the node's Updated event. It drops the update while the user drags or types,
        /// while values are being loaded or applied, without a node map, while an earlier update is
        /// still pending, or while the control is not visible. Otherwise it hands the node to the
        /// worker. A dropped update is not replayed; the control catches up only on a later
        /// callback or a Refresh.
        /// </summary>
        private void node_Updated(INode node)
        {
            // skip callback if value was changed by Spinnaker or if control is being dragged
            if (this._dragStarted || this._initializing || this._skipCallback || this._isEditing)
            {
                return;
            }

            if (this._nodeMap == null)
            {
                return;
            }

            // Skip callback if control update in progress
            if (this._updateWorker.IsBusy || this._isUpdating)
            {
                return;
            }

            if (!this.IsVisible)
            {
                return;
            }

            this._updateWorker.RunWorkerAsync(node);
        }

        /// <summary>
        /// Marks an edit as active, which blocks device callbacks in node_Updated, and keeps the
        /// edit box text if it parses as a number so CancelEdit can restore it; unparseable text
        /// leaves the previous _oldValue in place.
        /// </summary>
        public void BeginEdit()
        {
            this._isEditing = true;

            double tempValue = 0;

            if (double.TryParse(this.editbox.Text, out tempValue))
            {
                this._oldValue = tempValue;
            }
        }

        /// <summary>
        /// Writing the text raises editbox_TextChanged again, which runs its own BeginEdit and
        /// bounds check before this method clears _isEditing.
        /// </summary>
        public void CancelEdit()
        {
            this.editbox.Text = this._oldValue.ToString();

            this._isEditing = false;
        }

        /// <summary>
        /// Keeps the committed text as the new restore point when it parses, then lets device
        /// callbacks through again.
        /// </summary>
        public void EndEdit()
        {
            double tempValue = 0;

            if (double.TryParse(this.editbox.Text, out tempValue))
            {
                this._oldValue = tempValue;
            }

            this._isEditing = false;
        }

        /// <summary>
        /// Applies typed text live. Text that passes the bounds check moves the slider through
        /// CurrentValue, and because _skipCallback is not set, the slider's ValueChanged then
        /// writes the node unless a drag is in progress. For a writable node, text that fails the
        /// check, such as letters or a number above Max, goes to CancelEdit instead. Changes during
        /// _initializing are ignored, so text set while loading is not applied.
        /// </summary>
        private void editbox_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            if (this._initializing)
            {
                return;
            }

            this.BeginEdit();

            if (!this.CheckValueBounds(this.editbox.Text))
            {
                this.CancelEdit();
                return;
            }

            try
            {
                double tempValue = 0;

                if (double.TryParse(this.editbox.Text, out tempValue))
                {
                    this.CurrentValue = tempValue;

                    this.SyncSpinnerValue();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// A double click selects all the text and is marked handled so the default word selection
        /// does not replace that selection.
        /// </summary>
        private void editbox_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (e.ClickCount == 2)
            {
                e.Handled = true;

                this.editbox.SelectAll();
            }

            this.BeginEdit();
        }

        /// <summary>
        /// On mouse release over the slider, reports the node to the analytics log; the node write
        /// itself happens in sliderbar_ValueChanged or sliderbar_DragCompleted.
        /// </summary>
        private void Sliderbar_OnPreviewMouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (this._nodeType == typeof(Integer))
            {
                this.AnalyticsNodeUpdateAction(analytics, this._node, this._integerNode.ToString());
            }
            else if (this._nodeType == typeof(Float))
            {
                this.AnalyticsNodeUpdateAction(analytics, this._node, string.Format("{0:0.00}", this._floatNode.Value));
            }
        }

        /// <summary>
        /// Double clicks on the slider are marked handled, so they are swallowed.
        /// </summary>
        private void Sliderbar_OnPreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (e.ClickCount == 2)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Returns whether input is acceptable for the node. During _initializing it returns false.
        /// It returns true without checking when the node type is neither Float nor Integer, when
        /// the node is not writable, or when an exception occurs. The mapper, if set, first
        /// converts the displayed text to the node's format. Without a mapper, integer input must
        /// parse as a long, so "12.5" fails; float input is parsed in the current culture. A value
        /// outside Min..Max fails, for example 1001 with Max 1000.
        /// </summary>
        private bool CheckValueBounds(string input)
        {
            if (this._initializing)
            {
                return false;
            }

            bool boundCheck = true;

            if (this._nodeType == typeof(Integer))
            {
                try
                {
                    if ((this._integerNode != null) && this._integerNode.IsWritable)
                    {
                        string valueInNodeContext;
                        if (this._mapper != null)
                        {
                            valueInNodeContext = this._mapper.ConvertStringToNodeFormat(this._propertyToControl, input);
                        }
                        else
                        {
                            valueInNodeContext = input;
                        }

                        long tempValue = 0;
                        if (long.TryParse(valueInNodeContext, out tempValue))
                        {
                            if ((tempValue < this.Min) || (tempValue > this.Max))
                            {
                                boundCheck = false;
                            }
                        }
                        else
                        {
                            // Alert user the value is not an integer
                            boundCheck = false;
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            else if (this._nodeType == typeof(Float))
            {
                try
                {
                    if ((this._floatNode != null) && this._floatNode.IsWritable)
                    {
                        string valueInNodeContext;
                        if (this._mapper != null)
                        {
                            valueInNodeContext = this._mapper.ConvertStringToNodeFormat(this._propertyToControl, input);
                        }
                        else
                        {
                            valueInNodeContext = input;
                        }

                        float tempValue = 0;
                        if (float.TryParse(valueInNodeContext, out tempValue))
                        {
                            if ((tempValue < this.Min) || (tempValue > this.Max))
                            {
                                boundCheck = false;
                            }
                        }
                        else
                        {
                            // Alert User the value is not a float
                            boundCheck = false;
                        }
                    }
                }
                catch (Exception)
                {
                }
            }

            return boundCheck;
        }

        /// <summary>
        /// Sets the enabled flags from the node state in three tiers. No node, or an unavailable
        /// node, disables everything including the edit box. An available but non-writable node
        /// leaves the edit box enabled and read-only. A writable node enables everything. Setting
        /// SpinButtonVisibility to Visible still reads back Hidden without an alias node. Errors
        /// are logged and rethrown with only the message.
        /// </summary>
        private void UpdateControlStatus()
        {
            try
            {
                if (this._node == null)
                {
                    this.IsEditable = false;
                    this.IsSliderBarEnabled = false;
                    this.IsEditboxEnabled = false;
                    this.IsSpinnerControlEnabled = false;
                    this.SpinButtonVisibility = Visibility.Hidden;
                    return;
                }

                if (!this._node.IsAvailable)
                {
                    this.IsEditable = false;
                    this.IsSliderBarEnabled = false;
                    this.IsEditboxEnabled = false;
                    this.IsSpinnerControlEnabled = false;
                    this.SpinButtonVisibility = Visibility.Hidden;
                    return;
                }

                if (!this._node.IsWritable)
                {
                    this.IsEditable = false;
                    this.IsSliderBarEnabled = false;
                    this.IsEditboxReadOnly = true;
                    this.IsSpinnerControlEnabled = false;
                    this.SpinButtonVisibility = Visibility.Hidden;
                    return;
                }

                this.IsEditable = true;
                this.IsSliderBarEnabled = true;
                this.IsEditboxEnabled = true;
                this.IsSpinnerControlEnabled = true;
                this.SpinButtonVisibility = Visibility.Visible;
                this.IsEditboxReadOnly = false;
            }
            catch (Exception e)
            {
                log.Error(string.Format("{0}There was a problem updating control status.", this.FormattedSerialNumber), e);

                throw new Exception(e.Message);
            }
        }

        /// <summary>
        /// Reads the typed node from the map and copies bounds, label, unit, tooltip and current
        /// value into the control; an explicit namelabel overrides the node's display name. Bounds
        /// are set before CurrentValue because double2Log uses them to place the slider. Values are
        /// set under _skipCallback so the slider move is not written back. If the typed lookup
        /// throws, the method logs and returns, and earlier values stay.
        /// </summary>
        private void UpdateControlValues(Type type, INodeMap nodemap, string nodename, string namelabel = "")
        {
            if (type == typeof(Float))
            {
                try
                {
                    this._floatNode = nodemap.GetNode<IFloat>(nodename);
                }
                catch (Exception ex)
                {
                    log.Error(string.Format("{1}Problem obtaining {0} from NodeMap.", nodename, this.FormattedSerialNumber), ex);
                    return;
                }

                if (this.Min != this._floatNode.Min)
                {
                    this.Min = this._floatNode.Min;
                }

                if (this.Max != this._floatNode.Max)
                {
                    this.Max = this._floatNode.Max;
                }

                this.ControlNameLabel = (namelabel.Length == 0) ? this._floatNode.DisplayName : namelabel;

                this.Unit = this._floatNode.Unit;

                this.ControlToolTip = this._floatNode.ToolTip;

                this.IsNodeReadable = this._floatNode.IsReadable;

                if (this._isNodeReadable)
                {
                    try
                    {
                        this._skipCallback = true;

                        // The spinner value is read here only once _pAliasNode is set, which means
                        // on reloads after Connect.
                        if ((this._pAliasNode != null) && this._pAliasNode.IsReadable)
                        {
                            this.SpinnerValue = this._pAliasNode.Value;
                        }

                        this.CurrentValue = this._floatNode.Value;
                    }
                    catch
                    {
                    }
                    finally
                    {
                        this._skipCallback = false;
                    }
                }
            }
            else if (type == typeof(Integer))
            {
                try
                {
                    this._integerNode = nodemap.GetNode<IInteger>(nodename);
                }
                catch (Exception ex)
                {
                    log.Error(string.Format("{1}Problem obtaining {0} from NodeMap.", nodename, this.FormattedSerialNumber), ex);
                    return;
                }

                if (this.Min != this._integerNode.Min)
                {
                    this.Min = this._integerNode.Min;
                }

                if (this.Max != this._integerNode.Max)
                {
                    this.Max = this._integerNode.Max;
                }

                this.Increment = this._integerNode.Increment;
                // Integer nodes make the slider snap to ticks and show no unit.
                this.sliderbar.IsSnapToTickEnabled = true;

                this.IsNodeReadable = this._integerNode.IsReadable;

                if (this._isNodeReadable)
                {
                    try
                    {
                        this._skipCallback = true;
                        this.CurrentValue = this._integerNode.Value;
                    }
                    catch (Exception)
                    {
                    }
                    finally
                    {
                        this._skipCallback = false;
                    }
                }

                this.ControlNameLabel = (namelabel.Length == 0) ? this._integerNode.DisplayName : namelabel;

                this.Unit = string.Empty;

                this.ControlToolTip = this._integerNode.ToolTip;
            }
            else
            {
                log.Warn(string.Format("{0}Unexpected control type.", this.FormattedSerialNumber));
            }

            try
            {
                // The edit box hint uses invariant culture with five significant digits; for
                // example, Min 0.000123456 is shown as 0.00012346. Any failure leaves the old
                // hint.
                this.editbox.ToolTip = string.Format("Min: {0}, Max: {1}", this.Min.ToString("G5", System.Globalization.CultureInfo.InvariantCulture), this.Max.ToString("G5", System.Globalization.CultureInfo.InvariantCulture));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Periodic refresh from the WinForms timer. It is skipped during a slider drag or while
        /// _editStarted is set, and exceptions are swallowed.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            try
            {
                if (this._dragStarted || this._editStarted)
                {
                    return;
                }

                this.Refresh();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Enter commits the edit. Out-of-bounds text is reverted; otherwise the edit ends, the
        /// Text binding pushes the text to its source, the spinner is re-read from the alias node
        /// and the value is reported to analytics. Escape reverts to the last kept text. Exceptions
        /// on Enter are swallowed.
        /// </summary>
        private void editbox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                try
                {
                    if (!this.CheckValueBounds(this.editbox.Text))
                    {
                        this.CancelEdit();
                        return;
                    }

                    this.EndEdit();

                    var bindingExpression = this.editbox.GetBindingExpression(TextBox.TextProperty);
                    bindingExpression.UpdateSource();

                    this.SyncSpinnerValue();

                    if (this._nodeType == typeof(Integer))
                    {
                        this.AnalyticsNodeUpdateAction(analytics, this._node, this.CurrentValue.ToString());
                    }
                    else if (this._nodeType == typeof(Float))
                    {
                        this.AnalyticsNodeUpdateAction(analytics, this._node, string.Format("{0:0.00}", this.CurrentValue));
                    }
                }
                catch
                {
                }
            }
            else if (e.Key == System.Windows.Input.Key.Escape)
            {
                this.CancelEdit();
            }
        }

        /// <summary>
        /// Same commit as Enter but without the analytics report; leaving the box with text that
        /// fails the bounds check reverts it.
        /// </summary>
        private void editbox_LostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            if (!this.CheckValueBounds(this.editbox.Text))
            {
                this.CancelEdit();
                return;
            }

            this.EndEdit();

            var bindingExpression = this.editbox.GetBindingExpression(TextBox.TextProperty);
            bindingExpression.UpdateSource();

            this.SyncSpinnerValue();
        }

        /// <summary>
        /// Writes the value once when a drag ends. _dragStarted is still true while CurrentValue is
        /// set, so the slider's ValueChanged handler skips its own write and only UpdateNodeValue
        /// writes; clearing the flag first would let the handler write as well. The position goes
        /// through log2Double and double2Log before the write.
        /// </summary>
        private void sliderbar_DragCompleted(object sender, System.Windows.Controls.Primitives.DragCompletedEventArgs e)
        {
            this.CurrentValue = this.log2Double(this.sliderbar.Value);

            this.UpdateNodeValue();

            this._dragStarted = false;

            SyncSpinnerValue();
        }

        private void sliderbar_DragStarted(object sender, System.Windows.Controls.Primitives.DragStartedEventArgs e)
        {
            this._dragStarted = true;
        }

        /// <summary>
        /// When no drag is in progress, each slider change, such as a track click or a keyboard
        /// step, is written to the node at once; during a drag the write waits for
        /// sliderbar_DragCompleted. Programmatic changes under _skipCallback or _initializing are
        /// skipped.
        /// </summary>
        private void sliderbar_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (this._skipCallback || this._initializing)
            {
                return;
            }

            // for better responsiveness update node value immediately if control is not being dragged
            if (!this._dragStarted)
            {
                this.CurrentValue = this.log2Double(this.sliderbar.Value);
                this.UpdateNodeValue();
            }
        }

        // Update the node value based on the user's input
        private bool UpdateNodeValue()
        {
            // Writes CurrentValue to the node, adjusting integers to a legal step, then reads the
            // stored value back into the slider. During _initializing it returns false without
            // writing.
            if (this._initializing)
            {
                return false;
            }

            // ret stays true when the node type matches neither branch; it becomes false only for
            // a non-writable node, or just before a write error is rethrown.
            var ret = true;

            if (this._nodeType == typeof(Integer))
            {
                try
                {
                    if ((this._integerNode != null) && this._integerNode.IsWritable)
                    {
                        // Integer nodes take the rounded slider value, which is then moved to a
                        // legal step in the direction of travel relative to the node's current
                        // value.
                        double val = Math.Round(this.CurrentValue);
                        double currVal = this._integerNode.Value;

                        // For this node the value snaps to Min plus a multiple of the increment.
                        // The loop walks nextValue through Min, Min+inc and so on until it reaches
                        // val, then takes the step below when decreasing and the step at or above
                        // otherwise. With Min 1000, increment 500 and val 2200 the steps are 1000,
                        // 1500, 2000 and 2500, so the result is 2000 if the current value is 3000
                        // and 2500 if it is 2000.
                        if (this.PropertyToControl == "DeviceLinkThroughputLimit")
                        {
                            ////Calculate the value to be a factor of linemax
                            long prevValue = 0;
                            long nextValue = 0;
                            int i = 0;

                            while (nextValue < val)
                            {
                                prevValue = nextValue;
                                nextValue = (this._integerNode.Increment * i++) + this._integerNode.Min;
                            }

                            if (val < currVal)
                            {
                                val = prevValue;
                            }
                            else
                            {
                                val = nextValue;
                            }
                        }
                        else
                        {
                            ////Calculate the value to be a factor of increment
                            while (this._integerNode.Increment > 0 && (val % this._integerNode.Increment) != 0)
                            {
                                // Other integer nodes step val by one toward a multiple of the
                                // increment counted from zero, not from Min: with increment 4 and
                                // current value 100, val 103 rises to 104 and val 97 falls to 96.
                                // An increment of zero or below leaves val unchanged.
                                if (val < currVal)
                                {
                                    val = val - 1;
                                }
                                else
                                {
                                    val = val + 1;
                                }
                            }
                        }

                        // Each attempt sets _skipCallback so the node's own update event during
                        // the write is not applied back; finally clears it after every attempt,
                        // even a failed one.
                        bool success = false;
                        int retries = 0;

                        // Gets around optimistic locking issue
                        while (!success && retries < k_numOfRetried)
                        {
                            try
                            {
                                this._skipCallback = true;
                                this._integerNode.Value = (long)val;

                                this.LogNodeUpdateAction(log, this._node, val.ToString());

                                success = true;
                            }
                            catch (Exception)
                            {
                                retries++;
                            }
                            finally
                            {
                                this._skipCallback = false;
                            }
                        }
                    }
                    else
                    {
                        ret = false;
                    }
                }
                catch (Exception ex)
                {
                    ret = false;

                    throw new Exception(string.Format("Error updating node value for {0}. {1}", this._propertyToControl, ex.Message));
                }
                finally
                {
                    // The read-back under _skipCallback makes the slider show the value the node
                    // actually holds after rounding, clamping or a failed write, without writing
                    // it again.
                    if ((this._integerNode != null) && this._integerNode.IsReadable)
                    {
                        this._skipCallback = true;
                        this.CurrentValue = this._integerNode.Value;
                        this._skipCallback = false;
                    }
                }
            }
            else if (this._nodeType == typeof(Float))
            {
                try
                {
                    if ((this._floatNode != null) && this._floatNode.IsWritable)
                    {
                        bool success = false;
                        int retries = 0;

                        // Gets around optimistic locking issue
                        while (!success && retries < k_numOfRetried)
                        {
                            try
                            {
                                this._skipCallback = true;
                                // Float nodes get the slider value as it is, without step
                                // snapping.
                                this._floatNode.Value = this.CurrentValue;

                                this.LogNodeUpdateAction(log, this._node, this.CurrentValue.ToString());

                                success = true;
                            }
                            catch (Exception)
                            {
                                retries++;
                            }
                            finally
                            {
                                this._skipCallback = false;
                            }
                        }
                    }
                    else
                    {
                        ret = false;
                    }
                }
                catch (Exception ex)
                {
                    ret = false;

                    throw new Exception(string.Format("Error updating node value for {0}. {1}", this._propertyToControl, ex.Message));
                }
                finally
                {
                    if ((this._floatNode != null) && this._floatNode.IsReadable)
                    {
                        this._skipCallback = true;
                        this.CurrentValue = this._floatNode.Value;
                        this._skipCallback = false;
                    }
                }
            }

            // On a normal return, dependent controls are refreshed so values tied to this node are
            // re-read; a rethrown write error skips this.
            if (this._dependencyControlList != null && this._dependencyControlList.Count > 0)
            {
                this._dependencyControlList.Refresh();
            }

            return ret;
        }

        // Reset the UI elements to their default place on the screen
        public void SliderAppearRight()
        {
            // Rebuilds rootLayout with the name label, edit box, unit label and lock icon docked
            // left in that order and the slider added last. Clear detaches the current children so
            // they can be added again. _skipCallback keeps any slider value change during the
            // rebuild from being written to the node, and any layout error is swallowed.
            try
            {
                this._skipCallback = true;
                this.rootLayout.Children.Clear();

                DockPanel.SetDock(this.nameLabel, Dock.Left);
                DockPanel.SetDock(this.editboxContainer, Dock.Left);
                DockPanel.SetDock(this.unitLabel, Dock.Left);
                DockPanel.SetDock(this.lockIcon, Dock.Left);

                this.rootLayout.Children.Add(this.nameLabel);
                this.rootLayout.Children.Add(this.editboxContainer);
                this.rootLayout.Children.Add(this.unitLabel);
                this.rootLayout.Children.Add(this.lockIcon);
                this.rootLayout.Children.Add(this.sliderbar);

                this.UpdateControlStatus();
            }
            catch
            {
            }
            finally
            {
                this._skipCallback = false;
            }
        }

        // Reset the UI elements to their default place on the screen
        public void SliderAppearLeft()
        {
            // The name label docks left while unit, edit box and lock icon dock right in that
            // order, so the row reads name, slider, lock icon, edit box, unit, with the slider in
            // the space between the two groups.
            try
            {
                this._skipCallback = true;
                this.rootLayout.Children.Clear();

                DockPanel.SetDock(this.nameLabel, Dock.Left);
                DockPanel.SetDock(this.unitLabel, Dock.Right);
                DockPanel.SetDock(this.editboxContainer, Dock.Right);
                DockPanel.SetDock(this.lockIcon, Dock.Right);

                this.rootLayout.Children.Add(this.nameLabel);
                this.rootLayout.Children.Add(this.unitLabel);
                this.rootLayout.Children.Add(this.editboxContainer);
                this.rootLayout.Children.Add(this.lockIcon);
                this.rootLayout.Children.Add(this.sliderbar);

                this.UpdateControlStatus();
            }
            catch
            {
            }
            finally
            {
                this._skipCallback = false;
            }
        }

        // nameLabel appears on top of the control rather than left of the control
        public void LabelAppearOnTop()
        {
            // Puts the name label in its own row at the top and moves the other elements into a
            // new inner DockPanel docked at the bottom, where they read slider, edit box, unit,
            // lock icon. Turning LastChildFill off makes that inner panel keep its Bottom dock
            // instead of filling the remaining space.
            try
            {
                this._skipCallback = true;

                // remove all UI elements
                this.rootLayout.Children.Clear();

                // set dock for each element
                DockPanel.SetDock(this.nameLabel, Dock.Top);
                DockPanel.SetDock(this.lockIcon, Dock.Right);
                DockPanel.SetDock(this.unitLabel, Dock.Right);
                DockPanel.SetDock(this.editboxContainer, Dock.Right);
                DockPanel.SetDock(this.sliderbar, Dock.Left);

                // initialize single line control that holds all the UI components except nameLabel
                DockPanel singleLineDockPanel = new DockPanel();
                DockPanel.SetDock(singleLineDockPanel, Dock.Bottom);

                singleLineDockPanel.Children.Add(this.lockIcon);
                singleLineDockPanel.Children.Add(this.unitLabel);
                singleLineDockPanel.Children.Add(this.editboxContainer);
                singleLineDockPanel.Children.Add(this.sliderbar);

                // add elements to the root control
                this.rootLayout.LastChildFill = false;
                this.rootLayout.Children.Add(this.nameLabel);
                this.rootLayout.Children.Add(singleLineDockPanel);

                this.UpdateControlStatus();
            }
            catch
            {
            }
            finally
            {
                this._skipCallback = false;
            }
        }

        // nameLabel appears on bottom of the control rather than left of the control
        public void LabelAppearOnBottom()
        {
            // Same inner row as LabelAppearOnTop, but the label docks at the bottom; LastChildFill
            // is left unchanged here, and when it is true the inner row, added last, fills the
            // space above the label.
            try
            {
                this._skipCallback = true;

                // remove all UI elements
                this.rootLayout.Children.Clear();

                // initialize single line control that holds all the UI components except nameLabel
                DockPanel singleLineDockPanel = new DockPanel();

                // set dock for each element
                DockPanel.SetDock(this.nameLabel, Dock.Bottom);
                DockPanel.SetDock(this.lockIcon, Dock.Right);
                DockPanel.SetDock(this.unitLabel, Dock.Right);
                DockPanel.SetDock(this.editboxContainer, Dock.Right);
                DockPanel.SetDock(this.sliderbar, Dock.Left);

                singleLineDockPanel.Children.Add(this.lockIcon);
                singleLineDockPanel.Children.Add(this.unitLabel);
                singleLineDockPanel.Children.Add(this.editboxContainer);
                singleLineDockPanel.Children.Add(this.sliderbar);

                // add elements to the root control
                this.rootLayout.Children.Add(this.nameLabel);
                this.rootLayout.Children.Add(singleLineDockPanel);

                this.UpdateControlStatus();
            }
            catch
            {
            }
            finally
            {
                this._skipCallback = false;
            }
        }

        /// <summary>
        /// Copies the alias node's value into SpinnerValue with the spinner's ValueChanged handler
        /// detached, so refreshing the display is not written back to the alias node; without a
        /// readable alias it does nothing.
        /// </summary>
        private void SyncSpinnerValue()
        {
            if (this._pAliasNode != null)
            {
                if (this._pAliasNode.IsReadable)
                {
                    this.spinnerControl.ValueChanged -= this.spinnerControl_ValueChanged;
                    this.SpinnerValue = this._pAliasNode.Value;
                    this.spinnerControl.ValueChanged += this.spinnerControl_ValueChanged;
                }
            }
        }

        /// <summary>
        /// Double clicks on the spinner are marked handled, so they are swallowed.
        /// </summary>
        private void spinnerControl_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Takes over single clicks on the spinner: each one is marked handled, and only a click on
        /// a Rectangle named UpRect or DownRect re-reads the alias value and steps SpinnerValue by
        /// one (7 becomes 8 on UpRect), whatever the alias node's increment is. The click is then
        /// reported to analytics with the slider's current value.
        /// </summary>
        private void spinnerControl_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (e.ClickCount == 1)
            {
                e.Handled = true;

                var org = e.OriginalSource;

                if (null != org)
                {
                    if (org.GetType() == typeof(System.Windows.Shapes.Rectangle))
                    {
                        var r = org as System.Windows.Shapes.Rectangle;

                        if (r == null)
                        {
                            return;
                        }

                        this.SyncSpinnerValue();

                        if (r.Name == "UpRect")
                        {
                            this.SpinnerValue = this.SpinnerValue + 1;
                        }
                        else if (r.Name == "DownRect")
                        {
                            this.SpinnerValue = this.SpinnerValue - 1;
                        }

                        if (this._nodeType == typeof(Integer))
                        {
                            this.AnalyticsNodeUpdateAction(analytics, this._node, this.CurrentValue.ToString());
                        }
                        else if (this._nodeType == typeof(Float))
                        {
                            this.AnalyticsNodeUpdateAction(analytics, this._node, string.Format("{0:0.00}", this.CurrentValue));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes SpinnerValue, not the event's new value, to the alias node when the alias is
        /// writable, and skips this under _skipCallback. The write is logged before it is made; a
        /// failed write is logged at debug level and otherwise ignored.
        /// </summary>
        private void spinnerControl_ValueChanged(object sender, RoutedPropertyChangedEventArgs<decimal> e)
        {
            if (this._skipCallback)
            {
                return;
            }

            if (this._pAliasNode != null)
            {
                try
                {
                    if (this._pAliasNode.IsWritable)
                    {
                        this.LogNodeUpdateAction(log, this._pAliasNode, this.SpinnerValue.ToString());
                        this._pAliasNode.Value = this.SpinnerValue;
                    }
                }
                catch (Exception ex)
                {
                    log.Debug(string.Format("{1}Problem updating pAlias \"{2}\" for {0} node.", this._propertyToControl, this.FormattedSerialNumber, this._pAliasNode.Name), ex);
                }
            }
        }

        /// <summary>
        /// Maps a slider position in 0..100 to a value on a logarithmic scale: value = exp(ln Min +
        /// position * (ln Max - ln Min) / 100). With Min 10 and Max 1000, position 0 gives 10, 50
        /// gives 100 and 100 gives 1000. A Min or Max of zero or below gives NaN or infinite
        /// results.
        /// </summary>
        private double log2Double(double position)
        {
            int start = 0;
            int end = 100;

            double minp = Math.Log(this.Min);
            double maxp = Math.Log(this.Max);

            double scale = (maxp - minp) / (end - start);
            return Math.Exp(minp + (scale * (position - start)));
        }

        /// <summary>
        /// Inverse of log2Double: position = (ln value - ln Min) * 100 / (ln Max - ln Min), so with
        /// Min 10 and Max 1000 the value 100 gives 50. A value of zero or below gives negative
        /// infinity or NaN, which the CurrentValue setter ignores. When Min equals Max the scale is
        /// zero, and the division also yields infinity or NaN.
        /// </summary>
        private double double2Log(double value)
        {
            int start = 0;
            int end = 100;

            double minp = Math.Log(this.Min);
            double maxp = Math.Log(this.Max);

            double scale = (maxp - minp) / (end - start);
            return (Math.Log(value) - minp) / scale + start;
        }

        /// <summary>
        /// Selecting all the text and starting an edit on focus stops device callbacks from
        /// overwriting the text while the box has focus.
        /// </summary>
        private void editbox_GotFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            this.editbox.SelectAll();

            this.BeginEdit();
        }
    }
}
