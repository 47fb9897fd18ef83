/*
 * A plain holder of the text that the image view's status bar shows, one string per value. It has
 * no logic and raises no change notifications; whoever fills it formats the numbers, and every
 * property stays null until it is set.
 */
namespace SpinnakerNET.GUI.WPFControls
{
    /// <summary>
    /// The stream and cursor values the image view's status bar shows, as display text.
    /// </summary>
    internal class ImageStreamInformation
    {
        /// <summary>
        /// Each property holds ready display text, not a number, so any unit or rounding is decided
        /// where it is set.
        /// </summary>
        public string CursorPosition { get; set; }
        public string PixelValue { get; set; }
        public string DepthValue { get; set; }
        public string ZoomLevel { get; set; }
        public string DisplaySize { get; set; }
        public string Width { get; set; }
        public string Height { get; set; }
        public string PixelFormat { get; set; }
        public string BPP { get; set; }
        public string FrameID { get; set; }
        public string Timestamp { get; set; }
        public string CompressionRatio { get; set; }
        public string StreamIndex { get; set; }
        public string Seconds { get; set; }
        public string Milliseconds { get; set; }
        public string ProcessedFPS { get; set; }
        public string ConvertedDisplayedFPS { get; set; }
        public string ReceivedFPS { get; set; }
        public string CameraLeaderFPS { get; set; }
    }
}
