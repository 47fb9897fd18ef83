/*
 * Declares an opaque 80-byte value type laid out to match a native string object. Copying and
 * destroying it are not done in managed code but passed by pointer to Module1. A nested 8-byte
 * character type is declared alongside it.
 */
using System;
using System.Runtime.InteropServices;

namespace Spinnaker.GenICam
{
    /// <summary>
    /// A gcstring. 
    /// </summary>
    /// 
    /// <seealso cref="SpinnakerNET.GenICam.GCString" />
    /// <seealso cref="SpinnakerNET.GenICam.GCStringMaxLength" />
    /// 
    /// <seealso cref="Spinnaker.GenICam.GCString" />
    /// <seealso cref="Spinnaker.GenICam.GCStringMaxLength" />
    /// 
    [StructLayout(LayoutKind.Sequential, Size = 80), System.Runtime.CompilerServices.NativeCppClass]
    [System.Runtime.CompilerServices.UnsafeValueType]
    struct gcstring 
    {
        /// <summary>
        /// This is the only declared field. The Size = 80 attribute, not this field, sets the
        /// struct's full footprint, so the remaining bytes have no managed field.
        /// </summary>
        private long data;

        /// <summary>
        /// Both operands are passed as pointers, so callers must supply the addresses of
        /// native-layout instances. The copy itself is done by Module1.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        unsafe public static void op_Assign(gcstring* pDst, gcstring* pSrc)
        {
            Module1.AssignGCString(pDst, pSrc);
        }

        /// <summary>
        /// This is the destruction hook, taking a pointer to the instance. All cleanup is left to
        /// Module1.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        unsafe public static void op_Delete(gcstring* pThis)
        {
            Module1.DestroyGCString(pThis);
        }

        /// <summary>
        /// A gcwchar.
        /// </summary>
        /// 
        /// <seealso cref="SpinnakerNET.GenICam.GCString" />
        /// <seealso cref="SpinnakerNET.GenICam.GCStringMaxLength" />
        /// 
        /// <seealso cref="SpinnakerNET.GenICam.GCString" />
        /// <seealso cref="Spinnaker.GenICam.GCString" />
        /// <seealso cref="Spinnaker.GenICam.GCStringMaxLength" />
        /// 
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        [CLSCompliant(false), System.Runtime.CompilerServices.NativeCppClass]
        public struct gcwchar
        {
            /// <summary>
            /// This single 8-byte field fills the whole struct declared with Size = 8.
            /// </summary>
            private long value;
        }
    }
}
