// Stand-in for the native system and the machine it runs on: one process-wide system (shared by
// every wrapper that opens it, closed when the last one lets go) with a GigE Vision and a USB3
// Vision interface and three simulated cameras on them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Spinnaker.GenApi;

namespace Spinnaker
{
    /// <summary>Pointer target of the wrapper's system field; the pointer names a Simulation.DeviceSystem.</summary>
    public struct SystemPtr { }

    /// <summary>Pointer target of the wrapper's interface field; the pointer names a Simulation.InterfaceDevice.</summary>
    public struct InterfacePtr { }

    /// <summary>Pointer target of the wrapper's camera field; the pointer names a Simulation.CameraDevice.</summary>
    public struct CameraPtr { }

    /// <summary>Pointer target of the wrapper's camera base field; the pointer names a Simulation.CameraDevice.</summary>
    public struct CameraBase { }
}

namespace Spinnaker.Simulation
{
    /// <summary>
    /// The system: its interfaces, their cameras and the system's transport-layer node map.
    /// </summary>
    public sealed class DeviceSystem
    {
        private static readonly object s_lock = new object();
        private static DeviceSystem s_instance;
        private static int s_references;
        private readonly List<InterfaceDevice> m_interfaces = new List<InterfaceDevice>();

        private DeviceSystem()
        {
            Handle = GCHandle.ToIntPtr(GCHandle.Alloc(this));
            Nodes = BuildSystemMap();
            m_interfaces.Add(new InterfaceDevice(this, "GEV0", "Simulated GigE Vision adapter", true, 0xA9FE0001));
            m_interfaces.Add(new InterfaceDevice(this, "U3V0", "Simulated USB3 Vision controller", false, 0));
            Interfaces[0].AddCamera(new CameraDevice("20000001", "Simulated GigE Color", true, true));
            Interfaces[0].AddCamera(new CameraDevice("20000002", "Simulated GigE Mono", true, false));
            Interfaces[1].AddCamera(new CameraDevice("20000003", "Simulated USB3 Color", false, true));
            Log.Write(Log.Info, Log.Library, "System opened with " + Cameras.Count() + " cameras.");
        }

        /// <summary>Opens the system, or takes another reference to the open one.</summary>
        public static DeviceSystem Acquire()
        {
            lock (s_lock)
            {
                if (s_instance == null)
                    s_instance = new DeviceSystem();
                s_references++;
                return s_instance;
            }
        }

        /// <summary>The open system, or null; tests plug and unplug cameras through it.</summary>
        public static DeviceSystem Instance
        {
            get { lock (s_lock) return s_instance; }
        }

        /// <summary>
        /// Lets go of one reference; the last one stops every camera and closes the system.
        /// </summary>
        public void Release()
        {
            lock (s_lock)
            {
                if (--s_references > 0 || s_instance != this)
                    return;
                foreach (CameraDevice camera in Cameras)
                    camera.Shutdown();
                s_instance = null;
            }
            Log.Write(Log.Info, Log.Library, "System closed.");
        }

        /// <summary>The handle that names the object; wrapper pointers carry it.</summary>
        public IntPtr Handle { get; }

        /// <summary>The system's transport-layer node map.</summary>
        public NodeMapRecord Nodes { get; }

        public InterfaceDevice[] Interfaces
        {
            get { lock (m_interfaces) return m_interfaces.ToArray(); }
        }

        public IEnumerable<CameraDevice> Cameras => Interfaces.SelectMany(i => i.Cameras);

        /// <summary>Interface arrival and removal.</summary>
        public readonly EventSource<InterfaceDevice> InterfaceArrived = new EventSource<InterfaceDevice>(), InterfaceRemoved = new EventSource<InterfaceDevice>();

        /// <summary>Plugs an interface (with its cameras) in; the system's listeners hear of it.</summary>
        public void AddInterface(InterfaceDevice device)
        {
            lock (m_interfaces)
                m_interfaces.Add(device);
            Log.Write(Log.Info, Log.TransportLayer, "Interface " + device.ID + " arrived.");
            InterfaceArrived.Raise(device);
        }

        /// <summary>Unplugs the interface of that ID; its cameras stop and become invalid.</summary>
        public void RemoveInterface(string id)
        {
            InterfaceDevice device;
            lock (m_interfaces)
            {
                device = m_interfaces.First(i => i.ID == id);
                m_interfaces.Remove(device);
            }
            foreach (CameraDevice camera in device.Cameras)
                camera.Remove();
            Log.Write(Log.Info, Log.TransportLayer, "Interface " + id + " was removed.");
            InterfaceRemoved.Raise(device);
        }

        /// <summary>Camera arrival and removal on any interface.</summary>
        public readonly EventSource<CameraDevice> CameraArrived = new EventSource<CameraDevice>(), CameraRemoved = new EventSource<CameraDevice>();

        private NodeMapRecord BuildSystemMap()
        {
            var map = new NodeMapRecord();
            const string info = "SystemInformation", interfaces = "InterfaceEnumeration";
            map.String(info, "TLID", "SimulatedProducer");
            map.String(info, "TLVendorName", "Simulated Cameras");
            map.String(info, "TLModelName", "Simulated transport layer");
            map.String(info, "TLVersion", "1.0.0.0");
            map.String(info, "TLFileName", "SimulatedProducer.cti");
            map.String(info, "TLDisplayName", "Simulated transport layer");
            map.String(info, "TLPath", "");
            map.Enum(info, "TLType", new[] { "Mixed" }, new long[] { 5 }).Access = NodeAccess.RO;
            foreach (string name in new[] { "GenTLVersionMajor", "GenTLVersionMinor", "GenTLSFNCVersionMajor", "GenTLSFNCVersionMinor", "GenTLSFNCVersionSubMinor", "GevVersionMajor", "GevVersionMinor" })
                map.Integer(info, name, name.EndsWith("Major") ? 1 : 0).Access = NodeAccess.RO;
            map.Command(interfaces, "InterfaceUpdateList");
            NodeRecord selector = map.Integer(interfaces, "InterfaceSelector", 0, 0);
            selector.MaxRule = () => (long)Math.Max(Interfaces.Length - 1, 0);
            NodeRecord id = map.String(interfaces, "InterfaceID", "");
            NodeRecord displayName = map.String(interfaces, "InterfaceDisplayName", "");
            id.Compute = () => Interfaces[(long)selector.Value].ID;
            displayName.Compute = () => Interfaces[(long)selector.Value].DisplayName;
            // Each system node shows the selected interface's node of the second name.
            foreach (string[] pair in new[] { new[] { "GevInterfaceMACAddress", "GevInterfaceMACAddress" }, new[] { "GevInterfaceDefaultIPAddress", "GevInterfaceSubnetIPAddress" },
                new[] { "GevInterfaceDefaultSubnetMask", "GevInterfaceSubnetMask" }, new[] { "GevInterfaceDefaultGateway", "GevInterfaceGateway" } })
            {
                string interfaceNode = pair[1];
                NodeRecord node = map.Integer(interfaces, pair[0], 0, 0, 0xFFFFFFFFFFFF);
                node.Access = NodeAccess.RO;
                node.Compute = () => Interfaces[(long)selector.Value].Nodes.Find(interfaceNode)?.Value ?? 0L;
            }
            map.Select("InterfaceSelector", "InterfaceID", "InterfaceDisplayName", "GevInterfaceMACAddress", "GevInterfaceDefaultIPAddress", "GevInterfaceDefaultSubnetMask", "GevInterfaceDefaultGateway");
            map.Bool(interfaces, "EnumerateGEVInterfaces", true);
            map.Bool(interfaces, "EnumerateUSBInterfaces", true);
            map.Bool(interfaces, "EnumerateGen2Cameras", true);
            map.Bool(interfaces, "GEVAutoAssignIPEnable", false);
            return map;
        }
    }
}
