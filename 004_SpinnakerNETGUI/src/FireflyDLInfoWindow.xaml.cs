/*
 * Backs a window owned by the application's main window whose DoNotShowFireflyDLInfo flag is the
 * inverse of CameraSelectionControlPersistentSettings.ShowFireflyDLInfo in the shared
 * PersistentSettings instance. ApplySettings reads the stored value into the flag and
 * FetchSettings writes it back. SaveSettings runs FetchSettings between a reload and a save of the
 * shared instance, and only closing the window through CloseCommandHandler calls it. The
 * initializing and applying flags turn SaveSettings into a no-op while the constructor or
 * ApplySettings is in progress.
 */
using SpinnakerNET.GUI.WPFControls;
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Navigation;

namespace SpinnakerNET.GUI
{
    /// <summary>
    /// Interaction logic for FireflyDLInfoWindow.xaml
    /// </summary>
    internal partial class FireflyDLInfoWindow : Window
    {
        private PersistentSettings _settings;

        public bool DoNotShowFireflyDLInfo { get; set; }
        private bool _applyingSettings = false;
        private bool _initializing = false;

        public FireflyDLInfoWindow()
        {
            // Guards the constructor: a SaveSettings call reached during InitializeComponent
            // returns without touching the stored settings.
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
            // Marking the event handled stops it from routing further once the link has been
            // handed to Process.Start.
            e.Handled = true;
        }

        public void ApplySettings(PersistentSettings settings)
        {
            try
            {
                _applyingSettings = true;
                // The stored value is inverted, so ShowFireflyDLInfo false makes
                // DoNotShowFireflyDLInfo true.
                DoNotShowFireflyDLInfo = !settings.CameraSelectionControlPersistentSettings.ShowFireflyDLInfo;
            }
            catch (Exception exc)
            {
                System.Windows.Forms.MessageBox.Show(exc.Message, "Problem Applying Settings", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
            finally
            {
                // Cleared in finally so a failure while reading the stored value cannot leave
                // later saves suppressed.
                _applyingSettings = false;
            }
        }

        public void FetchSettings(PersistentSettings settings)
        {
            try
            {
                settings.CameraSelectionControlPersistentSettings.ShowFireflyDLInfo = !DoNotShowFireflyDLInfo;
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
