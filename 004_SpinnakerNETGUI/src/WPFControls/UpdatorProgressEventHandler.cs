/*
 * Marshals to a cdecl native callback that reports an action, an address and two percentages.
 */
using System.Runtime.InteropServices;

namespace SpinnakerNET.GUI.WPFControls
{
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate int UpdatorProgressEventHandler(string action, uint address, int globalPercent, int currentPercent);
}
