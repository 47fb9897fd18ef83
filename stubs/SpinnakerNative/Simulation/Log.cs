// Stand-in for the native library's logging: messages of the library and its transport layer at
// their levels, raised to the wrapper's logger.
using System;
using System.Threading;

namespace Spinnaker.Simulation
{
    /// <summary>One log message.</summary>
    public sealed class LogMessage
    {
        /// <summary>Level, numbered as SpinnakerNET.ManagedLoggingLevel (lower is more severe).</summary>
        public int Level { get; set; }
        /// <summary>Where it comes from: Log.Library or Log.TransportLayer.</summary>
        public string Category { get; set; }
        public string Text { get; set; }
        public DateTime Time { get; set; }
        public string ThreadName { get; set; }
    }

    /// <summary>
    /// The log of the stand-in library.
    /// </summary>
    public static class Log
    {
        public const int Error = 300, Info = 600, Debug = 700;
        public const string Library = "SpinnakerCallback", TransportLayer = "GenTLCallback";

        /// <summary>Every message the library writes.</summary>
        public static readonly EventSource<LogMessage> Messages = new EventSource<LogMessage>();

        public static void Write(int level, string category, string text)
        {
            Messages.Raise(new LogMessage
            {
                Level = level,
                Category = category,
                Text = text,
                Time = DateTime.Now,
                ThreadName = Thread.CurrentThread.Name ?? Thread.CurrentThread.ManagedThreadId.ToString(),
            });
        }
    }
}
