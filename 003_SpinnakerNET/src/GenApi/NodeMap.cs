using System;
using System.Collections.Generic;
using NodeRecord = Spinnaker.GenApi.NodeRecord;
using NodeMapRecord = Spinnaker.GenApi.NodeMapRecord;

namespace SpinnakerNET.GenApi
{
    /// <summary>
    /// A node map of the camera, its transport layer, an interface or the system. Every node it
    /// hands out is a new wrapper of the exact class of the node's type.
    /// </summary>
    public class NodeMap : INodeMap
    {
        /// <summary>
        /// Non-owning reference to the native node map; the map lives as long as its device.
        /// </summary>
        private readonly NodeMapRecord m_nativeMap;

        /// <summary>Time since each polled node was last reported, in ms.</summary>
        private readonly Dictionary<NodeRecord, long> m_pollElapsed = new Dictionary<NodeRecord, long>();

        /// <summary>
        /// Creates the wrapper of a native node map.
        /// </summary>
        /// <param name="nativeMap">Handle of the native node map.</param>
        public NodeMap(IntPtr nativeMap)
        {
            m_nativeMap = NodeMapRecord.FromHandle(nativeMap);
        }

        /// <summary>
        /// Returns the node of that name as a T, or null when the map has no such node or the
        /// node is not a T.
        /// </summary>
        public T GetNode<T>(string name) where T : class
        {
            NodeRecord node = m_nativeMap.Find(name);
            return node == null ? null : Wrap(node) as T;
        }

        /// <summary>The node of that name, or null.</summary>
        public INode this[string name]
        {
            get { return GetNode<INode>(name); }
        }

        /// <summary>
        /// The wrapper keeps no cached values: every read goes to the device, so there is nothing
        /// to drop.
        /// </summary>
        public void InvalidateNodes()
        {
        }

        /// <summary>
        /// Raises Updated on the nodes whose polling interval has elapsed.
        /// </summary>
        /// <param name="elapsedTime">Time since the last call, in ms.</param>
        public void Poll(long elapsedTime)
        {
            foreach (NodeRecord node in m_nativeMap.Nodes)
            {
                if (node.PollingTime < 0)
                    continue;
                m_pollElapsed.TryGetValue(node, out long elapsed);
                elapsed += elapsedTime;
                if (elapsed >= node.PollingTime)
                {
                    elapsed = 0;
                    node.RaiseChanged();
                }
                m_pollElapsed[node] = elapsed;
            }
        }

        /// <summary>
        /// Creates the wrapper of the class that the native node's type calls for.
        /// </summary>
        internal Node Wrap(NodeRecord node)
        {
            IntPtr handle = node.Handle;
            switch (node.Kind)
            {
                case Spinnaker.GenApi.NodeKind.Integer: return new Integer(this, handle);
                case Spinnaker.GenApi.NodeKind.IntReg: return new IntReg(this, handle);
                case Spinnaker.GenApi.NodeKind.Float: return new Float(this, handle);
                case Spinnaker.GenApi.NodeKind.FloatReg: return new FloatReg(this, handle);
                case Spinnaker.GenApi.NodeKind.Enumeration: return new Enumeration(this, handle);
                case Spinnaker.GenApi.NodeKind.EnumEntry: return new EnumEntry(this, handle);
                case Spinnaker.GenApi.NodeKind.Boolean: return new BoolNode(this, handle);
                case Spinnaker.GenApi.NodeKind.Command: return new Command(this, handle);
                case Spinnaker.GenApi.NodeKind.String: return new StringNode(this, handle);
                case Spinnaker.GenApi.NodeKind.StringReg: return new StringReg(this, handle);
                case Spinnaker.GenApi.NodeKind.Register: return new Register(this, handle);
                default: return new Category(this, handle);
            }
        }
    }
}
