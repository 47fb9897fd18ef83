/*
 * Lets LINQ-style tree queries walk WPF's visual tree by exposing a DependencyObject's children
 * and parent through VisualTreeHelper, looked up fresh on each call.
 */
using System.Collections.Generic;
using SpinnakerNET.GUI.LinqToVisualTree;
using System.Windows.Media;
using System.Windows;

namespace SpinnakerNET.GUI.WPFControls
{
    class VisualTreeAdapter : ILinqTree<DependencyObject>
    {
        DependencyObject _item;
        public VisualTreeAdapter(DependencyObject item)
        {
            _item = item;
        }

        public IEnumerable<DependencyObject> Children()
        {
            // Runs only when the result is enumerated, so it reflects the tree at that moment
            // rather than when the adapter was built.
            int count = VisualTreeHelper.GetChildrenCount(_item);
            for (int i = 0; i < count; i++)
                yield return VisualTreeHelper.GetChild(_item, i);
        }

        public DependencyObject Parent
        {
            get { return VisualTreeHelper.GetParent(_item); }
        }
    }
}
