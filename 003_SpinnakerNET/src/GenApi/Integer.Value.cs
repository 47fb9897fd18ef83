/*
 * Exposes an integer node's value, bounds and step as longs. Each getter queries the native node
 * on every call and converts its result with Convert.ToInt64, while the setter hands the long to
 * WriteValue.
 */
using System;

namespace SpinnakerNET.GenApi
{
    public partial class Integer
    {
        /// <summary>The current value; a write outside Min..Max or off the increment fails.</summary>
        public long Value
        {
            get { return Convert.ToInt64(ReadValue()); }
            set { WriteValue(value); }
        }

        public long Min
        {
            get { return Convert.ToInt64(NativeNode.Minimum); }
        }

        public long Max
        {
            get { return Convert.ToInt64(NativeNode.Maximum); }
        }

        /// <summary>
        /// Read again on each call, like Min and Max, so a changed step shows on the next read.
        /// </summary>
        public long Increment
        {
            get { return Convert.ToInt64(NativeNode.Increment); }
        }
    }
}
