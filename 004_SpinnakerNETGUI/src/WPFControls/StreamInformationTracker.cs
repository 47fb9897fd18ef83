using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace SpinnakerNET.GUI.WPFControls
{
    /// <summary>
    /// Keeps track of and correctly formats stream info for display in GUI.
    /// Replaces ImageStreamInformation by taking into account actual frame rates
    /// and formatting text where needed.
    /// </summary>
    class StreamInformationTracker
    {
        private ImageInfo _rawImageInfo;
        private List<ImageInfo> _rawImageInfoList;

        private ImageStreamInformation _info;
        public ImageStreamInformation StreamInfo { get { return _info; } }

        double _processedFrameRate = 0;
        double _displayedFrameRate = 0;
        double _receivedFrameRate = 0;
        double _cameraLeaderFrameRate = 0;

        string _minCompressionRatio = "";
        string _maxCompressionRatio = "";

        public StreamInformationTracker()
        {
            _info = new ImageStreamInformation();
        }

        /// <summary>
        /// Update frame rates.
        /// </summary>
        /// <param name="processedFrameRate">The image processed frame rate.</param>
        /// <param name="displayedFrameRate">The image displayed frame rate.</param>
        /// <param name="receivedFrameRate">The received frame rate according to the grab thread.</param>
        /// <param name="cameraLeaderFrameRate">The camera's reported frame rate. Makes sense only if we're recording.</param>
        public void UpdateFrameRates(double processedFrameRate, double displayedFrameRate, double receivedFrameRate, double cameraLeaderFrameRate)
        {
            _processedFrameRate = processedFrameRate;
            _displayedFrameRate = displayedFrameRate;
            _receivedFrameRate = receivedFrameRate;
            _cameraLeaderFrameRate = cameraLeaderFrameRate;
        }

        // Update the raw image info (used for single view cameras).
        public void UpdateImageInfo(ImageInfo info)
        {
            _rawImageInfo = info;
        }

        // Update the raw image info list (used for multi-view cameras).
        public void UpdateImageInfoList(List<ImageInfo> infoList)
        {
            _rawImageInfoList = infoList;
        }

        // Update the min and max compression ratios.
        public void UpdateCompressionRatioRange(double minCompressionRatio, double maxCompressionRatio)
        {
            // A ratio of exactly 0.5 is taken as "no value" and shown as "N\A"; anything else is
            // rounded to two decimals, so 3.14159 shows as "3.14". The two bounds are checked
            // independently, so one can read "N\A" while the other holds a number.
            _minCompressionRatio = minCompressionRatio == 0.5 ? "N\\A" : String.Format("{0:0.00}", minCompressionRatio);
            _maxCompressionRatio = maxCompressionRatio == 0.5 ? "N\\A" : String.Format("{0:0.00}", maxCompressionRatio);
        }

        // Update the cursor positions and value fields.
        public void UpdateCursorPositions(string positionInfo, string pixelValue = "")
        {
            _info.CursorPosition = positionInfo;
            _info.PixelValue = pixelValue;
        }

        // Update the depth channel value field.
        public void UpdateDepthValue(string depthInfo)
        {
            _info.DepthValue = depthInfo;
        }

        // Update the zoom level.
        public void UpdateZoomLevel(string zoomLevel)
        {
            _info.ZoomLevel = zoomLevel;
        }

        // Update the display size.
        public void UpdateDisplaySize(string displaySize)
        {
            _info.DisplaySize = displaySize;
        }

        // Get an image's pixel format name, for display.
        private static string GetPixelFormat(ManagedImage rawImage)
        {
            string pixelformat = "Unknown";

            // The "Unknown" default is always overwritten here, so it never reaches the display.
            pixelformat = rawImage.PixelFormatName;
            return pixelformat;
        }

        /// <summary>
        /// Refreshes StreamInfo from the latest stored frame rates and image info. Steps run in
        /// order and the first one to fail stops the rest and returns false, leaving later fields
        /// as they were. isMultiView picks between the list set by UpdateImageInfoList and the
        /// single info set by UpdateImageInfo, so the matching one must have been supplied first.
        /// </summary>
        public bool UpdateInfoData(IManagedCamera camera, bool updateCPUTimestamp, bool isMultiView)
        {
            // Get overall framerate information.
            if (!UpdateFrameRateData())
            {
                return false;
            }

            if (updateCPUTimestamp)
            {
                if (!UpdateCPUTimestampData())
                {
                    return false;
                }
            }

            // Get image specific information.
            if (isMultiView)
            {
                if (!UpdateBasicImageInfoListData())
                {
                    return false;
                }
            }
            else
            {
                if (!UpdateBasicImageInfoData())
                {
                    return false;
                }
            }

            // Update non-IM information.
            if (!UpdateEmbeddedImageInfoData())
            {
                return false;
            }

            if (!UpdateDiagnosticData(camera))
            {
                return false;
            }

            return true;
        }

        // Update the info related to MultiPart IM support.
        private bool UpdateEmbeddedImageInfoData()
        {
            return true;
        }

        // Update info related to an image itself.
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        private bool UpdateBasicImageInfoData()
        {
            try
            {
                _info.Width = String.Format("{0}", _rawImageInfo.Width);
                _info.Height = String.Format("{0}", _rawImageInfo.Height);
                _info.PixelFormat = String.Format("{0}", _rawImageInfo.PixelFormat);
                _info.BPP = String.Format("{0}", _rawImageInfo.BPP);
                _info.FrameID = String.Format("{0}", _rawImageInfo.FrameId);
                _info.Timestamp = String.Format("{0}", _rawImageInfo.Timestamp);
                _info.CompressionRatio = String.Format("{0} Min: {1} Max: {2}", _rawImageInfo.CompressionRatio, _minCompressionRatio, _maxCompressionRatio);
                _info.StreamIndex = String.Format("{0}", _rawImageInfo.StreamIndex);
            }
            catch
            {
                // A failure partway leaves the fields already written holding the new frame's
                // values and the rest holding the previous frame's.
                return false;
            }

            return true;
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        private bool UpdateBasicImageInfoListData()
        {
            string delimiter = "    ";

            try
            {
                // The first stream is shown as a bare value and every later stream is labelled
                // with its index, joined by four spaces; two streams of width 640 and 320 give
                // "640    Width1: 320". An empty list yields empty strings.
                _info.Width = String.Join(delimiter, _rawImageInfoList.Select((img, index) => index == 0 ? String.Format("{0}", img.Width) : String.Format("Width{0}: {1}", index, img.Width)));
                _info.Height = String.Join(delimiter, _rawImageInfoList.Select((img, index) => index == 0 ? String.Format("{0}", img.Height) : String.Format("Height{0}: {1}", index, img.Height)));
                _info.PixelFormat = String.Join(delimiter, _rawImageInfoList.Select((img, index) => index == 0 ? String.Format("{0}", img.PixelFormat) : String.Format("Pixel Format{0}: {1}", index, img.PixelFormat)));
                _info.BPP = String.Join(delimiter, _rawImageInfoList.Select((img, index) => index == 0 ? String.Format("{0}", img.BPP) : String.Format("BPP{0}: {1}", index, img.BPP)));
                _info.FrameID = String.Join(delimiter, _rawImageInfoList.Select((img, index) => index == 0 ? String.Format("{0}", img.FrameId) : String.Format("Frame ID{0}: {1}", index, img.FrameId)));
                _info.Timestamp = String.Join(delimiter, _rawImageInfoList.Select((img, index) => index == 0 ? String.Format("{0}", img.Timestamp) : String.Format("Timestamp{0}: {1}", index, img.Timestamp)));
                _info.StreamIndex = String.Join(delimiter, _rawImageInfoList.Select((img, index) => index == 0 ? String.Format("{0}", img.StreamIndex) : String.Format("Stream Index{0}: {1}", index, img.StreamIndex)));

                // Compression ratio is taken from the first stream only. With an empty list it
                // keeps its previous text.
                if (_rawImageInfoList.Count != 0)
                {
                    // This compares against "N/A" with a forward slash, while the range fields use
                    // "N\A", so the two spellings never match each other.
                    if (_rawImageInfoList[0].CompressionRatio == "N/A")
                    {
                        _info.CompressionRatio = _rawImageInfoList[0].CompressionRatio;
                    }
                    else
                    {
                        _info.CompressionRatio = _rawImageInfoList[0].CompressionRatio + " (Min " + _minCompressionRatio + ", Max " + _maxCompressionRatio + ")";
                    }
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        // Update CPU timestamp information.
        private bool UpdateCPUTimestampData()
        {
            try
            {
                _info.Seconds = String.Format("{0}", DateTime.Now.ToString("yyyy,MM,dd hh:mm:ss"));
                // DateTime.Now is read twice, so the milliseconds can come from a later instant
                // than the seconds. "hh" is a 12-hour clock with no AM/PM marker, so 1 PM and 1 AM
                // read alike.
                _info.Milliseconds = String.Format("{0:D3}", DateTime.Now.Millisecond);
            }
            catch (Exception)
            {
            }

            return true;
        }

        // Update info related to framerate
        private bool UpdateFrameRateData()
        {
            // No exception handling needed here, info is all in class members.
            _info.ProcessedFPS = String.Format("{0:0.##} Hz", _processedFrameRate);
            _info.ConvertedDisplayedFPS = String.Format("{0:0.##} Hz", _displayedFrameRate);
            _info.ReceivedFPS = String.Format("{0:0.##} Hz", _receivedFrameRate);
            _info.CameraLeaderFPS = String.Format("{0:0.##} Hz", _cameraLeaderFrameRate);
            return true;
        }

        // Update info related to camera's diagnostic data.
        private bool UpdateDiagnosticData(IManagedCamera camera)
        {
            return true;
        }
    }
}
