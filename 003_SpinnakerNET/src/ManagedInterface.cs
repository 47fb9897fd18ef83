/*
 * Wraps one native Spinnaker interface behind a managed object. It holds raw pointers to the
 * native interface and its owning system, plus a managed node map and transport-layer info object
 * that the accessors hand out. The constructor leaves every reference null, so GetTLNodeMap throws
 * and TLInterface returns null until they are assigned. Disposal follows the standard pattern,
 * with the finalizer as a backstop that still frees native state.
 */
using SpinnakerNET.GenApi;
using System;
using System.Runtime.ExceptionServices;
namespace SpinnakerNET
{
    public partial class ManagedInterface : IManagedInterface
    {
        NodeMap m_pNodeMap;
        unsafe Spinnaker.InterfacePtr* m_pNativeInterface;
        unsafe Spinnaker.SystemPtr* m_pNativeSystemPtr;
        bool m_bFirstIteration;
        ManagedTransportLayerInterface m_genTLInterfaceInfo;
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            // Only an explicit Dispose drops the managed references. Both paths call
            // FreeNativeResources, so native state is released whether or not user code disposes.
            if (disposing)
            {
                // Free managed ManagedInterface resources
                this.m_genTLInterfaceInfo = null;
                this.m_pNodeMap = null;
                FreeNativeResources();
            }
            else
            {
                FreeNativeResources();
            }
        }
        // A frontend dispose to be called by user code
        public void Dispose()
        {
            Dispose(true);
            // Stops the finalizer from running Dispose(false) and calling FreeNativeResources a
            // second time.
            GC.SuppressFinalize(this);
        }
        ~ManagedInterface()
        {
            Dispose(false);
        }
        public ManagedInterface()
        {
            unsafe
            {
                m_pNativeSystemPtr = null;
            }
            m_bFirstIteration = true;
            unsafe
            {
                m_pNativeInterface = null;
            }
            m_genTLInterfaceInfo = null;
            m_pNodeMap = null;
        }
        public virtual ManagedCameraList GetCameras()
        {
            return GetCameras(true);
        }
        public virtual INodeMap GetTLNodeMap()
        {
            if (m_pNodeMap != null)
            {
                return m_pNodeMap;
            }
            else
            {
                throw new NullReferenceException("ManagedTransportLayerInterface pointer is null.");
            }
        }
        public virtual unsafe Spinnaker.InterfacePtr* GetNativeInterfacePtr()
        {
            return m_pNativeInterface;
        }

        public virtual ManagedTransportLayerInterface TLInterface
        {
            get
            {
                return m_genTLInterfaceInfo;
            }
        }
    }
}
