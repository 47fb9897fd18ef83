/*
 * Marshals to a cdecl native callback that takes a message string and returns int.
 */
using System.Runtime.InteropServices;

namespace SpinnakerNET.GUI.WPFControls
{
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate int UpdatorMessageEventHandler(string message);
}
