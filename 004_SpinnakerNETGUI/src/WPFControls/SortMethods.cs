/*
 * Names three sort orders: alphabetical, selector based and XML.
 */
namespace SpinnakerNET.GUI.WPFControls
{
    public enum SortMethods
    {
        Alphabetical,
        SelectorBased,
        XML
    }
}
