/*
 * Abstract base that holds a raw pointer to a native Event.
 */
using Spinnaker;

namespace SpinnakerNET
{
    public abstract class ManagedEvent
    {
        unsafe internal Event* m_pNativeEvent;

        public ManagedEvent()
        {
        }
    }
}
