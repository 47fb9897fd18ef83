namespace SpinnakerNET
{
    /// <summary>
    /// The colour space of the corrected image; GRAYSCALE gives every channel the luminance.
    /// </summary>
    public enum CCMColorSpace
    {
        SRGB = 0,
        COLOR,
        GRAYSCALE
    }
}
