/*
 * Parameterless callback raised to signal that inference was applied.
 */
namespace SpinnakerNET.GUI.WPFControls
{
    public delegate void NotifyInferenceAppliedDelegate();
}
