/*
 * Keeps a rolling window of frame intervals in milliseconds and turns their mean into a
 * frames-per-second value. Either overload of UpdateFrameRate feeds one interval into
 * UpdateDisplayedFrameRate. The parameterless overload measures the gap since its previous call on
 * a stopwatch started in the constructor, and the other takes the gap from the caller.
 * GetFrameRate returns the last published value, which is recomputed during the first two seconds
 * and afterwards at most once every two seconds.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace SpinnakerNET.GUI
{
    /// <summary>
    /// a calss to handle framerate calculations
    /// </summary>
    internal class FrameRateCalculator
    {
        private int frameRateQueueCount = 0;
        private int m_maxNumberOfSamples = 10;
        /// <summary>
        /// Returned by GetFrameRate until the first non-zero interval total has been published.
        /// </summary>
        private double m_frameRate = 0.1;
        private Stopwatch m_frameRateStopwatch = new Stopwatch();
        private double m_time_now = 0;
        private double m_time_previous = 0;
        private double m_time_difference = 0;
        private Queue<double> frameRateQueue = new Queue<double>();
        private readonly Mutex _frameRateQueueMutex = new Mutex();
        private double m_last_framerate_update = 0;
        private double m_framerate_update_interval = 2 * 1000;

        /// <summary>
        /// generic constructor
        /// </summary>
        public FrameRateCalculator()
        {
            m_frameRateStopwatch.Start();
        }

        /// <summary>
        /// constructor with max number of samples for the average
        /// </summary>
        public FrameRateCalculator(int maxSamples)
        {
            m_maxNumberOfSamples = maxSamples;
            m_frameRateStopwatch.Start();
        }

        /// <summary>
        /// update the framerate, calculating in the local time
        /// </summary>
        public void UpdateFrameRate()
        {
            // First call only: the previous timestamp is set to now, so the first interval
            // enqueued is 0 ms.
            if (m_time_previous == 0)
            {
                m_time_previous = m_frameRateStopwatch.ElapsedMilliseconds;
            }

            m_time_now = m_frameRateStopwatch.ElapsedMilliseconds;
            m_time_difference = m_time_now - m_time_previous;
            m_time_previous = m_time_now;
            UpdateDisplayedFrameRate(m_time_difference);
        }

        /// <summary>
        /// update the displayed frame rate using the provided time
        /// </summary>
        public void UpdateFrameRate(double millisecondsSpan)
        {
            UpdateDisplayedFrameRate(millisecondsSpan);
        }

        /// <summary>
        /// return the frame rate
        /// </summary>
        public double GetFrameRate()
        {
            return m_frameRate;
        }

        internal double GetElapsedTimeInMilliseconds()
        {
            return m_frameRateStopwatch.Elapsed.TotalMilliseconds;
        }

        private void UpdateDisplayedFrameRate(double milliseconds)
        {
            _frameRateQueueMutex.WaitOne();
            frameRateQueue.Enqueue(milliseconds);
            // Drops the oldest intervals until at most m_maxNumberOfSamples remain; a limit of
            // zero or less empties the queue, leaving the published rate unchanged.
            while (frameRateQueue.Count > m_maxNumberOfSamples)
            {
                frameRateQueue.Dequeue();
            }
            frameRateQueueCount = frameRateQueue.Count;
            double total = 0.0;
            foreach (double framerate in frameRateQueue)
            {
                total = total + framerate;
            }
            _frameRateQueueMutex.ReleaseMutex();
            // Publishes while the stopwatch is under 2000 ms, and afterwards only when more than
            // 2000 ms have passed since the last publish.
            if (m_frameRateStopwatch.ElapsedMilliseconds < this.m_framerate_update_interval || m_frameRateStopwatch.ElapsedMilliseconds - m_last_framerate_update > m_framerate_update_interval)
            {
                if (frameRateQueueCount == 0 || total == 0)
                {
                    // avoid a divide by zero!
                }
                else
                {
                    // Mean interval to rate: ten samples totalling 500 ms give a 50 ms mean and
                    // 1000 / 50 = 20 frames per second.
                    m_frameRate = (1000) / (total / frameRateQueueCount);
                }
                m_last_framerate_update = m_frameRateStopwatch.ElapsedMilliseconds;
            }
        }
    }
}
