/*
 * Names how a drawn curve joins its points: free, linear or spline.
 */
namespace SpinnakerNET.GUI.WPFControls
{
    public enum LineStyle
    {
        Free,
        Linear,
        Spline
    }
}
