/*
 * Backs a window owned by the application's main window with one flag, DoNotShowOryxInfo, kept as
 * the inverse of CameraSelectionControlPersistentSettings.ShowOryxInfo in the shared
 * PersistentSettings instance. ApplySettings loads that flag from a settings object and
 * FetchSettings stores it back. SaveSettings refreshes the shared instance, fetches into it and
 * persists it, and closing through CloseCommandHandler is what calls it. Guard flags keep
 * SaveSettings from acting while the constructor or ApplySettings is running.
 */
using SpinnakerNET.GUI.WPFControls;
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Navigation;

namespace SpinnakerNET.GUI
{
    /// <summary>
    /// Interaction logic for OryxInfoWindow.xaml
    /// </summary>
    internal partial class OryxInfoWindow : Window
    {
        private PersistentSettings _settings;

        public bool DoNotShowOryxInfo { get; set; }
        private bool _applyingSettings = false;
        private bool _initializing = false;

        public OryxInfoWindow()
        {
            // Set around InitializeComponent so a save reached while the XAML loads is ignored.
            _initializing = true;
            InitializeComponent();
            Owner = Application.Current.MainWindow;
            DataContext = this;
            _settings = PersistentSettings.Instance;
            _initializing = false;
        }

        private void CloseCommandHandler(object sender, RoutedEventArgs e)
        {
            SaveSettings();
            Close();
        }

        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
            // Marks the navigation handled after Process.Start so the event does not route
            // further.
            e.Handled = true;
        }

        public void ApplySettings(PersistentSettings settings)
        {
            try
            {
                _applyingSettings = true;
                // Inverted mapping: a stored ShowOryxInfo of true leaves DoNotShowOryxInfo false.
                DoNotShowOryxInfo = !settings.CameraSelectionControlPersistentSettings.ShowOryxInfo;
            }
            catch (Exception exc)
            {
                System.Windows.Forms.MessageBox.Show(exc.Message, "Problem Applying Settings", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
            finally
            {
                _applyingSettings = false;
            }
        }

        public void FetchSettings(PersistentSettings settings)
        {
            try
            {
                settings.CameraSelectionControlPersistentSettings.ShowOryxInfo = !DoNotShowOryxInfo;
            }
            catch (Exception exc)
            {
                System.Windows.Forms.MessageBox.Show(exc.Message, "Problem Fetching Settings", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }

        public void SaveSettings()
        {
            if (_initializing)
                return;
            if (_applyingSettings)
                return;

            _settings.LoadPersistentSettings();
            FetchSettings(_settings);
            _settings.SavePersistentSettings();
        }
    }
}
