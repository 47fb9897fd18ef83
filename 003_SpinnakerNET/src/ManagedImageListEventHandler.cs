using System;
using System.Runtime.ExceptionServices;

////Custom event handler that passes image lists on each camera event
//// * \file ManagedImageListEventHandler.cs
namespace SpinnakerNET 
{
    public abstract partial class ManagedImageListEventHandler : ManagedEventHandler, System.IDisposable
    {
        /// <summary>
        /// The default ignores each list; derived handlers override it to receive them.
        /// </summary>
        protected virtual void OnImageListEvent(ManagedImageList managedImageList)
        {
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            // Both branches unregister, so the handler is removed on explicit disposal and on the
            // finalizer path alike.
            if (disposing)
            {
                // Dispose managed resources.
                RemoveImageListEventHandler();
            }
            else
            {
                RemoveImageListEventHandler();
            }
        }
        /// <summary>
        /// Releases all resources.
        /// </summary>
        public void Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

    }
}
