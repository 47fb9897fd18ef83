namespace SpinnakerNET.GenApi
{
    /// <summary>
    /// A set of nodes, found by name.
    /// </summary>
    public interface INodeMap
    {
        /// <summary>
        /// Returns the node of that name as a T, or null when the map has no such node or the
        /// node is not a T.
        /// </summary>
        T GetNode<T>(string name) where T : class;

        /// <summary>The node of that name, or null.</summary>
        INode this[string name] { get; }

        /// <summary>Drops cached node values, so that the next reads go to the device.</summary>
        void InvalidateNodes();

        /// <summary>Tells the listeners of nodes whose polling interval has elapsed.</summary>
        /// <param name="elapsedTime">Time since the last call, in ms.</param>
        void Poll(long elapsedTime);
    }
}
