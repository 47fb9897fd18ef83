namespace SpinnakerNET
{
    /// <summary>
    /// Specifies the level of detail used for calculating the resulting polarized image.
    /// </summary>
    public enum PolarizationResolution
    {
        /// <summary>
        /// Uses all of the available polarized information to calculate each pixel
        /// of the resulting image. Images taken with the camera will have their effective
        /// pixel count reduced.
        /// </summary>
        QUARTER_RESOLUTION = 0,

        /// <summary>
        /// Uses only the immediately available polarized information to calculate the
        /// resulting image. Images taken with the camera will have the same pixel count
        /// no matter the polarization algorithm chosen.
        /// </summary>
        FULL_RESOLUTION,
    }
}
