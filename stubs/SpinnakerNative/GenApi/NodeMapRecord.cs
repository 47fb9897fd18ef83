// Stand-in for a native GenApi node map: the records of one map (camera, TL device, TL stream,
// interface or system), found by name, with the category tree under "Root".
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Spinnaker.GenApi
{
    /// <summary>
    /// The nodes of one node map.
    /// </summary>
    public sealed class NodeMapRecord
    {
        private readonly GCHandle m_handle;
        private readonly Dictionary<string, NodeRecord> m_nodes = new Dictionary<string, NodeRecord>();

        public NodeMapRecord()
        {
            m_handle = GCHandle.Alloc(this);
            Root = Add("Root", NodeKind.Category, null, null);
        }

        /// <summary>Finds the map that a handle names.</summary>
        public static NodeMapRecord FromHandle(IntPtr handle) => (NodeMapRecord)GCHandle.FromIntPtr(handle).Target;

        /// <summary>The handle that names this map.</summary>
        public IntPtr Handle => GCHandle.ToIntPtr(m_handle);

        /// <summary>The top category.</summary>
        public NodeRecord Root { get; }

        /// <summary>Every node of the map.</summary>
        public IEnumerable<NodeRecord> Nodes => m_nodes.Values;

        /// <summary>The node of that name, or null.</summary>
        public NodeRecord Find(string name)
        {
            m_nodes.TryGetValue(name ?? "", out NodeRecord node);
            return node;
        }

        /// <summary>The node of that name; a missing one is a fault of the map's definition.</summary>
        public NodeRecord this[string name] => Find(name) ?? throw new KeyNotFoundException(name);

        /// <summary>Adds a node as the last feature of a category (created under Root when new).</summary>
        public NodeRecord Add(string name, NodeKind kind, object value, string category)
        {
            var node = new NodeRecord(this, name, kind, value);
            m_nodes.Add(name, node);
            if (category != null)
                (Find(category) ?? Category(category)).Children.Add(node);
            return node;
        }

        public NodeRecord Category(string name, string parent = "Root") => Add(name, NodeKind.Category, null, parent);

        public NodeRecord Integer(string category, string name, long value, long min = 0, long max = long.MaxValue, long inc = 1, NodeKind kind = NodeKind.Integer)
        {
            NodeRecord node = Add(name, kind, value, category);
            node.Min = min;
            node.Max = max;
            node.Increment = inc;
            return node;
        }

        public NodeRecord Float(string category, string name, double value, double min, double max, string unit = "")
        {
            NodeRecord node = Add(name, NodeKind.Float, value, category);
            node.Min = min;
            node.Max = max;
            node.Unit = unit;
            return node;
        }

        public NodeRecord Bool(string category, string name, bool value) => Add(name, NodeKind.Boolean, value, category);

        public NodeRecord String(string category, string name, string value, NodeKind kind = NodeKind.StringReg)
        {
            NodeRecord node = Add(name, kind, value, category);
            node.Access = NodeAccess.RO;
            return node;
        }

        public NodeRecord Command(string category, string name, Action<NodeRecord> effect = null)
        {
            NodeRecord node = Add(name, NodeKind.Command, null, category);
            node.Access = NodeAccess.WO;
            node.Effect = effect;
            return node;
        }

        public NodeRecord Register(string category, string name, int length, long address)
        {
            NodeRecord node = Add(name, NodeKind.Register, new byte[length], category);
            node.Address = address;
            return node;
        }

        /// <summary>
        /// Adds an enumeration whose entries are numbered from 0 in order, or by the values given;
        /// the first entry is the current value.
        /// </summary>
        public NodeRecord Enum(string category, string name, string[] symbolics, long[] values = null)
        {
            NodeRecord node = Add(name, NodeKind.Enumeration, values?[0] ?? 0L, category);
            for (int i = 0; i < symbolics.Length; i++)
            {
                NodeRecord entry = Add("EnumEntry_" + name + "_" + symbolics[i], NodeKind.EnumEntry, values?[i] ?? (long)i, null);
                entry.Symbolic = symbolics[i];
                entry.DisplayName = symbolics[i];
                node.Children.Add(entry);
            }
            return node;
        }

        /// <summary>
        /// Makes a node a selector of other nodes: each keeps one value per selector entry, and a
        /// change of the selector tells their listeners.
        /// </summary>
        public void Select(string selector, params string[] selected)
        {
            NodeRecord node = this[selector];
            node.Selected = selected;
            foreach (string name in selected)
                this[name].SelectedBy = node;
            node.Changed += _ =>
            {
                foreach (string name in selected)
                    this[name].RaiseChanged();
            };
        }
    }
}
