using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using SpinnakerNET.GUI.WPFControls;

namespace SpinnakerNET.GUI
{
    /// <summary>
    /// Interaction logic for HighLinkSpeedInfoWindow.xaml
    /// </summary>
    internal partial class HighLinkSpeedInfoWindow : Window
    {
        /// <summary>
        /// _initializing and _applyingSettings stop SaveSettings from writing while the UI does not
        /// yet reflect stored settings. Otherwise defaults would overwrite what was saved.
        /// </summary>
        private PersistentSettings _settings = null;
        private bool _applyingSettings = false;
        private bool _initializing = false;
        public bool DoNotShowHighLinkSpeedInfo { get; set; }

        public HighLinkSpeedInfoWindow()
        {
            _initializing = true;
            InitializeComponent();
            // Set so that CenterOwner centres the window over the main window. This requires
            // Application.Current to be non-null.
            Owner = Application.Current.MainWindow;

            // Set data context the instance of HighLinkSpeedInfoWindow 
            // for the different UI elements to bind     
            DataContext = this;

            // retrieve the persistent settings
            _settings = PersistentSettings.Instance;

            _initializing = false;
        }

        // Handles the close command (for ESC key and close buttons)
        private void CloseCommandHandler(object sender, RoutedEventArgs e)
        {
            // Every close path saves, whether Escape, the OK button or the window close command.
            SaveSettings();
            Close();
        }

        // Handles the hyperlink internet links
        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // The link opens through the shell in the default handler for its scheme.
            System.Diagnostics.Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
            e.Handled = true;
        }
        public void ApplySettings(PersistentSettings settings)
        {
            try
            {
                _applyingSettings = true;
                // The checkbox is the inverse of the stored ShowHighLinkSpeedInfo flag.
                DoNotShowHighLinkSpeedInfo = (false == settings.CameraSelectionControlPersistentSettings.ShowHighLinkSpeedInfo);
            }
            catch (Exception exception)
            {
                System.Windows.Forms.MessageBox.Show(exception.Message, "Problem Applying Settings", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
            finally
            {
                _applyingSettings = false;
            }
        }

        /// Fetch dialog settings
        public void FetchSettings(PersistentSettings settings)
        {
            try
            {
                settings.CameraSelectionControlPersistentSettings.ShowHighLinkSpeedInfo = (false == DoNotShowHighLinkSpeedInfo);
            }
            catch (Exception exception)
            {
                System.Windows.Forms.MessageBox.Show(exception.Message, "Problem Fetching Settings", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
        }

        /// Save dialog settings
        public void SaveSettings()
        {
            // if initializing, we haven't applied any saved 
            // settings to the dialog.  save will quash our
            // settings.
            if ((_initializing) || (_applyingSettings)) return;

            // fetch our current persistent settings
            _settings.LoadPersistentSettings();

            // fetch the settings from the UI
            FetchSettings(_settings);

            // save our new persistent settings
            _settings.SavePersistentSettings();
        }
    }
}
