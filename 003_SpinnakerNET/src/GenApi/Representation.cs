namespace SpinnakerNET.GenApi
{
    /// <summary>
    /// How a number node should be shown to a user.
    /// </summary>
    public enum Representation
    {
        Linear = 0,
        Logarithmic,
        Boolean,
        PureNumber,
        HexNumber,
        IPV4Address,
        MACAddress
    }
}
