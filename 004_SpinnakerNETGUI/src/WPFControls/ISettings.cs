/*
 * Lets a component load, apply and save its persistent settings.
 */
namespace SpinnakerNET.GUI.WPFControls
{
    public interface ISettings
    {
        void FetchSettings(PersistentSettings settings);
        void ApplySettings(PersistentSettings settings);
        void SaveSettings();
    }
}
