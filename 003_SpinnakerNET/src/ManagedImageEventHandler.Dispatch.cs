using NativeImage = Spinnaker.NativeImage;

namespace SpinnakerNET
{
    public abstract partial class ManagedImageEventHandler
    {
        /// <summary>
        /// Hands a frame to OnImageEvent; the image is released when OnImageEvent returns, so a
        /// handler that keeps it makes a DeepCopy.
        /// </summary>
        internal void Dispatch(NativeImage frame)
        {
            NativeImage copy = new NativeImage();
            copy.DeepCopy(frame);
            using (ManagedImage image = new ManagedImage(copy))
            {
                OnImageEvent(image);
            }
        }

        private void UnmanagedDispose()
        {
            EventRegistration.RemoveAll(this);
        }
    }
}
