namespace SpinnakerNET
{
    /// <summary>
    /// Options for saving PPM files.
    /// </summary>
    public class PpmOption
    {
        /// <summary>Write binary (P6) data, else text (P3).</summary>
        public bool binaryFile = true;
    }
}
