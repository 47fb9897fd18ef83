namespace SpinnakerNET
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using SpinnakerNET.GenApi;

    ///
    /// <summary>   
    /// A managed wrapper for SpinCameraBase calss. Contains utility methods related to a camera as a whole. 
    /// Do not use this to grab images or perform image manipulation; 
    /// use the derived type ManagedCamera. 
    /// </summary>
    public partial class ManagedCameraBase : IManagedCameraBase, IDisposable
    {
        unsafe Spinnaker.CameraBase* m_pNativeCameraBase = null;

        /// <summary>
        /// Released with Marshal.FreeHGlobal in ReleaseUnmanagedResources, so whatever is stored here
        /// must come from Marshal.AllocHGlobal. Null means there is nothing to free.
        /// </summary>
        unsafe byte** m_ppUserNonContiguousBuffer = null;

        ///
        /// <summary> The node map </summary>
        ///
        protected NodeMap m_pNodeMap = null;

        ///
        /// <summary> The GenTL device node map </summary>
        ///
        protected NodeMap m_pGenTLNodeMap = null;

        ///
        /// <summary> The stream node map list </summary>
        ///
        protected readonly List<NodeMap> m_pStreamNodeMapList = new List<NodeMap>();

        ///
        /// <summary> Information about the m generate tl device info </summary>
        ///
        public ManagedTransportLayerDevice m_genTLDeviceInfo = null;

        ///
        /// <summary> List of data stream information for the m generate tl </summary>
        ///
        public readonly List<ManagedTransportLayerStream> m_genTLDataStreamInfoList = new List<ManagedTransportLayerStream>();

        unsafe void ReleaseUnmanagedResources()
        {
            if (m_ppUserNonContiguousBuffer != null)
            {
                Marshal.FreeHGlobal((IntPtr)m_ppUserNonContiguousBuffer);
                // Nulling the pointer after free makes a repeated Dispose skip the free instead of
                // freeing the same block twice.
                m_ppUserNonContiguousBuffer = null;
            }
        }

        ///
        /// <summary>   Gets informaton on the tl device node map. </summary>
        ///
        /// <exception cref="SpinnakerException">   Thrown when a Spinnaker error condition occurs. </exception>
        ///
        /// <returns>   The tl device node map. </returns>
        ///
        public virtual INodeMap GetTLDeviceNodeMap()
        {
            // Throws instead of returning null, so a returned map is never null.
            if (m_pGenTLNodeMap != null)
            {
                return m_pGenTLNodeMap;
            }
            else
            {
                throw new SpinnakerException("Parameter m_pGenTLNodeMap is not initialized");
            }
        }

        ///
        /// <summary>   Gets informaton on the tl stream node map. </summary>
        ///
        /// <exception cref="SpinnakerException">   Thrown when a Spinnaker error condition occurs. </exception>
        ///
        /// <param name="streamIndex">  Zero-based index of the stream. </param>
        ///
        /// <returns>   The tl stream node map. </returns>
        ///
        public virtual INodeMap GetTLStreamNodeMap(int streamIndex)
        {
            // An index outside the list makes the List indexer throw ArgumentOutOfRangeException
            // before this check runs. Only a null entry at a valid index produces the
            // SpinnakerException.
            if (m_pStreamNodeMapList[streamIndex] != null)
            {
                return m_pStreamNodeMapList[streamIndex];
            }
            else
            {
                throw new SpinnakerException("Parameter m_pStreamNodeMapList at stream index is not initialized");
            }
        }

        ///
        /// <summary>   Gets informaton on the tl stream node map. </summary>
        ///
        /// <exception cref="SpinnakerException">   Thrown when a Spinnaker error condition occurs. </exception>
        ///
        /// <returns>   The tl stream node map. </returns>
        ///
        public virtual INodeMap GetTLStreamNodeMap()
        {
            // If the list is empty, this throws ArgumentOutOfRangeException rather than the
            // SpinnakerException below.
            if (m_pStreamNodeMapList[0] != null)
            {
                return m_pStreamNodeMapList[0];
            }
            else
            {
                throw new SpinnakerException("Parameter m_pStreamNodeMapList at stream index 0 is not initialized");
            }
        }

        /// <summary>
        /// Everything starts empty or null here. The device, stream and node map fields are filled
        /// in later by code inside the assembly.
        /// </summary>
        internal unsafe ManagedCameraBase()
        {
            //
            // Empty list, node map and TLDevice class, and camera base ptr
            // This is sent in via device ptr since cameras are only created 
            // from a list of devices contained in system interface class
            // interface node map is obtained from device
            // camera list contained in interface.
            // 
            m_pGenTLNodeMap = null;
            m_pStreamNodeMapList.Clear();
            m_genTLDeviceInfo = null;
            m_pNativeCameraBase = null;
            m_ppUserNonContiguousBuffer = null;

            m_pStreamNodeMapList.Clear();

            m_genTLDataStreamInfoList.Clear();
        }

        ///
        /// <summary>   Gets native camera point base. </summary>
        ///
        /// <exception cref="ObjectDisposedException">  Thrown when a supplied object has been disposed. </exception>
        ///
        /// <returns>   A pointer to the native camera base. </returns>
        ///
        internal unsafe Spinnaker.CameraBase* GetNativeCameraPtrBase()
        {
            // A null native pointer is reported as a disposed object, so callers get
            // ObjectDisposedException rather than a null dereference.
            if (this.m_pNativeCameraBase == null)
            {
                throw new ObjectDisposedException(this.ToString());
            }

            Spinnaker.CameraBase* pCameraBase = m_pNativeCameraBase;

            return pCameraBase;
        }


        public virtual ManagedTransportLayerDevice TLDevice
        {
            get
            {
                // This is null until the device info has been assigned.
                return m_genTLDeviceInfo;
            }
        }

        public virtual ManagedTransportLayerStream TLStream
        {
            get
            {
                // Only the first stream is exposed here. With no stream info added, this throws
                // ArgumentOutOfRangeException.
                return m_genTLDataStreamInfoList[0];
            }
        }

        #region IDisposable
        ///
        /// <summary>   Releases the unmanaged resources used by the SpinCamera object and optionally releases the managed resources. </summary>
        ///
        /// <param name="disposing">    true to release both managed and unmanaged resources; false to release only unmanaged resources. </param>
        ///
        protected virtual void Dispose(bool disposing)
        {
            // The buffer is freed only on the disposing path. A call with false releases nothing.
            if (disposing)
            {
                ReleaseUnmanagedResources();
            }
        }

        ///
        /// <summary>   Releases the unmanaged resources used by the SpinCamera object. Call Dispose when you are finished using the SpinCamera.  </summary>
        ///
        public void Dispose()
        {
            Dispose(true);
            // Once Dispose has run, a finalizer has no cleanup left to do.
            GC.SuppressFinalize(this);
        }
        #endregion IDisposable
    }
}
