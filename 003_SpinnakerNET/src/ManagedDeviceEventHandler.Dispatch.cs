using System;
using System.Runtime.InteropServices;

namespace SpinnakerNET
{
    public abstract partial class ManagedDeviceEventHandler
    {
        /// <summary>The payload of the event being handled, pinned while OnDeviceEvent runs.</summary>
        private byte[] m_payload;
        private GCHandle m_pinnedPayload;

        /// <summary>Hands a device event to OnDeviceEvent, with its payload readable until it returns.</summary>
        internal void Dispatch(Spinnaker.Simulation.DeviceEvent deviceEvent)
        {
            lock (this)
            {
                m_payload = deviceEvent.Payload ?? new byte[0];
                m_pinnedPayload = GCHandle.Alloc(m_payload, GCHandleType.Pinned);
                try
                {
                    OnDeviceEvent(deviceEvent.Name);
                }
                finally
                {
                    m_pinnedPayload.Free();
                    m_payload = null;
                }
            }
        }

        /// <summary>Size of the payload of the event being handled, in bytes.</summary>
        protected uint GetEventPayloadDataSize()
        {
            return m_payload == null ? 0 : (uint)m_payload.Length;
        }

        /// <summary>The payload of the event being handled; valid until OnDeviceEvent returns.</summary>
        protected unsafe byte* GetDeviceEventPayloadData()
        {
            return m_payload == null ? null : (byte*)m_pinnedPayload.AddrOfPinnedObject();
        }

        private void UnmanagedDispose()
        {
            EventRegistration.RemoveAll(this);
        }
    }
}
