namespace SpinnakerNET.GenApi
{
    /// <summary>
    /// The interface of a feature node as the property grid lists it.
    /// </summary>
    public interface IValue : INode
    {
        /// <summary>The user level at which the node is shown.</summary>
        Visibility Visibility { get; }

        /// <summary>True when the node selects other features.</summary>
        bool IsSelector { get; }

        /// <summary>The node's polling interval in ms, or -1 when it has none.</summary>
        long PollingTime { get; }

        /// <summary>Marks the node's value as changed, so that its listeners read it again.</summary>
        void Invalidate();
    }
}
