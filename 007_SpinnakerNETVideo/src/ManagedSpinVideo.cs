/*
 * Wraps a native SpinVideo pointer; disposal calls ReleaseVideo only when disposing is true.
 */
using Spinnaker.Video;

namespace SpinnakerNET.Video
{
    public partial class ManagedSpinVideo : IManagedSpinVideo
    {
        unsafe private Spinnaker.Video.SpinVideo* m_pSpinVideo = null;

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                ReleaseVideo();
            }
        }

        public void Dispose()
        {
            Dispose(true);

            // Skips finalization after explicit disposal has already called ReleaseVideo.
            System.GC.SuppressFinalize(this);
        }
    }
}
