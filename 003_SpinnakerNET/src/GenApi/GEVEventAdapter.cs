using System;
using System.Linq;
using System.Runtime.InteropServices;
using SpinnakerNET.Base;
using Spinnaker;

namespace SpinnakerNET.GenApi
{
    /// <summary>
    /// The node wrapper interface class used for GigE Vision devices.
    /// </summary>
    /// <remarks>
    /// <para>
    /// The GEVEventAdapter class is the interface class used for performing common
    /// actions and retrieving information from a GigE Vision device.
    /// </para>
    /// <para>
    /// The wrapper for the event data adapter does not add any additional methods and
    /// properties. It exists only for obtaining access to the specializations of
    /// the class through the <see cref="SpinnakerNET.GenApi.INodeMap.GetNodeByName{Type}(String,Boolean)"/>
    /// method.
    /// </para>
    /// <para><b>Thread Safety</b></para>
    /// <para>
    /// Methods and properties in this class are safe for use by multiple threads.
    /// </para>
    /// </remarks>
    /// <include file="Include/GEVEventAdapter.xml" path="//Class[@name=&quot;GEVEventAdapter&quot;]/*" />
    public partial class GEVEventAdapter : EventAdapter
    {
        /// <summary>
        /// Both disposal paths run UnmanagedDispose. The disposing flag only decides whether the
        /// base releases managed state too.
        /// </summary>
        private void ManagedDispose()
        {
            UnmanagedDispose();
        }

        // Summary:
        //     Releases the unmanaged resources used by the Spinnaker.GenApi.EventAdapter and optionally
        //     releases the managed resources.
        //
        // Parameters:
        //   disposing:
        //     True to release both managed and unmanaged resources; false to release only unmanaged
        //     resources.
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // The finally blocks guarantee the EventAdapter base is disposed even if this
            // adapter's release throws first.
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
