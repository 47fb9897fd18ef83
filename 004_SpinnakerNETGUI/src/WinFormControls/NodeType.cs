/*
 * Names the two node kinds handled here: integer and float.
 */
namespace SpinnakerNET.GUI.WinFormControls
{
    internal enum NodeType
    {
        IIntegerNode,
        IFloatNode,
    }
}
