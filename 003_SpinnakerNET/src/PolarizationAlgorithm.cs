namespace SpinnakerNET
{
    /// <summary>
    /// Algorithms available for polarization processing.
    /// </summary>
    public enum PolarizationAlgorithm
    {
        /// <summary>
        /// No polarization algorithm is used. The camera will output RAW
        /// polarized data to be processed on the host.
        /// </summary>
        NO_POLARIZATION,

        /// <summary>
        /// Extracts 0 degree polarized light and saves the output in Mono-12.
        /// </summary>
        QUADRANT_I0_GRAYSCALE,

        /// <summary>
        /// Extracts 45 degree polarized light and saves the output in Mono-12.
        /// </summary>
        QUADRANT_I45_GRAYSCALE,

        /// <summary>
        /// Extracts 90 degree polarized light and saves the output in Mono-12.
        /// </summary>
        QUADRANT_I90_GRAYSCALE,

        /// <summary>
        /// Extracts 135 degree polarized light and saves the output in Mono-12.
        /// </summary>
        QUADRANT_I135_GRAYSCALE,

        /// <summary>
        /// Calculates S0 (intensity) and saves the output in Mono-12.
        /// </summary>
        STOKES_S0_GRAYSCALE,

        /// <summary>
        /// Calculates S0 (intensity) and saves the output in ColorBGR.
        /// </summary>
        STOKES_S0_HEATMAP,

        /// <summary>
        /// Calculates S1 and saves the output in Mono-16.
        /// </summary>
        STOKES_S1_GRAYSCALE,

        /// <summary>
        /// Calculates S1 and saves the output in ColorBGR.
        /// </summary>
        STOKES_S1_HEATMAP,

        /// <summary>
        /// Calculates S2 and saves the output in Mono-16.
        /// </summary>
        STOKES_S2_GRAYSCALE,

        /// <summary>
        /// Calculates S2 and saves the output in ColorBGR.
        /// </summary>
        STOKES_S2_HEATMAP,

        /// <summary>
        /// Calculates Degree of Linear Polarization (DoLP) and saves the output in Mono-8.
        /// </summary>
        DOLP_GRAYSCALE,

        /// <summary>
        /// Calculates Degree of Linear Polarization (DoLP) and saves the output in ColorBGR.
        /// </summary>
        DOLP_HEATMAP,

        /// <summary>
        /// Calculates Angle of Polarization (AoP) and saves the output in Mono-8.
        /// </summary>
        AOP_GRAYSCALE,

        /// <summary>
        /// Calculates Angle of Polarization (AoP) and saves the output in ColorBGR.
        /// </summary>
        AOP_HEATMAP
    }
}
