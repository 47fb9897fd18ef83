using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using SpinnakerNET;
using SpinnakerNET.GenApi;
using System.Threading;
using System.Collections.Generic;
using Visibility = SpinnakerNET.GenApi.Visibility;

namespace SpinnakerNET.GUI.WPFControls
{
    /// <summary>
    /// Interaction logic for PropertyGridControl.xaml
    /// </summary>
    public partial class PropertyGridControl : System.Windows.Controls.UserControl, IDisposable
    {
        #region Members
        PropertyGridInternal m_grid; // Create a property grid for a specific camera
        uint m_serialNumber = 0; // Serial number of the camera for bus removal event

        bool _isConnected = false; // True if current grid is connected to a valid camera
        bool _nodesExpanded = false; // True if all nodes in the tree view are expanded

        private bool disposed = false;
        private SortMethods _sortMethod = SortMethods.XML; // Property Tree View sorting method
        private bool _enablePolling = false;
        private Visibility _visibility = SpinnakerNET.GenApi.Visibility.Guru; // Property visibility level
        string _serialNumber; // Serial number of the connected camera
        private int _pollingFrequency = 5000; // Polling frequency in ms
        private ManagedSystem _system; // Create a system object for device discovery and enumeration of system-at-large characteristics
        InterfaceEventListener _eventListener; // Create template class implementing IManagedInterfaceEventHandler
        List<IManagedInterface> _infList; // List of the currently available interfaces
        INodeMap _nodeMap; // Node map of the connected device
        bool _interfaceEventRegistered = false; // True if interface event callbacks are registered

        public SortMethods TreeViewSortMethod
        {
            get
            {
                return this.GetSortMethod();
            }
            set
            {
                this.SetSortMethod(value);
                this.SaveSettings();
            }
        }

        public bool PollingEnabled
        {
            get
            {
                return this.GetPollingStatus();
            }
            set
            {
                this.SetPollingStatus(value);
                SaveSettings();
            }
        }

        public int PollingFrequency
        {
            get
            {
                return this.GetPollingFrequency();
            }
            set
            {
                this.SetPollingFrequency(value);
                this.SaveSettings();
            }
        }

        public Visibility FeatureVisibility
        {
            get
            {
                return GetVisibility();
            }
            set
            {
                this.SetVisibility(value);
                this.SaveSettings();
            }
        }

        private PersistentSettings _settings;
        private bool _applyingSettings = false;
        private bool _initializing = false;

        #endregion

        #region Methods

        /// <summary>
        /// Constructor
        /// </summary>
        public PropertyGridControl()
        {
            _initializing = true;
            InitializeComponent();

            _settings = PersistentSettings.Instance;

            _initializing = false;
        }


        void m_grid_OnSettingsChanged()
        {
            this.SaveSettings();
        }


        /// <summary>
        /// The finalizer calls Dispose(false). The teardown then depends on the dispatcher that
        /// owns this control, as handled in Dispose.
        /// </summary>
        ~PropertyGridControl()
        {
            this.Dispose(false);
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    // Dispose managed resources.
                }

                // A finalizer runs on the GC thread, and Disconnect touches WPF children that
                // belong to the dispatcher thread. So the teardown runs inline only when this is
                // already the UI thread. Otherwise it is queued at Background priority and runs
                // after this method has returned.
                if (this.Dispatcher.CheckAccess())
                {
                    if (this._isConnected)
                    {
                        this.Disconnect();
                    }
                    UnregisterInterfaceEvents();
                }
                else
                {
                    // The queued operation is not awaited. If the dispatcher has already shut
                    // down, the queued teardown may never run.
                    var result = this.Dispatcher.BeginInvoke((Action)(() =>
                    {
                        if (this._isConnected)
                        {
                            this.Disconnect();
                        }
                        UnregisterInterfaceEvents();
                    }), DispatcherPriority.Background);
                }

                // This is set straight away, even when the teardown was only queued, so a second
                // Dispose never queues it again.
                disposed = true;
            }
        }

        /// <summary>
        /// Applies settings.
        /// </summary>
        public void ApplySettings(PersistentSettings settings)
        {
            try
            {
                // Each property setter below calls SaveSettings. This flag makes those calls
                // return early, so one apply does not write the file three times partway through.
                // The finally block clears it even when a setter throws.
                _applyingSettings = true;
                this.TreeViewSortMethod = settings.PropertyTreeViewPersistentSettings.TreeViewSortMethod;
                this.PollingFrequency = settings.PropertyTreeViewPersistentSettings.PollingFrequency;
                this.PollingEnabled = settings.PropertyTreeViewPersistentSettings.PollingEnabled;

                this.FeatureVisibility = settings.PropertyTreeViewPersistentSettings.TreeViewVisibility;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Problem Applying Settings", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
            finally
            {
                _applyingSettings = false;
            }
        }

        /// <summary>
        /// Fetches the settings of this control and puts it into
        /// the persistent settings.
        /// </summary>
        public void FetchSettings(PersistentSettings settings)
        {
            try
            {
                settings.PropertyTreeViewPersistentSettings.TreeViewSortMethod = this.TreeViewSortMethod;
                settings.PropertyTreeViewPersistentSettings.PollingEnabled = this.PollingEnabled;

                settings.PropertyTreeViewPersistentSettings.PollingFrequency = this.PollingFrequency;
                settings.PropertyTreeViewPersistentSettings.TreeViewVisibility = this.FeatureVisibility;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Problem Fetch Settings", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }//end FetchSettings()

        /// <summary>
        /// Saves this control's settings to the persistent settings file.
        /// </summary>
        public void SaveSettings()
        {
            // Settings are written only when nothing is being loaded. While the constructor runs,
            // a Connect call runs or ApplySettings pushes stored values back through the
            // properties, each setter would otherwise save a half-built state over the file.
            if (_initializing || _applyingSettings)
            {
                return;
            }

            // If you don't have data binding, you will have to trigger this method 
            // by calling it whenever a setting has changed.
            _settings.LoadPersistentSettings();
            // The file is reloaded first so that only this control's part changes. FetchSettings
            // writes over just the tree view fields, and whatever other parts of the program
            // stored in the file is kept.
            this.FetchSettings(_settings);
            _settings.SavePersistentSettings();
        }//end SaveSettings()

        /// <summary>
        /// Register arrival and removal handlers.
        /// </summary>
        private void RegisterInterfaceEvents()
        {
            // Registration happens at most once per control. Connecting again without
            // disconnecting first reuses the listener that is already registered.
            if (_interfaceEventRegistered)
            {
                return;
            }

            // Retrieve serial number and register for other events
            try
            {
                if (_nodeMap == null)
                {
                    return;
                }

                // Registration goes ahead only when the node map has no "InterfaceID" node. An
                // exception thrown by this lookup is ignored and the code continues to the serial
                // number step.
                var interfaceIdNode = _nodeMap.GetNode<IString>("InterfaceID");
                if (interfaceIdNode != null)
                {
                    return;
                }
            }
            catch (Exception)
            {
            }

            try
            {
                if (_nodeMap == null)
                {
                    return;
                }

                // The serial number is cached here because OnDeviceRemoval compares the removed
                // camera against it. If the node is missing or unreadable, the previous value
                // stays, and it may be null.
                var deviceSerialNumberNode = _nodeMap.GetNode<IString>("DeviceSerialNumber");
                if ((deviceSerialNumberNode != null) && deviceSerialNumberNode.IsReadable)
                {
                    _serialNumber = deviceSerialNumberNode.Value;
                }
            }
            catch (Exception)
            {
                return;
            }

            // Create interface event object
            _eventListener = new InterfaceEventListener();

            // Register events
            _eventListener.DeviceRemovalHandler += OnDeviceRemoval;

            // Only initialize if it isn't initialized.
            if (_system == null)
            {
                _system = new ManagedSystem();
            }

            if (_infList == null)
            {
                _infList = _system.GetInterfaces();
            }

            try
            {
                // Register each interface
                foreach (IManagedInterface inf in _infList)
                {
                    inf.RegisterEventHandler(_eventListener);
                }

                // The flag is set only when every interface accepted the handler. If one throws,
                // the flag stays false, so UnregisterInterfaceEvents does nothing and a later call
                // tries again.
                _interfaceEventRegistered = true;
            }
            catch (Exception)
            {
            }

        }


        /// <summary>
        /// Unregister arrival and removal handlers.
        /// </summary>
        private void UnregisterInterfaceEvents()
        {
            if (!_interfaceEventRegistered)
            {
                return;
            }

            // Unregister handlers
            if ((_eventListener != null) && (_system != null) && (_infList != null))
            {
                foreach (IManagedInterface inf in _infList)
                {
                    inf.UnregisterEventHandler(_eventListener);
                }

                if (_eventListener != null)
                {
                    _eventListener.DeviceRemovalHandler -= OnDeviceRemoval;
                    _eventListener = null;
                }

                _interfaceEventRegistered = false;
            }
        }


        // Called when a camera is removed from the bus
        private void OnDeviceRemoval(IManagedCamera camera)
        {
            // A null node map means no Connect call with a node map has run, so there is no serial
            // number to compare against.
            if (_nodeMap == null)
            {
                return;
            }

            // This handler is raised from the interface event listener, not from the UI thread. So
            // Disconnect, which clears the panel, is marshalled through the dispatcher. Only the
            // camera whose serial number matches the one cached at registration detaches this
            // control.
            string serialNumber = camera.GetDeviceSerialNumber();

            try
            {
                if (serialNumber == _serialNumber)
                {
                    this.Dispatcher.BeginInvoke(new ThreadStart(this.Disconnect));
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Connect to a camera (Internal use only) when there is a camera.
        /// </summary>
        /// <param name="camera">Camera object</param>
        /// <returns></returns>
        public bool Connect(IManagedCamera camera)
        {
            // While this is true, the grid's OnSettingsChanged events do not reach the settings
            // file. The new grid is subscribed before it is configured, so the setup below does
            // not save anything.
            _initializing = true;

            panel.Children.Clear();

            // A new grid is built on every call, and the panel is cleared even when the argument
            // turns out to be null. A failed Connect therefore leaves the control empty, with
            // _isConnected unchanged.
            m_grid = new PropertyGridInternal();
            m_grid.OnSettingsChanged += new Action(m_grid_OnSettingsChanged);

            if (camera == null)
            {
                _initializing = false;
                return false;
            }

            _nodeMap = camera.GetNodeMap();

            m_grid.Tag = this.Tag;
            m_grid.Connect(camera);

            // Register
            this.RegisterInterfaceEvents();
            this.Dispatcher.ShutdownStarted += Dispatcher_ShutdownStarted;


            // Add the grid to the user control
            panel.Children.Add(m_grid);
            panel.LastChildFill = true;

            // The stored view options are pushed into the grid only after it is in the panel. The
            // setters on this control skip the grid while _isConnected is false, so this is where
            // values set before connecting reach it.
            m_grid.SetSortMethod(_sortMethod);// Set the current sorting method

            m_grid.PollingEnabled = _enablePolling;
            m_grid.SetPollingFrequency(_pollingFrequency);

            m_grid.SetVisibility(_visibility);
            // The checkboxes are declared with IsChecked="False" and no three-state mode, so
            // .Value does not throw here.
            m_grid.MatchCase = chk_matchCases.IsChecked.Value;
            m_grid.SearchDescriptionArea = chk_searchDescription.IsChecked.Value;
            m_grid.SearchWholeWords = chk_searchWholeWords.IsChecked.Value;

            _isConnected = true;

            _initializing = false;

            return true;
        }

        public bool Connect(INodeMap nodeMap)
        {
            _initializing = true;

            panel.Children.Clear();

            m_grid = new PropertyGridInternal();
            m_grid.OnSettingsChanged += new Action(m_grid_OnSettingsChanged);

            if (nodeMap == null)
            {
                _initializing = false;
                return false;
            }

            _nodeMap = nodeMap;

            m_grid.Tag = this.Tag;
            if (!m_grid.Connect(nodeMap)) { _initializing = false; return false; }

            // Register
            this.RegisterInterfaceEvents();
            this.Dispatcher.ShutdownStarted += Dispatcher_ShutdownStarted;

            // Add the grid to the user control
            panel.Children.Add(m_grid);
            panel.LastChildFill = true;

            m_grid.SetSortMethod(_sortMethod);// Set the current sorting method

            m_grid.PollingEnabled = _enablePolling;
            m_grid.SetPollingFrequency(_pollingFrequency);

            m_grid.SetVisibility(_visibility);
            m_grid.MatchCase = chk_matchCases.IsChecked.Value;
            m_grid.SearchDescriptionArea = chk_searchDescription.IsChecked.Value;
            m_grid.SearchWholeWords = chk_searchWholeWords.IsChecked.Value;

            _isConnected = true;
            _initializing = false;
            return true;
        }

        /// <summary>
        /// Connect to a camera (Internal use only) when there is no camera.
        /// </summary>
        /// <returns></returns>
        public bool Connect(List<INodeMap> nodeMaps)
        {
            _initializing = true;

            panel.Children.Clear();

            m_grid = new PropertyGridInternal();
            m_grid.OnSettingsChanged += new Action(m_grid_OnSettingsChanged);

            // An empty list is rejected the same way as a null one. This overload never sets
            // _nodeMap, so if no node map was set before, interface event registration returns
            // early.
            if (nodeMaps == null || nodeMaps.Count == 0)
            {
                _initializing = false;
                return false;
            }

            m_grid.Tag = this.Tag;
            if (!m_grid.Connect(nodeMaps)) { _initializing = false; return false; }

            // Register
            this.RegisterInterfaceEvents();
            this.Dispatcher.ShutdownStarted += Dispatcher_ShutdownStarted;

            // Add the grid to the user control
            panel.Children.Add(m_grid);
            panel.LastChildFill = true;

            m_grid.SetSortMethod(_sortMethod);// Set the current sorting method

            m_grid.PollingEnabled = _enablePolling;
            m_grid.SetPollingFrequency(_pollingFrequency);

            m_grid.SetVisibility(_visibility);
            m_grid.MatchCase = chk_matchCases.IsChecked.Value;
            m_grid.SearchDescriptionArea = chk_searchDescription.IsChecked.Value;
            m_grid.SearchWholeWords = chk_searchWholeWords.IsChecked.Value;

            _isConnected = true;
            _initializing = false;

            return true;
        }

        /// <summary>
        /// Disconnect to a camera. Clear the grid and release the system and interfaces.
        /// </summary>
        public void Disconnect()
        {
            if (m_grid != null)
            {
                m_grid.Disconnect();
            }

            if (panel.Children != null)
            {
                panel.Children.Clear();
            }

            // The listener comes off the interfaces while they are still held, so a later Connect
            // registers it again.
            UnregisterInterfaceEvents();

            // Free system
            if (_system != null)
            {
                _system = null;
            }

            // Free interfaces
            if (_infList != null)
            {
                foreach (IManagedInterface inf in _infList)
                {
                    inf.Dispose();
                }

                _infList = null;
            }

            _isConnected = false;

            m_grid = null;


        }

        /// <summary>
        /// The value is always stored, so a call made before Connect takes effect when the grid is
        /// created.
        /// </summary>
        public void SetPollingStatus(bool status)
        {
            // Only sets polling status if a grid is already connected.
            // Current polling status is stored internally
            this._enablePolling = status;
            if (_isConnected && (m_grid != null))
            {
                m_grid.PollingEnabled = status;
            }
        }

        /// <summary>
        /// Returns the polling status of the grid.
        /// </summary>
        /// <returns>
        /// True if polling is active.
        /// </returns>
        public bool GetPollingStatus()
        {
            // Only queries grid status if grid is already connected.
            if (_isConnected && (m_grid != null))
            {
                // While connected, the grid is the source of truth and the cached field is
                // refreshed from it. After Disconnect, the last value read is what gets returned.
                _enablePolling = m_grid.PollingEnabled;
            }
            return _enablePolling;
        }

        /// <summary>
        /// Get the polling frequency in ms.
        /// </summary>
        /// <returns>
        /// Returns the current polling frequency.
        /// </returns>
        public int GetPollingFrequency()
        {
            if (_isConnected && (m_grid != null))
            {
                _pollingFrequency = m_grid.GetPollingFrequency();
            }
            return _pollingFrequency;
        }

        /// <summary>
        /// Sets the polling frequency in ms.
        /// </summary>
        /// <param name="frequencyInMS">
        /// The polling frequency in milliseconds.
        /// </param>
        public void SetPollingFrequency(int frequencyInMS)
        {
            _pollingFrequency = frequencyInMS;
            if (_isConnected && (m_grid != null))
            {
                m_grid.SetPollingFrequency(_pollingFrequency);
            }
        }

        /// <summary>
        /// Focuses the initial focus on the search text bar.
        /// </summary>
        public void FocusSearchBar()
        {
            if (txtSearch != null)
            {
                txtSearch.Focus();
                txtSearch.Select(txtSearch.Text.Length, 0);
            }
        }

        /// <summary>
        /// Returns current sorting method.
        /// Available methods are:
        /// Alphabetical
        /// Category based
        /// SDK's XML-based
        /// </summary>
        /// <returns>Current sorting method</returns>
        public SortMethods GetSortMethod()
        {
            // Queries grid if one is already connected
            if (_isConnected && (m_grid != null))
            {
                _sortMethod = m_grid.CurrentSortMethod;
            }
            return _sortMethod;
        }

        /// <summary>
        /// Sets the sorting method
        /// Available methods are:
        /// Alphabetical
        /// Category based
        /// SDK's XML-based
        /// </summary>
        /// <param name="method">Selects sorting method of properties</param>
        public void SetSortMethod(SortMethods method)
        {
            _sortMethod = method;
            // Grid must be connected before we can set sorting method
            if (_isConnected && (m_grid != null))
            {
                m_grid.CurrentSortMethod = _sortMethod;
                // The toggle buttons are updated on the dispatcher at Render priority. Setting
                // IsChecked raises the Checked handlers, which set the same sort method on the
                // grid again and clear the other two buttons.
                this.Dispatcher.BeginInvoke((Action)(() =>
                {
                    switch (method)
                    {
                        case SortMethods.Alphabetical:
                            btn_alphabetical.IsChecked = true;
                            btn_categories.IsChecked = false;
                            btn_xml.IsChecked = false;
                            break;
                        // SelectorBased corresponds to the "Categories" button.
                        case SortMethods.SelectorBased:
                            btn_alphabetical.IsChecked = false;
                            btn_categories.IsChecked = true;
                            btn_xml.IsChecked = false;
                            break;
                        case SortMethods.XML:
                            btn_alphabetical.IsChecked = false;
                            btn_categories.IsChecked = false;
                            btn_xml.IsChecked = true;
                            break;
                        default:
                            break;
                    }
                }), DispatcherPriority.Render);
            }
        }

        /// <summary>
        /// Determine which features to not display.
        /// </summary>
        /// <param name="visibility">
        /// Visibility is based on user experience.  It makes
        /// sense that novices would be shown fewer options
        /// than an advanced user or tool developer. ``Invisible`` just
        /// means 100% - i.e., every single node is displayed.
        /// </param>
        public void SetVisibility(Visibility visibility)
        {
            _visibility = visibility;

            if (m_grid != null && _isConnected)
            {
                m_grid.SetVisibility(_visibility);
            }
        }

        /// <summary>
        /// Query the current visibility setting for the nodes.
        /// </summary>
        /// <returns>
        /// Current visibility setting
        /// </returns>
        public Visibility GetVisibility()
        {
            if (m_grid != null && _isConnected)
            {
                _visibility = m_grid.GetVisibility();
            }

            return _visibility;
        }

        /// <summary>
        /// Expands all the nodes in the tree view.
        /// </summary>
        public void ExpandAllNodes()
        {
            if (m_grid != null && _isConnected)
            {
                m_grid.ExpandAll();
            }
        }

        /// <summary>
        /// Collapses all the nodes in the tree view.
        /// </summary>
        public void CollapseAllNodes()
        {
            if (m_grid != null && _isConnected)
            {
                m_grid.CollapseAll();
            }
        }

        public bool IsConnected()
        {
            return _isConnected;
        }

        // Refresh all the grid properties in this grid object
        public void RefreshProperties()
        {
            if (m_grid != null && _isConnected)
            {
                m_grid.RefreshProperties();
            }
        }

        private void Dispatcher_ShutdownStarted(object sender, EventArgs e)
        {
            // Required for WPF grid handling on closing application.
            this.UnregisterCallbacks();
        }


        private void UnregisterCallbacks()
        {
        }

        private void RegisterCallBack(ManagedCameraBase camera)
        {
        }


        /// <summary>
        /// Callback for when a camera is removed from the bus. Internally disconnects the
        /// grid from the camera.
        /// </summary>
        /// <param name="ptr">Pointer passed by the interface event callback.</param>
        /// <param name="serialNumber">Serial number of the camera that triggered the event.</param>
        private void OnBusRemoval(IntPtr ptr, uint serialNumber)
        {
            // serialNumber is compared with m_serialNumber, which is never assigned in this class
            // and so stays 0.
            Console.WriteLine("{0} - *** BUS REMOVAL ({1})***", DateTime.Now.ToString(), serialNumber);
            if (serialNumber == m_serialNumber)
            {
                Disconnect();
            }
        }

        private void txtSearch_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            if (m_grid != null && _isConnected)
            {
                m_grid.KeyWords = txtSearch.Text;

                if (string.IsNullOrEmpty(txtSearch.Text))
                {
                    // An empty search is taken to leave the tree fully expanded, so the next press
                    // of the toggle button collapses it.
                    _nodesExpanded = true;
                }
            }
        }

        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            txtSearch.Text = "";
        }

        private void chk_searchDescription_Checked(object sender, RoutedEventArgs e)
        {
            if (m_grid != null && _isConnected)
            {
                m_grid.SearchDescriptionArea = true;
                // Changing a search option re-applies the current text so the filter updates at
                // once. When the box is empty, nothing is re-applied.
                if (txtSearch.Text != "")
                {
                    m_grid.KeyWords = txtSearch.Text;
                }
            }
        }

        private void chk_searchDescription_Unchecked(object sender, RoutedEventArgs e)
        {
            if (m_grid != null && _isConnected)
            {
                m_grid.SearchDescriptionArea = false;
                if (txtSearch.Text != "")
                {
                    m_grid.KeyWords = txtSearch.Text;
                }
            }
        }

        private void chk_searchWholeWords_Checked(object sender, RoutedEventArgs e)
        {
            if (m_grid != null && _isConnected)
            {
                m_grid.SearchWholeWords = true;
                if (txtSearch.Text != "")
                {
                    m_grid.KeyWords = txtSearch.Text;
                }
            }
        }

        private void chk_searchWholeWords_Unchecked(object sender, RoutedEventArgs e)
        {
            if (m_grid != null && _isConnected)
            {
                m_grid.SearchWholeWords = false;
                if (txtSearch.Text != "")
                {
                    m_grid.KeyWords = txtSearch.Text;
                }
            }
        }

        private void chk_matchCases_Checked(object sender, RoutedEventArgs e)
        {
            if (m_grid != null && _isConnected)
            {
                m_grid.MatchCase = true;
                if (txtSearch.Text != "")
                {
                    m_grid.KeyWords = txtSearch.Text;
                }
            }
        }

        private void chk_matchCases_Unchecked(object sender, RoutedEventArgs e)
        {
            if (m_grid != null && _isConnected)
            {
                m_grid.MatchCase = false;
                if (txtSearch.Text != "")
                {
                    m_grid.KeyWords = txtSearch.Text;
                }
            }
        }

        private void txtSearch_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (m_grid != null && _isConnected)
            {
                // Any key press marks the tree as expanded, but the search itself runs only on
                // Return. So the next press of the toggle button collapses the tree.
                _nodesExpanded = true; // set the expand after the search button has been pressed
                if (e.Key == System.Windows.Input.Key.Return)
                    m_grid.KeyWords = txtSearch.Text;
            }
        }

        private void btn_categories_Checked(object sender, RoutedEventArgs e)
        {
            if (m_grid != null && _isConnected)
            {
                m_grid.SetSortMethod(SortMethods.SelectorBased);
                btn_alphabetical.IsChecked = false;
                btn_xml.IsChecked = false;
            }
        }

        private void btn_alphabetical_Checked(object sender, RoutedEventArgs e)
        {
            if (m_grid != null && _isConnected)
            {
                m_grid.SetSortMethod(SortMethods.Alphabetical);
                btn_categories.IsChecked = false;
                btn_xml.IsChecked = false;
            }
        }

        private void btn_xml_Checked(object sender, RoutedEventArgs e)
        {
            if (m_grid != null && _isConnected)
            {
                m_grid.SetSortMethod(SortMethods.XML);
                btn_categories.IsChecked = false;
                btn_alphabetical.IsChecked = false;
            }
        }

        private void btn_xml_Click(object sender, RoutedEventArgs e)
        {
            // These buttons act as radio buttons. Clicking the one that is already checked is
            // marked handled and does nothing, so one sort method always stays selected.
            if (btn_xml.IsChecked == true)
            {
                e.Handled = true;
            }
            else
            {
                // Setting IsChecked here raises the Checked handler, and that handler changes the
                // sort method.
                btn_xml.IsChecked = true;
            }
        }

        private void btn_categories_Click(object sender, RoutedEventArgs e)
        {
            if (btn_categories.IsChecked == true)
            {
                e.Handled = true;
            }
            else
            {
                btn_categories.IsChecked = true;
            }
        }

        private void btn_alphabetical_Click(object sender, RoutedEventArgs e)
        {
            if (btn_alphabetical.IsChecked == true)
            {
                e.Handled = true;
            }
            else
            {
                btn_alphabetical.IsChecked = true;
            }
        }

        private void Expander_Expanded(object sender, RoutedEventArgs e)
        {
            txtSearch.Select(txtSearch.Text.Length, 0);
            txtSearch.Focus();
        }

        private void UserControl_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Escape)
            {
                // null is passed for the event args. btnClear_Click does not use them.
                this.btnClear_Click(this, null);
            }
            else if (e.Key == System.Windows.Input.Key.F5)
            {
                if (m_grid != null && _isConnected)
                {
                    m_grid.RefreshProperties();
                }
            }
        }

        private void expand_collapse_nodes(object sender, RoutedEventArgs e)
        {
            // _nodesExpanded follows only this toggle and the search handlers above. It does not
            // read the tree's real state, so expanding nodes by hand does not update it.
            if (_nodesExpanded)
            {
                CollapseAllNodes();
                _nodesExpanded = false;
            }
            else
            {
                ExpandAllNodes();
                _nodesExpanded = true;
            }
        }

        private void btn_expand_Unchecked(object sender, RoutedEventArgs e)
        {
            CollapseAllNodes();
        }

        private void ToolBar_Loaded(object sender, RoutedEventArgs e)
        {
            // This assumes the handler is attached only to a ToolBar. Any other sender makes
            // toolBar null, and the next line throws.
            var toolBar = (sender as ToolBar);

            // Hide the overflow button.
            var overFlowGrid = toolBar.Template.FindName("OverflowGrid", toolBar) as FrameworkElement;
            if (overFlowGrid != null)
            {
                overFlowGrid.Visibility = System.Windows.Visibility.Collapsed;
            }
            var mainPanelBorder = toolBar.Template.FindName("MainPanelBorder", toolBar) as FrameworkElement;
            if (mainPanelBorder != null)
            {
                mainPanelBorder.Margin = new Thickness();
            }
        }

        #endregion
    }//end class PropertyGridControl
}//end namespace SpinnakerNET.GUI.WPFControls
