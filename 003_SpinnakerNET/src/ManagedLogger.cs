using System;
using System.Collections.Generic;

namespace SpinnakerNET
{
    // Singleton: Single copy of managed logger accessible everywhere through
    // Instance field
    internal class ManagedLogger
    {
        // Read-only singleton instance
        private static readonly ManagedLogger m_instance = new ManagedLogger();

        /// <summary>
        /// The list is not synchronized. Registering or unregistering while DoCallback runs on
        /// another thread, or from inside a handler, can make the foreach throw.
        /// </summary>
        private List<ManagedLoggingEventHandler> m_callbackList;
        private ManagedLoggingLevel m_level;
        public static ManagedLogger Instance
        {
            get { return m_instance; }
        }

        /// <summary>
        /// Registers an event handler for ManagedLoggingEventHandler event.
        /// </summary>
        public void RegisterLoggingEventHandler(ManagedLoggingEventHandler loggingEventHandler)
        {
            SpinnakerException ex = null;
            if (loggingEventHandler == null)
            {
                ex = new SpinnakerException("ManagedLoggingEventHandler object is NULL");
                throw ex;
            }

            // Contains blocks duplicate entries, so each handler receives every event only once.
            if (!m_callbackList.Contains(loggingEventHandler))
            {
                m_callbackList.Add(loggingEventHandler);
            }
        }

        /// <summary>
        /// Unregister all event handlers for Managed Logging event
        /// </summary>
        public void UnregisterLoggingEventHandler()
        {
            // This removes every handler. The logging level set before is kept.
            m_callbackList.Clear();
        }

        /// <summary>
        /// Unregister a particular event handler for Managed Logging event
        /// </summary>
        /// <param name="loggingEventHandler">
        /// Logging event handler function responding to ManagedLoggingEventHandler event of ManagedLoggingEventData type
        /// </param>
        public void UnregisterLoggingEventHandler(ManagedLoggingEventHandler loggingEventHandler)
        {
            SpinnakerException ex = null;
            if (loggingEventHandler == null)
            {
                ex = new SpinnakerException("ManagedLoggingEventHandler object is NULL");
                throw ex;
            }

            // Removing a handler that was never registered does nothing; only a null handler
            // throws.
            if (m_callbackList.Contains(loggingEventHandler))
            {
                m_callbackList.Remove(loggingEventHandler);
            }
        }

        public void SetLoggingCallbackPriority(ManagedLoggingLevel level)
        {
            // The level is only stored here. DoCallback does not check it, so filtering by level
            // has to happen elsewhere.
            m_level = level;
        }

        public ManagedLoggingLevel GetLoggingCallbackPriority()
        {
            return m_level;
        }

        // Need to define explicit copy constructor as we defined a non-default constructor
        // The copy constructor has to have the dummy parameter
        private ManagedLogger(ManagedLogger dummy)
        {
            // This constructor is never called, and any call to it throws.
            throw new System.InvalidOperationException("singleton cannot be copy-constructed");
        }

        // Private constructor.non-default 
        // No other object may instantiate the object
        private ManagedLogger()
        {
            m_callbackList = new List<ManagedLoggingEventHandler>();
            m_level = ManagedLoggingLevel.LOG_LEVEL_DEBUG;
        }

        /// <summary>
        /// Handlers run one after another in registration order. An exception in one handler stops
        /// the rest for that event and passes up to the caller.
        /// </summary>
        internal void DoCallback(ManagedLoggingEventData loggingEvent)
        {
            ManagedLoggingEventHandler handler = null;
            // With no handlers registered, the event is dropped silently.
            if (m_callbackList.Count == 0)
            {
                return;
            }

            foreach (ManagedLoggingEventHandler item in m_callbackList)
            {
                handler = item;
                handler.OnLogEvent(loggingEvent);
            }
        }
    }
}
