/*
 * Handles the image window's right-click menu and its helper windows, and keeps menu state in step
 * with the camera's node map. Secondary windows (recorder, histogram, shading, FPS) are built
 * lazily and hidden rather than closed, so a single instance per window keeps its state until
 * dispatcher shutdown removes the close-cancelling handlers. Callbacks on the PixelFormat and
 * ColorTransformationEnable nodes feed the update methods, which reset polarization and
 * color-processing menu state whenever the format changes. Each menu click handler first passes
 * its sender to AnalyticsUpdate, then changes a display property and usually calls
 * ApplySettingsToDisplay, SaveSettings or OnSettingsChanged so the change takes effect or
 * persists.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using SpinnakerNET.GenApi;
using SpinnakerNET.GUI.WinFormControls;
using log4net;
using Color = System.Windows.Media.Color;
using Point = System.Drawing.Point;
using SizeF = System.Drawing.SizeF;
using System.Windows.Forms.Integration;
using Microsoft.Win32;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using Window = System.Windows.Window;
using System.Xaml;

namespace SpinnakerNET.GUI.WPFControls
{
    /// <summary>
    /// Interaction logic for DXImageDrawingWindow.xaml
    /// </summary>
    internal partial class DXImageDrawingWindow : IDrawingControl
    {

        private void CreateRecorderWindow()
        {
            // Builds the recorder window once and hands the current camera to its control; the
            // window is later shown and hidden, never recreated here.
            _recordingWindow = new Window();
            _recorderControl = new RecorderControl();
            _recordingWindow.Content = _recorderControl;
            _recorderControl.CameraObject = _camera;

            _recordingWindow.Title = string.Format("Recording Window - {0} ({1})", _devInfo.DeviceModelName, _devInfo.DeviceSerialNumber);
            // Only the height follows the content; the width is fixed at 500 below, and the window
            // can be minimized but not resized.
            _recordingWindow.SizeToContent = SizeToContent.Height;
            _recordingWindow.ResizeMode = ResizeMode.CanMinimize;
            _recordingWindow.Width = 500;
            // The Closing handler cancels the close and hides the window, so the same window and
            // control survive repeated open and close from the menu.
            _recordingWindow.Closing += RecorderWindow_Closing;
            // Shutdown unhooks the Closing handlers, which otherwise would cancel the close and
            // keep the window alive while the application exits.
            _recordingWindow.Dispatcher.ShutdownStarted += Dispatcher_ShutdownStarted;
        }

        private void CreateHistogramWindow()
        {
            // Builds the histogram window around a Windows Forms control, which must be hosted
            // through a WindowsFormsHost to sit inside WPF content.
            _histogramWindow = new Window();
            _histogramControl = new HistogramControlInternal();
            // The WinForms Padding type is used here because the child is a WinForms control; the
            // host below takes a WPF Thickness instead.
            _histogramControl.Margin = new System.Windows.Forms.Padding(3);
            WindowsFormsHost histCtrlHost = new WindowsFormsHost();
            histCtrlHost.Child = _histogramControl;
            histCtrlHost.Padding = new Thickness(30);
            _histogramWindow.Content = histCtrlHost;
            _histogramWindow.Width = 740;
            _histogramWindow.Height = 600;
            _histogramWindow.Title = $"Histogram - {_devInfo.DeviceDisplayName} {_devInfo.DeviceSerialNumber}";
            _histogramWindow.ResizeMode = ResizeMode.CanMinimize;
            _histogramWindow.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            _histogramWindow.Closing += HistogramWindow_Closing;
            _histogramWindow.Dispatcher.ShutdownStarted += Dispatcher_ShutdownStarted;
        }

        /// <summary>
        /// Runs once per window dispatcher when shutdown begins, so the hidden-not-closed windows
        /// can finally close and the histogram control can release its resources.
        /// </summary>
        private void Dispatcher_ShutdownStarted(object sender, EventArgs e)
        {
            try
            {
                // Cleanup is called before unhooking so the histogram control stops its work while
                // its host window still exists.
                if (_histogramControl != null)
                {
                    _histogramControl.Cleanup();
                }

                if (_histogramWindow != null)
                {
                    // Removing these handlers is what lets the window close: each of them sets
                    // Cancel to true and only hides the window.
                    _histogramWindow.Closing -= HistogramWindow_Closing;

                }

                if (_recordingWindow != null)
                {
                    _recordingWindow.Closing -= RecorderWindow_Closing;

                }

                if (_shadingControl != null)
                {
                    _shadingControl.Closing -= ShadingWindow_Closing;

                }

                if (_fpsControl != null)
                {
                    _fpsControl.Closing -= fpsControl_Closing;
                }
            }
            catch (Exception ex)
            {
                // A failure during shutdown is only logged at debug level with the serial number
                // and any inner message, so it cannot block the exit.
                log.Debug($"{_serialNumber} {ex.Message} {(ex.InnerException != null ? ex.InnerException.Message : "")}");
            }
        }

        /// <summary>
        /// Hides the histogram window if it was ever created; a null window means it was never
        /// opened, so there is nothing to do.
        /// </summary>
        private void HideHistogram()
        {
            if (_histogramWindow != null)
            {
                try
                {
                    _histogramWindow.Hide();
                }
                catch (Exception ex)
                {
                    // Hide failures are logged and swallowed, so callers can invoke this
                    // unconditionally.
                    log.Debug($"{_serialNumber} {ex.Message} {(ex.InnerException != null ? ex.InnerException.Message : "")}");
                }
            }
        }
        /// <summary>
        /// Same pattern as HideHistogram for the recorder window: no-op when never created,
        /// failures logged only.
        /// </summary>
        private void HideRecorder()
        {
            if (_recordingWindow != null)
            {
                try
                {
                    _recordingWindow.Hide();
                }
                catch (Exception ex)
                {
                    log.Debug($"{_serialNumber} {ex.Message} {(ex.InnerException != null ? ex.InnerException.Message : "")}");
                }
            }
        }

        /// <summary>
        /// Same pattern for the shading window, which is held directly in _shadingControl.
        /// </summary>
        private void HideShading()
        {
            if (_shadingControl != null)
            {
                try
                {
                    _shadingControl.Hide();
                }
                catch (Exception ex)
                {
                    log.Debug($"{_serialNumber} {ex.Message} {(ex.InnerException != null ? ex.InnerException.Message : "")}");
                }
            }
        }

        /// <summary>
        /// Cancelling the close and hiding instead keeps the histogram window object reusable; only
        /// Dispatcher_ShutdownStarted removes this handler.
        /// </summary>
        private void HistogramWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true;
            _histogramWindow.Hide();
        }

        /// <summary>
        /// Keeps the recorder window alive across user closes, so its control keeps the camera
        /// reference set at creation.
        /// </summary>
        private void RecorderWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true;
            _recordingWindow.Hide();
        }

        /// <summary>
        /// Keeps the shading window alive; it is hidden rather than closed until the dispatcher
        /// shuts down.
        /// </summary>
        private void ShadingWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true;
            _shadingControl.Hide();
        }

        /// <summary>
        /// Applies a new pixel format to the display state; it is called once at registration and
        /// again from the node's Updated event.
        /// </summary>
        internal void PixelFormatUpdate(IEnum pixelFormat)
        {
            // An absent or unreadable node leaves all current state untouched.
            if (pixelFormat == null || !pixelFormat.IsReadable)
            {
                return;
            }

            string curPixelFormat = pixelFormat.Value.String;
            // Returning on an unchanged format avoids resetting the polarization choice every time
            // the node reports an update with the same value.
            if (PixelFormat == curPixelFormat)
            {
                return;
            }

            PixelFormat = curPixelFormat;

            // Matching here and below is ordinal, case-sensitive substring search, so the exact
            // spelling in each literal matters.
            BayerFormat = _pixelFormat.Contains("Bayer");

            // Any match disables the heatmap; this method never turns it back on, so a later color
            // format leaves it as it was.
            string[] grayPixelFormats = { "GRAY", "MONO", "Bayer", "A8", "ALPHA", "DEPTH" };
            foreach (string spStr in grayPixelFormats)
            {
                if (_pixelFormat.Contains(spStr))
                {
                    EnableHeatmap = false;
                    break;
                }
            }

            // A format change always resets polarization to the quad view, both the menu check
            // marks and the method and scaling factors.
            uncheckAllPolarizationMethods();
            m_dp_contextmenu_polar_quad.IsChecked = true;
            SetPolarMethodAndContextControl(PolarizationMethod.POLAR_QUAD);

            // The polarization submenu is usable only for formats whose name contains "Polarized".
            bool isPolar = _pixelFormat.Contains("Polarized");
            m_dp_contextmenu_polarization.IsEnabled = isPolar;
            // Example: a name with both "Polarized" and "Bayer" gives isMono false and color
            // support; one with "Polarized" but no "Bayer" gives mono support.
            bool isMono = isPolar && !_pixelFormat.Contains("Bayer");

            PolarHandle.PolarizationSupport = isMono ? PolarizationSupport.POLARSUPPORT_MONO : isPolar ? PolarizationSupport.POLARSUPPORT_COLOR : PolarizationSupport.POLARSUPPORT_NOT_AVAILABLE;

            // Color processing is off for mono polarized formats, for names containing "Mono", or
            // when IsColorProcessed is already set, and its menu item is disabled to match.
            ColorProcessingDisabled = (isMono || _pixelFormat.Contains("Mono")) || IsColorProcessed;
            m_dp_contextmenu_color_processing.IsEnabled = !ColorProcessingDisabled;
        }

        /// <summary>
        /// Subscribes to PixelFormat changes and then applies the current value at once, so the
        /// menu reflects the camera before any change arrives.
        /// </summary>
        internal void RegisterPixelFormatCallback()
        {
            if (_nodeMap != null)
            {
                IEnum pixelFormat = _nodeMap.GetNode<IEnum>("PixelFormat");

                pixelFormat.Updated += OnPixelFormatNodeUpdate;

                PixelFormatUpdate(pixelFormat);
            }
        }

        /// <summary>
        /// Removes the subscription added by RegisterPixelFormatCallback; a missing node or node
        /// map makes it a no-op.
        /// </summary>
        internal void UnRegisterPixelFormatCallback()
        {
            if (_nodeMap != null)
            {
                IEnum pixelFormat = _nodeMap.GetNode<IEnum>("PixelFormat");

                if (pixelFormat == null)
                    return;

                pixelFormat.Updated -= OnPixelFormatNodeUpdate;
            }
        }

        /// <summary>
        /// Event adapter: the node is cast to IEnum, so it is only valid for the PixelFormat node
        /// it was attached to.
        /// </summary>
        private void OnPixelFormatNodeUpdate(INode node)
        {
            IEnum nodeItem = (IEnum)node;
            PixelFormatUpdate(nodeItem);
        }

        /// <summary>
        /// Copies the node's boolean into ColorTransformationEnable; an absent or unreadable node
        /// leaves the property unchanged.
        /// </summary>
        internal void ColorTransformationUpdate(IBool colorTransformationEnable)
        {
            if (colorTransformationEnable == null || !colorTransformationEnable.IsReadable)
            {
                return;
            }

            bool enable = colorTransformationEnable.Value;
            ColorTransformationEnable = enable;
        }

        private void OnColorTransformationUpdate(INode node)
        {
            IBool nodeItem = (IBool)node;
            ColorTransformationUpdate(nodeItem);

        }

        /// <summary>
        /// Subscribes and then reads the current value, so ColorTransformationEnable is in sync
        /// even if the node never fires Updated.
        /// </summary>
        internal void RegisterColorTransformationCallback()
        {
            if (_nodeMap != null)
            {
                IBool colorTransformationEnable = _nodeMap.GetNode<IBool>("ColorTransformationEnable");

                // Cameras without this node simply skip the subscription.
                if (colorTransformationEnable == null)
                    return;

                colorTransformationEnable.Updated += OnColorTransformationUpdate;

                ColorTransformationUpdate(colorTransformationEnable);
            }
        }

        /// <summary>
        /// Mirror of the registration; it quietly returns when the node map or node is missing.
        /// </summary>
        internal void UnRegisterColorTransformationCallback()
        {
            if (_nodeMap != null)
            {
                IBool colorTransformationEnable = _nodeMap.GetNode<IBool>("ColorTransformationEnable");

                if (colorTransformationEnable == null)
                    return;

                colorTransformationEnable.Updated -= OnColorTransformationUpdate;
            }
        }

        /// <summary>
        /// Raises PropertyChanged for bindings; the null-conditional call does nothing when no one
        /// is subscribed.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));

        }

        /// <summary>
        /// A Preview event tunnels before the bubbling MouseRightButtonDown, so this clears the
        /// last target first and only a right click that reaches an Image sets it again.
        /// </summary>
        private void Grid_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            _lastRightClickedElement = null;
        }

        /// <summary>
        /// Records which Image was right-clicked; the as-cast leaves null for any other sender.
        /// </summary>
        private void Image_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            _lastRightClickedElement = sender as Image;
        }

        /// <summary>
        /// Recomputes which parts of the menu are visible each time it opens, starting from all
        /// hidden.
        /// </summary>
        private void ContextMenu_Opened(object sender, RoutedEventArgs e)
        {
            ShowImageContextMenu = false;
            ShowRectifiedImageMenu = false;
            ShowDisparityImageMenu = false;

            // In 3D view, visibility depends only on the available image names, compared
            // case-insensitively after lowercasing.
            if (Enable3DView)
            {
                foreach (string name in _multiImageNames.Keys)
                {
                    string lowercase = name.ToLower();
                    if (lowercase.Contains("disparity"))
                    {
                        ShowDisparityImageMenu = true;
                    }

                    if (lowercase.Contains("rectified"))
                    {
                        ShowRectifiedImageMenu = true;
                    }

                    // Once both flags are set no other name can change the result, so the scan
                    // stops early.
                    if (ShowDisparityImageMenu && ShowRectifiedImageMenu)
                    {
                        break;
                    }
                }
            }
            else
            {
                // In 2D view the menu depends on the image under the cursor; a right click outside
                // any image leaves the image-specific items hidden.
                Image lastRightClickedImage = _lastRightClickedElement as Image;
                if (lastRightClickedImage != null)
                {
                    if (lastRightClickedImage != null && lastRightClickedImage.Tag != null)
                    {
                        ShowImageContextMenu = true;

                        // The Tag is cast directly, so any Image carrying a Tag here must hold an
                        // ImageTag or the cast throws.
                        ImageTag curImageItemTag = (ImageTag)lastRightClickedImage.Tag;
                        SelectedImageIndexContextMenu = curImageItemTag.ImageIndex;

                        // Rectified-image items are shown only for a disparity image, and only
                        // when some displayed image is a rectified one.
                        if (curImageItemTag.ImageType == ImagePayloadType.IMAGE_PAYLOAD_TYPE_DISPARITY_SENSOR1)
                        {
                            ShowDisparityImageMenu = true;

                            foreach (ImageItem curImageItem in Images)
                            {
                                if (curImageItem.ImageTag.ImageType == ImagePayloadType.IMAGE_PAYLOAD_TYPE_RECTIFIED_SENSOR1)
                                {
                                    ShowRectifiedImageMenu = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Save mode is an exclusive pair: the raw choice clears the displayed choice and the flag
        /// is persisted through SaveSettings.
        /// </summary>
        private void m_dp_contextmenu_save_raw_OnClick(object sender, RoutedEventArgs e)
        {
            AnalyticsUpdate(analytics, sender);

            m_dp_contextmenu_save_raw.IsChecked = true;
            m_dp_contextmenu_save_display.IsChecked = false;
            _saveImageAsDisplayed = false;
            SaveSettings();
        }

        /// <summary>
        /// Choosing displayed output makes later saves use the image as shown rather than the raw
        /// data, and is persisted the same way.
        /// </summary>
        private void m_dp_contextmenu_save_display_OnClick(object sender, RoutedEventArgs e)
        {
            AnalyticsUpdate(analytics, sender);

            m_dp_contextmenu_save_raw.IsChecked = false;
            m_dp_contextmenu_save_display.IsChecked = true;
            _saveImageAsDisplayed = true;
            SaveSettings();
        }

        /// <summary>
        /// Only records analytics; the crosshair itself is toggled by the Checked and Unchecked
        /// handlers.
        /// </summary>
        private void m_dp_contextmenu_crosshair_Click(object sender, RoutedEventArgs e)
        {
            AnalyticsUpdate(analytics, sender);
        }

        /// <summary>
        /// Saves nothing while no camera is attached or the logo is showing; otherwise the 2D view
        /// saves the image list and the 3D view saves a 3D data file.
        /// </summary>
        private void m_dp_contextmenu_save_Click(object sender, RoutedEventArgs e)
        {
            AnalyticsUpdate(analytics, sender);
            // Save button callback
            if (_camera != null && !ShowingLogo)
            {
                if (Enable2DView)
                {
                    SaveImageListToFiles(_saveImageAsDisplayed);
                }
                else
                {
                    Save3DDataFile();
                }
            }
        }
        /// <summary>
        /// Returns the check state of a MenuItem sender, and false for any other sender type.
        /// </summary>
        private bool isMenuItemChecked(object sender)
        {

            MenuItem mi = sender as MenuItem;
            if (mi == null)
            {
                return false;
            }
            return mi.IsChecked;

        }

        /// <summary>
        /// Gives the menu item's header text, or "default_menuItem" when the sender is not a
        /// MenuItem.
        /// </summary>
        private string getMenuItemName(object sender)
        {
            string mi_name = "default_menuItem";
            MenuItem mi = sender as MenuItem;
            if (mi != null)
            {
                mi_name = (mi.Header.ToString() == null) ? mi.Name.ToString() : mi.Header.ToString();
            }
            return mi_name;
        }
        /// <summary>
        /// Turning stretch on clears _zoomStretchToFit before applying it; the unchecked handler
        /// leaves that flag alone.
        /// </summary>
        private void m_dp_contextmenu_stretch_Checked(object sender, RoutedEventArgs e)
        {
            AnalyticsUpdate(analytics, sender);
            // Like other display toggles, it has no effect while no camera is attached or the logo
            // is shown, though the menu check state still changes.
            if (_camera != null && !ShowingLogo)
            {
                _zoomStretchToFit = false;
                SetStretchToFit(m_dp_contextmenu_stretch.IsChecked);
            }
        }

        private void m_dp_contextmenu_stretch_Unchecked(object sender, RoutedEventArgs e)
        {
            AnalyticsUpdate(analytics, sender);
            if (_camera != null && !ShowingLogo)
            {
                SetStretchToFit(m_dp_contextmenu_stretch.IsChecked);
            }
        }

        /// <summary>
        /// Only records analytics; the CCM enable state is taken from the CCM window when Apply is
        /// pressed.
        /// </summary>
        private void m_dp_contextmenu_enable_ccm_click(object sender, RoutedEventArgs e)
        {
            AnalyticsUpdate(analytics, sender);
        }

        /// <summary>
        /// Opens the color correction window, creating it when none exists; OnCCMClosed clears the
        /// field, so a closed window is replaced by a new one.
        /// </summary>
        private void m_dp_contextmenu_ccm_config_OnClick(object sender, RoutedEventArgs e)
        {
            AnalyticsUpdate(analytics, sender);

            if (_ccmControl == null)
                CreateColorCorrectionWindow();

            _ccmControl.Show();
        }

        /// <summary>
        /// Apply callback from the CCM window: copies its settings and enable state, then persists
        /// them.
        /// </summary>
        private void CCMApplyClicked()
        {
            if (_ccmControl != null)
            {
                _ccmSettings = _ccmControl.GetCurrentSettings();
                EnableCCM = _ccmControl.CCMEnable;
                SaveSettings();
            }
        }

        /// <summary>
        /// Unlike the hidden-not-closed windows, the CCM window really closes, so the reference is
        /// dropped and the next open builds a new one.
        /// </summary>
        private void OnCCMClosed(object sender, EventArgs e)
        {
            _ccmControl = null;
        }

        /// <summary>
        /// The heatmap, depth info and depth map toggles change bound state; ApplySettingsToDisplay
        /// pushes the new state to the display.
        /// </summary>
        private void m_dp_contextmenu_enable_heatmap_click(object sender, RoutedEventArgs e)
        {
            AnalyticsUpdate(analytics, sender);
            ApplySettingsToDisplay();
        }

        private void m_dp_contextmenu_enable_depth_info_click(object sender, RoutedEventArgs e)
        {
            AnalyticsUpdate(analytics, sender);
            ApplySettingsToDisplay();
        }

        private void m_dp_contextmenu_enable_depth_map_click(object sender, RoutedEventArgs e)
        {
            AnalyticsUpdate(analytics, sender);
            ApplySettingsToDisplay();
        }

        /// <summary>
        /// The background toggle is persisted instead of applied to the current display.
        /// </summary>
        private void m_dp_contextmenu_display_background_toggle_click(object sender, RoutedEventArgs e)
        {
            AnalyticsUpdate(analytics, sender);
            SaveSettings();
        }

        /// <summary>
        /// Only records analytics; any effect comes from the item's bound state.
        /// </summary>
        private void m_dp_contextmenu_display_incomplete_image_click(object sender, RoutedEventArgs e)
        {
            AnalyticsUpdate(analytics, sender);
        }

        // Toggle Draw Image
        private void m_dp_contextmenu_draw_Checked(object sender, RoutedEventArgs e)
        {
            // Drawing can be toggled only with a camera attached; the logo check used elsewhere is
            // not applied here.
            AnalyticsUpdate(analytics, sender);
            if (_camera != null)
            {
                EnableDrawImage(m_dp_contextmenu_draw.IsChecked);
            }
        }
        //Toggle Convert Image 
        private void m_dp_contextmenu_convert_Checked(object sender, RoutedEventArgs e)
        {
            // Passes the item's current check state, which WPF has already flipped by the time
            // Checked fires.
            AnalyticsUpdate(analytics, sender);
            if (_camera != null)
            {
                EnableConvertImage(m_dp_contextmenu_convert.IsChecked);
            }
        }

        /// <summary>
        /// Checked and Unchecked both pass the current IsChecked, so the crosshair always matches
        /// the menu while a camera image is shown.
        /// </summary>
        private void m_dp_contextmenu_crosshair_Checked(object sender, RoutedEventArgs e)
        {
            AnalyticsUpdate(analytics, sender);
            if (_camera != null && !ShowingLogo)
            {
                SetDrawCrosshair(m_dp_contextmenu_crosshair.IsChecked);
            }
        }

        private void m_dp_contextmenu_crosshair_Unchecked(object sender, RoutedEventArgs e)
        {
            AnalyticsUpdate(analytics, sender);
            if (_camera != null && !ShowingLogo)
            {
                SetDrawCrosshair(m_dp_contextmenu_crosshair.IsChecked);
            }
        }
        /// <summary>
        /// Gives checkable sibling items radio-button behavior: every other checkable item under
        /// the same parent is cleared.
        /// </summary>
        private void m_sb_contextmenu_uncheck_Click(object sender, RoutedEventArgs e)
        {
            AnalyticsUpdate(analytics, sender);
            if (sender is MenuItem menuItem)
            {
                System.Collections.Generic.IEnumerable<MenuItem> clickGroup = null;

                var clickedMenuItem = (MenuItem)sender;
                // Only a ContextMenu or MenuItem parent is handled; with any other parent
                // clickGroup stays null and nothing is cleared.
                if (clickedMenuItem.Parent is ContextMenu) clickGroup = ((ContextMenu)clickedMenuItem.Parent).Items.OfType<MenuItem>();
                if (clickedMenuItem.Parent is MenuItem) clickGroup = ((MenuItem)clickedMenuItem.Parent).Items.OfType<MenuItem>();

                if (clickGroup != null)
                {
                    foreach (var otherMenuItem in clickGroup)
                    {
                        // The clicked item's own check state is left to WPF, so clicking a checked
                        // item can still uncheck it.
                        if (otherMenuItem.IsCheckable && otherMenuItem != clickedMenuItem) otherMenuItem.IsChecked = false;
                    }
                }
            }
        }
        #region Color Processing Methods
        /// <summary>
        /// Each color processing handler only sets CurrentColorProcessingMethod to its algorithm;
        /// exclusive check marks come from elsewhere.
        /// </summary>
        private void m_dp_contextmenu_None_Click(object sender, RoutedEventArgs e)
        {
            AnalyticsUpdate(analytics, sender);
            CurrentColorProcessingMethod = ColorProcessingAlgorithm.NONE;
        }

        private void m_dp_contextmenu_NearFast_Click(object sender, RoutedEventArgs e)
        {
            AnalyticsUpdate(analytics, sender);
            CurrentColorProcessingMethod = ColorProcessingAlgorithm.NEAREST_NEIGHBOR;
        }

        private void m_dp_contextmenu_NearAvg_Click(object sender, RoutedEventArgs e)
        {
            AnalyticsUpdate(analytics, sender);
            CurrentColorProcessingMethod = ColorProcessingAlgorithm.NEAREST_NEIGHBOR_AVG;
        }

        private void m_dp_contextmenu_Bilinear_Click(object sender, RoutedEventArgs e)
        {
            AnalyticsUpdate(analytics, sender);
            CurrentColorProcessingMethod = ColorProcessingAlgorithm.BILINEAR;
        }

        private void m_dp_contextmenu_EdgeSensing_Click(object sender, RoutedEventArgs e)
        {
            AnalyticsUpdate(analytics, sender);
            CurrentColorProcessingMethod = ColorProcessingAlgorithm.EDGE_SENSING;
        }

        private void m_dp_contextmenu_HQLinear_Click(object sender, RoutedEventArgs e)
        {
            AnalyticsUpdate(analytics, sender);
            CurrentColorProcessingMethod = ColorProcessingAlgorithm.HQ_LINEAR;
        }

        private void m_dp_contextmenu_IPP_Click(object sender, RoutedEventArgs e)
        {
            AnalyticsUpdate(analytics, sender);
            CurrentColorProcessingMethod = ColorProcessingAlgorithm.IPP;
        }

        private void m_dp_contextmenu_Directional_Click(object sender, RoutedEventArgs e)
        {
            AnalyticsUpdate(analytics, sender);
            CurrentColorProcessingMethod = ColorProcessingAlgorithm.DIRECTIONAL_FILTER;
        }

        private void m_dp_contextmenu_Rigorous_Click(object sender, RoutedEventArgs e)
        {
            AnalyticsUpdate(analytics, sender);
            CurrentColorProcessingMethod = ColorProcessingAlgorithm.RIGOROUS;
        }

        private void m_dp_contextmenu_WeightedDirectional_Click(object sender, RoutedEventArgs e)
        {
            AnalyticsUpdate(analytics, sender);
            CurrentColorProcessingMethod = ColorProcessingAlgorithm.WEIGHTED_DIRECTIONAL_FILTER;
        }

        /// <summary>
        /// Clears all ten color processing items so a caller can then check exactly one.
        /// </summary>
        private void uncheckAllColorProcessingMethods()
        {
            m_dp_contextmenu_None.IsChecked = false;
            m_dp_contextmenu_NearFast.IsChecked = false;
            m_dp_contextmenu_NearAvg.IsChecked = false;
            m_dp_contextmenu_Bilinear.IsChecked = false;
            m_dp_contextmenu_EdgeSensing.IsChecked = false;
            m_dp_contextmenu_HQLinear.IsChecked = false;
            m_dp_contextmenu_IPP.IsChecked = false;
            m_dp_contextmenu_Directional.IsChecked = false;
            m_dp_contextmenu_Rigorous.IsChecked = false;
            m_dp_contextmenu_WeightedDirectional.IsChecked = false;
        }
        #endregion

        #region Polarization Methods
        /// <summary>
        /// Sets the polarization method and the display scaling it implies, then notifies the
        /// heatmap control and settings listeners.
        /// </summary>
        private void SetPolarMethodAndContextControl(PolarizationMethod polarizationMethod)
        {
            PolarHandle.PolarizationMethod = polarizationMethod;
            // The scaling factors are read elsewhere under the same mutex, so both are written
            // together while it is held.
            _imageScalingMutex.WaitOne();
            switch (polarizationMethod)
            {
                // Stokes uses a width factor three times the height factor: 1.5 against 0.5.
                case PolarizationMethod.POLAR_STOKES:
                    _imageWidthScalingFactor = 1.5f;
                    _imageHeightScalingFactor = 0.5f;
                    break;
                case PolarizationMethod.POLAR_DOLP:
                case PolarizationMethod.POLAR_AOLP:
                case PolarizationMethod.POLAR_GLARE_REDUCTION:
                    _imageWidthScalingFactor = _imageHeightScalingFactor = 0.5f;
                    break;
                // Quad, the scaled DoLP and AoLP variants and any other value fall through to the
                // default, giving factors of 1 for both dimensions.
                case PolarizationMethod.POLAR_OFF:
                default:
                    _imageHeightScalingFactor = _imageWidthScalingFactor = 1f;
                    break;
            }
            // The mutex is released before any callbacks run, so listeners can read the new
            // factors without blocking.
            _imageScalingMutex.ReleaseMutex();

            if (HeatmapControl != null)
            {
                HeatmapControl.PolarMethod = PolarHandle.PolarizationMethod;
            }

            // Listeners are told after both the method and the scaling have been updated, so they
            // see a consistent state.
            if (OnSettingsChanged != null)
            {
                OnSettingsChanged();
            }

        }
        /// <summary>
        /// Each polarization handler clears all eight polarization check marks, checks its own, and
        /// applies its method.
        /// </summary>
        private void m_dp_contextmenu_polar_quad_Click(object sender, RoutedEventArgs e)
        {
            AnalyticsUpdate(analytics, sender);
            uncheckAllPolarizationMethods();
            m_dp_contextmenu_polar_quad.IsChecked = true;
            SetPolarMethodAndContextControl(PolarizationMethod.POLAR_QUAD);
        }

        private void m_dp_contextmenu_polar_glare_reduction_Click(object sender, RoutedEventArgs e)
        {
            AnalyticsUpdate(analytics, sender);
            uncheckAllPolarizationMethods();
            m_dp_contextmenu_polar_glare_reduction.IsChecked = true;
            SetPolarMethodAndContextControl(PolarizationMethod.POLAR_GLARE_REDUCTION);
        }

        private void m_dp_contextmenu_polar_stokes_grayscale_Click(object sender, RoutedEventArgs e)
        {
            AnalyticsUpdate(analytics, sender);
            uncheckAllPolarizationMethods();
            m_dp_contextmenu_polar_stokes_grayscale.IsChecked = true;
            SetPolarMethodAndContextControl(PolarizationMethod.POLAR_STOKES);
        }

        private void m_dp_contextmenu_polar_dolp_Click(object sender, RoutedEventArgs e)
        {
            AnalyticsUpdate(analytics, sender);
            uncheckAllPolarizationMethods();
            m_dp_contextmenu_polar_dolp.IsChecked = true;
            SetPolarMethodAndContextControl(PolarizationMethod.POLAR_DOLP);
        }

        private void m_dp_contextmenu_polar_aolp_Click(object sender, RoutedEventArgs e)
        {
            AnalyticsUpdate(analytics, sender);
            uncheckAllPolarizationMethods();
            m_dp_contextmenu_polar_aolp.IsChecked = true;
            SetPolarMethodAndContextControl(PolarizationMethod.POLAR_AOLP);
        }

        private void m_dp_contextmenu_polar_dolp_scaled_Click(object sender, RoutedEventArgs e)
        {
            AnalyticsUpdate(analytics, sender);
            uncheckAllPolarizationMethods();
            m_dp_contextmenu_polar_dolp_scaled.IsChecked = true;
            SetPolarMethodAndContextControl(PolarizationMethod.POLAR_DOLP_SCALED);
        }

        private void m_dp_contextmenu_polar_aolp_scaled_Click(object sender, RoutedEventArgs e)
        {
            AnalyticsUpdate(analytics, sender);
            uncheckAllPolarizationMethods();
            m_dp_contextmenu_polar_aolp_scaled.IsChecked = true;
            SetPolarMethodAndContextControl(PolarizationMethod.POLAR_AOLP_SCALED);
        }

        private void m_dp_contextmenu_polar_off_Click(object sender, RoutedEventArgs e)
        {
            AnalyticsUpdate(analytics, sender);
            uncheckAllPolarizationMethods();
            m_dp_contextmenu_polar_off.IsChecked = true;
            SetPolarMethodAndContextControl(PolarizationMethod.POLAR_OFF);
        }

        /// <summary>
        /// Clears all eight polarization items; PixelFormatUpdate and each polarization handler
        /// call this before checking a single one.
        /// </summary>
        private void uncheckAllPolarizationMethods()
        {
            m_dp_contextmenu_polar_off.IsChecked = false;
            m_dp_contextmenu_polar_quad.IsChecked = false;
            m_dp_contextmenu_polar_glare_reduction.IsChecked = false;
            m_dp_contextmenu_polar_dolp.IsChecked = false;
            m_dp_contextmenu_polar_aolp.IsChecked = false;
            m_dp_contextmenu_polar_dolp_scaled.IsChecked = false;
            m_dp_contextmenu_polar_aolp_scaled.IsChecked = false;
            m_dp_contextmenu_polar_stokes_grayscale.IsChecked = false;
        }

        #endregion

        #region Disparity Processing Methods
        /// <summary>
        /// Clears the four disparity processing items so exactly one can be checked.
        /// </summary>
        private void uncheckAllDisparityProcessingMethod()
        {
            m_dp_contextmenu_processing_method_none.IsChecked = false;
            m_dp_contextmenu_processing_method_high_density.IsChecked = false;
            m_dp_contextmenu_processing_method_balanced.IsChecked = false;
            m_dp_contextmenu_processing_method_high_performance.IsChecked = false;
        }

        /// <summary>
        /// Each disparity handler sets the method and then applies it to the display right away.
        /// </summary>
        private void m_dp_contextmenu_processing_method_none_click(object sender, RoutedEventArgs e)
        {
            AnalyticsUpdate(analytics, sender);
            CurrentDisparityProcessingMethod = DisparityProcessingMethod.NONE;
            ApplySettingsToDisplay();
        }

        private void m_dp_contextmenu_processing_method_high_density_click(object sender, RoutedEventArgs e)
        {
            AnalyticsUpdate(analytics, sender);
            CurrentDisparityProcessingMethod = DisparityProcessingMethod.HIGH_DENSITY;
            ApplySettingsToDisplay();
        }

        private void m_dp_contextmenu_processing_method_balanced_click(object sender, RoutedEventArgs e)
        {
            AnalyticsUpdate(analytics, sender);
            CurrentDisparityProcessingMethod = DisparityProcessingMethod.BALANCED;
            ApplySettingsToDisplay();
        }

        private void m_dp_contextmenu_processing_method_high_performance_click(object sender, RoutedEventArgs e)
        {
            AnalyticsUpdate(analytics, sender);
            CurrentDisparityProcessingMethod = DisparityProcessingMethod.HIGH_PERFORMANCE;
            ApplySettingsToDisplay();
        }
        #endregion

        /// <summary>
        /// The hold toggle notifies settings listeners, refreshes the logo and fit, and resets
        /// image rotation and the inference label.
        /// </summary>
        private void m_dp_contextmenu_hold_Click(object sender, RoutedEventArgs e)
        {
            AnalyticsUpdate(analytics, sender);
            try
            {
                if (OnSettingsChanged != null)
                {
                    OnSettingsChanged();
                }

                SetLogo();
                StretchToFit();

                // The Save button is disabled only when no capture is running and hold is off both
                // in the menu and in HoldImageEnable.
                if (!_capturingImage && !m_dp_contextmenu_hold.IsChecked && !HoldImageEnable)
                {
                    _imageDrawingControl.btn_Save.IsEnabled = false;
                }

                // Only the visual transform is reset to 0 degrees; the rotation menu checks and
                // _angle are not changed here.
                rotateTransform.Angle = 0;
                SetInferenceLabel(false, "");
            }
            catch (Exception ex)
            {
                // The log message depends on view mode, so a failure in 3D is reported as a
                // problem with held 3D data.
                if (Enable2DView)
                {
                    log.Error("Problem changing Hold Image status", ex);
                }
                else
                {
                    log.Error("Problem changing Hold 3D data status", ex);
                }
            }
        }
        /// <summary>
        /// Returns rotation to 0 degrees, with the same steps as the 0-degree click handler but no
        /// analytics.
        /// </summary>
        private void ResetRotationAngle()
        {
            uncheckAllRotations();
            m_dp_contextmenu_0.IsChecked = true;
            _angle = RotationAngle._0;
            SetRotationAngle(RotationAngle._0);
        }
        /// <summary>
        /// Each rotation handler clears all rotation checks, checks its own, stores the angle and
        /// applies it.
        /// </summary>
        private void m_dp_contextmenu_0_Click(object sender, RoutedEventArgs e)
        {
            AnalyticsUpdate(analytics, sender);
            uncheckAllRotations();
            m_dp_contextmenu_0.IsChecked = true;
            _angle = RotationAngle._0;
            SetRotationAngle(RotationAngle._0);
        }

        private void m_dp_contextmenu_90_Click(object sender, RoutedEventArgs e)
        {
            AnalyticsUpdate(analytics, sender);
            uncheckAllRotations();
            m_dp_contextmenu_90.IsChecked = true;
            _angle = RotationAngle._90;
            SetRotationAngle(RotationAngle._90);
        }

        private void m_dp_contextmenu_180_Click(object sender, RoutedEventArgs e)
        {
            AnalyticsUpdate(analytics, sender);
            uncheckAllRotations();
            m_dp_contextmenu_180.IsChecked = true;
            _angle = RotationAngle._180;
            SetRotationAngle(RotationAngle._180);
        }
        private void m_dp_contextmenu_270_Click(object sender, RoutedEventArgs e)
        {
            AnalyticsUpdate(analytics, sender);
            uncheckAllRotations();
            m_dp_contextmenu_270.IsChecked = true;
            _angle = RotationAngle._270;
            SetRotationAngle(RotationAngle._270);
        }

        /// <summary>
        /// Clears the four rotation items; callers then check exactly one.
        /// </summary>
        private void uncheckAllRotations()
        {
            m_dp_contextmenu_0.IsChecked = false;
            m_dp_contextmenu_90.IsChecked = false;
            m_dp_contextmenu_180.IsChecked = false;
            m_dp_contextmenu_270.IsChecked = false;
        }

        /// <summary>
        /// Unchecks every checkable multi-image item other than the selection; non-checkable items
        /// are left alone.
        /// </summary>
        private void ClearOtherSelections(MenuItem Selection)
        {
            foreach (KeyValuePair<MenuItem, string> menuItemSelectionPair in _multiImageMenuItemsMap)
            {
                if ((menuItemSelectionPair.Key != Selection) && (menuItemSelectionPair.Key.IsCheckable))
                {
                    menuItemSelectionPair.Key.IsChecked = false;
                }
            }
        }

        /// <summary>
        /// Selects which image or image set is displayed: the clicked item becomes the only checked
        /// one, then the matching name and index are stored.
        /// </summary>
        private void m_dp_contextmenu_image_Click(object sender, RoutedEventArgs e)
        {
            AnalyticsUpdate(analytics, sender);
            ClearOtherSelections((MenuItem)sender);
            ((MenuItem)sender).IsChecked = true;
            string selectedImageNode = "";
            // If the sender is not in the map, no name or index is stored, but the display is
            // still refreshed below.
            if (_multiImageMenuItemsMap.TryGetValue((MenuItem)sender, out selectedImageNode))
            {
                if (selectedImageNode == _allImagesName)
                {
                    SelectedImageName = _allImagesName;
                    _selectedImageIndex = _allImagesIndex;
                }
                else
                {
                    // The index is the item's position in the dictionary's enumeration order; for
                    // example, a checked third entry gives _selectedImageIndex 2.
                    for (int index = 0; index < _multiImageMenuItemsMap.Count; index++)
                    {
                        if (_multiImageMenuItemsMap.ElementAt(index).Key.IsChecked)
                        {
                            SelectedImageName = _multiImageMenuItemsMap.ElementAt(index).Value;
                            _selectedImageIndex = index;
                        }
                    }
                }
            }
            // Runs even when nothing matched, so the display is refreshed from the current
            // settings either way.
            ApplySettingsToDisplay();
        }

        /// <summary>
        /// Writes a message at log4net's Notice level, which sits between Info and Warn, through
        /// the logger's underlying Log call with an optional exception.
        /// </summary>
        public static void Notice(log4net.ILog log, object message, Exception ex = null)
        {
            log.Logger.Log(null, log4net.Core.Level.Notice, message, ex);
        }
    }
}
