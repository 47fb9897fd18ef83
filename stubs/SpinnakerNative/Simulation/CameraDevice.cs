// Stand-in for a camera: a simulated GigE Vision or USB3 Vision device with its feature node map.
// Node values that a real camera computes (ranges, resulting frame rate) are computed from the
// other nodes here.
using System;
using System.Linq;
using System.Runtime.InteropServices;
using Spinnaker.GenApi;

namespace Spinnaker.Simulation
{
    /// <summary>
    /// One simulated camera.
    /// </summary>
    public sealed partial class CameraDevice
    {
        private const long SensorWidth = 640, SensorHeight = 480;

        /// <summary>Creates a camera with its node maps.</summary>
        /// <param name="serial">Serial number.</param>
        /// <param name="model">Model name.</param>
        /// <param name="gigE">True for a GigE Vision camera, false for USB3 Vision.</param>
        /// <param name="color">True for a colour (Bayer) sensor.</param>
        public CameraDevice(string serial, string model, bool gigE, bool color)
        {
            Handle = GCHandle.ToIntPtr(GCHandle.Alloc(this));
            Serial = serial;
            Model = model;
            IsGigE = gigE;
            IsColor = color;
            Nodes = BuildCameraMap();
            TransportLayerNodes = BuildDeviceMap();
            StreamNodes = BuildStreamMap();
        }

        /// <summary>The handle that names the object; wrapper pointers carry it.</summary>
        public IntPtr Handle { get; }

        public string Serial { get; }
        public string Model { get; }
        public bool IsGigE { get; }
        public bool IsColor { get; }

        /// <summary>The camera's feature node map.</summary>
        public NodeMapRecord Nodes { get; }

        /// <summary>The camera's transport-layer device node map, readable before Init.</summary>
        public NodeMapRecord TransportLayerNodes { get; }

        /// <summary>The node map of the camera's one stream.</summary>
        public NodeMapRecord StreamNodes { get; }

        /// <summary>The interface the camera is plugged into.</summary>
        public InterfaceDevice Interface { get; internal set; }

        /// <summary>The camera's current IP address (GigE cameras).</summary>
        public long IPAddress
        {
            get { return (long)(Nodes.Find("GevCurrentIPAddress")?.Value ?? 0L); }
            set { Nodes["GevCurrentIPAddress"].Set(value); }
        }

        private NodeAccess Unlocked() => Streaming ? NodeAccess.RO : NodeAccess.RW;

        private NodeMapRecord BuildCameraMap()
        {
            var map = new NodeMapRecord();
            const string device = "DeviceControl", format = "ImageFormatControl", acquisition = "AcquisitionControl",
                analog = "AnalogControl", lut = "LUTControl", userSets = "UserSetControl", transport = "TransportLayerControl",
                events = "EventControl", chunks = "ChunkDataControl", inference = "InferenceControl", action = "ActionControl";

            map.String(device, "DeviceVendorName", "Simulated Cameras");
            map.String(device, "DeviceModelName", Model);
            map.String(device, "DeviceVersion", "1.0");
            map.String(device, "DeviceSerialNumber", Serial);
            map.String(device, "DeviceID", Serial);
            map.String(device, "DeviceFirmwareVersion", "1.0.0.0");
            map.String(device, "SensorDescription", (IsColor ? "Colour" : "Mono") + " sensor " + SensorWidth + " x " + SensorHeight);
            map.String(device, "DeviceUserID", "").Access = NodeAccess.RW;
            map.Enum(device, "DeviceRegistersEndianness", new[] { "Little", "Big" }).Access = NodeAccess.RO;
            // The temperature here is a set value of 40 C. A real camera reports a measured one
            // that changes as it runs.
            NodeRecord temperature = map.Float(device, "DeviceTemperature", 40.0, -20.0, 100.0, "C");
            temperature.Access = NodeAccess.RO;
            temperature.PollingTime = 1000;
            map.Command(device, "DeviceReset", _ => Shutdown());
            // Link speed and throughput in bytes per second; the camera can send its frames at up to 60 fps.
            long linkSpeed = IsGigE ? 125000000 : 500000000;
            map.Integer(device, "DeviceLinkSpeed", linkSpeed).Access = NodeAccess.RO;
            map.Integer(device, "DeviceLinkThroughputLimit", linkSpeed, 1000000, linkSpeed, 8000);
            NodeRecord maxThroughput = map.Integer(device, "DeviceMaxThroughput", 0);
            maxThroughput.Access = NodeAccess.RO;
            maxThroughput.Compute = () => PayloadSize * 60;

            map.Integer(format, "SensorWidth", SensorWidth).Access = NodeAccess.RO;
            map.Integer(format, "SensorHeight", SensorHeight).Access = NodeAccess.RO;
            NodeRecord binningH = map.Integer(format, "BinningHorizontal", 1, 1, 2);
            NodeRecord binningV = map.Integer(format, "BinningVertical", 1, 1, 2);
            NodeRecord widthMax = map.Integer(format, "WidthMax", SensorWidth);
            NodeRecord heightMax = map.Integer(format, "HeightMax", SensorHeight);
            widthMax.Access = heightMax.Access = NodeAccess.RO;
            widthMax.Compute = () => SensorWidth / (long)binningH.Value;
            heightMax.Compute = () => SensorHeight / (long)binningV.Value;
            NodeRecord width = map.Integer(format, "Width", SensorWidth, 16, SensorWidth, 4);
            NodeRecord height = map.Integer(format, "Height", SensorHeight, 16, SensorHeight, 2);
            NodeRecord offsetX = map.Integer(format, "OffsetX", 0, 0, 0, 4);
            NodeRecord offsetY = map.Integer(format, "OffsetY", 0, 0, 0, 2);
            width.MaxRule = () => (long)widthMax.Value - (long)offsetX.Value;
            height.MaxRule = () => (long)heightMax.Value - (long)offsetY.Value;
            offsetX.MaxRule = () => (long)widthMax.Value - (long)width.Value;
            offsetY.MaxRule = () => (long)heightMax.Value - (long)height.Value;
            NodeRecord pixelFormat = IsColor
                ? map.Enum(format, "PixelFormat", new[] { "BayerRG8", "BayerRG16", "Mono8", "Mono16", "RGB8" }, new long[] { 4, 8, 0, 1, 63 })
                : map.Enum(format, "PixelFormat", new[] { "Mono8", "Mono16" }, new long[] { 0, 1 });
            map.Enum(format, "AdcBitDepth", new[] { "Bit8", "Bit10", "Bit12" });
            map.Enum(format, "ImageCompressionMode", new[] { "Off", "Lossless" });
            foreach (NodeRecord node in new[] { width, height, offsetX, offsetY, pixelFormat, binningH, binningV })
                node.AccessRule = Unlocked;
            // A new size or binning moves the limits of the size and offset nodes.
            Action<NodeRecord> rangeChanged = _ =>
            {
                foreach (NodeRecord node in new[] { widthMax, heightMax, width, height, offsetX, offsetY })
                    node.RaiseChanged();
            };
            width.Effect = height.Effect = offsetX.Effect = offsetY.Effect = rangeChanged;
            // Binning shrinks the size and offsets to fit the binned sensor.
            binningH.Effect = binningV.Effect = node =>
            {
                long fitWidth = Math.Min((long)width.Value, (long)widthMax.Value), fitHeight = Math.Min((long)height.Value, (long)heightMax.Value);
                offsetX.Set(Math.Min((long)offsetX.Value, (long)widthMax.Value - fitWidth));
                offsetY.Set(Math.Min((long)offsetY.Value, (long)heightMax.Value - fitHeight));
                width.Set(fitWidth);
                height.Set(fitHeight);
                rangeChanged(node);
            };

            map.Enum(acquisition, "AcquisitionMode", new[] { "Continuous", "SingleFrame", "MultiFrame" });
            map.Integer(acquisition, "AcquisitionFrameCount", 10, 1, 10000);
            map.Command(acquisition, "AcquisitionStart");
            map.Command(acquisition, "AcquisitionStop");
            NodeRecord exposureAuto = map.Enum(acquisition, "ExposureAuto", new[] { "Off", "Once", "Continuous" });
            map.Enum(acquisition, "ExposureMode", new[] { "Timed", "TriggerWidth" });
            NodeRecord exposure = map.Float(acquisition, "ExposureTime", 5000.0, 10.0, 1000000.0, "us");
            exposure.AccessRule = () => (long)exposureAuto.Value == 0 ? NodeAccess.RW : NodeAccess.RO;
            NodeRecord rateEnable = map.Bool(acquisition, "AcquisitionFrameRateEnable", false);
            NodeRecord rate = map.Float(acquisition, "AcquisitionFrameRate", 30.0, 1.0, 60.0, "Hz");
            rate.AccessRule = () => (bool)rateEnable.Value ? NodeAccess.RW : NodeAccess.RO;
            NodeRecord resulting = map.Float(acquisition, "AcquisitionResultingFrameRate", 0.0, 0.0, 60.0, "Hz");
            resulting.Access = NodeAccess.RO;
            // The resulting rate here is the lower of two limits: the set rate (or 60 Hz when the
            // rate is not enabled) and one frame per exposure. Size, binning, pixel format and
            // DeviceLinkThroughputLimit play no part, unlike on a real camera, where readout and
            // bandwidth also cap it. For example, with ExposureTime at 5000 us the exposure allows
            // 200 fps, so the result is 60 with the rate off and 30 with it on at 30 Hz.
            resulting.Compute = () => Math.Min((bool)rateEnable.Value ? (double)rate.Value : 60.0, 1e6 / (double)exposure.Value);
            rate.Effect = rateEnable.Effect = exposure.Effect = _ => resulting.RaiseChanged();
            map.Enum(acquisition, "TriggerSelector", new[] { "FrameStart" });
            map.Enum(acquisition, "TriggerMode", new[] { "Off", "On" });
            map.Enum(acquisition, "TriggerSource", IsGigE ? new[] { "Software", "Line0", "Action0" } : new[] { "Software", "Line0" });
            map.Command(acquisition, "TriggerSoftware", _ => m_trigger.Set());

            NodeRecord gainAuto = map.Enum(analog, "GainAuto", new[] { "Off", "Once", "Continuous" });
            NodeRecord gain = map.Float(analog, "Gain", 0.0, 0.0, 48.0, "dB");
            gain.AccessRule = () => (long)gainAuto.Value == 0 ? NodeAccess.RW : NodeAccess.RO;
            map.Float(analog, "Gamma", 1.0, 0.25, 4.0);
            map.Bool(analog, "GammaEnable", false);
            if (IsColor)
            {
                map.Enum(analog, "BalanceWhiteAuto", new[] { "Off", "Once", "Continuous" });
                map.Enum(analog, "BalanceRatioSelector", new[] { "Red", "Blue" });
                map.Float(analog, "BalanceRatio", 1.0, 0.25, 8.0);
                map.Select("BalanceRatioSelector", "BalanceRatio");
                map.Bool(analog, "ColorTransformationEnable", false);
            }

            map.Enum(lut, "LUTSelector", new[] { "LUT1" });
            map.Bool(lut, "LUTEnable", false);
            NodeRecord lutIndex = map.Integer(lut, "LUTIndex", 0, 0, 511);
            NodeRecord lutValue = map.Integer(lut, "LUTValue", 0, 0, 4095);
            NodeRecord lutAll = map.Register(lut, "LUTValueAll", 512 * 4, 0x30000);
            map.Select("LUTIndex", "LUTValue");
            // LUTValue is the entry of the table at LUTIndex: 32 bits, big-endian on GigE cameras,
            // little-endian on USB3 ones.
            lutValue.Compute = () =>
            {
                byte[] entry = new byte[4];
                Array.Copy((byte[])lutAll.Value, (long)lutIndex.Value * 4, entry, 0, 4);
                if (IsGigE)
                    Array.Reverse(entry);
                return (long)BitConverter.ToInt32(entry, 0);
            };
            lutValue.Effect = node =>
            {
                byte[] table = (byte[])((byte[])lutAll.Value).Clone(), entry = BitConverter.GetBytes((int)(long)lutValue.StoredValue);
                if (IsGigE)
                    Array.Reverse(entry);
                entry.CopyTo(table, (long)lutIndex.Value * 4);
                lutAll.Set(table);
            };

            map.Enum(userSets, "UserSetSelector", new[] { "Default", "UserSet1", "UserSet2" });
            map.Command(userSets, "UserSetLoad", _ => LoadUserSet((string)map["UserSetSelector"].CurrentEntry.Symbolic));
            map.Command(userSets, "UserSetSave", _ => SaveUserSet((string)map["UserSetSelector"].CurrentEntry.Symbolic));
            map.Enum(userSets, "UserSetDefault", new[] { "Default", "UserSet1", "UserSet2" });

            map.Integer(transport, "TLParamsLocked", 0, 0, 1);
            if (!IsGigE)
                map.Integer(transport, "U3VCPCapability", 0).Access = NodeAccess.RO;
            if (IsGigE)
            {
                map.Integer(transport, "GevSCPSPacketSize", 1400, 576, 9000, 4);
                NodeRecord ip = map.Integer(transport, "GevCurrentIPAddress", 0xA9FE0000 + Serial.Sum(c => (long)c), 0, 0xFFFFFFFF);
                NodeRecord mask = map.Integer(transport, "GevCurrentSubnetMask", 0xFFFF0000, 0, 0xFFFFFFFF);
                ip.Access = mask.Access = NodeAccess.RO;
                map.Bool(transport, "GevCurrentIPConfigurationLLA", true).Access = NodeAccess.RO;
                map.Bool(transport, "GevCurrentIPConfigurationDHCP", true);
                map.Bool(transport, "GevCurrentIPConfigurationPersistentIP", false);
                foreach (string name in new[] { "GevPersistentIPAddress", "GevPersistentSubnetMask", "GevPersistentDefaultGateway" })
                    map.Integer(transport, name, 0, 0, 0xFFFFFFFF).Representation = NodeRepresentation.IPV4Address;
                ip.Representation = mask.Representation = NodeRepresentation.IPV4Address;
                map.Integer(transport, "GevTimestampTickFrequency", 1000000000).Access = NodeAccess.RO;
                // The keys and group mask that an action command must match (ReceiveAction).
                foreach (string name in new[] { "ActionDeviceKey", "ActionGroupKey", "ActionGroupMask" })
                    map.Integer(action, name, 0, 0, 0xFFFFFFFF);
            }

            map.Enum(events, "EventSelector", new[] { "ExposureEnd" });
            map.Enum(events, "EventNotification", new[] { "Off", "On" });
            map.Select("EventSelector", "EventNotification");
            map.Bool(chunks, "ChunkModeActive", false);
            map.Enum(chunks, "ChunkSelector", new[] { "InferenceFrameId", "InferenceResult", "InferenceConfidence", "InferenceBoundingBoxResult" });
            map.Bool(chunks, "ChunkEnable", true);
            map.Select("ChunkSelector", "ChunkEnable");
            map.Integer(chunks, "ChunkInferenceFrameId", 0).Access = NodeAccess.RO;
            map.Integer(chunks, "ChunkInferenceResult", 0).Access = NodeAccess.RO;
            map.Float(chunks, "ChunkInferenceConfidence", 0.0, 0.0, 1.0).Access = NodeAccess.RO;
            map.Register(chunks, "ChunkInferenceBoundingBoxResult", 4 + 16 * 8, 0x40000).Access = NodeAccess.RO;
            map.Bool(inference, "InferenceEnable", false);
            map.Enum(inference, "InferenceNetworkTypeSelector", new[] { "Classification", "Detection" });
            map.Enum(acquisition, "LensShadingCorrectionMode", new[] { "Off", "Active" });
            AddFileAccessNodes(map);
            // The data of the last ExposureEnd event.
            foreach (string name in new[] { "EventExposureEnd", "EventExposureEndTimestamp", "EventExposureEndFrameID" })
                map.Integer(events, name, 0).Access = NodeAccess.RO;
            return map;
        }
    }
}
