// Stand-in for a camera's transport-layer node maps: the device map (identity, link, GigE
// addressing) and the stream map (buffers, handling mode, frame counters).
using System.Collections.Generic;
using Spinnaker.GenApi;

namespace Spinnaker.Simulation
{
    public sealed partial class CameraDevice
    {
        /// <summary>The stream's frame counters, by node name.</summary>
        private readonly Dictionary<string, long> m_counters = new Dictionary<string, long>();

        private static readonly string[] CounterNames =
        {
            "StreamStartedFrameCount", "StreamDeliveredFrameCount", "StreamReceivedFrameCount", "StreamIncompleteFrameCount",
            "StreamIncompleteFrameTimeoutCount", "StreamIncompleteFramePacketsMissingUnavailableCount", "StreamIncompleteFramePacketsMissingThresholdOverrunCount",
            "StreamIncompleteFrameResendRequestQueueOverrunCount", "StreamIncompleteFrameResendRequestsThresholdOverrunCount", "StreamIncompleteFrameTransferQueueOverrunCount",
            "StreamIncompleteFramePayloadTypeNotSupportedCount", "StreamIncompleteFramePayloadProcessingFailedCount", "StreamLostFrameCount", "StreamLostFrameTrashedCount",
            "StreamLostFrameReceptionStorageOverrunCount", "StreamLostFrameReceptionQueueOverrunCount", "StreamLostFrameUserMessageQueueOverrunCount", "StreamDroppedFrameCount",
            "StreamInputBufferCount", "StreamOutputBufferCount", "StreamReceivedPacketCount", "StreamMissedPacketCount", "StreamPacketResendRequestCount",
            "StreamPacketResendRequestTimeoutCount", "StreamPacketResendRequestedPacketCount", "StreamPacketResendReceivedPacketCount", "StreamPacketsDuplicatedCount",
            "StreamPacketsTimeoutCount", "StreamPacketsNotYetAvailableCount", "StreamPacketsTemporarilyUnavailableCount", "StreamPacketsPerFrameCount",
            "StreamPacketsUnavailableCount", "StreamPacketsRejectedCount", "StreamFrameReceptionTimeLast", "StreamFrameReceptionTimeMin", "StreamFrameReceptionTimeMax",
            "StreamFrameProcessingTimeLast", "StreamFrameProcessingTimeMin", "StreamFrameProcessingTimeMax",
        };

        /// <summary>Adds to a stream counter.</summary>
        private void Count(string name, long amount = 1)
        {
            lock (m_counters)
            {
                m_counters.TryGetValue(name, out long value);
                m_counters[name] = value + amount;
            }
        }

        private NodeMapRecord BuildDeviceMap()
        {
            var map = new NodeMapRecord();
            const string info = "DeviceInformation", gev = "GevDeviceControl", streams = "StreamEnumeration";
            map.String(info, "DeviceID", Serial);
            map.String(info, "DeviceSerialNumber", Serial);
            map.String(info, "DeviceUserID", "").Compute = () => Nodes["DeviceUserID"].Value;
            map.String(info, "DeviceVendorName", "Simulated Cameras");
            map.String(info, "DeviceModelName", Model);
            map.String(info, "DeviceVersion", "1.0");
            map.String(info, "DeviceDisplayName", "Simulated Cameras " + Model + " (" + Serial + ")");
            map.String(info, "DeviceDriverVersion", "1.0.0.0");
            map.Integer(info, "DeviceBootloaderVersion", 1).Access = NodeAccess.RO;
            // Numbered as SpinnakerNET.DeviceTypeEnum.
            map.Enum(info, "DeviceType", new[] { IsGigE ? "GigEVision" : "USB3Vision" }, new long[] { IsGigE ? 0 : 4 }).Access = NodeAccess.RO;
            // Only NoAccess (removed), OpenReadWrite (initialized) and ReadWrite are ever reported
            // here. A real device can also report Busy or ReadOnly when another host or process
            // holds it.
            NodeRecord access = map.Enum(info, "DeviceAccessStatus", new[] { "Unknown", "ReadWrite", "ReadOnly", "NoAccess", "Busy", "OpenReadWrite", "OpenReadOnly" });
            access.Access = NodeAccess.RO;
            access.Compute = () => Removed ? 3L : Initialized ? 5L : 1L;
            map.Integer(info, "DeviceLinkSpeed", IsGigE ? 125000000 : 500000000).Access = NodeAccess.RO;
            map.Bool(info, "DeviceIsUpdater", false).Access = NodeAccess.RO;
            map.Enum(info, "GenICamXMLLocation", new[] { "Device", "Host" });
            map.String(info, "GenICamXMLPath", "");
            map.Enum(info, "GUIXMLLocation", new[] { "Device", "Host" });
            map.String(info, "GUIXMLPath", "");
            map.Bool(info, "DeviceMulticastMonitorMode", false);
            map.Enum(info, "DeviceEndianessMechanism", new[] { "Legacy", "Standard" }, new long[] { 1, 0 });
            map.Command(info, "DeviceReset", _ => Shutdown());
            map.Integer(streams, "StreamSelector", 0, 0, 0);
            map.String(streams, "StreamID", "Stream0");
            if (IsGigE)
            {
                map.Enum(gev, "GevCCP", new[] { "OpenAccess", "ExclusiveAccess", "ControlAccess" });
                NodeRecord ip = map.Integer(gev, "GevDeviceIPAddress", 0, 0, 0xFFFFFFFF);
                ip.Compute = () => IPAddress;
                map.Integer(gev, "GevDeviceSubnetMask", 0, 0, 0xFFFFFFFF).Compute = () => Nodes["GevCurrentSubnetMask"].Value;
                map.Integer(gev, "GevDeviceGateway", 0, 0, 0xFFFFFFFF);
                // The MAC here is set once from the low 16 bits of the IP address at build time. A
                // real camera carries a fixed hardware MAC.
                map.Integer(gev, "GevDeviceMACAddress", 0x0000AA0100000000 + (IPAddress & 0xFFFF), 0, 0xFFFFFFFFFFFF);
                foreach (string name in new[] { "GevDeviceIPAddress", "GevDeviceSubnetMask", "GevDeviceGateway", "GevDeviceMACAddress" })
                {
                    map[name].Access = NodeAccess.RO;
                    map[name].Representation = name.EndsWith("MACAddress") ? NodeRepresentation.MACAddress : NodeRepresentation.IPV4Address;
                }
                map.Integer(gev, "GevVersionMajor", 2).Access = NodeAccess.RO;
                map.Integer(gev, "GevVersionMinor", 0).Access = NodeAccess.RO;
                map.Bool(gev, "GevDeviceModeIsBigEndian", false).Access = NodeAccess.RO;
                map.Integer(gev, "GevDeviceReadAndWriteTimeout", 500000, 1000, 10000000);
                map.Integer(gev, "GevDeviceMaximumRetryCount", 3, 0, 100);
                map.Integer(gev, "GevDevicePort", 3956).Access = NodeAccess.RO;
                NodeRecord maxPacket = map.Integer(gev, "GevDeviceMaximumPacketSize", 1400);
                maxPacket.Access = NodeAccess.RO;
                map.Command(gev, "GevDeviceDiscoverMaximumPacketSize", _ => maxPacket.Set(DiscoverMaxPacketSize()));
                NodeRecord wrongSubnet = map.Bool(gev, "GevDeviceIsWrongSubnet", false);
                wrongSubnet.Access = NodeAccess.RO;
                // The test here compares only the top 16 bits of the two addresses and ignores the
                // subnet mask nodes. A real check applies the subnet masks.
                wrongSubnet.Compute = () => Interface != null && (IPAddress & 0xFFFF0000) != ((long)Interface.Nodes["GevInterfaceSubnetIPAddress"].Value & 0xFFFF0000);
                foreach (string name in new[] { "GevDeviceForceIPAddress", "GevDeviceForceSubnetMask", "GevDeviceForceGateway" })
                    map.Integer(gev, name, 0, 0, 0xFFFFFFFF).Representation = NodeRepresentation.IPV4Address;
                // Only the IP address is applied here; GevDeviceForceSubnetMask and
                // GevDeviceForceGateway are ignored. A real GigE Vision force-IP sends and applies
                // all three values.
                map.Command(gev, "GevDeviceForceIP", _ => IPAddress = (long)map["GevDeviceForceIPAddress"].Value);
                map.Command(gev, "GevDeviceAutoForceIP", _ => ForceIP());
            }
            else
            {
                // The USB speed here is always SuperSpeed. A real camera reports the speed its
                // link actually negotiated.
                map.Enum(info, "DeviceCurrentSpeed", new[] { "UnknownSpeed", "LowSpeed", "FullSpeed", "HighSpeed", "SuperSpeed" }).Set(4L);
                map["DeviceCurrentSpeed"].Access = NodeAccess.RO;
                map.Bool(info, "DeviceU3VProtocol", true).Access = NodeAccess.RO;
                map.String(info, "DeviceInstanceId", "USB\\SIM_" + Serial);
                map.String(info, "DeviceLocation", "Port_#0001.Hub_#0001");
                map.String(info, "DevicePortId", "1");
            }
            return map;
        }

        private NodeMapRecord BuildStreamMap()
        {
            var map = new NodeMapRecord();
            const string info = "StreamInformation", buffers = "BufferHandlingControl", diagnostics = "StreamDiagnostics";
            map.String(info, "StreamID", "Stream0");
            // Numbered as SpinnakerNET.StreamTypeEnum and StreamModeEnum.
            map.Enum(info, "StreamType", new[] { IsGigE ? "GigEVision" : "USB3Vision" }, new long[] { IsGigE ? 0 : 4 }).Access = NodeAccess.RO;
            if (IsGigE)
                map.Enum(info, "StreamMode", new[] { "Socket", "LWF", "ZenritroGigeVision" }).Set(1L);
            NodeRecord manual = map.Integer(buffers, "StreamBufferCountManual", 10, 1, 100);
            NodeRecord result = map.Integer(buffers, "StreamBufferCountResult", 10);
            result.Compute = () => manual.Value;
            map.Integer(buffers, "StreamBufferCountMax", 100);
            // Only Manual is offered here, so StreamBufferCountResult always equals
            // StreamBufferCountManual. Spinnaker also offers an Auto mode.
            map.Enum(buffers, "StreamBufferCountMode", new[] { "Manual" });
            map.Enum(buffers, "StreamBufferHandlingMode", new[] { "OldestFirst", "OldestFirstOverwrite", "NewestOnly", "NewestFirst" });
            map.Integer(buffers, "StreamAnnounceBufferMinimum", 1);
            map.Integer(buffers, "StreamAnnouncedBufferCount", 0).Compute = () => Streaming ? manual.Value : 0L;
            map.Integer(buffers, "StreamChunkCountMaximum", 64);
            map.Integer(buffers, "StreamBufferAlignment", 1024);
            map.Integer(buffers, "StreamBlockTransferSize", 1048576, 1024, 16777216, 1024);
            foreach (string name in new[] { "StreamAnnounceBufferMinimum", "StreamBufferCountMax", "StreamBufferCountResult", "StreamAnnouncedBufferCount", "StreamChunkCountMaximum", "StreamBufferAlignment" })
                map[name].Access = NodeAccess.RO;
            NodeRecord grabbing = map.Bool(info, "StreamIsGrabbing", false);
            grabbing.Access = NodeAccess.RO;
            grabbing.Compute = () => Streaming;
            map.Bool(diagnostics, "StreamCRCCheckEnable", false);
            map.Bool(diagnostics, "StreamPacketResendEnable", true);
            map.Integer(diagnostics, "StreamPacketResendTimeout", 100, 1, 10000);
            map.Integer(diagnostics, "StreamPacketResendMaxRequests", 25, 1, 1000);
            map.Bool(diagnostics, "StreamLogMessagesEnable", false);
            foreach (string name in CounterNames)
            {
                NodeRecord counter = map.Integer(diagnostics, name, 0);
                counter.Access = NodeAccess.RO;
                counter.PollingTime = 1000;
                counter.Compute = () =>
                {
                    lock (m_counters)
                        return m_counters.TryGetValue(name, out long value) ? value : 0L;
                };
            }
            map.Command(diagnostics, "StreamResetCounters", _ =>
            {
                lock (m_counters)
                    m_counters.Clear();
            });
            return map;
        }
    }
}
