using System;
using NativeVideo = Spinnaker.Video.NativeVideo;

namespace SpinnakerNET.Video
{
    public partial class ManagedSpinVideo
    {
        /// <summary>Converts the appended images to the writer's 24-bit BGR.</summary>
        private ManagedImageProcessor m_processor = new ManagedImageProcessor();

        /// <summary>Creates a video writer; SetMaximumFileSize and Open come next.</summary>
        public unsafe ManagedSpinVideo()
        {
            m_pSpinVideo = Spinnaker.Handles.New<Spinnaker.Video.SpinVideo>(new NativeVideo());
        }

        private unsafe NativeVideo Native
        {
            get
            {
                if (m_pSpinVideo == null)
                {
                    throw new SpinnakerException("The video has been released.", Error.SPINNAKER_ERR_INVALID_HANDLE);
                }
                return Spinnaker.Handles.Get<NativeVideo>(m_pSpinVideo);
            }
        }

        /// <summary>Runs a call into the native writer, turning its errors into SpinnakerException.</summary>
        private static void Run(Action call)
        {
            try
            {
                call();
            }
            catch (Spinnaker.NativeException e)
            {
                throw new SpinnakerException(e.Message, (Error)e.Code);
            }
        }

        public void SetMaximumFileSize(uint size)
        {
            Native.SetMaximumFileSize(size);
        }

        public void Open(string fileName, AviOption option)
        {
            Run(() => Native.Open(fileName, option.width, option.height, option.frameRate, 0));
        }

        public void Open(string fileName, MJPGOption option)
        {
            Run(() => Native.Open(fileName, option.width, option.height, option.frameRate, option.quality));
        }

        /// <summary>
        /// Starts a recording in fileName plus ".avi". No H.264 encoder is at hand, so the frames
        /// are written as JPEG frames (MJPG) of good quality; the bitrate is not used.
        /// </summary>
        public void Open(string fileName, H264Option option)
        {
            Run(() => Native.Open(fileName, option.width, option.height, option.frameRate, 90));
        }

        /// <summary>Adds a copy of the image's pixels; the image may be reused right after.</summary>
        public void Append(IManagedImage image)
        {
            NativeVideo video = Native;
            using (IManagedImage bgr = m_processor.Convert(image, PixelFormatEnums.BGR8))
            {
                Run(() => video.Append(bgr.DataPtr, (int)bgr.Width, (int)bgr.Height, (int)bgr.Stride));
            }
        }

        public void Close()
        {
            Run(() => Native.Close());
        }

        private unsafe void ReleaseVideo()
        {
            if (m_pSpinVideo != null)
            {
                Native.Close();
                Spinnaker.Handles.Free(m_pSpinVideo);
                m_pSpinVideo = null;
                m_processor.Dispose();
            }
        }
    }
}
