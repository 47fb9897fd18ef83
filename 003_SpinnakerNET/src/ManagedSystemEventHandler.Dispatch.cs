using Spinnaker.Simulation;

namespace SpinnakerNET
{
    public abstract partial class ManagedSystemEventHandler
    {
        /// <summary>Hands an interface that arrived to OnInterfaceArrival.</summary>
        internal void Arrived(InterfaceDevice device)
        {
            OnInterfaceArrival(new ManagedInterface(device));
        }

        /// <summary>Hands an interface that was removed to OnInterfaceRemoval.</summary>
        internal void Removed(InterfaceDevice device)
        {
            OnInterfaceRemoval(new ManagedInterface(device));
        }

        private void FreeNativeResources()
        {
            EventRegistration.RemoveAll(this);
        }
    }
}
