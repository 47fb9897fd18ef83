/*
 * A small window that stays on top lets the user enter a maximum converted frame rate. It closes
 * only when the text parses as a float and the stored value is at least 1. Pressing Return in the
 * text box first pushes the box's binding to its source and then validates. Pressing Enter on the
 * window or clicking the button validates whatever value was last committed. NewChangesMade
 * becomes true only on a successful close, which tells an accepted entry apart from other closes.
 * The window is its own DataContext, so ConvertedFPS and EnableFPSControl raise PropertyChanged
 * for its bindings.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.ComponentModel;

namespace SpinnakerNET.GUI.WPFControls
{
    /// <summary>
    /// Interaction logic for FPSControl.xaml
    /// </summary>
    public partial class FPSControl : Window, INotifyPropertyChanged
    {
        #region Fields

        /// <summary>
        /// This is the lowest accepted rate and is quoted in the warning text. applyChangesAndClose
        /// compares against the literal 1 instead, so editing this alone changes only the message
        /// and the starting value.
        /// </summary>
        private const float minFps = 1;
        /// <summary>
        /// Starting at the minimum lets an untouched dialog pass the range check.
        /// </summary>
        private float _convertedFPS = minFps;
        private bool _enableFPSControl = false;
        private bool _newChangesMade = false;
        private readonly string fpsWarning = string.Format("Maximum converted FPS must be at least '{0}'", minFps);

        #endregion

        #region Constructor

        public FPSControl()
        {
            InitializeComponent();
            DataContext = this;

            // The message is set once here; applyChangesAndClose only toggles its visibility.
            txt_warning.Text = fpsWarning;

            //this is to ensure this form always stays on top instead of going to the background.
            Activated += MainWindow_Activated;
            // Both handlers set Topmost to true, so the window stays above others even after it
            // loses focus.
            Deactivated += MainWindow_Deactivated;
        }

        /// <summary>
        /// This is to ensure the form always stays on top of the window
        /// </summary>
        private void MainWindow_Activated(object sender, EventArgs e)
        {
            Topmost = true;
        }

        /// <summary>
        /// This is to ensure the form always stays on top of the window
        /// </summary>
        private void MainWindow_Deactivated(object sender, EventArgs e)
        {
            Topmost = true;
        }

        #endregion

        #region Window closure

        /// <summary>
        /// This checks only that the text parses as a float under the current culture. The parsed
        /// number is thrown away, so range checks must be done separately.
        /// </summary>
        private static bool IsTextAllowed(string text)
        {
            float convertedFPS = 0;
            return float.TryParse(text, out convertedFPS);
        }

        private void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // UpdateSource runs before validation so the range check sees the typed value and not
            // the last committed one.
            if (e.Key == Key.Return)
            {
                ((TextBox)sender).GetBindingExpression(TextBox.TextProperty).UpdateSource();
                applyChangesAndClose();
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            applyChangesAndClose();
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                applyChangesAndClose();
            }
        }

        private void applyChangesAndClose()
        {
            // Both tests must pass. For example, "0.5" parses, but once bound it gives 0.5 < 1, so
            // the warning is shown and the window stays open.
            if (IsTextAllowed(txt_FPS.Text) && _convertedFPS >= 1)
            {
                txt_warning.Visibility = Visibility.Hidden;
                _newChangesMade = true;
                // The flag is set before Close so it already reads true while the window is
                // closing.
                this.Close();
            }
            else
            {
                txt_warning.Visibility = Visibility.Visible;
            }
        }

        #endregion

        #region Properties

        public float ConvertedFPS
        {
            get { return _convertedFPS; }
            set
            {
                _convertedFPS = value;
                NotifyPropertyChanged("ConvertedFPS");
            }
        }

        public bool EnableFPSControl
        {
            get { return _enableFPSControl; }
            set
            {
                _enableFPSControl = value;
                NotifyPropertyChanged("EnableFPSControl");
            }
        }

        public bool CanClose
        {
            // This re-checks only parsing, not the minimum rate.
            get { return IsTextAllowed(txt_FPS.Text); }
        }

        public bool NewChangesMade
        {
            get { return _newChangesMade; }
            set { _newChangesMade = value; }
        }

        #endregion

        #region Rise Property Changed Events

        public event PropertyChangedEventHandler PropertyChanged;

        public void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        private void txt_FPS_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The button's enabled state follows parsing on every edit. The minimum is not checked
            // until apply.
            btn_ok.IsEnabled = IsTextAllowed(txt_FPS.Text);
        }
    }
}
