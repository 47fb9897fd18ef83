using System;
using System.Linq;

namespace SpinnakerNET.GenApi
{
    /// <summary>
    /// A node that groups features.
    /// </summary>
    public class Category : SpinnakerNET.GenApi.Node, SpinnakerNET.GenApi.ICategory
    {
        /// <summary>
        /// Creates an object of type 'Category'.
        /// </summary>
        public Category(SpinnakerNET.GenApi.NodeMap map, IntPtr handle)
            : base(map, handle)
        {
        }

        /// <summary>The features of the category in order, sub-categories included.</summary>
        public IValue[] Features
        {
            get { return NativeNode.Children.Select(feature => (IValue)((NodeMap)NodeMap).Wrap(feature)).ToArray(); }
        }
    }
}
