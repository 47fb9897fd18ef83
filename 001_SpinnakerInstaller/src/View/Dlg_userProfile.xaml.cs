/*
 * Profile choice dialog with standard user and developer radio buttons, whose choice is mirrored
 * in isProfileDeveloper; standard user is selected when the dialog is created.
 */
using System.Windows;
using System.Windows.Controls;

namespace SpinnakerInstaller.View
{
    /// <summary>
    /// Interaction logic for Dlg_userProfile.xaml
    /// </summary>
    public partial class Dlg_userProfile : System.Windows.Controls.UserControl
    {
        public Dlg_userProfile()
        {
            InitializeComponent();
            // This must come after InitializeComponent, because the radio button fields exist only
            // once the XAML is loaded.
            this.changeToStandardUser();
        }

        public void changeToStandardUser()
        {
            StandardUserRadioButton.IsChecked = true;
        }
        public void changeToDeveloper()
        {
            DeveloperRadioButton.IsChecked = true;
        }

        // Bindable property encoding current state of Radio Buttons
        public bool isProfileDeveloper { get; set; }

        /// <summary>
        /// The Checked handlers set the flag so that it follows whichever button is on.
        /// </summary>
        private void StandardUser_Checked(object sender, RoutedEventArgs e)
        {
            isProfileDeveloper = false;
        }

        private void Developer_Checked(object sender, RoutedEventArgs e)
        {
            isProfileDeveloper = true;
        }

    }
}
