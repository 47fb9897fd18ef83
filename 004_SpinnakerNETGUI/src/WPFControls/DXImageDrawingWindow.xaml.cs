/*
 * Displays camera images in a WPF control. It pans and zooms the view with the mouse, wheel and
 * keyboard, and fits the image to the window. It also shows a placeholder logo, positions the
 * crosshair and loupe, reads stereo calibration values from the camera node map, and builds the
 * shading and color-correction windows. The zoom handlers change `scaleTransform` and record an
 * anchor point in image-grid coordinates, either the viewport center or the cursor. When layout
 * then raises `OnScrollViewerScrollChanged`, that handler shifts the scroll offsets so the anchor
 * stays put. `ZoomLevel`, `_stretchToFitEnabled` and `ShowingLogo` are shared by nearly every zoom
 * path, and `ShowingLogo` suppresses zooming while no camera image is shown.
 */
#region using

using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Controls;
using System.Windows.Ink;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using SpinnakerNET;
using log4net;
using System.Collections.ObjectModel;
using System.Threading;
using SpinnakerNET.GenApi;
using SpinnakerNET.GUI.WinFormControls;
using SpinnakerNET.GUI.WPFControls;
using System.Windows.Threading;
using System.Linq;
using OpenTK.Graphics.OpenGL;
using System.Net.NetworkInformation;
using Visibility = System.Windows.Visibility;



#endregion

namespace SpinnakerNET.GUI.WPFControls
{
    /// <summary>
    /// Interaction logic for DXImageDrawingWindow.xaml
    /// </summary>
    internal partial class DXImageDrawingWindow : UserControl,
        System.ComponentModel.INotifyPropertyChanged, IDrawingControl
    {
        #region class variables, accessors/mutators

        private UIElement _lastRightClickedElement;

        /// <summary>
        /// Name of the display context menu resource, kept as a constant so lookups by name stay
        /// consistent.
        /// </summary>
        private const string DisplayContextMenuString = "DisplayWindowContextMenu";

        private const string CheckedString = "checked";

        private const string UncheckedString = "unchecked";

        /// <summary>
        /// incremented when images arrive to the image queue
        /// </summary>
        private AutoResetEvent _rawImageReadyEvent = null;

        private AutoResetEvent _snapReady = null;
        private ImageDrawingControl _imageDrawingControl;
        private ImageListEventListener _imageListEventListener;

        private ObservableCollection<ImageItem> _images;
        private readonly Mutex _outputRawImageMutex = new Mutex();
        private readonly Mutex _outputConvertedImageMutex = new Mutex();
        private CancellationTokenSource _imageDisplayCancelToken = null;

        /// <summary>
        /// Logo to display
        /// </summary>
        private BitmapSource _logo = null;

        private StreamInformationTracker _informationTracker;
        private readonly System.Windows.Forms.SaveFileDialog _saveImageDialog;
        private readonly System.Windows.Forms.SaveFileDialog _save3DDataDialog;

        private readonly Mutex _pixelValueMutex = new Mutex();
        private const double _imageInfoUpdateInterval = 33;
        private readonly Mutex _imageScalingMutex = new Mutex();

        private DeviceInformation _devInfo;

        private string _pixelFormat;
        private bool _compressDisplay;

        /// <summary>
        /// Captured at the first scrollViewer mouse click - when zooming, used to keep the position in the center
        /// </summary>
        private Point? _lastCenterPositionOnTarget;

        /// <summary>
        /// Captured at the first scrollViewer mouse click - updated when mouse clicks and moves
        /// </summary>
        private Point? _lastMousePositionOnTarget;
        /// <summary>
        /// Non-null only while a left-button drag is in progress: `OnMouseLeftButtonDown` sets it,
        /// `OnMouseMove` advances it on every move so each pan step is incremental, and
        /// `OnMouseLeftButtonUp` clears it.
        /// </summary>
        private Point? _lastDragPoint;

        // cancellation token for latest applying settings task
        private CancellationTokenSource _applySettingsCts = null;
        // task to apply latest settings including Gamma, CCM, Chunk
        private Task _applySettingsTask = null;

        // zoom
        private double _oldZoomLevel = 1.0;
        /// <summary>
        /// Index of the last entry of `_zoomRange`; the zoom code treats `_zoomRange[0]` as the
        /// minimum level and `_zoomRange[ZoomRangeEnd]` as the maximum.
        /// </summary>
        private const int ZoomRangeEnd = 4;
        /// <summary>
        /// Bracketing indices into `_zoomRange` around the current level, recomputed on every
        /// `CalculateZoom` call before the step size is chosen.
        /// </summary>
        private int _upperZoomIndex, _lowerZoomIndex;
        private bool _zoomStretchToFit;
        private bool _zoomIn;
        private bool _bayerFormat;

        // color correction
        private ColorCorrectionControl _ccmControl;
        private bool _limitConvertedFPS;
        private float _desiredConvertedFPS;
        private float _desiredFPSInterval;

        // FPS control
        private FPSControl _fpsControl;

        // Crosshair control
        private CrosshairControl _crosshairControl;
        // Inference
        private InferenceTextControl _inferenceTextLabel;
        private InferenceControl _inferenceControl;
        private int _preCreateImageGridChildrenCount = 0;
        private bool _isInferenceDetection;

        // Histogram
        private System.Windows.Window _histogramWindow;
        private SpinnakerNET.GUI.WinFormControls.HistogramControlInternal _histogramControl;

        // Recording
        private System.Windows.Window _recordingWindow;
        private RecorderControl _recorderControl;

        // Shading correction
        private ShadingControl _shadingControl;

        /// <summary>
        /// The Mouse coordinate in reference to the image
        /// </summary>
        private Point _cursorPosition;

        // Loupe Tool
        private LoupeControl _loupeControl;

        private readonly PersistentSettings _settings;

        // 3D view
        private uint _selectedPointIndex;
        private bool _isPointSelected;
        private const uint draggingDecimationFactor = 5;
        private const double MouseHoldTime = 0.01;
        private Point _lastStableMousePosition3D;
        private OpenTK.GLControl _glControl;
        /// <summary>
        /// Step handed to `Zoom3d` by the 3D branches of `ZoomIn` (negative) and `ZoomOut`
        /// (positive).
        /// </summary>
        private const float PanDelta = 0.1f;
        private Point _lastMousePosition3D;

        #endregion

        #region Image Items

        /// <summary>
        /// All Images is a special image index used to indicate to the GUI conversions that all images should be converted
        /// </summary>
        private const string _allImagesName = "All Images";

        /// <summary>
        /// All Images is a special image index used to indicate to the GUI conversions that all images should be converted
        /// </summary>
        private const int _allImagesIndex = -99;

        /// <summary>
        /// Resolves which image of a multi-image list to show: a concrete selection is looked up by
        /// list index, while the "All Images" sentinel falls back to the image at stream index 0.
        /// Any exception from the lookup yields null, so callers must handle a null image.
        /// </summary>
        private IManagedImage GetBySelectedIndex(IManagedImageList imageList)
        {
            try
            {
                if (_selectedImageIndex != _allImagesIndex)
                {
                    return imageList.GetByIndex((uint)_selectedImageIndex);
                }

                return imageList.GetByStreamIndex(0);

            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Pre-creates the hidden inference label
        /// </summary>
        private void PreCreateInferenceLabel()
        {
            _inferenceTextLabel = new InferenceTextControl("N/A",
                _inferenceLabelFontSize,
                _inferenceLabelFontFamily,
                _inferenceLabelFontColor,
                _inferenceLabelBorderColor,
                _inferenceLabelBorderThickness,
                Visibility.Hidden);
        }

        /// <summary>
        /// Loads WPF bitmap resource from assembly
        /// </summary>
        private void LoadLogo()
        {
            // The logo is converted to a WPF `BitmapSource` once and cached, so `SetLogo` can
            // assign the same instance everywhere and `ShowingLogo` can detect it by reference
            // comparison.
            System.Drawing.Bitmap logo = Properties.Resources.logo;
            IntPtr hBitmap = logo.GetHbitmap();
            try
            {
                // load reference for bitmap resource for optimization in SetLogo()
                _logo = Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
            }
            finally
            {
                GC.Collect();
            }
        }

        /// <summary>
        /// Checks if the logo is currently being shown
        /// </summary>
        public bool ShowingLogo
        {
            get
            {
                // Only the first image slot is inspected; a null or empty image collection counts
                // as showing the logo, which in turn blocks the zoom paths that check
                // `ShowingLogo`.
                if ((Images != null) && (Images.Count > 0))
                {
                    return Images[0].ImageSource == _logo;
                }
                else
                {
                    return true;
                }
            }
        }
        
        /// <summary>
        /// Sets the logo for all images, if necessary
        /// </summary>
        internal void SetLogo()
        {
            // Every image slot gets the same cached logo instance, so the reference check in
            // `ShowingLogo` becomes true whenever at least one slot exists.
            if (Images != null)
            {
                for (int i = 0; i < Images.Count; ++i)
                {
                    Images[i].ImageSource = _logo;
                }

                // update _lastShowingLogo
                _lastShowingLogo = ShowingLogo;
            }
        }

        #endregion

        /// <summary>
        /// Reads the stereo calibration parameters (baseline, disparity scale and offset, focal length,
        /// image center, invalid data value and total disparity) from the camera.
        /// Returns false as soon as one of them cannot be read.
        /// </summary>
        /// <param name="nodeMap"></param>
        /// <returns></returns>
        private bool GetCameraCalibrationParams(INodeMap nodeMap)
        {
            // Parameters are read in a fixed order and the method stops at the first failure.
            // Values read before the failure have already been written into
            // `_stereoCameraParameters` and stay there, while later ones keep their previous
            // contents.
            if (!GetCameraBaseLine(nodeMap))
            {
                log.Error("Failed to read the baseline from the camera");
                return false;
            }

            if (!GetScan3dCoordinateScale(nodeMap))
            {
                log.Error("Failed to read the scale factor for the disparity from the camera");
                return false;
            }

            if (!GetScan3dCoordinateOffset(nodeMap))
            {
                log.Error("Failed to read the coordinate offset for the disparity from the camera");
                return false;
            }

            if (!GetRefCameraFocalLength(nodeMap))
            {
                log.Error("Failed to get camera focal length.");
                return false;
            }

            if (!GetRefCameraImageCenter(nodeMap))
            {
                log.Error("Failed to get camera image centers.");
                return false;
            }

            if (!GetScan3dInvalidDataValue(nodeMap))
            {
                log.Error("Failed to read the invalid data value for the disparity from the camera");
                return false;
            }

            if (!GetTotalDisparity(nodeMap))
            {
                log.Error("Failed to read the total disparity from the camera");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Like the other single-value getters below, this writes to `_stereoCameraParameters` only
        /// when the read succeeds, so a failed read leaves the stored value unchanged.
        /// </summary>
        private bool GetScan3dInvalidDataValue(INodeMap nodeMap)
        {
            float value;
            if (!GetFloatValueFromNode(nodeMap, "Scan3dInvalidDataValue", out value))
            {
                log.Error("Failed to get the Scan3dInvalidDataValue from the camera.");
                return false;
            }
            _stereoCameraParameters.invalidDataValue = value;
            return true;
        }

        private bool GetRefCameraImageCenter(INodeMap nodeMap)
        {
            // Both coordinates are read before either is stored, so if the U read fails, neither
            // principal-point field is modified.
            float centerY;
            if (!GetFloatValueFromNode(nodeMap, "Scan3dPrincipalPointV", out centerY))
            {
                log.Error("Failed to get the cameraRowCenter from the camera.");
                return false;
            }
            float centerX;
            if (!GetFloatValueFromNode(nodeMap, "Scan3dPrincipalPointU", out centerX))
            {
                log.Error("Failed to get the cameraRowCenter from the camera.");
                return false;
            }
            _stereoCameraParameters.principalPointV = centerY;
            _stereoCameraParameters.principalPointU = centerX;
            return true;
        }

        private bool GetRefCameraFocalLength(INodeMap nodeMap)
        {
            float focalLength;
            if (!GetFloatValueFromNode(nodeMap, "Scan3dFocalLength", out focalLength))
            {
                log.Error("Failed to get the focalLength from the camera.");
                return false;
            }
            _stereoCameraParameters.focalLength = focalLength;
            return true;
        }

        private bool GetScan3dCoordinateScale(INodeMap nodeMap)
        {
            float value;
            if (!GetFloatValueFromNode(nodeMap, "Scan3dCoordinateScale", out value))
            {
                log.Error("Failed to get the scan3dCoordinateScale parameter from the camera.");
                return false;
            }

            _stereoCameraParameters.disparityScaleFactor = value;
            return true;
        }

        private bool GetScan3dCoordinateOffset(INodeMap nodeMap)
        {
            float value;
            if (!GetFloatValueFromNode(nodeMap, "Scan3dCoordinateOffset", out value))
            {
                log.Error("Failed to get the Scan3dCoordinateOffset parameter from the camera.");
                return false;
            }

            _stereoCameraParameters.coordinateOffset = value;
            return true;
        }

        private bool GetCameraBaseLine(INodeMap nodeMap)
        {
            float value;
            if (!GetFloatValueFromNode(nodeMap, "Scan3dBaseline", out value))
            {
                log.Error("Failed to get the baseline from the camera.");
                return false;
            }
            _stereoCameraParameters.baseline = value;
            return true;
        }

        private bool GetFloatValueFromNode(INodeMap nodeMap, string nodeName, out float value)
        {
            // The out value is set to zero up front so it is assigned even on the failure paths.
            // The node's double value is narrowed to float on success.
            value = 0.0f;
            IFloat floatValue = nodeMap.GetNode<IFloat>(nodeName);
            if (floatValue == null || !floatValue.IsAvailable || !floatValue.IsReadable)
            {
                log.Error(string.Format("Error: Node {0} is not available or readable.", nodeName));
                return false;
            }

            value = (float)floatValue.Value;
            return true;
        }

        private bool GetTotalDisparity(INodeMap nodeMap)
        {
            // Unlike the float nodes, this checks only for null and readability, not
            // `IsAvailable`, and logs nothing itself; the caller logs the failure. The integer
            // value is cast to uint.
            Integer totalDisparity = nodeMap.GetNode<Integer>("TotalDisparity");

            if (totalDisparity != null && totalDisparity.IsReadable)
            {
                _stereoCameraParameters.totalDisparity = (uint)totalDisparity.Value;

                return true;
            }
            return false;
        }

        private void OnMouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // Basic info and the cursor tooltip are refreshed from mouse movement only when
            // `_keepAlive` is false; cursor information is forwarded on every move regardless.
            if (_keepAlive == false)
            {
                UpdateBasicInfo();
                UpdateCursorTooltip();
            }

            OnUpdateCursorInformation(_informationTracker.StreamInfo);

            if (_lastDragPoint.HasValue)
            {
                Point posNow = e.GetPosition(scrollviewer);

                // Offsets move opposite to the mouse delta so the image follows the cursor:
                // dragging 15 px to the right lowers `HorizontalOffset` by 15.
                double dX = posNow.X - _lastDragPoint.Value.X;
                double dY = posNow.Y - _lastDragPoint.Value.Y;

                _lastDragPoint = posNow;

                scrollviewer.ScrollToHorizontalOffset(scrollviewer.HorizontalOffset - dX);
                scrollviewer.ScrollToVerticalOffset(scrollviewer.VerticalOffset - dY);
            }
        }

        private void OnMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            Point mouse = e.GetPosition(scrollviewer);
            // A drag starts only when the press lies inside the viewport area rather than on the
            // scrollbars. The X test is inclusive and the Y test strict. Capturing the mouse keeps
            // move and button-up events arriving after the cursor leaves the viewer.
            if (mouse.X <= scrollviewer.ViewportWidth && mouse.Y < scrollviewer.ViewportHeight)
            {
                scrollviewer.Cursor = Cursors.SizeAll;
                _lastDragPoint = mouse;
                Mouse.Capture(scrollviewer);
            }
        }

        #region Zoom

        /// <summary>
        /// Setting the level also drives `CompressDisplay`: any level below 1.0, for example 0.5,
        /// turns it on, while 1.0 or more turns it off.
        /// </summary>
        private double ZoomLevel
        {
            get => _zoomLevel;
            set
            {
                _zoomLevel = value;
                CompressDisplay = (_zoomLevel < 1.0);
            }
        }

        private void ZoomToStartingZoomLevel()
        {
            try
            {
                // Don't allow zoom when the stream has not been started/ No image selected
                if (_stretchToFitEnabled || ShowingLogo)
                {
                    return;
                }

                // Reapplies the level last chosen through `SetZoomLevel`. The viewport center, in
                // grid coordinates, is stored as the anchor that `OnScrollViewerScrollChanged`
                // uses to keep the view centered once the extent changes.
                ZoomLevel = _startingZoomLevel;
                scaleTransform.ScaleX = ZoomLevel;
                scaleTransform.ScaleY = ZoomLevel;

                Point viewerCenter = new Point(scrollviewer.ViewportWidth / 2, scrollviewer.ViewportHeight / 2);
                _lastCenterPositionOnTarget = scrollviewer.TranslatePoint(viewerCenter, imagegrid);
            }
            catch (Exception e)
            {
                log.Warn($"{_serialNumber}Problem zooming to 100%.", e);
            }
        }

        private void CalculateZoom(bool zoomIn)
        {
            // Zooming further past either end of the range is a no-op, so no step is computed at
            // the limits.
            if (ZoomLevel <= _zoomRange[0] && !zoomIn)
            {
                //do nothing
                return;
            }

            if (ZoomLevel >= _zoomRange[ZoomRangeEnd] && zoomIn)
            {
                //do nothing
                return;
            }

            //find zoom range
            for (int i = 0; i < _zoomRange.Length; i++)
            {
                if (ZoomLevel >= _zoomRange[i])
                {
                    _lowerZoomIndex = i;
                }

                if (ZoomLevel <= _zoomRange[ZoomRangeEnd - i])
                {
                    _upperZoomIndex = ZoomRangeEnd - i;
                }
            }

            //find zoom rate
            double zoomRate;
            // Between two entries, both directions use the step of the lower segment. On an exact
            // entry, zooming out uses the step of the segment below it (`lowerZoomIndex - 1`);
            // otherwise it would leap by the larger step of the segment above.
            if (_upperZoomIndex != _lowerZoomIndex)
            {
                zoomRate = zoomIn ? _zoomRate[_lowerZoomIndex] : -_zoomRate[_lowerZoomIndex];
            }
            else
            {
                zoomRate = zoomIn ? _zoomRate[_lowerZoomIndex] : -_zoomRate[_lowerZoomIndex - 1];
            }

            //calculate final zoom level after zooming and clamp it in 0.1 & 1
            double zoomLevel = Math.Max(_zoomRange[0], Math.Min(_zoomRange[ZoomRangeEnd], ZoomLevel + zoomRate));
            SetZoomLevel(zoomLevel);
        }


        public void ZoomIn()
        {
            try
            {
                // In 2D the level changes only while a real image is shown. In 3D the call is
                // routed to `Zoom3d`, where a negative delta zooms in.
                if (Enable2DView)
                {
                    if (ShowingLogo)
                    {
                        return;
                    }
                    CalculateZoom(true);
                    Point viewerCenter = new Point(scrollviewer.ViewportWidth / 2, scrollviewer.ViewportHeight / 2);
                    _lastCenterPositionOnTarget = scrollviewer.TranslatePoint(viewerCenter, imagegrid);
                }
                else
                {
                    Zoom3d(-PanDelta);
                }
            }
            catch (Exception e)
            {
                log.Warn($"{_serialNumber}Problem zooming in.", e);
            }
        }

        public void ZoomOut()
        {
            try
            {
                if (Enable2DView)
                {
                    if (ShowingLogo)
                    {
                        return;
                    }
                    CalculateZoom(false);
                    Point viewerCenter = new Point(scrollviewer.ViewportWidth / 2, scrollviewer.ViewportHeight / 2);
                    _lastCenterPositionOnTarget = scrollviewer.TranslatePoint(viewerCenter, imagegrid);
                }
                else
                {
                    Zoom3d(PanDelta);
                }
            }
            catch (Exception e)
            {
                log.Warn($"{_serialNumber}Problem zooming out.", e);
            }
        }

        public void SetZoomPercentage(double zoomPercentage)
        {
            // The percentage becomes a scale factor and is clamped to the zoom range: 150 gives
            // 1.5, and values outside the range snap to its first or last entry.
            double zoomLevel = zoomPercentage / 100;

            if (zoomLevel < _zoomRange[0])
            {
                zoomLevel = _zoomRange[0];
            }

            if (zoomLevel > _zoomRange[ZoomRangeEnd])
            {
                zoomLevel = _zoomRange[ZoomRangeEnd];
            }

            // An explicit percentage ends stretch-to-fit mode and unchecks its menu item,
            // remembering the requested level in `_oldZoomLevel`.
            if (_stretchToFitEnabled)
            {
                _oldZoomLevel = zoomLevel;
                StretchToFitEnable = false;
                m_dp_contextmenu_stretch.IsChecked = false;
            }

            SetZoomLevel(zoomLevel);
        }

        private void SetZoomLevel(double zoomLevel)
        {
            // The requested level is stored even while the logo is shown, so
            // `ZoomToStartingZoomLevel` can apply it later. The transform itself is changed only
            // when an image is displayed.
            _startingZoomLevel = zoomLevel;

            //always scale when we come from hold button
            if (!ShowingLogo)
            {
                ZoomLevel = zoomLevel;
                scaleTransform.ScaleX = ZoomLevel;
                scaleTransform.ScaleY = ZoomLevel;
            }
        }

        #endregion

        #region Loupe Tool

        public void ToggleLoupeTool()
        {
            try
            {
                // Disabling hides the loupe and restores the arrow cursor immediately. Enabling
                // shows nothing until the cursor next enters the viewbox, where
                // `viewbox_MouseEnter` makes the loupe visible.
                _enableLoupeTool = !_enableLoupeTool;
                if (_enableLoupeTool == false)
                {
                    LoupeRectangle.Visibility = Visibility.Collapsed;
                    scrollviewer.Cursor = Cursors.Arrow;
                }
            }
            catch (Exception e)
            {
                log.Warn($"{_serialNumber}Problem { (_enableLoupeTool ? "enabling" : "disabling")} loupe tool", e);
            }
        }

        //KEYS
        private void UserControl_PreviewKeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Both the numeric keypad and the main keyboard plus and minus keys are accepted. The
            // handler runs on key release.
            if (e.Key == Key.Add || e.Key == Key.OemPlus)
            {
                ZoomIn();
            }
            else if (e.Key == Key.Subtract || e.Key == Key.OemMinus)
            {
                ZoomOut();
            }
        }

        private void OnPreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            //this also suppresses scrolling
            if (ShowingLogo)
            {
                e.Handled = true;
                return;
            }

            // A positive wheel delta zooms in and a negative one zooms out.
            bool zoomIn = e.Delta > 0;

            // Wheel zooming leaves stretch-to-fit mode: `SetZoomStretchToFit` receives the
            // direction first, then the mode is switched off and its menu item unchecked before
            // the stepped zoom is computed.
            if (_stretchToFitEnabled)
            {
                SetZoomStretchToFit(zoomIn);
                StretchToFitEnable = false;
                m_dp_contextmenu_stretch.IsChecked = false;
            }

            // The cursor position on the grid is recorded so the next extent change anchors the
            // zoom at the cursor instead of the viewport center. Marking the event handled stops
            // the ScrollViewer from also scrolling.
            _lastMousePositionOnTarget = Mouse.GetPosition(imagegrid);
            CalculateZoom(zoomIn);

            Point viewerCenter = new Point(scrollviewer.ViewportWidth / 2, scrollviewer.ViewportHeight / 2);
            _lastCenterPositionOnTarget = scrollviewer.TranslatePoint(viewerCenter, imagegrid);

            e.Handled = true;
        }

        /// <summary>
        /// This method will allow the mouse to move about the virtual viewport (the size of all the images)
        /// </summary>
        private void OnMouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // With the loupe active and the cursor over the image, the system cursor stays hidden
            // because the loupe replaces it. Releasing capture and clearing `_lastDragPoint` ends
            // any drag started in `OnMouseLeftButtonDown`.
            if (_inViewbox && _enableLoupeTool)
            {
                scrollviewer.Cursor = Cursors.None;
            }
            else
            {
                scrollviewer.Cursor = Cursors.Arrow;
            }
            scrollviewer.ReleaseMouseCapture();
            _lastDragPoint = null;
        }

        /// <summary>
        /// After applying zoom level, the scroll viewer's offset is redetermined according to the 
        /// point its center pointing before the zoom level is changed.
        /// </summary>
        private void OnScrollViewerScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Only extent changes, which happen when the scale changes, are corrected here; plain
            // scrolling passes through untouched.
            if (e.ExtentHeightChange != 0 || e.ExtentWidthChange != 0)
            {
                Point? targetBefore = null;
                Point? targetNow = null;

                // A cursor anchor takes priority and is consumed once by being reset to null,
                // while the center anchor persists across zooms.
                if (!_lastMousePositionOnTarget.HasValue)
                {
                    if (_lastCenterPositionOnTarget.HasValue)
                    {
                        Point centerOfViewport = new Point(scrollviewer.ViewportWidth / 2,
                            scrollviewer.ViewportHeight / 2);
                        Point centerOfTargetNow =
                            scrollviewer.TranslatePoint(centerOfViewport, imagegrid);

                        targetBefore = _lastCenterPositionOnTarget;
                        targetNow = centerOfTargetNow;
                    }
                }
                else
                {
                    targetBefore = _lastMousePositionOnTarget;
                    targetNow = Mouse.GetPosition(imagegrid);

                    _lastMousePositionOnTarget = null;
                }

                if (targetBefore.HasValue)
                {
                    double dXInTargetPixels = targetNow.Value.X - targetBefore.Value.X;
                    double dYInTargetPixels = targetNow.Value.Y - targetBefore.Value.Y;

                    // The ratio converts grid units into scroll-extent units. If the anchor
                    // drifted 10 grid px while the extent is 2000 for a 1000-wide grid, the ratio
                    // is 2 and the offset drops by 20, bringing the anchor back under the same
                    // screen point.
                    double multiplicatorX = e.ExtentWidth / imagegrid.ActualWidth;
                    double multiplicatorY = e.ExtentHeight / imagegrid.ActualHeight;

                    double newOffsetX = scrollviewer.HorizontalOffset - dXInTargetPixels * multiplicatorX;
                    double newOffsetY = scrollviewer.VerticalOffset - dYInTargetPixels * multiplicatorY;

                    // A grid with no size makes the ratio NaN, and scrolling to NaN is skipped.
                    if (double.IsNaN(newOffsetX) || double.IsNaN(newOffsetY))
                    {
                        return;
                    }

                    scrollviewer.ScrollToHorizontalOffset(newOffsetX);
                    scrollviewer.ScrollToVerticalOffset(newOffsetY);
                }
            }
        }

        #endregion

        #region Stretch To Fit (Resize to windowsize)

        private void ApplyScaleFactor(double scaleX, double scaleY)
        {
            try
            {
                // A zero-sized viewbox makes the division in the callers infinite, and such
                // factors are ignored.
                if (double.IsInfinity(scaleX) || double.IsInfinity(scaleY))
                {
                    return;
                }

                //select the minimum scaleValue to apply
                double scaleVal = (scaleX < scaleY) ? scaleX : scaleY;

                ZoomLevel = scaleVal;
                scaleTransform.ScaleX = scaleVal;
                scaleTransform.ScaleY = scaleVal;

                Point viewerCenter = new Point(scrollviewer.ViewportWidth / 2, scrollviewer.ViewportHeight / 2);
                _lastCenterPositionOnTarget = scrollviewer.TranslatePoint(viewerCenter, imagegrid);
            }
            catch (Exception)
            {
                //when size of a window changed, delayed event can occur 
                //because dispatchTimer works at differnt thread, we can't control it.
                //although this exception occurred as safeHandle has closed, it doesn't affact anything.
            }
        }

        private void StretchToFit(Size newSize)
        {
            // new size is passed from SizeChanged() method
            try
            {
                // Fits against the new outer size reported by the size-changed event rather than
                // the viewport dimensions.
                double scaleX = newSize.Width / viewbox.ActualWidth;
                double scaleY = newSize.Height / viewbox.ActualHeight;

                ApplyScaleFactor(scaleX, scaleY);
            }
            catch (Exception)
            {
                //when size of a window changed, delayed event can occur 
                //because dispatchTimer works at differnt thread, we can't control it.
                //although this exception occured as safeHandle has closed, it doesn't affact anything.
            }
        }

        private void StretchToFit()
        {
            try
            {
                // Before both elements are loaded their sizes are not yet meaningful, so fitting
                // is skipped.
                if (!scrollviewer.IsLoaded || !viewbox.IsLoaded)
                {
                    return;
                }

                // Fits against the viewport, which excludes any visible scrollbars.
                double scaleX = scrollviewer.ViewportWidth / viewbox.ActualWidth;
                double scaleY = scrollviewer.ViewportHeight / viewbox.ActualHeight;
                ApplyScaleFactor(scaleX, scaleY);
            }
            catch (Exception)
            {
                //when size of a window changed, delayed event can occur 
                //because dispatchTimer works at differnt thread, we can't control it.
                //although this exception occurred as safeHandle has closed, it doesn't affact anything.
            }
        }

        /// <summary>
        /// Event which notified when a size of a window get changed
        /// </summary>
        private void scrollViewer_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (_stretchToFitEnabled)
            {
                StretchToFit(e.NewSize);
            }

            try
            {
                // While the logo is shown it is always fitted to the window, even with
                // stretch-to-fit off; with stretch-to-fit on, both calls run.
                if (ShowingLogo)
                {
                    StretchToFit(e.NewSize);
                }
            }
            catch (Exception ex)
            {
                log.Error($"{_serialNumber}There was a problem auto fitting background image.", ex);
            }
        }
        #endregion

        /// <summary>
        /// The minimum check runs last, so if `min` were greater than `max`, `min` would win.
        /// </summary>
        private static T Clamp<T>(T value, T min, T max) where T : System.IComparable<T>
        {
            T result = value;
            if (value.CompareTo(max) > 0)
                result = max;
            if (value.CompareTo(min) < 0)
                result = min;
            return result;
        }

        private void MoveCrossHair()
        {
            //line should not spill outside the viewbox to be a cross
            double maxWidth = viewbox.ActualWidth - 1; // margin is 1px
            double maxHeight = viewbox.ActualHeight - 1; // margin is 1px
            double midWidth = viewbox.ActualWidth / 2;
            double midHeight = viewbox.ActualHeight / 2;

            //Limit line length to viewbox size
            //NOTE: WPF DRAWING MUST BE > 20px/viewport dimension for this crosshair to work correctly.
            double horizontalLength = Math.Max((viewbox.ActualWidth * _crosshairLineLength) / 100f, 10);
            double verticalLength = Math.Max((viewbox.ActualHeight * _crosshairLineLength) / 100f, 10);

            // At 100% the lines span the full viewbox and ignore the offsets along their own axis.
            if (_crosshairLineLength == 100)
            {
                _horizontal.X1 = 0;
                _horizontal.X2 = maxWidth;
                _vertical.Y1 = 0;
                _vertical.Y2 = maxHeight;
            }
            else
            {
                _horizontal.X1 = Clamp((midWidth - horizontalLength / 2) + _crosshairOffsetX, 0, maxWidth);
                _horizontal.X2 = Clamp((midWidth + horizontalLength / 2) + _crosshairOffsetX, 0, maxWidth);
                _vertical.Y1 = Clamp((midHeight - verticalLength / 2) + _crosshairOffsetY, 0, maxHeight);
                _vertical.Y2 = Clamp((midHeight + verticalLength / 2) + _crosshairOffsetY, 0, maxHeight);
            }

            // Horizontal and vertical will always have static lengths
            _horizontal.Y1 = Clamp(midHeight + _crosshairOffsetY, 0, maxHeight);
            _horizontal.Y2 = Clamp(midHeight + _crosshairOffsetY, 0, maxHeight);
            _vertical.X1 = Clamp(midWidth + _crosshairOffsetX, 0, maxWidth);
            _vertical.X2 = Clamp(midWidth + _crosshairOffsetX, 0, maxWidth);

        }

        private void viewbox_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Crosshair geometry depends on the viewbox size, so it is recomputed on every resize
            // before any refit.
            MoveCrossHair();
            if (_stretchToFitEnabled)
            {
                StretchToFit();
            }
        }

        private void viewbox_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LoupeRectangle.Visibility = Visibility.Collapsed;

            //this line is added just for when we are leaving and it shouldn't update the cursor
            //the reason we make the cursor visible on the mouse is that 
            //if we are leaving the viewbox and the cursor is Cursor.None
            //it remains cursor none unless we make it visible by pressing left button of mouse on image
            //and make it hidden again by releasing left button of mouse on image
            if (e.LeftButton != MouseButtonState.Pressed)
            {
                scrollviewer.Cursor = Cursors.Arrow;
            }
            
            // `_inViewbox` tells `OnMouseLeftButtonUp` whether to hide the cursor for the loupe.
            _inViewbox = false;
        }

        private void viewbox_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // When the loupe is enabled it replaces the system cursor while over the image.
            LoupeRectangle.Visibility = _enableLoupeTool ? Visibility.Visible : Visibility.Hidden;

            if (_enableLoupeTool)
            {
                scrollviewer.Cursor = Cursors.None;
            }
            _inViewbox = true;
        }

        private void viewbox_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (_enableLoupeTool)
            {
                Point mousePos = e.GetPosition(viewbox);
                // The brush viewbox is a square of `ActualWidth * _loupeAspectRatio` centered on
                // the cursor. With a 100-wide rectangle, a ratio of 0.5 and the cursor at
                // (200,120), it is Rect(175,95,50,50), and the rectangle is moved to left 150, top
                // 70 so it too centers on the cursor.
                double loupeSize = LoupeRectangle.ActualWidth * _loupeAspectRatio;
                double offset = loupeSize / 2.0;
                Rect loupeViewBox = new Rect((mousePos.X - offset),
                    (mousePos.Y - offset),
                    loupeSize,
                    loupeSize);
                LoupeBrush.Viewbox = loupeViewBox;
                LoupeRectangle.SetValue(Canvas.LeftProperty, (mousePos.X - LoupeRectangle.ActualWidth / 2));
                LoupeRectangle.SetValue(Canvas.TopProperty, (mousePos.Y - LoupeRectangle.ActualHeight / 2));
            }
        }

        #region Shading Correction
        private void CreateShadingWindow()
        {
            _shadingControl = new ShadingControl();
            // The shading window reuses the connected camera. `_devInfo` must already be set
            // because the title reads its serial number.
            _shadingControl.Connect(_camera);

            // Start and Stop requests from the shading window change streaming only when the
            // current state differs, so repeated requests are harmless no-ops.
            _shadingControl.Start += (s, e) =>
            {
                if(!_imageDrawingControl.IsStreaming())
                {
                    _imageDrawingControl.doStart();
                }
            };

            _shadingControl.Stop += (s, e) =>
            {
                if (_imageDrawingControl.IsStreaming())
                {
                    _imageDrawingControl.doStop();
                }

                
            };

            // setup window
            _shadingControl.Title = $"Shading Correction Calibration (SN: {_devInfo.DeviceSerialNumber})";
            // The window has a fixed size of 450×500 and can only be minimized. Its `Closing`
            // handler and the dispatcher shutdown hook are attached here, once per created window.
            _shadingControl.ResizeMode = ResizeMode.CanMinimize;
            _shadingControl.Height = 500;
            _shadingControl.Width = 450;
            _shadingControl.Closing += ShadingWindow_Closing;
            _shadingControl.Dispatcher.ShutdownStarted += Dispatcher_ShutdownStarted;
        }

        public bool GetShadingAvailability()
        {
            return ShadingCorrectionAvailable;
        }

        #endregion

        private void CreateColorCorrectionWindow()
        {
            // The color correction window is built from the current CCM settings, the camera,
            // availability and enable state. Closing and apply events are routed back to
            // `OnCCMClosed` and `CCMApplyClicked`.
            _ccmControl = new ColorCorrectionControl(_ccmSettings, _camera, ColorCorrectionAvailable, EnableCCM);
            _ccmControl.Closed += OnCCMClosed;
            _ccmControl.NotifyCCMAppliedEvent += CCMApplyClicked;
        }
    }
}
