using System;
using System.Runtime.InteropServices;
using Spinnaker;

namespace SpinnakerNET
{
    public partial class ManagedInferenceBoundingBox
    {
        /// <summary>Frees a native bounding box allocated in unmanaged memory.</summary>
        private static unsafe void delete(InferenceBoundingBox* box)
        {
            Marshal.FreeHGlobal((IntPtr)box);
        }
    }

    public partial class ManagedInferenceBoundingBoxResult
    {
        /// <summary>Frees a native inference result allocated in unmanaged memory.</summary>
        private static unsafe void delete(InferenceBoundingBoxResult* result)
        {
            Marshal.FreeHGlobal((IntPtr)result);
        }
    }
}
