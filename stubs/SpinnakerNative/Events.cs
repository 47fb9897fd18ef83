// Stand-in for the native library's event plumbing: the sources that raise device, image,
// arrival/removal and log events, and the native event handler object that remembers where a
// wrapper's handler is registered.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Spinnaker
{
    /// <summary>Pointer target of the wrapper's event handler field; the pointer names a NativeEventHandler.</summary>
    public struct EventHandler { }

    /// <summary>Something a listener can be taken off.</summary>
    public interface IEventSource
    {
        void Unsubscribe(object key);
    }

    /// <summary>
    /// Listeners of one kind of event, each under a key (the wrapper's handler object).
    /// </summary>
    public sealed class EventSource<T> : IEventSource
    {
        private readonly Dictionary<object, Action<T>> m_listeners = new Dictionary<object, Action<T>>();

        /// <summary>Adds the listener under the key, replacing an earlier one.</summary>
        public void Subscribe(object key, Action<T> listener)
        {
            lock (m_listeners)
                m_listeners[key] = listener;
        }

        public void Unsubscribe(object key)
        {
            lock (m_listeners)
                m_listeners.Remove(key);
        }

        /// <summary>True while a listener is subscribed.</summary>
        public bool HasListeners
        {
            get { lock (m_listeners) return m_listeners.Count > 0; }
        }

        /// <summary>Calls every listener; one that fails is logged and the others still run.</summary>
        public void Raise(T argument)
        {
            Action<T>[] listeners;
            lock (m_listeners)
                listeners = m_listeners.Values.ToArray();
            foreach (Action<T> listener in listeners)
            {
                try
                {
                    listener(argument);
                }
                catch (Exception e)
                {
                    Simulation.Log.Write(Simulation.Log.Error, Simulation.Log.Library, "An event handler failed: " + e.Message);
                }
            }
        }
    }

    /// <summary>
    /// The native side of a wrapper's event handler: the sources it is registered with.
    /// </summary>
    public sealed class NativeEventHandler
    {
        private readonly HashSet<IEventSource> m_sources = new HashSet<IEventSource>();

        public void Registered(IEventSource source)
        {
            lock (m_sources)
                m_sources.Add(source);
        }

        public void Unregistered(IEventSource source, object key)
        {
            source.Unsubscribe(key);
            lock (m_sources)
                m_sources.Remove(source);
        }

        /// <summary>Takes the handler (under its key) off every source it is registered with.</summary>
        public void UnregisterAll(object key)
        {
            lock (m_sources)
            {
                foreach (IEventSource source in m_sources)
                    source.Unsubscribe(key);
                m_sources.Clear();
            }
        }
    }
}
