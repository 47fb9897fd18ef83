/*
 * Records camera frames either as separate image files or as one video file through SpinnakerNET's
 * ManagedSpinVideo, from a WPF user control that is also its own binding source. Frames enter
 * through AppendImage, which either overwrites one shared ManagedImage (streaming) or deep-copies
 * the frame into a QueueSet under a Monitor lock on the control (buffering), then sets an
 * AutoResetEvent. btn_start_Click checks the form, fills a RecorderThreadStartHelper and sets the
 * instance fields that AppendImage reads, then starts a BackgroundWorker whose DoWork loop waits
 * on that event, takes a frame, saves or appends it and decides when to stop. The first stop press
 * sets _userCancelled so buffered frames are flushed, a second clears _keepAlive, and
 * RunWorkerCompleted restores the UI and disposes frames still queued. Progress counters are
 * properties that raise PropertyChanged, some of them from the worker thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Threading;
using OpenTK;
using OpenTK.Graphics;
using OpenTK.Input;
using System.Security;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;
using System.IO;
using System.Diagnostics;
using System.Collections.Concurrent;
using Microsoft.Win32;

using SpinnakerNET;


namespace SpinnakerNET.GUI.WPFControls
{
    /// <summary>
    /// Interaction logic for RecorderControl.xaml
    /// </summary>
    public partial class RecorderControl : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Set by AppendImage for each frame that gets past its opening check and by
        /// btn_stop_Click; DoWork waits on it only while QueueCount is 0. Being auto-reset, several
        /// Sets before one WaitOne release that wait once and leave it unsignalled.
        /// </summary>
        AutoResetEvent   _imageReadyEvent;
        SaveFileDialog   _saveImageDialog;
        /// <summary>
        /// Buffer of deep-copied frames shared by AppendImage (producer) and DoWork (consumer),
        /// both taking Monitor on this control. btn_start_Click creates a fresh instance and
        /// RunWorkerCompleted disposes its contents and sets it to null.
        /// </summary>
        QueueSet<ManagedImage> _images;

        string _filePath;
        BackgroundWorker _worker;
        /// <summary>
        /// Latest-frame slot used when frames are not buffered: AppendImage deep-copies each frame
        /// into it and DoWork copies or converts it out. Created once and reused across recordings.
        /// </summary>
        ManagedImage _image;

        /// <summary>
        /// Set just before the worker starts; DoWork measures TimeElapsed and the time-based stop
        /// conditions from it.
        /// </summary>
        DateTime _startTime;
        /// <summary>
        /// Time of the last frame AppendImage queued in buffered time-interval mode; initialised at
        /// start, so the first frame is queued one full interval later.
        /// </summary>
        DateTime _skippedTime;

        /// <summary>
        /// Read by AppendImage to drop frames while no recording runs. btn_start_Click writes the
        /// field directly, which skips the paired flag and raises no notification.
        /// </summary>
        bool _recordingInProgress = false;
        /// <summary>
        /// Complement of _recordingInProgress, kept opposite by the RecordingInProgress setter.
        /// </summary>
        bool _recordingNotInProgress = true;

        /// <summary>
        /// Frames DoWork has taken from the buffer. The setter runs on the worker thread, so
        /// PropertyChanged is raised there as well.
        /// </summary>
        public int DequeuedImages
        {
            get { return _dequeuedImages; }
            set { _dequeuedImages = value; NotifyPropertyChanged("DequeuedImages"); }
        }

        /// <summary>
        /// Backed by _totalGrabbedFramesSinceStart; counts frames AppendImage accepted before the
        /// current mode's limit. Unbuffered video in frame-based modes stops once it reaches
        /// TotalImagesToGrab.
        /// </summary>
        public int ImagesGrabbed
        {
            get { return _totalGrabbedFramesSinceStart; }
            set { _totalGrabbedFramesSinceStart = value; NotifyPropertyChanged("ImagesGrabbed"); }
        }

        /// <summary>
        /// Snapshot of _images.Count, written after each enqueue in AppendImage and on each
        /// progress report. DoWork's dequeue does not update it, so DoWork's wait and flush tests
        /// see the value from the last of those writes.
        /// </summary>
        public int QueueCount
        {
            get { return _currentQueueCount; }
            set { _currentQueueCount = value; NotifyPropertyChanged("QueueCount"); }
        }

        /// <summary>
        /// Frames enqueued since start; AppendImage compares it with _totalFramesToSave to stop
        /// queuing in frame-based modes.
        /// </summary>
        public int ImagesQueued
        {
            get { return _totalQueuedFramesSinceStart; }
            set { _totalQueuedFramesSinceStart = value; NotifyPropertyChanged("ImagesQueued"); }
        }

        /// <summary>
        /// Also sets RecordingNotInProgress to the opposite value, raising a notification for each.
        /// </summary>
        public bool RecordingInProgress
        {
            get { return _recordingInProgress; }
            set { _recordingInProgress = value; RecordingNotInProgress = !_recordingInProgress;  NotifyPropertyChanged("RecordingInProgress"); }
        }

        public bool RecordingNotInProgress
        {
            get { return _recordingNotInProgress; }
            set { _recordingNotInProgress = value; NotifyPropertyChanged("RecordingNotInProgress"); }
        }

        /// <summary>
        /// Frames written to file or appended to video since start. It is part of each image file
        /// name and the stop test in frame-count modes.
        /// </summary>
        public int ImageSaved
        {
            get { return _imageSaved; }
            set { _imageSaved = value; NotifyPropertyChanged("ImageSaved"); }
        }

        /// <summary>
        /// Milliseconds since _startTime, updated by DoWork only in time-based modes; AppendImage
        /// compares it with _totalTimeToRun.
        /// </summary>
        public uint TimeElapsed
        {
            get { return _timeElapsed; }
            set { _timeElapsed = value; NotifyPropertyChanged("TimeElapsed"); }
        }

        /// <summary>
        /// Condition of both DoWork loops. Cleared by DoWork itself, by AppendImage on a size or
        /// pixel-format change during video, and by a second stop press; AppendImage drops frames
        /// while it is false.
        /// </summary>
        bool _keepAlive = false;
        /// <summary>
        /// Target count of saved frames. In frame-interval mode it is total divided by interval,
        /// e.g. 100 frames every 10 gives 10; in time-interval mode, total time divided by
        /// interval.
        /// </summary>
        int _totalFramesToSave = 0;
        /// <summary>
        /// Deadline for fixed-length and time-interval recording; 0 in those modes means record
        /// until the user stops.
        /// </summary>
        int _totalTimeToRun = 0;  // In milliseconds
        /// <summary>
        /// Exactly one of these four mode flags is set by btn_start_Click before each recording;
        /// the initial values select fixed frame count.
        /// </summary>
        bool _captureFixedNumberOfFrames = true;
        bool _captureFixedLengthOfTime = false;     
        bool _captureNFramesFromNFrames = false;  
        bool _captureNFramesFromNPeriod = false;
        /// <summary>
        /// Set when the chosen mode's limit is 0; it lifts the frame and time limits in AppendImage
        /// and DoWork so only the stop button ends recording.
        /// </summary>
        bool _waitForManualStop = false;
        /// <summary>
        /// True when recording to image files; AppendImage then skips its size and pixel-format
        /// consistency check.
        /// </summary>
        bool _saveFramesToImageFiles = false;

        /// <summary>
        /// Backing fields of ImageSaved and TimeElapsed; DoWork reads _imageSaved directly in its
        /// stop tests.
        /// </summary>
        int _imageSaved = 0;
        uint _timeElapsed = 0;

        /// <summary>
        /// The camera whose frame rate and pixel format are used for recording
        /// </summary>
        private IManagedCamera _cameraObject = null;
        /// <summary>
        /// Setting the camera prefills the frame-rate box from its AcquisitionFrameRate. Any
        /// exception while reading it, including the NullReferenceException from assigning null, is
        /// swallowed and the box keeps its previous text.
        /// </summary>
        public IManagedCamera CameraObject
        {
            get { return _cameraObject; }
            set
            {
                _cameraObject = value;
                try
                {
                    txt_frameRate.Text = _cameraObject.AcquisitionFrameRate.Value.ToString();
                }
                catch (Exception)
                {
       
                }
            }
        }

        /// <summary>
        /// Class-wide log4net logger for recording and saving errors.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(RecorderControl));

        /// <summary>
        /// InitializeComponent must run first because PopulateComboBoxes and the rest of the
        /// constructor use the named XAML controls; DataContext = this lets XAML bindings resolve
        /// against the counter properties.
        /// </summary>
        public RecorderControl()
        {
            this.InitializeComponent();

            this.DataContext = this;

            PopulateComboBoxes();

            _image = new ManagedImage();
            _images = new QueueSet<ManagedImage>();

            _saveImageDialog = new SaveFileDialog();
            // Sixteen placeholders for eight description and pattern pairs, joined by the '|'
            // separators the Filter format expects.
            _saveImageDialog.Filter = String.Format("{0}|{1}|{2}|{3}|{4}|{5}|{6}|{7}|{8}|{9}|{10}|{11}|{12}|{13}|{14}|{15}",
                                "Bitmap files (*.bmp)", "*.bmp",
                                "Portable Pixelmap (*.ppm)", "*.ppm",
                                "Portable Greymap (*.pgm)", "*.pgm",
                                "JPEG files (*.jpg , *.jpeg)", "*.jpg,*.jpeg",
                                "Tagged Image File Format (*.tiff)", "*.tiff",
                                "Portable Network Graphics (*.png)", "*.png",
                                "Raw format (*.raw)", "*.raw",
                                "All files (*.*)", "*.*");
            // The chosen name only supplies the directory and base name; outputs get a timestamp
            // suffix, so no overwrite prompt is shown.
            _saveImageDialog.OverwritePrompt = false;

            // Starts unsignalled, so DoWork's first wait blocks until a frame or a stop press
            // arrives.
            _imageReadyEvent = new AutoResetEvent(false);
 
            // A single worker is reused for every recording; its ProgressChanged and
            // RunWorkerCompleted handlers run on the UI thread because it is started from there.
            _worker = new BackgroundWorker();
            _worker.WorkerReportsProgress = true;
            _worker.WorkerSupportsCancellation = true;
            _worker.ProgressChanged += _worker_ProgressChanged;
            _worker.DoWork += _worker_DoWork;
            _worker.RunWorkerCompleted += _worker_RunWorkerCompleted;
            // Defaults to the user's Videos folder with a trailing backslash, e.g.
            // "C:\Users\x\Videos\". Start then takes that folder as directory and an empty base
            // name, which it replaces with "temp".
            string filepath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyVideos);
            txt_fileName.Text = (filepath + "\\");
            txt_status.Text = "Ready";
        }

        /// <summary>
        /// Raises PropertyChanged synchronously on whichever thread calls the setter; nothing
        /// happens when there are no subscribers.
        /// </summary>
        protected void NotifyPropertyChanged(String propertyName)
        {
            if (null != PropertyChanged)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Subscribed by WPF bindings through DataContext.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// A thread safe queueing method to append an image to the queue
        /// </summary>
        /// <param name="image"></param>
        public void AppendImage(IManagedImage image)
        {
            // Drop images if they are not needed anymore
            if (!_recordingInProgress || !_keepAlive) return;

            // Remember the dimensions and pixel format of the first image
            if (_grabbingFirstImage)
            {
                // The first accepted frame after start fixes the reference width, height and pixel
                // format; btn_start_Click resets _grabbingFirstImage so each recording takes a new
                // reference.
                _previousImageHeight = image.Height;
                _previousImageWidth = image.Width;
                _previousImagePixelFormat = image.PixelFormat;
                _grabbingFirstImage = false;
            }

            // A video can not continue when the image dimensions or pixel format change
            if (_previousImageHeight != 0 && _previousImageWidth != 0 && _previousImagePixelFormat != UnknownPixelFormat)
            {
                // Only video output is checked. A width, height or pixel-format mismatch shows a
                // blocking error box and clears _keepAlive, so DoWork leaves its loop after its
                // current pass; the mismatched frame itself still continues through the rest of
                // this method.
                if ((_previousImageHeight != image.Height || _previousImageWidth != image.Width || _previousImagePixelFormat != image.PixelFormat) && !_saveFramesToImageFiles)
                {
                    if (_previousImageHeight != image.Height || _previousImageWidth != image.Width)
                    {
                        MessageBox.Show("Image size change detected. Stopping video recording!",
                                        "Image Size Changed",
                                        MessageBoxButton.OK,
                                        MessageBoxImage.Error);
                        _keepAlive = false;
                    }
                    if (_previousImagePixelFormat != image.PixelFormat)
                    {
                        MessageBox.Show("Image pixel format change detected. Stopping video recording!",
                                        "Image Pixel Format Changed",
                                        MessageBoxButton.OK,
                                        MessageBoxImage.Error);
                        _keepAlive = false;
                    }
                }
            }

            // Determine when recording needs to stop
            if (_captureNFramesFromNFrames && !_userCancelled)
            {
                // Frame-interval mode counts while ImagesGrabbed <= _totalFramesToGrab, so with a
                // total of 100 the count stops at 101. Unbuffered video stops once it reaches 100.
                if ((ImagesGrabbed <= _totalFramesToGrab) || _waitForManualStop)
                {
                    ImagesGrabbed++;          
                }
            }
            else if (_captureFixedNumberOfFrames && !_userCancelled)
            {
                // Fixed-count mode keeps counting until DoWork's ImageSaved passes
                // _totalFramesToGrab, which equals the requested frame count in this mode.
                if ((ImageSaved <= _totalFramesToGrab) || _waitForManualStop)
                {
                    ImagesGrabbed++;  
                }
            }
            else if ((_captureFixedLengthOfTime || _captureNFramesFromNPeriod) && !_userCancelled)
            {
                // Time modes count until DoWork's TimeElapsed passes _totalTimeToRun, both in
                // milliseconds.
                if ((TimeElapsed <= _totalTimeToRun) || _waitForManualStop)
                {
                    ImagesGrabbed++;          
                }
            }
            // Streaming mode keeps only the latest frame: each arrival overwrites _image and
            // DoWork saves whatever it holds when it wakes, so frames arriving faster than a save
            // are replaced, not queued.
            if (!_bufferIncomingImages)
            {
                // Copy image
                _image.DeepCopy(image);
            }
            else
            {
                // Check we need to buffer images and do so
                bool _appendImageToQueue = false;
                // If the number of saved frames is less than the total number desired to be saved
                if (_captureFixedNumberOfFrames || _captureNFramesFromNFrames)
                {
                    if (!_captureNFramesFromNFrames)
                    {
                        // Plain fixed count: enqueue until ImagesQueued reaches the target, e.g.
                        // with 50, the 50th frame is queued and the 51st is not. Manual stop
                        // removes the limit.
                        if ((ImagesQueued < _totalFramesToSave) || _waitForManualStop)
                        {
                            _appendImageToQueue = true;
                        }
                    }

                    // Interval capture - capturing N images from M images
                    if (_captureNFramesFromNFrames && !_waitForManualStop) // If fixed capture - Capture N frames from M frames
                    {
                        // Frame-interval capture with a limit: the skip counter passes
                        // _framesToSkip frames and queues the next. With 10, frames 1 to 10 are
                        // skipped, the 11th is queued and the counter resets, so one frame in
                        // eleven is queued.
                        if (ImagesQueued <= _totalFramesToSave)
                        {
                            // Skip frames
                            if (_imagesSkipped < _framesToSkip)
                            {
                                // The skip counter starts at 0 on each start, so the first frames
                                // of a recording are skipped, not queued.
                                _imagesSkipped++;
                                _appendImageToQueue = false;
                            }
                            else
                            { // Execute
                                _imagesSkipped = 0;
                                _appendImageToQueue = true;
                            }
                        }
                        else
                            _appendImageToQueue = false;
                    }
                    else if (_captureNFramesFromNFrames && _waitForManualStop)     // If manual stop - Streaming video (Continuous frame recording)
                    {                        
                        // Skip frames
                        if (_imagesSkipped < _framesToSkip)
                        {
                            // Same one-in-(N+1) rule with no frame limit; only the stop button
                            // ends it.
                            _imagesSkipped++;
                            _appendImageToQueue = false;
                        }
                        else
                        { // Execute
                            _imagesSkipped = 0;
                            _appendImageToQueue = true;
                        }
                    }

                    // Stop queueing once the desired number of images has been saved
                    if ((ImageSaved >= _totalFramesToSave) && !_waitForManualStop)
                    {
                        // ImageSaved is raised by DoWork as it writes, so queuing in these modes
                        // ends on the saver's progress, not on ImagesQueued alone.
                        _appendImageToQueue = false;
                    }
                }
                // If it is a fixed time capture then we need to check if the total time elapsed is less than the time that should capture images for
                else if (_captureFixedLengthOfTime || _captureNFramesFromNPeriod)
                {
                    if (!_captureNFramesFromNPeriod)
                    {
                        // Fixed-length capture queues every frame until TimeElapsed reaches the
                        // deadline. TimeElapsed only changes when DoWork finishes a pass, so it
                        // can lag the clock by one pass.
                        if ((TimeElapsed < _totalTimeToRun) || _waitForManualStop)
                        {
                            _appendImageToQueue = true;
                        }
                    }

                    // Interval capture - capturing N images from a given period
                    if (_captureNFramesFromNPeriod && !_waitForManualStop)
                    {
                        // If fixed capture - Capture N frames from a fixed time period
                        if (ImagesQueued <= _totalFramesToSave)
                        {
                            // Skip frames
                            if ((DateTime.Now - _skippedTime).TotalMilliseconds <= _timeToSkip)
                            {
                                _appendImageToQueue = false;
                            }
                            else // Execute
                            {
                                // A frame is queued only if more than _timeToSkip ms passed since
                                // the last queued frame; at 30 fps (33.3 ms apart) with 500 ms,
                                // the 16th frame at about 533 ms is queued, so roughly one in
                                // sixteen.
                                _skippedTime = DateTime.Now;
                                _appendImageToQueue = true;
                            }
                        }
                        else
                            _appendImageToQueue = false;
                    }
                    else if (_captureNFramesFromNPeriod && _waitForManualStop) //If manual stop - Streaming video (Continuous frame recording)
                    {
                        // Skip frames
                        if ((DateTime.Now - _skippedTime).TotalMilliseconds <= _timeToSkip)
                        {
                            _appendImageToQueue = false;
                        }
                        else // Execute
                        {
                            // Same time gating with no frame limit; queuing continues until the
                            // stop button.
                            _skippedTime = DateTime.Now;
                            _appendImageToQueue = true;
                        }
                    }
                }

                // After a stop, nothing more is queued, though DoWork may still be flushing frames
                // already in the buffer.
                if (_userCancelled)
                    _appendImageToQueue = false;

                try
                {
                    if (_appendImageToQueue)
                    {
                        // Takes the same lock DoWork uses for dequeuing and waits up to 100 ms. If
                        // the lock is not free in time, the frame is dropped and not counted.
                        if (Monitor.TryEnter(this, 100))          
                        {
                            try
                            {
                                // Copy image
                                ManagedImage _img = new ManagedImage();
                                // The queue holds its own copy. DoWork disposes it after saving,
                                // and RunWorkerCompleted disposes any copy left over.
                                _img.DeepCopy(image);

                                // Add to queue
                                _images.Enqueue(_img);

                                // Increase frame stats
                                ImagesQueued++;
                                QueueCount = _images.Count;

                                // Check to see if images should be stop capturing
                                if (_bufferIncomingImages && ShouldRecordingStopBasedOnMemoryConsumption(0.99))
                                {
                                    // ShouldRecordingStopBasedOnMemoryConsumption(0.99) is true
                                    // when free physical memory is below 1% of the total, e.g.
                                    // under about 164 MiB on 16 GiB. Setting _userCancelled acts
                                    // like a first stop press: queuing ends and DoWork flushes
                                    // what is buffered.
                                    _userCancelled = true;
                                    MessageBox.Show("Available system memory is low. Stopping recording!",
                                                    "Low Memory",
                                                     MessageBoxButton.OK,
                                                     MessageBoxImage.Error);
                                }
                            }
                            catch (Exception)
                            { 
                            }
                            finally
                            {
                                Monitor.Exit(this);
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Errors outside the locked section are logged and the frame is lost; errors
                    // inside it are swallowed by the inner catch.
                    log.Error("Problem appending new image.", exception);
                }
            }
            
            // Notify completion
            _imageReadyEvent.Set();

            // By here the event has been set for every frame that passed the opening check, queued
            // or skipped, so an idle DoWork wakes once per arriving frame.
            return;
        }

        /// <summary>
        /// Runs on the UI thread after DoWork returns, whether it stopped by limit, by cancel, by
        /// a second stop press or by an error.
        /// </summary>
        void _worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread after DoWork returns. Clearing RecordingInProgress makes
            // AppendImage drop frames from now on and re-enables controls bound to
            // RecordingNotInProgress.
            RecordingInProgress = false;
            btn_start.IsEnabled = true;
            // An exception escaping DoWork arrives here as e.Error. Otherwise _userCancelled
            // separates a stop press or low-memory stop from reaching the mode's limit.
            if (e.Error != null)
            {
                log.Error("Problem recording.", e.Error);
                txt_status.Text = "Recording failed: " + e.Error.Message;
            }
            else if (_userCancelled)
            {
                txt_status.Text = "Recording has been stopped.";
            }
            else
            {
                txt_status.Text = "Done.";
            }
            
            // Frames can remain queued after a second stop press or when a limit ended the loop
            // early. They are disposed here and the queue dropped; the next start creates a new
            // one.
            foreach (ManagedImage _imgLeft in _images)
            {
                if (_imgLeft != null)
                    _imgLeft.Dispose();
            }
            _images.Clear();
            _images = null;

            // Restore abort button UI
            btn_stop.Content = "Stop Recording";
            // Undoes the "Abort Saving" relabel made by ProgressChanged during a flush.
            btn_stop.ToolTip = "Stop Recording";
        }

        /// <summary>
        /// Runs on the UI thread for each ReportProgress call; UserState carries the status text
        /// passed by DoWork.
        /// </summary>
        void _worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Set progress
            string status = (string)e.UserState;
            // The status line shows the last string DoWork passed, e.g. "Recording in
            // Progress...".
            txt_status.Text = status;

            // Set image queue
            QueueCount = _images.Count;

            // QueueCount is refreshed from the queue here because DoWork's dequeue does not update
            // it. During a flush the stop button is relabelled, since a second press now abandons
            // the remaining buffered frames.
            if (_userCancelled && _flushingBuffer)
            {
                btn_stop.Content = "Abort Saving";
                btn_stop.ToolTip = "Stop saving remaining images in buffer.";            
            }
        }

        /// <summary>
        /// True while DoWork is draining the buffer after a stop press; drives the button relabel
        /// in ProgressChanged.
        /// </summary>
        bool _flushingBuffer = false;

        /// <summary>
        /// Reset to true by btn_start_Click; AppendImage clears it after storing the reference
        /// frame properties.
        /// </summary>
        bool _grabbingFirstImage = true;

        /// <summary>
        /// Reference dimensions and pixel format from the first frame of the current recording;
        /// they keep their values until the next recording's first frame overwrites them.
        /// </summary>
        UInt32 _previousImageWidth = 0;
        UInt32 _previousImageHeight = 0;
        PixelFormatEnums _previousImagePixelFormat;

        /// <summary>
        /// AppendImage runs its consistency check only when the reference pixel format differs from
        /// this value.
        /// </summary>
        const PixelFormatEnums UnknownPixelFormat = (PixelFormatEnums)254;

        /// <summary>
        /// Worker-thread loop that turns frames into output. It picks save options from the
        /// extension, then either writes timestamped image files or opens one video lazily on its
        /// first frame. Each pass waits for a frame, handles a stop press, takes a buffered or
        /// latest frame, writes it, then checks the mode's count or time limit. The attribute lets
        /// this method's catch blocks also catch corrupted-state exceptions raised from native
        /// code.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        void _worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Shadows the field of the same name; both refer to the worker that raised DoWork.
            BackgroundWorker _worker = sender as BackgroundWorker;

            // Gather recording options
            RecorderThreadStartHelper helper = (RecorderThreadStartHelper)e.Argument;

            _worker.ReportProgress(0, "Starting Recording Loop...");

            // Holds the frame being written on each pass. In streaming modes one copy is reused
            // across passes; buffered and converted frames are disposed after each write.
            ManagedImage cached_image = null;

            // Options for saving images
            PgmOption pgmOption = null;
            PpmOption ppmOption = null;
            JpegOption jpgOption = null;
            Jpg2Option jpgOption2 = null;
            TiffOption tiffOption = null;
            PngOption pngOption = null;

            // Pass counter for unbuffered frame-interval capture, separate from AppendImage's
            // _imagesSkipped.
            UInt32 _skipFrame = 0;
            // Time of the last frame taken in unbuffered time-interval capture.
            DateTime _skipFrameTime = DateTime.Now;

            // Save options to be used when saving the file as indicated by the extension
            if (helper.FileExtension.ToLower().Contains("pgm"))
            {
                // Options are chosen by substring tests on the lower-cased format name from the
                // combo box. Plain "jpeg" excludes names containing "2000" so JPEG2000 falls to
                // its own branch. Only the option for the matching format is created; the rest
                // stay null.
                pgmOption = new PgmOption();
                pgmOption.binaryFile = helper.PpmPgmSaveAsBinaryFile;
            }
            else if (helper.FileExtension.ToLower().Contains("ppm"))
            {
                ppmOption = new PpmOption();
                ppmOption.binaryFile = helper.PpmPgmSaveAsBinaryFile;
            }
            else if (helper.FileExtension.ToLower().Contains("jpeg") &&
                     !helper.FileExtension.ToLower().Contains("2000"))
            {
                jpgOption = new JpegOption();
                jpgOption.progressive = helper.JpegSaveProgressive;
                jpgOption.quality = (uint)helper.JpegQuality;
            }
            else if (helper.FileExtension.ToLower().Contains("jpeg2000"))
            {
                jpgOption2 = new Jpg2Option();
                jpgOption2.quality = (uint)helper.Jpeg2000Quality;
            }
            else if (helper.FileExtension.ToLower().Contains("tiff"))
            {
                tiffOption = new TiffOption();
                // A new TiffOption gets only the compression value from the helper's TiffOption.
                tiffOption.compression = helper.TiffCompressionMethod.compression;
            }
            else if (helper.FileExtension.ToLower().Contains("png"))
            {
                pngOption = new PngOption();
                pngOption.compressionLevel = helper.PngCompressionLevel;
                pngOption.interlaced = helper.PngSaveInterleaved;
            }

            // Image-file output: each pass writes at most one file named base-timestamp-count in
            // the chosen directory.
            if (helper.SaveAsImageFiles)
            {
                // Set here on the worker thread; until then AppendImage drops every frame, so
                // frames that arrive before the worker starts are lost.
                _keepAlive = true;
                RecordingInProgress = true;

                while (_keepAlive != false)
                {
                    // Reported every pass; each report also makes ProgressChanged refresh
                    // QueueCount on the UI thread.
                    _worker.ReportProgress(0, "Recording in Progress...");

                    // In streaming mode QueueCount stays 0, so every pass waits for a new frame.
                    // In buffered mode the loop runs without waiting while frames are queued.
                    if (QueueCount == 0)
                        _imageReadyEvent.WaitOne();

                    // Check if user wants to cancel
                    if (_userCancelled)
                    {
                        // Streaming stops at the end of this pass. Buffering keeps looping to
                        // flush while QueueCount > 0 and stops once it reads 0; this pass still
                        // saves a frame either way.
                        if (!helper.BufferImages)
                        {
                            _keepAlive = false;
                        }
                        else
                        {
                            if (QueueCount > 0)
                            {
                                _flushingBuffer = true;
                                _worker.ReportProgress(0, "Flushing buffer to disk...");
                            }
                            else
                            {
                                _flushingBuffer = false;
                                _keepAlive = false;
                            }
                        }
                    }

                    // The format gives month, day, four-digit year, a two-digit hour, minutes and
                    // seconds as 14 digits. Two files in the same second differ by the ImageSaved
                    // count appended below.
                    string _timestamp = string.Format("{0:MMddyyyyHHHmmss}", DateTime.Now);
                    string _imageFileName = String.Format("{0}-{1}-{2}", helper.FileName, _timestamp, ImageSaved);
                    // The name carries no extension here; the final else branch adds one only for
                    // formats with no save option.
                    string saveName = System.IO.Path.Combine(helper.DirectoryPath, _imageFileName);
                    try
                    {
                        
                        // Buffered path: take the oldest queued frame, converting it to RGB8Packed
                        // when colour-processed output is selected.
                        if (helper.BufferImages)
                        {
                            // Uses the same lock as AppendImage. If it cannot be taken within 100
                            // ms, cached_image keeps its previous value, which the last save cleared.
                            if (Monitor.TryEnter(this, 100))
                            {
                                try
                                {
                                    if (!helper.SaveAsColourProcessed)
                                    {
                                        // The dequeued frame now belongs to this loop and is
                                        // disposed after it is written.
                                        cached_image = helper.Images.Dequeue();
                                    }
                                    else // converts
                                    {
                                        // Convert returns a new image; the dequeued original is
                                        // disposed at once and the converted copy is disposed
                                        // after saving.
                                        ManagedImage _processedImage = helper.Images.Dequeue();
                                        if (_processedImage != null)
                                        {
                                            cached_image = (ManagedImage)_processor.Convert(_processedImage, PixelFormatEnums.RGB8Packed);
                                            _processedImage.Dispose();
                                        }
                                        else
                                            cached_image = null;
                                    }
                                    
                                    // Counted on each dequeue, including one that gives null.
                                    DequeuedImages++;
                                }
                                catch (NullReferenceException)
                                {
                                    // A NullReferenceException in the dequeue ends the loop; the
                                    // finally still releases the lock, and the method moves on to
                                    // final disposal.
                                    break;
                                }
                                catch (Exception exc)
                                {
                                    log.Error(String.Format(("Problem retrieving image from buffer, {0}"), exc.Message), exc);
                                }
                                finally
                                {
                                    Monitor.Exit(this);
                                }
                            }
                        }
                        else
                        {
                            if (helper.CaptureFramesByFrameInterval)
                            {
                                // Counts passes, not frames: with FramesToSkip 10 one pass in
                                // eleven saves. Several frames arriving during one save wake the
                                // loop only once, so the saved frames can be more than eleven
                                // frames apart.
                                if (_skipFrame < helper.FramesToSkip)
                                {
                                    _skipFrame++;
                                    cached_image = null;
                                }
                                else
                                {
                                    // Null means nothing is written this pass; the save block is
                                    // skipped.
                                    _skipFrame = 0;
                                    if (helper.SaveAsColourProcessed)
                                    {
                                        // Converting gives a separate image, so AppendImage can
                                        // keep overwriting _image while this one is saved.
                                        cached_image = (ManagedImage)_processor.Convert(_image, PixelFormatEnums.RGB8Packed);
                                    }
                                    else
                                    {
                                        if (cached_image == null)
                                            cached_image = new ManagedImage();
                                        // The copy stops AppendImage from overwriting the frame
                                        // while it is being saved. cached_image is reused from
                                        // pass to pass in this mode, and is disposed after each
                                        // save only when buffered or converted.
                                        cached_image.DeepCopy(_image);
                                    }
                                }
                            }
                            else if (helper.CaptureFramesByTimeInterval)
                            {
                                // Reads the _timeToSkip field, not helper.TimeToSkip;
                                // btn_start_Click sets both to the same interval. At most one
                                // frame is saved per interval.
                                if ((DateTime.Now - _skipFrameTime).TotalMilliseconds <= _timeToSkip)
                                {
                                    cached_image = null;
                                }
                                else
                                {
                                    _skipFrameTime = DateTime.Now;
                                    if (helper.SaveAsColourProcessed)
                                    {
                                        cached_image = (ManagedImage)_processor.Convert(_image, PixelFormatEnums.RGB8Packed);
                                    }
                                    else
                                    {
                                        if (cached_image == null)
                                            cached_image = new ManagedImage();
                                        cached_image.DeepCopy(_image);
                                    }
                                }
                            }
                            else
                            {
                                // Plain streaming: every pass saves a copy of whatever frame
                                // _image holds.
                                if (helper.SaveAsColourProcessed)
                                {
                                    cached_image = (ManagedImage)_processor.Convert(_image, PixelFormatEnums.RGB8Packed);
                                }
                                else
                                {
                                    if (cached_image == null)
                                        cached_image = new ManagedImage();
                                    cached_image.DeepCopy(_image);
                                }
                            }
                        }

                        // Save image
                        if (cached_image != null)
                        {
                            // Same extension tests as the option setup above, so the option passed
                            // here is the one that was created.
                            if (helper.FileExtension.ToLower().Contains("pgm"))
                            {
                                cached_image.Save(saveName, pgmOption);
                            }
                            else if (helper.FileExtension.ToLower().Contains("ppm"))
                            {
                                cached_image.Save(saveName, ppmOption);
                            }
                            else if (helper.FileExtension.ToLower().Contains("jpeg") &&
                                     !helper.FileExtension.ToLower().Contains("2000"))
                            {
                                cached_image.Save(saveName, jpgOption);
                            }
                            else if (helper.FileExtension.ToLower().Contains("2000"))
                            {
                                cached_image.Save(saveName, jpgOption2);
                            }
                            else if (helper.FileExtension.ToLower().Contains("tiff"))
                            {
                                cached_image.Save(saveName, tiffOption);
                            }
                            else if (helper.FileExtension.ToLower().Contains("png"))
                            {
                                cached_image.Save(saveName, pngOption);
                            }
                            else
                            {
                                // Formats with no save option get the combo box text as their
                                // extension, e.g. a name ending ".RAW", unchanged in case.
                                cached_image.Save(saveName + "." + helper.FileExtension);
                            }

                            // Reported after each write; ProgressChanged shows it and refreshes
                            // QueueCount.
                            _worker.ReportProgress(0, "Saving Image...");

                            // Buffered frames and converted images belong to this loop. In
                            // streaming mode the plain copy is kept for reuse.
                            if (helper.BufferImages || helper.SaveAsColourProcessed)
                            {
                                cached_image.Dispose();
                                cached_image = null;
                            }

                            // Increase queue
                            ImageSaved++;
                        }
                    }
                    catch (Exception exc)
                    {
                        // A failed save is logged and the loop goes on; ImageSaved is not raised,
                        // so the next file reuses the same count.
                        log.Error(String.Format(("Problem saving image {0}, {1}"), ImageSaved, exc.Message), exc);
                    }

                    // Check to see if saving images has finished and cancel if need be
                    if (helper.CaptureFramesByFrameInterval || helper.CaptureFixedNumberOfFrames)
                    {
                        // Zero means manual stop, so only a positive target is checked. In
                        // frame-interval mode ImageToCapture holds total divided by interval.
                        if (helper.ImageToCapture > 0)
                        {
                            // Ends once ImageSaved reaches the target, e.g. 10 files for 100
                            // frames every 10; any frames still buffered are disposed by
                            // RunWorkerCompleted.
                            if ((_imageSaved >= helper.ImageToCapture) && !_waitForManualStop)
                            {
                                _keepAlive = false;
                                break;
                            }
                        }
                    }

                    // Check to see if recording needs to stop
                    if (helper.CaptureFramesByTimeInterval || helper.CaptureFixedLengthOfTime)
                    {
                        // Zero means manual stop. TimeElapsed is updated each pass for the bound
                        // display and for AppendImage's fixed-length test.
                        if (helper.TimeToCapture > 0)
                        {
                            TimeSpan time_elapsed = DateTime.Now - _startTime;

                            TimeElapsed = (uint)time_elapsed.TotalMilliseconds;

                            if (helper.CaptureFixedLengthOfTime)
                            {
                                // Fixed length ends only after the deadline and once QueueCount is
                                // 0, so frames buffered before the deadline are still written.
                                if (time_elapsed.TotalMilliseconds > helper.TimeToCapture && QueueCount == 0)
                                {
                                    _keepAlive = false;
                                    break;
                                }
                            }

                            if (helper.CaptureFramesByTimeInterval)
                            {
                                if (helper.BufferImages)
                                {
                                    // Buffered time-interval capture stops on a file count, total
                                    // time over interval, e.g. 10000 ms every 500 ms gives 20
                                    // files.
                                    if ((_imageSaved >= _totalFramesToSave))
                                    {
                                        _keepAlive = false;
                                        break;
                                    }
                                }
                                else
                                {
                                    // Unbuffered time-interval capture stops on wall-clock time
                                    // since start instead of on a count.
                                    if ((DateTime.Now - _startTime).TotalMilliseconds > helper.TimeToCapture)
                                    {
                                        _keepAlive = false;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else // Save as a video
            {
                // Instantiate SpinVideo Object
                SpinnakerNET.Video.ManagedSpinVideo VideoRecorder = new SpinnakerNET.Video.ManagedSpinVideo();

                // Video output: one file per recording, named base-timestamp with no frame count.
                string _timestamp = string.Format("{0:MMddyyyyHHHmmss}", DateTime.Now);
                string _imageFileName = String.Format("{0}-{1}", helper.FileName, _timestamp);
                string saveName = System.IO.Path.Combine(helper.DirectoryPath, _imageFileName);
                bool _fileOpened = false;

                // The split size comes from the form even for H264, where the size panel is
                // hidden.
                VideoRecorder.SetMaximumFileSize(helper.VideoFileSplitSize);

                // As in the image branch, AppendImage drops frames until these are set on the
                // worker thread.
                _keepAlive = true;
                RecordingInProgress = true;

                while (_keepAlive != false)
                {
                    // Same wait rule as the image loop: wait only when nothing is queued.
                    if (QueueCount == 0)
                        _imageReadyEvent.WaitOne();

                    // Check if user wants to cancel
                    if (_userCancelled)
                    {
                        // Same cancel handling as the image loop: stop at once when streaming,
                        // flush the queue first when buffering.
                        if (!helper.BufferImages)
                        {
                            _keepAlive = false;
                        }
                        else
                        {
                            if (QueueCount > 0)
                            {
                                _flushingBuffer = true;
                                _worker.ReportProgress(0, "Flushing buffer to disk...");
                            }
                            else
                            {
                                _flushingBuffer = false;
                                _keepAlive = false;
                            }
                        }
                    }

                    if (helper.BufferImages)
                    {
                        // Same lock as AppendImage. A failed TryEnter or a swallowed exception
                        // leaves cached_image as it was, which is null after each buffered append,
                        // so that pass writes nothing.
                        if (Monitor.TryEnter(this, 100))
                        {
                            try
                            {
                                cached_image = helper.Images.Dequeue();
                                DequeuedImages++;
                            }
                            catch (Exception)
                            {
                            }
                            finally
                            {
                                Monitor.Exit(this);
                            }
                        }
                    }
                    else
                    {
                        // Same skip rules as the image loop, without colour conversion: frames are
                        // appended in the format they were captured in.
                        if (helper.CaptureFramesByFrameInterval)
                        {
                            if (_skipFrame < helper.FramesToSkip)
                            {
                                _skipFrame++;
                                cached_image = null;
                            }
                            else
                            {
                                _skipFrame = 0;
                                if (cached_image == null)
                                    cached_image = new ManagedImage();
                                cached_image.DeepCopy(_image);
                            }
                        }
                        else if(helper.CaptureFramesByTimeInterval)
                        {
                            if ((DateTime.Now - _skipFrameTime).TotalMilliseconds <= _timeToSkip)
                            {
                                cached_image = null;
                            }
                            else
                            {
                                _skipFrameTime = DateTime.Now;
                                if (cached_image == null)
                                    cached_image = new ManagedImage();
                                cached_image.DeepCopy(_image);
                            }
                        }
                        else
                        {   
                            if (cached_image == null)
                                cached_image = new ManagedImage();
                            cached_image.DeepCopy(_image);
                        }
                    }
                    
                    // The video is opened on the first non-null frame because width and height
                    // come from that frame; the frame rate is the form value, not a measured one.
                    if (_fileOpened == false && cached_image != null)
                    {
                        // Open recorder lazyly in order to initialize based on image dimensions
                        switch (helper.VideoFileTypeToUse)
                        {
                            // Uncompressed uses only frame rate and size; MJPG adds the quality (1
                            // to 100); H264 adds the bitrate.
                            case VideoFileType.Uncompressed:
                                SpinnakerNET.Video.AviOption aviOption = new SpinnakerNET.Video.AviOption();
                                aviOption.frameRate = helper.VideoFileFrameRate;
                                aviOption.height = Convert.ToInt32(cached_image.Height);
                                aviOption.width = Convert.ToInt32(cached_image.Width);
                                VideoRecorder.Open(saveName, aviOption);
                                break;
                            case VideoFileType.Mjpg:
                                SpinnakerNET.Video.MJPGOption mjpgOption = new SpinnakerNET.Video.MJPGOption();
                                mjpgOption.frameRate = helper.VideoFileFrameRate;
                                mjpgOption.quality = helper.MjpgQuality;
                                mjpgOption.height = Convert.ToInt32(cached_image.Height);
                                mjpgOption.width = Convert.ToInt32(cached_image.Width);
                                VideoRecorder.Open(saveName, mjpgOption);
                                break;
                            case VideoFileType.H264:
                                SpinnakerNET.Video.H264Option h264Option = new SpinnakerNET.Video.H264Option();
                                h264Option.bitrate = helper.H264Bitrate;
                                h264Option.frameRate = helper.VideoFileFrameRate;
                                h264Option.height = Convert.ToInt32(cached_image.Height);
                                h264Option.width = Convert.ToInt32(cached_image.Width);
                                VideoRecorder.Open(saveName, h264Option);
                                break;
                        }

                        // Set even when no case matched, so the open is attempted once per
                        // recording.
                        _fileOpened = true;
                    }

                    try
                    {
                        if (cached_image != null)
                        {
                            // Buffered frames are disposed after appending; the streaming copy
                            // stays and is overwritten on the next pass.
                            VideoRecorder.Append(cached_image);
                            _worker.ReportProgress(0, "Appending Image to AVI...");

                            if (helper.BufferImages)
                            {
                                cached_image.Dispose();
                                cached_image = null;
                            }

                            // Increase queue
                            ImageSaved++;
                        }
                    }
                    catch (Exception exc)
                    {
                        // A failed append is logged and skipped without raising ImageSaved.
                        log.Error(String.Format(("Problem appending image {0} to video"), ImageSaved), exc);
                    }

                    // Check to see if saving images has finished and cancel if need be
                    if (helper.CaptureFramesByFrameInterval || helper.CaptureFixedNumberOfFrames)
                    {
                        if (helper.ImageToCapture > 0)
                        {
                            // Buffered recording counts appended frames. Streaming counts frames
                            // AppendImage accepted: in frame-interval mode with 100 total every
                            // 10, it stops after about 100 arrivals, not after 10 appends.
                            if (helper.BufferImages)
                            {
                                if ((_imageSaved >= helper.ImageToCapture))
                                {
                                    _keepAlive = false;
                                    break;
                                }
                            }
                            else
                            {
                                if ((ImagesGrabbed >= helper.TotalImagesToGrab))
                                {
                                    _keepAlive = false;
                                    break;
                                }
                            }
                        }
                    }

                    // Check to see if recording needs to stop
                    if (helper.CaptureFramesByTimeInterval || helper.CaptureFixedLengthOfTime)
                    {
                        // Same time rules as the image loop: fixed length waits for an empty queue
                        // after the deadline; time-interval stops on a count when buffered, on
                        // wall-clock time when not.
                        if (helper.TimeToCapture > 0)
                        {
                            TimeSpan time_elapsed = DateTime.Now - _startTime;

                            TimeElapsed = (uint)time_elapsed.TotalMilliseconds;

                            if (helper.CaptureFixedLengthOfTime)
                            {
                                if (time_elapsed.TotalMilliseconds > helper.TimeToCapture && QueueCount == 0)
                                {
                                    _keepAlive = false;
                                    break;
                                }
                            }

                            if (helper.CaptureFramesByTimeInterval)
                            {
                                if (helper.BufferImages)
                                {
                                    if ((_imageSaved >= _totalFramesToSave))
                                    {
                                        _keepAlive = false;
                                        break;
                                    }
                                }
                                else
                                {
                                    if ((DateTime.Now - _startTime).TotalMilliseconds > helper.TimeToCapture)
                                    {
                                        _keepAlive = false;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

                //  Close video             
                VideoRecorder.Close();
            }
            
            // Dispose of last image
            if (cached_image != null)
            {
                // Releases the frame still held at exit, such as the reused streaming copy or a
                // frame left by an early break; errors while disposing are ignored.
                try
                {
                    cached_image.Dispose();
                }
                catch (Exception)
                { 
                }               
            }            
        }

        private void btn_Browse_Click(object sender, RoutedEventArgs e)
        {
            // The dialog result is not checked; if cancelled, FileName keeps the last selection,
            // so an earlier choice is applied again.
            _saveImageDialog.ShowDialog();

            _filePath = _saveImageDialog.FileName;

            if (String.IsNullOrEmpty(_filePath) == false)
            {
                txt_fileName.Text = _filePath;

                // The chosen file's extension selects a matching entry in the format list; that
                // selection then runs cbo_imageFormats_SelectionChanged.
                String extension = System.IO.Path.GetExtension(_filePath);

                UpdateImageFormatComboBox(extension);
            }
        }

        // Button Open - opens the save directory for the user
        private void btn_Open_Click(object sender, RoutedEventArgs e)
        {                       
            if (!String.IsNullOrEmpty(txt_fileName.Text))
            {
                // Opens Explorer on the directory part of the path box; for the default text
                // ending in a backslash, that is the folder itself.
                System.Diagnostics.Process.Start("explorer.exe", System.IO.Path.GetDirectoryName(txt_fileName.Text));
            }
        }

        // Button Copy - copies the save path and filenane for the user
        private void btn_Copy_Click(object sender, RoutedEventArgs e)
        {
            // Copies the full path text, extension included, to the clipboard.
            if (!String.IsNullOrEmpty(txt_fileName.Text))
            {
                Clipboard.SetText(txt_fileName.Text);
            }
        }

        /// <summary>
        /// Picks the first format item whose lower-cased name occurs in the lower-cased extension,
        /// e.g. ".png" selects "PNG"; with no match the selection stays as it was.
        /// </summary>
        private void UpdateImageFormatComboBox(String extension)
        {
            foreach (var item in cbo_imageFormats.Items)
            {
                if (extension.ToLower().Contains(item.ToString().ToLower()))
                {
                    cbo_imageFormats.SelectedItem = item;
                    break;
                }
            }
        }

        /// <summary>
        /// Snapshot of the form passed by value to the worker as e.Argument, so later edits to the
        /// form do not reach a running recording; only Images is shared with the UI thread.
        /// </summary>
        private struct RecorderThreadStartHelper
        {
            // General Config
            public String DirectoryPath;
            public String FileName;
            public String FileExtension;
            /// <summary>
            /// Frames to save; total divided by interval in frame-interval mode; 0 means manual
            /// stop.
            /// </summary>
            public Int32 ImageToCapture;
            /// <summary>
            /// Milliseconds to record in time-based modes; 0 means manual stop.
            /// </summary>
            public Int32 TimeToCapture;
            public Boolean SaveAsImageFiles;
            public Boolean BufferImages;
            
            public ImageFileFormat ImageFormat;

            // Video Config
            public VideoFileType VideoFileTypeToUse;
            public Single VideoFileFrameRate;

            // Advanced Config
            public bool CaptureFixedNumberOfFrames;
            public bool CaptureFixedLengthOfTime;
            public bool CaptureFramesByFrameInterval;
            public bool CaptureFramesByTimeInterval;
            /// <summary>
            /// Frames skipped between saves in unbuffered frame-interval mode; btn_start_Click
            /// requires it to be greater than 0.
            /// </summary>
            public Int32 FramesToSkip;
            public Int32 TimeToSkip;
            public bool WaitForManualStop;
            /// <summary>
            /// Frame count the unbuffered video loop compares with ImagesGrabbed; also copied to
            /// _totalFramesToGrab for AppendImage.
            /// </summary>
            public Int32 TotalImagesToGrab;
            public bool SaveAsColourProcessed;

            /// <summary>
            /// Same queue object as _images at start time; DoWork dequeues through this reference.
            /// </summary>
            public QueueSet<ManagedImage> Images;

            // Maintain same order
            public Boolean PpmPgmSaveAsBinaryFile;
            public Boolean JpegSaveProgressive;
            public Int32 JpegQuality;
            public Int32 Jpeg2000Quality;
            public TiffOption TiffCompressionMethod;
            public Boolean PngSaveInterleaved;
            public UInt32 PngCompressionLevel;

            // Video related parameters
            public Int32 H264Bitrate;
            public Int32 MjpgQuality;

            /// <summary>
            /// Passed to SetMaximumFileSize before the video is opened.
            /// </summary>
            public UInt32 VideoFileSplitSize;
        }

        /// <summary>
        /// Names fill cbo_videoFormat in declaration order, so index 1 is Mjpg and 2 is H264 in
        /// btn_start_Click's switch, and Enum.Parse maps the selected text back; reordering or
        /// renaming changes both.
        /// </summary>
        private enum VideoFileType
        {
            Uncompressed,
            Mjpg,
            H264
        }
      
        /// <summary>
        /// Resets counters, checks the form, fills a RecorderThreadStartHelper and the fields
        /// AppendImage reads, then starts DoWork. Every failed check shows a message and returns
        /// without starting the worker.
        /// </summary>
        private void btn_start_Click(object sender, RoutedEventArgs e)
        {
            // Setup counters
            _filePath = txt_fileName.Text;
            // Direct field writes skip the notifying setters; clearing them makes AppendImage drop
            // frames until DoWork sets them again.
            _recordingInProgress = false;
            _keepAlive = false;
            _totalFramesToSave = 0;
            _totalTimeToRun = 0;

            // The counter properties notify, so the bound displays show zeros before recording
            // starts.
            ImageSaved = 0;
            TimeElapsed = 0;
            ImagesQueued = 0;
            ImagesGrabbed = 0;
            QueueCount = 0;
            DequeuedImages = 0;

            // A new queue is created before validation, so a rejected start leaves an empty queue
            // for the next attempt.
            _images = new QueueSet<ManagedImage>();

            _userCancelled = false;
            _waitForManualStop = false;

            _imagesSkipped = 0;
            _framesToSkip = 0;
            _timeToSkip = 0;
            _totalFramesToGrab = 0;

            _userCancelled = false;
            _saveFramesToImageFiles = false;

            // Makes AppendImage take a new reference size and pixel format from the first frame.
            _grabbingFirstImage = true;
            // Stage 1: Verify that there is something in the textbox
            if (txt_fileName.Text.Length == 0)
            {
                // An empty path box shows this message and then falls through to the end of the
                // method without starting.
                MessageBox.Show("Please enter a valid file name.",
                                 "Error",
                                 MessageBoxButton.OK,
                                 MessageBoxImage.Error);
            }
            else if (!CheckSaveFilePath(txt_fileName.Text))
            {
                // CheckSaveFilePath has already shown its own message when it fails.
                return;
            }
            else
            {
                // Stage 2: Get the file name
                String filename; 
                String extension = "";
                
                // If user has images tab selected
                ImageFileFormat format = ImageFileFormat.Jpeg;
                VideoFileType vformat = VideoFileType.Uncompressed;

                if (tab_Images.IsSelected)
                {
                    // The extension is the format's enum name, e.g. "PNG", later used for option
                    // matching and file naming.
                    extension = cbo_imageFormats.SelectedItem.ToString();

                    // filename receives the directory part of the path and becomes
                    // helper.DirectoryPath.
                    filename = Path.GetDirectoryName(_filePath);

                    // Stage 3: Get the file format
                    format = (ImageFileFormat)Enum.Parse(typeof(ImageFileFormat), cbo_imageFormats.SelectedItem.ToString());
                }
                else if (tab_Videos.IsSelected) // If user has videos tab selected
                {
                    extension = cbo_videoFormat.SelectedItem.ToString();

                    filename = Path.GetDirectoryName(_filePath);

                    // Maps the video combo text back to VideoFileType by name.
                    vformat = (VideoFileType)Enum.Parse(typeof(VideoFileType), cbo_videoFormat.SelectedItem.ToString());
                }
                else	// otherwise this function is not neccessary
                {
                    // Neither tab selected: nothing to record.
                    return;
                }

                // Video info
                float frameRate = 0;
                // Any non-negative number is accepted, 0 included.
                if (!float.TryParse(txt_frameRate.Text, out frameRate) || frameRate < 0)
                {
                    MessageBox.Show("Please enter a valid framerate.",
                                     "Error",
                                     MessageBoxButton.OK,
                                     MessageBoxImage.Error);
                    txt_frameRate.Focus();
                    txt_frameRate.SelectAll();
                    return;
                }

                // Video file size
                UInt32 videoFileSplitSize = 0;
                // Values that do not parse as UInt32, including negative numbers, are rejected.
                if (!UInt32.TryParse(txt_maxVideoFileSize.Text, out videoFileSplitSize) || videoFileSplitSize < 0)
                {
                    MessageBox.Show("Please enter a Video File Split Size.",
                                 "Error",
                                 MessageBoxButton.OK,
                                 MessageBoxImage.Error);
                    txt_maxVideoFileSize.Focus();
                    txt_maxVideoFileSize.SelectAll();
                    return;
                }

                Int32 _frames_toCapture = 0;
                // The count is only parsed when its radio button is checked; 0 is accepted and
                // later means manual stop.
                if ((bool)rdo_captureFrames.IsChecked && !int.TryParse(txt_frameToCapture.Text, out _frames_toCapture))
                {
                    MessageBox.Show("Please enter a valid #" +
                                     " of frames to capture.",
                                     "Error",
                                     MessageBoxButton.OK,
                                     MessageBoxImage.Error);
                    txt_frameToCapture.Focus();
                    txt_frameToCapture.SelectAll();
                    return;
                }
                else if ((bool)rdo_captureFrames.IsChecked && _frames_toCapture < 0)
                {
                    MessageBox.Show("Please enter valid # of frames to capture.",
                                     "Frames to capture can not be less than 0",
                                     MessageBoxButton.OK,
                                     MessageBoxImage.Error);
                    txt_frameToCapture.Focus();
                    txt_frameToCapture.SelectAll();
                    return;
                }

                // Time in milliseconds, parsed only when its radio button is checked; 0 means
                // manual stop.
                Int32 _time_toCapture = 0;
                if ((bool)rdo_captureTime.IsChecked && !int.TryParse(txt_timeToCapture.Text, out _time_toCapture))
                {
                    MessageBox.Show("Please enter valid time to capture.",
                                     "Error",
                                     MessageBoxButton.OK,
                                     MessageBoxImage.Error);
                    txt_timeToCapture.Focus();
                    txt_timeToCapture.SelectAll();
                    return;
                }
                else if ((bool)rdo_captureTime.IsChecked && _time_toCapture < 0)
                {
                    MessageBox.Show("Please enter valid time to capture.",
                                     "Time to capture can not be less than 0",
                                     MessageBoxButton.OK,
                                     MessageBoxImage.Error);
                    txt_timeToCapture.Focus();
                    txt_timeToCapture.SelectAll();
                    return;
                }

                // Optional Variables - assigned to 0 always to make sure it doesn't throw out a null / invalid value!
                Int32 _total_frames_ToCaptureDuringIntervalCapture = 0;
                // Values of unchecked interval modes stay 0; the interval-versus-total tests below
                // then pass, because 0 > 0 is false.
                Int32 _frames_ToCaptureDuringIntervalCapture = 0;
                Int32 time_total_ToCapture_DuringIntervalCapture = 0;
                Int32 time_ToCapture_DuringIntervalCapture = 0;

                // Total frames for frame-interval capture; 0 later means manual stop.
                if ((bool)rdo_captureFramesByFrameInterval.IsChecked && !int.TryParse(txt_totalFramesToGrabDuringIntervalCapture.Text, out _total_frames_ToCaptureDuringIntervalCapture))
                {
                    MessageBox.Show("Please enter a valid #" +
                                     " of frames to capture.",
                                     "Frames to capture must be an integer",
                                     MessageBoxButton.OK,
                                     MessageBoxImage.Error);
                    txt_totalFramesToGrabDuringIntervalCapture.Focus();
                    txt_totalFramesToGrabDuringIntervalCapture.SelectAll();
                    return;
                }
                else if ((bool)rdo_captureFramesByFrameInterval.IsChecked && _total_frames_ToCaptureDuringIntervalCapture < 0)
                {
                    MessageBox.Show("Please enter valid # of frames to capture.",
                                     "Frames to capture can not be less than 0",
                                     MessageBoxButton.OK,
                                     MessageBoxImage.Error);
                    txt_totalFramesToGrabDuringIntervalCapture.Focus();
                    txt_totalFramesToGrabDuringIntervalCapture.SelectAll();
                    return;
                }
                // The interval must be above 0 because the total is divided by it when the mode is
                // set up.
                if ((bool)rdo_captureFramesByFrameInterval.IsChecked && !int.TryParse(txt_frameToSkipDuringIntervalCapture.Text, out _frames_ToCaptureDuringIntervalCapture))
                {
                    MessageBox.Show("Please enter a valid #" +
                                     " of frames to capture.",
                                     "Error",
                                     MessageBoxButton.OK,
                                     MessageBoxImage.Error);
                    txt_frameToSkipDuringIntervalCapture.Focus();
                    txt_frameToSkipDuringIntervalCapture.SelectAll();
                    return;
                }
                else if ((bool)rdo_captureFramesByFrameInterval.IsChecked && _frames_ToCaptureDuringIntervalCapture <= 0)
                {
                    MessageBox.Show("Please enter a valid #" +
                                     " of frames interval.",
                                     "Frame interval can not be zero",
                                     MessageBoxButton.OK,
                                     MessageBoxImage.Error);
                    txt_frameToSkipDuringIntervalCapture.Focus();
                    txt_frameToSkipDuringIntervalCapture.SelectAll();
                    return;
                }
                else if (_frames_ToCaptureDuringIntervalCapture > _total_frames_ToCaptureDuringIntervalCapture && _total_frames_ToCaptureDuringIntervalCapture != 0)
                {
                    // Reached when the interval exceeds a non-zero total, e.g. total 5 with
                    // interval 10, which would give a target of 0 frames.
                    MessageBox.Show("Frame interval can not be more than total frames to capture.",
                                     "Error",
                                     MessageBoxButton.OK,
                                     MessageBoxImage.Error);
                    txt_frameToSkipDuringIntervalCapture.Focus();
                    txt_frameToSkipDuringIntervalCapture.SelectAll();
                    return;
                }
                // Total time in ms for time-interval capture; 0 later means manual stop.
                if ((bool)rdo_captureFramesByTimeInterval.IsChecked && !int.TryParse(txt_totalTimeIntervalToSaveFrame.Text, out time_total_ToCapture_DuringIntervalCapture))
                {
                    MessageBox.Show("Please enter valid time to capture.",
                                     "Error",
                                     MessageBoxButton.OK,
                                     MessageBoxImage.Error);
                    txt_totalTimeIntervalToSaveFrame.Focus();
                    txt_totalTimeIntervalToSaveFrame.SelectAll();
                    return;
                }
                else if ((bool)rdo_captureFramesByTimeInterval.IsChecked && time_total_ToCapture_DuringIntervalCapture < 0)
                {
                    MessageBox.Show("Please enter valid time to capture.",
                                     "Time to capture can not be less than 0",
                                     MessageBoxButton.OK,
                                     MessageBoxImage.Error);
                    txt_totalTimeIntervalToSaveFrame.Focus();
                    txt_totalTimeIntervalToSaveFrame.SelectAll();
                    return;
                }

                // The time interval must be above 0 because the total time is divided by it.
                if ((bool)rdo_captureFramesByTimeInterval.IsChecked && !int.TryParse(txt_timeIntervalToSaveAFrame.Text, out time_ToCapture_DuringIntervalCapture))
                {
                    MessageBox.Show("Please enter valid time interval to capture.",
                                     "Error",
                                     MessageBoxButton.OK,
                                     MessageBoxImage.Error);
                    txt_timeIntervalToSaveAFrame.Focus();
                    txt_timeIntervalToSaveAFrame.SelectAll();
                    return;
                }
                else if ((bool)rdo_captureFramesByTimeInterval.IsChecked && time_ToCapture_DuringIntervalCapture <= 0)
                {
                    MessageBox.Show("Please enter valid time interval.",
                                     "Time interval can not be zero",
                                     MessageBoxButton.OK,
                                     MessageBoxImage.Error);
                    txt_timeIntervalToSaveAFrame.Focus();
                    txt_timeIntervalToSaveAFrame.SelectAll();
                    return;
                }
                else if (time_ToCapture_DuringIntervalCapture > time_total_ToCapture_DuringIntervalCapture && time_total_ToCapture_DuringIntervalCapture != 0)
                {
                    // Reached when the interval is longer than a non-zero total time, which would
                    // give a target of 0 frames.
                    MessageBox.Show("Time interval can not be longer than total time to capture.",
                                     "Error",
                                     MessageBoxButton.OK,
                                     MessageBoxImage.Error);
                    txt_timeIntervalToSaveAFrame.Focus();
                    txt_timeIntervalToSaveAFrame.SelectAll();
                    return;
                }

                // Assign values accordingly
                RecorderThreadStartHelper _helper = new RecorderThreadStartHelper();

                // Format-specific checks and options. Indexes follow the list PopulateComboBoxes
                // built from ImageFileFormat; indexes without a case carry no extra options.
                if (tab_Images.IsSelected)
                {
                    Int32 jpegQuality;
                    Int32 jpeg2000Quality;

                    // Check which image format is selected and if the current pixel format of the camera is okay
                    switch (cbo_imageFormats.SelectedIndex)
                    {
                        // Write PGM Format
                        case 0://"PGM":
                            // The camera's current PixelFormat must be Mono8 or Mono16 for this
                            // format.
                            String cameraPixelFormat = (String)_cameraObject.PixelFormat.Value;
                            if (!(cameraPixelFormat == "Mono8" || (cameraPixelFormat == "Mono16")))
                            {
                                String error = "Current pixel format not supported: " + cameraPixelFormat +
                                               "\nPlease set pixel format to Mono8 or Mono16" + " before saving as PGM.";
                                MessageBox.Show(error,
                                                 "Error",
                                                 MessageBoxButton.OK,
                                                 MessageBoxImage.Error);
                                return;
                            }
                            // Binary or text output for PGM and PPM.
                            _helper.PpmPgmSaveAsBinaryFile = (bool)chk_saveBinary.IsChecked;
                            break;

                        // Write PPM Format
                        case 1://"PPM":
                            _helper.PpmPgmSaveAsBinaryFile = (bool)chk_saveBinary.IsChecked;
                            break;

                        // Write JPEG
                        case 3://"JPEG":
                            _helper.JpegSaveProgressive = (bool)chk_saveProgressive.IsChecked;

                            // Quality must parse and lie from 1 to 100.
                            if (!int.TryParse(txt_JPEGQuality.Text, out jpegQuality) ||
                                jpegQuality < 1 || jpegQuality > 100)
                            {
                                MessageBox.Show("Please enter valid JPEG quality.",
                                                 "Error",
                                                 MessageBoxButton.OK,
                                                 MessageBoxImage.Error);
                                txt_JPEGQuality.Focus();
                                txt_JPEGQuality.SelectAll();
                                return;
                            }
                            _helper.JpegQuality = jpegQuality;
                            break;

                        // Write JPEG 2000
                        case 4://"JPEG2000":
                            // Quality must parse and lie from 1 to 512.
                            if (!int.TryParse(txt_JPEG2000Quality.Text, out jpeg2000Quality) ||
                                jpeg2000Quality < 1 || jpeg2000Quality > 512)
                            {
                                MessageBox.Show("Please enter valid JPEG2000 compression quality.",
                                                 "Error",
                                                 MessageBoxButton.OK,
                                                 MessageBoxImage.Error);
                                txt_JPEG2000Quality.Focus();
                                txt_JPEG2000Quality.SelectAll();
                                return;
                            }
                            _helper.Jpeg2000Quality = jpeg2000Quality;
                            break;

                        // Write TIFF
                        case 5://"TIFF":
                            _helper.TiffCompressionMethod = new TiffOption();
                            // The items list the compression methods in order from None = 1.
                            _helper.TiffCompressionMethod.compression = (TIFFCompressionMethod)(cbo_tiff.SelectedIndex + 1);
                            break;

                        // Write PNG
                        case 6://"PNG"
                            _helper.PngSaveInterleaved = (bool)chk_saveAsInterleaved.IsChecked;
                            // The list index is used directly as the compression level, so the
                            // order of cbo_png items decides the level.
                            _helper.PngCompressionLevel = (uint)cbo_png.SelectedIndex;
                            break;

                        // Write RAW Format
                        case 7://"RAW":
                            // No Parameters
                            break;
                    }
                }
                else // Video tab is selected
                {
                    // Index 0, Uncompressed, needs no options.
                    switch (cbo_videoFormat.SelectedIndex)
                    {
                        // Mjpeg
                        case 1:
                            //focusing and parsing MJpegvalue
                            Int32 mjpgQuality = 0;
                            // Quality must parse and lie from 1 to 100.
                            if (!int.TryParse(txt_MJPEGQuality.Text, out mjpgQuality) || mjpgQuality < 1 || mjpgQuality > 100)
                            {
                                MessageBox.Show("Please enter valid MJPEG compression quality.", "Error",
                                                 MessageBoxButton.OK,
                                                 MessageBoxImage.Error);
                                txt_MJPEGQuality.Focus();
                                txt_MJPEGQuality.SelectAll();
                                return;
                            }
                            _helper.MjpgQuality = mjpgQuality;

                            break;

                        // H264
                        case 2:
                            Int32 h264Bitrate = 0;
                            // Bitrate must parse and be 0 or more.
                            if (!int.TryParse(txt_h264Bitrate.Text, out h264Bitrate) || h264Bitrate < 0)
                            {
                                MessageBox.Show("Please enter valid H264 Bitrate.", "Error",
                                                 MessageBoxButton.OK,
                                                 MessageBoxImage.Error);
                                txt_h264Bitrate.Focus();
                                txt_h264Bitrate.SelectAll();
                                return;
                            }
                            _helper.H264Bitrate = h264Bitrate;

                            break;
                    }

                }

                // Setup variables to be used by background thread
                _totalTimeToRun = _time_toCapture;
                // Values for the background thread; the mode block below overwrites some of them.
                _totalFramesToSave = _frames_toCapture;
                _framesToSkip = _frames_ToCaptureDuringIntervalCapture;
                _timeToSkip = time_ToCapture_DuringIntervalCapture;

                _helper.ImageToCapture = _frames_toCapture;
                _helper.TimeToCapture = _time_toCapture;

                _helper.FileExtension = extension;
                _helper.VideoFileTypeToUse = vformat;
                _helper.VideoFileFrameRate = frameRate;
                _helper.ImageFormat = format;
                // Passed to DoWork, which chooses between dequeuing and copying the latest frame.
                _helper.BufferImages = (bool)rdo_buffer.IsChecked;

                _helper.DirectoryPath = filename;
                // For "C:\Videos\run.avi" the directory is "C:\Videos" and the base name "run"; a
                // path ending in a backslash has an empty base name.
                _helper.FileName = Path.GetFileNameWithoutExtension(_filePath);
                _helper.VideoFileSplitSize = videoFileSplitSize;

                _helper.SaveAsColourProcessed = saveAsColourProcessed.IsChecked ?? false;

                // An empty base name becomes "temp", and the path box is updated to show it.
                if (String.IsNullOrEmpty(_helper.FileName))
                {
                    _helper.FileName = "temp";
                    txt_fileName.Text = Path.Combine(_helper.DirectoryPath, _helper.FileName);
                }

                _helper.SaveAsImageFiles = tab_Images.IsSelected;
                // Read by AppendImage to skip its size and pixel-format check.
                _saveFramesToImageFiles = tab_Images.IsSelected;

                // The worker gets the same queue AppendImage fills.
                _helper.Images = _images;

                // Read by AppendImage to choose between queuing copies and overwriting _image.
                _bufferIncomingImages = (bool)rdo_buffer.IsChecked;

                // Each mode sets both the helper's flags, read by DoWork, and the fields, read by
                // AppendImage, so the two threads agree on the mode.
                if ((bool)rdo_captureFrames.IsChecked)
                {
                    _helper.CaptureFixedNumberOfFrames = true;
                    _helper.CaptureFixedLengthOfTime = false;
                    _helper.CaptureFramesByFrameInterval = false;
                    _helper.CaptureFramesByTimeInterval = false;

                    _captureFixedNumberOfFrames = true;
                    _captureFixedLengthOfTime = false;
                    _captureNFramesFromNFrames = false;
                    _captureNFramesFromNPeriod = false;

                    _totalFramesToSave = _frames_toCapture;
                    _totalTimeToRun = _time_toCapture;

                    _helper.ImageToCapture = _frames_toCapture;
                    _helper.TimeToCapture = _time_toCapture;
                    _helper.TotalImagesToGrab = _frames_toCapture;
                    
                    // A frame count of 0 records until the stop button.
                    if (_frames_toCapture == 0)
                    {
                        _helper.WaitForManualStop = true;
                        _waitForManualStop = true;
                    }
                }
                else if ((bool)rdo_captureTime.IsChecked)
                {
                    _helper.CaptureFixedNumberOfFrames = false;
                    _helper.CaptureFixedLengthOfTime = true;
                    _helper.CaptureFramesByFrameInterval = false;
                    _helper.CaptureFramesByTimeInterval = false;

                    _captureFixedNumberOfFrames = false;
                    _captureFixedLengthOfTime = true;
                    _captureNFramesFromNFrames = false;
                    _captureNFramesFromNPeriod = false;

                    _totalFramesToSave = _frames_toCapture;
                    _totalTimeToRun = _time_toCapture;

                    _helper.ImageToCapture = _frames_toCapture;
                    _helper.TimeToCapture = _time_toCapture;

                    // A time of 0 records until the stop button.
                    if (_time_toCapture == 0)
                    {
                        _helper.WaitForManualStop = true;
                        _waitForManualStop = true;
                    }
                }
                else if ((bool)rdo_captureFramesByFrameInterval.IsChecked)
                {
                    _helper.CaptureFixedNumberOfFrames = false;
                    _helper.CaptureFixedLengthOfTime = false;
                    _helper.CaptureFramesByFrameInterval = true;
                    _helper.CaptureFramesByTimeInterval = false;

                    _captureFixedNumberOfFrames = false;
                    _captureFixedLengthOfTime = false;
                    _captureNFramesFromNFrames = true;
                    _captureNFramesFromNPeriod = false;

                    // Integer division gives the frames to save, e.g. 105 frames every 10 gives
                    // 10. It is 0 only when the total is 0, since an interval larger than a
                    // non-zero total was rejected.
                    _totalFramesToSave = _total_frames_ToCaptureDuringIntervalCapture / _frames_ToCaptureDuringIntervalCapture;
                    _helper.ImageToCapture = _totalFramesToSave;
                    _helper.FramesToSkip = _frames_ToCaptureDuringIntervalCapture;
                    _helper.TotalImagesToGrab = _total_frames_ToCaptureDuringIntervalCapture;

                    if (_totalFramesToSave == 0)
                    {
                        _helper.WaitForManualStop = true;
                        _waitForManualStop = true;
                    }
                }
                else if ((bool)rdo_captureFramesByTimeInterval.IsChecked)
                {
                    _helper.CaptureFixedNumberOfFrames = false;
                    _helper.CaptureFixedLengthOfTime = false;
                    _helper.CaptureFramesByFrameInterval = false;
                    _helper.CaptureFramesByTimeInterval = true;

                    _captureFixedNumberOfFrames = false;
                    _captureFixedLengthOfTime = false;
                    _captureNFramesFromNFrames = false;
                    _captureNFramesFromNPeriod = true;

                    // E.g. 10000 ms with a frame every 500 ms gives 20 frames to save.
                    _totalFramesToSave = (time_total_ToCapture_DuringIntervalCapture / time_ToCapture_DuringIntervalCapture);
                    _totalTimeToRun = time_total_ToCapture_DuringIntervalCapture;

                    _helper.TimeToCapture = _totalTimeToRun;
                    _helper.TimeToSkip = time_ToCapture_DuringIntervalCapture;

                    // A total time of 0 records until the stop button.
                    if (time_total_ToCapture_DuringIntervalCapture == 0)
                    {
                        _helper.WaitForManualStop = true;
                        _waitForManualStop = true;
                    }
                }
                else
                {
                    MessageBox.Show("An unsupported saving option was specified.");
                    return;
                }

                // Non-zero only in fixed-count and frame-interval modes; the other modes leave the
                // helper field at its default 0.
                _totalFramesToGrab = _helper.TotalImagesToGrab;

                // Clears any signal left by an earlier frame or stop press, so DoWork's first wait
                // blocks for a new frame.
                _imageReadyEvent.Reset();
                // Reset start time if the current time is necessary
                _startTime = DateTime.Now;
                _skippedTime = DateTime.Now;

                // Start worker thread asynchronously, calls _worker_DoWork 
                _worker.RunWorkerAsync(_helper);

                // RunWorkerAsync throws if the worker is still busy, so the start button stays
                // disabled until RunWorkerCompleted enables it again.
                btn_start.IsEnabled = false;
            }
        }

        /// <summary>
        /// Fills the format lists from enum names. The resulting order is what the index switches
        /// in btn_start_Click and the TIFF index + 1 mapping depend on.
        /// </summary>
        private void PopulateComboBoxes()
        {
            foreach (string format in EnumToList<ImageFileFormat>())
            {
                // Enum names containing "fileextension" are left out of the list.
                if (!format.ToLower().Contains("fileextension"))
                {
                    cbo_imageFormats.Items.Add(format);
                }
            }

            if (cbo_imageFormats.Items.Count > 0)
            {
                cbo_imageFormats.SelectedIndex = 0;
            }

            foreach (string format in EnumToList<VideoFileType>())
            {
                cbo_videoFormat.Items.Add(format);
            }

            if (cbo_videoFormat.Items.Count > 0)
            {
                cbo_videoFormat.SelectedIndex = 0;
            }

            // TIFF compression names in enum order; btn_start_Click maps the selected index back
            // by adding 1.
            foreach (string item in EnumToList<TIFFCompressionMethod>())
            {
                cbo_tiff.Items.Add(item);
            }

            if (cbo_tiff.Items.Count > 0)
            {
                cbo_tiff.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Set by the first stop press or by the low-memory check. AppendImage then stops counting
        /// and queuing, and DoWork flushes or stops. Cleared by btn_start_Click.
        /// </summary>
        bool _userCancelled = false;
        /// <summary>
        /// AppendImage's skip counter for buffered frame-interval capture.
        /// </summary>
        UInt32 _imagesSkipped = 0;
        Int32 _framesToSkip = 0;
        /// <summary>
        /// Interval in ms for time-interval capture, read by AppendImage and DoWork.
        /// </summary>
        Int32 _timeToSkip = 0;
        /// <summary>
        /// Frame limit AppendImage uses when counting ImagesGrabbed.
        /// </summary>
        Int32 _totalFramesToGrab = 0;
        int _totalGrabbedFramesSinceStart = 0;
        int _totalQueuedFramesSinceStart = 0;
        int _currentQueueCount = 0;
        int _dequeuedImages = 0;

        bool _bufferIncomingImages = true;

        /// <summary>
        /// Shared converter DoWork uses to produce RGB8Packed images when colour-processed output
        /// is selected.
        /// </summary>
        IManagedImageProcessor _processor = new ManagedImageProcessor();

        /// <summary>
        /// Determines whether recording needs to stop based on a percentage
        /// </summary>
        /// <param name="targetMaxPercentage">The target max percentage.</param>
        /// <returns>
        ///   <c>true</c> if [should recording stop based on memory consumption] [the specified target max percentage]; otherwise, <c>false</c>.
        /// </returns>
        private bool ShouldRecordingStopBasedOnMemoryConsumption(Double targetMaxPercentage)
        {
            // Accepts fractions from 0 to 1 and throws otherwise. It returns true when free
            // physical memory is below total × (1 − fraction): 0.99 on 8 GiB means under about 82
            // MiB free, while 1.0 gives a threshold of 0, which nothing is below.
            if ((targetMaxPercentage > 1.00) || (targetMaxPercentage < 0.00))
                throw (new System.ComponentModel.InvalidEnumArgumentException("Percentage is not valid"));

            // ComputerInfo comes from the Microsoft.VisualBasic assembly and reports both values
            // in bytes.
            Microsoft.VisualBasic.Devices.ComputerInfo info = new Microsoft.VisualBasic.Devices.ComputerInfo();
            if (info.AvailablePhysicalMemory < (info.TotalPhysicalMemory * (1.00 - targetMaxPercentage)))
                return true;

            return false;
        }

        /// <summary>
        /// Checks to see if recording can commence by evaluating if a file can be created and then removes the file
        /// </summary>
        private bool CheckSaveFilePath(string dirPath)
        {
            // Takes the full file path and tests only its directory; a bare name such as
            // "clip.avi" has none, so the current working directory is tested.
            string directoryPath = Path.GetDirectoryName(dirPath);

            if (string.IsNullOrEmpty(directoryPath))
            {
                directoryPath = Environment.CurrentDirectory;
            }

            try
            {
                // Creates a randomly named file with a one-byte buffer and DeleteOnClose, so the
                // probe file is removed when the using block closes it.
                using (File.Create(Path.Combine(directoryPath, Path.GetRandomFileName()), 1, FileOptions.DeleteOnClose))
                { }
                return true;
            }
            catch (UnauthorizedAccessException)
            {
                // Shown when the folder cannot be written.
                MessageBox.Show("File can not be saved to target directory. Access denied.",
                                 "Error",
                                 MessageBoxButton.OK,
                                 MessageBoxImage.Error);
                return false;
            }
            catch (Exception)
            {
                // Any other failure, such as a missing folder or a malformed path, gets this
                // message.
                MessageBox.Show("Invalid save path. Please make sure a valid path has been entered.",
                                 "Error",
                                 MessageBoxButton.OK,
                                 MessageBoxImage.Error);
                return false;
            }
        }

        /// <summary>
        /// Returns the member names of enum T. Values are unboxed to int and parsed back, so T's
        /// underlying type must be int; names come in the order Enum.GetValues gives, which is by
        /// value.
        /// </summary>
        public static List<string> EnumToList<T>()
        {
            Type enumType = typeof(T);

            // Can't use generic type constraints on value types,
            // so have to do check like this
            if (enumType.BaseType != typeof(System.Enum))
            {
                throw new ArgumentException("T must be of type System.Enum");
            }

            Array enumValArray = Enum.GetValues(enumType);

            List<T> enumValList = new List<T>(enumValArray.Length);

            enumValList.AddRange(enumValArray.Cast<int>().Select(val => (T)Enum.Parse(enumType,
                                                                                      val.ToString(
                                                                                          CultureInfo.InvariantCulture)
                                                                              )));
            // ToString on each parsed value gives its member name.
            return enumValList.ConvertAll(new Converter<T, string>(value => value.ToString()));
        }

        private void btn_stop_Click(object sender, RoutedEventArgs e)
        {
            // The first press wakes DoWork so it sees the cancel even if no frame arrives.
            // Buffered recording then flushes the queue, streaming recording stops after the
            // current pass.
            if (!_userCancelled)
            {
                _userCancelled = true;
                // Wake it from event
                _imageReadyEvent.Set();
            }
            else // If stop has been clicked once (_userCancelled = True) and user presses again - it means forceful stop
            {
                // If user has decided to force a stop to saving while there are images in the buffer, breaks out of the save loop
                // Wake it from event
                _imageReadyEvent.Set();

                // A second press clears _keepAlive so DoWork leaves after its current pass; frames
                // still buffered are disposed by RunWorkerCompleted instead of being written.
                _keepAlive = false;
            }
            
            // Overwritten by the next progress report or by the final status in
            // RunWorkerCompleted.
            txt_status.Text = "Stopping...";
        }

        //Button reads camera current framerate 
        private void btn_useCamFrameRate_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // With no camera set, the resulting exception is shown in a message box.
                txt_frameRate.Text = CameraObject.AcquisitionFrameRate.Value.ToString();
            }
            catch (Exception exc)
            {
                MessageBox.Show(String.Format("There was a problem retrieving camera frame rate {0}", exc.Message));
            }
        }

        private void cbo_imageFormats_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Shows the options panel for the selected format, then changes the path's extension
            // to match.
            String format = cbo_imageFormats.SelectedItem.ToString().ToLower();
            HideAllImageGroupboxes();
           
            if (format.Contains("ppm") || format.Contains("pgm"))
            {
                PPMGroupBox.Visibility = System.Windows.Visibility.Visible;         
            }
       
            else if (format.Contains("tiff"))
            {
                // TIFF has its own panel.
                TiffGroupBox.Visibility = System.Windows.Visibility.Visible;
                // Each switch to TIFF resets the compression choice to the first entry (None).
                cbo_tiff.SelectedIndex = 0;
            }

            else if (format.Contains("jpeg2000"))
            {
                // "jpeg2000" is tested before plain "jpeg" so JPEG2000 gets its own panel.
                Jpeg2000GroupBox.Visibility = System.Windows.Visibility.Visible;
            }

            else if (format.Contains("jpeg") && !format.Contains("2000"))
            {
                JpegGroupBox.Visibility = System.Windows.Visibility.Visible;
            }

            else if (format.Contains("png"))
            {
                PNGGroupBox.Visibility = System.Windows.Visibility.Visible;
            }

            // Each format change rewrites the extension in the path box.
            UpdateFileExtension();      
        }

        /// <summary>
        /// Collapses every image options panel so at most one is visible after a format change.
        /// </summary>
        private void HideAllImageGroupboxes()
        {
            PPMGroupBox.Visibility = System.Windows.Visibility.Collapsed;
            Jpeg2000GroupBox.Visibility = System.Windows.Visibility.Collapsed;
            JpegGroupBox.Visibility = System.Windows.Visibility.Collapsed;
            TiffGroupBox.Visibility = System.Windows.Visibility.Collapsed;
            PNGGroupBox.Visibility = System.Windows.Visibility.Collapsed;
        }

        /// <summary>
        /// Collapses both video option panels before one is shown again.
        /// </summary>
        private void HideAllVideoGroupBoxes()
        {
            h264GroupBox.Visibility = System.Windows.Visibility.Collapsed;
            MJpegGroupBox.Visibility = System.Windows.Visibility.Collapsed;
        }

        private void cbo_videoFormat_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            HideAllVideoGroupBoxes();
            // The split-size panel is shown for every format except H264.
            videoFileSizePanel.Visibility = System.Windows.Visibility.Visible;

            String format = cbo_videoFormat.SelectedItem.ToString().ToLower();

            if (format.Contains("264"))
            {
                h264GroupBox.Visibility = System.Windows.Visibility.Visible;
                videoFileSizePanel.Visibility = System.Windows.Visibility.Collapsed;
            }

            else if (format.Contains("jpg"))
            {
                MJpegGroupBox.Visibility = System.Windows.Visibility.Visible;
            }
        }

        /// <summary>
        /// Replaces the path's extension with the lower-cased format name, e.g. "C:\Videos\run.avi"
        /// becomes "C:\Videos\run.png". An invalid path is logged at debug level and the text is
        /// left as it was.
        /// </summary>
        void UpdateFileExtension()
        {
            try
            {
                txt_fileName.Text = Path.ChangeExtension(txt_fileName.Text, "." + cbo_imageFormats.SelectedItem.ToString().ToLower());
            }
            catch (Exception exc)
            {
                log.Debug(exc.Message);
            }
        }

        private void rdo_stream_Unchecked(object sender, RoutedEventArgs e)
        {
            // Unchecking streaming checks buffering, so one of the two capture styles is always
            // selected.
            rdo_buffer.IsChecked = true;
        }
    }
}
