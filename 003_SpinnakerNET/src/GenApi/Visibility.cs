namespace SpinnakerNET.GenApi
{
    /// <summary>
    /// The user level at which a node is shown; each level shows the nodes of the levels before it.
    /// </summary>
    public enum Visibility
    {
        Beginner = 0,
        Expert,
        Guru,
        Invisible
    }
}
