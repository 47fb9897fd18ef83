using System;
using System.Runtime.InteropServices;

namespace SpinnakerNET.GenApi.Helper
{
    // Helper class to avoid error when creating a wrapper due to
    // lack of special subclass
    class PortWrapper:Port
    {
        /// <summary>
        /// Holds no native object of its own. The handle is passed straight to Port.
        /// </summary>
        public PortWrapper(IntPtr handle) : base(handle) { }

        private void ManagedDispose()
        {
            UnmanagedDispose();
        }

        /// <summary>
        /// Empty because this wrapper owns nothing beyond what Port owns. Port's Dispose, called
        /// below, does the release.
        /// </summary>
        private void UnmanagedDispose()
        {
        }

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
            // base.Dispose runs in finally, so Port's cleanup is reached on both paths.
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
