using Handles = Spinnaker.Handles;
using NativeImageStatistics = Spinnaker.NativeImageStatistics;

namespace SpinnakerNET
{
    public partial class ManagedImageStatistics
    {
        /// <summary>
        /// Creates empty statistics; IManagedImage.CalculateStatistics fills them.
        /// </summary>
        public unsafe ManagedImageStatistics()
        {
            m_pImageStats = Handles.New<Spinnaker.ImageStatistics>(new NativeImageStatistics());
        }

        internal unsafe NativeImageStatistics Native
        {
            get { return Handles.Get<NativeImageStatistics>(m_pImageStats); }
        }

        /// <summary>The range of values the channel can take.</summary>
        public void GetRange(StatisticsChannel channel, ref uint min, ref uint max)
        {
            Native.GetRange((int)channel, out min, out max);
        }

        /// <summary>The smallest and largest value present in the channel.</summary>
        public void GetPixelValueRange(StatisticsChannel channel, ref uint min, ref uint max)
        {
            Native.GetPixelValueRange((int)channel, out min, out max);
        }

        /// <summary>How many distinct values the channel holds.</summary>
        public void GetNumPixelValues(StatisticsChannel channel, ref uint numPixelValues)
        {
            numPixelValues = Native.GetNumPixelValues((int)channel);
        }

        public void GetMean(StatisticsChannel channel, ref float mean)
        {
            mean = Native.GetMean((int)channel);
        }

        /// <summary>Copies the channel's histogram into the array, as far as it reaches.</summary>
        public void GetHistogram(StatisticsChannel channel, int[] histogram)
        {
            Native.GetHistogram((int)channel, histogram);
        }

        private unsafe void ManagedDispose()
        {
            if (m_pImageStats != null)
            {
                Handles.Free(m_pImageStats);
                m_pImageStats = null;
            }
        }
    }
}
