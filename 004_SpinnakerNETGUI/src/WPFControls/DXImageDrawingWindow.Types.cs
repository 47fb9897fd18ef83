/*
 * Takes each image list delivered by the camera's image-list event and turns it into state on the
 * enclosing window: per-image info rows, received and camera-reported frame rates, lossless
 * compression ratios, logged frame-ID gaps, and recorded frames. It then hands the list itself to
 * the window under _rawImageMutex and signals _rawImageReadyEvent. Every path through the listener
 * either releases the list or passes it to the window, which then owns it. The other nested types
 * hold per-image display state: heatmap and depth settings, a tag pairing an index with a payload
 * type, and a bindable ImageItem that owns two bitmap buffers.
 */
namespace SpinnakerNET.GUI.WPFControls
{
    using log4net;
    using Microsoft.Win32;
    using SpinnakerNET;
    using SpinnakerNET.GenApi;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Imaging;

    using MediaImage = System.Windows.Controls.Image;
    using TextBox = System.Windows.Controls.TextBox;
    using MenuItem = System.Windows.Controls.MenuItem;
    using System.Windows.Media;
    using SpinnakerNET.GUI.WinFormControls;
    using System.Security.Policy;

    internal partial class DXImageDrawingWindow : UserControl, IDrawingControl, INotifyPropertyChanged
    {
        /// <summary>
        /// The logger is keyed on ImageDrawingControl rather than on this class, so these messages
        /// appear under that logger's name.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(ImageDrawingControl));
        private static readonly ILog analytics = LogManager.GetLogger("Analytics");
        /// <summary>
        /// Callback object registered for image-list events. Its frame-ID, timestamp and
        /// compression history lives here, while the derived results are written straight into the
        /// enclosing window's fields.
        /// </summary>
        private class ImageListEventListener : ManagedImageListEventHandler
        {
            /// <summary>
            /// Counts image lists that got past the selected-image check. Zero marks the first one,
            /// which seeds the per-image min/max compression ratios.
            /// </summary>
            private long _grabbedImages;
            /// <summary>
            /// Last frame ID seen by the gap check in OnImageListEvent. It is kept apart from the
            /// pair below, which only the frame-rate calculation updates.
            /// </summary>
            private ulong _previousFrameID;
            private ulong _previousReadFrameID;
            private ulong _previousReadTimestamp;
            const string supportArticleUrl = "https://support.example/troubleshooting/image-consistency-errors/";
            /// <summary>
            /// Every result of this listener is pushed into this window. The camera passed to the
            /// constructor is not stored.
            /// </summary>
            private DXImageDrawingWindow _drawingWindow;
            private string _serialNumber = "";
            public double _minCompressionRatio = 0.5;
            public double _maxCompressionRatio = 0.5;
            private List<double> _compressionRatios = new List<double>();
            private List<double> _minCompressionRatios = new List<double>();
            private List<double> _maxCompressionRatios = new List<double>();

            public ImageListEventListener(IManagedCamera cam, DXImageDrawingWindow drawingWindow)
            {
                _drawingWindow = drawingWindow;
            }

            /// <summary>
            /// Derives the camera's own frame rate from two successive frame IDs and nanosecond
            /// timestamps. For example, IDs 100 then 110 with timestamps 500,000,000 ns apart give
            /// 10 / 0.5 s = 20 fps, written to _cameraLeaderFrameRateDX. A null image leaves all
            /// state unchanged.
            /// </summary>
            public void UpdateCameraLeaderFrameRate(IManagedImage pImage)
            {
                if (pImage == null)
                {
                    return;
                }

                ulong previousTimestamp = _previousReadTimestamp;
                ulong previousFrameId = _previousReadFrameID;

                ulong currentTimestamp = pImage.TimeStamp;
                ulong currentFrameId = pImage.FrameID;

                // The history is only re-seeded, with no rate computed, on the first call (stored
                // timestamp or ID still 0), or when the frame ID or timestamp did not increase,
                // such as after a camera restart. Keeping this check avoids a zero or
                // wrapped-around unsigned difference.
                if (!((currentFrameId > previousFrameId) && (currentTimestamp > previousTimestamp) && (previousTimestamp != 0)) || (previousFrameId == 0))
                {
                    // Update the previous frame ID and timestamp
                    _previousReadTimestamp = currentTimestamp;
                    _previousReadFrameID = currentFrameId;
                    return;
                }

                if ((currentTimestamp - previousTimestamp) != 0)
                {
                    // ns Timestamp
                    _drawingWindow._cameraLeaderFrameRateDX = ((currentFrameId - previousFrameId) / ((currentTimestamp - previousTimestamp) * (1e-9)));
                }

                // Update the previous frame ID and timestamp
                _previousReadTimestamp = currentTimestamp;
                _previousReadFrameID = currentFrameId;
            }

            /// <summary>
            /// Runs once per delivered list. It refreshes the info rows, rates, compression ratios
            /// and gap logs, records if a recording is running, and filters incomplete images.
            /// Finally it swaps the list into _rawImageList.
            /// </summary>
            protected override void OnImageListEvent(ManagedImageList localRawImageList)
            {
                // The image names are refreshed first, so the window's selection is current before
                // it is used to pick an image.
                _drawingWindow.UpdateImageListNames(localRawImageList);

                // Gets the one image the window has selected. When it is null, nothing else is
                // updated and the list is released at once.
                IManagedImage rawChunkImage = _drawingWindow.GetBySelectedIndex(localRawImageList);
                if (rawChunkImage == null)
                {
                    localRawImageList.Release();
                    return;
                }
                if (_drawingWindow.UsingInferenceCamera)
                {
                    // The camera's chunk nodes hold the inference results of the image just received.
                    _drawingWindow._rawImageChunkInferenceData = ChunkImageInferenceInfo.FromNodeMap(_drawingWindow._nodeMap);
                }

                int numImages = localRawImageList.Count;
                // The info rows are rebuilt only when the image count changes. The warning only
                // fires when every image is meant to be shown and fewer arrived, e.g. 3 rows
                // expected but 2 images received.
                if (_drawingWindow._imageInfoList.Count != numImages)
                {
                    if (_drawingWindow._selectedImageName == _allImagesName)
                    {
                        if (_drawingWindow._imageInfoList.Count > numImages)
                        {
                            log.Warn(string.Format("Expecting to display {0} image{1} but only {2} image{3} received. This can be related to the network hardware used, the CPU workload or the configuration of the network adapter. " +
                                "Try the tips found in {4} to reduce CPU workload",
                                _drawingWindow._imageInfoList.Count, _drawingWindow._imageInfoList.Count > 1 ? "s" : "", numImages, numImages > 1 ? "s are" : " is", supportArticleUrl));
                        }
                    }
                    _drawingWindow._imageInfoList.Clear();
                    _drawingWindow._imageInfoList.Capacity = numImages;
                    _drawingWindow._imageInfoList.AddRange(Enumerable.Range(0, numImages).Select(_ => new ImageInfo()));
                }

                // Guards the invariant the indexing loop below depends on: one ImageInfo row per
                // image in the list.
                Trace.Assert(_drawingWindow._imageInfoList.Count == numImages, "The number of ImageInfo should match the number of images in the ImageList.");

                //update local set of image info
                for (int i = 0; i < numImages; i++)
                {
                    _drawingWindow._imageInfoList[i].Width = localRawImageList[i].Width;
                    _drawingWindow._imageInfoList[i].Height = localRawImageList[i].Height;
                    _drawingWindow._imageInfoList[i].BPP = localRawImageList[i].BitsPerPixel;
                    _drawingWindow._imageInfoList[i].PixelFormat = localRawImageList[i].PixelFormatName;
                    _drawingWindow._imageInfoList[i].FrameId = localRawImageList[i].FrameID;
                    _drawingWindow._imageInfoList[i].Timestamp = localRawImageList[i].TimeStamp;
                    _drawingWindow._imageInfoList[i].StreamIndex = localRawImageList[i].StreamIndex;
                }

                // The received rate ticks once per list, not per image. The camera-reported rate
                // is taken from the selected image only.
                _drawingWindow._receivedFrameRate.UpdateFrameRate();
                UpdateCameraLeaderFrameRate(rawChunkImage);

                // The three ratio lists are rebuilt together whenever any of them is out of step
                // with the image count. Ratios restart at 0 and the min/max start at 0.5.
                if (_compressionRatios.Count != numImages || _minCompressionRatios.Count != numImages || _maxCompressionRatios.Count != numImages)
                {
                    _compressionRatios.Clear();
                    _minCompressionRatios.Clear();
                    _maxCompressionRatios.Clear();
                    for (int i = 0; i < numImages; i++)
                    {
                        _compressionRatios.Add(0);
                        _minCompressionRatios.Add(0.5);
                        _maxCompressionRatios.Add(0.5);
                    }
                }

                for (int i = 0; i < numImages; i++)
                {
                    if (_drawingWindow._losslessCompressionActive && !localRawImageList[i].IsIncomplete)
                    {
                        if (localRawImageList[i].ImageSize != 0)
                        {
                            // For example, a BufferSize of 4000 and an ImageSize of 1000 gives
                            // 4000 / 1000 / 2 = 2.00. A zero ImageSize is only logged, and the
                            // previous ratio for that slot is kept.
                            _compressionRatios[i] = (double)localRawImageList[i].BufferSize / localRawImageList[i].ImageSize / 2;
                        }
                        else
                        {
                            log.Error(string.Format("{0}Compression Ratio cannot be calculated", _serialNumber));
                        }

                        // On the very first list, min and max start from the current ratio, so the
                        // 0.5 placeholders never become the extremes.
                        if (_grabbedImages == 0)
                        {
                            _minCompressionRatios[i] = _maxCompressionRatios[i] = _compressionRatios[i];
                        }

                        _minCompressionRatios[i] = _compressionRatios[i] < _minCompressionRatios[i] ? _compressionRatios[i] : _minCompressionRatios[i];
                        _maxCompressionRatios[i] = _compressionRatios[i] > _maxCompressionRatios[i] ? _compressionRatios[i] : _maxCompressionRatios[i];

                        // The table shows only the current ratio to two decimals. The running
                        // min/max are kept in this listener and are not written here.
                        _drawingWindow._imageInfoList[i].CompressionRatio = string.Format("{0:0.00}", _compressionRatios[i]);
                    }
                    else
                    {
                        // Slots show N/A when compression is off or that image is incomplete.
                        // Their stored ratios and min/max are left untouched.
                        _drawingWindow._imageInfoList[i].CompressionRatio = "N/A";
                    }
                }
                _grabbedImages++;
                _drawingWindow._grabbedImagesDX = _grabbedImages;

                // The gap check is skipped until a frame ID has been stored. IDs 0 and 1 are also
                // ignored, since they occur when the counter starts over.
                if (_previousFrameID != 0)
                {
                    ulong frameId = rawChunkImage.FrameID;
                    ulong diff = frameId - _previousFrameID;

                    if (frameId != 0 && frameId != 1)
                    {
                        // Because diff is unsigned, it is only read when the ID grew. For example,
                        // a previous ID of 10 and a current ID of 14 gives diff 4, logged as 3
                        // missing frame IDs.
                        if (frameId > _previousFrameID && diff > 1)
                        {
                            log.Debug(string.Format("{0} Frame grab loop detected missing {1} frame ID{2}.  FrameID: Current={3}, Previous={4}",
                                _serialNumber, diff - 1, diff > 2 ? "s" : "", frameId, _previousFrameID));
                        }
                        else if (frameId < _previousFrameID)
                        {
                            log.Debug(string.Format("{0} Frame grab loop unexpectedly grab frame IDs in reverse order.  FrameID: Current={1}, Previous={2}",
                                _serialNumber, frameId, _previousFrameID));
                        }
                    }
                }
                _previousFrameID = rawChunkImage.FrameID;

                // Recording happens before the incomplete-image filter below, so incomplete images
                // are still appended even when they are not displayed.
                if (_drawingWindow.RecordingInProgress)
                {
                    if (rawChunkImage != null)
                    {
                        // Append displayed image to file
                        _drawingWindow.RecorderControl.AppendImage(rawChunkImage);
                    }
                }

                // An incomplete image is always logged as a warning. It is dropped, and the whole
                // list released, only when DisplayIncomplete is off.
                if (rawChunkImage.IsIncomplete)
                {
                    log.Warn(string.Format("Image received with incomplete status \"{0}\". " +
                        "This can be related to the network hardware used, the CPU workload or the configuration of the network adapter. " +
                        "Try enabling jumbo packets, adjusting packet size/delay and other solutions found in {1}",
                        rawChunkImage.ImageStatus.ToString(), supportArticleUrl));
                    if (!_drawingWindow.DisplayIncomplete)
                    {
                        if (rawChunkImage != null)
                        {
                            // Clean up image
                            localRawImageList.Release();
                            localRawImageList = null;
                        }
                        return;
                    }
                }

                // Waits at most 1 ms for the mutex. If the consumer holds it, this list is
                // released and the frame is skipped, so the event callback does not block.
                bool acquired = _drawingWindow._rawImageMutex.WaitOne(1);
                if (!acquired)
                {
                    log.Debug(string.Format("{0}In OnImageEvent. Failed to acquire _rawImageMutex", _serialNumber));
                    if (localRawImageList != null)
                    {
                        // Clean up image
                        localRawImageList.Release();
                        localRawImageList = null;
                    }
                    return;
                }

                // The list already held by the window is released and replaced, so only the newest
                // list is kept. Any exception from that release is swallowed so the handover still
                // completes.
                if (_drawingWindow._rawImageList != null)
                {
                    try
                    {
                        _drawingWindow._rawImageList.Release();
                        _drawingWindow._rawImageList = null;
                    }
                    catch (Exception)
                    {
                        // Ignore exception
                    }
                }
                _drawingWindow._rawImageList = localRawImageList;

                // The mutex is released before the ready event is set, so a thread woken by the
                // event can acquire the mutex to read _rawImageList.
                _drawingWindow._rawImageMutex.ReleaseMutex();
                _drawingWindow._rawImageReadyEvent.Set();
            }
        }

        internal delegate void UpdateStreamInformationEvent(ImageStreamInformation information);
        internal delegate void OnUpdateCursorInformationEvent(ImageStreamInformation information);
        internal delegate void UpdateErrorTextEvent(string messageText);

        /// <summary>
        /// Heatmap options for one image. The constructor defaults give a blue-to-red map spanning
        /// 0 to 100 percent, turned off.
        /// </summary>
        public class HeatmapSettings
        {
            public bool Enable { get; set; }
            public HeatmapColor LowerColorEnum { get; set; }
            public HeatmapColor UpperColorEnum { get; set; }
            public uint PixelFloorPercent { get; set; }
            public uint PixelCeilingPercent { get; set; }
            public uint InvalidValue { get; set; }

            public HeatmapSettings(bool enable = false, HeatmapColor lowerColorEnum = HeatmapColor.HEATMAP_BLUE,
                HeatmapColor upperColorEnum = HeatmapColor.HEATMAP_RED, uint pixelFloorPercent = 0,
                uint pixelCeilingPercent = 100, uint invalidValue = 0)
            {
                Enable = enable;
                LowerColorEnum = lowerColorEnum;
                UpperColorEnum = upperColorEnum;
                PixelFloorPercent = pixelFloorPercent;
                PixelCeilingPercent = pixelCeilingPercent;
                InvalidValue = invalidValue;
            }
        }

        public class ImageDisplaySetting
        {
            public HeatmapSettings heatmapSetting;
            public bool enableDepthMap = false;
            public bool showDepthInfo = false;

            /// <summary>
            /// The match is a case-insensitive substring test on the image name. Any name
            /// containing disparity gets the demo heatmap and depth display turned on. All other
            /// names keep the defaults.
            /// </summary>
            public ImageDisplaySetting(string imageName = "")
            {
                heatmapSetting = new HeatmapSettings()
                {
                    Enable = false,
                    LowerColorEnum = HeatmapColor.HEATMAP_BLUE,
                    UpperColorEnum = HeatmapColor.HEATMAP_RED,
                    PixelFloorPercent = 0,
                    PixelCeilingPercent = 100,
                    InvalidValue = 0
                };

                // default demo parameter for disparity
                if (imageName.ToLower().Contains("disparity"))
                {
                    heatmapSetting.Enable = true;
                    heatmapSetting.LowerColorEnum = HeatmapColor.HEATMAP_YELLOW;
                    heatmapSetting.UpperColorEnum = HeatmapColor.HEATMAP_GREEN;
                    heatmapSetting.PixelFloorPercent = 2;
                    heatmapSetting.PixelCeilingPercent = 31;
                    heatmapSetting.InvalidValue = 0;
                    enableDepthMap = true;
                    showDepthInfo = true;

                }
            }
        }

        /// <summary>
        /// Pairs an image's position in the list with its payload type. Both values can be changed
        /// after construction.
        /// </summary>
        public class ImageTag
        {
            private int _imageIndex;
            private ImagePayloadType _imageType;

            public ImageTag(int imageIndex, ImagePayloadType imageType)
            {
                _imageIndex = imageIndex;
                _imageType = imageType;
            }

            public int ImageIndex
            {
                get { return _imageIndex; }
                set { _imageIndex = value; }
            }

            public ImagePayloadType ImageType
            {
                get { return _imageType; }
                set { _imageType = value; }
            }
        }

        /// <summary>
        /// Bindable entry for one displayed image. It holds two same-sized WriteableBitmaps plus a
        /// ManagedImage created over each bitmap's BackBuffer pointer by InitBuffers, giving a
        /// front/back pair.
        /// </summary>
        public class ImageItem : INotifyPropertyChanged
        {
            public System.Windows.Size RenderedBitmapSize;
            public WriteableBitmap RenderedBitmapFront;
            public WriteableBitmap RenderedBitmapBack;

            public IManagedImage NextConvertedImageFront = null;
            public IManagedImage NextConvertedImageBack = null;

            private ImageSource _imageSource;
            private ImageTag _imageTag;
            private string _label;

            public event PropertyChangedEventHandler PropertyChanged;

            public ImageItem()
            {
                RenderedBitmapSize = new System.Windows.Size(0, 0);
                RenderedBitmapFront = null;
                RenderedBitmapBack = null;
                NextConvertedImageFront = null;
                NextConvertedImageBack = null;
                _label = "Unknown";
            }

            /// <summary>
            /// The finalizer disposes the ManagedImage pair. It does not touch the bitmaps.
            /// </summary>
            ~ImageItem()
            {
                if (NextConvertedImageFront != null)
                {
                    NextConvertedImageFront.Dispose();
                    NextConvertedImageFront = null;
                }
                if (NextConvertedImageBack != null)
                {
                    NextConvertedImageBack.Dispose();
                    NextConvertedImageBack = null;
                }
            }

            /// <summary>
            /// Replaces both bitmaps and both ManagedImage views at the given size. The views are
            /// always BGR8, whatever pixelFormat is passed, and the offsets are cast to uint, as
            /// are width and height.
            /// </summary>
            public unsafe void InitBuffers(int width, int height, int offsetX, int offsetY, System.Windows.Media.PixelFormat pixelFormat)
            {
                RenderedBitmapSize = new System.Windows.Size(width, height);
                RenderedBitmapFront = new WriteableBitmap(width, height, 96, 96, pixelFormat, null);
                RenderedBitmapBack = new WriteableBitmap(width, height, 96, 96, pixelFormat, null);

                // Create images with the rendered bitmap data pointer set to the appropriate back-buffer
                NextConvertedImageFront = new ManagedImage((uint)width, (uint)height, (uint)offsetX, (uint)offsetY, PixelFormatEnums.BGR8, (void*)RenderedBitmapFront.BackBuffer);
                NextConvertedImageBack = new ManagedImage((uint)width, (uint)height, (uint)offsetX, (uint)offsetY, PixelFormatEnums.BGR8, (void*)RenderedBitmapBack.BackBuffer);
            }

            public ImageSource ImageSource
            {
                get { return _imageSource; }
                set
                {
                    // ImageSource and ImageTag are compared by reference, so assigning the same
                    // instance raises no change notification.
                    if (_imageSource != value)
                    {
                        _imageSource = value;
                        OnPropertyChanged("ImageSource");
                    }
                }

            }

            public ImageTag ImageTag
            {
                get { return _imageTag; }
                set
                {
                    if (_imageTag != value)
                    {
                        _imageTag = value;
                        OnPropertyChanged("ImageTag");
                    }
                }
            }

            public string Label
            {
                get { return _label; }
                set { if (_label != value) { _label = value; OnPropertyChanged("Label"); } }
            }

            protected virtual void OnPropertyChanged(string propertyName)
            {
                // The null-conditional call means raising a change with no subscribers does
                // nothing.
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
