/*
 * Declares arrival and removal delegates taking an InterfacePtr*, and a 104-byte sequential
 * struct, larger than the 48-byte image and logging redirectors.
 */
using System.Runtime.InteropServices;
using Spinnaker;


namespace SpinnakerNET
{
    internal unsafe delegate void OnInterfaceArrivalDelegate(InterfacePtr* arg0);
    
    internal unsafe delegate void OnInterfaceRemovalDelegate(InterfacePtr* arg0);

    [StructLayout(LayoutKind.Sequential, Size = 104)]
    internal struct InterfaceEventRedirector
    {   
        long nativeStorage;
    }
}
