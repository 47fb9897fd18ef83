namespace SpinnakerNET.GenApi
{
    /// <summary>
    /// One entry of an enumeration node.
    /// </summary>
    public interface IEnumEntry : IValue
    {
        /// <summary>The entry's integer value.</summary>
        long Value { get; }
    }
}
