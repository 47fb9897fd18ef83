// Stand-in for a camera's acquisition: initialisation, a streaming thread that renders frames from
// the current image format, exposure, gain and frame counter at the resulting frame rate, the
// stream's buffer queue, device events, user sets and the device's register space.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;
using Spinnaker.GenApi;

namespace Spinnaker.Simulation
{
    /// <summary>A device event: its name and text payload.</summary>
    public sealed class DeviceEvent
    {
        public string Name { get; set; }
        public byte[] Payload { get; set; }
    }

    public sealed partial class CameraDevice
    {
        private static readonly Stopwatch s_clock = Stopwatch.StartNew();
        private readonly object m_lock = new object();
        private readonly LinkedList<NativeImage> m_queue = new LinkedList<NativeImage>();
        private readonly SemaphoreSlim m_queued = new SemaphoreSlim(0);
        private readonly AutoResetEvent m_trigger = new AutoResetEvent(false);
        private readonly Dictionary<string, Dictionary<string, object>> m_userSets = new Dictionary<string, Dictionary<string, object>>();
        private CancellationTokenSource m_stop;
        private Thread m_thread;
        private IntPtr[] m_userBuffers;
        private long m_userBufferSize;
        /// <summary>The frame last written into each user buffer; the buffer is free once that image is released.</summary>
        private NativeImage[] m_bufferFrames;

        public bool Initialized { get; private set; }

        /// <summary>Bytes of one frame in the current image format.</summary>
        public long PayloadSize => (long)Nodes["Width"].Value * (long)Nodes["Height"].Value * PixelFormats.BitsPerPixel((PixelFormatEnums)(long)Nodes["PixelFormat"].Value) / 8;
        public bool Streaming { get; private set; }
        public bool Removed { get; private set; }

        /// <summary>
        /// True when frames go into the user's buffers (SetUserBuffers, in turn) rather than the
        /// library's; the user keeps a buffer's frame valid until the image is released.
        /// </summary>
        public bool UserBufferOwnership { get; set; }

        /// <summary>Every frame as the camera sends it; listeners copy what they keep.</summary>
        public readonly EventSource<NativeImage> FrameSent = new EventSource<NativeImage>();

        /// <summary>Device events, such as EventExposureEnd when its notification is on.</summary>
        public readonly EventSource<DeviceEvent> EventSent = new EventSource<DeviceEvent>();

        /// <summary>Opens the camera for control; opening an open camera does nothing.</summary>
        public void Init()
        {
            if (Removed)
                throw new NativeException(NativeException.InvalidHandle, $"Camera {Serial} has been removed.");
            if (!Initialized)
                Log.Write(Log.Info, Log.Library, $"Camera {Serial} initialised.");
            Initialized = true;
        }

        public void DeInit()
        {
            if (Streaming)
                EndAcquisition();
            if (Initialized)
                Log.Write(Log.Info, Log.Library, $"Camera {Serial} deinitialised.");
            Initialized = false;
        }

        /// <summary>Stops streaming and closes the camera (device reset, system closed).</summary>
        public void Shutdown() => DeInit();

        /// <summary>The camera was unplugged: it stops and cannot be opened again.</summary>
        internal void Remove()
        {
            Shutdown();
            Removed = true;
        }

        public void BeginAcquisition()
        {
            lock (m_lock)
            {
                if (!Initialized)
                    throw new NativeException(NativeException.NotInitialized, $"Camera {Serial} is not initialised.");
                if (Streaming)
                    throw new NativeException(NativeException.Busy, $"Camera {Serial} is already streaming.");
                if (UserBufferOwnership && m_userBuffers != null && (m_userBuffers.Length == 0 || m_userBufferSize < PayloadSize))
                    throw new NativeException(NativeException.BufferTooSmall, $"The user buffers of camera {Serial} hold no frame of {PayloadSize} bytes.");
                m_stop = new CancellationTokenSource();
                Streaming = true;
                m_thread = new Thread(Run) { IsBackground = true, Name = "Stream " + Serial };
                m_thread.Start(m_stop.Token);
            }
            Log.Write(Log.Info, Log.Library, $"Camera {Serial} started acquisition.");
            Log.Write(Log.Debug, Log.TransportLayer, $"Stream 0 of device {Serial} started.");
        }

        public void EndAcquisition()
        {
            Thread thread;
            lock (m_lock)
            {
                if (!Streaming)
                    throw new NativeException(NativeException.NotAvailable, $"Camera {Serial} is not streaming.");
                Streaming = false;
                // Wakes the stream thread and every GetNextImage waiting for a frame.
                m_stop.Cancel();
                thread = m_thread;
            }
            if (thread != Thread.CurrentThread)
                thread.Join();
            lock (m_queue)
            {
                foreach (NativeImage image in m_queue)
                    image.Dispose();
                m_queue.Clear();
                while (m_queued.CurrentCount > 0)
                    m_queued.Wait(0);
            }
            Log.Write(Log.Info, Log.Library, $"Camera {Serial} stopped acquisition.");
            Log.Write(Log.Debug, Log.TransportLayer, $"Stream 0 of device {Serial} stopped.");
        }

        /// <summary>The next frame of the stream's queue; it belongs to the caller.</summary>
        public NativeImage GetNextImage(ulong timeoutMs)
        {
            if (!Streaming)
                throw new NativeException(NativeException.NotAvailable, $"Camera {Serial} is not streaming.");
            int timeout = timeoutMs >= int.MaxValue ? Timeout.Infinite : (int)timeoutMs;
            try
            {
                if (!m_queued.Wait(timeout, m_stop.Token))
                    throw new NativeException(NativeException.Timeout, $"No image arrived from camera {Serial} within {timeoutMs} ms.");
            }
            catch (OperationCanceledException)
            {
                throw new NativeException(NativeException.NotAvailable, $"Camera {Serial} is not streaming.");
            }
            lock (m_queue)
            {
                bool newestFirst = (long)StreamNodes["StreamBufferHandlingMode"].Value == 3;
                NativeImage image = newestFirst ? m_queue.Last.Value : m_queue.First.Value;
                if (newestFirst)
                    m_queue.RemoveLast();
                else
                    m_queue.RemoveFirst();
                Count("StreamDeliveredFrameCount");
                image.InUse = true;
                return image;
            }
        }

        /// <summary>Takes the user's buffers of size bytes each for the frames; BeginAcquisition checks that each holds a whole frame.</summary>
        public void SetUserBuffers(IntPtr[] buffers, long size)
        {
            if (Streaming)
                throw new NativeException(NativeException.Busy, "User buffers cannot change while streaming.");
            m_userBuffers = buffers;
            m_userBufferSize = size;
            m_bufferFrames = new NativeImage[buffers.Length];
        }

        /// <summary>
        /// An action command reaches the camera: a GigE camera whose device key and group key
        /// equal the command's and whose group mask shares a bit with it answers (true), and takes
        /// a frame when it waits for an Action0 trigger.
        /// </summary>
        public bool ReceiveAction(long deviceKey, long groupKey, long groupMask)
        {
            if (!IsGigE || (long)Nodes["ActionDeviceKey"].Value != deviceKey || (long)Nodes["ActionGroupKey"].Value != groupKey
                || ((long)Nodes["ActionGroupMask"].Value & groupMask) == 0)
                return false;
            if (Nodes["TriggerMode"].CurrentEntry.Symbolic == "On" && Nodes["TriggerSource"].CurrentEntry.Symbolic == "Action0")
                m_trigger.Set();
            return true;
        }

        /// <summary>Moves a GigE camera into its interface's subnet, keeping its host number.</summary>
        public void ForceIP()
        {
            if (!IsGigE)
                throw new NativeException(NativeException.NotAvailable, $"Camera {Serial} is no GigE camera.");
            long subnet = (long)Interface.Nodes["GevInterfaceSubnetIPAddress"].Value & 0xFFFF0000;
            IPAddress = subnet | (IPAddress & 0xFFFF);
            Log.Write(Log.Info, Log.TransportLayer, $"Device {Serial} was forced to a new IP address.");
        }

        /// <summary>The largest packet that passes the interface's MTU, on the packet size's increment.</summary>
        public long DiscoverMaxPacketSize()
        {
            NodeRecord packetSize = Nodes.Find("GevSCPSPacketSize");
            if (packetSize == null)
                throw new NativeException(NativeException.NotAvailable, $"Camera {Serial} is no GigE camera.");
            long mtu = (long)Interface.Nodes["GevInterfaceMTU"].Value, min = (long)packetSize.Min, increment = (long)packetSize.Increment;
            // The IP and UDP headers take 28 bytes of every packet.
            return Math.Min((long)packetSize.Max, min + (mtu - 28 - min) / increment * increment);
        }

        /// <summary>Reads device memory: the bytes of the register node at that address.</summary>
        public void ReadPort(long address, byte[] buffer, long length)
        {
            NodeRecord register = RegisterAt(address, length);
            Array.Copy((byte[])register.Value, address - register.Address, buffer, 0, length);
        }

        public void WritePort(long address, byte[] buffer, long length)
        {
            NodeRecord register = RegisterAt(address, length);
            var data = (byte[])((byte[])register.Value).Clone();
            Array.Copy(buffer, 0, data, address - register.Address, length);
            register.Set(data);
        }

        private NodeRecord RegisterAt(long address, long length)
        {
            NodeRecord register = Nodes.Nodes.FirstOrDefault(n => n.Kind == NodeKind.Register && address >= n.Address && address + length <= n.Address + n.Length);
            if (register == null)
                throw new NativeException(NativeException.InvalidAddress, $"Camera {Serial} has no memory at 0x{address:X} for {length} bytes.");
            return register;
        }

        private IEnumerable<NodeRecord> UserSetNodes() =>
            Nodes.Nodes.Where(n => n.SelectedBy == null && n.Compute == null && n.IsWritable && n.IsReadable
                && (n.Kind == NodeKind.Integer || n.Kind == NodeKind.Float || n.Kind == NodeKind.Boolean || n.Kind == NodeKind.Enumeration)
                && !n.Name.StartsWith("UserSet"));

        private void SaveUserSet(string name)
        {
            if (name == "Default")
                throw new NativeException(NativeException.Access, "The Default user set cannot be overwritten.");
            m_userSets[name] = UserSetNodes().ToDictionary(n => n.Name, n => n.Value);
        }

        private void LoadUserSet(string name)
        {
            if (!m_userSets.TryGetValue(name, out Dictionary<string, object> values))
                return;
            foreach (KeyValuePair<string, object> value in values)
                Nodes[value.Key].Set(value.Value);
        }

        /// <summary>The streaming thread: one frame per period, as the acquisition and trigger modes allow.</summary>
        private void Run(object stopSignal)
        {
            WaitHandle stop = ((CancellationToken)stopSignal).WaitHandle;
            long frames = 0;
            string mode = Nodes["AcquisitionMode"].CurrentEntry.Symbolic;
            long frameCount = mode == "SingleFrame" ? 1 : mode == "MultiFrame" ? (long)Nodes["AcquisitionFrameCount"].Value : long.MaxValue;
            while (frames < frameCount)
            {
                bool triggered = Nodes["TriggerMode"].CurrentEntry.Symbolic == "On";
                int period = (int)Math.Ceiling(1000.0 / (double)Nodes["AcquisitionResultingFrameRate"].Value);
                if (triggered ? WaitHandle.WaitAny(new WaitHandle[] { stop, m_trigger }) == 0 : stop.WaitOne(period))
                    return;
                Count("StreamStartedFrameCount");
                NativeImage frame = Render(frames++);
                if (frame == null)
                    Count("StreamLostFrameCount");
                else
                    Deliver(frame);
            }
        }

        private void Deliver(NativeImage frame)
        {
            Count("StreamReceivedFrameCount");
            if ((bool)Nodes["ChunkModeActive"].Value && (bool)Nodes["InferenceEnable"].Value)
                Infer(frame);
            // A frame handed to image event handlers (which copy it) is not queued for GetNextImage as well.
            if (FrameSent.HasListeners)
            {
                FrameSent.Raise(frame);
                frame.Dispose();
            }
            else
                Enqueue(frame);
            if ((long)Nodes["EventNotification"].Value == 1)
            {
                Nodes["EventExposureEnd"].Set(40003L);
                Nodes["EventExposureEndTimestamp"].Set((long)frame.TimeStamp);
                Nodes["EventExposureEndFrameID"].Set((long)frame.FrameID);
                EventSent.Raise(new DeviceEvent
                {
                    Name = "EventExposureEnd",
                    Payload = Encoding.ASCII.GetBytes($"EventExposureEnd FrameID={frame.FrameID} Timestamp={frame.TimeStamp}"),
                });
            }
        }

        /// <summary>
        /// The camera's inference on a frame, written to its chunk nodes: the class is the
        /// strongest of red (0), green (1) and blue (2) over the frame, with its share of the sum
        /// as confidence; a detection boxes the pixels brighter than the frame's mean. The box
        /// block holds a version byte, a 16-bit count, a box-size byte and 16-byte boxes (16-bit
        /// type and class, float confidence, 16-bit corners).
        /// </summary>
        private void Infer(NativeImage frame)
        {
            var rgb = new int[3];
            var sums = new double[3];
            var grey = new int[frame.Width * frame.Height];
            for (int y = 0; y < frame.Height; y++)
                for (int x = 0; x < frame.Width; x++)
                {
                    ImageConverter.ReadRgb16(frame, x, y, true, rgb);
                    for (int c = 0; c < 3; c++)
                        sums[c] += rgb[c];
                    grey[y * frame.Width + x] = rgb[0] + rgb[1] + rgb[2];
                }
            int best = Array.IndexOf(sums, sums.Max());
            float confidence = (float)(sums.Sum() == 0 ? 0 : sums[best] / sums.Sum());
            double mean = grey.Average();
            int left = frame.Width, top = frame.Height, right = -1, bottom = -1;
            for (int i = 0; i < grey.Length; i++)
                if (grey[i] > mean)
                {
                    left = Math.Min(left, i % frame.Width);
                    right = Math.Max(right, i % frame.Width);
                    top = Math.Min(top, i / frame.Width);
                    bottom = Math.Max(bottom, i / frame.Width);
                }
            bool detection = Nodes["InferenceNetworkTypeSelector"].CurrentEntry.Symbolic == "Detection" && right >= 0;
            var boxes = new byte[Nodes["ChunkInferenceBoundingBoxResult"].Length];
            boxes[0] = 1;
            BitConverter.GetBytes((short)(detection ? 1 : 0)).CopyTo(boxes, 1);
            boxes[3] = 16;
            if (detection)
            {
                short[] box = { 0, (short)best };
                Buffer.BlockCopy(box, 0, boxes, 4, 4);
                BitConverter.GetBytes(confidence).CopyTo(boxes, 8);
                Buffer.BlockCopy(new[] { (short)left, (short)top, (short)right, (short)bottom }, 0, boxes, 12, 8);
            }
            Nodes["ChunkInferenceFrameId"].Set((long)frame.FrameID);
            Nodes["ChunkInferenceResult"].Set((long)best);
            Nodes["ChunkInferenceConfidence"].Set((double)confidence);
            Nodes["ChunkInferenceBoundingBoxResult"].Set(boxes);
        }

        /// <summary>Puts a frame in the stream's queue, following the buffer handling mode when it is full.</summary>
        private void Enqueue(NativeImage frame)
        {
            lock (m_queue)
            {
                string handling = StreamNodes["StreamBufferHandlingMode"].CurrentEntry.Symbolic;
                long capacity = handling == "NewestOnly" ? 1 : (long)StreamNodes["StreamBufferCountResult"].Value;
                if (m_queue.Count >= capacity && handling == "OldestFirst")
                {
                    frame.Dispose();
                    Count("StreamLostFrameCount");
                    return;
                }
                if (m_queue.Count >= capacity)
                {
                    m_queue.First.Value.Dispose();
                    m_queue.RemoveFirst();
                    m_queued.Wait(0);
                    Count("StreamDroppedFrameCount");
                }
                m_queue.AddLast(frame);
                m_queued.Release();
            }
        }

        /// <summary>
        /// Renders frame n of the simulated scene: a red gradient across the sensor, a green one
        /// down it and a blue band moving with the frame counter, brightened by exposure time
        /// (5 ms is unity) and gain, cut to the region and format. Null when every user buffer is
        /// still held by an image not yet released.
        /// </summary>
        private NativeImage Render(long n)
        {
            int width = (int)(long)Nodes["Width"].Value, height = (int)(long)Nodes["Height"].Value;
            int offsetX = (int)(long)Nodes["OffsetX"].Value, offsetY = (int)(long)Nodes["OffsetY"].Value;
            var format = (PixelFormatEnums)(long)Nodes["PixelFormat"].Value;
            bool user = m_userBuffers != null && UserBufferOwnership;
            // The next user buffer, in turn, whose last frame has been released (its image no longer points at it).
            int buffer = user ? Enumerable.Range(0, m_userBuffers.Length).Select(i => (int)((n + i) % m_userBuffers.Length))
                .Where(i => m_bufferFrames[i] == null || m_bufferFrames[i].Data != m_userBuffers[i]).DefaultIfEmpty(-1).First() : -1;
            if (user && buffer < 0)
                return null;
            var image = new NativeImage(width, height, offsetX, offsetY, (int)format, user ? m_userBuffers[buffer] : IntPtr.Zero)
            {
                FrameID = (ulong)n,
                ID = (ulong)n + 1,
                TimeStamp = (ulong)(s_clock.Elapsed.Ticks * 100),
            };
            if (user)
                m_bufferFrames[buffer] = image;
            double brightness = (double)Nodes["ExposureTime"].Value / 5000.0 * Math.Pow(10, (double)Nodes["Gain"].Value / 20);
            int channels = PixelFormats.Channels(format), bytes = PixelFormats.BytesPerChannel(format);
            int[] offsets = PixelFormats.RgbOffsets(format);
            var rgb = new double[3];
            unsafe
            {
                for (int y = 0; y < height; y++)
                    for (int x = 0; x < width; x++)
                    {
                        Scene(x + offsetX, y + offsetY, n, brightness, rgb);
                        byte* pixel = image.Pointer + y * image.Stride + x * channels * bytes;
                        for (int c = 0; c < channels; c++)
                        {
                            double value = PixelFormats.IsBayer(format) ? rgb[PixelFormats.BayerColor(format, x + offsetX, y + offsetY)]
                                : channels == 1 ? 0.299 * rgb[0] + 0.587 * rgb[1] + 0.114 * rgb[2] : rgb[offsets[c]];
                            if (bytes == 2)
                                ((ushort*)pixel)[c] = (ushort)Math.Round(value * 257);
                            else
                                pixel[c] = (byte)Math.Round(value);
                        }
                    }
            }
            return image;
        }

        /// <summary>Red, green and blue (0..255) of the scene at a sensor pixel.</summary>
        private static void Scene(int sensorX, int sensorY, long frame, double brightness, double[] rgb)
        {
            rgb[0] = Math.Min(255, sensorX * 255.0 / (SensorWidth - 1) * brightness);
            rgb[1] = Math.Min(255, sensorY * 255.0 / (SensorHeight - 1) * brightness);
            rgb[2] = Math.Min(255, ((sensorX + sensorY + frame * 8) % 256) * brightness);
        }
    }
}
