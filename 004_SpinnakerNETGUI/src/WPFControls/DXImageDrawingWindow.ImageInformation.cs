/*
 * Refreshes the status information and cursor feedback of an image display control that shows
 * camera images either as a 2D item list or in a 3D view. UpdateStreamInformation is the periodic
 * entry point: it first calls UpdateBasicInfo, which maps the mouse onto the hovered image to
 * produce cursor, pixel, depth, zoom and display-size text, and then UpdateCursorTooltip, which
 * shows the depth value that UpdateBasicInfo just stored in _depthValue. It then pushes frame
 * rates, image info, compression range and camera data into the shared _informationTracker.
 * UpdateImageLabels and UpdateInferenceInfo update per-image captions and inference overlays.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using OpenTK;
using System.ComponentModel;
using System.Windows.Forms.Integration;
using log4net;
using System.Runtime.ExceptionServices;

namespace SpinnakerNET.GUI.WPFControls
{
    /// <summary>
    /// Interaction logic for DXImageDrawingWindow.xaml
    /// </summary>
    internal partial class DXImageDrawingWindow : UserControl, IDrawingControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Updates the information window within the GUI to contain the most recent updated
        /// values.
        /// </summary>
        /// <param name="updateTimeStamp">Whether the timestamp should be updated.</param>
        [HandleProcessCorruptedStateExceptions]
        private void UpdateStreamInformation(bool updateTimeStamp)
        {
            // Each step has its own try block, so a failure in one step is logged and the
            // remaining steps still run; the attribute on this method lets these handlers also
            // catch corrupted-state exceptions such as access violations.
            try
            {
                // Update the cursor position and depth info.
                try
                {
                    // Must run before UpdateCursorTooltip, because it refreshes _depthValue, the
                    // text that the tooltip displays.
                    UpdateBasicInfo();
                }
                catch (Exception e)
                {
                    log.Warn(String.Format("{0}Problem updating basic info.", this._serialNumber), e);
                }
                // Update information chart
                try
                {
                    UpdateCursorTooltip();
                }
                catch (Exception e)
                {
                    log.Warn(String.Format("{0}Problem updating cursor tooltip.", this._serialNumber), e);
                }
                try
                {
                    // The processed and displayed rates are reported as 0 while conversion or
                    // drawing is disabled, so stale rates from those stages are not shown.
                    this._informationTracker.UpdateFrameRates(
                        this._enableConvertImage ? _processedFrameRate.GetFrameRate() : 0,
                        this._enableDrawingImage ? _displayedFrameRate.GetFrameRate() : 0,
                        _receivedFrameRate.GetFrameRate(),
                        _cameraLeaderFrameRateDX);
                }
                catch (Exception e)
                {
                    log.Warn(String.Format("{0}Problem updating frame rates.", this._serialNumber), e);
                }
                try
                {
                    // Multi-view sends the whole list; single view sends only the selected entry,
                    // and an out-of-range _selectedImageIndex throws here, which the handler below
                    // logs.
                    if (this.IsMultiView)
                    {
                        this._informationTracker.UpdateImageInfoList(this._imageInfoList);
                    }
                    else
                    {
                        this._informationTracker.UpdateImageInfo(this._imageInfoList[this._selectedImageIndex]);
                    }
                }
                catch (Exception e)
                {
                    log.Warn(String.Format("{0}Problem updating info data.", this._serialNumber), e);
                }
                try
                {
                    // The range is read directly from the image list event listener's fields at
                    // the moment of this update.
                    this._informationTracker.UpdateCompressionRatioRange(
                        this._imageListEventListener._minCompressionRatio,
                        this._imageListEventListener._maxCompressionRatio);
                }
                catch (Exception e)
                {
                    log.Warn(String.Format("{0}Problem updating compression info range.", this._serialNumber), e);
                }
                try
                {
                    // updateTimeStamp is passed through unchanged, letting the caller decide
                    // whether this refresh advances the displayed timestamp.
                    this._informationTracker.UpdateInfoData(this._camera, updateTimeStamp, this.IsMultiView);
                }
                catch (Exception e)
                {
                    log.Warn(String.Format("{0}Problem updating info data.", this._serialNumber), e);
                }
            }
            catch (Exception exc)
            {
                log.Warn(String.Format("{0}Problem updating image information.", this._serialNumber), exc);
            }
        }
        /// <summary>
        /// Updates the cursor tooltip based on the cursor position and the current state of the display.
        /// </summary>
        private void UpdateCursorTooltip()
        {
            // The depth tooltip is suppressed while the logo is shown or the dp_root popup is
            // open; the else branch then hides it and restores the arrow cursor.
            if (!ShowingLogo && !this.dp_root.IsOpen)
            {
                // First check for depth info, and show that instead.
                bool showDepthInfo = false;
                // Hit-tests the items control at the mouse position to find the visual under the
                // cursor.
                Point relativeMousePosition = Mouse.GetPosition(ImageItemsControl);
                System.Windows.DependencyObject objectAtMousePosition = ImageItemsControl.InputHitTest(relativeMousePosition) as System.Windows.DependencyObject;
                // Walks up the visual tree from the hit element until it reaches a
                // ContentPresenter, the container generated for one image item; null means the
                // mouse is not over any item.
                while (objectAtMousePosition != null && !(objectAtMousePosition is ContentPresenter))
                {
                    objectAtMousePosition = VisualTreeHelper.GetParent(objectAtMousePosition);
                }
                // Now we should have the content presenter.
                ContentPresenter contentPresenter = objectAtMousePosition as ContentPresenter;
                // ItemFromContainer maps the container back to its bound ImageItem and returns
                // UnsetValue when the presenter is not one of this control's item containers.
                if (contentPresenter != null)
                {
                    // Get the bound object.
                    object boundObject = ImageItemsControl.ItemContainerGenerator.ItemFromContainer(contentPresenter);
                    if (boundObject != DependencyProperty.UnsetValue)
                    {
                        ImageItem item = boundObject as ImageItem;
                        // Check for the depth info.
                        if (item != null)
                        {
                            if (item.ImageTag != null)
                            {
                                // Only depth images can show the depth tooltip, and only when
                                // depth info is enabled for that image index.
                                if (item.ImageTag.ImageType == ImagePayloadType.ImagePayloadTypeDepthImage)
                                {
                                    // Check if it is enabled.
                                    showDepthInfo = GetEnableDepthInfo(item.ImageTag.ImageIndex);
                                    // Check if the mouse position is within the image.
                                    relativeMousePosition = Mouse.GetPosition(contentPresenter);
                                    // The position is now relative to the item's presenter and is
                                    // compared with RenderedBitmapSize, so the tooltip stays
                                    // hidden over the margin around a smaller bitmap.
                                    if (relativeMousePosition.X < 0 || relativeMousePosition.Y < 0
                                        || (relativeMousePosition.X >= item.RenderedBitmapSize.Width)
                                        || (relativeMousePosition.Y >= item.RenderedBitmapSize.Height))
                                    {
                                        showDepthInfo = false;
                                    }
                                }
                            }
                        }
                    }
                }
                // Check the mouse position with respect to the displayed control.
                Point relativeDisplayMousePosition = Mouse.GetPosition(scrollviewer);
                // A second bounds check against the scroll viewer hides the tooltip when the
                // cursor is over a part of the item that lies outside the visible viewport.
                bool withinWindow = true;
                if (relativeDisplayMousePosition.X < 0 || relativeDisplayMousePosition.Y < 0
                        || (relativeDisplayMousePosition.X >= scrollviewer.ActualWidth)
                        || (relativeDisplayMousePosition.Y >= scrollviewer.ActualHeight))
                {
                    withinWindow = false;
                }
                // Determine whether to show the less detailed tooltip.
                if (showDepthInfo && withinWindow)
                {
                    // Hide details tooltip.
                    ToolTipService.SetIsEnabled(scrollviewer, true);

                    // Update less detailed tooltip.
                    scrollviewer_tooltip.Content = this._depthValue;
                    // With relative placement on the scroll viewer, the offsets put the tooltip 10
                    // units right of and below the cursor; for a cursor at (200, 50) it opens at
                    // (210, 60).
                    scrollviewer_tooltip.IsOpen = true;
                    ToolTipService.SetPlacement(scrollviewer_tooltip, System.Windows.Controls.Primitives.PlacementMode.Relative);
                    ToolTipService.SetPlacementTarget(scrollviewer_tooltip, scrollviewer);
                    ToolTipService.SetHorizontalOffset(scrollviewer_tooltip, relativeDisplayMousePosition.X + 10);
                    ToolTipService.SetVerticalOffset(scrollviewer_tooltip, relativeDisplayMousePosition.Y + 10);
                    // The cross cursor signals that the depth readout is active; both other
                    // branches restore the arrow.
                    scrollviewer.Cursor = Cursors.Cross;
                }
                else
                {
                    // Hide less detailed tooltip.
                    scrollviewer_tooltip.IsOpen = false;

                    // Update details tooltip.
                    ToolTipService.SetIsEnabled(scrollviewer, false);
                    scrollviewer.Cursor = Cursors.Arrow;
                }
            }
            else
            {
                // Hide less detailed tooltip.
                scrollviewer_tooltip.IsOpen = false;
                // Update details tooltip.
                ToolTipService.SetIsEnabled(scrollviewer, false);
                // Same reset as the inner else branch, used when the logo or popup makes any hover
                // information meaningless.
                scrollviewer.Cursor = Cursors.Arrow;
            }
        }
        /// <summary>
        /// Updates the cursor tooltip based on the cursor position and the current state of the display.
        /// </summary>
        private void UpdateXYZCursorTooltip(string tooltipText, Vector2 mousePos)
        {
            // Update less detailed tooltip.
            ToolTipService.SetIsEnabled(scrollviewer, true);
            // Shows caller-supplied text with the same placement as the depth tooltip, but does no
            // bounds or image-type checks, so the caller decides when it applies.
            scrollviewer_tooltip.Content = tooltipText;
            scrollviewer_tooltip.IsOpen = true;
            // Offsets are taken from mousePos directly, so mousePos must already be relative to
            // the scroll viewer for the tooltip to sit 10 units below-right of the cursor.
            ToolTipService.SetPlacement(scrollviewer_tooltip, System.Windows.Controls.Primitives.PlacementMode.Relative);
            ToolTipService.SetPlacementTarget(scrollviewer_tooltip, scrollviewer);
            ToolTipService.SetHorizontalOffset(scrollviewer_tooltip, mousePos.X + 10);
            ToolTipService.SetVerticalOffset(scrollviewer_tooltip, mousePos.Y + 10);
            scrollviewer.Cursor = Cursors.Cross;
        }
        /// <summary>
        /// Searches for a specific child in the visual object tree.
        /// </summary>
        /// <typeparam name="T">The type of the expected child.</typeparam>
        /// <param name="parent">The dependency object to check.</param>
        /// <returns>Returns the first child of the specified type for the dependency object.</returns>
        private static T FindVisualChild<T>(DependencyObject parent)
            where T : DependencyObject
        {
            // A null parent yields null rather than throwing, which also ends the recursion.
            if (parent == null)
                return null;

            // Depth-first, pre-order search: child i and all its descendants are examined before
            // child i+1, so the first match in that order is returned.
            int numVisuals = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < numVisuals; i++)
            {
                DependencyObject visual = VisualTreeHelper.GetChild(parent, i);

                // The direct child is tested before recursing into it, so a matching element is
                // returned even if it also contains matches.
                T correctlyTyped = visual as T;
                if (correctlyTyped != null)
                    return correctlyTyped;

                T descendent = FindVisualChild<T>(visual);
                if (descendent != null)
                    return descendent;
            }
            // Null means no descendant of the requested type exists.
            return null;
        }
        /// <summary>
        /// Updates the basic information by querying the mouse position and grabbing the value from that point from
        /// the current image.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        private unsafe void UpdateBasicInfo()
        {
            // The three texts start empty, so when drawing is disabled, or an exception is
            // swallowed below, the trackers receive empty or partially filled strings.
            string cursorPosition = string.Empty;
            string colorValue = string.Empty;
            string pixelValue = "";
            try
            {
                // Nothing is computed while image drawing is disabled.
                if (this.DrawImageEnable)
                {
                    // Mouse position.
                    if (this.Enable2DView)
                    {
                        // Same hit-test and walk up to the item's ContentPresenter as in
                        // UpdateCursorTooltip.
                        Point relativeMousePosition = Mouse.GetPosition(ImageItemsControl);
                        System.Windows.DependencyObject objectAtMousePosition = ImageItemsControl.InputHitTest(relativeMousePosition) as System.Windows.DependencyObject;
                        while (objectAtMousePosition != null && !(objectAtMousePosition is ContentPresenter))
                        {
                            objectAtMousePosition = VisualTreeHelper.GetParent(objectAtMousePosition);
                        }
                        // Stays null unless the hovered container maps back to an ImageItem, which
                        // the check below uses to show N/A.
                        ImageItem imageItem = null;
                        // Don't process if the mouse position or object is not in a valid location.
                        ContentPresenter contentPresenter = objectAtMousePosition as ContentPresenter;
                        // Starts as the position relative to the items control and is overwritten
                        // with bitmap pixel coordinates only when the mouse is inside a rendered
                        // image.
                        Point finalRelativeMousePosition = relativeMousePosition;
                        bool inImage = false;
                        if (contentPresenter != null)
                        {
                            // Get the Image Item.
                            relativeMousePosition = Mouse.GetPosition(contentPresenter);
                            object boundObject = ImageItemsControl.ItemContainerGenerator.ItemFromContainer(contentPresenter);
                            if (boundObject != DependencyProperty.UnsetValue)
                            {
                                imageItem = boundObject as ImageItem;
                            }
                            if (imageItem != null)
                            {
                                // The displayed Image inside the item's template supplies the
                                // on-screen size used for scaling.
                                Image renderedImage = FindVisualChild<Image>(contentPresenter);
                                if (renderedImage != null)
                                {
                                    // Check if the mouse position is within the visible image.
                                    Point relativePos = Mouse.GetPosition(renderedImage);
                                    // Bounds are half-open, so a position exactly at ActualWidth
                                    // or ActualHeight counts as outside.
                                    if (relativePos.X >= 0 && relativePos.X < renderedImage.ActualWidth &&
                                        relativePos.Y >= 0 && relativePos.Y < renderedImage.ActualHeight)
                                    {
                                        inImage = true;
                                        // inImage is already true here, so with no front bitmap
                                        // the unscaled items-control position passes the check
                                        // below and is shown as if it were a pixel coordinate.
                                        if (imageItem.RenderedBitmapFront != null)
                                        {
                                            // Find the actual position in the actual image itself.
                                            if (renderedImage.ActualWidth > 0 && renderedImage.ActualHeight > 0)
                                            {
                                                // Converts display units to bitmap pixels: a
                                                // 1920-pixel-wide bitmap drawn 960 units wide gives
                                                // scalingX 2, so a mouse X of 100.5 maps to 201.
                                                double scalingX = imageItem.RenderedBitmapFront.PixelWidth / renderedImage.ActualWidth;
                                                double scalingY = imageItem.RenderedBitmapFront.PixelHeight / renderedImage.ActualHeight;
                                                finalRelativeMousePosition.X = relativePos.X * scalingX;
                                                finalRelativeMousePosition.Y = relativePos.Y * scalingY;
                                                // Clamp image position.
                                                finalRelativeMousePosition.X = Math.Max(0, Math.Min(finalRelativeMousePosition.X, imageItem.RenderedBitmapFront.PixelWidth - 1));
                                                // Clamping to [0, size-1] keeps rounding at the
                                                // right or bottom edge from producing an index one
                                                // past the last pixel.
                                                finalRelativeMousePosition.Y = Math.Max(0, Math.Min(finalRelativeMousePosition.Y, imageItem.RenderedBitmapFront.PixelHeight - 1));
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Falls back to N/A when the mouse is off the image, no item was found, or
                        // the coordinates are negative or NaN.
                        if (!inImage || finalRelativeMousePosition.X < 0 || finalRelativeMousePosition.Y < 0 || double.IsNaN(finalRelativeMousePosition.X)
                            || double.IsNaN(finalRelativeMousePosition.Y) || imageItem == null)
                        {
                            cursorPosition = "X: N/A, Y: N/A";
                        }
                        else
                        {
                            // Coordinates are floored, so 201.9 is reported as 201, matching the
                            // pixel that contains the point.
                            cursorPosition = String.Format("X:{0:0} , Y:{1:0} ", Math.Floor(finalRelativeMousePosition.X), Math.Floor(finalRelativeMousePosition.Y));
                            // Pixel values are looked up only while pixel tracking is enabled;
                            // otherwise pixelValue stays empty.
                            if (this._trackPixel)
                            {
                                try
                                {
                                    // Preset to N/A so any path that finds no usable image still
                                    // reports something.
                                    pixelValue = String.Format("(N/A)");
                                    // With _keepAlive set and a converted image present, the
                                    // position is saved in CursorPosition and the lookup is
                                    // delegated to CalculateCurrentImagePixelValue.
                                    if (_keepAlive && this.DrawImageEnable && imageItem.NextConvertedImageFront != null)
                                    {
                                        CursorPosition = finalRelativeMousePosition;
                                        pixelValue = CalculateCurrentImagePixelValue(finalRelativeMousePosition, imageItem);
                                    }
                                    else if (!ShowingLogo)
                                    {
                                        // Check if the current algorithm is converted or raw image.
                                        var imageProcessingAlgorithm = this._processor.GetColorProcessing();
                                        // Get Converted or raw image for the image item.
                                        if (imageProcessingAlgorithm == ColorProcessingAlgorithm.NO_COLOR_PROCESSING)
                                        {
                                            // Only get the pixel if the image is complete.
                                            if (imageItem.NextConvertedImageFront != null && !imageItem.NextConvertedImageFront.IsIncomplete)
                                            {
                                                // Determine the position of the pixel in the managed image.
                                                uint bytesPerPixel = imageItem.NextConvertedImageFront.BitsPerPixel / 8;
                                                // The raw path reads the pixel straight from the
                                                // converted image buffer, which in this branch holds
                                                // the unprocessed data.
                                                int imgY = (int)Math.Floor(finalRelativeMousePosition.Y);
                                                int imgX = (int)Math.Floor(finalRelativeMousePosition.X);
                                                // Byte offset is row times stride plus column times
                                                // bytes per pixel; with stride 2448, 16 bits per
                                                // pixel, X 5 and Y 10 this gives 10 * 2448 + 5 * 2 =
                                                // 24490.
                                                int pixelBytePosition = imgY * (int)imageItem.NextConvertedImageFront.Stride + imgX * (int)bytesPerPixel;
                                                // The 4-byte buffer starts zeroed, so for 1- or
                                                // 2-byte pixels the upper bytes stay zero and
                                                // ToInt32 yields the plain value in the machine's
                                                // byte order.
                                                byte[] bytes = new byte[4];
                                                for (int i = 0; i < bytesPerPixel; i++)
                                                {
                                                    bytes[i] = imageItem.NextConvertedImageFront.NativeData[(pixelBytePosition + i)];
                                                }
                                                var result = BitConverter.ToInt32(bytes, 0);
                                                // The pixel format name comes first in the text,
                                                // followed by the numeric value.
                                                pixelValue = String.Format("({1}: {0})", result, imageItem.NextConvertedImageFront.PixelFormatName);
                                            }
                                        }
                                        else
                                        {
                                            // For any color-processing algorithm other than none,
                                            // the processed value is computed by the shared
                                            // helper.
                                            pixelValue = CalculateCurrentImagePixelValue(finalRelativeMousePosition, imageItem);
                                        }
                                    }
                                }
                                catch (Exception e)
                                {
                                    // A failed lookup, for example an offset past the end of
                                    // NativeData, is logged and shown as N/A instead of stopping
                                    // the update.
                                    log.Warn("Problem fetching pixel value info.", e);
                                    pixelValue = String.Format("(N/A)");
                                }
                            }
                            try
                            {
                                colorValue = String.Format("(N/A)");
                                // Depth values are only computed for depth payloads; for other
                                // images colorValue stays N/A.
                                bool isDepthImage = false;
                                if (imageItem != null && imageItem.ImageTag != null)
                                {
                                    isDepthImage = imageItem.ImageTag.ImageType == ImagePayloadType.ImagePayloadTypeDepthImage;
                                }
                                // Uses the same live-or-not-logo condition as the pixel lookup, so
                                // a logo displayed without keep-alive gives no depth value.
                                if (((_keepAlive && this.DrawImageEnable) || !ShowingLogo) && isDepthImage)
                                {
                                    colorValue = CalculateCurrentImageDepthValue(finalRelativeMousePosition, imageItem);
                                }
                            }
                            catch (Exception e)
                            {
                                log.Warn("Problem fetching pixel depth info.", e);
                                colorValue = String.Format("(N/A)");
                            }
                        }
                    }
                    else
                    {
                        // In the 3D view no image hit-testing is possible, so the last recorded 3D
                        // mouse position is reported and the pixel value is unavailable.
                        Point p = this._lastMousePosition3D;
                        cursorPosition = String.Format("X:{0:0} , Y:{1:0} ", Math.Floor(p.X), Math.Floor(p.Y));
                        pixelValue = String.Format("(N/A)");
                        colorValue = String.Format("N/A)");
                    }
                }
            }
            catch (Exception)
            {
            }
            // Cursor and pixel text are sent together, even when empty.
            try
            {
                // Update the cursor position tracker.
                this._informationTracker.UpdateCursorPositions(cursorPosition, pixelValue);
            }
            catch (Exception e)
            {
                log.Warn(String.Format("{0}Problem updating cursor position.", this._serialNumber), e);
            }
            try
            {
                // Update the depth tracker.
                // Keep the previous depth value when the 2D view is disabled.
                if (!this.Enable2DView)
                {
                    // In the 3D view the string set there is discarded and the previous 2D value
                    // is reused, so the tooltip text does not change.
                    colorValue = _depthValue;
                }

                this._informationTracker.UpdateDepthValue(colorValue);
                // Stored so UpdateCursorTooltip can show the same value without recomputing it.
                _depthValue = colorValue;
            }
            catch (Exception e)
            {
                log.Warn(String.Format("{0}Problem updating depth info.", this._serialNumber), e);
            }
            try
            {
                // cursorPosition is reused as a scratch string for the zoom and display-size
                // texts.
                cursorPosition = string.Empty;
                if (this.Enable2DView) // MultiviewMode
                {
                    // The percent format multiplies by 100 and rounds, so a ZoomLevel of 1.5 is
                    // shown as "150%"; the 3D zoom is shown with two decimals instead.
                    cursorPosition = string.Format("{0:0%}", ZoomLevel);
                }
                else
                {
                    cursorPosition = string.Format("{0:F2}", _zoom3D);
                }
                this._informationTracker.UpdateZoomLevel(cursorPosition);
            }
            catch (Exception e)
            {
                log.Warn(String.Format("{0}Problem updating zoom level.", this._serialNumber), e);
            }
            try
            {
                if (this.Enable2DView) // MultiviewMode
                {
                    // The 2D display size is the viewbox size scaled by the zoom level, so a 640
                    // by 480 viewbox at zoom 2 reports "(1280,960)"; in 3D the GL control's size
                    // is used.
                    cursorPosition = string.Format("({0:0},{1:0})", viewbox.ActualWidth * this.ZoomLevel,
                        viewbox.ActualHeight * this.ZoomLevel);
                }
                else
                {
                    cursorPosition = string.Format("({0:0},{1:0})", _glControl.Width, _glControl.Height);
                }
                this._informationTracker.UpdateDisplaySize(cursorPosition);
            }
            catch (Exception e)
            {
                log.Warn(String.Format("{0}Problem updating display size.", this._serialNumber), e);
            }
        }
        /// <summary>
        /// Updates the image label of the image at the given index.
        /// </summary>
        /// <param name="index">The index location of the image to place in the _images list.</param>
        /// <param name="imageIndex">The location of the image in the GenICam payload.</param>
        /// <param name="type">The PayloadType of the image being displayed.</param>
        private void UpdateImageLabels(int index, int imageIndex, ImagePayloadType type)
        {
            // Invoke runs the update synchronously on the UI thread, so this method can be called
            // from non-UI threads that deliver image data.
            this.Dispatcher.Invoke((Action)(() =>
            {
                // Empty or null names become "Unknown", and a name with the prefix has it removed
                // and underscores turned into spaces, so "IMAGE_PAYLOAD_TYPE_FOO_BAR" becomes "FOO
                // BAR".
                Func<string, string> processStringValue = (string raw) =>
                {
                    if (String.IsNullOrEmpty(raw))
                    {
                        return "Unknown";
                    }
                    else if (raw.StartsWith("IMAGE_PAYLOAD_TYPE_"))
                    {
                        return raw.Substring("IMAGE_PAYLOAD_TYPE_".Length).Replace("_", " ");
                    }
                    else
                        return raw;
                };
                // The label pairs the payload index with the type name, for example "2 - FOO BAR".
                String label = String.Format("{0} - {1}", imageIndex, processStringValue(type.ToString()));
                // Assigning only when the text differs avoids redundant writes on every frame.
                if (_images[index].Label != label)
                {
                    _images[index].Label = label;
                }
            }));
        }
        /// <summary>
        /// Rebuilds the inference overlay from one frame's chunk data, either as detection boxes or
        /// as a single classification label depending on _isInferenceDetection.
        /// </summary>
        private void UpdateInferenceInfo(ChunkImageInferenceInfo chunkData)
        {
            // Boxes are cleared first, so boxes from the previous frame disappear even when
            // drawing or labels are turned off.
            ClearInferenceBoundingBoxes();

            if (this.DrawImageEnable)
            {
                if (ShowInferenceLabel)
                {
                    if (this._isInferenceDetection)
                    {
                        // process detection info
                        for (short i = 0; i < chunkData.Boxes.Count; i++)
                        {
                            // Boxes are processed in order; rectangles are drawn and any other box
                            // type is logged and skipped.
                            var inferenceBoundingBox = chunkData.Boxes[i];
                            if (inferenceBoundingBox.BoxType == InferenceBoundingBoxType.RECTANGLE)
                            {
                                var itemClassId = inferenceBoundingBox.ClassId;
                                var itemClassConfidence = inferenceBoundingBox.Confidence;
                                var x1 = inferenceBoundingBox.RectangleTopLeftX;
                                var y1 = inferenceBoundingBox.RectangleTopLeftY;
                                var x2 = inferenceBoundingBox.RectangleBottomRightX;
                                var y2 = inferenceBoundingBox.RectangleBottomRightY;

                                // Confidence is a fraction while the minimum is in percent, so
                                // 0.873 becomes 87.3 and passes a threshold of 50.
                                if (itemClassConfidence * 100f >= this._inferenceLabelMinConfidence)
                                {
                                    var item_label = "";
                                    string class_name;
                                    // Classes missing from _inferenceLabelMap fall back to their
                                    // numeric id, for example "Class: 3".
                                    if (this._inferenceLabelMap.TryGetValue(itemClassId, out class_name))
                                    {
                                        item_label += class_name;
                                    }
                                    else
                                    {
                                        item_label += "Class: " + itemClassId.ToString();
                                    }

                                    // The percent format scales the fraction, so 0.873 appends "
                                    // 87.3%" after two spaces.
                                    item_label += itemClassConfidence.ToString("  #0.##%");
                                    // The box is given by its top-left and bottom-right corners in
                                    // the coordinates reported by the chunk data.
                                    AddInferenceRectangleBoundingBox(item_label,
                                        new Point(x1, y1),
                                        new Point(x2, y2));
                                }
                            }
                            else
                            {
                                log.Warn(String.Format("Bounding box type {0} is not supported.",
                                    inferenceBoundingBox.BoxType));
                            }
                        }
                    }
                    else
                    {
                        // process classification info
                        var InferenceLabel = "";
                        // Below the threshold the class name is left out, but the confidence line
                        // is still added, so the label always shows the confidence.
                        if ((chunkData.InferenceConfidence * 100) >= this._inferenceLabelMinConfidence)
                        {
                            string class_name;
                            if (this._inferenceLabelMap.TryGetValue(chunkData.InferenceResult, out class_name))
                            {
                                InferenceLabel += class_name;
                            }
                            else
                            {
                                InferenceLabel += "Class: " + chunkData.InferenceResult.ToString();
                            }
                        }
                        // The confidence goes on its own line beneath the class name.
                        InferenceLabel += "\nConfidence: ";
                        InferenceLabel += chunkData.InferenceConfidence.ToString("#0.##%");
                        // Inside this branch ShowInferenceLabel is true and _isInferenceDetection
                        // is false, so the label is always set visible here.
                        SetInferenceLabel(ShowInferenceLabel && !_isInferenceDetection, InferenceLabel);
                    }
                }
            }
        }
    }
}
