namespace SpinnakerNET.GenApi
{
    /// <summary>
    /// A node with a true/false value.
    /// </summary>
    public interface IBool : IValue
    {
        bool Value { get; set; }
    }
}
