namespace SpinnakerNET.GUI
{
    /// <summary>
    /// Different types of polarization supports the viewmodel uses it to determine what to do.
    /// </summary>
    internal enum PolarizationSupport
    {
        /// <summary>
        /// Zero is the default for an unset field, so an uninitialized value reads as no
        /// polarization support.
        /// </summary>
        POLARSUPPORT_NOT_AVAILABLE = 0,
        POLARSUPPORT_MONO          = 1,
        POLARSUPPORT_COLOR         = 2
    };
}
