// Stand-in for the native library's object pointers: a pointer handed to the wrapper carries a
// GCHandle to the stand-in object; the wrapper stores it and hands it back, never dereferencing it.
using System;
using System.Runtime.InteropServices;

namespace Spinnaker
{
    /// <summary>
    /// Pointers that name stand-in objects.
    /// </summary>
    public static unsafe class Handles
    {
        /// <summary>A new pointer of type T* that names the object.</summary>
        public static T* New<T>(object target) where T : unmanaged
        {
            return (T*)GCHandle.ToIntPtr(GCHandle.Alloc(target));
        }

        /// <summary>The object that a pointer names.</summary>
        public static T Get<T>(void* pointer) where T : class
        {
            return (T)GCHandle.FromIntPtr((IntPtr)pointer).Target;
        }

        /// <summary>Ends a pointer; the object lives on while others hold it.</summary>
        public static void Free(void* pointer)
        {
            GCHandle.FromIntPtr((IntPtr)pointer).Free();
        }
    }
}
