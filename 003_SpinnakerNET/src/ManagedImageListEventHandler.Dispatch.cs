using NativeImage = Spinnaker.NativeImage;

namespace SpinnakerNET
{
    public abstract partial class ManagedImageListEventHandler
    {
        /// <summary>
        /// Hands a frame to OnImageListEvent as a list of its own copy; the list belongs to the
        /// handler, which releases it.
        /// </summary>
        internal void Dispatch(NativeImage frame)
        {
            NativeImage copy = new NativeImage();
            copy.DeepCopy(frame);
            ManagedImageList list = new ManagedImageList();
            list.Add(new ManagedImage(copy));
            OnImageListEvent(list);
        }

        private void RemoveImageListEventHandler()
        {
            EventRegistration.RemoveAll(this);
        }
    }
}
