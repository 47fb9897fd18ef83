using System;

namespace SpinnakerNET.GenApi
{
    /// <summary>
    /// A node with a text value.
    /// </summary>
    public class StringNode : SpinnakerNET.GenApi.Node, SpinnakerNET.GenApi.IString
    {
        /// <summary>
        /// Creates an object of type 'StringNode'.
        /// </summary>
        public StringNode(SpinnakerNET.GenApi.NodeMap map, IntPtr handle)
            : base(map, handle)
        {
        }

        public string Value
        {
            get { return (string)ReadValue(); }
            set { WriteValue(value); }
        }

        /// <summary>Returns the value of the node.</summary>
        public static implicit operator string(StringNode obj)
        {
            return obj.Value;
        }
    }
}
