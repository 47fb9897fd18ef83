using System;

namespace SpinnakerNET.GenApi
{
    /// <summary>
    /// A node with a text value.
    /// </summary>
    public class StringReg : SpinnakerNET.GenApi.Node, SpinnakerNET.GenApi.IString
    {
        /// <summary>
        /// Creates an object of type 'StringReg'.
        /// </summary>
        public StringReg(SpinnakerNET.GenApi.NodeMap map, IntPtr handle)
            : base(map, handle)
        {
        }

        public string Value
        {
            get { return (string)ReadValue(); }
            set { WriteValue(value); }
        }
    }
}
