using System;
using System.Collections.Generic;
using System.Linq;
using Spinnaker.Simulation;

namespace SpinnakerNET
{
    public partial class ManagedSystem
    {
        /// <summary>Passes the native library's log messages on to the logging event handlers.</summary>
        static ManagedSystem()
        {
            Log.Messages.Subscribe(typeof(ManagedLogger), OnNativeLog);
        }

        /// <summary>
        /// Opens the system. Every ManagedSystem shares the one native system; it closes when the
        /// last one is disposed.
        /// </summary>
        public unsafe ManagedSystem()
        {
            DeviceSystem system = DeviceSystem.Acquire();
            m_pNativeSystemPtr = (Spinnaker.SystemPtr*)system.Handle;
            m_callbackList = new List<ManagedLoggingEventHandler>();
            m_interfaceListLock = new Object();
            m_cameraListLock = new Object();
            m_pSysNodeMap = new SpinnakerNET.GenApi.NodeMap(system.Nodes.Handle);
            m_genTLSystemInfo = new ManagedTransportLayerSystem(m_pSysNodeMap);
        }

        private unsafe DeviceSystem Native
        {
            get
            {
                if (m_pNativeSystemPtr == null)
                {
                    throw new SpinnakerException("The system has been disposed.", Error.SPINNAKER_ERR_INVALID_HANDLE);
                }
                return Spinnaker.Handles.Get<DeviceSystem>(m_pNativeSystemPtr);
            }
        }

        /// <summary>Passes a message on when its level is at or above the logging priority (lower is more severe).</summary>
        private static void OnNativeLog(LogMessage message)
        {
            ManagedLoggingLevel level = (ManagedLoggingLevel)message.Level;
            if (level <= ManagedLogger.Instance.GetLoggingCallbackPriority())
            {
                ManagedLogger.Instance.DoCallback(new ManagedLoggingEventData(message.Text, message.Category, level, message.Time,
                    message.ThreadName, null, AppDomain.CurrentDomain.FriendlyName, null));
            }
        }

        /// <summary>New wrappers of the system's interfaces; the caller disposes them.</summary>
        public virtual ManagedInterfaceList GetInterfaces(bool updateInterface)
        {
            ManagedInterfaceList list = new ManagedInterfaceList();
            lock (m_interfaceListLock)
            {
                foreach (InterfaceDevice device in Native.Interfaces)
                {
                    list.Add(new ManagedInterface(device));
                }
            }
            return list;
        }

        /// <summary>New wrappers of the cameras on every interface.</summary>
        public virtual ManagedCameraList GetCameras(bool updateInterfaces, bool updateCameras)
        {
            ManagedCameraList list = new ManagedCameraList();
            lock (m_cameraListLock)
            {
                foreach (CameraDevice device in Native.Cameras)
                {
                    list.Add(new ManagedCamera(device));
                }
            }
            return list;
        }

        /// <summary>GetInterfaces lists the system's interfaces as they are, so there is nothing to refresh.</summary>
        public virtual void UpdateInterfaceList()
        {
        }

        /// <summary>Loads the transport layers of a folder; the one built-in transport layer is all there is.</summary>
        public virtual bool UpdateProducers(String ctiPath)
        {
            return false;
        }

        public virtual bool UpdateProducers()
        {
            return false;
        }

        public virtual void RegisterLoggingEventHandler(ManagedLoggingEventHandler loggingCallback)
        {
            ManagedLogger.Instance.RegisterLoggingEventHandler(loggingCallback);
        }

        public virtual void UnregisterLoggingEventHandler()
        {
            ManagedLogger.Instance.UnregisterLoggingEventHandler();
        }

        public virtual void UnregisterLoggingEventHandler(ManagedLoggingEventHandler loggingCallback)
        {
            ManagedLogger.Instance.UnregisterLoggingEventHandler(loggingCallback);
        }

        /// <summary>Sets the least severe level passed to the logging event handlers.</summary>
        public virtual void SetLoggingEventPriorityLevel(ManagedLoggingLevel level)
        {
            ManagedLogger.Instance.SetLoggingCallbackPriority(level);
        }

        /// <summary>
        /// Registers a ManagedSystemEventHandler for interface arrival and removal, or a
        /// ManagedInterfaceEventHandler for camera arrival and removal on every interface.
        /// </summary>
        public virtual void RegisterEventHandler(ManagedEventHandler @event)
        {
            DeviceSystem system = Native;
            if (@event is ManagedSystemEventHandler systemHandler)
            {
                EventRegistration.Add(@event, system.InterfaceArrived, systemHandler.Arrived);
                EventRegistration.Add(@event, system.InterfaceRemoved, systemHandler.Removed);
            }
            else if (@event is ManagedInterfaceEventHandler interfaceHandler)
            {
                EventRegistration.Add(@event, system.CameraArrived, interfaceHandler.Arrived);
                EventRegistration.Add(@event, system.CameraRemoved, interfaceHandler.Removed);
            }
            else
            {
                throw new SpinnakerException("A system takes system and interface event handlers only.", Error.SPINNAKER_ERR_INVALID_PARAMETER);
            }
        }

        public virtual void UnregisterEventHandler(ManagedEventHandler @event)
        {
            DeviceSystem system = Native;
            EventRegistration.Remove(@event, system.InterfaceArrived);
            EventRegistration.Remove(@event, system.InterfaceRemoved);
            EventRegistration.Remove(@event, system.CameraArrived);
            EventRegistration.Remove(@event, system.CameraRemoved);
        }

        /// <summary>True when a camera of the system is initialised.</summary>
        public virtual bool IsInUse()
        {
            return Native.Cameras.Any(camera => camera.Initialized);
        }

        /// <summary>
        /// Sends an action command to the GigE cameras; with requestAck, each one's answer comes
        /// back.
        /// </summary>
        public virtual List<ActionCommandResult> SendActionCommand(UInt32 deviceKey, UInt32 groupKey, UInt32 groupMask,
            UInt64? actionTime, bool requestAck)
        {
            List<ActionCommandResult> results = new List<ActionCommandResult>();
            foreach (InterfaceDevice device in Native.Interfaces)
            {
                using (ManagedInterface managedInterface = new ManagedInterface(device))
                {
                    results.AddRange(managedInterface.SendActionCommand(deviceKey, groupKey, groupMask, actionTime, requestAck));
                }
            }
            return results;
        }

        /// <summary>Lets go of the native system; it may run more than once.</summary>
        private unsafe void FreeNativeResources()
        {
            if (m_pNativeSystemPtr != null)
            {
                Spinnaker.Handles.Get<DeviceSystem>(m_pNativeSystemPtr).Release();
                m_pNativeSystemPtr = null;
            }
        }
    }
}
