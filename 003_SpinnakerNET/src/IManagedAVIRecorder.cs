using System;

namespace SpinnakerNET
{
    /// <summary>
    /// Interface implemented by DotNet.
    /// </summary>
    public interface IManagedAVIRecorder : IDisposable
    {
        /// <summary>
        /// Open an AVI file for AVIRecorder.
        /// </summary>
        /// <param name="fileName"> Name of output file, filetype extention should not be added.</param>
        /// <param name="option"> Options for H264 AVI Files.</param>
        void AVIOpen(string fileName, H264Option option);
        /// <summary>
        /// Open an AVI file for AVIRecorder.
        /// </summary>
        /// <param name="fileName"> Name of output file, filetype extention should not be added.</param>
        /// <param name="option"> Options for MJPG AVI Files.</param>
        void AVIOpen(string fileName, MJPGOption option);
        /// <summary>
        /// Open an AVI file for AVIRecorder.
        /// </summary>
        /// <param name="fileName"> Name of output file, filetype extention should not be added.</param>
        /// <param name="option"> Options for uncompressed AVI Files.</param>
        void AVIOpen(string fileName, AviOption option);
        /// <summary>
        /// Append images to AVI files should have been opened by calling AVIOpen().
        /// </summary>
        /// <param name="image"> image to add, of type pointer to Image, must be allocated according to the option selected to AVIOpen().</param>
        void AVIAppend(IManagedImage image);
        /// <summary>
        /// Close the AVI file.
        /// </summary>
        void AVIClose();
        /// <summary>
        /// Set a maximum size of AVI file, units MB.
        /// </summary>
        /// <param name="size"> Size of file in MB.</param>
        void SetMaximumAVISize(uint size);
    }
}
