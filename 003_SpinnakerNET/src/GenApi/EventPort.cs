using System;
using System.Runtime.InteropServices;
using Spinnaker;
using SpinnakerNET.GenICam;

namespace SpinnakerNET.GenApi
{
    /// <summary>
    /// The node wrapper interface class used for all event ports.
    /// </summary>
    /// <remarks>
    /// <para>
    /// The EventPort class is the wrapper interface class that implements the
    /// IEvent node interface. It is used
    /// to register and unregister events, and also for releasing the event buffers.
    /// </para>
    /// <para><b>Thread Safety</b></para>
    /// <para>
    /// Methods and properties in this class are safe for use by multiple threads.
    /// </para>
    /// </remarks>
    /// <include file="Include/EventPort.xml" path="//Class[@name=&quot;EventPort&quot;]/*" />
    public partial class EventPort : Port
    {
        #region Unmanaged memory managment

        /// <summary>
        /// Native event port behind this wrapper. It is cleared to null after deletion, and
        /// CheckStatus treats null as "not available".
        /// </summary>
        unsafe private global::Spinnaker.GenApi.CEventPort* eventPortHandle;
        /// <summary>
        /// UnmanagedDispose deletes the native port only when this is true. While false, the handle
        /// is left for whoever owns it and is never freed here.
        /// </summary>
        private Boolean managed = false;

        /// <summary>
        /// Cleans up managed resources.
        /// </summary>
        private void ManagedDispose()
        {
            UnmanagedDispose();
        }

        /// <summary>
        /// Cleans up unmanaged resources.
        /// </summary>
        private unsafe void UnmanagedDispose()
        {
            // The null test and the reset below make a second Dispose a no-op instead of a double
            // delete.
            if (eventPortHandle != null && managed == true)
            {
                global::Spinnaker.GenApi.CEventPort* eventPort = eventPortHandle;
                CEventPort_delete(eventPort);
                // Clearing the handle also makes any later CheckStatus throw rather than use a
                // freed pointer.
                eventPortHandle = null;
            }
        }

        #endregion

        unsafe public static EventPort FromHandle(IntPtr handle)
        {
            EventPort eventPort = new EventPort(handle);
            return eventPort;
        }

        #region Verification of events

        INode attachedNode = null;

        /// <summary>
        /// Throws if the native port is gone, or if an attached node has been disposed. A null
        /// attachedNode skips the node check. The explicit cast requires the attached node to be a
        /// Node.
        /// </summary>
        unsafe protected void CheckStatus()
        {
            if (eventPortHandle == null)
                throw new SpinnakerNET.Base.RuntimeException("Native event port not available");
            if (attachedNode != null)
            {
                if (((Node)attachedNode).Disposed == true)
                    throw new InvalidOperationException("Attached node has been disposed");
            }
        }

        #endregion

        // Summary:
        //     Releases the unmanaged resources used by the Spinnaker.GenApi.Node and optionally
        //     releases the managed resources.
        //
        // Parameters:
        //   disposing:
        //     True to release both managed and unmanaged resources; false to release only unmanaged
        //     resources.
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // The finally blocks make the base class release its part even if the port release
            // throws. This class's own handle is always handled before the base.
            if (disposing)
            {
                // Release managed resources
                try
                {
                    ManagedDispose();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                // Release unmanaged resources. If calling Dispose, all can
                // be done on garbage collection thread.
                try
                {
                    UnmanagedDispose();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
    }
}
