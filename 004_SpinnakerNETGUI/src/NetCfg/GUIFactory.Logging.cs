using System.Collections.Generic;
using log4net;
using log4net.Core;
using log4net.Repository.Hierarchy;

namespace SpinnakerNET.GUI
{
    public sealed partial class GUIFactory
    {
        /// <summary>
        /// Adds a handler of the GUI's own log events. The first handler makes this factory an
        /// appender of the log4net root, so that every GUI logger reaches it.
        /// </summary>
        public void RegisterLoggingEventHandler(ManagedLoggingEventHandler handler)
        {
            if (null == handler)
            {
                throw new SpinnakerException("Handler is null");
            }
            if (_loggingHandlers == null)
            {
                _loggingHandlers = new List<ManagedLoggingEventHandler>();
            }
            if (!_loggingHandlers.Contains(handler))
            {
                _loggingHandlers.Add(handler);
            }
            if (!_appenderRegistered)
            {
                Hierarchy hierarchy = (Hierarchy)LogManager.GetRepository();
                hierarchy.Root.AddAppender(this);
                hierarchy.Configured = true;
                _appenderRegistered = true;
            }
        }

        /// <summary>Sets the least severe level passed to the handlers (the inverse of GetLoggingEventPriority).</summary>
        public void SetLoggingEventPriority(ManagedLoggingLevel level)
        {
            switch (level)
            {
                case ManagedLoggingLevel.LOG_LEVEL_OFF: _level = Level.Off; break;
                case ManagedLoggingLevel.LOG_LEVEL_FATAL: _level = Level.Fatal; break;
                case ManagedLoggingLevel.LOG_LEVEL_ALERT: _level = Level.Alert; break;
                case ManagedLoggingLevel.LOG_LEVEL_CRIT: _level = Level.Critical; break;
                case ManagedLoggingLevel.LOG_LEVEL_ERROR: _level = Level.Error; break;
                case ManagedLoggingLevel.LOG_LEVEL_WARN: _level = Level.Warn; break;
                case ManagedLoggingLevel.LOG_LEVEL_NOTICE: _level = Level.Notice; break;
                case ManagedLoggingLevel.LOG_LEVEL_INFO: _level = Level.Info; break;
                case ManagedLoggingLevel.LOG_LEVEL_DEBUG: _level = Level.Debug; break;
                default: _level = Level.All; break;
            }
        }

        /// <summary>Closes the appender; it holds nothing to release.</summary>
        public void Close()
        {
        }
    }
}
