using Microsoft.VisualBasic.FileIO;
using OpenTK;
using OpenTK.Graphics.OpenGL;
using OpenTK.Platform;
using SpinnakerNET.GenApi;
using SpinnakerNET.GUI.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using System.Windows.Threading;
using Image = System.Windows.Controls.Image;
using Orientation = System.Windows.Controls.Orientation;
using Point = System.Windows.Point;
using Rectangle = System.Windows.Shapes.Rectangle;
using Visibility = System.Windows.Visibility;

namespace SpinnakerNET.GUI.WPFControls
{
    /// <summary>
    /// Interaction logic for DXImageDrawingWindow.xaml
    /// </summary>
    internal partial class DXImageDrawingWindow : UserControl, IDrawingControl
    {
        /// <summary>
        /// For high speed (burst) image acquisition, sets the passed camera's
        /// AcquisitionMode value to either single or continuous. This is needed to
        /// accurately capture the correct number of images since a camera may
        /// continue to acquire images before acquisition is truly stopped.
        /// </summary>
        /// <param name="camera"></param>
        /// <param name="mode"></param>
        public void SetAcquisitionMode(IManagedCamera camera, string mode)
        {
            try
            {
                if (_camera.AcquisitionMode != null && _camera.AcquisitionMode.IsWritable && _camera.AcquisitionMode.IsReadable)
                {
                    // The previous value is kept in a field before it is overwritten, so it can be
                    // read back afterwards.
                    _tempAcquisitionNodeValue = _camera.AcquisitionMode.Value;

                    foreach (var acquisitionModeSetting in _camera.AcquisitionMode.Entries)
                    {
                        // The mode is matched as a lowercase substring of the entry's symbolic
                        // name, so the argument must be lowercase, as in "single" or "continuous".
                        // The first entry that matches wins.
                        if (acquisitionModeSetting.Symbolic.ToLower().Contains(mode))
                        {
                            _camera.AcquisitionMode.Value = acquisitionModeSetting.Value;
                            break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                log.Error(string.Format("{0}Snap Operation: Problem setting AcquisitionMode to {1}", _serialNumber, mode), e);
            }
        }

        /// <summary>
        /// Snap one image from the camera
        /// </summary>
        /// <returns></returns>
        public bool Snap()
        {
            _snapping = true;
            //set aqusition mode to single
            SetAcquisitionMode(_camera, "single");
            _imageDrawingControl.setSnapState(_snapping);
            _imageDrawingControl.doStart();
            return true;
        }

        public void finishSnap()
        {
            //Stop the capturing
            if (Dispatcher.CheckAccess())
            {
                try
                {
                    // Acquisition is stopped before the mode is put back to continuous, because
                    // the mode is usually only writable while the camera is not acquiring.
                    _imageDrawingControl.doStop();

                    //Set acquisition mode to continuous
                    SetAcquisitionMode(_camera, "continuous");
                    _imageDrawingControl.setSnapState(false);
                }
                catch (Exception e)
                {
                    log.Error(string.Format("{0}Snap Operation: Problem Stopping: {0}", _serialNumber), e);
                }
            }
            else
            {
                // The same sequence as above is marshalled to the UI thread, since the drawing
                // control belongs to it. Unlike the branch above, an exception here is not caught.
                Dispatcher.Invoke(DispatcherPriority.Normal, new ThreadStart(delegate
                {
                    _imageDrawingControl.doStop();

                    //Set acquisition mode to continuous
                    SetAcquisitionMode(_camera, "continuous");
                    _imageDrawingControl.setSnapState(false);
                }));
            }
            }

        
        /// <summary>
        /// Stop image acquisition to camera.
        /// </summary>
        /// <returns></returns>
        public bool Stop()
        {
            StopCapture(true);

            return true;
        }

        /// <summary>
        /// Returns true if hold is enabled
        /// </summary>
        /// <returns></returns>
        public bool GetImageHoldingStatus()
        {
            return m_dp_contextmenu_save.IsEnabled;
        }

        /// <summary>
        /// Releases the managed image list _rawImageList if it currently has one.
        /// </summary>
        /// <param name="timeoutinMillisSec"></param>
        /// <param name="callerID"></param>
        public void disposeRawImage(int timeoutinMillisSec, int callerID)
        {
            bool acquiredMutex = false;
            // A timeout of -1 means wait with no limit. Any other value is passed to WaitOne as
            // milliseconds, and when it expires the list is left untouched and only logged.
            if (timeoutinMillisSec != -1)
            {
                acquiredMutex = _rawImageMutex.WaitOne(timeoutinMillisSec);
            }
            else
            {
                acquiredMutex = _rawImageMutex.WaitOne();
            }
            if (acquiredMutex)
            {
                log.Debug(string.Format("{0}Succeed to acquire _rawImageReadyEvent. {1}", _serialNumber, callerID));
                if (_rawImageList != null)
                {
                    try
                    {
                        // Errors from Release are ignored. The finally block still drops the
                        // reference, so the list is never released twice.
                        _rawImageList.Release();
                    }

                    catch (Exception)
                    {

                    }
                    finally
                    {
                        // The mutex is held for both the release and the nulling, so no reader can
                        // see a list that has already been released.
                        _rawImageList = null;
                    }
                }
                // Only the path that actually acquired the mutex releases it. Releasing a mutex
                // the thread does not own would throw.
                _rawImageMutex.ReleaseMutex();
            }

            else
            {
                log.Debug(string.Format("{0} Dispose: Failed to acquire _rawImageReadyEvent. {1}", _serialNumber, callerID));
            }

        }
        /// <summary>
        /// Reset the image display control.
        /// </summary>
        public void Disconnect()
        {
            UnRegisterPixelFormatCallback();
            UnRegisterColorTransformationCallback();

            // StopCapture(false) only ends acquisition. The worker threads are not waited for
            // during a disconnect.
            if (_capturingImage)
            {
                StopCapture(false);
            }

            if (_recordingWindow != null && _recordingWindow.IsVisible)
            {
                _recordingWindow.Close();
            }

            if (_histogramWindow != null && _histogramWindow.IsVisible)
            {
                _histogramWindow.Close();
            }

            if (HeatmapControl != null && HeatmapControl.IsVisible)
            {
                // The heatmap is set to null after closing so that it is created again next time.
                // The other tool windows keep their instances.
                HeatmapControl.Close();
                HeatmapControl = null;
            }

            // The zoom and rotation are reset before the logo is shown, so the logo is drawn
            // upright.
            ZoomToStartingZoomLevel();
            rotateTransform.Angle = 0;
            DisplayLogo();
        }

        /// <summary>
        /// Toggle showing the shading window.
        /// </summary>
        public void ToggleShadingWindow()
        {
            if (_shadingControl == null)
            {
                CreateShadingWindow();
            }

            // After the create call the field is expected to be non-null, so the toggle always
            // ends in a known show or hide state.
            if (_shadingControl.IsVisible)
            {
                _shadingControl.Hide();
            }
            else
            {
                _shadingControl.Show();
            }
        }
        public void ToggleColorCorrectionWindow()
        {
            if (_ccmControl == null)
            {
                CreateColorCorrectionWindow();
            }

            if (_ccmControl.IsVisible)
            {
                _ccmControl.Hide();
            }
            else
            {
                _ccmControl.Show();
            }
        }
        /// <summary>
        /// Toggle showing the recording window.
        /// </summary>
        public void ToggleRecordingWindow()
        {
            if (_recordingWindow == null)
            {
                CreateRecorderWindow();
            }

            if (_recordingWindow.IsVisible)
            {
                _recordingWindow.Hide();
            }
            else
            {
                _recordingWindow.Show();
            }
        }

        /// <summary>
        /// Toggle showing the histogram window.
        /// </summary>
        public void ToggleHistogramWindow()
        {
            if (_histogramWindow == null)
            {
                CreateHistogramWindow();
            }

            if (_histogramWindow.IsVisible)
            {
                _histogramWindow.Hide();
            }
            else
            {
                _histogramWindow.Show();

                // Set location and size of histogram window if shading control shown.
                if ((_shadingControl != null) && _shadingControl.IsVisible)
                {
                    // The histogram is placed directly to the right of the shading window so the
                    // two do not overlap.
                    _histogramWindow.Left = _shadingControl.Width + _shadingControl.Left;
                    _histogramWindow.Top = _shadingControl.Top;
                }

                // Generate histograms from last snapshot if image not already being captured.
                bool imageListAvailable = _outputRawImageList != null;
                IManagedImage unconvertedImage = imageListAvailable ? GetBySelectedIndex(_outputRawImageList) : null;
                bool imageAvailable = unconvertedImage != null;
                // A histogram is only built here from a held 2D frame while nothing is streaming.
                // During capture, the converter feeds the histogram instead.
                if (!_isStarted && !_keepAlive && imageListAvailable && Enable2DView && m_dp_contextmenu_hold.IsChecked && imageAvailable &&
                        (_images[0].NextConvertedImageFront != null))
                {
                    _histogramControl.UpdateCameraImage(unconvertedImage, _images[0].NextConvertedImageFront.bitmap);
                }
            }
        }

        /// <summary>
        /// Toggles between 2D and 3D view.
        /// </summary>
        public void ToggleViewDimension()
        {
            Enable3DView = !Enable3DView;
            if (Enable3DView)
            {
                // A 3D cloud is only loaded when there is a frame to show, either live or held,
                // and drawing is not paused.
                if (!_pauseDrawing && !_keepAlive && (_capturingImage || m_dp_contextmenu_hold.IsChecked))
                {
                    LoadPointCloudAndDisplay3D(true);
                }

                // Close any child windows that are for the 2D drawing.
                if (_histogramWindow != null) { _histogramWindow.Close(); }
                if (_recordingWindow != null) { _recordingWindow.Close(); }
                if (_shadingControl != null) { _shadingControl.Close(); }
                if (_ccmControl != null) { _ccmControl.Close(); }
            }
            else
            {
                if (!_pauseDrawing && !_keepAlive && (_capturingImage || m_dp_contextmenu_hold.IsChecked))
                {
                    // When switching from 3D to 2D view ApplySettingsToImage
                    // will redraw the 2D image if capture is paused or stopped.
                    ApplySettingsToDisplay(); 
                }
            }
        }
        private void ApplySettingsToDisplay()
        {
            // While capturing, the convert worker applies the settings on the next frame, so no
            // extra conversion is started.
            if (IsCameraCapturing)
            {
                // Camera is capturing; settings will be applied by convert worker thread
                return;
            }

            lock (_applySettingsSync)
            {
                // Any earlier apply task still running is cancelled first, so only the most recent
                // settings change is rendered.
                _applySettingsCts?.Cancel();
                _applySettingsCts?.Dispose();
                _applySettingsCts = new CancellationTokenSource();
                var token = _applySettingsCts.Token;

                // The lock makes the swap of the token source and the start of the task one step,
                // so two quick calls cannot both leave a live token behind.
                _applySettingsTask = Task.Run(() => RunApplySettingsAsync(token), token);
            }
        }
        private void RunApplySettingsAsync(CancellationToken token)
        {
            try
            {
                // The token is checked once before the work starts. A conversion already running
                // is not interrupted.
                if (token.IsCancellationRequested)
                    return;

                if (Enable2DView)
                {
                    ConvertAndDisplay2D(true);

                    // Update the backbuffer once on the UI thread per completed conversion.
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        if (DrawImageEnable)
                        {
                            // Setting the flag is what asks the render loop to copy the converted
                            // frame into the back buffer. Nothing is shown while drawing is
                            // disabled.
                            Interlocked.Exchange(ref _frameReadyFlag, 1);
                        }
                    }), DispatcherPriority.Render);
                }
                else
                {
                    LoadPointCloudAndDisplay3D(true);
                }
            }
            catch (Exception e)
            {
                log.Warn(string.Format("{0}ApplySettingsToDisplay failed.", _serialNumber), e);
            }
        }


        /// <summary>
        /// Save the images in their displayed format to file.
        /// </summary>
        public void SaveImage()
        {
            SaveImageListToFiles(_saveImageAsDisplayed);
        }

        /// <summary>
        /// Save the 3D data to a file.
        /// </summary>
        public void Save3DData()
        {
            Save3DDataFile();
        }

        /// <summary>
        /// Display the logo in the image control.
        /// </summary>
        private void DisplayLogo()
        {
            Dispatcher.Invoke(DispatcherPriority.Normal, new ThreadStart(delegate
            {
                SetLogo();
                // The scroll viewer has no size before it is loaded. In that case stretch-to-fit
                // is put off to the Loaded handler, which then unsubscribes itself.
                if (!scrollviewer.IsLoaded)
                {
                    scrollviewer.Loaded += scrollViewer_Loaded;
                }
                else
                {
                    // The current zoom is saved around StretchToFit and put back, so showing the
                    // logo does not change the user's zoom level.
                    _oldZoomLevel = ZoomLevel;
                    StretchToFit();
                    SetZoomLevel(_oldZoomLevel);
                }
            }));
        }

        /// <summary>
        /// Sets the camera.
        /// </summary>
        /// <param name="camera">The camera.</param>
        /// <param name="BeginAcquisition">start aquiring on camera set</param>
        /// <returns></returns>
        public bool SetCamera(IManagedCamera camera , bool BeginAcquisition = true)
        {
            _devInfo = new DeviceInformation(camera.GetTLDeviceNodeMap());
            // With no serial number the prefix is empty, and every log line then carries no camera
            // tag.
            if (!String.IsNullOrEmpty(_devInfo.DeviceSerialNumber))
            {
                _serialNumber = "[SN:" + _devInfo.DeviceSerialNumber + "] ";
            }
            else
            {
                _serialNumber = "";
            }
            // Any capture on the previous camera is stopped before the field is replaced, so the
            // stop call acts on the old device.
            if (IsCameraCapturing)
            {
                StopCapture(true);
            }

            _camera = camera;
            
            // Save Images must save all images or just one
            if (ManagedImageUtilityStereo.IsStereoCamera(_camera))
            {
                m_dp_contextmenu_save.Header = "Save Current Images to Disk";
                m_dp_contextmenu_save_raw.Header = "Save Raw Images";
                m_dp_contextmenu_save_raw.ToolTip = "Save the image list as it comes from the camera";
                m_dp_contextmenu_save_display.Header = "Save Displayed Images";
                m_dp_contextmenu_save_display.ToolTip = "Save the image list as it is displayed (images from streams that are not displayed are saved as they come from the camera)";
            }
            else
            {
                m_dp_contextmenu_save.Header = "Save Current Image to Disk";
                m_dp_contextmenu_save_raw.Header = "Save Raw Image";
                m_dp_contextmenu_save_raw.ToolTip = "Save image as it comes from the camera";
                m_dp_contextmenu_save_display.Header = "Save Displayed Image";
                m_dp_contextmenu_save_display.ToolTip = "Save the image as it is displayed";
            }

            if (camera != null && camera.IsInitialized())
            {
                try
                {
                    _nodeMap = camera.GetNodeMap();
                    if (_nodeMap != null)
                    {
                        IBool iInferenceEnable = _nodeMap.GetNode<IBool>("InferenceEnable");
                        // Nodes a camera does not have come back null or unavailable, so each
                        // feature flag defaults to false.
                        UsingInferenceCamera = iInferenceEnable != null && iInferenceEnable.IsAvailable;

                        IEnum iShadingCorrectionMode = _nodeMap.GetNode<IEnum>("LensShadingCorrectionMode");
                        ShadingCorrectionAvailable = iShadingCorrectionMode != null &&
                                                     iShadingCorrectionMode.IsAvailable;

                        CheckLosslessCompression();

                        Integer ptnTimestampTickFrequency = _nodeMap.GetNode<Integer>("GevTimestampTickFrequency");
                        // When the tick-frequency node cannot be read, 1e9 ticks per second is
                        // assumed, which treats timestamps as nanoseconds.
                        _tickRate = ptnTimestampTickFrequency != null && ptnTimestampTickFrequency.IsReadable
                            ? ptnTimestampTickFrequency.Value
                            : 1000000000;
                    }
                }
                catch (Exception ex)
                {
                    // A node-map failure is only logged. The callbacks, menus and acquisition
                    // below still run.
                    log.Warn("Exception in Set Camera:" + ex.Message); 
                }
            }

            RegisterPixelFormatCallback();
            RegisterColorTransformationCallback();
            PopulateImageListMenu(); 

            // Display the ImageInfoOverlay if the camera has more than one image.
            if (IsMultiImageCamera) { ShowImageInfoOverlay = true; }
            ShowInferenceLabel = UsingInferenceCamera;

                // Both branches set up the UI. Only the true branch starts acquisition; the false
                // branch shows the logo instead.
                if (BeginAcquisition == false)
                {
                    DisplayLogo();
                    InitializeUI();
                return true;
                }
                else
                {
                    Start();
                    InitializeUI();
                    return true;
                }

        }
        private void scrollViewer_Loaded(object sender, RoutedEventArgs e)
        {
            StretchToFit();
            scrollviewer.Loaded -= scrollViewer_Loaded;
        }

        /// <summary>
        /// Releases the memory used in the rendering.
        /// </summary>
        public void CleanUp()
        {
            // Nothing to do if camera not set.
            if (_camera == null) { return; }


            try
            {
                StopCapture(false);
            }
            catch (Exception e)
            {
                log.Debug(string.Format("{0}There was a problem stopping capturing.", _serialNumber), e);
            }

           
        }

        /// <summary>
        /// Enable or disable the image drawing.
        /// </summary>
        /// <param name="drawImage"></param>
        public void EnableDrawImage(bool drawImage)
        {
            DrawImageEnable = drawImage;

            // If DrawImageEnable is true, ConvertImageEnable also need to be true,
            // otherwise the Image drawing thread won't have the converted image to
            // draw on the screen.
            if (DrawImageEnable) { ConvertImageEnable = true; }
        }

        /// <summary>
        /// Enable or disable image conversion.
        /// </summary>
        /// <param name="convertImage"></param>
        public void EnableConvertImage(bool convertImage)
        {
            ConvertImageEnable = convertImage;

            // If ConvertImageEnable is false, DrawImageEnable also need to be false,
            // because the convert worker won't provide the image to draw.
            if (!ConvertImageEnable) { DrawImageEnable = false; }
        }

        public void SetDrawCrosshair(bool enabled)
        {
            EnableCrosshairDraw = enabled;
        }

        /// <summary>
        /// Sets the zoom level to stretch to fit the window
        /// </summary>
        public void SetZoomStretchToFit(bool zoomIn)
        {
            // Only the flags are set here. SetStretchToFit(false) later uses them to snap the zoom
            // to a step.
            _zoomStretchToFit = true;
            _zoomIn = zoomIn;
        }

        /// <summary>
        /// Stretches image to fit the window size
        /// </summary>
        public void SetStretchToFit(bool enabled)
        {
            try
            {
                if (enabled)
                {
                    _oldZoomLevel = ZoomLevel;
                    StretchToFit();
                }
                else
                {
                    if (_zoomStretchToFit)
                    {
                        // The loop finds the highest band whose lower bound is at or below the
                        // current zoom, which assumes _zoomRange is in ascending order.
                        for (var i = 0; i < _zoomRange.Length; i++)
                        {
                            if (ZoomLevel >= _zoomRange[i]) { _lowerZoomIndex = i; }
                        }

                        var zoomRateBetween = _zoomRate[_lowerZoomIndex];
                        // This snaps the stretched zoom onto the step grid of the band it falls
                        // in. For example, with a zoom of 1.37 and a rate of 0.25, zoomMod is
                        // 0.12, so zooming in gives 1.25 and zooming out gives 1.5.
                        var zoomMod = ZoomLevel % (zoomRateBetween);
                        SetZoomLevel(ZoomLevel - (_zoomIn ? zoomMod : zoomMod - zoomRateBetween));
                    }
                    else
                    {
                        SetZoomLevel(_oldZoomLevel);
                    }


                    // The viewport centre is recorded in image coordinates so that later zoom
                    // changes can keep the same point centred.
                    var relativeCenter = new Point(scrollviewer.ViewportWidth / 2,
                        scrollviewer.ViewportHeight / 2);

                    _lastCenterPositionOnTarget =
                        scrollviewer.TranslatePoint(relativeCenter, imagegrid);
                }
            }
            catch (Exception ex)
            {
                log.Warn("Problem performing stretch to fit", ex);
            }
        }

        /// <summary>
        /// Sets the image rotation angle.
        /// </summary>
        /// <param name="angle"></param>
        public void SetRotationAngle(uint angle)
        {
            rotateTransform.Angle = angle;
            _rotationAngle = angle;
        }

        /// <summary>
        /// Sets the image rotation angle.
        /// </summary>
        /// <param name="angle"></param>
        public void SetRotationAngle(RotationAngle angle)
        {
            switch (angle)
            {
                case RotationAngle._0:
                    {
                        // If the logo is showing leave at 0.  If logo is showing rotating it does not look correct.
                        if (!ShowingLogo) { rotateTransform.Angle = 0; }
                        _rotationAngle = 0;
                    }
                    break;

                case RotationAngle._90:
                    {
                        // If the logo is showing leave at 0.  If logo is showing rotating it does not look correct.
                        if (!ShowingLogo) { rotateTransform.Angle = 90; }
                        _rotationAngle = 90;
                    }
                    break;

                case RotationAngle._180:
                    {
                        if (!ShowingLogo) { rotateTransform.Angle = 180; }
                        _rotationAngle = 180;
                    }
                    break;

                case RotationAngle._270:
                    {
                        if (!ShowingLogo) { rotateTransform.Angle = 270; }
                        _rotationAngle = 270;
                    }
                    break;

                default:
                    // Only the four right-angle values are accepted. Anything else throws, and
                    // settings listeners are not notified.
                    throw new InvalidEnumArgumentException("Invalid rotation angle.");
            }

            if (OnSettingsChanged != null) { OnSettingsChanged(); }
        }

        /// <summary>
        /// Set inference label visibility and text.
        /// </summary>
        /// <param name="enabled"></param>
        /// <param name="labelText"></param>
        public void SetInferenceLabel(bool enabled, string labelText)
        {
            _inferenceTextLabel.UpdateText(
                labelText,
                _inferenceLabelFontSize,
                _inferenceLabelFontFamily,
                _inferenceLabelFontColor,
                _inferenceLabelBorderColor,
                _inferenceLabelBorderThickness,
                (enabled ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden)
            );
        }

        public InferenceTextControl GetInferenceLabel()
        {
            return _inferenceTextLabel;
        }

        /// <summary>
        /// Clear all inference bounding boxes
        /// </summary>
        public void ClearInferenceBoundingBoxes()
        {
            // This is an inefficient method of clearing the bounding boxes.
            // Ideally, we would only keep the bounding boxes you want to be
            // drawn, and remove or move the ones we don't draw. However,
            // recycling bounding boxes introduces a lot of complexity. With
            // a low amount of objects included on each camera image, the
            // performance slowdown of deleting all ~5 objects and creating
            // new ones may not be noticeable.
            while (imagegrid.Children.Count > _preCreateImageGridChildrenCount)
            {
                imagegrid.Children.RemoveAt(imagegrid.Children.Count - 1);
            }
        }

        /// <summary>
        /// Add an inference bounding box given two corner points and label text.
        /// </summary>
        /// <param name="labelText"></param>
        /// <param name="topLeft"></param>
        /// <param name="bottomRight"></param>
        public void AddInferenceRectangleBoundingBox(string labelText, Point topLeft, Point bottomRight)
        {
            // Limit the width of the bounding box border to a fixed size
            double boundingBoxBorderThickness = _inferenceLabelBorderThickness / scaleTransform.ScaleX;

            InferenceTextControl textLabel = new InferenceTextControl(
                labelText,
                _inferenceLabelFontSize,
                _inferenceLabelFontFamily,
                _inferenceLabelFontColor,
                _inferenceLabelBorderColor,
                boundingBoxBorderThickness,
                System.Windows.Visibility.Visible
            );
            textLabel.Margin = new Thickness(topLeft.X, topLeft.Y, 0, 0);
            textLabel.IsHitTestVisible = false;

            imagegrid.Children.Add(textLabel);

            Rectangle boundingBox = new Rectangle();
            boundingBox.Stroke = _inferenceLabelFontColor;                  // Same as font & label
            boundingBox.StrokeThickness = _inferenceBoundingBoxThickness;   // Constant bounding box thickness
            boundingBox.IsHitTestVisible = false;
            boundingBox.Stretch = System.Windows.Media.Stretch.Fill;
            // Applying the inverse of the grid transform keeps the stroke from being scaled with
            // the zoom.
            boundingBox.LayoutTransform = (Transform)imagegrid.LayoutTransform.Inverse; // Same as the label

            Grid rectangleGridControl = new Grid();
            rectangleGridControl.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            rectangleGridControl.VerticalAlignment = VerticalAlignment.Top;
            // Math.Abs allows the corners to be passed in either order. Position still comes from
            // topLeft through the margin.
            rectangleGridControl.Height = Math.Abs(bottomRight.Y - topLeft.Y);
            rectangleGridControl.Width = Math.Abs(bottomRight.X - topLeft.X);
            rectangleGridControl.Margin = new Thickness(topLeft.X, topLeft.Y, 0, 0);
            rectangleGridControl.Visibility = Visibility.Visible;
            rectangleGridControl.IsHitTestVisible = false;
            rectangleGridControl.Children.Add(boundingBox);

            imagegrid.Children.Add(rectangleGridControl);
        }

        /// <summary>
        /// Initializes the user interface.
        /// </summary>
        private void InitializeUI()
        {
            InitializeStreamInformation();
        }

        /// <summary>
        /// Initializes the stream information control and inference control.
        /// </summary>
        private void InitializeStreamInformation()
        {
            _informationTracker = new StreamInformationTracker();
        }

        /// <summary>
        /// Given an image list, save a copy of all images to a temporary image list so that it
        /// can be used in camera resets. This is only intended to done be when pausing camera acquisition
        /// or when listening for an image to be produced by the camera.
        /// </summary>
        private void SaveLastImageToMemory()
        {
            if (_outputRawImageList == null || _camera == null)
            {
                if (_outputRawImageList == null)
                {
                    log.Debug(string.Format("{0} The last image is not valid so it is not saved to memory.",
                        _serialNumber));
                }
                else if (_camera == null)
                {
                    log.Debug(string.Format("{0} Camera invalid; not saving last image to memory.", _serialNumber));
                }

                return;
            }

            // Save image to memory
            try
            {
                ManagedImageList tempImageList = new ManagedImageList();

                foreach (var managedImage in _outputRawImageList)
                {
                    // An ID of 0 marks an image that did not complete. Returning here keeps the
                    // original list, so nothing is copied partway.
                    if (managedImage.ID == 0)
                    {
                        // No incomplete images may resides in output image list
                        return;
                    }

                    IManagedImage deepCopy = new ManagedImage();
                    deepCopy.DeepCopy(managedImage);
                    tempImageList.Add(deepCopy);
                }

                // The deep copies are made before the original is released, so the kept images no
                // longer depend on the camera's buffers.
                _outputRawImageList.Release();
                _outputRawImageList = null;
                _outputRawImageList = tempImageList;
            }
            catch (Exception ex)
            {
                log.Error(string.Format("{0}Error saving image file on copy", _serialNumber), ex);
            }
        }


        /// <summary>
        /// Save the 3D data to a user specified file location.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        private void Save3DDataFile()
        {
            try
            {
                _pointCloudVerticesMutex.WaitOne();
                _pauseDrawing = true;

                // Make a copy of the current point cloud to prevent see
                // it from being updated during the save operation.
                ManagedPointCloud pointCloudCopy = new ManagedPointCloud();
                // The dialog below is modal and can stay open a long time. The copy is written
                // from, and the vertices mutex is held until finally, so drawing stays paused for
                // the whole save.
                pointCloudCopy.DeepCopy(_pointCloud);

                // The serial prefix is built as "[SN:1234] " in SetCamera, so the digits lie
                // between "SN:" and the closing bracket. With that prefix the file name becomes
                // "1234_20240101120000"-style, a serial and a timestamp.
                int snStartIndex = _serialNumber.IndexOf("SN:") + 3;
                int snFinishIndex = _serialNumber.IndexOf(']', snStartIndex);
                string snString = _serialNumber.Substring(snStartIndex, snFinishIndex - snStartIndex);
                _save3DDataDialog.FileName = string.Format("{0}_{1:yyyyMMddHHmmss}", snString, System.DateTime.Now);

                // Setting overwrite prompt to true will handle the prompting of overwrites.
                _save3DDataDialog.OverwritePrompt = true;

                // Show the dialog and save the file if filepath provided.
                if (_save3DDataDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // Check the file format.
                    switch (_save3DDataDialog.FilterIndex)
                    {
                        // The filter indexes listed here are the formats the save accepts. Any
                        // other index shows an error and returns without writing a file.
                        case 1:
                        case 2:
                            {
                                // nop
                            }
                            break;

                        default:
                            System.Windows.Forms.MessageBox.Show(
                                "Unknown file format specified.",
                                "Invalid file format",
                                System.Windows.Forms.MessageBoxButtons.OK,
                                System.Windows.Forms.MessageBoxIcon.Error
                            );
                            return;
                    }

                    // Save the point cloud.
                    string filePath = _save3DDataDialog.FileName;
                    pointCloudCopy.SavePointCloudAsPly(filePath);
                }
            }
            catch (Exception e)
            {
                log.Error(string.Format("{0}Failed to save the 3D data file.", _serialNumber), e);
                string msg = string.Format("Failed to save the 3D data file. {0}", e.Message);
                System.Windows.Forms.MessageBox.Show(
                    msg,
                    "Invalid file format:",
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Error
                );
            }
            finally
            {
                _pauseDrawing = false;
                _pointCloudVerticesMutex.ReleaseMutex();
            }
        }


        /// <summary>
        /// Save the displayed image to a user specified file location.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        private void SaveImageListToFiles(bool saveImageAsDisplayed)
        {
            try
            {
                // Both image mutexes are taken before the display is paused, so the converter
                // cannot swap the buffers while they are being copied. The finally block releases
                // them on every exit, including the early returns after the dialog.
                _outputConvertedImageMutex.WaitOne();
                _outputRawImageMutex.WaitOne();
                _pauseDrawing = true;   // temporarily disable display while saving images

                // Make a copy of the current image list to be saved to file.
                Dictionary<string, IManagedImage> imagesToBeSaved = new Dictionary<string, IManagedImage>();

                if (IsMultiView)
                {
                    foreach (KeyValuePair<string, uint> entry in _multiImageNames)
                    {
                        string imageName = entry.Key;
                        uint imageIndex = entry.Value;

                        IManagedImage imageToBeSaved = new ManagedImage();
                        if (saveImageAsDisplayed)
                        {
                            imageToBeSaved.DeepCopy(Images[(int)imageIndex].NextConvertedImageFront);
                        }
                        else
                        {
                            imageToBeSaved.DeepCopy(_outputRawImageList[(int)imageIndex]);
                        }

                        imagesToBeSaved.Add(imageName, imageToBeSaved);
                    }
                }
                else
                {
                    IManagedImage imageToBeSaved = new ManagedImage();
                    if (saveImageAsDisplayed)
                    {
                        imageToBeSaved.DeepCopy(Images[0].NextConvertedImageFront);
                    }
                    else
                    {
                        imageToBeSaved.DeepCopy(_outputRawImageList[_selectedImageIndex]);
                    }

                    imagesToBeSaved.Add(_selectedImageName, imageToBeSaved);
                }

                string filePath = "";
                using (System.Windows.Forms.SaveFileDialog saveFileDialog = new System.Windows.Forms.SaveFileDialog())
                {
                    saveFileDialog.Filter = _saveImageDialog.Filter;
                    saveFileDialog.FilterIndex = _saveImageDialog.FilterIndex;
                    saveFileDialog.Title = "Save an Image File";
                    int snStartIndex = _serialNumber.IndexOf("SN:") + 3;
                    int snFinishIndex = _serialNumber.IndexOf(']', snStartIndex);
                    string snString = _serialNumber.Substring(snStartIndex, snFinishIndex - snStartIndex);
                    saveFileDialog.FileName = string.Format("{0}_{1:yyyyMMddHHmmss}", snString, System.DateTime.Now);

                    // This setting handles the prompting of overwrites.
                    saveFileDialog.OverwritePrompt = true;

                    // Show the dialog and save the image if a file was provided.
                    if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        // Check the file format.
                        switch (saveFileDialog.FilterIndex)
                        {
                            case 1:
                            case 2:
                            case 3:
                            case 4:
                            case 5:
                            case 6:
                            case 7:
                            case 8:
                                {
                                    // nop
                                }
                                break;

                            default:
                                System.Windows.Forms.MessageBox.Show(
                                    "Unknown file format specified.",
                                    "Invalid file format",
                                    System.Windows.Forms.MessageBoxButtons.OK,
                                    System.Windows.Forms.MessageBoxIcon.Error
                                );
                                return;
                        }

                        // Save the image.
                        filePath = saveFileDialog.FileName;
                    }
                    else
                    {
                        return;
                    }

                    // Split the filePath provided by the user to determine file name and extension.
                    int extensionIndex = filePath.LastIndexOf('.');
                    string fileName = filePath.Substring(0, extensionIndex);
                    string fileExtension = filePath.Substring(extensionIndex);

                    // Save the image or images to file.
                    foreach (KeyValuePair<string, IManagedImage> entry in imagesToBeSaved)
                    {
                        string imageDescriptor = entry.Key;
                        if (IsMultiView && IsMultiImageCamera)
                        {
                            // The view name is only inserted when there are several images to
                            // save. A single image keeps the exact path from the dialog, so the
                            // dialog's own overwrite prompt has already covered it.
                            filePath = string.Format("{0}_{1}{2}", fileName, imageDescriptor, fileExtension);
                        }

                        // Confirm overwrite if the file exists.
                        if (File.Exists(filePath))
                        {
                            System.Windows.Forms.DialogResult confirmOverwrite = System.Windows.Forms.MessageBox.Show(
                                string.Format("The file \"{0}\" already exists. Do you want to overwrite it?", filePath),
                                "File Exists",
                                System.Windows.Forms.MessageBoxButtons.YesNo,
                                System.Windows.Forms.MessageBoxIcon.Exclamation
                            );

                            // When several views are saved, declining to overwrite one skips only
                            // that view and the rest are still written. A single image ends the
                            // whole save instead.
                            if (confirmOverwrite != System.Windows.Forms.DialogResult.Yes)
                            {
                                if (IsMultiView)
                                {
                                    continue;
                                }
                                else
                                {
                                    System.Windows.Forms.MessageBox.Show(
                                      "File save cancelled.",
                                      "Cancelled",
                                      System.Windows.Forms.MessageBoxButtons.OK,
                                      System.Windows.Forms.MessageBoxIcon.Information
                                    );
                                    return;
                                }
                            }
                        }

                        // Save the image.
                        imagesToBeSaved[imageDescriptor].Save(filePath);
                    }

                    // Writing the chosen filter back to the shared dialog makes the next save
                    // offer the same file format by default.
                    _saveImageDialog.FilterIndex = saveFileDialog.FilterIndex;
                }
            }
            catch (Exception e)
            {
                log.Error(string.Format("{0}Unable to save the image files.", _serialNumber), e);
                string msg = string.Format("Unable to save the image files. {0}", e.Message);
                System.Windows.Forms.MessageBox.Show(
                    msg,
                    "Invalid file format:",
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Error
                );
            }
            finally
            {
                _pauseDrawing = false;
                _outputConvertedImageMutex.ReleaseMutex();
                _outputRawImageMutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// If connected camera is an inference camera, update
        /// the inference network type (Classification vs Detection)
        /// in global state.
        /// </summary>
        private void UpdateInferenceNetworkType()
        {
            try
            {
                IEnum iInferenceNetworkTypeSelector = _nodeMap.GetNode<IEnum>("InferenceNetworkTypeSelector");
                // Any failure to read the node is treated as classification, which is not
                // detection.
                _isInferenceDetection = iInferenceNetworkTypeSelector != null &&
                    (string)iInferenceNetworkTypeSelector.Value == "Detection";
            }
            catch (Exception)
            {
                _isInferenceDetection = false;
            }
        }

        /// <summary>
        /// Check if lossless compression is active when connecting camera.
        /// </summary>
        private void CheckLosslessCompression()
        {
            try
            {
                IEnum iImageCompressionMode = _nodeMap.GetNode<IEnum>("ImageCompressionMode");
                if (iImageCompressionMode != null && iImageCompressionMode.IsAvailable)
                {
                    _losslessCompressionActive = (string)iImageCompressionMode.Value == "Lossless";
                    return;
                }
            }
            catch (Exception)
            {
                _losslessCompressionActive = false;
            }

            // Default to false.
            _losslessCompressionActive = false;
        }

        private void LoadLogoTo3DDisplay()
        {
            _textureId = GL.GenTexture();
            GL.BindTexture(TextureTarget.Texture2D, _textureId);

            // The resources have to be in bitmap form.
            var image = SpinnakerNET.GUI.Properties.Resources.logo;

            // Lock the image so we can pass the pixel data off to the GL world.
            System.Drawing.Imaging.BitmapData data = image.LockBits(new System.Drawing.Rectangle(0, 0, image.Width, image.Height),
                System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

            // The bitmap is locked as 32bpp ARGB, which in memory is BGRA byte order on
            // little-endian systems, so the upload format is Bgra.
            GL.TexImage2D(TextureTarget.Texture2D, 0, OpenTK.Graphics.OpenGL.PixelInternalFormat.Rgba, data.Width, data.Height,
                0, OpenTK.Graphics.OpenGL.PixelFormat.Bgra, PixelType.UnsignedByte, data.Scan0);

            // The lock is released only after TexImage2D has copied the pixels, because Scan0 is
            // invalid once the bits are unlocked.
            image.UnlockBits(data);

            // Setup the texture filter; without this you just get a plastic, solid color.
            GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureMagFilter, (int)All.Linear);
            GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureMinFilter, (int)All.Linear);
        }

        /// <summary>
        /// Starts capturing images from the selected camera. Also starts the
        /// background worker threads.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        private void StartCapture()
        {
            if (IsCameraCapturing)
            {
                log.Error(string.Format("{0}Device is already capturing images.", _serialNumber));
                throw new Exception("Device is already capturing images.");
            }

            // Any pending display work is cancelled and the old raw list released, so frames from
            // an earlier run are not shown.
            _imageDisplayCancelToken.Cancel();
            // A timeout of -1 waits for as long as the mutex is held. The second argument only
            // tags the log line.
            disposeRawImage(-1, 4);

            Images.Clear();
            PopulateImageListMenu();
            _multiImageNames.Clear();

            _isPointSelected = false;

            try
            {
                // The event listener is registered before acquisition begins, so the first frame
                // is not missed.
                _imageListEventListener = new ImageListEventListener(_camera, this);
                _camera.RegisterEventHandler(_imageListEventListener);
                

                _keepAlive = true;



                if (ManagedImageUtilityStereo.IsStereoCamera(_camera))
                {
                    INodeMap nodeMap = _camera.GetNodeMap();
                    if (!GetCameraCalibrationParams(nodeMap))
                    {
                        log.Error("Failed to read the camera calibration parameters");
                    }
                }

                // The workers are started before BeginAcquisition so they are ready to consume
                // frames as soon as they arrive.
                InitConvertWorker();
                _convertWorker.RunWorkerAsync();

                rotateTransform.Angle = _rotationAngle;

                InitUpdateToolbarWorker();
                _updateToolbarWorker.RunWorkerAsync();

                _camera.BeginAcquisition();
                _capturingImage = true;
            }
            catch (Exception e)
            {
                log.Error(string.Format("{0}StartCapture() fail.", _serialNumber), e);
                // Rethrowing leaves IsCameraCapturing false, because the flags are only set after
                // the try block succeeds.
                throw;
            }

            UpdateInferenceNetworkType();
            // The text label is used only for classification. For detection it stays hidden and
            // the boxes are drawn instead.
            SetInferenceLabel((ShowInferenceLabel && !_isInferenceDetection), ""); // Inference classification, clear label initially
            ClearInferenceBoundingBoxes();
            CheckLosslessCompression();

            IsCameraCapturing = true;
            _isStarted = true;
        }

        /// <summary>
        /// Stops capturing images from the selected camera.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        private void StopCapture(bool waitForConvertThread = true)
        {
            if (!IsCameraCapturing)
            {
                return;
            }

            // If the dispatcher was not invoked on the main UI thread invoke it...
            Notice(log, string.Format("{0}End Acquisition.", _serialNumber));
            // Stopping must run on the UI thread. A call from any other thread is forwarded as a
            // full stop that waits for the workers, whatever was asked.
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.Invoke(DispatcherPriority.Normal, new ThreadStart(delegate
                {
                        StopCapture(true);
                    }));
                return;
            }

            try
            {
                
                _isStarted = false;
                _keepAlive = false;

                // If not waiting for the convert thread, only end acquisition.
                if (!waitForConvertThread)
                {
                    log.Debug("Camera "+_serialNumber+" End Acquisition");
                    _camera.EndAcquisition();
                    return;
                }

                // Cancel the working threads if they are busy.
                try
                {
                    if (_updateToolbarWorker?.IsBusy == true)
                    {
                        log.Debug("Camera " + _serialNumber + " End Acquisition");
                        _updateToolbarWorker.CancelAsync();
                        _updateToolbarWorker.Dispose();
                        _updateToolbarWorker = null;
                    }
                }
                catch(Exception e)
                {
                    log.Debug("Camera " + _serialNumber + "  failure to cancel updateToolbarWorker");
                    throw e;
                }
                try
                {
                    if (_convertWorker?.IsBusy == true)
                    {
                        log.Debug("Camera " + _serialNumber + " End Acquisition");
                        _convertWorker.CancelAsync();
                        _convertWorker.Dispose();
                        _convertWorker = null;
                    }
                }
                catch (Exception e)
                {
                    log.Debug("Camera " + _serialNumber + "  failure to cancel convertWorker");
                    throw e;
                }
            }
            catch (Exception e)
            {
                // Errors while stopping are logged less severely when the camera is already
                // invalid, such as after it has been unplugged.
                if (!this._camera.IsValid())
                {
                    log.Debug(string.Format("Stop capture exception, camera not valid: {0}", e));
                }
                else
                {
                    log.Error(string.Format("Stop capture exception camera valid: {0}", e));
                }
            }
            IsCameraCapturing = false;
        }

        private void OnUpdateImageInformation(bool updateTimestamp = true)
        {
            try
            {
                if (OnUpdateStreamInformation != null)
                {
                    // Stream information is only computed when a subscriber exists. Without one,
                    // nothing is updated and a warning is logged.
                    UpdateStreamInformation(updateTimestamp);
                    OnUpdateStreamInformation(_informationTracker.StreamInfo);

                    if (_rawImageChunkInferenceData != null)
                    {
                        try
                        {
                            UpdateInferenceInfo(_rawImageChunkInferenceData);
                        }
                        finally
                        {
                            // The inference data is cleared even if the update throws, so the same
                            // frame's results are never applied twice.
                            _rawImageChunkInferenceData.Boxes = null;
                            _rawImageChunkInferenceData = null;
                        }
                    }
                }
                else
                {
                    log.Warn(string.Format("{0}Problem updating image info. Information is null.", _serialNumber));
                }
            }
            catch (Exception e)
            {
                log.Warn(string.Format("{0}Problem updating image info. {1}", _serialNumber, e.Message), e);
            }
        }
    }
}
