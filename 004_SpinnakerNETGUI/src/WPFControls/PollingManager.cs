using System;
using System.Windows.Forms;
using SpinnakerNET.GenApi;

namespace SpinnakerNET.GUI.WPFControls
{
    /// <summary>
    /// Polls the node map on a Windows Forms timer. Ticks run on the UI thread, so the handler runs
    /// on the thread that owns the controls.
    /// </summary>
    internal class PollingManager
    {
        /// <summary>
        /// the timer driving the polling
        /// </summary>
        private Timer _timer;

        /// <summary>
        /// flag indicating whether the polling has started
        /// </summary>
        private bool _pollingStarted;

        /// <summary>
        /// The nodemap (for polling)
        /// </summary>
        private INodeMap _nodeMap;

        /// <summary>
        /// the polling interval
        /// </summary>
        public int PollingFrequencyInMs
        {
            get { return (_timer.Interval); }
            // Setting an interval of zero or less throws ArgumentOutOfRangeException from the
            // Windows Forms timer.
            set { _timer.Interval = value; }
        }

        /// <summary>
        /// is the polling on?
        /// </summary>
        public bool PollingStarted
        {
            get { return _pollingStarted; }
            set { _pollingStarted = value; }
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="map">the node map to poll</param>
        public PollingManager(INodeMap map)
        {
            _nodeMap = map;
            _timer = new System.Windows.Forms.Timer();
            // The default poll period is one second.
            _timer.Interval = 1000;
            _timer.Tick += new EventHandler(timer_Tick);

        }
        /// <summary>
        /// the timer's tick event handler - where the polling happens
        /// </summary>
        /// <param name="sender">the timer</param>
        /// <param name="e">ignored</param>
        private void timer_Tick(object sender, EventArgs e)
        {
            // TryEnter skips a tick instead of blocking when a previous tick is still running, for
            // example through re-entrancy during a slow poll. Ticks are therefore dropped, not
            // queued.
            if (System.Threading.Monitor.TryEnter(this))
            {
                try
                {
                    if (_nodeMap != null)
                    {
                        if (_pollingStarted)
                        {
                            try
                            {
                                // The timer interval is passed as the elapsed time, so nodes are
                                // polled as if exactly one interval has passed, even after skipped
                                // ticks. Poll errors are swallowed so one failure does not stop
                                // the timer.
                                _nodeMap.Poll(_timer.Interval);
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
                finally
                {
                    // This is only reached after a successful TryEnter, so Exit always has a
                    // matching enter.
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        /// <summary>
        /// start polling
        /// </summary>
        public void StartPolling()
        {
            _pollingStarted = true;
            _timer.Start();
        }
        /// <summary>
        /// stop polling
        /// </summary>
        public void StopPolling()
        {
            // The flag is cleared as well as stopping the timer, so a tick already queued does not
            // poll.
            _pollingStarted = false;
            _timer.Stop();
        }
        /// <summary>
        /// changes the polling frequency
        /// </summary>
        /// <param name="frequency">the polling frequency in milliseconds</param>
        public void SetPollingFrequency(int frequency)
        {
            _timer.Interval = frequency;
        }
        /// <summary>
        /// gets the polling frequency
        /// </summary>
        /// <returns>the polling frequency in milliseconds</returns>
        public int GetPollingFrequency()
        {
            return (_timer.Interval);
        }
    }
}
