// Stand-in for the native image statistics: range, value range, distinct values, mean and
// histogram of each statistics channel, computed from an image's pixels.
using System;
using System.Linq;

namespace Spinnaker
{
    /// <summary>Pointer target of the wrapper's statistics field; the pointer names a NativeImageStatistics.</summary>
    public struct ImageStatistics { }

    /// <summary>Statistics channels, numbered as SpinnakerNET.StatisticsChannel.</summary>
    public enum StatisticsChannel { Grey, Red, Green, Blue, Hue, Saturation, Lightness }

    /// <summary>
    /// The statistics of one image, per channel.
    /// </summary>
    public sealed class NativeImageStatistics
    {
        private const int Channels = 7;
        private readonly int[][] m_histograms = new int[Channels][];
        private readonly uint[] m_rangeMax = new uint[Channels];

        /// <summary>Statistics of no pixels until Calculate runs.</summary>
        public NativeImageStatistics()
        {
            for (int c = 0; c < Channels; c++)
                m_histograms[c] = new int[1];
        }

        /// <summary>Works out the statistics of every channel of the image.</summary>
        public void Calculate(NativeImage image)
        {
            // Grey and colour channels keep the format's bit depth; hue, saturation and lightness
            // are 8-bit.
            int shift = PixelFormats.BytesPerChannel(image.PixelFormat) == 2 ? 0 : 8;
            for (int c = 0; c < Channels; c++)
            {
                m_rangeMax[c] = c <= 3 ? 65535u >> shift : 255u;
                m_histograms[c] = new int[m_rangeMax[c] + 1];
            }
            var rgb = new int[3];
            bool grey = PixelFormats.Channels(image.PixelFormat) == 1 && !PixelFormats.IsBayer(image.PixelFormat);
            for (int y = 0; y < image.Height; y++)
                for (int x = 0; x < image.Width; x++)
                {
                    ImageConverter.ReadRgb16(image, x, y, true, rgb);
                    int greyValue = grey ? rgb[0] : (299 * rgb[0] + 587 * rgb[1] + 114 * rgb[2] + 500) / 1000;
                    m_histograms[0][greyValue >> shift]++;
                    for (int c = 0; c < 3; c++)
                        m_histograms[c + 1][rgb[c] >> shift]++;
                    double r = rgb[0] / 65535.0, g = rgb[1] / 65535.0, b = rgb[2] / 65535.0;
                    double max = Math.Max(r, Math.Max(g, b)), min = Math.Min(r, Math.Min(g, b)), lightness = (max + min) / 2;
                    double delta = max - min;
                    double saturation = delta == 0 ? 0 : delta / (1 - Math.Abs(2 * lightness - 1));
                    double hue = delta == 0 ? 0 : max == r ? 60 * (((g - b) / delta + 6) % 6) : max == g ? 60 * ((b - r) / delta + 2) : 60 * ((r - g) / delta + 4);
                    m_histograms[4][(int)Math.Round(hue / 360 * 255)]++;
                    m_histograms[5][(int)Math.Round(Math.Min(saturation, 1) * 255)]++;
                    m_histograms[6][(int)Math.Round(lightness * 255)]++;
                }
        }

        public void GetRange(int channel, out uint min, out uint max)
        {
            min = 0;
            max = m_rangeMax[channel];
        }

        /// <summary>The smallest and largest value present.</summary>
        public void GetPixelValueRange(int channel, out uint min, out uint max)
        {
            int[] histogram = m_histograms[channel];
            int first = Array.FindIndex(histogram, n => n > 0);
            min = (uint)Math.Max(first, 0);
            max = (uint)Math.Max(Array.FindLastIndex(histogram, n => n > 0), 0);
        }

        /// <summary>How many distinct values are present.</summary>
        public uint GetNumPixelValues(int channel) => (uint)m_histograms[channel].Count(n => n > 0);

        public float GetMean(int channel)
        {
            int[] histogram = m_histograms[channel];
            long count = histogram.Sum(n => (long)n);
            double sum = 0;
            for (int v = 0; v < histogram.Length; v++)
                sum += (double)v * histogram[v];
            return count == 0 ? 0 : (float)(sum / count);
        }

        /// <summary>Copies the histogram into the caller's array, as far as it reaches.</summary>
        public void GetHistogram(int channel, int[] histogram)
        {
            Array.Copy(m_histograms[channel], histogram, Math.Min(histogram.Length, m_histograms[channel].Length));
        }
    }
}
