using System;

namespace SpinnakerNET.Video
{
    /// <summary>
    /// Records images to video files.
    /// </summary>
    public interface IManagedSpinVideo : IDisposable
    {
        /// <summary>Starts an uncompressed AVI recording in fileName plus ".avi".</summary>
        void Open(string fileName, AviOption option);

        /// <summary>Starts a recording of JPEG frames (MJPG) in fileName plus ".avi".</summary>
        void Open(string fileName, MJPGOption option);

        /// <summary>Starts an H.264 recording in fileName plus ".avi".</summary>
        void Open(string fileName, H264Option option);

        /// <summary>Adds an image; it must have the size given to Open.</summary>
        void Append(IManagedImage image);

        /// <summary>Finishes the recording; without an open recording it does nothing.</summary>
        void Close();

        /// <summary>Splits the recording into files of at most that many MB; 0 means no limit.</summary>
        void SetMaximumFileSize(uint size);
    }
}
