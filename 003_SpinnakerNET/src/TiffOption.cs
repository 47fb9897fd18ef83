namespace SpinnakerNET
{
    /// <summary>
    /// Options for saving TIFF files.
    /// </summary>
    public class TiffOption
    {
        /// <summary>The compression method.</summary>
        public TIFFCompressionMethod compression = TIFFCompressionMethod.None;
    }
}
