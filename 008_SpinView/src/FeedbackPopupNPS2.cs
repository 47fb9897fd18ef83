/*
 * A feedback dialog that asks why the user gave their score, what could be improved and for an
 * email address, and writes the answers into a dictionary shared with the caller. The caller
 * passes that dictionary, and it may already hold the score from the earlier dialog. On load, the
 * prompt quotes that score. The email is validated on every keystroke and again on Done. Done
 * writes the answers and closes with DialogResult true only when the email passes. Back closes
 * with UserClickedBack set, so the caller can tell it apart from Done or a plain close.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.Diagnostics;
using System.Windows.Media;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Collections.Generic;

namespace SpinView
{
    /// <summary>
    /// Interaction logic for FeedbackPopupNPS2.xaml
    /// </summary>
    public partial class FeedbackPopupNPS2 : Window, INotifyPropertyChanged
    {
        public bool showCheckbox { get; set; }
        public bool UserClickedBack { get; set; }
        public string UserEmail { get; set; } = "";
        private bool formValid;
        /// <summary>
        /// The setter recolours the email box red when invalid and raises PropertyChanged, so
        /// bindings to FormValid refresh on every assignment.
        /// </summary>
        public bool FormValid
        {
            get { return formValid; }
            set 
            { 
                formValid = value;
                UserResponseEmail.Foreground = value ? System.Windows.SystemColors.ControlTextBrush : System.Windows.Media.Brushes.Red;
                NotifyPropertyChanged();
            }
        }
        private Dictionary<string, string> m_userResponses = null;
        public FeedbackPopupNPS2(bool userInitiated, Dictionary<string, string> userResponses)
        {
            InitializeComponent();
            // This must come after InitializeComponent because the setter touches
            // UserResponseEmail, which exists only once the XAML has been loaded.
            FormValid = true;
            m_userResponses = userResponses;
            // The checkbox is shown only when the survey popped up by itself, not when the user
            // opened it.
            showCheckbox = userInitiated ? false : true;
        }

        protected void NotifyPropertyChanged([CallerMemberName] string name = null)
	    {
		    if (PropertyChanged != null)
		    {
			    PropertyChanged(this, new PropertyChangedEventArgs(name));
		    }
	    }
        public event PropertyChangedEventHandler PropertyChanged;

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The label is rewritten only when a score was stored; for example, a score of "9"
            // gives "What was the main reason for your score (9)?".
            if (m_userResponses.ContainsKey(GAEnums.NPSUserResponse.NPSScore)) {
            GaveUsScoreLabel.Text = string.Format("What was the main reason for your score ({0})?",
                                                                    m_userResponses[GAEnums.NPSUserResponse.NPSScore]);
            }
        }

        private void Hyperlink_RequestNavigate_NPS2(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
        {
            Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
            e.Handled = true;
        }
            
        private void ButtonBack_Click(object sender, RoutedEventArgs e) 
        {
            UserClickedBack = true;
            this.Close();
        }

        private void ButtonDone_Click(object sender, RoutedEventArgs e) 
        {
            // The survey counter is reset and saved before the email check, so it is cleared even
            // when an invalid email keeps the window open.
            Properties.Settings.Default.numOpenedSinceLastSurvey = 0;
            Properties.Settings.Default.Save();
            UserEmail = UserResponseEmail.Text;
            FormValid = Utilities.EmailValid(UserEmail);
            if (FormValid) {
            CollectAnswers();
            DialogResult = true;
            this.Close();
            }
        }

        private void CloseCommandBinding_Executed(object sender, ExecutedRoutedEventArgs e) 
        {
            this.Close();
        }

        private void CollectAnswers() 
        {
            // Indexer assignment adds missing keys and overwrites existing ones, so pressing Done
            // again replaces earlier answers.
            m_userResponses[GAEnums.NPSUserResponse.MainReasonForScore] = UserResponseReason.Text;
            m_userResponses[GAEnums.NPSUserResponse.SuggestedImprovement] = UserResponseImprovement.Text;
            m_userResponses[GAEnums.NPSUserResponse.UserEmail] = UserResponseEmail.Text;
        }

        private void UserResponseEmail_TextChanged(object sender, TextChangedEventArgs e)
        {
            FormValid = Utilities.EmailValid(UserResponseEmail.Text);   
        }
    }
}
