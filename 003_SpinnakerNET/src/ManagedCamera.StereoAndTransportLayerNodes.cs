/*
 * Declares one part of the partial ManagedCamera class: a long run of public virtual
 * auto-properties, each holding one GenApi node object of a fixed kind (Integer, Float,
 * Enumeration, BoolNode, Command, Register or StringNode). The properties carry no logic. Each
 * getter returns the reference last stored through its setter, and no property reads or writes
 * another, so they share no state and need no call order among themselves. Being virtual, any of
 * them can be overridden in a subclass, for example to supply a different node in a test. The node
 * kind of each property fixes how callers use it: value nodes are read or written, and Command
 * nodes are executed.
 */
namespace SpinnakerNET
{
    public partial class ManagedCamera : ManagedCameraBase, IManagedCamera
    {
        /// <summary>
        /// Opens the stereo chunk group. Width, height, both penalties and the uniqueness ratio are
        /// Integer nodes, while the Z bounds below are Float nodes, so callers read them through
        /// different value types. Changing a property's node kind changes its public signature and
        /// breaks callers compiled against it.
        /// </summary>
        public virtual GenApi.Integer ChunkStereoWidth
        {
            get;
            set;
        }

        public virtual GenApi.Integer ChunkStereoHeight
        {
            get;
            set;
        }

        /// <summary>
        /// The two Z bounds are stored as separate node references, and this code never compares or
        /// orders their values.
        /// </summary>
        public virtual GenApi.Float ChunkMinZ
        {
            get;
            set;
        }

        public virtual GenApi.Float ChunkMaxZ
        {
            get;
            set;
        }

        public virtual GenApi.Integer ChunkSmallPenalty
        {
            get;
            set;
        }

        public virtual GenApi.Integer ChunkLargePenalty
        {
            get;
            set;
        }

        public virtual GenApi.Integer ChunkUniquenessRatio
        {
            get;
            set;
        }

        /// <summary>
        /// DeviceTapGeometry is an Enumeration node, while DeviceTapGeometryAddress further down is
        /// a separate Integer property. Each auto-property has its own backing storage, so
        /// assigning one leaves the other untouched.
        /// </summary>
        public virtual GenApi.Enumeration DeviceTapGeometry
        {
            get;
            set;
        }

        /// <summary>
        /// Start of the transport-layer nodes with the Gev prefix, which mix Enumeration, Integer
        /// and BoolNode kinds. Even status-like entries such as GevIPConfigurationStatus have a
        /// public setter. That setter only replaces the stored node reference; it writes no value
        /// to the device.
        /// </summary>
        public virtual GenApi.Enumeration GevCurrentPhysicalLinkConfiguration
        {
            get;
            set;
        }

        public virtual GenApi.Integer GevActiveLinkCount
        {
            get;
            set;
        }

        public virtual GenApi.BoolNode GevPAUSEFrameTransmission
        {
            get;
            set;
        }

        public virtual GenApi.Enumeration GevIPConfigurationStatus
        {
            get;
            set;
        }

        public virtual GenApi.Integer GevDiscoveryAckDelay
        {
            get;
            set;
        }

        /// <summary>
        /// The key, socket and IP address of the primary application are all Integer nodes, so the
        /// address comes back as a number rather than as dotted text, and nothing here formats it.
        /// </summary>
        public virtual GenApi.Integer GevPrimaryApplicationSwitchoverKey
        {
            get;
            set;
        }

        public virtual GenApi.Enumeration GevGVSPExtendedIDMode
        {
            get;
            set;
        }

        public virtual GenApi.Integer GevPrimaryApplicationSocket
        {
            get;
            set;
        }

        public virtual GenApi.Integer GevPrimaryApplicationIPAddress
        {
            get;
            set;
        }

        /// <summary>
        /// Two BoolNode flags with the GevSCCFG prefix, followed by zone settings.
        /// GevSCZoneDirectionAll is an Integer node rather than a BoolNode, so it carries a numeric
        /// value instead of a single on/off state.
        /// </summary>
        public virtual GenApi.BoolNode GevSCCFGPacketResendDestination
        {
            get;
            set;
        }

        public virtual GenApi.BoolNode GevSCCFGAllInTransmission
        {
            get;
            set;
        }

        public virtual GenApi.Integer GevSCZoneCount
        {
            get;
            set;
        }

        public virtual GenApi.Integer GevSCZoneDirectionAll
        {
            get;
            set;
        }

        public virtual GenApi.BoolNode GevSCZoneConfigurationLock
        {
            get;
            set;
        }

        /// <summary>
        /// These two counters start with a lowercase letter, unlike their neighbours. C# names are
        /// case-sensitive, so callers must use this exact spelling.
        /// </summary>
        public virtual GenApi.Integer aPAUSEMACCtrlFramesTransmitted
        {
            get;
            set;
        }

        public virtual GenApi.Integer aPAUSEMACCtrlFramesReceived
        {
            get;
            set;
        }

        /// <summary>
        /// ClConfiguration and ClTimeSlotsCount are both Enumeration nodes, so even the count is
        /// chosen from named entries rather than written as a free integer.
        /// </summary>
        public virtual GenApi.Enumeration ClConfiguration
        {
            get;
            set;
        }

        public virtual GenApi.Enumeration ClTimeSlotsCount
        {
            get;
            set;
        }

        /// <summary>
        /// Status, preferred and current link configuration are three separate Enumeration
        /// properties, and reading one does not consult the others.
        /// </summary>
        public virtual GenApi.Enumeration CxpLinkConfigurationStatus
        {
            get;
            set;
        }

        public virtual GenApi.Enumeration CxpLinkConfigurationPreferred
        {
            get;
            set;
        }

        public virtual GenApi.Enumeration CxpLinkConfiguration
        {
            get;
            set;
        }

        /// <summary>
        /// CxpConnectionSelector is an Integer node stored apart from the test mode and the two
        /// counters after it. Nothing in this code links a selector value to which counter values
        /// are returned.
        /// </summary>
        public virtual GenApi.Integer CxpConnectionSelector
        {
            get;
            set;
        }

        public virtual GenApi.Enumeration CxpConnectionTestMode
        {
            get;
            set;
        }

        public virtual GenApi.Integer CxpConnectionTestErrorCount
        {
            get;
            set;
        }

        public virtual GenApi.Integer CxpConnectionTestPacketCount
        {
            get;
            set;
        }

        /// <summary>
        /// These are the first Command-typed properties in the file: a Command is triggered rather
        /// than read or written. The three PoCxp commands sit beside CxpPoCxpStatus, an Enumeration
        /// that callers read separately.
        /// </summary>
        public virtual GenApi.Command CxpPoCxpAuto
        {
            get;
            set;
        }

        public virtual GenApi.Command CxpPoCxpTurnOff
        {
            get;
            set;
        }

        public virtual GenApi.Command CxpPoCxpTripReset
        {
            get;
            set;
        }

        public virtual GenApi.Enumeration CxpPoCxpStatus
        {
            get;
            set;
        }

        /// <summary>
        /// In the inference chunk group, frame id and result are Integer nodes and confidence is a
        /// Float node.
        /// </summary>
        public virtual GenApi.Integer ChunkInferenceFrameId
        {
            get;
            set;
        }

        public virtual GenApi.Integer ChunkInferenceResult
        {
            get;
            set;
        }

        public virtual GenApi.Float ChunkInferenceConfidence
        {
            get;
            set;
        }

        /// <summary>
        /// This is the only Register-typed property here, so it exposes a raw block of bytes
        /// instead of a single scalar value, and nothing here splits that block into fields.
        /// </summary>
        public virtual GenApi.Register ChunkInferenceBoundingBoxResult
        {
            get;
            set;
        }

        public virtual GenApi.Integer Standard
        {
            get;
            set;
        }

        public virtual GenApi.Integer Revision
        {
            get;
            set;
        }

        /// <summary>
        /// The manifest and schema entries are all Integer nodes, including XmlUrlAddress, which
        /// holds a numeric value and not a URL string.
        /// </summary>
        public virtual GenApi.Integer XmlManifestSize
        {
            get;
            set;
        }

        public virtual GenApi.Integer XmlManifestSelector
        {
            get;
            set;
        }

        public virtual GenApi.Integer XmlVersion
        {
            get;
            set;
        }

        public virtual GenApi.Integer XmlSchemeVersion
        {
            get;
            set;
        }

        public virtual GenApi.Integer XmlUrlAddress
        {
            get;
            set;
        }

        public virtual GenApi.Integer Iidc2Address
        {
            get;
            set;
        }

        public virtual GenApi.Integer ConnectionReset
        {
            get;
            set;
        }

        /// <summary>
        /// DeviceConnectionID and MasterHostConnectionID are separate Integer nodes, and the two
        /// packet size limits after them are likewise independent of each other.
        /// </summary>
        public virtual GenApi.Integer DeviceConnectionID
        {
            get;
            set;
        }

        public virtual GenApi.Integer MasterHostConnectionID
        {
            get;
            set;
        }

        public virtual GenApi.Integer ControlPacketSizeMax
        {
            get;
            set;
        }

        public virtual GenApi.Integer StreamPacketSizeMax
        {
            get;
            set;
        }

        public virtual GenApi.Enumeration ConnectionConfig
        {
            get;
            set;
        }

        public virtual GenApi.Enumeration ConnectionConfigDefault
        {
            get;
            set;
        }

        /// <summary>
        /// TestMode is an Enumeration. TestErrorCountSelector, TestErrorCount and the transmit and
        /// receive packet counts are four separate Integer properties with no link between them in
        /// this code.
        /// </summary>
        public virtual GenApi.Enumeration TestMode
        {
            get;
            set;
        }

        public virtual GenApi.Integer TestErrorCountSelector
        {
            get;
            set;
        }

        public virtual GenApi.Integer TestErrorCount
        {
            get;
            set;
        }

        public virtual GenApi.Integer TestPacketCountTx
        {
            get;
            set;
        }

        public virtual GenApi.Integer TestPacketCountRx
        {
            get;
            set;
        }

        public virtual GenApi.Enumeration ElectricalCompliancyTest
        {
            get;
            set;
        }

        /// <summary>
        /// This run of Integer properties all have names ending in Address. Each is an independent
        /// node reference, distinct from any like-named feature such as DeviceTapGeometry, so
        /// reading one never yields the other's value.
        /// </summary>
        public virtual GenApi.Integer WidthAddress
        {
            get;
            set;
        }

        public virtual GenApi.Integer HeightAddress
        {
            get;
            set;
        }

        public virtual GenApi.Integer AcquisitionModeAddress
        {
            get;
            set;
        }

        public virtual GenApi.Integer AcquisitionStartAddress
        {
            get;
            set;
        }

        public virtual GenApi.Integer AcquisitionStopAddress
        {
            get;
            set;
        }

        public virtual GenApi.Integer PixelFormatAddress
        {
            get;
            set;
        }

        public virtual GenApi.Integer DeviceTapGeometryAddress
        {
            get;
            set;
        }

        public virtual GenApi.Integer Image1StreamIDAddress
        {
            get;
            set;
        }

        public virtual GenApi.Integer Image2StreamIDAddress
        {
            get;
            set;
        }

        public virtual GenApi.Integer HsUpconnection
        {
            get;
            set;
        }

        public virtual GenApi.Integer BuiltInTest
        {
            get;
            set;
        }

        /// <summary>
        /// Both temperatures are Float nodes, so readings are fractional values rather than whole
        /// numbers.
        /// </summary>
        public virtual GenApi.Float FPGATemperature
        {
            get;
            set;
        }

        public virtual GenApi.Float SensorTemperature
        {
            get;
            set;
        }

        /// <summary>
        /// TestImageSelector is an Enumeration, while TestImageVideoLevel is an Integer node set on
        /// its own.
        /// </summary>
        public virtual GenApi.Enumeration TestImageSelector
        {
            get;
            set;
        }

        public virtual GenApi.Integer TestImageVideoLevel
        {
            get;
            set;
        }

        public virtual GenApi.Integer Image1StreamID
        {
            get;
            set;
        }

        public virtual GenApi.Integer Image2StreamID
        {
            get;
            set;
        }

        /// <summary>
        /// The overlay switches are BoolNode properties. FrameCounterReset below is a Command, so
        /// it is executed rather than set to true.
        /// </summary>
        public virtual GenApi.BoolNode CrosshairOverlay
        {
            get;
            set;
        }

        public virtual GenApi.BoolNode FrameCounterOverlay
        {
            get;
            set;
        }

        public virtual GenApi.Command FrameCounterReset
        {
            get;
            set;
        }

        public virtual GenApi.Float AcquisitionFramePeriod
        {
            get;
            set;
        }

        public virtual GenApi.Command AcquisitionMaxFrameRate
        {
            get;
            set;
        }

        public virtual GenApi.Integer TriggerDeglitch
        {
            get;
            set;
        }

        public virtual GenApi.Integer InterfaceUtilization
        {
            get;
            set;
        }

        /// <summary>
        /// In the strobe group, mode and active state are Enumerations, while duration and delay
        /// are Floats, so the two timing values accept fractional amounts.
        /// </summary>
        public virtual GenApi.Enumeration FlashStrobeMode
        {
            get;
            set;
        }

        public virtual GenApi.Float FlashStrobeDuration
        {
            get;
            set;
        }

        public virtual GenApi.Float FlashStrobeDelay
        {
            get;
            set;
        }

        public virtual GenApi.Enumeration FlashStrobeActiveState
        {
            get;
            set;
        }

        public virtual GenApi.Enumeration GainMode
        {
            get;
            set;
        }

        /// <summary>
        /// The white balance region uses four Integer properties that are set independently, and
        /// nothing here checks that offset plus size stays inside the image. WhiteBalanceCalibrate
        /// is a Command, and progress is read through the Integer WhiteBalanceStatusProgress beside
        /// the Enumeration WhiteBalanceStatus.
        /// </summary>
        public virtual GenApi.Integer WhiteBalanceWidth
        {
            get;
            set;
        }

        public virtual GenApi.Integer WhiteBalanceHeight
        {
            get;
            set;
        }

        public virtual GenApi.Integer WhiteBalanceOffsetX
        {
            get;
            set;
        }

        public virtual GenApi.Integer WhiteBalanceOffsetY
        {
            get;
            set;
        }

        public virtual GenApi.Command WhiteBalanceCalibrate
        {
            get;
            set;
        }

        public virtual GenApi.Enumeration WhiteBalanceStatus
        {
            get;
            set;
        }

        public virtual GenApi.Integer WhiteBalanceStatusProgress
        {
            get;
            set;
        }

        public virtual GenApi.BoolNode SensitivityMatching
        {
            get;
            set;
        }

        public virtual GenApi.Enumeration SensorBitDepth
        {
            get;
            set;
        }

        /// <summary>
        /// Among the fan settings, FanEnabled is a BoolNode, FanPercentage and FanSpeed are Integer
        /// nodes, and FanType is an Enumeration.
        /// </summary>
        public virtual GenApi.BoolNode FanEnabled
        {
            get;
            set;
        }

        public virtual GenApi.Integer FanPercentage
        {
            get;
            set;
        }

        public virtual GenApi.Integer FanSpeed
        {
            get;
            set;
        }

        public virtual GenApi.Enumeration FanType
        {
            get;
            set;
        }

        /// <summary>
        /// UserMode is one of the two StringNode properties in the file, the other being
        /// DeviceData, and it is followed by the UserModeUpdate Command.
        /// </summary>
        public virtual GenApi.StringNode UserMode
        {
            get;
            set;
        }

        public virtual GenApi.Command UserModeUpdate
        {
            get;
            set;
        }

        /// <summary>
        /// AdvancedParameterSelector and AdvancedParameter are separate Integer properties, and
        /// AdvancedParameterSave is a Command. These properties impose no order between setting
        /// values and saving.
        /// </summary>
        public virtual GenApi.Integer AdvancedParameterSelector
        {
            get;
            set;
        }

        public virtual GenApi.Integer AdvancedParameter
        {
            get;
            set;
        }

        public virtual GenApi.Command AdvancedParameterSave
        {
            get;
            set;
        }

        public virtual GenApi.Integer ConfigurationInfo
        {
            get;
            set;
        }

        public virtual GenApi.Integer ConfigurationFactoryInfo
        {
            get;
            set;
        }

        /// <summary>
        /// The sensor register group has ten properties: a read/write mode Enumeration, a selector
        /// and list size, Integer nodes for address, size and data, and four Commands for read,
        /// write, remove and remove-all. These properties do not enforce any order in which
        /// address, size and data are filled before a command runs.
        /// </summary>
        public virtual GenApi.Enumeration SensorRegisterReadWriteMode
        {
            get;
            set;
        }

        public virtual GenApi.Integer SensorRegisterNonVolatileReadSelector
        {
            get;
            set;
        }

        public virtual GenApi.Integer SensorRegisterNonVolatileListSize
        {
            get;
            set;
        }

        public virtual GenApi.Integer SensorRegisterAddress
        {
            get;
            set;
        }

        public virtual GenApi.Integer SensorRegisterSize
        {
            get;
            set;
        }

        public virtual GenApi.Integer SensorRegisterData
        {
            get;
            set;
        }

        public virtual GenApi.Command SensorRegisterRead
        {
            get;
            set;
        }

        public virtual GenApi.Command SensorRegisterWrite
        {
            get;
            set;
        }

        public virtual GenApi.Command SensorRegisterRemove
        {
            get;
            set;
        }

        public virtual GenApi.Command SensorRegisterRemoveAll
        {
            get;
            set;
        }

        /// <summary>
        /// The FPGA register group has the same address, size, data, read and write shape as the
        /// sensor register group. It has only five members, with no mode, list or remove commands,
        /// so code written for one group does not carry over unchanged.
        /// </summary>
        public virtual GenApi.Integer FPGA_RegisterAddress
        {
            get;
            set;
        }

        public virtual GenApi.Integer FPGA_RegisterSize
        {
            get;
            set;
        }

        public virtual GenApi.Integer FPGA_RegisterData
        {
            get;
            set;
        }

        public virtual GenApi.Command FPGA_RegisterRead
        {
            get;
            set;
        }

        public virtual GenApi.Command FPGA_RegisterWrite
        {
            get;
            set;
        }

        /// <summary>
        /// UserSetLock is a BoolNode. DefectPixelSaveAsFactoryDefault below is a Command kept apart
        /// from the defect pixel group further down.
        /// </summary>
        public virtual GenApi.BoolNode UserSetLock
        {
            get;
            set;
        }

        public virtual GenApi.Command DefectPixelSaveAsFactoryDefault
        {
            get;
            set;
        }

        /// <summary>
        /// In the device data group, DeviceData is a StringNode, DeviceDataIndex is an Integer,
        /// DeviceDataRW_Select and DeviceDataStatus are Enumerations, and DeviceDataRestart and
        /// DeviceDataFinalWrite are Commands.
        /// </summary>
        public virtual GenApi.StringNode DeviceData
        {
            get;
            set;
        }

        public virtual GenApi.Integer DeviceDataIndex
        {
            get;
            set;
        }

        public virtual GenApi.Command DeviceDataRestart
        {
            get;
            set;
        }

        public virtual GenApi.Enumeration DeviceDataRW_Select
        {
            get;
            set;
        }

        public virtual GenApi.Command DeviceDataFinalWrite
        {
            get;
            set;
        }

        public virtual GenApi.Enumeration DeviceDataStatus
        {
            get;
            set;
        }

        /// <summary>
        /// The defect pixel group begins with a BoolNode enable switch and an Enumeration test
        /// mode, then Integer nodes for the maximum count, the total and the selected index.
        /// </summary>
        public virtual GenApi.BoolNode DefectPixelCorrectionEnable
        {
            get;
            set;
        }

        public virtual GenApi.Enumeration DefectPixelTestMode
        {
            get;
            set;
        }

        public virtual GenApi.Integer MaxNumberOfDefects
        {
            get;
            set;
        }

        public virtual GenApi.Integer DefectPixelTotal
        {
            get;
            set;
        }

        public virtual GenApi.Integer DefectPixelSelect
        {
            get;
            set;
        }

        /// <summary>
        /// Coordinates are split into read and write pairs held in four separate Integer
        /// properties, so assigning DefectPixelWriteX never changes the node reference stored in
        /// DefectPixelReadX.
        /// </summary>
        public virtual GenApi.Integer DefectPixelReadX
        {
            get;
            set;
        }

        public virtual GenApi.Integer DefectPixelReadY
        {
            get;
            set;
        }

        public virtual GenApi.Integer DefectPixelWriteX
        {
            get;
            set;
        }

        public virtual GenApi.Integer DefectPixelWriteY
        {
            get;
            set;
        }

        /// <summary>
        /// Add, Remove and ClearAll are Command nodes, and DefectPixelStatus is an Enumeration read
        /// on its own.
        /// </summary>
        public virtual GenApi.Command DefectPixelAdd
        {
            get;
            set;
        }

        public virtual GenApi.Command DefectPixelRemove
        {
            get;
            set;
        }

        public virtual GenApi.Command DefectPixelClearAll
        {
            get;
            set;
        }

        public virtual GenApi.Enumeration DefectPixelStatus
        {
            get;
            set;
        }

        /// <summary>
        /// DefectPixelSave ends this part of the class as another Command. Like every property here
        /// it is virtual, so a subclass can override it to return a different node.
        /// </summary>
        public virtual GenApi.Command DefectPixelSave
        {
            get;
            set;
        }
    }
}
