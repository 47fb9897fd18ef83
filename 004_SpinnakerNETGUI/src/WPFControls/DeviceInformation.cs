/*
 * Reads the identity and network settings of a camera device and its interface from a Spinnaker
 * GenApi node map into read-only string, enum and bool properties. The constructors store the map
 * and fetch once, and Update fetches again from the same stored map. Each node is read in its own
 * try block. A node that is missing, unreadable or throws leaves its field at its previous value,
 * except for IP address and firmware version, which fall back to "N/A". Integer IP, subnet and
 * gateway values are turned into dotted-quad text. When serial number, vendor and model all stay
 * empty, the Incompatible* nodes are read instead.
 */
using System;
using System.Linq;
using System.Net;
using SpinnakerNET;
using SpinnakerNET.GenApi;

namespace SpinnakerNET.GUI.WPFControls
{
    /// <summary>
    /// Holds a snapshot of the node map values. The properties change only when a constructor runs
    /// or Update is called.
    /// </summary>
    public class DeviceInformation
    {
        #region INodeMap Keys

        /// <summary>
        /// Node names passed to GetNode. A node that is absent simply leaves its field unchanged.
        /// </summary>
        private const string DeviceModelNameNode = "DeviceModelName";
        private const string DeviceVendorNameNode = "DeviceVendorName";
        private const string GevDeviceIPAddressNode = "GevDeviceIPAddress";
        private const string GevDeviceMACAddressNode = "GevDeviceMACAddress";
        private const string GevDeviceSubnetNode = "GevDeviceSubnetMask";
        private const string DeviceDisplayNameNode = "DeviceDisplayName";
        private const string DeviceTypeNode = "DeviceType";
        private const string DeviceFirmwareNode = "DeviceVersion";
        private const string DeviceIDNode = "DeviceID";
        private const string DeviceSerialNumberNode = "DeviceSerialNumber";
        private const string DeviceAccessModeNode = "DeviceAccessStatus";
        private const string DeviceInstanceIdNode = "DeviceInstanceId";

        /// <summary>
        /// Interface-level nodes, which are read in every constructor and in Update. Those not
        /// present in the given map leave their defaults in place.
        /// </summary>
        private const string InterfaceIDNode = "InterfaceID";
        private const string InterfaceDisplayNameNode = "InterfaceDisplayName";
        private const string InterfaceTypeNode = "InterfaceType";
        private const string GevInterfaceMACAddressNode = "GevInterfaceMACAddress";
        private const string GevInterfaceSubnetIPAddressNode = "GevInterfaceSubnetIPAddress";
        private const string GevInterfaceSubnetMaskNode = "GevInterfaceSubnetMask";
        private const string GevInterfaceGatewayNode = "GevInterfaceGateway";
        private const string VALVOBEXFilterDriverStatusNode = "VALVOBEXFilterDriverStatus";
        private const string ZenritroGigeVisionFilterDriverStatusNode = "ZenritroGigeVisionFilterDriverStatus";

        #endregion

        #region Private Member Variables

        #region Device Information Variables

        //device information
        private string _deviceModel = string.Empty;
        /// <summary>
        /// Empty string is the "not read" value. The incompatible-device fallback relies on it to
        /// detect that serial, vendor and model were never filled.
        /// </summary>
        private string _deviceId = string.Empty;
        private string _deviceSerialNumber = string.Empty;
        private string _vendor = string.Empty;
        private string _deviceIpAddress = string.Empty;
        private string _deviceMacAddress = string.Empty;
        private string _deviceSubnetMask = string.Empty;
        private string _deviceFirmwareVersion = string.Empty;
        private string _deviceDisplayName = string.Empty;
        /// <summary>
        /// NUMDEVICETYPE stays in place until a readable DeviceType node is found.
        /// </summary>
        private DeviceTypeEnum _deviceType = DeviceTypeEnum.NUMDEVICETYPE;
        private string _deviceAccessMode = string.Empty;

        #endregion

        #region Interface Information Variables
        //interface information
        private string _interfaceIpAddress = string.Empty;
        private string _interfaceMacAddress = string.Empty;
        private string _interfaceSubnetMask = string.Empty;
        private string _interfaceGateway = string.Empty;
        /// <summary>
        /// Unknown_Interface stays in place until a readable InterfaceType node is found.
        /// </summary>
        private InterfaceTypeEnum _interfaceType = InterfaceTypeEnum.Unknown_Interface;
        private string _interfaceDisplayName = string.Empty;
        private string _interfaceID = string.Empty;

        #endregion

        #region Other Information Variables
        //other information
        private string _deviceInstanceID = string.Empty; //deviceInstanceId exposed by GenTL producer

        //Driver Information
        private bool _valvobexFilterDriverStatus = false;
        /// <summary>
        /// Filter driver flags stay false unless the status node reports its "Enabled" entry.
        /// </summary>
        private bool _zenritroGigeVisionFilterDriverStatus = false;

        #endregion

        #endregion

        #region Public Member Variables

        #region Device Information Variables
        /// <summary>
        /// All public members are getters over the private fields, so callers cannot change the
        /// snapshot.
        /// </summary>
        public string DeviceModelName
        {
            get { return _deviceModel; }
        }

        public string DeviceVendorName
        {
            get { return _vendor; }
        }

        public string GevDeviceIPAddress
        {
            get { return _deviceIpAddress; }
        }
        public string GecDeviceMacAddress
        {
            get { return _deviceMacAddress; }
        }
        public string GevDeviceSubnetMask
        {
            get { return _deviceSubnetMask; }
        }
        public DeviceTypeEnum DeviceTLType
        {
            get { return _deviceType; }
        }
        public string DeviceDisplayName
        {
            get { return _deviceDisplayName; }
        }
        public string DeviceFirmwareVersion
        {
            get { return _deviceFirmwareVersion; }
        }
        public string DeviceID
        {
            get { return _deviceId; }
        }
        public string DeviceSerialNumber
        {
            get { return _deviceSerialNumber; }
        }
        public string DeviceAccessMode
        {
            get { return _deviceAccessMode; }
        }

        #endregion

        #region Interface Information Variables

        public string GevInterfaceSubnetIPAddress
        {
            get { return _interfaceIpAddress; }
        }
        public string GevInterfaceMacAddress
        {
            get { return _interfaceMacAddress; }
        }
        public string GevInterfaceSubnetMask
        {
            get { return _interfaceSubnetMask; }
        }
        public string GevInterfaceGateway
        {
            get { return _interfaceGateway; }
        }
        public InterfaceTypeEnum InterfaceType
        {
            get { return _interfaceType; }
        }
        public string InterfaceDisplayName
        {
            get { return _interfaceDisplayName; }
        }
        public string InterfaceID
        {
            get { return _interfaceID; }
        }

        #endregion

        #region Other Information Variables
        //other information
        public string DeviceInstanceId
        {
            get { return _deviceInstanceID; }
        }

        //Driver Information
        public bool VALVOBEXFilterDriverStatus
        {
            get { return _valvobexFilterDriverStatus; }
        }

        public bool ZenritroGigeVisionFilterDriverStatus
        {
            get { return _zenritroGigeVisionFilterDriverStatus; }
        }

        #endregion

        #endregion

        /// <summary>
        /// Stays null when a constructor received a null map. Update checks for that case.
        /// </summary>
        private INodeMap _nodemap;
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="map">nodemap contatining device or interface information</param>
        public DeviceInformation(INodeMap map)
        {
            if (map == null)
            {
                return;
            }

            _nodemap = map;

            FetchDeviceInformation(_nodemap);

            // Interface nodes are tried even on a device map. Any that are missing are skipped by
            // their try blocks.
            FetchInterfaceInformation(_nodemap); //fetch interface information also (if possible)
        }

        /// <summary>
        /// With fetchAttachedDeviceInformation false, only interface fields are filled at
        /// construction, but a later Update reads device fields as well.
        /// </summary>
        public DeviceInformation(INodeMap map, bool fetchAttachedDeviceInformation)
        {
            if (map == null)
            {
                return;
            }

            _nodemap = map;

            if (fetchAttachedDeviceInformation)
            {
                FetchDeviceInformation(_nodemap);
            }

            FetchInterfaceInformation(_nodemap); //fetch interface information also (if possible)
        }

        /// <summary>
        /// Fields are not cleared first. A node that has become unreadable keeps the value from the
        /// last fetch, except IP address and firmware version, which become "N/A".
        /// </summary>
        public void Update()
        {
            if (_nodemap == null)
            {
                // Thrown when a constructor was given a null map.
                throw new NullReferenceException("Nodemap object is null");
            }

            FetchDeviceInformation(_nodemap);

            FetchInterfaceInformation(_nodemap); //fetch interface information also (if possible)
        }

        /// <summary>
        /// Every node is read in its own try block with an empty catch, so one missing or failing
        /// node does not stop the later reads.
        /// </summary>
        private void FetchInterfaceInformation(INodeMap map)
        {
            #region STRING INFORMATION

            try
            {
                StringReg enumeration = map.GetNode<StringReg>(InterfaceIDNode);

                if (enumeration != null && enumeration.IsReadable)
                {
                    _interfaceID = enumeration.Value;
                }
            }
            catch (Exception)
            {
            }

            try
            {
                StringReg enumeration = map.GetNode<StringReg>(InterfaceDisplayNameNode);

                if (enumeration != null && enumeration.IsReadable)
                {
                    _interfaceDisplayName = enumeration.Value;
                }
            }
            catch (Exception)
            {
            }

            #endregion

            #region ENUM Information

            try
            {
                Enumeration enumeration = map.GetNode<Enumeration>(InterfaceTypeNode);

                if (enumeration != null && enumeration.IsReadable)
                {
                    // The enum's integer value is cast straight to InterfaceTypeEnum, so the
                    // node's integer codes must match that enum's values.
                    _interfaceType = (InterfaceTypeEnum)enumeration.Value.Int;
                }
            }
            catch (Exception)
            {
            }

            #endregion

            #region INTEGER INFORMATION

            try
            {
                Integer enumeration = map.GetNode<Integer>(GevInterfaceSubnetIPAddressNode);
                if (enumeration != null && enumeration.IsReadable)
                {
                    if (BitConverter.IsLittleEndian)
                    {
                        byte[] bytes = BitConverter.GetBytes((UInt32)enumeration.Value);
                        Array.Reverse(bytes);
                        _interfaceIpAddress = string.Join(".", bytes.Select(n => n.ToString()));
                    }
                    else
                    {
                        _interfaceIpAddress = new IPAddress(BitConverter.GetBytes(enumeration.Value)).ToString();
                    }
                }
            }
            catch (Exception)
            {
            }

            try
            {
                Integer enumeration = map.GetNode<Integer>(GevInterfaceMACAddressNode);

                if (enumeration != null && enumeration.IsReadable)
                {
                    // The raw integer is turned into a MAC string by
                    // UtilityClass.LongToMacAddressString.
                    _interfaceMacAddress = UtilityClass.LongToMacAddressString(enumeration.Value);
                }
            }
            catch (Exception)
            {
            }

            try
            {
                Integer enumeration = map.GetNode<Integer>(GevInterfaceSubnetMaskNode);

                if (enumeration != null && enumeration.IsReadable)
                {
                    // Uses the same reverse-and-join conversion as the subnet IP address above.
                    if (BitConverter.IsLittleEndian)
                    {
                        byte[] bytes = BitConverter.GetBytes((UInt32)enumeration.Value);
                        Array.Reverse(bytes);
                        _interfaceSubnetMask = string.Join(".", bytes.Select(n => n.ToString()));
                    }
                    else
                    {
                        _interfaceSubnetMask = new IPAddress(BitConverter.GetBytes(enumeration.Value)).ToString();
                    }
                }
            }
            catch (Exception)
            {
            }

            try
            {
                Integer enumeration = map.GetNode<Integer>(GevInterfaceGatewayNode);

                if (enumeration != null && enumeration.IsReadable)
                {
                    // Uses the same reverse-and-join conversion as the subnet IP address above.
                    if (BitConverter.IsLittleEndian)
                    {
                        byte[] bytes = BitConverter.GetBytes((UInt32)enumeration.Value);
                        Array.Reverse(bytes);
                        _interfaceGateway = string.Join(".", bytes.Select(n => n.ToString()));
                    }
                    else
                    {
                        _interfaceGateway = new IPAddress(BitConverter.GetBytes(enumeration.Value)).ToString();
                    }
                }
            }
            catch (Exception)
            {
            }

            #endregion

            #region GenTL Producer Specific Information

            #region VALVOBEX FILTER DRIVER STATUS
            // The status is true only when the node's current integer value equals the value of
            // its "Enabled" entry. If the node itself is unreadable, the field keeps its previous
            // value.
            try
            {
                IEnum enumeration = map.GetNode<IEnum>(VALVOBEXFilterDriverStatusNode);

                if (enumeration != null && enumeration.IsReadable)
                {
                    IEnumEntry enumEntry = enumeration.GetEntryByName("Enabled");

                    if (enumEntry != null && enumEntry.IsReadable)
                    {
                        _valvobexFilterDriverStatus = (enumeration.Value.Int == enumEntry.Value);
                    }
                    else
                    {
                        // Set to false when the node is readable but has no readable "Enabled"
                        // entry.
                        _valvobexFilterDriverStatus = false;
                    }
                }
            }
            catch (Exception)
            {
            }
            #endregion


            #region Zenritro Gige Vision FILTER DRIVER STATUS
            try
            {
                IEnum enumeration = map.GetNode<IEnum>(ZenritroGigeVisionFilterDriverStatusNode);

                if (enumeration != null && enumeration.IsReadable)
                {
                    // Same rule as the VALVOBEX status above.
                    IEnumEntry enumEntry = enumeration.GetEntryByName("Enabled");

                    if (enumEntry != null && enumEntry.IsReadable)
                    {
                        _zenritroGigeVisionFilterDriverStatus = (enumeration.Value.Int == enumEntry.Value);
                    }
                    else
                    {
                        _zenritroGigeVisionFilterDriverStatus = false;
                    }
                }
            }
            catch (Exception)
            {
            }

            #endregion
            #endregion
        }

        /// <summary>
        /// Reads device strings, network integers and enums from the given map. It ends with the
        /// incompatible-device fallback, which must run last because it tests fields set by the
        /// earlier reads.
        /// </summary>
        private void FetchDeviceInformation(INodeMap map)
        {
            #region STRING INFORMATION

            try
            {
                StringReg enumeration = map.GetNode<StringReg>(DeviceDisplayNameNode);

                if (enumeration != null && enumeration.IsReadable)
                {
                    _deviceDisplayName = enumeration.Value;
                }
            }
            catch (Exception)
            {
            }

            try
            {
                StringReg enumeration = map.GetNode<StringReg>(DeviceModelNameNode);

                if (enumeration != null && enumeration.IsReadable)
                {
                    _deviceModel = enumeration.Value;
                }
            }
            catch (Exception)
            {
            }

            try
            {
                StringReg enumeration = map.GetNode<StringReg>(DeviceVendorNameNode);

                if (enumeration != null && enumeration.IsReadable)
                {
                    _vendor = enumeration.Value;
                }
            }
            catch (Exception)
            {
            }




            #endregion

            #region INTEGER INFORMATION

            // Unlike most fields, the device IP is set to "N/A" both when the node is unreadable
            // and when a read throws, so it never keeps a stale value across Update.
            try
            {
                Integer enumeration = map.GetNode<Integer>(GevDeviceIPAddressNode);

                if (enumeration != null && enumeration.IsReadable)
                {
                    if (BitConverter.IsLittleEndian)
                    {
                        byte[] bytes = BitConverter.GetBytes((UInt32)enumeration.Value);
                        Array.Reverse(bytes);
                        _deviceIpAddress = string.Join(".", bytes.Select(n => n.ToString()));
                    }
                    else
                    {
                        _deviceIpAddress = new IPAddress(BitConverter.GetBytes(enumeration.Value)).ToString();
                    }
                }
                else
                {
                    _deviceIpAddress = "N/A";
                }
            }
            catch (Exception)
            {
                _deviceIpAddress = "N/A";
            }

            try
            {
                Integer enumeration = map.GetNode<Integer>(GevDeviceMACAddressNode);

                if (enumeration != null && enumeration.IsReadable)
                {
                    _deviceMacAddress = UtilityClass.LongToMacAddressString(enumeration.Value);
                }
            }
            catch (Exception)
            {
            }

            try
            {
                Integer enumeration = map.GetNode<Integer>(GevDeviceSubnetNode);

                if (enumeration != null && enumeration.IsReadable)
                {
                    if (BitConverter.IsLittleEndian)
                    {
                        byte[] bytes = BitConverter.GetBytes((UInt32)enumeration.Value);
                        Array.Reverse(bytes);
                        _deviceSubnetMask = string.Join(".", bytes.Select(n => n.ToString()));
                    }
                    else
                    {
                        _deviceSubnetMask = new IPAddress(BitConverter.GetBytes(enumeration.Value)).ToString();
                    }
                }
            }
            catch (Exception)
            {
            }

            try
            {
                // Read as a string register. It follows the IP address rule: "N/A" when the node
                // is unreadable or the read fails.
                StringReg enumeration = map.GetNode<StringReg>(DeviceFirmwareNode);

                if (enumeration != null && enumeration.IsReadable)
                {
                    _deviceFirmwareVersion = enumeration.Value;
                }
                else
                {
                    _deviceFirmwareVersion = "N/A";
                }
            }
            catch (Exception)
            {
                _deviceFirmwareVersion = "N/A";
            }

            #endregion

            #region ENUM INFORMATION

            try
            {
                Enumeration enumeration = map.GetNode<Enumeration>(DeviceTypeNode);

                if (enumeration != null && enumeration.IsReadable)
                {
                    // Cast from the node's integer value, in the same way as the interface type.
                    _deviceType = (DeviceTypeEnum)enumeration.Value.Int;
                }
            }
            catch (Exception)
            {
            }
            #endregion
            #region ADDITIONAL INFORMATION

            //device information
            try
            {
                StringReg enumeration = map.GetNode<StringReg>(DeviceIDNode);

                if (enumeration != null && enumeration.IsReadable)
                {
                    _deviceId = enumeration.Value;
                }
            }
            catch (Exception)
            {
            }

            try
            {
                StringReg enumeration = map.GetNode<StringReg>(DeviceSerialNumberNode);

                if (enumeration != null && enumeration.IsReadable)
                {
                    _deviceSerialNumber = enumeration.Value;
                }
            }
            catch (Exception)
            {
            }

            try
            {
                Enumeration enumeration = map.GetNode<Enumeration>(DeviceAccessModeNode);

                if (enumeration != null && enumeration.IsReadable)
                {
                    // Stores the symbolic name of the current entry rather than its integer, so
                    // DeviceAccessMode is text.
                    _deviceAccessMode = enumeration.Value.String;
                }
            }
            catch (Exception)
            {
            }

            //GenTL Producer Specific Information
            try
            {
                StringReg enumeration = map.GetNode<StringReg>(DeviceInstanceIdNode);

                if (enumeration != null && enumeration.IsReadable)
                {
                    _deviceInstanceID = enumeration.Value;
                }
            }
            catch (Exception)
            {
            }

            #endregion

            #region INCOMPATIBLE DEVICE INFORMATION

            // Runs only when serial, vendor and model are all still empty. Because Update does not
            // reset fields, it is skipped once any of them has been filled.
            if (_deviceSerialNumber == string.Empty && _vendor == string.Empty && _deviceModel == string.Empty)
            {
                // All three Incompatible* reads share one try block, so an exception on one skips
                // the reads after it. DeviceID is overwritten only if its Incompatible node is
                // readable.
                try
                {
                    StringReg enumeration = map.GetNode<StringReg>("IncompatibleDeviceID");
                    if (enumeration != null && enumeration.IsReadable)
                    {
                        _deviceId = enumeration.Value;
                    }

                    enumeration = map.GetNode<StringReg>("IncompatibleDeviceVendorName");
                    if (enumeration != null && enumeration.IsReadable)
                    {
                        _vendor = enumeration.Value;
                    }

                    enumeration = map.GetNode<StringReg>("IncompatibleDeviceModelName");
                    if (enumeration != null && enumeration.IsReadable)
                    {
                        _deviceModel = enumeration.Value;
                    }
                }
                catch (Exception)
                {
                }
            }

            #endregion
        }
    }
}
