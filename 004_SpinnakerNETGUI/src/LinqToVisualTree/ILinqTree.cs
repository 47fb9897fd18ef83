/*
 * Lets a tree node of type T expose its children and parent.
 */
using System.Collections.Generic;

namespace SpinnakerNET.GUI.LinqToVisualTree
{
    public interface ILinqTree<T>
    {
        IEnumerable<T> Children();

        T Parent { get; }
    }
}
