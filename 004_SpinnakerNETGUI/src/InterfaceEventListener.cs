namespace SpinnakerNET.GUI
{
    /// <summary>
    /// Passes camera arrival and removal on an interface to its events; they fire on the
    /// library's thread.
    /// </summary>
    public class InterfaceEventListener : ManagedInterfaceEventHandler
    {
        public delegate void DeviceArrival(IManagedCamera camera);

        public delegate void DeviceRemoval(IManagedCamera camera);

        public event DeviceArrival DeviceArrivalHandler;

        public event DeviceRemoval DeviceRemovalHandler;

        public InterfaceEventListener()
        {
        }

        protected override void OnDeviceArrival(IManagedCamera camera)
        {
            DeviceArrivalHandler?.Invoke(camera);
        }

        protected override void OnDeviceRemoval(IManagedCamera camera)
        {
            DeviceRemovalHandler?.Invoke(camera);
        }
    }
}
