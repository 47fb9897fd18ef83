// Stand-in for the native library's exception: carries the library's error code, which the
// SpinnakerNET wrapper turns into a SpinnakerException, and logs the failure as the library does.
using System;

namespace Spinnaker
{
    /// <summary>
    /// A failure of the stand-in native library, with the error code a real call would return.
    /// </summary>
    public class NativeException : Exception
    {
        /// <summary>The device is busy (e.g. already streaming).</summary>
        public const int Busy = -1022;
        /// <summary>The object behind a handle is gone (e.g. an unplugged camera).</summary>
        public const int InvalidHandle = -1006;
        /// <summary>No device memory at that address.</summary>
        public const int InvalidAddress = -1015;
        /// <summary>An input or output operation failed (e.g. writing a file).</summary>
        public const int IO = -1010;
        /// <summary>The operation is not available in the current state.</summary>
        public const int NotAvailable = -1014;
        /// <summary>Acquisition or the camera is not initialised.</summary>
        public const int NotInitialized = -1002;
        /// <summary>A buffer is too small (e.g. a user buffer for a frame).</summary>
        public const int BufferTooSmall = -1016;
        /// <summary>A time-out expired.</summary>
        public const int Timeout = -1011;
        /// <summary>An image conversion or file format is not supported.</summary>
        public const int ImageNotSupported = -3004;
        /// <summary>A parameter of a library call is not valid.</summary>
        public const int InvalidParameter = -1009;
        /// <summary>An invalid argument was given to a node.</summary>
        public const int InvalidArgument = -2001;
        /// <summary>A value is outside the node's range.</summary>
        public const int OutOfRange = -2002;
        /// <summary>The node cannot be read or written in its access mode.</summary>
        public const int Access = -2006;

        /// <summary>Creates the exception with its error code.</summary>
        public NativeException(int code, string message)
            : base(message)
        {
            Code = code;
            Simulation.Log.Write(Simulation.Log.Error, Simulation.Log.Library, message);
        }

        /// <summary>The native error code.</summary>
        public int Code { get; }
    }
}
