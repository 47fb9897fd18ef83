using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using System.Xml.Linq;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using SpinnakerInstaller.Model;
using ErrorEventArgs = Microsoft.Tools.WindowsInstallerXml.Bootstrapper.ErrorEventArgs;

namespace SpinnakerInstaller.ViewModel
{
    /// <summary>
    /// The state behind RootView: which wizard page shows, what the pages hold, and the engine's
    /// Detect, Plan and Apply steps. Engine events arrive off the UI thread; every property change
    /// is made on SpinnakerBA.BootstrapperDispatcher. Ending the wizard shuts that dispatcher down,
    /// after which SpinnakerBA.Run hands FinalResult to the engine.
    /// </summary>
    public class InstallViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// The pages in wizard order (Welcome to VerifyReady), then the pages outside the wizard.
        /// </summary>
        private enum Page
        {
            None,
            Welcome,
            AnalyticsConsent,
            Deprecation,
            License,
            UserProfile,
            FeatureSelection,
            InterfaceSelection,
            VerifyReady,
            NewerDetected,
            ShowProgress,
            Finished
        }

        /// <summary>
        /// Exit code for a setup the user ended before anything was changed (ERROR_INSTALL_USEREXIT).
        /// </summary>
        private const int UserExit = 1602;

        private readonly BootstrapperApplicationModel _model;

        // Wizard position; Back returns to the pages in _history.
        private Page _page = Page.Welcome;
        private readonly Stack<Page> _history = new Stack<Page>();

        // Detection results, written by engine events before DetectComplete.
        private bool _installed;
        private bool _newerDetected;
        private readonly List<string> _detectedFeatures = new List<string>();
        private bool _detectSucceeded;
        private bool _oldSaperaDetected;
        private bool _oldWindowsDetected;

        // Plan and Apply state. _selectedFeatures is read by PlanMsiFeature on the engine thread.
        private List<string> _selectedFeatures = new List<string>();
        private bool _planning;
        private volatile bool _applying;
        private bool _applySucceeded;
        private volatile bool _cancelRequested;
        private bool _shutdownStarted;
        private string _errorMessage;

        // Progress of the cache and execute phases, 0-100 each.
        private int _phaseCount = 1;
        private int _cacheProgress;
        private int _executeProgress;

        private bool _dlgWelcomeEnabled = true;
        private string _dlgWelcomeHeaderText;
        private string _dlgWelcomeBodyText;
        private bool _dlgAnalyticsConsentEnabled;
        private bool _analyticsConsentAccepted;
        private bool _dlgNewerDetectedEnabled;
        private string _dlgVersionDetectedText;
        private bool _dlgLicenseEnabled;
        private bool _dlgLicenseCheckBox;
        private bool _dlgDeprecationEnabled;
        private bool _dlgUserProfileEnabled;
        private bool _userProfileDeveloper;
        private bool _userProfileStandardUser = true;
        private bool _userProfileGigEDriverWarningWindowsEnabled;
        private bool _userProfileGigEDriverWarningSaperaEnabled;
        private bool _dlgFeatureSelectionEnabled;
        private List<FeatureTreeModel> _featureTreeRoot;
        private bool _dlgInterfaceSelectionEnabled;
        private bool _gigEInterfaceEnable = true;
        private bool _launchAdapterConfigGUI;
        private string _gevEnableDisableText;
        private bool _dlgVerifyReadyEnabled;
        private string _installPath;
        private string _verifyReadyHeaderText;
        private bool _dlgShowProgressEnabled;
        private int _progress;
        private string _message;
        private string _percentMessage;
        private bool _dlgFinishedEnabled;
        private string _finishedTextHeader;
        private bool _finishedTextBodyEnabled;
        private string _finishedTextBody;
        private bool _showRebootText;
        private string _showRebootTextBody;
        private bool _dlgFinishedTempLinkEnabled;
        private bool _openDocs;
        private bool _showDocsOption;

        /// <summary>
        /// Builds the feature tree, the page texts and the commands, and subscribes to the engine
        /// events. Run creates this before Detect, so no detection event is missed.
        /// </summary>
        public InstallViewModel(BootstrapperApplicationModel model)
        {
            _model = model;

            // InitTree also builds the ignore list that SetTree reads.
            FeatureTreeRoot = FeatureTreeModel.InitTree();

            DlgWelcomeHeaderText = "Welcome to the setup of " + ProductName;
            DlgWelcomeBodyText = "This wizard installs " + ProductName + " on your computer. Click Next to continue or Cancel to exit.";
            VerifyReadyHeaderText = "Setup is ready to install " + ProductName + " into the folder below. Click Install to begin.";
            GevEnableDisableText = "GigE Vision lets the software find and stream from GigE cameras on the network interfaces of this computer. " +
                "It can be turned on or off for each interface later.";

            BackCommand = new RelayCommand(Back, () => IsWizardPage(_page) && _history.Count > 0 && !_planning);
            NextCommand = new RelayCommand(Next, CanNext);
            InstallCommand = new RelayCommand(Install, () => _page == Page.VerifyReady && DlgLicenseCheckBox && !_planning);
            CancelCommand = new RelayCommand(Cancel, () => _page != Page.Finished);

            BootstrapperApplication ba = _model.BootstrapperApplication;
            ba.DetectBegin += DetectBegin;
            ba.DetectRelatedBundle += DetectRelatedBundle;
            ba.DetectMsiFeature += DetectMsiFeature;
            ba.DetectComplete += DetectComplete;
            ba.PlanMsiFeature += PlanMsiFeature;
            ba.PlanComplete += PlanComplete;
            ba.ApplyBegin += ApplyBegin;
            ba.ApplyPhaseCount += ApplyPhaseCount;
            ba.CacheAcquireProgress += CacheAcquireProgress;
            ba.ExecutePackageBegin += ExecutePackageBegin;
            ba.ExecuteMsiMessage += ExecuteMsiMessage;
            ba.ExecuteProgress += ExecuteProgress;
            ba.Error += Error;
            ba.ApplyComplete += ApplyComplete;
        }

        #region Bound properties

        /// <summary>Shows the Welcome page.</summary>
        public bool DlgWelcomeEnabled { get { return _dlgWelcomeEnabled; } private set { Set(ref _dlgWelcomeEnabled, value); } }
        /// <summary>Heading of the Welcome page.</summary>
        public string DlgWelcomeHeaderText { get { return _dlgWelcomeHeaderText; } private set { Set(ref _dlgWelcomeHeaderText, value); } }
        /// <summary>Body of the Welcome page.</summary>
        public string DlgWelcomeBodyText { get { return _dlgWelcomeBodyText; } private set { Set(ref _dlgWelcomeBodyText, value); } }

        /// <summary>Shows the usage-data page.</summary>
        public bool DlgAnalyticsConsentEnabled { get { return _dlgAnalyticsConsentEnabled; } private set { Set(ref _dlgAnalyticsConsentEnabled, value); } }
        /// <summary>The user's opt-in to usage data; false until the box is ticked.</summary>
        public bool AnalyticsConsentAccepted { get { return _analyticsConsentAccepted; } set { Set(ref _analyticsConsentAccepted, value); } }

        /// <summary>Shows the notice that a newer version is installed.</summary>
        public bool DlgNewerDetectedEnabled { get { return _dlgNewerDetectedEnabled; } private set { Set(ref _dlgNewerDetectedEnabled, value); } }
        /// <summary>Names the newer version found.</summary>
        public string DlgVersionDetectedText { get { return _dlgVersionDetectedText; } private set { Set(ref _dlgVersionDetectedText, value); } }

        /// <summary>Shows the License page.</summary>
        public bool DlgLicenseEnabled { get { return _dlgLicenseEnabled; } private set { Set(ref _dlgLicenseEnabled, value); } }
        /// <summary>
        /// The licence acceptance. Starts false and is written only by the License page's checkbox;
        /// Next past the License page and Install both require it.
        /// </summary>
        public bool DlgLicenseCheckBox { get { return _dlgLicenseCheckBox; } set { Set(ref _dlgLicenseCheckBox, value); } }

        /// <summary>Shows the notice about an old Windows version.</summary>
        public bool DlgDeprecationEnabled { get { return _dlgDeprecationEnabled; } private set { Set(ref _dlgDeprecationEnabled, value); } }

        /// <summary>Shows the user-profile page.</summary>
        public bool DlgUserProfileEnabled { get { return _dlgUserProfileEnabled; } private set { Set(ref _dlgUserProfileEnabled, value); } }
        /// <summary>The developer profile is chosen.</summary>
        public bool UserProfile_Developer { get { return _userProfileDeveloper; } set { Set(ref _userProfileDeveloper, value); } }
        /// <summary>The standard-user profile is chosen (the default).</summary>
        public bool UserProfile_StandardUser { get { return _userProfileStandardUser; } set { Set(ref _userProfileStandardUser, value); } }
        /// <summary>Shows why GigE drivers are off on an old Windows version.</summary>
        public bool UserProfile_GigEDriverWarningWindowsEnabled { get { return _userProfileGigEDriverWarningWindowsEnabled; } private set { Set(ref _userProfileGigEDriverWarningWindowsEnabled, value); } }
        /// <summary>Shows why GigE drivers are off when an incompatible third-party GigE SDK is installed.</summary>
        public bool UserProfile_GigEDriverWarningSaperaEnabled { get { return _userProfileGigEDriverWarningSaperaEnabled; } private set { Set(ref _userProfileGigEDriverWarningSaperaEnabled, value); } }

        /// <summary>Shows the feature-selection page.</summary>
        public bool DlgFeatureSelectionEnabled { get { return _dlgFeatureSelectionEnabled; } private set { Set(ref _dlgFeatureSelectionEnabled, value); } }
        /// <summary>The feature tree: one root whose FeatureName values are the bundle's MSI feature ids.</summary>
        public List<FeatureTreeModel> FeatureTreeRoot { get { return _featureTreeRoot; } private set { Set(ref _featureTreeRoot, value); } }

        /// <summary>Shows the GigE interface page.</summary>
        public bool DlgInterfaceSelectionEnabled { get { return _dlgInterfaceSelectionEnabled; } private set { Set(ref _dlgInterfaceSelectionEnabled, value); } }
        /// <summary>Enables GigE Vision on the network interfaces (EnableGEVInterfaces).</summary>
        public bool GigEInterfaceEnable { get { return _gigEInterfaceEnable; } set { Set(ref _gigEInterfaceEnable, value); } }
        /// <summary>Starts the adapter configuration tool when setup closes after a success.</summary>
        public bool LaunchAdapterConfigGUI { get { return _launchAdapterConfigGUI; } set { Set(ref _launchAdapterConfigGUI, value); } }
        /// <summary>Explains the GigE Vision choice.</summary>
        public string GevEnableDisableText { get { return _gevEnableDisableText; } set { Set(ref _gevEnableDisableText, value); } }

        /// <summary>Shows the ready-to-install page.</summary>
        public bool DlgVerifyReadyEnabled { get { return _dlgVerifyReadyEnabled; } private set { Set(ref _dlgVerifyReadyEnabled, value); } }
        /// <summary>The installation folder, written to InstallFolder before planning.</summary>
        public string InstallPath { get { return _installPath; } set { Set(ref _installPath, value); } }
        /// <summary>Heading of the ready-to-install page.</summary>
        public string VerifyReadyHeaderText { get { return _verifyReadyHeaderText; } private set { Set(ref _verifyReadyHeaderText, value); } }

        /// <summary>Shows the progress page.</summary>
        public bool DlgShowProgressEnabled { get { return _dlgShowProgressEnabled; } private set { Set(ref _dlgShowProgressEnabled, value); } }
        /// <summary>Overall progress, 0 to 100.</summary>
        public int Progress { get { return _progress; } set { Set(ref _progress, value); } }
        /// <summary>What the engine is doing now.</summary>
        public string Message { get { return _message; } private set { Set(ref _message, value); } }
        /// <summary>Progress as a percentage text.</summary>
        public string PercentMessage { get { return _percentMessage; } private set { Set(ref _percentMessage, value); } }

        /// <summary>Shows the Finished page.</summary>
        public bool DlgFinishedEnabled { get { return _dlgFinishedEnabled; } private set { Set(ref _dlgFinishedEnabled, value); } }
        /// <summary>Heading of the Finished page.</summary>
        public string FinishedTextHeader { get { return _finishedTextHeader; } private set { Set(ref _finishedTextHeader, value); } }
        /// <summary>Shows the body of the Finished page.</summary>
        public bool FinishedTextBodyEnabled { get { return _finishedTextBodyEnabled; } private set { Set(ref _finishedTextBodyEnabled, value); } }
        /// <summary>Body of the Finished page: the result, or the error.</summary>
        public string FinishedTextBody { get { return _finishedTextBody; } private set { Set(ref _finishedTextBody, value); } }
        /// <summary>Shows the restart notice.</summary>
        public bool ShowRebootText { get { return _showRebootText; } private set { Set(ref _showRebootText, value); } }
        /// <summary>The restart notice.</summary>
        public string ShowRebootTextBody { get { return _showRebootTextBody; } private set { Set(ref _showRebootTextBody, value); } }
        /// <summary>Shows the link to the engine's log (after a failure).</summary>
        public bool DlgFinishedTempLinkEnabled { get { return _dlgFinishedTempLinkEnabled; } private set { Set(ref _dlgFinishedTempLinkEnabled, value); } }
        /// <summary>Opens the installation folder when setup closes after a success.</summary>
        public bool OpenDocs { get { return _openDocs; } set { Set(ref _openDocs, value); } }
        /// <summary>Offers OpenDocs: after a successful install with the API documentation.</summary>
        public bool ShowDocsOption { get { return _showDocsOption; } private set { Set(ref _showDocsOption, value); } }

        public ICommand BackCommand { get; private set; }
        public ICommand NextCommand { get; private set; }
        public ICommand InstallCommand { get; private set; }
        /// <summary>
        /// Runs from the Cancel button and from every close of the window, so it may run twice.
        /// </summary>
        public ICommand CancelCommand { get; private set; }

        #endregion

        #region Page flow

        private string ProductName
        {
            get { return _model.InstallerName ?? "the software"; }
        }

        private bool HasUI
        {
            get { return _model.Command.Display == Display.Full || _model.Command.Display == Display.Passive; }
        }

        private static bool IsWizardPage(Page page)
        {
            return page >= Page.Welcome && page <= Page.VerifyReady;
        }

        /// <summary>
        /// Makes exactly one page visible.
        /// </summary>
        private void ShowPage(Page page)
        {
            _page = page;
            DlgWelcomeEnabled = page == Page.Welcome;
            DlgAnalyticsConsentEnabled = page == Page.AnalyticsConsent;
            DlgDeprecationEnabled = page == Page.Deprecation;
            DlgLicenseEnabled = page == Page.License;
            DlgUserProfileEnabled = page == Page.UserProfile;
            DlgFeatureSelectionEnabled = page == Page.FeatureSelection;
            DlgInterfaceSelectionEnabled = page == Page.InterfaceSelection;
            DlgVerifyReadyEnabled = page == Page.VerifyReady;
            DlgNewerDetectedEnabled = page == Page.NewerDetected;
            DlgShowProgressEnabled = page == Page.ShowProgress;
            DlgFinishedEnabled = page == Page.Finished;
            CommandManager.InvalidateRequerySuggested();
        }

        /// <summary>
        /// Next needs a successful Detect, and on the License page the accepted licence. The
        /// ready-to-install page goes on only through Install.
        /// </summary>
        private bool CanNext()
        {
            if (_page == Page.Finished)
                return true;
            if (!_detectSucceeded || _planning || !IsWizardPage(_page) || _page == Page.VerifyReady)
                return false;
            return _page != Page.License || DlgLicenseCheckBox;
        }

        private void Next(object parameter)
        {
            Page next;
            switch (_page)
            {
                case Page.Welcome:
                    next = Page.AnalyticsConsent;
                    break;
                case Page.AnalyticsConsent:
                    next = _oldWindowsDetected ? Page.Deprecation : Page.License;
                    break;
                case Page.Deprecation:
                    next = Page.License;
                    break;
                case Page.License:
                    if (!DlgLicenseCheckBox)
                        return;
                    next = Page.UserProfile;
                    break;
                case Page.UserProfile:
                    if (!_installed)
                        FeatureTreeModel.SetUserProfileTreeSelection(UserProfile_Developer, FeatureTreeRoot[0], _oldSaperaDetected, _oldWindowsDetected);
                    next = Page.FeatureSelection;
                    break;
                case Page.FeatureSelection:
                    next = SelectedFeatures().Contains(FeatureTreeModel.Feature_GigEDrivers) ? Page.InterfaceSelection : Page.VerifyReady;
                    break;
                case Page.InterfaceSelection:
                    next = Page.VerifyReady;
                    break;
                case Page.Finished:
                    // "Close": closing the window runs CancelCommand, which ends the setup.
                    Window window = parameter as Window;
                    if (window != null)
                        window.Close();
                    return;
                default:
                    return;
            }
            _history.Push(_page);
            ShowPage(next);
        }

        private void Back(object parameter)
        {
            if (_history.Count > 0)
                ShowPage(_history.Pop());
        }

        /// <summary>
        /// Plans an install (or a change of an installed bundle) from the wizard's choices. This is
        /// the only way to an install, and it requires the licence accepted on the License page.
        /// </summary>
        private void Install(object parameter)
        {
            if (!DlgLicenseCheckBox || _page != Page.VerifyReady || _planning)
                return;

            List<string> selected = SelectedFeatures();
            if (!String.IsNullOrEmpty(InstallPath))
                _model.InstallDirectory = InstallPath;
            _model.InstallUSBCam3Signed = Flag(selected.Contains(FeatureTreeModel.Feature_USBDrivers));
            _model.InstallUSBCamSigned = Flag(selected.Contains(FeatureTreeModel.Feature_USBDriversLegacy));
            _model.InstallPGRLWFSigned = Flag(selected.Contains(FeatureTreeModel.Feature_GigEDrivers));
            _model.EnableGEVInterfaces = Flag(GigEInterfaceEnable);

            Plan(_model.Command.Action == LaunchAction.Modify ? LaunchAction.Modify : LaunchAction.Install, selected);
        }

        private void Plan(LaunchAction action, List<string> selected)
        {
            _selectedFeatures = selected;
            _planning = true;
            CommandManager.InvalidateRequerySuggested();
            _model.PlanAction(action);
        }

        /// <summary>
        /// Before Apply: ends the setup with a user exit. During Apply: asks the engine to cancel
        /// (answered in the next progress event); ApplyComplete then ends the setup. On the
        /// Finished page: keeps the result and, after a success, opens what the user asked for.
        /// </summary>
        private void Cancel(object parameter)
        {
            if (_shutdownStarted)
                return;

            if (_applying)
            {
                _cancelRequested = true;
                return;
            }

            if (_page == Page.Finished)
            {
                if (_applySucceeded)
                    LaunchAfterInstall();
            }
            else
            {
                _cancelRequested = true;
                _model.FinalResult = UserExit;
            }
            Shutdown();
        }

        /// <summary>
        /// Ends Dispatcher.Run in SpinnakerBA.Run, which then hands FinalResult to the engine.
        /// </summary>
        private void Shutdown()
        {
            _shutdownStarted = true;
            SpinnakerBA.BootstrapperDispatcher.InvokeShutdown();
        }

        /// <summary>
        /// Shows the result on the Finished page, or ends the setup when no page is shown or the
        /// user cancelled. FinalResult is already set.
        /// </summary>
        private void ShowFinished(bool success, string header, string body, bool restart)
        {
            if (!HasUI || _cancelRequested)
            {
                Shutdown();
                return;
            }

            _planning = false;
            FinishedTextHeader = header;
            FinishedTextBody = body;
            FinishedTextBodyEnabled = !String.IsNullOrEmpty(body);
            ShowRebootText = restart;
            ShowRebootTextBody = restart ? "A restart of the computer is required to complete the setup." : null;
            DlgFinishedTempLinkEnabled = !success;
            ShowPage(Page.Finished);
        }

        private string FailureText(int status)
        {
            return _errorMessage ?? String.Format(CultureInfo.InvariantCulture, "Error 0x{0:X8}.", status);
        }

        #endregion

        #region Engine events

        private void DetectBegin(object sender, DetectBeginEventArgs e)
        {
            _installed = e.Installed;
        }

        private void DetectRelatedBundle(object sender, DetectRelatedBundleEventArgs e)
        {
            if (e.Operation == RelatedOperation.Downgrade)
            {
                _newerDetected = true;
                Dispatch(() => DlgVersionDetectedText = "Version " + e.Version + " is installed on this computer. Setup does not replace it with an older version.");
            }
        }

        private void DetectMsiFeature(object sender, DetectMsiFeatureEventArgs e)
        {
            if (_installed && e.State == FeatureState.Local)
                _detectedFeatures.Add(e.FeatureId);
        }

        /// <summary>
        /// Uninstall, and Repair of an installed product, plan at once, in every display mode. Anything
        /// else goes through the wizard; without a wizard to accept the licence in, nothing is installed.
        /// </summary>
        private void DetectComplete(object sender, DetectCompleteEventArgs e)
        {
            Dispatch(() =>
            {
                if (e.Status < 0)
                {
                    _model.FinalResult = e.Status;
                    ShowFinished(false, "Setup could not check this computer", FailureText(e.Status), false);
                    return;
                }

                if (_installed)
                    FeatureTreeModel.SetTree(FeatureTreeRoot[0], _detectedFeatures);

                LaunchAction action = _model.Command.Action;
                if (action == LaunchAction.Uninstall || (action == LaunchAction.Repair && _installed))
                {
                    if (HasUI)
                        ShowPage(Page.ShowProgress);
                    Plan(action, SelectedFeatures());
                    return;
                }

                if (!HasUI)
                {
                    _model.FinalResult = UserExit;
                    Shutdown();
                    return;
                }

                if (_newerDetected)
                {
                    ShowPage(Page.NewerDetected);
                    return;
                }

                _oldSaperaDetected = !String.IsNullOrEmpty(_model.InstallSaperaKey);
                _oldWindowsDetected = OldWindowsDetected();
                UserProfile_GigEDriverWarningSaperaEnabled = _oldSaperaDetected;
                UserProfile_GigEDriverWarningWindowsEnabled = _oldWindowsDetected;
                InstallPath = _model.InstallDirectory;
                _detectSucceeded = true;
                CommandManager.InvalidateRequerySuggested();
            });
        }

        /// <summary>
        /// Each MSI feature is installed when its item (heading or leaf) is checked, and left out
        /// otherwise. An uninstall or a repair keeps the engine's plan.
        /// </summary>
        private void PlanMsiFeature(object sender, PlanMsiFeatureEventArgs e)
        {
            if (_model.PlannedAction == LaunchAction.Install || _model.PlannedAction == LaunchAction.Modify)
                e.State = _selectedFeatures.Contains(e.FeatureId) ? FeatureState.Local : FeatureState.Absent;
        }

        private void PlanComplete(object sender, PlanCompleteEventArgs e)
        {
            if (e.Status >= 0 && !_cancelRequested)
            {
                // From here a cancel waits for ApplyComplete.
                _applying = true;
                _model.ApplyAction();
                return;
            }

            Dispatch(() =>
            {
                _model.FinalResult = _cancelRequested ? UserExit : e.Status;
                ShowFinished(false, "Setup could not prepare the installation", FailureText(e.Status), false);
            });
        }

        private void ApplyBegin(object sender, ApplyBeginEventArgs e)
        {
            Dispatch(() =>
            {
                _applying = true;
                Progress = 0;
                PercentMessage = "0%";
                if (HasUI)
                    ShowPage(Page.ShowProgress);
            });
        }

        private void ApplyPhaseCount(object sender, ApplyPhaseCountArgs e)
        {
            _phaseCount = Math.Max(1, e.PhaseCount);
        }

        private void CacheAcquireProgress(object sender, CacheAcquireProgressEventArgs e)
        {
            _cacheProgress = e.OverallPercentage;
            UpdateProgress();
            AnswerCancel(e);
        }

        private void ExecuteProgress(object sender, ExecuteProgressEventArgs e)
        {
            _executeProgress = e.OverallPercentage;
            UpdateProgress();
            AnswerCancel(e);
        }

        private void ExecutePackageBegin(object sender, ExecutePackageBeginEventArgs e)
        {
            Dispatch(() => Message = "Processing " + e.PackageId);
            AnswerCancel(e);
        }

        private void ExecuteMsiMessage(object sender, ExecuteMsiMessageEventArgs e)
        {
            if (e.MessageType == InstallMessage.ActionStart)
                Dispatch(() => Message = e.Message);
            AnswerCancel(e);
        }

        /// <summary>
        /// Keeps the message for the Finished page; the answer is left to the engine.
        /// </summary>
        private void Error(object sender, ErrorEventArgs e)
        {
            _errorMessage = e.ErrorMessage;
        }

        private void ApplyComplete(object sender, ApplyCompleteEventArgs e)
        {
            _model.FinalResult = e.Status;
            Dispatch(() =>
            {
                _applying = false;
                bool success = e.Status >= 0;
                bool install = _model.PlannedAction == LaunchAction.Install || _model.PlannedAction == LaunchAction.Modify;
                _applySucceeded = success;
                if (success && install)
                    SaveAnalyticsConsent();

                ShowDocsOption = success && install && _selectedFeatures.Contains(FeatureTreeModel.Feature_APIDocs);
                if (success)
                    ShowFinished(true, "Setup completed successfully", ProductName + " was " + ActionDoneText(_model.PlannedAction) + ".",
                        e.Restart == ApplyRestart.RestartRequired);
                else
                    ShowFinished(false, "Setup failed", FailureText(e.Status), e.Restart == ApplyRestart.RestartRequired);
            });
        }

        #endregion

        #region Helpers

        private static void Dispatch(Action action)
        {
            SpinnakerBA.BootstrapperDispatcher.Invoke(action);
        }

        private void AnswerCancel(ResultEventArgs e)
        {
            if (_cancelRequested)
                e.Result = Result.Cancel;
        }

        private void UpdateProgress()
        {
            int progress = Math.Min(100, (_cacheProgress + _executeProgress) / _phaseCount);
            Dispatch(() =>
            {
                Progress = progress;
                PercentMessage = progress + "%";
            });
        }

        /// <summary>
        /// The checked items of the feature tree, headings included.
        /// </summary>
        private List<string> SelectedFeatures()
        {
            List<string> selected = new List<string>();
            FeatureTreeModel.GetTree(FeatureTreeRoot[0], selected);
            return selected;
        }

        private static string Flag(bool value)
        {
            return value ? "1" : "0";
        }

        private static string ActionDoneText(LaunchAction action)
        {
            switch (action)
            {
                case LaunchAction.Uninstall: return "removed";
                case LaunchAction.Repair: return "repaired";
                case LaunchAction.Modify: return "changed";
                default: return "installed";
            }
        }

        /// <summary>
        /// OperatingSystemName holds the Windows product name (e.g. "Windows 7 Professional"). A
        /// version number below 10 in it marks a Windows older than the GigE driver needs. An empty
        /// or undeclared variable counts as current.
        /// </summary>
        private bool OldWindowsDetected()
        {
            string os = _model.OperatingSystemName;
            if (String.IsNullOrEmpty(os))
                return false;

            foreach (string word in os.Split(' '))
            {
                double version;
                if (Double.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out version))
                    return version < 10;
            }
            return false;
        }

        /// <summary>
        /// Writes the usage-data choice where the viewer reads it (privacy.xml, Disabled = not
        /// accepted). The folder is machine-wide; a failed write is logged.
        /// </summary>
        private void SaveAnalyticsConsent()
        {
            try
            {
                string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Spinnaker", "privacy.xml");
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                new XDocument(new XElement("PrivacyConfig", new XElement("Disabled", (!AnalyticsConsentAccepted).ToString().ToLower()))).Save(path);
            }
            catch (Exception ex)
            {
                _model.LogMessage("Could not save the usage data choice: " + ex.Message);
            }
        }

        /// <summary>
        /// After a successful setup: opens the installation folder (OpenDocs) and starts the first
        /// adapter configuration tool found under it (LaunchAdapterConfigGUI).
        /// </summary>
        private void LaunchAfterInstall()
        {
            try
            {
                if (OpenDocs && Directory.Exists(InstallPath))
                    Process.Start(InstallPath);

                if (LaunchAdapterConfigGUI && Directory.Exists(InstallPath))
                {
                    string[] filePath = Directory.GetFiles(InstallPath, "AdapterConfigGUI_v???.exe", SearchOption.AllDirectories);
                    if (filePath.Length > 0)
                        Process.Start(filePath[0]);
                }
            }
            catch (Exception ex)
            {
                _model.LogMessage("Could not start a program after setup: " + ex.Message);
            }
        }

        #endregion

        private void Set<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
                return;
            field = value;
            NotifyPropertyChanged(propertyName);
        }

        void NotifyPropertyChanged(String info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
