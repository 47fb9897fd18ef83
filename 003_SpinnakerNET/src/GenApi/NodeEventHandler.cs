namespace SpinnakerNET.GenApi
{
    /// <summary>
    /// Callback for a node whose value, range or access mode changed.
    /// </summary>
    /// <param name="node">The node that changed.</param>
    public delegate void NodeEventHandler(INode node);
}
