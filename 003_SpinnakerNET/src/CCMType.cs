namespace SpinnakerNET
{
    /// <summary>
    /// The kind of colour correction matrix: 3 x 3 over r, g, b, or 3 x 9 with the squares and
    /// products of r, g, b as well.
    /// </summary>
    public enum CCMType
    {
        LINEAR = 0,
        ADVANCED = 1
    }
}
