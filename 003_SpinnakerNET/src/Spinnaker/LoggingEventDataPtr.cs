using System.Runtime.InteropServices;

namespace Spinnaker
{
	/// <summary>
    /// This class holds individual logging event data. 
	/// </summary>
    /// 
    /// <seealso cref="SpinnakerNET.LogEvent" />
    /// <seealso cref="SpinnakerNET.LogEventHandler" />
    /// 
    /// <seealso cref="SpinnakerNET.Spinnaker.LoggingEventData" />
	/// 
	/// <seealso cref="Spinnaker.Logger" />
	/// 
	/// <seealso cref="SpinnakerNET.Logger" />
    /// <seealso cref="SpinnakerNET.LogEvent" />
    /// <seealso cref="SpinnakerNET.LogEventHandler" />
    /// 
	[StructLayout(LayoutKind.Sequential, Size = 16), System.Runtime.CompilerServices.NativeCppClass]
    unsafe struct LoggingEventDataPtr 
    {
        /// <summary>
        /// Opaque storage. The declared size of 16 bytes reserves room beyond this 8-byte field,
        /// and only native helpers read it.
        /// </summary>
        private long __ptr;

        /// <summary>
        /// Copy goes through the native helper so native copy semantics apply. Copying the bytes
        /// directly would duplicate the native contents without going through them.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        unsafe public static void op_Assign(LoggingEventDataPtr* pDst, LoggingEventDataPtr* pSrc)
        {
            // Both pointers must point to valid, initialised instances.
            Module1.AssignLoggingEventDataPtr(pDst, pSrc);
        }

        /// <summary>
        /// Native destruction. Call it once per instance; afterwards the storage holds nothing
        /// usable.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        unsafe public static void op_Delete(LoggingEventDataPtr* pThis)
        {
            // Native cleanup is done by the helper, not by the garbage collector.
            Module1.DestroyLoggingEventDataPtr(pThis);
        }
    }
}
