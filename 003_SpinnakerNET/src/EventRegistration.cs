using System;
using Handles = Spinnaker.Handles;
using NativeEventHandler = Spinnaker.NativeEventHandler;

namespace SpinnakerNET
{
    /// <summary>
    /// Registers event handlers with the native event sources. A handler's native part remembers
    /// where it is registered, so that disposing the handler unregisters it everywhere.
    /// </summary>
    internal static unsafe class EventRegistration
    {
        internal static void Add<T>(ManagedEventHandler handler, Spinnaker.EventSource<T> source, Action<T> listener)
        {
            lock (handler)
            {
                if (handler.m_pNativeEvent == null)
                {
                    handler.m_pNativeEvent = Handles.New<Spinnaker.EventHandler>(new NativeEventHandler());
                }
                source.Subscribe(handler, listener);
                Handles.Get<NativeEventHandler>(handler.m_pNativeEvent).Registered(source);
            }
        }

        /// <summary>Takes the handler off one source; a handler that is not registered there is left alone.</summary>
        internal static void Remove(ManagedEventHandler handler, Spinnaker.IEventSource source)
        {
            lock (handler)
            {
                if (handler.m_pNativeEvent != null)
                {
                    Handles.Get<NativeEventHandler>(handler.m_pNativeEvent).Unregistered(source, handler);
                }
            }
        }

        /// <summary>Takes the handler off every source and frees its native part.</summary>
        internal static void RemoveAll(ManagedEventHandler handler)
        {
            lock (handler)
            {
                if (handler.m_pNativeEvent != null)
                {
                    Handles.Get<NativeEventHandler>(handler.m_pNativeEvent).UnregisterAll(handler);
                    Handles.Free(handler.m_pNativeEvent);
                    handler.m_pNativeEvent = null;
                }
            }
        }
    }
}
