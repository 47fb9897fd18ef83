/*
 * Builds typed wrappers for the transport-layer system features found in a node map and exposes
 * each through a get/set property. The constructor looks up every feature by name and wraps the
 * found node's handle in the wrapper type chosen for that name, bound to the same node map. A
 * feature that is absent, or whose lookup or wrapping throws, leaves its property null, so callers
 * must null-check each property before use. Disposal releases nothing held here, and the wrappers
 * stay referenced by their fields.
 */
using System;
using SpinnakerNET.GenApi;
using System.Runtime.ExceptionServices;

namespace SpinnakerNET
{
    public class ManagedTransportLayerSystem : IDisposable
    {
        /// <summary>
        /// Each field backs the property of the same name. It stays null when its feature was not
        /// found or failed to wrap, and only the constructor and the public setters assign it.
        /// </summary>
        StringNode m_TLID;
        StringNode m_TLVendorName;
        StringNode m_TLModelName;
        StringNode m_TLVersion;
        StringNode m_TLFileName;
        StringNode m_TLDisplayName;
        StringNode m_TLPath;
        Enumeration m_TLType;
        Integer m_GenTLVersionMajor;
        Integer m_GenTLVersionMinor;
        Integer m_GenTLSFNCVersionMajor;
        Integer m_GenTLSFNCVersionMinor;
        Integer m_GenTLSFNCVersionSubMinor;
        Integer m_GevVersionMajor;
        Integer m_GevVersionMinor;
        Command m_InterfaceUpdateList;
        Integer m_InterfaceSelector;
        StringNode m_InterfaceID;
        StringNode m_InterfaceDisplayName;
        Integer m_GevInterfaceMACAddress;
        Integer m_GevInterfaceDefaultIPAddress;
        Integer m_GevInterfaceDefaultSubnetMask;
        Integer m_GevInterfaceDefaultGateway;
        BoolNode m_EnumerateGEVInterfaces;
        BoolNode m_EnumerateUSBInterfaces;
        BoolNode m_EnumerateGen2Cameras;
        BoolNode m_GEVAutoAssignIPEnable;

        /// <summary>
        /// pNodeMapTLDevice is dereferenced inside each try block. A null map therefore makes every
        /// lookup throw and be caught, leaving all properties null instead of failing construction.
        /// </summary>
        public ManagedTransportLayerSystem(NodeMap pNodeMapTLDevice)
        {
            // Work-around due to extraneous stack space needed for x64 buildds
            Node pNode = null;

#pragma warning disable 219
            // pNode is reused for every lookup below. Each block overwrites it before testing it,
            // so a node found for one feature is never wrapped for the next.
            pNode = null;
#pragma warning restore 219

            // Each feature gets its own try block, so one failure nulls only that property and
            // construction moves on to the next name.
            try
            {
                pNode = pNodeMapTLDevice.GetNode<Node>("TLID");
                // Worked case: if the map has no TLID node, pNode is null and TLID becomes null.
                // If it has one, a new StringNode wraps pNode.Handle in pNodeMapTLDevice.
                this.TLID = pNode == null ? null : new StringNode(pNodeMapTLDevice, pNode.Handle);
            }
            catch (Exception)
            {
                // Any exception from lookup or wrapping is swallowed here. The only trace it
                // leaves is the null property.
                this.TLID = null;
            }
            try
            {
                // The same lookup, null test and wrap pattern repeats for every feature name. Only
                // the name, the wrapper type and the target property change.
                pNode = pNodeMapTLDevice.GetNode<Node>("TLVendorName");
                this.TLVendorName = pNode == null ? null : new StringNode(pNodeMapTLDevice, pNode.Handle);
            }
            catch (Exception)
            {
                this.TLVendorName = null;
            }
            try
            {
                pNode = pNodeMapTLDevice.GetNode<Node>("TLModelName");
                this.TLModelName = pNode == null ? null : new StringNode(pNodeMapTLDevice, pNode.Handle);
            }
            catch (Exception)
            {
                this.TLModelName = null;
            }
            try
            {
                pNode = pNodeMapTLDevice.GetNode<Node>("TLVersion");
                this.TLVersion = pNode == null ? null : new StringNode(pNodeMapTLDevice, pNode.Handle);
            }
            catch (Exception)
            {
                this.TLVersion = null;
            }
            try
            {
                pNode = pNodeMapTLDevice.GetNode<Node>("TLFileName");
                // TLFileName and TLPath are plain StringNode wrappers like the others. This class
                // does not open or check anything they name.
                this.TLFileName = pNode == null ? null : new StringNode(pNodeMapTLDevice, pNode.Handle);
            }
            catch (Exception)
            {
                this.TLFileName = null;
            }
            try
            {
                pNode = pNodeMapTLDevice.GetNode<Node>("TLDisplayName");
                this.TLDisplayName = pNode == null ? null : new StringNode(pNodeMapTLDevice, pNode.Handle);
            }
            catch (Exception)
            {
                this.TLDisplayName = null;
            }
            try
            {
                pNode = pNodeMapTLDevice.GetNode<Node>("TLPath");
                this.TLPath = pNode == null ? null : new StringNode(pNodeMapTLDevice, pNode.Handle);
            }
            catch (Exception)
            {
                this.TLPath = null;
            }
            try
            {
                pNode = pNodeMapTLDevice.GetNode<Node>("TLType");
                // TLType is the only feature here wrapped as an Enumeration instead of a string,
                // integer, boolean or command node.
                this.TLType = pNode == null ? null : new Enumeration(pNodeMapTLDevice, pNode.Handle);
            }
            catch (Exception)
            {
                // A null TLType looks the same whether the node was missing or wrapping threw, so
                // callers cannot tell which case occurred.
                this.TLType = null;
            }
            try
            {
                pNode = pNodeMapTLDevice.GetNode<Node>("GenTLVersionMajor");
                // The GenTL version parts come in as separate Integer wrappers. Composing them
                // into one version value is left to the caller.
                this.GenTLVersionMajor = pNode == null ? null : new Integer(pNodeMapTLDevice, pNode.Handle);
            }
            catch (Exception)
            {
                this.GenTLVersionMajor = null;
            }
            try
            {
                pNode = pNodeMapTLDevice.GetNode<Node>("GenTLVersionMinor");
                // Each lookup stands alone, so the minor part can be set while the major part is
                // null. For example, a map holding only GenTLVersionMinor yields a null
                // GenTLVersionMajor and a wrapper for the minor part.
                this.GenTLVersionMinor = pNode == null ? null : new Integer(pNodeMapTLDevice, pNode.Handle);
            }
            catch (Exception)
            {
                this.GenTLVersionMinor = null;
            }
            try
            {
                pNode = pNodeMapTLDevice.GetNode<Node>("GenTLSFNCVersionMajor");
                // The three SFNC version parts are looked up independently, so any one of them can
                // be null while the others are set.
                this.GenTLSFNCVersionMajor = pNode == null ? null : new Integer(pNodeMapTLDevice, pNode.Handle);
            }
            catch (Exception)
            {
                this.GenTLSFNCVersionMajor = null;
            }
            try
            {
                pNode = pNodeMapTLDevice.GetNode<Node>("GenTLSFNCVersionMinor");
                this.GenTLSFNCVersionMinor = pNode == null ? null : new Integer(pNodeMapTLDevice, pNode.Handle);
            }
            catch (Exception)
            {
                this.GenTLSFNCVersionMinor = null;
            }
            try
            {
                pNode = pNodeMapTLDevice.GetNode<Node>("GenTLSFNCVersionSubMinor");
                this.GenTLSFNCVersionSubMinor = pNode == null ? null : new Integer(pNodeMapTLDevice, pNode.Handle);
            }
            catch (Exception)
            {
                this.GenTLSFNCVersionSubMinor = null;
            }
            try
            {
                pNode = pNodeMapTLDevice.GetNode<Node>("GevVersionMajor");
                // GevVersionMajor and GevVersionMinor are also independent lookups, so either may
                // be null on its own.
                this.GevVersionMajor = pNode == null ? null : new Integer(pNodeMapTLDevice, pNode.Handle);
            }
            catch (Exception)
            {
                this.GevVersionMajor = null;
            }
            try
            {
                pNode = pNodeMapTLDevice.GetNode<Node>("GevVersionMinor");
                this.GevVersionMinor = pNode == null ? null : new Integer(pNodeMapTLDevice, pNode.Handle);
            }
            catch (Exception)
            {
                this.GevVersionMinor = null;
            }
            try
            {
                pNode = pNodeMapTLDevice.GetNode<Node>("InterfaceUpdateList");
                // InterfaceUpdateList is the only Command wrapper here. This constructor only
                // wraps the node, and nothing in this class executes it.
                this.InterfaceUpdateList = pNode == null ? null : new Command(pNodeMapTLDevice, pNode.Handle);
            }
            catch (Exception)
            {
                this.InterfaceUpdateList = null;
            }
            try
            {
                pNode = pNodeMapTLDevice.GetNode<Node>("InterfaceSelector");
                // This class never reads or writes InterfaceSelector or the interface nodes that
                // follow. It only stores their wrappers for callers.
                this.InterfaceSelector = pNode == null ? null : new Integer(pNodeMapTLDevice, pNode.Handle);
            }
            catch (Exception)
            {
                this.InterfaceSelector = null;
            }
            try
            {
                pNode = pNodeMapTLDevice.GetNode<Node>("InterfaceID");
                // InterfaceID and InterfaceDisplayName use StringNode wrappers, like the TL string
                // features above.
                this.InterfaceID = pNode == null ? null : new StringNode(pNodeMapTLDevice, pNode.Handle);
            }
            catch (Exception)
            {
                this.InterfaceID = null;
            }
            try
            {
                pNode = pNodeMapTLDevice.GetNode<Node>("InterfaceDisplayName");
                this.InterfaceDisplayName = pNode == null ? null : new StringNode(pNodeMapTLDevice, pNode.Handle);
            }
            catch (Exception)
            {
                this.InterfaceDisplayName = null;
            }
            try
            {
                pNode = pNodeMapTLDevice.GetNode<Node>("GevInterfaceMACAddress");
                // The GEV interface MAC, IP, subnet mask and gateway are exposed as Integer
                // wrappers, not strings. Any dotted or colon-separated text form must be built by
                // the caller.
                this.GevInterfaceMACAddress = pNode == null ? null : new Integer(pNodeMapTLDevice, pNode.Handle);
            }
            catch (Exception)
            {
                this.GevInterfaceMACAddress = null;
            }
            try
            {
                pNode = pNodeMapTLDevice.GetNode<Node>("GevInterfaceDefaultIPAddress");
                this.GevInterfaceDefaultIPAddress = pNode == null ? null : new Integer(pNodeMapTLDevice, pNode.Handle);
            }
            catch (Exception)
            {
                this.GevInterfaceDefaultIPAddress = null;
            }
            try
            {
                pNode = pNodeMapTLDevice.GetNode<Node>("GevInterfaceDefaultSubnetMask");
                // Subnet mask and gateway follow the same Integer pattern. A map without them
                // leaves these two null, while the MAC and IP wrappers may still be set.
                this.GevInterfaceDefaultSubnetMask = pNode == null ? null : new Integer(pNodeMapTLDevice, pNode.Handle);
            }
            catch (Exception)
            {
                this.GevInterfaceDefaultSubnetMask = null;
            }
            try
            {
                pNode = pNodeMapTLDevice.GetNode<Node>("GevInterfaceDefaultGateway");
                this.GevInterfaceDefaultGateway = pNode == null ? null : new Integer(pNodeMapTLDevice, pNode.Handle);
            }
            catch (Exception)
            {
                this.GevInterfaceDefaultGateway = null;
            }
            try
            {
                pNode = pNodeMapTLDevice.GetNode<Node>("EnumerateGEVInterfaces");
                // The four switches from here on are BoolNode wrappers. Changing them goes through
                // those wrappers, not through this class.
                this.EnumerateGEVInterfaces = pNode == null ? null : new BoolNode(pNodeMapTLDevice, pNode.Handle);
            }
            catch (Exception)
            {
                this.EnumerateGEVInterfaces = null;
            }
            try
            {
                pNode = pNodeMapTLDevice.GetNode<Node>("EnumerateUSBInterfaces");
                this.EnumerateUSBInterfaces = pNode == null ? null : new BoolNode(pNodeMapTLDevice, pNode.Handle);
            }
            catch (Exception)
            {
                this.EnumerateUSBInterfaces = null;
            }
            try
            {
                pNode = pNodeMapTLDevice.GetNode<Node>("EnumerateGen2Cameras");
                this.EnumerateGen2Cameras = pNode == null ? null : new BoolNode(pNodeMapTLDevice, pNode.Handle);
            }
            catch (Exception)
            {
                this.EnumerateGen2Cameras = null;
            }
            try
            {
                pNode = pNodeMapTLDevice.GetNode<Node>("GEVAutoAssignIPEnable");
                this.GEVAutoAssignIPEnable = pNode == null ? null : new BoolNode(pNodeMapTLDevice, pNode.Handle);
            }
            catch (Exception)
            {
                // Because every lookup is caught, a missing or failing feature does not stop
                // construction. An object whose properties are all null is possible.
                this.GEVAutoAssignIPEnable = null;
            }
        }

        // An overridable dispose
        protected virtual void Dispose(bool disposing)
        {
            // Neither branch does any work, so Dispose releases nothing and leaves every wrapper
            // field in place.
            if (disposing)
            {
                // Free managed ManagedTransportLayerSystem resources 
            }
            else
            {
                // We are being garbage collected - do not access
                // any managed objects we hold references to since
                // they may have already been garbage collected.
            }
        }

        // A frontend dispose to be called by user code
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        // Accessor properties
        public virtual SpinnakerNET.GenApi.StringNode TLID
        {
            // Getters return the stored wrapper as is, including null, so callers must check it
            // before calling into it.
            get
            {
                return m_TLID;
            }

            // Setters replace the wrapper with no type or node-map check and accept null, so code
            // can detach a feature after construction.
            set
            {
                m_TLID = value;
            }
        }
        public virtual SpinnakerNET.GenApi.StringNode TLVendorName
        {
            get
            {
                return m_TLVendorName;
            }
            set
            {
                m_TLVendorName = value;
            }
        }
        public virtual SpinnakerNET.GenApi.StringNode TLModelName
        {
            get
            {
                return m_TLModelName;
            }
            set
            {
                m_TLModelName = value;
            }
        }
        public virtual SpinnakerNET.GenApi.StringNode TLVersion
        {
            get
            {
                return m_TLVersion;
            }
            set
            {
                m_TLVersion = value;
            }
        }
        public virtual SpinnakerNET.GenApi.StringNode TLFileName
        {
            get
            {
                return m_TLFileName;
            }
            set
            {
                m_TLFileName = value;
            }
        }
        public virtual SpinnakerNET.GenApi.StringNode TLDisplayName
        {
            get
            {
                return m_TLDisplayName;
            }
            set
            {
                m_TLDisplayName = value;
            }
        }
        public virtual SpinnakerNET.GenApi.StringNode TLPath
        {
            get
            {
                return m_TLPath;
            }
            set
            {
                m_TLPath = value;
            }
        }
        /// <summary>
        /// Returns the Enumeration wrapper made by the constructor, unless a caller has replaced it
        /// through the setter.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Enumeration TLType
        {
            get
            {
                return m_TLType;
            }
            set
            {
                m_TLType = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Integer GenTLVersionMajor
        {
            get
            {
                return m_GenTLVersionMajor;
            }
            set
            {
                m_GenTLVersionMajor = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Integer GenTLVersionMinor
        {
            get
            {
                return m_GenTLVersionMinor;
            }
            set
            {
                m_GenTLVersionMinor = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Integer GenTLSFNCVersionMajor
        {
            get
            {
                return m_GenTLSFNCVersionMajor;
            }
            set
            {
                m_GenTLSFNCVersionMajor = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Integer GenTLSFNCVersionMinor
        {
            get
            {
                return m_GenTLSFNCVersionMinor;
            }
            set
            {
                m_GenTLSFNCVersionMinor = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Integer GenTLSFNCVersionSubMinor
        {
            get
            {
                return m_GenTLSFNCVersionSubMinor;
            }
            set
            {
                m_GenTLSFNCVersionSubMinor = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Integer GevVersionMajor
        {
            get
            {
                return m_GevVersionMajor;
            }
            set
            {
                m_GevVersionMajor = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Integer GevVersionMinor
        {
            get
            {
                return m_GevVersionMinor;
            }
            set
            {
                m_GevVersionMinor = value;
            }
        }
        /// <summary>
        /// Handing out the Command wrapper lets callers execute the node. This class keeps no
        /// record of whether it ran.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Command InterfaceUpdateList
        {
            get
            {
                return m_InterfaceUpdateList;
            }
            set
            {
                m_InterfaceUpdateList = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Integer InterfaceSelector
        {
            get
            {
                return m_InterfaceSelector;
            }
            set
            {
                m_InterfaceSelector = value;
            }
        }
        public virtual SpinnakerNET.GenApi.StringNode InterfaceID
        {
            get
            {
                return m_InterfaceID;
            }
            set
            {
                m_InterfaceID = value;
            }
        }
        public virtual SpinnakerNET.GenApi.StringNode InterfaceDisplayName
        {
            get
            {
                return m_InterfaceDisplayName;
            }
            set
            {
                m_InterfaceDisplayName = value;
            }
        }
        /// <summary>
        /// Returns the same wrapper instance on every call until the setter replaces it.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Integer GevInterfaceMACAddress
        {
            get
            {
                return m_GevInterfaceMACAddress;
            }
            set
            {
                m_GevInterfaceMACAddress = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Integer GevInterfaceDefaultIPAddress
        {
            get
            {
                return m_GevInterfaceDefaultIPAddress;
            }
            set
            {
                m_GevInterfaceDefaultIPAddress = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Integer GevInterfaceDefaultSubnetMask
        {
            get
            {
                return m_GevInterfaceDefaultSubnetMask;
            }
            set
            {
                m_GevInterfaceDefaultSubnetMask = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Integer GevInterfaceDefaultGateway
        {
            get
            {
                return m_GevInterfaceDefaultGateway;
            }
            set
            {
                m_GevInterfaceDefaultGateway = value;
            }
        }
        /// <summary>
        /// These BoolNode properties share the constructor's null rule: null means the feature was
        /// absent or failed to wrap.
        /// </summary>
        public virtual SpinnakerNET.GenApi.BoolNode EnumerateGEVInterfaces
        {
            get
            {
                return m_EnumerateGEVInterfaces;
            }
            set
            {
                m_EnumerateGEVInterfaces = value;
            }
        }
        public virtual SpinnakerNET.GenApi.BoolNode EnumerateUSBInterfaces
        {
            get
            {
                return m_EnumerateUSBInterfaces;
            }
            set
            {
                m_EnumerateUSBInterfaces = value;
            }
        }
        public virtual SpinnakerNET.GenApi.BoolNode EnumerateGen2Cameras
        {
            get
            {
                return m_EnumerateGen2Cameras;
            }
            set
            {
                m_EnumerateGen2Cameras = value;
            }
        }
        public virtual SpinnakerNET.GenApi.BoolNode GEVAutoAssignIPEnable
        {
            get
            {
                return m_GEVAutoAssignIPEnable;
            }
            set
            {
                // Apart from the constructor, this setter is the only code in the class that
                // changes the field.
                m_GEVAutoAssignIPEnable = value;
            }
        }
    }
}
