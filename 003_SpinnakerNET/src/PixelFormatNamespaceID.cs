namespace SpinnakerNET
{
    /// <summary>
    /// PFNC list of pixel formats.  
    /// </summary>
    public enum PixelFormatNamespaceID
    {
        /// <summary>
        /// Unknown namespace.
        /// Users should only use namespaces identified as GENERIC_PIXELFORMAT, PIXELFORMAT_NAMESPACE_GEV, and PIXELFORMAT_NAMESPACE_IIDC.
        /// </summary>
        SPINNAKER_PIXELFORMAT_NAMESPACE_UNKNOWN = 0x0000,

        /// <summary>
        /// Pixel format is from the GEV pixel format list.
        /// </summary>
        SPINNAKER_PIXELFORMAT_NAMESPACE_GEV = 0x0001,

        /// <summary>
        /// Pixel format is from the industrial digital camera pixel format list.
        /// </summary>
        SPINNAKER_PIXELFORMAT_NAMESPACE_IIDC = 0x0002,

        /// <summary>
        /// Pixel format is from the Pixel Format Naming Convention 16 bits list.
        /// </summary>
        SPINNAKER_PIXELFORMAT_NAMESPACE_PFNC_16BIT = 0x0003,

        /// <summary>
        /// Pixel format is from the Pixel Format Naming Convention 32 bits list.
        /// </summary>
        SPINNAKER_PIXELFORMAT_NAMESPACE_PFNC_32BIT = 0x0004,

        /// <summary>
        /// Custom IDs are assigned to pixel formats that does not fall under any known pixel format list.
        /// </summary>
        SPINNAKER_PIXELFORMAT_NAMESPACE_CUSTOM_ID = 0x3E8,
    }
}
