using System;
using System.Runtime.InteropServices;
using SpinnakerNET;
using SpinnakerNET.GenApi;

namespace SpinnakerNET
{
    /// <summary>
    /// This abstract class is the device event handling interface.
    /// </summary>
    /// <remarks>
    /// <para>
    /// To handle an acquisition event, users have to inherit from this class to 
    /// create a derived class to process the device events. The derived class then
    /// has to be registered with a given device to acknowledge device events.
    /// </para>
    /// <para>
    /// See ENUMERATION example for an example of this class being used.
    /// </para>
    /// </remarks>
    /// <include file="Include/ManagedDeviceEventHandler.xml" path="//Class[@name=&quot;ManagedDeviceEventHandler&quot;]/*" />
    [Obsolete("Use Node::Updated() event instead.")]
    public abstract partial class ManagedDeviceEventHandler : ManagedEventHandler, System.IDisposable
    {
        #region Unmanaged memory management

        /// <summary>
        /// Both disposal paths reach UnmanagedDispose. Disposing only adds this managed entry point
        /// first.
        /// </summary>
        private void ManagedDispose()
        {
            UnmanagedDispose();
        }

        #endregion


        #region Event handler registration

        /// <summary>
        ///  This function is called whenever an acquisition event has occured.
        /// </summary>
        /// <param name="eventName">Name of the acquisition event</param>
        protected virtual void OnDeviceEvent(String eventName)
        {

        }
        #endregion


        // Summary:
        //     Releases the unmanaged resources used by the Spinnaker.DeviceEventHandler object
        //     and optionally releases the managed resources.
        //
        // Parameters:
        //   disposing:
        //     true to release both managed and unmanaged resources; false to release only unmanaged
        //     resources.
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // With disposing true, ManagedDispose forwards to UnmanagedDispose. The finalizer path
            // calls UnmanagedDispose directly, so native cleanup runs either way.
            if (disposing)
            {
                ManagedDispose();
            }
            else
            {
                UnmanagedDispose();
            }
        }

        // Summary:
        //     Releases all resource used by the Spinnaker.DeviceEventHandler object.
        public void Dispose()
        {
            Dispose(true);
            // Finalization is skipped because Dispose already ran the native cleanup.
            GC.SuppressFinalize(this);
        }
    }
}
