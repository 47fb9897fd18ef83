/*
 * Builds the installer's main window as one canvas that stacks every wizard page and leaves the
 * view model to decide which page is visible. The constructor creates each page, binds its root
 * control's Visibility to a boolean on the view model through a shared
 * BooleanToVisibilityConverter, and binds the page's text, check boxes, radio buttons, tree and
 * progress bar to other view-model properties. Moving between pages therefore needs no code here:
 * the view model flips its flags and WPF shows or hides the matching canvases. Closing the window
 * always runs the view model's cancel command, and the remaining handlers let the user drag the
 * window and stop a second install click.
 */
using SpinnakerInstaller.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace SpinnakerInstaller.View
{
    public partial class RootView : Window
    {
        /// <summary>
        /// Holds the most recent binding for the feature, interface and verify pages; it is
        /// reassigned each time, so it keeps only the last of them after construction.
        /// </summary>
        private Binding featureBinding;
        /// <summary>
        /// One converter instance serves every visibility binding, because it holds no state: true
        /// maps to Visible and false to Collapsed.
        /// </summary>
        private BooleanToVisibilityConverter myconverter;

        /// <summary>
        /// Everything is wired once here, so the view model must already hold its initial flags and
        /// texts; later changes reach the pages only if the view model raises property-change
        /// notifications.
        /// </summary>
        public RootView(InstallViewModel viewModel)
        {
            InitializeComponent();
            // Makes the view model the default source for bindings declared in the window's own
            // markup; the bindings built below set Source explicitly instead.
            this.DataContext = viewModel;
            this.Title = "Spinnaker SDK 4.3.0.190 Installer";

            // Create our dialogs
            Dlg_welcome dlgWelcome = new Dlg_welcome();
            Dlg_analyticsConsent dlgAnalyticsConsent = new Dlg_analyticsConsent();
            Dlg_newerDetected dlgNewerDetected = new Dlg_newerDetected();
            Dlg_license dlgLicense = new Dlg_license();
            Dlg_deprecation dlgDeprecation = new Dlg_deprecation();
            Dlg_userProfile dlgUserProfile = new Dlg_userProfile();
            // Only the feature and verify pages receive the view model directly, so they can reach
            // it beyond the bindings set up here.
            Dlg_featureSelection dlgFeatureSelection = new Dlg_featureSelection(viewModel);
            Dlg_interfaceSelection dlgInterfaceSelection = new Dlg_interfaceSelection();
            Dlg_verifyReady dlgVerifyReady = new Dlg_verifyReady(viewModel);
            Dlg_showProgress dlgShowProgress = new Dlg_showProgress();
            Dlg_finished dlgFinished = new Dlg_finished();

            // Bind each dialog's control to the corresponding boolean property
            // in the viewModel that shows/hides that dialog.
            myconverter = new BooleanToVisibilityConverter();
            // A fresh Binding is created for every target because WPF seals a binding once it is
            // applied, and changing its path or converter afterwards would throw.
            Binding myBinding = new Binding("DlgWelcomeEnabled");
            myBinding.Source = viewModel;
            myBinding.Converter = myconverter;
            dlgWelcome.WelcomeDialogControl.SetBinding(Canvas.VisibilityProperty, myBinding);

            // Text bindings use no converter, so the string property is shown as it is; a null
            // value shows an empty block.
            myBinding = new Binding("DlgWelcomeHeaderText");
            myBinding.Source = viewModel;
            dlgWelcome.WelcomeDialog_HeaderText.SetBinding(TextBlock.TextProperty, myBinding);

            myBinding = new Binding("DlgWelcomeBodyText");
            myBinding.Source = viewModel;
            dlgWelcome.WelcomeDialog_BodyText.SetBinding(TextBlock.TextProperty, myBinding);

            // Added to disclose usage data collection during install
            myBinding = new Binding("DlgAnalyticsConsentEnabled");
            myBinding.Source = viewModel;
            myBinding.Converter = myconverter;
            dlgAnalyticsConsent.AnalyticsConsentDialogControl.SetBinding(Canvas.VisibilityProperty, myBinding);

            // CheckBox.IsChecked binds two-way by default, so ticking the box writes straight back
            // to the view model's consent property.
            myBinding = new Binding("AnalyticsConsentAccepted");
            myBinding.Source = viewModel;
            dlgAnalyticsConsent.AnalyticsConsentCheckBox.SetBinding(CheckBox.IsCheckedProperty, myBinding);

            myBinding = new Binding("DlgNewerDetectedEnabled");
            myBinding.Source = viewModel;
            myBinding.Converter = myconverter;
            dlgNewerDetected.NewerDetectedDialogControl.SetBinding(Canvas.VisibilityProperty, myBinding);

            myBinding = new Binding("DlgVersionDetectedText");
            myBinding.Source = viewModel;
            dlgNewerDetected.dlgVersionDetectedTextBlock.SetBinding(TextBlock.TextProperty, myBinding);

            myBinding = new Binding("DlgLicenseEnabled");
            myBinding.Source = viewModel;
            myBinding.Converter = myconverter;
            dlgLicense.LicenseDialogControl.SetBinding(Canvas.VisibilityProperty, myBinding);

            myBinding = new Binding("DlgLicenseCheckBox");
            myBinding.Source = viewModel;
            dlgLicense.LicenseCheckBox.SetBinding(CheckBox.IsCheckedProperty, myBinding);

            myBinding = new Binding("DlgDeprecationEnabled");
            myBinding.Source = viewModel;
            myBinding.Converter = myconverter;
            dlgDeprecation.DeprecationDialogControl.SetBinding(Canvas.VisibilityProperty, myBinding);

            myBinding = new Binding("DlgUserProfileEnabled");
            myBinding.Source = viewModel;
            myBinding.Converter = myconverter;
            dlgUserProfile.UserProfileDialogControl.SetBinding(Canvas.VisibilityProperty, myBinding);

            // The two radio buttons bind to separate view-model booleans; both default to two-way,
            // so the view model receives each button's checked state and must keep the pair
            // consistent itself.
            myBinding = new Binding("UserProfile_Developer");
            myBinding.Source = viewModel;
            dlgUserProfile.DeveloperRadioButton.SetBinding(RadioButton.IsCheckedProperty, myBinding);

            myBinding = new Binding("UserProfile_StandardUser");
            myBinding.Source = viewModel;
            dlgUserProfile.StandardUserRadioButton.SetBinding(RadioButton.IsCheckedProperty, myBinding);

            // These two warning panels inside the user-profile page are hidden or shown
            // independently of the page itself, so either can appear only while its flag and the
            // page flag are both true.
            myBinding = new Binding("UserProfile_GigEDriverWarningWindowsEnabled");
            myBinding.Source = viewModel;
            myBinding.Converter = myconverter;
            dlgUserProfile.GigEDriverWindowsWarning.SetBinding(Canvas.VisibilityProperty, myBinding);

            myBinding = new Binding("UserProfile_GigEDriverWarningSaperaEnabled");
            myBinding.Source = viewModel;
            myBinding.Converter = myconverter;
            dlgUserProfile.GigEDriverSaperaWarning.SetBinding(Canvas.VisibilityProperty, myBinding);

            // A field is reused here in place of the local variable; it works the same way, and a
            // new Binding is still created for each target.
            featureBinding = new Binding("DlgFeatureSelectionEnabled");
            featureBinding.Source = viewModel;
            featureBinding.Converter = myconverter;
            dlgFeatureSelection.FeatureSelectionControl.SetBinding(Canvas.VisibilityProperty, featureBinding);

            // The tree's items come from FeatureTreeRoot, so the view model must expose a
            // collection there; if it is null, the tree shows no items.
            myBinding = new Binding("FeatureTreeRoot");
            myBinding.Source = viewModel;
            dlgFeatureSelection.treeView1.SetBinding(TreeView.ItemsSourceProperty, myBinding);

            featureBinding = new Binding("DlgInterfaceSelectionEnabled");
            featureBinding.Source = viewModel;
            featureBinding.Converter = myconverter;
            dlgInterfaceSelection.InterfaceSelectionDialogControl.SetBinding(Canvas.VisibilityProperty, featureBinding);

            myBinding = new Binding("GigEInterfaceEnable");
            myBinding.Source = viewModel;
            dlgInterfaceSelection.GigEEnableCheckBox.SetBinding(CheckBox.IsCheckedProperty, myBinding);

            myBinding = new Binding("LaunchAdapterConfigGUI");
            myBinding.Source = viewModel;
            dlgInterfaceSelection.LaunchAdapterConfigGUICheckBox.SetBinding(CheckBox.IsCheckedProperty, myBinding);

            myBinding = new Binding("GevEnableDisableText");
            myBinding.Source = viewModel;
            dlgInterfaceSelection.GevEnableDisableAccessTextBlock.SetBinding(TextBlock.TextProperty, myBinding);

            featureBinding = new Binding("DlgVerifyReadyEnabled");
            featureBinding.Source = viewModel;
            featureBinding.Converter = myconverter;
            dlgVerifyReady.VerifyReadyDialogControl.SetBinding(Canvas.VisibilityProperty, featureBinding);

            // TextBox.Text binds two-way and by default updates the source only when the box loses
            // focus, so a typed path reaches InstallPath once focus leaves the box.
            myBinding = new Binding("InstallPath");
            myBinding.Source = viewModel;
            dlgVerifyReady.txt_installPath.SetBinding(TextBox.TextProperty, myBinding);

            // Bind header text
            myBinding = new Binding("VerifyReadyHeaderText");
            myBinding.Source = viewModel;
            dlgVerifyReady.HeaderText.SetBinding(TextBlock.TextProperty, myBinding);

            // Bind path to progress dialog
            myBinding = new Binding("DlgShowProgressEnabled");
            myBinding.Source = viewModel;
            myBinding.Converter = myconverter;

            dlgShowProgress.ProgressBarControl.SetBinding(Canvas.VisibilityProperty, myBinding);

            // Bind progress bar value
            myBinding = new Binding("Progress");
            myBinding.Source = viewModel;
            dlgShowProgress.progressBar1.SetBinding(ProgressBar.ValueProperty, myBinding);

            // Bind "installing" text
            myBinding = new Binding("Message");
            myBinding.Source = viewModel;
            dlgShowProgress.ExecuteProgressActionDataText.SetBinding(TextBlock.TextProperty, myBinding);

            // Bind percent complete text
            myBinding = new Binding("PercentMessage");
            myBinding.Source = viewModel;
            dlgShowProgress.ExecuteProgressPercentText.SetBinding(TextBlock.TextProperty, myBinding);

            // Bind path to completion
            myBinding = new Binding("DlgFinishedEnabled");
            myBinding.Source = viewModel;
            myBinding.Converter = myconverter;
            dlgFinished.FinishedDialogControl.SetBinding(Canvas.VisibilityProperty, myBinding);

            // Bind Finished Text Header
            myBinding = new Binding("FinishedTextHeader");
            myBinding.Source = viewModel;
            dlgFinished.dlgFinished_HeaderText.SetBinding(TextBlock.TextProperty, myBinding);

            // Bind Finished Text Body Visibility
            myBinding = new Binding("FinishedTextBodyEnabled");
            myBinding.Source = viewModel;
            myBinding.Converter = myconverter;
            // The body text block gets two bindings on different properties, visibility here and
            // content below; both apply because each targets its own dependency property.
            dlgFinished.dlgFinished_BodyText.SetBinding(TextBlock.VisibilityProperty, myBinding);

            // Bind Finished Text Body
            myBinding = new Binding("FinishedTextBody");
            myBinding.Source = viewModel;
            dlgFinished.dlgFinished_BodyText.SetBinding(TextBlock.TextProperty, myBinding);

            // Bind path to completion_Reboot
            myBinding = new Binding("ShowRebootText");
            myBinding.Source = viewModel;
            myBinding.Converter = myconverter;
            // The reboot notice uses the same pattern: one flag decides whether it is shown, and a
            // separate property supplies its wording.
            dlgFinished.dlgReboot_Text.SetBinding(TextBlock.VisibilityProperty, myBinding);

            // Bind Reboot Text
            myBinding = new Binding("ShowRebootTextBody");
            myBinding.Source = viewModel;
            dlgFinished.dlgReboot_Text.SetBinding(TextBlock.TextProperty, myBinding);

            myBinding = new Binding("DlgFinishedTempLinkEnabled");
            myBinding.Source = viewModel;
            myBinding.Converter = myconverter;
            dlgFinished.dlgTempLink.SetBinding(TextBlock.VisibilityProperty, myBinding);

            // Bind Open Docs Checkbox
            myBinding = new Binding("OpenDocs");
            myBinding.Source = viewModel;
            dlgFinished.OpenDocsCheckBox.SetBinding(CheckBox.IsCheckedProperty, myBinding);

            // Bind visibility of Open Docs Checkbox
            myBinding = new Binding("ShowDocsOption");
            myBinding.Source = viewModel;
            myBinding.Converter = myconverter;
            // The Open Docs check box can be hidden while still bound two-way, so OpenDocs keeps
            // whatever value it had when the box disappears.
            dlgFinished.OpenDocsCheckBox.SetBinding(CheckBox.VisibilityProperty, myBinding);

            // Add our dialogs as children
            this.mainCanvas.Children.Add(dlgWelcome);
            this.mainCanvas.Children.Add(dlgNewerDetected);
            this.mainCanvas.Children.Add(dlgAnalyticsConsent);
            this.mainCanvas.Children.Add(dlgDeprecation);
            this.mainCanvas.Children.Add(dlgLicense);
            this.mainCanvas.Children.Add(dlgUserProfile);
            this.mainCanvas.Children.Add(dlgFeatureSelection);
            this.mainCanvas.Children.Add(dlgInterfaceSelection);
            this.mainCanvas.Children.Add(dlgVerifyReady);
            this.mainCanvas.Children.Add(dlgShowProgress);
            this.mainCanvas.Children.Add(dlgFinished);

            // This runs on every close, whether after cancel, after finishing or from the title
            // bar, and passes the window as the command parameter.
            Closed += (sender, e) => viewModel.CancelCommand.Execute(this);   // Execute cancel command if window is closed

        }

        /// <summary>
        /// Lets the user move the window by pressing the left button on any part that raises this
        /// event.
        /// </summary>
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove works only while the left mouse button is held down, which is guaranteed
            // here because it is called from the button-down handler.
            DragMove();
        }

        /// <summary>
        /// Only the button's enabled state changes here; the click itself starts no install step in
        /// this method.
        /// </summary>
        private void install_Click(object sender, RoutedEventArgs e)
        {
            // Disable after click so that we dont break the install process
            this.installButton.IsEnabled = false;
        }
    }
}
