using System;
using System.Collections.Generic;
using System.Linq;
using Spinnaker.Simulation;

namespace SpinnakerNET
{
    public partial class ManagedInterface
    {
        /// <summary>The serial numbers seen by the last UpdateCameras.</summary>
        private string m_lastCameras = "";

        /// <summary>Wraps an interface of the native system.</summary>
        internal unsafe ManagedInterface(InterfaceDevice device)
            : this()
        {
            m_pNativeInterface = (Spinnaker.InterfacePtr*)device.Handle;
            m_pNativeSystemPtr = (Spinnaker.SystemPtr*)device.Owner.Handle;
            m_pNodeMap = new SpinnakerNET.GenApi.NodeMap(device.Nodes.Handle);
            m_genTLInterfaceInfo = new ManagedTransportLayerInterface(m_pNodeMap);
        }

        private unsafe InterfaceDevice Native
        {
            get
            {
                if (m_pNativeInterface == null)
                {
                    throw new SpinnakerException("The interface has been disposed.", Error.SPINNAKER_ERR_INVALID_HANDLE);
                }
                return Spinnaker.Handles.Get<InterfaceDevice>(m_pNativeInterface);
            }
        }

        /// <summary>New wrappers of the cameras on this interface.</summary>
        public virtual ManagedCameraList GetCameras(bool updateCameras)
        {
            ManagedCameraList list = new ManagedCameraList();
            foreach (CameraDevice device in Native.Cameras)
            {
                list.Add(new ManagedCamera(device));
            }
            return list;
        }

        /// <summary>True when the interface's cameras changed since the last call (always the first time).</summary>
        public virtual bool UpdateCameras()
        {
            string cameras = string.Join(",", Native.Cameras.Select(camera => camera.Serial));
            bool changed = m_bFirstIteration || cameras != m_lastCameras;
            m_bFirstIteration = false;
            m_lastCameras = cameras;
            return changed;
        }

        /// <summary>Registers a ManagedInterfaceEventHandler for camera arrival and removal on this interface.</summary>
        public virtual void RegisterEventHandler(ManagedEventHandler eventHandler)
        {
            ManagedInterfaceEventHandler handler = eventHandler as ManagedInterfaceEventHandler;
            if (handler == null)
            {
                throw new SpinnakerException("An interface takes interface event handlers only.", Error.SPINNAKER_ERR_INVALID_PARAMETER);
            }
            EventRegistration.Add(eventHandler, Native.CameraArrived, handler.Arrived);
            EventRegistration.Add(eventHandler, Native.CameraRemoved, handler.Removed);
        }

        public virtual void UnregisterEventHandler(ManagedEventHandler eventHandler)
        {
            EventRegistration.Remove(eventHandler, Native.CameraArrived);
            EventRegistration.Remove(eventHandler, Native.CameraRemoved);
        }

        /// <summary>
        /// Sends an action command to the interface's GigE cameras; those whose keys and group
        /// mask match act on it, and with requestAck each of them answers.
        /// </summary>
        public virtual List<ActionCommandResult> SendActionCommand(UInt32 deviceKey, UInt32 groupKey, UInt32 groupMask,
            UInt64? actionTime, bool requestAck)
        {
            List<ActionCommandResult> results = new List<ActionCommandResult>();
            foreach (CameraDevice device in Native.Cameras.Where(camera => camera.ReceiveAction(deviceKey, groupKey, groupMask)))
            {
                if (requestAck)
                {
                    results.Add(new ActionCommandResult { DeviceAddress = (uint)device.IPAddress });
                }
            }
            return results;
        }

        /// <summary>True when a camera of this interface is initialised.</summary>
        public virtual bool IsCameraInUse()
        {
            return Native.Cameras.Any(camera => camera.Initialized);
        }

        public virtual unsafe bool IsValid()
        {
            return m_pNativeInterface != null;
        }

        private unsafe void FreeNativeResources()
        {
            m_pNativeInterface = null;
            m_pNativeSystemPtr = null;
        }
    }
}
