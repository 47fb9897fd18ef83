namespace SpinnakerNET
{
    /// <summary>
    /// Options for saving PNG files.
    /// </summary>
    public class PngOption
    {
        /// <summary>Write an interlaced PNG.</summary>
        public bool interlaced = false;

        /// <summary>Compression level from 0 to 9.</summary>
        public uint compressionLevel = 6;
    }
}
