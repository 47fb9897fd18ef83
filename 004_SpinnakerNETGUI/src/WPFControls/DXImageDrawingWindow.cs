/*
 * Converts camera images for the 2D grid display, builds and draws stereo point clouds in an
 * OpenGL control, handles 3D navigation and point picking, tears down acquisition, and drives a
 * periodic image-information update. ConvertAndDisplay2D picks images from the live or cached raw
 * list, resizes the Images collection on the dispatcher, then runs ProcessImageAtIndex once per
 * image on the thread pool and waits for all of them. LoadPointCloudAndDisplay3D replaces
 * _pointCloud under _pointCloudVerticesMutex and invalidates the GL control, whose Paint handler
 * reads the cloud under the same mutex, as do the zoom, pan and mouse-move handlers that change
 * the view state. UpdateImageInfoWorker loops while _keepAlive holds and calls ReportProgress at a
 * throttled rate, and its ProgressChanged handler calls OnUpdateImageInformation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Threading;
using System.Threading.Tasks;
using OpenTK;
using OpenTK.Graphics;
using OpenTK.Graphics.OpenGL;
using SpinnakerNET;
using SpinnakerNET.GenApi;

using Point = System.Windows.Point;
using OpenTKVector3 = OpenTK.Vector3;
using SysColor = System.Drawing.Color;

using Size = System.Windows.Size;

namespace SpinnakerNET.GUI.WPFControls
{
    internal partial class DXImageDrawingWindow : UserControl, IDrawingControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Runs on a thread-pool task, one per grid cell. It scales the image size, makes sure the
        /// cell's render bitmap matches that size, tags the cell with its source index and payload
        /// type, then converts the image into the cell's back buffer. It returns early when a
        /// scaled side is zero, when the token is cancelled, or when streaming has stopped and no
        /// cached image is being redisplayed.
        /// </summary>
        private void ProcessImageAtIndex(IManagedImage selectedImage, int index, bool displayCacheImage, CancellationToken token)
        {
            // Both scaling factors are read while holding _imageScalingMutex. The mutex is
            // released before the blocking dispatcher call below, so the UI thread is never waited
            // on while it is held.
            _imageScalingMutex.WaitOne();

            // The float product is truncated by the cast. For example, 1440x1080 with factors 0.5
            // gives 720x540, while a 3 px side with a factor of 0.25 gives 0.75, which becomes 0.
            uint imageWidth = (uint)((float)selectedImage.Width * _imageWidthScalingFactor);
            uint imageHeight = (uint)((float)selectedImage.Height * _imageHeightScalingFactor);

            _imageScalingMutex.ReleaseMutex();

            // A zero side would produce an empty bitmap, so the cell is left unchanged and only a
            // warning is logged.
            if (imageHeight == 0 || imageWidth == 0)
            {
                log.Warn($"{_serialNumber} Convert image skipped due to insufficient image data.");
                return;
            }

            // Cancellation is checked before any UI work is queued, so a cancelled batch does not
            // resize bitmaps.
            if (token.IsCancellationRequested)
            {
                return;
            }

            // The bitmap is rebuilt whenever its stored size differs from the new scaled size, for
            // example after a zoom factor or region change.
            bool shouldReinitializeImageBitmap = (uint)_images[index].RenderedBitmapSize.Height != imageHeight ||
                                                 (uint)_images[index].RenderedBitmapSize.Width != imageWidth;

            // Creating a render bitmap touches WPF objects, so it runs synchronously on the
            // dispatcher at Render priority. This task blocks until the bitmap exists before it
            // tags and converts the cell.
            if (_images[index].RenderedBitmapFront == null || _images[index].RenderedBitmapFront == null ||
                shouldReinitializeImageBitmap)
            {
                // Update the dynamically scaled grid elements' size and display the Image Bitmaps.
                this.Dispatcher.Invoke(new Action(() =>
                {

                    // The grid panel may not be realized yet. In that case only the bitmap is
                    // created; otherwise the fallback cell size is set to the scaled size and a
                    // re-measure is forced so the cells resize.
                    CenteredUniformGrid centeredUniformGrid = FindFirstVisualChild<CenteredUniformGrid>(ImageItemsControl);
                    if (centeredUniformGrid != null)
                    {
                        centeredUniformGrid.FallbackCellWidth = imageWidth;
                        centeredUniformGrid.FallbackCellHeight = imageHeight;
                        centeredUniformGrid.InvalidateMeasure();
                    }

            
                    // The image offsets are passed along with the scaled size, and the bitmap is
                    // always created as Bgr32.
                    InitializeRenderBitmap(index, (int)imageWidth, (int)imageHeight, (int)selectedImage.OffsetX, (int)selectedImage.OffsetY, System.Windows.Media.PixelFormats.Bgr32);

                }), System.Windows.Threading.DispatcherPriority.Render);
            }
            // After streaming stops (_keepAlive false), only cached-image redisplay continues past
            // this point; a live conversion that is still running just exits.
            if (!_keepAlive && !displayCacheImage)
            {
                log.Debug($"{_serialNumber} Convert thread exiting");
                return; 
            }

            if (token.IsCancellationRequested)
            {
                return;
            }

            // In all-images mode each cell shows its own image. Otherwise the single cell shows
            // the user's choice; for example, with image 2 selected, cell 0 is tagged with index
            // 2.
            int selectedIndex = _selectedImageIndex == _allImagesIndex ? index : _selectedImageIndex;
            var newImageTag = new ImageTag(selectedIndex, selectedImage.ImagePayloadType);
            Images[index].ImageTag = newImageTag;
            UpdateImageLabels(index, selectedIndex, selectedImage.ImagePayloadType);

            try
            {
                if (selectedImage == null || !ConvertImageEnable)
                {
                    return;
                }

                // When polarization is supported, an intermediate polarization image is built with
                // _processor and converted in place of the raw image. It is disposed right after
                // conversion.
                if (PolarHandle.PolarizationSupport == PolarizationSupport.POLARSUPPORT_NOT_AVAILABLE)
                {
                    ConvertImage(selectedImage, _images[index].NextConvertedImageBack, selectedIndex, displayCacheImage);
                }
                else
                {
                    IManagedImage polarizationImage = PolarHandle.GetPolarizationImage(_processor, selectedImage);
                    ConvertImage(polarizationImage, _images[index].NextConvertedImageBack, selectedIndex, displayCacheImage);
                    polarizationImage.Dispose();
                }

            }
            catch (Exception ex)
            {
                // Conversion errors are reported to the user only while streaming. The message
                // wording depends on whether the cell shows a heatmap, and the logo replaces the
                // image. After a stop, errors are dropped silently.
                if (_keepAlive)
                {
                    log.Warn($"{_serialNumber} Converting image buffer failed.", ex);
                    string convertFailureMessage = $"{(GetEnableHeatmap(index) ? "Cannot create a heatmap image " : "The image cannot be displayed")}" +
                        $" due to the following error:\n{ex.Message}";
                    OnUpdateErrorText(convertFailureMessage);

                    DisplayLogo();
                }
            }
        }

        /// <summary>
        /// The attribute lets the catch blocks in this method observe corrupted-state exceptions on
        /// .NET Framework. The method gathers the images to show, launches one ProcessImageAtIndex
        /// task per image, and blocks until all of them finish or the batch is cancelled.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        private void ConvertAndDisplay2D(bool displayCacheImage = false)
        {
            // Save an unconverted copy of the last raw image before it is converted.
            IManagedImageList selectedImages = new ManagedImageList();
            // For cached redisplay, _outputRawImageList is read under _outputRawImageMutex. In
            // all-images mode the shared list itself is used; otherwise a new list holds only the
            // selected image. The tasks read from this list after the mutex is released.
            if (displayCacheImage)
            {
                if (_outputRawImageList != null)
                {
                    try
                    {
                        _outputRawImageMutex.WaitOne();
                        if (_selectedImageIndex == _allImagesIndex)
                        {
                            selectedImages = _outputRawImageList;
                        }
                        else
                        {
                            selectedImages.Add(GetBySelectedIndex(_outputRawImageList));
                        }
                    }
                    finally
                    {
                        _outputRawImageMutex.ReleaseMutex();
                    }
                }
            }
            else
            {
                // The live path reads _rawImageList without taking a mutex.
                if (_rawImageList != null)
                {
                    if (_selectedImageIndex == _allImagesIndex)
                    {
                        selectedImages = _rawImageList;
                    }
                    else
                    {
                        selectedImages.Add(GetBySelectedIndex(_rawImageList));
                    }
                }
            }

            // With no images there is nothing to lay out, so the grid and the bitmaps are left as
            // they are.
            if (selectedImages.Count == 0)
            {
                return;
            }

            // Make sure the # of bitmaps match the # of grid cell items in ImageItemsControl:
            if (selectedImages.Count != Images.Count)
            {
                // The Images collection is resized synchronously on the UI thread, so every task
                // below finds its Images[index] entry. For example, switching from all three
                // images to a single selection shrinks it from 3 entries to 1.
                this.Dispatcher.Invoke(new Action(() =>
                {
                    ResizeImagesCollection(selectedImages.Count);
                }), System.Windows.Threading.DispatcherPriority.Render);
            }

            // Each call stores a fresh source in _imageDisplayCancelToken, so cancelling through
            // that field stops only the current batch. The same token is given to Task.Run and to
            // each task body.
            _imageDisplayCancelToken = new CancellationTokenSource();
            CancellationToken token = _imageDisplayCancelToken.Token;
            var tasks = new List<Task>();
            for (int index = 0; index < selectedImages.Count; index++)
            {
                // Copying the loop variable gives each lambda its own index rather than the final
                // value of the loop counter.
                int localIndex = index; // Local index copy for capture in lambda.
                tasks.Add(Task.Run(() => ProcessImageAtIndex(selectedImages[localIndex], localIndex, displayCacheImage, token), token));
            }

            try
            {
                // Cancelling the token ends the wait with OperationCanceledException, but running
                // tasks stop only at their own token checks. ProcessImageAtIndex catches
                // exceptions only around conversion, so faults from scaling, dispatcher calls or
                // labelling arrive here as an AggregateException, and each inner exception is
                // logged.
                Task.WaitAll(tasks.ToArray(), token);
            }
            catch (OperationCanceledException)
            {
                log.Debug("Display task was cancelled");
            }
            catch (AggregateException aggEx)
            {
                foreach (var innerEx in aggEx.InnerExceptions)
                {
                    log.Debug($"Problem waiting for conversion tasks: {innerEx.GetType().Name}: {innerEx.Message}");
                }
            }
        }

        /// <summary>
        /// Builds the 3D view from the sensor-1 disparity image and the rectified sensor-1
        /// intensity image, taken from the cached or live list. It optionally post-processes the
        /// disparity, then swaps in a new point cloud for the GL control to draw.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        private void LoadPointCloudAndDisplay3D(bool displayCacheImage = false)
        {
            IManagedImage disparityImage = null;
            IManagedImage intensityImage = null;

            if (displayCacheImage)
            {
                if (_outputRawImageList != null)
                {
                    try
                    {
                        // The cached list is read under its mutex so both payloads come from the
                        // same list state.
                        _outputRawImageMutex.WaitOne();
                        disparityImage = _outputRawImageList.GetByPayloadType(ImagePayloadType.IMAGE_PAYLOAD_TYPE_DISPARITY_SENSOR1);
                        intensityImage = _outputRawImageList.GetByPayloadType(ImagePayloadType.IMAGE_PAYLOAD_TYPE_RECTIFIED_SENSOR1);
                    }
                    finally
                    {
                        _outputRawImageMutex.ReleaseMutex();
                    }
                }
            }
            else
            {
                disparityImage = _rawImageList.GetByPayloadType(ImagePayloadType.IMAGE_PAYLOAD_TYPE_DISPARITY_SENSOR1);
                intensityImage = _rawImageList.GetByPayloadType(ImagePayloadType.IMAGE_PAYLOAD_TYPE_RECTIFIED_SENSOR1);
            }
            
            // A point cloud needs both the disparity and the intensity image, so a frame missing
            // either one leaves the previous cloud on screen.
            if (disparityImage == null || intensityImage == null)
            {
                return;
            }

            // The disparity image is processed only when a method other than NONE is chosen.
            // Processing yields a separate image, which is disposed at the end of this method.
            IManagedImage processedDisparityImage = disparityImage;

            if (CurrentDisparityProcessingMethod != DisparityProcessingMethod.NONE &&
                disparityImage.ImagePayloadType == ImagePayloadType.IMAGE_PAYLOAD_TYPE_DISPARITY_SENSOR1)
            {
                processedDisparityImage =
                    ManagedImageUtilityStereo.ProcessDisparity(disparityImage, intensityImage,
                        CurrentDisparityProcessingMethod, _stereoCameraParameters);
            }
            
            // The decimation factor is reset to 1 before every computation, so a value set
            // elsewhere does not carry into this call.
            _pointCloudParameters.decimationFactor = 1;

            try
            {
                // _pointCloudVerticesMutex is also held by Paint and the mouse handlers. Holding
                // it here means the renderer never reads the cloud between the assignment and the
                // disposal of the old cloud. If ComputePointCloud throws, _pointCloud keeps its
                // previous value and is not disposed.
                _pointCloudVerticesMutex.WaitOne();
                ManagedPointCloud previousPointCloud = _pointCloud;
                _pointCloud = ManagedImageUtilityStereo.ComputePointCloud(processedDisparityImage, intensityImage, _pointCloudParameters, _stereoCameraParameters);
                if (previousPointCloud != null)
                {
                    previousPointCloud.Dispose();
                }
                // A repaint is requested after the swap, so the GL control draws the new cloud.
                _glControl.Invalidate();
            }
            catch (Exception ex)
            {
                log.Error($"{_serialNumber}Error in LoadPointCloud worker: {ex}");
            }
            finally
            {
                _pointCloudVerticesMutex.ReleaseMutex();
            }

            // Only the processed copy is disposed; the raw disparity image is left to the list it
            // came from.
            if (!ReferenceEquals(processedDisparityImage, disparityImage))
            {
                processedDisparityImage.Dispose();
            }
        }

        /// <summary>
        /// Runs when the conversion worker finishes. It first keeps the last frame if the camera is
        /// still valid, then ends acquisition and logs the grabbed-image count. Depending on hold
        /// mode it resets the display, then unregisters the image listener and restores the context
        /// menu and toolbar buttons.
        /// </summary>
        private void ConvertWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (_camera.IsValid())
                {
                    try
                    {
                        // A failure to keep the last frame is logged and does not stop the
                        // teardown.
                        SaveLastImageToMemory();
                    }
                    catch (Exception ex)
                    {
                        log.Warn(String.Format("Failed to retain last image of stream"), ex);
                    }
                    
                }

                // Stop Acquisition when AcquisitionWorker still running
                try
                {
                    // _capturingImage is cleared only if EndAcquisition succeeds.
                    _camera.EndAcquisition();
                    _capturingImage = false;
                }
                catch(Exception ex)
                {
                    // Failures are classified for logging. An invalid camera, or a NOT_AVAILABLE
                    // or BUSY error (the stream had already stopped), is logged as debug; any
                    // other error is logged as an error.
                    if (!_camera.IsValid())
                    {
                        log.Debug($"Stop capture exception, camera not valid: {ex}");
                    }
                    else if (ex is SpinnakerException se && (se.ErrorCode == Error.SPINNAKER_ERR_NOT_AVAILABLE || se.ErrorCode == Error.SPINNAKER_ERR_BUSY))
                    {
                        log.Debug($"Stop capture exception, camera not streaming: {ex}");
                    }
                    else
                    {
                        log.Error($"Stop capture exception camera valid: {ex}");
                    }
                }
                Notice(log, ($"{_serialNumber}Acquisition Ended. [{_grabbedImagesDX}] images grabbed."));

                // The logo replaces the image and the inference overlays are cleared when hold is
                // off, or when hold is on but no frame was ever displayed (_imageCounter is 0).
                if (!m_dp_contextmenu_hold.IsChecked || _imageCounter == 0)
                {
                    SetLogo();
                    SetInferenceLabel(false, "");
                    ClearInferenceBoundingBoxes();
                }

                // Stretch and rotation are reset unless a held frame is still on screen.
                if (!m_dp_contextmenu_hold.IsChecked || ShowingLogo)
                {
                    StretchToFit();
                    rotateTransform.Angle = 0;
                }
                // Any exception earlier in this try block (for example from SetLogo) skips this
                // unregistration and goes to the outer catch.
                _camera.UnregisterEventHandler(_imageListEventListener);
            }
            catch (Exception ex)
            {
                if (!_camera.IsValid())
                {
                    log.Debug($"Stop capture exception, camera not valid: {ex}");
                }
                else
                {
                    log.Error($"Stop capture exception camera valid: {ex}");
                }
            }

            // Save is enabled exactly when hold is checked.
            if (m_dp_contextmenu_hold.IsChecked)
            {
                m_dp_contextmenu_save.IsEnabled = true;
            }
            else
            {
                m_dp_contextmenu_save.IsEnabled = false;
            }

            // A pending snap is finished once here and its flag is cleared.
            if (_snapping)
            {
                _snapping = false;
                finishSnap();
            }
            // The toolbar is set back to its idle state: Start, Snap and Optimize are enabled, and
            // Stop is disabled.
            if (_imageDrawingControl != null)
            {
                _imageDrawingControl.btn_Snap.IsEnabled = true;
                _imageDrawingControl.btn_Start.IsEnabled = true;
                _imageDrawingControl.btn_Stop.IsEnabled = false;
                _imageDrawingControl.btn_OptimizeFrameRate.IsEnabled = true;
            }
        }


        #region 3D Drawing
        /// <summary>
        /// Sets the grey clear color. The logo texture is loaded only when _textureId is still -1,
        /// meaning no texture has been created yet.
        /// </summary>
        private void GLControl_Load(object sender, EventArgs e)
        {
            // Set the clear color for the OpenGL context
            GL.ClearColor(0.5f, 0.5f, 0.5f, 1.0f);

            if (_textureId == -1)
            {
                LoadLogoTo3DDisplay();
            }

        }

        /// <summary>
        /// Sets the viewport and a perspective projection with a 45 degree vertical field of view,
        /// width/height aspect ratio, near plane PanDelta and far plane 100. Paint calls this on
        /// every 3D frame because the logo path replaces the projection with an orthographic
        /// matrix.
        /// </summary>
        private void GLControl_Resize(object sender, EventArgs e)
        {
            GL.Viewport(0, 0, _glControl.Width, _glControl.Height);

            // Create the projection matrix.
            var projection = OpenTK.Matrix4.CreatePerspectiveFieldOfView(
                (float)Math.PI / 4.0f, // fovy
                (float)_glControl.Width / (float)_glControl.Height, // aspect
                PanDelta, // near distance
                100.0f  // far distance
            );

            // Set matrix mode to projection
            GL.MatrixMode(MatrixMode.Projection);

            // Apply the projection matrix
            GL.LoadMatrix(ref projection);
        }

        /// <summary>
        /// Draws either the logo texture or the point cloud, then finishes and swaps. When drawing
        /// is disabled it returns without clearing or swapping.
        /// </summary>
        private void GLControl_Paint(object sender, EventArgs e)
        {
            if (!_enableDrawingImage)
            {
                return;
            }

            // Clear the buffers
            GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit);

            
            // The logo is shown when not streaming and hold is off; in every other case the point
            // cloud is drawn.
            if(!_keepAlive && !m_dp_contextmenu_hold.IsChecked) //Image view
            {

                // Depth testing is off and the color is white, so the textured quad covers the
                // view and its texels are not tinted.
                GL.Disable(EnableCap.DepthTest);

                GL.Color3(1.0f, 1.0f, 1.0f);
                GL.Enable(EnableCap.Texture2D);

                // Bind the texture
                GL.BindTexture(TextureTarget.Texture2D, _textureId);

                // Set up an orthographic projection
                GL.MatrixMode(MatrixMode.Projection);
                GL.LoadIdentity();
                // The top is 0 and the bottom is Height, so y grows downward like control pixels.
                // Texture coordinate (0,0) therefore lands at the top-left corner.
                GL.Ortho(0, _glControl.Width, _glControl.Height, 0, -1, 1);

                // Back to model view
                GL.MatrixMode(MatrixMode.Modelview);
                GL.LoadIdentity();

                GL.Begin(PrimitiveType.Quads);
                GL.TexCoord2(0.0f, 0.0f); GL.Vertex2(0, 0);
                GL.TexCoord2(1.0f, 0.0f); GL.Vertex2(_glControl.Width, 0);
                GL.TexCoord2(1.0f, 1.0f); GL.Vertex2(_glControl.Width, _glControl.Height);
                GL.TexCoord2(0.0f, 1.0f); GL.Vertex2(0, _glControl.Height);
                GL.End();
            }
            else //3d View
            {
                try
                {
                    _pointCloudVerticesMutex.WaitOne();

                    // While rotating or panning, only every 5th point is drawn to keep interaction
                    // responsive. For example, a cloud of 1,000,000 points sends 200,000 vertices.
                    var pointCount = _pointCloud.GetNumPoints();
                    var skipCount = (uint)((_isDragging3D || _isPanning3D) ? 5 : 1);

                    GL.Enable(EnableCap.DepthTest);
                    // Restores the perspective projection, which the logo path may have replaced.
                    GLControl_Resize(null, EventArgs.Empty);
                    GL.MatrixMode(MatrixMode.Modelview);
                    // Load the identity matrix to reset transformations
                    GL.LoadIdentity();

                    // Apply translation for panning in 3D space
                    GL.Translate(_panX3D, _panY3D, -5.0f * _zoom3D);
                    // The X rotation is applied before the Y rotation. Both angles are in degrees
                    // and are accumulated by mouse dragging.
                    GL.Rotate(_rotationX3D, 1.0, 0.0, 0.0);
                    GL.Rotate(_rotationY3D, 0.0, 1.0, 0.0);

                    GL.PointSize(1.533f);
                    GL.Begin(PrimitiveType.Points);

                    // The current color is tracked so that GL.Color3 is issued only when a point's
                    // color differs from the previous one. Tracking starts from white.
                    byte rLast = 255, gLast = 255, bLast = 255;
                    GL.Color3(rLast, gLast, bLast);

                    for (uint i = 0; i < pointCount; i += skipCount)
                    {
                        Stereo3DPoint pt = _pointCloud.GetPoint(i);
                        if (pt.r != rLast || pt.g != gLast || pt.b != bLast)
                        {
                            GL.Color3(pt.r, pt.g, pt.b);
                            rLast = pt.r; gLast = pt.g; bLast = pt.b;
                        }
                        // y and z are negated here. FindClosestPoint and PaintSelectedPoint use
                        // the same mapping, so picking matches what is drawn.
                        GL.Vertex3(pt.x, -pt.y, -pt.z);
                    }

                    GL.End();

                    // The picked point is drawn on top while the mutex is still held. Each 3D
                    // frame increments _imageCounter, which ConvertWorkerCompleted checks.
                    PaintSelectedPoint();
                    _imageCounter++;
                    if (_displayedFrameRate != null)
                    {
                        _displayedFrameRate.UpdateFrameRate();
                    }
                }
                catch (Exception ex)
                {
                    log.Error($"{_serialNumber}Error in 3D Render: {ex}");
                }
                finally
                {
                    _pointCloudVerticesMutex.ReleaseMutex();
                }
            }
            // Reached in both modes; the frame is finished before the buffers are swapped.
            GL.Finish();
            // Swap the buffers to display the rendered frame
            _glControl.SwapBuffers();
        }

        /// <summary>
        /// Draws the picked point as a 10 px red dot, using the index that FindClosestPoint stored.
        /// It is called from Paint with the cloud mutex already held.
        /// </summary>
        private void PaintSelectedPoint()
        {
            if (_isPointSelected)
            {
                var point = _pointCloud.GetPoint(_selectedPointIndex);
                GL.PointSize(10.0f);
                GL.Begin(PrimitiveType.Points);
                GL.Color3(SysColor.Red);
               
                GL.Vertex3(point.x, -point.y, -point.z);
                GL.End();
            }
        }

        /// <summary>
        /// Draws three axis lines through the crosshair offset, using the crosshair stroke
        /// thickness and brush color.
        /// </summary>
        private void PaintCrosshair3D()
        {
            // Set the line width based on _crosshairStrokeThickness
            GL.LineWidth((float)_crosshairStrokeThickness);

            // Set the color based on _crosshairColorBrush
            GL.Color3(_crosshairColorBrush.Color.R, _crosshairColorBrush.Color.G, _crosshairColorBrush.Color.B);

            GL.Begin(PrimitiveType.Lines);

            // The half-length is 200 scaled by the percentage, with a minimum of 1. For example,
            // 50 gives 100 and 0 gives 1; the product is computed in long.
            const int baseLineLength = 200;

            // Scale the crosshair line length based on _crosshairLineLength percentage

            long scaledLineLength = Math.Max(baseLineLength * (long)_crosshairLineLength / 100, 1);

            // Horizontal line (along X-axis)
            GL.Vertex3((float)(-scaledLineLength + _crosshairOffsetX), (float)_crosshairOffsetY, 0.0f);
            GL.Vertex3((float)(scaledLineLength + _crosshairOffsetX), (float)_crosshairOffsetY, 0.0f);

            // Vertical line (along Y-axis)
            GL.Vertex3((float)_crosshairOffsetX, (float)(scaledLineLength + _crosshairOffsetY), 0.0f);
            GL.Vertex3((float)_crosshairOffsetX, (float)(-scaledLineLength + _crosshairOffsetY), 0.0f);

            // Depth line (along Z-axis)
            GL.Vertex3((float)_crosshairOffsetX, (float)_crosshairOffsetY, (float)scaledLineLength);
            GL.Vertex3((float)_crosshairOffsetX, (float)_crosshairOffsetY, (float)(-scaledLineLength));


            GL.End();
        }

        /// <summary>
        /// A and D pan along X, and S and W change the zoom. W lowers _zoom3D, which moves the
        /// scene closer because Paint translates it by -5 * _zoom3D along z.
        /// </summary>
        private void GLControl_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            switch(e.KeyCode) 
            {
                case System.Windows.Forms.Keys.A:
                    Pan3d(PanDelta);
                    break;
                case System.Windows.Forms.Keys.D:
                    Pan3d(-PanDelta);
                    break;
                case System.Windows.Forms.Keys.S:
                    Zoom3d(PanDelta);
                    break;
                case System.Windows.Forms.Keys.W:
                    Zoom3d(-PanDelta);
                    break;
            }
        }

        /// <summary>
        /// Changes the zoom under the cloud mutex so a paint never sees a half-applied change, then
        /// clamps it. For example, with _zoom3D at 1 and PanDelta at 0.1, W gives 0.9, which moves
        /// the scene from z -5 to z -4.5.
        /// </summary>
        private void Zoom3d(float zoomDelta)
        {
            try
            {
                _pointCloudVerticesMutex.WaitOne();
                // Adjust zoom level
                _zoom3D += zoomDelta;
                // Clamp zoom level to a minimum value to prevent zooming too far in
                _zoom3D = Math.Max(_zoom3DMin, Math.Min(_zoom3D, _zoom3DMax));

                _glControl.Invalidate(); // Request re-render
            }
            catch (Exception ex)
            {
                log.Error($"{_serialNumber}Error in Zoom3d: {ex}");
            }
            finally
            {
                _pointCloudVerticesMutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// Shifts the view along X only. Clearing _isOpenContextMenu means a right-button release
        /// after a pan does not open the menu.
        /// </summary>
        private void Pan3d(float panDelta)
        {
            try
            {
                _pointCloudVerticesMutex.WaitOne();
                _panX3D += panDelta;

                _glControl.Invalidate();
                _isOpenContextMenu = false;
            }
            catch (Exception ex)
            {
                log.Error($"{_serialNumber}Error in Pan3d: {ex}");
            }
            finally
            {
                _pointCloudVerticesMutex.ReleaseMutex();
            }

        }

        /// <summary>
        /// Only the sign of the wheel delta matters. Scrolling forward zooms in by one PanDelta per
        /// event, whatever the delta's size.
        /// </summary>
        void GLControl_MouseWheel(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            float zoomDelta = (e.Delta > 0) ? -PanDelta : PanDelta;
            Zoom3d(zoomDelta);
        }

        /// <summary>
        /// Records where the drag starts. The left button rotates. The right or middle button pans
        /// and arms the context menu, which MouseUp opens unless movement disarms it first.
        /// </summary>
        void GLControl_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            
            _lastMousePosition3D.X = e.X;
            _lastMousePosition3D.Y = e.Y;

            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                _isDragging3D = true;
            }
            else if(e.Button == System.Windows.Forms.MouseButtons.Right || e.Button == System.Windows.Forms.MouseButtons.Middle)
            {
                _isPanning3D = true;
                _isOpenContextMenu = true;
            }
            
        }

        /// <summary>
        /// Casts a ray through the mouse position and picks the nearest point within tolerance. It
        /// then shows the point's coordinates in meters, with y and z negated back to the cloud's
        /// own signs.
        /// </summary>
        private void TrySelectClosestPoint(OpenTK.Vector2 mousePos)
        {
            GetRayFromMouse(mousePos, out var rayDirection, out var cameraPosition);
            var point = FindClosestPoint(cameraPosition, rayDirection);
            string pointInfo = "";
            if (point.HasValue)
            {
                // Values above 5 in magnitude get two decimals, and others get three. For example,
                // 12.3456 becomes "12.35" and 1.23456 becomes "1.235".
                string formattedX = string.Format(Math.Abs(point.Value.X) > 5 ? "{0:0.00}" : "{0:0.000}", point.Value.X);
                string formattedY = string.Format(Math.Abs(point.Value.Y) > 5 ? "{0:0.00}" : "{0:0.000}", -point.Value.Y);
                string formattedZ = string.Format(Math.Abs(point.Value.Z) > 5 ? "{0:0.00}" : "{0:0.000}", -point.Value.Z);

                pointInfo = $"Point #{_selectedPointIndex}:";
                pointInfo += $"\n    x: {formattedX} m";
                pointInfo += $"\n    y: {formattedY} m";
                pointInfo += $"\n    z: {formattedZ} m";

                
                UpdateXYZCursorTooltip( pointInfo, mousePos );

                _depthValue = $"{formattedZ} m";

                _isPointSelected = true;
            }
            else
            {
                // With no hit, the tooltip is closed and disabled, the depth shows "(N/A)", and
                // the highlight is removed.
                _depthValue = "(N/A)";
                scrollviewer_tooltip.IsOpen = false;
                ToolTipService.SetIsEnabled(scrollviewer, false);
                _isPointSelected = false;
            }

            _informationTracker.UpdateDepthValue(_depthValue);
        }

        /// <summary>
        /// Reads back the matrices currently loaded in the GL context, so the ray reflects the last
        /// transforms Paint set. Mouse coordinates become normalized device coordinates with y
        /// flipped: (0,0) maps to (-1,1), and the control's center maps to (0,0).
        /// </summary>
        private void GetRayFromMouse(OpenTK.Vector2 mousePos, out OpenTK.Vector3 rayDirection, out OpenTK.Vector3 cameraPosition)
        {
            // Retrieve matrices
            OpenTK.Matrix4 viewMatrix; GL.GetFloat(GetPName.ModelviewMatrix, out viewMatrix);
            OpenTK.Matrix4 projectionMatrix; GL.GetFloat(GetPName.ProjectionMatrix, out projectionMatrix);

            // Normalize mouse coordinates
            OpenTK.Vector2 ndc = new OpenTK.Vector2(2.0f * mousePos.X / _glControl.Width - 1.0f, 1.0f - 2.0f * mousePos.Y / _glControl.Height);

            // Set up the ray
            OpenTK.Vector4 clipSpace = new OpenTK.Vector4(ndc.X, ndc.Y, -1.0f, 1.0f);
            OpenTK.Matrix4 invProjection = projectionMatrix.Inverted();
            OpenTK.Matrix4 invView = viewMatrix.Inverted();

            OpenTK.Vector4 eyeSpace = OpenTK.Vector4.Transform(clipSpace, invProjection);
            // Setting z to -1 and w to 0 turns the unprojected point into a direction into the
            // screen. Transforming it by the inverse view then gives a world-space direction.
            eyeSpace.Z = -1.0f;
            eyeSpace.W = 0.0f;

            OpenTK.Vector4 worldSpace = OpenTK.Vector4.Transform(eyeSpace, invView);

            rayDirection = new OpenTK.Vector3(worldSpace.X, worldSpace.Y, worldSpace.Z).Normalized();
            // OpenTK matrices store translation in Row3, so this row of the inverse view is the
            // eye position in world space.
            cameraPosition = invView.Row3.Xyz;
        }

        /// <summary>
        /// Measures each point's perpendicular distance to the line through the eye along the ray.
        /// It keeps the smallest squared distance below maxDistance squared (0.005 gives 0.000025),
        /// and stores that point's index in _selectedPointIndex as a side effect.
        /// </summary>
        private OpenTK.Vector3? FindClosestPoint(OpenTK.Vector3 rayOrigin, OpenTK.Vector3 rayDirection, float maxDistance = 0.005f)
        {
            float minDistance = maxDistance * maxDistance;
            OpenTK.Vector3? closestPoint = null;
            
            for (uint i = 0; i < _pointCloud.GetNumPoints(); i++)
            {
                var pt = _pointCloud.GetPoint(i);
                OpenTK.Vector3 p = new OpenTK.Vector3(pt.x, -pt.y, -pt.z);

                var w0 = p - rayOrigin;
                // The projection is not clamped, so the distance is measured to the whole line
                // rather than only its forward half.
                float proj = OpenTK.Vector3.Dot(w0, rayDirection);

                var pointOnRay = rayOrigin + rayDirection * proj;
                float distanceSquared = (p - pointOnRay).LengthSquared;

                // The comparison is strict, so among equally close points the first one found
                // wins. For example, a point 0.003 away (0.000009 squared) is accepted if nothing
                // closer was seen before it.
                if (distanceSquared < minDistance)
                {
                    minDistance = distanceSquared;
                    closestPoint = p;
                    _selectedPointIndex = i;
                }
            }
            return closestPoint;
        }

        /// <summary>
        /// Holds the cloud mutex for the whole handler. A hover pick happens only when a move event
        /// reports the same position as the previous one at least MouseHoldTime seconds after the
        /// last change, and only while the camera is not capturing.
        /// </summary>
        void GLControl_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                var mousePos = new Point(e.X, e.Y);

                _pointCloudVerticesMutex.WaitOne();

                if (_lastStableMousePosition3D != mousePos)
                {
                    _lastStableMousePosition3D = mousePos;
                    _lastMousePositionChangeTime = DateTime.Now; // Reset timer
                }

                if (!_isCameraCapturing && !_isFindingClosestPoint)
                {
                    TimeSpan timeSinceLastMove = DateTime.Now - _lastMousePositionChangeTime;
                    if (timeSinceLastMove.TotalSeconds >= MouseHoldTime)
                    {
                        // The flag blocks a nested pick. Refresh paints synchronously on this
                        // thread, and Paint's WaitOne succeeds because a Mutex can be re-acquired
                        // by the thread that owns it.
                        _isFindingClosestPoint = true; 
                        var mousev2 = new OpenTK.Vector2(e.X, e.Y);
                        TrySelectClosestPoint(mousev2);
                        _glControl.Refresh();
                        _isFindingClosestPoint = false;
                    }
                }

                if (_isDragging3D)
                {
                    // Rotate the object as before
                    double dx = e.X - _lastMousePosition3D.X;
                    double dy = e.Y - _lastMousePosition3D.Y;

                    // Rotation is 0.2 degrees per pixel; for example, dragging 50 px to the right
                    // adds 10 degrees about Y.
                    _rotationX3D += dy * 0.2f;
                    _rotationY3D += dx * 0.2f;

                    _glControl.Invalidate();
                }
                else if (_isPanning3D)
                {
                    // Pan the object
                    double dx = e.X - _lastMousePosition3D.X;
                    double dy = e.Y - _lastMousePosition3D.Y;

                    // Panning is 0.01 units per pixel. Y is subtracted because screen y grows
                    // downward while the scene's y grows upward.
                    _panX3D += dx * 0.01f;
                    _panY3D -= dy * 0.01f;

                    _glControl.Invalidate();

                    _isOpenContextMenu = false;
                }

                // Always update the last mouse position to the current position
                if (_lastMousePosition3D != mousePos)
                {
                    _lastMousePosition3D = mousePos;
                }

                // When not streaming, the basic information is refreshed on every move, so the
                // cursor readout stays current.
                if (!_keepAlive)
                {
                    UpdateBasicInfo();
                }

                OnUpdateCursorInformation(_informationTracker.StreamInfo);
            }
            catch (Exception ex)
            {
                log.Error($"{_serialNumber}Error in MouseMove: {ex}");
            }
            finally
            {
                _pointCloudVerticesMutex.ReleaseMutex();
            }
        }
        /// <summary>
        /// Ends a rotate or pan. A right or middle release that was not disarmed by movement opens
        /// the context menu.
        /// </summary>
        void GLControl_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                _isDragging3D = false;
            }
            else if (e.Button == System.Windows.Forms.MouseButtons.Right || e.Button == System.Windows.Forms.MouseButtons.Middle)
            {
                _isPanning3D = false;
                if (_isOpenContextMenu)
                {
                    OpenContextMenuAtMousePosition();
                }
            }
        }

        /// <summary>
        /// Opens the root grid's context menu and sets its placement target to that grid.
        /// </summary>
        void OpenContextMenuAtMousePosition()
        {
            rootGrid.ContextMenu.IsOpen = true;
            rootGrid.ContextMenu.PlacementTarget = rootGrid;
        }
        #endregion

        #region Profiling
        /// <summary>
        /// Throttles updates to one per _imageInfoUpdateInterval milliseconds. For example, with an
        /// interval of 100 and 30 ms elapsed, it waits 70 ms. While drawing is enabled it waits on
        /// _updateImageInfoSync, so a Pulse on that object can wake it early; otherwise it sleeps.
        /// Exceptions are logged and the loop continues.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        private  void UpdateImageInfoWorker(object sender, DoWorkEventArgs e)
        {
            double lastTicks = _imageInfoUpdateFrameRate.GetElapsedTimeInMilliseconds();

            while (_keepAlive)
            {
                try 
                {
                    var currentTicks = _imageInfoUpdateFrameRate.GetElapsedTimeInMilliseconds();

                    // Sleep if necessary to maintain desired FPS
                    var tickDiff = (currentTicks - lastTicks);
                    if (tickDiff < _imageInfoUpdateInterval)
                    {
                        double remainingTime = (_imageInfoUpdateInterval + lastTicks) - currentTicks;
                        if (_enableDrawingImage)
                        {
                            lock (_updateImageInfoSync)
                            {
                                Monitor.Wait(_updateImageInfoSync, (int)remainingTime);
                            }
                        }
                        else
                        {
                            Thread.Sleep((int)remainingTime);
                        }
                    }

                    // The next interval is measured from the end of the wait, not from the
                    // previous timestamp.
                    lastTicks = _imageInfoUpdateFrameRate.GetElapsedTimeInMilliseconds();

                    // _keepAlive is checked again after the wait, so a stop during the wait does
                    // not issue one last update.
                    if (!_keepAlive)
                    {
                        break;
                    }

                    BackgroundWorker caller = (BackgroundWorker)sender;
                    caller.ReportProgress(0);
                }
                catch (Exception ex)
                {
                    log.Warn($"{_serialNumber}Problem issuing image information update.", ex);
                }
            }
        }

        /// <summary>
        /// ProgressChanged handler for the worker above; it refreshes the image information and
        /// logs any failure instead of letting it escape.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        private  void UpdateImageInfoProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                this.OnUpdateImageInformation(true);
            }
            catch(Exception ex)
            {
                log.Warn($"{_serialNumber}Problem updating image information.", ex);
            }
        }

        #endregion

        #region IDrawingControl
        /// <summary>
        /// Sets the render mode for the whole WPF process. True allows hardware rendering
        /// (Default), and false forces SoftwareOnly.
        /// </summary>
        public void SetRenderingMethod(bool status)
        {
            if (status)
            {
                RenderOptions.ProcessRenderMode = RenderMode.Default;
            }
            else
            {
                RenderOptions.ProcessRenderMode = RenderMode.SoftwareOnly;
            }
        }

        public void SetCursorTracking(bool enable)
        {
            _trackPixel = enable;
        }

        public bool IsStarted
        {
            get { return _isStarted; }
        }

        /// <summary>
        /// Controls whether or not the drawn display FPS is limited.
        /// </summary>
        public bool LimitConvertedDisplayedFPS
        {
            get
            {
                return _limitConvertedFPS;
            }
            // The setter notifies binding and raises OnSettingsChanged on every assignment, even
            // when the value is unchanged.
            set
            {
                _limitConvertedFPS = value;
                NotifyPropertyChanged("LimitConvertedDisplayedFPS");
                OnSettingsChanged?.Invoke();
            }
        }
        
        /// <summary>
        /// Plain field access with no change notification, unlike LimitConvertedDisplayedFPS.
        /// </summary>
        public float DesiredFPSInterval
        {
            get { return _desiredFPSInterval; }
            set { _desiredFPSInterval = value; }
        }

        /// <summary>
        /// StartCapture runs only if capture has not started. On failure, the menu items are
        /// disabled and the exception is logged and rethrown. On success, or if capture was already
        /// started, the zoom level is reapplied and the menu items are enabled.
        /// </summary>
        public void Start()
        {
            Notice(log, $"{_serialNumber}Begin Acquisition.");
            try
            {
                if (!_isStarted)
                {
                    StartCapture();
                }
            }
            catch (Exception ex)
            {
                m_dp_contextmenu_save.IsEnabled = false;
                m_dp_contextmenu_crosshair.IsEnabled = false;
                m_dp_contextmenu_draw.IsEnabled = false;
                m_dp_contextmenu_stretch.IsEnabled = false;
                m_dp_contextmenu_rotation.IsEnabled = false;
                log.Error($"{_serialNumber}Error starting device acquisition.", ex);
                throw ex;
            }
            scaleTransform.ScaleX = ZoomLevel;
            scaleTransform.ScaleY = ZoomLevel;
            m_dp_contextmenu_save.IsEnabled = true;
            m_dp_contextmenu_crosshair.IsEnabled = true;
            m_dp_contextmenu_draw.IsEnabled = true;
            m_dp_contextmenu_stretch.IsEnabled = true;
            m_dp_contextmenu_rotation.IsEnabled = true;
        }
        #endregion
    }
}
