using System;
using System.Threading;
using System.Collections.Concurrent;
using System.Windows;

using log4net;
using System.Runtime.ExceptionServices;

namespace SpinnakerNET.GUI.WPFControls
{
    /// <summary>
    /// WPF-friendly class for running and handling video capture.
    /// </summary>
    class WPFCameraCaptureThread : IDisposable
    {
        /// <summary>
        /// Shared reference to the logging service.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(WPFCameraCaptureThread));

        /// <summary>
        /// Shared reference to the camera that this class uses.
        /// </summary>
        private readonly IManagedCamera _camera;

        /// <summary>
        /// Shared reference to the raw grabbed image.
        /// </summary>
        private IManagedImage _localRawImage;

        /// <summary>
        /// Shared reference to the processed grabbed image.
        /// </summary>
        private IManagedImage _convertedImage;

        /// <summary>
        /// Shared reference to the polarized image.
        /// </summary>
        private IManagedImage _polarizedImage;

        /// <summary>
        /// Local capture state flag, separate from camera flag.
        /// </summary>
        private volatile bool _runStatus;

        /// <summary>
        /// Internal reference for the local grab thread.
        /// </summary>
        private Thread _localRawImageThread;

        /// <summary>
        /// Internal reference for the process conversion thread.
        /// </summary>
        private Thread _convertImageThread;

        /// <summary>
        /// Reference to the drawing window that handles actual drawing of images to screen.
        /// </summary>
        private readonly DXImageDrawingWindow _drawingWindow;

        /// <summary>
        /// Number of grabbed and displayed images.
        /// </summary>
        private long _grabbedImages;

        /// <summary>
        /// Counters for the frame rate calculator.
        /// </summary>
        private readonly FrameRateCalculator _processedFrameRate = new FrameRateCalculator(10);
        /// <summary>
        /// The received rate counts every frame GetNextImage returns, including incomplete ones
        /// that are then dropped. The processed rate counts only frames ConvertLoop converted
        /// successfully.
        /// </summary>
        private readonly FrameRateCalculator _receivedFrameRate = new FrameRateCalculator(10);

        /// <summary>
        /// Mutex for managing image conversions and 
        /// </summary>
        private readonly Mutex _convertedImageMutex;

        /// <summary>
        /// Mouse position on displayed image.
        /// </summary>
        private Point _cursorPosition;

        /// <summary>
        /// Delegate type for the delegate to output image grab data.
        /// </summary>
        /// <param name="image"> Reference to the image that is grabbed. </param>
        internal delegate void RawImageGrabbedEvent(ref IManagedImage image);

        /// <summary>
        /// Image Information structure.
        /// </summary>
        private ImageInfo _imageInfo;

        /// <summary>
        /// Data chunk of the raw image.
        /// </summary>
        private ManagedChunkData _rawImageChunkData;

        /// <summary>
        /// Queue of images to convert.
        /// </summary>
        private ConcurrentQueue<IManagedImage> _localRawImageQueue = new ConcurrentQueue<IManagedImage>();

        /// <summary>
        /// Mutex to manage checking and setting the pixel value.
        /// </summary>
        private readonly Mutex _pixelValueMutex;

        /// <summary>
        /// Serial number of camera.
        /// </summary>
        private string _serialNumber = "";

        /// <summary>
        /// Pixel value at cursor position in converted image.
        /// </summary>
        private string _pixelValue = "";

        /// <summary>
        /// Track if the thread has been disposed.
        /// </summary>
        private bool _isDisposed = false;

        /// <summary>
        /// Polarization method.
        /// </summary>
        private PolarizationMethod _polarizationMethod = PolarizationMethod.POLAR_OFF;

        /// <summary>
        /// Keep track of frame ID in order to verify no frame was skipped.
        /// </summary>
        private ulong _previousFrameID = 0;

        /// <summary>
        /// Polarization algorithm, changes with camera model.
        /// </summary>
        private PolarizationSupport _polarizationSupport;

        /// <summary>
        /// Constructor for the class, sets up elements of the class with passed parameters.
        /// </summary>
        /// <param name="initCamera"> Camera the capture thread will use. </param>
        /// <param name="window"> Window the capture thread will draw to. </param>
        public WPFCameraCaptureThread(IManagedCamera initCamera, DXImageDrawingWindow window)
        {
            // GrabLoop pulls frames into a queue that never holds more than the newest frame.
            // ConvertLoop takes that frame, converts it under _convertedImageMutex and signals the
            // drawing window. Both loops run until _runStatus is cleared by StopCapture.
            this._camera = initCamera;
            // Mutex is thread-affine: whichever thread acquires it must be the one to release it,
            // so ConvertLoop waits and releases on its own thread.
            this._convertedImageMutex = new Mutex();
            this._pixelValueMutex = new Mutex();
            this._drawingWindow = window;
            this._runStatus = false;
            this._imageInfo = new ImageInfo();
        }

        /// <summary>
        /// Default destructor.
        /// </summary>
        ~WPFCameraCaptureThread()
        {
            // The finalizer passes false, so managed images are left to their own finalizers and
            // the drawing window is not signalled.
            Dispose(false);
        }

        /// <summary>
        /// Clean up if disposed.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);

            System.GC.SuppressFinalize(this);
        }

        internal void SetPolarizationMethod(PolarizationMethod polarizationMethod)
        {
            this._polarizationMethod = polarizationMethod;
        }

        /// <summary>
        /// Clean up if passed use_disposing=true.
        /// </summary>
        /// <param name="disposing"> If dispose was used or not. </param>
        protected virtual void Dispose(bool disposing)
        {
            if (this._isDisposed)
                return;

            // Dispose neither clears _runStatus nor joins the grab and convert threads. Only
            // StopCapture stops them.
            if (disposing)
            {
                // Clear raw image queue and objects if they exists
                while (!_localRawImageQueue.IsEmpty) {
                    IManagedImage image;
                    if (_localRawImageQueue.TryDequeue(out image)) {
                        image.Dispose();
                    }
                }
                if (_localRawImage != null) {
                    _localRawImage.Dispose();
                    _localRawImage = null;
                }
                if (_convertedImage != null) {
                    _convertedImage.Dispose();
                    _convertedImage = null;
                }
                if (_polarizedImage != null) {
                    _polarizedImage.Dispose();
                    _polarizedImage = null;
                }

                // Release drawing waithandle possibly waiting for thread.
                if (_drawingWindow != null) {
                    // Wakes a drawing thread that may still be waiting for a frame that will never
                    // come.
                    _drawingWindow.SetImageReadyEvent();
                }
            }

            this._isDisposed = true;
        }


        /// <summary>
        /// Image information, such as dimensions, pixel format, etc.
        /// </summary>
        internal ImageInfo RawImageInfo
        {
            get { return _imageInfo; }
            set { _imageInfo = value; }
        }

        /// <summary>
        /// Chunk data from the image.
        /// </summary>
        internal ManagedChunkData RawImageChunkData
        {
            get { return _rawImageChunkData; }
            set { _rawImageChunkData = value; }
        }

        /// <summary>
        /// Mutex to manage reading and writing of the converted image.
        /// </summary>
        internal Mutex ConvertedImageMutex
        {
            get { return _convertedImageMutex; }
        }

        /// <summary>
        /// Pixel value string in the converted image.
        /// </summary>
        internal string ConvertedImagePixelValue
        {
            get
            {
                try
                {
                    this._pixelValueMutex.WaitOne();
                    return this._pixelValue;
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
                    this._pixelValueMutex.WaitOne();
                    this._pixelValue = value;
                }
                catch { }
                finally
                {
                    _pixelValueMutex.ReleaseMutex();
                }
            }
        }

        /// <summary>
        /// Mouse position on the displayed image.
        /// </summary>
        internal Point CursorPosition
        {
            get { return _cursorPosition; }
            set { _cursorPosition = value; }
        }

        /// <summary>
        /// Reference to the current image.
        /// </summary>
        public IManagedImage ConvertedImage
        {
            get
            {
                bool gotMutex = false;

                try
                {
                    // Returns null if the mutex is not free within 1000 ms. To use the image after
                    // this returns, hold ConvertedImageMutex: ConvertLoop disposes the old image
                    // under that mutex when the next frame is converted.
                    gotMutex = this._convertedImageMutex.WaitOne(1000);
                    if (gotMutex)
                    {
                        return _convertedImage;
                    }
                    else
                    {
                        return null;
                    }
                }
                catch (System.Exception)
                {
                    return null;
                }
                finally
                {
                    if (gotMutex)
                    {
                        _convertedImageMutex.ReleaseMutex();
                    }
                }
            }
        }

        /// <summary>
        /// Copy of the raw image.
        /// </summary>
        public IManagedImage CopiedRawImage
        {
            get
            {
                try
                {
                    // Create empty image and fill with raw image from the queue
                    IManagedImage result = new ManagedImage();
                    // Takes the frame out of the queue, so ConvertLoop never sees it and the
                    // caller owns and must dispose it. Blocks, polling every 1 ms, until the grab
                    // loop queues a frame, or returns null once capture has stopped or the grab
                    // loop has ended.
                    while (!_localRawImageQueue.TryDequeue(out result))
                    {
                        if (!_runStatus || _localRawImageThread == null || !_localRawImageThread.IsAlive)
                            return null;
                        Thread.Sleep(1);
                    }
                    return result;
                }
                catch (System.Exception)
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// Copied processed image.
        /// </summary>
        public IManagedImage CopiedConvertedImage
        {
            get
            {
                bool gotMutex = false;

                try
                {
                    gotMutex = this._convertedImageMutex.WaitOne(1000);
                    if (!gotMutex)
                        return null;

                    ManagedImage result = new ManagedImage();
                    // A deep copy, so the caller's image stays valid after ConvertLoop disposes
                    // _convertedImage for the next frame.
                    result.DeepCopy(_convertedImage);
                    return result;
                }
                catch (System.Exception)
                {
                    return null;
                }
                finally
                {
                    if (gotMutex)
                        this._convertedImageMutex.ReleaseMutex();
                }
            }
        }

        /// <summary>
        /// Number of images grabbed and displayed.
        /// </summary>
        public long GrabbedImages
        {
            get { return _grabbedImages; }
        }

        /// <summary>
        /// Public start capture function, starts the background capture thread.
        /// </summary>
        public void StartCapture()
        {
            // Locked together with StopCapture so a start and a stop cannot interleave their flag
            // and state changes.
            lock (this)
            {
                _runStatus = true;
                // Resetting the count makes the first frame of this run refill width, height,
                // pixel format and BPP in _imageInfo.
                _grabbedImages = 0;

                // Initialize polarization parameters
                this._polarizationMethod = this._drawingWindow.GetPolarAlgorithm();
                this._polarizationSupport = this._drawingWindow.GetPolarSupport();

                // Construct start grab prefix that will passed to log traces.
                try
                {
                    DeviceInformation devinfo = new DeviceInformation(this._camera.GetTLDeviceNodeMap());

                    // Becomes a log prefix of the form "[SN:<DeviceID>] ", or nothing when the ID
                    // is empty or could not be read.
                    _serialNumber = !string.IsNullOrEmpty(devinfo.DeviceID) ? string.Format("[SN:{0}] ", devinfo.DeviceID) : "";
                }
                catch (System.Exception e)
                {
                    log.Warn("There was a problem fetching DeviceID.", e);
                    _serialNumber = "";
                }
            }

            // Start thread to run grab loop.
            _localRawImageThread = new Thread(GrabLoop)
            {
                Priority = System.Threading.ThreadPriority.Highest
            };

            // Start thread to run conversion loop.
            _convertImageThread = new Thread(ConvertLoop)
            {
                Priority = ThreadPriority.Normal
            };

            // Start grabbing thread.
            _localRawImageThread.Start();

            // Start conversion thread.
            _convertImageThread.Start();
        }

        /// <summary>
        /// Public stop capture function, stops the capture thread.
        /// </summary>
        public void StopCapture()
        {
            // Synchronized stop capture
            if (IsRunning())
            {
                lock (this)
                {
                    // Both loops test this flag at the top of each pass. GetNextImage times out
                    // after 1000 ms, so the grab loop notices within about a second even with no
                    // frames arriving.
                    _runStatus = false;

                    try
                    {
                        // Enable calling thread to continue executing even if the image acquisition thread is waiting for next eventsource signal.
                        if (_drawingWindow != null)
                        {
                            // Signalled before Join so a drawing thread waiting on the event does
                            // not hold up shutdown.
                            _drawingWindow.SetImageReadyEvent();
                        }

                        // Wait till the thread is completely finished
                        _localRawImageThread.Join();
                        // Threads are created as foreground threads, so they keep the process
                        // alive until they have joined here.
                        _convertImageThread.Join();
                    }
                    catch (System.Exception e)
                    {
                        log.Error(string.Format("Stopcapture thread end exception: {0}", e));
                        PrintError(e.Message);
                    }

                    // Leave camera in non-acquisition mode
                    try
                    {
                        // Runs only after both loops have joined, so neither is still inside
                        // GetNextImage or a conversion when acquisition ends.
                        _camera.EndAcquisition();
                    }
                    catch (System.Exception e)
                    {
                        log.Error(string.Format("exception: {0}", e));
                    }

                    // Add "Acquisition Ended" to logging so it's clear when the camera stops producing frames. 
                    log.Logger.Log(null, log4net.Core.Level.Notice, string.Format("{1}Acquisition Ended. [{0}] images grabbed.", _grabbedImages, _serialNumber), null);
                }
            }
        }

        /// <summary>
        /// Public is running function, lets any external process know if the capture thread is running.
        /// </summary>
        /// <returns> If running return true, false if not. </returns>
        public bool IsRunning()
        {
            // _runStatus is volatile, so other threads see a stop request without taking a lock.
            return _runStatus;
        }

        /// <summary>
        /// Main camera grab loop that the capture thread uses to grab new camera frames.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        public void GrabLoop()
        {
            log.Debug(string.Format("{0}Entering grab loop.", _serialNumber));

            while (_runStatus)
            {
                try
                {
                    try
                    {
                        // Retrieve raw image 
                        IManagedImage rawImage = this._camera.GetNextImage(1000);

                        // Update received image count
                        _receivedFrameRate.UpdateFrameRate();

                        // We don't need to lock/synchronize this, because we don't need it to be thread-safe
                        if (_grabbedImages == 0)
                        {
                            // Only the first frame of a run sets size and format. Later frames
                            // update ID, timestamp and chunk data, so chunk data is never taken
                            // from the first frame.
                            _imageInfo.Width = rawImage.Width;
                            _imageInfo.Height = rawImage.Height;
                            _imageInfo.PixelFormat = rawImage.PixelFormatName;
                            _imageInfo.BPP = rawImage.BitsPerPixel;
                            _imageInfo.FrameId = rawImage.FrameID;
                            _imageInfo.Timestamp = rawImage.TimeStamp;
                        }
                        else
                        {
                            _imageInfo.FrameId = rawImage.FrameID;
                            _imageInfo.Timestamp = rawImage.TimeStamp;
                            _rawImageChunkData = rawImage.ChunkData;
                        }

                        // Increment image count
                        _grabbedImages++;

                        // Validate frame ID
                        if (_previousFrameID != 0)
                        {
                            // _previousFrameID of 0 means no frame has been seen yet. A current ID
                            // of 0 or 1 is treated as a counter restart and not checked. Example:
                            // previous 10, current 13 gives a gap of 3 and logs "missing 2 frame
                            // IDs".
                            ulong currentFrameID = rawImage.FrameID;

                            // We're expecting in an exact increment of 1.
                            ulong frameIdGap = currentFrameID - _previousFrameID;

                            // GEV pseudo frame ID starts at 1. Test device does not follow this though.
                            if (currentFrameID != 0 && currentFrameID != 1)
                            {
                                // We actaully skipped something:
                                if (frameIdGap > 1)
                                {
                                    // We expect to see 1 to n-1 frames missing here. 
                                    log.Debug(string.Format("{0} Frame grab loop detected missing {1} frame ID{2}.  FrameID: Current={3}, Previous={4}", _serialNumber, frameIdGap - 1, frameIdGap > 2 ? "s" : "", currentFrameID, _previousFrameID));
                                }

                                // Frame ID reversed
                                else if (frameIdGap < 0)
                                {
                                    // That should be worth a notice
                                    log.Debug(string.Format("{0} Frame grab loop unexpectely grab frame IDs in reverse order.  FrameID: Current={1}, Previous={2}", _serialNumber, currentFrameID, _previousFrameID));
                                }
                            }
                        }

                        // Save most recent previous frame (save before drop logic below)
                        _previousFrameID = rawImage.FrameID;

                        // Check for dropped frames
                        if (rawImage.IsIncomplete)
                        {
                            log.Warn(String.Format("Image received with incomplete status \"{0}\".", rawImage.ImageStatus.ToString()));

                            // Drop image if necessary
                            if (!_drawingWindow.DisplayIncomplete)
                            {
                                rawImage.Dispose();
                                continue;
                            }
                        }

                        // Clear queue of rawImages.
                        while (!_localRawImageQueue.IsEmpty) {
                            IManagedImage temp;
                            if (_localRawImageQueue.TryDequeue(out temp)) {
                                temp.Dispose();
                            }
                        }
                        // Add new rawImage.
                        _localRawImageQueue.Enqueue(rawImage);


                        // If recording, append image to recorder 
                        if (this._drawingWindow.RecordingInProgress)
                        {
                            // The recorder gets the same instance that was queued. That instance
                            // is later disposed by ConvertLoop or by the next drain above.
                            this._drawingWindow.RecorderControl.AppendImage(rawImage);
                        }

                    }
                    catch (SpinnakerException sEx)
                    {
                        // This needs to be caught separately because we don't want to break
                        // the entire capture loop for 1 failure in image convert.

                        // Check if we're stopping acquisition; to stop acquistion Spinnaker
                        // will throw a -1011 TIMEOUT error, which is unhandled in the API.
                        // We would want to silently continue here and allow the _runStatus to stop
                        // the grabLoop.
                        if (_runStatus)
                        {
                            if (sEx.ErrorCode == Spinnaker.LibSpinnaker_CS.SPINNAKER_ERR.SPINNAKER_ERR_TIMEOUT)
                            { //-1011
                              // Event time out error
                                log.Debug(sEx.Message);
                            }
                            else if (sEx.ErrorCode == Spinnaker.LibSpinnaker_CS.SPINNAKER_ERR.SPINNAKER_ERR_IO)
                            {  //-1010
                              // Device is not plugged, this one needs a hard stop.
                                log.Error(sEx.Message);
                                log.Error("Stopping Image Grabbing Thread.");
                                // An IO error ends only this thread; _runStatus stays true, so
                                // ConvertLoop keeps running until StopCapture.
                                return; // Kill thread
                            }
                            else
                            {
                                // Log error
                                log.Error(sEx.Message);
                            }
                        }
                        continue;
                    }
                    catch (Exception e)
                    {
                        if (_runStatus)
                        {
                            log.Error(e.Message);
                        }
                        continue;
                    }
                }
                catch (SpinnakerException e)
                {
                    // This covers stopping sequences.
                    if (_runStatus)
                    {
                        log.Error(string.Format("{0} Grab loop had an error.", _serialNumber), e);
                    }
                    continue;
                }

                // Reached only after a grab that did not hit continue, so any error text is
                // cleared once frames flow again.
                _drawingWindow.SetErrorTextMessage(string.Empty);
            }
        }

        /// <summary>
        /// Main convert loop, continuously converts images in queue that the grabloop fills and makes
        /// available for possible display.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        public unsafe void ConvertLoop()
        {
            bool mutexResult = false;
            double previousTimestamp = _processedFrameRate.GetElapsedTimeInMilliseconds();

            while (_runStatus)
            {
                try
                {

                    // Remove previous raw image.
                    if (_localRawImage != null)
                        _localRawImage.Dispose();

                    // Update localRawImage with most recent image, acquire mutex
                    if (_localRawImageQueue.TryDequeue(out _localRawImage))
                    {
                        try
                        {
                            // On timeout this frame is skipped without drawing. The finally block
                            // sees mutexResult false and does not release.
                            if (!_convertedImageMutex.WaitOne(1000))
                            {
                                mutexResult = false;
                                continue;
                            }

                            // Mutex succeeded
                            mutexResult = true;

                            // remove use stale converted _convertedImage.
                            if (_convertedImage != null)
                                _convertedImage.Dispose();

                            // Decides both whether color-polarized output is turned into RGB8 and
                            // whether the raw pixel value is read out below.
                            ColorProcessingAlgorithm pixelDecodingMethod = ManagedImage.GetDefaultColorProcessing();

                            // convert for any polarized cameras
                            switch (_polarizationSupport)
                            {
                                case PolarizationSupport.POLARSUPPORT_MONO:
                                    // convert mono polarized image
                                    this.GetPolarizationImage();

                                     // Dispose of polarized image. 
                                    if(_polarizedImage != null)
                                        _polarizedImage.Dispose();
                                    break;
                                case PolarizationSupport.POLARSUPPORT_COLOR:
                                    // convert color polarized image
                                    this.GetPolarizationImage();

                                    // Dispose of polarized image. 
                                    if (_polarizedImage != null)
                                        _polarizedImage.Dispose();
                                    
                                    //cancel color image decoding if raw is displayed, to avoid Pseudo BayerRGBPolarized display Unsupported error.
                                    if (pixelDecodingMethod != ColorProcessingAlgorithm.NO_COLOR_PROCESSING)
                                    {
                                        IManagedImage polarConverted = this._convertedImage.Convert(PixelFormatEnums.RGB8);
                                        this._convertedImage.Dispose();
                                        this._convertedImage = polarConverted;
                                    }
                                    break;
                                default:
                                    // Non-polarized cameras always go straight to RGB8, whatever
                                    // polarization method is set.
                                    this._convertedImage = _localRawImage.Convert(PixelFormatEnums.RGB8);
                                    break;
                            }
                            // Update processed image count
                            _processedFrameRate.UpdateFrameRate();
                            // Clear error in spinbox since processing has succeeded
                            _drawingWindow.SetErrorTextMessage(string.Empty);

                            // Write pixel value at cursor point
                            if (pixelDecodingMethod == ColorProcessingAlgorithm.NO_COLOR_PROCESSING)
                            {
                                // Calculate height and width to then convert screen pixel to raw image pixel
                                double cursorHeight = _cursorPosition.Y;
                                // The cursor is taken in raw image pixels. A coordinate of exactly
                                // 0 counts as outside and gives "(N/A)".
                                double cursorWidth = _cursorPosition.X;

                                // Pixel is valid
                                if (cursorHeight > 0.0 && cursorHeight < _localRawImage.Height && cursorWidth > 0.0 && cursorWidth < _localRawImage.Width)
                                {
                                    // Calculate bytes per pixel
                                    uint bytePerPixel = _localRawImage.BitsPerPixel / 8;

                                    // Calculate position of pixel byte representation in array of size 
                                    int bytePos = (int)(Math.Floor(cursorHeight) * _localRawImage.Stride + Math.Floor(cursorWidth) * bytePerPixel);

                                    // Copy correct number of bytes into byte array
                                    byte[] data = new byte[4];
                                    // The buffer starts zeroed and holds up to 4 bytes. On a
                                    // little-endian machine a 2-byte pixel 0x34 0x12 reads as
                                    // 4660. BitsPerPixel is divided by 8 with truncation, so 12
                                    // bits reads 1 byte.
                                    for (int i = 0; i < bytePerPixel && i < data.Length; i++)
                                    {
                                        data[i] = _localRawImage.NativeData[bytePos + i];
                                    }

                                    // Convert array of bytes into the correct type
                                    int value = 0;
                                    value = BitConverter.ToInt32(data, 0);

                                    // Update pixel value
                                    // MainWindow must invoke this change on UI thread.
                                    this.ConvertedImagePixelValue = string.Format("({1}: {0})", value, _localRawImage.PixelFormatName);
                                }
                                else
                                {
                                    this.ConvertedImagePixelValue = "(N/A)";
                                }
                            }

                            if (_drawingWindow.HistogramInSession)
                            {
                                // Runs while the mutex is still held, so _convertedImage cannot be
                                // disposed during the histogram update.
                                _drawingWindow.HistogramControl.UpdateCameraImage(_localRawImage, this._convertedImage.bitmap);
                            }
                        }
                        // Convert may fail because of unsupported device PixelFormat.
                        catch (SpinnakerException e)
                        {
                            // Breaking out still runs the finally block, so the mutex is released
                            // on shutdown.
                            if (!_runStatus)
                                break;

                            // Most likely due to conversion from unsupported pixel format
                            // Tell window to draw an error box but allow the image thread to continue.

                            ulong tlPixelFormat = _localRawImage.TLPixelFormat;
                            string displayName = "";
                            bool hasResolved = false;
                            // Resolve the display name when possible.
                            // This could fail if camera cannot be communicated with at this moment.
                            try
                            {
                                // Resolve the display name
                                foreach (SpinnakerNET.GenApi.EnumEntry entry in _camera.PixelFormat.Entries)
                                {
                                    // Entry values are long while TLPixelFormat is ulong, hence
                                    // the cast. If the lookup fails, the code is shown in hex
                                    // instead, e.g. 255 shows as "FF".
                                    if (entry.Value == (long)tlPixelFormat)
                                    {
                                        displayName = entry.DisplayName;
                                        hasResolved = true;
                                        break;
                                    }
                                }
                            }
                            catch
                            {
                                // Fallthrough, walk to log.
                                // it's a no-op here.
                            }

                            // Show log about not being able to convert.
                            log.Warn(string.Format("{0}Convert() call failed.", _serialNumber), e);

                            // Argument {1} is the format name or hex code, {0} the exception
                            // message.
                            _drawingWindow.SetErrorTextMessage(string.Format("Pixel format {1} cannot be displayed due to following error:\n{0}", e.Message, hasResolved ? displayName : tlPixelFormat.ToString("X")));
                        }
                        finally
                        {
                            // Mutex must always be releases regardless of success at converting or not.
                            if (mutexResult)
                                _convertedImageMutex.ReleaseMutex();
                        }

                        // Signal to update screen copy of image.
                        _drawingWindow.SetImageReadyEvent();
                    }
                }
                catch (System.Exception e)
                {
                    if (_runStatus)
                    {
                        log.Error(string.Format("ConvertLoop queue update got exception {0}", e));
                    }
                }
            }

            // Clear any stale errors.
            _drawingWindow.SetErrorTextMessage(string.Empty);
        }

        /// <summary>
        /// Public function to return the processed frame rate, i.e. where we're updating the display.
        /// </summary>
        /// <returns> The processed frame rate. </returns>
        public double GetProcessedFPS()
        {
            return _processedFrameRate.GetFrameRate();
        }

        /// <summary>
        /// Public function to return camera received fps, i.e. what the camera is sending.
        /// </summary>
        /// <returns> The camera received frame rate. </returns>
        public double GetReceivedFPS()
        {
            return _receivedFrameRate.GetFrameRate();
        }

        /// <summary>
        /// Handle error logging and display elsewhere, currently does nothing.
        /// </summary>
        /// <param name="error"> Error text to print. </param>
        private void PrintError(string error)
        {
        }

        /// <summary>
        /// Computes the polarization of the raw image
        /// </summary>
        private void GetPolarizationImage()
        {
            // Every branch except POLAR_STOKES_HEATMAP leaves _convertedImage in RGB8 or in the
            // format of the extracted mono image. FOUR_ANGLES and FULL_RESOLUTION select the
            // output resolution passed to ExtractPolarization.
            switch (_polarizationMethod)
            {
                case PolarizationMethod.POLAR_OFF:
                    _convertedImage = _localRawImage.Convert(PixelFormatEnums.RGB8);
                    break;
                case PolarizationMethod.POLAR_QUAD:
                    // Visualize the quadrants
                    ComputePolarizationQuadrants();
                    // Quadrant mode is the only one that fills _polarizedImage.
                    _convertedImage = _polarizedImage.Convert(PixelFormatEnums.RGB8);
                    break;
                case PolarizationMethod.POLAR_DOLP:
                    if (_drawingWindow.IsColorPolar)
                    {
                        IManagedImage _polarizedImageTemp = _localRawImage.ExtractPolarization(PolarizationAlgorithm.DOLP_COLOR, PolarizationResolution.FOUR_ANGLES);
                        _convertedImage = _polarizedImageTemp.Convert(PixelFormatEnums.RGB8);
                        _polarizedImageTemp.Dispose();
                    }
                    else
                    {
                        _convertedImage = _localRawImage.ExtractPolarization(PolarizationAlgorithm.DOLP_MONO, PolarizationResolution.FOUR_ANGLES);
                    }
                    break;
                case PolarizationMethod.POLAR_AOP:
                    if (_drawingWindow.IsColorPolar)
                    {
                        IManagedImage _polarizedImageTemp = _localRawImage.ExtractPolarization(PolarizationAlgorithm.AOP_COLOR, PolarizationResolution.FOUR_ANGLES);
                        _convertedImage = _polarizedImageTemp.Convert(PixelFormatEnums.RGB8);
                        _polarizedImageTemp.Dispose();
                    }
                    else
                    {
                        _convertedImage = _localRawImage.ExtractPolarization(PolarizationAlgorithm.AOP_MONO, PolarizationResolution.FOUR_ANGLES);
                    }
                    break;
                case PolarizationMethod.POLAR_DOLP_FULL:
                    if (_drawingWindow.IsColorPolar)
                    {
                        IManagedImage _polarizedImageTemp = _localRawImage.ExtractPolarization(PolarizationAlgorithm.DOLP_COLOR, PolarizationResolution.FULL_RESOLUTION);
                        _convertedImage = _polarizedImageTemp.Convert(PixelFormatEnums.RGB8);
                        _polarizedImageTemp.Dispose();
                    }
                    else
                    {
                        _convertedImage = _localRawImage.ExtractPolarization(PolarizationAlgorithm.DOLP_MONO, PolarizationResolution.FULL_RESOLUTION);
                    }
                    break;
                case PolarizationMethod.POLAR_AOP_FULL:
                    if (_drawingWindow.IsColorPolar)
                    {
                        IManagedImage _polarizedImageTemp = _localRawImage.ExtractPolarization(PolarizationAlgorithm.AOP_COLOR, PolarizationResolution.FULL_RESOLUTION);
                        _convertedImage = _polarizedImageTemp.Convert(PixelFormatEnums.RGB8);
                        _polarizedImageTemp.Dispose();
                    }
                    else
                    {
                        _convertedImage = _localRawImage.ExtractPolarization(PolarizationAlgorithm.AOP_MONO, PolarizationResolution.FULL_RESOLUTION);
                    }
                    break;
                case PolarizationMethod.POLAR_STOKES_GRAYSCALE:
                    IManagedImage stokesS0Grayscale = _localRawImage.ExtractPolarization(PolarizationAlgorithm.STOKES_S0_GRAYSCALE, PolarizationResolution.FOUR_ANGLES);
                    IManagedImage stokesS1Grayscale = _localRawImage.ExtractPolarization(PolarizationAlgorithm.STOKES_S1_GRAYSCALE, PolarizationResolution.FOUR_ANGLES);
                    IManagedImage stokesS2Grayscale = _localRawImage.ExtractPolarization(PolarizationAlgorithm.STOKES_S2_GRAYSCALE, PolarizationResolution.FOUR_ANGLES);
                    this.CombineStokesImages(stokesS0Grayscale, stokesS1Grayscale, stokesS2Grayscale);
                    stokesS0Grayscale.Dispose();
                    stokesS1Grayscale.Dispose();
                    stokesS2Grayscale.Dispose();

                    // Grayscale Stokes output is turned into RGB8 here. The heat map branch below
                    // leaves the combined image in S0's pixel format.
                    IManagedImage stokesCombined = _convertedImage;
                    _convertedImage = stokesCombined.Convert(PixelFormatEnums.RGB8);
                    stokesCombined.Dispose();
                    break;
                case PolarizationMethod.POLAR_STOKES_HEATMAP:
                    IManagedImage stokesS0Heatmap = _localRawImage.ExtractPolarization(PolarizationAlgorithm.STOKES_S0_HEATMAP, PolarizationResolution.FOUR_ANGLES);
                    IManagedImage stokesS1Heatmap = _localRawImage.ExtractPolarization(PolarizationAlgorithm.STOKES_S1_HEATMAP, PolarizationResolution.FOUR_ANGLES);
                    IManagedImage stokesS2Heatmap = _localRawImage.ExtractPolarization(PolarizationAlgorithm.STOKES_S2_HEATMAP, PolarizationResolution.FOUR_ANGLES);
                    this.CombineStokesImages(stokesS0Heatmap, stokesS1Heatmap, stokesS2Heatmap);
                    stokesS0Heatmap.Dispose();
                    stokesS1Heatmap.Dispose();
                    stokesS2Heatmap.Dispose();

                    break;
                default:
                    // Caught in ConvertLoop as a SpinnakerException, so an unknown method shows up
                    // as error text and frames keep coming.
                    throw new SpinnakerException("Polarization Algorithm is not supported");
            }
        }

        /// <summary>
        /// Combine the three stokes images 
        /// </summary>
        /// <param name="stokesS0"> Shared reference to the first component of the stokes vector (I). </param>
        /// <param name="stokesS1"> Shared reference to the second component of the stokes vector. </param>
        /// <param name="stokesS2"> Shared reference to the third component of the stokes vector. </param>
        private unsafe void CombineStokesImages(IManagedImage stokesS0, IManagedImage stokesS1, IManagedImage stokesS2)
        {
            // This is a byte count per row, not a pixel count, and is used to index all three
            // inputs. So S1 and S2 must have S0's stride and height.
            uint width = stokesS0.Stride;
            uint height = stokesS0.Height;

            _convertedImage = new ManagedImage();
            // Example: S0 640 pixels wide at 1 byte per pixel gives a 1920-wide output. Each
            // output row holds S0 in bytes 0 to 639, S1 in 640 to 1279 and S2 in 1280 to 1919.
            _convertedImage.ResetImage(stokesS0.Width * 3, height, _localRawImage.OffsetX, _localRawImage.OffsetY, stokesS0.PixelFormat);

            uint strideConvertedImage = _convertedImage.Stride;
            uint base_array;
            uint cur_array;

            // The 3 stokes images are placed side by side in one image.

            unsafe
            {
                byte* convertedImageData = _convertedImage.NativeData;

                byte* polarizedS0Data = stokesS0.NativeData;

                byte* polarizedS1Data = stokesS1.NativeData;

                byte* polarizedS2Data = stokesS2.NativeData;

                for (uint j = 0; j < height; j++)
                {
                    for (uint i = 0; i < width; i++)
                    {
                        base_array = i + (j * width);
                        // The S1 and S2 offsets assume the output stride is exactly three times
                        // S0's stride.
                        cur_array = i + (j * strideConvertedImage);
                        *(convertedImageData + cur_array) = *(polarizedS0Data + base_array);
                        *(convertedImageData + ((strideConvertedImage / 3) + (cur_array))) = *(polarizedS1Data + base_array);
                        *(convertedImageData + ((2 * strideConvertedImage / 3) + (cur_array))) = *(polarizedS2Data + base_array);
                    }
                }
            }
        }

        /// <summary>
        /// Compute the polarization for the raw image
        /// </summary>
        private unsafe void ComputePolarizationQuadrants()
        {
            // Stride is used as the width, so each pixel is treated as one byte. The output is
            // stride by height in BayerRG8 or Mono8.
            uint width = _localRawImage.Stride;
            uint height = _localRawImage.Height;

            if (_polarizedImage != null)
            {
                _polarizedImage.Dispose();
            }
            _polarizedImage = new ManagedImage();
            _polarizedImage.ResetImage(width, height, _localRawImage.OffsetX, _localRawImage.OffsetY, (this._drawingWindow.IsColorPolar) ? PixelFormatEnums.BayerRG8 : PixelFormatEnums.Mono8);

            // fetch starting addresses
            byte* src = _localRawImage.NativeData;
            byte* dest = _polarizedImage.NativeData;

            // Each 2x2 sensor block is split by position: even row and even column go to the
            // top-left quadrant, even row and odd column to the top-right, odd row and even column
            // to the bottom-left, odd row and odd column to the bottom-right. An odd last row or
            // column is not copied.
            for (uint j = 0; j < height / 2; j++)
            {
                // Example with width 8: source row 0, column 3 (i = 1, odd column) lands at dest
                // index 1 + 4 = 5, in the top-right quadrant.
                for (uint i = 0; i < width / 2; i++)
                {
                    *(dest + (i + (j * width))) = *(src + (2 * j * width + 2 * i));

                    *(dest + (i + (width / 2) + (j * width))) = *(src + (2 * j * width + 2 * i + 1));

                    *(dest + (i + (((height / 2) + j) * width))) = *(src + ((2 * j + 1) * width + 2 * i));

                    *(dest + (i + (width / 2) + (((height / 2) + j) * width))) = *(src + ((2 * j + 1) * width + (2 * i + 1)));
                }
            }
        }
    }
}
