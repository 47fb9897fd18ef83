using System;
using System.Diagnostics;

namespace SpinnakerNET
{
    /// <summary>
    /// One log message.
    /// </summary>
    public class ManagedLoggingEventData
    {
        private readonly StackTrace m_stackTrace;
        private readonly string m_domain;

        /// <summary>
        /// Creates a message.
        /// </summary>
        /// <param name="message">The text.</param>
        /// <param name="logger">Who logged it (e.g. SpinnakerCallback for the library).</param>
        /// <param name="level">Its level.</param>
        /// <param name="timestamp">When it was logged.</param>
        /// <param name="loggerName">The component that logged it.</param>
        /// <param name="trace">Where it was logged, or null.</param>
        /// <param name="domain">The application domain, or null.</param>
        /// <param name="ex">The exception it reports, or null.</param>
        public ManagedLoggingEventData(string message, string logger, ManagedLoggingLevel level, DateTime timestamp, string loggerName,
            StackTrace trace, string domain, Exception ex)
        {
            Message = message;
            Logger = logger;
            Level = level;
            Timestamp = timestamp;
            TheadName = loggerName;
            m_stackTrace = trace;
            m_domain = domain;
            ExceptionObject = ex;
        }

        public string Message { get; }

        public string Logger { get; }

        public ManagedLoggingLevel Level { get; }

        public DateTime Timestamp { get; }

        /// <summary>The component that logged the message.</summary>
        public string TheadName { get; }

        public Exception ExceptionObject { get; }
    }
}
