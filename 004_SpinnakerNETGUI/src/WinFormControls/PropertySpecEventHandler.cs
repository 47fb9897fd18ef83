/*
 * Handler signature for events that carry a PropertySpecEventArgs.
 */
namespace SpinnakerNET.GUI.WinFormControls
{
    internal delegate void PropertySpecEventHandler(object sender, PropertySpecEventArgs e);
}
