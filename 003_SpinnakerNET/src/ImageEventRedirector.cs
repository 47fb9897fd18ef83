/*
 * Declares an ImagePtr* callback delegate and a 48-byte sequential struct whose only declared
 * field is one long.
 */
using System.Runtime.InteropServices;
using Spinnaker;

namespace SpinnakerNET
{
    internal unsafe delegate void OnImageEventDelegate(ImagePtr* image);

    [StructLayout(LayoutKind.Sequential, Size = 48)]
    internal struct ImageEventRedirector
    {
        long nativeStorage;
    }
}
