// Stand-in for a native GenApi node: one record per feature of a node map. It holds the feature's
// description and value and applies the access, range and entry checks of a real node; the
// SpinnakerNET wrapper reads and writes it through the node's handle.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace Spinnaker.GenApi
{
    /// <summary>The kind of a node; each kind is wrapped by one SpinnakerNET.GenApi class.</summary>
    public enum NodeKind { Integer, IntReg, Float, FloatReg, Enumeration, EnumEntry, Boolean, Command, String, StringReg, Register, Category }

    /// <summary>Access modes, in the order of SpinnakerNET.GenApi.AccessMode.</summary>
    public enum NodeAccess { NI, NA, WO, RO, RW }

    /// <summary>Visibility levels, in the order of SpinnakerNET.GenApi.Visibility.</summary>
    public enum NodeVisibility { Beginner, Expert, Guru, Invisible }

    /// <summary>Number representations, in the order of SpinnakerNET.GenApi.Representation.</summary>
    public enum NodeRepresentation { Linear, Logarithmic, Boolean, PureNumber, HexNumber, IPV4Address, MACAddress }

    /// <summary>
    /// One node of a node map.
    /// </summary>
    public sealed class NodeRecord
    {
        private readonly GCHandle m_handle;
        private object m_value;
        private readonly Dictionary<object, object> m_selectedValues = new Dictionary<object, object>();
        private NodeAccess m_access = NodeAccess.RW;

        internal NodeRecord(NodeMapRecord map, string name, NodeKind kind, object value)
        {
            Map = map;
            Name = name;
            DisplayName = name;
            ToolTip = name;
            Description = name;
            Kind = kind;
            m_value = value;
            if (kind == NodeKind.Category || kind == NodeKind.EnumEntry)
                m_access = NodeAccess.RO;
            m_handle = GCHandle.Alloc(this);
        }

        /// <summary>Finds the record that a handle names.</summary>
        public static NodeRecord FromHandle(IntPtr handle) => (NodeRecord)GCHandle.FromIntPtr(handle).Target;

        /// <summary>The handle that names this record.</summary>
        public IntPtr Handle => GCHandle.ToIntPtr(m_handle);

        public NodeMapRecord Map { get; }
        public string Name { get; }
        public NodeKind Kind { get; }
        public string DisplayName { get; set; }
        public string ToolTip { get; set; }
        public string Description { get; set; }
        public string Unit { get; set; } = "";
        public NodeVisibility Visibility { get; set; }
        public NodeRepresentation Representation { get; set; }
        public long PollingTime { get; set; } = -1;
        /// <summary>Name of the node this one is an alias of, or null.</summary>
        public string Alias { get; set; }
        /// <summary>Names of the features a selector selects; null when the node is no selector.</summary>
        public string[] Selected { get; set; }
        /// <summary>The selector whose current value picks which instance of this node is addressed.</summary>
        public NodeRecord SelectedBy { get; set; }
        public long Address { get; set; }
        /// <summary>Entries of an enumeration, or features of a category, in order.</summary>
        public List<NodeRecord> Children { get; } = new List<NodeRecord>();

        public object Min { get; set; }
        public object Max { get; set; }
        public object Increment { get; set; }
        /// <summary>Works the access mode out from other nodes (e.g. locked while streaming).</summary>
        public Func<NodeAccess> AccessRule { get; set; }
        /// <summary>Works the value out from other nodes, for features the device computes.</summary>
        public Func<object> Compute { get; set; }
        public Func<object> MinRule { get; set; }
        public Func<object> MaxRule { get; set; }
        /// <summary>What a write or a command does to the device.</summary>
        public Action<NodeRecord> Effect { get; set; }

        /// <summary>Raised after the node's value changed.</summary>
        public event Action<NodeRecord> Changed;

        public NodeAccess Access
        {
            get => AccessRule?.Invoke() ?? m_access;
            set => m_access = value;
        }

        public bool IsReadable => Access == NodeAccess.RO || Access == NodeAccess.RW;
        public bool IsWritable => Access == NodeAccess.WO || Access == NodeAccess.RW;
        public bool IsAvailable => Access != NodeAccess.NA && Access != NodeAccess.NI;
        public bool IsImplemented => Access != NodeAccess.NI;

        public object Minimum => MinRule?.Invoke() ?? Min;
        public object Maximum => MaxRule?.Invoke() ?? Max;

        /// <summary>The current value, without access checks (the device's own view).</summary>
        public object Value => Compute != null ? Compute() : StoredValue;

        /// <summary>The value last set (for the current selector entry), whether or not it is computed.</summary>
        public object StoredValue
        {
            get
            {
                object value;
                lock (m_selectedValues)
                    return SelectedBy != null && m_selectedValues.TryGetValue(SelectedBy.Value, out value) ? value : m_value;
            }
        }

        /// <summary>An enumeration's current entry.</summary>
        public NodeRecord CurrentEntry => Children.FirstOrDefault(e => Equals(e.Value, Value));

        /// <summary>Reads the value as a client does: the node must be readable.</summary>
        public object Read()
        {
            if (!IsReadable)
                throw new NativeException(NativeException.Access, $"Node '{Name}' is not readable (access mode {Access}).");
            return Value;
        }

        /// <summary>
        /// Writes the value as a client does: the node must be writable and the value in range
        /// (numbers) or an available entry (enumerations).
        /// </summary>
        public void Write(object value)
        {
            if (!IsWritable)
                throw new NativeException(NativeException.Access, $"Node '{Name}' is not writable (access mode {Access}).");
            switch (Kind)
            {
                case NodeKind.Integer:
                case NodeKind.IntReg:
                    long l = Convert.ToInt64(value);
                    long min = Convert.ToInt64(Minimum), max = Convert.ToInt64(Maximum), inc = Convert.ToInt64(Increment ?? 1L);
                    if (l < min || l > max)
                        throw new NativeException(NativeException.OutOfRange, $"Value {l} of node '{Name}' is outside {min}..{max}.");
                    if ((l - min) % inc != 0)
                        throw new NativeException(NativeException.OutOfRange, $"Value {l} of node '{Name}' is not on the increment {inc}.");
                    value = l;
                    break;
                case NodeKind.Float:
                case NodeKind.FloatReg:
                    double d = Convert.ToDouble(value);
                    double fmin = Convert.ToDouble(Minimum), fmax = Convert.ToDouble(Maximum);
                    if (double.IsNaN(d) || d < fmin || d > fmax)
                        throw new NativeException(NativeException.OutOfRange, $"Value {d} of node '{Name}' is outside {fmin}..{fmax}.");
                    value = d;
                    break;
                case NodeKind.Enumeration:
                    NodeRecord entry = value is string s ? Entry(s) : Entry(Convert.ToInt64(value));
                    if (entry == null)
                        throw new NativeException(NativeException.InvalidArgument, $"Node '{Name}' has no entry '{value}'.");
                    if (!entry.IsAvailable)
                        throw new NativeException(NativeException.Access, $"Entry '{entry.Name}' of node '{Name}' is not available.");
                    value = entry.Value;
                    break;
                case NodeKind.Boolean:
                    value = Convert.ToBoolean(value);
                    break;
                case NodeKind.String:
                case NodeKind.StringReg:
                    value = Convert.ToString(value);
                    break;
                case NodeKind.Register:
                    byte[] bytes = (byte[])value;
                    if (bytes.Length > Length)
                        throw new NativeException(NativeException.OutOfRange, $"{bytes.Length} bytes do not fit register '{Name}' of {Length} bytes.");
                    byte[] stored = (byte[])((byte[])Value).Clone();
                    Array.Copy(bytes, stored, bytes.Length);
                    value = stored;
                    break;
                default:
                    throw new NativeException(NativeException.Access, $"Node '{Name}' of kind {Kind} has no value.");
            }
            // The effect runs before the listeners hear of the change, so that they read its result.
            object before = Value;
            Store(value);
            Effect?.Invoke(this);
            if (!Equals(before, Value) || value is byte[])
                Changed?.Invoke(this);
        }

        /// <summary>Runs a command node.</summary>
        public void Execute()
        {
            if (!IsWritable)
                throw new NativeException(NativeException.Access, $"Command '{Name}' is not writable (access mode {Access}).");
            Effect?.Invoke(this);
            Changed?.Invoke(this);
        }

        /// <summary>Sets the value as the device does (no checks) and tells the listeners.</summary>
        public void Set(object value)
        {
            bool changed = !Equals(Value, value);
            Store(value);
            if (changed || value is byte[])
                Changed?.Invoke(this);
        }

        private void Store(object value)
        {
            if (SelectedBy != null)
                lock (m_selectedValues)
                    m_selectedValues[SelectedBy.Value] = value;
            else
                m_value = value;
        }

        /// <summary>Tells the listeners that the value, range or access mode may have changed.</summary>
        public void RaiseChanged() => Changed?.Invoke(this);

        /// <summary>A register's length in bytes.</summary>
        public long Length => (m_value as byte[])?.Length ?? 0;

        public NodeRecord Entry(string symbolic) => Children.FirstOrDefault(e => e.Symbolic == symbolic);

        public NodeRecord Entry(long value) => Children.FirstOrDefault(e => Equals(e.Value, value));

        /// <summary>An entry's symbolic: its name without the "EnumEntry_Feature_" prefix.</summary>
        public string Symbolic { get; internal set; }

        /// <summary>The value as text, as the native node's ToString gives it.</summary>
        public override string ToString()
        {
            object v = Read();
            switch (Kind)
            {
                case NodeKind.Enumeration: return CurrentEntry?.Symbolic ?? "";
                case NodeKind.Register: return BitConverter.ToString((byte[])v);
                case NodeKind.Float:
                case NodeKind.FloatReg: return Convert.ToDouble(v).ToString(System.Globalization.CultureInfo.InvariantCulture);
                case NodeKind.Boolean: return (bool)v ? "1" : "0";
                default: return Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture);
            }
        }
    }
}
