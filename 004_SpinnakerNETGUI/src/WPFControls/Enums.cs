using System.Windows;
using System.Windows.Controls;

using SpinnakerNET;

namespace SpinnakerNET.GUI.WPFControls
{
    /// <summary>
    /// Which kinds of image format polarization processing is supported for.
    /// </summary>
    internal enum PolarizationSupport
    {
        POLARSUPPORT_NOT_AVAILABLE = 0,     // Polarization is not supported for given image format
        POLARSUPPORT_MONO = 1,              // Polarization is supported for mono image formats
        POLARSUPPORT_COLOR = 2              // Polarization is supported for color image formats
    }

    /// <summary>
    /// How polarization image data is returned. Members carry explicit numbers, so anything
    /// converting them to or from integers relies on those values staying fixed.
    /// </summary>
    internal enum PolarizationMethod
    {
        DEFAULT_POLAR = 0,               // Fastest polarization method available for the camera
        POLAR_OFF = 1,                   // Return interlaced image data
        POLAR_QUAD = 2,                  // Return quad polarization data
        POLAR_DOLP = 3,                  // Return DoLP
        POLAR_AOP = 4,                   // Return AoP
        POLAR_DOLP_FULL = 5,             // Return DoLP in full resolution
        POLAR_AOP_FULL = 6,              // Return AoP in full resolution
        POLAR_STOKES_GRAYSCALE = 7,      // Return Stokes image (Grayscale)
        POLAR_STOKES_HEATMAP = 8         // Return Stokes image (Heatmap)
    }
}
