using System;
using System.Linq;
using SpinnakerNET.GenApi;
namespace SpinnakerNET
{
    public partial class ManagedCamera : ManagedCameraBase, IManagedCamera
    {
		/// <summary>
		///Value indicating whether or not the current set is valid. A set is invalid if it contains invalid nodes, depending on the camera. (Ex. The current exposure is greater than the upper exposure limit).
		/// </summary>
        public virtual  Enumeration SequencerSetValid { get; set; }

		/// <summary>
		///Selects which Set to start when the Sequencer is enabled. The default is Set 0, the startup set.
		/// </summary>
        public virtual  Integer SequencerSetStart { get; set; }

		/// <summary>
		///Enables/disables the Sequencer feature. Sequencer feature executes different sets of camera settings defined by the user.
		/// </summary>
        public virtual  Enumeration SequencerMode { get; set; }

		/// <summary>
		///Value indicating whether the Sequencer feature has been fully configured and is available for enabling. Sequencer feature needs to be configured and be valid before Sequencer Mode gets enabled.
		/// </summary>
        public virtual  Enumeration SequencerConfigurationValid { get; set; }

        /// <summary>
        /// Holds an Integer node, so the property itself never talks to the device. Reading or
        /// writing a set number goes through the node's own members. The setter only swaps which
        /// node object this camera exposes. Because the property is virtual and publicly settable,
        /// a subclass or caller can replace the node. Code that cached the old reference keeps
        /// using the old node after such a swap.
        /// </summary>
        public virtual  Integer SequencerSetSelector { get; set; }

		/// <summary>
		///Sets the current Set to be updated with the current camera settings. (To see if the set is valid see the Set Valid feature).
		/// </summary>
        public virtual  Command SequencerSetSave { get; set; }

		/// <summary>
		///Sets the current Set to be loaded with the currently saved camera settings of the Set. (To see if the set is valid see the Set Valid feature).
		/// </summary>
        public virtual  Command SequencerSetLoad { get; set; }

        /// <summary>
        /// Typed as an Enumeration node, so only entries the device's node map defines can be
        /// chosen. Assigning this property replaces the node object; it does not pick a trigger
        /// source. It is declared without a summary, unlike most of its neighbours.
        /// </summary>
        public virtual  Enumeration SequencerTriggerSource { get; set; }

        /// <summary>
        /// A BoolNode rather than an Enumeration, so it carries a plain on or off value, unlike
        /// SequencerMode, which is an Enumeration. The two are separate nodes and nothing in this
        /// class ties one to the other. Setting this property replaces the node reference only; the
        /// device state is changed through the node.
        /// </summary>
        public virtual  BoolNode SequencerFeatureEnable { get; set; }

		/// <summary>
		///Resets the Sequencer Feature configuration removing all nodes from all sets as well as all paths.
		/// </summary>
        public virtual  Command SequencerConfigurationReset { get; set; }

		/// <summary>
		///Number of stop bits for serial communication.
		/// </summary>
        public virtual  Enumeration SerialPortStopBits { get; set; }

		/// <summary>
		///Maximum number of Character that can be stored in the current serial port transmit queue.
		/// </summary>
        public virtual  Integer SerialTransmitQueueMaxCharacterCount { get; set; }

		/// <summary>
		///Number of framing errors on the serial port since the device was last reset.
		/// </summary>
        public virtual  Integer SerialReceiveFramingErrorCount { get; set; }

		/// <summary>
		///Flushes the content of the serial port receive queue.
		/// </summary>
        public virtual  Command SerialReceiveQueueClear { get; set; }

		/// <summary>
		///Current number of Character in the serial port receive queue.
		/// </summary>
        public virtual  Integer SerialTransmitQueueCurrentCharacterCount { get; set; }

		/// <summary>
		///Number of parity errors on the serial port since the device was last reset.
		/// </summary>
        public virtual  Integer SerialReceiveParityErrorCount { get; set; }

		/// <summary>
		///Baud rate to be used for the selected serial port.
		/// </summary>
        public virtual  Enumeration SerialPortBaudRate { get; set; }

		/// <summary>
		///Number of data bits for serial communication.
		/// </summary>
        public virtual  Integer SerialPortDataBits { get; set; }

		/// <summary>
		///Parity to be used for serial communication.
		/// </summary>
        public virtual  Enumeration SerialPortParity { get; set; }

		/// <summary>
		///Current number of Character in the serial port receive queue.
		/// </summary>
        public virtual  Integer SerialReceiveQueueCurrentCharacterCount { get; set; }

		/// <summary>
		///Selects which serial port to control.
		/// </summary>
        public virtual  Enumeration SerialPortSelector { get; set; }

		/// <summary>
		///Data source to be used on the selected Serial Port. This can be the Stream Controller or Control Channel.
		/// </summary>
        public virtual  Enumeration SerialPortSource { get; set; }

		/// <summary>
		///Maximum number of Character that can be stored in the current serial port receive queue.
		/// </summary>
        public virtual  Integer SerialReceiveQueueMaxCharacterCount { get; set; }

		/// <summary>
		///Selects which source in the source table that will be configured.
		/// </summary>
        public virtual  Enumeration SourceSelector { get; set; }

		/// <summary>
		///Returns the number of available sources for the currently enabled feature.
		/// </summary>
        public virtual  Integer SourceCount { get; set; }

		/// <summary>
		///Sets the output resolution of the stereo matching.
		/// </summary>
        public virtual  Enumeration StereoResolution { get; set; }

		/// <summary>
		///Larger penalty for semi-global matching (SGBM).
		/// </summary>
        public virtual  Integer LargePenalty { get; set; }

		/// <summary>
		///Uniqueness percentage criterion for semi-global matching (SGBM) to filter out low-quality disparity values.
		/// </summary>
        public virtual  Integer UniquenessRatio { get; set; }

		/// <summary>
		///Height of the stereo image.
		/// </summary>
        public virtual  Integer StereoHeight { get; set; }

		/// <summary>
		///Number of directions (1, 2, 4, or 8) for semi-global matching (SGBM). The higher the number of directions, the better the result, but this takes more time to compute.
		/// </summary>
        public virtual  Integer NumDirections { get; set; }

		/// <summary>
		///Width of the stereo image.
		/// </summary>
        public virtual  Integer StereoWidth { get; set; }

		/// <summary>
		///Height, in pixels, of the stereo block matching window.
		/// </summary>
        public virtual  Integer WindowSizeH { get; set; }

		/// <summary>
		///Width, in pixels, of the stereo block matching window.
		/// </summary>
        public virtual  Integer WindowSizeW { get; set; }

		/// <summary>
		///Total number of pixels in the disparity search range (also called "number of disparities").
		/// </summary>
        public virtual  Integer TotalDisparity { get; set; }

		/// <summary>
		///Smaller (penalty1) penalty for semi-global matching (SGBM). If the pixel difference between a pixel in the
		///right image and that of an adjacent pixel in the left image is 1, it goes into the penalty cost function scaled by the value of SmallPenalty.
		/// </summary>
        public virtual  Integer SmallPenalty { get; set; }

		/// <summary>
		///Specifies how to cap z values of the point cloud. The camera will set the z values to zero if the point is outside of the range.
		/// </summary>
        public virtual  Float MinZ { get; set; }

		/// <summary>
		///Specifies how to cap z values of the point cloud. The camera will set the z value to zero if the point is outside of the range.
		/// </summary>
        public virtual  Float MaxZ { get; set; }

		/// <summary>
		///ID of the last event for which an Event_GenCP_PendingAck has been sent.
		/// </summary>
        public virtual  Integer TestPendingAck { get; set; }

		/// <summary>
		///Generates a TL Parameters Locked event to test the associated GenICam event feature.
		/// </summary>
        public virtual  Command TriggerEventTest { get; set; }

		/// <summary>
		///Specifies the address from which the file should be read when uploaded by using Generic IOCTL() call.
		/// </summary>
        public virtual  Integer GuiXmlManifestAddress { get; set; }

		/// <summary>
		///This feature was added automatically so that the Node Registration Cache does not overlap. It will be changed at a later date.
		/// </summary>
        public virtual  Integer Test0001 { get; set; }

		/// <summary>
		///Generates a Test event that will be sent synchronously to the host application.
		/// </summary>
        public virtual  Command TestEventGenerate { get; set; }

		/// <summary>
		///Block count at the end of the transfer.
		/// </summary>
        public virtual  Integer TransferBlockCount { get; set; }

		/// <summary>
		///Starts the streaming to the specified stream channel. This only applies to a host source stream channel or a host/device source stream channel.
		/// </summary>
        public virtual  Command TransferStart { get; set; }

		/// <summary>
		///Maximum number of buffer that the queue can hold.
		/// </summary>
        public virtual  Integer TransferQueueMaxBlockCount { get; set; }

		/// <summary>
		///Number of buffer already filled in the output queue.
		/// </summary>
        public virtual  Integer TransferQueueCurrentBlockCount { get; set; }

		/// <summary>
		///Controls how buffer are handled when queued up for transfer.
		/// </summary>
        public virtual  Enumeration TransferQueueMode { get; set; }

		/// <summary>
		///Number of time internal queue had to move data to the next entry instead of moving the entry to the next queue. This is an indication that the available buffer are not being used and should be fewer.
		/// </summary>
        public virtual  Enumeration TransferOperationMode { get; set; }

		/// <summary>
		///Stops the streaming right away to the specified stream channel. This only applies to a host source stream channel or a host/device source stream channel.
		/// </summary>
        public virtual  Command TransferStop { get; set; }

		/// <summary>
		///Number of time internal queue has been overrun. This is the number of buffer that should have made it to the next queue but did not because it was not empty.
		/// </summary>
        public virtual  Integer TransferQueueOverflowCount { get; set; }

		/// <summary>
		///Selects how to determine the next buffer to stream out.
		/// </summary>
        public virtual  Enumeration TransferControlMode { get; set; }

		/// <summary>
		///Returns 1 if the currently selected IP configuration scheme is DHCP. This is one of the available schemes defined by  the GevCurrentIPConfiguration register.
		/// </summary>
        public virtual  BoolNode GevCurrentIPConfigurationDHCP { get; set; }

		/// <summary>
		///Selects the source destination address pair configuration. The optimal configuration selection is application specific.
		/// </summary>
        public virtual  Integer GevInterfaceSelector { get; set; }

		/// <summary>
		///Holds the 64-bit clock identifier of the active PTP clock.
		/// </summary>
        public virtual  Integer GevIEEE1588ClockId { get; set; }

		/// <summary>
		///Stream channel first packet size in bytes.
		/// </summary>
        public virtual  Integer GevSCPD { get; set; }

		/// <summary>
		///Determines the maximum size of a data payload for a GVSP packet that the GVSP Transmitter should generate.
		///This does not include GVSP header or lower level protocol overheads. This does not include IP and lower layer level protocol overheads.
		/// </summary>
        public virtual  Integer GevSCPSPacketSize { get; set; }

		/// <summary>
		///Enables unconditional streaming on this specific stream channel.
		/// </summary>
        public virtual  BoolNode GevSCCFGUnconditionalStreaming { get; set; }

		/// <summary>
		///Message channel transmission timeout in milliseconds.
		/// </summary>
        public virtual  Integer GevMCTT { get; set; }

		/// <summary>
		///Determines the value of the "Do not fragment control bit" during the IP header assembly for the selected stream channel.
		/// </summary>
        public virtual  BoolNode GevSCPSDoNotFragment { get; set; }

		/// <summary>
		///Reports the currently used IP subnet mask of the device.
		/// </summary>
        public virtual  Integer GevCurrentSubnetMask { get; set; }

		/// <summary>
		///Clock accuracy of the active PTP master clock to which the device is synchronized.
		/// </summary>
        public virtual  Enumeration GevIEEE1588ClockAccuracy { get; set; }

		/// <summary>
		///Returns the current IEEE 1588 status for the device on its controlling Ethernet interface. This feature is only supported if IEEE1588 is available on the device.
		/// </summary>
        public virtual  Enumeration GevIEEE1588Status { get; set; }

		/// <summary>
		///Destination host port for message communication.
		/// </summary>
        public virtual  Integer GevMCDA { get; set; }

		/// <summary>
		///Source interface index for stream channel.
		/// </summary>
        public virtual  Integer GevSCPInterfaceIndex { get; set; }

		/// <summary>
		///Returns if the selected optional feature is available or not in the device. When the selected optional feature is available in the device, then 1 is returned; when the selected optional feature is not available in the device, then 0 is returned.
		/// </summary>
        public virtual  BoolNode GevSupportedOption { get; set; }

		/// <summary>
		///Whether to set the device in IEEE 1588 1-step/2-step mode.
		/// </summary>
        public virtual  Enumeration GevIEEE1588Mode { get; set; }

		/// <summary>
		///This feature is used for debug purposes.
		/// </summary>
        public virtual  Integer GevSCSP { get; set; }

		/// <summary>
		///Enables IEEE1588 PTP on the device. Once the device is synchronized, the GevIEEE1588Status becomes Slave. 
		/// </summary>
        public virtual  BoolNode GevIEEE1588 { get; set; }

		/// <summary>
		///Enables extended data to be returned along with each chunk of transported data. The extended data includes such information as a timestamp indicating when the data was acquired.
		/// </summary>
        public virtual  BoolNode GevSCCFGExtendedChunkData { get; set; }

		/// <summary>
		///Returns or sets the options for GVCP extended status codes.
		/// </summary>
        public virtual  Enumeration GevGVCPExtendedStatusCodesSelector { get; set; }

		/// <summary>
		///This feature represents the heartbeat time-out in milliseconds.
		/// </summary>
        public virtual  Integer GevHeartbeatTimeout { get; set; }

		/// <summary>
		///Reports and controls the IP gateway of the interface selected with GevInterfaceSelector.
		/// </summary>
        public virtual  Integer GevPersistentDefaultGateway { get; set; }

		/// <summary>
		///Controls the device access privilege of an application.
		/// </summary>
        public virtual  Enumeration GevCCP { get; set; }

		/// <summary>
		///Returns the physical link configuration capability of the selected network interface (selected via the GevInterfaceSelector).
		/// </summary>
        public virtual  Integer GevPhysicalLinkConfigurationCapability { get; set; }

		/// <summary>
		///Destination address for all stream channel packets.
		/// </summary>
        public virtual  Integer GevSCDA { get; set; }

		/// <summary>
		///Used for debug purpose.
		/// </summary>
        public virtual  BoolNode GevGVCPHeartbeatDisable { get; set; }

		/// <summary>
		///Returns the IEEE 1588 clock ID of the IEEE 1588 master the device is synchronized with when GevIEEE1588StatusLatched is set to Master.
		/// </summary>
        public virtual  Integer GevIEEE1588ParentClockIdLatched { get; set; }

		/// <summary>
		///Reports the number of network interfaces on the device.
		/// </summary>
        public virtual  Integer GevNumberOfInterfaces { get; set; }

		/// <summary>
		///Number of links e.g. cables that are connected and working. This can be used to determine the current 'potential' bandwidth of the physical layer for all network interfaces. Note that this only reports the number of 'active' links – note the actual state of those links. That is, an active link may or may not currently be able to transmit data.
		/// </summary>
        public virtual  Integer GevNumberOfActiveLinks { get; set; }

		/// <summary>
		///Tells how many timestamp ticks occur in one second. This feature is an integer you multiple the timestamp tick by to get the timestamp in seconds.
		/// </summary>
        public virtual  Integer GevTimestampTickFrequency { get; set; }

		/// <summary>
		///Reports and controls the IP gateway of the interface selected with GevInterfaceSelector.
		/// </summary>
        public virtual  Integer GevCurrentDefaultGateway { get; set; }

		/// <summary>
		///Selects the stream channel to control.
		/// </summary>
        public virtual  Integer GevStreamChannelSelector { get; set; }

		/// <summary>
		///Reports the currently used IP address of the device. The address is based on current GevCurrentIPConfigurationLLA, GevCurrentIPConfigurationDHCP and GevCurrentIPConfigurationPersistentIP settings.
		/// </summary>
        public virtual  Integer GevCurrentIPAddress { get; set; }

		/// <summary>
		///Enables PAUSE frame reception on the selected network interface (selected via the GevInterfaceSelector).
		/// </summary>
        public virtual  BoolNode GevPAUSEFrameReception { get; set; }

		/// <summary>
		///Returns 1 if the device is capable of returning GVCP extended status codes.
		/// </summary>
        public virtual  BoolNode GevGVCPExtendedStatusCodes { get; set; }

		/// <summary>
		///Message channel source port.
		/// </summary>
        public virtual  Integer GevMCSP { get; set; }

		/// <summary>
		///This feature represents the suggested total timeout in milliseconds. The device guarantees that the pending condition remains valid for at least this long. During this time, the client should not send any command other than GVCP_READREG command for the status register. Then re-send the command after the timeout has expired.
		/// </summary>
        public virtual  Integer GevGVCPPendingTimeout { get; set; }

		/// <summary>
		///Returns the IEEE 1588 status for the device on its controlling Ethernet interface as it was last latched by the sending through GevIEEE1588DataSetLatch. This feature is only supported if IEEE1588 is available on the device.
		/// </summary>
        public virtual  Enumeration GevIEEE1588StatusLatched { get; set; }

		/// <summary>
		///Provides the value for the first URL to the XML device description file of the device. The first URL points by default to the device's internal memory, but it can be changed to point to any URL of the user choice.
		/// </summary>
        public virtual  StringNode GevFirstURL { get; set; }

		/// <summary>
		///Displays the MAC address of the device for the selected network interface (selected via the GevInterfaceSelector).
		/// </summary>
        public virtual  Integer GevMACAddress { get; set; }

		/// <summary>
		///Reports and controls the IP subnet mask of the interface selected with GevInterfaceSelector.
		/// </summary>
        public virtual  Integer GevPersistentSubnetMask { get; set; }

		/// <summary>
		///Destination port for message communication.
		/// </summary>
        public virtual  Integer GevMCPHostPort { get; set; }

		/// <summary>
		///Host port for stream channel.
		/// </summary>
        public virtual  Integer GevSCPHostPort { get; set; }

		/// <summary>
		///Returns if a pending condition currently exists or not.
		/// </summary>
        public virtual  BoolNode GevGVCPPendingAck { get; set; }

		/// <summary>
		///Reports and controls the IP address of the interface selected with GevInterfaceSelector.
		/// </summary>
        public virtual  Integer GevPersistentIPAddress { get; set; }

		/// <summary>
		///Latches current IEEE 1588 data set at the time when this feature is been executed.
		/// </summary>
        public virtual  Command GevIEEE1588DataSetLatch { get; set; }

		/// <summary>
		///Returns the last latched offset of the device clock from the IEEE 1588 master in ticks.
		/// </summary>
        public virtual  Integer GevIEEE1588OffsetFromMasterLatched { get; set; }

		/// <summary>
		///Reports the stream channel direction. Only transmitter is returned by this feature because this device is a transmitter.
		/// </summary>
        public virtual  Enumeration GevSCPDirection { get; set; }

		/// <summary>
		///Returns 1 if the currently selected IP configuration scheme is Local Link Address (LLA). This is one of the available scheme defined by  the GevCurrentIPConfiguration register.
		/// </summary>
        public virtual  BoolNode GevCurrentIPConfigurationLLA { get; set; }

		/// <summary>
		///Returns 1 if the currently selected IP configuration scheme is Persistent IP. This is one of the available scheme defined by the GevCurrentIPConfiguration register.
		/// </summary>
        public virtual  BoolNode GevCurrentIPConfigurationPersistentIP { get; set; }

		/// <summary>
		///Returns the physical link configuration currently used by the selected network interface (as per the GevInterfaceSelector). This feature is device and interface specific. For example, a device might report different link configurations for each interface. This feature can also be used to provide information on the current state of link configuration.
		/// </summary>
        public virtual  Enumeration GevPhysicalLinkConfiguration { get; set; }

		/// <summary>
		///When set, the device sends a fire test packet (per IETF RFCe2544).
		/// </summary>
        public virtual  BoolNode GevSCPSFireTestPacket { get; set; }

		/// <summary>
		///Provides the value for the second URL to the XML device description file of the device. The second URL points by default to the manufacturer website, but it can be changed to point to any URL of the user choice.
		/// </summary>
        public virtual  StringNode GevSecondURL { get; set; }

		/// <summary>
		///Selects the optional feature to check for availability on the device.
		/// </summary>
        public virtual  Enumeration GevSupportedOptionSelector { get; set; }

		/// <summary>
		///Returns the message channel re-assembly capability of the device. If bit 0 is set, the device is able to manage lost packet. If bit 1 is set, the device can perform a 'fast close' of the message. That is, if a command is resent, the device can close the previous command transaction packet.
		/// </summary>
        public virtual  Integer GevMCRC { get; set; }

		/// <summary>
		///Returns 1 if native big-endian device. Returns 0 if native little-endian device.
		/// </summary>
        public virtual  BoolNode GevSCPSBigEndian { get; set; }

		/// <summary>
		///Time that the device maximum has to be detected on the bus by controllers.
		/// </summary>
        public virtual  Integer U3VMaxDeviceResponseTime { get; set; }

		/// <summary>
		///Number of data stream channels supported by the device
		/// </summary>
        public virtual  Integer U3VNumberOfStreamChannels { get; set; }

		/// <summary>
		///Indicates whether the device supports I2C Remote Method interface.
		/// </summary>
        public virtual  BoolNode U3VCPSIRMAvailable { get; set; }

		/// <summary>
		///Negotiated speed of the device.
		/// </summary>
        public virtual  Enumeration U3VCurrentSpeed { get; set; }

		/// <summary>
		///Indicates whether the device supports IIDC2 video format layout.
		/// </summary>
        public virtual  BoolNode U3VCPIIDC2Available { get; set; }

		/// <summary>
		///Capability flags of the processor.
		/// </summary>
        public virtual  Integer U3VCPCapability { get; set; }

		/// <summary>
		///Flags for configuration register access of the device.
		/// </summary>
        public virtual  Integer U3VAccessPrivilege { get; set; }

		/// <summary>
		///Maximum number of byte that the device can transfer as an acknowledge of a command.
		/// </summary>
        public virtual  Integer U3VMaxAcknowledgeTransferLength { get; set; }

		/// <summary>
		///Identifies the device's endpoint used for event and command transfers.
		/// </summary>
        public virtual  Integer U3VMessageChannelID { get; set; }

		/// <summary>
		///Indicates whether the device supports Embedded Ineroperability Register Methods interface.
		/// </summary>
        public virtual  BoolNode U3VCPEIRMAvailable { get; set; }

		/// <summary>
		///Maximum number of byte that the device can correctly receive as part of a command.
		/// </summary>
        public virtual  Integer U3VMaxCommandTransferLength { get; set; }

		/// <summary>
		///Indicates the major version of U3V protocol that the device supports.
		/// </summary>
        public virtual  Integer U3VVersionMajor { get; set; }

		/// <summary>
		///Indicates the minor version of U3V protocol that the device supports.
		/// </summary>
        public virtual  Integer U3VVersionMinor { get; set; }

		/// <summary>
		///Reports the USB link CRC error count.
		/// </summary>
        public virtual  Integer LinkErrorCount { get; set; }

		/// <summary>
		///Reports the size that the data sent during a payload or data packet transfer mode will have on the current interface.
		/// </summary>
        public virtual  Integer PayloadSize { get; set; }

		/// <summary>
		///Reports the total number of resend requests received by the device.
		/// </summary>
        public virtual  Integer PacketResendRequestCount { get; set; }

		/// <summary>
		///Reports the total number of link recovery attempts by the device.
		/// </summary>
        public virtual  Integer LinkRecoveryCount { get; set; }

		/// <summary>
		///Provides the maximum device packet transmission delay (in microseconds) for Stream packets from the device.
		/// </summary>
        public virtual  Integer TransmissionDelayMax { get; set; }

		/// <summary>
		///Reports the total number of USB pause frames received by the device.
		/// </summary>
        public virtual  Integer PauseFrameCount { get; set; }

		/// <summary>
		///This feature provides the measured average device packet reception delay (in microseconds) on the host (computed using TimestampLatch/TimestampLatchValue).
		/// </summary>
        public virtual  Integer TransmissionDelayAverage { get; set; }

		/// <summary>
		///Reports the total number of resend requests dropped by the device.
		/// </summary>
        public virtual  Integer PacketResendRequestsDroppedCount { get; set; }

		/// <summary>
		///Reports if the TL Params fields are locked.
		/// </summary>
        public virtual  Integer TLParamsLocked { get; set; }

		/// <summary>
		///Controls the additional delay (in microseconds) between transmission of successive data packets.
		/// </summary>
        public virtual  Integer TransmissionDelay { get; set; }

		/// <summary>
		///Enables or disables the currently selected user set.
		/// </summary>
        public virtual  BoolNode UserSetFeatureEnable { get; set; }

		/// <summary>
		///Saves the current device configuration to the currently selected user set. The user set must not be write-protected.
		/// </summary>
        public virtual  Command UserSetSave { get; set; }

		/// <summary>
		///Selects the feature User Set to load and make active.
		/// </summary>
        public virtual  Enumeration UserSetSelector { get; set; }

		/// <summary>
		///When supported, all current features are scanned for Default in the XML and are set accordingly. By default, all Factory Settings are available, and other settings may be available in addition.
		/// </summary>
        public virtual  Command UserSetLoad { get; set; }

		/// <summary>
		///Returns the basic type of device that the consumer is communicating with. This is useful for settings validation and decoding.
		/// </summary>
        public virtual  Enumeration DeviceType { get; set; }

		/// <summary>
		///Returns the model or family name of the device.
		/// </summary>
        public virtual  StringNode DeviceFamilyName { get; set; }

		/// <summary>
		///Returns the SFNC version Major of the device.
		/// </summary>
        public virtual  Integer DeviceSFNCVersionMajor { get; set; }

		/// <summary>
		///Returns the SFNC version Minor of the device.
		/// </summary>
        public virtual  Integer DeviceSFNCVersionMinor { get; set; }

		/// <summary>
		///Returns the SFNC version Subminor of the device.
		/// </summary>
        public virtual  Integer DeviceSFNCVersionSubMinor { get; set; }

		/// <summary>
		///Selects a device manifest entry to browse (starting at index 0). Device manifest entries are specified in XML files and describe the schema version of XML device description files stored in the device. The number of device manifest entries can be read from the NumDeviceManifestEntries feature.
		/// </summary>
        public virtual  Integer DeviceManifestEntrySelector { get; set; }

		/// <summary>
		///Returns the major version number of the schema version of XML device description files stored in the device. The index of the schema version that should be read is controlled by the DeviceManifestEntrySelector.
		/// </summary>
        public virtual  Integer DeviceManifestXMLMajorVersion { get; set; }

		/// <summary>
		///Returns the minor version number of the schema version of XML device description files stored in the device. The index of the schema version that should be read is controlled by the DeviceManifestEntrySelector.
		/// </summary>
        public virtual  Integer DeviceManifestXMLMinorVersion { get; set; }

		/// <summary>
		///Returns the sub-minor version number of the schema version of XML device description files stored in the device. The index of the schema version that should be read is controlled by the DeviceManifestEntrySelector.
		/// </summary>
        public virtual  Integer DeviceManifestXMLSubMinorVersion { get; set; }

		/// <summary>
		///Returns the major version number of the XML schema committee that defines the schema of XML device description file.
		/// </summary>
        public virtual  Integer DeviceManifestSchemaMajorVersion { get; set; }

		/// <summary>
		///Returns the minor version number of the XML schema committee that defines the schema of XML device description file.
		/// </summary>
        public virtual  Integer DeviceManifestSchemaMinorVersion { get; set; }

		/// <summary>
		///Returns the primary device manifest URL for the device manifest that is selected via DeviceManifestEntrySelector. See GenICam GenApi Standard Addendum available on www.genicam.org for additional details.
		/// </summary>
        public virtual  StringNode DeviceManifestPrimaryURL { get; set; }

		/// <summary>
		///Returns the secondary device manifest URL for the device manifest that is selected via DeviceManifestEntrySelector. See GenICam GenApi Standard Addendum available on www.genicam.org for additional details.
		/// </summary>
        public virtual  StringNode DeviceManifestSecondaryURL { get; set; }

		/// <summary>
		///Returns the sub-minor version number of the device Transport Layer.
		/// </summary>
        public virtual  Integer DeviceTLVersionSubMinor { get; set; }

		/// <summary>
		///Returns the index of the presently selected device connection.
		/// </summary>
        public virtual  Integer DeviceConnectionSelector { get; set; }
    }
}
