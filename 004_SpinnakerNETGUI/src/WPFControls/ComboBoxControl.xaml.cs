/*
 * Binds a WPF combo box to a GenApi enumeration node and keeps the two in step in both directions.
 * Connect looks up the node, fills Entries with its implemented and available entries, selects the
 * entry whose integer value matches the node, and subscribes to the node's Updated event. A user
 * selection writes the chosen entry's value back to the node, refreshes dependent controls and
 * raises a bubbling SelectionChange event. Camera-side changes go through a BackgroundWorker that
 * sleeps to limit the update rate, then rebuilds the list from a NodeStatus snapshot. The handlers
 * share the flags _initializing, _skipCallback, _isUpdating and _userEditing, which stop a write
 * from echoing back as an update and block node callbacks during setup or while the drop-down is
 * open.
 */
namespace SpinnakerNET.GUI.WPFControls
{
    using log4net;
    using SpinnakerNET.GenApi;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Runtime.ExceptionServices;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using Application = System.Windows.Application;
    using Image = System.Windows.Controls.Image;
    using Visibility = System.Windows.Visibility;

    public sealed partial class ComboBoxControl : BaseClass

    {
        /// <summary>
        /// Receives debug diagnostics, including failed node access and failed writes.
        /// </summary>
        private static readonly log4net.ILog log = LogManager.GetLogger(typeof(ComboBoxControl));
        /// <summary>
        /// Logger named "Analytics" that receives an entry for each node write made from a user
        /// selection.
        /// </summary>
        private static readonly ILog analytics = log4net.LogManager.GetLogger("Analytics");

        /// <summary>
        /// Resolved by name in Connect and looked up again in every UpdateControlStatus call. It is
        /// null after Disconnect, which makes Refresh return early.
        /// </summary>
        private IEnum _enumNode = null;
        private Dictionary<string, long> _entryTable = null;

        private ObservableCollection<Entry> _entries = null;
        /// <summary>
        /// The getter creates an empty collection on first use, so it never returns null. The
        /// private setter raises a change notification when the whole collection is replaced. Clear
        /// and Add notify through the collection itself.
        /// </summary>
        public ObservableCollection<Entry> Entries 
        {
            get 
            {
                if ( _entries == null) 
                {
                    _entries = new ObservableCollection<Entry>();
                }
                return _entries;
            } 
            private set 
            {
                _entries = value;
                NotifyPropertyChanged("Entries");
            } 
        }

        private Entry _currentlySelectedEntry = null;
        /// <summary>
        /// combobox_SelectionChanged writes this entry's Value to the node, so the entry must
        /// already hold the new choice when that handler runs.
        /// </summary>
        public Entry CurrentlySelectedEntry 
        {
            get 
            {
                return _currentlySelectedEntry;
            }
            set 
            {
                _currentlySelectedEntry = value;
                NotifyPropertyChanged("CurrentlySelectedEntry");
            }
        }

        private bool _isEnabled = true;
        /// <summary>
        /// Tracks whether the box may be used, separately from IsEditable. It is set false when the
        /// node is missing, unreadable or not writable, and for the "N/A" placeholder.
        /// </summary>
        public bool IsCBOEnabled
        {
            get
            { 
                return _isEnabled; 
            }
            private set 
            { 
                _isEnabled = value; 
                NotifyPropertyChanged("IsCBOEnabled"); 
            }
        }

        /// <summary>
        /// The getter reports only the left margin, while the setter applies one value to all four
        /// sides. For example, setting 4 gives Thickness(4,4,4,4) and reading it back returns 4.
        /// </summary>
        public double ControlMargin
        {
            get { return Margin.Left; }
            set { Margin = new Thickness(value); } 
        }

        /// <summary>
        /// Holds one enumeration choice as its display name and the integer value written to the
        /// node. Both properties raise PropertyChanged when set.
        /// </summary>
        public class Entry : INotifyPropertyChanged  
        {
            public void NotifyPropertyChanged(string propertyName) 
            {
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
            public event PropertyChangedEventHandler PropertyChanged;
            private string _name = ""; 
            private long _value = 0;

            public Entry(string name, long value)
            {
                _name = name;
                _value = value;
            }

            public string Name
            { 
                get 
                {
                    return _name;
                }
                set 
                {
                    _name = value;
                    NotifyPropertyChanged("Name"); 
                } 
            }

            public long Value
            {
                get 
                {
                    return _value;
                }
                set 
                { 
                    _value = value; 
                    NotifyPropertyChanged("Value"); 
                } 
            }
        }

        /// <summary>
        /// Runs on each accepted node update. Its DoWork step adds the throttling delay, and its
        /// completion step updates the list and the selection.
        /// </summary>
        private BackgroundWorker _updateWorker;

        /// <summary>
        /// Set while this control writes the node itself, and during completion handling, so
        /// enumNode_Updated ignores the Updated events those writes cause.
        /// </summary>
        private bool _skipCallback = false;
        private bool _disposed = false;
        /// <summary>
        /// True from DropDownOpened to DropDownClosed. While it is set, node updates are ignored so
        /// the list does not change under the user.
        /// </summary>
        private bool _userEditing = false;

        /// <summary>
        /// DataContext is set to the control itself, so bindings resolve against its own
        /// properties. The worker handlers are attached here, before Connect can subscribe to node
        /// updates.
        /// </summary>
        public ComboBoxControl()
            : base()
        {
            InitializeComponent();
            _entryTable = new Dictionary<string, long>();
            DataContext = this;

            _updateWorker = new BackgroundWorker();
            _updateWorker.DoWork += new DoWorkEventHandler(_updateWorker_DoWork);
            _updateWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_updateWorker_RunWorkerCompleted);
                        
        }

        /// <summary>
        /// Disconnect in the finalizer removes the Updated subscription from the node if Dispose
        /// was never called.
        /// </summary>
        ~ComboBoxControl()
        {
            Disconnect();
        }

        /// <summary>
        /// This constructor is used to duplicate an existing control.
        /// </summary>
        /// <param name="originalControl"></param>
        internal ComboBoxControl(ComboBoxControl originalControl)
        {
            // Repeats the default constructor's setup and then copies state. Entries is given the
            // original's collection object, so both controls refer to the same list.
            InitializeComponent();
            _entryTable = new Dictionary<string, long>();
            DataContext = this;

            _updateWorker = new BackgroundWorker();
            _updateWorker.DoWork += new DoWorkEventHandler(_updateWorker_DoWork);
            _updateWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_updateWorker_RunWorkerCompleted);
             

            Entries = originalControl.Entries;
            CurrentlySelectedEntry = originalControl.CurrentlySelectedEntry;
            SetMapper(originalControl.GetMapper());
            // Connect may throw if the node cannot be accessed. Nothing here catches that, so the
            // exception propagates out of this constructor.
            Connect(originalControl.NodeMap, originalControl.GetNodeToControl(), originalControl.GetControlNameLabel());
            SetNameLabelBoldness(originalControl.NameLabelBoldness);
            SetVisibility(originalControl.Visibility);
            SetControlID(originalControl.ControlID);
            SetMin(originalControl.GetMin());
            SetMax(originalControl.GetMax());
            SetControlNameLabel(originalControl.ControlNameLabel);
            SetNameLabelVisibility(originalControl.GetNameLabelVisibility());
            SetNameLabelBoldness(originalControl.GetNameLabelBoldness());
            // Errors while copying the tooltip are ignored, so the remaining settings are still
            // copied.
            try
            {
                SetToolTip(originalControl.GetToolTip());
            }
            catch (Exception) { }
            SetMaximumControlSize(originalControl.GetMaximumControlSize());
            SetMinimumControlSize(originalControl.GetMinimumControlSize());
            SetControlHeight(originalControl.GetControlHeight());
            SetControlWidth(originalControl.GetControlWidth());
            // A positive refresh time makes SetRefreshTime create and start a polling timer for
            // the copy.
            SetRefreshTime(originalControl.GetRefreshTime());
            SetMargin(originalControl.GetMargin());
        }

        /// <summary>
        /// Overides the method from the BaseClass
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // _disposed makes Disconnect run at most once. The base Dispose is called on every
            // call.
            if (!_disposed)
            {
                if (disposing)
                {
                   
                }

                Disconnect();

                _disposed = true;
            }
            // Call base class implementation.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Needs a non-empty node name and a non-null node map. Otherwise the box shows a single
        /// disabled "N/A" entry with value -1.
        /// </summary>
        public override void Connect(INodeMap nodemap, String nodename, String namelabel = "")
        {   
            if (nodename.Length > 0 && nodemap != null)
            {
                // While _initializing is set, enumNode_Updated and combobox_SelectionChanged
                // return early, so filling the list does not write to the node. The finally block
                // clears the flag even when an exception is thrown.
                _initializing = true;

                // The serial number and model name are fetched only while they are blank, so a
                // reconnect keeps the first values found.
                if (String.IsNullOrWhiteSpace(_serialNumber))
                {
                    _serialNumber = RetrieveSerialNumber(nodemap);
                }

                if (String.IsNullOrWhiteSpace(_deviceModelName))
                {
                    _deviceModelName = RetrieveModelName(nodemap);
                }

                try
                {
                    _nodeMap = nodemap;
                    _propertyToControl = nodename;
                    // A null result from GetNode is turned into an exception. The catch block
                    // below logs it and rethrows it with the node name and serial prefix.
                    _enumNode = nodemap.GetNode<IEnum>(_propertyToControl);
                    if (_enumNode == null)
                    {
                        throw new Exception("Feature not found");
                    }

                    _nodeType = _enumNode.GetType();
                    ControlToolTip = _enumNode.ToolTip;
                    _featureAvailable = _enumNode.IsImplemented;  //if feature is not implemented the comboboxcontrol will be hidden from the page

                    // An explicit label is shown together with the node's tooltip. Without one,
                    // the node's DisplayName is used as the label.
                    if (namelabel.Length > 0)
                    {
                        SetControlNameLabel(namelabel);
                        SetNameLabelVisibility(Visibility.Visible);
                        SetToolTip(_enumNode.ToolTip.ToString());
                    }
                    else
                    {
                        SetControlNameLabel(_enumNode.DisplayName);
                    }

                    // The list is filled and the current value selected before the Updated
                    // subscription is made.
                    PopulateEntries();

                    _enumNode.Updated += enumNode_Updated;
                    // This flag tells Disconnect that there is a handler to remove.
                    _callbackRegistered = true;
                    RegisterInterfaceEvents();

                }
                catch (Exception e)
                {
                    // The rethrown exception carries only the original message, not the original
                    // exception object. Callers therefore get text only, while the debug log keeps
                    // the full exception.
                    _featureAvailable = false;

                    log.Debug(string.Format("{1}Problem accessing {0} node.", _propertyToControl, FormattedSerialNumber), e);

                    throw new Exception(string.Format("{2}Problem accessing {0} node. {1}", _propertyToControl, e.Message, FormattedSerialNumber));
                } //try&catch
                finally
                {
                    _initializing = false;
                }
            }
            else
            {
                Entries.Clear();
                Entry entry = new Entry("N/A", -1);
                Entries.Add(entry);
                CurrentlySelectedEntry = entry;
                IsCBOEnabled = false;
                _featureAvailable = false;
            }//if-else
        }//Connect()

        /// <summary>
        /// Populate the combobox.
        /// </summary>
        private void PopulateEntries()
        {
            // Empties the list, then adds only entries that are both implemented and available, in
            // the node's order. UpdateControlStatus then selects the entry matching the current
            // value.
            if (_entries == null)
            {
                _entries = new ObservableCollection<Entry>();
            }
            else
            {
                Entries.Clear();
            }   //if-else

            if (_enumNode == null)
            {
                log.Debug(string.Format("{1} {0} node is null.", _propertyToControl, FormattedSerialNumber));
            }
            else
            {
                // An exception while enumerating is swallowed, which can leave a partial list.
                // UpdateControlStatus still runs afterwards.
                try
                {
                    foreach (EnumEntry entryString in _enumNode.Entries)
                    {
                        if (entryString.IsImplemented && entryString.IsAvailable)
                        {
                            Entry results = new Entry(entryString.DisplayName, entryString.Value);
                            if (results != null)
                            {
                                Entries.Add(results);
                            }//if
                        }   //if
                    }   //foreach
                }
                catch (Exception ) 
                {
                }
                UpdateControlStatus();
            }   //if-else
        }   //populateEntries

        public override void Disconnect()
        {
            // Removes the handler only if Connect registered it. It then clears the node and
            // mapper and lets the base class finish. Any exception is swallowed.
            try
            {
                if (_enumNode != null)
                {
                    if (_callbackRegistered)
                    {
                        _enumNode.Updated -= enumNode_Updated;
                    }
                }
                _enumNode = null;
                _mapper = null;
                _callbackRegistered = false;
                base.Disconnect();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Creates a timer to poll the value of the camera property every _refreshTime interval
        /// </summary>
        /// <param name="seconds"></param>   
        public override void SetRefreshTime(int seconds)
        {
            // The argument is assigned directly to a Windows Forms Timer Interval, which that
            // timer reads as milliseconds. For example, 500 gives a tick every half second, and
            // each tick repopulates the list. A value of zero or less starts no timer.
            _refreshTime = seconds;
            if (_refreshTime > 0)
            {
                try
                {
                    _timer = new System.Windows.Forms.Timer();
                    _timer.Interval = _refreshTime;
                    _timer.Tick += new System.EventHandler(timer_Tick);
                    _timer.Start();
                }
                catch(Exception ) { }
            }
        }

        /// <summary>
        /// Calls from dependents in order to refresh the dependent control when the master control changes
        /// </summary>
        public override void Refresh()
        {
            // Returns without action once disconnected. This also covers dependents refreshed by a
            // master control after disconnection.
            if (_enumNode  == null || _nodeMap == null)
            {
                return;
            }

            PopulateEntries();
        }

        /// <summary>
        /// Repopulates the entries from the camera on each timer tick.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            // Polling errors are ignored so that the timer keeps ticking.
            try
            {
                PopulateEntries();
            }
            catch (Exception ) { }
        }//timer_Tick()

        /// <summary>
        /// These attributes let the catch blocks below also observe corrupted-state exceptions from
        /// native node access, on runtimes that honor them.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        [System.Security.SecurityCritical]
        private void _updateWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                return;
            }

            try
            {
                // The flags make node callbacks and selection writes ignored during the update.
                // The finally block resets them.
                _isUpdating = true;
                _skipCallback = true;
                _initializing = true;

                // DoWork passes the node through unchanged as the result.
                var toolTipUpdate = e.Result as INode;

                var currentNodeStatus = new NodeStatus(toolTipUpdate);
                // Returning here still runs the finally block. Execution then leaves the method,
                // so the Refresh at the end is skipped.
                if (currentNodeStatus.ExceptionObject != null)
                {
                    return;
                }
                else
                {
                    string logMessage = string.Format("Spinnaker Callback: Feature=\"{0}\"", currentNodeStatus.NodeName);
                    // The value is appended only when the node is readable. An error while reading
                    // it is logged, and the callback entry is still written without it.
                    if (currentNodeStatus.IsReadable)
                    {
                        try
                        {
                            logMessage += string.Format(", Value=\"{0}\"", currentNodeStatus.CurrentEnumValue.String);
                        }
                        catch(Exception ex)
                        {
                            log.Debug(string.Format("Exception while getting the value of currentNodeStatus.CurrentEnumValue: Error: {0}", ex.Message));
                        }
                    }

                    LogNodeCallback(log, currentNodeStatus.NodeName, logMessage); 
                }

                if (ControlNameLabel != currentNodeStatus.NodeDisplayName)
                {
                    ControlNameLabel = currentNodeStatus.NodeDisplayName;

                }

                // The dispatched action runs later at Background priority, after the finally block
                // has reset the flags. That is why the SelectionChanged handler is detached around
                // the programmatic selection.
                if (!Dispatcher.CheckAccess())
                {
                    Dispatcher.BeginInvoke(new Action(() =>
                    {
                        if (_entries == null)
                        {
                            _entries = new ObservableCollection<Entry>();
                        }
                        else
                        {
                            Entries.Clear();
                        }   //if-else


                        // The cleared list is replaced by the snapshot's collection, and the
                        // setter notifies bindings of the replacement.
                        if (Entries != currentNodeStatus.Entries)
                        {
                            Entries = currentNodeStatus.Entries;
                        }

                        foreach (Entry entry in Entries)
                        {
                            // The first entry whose Value equals the node's integer value is
                            // selected. If none matches, the previous selection stays.
                            if (currentNodeStatus.CurrentEnumValue.Int == entry.Value)
                            {
                                // Detaching the handler keeps this programmatic selection from
                                // being written back to the node as if the user had chosen it.
                                combobox.SelectionChanged -= combobox_SelectionChanged;
                                CurrentlySelectedEntry = entry;
                                combobox.SelectionChanged += combobox_SelectionChanged;                                
                                break;
                            }
                        }                     
                    }), System.Windows.Threading.DispatcherPriority.Background, null);
                }
                else
                {
                    // Same steps as the dispatched branch, run directly when already on the UI
                    // thread.
                    if (_entries == null)
                    {
                        _entries = new ObservableCollection<Entry>();
                    }
                    else
                    {
                        Entries.Clear();
                    }   //if-else


                    if (Entries != currentNodeStatus.Entries)
                    {
                        Entries = currentNodeStatus.Entries;
                    }

                    foreach (Entry entry in Entries)
                    {
                        if (currentNodeStatus.CurrentEnumValue.Int == entry.Value)
                        {
                            combobox.SelectionChanged -= combobox_SelectionChanged;
                            CurrentlySelectedEntry = entry;
                            combobox.SelectionChanged += combobox_SelectionChanged;
                            break;
                        }
                    }
                }//if-else


                // Writability alone decides both flags. A readable but read-only node is shown
                // disabled.
                if (currentNodeStatus.IsWritable)
                {
                    IsEditable = true;
                    IsCBOEnabled = true;
                }
                else
                {
                    IsCBOEnabled = false;
                    IsEditable = false;
                }

            }
            catch (Exception g)
            {
                log.Debug(string.Format("{1}Problem updating control for {0} node", _propertyToControl, FormattedSerialNumber), g);
            }
            finally
            {
                _initializing = false;
                _isUpdating = false;
                _skipCallback = false;
            }
            
            // After the snapshot is applied, Refresh rebuilds the list from the live node. It is
            // sent through the dispatcher when called off the UI thread.
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    Refresh();
                }), System.Windows.Threading.DispatcherPriority.Background, null);
            }
            else
            {
                Refresh();
            }

        }//_updateWorker_RunWorkerCompleted

        /// <summary>
        /// Runs on a worker thread. The delay is 1000 / _maxRefreshRateHz milliseconds using
        /// integer division, for example 100 ms at 10 Hz or 333 ms at 3 Hz.
        /// </summary>
        private void _updateWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            Thread.Sleep(1000 / _maxRefreshRateHz);

            var node = e.Argument as INode;
            e.Result = node;
        }

        #region node_updated
        /// <summary>
        /// This registers a callback in the camera that sets the combo box text when the camera value changes,
        /// for example, when some other code changes the camera value.
        /// </summary>
        /// <param name="node"></param>
        private void enumNode_Updated(INode node)
        {
            // Each guard drops the update rather than queuing it. Updates that arrive during
            // setup, during self-writes, while the drop-down is open, while a worker run is busy,
            // or while the control is hidden are lost. The next accepted update brings the box up
            // to date.
            if (_userEditing || _initializing)
            {
                return;
            }

            if (_skipCallback)
            {
                return;
            }

            if (_nodeMap == null)
            {
                return;
            }            

            if (_updateWorker.IsBusy || _isUpdating)
            {
                return;
            }

            if (!IsVisible)
            {
                return;
            }

            // The node is passed to DoWork and comes back as the completion result.
            _updateWorker.RunWorkerAsync(node);
        }//enumNode_Updated()
        #endregion node_updated

        #region event_Handlers
        /// <summary>
        /// This prevents double-clicks from having a compounding effect on the control.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PreviewMouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Marking the event handled stops a double click from acting as two selections.
            e.Handled = true;
        }

        /// <summary>
        /// This prevents the control from being updated (in enumNode_Updated) while the user is selecting an entry.
        /// The user may still receive camera update events, as long as those occur outside the drop down.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void combobox_DropDownOpened(object sender, EventArgs e)
        {
            _userEditing = true;
        }//combobox_DropDownOpened()

        /// <summary>
        /// see combobox_DropDownOpened
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void combobox_DropDownClosed(object sender, EventArgs e)
        {
            // Clearing the flag allows node updates again. Changes made while the drop-down was
            // open were dropped, so the box catches up on the next update or Refresh.
            _userEditing = false;
        }//combobox_DropDownClosed()

        // Create a custom routed event by first registering a RoutedEventID
        // This event uses the bubbling routing strategy
        public static RoutedEvent SelectionChangeEvent = EventManager.RegisterRoutedEvent(
               "SelectionChange", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ComboBoxControl));

        // Provide CLR accessors for the event 
        public event RoutedEventHandler SelectionChange
        {
            add { AddHandler(SelectionChangeEvent, value); }
            remove { RemoveHandler(SelectionChangeEvent, value); }
        }

        // This method raises the SelectionChange event
        public void OnSelectionChange()
        {
            // The event is raised with this control as its source and bubbles up through the
            // parent elements.
            RoutedEventArgs newEventArgs = new RoutedEventArgs(ComboBoxControl.SelectionChangeEvent, this);
            RaiseEvent(newEventArgs);
        }


        /// <summary>
        /// Updates the associated camera property value whenever the combo box value is changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>
        /// Make sure any properties set using this combo box (like ExposureMode) will have their
        /// callbacks called properly. This will cause some events to fire and display messages even though
        /// the property did not change. So we disable callbacks when using a combo box (except for exposure mode
        /// and others which have control tables).
        /// </remarks>
        private void combobox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Selections made while entries are filled or the status is updated are ignored, so no
            // value is written to the node.
            if (_initializing)
            {
                return;
            }

            try
            {
                // A write happens only when the node exists and is writable and something is
                // selected. Otherwise the selection changes only on screen.
                if (_enumNode != null && _enumNode.IsWritable &&
                    CurrentlySelectedEntry != null )
                {
                    // _skipCallback suppresses the Updated callback caused by this write. If the
                    // write throws, the catch block below clears the flag.
                    _skipCallback = true;
                    // Both logs are written before the write, so an attempt is logged even when
                    // the write then throws.
                    this.LogNodeUpdateAction(log, _enumNode, CurrentlySelectedEntry.Name);
                    this.AnalyticsNodeUpdateAction(analytics, _enumNode, CurrentlySelectedEntry.Name);
                    _enumNode.Value = CurrentlySelectedEntry.Value;
                    _skipCallback = false;
                     
                    // Dependent controls refresh first. This control then repopulates, since the
                    // write can change which entries are available. The routed event is raised
                    // last.
                    if (_dependencyControlList != null && _dependencyControlList.Count > 0)
                    {
                        _dependencyControlList.Refresh();
                    }

                    Refresh();

                    OnSelectionChange();
                }
            }   //try
            catch (Exception exc)
            {
                // Clears the flag so later node updates are not ignored. The on-screen selection
                // is not reverted to the node's value.
                _skipCallback = false;
                log.Debug(string.Format("There was a problem updating {0} node. {1}", _propertyToControl, exc.Message));
            }   //try&catch
        }
        #endregion event_Handlers        

        /// <summary>
        /// Looks up the node again by name on each call. For a readable node it selects the
        /// matching entry and sets the enabled and editable flags from writability. A missing or
        /// unreadable node disables the box.
        /// </summary>
        public void UpdateControlStatus()
        {
            if (_nodeMap == null)
            {
                IsEditable = false;
                IsCBOEnabled = false;
            }
            else
            {
                try
                {                  
                    // Prevents the selection change below from triggering a write back to the
                    // node.
                    _initializing = true;

                    _enumNode = _nodeMap.GetNode<IEnum>(_propertyToControl);

                    if (_enumNode != null && _enumNode.IsReadable)
                    {
                        IsCBOEnabled = true;

                        long currentValue = _enumNode.Value.Int;

                        // Find the currently selected entry
                        foreach (Entry entry in Entries)
                        {
                            // If no entry matches, for example when the current value is not
                            // implemented or not available, the previous selection is kept.
                            if ( currentValue == entry.Value)
                            {
                                CurrentlySelectedEntry = entry;
                                break;
                            }
                        }

                        if (_enumNode.IsWritable)
                        {
                            IsCBOEnabled = true;
                            IsEditable = true;
                        }
                        else
                        {
                            IsCBOEnabled = false;
                            IsEditable = false;
                        }
                    }
                    else
                    {
                        IsEditable = false;
                        IsCBOEnabled = false;
                    }
                }   //try
                catch (Exception)
                {
                    // Do nothing.
                    // In some cases the feature may not be implemented
                }   //try&catch
                finally
                {
                   _initializing = false;
                }   // finally
            }   // if-else
        }   //UpdateControlStatus


        #region ISetGet Members
        /// <summary>
        /// Maps to the orientation of the root layout, which arranges the label and the combo box.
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
        /// Setter and getter wrappers around ContentOrientation.
        /// </summary>
        public void SetContentOrientation(System.Windows.Controls.Orientation newOrientation)
        {
            ContentOrientation = newOrientation;
        }
        public System.Windows.Controls.Orientation GetContentOrientation()
        {
            return ContentOrientation;
        }


        #endregion ISetGet
    }
}
