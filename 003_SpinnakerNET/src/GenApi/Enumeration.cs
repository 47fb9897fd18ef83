using System;
using System.Linq;

namespace SpinnakerNET.GenApi
{
    /// <summary>
    /// A node whose value is one of a list of named entries.
    /// </summary>
    public class Enumeration : SpinnakerNET.GenApi.Node, SpinnakerNET.GenApi.IEnum
    {
        /// <summary>
        /// Creates an object of type 'Enumeration'.
        /// </summary>
        public Enumeration(SpinnakerNET.GenApi.NodeMap map, IntPtr handle)
            : base(map, handle)
        {
        }

        /// <summary>
        /// The current entry; a write selects the entry by its symbolic when one is given, else by
        /// its integer value.
        /// </summary>
        public EnumValue Value
        {
            get
            {
                long value = Convert.ToInt64(ReadValue());
                return new EnumValue(NativeNode.Entry(value)?.Symbolic, value);
            }
            set { WriteValue(string.IsNullOrEmpty(value.String) ? (object)value.Int : value.String); }
        }

        /// <summary>All entries, in order.</summary>
        public EnumEntry[] Entries
        {
            get { return NativeNode.Children.Select(entry => new EnumEntry((NodeMap)NodeMap, entry.Handle)).ToArray(); }
        }

        /// <summary>The symbolics of the available entries, in order.</summary>
        public string[] Symbolics
        {
            get { return NativeNode.Children.Where(entry => entry.IsAvailable).Select(entry => entry.Symbolic).ToArray(); }
        }

        /// <summary>The entry of that symbolic, or null.</summary>
        public IEnumEntry GetEntryByName(string name)
        {
            Spinnaker.GenApi.NodeRecord entry = NativeNode.Entry(name);
            return entry == null ? null : new EnumEntry((NodeMap)NodeMap, entry.Handle);
        }
    }
}
