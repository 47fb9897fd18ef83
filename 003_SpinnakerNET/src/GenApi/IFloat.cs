namespace SpinnakerNET.GenApi
{
    /// <summary>
    /// A node with a floating point value, its range and unit.
    /// </summary>
    public interface IFloat : IValue
    {
        /// <summary>The current value; a write outside Min..Max fails.</summary>
        double Value { get; set; }

        double Min { get; }

        double Max { get; }

        /// <summary>The unit, or "" when the node has none.</summary>
        string Unit { get; }

        Representation Representation { get; }

        /// <summary>Another node that gives the same value in other terms, or null.</summary>
        INode Alias { get; }
    }
}
