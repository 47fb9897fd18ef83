namespace SpinnakerNET.GUI.WPFControls
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Net.NetworkInformation;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Documents;
    using System.Windows.Forms.Integration;
    using System.Windows.Input;
    using System.Windows.Markup;
    using System.Windows.Threading;

    using SpinnakerNET;
    using SpinnakerNET.GenApi;
    using SpinnakerNET.GUI.WPFControls.FormsControls;

    using SpinSwitchUI;
    using SpinSwitchLibrary;

    using log4net;
    using System.Runtime;

    using ICommand = SpinnakerNET.GenApi.ICommand;

    /// <summary>
    /// Interaction logic for CameraSelectionInternalControl.xaml
    /// </summary>
    internal partial class CameraSelectionInternal : UserControl, INotifyPropertyChanged, IDisposable
    {
        
        #region Fields



        /// <summary>
        /// The diagnostic logger is keyed to the CameraSelectionControl type rather than this
        /// class, so its output is filed under that name; the separate "Analytics" logger below
        /// receives anonymous-object records at Notice level from the two analytics helpers.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(CameraSelectionControl));
        // NOTE refer to camera using cameraSerialNumber as key since it will be unique
       
        private static readonly log4net.ILog analytics = log4net.LogManager.GetLogger("Analytics");
        
        /// <summary>
        /// Backing field for DisplayAllAdapters. worker_DoWork reads it directly to keep interfaces
        /// that have no cameras, and worker_RunWorkerCompleted shows the tree instead of the
        /// no-device message when it is set.
        /// </summary>
        private bool _displayAllAdapters = false;
        /// <summary>
        /// Backing field for MultiDeviceSelect. Its value is copied into ShowMultiDeviceSelect on
        /// each record as the record is built, and it switches MenuItemStartStop_Click to act on
        /// every checked camera instead of the tree selection.
        /// </summary>
        private bool _multiDeviceSelect = false;
        /// <summary>
        /// Cleared at the start of each enumeration. It is set once an interface passes the
        /// empty-interface filter or the third-party USB scan finds something, and it then decides
        /// between tree and message in worker_RunWorkerCompleted.
        /// </summary>
        private bool _camerasDetected = false;
        /// <summary>
        /// Count of interfaces returned by the last GetInterfaces call; it is only read to build
        /// the no-device message text.
        /// </summary>
        private int _interfaceCount = 0;
        /// <summary>
        /// Adapter records handed to the UI thread by worker_ProgressChanged and cleared at the
        /// start of RefreshCameraList; worker_RunWorkerCompleted walks it to add placeholders for
        /// adapters without children, and the third-party scan looks up parents in it.
        /// </summary>
        private List<DeviceRecord> _adapterList = new List<DeviceRecord>();
        /// <summary>
        /// Static, so it is shared by every instance of the control and can be read by
        /// GetInterfaceLinkSpeedFromCamera without an instance. worker_DoWork adds to it from the
        /// background thread, and the UI thread clears it, polls it and appends placeholders.
        /// </summary>
        private static List<DeviceRecord> _cameraList = new List<DeviceRecord>();
        /// <summary>
        /// Created once in the constructor and passed to each enumeration as the worker argument;
        /// Dispatcher_ShutdownStarted disposes it after the camera objects and sets it to null.
        /// </summary>
        private ManagedSystem _system;
        /// <summary>
        /// Replaced at the start of every enumeration pass. Its Items become the tree's
        /// DataContext, and the sort handlers flatten it with GetAllChildren.
        /// </summary>
        private DeviceRecord _rootAdapter;
        /// <summary>
        /// Built under _rootAdapter and passed as parent to each interface record; ForceIPOnSystem
        /// and the persistent-IP collection in ForceIPOnDevice start from it.
        /// </summary>
        private DeviceRecord _rootSystem;
        /// <summary>
        /// Shown in rootContainer while a refresh runs and when nothing is found;
        /// worker_ProgressChanged writes the firmware countdown into it.
        /// </summary>
        private TextBlock _message;
        private InterfaceEventListener _interfaceEventListener;
        private SystemEventListener _systemEventListener;
        /// <summary>
        /// Holds each record's row colour as it was before ApplyNewRowColors painted alternating
        /// rows, so that sortNone_Click can put the colours back.
        /// </summary>
        private Dictionary<DeviceRecord, string> _colorDictionary;
        /// <summary>
        /// The last ordering chosen by a sort handler or by the selection check in
        /// worker_RunWorkerCompleted; sortNone_Click walks it to restore colours.
        /// </summary>
        private IOrderedEnumerable<DeviceRecord> _sortedChildren;
        /// <summary>
        /// A new bar is created for each force-IP and firmware-update run and placed in
        /// rootContainer; the progress handlers always write into whichever bar is current.
        /// </summary>
        private CircularProgressBar _circularProgressBar;
        /// <summary>
        /// Filled with the machine's network interfaces the first time the adapter IP dialog opens
        /// and reused after that without being read again.
        /// </summary>
        private NetworkInterface[] _adapters;
        private FirmwareUpdateHelper _helper;
        /// <summary>
        /// Result text of the last firmware update, shown above the reboot countdown in
        /// worker_ProgressChanged.
        /// </summary>
        private string _firmwareUpdateMessage;
        /// <summary>
        /// Recreated by InitializeDeviceDriverControl on every refresh; worker_DoWork uses it for
        /// the third-party USB scan, and the driver switch dialog hosts it.
        /// </summary>
        private DeviceDriverControl _devDriverControl;
        private BackgroundWorker _worker;
        private System.Windows.Forms.Timer _timer;
        /// <summary>
        /// Backing field for CurrentSelectedItem. MenuItemStartStop_Click also writes it directly
        /// while it walks checked devices, which skips the setter's side effects.
        /// </summary>
        private DeviceRecord _currentSelectedItem;
        /// <summary>
        /// The record chosen when a firmware update starts. The completion handler still reads it
        /// after RefreshCameraList has rebuilt the lists, so it refers to the record from before
        /// the refresh.
        /// </summary>
        private DeviceRecord _deviceSelectedForUpdate;
        /// <summary>
        /// Interfaces from the last enumeration; only worker_DoWork writes it, and it feeds the
        /// interface count in the discovery notice.
        /// </summary>
        private ManagedInterfaceList _interfaceList;
        /// <summary>
        /// Opened modally when a bad-subnet record is selected; the CurrentSelectedItem setter
        /// closes it when the selection is cleared while it is active.
        /// </summary>
        private CameraConfigurationDialog _cameraConfigDialog;
        /// <summary>
        /// Backing field for IsFirmwareUpdateInProgress. While it is true, device events do not
        /// refresh, worker_DoWork waits for the reboot first, and resizing nudges the progress bar.
        /// </summary>
        private bool _updateInProgress = false;
        private System.Windows.Forms.Timer _skipNextSingleClickTimer;
        /// <summary>
        /// Set for 300 ms after a handled double-click; while it is set, the CurrentSelectedItem
        /// setter ignores assignments so the double-click's first click does not also raise a
        /// single-click selection.
        /// </summary>
        private bool _skipNextSingleClick = false;
        /// <summary>
        /// True from the moment RefreshCameraList starts the worker until worker_RunWorkerCompleted
        /// finishes; timer_Tick does nothing while it is set.
        /// </summary>
        private bool _skipUpdate = false;
        /// <summary>
        /// Timing lines collected during enumeration and returned by GetDebugTimingInformation;
        /// worker_DoWork clears it at the start of each enumeration.
        /// </summary>
        private StringBuilder timeProfilingResult = new StringBuilder();
        private bool m_isDisposed = false;
        /// <summary>
        /// Reset to zero and counted up by worker_DoWork for each readable incompatible device
        /// entry; the no-device message shows it when it is above zero.
        /// </summary>
        private int totalNumberOfIncompatibleDevices = 0;
        /// <summary>
        /// The camera IP dialog and its control are kept in fields only while the modal dialog is
        /// open, so OnDeviceRemoval can close the dialog when its camera disappears.
        /// </summary>
        private Window _cameraIPConfigDialog;
        private MELREMEXDeviceControl _cameraIPConfigControl;
        /// <summary>
        /// DeviceIDs of cameras that force IP has just moved. worker_DoWork removes each one it
        /// finds and repeats its pass until the list is empty or the pass limit is reached.
        /// </summary>
        private List<string> _deviceIDsToSearch = new List<string>();
        /// <summary>
        /// Makes worker_DoWork repeat enumeration passes looking for _deviceIDsToSearch; the
        /// force-IP code sets it, and worker_DoWork clears it when it stops searching.
        /// </summary>
        private bool _searchForCamerasUponRefresh = false;
        /// <summary>
        /// Serials queued for a persistent-IP save; worker_RunWorkerCompleted removes each one it
        /// finds among the good-subnet cameras and starts SavePersistentIPConfig for it.
        /// </summary>
        private List<string> _devicesToSavePersistentIP = new List<string>();

        // Variable for running refresh after device arrival or removal
        private System.DateTime _startRefreshTimeStamp;
        /// <summary>
        /// Set by a device or interface event that arrives while the worker is busy; timer_Tick
        /// clears it and decides whether to refresh once the worker is idle.
        /// </summary>
        private bool _refreshRequired = false;
        /// <summary>
        /// IDs (camera serials or interface IDs) recorded with the first deferred event; timer_Tick
        /// checks them against the rebuilt lists and then clears the list.
        /// </summary>
        private List<string> _devicesRequestingRefresh = new List<string>();

        //members used for displaying Release Notes
        PersistentSettings _settings = PersistentSettings.Instance;
        /// <summary>
        /// Detection flags are set by worker_DoWork from model-name substrings or link speed, and
        /// worker_RunWorkerCompleted clears them after it shows or skips the matching info window.
        /// </summary>
        private bool _bbxDetected = false;
        private bool _oryxDetected = false;
        private bool _fireflyDLDetected = false;
        private bool _highLinkSpeedCameraDetected = false;
        /// <summary>
        /// Each Dismissed flag is false while its info window is open, so a refresh that completes
        /// during that time does not open a second copy.
        /// </summary>
        private bool _bbxDialogDismissed = true;
        private bool _oryxDialogDismissed = true;
        private bool _fireflyDLDialogDismissed = true;
        private bool _highLinkSpeedDialogDismissed = true;


        //States
        private const string CheckedAction = "checked";
        /// <summary>
        /// Action strings that AnalyticsUpdate logs, chosen from the menu item's checked state.
        /// </summary>
        private const string UncheckedAction = "unchecked";
        #endregion

        #region Events
        /// <summary>
        /// Raised through the Dispatcher on a handled double-click of a camera or adapter row that
        /// shows no warning.
        /// </summary>
        public event CameraSelectionWindow.DeviceDoubleClickedEventHandler OnDeviceDoubleClicked;
        /// <summary>
        /// Raised through the Dispatcher by the CurrentSelectedItem setter for selections that are
        /// not bad-subnet, not updaters and whose parent adapter has no IP conflict.
        /// </summary>
        public event CameraSelectionWindow.DeviceClickedEventHandler OnDeviceClicked;

        // Expose event to allow settings to be passed to SpinView_WPF
        public event Action OnSettingsChanged;

        /// <summary>
        /// Raised by NotifyPropertyChanged, which the selection setter, the settings properties and
        /// the tooltip setters call.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        //A method to get the interface link speed from a camera serial number

        public static long GetInterfaceLinkSpeedFromCamera(StringNode camSerialNum)
        {
            // Linear search of the shared static camera list by serial. The StringNode is
            // converted with an explicit cast; with no match, including before the first
            // enumeration has added any records, the result is -1.
            foreach (DeviceRecord item in _cameraList)
            {
                if (item.Serial == (string)camSerialNum)
                {
                    // This value is set during enumeration only for GigE cameras whose interface
                    // link-speed node was readable; other records return whatever default the
                    // record holds.
                    return item.InterfaceReceiveLinkSpeed;
                }
            }
            return -1;
        }

        #region Internal Commanding

        /// <summary>
        /// Each command property builds a new RelayCommand on every read, pairing an Execute method
        /// with its CanExecute check; the toolbar items bind to these after the constructor sets
        /// their DataContext to this control.
        /// </summary>
        public System.Windows.Input.ICommand StopCommand
        {
            get
            {
                return new RelayCommand(StopCommandExecute, StopCommandCanExecute);
            }
        }

        public System.Windows.Input.ICommand SwitchDriverCommand
        {
            get
            {
                return new RelayCommand(SwitchDriverCommandExecute, SwitchDriverCommandCanExecute);
            }
        }

        public System.Windows.Input.ICommand UpdateFirmwareCommand
        {
            get
            {
                return new RelayCommand(UpdateFirmwareCommandExecute, UpdateFirmwareCommandCanExecute);
            }
        }

        public System.Windows.Input.ICommand DeviceResetCommand
        {
            get
            {
                // Reset reuses the firmware-update check, so reset is enabled under exactly the
                // same selection conditions as firmware update.
                return new RelayCommand(DeviceResetCommandExecute, UpdateFirmwareCommandCanExecute);
            }
        }

        public System.Windows.Input.ICommand SaveCameraConfigCommand
        {
            get
            {
                return new RelayCommand(SaveCameraConfigCommandExecute, SaveCameraConfigCommandCanExecute);
            }
        }

        public System.Windows.Input.ICommand GigEConfigureCommand
        {
            get
            {
                return new RelayCommand(GigEConfigureCommandExecute, GigEConfigureCommandCanExecute);
            }
        }

        private bool GigEConfigureCommandCanExecute()
        {
            // Checks run in order: no selection, then a streaming record, then a good GigE camera
            // with a camera object or a good GigE adapter with an interface; anything else is
            // disabled.
            if (_currentSelectedItem == null)
            {
                return false;
            }

            if (_currentSelectedItem.IsStreaming)
            {
                return false;
            }

            if (_currentSelectedItem.IsGigECamera && _currentSelectedItem.IsGood && (_currentSelectedItem.CameraObject != null))
            {
                return true;
            }

            if (_currentSelectedItem.IsGigEAdapter && _currentSelectedItem.IsGood && (_currentSelectedItem.AdapterInterface != null))
            {
                return true;
            }

            return false;
        }

        #endregion

        #endregion

        #region Analytics

        private void AnalyticsLogUserAction(string action, string value = "Not Applicable")
        {
            // Without a camera or adapter selection, the caller's value lands in the CameraModel
            // field; for example AnalyticsLogUserAction("Refresh") with nothing selected logs "Not
            // Applicable", "Not Available", "Not Available".
            string cameraModel = value;
            string cameraFirmwareVersion = "Not Available";
            string cameraInterface = "Not Available";

            if (_currentSelectedItem != null)
            {
                // Camera details are filled only when the selection is a camera with a live camera
                // object; a selected system record keeps the defaults.
                if (_currentSelectedItem.IsCamera && _currentSelectedItem.CameraObject != null)
                {
                    cameraModel = _currentSelectedItem.Model;

                    // The FirmwareVersion field is filled from Model here, or "Not Readable" when
                    // Model is empty.
                    if (String.IsNullOrEmpty(_currentSelectedItem.Model))
                    {
                        cameraFirmwareVersion = "Not Readable";
                    }
                    else
                    {
                        cameraFirmwareVersion = _currentSelectedItem.Model;
                    }

                    cameraInterface = _currentSelectedItem.InterfaceName;
                }

                // For an adapter both the model and interface fields take the adapter's Model
                // text, which is the interface display name set during enumeration.
                if (_currentSelectedItem.IsAdapter)
                {
                    cameraModel = _currentSelectedItem.Model;
                    cameraInterface = _currentSelectedItem.Model;
                }
            }

            // The anonymous object is the log message itself; how its properties appear in the
            // output depends on the layout configured for the Analytics logger.
            var logString = new { Tag = "SpinnakerNETGUI", ControlType = "CameraSelectionControl", Action = action, CameraModel = cameraModel, FirmwareVersion = cameraFirmwareVersion, Interface = cameraInterface };
            analytics.Logger.Log(null, log4net.Core.Level.Notice, logString, null);
        }

        protected void AnalyticsUpdate(ILog analytics,object sender)
        {
            // The analytics parameter hides the static field of the same name; each caller in this
            // class passes that static logger. The action is "checked" or "unchecked" from the
            // sender's menu state, and non-menu senders count as unchecked.
            string action =  (isMenuItemChecked(sender)) ? CheckedAction : UncheckedAction;   

            // The menu item's label takes the CameraModel slot in this record, and the interface
            // and firmware fields default to "Not Applicable".
            string cameraModel = getMenuItemName(sender);
            string cameraFirmwareVersion = "Not Applicable";
            string cameraInterface = "Not Applicable";

            if (_currentSelectedItem != null)
            {
                // Only a selected camera with a live camera object adds firmware and interface
                // details; adapters keep the defaults here.
                if (_currentSelectedItem.IsCamera && _currentSelectedItem.CameraObject != null)
                {

                    if (String.IsNullOrEmpty(_currentSelectedItem.Model))
                    {
                        cameraFirmwareVersion = "Not Readable";
                    }
                    else
                    {
                        cameraFirmwareVersion = _currentSelectedItem.Model;
                    }

                    cameraInterface = _currentSelectedItem.InterfaceName;
                }
            }

            var logString = new { Tag = "SpinnakerNETGUI", ControlType = "CameraSelectionControl", Action = action, CameraModel = cameraModel, FirmwareVersion = cameraFirmwareVersion, Interface = cameraInterface };
            analytics.Logger.Log(null, log4net.Core.Level.Notice, logString, null);
        }

        private bool isMenuItemChecked(object sender)
        {
            // Senders that are not MenuItems read as unchecked.
            MenuItem item = sender as MenuItem;
            if (item == null)
                return false;
            return item.IsChecked;

        }

        private string getMenuItemName(object sender)
        {
            // Falls back to "default_menuItem" for senders that are not MenuItems; otherwise the
            // header's string form is used.
            string item = "default_menuItem";
            MenuItem itemObj = sender as MenuItem;
            if (itemObj != null)
            {
                item = (itemObj.Header.ToString() == null) ? itemObj.Name.ToString():itemObj.Header.ToString() ;
            }
            return item;
        }
        #endregion

        #region Commanding
        private void GigEConfigureCommandExecute()
        {
            // Reuses the menu handler with a null event argument, which that handler does not
            // read.
            MenuItem_DeviceIPConfig_Click(this, null);
        }

        private void SaveCameraConfigCommandExecute()
        {
            // Asks first; any answer but Yes leaves the camera untouched.
            MessageBoxResult res = MessageBox.Show(string.Format("This will overwrite User Set 1 and "
                +"make it the default configuration. {0}Continue?", Environment.NewLine), "Saving Camera Settings",
                MessageBoxButton.YesNo, MessageBoxImage.Asterisk);
            if (res == MessageBoxResult.Yes)
            {
                DeviceRecord selectedDevice;
                try
                {
                    // A selection that is not a DeviceRecord makes the cast throw, and that is
                    // treated as nothing selected.
                    selectedDevice = (DeviceRecord)DeviceTreeView.SelectedItem;
                }
                catch
                {
                    return;
                }
                if(selectedDevice == null || selectedDevice.CameraObject == null)
                {
                    return;
                }

                // Records whether this method initialized the camera, so the finally block
                // deinitializes only a camera it opened itself and leaves one opened elsewhere
                // alone.
                bool shouldFinallyDeinit = false;
                try
                { 
                    if(!selectedDevice.CameraObject.IsInitialized())
                    { 
                        try
                        {
                            selectedDevice.CameraObject.Init();
                            shouldFinallyDeinit = true;
                        }
                        catch
                        {
                            MessageBox.Show("A problem occured while trying to initialize the camera."
                                ,"Failed to Initialize the Camera", MessageBoxButton.OK, MessageBoxImage.Hand);
                            return;
                        }
                    }
                    INodeMap nodeMap;
                    try
                    {
                        nodeMap = selectedDevice.CameraObject.GetNodeMap();
                    }
                    catch
                    {
                        MessageBox.Show("A problem occured while trying to get the node map from the camera"
                            ,"Failed to Retrieve the NodeMap", MessageBoxButton.OK, MessageBoxImage.Hand);
                        return;
                    }
                    // The same "UserSet1" value is written first to the selector and later to the
                    // default, so the save and the default both target user set 1.
                    EnumValue ev = new EnumValue("UserSet1");	
                    Enumeration selector = nodeMap.GetNode<Enumeration>("UserSetSelector");
                    // A missing or read-only selector ends the operation before anything is
                    // written.
                    if(selector != null && selector.IsWritable)
                    {
                        try
                        {
                            selector.Value = ev;
                        }
                        catch
                        {
                            MessageBox.Show("A problem occured while trying to use User Set 1 as the current user set"
                            ,"Failed to Change the Current User Set", MessageBoxButton.OK, MessageBoxImage.Hand);
                            return;
                        }
                    }
                    else
                    {
                        MessageBox.Show("This feature is not supported on this device.", "Failed to Select User Set 1"
                            , MessageBoxButton.OK, MessageBoxImage.Hand);
                           return;
                    }
            
                    // UserSetSave runs after the selector change, so it stores the current
                    // settings into user set 1; a missing command node or a failed execute both
                    // show the same message.
                    ICommand cmd = nodeMap.GetNode<ICommand>("UserSetSave");
                    string message = string.Format("The current user set is changed to user set 1; however, the"
                        +" user set was not saved to the device. {0}Please make sure that this functionality is"
                        +" enabled on your device.", Environment.NewLine);
                    if(cmd != null)
                    {
                        try
                        {
                            cmd.Execute();
                        }
                        catch 
                        {
                            MessageBox.Show(message, "Failed to Save to the Device"
                                , MessageBoxButton.OK, MessageBoxImage.Hand);
                            return;

                        }
                    }
                    else
                    {
                        MessageBox.Show(message, "Failed to Save to the Device"
                            , MessageBoxButton.OK, MessageBoxImage.Hand);
                        return;
                    }
                    // The default is changed only after the save succeeded, because each earlier
                    // failure returns first.
                    Enumeration default_setting = nodeMap.GetNode<Enumeration>("UserSetDefault");
                    if(default_setting != null && default_setting.IsWritable)
                    {
                        try
                        {
                            default_setting.Value = ev;
                        }
                        catch 
                        {
                            MessageBox.Show("A problem occured while trying to use User Set 1 as the default user set"
                            ,"Failed to Change the Default User Set", MessageBoxButton.OK, MessageBoxImage.Hand);
                            return;
                        }
                    }
                    else
                    {
                        MessageBox.Show(string.Format("The current user set is changed to User Set 1 and the "
                        +"settings are saved; however, the default user set was not set. {0}Please make sure that this"
                        +" functionality is enabled on your device.", Environment.NewLine),
                            "Failed to Select User Set 1 as Default", MessageBoxButton.OK, MessageBoxImage.Hand);
                        return;
                    }
            
                }
                finally
                {
                    // Finally also runs for the early returns above, so a camera this method
                    // opened is always deinitialized, and a failure there is reported without
                    // being rethrown.
                    if(shouldFinallyDeinit)
                    {
                        try
                        {
                            selectedDevice.CameraObject.DeInit();
                        }
                        catch
                        {
                            MessageBox.Show("The camera was initialized in order to save the user set; however,"
                            +" a problem occured during deinitialization.", "Failed to Deinitialize Camera"
                            , MessageBoxButton.OK, MessageBoxImage.Hand);
                        }
                    }
                }
            }
        }

        private bool SaveCameraConfigCommandCanExecute()
        {
            // Needs a live camera object that is not streaming and not an updater.
            if(_currentSelectedItem == null ||_currentSelectedItem.CameraObject == null)
            {
                return false;
            }

            if(_currentSelectedItem.CameraObject.IsStreaming())
            {
                return false;
            }

            if(_currentSelectedItem.IsUpdater)
            {
                return false; 
            }

            return true;
        }

        private bool SwitchDriverCommandCanExecute()
        {
            // Driver switching is offered only for USB cameras with a camera object that are not
            // updaters.
            if(_currentSelectedItem != null && _currentSelectedItem.IsUSBCamera && _currentSelectedItem.CameraObject != null && !_currentSelectedItem.IsUpdater)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        private void SwitchDriverCommandExecute()
        {
            MenuItem_SwitchDriver_Click(this, null);
        }

        private bool UpdateFirmwareCommandCanExecute()
        {
            // A null selection, one already updating or one without a camera object is refused
            // first; an updater record is then enabled even when it is not marked good.
            if(_currentSelectedItem == null || _currentSelectedItem.IsUpdating || _currentSelectedItem.CameraObject == null)
            {
                return false;
            }

            if(_currentSelectedItem.IsUpdater == true)
            {
                return true;
            }

            // Other records must be good non-adapters that are not streaming.
            if(_currentSelectedItem.IsGood && !_currentSelectedItem.IsAdapter)
            {
                if(_currentSelectedItem.CameraObject.IsStreaming())
                {
                    return false;
                }
                return true;
            }
            return false;
        }

        private void UpdateFirmwareCommandExecute()
        {
            // The analytics record is written before the click handler, so it describes the
            // selection at the moment of the command.
            AnalyticsLogUserAction("Update Device Firmware");
            MenuItemUpdateFirmware_Click(this, null);
        }

        private void DeviceResetCommandExecute()
        {
            AnalyticsLogUserAction("Reset Device");
            MenuItemDeviceReset_Click(this, null);
        }

        private bool StopCommandCanExecute()
        {
            // Stop is offered only for a good GigE or USB camera with a camera object that is
            // streaming right now; adapters, systems and idle cameras are refused.
            if(_currentSelectedItem == null)
            {
                return false;
            }

            if(_currentSelectedItem.IsAdapter)
            {
                return false;
            }
            if ((_currentSelectedItem.IsGigECamera || _currentSelectedItem.IsUSBCamera) && _currentSelectedItem.IsGood && (_currentSelectedItem.CameraObject != null))
            {
                if(_currentSelectedItem.CameraObject.IsStreaming())
                {
                    return true;
                }

                return false;
            }

            return false;

        }

        private void StopCommandExecute()
        {
            // Start and stop share one handler, which raises OnDeviceStartStop; the host decides
            // whether that means start or stop.
            AnalyticsLogUserAction("Stop Command Execute");
            MenuItemStartStop_Click(this, null);
        }

        private void Command_StartStopCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            //Cannot execute when nothing is selected.
            if(_currentSelectedItem == null ||OnDeviceStartStop == null)
            {
                // Without a registered start/stop handler the command is disabled even for a valid
                // camera.
                e.CanExecute = false;
            }

            //An adapter cannot be started or stopped
            else if(_currentSelectedItem.IsAdapter||_currentSelectedItem.IsSystem)
            {
                e.CanExecute = false;
            }

            //Device needs to be valid, and a GigE camera needs a stream mode whose filter driver is enabled.
            
            else if(_currentSelectedItem.IsGood && _currentSelectedItem.CameraObject != null && ((_currentSelectedItem.IsGigECamera && _currentSelectedItem.IsStreamModeLWF && _currentSelectedItem.IsVALVOBEXFilterDriverEnabled) || (_currentSelectedItem.IsGigECamera && _currentSelectedItem.IsStreamModeZenritroGigeVision && _currentSelectedItem.IsZenritroGigeVisionFilterDriverEnabled) || _currentSelectedItem.IsUSBCamera))
            {
                // IsStreaming, IsValid and IsInitialized go to the SDK and can throw for a camera
                // that has gone away; any exception disables the command.
                try
                {
                    if (_currentSelectedItem.CameraObject.IsStreaming() || !_currentSelectedItem.CameraObject.IsValid() || !_currentSelectedItem.CameraObject.IsInitialized())
                    {
                        e.CanExecute = false;
                    }
                    else
                    {
                        // Start is allowed only for a camera that is valid and already initialized
                        // but not streaming.
                        e.CanExecute = true;
                    }
                }
                catch
                {
                    e.CanExecute = false;
                }
            }
            else
            {
                e.CanExecute = false;
            }

            // If in MultiDeviceSelect mode, allow can execute.
            if(MultiDeviceSelect)
            {
                // Multi-device mode enables the command whatever the single selection is, because
                // MenuItemStartStop_Click then works on the checked devices.
                e.CanExecute = true;
            }
            
        }

        private void CommandBinding_CanToolbarCopyPropertyCommandExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Copy is enabled for any selection, including rows without a device object;
            // Menu_Copy_Click does the finer checks itself.
            e.CanExecute = (DeviceTreeView != null && DeviceTreeView.SelectedItem != null);
        }

        private void CommandBinding_CopyPropertyPreviewCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = (DeviceTreeView != null && DeviceTreeView.SelectedItem != null);
        }

        private void CommandBinding_CanDisconnectCommandExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Disconnect needs a registered disconnect handler and a selected camera that is valid
            // and already initialized; the casts and SDK calls are guarded so a failure disables
            // the command.
            bool selectedItemNotNull = (DeviceTreeView != null && DeviceTreeView.SelectedItem != null);

            if (selectedItemNotNull)
            {
                try
                {
                    DeviceRecord tmpDevice = (DeviceRecord)DeviceTreeView.SelectedItem;
                    if (tmpDevice != null && 
                        tmpDevice.CameraObject != null && 
                        tmpDevice.CameraObject.IsValid() && 
                        tmpDevice.CameraObject.IsInitialized() && 
                        OnDeviceDisconnectCommandExecuted != null)
                    {
                        e.CanExecute = true;
                    }
                    else
                    {
                        e.CanExecute = false;
                    }
                }
                catch (Exception)
                {
                    e.CanExecute = false;
                }
            }
            else
            {
                e.CanExecute = false;
            }
        }

        private void CommandBinding_DisconnectPreviewCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Same test as CommandBinding_CanDisconnectCommandExecute, for the preview phase of
            // the routed command.
            bool selectedItemNotNull = (DeviceTreeView != null && DeviceTreeView.SelectedItem != null);

            if (selectedItemNotNull)
            {
                try
                {
                    DeviceRecord tmpDevice = (DeviceRecord)DeviceTreeView.SelectedItem;
                    if (tmpDevice != null && 
                        tmpDevice.CameraObject != null && 
                        tmpDevice.CameraObject.IsValid() && 
                        tmpDevice.CameraObject.IsInitialized() && 
                        OnDeviceDisconnectCommandExecuted != null)
                    {
                        e.CanExecute = true;
                    }
                    else
                    {
                        e.CanExecute = false;
                    }
                }
                catch (Exception)
                {
                    e.CanExecute = false;
                }
            }
            else
            {
                e.CanExecute = false;
            }
        }

        private void CommandBinding_DisconnectCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
        }

        private void disconnectButton_Click(object sender, RoutedEventArgs e)
        {
            // Logged before the handler check, so the click is recorded even when no disconnect
            // handler is registered.
            AnalyticsLogUserAction("Disconnect");

            // Check it else it will get triggered when we remove eventHandler when disposed at shutdown.
            if (OnDeviceDisconnectCommandExecuted != null)
            {
                DeviceRecord device;
                try
                {
                    // A selection that is not a DeviceRecord makes the cast throw and the click
                    // does nothing.
                    device = (DeviceRecord)DeviceTreeView.SelectedItem;
                }
                catch (Exception)
                {
                    return;
                }

                if (device == null || device.CameraObject == null)
                { return; }

                // The opening bracket before SN has no closing bracket in this message text.
                Notice(log, CurrentSelectedItem != null ? string.Format("[SN:{0} Disconnecting Device", 
                    CurrentSelectedItem.Serial) : "Disconnecting Device");

                // Argument rules match the other device events: IsCamera is true for anything that
                // is neither adapter nor system.
                CameraSelectionWindow.DeviceEventArgs args = new CameraSelectionWindow.DeviceEventArgs()
                {
                    IsCamera = (!device.IsAdapter && !device.IsSystem),
                    Interface = device.AdapterInterface,
                    Camera = device.CameraObject,
                    IsSystem = device.IsSystem,
                    System = device.SystemObject
                };

                // The handler is queued on the Dispatcher so this click returns first; a wait
                // cursor is shown while the handler runs and cleared in finally even when it
                // throws.
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        Mouse.OverrideCursor = Cursors.Wait;
                        OnDeviceDisconnectCommandExecuted(this, args);
                    }
                    catch(Exception ex)
                    {
                        log.Error("Problem disconnecting device.", ex);
                    }
                    finally
                    {
                        Mouse.OverrideCursor = null;
                    }
                }));
            }
        }

        #endregion

        #region Dispose Code

        public void Dispose()
        {
            // The usual dispose pattern: the real work runs once, and finalization is suppressed
            // because there is nothing left to finalize.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        protected virtual void Dispose(bool disposing)
        {
            // A second Dispose call does nothing.
            if (m_isDisposed == true)
                return;

            if (disposing)
            {
                // Disposes the camera objects and then the system by the same path used at
                // dispatcher shutdown.
                this.Dispatcher_ShutdownStarted(this, null);
            }
            m_isDisposed = true;
        }
        #endregion

        #region Properties

        public bool IsFirmwareUpdateInProgress
        {
            get { return _updateInProgress; }
            set
            {
                // Scrollbars are disabled while an update runs so the progress bar fills the
                // container, and set back to Auto when it ends.
                _updateInProgress = value;
                rootContainer.HorizontalScrollBarVisibility = (_updateInProgress ? ScrollBarVisibility.Disabled : ScrollBarVisibility.Auto);
                rootContainer.VerticalScrollBarVisibility = (_updateInProgress ? ScrollBarVisibility.Disabled : ScrollBarVisibility.Auto);
            }
        }

        /// <summary>
        /// Getters are worked out from the current tree selection each time they are read; the
        /// setter ignores its value and only raises PropertyChanged so bindings read the getter
        /// again.
        /// </summary>
        public string CopyButtonTooltip
        {
            get
            {
                DeviceRecord selectedDevice;
                try
                {
                    selectedDevice = (DeviceRecord)DeviceTreeView.SelectedItem;
                }
                catch (Exception)
                {
                    return "Copy device properties to clipboard";
                }
                // Rows with neither a camera nor an interface (placeholders, third-party entries,
                // the system) get the generic text.
                if (selectedDevice == null || (selectedDevice.CameraObject == null && selectedDevice.AdapterInterface == null))
                {
                    return "Copy device properties to clipboard";
                }
                else
                {
                    return string.Format(@"Copy {0} properties to clipboard", selectedDevice.Model);
                }
            }

            set
            {
                NotifyPropertyChanged("CopyButtonTooltip");
            }
        }

        public string StartButtonTooltip
        {
            get
            {
                DeviceRecord selectedDevice;
                try
                {
                    // The tree can still be null while XAML is loading, and the getter may be read
                    // then.
                    if (DeviceTreeView == null)
                    {
                        return "Start Streaming Device.";
                    }
                    selectedDevice = (DeviceRecord)DeviceTreeView.SelectedItem;
                }
                catch (Exception)
                {
                    return "Start Streaming Device.";
                }
                if (selectedDevice == null)
                {
                    return "Start Streaming Device.";
                }
                else if (selectedDevice.IsAdapter)
                {
                    return "Please select a camera to start streaming";
                }
                else if (selectedDevice.IsGigECamera && selectedDevice.IsStreamModeLWF && !selectedDevice.IsVALVOBEXFilterDriverEnabled)
                {
                    return "VALVOBEX Filter Driver needs to be installed";
                }
                else if (selectedDevice != null && selectedDevice.IsGigECamera && selectedDevice.IsStreamModeZenritroGigeVision && !selectedDevice.IsZenritroGigeVisionFilterDriverEnabled)
                {
                    return "Zenritro Gige Vision Filter Driver needs to be installed";
                }
                else
                {
                    return "Start Streaming Device";
                }
            }

            set
            {
                NotifyPropertyChanged("StartButtonTooltip");
            }
        }

        public string PropertyButtonTooltip
        {
            get
            {
                DeviceRecord selectedDevice;
                try
                {
                    selectedDevice = (DeviceRecord)DeviceTreeView.SelectedItem;
                }
                catch (Exception)
                {
                    return "Display device property information";
                }
                // Like the copy tooltip, this names the model only for rows with a camera or
                // interface object.
                if (selectedDevice == null || (selectedDevice.CameraObject == null && selectedDevice.AdapterInterface == null))
                {
                    return "Display device property information";
                }
                else
                {
                    return string.Format(@"Show {0} properties", selectedDevice.Model);
                }
            }

            set
            {
                NotifyPropertyChanged("PropertyButtonTooltip");
            }
        }

        public string AdapterForceIPContextMenuTooltip
        {
            get
            {
                DeviceRecord selectedDevice;
                try
                {
                    selectedDevice = (DeviceRecord)DeviceTreeView.SelectedItem;
                }
                catch (Exception)
                {
                    return "Force cameras connected to this interface to be on the same subnet";
                }

                // GetCameras is asked again on every read of this tooltip, so the no-camera text
                // reflects the interface as it is at that moment.
                if (selectedDevice != null &&
                    selectedDevice.IsAdapter &&
                    selectedDevice.AdapterInterface != null &&
                    selectedDevice.AdapterInterface.GetCameras().Any() == false)
                {
                    return "Cannot force IP on an interface with no cameras connected";
                }
                else if (selectedDevice != null &&
                    selectedDevice.IsAdapter &&
                    selectedDevice.AdapterInterface != null &&
                    selectedDevice.AdapterIPConflict == true)
                {
                    return "Cannot auto force IP on cameras for an interface with subnet range conflict";
                }
                else
                {
                    return "Force cameras connected to this interface to be on the same subnet";
                }
            }

            set
            {
                NotifyPropertyChanged("AdapterForceIPContextMenuTooltip");
            }
        }

        public bool DisplayAllAdapters
        {
            get
            {
                return this._displayAllAdapters;
            }

            set
            {
                // Setting the value rebuilds the tree, because interfaces without cameras are
                // filtered inside worker_DoWork; refresh failures are swallowed so the new setting
                // is kept anyway.
                this._displayAllAdapters = value;
                NotifyPropertyChanged("DisplayAllAdapters");
                try
                {
                    RefreshCameraList();             
                }
                catch (Exception)
                {
                }

                // Check it else it will get triggered when we remove eventHandler when disposed at shutdown.
                if (this.OnSettingsChanged != null)
                {
                    this.OnSettingsChanged();
                }
            }
        }

        public bool MultiDeviceSelect
        {
            get
            {
                return this._multiDeviceSelect;
            }

            set
            {
                // A refresh is needed because ShowMultiDeviceSelect is copied onto each record
                // only when the record is created.
                this._multiDeviceSelect = value;
                NotifyPropertyChanged("MultiDeviceSelect");

                try
                {
                    RefreshCameraList();
                }
                catch (Exception e)
                {
                    log.Error("Error occurred with MultiDeviceSelect : " + e.Message);
                }

                // Check it else it will get triggered when we remove eventHandler when disposed at shutdown.
                if (OnSettingsChanged != null)
                {
                    OnSettingsChanged();
                }
            }
        }

        public bool ShowAdapterConfigGUIClick
        {
            // Write-only: it turns the two adapter-configuration menu entries on or off together,
            // for example while the external tool is running.
            set
            {
                this.AdapterConfigGUIContextMenuItem.IsEnabled = value;
                this.CameraAdapterConfigGUIMenuItem.IsEnabled = value;
            }
        }

        public DeviceRecord CurrentSelectedItem
        {
            get
            {
                return this._currentSelectedItem;
            }

            set
            {
                // Clearing the selection also closes a bad-subnet configuration dialog that is
                // still open; this check runs before the skip test below.
                if(value == null && _cameraConfigDialog != null && _cameraConfigDialog.IsActive)
                {
                    _cameraConfigDialog.Close();
                }
                // During the 300 ms after a double-click, assignments are dropped, including a
                // clear to null.
                if (_skipNextSingleClick)
                {
                    return;
                }
                _currentSelectedItem = value;
                // A bad-subnet selection opens the configuration dialog modally and skips both the
                // click event and the property notification.
                if (value != null && value.BadSubnet == true)
                {
                    _cameraConfigDialog = new CameraConfigurationDialog(this);
                    _cameraConfigDialog.ShowDialog();
                }
                else
                {
                    // The click event is raised only when a handler exists and the new value is
                    // not null; clearing the selection raises only PropertyChanged.
                    if (this.OnDeviceClicked != null && _currentSelectedItem != null)
                    {
                        log.Debug(string.Format("\"{1}{0}\" selected.",
                            (string.IsNullOrEmpty(_currentSelectedItem.Serial) ? "" : string.Format(" [SN:{0}]", _currentSelectedItem.Serial)),
                            _currentSelectedItem.Model));

                        CameraSelectionWindow.DeviceEventArgs args = new CameraSelectionWindow.DeviceEventArgs()
                        {
                            IsCamera = (!_currentSelectedItem.IsAdapter && !_currentSelectedItem.IsSystem),
                            IsSystem = _currentSelectedItem.IsSystem,
                            Interface = _currentSelectedItem.AdapterInterface,
                            Camera = _currentSelectedItem.CameraObject,
                            System = _currentSelectedItem.SystemObject
                        };

                        // Analytics are written before the event is queued; a system record
                        // without a system object, or a camera without a camera object, logs
                        // nothing.
                        if (_currentSelectedItem.IsAdapter)
                        {
                            AnalyticsLogUserAction("Interface Selected");
                        }
                        else if ((args.IsCamera) && (_currentSelectedItem.CameraObject != null))
                        {
                            AnalyticsLogUserAction("Camera Selected");
                        }
                        else if ((args.IsSystem) && (_currentSelectedItem.SystemObject != null))
                        {
                            AnalyticsLogUserAction("System Selected");
                        }

                        // Updater records and cameras under an adapter with an IP conflict are
                        // selected without telling the host; this reads parent, so the record must
                        // have one.
                        if (!_currentSelectedItem.IsUpdater && !_currentSelectedItem.parent.AdapterIPConflict)
                        {
                            // Queued rather than raised directly so the tree finishes handling its
                            // mouse event first; handler exceptions are logged, not rethrown.
                            this.Dispatcher.BeginInvoke(new Action(() =>
                            {
                                try
                                {
                                    this.OnDeviceClicked(this, args);
                                }
                                catch(Exception ex)
                                {
                                    log.Error("Problem executing single click event.", ex);
                                }
                            }));
                        }
                    }
                    // Raised for every assignment that reaches this branch, including null, so
                    // bindings on CurrentSelectedItem refresh.
                    NotifyPropertyChanged("CurrentSelectedItem");
                }
            }
        }

        #endregion

        #region Private Events
        /// <summary>
        /// These private events are filled only through the Register/Unregister methods. Several
        /// call sites check them for null to decide whether to show menu entries or to fall back to
        /// an in-use message box.
        /// </summary>
        private event CameraSelectionWindow.DeviceStartStopEventHandler OnDeviceStartStop;
        private event CameraSelectionWindow.DeviceDisconnectEventHandler OnDeviceDisconnectCommandExecuted;
        private event CameraSelectionWindow.DeviceSelectedToConfigHandler OnDeviceSelectedToConfig;
        private event CameraSelectionWindow.DeviceFirmwareUpdateEventHandler OnDeviceFirmwareUpdateStarting;
        private event CameraSelectionWindow.DeviceFirmwareUpdateEventHandler OnDeviceFirmwareUpdateFinished;
        private event CameraSelectionWindow.DeviceDriverSwitchEventHandler OnDeviceDriverSwitchStarting;
        private event CameraSelectionWindow.DeviceDriverSwitchEventHandler OnDeviceDriverSwitchFinished;
        private event CameraSelectionWindow.DeviceIPConfigEventHandler OnDeviceIPConfigStarting;
        private event CameraSelectionWindow.DeviceIPConfigEventHandler OnDeviceIPConfigFinished;

        #endregion

        #region CameraSelectionControl

        #region Private METHODS

        protected void NotifyPropertyChanged([CallerMemberName] string name = null)
        {
            // With CallerMemberName, a call without an argument from a property setter passes that
            // property's name; the null-conditional call skips the event when nothing is
            // subscribed.
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        #endregion

        public CameraSelectionInternal()
        {
            // Named elements from XAML are not usable before InitializeComponent, so everything
            // below depends on it running first.
            InitializeComponent();
            // log4net ThreadContext properties apply only to the thread that sets them, here the
            // UI thread that builds the control.
            log4net.ThreadContext.Properties["controlid"] = "CameraSelectionControl";


            // Set data context for components individually
            treeGrid.ContextMenu.DataContext = this;
            // Each toolbar item and the grid context menu get this control as DataContext
            // individually so their bindings reach the command and setting properties.
            ShowAllAdapterMenuItem.DataContext = this;
            toolbarShowAllAdaptersButton.DataContext = this;
            toolbarMultiDeviceSelectButton.DataContext = this;
            ToolbarMenuItemStop.DataContext = this;
            ToolbarmenuSwitchDriver.DataContext = this;
            ToolbarMenuItemUpdateFirmware.DataContext = this;
            ToolbarMenuItemDeviceReset.DataContext = this;
            ToolbarMenuItemSaveCameraConfig.DataContext = this;
            btnGigeConfigure.DataContext = this;
            disconnectButton.DataContext = this;

            // Start timer for maintaining context menu enable/disable states
            _timer = new System.Windows.Forms.Timer();
            // Every 1200 ms timer_Tick either replays a deferred refresh or polls streaming state
            // so command enablement stays current.
            _timer.Interval = 1200;
            _timer.Tick += new EventHandler(timer_Tick);
            _timer.Enabled = true;

            _skipNextSingleClickTimer = new System.Windows.Forms.Timer();
            // Not started here; a handled double-click starts it, and its tick clears
            // _skipNextSingleClick after 300 ms.
            _skipNextSingleClickTimer.Interval = 300;
            _skipNextSingleClickTimer.Tick += new EventHandler(_skipNextSingleClickTimer_Tick);
            
            // Message is used for displaying search results and message. It is placed in context menu.
            _message = new TextBlock()
            {
                Text = "Please wait...scanning for devices"
            };
            // The resource must exist, because the cast result is used at once; its menu stays
            // collapsed until the no-device message is shown.
            ContextMenu textBlockContextMenu = (ContextMenu)TryFindResource("textBlockContextMenu");
            textBlockContextMenu.DataContext = this;
            _message.ContextMenu = textBlockContextMenu;
            _message.ContextMenu.Visibility = System.Windows.Visibility.Collapsed;

            // Object that holds all Spinnaker data
            if (_system == null)
            {
                // If creating the system fails, _system stays null: no listeners are registered
                // and enumeration finds no interfaces.
                try
                {
                    _system = new ManagedSystem();
                }
                catch (Exception ex)
                {
                    log.Error("Problem initializing system instance.", ex);
                }
            }

            // Asynchronously worker is to facilitate population of camera tree in background
            _worker = new BackgroundWorker();
            // Progress reports carry both the firmware reboot countdown and the adapter records
            // that move to the UI thread.
            _worker.WorkerReportsProgress = true;
            _worker.DoWork += new DoWorkEventHandler(worker_DoWork);
            _worker.ProgressChanged += new ProgressChangedEventHandler(worker_ProgressChanged);
            _worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);

            // Firmware update worker
            _helper = new FirmwareUpdateHelper();
            // The helper raises these events from the thread-pool thread that runs the update, so
            // each handler marshals to the Dispatcher before touching UI.
            _helper.ProgressChanged += new FirmwareUpdateHelper.ProgressEventHandler(UpdateHelper_ProgressChanged);
            _helper.ReceiveUpdatorMessage += new FirmwareUpdateHelper.MessageEventHandler(UpdateHelper_ReceiveUpdatorMessage);
            _helper.UpdatedCompleted += new FirmwareUpdateHelper.UpdateCompletedHandler(UpdateHelper_UpdatedCompleted);

            _colorDictionary = new Dictionary<DeviceRecord, string>();
            Loaded += new RoutedEventHandler(MainWindow_Loaded);

            // Context menus live outside the control's visual tree; sharing the control's name
            // scope lets names inside the menu resolve.
            NameScope.SetNameScope(this.DeviceTreeViewContextMenu, NameScope.GetNameScope(this));
            
            _systemEventListener = new SystemEventListener();
            _systemEventListener.InterfaceArrivalHandler += new SystemEventListener.InterfaceArrival(OnInterfaceArrival);
            _systemEventListener.InterfaceRemovalHandler += new SystemEventListener.InterfaceRemoval(OnInterfaceRemoval);
            if (_system != null)
            {
                try
                {
                    // Registration failures are logged at Debug only, and the control then simply
                    // gets no hot-plug refreshes.
                    _system.RegisterEventHandler(_systemEventListener);
                }
                catch(Exception ex)
                {
                    log.Debug("Problem registering event",ex);
                }
            }

            _interfaceEventListener = new InterfaceEventListener();
            _interfaceEventListener.DeviceArrivalHandler += new InterfaceEventListener.DeviceArrival(OnDeviceArrival);
            _interfaceEventListener.DeviceRemovalHandler += new InterfaceEventListener.DeviceRemoval(OnDeviceRemoval);
            if (_system != null)
            {
                try
                {
                    _system.RegisterEventHandler(_interfaceEventListener);
                }
                catch (Exception ex)
                {
                    log.Debug("Problem registering event",ex);
                }
            }

            // Camera and system objects are released when the Dispatcher shuts down, even if
            // Dispose is never called.
            this.Dispatcher.ShutdownStarted += new EventHandler(Dispatcher_ShutdownStarted);
            // The first enumeration starts from the constructor, so the tree begins filling before
            // the control is loaded.
            RefreshCameraList();
        }

        private void Dispatcher_ShutdownStarted(object sender, EventArgs e)
        {
            // Must null or dispose of any camera objects before system dispose
            if (_cameraList != null && _cameraList.Count > 0)
            {
                // Camera objects are disposed before the system, as the comment above requires;
                // the records stay in the shared list.
                foreach (DeviceRecord record in _cameraList)
                {
                    if (record.CameraObject != null)
                    {
                        record.CameraObject.Dispose();
                    }
                }
            }

            if (_system != null)
            {
                // Nulling the field means a second call from Dispose skips the system.
                _system.Dispose();
                _system = null;
            }
        }

        ////////////////////////////////////////////PUBLIC FUNCTIONS TO ACCESS TIMING INFORMATION
        public string GetDebugTimingInformation()
        {
            // Returns the timing lines from the most recent enumeration, with the completion
            // handler's total time appended.
            return timeProfilingResult.ToString();
        }

        #region Skip Next Single Click

        private void _skipNextSingleClickTimer_Tick(object sender, EventArgs e)
        {
            // Ends the 300 ms window in which single-click selection is ignored after a
            // double-click.
            _skipNextSingleClick = false;
        }

        #endregion


        private void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
        }

        internal void SetToolBarVisibility(bool visible)
        {
            // Collapsed rather than hidden, so the toolbar tray gives up its layout space.
            if (visible)
            {
                toolbartray.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                toolbartray.Visibility = System.Windows.Visibility.Collapsed;
            }

        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // Nothing runs while a refresh is in progress; this keeps the timer from reading the
            // camera list while it is being rebuilt.
            if (_skipUpdate)
            {
                return;
            }

            try
            {
                // Refresh cameras list if required
                if (_refreshRequired && !_worker.IsBusy)
                {
                    // The flag is cleared before checking, so a failure in the checks cannot make
                    // the same refresh repeat on every tick.
                    _refreshRequired = false;
                    bool devicesNotFound = false;
                    // Each recorded ID has to appear both as a camera serial in the camera list
                    // and as an interface ID in the adapter list; a miss in either triggers a new
                    // refresh.
                    foreach (string deviceId in _devicesRequestingRefresh)
                    {
                        // Check camera list is upto date.
                        if (_cameraList.Find(item => item.Serial == deviceId) == null)
                        {
                            devicesNotFound = true;
                            break;
                        }

                        // Check adapter list is upto date.
                        if (_adapterList.Find(item => item.InterfaceID == deviceId) == null)
                        {
                            devicesNotFound = true;
                            break;
                        }
                    }

                    if (devicesNotFound)
                    {
                        RefreshCameraList();
                    }

                    // The recorded IDs are used only once; the tick returns here, so streaming
                    // state is not polled on the tick that handled a deferred refresh.
                    _devicesRequestingRefresh.Clear();
                    return;
                }
           
            }
            catch (Exception ex)
            {
                // Errors in the deferred-refresh check are logged at Debug, and the tick goes on
                // to the streaming poll.
                log.Debug(ex);
            }

            // Get updated camera streaming information
            try
            {
                // Copies each camera's live streaming state into its record and asks WPF to
                // re-query command CanExecute whenever a value changed, so Start/Stop enablement
                // follows streams started elsewhere.
                if (_cameraList != null && _cameraList.Count > 0)
                {
                    foreach (DeviceRecord item in _cameraList)
                    {
                        if (item.CameraObject != null && (item.IsStreaming != item.CameraObject.IsStreaming()))
                        {
                            item.IsStreaming = item.CameraObject.IsStreaming();
                            System.Windows.Input.CommandManager.InvalidateRequerySuggested();
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
        }
        #endregion

        #region Public Methods

        #region Events

        // For scripting
        public void RegisterStartStopContextMenuEvent(CameraSelectionWindow.DeviceStartStopEventHandler handler)
        {
            // A registered handler makes OnDeviceStartStop non-null, which enables the start/stop
            // command and context entry.
            OnDeviceStartStop += handler;
        }

        public void RegisterConfigureDeviceContextMenuEvent(CameraSelectionWindow.DeviceSelectedToConfigHandler handler)
        {
            // MenuItemConfigDevice_Click does nothing unless a handler has been added here.
            OnDeviceSelectedToConfig += handler;
        }

        public void RegisterOnDeviceDisconnectCommandExecutedEvent(CameraSelectionWindow.DeviceDisconnectEventHandler handler)
        {
            // This handler enables the disconnect command; MenuItemDeviceReset_Click also calls it
            // to release an initialized camera before a reset.
            OnDeviceDisconnectCommandExecuted += handler;
        }


        public void UnregisterStartStopContextMenuEvent(CameraSelectionWindow.DeviceStartStopEventHandler handler)
        {
            OnDeviceStartStop -= handler;
        }

        public void UnregisterConfigureDeviceContextMenuEvent(CameraSelectionWindow.DeviceSelectedToConfigHandler handler)
        {
            OnDeviceSelectedToConfig -= handler;
        }

        public void UnregisterOnDeviceDisconnectCommandExecutedEvent(CameraSelectionWindow.DeviceDisconnectEventHandler handler)
        {
            OnDeviceDisconnectCommandExecuted -= handler;
        }

        public void RegisterFirmwareUpdateStartingEvent(CameraSelectionWindow.DeviceFirmwareUpdateEventHandler handler)
        {
            // With a starting handler registered, calling it replaces the in-use message box: the
            // update still stops if the camera is initialized both before and after the call.
            OnDeviceFirmwareUpdateStarting += handler;
        }

        public void RegisterFirmwareUpdateFinishedEvent(CameraSelectionWindow.DeviceFirmwareUpdateEventHandler handler)
        {
            OnDeviceFirmwareUpdateFinished += handler;
        }

        public void UnregisterFirmwareUpdateStartingEvent(CameraSelectionWindow.DeviceFirmwareUpdateEventHandler handler)
        {
            OnDeviceFirmwareUpdateStarting -= handler;
        }

        public void UnregisterFirmwareUpdateFinishedEvent(CameraSelectionWindow.DeviceFirmwareUpdateEventHandler handler)
        {
            OnDeviceFirmwareUpdateFinished -= handler;
        }

        public void RegisterDriverSwitchStartingEvent(CameraSelectionWindow.DeviceDriverSwitchEventHandler handler)
        {
            // The driver switch uses these the same way: the starting handler gets a chance to
            // release the device before the dialog opens.
            OnDeviceDriverSwitchStarting += handler;
        }

        public void RegisterDriverSwitchFinishedEvent(CameraSelectionWindow.DeviceDriverSwitchEventHandler handler)
        {
            OnDeviceDriverSwitchFinished += handler;
        }

        public void UnregisterDriverSwitchStartingEvent(CameraSelectionWindow.DeviceDriverSwitchEventHandler handler)
        {
            OnDeviceDriverSwitchStarting -= handler;
        }

        public void UnregisterDriverSwitchFinishedEvent(CameraSelectionWindow.DeviceDriverSwitchEventHandler handler)
        {
            OnDeviceDriverSwitchFinished -= handler;
        }

        public void RegisterIPConfigStartingEvent(CameraSelectionWindow.DeviceIPConfigEventHandler handler)
        {
            // With an IP starting handler present, the camera dialog is not opened if the camera
            // is still initialized after the handler returns.
            OnDeviceIPConfigStarting += handler;
        }

        public void RegisterIPConfigFinishedEvent(CameraSelectionWindow.DeviceIPConfigEventHandler handler)
        {
            OnDeviceIPConfigFinished += handler;
        }

        public void UnregisterIPConfigStartingEvent(CameraSelectionWindow.DeviceIPConfigEventHandler handler)
        {
            OnDeviceIPConfigStarting -= handler;
        }

        public void UnregisterIPConfigFinishedEvent(CameraSelectionWindow.DeviceIPConfigEventHandler handler)
        {
            OnDeviceIPConfigFinished -= handler;
        }

        #endregion

        #endregion

        #region Device And Interface Events

        private void OnDeviceRemoval(IManagedCamera camera)
        {
            // Callbacks arrive on an SDK thread, so only logging happens here; everything touching
            // UI is queued to the Dispatcher.
            log.Warn(string.Format("Device removal event received. [SN:{0}]", camera.GetDeviceSerialNumber()));

            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                try
                {
                    // An open IP dialog for the removed camera is closed, which ends its
                    // ShowDialog and lets MenuItem_CamIPConfig_Click disconnect and clear its
                    // fields.
                    if (_cameraIPConfigDialog != null && _cameraIPConfigDialog.IsActive)
                    {
                        if (_cameraIPConfigControl != null && _cameraIPConfigControl.Camera != null)
                        {
                            if (_cameraIPConfigControl.Camera.GetDeviceSerialNumber() == camera.GetDeviceSerialNumber())
                            {
                                _cameraIPConfigDialog.Close();
                            }
                        }
                    }

                    // The removed camera is deselected by serial; if reading the serial throws
                    // because the camera is gone, the catch clears the selection anyway.
                    if (CurrentSelectedItem != null && CurrentSelectedItem.CameraObject != null && camera.GetDeviceSerialNumber() == CurrentSelectedItem.CameraObject.GetDeviceSerialNumber())
                    {
                        CurrentSelectedItem = null;
                    }
                }
                catch
                {
                    CurrentSelectedItem = null;
                }

                // Asks WPF to re-check command enablement at once, since the removed camera may
                // have been the selection.
                System.Windows.Input.CommandManager.InvalidateRequerySuggested();
                // While a firmware update runs, removals do not refresh, because the update's own
                // completion refreshes after the reboot wait.
                if (this != null && !_updateInProgress && _worker != null)
                {
                    // Only the first event during a busy enumeration is recorded; later ones fall
                    // through to RefreshCameraList, which returns at once while the worker is
                    // busy.
                    if (_worker.IsBusy && !_refreshRequired)
                    {
                        this._devicesRequestingRefresh.Add(camera.GetDeviceSerialNumber());
                        this._refreshRequired = true;
                    }
                    else RefreshCameraList();
                }

            }));
        }

        private void OnDeviceArrival(IManagedCamera camera)
        {
            // Logged as a sticky Notice on the SDK callback thread before being queued to the
            // Dispatcher.
            Notice(log, string.Format("Device arrival event received. [SN:{0}]", camera.GetDeviceSerialNumber()));

            var async = this.Dispatcher.BeginInvoke(new Action(() =>
            {
                // Arrivals during a firmware update are expected when the device reboots; they are
                // logged as errors and the refresh is left to the update completion.
                if (this != null && !_updateInProgress && _worker != null)
                {
                    // Same deferral as removal: the serial is recorded only if no refresh is
                    // pending yet; otherwise RefreshCameraList is called and returns while the
                    // worker is busy.
                    if (_worker.IsBusy && !_refreshRequired)
                    {
                        this._devicesRequestingRefresh.Add(camera.GetDeviceSerialNumber());
                        this._refreshRequired = true;
                        log.Debug("OnDeviceArrival skip refresh camera list");
                    }
                    else RefreshCameraList();
                }
                else
                {
                    log.Error(string.Format("OnDeviceArrival Unexpected RefreshCameraList...{0}", _updateInProgress));
                }
            }));
        }

        private void OnInterfaceRemoval(IManagedInterface iface)
        {
            // Interface IDs go through the same deferral list as camera serials, which timer_Tick
            // checks against both lists.
            log.Warn(string.Format("Interface removal event received. [ID:{0}]", iface.TLInterface.InterfaceID));

            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                // Only an adapter selection with the same interface ID is cleared; cameras under
                // that interface stay selected until the refresh completes.
                if (_currentSelectedItem != null && _currentSelectedItem.IsAdapter && iface.TLInterface.InterfaceID == _currentSelectedItem.InterfaceID)
                {
                    CurrentSelectedItem = null;
                }
                System.Windows.Input.CommandManager.InvalidateRequerySuggested();
                if (this != null && !_updateInProgress && _worker != null)
                {

                    if (_worker.IsBusy && !_refreshRequired)
                    {
                        this._devicesRequestingRefresh.Add(iface.TLInterface.InterfaceID);
                        this._refreshRequired = true;
                    }
                    else RefreshCameraList();
                }
            }));
        }

        private void OnInterfaceArrival(IManagedInterface iface)
        {
            Notice(log, string.Format("Interface arrival event received. [ID:{0}]", iface.TLInterface.InterfaceID));

            var async = this.Dispatcher.BeginInvoke(new Action(() =>
            {
                // As with device arrival, nothing refreshes during a firmware update.
                if (this != null && !_updateInProgress && _worker != null)
                {
                    if (_worker.IsBusy && !_refreshRequired)
                    {
                        this._devicesRequestingRefresh.Add(iface.TLInterface.InterfaceID);
                        this._refreshRequired = true;
                    }
                    else
                    {
                        // When a refresh starts at once, the Dispatcher thread is blocked for
                        // three seconds first; the UI does not respond during that wait.
                        Thread.Sleep(3000);
                        RefreshCameraList();
                    }
                }
            }));
        }

        #endregion

        #region Refresh Camera List and Background Thread

        internal void RefreshCameraList(bool firmwareUpdateInProgress = false)
        {
            // Calls while an enumeration runs are dropped without notice; the event handlers use
            // _refreshRequired and timer_Tick to replay them.
            if (!_worker.IsBusy)
            {
                log.Debug("Discovering devices...");
                // Pauses timer_Tick until worker_RunWorkerCompleted clears it, so the timer does
                // not read the lists being rebuilt.
                _skipUpdate = true;

                // Hidden rather than collapsed, so the tree's context menu stays out of reach
                // while the tree is replaced.
                DeviceTreeViewContextMenu.Visibility = System.Windows.Visibility.Hidden;
                _startRefreshTimeStamp = DateTime.Now;

                // clear existing camera tree
                _message.Text = "";
                // The message replaces the tree, and the tree's DataContext is dropped so it holds
                // no stale records.
                rootContainer.Content = _message;
                treeGrid.DataContext = null;
                _message.Text = "Please wait...";

                if (!firmwareUpdateInProgress)
                {
                    // A firmware-update completion passes true so the cursor stays normal while
                    // the progress bar shows the reboot countdown.
                    Mouse.OverrideCursor = Cursors.Wait;
                }

                _adapterList.Clear();
                _cameraList.Clear();
                // Called before any record of this refresh is created.
                DeviceRecord.ResetDeviceCount();
                // A new driver control is created for each enumeration, and worker_DoWork uses it
                // from the background thread.
                InitializeDeviceDriverControl();
                // The timestamp is taken again just before the worker starts;
                // worker_RunWorkerCompleted measures total discovery time from it.
                _startRefreshTimeStamp = DateTime.Now;

                // Refresh cache of cameras on the network
                _worker.RunWorkerAsync(_system);
            }
        }

        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Clears the wait cursor that RefreshCameraList set, whichever branch follows.
            Mouse.OverrideCursor = null;

            foreach (var adapter in _adapterList)
            {
                // Adapters that kept no children get a placeholder child, for example a shown
                // interface with no cameras. The placeholder is also added to the camera list, and
                // its null camera object keeps it out of the persistent-IP loop and the streaming
                // poll.
                if (adapter.Items.Count == 0)
                {
                    DeviceRecord noCameraInterfaceRecord = new DeviceRecord("No Devices Detected", "", "", true, adapter)
                    {
                        ShowContextMenu = false,
                        IsGigECamera = true,
                        CameraObject = null
                    };

                    _cameraList.Add(noCameraInterfaceRecord);
                }
            }

            // Either something was found or the user asked to see all interfaces; otherwise the
            // message branch explains the empty result.
            if (_camerasDetected || _displayAllAdapters)
            {
                // Update UI
                _message.ContextMenu.Visibility = System.Windows.Visibility.Collapsed;
                // The tree binds to the root's Items, which hold the system record that parents
                // the interface records.
                treeGrid.DataContext = _rootAdapter.Items;
                rootContainer.Content = treeGrid;

                // For scripting support:
                // Set current selected item to null if it isn't in the list after refresh
                if (CurrentSelectedItem != null)
                {
                    bool containsCurrentItem = false;
                    // Repeats the ordering of the checked sort option only to look for the current
                    // selection; _sortedChildren is also left holding that ordering for
                    // sortNone_Click.
                    if (sortSerialColumn.IsChecked)
                    {
                        _sortedChildren = _rootAdapter.GetAllChildren().OrderBy(child => child.Serial);
                    }
                    else if (sortDeviceCountColumn.IsChecked)
                    {
                        _sortedChildren = _rootAdapter.GetAllChildren().OrderBy(child => child.DeviceIndexCount);
                    }
                    else if (sortIPAddressColumn.IsChecked)
                    {
                        _sortedChildren = _rootAdapter.GetAllChildren().OrderBy(child => child.IPAddress);
                    }
                    else if (sortSubnetMaskColumn.IsChecked)
                    {
                        _sortedChildren = _rootAdapter.GetAllChildren().OrderBy(child => child.SubnetMask);
                    }
                    else if (sortLinkSpeedColumn.IsChecked)
                    {
                        _sortedChildren = _rootAdapter.GetAllChildren().OrderBy(child => child.LinkSpeed);
                    }
                    else if (sortFirmwareVersionColumn.IsChecked)
                    {
                        _sortedChildren = _rootAdapter.GetAllChildren().OrderBy(child => child.FirmwareVersion);
                    }
                    else if (sortBusNumberColumn.IsChecked)
                    {
                        _sortedChildren = _rootAdapter.GetAllChildren().OrderBy(child => child.BusNumber);
                    }
                    else
                    {
                        _sortedChildren = _rootAdapter.GetAllChildren().OrderBy(child => child.Model);
                    }

                    foreach (DeviceRecord child in _sortedChildren)
                    {
                        // A record with an empty serial, such as an adapter, never counts as
                        // present, so an adapter selection is cleared by every refresh that shows
                        // the tree.
                        if (child.Serial != "" && child.Serial == CurrentSelectedItem.Serial)
                        {
                            containsCurrentItem = true;
                        }
                    }

                    if (!containsCurrentItem)
                    {
                        // Clearing through the setter also closes a bad-subnet dialog that is
                        // still open and notifies bindings.
                        CurrentSelectedItem = null;
                    }
                }
            }
            else
            {
                _message.Text = "";
                // The message has one line for devices, an optional line for incompatible devices,
                // one for interfaces and two hyperlink lines; the runs are built first and added
                // in that order.
                Run devicesDetectedRun = new Run("0 device detected. ");
                // The plural suffix is added only for counts above one, so zero and one read as
                // "interface".
                Run interfacesDetected = new Run(string.Format("{0} interface{1} detected. ",
                        _interfaceCount, _interfaceCount > 1 ? "s " : " "));
                Run showAllText = new Run("Click Here");
                Run showAllText2 = new Run(" to show interfaces.");
                Run refreshText = new Run("Click Here");
                Run refreshText2 = new Run(" to refresh.");
                Run numberOfIncompatibleCamerasFoundText = new Run(string.Format("{0}", totalNumberOfIncompatibleDevices));
                Run numberOfIncompatibleCamerasText = new Run(string.Format(" incompatible device{0} detected.",
                                totalNumberOfIncompatibleDevices > 1 ? "s " : " "));

                Hyperlink showAll = new Hyperlink(showAllText);
                // The hyperlink only checks the menu item, which is bound to this control; the
                // refresh that shows interfaces follows from that.
                showAll.Click += (object eventSender, RoutedEventArgs args) =>
                {
                    ShowAllAdapterMenuItem.IsChecked = true;
                };

                Hyperlink refresh = new Hyperlink(refreshText);
                refresh.Click += (object eventSender, RoutedEventArgs args) =>
                {
                    // The second hyperlink starts a new enumeration with default arguments.
                    RefreshCameraList();
                };
                _message.HorizontalAlignment = HorizontalAlignment.Left;
                _message.Inlines.Add(devicesDetectedRun);
                _message.Inlines.Add(Environment.NewLine);
                // The incompatible line appears only when the last enumeration counted at least
                // one incompatible device.
                if (totalNumberOfIncompatibleDevices > 0)
                {
                    _message.Inlines.Add(numberOfIncompatibleCamerasFoundText);
                    _message.Inlines.Add(numberOfIncompatibleCamerasText);
                    _message.Inlines.Add(Environment.NewLine);
                }
                _message.Inlines.Add(interfacesDetected);
                _message.Inlines.Add(Environment.NewLine);
                _message.Inlines.Add(showAll);
                _message.Inlines.Add(showAllText2);
                _message.Inlines.Add(Environment.NewLine);
                _message.Inlines.Add(refresh);
                _message.Inlines.Add(refreshText2);
                _message.Inlines.Add(Environment.NewLine);
                // The message's own context menu is shown only in this no-device state and
                // collapsed when the tree is bound.
                _message.ContextMenu.Visibility = System.Windows.Visibility.Visible;
            }

            DeviceTreeViewContextMenu.Visibility = System.Windows.Visibility.Visible;
            // Elapsed time from the second timestamp in RefreshCameraList, including the whole
            // background enumeration.
            string totalRefreshTime = (System.DateTime.Now - _startRefreshTimeStamp).TotalMilliseconds.ToString();
            timeProfilingResult.AppendLine(string.Format("Total Time: {0} ms", totalRefreshTime));
            log.Debug(string.Format("Total time elapsed for device discovery: {0} ms", totalRefreshTime));

            // Save persistent IP configuration if required
            int cameracount = 0;
            // Counts cameras that have a live object and a good subnet; a queued serial is removed
            // before its save starts, so each queued camera is saved once per queueing.
            foreach (DeviceRecord item in _cameraList)
            {
                if (item.CameraObject != null && (item.BadSubnet == false))
                {
                    cameracount++;
                    if ((_devicesToSavePersistentIP.Find(serial => serial == item.Serial)) != null)
                    {
                        _devicesToSavePersistentIP.Remove(item.Serial);
                        SavePersistentIPConfig(item);
                    }
                }
            }

            // The discovery notice uses the interface list from this enumeration, or a fixed
            // zero-interface text when none could be read.
            if (_interfaceList != null)
            {
                Notice(log, string.Format("Discovered {0} interface{1} and {2} compatible device{3}.",
                    _interfaceList.Count, _interfaceList.Count != 1 ? "s" : "", cameracount, cameracount != 1 ? "s" : ""));
            }
            else
            {
                Notice(log, string.Format("Discovered 0 interface and {0} compatible device.", cameracount));
            }

            // Ends the pause that RefreshCameraList set, so timer_Tick works again from its next
            // tick.
            _skipUpdate = false;

            //Check if BBX / Oryx / Firefly DL was connected. If something is connected - and we wanted to be shown info, we show a dialog inside the app.
            if (_bbxDetected)
            {
                // The window is shown only when the persistent setting asks for it and no copy is
                // open; the detection flag is cleared either way, so the next refresh has to
                // detect the model again.
                if (_settings.CameraSelectionControlPersistentSettings.ShowBbxInfo && _bbxDialogDismissed)
                {
                    _bbxDialogDismissed = false;

                    // Invoke runs on the UI thread, which is already this thread, so ShowDialog
                    // blocks the completion handler until the window closes.
                    Application.Current.Dispatcher.Invoke((Action)(() =>
                    {
                        BbxInfoWindow newWindow = new BbxInfoWindow();
                        newWindow.ShowDialog();
                        _bbxDialogDismissed = true;
                    }));
                }

                _bbxDetected = false;
            }

            if (_oryxDetected)
            {
                // Same pattern as the block above, with its own setting and dismissed flag.
                if (_settings.CameraSelectionControlPersistentSettings.ShowOryxInfo && _oryxDialogDismissed)
                {
                    _oryxDialogDismissed = false;

                    Application.Current.Dispatcher.Invoke((Action)(() =>
                    {
                        OryxInfoWindow oryxReleaseNote = new OryxInfoWindow();
                        oryxReleaseNote.ShowDialog();
                        _oryxDialogDismissed = true;
                    }));
                }

                _oryxDetected = false;
            }

            if (_fireflyDLDetected)
            {
                // Same pattern again, for the flag set when the model name contains both checked
                // substrings.
                if (_settings.CameraSelectionControlPersistentSettings.ShowFireflyDLInfo && _fireflyDLDialogDismissed)
                {
                    _fireflyDLDialogDismissed = false;

                    Application.Current.Dispatcher.Invoke((Action)(() =>
                    {
                        FireflyDLInfoWindow fireflyReleaseNote = new FireflyDLInfoWindow();
                        fireflyReleaseNote.ShowDialog();
                        _fireflyDLDialogDismissed = true;
                    }));
                }

                _fireflyDLDetected = false;
            }

            if (_highLinkSpeedCameraDetected)
            {
                // Same pattern for the link-speed flag that worker_DoWork sets for GigE cameras.
                if (_settings.CameraSelectionControlPersistentSettings.ShowHighLinkSpeedInfo && _highLinkSpeedDialogDismissed)
                {
                    _highLinkSpeedDialogDismissed = false;

                    Application.Current.Dispatcher.Invoke((Action)(() =>
                    {
                        HighLinkSpeedInfoWindow highLinkSpeedReleaseNote = new HighLinkSpeedInfoWindow();
                        highLinkSpeedReleaseNote.ShowDialog();
                        _highLinkSpeedDialogDismissed = true;
                    }));
                }

                _highLinkSpeedCameraDetected = false;
            }
        }

        private void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Update the message for firmware updating progress with the camera first, then move to refresh camera list.
            try
            {
                if (_updateInProgress)
                {
                    // During the reboot wait the worker reports 0 to 15; at 3 the text ends with a
                    // countdown value of 12. The first report at or above 15 switches the text and
                    // ends the update state.
                    if (e.ProgressPercentage < 15)
                    {
                        _message.Text = (_firmwareUpdateMessage + (System.Environment.NewLine + System.Environment.NewLine + "Waiting 15 seconds to let device finish reboot..." +
                            (15 - e.ProgressPercentage)).ToString());
                    }
                    else
                    {
                        _message.Text = "Please wait...scanning for devices";
                        // Going through the property also turns the scrollbars back on.
                        IsFirmwareUpdateInProgress = false;
                    }
                }
                else
                {
                    // Outside firmware updates each progress report just resets the scanning text.
                    _message.Text = "Please wait...scanning for devices";
                }

            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
            // Reports that carry a DeviceRecord are adapters coming from the worker; they are
            // added to the adapter list here so that the list is changed only on the UI thread,
            // and a record already present is not added twice.
            DeviceRecord record = e.UserState as DeviceRecord;
            if (record != null && _adapterList != null && !_adapterList.Contains(record))
            {
                _adapterList.Add(record);
            }
        }

        /// <summary>
        /// This is the background method for enumerating the cameras.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            //delta time holders to see how long specific operations are taking
            BackgroundWorker worker = (BackgroundWorker)sender;
            // The system arrives as the worker argument; null, as after a failed constructor,
            // skips interface enumeration entirely.
            ManagedSystem system = e.Argument as ManagedSystem;
            // The first report carries no record and only sets the scanning message.
            worker.ReportProgress(0);
            DateTime timeStamp;
            TimeSpan timeStampDiff;

            // Give the device time to reboot after a firmware update
            if (_updateInProgress)
            {
                // After a firmware update the worker sleeps 16 seconds, reporting 0 through 15, so
                // the device can reboot before it is enumerated.
                for (int second = 0; second < 16; second++)
                {
                    Thread.Sleep(1000);
                    worker.ReportProgress(second);
                }
            }

            // Reset before enumeration, so the completion handler sees only this run's result.
            _camerasDetected = false;
            timeProfilingResult.Clear();
            timeStamp = DateTime.Now;
            timeStampDiff = DateTime.Now - timeStamp;

            // Use whole list for forcing IP on the device
            if (system != null)
            {
                // The interface list is kept in a field because the completion handler reports its
                // count.
                _interfaceList = system.GetInterfaces();
                _interfaceCount = _interfaceList.Count;
            }
            timeProfilingResult.AppendLine(string.Format("Get Interfaces() took {0} ms", timeStampDiff.TotalMilliseconds));
            log.Debug(string.Format("Obtaining interface list took {0} ms", timeStampDiff.TotalMilliseconds));
            
            // Adapters are collected here and sent to the UI thread only after the pass loop ends,
            // because a repeated pass throws away the adapters of the pass before.
            List<DeviceRecord> removeList = new List<DeviceRecord>(); // this holds the adapters to be reported once enumeration is done

            // Pass counter for the search loop: it is incremented before the test, so passes 1 to
            // 7 may repeat and the eighth always stops.
            uint count = 0;
            // Reset once per enumeration, not per pass, so a repeated pass adds its incompatible
            // devices on top of the count from earlier passes.
            totalNumberOfIncompatibleDevices = 0;
            bool foundAllCamerasToFindBySearching = false;
            // Normally runs one pass. After a force IP, _searchForCamerasUponRefresh makes it
            // repeat until every recorded DeviceID has been seen again or eight passes have run.
            do
            {
                // Each pass builds new root and system records, so records from a discarded pass
                // are no longer attached to the tree.
                _rootAdapter = new DeviceRecord("System", "", "", true, null){ IsAdapter = true, IsSystem=false, ShowMultiDeviceSelect=MultiDeviceSelect };
                _rootSystem = new DeviceRecord("System", "", "", false, _rootAdapter) { IsAdapter = false, IsSystem = true, SystemObject = system, ShowMultiDeviceSelect = MultiDeviceSelect };

                // A null interface list adds nothing; with no search pending, the while condition
                // then ends the loop.
                if (_interfaceList == null)
                {
                    //do nothing
                    //necessary to support non Gige capable platforms					
                }
                else
                {
                    // Iterate through interfaces to add interfaces and cameras                    
                    foreach (IManagedInterface iface in _interfaceList)
                    {
                        // Starts from an empty list so that a failing GetCameras leaves zero
                        // cameras and the interface is handled as empty.
                        ManagedCameraList cameras = new ManagedCameraList();
                        DateTime cameraEnumerationAndInitTS = DateTime.Now;
                        try
                        {
                            // Querying an interface can throw when unsupported hardware is
                            // attached; the failure is logged and the interface may still be
                            // shown.
                            cameras = iface.GetCameras();
                        }
                        catch (Exception ex)
                        {
                            log.Error(string.Format("There was a problem querying interface {0}. Make sure no unsupported devices are connected "
                                + "to this interface", iface.ToString()),ex);
                        }

                        // Invalidate TLNode of interface
                        iface.GetTLNodeMap().InvalidateNodes();

                        TimeSpan cameraEnumerationAndInitTSDiff = DateTime.Now - cameraEnumerationAndInitTS;

                        //hide service cameras unless
                        //this interface contains something or the xml specific
                        //setting is turned on.
                        bool serviceCameraVisibility = false;
                        // An interface whose incompatible-device selector is writable counts as
                        // able to show service devices, and that keeps it visible even with no
                        // cameras.
                        try
                        {
                            INodeMap nodeMap = iface.GetTLNodeMap();
                            Integer incDevCount = nodeMap.GetNode<Integer>("IncompatibleDeviceSelector");

                            if (incDevCount != null && incDevCount.IsWritable)
                            {
                                serviceCameraVisibility = true;
                            }
                        }
                        catch (Exception) { }


                        // An interface is dropped only when it has no cameras, cannot show service
                        // devices and all-adapter display is off.
                        if ((cameras.Count == 0) && (serviceCameraVisibility == false) && (_displayAllAdapters == false))
                        {
                            // Skip interface if empty
                            continue;
                        }

                        // Any kept interface counts as a detection, even one shown only because of
                        // the display-all setting.
                        _camerasDetected = true;
                        
                        // Update interface information
                        INodeMap interfaceNodeMap = iface.GetTLNodeMap();
                        // The second argument tells DeviceInformation whether the interface has
                        // cameras.
                        DeviceInformation interfaceInfo = new DeviceInformation(interfaceNodeMap, (cameras.Count > 0));
                        // This check will miss attempts to write, but prevents deadlock when we try to shutdown the program while refreshing.
                        if (System.Threading.Monitor.TryEnter(timeProfilingResult, 30))
                        {
                            // We're confidently able to write to the results.
                            timeProfilingResult.AppendLine(string.Format("Scanning {0} took {1} ms", interfaceInfo.InterfaceDisplayName, cameraEnumerationAndInitTSDiff.TotalMilliseconds));
                            // The TryEnter wait is 30 ms; if the lock is not taken within that
                            // time, this line is skipped for the interface.
                            log.Debug(string.Format("Scanning {0} took {1} ms", interfaceInfo.InterfaceDisplayName, cameraEnumerationAndInitTSDiff.TotalMilliseconds));
                            System.Threading.Monitor.Exit(timeProfilingResult);
                        }

                        // The adapter record is parented to _rootSystem and keeps its interface so
                        // that later menu actions can reach the interface node map.
                        DeviceRecord adapter = new DeviceRecord(interfaceInfo.InterfaceDisplayName, "", "", true, _rootSystem)
                        {
                            AdapterInterface = iface,
                            InterfaceID = interfaceInfo.InterfaceID,
                            IsAdapter = true,
                            ShowMultiDeviceSelect = MultiDeviceSelect
                        };

                        // Only GigE Vision interfaces get address, filter-driver, IP-conflict and
                        // discovery fields; cameras under the adapter copy the filter-driver and
                        // conflict values.
                        if (interfaceInfo.InterfaceType.Equals(InterfaceTypeEnum.GEV_Interface))
                        {
                            adapter.IsGigE = true;
                            adapter.IPAddress = interfaceInfo.GevInterfaceSubnetIPAddress;
                            adapter.SubnetMask = interfaceInfo.GevInterfaceSubnetMask;
                            adapter.MacAddress = interfaceInfo.GevInterfaceMacAddress;
                            adapter.IsVALVOBEXFilterDriverEnabled = interfaceInfo.VALVOBEXFilterDriverStatus;
                            adapter.IsZenritroGigeVisionFilterDriverEnabled = interfaceInfo.ZenritroGigeVisionFilterDriverStatus;
                            // Each optional node is read only when it exists and is readable;
                            // otherwise the record keeps its default.
                            IBool isIPConflictFlag = interfaceNodeMap.GetNode<IBool>("GevInterfaceIsIPConflict");
                            if ((isIPConflictFlag != null) && isIPConflictFlag.IsReadable)
                            {
                                adapter.AdapterIPConflict = isIPConflictFlag.Value;
                            }

                            IBool discoverableFlag = interfaceNodeMap.GetNode<IBool>("GevDeviceDiscoveryEnabled");
                            if ((discoverableFlag != null) && discoverableFlag.IsReadable)
                            {
                                adapter.IsDiscoverEnabled = discoverableFlag.Value;
                            }
                        }
                        else if(interfaceInfo.InterfaceType.Equals(InterfaceTypeEnum.U3V_Interface))
                        {
                            // USB3 Vision interfaces are only flagged; other interface types get
                            // neither flag.
                            adapter.IsUSB = true;
                        }

                        #region Incompatible Enumeration
                        //Find all the incompatible cameras
                        try
                        {
                            // Incompatible devices are read by writing an index into
                            // IncompatibleDeviceSelector and then reading the ID and model nodes,
                            // which then describe that index; both the count and the selector must
                            // be usable.
                            INodeMap interfaceNodes = interfaceNodeMap;
                            Integer numberIncDevices = interfaceNodes.GetNode<Integer>("IncompatibleDeviceCount");
                            Integer enumerationIndexIncDevices = interfaceNodes.GetNode<Integer>("IncompatibleDeviceSelector");
                            if ((numberIncDevices != null) && numberIncDevices.IsReadable && enumerationIndexIncDevices != null && enumerationIndexIncDevices.IsWritable)
                            {
                                // For a count of 3 the loop writes 0, 1 and 2 to the selector; a
                                // failure at one index is logged and the next index is tried.
                                for (int i = 0; i < numberIncDevices.Value; i++)
                                {
                                    try
                                    {
                                        enumerationIndexIncDevices.Value = i;
                                        StringReg incCamDeviceIDTmp = interfaceNodes.GetNode<StringReg>("IncompatibleDeviceID");
                                        StringReg incCamDeviceModelName = interfaceNodes.GetNode<StringReg>("IncompatibleDeviceModelName");
                                        // Only entries with readable ID and model become records
                                        // and are counted as incompatible.
                                        if (incCamDeviceIDTmp != null && incCamDeviceIDTmp.IsReadable && incCamDeviceModelName != null && incCamDeviceModelName.IsReadable)
                                        {
                                            // Incompatible records have no camera object and keep
                                            // the interface node map instead, with the adapter's
                                            // bus type and filter-driver flags copied onto them.
                                            DeviceRecord iCamera = new DeviceRecord(incCamDeviceModelName.Value, incCamDeviceIDTmp.Value, "", false, adapter)
                                            {
                                                AdapterInterface = iface,
                                                TLNodeMap = interfaceNodes,
                                                CameraObject = null,
                                                IsGigE = adapter.IsGigE,
                                                IsUSB = adapter.IsUSB,
                                                IsVALVOBEXFilterDriverEnabled = adapter.IsVALVOBEXFilterDriverEnabled,
                                                IsZenritroGigeVisionFilterDriverEnabled = adapter.IsZenritroGigeVisionFilterDriverEnabled,
                                                ShowMultiDeviceSelect = MultiDeviceSelect
                                            };
                                            try
                                            {
                                                if (iCamera.IsGigE)
                                                {
                                                    iCamera.IsGigECamera = true;
                                                    Integer cameraIPAddress = interfaceNodes.GetNode<Integer>("IncompatibleGevDeviceIPAddress");
                                                    if ((cameraIPAddress != null) && cameraIPAddress.IsReadable)
                                                    {
                                                        if (System.BitConverter.IsLittleEndian)
                                                        {
                                                            byte[] temp1 = BitConverter.GetBytes((uint)cameraIPAddress.Value);
                                                            Array.Reverse(temp1);
                                                            iCamera.IPAddress = String.Join(".", temp1.Select(n => n.ToString()));
                                                        }
                                                        else
                                                        {
                                                            iCamera.IPAddress = (new IPAddress(BitConverter.GetBytes(cameraIPAddress.Value))).ToString();
                                                        }
                                                    }
                                                    else iCamera.IPAddress = "N/A";

                                                    Integer cameraSubnetMask = interfaceNodes.GetNode<Integer>("IncompatibleGevDeviceSubnetMask");
                                                    if ((cameraSubnetMask != null) && cameraSubnetMask.IsReadable)
                                                    {
                                                        if (System.BitConverter.IsLittleEndian)
                                                        {
                                                            byte[] temp1 = System.BitConverter.GetBytes((uint)cameraSubnetMask.Value);
                                                            Array.Reverse(temp1);
                                                            iCamera.SubnetMask = String.Join(".", temp1.Select(n => n.ToString()));
                                                        }
                                                        else
                                                        {
                                                            iCamera.SubnetMask = (new IPAddress(System.BitConverter.GetBytes(cameraSubnetMask.Value))).ToString();
                                                        }
                                                    }

                                                    Integer cameraMACAddr = interfaceNodes.GetNode<Integer>("IncompatibleGevDeviceMACAddress");
                                                    if ((cameraMACAddr != null) && cameraMACAddr.IsReadable)
                                                    {
                                                        // The 48-bit MAC integer is turned into text by the
                                                        // utility helper.
                                                        iCamera.MacAddress = UtilityClass.LongToMacAddressString(cameraMACAddr.Value);
                                                    }
                                                    try
                                                    {
                                                        IPAddress camIP = IPAddress.Parse(iCamera.IPAddress);
                                                        IPAddress adapterIP = IPAddress.Parse(adapter.IPAddress);
                                                        IPAddress adapterSubnetMask = IPAddress.Parse(adapter.SubnetMask);
                                                        IPAddress cameraNetwork = GetNetworkAddress(camIP, adapterSubnetMask);
                                                        IPAddress adapterNetwork = GetNetworkAddress(adapterIP, adapterSubnetMask);
                                                        if (!cameraNetwork.Equals(adapterNetwork))
                                                        {
                                                            iCamera.BadSubnet = true;
                                                        }
                                                        else
                                                        {
                                                            iCamera.BadSubnet = false;
                                                        }
                                                    }
                                                    catch (Exception ex)
                                                    {
                                                        log.Debug(ex);
                                                    }
                                                }
                                                else
                                                {
                                                    // Incompatible devices on non-GigE interfaces are
                                                    // shown as USB cameras.
                                                    iCamera.IsUSBCamera = true;
                                                }

                                            }
                                            catch (Exception ex)
                                            {
                                                log.Debug(ex);
                                            }

                                            // An entry is treated as an updater only when its
                                            // subnet is good and its model text is exactly
                                            // "Updater".
                                            if (!iCamera.BadSubnet)
                                            {

                                                if (iCamera.Model == "Updater")
                                                {
                                                    iCamera.IsUpdater = true;
                                                }
                                            }
                                            // Every record reaching here is flagged incompatible,
                                            // which stops left-click selection in
                                            // DeviceTreeView_MouseLeftButtonDown.
                                            iCamera.IsIncompatible = true;
                                            totalNumberOfIncompatibleDevices++;
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        log.Debug(string.Format("{0} - Problem enumerating incompatible device at index {1}.", interfaceInfo.InterfaceDisplayName, i),ex);
                                    }

                                } 
                            }
                        }
                        catch (Exception ex)
                        {
                            log.Debug("Problem querying incompatible device.", ex);
                        }
                        #endregion

                        // Update camera information
                        if (cameras.Count > 0)
                        {
                            // Each camera is read from its transport-layer node map; an exception
                            // for one camera is logged and the others are still enumerated.
                            foreach (IManagedCamera cam in cameras)
                            {
                                try
                                {
                                    INodeMap nodeMap = cam.GetTLDeviceNodeMap();
                                    DeviceInformation info = new DeviceInformation(nodeMap);
                                    String camDeviceID = info.DeviceID;
                                    // A camera that force IP moved is taken off the search list;
                                    // finding the last one ends the pass loop after the current
                                    // pass.
                                    if (_deviceIDsToSearch.Exists(id => id == camDeviceID))
                                    {
                                        _deviceIDsToSearch.Remove(camDeviceID);
                                        foundAllCamerasToFindBySearching = !_deviceIDsToSearch.Any();
                                    }
                                    // Compatible camera records get their interface, the interface
                                    // display name and the firmware version; CameraObject is set
                                    // only after every check below has passed.
                                    DeviceRecord camera = new DeviceRecord(info.DeviceModelName, info.DeviceSerialNumber, "", false, adapter)
                                    {
                                        AdapterInterface = iface,
                                        InterfaceName = interfaceInfo.InterfaceDisplayName,
                                        FirmwareVersion = info.DeviceFirmwareVersion,
                                        ShowMultiDeviceSelect = MultiDeviceSelect
                                    };

                                    if (info.DeviceTLType == DeviceTypeEnum.GigEVision)
                                    {
                                        camera.IsGigECamera = true;
                                        camera.IPAddress = info.GevDeviceIPAddress;
                                        camera.SubnetMask = info.GevDeviceSubnetMask;
                                        camera.MacAddress = info.GecDeviceMacAddress;
                                        camera.IsVALVOBEXFilterDriverEnabled = adapter.IsVALVOBEXFilterDriverEnabled;
                                        camera.IsZenritroGigeVisionFilterDriverEnabled = adapter.IsZenritroGigeVisionFilterDriverEnabled;
                                        camera.AdapterIPConflict = adapter.AdapterIPConflict;
                                        // The transport layer's wrong-subnet flag is ORed in, so
                                        // it can set BadSubnet but never clears it.
                                        IBool badSubnetFlag = nodeMap.GetNode<IBool>("GevDeviceIsWrongSubnet");
                                        if ((badSubnetFlag != null) && badSubnetFlag.IsReadable)
                                        {
                                            camera.BadSubnet = camera.BadSubnet | badSubnetFlag.Value;
                                        }

                                        // The stream mode is read only for cameras on a good
                                        // subnet; bad-subnet cameras keep both mode flags false.
                                        if (camera.BadSubnet == false)
                                        {
                                            try
                                            {
                                                var streamNodeMap = cam.GetTLStreamNodeMap();
                                                Enumeration stream = streamNodeMap.GetNode<Enumeration>("StreamMode");
                                                if (stream != null && stream.IsWritable)
                                                {
                                                    // Compares the node's string form; a writable mode
                                                    // matching neither name leaves both flags false,
                                                    // which the start/stop check then refuses for GigE
                                                    // cameras.
                                                    if (stream.ToString().Equals("LWF"))
                                                    {
                                                        camera.IsStreamModeLWF = true;
                                                    }
                                                    else if (stream.ToString().Equals("ZenritroGigeVision"))
                                                    {
                                                        camera.IsStreamModeZenritroGigeVision = true;
                                                    }
                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                                log.Debug(ex);
                                            }
                                        }

                                        try
                                        {
                                            // The link speed is stored as text so that sorting and
                                            // the high-speed check below can use it; an unreadable
                                            // node leaves it unset.
                                            IInteger deviceLS = nodeMap.GetNode<IInteger>("DeviceLinkSpeed");
                                            if ((deviceLS != null) && deviceLS.IsReadable)
                                            {
                                                camera.LinkSpeed = deviceLS.Value.ToString();
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            log.Debug(ex);
                                        }

                                        // The interface's receive link speed is copied onto the
                                        // camera for GetInterfaceLinkSpeedFromCamera to return.
                                        Integer intLSObj = interfaceNodeMap.GetNode<Integer>("GevInterfaceReceiveLinkSpeed");
                                        if ((intLSObj != null) && intLSObj.IsReadable)
                                        {
                                            camera.InterfaceReceiveLinkSpeed = intLSObj.Value;
                                        }
                                    }
                                    else
                                    {
                                        camera.IsUSBCamera = true;
                                        try 
                                        { 
                                            // USB cameras take their link speed from the
                                            // current-speed enumeration's value, stored as text.
                                            IEnum deviceUSBSpeed = nodeMap.GetNode<IEnum>("DeviceCurrentSpeed");
                                            if ((deviceUSBSpeed != null) && deviceUSBSpeed.IsReadable)
                                            {
                                                camera.LinkSpeed = deviceUSBSpeed.Value.ToString();
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            log.Debug(ex);
                                        }
                                    }

                                    // Check if device is an updater (firmware < 4.21.0.   Deprecated.
                                    IBool tlUpdaterFlag = nodeMap.GetNode<IBool>("DeviceIsUpdater");
                                    // The transport-layer updater flag can only set IsUpdater; it
                                    // never clears it.
                                    if ((tlUpdaterFlag != null) && tlUpdaterFlag.IsReadable)
                                    {
                                        if (tlUpdaterFlag.Value == true)
                                        {
                                            camera.IsUpdater = true;
                                        }
                                    }

                                    // Sets a device as an updater if it's on 4.21.0.x for the purpose of update firmware.
                                    IInteger BootloaderVer = nodeMap.GetNode<IInteger>("DeviceBootloaderVersion");
                                    if ((BootloaderVer != null) && BootloaderVer.IsReadable)
                                    {
                                        // A bootloader version of 0 marks the record as running
                                        // the updater application image; any other readable value
                                        // clears the mark.
                                        if (BootloaderVer.Value == 0)
                                        {
                                            camera.IsUpdaterAppImage = true;
                                        }
                                        else
                                        {
                                            camera.IsUpdaterAppImage = false;
                                        }
                                    }

                                    IBool U3VProtocol = nodeMap.GetNode<IBool>("DeviceU3VProtocol");
                                    // USB3 Vision protocol support is checked only for cameras
                                    // that are not updaters; a readable false marks the camera
                                    // incompatible.
                                    if ((U3VProtocol != null) && !camera.IsUpdater && U3VProtocol.IsReadable)
                                    {
                                        if (U3VProtocol.Value == false)
                                        {
                                            camera.IsIncompatible = true;
                                        }
                                    }

                                    camera.CameraObject = cam;
                                    // The camera is added to the shared list from this background
                                    // thread while the UI thread waits for the enumeration to
                                    // finish.
                                    _cameraList.Add(camera);
                                    Notice(log, string.Format("\"{1}{0}\" has been detected on \"{2}\".",
                                        (string.IsNullOrEmpty(camera.Serial) ? "" : string.Format(" [SN:{0}]", camera.Serial)),
                                        camera.Model, camera.parent.Model));

                                    // Detection flags are ORed across cameras and passes; the
                                    // model-name checks are case-insensitive because both sides
                                    // are upper-cased.
                                    _bbxDetected |= (camera.Model.ToUpper().Contains("BX"));
                                    _oryxDetected |= (camera.Model.ToUpper().Contains("ORYX"));
                                    _fireflyDLDetected |= (camera.Model.ToUpper().Contains("FFY") && camera.Model.ToUpper().Contains("DL"));
                                    long linkSpeed;
                                    // Non-numeric link-speed text is skipped. Only GigE cameras
                                    // whose parsed value is above 125000000 set the high-speed
                                    // flag.
                                    if (long.TryParse(camera.LinkSpeed, out linkSpeed))
                                    {
                                        _highLinkSpeedCameraDetected |= (camera.IsGigECamera && (linkSpeed > 125000000));
                                    }
                                }
                                catch (SpinnakerException se)
                                {
                                    log.Error(string.Format("Error enumerating device on {0}: {1}", adapter.Model, se.Message));
                                }
                                catch (Exception se)
                                {
                                    log.Error(string.Format("Error enumerating device on {0}: {1}", adapter.Model, se.Message));
                                }
                            }
                        }

                        // Add adapter after we enumerate all cameras on it and all cameras are assigned the same parent
                        if (adapter != null)
                        {
                            // adapter is always non-null here, so every kept interface is queued
                            // for reporting.
                            removeList.Add(adapter);
                        }
                    }//for each interface
                    // The pass loop stops on its eighth pass, when all searched IDs were found, or
                    // when no search was asked for, and the search flag is cleared on the way out.
                    if (++count > 7 || foundAllCamerasToFindBySearching || !_searchForCamerasUponRefresh)
                    {
                        _searchForCamerasUponRefresh = false;
                        break;
                    }
                    else
                    {
                        // For another pass, the adapters and cameras found so far are discarded
                        // and enumeration starts again.
                        removeList.Clear();
                        _cameraList.Clear();
                    }
                }
            }
            while (_searchForCamerasUponRefresh);

            // Each adapter is sent to the UI thread through a progress report, where
            // worker_ProgressChanged adds it to the adapter list.
            foreach (DeviceRecord item in removeList)
            {
                // Report each adapter to the UI thread
                worker.ReportProgress(0, item);
            }

            // Perform a scan for unknown 3rd party devices
            DateTime scanForU3VDevicesBeforeTimeStamp = DateTime.Now;
            // Looks for USB3 Vision cameras bound to another driver, using the driver control that
            // RefreshCameraList created for this enumeration.
            Dictionary<string, DeviceElement> cameraIdDeviceMap = _devDriverControl.FindU3VCamerasWith3rdPartyDriver();
            TimeSpan scanForU3VDevicesTimeStamp = DateTime.Now - scanForU3VDevicesBeforeTimeStamp;
            timeProfilingResult.AppendLine(string.Format("Scanning for 3rd party devices took: {0}ms", scanForU3VDevicesTimeStamp.TotalMilliseconds));
            log.Debug(string.Format("Scanning for 3rd party devices took: {0}ms", scanForU3VDevicesTimeStamp.TotalMilliseconds));
            // Any third-party device counts as a detection, so the tree is shown even when
            // Spinnaker found nothing.
            if (cameraIdDeviceMap.Count > 0)
            {
                _camerasDetected = true;

                // Add all third party cameras
                List<DeviceElement> orphanedDevices = new List<DeviceElement>();
                foreach (KeyValuePair<string, DeviceElement> kvp in cameraIdDeviceMap)
                {
                    bool bIsOrphaned = false;
                    // An empty parent ID means no parent is known, and the device goes straight to
                    // the orphaned list.
                    string parentAdapterID = _devDriverControl.FindParentAdapterID(kvp.Key);
                    // If we have a parent Adapter...
                    if (parentAdapterID.Length > 0)
                    {
                        // ...Find it in our list of Spinnaker adapter objects...
                        foreach (DeviceRecord parentDeviceRecord in _adapterList)
                        {
                            // Only USB adapters are candidates for a third-party device's parent.
                            if(parentDeviceRecord.IsUSBAdapter == false)
                            {
                                continue;
                            }
                            INodeMap nodeMap = parentDeviceRecord.AdapterInterface.GetTLNodeMap();
                            // A match is a case-insensitive substring test of the Spinnaker
                            // interface ID inside the parent ID from the driver scan.
                            DeviceInformation interfaceInfo = new DeviceInformation(nodeMap);
                            // And If our children's Parent Adapter ID matches our list of Spinnaker Adapters
                            if (parentAdapterID.ToLower().Contains(interfaceInfo.InterfaceID.ToLower()))
                            {
                                // Add as a 3rd party camera in the Spinnaker list, and denote the 3rd party status.
                                bIsOrphaned = true;
                                // The third-party record is built with the matching adapter as its
                                // parent and keeps the driver-scan element for a later driver
                                // switch; bIsOrphaned is set here when a parent was found.
                                DeviceRecord thirdPartyCamera = new DeviceRecord(kvp.Value.device.Name, "", "", false, parentDeviceRecord);
                                
                                Notice(log, string.Format("3rd-party device \"{0}\" has been detected.", kvp.Value.device.Name));
                                thirdPartyCamera.IsUSBCamera = true;
                                thirdPartyCamera.WrongDriver = true;
                                thirdPartyCamera.DeviceElementObject = kvp.Value;
                                break;
                            }
                        }
                    }
                    // Entries whose flag stayed false, because no parent ID was found or no USB
                    // adapter matched, are grouped under one synthetic adapter.
                    if (!bIsOrphaned)
                    {
                        orphanedDevices.Add(kvp.Value);
                    }
                }

                // Add an adapter as 3rd party to the Tree if we found dev elements which do not match our adapter objects.
                if (orphanedDevices.Count > 0)
                {
                    // The synthetic adapter has no interface object, so interface actions such as
                    // properties or force IP return early for it.
                    DeviceRecord adapter = new DeviceRecord("Unknown U3V Devices", "", "", true, _rootSystem) 
                        { IsAdapter = true, IsUSB = true };

                    foreach (DeviceElement device in orphanedDevices)
                    {
                        DeviceRecord thirdPartyCamera = new DeviceRecord(device.device.Name, "", "", false, adapter);
                        Notice(log, string.Format("Unknown U3V devices \"{0}\" has been detected.", device.device.Name));
                        thirdPartyCamera.WrongDriver = true;
                        thirdPartyCamera.IsUSB = true;
                        thirdPartyCamera.DeviceElementObject = device;
                    }

                    // The synthetic adapter is reported like the real ones so the UI thread adds
                    // it to the adapter list.
                    worker.ReportProgress(0, adapter);
                }
            }
        }//private void worker_doWork

        private NetworkInterface IdentifyNetworkInterface(NetworkInterface[] adapters, DeviceInformation interfaceInfo)
        {
            // A missing adapter array, missing information or empty MAC gives null, and the caller
            // then passes null to the network control.
            if ((adapters == null) || (interfaceInfo == null) || (String.IsNullOrEmpty(interfaceInfo.GevInterfaceMacAddress)))
            {
                return null;
            }

            // Separators are removed and letters upper-cased so "00:11:22:aa:bb:cc" becomes
            // "001122AABBCC", the separator-free form that PhysicalAddress.ToString produces.
            string interfaceMacAddress = interfaceInfo.GevInterfaceMacAddress.Replace(":", "").Replace("-", "").ToUpperInvariant();
            foreach (var adapter in adapters)
            {
                string candidateMacAddress = adapter.GetPhysicalAddress().ToString().ToUpperInvariant();
                if (candidateMacAddress == interfaceMacAddress)
                {
                    return adapter;
                }
            }
            return null;
        }

        #endregion

        #region Treeview Control Events
        private void Menu_Copy_Click(object sender, RoutedEventArgs e)
        {
            // Logged before the selection checks, so a copy click on an empty row is still
            // recorded.
            AnalyticsLogUserAction("Copy Device Properties");

            DeviceRecord device;
            try
            {
                device = (DeviceRecord)DeviceTreeView.SelectedItem;
            }
            catch
            {
                return;
            }
            // Rows without a camera or interface object cannot be copied.
            if (device == null || (device.CameraObject == null && device.AdapterInterface == null))
            {
                return;
            }

            DevicePropertyWindow window = null;
            if (device.IsAdapter)
            {
                // The property window is built only for its ToString text and is never shown.
                window = new DevicePropertyWindow(device.AdapterInterface.GetTLNodeMap(), false);
            }
            else
            {
                INodeMap nodeMap = device.CameraObject.GetTLDeviceNodeMap();
                // Invalidating first makes the copied values come from the device, not from values
                // cached in the node map.
                nodeMap.InvalidateNodes();
                window = new DevicePropertyWindow(nodeMap,true);
            }

            try
            {
                // Clipboard access can fail when another process holds the clipboard; the failure
                // is logged and shown.
                Clipboard.SetText(window.ToString());
            }
            catch (Exception ex)
            {
                log.Error("Error copying text to clipboard.",ex);
                // The original exception is logged, then shown in a message box.
                MessageBox.Show(string.Format("Error copying text to clipboard. {0}", ex.Message));
            }

        }

        private void MenuItemGigEConfigCmd_Click(object sender, RoutedEventArgs e)
        {
            AnalyticsLogUserAction("IP Config");
        }

        private void MenuItemSaveCameraConfig_Click(object sender, RoutedEventArgs e)
        {
            AnalyticsLogUserAction("Camera Config Save");
        }

        private void Menu_Property_Click(object sender, RoutedEventArgs e)
        {
            // Same selection rules as Menu_Copy_Click, but the window is shown without a modal
            // wait.
            AnalyticsLogUserAction("Display Device Properties");

            DeviceRecord device;
            try
            {
                device = (DeviceRecord)DeviceTreeView.SelectedItem;
            }
            catch
            {
                return;
            }
            if (device == null || (device.CameraObject == null && device.AdapterInterface == null))
            {
                return;
            }

            if (device.IsAdapter)
            {
                DevicePropertyWindow window = new DevicePropertyWindow(device.AdapterInterface.GetTLNodeMap(), false);
                // The window is placed a third of the way across the control, using the control's
                // top-left corner in screen coordinates.
                Point pointBasedOnMainWindow = this.PointToScreen(new Point(0, 0));
                window.Left = pointBasedOnMainWindow.X + (this.ActualWidth / 3);
                window.Top = pointBasedOnMainWindow.Y - window.ActualHeight;
                window.Show();
            }
            else
            {
                INodeMap nodeMap = device.CameraObject.GetTLDeviceNodeMap();
                nodeMap.InvalidateNodes();
                DevicePropertyWindow window = new DevicePropertyWindow(nodeMap, true);
                Point pointBasedOnMainWindow = this.PointToScreen(new Point(0, 0));
                window.Left = pointBasedOnMainWindow.X + (this.ActualWidth / 3);
                window.Top = pointBasedOnMainWindow.Y - window.ActualHeight;
                window.Show();
            }
        }

        private void TreeViewItem_MouseRightButtonDown(object sender, MouseEventArgs e)
        {
            TreeViewItem myTreeViewItem = sender as TreeViewItem;
            if (myTreeViewItem != null)
            {
                // The selection-changed handler is detached while the item takes focus so the
                // right click selects the row without running UpdateTooltips; CurrentSelectedItem
                // is not set by a right click.
                DeviceTreeView.SelectedItemChanged -= new RoutedPropertyChangedEventHandler<object>(DeviceTreeView_SelectedItemChanged);
                myTreeViewItem.Focus();
                DeviceTreeView.SelectedItemChanged += new RoutedPropertyChangedEventHandler<object>(DeviceTreeView_SelectedItemChanged);
                e.Handled = true;
            }
        }

        private void DeviceTreeView_MouseLeftButtonDown(object sender, MouseEventArgs e)
        {
            DeviceRecord record;

            try
            {
                // Tooltips are refreshed from the tree's selection before anything else is
                // checked.
                record = (DeviceRecord)DeviceTreeView.SelectedItem;
                UpdateTooltips();
            }
            catch (Exception ex)
            {
                log.Debug(ex);
                return;
            }

            if (record == null)
            {
                return;
            }

            // Do not select deviceRecord if it's in error or is in the process of saving persistent IP      
            if (record.IsIncompatible || record.SavePersistentInProgress)
            {
                return;
            }

            // The selection is set by hand because, as noted below, selection-change binding does
            // not catch adapter rows.
            try
            {

                // Manually set CurrentSelectedItem because it will not capture TreeViewItems of parent Adapters
                CurrentSelectedItem = (DeviceRecord)DeviceTreeView.SelectedItem;

                // For scripting support:
                toolbarAdapterMenuItem.DataContext = CurrentSelectedItem;
            }
            catch (Exception ex)
            {
                log.Debug(ex);
            }

        }

        private void DeviceTreeView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            DeviceRecord record;

            try
            {
                record = (DeviceRecord)DeviceTreeView.SelectedItem;
            }
            catch (Exception ex)
            {
                log.Debug(ex);
                return;
            }

            if (record == null)
            {
                return;
            }

            // Placeholder and third-party rows cannot be opened.
            if (record.CameraObject == null && record.AdapterInterface == null)
            {
                return;
            }

            // Rows that show a warning cannot be opened.
            if(record.ShowWarning)
            {
                return;
            }

            if (this.OnDeviceDoubleClicked != null)
            {
                // Unlike the other device events, these arguments carry no system fields, and
                // IsCamera is true for anything that is not an adapter.
                CameraSelectionWindow.DeviceEventArgs args = new CameraSelectionWindow.DeviceEventArgs()
                {
                    IsCamera = !record.IsAdapter,
                    Interface = record.AdapterInterface,
                    Camera = record.CameraObject
                };

                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        Mouse.OverrideCursor = Cursors.Wait;
                        this.OnDeviceDoubleClicked(this, args);
                    }
                    catch (Exception ex)
                    {
                        log.Error("Problem executing double click event.", ex);
                    }
                    finally
                    {
                        Mouse.OverrideCursor = null;
                    }
                }));

                // When calling the check below, make sure this block DOES NOT delete the camera
                _skipNextSingleClick = true;
                // The flag makes the CurrentSelectedItem setter ignore assignments until the 300
                // ms timer clears it.
                _skipNextSingleClickTimer.Start();

                // Marking the event handled stops it from reaching parent elements.
                e.Handled = true;
            }
        }

        private void DeviceTreeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Marked handled so the change does not bubble further; the selection itself is taken
            // from mouse clicks, not from this event.
            UpdateTooltips();
            e.Handled = true;
        }

        #region Tree Context Menu

        private void MenuItemBadSubnet_Click_Device(object sender, RoutedEventArgs e)
        {
            AnalyticsLogUserAction("Menu Item Bad Subnet");

            // The cast throws if the selection is not a DeviceRecord. The save-as-persistent
            // argument is false, so no persistent IP is queued.
            DeviceRecord device = (DeviceRecord)DeviceTreeView.SelectedItem;

            ForceIPOnDevice(sender, device, false);
        }

        private void MenuItemBadSubnet_Click_Interface(object sender, RoutedEventArgs e)
        {
            AnalyticsLogUserAction("Menu Item Bad Subnet");

            // Device and interface rows share the same routine; the record's own type decides
            // between forcing one camera and forcing its children.
            DeviceRecord device = (DeviceRecord)DeviceTreeView.SelectedItem;

            ForceIPOnDevice(sender, device, false);
        }


        #endregion

        private void columnVisibilityControls_click(object sender, RoutedEventArgs e)
        {
            // Column visibility itself changes through the menu items' bindings; this handler only
            // records the toggle.
            AnalyticsUpdate(analytics, sender);
        }

        /// <summary>
        /// Makes all columns visible.
        /// </summary>
        private void showAllColumns_Click(object sender, RoutedEventArgs e)
        {
            AnalyticsUpdate(analytics, sender);
            // Setting IsChecked through code turns on each column's visibility without clicking
            // the menu items, and bus number is not among them.
            showSerialColumn.IsChecked = true;
            showDeviceCountColumn.IsChecked = true;
            showIPAddressColumn.IsChecked = true;
            showSubnetMaskColumn.IsChecked = true;
            showFirmwareVersionColumn.IsChecked = true;
            showLinkSpeedColumn.IsChecked = true;
        }

        private void RefreshMenuItem_Click(object sender, RoutedEventArgs e)
        {
            AnalyticsLogUserAction("Refresh");
            RefreshCameraList();
        }

        /// <summary>
        /// Handler for toggling toggle toolbar.
        /// </summary>
        private void ToggleMenuItem_Click(object sender, RoutedEventArgs e)
        {
            AnalyticsLogUserAction(getMenuItemName(sender));
            // The toolbar's visibility follows the menu item's new checked state; a sender that is
            // not a MenuItem would throw here.
            SetToolBarVisibility((sender as MenuItem).IsChecked);
        }

        /// <summary>
        /// Updates the context menu of the device tree for the proper context.
        /// </summary>
        private void DeviceTreeView_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            try
            {

                UpdateTooltips();

                // Do not make context menu of Device tree visible if clicked up in empty grid area.
                Grid grid = e.OriginalSource as Grid;
                // A right click on the empty grid opens a separate menu bound to this control and
                // stops the tree menu.
                if (grid != null)
                {
                    try
                    {
                        ContextMenu gridContextMenu = (ContextMenu)TryFindResource("gridContextMenu");
                        gridContextMenu.DataContext = this;
                        gridContextMenu.IsOpen = true;
					}
					catch (Exception ex)
                    {
                        log.Debug(ex);
                    }
                    e.Handled = true;
                    return;
                }

                // Nothing to run the menu items on.
                if (e.OriginalSource == null)
                {
                    e.Handled = true;
                    return;
                }

                // No adapters exist on the system, and we arrive at a TextBlock containing any number of instructions.
                if ((MenuItemNoCCP.IsVisible == true) && (MenuItemBadSubnet.IsVisible == true) && (MenuItemWrongDriver.IsVisible == true))
                {
                    e.Handled = true;
                    return;
                }

                //For an empty device tree, should leave right away
                DeviceRecord selectedDevice;

                try
                {
                    selectedDevice = (DeviceRecord)DeviceTreeView.SelectedItem;
                }
                catch (Exception)
                {
                    // A selection that is not a DeviceRecord hides the start/stop and disconnect
                    // entries and lets the menu open.
                    MenuItemStartStop.Visibility = System.Windows.Visibility.Collapsed;
                    MenuItemDisconnect.Visibility = System.Windows.Visibility.Collapsed;
                    return;
                }

                // Placeholder rows, third-party rows and rows showing a warning get no start/stop
                // or disconnect entries.
                if (selectedDevice == null
                    || (selectedDevice.CameraObject == null && selectedDevice.AdapterInterface == null)
                    || selectedDevice.ShowWarning)
                {
                    MenuItemStartStop.Visibility = System.Windows.Visibility.Collapsed;
                    MenuItemDisconnect.Visibility = System.Windows.Visibility.Collapsed;
                    return;
                }

                // Start/stop is shown only when a handler is registered and the row has a camera
                // object.
                if (OnDeviceStartStop == null || selectedDevice.CameraObject == null)
                {
                    MenuItemStartStop.Visibility = System.Windows.Visibility.Collapsed;
                }
                else
                {
                    MenuItemStartStop.Visibility = System.Windows.Visibility.Visible;
                }

                if (OnDeviceDisconnectCommandExecuted == null || selectedDevice.CameraObject == null)
                {
                    MenuItemDisconnect.Visibility = System.Windows.Visibility.Collapsed;
                }
                else
                {
                    // Disconnect is shown only for cameras that are already initialized.
                    MenuItemDisconnect.Visibility = (selectedDevice.CameraObject.IsInitialized()) ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
                }
                
            }
            catch (Exception ex)
            {
                log.Warn("Problem opening context menu.", ex);
            }
        }

        /// <summary>
        /// Displays adapter.
        /// </summary>
        private void MenuItemShowAllButtons_Click(object sender, RoutedEventArgs e)
        {
            // DisplayAllAdapters changes through the menu item's binding, so the value logged is
            // the one after the toggle.
            AnalyticsLogUserAction("Display All Adapters Toggle", DisplayAllAdapters.ToString());
            // Note display adapters happens via a DisplayAllAdapters, property, no need to call anything here.
        }

        private void ShowAllAdaptersContextMenu1_Click(object sender, RoutedEventArgs e)
        {
            AnalyticsLogUserAction("Display All Adapters ContextMenu1", DisplayAllAdapters.ToString());
        }

        private void MultiDeviceSelection_Click(object sender, RoutedEventArgs e)
        {
            AnalyticsLogUserAction("Multiple Device Selection Toggle", DisplayAllAdapters.ToString());
        }

        private void ShowAllAdaptersBlankSpaceRightOfCameraList_Click(object sender, RoutedEventArgs e)
        {
            AnalyticsLogUserAction("Display All Adapters Blank Space Right Of Camera List", DisplayAllAdapters.ToString());
        }

        private void ShowAllAdaptersBlankSpaceBelowCameraList_Click(object sender, RoutedEventArgs e)
        {
            AnalyticsLogUserAction("Display All Adapters Blank Space Below Camera List", DisplayAllAdapters.ToString());
        }

        private void ShowAllAdapterMenuItem_Click(object sender, RoutedEventArgs e)
        {
            AnalyticsLogUserAction("Display All Adapters On List Item", DisplayAllAdapters.ToString());
        }

        private void MenuItemStartStop_Click(object sender, RoutedEventArgs e)
        {
            // Logged before any check, so it records even clicks that do nothing.
            AnalyticsLogUserAction("Menu Item Start/Stop");
            //Handling the Start and Stop of the camera
            if (OnDeviceStartStop != null)
            {
                // If multi-device is enabled
                if(MultiDeviceSelect)
                {
                    // For each of the devices in _cameraList...   
                    foreach(DeviceRecord item in _cameraList)
                    {
                        // If that device is checked, start or stop based on what it's current state is
                        if(item.IsMultiDeviceSelected)
                        {
                            // In multi-device mode only checked records with a camera object are
                            // used; adapters and placeholders are skipped.
                            if (item == null || item.CameraObject == null)
                            {
                                continue;
                            }
                            // The field is written directly, bypassing the setter, so no click
                            // event or property notification is raised for each device.
                            _currentSelectedItem = item;
                            CameraSelectionWindow.DeviceEventArgs args1 = new CameraSelectionWindow.DeviceEventArgs()
                            {
                                IsCamera = !item.IsAdapter && !item.IsSystem,
                                Interface = item.AdapterInterface,
                                Camera = item.CameraObject,
                                System = item.SystemObject,
                                IsSystem = item.IsSystem
                            };

                            // The handler is called once per checked camera, in camera-list order
                            // and synchronously on the UI thread.
                            OnDeviceStartStop(this, args1);
                        }
                    }
                }
                else
                {
                    DeviceRecord device;
                    try
                    {
                        // In single mode the tree selection is used; a failed cast is logged and
                        // nothing happens.
                        device = (DeviceRecord)DeviceTreeView.SelectedItem;
                    }
                    catch (Exception ex)
                    {
                        log.Error("Error occurred while retrieving selected device : " + ex.Message);
                        return;
                    }

                    if (device == null || device.CameraObject == null)
                    { return; }

                    CameraSelectionWindow.DeviceEventArgs args = new CameraSelectionWindow.DeviceEventArgs()
                    {
                        IsCamera = !device.IsAdapter && !device.IsSystem,
                        Interface = device.AdapterInterface,
                        Camera = device.CameraObject,
                        System = device.SystemObject,
                        IsSystem = device.IsSystem
                    };

                    OnDeviceStartStop(this, args);

                }
            }
        }

        private void MenuItemConfigDevice_Click(object sender, RoutedEventArgs e)
        {
            AnalyticsLogUserAction("Menu Item Config Device");

            // Nothing happens unless a configuration handler is registered.
            if (OnDeviceSelectedToConfig != null)
            {
                DeviceRecord device;
                try
                {
                    device = (DeviceRecord)DeviceTreeView.SelectedItem;
                }
                catch (Exception)
                {
                    return;
                }
                // Adapters qualify here as well as cameras; the arguments tell the handler which
                // one it got.
                if (device == null || (device.CameraObject == null && device.AdapterInterface == null))
                {
                    return;
                }

                CameraSelectionWindow.DeviceEventArgs args = new CameraSelectionWindow.DeviceEventArgs()
                {
                    IsCamera = !device.IsAdapter && !device.IsSystem,
                    Interface = device.AdapterInterface,
                    Camera = device.CameraObject,
                    System = device.SystemObject,
                    IsSystem = device.IsSystem
                };
                OnDeviceSelectedToConfig(this, args);
            }
        }

        private void MenuItem_Adapter_IPChange_Click(object sender, RoutedEventArgs e)
        {
            AnalyticsLogUserAction("Adapter IP Change");

            DeviceRecord device;
            try
            {
                device = (DeviceRecord)DeviceTreeView.SelectedItem;
            }
            catch (Exception)
            {
                return;
            }
            // Any record with an interface qualifies here, including cameras, which carry their
            // parent's interface.
            if (device == null || device.AdapterInterface == null)
            {
                return;
            }

            DeviceInformation interfaceInfo = new DeviceInformation(device.AdapterInterface.GetTLNodeMap());
            string adapterName = interfaceInfo.InterfaceID.Remove(0, 4);
            NetworkInterfaceControl control = new NetworkInterfaceControl();
            WindowsFormsHost formsHost = new WindowsFormsHost();
            // The machine's interface list is read once and reused, so adapters added later are
            // not in it.
            if (_adapters == null)
            {
                _adapters = NetworkInterface.GetAllNetworkInterfaces();
            }
            // The Spinnaker interface is matched to a Windows network interface by MAC; with no
            // match, null is handed to the control.
            NetworkInterface adapter = IdentifyNetworkInterface(_adapters, interfaceInfo);
            control.SetAdapter(adapter);
            formsHost.Child = control;

            Window wnd = new Window();
            DockPanel dpanel = new DockPanel();
            dpanel.LastChildFill = true;
            dpanel.Children.Add(formsHost);
            wnd.Content = dpanel;
            wnd.Title = string.Format("Adapter Configuration - {0}", device.Model);
            wnd.SizeToContent = SizeToContent.WidthAndHeight;
            wnd.ResizeMode = System.Windows.ResizeMode.NoResize;
            wnd.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            // Modal; the tree is not refreshed when this adapter dialog closes.
            wnd.ShowDialog();
        }

        private void MenuItem_FilterDriver_Click(object sender, RoutedEventArgs e)
        {
            AnalyticsLogUserAction("Filter Driver Configuration");
            DeviceRecord device;
            try
            {
                device = (DeviceRecord)DeviceTreeView.SelectedItem;
            }
            catch (Exception)
            {
                return;
            }
            if (device == null || device.AdapterInterface == null)
            {
                return;
            }

            // The filter driver control is hosted in a modal window that refreshes the tree when
            // it closes.
            FilterDriverControl control = new FilterDriverControl(device.AdapterInterface);
            WindowsFormsHost formsHost = new WindowsFormsHost();
            formsHost.Child = control;

            Window wnd = new Window();
            DockPanel dpanel = new DockPanel();
            dpanel.LastChildFill = true;
            dpanel.Children.Add(formsHost);
            wnd.Content = dpanel;
            wnd.Title = string.Format("Filter Driver Configuration - {0}", device.Model);
            wnd.SizeToContent = SizeToContent.WidthAndHeight;
            wnd.ResizeMode = System.Windows.ResizeMode.NoResize;
            wnd.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            wnd.Closed += Wnd_Closed;
            wnd.ShowDialog();
        }

        private void MenuItem_AdapterConfigGUI_Click(object sender, RoutedEventArgs e)
        {
            AnalyticsLogUserAction("MenuItem AdapterConfigGUI");

            // '?' in GetFiles matches zero or one character, so names from
            // "AdapterConfigGUI_v.exe" up to three characters after the 'v' are accepted, and the
            // first match is used.
            String[] filePath = Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "AdapterConfigGUI_v???.exe");
            if (filePath.Length == 0)
            {
                MessageBox.Show("Could not find path for AdapterConfigGUI. Please ensure SpinView_WPF is running from the same folder where AdapterConfigGUI is installed.",
                    "Could not launch AdapterConfigGUI", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }

            DeviceRecord currentDevice = (DeviceRecord)DeviceTreeView.SelectedItem;
            string cmd_args = "";

            // On GigE, check if the device and it's parent's adapter's are valid before preceding.
            if (currentDevice != null)
            {
                // For a camera the parent adapter is used, so the tool opens on the interface the
                // camera is attached to.
                if (currentDevice.IsCamera)
                {
                    currentDevice = currentDevice.parent;
                }

                // MAC address of a selected Interface is used to tell AdapterConfigGUI which adapter to select
                if ((currentDevice != null) && (currentDevice.AdapterInterface != null))
                {
                    // The MAC is printed as 12 lowercase hex digits with leading zeros, for
                    // example 0x0011AABBCCDD as "0011aabbccdd".
                    string str = currentDevice.AdapterInterface.GetTLNodeMap().GetNode<Integer>("GevInterfaceMACAddress").Value.ToString("x12");
                    cmd_args = "--selected_adapter " + str;
                }
            }

            try
            {
                Process p = new Process();
                p.StartInfo.FileName = filePath[0];
                p.StartInfo.Arguments = cmd_args;
                // Exited is raised only when EnableRaisingEvents is true; it arrives on another
                // thread and turns the menu entries back on.
                p.EnableRaisingEvents = true;
                p.Exited += AdapterConfigGUIExited;
                p.Start();
            }
            catch(Exception ex)
            {
                log.Debug(ex);
                return;
            }

            // Both menu entries stay disabled until the tool exits, so only one copy is launched
            // from here at a time.
            ShowAdapterConfigGUIClick = false;
        }

        private void AdapterConfigGUIExited(object sender, EventArgs e)
        {
            // The exit event is not on the UI thread, so the menu state is changed through the
            // application Dispatcher.
            Application.Current.Dispatcher.Invoke((Action)(() =>
            {
                ShowAdapterConfigGUIClick = true;
            }));
        }

        private void Wnd_Closed(object sender, EventArgs e)
        {
            // Filter-driver changes affect enumeration results, so the tree is rebuilt when the
            // dialog closes.
            RefreshCameraList();
        }

        private void MenuItem_CamIPConfig_Click(object sender, RoutedEventArgs e)
        {
            AnalyticsLogUserAction("IP Configuration");

            DeviceRecord device;
            try
            {
                device = (DeviceRecord)DeviceTreeView.SelectedItem;
            }
            catch (Exception)
            {
                return;
            }
            if (device == null || device.CameraObject == null)
            {
                return;
            }

            _cameraIPConfigDialog = new Window();
            // The dialog and control are kept in fields while the dialog is open so
            // OnDeviceRemoval can close it for this camera.
            _cameraIPConfigControl = new MELREMEXDeviceControl(_cameraIPConfigDialog);
            WindowsFormsHost formsHost = new WindowsFormsHost();
            // The control is connected to the camera before the dialog opens and disconnected
            // after ShowDialog returns.
            _cameraIPConfigControl.Connect(device.CameraObject, false);
            formsHost.Child = _cameraIPConfigControl;

            DockPanel dpanel = new DockPanel();
            dpanel.LastChildFill = true;
            dpanel.Children.Add(formsHost);
            _cameraIPConfigDialog.Content = dpanel;
            _cameraIPConfigDialog.Title = string.Format("Device IP Configuration - {0}", device.Model);
            _cameraIPConfigDialog.SizeToContent = SizeToContent.WidthAndHeight;
            _cameraIPConfigDialog.ResizeMode = System.Windows.ResizeMode.NoResize;
            _cameraIPConfigDialog.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            // ShowDialog blocks until the dialog closes, either through the user or through
            // OnDeviceRemoval; the fields are cleared afterwards.
            _cameraIPConfigDialog.ShowDialog();
            _cameraIPConfigControl.Disconnect();
            _cameraIPConfigDialog = null;
            _cameraIPConfigControl = null;
        }

        private void MenuItem_DeviceIPConfig_Click(object sender, RoutedEventArgs e)
        {
            AnalyticsLogUserAction("MenuItem DeviceIPConfig");

            string message = string.Empty;
            string header = "Configure Device IP";
            // Unlike the other menu handlers, missing selections are reported in a message box
            // here.
            if (DeviceTreeView == null || DeviceTreeView.SelectedItem == null)
            {
                message = "Please select a device to configure the IP address";
                MessageBox.Show(message, header, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }

            DeviceRecord device = (DeviceRecord)DeviceTreeView.SelectedItem;
            if (device == null || device.AdapterInterface == null)
            {
                message = "Please select a valid device to configure the IP address.";
                MessageBox.Show(message, header, MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // With a starting handler, the host is told first and may release the camera; if it is
            // still initialized afterwards, configuration stops and no finished event is raised.
            if (OnDeviceIPConfigStarting != null)
            {
                CameraSelectionWindow.IPConfigEventArgs args = new CameraSelectionWindow.IPConfigEventArgs()
                {
                    IsStarting = true,
                    IsFinished = false,
                    Camera = device.CameraObject
                };
                OnDeviceIPConfigStarting(this, args);
                if ((device.CameraObject != null) && device.CameraObject.IsInitialized())
                {
                    return;
                }
            }
            else
            {
                // Without a handler, an initialized camera is refused with a warning.
                if (device.CameraObject != null)
                {
                    bool isInit = device.CameraObject.IsInitialized();
                    if (isInit == true)
                    {
                        System.Windows.Forms.MessageBox.Show("WARNING: Device In Use!"
                                     + Environment.NewLine
                                     + Environment.NewLine
                                     + "Close any connection to this device before continuing GigE IP configuration.", "Device In Use",
                                     System.Windows.Forms.MessageBoxButtons.OK,
                                     System.Windows.Forms.MessageBoxIcon.Warning);
                        return;
                    }
                }
            }


            // A camera opens the camera IP dialog; an adapter opens the adapter's network
            // settings.
            if (device.CameraObject != null)
            {
                MenuItem_CamIPConfig_Click(sender, e);
            }
            else
            {
                MenuItem_Adapter_IPChange_Click(sender, e);
            }

            // The finished event is raised after either dialog closes, whatever was changed in it.
            if (OnDeviceIPConfigFinished != null)
            {
                CameraSelectionWindow.IPConfigEventArgs args = new CameraSelectionWindow.IPConfigEventArgs()
                {
                    IsStarting = false,
                    IsFinished = true,
                    Camera = device.CameraObject
                };
                OnDeviceIPConfigFinished(this, args);
            }

        }

        private void MenuItem_SwitchDriver_Click(object sender, RoutedEventArgs e)
        {
            AnalyticsLogUserAction("Driver Switch");

            DeviceRecord device;
            try
            {
                device = (DeviceRecord)DeviceTreeView.SelectedItem;
            }
            catch (Exception)
            {
                return;
            }
            // Only USB camera records are accepted, including third-party rows that have no camera
            // object.
            if (device == null || !device.IsUSBCamera)
            {
                return;
            }

            // The driver control builds its controls only once; a refresh creates a new control
            // that needs this again.
            if (_devDriverControl.UIReady == false)
            {
                _devDriverControl.PopulateControls();
            }

            // Third-party rows carry the driver-scan element directly; Spinnaker cameras are
            // looked up by their device instance ID.
            if (device.DeviceElementObject != null)
            {
                _devDriverControl.SetDeviceElement(device.DeviceElementObject);
            }
            else
            {
                DeviceInformation deviceInfo = new DeviceInformation(device.CameraObject.GetTLDeviceNodeMap());
                _devDriverControl.SetDeviceElement(deviceInfo.DeviceInstanceId);
            }

            // The starting event carries the current driver details of the selected element; if
            // the record and the camera are both still initialized after it, the switch is
            // abandoned.
            if (OnDeviceDriverSwitchStarting != null)
            {
                CameraSelectionWindow.DriverSwitchEventArgs args = new CameraSelectionWindow.DriverSwitchEventArgs()
                {
                    IsStarting = true,
                    IsFinished = false,
                    ErrorMessage = "",
                    Camera = device.CameraObject,
                    DriverName = _devDriverControl.GetDeviceElement().driver.Name,
                    DriverProvider = _devDriverControl.GetDeviceElement().driver.Provider,
                    DriverVersion = _devDriverControl.GetDeviceElement().driver.Version,
                    DriverDate = _devDriverControl.GetDeviceElement().driver.Date
                };
                OnDeviceDriverSwitchStarting(this, args);
                if (device.IsInitialized)
                {
                    if (device.CameraObject.IsInitialized())
                    {
                        return;
                    }
                }
            }
            else
            {
                // Without a handler, an initialized record is refused with a warning.
                if (device.IsInitialized)
                {
                    System.Windows.Forms.MessageBox.Show("WARNING: Device In Use!"
                                 + Environment.NewLine
                                 + Environment.NewLine
                                 + "Close any connections to this device before continuing driver switch.", "Device In Use",
                                 System.Windows.Forms.MessageBoxButtons.OK,
                                 System.Windows.Forms.MessageBoxIcon.Warning);
                    return;
                }
            }

            Window wnd = new Window();
            DockPanel dpanel = new DockPanel();
            dpanel.LastChildFill = true;
            WindowsFormsHost formsHost = new WindowsFormsHost();
            // The control created for the current refresh is reused as the dialog content, with
            // the dialog as its parent window.
            formsHost.Child = _devDriverControl;
            dpanel.Children.Add(formsHost);
            wnd.Content = dpanel;
            wnd.Title = "Device Driver Configuration";
            wnd.SizeToContent = SizeToContent.WidthAndHeight;
            wnd.ResizeMode = System.Windows.ResizeMode.NoResize;
            // We only set the window dialog location in this control since Device Switch will throw up one on it's own.
            // This also prevents the spinview_WPF version from being moved in an undesirable position.
            wnd.WindowStartupLocation = WindowStartupLocation.Manual;
            // Placed a third of the way across the control from its top-left screen corner, as the
            // other dialogs are.
            Point pointBasedOnMainWindow = this.PointToScreen(new Point(0, 0));
            wnd.Left = pointBasedOnMainWindow.X + (this.ActualWidth / 3);
            wnd.Top = pointBasedOnMainWindow.Y - wnd.ActualHeight;

            _devDriverControl.ParentWindow = wnd;

            try
            {
                // The control is disabled while the modal dialog is open and enabled again in
                // finally, even if ShowDialog throws.
                this.IsEnabled = false;
                wnd.ShowDialog();
            }
            catch (Exception ex)
            {
                log.Debug(ex);
            }
            finally
            {
                this.IsEnabled = true;
            }


            // The finished event reports the driver details read after the dialog closed, which
            // may differ from those sent at the start.
            if (OnDeviceDriverSwitchFinished != null)
            {
                CameraSelectionWindow.DriverSwitchEventArgs args = new CameraSelectionWindow.DriverSwitchEventArgs()
                {
                    IsStarting = false,
                    IsFinished = true,
                    ErrorMessage = "",
                    Camera = device.CameraObject,
                    DriverName = _devDriverControl.GetDeviceElement().driver.Name,
                    DriverProvider = _devDriverControl.GetDeviceElement().driver.Provider,
                    DriverVersion = _devDriverControl.GetDeviceElement().driver.Version,
                    DriverDate = _devDriverControl.GetDeviceElement().driver.Date
                };
                OnDeviceDriverSwitchFinished(this, args);
            }
        }

        private void InitializeDeviceDriverControl()
        {
            // A fresh USB driver control; RefreshCameraList calls this for each enumeration.
            _devDriverControl = new DeviceDriverControl(SpinSwitchLibrary.InterfaceType.USB);
        }

        private void MenuItem_Adapter_ForceIP_Click(object sender, RoutedEventArgs e)
        {
            AnalyticsLogUserAction("Adapter Force IP");

            DeviceRecord device;
            try
            {
                device = (DeviceRecord)DeviceTreeView.SelectedItem;
            }
            catch (Exception)
            {
                return;
            }
            // Only GigE adapters with an interface are accepted; camera rows and USB adapters
            // return.
            if (device == null || device.AdapterInterface == null || !device.IsGigEAdapter)
            {
                return;
            }

            DeviceInformation interfaceInfo = new DeviceInformation(device.AdapterInterface.GetTLNodeMap());
            log.Debug(string.Format("{0}Performing ForceIP",
                    (string.IsNullOrEmpty(interfaceInfo.DeviceSerialNumber) ? " " : Environment.NewLine + "[SN:" + interfaceInfo.DeviceSerialNumber + "] ")));

            // First force IP on the device associated with this adapter
            // Second force IP on all the cameras connected to this adapter
            if (device.CameraObject != null)
            {
                // When the adapter record has a camera object, its DeviceID is queued so the next
                // enumeration searches for it; otherwise the search flag is left as it was.
                try
                {
                    INodeMap deviceNodeMap = device.CameraObject.GetTLDeviceNodeMap();
                    StringReg deviceIDtmp = deviceNodeMap.GetNode<StringReg>("DeviceID");

                    if ((deviceIDtmp != null) && deviceIDtmp.IsReadable)
                    {
                        _deviceIDsToSearch.Add(deviceIDtmp.Value);
                        _searchForCamerasUponRefresh = true;
                    }
                    else
                    {
                        _searchForCamerasUponRefresh = false;
                    }
                }
                catch (Exception ex)
                {
                    log.Debug(string.Format("{0}Error accessing device", 
                        (string.IsNullOrEmpty(interfaceInfo.DeviceSerialNumber) ? " " : Environment.NewLine + "[SN:" + interfaceInfo.DeviceSerialNumber + "] ")), ex);
                }
            }
            

            // Show progress bar
            BackgroundWorker backgroundWorker = new BackgroundWorker();
            // The progress bar replaces the tree and the control is disabled until
            // forceIPWorker_RunWorkerCompleted puts the tree back.
            backgroundWorker.WorkerReportsProgress = true;
            backgroundWorker.ProgressChanged += new ProgressChangedEventHandler(forceIPWorker_ProgressChanged);
            backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(forceIPWorker_RunWorkerCompleted);
            _circularProgressBar = new CircularProgressBar()
            {
                Value = 0,
                TopMessage = "Please wait...",
                BottomMessage = String.Format("Start auto forcing IP on interface{0}{1}", Environment.NewLine, interfaceInfo.InterfaceDisplayName)
            };
            rootContainer.Content = _circularProgressBar;
            this.IsEnabled = false;
            // The adapter record goes to ForceIPOnDeviceWorker_DoWork, which sends adapters and
            // systems to doForceIPOnChildren.
            backgroundWorker.DoWork += new DoWorkEventHandler(ForceIPOnDeviceWorker_DoWork);
            backgroundWorker.RunWorkerAsync(device);
        }

        internal void ForceIPOnDevice(object sender, DeviceRecord deviceRecord, bool saveAsPersistent = false)
        {
            // Shows the progress bar and disables the control at once, before any check on the
            // record.
            _circularProgressBar = new CircularProgressBar()
            {
                Value = 0,
                TopMessage = "Please wait...",
                BottomMessage = "Starting auto force IP..."
            };
            rootContainer.Content = _circularProgressBar;
            this.IsEnabled = false;
            log.Debug("Performing Force IP on the system");

            BackgroundWorker forceIPWorker = new BackgroundWorker();
            forceIPWorker.WorkerReportsProgress = true;
            DeviceRecord thisDevice = deviceRecord;

            //If we are applying to all devices, add from the entire system list.
            if (saveAsPersistent)
            {
                // With saveAsPersistent, the serials of bad-subnet cameras are queued: every GigE
                // adapter's children for a system, the adapter's children for an adapter, or the
                // camera itself; worker_RunWorkerCompleted later saves those it finds with a good
                // subnet.
                if (thisDevice.IsSystem)
                {
                    foreach (DeviceRecord record in _rootSystem.Items)
                    {
                        // Adapters without an interface, non-GigE adapters and empty adapters are
                        // skipped when collecting system-wide serials.
                        if ((record.AdapterInterface == null) || !record.IsGigEAdapter || (record.Items.Count == 0))
                        {
                            continue;
                        }
                        foreach (DeviceRecord camera in record.Items)
                        {
                            if (camera.BadSubnet == true)
                            {
                                _devicesToSavePersistentIP.Add(camera.Serial);
                            }
                        }
                    }
                }

                if (thisDevice.IsAdapter)
                {
                    foreach (DeviceRecord camera in thisDevice.Items)
                    {
                        if (camera.BadSubnet == true)
                        {
                            _devicesToSavePersistentIP.Add(camera.Serial);
                        }
                    }
                }

                //If we are forceIPing a camera, it is the target itself.
                if (thisDevice.IsCamera)
                {
                    _devicesToSavePersistentIP.Add(thisDevice.Serial);
                }
            }

            forceIPWorker.ProgressChanged += new ProgressChangedEventHandler(forceIPWorker_ProgressChanged);
            forceIPWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(forceIPWorker_RunWorkerCompleted);
            forceIPWorker.DoWork += new DoWorkEventHandler(ForceIPOnDeviceWorker_DoWork);
            // The worker gets the record itself; the worker dispatch decides between the children
            // routine and the single-camera command.
            forceIPWorker.RunWorkerAsync(thisDevice);
        }

        internal void ForceIPOnSystem(object sender, DeviceRecord deviceRecord, bool saveAsPersistent = false)
        {
            // The passed record is ignored and the system record from the last enumeration is
            // used, so every adapter under it is processed.
            ForceIPOnDevice(sender, _rootSystem, saveAsPersistent);
        }

        internal void ForceIPOnDevice(DeviceRecord deviceRecord, bool saveAsPersistent = false)
        {
            // A camera must have a parent adapter with an interface; otherwise nothing happens and
            // no progress bar is shown.
            DeviceRecord parent = deviceRecord.parent;

            if (parent == null || parent.AdapterInterface == null)
            {
                return;
            }

            if (saveAsPersistent)
            {
                // The serial is queued before the worker starts, so the save happens when a later
                // refresh completes.
                _devicesToSavePersistentIP.Add(deviceRecord.Serial);
            }

            // The interface information read here only feeds the progress bar's text.
            DeviceInformation interfaceInfo = new DeviceInformation(parent.AdapterInterface.GetTLNodeMap());

            // Show progress bar
            BackgroundWorker backgroundWorker = new BackgroundWorker();
            backgroundWorker.WorkerReportsProgress = true;
            backgroundWorker.ProgressChanged += new ProgressChangedEventHandler(forceIPWorker_ProgressChanged);
            backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(forceIPWorker_RunWorkerCompleted);
            _circularProgressBar = new CircularProgressBar()
            {
                Value = 0,
                TopMessage = "Please wait...",
                BottomMessage = String.Format("Start auto forcing IP on interface {0}, model: {1}, serial number: {2}", interfaceInfo.InterfaceDisplayName,
                                                    interfaceInfo.DeviceModelName, interfaceInfo.DeviceSerialNumber)
            };
            rootContainer.Content = _circularProgressBar;
            this.IsEnabled = false;

            backgroundWorker.DoWork += new DoWorkEventHandler(ForceIPOnDeviceWorker_DoWork);
            backgroundWorker.RunWorkerAsync(deviceRecord);
        }

        internal void ForceIPOnInterface(DeviceRecord deviceRecord, bool saveAsPersistent = false)
        {
            // Same as ForceIPOnDevice(DeviceRecord, bool) except for the progress text; the record
            // still goes to the common worker, which decides by its type.
            DeviceRecord parent = deviceRecord.parent;

            if (parent == null || parent.AdapterInterface == null)
            {
                return;
            }

            if (saveAsPersistent)
            {
                _devicesToSavePersistentIP.Add(deviceRecord.Serial);
            }

            DeviceInformation interfaceInfo = new DeviceInformation(parent.AdapterInterface.GetTLNodeMap());

            // Show progress bar
            BackgroundWorker backgroundWorker = new BackgroundWorker();
            backgroundWorker.WorkerReportsProgress = true;
            backgroundWorker.DoWork += new DoWorkEventHandler(ForceIPOnDeviceWorker_DoWork);
            backgroundWorker.ProgressChanged += new ProgressChangedEventHandler(forceIPWorker_ProgressChanged);
            backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(forceIPWorker_RunWorkerCompleted);
            _circularProgressBar = new CircularProgressBar()
            {
                Value = 0,
                TopMessage = "Please wait...",
                BottomMessage = String.Format("Start auto forcing IP on interface {0}", interfaceInfo.InterfaceDisplayName)
            };
            rootContainer.Content = _circularProgressBar;
            this.IsEnabled = false;
            
            backgroundWorker.RunWorkerAsync(deviceRecord);
        }

        private void forceIPWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            DeviceRecord device = e.Argument as DeviceRecord;
            string[] state = new string[] { string.Empty, string.Empty };
            // A missing record ends the worker with nothing reported.
            if (device == null)
            {
                return;
            }

            string interfaceName = "";
            try
            {
                // Display name and serial are read separately and guarded so a missing interface
                // or camera only leaves the text empty.
                DeviceInformation interfaceInfo = new DeviceInformation(device.AdapterInterface.GetTLNodeMap());
                if (interfaceInfo != null && interfaceInfo.InterfaceDisplayName != null)
                {
                    interfaceName = interfaceInfo.InterfaceDisplayName;
                }
            }
            catch (Exception ex)
            {
                log.Debug("Error accessing InterfaceDisplayName.", ex);
            }

            string serialNumber = "";
            try
            {
                DeviceInformation deviceInfo = new DeviceInformation(device.CameraObject.GetTLDeviceNodeMap());
                if (deviceInfo != null)
                {
                    serialNumber = deviceInfo.DeviceSerialNumber;
                }
            }
            catch (Exception ex)
            {
                log.Debug("Error accessing DeviceSerialNumber.", ex);
            }
            worker.ReportProgress(0);

            try
            {
                // Adapters run the interface-level auto force IP once per camera index; camera
                // records run the device-level node.
                if (device.IsAdapter && device.AdapterInterface != null)
                {
                    INodeMap interfaceNodeMap = device.AdapterInterface.GetTLNodeMap();


                    state[0] = "Accessing NodeMap...";
                    state[1] = string.Format("Performing Auto Force IP for all cameras on {0}", interfaceName);
                    worker.ReportProgress(30, state);

                    ICommand node = interfaceNodeMap.GetNode<ICommand>("GevDeviceAutoForceIP");
                    if ((node != null) && node.IsWritable)
                    {
                        IInteger deviceSelector = interfaceNodeMap.GetNode<IInteger>("DeviceSelector");
                        if ((deviceSelector != null) && deviceSelector.IsWritable)
                        {
                            StringReg deviceID= interfaceNodeMap.GetNode<StringReg>("DeviceID");
                            int numCameras = device.AdapterInterface.GetCameras().Count();
                            // Spreads 60 percentage points over the cameras: for 4 cameras each
                            // step is 15, giving reports of 30, 45, 60 and 75.
                            int percent = 60 / numCameras;
                            for (int i = 0; i < numCameras; ++i)
                            {
                                // Indexes are visited from last to first, so with 3 cameras the
                                // selector gets 2, 1 and 0.
                                int j = numCameras - 1 - i;
                                deviceSelector.Value = j;
                                string id = "";
                                if (deviceID != null && deviceID.IsReadable)
                                {
                                    id = deviceID.Value;
                                }
                                state[0] = "Executing command...";
                                state[1] = string.Format("Performing Auto Force IP for camera index {0} on {1}", j, interfaceName);
                                worker.ReportProgress(30 + i * percent, state);

                                // Each ID read before the command is queued, so the next
                                // enumeration repeats its pass until those cameras reappear.
                                node.Execute();
                                if(id != "")
                                {
                                    _deviceIDsToSearch.Add(id);
                                    _searchForCamerasUponRefresh = true;
                                }
                            }
                        }
                        else
                        {
                            state[0] = "Unable to select devices to perform ForceIP";
                            _searchForCamerasUponRefresh = false;
                        }
                    }
                    else
                    {
                        state[0] = "GevDeviceAutoForceIP unavailable for this interface";
                        _searchForCamerasUponRefresh = false;
                    }
                }
                else if (device.CameraObject != null)
                {
                    INodeMap deviceNodeMap = device.CameraObject.GetTLDeviceNodeMap();
                    state[0] = "Accessing Device NodeMap...";
                    state[1] = string.Format("Performing Force IP for camera {0} on {1}", serialNumber, interfaceName);

                    worker.ReportProgress(30, state);

                    ICommand node = deviceNodeMap.GetNode<ICommand>("GevDeviceAutoForceIP");
                    // The device-level path tests IsReadable on the command before executing it.
                    if (node != null && node.IsReadable)
                    {
                        state[0] = "Executing command...";
                        state[1] = string.Format("Performing Force IP for camera {0} on {1}", serialNumber, interfaceName);
                        worker.ReportProgress(100, state);

                        // Force IP on this device. 
                        node.Execute();
                    }
                    else
                    {
                        state[0] = "ForceIP unavailable for this camera";
                    }
                }
                else
                {
                    log.Error("Invalid target for performing Auto Forcing IP");
                    // Thrown only to reach the catch below, which logs it; the worker finishes
                    // normally.
                    throw new Exception("Invalid target for performing Auto Forcing IP");
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        private int CountBitsSet(ulong mask)
        {
            // Counts the 1 bits by shifting right until the value is zero; 0xFFFFFF00 gives 24.
            int count = 0;
            while (mask != 0)
            {
                count += (int)(mask & 1);
                mask >>= 1;
            }
            return count;
        }

        private bool IpUsedByAnotherCameraInList(ulong IPToCheck, IManagedCameraList camList)
        {
            // Every camera on the interface is checked, including those about to be moved, so
            // their current addresses are never handed out.
            foreach (IManagedCamera cam in camList)
            {
                var info = new DeviceInformation(cam.GetTLDeviceNodeMap());
                string devAddress = info.GevDeviceIPAddress;
                byte[] bytesDev = System.Net.IPAddress.Parse(devAddress).GetAddressBytes();
                ulong convertedDevAddress = ((ulong)bytesDev[0]) << 24 | ((ulong)bytesDev[1]) << 16 | ((ulong)bytesDev[2]) << 8 | bytesDev[3];
                if (convertedDevAddress == IPToCheck)
                {
                    return true;
                }
            }
            return false;
        }

        private void ForceIPOnDeviceWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            DeviceRecord device = e.Argument as DeviceRecord;

            // A null or non-record argument is logged and the worker ends.
            if (device == null)
            {
                log.Error("No device provided for ForceIP");
                return;
            }

            // Adapters and systems go to the children routine, which computes and sets each
            // address; cameras run their own auto force IP node.
            if (device.IsAdapter || device.IsSystem)
            {
                doForceIPOnChildren(worker, device);
            }
            else if (device.IsCamera)
            {
                executeForceIPNodeOnDevice(worker, device);
            }
            else
            {
                log.Error("Unknown device for ForceIP");
            }
        }

        /// <summary>
        /// Forces IP on all invalid cameras on an adapter by calculating a range of valid IP addresses and assigning these to
        /// each invalid camera.  This assumes that the number of invalid cameras is strictly less than the possible number
        /// of IP addresses in the adapter's gateway (as typical for 24- bit subnets).
        /// </summary>
        /// <param name="worker">Background worker current thread</param>
        /// <param name="device">Parent device used to acquire all bad subnet child cameras</param>
        /// <returns>Boolean: false when the IP assignment was refused for the subnet or the camera nodes</returns>
        private Boolean doForceIPOnChildren(BackgroundWorker worker, DeviceRecord device)
        {
            DeviceInformation interfaceInfo;
            INodeMap adaptNodeMap;
            IManagedCameraList adaptCameraList;
            DeviceInformation adapterInfo;
            String adapterSubnetIPString;
            byte[] bytesAdapt;
            ulong convertedAdaptAddress;
            ulong adaptSubnet, adaptGateway;
            ulong subnetAddress, broadcastIP, nextIPToCheck;
            List<DeviceRecord> badComponentList;
            // Progress starts at 5 and the adapter branch adds 5 more, so with 3 bad cameras each
            // assignment adds (100 - 10) / 3 = 30.
            int progress = 0;
            worker.ReportProgress(progress += 5);

            try
            {
                // A GigE camera record is refused here with an error log; single cameras are
                // forced through executeForceIPNodeOnDevice.
                if (device.IsGigECamera)
                {
                    log.Error("doForceIPOnChildren called on camera; call ForceIPOnDevice instead to call node directly");
                }
                else if (device.IsAdapter && device.AdapterInterface != null)
                {

                    interfaceInfo = new DeviceInformation(device.AdapterInterface.GetTLNodeMap());
                    string[] state = new string[] { string.Empty, string.Empty };
                    state[0] = "Accessing NodeMap...";
                    state[1] = string.Format("Performing Auto Force IP for all invalid IP cameras on {0}", interfaceInfo.InterfaceDisplayName);
                    worker.ReportProgress(progress += 5, state);

                    adaptNodeMap = device.AdapterInterface.GetTLNodeMap();

                    // Calculate new IP's
                    adaptCameraList = device.AdapterInterface.GetCameras();

                    // Calculate base IP address.
                    adapterInfo = new DeviceInformation(device.AdapterInterface.GetTLNodeMap());
                    adapterSubnetIPString = adapterInfo.GevInterfaceSubnetIPAddress;
                    bytesAdapt = System.Net.IPAddress.Parse(adapterSubnetIPString).GetAddressBytes();
                    convertedAdaptAddress = ((ulong)bytesAdapt[0]) << 24 | ((ulong)bytesAdapt[1]) << 16 | ((ulong)bytesAdapt[2]) << 8 | bytesAdapt[3];
                    // Mask and gateway come straight from the interface nodes; missing nodes throw
                    // and end in the outer catch.
                    adaptSubnet = (ulong)adaptNodeMap.GetNode<IInteger>("GevInterfaceSubnetMask").Value;
                    adaptGateway = (ulong)adaptNodeMap.GetNode<IInteger>("GevInterfaceGateway").Value;

                    // Masking gives the network address, for example 0x0A000001 & 0xFFFFFF00 =
                    // 0x0A000000; the search below starts just above it.
                    subnetAddress = (convertedAdaptAddress) & adaptSubnet;
                    //Compute broadcast-IP from subnet
                    broadcastIP = subnetAddress | ~adaptSubnet;

                    nextIPToCheck = convertedAdaptAddress;
                    // Only children marked bad-subnet get new addresses; their order in Items
                    // decides which address each one gets.
                    badComponentList = device.Items.Where(cr => cr.BadSubnet).ToList();
                    int percentIncrement = badComponentList.Count > 0 ? (100 - progress) / badComponentList.Count : 0;
                    int badCompCounter = 0;
                    Dictionary<string, ulong> serialIpMap = new Dictionary<string, ulong>();
                    for (var ipaddress = subnetAddress + 1; ipaddress < broadcastIP && badCompCounter < badComponentList.Count; ++ipaddress)
                    {
                        if (ipaddress == convertedAdaptAddress)
                        {
                            continue;
                        }

                        // Check if any cameras uses this IP.  If so, ignore this IP.
                        if (IpUsedByAnotherCameraInList(ipaddress, adaptCameraList))
                        {
                            continue;
                        }

                        // The next unassigned bad camera takes this free address; the loop ends
                        // once every bad camera has one.
                        DeviceRecord camera = badComponentList[badCompCounter];

                        // This IP is good to assign to camera.
                        serialIpMap.Add(camera.Serial, ipaddress);
                        badCompCounter++;
                        string[] progressState = new string[] { string.Empty, string.Empty };
                        progressState[0] = "Calculating IP's";
                        progressState[1] = string.Format(" Assigning IP's to set for each camera on {0}", interfaceInfo.InterfaceDisplayName);
                        worker.ReportProgress(progress += percentIncrement, progressState);
                    }

                    // Check if enough adresses are left in this subnet for the cameras already.  If not, don't ForceIP, and throw warning.
                    int numBits = CountBitsSet(adaptSubnet);
                    // Usable hosts are 2^(32 - mask bits) - 2; a /24 mask gives 256 - 2 = 254. The
                    // check counts every camera on the interface, and exceeding it aborts before
                    // any node is written.
                    int numPossibleIPsInSubnet = (int)Math.Pow(2, (32 - numBits)) - 2; // subtract 2 for network and broadcast
                    if (adaptCameraList.Count > numPossibleIPsInSubnet)
                    {
                        System.Windows.Forms.MessageBox.Show("WARNING: Number of cameras (" + adaptCameraList.Count + ") " +
                            "exceeds usable IPs (" + numPossibleIPsInSubnet + ") for subnet mask " + adapterInfo.GevInterfaceSubnetMask.ToString() +
                            ". Some cameras will not be assigned unique IPs. " +
                            "Increase the subnet range to support more cameras", "Too many cameras for subnet",
                            System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Exclamation);
                        return false;
                    }
                    else
                    {
                        // Preset IP, subnet and gateway on each camera's force nodes.
                        foreach (KeyValuePair<string, ulong> entry in serialIpMap)
                        {
                            // Force values are written for all planned cameras before any command
                            // runs; a camera with unwritable force nodes aborts the rest, leaving
                            // values already written on earlier cameras unexecuted.
                            string cameraSerial = entry.Key;
                            ulong ipAddr = entry.Value;
                            var camera = adaptCameraList.GetBySerial(cameraSerial);
                            INodeMap cameraNodeMap = camera.GetTLDeviceNodeMap();
                            IInteger forceIp = cameraNodeMap.GetNode<IInteger>("GevDeviceForceIPAddress");
                            IInteger forceSubnet = cameraNodeMap.GetNode<IInteger>("GevDeviceForceSubnetMask");
                            IInteger forceGateway = cameraNodeMap.GetNode<IInteger>("GevDeviceForceGateway");

                            if ((forceGateway == null) || !forceGateway.IsWritable ||
                                (forceSubnet == null) || !forceSubnet.IsWritable ||
                                (forceIp == null) || !forceIp.IsWritable)
                            {
                                System.Windows.Forms.MessageBox.Show(string.Format("Camera {0} could not set forceIP", cameraSerial), "Nodes inaccessible",
                            System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Exclamation);
                                return false;
                            }

                            // Every moved camera gets the adapter's mask and gateway, so it ends
                            // up on the adapter's subnet.
                            forceIp.Value = (long)ipAddr;
                            forceSubnet.Value = (long)adaptSubnet;
                            forceGateway.Value = (long)adaptGateway;
                        }

                        // All camera in the bad subnet list
                        foreach (KeyValuePair<string, ulong> entry in serialIpMap)
                        {
                            // A second pass runs the force command on each camera, adding 5 to the
                            // progress each time.
                            string cameraSerial = entry.Key;
                            var camera = adaptCameraList.GetBySerial(cameraSerial);
                            INodeMap cameraNodeMap = camera.GetTLDeviceNodeMap();
                            ICommand forceIPCmd = cameraNodeMap.GetNode<ICommand>("GevDeviceForceIP");

                            string[] progressState = new string[] { string.Empty, string.Empty };
                            progressState[0] = "Executing Force IP";
                            progressState[1] = string.Format(" Executing force IP on each camera under {0}", interfaceInfo.InterfaceDisplayName);
                            worker.ReportProgress(progress += 5, progressState);

                            forceIPCmd.Execute();
                        }
                    }
                }
                else if (device.IsSystem)
                {
                    // For a system, each adapter child is processed in turn; their results are not
                    // checked.
                    try
                    {
                        // Iterate over GigE adapters
                        foreach (DeviceRecord dev in device.Items)
                        {
                            if (dev.IsAdapter)
                            {
                                doForceIPOnChildren(worker, dev);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex.Message);
                    }
                }

            }
            catch (Exception ex)
            {
                log.Error(string.Format("Error on force IP of device {0}, error: {1}", device.ToString(), ex.Message));
            }

            // Failures caught above are logged and still return true; only the capacity and node
            // checks return false.
            return true;
        }

        /// <summary>
        /// Calls the GevDeviceAutoForceIP node on a device.
        /// </summary>
        /// <param name="worker">Background worker the method is being executed on</param>
        /// <param name="device">Device object record to access nodemap and call node on</param>
        /// <returns></returns>
        private Boolean executeForceIPNodeOnDevice(BackgroundWorker worker, DeviceRecord device)
        {
            int progress = 0;
            // Reports 5, then 50 while the node map is read, then 100 just before the command
            // runs.
            worker.ReportProgress(progress += 5);

            INodeMap deviceNodeMap = null;

            try
            {

                string[] state = new string[] { string.Empty, string.Empty };
                state[0] = "Accessing Device NodeMap...";
                worker.ReportProgress(50, state);

                // Return TLDeviceNodemap for GigE cameras only
                if (device.IsGigECamera)
                {
                    deviceNodeMap = device.CameraObject.GetTLDeviceNodeMap();
                    // The auto force IP node must exist and be readable; otherwise the camera is
                    // left as it is and a warning is logged.
                    ICommand node = deviceNodeMap.GetNode<ICommand>("GevDeviceAutoForceIP");
                    if ((node != null) && node.IsReadable)
                    {
                        state[0] = "Executing command...";
                        state[1] = string.Format("Performing Force IP for camera {0} on {1}", device.CameraObject.GetDeviceSerialNumber(), device.AdapterInterface.ToString());
                        worker.ReportProgress(100, state);

                        // Force IP on this device. 
                        node.Execute();
                    }
                    else
                    {
                        state[0] = string.Format("ForceIP node unavailable for device: {0}", device.Serial);
                        log.Warn(string.Format("ForceIP node unavailable for device: {0}", device.InterfaceID));
                    }
                }
                else
                {
                    // Non-GigE records are only logged.
                    log.Warn(string.Format("Device is not a camera, cannot call forceIP node directly: {0}", device.Serial));
                }

            }
            catch (Exception ex)
            {
                log.Error(string.Format("Error on force IP of device {0}, error: {1}", device.ToString(), ex.Message));
            }

            return true;
        }


        private void forceIPWorkerForAllDevicesOnInterface_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            DeviceRecord device = e.Argument as DeviceRecord;
            string[] state = new string[] { string.Empty, string.Empty };
            if (device == null)
            {
                return;
            }

            string interfaceName = "";
            try
            {
                DeviceInformation interfaceInfo = new DeviceInformation(device.AdapterInterface.GetTLNodeMap());
                if (interfaceInfo != null)
                {
                    interfaceName = interfaceInfo.InterfaceDisplayName;
                }
            }
            catch (Exception ex)
            {
                log.Debug("Error accessing InterfaceDisplayName.", ex);
            }

            string serialNumber = "";
            try
            {
                DeviceInformation deviceInfo = new DeviceInformation(device.CameraObject.GetTLDeviceNodeMap());
                if (deviceInfo != null)
                {
                    serialNumber = deviceInfo.DeviceSerialNumber;
                }
            }
            catch (Exception ex)
            {
                log.Debug("Error accessing DeviceSerialNumber.", ex);
            }
            worker.ReportProgress(0);

            try
            {
                // Any record with an interface, camera or adapter, runs auto force IP for every
                // camera on that interface; only a camera without an interface is rejected.
                if (device.AdapterInterface != null)
                {
                    INodeMap interfaceNodeMap = device.AdapterInterface.GetTLNodeMap();


                    state[0] = "Accessing NodeMap...";
                    state[1] = string.Format("Performing Auto Force IP for all cameras on {0}", interfaceName);
                    worker.ReportProgress(30, state);

                    ICommand node = interfaceNodeMap.GetNode<ICommand>("GevDeviceAutoForceIP");
                    if ((node != null) && node.IsWritable)
                    {
                        IInteger deviceSelector = interfaceNodeMap.GetNode<IInteger>("DeviceSelector");
                        if ((deviceSelector != null) && deviceSelector.IsWritable)
                        {
                            StringReg deviceID = interfaceNodeMap.GetNode<StringReg>("DeviceID");
                            int numCameras = device.AdapterInterface.GetCameras().Count();
                            // Uses the same progress and index order as forceIPWorker_DoWork: 60
                            // points spread over the cameras, visited from the last index to the
                            // first.
                            int percent = 60 / numCameras;
                            for (int i = 0; i < numCameras; ++i)
                            {
                                int j = numCameras - 1 - i;
                                deviceSelector.Value = j;
                                string id = "";
                                if (deviceID != null && deviceID.IsReadable)
                                {
                                    id = deviceID.Value;
                                }
                                state[0] = "Executing command...";
                                state[1] = string.Format("Performing Auto Force IP for camera index {0} on {1}", j, interfaceName);
                                worker.ReportProgress(30 + i * percent, state);

                                node.Execute();
                                if(id != "")
                                {
                                    _deviceIDsToSearch.Add(id);
                                    _searchForCamerasUponRefresh = true;
                                }
                            }
                        }
                        else
                        {
                            state[0] = "Unable to select devices to perform ForceIP";
                            _searchForCamerasUponRefresh = false;
                        }
                    }
                    else
                    {
                        state[0] = "GevDeviceAutoForceIP unavailable for this interface";
                        _searchForCamerasUponRefresh = false;
                    }
                }
                else if (device.CameraObject != null)
                {
                    log.Error("No adapter available to toggle AutoForceIP on interface");
                    throw new Exception("No adapter available to toggle AutoForceIP on interface");
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        private void forceIPWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Enables the control again and shows the tree; the tree is not re-enumerated here, so
            // moved cameras appear after the next refresh.
            this.IsEnabled = true;
            rootContainer.Content = treeGrid;
        }

        private void forceIPWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Reports without a state array only move the bar; reports with one also set its top
            // and bottom text, from elements 0 and 1.
            int percentComplete = e.ProgressPercentage;
            string[] state = e.UserState as string[];

            // report progress to progress bar
            _circularProgressBar.Value = percentComplete;
            if (state != null)
            {
                // let user know what is going on
                _circularProgressBar.TopMessage = state[0];
                _circularProgressBar.BottomMessage = state[1];
            }
        }

        private void SavePersistentIPConfig(DeviceRecord record)
        {
            // A null record is ignored; non-GigE records, records without a camera object and
            // records without an adapter parent are only logged.
            if (record == null)
            {
                return;
            }

            string msg = string.Format("Problem saving persistent IP configuration for camera {0}.", record.Serial);
            if (!record.IsGigECamera || record.CameraObject == null)
            {
                log.Error(msg);
                return;
            }

            DeviceRecord parent = record.parent;
            if (parent == null || parent.AdapterInterface == null)
            {
                log.Error(msg);
                return;
            }

            // The flag is set before the worker starts and blocks left-click selection of the row
            // until the save ends.
            record.SavePersistentInProgress = true;
            BackgroundWorker savePersistentWorker = new BackgroundWorker();
            savePersistentWorker.WorkerReportsProgress = true;
            savePersistentWorker.DoWork += new DoWorkEventHandler(savePersistentWorker_DoWork);
            savePersistentWorker.ProgressChanged += new ProgressChangedEventHandler(savePersistent_ProgressChanged);
            savePersistentWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(savePersistent_RunWorkerCompleted);
            // Each save runs on its own worker, so several cameras queued by one refresh are saved
            // at the same time.
            savePersistentWorker.RunWorkerAsync(record);
        }

        private void savePersistentWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            DeviceRecord record = (DeviceRecord)e.Argument;
            IManagedCamera camera = null;
            try
            {
                IManagedCameraList camList = null;
                long ipAddress = 0;
                // The interface's current camera list is fetched so the save works on a fresh
                // camera handle for the serial.
                if (record.AdapterInterface != null)
                {
                    camList = record.AdapterInterface.GetCameras();
                }

                if ((record.IsCamera == true) && (record.CameraObject != null))
                {
                    camera = record.CameraObject;
                } else
                {
                    log.Error(string.Format("No camera object available to save persistent IP for camera {0}", record.Serial));
                    return;
                }
                // The record's own object is replaced by the one from the interface list with the
                // same serial; the earlier check only makes sure the record is a camera with an
                // object.
                camera = camList.GetBySerial(record.Serial);

                // Adapter object is needed to determine the appropriate subnet ip address to configure on the camera.
                try
                {
                    INodeMap adapterNodeMap = record.AdapterInterface.GetTLNodeMap();
                    // The adapter's own address is read here and later written as the camera's
                    // persistent default gateway; if it cannot be read, 0 is written.
                    ipAddress = adapterNodeMap.GetNode<IInteger>("GevInterfaceSubnetIPAddress").Value;
                }
                catch (Exception ex)
                {
                    log.Warn(string.Format("Could not get parent adapter IP address on interface: {0}, error: {1}", record.AdapterInterface.ToString(), ex.Message));
                }

                // Progress reports carry the record, so the handler can show the value on that
                // row.
                worker.ReportProgress(10, record);

                // Initialize Camera
                camera.Init();
                
                // Get Camera nodemap
                INodeMap cameraNodeMap = camera.GetNodeMap();

                // Get nodes
                IInteger currentip = cameraNodeMap.GetNode<IInteger>("GevCurrentIPAddress");
                // All six IP nodes must exist; if any is missing the save stops after Init, and
                // finally still deinitializes the camera.
                IInteger currentsubnet = cameraNodeMap.GetNode<IInteger>("GevCurrentSubnetMask");
                IBool currentdhcp = cameraNodeMap.GetNode<IBool>("GevCurrentIPConfigurationPersistentIP");

                IInteger persistip = cameraNodeMap.GetNode<IInteger>("GevPersistentIPAddress");
                IInteger persistsubnet = cameraNodeMap.GetNode<IInteger>("GevPersistentSubnetMask");
                IInteger persistdefaultgateway = cameraNodeMap.GetNode<IInteger>("GevPersistentDefaultGateway");

                if ((currentip == null) || (currentsubnet == null) || (currentdhcp == null) || (persistip == null) || (persistsubnet == null) || (persistdefaultgateway == null))
                {
                    log.Error("One or more required IP configuration nodes are null.");
                    return;
                }
                    
               
                // Set persistent IP nodes to current values.
                worker.ReportProgress(25, record);
                // The camera is switched to persistent-IP configuration before the persistent
                // values are written.
                if ((currentdhcp != null) && currentdhcp.IsWritable)
                {
                    currentdhcp.Value = true;
                }

                // The persistent address and mask are copied from the current ones, so the address
                // the camera has now, for example one set by force IP, survives a power cycle.
                if ((persistip != null) && persistip.IsWritable && (currentip != null) && currentip.IsReadable)
                {
                    persistip.Value = currentip.Value;
                }

                worker.ReportProgress(50, record);
                if ((persistsubnet != null) && persistsubnet.IsWritable && (currentsubnet != null) && currentsubnet.IsReadable)
                {
                    persistsubnet.Value = currentsubnet.Value;
                }

                worker.ReportProgress(75, record);
                if(persistdefaultgateway != null && persistdefaultgateway.IsWritable)
                {
                    // Persistent gateway is written whenever its node is writable, even when it
                    // holds 0 because the adapter address could not be read.
                    persistdefaultgateway.Value = ipAddress;
                }

                worker.ReportProgress(100, record);
            }
            catch (Exception ex)
            {
                log.Error(string.Format("Problem saving persistent IP configuration for camera {0}", record.Serial), ex);
                return;
            }
            finally
            {
                // Runs on every path, including the early returns, so the flag is cleared, the
                // record is handed back and an initialized camera is deinitialized.
                record.SavePersistentInProgress = false;
                e.Result = record;

                if (camera != null && camera.IsInitialized())
                {
                    camera.DeInit();
                }
            }
        }

        private void savePersistent_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Writes the reported percentage onto the record named in the report, so the progress
            // shows on that row.
            int percentComplete = e.ProgressPercentage;

            DeviceRecord record = e.UserState as DeviceRecord;
            if (record != null)
            {
                record.SavePersistentProgressValue = percentComplete;
            }
        }

        private void savePersistent_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Failures inside the work method are caught and logged there; this message box covers
            // errors that still reach the worker.
            if (e.Error != null)
            {
                log.Error("Background worker error", e.Error);
                MessageBox.Show("Error saving persistent IP: " + e.Error.Message);
            }

            DeviceRecord device = e.Result as DeviceRecord;
            // Clears the in-progress flag and resets the progress value to 0 so the row returns to
            // normal.
            if (device != null)
            {
                device.SavePersistentInProgress = false;
                device.SavePersistentProgressValue = 0;
            }
        }

        private void MenuItemUpdateFirmware_Click(object sender, RoutedEventArgs e)
        {
            // Firmware update starts from the selected camera record; placeholder and third-party
            // rows have no camera object and return.
            AnalyticsLogUserAction("Firmware Update Camera Selection");

            DeviceRecord device;
            try
            {
                device = (DeviceRecord)DeviceTreeView.SelectedItem;
            }
            catch (Exception)
            {
                return;
            }
            if (device == null || device.CameraObject == null)
            {
                return;
            }
            // The initialized state is read before the starting event, because the host's handler
            // may close the camera.
            bool camIsAlreadyInitialized = device.CameraObject.IsInitialized();
            
            if (this.OnDeviceFirmwareUpdateStarting != null)
            {
                CameraSelectionWindow.FirmwareUpdateEventArgs args = new CameraSelectionWindow.FirmwareUpdateEventArgs()
                {
                    IsStarting = true,
                    IsFinished = false,
                    ErrorMessage = "",
                    Camera = device.CameraObject
                };
                this.OnDeviceFirmwareUpdateStarting(this, args);
                // With a starting handler, only a camera that was initialized both before and
                // after the handler stops the update.
                if (camIsAlreadyInitialized == true)
                {
                    if (device.CameraObject.IsInitialized() == true)
                    {
                        return;
                    }
                }
            }
            else
            {
                // Without a handler, an initialized camera is refused with a warning instead.
                if (camIsAlreadyInitialized == true)
                {
                    System.Windows.Forms.MessageBox.Show("WARNING: Device In Use!"
                                     + Environment.NewLine
                                     + Environment.NewLine
                                     + "Close any connections to this device before continuing firmware update.", "Device In Use",
                                     System.Windows.Forms.MessageBoxButtons.OK,
                                     System.Windows.Forms.MessageBoxIcon.Warning);
                    return;
                }
            }

            // Get camera info
            INodeMap nodeMap = device.CameraObject.GetTLDeviceNodeMap();
            // Invalidating first makes the confirmation dialog show current device values rather
            // than cached ones.
            nodeMap.InvalidateNodes();
            DeviceInformation info = new DeviceInformation(nodeMap);
            FirmwareUpdateConfirmationDialog upDialog = new FirmwareUpdateConfirmationDialog(info);
            Point pointBasedOnMainWindow = this.PointToScreen(new Point(0, 0));
            upDialog.Left = pointBasedOnMainWindow.X + (this.ActualWidth / 3);
            upDialog.Top = pointBasedOnMainWindow.Y - upDialog.ActualHeight;
            upDialog.ShowDialog();

            if (upDialog.Cancelled)
            {
                return;
            }

            // An empty path or a path to a missing file shows a message and ends without starting
            // an update.
            if ((upDialog.FilePath.Length == 0) || !File.Exists(upDialog.FilePath))
            {
                MessageBox.Show(string.Format("Please provide a valid firmware file for {0} ({1})", info.DeviceModelName, info.DeviceSerialNumber),
                    "Invalid file path", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else
            {
                // The file path is stored on the shared helper before the confirmation, and the
                // update starts only on Yes.
                _helper.Path = upDialog.FilePath;
                MessageBoxResult confirmResult = MessageBox.Show(string.Format("WARNING. {0}Do not connect or disconnect ANY cameras while updating firmware!{0}Continue?", Environment.NewLine), string.Format("Firmware Update Notice for {0}", info.DeviceDisplayName), MessageBoxButton.YesNo, MessageBoxImage.Asterisk);
                if (confirmResult == MessageBoxResult.Yes)
                {
                    log.Debug(string.Format("{0}Performing firmware update", (string.IsNullOrEmpty(info.DeviceSerialNumber) ? " " : Environment.NewLine + "[SN:" + info.DeviceSerialNumber + "] ") ));

                    // State is set on the UI thread before the thread-pool work starts: the device
                    // record, its updating flag, the progress bar, the disabled control and the
                    // update flag that makes the following refresh wait for the reboot.
                    _deviceSelectedForUpdate = device;
                    device.IsUpdating = true;
                    device.FirmwareUpdateProgress = 0;
                    _circularProgressBar = new CircularProgressBar()
                    {
                        Value = 0,
                        TopMessage = "Please wait...",
                        BottomMessage = String.Format("Loading firmware for {0} ({1})", info.DeviceModelName, info.DeviceSerialNumber)
                    };
                    rootContainer.Content = _circularProgressBar;
                    _helper.Info = info;
                    this.IsEnabled = false;
                    // Going through the property also disables the scrollbars; the helper runs on
                    // a thread-pool thread and reports through its events.
                    IsFirmwareUpdateInProgress = true;

                    // Run from thread.
                    ThreadPool.QueueUserWorkItem(new WaitCallback(ThreadProc), _helper);
                }
                else
                {
                    return;
                }
            }
        }

        private void MenuItemDeviceReset_Click(object sender, RoutedEventArgs e)
        {
            AnalyticsLogUserAction("Reset Device");

            // Reset starts from the selected camera record.
            DeviceRecord device;
            try
            {
                device = (DeviceRecord)DeviceTreeView.SelectedItem;
            }
            catch (Exception)
            {
                return;
            }
            if (device == null || device.CameraObject == null)
            {
                return;
            }

            bool camIsAlreadyInitialized = device.CameraObject.IsInitialized();
            // Updater devices are reset through the transport-layer node map without initializing
            // the camera.
            if (device.IsUpdater)
            {
                INodeMap tlDeviceNodeMap = device.CameraObject.GetTLDeviceNodeMap();
                tlDeviceNodeMap.InvalidateNodes();
                ICommand tlDeviceReset = tlDeviceNodeMap.GetNode<ICommand>("DeviceReset");
                // A missing or unwritable reset command is reported as an error and nothing runs.
                if ((tlDeviceReset == null) || !tlDeviceReset.IsWritable)
                {
                    System.Windows.Forms.MessageBox.Show("ERROR: Device Reset TL Node is not accessible.", "Device TL Node not accessible",
                                   System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
                else
                {
                    try
                    {
                        tlDeviceReset.Execute();
                    }
                    catch (Exception ex)
                    {
                        // This is not a failure.  ResetDevice always returns resource access error.
                        log.Debug("Reset TL Device Node has issues due to: " + ex.Message);
                    }
                }
                
            }
            else
            {
                //   First Init camera if it is not already initialized.. 
                if (device.CameraObject.IsInitialized() == false)
                {
                    // The GenICam node map needs an initialized camera; a camera that is already
                    // initialized is first handed to the disconnect handler and then initialized
                    // again if that handler closed it.
                    device.CameraObject.Init();
                }
                else
                {
                    if (OnDeviceDisconnectCommandExecuted != null)
                    {
                        OnDeviceDisconnectCommandExecuted(this, new CameraSelectionWindow.DeviceEventArgs()
                        {
                            IsCamera = (!device.IsAdapter && !device.IsSystem),
                            Interface = device.AdapterInterface,
                            Camera = device.CameraObject,
                            IsSystem = device.IsSystem,
                            System = device.SystemObject
                        });
                    }
                    if (device.CameraObject.IsInitialized() == false)
                    {
                        device.CameraObject.Init();
                    }
                }
                // Locate the DeviceReset command on the device and execute it.

                INodeMap cameraNodeMap = device.CameraObject.GetNodeMap();
                // The reset command is read from the device's own node map; a missing or
                // unwritable node is reported, and an exception during execute is logged at Debug
                // only.
                ICommand devResetCmd = cameraNodeMap.GetNode<ICommand>("DeviceReset");
                if ((devResetCmd == null) || !devResetCmd.IsWritable)
                {
                    System.Windows.Forms.MessageBox.Show("ERROR: Device Reset Node is not accessible.", "Device Node not accessible",
                                   System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
                else
                {
                    try
                    {
                        devResetCmd.Execute();
                    }
                    catch (Exception ex)
                    {
                        // This is not a failure.  ResetDevice always returns resource access error.
                        log.Debug("Reset Device Node has issues due to: " + ex.Message);

                    }
                }
            }
        }

        private void ThreadProc(Object stateInfo)
        {
            FirmwareUpdateHelper helper = (FirmwareUpdateHelper)stateInfo;
            // The pool thread is named after the device serial for diagnostics.
            Thread.CurrentThread.Name = "ThreadPool: " + helper.Info.DeviceSerialNumber;
            try
            {
                helper.DoFirmwareUpdate();
            }
            catch (Exception e)
            {
                log.Warn(e);
                // If the helper throws, completion is reported directly as a failure with the
                // exception message, using the serial from the record chosen at the start.
                UpdateHelper_UpdatedCompleted(false, _deviceSelectedForUpdate.Serial, e.Message);
            }
        }

        private void UpdateHelper_UpdatedCompleted(bool success, string serial, string result)
        {
            // Called from the helper's thread, so all work is queued on the Dispatcher.
            Dispatcher.BeginInvoke(new Action(() =>
            {
                // Hide progress bar
                this.IsEnabled = true;

                // The message for a failure includes the helper's error text and asks for a power
                // cycle; worker_ProgressChanged then shows it above the reboot countdown.
                _firmwareUpdateMessage = success ? "Device was updated successfully." :
                    string.Format("A problem was encountered during firmware update.{0}Error: {1}.{0}Please power cycle the device and try again.", Environment.NewLine, result);

                // The refresh runs with the update flag still set, so worker_DoWork waits 16
                // seconds with a countdown before it enumerates.
                Notice(log, _firmwareUpdateMessage);

                // Refresh camera list this will blow away existing camera list then add an updated one making our existing properties stale
                // Don't show the progress UI to the user, we show it below.
                RefreshCameraList(true);

                // The updating flag and the finished event use the record from before the refresh,
                // so the camera in the event is the object held before the device rebooted.
                _deviceSelectedForUpdate.IsUpdating = false;
                _circularProgressBar.Value = 0;
                _circularProgressBar.BottomMessage = "";
                _circularProgressBar.TopMessage = "";

                if (this.OnDeviceFirmwareUpdateFinished != null)
                {
                    CameraSelectionWindow.FirmwareUpdateEventArgs args = new CameraSelectionWindow.FirmwareUpdateEventArgs()
                    {
                        IsStarting = false,
                        IsFinished = true,
                        IsSuccessful = success,
                        ErrorMessage = _firmwareUpdateMessage,
                        Camera = _deviceSelectedForUpdate.CameraObject
                    };
                    this.OnDeviceFirmwareUpdateFinished(this, args);
                }
            }));
        }

        private void UpdateHelper_ReceiveUpdatorMessage(string serial, string message)
        {
            Dispatcher.BeginInvoke(new Action(() =>
            {
                // The progress bar is updated on the UI thread; logging happens on the helper
                // thread.
                _circularProgressBar.BottomMessage = message;
            }));
            log.Debug(string.Format("Firmware update message: {0} :: {1}", serial, message));
        }

        private void UpdateHelper_ProgressChanged(string serial, string action, int globalPercent, int currentPercent)
        {
            Dispatcher.BeginInvoke(new Action(() =>
            {
                // Only the overall percentage moves the bar; the per-step percentage is not used.
                _circularProgressBar.Value = globalPercent;
                _circularProgressBar.BottomMessage = action;
            }));
            log.Debug(string.Format("Firmware update progress: {0} :Progress: {1}", serial, globalPercent));
        }

        private IPAddress GetNetworkAddress(IPAddress address, IPAddress subnetMask)
        {
            byte[] ipAdressBytes = address.GetAddressBytes();
            byte[] subnetMaskBytes = subnetMask.GetAddressBytes();

            if (ipAdressBytes.Length != subnetMaskBytes.Length)
                throw new ArgumentException("Lengths of IP address and subnet mask do not match.");

            byte[] broadcastAddress = new byte[ipAdressBytes.Length];
            for (int i = 0; i < broadcastAddress.Length; i++)
            {
                broadcastAddress[i] = (byte)(ipAdressBytes[i] & subnetMaskBytes[i]);
            }
            return new IPAddress(broadcastAddress);
        }

        private void UserControl_KeyUp(object sender, KeyEventArgs e)
        {
            // F5 starts a refresh; like other refresh calls, it is dropped while an enumeration is
            // running.
            if (e.Key == Key.F5)
            {
                RefreshCameraList();
            }
        }

        /// <summary>
        /// Gets the next available ip address on an interface that does not conflict with another device.
        /// </summary>
        private long GetUniqueIPAddressOnInterface(IManagedInterface iface)
        {
            try
            {
                // Collects every address in use on the interface (adapter, gateway, each camera's
                // IP and gateway) and returns the lowest free host address in the subnet, or 0 on
                // failure.
                List< long> list = new List< long >();
                INodeMap interfaceNodeMap = iface.GetTLNodeMap();

                IInteger interfaceCurrentIpAddress = interfaceNodeMap.GetNode<IInteger>("GevInterfaceSubnetIPAddress");
                IInteger interfaceCurrentSubnetMask = interfaceNodeMap.GetNode<IInteger>("GevInterfaceSubnetMask");
                IInteger gatewayIp = interfaceNodeMap.GetNode<IInteger>("GevInterfaceGateway");

                long baseIp = 0;
                // The adapter's address is the preferred base; if it cannot be read, the first
                // camera address or gateway read below takes its place.
                if ((interfaceCurrentIpAddress != null) && interfaceCurrentIpAddress.IsReadable)
                {
                    baseIp = interfaceCurrentIpAddress.Value;
                    list.Add(interfaceCurrentIpAddress.Value);
                }

                if ((gatewayIp != null) && gatewayIp.IsReadable)
                {
                    list.Add(gatewayIp.Value);
                }

                long subnetMask = 0;
                if ((interfaceCurrentSubnetMask != null) && interfaceCurrentSubnetMask.IsReadable)
                {
                    subnetMask = interfaceCurrentSubnetMask.Value;
                }

                ManagedCameraList cameraList = iface.GetCameras();
                foreach (IManagedCamera cam in cameraList)
                {
                    INodeMap tlDeviceNodeMap = cam.GetTLDeviceNodeMap();
                    IInteger deviceIpAddress = tlDeviceNodeMap.GetNode<IInteger>("GevDeviceIPAddress");
                    IInteger deviceGateway = tlDeviceNodeMap.GetNode<IInteger>("GevDeviceGateway");

                    if ((deviceIpAddress != null) && deviceIpAddress.IsReadable)
                    {
                        list.Add(deviceIpAddress.Value);
                        if (baseIp == 0)
                        {
                            baseIp = deviceIpAddress.Value;
                        }
                    }
                    if ((deviceGateway != null) && deviceGateway.IsReadable)
                    {
                        list.Add(deviceGateway.Value);
                        if (baseIp == 0)
                        {
                            baseIp = deviceGateway.Value;
                        }
                    }

                    // If the subnet mask is zero, ip's will resolve to zero.  Fetch the subnet mask from the first cam.
                    if (subnetMask == 0)
                    {
                        // A mask of zero would make every address mask to zero, so the first
                        // readable camera mask is used instead.
                        IInteger currentSubnetMask = tlDeviceNodeMap.GetNode<IInteger>("GevDeviceSubnetMask");
                        if ((currentSubnetMask != null) && currentSubnetMask.IsReadable)
                        {
                            subnetMask = currentSubnetMask.Value;
                        }
                    }
                }

                // Without a base address or a mask nothing can be computed, and 0 is returned as
                // the failure value.
                if ((baseIp == 0) || (subnetMask == 0))
                {
                    log.Error("Could not determine base IP or subnet mask for unique IP calculation.");
                    return 0;
                }

                long subnetAddress = baseIp & subnetMask;
                long broadcastIP = subnetAddress | ~subnetMask & 0xFFFFFFFF;

                for (long ipaddress = subnetAddress + 1; ipaddress < broadcastIP; ++ipaddress)
                {
                    if (!list.Contains(ipaddress))
                    {
                        return ipaddress;
                    }
                }

                log.Error("No available unique IP address found in subnet.");
                return 0;
            }
            catch (Exception ex)
            {
                log.Error("Problem retrieving a valid IP address.", ex);
                return 0;
            }
        }

        #region Sorting

        private void sortSerialColumn_Click(object sender, RoutedEventArgs e)
        {
            AnalyticsLogUserAction(getMenuItemName(sender));

            // Sort options act as a radio group: all are cleared, then only the chosen one is
            // checked.
            UncheckAllSortingOptions();

            sortSerialColumn.IsChecked = true;
            // The whole record tree is flattened and ordered by serial with ordinal-free string
            // comparison from LINQ's default comparer; the flat list replaces the tree view's
            // nesting.
            _sortedChildren = _rootAdapter.GetAllChildren().OrderBy(child => child.Serial);

            // Use alternate colors to indicate different result batches
            ApplyNewRowColors();

            // Update UI
            _message.ContextMenu.Visibility = System.Windows.Visibility.Collapsed;
            // The element at position 0 of the ordered list is removed before binding.
            treeGrid.DataContext = asListRemoveFirstItem(_sortedChildren);
            rootContainer.Content = treeGrid;

            // Always show the sorted column when sorting is checked
            if (!showSerialColumn.IsChecked)
            {
                showSerialColumn.IsChecked = true;
            }
        }

        private void sortDeviceCountColumn_Click(object sender, RoutedEventArgs e)
        {
            AnalyticsLogUserAction(getMenuItemName(sender));

            UncheckAllSortingOptions();

            sortDeviceCountColumn.IsChecked = true;
            // Same as the serial sort, ordered by device index count.
            _sortedChildren = _rootAdapter.GetAllChildren().OrderBy(child => child.DeviceIndexCount);

            // Use alternate colors to indicate different result batches
            ApplyNewRowColors();

            // Update UI
            _message.ContextMenu.Visibility = System.Windows.Visibility.Collapsed;
            treeGrid.DataContext = asListRemoveFirstItem(_sortedChildren);
            rootContainer.Content = treeGrid;

            // Always show the sorted column when sorting is checked
            if (!showDeviceCountColumn.IsChecked)
            {
                showDeviceCountColumn.IsChecked = true;
            }
        }

        private void sortBusColumn_Click(object sender, RoutedEventArgs e)
        {
            AnalyticsLogUserAction(getMenuItemName(sender));

            UncheckAllSortingOptions();

            sortBusNumberColumn.IsChecked = true;
            // Same pattern, ordered by bus number, which showAllColumns_Click does not turn on.
            _sortedChildren = _rootAdapter.GetAllChildren().OrderBy(child => child.BusNumber);

            // Use alternate colors to indicate different result batches
            ApplyNewRowColors();

            // Update UI
            _message.ContextMenu.Visibility = System.Windows.Visibility.Collapsed;
            treeGrid.DataContext = asListRemoveFirstItem(_sortedChildren);
            rootContainer.Content = treeGrid;

            // Always show the sorted column when sorting is checked
            if (!showBusNumberColumn.IsChecked)
            {
                showBusNumberColumn.IsChecked = true;
            }
        }

        private void sortIPAddressColumn_Click(object sender, RoutedEventArgs e)
        {
            AnalyticsLogUserAction(getMenuItemName(sender));

            UncheckAllSortingOptions();

            sortIPAddressColumn.IsChecked = true;
            _sortedChildren = _rootAdapter.GetAllChildren().OrderBy(child => child.IPAddress);

            // Use alternate colors to indicate different result batches
            ApplyNewRowColors();

            // Update UI
            _message.ContextMenu.Visibility = System.Windows.Visibility.Collapsed;
            treeGrid.DataContext = asListRemoveFirstItem(_sortedChildren);
            rootContainer.Content = treeGrid;

            // Always show the sorted column when sorting is checked
            if (!showIPAddressColumn.IsChecked)
            {
                showIPAddressColumn.IsChecked = true;
            }
        }

        // Removes the first item in a List (the reference to the root adapter) to allow for proper display.
        private List<DeviceRecord> asListRemoveFirstItem(IEnumerable<DeviceRecord> enumerable)
        {
            // Drops whatever sorted into index 0; an empty sequence makes RemoveAt throw.
            List<DeviceRecord> asList = enumerable.ToList();
            asList.RemoveAt(0);
            return asList;
        }


        private void sortSubnetMaskColumn_Click(object sender, RoutedEventArgs e)
        {
            AnalyticsLogUserAction(getMenuItemName(sender));

            UncheckAllSortingOptions();

            sortSubnetMaskColumn.IsChecked = true;
            // Same pattern, ordered by subnet mask text; this handler does not collapse the
            // message's context menu.
            _sortedChildren = _rootAdapter.GetAllChildren().OrderBy(child => child.SubnetMask);

            // Use alternate colors to indicate different result batches
            ApplyNewRowColors();

            // Update UI
            treeGrid.DataContext = asListRemoveFirstItem(_sortedChildren);
            rootContainer.Content = treeGrid;

            // Always show the sorted column when sorting is checked
            if (!showSubnetMaskColumn.IsChecked)
            {
                showSubnetMaskColumn.IsChecked = true;
            }
        }

        private void sortFirmwareVersionColumn_Click(object sender, RoutedEventArgs e)
        {
            AnalyticsLogUserAction(getMenuItemName(sender));

            UncheckAllSortingOptions();

            sortFirmwareVersionColumn.IsChecked = true;
            // Firmware versions are compared as text, not numerically.
            _sortedChildren = _rootAdapter.GetAllChildren().OrderBy(child => child.FirmwareVersion);

            // Use alternate colors to indicate different result batches
            ApplyNewRowColors();

            // Update UI
            _message.ContextMenu.Visibility = System.Windows.Visibility.Collapsed;
            treeGrid.DataContext = asListRemoveFirstItem(_sortedChildren);
            rootContainer.Content = treeGrid;

            // Always show the sorted column when sorting is checked
            if (!showFirmwareVersionColumn.IsChecked)
            {
                showFirmwareVersionColumn.IsChecked = true;
            }
        }

        private void sortLinkSpeedColumn_Click(object sender, RoutedEventArgs e)
        {
            AnalyticsLogUserAction(getMenuItemName(sender));

            UncheckAllSortingOptions();

            sortLinkSpeedColumn.IsChecked = true;
            // Link speeds are stored as text, so they are ordered as strings rather than numbers.
            _sortedChildren = _rootAdapter.GetAllChildren().OrderBy(child => child.LinkSpeed);

            // Use alternate colors to indicate different result batches
            ApplyNewRowColors();

            // Update UI
            _message.ContextMenu.Visibility = System.Windows.Visibility.Collapsed;
            treeGrid.DataContext = asListRemoveFirstItem(_sortedChildren);
            rootContainer.Content = treeGrid;

            // Always show the sorted column when sorting is checked
            if (!showLinkSpeedColumn.IsChecked)
            {
                showLinkSpeedColumn.IsChecked = true;
            }
        }

        private void sortNone_Click(object sender, RoutedEventArgs e)
        {
            AnalyticsLogUserAction(getMenuItemName(sender));
            UncheckAllSortingOptions();

            sortNone.IsChecked = true;

            // Revert row colors
            if (_sortedChildren != null)
            {
                // Puts back the colours that the last sort saved; records with no saved colour
                // keep their current one.
                foreach (DeviceRecord item in _sortedChildren)
                {
                    string color = "";
                    if (_colorDictionary.TryGetValue(item, out color) == true)
                    {
                        item.RowColor = color;
                    }
                }
            }

            // Update UI
            _message.ContextMenu.Visibility = System.Windows.Visibility.Collapsed;
            // sort by default sort order
            ObservableCollection<DeviceRecord> asList = _rootAdapter.Items;
            // The default view orders only the root's direct Items by model and keeps the tree
            // nesting rather than a flat list.
            _sortedChildren = asList.OrderBy(child => child.Model);
            treeGrid.DataContext = _sortedChildren;
            rootContainer.Content = treeGrid;
		}
        #endregion

        private void ApplyNewRowColors()
        {
            // Use alternate colors to indicate different result batches
            _colorDictionary.Clear();
            // Saves each record's current colour and then paints alternating rows: even positions
            // white, odd positions light gray.
            int color = 0;
            foreach (DeviceRecord item in _sortedChildren)
            {
                // Add to dictionary if not there
                _colorDictionary.Add(item, item.RowColor);

                // Add throws if the same record appears twice in the ordered list.
                item.RowColor = ((color++ % 2 != 0) ? "LightGray" : "White");
            }
        }

        private void UncheckAllSortingOptions()
        {
            // Clears every sort option, including "none", so the caller can check exactly one.
            sortSerialColumn.IsChecked = false;
            sortDeviceCountColumn.IsChecked = false;
            sortIPAddressColumn.IsChecked = false;
            sortSubnetMaskColumn.IsChecked = false;
            sortLinkSpeedColumn.IsChecked = false;
            sortFirmwareVersionColumn.IsChecked = false;
            sortBusNumberColumn.IsChecked = false;
            sortNone.IsChecked = false;
        }

        #endregion

        private void ToolBar_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            ToolBar toolBar = sender as ToolBar;

            // Template parts are looked up by name; parts missing from the template are left
            // alone.
            FrameworkElement overflowButton = toolBar.Template.FindName("OverflowGrid", toolBar) as FrameworkElement;

            if (overflowButton != null)
            {
                // The overflow button is shown only while items overflow.
                overflowButton.Visibility = (toolBar.HasOverflowItems ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed);
            }

            FrameworkElement mainPanelBorder = toolBar.Template.FindName("MainPanelBorder", toolBar) as FrameworkElement;

            // An 11-unit right margin leaves room for the overflow button while it is shown.
            if (mainPanelBorder != null)
                mainPanelBorder.Margin = (toolBar.HasOverflowItems ? new Thickness(0, 0, 11, 0) : new Thickness(0));
        }

        private void MenuItem_Click(object sender, RoutedEventArgs e)
        {
        }

        private void MenuItemGetFC2_Click(object sender, RoutedEventArgs e)
        {
            AnalyticsLogUserAction("Link to FC2");

            // Opens a fixed web address with the shell's default handler.
            System.Diagnostics.Process.Start(@"https://downloads.example/products/flycapture-sdk/");
        }

        private void UpdateTooltips()
        {
            // Have all the tooltips revert to their default state by making them empty.
            CopyButtonTooltip = "";
            // Each assignment raises PropertyChanged for its tooltip; the setters ignore the
            // value, so the getters work the text out again from the current selection.
            PropertyButtonTooltip = "";
            AdapterForceIPContextMenuTooltip = "";
            StartButtonTooltip = "";
        }

        #region Logging Helpers

        /// <summary>
        /// Log sticky 'NOTICE' messages.
        /// </summary>
        public static void Notice(log4net.ILog log, object message, Exception ex = null)
        {
            // Writes at log4net's Notice level, between Info and Warn, through the logger's
            // underlying ILogger.
            log.Logger.Log(null, log4net.Core.Level.Notice, message, ex);
        }

        #endregion

        /// <summary>
        /// Updates the user control when it is resized.
        /// </summary>
        private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // This forces the new UI to scale when a firmware update is changed.
            if (_updateInProgress == true)
            {
                // Only during firmware updates: the progress bar's value is nudged by 0.01 and its
                // message written back, both queued on the Dispatcher, so the bar redraws at the
                // new size.
                try
                {
                    Dispatcher.BeginInvoke(new Action(() =>
                    {
                        _circularProgressBar.Value = _circularProgressBar.Value + 0.01;
                        _circularProgressBar.BottomMessage = _circularProgressBar.BottomMessage;
                    }));
                }
                catch (Exception ex)
                {
                    log.Debug(ex.Message);
                }
            }
		}

        private void rootContainer_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // Scrolls the container by the wheel delta, so one notch of 120 moves the view up or
            // down 120 units; marking it handled stops inner controls from scrolling too.
            ScrollViewer scrollViewer = (ScrollViewer)sender;
            scrollViewer.ScrollToVerticalOffset(scrollViewer.VerticalOffset - e.Delta);
            e.Handled = true;
        }
    }
}
