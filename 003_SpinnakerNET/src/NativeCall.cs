using System;

namespace SpinnakerNET
{
    /// <summary>
    /// Runs a call into the native library and turns the native error into a SpinnakerException
    /// with the same error code.
    /// </summary>
    internal static class NativeCall
    {
        internal static T Run<T>(Func<T> call)
        {
            try
            {
                return call();
            }
            catch (Spinnaker.NativeException e)
            {
                SpinnakerException ex = new SpinnakerException(e.Message, (Error)e.Code);
                ex.Data["Native.ErrorMessage"] = e.Message;
                throw ex;
            }
        }

        internal static void Run(Action call)
        {
            Run<object>(() => { call(); return null; });
        }
    }
}
