/*
 * Declares a public log callback taking ManagedLoggingEventData, an internal LoggingEventDataPtr*
 * delegate, and a public 48-byte struct marked not CLS-compliant.
 */
using System;
using System.Runtime.InteropServices;

using Spinnaker;

namespace SpinnakerNET
{
    public delegate void ManagedLogEventCallback(ManagedLoggingEventData logEvent);

    internal unsafe delegate void OnLoggingEventDelegate(LoggingEventDataPtr* loggingEvent);

    [CLSCompliant(false)]
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    public struct LoggingEventRedirector
    {
        long nativeStorage;
    }
}
