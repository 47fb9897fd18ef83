namespace SpinnakerNET.GUI.WPFControls
{
    /// <summary>
    /// What the image view records of each received image.
    /// </summary>
    internal class ImageInfo
    {
        public uint Width { get; set; }
        public uint Height { get; set; }
        public uint BPP { get; set; }
        public string PixelFormat { get; set; }
        public ulong FrameId { get; set; }
        /// <summary>Time stamp in ns.</summary>
        public ulong Timestamp { get; set; }
        public ulong StreamIndex { get; set; }
        /// <summary>Payload size over image size as "0.00", or "N/A" for uncompressed images.</summary>
        public string CompressionRatio { get; set; }
    }
}
