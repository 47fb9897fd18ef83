namespace SpinnakerNET
{
    /// <summary>
    /// Who provides the buffers that a camera's images are written to.
    /// </summary>
    public enum BufferOwnership
    {
        /// <summary>The library allocates the buffers.</summary>
        BUFFER_OWNERSHIP_SYSTEM = 0,
        /// <summary>The buffers given with SetUserBuffers are used.</summary>
        BUFFER_OWNERSHIP_USER = 1
    }
}
