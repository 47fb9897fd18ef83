namespace SpinnakerNET.GenApi
{
    /// <summary>
    /// The interface of every node: its names, its access state and the event raised when it
    /// changes.
    /// </summary>
    public interface INode
    {
        /// <summary>The node's name, by which the node map finds it.</summary>
        string Name { get; }

        /// <summary>The name shown to a user.</summary>
        string DisplayName { get; }

        /// <summary>A short description.</summary>
        string ToolTip { get; }

        /// <summary>A long description.</summary>
        string Description { get; }

        /// <summary>The node map that holds the node.</summary>
        INodeMap NodeMap { get; }

        /// <summary>True unless the access mode is NI.</summary>
        bool IsImplemented { get; }

        /// <summary>True unless the access mode is NI or NA.</summary>
        bool IsAvailable { get; }

        /// <summary>True when the access mode is RO or RW.</summary>
        bool IsReadable { get; }

        /// <summary>True when the access mode is WO or RW.</summary>
        bool IsWritable { get; }

        /// <summary>Raised after the node's value, range or access mode changed.</summary>
        event NodeEventHandler Updated;
    }
}
