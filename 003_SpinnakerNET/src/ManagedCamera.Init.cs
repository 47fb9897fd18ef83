using System;
using System.Reflection;
using SpinnakerNET.GenApi;
using Spinnaker.Simulation;

namespace SpinnakerNET
{
    public partial class ManagedCamera
    {
        /// <summary>
        /// Wraps a camera of the native system. Its state (initialised, streaming, node values)
        /// belongs to the device and is shared by every wrapper of it.
        /// </summary>
        internal unsafe ManagedCamera(CameraDevice device)
        {
            m_pNativeCameraPtr = (Spinnaker.CameraPtr*)device.Handle;
            m_pNativeSystemPtr = device.Interface == null ? null : (Spinnaker.SystemPtr*)device.Interface.Owner.Handle;
            SetNativeCamera(device);
        }

        /// <summary>
        /// Opens the camera and fills every node property from its node map (null for a node the
        /// camera does not have). Opening an open camera does nothing more.
        /// </summary>
        public virtual INodeMap Init()
        {
            INodeMap map = InitBase();
            foreach (PropertyInfo property in typeof(IManagedCamera).GetProperties())
            {
                if (!typeof(Node).IsAssignableFrom(property.PropertyType))
                {
                    continue;
                }
                try
                {
                    Node node = map.GetNode<Node>(property.Name);
                    property.SetValue(this, node == null ? null : Activator.CreateInstance(property.PropertyType, map, node.Handle));
                }
                catch (Exception)
                {
                    property.SetValue(this, null);
                }
            }
            return map;
        }
    }
}
