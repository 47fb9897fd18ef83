namespace SpinnakerNET
{
    /// <summary>
    /// Options for saving PGM files.
    /// </summary>
    public class PgmOption
    {
        /// <summary>Write binary (P5) data, else text (P2).</summary>
        public bool binaryFile = true;
    }
}
