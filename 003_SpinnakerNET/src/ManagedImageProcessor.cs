using System;
using System.Drawing.Imaging;
using System.Windows;

namespace SpinnakerNET
{
    public partial class ManagedImageProcessor : IManagedImageProcessor
    {
        private unsafe Spinnaker.ImageProcessor*  m_pImageProcessor;

        /// <summary>
        /// The native processor is released only when disposing is true; a call with false frees
        /// nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Dispose managed resources.
                ReleaseImageProcessor();
			}
        }
        /// <summary>
        /// Releases all resources.
        /// </summary>
        public void Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
            // Already released, so the finalizer is skipped.
            GC.SuppressFinalize(this);
        }

    }            
}
