/*
 * Declares value types whose explicit Size matches a native C++ class, so managed code can point
 * to or embed them without knowing their fields. Each struct has one private field that covers
 * only its first bytes; the runtime pads the rest up to Size, and nothing here reads the field.
 * The three AVI option structs begin with an int field and are marked UnsafeValueType, which makes
 * the runtime add buffer-overrun checks around them.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Spinnaker
{
    /// <summary>
    /// Size must stay equal to the native class size, or copies and pointer arithmetic across the
    /// boundary go out of step.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 1032)]
    [NativeCppClass]
    [UnsafeValueType]
    internal struct MJPGOption
    {
        int _VTptr;
    }

    /// <summary>
    /// Unlike the other structs here, this one is public and marked as not CLS-compliant.
    /// </summary>
    [CLSCompliant(false)]
    [StructLayout(LayoutKind.Sequential, Size = 256)]
    [NativeCppClass]
    public struct Interface
    {
        long _data;
    }

    [StructLayout(LayoutKind.Sequential, Size = 56)]
    [NativeCppClass]
    internal struct InterfaceEvent
    {
        long _data;
    }

    [StructLayout(LayoutKind.Sequential, Size = 32)]
    [NativeCppClass]
    internal struct LoggingEvent
    {
        long _data;
    }

    [StructLayout(LayoutKind.Sequential, Size = 1040)]
    [NativeCppClass]
    [UnsafeValueType]
    internal struct H264Option
    {
        int _VTptr;
    }

    [StructLayout(LayoutKind.Sequential, Size = 32)]
    [NativeCppClass]
    internal struct DeviceEvent
    {
        long _data;
    }

    [StructLayout(LayoutKind.Sequential, Size = 1028)]
    [NativeCppClass]
    [UnsafeValueType]
    internal struct AVIOption
    {
        int _VTptr;
    }

    /// <summary>
    /// ManagedEvent keeps a pointer to this type in m_pNativeEvent.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    internal struct Event
    {
        long _data;
    }

    [StructLayout(LayoutKind.Sequential, Size = 32)]
    [NativeCppClass]
    internal struct IArrivalEvent
    {
        long _data;
    }

    [StructLayout(LayoutKind.Sequential, Size = 32)]
    [NativeCppClass]
    internal struct IDeviceEvent
    {
        long _data;
    }

    [StructLayout(LayoutKind.Sequential, Size = 32)]
    [NativeCppClass]
    internal struct IImageEvent
    {
        long _data;
    }

    [StructLayout(LayoutKind.Sequential, Size = 56)]
    [NativeCppClass]
    internal struct IInterfaceEvent
    {
        long _data;
    }

    [StructLayout(LayoutKind.Sequential, Size = 32)]
    [NativeCppClass]
    internal struct ILoggingEvent
    {
        long _data;
    }

    [StructLayout(LayoutKind.Sequential, Size = 32)]
    [NativeCppClass]
    internal struct IRemovalEvent
    {
        long _data;
    }

    [StructLayout(LayoutKind.Sequential, Size = 32)]
    [NativeCppClass]
    internal struct ImageEvent
    {
        long _data;
    }

    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    internal struct AVIRecorder
    {
        long _data;
    }
}
