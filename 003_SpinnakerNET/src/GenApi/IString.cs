namespace SpinnakerNET.GenApi
{
    /// <summary>
    /// A node with a text value.
    /// </summary>
    public interface IString : IValue
    {
        string Value { get; set; }
    }
}
