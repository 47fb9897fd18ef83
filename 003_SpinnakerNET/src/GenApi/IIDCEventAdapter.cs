using System;
using System.Linq;
using System.Runtime.InteropServices;
using SpinnakerNET.Base;
using Spinnaker;

namespace SpinnakerNET.GenApi
{
    /// <summary>
    /// The node wrapper interface class used for IIDC devices.
    /// </summary>
    /// <remarks>
    /// <para>
    /// The IIDCEventAdapter class is the interface class used for performing common
    /// actions and retrieving information from an IIDC device.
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
    /// <include file="Include/IIDCEventAdapter.xml" path="//Class[@name=&quot;IIDCEventAdapter&quot;]/*" />
    public partial class IIDCEventAdapter : EventAdapter
    {
        /// <summary>
        /// Both disposal paths run UnmanagedDispose. The disposing flag only decides whether the
        /// base frees managed state as well.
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
            // The finally blocks ensure the EventAdapter base is disposed even when this adapter's
            // release throws.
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
