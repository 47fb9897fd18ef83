/*
 * Declares an ImageList* callback delegate and a 48-byte struct; its single long field covers 8
 * bytes, and Size reserves the rest.
 */
using System.Runtime.InteropServices;
using Spinnaker;

namespace SpinnakerNET
{
    internal unsafe delegate void OnImageListEventDelegate(ImageList* imageList);

    [StructLayout(LayoutKind.Sequential, Size = 48)]
    internal struct ImageListEventRedirector
    {
        long nativeStorage;
    }
}
