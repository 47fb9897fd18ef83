/*
 * Wraps a transport-layer node map in one object whose properties each expose a single named node
 * through a typed wrapper: StringNode, Enumeration, Integer, BoolNode or Command. The constructor
 * is the only code that reads the map. It looks up each node name in turn, builds the matching
 * wrapper from the map and the node's Handle, and stores it through the virtual property setter. A
 * node that is absent, or whose lookup or wrapping throws, leaves its property null, so
 * construction finishes on any map and callers must null-check each property before use.
 * Afterwards the properties are plain stored references, and Dispose runs DisposeManaged, whose
 * body is empty.
 */
using SpinnakerNET.GenApi;
using System;

namespace SpinnakerNET
{
    /// <summary>
    /// Public and not sealed, and every property is virtual, so a derived class can supply its own
    /// storage or wrappers for any node. IDisposable is implemented through the Dispose(bool)
    /// pattern further down.
    /// </summary>
    public class ManagedTransportLayerInterface : IDisposable
    {
        /// <summary>
        /// Backing field for InterfaceID. Each private field from here down pairs with exactly one
        /// public property named the same without the Internal suffix, and the field's type fixes
        /// which wrapper the constructor builds for that node name.
        /// </summary>
        private StringNode InterfaceIDInternal;
        private StringNode InterfaceDisplayNameInternal;
        private Enumeration InterfaceTypeInternal;
        /// <summary>
        /// Selector and value are stored as two independent wrappers. This class keeps no link
        /// between them and never sets one before reading the other.
        /// </summary>
        private Integer GevInterfaceGatewaySelectorInternal;
        private Integer GevInterfaceGatewayInternal;
        private Integer GevInterfaceMACAddressInternal;
        private Integer GevInterfaceSubnetSelectorInternal;
        private Integer GevInterfaceSubnetIPAddressInternal;
        private Integer GevInterfaceSubnetMaskInternal;
        private Integer GevInterfaceTransmitLinkSpeedInternal;
        private Integer GevInterfaceReceiveLinkSpeedInternal;
        private Integer GevInterfaceMTUInternal;
        /// <summary>
        /// BoolNode fields hold flag nodes. Like every field here, they are null until the
        /// constructor assigns them.
        /// </summary>
        private BoolNode GevInterfaceIsIPConflictInternal;
        private Enumeration POEStatusInternal;
        private Enumeration VALVOBEXFilterDriverStatusInternal;
        private Enumeration ZenritroGigeVisionFilterDriverStatusInternal;
        private Integer GevActionDeviceKeyInternal;
        private Integer GevActionGroupKeyInternal;
        private Integer GevActionGroupMaskInternal;
        private Integer GevActionTimeInternal;
        private BoolNode GevActionAckRequiredInternal;
        /// <summary>
        /// Command fields hold nodes that are executed rather than read. The constructor only wraps
        /// them and runs none of them.
        /// </summary>
        private Command ActionCommandInternal;
        private StringNode DeviceUnlockInternal;
        private Command DeviceUpdateListInternal;
        /// <summary>
        /// Count and selector are separate Integer wrappers. The class builds one wrapper per node
        /// for the per-device fields below and never rebuilds them when the selector changes.
        /// </summary>
        private Integer DeviceCountInternal;
        private Integer DeviceSelectorInternal;
        private StringNode DeviceIDInternal;
        private StringNode DeviceVendorNameInternal;
        private StringNode DeviceModelNameInternal;
        private StringNode DeviceSerialNumberInternal;
        private Enumeration DeviceAccessStatusInternal;
        private Integer GevDeviceIPAddressInternal;
        private Integer GevDeviceSubnetMaskInternal;
        private Integer GevDeviceGatewayInternal;
        private Integer GevDeviceMACAddressInternal;
        /// <summary>
        /// The Incompatible group mirrors the device group with its own count and selector, but it
        /// has no serial-number, gateway or access-status entry; those exist only for the device
        /// group.
        /// </summary>
        private Integer IncompatibleDeviceCountInternal;
        private Integer IncompatibleDeviceSelectorInternal;
        private StringNode IncompatibleDeviceIDInternal;
        private StringNode IncompatibleDeviceVendorNameInternal;
        private StringNode IncompatibleDeviceModelNameInternal;
        private Integer IncompatibleGevDeviceIPAddressInternal;
        private Integer IncompatibleGevDeviceSubnetMaskInternal;
        private Integer IncompatibleGevDeviceMACAddressInternal;
        /// <summary>
        /// The command and its three Integer inputs below are held separately. The class neither
        /// writes the inputs nor executes the command, so any order between them is left to the
        /// caller.
        /// </summary>
        private Command GevDeviceForceIPInternal;
        private Integer GevDeviceForceIPAddressInternal;
        private Integer GevDeviceForceSubnetMaskInternal;
        private Integer GevDeviceForceGatewayInternal;
        private Command GevDeviceAutoForceIPInternal;
        /// <summary>
        /// The discovery flag is a BoolNode, while enabling and disabling are two distinct Command
        /// nodes. A map can supply any subset of the three, and each missing one is null on its
        /// own.
        /// </summary>
        private BoolNode GevDeviceDiscoveryEnabledInternal;
        private Command GevDeviceEnableDiscoveryInternal;
        private Command GevDeviceDisableDiscoveryInternal;
        /// <summary>
        /// The host adapter fields are all StringNode wrappers and are filled by the last three
        /// lookups in the constructor.
        /// </summary>
        private StringNode HostAdapterNameInternal;
        private StringNode HostAdapterVendorInternal;
        private StringNode HostAdapterDriverVersionInternal;

        /// <summary>
        /// Builds every wrapper from pNodeMapTLDevice in field order, with one try/catch per node.
        /// The blocks are independent: a failure sets only that property to null and the next block
        /// still runs, so the result is a partly filled object rather than an exception. The map is
        /// passed to every wrapper together with the node's Handle. Nothing here rejects a null
        /// map; in that case each lookup fails inside its own block and its property is left null.
        /// </summary>
        public ManagedTransportLayerInterface(NodeMap pNodeMapTLDevice)
        {
            // Scratch variable shared by all lookups and overwritten at the start of each try.
            // When GetNode throws, it still holds the previous node, which is why every catch
            // assigns null instead of reading pNodeHandle.
            SpinnakerNET.GenApi.Node pNodeHandle = default(SpinnakerNET.GenApi.Node);
            pNodeHandle = null;

            // Worked case: if GetNode returns a node for "InterfaceID", its Handle goes into a new
            // StringNode. If it returns null, the conditional yields null without touching Handle,
            // so a missing node does not raise a NullReferenceException here.
            try
            {
                // The generic argument is the base Node type, so the lookup does not check the
                // node's kind. The wrapper chosen on the next line decides how the node is
                // treated.
                pNodeHandle = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("InterfaceID");
                InterfaceID = (pNodeHandle == null ? null : new StringNode(pNodeMapTLDevice, pNodeHandle.Handle));
            }
            catch
            {
                // A bare catch takes any exception type, whether from the lookup or from the
                // StringNode constructor, and discards its details. Callers see only the null
                // property.
                InterfaceID = null;
            }
            try
            {
                // This lookup runs even if InterfaceID failed. No block depends on an earlier
                // block's result.
                pNodeHandle = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("InterfaceDisplayName");
                InterfaceDisplayName = (pNodeHandle == null ? null : new StringNode(pNodeMapTLDevice, pNodeHandle.Handle));
            }
            catch
            {
                InterfaceDisplayName = null;
            }
            try
            {
                // First Enumeration wrapper. The same pattern repeats below with other wrapper
                // types, and changing a node's wrapper type means changing both its field type and
                // the constructor call in its block.
                pNodeHandle = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("InterfaceType");
                InterfaceType = (pNodeHandle == null ? null : new Enumeration(pNodeMapTLDevice, pNodeHandle.Handle));
            }
            catch
            {
                InterfaceType = null;
            }
            try
            {
                // Example: a map that has "GevInterfaceGateway" but not
                // "GevInterfaceGatewaySelector" leaves this property null while the next block
                // still builds the gateway wrapper. Pairs need not be complete.
                pNodeHandle = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("GevInterfaceGatewaySelector");
                GevInterfaceGatewaySelector = (pNodeHandle == null ? null : new Integer(pNodeMapTLDevice, pNodeHandle.Handle));
            }
            catch
            {
                GevInterfaceGatewaySelector = null;
            }
            try
            {
                pNodeHandle = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("GevInterfaceGateway");
                GevInterfaceGateway = (pNodeHandle == null ? null : new Integer(pNodeMapTLDevice, pNodeHandle.Handle));
            }
            catch
            {
                GevInterfaceGateway = null;
            }
            try
            {
                pNodeHandle = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("GevInterfaceMACAddress");
                GevInterfaceMACAddress = (pNodeHandle == null ? null : new Integer(pNodeMapTLDevice, pNodeHandle.Handle));
            }
            catch
            {
                GevInterfaceMACAddress = null;
            }
            try
            {
                pNodeHandle = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("GevInterfaceSubnetSelector");
                GevInterfaceSubnetSelector = (pNodeHandle == null ? null : new Integer(pNodeMapTLDevice, pNodeHandle.Handle));
            }
            catch
            {
                GevInterfaceSubnetSelector = null;
            }
            try
            {
                pNodeHandle = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("GevInterfaceSubnetIPAddress");
                GevInterfaceSubnetIPAddress = (pNodeHandle == null ? null : new Integer(pNodeMapTLDevice, pNodeHandle.Handle));
            }
            catch
            {
                GevInterfaceSubnetIPAddress = null;
            }
            try
            {
                pNodeHandle = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("GevInterfaceSubnetMask");
                GevInterfaceSubnetMask = (pNodeHandle == null ? null : new Integer(pNodeMapTLDevice, pNodeHandle.Handle));
            }
            catch
            {
                GevInterfaceSubnetMask = null;
            }
            try
            {
                // Transmit and receive speeds are separate Integer nodes, and either may end up
                // null without the other.
                pNodeHandle = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("GevInterfaceTransmitLinkSpeed");
                GevInterfaceTransmitLinkSpeed = (pNodeHandle == null ? null : new Integer(pNodeMapTLDevice, pNodeHandle.Handle));
            }
            catch
            {
                GevInterfaceTransmitLinkSpeed = null;
            }
            try
            {
                pNodeHandle = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("GevInterfaceReceiveLinkSpeed");
                GevInterfaceReceiveLinkSpeed = (pNodeHandle == null ? null : new Integer(pNodeMapTLDevice, pNodeHandle.Handle));
            }
            catch
            {
                GevInterfaceReceiveLinkSpeed = null;
            }
            try
            {
                pNodeHandle = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("GevInterfaceMTU");
                GevInterfaceMTU = (pNodeHandle == null ? null : new Integer(pNodeMapTLDevice, pNodeHandle.Handle));
            }
            catch
            {
                GevInterfaceMTU = null;
            }
            try
            {
                // Wrapped as a BoolNode. If the BoolNode constructor throws for the node found
                // under this name, the catch below leaves the property null.
                pNodeHandle = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("GevInterfaceIsIPConflict");
                GevInterfaceIsIPConflict = (pNodeHandle == null ? null : new BoolNode(pNodeMapTLDevice, pNodeHandle.Handle));
            }
            catch
            {
                GevInterfaceIsIPConflict = null;
            }
            try
            {
                // The three status lookups that follow all build Enumeration wrappers by exact
                // name. A map lacking either filter driver entry leaves only that property null.
                pNodeHandle = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("POEStatus");
                POEStatus = (pNodeHandle == null ? null : new Enumeration(pNodeMapTLDevice, pNodeHandle.Handle));
            }
            catch
            {
                POEStatus = null;
            }
            try
            {
                pNodeHandle = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("VALVOBEXFilterDriverStatus");
                VALVOBEXFilterDriverStatus = (pNodeHandle == null ? null : new Enumeration(pNodeMapTLDevice, pNodeHandle.Handle));
            }
            catch
            {
                VALVOBEXFilterDriverStatus = null;
            }
            try
            {
                pNodeHandle = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("ZenritroGigeVisionFilterDriverStatus");
                ZenritroGigeVisionFilterDriverStatus = (pNodeHandle == null ? null : new Enumeration(pNodeMapTLDevice, pNodeHandle.Handle));
            }
            catch
            {
                ZenritroGigeVisionFilterDriverStatus = null;
            }
            try
            {
                // These four Integer nodes, the BoolNode and ActionCommand are only wrapped. The
                // constructor writes no value and executes nothing, so the object starts with
                // whatever state the map already had.
                pNodeHandle = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("GevActionDeviceKey");
                GevActionDeviceKey = (pNodeHandle == null ? null : new Integer(pNodeMapTLDevice, pNodeHandle.Handle));
            }
            catch
            {
                GevActionDeviceKey = null;
            }
            try
            {
                pNodeHandle = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("GevActionGroupKey");
                GevActionGroupKey = (pNodeHandle == null ? null : new Integer(pNodeMapTLDevice, pNodeHandle.Handle));
            }
            catch
            {
                GevActionGroupKey = null;
            }
            try
            {
                pNodeHandle = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("GevActionGroupMask");
                GevActionGroupMask = (pNodeHandle == null ? null : new Integer(pNodeMapTLDevice, pNodeHandle.Handle));
            }
            catch
            {
                GevActionGroupMask = null;
            }
            try
            {
                pNodeHandle = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("GevActionTime");
                GevActionTime = (pNodeHandle == null ? null : new Integer(pNodeMapTLDevice, pNodeHandle.Handle));
            }
            catch
            {
                GevActionTime = null;
            }
            try
            {
                pNodeHandle = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("GevActionAckRequired");
                GevActionAckRequired = (pNodeHandle == null ? null : new BoolNode(pNodeMapTLDevice, pNodeHandle.Handle));
            }
            catch
            {
                GevActionAckRequired = null;
            }
            try
            {
                pNodeHandle = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("ActionCommand");
                ActionCommand = (pNodeHandle == null ? null : new Command(pNodeMapTLDevice, pNodeHandle.Handle));
            }
            catch
            {
                ActionCommand = null;
            }
            try
            {
                // DeviceUnlock is wrapped as a StringNode, not a Command, so it is handled like
                // the identifier strings.
                pNodeHandle = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("DeviceUnlock");
                DeviceUnlock = (pNodeHandle == null ? null : new StringNode(pNodeMapTLDevice, pNodeHandle.Handle));
            }
            catch
            {
                DeviceUnlock = null;
            }
            try
            {
                // DeviceUpdateList is wrapped but never executed by this constructor.
                pNodeHandle = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("DeviceUpdateList");
                DeviceUpdateList = (pNodeHandle == null ? null : new Command(pNodeMapTLDevice, pNodeHandle.Handle));
            }
            catch
            {
                DeviceUpdateList = null;
            }
            try
            {
                pNodeHandle = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("DeviceCount");
                DeviceCount = (pNodeHandle == null ? null : new Integer(pNodeMapTLDevice, pNodeHandle.Handle));
            }
            catch
            {
                DeviceCount = null;
            }
            try
            {
                pNodeHandle = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("DeviceSelector");
                DeviceSelector = (pNodeHandle == null ? null : new Integer(pNodeMapTLDevice, pNodeHandle.Handle));
            }
            catch
            {
                DeviceSelector = null;
            }
            try
            {
                pNodeHandle = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("DeviceID");
                DeviceID = (pNodeHandle == null ? null : new StringNode(pNodeMapTLDevice, pNodeHandle.Handle));
            }
            catch
            {
                DeviceID = null;
            }
            try
            {
                pNodeHandle = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("DeviceVendorName");
                DeviceVendorName = (pNodeHandle == null ? null : new StringNode(pNodeMapTLDevice, pNodeHandle.Handle));
            }
            catch
            {
                DeviceVendorName = null;
            }
            try
            {
                pNodeHandle = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("DeviceModelName");
                DeviceModelName = (pNodeHandle == null ? null : new StringNode(pNodeMapTLDevice, pNodeHandle.Handle));
            }
            catch
            {
                DeviceModelName = null;
            }
            try
            {
                pNodeHandle = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("DeviceSerialNumber");
                DeviceSerialNumber = (pNodeHandle == null ? null : new StringNode(pNodeMapTLDevice, pNodeHandle.Handle));
            }
            catch
            {
                DeviceSerialNumber = null;
            }
            try
            {
                // DeviceAccessStatus is the only Enumeration in the per-device group. The others
                // are StringNode or Integer wrappers.
                pNodeHandle = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("DeviceAccessStatus");
                DeviceAccessStatus = (pNodeHandle == null ? null : new Enumeration(pNodeMapTLDevice, pNodeHandle.Handle));
            }
            catch
            {
                DeviceAccessStatus = null;
            }
            try
            {
                // The device address, mask, gateway and MAC are held as Integer wrappers. This
                // class does no conversion to any text form.
                pNodeHandle = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("GevDeviceIPAddress");
                GevDeviceIPAddress = (pNodeHandle == null ? null : new Integer(pNodeMapTLDevice, pNodeHandle.Handle));
            }
            catch
            {
                GevDeviceIPAddress = null;
            }
            try
            {
                pNodeHandle = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("GevDeviceSubnetMask");
                GevDeviceSubnetMask = (pNodeHandle == null ? null : new Integer(pNodeMapTLDevice, pNodeHandle.Handle));
            }
            catch
            {
                GevDeviceSubnetMask = null;
            }
            try
            {
                pNodeHandle = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("GevDeviceGateway");
                GevDeviceGateway = (pNodeHandle == null ? null : new Integer(pNodeMapTLDevice, pNodeHandle.Handle));
            }
            catch
            {
                GevDeviceGateway = null;
            }
            try
            {
                pNodeHandle = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("GevDeviceMACAddress");
                GevDeviceMACAddress = (pNodeHandle == null ? null : new Integer(pNodeMapTLDevice, pNodeHandle.Handle));
            }
            catch
            {
                GevDeviceMACAddress = null;
            }
            try
            {
                // The incompatible-device lookups repeat the device pattern with their own node
                // names. A failure in one group has no effect on the other.
                pNodeHandle = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("IncompatibleDeviceCount");
                IncompatibleDeviceCount = (pNodeHandle == null ? null : new Integer(pNodeMapTLDevice, pNodeHandle.Handle));
            }
            catch
            {
                IncompatibleDeviceCount = null;
            }
            try
            {
                pNodeHandle = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("IncompatibleDeviceSelector");
                IncompatibleDeviceSelector = (pNodeHandle == null ? null : new Integer(pNodeMapTLDevice, pNodeHandle.Handle));
            }
            catch
            {
                IncompatibleDeviceSelector = null;
            }
            try
            {
                pNodeHandle = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("IncompatibleDeviceID");
                IncompatibleDeviceID = (pNodeHandle == null ? null : new StringNode(pNodeMapTLDevice, pNodeHandle.Handle));
            }
            catch
            {
                IncompatibleDeviceID = null;
            }
            try
            {
                pNodeHandle = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("IncompatibleDeviceVendorName");
                IncompatibleDeviceVendorName = (pNodeHandle == null ? null : new StringNode(pNodeMapTLDevice, pNodeHandle.Handle));
            }
            catch
            {
                IncompatibleDeviceVendorName = null;
            }
            try
            {
                pNodeHandle = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("IncompatibleDeviceModelName");
                IncompatibleDeviceModelName = (pNodeHandle == null ? null : new StringNode(pNodeMapTLDevice, pNodeHandle.Handle));
            }
            catch
            {
                IncompatibleDeviceModelName = null;
            }
            try
            {
                pNodeHandle = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("IncompatibleGevDeviceIPAddress");
                IncompatibleGevDeviceIPAddress = (pNodeHandle == null ? null : new Integer(pNodeMapTLDevice, pNodeHandle.Handle));
            }
            catch
            {
                IncompatibleGevDeviceIPAddress = null;
            }
            try
            {
                pNodeHandle = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("IncompatibleGevDeviceSubnetMask");
                IncompatibleGevDeviceSubnetMask = (pNodeHandle == null ? null : new Integer(pNodeMapTLDevice, pNodeHandle.Handle));
            }
            catch
            {
                IncompatibleGevDeviceSubnetMask = null;
            }
            try
            {
                pNodeHandle = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("IncompatibleGevDeviceMACAddress");
                IncompatibleGevDeviceMACAddress = (pNodeHandle == null ? null : new Integer(pNodeMapTLDevice, pNodeHandle.Handle));
            }
            catch
            {
                IncompatibleGevDeviceMACAddress = null;
            }
            try
            {
                // The command is wrapped before its three Integer inputs. This order causes no
                // problem, because no block here executes a command or reads a value; the lookup
                // order only follows the field list.
                pNodeHandle = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("GevDeviceForceIP");
                GevDeviceForceIP = (pNodeHandle == null ? null : new Command(pNodeMapTLDevice, pNodeHandle.Handle));
            }
            catch
            {
                GevDeviceForceIP = null;
            }
            try
            {
                pNodeHandle = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("GevDeviceForceIPAddress");
                GevDeviceForceIPAddress = (pNodeHandle == null ? null : new Integer(pNodeMapTLDevice, pNodeHandle.Handle));
            }
            catch
            {
                GevDeviceForceIPAddress = null;
            }
            try
            {
                pNodeHandle = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("GevDeviceForceSubnetMask");
                GevDeviceForceSubnetMask = (pNodeHandle == null ? null : new Integer(pNodeMapTLDevice, pNodeHandle.Handle));
            }
            catch
            {
                GevDeviceForceSubnetMask = null;
            }
            try
            {
                pNodeHandle = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("GevDeviceForceGateway");
                GevDeviceForceGateway = (pNodeHandle == null ? null : new Integer(pNodeMapTLDevice, pNodeHandle.Handle));
            }
            catch
            {
                GevDeviceForceGateway = null;
            }
            try
            {
                // The automatic variant is a separate Command. This class wraps no inputs
                // alongside it.
                pNodeHandle = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("GevDeviceAutoForceIP");
                GevDeviceAutoForceIP = (pNodeHandle == null ? null : new Command(pNodeMapTLDevice, pNodeHandle.Handle));
            }
            catch
            {
                GevDeviceAutoForceIP = null;
            }
            try
            {
                // The flag and the two commands below are looked up separately, so a map may
                // expose the flag without the commands, or the reverse.
                pNodeHandle = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("GevDeviceDiscoveryEnabled");
                GevDeviceDiscoveryEnabled = (pNodeHandle == null ? null : new BoolNode(pNodeMapTLDevice, pNodeHandle.Handle));
            }
            catch
            {
                GevDeviceDiscoveryEnabled = null;
            }
            try
            {
                pNodeHandle = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("GevDeviceEnableDiscovery");
                GevDeviceEnableDiscovery = (pNodeHandle == null ? null : new Command(pNodeMapTLDevice, pNodeHandle.Handle));
            }
            catch
            {
                GevDeviceEnableDiscovery = null;
            }
            try
            {
                pNodeHandle = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("GevDeviceDisableDiscovery");
                GevDeviceDisableDiscovery = (pNodeHandle == null ? null : new Command(pNodeMapTLDevice, pNodeHandle.Handle));
            }
            catch
            {
                GevDeviceDisableDiscovery = null;
            }
            try
            {
                // The last three blocks finish the walk. After them, each property holds either a
                // wrapper or null, and an earlier exception never leaves a later property
                // unassigned.
                pNodeHandle = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("HostAdapterName");
                HostAdapterName = (pNodeHandle == null ? null : new StringNode(pNodeMapTLDevice, pNodeHandle.Handle));
            }
            catch
            {
                HostAdapterName = null;
            }
            try
            {
                pNodeHandle = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("HostAdapterVendor");
                HostAdapterVendor = (pNodeHandle == null ? null : new StringNode(pNodeMapTLDevice, pNodeHandle.Handle));
            }
            catch
            {
                HostAdapterVendor = null;
            }
            try
            {
                pNodeHandle = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("HostAdapterDriverVersion");
                HostAdapterDriverVersion = (pNodeHandle == null ? null : new StringNode(pNodeMapTLDevice, pNodeHandle.Handle));
            }
            catch
            {
                // Nothing follows this catch, so a failure here cannot affect any earlier
                // property.
                HostAdapterDriverVersion = null;
            }
        }

        /// <summary>
        /// Standard dispose pattern: only a true flag runs managed cleanup, and a false flag
        /// returns without work. The parameter shares the method's name, so inside the body Dispose
        /// refers to the bool, not to the method.
        /// </summary>
        protected virtual void Dispose(bool Dispose)
        {
            // DisposeManaged runs only on this true path, which is the path Dispose() takes.
            if (Dispose)
                DisposeManaged();
        }

        /// <summary>
        /// Public entry point. It may be called more than once: each call runs DisposeManaged
        /// again, nothing records that the object was disposed, and the properties stay readable
        /// afterwards.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // This class declares no finalizer of its own. The call prevents a finalizer in a
            // derived class from running after an explicit Dispose.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Each property is a plain get/set over its backing field. A read returns the stored
        /// wrapper without consulting the node map again, so the same instance comes back each time
        /// until someone assigns a new one. The setters are public, so any caller can replace a
        /// wrapper or set it to null.
        /// </summary>
        public virtual StringNode InterfaceID { get { return InterfaceIDInternal; } set { InterfaceIDInternal = value; } }
        public virtual StringNode InterfaceDisplayName { get { return InterfaceDisplayNameInternal; } set { InterfaceDisplayNameInternal = value; } }
        /// <summary>
        /// The constructor assigns through these setters, and they are virtual. An override in a
        /// derived class therefore runs during this base constructor, before the derived
        /// constructor body has executed.
        /// </summary>
        public virtual Enumeration InterfaceType { get { return InterfaceTypeInternal; } set { InterfaceTypeInternal = value; } }
        public virtual Integer GevInterfaceGatewaySelector { get { return GevInterfaceGatewaySelectorInternal; } set { GevInterfaceGatewaySelectorInternal = value; } }
        public virtual Integer GevInterfaceGateway { get { return GevInterfaceGatewayInternal; } set { GevInterfaceGatewayInternal = value; } }
        public virtual Integer GevInterfaceMACAddress { get { return GevInterfaceMACAddressInternal; } set { GevInterfaceMACAddressInternal = value; } }
        public virtual Integer GevInterfaceSubnetSelector { get { return GevInterfaceSubnetSelectorInternal; } set { GevInterfaceSubnetSelectorInternal = value; } }
        public virtual Integer GevInterfaceSubnetIPAddress { get { return GevInterfaceSubnetIPAddressInternal; } set { GevInterfaceSubnetIPAddressInternal = value; } }
        public virtual Integer GevInterfaceSubnetMask { get { return GevInterfaceSubnetMaskInternal; } set { GevInterfaceSubnetMaskInternal = value; } }
        public virtual Integer GevInterfaceTransmitLinkSpeed { get { return GevInterfaceTransmitLinkSpeedInternal; } set { GevInterfaceTransmitLinkSpeedInternal = value; } }
        public virtual Integer GevInterfaceReceiveLinkSpeed { get { return GevInterfaceReceiveLinkSpeedInternal; } set { GevInterfaceReceiveLinkSpeedInternal = value; } }
        public virtual Integer GevInterfaceMTU { get { return GevInterfaceMTUInternal; } set { GevInterfaceMTUInternal = value; } }
        public virtual BoolNode GevInterfaceIsIPConflict { get { return GevInterfaceIsIPConflictInternal; } set { GevInterfaceIsIPConflictInternal = value; } }
        /// <summary>
        /// These three Enumeration properties return null when the map had no such node or when
        /// wrapping it failed. The same holds for every property in this list.
        /// </summary>
        public virtual Enumeration POEStatus { get { return POEStatusInternal; } set { POEStatusInternal = value; } }
        public virtual Enumeration VALVOBEXFilterDriverStatus { get { return VALVOBEXFilterDriverStatusInternal; } set { VALVOBEXFilterDriverStatusInternal = value; } }
        public virtual Enumeration ZenritroGigeVisionFilterDriverStatus { get { return ZenritroGigeVisionFilterDriverStatusInternal; } set { ZenritroGigeVisionFilterDriverStatusInternal = value; } }
        public virtual Integer GevActionDeviceKey { get { return GevActionDeviceKeyInternal; } set { GevActionDeviceKeyInternal = value; } }
        public virtual Integer GevActionGroupKey { get { return GevActionGroupKeyInternal; } set { GevActionGroupKeyInternal = value; } }
        public virtual Integer GevActionGroupMask { get { return GevActionGroupMaskInternal; } set { GevActionGroupMaskInternal = value; } }
        public virtual Integer GevActionTime { get { return GevActionTimeInternal; } set { GevActionTimeInternal = value; } }
        public virtual BoolNode GevActionAckRequired { get { return GevActionAckRequiredInternal; } set { GevActionAckRequiredInternal = value; } }
        public virtual Command ActionCommand { get { return ActionCommandInternal; } set { ActionCommandInternal = value; } }
        public virtual StringNode DeviceUnlock { get { return DeviceUnlockInternal; } set { DeviceUnlockInternal = value; } }
        public virtual Command DeviceUpdateList { get { return DeviceUpdateListInternal; } set { DeviceUpdateListInternal = value; } }
        /// <summary>
        /// Count and selector are exposed as independent Integer wrappers. No member of this class
        /// iterates over them or sets the selector.
        /// </summary>
        public virtual Integer DeviceCount { get { return DeviceCountInternal; } set { DeviceCountInternal = value; } }
        public virtual Integer DeviceSelector { get { return DeviceSelectorInternal; } set { DeviceSelectorInternal = value; } }
        public virtual StringNode DeviceID { get { return DeviceIDInternal; } set { DeviceIDInternal = value; } }
        public virtual StringNode DeviceVendorName { get { return DeviceVendorNameInternal; } set { DeviceVendorNameInternal = value; } }
        public virtual StringNode DeviceModelName { get { return DeviceModelNameInternal; } set { DeviceModelNameInternal = value; } }
        public virtual StringNode DeviceSerialNumber { get { return DeviceSerialNumberInternal; } set { DeviceSerialNumberInternal = value; } }
        public virtual Enumeration DeviceAccessStatus { get { return DeviceAccessStatusInternal; } set { DeviceAccessStatusInternal = value; } }
        public virtual Integer GevDeviceIPAddress { get { return GevDeviceIPAddressInternal; } set { GevDeviceIPAddressInternal = value; } }
        public virtual Integer GevDeviceSubnetMask { get { return GevDeviceSubnetMaskInternal; } set { GevDeviceSubnetMaskInternal = value; } }
        public virtual Integer GevDeviceGateway { get { return GevDeviceGatewayInternal; } set { GevDeviceGatewayInternal = value; } }
        public virtual Integer GevDeviceMACAddress { get { return GevDeviceMACAddressInternal; } set { GevDeviceMACAddressInternal = value; } }
        /// <summary>
        /// The incompatible-device properties form their own count/selector group. Setting one
        /// group's selector does nothing to the other group's wrappers in this class.
        /// </summary>
        public virtual Integer IncompatibleDeviceCount { get { return IncompatibleDeviceCountInternal; } set { IncompatibleDeviceCountInternal = value; } }
        public virtual Integer IncompatibleDeviceSelector { get { return IncompatibleDeviceSelectorInternal; } set { IncompatibleDeviceSelectorInternal = value; } }
        public virtual StringNode IncompatibleDeviceID { get { return IncompatibleDeviceIDInternal; } set { IncompatibleDeviceIDInternal = value; } }
        public virtual StringNode IncompatibleDeviceVendorName { get { return IncompatibleDeviceVendorNameInternal; } set { IncompatibleDeviceVendorNameInternal = value; } }
        public virtual StringNode IncompatibleDeviceModelName { get { return IncompatibleDeviceModelNameInternal; } set { IncompatibleDeviceModelNameInternal = value; } }
        public virtual Integer IncompatibleGevDeviceIPAddress { get { return IncompatibleGevDeviceIPAddressInternal; } set { IncompatibleGevDeviceIPAddressInternal = value; } }
        public virtual Integer IncompatibleGevDeviceSubnetMask { get { return IncompatibleGevDeviceSubnetMaskInternal; } set { IncompatibleGevDeviceSubnetMaskInternal = value; } }
        public virtual Integer IncompatibleGevDeviceMACAddress { get { return IncompatibleGevDeviceMACAddressInternal; } set { IncompatibleGevDeviceMACAddressInternal = value; } }
        /// <summary>
        /// The command property and the three input properties after it are independent. Replacing
        /// one through its setter leaves the others unchanged.
        /// </summary>
        public virtual Command GevDeviceForceIP { get { return GevDeviceForceIPInternal; } set { GevDeviceForceIPInternal = value; } }
        public virtual Integer GevDeviceForceIPAddress { get { return GevDeviceForceIPAddressInternal; } set { GevDeviceForceIPAddressInternal = value; } }
        public virtual Integer GevDeviceForceSubnetMask { get { return GevDeviceForceSubnetMaskInternal; } set { GevDeviceForceSubnetMaskInternal = value; } }
        public virtual Integer GevDeviceForceGateway { get { return GevDeviceForceGatewayInternal; } set { GevDeviceForceGatewayInternal = value; } }
        public virtual Command GevDeviceAutoForceIP { get { return GevDeviceAutoForceIPInternal; } set { GevDeviceAutoForceIPInternal = value; } }
        /// <summary>
        /// The flag and the two discovery commands are exposed separately, and this class does not
        /// update the flag wrapper when either command property changes.
        /// </summary>
        public virtual BoolNode GevDeviceDiscoveryEnabled { get { return GevDeviceDiscoveryEnabledInternal; } set { GevDeviceDiscoveryEnabledInternal = value; } }
        public virtual Command GevDeviceEnableDiscovery { get { return GevDeviceEnableDiscoveryInternal; } set { GevDeviceEnableDiscoveryInternal = value; } }
        public virtual Command GevDeviceDisableDiscovery { get { return GevDeviceDisableDiscoveryInternal; } set { GevDeviceDisableDiscoveryInternal = value; } }
        public virtual StringNode HostAdapterName { get { return HostAdapterNameInternal; } set { HostAdapterNameInternal = value; } }
        public virtual StringNode HostAdapterVendor { get { return HostAdapterVendorInternal; } set { HostAdapterVendorInternal = value; } }
        /// <summary>
        /// Last property. Its getter returns the wrapper stored by the final constructor block, or
        /// null.
        /// </summary>
        public virtual StringNode HostAdapterDriverVersion { get { return HostAdapterDriverVersionInternal; } set { HostAdapterDriverVersionInternal = value; } }

        /// <summary>
        /// Called only from Dispose(bool) with true. Its body is empty, so disposing releases none
        /// of the wrappers held in the fields and leaves every property unchanged. Because the
        /// method is private, a derived class adds cleanup by overriding Dispose(bool) instead.
        /// </summary>
        private void DisposeManaged()
        {
        }
    }
}
