namespace SpinnakerNET.Video
{
    /// <summary>
    /// Options of an H.264 recording.
    /// </summary>
    public class H264Option
    {
        /// <summary>Frames per second.</summary>
        public float frameRate = 15;

        /// <summary>Bits per second.</summary>
        public int bitrate = 1000000;

        public int height;

        public int width;
    }
}
