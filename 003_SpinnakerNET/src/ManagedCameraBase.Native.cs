namespace SpinnakerNET
{
    using System;
    using System.Runtime.InteropServices;
    using SpinnakerNET.GenApi;
    using Spinnaker.Simulation;

    public partial class ManagedCameraBase
    {
        private ulong m_userBufferCount;
        private ulong m_userBufferSize;

        /// <summary>
        /// Joins the wrapper to a native camera: its transport-layer device and stream node maps
        /// work from here on, before Init.
        /// </summary>
        internal unsafe void SetNativeCamera(CameraDevice device)
        {
            m_pNativeCameraBase = (Spinnaker.CameraBase*)device.Handle;
            m_pGenTLNodeMap = new NodeMap(device.TransportLayerNodes.Handle);
            m_genTLDeviceInfo = new ManagedTransportLayerDevice(m_pGenTLNodeMap);
            NodeMap streamMap = new NodeMap(device.StreamNodes.Handle);
            m_pStreamNodeMapList.Add(streamMap);
            m_genTLDataStreamInfoList.Add(new ManagedTransportLayerStream(streamMap));
        }

        /// <summary>The native camera.</summary>
        internal unsafe CameraDevice Device
        {
            get { return Spinnaker.Handles.Get<CameraDevice>(GetNativeCameraPtrBase()); }
        }

        /// <summary>Opens the camera and returns its node map; opening an open camera does nothing.</summary>
        public virtual INodeMap InitBase()
        {
            NativeCall.Run(() => Device.Init());
            return GetNodeMap();
        }

        /// <summary>Closes the camera (stopping acquisition first); its node map is gone afterwards.</summary>
        public virtual void DeInitBase()
        {
            Device.DeInit();
            m_pNodeMap = null;
        }

        /// <summary>The camera's node map; the camera must be initialised.</summary>
        public virtual INodeMap GetNodeMap()
        {
            if (!IsInitialized())
            {
                throw new SpinnakerException("Camera is not initialized", Error.SPINNAKER_ERR_NOT_INITIALIZED);
            }
            if (m_pNodeMap == null)
            {
                m_pNodeMap = new NodeMap(Device.Nodes.Handle);
            }
            return m_pNodeMap;
        }

        /// <summary>RW for a camera that can be opened, NA once it has been removed.</summary>
        public virtual AccessMode GetAccessMode()
        {
            return Device.Removed ? AccessMode.NA : AccessMode.RW;
        }

        public virtual string GetDeviceID()
        {
            return GetTLDeviceNodeMap().GetNode<IString>("DeviceID").Value;
        }

        public virtual string GetDeviceSerialNumber()
        {
            return GetTLDeviceNodeMap().GetNode<IString>("DeviceSerialNumber").Value;
        }

        [Obsolete("Use GetDeviceID() instead.")]
        public virtual string GetUniqueID()
        {
            return GetDeviceID();
        }

        /// <summary>Reads device memory at an address.</summary>
        public virtual void ReadPort(ulong address, Byte[] buffer, ulong length)
        {
            NativeCall.Run(() => Device.ReadPort((long)address, buffer, (long)length));
        }

        /// <summary>Writes device memory at an address.</summary>
        public virtual void WritePort(ulong address, Byte[] buffer, ulong length)
        {
            NativeCall.Run(() => Device.WritePort((long)address, buffer, (long)length));
        }

        /// <summary>Starts streaming; the camera must be initialised and not streaming.</summary>
        public virtual void BeginAcquisition()
        {
            NativeCall.Run(() => Device.BeginAcquisition());
        }

        /// <summary>Stops streaming; a camera that is not streaming throws SPINNAKER_ERR_NOT_AVAILABLE.</summary>
        public virtual void EndAcquisition()
        {
            NativeCall.Run(() => Device.EndAcquisition());
        }

        public virtual BufferOwnership GetBufferOwnership()
        {
            return Device.UserBufferOwnership ? BufferOwnership.BUFFER_OWNERSHIP_USER : BufferOwnership.BUFFER_OWNERSHIP_SYSTEM;
        }

        /// <summary>With BUFFER_OWNERSHIP_USER, frames are written into the buffers given with SetUserBuffers.</summary>
        public virtual void SetBufferOwnership(BufferOwnership mode)
        {
            Device.UserBufferOwnership = mode == BufferOwnership.BUFFER_OWNERSHIP_USER;
        }

        public virtual ulong GetUserBufferCount()
        {
            return m_userBufferCount;
        }

        public virtual ulong GetUserBufferSize()
        {
            return m_userBufferSize;
        }

        public virtual ulong GetUserBufferTotalSize()
        {
            return m_userBufferCount * m_userBufferSize;
        }

        /// <summary>
        /// Takes separate buffers of bufferSize bytes each for the frames; BeginAcquisition refuses
        /// them while they hold no frame of the current payload size.
        /// </summary>
        public virtual unsafe void SetUserBuffers(IntPtr[] ppMemBuffers, ulong bufferCount, ulong bufferSize)
        {
            IntPtr[] buffers = new IntPtr[bufferCount];
            Array.Copy(ppMemBuffers, buffers, (long)bufferCount);
            NativeCall.Run(() => Device.SetUserBuffers(buffers, (long)bufferSize));
            ReleaseUnmanagedResources();
            m_ppUserNonContiguousBuffer = (byte**)Marshal.AllocHGlobal((int)bufferCount * IntPtr.Size);
            for (ulong i = 0; i < bufferCount; i++)
            {
                m_ppUserNonContiguousBuffer[i] = (byte*)buffers[i];
            }
            m_userBufferCount = bufferCount;
            m_userBufferSize = bufferSize;
        }

        /// <summary>Takes one block of memory, cut into as many whole frames of the current payload size as it holds.</summary>
        public virtual void SetUserBuffers(IntPtr pMemBuffers, ulong totalSize)
        {
            ulong frameSize = (ulong)Device.PayloadSize;
            ulong count = totalSize / frameSize;
            IntPtr[] buffers = new IntPtr[count];
            for (ulong i = 0; i < count; i++)
            {
                buffers[i] = pMemBuffers + (int)(i * frameSize);
            }
            SetUserBuffers(buffers, count, frameSize);
        }

        /// <summary>The next image of the stream; the caller releases it. Throws SPINNAKER_ERR_TIMEOUT when none comes in time.</summary>
        public virtual IManagedImage GetNextImage(ulong grabTimeout, ulong streamIndex)
        {
            if (streamIndex >= GetNumDataStreams())
            {
                throw new SpinnakerException("Stream index " + streamIndex + " is out of range.", Error.SPINNAKER_ERR_INVALID_INDEX);
            }
            return new ManagedImage(NativeCall.Run(() => Device.GetNextImage(grabTimeout)));
        }

        public virtual IManagedImage GetNextImage(ulong grabTimeout)
        {
            return GetNextImage(grabTimeout, 0);
        }

        /// <summary>The next image, however long it takes.</summary>
        public virtual IManagedImage GetNextImage()
        {
            return GetNextImage(ulong.MaxValue, 0);
        }

        /// <summary>The next image of every stream, as one list.</summary>
        public virtual IManagedImageList GetNextImageSync(ulong grabTimeout)
        {
            ManagedImageList list = new ManagedImageList();
            for (uint stream = 0; stream < GetNumDataStreams(); stream++)
            {
                list.Add(GetNextImage(grabTimeout, stream));
            }
            return list;
        }

        public virtual bool IsStreaming()
        {
            return Device.Streaming;
        }

        /// <summary>The camera's GUI layout XML; the cameras here bring none, so it is empty.</summary>
        public virtual string GetGuiXml()
        {
            return "";
        }

        public virtual bool IsInitialized()
        {
            return Device.Initialized;
        }

        /// <summary>False once the camera has been removed.</summary>
        public virtual bool IsValid()
        {
            return !Device.Removed;
        }

        /// <summary>Registers an image event handler for one stream.</summary>
        public virtual void RegisterEventHandler(ManagedImageEventHandler imageEventHandler, ulong streamIndex)
        {
            if (streamIndex >= GetNumDataStreams())
            {
                throw new SpinnakerException("Stream index " + streamIndex + " is out of range.", Error.SPINNAKER_ERR_INVALID_INDEX);
            }
            EventRegistration.Add(imageEventHandler, Device.FrameSent, imageEventHandler.Dispatch);
        }

        /// <summary>Registers a device event handler for the one event of that name.</summary>
        [Obsolete("Use Node::Updated() event instead.")]
        public virtual void RegisterEventHandler(ManagedDeviceEventHandler deviceEventHandler, string eventName)
        {
            EventRegistration.Add(deviceEventHandler, Device.EventSent, deviceEvent =>
            {
                if (deviceEvent.Name == eventName)
                {
                    deviceEventHandler.Dispatch(deviceEvent);
                }
            });
        }

        /// <summary>
        /// Registers an image list handler (a list per frame), an image handler (each image of
        /// stream 0) or a device event handler (every device event).
        /// </summary>
        public virtual void RegisterEventHandler(ManagedEventHandler eventHandler)
        {
            CameraDevice device = Device;
            if (eventHandler is ManagedImageListEventHandler listHandler)
            {
                EventRegistration.Add(eventHandler, device.FrameSent, listHandler.Dispatch);
            }
            else if (eventHandler is ManagedImageEventHandler imageHandler)
            {
                EventRegistration.Add(eventHandler, device.FrameSent, imageHandler.Dispatch);
            }
            else if (eventHandler is ManagedDeviceEventHandler deviceHandler)
            {
                EventRegistration.Add(eventHandler, device.EventSent, deviceHandler.Dispatch);
            }
            else
            {
                throw new SpinnakerException("A camera takes image, image list and device event handlers only.", Error.SPINNAKER_ERR_INVALID_PARAMETER);
            }
        }

        /// <summary>Takes the handler off the camera; a handler that is not registered is left alone.</summary>
        public virtual void UnregisterEventHandler(ManagedEventHandler eventHandler)
        {
            EventRegistration.Remove(eventHandler, Device.FrameSent);
            EventRegistration.Remove(eventHandler, Device.EventSent);
        }

        /// <summary>The largest packet size the network path takes, within GevSCPSPacketSize's range.</summary>
        public virtual uint DiscoverMaxPacketSize()
        {
            return (uint)NativeCall.Run(() => Device.DiscoverMaxPacketSize());
        }

        /// <summary>Moves a GigE camera into its interface's subnet.</summary>
        public virtual void ForceIP()
        {
            NativeCall.Run(() => Device.ForceIP());
        }

        public virtual uint GetActiveNumDataStreams()
        {
            return (uint)m_pStreamNodeMapList.Count;
        }

        public virtual uint GetNumDataStreams()
        {
            return (uint)m_pStreamNodeMapList.Count;
        }
    }
}
