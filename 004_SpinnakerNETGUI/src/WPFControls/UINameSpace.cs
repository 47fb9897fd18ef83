/*
 * Names the node namespaces a UI item can belong to.
 */
namespace SpinnakerNET.GUI.WPFControls
{
    public enum UINameSpace
    {
        gentl,
        genicam,
        stream,
        viewerctrl,
        undefined
    }
}
