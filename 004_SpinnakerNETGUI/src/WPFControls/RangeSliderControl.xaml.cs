/*
 * Pairs two sliders with two GenApi nodes that hold the lower and upper limit of a range. The
 * lower node's runtime type decides whether both are handled as Float or as Integer nodes. Connect
 * finds the nodes, seeds Minimum, Maximum, the step sizes and both values, then subscribes to each
 * node's Updated event. Once the control is loaded, slider moves write to the nodes and then
 * re-read both. Camera-side updates go to one of four BackgroundWorkers: DoWork takes a NodeStatus
 * snapshot off the UI thread, and RunWorkerCompleted pushes the value back and sets editability.
 * _skipCallbacks and the inherited _initializing flag stop values that the control pushes into
 * itself from being written back or handled again.
 */
using System.Windows;
using log4net;
using SpinnakerNET.GenApi;
using System;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using System.Windows.Controls;
using System.Windows.Input;
using Visibility = System.Windows.Visibility;

namespace SpinnakerNET.GUI.WPFControls
{
    /// <summary>
    /// Interaction logic for RangeSliderControl.xaml
    /// </summary>
    public partial class RangeSliderControl : BaseClass
    {
        /// <summary>
        /// Allocate logger object
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(RangeSliderControl));

        /// <summary>
        /// Separate logger, looked up by the fixed name "Analytics" rather than by type; the
        /// mouse-up and Return-key handlers pass it to AnalyticsNodeUpdateAction to record values
        /// the user set.
        /// </summary>
        private static readonly ILog analytics = LogManager.GetLogger("Analytics");

        /// <summary>
        /// True only when awaiting callbacks. This flag prevents feedback loops due to cross-updating.
        /// </summary>
        private bool _skipCallbacks = false;

        /// <summary>
        /// Flag indicating if this object has been disposed
        /// </summary>
        private bool _disposed = false;

        /// <summary>
        /// Flag indicating if the name label is placed above the slider.
        /// </summary>
        private bool _nameLabelOnTop = false;

        /// <summary>
        /// Name of the node that implements the minimum value of the property.
        /// </summary>
        private string _lowerLimitNodeName;

        /// <summary>
        /// Name of the node that implements the maximum value of the property for an low-high type property.
        /// </summary>
        private string _upperLimitNodeName;

        /// <summary>
        /// IFloat Node for the node that implements the minimum of the property
        /// </summary>
        private IFloat _lowerLimitFloatNode = null;

        /// <summary>
        /// IFloat Node for the node that implements the maximum of the property, for low-high types.
        /// </summary>
        private IFloat _upperLimitFloatNode = null;

        /// <summary>
        /// IInteger Node for the node that implements the minumum value of the property.
        /// </summary>
        private IInteger _lowerLimitIntegerNode = null;

        /// <summary>
        /// IInteger Node for the node that implements the maximum of the property, for low-high types.
        /// </summary>
        private IInteger _upperLimitIntegerNode = null;

        /// <summary>
        /// Background worker that handles all of the Spinnaker callbacks for the Upper Limit Node (when NodeType is Low/High).
        /// </summary>
        private BackgroundWorker _floatUpperLimitNodeUpdateWorker;

        /// <summary>
        /// Background worker that handles all of the Spinnaker callbacks (ValueWithUnit or Scale and Offset types).
        /// </summary>
        private BackgroundWorker _floatLowerLimitNodeUpdateWorker;

        /// <summary>
        /// Background worker that handles all of the Spinnaker callbacks for the Upper Limit Node (when NodeType is Low/High).
        /// </summary>
        private BackgroundWorker _integerUpperLimitNodeUpdateWorker;

        /// <summary>
        /// Background worker that handles all of the Spinnaker callbacks (ValueWithUnit or Scale and Offset types).
        /// </summary>
        private BackgroundWorker _integerLowerLimitNodeUpdateWorker;

        /// <summary>
        /// Minimum slider value.
        /// </summary>
        private double _minimum = 0;

        /// <summary>
        /// Maximum slider value.
        /// </summary>
        private double _maximum = 10;

        /// <summary>
        /// Step for a small slider move; Connect sets it to 1 for Float nodes and to the lower
        /// node's Increment for Integer nodes.
        /// </summary>
        private double _smallChange = 1;

        /// <summary>
        /// Step for a large move; Connect sets it to 2 for Float nodes and to twice SmallChange for
        /// Integer nodes, e.g. Increment 4 gives 4 and 8.
        /// </summary>
        private double _largeChange = 2;

        /// <summary>
        /// Backing field of RangeSliderLowerValue; the default 0 matches the default _minimum until
        /// Connect reads the node.
        /// </summary>
        private double _lowerValue = 0;

        /// <summary>
        /// Backing field of RangeSliderUpperValue; the default 10 matches the default _maximum
        /// until Connect reads the node.
        /// </summary>
        private double _upperValue = 10;

        /// <summary>
        /// Placeholder shown until a caller sets Unit; Connect writes the node's unit straight to
        /// unitLabel.Content instead of through this field.
        /// </summary>
        private string _unit = @"unit";

        private Visibility _unitLabelVisibility = Visibility.Visible;

        /// <summary>
        /// Changed only through SetUpperLimitEditBoxVisibility, and only when its override flag is
        /// true.
        /// </summary>
        private Visibility _upperLimitEditBoxVisibility = Visibility.Visible;

        /// <summary>
        /// Changed only through SetLowerLimitEditBoxVisibility, and only when its override flag is
        /// true.
        /// </summary>
        private Visibility _lowerLimitEditBoxVisibility = Visibility.Visible;

        /// <summary>
        /// Layout widths in device-independent units, published through bound properties so the
        /// XAML can size labels and edit boxes.
        /// </summary>
        private double _minLabelWidth = 120;

        private double _maxLabelWidth = 300;

        private double _textBoxWidth = 60;

        private double _minEditboxWidth = 120;

        private double _maxEditboxWidth = 300;

        /// <summary>
        /// Tooltip text for the upper value box; rebuilt from the upper node's display name and
        /// limits whenever UpperValueTextboxTooltip is assigned.
        /// </summary>
        private string _upperTextboxTooltip = "";

        /// <summary>
        /// Tooltip text for the lower value box; rebuilt from the lower node's display name and
        /// limits whenever LowerValueTextboxTooltip is assigned.
        /// </summary>
        private string _lowerTextboxTooltip = "";

        /// <summary>
        /// NodeName of the node that implements the minimum of the property.
        /// </summary>
        public string LowerLimitNodeName
        {
            // Assigned in Connect once the lower node has been found, before the node type is
            // checked, so it can hold a name even when Connect then throws.
            get
            {
                return _lowerLimitNodeName;
            }
        }

        /// <summary>
        /// Node Name of the node that implements the maximum of the property.
        /// </summary>
        public string UpperLimitNodeName
        {
            // Assigned in Connect together with LowerLimitNodeName; Disconnect leaves both names
            // in place.
            get
            {
                return _upperLimitNodeName;
            }
        }

        /// <summary>
        /// Each setter from here on stores the value and raises NotifyPropertyChanged with the
        /// property's own name, so bindings resolved through DataContext = this refresh; a
        /// mismatched name string would leave the bound element stale.
        /// </summary>
        public double TextBoxWidth
        {
            get
            {
                return _textBoxWidth;
            }

            set
            {
                _textBoxWidth = value;
                NotifyPropertyChanged("TextBoxWidth");
            }
        }

        public double SmallChange
        {
            get
            {
                return _smallChange;
            }

            set
            {
                _smallChange = value;
                NotifyPropertyChanged("SmallChange");
            }
        }

        public double LargeChange
        {
            get
            {
                return _largeChange;
            }

            set
            {
                _largeChange = value;
                NotifyPropertyChanged("LargeChange");
            }
        }

        /// <summary>
        /// Value of the lower thumb as a double, even for Integer nodes; Connect, the worker
        /// completion handler and RetrieveLatestLowerLimitNodeValue set it from the node.
        /// </summary>
        public double RangeSliderLowerValue
        {
            get
            {
                return _lowerValue;
            }

            set
            {
                // _skipCallbacks is raised only around the field write and is cleared before the
                // change notification goes out.
                _skipCallbacks = true;
                _lowerValue = value;
                _skipCallbacks = false;
                NotifyPropertyChanged("RangeSliderLowerValue");
            }
        }

        /// <summary>
        /// Value of the upper thumb; written the same way as RangeSliderLowerValue, from the upper
        /// node.
        /// </summary>
        public double RangeSliderUpperValue
        {
            get
            {
                return _upperValue;
            }

            set
            {
                _skipCallbacks = true;
                _upperValue = value;
                _skipCallbacks = false;
                NotifyPropertyChanged("RangeSliderUpperValue");
            }
        }

        /// <summary>
        /// Minimum value of the slider
        /// </summary>
        public double Minimum
        {
            // Connect sets it from the lower node's Min, and GetMin returns it; SetMin changes the
            // slider controls directly and leaves this property as it is.
            get
            {
                return _minimum;
            }

            set
            {
                _minimum = value;
                NotifyPropertyChanged("Minimum");
            }
        }

        /// <summary>
        /// Maximum value of the slider.
        /// </summary>
        public double Maximum
        {
            // Connect sets it from the upper node's Max, and GetMax returns it; SetMax changes the
            // slider controls directly and leaves this property as it is.
            get
            {
                return _maximum;
            }

            set
            {
                _maximum = value;
                NotifyPropertyChanged("Maximum");
            }
        }

        public string Unit
        {
            get
            {
                return _unit;
            }

            set
            {
                _unit = value;
                NotifyPropertyChanged("Unit");
            }
        }

        public Visibility UnitLabelVisibility
        {
            get
            {
                return _unitLabelVisibility;
            }

            set
            {
                _unitLabelVisibility = value;
                NotifyPropertyChanged("UnitLabelVisibility");
            }
        }

        public Visibility UpperLimitEditBoxVisibility
        {
            get
            {
                return _upperLimitEditBoxVisibility;
            }

            set
            {
                _upperLimitEditBoxVisibility = value;
                NotifyPropertyChanged("UpperLimitEditBoxVisibility");
            }
        }

        public Visibility LowerLimitEditBoxVisibility
        {
            get
            {
                return _lowerLimitEditBoxVisibility;
            }

            set
            {
                _lowerLimitEditBoxVisibility = value;
                NotifyPropertyChanged("LowerLimitEditBoxVisibility");
            }
        }

        public double MinLabelWidth
        {
            get
            {
                return _minLabelWidth;
            }

            set
            {
                _minLabelWidth = value;
                NotifyPropertyChanged("MinLabelWidth");
            }
        }

        public double MaxLabelWidth
        {
            get
            {
                return _maxLabelWidth;
            }

            set
            {
                _maxLabelWidth = value;
                NotifyPropertyChanged("MaxLabelWidth");
            }
        }

        public double MinEditBoxWidth
        {
            get
            {
                return _minEditboxWidth;
            }

            set
            {
                _minEditboxWidth = value;
                NotifyPropertyChanged("MinEditBoxWidth");
            }
        }

        public double MaxEditBoxWidth
        {
            get
            {
                return _maxEditboxWidth;
            }

            set
            {
                _maxEditboxWidth = value;
                NotifyPropertyChanged("MaxEditBoxWidth");
            }
        }

        public bool NameLabelOnTop
        {
            get
            {
                return _nameLabelOnTop;
            }

            // Only true changes the layout, by switching rootLayout to vertical; assigning false
            // just stores the flag and does not raise a change notification.
            set
            {
                _nameLabelOnTop = value;
                if (_nameLabelOnTop)
                {
                    LabelAppearOnTop();
                }
            }
        }

        public string LowerValueTextboxTooltip
        {
            get
            {
                return _lowerTextboxTooltip;
            }

            // The assigned value is not stored: any assignment, such as the "" that callers use,
            // rebuilds the text from the lower node's DisplayName, Min and Max with up to two
            // decimals, e.g. Min 0 and Max 1.256 give "… Min:0 Max:1.26". Integer limits print
            // without decimals; an unset node or any other node type gives "".
            set
            {
                if (_nodeType == typeof(Float))
                {
                    if (_lowerLimitFloatNode != null && _lowerLimitFloatNode != null && _lowerLimitFloatNode != null)
                    {
                        _lowerTextboxTooltip = String.Format("{0} Min:{1:0.##} Max:{2:0.##}", _lowerLimitFloatNode.DisplayName, _lowerLimitFloatNode.Min, _lowerLimitFloatNode.Max);
                    }
                    else
                    {
                        _lowerTextboxTooltip = "";
                    }
                }
                else if (_nodeType == typeof(Integer))
                {
                    if (_lowerLimitIntegerNode != null && _lowerLimitIntegerNode != null && _lowerLimitIntegerNode != null)
                    {
                        _lowerTextboxTooltip = String.Format("{0} Min:{1:0.##} Max:{2:0.##}", _lowerLimitIntegerNode.DisplayName, _lowerLimitIntegerNode.Min, _lowerLimitIntegerNode.Max);
                    }
                    else
                    {
                        _lowerTextboxTooltip = "";
                    }
                }
                else
                {
                    _lowerTextboxTooltip = "";
                }
                NotifyPropertyChanged("LowerValueTextboxTooltip");
            }
        }

        public string UpperValueTextboxTooltip
        {
            get
            {
                return _upperTextboxTooltip;
            }

            // Works like LowerValueTextboxTooltip but reads the upper node's DisplayName, Min and
            // Max.
            set
            {
                if (_nodeType == typeof(Float))
                {
                    if (_upperLimitFloatNode != null && _upperLimitFloatNode != null && _upperLimitFloatNode != null)
                    {
                        _upperTextboxTooltip = String.Format("{0} Min:{1:0.##} Max:{2:0.##}", _upperLimitFloatNode.DisplayName, _upperLimitFloatNode.Min, _upperLimitFloatNode.Max);
                    }
                    else
                    {
                        _upperTextboxTooltip = "";
                    }
                }
                else if (_nodeType == typeof(Integer))
                {
                    if (_upperLimitIntegerNode != null && _upperLimitIntegerNode != null && _upperLimitIntegerNode != null)
                    {
                        _upperTextboxTooltip = String.Format("{0} Min:{1:0.##} Max:{2:0.##}", _upperLimitIntegerNode.DisplayName, _upperLimitIntegerNode.Min, _upperLimitIntegerNode.Max);
                    }
                    else
                    {
                        _upperTextboxTooltip = "";
                    }
                }
                else
                {
                    _upperTextboxTooltip = "";
                }
                NotifyPropertyChanged("UpperValueTextboxTooltip");
            }
        }

        #region Constructors
        /// <summary>
        /// XAML callable constructor
        /// </summary>
        public RangeSliderControl()
        {
            InitializeComponent();
            // Bindings in the XAML resolve against this control's own properties.
            DataContext = this;

            // There is one worker per node and per type, so a read in flight for one limit does
            // not block updates of the other. The Float and Integer workers for the same limit
            // share one completion handler, because NodeStatus hides the type.
            _floatUpperLimitNodeUpdateWorker = new BackgroundWorker();
            _floatUpperLimitNodeUpdateWorker.DoWork += floatUpperLimitNodeUpdateWorker_DoWork;
            _floatUpperLimitNodeUpdateWorker.RunWorkerCompleted += UpperLimitNodeUpdateWorker_RunWorkerCompleted;

            _floatLowerLimitNodeUpdateWorker = new BackgroundWorker();
            _floatLowerLimitNodeUpdateWorker.DoWork += floatLowerLimitNodeUpdateWorker_DoWork;
            _floatLowerLimitNodeUpdateWorker.RunWorkerCompleted += LowerLimitNodeUpdateWorker_RunWorkerCompleted;

            _integerUpperLimitNodeUpdateWorker = new BackgroundWorker();
            _integerUpperLimitNodeUpdateWorker.DoWork += integerUpperLimitUpdateWorker_DoWork;
            _integerUpperLimitNodeUpdateWorker.RunWorkerCompleted += UpperLimitNodeUpdateWorker_RunWorkerCompleted;

            _integerLowerLimitNodeUpdateWorker = new BackgroundWorker();
            _integerLowerLimitNodeUpdateWorker.DoWork += integerLowerLimitUpdateWorker_DoWork;
            _integerLowerLimitNodeUpdateWorker.RunWorkerCompleted += LowerLimitNodeUpdateWorker_RunWorkerCompleted;
        }
        #endregion

        #region Destructor
        #region IDisp Implementation
        /// <summary>
        /// Implementation for the IDisposable interface.
        /// </summary>
        /// <param name="disposing">Set to <i>true</i>
        /// when explicitly disposing this object, or set to <i>false</i>
        /// when being implicitly disposed during finalization.
        /// </param>
        ///
        protected override void Dispose(bool disposing)
        {
            // _disposed makes Disconnect run at most once, while base.Dispose is still called on
            // every call.
            if (!_disposed)
            {
                if (disposing)
                {
                    // Nothing to do yet.
                }
                // Release unmanaged objects.
                // No genicam handles created explicitly here.

                // Release unmanaged memory.
                // No unmanaged memory allocated here.

                Disconnect();
                _disposed = true;
            }
            // Have base release what it needs
            base.Dispose(disposing);
        }
        #endregion
        #endregion

        #region Event handlers
        /// <summary>
        /// Preview mouse-up fires when the user releases the lower slider, and the current lower
        /// value is then recorded in analytics; a node of any type other than Integer or Float
        /// records nothing.
        /// </summary>
        private void LowerSlider_OnPreviewMouseUp(Object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (_nodeType == typeof(Integer))
            {
                AnalyticsNodeUpdateAction(analytics, _lowerLimitIntegerNode, RangeSliderLowerValue.ToString());
            }
            else if (_nodeType == typeof(Float))
            {
                AnalyticsNodeUpdateAction(analytics, _lowerLimitFloatNode, RangeSliderLowerValue.ToString());
            }
        }

        /// <summary>
        /// Counterpart for the upper slider, recording RangeSliderUpperValue against the upper
        /// node.
        /// </summary>
        private void UpperSlider_OnPreviewMouseUp(Object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (_nodeType == typeof(Integer))
            {
                AnalyticsNodeUpdateAction(analytics, _upperLimitIntegerNode, RangeSliderUpperValue.ToString());
            }
            else if (_nodeType == typeof(Float))
            {
                AnalyticsNodeUpdateAction(analytics, _upperLimitFloatNode, RangeSliderUpperValue.ToString());
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Controls the minimum value of the slider.
        /// </summary>
        public override void SetMin(double min)
        {
            // Both thumbs get the same bound; the Minimum property is left unchanged, so GetMin
            // still returns the value from Connect.
            UpperSlider.Minimum = min;
            LowerSlider.Minimum = min;
        }

        /// <summary>
        /// Controls the maximum value of the slider.
        /// </summary>
        public override void SetMax(double max)
        {
            // Both thumbs get the same bound; the Maximum property is left unchanged, so GetMax
            // still returns the value from Connect.
            UpperSlider.Maximum = max;
            LowerSlider.Maximum = max;
        }

        public override void SetNameLabelVisibility(Visibility visibility)
        {
            NameLabelVisibility = visibility;
        }

        /// <summary>
        /// Sets the refresh time for the control
        /// </summary>
        /// <param name="seconds"></param>
        public override void SetRefreshTime(int seconds)
        {
            // A new WinForms timer is created on each call while _refreshTime is positive, and
            // every tick calls Refresh. If creating or starting the timer throws, the error is
            // dropped and the control simply gets no periodic refresh.
            RefreshTime = seconds;

            if (_refreshTime > 0)
            {
                try
                {
                    _timer = new System.Windows.Forms.Timer();
                    _timer.Interval = _refreshTime;
                    _timer.Tick += timer_Tick;
                    _timer.Start();
                }
                // If we can't start the timer, nothing more to do
                catch (Exception)
                {
                    // Disable refresh
                }
            }
        }

        /// <summary>
        /// This periodically updates the surface
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            // Exceptions are dropped here so that a failed node read during a tick does not escape
            // into the UI message loop.
            try
            {
                Refresh();
            }
            catch (Exception)
            {
                // Ignore. Can't do a lot in a gui.
            }
        }

        /// <summary>
        /// Refreshes controls
        /// </summary>
        public override void Refresh()
        {
            // Re-reads both nodes, then assigns "" to each tooltip so its text is rebuilt from the
            // nodes' current limits. Any exception stops the remaining steps without a report.
            try
            {
                RetrieveLatestLowerLimitNodeValue();
                RetrieveLatestUpperLimitNodeValue();

                LowerValueTextboxTooltip = "";
                UpperValueTextboxTooltip = "";
            }
            catch (Exception)
            {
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

        public void SetLowerLimitEditBoxVisibility(bool overrideDefault, Visibility visibility)
        {
            if (overrideDefault)
            {
                LowerLimitEditBoxVisibility = visibility;
            }
        }

        public void SetUpperLimitEditBoxVisibility(bool overrideDefault, Visibility visibility)
        {
            if (overrideDefault)
            {
                UpperLimitEditBoxVisibility = visibility;
            }
        }

        /// <summary>
        /// Gets the minimum value of the property.
        /// </summary>
        /// <returns>Minimum property value.</returns>
        public override double GetMin()
        {
            return Minimum;
        }

        /// <summary>
        /// Gets the maximum value of the property.
        /// </summary>
        /// <returns>Maximum property value.</returns>
        public override double GetMax()
        {
            return Maximum;
        }
        #endregion

        #region Internal Methods (connects and disconnects to specific features via their nodes)
        /// <summary>
        /// Single-node connect is not supported by this control; use the overload taking a lower and an upper limit node name.
        /// </summary>
        /// <param name="nodemap">The nodemap that aggregates the property nodes.</param>
        /// <param name="nodename">Name of the node.</param>
        public override void Connect(INodeMap nodemap, string nodename, string namelabel = "")
        {
            // key off the upper limit node name as it is the method to disambiguate from int/float connect().
            throw new NotImplementedException(String.Format("See Connect(NodeMap nodemap, string lowerLimitNodeName, string upperLimitNodeName, string namelabel"));
        }

        /// <summary>
        /// Connects a given property to a node.
        /// </summary>
        /// <param name="nodemap">The nodemap that aggregates the property nodes.</param>
        /// <param name="lowerLimitNodeName">Name of the node for implementing the min of the low-high type property.</param>
        /// <param name="upperLimitNodeName">Name of the node for implementing the max of the low-high type property</param>
        public void Connect(INodeMap nodemap, string lowerLimitNodeName, string upperLimitNodeName, string namelabel = "")
        {
            // Both names must be non-empty and the node map non-null; a null name throws at
            // .Length before the try block. The initialisation block below runs whether this test
            // passes or not.
            if ((nodemap != null) && lowerLimitNodeName.Length > 0 && upperLimitNodeName.Length > 0)
            {
                try
                {
                    // Serial number and model name are read from the node map only while they are
                    // still blank, so later Connect calls reuse the cached values.
                    if (String.IsNullOrWhiteSpace(_serialNumber))
                    {
                        _serialNumber = RetrieveSerialNumber(nodemap);
                    } if (String.IsNullOrWhiteSpace(_deviceModelName))
                    {
                        _deviceModelName = RetrieveModelName(nodemap);
                    }

                    // Only the lower node is looked up generically; its runtime type then fixes
                    // the type used to fetch both nodes.
                    INode node = nodemap.GetNode<INode>(lowerLimitNodeName);
                    if (node == null)
                    {
                        // A missing lower node marks the feature unavailable, is logged at debug
                        // level, and is thrown; the catch below wraps it again.
                        _featureAvailable = false;
                        log.Debug(String.Format("{2}Unsupported feature in RangeSlider: {0} {1}", lowerLimitNodeName, upperLimitNodeName, FormattedSerialNumber));
                        throw new Exception(String.Format("{2}Unsupported feature in RangeSlider: {0} {1}", lowerLimitNodeName, upperLimitNodeName, FormattedSerialNumber));
                    }
                    _nodeType = node.GetType();

                    _lowerLimitNodeName = lowerLimitNodeName;
                    _upperLimitNodeName = upperLimitNodeName;
                    _nodeMap = nodemap;

                    // The range runs from the lower node's Min to the upper node's Max, so both
                    // thumbs share one scale; e.g. lower Min 0 and upper Max 100 give Minimum 0
                    // and Maximum 100.
                    if (_nodeType == typeof(Float))
                    {
                        _lowerLimitFloatNode = nodemap.GetNode<Float>(lowerLimitNodeName);
                        _upperLimitFloatNode = nodemap.GetNode<Float>(upperLimitNodeName);

                        Minimum = _lowerLimitFloatNode.Min;
                        Maximum = _upperLimitFloatNode.Max;

                        SmallChange = 1;
                        LargeChange = 2;

                        // The initial values go through the properties, so bound sliders and text
                        // boxes show the camera's current limits.
                        RangeSliderLowerValue = _lowerLimitFloatNode.Value;
                        RangeSliderUpperValue = _upperLimitFloatNode.Value;

                        // Only the lower node's unit is shown; both limits are assumed to share
                        // it.
                        unitLabel.Content = _lowerLimitFloatNode.Unit;

                        if (namelabel.Length != 0)
                        {
                            nameLabel.Content = namelabel;
                        }
                    }
                    else if (_nodeType == typeof(Integer))
                    {
                        _lowerLimitIntegerNode = nodemap.GetNode<Integer>(lowerLimitNodeName);
                        _upperLimitIntegerNode = nodemap.GetNode<Integer>(upperLimitNodeName);

                        Minimum = _lowerLimitIntegerNode.Min;
                        Maximum = _upperLimitIntegerNode.Max;

                        // Slider steps follow the node's Increment, so keyboard and page moves
                        // land on values the node can take.
                        SmallChange = _lowerLimitIntegerNode.Increment;
                        LargeChange = SmallChange * 2;

                        // The long node values widen to double here; SetValueToLowerNode and
                        // SetValueToUpperNode convert back with Convert.ToInt64.
                        RangeSliderLowerValue = _lowerLimitIntegerNode.Value;
                        RangeSliderUpperValue = _upperLimitIntegerNode.Value;

                        // Integer nodes get an empty unit label.
                        unitLabel.Content = "";

                        if (namelabel.Length != 0)
                        {
                            nameLabel.Content = namelabel;
                        }
                    }
                    else
                    {
                        // Any other node type, e.g. an enumeration, is rejected here and reported
                        // through the catch below.
                        throw new Exception("Unsupported node types. RangeSlider supports IFloat and IInteger types");
                    }

                    // Registered only after all node fields are set, and only on success.
                    RegisterInterfaceEvents();
                    _featureAvailable = true;
                }
                catch (Exception exception)
                {
                    // On failure the control is marked unavailable and UpdateControlStatus
                    // disables editing when the nodes are missing. The error is logged with the
                    // inner exception, then thrown again as a new Exception whose message carries
                    // the serial prefix and the original message.
                    _featureAvailable = false;
                    UpdateControlStatus();
                    log.Debug(String.Format("{0}Problem accessing nodes in RangeSlider.", FormattedSerialNumber), exception);
                    throw new Exception(String.Format("{1}Problem accessing nodes in RangeSlider. {0}", exception.Message, FormattedSerialNumber));
                }
            }

            // _initializing makes the node Updated handlers return early while the first reads and
            // the subscription happen.
            _initializing = true;
            try
            {
                RetrieveLatestLowerLimitNodeValue();
                RetrieveLatestUpperLimitNodeValue();
                UpdateControlStatus();
                // Needs both node fields set; otherwise it throws a NullReferenceException, which
                // the empty catch drops.
                RegisterGenICamCallbacks();
                // Slider ValueChanged handlers are attached only on Loaded, so values set during
                // Connect never write back to the nodes. Each Connect call adds another Loaded
                // handler.
                Loaded += new RoutedEventHandler(Slider_Loaded);
                _featureAvailable = true;
            }
            catch (Exception)
            {
            }
            finally
            {
                // Cleared in finally, so callbacks resume even when a step above threw.
                _initializing = false;
            }
        }

        /// <summary>
        /// Disconnects a node from the property.
        /// </summary>
        public override void Disconnect()
        {
            // Unsubscribing must come before the fields are cleared, because
            // UnregisterGenICamCallbacks skips nodes that are null. _nodeMap and the node names
            // are kept.
            try
            {
                UnregisterGenICamCallbacks();
                
                if (_nodeType == typeof(Float))
                {
                    _lowerLimitFloatNode = null;
                    _upperLimitFloatNode = null;
                }
                else if (_nodeType == typeof(Integer))
                {
                    _lowerLimitIntegerNode = null;
                    _upperLimitIntegerNode = null;
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region Genapi register/unregister callbacks
        /// <summary>
        /// Both nodes of the active type must be non-null before this call; a null node throws at
        /// the += step.
        /// </summary>
        private void RegisterGenICamCallbacks()
        {
            if (_nodeType == typeof(Float))
            {
                _lowerLimitFloatNode.Updated += LowerLimitFloatNode_Updated;
                _upperLimitFloatNode.Updated += UpperLimitFloatNode_Updated;
            }
            else if (_nodeType == typeof(Integer))
            {
                _lowerLimitIntegerNode.Updated += LowerLimitIntegerNode_Updated;
                _upperLimitIntegerNode.Updated += UpperLimitIntegerNode_Updated;
            }
        }

        /// <summary>
        /// Unsubscribes only when both nodes of the active type are set, so repeated Disconnect
        /// calls do nothing further.
        /// </summary>
        private void UnregisterGenICamCallbacks()
        {
            if (_nodeType == typeof(Float))
            {
                if (_lowerLimitFloatNode != null && _upperLimitFloatNode != null)
                {
                    _lowerLimitFloatNode.Updated -= LowerLimitFloatNode_Updated;
                    _upperLimitFloatNode.Updated -= UpperLimitFloatNode_Updated;
                }
            }
            else if (_nodeType == typeof(Integer))
            {
                if (_lowerLimitIntegerNode != null && _upperLimitIntegerNode != null)
                {
                    _lowerLimitIntegerNode.Updated -= LowerLimitIntegerNode_Updated;
                    _upperLimitIntegerNode.Updated -= UpperLimitIntegerNode_Updated;
                }
            }
        }
        #endregion

        #region WorkerCompleted event handler (updates after callback has finished)
        /// <summary>
        /// Runs on the thread that created the worker, which is the UI thread from the constructor,
        /// so control properties can be set here. The two attributes let .NET Framework 4 deliver
        /// corrupted-state exceptions to the catch below.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        [System.Security.SecurityCritical]  // required for .NET 4.0 if the previous attribute is applied
        private void UpperLimitNodeUpdateWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                try
                {
                    // _initializing stops node callbacks raised by this update from starting
                    // another worker run.
                    _initializing = true;
                    // If DoWork threw, reading e.Result throws, and the empty catch drops that
                    // exception.
                    NodeStatus status = (NodeStatus)e.Result;

                    // The value is applied even when the node then turns out to be unavailable or
                    // read-only; only editability depends on those checks.
                    RangeSliderUpperValue = status.CurrentValue;

                    if (!status.IsAvailable)
                    {
                        // Only this node's status is checked here; UpdateControlStatus is the path
                        // that checks both nodes together.
                        SetControlStatus(false);
                        return;
                    }
                    if (!status.IsWritable)
                    {
                        SetControlStatus(false);
                        return;
                    }

                    // Editing is enabled and both tooltips are rebuilt from the current node
                    // limits.
                    SetControlStatus(true);
                    LowerValueTextboxTooltip = "";
                    UpperValueTextboxTooltip = "";
                }
                catch (Exception)
                { }
            }
            finally
            {
                _initializing = false;
            }
        }

        /// <summary>
        /// Mirror of UpperLimitNodeUpdateWorker_RunWorkerCompleted for the lower value, without the
        /// corrupted-state attributes.
        /// </summary>
        private void LowerLimitNodeUpdateWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                try
                {
                    _initializing = true;
                    NodeStatus status = (NodeStatus)e.Result;

                    // The lower value is applied before the availability and writability checks,
                    // just as the upper value is in the other handler.
                    RangeSliderLowerValue = status.CurrentValue;

                    if (!status.IsAvailable)
                    {
                        SetControlStatus(false);
                        return;
                    }
                    if (!status.IsWritable)
                    {
                        SetControlStatus(false);
                        return;
                    }

                    SetControlStatus(true);
                    LowerValueTextboxTooltip = "";
                    UpperValueTextboxTooltip = "";
                }
                catch (Exception)
                { }
            }
            finally
            {
                _initializing = false;
            }
        }
        #endregion

        #region DoWork event handlers (what the worker does on a seperate thread)
        private void floatUpperLimitNodeUpdateWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a thread-pool thread. The node passed to RunWorkerAsync arrives as
            // e.Argument, and a NodeStatus snapshot of its current value is taken here, so the
            // completion handler does not read the node on the UI thread.
            INode node = e.Argument as INode;
            BackgroundWorker workerThread = sender as BackgroundWorker;

            NodeStatus status = new NodeStatus(node, null, NodeStatus.StatusType.CurrentValue);

            // The callback is logged as the feature name and its string value before the snapshot
            // is handed on through e.Result.
            string callbackResult = String.Format("Spinnaker Callback: Feature=\"{0}\"", status.NodeName);
            callbackResult += String.Format(", Value=\"{0}\"", status.CurrentStringValue);
            LogNodeCallback(log, status.NodeName, callbackResult);

            e.Result = status;
        }

        /// <summary>
        /// Same snapshot-and-log steps for the lower Float node; the result goes to
        /// LowerLimitNodeUpdateWorker_RunWorkerCompleted.
        /// </summary>
        private void floatLowerLimitNodeUpdateWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            INode node = e.Argument as INode;
            BackgroundWorker workerThread = sender as BackgroundWorker;

            NodeStatus status = new NodeStatus(node, null, NodeStatus.StatusType.CurrentValue);

            string callbackResult = String.Format("Spinnaker Callback: Feature=\"{0}\"", status.NodeName);
            callbackResult += String.Format(", Value=\"{0}\"", status.CurrentStringValue);
            LogNodeCallback(log, status.NodeName, callbackResult);

            e.Result = status;
        }

        /// <summary>
        /// Integer counterpart of the upper Float worker; NodeStatus handles both types, so the
        /// body is identical.
        /// </summary>
        private void integerUpperLimitUpdateWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            INode node = e.Argument as INode;
            BackgroundWorker workerThread = sender as BackgroundWorker;

            NodeStatus status = new NodeStatus(node, null, NodeStatus.StatusType.CurrentValue);

            string callbackResult = String.Format("Spinnaker Callback: Feature=\"{0}\"", status.NodeName);
            callbackResult += String.Format(", Value=\"{0}\"", status.CurrentStringValue);
            LogNodeCallback(log, status.NodeName, callbackResult);

            e.Result = status;
        }

        /// <summary>
        /// Integer counterpart of the lower Float worker, with an identical body.
        /// </summary>
        private void integerLowerLimitUpdateWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            INode node = e.Argument as INode;
            BackgroundWorker workerThread = sender as BackgroundWorker;

            NodeStatus status = new NodeStatus(node, null, NodeStatus.StatusType.CurrentValue);

            string callbackResult = String.Format("Spinnaker Callback: Feature=\"{0}\"", status.NodeName);
            callbackResult += String.Format(", Value=\"{0}\"", status.CurrentStringValue);
            LogNodeCallback(log, status.NodeName, callbackResult);

            e.Result = status;
        }
        #endregion

        #region Callbacks from Spinnaker (nodes updated in camera)
        /// <summary>
        /// This handles the callbacks for the upper limit node for Integer type nodes.
        /// </summary>
        /// <param name="node">Node that triggers the callback.</param>
        private void UpperLimitIntegerNode_Updated(INode node)
        {
            // Callbacks that the control caused itself, raised during Connect or while a value is
            // being pushed in, are dropped here.
            if (_initializing || _skipCallbacks)
            {
                return;
            }

            if (_nodeMap == null) { return; }
            if (_nodeMap == null) { return; }
            // This prevents the worker from swallowing up all of the callbacks. 
            if (_integerUpperLimitNodeUpdateWorker.IsBusy) { return; }
            // This prevents off screen work. 
            if (!this.IsVisible) { return; }
            // A new run starts only when the previous one has finished, since RunWorkerAsync
            // throws on a busy worker. Updates arriving in the meantime, or while the control is
            // hidden, are dropped, not queued.
            _integerUpperLimitNodeUpdateWorker.RunWorkerAsync(node);
        }

        /// <summary>
        /// This handles the callbacks for the lower limit node for Integer type nodes.
        /// </summary>
        /// <param name="node">Node that triggers the callback.</param>
        private void LowerLimitIntegerNode_Updated(INode node)
        {
            // Same filters as the upper Integer handler, feeding the lower Integer worker.
            if (_initializing || _skipCallbacks)
            {
                return;
            }

            if (_nodeMap == null) { return; }
            if (_nodeMap == null) { return; }
            // This prevents the worker from swallowing up all of the callbacks. 
            if (_integerLowerLimitNodeUpdateWorker.IsBusy) { return; }
            // This prevents off screen work. 
            if (!this.IsVisible) { return; }
            _integerLowerLimitNodeUpdateWorker.RunWorkerAsync(node);
        }

        /// <summary>
        /// This handles the callbacks for float nodes.
        /// </summary>
        /// <param name="node">Node that triggers the callback.</param>
        private void UpperLimitFloatNode_Updated(INode node)
        {
            // Same filters as the Integer handlers, feeding the upper Float worker.
            if (_initializing || _skipCallbacks)
            {
                return;
            }

            if (_nodeMap == null) { return; }
            // This prevents the worker from swallowing up all of the callbacks. 
            if (_floatUpperLimitNodeUpdateWorker.IsBusy) { return; }
            // This prevents off screen work. 
            if (!this.IsVisible) { return; }
            _floatUpperLimitNodeUpdateWorker.RunWorkerAsync(node);
        }

        /// <summary>
        /// This handles the callbacks for float nodes.
        /// </summary>
        /// <param name="node">Node that triggers the callback.</param>
        private void LowerLimitFloatNode_Updated(INode node)
        {
            // Same filters, feeding the lower Float worker.
            if (_initializing || _skipCallbacks)
            {
                return;
            }

            if (_nodeMap == null) { return; }
            // This prevents the worker from swallowing up all of the callbacks. 
            if (_floatLowerLimitNodeUpdateWorker.IsBusy) { return; }
            // This prevents off screen work. 
            if (!this.IsVisible) { return; }
            _floatLowerLimitNodeUpdateWorker.RunWorkerAsync(node);
        }
        #endregion

        /// <summary>
        /// Simple helper method to either enable or disable the gui according to the parameter.
        /// </summary>
        /// <param name="enabledStatus"></param>
        private void SetControlStatus(bool enabledStatus)
        {
            // Editability goes through the inherited IsEditable property; this method does no
            // checks of its own.
            IsEditable = enabledStatus;
        }

        /// <summary>
        /// This checks the availability of the node, the status of the nodes, and updates them accordingly.
        /// </summary>
        private void UpdateControlStatus()
        {
            // Editing is enabled only when both nodes of the active type exist, are available and
            // are writable; if either fails a check, the whole control is disabled. Errors are
            // thrown again as a new Exception that keeps only the message.
            try
            {
                if (_nodeType == typeof(Float))
                {
                    // A single test covers both the null fields after Disconnect and the camera
                    // reporting a node unavailable.
                    if (_lowerLimitFloatNode == null || _upperLimitFloatNode == null || !_lowerLimitFloatNode.IsAvailable || !_upperLimitFloatNode.IsAvailable)
                    {
                        SetControlStatus(false);
                        return;
                    }
                    if (!_lowerLimitFloatNode.IsWritable || !_upperLimitFloatNode.IsWritable)
                    {
                        SetControlStatus(false);
                        return;
                    }
                    // The tooltips are refreshed only in the enabled case; the early returns leave
                    // their old text.
                    SetControlStatus(true);
                    LowerValueTextboxTooltip = "";
                    UpperValueTextboxTooltip = "";
                }
                else if (_nodeType == typeof(Integer))
                {
                    // Integer branch with the same checks and order as the Float branch.
                    if (_lowerLimitIntegerNode == null || _upperLimitIntegerNode == null || !_lowerLimitIntegerNode.IsAvailable || !_upperLimitIntegerNode.IsAvailable)
                    {
                        SetControlStatus(false);
                        return;
                    }
                    if (!_lowerLimitIntegerNode.IsWritable || !_upperLimitIntegerNode.IsWritable)
                    {
                        SetControlStatus(false);
                        return;
                    }
                    SetControlStatus(true);
                    LowerValueTextboxTooltip = "";
                    UpperValueTextboxTooltip = "";
                }
            }
            catch (Exception exception)
            {
                throw new Exception(exception.Message);
            }
        }

        /// <summary>
        /// Both ValueChanged handlers are added on every Loaded event.
        /// </summary>
        protected void Slider_Loaded(Object sender, RoutedEventArgs e)
        {
            LowerSlider.ValueChanged += new RoutedPropertyChangedEventHandler<double>(LowerSlider_ValueChanged);
            UpperSlider.ValueChanged += new RoutedPropertyChangedEventHandler<double>(UpperSlider_ValueChanged);
        }

        private void LowerSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // While _skipCallbacks is set, a thumb move caused by a value the control pushed in is
            // not written back to the node.
            if (_skipCallbacks)
            {
                //do nothing
            }
            else
                SetValueToLowerNode();
        }

        private void UpperSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Same guard for the upper thumb.
            if (_skipCallbacks)
            {
                //do nothing
            }
            else
                SetValueToUpperNode();
        }

        private void lowerValueTextbox_KeyDown(object sender, KeyEventArgs e)
        {
            // Return pushes the textbox text to its bound source at once, instead of waiting for
            // the binding's normal update trigger. The lower value is then recorded in analytics.
            if (e.Key == Key.Return)
            {
                var textBox = lowerValueTextbox.GetBindingExpression(System.Windows.Controls.TextBox.TextProperty);
                textBox.UpdateSource();

                if (_nodeType == typeof(Integer))
                {
                    AnalyticsNodeUpdateAction(analytics, _lowerLimitIntegerNode, RangeSliderLowerValue.ToString());
                }
                else if (_nodeType == typeof(Float))
                {
                    AnalyticsNodeUpdateAction(analytics, _lowerLimitFloatNode, RangeSliderLowerValue.ToString());
                }
            }
        }

        private void upperValueTextbox_KeyDown(object sender, KeyEventArgs e)
        {
            // Same as the lower textbox, for the upper value and the upper node.
            if (e.Key == Key.Return)
            {
                var textBox = upperValueTextbox.GetBindingExpression(System.Windows.Controls.TextBox.TextProperty);
                textBox.UpdateSource();

                if (_nodeType == typeof(Integer))
                {
                    AnalyticsNodeUpdateAction(analytics, _upperLimitIntegerNode, RangeSliderUpperValue.ToString());
                }
                else if (_nodeType == typeof(Float))
                {
                    AnalyticsNodeUpdateAction(analytics, _upperLimitFloatNode, RangeSliderUpperValue.ToString());
                }
            }
        }

        /// <summary>
        /// Writes the lower thumb's value to the lower node. A rejected write, for example one that
        /// is out of range or not writable, is dropped, and the re-read below puts the camera's
        /// actual value back into the control.
        /// </summary>
        private void SetValueToLowerNode()
        {
            // The float node is written for Float pairs and the integer node for Integer pairs.
            if (_lowerLimitFloatNode == null && _lowerLimitIntegerNode == null)
            {
                return;
            }

            try
            {
                if (_nodeType == typeof(Integer))
                {
                    LogNodeUpdateAction(log, _lowerLimitIntegerNode, RangeSliderLowerValue.ToString());
                    // Convert.ToInt64 rounds half to even, so 2.5 becomes 2 and 3.5 becomes 4.
                    _lowerLimitIntegerNode.Value = Convert.ToInt64(RangeSliderLowerValue);
                }
                else
                {
                    LogNodeUpdateAction(log, _lowerLimitFloatNode, RangeSliderLowerValue.ToString());
                    _lowerLimitFloatNode.Value = RangeSliderLowerValue;
                }
            }
            catch (Exception)
            { }
            // We refresh after the property is set to make sure our
            // value was accepted and is within range.
            RetrieveLatestLowerLimitNodeValue();
            // The upper node is read again too, so the control also shows any change the lower
            // write caused there.
            RetrieveLatestUpperLimitNodeValue();
        }

        /// <summary>
        /// Mirror of SetValueToLowerNode; it re-reads the upper node first, then the lower node.
        /// </summary>
        private void SetValueToUpperNode()
        {
            if (_upperLimitFloatNode == null && _upperLimitIntegerNode == null)
            {
                return;
            }

            try
            {
                if (_nodeType == typeof(Integer))
                {
                    LogNodeUpdateAction(log, _upperLimitIntegerNode, RangeSliderUpperValue.ToString());
                    _upperLimitIntegerNode.Value = Convert.ToInt64(RangeSliderUpperValue);
                }
                else
                {
                    LogNodeUpdateAction(log, _upperLimitFloatNode, RangeSliderUpperValue.ToString());
                    _upperLimitFloatNode.Value = RangeSliderUpperValue;
                }
            }
            catch (Exception)
            { }
            // We refresh after the property is set to make sure our
            // value was accepted and is within range.
            RetrieveLatestUpperLimitNodeValue();
            RetrieveLatestLowerLimitNodeValue();
        }

        private void RetrieveLatestLowerLimitNodeValue()
        {
            try
            {
                // Raised for the whole read, so a slider ValueChanged raised inside it is not
                // written back. A null node throws a NullReferenceException, which is dropped, and
                // the finally block clears the flag again.
                _skipCallbacks = true;
                //  Retrieve current min and max genicam property node values
                //  From the associated genicam nodes.
                if (_nodeType == typeof(Integer))
                {
                    RangeSliderLowerValue = _lowerLimitIntegerNode.Value;
                }
                else if (_nodeType == typeof(Float))
                {
                    RangeSliderLowerValue = _lowerLimitFloatNode.Value;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                _skipCallbacks = false;
            }
        }

        private void RetrieveLatestUpperLimitNodeValue()
        {
            try
            {
                // Same pattern as the lower read; only the Float and Integer branches appear in
                // the opposite order.
                _skipCallbacks = true;
                //  Retrieve current min and max genicam property node values
                //  From the associated genicam nodes.
                if (_nodeType == typeof(Float))
                {
                    RangeSliderUpperValue = _upperLimitFloatNode.Value;
                }
                else if (_nodeType == typeof(Integer))
                {
                    RangeSliderUpperValue = _upperLimitIntegerNode.Value;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                _skipCallbacks = false;
            }
        }

        private void LabelAppearOnTop()
        {
            // A vertical stack places the name label above the sliders rather than beside them.
            this.rootLayout.Orientation = System.Windows.Controls.Orientation.Vertical;
        }
    }
}
