/*
 * Entry object for the native Spinnaker system. It keeps a raw pointer to the native system, a
 * system-level node map and transport-layer info, and offers interface and camera enumeration
 * through overloads that pass true for their flags. UpdateCameras ties these together: it fetches
 * the interface list, asks each interface to refresh its cameras, and disposes the list before
 * returning. Explicit disposal drops the managed references and frees native resources, while the
 * finalizer frees only the native side.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;

namespace SpinnakerNET
{
    public partial class ManagedSystem : IManagedSystem, IDisposable
    {
        unsafe Spinnaker.SystemPtr* m_pNativeSystemPtr;
        // Populate a list of logging event handlers here
        List<ManagedLoggingEventHandler> m_callbackList;
        Object m_interfaceListLock;
        Object m_cameraListLock;
        private SpinnakerNET.GenApi.NodeMap m_pSysNodeMap;
        SpinnakerNET.ManagedTransportLayerSystem m_genTLSystemInfo;
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Free managed ManagedSystem resources

                // Free nonvirtual generated code
                this.m_genTLSystemInfo = null;
                this.m_pSysNodeMap = null;
                FreeNativeResources();
            }
            else
            {
                FreeNativeResources();
            }
        }

        ~ManagedSystem()
        {
            Dispose(false);
        }
        // A frontend dispose to be called by user code
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        // List of members
        public virtual ManagedInterfaceList GetInterfaces()
        {
            return GetInterfaces(true);
        }
        public virtual ManagedCameraList GetCameras()
        {
            return GetCameras(true, true);
        }
        public virtual unsafe Spinnaker.SystemPtr* GetNativeSystemPtr()
        {
            return m_pNativeSystemPtr;
        }
        public virtual SpinnakerNET.GenApi.INodeMap GetTLNodeMap()
        {
            if (m_pSysNodeMap != null)
            {
                return m_pSysNodeMap;
            }
            else
            {
                throw new NullReferenceException("ManagedTransportLayerSystem pointer is null.");
            }
        }
        /// <summary>
        /// Returns constant version fields built right here, rather than values queried from the
        /// native library.
        /// </summary>
        public virtual LibraryVersion GetLibraryVersion()
        {
            LibraryVersion version = new LibraryVersion();
            version.major = 4;
            version.minor = 3;
            version.type = 0;
            version.build = 190;
            return version;
        }
        public virtual Boolean UpdateCameras(Boolean updateInterfaces)
        {
            // The list is obtained and disposed within this call, so these interface objects never
            // outlive it.
            ManagedInterfaceList interfaces = this.GetInterfaces(updateInterfaces);
            Boolean hasCameraChanged;
            uint interfaceCount = (uint)interfaces.Count;
            hasCameraChanged = false;
            for (uint i = 0; i < interfaceCount; i++)
            {
                // The |= operator does not short-circuit, so every interface is updated even after
                // one reports a change. For example, results false, true, false give true, and an
                // empty list gives false.
                hasCameraChanged |= interfaces[(int)i].UpdateCameras();
            }
            DisposeInterfaces(interfaces);
            return hasCameraChanged;
        }
        public virtual Boolean UpdateCameras()
        {
            return UpdateCameras(true);
        }
        public virtual void DisposeInterfaces(ManagedInterfaceList interfaceList)
        {
            foreach (IManagedInterface item in interfaceList)
            {
                // Null entries are skipped. The list itself is not cleared, so its items must not
                // be used after this call.
                if (item != null)
                {
                    item.Dispose();
                }
            }
        }
        public virtual ManagedLoggingLevel GetLoggingEventPriorityLevel()
        {
            // Reads the level from the shared ManagedLogger instance, not from any state of this
            // system object.
            return ManagedLogger.Instance.GetLoggingCallbackPriority();
        }

        public virtual ManagedTransportLayerSystem TLSystem
        {
            get
            {
                return m_genTLSystemInfo;
            }
        }
    }
}
