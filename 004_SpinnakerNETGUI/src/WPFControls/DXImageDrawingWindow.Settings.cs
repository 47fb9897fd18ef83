/*
 * Connects the image display control's context menu and dialogs to its stored settings, and
 * exposes the display state that bindings and other parts of the GUI read. Dialog handlers copy
 * the user's choices into private fields and then call SaveSettings. SaveSettings reloads the
 * persisted settings, lets FetchSettings overwrite this control's section, and writes the result
 * back. ApplySettings copies stored values into those fields; while it runs, the _applyingSettings
 * flag makes SaveSettings return at once. Per-image display settings are kept in a dictionary
 * keyed by GetHeatmapLookup, and PopulateImageListMenu rebuilds the image selection menu from the
 * names that UpdateImageListNames generates.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using SpinnakerNET;
using SpinnakerNET.GUI.WinFormControls;
using System.IO;
using PixelFormat = System.Drawing.Imaging.PixelFormat;
using log4net;
using Point = System.Windows.Point;
using Cursor = System.Windows.Input.Cursor;
using Rectangle = System.Drawing.Rectangle;

namespace SpinnakerNET.GUI.WPFControls
{
    /// <summary>
    /// Interaction logic for DXImageDrawingWindow.xaml
    /// </summary>
    internal partial class DXImageDrawingWindow : UserControl, IDrawingControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Opens the frame-rate limit dialog modally. If the user made changes, it copies them into
        /// the converter's rate fields and wakes that worker.
        /// </summary>
        private void LimitFPSMenuItem_Click(object sender, RoutedEventArgs e)
        {
            AnalyticsUpdate(analytics, sender);

            // The dialog is created once and then reused, because its Closing handler hides it
            // instead of closing it. Its values therefore carry over from one opening to the next.
            if (_fpsControl == null)
            {
                InitializeFPSControlWindow();
            }

            // Cleared before each showing, so only changes made during this showing count.
            _fpsControl.NewChangesMade = false;

            Point pos = PointToScreen(new Point(0, 0));

            // Puts the dialog a third of the way across the control, with its bottom edge at the
            // control's vertical middle. Example: control at screen (100, 200), 900×600, dialog
            // height 150 gives Left = 400 and Top = 200 − 150 + 300 = 350.
            _fpsControl.Left = pos.X + ActualWidth / 3;
            _fpsControl.Top = pos.Y - _fpsControl.Height + ActualHeight / 2;
            _fpsControl.ShowDialog();

            if (_fpsControl.NewChangesMade)
            {
                LimitConvertedDisplayedFPS = _fpsControl.EnableFPSControl;
                _desiredConvertedFPS = _fpsControl.ConvertedFPS;
                // The per-frame interval in milliseconds. At 30 fps this is 1000 / 30 ≈ 33.3 ms.
                _desiredFPSInterval = 1000.0f / _desiredConvertedFPS;

                // Pulse must be called while holding the monitor. It wakes a thread waiting on
                // _convertWorkerFpsSync so that thread sees the new rate.
                lock (_convertWorkerFpsSync)
                {
                    Monitor.Pulse(_convertWorkerFpsSync);
                }
            }
        }

        /// <summary>
        /// The dialog starts with limiting disabled and its rate set to the current processed frame
        /// rate.
        /// </summary>
        private void InitializeFPSControlWindow()
        {
            _fpsControl = new FPSControl();
            _fpsControl.Closing += fpsControl_Closing;
            _fpsControl.ConvertedFPS = (float)_processedFrameRate.GetFrameRate();
            _fpsControl.EnableFPSControl = false;
        }

        /// <summary>
        /// Cancels the close and hides the window, so the single FPSControl instance and its values
        /// stay alive for the next LimitFPSMenuItem_Click.
        /// </summary>
        private void fpsControl_Closing(object sender, CancelEventArgs e)
        {
            e.Cancel = true;
            _fpsControl.Hide();
        }

        // -----------------------------------------------
        // Context Menu
        // -----------------------------------------------

        private void m_dp_contextmenu_crosshair_color_OnClick(object sender, RoutedEventArgs e)
        {
            // Shows the WinForms colour picker. On OK it builds an opaque WPF brush from the
            // chosen RGB; alpha is not carried over. It then goes through the CrosshairColorBrush
            // setter, which notifies and raises OnSettingsChanged.
            AnalyticsUpdate(analytics, sender);

            System.Windows.Forms.ColorDialog colorDialog = new System.Windows.Forms.ColorDialog();
            System.Windows.Forms.DialogResult dr = colorDialog.ShowDialog();
            if (dr == System.Windows.Forms.DialogResult.OK)
            {
                CrosshairColorBrush = new SolidColorBrush(Color.FromRgb(colorDialog.Color.R, colorDialog.Color.G, colorDialog.Color.B));

                // Invalidating GL Control caused rendering issues w/o image, popping up original GL Control.
                if (Enable3DView)
                {
                    _glControl.Invalidate();
                }
            }
        }

        private void m_dp_contextmenu_crosshair_config_OnClick(object sender, RoutedEventArgs e)
        {
            AnalyticsUpdate(analytics, sender);
            // Each opening builds a new modal dialog seeded with the current crosshair values. On
            // OK, every value goes through its property setter, so bindings are notified,
            // OnSettingsChanged fires and the crosshair is moved. The offsets come back as ints
            // and are cast to uint.
            _crosshairControl = new CrosshairControl(_crosshairLineLength, _crosshairStrokeThickness, _crosshairOffsetX, _crosshairOffsetY);
            if (_crosshairControl.ShowDialog().Value)
            {
                CrosshairOffsetX = (uint)_crosshairControl.OffsetX;
                CrosshairOffsetY = (uint)_crosshairControl.OffsetY;
                CrosshairLineLength = _crosshairControl.LineLength;
                CrosshairStrokeThickness = _crosshairControl.StrokeThickness;
            }
        }

        private void m_dp_contextmenu_shading_config_OnClick(object sender, RoutedEventArgs e)
        {
            // One menu item toggles both the shading window and the histogram window.
            AnalyticsUpdate(analytics, sender);
            ToggleShadingWindow();
            ToggleHistogramWindow();
        }

        private void m_dp_contextmenu_heatmap_config_OnClick(object sender, RoutedEventArgs e)
        {
            AnalyticsUpdate(analytics, sender);

            // Finds the image name whose index matches the image the context menu was opened on.
            // FirstOrDefault on the dictionary returns a pair with a null Key when nothing
            // matches, and in that case nothing opens.
            string currentKey = _multiImageNames.FirstOrDefault(pair => pair.Value == _selectedImageIndexContextMenu).Key;
            if (currentKey != null)
            {
                if (LoadDisplaySetting(currentKey, out ImageDisplaySetting selectedDisplaySetting))
                {
                    if (HeatmapControl != null)
                    {
                        // If a heatmap window is already open, it is closed first. Closing it
                        // raises Closed, which runs OnHeatmapClosed and saves that window's values
                        // before the new window replaces it.
                        HeatmapControl.Close();
                    }
                    // The window is modeless. Its values are read back only when it closes, in
                    // OnHeatmapClosed.
                    HeatmapControl = new HeatmapControl(selectedDisplaySetting.heatmapSetting, PolarHandle.PolarizationMethod, currentKey);
                    HeatmapControl.Closed += OnHeatmapClosed;
                    HeatmapControl.Show();
                }
            }
        }

        /// <summary>
        /// Clears the reference so the shading window is created fresh next time.
        /// </summary>
        private void OnShadingClosed(object sender, EventArgs e)
        {
            _shadingControl = null;
        }

        /// <summary>
        /// Copies the heatmap window's colours and floor/ceiling percentages into the stored
        /// display setting for the image that window was opened on, found through the same lookup
        /// key. It then persists the settings and reapplies them to the display. If no setting is
        /// found, nothing is saved and HeatmapControl stays set.
        /// </summary>
        private void OnHeatmapClosed(object sender, EventArgs e)
        {
            if (LoadDisplaySetting(HeatmapControl.SelectedImageName, out ImageDisplaySetting currentSetting))
            {
                currentSetting.heatmapSetting.LowerColorEnum = HeatmapControl.LowerColor;
                currentSetting.heatmapSetting.UpperColorEnum = HeatmapControl.UpperColor;
                currentSetting.heatmapSetting.PixelFloorPercent = HeatmapControl.LowerROI;
                currentSetting.heatmapSetting.PixelCeilingPercent = HeatmapControl.UpperROI;

                SaveSettings();

                HeatmapControl = null;
                ApplySettingsToDisplay();
            }
        }

        private void m_dp_contextmenu_inference_config_OnClick(object sender, RoutedEventArgs e)
        {
            AnalyticsUpdate(analytics, sender);

            // Only one inference window exists at a time. A second click brings the open window to
            // the front instead of creating another.
            if (_inferenceControl == null)
            {
                _inferenceControl = new InferenceControl(_inferenceLabelFilePath, _inferenceLabelMinConfidence,
                    _inferenceLabelFontFamily, _inferenceLabelFontSize, _inferenceLabelFontColor, _inferenceLabelBorderColor);
                _inferenceControl.Closed += OnInferenceClosed;
                _inferenceControl.NotifyInferenceAppliedEvent += InferenceApplyClicked;
                _inferenceControl.Show();
            }
            else
            {
                _inferenceControl.Activate();
            }
        }

        /// <summary>
        /// Clears the reference so the next menu click creates a new window.
        /// </summary>
        private void OnInferenceClosed(object sender, EventArgs e)
        {
            _inferenceControl = null;
        }

        /// <summary>
        /// Raised by the inference window's Apply. It copies the window's values into the fields,
        /// rebuilds the label map from the possibly new file path, and persists the result.
        /// </summary>
        private void InferenceApplyClicked()
        {
            if (_inferenceControl != null)
            {
                _inferenceLabelFilePath = _inferenceControl.InferenceLabelFilePath;
                _inferenceLabelMinConfidence = _inferenceControl.InferenceMinConfidence;
                _inferenceLabelFontFamily = _inferenceControl.InferenceFontFamily;
                _inferenceLabelFontSize = _inferenceControl.InferenceFontSize;
                _inferenceLabelFontColor = _inferenceControl.InferenceFontColor;
                _inferenceLabelBorderColor = _inferenceControl.InferenceBorderColor;

                LoadInferenceLabelFile();
                SaveSettings();
            }
        }

        /// <summary>
        /// Rebuilds the class-id-to-label map from a text file, one label per line, with ids
        /// numbered from 0 in file order. For example, lines "person", "car" give 0 → person and 1
        /// → car. Blank lines still take an id.
        /// </summary>
        private void LoadInferenceLabelFile()
        {
            // Cleared before anything else, so an empty path leaves no labels. A failed read keeps
            // only the labels read before the failure.
            _inferenceLabelMap.Clear();
            if (_inferenceLabelFilePath.Length == 0)
            {
                return;
            }

            StreamReader reader = null;
            try
            {
                reader = new StreamReader(_inferenceLabelFilePath);
                uint id = 0;
                string classLabel;
                while ((classLabel = reader.ReadLine()) != null)
                {
                    _inferenceLabelMap.Add(id, classLabel);
                    ++id;
                }
            }
            catch (Exception exception)
            {
                // A read failure is shown to the user as a warning rather than thrown, so settings
                // loading and Apply still continue.
                MessageBox.Show("Unable to load inference label control from file: " + _inferenceLabelFilePath + 
                                                    "\n\nException:\n" + exception.Message, 
                                "Inference Label Control", 
                                MessageBoxButton.OK, 
                                MessageBoxImage.Warning);
            }
            finally
            {
                // The null-conditional handles the case where the StreamReader constructor itself
                // threw.
                reader?.Close();
            }
        }

        private void m_dp_contextmenu_loupe_config_OnClick(object sender, RoutedEventArgs e)
        {
            AnalyticsUpdate(analytics, sender);
            // Modal dialog seeded with the current loupe size and ratio. On OK, the on-screen
            // loupe rectangle is resized right away and the settings are persisted.
            _loupeControl = new LoupeControl(_loupeWindowWidth, _loupeWindowHeight, _loupeAspectRatio);
            if (_loupeControl.ShowDialog().Value)
            {
                _loupeWindowHeight = _loupeControl.LoupeHeight;
                _loupeWindowWidth = _loupeControl.LoupeWidth;
                _loupeAspectRatio = _loupeControl.LoupeAspectRatio;

                LoupeRectangle.Height = _loupeWindowHeight;
                LoupeRectangle.Width = _loupeWindowWidth;
                SaveSettings();
            }
        }

        // -----------------------------------------------
        // Persistent Settings
        // -----------------------------------------------

        public void ApplySettings(PersistentSettings settings)
        {
            // While this flag is set, SaveSettings does nothing. This stops any setter that saves
            // from writing a half-applied state back to storage. It is cleared at the end of the
            // method.
            _applyingSettings = true;

            _crosshairOffsetX = settings.ImageDrawingWindowPersistentSettings.CrosshairOffsetX;
            _crosshairOffsetY = settings.ImageDrawingWindowPersistentSettings.CrosshairOffsetY;
            _crosshairLineLength = settings.ImageDrawingWindowPersistentSettings.CrosshairLineLength;
            _crosshairStrokeThickness = settings.ImageDrawingWindowPersistentSettings.CrosshairStrokeThickness;
            _loupeWindowHeight = settings.ImageDrawingWindowPersistentSettings.LoupeHeight;
            _loupeWindowWidth = settings.ImageDrawingWindowPersistentSettings.LoupeWidth;
            _loupeAspectRatio = settings.ImageDrawingWindowPersistentSettings.LoupeZoomRatio;
            // The loupe rectangle is sized here as well, because the fields alone do not change
            // what is on screen.
            LoupeRectangle.Height = _loupeWindowHeight;
            LoupeRectangle.Width = _loupeWindowWidth;
            _currentDisparityProcessingMethod = settings.ImageDrawingWindowPersistentSettings.DisparityProcessingMethod;
            // Assigned through the property rather than the field, so any side effects of that
            // setter run.
            ToggleDisplayBackground = settings.ImageDrawingWindowPersistentSettings.ImageDisplayDarkMode;

            _showInferenceLabel = settings.ImageDrawingWindowPersistentSettings.ShowInferenceLabel;
            _inferenceLabelFilePath = settings.ImageDrawingWindowPersistentSettings.InferenceLabelFilePath;
            _inferenceLabelMinConfidence = settings.ImageDrawingWindowPersistentSettings.InferenceLabelMinConfidence;

            _inferenceLabelFontSize = settings.ImageDrawingWindowPersistentSettings.InferenceLabelFontSize;
            _inferenceLabelFontFamily = new FontFamily(settings.ImageDrawingWindowPersistentSettings.InferenceLabelFontFamily);
            // Colours are stored as strings and parsed back into brushes. This is the reverse of
            // FetchSettings, which stores each brush's ToString form.
            _inferenceLabelFontColor = (SolidColorBrush)(new BrushConverter().ConvertFromString(settings.ImageDrawingWindowPersistentSettings.InferenceLabelFontColor));
            _inferenceLabelBorderColor = (SolidColorBrush)(new BrushConverter().ConvertFromString(settings.ImageDrawingWindowPersistentSettings.InferenceLabelBorderColor));

            // Reloaded because the stored path may differ from the path the current label map was
            // built from.
            LoadInferenceLabelFile();

            _saveImageAsDisplayed = settings.ImageDrawingWindowPersistentSettings.SaveImageAsDisplayed;

            _applyingSettings = false;
        }

        /// <summary>
        /// True for exactly five XB6 disparity payload types. GetHeatmapLookup uses it to decide
        /// which images share a display setting keyed by type alone.
        /// </summary>
        private bool IsXB6PayloadType(ImagePayloadType payloadType)
        {
            return payloadType == ImagePayloadType.IMAGE_PAYLOAD_TYPE_XB6_DISPARITY ||
                   payloadType == ImagePayloadType.IMAGE_PAYLOAD_TYPE_XB6_DISPARITY_CONFIDENCE ||
                   payloadType == ImagePayloadType.IMAGE_PAYLOAD_TYPE_XB6_2A_DISPARITY_PC ||
                   payloadType == ImagePayloadType.IMAGE_PAYLOAD_TYPE_XB6_2A_DISPARITY_CONFIDENCE_PC ||
                   payloadType == ImagePayloadType.IMAGE_PAYLOAD_TYPE_XB6_2A_DISPARITY_CONFIDENCE_PC_16;
        }

        /// <summary>
        /// Rebuilds the image names only when the number of images changes. If the count stays the
        /// same, the existing names and menu are kept even if the payload types differ.
        /// </summary>
        private void UpdateImageListNames(IManagedImageList imageList)
        {
            if (imageList.Count == _multiImageNames.Count)
            {
            }
            else
            {
                _multiImageNames.Clear();

                // Turns an enum name into a display label, for example
                // IMAGE_PAYLOAD_TYPE_XB6_DISPARITY becomes "XB6 DISPARITY". Strings without the
                // prefix are returned unchanged.
                Func<string, string> sanitizePayloadTypeString = (string raw) =>
                {
                    if (string.IsNullOrEmpty(raw))
                        return "Unknown";
                    if (raw.StartsWith("IMAGE_PAYLOAD_TYPE_"))
                        return raw.Substring("IMAGE_PAYLOAD_TYPE_".Length).Replace("_", " ");
                    return raw;
                };

                for (int i = 0; i < imageList.Count; i++)
                {
                    ImagePayloadType imagePayloadType = imageList[i].ImagePayloadType;
                    String imagePayloadTypeString = sanitizePayloadTypeString(imagePayloadType.ToString());
                    // Names take the form "index - label". For example, image 1 with payload
                    // IMAGE_PAYLOAD_TYPE_XB6_DISPARITY becomes "1 - XB6 DISPARITY".
                    // GetHeatmapLookup and PopulateImageListMenu both parse this form.
                    string imageName = string.Format("{0} - {1}",i, imagePayloadTypeString);
                    _multiImageNames.Add(imageName, (uint)i);

                    // If an image does not already exist for the current display name, add a default setting
                    if (!LoadDisplaySetting(imageName, out _))
                    {
                        // Creates a default display setting only if none exists under this name's
                        // lookup key, so stored settings survive a rebuild.
                        SaveOrCreateDisplaySetting(imageName, out _);
                    }
                }

                // The menu is WPF UI, so it is rebuilt on the dispatcher thread. Invoke blocks
                // this thread until the rebuild finishes.
                Dispatcher.Invoke(new Action(() =>
                {
                    PopulateImageListMenu();
                }), DispatcherPriority.Render);
            }
        }

        /// <summary>
        /// Returns the existing setting for the name's lookup key, or creates one, stores it, and
        /// returns it. An existing setting is never replaced.
        /// </summary>
        private void SaveOrCreateDisplaySetting(string imageName, out ImageDisplaySetting setting)
        {
            string lookup = GetHeatmapLookup(imageName);
            if (!_imageDisplaySettingsList.TryGetValue(lookup, out setting))
            {
                setting = new ImageDisplaySetting(imageName);
                _imageDisplaySettingsList[lookup] = setting;
            }
        }

        /// <summary>
        /// Returns false, with a null setting, when no setting is stored under the name's lookup
        /// key.
        /// </summary>
        private bool LoadDisplaySetting(string imageName, out ImageDisplaySetting displaySetting)
        {
            string lookup = GetHeatmapLookup(imageName); 
            _imageDisplaySettingsList.TryGetValue(lookup, out displaySetting);
            return (displaySetting != null);
        }

        /// <summary>
        /// Builds the dictionary key for an image name. Normally this is the full name. For XB6
        /// payloads the index prefix is dropped, so the setting follows the payload type wherever
        /// the image appears in the list. Example: "3 - XB6 DISPARITY" gives "XB6_DISPARITY" →
        /// IMAGE_PAYLOAD_TYPE_XB6_DISPARITY, which parses and is XB6, so the key is "XB6
        /// DISPARITY".
        /// </summary>
        private string GetHeatmapLookup(string imageName)
        {
            string lookup = imageName;
            if (imageName.Contains(" - "))
            {
                int separatorIndex = imageName.IndexOf(" - ");
                string candidate = imageName.Substring(separatorIndex + 3); // Skip " - "

                // Reverses the label sanitizing: spaces become underscores, the text is
                // upper-cased, and the enum prefix is put back on so Enum.TryParse can match it.
                string enumName = "IMAGE_PAYLOAD_TYPE_" + candidate.Replace(" ", "_").ToUpper();
                if (Enum.TryParse<ImagePayloadType>(enumName, out ImagePayloadType imagePayloadType))
                {
                    if (IsXB6PayloadType(imagePayloadType))
                    {
                        lookup = candidate;
                    }
                }
            }

            return lookup;
        }

        /// <summary>
        /// Rebuilds the image selection submenu with one checkable item per image plus an "All
        /// Images" item. It then sets _selectedImageIndex from SelectedImageName by trying, in
        /// order: an exact name match, the all-images name, a dictionary lookup, and a match that
        /// ignores the index prefix. If none of these match, it falls back to all images.
        /// </summary>
        private void PopulateImageListMenu()
        {
            // Cleared together with the menu items so the item-to-name map always matches the
            // menu.
            _multiImageMenuItemsMap.Clear();
            m_dp_contextmenu_multi_image_selection.Items.Clear();
            bool found = false;

            foreach (var pair in _multiImageNames)
            {
                string imageName = pair.Key;
                uint imageIndex = pair.Value;

                var imageMenuItem = new MenuItem();
                imageMenuItem.Header = $"{imageName}";
                // Names follow the pattern m_dp_contextmenu_image_<index>, the same pattern used
                // by the all-images item below.
                imageMenuItem.Name = $"m_dp_contextmenu_image_{imageIndex}";
                imageMenuItem.IsCheckable = true;
                imageMenuItem.IsChecked = (_selectedImageName == imageName);

                imageMenuItem.Click += m_dp_contextmenu_image_Click;
                m_dp_contextmenu_multi_image_selection.Items.Add(imageMenuItem);
                _multiImageMenuItemsMap.Add(imageMenuItem, imageName);

                if (SelectedImageName == imageName)
                {
                    found = true;
                    _selectedImageIndex = (int)imageIndex;
                }
            }

            // The all-images entry is always added last, after the per-image entries.
            var allImagesItem = new MenuItem();
            allImagesItem.Header = _allImagesName;
            // This isn't translated but its used in analytics so do not change.
            allImagesItem.Name = "m_dp_contextmenu_image_all";
            allImagesItem.IsCheckable = true;
            allImagesItem.IsChecked = (_selectedImageName == _allImagesName);
            allImagesItem.Click += m_dp_contextmenu_image_Click;
            allImagesItem.ToolTip = "Displays all active components";
            m_dp_contextmenu_multi_image_selection.Items.Add(allImagesItem);
            _multiImageMenuItemsMap.Add(allImagesItem, _allImagesName);

            if (SelectedImageName == _allImagesName)
            {
                found = true;
                _selectedImageIndex = _allImagesIndex;
            }
            else if (_multiImageNames != null &&
                _multiImageNames.TryGetValue(SelectedImageName, out uint newIndex))
            {
                // Dropdown's existing selection is still valid
                found = true;
                _selectedImageIndex = (int)newIndex;
            }

            // Handles an image whose index has changed. Comparing from the fourth character on
            // skips a single-digit index prefix, so "2 - XB6 DISPARITY" matches a selection of "0
            // - XB6 DISPARITY" because both give " XB6 DISPARITY". The comparison ignores case.
            if (!found && _multiImageNames != null)
            {
                // Try to find a match by type string
                var nameMatch = _multiImageNames.FirstOrDefault(kvp =>
                {
                    var name = kvp.Key;
                    return string.Equals(
                        name.Substring(3),
                        SelectedImageName.Substring(3),
                        StringComparison.OrdinalIgnoreCase);
                });

                // A null Key means FirstOrDefault found no match.
                if (!string.IsNullOrEmpty(nameMatch.Key))
                {
                    found = true;
                    _selectedImageIndex = (int)nameMatch.Value;
                }
            }

            if (!found)
            {
                // Nothing matched — select "All Images" and fix the dropdown
                SelectedImageName = _allImagesName;
                _selectedImageIndex = _allImagesIndex;
                allImagesItem.IsChecked = true;
            }
        }

        /// <summary>
        /// Copies the current field values into the persisted settings object. It is the
        /// counterpart of ApplySettings. Brushes and the font family are stored as their ToString
        /// text, which ApplySettings parses back.
        /// </summary>
        public void FetchSettings(PersistentSettings settings)
        {
            settings.ImageDrawingWindowPersistentSettings.CrosshairOffsetX = _crosshairOffsetX;
            settings.ImageDrawingWindowPersistentSettings.CrosshairOffsetY = _crosshairOffsetY;
            settings.ImageDrawingWindowPersistentSettings.CrosshairLineLength = _crosshairLineLength;
            settings.ImageDrawingWindowPersistentSettings.CrosshairStrokeThickness = _crosshairStrokeThickness;
            settings.ImageDrawingWindowPersistentSettings.LoupeHeight = _loupeWindowHeight;
            settings.ImageDrawingWindowPersistentSettings.LoupeWidth = _loupeWindowWidth;
            settings.ImageDrawingWindowPersistentSettings.LoupeZoomRatio = _loupeAspectRatio;
            settings.ImageDrawingWindowPersistentSettings.DisparityProcessingMethod = _currentDisparityProcessingMethod;

            settings.ImageDrawingWindowPersistentSettings.ShowInferenceLabel = _showInferenceLabel;
            settings.ImageDrawingWindowPersistentSettings.InferenceLabelFilePath = _inferenceLabelFilePath;
            settings.ImageDrawingWindowPersistentSettings.InferenceLabelMinConfidence = _inferenceLabelMinConfidence;

            settings.ImageDrawingWindowPersistentSettings.InferenceLabelFontSize = _inferenceLabelFontSize;
            settings.ImageDrawingWindowPersistentSettings.InferenceLabelFontColor = _inferenceLabelFontColor.ToString();
            settings.ImageDrawingWindowPersistentSettings.InferenceLabelBorderColor = _inferenceLabelBorderColor.ToString();
            settings.ImageDrawingWindowPersistentSettings.InferenceLabelFontFamily = _inferenceLabelFontFamily.ToString();

            settings.ImageDrawingWindowPersistentSettings.SaveImageAsDisplayed = _saveImageAsDisplayed;
            settings.ImageDrawingWindowPersistentSettings.ImageDisplayDarkMode = _toggleDisplayBackground;
        }

        /// <summary>
        /// Reloads the stored settings first, so the other sections of the file keep their stored
        /// values, then overwrites this control's section and saves.
        /// </summary>
        public void SaveSettings()
        {
            if (_applyingSettings)
            {
                return;
            }

            _settings.LoadPersistentSettings();
            FetchSettings(_settings);
            _settings.SavePersistentSettings();
        }

        // -----------------------------------------------
        // DirectX Image Drawing Window
        // -----------------------------------------------

        public event Action OnSettingsChanged;

        internal event UpdateStreamInformationEvent OnUpdateStreamInformation;
        internal event OnUpdateCursorInformationEvent OnUpdateCursorInformation;
        internal event UpdateErrorTextEvent OnUpdateErrorText;

        /// <summary>
        /// Set while a heatmap window is open and cleared in OnHeatmapClosed.
        /// </summary>
        public HeatmapControl HeatmapControl { get; set; }

        /// <summary>
        /// Changing this can switch the image scaling mode. See UpdateBitMapScalingMode.
        /// </summary>
        public bool CompressDisplay
        {
            get
            {
                return _compressDisplay;
            }
            set
            {
                _compressDisplay = value;
                UpdateBitMapScalingMode();
            }
        }

        /// <summary>
        /// A format counts as already colour-processed if its name contains RGB, BGR, YUV, YCbCr,
        /// JPEG or Jpeg. The match is case-sensitive. For example, "BGR8" is true and "BayerRG8" is
        /// false.
        /// </summary>
        public bool IsColorProcessed =>
            _pixelFormat != null &&
            ((_pixelFormat.Contains("RGB") ||
              _pixelFormat.Contains("BGR") ||
              _pixelFormat.Contains("YUV") ||
              _pixelFormat.Contains("YCbCr") ||
              _pixelFormat.Contains("JPEG")) ||
             _pixelFormat.Contains("Jpeg"));

        /// <summary>
        /// True for any format containing "Polarized", and for any format that does not contain
        /// "Bayer". For example, "BayerRG8" is false and "Mono8" is true.
        /// </summary>
        public bool IsPolarMono =>
            _pixelFormat != null &&
            (_pixelFormat.Contains("Polarized") || !_pixelFormat.Contains("Bayer"));

        public bool IsMono =>
            _pixelFormat != null &&
            (IsPolarMono || _pixelFormat.Contains("Mono"));

        /// <summary>
        /// Colour processing applies if the data is already colour, or if it is non-mono and a
        /// colour processing method other than 0 is selected.
        /// </summary>
        public bool ColorProcessingAvailable =>
            IsColorProcessed ||
            (!IsMono && CurrentColorProcessingMethod != 0);

        public bool ColorProcessingDisabled
        {
            get
            {
                return _colorProcessingDisabled;
            }
            set
            {
                _colorProcessingDisabled = value;
                UpdateBitMapScalingMode();
            }
        }

        /// <summary>
        /// Bindings on ColorCorrectionAvailable and EnableCCM are notified only when the format
        /// text actually changes, because both values depend on it.
        /// </summary>
        public string PixelFormat
        {
            get => _pixelFormat;
            set
            {
                if (_pixelFormat != value)
                {
                    _pixelFormat = value;
                    NotifyPropertyChanged(nameof(ColorCorrectionAvailable));
                    NotifyPropertyChanged(nameof(EnableCCM));
                }
            }
        }

        public bool BayerFormat
        {
            get
            {
                return _bayerFormat;
            }
            set
            {
                _bayerFormat = value;
                UpdateBitMapScalingMode();
            }
        }

        /// <summary>
        /// Colour transformation rules out the colour correction matrix, so a change re-notifies
        /// both values that depend on it.
        /// </summary>
        public bool ColorTransformationEnable
        {
            get
            {
                return _colorTransformationEnable;
            }
            set
            {
                if (_colorTransformationEnable != value)
                {
                    _colorTransformationEnable = value;
                    NotifyPropertyChanged(nameof(ColorCorrectionAvailable));
                    NotifyPropertyChanged(nameof(EnableCCM));
                }
            }
        }

        /// <summary>
        /// Replaces the conversion worker. CancelAsync only requests cancellation, so a running
        /// DoWork may still be finishing when the old worker is disposed. The new worker is wired
        /// to the convert handlers and accepts cancellation.
        /// </summary>
        private void InitConvertWorker()
        {
            if (_convertWorker != null)
            {
                if (_convertWorker.IsBusy)
                {
                    _convertWorker.CancelAsync();
                }

                _convertWorker.Dispose();
                _convertWorker = null;
            }

            _convertWorker = new BackgroundWorker();
            _convertWorker.DoWork += ConvertWorkerDoWork;
            _convertWorker.RunWorkerCompleted += ConvertWorkerCompleted;
            _convertWorker.WorkerSupportsCancellation = true;
        }

        /// <summary>
        /// Replaces the toolbar-info worker in the same way. This worker also reports progress, and
        /// UpdateImageInfoProgressChanged handles those updates.
        /// </summary>
        private void InitUpdateToolbarWorker()
        {
            if (_updateToolbarWorker != null)
            {
                if (_updateToolbarWorker.IsBusy)
                {
                    _updateToolbarWorker.CancelAsync();
                }

                _updateToolbarWorker.Dispose();
                _updateToolbarWorker = null;
            }

            _updateToolbarWorker = new BackgroundWorker();
            _updateToolbarWorker.DoWork += UpdateImageInfoWorker;
            _updateToolbarWorker.ProgressChanged += UpdateImageInfoProgressChanged;
            _updateToolbarWorker.WorkerReportsProgress = true;
            _updateToolbarWorker.WorkerSupportsCancellation = true;
        }

        /// <summary>
        /// Smooth, high-quality scaling is used only when colour processing is disabled, the format
        /// is Bayer, and compressed display is on. Every other combination uses nearest-neighbour
        /// scaling, which keeps individual pixels sharp.
        /// </summary>
        private void UpdateBitMapScalingMode()
        {
            bool newCompression = _colorProcessingDisabled && _bayerFormat && _compressDisplay;

            // The last applied mode is cached, so the visual tree is walked only when the mode
            // actually changes. Images created later do not get this mode from here.
            if (_previousCompressionStatus == newCompression)
            {
                return;
            }

            _previousCompressionStatus = newCompression;

            // Update all existing Image controls
            foreach (Image img in FindVisualChildren<Image>(ImageItemsControl))
            {
                RenderOptions.SetBitmapScalingMode(img, newCompression ? BitmapScalingMode.HighQuality : BitmapScalingMode.NearestNeighbor);
            }
        }

        private void ApplyBitmapScalingMode(BitmapScalingMode mode)
        {
            foreach (Image img in FindVisualChildren<Image>(ImageItemsControl))
            {
                RenderOptions.SetBitmapScalingMode(img, mode);
            }
        }

        private void ApplyEdgeModeToAllImages(EdgeMode mode)
        {
            foreach (Image img in FindVisualChildren<Image>(ImageItemsControl))
            {
                RenderOptions.SetEdgeMode(img, mode);
            }
        }

        /// <summary>
        /// Depth-first search that returns the first descendant of type T in pre-order, or null if
        /// there is none or the parent is null.
        /// </summary>
        public static T FindFirstVisualChild<T>(DependencyObject parent) where T : DependencyObject
        {
            if (parent == null) return null;
            int childrenCount = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < childrenCount; i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                if (child is T t) return t;
                t = FindFirstVisualChild<T>(child);
                if (t != null) return t;
            }
            return null;
        }

        /// <summary>
        /// Lazily yields every descendant of type T in depth-first pre-order. It also searches
        /// below a match, so nested matches are returned too.
        /// </summary>
        public static IEnumerable<T> FindVisualChildren<T>(DependencyObject depObj) where T : DependencyObject
        {
            if (depObj != null)
            {
                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(depObj); i++)
                {
                    DependencyObject child = VisualTreeHelper.GetChild(depObj, i);
                    if (child is T castedChild)
                    {
                        yield return castedChild;
                    }

                    foreach (T childOfChild in FindVisualChildren<T>(child))
                    {
                        yield return childOfChild;
                    }
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The handler is copied to a local so it cannot become null between the check and the
        /// call. Raising from a non-UI thread is posted asynchronously to the dispatcher at
        /// DataBind priority. Otherwise the handler is called synchronously.
        /// </summary>
        public void NotifyPropertyChanged([CallerMemberName] string propertyName = null)
        {
            var handler = PropertyChanged;
            if (handler == null) return;

            var args = new PropertyChangedEventArgs(propertyName);
            var dispatcher = Dispatcher;

            if (dispatcher == null || dispatcher.CheckAccess())
            {
                handler(this, args);
            }
            else
            {
                dispatcher.BeginInvoke(new Action(() => handler(this, args)), DispatcherPriority.DataBind);
            }
        }

        /// <summary>
        /// Forwards a change notification for ShowingLogo only when its value differs from the last
        /// one seen, which avoids redundant notifications.
        /// </summary>
        private void Image_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var currentShowingLogo = ShowingLogo;
            if (currentShowingLogo != _lastShowingLogo)
            {
                _lastShowingLogo = currentShowingLogo;
                NotifyPropertyChanged(nameof(ShowingLogo));
            }
        }

        /// <summary>
        /// Logs a menu interaction at Notice level: whether the item is now checked, its name, and
        /// the camera model. It does nothing while the context menu is being initialised, so
        /// setting up menu state is not logged as user actions.
        /// </summary>
        protected void AnalyticsUpdate(ILog analytics, object sender)
        {
            if (IsInitializingContextMenu)
            {
                return;
            }

            string changeString = isMenuItemChecked(sender) ? CheckedString : UncheckedString;
            string cameraModel = "Not Applicable";
            if (_camera != null)
            {
                cameraModel = _camera.DeviceModelName;
            }
            var analyticsLog = new
            {
                Application = "SpinnakerNETGUI",
                Menu = DisplayContextMenuString,
                Change = changeString,
                Item = getMenuItemName(sender),
                Camera = cameraModel
            };
            // Logged as an anonymous object, so whatever formats the log output decides how these
            // fields are written.
            analytics.Logger.Log(null, log4net.Core.Level.Notice, analyticsLog, null);
        }

        internal Point CursorPosition
        {
            get
            {
                return _cursorPosition;
            }
            set
            {
                _cursorPosition = value;
            }
        }
        // This value is updated from a mouse event through a thread, so access is guarded by a mutex.
        internal string ConvertedImagePixelValue
        {
            // Returns an empty string if the mutex wait throws.
            get
            {
                try
                {
                    _pixelValueMutex.WaitOne();
                    return _pixelValue;
                }
                catch
                {
                    return "";
                }
                finally
                {
                    _pixelValueMutex.ReleaseMutex();
                }
            }
            set
            {
                try
                {
                    _pixelValueMutex.WaitOne();
                    _pixelValue = value;
                }
                catch
                {
                }
                finally
                {
                    _pixelValueMutex.ReleaseMutex();
                }
            }
        }
        /// <summary>
        /// True only when the recording window and recorder control both exist and the recorder
        /// reports a recording in progress.
        /// </summary>
        internal bool RecordingInProgress => _recordingWindow != null && _recorderControl != null && _recorderControl.RecordingInProgress;

        /// <summary>
        /// True only while the histogram window exists and is visible.
        /// </summary>
        internal bool HistogramInSession => _histogramWindow != null && _histogramWindow.IsVisible;

        internal RecorderControl RecorderControl
        {
            get
            {
                return _recorderControl;
            }
        }

        internal HistogramControlInternal HistogramControl
        {
            get
            {
                return _histogramControl;
            }
        }

        /// <summary>
        /// Bindings on ColorCorrectionAvailable are re-notified only when the value actually
        /// changes.
        /// </summary>
        public bool IsCameraCapturing
        {
            get
            {
                return _isCameraCapturing;
            }
            set
            {
                if (_isCameraCapturing != value)
                {
                    _isCameraCapturing = value;
                    NotifyPropertyChanged(nameof(ColorCorrectionAvailable));
                }
            }
        }

        /// <summary>
        /// Turning drawing off shows the logo and stretches it to fit. Every assignment notifies
        /// and raises OnSettingsChanged, even if the value is unchanged.
        /// </summary>
        public bool DrawImageEnable
        {
            get
            {
                return _enableDrawingImage;
            }
            set
            {
                _enableDrawingImage = value;
                if (!_enableDrawingImage)
                {
                    SetLogo();
                    StretchToFit();
                }

                NotifyPropertyChanged(nameof(DrawImageEnable));

                if (OnSettingsChanged != null)
                {
                    OnSettingsChanged();
                }
            }
        }

        public bool ConvertImageEnable
        {
            get
            {
                return _enableConvertImage;
            }
            set
            {
                _enableConvertImage = value;
                NotifyPropertyChanged(nameof(ConvertImageEnable));
                if (OnSettingsChanged != null)
                {
                    OnSettingsChanged();
                }
            }
        }

        /// <summary>
        /// The colour correction matrix is available only for colour-capable data outside the 3D
        /// view and without colour transformation. The getter also pushes this result into an open
        /// CCM window, so simply reading it changes that window's state.
        /// </summary>
        public bool ColorCorrectionAvailable
        {
            get
            {
                bool ccmAvailable = ColorProcessingAvailable && !_enable3DView && !ColorTransformationEnable;

                if (_ccmControl != null)
                {
                    _ccmControl.CCMAvailable = ccmAvailable;
                }

                return ccmAvailable;
            }
        }

        /// <summary>
        /// Each assignment notifies bindings and raises OnSettingsChanged. The value is not
        /// persisted here.
        /// </summary>
        public SolidColorBrush CrosshairColorBrush
        {
            get
            {
                return _crosshairColorBrush;
            }
            set
            {
                _crosshairColorBrush = value;
                NotifyPropertyChanged(nameof(CrosshairColorBrush));
                if (OnSettingsChanged != null)
                {
                    OnSettingsChanged();
                }
            }
        }

        /// <summary>
        /// Besides notifying, this keeps an open crosshair dialog in step with the new value.
        /// </summary>
        public uint CrosshairStrokeThickness
        {
            get
            {
                return _crosshairStrokeThickness;
            }
            set
            {
                _crosshairStrokeThickness = value;
                NotifyPropertyChanged(nameof(CrosshairStrokeThickness));
                if (OnSettingsChanged != null)
                {
                    OnSettingsChanged();
                }
                if (_crosshairControl != null)
                {
                    _crosshairControl.StrokeThickness = _crosshairStrokeThickness;
                }
            }
        }

        /// <summary>
        /// The crosshair is redrawn right away with the new length.
        /// </summary>
        public uint CrosshairLineLength
        {
            get
            {
                return _crosshairLineLength;
            }
            set
            {
                _crosshairLineLength = value;
                NotifyPropertyChanged(nameof(CrosshairLineLength));
                if (OnSettingsChanged != null)
                {
                    OnSettingsChanged();
                }
                if (_crosshairControl != null)
                {
                    _crosshairControl.LineLength = _crosshairLineLength;
                }
                MoveCrossHair();
            }
        }

        /// <summary>
        /// Stored as an int but exposed as a uint. The value is cast both ways, and the setter
        /// moves the crosshair and updates an open dialog.
        /// </summary>
        public uint CrosshairOffsetX
        {
            get
            {
                return (uint)_crosshairOffsetX;
            }
            set
            {
                _crosshairOffsetX = (int)value;
                NotifyPropertyChanged(nameof(CrosshairOffsetX));
                if (OnSettingsChanged != null)
                {
                    OnSettingsChanged();
                }
                if (_crosshairControl != null)
                {
                    _crosshairControl.OffsetX = _crosshairOffsetX;
                }
                MoveCrossHair();
            }
        }

        public uint CrosshairOffsetY
        {
            get
            {
                return (uint)_crosshairOffsetY;
            }
            set
            {
                _crosshairOffsetY = (int)value;
                NotifyPropertyChanged(nameof(CrosshairOffsetY));
                if (OnSettingsChanged != null)
                {
                    OnSettingsChanged();
                }
                if (_crosshairControl != null)
                {
                    _crosshairControl.OffsetY = _crosshairOffsetY;
                }
                MoveCrossHair();
            }
        }

        /// <summary>
        /// The getter ANDs the stored preference with current availability. The preference is
        /// therefore kept while correction is unavailable. For example, setting true in the 3D view
        /// reads back as false until the 3D view is turned off.
        /// </summary>
        public bool EnableCCM
        {
            get
            {
                return _enableCCM && ColorCorrectionAvailable;
            }
            set
            {
                _enableCCM = value;
                NotifyPropertyChanged(nameof(EnableCCM));
                if (OnSettingsChanged != null)
                {
                    OnSettingsChanged();
                }
                if (_ccmControl != null)
                {
                    // The open CCM window receives the raw preference, not the availability-gated
                    // value.
                    _ccmControl.CCMEnable = _enableCCM;
                }
            }
        }

        public CCMSettings CCMSettings
        {
            get
            {
                return _ccmSettings;
            }
            set
            {
                _ccmSettings = value;
            }
        }

        /// <summary>
        /// True when the selected index is the all-images index, that is, all components are shown
        /// together.
        /// </summary>
        public bool IsMultiView
        {
            get 
            {
                if (_selectedImageIndex == _allImagesIndex)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }
}
