using System;
using System.Runtime.ExceptionServices;
////Custom event handler that passes iinterfaces on each camera event
//// * \file ManagedInterfaceEventHandler.cs
namespace SpinnakerNET 
{
    public abstract partial class ManagedInterfaceEventHandler : ManagedEventHandler, System.IDisposable
    {
        //Derived classes can override parent event methods
        protected virtual void OnDeviceArrival(IManagedCamera managedCamera)
        {
        }

        //Derived classes can override parent event methods
        protected virtual void OnDeviceRemoval(IManagedCamera managedCamera)
        {
        }

        /// <summary>
        /// The attribute lets this method handle corrupted-state exceptions such as access
        /// violations raised by native code.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            // Either branch unregisters, on explicit disposal or the finalizer path.
            if (disposing)
            {
                RemoveInterfaceEventHandler();
            }
            else
            {
                RemoveInterfaceEventHandler();
            }
        }
        /// <summary>
        /// Releases all resources.
        /// </summary>
        public void Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
            // Already unregistered, so the finalizer is skipped.
            GC.SuppressFinalize(this);
        }

    }
}
