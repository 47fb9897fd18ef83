namespace SpinnakerNET.Video
{
    /// <summary>
    /// Options of a recording of JPEG frames (Motion JPEG).
    /// </summary>
    public class MJPGOption
    {
        /// <summary>Frames per second.</summary>
        public float frameRate = 15;

        /// <summary>JPEG quality from 1 to 100.</summary>
        public int quality = 75;

        public int height;

        public int width;
    }
}
