using System;

namespace SpinnakerNET.GenApi
{
    public partial class Float
    {
        /// <summary>The current value; a write outside Min..Max fails.</summary>
        public double Value
        {
            get { return Convert.ToDouble(ReadValue()); }
            set { WriteValue(value); }
        }

        public double Min
        {
            get { return Convert.ToDouble(NativeNode.Minimum); }
        }

        public double Max
        {
            get { return Convert.ToDouble(NativeNode.Maximum); }
        }

        /// <summary>The unit, or "" when the node has none.</summary>
        public string Unit
        {
            get { return NativeNode.Unit ?? ""; }
        }

        /// <summary>Another node that gives the same value in other terms, or null.</summary>
        public INode Alias
        {
            get { return Other(NativeNode.Alias); }
        }
    }
}
