namespace SpinnakerNET
{
    /// <summary>
    /// Receives the library's log messages; register it with
    /// ManagedSystem.RegisterLoggingEventHandler.
    /// </summary>
    public abstract class ManagedLoggingEventHandler
    {
        public ManagedLoggingEventHandler()
        {
        }

        /// <summary>Called for each message at or above the system's logging priority level.</summary>
        public virtual void OnLogEvent(ManagedLoggingEventData loggingEventData)
        {
        }
    }
}
