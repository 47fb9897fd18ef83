// Stand-in for a native interface: a simulated network adapter or USB controller with its cameras,
// its transport-layer node map (the device list the interface sees) and arrival/removal events.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Spinnaker.GenApi;

namespace Spinnaker.Simulation
{
    /// <summary>
    /// One interface of the system.
    /// </summary>
    public sealed class InterfaceDevice
    {
        private const long SubnetMask = 0xFFFF0000;
        private readonly List<CameraDevice> m_cameras = new List<CameraDevice>();
        private readonly DeviceSystem m_system;

        public InterfaceDevice(DeviceSystem system, string id, string displayName, bool gigE, long ipAddress)
        {
            Handle = GCHandle.ToIntPtr(GCHandle.Alloc(this));
            m_system = system;
            ID = id;
            DisplayName = displayName;
            IsGigE = gigE;
            Nodes = BuildInterfaceMap(ipAddress);
        }

        /// <summary>The handle that names the object; wrapper pointers carry it.</summary>
        public IntPtr Handle { get; }

        /// <summary>The system the interface belongs to.</summary>
        public DeviceSystem Owner => m_system;

        public string ID { get; }
        public string DisplayName { get; }
        public bool IsGigE { get; }

        /// <summary>The interface's transport-layer node map.</summary>
        public NodeMapRecord Nodes { get; }

        public CameraDevice[] Cameras
        {
            get { lock (m_cameras) return m_cameras.ToArray(); }
        }

        /// <summary>Camera arrival and removal on this interface.</summary>
        public readonly EventSource<CameraDevice> CameraArrived = new EventSource<CameraDevice>(), CameraRemoved = new EventSource<CameraDevice>();

        /// <summary>Plugs a camera in; the interface's and the system's listeners hear of it.</summary>
        public void AddCamera(CameraDevice camera)
        {
            camera.Interface = this;
            lock (m_cameras)
                m_cameras.Add(camera);
            Log.Write(Log.Info, Log.TransportLayer, "Device " + camera.Serial + " arrived on interface " + ID + ".");
            CameraArrived.Raise(camera);
            m_system.CameraArrived.Raise(camera);
        }

        /// <summary>Unplugs the camera of that serial number; it stops and becomes invalid.</summary>
        public void RemoveCamera(string serial)
        {
            CameraDevice camera;
            lock (m_cameras)
            {
                camera = m_cameras.First(c => c.Serial == serial);
                m_cameras.Remove(camera);
            }
            camera.Remove();
            Log.Write(Log.Info, Log.TransportLayer, "Device " + serial + " was removed from interface " + ID + ".");
            CameraRemoved.Raise(camera);
            m_system.CameraRemoved.Raise(camera);
        }

        /// <summary>Gives every camera outside the interface's subnet an address inside it.</summary>
        private void AutoForceIP()
        {
            foreach (CameraDevice camera in Cameras.Where(c => c.IsGigE && (bool)c.TransportLayerNodes["GevDeviceIsWrongSubnet"].Value))
                camera.ForceIP();
        }

        private NodeMapRecord BuildInterfaceMap(long ipAddress)
        {
            var map = new NodeMapRecord();
            const string info = "InterfaceInformation", devices = "DeviceEnumeration", action = "ActionControl";
            map.String(info, "InterfaceID", ID);
            map.String(info, "InterfaceDisplayName", DisplayName);
            // Numbered as SpinnakerNET.InterfaceTypeEnum.
            map.Enum(info, "InterfaceType", new[] { IsGigE ? "GigEVision" : "USB3Vision" }, new long[] { IsGigE ? 1 : 4 }).Access = NodeAccess.RO;
            map.String(info, "HostAdapterName", DisplayName);
            map.String(info, "HostAdapterVendor", "Simulated Cameras");
            // The driver version is a fixed string in this stub, whereas a real interface reports
            // the version of the adapter driver that is installed.
            map.String(info, "HostAdapterDriverVersion", "1.0.0.0");
            map.Enum(info, "POEStatus", new[] { "NotSupported", "PowerOff", "PowerOn" }).Access = NodeAccess.RO;

            map.Command(devices, "DeviceUpdateList");
            NodeRecord count = map.Integer(devices, "DeviceCount", 0);
            count.Access = NodeAccess.RO;
            count.Compute = () => (long)Cameras.Length;
            NodeRecord selector = map.Integer(devices, "DeviceSelector", 0, 0);
            selector.MaxRule = () => (long)System.Math.Max(Cameras.Length - 1, 0);
            CameraDevice Selected() => Cameras.ElementAtOrDefault((int)(long)selector.Value);
            // The device list shows the selected camera's transport-layer nodes of the same names.
            string[] listed = IsGigE
                ? new[] { "DeviceID", "DeviceVendorName", "DeviceModelName", "DeviceSerialNumber", "DeviceAccessStatus", "GevDeviceIPAddress", "GevDeviceSubnetMask", "GevDeviceGateway", "GevDeviceMACAddress" }
                : new[] { "DeviceID", "DeviceVendorName", "DeviceModelName", "DeviceSerialNumber", "DeviceAccessStatus" };
            foreach (string name in listed)
            {
                NodeRecord node = name == "DeviceAccessStatus" ? map.Enum(devices, name, new[] { "Unknown", "ReadWrite", "ReadOnly", "NoAccess", "Busy", "OpenReadWrite", "OpenReadOnly" })
                    : name.StartsWith("Gev") ? map.Integer(devices, name, 0, 0, 0xFFFFFFFFFFFF) : map.String(devices, name, "");
                node.Access = NodeAccess.RO;
                node.Compute = () => Selected()?.TransportLayerNodes.Find(name)?.Value ?? (name.StartsWith("Device") && name != "DeviceAccessStatus" ? (object)"" : 0L);
            }
            map.Select("DeviceSelector", listed);
            map.String(devices, "DeviceUnlock", "").Access = NodeAccess.WO;
            // IncompatibleDeviceCount is fixed at 0 here, so no camera ever shows as incompatible,
            // whereas a real interface counts the devices it found but cannot serve.
            map.Integer(devices, "IncompatibleDeviceCount", 0).Access = NodeAccess.RO;
            map.Integer(devices, "IncompatibleDeviceSelector", 0, 0, 0);
            foreach (string name in new[] { "IncompatibleDeviceID", "IncompatibleDeviceVendorName", "IncompatibleDeviceModelName" })
                map.String(devices, name, "");
            if (!IsGigE)
                return map;

            NodeRecord ip = map.Integer(info, "GevInterfaceSubnetIPAddress", ipAddress, 0, 0xFFFFFFFF);
            NodeRecord mask = map.Integer(info, "GevInterfaceSubnetMask", SubnetMask, 0, 0xFFFFFFFF);
            NodeRecord gateway = map.Integer(info, "GevInterfaceGateway", 0, 0, 0xFFFFFFFF);
            foreach (NodeRecord node in new[] { ip, mask, gateway })
            {
                node.Access = NodeAccess.RO;
                node.Representation = NodeRepresentation.IPV4Address;
            }
            map.Integer(info, "GevInterfaceGatewaySelector", 0, 0, 0);
            map.Integer(info, "GevInterfaceSubnetSelector", 0, 0, 0);
            map.Integer(info, "GevInterfaceMACAddress", 0x0000AA0000000001, 0, 0xFFFFFFFFFFFF).Access = NodeAccess.RO;
            // The link speeds and the MTU are fixed values in this stub, whereas a real GigE
            // Vision interface reports those of its network adapter.
            map.Integer(info, "GevInterfaceTransmitLinkSpeed", 1000).Access = NodeAccess.RO;
            map.Integer(info, "GevInterfaceReceiveLinkSpeed", 1000).Access = NodeAccess.RO;
            map.Integer(info, "GevInterfaceMTU", 1500).Access = NodeAccess.RO;
            map.Bool(info, "GevInterfaceIsIPConflict", false).Access = NodeAccess.RO;
            // The adapter runs the first filter driver, which the cameras' LWF stream mode uses; the
            // second is installed but not enabled.
            foreach (string name in new[] { "VALVOBEXFilterDriverStatus", "ZenritroGigeVisionFilterDriverStatus" })
            {
                NodeRecord status = map.Enum(info, name, new[] { "NotSupported", "Disabled", "Enabled" });
                status.Set(name.StartsWith("VALVOBEX") ? 2L : 1L);
                status.Access = NodeAccess.RO;
            }

            foreach (string name in new[] { "GevActionDeviceKey", "GevActionGroupKey", "GevActionGroupMask", "GevActionTime" })
                map.Integer(action, name, 0, 0, name == "GevActionTime" ? long.MaxValue : 0xFFFFFFFF);
            map.Bool(action, "GevActionAckRequired", false);
            map.Command(action, "ActionCommand");

            foreach (string name in new[] { "IncompatibleGevDeviceIPAddress", "IncompatibleGevDeviceSubnetMask", "IncompatibleGevDeviceMACAddress" })
                map.Integer(devices, name, 0, 0, 0xFFFFFFFFFFFF).Access = NodeAccess.RO;
            foreach (string name in new[] { "GevDeviceForceIPAddress", "GevDeviceForceSubnetMask", "GevDeviceForceGateway" })
                map.Integer(devices, name, 0, 0, 0xFFFFFFFF).Representation = NodeRepresentation.IPV4Address;
            // Only the forced IP address reaches the camera. The values in
            // GevDeviceForceSubnetMask and GevDeviceForceGateway are ignored here, whereas a real
            // GigE Vision force-IP command sends the address, mask and gateway to the device.
            map.Command(devices, "GevDeviceForceIP", _ =>
            {
                CameraDevice camera = Selected();
                if (camera != null)
                    camera.IPAddress = (long)map["GevDeviceForceIPAddress"].Value;
            });
            map.Command(devices, "GevDeviceAutoForceIP", _ => AutoForceIP());
            NodeRecord discovery = map.Bool(devices, "GevDeviceDiscoveryEnabled", true);
            discovery.Access = NodeAccess.RO;
            map.Command(devices, "GevDeviceEnableDiscovery", _ => discovery.Set(true));
            map.Command(devices, "GevDeviceDisableDiscovery", _ => discovery.Set(false));
            return map;
        }
    }
}
