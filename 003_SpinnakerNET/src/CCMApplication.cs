namespace SpinnakerNET
{
    /// <summary>
    /// What the colour correction is tuned for.
    /// </summary>
    public enum CCMApplication
    {
        GENERAL = 0,
        MICROSCOPY = 1
    }
}
