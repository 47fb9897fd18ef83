/*
 * Image processor contract that holds a color processing algorithm and a decompression thread
 * count, alongside conversion and gamma operations; it is IDisposable.
 */
using System;
using System.Runtime.InteropServices;

namespace SpinnakerNET
{
    public interface IManagedImageProcessor : IDisposable
    {
        void SetColorProcessing(ColorProcessingAlgorithm colorAlgorithm);

        ColorProcessingAlgorithm GetColorProcessing();

        void SetNumDecompressionThreads(UInt32 numThreads);

        UInt32 GetNumDecompressionThreads();

        // Convert images //
        void Convert(IManagedImageList srcImageList, IManagedImage destImage, PixelFormatEnums destFormat);

        /// <summary>
        /// Each operation comes in two shapes: one writes into a caller-supplied destImage, and the
        /// other returns an IManagedImage.
        /// </summary>
        IManagedImage Convert(IManagedImageList srcImageList, PixelFormatEnums destFormat);

        void Convert(IManagedImage srcImage, IManagedImage destImage, PixelFormatEnums destFormat);

        IManagedImage Convert(IManagedImage srcImage, PixelFormatEnums destFormat);

        /// <summary>
        /// applyGammaInverse is marshalled as a one-byte bool in both gamma overloads.
        /// </summary>
        void ApplyGamma(IManagedImage srcImage, IManagedImage destImage, float gamma, [MarshalAs(UnmanagedType.U1)]  bool applyGammaInverse);

        IManagedImage ApplyGamma(IManagedImage srcImage, float gamma, [MarshalAs(UnmanagedType.U1)] bool applyGammaInverse);
    }
}
