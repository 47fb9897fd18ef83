using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Security;
using System.Security.AccessControl;
using System.Security.Permissions;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using System.Windows.Shapes;
using System.Windows.Threading;
using log4net;
using Microsoft.Win32;
using OpenTK;
using OpenTK.Graphics.OpenGL;
using SpinnakerNET.GenApi;
using SpinnakerNET;
using Visibility = System.Windows.Visibility;

namespace SpinnakerNET.GUI.WPFControls
{
    /// <summary>
    /// Interaction logic for the Spinnaker DirectX drawing window.
    /// </summary>
    internal partial class DXImageDrawingWindow : UserControl, IDrawingControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Constructor for the <c>class</c>
        /// </summary>
        /// <param name="imageDrawingControl">Parent control of class</param>
        public DXImageDrawingWindow(ImageDrawingControl imageDrawingControl = null)
        {
            InitializeComponent();
            this.DataContext = this;

            _rawImageReadyEvent = new AutoResetEvent(false);
            _snapReady = new AutoResetEvent(false);

            if (imageDrawingControl != null)
            {
                this._imageDrawingControl = imageDrawingControl;
            }

            LoadLogo();

            if (_settings == null)
            {
                _settings = PersistentSettings.Instance;
                ApplySettings(_settings);
            }
            PreCreateInferenceLabel();

            this.m_dp_contextmenu_save_raw.IsChecked = !_settings.ImageDrawingWindowPersistentSettings.SaveImageAsDisplayed;
            this.m_dp_contextmenu_save_display.IsChecked = _settings.ImageDrawingWindowPersistentSettings.SaveImageAsDisplayed;

            _saveImageDialog = new System.Windows.Forms.SaveFileDialog();
            _saveImageDialog.Filter = string.Format("Bitmap files (*.bmp)|*.bmp|Portable Pixelmap (*.ppm)|*.ppm|Portable Greymap (*.pgm)" +
                                           "|*.pgm|JPEG files (*.jpg;*.jpeg)|*.jpg;*.jpeg|Tagged Image File Format (*.tiff)|*.tiff" +
                                           "|Portable Network Graphics (*.png)|*.png|Raw format (*.raw)|*.raw|All files (*.*)|*.*");
            _save3DDataDialog = new System.Windows.Forms.SaveFileDialog();
            _save3DDataDialog.Filter = string.Format("Polygon files (*.ply)|*.ply|All files (*.*)|*.*"); 

            // Setup the zoom and scrollviewer behavior
            scrollviewer.ScrollChanged += OnScrollViewerScrollChanged;
            scrollviewer.MouseLeftButtonUp += OnMouseLeftButtonUp;
            scrollviewer.PreviewMouseLeftButtonUp += OnMouseLeftButtonUp;
            scrollviewer.PreviewMouseWheel += OnPreviewMouseWheel;
            scrollviewer.SizeChanged += scrollViewer_SizeChanged;
            scrollviewer.PreviewMouseLeftButtonDown += OnMouseLeftButtonDown;
            scrollviewer.MouseMove += OnMouseMove;

            m_dp_contextmenu_save.IsEnabled = false;
            m_dp_contextmenu_crosshair.IsEnabled = true;
            m_dp_contextmenu_draw.IsEnabled = true;
            m_dp_contextmenu_stretch.IsEnabled = true;
            m_dp_contextmenu_rotation.IsEnabled = true;

            // Setup the loupe
            viewbox.SizeChanged += viewbox_SizeChanged;
            viewbox.MouseMove += viewbox_MouseMove;
            viewbox.MouseEnter += viewbox_MouseEnter;
            viewbox.MouseLeave += viewbox_MouseLeave;
            LoupeRectangle.Visibility = Visibility.Hidden;

            // Setup the crosshair: its two lines over the image, placed by MoveCrossHair
            foreach (Line line in new[] { _horizontal, _vertical })
            {
                line.SetBinding(Shape.StrokeProperty, nameof(CrosshairColorBrush));
                line.SetBinding(Shape.StrokeThicknessProperty, nameof(CrosshairStrokeThickness));
                crosshairCanvas.Children.Add(line);
            }

            // Just in case stretch-to-fit is disabled, hard code rotation angle to 0.
            rotateTransform.Angle = 0.0;
            /// Setup the image rendering scaling modes to be low quality for better performance
            ApplyBitmapScalingMode(BitmapScalingMode.NearestNeighbor);
            RenderOptions.SetBitmapScalingMode(viewbox, BitmapScalingMode.LowQuality);
            RenderOptions.SetBitmapScalingMode(imagegrid, BitmapScalingMode.LowQuality);
            /// Setup the image rendering to use the aliased edge mode
            ApplyEdgeModeToAllImages(EdgeMode.Aliased);
            RenderOptions.SetEdgeMode(viewbox, EdgeMode.Aliased);
            RenderOptions.SetEdgeMode(imagegrid, EdgeMode.Unspecified);
            this.VisualBitmapScalingMode = BitmapScalingMode.LowQuality;

            // Initialize variables
            _limitConvertedFPS = false;
            _imageScalingMutex = new Mutex();
            _pixelValueMutex = new Mutex();
            _outputRawImageMutex = new Mutex();
            _outputConvertedImageMutex = new Mutex();
            _imageDisplayCancelToken = new CancellationTokenSource();
            _preCreateImageGridChildrenCount = imagegrid.Children.Count;

            // GL control initialization
            _glControl = new OpenTK.GLControl(new OpenTK.Graphics.GraphicsMode(new OpenTK.Graphics.ColorFormat(32),
                                                                                24, 0, 4));
            _glControl.Dock = System.Windows.Forms.DockStyle.Fill;
            _glControl.KeyDown += new System.Windows.Forms.KeyEventHandler(GLControl_KeyDown);
            _glControl.MouseWheel += new System.Windows.Forms.MouseEventHandler(GLControl_MouseWheel);
            _glControl.MouseDown += new System.Windows.Forms.MouseEventHandler(GLControl_MouseDown);
            _glControl.MouseMove += new System.Windows.Forms.MouseEventHandler(GLControl_MouseMove);
            _glControl.MouseUp += new System.Windows.Forms.MouseEventHandler(GLControl_MouseUp);
            windowsFormsHost.Child = _glControl;
            _glControl.Load += GLControl_Load;
            _glControl.Paint += GLControl_Paint;
            _glControl.Resize += GLControl_Resize;

            // Disable the CCM
            _enableCCM = false;
            _ccmSettings = new CCMSettings();

            // Create new image list
            Images = new System.Collections.ObjectModel.ObservableCollection<DXImageDrawingWindow.ImageItem>();

            // Create first ImageItem
            ImageItem firstImage = new ImageItem();
            firstImage.PropertyChanged += Image_PropertyChanged;
            Images.Add(firstImage);

            // Register the CompositionTarget.Rendering event handler
            CompositionTarget.Rendering += OnRendering;
        }
        /// <summary>
        /// Destructor for the <c>class</c>
        /// </summary>
        ~DXImageDrawingWindow()
        {
            CleanupResources();
        }
        /// <summary>
        /// Method that handles the rendering of the converted image into the canvas
        /// </summary>
        private void OnRendering(object sender, EventArgs e)
        {
            if (!_enableDrawingImage)
                return;
            
            // The worker sets the flag to 1 only after a frame has been converted; this atomic
            // swap back to 0 lets exactly one render pass consume each frame, so front and back
            // buffers are swapped once per converted frame and never twice.
            if (Interlocked.CompareExchange(ref _frameReadyFlag, 0, 1) == 1)
            {
                try
                {
                    // Front and back are swapped as a pair for both the bitmap and the converted
                    // image, so the pixel-value lookup on the front converted image always matches
                    // what is on screen.
                    for (int listIndex = 0; listIndex < Images.Count; listIndex++)
                    {
                        var tmp = Images[listIndex].RenderedBitmapFront;
                        Images[listIndex].RenderedBitmapFront = Images[listIndex].RenderedBitmapBack;
                        Images[listIndex].RenderedBitmapBack = tmp;

                        var convertedImageTmp = Images[listIndex].NextConvertedImageFront;
                        Images[listIndex].NextConvertedImageFront = Images[listIndex].NextConvertedImageBack;
                        Images[listIndex].NextConvertedImageBack = convertedImageTmp;

                        Images[listIndex].RenderedBitmapFront.Lock();
                        // The dirty rectangle covers the whole bitmap, so WPF re-uploads every
                        // pixel each frame; the height is read from the back bitmap, which is only
                        // correct while both buffers share one size.
                        Images[listIndex].RenderedBitmapFront.AddDirtyRect(new Int32Rect(0, 0, Images[listIndex].RenderedBitmapFront.PixelWidth, Images[listIndex].RenderedBitmapBack.PixelHeight));
                        Images[listIndex].RenderedBitmapFront.Unlock();

                        // ImageSource is reassigned only when the reference actually differs,
                        // which avoids raising a property change on every frame once the front
                        // bitmap is already bound.
                        if (Images[listIndex].ImageSource != Images[listIndex].RenderedBitmapFront)
                        {
                            Images[listIndex].ImageSource = Images[listIndex].RenderedBitmapFront;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors are reported only while the worker is alive, so failures during
                    // shutdown do not show the logo or raise an error text.
                    if (_keepAlive)
                    {
                        log.Warn($"{this._serialNumber}Updating image failed.", ex);
                        string errorText = $"Unable to update image due to the following error:\n{ex.Message}";
                        this.OnUpdateErrorText.Invoke(errorText);
                        DisplayLogo();
                    }
                }

                //Change the image size to fit when the image size changed
                if (_imageSizeChanged || _imageCounter == 0)
                {
                    if (_stretchToFitEnabled)
                    {
                        StretchToFit();
                    }
                }

                if (_imageCounter == 0 && !_stretchToFitEnabled)
                {
                    ZoomToStartingZoomLevel();
                }

                _imageSizeChanged = false;
                ++_imageCounter;
                _displayedFrameRate?.UpdateFrameRate();

                // Signal that rendering is complete
                _frameReadyEvent.Set();
            }
        }
        /// <summary>
        /// Cleanup managed and unmanaged resources
        /// </summary>
        private void CleanupResources()
        {
            // Teardown order matters: raw images first, then the converted buffers under their
            // mutex, then the point cloud, and the camera last, because the camera owns native
            // resources for the processor.
            disposeRawImage(-1, 1);

            // Clean up the image that was sent to OnDisplay before the next image was acquired
            if (_outputRawImageList != null)
            {
                try
                {
                    _outputRawImageList.Release();
                    _outputRawImageList = null;
                }
                catch (Exception)
                {
                    // Do Nothing
                }
            }

            // Clean up the next converted images before releasing the camera and image processor
            try
            {
                // The converted-image mutex is held while disposing, so the pixel-value lookup
                // cannot read a buffer that is being freed.
                _outputConvertedImageMutex.WaitOne();
                if (_images != null)
                {
                    // Clean up the front conversion buffers
                    foreach (var item in _images)
                    {
                        if ((item != null) && (item.NextConvertedImageFront != null))
                        {
                            item.NextConvertedImageFront.Dispose();
                            item.NextConvertedImageFront = null;
                        }
                        if ((item != null) && (item.NextConvertedImageBack != null))
                        {
                            item.NextConvertedImageBack.Dispose();
                            item.NextConvertedImageBack = null;
                        }
                    }
                }
            }
            finally
            {
                _outputConvertedImageMutex.ReleaseMutex();
            }

            // Clean up the point cloud. This will clean up the native resources
            if (_pointCloud != null)
            {
                _pointCloud.Dispose();
                _pointCloud = null;
            }

            // Clean up the camera (this will clean up the native resources for the processor as well)
            _camera = null;
            _nodeMap = null;

            // Perform garbage collection on all destroyed objects
            GC.Collect();
        }

        /// <summary>
        /// Initializes the converted RenderBitmaps. This MUST be done on the main thread.
        /// </summary>
        /// <param name="width">Width in pixels of the image buffer.</param>
        /// <param name="height">Height in pixels of the image buffer.</param>
        /// <param name="pixelFormat">Pixel format of the image buffer.</param>
        [SecurityPermission(SecurityAction.Demand, UnmanagedCode = true)]
        private void InitializeRenderBitmap(int index, int width, int height, int offsetX, int offsetY, System.Windows.Media.PixelFormat pixelFormat)
        {
            try
            {
                // Buffers are replaced under the converted-image mutex so readers of
                // NextConvertedImageFront never see a half-initialised buffer; a failure is logged
                // and leaves the previous buffers in place.
                _outputConvertedImageMutex.WaitOne();

                _images[index].InitBuffers(width, height, offsetX, offsetY, pixelFormat);
            }
            catch (Exception ex)
            {
                log.Error($"{_serialNumber}Problem initializing Render Bitmaps {width}x{height} {pixelFormat}: {ex.Message}", ex);
            }
            finally
            {
                _outputConvertedImageMutex.ReleaseMutex();
                GC.Collect();
            }
        }
        /// <summary>
        /// Converts the source image into the image specified for conversion of pixel formats.
        /// </summary>
        /// <param name="srcImage">Source image to be converted</param>
        private unsafe void ConvertImage(IManagedImage srcImage, IManagedImage nextConvertedImage, int imageIndex, bool convertCacheImage = false)
        {
            var sourceImage1 = srcImage;

            // Disparity processing needs the Mono8 image captured alongside the Coord3D_C16
            // payload. When no Mono8 image is in the list, the raw disparity image is passed
            // through unchanged.
            if (CurrentDisparityProcessingMethod != DisparityProcessingMethod.NONE && srcImage.ImagePayloadType == ImagePayloadType.IMAGE_PAYLOAD_TYPE_DISPARITY_SENSOR1)
            {
                // Get the original image (8bit GS) used to create the disparity.
                IManagedImage originalImageToUse;

                // A cached-image conversion reads the list already handed to output, because
                // _rawImageList is cleared once the worker has finished a frame.
                if (convertCacheImage)
                {
                    originalImageToUse = _outputRawImageList.GetByPayloadType(ImagePayloadType.IMAGE_PAYLOAD_TYPE_RECTIFIED_SENSOR1);
                }
                else
                {
                    originalImageToUse = _rawImageList.GetByPayloadType(ImagePayloadType.IMAGE_PAYLOAD_TYPE_RECTIFIED_SENSOR1);
                }

                if (originalImageToUse != null)
                {
                    sourceImage1 = ManagedImageUtilityStereo.ProcessDisparity(
                        srcImage,
                        originalImageToUse,
                        CurrentDisparityProcessingMethod, _stereoCameraParameters);
                }
            }

            if (GetEnableHeatmap(imageIndex))
            {
                HeatmapSettings heatmapsettings = GetHeatmapSettings(imageIndex);

                IManagedImage heatmap;

                // The heatmap is built from 8-bit or 16-bit mono directly; any other format is
                // first converted to Mono8. Every path ends in a BGRa8 write into
                // nextConvertedImage, and every temporary image is disposed.
                if (sourceImage1.PixelFormat == PixelFormatEnums.Mono8)
                {
                    heatmap = CreateHeatmap(heatmapsettings, sourceImage1);
                }
                else if (sourceImage1.PixelFormat == PixelFormatEnums.Mono16)
                {
                    // A depth heatmap is drawn only for stereo disparity data. Calibration
                    // parameters are re-read for each frame; if the read fails the error is logged
                    // and the previously cached parameters are used.
                    if (GetEnableDepthMap(imageIndex) && sourceImage1.ImagePayloadType == ImagePayloadType.IMAGE_PAYLOAD_TYPE_DISPARITY_SENSOR1)
                    {
                        /// We need to get the st. to mm scaling by calling the GetCameraCalibrationParams() function
                        /// Query the scaling parameters from the Camera FW
                        if (!GetCameraCalibrationParams(_nodeMap))
                        {
                            log.Error("Failed to read the camera parameters from the camera");
                        }

                        ushort invalidValue = (ushort)_stereoCameraParameters.invalidDataValue;
                        float camMinDepthInmm, camMaxDepthInmm;
                        // The depth image is kept in _depthImage so that the mouse-over depth
                        // readout uses the same frame that was drawn.
                        IManagedImage previousDepthImage = _depthImage;
                        _depthImage = ManagedImageUtilityStereo.CreateDepthImage(sourceImage1, _stereoCameraParameters,
                            invalidValue, &camMinDepthInmm, &camMaxDepthInmm);
                        if (previousDepthImage != null && !ReferenceEquals(previousDepthImage, _depthImage))
                        {
                            previousDepthImage.Dispose();
                        }

                        IManagedImage depthHeatmap = CreateHeatmap(heatmapsettings, _depthImage);
                        var convertedHeatmap = _processor.Convert(depthHeatmap, PixelFormatEnums.RGB8);
                        heatmap = convertedHeatmap;
                        depthHeatmap.Dispose();
                        depthHeatmap = null;
                    }
                    else
                    {
                        IManagedImage conversionHeatmap = CreateHeatmap(heatmapsettings, sourceImage1);
                        var convertedHeatmap = _processor.Convert(conversionHeatmap, PixelFormatEnums.RGB8);
                        heatmap = convertedHeatmap;
                        conversionHeatmap.Dispose();
                        conversionHeatmap = null;
                    }
                }
                else
                {
                    var tempImage = _processor.Convert(sourceImage1, PixelFormatEnums.Mono8);
                    heatmap = CreateHeatmap(heatmapsettings, tempImage);
                    tempImage.Dispose();
                    tempImage = null; /// re-create a heatmap after converting the pixel format to Mono8
                }
                _processor.Convert(heatmap, nextConvertedImage, PixelFormatEnums.BGRa8);
                heatmap.Dispose();
                heatmap = null;
            }
            else
            {
                if (EnableCCM)
                {
                    // Colour correction works on a BGRa8 temporary and writes into
                    // nextConvertedImage, so the output format matches the non-CCM path.
                    var tempImage = _processor.Convert(sourceImage1, PixelFormatEnums.BGRa8);
                    var src = tempImage;
                    var dst = nextConvertedImage;

                    ManagedImageUtilityCCM.CreateColorCorrected(src, dst, _ccmSettings);
                    tempImage.Dispose();
                    tempImage = null;
                }
                else
                {
                    /// Perform Conversion
                    _processor.Convert(sourceImage1, nextConvertedImage, PixelFormatEnums.BGRa8);
                }

            }

            if (!ReferenceEquals(sourceImage1, srcImage))
            {
                sourceImage1.Dispose();
            }
        }

        private HeatmapSettings GetHeatmapSettings(int imageIndex)
        {
            HeatmapSettings heatmapsettings = new HeatmapSettings(false, 
                HeatmapColor.HEATMAP_BLUE, 
                HeatmapColor.HEATMAP_RED, 
                0, 
                100, 
                0);

            // When all images are shown, the image name is found by matching its index in
            // _multiImageNames; with no match, or no stored setting, this returns null rather than
            // the defaults built above.
            string desiredImageName = _selectedImageIndex == _allImagesIndex ? _multiImageNames.FirstOrDefault(pair => (int)pair.Value == imageIndex).Key : _selectedImageName;
            ImageDisplaySetting displaySetting;

            if (desiredImageName != null && LoadDisplaySetting(desiredImageName, out displaySetting))
            {
                heatmapsettings = displaySetting.heatmapSetting;
            }
            else
            {
                return null;
            }

            return heatmapsettings;
        }

        private IManagedImage CreateHeatmap(HeatmapSettings heatmapSettings, IManagedImage sourceImage)
        {
            IManagedImage result;
            ManagedImage heatmap = new ManagedImage();
            float pixelFloorInAbsoluteValue = 0;
            float pixelCeilingInAbsoluteValue = 0;

            if (sourceImage.BitsPerPixel == 8)
            {
                // Percentages are scaled to the full pixel range, for example a 50% ceiling is
                // 127.5 for 8-bit data and 32767.5 for 16-bit data.
                pixelFloorInAbsoluteValue = (float)heatmapSettings.PixelFloorPercent * (float)255.0 / 100;
                pixelCeilingInAbsoluteValue = (float)heatmapSettings.PixelCeilingPercent * (float)255.0 / 100;
            }
            else
            {
                pixelFloorInAbsoluteValue = (float)heatmapSettings.PixelFloorPercent * (float)65535.0 / 100;
                pixelCeilingInAbsoluteValue = (float)heatmapSettings.PixelCeilingPercent * (float)65535.0 / 100;
            }

            result = ManagedImageUtilityHeatmap.CreateHeatmap(sourceImage, 
                pixelFloorInAbsoluteValue, 
                pixelCeilingInAbsoluteValue, 
                heatmapSettings.LowerColorEnum, 
                heatmapSettings.UpperColorEnum,
                true, heatmapSettings.InvalidValue);

            return result;
        }

        /// <summary>
        /// Resizes the images collection when number of images changes.
        /// </summary>
        private void ResizeImagesCollection(int expectedImageListSize)
        {
            if (Images.Count != expectedImageListSize)
            {
                if (Images.Count > expectedImageListSize)
                {
                    int removeCount = Images.Count - expectedImageListSize;
                    // Items are removed from the end, so the indices of the surviving items stay
                    // aligned with image indices.
                    for (int i = 0; i < removeCount; i++)
                    {
                        Images.RemoveAt(Images.Count - 1);
                    }
                }
                else if (Images.Count < expectedImageListSize)
                {
                    int addCount = expectedImageListSize - Images.Count;
                    for (int i = 0; i < addCount; i++)
                    {
                        var newImage = new ImageItem();
                        newImage.PropertyChanged += Image_PropertyChanged;
                        Images.Add(newImage);
                    }
                }
                // Observers are notified only when the item count actually changes.
                NotifyPropertyChanged("ImageLabels");
            }

            if (DrawImageEnable == false)
            {
                DisplayLogo();
                StretchToFit();
            }
        }
        /// <summary>
        /// Calculates the current images pixel value in RGB format as a string.
        /// </summary>
        /// <param name="scaledPoint">The pixel position in the image.</param>
        /// <param name="imageItem">The image to use.</param>
        /// <returns>A string containing the pixel value</returns>
        [HandleProcessCorruptedStateExceptions]
        private unsafe string CalculateCurrentImagePixelValue(System.Windows.Point scaledPoint, ImageItem imageItem)
        {
            string pixelValue = "(RGB: N/A, N/A, N/A)";

            bool lockTaken = false;
            try
            {
                if ((imageItem.NextConvertedImageFront != null) &&
                    !imageItem.NextConvertedImageFront.IsIncomplete)
                {
                    // The mutex is taken only after the null and incomplete checks, and the
                    // lockTaken flag ensures it is released only when it was acquired.
                    _outputConvertedImageMutex.WaitOne();
                    lockTaken = true;
                    /// Calculate the pixel index into the image buffer
                    int pixelIndex = (int)Math.Floor(scaledPoint.Y) * (int)imageItem.NextConvertedImageFront.Stride +
                        ((int)Math.Floor(scaledPoint.X) * ((int)imageItem.NextConvertedImageFront.BitsPerPixel / 8));
                    byte colorDataR = imageItem.NextConvertedImageFront.NativeData[pixelIndex + 2];
                    byte colorDataG = imageItem.NextConvertedImageFront.NativeData[pixelIndex + 1];
                    byte colorDataB = imageItem.NextConvertedImageFront.NativeData[pixelIndex];

                    pixelValue = string.Format("(RGB: {0,2:000},{1,2:000},{2,2:000})", colorDataR, colorDataG, colorDataB);
                }
            }
            catch (Exception ex)
            {
                if (_keepAlive)
                {
                    log.Error($"Error calculating current image pixel value: {ex}");
                }
            }
            finally
            {
                if (lockTaken)
                {
                    _outputConvertedImageMutex.ReleaseMutex();
                }
            }
            return pixelValue;
        }
        /// <summary>
        /// Calculates the current images depth value as a string.
        /// </summary>
        /// <param name="scaledPoint">The pixel position in the image.</param>
        /// <param name="imageItem">The image to use.</param>
        /// <returns>A string containing the depth value</returns>
        [HandleProcessCorruptedStateExceptions]
        private unsafe string CalculateCurrentImageDepthValue(System.Windows.Point scaledPoint, ImageItem imageItem)
        {
            string depthValue = "(N/A)";
            try
            {
                if ((_depthImage != null) &&
                !_depthImage.IsIncomplete)
                {
                    // Only the first BitsPerPixel/8 bytes are filled, and the rest of the 4-byte
                    // buffer stays zero, so ToInt32 on a 2-byte pixel reads the unsigned 16-bit
                    // value.
                    uint depthDepth = _depthImage.BitsPerPixel / 8;

                    /// Calculate the pixel index into the image buffer
                    int pixelIndex = (int)Math.Floor(scaledPoint.Y) * (int)_depthImage.Stride +
                        ((int)Math.Floor(scaledPoint.X) * (int)depthDepth);

                    byte[] depthByteData = new byte[4]; /// currently support Float, Int32 and uint16

                    /// Get the depth Byte Data
                    for (int i = 0; i < depthDepth; i++)
                    {
                        depthByteData[i] = _depthImage.NativeData[pixelIndex + i];
                    }
                    double tempDepthValue = double.NaN;

                    /// Stereo Depth is int32
                    if (imageItem.ImageTag.ImageType == ImagePayloadType.IMAGE_PAYLOAD_TYPE_DISPARITY_SENSOR1)
                    {
                        int pixelStereo = BitConverter.ToInt32(depthByteData, 0);
                        /// Upper and Lower bounds check to see if we are in the invalid data range or not

                        if (pixelStereo > (_stereoCameraParameters.invalidDataValue + MouseHoldTime) ||
                            pixelStereo < (_stereoCameraParameters.invalidDataValue - MouseHoldTime))
                        {
                            // For example, 2500 becomes 2.500 m; values above 5 m are shown with
                            // two decimals.
                            tempDepthValue = pixelStereo / 1000.0; // Convert from st to meters

                            // Adjust the precision {double} to 2 digits if value is greater than 5m. Else, provide 3 digits of precision.
                            if (tempDepthValue > 5)
                            {
                                depthValue = string.Format("{0:F2}", tempDepthValue) + " m";
                            }
                            else
                            {
                                depthValue = string.Format("{0:F3}", tempDepthValue) + " m";
                            }
                        }
                    }
                    else
                    {
                        /// IntSFNC depth is float
                        if (depthDepth == 4)
                        {
                            float pixelFloat = BitConverter.ToSingle(depthByteData, 0);
                            tempDepthValue = pixelFloat / 1000.0; // Convert from um to mm
                        }
                        /// BinoSFNC depth is int16
                        if (depthDepth == 2)
                        {
                            int pixelFloat = BitConverter.ToInt32(depthByteData, 0);
                            // This is integer division, so for example 100 becomes 6 rather than
                            // 6.25 before it is formatted.
                            tempDepthValue = pixelFloat / 16; // Convert from dmm to mm
                        }
                        /// Adjust the precision {double} to 2 digits
                        depthValue = string.Format("{0:F2}", tempDepthValue) + " mm";
                    }
                }

            }
            catch (Exception ex)
            {
                if (_keepAlive)
                {
                    log.Error($"Error calculating current image depth value: {ex}");
                }
            }

            return depthValue;
        }
        /// <summary>
        /// Work proc to convert Spinnaker image to Managed display image.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Work proc event arguments.</param>
        [HandleProcessCorruptedStateExceptions]
        private void ConvertWorkerDoWork(System.Object sender, DoWorkEventArgs e)
        {
            // An existing thread name is kept so that a name set by the pool or an earlier run is
            // not overwritten.
            Thread.CurrentThread.Name = Thread.CurrentThread.Name == null ? "ConvertWorkerThread" : Thread.CurrentThread.Name;

            // Resetting the counter makes the render side refit or re-zoom the first frame of this
            // run.
            _imageCounter = 0;


            double lastProcessedTime = _processedFrameRate.GetElapsedTimeInMilliseconds();

            while (_keepAlive)
            {
                bool signaled = false;

                /// Wait for a new image to process
                if (_limitConvertedFPS)
                {
                    // In limited mode the worker sleeps until one interval has passed since the
                    // last processed frame; for example, an interval of 100 ms and 40 ms elapsed
                    // gives a 60 ms wait.
                    if ((_processedFrameRate.GetElapsedTimeInMilliseconds() - lastProcessedTime) < _desiredFPSInterval)
                    {
                        double waitTime = (_desiredFPSInterval + lastProcessedTime) - _processedFrameRate.GetElapsedTimeInMilliseconds();
                        lock (_convertWorkerFpsSync)
                        {
                            Monitor.Wait(_convertWorkerFpsSync, (int)waitTime);
                        }
                    }
                    signaled = _rawImageReadyEvent.WaitOne(500);
                    if (!signaled)
                    {
                        log.Debug($"{this._serialNumber}Failed to acquire _rawImageReadyEvent when updating the last processed time");
                        continue;
                    }
                    lastProcessedTime = _processedFrameRate.GetElapsedTimeInMilliseconds();
                }
                else
                {
                    // The 1 ms timeout keeps the loop checking _keepAlive, so shutdown is noticed
                    // promptly.
                    signaled = _rawImageReadyEvent.WaitOne(1);
                    if (!signaled)
                    {
                        continue;
                    }
                }

                if (_pauseDrawing || !_enableConvertImage)
                {
                    // A snap ends the worker even when the frame is skipped, so a snap cannot
                    // leave the loop running.
                    if (_snapping)
                    {
                        _keepAlive = false;
                    }
                    continue;
                }

                bool lockTaken = false;
                try
                {
                    lockTaken = _rawImageMutex.WaitOne(1000);
                    if (!lockTaken)
                    {
                        log.Debug($"{this._serialNumber}Could not acquire Convert _rawImageMutex");
                        continue;
                    }

                    if (_rawImageList == null)
                    {
                        log.Debug($"{this._serialNumber}_rawImage is invalid");
                        continue;
                    }

                    // Wait for frame to be rendered
                    if (System.Threading.Volatile.Read(ref _frameReadyFlag) != 0)
                    {
                        _frameReadyEvent.Wait();
                    }

                    if (Enable2DView)
                    {
                        ConvertAndDisplay2D(false);
                    }
                    else
                    {
                        LoadPointCloudAndDisplay3D(false);
                    }
                    _processedFrameRate.UpdateFrameRate();

                    // Signal to the rendering thread that the next frame is ready
                    if (Enable2DView)
                    {
                        // The flag is raised on the UI thread at render priority, and only while
                        // drawing is enabled; otherwise the event stays set and the next
                        // conversion does not block.
                        this.Dispatcher.Invoke(new Action(() =>
                        {
                            if (DrawImageEnable)
                            {
                                _frameReadyEvent.Reset();
                                Interlocked.Exchange(ref _frameReadyFlag, 1);
                            }
                        }), DispatcherPriority.Render);
                    }

                    // 4. Release the raw image to output
                    try
                    {
                        // The processed list becomes the output list and _rawImageList is cleared,
                        // so each raw list is released exactly once: here when it is replaced, or
                        // in cleanup.
                        _outputRawImageMutex.WaitOne();

                        // Returning here inside try/finally still releases both mutexes.
                        if (!_keepAlive)
                        {
                            return;
                        }

                        if (_outputRawImageList != null)
                        {
                            try
                            {
                                _outputRawImageList.Release();
                                _outputRawImageList = null;
                            }
                            catch (Exception)
                            {
                                // Do Nothing
                            }
                        }
                        _outputRawImageList = _rawImageList;


                        _rawImageList = null;
                    }
                    finally
                    {
                        _outputRawImageMutex.ReleaseMutex();
                    }

                    // 7. Pulse image info update work proc
                    lock (_updateImageInfoSync)
                    {
                        // The pulse wakes the image-info update worker after the output list has
                        // been updated.
                        Monitor.Pulse(_updateImageInfoSync);
                    }

                    /// Clear the Error label.
                    ///
                    this.OnUpdateErrorText.Invoke(String.Empty);

                    // If Histogram Window is open
                    if (HistogramInSession)
                    {
                        /// Uses the cached output image list for image selection.
                        IManagedImage histogramImage = GetBySelectedIndex(_outputRawImageList);

                        if (histogramImage != null)
                        {
                            this.HistogramControl.UpdateCameraImage(histogramImage, _images[0].NextConvertedImageFront.bitmap);
                        }
                        else
                        {
                            log.Warn("Image is null for Histogram");
                        }
                    }
                }
                catch (Exception ex)
                {
                    // After shutdown, an exception ends the loop instead of being logged.
                    if (_keepAlive)
                    {
                        log.Error($"{this._serialNumber}Error in convert worker: {ex}");
                    }
                    else
                    {
                        break;
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        _rawImageMutex.ReleaseMutex();
                    }

                    // A snap processes one frame; clearing _keepAlive here stops the loop after
                    // it.
                    if (_snapping)
                    {
                        _keepAlive = false;
                    }
                }
                /// Clear the Error label.
                this.OnUpdateErrorText.Invoke(String.Empty);

            }
        }

        private IManagedImageProcessor _processor = new ManagedImageProcessor();
        public IManagedImageList _rawImageList = null;
        IManagedImage _depthImage = null;
        IManagedImageList _outputRawImageList = null;
        private Dictionary<string, ImageDisplaySetting> _imageDisplaySettingsList = new Dictionary<string, ImageDisplaySetting>();
        private readonly Mutex _rawImageMutex = new Mutex();
        public Int64 _grabbedImagesDX = 0;
        private List<ImageInfo> _imageInfoList = new List<ImageInfo>();
        private ChunkImageInferenceInfo _rawImageChunkInferenceData = null;
        private bool _lastShowingLogo = true;
        private readonly FrameRateCalculator _receivedFrameRate = new FrameRateCalculator(10);
        private double _cameraLeaderFrameRateDX = 0.0;
        private readonly FrameRateCalculator _displayedFrameRate = new FrameRateCalculator(10);
        /// <summary>
        /// 0 means the back buffers are free for the worker, and 1 means a converted frame is
        /// waiting for OnRendering; it is changed only with Interlocked operations.
        /// </summary>
        private int _frameReadyFlag = 0;
        /// <summary>
        /// The event starts signaled so the first conversion does not wait for a render that never
        /// happened.
        /// </summary>
        private ManualResetEventSlim _frameReadyEvent = new ManualResetEventSlim(true); // Initially signaled
        private readonly FrameRateCalculator _processedFrameRate = new FrameRateCalculator(10);
        private string _pixelValue = "";
        private string _depthValue = "";
        private readonly FrameRateCalculator _imageInfoUpdateFrameRate = new FrameRateCalculator(10);
        private IManagedCamera _camera = null;
        private SpinnakerNET.GenApi.INodeMap _nodeMap = null;
        private float _imageWidthScalingFactor = 1.0f;
        private float _imageHeightScalingFactor = 1.0f;
        private double _tickRate = 0.0;
        private bool _trackPixel = true;
        private bool _colorTransformationEnable = false;
        private string _serialNumber = "Default Serial Number";
        private bool _isCameraCapturing = false;
        private bool _isStarted = false;
        private bool _stretchToFitEnabled = true;
        private bool _capturingImage = false;
        private bool _enableCrosshairDraw = false;
        private bool _enableConvertImage = true;
        private bool _enableDrawingImage = true;
        private bool _enableLoupeTool = false;
        private bool _enablePolarization = true;
        private bool _displayIncomplete = false;

        private bool _inViewbox = false;
        private System.Windows.Shapes.Line _horizontal = new System.Windows.Shapes.Line();
        private System.Windows.Shapes.Line _vertical = new System.Windows.Shapes.Line();

        private System.Windows.Media.PixelFormat _pixelFormatToUse = System.Windows.Media.PixelFormats.Default;
        private bool _keepAlive = false;
        private int _imageCounter = 0;
        private uint _rotationAngle = 0;
        private bool _imageSizeChanged = false;
        private EnumValue _tempAcquisitionNodeValue = null;
        private ColorProcessingAlgorithm _currentColorProcessingMethod = ColorProcessingAlgorithm.HQ_LINEAR;
        private DisparityProcessingMethod _currentDisparityProcessingMethod = DisparityProcessingMethod.NONE;
        private RotationAngle _angle = RotationAngle._0;
        private bool _saveImageAsDisplayed = false;
        private readonly object _convertWorkerFpsSync = new object();
        private readonly object _updateImageInfoSync = new object();
        private bool _toggleDisplayBackground = false;
        public bool _pauseDrawing = false;

        /// The Apply Const-Settings Sync Object
        private readonly object _applySettingsSync = new object();

        /// The Image Zoom Level for the DirectX lib
        private double _zoomLevel = 1.0;
        private double _startingZoomLevel = 1.0;
        /// <summary>
        /// The zoom limits run from 1/16 to 64 times.
        /// </summary>
        private readonly double[] _zoomRange = new double[] { 1.0 / 16, 1.0 / 2.0, 2.0, 8.0, 64.0 };
        private readonly double[] _zoomRate = new double[] { 1.0/16, 0.125, 2, 8.0 };

        /// Color Processing should be disabled when Dispariy is On. Need to save previous status.
        private bool _colorProcessingDisabled = false;
        private bool _previousCompressionStatus = false;

        /// Polarization Controls.
        private Polarization _polarHandle = new Polarization();

        private bool _showRectifiedImageMenu = false;
        private bool _showDisparityImageMenu = false;
        private bool _showImageContextMenu = false;
        private bool _showImageInfoOverlay = false;
        private StereoCameraParameters _stereoCameraParameters = new StereoCameraParameters();

        // Flag to apply ColorProcessing while copying the image
        private bool _enableCCM = false;
        private CCMSettings _ccmSettings = new CCMSettings();

        // Dedicated worker thread for image conversion tasks
        private BackgroundWorker _convertWorker = null;
        // Dedicated worker thread for updating UI toolbar status
        private BackgroundWorker _updateToolbarWorker = null;

        # region Crosshair Settings
        /// <summary>
        /// Variables for user selected Crosshair Options.
        /// </summary>
        private System.Windows.Media.SolidColorBrush _crosshairColorBrush = System.Windows.Media.Brushes.Red;
        private int _crosshairOffsetX = 0;
        private int _crosshairOffsetY = 0;
        private uint _crosshairLineLength = 100;
        private uint _crosshairStrokeThickness = 4;
        #endregion

        #region Inference demo code
        /// <summary>
        /// Variables for container for user selected inference options.
        /// </summary>
        private bool _usingInferenceCamera = false;
        private bool _showInferenceLabel = false;
        private String _inferenceLabelFilePath = "";
        private double _inferenceLabelMinConfidence = 90.0;
        private bool _losslessCompressionActive = false;
        private double _inferenceBoundingBoxThickness = 2.0;
        private System.Windows.Media.FontFamily _inferenceLabelFontFamily = new System.Windows.Media.FontFamily("Global Sans Serif");
        private System.Windows.Media.Brush _inferenceLabelFontColor = System.Windows.Media.Brushes.Green;
        private double _inferenceLabelFontSize = 20.0;
        private double _inferenceLabelBorderThickness = 0.5;
        private System.Windows.Media.Brush _inferenceLabelBorderColor = System.Windows.Media.Brushes.Black;
        private Dictionary<long, String> _inferenceLabelMap = new Dictionary<long, String>();
        public bool IsInitializingContextMenu = false;

        #endregion

        private bool _shadingCorrectionAvailable = false;

        // Set while a single image snap is in progress
        private bool _snapping = false;

        #region Loupe Tool
        // Aspect Ratio of loupe window to display window
        private double _loupeAspectRatio = 0.3;

        // Loupe window current width and height
        private double _loupeWindowWidth = 400;
        private double _loupeWindowHeight = 400;
        #endregion

        /// <summary>
        /// Controls whether or not the current settings are being applied (debouncing)
        /// </summary>
        private bool _applyingSettings = false;
        /// <summary>
        /// Flag whether the current is (SpinnakerNET_GenDCDevice Class) GenDC Device.
        /// </summary>
        private bool _isGenDCCamera = false;
        /// <summary>
        /// Flag whether the current camera is Multi Streaming Device or not.
        /// For multiple streaming device we need to provide image name to the ConvertAndRender function.
        /// </summary>
        private bool _isMultiStreamCamera = false;
        /// <summary>
        /// True if the current camera is StereoCamera, False otherwise
        /// </summary>
        private bool _isStereoCamera = false;
        /// <summary>
        /// If active sream counts are more than zero, we need to load setting based on Multi Input Name.
        /// </summary>
        private uint _numActiveStreams = 1;
        /// <summary>
        /// The user selected image name.
        /// </summary>
        private string _selectedImageName = "All Images";
        /// <summary>
        /// Set the user selected image index.  
        /// _allImagesIndex, the initial value, selects all images; 0..n-1 selects one image.
        /// </summary>
        private int _selectedImageIndex = _allImagesIndex;
        /// <summary>
        /// The selected image index when the context menu opens. Used for displaying the context menu for the right image.
        /// </summary>
        private int _selectedImageIndexContextMenu = 0;
        /// <summary>
        /// Lookup Table of the Per Image Setting. 
        /// We will populate this Lookup Table based on the message from the camera.
        /// And save user settings based on the lookup table value.
        /// </summary>
        private Dictionary<string, uint> _multiImageNames = new Dictionary<string, uint>();
        /// <summary>
        /// Map of the per image menu items to their image names.
        /// </summary>
        private Dictionary<MenuItem, string> _multiImageMenuItemsMap = new Dictionary<MenuItem, string>();
        /// <summary>
        /// Container for point cloud parameters.
        /// </summary>
        private PointCloudParameters _pointCloudParameters = new PointCloudParameters();
        /// <summary>
        /// Mutex for the point cloud vertices.
        /// </summary>
        private readonly Mutex _pointCloudVerticesMutex = new Mutex();
        /// <summary>
        /// Point cloud wrapper containing coordinates for XYZRGB points.
        /// </summary>
        private ManagedPointCloud _pointCloud = new ManagedPointCloud();
        /// <summary>
        /// Switch to determine if 3D view is enabled.
        /// </summary>
        private bool _enable3DView = false;

        // Variables for Zoom In/Out Scroll
        private float _zoom3D = 1.0f;               // Current 3D view zoom level
        private float _zoom3DMin = -300.0f;         // Maximum 3D view zoom in
        private float _zoom3DMax = 300.0f;          // Maximum 3D view zoom out

        // Variables for Rotate Left/Right and Rotate Up/Down
        private double _rotationX3D = 0;            // 3D view rotation around the X-axis
        private double _rotationY3D = 0;            // 3D view rotation around the Y-axis

        // Variables for Pan Left/Right and Pan Up/Down
        private double _panX3D = 0;                 // 3D view pan in and out of plane x
        private double _panY3D = 0;                 // 3D view pan in and out of plane y

        // Variables for when a dragging event on the 3D window occurs
        private bool _isDragging3D = false;         // State holder for a 3D Rotate event
        private bool _isPanning3D = false;          // State holder for a 3D Pan event

        // Variables for when the context menu is open for the 3D window
        private bool _isOpenContextMenu = false;    // State holder for if the context menu is open

        // The texture id representing the current texture in use by OpenGL
        private int _textureId = -1;

        // Used to store the number of MS the mouse position on the 3D point cloud plot changed
        private DateTime _lastMousePositionChangeTime = DateTime.MinValue;

        private bool _isFindingClosestPoint = false;
    }
}
