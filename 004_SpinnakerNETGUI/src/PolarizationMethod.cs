/*
 * Lists the polarization display modes with explicit values, from off at zero to glare reduction
 * at seven.
 */
namespace SpinnakerNET.GUI
{
    internal enum PolarizationMethod
    {
        POLAR_OFF             = 0,
        POLAR_QUAD            = 1,
        POLAR_DOLP            = 2,
        POLAR_AOLP            = 3,
        POLAR_DOLP_SCALED     = 4,
        POLAR_AOLP_SCALED     = 5,
        POLAR_STOKES          = 6,
        POLAR_GLARE_REDUCTION = 7
    };
}
