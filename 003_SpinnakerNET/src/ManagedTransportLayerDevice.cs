/*
 * Builds a typed view of a transport-layer device node map by looking up a fixed list of named
 * features and wrapping each in the matching GenApi node type: StringNode, Integer, Enumeration,
 * BoolNode or Command. The constructor runs one independent lookup per feature, top to bottom, and
 * stores the result in a same-named property. A property ends up null when its node is missing or
 * when its lookup or wrapping throws, so callers must null-check before use. The properties are
 * public, virtual and settable, so a caller or subclass can replace any wrapper after
 * construction. Disposal follows the standard IDisposable pattern.
 */
using System;

namespace SpinnakerNET
{
	/// <summary>
	/// Holds one wrapper property per transport-layer feature; a null property means the feature
	/// could not be obtained from the node map passed in, with no record of which of the two causes
	/// applied.
	/// </summary>
	public class ManagedTransportLayerDevice : IDisposable
	{
		/// <summary>
		/// The node map is read only during construction; each wrapper is built from this same map
		/// plus a node handle. If the map is null, every GetNode call throws NullReferenceException
		/// inside its try, each catch assigns null, and the object is still created with all
		/// properties null rather than failing.
		/// </summary>
		public ManagedTransportLayerDevice(GenApi.NodeMap pNodeMapTLDevice)
		{

			// Reused as scratch space for every lookup below. It is overwritten at the start of
			// each block, so a value left over from an earlier feature never reaches a later
			// property.
			GenApi.Node pNode = null;

			// Each feature gets its own try block, so a throw for one feature skips only that
			// assignment and the constructor goes on to the next name.
			try
			{

				// Fetches the node as the generic Node type by its feature name. The typed wrapper
				// on the next line is then created from the node's Handle, which ties the wrapper
				// to the same underlying node.
				pNode = pNodeMapTLDevice.GetNode<GenApi.Node>("DeviceID");
				// The null check prevents reading Handle from a missing node. An absent feature
				// therefore leaves the property null without throwing.
				DeviceID = pNode == null ? null : new GenApi.StringNode(pNodeMapTLDevice, pNode.Handle);

			}
			catch (Exception)
			{

				// Catching Exception covers failures from both GetNode and the wrapper
				// constructor. The property is null in either case, which a caller cannot tell
				// apart from a feature that is simply absent.
				DeviceID = null;
			}
			try
			{

				pNode = pNodeMapTLDevice.GetNode<GenApi.Node>("DeviceSerialNumber");
				DeviceSerialNumber = pNode == null ? null : new GenApi.StringNode(pNodeMapTLDevice, pNode.Handle);

			}
			catch (Exception)
			{

				DeviceSerialNumber = null;
			}
			try
			{

				pNode = pNodeMapTLDevice.GetNode<GenApi.Node>("DeviceUserID");
				DeviceUserID = pNode == null ? null : new GenApi.StringNode(pNodeMapTLDevice, pNode.Handle);

			}
			catch (Exception)
			{

				DeviceUserID = null;
			}
			try
			{

				pNode = pNodeMapTLDevice.GetNode<GenApi.Node>("DeviceVendorName");
				DeviceVendorName = pNode == null ? null : new GenApi.StringNode(pNodeMapTLDevice, pNode.Handle);

			}
			catch (Exception)
			{

				DeviceVendorName = null;
			}
			try
			{

				pNode = pNodeMapTLDevice.GetNode<GenApi.Node>("DeviceModelName");
				DeviceModelName = pNode == null ? null : new GenApi.StringNode(pNodeMapTLDevice, pNode.Handle);

			}
			catch (Exception)
			{

				DeviceModelName = null;
			}
			try
			{

				pNode = pNodeMapTLDevice.GetNode<GenApi.Node>("DeviceVersion");
				DeviceVersion = pNode == null ? null : new GenApi.StringNode(pNodeMapTLDevice, pNode.Handle);

			}
			catch (Exception)
			{

				DeviceVersion = null;
			}
			try
			{

				pNode = pNodeMapTLDevice.GetNode<GenApi.Node>("DeviceBootloaderVersion");
				// Unlike the other version features, which are StringNode, this one is wrapped as
				// an Integer, so callers read a number rather than text.
				DeviceBootloaderVersion = pNode == null ? null : new GenApi.Integer(pNodeMapTLDevice, pNode.Handle);

			}
			catch (Exception)
			{

				DeviceBootloaderVersion = null;
			}
			try
			{

				pNode = pNodeMapTLDevice.GetNode<GenApi.Node>("DeviceType");
				// Enumeration wrappers carry a selectable set of entries rather than free text or
				// a number.
				DeviceType = pNode == null ? null : new GenApi.Enumeration(pNodeMapTLDevice, pNode.Handle);

			}
			catch (Exception)
			{

				DeviceType = null;
			}
			try
			{

				pNode = pNodeMapTLDevice.GetNode<GenApi.Node>("DeviceDisplayName");
				DeviceDisplayName = pNode == null ? null : new GenApi.StringNode(pNodeMapTLDevice, pNode.Handle);

			}
			catch (Exception)
			{

				DeviceDisplayName = null;
			}
			try
			{

				pNode = pNodeMapTLDevice.GetNode<GenApi.Node>("DeviceAccessStatus");
				DeviceAccessStatus = pNode == null ? null : new GenApi.Enumeration(pNodeMapTLDevice, pNode.Handle);

			}
			catch (Exception)
			{

				DeviceAccessStatus = null;
			}
			try
			{

				pNode = pNodeMapTLDevice.GetNode<GenApi.Node>("DeviceLinkSpeed");
				DeviceLinkSpeed = pNode == null ? null : new GenApi.Integer(pNodeMapTLDevice, pNode.Handle);

			}
			catch (Exception)
			{

				DeviceLinkSpeed = null;
			}
			try
			{

				pNode = pNodeMapTLDevice.GetNode<GenApi.Node>("DeviceDriverVersion");
				DeviceDriverVersion = pNode == null ? null : new GenApi.StringNode(pNodeMapTLDevice, pNode.Handle);

			}
			catch (Exception)
			{

				DeviceDriverVersion = null;
			}
			try
			{

				pNode = pNodeMapTLDevice.GetNode<GenApi.Node>("DeviceIsUpdater");
				// Wrapped as a BoolNode, so callers read a true/false flag.
				DeviceIsUpdater = pNode == null ? null : new GenApi.BoolNode(pNodeMapTLDevice, pNode.Handle);

			}
			catch (Exception)
			{

				DeviceIsUpdater = null;
			}
			try
			{

				pNode = pNodeMapTLDevice.GetNode<GenApi.Node>("GenICamXMLLocation");
				// The location features use Enumeration, while the matching path features use
				// StringNode.
				GenICamXMLLocation = pNode == null ? null : new GenApi.Enumeration(pNodeMapTLDevice, pNode.Handle);

			}
			catch (Exception)
			{

				GenICamXMLLocation = null;
			}
			try
			{

				pNode = pNodeMapTLDevice.GetNode<GenApi.Node>("GenICamXMLPath");
				GenICamXMLPath = pNode == null ? null : new GenApi.StringNode(pNodeMapTLDevice, pNode.Handle);

			}
			catch (Exception)
			{

				GenICamXMLPath = null;
			}
			try
			{

				pNode = pNodeMapTLDevice.GetNode<GenApi.Node>("GUIXMLLocation");
				GUIXMLLocation = pNode == null ? null : new GenApi.Enumeration(pNodeMapTLDevice, pNode.Handle);

			}
			catch (Exception)
			{

				GUIXMLLocation = null;
			}
			try
			{

				pNode = pNodeMapTLDevice.GetNode<GenApi.Node>("GUIXMLPath");
				GUIXMLPath = pNode == null ? null : new GenApi.StringNode(pNodeMapTLDevice, pNode.Handle);

			}
			catch (Exception)
			{

				GUIXMLPath = null;
			}
			try
			{

				pNode = pNodeMapTLDevice.GetNode<GenApi.Node>("GevCCP");
				GevCCP = pNode == null ? null : new GenApi.Enumeration(pNodeMapTLDevice, pNode.Handle);

			}
			catch (Exception)
			{

				GevCCP = null;
			}
			try
			{

				pNode = pNodeMapTLDevice.GetNode<GenApi.Node>("GevDeviceMACAddress");
				// The MAC address, IP address, subnet mask and gateway in this group are all
				// Integer nodes, so each address comes back as a single numeric value rather than
				// dotted or colon-separated text.
				GevDeviceMACAddress = pNode == null ? null : new GenApi.Integer(pNodeMapTLDevice, pNode.Handle);

			}
			catch (Exception)
			{

				GevDeviceMACAddress = null;
			}
			try
			{

				pNode = pNodeMapTLDevice.GetNode<GenApi.Node>("GevDeviceIPAddress");
				GevDeviceIPAddress = pNode == null ? null : new GenApi.Integer(pNodeMapTLDevice, pNode.Handle);

			}
			catch (Exception)
			{

				GevDeviceIPAddress = null;
			}
			try
			{

				pNode = pNodeMapTLDevice.GetNode<GenApi.Node>("GevDeviceSubnetMask");
				GevDeviceSubnetMask = pNode == null ? null : new GenApi.Integer(pNodeMapTLDevice, pNode.Handle);

			}
			catch (Exception)
			{

				GevDeviceSubnetMask = null;
			}
			try
			{

				pNode = pNodeMapTLDevice.GetNode<GenApi.Node>("GevDeviceGateway");
				GevDeviceGateway = pNode == null ? null : new GenApi.Integer(pNodeMapTLDevice, pNode.Handle);

			}
			catch (Exception)
			{

				GevDeviceGateway = null;
			}
			try
			{

				pNode = pNodeMapTLDevice.GetNode<GenApi.Node>("GevVersionMajor");
				// The major and minor parts are separate Integer nodes, so a caller that needs a
				// combined version must read both.
				GevVersionMajor = pNode == null ? null : new GenApi.Integer(pNodeMapTLDevice, pNode.Handle);

			}
			catch (Exception)
			{

				GevVersionMajor = null;
			}
			try
			{

				pNode = pNodeMapTLDevice.GetNode<GenApi.Node>("GevVersionMinor");
				GevVersionMinor = pNode == null ? null : new GenApi.Integer(pNodeMapTLDevice, pNode.Handle);

			}
			catch (Exception)
			{

				GevVersionMinor = null;
			}
			try
			{

				pNode = pNodeMapTLDevice.GetNode<GenApi.Node>("GevDeviceModeIsBigEndian");
				GevDeviceModeIsBigEndian = pNode == null ? null : new GenApi.BoolNode(pNodeMapTLDevice, pNode.Handle);

			}
			catch (Exception)
			{

				GevDeviceModeIsBigEndian = null;
			}
			try
			{

				pNode = pNodeMapTLDevice.GetNode<GenApi.Node>("GevDeviceReadAndWriteTimeout");
				// The timeout and the retry count are separate Integer nodes and are looked up
				// independently; either one can be null while the other is present.
				GevDeviceReadAndWriteTimeout = pNode == null ? null : new GenApi.Integer(pNodeMapTLDevice, pNode.Handle);

			}
			catch (Exception)
			{

				GevDeviceReadAndWriteTimeout = null;
			}
			try
			{

				pNode = pNodeMapTLDevice.GetNode<GenApi.Node>("GevDeviceMaximumRetryCount");
				GevDeviceMaximumRetryCount = pNode == null ? null : new GenApi.Integer(pNodeMapTLDevice, pNode.Handle);

			}
			catch (Exception)
			{

				GevDeviceMaximumRetryCount = null;
			}
			try
			{

				pNode = pNodeMapTLDevice.GetNode<GenApi.Node>("GevDevicePort");
				GevDevicePort = pNode == null ? null : new GenApi.Integer(pNodeMapTLDevice, pNode.Handle);

			}
			catch (Exception)
			{

				GevDevicePort = null;
			}
			try
			{

				pNode = pNodeMapTLDevice.GetNode<GenApi.Node>("GevDeviceDiscoverMaximumPacketSize");
				// Wrapped as a Command, so this feature is an action a caller triggers, not a
				// value it reads. The resulting packet size is exposed by the separate Integer
				// looked up next.
				GevDeviceDiscoverMaximumPacketSize = pNode == null ? null : new GenApi.Command(pNodeMapTLDevice, pNode.Handle);

			}
			catch (Exception)
			{

				GevDeviceDiscoverMaximumPacketSize = null;
			}
			try
			{

				pNode = pNodeMapTLDevice.GetNode<GenApi.Node>("GevDeviceMaximumPacketSize");
				GevDeviceMaximumPacketSize = pNode == null ? null : new GenApi.Integer(pNodeMapTLDevice, pNode.Handle);

			}
			catch (Exception)
			{

				GevDeviceMaximumPacketSize = null;
			}
			try
			{

				pNode = pNodeMapTLDevice.GetNode<GenApi.Node>("GevDeviceIsWrongSubnet");
				GevDeviceIsWrongSubnet = pNode == null ? null : new GenApi.BoolNode(pNodeMapTLDevice, pNode.Handle);

			}
			catch (Exception)
			{

				GevDeviceIsWrongSubnet = null;
			}
			try
			{

				pNode = pNodeMapTLDevice.GetNode<GenApi.Node>("GevDeviceAutoForceIP");
				// The auto and manual force-IP actions are distinct Command nodes; each can be
				// present or null on its own.
				GevDeviceAutoForceIP = pNode == null ? null : new GenApi.Command(pNodeMapTLDevice, pNode.Handle);

			}
			catch (Exception)
			{

				GevDeviceAutoForceIP = null;
			}
			try
			{

				pNode = pNodeMapTLDevice.GetNode<GenApi.Node>("GevDeviceForceIP");
				GevDeviceForceIP = pNode == null ? null : new GenApi.Command(pNodeMapTLDevice, pNode.Handle);

			}
			catch (Exception)
			{

				GevDeviceForceIP = null;
			}
			try
			{

				pNode = pNodeMapTLDevice.GetNode<GenApi.Node>("GevDeviceForceIPAddress");
				// The force address, mask and gateway values are three independent Integer nodes.
				// A failed lookup of one leaves the other two unaffected.
				GevDeviceForceIPAddress = pNode == null ? null : new GenApi.Integer(pNodeMapTLDevice, pNode.Handle);

			}
			catch (Exception)
			{

				GevDeviceForceIPAddress = null;
			}
			try
			{

				pNode = pNodeMapTLDevice.GetNode<GenApi.Node>("GevDeviceForceSubnetMask");
				GevDeviceForceSubnetMask = pNode == null ? null : new GenApi.Integer(pNodeMapTLDevice, pNode.Handle);

			}
			catch (Exception)
			{

				GevDeviceForceSubnetMask = null;
			}
			try
			{

				pNode = pNodeMapTLDevice.GetNode<GenApi.Node>("GevDeviceForceGateway");
				GevDeviceForceGateway = pNode == null ? null : new GenApi.Integer(pNodeMapTLDevice, pNode.Handle);

			}
			catch (Exception)
			{

				GevDeviceForceGateway = null;
			}
			try
			{

				pNode = pNodeMapTLDevice.GetNode<GenApi.Node>("DeviceMulticastMonitorMode");
				// Wrapped as a BoolNode, so callers read and set this mode as a flag.
				DeviceMulticastMonitorMode = pNode == null ? null : new GenApi.BoolNode(pNodeMapTLDevice, pNode.Handle);

			}
			catch (Exception)
			{

				DeviceMulticastMonitorMode = null;
			}
			try
			{

				pNode = pNodeMapTLDevice.GetNode<GenApi.Node>("DeviceEndianessMechanism");
				DeviceEndianessMechanism = pNode == null ? null : new GenApi.Enumeration(pNodeMapTLDevice, pNode.Handle);

			}
			catch (Exception)
			{

				DeviceEndianessMechanism = null;
			}
			try
			{

				pNode = pNodeMapTLDevice.GetNode<GenApi.Node>("DeviceReset");
				// Command node; the reset only happens if a caller executes it, never as part of
				// construction here.
				DeviceReset = pNode == null ? null : new GenApi.Command(pNodeMapTLDevice, pNode.Handle);

			}
			catch (Exception)
			{

				DeviceReset = null;
			}
			try
			{

				pNode = pNodeMapTLDevice.GetNode<GenApi.Node>("StreamSelector");
				// Integer selector; the stream ID below is a separate StringNode looked up
				// independently of it.
				StreamSelector = pNode == null ? null : new GenApi.Integer(pNodeMapTLDevice, pNode.Handle);

			}
			catch (Exception)
			{

				StreamSelector = null;
			}
			try
			{

				pNode = pNodeMapTLDevice.GetNode<GenApi.Node>("StreamID");
				StreamID = pNode == null ? null : new GenApi.StringNode(pNodeMapTLDevice, pNode.Handle);

			}
			catch (Exception)
			{

				StreamID = null;
			}
			try
			{

				pNode = pNodeMapTLDevice.GetNode<GenApi.Node>("DeviceInstanceId");
				DeviceInstanceId = pNode == null ? null : new GenApi.StringNode(pNodeMapTLDevice, pNode.Handle);

			}
			catch (Exception)
			{

				DeviceInstanceId = null;
			}
			try
			{

				pNode = pNodeMapTLDevice.GetNode<GenApi.Node>("DeviceLocation");
				DeviceLocation = pNode == null ? null : new GenApi.StringNode(pNodeMapTLDevice, pNode.Handle);

			}
			catch (Exception)
			{

				DeviceLocation = null;
			}
			try
			{

				pNode = pNodeMapTLDevice.GetNode<GenApi.Node>("DeviceCurrentSpeed");
				DeviceCurrentSpeed = pNode == null ? null : new GenApi.Enumeration(pNodeMapTLDevice, pNode.Handle);

			}
			catch (Exception)
			{

				DeviceCurrentSpeed = null;
			}
			try
			{

				pNode = pNodeMapTLDevice.GetNode<GenApi.Node>("DeviceU3VProtocol");
				// A BoolNode, unlike the neighbouring speed feature, which is an Enumeration.
				DeviceU3VProtocol = pNode == null ? null : new GenApi.BoolNode(pNodeMapTLDevice, pNode.Handle);

			}
			catch (Exception)
			{

				DeviceU3VProtocol = null;
			}
			try
			{

				pNode = pNodeMapTLDevice.GetNode<GenApi.Node>("DevicePortId");
				// This is the last lookup. Once it finishes, every property has been assigned
				// either a wrapper or null.
				DevicePortId = pNode == null ? null : new GenApi.StringNode(pNodeMapTLDevice, pNode.Handle);

			}
			catch (Exception)
			{

				DevicePortId = null;
			}
		}

		/// <summary>
		/// Every property below is assigned once by the constructor, but the public setters let
		/// callers overwrite any of them, including with null. Virtual lets a subclass substitute
		/// its own getter or setter logic. The wrapper types here match the types the constructor
		/// creates for each feature name.
		/// </summary>
		virtual public GenApi.StringNode DeviceID { get; set; }
		virtual public GenApi.StringNode DeviceSerialNumber { get; set; }
		virtual public GenApi.StringNode DeviceUserID { get; set; }
		virtual public GenApi.StringNode DeviceVendorName { get; set; }
		virtual public GenApi.StringNode DeviceModelName { get; set; }
		virtual public GenApi.StringNode DeviceVersion { get; set; }
		virtual public GenApi.Integer DeviceBootloaderVersion { get; set; }
		virtual public GenApi.Enumeration DeviceType { get; set; }
		virtual public GenApi.StringNode DeviceDisplayName { get; set; }
		virtual public GenApi.Enumeration DeviceAccessStatus { get; set; }
		virtual public GenApi.Integer DeviceLinkSpeed { get; set; }
		virtual public GenApi.StringNode DeviceDriverVersion { get; set; }
		virtual public GenApi.BoolNode DeviceIsUpdater { get; set; }
		virtual public GenApi.Enumeration GenICamXMLLocation { get; set; }
		virtual public GenApi.StringNode GenICamXMLPath { get; set; }
		virtual public GenApi.Enumeration GUIXMLLocation { get; set; }
		virtual public GenApi.StringNode GUIXMLPath { get; set; }
		virtual public GenApi.Enumeration GevCCP { get; set; }
		virtual public GenApi.Integer GevDeviceMACAddress { get; set; }
		virtual public GenApi.Integer GevDeviceIPAddress { get; set; }
		virtual public GenApi.Integer GevDeviceSubnetMask { get; set; }
		virtual public GenApi.Integer GevDeviceGateway { get; set; }
		virtual public GenApi.Integer GevVersionMajor { get; set; }
		virtual public GenApi.Integer GevVersionMinor { get; set; }
		virtual public GenApi.BoolNode GevDeviceModeIsBigEndian { get; set; }
		virtual public GenApi.Integer GevDeviceReadAndWriteTimeout { get; set; }
		virtual public GenApi.Integer GevDeviceMaximumRetryCount { get; set; }
		virtual public GenApi.Integer GevDevicePort { get; set; }
		/// <summary>
		/// The Command properties in this list expose actions rather than readable values.
		/// </summary>
		virtual public GenApi.Command GevDeviceDiscoverMaximumPacketSize { get; set; }
		virtual public GenApi.Integer GevDeviceMaximumPacketSize { get; set; }
		virtual public GenApi.BoolNode GevDeviceIsWrongSubnet { get; set; }
		virtual public GenApi.Command GevDeviceAutoForceIP { get; set; }
		virtual public GenApi.Command GevDeviceForceIP { get; set; }
		virtual public GenApi.Integer GevDeviceForceIPAddress { get; set; }
		virtual public GenApi.Integer GevDeviceForceSubnetMask { get; set; }
		virtual public GenApi.Integer GevDeviceForceGateway { get; set; }
		virtual public GenApi.BoolNode DeviceMulticastMonitorMode { get; set; }
		virtual public GenApi.Enumeration DeviceEndianessMechanism { get; set; }
		virtual public GenApi.Command DeviceReset { get; set; }
		virtual public GenApi.Integer StreamSelector { get; set; }
		virtual public GenApi.StringNode StreamID { get; set; }
		virtual public GenApi.StringNode DeviceInstanceId { get; set; }
		virtual public GenApi.StringNode DeviceLocation { get; set; }
		virtual public GenApi.Enumeration DeviceCurrentSpeed { get; set; }
		virtual public GenApi.BoolNode DeviceU3VProtocol { get; set; }
		virtual public GenApi.StringNode DevicePortId { get; set; }
		/// <summary>
		/// Part of the standard dispose pattern: disposing is true when the call comes from
		/// Dispose(). A derived class overrides this method to release its own managed resources
		/// under that flag, and should also call the base implementation.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			// Work placed inside this branch runs only on an explicit Dispose() call, not on any
			// finalizer path where disposing would be false.
			if (disposing)
			{
			}
		}

		/// <summary>
		/// Public entry point for releasing the object, usable from a using statement.
		/// </summary>
		public void Dispose()
		{
			// Passing true selects the managed-cleanup branch of Dispose(bool), including any
			// override in a derived class.
			Dispose(disposing: true);
			// Tells the runtime not to finalize this object, since cleanup has already run through
			// Dispose. This also prevents a finalizer from running it again.
			GC.SuppressFinalize(this);
		}
	}
}
