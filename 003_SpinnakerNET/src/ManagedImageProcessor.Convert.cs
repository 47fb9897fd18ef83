using System;
using Handles = Spinnaker.Handles;
using NativeImageProcessor = Spinnaker.NativeImageProcessor;

namespace SpinnakerNET
{
    public partial class ManagedImageProcessor
    {
        /// <summary>
        /// Creates an image processor; it demosaics Bayer images with HQ_LINEAR until told
        /// otherwise.
        /// </summary>
        public unsafe ManagedImageProcessor()
        {
            m_pImageProcessor = Handles.New<Spinnaker.ImageProcessor>(new NativeImageProcessor { ColorProcessing = (int)ColorProcessingAlgorithm.HQ_LINEAR });
        }

        private unsafe NativeImageProcessor Native
        {
            get { return Handles.Get<NativeImageProcessor>(m_pImageProcessor); }
        }

        public virtual void SetColorProcessing(ColorProcessingAlgorithm colorAlgorithm)
        {
            Native.ColorProcessing = (int)colorAlgorithm;
        }

        public virtual ColorProcessingAlgorithm GetColorProcessing()
        {
            return (ColorProcessingAlgorithm)Native.ColorProcessing;
        }

        public virtual void SetNumDecompressionThreads(UInt32 numThreads)
        {
            Native.DecompressionThreads = numThreads;
        }

        public virtual UInt32 GetNumDecompressionThreads()
        {
            return Native.DecompressionThreads;
        }

        /// <summary>Converts the first image of the list into destImage.</summary>
        public virtual void Convert(IManagedImageList srcImageList, IManagedImage destImage, PixelFormatEnums destFormat)
        {
            Convert(srcImageList.GetByIndex(0), destImage, destFormat);
        }

        /// <summary>Converts the first image of the list into a new image.</summary>
        public virtual IManagedImage Convert(IManagedImageList srcImageList, PixelFormatEnums destFormat)
        {
            return Convert(srcImageList.GetByIndex(0), destFormat);
        }

        /// <summary>
        /// Writes the source's pixels in destFormat into destImage: in place when it wraps the
        /// caller's memory, else into its own buffer, resized as needed.
        /// </summary>
        public virtual void Convert(IManagedImage srcImage, IManagedImage destImage, PixelFormatEnums destFormat)
        {
            ColorProcessingAlgorithm algorithm = GetColorProcessing();
            bool demosaic = algorithm != ColorProcessingAlgorithm.NONE && algorithm != ColorProcessingAlgorithm.NO_COLOR_PROCESSING;
            ManagedImage dest = (ManagedImage)destImage;
            NativeCall.Run(() => Spinnaker.ImageConverter.Convert(((ManagedImage)srcImage).Native, dest.Native, (int)destFormat, demosaic));
            dest.SetColorProcessing(algorithm);
        }

        /// <summary>Returns a new image of the source's pixels in destFormat; the caller disposes it.</summary>
        public virtual IManagedImage Convert(IManagedImage srcImage, PixelFormatEnums destFormat)
        {
            ManagedImage dest = new ManagedImage();
            try
            {
                Convert(srcImage, dest, destFormat);
            }
            catch
            {
                dest.Dispose();
                throw;
            }
            return dest;
        }

        /// <summary>
        /// Writes the source with each value v (0..1) raised to 1/gamma, or to gamma when
        /// applyGammaInverse is set, into destImage.
        /// </summary>
        public virtual void ApplyGamma(IManagedImage srcImage, IManagedImage destImage, float gamma, bool applyGammaInverse)
        {
            NativeCall.Run(() => Spinnaker.ImageUtilities.Gamma(((ManagedImage)srcImage).Native, ((ManagedImage)destImage).Native, applyGammaInverse ? gamma : 1 / gamma));
        }

        public virtual IManagedImage ApplyGamma(IManagedImage srcImage, float gamma, bool applyGammaInverse)
        {
            ManagedImage dest = new ManagedImage();
            ApplyGamma(srcImage, dest, gamma, applyGammaInverse);
            return dest;
        }

        private unsafe void ReleaseImageProcessor()
        {
            if (m_pImageProcessor != null)
            {
                Handles.Free(m_pImageProcessor);
                m_pImageProcessor = null;
            }
        }
    }
}
