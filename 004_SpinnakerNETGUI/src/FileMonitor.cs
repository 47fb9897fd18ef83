using System;
using System.Linq;
using System.IO;
using System.ComponentModel;
using System.Threading;
using log4net;

namespace SpinnakerNET.GUI
{
    /// <summary>
    /// Class used to monitor a log file being written to
    /// Triggers a read event when new data is written
    /// Message is passed to subscribes as a LogEntry
    /// </summary>
    internal class FileMonitor
    {
        #region VARS{
        /// <summary>
        /// Worker that tails a log file and raises OnFileRead once for each entry it assembles.
        /// </summary>
        private readonly ILog log = LogManager.GetLogger(typeof(FileMonitor));
        private string _logger = "";
        private string _path = "";
        private BackgroundWorker _worker;
        private bool _keepAlive;
        private Mutex _mutex;

        /// <summary>
        /// Pause verable to halt monitoring
        /// </summary>
        private bool _pause;
        private AutoResetEvent _pauseEvent;
        #endregion


        /// <summary>
        /// Path to the file being monitored
        /// </summary>
        public string FilePath
        {
            get { return _path; }
            set
            {
                _path = value;
            }
        }

        /// <summary>
        /// Name of the file without the file path or extension
        /// </summary>
        public string FileName
        {
            get { return Path.GetFileName(_path); }
        }

        public string Logger
        {
            get { return _logger; }
            set
            {
                _logger = value;
            }
        }


        /// <summary>
        /// Constructor
        /// </summary>
        public FileMonitor()
        {

        }


        /// <summary>
        /// Starts monitoring the absolute file path
        /// </summary>
        /// <param name="path">Absolute path to file</param>
        public void StartFileMonitoring(string path = "", string logger = "")
        {
            // Either a path argument or an already set FilePath is needed; a path set earlier wins
            // over the argument.
            if(string.IsNullOrEmpty(path) && string.IsNullOrEmpty(FilePath))
                throw new System.InvalidOperationException("File path can not be empty or null");

            _mutex = new Mutex();
            _pause = false;
            _pauseEvent = new AutoResetEvent(false);

            if (_path == "")
                _path = path;

            if (logger != "")
                _logger = logger;
            else
            {
                if (_logger == "")
                    _logger = FileName.Split('.')[0].ToUpper();
            }

            _keepAlive = true;
            _worker = new BackgroundWorker();
            _worker.WorkerReportsProgress = true;
            _worker.WorkerSupportsCancellation = true;
            _worker.ProgressChanged += _worker_ProgressChanged;
            _worker.DoWork += DoLoopedMonitoring;
            // Progress reports are raised on the thread that called RunWorkerAsync, normally the
            // UI thread, so OnFileRead subscribers run there.
            _worker.RunWorkerAsync();

        }

        /// <summary>
        /// Sets file monitoring off or on / pause or play
        /// </summary>
        /// <param name="pause"></param>
        public void SetMonitoringStatus(bool pause)
        {
            // Pausing only takes effect inside the idle wait at end of file; lines already
            // available are still read first.
            if (pause)
            {
                _pauseEvent.Reset();
                _pause = true;
            }
            else
            {
                _pause = false;
                _pauseEvent.Set();
            }


        }

        /// <summary>
        /// Loops until _keepAlive is set to false
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DoLoopedMonitoring(Object sender, DoWorkEventArgs e)
        {
            string fileData = "";
            string temp = "";
            string[] vals = null;
            string[] carryOver = null;
            bool carryOverFlag = false;


            BackgroundWorker worker = (BackgroundWorker)sender;
            // FileShare.ReadWrite lets the file be opened while another writer still appends to
            // it.
            using (FileStream StreamReader = new FileStream(_path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {


                using (StreamReader sr = new StreamReader(StreamReader))
                {
                    while (_keepAlive)
                    {

                        // First drains everything already in the file, then waits for and handles
                        // appended lines one at a time.
                        while (!sr.EndOfStream)
                        {

                            temp = sr.ReadLine();
                            vals = temp.Split('\t');
                            //see if the value we've read is a logpriority because these will tell us when the LogEntry ends
                            if (vals[0].Contains("[") || vals[0].Contains("]"))
                            {

                                // On the first header nothing is pending yet, so it is only
                                // stored.
                                if (!carryOverFlag)
                                {
                                    carryOver = vals;
                                    carryOverFlag = true;
                                }
                                else
                                {
                                    try
                                    {
                                        LogEntry l = new LogEntry(carryOver, _logger, fileData);
                                        worker.ReportProgress(50, l);
                                    }
                                    catch (Exception ex)
                                    {
                                        log.Error("Problem creating log message.", ex);
                                    }
                                    carryOver = vals;
                                    fileData = "";
                                    carryOverFlag = true;
                                }
                            }
                            else
                            {
                                fileData += temp + "\n";

                                //see if we've reached the last line in the file
                                if (sr.Peek() == -1)
                                {
                                    try
                                    {
                                        LogEntry l = new LogEntry(carryOver, _logger, fileData);
                                        worker.ReportProgress(50, l);
                                    }
                                    catch (Exception ex)
                                    {
                                        log.Error("Problem creating log message.", ex);
                                    }
                                    fileData = "";
                                    carryOverFlag = false;
                                }

                            }
                        }


                        //while there aren't any new elements to be analyized simply loop here
                        while (sr.EndOfStream)
                        {
                            // At end of file a pending header is sent once so the last entry shows
                            // without waiting for the next header; the flag stops it being sent
                            // again.
                            if (carryOverFlag)
                            {

                                // A header line with fewer than four tab-separated fields makes
                                // LogEntry throw; here that entry is dropped without logging.
                                try
                                {
                                    LogEntry l = new LogEntry(carryOver, _logger, fileData);
                                    worker.ReportProgress(50, l);
                                }
                                catch
                                {

                                }
                                fileData = "";
                                carryOverFlag = false;
                            }
                            // Polls every 100 ms for appended data.
                            Thread.Sleep(100);

                            //pause thread until monitoring is resumed
                            if (_pause)
                            {
                                //wait for auto event to be set before preceeding to process events
                                _pauseEvent.WaitOne();
                            }

                        }

                        // Runs once after the idle wait returns; if _keepAlive is still true the
                        // outer loop then drains any further lines.
                        temp = sr.ReadLine();
                        vals = temp.Split('\t');
                        //see if the value we've read is a logpriority because these will tell us when the LogEntry ends
                        if (vals[0].Contains("[") || vals[0].Contains("]"))
                        {

                            if (!carryOverFlag)
                            {
                                carryOver = vals;
                                carryOverFlag = true;
                            }
                            else
                            {
                                try
                                {
                                    LogEntry l = new LogEntry(carryOver, _logger, fileData);
                                    worker.ReportProgress(50, l);
                                }
                                catch (Exception ex)
                                {
                                    log.Error("Problem creating log message.", ex);
                                }
                                fileData = "";
                                carryOver = vals;
                                carryOverFlag = true;
                            }
                        }
                        else
                        {
                            fileData += temp + "\n";

                            //see if we've reached the last line in the file
                            if (sr.Peek() == -1)
                            {
                                try
                                {
                                    LogEntry l = new LogEntry(carryOver, _logger, fileData);
                                    worker.ReportProgress(50, l);
                                }
                                catch (Exception ex)
                                {
                                    log.Error("Problem creating log message.", ex);
                                }
                                fileData = "";
                                carryOverFlag = false;
                            }

                        }
                    }//keep alive loop

                }
            }


        }

        /// <summary>
        /// Callback for when the background worker as a new value to report
        /// That value is a LogEntry based on file changes reported
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {

            // Serializes subscriber calls so one entry is handled before the next.
            _mutex.WaitOne();
            LogEntry newEntry = (LogEntry)e.UserState;

            if (OnFileRead != null)
            {
                FileReadEventArgs args = new FileMonitor.FileReadEventArgs();
                args.NewEntry = newEntry;
                OnFileRead(this, args);
            }
            _mutex.ReleaseMutex();
        }


        #region EVENTS
        public class FileReadEventArgs : EventArgs
        {
            public LogEntry NewEntry;
        }
        /// <summary>
        /// Method handler for new file read event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public delegate void OnReadHandler(object sender, FileReadEventArgs e);

        public event OnReadHandler OnFileRead;



        #endregion

    }

}
