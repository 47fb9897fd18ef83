namespace SpinnakerNET
{
    /// <summary>
    /// Type def enum for the mode with which the number of buffers are set. 
    /// </summary>
    public enum StreamDefaultBufferCountModeEnum
    {
        /// <summary>
        /// In this mode, user is required to specify number of buffers.
        /// </summary>
        Manual,

        /// <summary>
        /// Driver determines the appropriate number of buffers based on memory available.
        /// </summary>
        Auto,

        /// Number of entries.
        NUMSTREAMDEFAULTBUFFERCOUNTMODE // Number of entries
    }
}
