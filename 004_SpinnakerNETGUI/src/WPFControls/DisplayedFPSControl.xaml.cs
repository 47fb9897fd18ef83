/*
 * A dialog window for entering a displayed frame rate in a text box whose bindings resolve against
 * the window's own properties. Pressing Return, in the box or anywhere in the window, closes it
 * only when the text parses as a float. The OK button also closes it, and it stays enabled only
 * while the text parses. Either path marks NewChangesMade before closing.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace SpinnakerNET.GUI.WPFControls
{
    public partial class DisplayedFPSControl : Window, INotifyPropertyChanged
    {
        private float _displayedFPS = 0;
        private bool _enableFPSControl = false;
        /// <summary>
        /// Becomes true only on the OK or Return paths below; closing the window any other way
        /// leaves it false.
        /// </summary>
        private bool _newChangesMade = false;

        public float DisplayedFPS 
        { 
            get { return _displayedFPS; }
            set 
            { 
                this._displayedFPS = value;
                NotifyPropertyChanged("DisplayedFPS");
            } 
        }
        public bool EnableFPSControl
        {
            get { return _enableFPSControl; }
            set { _enableFPSControl = value; NotifyPropertyChanged("EnableFPSControl"); }
        }

        /// <summary>
        /// True only while the box text parses as a float; an empty box gives false.
        /// </summary>
        public bool CanClose
        {
            get
            {
                return IsTextAllowed(txt_FPS.Text);
            }
        }

        public bool NewChangesMade
        {
            get { return _newChangesMade; }
            set { _newChangesMade = value; }
        }

        public DisplayedFPSControl()
        {
            InitializeComponent();
            this.DataContext = this; //do this to make sure window elements can bind to this class properties (for refresh)
        }

        public void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Checks only that float.TryParse succeeds, with no range check: "30" and "-5" pass, while
        /// "" and "abc" fail.
        /// </summary>
        private static bool IsTextAllowed(string text)
        {
            float result;
            return float.TryParse(text, out result);
        }

        private void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                if (IsTextAllowed(txt_FPS.Text))
                {
                    _newChangesMade = true;
                    TextBox tBox = (TextBox)sender;
                    // Pushes the typed text into its bound source explicitly, so the bound
                    // property holds the new value before Close runs.
                    System.Windows.Data.BindingExpression be = tBox.GetBindingExpression(TextBox.TextProperty);
                    be.UpdateSource();
                    Close();
                }
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            _newChangesMade = true;
            Close();
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                if (IsTextAllowed(txt_FPS.Text))
                {
                    _newChangesMade = true;
                    Close();
                }
            }
        }

        private void txt_FPS_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Disabling OK on unparseable text is what lets Button_Click close without checking
            // the text itself.
            btn_ok.IsEnabled = IsTextAllowed(txt_FPS.Text);
        }
    }

}
