/*
 * Tests drive the whole system: listing interfaces and cameras, forcing IP addresses, camera
 * initialisation, acquisition into system or user buffers, action commands, event handlers for
 * images, device events, arrivals and logs, and sharing of the native system. Each test opens a
 * ManagedSystem and disposes it afterwards. Cameras are found by index or serial, and most tests
 * pair Init with DeInit. The nested handlers record what they receive under a lock or with an
 * interlocked counter, and signal ManualResetEventSlim events that the tests wait on with
 * timeouts. The arrival tests change the device tree directly through DeviceSystem.Instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Spinnaker.Simulation;
using SpinnakerNET;
using SpinnakerNET.GenApi;
using Xunit;

namespace SpinnakerTests
{
    /// <summary>Tests that open the one stand-in system run one after another.</summary>
    [CollectionDefinition("System", DisableParallelization = true)]
    public class SystemCollection
    {
    }

    /// <summary>The system, its interfaces and cameras, acquisition, events and logging.</summary>
    [Collection("System")]
    public class SystemTests : IDisposable
    {
        private readonly ManagedSystem _system = new ManagedSystem();

        public void Dispose() => _system.Dispose();

        /// <summary>
        /// Serial 20000001 is the colour camera, whose model name "Simulated GigE Color" is checked
        /// after Init.
        /// </summary>
        private IManagedCamera ColorCamera() => _system.GetCameras().GetBySerial("20000001");

        private class FrameListener : ManagedImageListEventHandler
        {
            public readonly List<ulong> FrameIds = new List<ulong>();
            public readonly ManualResetEventSlim ThreeFrames = new ManualResetEventSlim();

            protected override void OnImageListEvent(ManagedImageList list)
            {
                lock (FrameIds)
                {
                    // Only the first image of each list is recorded, so FrameIds holds one ID per
                    // list in arrival order.
                    FrameIds.Add(list[0].FrameID);
                    // The event is set exactly when the third ID arrives.
                    if (FrameIds.Count == 3)
                        ThreeFrames.Set();
                }
                list.Release();
            }
        }

        private class ImageCounter : ManagedImageEventHandler
        {
            public int Count;
            public readonly ManualResetEventSlim FifteenFrames = new ManualResetEventSlim();

            protected override void OnImageEvent(ManagedImage image)
            {
                // Interlocked.Increment returns the new count, so only the call that reaches 15
                // sets the event, even if callbacks overlap.
                if (Interlocked.Increment(ref Count) == 15)
                    FifteenFrames.Set();
            }
        }

#pragma warning disable CS0618 // the device event handler is obsolete but supported
        private class ExposureEndListener : ManagedDeviceEventHandler
        {
            public string Payload;
            public readonly ManualResetEventSlim Received = new ManualResetEventSlim();

            protected override unsafe void OnDeviceEvent(string eventName)
            {
                // The payload is the event name plus the payload bytes read as ASCII, limited to
                // the reported payload size.
                Payload = eventName + ": " + Encoding.ASCII.GetString(GetDeviceEventPayloadData(), (int)GetEventPayloadDataSize());
                Received.Set();
            }
        }
#pragma warning restore CS0618

        private class ArrivalListener : ManagedInterfaceEventHandler
        {
            public readonly List<string> Seen = new List<string>();

            protected override void OnDeviceArrival(IManagedCamera camera) => Seen.Add("+" + camera.GetDeviceSerialNumber());

            /// <summary>
            /// " valid" is appended only if the removed camera still calls itself valid. The
            /// removal test expects the plain "-20000001".
            /// </summary>
            protected override void OnDeviceRemoval(IManagedCamera camera) => Seen.Add("-" + camera.GetDeviceSerialNumber() + (camera.IsValid() ? " valid" : ""));
        }

        private class InterfaceListener : ManagedSystemEventHandler
        {
            public readonly List<string> Seen = new List<string>();

            /// <summary>
            /// Interface IDs are recorded with + for arrival and - for removal.
            /// </summary>
            protected override void OnInterfaceArrival(IManagedInterface interf) => Seen.Add("+" + interf.TLInterface.InterfaceID.Value);

            protected override void OnInterfaceRemoval(IManagedInterface interf) => Seen.Add("-" + interf.TLInterface.InterfaceID.Value);
        }

        private class LogListener : ManagedLoggingEventHandler
        {
            public readonly List<ManagedLoggingEventData> Messages = new List<ManagedLoggingEventData>();

            public override void OnLogEvent(ManagedLoggingEventData data)
            {
                lock (Messages)
                    Messages.Add(data);
            }
        }

        [Fact]
        public void InterfacesAndCamerasAreListedWithTransportLayerNodesBeforeInit()
        {
            ManagedInterfaceList interfaces = _system.GetInterfaces();
            // Interfaces are listed GigE first, then USB3, as read from each one's transport-layer
            // InterfaceType node.
            Assert.Equal(new[] { InterfaceTypeEnum.GEV_Interface, InterfaceTypeEnum.U3V_Interface },
                interfaces.Select(i => (InterfaceTypeEnum)i.TLInterface.InterfaceType.Value.Int));
            Assert.Equal(2, interfaces[0].GetCameras().Count);
            // The GigE interface has two cameras and the system has three, so the USB3 interface
            // holds one.
            Assert.Equal(3, _system.GetCameras().Count);
            Assert.Equal("GEV0", _system.TLSystem.InterfaceID.Value);

            IManagedCamera usb = interfaces[1].GetCameras()[0];
            // Transport-layer nodes can be read before Init, but GetNodeMap fails with
            // NOT_INITIALIZED.
            Assert.False(usb.IsInitialized());
            Assert.Equal("20000003", usb.GetDeviceSerialNumber());
            Assert.Equal((long)DeviceTypeEnum.USB3Vision, usb.TLDevice.DeviceType.Value.Int);
            Assert.Equal("USB3Vision", usb.TLStream.StreamType.ToString());
            // A USB3 camera has no GigE IP address node, so the property is null.
            Assert.Null(usb.TLDevice.GevDeviceIPAddress);
            var ex = Assert.Throws<SpinnakerException>(() => usb.GetNodeMap());
            Assert.Equal(Error.SPINNAKER_ERR_NOT_INITIALIZED, ex.ErrorCode);
            // The interface list goes back to the system that produced it.
            _system.DisposeInterfaces(interfaces);
        }

        [Fact]
        public void AutoForceIPOnACameraMovesOnlyThatCameraIntoTheInterfaceSubnet()
        {
            IManagedCamera color = ColorCamera(), mono = _system.GetCameras().GetBySerial("20000002");
            // Both onto 192.168.1.x, outside the adapter's 169.254.0.0/16.
            color.TLDevice.GevDeviceForceIPAddress.Value = 0xC0A8010A;
            // Each ForceIP applies the address written just before it. The two addresses differ
            // only in their last byte.
            color.TLDevice.GevDeviceForceIP.Execute();
            mono.TLDevice.GevDeviceForceIPAddress.Value = 0xC0A8010B;
            mono.TLDevice.GevDeviceForceIP.Execute();
            Assert.True(color.TLDevice.GevDeviceIsWrongSubnet.Value && mono.TLDevice.GevDeviceIsWrongSubnet.Value);

            // AutoForceIP is run on the colour camera alone.
            color.TLDevice.GevDeviceAutoForceIP.Execute();
            // The colour camera keeps its low bytes 0x010A and takes the high bytes 0xA9FE of the
            // adapter's subnet. The mono camera keeps its address and its wrong-subnet flag.
            Assert.Equal((0xA9FE010AL, 0xC0A8010BL), (color.TLDevice.GevDeviceIPAddress.Value, mono.TLDevice.GevDeviceIPAddress.Value));
            Assert.Equal((false, true), (color.TLDevice.GevDeviceIsWrongSubnet.Value, mono.TLDevice.GevDeviceIsWrongSubnet.Value));
        }

        [Fact]
        public void InitFillsTheNodePropertiesAndIsSharedByEveryWrapper()
        {
            IManagedCamera camera = ColorCamera();
            camera.Init();
            // Calling Init a second time is accepted.
            camera.Init();
            Assert.IsType<Float>(camera.ExposureTime);
            Assert.Equal("Simulated GigE Color", camera.DeviceModelName.Value);
            // After Init the node properties are filled. A node this camera lacks, such as
            // TotalDisparity, stays null.
            Assert.Null(camera.TotalDisparity);

            // A second wrapper for the same serial already reports initialised. A width written
            // through its map shows up in the first wrapper's node.
            IManagedCamera other = ColorCamera();
            Assert.True(other.IsInitialized());
            other.GetNodeMap().GetNode<IInteger>("Width").Value = 320;
            Assert.Equal(320, camera.Width.Value);
            Assert.False(ManagedImageUtilityStereo.IsStereoCamera(camera));
            camera.DeInit();
            // DeInit through one wrapper is seen through the other.
            Assert.False(other.IsInitialized());
        }

        [Fact]
        public void AcquiredFramesFollowTheImageFormatExposureAndFrameCounter()
        {
            IManagedCamera camera = ColorCamera();
            camera.Init();
            camera.PixelFormat.Value = new EnumValue("RGB8");
            camera.Width.Value = 64;
            // Width 64 at offset 576 covers the rightmost 64 columns, since 64 + 576 = 640.
            camera.OffsetX.Value = 576;
            camera.ExposureTime.Value = 2500;
            camera.BeginAcquisition();
            // Width cannot be written while acquiring and fails with ACCESS.
            Assert.Equal(Error.SPINNAKER_ERR_GENICAM_ACCESS, Assert.Throws<SpinnakerException>(() => camera.Width.Value = 32).ErrorCode);
            using IManagedImage first = camera.GetNextImage(1000);
            using IManagedImage second = camera.GetNextImage(1000);
            camera.EndAcquisition();

            // The image carries the format, width and offset set before acquisition, and a height
            // of 480.
            Assert.Equal((64u, 480u, PixelFormatEnums.RGB8, 576u), (first.Width, first.Height, first.PixelFormat, first.OffsetX));
            // Consecutive frames have consecutive IDs and increasing timestamps.
            Assert.Equal(first.FrameID + 1, second.FrameID);
            Assert.True(second.TimeStamp > first.TimeStamp);
            Assert.NotEqual(0ul, first.ID);
            // The last column is the sensor's right edge: full red, halved by half the exposure.
            unsafe
            {
                // RGB8 uses three bytes per pixel, so byte 63 * 3 = 189 is the red channel of
                // column 63, the last one. Byte 1 is the green channel of column 0.
                Assert.Equal(128, first.NativeData[63 * 3]);
                Assert.Equal(0, first.NativeData[1]);
            }
            // The camera no longer streams after EndAcquisition.
            Assert.False(camera.IsStreaming());
            camera.DeInit();
        }

        [Fact]
        public void AcquisitionStateErrors()
        {
            IManagedCamera camera = ColorCamera();
            // BeginAcquisition before Init fails with NOT_INITIALIZED.
            Assert.Equal(Error.SPINNAKER_ERR_NOT_INITIALIZED, Assert.Throws<SpinnakerException>(() => camera.BeginAcquisition()).ErrorCode);
            camera.Init();
            // EndAcquisition without an acquisition running fails with NOT_AVAILABLE.
            Assert.Equal(Error.SPINNAKER_ERR_NOT_AVAILABLE, Assert.Throws<SpinnakerException>(() => camera.EndAcquisition()).ErrorCode);
            camera.BeginAcquisition();
            // A second BeginAcquisition while acquiring fails with BUSY.
            Assert.Equal(Error.SPINNAKER_ERR_BUSY, Assert.Throws<SpinnakerException>(() => camera.BeginAcquisition()).ErrorCode);
            camera.TriggerMode.Value = new EnumValue("On");
            camera.EndAcquisition();
            camera.BeginAcquisition();
            // With trigger mode On, no frame arrives within 100 ms until a trigger comes.
            Assert.Equal(Error.SPINNAKER_ERR_TIMEOUT, Assert.Throws<SpinnakerException>(() => camera.GetNextImage(100)).ErrorCode);
            // One software trigger yields one frame within 1000 ms.
            camera.TriggerSoftware.Execute();
            using (camera.GetNextImage(1000))
            {
            }
            camera.DeInit();
            // DeInit while acquisition is still running leaves the camera not streaming.
            Assert.False(camera.IsStreaming());
        }

        [Fact]
        public void EndAcquisitionWakesAWaitingGetNextImage()
        {
            IManagedCamera camera = ColorCamera();
            camera.Init();
            camera.TriggerMode.Value = new EnumValue("On");
            camera.BeginAcquisition();
            // With trigger mode On no frame arrives, so this GetNextImage with no timeout blocks
            // on another task.
            Task<IManagedImage> waiting = Task.Run(() => camera.GetNextImage());
            // The sleep gives the task time to start waiting.
            Thread.Sleep(100);
            camera.EndAcquisition();
            // The wait ends with NOT_AVAILABLE, which Task.Wait wraps in an AggregateException.
            // The 2000 ms limit makes a hang fail the test instead of blocking it.
            var ex = Assert.Throws<AggregateException>(() => waiting.Wait(2000));
            Assert.Equal(Error.SPINNAKER_ERR_NOT_AVAILABLE, Assert.IsType<SpinnakerException>(ex.InnerException).ErrorCode);
            camera.DeInit();
        }

        [Fact]
        public void ActionCommandsReachOnlyCamerasWhoseKeysAndGroupMaskMatch()
        {
            IManagedCamera camera = ColorCamera();
            camera.Init();
            camera.ActionDeviceKey.Value = 0x1234;
            camera.ActionGroupKey.Value = 7;
            camera.ActionGroupMask.Value = 0b110;
            camera.TriggerMode.Value = new EnumValue("On");
            camera.TriggerSource.Value = new EnumValue("Action0");
            camera.BeginAcquisition();
            // Each call differs in one value: device key 0x1235, group key 8, or mask 0b001, which
            // shares no bit with 0b110. None reach the camera, so no answers come back and no
            // frame is triggered.
            Assert.Empty(_system.SendActionCommand(0x1235, 7, 0b110, null, true));
            Assert.Empty(_system.SendActionCommand(0x1234, 8, 0b110, null, true));
            Assert.Empty(_system.SendActionCommand(0x1234, 7, 0b001, null, true));
            Assert.Equal(Error.SPINNAKER_ERR_TIMEOUT, Assert.Throws<SpinnakerException>(() => camera.GetNextImage(100)).ErrorCode);
            // Keys match and 0b010 shares a bit with 0b110, so exactly one answer comes back,
            // carrying the camera's current IP address.
            ActionCommandResult answer = Assert.Single(_system.SendActionCommand(0x1234, 7, 0b010, null, true));
            Assert.Equal((uint)camera.GevCurrentIPAddress.Value, answer.DeviceAddress);
            using (camera.GetNextImage(1000))
            {
            }
            camera.DeInit();
        }

        [Fact]
        public unsafe void UserBuffersTooSmallAreRefusedAndHeldOnesAreNotOverwritten()
        {
            IManagedCamera camera = ColorCamera();
            camera.Init();
            camera.PixelFormat.Value = new EnumValue("Mono8");
            camera.Width.Value = 320;
            // Mono8 uses one byte per pixel, so a frame is Width * Height bytes, and memory holds
            // two 320-wide frames.
            ulong frameSize = (ulong)(camera.Width.Value * camera.Height.Value);
            byte[] memory = new byte[frameSize * 2];
            fixed (byte* block = memory)
            {
                // The pinned block keeps one address for as long as the camera writes into it.
                camera.SetUserBuffers((IntPtr)block, (ulong)memory.Length);
                camera.SetBufferOwnership(BufferOwnership.BUFFER_OWNERSHIP_USER);
                camera.Width.Value = 640;
                // At width 640 a frame needs the whole block, so BeginAcquisition refuses with
                // BUFFER_TOO_SMALL.
                Assert.Equal(Error.SPINNAKER_ERR_BUFFER_TOO_SMALL, Assert.Throws<SpinnakerException>(() => camera.BeginAcquisition()).ErrorCode);
                camera.Width.Value = 320;
                camera.BeginAcquisition();
                using IManagedImage held = camera.GetNextImage(1000);
                // These bytes are a snapshot of the held first frame, used to show that later
                // frames leave it alone.
                byte[] pixels = memory.Take((int)frameSize).ToArray();
                IntPtr second;
                // The second image is disposed at once, which releases its buffer, but its address
                // is kept.
                using (IManagedImage image = camera.GetNextImage(1000))
                    second = image.DataPtr;
                // Later frames go into the released buffer only.
                using IManagedImage third = camera.GetNextImage(1000);
                camera.EndAcquisition();
                // The held frame sits at the block start, the third frame reused the second's
                // buffer, and the held bytes are unchanged.
                Assert.Equal((IntPtr)block, held.DataPtr);
                Assert.Equal(second, third.DataPtr);
                Assert.Equal(pixels, memory.Take((int)frameSize));
            }
            // Ownership returns to the system after the fixed block has ended and before DeInit.
            camera.SetBufferOwnership(BufferOwnership.BUFFER_OWNERSHIP_SYSTEM);
            camera.DeInit();
        }

        [Fact]
        public unsafe void UserOwnedBuffersReceiveTheFrames()
        {
            IManagedCamera camera = ColorCamera();
            camera.Init();
            camera.PixelFormat.Value = new EnumValue("Mono8");
            ulong frameSize = (ulong)(camera.Width.Value * camera.Height.Value);
            // The 100 spare bytes are too few for a third frame.
            byte[] memory = new byte[frameSize * 2 + 100];
            fixed (byte* block = memory)
            {
                camera.SetUserBuffers((IntPtr)block, (ulong)memory.Length);
                camera.SetBufferOwnership(BufferOwnership.BUFFER_OWNERSHIP_USER);
                // The block splits into two buffers of exactly one frame each.
                Assert.Equal((2ul, frameSize), (camera.GetUserBufferCount(), camera.GetUserBufferSize()));
                camera.BeginAcquisition();
                using IManagedImage first = camera.GetNextImage(1000);
                using IManagedImage second = camera.GetNextImage(1000);
                camera.EndAcquisition();
                // Buffers are filled in order: first at the block start, second frameSize bytes
                // further in.
                Assert.Equal(new[] { (IntPtr)block, (IntPtr)(block + frameSize) }, new[] { first.DataPtr, second.DataPtr });
                // first has not been disposed yet, so it is still in use.
                Assert.True(first.IsInUse);
                // The frame's pixels are the user's bytes.
                Assert.Equal(memory[frameSize + 7], second.NativeData[7]);
            }
            camera.SetBufferOwnership(BufferOwnership.BUFFER_OWNERSHIP_SYSTEM);
            camera.DeInit();
        }

        [Fact]
        public void ImageListAndDeviceEventHandlersReceiveFramesUntilUnregistered()
        {
            IManagedCamera camera = ColorCamera();
            camera.Init();
            var frames = new FrameListener();
            var exposureEnd = new ExposureEndListener();
            camera.RegisterEventHandler(frames);
            camera.RegisterEventHandler(exposureEnd);
            // EventNotification On lets the exposure-end device event reach its handler.
            camera.EventNotification.Value = new EnumValue("On");
            camera.BeginAcquisition();
            Assert.True(frames.ThreeFrames.Wait(2000));
            Assert.True(exposureEnd.Received.Wait(2000));
            // The count is read under the handler's lock right after unregistering. The 100 ms
            // sleep gives any further frames time to arrive, and the final count must not have
            // grown.
            camera.UnregisterEventHandler(frames);
            int count;
            lock (frames.FrameIds)
                count = frames.FrameIds.Count;
            Thread.Sleep(100);
            camera.EndAcquisition();

            Assert.Equal(count, frames.FrameIds.Count);
            // The first three recorded frame IDs are 0, 1 and 2.
            Assert.Equal(new ulong[] { 0, 1, 2 }, frames.FrameIds.Take(3));
            Assert.StartsWith("EventExposureEnd: EventExposureEnd FrameID=", exposureEnd.Payload);
            exposureEnd.Dispose();
            camera.DeInit();
        }

        [Fact]
        public void FramesHandedToAnImageEventHandlerAreNotQueuedAsWell()
        {
            IManagedCamera camera = ColorCamera();
            camera.Init();
            var counter = new ImageCounter();
            camera.RegisterEventHandler(counter);
            camera.BeginAcquisition();
            // More frames than the stream's 10 buffers hold.
            Assert.True(counter.FifteenFrames.Wait(2000));
            camera.EndAcquisition();
            // All received frames reached the handler and none were lost, so frames handed to the
            // handler never filled the stream's queue.
            Assert.Equal(camera.TLStream.StreamReceivedFrameCount.Value, counter.Count);
            Assert.Equal(0, camera.TLStream.StreamLostFrameCount.Value);
            counter.Dispose();
            camera.DeInit();
        }

        [Fact]
        public void InferenceChunksDescribeTheImageJustReceived()
        {
            IManagedCamera camera = ColorCamera();
            INodeMap map = camera.Init();
            // The right edge of the sensor, where red is strongest.
            camera.Width.Value = 64;
            camera.OffsetX.Value = 576;
            camera.ChunkModeActive.Value = true;
            map.GetNode<IBool>("InferenceEnable").Value = true;
            // Chunk mode and inference must be on for the per-image chunks, and a Detection
            // network reports bounding boxes.
            map.GetNode<IEnum>("InferenceNetworkTypeSelector").Value = new EnumValue("Detection");
            camera.BeginAcquisition();
            using (IManagedImage image = camera.GetNextImage(1000))
            {
                // The chunk values describe the image just fetched, so they are read while that
                // image is held.
                ChunkImageInferenceInfo info = ChunkImageInferenceInfo.FromNodeMap(map);
                Assert.Equal(0, info.InferenceResult);
                ChunkImageInferenceInfo.BoundingBox box = Assert.Single(info.Boxes);
                Assert.Equal((InferenceBoundingBoxType.RECTANGLE, 0L), (box.BoxType, box.ClassId));
                Assert.InRange(box.Confidence, 0.34f, 1f);
                // Box corners are ordered and lie inside the image.
                Assert.True(box.RectangleTopLeftX <= box.RectangleBottomRightX && box.RectangleBottomRightX < image.Width);
                Assert.True(box.RectangleTopLeftY <= box.RectangleBottomRightY && box.RectangleBottomRightY < image.Height);
            }
            camera.EndAcquisition();
            // The network type is changed between acquisitions. A Classification network yields no
            // boxes.
            map.GetNode<IEnum>("InferenceNetworkTypeSelector").Value = new EnumValue("Classification");
            camera.BeginAcquisition();
            using (camera.GetNextImage(1000))
                Assert.Empty(ChunkImageInferenceInfo.FromNodeMap(map).Boxes);
            camera.DeInit();
        }

        [Fact]
        public void ArrivalAndRemovalReachInterfaceHandlersOnTheSystem()
        {
            var listener = new ArrivalListener();
            _system.RegisterEventHandler(listener);
            IManagedCamera before = ColorCamera();
            // Interfaces[0] of the device tree is the GigE interface that holds the colour camera.
            InterfaceDevice gev = DeviceSystem.Instance.Interfaces[0];
            gev.AddCamera(new CameraDevice("20000009", "Simulated GigE Extra", true, false));
            // Adding a camera raises an arrival event and raises the count to 4.
            Assert.Equal(4, _system.GetCameras().Count);
            gev.RemoveCamera("20000001");
            listener.Dispose();
            // 20000002 is removed after the listener is disposed, so only the first removal is
            // recorded.
            gev.RemoveCamera("20000002");

            Assert.Equal(new[] { "+20000009", "-20000001" }, listener.Seen);
            // The wrapper fetched before removal is invalid. Init on it fails with INVALID_HANDLE,
            // and its serial is no longer listed.
            Assert.False(before.IsValid());
            Assert.Equal(Error.SPINNAKER_ERR_INVALID_HANDLE, Assert.Throws<SpinnakerException>(() => before.Init()).ErrorCode);
            Assert.Null(_system.GetCameras().GetBySerial("20000001"));
        }

        [Fact]
        public void InterfaceArrivalAndRemovalReachSystemHandlers()
        {
            var listener = new InterfaceListener();
            _system.RegisterEventHandler(listener);
            // The new USB3 interface, U3V1, carries one camera of its own.
            var usb = new InterfaceDevice(DeviceSystem.Instance, "U3V1", "Simulated USB3 Vision controller 2", false, 0);
            usb.AddCamera(new CameraDevice("20000010", "Simulated USB3 Mono", false, false));
            DeviceSystem.Instance.AddInterface(usb);
            Assert.NotNull(_system.GetCameras().GetBySerial("20000010"));
            IManagedCamera before = _system.GetCameras().GetBySerial("20000003");
            // Removing U3V0 also removes its camera 20000003.
            DeviceSystem.Instance.RemoveInterface("U3V0");
            listener.Dispose();

            Assert.Equal(new[] { "+U3V1", "-U3V0" }, listener.Seen);
            Assert.False(before.IsValid());
            Assert.Null(_system.GetCameras().GetBySerial("20000003"));
        }

        [Fact]
        public void LogMessagesArePassedOnAtOrAboveThePriorityLevel()
        {
            var log = new LogListener();
            _system.RegisterLoggingEventHandler(log);
            // Messages at INFO priority or above are passed on. Levels with a higher enum value
            // than INFO must not appear.
            _system.SetLoggingEventPriorityLevel(ManagedLoggingLevel.LOG_LEVEL_INFO);
            IManagedCamera camera = ColorCamera();
            camera.Init();
            camera.BeginAcquisition();
            camera.EndAcquisition();
            // A second EndAcquisition fails and logs an ERROR mentioning "not streaming".
            Assert.Throws<SpinnakerException>(() => camera.EndAcquisition());
            // Logging is turned off before DeInit, and no message mentioning "deinitialised" is
            // expected.
            _system.SetLoggingEventPriorityLevel(ManagedLoggingLevel.LOG_LEVEL_OFF);
            camera.DeInit();
            _system.UnregisterLoggingEventHandler(log);

            Assert.Contains(log.Messages, m => m.Level == ManagedLoggingLevel.LOG_LEVEL_INFO && m.Logger == "SpinnakerCallback" && m.Message.Contains("started acquisition"));
            Assert.Contains(log.Messages, m => m.Level == ManagedLoggingLevel.LOG_LEVEL_ERROR && m.Message.Contains("not streaming"));
            Assert.DoesNotContain(log.Messages, m => m.Level > ManagedLoggingLevel.LOG_LEVEL_INFO);
            Assert.DoesNotContain(log.Messages, m => m.Message.Contains("deinitialised"));
        }

        [Fact]
        public void SystemsShareOneNativeSystemUntilTheLastIsDisposed()
        {
            var second = new ManagedSystem();
            IManagedCamera camera = second.GetCameras()[0];
            camera.Init();
            // The second system is disposed while the test's own system is still open.
            second.Dispose();
            // The camera initialised through the second system still reports initialised through
            // the first, and DeviceSystem.Instance is still there.
            Assert.True(ColorCamera().IsInitialized());
            Assert.NotNull(DeviceSystem.Instance);
            camera.DeInit();
        }
    }
}
