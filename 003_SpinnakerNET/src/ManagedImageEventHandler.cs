using System;
using System.Drawing;
using System.Runtime.InteropServices;
using SpinnakerNET;

namespace SpinnakerNET
{
    /// <summary>
    /// Base class for handling acquisition events.
    /// </summary>
    /// <remarks>
    /// <para>
    /// To handle an acquisition event, users have to inherit from this class to
    /// create a derived class to process the acquired events. The derived class then has to be
    /// registered with its associated device to acknowledge events.
    /// </para>
    /// <para>
    /// The device callback occurs on a separate thread. It is the users responsibility to
    /// handle any thread concurrence with the use of the SDK on the main thread.
    /// </para>
    /// <para>
    /// This class is abstract and must be implemented by an inheriting class to
    /// create a concrete instance of the event handler.
    /// </para>
    /// </remarks>
    /// <include file="Include/ManagedImageEventHandler.xml" path="//Class[@name=&quot;ManagedImageEventHandler&quot;]/*" />
    public abstract partial class ManagedImageEventHandler : ManagedEventHandler, System.IDisposable
    {

        #region Unmanaged memory management
        /// <summary>
        /// Both disposal paths end in UnmanagedDispose. The disposing flag only adds this managed
        /// entry point first.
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
        /// <param name="image">Image of type ManagedImage </param>
        protected virtual void OnImageEvent(ManagedImage image)
        {

        }
        #endregion


        // Summary:
        //     Releases the unmanaged resources used by the Spinnaker.ImageEventHandler object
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
            // calls UnmanagedDispose directly, so native cleanup always runs.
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
        //     Releases all resource used by the Spinnaker.ImageEventHandler object.
        public void Dispose()
        {
            Dispose(true);
            // The finalizer is suppressed because Dispose has already released native resources.
            GC.SuppressFinalize(this);
        }
    }
}
