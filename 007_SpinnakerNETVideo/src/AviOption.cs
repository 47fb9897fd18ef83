namespace SpinnakerNET.Video
{
    /// <summary>
    /// Options of an uncompressed AVI recording.
    /// </summary>
    public class AviOption
    {
        /// <summary>Frames per second.</summary>
        public float frameRate = 15;

        public int height;

        public int width;
    }
}
