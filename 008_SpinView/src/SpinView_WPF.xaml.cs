/*
 * Builds SpinView's main window when it loads: it reads the persistent settings, creates the
 * camera list, feature grid, image view and log, puts each in its host panel and reports progress
 * on the splash screen. The camera list's events drive everything after that. A click shows a
 * device's features, a double-click or the start/stop menu shows and streams a camera, and a
 * disconnect, firmware update, driver switch or IP change releases it. _shownCamera and
 * _imageDrawing are the shared state; StartStop and Release compare serial numbers against the
 * shown camera before touching the image view. After the first render a start counter decides
 * whether the survey appears, and closing saves settings, lets go of the camera and disposes the
 * controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using log4net;
using SpinnakerNET;
using SpinnakerNET.GUI;
using SpinnakerNET.GUI.WPFControls;

namespace SpinView
{
    /// <summary>
    /// SpinView's main window: the camera list, the features of the selected device, the image of
    /// the shown camera and the log, joined by the camera list's events.
    /// </summary>
    public partial class SpinView_WPF : Window
    {
        /// <summary>
        /// Telemetry goes to this separately named logger, so Window_Loaded can switch it off
        /// without silencing the main log.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(SpinView_WPF));
        private static readonly ILog analytics = LogManager.GetLogger("Analytics");

        /// <summary>The survey comes back after this many starts.</summary>
        private const int StartsBetweenSurveys = 10;

        private CameraSelectionControl _cameraSelection;
        private PropertyGridControl _propertyGrid;
        private ImageDrawingControl _imageDrawing;
        private LogViewer _logViewer;
        /// <summary>
        /// The camera the image view was last connected to, or null; StartStop and Release match it
        /// to the event's camera by serial number.
        /// </summary>
        private IManagedCamera _shownCamera;

        public SpinView_WPF()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Does nothing when there is no splash screen, so the load steps need no checks of their
        /// own; they pass 10, 30, 55, 70, 85 and 100.
        /// </summary>
        private static void Splash(string message, uint progress)
        {
            if (App.splashScreen != null)
            {
                App.splashScreen.AddMessage(message);
                App.splashScreen.SetProgress(progress);
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            Splash("Loading settings...", 10);
            PersistentSettings settings = PersistentSettings.Instance;
            settings.LoadPersistentSettings();
            // With telemetry disabled the analytics logger's level is Off, so the Notice entry
            // that RunSurvey writes is dropped.
            if (PrivacyConfigWindow.ReadTelemetryDisabledSetting())
            {
                ((log4net.Repository.Hierarchy.Logger)analytics.Logger).Level = log4net.Core.Level.Off;
            }

            Splash("Finding cameras...", 30);
            _cameraSelection = new CameraSelectionControl();
            _cameraSelection.ApplySettings(settings);
            // A click only shows features; a double-click also streams images.
            _cameraSelection.OnDeviceClicked += (s, args) => ShowFeatures(args);
            _cameraSelection.OnDeviceDoubleClicked += (s, args) => ShowCamera(args);
            _cameraSelection.RegisterConfigureDeviceContextMenuEvent((s, args) => ShowFeatures(args));
            _cameraSelection.RegisterStartStopContextMenuEvent(StartStop);
            // These four actions cut or change the link to the camera, so Release lets both views
            // drop it and deinitialises it.
            _cameraSelection.RegisterDisconnectDeviceMenuEvent((s, args) => Release(args.Camera));
            _cameraSelection.RegisterFirmwareUpdateStartingEvent((s, args) => Release(args.Camera));
            _cameraSelection.RegisterDriverSwitchStartingEvent((s, args) => Release(args.Camera));
            _cameraSelection.RegisterIPConfigStartingEvent((s, args) => Release(args.Camera));
            CameraSelectionHost.Children.Add(_cameraSelection);

            Splash("Creating the feature view...", 55);
            _propertyGrid = new PropertyGridControl();
            _propertyGrid.ApplySettings(settings);
            PropertyGridHost.Children.Add(_propertyGrid);

            Splash("Creating the image view...", 70);
            // This first image control is replaced in ShowCamera every time a camera is shown.
            _imageDrawing = new ImageDrawingControl();
            _imageDrawing.ApplySettings(settings);
            ImageHost.Children.Add(_imageDrawing);

            Splash("Creating the log...", 85);
            _logViewer = new LogViewer();
            _logViewer.ApplySettings(settings);
            LogHost.Children.Add(_logViewer);
            Splash("Ready", 100);
        }

        private void Window_ContentRendered(object sender, EventArgs e)
        {
            if (App.splashScreen != null)
            {
                App.splashScreen.LoadComplete();
            }
            // The start count is saved at once. On the 10th start and after, the survey opens
            // unless the user turned further popups off.
            Properties.Settings.Default.numOpenedSinceLastSurvey++;
            Properties.Settings.Default.Save();
            if (!Properties.Settings.Default.noFutureSurveyPopup && Properties.Settings.Default.numOpenedSinceLastSurvey >= StartsBetweenSurveys)
            {
                RunSurvey(false);
            }
        }

        /// <summary>
        /// The two survey pages; answers that are sent go to the "Analytics" log. Back on the
        /// second page shows the first again.
        /// </summary>
        private void RunSurvey(bool userInitiated)
        {
            // Both pages share this dictionary, so answers survive going Back, and the same
            // dictionary is what gets logged.
            Dictionary<string, string> responses = new Dictionary<string, string>();
            // The loop repeats only when the second page is left with Back.
            while (true)
            {
                // Anything but OK on the first page, whether cancelling or closing, ends the
                // survey with nothing logged.
                if (new FeedbackPopupWindow(userInitiated, responses) { Owner = this }.ShowDialog() != true)
                {
                    return;
                }
                FeedbackPopupNPS2 details = new FeedbackPopupNPS2(userInitiated, responses) { Owner = this };
                if (details.ShowDialog() == true)
                {
                    analytics.Logger.Log(typeof(SpinView_WPF), log4net.Core.Level.Notice, responses, null);
                    return;
                }
                // If the second page closes without OK and without Back, nothing is logged.
                if (!details.UserClickedBack)
                {
                    return;
                }
            }
        }

        private void FeedbackMenuItem_Click(object sender, RoutedEventArgs e)
        {
            RunSurvey(true);
        }

        private void PrivacyMenuItem_Click(object sender, RoutedEventArgs e)
        {
            new PrivacyConfigWindow { Owner = this }.ShowDialog();
        }

        /// <summary>Shows the features of the clicked camera, interface or system.</summary>
        private void ShowFeatures(CameraSelectionWindow.DeviceEventArgs args)
        {
            try
            {
                // The grid disconnects first, so it never keeps the previous device's features
                // when the new one fails or is not a camera, system or interface.
                _propertyGrid.Disconnect();
                if (args.IsCamera)
                {
                    // The camera is initialised only when needed; one already initialised, such as
                    // the streaming camera, is reused as is.
                    if (!args.Camera.IsInitialized())
                    {
                        args.Camera.Init();
                    }
                    _propertyGrid.Connect(args.Camera);
                }
                else if (args.IsSystem)
                {
                    // Systems and interfaces have no camera object, so the grid shows their
                    // transport-layer node maps.
                    _propertyGrid.Connect(args.System.GetTLNodeMap());
                }
                else if (args.Interface != null)
                {
                    _propertyGrid.Connect(args.Interface.GetTLNodeMap());
                }
            }
            catch (Exception ex)
            {
                // On failure the grid is left disconnected and the error goes to the log.
                log.Error("The device's features could not be shown.", ex);
            }
        }

        /// <summary>Shows the double-clicked camera's features and streams its images.</summary>
        private void ShowCamera(CameraSelectionWindow.DeviceEventArgs args)
        {
            // ShowFeatures runs first, so the camera is already initialised when the image view
            // connects to it.
            ShowFeatures(args);
            if (!args.IsCamera)
            {
                return;
            }
            try
            {
                // The old view's settings are saved before its control is thrown away.
                if (_shownCamera != null && _imageDrawing.IsConnected())
                {
                    _imageDrawing.SaveSettings();
                    _imageDrawing.Disconnect();
                }
                // A disconnected image control cannot connect again: each camera gets a new one.
                ImageHost.Children.Clear();
                _imageDrawing = new ImageDrawingControl();
                _imageDrawing.ApplySettings(PersistentSettings.Instance);
                ImageHost.Children.Add(_imageDrawing);
                _imageDrawing.Connect(args.Camera, null, true, args.Interface);
                // This is set only after Connect succeeds. After a failed connect the new view is
                // unconnected, so StartStop goes back to ShowCamera.
                _shownCamera = args.Camera;
                WarnAboutLinkSpeed(args.Camera);
            }
            catch (Exception ex)
            {
                log.Error("The camera's images could not be shown.", ex);
            }
        }

        /// <summary>
        /// Warns when the camera can send more than its GigE interface takes (the interface's
        /// receive link speed in Mbit/s against the camera's maximum throughput in bytes/s).
        /// </summary>
        private void WarnAboutLinkSpeed(IManagedCamera camera)
        {
            // The warning is skipped when the user turned it off, or when the camera has no serial
            // number or no readable maximum throughput.
            if (!PersistentSettings.Instance.CameraSelectionControlPersistentSettings.ShowLinkSpeedWarning
                || camera.DeviceSerialNumber == null || camera.DeviceMaxThroughput == null || !camera.DeviceMaxThroughput.IsReadable)
            {
                return;
            }
            long linkSpeed = CameraSelectionControl.GetInterfaceLinkSpeedFromCamera(camera.DeviceSerialNumber);
            long maxThroughput = camera.DeviceMaxThroughput.Value;
            // One Mbit/s is 125000 bytes/s. For example, a 1000 Mbit/s link carries 125,000,000
            // bytes/s, so a camera that can send 150,000,000 bytes/s exceeds it, and the warning
            // shows 1000 Mbit/s against 1200 Mbit/s. A negative link speed skips the warning.
            if (linkSpeed < 0 || linkSpeed * 125000 >= maxThroughput)
            {
                return;
            }
            LinkSpeedWarning warning = new LinkSpeedWarning
            {
                InterfaceLinkSpeed = linkSpeed + " Mbit/s",
                CameraMaxThroughput = (maxThroughput / 125000) + " Mbit/s",
                Owner = this,
            };
            warning.ApplySettings(PersistentSettings.Instance);
            warning.ShowDialog();
        }

        /// <summary>Starts or stops the shown camera; another camera is shown first.</summary>
        private void StartStop(object sender, CameraSelectionWindow.DeviceEventArgs args)
        {
            if (args.Camera == null)
            {
                return;
            }
            // If it is the same camera and the view is still connected, streaming is toggled. In
            // any other case (another camera, nothing shown, or an unconnected view) the camera is
            // shown anew.
            if (_shownCamera != null && _imageDrawing.IsConnected() && _shownCamera.GetDeviceSerialNumber() == args.Camera.GetDeviceSerialNumber())
            {
                if (_imageDrawing.IsStreaming())
                {
                    _imageDrawing.Stop();
                }
                else
                {
                    _imageDrawing.Start();
                }
            }
            else
            {
                ShowCamera(args);
            }
        }

        /// <summary>
        /// Lets go of a camera (before a disconnect, a firmware update, a driver switch or an IP
        /// change): the views disconnect and the camera is deinitialised.
        /// </summary>
        private void Release(IManagedCamera camera)
        {
            if (camera == null)
            {
                return;
            }
            try
            {
                // The image view lets go only when it shows the camera being released; a different
                // shown camera keeps streaming.
                if (_shownCamera != null && _shownCamera.GetDeviceSerialNumber() == camera.GetDeviceSerialNumber() && _imageDrawing.IsConnected())
                {
                    _imageDrawing.SaveSettings();
                    _imageDrawing.Disconnect();
                    // Cleared so that StartStop no longer treats this camera as the one shown.
                    _shownCamera = null;
                }
                // The grid is disconnected whatever device it shows, because it may hold the
                // released camera's features.
                _propertyGrid.Disconnect();
                // DeInit comes last, after both views have let go of the camera.
                if (camera.IsInitialized())
                {
                    camera.DeInit();
                }
            }
            catch (Exception ex)
            {
                log.Error("The camera could not be released.", ex);
            }
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            try
            {
                // Settings are saved while the view is still connected, and streaming stops before
                // the disconnect.
                if (_imageDrawing != null && _imageDrawing.IsConnected())
                {
                    _imageDrawing.SaveSettings();
                    _imageDrawing.Stop();
                    _imageDrawing.Disconnect();
                }
                if (_propertyGrid != null)
                {
                    _propertyGrid.Disconnect();
                }
                // Here only the shown camera is deinitialised.
                if (_shownCamera != null && _shownCamera.IsInitialized())
                {
                    _shownCamera.DeInit();
                }
                // Settings are saved before the controls are disposed. A failure anywhere is
                // logged, and since e.Cancel is never set the window still closes.
                _cameraSelection?.SaveSettings();
                _propertyGrid?.SaveSettings();
                _logViewer?.SaveSettings();
                _cameraSelection?.Dispose();
                _propertyGrid?.Dispose();
                _logViewer?.Dispose();
            }
            catch (Exception ex)
            {
                log.Error("Closing SpinView failed.", ex);
            }
        }
    }
}
