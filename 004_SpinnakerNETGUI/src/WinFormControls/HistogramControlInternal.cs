using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SpinnakerNET.GUI.WinFormControls
{
    /// <summary>
    /// Draws the histogram of the displayed camera image: grey for mono images, red, green and
    /// blue for colour ones.
    /// </summary>
    internal class HistogramControlInternal : UserControl
    {
        private static readonly Color[] ChannelColors = { Color.Black, Color.Red, Color.Green, Color.Blue };
        private int[][] _histograms = new int[0][];

        public HistogramControlInternal()
        {
            DoubleBuffered = true;
            BackColor = Color.White;
        }

        /// <summary>
        /// Works out the histogram of the raw image (a grey channel for mono formats, red, green
        /// and blue for the others) and redraws; it may be called from any thread.
        /// </summary>
        public void UpdateCameraImage(IManagedImage rawImage, Bitmap displayedImage)
        {
            if (rawImage == null)
            {
                return;
            }
            ManagedImageStatistics statistics = new ManagedImageStatistics();
            rawImage.CalculateStatistics(statistics);
            StatisticsChannel[] channels = rawImage.PixelFormatName.StartsWith("Mono")
                ? new[] { StatisticsChannel.Grey }
                : new[] { StatisticsChannel.Red, StatisticsChannel.Green, StatisticsChannel.Blue };
            int[][] histograms = channels.Select(channel =>
            {
                uint min = 0, max = 0;
                statistics.GetRange(channel, ref min, ref max);
                int[] histogram = new int[max + 1];
                statistics.GetHistogram(channel, histogram);
                return histogram;
            }).ToArray();
            statistics.Dispose();
            if (IsHandleCreated)
            {
                BeginInvoke(new Action(() =>
                {
                    _histograms = histograms;
                    Invalidate();
                }));
            }
        }

        /// <summary>Forgets the last histogram.</summary>
        public void Cleanup()
        {
            _histograms = new int[0][];
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            for (int c = 0; c < _histograms.Length; c++)
            {
                int[] histogram = _histograms[c];
                int highest = Math.Max(1, histogram.Max());
                using (Pen pen = new Pen(_histograms.Length == 1 ? ChannelColors[0] : ChannelColors[c + 1]))
                {
                    for (int v = 0; v < histogram.Length; v++)
                    {
                        float x = (float)v * (Width - 1) / Math.Max(1, histogram.Length - 1);
                        e.Graphics.DrawLine(pen, x, Height - 1, x, Height - 1 - (float)histogram[v] * (Height - 1) / highest);
                    }
                }
            }
        }
    }
}
