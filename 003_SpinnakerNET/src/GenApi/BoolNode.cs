using System;

namespace SpinnakerNET.GenApi
{
    /// <summary>
    /// A node with a true/false value.
    /// </summary>
    public class BoolNode : SpinnakerNET.GenApi.Node, SpinnakerNET.GenApi.IBool
    {
        /// <summary>
        /// Creates an object of type 'BoolNode'.
        /// </summary>
        public BoolNode(SpinnakerNET.GenApi.NodeMap map, IntPtr handle)
            : base(map, handle)
        {
        }

        public bool Value
        {
            get { return (bool)ReadValue(); }
            set { WriteValue(value); }
        }
    }
}
