/*
 * Backs a link-speed warning window that shows the InterfaceLinkSpeed and CameraMaxThroughput
 * strings. It carries a DoNotShowLinkSpeedWarning flag stored inverted as ShowLinkSpeedWarning in
 * the shared PersistentSettings instance. The two strings raise PropertyChanged when set, so
 * values assigned after the window is created reach bindings against the window itself.
 * ApplySettings loads the flag, and CloseCommandHandler saves it by reloading the shared settings,
 * writing the flag through FetchSettings and persisting them. Pressing the mouse on the window
 * drags it.
 */
using SpinnakerNET.GUI.WPFControls;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Input;
using System.Windows.Navigation;

namespace SpinnakerNET.GUI
{
    /// <summary>
    /// Interaction logic for LinkSpeedWarning.xaml
    /// </summary>
    public partial class LinkSpeedWarning : Window, INotifyPropertyChanged
    {
        private readonly PersistentSettings _settings;

        public bool DoNotShowLinkSpeedWarning { get; set; }
        private bool _applyingSettings;
        /// <summary>
        /// Readonly, so it can only change inside the constructor; it keeps SaveSettings from
        /// running while the XAML loads.
        /// </summary>
        private readonly bool _initializing;
        private string _interfaceLinkSpeed;
        private string _cameraMaxThroughput;

        public string InterfaceLinkSpeed
        {
            get
            {
                return _interfaceLinkSpeed;
            }
            set
            {
                _interfaceLinkSpeed = value;
                // The name passed must match the property name exactly, or bound targets will not
                // refresh.
                NotifyPropertyChanged("InterfaceLinkSpeed");
            }
        }

        public string CameraMaxThroughput
        {
            get
            {
                return _cameraMaxThroughput;
            }
            set
            {
                _cameraMaxThroughput = value;
                NotifyPropertyChanged("CameraMaxThroughput");
            }
        }

        public LinkSpeedWarning()
        {
            // initializing window
            _initializing = true;

            // Initialize needed components
            InitializeComponent();
            // Set to the window itself so bindings in the window resolve against this instance's
            // properties.
            DataContext = this;

            // Fetch window settings
            _settings = PersistentSettings.Instance;

            // window done initializing
            _initializing = false;
        }

        /// <summary>
        /// Close window.
        /// </summary>
        private void CloseCommandHandler(object sender, RoutedEventArgs e)
        {
            SaveSettings();
            Close();
        }

        /// <summary>
        /// Open weblink.
        /// </summary>
        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
            e.Handled = true;
        }

        /// <summary>
        /// Apply settings.
        /// </summary>
        public void ApplySettings(PersistentSettings settings)
        {
            try
            {
                _applyingSettings = true;

                // window settings
                DoNotShowLinkSpeedWarning = !settings.CameraSelectionControlPersistentSettings.ShowLinkSpeedWarning;
            }
            catch (Exception exception)
            {
                System.Windows.Forms.MessageBox.Show(exception.Message, "Problem Applying Settings", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
            finally
            {
                // Cleared in finally so a failure while reading the stored flag cannot leave later
                // saves suppressed.
                _applyingSettings = false;
            }
        }

        /// <summary>
        /// Fetch settings.
        /// </summary>
        public void FetchSettings(PersistentSettings settings)
        {
            try
            {
                settings.CameraSelectionControlPersistentSettings.ShowLinkSpeedWarning = !DoNotShowLinkSpeedWarning;
            }
            catch (Exception exception)
            {
                System.Windows.Forms.MessageBox.Show(exception.Message, "Problem Fetching Settings", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Save settings.
        /// </summary>
        public void SaveSettings()
        {
            if (_initializing)
                return;
            if (_applyingSettings)
                return;

            // The reload comes first, so the stored state is refreshed before this window's flag
            // is written into it and saved.
            _settings.LoadPersistentSettings();
            FetchSettings(_settings);
            _settings.SavePersistentSettings();
        }

        #region -------------- Notify Property Changed Methods ---------------

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region -------------------- Window Functions ------------------------

        private void LinkSpeedWarning_OnMouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove moves the window with the mouse until the button is released.
            DragMove();
        }

        public void NotifyPropertyChanged(string propertyName)
        {
            // Skips raising when nothing has subscribed, since invoking a null event would throw.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

    }
}
