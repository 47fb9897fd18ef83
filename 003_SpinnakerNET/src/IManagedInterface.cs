/*
 * Contract for one transport interface. It covers camera enumeration with an optional update flag,
 * its transport layer node map, event handler registration and action commands. It is IDisposable
 * and exposes its native InterfacePtr through an unsafe method.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using SpinnakerNET.GenApi;


namespace SpinnakerNET
{
    public interface IManagedInterface : IDisposable
    {
        ManagedCameraList GetCameras([MarshalAs(UnmanagedType.U1)] bool updateCameras);

        ManagedCameraList GetCameras();

        [return: MarshalAs(UnmanagedType.U1)]
        bool UpdateCameras();

        unsafe Spinnaker.InterfacePtr* GetNativeInterfacePtr();

        INodeMap GetTLNodeMap();

        void RegisterEventHandler(ManagedEventHandler eventHandler);

        void UnregisterEventHandler(ManagedEventHandler eventHandler);

        /// <summary>
        /// actionTime is a nullable UInt64 marked Optional, so callers may leave it out. Results
        /// come back as a List&lt;ActionCommandResult&gt;.
        /// </summary>
        List<ActionCommandResult> SendActionCommand(UInt32 deviceKey, UInt32 groupKey, UInt32 groupMask,
            [Optional] UInt64? actionTime, [MarshalAs(UnmanagedType.U1)] bool requestAck);

        [return: MarshalAs(UnmanagedType.U1)]
        bool IsCameraInUse();

        [return: MarshalAs(UnmanagedType.U1)]
        bool IsValid();

        ManagedTransportLayerInterface TLInterface {  get; }
    }
}
