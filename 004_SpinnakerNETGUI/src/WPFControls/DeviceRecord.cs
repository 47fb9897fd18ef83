/*
 * Models one row of a device tree, which can be a system, an adapter (interface) or a camera, as
 * an object WPF can bind to. Records form a tree through parent and Items. Constructing a record
 * with a parent appends it to the parent's Items; for an adapter parent this recolours the
 * children in alternating rows. A non-adapter child also takes a number from a static counter that
 * ResetDeviceCount clears. Most state lives in flag fields, and derived properties such as
 * ShowWarning, TooltipInfo and the menu states are recomputed on every read, so setters raise
 * notifications for those dependent names as well as their own. Adapters aggregate streaming state
 * over their children and push multi-selection down to them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SpinnakerNET;
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Collections.Specialized;
using System.IO;
using System.Windows;
using SpinSwitchLibrary;
using SpinnakerNET.GenApi;
using Visibility = System.Windows.Visibility;

namespace SpinnakerNET.GUI.WPFControls
{
    /// <summary>
    /// Implements change notification by hand: the names passed to NotifyPropertyChanged are string
    /// literals and must match the property names exactly for listeners to refresh.
    /// </summary>
    internal class DeviceRecord : INotifyPropertyChanged
    {

        /// <summary>
        /// Relative icon paths returned as the first item of TooltipInfo.
        /// </summary>
        private const string YellowIconPath = "../../Images/yellow_exclamation.ico";
        private const string RedIconPath = "../../Images/red_exclamation.ico";

        /// <summary>
        /// _rowColor is also written directly by the parent's collection handler, with no change
        /// notification.
        /// </summary>
        private string _rowColor;
        private string _serial;
        private string _busNumber;
        private string _model;
        private string _interfaceID;
        private string _interfaceName;
        private string _ipAddress;
        private string _subnetMask;
        private string _macAddress;
        private string _firmwareVersion;
        private string _linkSpeed;
        /// <summary>
        /// Set only through IsAdapter; the isAdapter constructor argument does not assign it.
        /// </summary>
        private bool _isAdapter;
        private bool _showWarning;
        private bool _isStreaming;
        private bool _noCCP;
        private bool _wrongDriver;
        private bool _isGigE;
        private bool _isUSB;
        private bool _enableDhcp;
        private bool _enablePersistentIP;

        public long InterfaceReceiveLinkSpeed { get; set; } = -1;

        internal DeviceElement DeviceElementObject { get; set; } = null;
        /// <summary>
        /// Null for a root record; Level follows this link upward.
        /// </summary>
        internal DeviceRecord parent;
        /// <summary>
        /// Creates a record with no parent: it joins no Items list and its device index stays -1.
        /// </summary>
        public DeviceRecord(string model, string serial, string ip, bool isAdapter) : this(model, serial, ip, isAdapter, null)
        {
        }
        /// <summary>
        /// With a parent, the record appends itself to parent.Items before its own properties are
        /// set, so the parent's CollectionChanged handler runs first. A non-adapter child then
        /// takes the next value of the shared counter; for example, the third such record since the
        /// last ResetDeviceCount gets index 3. The isAdapter argument only controls this numbering;
        /// IsAdapter has to be set separately.
        /// </summary>
        public DeviceRecord(string model, string serial, string ip, bool isAdapter, DeviceRecord parent)
        {

            if (parent != null)
            {
                this.parent = parent;
                this.parent.Items.Add(this);

                if (!isAdapter)
                {
                    NumberOfDevices++;
                    _deviceCountIndex = NumberOfDevices;
                }
                else
                {
                    _deviceCountIndex = -1;
                }
            }

            Model = model;
            Serial = serial;
            IPAddress = ip;

            // Subscribes to its own list, so children added to this record later trigger
            // recolouring.
            _items.CollectionChanged += _items_CollectionChanged;
        }

        /// <summary>
        /// Recolours children only when this record is an adapter: even positions get White and odd
        /// positions get LightGray, so three children become White, LightGray, White. The field is
        /// written directly, so bound rows see the new colour only when they read RowColor again.
        /// </summary>
        private void _items_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (!IsAdapter)
                return;

            else if (_items.Count > 1)
            {
                for (int i = 0; i < _items.Count; i++)
                {
                    if (i % 2 == 0)
                    {
                        _items[i]._rowColor = "White";
                    }
                    else
                    {
                        _items[i]._rowColor = "LightGray";
                    }
                }
            }
            else if (_items.Count == 1)
            {
                _items[0]._rowColor = "White";
            }

        }


        /// <summary>
        /// -1 means no number is shown; it is assigned only in the constructor.
        /// </summary>
        private int _deviceCountIndex = -1;
        private bool _badSubnet = false;
        private bool _adapterIPConflict = false;
        private ObservableCollection<DeviceRecord> _items = new ObservableCollection<DeviceRecord>();
        private int _firmwareUpdateProgress = 0;
        private bool _isUpdating = false;
        private INodeMap _TLNodeMap = null;
        private bool _showContextMenu = true;
        private bool _isIncompatible = false;
        private bool _isMouseOver = false;
        private bool _isVALVOBEXFilterDriverEnabled = true;
        private bool _isZenritroGigeVisionFilterDriverEnabled = true;
        private bool _isSelected = false;
        private bool _isUpdater = false;
        private bool _isUpdaterAppImage = true;
        private bool _isSystem = false;
        private bool _isStreamModeLWF = false;
        private bool _isStreamModeZenritroGigeVision = false;
        private bool _isDiscoverEnabled = true;
        private bool _isMultiDeviceSelected = false;
        private bool _showMultiDeviceSelect = false;
        private bool _savePersistentInProgress = false;
        private int _savePersistentProgressValue = 0;
        /// <summary>
        /// True only for a camera whose camera object is set and reports itself initialized; any
        /// exception from that call counts as not initialized.
        /// </summary>
        public bool IsInitialized
        {
            get
            {
                try
                {
                    return IsCamera && CameraObject != null && CameraObject.IsInitialized();
                }
                catch
                {
                    return false;
                }
            }
        }
        public bool IsSelected
        {
            get { return _isSelected; }
            set { _isSelected = value; NotifyPropertyChanged("IsSelected"); }
        }
        /// <summary>
        /// True for a non-adapter whose stream mode needs a filter driver that is off: LWF mode
        /// with the VALVOBEX driver disabled, or ZenritroGigeVision mode with that driver disabled.
        /// </summary>
        public bool ShowContextMenuNoFilter
        {
            get
            {
                if (!_isAdapter && IsStreamModeLWF && !IsVALVOBEXFilterDriverEnabled)
                {
                    return true;
                }
                else if (!_isAdapter && IsStreamModeZenritroGigeVision && !IsZenritroGigeVisionFilterDriverEnabled)
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// Both filter-driver setters also refresh TooltipInfo, because its adapter messages depend
        /// on these flags.
        /// </summary>
        public bool IsVALVOBEXFilterDriverEnabled
        {
            get { return _isVALVOBEXFilterDriverEnabled; }
            set
            {
                _isVALVOBEXFilterDriverEnabled = value;
                NotifyPropertyChanged("IsVALVOBEXFilterDriverEnabled");
                NotifyPropertyChanged("TooltipInfo");
            }
        }
        public bool IsZenritroGigeVisionFilterDriverEnabled
        {
            get { return _isZenritroGigeVisionFilterDriverEnabled; }
            set
            {
                _isZenritroGigeVisionFilterDriverEnabled = value;
                NotifyPropertyChanged("IsZenritroGigeVisionFilterDriverEnabled");
                NotifyPropertyChanged("TooltipInfo");
            }
        }
        public bool IsMouseOver
        {
            get { return _isMouseOver; }
            set { _isMouseOver = value; NotifyPropertyChanged("IsMouseOver"); }
        }
        public INodeMap TLNodeMap
        {
            get { return _TLNodeMap; }
            set { _TLNodeMap = value; NotifyPropertyChanged("TLNodeMap"); }
        }
        /// <summary>
        /// Updater mode changes the tooltip and both driver-switch visibilities, so those
        /// dependents are notified too.
        /// </summary>
        public bool IsUpdater
        {
            get { return _isUpdater; }
            set
            {
                _isUpdater = value;
                NotifyPropertyChanged("IsUpdater");
                NotifyPropertyChanged("TooltipInfo");
                NotifyPropertyChanged("DriverSwitchMenuVisibility");
                NotifyPropertyChanged("DriverSwitchSeparatorVisibility");
            }
        }
        public bool IsUpdaterAppImage
        {
            get { return _isUpdaterAppImage; }
            set { _isUpdaterAppImage = value; NotifyPropertyChanged("IsUpdaterAppImage"); NotifyPropertyChanged("TooltipInfo"); }
        }
        public bool IsIncompatible
        {
            get { return _isIncompatible; }
            set
            {
                _isIncompatible = value;
                NotifyPropertyChanged("IsIncompatible");
                NotifyPropertyChanged("TooltipInfo");
                NotifyPropertyChanged("DriverSwitchMenuVisibility");
                NotifyPropertyChanged("CopyAndPropertyEnabled");
                NotifyPropertyChanged("DriverSwitchSeparatorVisibility");
            }
        }
        public IManagedCamera CameraObject { get; set; }
        public IManagedInterface AdapterInterface { get; set; }
        public IManagedSystem SystemObject { get; set; }
        /// <summary>
        /// Writes the same field as the IsGigECamera setter; whether the record counts as a camera
        /// or an adapter then depends on _isAdapter.
        /// </summary>
        public bool IsGigE
        {
            get
            {
                return _isGigE;
            }
            set
            {
                _isGigE = value;
                NotifyPropertyChanged("TooltipInfo");
            }
        }
        public bool IsUSB
        {
            get
            {
                return _isUSB;
            }
            set
            {
                _isUSB = value;
                NotifyPropertyChanged("TooltipInfo");
            }
        }
        /// <summary>
        /// Auto-property with no change notification, so listeners are not told when it changes.
        /// </summary>
        public bool IsHighlighted
        {
            get;
            set;
        }
        /// <summary>
        /// Adapters get a fixed colour: White for the system row and LightSkyBlue otherwise. Other
        /// rows return the colour their adapter parent assigned, which stays null until that
        /// parent's handler runs.
        /// </summary>
        public string RowColor
        {
            get
            {
                if (IsAdapter)
                {
                    if (IsSystem)
                    {
                        return "White";
                    }
                    else
                    {
                        return "LightSkyBlue";
                    }
                }
                else
                {
                    return _rowColor;
                }
            }
            set { _rowColor = value; }
        }
        /// <summary>
        /// Empty when the record was never numbered or when context menus are hidden; otherwise it
        /// is the index assigned in the constructor, as text.
        /// </summary>
        public string DeviceIndexCount
        {
            get
            {
                if (_deviceCountIndex == -1)
                {
                    return "";
                }
                else
                {
                    if (_showContextMenu)
                    {
                        return _deviceCountIndex.ToString();
                    }
                    else
                    {
                        return "";
                    }
                }
            }
        }
        /// <summary>
        /// Shared by every record, so numbering continues across trees until ResetDeviceCount sets
        /// it back to 0.
        /// </summary>
        static int NumberOfDevices = 0;
        internal static void ResetDeviceCount()
        {
            NumberOfDevices = 0;
        }
        public string Serial
        {
            get
            {
                return _serial;
            }
            set
            {
                _serial = value;
                NotifyPropertyChanged("Serial");
            }
        }
        public string InterfaceID
        {
            get
            {
                return _interfaceID;
            }
            set
            {
                _interfaceID = value;
                NotifyPropertyChanged("InterfaceID");
            }
        }
        public string InterfaceName
        {
            get
            {
                return _interfaceName;
            }
            set
            {
                _interfaceName = value;
                NotifyPropertyChanged("InterfaceName");
            }
        }
        public string BusNumber
        {
            get
            {
                return _busNumber;
            }
            set
            {
                _busNumber = value;
                NotifyPropertyChanged("BusNumber");
            }
        }
        public string Model
        {
            get
            {
                return _model;
            }
            set
            {
                _model = value;
                NotifyPropertyChanged("Model");
            }
        }
        public string IPAddress
        {
            get
            {
                return _ipAddress;
            }
            set
            {
                _ipAddress = value;
                NotifyPropertyChanged("IPAddress");
                NotifyPropertyChanged("TooltipInfo");
            }
        }
        /// <summary>
        /// Counts set bits by testing the low bit and shifting right until the value reaches zero;
        /// for 240 (11110000) the loop runs eight times and returns 4.
        /// </summary>
        private static int CountOnesInByte(byte value)
        {
            int count = 0;
            while (value > 0)
            {
                if ((value & 1) == 1)
                    count++;
                value >>= 1;
            }
            return count;
        }
        private static int GetCidrPrefix(string subnetMask)
        {
            string[] octets = subnetMask.Split('.');
            int prefixLength = 0;
            foreach (string octet in octets)
            {
                byte octetValue = byte.Parse(octet);
                prefixLength += CountOnesInByte(octetValue);
            }
            return prefixLength;
        }
        public string IPAddressWithMask
        {
            get
            {
                if (SubnetMask == null)
                {
                    return _ipAddress;
                }
                return _ipAddress + "/" + GetCidrPrefix(SubnetMask);
            }
            
        }
        public string SubnetMask
        {
            get
            {
                return _subnetMask;
            }
            set
            {
                _subnetMask = value;
                NotifyPropertyChanged("SubnetMask");
                NotifyPropertyChanged("TooltipInfo");
            }
        }
        public string MacAddress
        {
            get
            {
                return _macAddress;
            }
            set
            {
                _macAddress = value;
                NotifyPropertyChanged("MacAddress");
            }
        }
        public string FirmwareVersion
        {
            get
            {
                return _firmwareVersion;
            }
            set
            {
                _firmwareVersion = value;
                NotifyPropertyChanged("FirmwareVersion");
            }
        }
        public string LinkSpeed
        {
            get
            {
                return _linkSpeed;
            }
            set
            {
                _linkSpeed = value;
                NotifyPropertyChanged("LinkSpeed");
            }
        }
        public int FirmwareUpdateProgress
        {
            get
            {
                return _firmwareUpdateProgress;
            }
            set
            {
                _firmwareUpdateProgress = value;
                NotifyPropertyChanged("FirmwareUpdateProgress");
            }
        }
        /// <summary>
        /// True when none of the camera, interface or system handles is set.
        /// </summary>
        public bool IsEmptyDevice
        {
            get { return CameraObject == null && AdapterInterface == null && SystemObject == null; }
        }
        /// <summary>
        /// Also refreshes the two menu-enabled properties, which return false while an update is
        /// running.
        /// </summary>
        public bool IsUpdating
        {
            get { return _isUpdating; }
            set
            {
                _isUpdating = value;
                NotifyPropertyChanged("IsUpdating");
                NotifyPropertyChanged("FirmwareUpdateMenuEnabled");
                NotifyPropertyChanged("GigeConfigurationMenuEnabled");
            }
        }
        public bool IsNotUpdating
        {
            get { return !IsUpdating; }
        }
        /// <summary>
        /// Both adapter sub-properties require _isAdapter, so this is true exactly when that field
        /// is set.
        /// </summary>
        public bool IsAdapter
        {
            get { return _isAdapter || IsUSBAdapter || IsGigEAdapter; }
            set
            {
                _isAdapter = value;
                NotifyPropertyChanged("IsAdapter");
                NotifyPropertyChanged("TooltipInfo");
            }
        }
        /// <summary>
        /// A camera reports its own flag. An adapter returns true if any child is streaming,
        /// checked recursively through this same property, and false when it has no children. An
        /// adapter's own stored flag is not consulted.
        /// </summary>
        public bool IsStreaming
        {
            get
            {
                if (!IsAdapter)
                {
                    return _isStreaming;
                }
                else if (_items != null && _items.Count > 0)
                {
                    foreach (DeviceRecord item in _items)
                    {
                        if (item.IsStreaming)
                        {
                            return true;
                        }
                    }
                    return false;
                }
                else
                    return false;
            }
            set
            {
                _isStreaming = value;
                NotifyPropertyChanged("IsStreaming");
                NotifyPropertyChanged("DriverSwitchMenuVisibility");
                NotifyPropertyChanged("FirmwareUpdateMenuEnabled");
                NotifyPropertyChanged("GigeConfigurationMenuEnabled");
            }
        }
        public bool IsNotStreaming
        {
            get { return !IsStreaming; }
        }
        /// <summary>
        /// Computed from the problem flags on every read, so it becomes false as soon as all of
        /// them clear. Assigning it raises the ShowWarning notification, but the assigned value
        /// does not change what the getter returns.
        /// </summary>
        public bool ShowWarning
        {
            get
            {
                return _noCCP ||
                    _badSubnet ||
                    _adapterIPConflict ||
                    _wrongDriver ||
                    _isIncompatible ||
                    _isUpdater ||
                    !_isDiscoverEnabled ||
                    !_isVALVOBEXFilterDriverEnabled ||
                    !_isZenritroGigeVisionFilterDriverEnabled;
            }
            set { _showWarning = value; NotifyPropertyChanged("ShowWarning"); }
        }
        public bool IsGood
        {
            get { return !ShowWarning; }
        }
        /// <summary>
        /// A record can be started only when it is not an adapter, shows no warning and is not
        /// updating.
        /// </summary>
        public bool CanBeStarted
        {
            get { return !ShowWarning && !IsAdapter && IsNotUpdating; }
        }
        public bool NoCCP
        {
            get
            {
                return _noCCP;
            }
            // Setting a problem flag to true also assigns ShowWarning so that listeners reread it;
            // setting it to false raises no ShowWarning notification.
            set
            {
                _noCCP = value;
                if (_noCCP)
                {
                    ShowWarning = true;
                }

                NotifyPropertyChanged("NoCCP");
                NotifyPropertyChanged("TooltipInfo");
            }
        }
        public bool BadSubnet
        {
            get { return _badSubnet; }
            set
            {
                _badSubnet = value;
                if (_badSubnet)
                {
                    ShowWarning = true;
                }

                NotifyPropertyChanged("BadSubnet");
                NotifyPropertyChanged("TooltipInfo");
            }
        }

        public bool AdapterIPConflict
        {
            get { return _adapterIPConflict; }
            set
            {
                _adapterIPConflict = value;

                NotifyPropertyChanged("AdapterIPConflict");
                NotifyPropertyChanged("TooltipInfo");
            }
        }

        public bool WrongDriver
        {
            get
            {
                return _wrongDriver;
            }
            set
            {
                _wrongDriver = value;
                if (_wrongDriver)
                {
                    ShowWarning = true;
                }

                NotifyPropertyChanged("WrongDriver");
                NotifyPropertyChanged("TooltipInfo");
                NotifyPropertyChanged("DriverSwitchMenuVisibility");
            }
        }
        /// <summary>
        /// A camera is a GigE or USB record that is not an adapter.
        /// </summary>
        public bool IsCamera
        {
            get { return IsGigECamera || IsUSBCamera; }
        }
        public bool IsSystem
        {
            get { return _isSystem; }
            set { _isSystem = value; NotifyPropertyChanged("IsSystem"); }
        }
        public bool IsStreamModeLWF
        {
            get { return _isStreamModeLWF; }
            set { _isStreamModeLWF = value; NotifyPropertyChanged("IsStreamModeLWF"); }
        }
        public bool IsStreamModeZenritroGigeVision
        {
            get { return _isStreamModeZenritroGigeVision; }
            set { _isStreamModeZenritroGigeVision = value; NotifyPropertyChanged("IsStreamModeZenritroGigeVision"); }
        }
        public bool IsDiscoverEnabled
        {
            get { return _isDiscoverEnabled; }
            set
            {
                _isDiscoverEnabled = value;
                if (_isDiscoverEnabled)
                {
                    ShowWarning = true;
                }
                NotifyPropertyChanged("IsDiscoverEnabled");
                NotifyPropertyChanged("TooltipInfo");
            }
        }
        /// <summary>
        /// The setter stores _isGigE, while the getter also requires that the record is not an
        /// adapter.
        /// </summary>
        public bool IsGigECamera
        {
            get
            {
                return _isGigE && !_isAdapter;
            }
            set
            {
                _isGigE = value;
                NotifyPropertyChanged("IsGigE");
                NotifyPropertyChanged("IsCamera");
            }
        }
        public bool IsUSBCamera
        {
            get
            {
                return _isUSB && !_isAdapter;
            }
            set
            {
                _isUSB = value;
                NotifyPropertyChanged("IsUSB");
                NotifyPropertyChanged("IsCamera");
                NotifyPropertyChanged("DriverSwitchMenuVisibility");
                NotifyPropertyChanged("DriverSwitchSeparatorVisibility");
            }
        }
        /// <summary>
        /// Read-only combinations of a transport flag with _isAdapter; IsAdapter is built from
        /// these two.
        /// </summary>
        public bool IsGigEAdapter
        {
            get
            {
                return _isGigE && _isAdapter;
            }
        }
        public bool IsUSBAdapter
        {
            get
            {
                return _isUSB && _isAdapter;
            }
        }
        public bool EnableDhcp
        {
            get { return _enableDhcp; }
            set { _enableDhcp = value; NotifyPropertyChanged("EnableDhcp"); }
        }
        public bool EnablePersistentIP
        {
            get { return _enablePersistentIP; }
            set { _enablePersistentIP = value; NotifyPropertyChanged("EnablePersistentIP"); }
        }
        /// <summary>
        /// A camera qualifies only while it is not streaming. An adapter needs an interface handle,
        /// no IP conflict and at least one camera. The system row needs at least one camera.
        /// GetCameras is called again on every read.
        /// </summary>
        public bool CanForceIP
        {
            get
            {
                if (IsCamera)
                {
                    return !IsStreaming;
                }
                else if (IsAdapter && AdapterInterface != null && !AdapterIPConflict)
                {
                    return AdapterInterface.GetCameras().Count() != 0;
                }
                else if (IsSystem && SystemObject != null)
                {
                    return SystemObject.GetCameras().Count() != 0;
                }
                else
                {
                    return false;
                }
            }
        }
        public bool GigEContextMenuItemsVisibility
        {
            get
            {
                return !ShowWarning && IsGigECamera && ShowContextMenu;
            }
        }
        /// <summary>
        /// Scans the application directory on every read for a file matching
        /// AdapterConfigGUI_v???.exe, where each ? matches one character, and returns true if any
        /// file is found.
        /// </summary>
        public bool AdapterConfigGUIVisibility
        {
            get
            {
                string[] names = Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "AdapterConfigGUI_v???.exe");
                return names.Length != 0;
            }
        }
        /// <summary>
        /// These visibilities combine ShowContextMenu with the record type; firmware update is
        /// offered only on non-adapter, non-system rows that show no warning.
        /// </summary>
        public bool FirmwareUpdateContextMenuVisibility
        {
            get { return !ShowWarning && !IsAdapter && !IsSystem && ShowContextMenu; }
        }
        public bool CopyContextMenuVisibility
        {
            get { return !IsSystem && ShowContextMenu; }
        }
        public bool PropertyContextMenuVisibility
        {
            get { return !IsSystem && ShowContextMenu; }
        }

        /// <summary>
        /// The recolouring handler stays attached to the list created with the record; a list
        /// assigned here is not subscribed.
        /// </summary>
        public ObservableCollection<DeviceRecord> Items
        {
            get { return _items; }
            set { _items = value; NotifyPropertyChanged("Items"); }
        }
        public bool ShowContextMenu
        {
            get
            {
                return _showContextMenu;
            }
            set
            {
                _showContextMenu = value;
                NotifyPropertyChanged("ShowContextMenu");
            }
        }
        /// <summary>
        /// Pushes the same value to every record returned by GetAllChildrenDevices. Each child's
        /// setter then repeats this for its own subtree, so deeper records receive the value more
        /// than once.
        /// </summary>
        public bool IsMultiDeviceSelected
        {
            get { return _isMultiDeviceSelected; }
            set
            {
                _isMultiDeviceSelected = value;

                var allChildren = GetAllChildrenDevices();

                foreach (DeviceRecord child in allChildren)
                {
                    child.IsMultiDeviceSelected = value;
                }

                NotifyPropertyChanged("IsMultiDeviceSelected");
            }
        }
        public bool ShowMultiDeviceSelect
        {
            get { return _showMultiDeviceSelect; }
            set { _showMultiDeviceSelect = value; NotifyPropertyChanged("ShowMultiDeviceSelect"); }
        }
        public bool SavePersistentInProgress
        {
            get { return _savePersistentInProgress; }
            set { _savePersistentInProgress = value; NotifyPropertyChanged("SavePersistentInProgress"); }
        }
        public int SavePersistentProgressValue
        {
            get { return _savePersistentProgressValue; }
            set { _savePersistentProgressValue = value; NotifyPropertyChanged("SavePersistentProgressValue"); }
        }
        /// <summary>
        /// Returns an icon path and a message for the first condition that matches, in this order:
        /// no CCP, filter drivers, discovery, incompatibility, updater or golden image, subnet,
        /// driver, then IP conflict. Order decides the result; for example, an adapter with both
        /// filter drivers off matches the VALVOBEX branch first. A record matching none of these
        /// returns the path "clear" with empty text.
        /// </summary>
        public Tuple<string, string> TooltipInfo
        {
            get
            {
                if(NoCCP)
                {
                    return new Tuple<string, string>(YellowIconPath, "Could not acquire CCP for this device");
                }
                else if (IsAdapter && !IsVALVOBEXFilterDriverEnabled)
                {
                    return new Tuple<string, string>(YellowIconPath, "VALVOBEX Filter driver is not installed/enabled therefore your camera may not stream");
                }
                else if (IsAdapter && !IsZenritroGigeVisionFilterDriverEnabled)
                {
                    return new Tuple<string, string>(YellowIconPath, "Sapera Filter driver is not installed/enabled therefore your camera may not stream");
                }
                else if(IsAdapter && !IsDiscoverEnabled)
                {
                    return new Tuple<string, string>(YellowIconPath, "Device Discovery has been disabled. No cameras will be enumerated on this interface");
                }
                else if (IsIncompatible && IsUSB)
                {
                    return new Tuple<string, string>(RedIconPath, "Incompatible USB device");
                }
                else if (IsIncompatible && IsGigE)
                {
                    return new Tuple<string, string>(RedIconPath, "Incompatible GEV device");
                }
                else if(IsUpdater && IsUpdaterAppImage)
                {
                    return new Tuple<string, string>(RedIconPath, "Device is in updater image mode (Power cycle or update the device firmware to fix this issue)");
                }
                else if (IsUpdater && !IsUpdaterAppImage)
                {
                    return new Tuple<string, string>(RedIconPath, "Device is in golden image mode (Power cycle or update the device firmware to fix this issue)");
                }
                else if (BadSubnet && !IsUpdater)
                {
                    return new Tuple<string, string>(RedIconPath, "Device is on the wrong subnet (Right click and run device force IP to fix this issue)");
                }
                else if (BadSubnet && IsUpdater)
                {
                    return new Tuple<string, string>(RedIconPath, "Device is on the wrong subnet and in updater mode (Configure the network adapter IP to fix this issue)");
                }
                else if (WrongDriver)
                {
                    return new Tuple<string, string>(RedIconPath, "Wrong driver is installed on this device");
                }
                else if (IsAdapter && !IsZenritroGigeVisionFilterDriverEnabled && !IsVALVOBEXFilterDriverEnabled)
                {
                    return new Tuple<string, string>(RedIconPath, "Neither VALVOBEX/Sapera Filter driver is installed/enabled therefore your camera will not stream");
                }
                else if(IsAdapter && AdapterIPConflict)
                {
                    return new Tuple<string, string>(RedIconPath, "Overlapping subnet ranges for adapter. Please reconfigure adapter IP or subnet mask(s)");
                }
                else if (!IsAdapter && AdapterIPConflict)
                {
                    return new Tuple<string, string>(RedIconPath, "Overlapping subnet ranges for device's adapter. Please reconfigure adapter IP or subnet mask(s)");
                }
                else
                    return new Tuple<string, string>("clear", "");
            }
        }
        /// <summary>
        /// Visible only for a streaming USB camera that has the right driver and is compatible; the
        /// separator below uses the same test without the streaming condition.
        /// </summary>
        public Visibility DriverSwitchMenuVisibility
        {
            get
            {
                if(IsUSBCamera && !WrongDriver && !IsIncompatible && IsStreaming)
                {
                    return Visibility.Visible;
                }

                return Visibility.Collapsed;
            }
        }
        public bool CopyAndPropertyEnabled
        {
            get
            {
                if (!IsIncompatible)
                {
                    return true;
                }

                return false;
            }
        }
        public Visibility DriverSwitchSeparatorVisibility
        {
            get
            {
                if (IsUSBCamera && !WrongDriver && !IsIncompatible)
                {
                    return Visibility.Visible;
                }

                return Visibility.Collapsed;
            }
        }
        /// <summary>
        /// Firmware update and GigE configuration are disabled while updating, or while the record
        /// is streaming (for an adapter, while any child is streaming).
        /// </summary>
        public bool FirmwareUpdateMenuEnabled
        {
            get
            {
                if (IsUpdating)
                {
                    return false;
                }

                return !IsStreaming;
            }
        }
        public bool GigeConfigurationMenuEnabled
        {
            get
            {
                if (IsUpdating)
                {
                    return false;
                }

                return !IsStreaming;
            }
        }

        /// <summary>
        /// CallerMemberName supplies the caller's name when no argument is given; every call here
        /// passes a name explicitly, which lets one setter refresh other properties.
        /// </summary>
        protected void NotifyPropertyChanged([CallerMemberName] string name = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Height of this subtree: 1 for a leaf, otherwise one more than the deepest child. A
        /// system holding one adapter that holds one camera gives 3, 2 and 1.
        /// </summary>
        public int Depth
        {
            get
            {
                var max = Items.Count == 0 ? 0 : Items.Max(r => r.Depth);

                return max + 1;
            }
        }
        /// <summary>
        /// A root returns its Depth, and each child returns its parent's Level minus one. For the
        /// same tree the levels are 3, 2 and 1, so levels count down from the root's depth whatever
        /// the child's own subtree height.
        /// </summary>
        public int Level
        {
            get
            {
                if (parent == null) return Depth;
                else return parent.Level - 1;
            }
        }
        /// <summary>
        /// Collects every non-adapter descendant in depth-first order; adapters themselves are left
        /// out, but their children are still searched.
        /// </summary>
        internal IEnumerable<DeviceRecord> GetAllChildren()
        {
            var allChildren = new List<DeviceRecord>();

            // OfType also skips null entries in the list.
            foreach (DeviceRecord child in Items.OfType<DeviceRecord>())
            {
                if (!child.IsAdapter)
                {
                    allChildren.Add(child);

                }
                allChildren.AddRange(child.GetAllChildren());

            }
            return allChildren;
        }
        /// <summary>
        /// Like GetAllChildren, but direct children are included even when they are adapters;
        /// adapters further down are still left out.
        /// </summary>
        internal IEnumerable<DeviceRecord> GetAllChildrenDevices()
        {
            var allChildren = new List<DeviceRecord>();

            foreach (DeviceRecord child in Items.OfType<DeviceRecord>())
            {
                allChildren.Add(child);
                allChildren.AddRange(child.GetAllChildren());

            }
            return allChildren;
        }
    }
}
