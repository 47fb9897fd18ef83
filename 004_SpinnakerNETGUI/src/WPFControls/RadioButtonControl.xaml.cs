/*
 * Shows a GenApi enumeration node as a panel of radio buttons, one per entry, and writes the
 * chosen entry's value back to the node. Connect looks up the node, builds the buttons and
 * subscribes to its Updated event. Each update is passed through a BackgroundWorker that sleeps to
 * throttle the rate, and its completion handler rebuilds the buttons and then calls Refresh, which
 * reads the node again. The shared _initializing flag makes click handling a no-op while buttons
 * are being rebuilt, and an optional timer calls Refresh at a fixed interval. Disconnect removes
 * the node subscription and is reached from both Dispose and the finalizer.
 */
namespace SpinnakerNET.GUI.WPFControls
{
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Runtime.ExceptionServices;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Threading;

    using SpinnakerNET.GenApi;
    using Visibility = System.Windows.Visibility;
    

    public sealed partial class RadioButtonControl : BaseClass
    {
        
        /// <summary>
        /// Node being shown; set by Connect, re-fetched by Refresh, and cleared by Disconnect.
        /// </summary>
        private IEnum _enumNode;
        /// <summary>
        /// Maps each entry's string key to its integer value; RadioButton_Click looks it up with
        /// the button's symbolic text to find the value to write.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, long> _entryTable;

        // Radio buttons
        private System.Collections.Generic.Dictionary<string, RadioButton> _buttonTable;

        /// <summary>
        /// Runs the throttle delay off the UI thread; only one run at a time, because
        /// enumNode_Updated skips new runs while it is busy.
        /// </summary>
        private BackgroundWorker _updateWorker;

        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(RadioButtonControl));

        // Dispose Method
        private bool _disposed = false;

        /// <summary>
        /// The tables and worker exist from construction, but no buttons appear until Connect
        /// succeeds.
        /// </summary>
        public RadioButtonControl()
        {
            this.InitializeComponent();

            _entryTable = new System.Collections.Generic.Dictionary<string, long>();

            _buttonTable = new System.Collections.Generic.Dictionary<string, RadioButton>();

            _updateWorker = new BackgroundWorker();
            _updateWorker.DoWork += this._updateWorker_DoWork;
            _updateWorker.RunWorkerCompleted += this._updateWorker_RunWorkerCompleted;

        }

        /// <summary>
        /// Unsubscribes from the node so a collected control is no longer referenced by the node's
        /// Updated event.
        /// </summary>
        ~RadioButtonControl()
        {
            Disconnect();
        }

        #region Dispose Method
        /// <summary>
        /// Builds an independent control bound to the same node map and node as the original, then
        /// copies its display settings; an exception from Connect propagates out of this
        /// constructor.
        /// </summary>
        internal RadioButtonControl(RadioButtonControl originalControl)
        {
            this.InitializeComponent();
            _entryTable = new System.Collections.Generic.Dictionary<string, long>();
            _buttonTable = new System.Collections.Generic.Dictionary<string, RadioButton>();
            _updateWorker = new BackgroundWorker();
            _updateWorker.DoWork += this._updateWorker_DoWork;
            _updateWorker.RunWorkerCompleted += this._updateWorker_RunWorkerCompleted;

            this.SetMapper(originalControl.GetMapper());
            this.Connect(originalControl.NodeMap, originalControl.GetNodeToControl(), originalControl.GetControlNameLabel());

            this.SetNameLabelBoldness(originalControl.NameLabelBoldness);
            this.SetVisibility(originalControl.Visibility);
            this.SetControlID(originalControl.ControlID);
            this.SetMin(originalControl.GetMin());
            this.SetMax(originalControl.GetMax());
            this.SetControlNameLabel(originalControl.ControlNameLabel);
            this.SetNameLabelVisibility(originalControl.GetNameLabelVisibility());
            this.SetNameLabelBoldness(originalControl.GetNameLabelBoldness());
            // A failure to copy the tooltip is swallowed so the remaining settings are still
            // copied.
            try
            {
                this.SetToolTip(originalControl.GetToolTip());
            }
            catch (Exception ex){};

            this.SetMaximumControlSize(originalControl.GetMaximumControlSize());
            this.SetMinimumControlSize(originalControl.GetMinimumControlSize());
            this.SetControlHeight(originalControl.GetControlHeight());
            this.SetControlWidth(originalControl.GetControlWidth());
            this.SetRefreshTime(originalControl.GetRefreshTime());
            this.SetMargin(originalControl.GetMargin());
        }

        /// <summary>
        /// Disconnect runs on both the dispose and finalizer paths, at most once thanks to
        /// _disposed, and the base class always gets its call.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    // dispose-only, i.e. non-finalizable logic
                }

                // shared (dispose and finalizable) cleanup logic
                this.Disconnect();

                _disposed = true;
            }

            base.Dispose(disposing);
        }
        #endregion

        public override void Connect(INodeMap nodemap, string nodename, string namelabel = "")
        {
            // An empty node name or a null map returns silently and leaves the control unbound.
            if ((nodename.Length == 0) || nodemap == null)
            {
                return;
            }
            // Held true until the finally block so clicks are ignored while the buttons are
            // created.
            _initializing = true;

            // Serial number and model name are fetched only when not already set, so a reconnect
            // keeps the first values.
            if (String.IsNullOrWhiteSpace(this._serialNumber))
            {
                this._serialNumber = BaseClass.RetrieveSerialNumber(nodemap);
            }

            if (String.IsNullOrWhiteSpace(this._deviceModelName))
            {
                this._deviceModelName = BaseClass.RetrieveModelName(nodemap);
            }

            try
            {
                this._nodeMap = nodemap;
                this._propertyToControl = nodename;
                // A name that is not an enumeration node yields null, which is turned into an
                // exception and rethrown by the catch below with the serial prefix.
                this._enumNode = nodemap.GetNode<IEnum>(_propertyToControl);
                if (this._enumNode == null)
                {
                    throw new Exception("Feature not found");
                }

                this._nodeType = this._enumNode.GetType();

                // An explicit label is also made visible; otherwise the node's display name is
                // used and the label's visibility is left as it was.
                if (namelabel.Length > 0)
                {
                    this.SetControlNameLabel(namelabel);
                    this.SetNameLabelVisibility(Visibility.Visible);
                }
                else
                {
                    this.SetControlNameLabel(this._enumNode.DisplayName);
                }

                this._enumNode.Updated += enumNode_Updated;

                // Buttons are built only for a readable node; otherwise the panel stays empty
                // until a later Refresh or update finds it readable.
                if (this._enumNode != null && this._enumNode.IsReadable)
                {
                    CreateRadioButtons();
                }

                this._featureAvailable = _enumNode.IsImplemented;
                RegisterInterfaceEvents();
            }
            catch (Exception ex)
            {
                // Marks the feature unavailable before logging and rethrowing, so callers see the
                // failure and the control reports no feature.
                this._featureAvailable = false;
                log.Debug(String.Format("{1}Problem accessing {0} node. {2}", _propertyToControl, FormattedSerialNumber, ex.Message), ex);
                throw new Exception(String.Format("{2}Problem accessing {0} node. {1}", _propertyToControl, ex.Message, FormattedSerialNumber));
            }
            finally
            {
                _initializing = false;
            }
        }

        /// <summary>
        /// Unsubscribes before nulling the node so no further callbacks arrive; any exception here
        /// is swallowed so dispose and finalize do not fail.
        /// </summary>
        public override void Disconnect()
        {
            try
            {
                if (this._enumNode != null)
                {
                    this._enumNode.Updated -= enumNode_Updated;
                    this._enumNode = null;
                }

            	this._mapper = null;

                base.Disconnect();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Each call with a positive value creates and starts another timer; a value of zero or
        /// less only stores the value. The value is used directly as the timer interval, so 500
        /// gives a tick every 500 milliseconds.
        /// </summary>
        public override void SetRefreshTime(int seconds)
        {
            this._refreshTime = seconds;
            if (this._refreshTime > 0)
            {
                try
                {
                    this._timer = new System.Windows.Forms.Timer();
                    this._timer.Interval = this._refreshTime;
                    this._timer.Tick += new EventHandler(timer_Tick);
                    this._timer.Start();
                }
                catch (Exception ex)
                {
                }
            }
        }

        /// <summary>
        /// Re-fetches the node by name, so a node map whose node has changed is picked up; a
        /// readable node enables the panel and rebuilds the buttons, otherwise the panel is greyed
        /// out.
        /// </summary>
        public override void Refresh()
        {
            try
            {
                _initializing = true;
                _enumNode = _nodeMap.GetNode<IEnum>(_propertyToControl);
                if (this._enumNode != null && this._enumNode.IsReadable)
                {
                    rootPanel.IsEnabled = true;
                    CreateRadioButtons();
                }
                else
                {
                    rootPanel.IsEnabled = false;
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
                _initializing = false;
            }
        }

        /// <summary>
        /// Errors are swallowed so a failing refresh does not stop the timer.
        /// </summary>
        private void timer_Tick(Object sender, EventArgs e)
        {
            try
            {
                this.Refresh();
            }
            catch (Exception ex)
            {

            }
        }

        private void RadioButton_Click(
              object sender, RoutedEventArgs e)
        {
            // Ignores clicks raised while the buttons are being rebuilt.
            if (_initializing)
            {
                return;
            }

            if (_enumNode == null || !_enumNode.IsWritable)
            {
                return;
            }

            RadioButton clickedButton = (RadioButton)sender;

            long newValue = 0;
            // The button text is the entry's symbolic name; if it has no match in the table,
            // nothing is changed.
            string symbolic = clickedButton.Content.ToString();

            if (_entryTable.TryGetValue(symbolic, out newValue))
            {
                // Clears every button first so that only the clicked one stays checked.
                foreach (var buttonPair in _buttonTable)
                {
                    buttonPair.Value.IsChecked = false;
                }

                clickedButton.IsChecked = true;
                // If the node then raises Updated, the worker path rebuilds the buttons from the
                // node's new state.
                _enumNode.Value = newValue;
            }
        }

        [HandleProcessCorruptedStateExceptions]
        [System.Security.SecurityCritical]
        private void _updateWorker_RunWorkerCompleted(
            object sender,
            RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Both flags are set so that enumNode_Updated does not start another worker run
                // and clicks are ignored during the rebuild.
                this._isUpdating = true;
                _initializing = true;
                var n = e.Result as INode;

                NodeStatus status = new NodeStatus(n, null, 2);
                // An early return still resets the flags in finally, but it skips the Refresh call
                // below.
                if (status.ExceptionObject != null)
                {
                    return;
                }

                string evt = String.Format("Spinnaker Callback: Feature=\"{0}\"", status.NodeName);
                evt += String.Format(", Value=\"{0}\"", status.CurrentStringValue);
                LogNodeCallback(log, status.NodeName, evt);

                // Readability as reported in the status decides whether the panel is enabled and
                // rebuilt.
                if (status.IsReadable)
                {
                    rootPanel.IsEnabled = true;
                    CreateRadioButtons();
                }
                else
                {
                    rootPanel.IsEnabled = false;
                }
            }
            catch (Exception ex)
            {
                log.Debug(String.Format("{1}Problem updating control for {0} node", _propertyToControl, FormattedSerialNumber), ex);
            }
            finally
            {
                _initializing = false;
                _isUpdating = false;
            }

            // Delay the re-draw to the Rendering Thread (GUI)

            if (!Dispatcher.CheckAccess())
            {
                // Off the UI thread, Refresh is queued on the dispatcher at Background priority;
                // on it, Refresh runs at once.
                this.Dispatcher.BeginInvoke((Action)(() => this.Refresh()), 
                    System.Windows.Threading.DispatcherPriority.Background);
            }
            else
            {
                this.Refresh();
            }
        }

        /// <summary>
        /// The delay caps how often updates reach the UI; with _maxRefreshRateHz at 10 the worker
        /// sleeps 1000/10 = 100 ms. The node is then passed through unchanged as the result.
        /// </summary>
        private void _updateWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Don't update too fast or the GUI will become unresponsive and buttons will bounce.

            Thread.Sleep(1000 / _maxRefreshRateHz);
            var n = e.Argument as INode;
            e.Result = n;
        }

        private void enumNode_Updated(INode node)
        {
            if (_nodeMap == null)
            {
                return;
            }

            // Updates that arrive while a run or rebuild is in progress are dropped; the next
            // rebuild reads the node's current state anyway.
            if (_updateWorker.IsBusy || _isUpdating)
            {
                return;
            }

            // A hidden control skips updates; a later Refresh or timer tick brings it up to date.
            if (!this.IsVisible)
            {
                return;
            }

            _updateWorker.RunWorkerAsync(node);
        }

        /// <summary>
        /// Rebuilds the panel from scratch: it clears both tables and the children, adds one button
        /// per entry, then checks the button for the current value.
        /// </summary>
        private void CreateRadioButtons()
        {
            string[] symbolics = _enumNode.Symbolics;

            _entryTable.Clear();
            _buttonTable.Clear();
            rootPanel.Children.Clear();

            // Save the entries
            for (var i = 0; i < _enumNode.Entries.Length; i++)
            {
                // Dictionary.Add throws on a duplicate key; during Connect that exception is
                // rethrown, and during Refresh it is swallowed.
                _entryTable.Add(_enumNode.Entries[i], _enumNode.Entries[i].Value);
            }

            // Create the radio buttons
            foreach (var entry in _enumNode.Entries)
            {
                RadioButton rb = new RadioButton();
                rb.Content = entry.Symbolic;
                if (entry.ToolTip != null && entry.ToolTip.Length > 0)
                {
                    rb.ToolTip = entry.ToolTip;
                }

                rb.Click += new RoutedEventHandler(this.RadioButton_Click);

                _buttonTable.Add(entry, rb);

                this.rootPanel.Children.Add(rb);

                // Entries missing from Symbolics are shown disabled; with entries A, B, C and
                // symbolics A, C, button B is greyed out.
                if (symbolics.Contains(entry.Symbolic))
                {
                    rb.IsEnabled = true;
                }
                else
                {
                    rb.IsEnabled = false;
                }
            }

            // Set the current value
            int index = 0;
            // Only available symbolics are compared against the current value, and the loop stops
            // at the first match; if none matches, no button is checked.
            foreach (string s in symbolics)
            {
                if (_enumNode.Value.String.Equals(s))
                {
                    RadioButton g;
                    if (_buttonTable.TryGetValue(s, out g))
                    {
                        g.IsChecked = true;
                    }
                    break;
                }
                index++;
            }
        }

        /// <summary>
        /// Gets or sets the content orientation.
        /// </summary>
        /// <value>The orientation of the layout.</value>
        public override Orientation ContentOrientation
        {
            // Maps directly onto the layout panel's orientation, so it takes effect at once.
            set { rootLayout.Orientation = value; }
            get { return rootLayout.Orientation; }
        }

        public void SetContentOrientation(Orientation newOrientation)
        {
            this.ContentOrientation = newOrientation;
        }

        public Orientation GetContentOrientation()
        {
            return this.ContentOrientation;
        }


    }
}
