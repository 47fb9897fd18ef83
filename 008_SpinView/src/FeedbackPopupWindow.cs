/*
 * The first survey dialog asks for a score. Clicking a score button stores the button's text in
 * the response dictionary shared with the caller, exposes it as NPSScore and closes with
 * DialogResult true. InternetEnabled is Hidden when a connection is found at construction and
 * Visible otherwise. Setting DontAskChecked saves the no-future-survey preference right away.
 */
using System.Windows;
using log4net;
using System.Collections.Generic;
using System.Windows.Input;
using System.Windows.Controls;  
using System.ComponentModel;
using System.Runtime.CompilerServices;


namespace SpinView
{
    /// <summary>
    /// Interaction logic for FeedbackPopupWindow.xaml
    /// </summary>
    public partial class FeedbackPopupWindow : Window, INotifyPropertyChanged
    {
        public bool showCheckbox { get; set; }

        private Dictionary<string, string> m_userResponses = null;
        private bool dontAskChecked = false;
        private Visibility internetEnabled;
        public Visibility InternetEnabled
        {
            get { return internetEnabled; }
            set 
            { 
                internetEnabled = value;
                NotifyPropertyChanged();
            }
        }

        public bool DontAskChecked
        {
            get { return dontAskChecked; }
            set 
            {
                // The preference is saved on every set, not when the window closes, so ticking the
                // box sticks even if the dialog is dismissed.
                Properties.Settings.Default.noFutureSurveyPopup = value;
                Properties.Settings.Default.Save();
                dontAskChecked = value;
                NotifyPropertyChanged();
            }
        }

        // Use to return NPS score to MainWindow
        public int NPSScore { get; set; } = 0;

        public FeedbackPopupWindow(bool userInitiated, Dictionary<string, string> userResponses)
        {

            m_userResponses = userResponses;
            showCheckbox = userInitiated ? false : true;
            InitializeComponent();
            // Despite the name, the value is Visible only when offline, so anything bound to it
            // appears only without a connection.
            InternetEnabled = Utilities.InternetConnected() ? Visibility.Hidden : Visibility.Visible;
        }

        protected void NotifyPropertyChanged([CallerMemberName] string name = null)
	    {
		    if (PropertyChanged != null)
		    {
			    PropertyChanged(this, new PropertyChangedEventArgs(name));
		    }
	    }
        public event PropertyChangedEventHandler PropertyChanged;

        private void CloseCommandBinding_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            this.Close();
        }

        private void NPS_Click(object sender, RoutedEventArgs e) 
        {
            // Button content must be integer text; for example, "7" is stored as "7" and NPSScore
            // becomes 7. The dictionary is written before int.Parse, which throws on non-numeric
            // content.
            string score = ((Button)sender).Content.ToString();
            m_userResponses[GAEnums.NPSUserResponse.NPSScore] = score;
            NPSScore = int.Parse(score);
            DialogResult = true;
            this.Close();
        }

    }
}
