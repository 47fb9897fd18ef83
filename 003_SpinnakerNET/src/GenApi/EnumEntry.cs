using System;

namespace SpinnakerNET.GenApi
{
    /// <summary>
    /// One entry of an enumeration node.
    /// </summary>
    public class EnumEntry : SpinnakerNET.GenApi.Node, SpinnakerNET.GenApi.IEnumEntry
    {
        /// <summary>
        /// Creates an object of type 'EnumEntry'.
        /// </summary>
        public EnumEntry(SpinnakerNET.GenApi.NodeMap map, IntPtr handle)
            : base(map, handle)
        {
        }

        /// <summary>The entry's integer value.</summary>
        public long Value
        {
            get { return Convert.ToInt64(NativeNode.Value); }
        }

        /// <summary>The entry's symbolic, its name within the enumeration.</summary>
        public string Symbolic
        {
            get { return NativeNode.Symbolic; }
        }

        /// <summary>Returns the entry's symbolic.</summary>
        public static implicit operator string(EnumEntry obj)
        {
            return obj.Symbolic;
        }
    }
}
