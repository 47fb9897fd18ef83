using System;
using System.Collections.Generic;
using System.Linq;
using NodeRecord = Spinnaker.GenApi.NodeRecord;

namespace SpinnakerNET.GenApi
{
    /// <summary>
    /// The base class of every node wrapper.
    /// </summary>
    /// <remarks>
    /// A node wrapper borrows the handle of a native node: several wrappers may share one handle
    /// (each GetNode call and each camera or transport-layer property makes its own), and
    /// disposing a wrapper releases nothing native. Every read goes to the device, and access
    /// flags are read anew on each call.
    /// </remarks>
    public class Node : IValue, ISelector, IDisposable
    {
        private readonly NodeMap m_nodeMap;
        private readonly IntPtr m_handle;
        private NodeEventHandler m_updated;

        /// <summary>
        /// Creates the wrapper of a native node.
        /// </summary>
        /// <param name="map">The node map that holds the node.</param>
        /// <param name="handle">Handle of the native node.</param>
        public Node(NodeMap map, IntPtr handle)
        {
            m_nodeMap = map;
            m_handle = handle;
            // A zero handle is rejected by the derived constructors, which dispose this base.
            NativeNode = handle == IntPtr.Zero ? null : NodeRecord.FromHandle(handle);
        }

        /// <summary>The native node.</summary>
        internal NodeRecord NativeNode { get; }

        /// <summary>Handle of the native node.</summary>
        public IntPtr Handle
        {
            get { return m_handle; }
        }

        /// <summary>True once the wrapper has been disposed.</summary>
        public bool Disposed { get; protected set; }

        /// <summary>The node map that holds the node.</summary>
        public INodeMap NodeMap
        {
            get { return m_nodeMap; }
        }

        public string Name
        {
            get { return NativeNode.Name; }
        }

        public string DisplayName
        {
            get { return NativeNode.DisplayName; }
        }

        public string ToolTip
        {
            get { return NativeNode.ToolTip; }
        }

        public string Description
        {
            get { return NativeNode.Description; }
        }

        public Visibility Visibility
        {
            get { return (Visibility)NativeNode.Visibility; }
        }

        /// <summary>How a number node should be shown to a user.</summary>
        public Representation Representation
        {
            get { return (Representation)NativeNode.Representation; }
        }

        public bool IsImplemented
        {
            get { return NativeNode.IsImplemented; }
        }

        public bool IsAvailable
        {
            get { return NativeNode.IsAvailable; }
        }

        public bool IsReadable
        {
            get { return NativeNode.IsReadable; }
        }

        public bool IsWritable
        {
            get { return NativeNode.IsWritable; }
        }

        public long PollingTime
        {
            get { return NativeNode.PollingTime; }
        }

        public bool IsSelector
        {
            get { return NativeNode.Selected != null; }
        }

        /// <summary>The features this node selects; empty for a node that is no selector.</summary>
        public IEnumerable<IValue> SelectedFeatures
        {
            get
            {
                return (NativeNode.Selected ?? new string[0])
                    .Select(name => m_nodeMap.GetNode<IValue>(name))
                    .Where(node => node != null)
                    .ToList();
            }
        }

        /// <summary>
        /// Raised after the node's value, range or access mode changed, on the thread that changed
        /// it.
        /// </summary>
        public event NodeEventHandler Updated
        {
            add
            {
                lock (this)
                {
                    if (m_updated == null)
                        NativeNode.Changed += OnNativeChanged;
                    m_updated += value;
                }
            }
            remove
            {
                lock (this)
                {
                    m_updated -= value;
                    if (m_updated == null)
                        NativeNode.Changed -= OnNativeChanged;
                }
            }
        }

        /// <summary>Tells the node's listeners that its value may have changed.</summary>
        public void Invalidate()
        {
            NativeNode.RaiseChanged();
        }

        /// <summary>The current value as text.</summary>
        public override string ToString()
        {
            return NativeCall.Run(() => NativeNode.ToString());
        }

        /// <summary>Reads the native value; the node must be readable.</summary>
        internal object ReadValue()
        {
            return NativeCall.Run(() => NativeNode.Read());
        }

        /// <summary>Writes the native value; the node must be writable and the value valid.</summary>
        internal void WriteValue(object value)
        {
            NativeCall.Run(() => NativeNode.Write(value));
        }

        /// <summary>Wraps another node of the same map by name, or null.</summary>
        internal INode Other(string name)
        {
            return name == null ? null : m_nodeMap.GetNode<INode>(name);
        }

        private void OnNativeChanged(NodeRecord node)
        {
            NodeEventHandler handler = m_updated;
            if (handler != null)
                handler(this);
        }

        /// <summary>
        /// Releases the wrapper: it stops listening to the native node.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases the wrapper. Nothing native is freed: the handle is borrowed.
        /// </summary>
        /// <param name="disposing">True when called from Dispose.</param>
        protected virtual void Dispose(bool disposing)
        {
            lock (this)
            {
                if (m_updated != null && NativeNode != null)
                    NativeNode.Changed -= OnNativeChanged;
                m_updated = null;
                Disposed = true;
            }
        }
    }
}
