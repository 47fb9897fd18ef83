using System;
using System.Runtime.ExceptionServices;

namespace SpinnakerNET
{
    public abstract partial class ManagedSystemEventHandler : ManagedEventHandler, IDisposable
    {
        // An overridable dispose
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            // Both paths free native resources, so a handler that is never disposed still releases
            // them when it is finalized.
            if (disposing)
            {
                // Free any managed event handler resources
                FreeNativeResources();
            }
            else
            {
                // We are being garbage collected - do not access
                // any managed objects we hold references to since
                // they may have already been garbage collected.
                FreeNativeResources();
            }
        }

        // A frontend dispose to be called by user code
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Default does nothing. Override only the events the handler needs.
        /// </summary>
        protected virtual void OnInterfaceArrival(IManagedInterface interf)
        {
        }
        protected virtual void OnInterfaceRemoval(IManagedInterface interf)
        {
        }

        ~ManagedSystemEventHandler()
        {
            Dispose(false);
        }
    }
}
