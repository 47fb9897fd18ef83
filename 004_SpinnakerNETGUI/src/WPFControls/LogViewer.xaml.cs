/*
 * Shows log messages in a filterable, sortable DataGrid and keeps its view options in persistent
 * settings. A LogEventHandler registered with ManagedSystem and GUIFactory feeds events into a
 * locked pending list. A timer on the UI thread starts a BackgroundWorker, which filters that list
 * by level and logger name and posts the batch to the dispatcher. There the batch is appended,
 * counted and trimmed to capacity. A CollectionViewSource filter re-applies level, logger and
 * search text whenever the view is refreshed. FetchSettings, ApplySettings and SaveSettings link
 * the menus to PersistentSettings, and the _initializing and _applyingSettings flags stop saves
 * while those menus are being set up.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.IO;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Text;
using System.ComponentModel;
using System.Timers;
using System.Windows.Threading;
using System.Windows.Controls.Primitives;

using SpinnakerNET.Video;

using log4net;
using SpinnakerNET.GUI.WPFControls.Components;

namespace SpinnakerNET.GUI.WPFControls
{
    public partial class LogViewer : UserControl, INotifyPropertyChanged, ISettings, IDisposable
    {
        /// <summary>
        /// Logger for this control's own problems; messages written here come back into the viewer
        /// under the logger name "SpinnakerNETGUI" only if some other code routes them there.
        /// </summary>
        private readonly ILog log = LogManager.GetLogger(typeof(LogViewer));
        /// <summary>
        /// Separate named logger used only by AnalyticsLog, which hands it anonymous objects at
        /// Notice level.
        /// </summary>
        private readonly ILog analytics = LogManager.GetLogger("Analytics");

        /// <summary>
        /// Taken from the XAML resource "entries" in the constructor. It is changed only on the
        /// dispatcher thread: appended in batches, trimmed from the front to capacity, and cleared
        /// by clearView_Click.
        /// </summary>
        public LogEntryCollection LogEntries;

        /// <summary>
        /// The search flags below are read by DoSearchOperation on every filter pass; message text
        /// is the only field searched by default.
        /// </summary>
        private bool _searchPriority = false;
        private bool _searchLoggerName = false;
        private bool _searchComponent = false;
        private bool _searchMessage = true;
        private bool _searchDetails = false;
        private bool _searchPhrase = false;
        private bool _matchCase = false;
        /// <summary>
        /// Drives the "updating" indicator: set true when a batch or single entry reaches the grid,
        /// and set back to false by _statusIconTimer about one second later.
        /// </summary>
        private bool _isUpdating = true;
        private bool _paused = false;

        /// <summary>
        /// Holds the handlers created by InitializeCollectionData; only one is ever added here.
        /// </summary>
        private List<LogEventHandler> _logEventMonitors = null;
        /// <summary>
        /// Exact logger names whose entries may be displayed. The worker thread, the view filter
        /// and AppendLog all test membership in it, and the NumberOfLoggers getter rebuilds it from
        /// the three logger check boxes.
        /// </summary>
        private List<String> _loggersToDisplay = null;

        /// <summary>
        /// Events received but not yet processed. The list is also the lock object: OnNewEntryRead
        /// adds under it from logging threads, and UpdateWorker_DoWork drains it under the same
        /// lock.
        /// </summary>
        private List<LogEventHandler.LogEventArgs> _tempEntries = null;
        /// <summary>
        /// A System.Timers.Timer, so its Elapsed handler runs on a thread-pool thread rather than
        /// the dispatcher.
        /// </summary>
        private System.Timers.Timer _statusIconTimer;

        /// <summary>
        /// Created lazily in InitializeCollectionData; the handler is registered with it for
        /// library and GenTL messages, and Dispose releases it.
        /// </summary>
        private ManagedSystem _system;
        /// <summary>
        /// Source of "SpinnakerNETGUI" events; the handler is registered with it at start-up and
        /// whenever the GUI logger box is checked.
        /// </summary>
        private GUIFactory _factory;
        
        /// <summary>
        /// Total shown in the status area; it is set from LogEntries.Count each time counters are
        /// updated.
        /// </summary>
        private int _numOfMessages = 0;
        /// <summary>
        /// The per-level counters only ever grow by the number of entries added; trimming to
        /// capacity does not lower them, and only ResetCounters sets them back to zero.
        /// </summary>
        private int _numDebugMessage = 0;
        private int _numInfoMessages = 0;
        private int _numWarnMessages = 0;
        private int _numErrorMessages = 0;
        private int _numCritMessages = 0;
        private int _numAlertMessages = 0;
        private int _numFatalMessages = 0;
        private int _numUnknownMessage = 0;
        
        private DateTime _lastUpdated;

        /// <summary>
        /// Display threshold: an event passes when its level compares less than or equal to this
        /// value in ManagedLoggingLevel's ordering. The same value is pushed to _system and
        /// _factory.
        /// </summary>
        private ManagedLoggingLevel _level = ManagedLoggingLevel.LOG_LEVEL_NOTICE;
        /// <summary>
        /// The single event sink shared by _system and _factory; UpdateNumOfLoggers registers or
        /// unregisters it with each one separately.
        /// </summary>
        private LogEventHandler _handler;

        /// <summary>
        /// Most entries kept in LogEntries; when a batch makes the count go over it, the oldest
        /// entries are removed first.
        /// </summary>
        private int _maximumNumberOfMessagesToDisplay = 1000;
        /// <summary>
        /// True while ApplySettings runs; it makes SaveSettings and priority_Click return early so
        /// that programmatic menu changes do not save or re-apply half-loaded state.
        /// </summary>
        private bool _applyingSettings = false;
        /// <summary>
        /// True only during the constructor, so that handlers fired by InitializeComponent or by
        /// setup code do not save settings.
        /// </summary>
        private bool _initializing = false;
        
        /// <summary>
        /// Only recorded by the column header clicks and saved; it is turned into SortDescriptions
        /// when ApplySettings runs.
        /// </summary>
        private MessageSortMethod _MessageSortMethod;
        private PersistentSettings _settings;
        
        /// <summary>
        /// A Windows Forms timer raises Tick through the UI thread's message loop, so on_timer_Tick
        /// can create and test _updateWorker without locking.
        /// </summary>
        private System.Windows.Forms.Timer _timer;
        /// <summary>
        /// Created lazily on the first tick. Also started from updateMessageCapacity_Click once it
        /// exists.
        /// </summary>
        private BackgroundWorker _updateWorker;
        private bool m_isDisposed = false;

        // Current refresh interval for the Timer.
        private int _refreshInterval = 1000;

        #region PropertyChanged

        /// <summary>
        /// PropertyChanged event handler. Used to inform bound data when
        /// a property of this object changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Notifies when the given property has changed.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        public void NotifyPropertyChanged(string propertyName)
        {
            // Copying the delegate to a local first means a subscriber removed on another thread
            // between the null check and the call cannot cause a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #region Properties 

        /// <summary>
        /// The counter properties below each raise PropertyChanged with their own name, so status
        /// bindings update whenever the counters are assigned or incremented.
        /// </summary>
        public int NumberOfUnknownMessages
        {
            get { return _numUnknownMessage; }
            set
            {
                _numUnknownMessage = value;
                NotifyPropertyChanged("NumberOfUnknownMessages");
            }
        }

        public int NumberOfDebugMessages
        {
            get { return _numDebugMessage; }
            set
            {
                _numDebugMessage = value;
                NotifyPropertyChanged("NumberOfDebugMessages");
            }
        }

        public int NumberOfInfoMessages
        {
            get { return _numInfoMessages; }
            set
            {
                _numInfoMessages = value;
                NotifyPropertyChanged("NumberOfInfoMessages");
            }
        }

        public int NumberOfWarnMessages
        {
            get { return _numWarnMessages; }
            set
            {
                _numWarnMessages = value;
                NotifyPropertyChanged("NumberOfWarnMessages");
            }
        }

        public int NumberOfErrorMessages
        {
            get { return _numErrorMessages; }
            set
            {
                _numErrorMessages = value;
                NotifyPropertyChanged("NumberOfErrorMessages");
            }
        }

        public int NumberOfCritMessages
        {
            get { return _numCritMessages; }
            set
            {
                _numCritMessages = value;
                NotifyPropertyChanged("NumberOfCritMessages");
            }
        }

        public int NumberOfAlertMessages
        {
            get { return _numAlertMessages; }
            set
            {
                _numAlertMessages = value;
                NotifyPropertyChanged("NumberOfAlertMessages");
            }
        }

        public int NumberOfFatalMessages
        {
            get { return _numFatalMessages; }
            set
            {
                _numFatalMessages = value;
                NotifyPropertyChanged("NumberOfFatalMessages");
            }
        }

        /// <summary>
        /// Setting this or any other search option does not refilter anything by itself; entries
        /// are re-checked only when a handler calls View.Refresh on "cvsEntries".
        /// </summary>
        public bool MatchCase
        {
            get { return _matchCase; }
            set
            {
                _matchCase = value;
                NotifyPropertyChanged("MatchCase");
            }
        }

        public bool SearchPhrase
        {
            get { return _searchPhrase; }
            set
            {
                _searchPhrase = value;            
                NotifyPropertyChanged("SearchPhrase");
            }
        }

        public bool SearchPriority
        {
            get { return _searchPriority; }
            set
            {
                _searchPriority = value;
                NotifyPropertyChanged("SearchPriority");
            }
        }

        public bool SearchLoggerName
        {
            get { return _searchLoggerName; }
            set
            {
                _searchLoggerName = value;
                NotifyPropertyChanged("SearchLoggerName");
            }
        }

        public bool SearchComponent
        {
            get { return _searchComponent; }
            set
            {
                _searchComponent = value;     
                NotifyPropertyChanged("SearchComponent");
            }
        }

        public bool SearchMessage
        {
            get { return _searchMessage; }
            set
            {
                _searchMessage = value;
                NotifyPropertyChanged("SearchMessage");
            }
        }

        public bool SearchDetails
        {
            get { return _searchDetails; }
            set
            {
                _searchDetails = value;
                NotifyPropertyChanged("SearchDetails");
            }
        }

        /// <summary>
        /// This is written both on the dispatcher and from Timer_Elapsed on a thread-pool thread,
        /// so PropertyChanged for it can be raised from either thread.
        /// </summary>
        public bool IsUpdating
        {
            get { return _isUpdating; }
            set
            {
                _isUpdating = value;
                NotifyPropertyChanged("IsUpdating");
            }
        }

        public bool IsPaused
        {
            get { return _paused; }
            set
            {
                _paused = value;
                NotifyPropertyChanged("IsPaused");
            }
        }

        /// <summary>
        /// Returns the number of checked items under loggersSelected. As a side effect it rebuilds
        /// _loggersToDisplay from the check boxes. For example, with Spinnaker and GUI checked and
        /// GenTL unchecked, the list becomes "SpinnakerCallback", "SpinnakerNETCallback" and
        /// "SpinnakerNETGUI".
        /// </summary>
        public int NumberOfLoggers
        {
            get 
            {
                int count = 0;

                foreach (MenuItem aMenuItem in loggersSelected.Items)
                {
                    if (aMenuItem.IsChecked)
                    {
                        ++count;
                    }
                }

                // Guards against being read before the constructor has created the list.
                if (_loggersToDisplay == null) {
                    _loggersToDisplay = new List<String>();
                }

                // Cleared before refilling so that repeated reads never duplicate names.
                _loggersToDisplay.Clear();

                // One check box enables two logger names, the native and .NET callback loggers.
                if (enableSpinnaker.IsChecked) {
                    _loggersToDisplay.Add("SpinnakerCallback");
                    _loggersToDisplay.Add("SpinnakerNETCallback");
                }
                if (enableGenTL.IsChecked)
                {
                    _loggersToDisplay.Add("GenTLCallback");
                }
                if (enableSpinnakerNETGUI.IsChecked) {
                    _loggersToDisplay.Add("SpinnakerNETGUI");
                }

                return count;
            }
            // The assigned value is ignored; the setter only raises the notification. That is why
            // callers write ++NumberOfLoggers: the get rebuilds the logger list and the set tells
            // bindings to re-read the count.
            set
            {
                NotifyPropertyChanged("NumberOfLoggers");
            }
        }

        public int NumberOfMessages
        {
            get { return _numOfMessages; }
            set
            {
                _numOfMessages = value;
                NotifyPropertyChanged("NumberOfMessages");
            }
        }

        public DateTime TimeOfLastUpdate
        {
            get { return _lastUpdated; }
            set
            {
                _lastUpdated = value;
                NotifyPropertyChanged("TimeOfLastUpdate");
            }
        }

        #endregion

        /// <summary>
        /// Standard dispose pattern: the real work happens in Dispose(bool), and finalization is
        /// suppressed afterwards.
        /// </summary>
        public void Dispose()
        {            
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Safe to call more than once because m_isDisposed short-circuits. _system is released
        /// only on the disposing path, and the other members are left as they are.
        /// </summary>
        protected virtual void Dispose( bool disposing )
        {
            if (m_isDisposed == true)
                return;

            if(disposing)
            {
                // Free any managed objects here.
                if (_system != null)
                {
                    _system.Dispose();
                    _system = null;
                }
            }

            m_isDisposed = true;
        } 

		/// <summary>
		/// The order matters. InitializeComponent must run before the resources and named controls
		/// are used, and _initializing stays true throughout so that any SaveSettings reached
		/// during setup does nothing.
		/// </summary>
		public LogViewer()
		{
            _initializing = true;
            
            InitializeComponent();
            
            // Shared settings object; ApplySettings may later replace it with the instance it is
            // given.
            _settings = PersistentSettings.Instance;

            _logEventMonitors = new List<LogEventHandler>();
            // The XAML declares the bound collection, and the code keeps a typed reference to that
            // same instance so that batches reach the grid.
            LogEntries = (LogEntryCollection)this.Resources["entries"];
            _tempEntries = new List<LogEventHandler.LogEventArgs>();

            // This timer polls the pending list every _refreshInterval milliseconds; ApplySettings
            // can change the interval later.
            _timer = new System.Windows.Forms.Timer();
            _timer.Tick += on_timer_Tick;
            _timer.Interval = _refreshInterval;

            if (_loggersToDisplay == null) {
                _loggersToDisplay = new List<String>();
            }
            
            // Until NumberOfLoggers is first read, only GUI entries pass the logger filter;
            // InitializeCollectionData reads it shortly after this.
            _loggersToDisplay.Add("SpinnakerNETGUI");

            // One-shot style timer for the status indicator: each elapse clears IsUpdating and
            // stops the timer.
            _statusIconTimer = new System.Timers.Timer();
            _statusIconTimer.Interval = 1000.0;
            _statusIconTimer.Elapsed += new ElapsedEventHandler(
                Timer_Elapsed);

            // Registers the event handler and starts the polling timer. If this fails, the error
            // is logged and the timer does not run.
            InitializeCollectionData();

            // Row details start hidden; view_rowDetails_Click or ApplySettings can turn them on.
            dataGrid.RowDetailsVisibilityMode = DataGridRowDetailsVisibilityMode.Collapsed;

            IsUpdating = false;

            TimeOfLastUpdate = System.DateTime.Now;

            // Run last so that the debug priority option is hidden and, if it was checked,
            // switched to Notice before any user interaction.
            DetermineDebugPriorityVisibility();
           
            _initializing = false;
		}

        /// <summary>
        /// If the Debug priority item is checked, this moves the selection to Notice, pushes that
        /// level to the sources when they exist, saves, and refreshes the view. In every case it
        /// then hides the Debug item. Any exception is logged at debug level and otherwise ignored.
        /// </summary>
        private void DetermineDebugPriorityVisibility() 
        {
            try
            {
                if (priorityDebug.IsChecked)
                {
                    priorityDebug.IsChecked = false;
                    priorityNotice.IsChecked = true;

                    // Priority menu items carry their numeric level in Tag, and that number is
                    // cast directly to ManagedLoggingLevel.
                    int priority = System.Convert.ToInt32(priorityNotice.Tag);
                    _level = (ManagedLoggingLevel) priority;

                    // This method can run before InitializeCollectionData has created these
                    // objects, so they are checked first.
                    if (_system != null && _factory != null)
                    {
                        _system.SetLoggingEventPriorityLevel(_level);
                        _factory.SetLoggingEventPriority(_level);
                    }

                    // During the constructor or ApplySettings this call returns at once; otherwise
                    // the forced Notice level is persisted.
                    SaveSettings();

                    ((System.Windows.Data.CollectionViewSource)this.Resources["cvsEntries"]).View.Refresh();
                }

                // Hidden rather than Collapsed, so the item still takes up its place in the menu
                // layout.
                priorityDebug.Visibility = Visibility.Hidden;
            }
            catch (Exception ex)
            {
                log.Debug("Problem performing logging level changes.", ex);
            }
        }

        /// <summary>
        /// Starts a background batch only when there is pending work and no batch is already
        /// running. The Count read here is not locked, so a tick may skip an event that arrives
        /// just after it; the next tick picks it up.
        /// </summary>
        private void on_timer_Tick(object sender, EventArgs e) 
        {
            if (_updateWorker == null)
            {
                _updateWorker = new BackgroundWorker();
                _updateWorker.DoWork += new DoWorkEventHandler(UpdateWorker_DoWork);
            }

            if (_updateWorker.IsBusy || _tempEntries.Count == 0)
            {
                return;
            }

            _updateWorker.RunWorkerAsync();
        }

        /// <summary>
        /// The anonymous object is passed as the log4net message at Notice level through the
        /// underlying ILogger; how it is rendered depends on the appenders configured for the
        /// analytics logger.
        /// </summary>
        private void AnalyticsLog(String name, String action, String value) 
        {
            var obj = new { name = name, action = action, value = value };
            analytics.Logger.Log(null, log4net.Core.Level.Notice, obj, null);
        }
        
        /// <summary>
        /// Runs on a thread-pool thread. It holds the _tempEntries lock for the whole batch, so
        /// OnNewEntryRead waits until the batch has been filtered, the UI update has been posted,
        /// and the list has been cleared. Each pending event is consumed exactly once, whether or
        /// not it is shown.
        /// </summary>
        private void UpdateWorker_DoWork(object sender, DoWorkEventArgs e)
        {               
            BackgroundWorker worker = sender as BackgroundWorker;

            // Acquire lock.
            Monitor.Enter(_tempEntries);

            try
            {
                try {
                    List<LogEntry> newList = new List<LogEntry>();
                    foreach (LogEventHandler.LogEventArgs logEventArgs in _tempEntries)
                    {
                        // Example: with _level at Notice and GenTL unchecked, an error from
                        // "GenTLCallback" is not added to newList, but the analytics check below
                        // still applies to it.
                        if (logEventArgs.LogEvent.Level <= _level && _loggersToDisplay.Contains(logEventArgs.LogEvent.Logger))
                        {
                            newList.Add(logEventArgs.NewEntry);
                        }

                        // GUI events are sent to analytics at error level or anything that
                        // compares lower. Events from other loggers are sent only when they
                        // compare at or below the fatal level.
                        if (logEventArgs.LogEvent.Logger == "SpinnakerNETGUI" && logEventArgs.LogEvent.Level <= ManagedLoggingLevel.LOG_LEVEL_ERROR)
                        {
                            AnalyticsLog(logEventArgs.LogEvent.Logger, logEventArgs.LogEvent.TheadName, logEventArgs.LogEvent.Message);
                        }
                        else if (logEventArgs.LogEvent.Level <= ManagedLoggingLevel.LOG_LEVEL_FATAL)
                        {
                            AnalyticsLog(logEventArgs.LogEvent.Logger, logEventArgs.LogEvent.TheadName, logEventArgs.LogEvent.Message);
                        }
                    }

                    // The bound collection and the DataGrid must be touched on the dispatcher
                    // thread. The lambda captures only newList, a local list, so clearing
                    // _tempEntries afterwards cannot affect what it adds.
                    Dispatcher.BeginInvoke(new Action(
                        () =>
                        {
                            IsUpdating = true;

                            // Restarting the indicator timer keeps IsUpdating true for roughly one
                            // more second after this batch.
                            _statusIconTimer.Start();

                            LogEntries.AddRange(newList);

                            // Per-level totals are increased by this batch's contents, and
                            // NumberOfMessages is taken from LogEntries.Count at this point,
                            // before trimming.
                            IncrementCounters(newList);

                            TimeOfLastUpdate = System.DateTime.Now;

                            // Removes from the front, so the oldest entries go first. Example:
                            // with capacity 1000, holding 1000 entries and adding 25 new ones
                            // removes the first 25. This loop also runs for an empty batch, which
                            // lets a reduced capacity take effect.
                            while (LogEntries.Count > _maximumNumberOfMessagesToDisplay)
                            {
                                LogEntries.RemoveAt(0);
                            }

                            // dataGrid.Items is the filtered and sorted view, so this scrolls to
                            // the last row actually displayed, not necessarily the newest entry.
                            if (enableAutoScroll.IsChecked && dataGrid.Items.Count > 0)
                            {
                                dataGrid.ScrollIntoView(dataGrid.Items[dataGrid.Items.Count - 1]);
                            }
                        }
                    ), DispatcherPriority.Input);

                    // The pending list is emptied while the lock is still held, so events that
                    // arrive later wait for the next batch rather than being lost.
                    _tempEntries.Clear();
                }
                catch (Exception ex)
                {
                    log.Error("There was a problem adding new log entry", ex);
                }
            }
            catch (Exception ex)
            {
                log.Debug("Problem processing new log message.", ex);
            }
            finally
            {
                // Ensure that the lock is released.
                Monitor.Exit(_tempEntries);
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread; stopping the timer makes each Start produce a single
        /// elapse.
        /// </summary>
        private void Timer_Elapsed(object sender, ElapsedEventArgs e)
        { 
            IsUpdating = false;
            _statusIconTimer.Stop();
        }

        /// <summary>
        /// Creates the shared handler and subscribes OnNewEntryRead. It creates _system and
        /// _factory if they are missing and registers the handler with the factory only. It then
        /// rebuilds the logger list and starts polling. Registration with _system is left to
        /// UpdateNumOfLoggers.
        /// </summary>
        private void InitializeCollectionData()
        {
            try
            {
                _handler = new LogEventHandler();
                _handler.OnNewLogReceived += new LogEventHandler.OnReadHandler(OnNewEntryRead);

                if (_system == null)
                {
                    _system = new ManagedSystem();
                }

                if (_factory == null) {
                    _factory = new GUIFactory();
                }

                _factory.RegisterLoggingEventHandler(_handler);

                _logEventMonitors.Add(_handler);                

                // The increment is used for its side effects: the getter rebuilds
                // _loggersToDisplay from the check boxes, and the setter raises the change
                // notification.
                ++NumberOfLoggers;

                _timer.Start();
            }
            catch (Exception e)
            {
                log.Error(String.Format("Problem Creating LogEventHandler."), e);
            }
        }

        /// <summary>
        /// Called together with LogEntries.Clear so the status counts match the empty grid.
        /// </summary>
        private void ResetCounters()
        {
            NumberOfMessages = 0;
            NumberOfDebugMessages = 0;
            NumberOfInfoMessages = 0;
            NumberOfWarnMessages = 0;
            NumberOfErrorMessages = 0;
            NumberOfCritMessages = 0;
            NumberOfAlertMessages = 0;
            NumberOfFatalMessages = 0;
            NumberOfUnknownMessages = 0;
        }

        /// <summary>
        /// Single-entry version used by AppendLog. It refreshes the total from LogEntries.Count and
        /// then bumps one level counter.
        /// </summary>
        private void IncrementCounters(LogEntry entry)
        {
            NumberOfMessages = LogEntries.Count;

            // Levels with no case here, such as LOG_LEVEL_NOTICE, fall to default and show up only
            // in the total.
            switch (entry.LogPriority)
            {
                case ManagedLoggingLevel.LOG_LEVEL_INFO:
                    ++NumberOfInfoMessages;
                    break;
                case ManagedLoggingLevel.LOG_LEVEL_DEBUG:
                    ++NumberOfDebugMessages;
                    break;
                case ManagedLoggingLevel.LOG_LEVEL_WARN:
                    ++NumberOfWarnMessages;
                    break;
                case ManagedLoggingLevel.LOG_LEVEL_ERROR:
                    ++NumberOfErrorMessages;
                    break;
                case ManagedLoggingLevel.LOG_LEVEL_CRIT:
                    ++NumberOfCritMessages;
                    break;
                case ManagedLoggingLevel.LOG_LEVEL_ALERT:
                    ++NumberOfAlertMessages;
                    break;
                case ManagedLoggingLevel.LOG_LEVEL_FATAL:
                    ++NumberOfFatalMessages;
                    break;
                case ManagedLoggingLevel.LOG_LEVEL_NOTSET:
                    ++NumberOfUnknownMessages;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Batch version: it tallies each level locally and then assigns each property once.
        /// Example: three warnings and one error in a batch give NumberOfWarnMessages += 3 and
        /// NumberOfErrorMessages += 1, with one notification each.
        /// </summary>
        private void IncrementCounters(List<LogEntry> entries)
        {
            NumberOfMessages = LogEntries.Count;

            int infoMessage = 0;
            int debugMessage = 0;
            int warnMessage = 0;
            int errorMessage = 0;
            int critMessage = 0;
            int alertMessage = 0;
            int fatalMessage = 0;
            int unknownMessage = 0;

            foreach (LogEntry entry in entries)
            {
                switch (entry.LogPriority)
                {
                    case ManagedLoggingLevel.LOG_LEVEL_INFO:
                        ++infoMessage;
                        break;
                    case ManagedLoggingLevel.LOG_LEVEL_DEBUG:
                        ++debugMessage;
                        break;
                    case ManagedLoggingLevel.LOG_LEVEL_WARN:
                        ++warnMessage;
                        break;
                    case ManagedLoggingLevel.LOG_LEVEL_ERROR:
                        ++errorMessage;
                        break;
                    case ManagedLoggingLevel.LOG_LEVEL_CRIT:
                        ++critMessage;
                        break;
                    case ManagedLoggingLevel.LOG_LEVEL_ALERT:
                        ++alertMessage;
                        break;
                    case ManagedLoggingLevel.LOG_LEVEL_FATAL:
                        ++fatalMessage;
                        break;
                    case ManagedLoggingLevel.LOG_LEVEL_NOTSET:
                        ++unknownMessage;
                        break;
                    default:
                        break;
                }
            }

            // Skipping levels that had no entries avoids raising PropertyChanged for counters that
            // did not change.
            if (infoMessage > 0)
            {
                NumberOfInfoMessages += infoMessage;
            }

            if (debugMessage > 0)
            {
                NumberOfDebugMessages += debugMessage;
            }

            if (warnMessage > 0)
            {
                NumberOfWarnMessages += warnMessage;
            }

            if (errorMessage > 0)
            {
                NumberOfErrorMessages += errorMessage;
            }

            if (critMessage > 0)
            {
                NumberOfCritMessages += critMessage;
            }

            if (alertMessage > 0)
            {
                NumberOfAlertMessages += alertMessage;
            }

            if (fatalMessage > 0)
            {
                NumberOfFatalMessages += fatalMessage;
            }

            if (unknownMessage > 0)
            {
                NumberOfUnknownMessages += unknownMessage;
            }
        }

        /// <summary>
        /// Decides whether an entry matches the search box. Empty or whitespace-only text matches
        /// everything. Otherwise the entry matches if any enabled field contains the text, either
        /// the whole phrase or any one space-separated word. With every field option off, non-empty
        /// text matches nothing.
        /// </summary>
        private bool DoSearchOperation(LogEntry entry)
        {
            String searchText = searchTextBox.Text;

            if (searchText.Trim().Length == 0)
            {
                return true;
            }

            // Phrase mode: the whole text, including its inner spaces, must appear as one
            // substring in at least one enabled field.
            if (SearchPhrase)
            {
                if (SearchPriority)
                {
                    // MatchCase uses a plain case-sensitive Contains. Without it, both sides are
                    // lower-cased with the current culture before comparing.
                    if (MatchCase)
                    {
                        // The priority field is searched by the enum member name, for example text
                        // inside "LOG_LEVEL_WARN".
                        if (entry.LogPriority.ToString().Contains(searchText))
                        {
                            return true;
                        }
                    }
                    else
                    {
                        if (entry.LogPriority.ToString().ToLower().Contains(searchText.ToLower()))
                        {
                            return true;
                        }
                    }
                }
                if (SearchLoggerName)
                {
                    if (MatchCase)
                    {
                        if (entry.Logger.ToString().Contains(searchText))
                        {
                            return true;
                        }
                    }
                    else
                    {
                        if (entry.Logger.ToString().ToLower().Contains(searchText.ToLower()))
                        {
                            return true;
                        }
                    }
                }

                if (SearchMessage)
                {
                    if (MatchCase)
                    {
                        if (entry.Message.ToString().Contains(searchText))
                        {
                            return true;
                        }
                    }
                    else
                    {
                        if (entry.Message.ToString().ToLower().Contains(searchText.ToLower()))
                        {
                            return true;
                        }
                    }
                }

                if (SearchComponent)
                {
                    if (MatchCase)
                    {
                        if (entry.Component.ToString().Contains(searchText))
                        {
                            return true;
                        }
                    }
                    else
                    {
                        if (entry.Component.ToString().ToLower().Contains(searchText.ToLower()))
                        {
                            return true;
                        }
                    }
                }

                if (SearchDetails)
                {
                    if (MatchCase)
                    {
                        // The details field holds the exception message, which is an empty string
                        // for entries that had no exception.
                        if (entry.ExceptionMessage.ToString().Contains(searchText))
                        {
                            return true;
                        }
                    }
                    else
                    {
                        if (entry.ExceptionMessage.ToString().ToLower().Contains(searchText.ToLower()))
                        {
                            return true;
                        }
                    }
                }
            }               
            else
            {
                // Word mode splits on single spaces; example: "timeout camera" matches an entry
                // whose message contains "timeout" even if "camera" appears nowhere.
                String[] words = searchTextBox.Text.Split(' ');

                // The search returns on the first word and field that match, so the order of the
                // checks below affects only speed, not the result.
                foreach (String aWord in words)
                {
                    if (SearchPriority)
                    {
                        if (MatchCase)
                        {
                            if (entry.LogPriority.ToString().Contains(aWord))
                            {
                                return true;
                            }
                        }
                        else
                        {
                            if (entry.LogPriority.ToString().ToLower().Contains(aWord.ToLower()))
                            {
                                return true;
                            }
                        }
                    }
                    if (SearchLoggerName)
                    {
                        if (MatchCase)
                        {
                            if (entry.Logger.ToString().Contains(aWord))
                            {
                                return true;
                            }
                        }
                        else
                        {
                            if (entry.Logger.ToString().ToLower().Contains(aWord.ToLower()))
                            {
                                return true;
                            }
                        }
                    }

                    if (SearchMessage)
                    {
                        if (MatchCase)
                        {
                            if (entry.Message.ToString().Contains(aWord))
                            {
                                return true;
                            }
                        }
                        else
                        {
                            if (entry.Message.ToString().ToLower().Contains(aWord.ToLower()))
                            {
                                return true;
                            }
                        }
                    }

                    if (SearchComponent)
                    {
                        if (MatchCase)
                        {
                            if (entry.Component.ToString().Contains(aWord))
                            {
                                return true;
                            }
                        }
                        else
                        {
                            if (entry.Component.ToString().ToLower().Contains(aWord.ToLower()))
                            {
                                return true;
                            }
                        }
                    }

                    if (SearchDetails)
                    {
                        if (MatchCase)
                        {
                            if (entry.ExceptionMessage.ToString().Contains(aWord))
                            {
                                return true;
                            }
                        }
                        else
                        {
                            if (entry.ExceptionMessage.ToString().ToLower().Contains(aWord.ToLower()))
                            {
                                return true;
                            }
                        }
                    }
                }
            }   
            
            // Reached when no enabled field contained the phrase or any of the words.
            return false;
        }
        
        /// <summary>
        /// Filter for the "cvsEntries" view. An entry is shown only if its logger is enabled, it
        /// matches the search, and its level passes _level. Items that are not LogEntry are left
        /// with the view's default acceptance.
        /// </summary>
        private void CollectionViewSource_Filter(object sender, FilterEventArgs e)
        {
            LogEntry entry = e.Item as LogEntry;

            if (entry != null)
            {
                if (_loggersToDisplay.Contains(entry.Logger) &&
                    DoSearchOperation(entry) && entry.LogPriority <= _level)
                {
                    e.Accepted = true;
                }
                else
                {
                    e.Accepted = false;
                }
            }
        }

        /// <summary>
        /// Called on whatever thread produces the log event. It only queues the event under the
        /// lock, so producers never touch the UI; it blocks while a batch is being processed.
        /// Failures from Add are swallowed.
        /// </summary>
        private void OnNewEntryRead(object sender, LogEventHandler.LogEventArgs e)
        {   
            // Acquire lock.
            Monitor.Enter(_tempEntries);

            try
            {
                try
                {
                    _tempEntries.Add(e);
                }
                catch
                {
                }
            }
            finally
            {
                // Ensure that the lock is released.
                Monitor.Exit(_tempEntries);
            }
        }

        /// <summary>
        /// Public path for adding one event directly, without going through the pending list. The
        /// lock on LogEntries covers only posting the work; the filtering and the add run later on
        /// the dispatcher, at Normal priority.
        /// </summary>
        public void AppendLog(ManagedLoggingEventData loggingEvent)
        {
            // Acquire lock.
            Monitor.Enter(LogEntries);
            try
            {
                try
                {
                    Dispatcher.BeginInvoke(new Action(
                                        () =>
                                        {
                                            try
                                            {
                                                // Applies the same level and logger-name test as the
                                                // batch path, so direct appends obey the current
                                                // view settings.
                                                if (loggingEvent.Level > _level || !_loggersToDisplay.Contains(loggingEvent.Logger)) {
                                                    return;
                                                }

                                                // The details column gets the exception's message,
                                                // or an empty string when there is no exception
                                                // object.
                                                LogEntry logEntry = new LogEntry(
                                                                            loggingEvent.Level, 
                                                                            loggingEvent.Timestamp,
                                                                            loggingEvent.Logger,
                                                                            loggingEvent.TheadName, 
                                                                            loggingEvent.Message, 
                                                                            (loggingEvent.ExceptionObject == null) ? "" : loggingEvent.ExceptionObject.Message);

                                                // Counters are updated here, before the entry itself
                                                // is added below.
                                                IncrementCounters(logEntry);

                                                IsUpdating = true;

                                                _statusIconTimer.Start();

                                                LogEntries.Add(logEntry);

                                                TimeOfLastUpdate = System.DateTime.Now;
                                            }
                                            catch (Exception ex)
                                            {
                                                log.Error("There was a problem adding new log entry", ex);
                                            }
                                        }
                                    ), DispatcherPriority.Normal);
                }
                catch (Exception ex)
                {
                    log.Error("There was a problem adding new log entry", ex);
                }
            }
            finally
            {
                // Ensure that the lock is released.
                Monitor.Exit(LogEntries);
            }
        }

        /// <summary>
        /// Builds a small modal dialog in code to edit the message capacity. Escape gives a false
        /// result and the Update button gives true; closing the window another way leaves no true
        /// result, so nothing changes. Text that does not parse as an integer, or a value equal to
        /// the current capacity, is ignored.
        /// </summary>
        private void updateMessageCapacity_Click(object sender, RoutedEventArgs e)
        {
            var newWindow = new Window();
            newWindow.Title = "Message Capacity";

            // When hosted directly in a Window the dialog is owned by it and centered over it;
            // otherwise it opens centered on the screen.
            if (Parent is Window)
            {
                newWindow.Owner = Parent as Window;
                newWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }
            else
            {
                newWindow.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            }

            newWindow.ResizeMode = ResizeMode.NoResize;
            newWindow.SizeToContent = SizeToContent.WidthAndHeight;
            newWindow.WindowStyle = WindowStyle.ToolWindow;

            // Escape is handled on the window's KeyDown, so it works whichever control inside has
            // focus.
            newWindow.KeyDown +=
                delegate(object s, KeyEventArgs args)
                {
                    if (args.Key == Key.Escape)
                    {
                        newWindow.DialogResult = false;
                        newWindow.Close();
                    }
                };

            var panel = new StackPanel();
            panel.Orientation = Orientation.Vertical;
            panel.Margin = new Thickness(3);

            var labelPanel = new StackPanel();
            labelPanel.Orientation = Orientation.Horizontal;

            var messageLabel = new Label();
            messageLabel.Content = "Message Capacity:";

            var messageQueueText = new System.Windows.Controls.TextBox();
            messageQueueText.Text = _maximumNumberOfMessagesToDisplay.ToString();
            messageQueueText.Width = 70;
            messageQueueText.Margin = new Thickness(3);
            messageQueueText.ToolTip = "Maximum number of messages kept for display.";

            var updateButton = new System.Windows.Controls.Button();
            updateButton.Content = "Update";
            // IsDefault makes Enter activate Update, which sets DialogResult true.
            updateButton.IsDefault = true;
            updateButton.Width = 80;
            updateButton.Margin = new Thickness(3, 10, 3, 3);
            updateButton.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
            updateButton.ToolTip = "Apply new capacity.";
            updateButton.Click +=
                delegate(object a, RoutedEventArgs b)
                {
                    newWindow.DialogResult = true;
                    newWindow.Close();
                };

            labelPanel.Children.Add(messageLabel);
            labelPanel.Children.Add(messageQueueText);

            panel.Children.Add(labelPanel);
            panel.Children.Add(updateButton);

            newWindow.Content = panel;
            newWindow.ShowDialog();
            
            if( !newWindow.DialogResult.HasValue || newWindow.DialogResult.Value == false)
            {
                return;
            }

            int val = 0;
            // Any integer is accepted. Example: entering 0 and confirming makes the next batch's
            // trim loop remove every entry.
            if (Int32.TryParse(messageQueueText.Text, out val))
            {
                if (_maximumNumberOfMessagesToDisplay != val)
                {
                    _maximumNumberOfMessagesToDisplay = val;
                 
                    SaveSettings();

                    // Starts a batch, unless one is already running, so the new capacity takes
                    // effect without waiting for the next tick.
                    if (_updateWorker != null && !_updateWorker.IsBusy)
                    {
                        _updateWorker.RunWorkerAsync();
                    }
                }
            }
        }

        /// <summary>
        /// Double-clicking a row toggles the row-details option. Turning it off also clears the
        /// selection, so no row stays expanded.
        /// </summary>
        private void dataGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (!view_rowDetails.IsChecked)
            {
                view_rowDetails.IsChecked = true;
                dataGrid.RowDetailsVisibilityMode = DataGridRowDetailsVisibilityMode.VisibleWhenSelected;
            }
            else
            {
                dataGrid.SelectedIndex = -1;
                view_rowDetails.IsChecked = false;
                dataGrid.RowDetailsVisibilityMode = DataGridRowDetailsVisibilityMode.Collapsed;
            }
        }

        /// <summary>
        /// The menu item's check state has already toggled when this runs; ApplySettings also calls
        /// it after setting IsChecked itself.
        /// </summary>
        private void view_rowDetails_Click(object sender, RoutedEventArgs e)
        {
            if (view_rowDetails.IsChecked)
            {
                dataGrid.RowDetailsVisibilityMode = DataGridRowDetailsVisibilityMode.VisibleWhenSelected;
            }
            else
            {
                dataGrid.RowDetailsVisibilityMode = DataGridRowDetailsVisibilityMode.Collapsed;
            }

            SaveSettings();
        }

        /// <summary>
        /// The header handlers only record which column was sorted and save it. The DataGrid does
        /// the actual sorting, and the recorded method is turned into SortDescriptions the next
        /// time ApplySettings runs. The icon and priority columns both record Priority.
        /// </summary>
        private void iconColumnHeader_Click(object sender, RoutedEventArgs e)
        {
            _MessageSortMethod = MessageSortMethod.Priority;

            SaveSettings();
        }

        private void priorityColumnHeader_Click(object sender, RoutedEventArgs e)
        {
            _MessageSortMethod = MessageSortMethod.Priority;

            SaveSettings();
        }

        private void timestampColumnHeader_Click(object sender, RoutedEventArgs e)
        {
            _MessageSortMethod = MessageSortMethod.Timestamp;

            SaveSettings();
        }

        private void loggerColumnHeader_Click(object sender, RoutedEventArgs e)
        {
            _MessageSortMethod = MessageSortMethod.Logger;

            SaveSettings();
        }

        private void componentColumnHeader_Click(object sender, RoutedEventArgs e)
        {
            _MessageSortMethod = MessageSortMethod.Component;

            SaveSettings();
        }

        private void messageColumnHeader_Click(object sender, RoutedEventArgs e)
        {
            _MessageSortMethod = MessageSortMethod.Message;

            SaveSettings();
        }

        private void exceptionColumnHeader_Click(object sender, RoutedEventArgs e)
        {
            _MessageSortMethod = MessageSortMethod.Exception;

            SaveSettings();
        }
        
        private void view_pause_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Makes every grid column visible, checks the six column menu items to match, and saves.
        /// </summary>
        private void ShowAllColumns_Click(object sender, RoutedEventArgs e)
        {
            foreach (DataGridColumn aColumn in dataGrid.Columns)
            {
                aColumn.Visibility = Visibility.Visible;
            }

            priorityColumnMenuItem.IsChecked = true;
            timestampColumnMenuItem.IsChecked = true;
            loggerColumnMenuItem.IsChecked = true;
            componentColumnMenuItem.IsChecked = true;
            messageColumnMenuItem.IsChecked = true;
            detailsColumnMenuItem.IsChecked = true;

            SaveSettings();
        }
        
        private void addLogger_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Copies the selected rows, one ToString line per entry, in selection order. An empty
        /// selection shows a warning instead of touching the clipboard.
        /// </summary>
        private void exportToClipboard_Click(object sender, RoutedEventArgs e)
        {
            StringBuilder buffer = new StringBuilder();

            foreach (Object aLogEntry in dataGrid.SelectedItems)
            {
                LogEntry logEntry = aLogEntry as LogEntry;
                buffer.AppendLine(logEntry.ToString());
            }

            if (buffer.Length == 0)
            {
                System.Windows.MessageBox.Show("No rows were selected!", "Warning", MessageBoxButton.OK, MessageBoxImage.Asterisk);                
            } 
            else Clipboard.SetText(buffer.ToString());
        }

        /// <summary>
        /// The lines are collected before the dialog opens, so rows that arrive while it is open
        /// are not included. Cancelling writes nothing, and WriteAllLines replaces any existing
        /// file with the chosen name.
        /// </summary>
        private void exportToFile_Click(object sender, RoutedEventArgs e)
        {
            List<String> messages = new List<String>();

            foreach (Object aLogEntry in dataGrid.SelectedItems)
            {
                LogEntry logEntry = aLogEntry as LogEntry;
                messages.Add(logEntry.ToString());
            }

            if (messages.Count == 0)
            {
                System.Windows.MessageBox.Show("No rows were selected!", "Warning", MessageBoxButton.OK, MessageBoxImage.Asterisk); 
                return;
            }

            System.Windows.Forms.SaveFileDialog saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            // One filter entry covers both the .txt and .log extensions.
            saveFileDialog.Filter = "Log files (*.txt,*.log)|*.txt;*.log";
            saveFileDialog.Title = "Save log file";

            System.Windows.Forms.DialogResult result = saveFileDialog.ShowDialog();
            
            if (result != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }
            
            File.WriteAllLines(saveFileDialog.FileName, messages);
        }

        /// <summary>
        /// dataGrid.Items is the filtered and sorted view, so "all" here means every row currently
        /// displayed, in display order, not every stored entry. With no rows, nothing is copied and
        /// no message is shown.
        /// </summary>
        private void exportAllToClipboard_Click(object sender, RoutedEventArgs e)
        {
            StringBuilder buffer = new StringBuilder();

            foreach (Object aLogEntry in dataGrid.Items)
            {
                LogEntry logEntry = aLogEntry as LogEntry;
                buffer.AppendLine(logEntry.ToString());
            }

            if (buffer.Length == 0)
            {
            } 
            else Clipboard.SetText(buffer.ToString());
        }

        /// <summary>
        /// Same as exporting the selection, but over every displayed row; an empty view returns
        /// silently.
        /// </summary>
        private void exportAllToFile_Click(object sender, RoutedEventArgs e)
        {
            List<String> messages = new List<String>();

            foreach (Object aLogEntry in dataGrid.Items)
            {
                LogEntry logEntry = aLogEntry as LogEntry;
                messages.Add(logEntry.ToString());
            }

            if (messages.Count == 0)
            {
                return;
            }

            System.Windows.Forms.SaveFileDialog saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            saveFileDialog.Filter = "Log files (*.txt,*.log)|*.txt;*.log";
            saveFileDialog.Title = "Save log file";

            System.Windows.Forms.DialogResult result = saveFileDialog.ShowDialog();
            
            if (result != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }
            
            File.WriteAllLines(saveFileDialog.FileName, messages);
        }

        /// <summary>
        /// Makes the clicked priority item act like a radio button. It sets _level from the item's
        /// Tag, pushes the level to both sources, saves, and refreshes the view so entries already
        /// stored are filtered again. It does nothing while ApplySettings is running.
        /// </summary>
        private void priority_Click(object sender, RoutedEventArgs e)
        {
            // too much work will happen
            if (_applyingSettings)
            {
                return;
            }

            // ensure that only this is checked
            if (sender is MenuItem)
            {
                IEnumerable<MenuItem> parentMenu = null;
                MenuItem item = (MenuItem)sender;
                
                if (item.Parent is MenuItem)
                    
                    parentMenu = ((MenuItem)item.Parent).Items.OfType<MenuItem>();

                //This will be null if the previous if check fails
                if (parentMenu != null)
                {
                    // Only checkable siblings are unchecked, so separators and other items in the
                    // same menu are not affected.
                    foreach (MenuItem subItem in parentMenu)
                    {
                        if (subItem.IsCheckable && subItem != item) subItem.IsChecked = false;
                    }
                }
            }

            // The rest of the method expects the sender to be a MenuItem with a numeric Tag.
            MenuItem senderMenuItem = sender as MenuItem;
            senderMenuItem.IsChecked = true;

            int priority = System.Convert.ToInt32(senderMenuItem.Tag);
            _level = (ManagedLoggingLevel) priority;
            // Both sources are told the new level so that they can filter at their end as well as
            // in this view.
            _system.SetLoggingEventPriorityLevel(_level);
            _factory.SetLoggingEventPriority(_level);

            SaveSettings();

            ((System.Windows.Data.CollectionViewSource)this.Resources["cvsEntries"]).View.Refresh();
        }

        /// <summary>
        /// Refreshing the view re-runs CollectionViewSource_Filter, and with it DoSearchOperation,
        /// for every stored entry.
        /// </summary>
        private void searchPhrase_Click(object sender, RoutedEventArgs e)
        {
            ((System.Windows.Data.CollectionViewSource)this.Resources["cvsEntries"]).View.Refresh();
        }

        private void searchOptions_Click(object sender, RoutedEventArgs e)
        {
            ((System.Windows.Data.CollectionViewSource)this.Resources["cvsEntries"]).View.Refresh();
        }

        /// <summary>
        /// The null check covers events raised while InitializeComponent is still building the
        /// control; an empty list has nothing to refilter.
        /// </summary>
        private void txtSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (dataGrid == null)
            {
                return;
            }
            
            if (LogEntries.Count == 0)
            {
                return;
            }

            ((System.Windows.Data.CollectionViewSource)this.Resources["cvsEntries"]).View.Refresh();
        }

        /// <summary>
        /// Filtering runs on every text change, so each keystroke re-checks all stored entries.
        /// </summary>
        private void txtSearch_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (dataGrid == null)
            {
                return;
            }

            if (LogEntries.Count == 0)
            {
                return;
            }

            ((System.Windows.Data.CollectionViewSource)this.Resources["cvsEntries"]).View.Refresh();
        }

        /// <summary>
        /// With AlternationCount 2, every second row gets the Gainsboro background; with 1 and no
        /// brush, all rows look the same.
        /// </summary>
        private void alternativeBackground_Click(object sender, RoutedEventArgs e)
        {
            var mi = sender as MenuItem;
            if (null == mi) return;
            if (mi.IsChecked)
            {
                dataGrid.AlternatingRowBackground = Brushes.Gainsboro;
                dataGrid.AlternationCount = 2;
            }
            else
            {
                dataGrid.AlternatingRowBackground = null;
                dataGrid.AlternationCount = 1;
            }

            SaveSettings();
        }

        /// <summary>
        /// Used from the column header context menu. It walks from the menu item to its
        /// ContextMenu, then the Popup, then the header it was opened on, hides each column whose
        /// header text matches, and unchecks the visibility menu item with the same header.
        /// Settings are saved even when that chain does not match.
        /// </summary>
        private void ShowHideMenuItem_Click(object sender, RoutedEventArgs e)
        {
            if (sender is MenuItem)
            {
                MenuItem item = (MenuItem)sender;

                if (item.Parent is ContextMenu)
                {
                    ContextMenu parentMenu = item.Parent as ContextMenu;

                    if (parentMenu.Parent is Popup)
                    {
                        Popup pop = parentMenu.Parent as Popup;

                        if (pop.PlacementTarget != null &&
                            pop.PlacementTarget is DataGridColumnHeader)
                        {
                            DataGridColumnHeader header = pop.PlacementTarget as DataGridColumnHeader;

                            foreach (DataGridColumn column in dataGrid.Columns)
                            {
                                // Columns are matched by header text, so every column whose header
                                // has the same text is hidden.
                                if (column.Header.ToString() == header.Content.ToString())
                                {
                                    // This uses Hidden, which keeps the column's width, while the
                                    // column menu items use Collapsed.
                                    column.Visibility = Visibility.Hidden;
                                }
                            }

                            foreach (Object aColumnVisibility in columnVisibilities.Items)
                            {
                                if (aColumnVisibility is MenuItem)
                                {
                                    MenuItem columnVisibility = aColumnVisibility as MenuItem;

                                    if (columnVisibility != null &&
                                        columnVisibility.IsCheckable &&
                                        columnVisibility.Header.ToString() == header.Content.ToString())
                                    {
                                        columnVisibility.IsChecked = false;
                                    }
                                }
                            }
                        }
                    }
                }

                SaveSettings();
            }
        }
        
        /// <summary>
        /// The row context menu reuses the clipboard export, so it copies every selected row, not
        /// just the one clicked.
        /// </summary>
        private void DataGridRowContextMenu_Click(object sender, RoutedEventArgs e)
        { 
            exportToClipboard_Click(this, null);
        }

        /// <summary>
        /// Clears displayed entries and counters only; events still waiting in the pending list
        /// will appear on the next tick.
        /// </summary>
        private void clearView_Click(object sender, RoutedEventArgs e)
        {
            LogEntries.Clear();
            ResetCounters();
        }
        
        /// <summary>
        /// The column handlers read their menu item's IsChecked rather than the sender, so
        /// ApplySettings can call them with null arguments. The priority item controls both the
        /// icon and the priority columns.
        /// </summary>
        private void priorityColumnMenuItem_Click(object sender, RoutedEventArgs e)
        {
            if (priorityColumnMenuItem.IsChecked)
            {
                iconColumn.Visibility = Visibility.Visible;
                priorityColumn.Visibility = Visibility.Visible;
            }
            else
            {
                iconColumn.Visibility = Visibility.Collapsed;
                priorityColumn.Visibility = Visibility.Collapsed;
            }

            SaveSettings();
        }

        private void timestampColumnMenuItem_Click(object sender, RoutedEventArgs e)
        {
            if (timestampColumnMenuItem.IsChecked)
            {
                timestampColumn.Visibility = Visibility.Visible;
            }
            else
            {
                timestampColumn.Visibility = Visibility.Collapsed;
            }

            SaveSettings();
        }

        private void loggerColumnMenuItem_Click(object sender, RoutedEventArgs e)
        {
            if (loggerColumnMenuItem.IsChecked)
            {
                loggerColumn.Visibility = Visibility.Visible;
            }
            else
            {
                loggerColumn.Visibility = Visibility.Collapsed;
            }

            SaveSettings();
        }

        private void componentColumnMenuItem_Click(object sender, RoutedEventArgs e)
        {
            if (componentColumnMenuItem.IsChecked)
            {
                componentColumn.Visibility = Visibility.Visible;
            }
            else
            {
                componentColumn.Visibility = Visibility.Collapsed;
            }

            SaveSettings();
        }

        private void messageColumnMenuItem_Click(object sender, RoutedEventArgs e)
        {
            if (messageColumnMenuItem.IsChecked)
            {
                messageColumn.Visibility = Visibility.Visible;
            }
            else
            {
                messageColumn.Visibility = Visibility.Collapsed;
            }

            SaveSettings();
        }

        private void detailsColumnMenuItem_Click(object sender, RoutedEventArgs e)
        {
            if (detailsColumnMenuItem.IsChecked)
            {
                detailsColumn.Visibility = Visibility.Visible;
            }
            else
            {
                detailsColumn.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Only stores the status bar check state; FetchSettings reads it from the menu item.
        /// </summary>
        private void showStatusBar_Click(object sender, RoutedEventArgs e)
        {
            SaveSettings();
        }

        /// <summary>
        /// One handler registration with _system covers both the library and GenTL loggers, and the
        /// registration with _factory covers the GUI logger. Name filtering then narrows further.
        /// Example: Spinnaker checked and GenTL unchecked keeps the handler registered with
        /// _system, but "GenTLCallback" events are dropped because that name is not in
        /// _loggersToDisplay.
        /// </summary>
        private void UpdateNumOfLoggers(object sender, RoutedEventArgs e)
        {
            if (!enableSpinnaker.IsChecked && !enableGenTL.IsChecked) {
                _system.UnregisterLoggingEventHandler(_handler);
            }
            else
            {
                _system.RegisterLoggingEventHandler(_handler);
            }

            if (!enableSpinnakerNETGUI.IsChecked) {
                 _factory.UnregisterLoggingEventHandler(_handler);
            }
            else
            {
                _factory.RegisterLoggingEventHandler(_handler);
            }

            // Rebuilds _loggersToDisplay from the check boxes before the view is refreshed, so the
            // refresh uses the new set of loggers.
            ++NumberOfLoggers;

            ((System.Windows.Data.CollectionViewSource)this.Resources["cvsEntries"]).View.Refresh();

            SaveSettings();
        }
        
        /// <summary>
        /// Copies the current menu states, sort method, level, capacity and refresh interval into
        /// the log-view section of the given settings. A null argument means this control's own
        /// settings object.
        /// </summary>
        public void FetchSettings(PersistentSettings settings)
        {
            if (settings == null)
            {
                settings = _settings;
            }

            settings.LogViewWindowPersistentSettings.ColumnPriorityVisible = priorityColumnMenuItem.IsChecked;
            settings.LogViewWindowPersistentSettings.ColumnTimestampVisible = timestampColumnMenuItem.IsChecked;
            settings.LogViewWindowPersistentSettings.ColumnLoggerVisible = loggerColumnMenuItem.IsChecked;
            settings.LogViewWindowPersistentSettings.ColumnComponentVisible = componentColumnMenuItem.IsChecked;
            settings.LogViewWindowPersistentSettings.ColumnMessageVisible = messageColumnMenuItem.IsChecked;
            settings.LogViewWindowPersistentSettings.ColumnDetailsVisible = detailsColumnMenuItem.IsChecked;
            settings.LogViewWindowPersistentSettings.AlternativeRowBackground = alternativeBackground.IsChecked;
            settings.LogViewWindowPersistentSettings.DisplayRowDetails = view_rowDetails.IsChecked;
            settings.LogViewWindowPersistentSettings.ShowStatusBar = showStatusBar.IsChecked;
            
            settings.LogViewWindowPersistentSettings.ShowLibraryLog = enableSpinnaker.IsChecked;
            settings.LogViewWindowPersistentSettings.ShowGenTLLog = enableGenTL.IsChecked;    
            settings.LogViewWindowPersistentSettings.ShowGUILog = enableSpinnakerNETGUI.IsChecked; 
              
            settings.LogViewWindowPersistentSettings.SortMethod = _MessageSortMethod;
            settings.LogViewWindowPersistentSettings.MinimumPriority = _level;
            settings.LogViewWindowPersistentSettings.MessageDisplayCapacity = _maximumNumberOfMessagesToDisplay;
            settings.LogViewWindowPersistentSettings.RefreshInterval = _refreshInterval;
        }
        
        /// <summary>
        /// Restores the view from stored settings while _applyingSettings keeps the handlers it
        /// calls from saving. If any step throws, the rest is skipped and the problem is logged at
        /// debug level. The finally block still clears the flag and re-applies the debug-level
        /// rule.
        /// </summary>
        public void ApplySettings(PersistentSettings settings)
        {
            try
            {
                _applyingSettings = true;

                _settings = settings;

                priorityColumnMenuItem.IsChecked = settings.LogViewWindowPersistentSettings.ColumnPriorityVisible;
                timestampColumnMenuItem.IsChecked = settings.LogViewWindowPersistentSettings.ColumnTimestampVisible;
                loggerColumnMenuItem.IsChecked = settings.LogViewWindowPersistentSettings.ColumnLoggerVisible;
                componentColumnMenuItem.IsChecked = settings.LogViewWindowPersistentSettings.ColumnComponentVisible;
                messageColumnMenuItem.IsChecked = settings.LogViewWindowPersistentSettings.ColumnMessageVisible;
                detailsColumnMenuItem.IsChecked = settings.LogViewWindowPersistentSettings.ColumnDetailsVisible;

                // The check boxes are set first and the handlers run afterwards, because each
                // handler reads its item's current IsChecked to set column visibility.
                priorityColumnMenuItem_Click(this, null);
                timestampColumnMenuItem_Click(this, null);
                loggerColumnMenuItem_Click(this, null);
                componentColumnMenuItem_Click(this, null);
                messageColumnMenuItem_Click(this, null);
                detailsColumnMenuItem_Click(this, null);

                alternativeBackground.IsChecked = settings.LogViewWindowPersistentSettings.AlternativeRowBackground;
                alternativeBackground_Click(alternativeBackground, null);

                view_rowDetails.IsChecked = settings.LogViewWindowPersistentSettings.DisplayRowDetails;
                view_rowDetails_Click(view_rowDetails, null);

                showStatusBar.IsChecked = settings.LogViewWindowPersistentSettings.ShowStatusBar;

                enableSpinnaker.IsChecked = settings.LogViewWindowPersistentSettings.ShowLibraryLog;
                enableGenTL.IsChecked = settings.LogViewWindowPersistentSettings.ShowGenTLLog;
                enableSpinnakerNETGUI.IsChecked = settings.LogViewWindowPersistentSettings.ShowGUILog;

                // Registers or unregisters the shared handler to match the restored logger boxes
                // and rebuilds the logger list; its SaveSettings call does nothing while the flag
                // is set.
                UpdateNumOfLoggers(this, null);

                _MessageSortMethod = settings.LogViewWindowPersistentSettings.SortMethod;
                // Each column sort is ascending on that column with a descending TimeStamp as
                // tie-breaker. Timestamp and any unknown value sort only by TimeStamp, newest
                // first. Nothing is changed if there is no view or the view cannot sort.
                switch (settings.LogViewWindowPersistentSettings.SortMethod)
                {
                    case MessageSortMethod.Component:
                        ICollectionView sourceByComponent = CollectionViewSource.GetDefaultView(dataGrid.ItemsSource);
                        if (sourceByComponent != null && sourceByComponent.CanSort == true)
                        {
                            sourceByComponent.SortDescriptions.Clear();
                            sourceByComponent.SortDescriptions.Add(new SortDescription("Component", ListSortDirection.Ascending));
                            sourceByComponent.SortDescriptions.Add(new SortDescription("TimeStamp", ListSortDirection.Descending));
                        }
                        break;
                    case MessageSortMethod.Exception:
                        ICollectionView sourceByException = CollectionViewSource.GetDefaultView(dataGrid.ItemsSource);
                        if (sourceByException != null && sourceByException.CanSort == true)
                        {
                            sourceByException.SortDescriptions.Clear();
                            sourceByException.SortDescriptions.Add(new SortDescription("ExceptionMessage", ListSortDirection.Ascending));
                            sourceByException.SortDescriptions.Add(new SortDescription("TimeStamp", ListSortDirection.Descending));
                        }
                        break;
                    case MessageSortMethod.Logger:
                        ICollectionView sourceByLogger = CollectionViewSource.GetDefaultView(dataGrid.ItemsSource);
                        if (sourceByLogger != null && sourceByLogger.CanSort == true)
                        {
                            sourceByLogger.SortDescriptions.Clear();
                            sourceByLogger.SortDescriptions.Add(new SortDescription("Logger", ListSortDirection.Ascending));
                            sourceByLogger.SortDescriptions.Add(new SortDescription("TimeStamp", ListSortDirection.Descending));
                        }
                        break;
                    case MessageSortMethod.Message:
                        ICollectionView sourceByMessage = CollectionViewSource.GetDefaultView(dataGrid.ItemsSource);
                        if (sourceByMessage != null && sourceByMessage.CanSort == true)
                        {
                            sourceByMessage.SortDescriptions.Clear();
                            sourceByMessage.SortDescriptions.Add(new SortDescription("Message", ListSortDirection.Ascending));
                            sourceByMessage.SortDescriptions.Add(new SortDescription("TimeStamp", ListSortDirection.Descending));
                        }
                        break;
                    case MessageSortMethod.Priority:
                        ICollectionView sourceByPriority = CollectionViewSource.GetDefaultView(dataGrid.ItemsSource);
                        if (sourceByPriority != null && sourceByPriority.CanSort == true)
                        {
                            sourceByPriority.SortDescriptions.Clear();
                            sourceByPriority.SortDescriptions.Add(new SortDescription("LogPriority", ListSortDirection.Ascending));
                            sourceByPriority.SortDescriptions.Add(new SortDescription("TimeStamp", ListSortDirection.Descending));
                        }
                        break;
                    case MessageSortMethod.Timestamp:
                        ICollectionView sourceByTimeStamp = CollectionViewSource.GetDefaultView(dataGrid.ItemsSource);
                        if (sourceByTimeStamp != null && sourceByTimeStamp.CanSort == true)
                        {
                            sourceByTimeStamp.SortDescriptions.Clear();
                            sourceByTimeStamp.SortDescriptions.Add(new SortDescription("TimeStamp", ListSortDirection.Descending));
                        }
                        break;
                    default:
                        ICollectionView sourceByDefault = CollectionViewSource.GetDefaultView(dataGrid.ItemsSource);
                        if (sourceByDefault != null && sourceByDefault.CanSort == true)
                        {
                            sourceByDefault.SortDescriptions.Clear();
                            sourceByDefault.SortDescriptions.Add(new SortDescription("TimeStamp", ListSortDirection.Descending));
                        }
                        break;
                }

                // The stored level is applied as it is; the menu check marks are then matched to
                // it by comparing each item's numeric Tag.
                _level = settings.LogViewWindowPersistentSettings.MinimumPriority;

                IEnumerable<MenuItem> subItems = prioritiesSelected.Items.OfType<MenuItem>();
                
                if (subItems != null)
                {
                    foreach (MenuItem subItem in subItems)
                    {
                        if (subItem.IsCheckable)
                        {
                            int priority = System.Convert.ToInt32(subItem.Tag);
                            if (priority != (int)_level)
                            {
                                subItem.IsChecked = false;
                            }
                            else
                            {
                                subItem.IsChecked = true;
                            }
                        }
                    }
                }

                _system.SetLoggingEventPriorityLevel(_level);
                _factory.SetLoggingEventPriority(_level);

                _maximumNumberOfMessagesToDisplay = settings.LogViewWindowPersistentSettings.MessageDisplayCapacity;
                // The new interval takes effect on the polling timer right away.
                _refreshInterval = settings.LogViewWindowPersistentSettings.RefreshInterval;
                if (_timer != null)
                {
                    _timer.Interval = _refreshInterval;
                }
            }
            catch (Exception streamEx)
            {
                log.Debug("Problem loading settings.", streamEx);
            }
            finally
            {
                _applyingSettings = false;
                // Runs after the flag is cleared, so if the stored level was Debug, the switch to
                // Notice is saved immediately.
                DetermineDebugPriorityVisibility();
            }
        }

        /// <summary>
        /// Reloads the stored settings, overwrites the log-view fields with the control's current
        /// state, and writes them back. It does nothing during construction or while ApplySettings
        /// is running.
        /// </summary>
        public void SaveSettings()
        {
            // Should not be triggered while initializing.
            if (_initializing || _applyingSettings)
                return;

            // Save the settings internally and immediately, it should not 
            // wait for the Applciation Closing event!
            _settings.LoadPersistentSettings();
            this.FetchSettings(_settings);
            _settings.SavePersistentSettings();
        }
    }
}
