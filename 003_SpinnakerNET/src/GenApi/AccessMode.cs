namespace SpinnakerNET.GenApi
{
    /// <summary>
    /// Access mode of a node.
    /// </summary>
    public enum AccessMode
    {
        /// <summary>Not implemented.</summary>
        NI = 0,
        /// <summary>Not available.</summary>
        NA,
        /// <summary>Write only.</summary>
        WO,
        /// <summary>Read only.</summary>
        RO,
        /// <summary>Read and write.</summary>
        RW
    }
}
