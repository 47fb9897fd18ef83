/*
 * Chooses whether a search runs at once or after a delay.
 */
namespace SpinnakerNET.GUI.WPFControls.Components
{
    internal enum SearchMode
    {
        Instant,
        Delayed
    }
}
