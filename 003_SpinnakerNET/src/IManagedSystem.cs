/*
 * System-level contract that enumerates interfaces and cameras, with flags on whether to refresh
 * each list first. It also exposes the native SystemPtr and the transport layer node map, reloads
 * producers, and manages logging and event handlers. Unlike IManagedInterface it is not
 * IDisposable. Interface lists are handed back through DisposeInterfaces.
 */
using System;
using System.Collections.Generic;
using SpinnakerNET.GenApi;
using System.Runtime.InteropServices;


namespace SpinnakerNET
{
    public interface IManagedSystem
    {
        ManagedInterfaceList GetInterfaces([MarshalAs(UnmanagedType.U1)] bool updateInterface);

        ManagedInterfaceList GetInterfaces();
        
        /// <summary>
        /// Parameterless overloads of GetInterfaces, GetCameras, UpdateCameras and UpdateProducers
        /// drop their flag or path arguments.
        /// </summary>
        ManagedCameraList GetCameras([MarshalAs(UnmanagedType.U1)] bool updateInterfaces, [MarshalAs(UnmanagedType.U1)] bool updateCameras);

        ManagedCameraList GetCameras();

        unsafe Spinnaker.SystemPtr* GetNativeSystemPtr();

        INodeMap GetTLNodeMap();

        LibraryVersion GetLibraryVersion();

        [return: MarshalAs(UnmanagedType.U1)]
        bool UpdateCameras([MarshalAs(UnmanagedType.U1)] bool updateInterfaces);

        [return: MarshalAs(UnmanagedType.U1)]
        bool UpdateCameras();

        void UpdateInterfaceList();

        [return: MarshalAs(UnmanagedType.U1)]
        bool UpdateProducers(String ctiPath);

        [return: MarshalAs(UnmanagedType.U1)]
        bool UpdateProducers();

        void RegisterLoggingEventHandler(ManagedLoggingEventHandler loggingCallback);

        /// <summary>
        /// UnregisterLoggingEventHandler has a no-argument form and a form that takes a specific
        /// callback.
        /// </summary>
        void UnregisterLoggingEventHandler();

        void UnregisterLoggingEventHandler(ManagedLoggingEventHandler loggingCallback);

        /// <summary>
        /// The @ prefix escapes the C# keyword event so it can serve as the parameter name.
        /// </summary>
        void RegisterEventHandler(ManagedEventHandler @event);

        void UnregisterEventHandler(ManagedEventHandler @event);

        [return: MarshalAs(UnmanagedType.U1)]
        bool IsInUse();

        List<ActionCommandResult> SendActionCommand(UInt32 deviceKey, UInt32 groupKey, UInt32 groupMask, 
            [Optional] UInt64? actionTime, [MarshalAs(UnmanagedType.U1)] bool requestAck);

        void DisposeInterfaces(ManagedInterfaceList interfaceList);

        ManagedLoggingLevel GetLoggingEventPriorityLevel();

        void SetLoggingEventPriorityLevel(ManagedLoggingLevel level);

        ManagedTransportLayerSystem TLSystem { get; }
    }
}
