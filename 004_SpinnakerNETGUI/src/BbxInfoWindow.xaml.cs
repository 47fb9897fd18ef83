/*
 * Backs a window that holds one flag, DoNotShowBbxInfo, stored inverted as
 * CameraSelectionControlPersistentSettings.ShowBbxInfo in the shared PersistentSettings instance.
 * ApplySettings copies the stored value into the flag and FetchSettings copies it back.
 * SaveSettings reloads that instance, calls FetchSettings and saves it. Closing through
 * CloseCommandHandler triggers the save. Two guard flags make SaveSettings return at once while
 * the constructor or ApplySettings is running.
 */
using SpinnakerNET.GUI.WPFControls;
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Navigation;

namespace SpinnakerNET.GUI
{
    /// <summary>
    /// Interaction logic for BBXInfoWindow.xaml
    /// </summary>
    internal partial class BbxInfoWindow : Window
    {
        private PersistentSettings _settings;

        public bool DoNotShowBbxInfo { get; set; }
        /// <summary>
        /// Set only while ApplySettings runs, so a save requested while the flag is being loaded is
        /// skipped.
        /// </summary>
        private bool _applyingSettings = false;
        private bool _initializing = false;

        public BbxInfoWindow()
        {
            // Raised before InitializeComponent so any SaveSettings reached while the XAML loads
            // returns early; it is cleared at the end of the constructor.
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
            e.Handled = true;
        }

        public void ApplySettings(PersistentSettings settings)
        {
            try
            {
                _applyingSettings = true;
                // Inverted: a stored ShowBbxInfo of true gives DoNotShowBbxInfo false.
                DoNotShowBbxInfo = !settings.CameraSelectionControlPersistentSettings.ShowBbxInfo;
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
                settings.CameraSelectionControlPersistentSettings.ShowBbxInfo = !DoNotShowBbxInfo;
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
