namespace SpinnakerNET
{
    /// <summary>
    /// Options for saving JPEG 2000 files.
    /// </summary>
    public class Jpg2Option
    {
        /// <summary>Quality from 1 to 512.</summary>
        public uint quality = 16;
    }
}
