namespace SpinnakerNET
{
    /// <summary>
    /// Options for saving JPEG files.
    /// </summary>
    public class JpegOption
    {
        /// <summary>Write a progressive JPEG.</summary>
        public bool progressive = false;

        /// <summary>Quality from 1 to 100.</summary>
        public uint quality = 75;
    }
}
