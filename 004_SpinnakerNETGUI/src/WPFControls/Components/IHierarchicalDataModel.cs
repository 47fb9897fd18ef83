/*
 * Lets a tree view ask any parent object for its children.
 */
using System.Collections;

namespace SpinnakerNET.GUI.WPFControls.Components
{
    internal interface IHierarchicalDataModel
    {
        IEnumerable GetChildren(object parent);
        bool HasChildren(object parent);
    }
}
