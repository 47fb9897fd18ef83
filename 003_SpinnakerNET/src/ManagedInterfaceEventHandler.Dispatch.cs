using Spinnaker.Simulation;

namespace SpinnakerNET
{
    public abstract partial class ManagedInterfaceEventHandler
    {
        /// <summary>Hands a camera that arrived to OnDeviceArrival.</summary>
        internal void Arrived(CameraDevice camera)
        {
            OnDeviceArrival(new ManagedCamera(camera));
        }

        /// <summary>Hands a camera that was removed to OnDeviceRemoval; its serial number stays readable.</summary>
        internal void Removed(CameraDevice camera)
        {
            OnDeviceRemoval(new ManagedCamera(camera));
        }

        private void RemoveInterfaceEventHandler()
        {
            EventRegistration.RemoveAll(this);
        }
    }
}
