namespace SpinnakerNET.GenApi
{
    /// <summary>
    /// A node with an integer value, its range and increment.
    /// </summary>
    public interface IInteger : IValue
    {
        /// <summary>The current value; a write outside Min..Max or off the increment fails.</summary>
        long Value { get; set; }

        long Min { get; }

        long Max { get; }

        long Increment { get; }

        Representation Representation { get; }
    }
}
