namespace SpinnakerNET
{
    /// <summary>
    /// How Bayer images are demosaiced into colour. NONE and NO_COLOR_PROCESSING leave each raw
    /// value as a grey pixel.
    /// </summary>
    public enum ColorProcessingAlgorithm
    {
        NONE = 0,
        NEAREST_NEIGHBOR,
        NEAREST_NEIGHBOR_AVG,
        BILINEAR,
        EDGE_SENSING,
        HQ_LINEAR,
        IPP,
        DIRECTIONAL_FILTER,
        RIGOROUS,
        WEIGHTED_DIRECTIONAL_FILTER,
        NO_COLOR_PROCESSING
    }
}
