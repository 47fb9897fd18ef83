/*
 * A two-step dialog asks whether to force an IP address on the selected device or on all cameras,
 * then whether to make it persistent. Either first button records the mode, hides the first panel
 * and shows the persistence question. Yes or No then calls the selection control's ForceIPOnDevice
 * or ForceIPOnSystem with the current selection and true or false, and closes the dialog.
 */
using System.Windows;
using System.Windows.Controls;
using SpinnakerNET.GenApi;
using SpinnakerNET.GUI.WPFControls;
using SpinnakerNET;
using Visibility = System.Windows.Visibility;

namespace SpinnakerNET.GUI
{
    // This handles the dialog for persistent IP configuration

    /// <summary>
    /// Interaction logic for CameraConfigurationDialog.xaml
    /// </summary>
    public partial class CameraConfigurationDialog : Window 
    {
        CameraSelectionInternal _selectionControl;
        enum ConfigMode { This, All };
        /// <summary>
        /// Defaults to This, the first enum value, so pressing Yes or No before either first button
        /// acts on the selected device only.
        /// </summary>
        ConfigMode _configMode;

        internal CameraConfigurationDialog(CameraSelectionInternal selectionControl) 
        {
            InitializeComponent();
            _selectionControl = selectionControl;
        }

        private void CloseCommandHandler(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            this.Close();
        }

        private void ConfigureThisButton_Click(object sender, RoutedEventArgs e)
        {
            _configMode = ConfigMode.This;
            // The first panel is collapsed before the second is shown, so only one question is
            // visible at a time.
            ShouldConfigureDialog.Visibility = Visibility.Collapsed;
            SavePersistentTextBlock.Text = "Save to Persistent IP Address on device?";
            SavePersistentDialog.Visibility = Visibility.Visible;
        }

        private void ConfigureAllButton_Click(object sender, RoutedEventArgs e)
        {
            _configMode = ConfigMode.All;
            ShouldConfigureDialog.Visibility = Visibility.Collapsed;
            SavePersistentTextBlock.Text = "Save to Persistent IP Addresses on cameras?";
            SavePersistentDialog.Visibility = Visibility.Visible;
        }

        private void YesPersistent_Click(object sender, RoutedEventArgs e)
        {
            switch(_configMode)
            {
                case ConfigMode.This:
                    // The sender passed on is the Yes or No button, not the button chosen in the
                    // first step.
                    _selectionControl.ForceIPOnDevice(sender, _selectionControl.CurrentSelectedItem, true);
                    break;
                case ConfigMode.All:
                    _selectionControl.ForceIPOnSystem(sender, _selectionControl.CurrentSelectedItem, true);
                    break;
            }
            this.Close();
        }

        /// <summary>
        /// Matches YesPersistent_Click except that it passes false for the persist flag.
        /// </summary>
        private void NoPersistent_Click(object sender, RoutedEventArgs e)
        {
            switch (_configMode)
            {
                case ConfigMode.This:
                    _selectionControl.ForceIPOnDevice(sender, _selectionControl.CurrentSelectedItem, false);
                    break;
                case ConfigMode.All:
                    _selectionControl.ForceIPOnSystem(sender, _selectionControl.CurrentSelectedItem, false);
                    break;
            }
            this.Close();
        }

    }
}
