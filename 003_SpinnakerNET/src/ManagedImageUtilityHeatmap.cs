namespace SpinnakerNET
{
    /// <summary>
    /// Heat maps of grey images.
    /// </summary>
    public static class ManagedImageUtilityHeatmap
    {
        /// <summary>The colours of the default gradient.</summary>
        private static HeatmapColor s_lowerColor = HeatmapColor.HEATMAP_BLUE;
        private static HeatmapColor s_upperColor = HeatmapColor.HEATMAP_RED;

        /// <summary>
        /// Returns an RGB8 heat map of a Mono8 or Mono16 image: values from floor to ceiling (in
        /// the source's pixel units) run from the lower to the upper colour through the colours
        /// between them; with hasInvalidValue, pixels equal to invalidValue are black.
        /// </summary>
        public static IManagedImage CreateHeatmap(IManagedImage srcImage, float floor, float ceiling, HeatmapColor lowerColor,
            HeatmapColor upperColor, bool hasInvalidValue, uint invalidValue)
        {
            ManagedImage dest = new ManagedImage();
            uint invalid = hasInvalidValue ? invalidValue : uint.MaxValue;
            try
            {
                NativeCall.Run(() => Spinnaker.ImageUtilities.Heatmap(((ManagedImage)srcImage).Native, dest.Native, floor, ceiling,
                    (int)lowerColor, (int)upperColor, invalid));
            }
            catch
            {
                dest.Dispose();
                throw;
            }
            return dest;
        }

        /// <summary>Sets the colours of the default gradient.</summary>
        public static void SetHeatmapColorGradient(HeatmapColor lowerColor, HeatmapColor upperColor)
        {
            s_lowerColor = lowerColor;
            s_upperColor = upperColor;
        }
    }
}
