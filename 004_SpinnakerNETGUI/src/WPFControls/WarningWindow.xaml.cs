/*
 * Shows a modal confirmation or result box with an icon, a text message, an OK button, an optional
 * Cancel button and a "do not show again" check box. Callers set the title, message, icon and
 * button visibility through properties that write straight to the named XAML controls. Those
 * controls exist only after InitializeComponent, so every setter depends on the constructor having
 * run. The caller reads the OK or Cancel choice from DialogResult and the check box state from
 * DoNotShowAgain.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Reflection;


namespace SpinnakerNET.GUI.WPFControls
{
    /// <summary>
    /// Interaction logic for WarningWindow.xaml
    /// </summary>
    internal partial class WarningWindow : Window
    {
        /// <summary>
        /// Changes only when the check box is clicked, so after the dialog closes it holds the last
        /// clicked state, or false if the box was never clicked.
        /// </summary>
        private bool _doNotShowAgain = false;
        public bool DoNotShowAgain
        {
            get { return _doNotShowAgain; }
        }
        public enum State
        {
            OK,
            ERROR,
            INFORMATION
        };

        private State messageBoxIcon;

        public State MessageBoxIcon
        {
            get { return messageBoxIcon; }
            set 
            { 
                messageBoxIcon = value;
                // Each icon is loaded from a pack URI built from the executing assembly's name, so
                // the images must be compiled as resources of that same assembly. The default
                // branch catches values cast from integers outside the three named states.
                switch (value)
                {
                    case State.OK:
                        imageBox.Source = new BitmapImage(new Uri(
                            "pack://application:,,,/" + Assembly.GetExecutingAssembly().GetName().Name + ";component/"
                            + "Images/ok.png",
                            UriKind.Absolute));
                        break;
                    case State.ERROR:
                        imageBox.Source = new BitmapImage(new Uri(
                            "pack://application:,,,/" + Assembly.GetExecutingAssembly().GetName().Name + ";component/"
                            + "Images/error.png",
                            UriKind.Absolute));
                        break;
                    case State.INFORMATION:
                        imageBox.Source = new BitmapImage(new Uri(
                            "pack://application:,,,/" + Assembly.GetExecutingAssembly().GetName().Name + ";component/"
                            + "Images/information.png",
                            UriKind.Absolute));
                        break;
                    default:
                        imageBox.Source = new BitmapImage(new Uri(
                            "pack://application:,,,/" + Assembly.GetExecutingAssembly().GetName().Name + ";component/"
                            + "Images/ok.png",
                            UriKind.Absolute));
                        break;
                }
            }
        }

        private bool success;

        public bool Success
        {
            get { return success; }
            set { 
                success = value;
                // Sets the text and image directly and writes the backing field rather than the
                // MessageBoxIcon property, so the icon image is loaded only once. MessageBoxIcon
                // still reports OK or ERROR afterwards.
                if (success)
                {
                    textMessage.Text = "Camera was updated sucessfully!";
                    imageBox.Source = new BitmapImage(new Uri(
                            "pack://application:,,,/" + Assembly.GetExecutingAssembly().GetName().Name + ";component/"
                            + "Images/ok.png",
                            UriKind.Absolute));
                    messageBoxIcon = State.OK;

                }
                else
                {
                    textMessage.Text = "There was a problem performing firmware update. Please see log for detail.";
                    imageBox.Source = new BitmapImage(new Uri(
                            "pack://application:,,,/" + Assembly.GetExecutingAssembly().GetName().Name + ";component/"
                            + "Images/error.png",
                            UriKind.Absolute));
                    messageBoxIcon = State.ERROR;

                }

            
            }
        }
        public string MessageBoxTitle
        {
            get { return Title; }
            set { Title = value; }
        }

        public string Message
        {
            get { return textMessage.Text; }
            set { textMessage.Text = value; }
        }

        public bool CancelButtonVisible
        {
            // Reports false for both Collapsed and Hidden, while the setter only ever uses Visible
            // or Collapsed.
            get { return Convert.ToBoolean(cancelButton.Visibility==Visibility.Visible); }
            set { 
                if (value)
                {
                    cancelButton.Visibility = Visibility.Visible;
                }
                else
                {
                    cancelButton.Visibility = Visibility.Collapsed;
                }
            }
        }

        public bool CanResize
        {
            // Only CanResize counts as true, so the other resize modes read as false.
            get { return Convert.ToBoolean(ResizeMode == ResizeMode.CanResize); }
            set
            {
                if (value)
                {
                    ResizeMode = ResizeMode.CanResize;
                }
                else
                {
                    ResizeMode = ResizeMode.NoResize;
                }
            }
        }
        public WarningWindow()
        {
            // Must come first, because the icon, text and button properties below touch controls
            // that this call creates.
            InitializeComponent();
            imageBox.Source = new BitmapImage(new Uri(
                            "pack://application:,,,/" + Assembly.GetExecutingAssembly().GetName().Name + ";component/"
                            + "Images/ok.png",
                            UriKind.Absolute));
            // Replaces the ok.png image loaded just above with the information icon, so the window
            // opens showing information.
            MessageBoxIcon = State.INFORMATION;
            CancelButtonVisible = true;
            MessageBoxTitle = "Warning";
            Message = "Acquisition will be stopped and restarted in order to perform this operation. Continue?";

            // Sizes the window to its content; Expander_Expanded repeats this so the window grows
            // when the expander opens.
            SizeToContent = SizeToContent.WidthAndHeight;
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes a window opened with ShowDialog and returns this value.
            // Outside a modal dialog, setting it throws InvalidOperationException.
            DialogResult = true;
        }

        private void Expander_Expanded(object sender, RoutedEventArgs e)
        {
            SizeToContent = SizeToContent.WidthAndHeight;
        }

        private void cancelButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        private void CheckBox_Click(object sender, RoutedEventArgs e)
        {
            _doNotShowAgain = (bool)chk_donotshow.IsChecked;
        }
    }
}
