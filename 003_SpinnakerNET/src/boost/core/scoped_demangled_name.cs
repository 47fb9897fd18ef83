/*
 * Opaque eight-byte value type sized to match a native C++ class.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace boost.core
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct scoped_demangled_name
    {
        long _len;
    }
}
