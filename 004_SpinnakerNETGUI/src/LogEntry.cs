/*
 * Holds one parsed log record (level, time, logger, component, message, exception text) for
 * display, and raises PropertyChanged when a property setter changes a value so bound views
 * refresh. Records come from three constructors: one takes values that are already typed, one
 * parses strings, and one parses a line that FileMonitor has split on tabs, plus the continuation
 * text gathered after it. The constructors assign fields directly, so they raise no change
 * notifications. When a level or timestamp will not parse, the record is still built: the level
 * keeps the enum's default value and the timestamp becomes DateTime.MinValue.
 */
using System;
using System.Linq;
using System.ComponentModel;
using log4net;

namespace SpinnakerNET.GUI
{
    public class LogEntry : INotifyPropertyChanged
    {
        private readonly ILog log = LogManager.GetLogger(typeof(FileMonitor));
        /// <summary>
        /// Raises PropertyChanged with the given name; each property setter calls this after
        /// storing its value.
        /// </summary>
        public void NotifyPropertyChanged(string propertyName)
        {

            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;

        #region VARS
        private ManagedLoggingLevel _logPriority;
        private DateTime _timeStamp;
        private string _logger;
        private string _component;
        private string _message;
        private string _exceptionMessage;
        #endregion

        public ManagedLoggingLevel LogPriority
        {
            get
            {
                return _logPriority;
            }
            set
            {
                _logPriority = value;
                NotifyPropertyChanged("LogPriority");
            }
        }

        public DateTime TimeStamp
        {
            get
            {
                return _timeStamp;
            }
            set
            {
                _timeStamp = value;
                NotifyPropertyChanged("TimeStamp");
            }
        }

        public string Logger
        {
            get
            {
                return _logger;
            }
            set
            {
                _logger = value;
                NotifyPropertyChanged("Logger");
            }
        }

        public string Component
        {
            get
            {
                return _component;
            }
            set
            {
                _component = value;
                NotifyPropertyChanged("Component");
            }
        }

        public string Message
        {
            get
            {

                return _message;
            }
            set
            {
                _message = value;
                NotifyPropertyChanged("Message");
            }
        }

        public string ExceptionMessage
        {
            get
            {
                // Null, empty or whitespace-only exception text reads as "None", but the field
                // keeps what was stored, so ToString still writes the raw value.
                if (string.IsNullOrWhiteSpace(_exceptionMessage))
                    return "None";
                else
                    return _exceptionMessage;
            }
            set
            {
                _exceptionMessage = value;
                NotifyPropertyChanged("ExceptionMessage");
            }
        }

        public LogEntry(ManagedLoggingLevel priority, DateTime timestamp, string loggerName, string component, string message, string exceptionMessage)
        {
            _logPriority = priority;
            _timeStamp = timestamp;
            _logger = loggerName;
            _message = message;
            _component = component;
            _exceptionMessage = exceptionMessage;
        }

        /// <summary>
        /// The constructor that takes all the values as strings and parses them to their respective data types
        /// </summary>
        public LogEntry(String priority, String timestamp, String loggerName, string component, string message, string exceptionMessage)
        {

            try
            {
                // Brackets are stripped so a field such as a bracketed level name matches an enum
                // member name for Enum.Parse, which is case-sensitive here.
                priority = priority.Replace("[", "");
                priority = priority.Replace("]", "");
                _logPriority = (ManagedLoggingLevel)Enum.Parse(typeof(ManagedLoggingLevel), priority);
            }
            catch (Exception e)
            {
                log.Warn("Unknown Timestamp Detected.", e);
            }
            try
            {
                // This overload expects a space after the comma before the milliseconds, as in
                // "2000-01-31 13:05:09, 123"; the tab-split overload expects no space.
                _timeStamp = DateTime.ParseExact(timestamp, "yyyy-MM-dd HH:mm:ss, fff", null);
            }
            catch (Exception e)
            {
                _timeStamp = DateTime.MinValue;
                log.Warn("Unknown Timestamp Detected.", e);
            }

            _logger = loggerName;
            _component = component;
            _message = message;
            _exceptionMessage = exceptionMessage;
        }

        /// <summary>
        /// input needs at least four elements (level, timestamp, component, message); fewer throws
        /// IndexOutOfRangeException before any field is set, and FileMonitor catches that and logs
        /// it. exceptionMessage carries the non-bracketed lines gathered after the header line.
        /// </summary>
        public LogEntry(string[] input, string logger, string exceptionMessage)
        {

            String first = input[0];
            String second = input[1];
            String third = input[2];
            // Only the message field is trimmed, which removes surrounding whitespace before the
            // null characters are stripped below.
            String fourth = input[3].Trim();

            try
            {
                first = first.Replace("[", "");
                first = first.Replace("]", "");
                _logPriority = (ManagedLoggingLevel)Enum.Parse(typeof(ManagedLoggingLevel), first);
            }
            catch (Exception e)
            {
                log.Warn("Unknown Timestamp Detected.", e);
            }
            try
            {
                // With a null provider the current culture is used. A string such as "2000-01-31
                // 13:05:09,123" parses, and anything else falls back to DateTime.MinValue.
                _timeStamp = DateTime.ParseExact(second, "yyyy-MM-dd HH:mm:ss,fff", null);
            }
            catch (Exception e)
            {
                _timeStamp = DateTime.MinValue;
                log.Warn("Unknown Timestamp Detected.", e);
            }
            _logger = logger;
            _component = third;

            // Null characters can sit in the text read from a shared file that is still being
            // written, so they are removed before the message is stored.
            if (fourth.Contains("\0"))
                fourth = fourth.Replace("\0", "");

            _message = fourth;
            _exceptionMessage = exceptionMessage;
        }

        public override string ToString()
        {
            string exceptionMsg = "";
            if (_exceptionMessage == "")
                exceptionMsg = "";
            else
                exceptionMsg = _exceptionMessage;

            // Fields are joined with tabs in a fixed order; the level uses its enum name, and the
            // timestamp uses the default DateTime format of the current culture.
            return this._logPriority.ToString() + "\t" +
                this._timeStamp.ToString() + "\t" +
                this._logger + "\t" +
                this._component + "\t" +
                this._message + "\t" +
                exceptionMsg;
        }
    }
}
