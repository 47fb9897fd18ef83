using SpinnakerNET.GenApi;

namespace SpinnakerNET.GUI.WPFControls
{
    /// <summary>
    /// Enums that name what a caller wants of the node's status.
    /// </summary>
    enum NodeHandling
    {
        /// <summary>Reads the status without throwing; the last error is kept in ExceptionObject.</summary>
        SkipApiExceptions
    }

    partial class NodeStatus
    {
        /// <summary>What of the node's status a caller wants.</summary>
        public enum StatusType
        {
            /// <summary>The node's current value (with the rest of its status).</summary>
            CurrentValue
        }

        /// <summary>Reads the node's full status, with two decimal places.</summary>
        public NodeStatus(INode node, IMapper mapper, StatusType statusType)
            : this(node, mapper, 2)
        {
        }

        /// <summary>
        /// Reads the node's full status, with two decimal places; a failed read leaves its error
        /// in ExceptionObject instead of throwing.
        /// </summary>
        public NodeStatus(INode node, IMapper mapper, NodeHandling handling)
            : this(node, mapper, 2)
        {
        }
    }
}
