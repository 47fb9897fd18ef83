namespace SpinnakerNET
{
    /// <summary>
    /// Options for saving BMP files.
    /// </summary>
    public class BmpOption
    {
        /// <summary>Write 8-bit images with a colour palette.</summary>
        public bool indexedColor_8bit = false;
    }
}
