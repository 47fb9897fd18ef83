namespace SpinnakerNET.GenApi
{
    /// <summary>
    /// A node that groups features.
    /// </summary>
    public interface ICategory : IValue
    {
        /// <summary>The features of the category in order, sub-categories included.</summary>
        IValue[] Features { get; }
    }
}
