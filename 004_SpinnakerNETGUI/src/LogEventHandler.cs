using System;
using log4net;

namespace SpinnakerNET.GUI
{
    /// <summary>
    /// Subscriber class for receiving log events
    /// Each new event is passed to OnLogEvent handler
    /// </summary>
    internal class LogEventHandler : ManagedLoggingEventHandler
    {
        private readonly ILog log = LogManager.GetLogger(typeof(LogEventHandler));

        ///<summary>
        ///Event arguments for new log events
        ///</summary>
        public class LogEventArgs : EventArgs
        {
            public LogEntry NewEntry;
            public ManagedLoggingEventData LogEvent;
        }

        /// <summary>
        /// Method handler for new log event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public delegate void OnReadHandler(object sender, LogEventArgs e);
        public event OnReadHandler OnNewLogReceived;


        /// <summary>
        /// Construstor
        /// </summary>
        public LogEventHandler()
        {

        }

        /// <summary>
        /// Callback triggered when a new event is logged
        /// </summary>
        /// <param name="loggingEvent"></param>
        public override void OnLogEvent(ManagedLoggingEventData loggingEvent)
        {

            // With no subscriber no entry is built, so events logged then are not kept.
            if (OnNewLogReceived != null)
            {
                // The thread name fills the Component field, and an absent exception becomes "",
                // which ExceptionMessage shows as "None".
                LogEntry newEntry = new LogEntry(
                    loggingEvent.Level,
                    loggingEvent.Timestamp,
                    loggingEvent.Logger,
                    loggingEvent.TheadName,
                    loggingEvent.Message,
                    loggingEvent.ExceptionObject == null ? "" : loggingEvent.ExceptionObject.Message
                );

                LogEventArgs args = new LogEventArgs();
                args.LogEvent = loggingEvent;
                args.NewEntry = newEntry;

                OnNewLogReceived(this, args);
            }
        }
    }
}
