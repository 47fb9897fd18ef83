//=============================================================================
// Project: Spinnaker .NET GUI Example
// File:    DXImageDrawingWindow.xaml.cs
//
// Description: A Dx9-based implementation of a control which displays Spinnaker
//              images in a WPF desktop application.
//=============================================================================
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows.Markup;
using System.Windows.Threading;


using SpinnakerNET;
using SpinnakerNET.GenApi;

using SpinnakerNET.Video;

namespace SpinnakerNET.GUI.WPFControls
{
    /// <summary>
    /// Interaction logic for DXImageDrawingWindow.xaml
    /// </summary>
    internal partial class DXImageDrawingWindow : System.Windows.Controls.UserControl, IDrawingControl
    {
        #region Fields

        public int SelectedImageIndexContextMenu
        {
            set
            {
                // Only a real change raises events, so assigning the same index does nothing.
                // Example: going from 0 to 1 raises change notices for this property and for the
                // three per-image toggles, because their getters now read image 1's settings. It
                // then calls OnSettingsChanged once.
                if (_selectedImageIndexContextMenu != value)
                {
                    _selectedImageIndexContextMenu = value;
                    NotifyPropertyChanged("SelectedImageIndexContextMenu");
                    NotifyPropertyChanged("EnableHeatmap");
                    NotifyPropertyChanged("EnableDepthMap");
                    NotifyPropertyChanged("ShowDepthInfo");
                    if (OnSettingsChanged != null)
                    {
                        OnSettingsChanged();
                    }
                }
            }
            get
            {
                return _selectedImageIndexContextMenu;
            }
        }
        /// <summary>
        /// Reads the heatmap flag for the image at the given index by looking up its name in
        /// _multiImageNames, matching on the index value.
        /// </summary>
        public bool GetEnableHeatmap(int index)
        {
            // FirstOrDefault yields null when no entry has this index. If two names share the
            // index, the first one enumerated is used.
            var name = _multiImageNames.Where(kv => kv.Value == index).Select(kv => kv.Key).FirstOrDefault();
            if (name is null)
            {
                return false;
            }
            ImageDisplaySetting settings;
            // When no stored setting exists for the name, one is created and saved, and its
            // heatmap flag is returned. Reading this value can therefore add a stored setting as a
            // side effect.
            if (LoadDisplaySetting(name, out settings))
                return settings.heatmapSetting.Enable;
            else
            {
                SaveOrCreateDisplaySetting(name, out settings);
                return settings.heatmapSetting.Enable;
            }
        }
        /// <summary>
        /// Writes the heatmap flag for the image at the given index and keeps the dependent depth
        /// toggles consistent with it.
        /// </summary>
        public void SetEnableHeatmap(bool value, int index)
        {
            var name = _multiImageNames.Where(kv => kv.Value == index).Select(kv => kv.Key).FirstOrDefault();
            if (name is null)
            {
                return;
            }
            ImageDisplaySetting settings;
            // The new flag is stored only when a setting already exists for the name. Otherwise
            // nothing is saved here, but the cascade below still runs.
            if (LoadDisplaySetting(name, out settings))
            {
                settings.heatmapSetting.Enable = value;
                SaveOrCreateDisplaySetting(name, out settings);
            }
            // Depth map and depth info both depend on the heatmap, so turning the heatmap off
            // clears them too. These writes go through the EnableDepthMap and ShowDepthInfo
            // properties, which act on _selectedImageIndexContextMenu rather than on the index
            // parameter. Each of those setters raises its own change notice and calls
            // OnSettingsChanged.
            if (!value)
            {
                EnableDepthMap = false;
                ShowDepthInfo = false;
            }
        }
        // Properties for toggle colorization
        public bool EnableHeatmap
        {
            set
            {
                // The write targets the context menu's selected image. The notice and
                // OnSettingsChanged follow on every assignment, even when the value is unchanged.
                SetEnableHeatmap(value, _selectedImageIndexContextMenu);
                NotifyPropertyChanged("EnableHeatmap");
                if (OnSettingsChanged != null)
                {
                    OnSettingsChanged();
                }
            }
            get
            {
                // Goes through GetEnableHeatmap, so reading the property can create a stored
                // setting for the selected image.
                return GetEnableHeatmap(_selectedImageIndexContextMenu);
            }
        }
        /// <summary>
        /// Uses the same reverse lookup and create-on-miss pattern as GetEnableHeatmap, but returns
        /// the depth map flag.
        /// </summary>
        public bool GetEnableDepthMap(int index)
        {
            var name = _multiImageNames.Where(kv => kv.Value == index).Select(kv => kv.Key).FirstOrDefault();
            if (name is null)
            {
                return false;
            }
            ImageDisplaySetting settings;
            if (LoadDisplaySetting(name, out settings))
                return settings.enableDepthMap;
            else
            {
                SaveOrCreateDisplaySetting(name, out settings);
                return settings.enableDepthMap;
            }
        }
        /// <summary>
        /// Uses the same store-only-if-found pattern as SetEnableHeatmap, but for the depth map
        /// flag.
        /// </summary>
        public void SetEnableDepthMap(bool value, int index)
        {
            var name = _multiImageNames.Where(kv => kv.Value == index).Select(kv => kv.Key).FirstOrDefault();
            if (name is null)
            {
                return;
            }
            ImageDisplaySetting settings;
            if (LoadDisplaySetting(name, out settings))
            {
                settings.enableDepthMap = value;
                SaveOrCreateDisplaySetting(name, out settings);
            }
            // Keeps the chain "depth info requires depth map requires heatmap". Turning the depth
            // map on forces the heatmap on, and turning it off clears depth info. Example:
            // EnableDepthMap = false calls ShowDepthInfo = false. SetEnableDepthInfo(false)
            // triggers nothing further, so the recursion stops there.
            if (value)
            {
                EnableHeatmap = true;
            }
            else
            {
                ShowDepthInfo = false;
            }
        }
        public bool EnableDepthMap
        {
            set
            {
                // As with EnableHeatmap, the notice and OnSettingsChanged fire on every
                // assignment, and nested cascade setters fire their own as well.
                SetEnableDepthMap(value, _selectedImageIndexContextMenu);
                NotifyPropertyChanged("EnableDepthMap");
                if (OnSettingsChanged != null)
                {
                    OnSettingsChanged();
                }
            }
            get
            {
                return GetEnableDepthMap(_selectedImageIndexContextMenu);
            }
        }
        /// <summary>
        /// Uses the same reverse lookup and create-on-miss pattern, but returns the depth info
        /// flag.
        /// </summary>
        public bool GetEnableDepthInfo(int index)
        {
            var name = _multiImageNames.Where(kv => kv.Value == index).Select(kv => kv.Key).FirstOrDefault();
            if (name is null)
            {
                return false;
            }
            ImageDisplaySetting settings;
            if (LoadDisplaySetting(name, out settings))
                return settings.showDepthInfo;
            else
            {
                SaveOrCreateDisplaySetting(name, out settings);
                return settings.showDepthInfo;
            }
        }
        /// <summary>
        /// Uses the same store-only-if-found pattern, but for the depth info flag.
        /// </summary>
        public void SetEnableDepthInfo(bool value, int index)
        {
            var name = _multiImageNames.Where(kv => kv.Value == index).Select(kv => kv.Key).FirstOrDefault();
            if (name is null)
            {
                return;
            }
            ImageDisplaySetting settings;
            if (LoadDisplaySetting(name, out settings))
            {
                settings.showDepthInfo = value;
                SaveOrCreateDisplaySetting(name, out settings);
            }
            // Turning depth info on turns on both of its prerequisites. Trace: EnableHeatmap =
            // true runs no cascade. EnableDepthMap = true then sets EnableHeatmap = true a second
            // time. One user action can therefore call OnSettingsChanged several times.
            if (value)
            {
                EnableHeatmap = true;
                EnableDepthMap = true;
            }
        }
        public bool ShowDepthInfo
        {
            set
            {
                SetEnableDepthInfo(value, _selectedImageIndexContextMenu);
                NotifyPropertyChanged("ShowDepthInfo");
                if (OnSettingsChanged != null)
                {
                    OnSettingsChanged();
                }
            }
            get
            {
                return GetEnableDepthInfo(_selectedImageIndexContextMenu);
            }
        }
        // Properties for display background color
        public bool ToggleDisplayBackground
        {
            set
            {
                // Toggle background color for display
                _toggleDisplayBackground = value;
                // True paints the area behind the image black and false paints it white. The
                // background is applied immediately, not on the next frame.
                scrollviewer.Background = _toggleDisplayBackground ? System.Windows.Media.Brushes.Black : System.Windows.Media.Brushes.White;
                NotifyPropertyChanged("ToggleDisplayBackground");
                if (OnSettingsChanged != null)
                {
                    OnSettingsChanged();
                }
            }
            get { return _toggleDisplayBackground; }
        }

        // Properties for toggle fit to window size
        public bool StretchToFitEnable
        {
            // Like most toggles below, this setter has no equality check, so every assignment
            // raises a change notice and calls OnSettingsChanged.
            set
            {
                _stretchToFitEnabled = value;
                NotifyPropertyChanged("StretchToFitEnable");
                if (OnSettingsChanged != null)
                {
                    OnSettingsChanged();
                }
            }
            get { return _stretchToFitEnabled; }
        }

        // Properties for toggle hold current image
        public bool HoldImageEnable
        {
            set
            {
                // The checked state of the menu item is the only store for this flag.
                m_dp_contextmenu_hold.IsChecked = value;
            }
            // Neither accessor raises a change notice or calls OnSettingsChanged, and there is no
            // backing field that could drift from the menu item.
            get { return m_dp_contextmenu_hold.IsChecked; }
        }

        // Properties for toggle letterboxed image dislay
        public bool DisplayIncomplete
        {
            set
            {
                // Stored and reported the same way as StretchToFitEnable, with no equality check.
                _displayIncomplete = value;
                NotifyPropertyChanged("DisplayIncomplete");
                if (OnSettingsChanged != null)
                {
                    OnSettingsChanged();
                }
            }
            get { return _displayIncomplete; }
        }

        // Properties for toggle polarization
        public bool PolarizationEnable
        {
            set
            {
                // Stores only the flag. Anything that reacts to it does so through the change
                // notice or OnSettingsChanged.
                _enablePolarization = value;
                NotifyPropertyChanged("PolarizationEnable");
                if (OnSettingsChanged != null)
                {
                    OnSettingsChanged();
                }
            }
            get { return _enablePolarization; }
        }

        // Properties for toggle crosshair
        public bool EnableCrosshairDraw
        {
            set
            {
                // Same unconditional notify-and-report pattern as the toggles above.
                _enableCrosshairDraw = value;
                NotifyPropertyChanged("EnableCrosshairDraw");
                if (OnSettingsChanged != null)
                {
                    OnSettingsChanged();
                }
            }
            get { return _enableCrosshairDraw; }
        }

        public bool LoupeToolEnable
        {
            set
            {
                // Same unconditional notify-and-report pattern as the toggles above.
                _enableLoupeTool = value;
                NotifyPropertyChanged("LoupeToolEnable");
                if (OnSettingsChanged != null)
                {
                    OnSettingsChanged();
                }
            }
            get { return _enableLoupeTool; }
        }

        public bool ShowImageContextMenu
        {
            set
            {
                // Unlike most toggles here, assigning the current value is ignored, so no events
                // fire.
                if (value != _showImageContextMenu)
                {
                    _showImageContextMenu = value;
                    NotifyPropertyChanged("ShowImageContextMenu");
                    if (OnSettingsChanged != null)
                    {
                        OnSettingsChanged();
                    }
                }
            }
            get { return _showImageContextMenu; }
        }
        public bool ShowRectifiedImageMenu
        {
            set
            {
                // No equality check, so repeated assignments notify each time.
                _showRectifiedImageMenu = value;
                NotifyPropertyChanged("ShowRectifiedImageMenu");
                if (OnSettingsChanged != null)
                {
                    OnSettingsChanged();
                }
            }
            get { return _showRectifiedImageMenu; }
        }
        public bool ShowDisparityImageMenu
        {
            set
            {
                // The equality check matters because Enable3DView writes this property on every
                // assignment. Repeating the same 3D state raises no further events here.
                if (_showDisparityImageMenu != value)
                {
                    _showDisparityImageMenu = value;
                    NotifyPropertyChanged("ShowDisparityImageMenu");
                    if (OnSettingsChanged != null)
                    {
                        OnSettingsChanged();
                    }
                }
            }
            get { return _showDisparityImageMenu; }
        }

        // Whether to show the overlay on top of the image with metadata
        // information including width, height, frame rate and PixelFormat.
        public bool ShowImageInfoOverlay
        {
            set
            {
                // The four status properties from here through UsingCompression raise a change
                // notice but never call OnSettingsChanged.
                _showImageInfoOverlay = value;
                NotifyPropertyChanged("ShowImageInfoOverlay");
            }
            get { return _showImageInfoOverlay; }
        }

        public bool UsingInferenceCamera
        {
            set
            {
                // Only records the flag and notifies. It does not touch the camera.
                _usingInferenceCamera = value;
                NotifyPropertyChanged("UsingInferenceCamera");
            }
            get { return _usingInferenceCamera; }
        }

        public bool ShadingCorrectionAvailable
        {
            set
            {
                // Same notify-only pattern as ShowImageInfoOverlay.
                _shadingCorrectionAvailable = value;
                NotifyPropertyChanged("ShadingCorrectionAvailable");
            }
            get { return _shadingCorrectionAvailable; }
        }

        public bool UsingCompression
        {
            set
            {
                // The UsingCompression property is backed by _losslessCompressionActive.
                _losslessCompressionActive = value;
                NotifyPropertyChanged("UsingCompression");
            }
            get { return _losslessCompressionActive; }
        }
        
        public bool ShowInferenceLabel
        {
            get { return _showInferenceLabel; }
            // The inference label is shown only when this flag is on and _isInferenceDetection is
            // false. With no camera, or while ShowingLogo is true, the label is left as it is, but
            // the notice and OnSettingsChanged still fire.
            set
            {
                _showInferenceLabel = value;
                NotifyPropertyChanged("ShowInferenceLabel");
                // If the camera is actively displaying events, then update
                // whether the Detection or Classification label is visible
                if (_camera != null && !ShowingLogo)
                {
                    // only show it is actively working
                    SetInferenceLabel(_showInferenceLabel && !_isInferenceDetection, "");
                }
                if (OnSettingsChanged != null)
                {
                    OnSettingsChanged();
                }
            }
        }
        public bool IsStereoCamera
        {
            get {
                // Re-queried from the camera on every read and cached in _isStereoCamera. _camera
                // is passed through unchecked, even when it is null.
                _isStereoCamera = ManagedImageUtilityStereo.IsStereoCamera(_camera);
                return _isStereoCamera;
            }
        }
        public bool IsMultiImageCamera
        {
            // IsGenDCCamera is evaluated first, and the stream count is checked only when it is
            // false. Both properties query the device again on each read.
            get { return IsGenDCCamera || IsMultiStreamCamera; }
        }
        public bool IsMultiStreamCamera
        {
            get
            {
                // Reset to false first, so a missing camera reports false rather than the cached
                // value from an earlier read.
                _isMultiStreamCamera = false;
                if (_camera is null)
                {
                    return _isMultiStreamCamera;
                }
                // A camera with one data stream is not multi-stream; two or more streams make it
                // so.
                _isMultiStreamCamera = _camera.GetNumDataStreams() > 1;
                return _isMultiStreamCamera;
            }
        }
        public bool IsGenDCCamera
        {
            get
            {
                // Starts as false, so every early return below reports "not GenDC".
                _isGenDCCamera = false;
                if (_nodeMap is null)
                {
                    return _isGenDCCamera;
                }
                // The node map must expose a readable GenDCStreamingStatus enumeration. If the
                // node is absent or unreadable, the result is false.
                var ptrGenDCStreamingStatus = _nodeMap.GetNode<IEnum>("GenDCStreamingStatus");
                if (ptrGenDCStreamingStatus is null || !ptrGenDCStreamingStatus.IsReadable)
                {
                    return _isGenDCCamera;
                }

                // Retrieve "On" entry of GenDCStreamingStatus from
                // GenICam::gcstring IEnum interface.
                var ptrGenDCStreamingStatusOn = ptrGenDCStreamingStatus.GetEntryByName("On");
                // The "On" entry must also exist and be readable before its value can be compared.
                if (ptrGenDCStreamingStatusOn is null || !ptrGenDCStreamingStatusOn.IsReadable)
                {
                    return _isGenDCCamera;
                }

                // GenDC is active only when the current integer value of GenDCStreamingStatus
                // equals the value of its "On" entry. Any other entry gives false.
                _isGenDCCamera = ptrGenDCStreamingStatus.Value.Int == ptrGenDCStreamingStatusOn.Value;
                return _isGenDCCamera;
            }
        }
        public string SelectedImageName
        {
            get { return _selectedImageName; }
            set {
                    // A null assignment is stored as the empty string, so setting null never
                    // leaves a null in _selectedImageName.
                    if (value != null)
                    {
                        _selectedImageName = value;
                    }
                    else {
                        _selectedImageName = "";
                    }
                }
        }
        public uint NumberActiveStreams
        {
            get
            {
                // Recomputed on every read. With no camera the count is 0, and the value from the
                // previous read is never returned.
                _numActiveStreams = 0;
                if (_camera != null)
                {
                    _numActiveStreams = _camera.GetActiveNumDataStreams();
                }
                return _numActiveStreams;
            }
        }

        public bool Enable2DView
        {
            // Has no setter. Enable3DView raises this property's change notice, so both view flags
            // always stay opposite.
            get { return !_enable3DView; }
        }

        public bool Enable3DView
        {
            set
            {
                // Switching views notifies both view flags and ColorCorrectionAvailable. It then
                // shows or hides the disparity menu to match the new 3D state.
                _enable3DView = value;
                NotifyPropertyChanged("Enable2DView");
                NotifyPropertyChanged("Enable3DView");
                NotifyPropertyChanged("ColorCorrectionAvailable");
                ShowDisparityImageMenu = value;
            }
            get { return _enable3DView; }
        }

        // Properties for toggling display rotation angle
        public RotationAngle CurrentRotationAngle
        {
            set
            {
                // Routes through the same click handlers the rotation menu items use, passing null
                // event args. The getter returns _angle, which this setter never writes directly.
                // A value outside the four cases does nothing.
                switch (value)
                {
                    case RotationAngle._0:
                        m_dp_contextmenu_0_Click(this, null);
                        break;
                    case RotationAngle._90:
                        m_dp_contextmenu_90_Click(this, null);
                        break;
                    case RotationAngle._180:
                        m_dp_contextmenu_180_Click(this, null);
                        break;
                    case RotationAngle._270:
                        m_dp_contextmenu_270_Click(this, null);
                        break;
                }
            }
            get { return _angle; }
        }

        // To accommodate toggling between colorization methods
        public Polarization PolarHandle
        {
            get { return _polarHandle; }
        }

        // Properties to retrieve and change color processing options
        public ColorProcessingAlgorithm CurrentColorProcessingMethod
        {
            set
            {
                // Clearing every item first leaves exactly one color processing item checked once
                // the switch has run.
                uncheckAllColorProcessingMethods();

                switch (value)
                {
                    // NONE is the only choice that sets ColorProcessingDisabled to true. Every
                    // other branch, including the fallback, sets it to false.
                    case ColorProcessingAlgorithm.NONE:
                        _currentColorProcessingMethod = ColorProcessingAlgorithm.NONE;
                        m_dp_contextmenu_None.IsChecked = true;
                        ColorProcessingDisabled = true;
                        break;
                    case ColorProcessingAlgorithm.NEAREST_NEIGHBOR:
                        _currentColorProcessingMethod = ColorProcessingAlgorithm.NEAREST_NEIGHBOR;
                        m_dp_contextmenu_NearFast.IsChecked = true;
                        ColorProcessingDisabled = false;
                        break;
                    case ColorProcessingAlgorithm.NEAREST_NEIGHBOR_AVG:
                        _currentColorProcessingMethod = ColorProcessingAlgorithm.NEAREST_NEIGHBOR_AVG;
                        m_dp_contextmenu_NearAvg.IsChecked = true;
                        ColorProcessingDisabled = false;
                        break;
                    case ColorProcessingAlgorithm.BILINEAR:
                        _currentColorProcessingMethod = ColorProcessingAlgorithm.BILINEAR;
                        m_dp_contextmenu_Bilinear.IsChecked = true;
                        ColorProcessingDisabled = false;
                        break;
                    case ColorProcessingAlgorithm.EDGE_SENSING:
                        _currentColorProcessingMethod = ColorProcessingAlgorithm.EDGE_SENSING;
                        m_dp_contextmenu_EdgeSensing.IsChecked = true;
                        ColorProcessingDisabled = false;
                        break;
                    case ColorProcessingAlgorithm.HQ_LINEAR:
                        _currentColorProcessingMethod = ColorProcessingAlgorithm.HQ_LINEAR;
                        m_dp_contextmenu_HQLinear.IsChecked = true;
                        ColorProcessingDisabled = false;
                        break;
                    case ColorProcessingAlgorithm.IPP:
                        _currentColorProcessingMethod = ColorProcessingAlgorithm.IPP;
                        m_dp_contextmenu_IPP.IsChecked = true;
                        ColorProcessingDisabled = false;
                        break;
                    case ColorProcessingAlgorithm.DIRECTIONAL_FILTER:
                        _currentColorProcessingMethod = ColorProcessingAlgorithm.DIRECTIONAL_FILTER;
                        m_dp_contextmenu_Directional.IsChecked = true;
                        ColorProcessingDisabled = false;
                        break;
                    case ColorProcessingAlgorithm.RIGOROUS:
                        _currentColorProcessingMethod = ColorProcessingAlgorithm.RIGOROUS;
                        m_dp_contextmenu_Rigorous.IsChecked = true;
                        ColorProcessingDisabled = false;
                        break;
                    case ColorProcessingAlgorithm.WEIGHTED_DIRECTIONAL_FILTER:
                        _currentColorProcessingMethod = ColorProcessingAlgorithm.WEIGHTED_DIRECTIONAL_FILTER;
                        m_dp_contextmenu_WeightedDirectional.IsChecked = true;
                        ColorProcessingDisabled = false;
                        break;
                    default:
                        // Any value not listed falls back to NEAREST_NEIGHBOR, both in the field
                        // and in the checked menu item.
                        _currentColorProcessingMethod = ColorProcessingAlgorithm.NEAREST_NEIGHBOR;
                        m_dp_contextmenu_NearFast.IsChecked = true;
                        ColorProcessingDisabled = false;
                        break;
                }

                // Change color processing method
                _processor.SetColorProcessing(_currentColorProcessingMethod);
                // The processor already has the new algorithm when OnSettingsChanged runs, because
                // SetColorProcessing is called first.
                if (OnSettingsChanged != null)
                {
                    OnSettingsChanged();
                }
                // Bindings to ColorCorrectionAvailable and EnableCCM are told to re-read after
                // every algorithm change, including the fallback case.
                NotifyPropertyChanged("ColorCorrectionAvailable");
                NotifyPropertyChanged("EnableCCM");
            }
            get { return _currentColorProcessingMethod; }
        }
        public DisparityProcessingMethod CurrentDisparityProcessingMethod
        {
            set
            {
                // Every item is unchecked first. There is no default case, so a value outside the
                // four listed leaves all items unchecked and the field unchanged, while
                // OnSettingsChanged and the change notice still fire.
                uncheckAllDisparityProcessingMethod();

                switch (value)
                {
                    case DisparityProcessingMethod.NONE:
                        _currentDisparityProcessingMethod = DisparityProcessingMethod.NONE;
                        m_dp_contextmenu_processing_method_none.IsChecked = true;
                        break;
                    case DisparityProcessingMethod.HIGH_DENSITY:
                        _currentDisparityProcessingMethod = DisparityProcessingMethod.HIGH_DENSITY;
                        m_dp_contextmenu_processing_method_high_density.IsChecked = true;
                        break;
                    case DisparityProcessingMethod.BALANCED:
                        _currentDisparityProcessingMethod = DisparityProcessingMethod.BALANCED;
                        m_dp_contextmenu_processing_method_balanced.IsChecked = true;
                        break;
                    case DisparityProcessingMethod.HIGH_PERFORMANCE:
                        _currentDisparityProcessingMethod = DisparityProcessingMethod.HIGH_PERFORMANCE;
                        m_dp_contextmenu_processing_method_high_performance.IsChecked = true;
                        break;
                }
                if (OnSettingsChanged != null)
                {
                    OnSettingsChanged();
                }
                NotifyPropertyChanged("CurrentDisparityProcessingMethod");
            }
            get { return _currentDisparityProcessingMethod; }
        }

        public ObservableCollection<ImageItem> Images
        {
            get { return _images; }
            // The setter is private, and a notice is raised only when a different collection
            // instance is assigned. Adding or removing items relies on the collection's own change
            // events instead.
            private set
            {
                if (_images != value)
                {
                    _images = value;
                    NotifyPropertyChanged("Images");
                }
            }
        }
        #endregion
    }
}
