/*
 * Declares the base camera contract as an interface only, so each member's behavior comes from
 * whatever class implements it. Members return node maps, identity strings, images, image lists
 * and transport layer wrappers. Several members come in overloads that drop trailing arguments
 * such as stream index or timeout. Boolean results carry one-byte marshalling attributes for
 * interop.
 */
using System;
using SpinnakerNET.GenApi;
using System.Runtime.InteropServices;

namespace SpinnakerNET
{
    public interface IManagedCameraBase
    {
        INodeMap InitBase();

        void DeInitBase();

        INodeMap GetNodeMap();

        INodeMap GetTLDeviceNodeMap();

        INodeMap GetTLStreamNodeMap(int streamIndex);

        INodeMap GetTLStreamNodeMap();

        AccessMode GetAccessMode();

        string GetDeviceID();

        string GetDeviceSerialNumber();

        /// <summary>
        /// Marked obsolete, so any caller compiles with a warning that points to GetDeviceID.
        /// </summary>
        [Obsolete("Use GetDeviceID() instead.")]
        string GetUniqueID();

        void ReadPort(ulong address, Byte[] buffer, ulong length);

        void WritePort(ulong address, Byte[] buffer, ulong length);

        void BeginAcquisition();

        void EndAcquisition();

        BufferOwnership GetBufferOwnership();

        void SetBufferOwnership(BufferOwnership mode);

        ulong GetUserBufferCount();

        ulong GetUserBufferSize();

        ulong GetUserBufferTotalSize();

        /// <summary>
        /// There are two ways to hand over user buffers. One takes an array of pointers with a
        /// buffer count and a per-buffer size. The other takes one block described by its total
        /// size.
        /// </summary>
        void SetUserBuffers(IntPtr[] ppMemBuffers, ulong bufferCount, ulong bufferSize);

        void SetUserBuffers(IntPtr pMemBuffers, ulong totalSize);

        /// <summary>
        /// The three GetNextImage overloads first drop streamIndex and then grabTimeout.
        /// GetNextImageSync returns an image list instead of one image.
        /// </summary>
        IManagedImage GetNextImage(ulong grabTimeout, ulong streamIndex);

        IManagedImage GetNextImage(ulong grabTimeout);

        IManagedImage GetNextImage();

        IManagedImageList GetNextImageSync(ulong grabTimeout);
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool IsStreaming();

        string GetGuiXml();

        [return: MarshalAs(UnmanagedType.U1)]
        bool IsInitialized();

        [return: MarshalAs(UnmanagedType.U1)]
        bool IsValid();

        void RegisterEventHandler(ManagedImageEventHandler imageEventHandler, ulong streamIndex);

        [Obsolete("Use Node::Updated() event instead.")]
        void RegisterEventHandler(ManagedDeviceEventHandler deviceEventHandler, string eventName);

        void RegisterEventHandler(ManagedEventHandler eventHandler);

        void UnregisterEventHandler(ManagedEventHandler eventHandler);

        uint DiscoverMaxPacketSize();

        void ForceIP();

        uint GetActiveNumDataStreams();

        uint GetNumDataStreams();

        ManagedTransportLayerDevice TLDevice { get; }

        ManagedTransportLayerStream TLStream { get; }
    }
}
