using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace SpinnakerNET.GUI
{
    /// <summary>
    /// Collection of Log Entries used to display within the data grid
    /// </summary>
    public class LogEntryCollection : ObservableCollection<LogEntry>
    {
        /// <summary>
        /// Function to add a range of new log entries at one time
        /// to limit the number of events triggered
        /// </summary>
        /// <param name="collection"></param>
        public void AddRange(IEnumerable<LogEntry> collection)
        {
            // Adding to Items directly raises no per-item events; the single Reset below makes
            // bound views reload everything once.
            foreach (var i in collection) Items.Add(i);
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }
    }
}
