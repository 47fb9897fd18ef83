/*
 * Exposes a long run of camera feature nodes as virtual properties of ManagedCamera, each typed by
 * its GenApi node kind: Enumeration, StringNode, Integer, Float, Command or BoolNode. Every getter
 * returns the underscore-prefixed field of the same name, and every setter overwrites that field,
 * with no validation, locking or device access in between. Reading or changing an actual camera
 * setting therefore goes through the node object a getter hands back, not through the property
 * itself. The accessors share no state with one another, so no call order among them is required.
 * Because all of them are virtual, a derived type can redirect any one.
 */
using SpinnakerNET;
using SpinnakerNET.GenApi;

namespace SpinnakerNET
{
    public partial class ManagedCamera : ManagedCameraBase, IManagedCamera
    {
        /// <summary>
        /// A selector-named Enumeration with no link in these accessors to PowerSupplyCurrent or
        /// PowerSupplyVoltage, which sit in their own fields, so nothing here keeps them in step.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Enumeration DevicePowerSupplySelector
        {
            get
            {
                // Hands back the field as it stands, so a get before any set yields the field's
                // initial value; the getter reads no device state and cannot fail on its own.
                return _DevicePowerSupplySelector;
            }

            set
            {
                // No check is made on value, so whatever is assigned, null included, is exactly
                // what the next get returns; for example, assigning node a and then node b leaves
                // b as the result of every later read until another set.
                _DevicePowerSupplySelector = value;
            }
        }
        /// <summary>
        /// StringNode holder: the text itself is read through the returned node, so this property
        /// costs only a field load.
        /// </summary>
        public virtual SpinnakerNET.GenApi.StringNode SensorDescription
        {
            get
            {
                return _SensorDescription;
            }

            set
            {
                _SensorDescription = value;
            }
        }
        /// <summary>
        /// Stored apart from SensorDescription and DeviceID even though all three are StringNode;
        /// replacing one reference leaves the others untouched.
        /// </summary>
        public virtual SpinnakerNET.GenApi.StringNode DeviceModelName
        {
            get
            {
                return _DeviceModelName;
            }

            set
            {
                _DeviceModelName = value;
            }
        }
        /// <summary>
        /// Integer node; this class holds no numeric value for it, only the node in its field, and
        /// replacing it does not touch DeviceGenCPVersionMinor.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Integer DeviceTLVersionMajor
        {
            get
            {
                return _DeviceTLVersionMajor;
            }

            set
            {
                _DeviceTLVersionMajor = value;
            }
        }
        /// <summary>
        /// Enumeration held on its own; the accessors record no current entry, so which entry is
        /// selected is known only by asking the returned node.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Enumeration DeviceTemperatureSelector
        {
            get
            {
                return _DeviceTemperatureSelector;
            }

            set
            {
                _DeviceTemperatureSelector = value;
            }
        }
        /// <summary>
        /// Integer node returned without any scaling or unit conversion applied by this property.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Integer TimestampIncrement
        {
            get
            {
                return _TimestampIncrement;
            }

            set
            {
                _TimestampIncrement = value;
            }
        }
        /// <summary>
        /// Typed as an Integer node despite the word Enumeration in its name, so callers get
        /// integer node access, not entry access.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Integer EnumerationCount
        {
            get
            {
                return _EnumerationCount;
            }

            set
            {
                _EnumerationCount = value;
            }
        }
        /// <summary>
        /// Float node; a get samples nothing, so successive reads of the property return the same
        /// stored field until a set changes it.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Float PowerSupplyCurrent
        {
            get
            {
                return _PowerSupplyCurrent;
            }

            set
            {
                _PowerSupplyCurrent = value;
            }
        }
        /// <summary>
        /// StringNode; comparing this across cameras means reading the text from each returned
        /// node, since the property yields only the node.
        /// </summary>
        public virtual SpinnakerNET.GenApi.StringNode DeviceID
        {
            get
            {
                return _DeviceID;
            }

            set
            {
                _DeviceID = value;
            }
        }
        /// <summary>
        /// DeviceUptime's getter refreshes nothing; it is a plain field read, and any current count
        /// has to come from the node object it returns.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Integer DeviceUptime
        {
            get
            {
                return _DeviceUptime;
            }

            set
            {
                _DeviceUptime = value;
            }
        }
        /// <summary>
        /// Integer node kept independently of DeviceMaxThroughput and
        /// ControlPacketsReservedBandwidth; no relation among the three is checked in these
        /// accessors.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Integer DeviceLinkCurrentThroughput
        {
            get
            {
                return _DeviceLinkCurrentThroughput;
            }

            set
            {
                _DeviceLinkCurrentThroughput = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Integer DeviceMaxThroughput
        {
            get
            {
                return _DeviceMaxThroughput;
            }

            set
            {
                _DeviceMaxThroughput = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Integer ControlPacketsReservedBandwidth
        {
            get
            {
                return _ControlPacketsReservedBandwidth;
            }

            set
            {
                _ControlPacketsReservedBandwidth = value;
            }
        }
        /// <summary>
        /// Command node: reading the property does not run the command, and assigning it only swaps
        /// the stored node; the action takes place when the returned node is executed.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Command FactoryReset
        {
            get
            {
                return _FactoryReset;
            }

            set
            {
                _FactoryReset = value;
            }
        }
        /// <summary>
        /// Enumeration returned as stored; any entry lookup on it is done by the caller through the
        /// node.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Enumeration DeviceSensorChroma
        {
            get
            {
                return _DeviceSensorChroma;
            }

            set
            {
                _DeviceSensorChroma = value;
            }
        }
        /// <summary>
        /// Float node with its own field; PowerSupplyVoltage and PowerSupplyCurrent do not share
        /// storage.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Float PowerSupplyVoltage
        {
            get
            {
                return _PowerSupplyVoltage;
            }

            set
            {
                _PowerSupplyVoltage = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Enumeration DeviceIndicatorMode
        {
            get
            {
                return _DeviceIndicatorMode;
            }

            set
            {
                _DeviceIndicatorMode = value;
            }
        }
        /// <summary>
        /// Float node; the setter checks no range on a reserve value, so any limits apply when a
        /// value is written through the node.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Float DeviceLinkBandwidthReserve
        {
            get
            {
                return _DeviceLinkBandwidthReserve;
            }

            set
            {
                _DeviceLinkBandwidthReserve = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Integer DeviceGenCPVersionMinor
        {
            get
            {
                return _DeviceGenCPVersionMinor;
            }

            set
            {
                _DeviceGenCPVersionMinor = value;
            }
        }
        /// <summary>
        /// LineMode, like the other Line* members, is an independent field; nothing in these
        /// accessors reacts when LineSelector's node is replaced, so a caller holding an earlier
        /// LineMode reference keeps using it.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Enumeration LineMode
        {
            get
            {
                return _LineMode;
            }

            set
            {
                _LineMode = value;
            }
        }
        /// <summary>
        /// BoolNode holder; the boolean itself is read or written on the returned node, not on this
        /// property.
        /// </summary>
        public virtual SpinnakerNET.GenApi.BoolNode UserOutputValue
        {
            get
            {
                return _UserOutputValue;
            }

            set
            {
                _UserOutputValue = value;
            }
        }
        /// <summary>
        /// A selector-named Enumeration stored separately from ExternalVoltageValue and
        /// ExternalVoltageEnable; the accessors impose no order for setting them.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Enumeration ExternalVoltageSelector
        {
            get
            {
                return _ExternalVoltageSelector;
            }

            set
            {
                _ExternalVoltageSelector = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Float ExternalVoltageValue
        {
            get
            {
                return _ExternalVoltageValue;
            }

            set
            {
                _ExternalVoltageValue = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Enumeration LineFormat
        {
            get
            {
                return _LineFormat;
            }

            set
            {
                _LineFormat = value;
            }
        }
        /// <summary>
        /// An Enumeration with no tie to the Line* fields despite sitting among them; its accessors
        /// touch only its own field.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Enumeration ExposureActiveMode
        {
            get
            {
                return _ExposureActiveMode;
            }

            set
            {
                _ExposureActiveMode = value;
            }
        }
        /// <summary>
        /// BoolNode whose getter and setter, like every accessor here, are a single field read or
        /// write; overriding this virtual property in a derived class bypasses the field entirely.
        /// </summary>
        public virtual SpinnakerNET.GenApi.BoolNode LineInverter
        {
            get
            {
                return _LineInverter;
            }

            set
            {
                _LineInverter = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Float LineFilterWidth
        {
            get
            {
                return _LineFilterWidth;
            }

            set
            {
                _LineFilterWidth = value;
            }
        }
        /// <summary>
        /// BoolNode named V3_3Enable; the accessors treat it exactly like the other BoolNode
        /// properties and attach no extra behaviour.
        /// </summary>
        public virtual SpinnakerNET.GenApi.BoolNode V3_3Enable
        {
            get
            {
                return _V3_3Enable;
            }

            set
            {
                _V3_3Enable = value;
            }
        }
        public virtual SpinnakerNET.GenApi.BoolNode ExternalVoltageEnable
        {
            get
            {
                return _ExternalVoltageEnable;
            }

            set
            {
                _ExternalVoltageEnable = value;
            }
        }
        /// <summary>
        /// LineSource's setter swaps only the stored reference; it re-reads and re-applies nothing
        /// on the camera.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Enumeration LineSource
        {
            get
            {
                return _LineSource;
            }

            set
            {
                _LineSource = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Enumeration LineInputFilterSelector
        {
            get
            {
                return _LineInputFilterSelector;
            }

            set
            {
                _LineInputFilterSelector = value;
            }
        }
        /// <summary>
        /// Integer node stored apart from the UserOutputValue BoolNode; these accessors do not
        /// relate the two, so nothing here keeps them in step.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Integer UserOutputValueAll
        {
            get
            {
                return _UserOutputValueAll;
            }

            set
            {
                _UserOutputValueAll = value;
            }
        }
        /// <summary>
        /// BoolNode; the getter is a field load, so polling this property in a loop returns the
        /// stored field's value each time unless a set intervenes.
        /// </summary>
        public virtual SpinnakerNET.GenApi.BoolNode LineStatus
        {
            get
            {
                return _LineStatus;
            }

            set
            {
                _LineStatus = value;
            }
        }
        /// <summary>
        /// LineSelector's Enumeration is held in its own field; replacing it leaves LineMode,
        /// LineSource, LineInverter and the other Line* fields as they were.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Enumeration LineSelector
        {
            get
            {
                return _LineSelector;
            }

            set
            {
                _LineSelector = value;
            }
        }
        /// <summary>
        /// Enumeration stored independently of UserOutputValue and UserOutputValueAll; neither of
        /// those getters reads it.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Enumeration UserOutputSelector
        {
            get
            {
                return _UserOutputSelector;
            }

            set
            {
                _UserOutputSelector = value;
            }
        }
        /// <summary>
        /// The Event* Integer nodes from here on each sit in their own field, and none of their
        /// accessors consults EventSelector or EventNotification.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Integer EventTest
        {
            get
            {
                return _EventTest;
            }

            set
            {
                _EventTest = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Integer EventTestTimestamp
        {
            get
            {
                return _EventTestTimestamp;
            }

            set
            {
                _EventTestTimestamp = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Integer EventExposureEnd
        {
            get
            {
                return _EventExposureEnd;
            }

            set
            {
                _EventExposureEnd = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Integer EventExposureEndTimestamp
        {
            get
            {
                return _EventExposureEndTimestamp;
            }

            set
            {
                _EventExposureEndTimestamp = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Integer EventExposureEndFrameID
        {
            get
            {
                return _EventExposureEndFrameID;
            }

            set
            {
                _EventExposureEndFrameID = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Integer EventError
        {
            get
            {
                return _EventError;
            }

            set
            {
                _EventError = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Integer EventErrorTimestamp
        {
            get
            {
                return _EventErrorTimestamp;
            }

            set
            {
                _EventErrorTimestamp = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Integer EventErrorFrameID
        {
            get
            {
                return _EventErrorFrameID;
            }

            set
            {
                _EventErrorFrameID = value;
            }
        }
        /// <summary>
        /// Integer node grouped by name with EventError, EventErrorTimestamp and EventErrorFrameID,
        /// but it shares no state with them.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Integer EventErrorCode
        {
            get
            {
                return _EventErrorCode;
            }

            set
            {
                _EventErrorCode = value;
            }
        }
        /// <summary>
        /// Enumeration; changing which node this property returns does not rebind any Event*
        /// property, since each getter reads only its own field.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Enumeration EventSelector
        {
            get
            {
                return _EventSelector;
            }

            set
            {
                _EventSelector = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Integer EventSerialPortReceive
        {
            get
            {
                return _EventSerialPortReceive;
            }

            set
            {
                _EventSerialPortReceive = value;
            }
        }
        /// <summary>
        /// StringNode stored apart from EventSerialDataLength; the accessors do not compare the
        /// string's length with that Integer node.
        /// </summary>
        public virtual SpinnakerNET.GenApi.StringNode EventSerialData
        {
            get
            {
                return _EventSerialData;
            }

            set
            {
                _EventSerialData = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Integer EventSerialDataLength
        {
            get
            {
                return _EventSerialDataLength;
            }

            set
            {
                _EventSerialDataLength = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Integer EventSerialPortReceiveTimestamp
        {
            get
            {
                return _EventSerialPortReceiveTimestamp;
            }

            set
            {
                _EventSerialPortReceiveTimestamp = value;
            }
        }
        /// <summary>
        /// BoolNode; the getter returns the stored node without clearing or resetting anything.
        /// </summary>
        public virtual SpinnakerNET.GenApi.BoolNode EventSerialReceiveOverflow
        {
            get
            {
                return _EventSerialReceiveOverflow;
            }

            set
            {
                _EventSerialReceiveOverflow = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Enumeration EventNotification
        {
            get
            {
                return _EventNotification;
            }

            set
            {
                _EventNotification = value;
            }
        }
        /// <summary>
        /// FileAccessOffset and FileAccessLength are Integer nodes with no bounds checked against
        /// FileSize here; each accessor touches only its own field.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Integer FileAccessOffset
        {
            get
            {
                return _FileAccessOffset;
            }

            set
            {
                _FileAccessOffset = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Integer FileAccessLength
        {
            get
            {
                return _FileAccessLength;
            }

            set
            {
                _FileAccessLength = value;
            }
        }
        /// <summary>
        /// Enumeration returned as stored; reading it does not wait on or poll any operation.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Enumeration FileOperationStatus
        {
            get
            {
                return _FileOperationStatus;
            }

            set
            {
                _FileOperationStatus = value;
            }
        }
        /// <summary>
        /// Command node; getting it does not start a file operation, and these accessors enforce no
        /// order between it and FileSelector, FileOperationSelector, FileOpenMode or the access
        /// offset and length.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Command FileOperationExecute
        {
            get
            {
                return _FileOperationExecute;
            }

            set
            {
                _FileOperationExecute = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Enumeration FileOpenMode
        {
            get
            {
                return _FileOpenMode;
            }

            set
            {
                _FileOpenMode = value;
            }
        }
        /// <summary>
        /// Integer node returned as stored; the getter does not fetch a fresh result.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Integer FileOperationResult
        {
            get
            {
                return _FileOperationResult;
            }

            set
            {
                _FileOperationResult = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Enumeration FileOperationSelector
        {
            get
            {
                return _FileOperationSelector;
            }

            set
            {
                _FileOperationSelector = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Enumeration FileSelector
        {
            get
            {
                return _FileSelector;
            }

            set
            {
                _FileSelector = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Integer FileSize
        {
            get
            {
                return _FileSize;
            }

            set
            {
                _FileSize = value;
            }
        }
        /// <summary>
        /// From here the Bsi* and Ffc* members are independent fields, and no accessor reads
        /// another, so BsiFlatFieldCorrectionEnable and FfcEnable are not kept in step here.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Enumeration BsiFlatFieldCorrectionGainSelector
        {
            get
            {
                return _BsiFlatFieldCorrectionGainSelector;
            }

            set
            {
                _BsiFlatFieldCorrectionGainSelector = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Enumeration BsiFlatFieldCorrectionAuto
        {
            get
            {
                return _BsiFlatFieldCorrectionAuto;
            }

            set
            {
                _BsiFlatFieldCorrectionAuto = value;
            }
        }
        /// <summary>
        /// Float node; the setter checks no damping range and only replaces the stored node.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Float BsiFlatFieldCorrectionAutoDamping
        {
            get
            {
                return _BsiFlatFieldCorrectionAutoDamping;
            }

            set
            {
                _BsiFlatFieldCorrectionAutoDamping = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Enumeration FfcMode
        {
            get
            {
                return _FfcMode;
            }

            set
            {
                _FfcMode = value;
            }
        }
        public virtual SpinnakerNET.GenApi.BoolNode BsiFlatFieldCorrectionEnable
        {
            get
            {
                return _BsiFlatFieldCorrectionEnable;
            }

            set
            {
                _BsiFlatFieldCorrectionEnable = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Float FfcUserGain
        {
            get
            {
                return _FfcUserGain;
            }

            set
            {
                _FfcUserGain = value;
            }
        }
        /// <summary>
        /// Integer node; no coordinate bound is checked here, and the accessor neither reads nor
        /// writes any table.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Integer FfcUserTableXCoordinate
        {
            get
            {
                return _FfcUserTableXCoordinate;
            }

            set
            {
                _FfcUserTableXCoordinate = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Integer FfcUserOffset
        {
            get
            {
                return _FfcUserOffset;
            }

            set
            {
                _FfcUserOffset = value;
            }
        }
        /// <summary>
        /// Command node; reading it triggers nothing, because it is a plain field load, like
        /// FfcUserTableReset below.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Command FfcUserTableSave
        {
            get
            {
                return _FfcUserTableSave;
            }

            set
            {
                _FfcUserTableSave = value;
            }
        }
        /// <summary>
        /// Command node, likewise inert on get and set; both accessors only move a reference.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Command FfcUserTableReset
        {
            get
            {
                return _FfcUserTableReset;
            }

            set
            {
                _FfcUserTableReset = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Float BsiFlatFieldCorrectionGain
        {
            get
            {
                return _BsiFlatFieldCorrectionGain;
            }

            set
            {
                _BsiFlatFieldCorrectionGain = value;
            }
        }
        public virtual SpinnakerNET.GenApi.BoolNode FfcEnable
        {
            get
            {
                return _FfcEnable;
            }

            set
            {
                _FfcEnable = value;
            }
        }
        /// <summary>
        /// A selector-named Enumeration kept apart from BinningHorizontal, BinningVertical and the
        /// binning mode Enumerations; replacing it does not rebind those properties.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Enumeration BinningSelector
        {
            get
            {
                return _BinningSelector;
            }

            set
            {
                _BinningSelector = value;
            }
        }
        /// <summary>
        /// PixelDynamicRangeMin and PixelDynamicRangeMax are separate Integer nodes, and these
        /// accessors apply no rule that the minimum stays at or below the maximum.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Integer PixelDynamicRangeMin
        {
            get
            {
                return _PixelDynamicRangeMin;
            }

            set
            {
                _PixelDynamicRangeMin = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Integer MaxDatarateThreshold
        {
            get
            {
                return _MaxDatarateThreshold;
            }

            set
            {
                _MaxDatarateThreshold = value;
            }
        }
        /// <summary>
        /// The MultiRoi* members each have their own field; MultiRoiSelector's node is not
        /// consulted when MultiRoiWidth, MultiRoiHeight or the offsets are read or replaced.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Integer MultiRoiWidth
        {
            get
            {
                return _MultiRoiWidth;
            }

            set
            {
                _MultiRoiWidth = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Integer PixelDynamicRangeMax
        {
            get
            {
                return _PixelDynamicRangeMax;
            }

            set
            {
                _PixelDynamicRangeMax = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Integer BinningHorizontal
        {
            get
            {
                return _BinningHorizontal;
            }

            set
            {
                _BinningHorizontal = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Enumeration TestPatternGeneratorSelector
        {
            get
            {
                return _TestPatternGeneratorSelector;
            }

            set
            {
                _TestPatternGeneratorSelector = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Enumeration MultiRoiSelector
        {
            get
            {
                return _MultiRoiSelector;
            }

            set
            {
                _MultiRoiSelector = value;
            }
        }
        /// <summary>
        /// ReverseX and ReverseY are separate BoolNode fields with independent accessors.
        /// </summary>
        public virtual SpinnakerNET.GenApi.BoolNode ReverseX
        {
            get
            {
                return _ReverseX;
            }

            set
            {
                _ReverseX = value;
            }
        }
        public virtual SpinnakerNET.GenApi.BoolNode ReverseY
        {
            get
            {
                return _ReverseY;
            }

            set
            {
                _ReverseY = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Enumeration TestPattern
        {
            get
            {
                return _TestPattern;
            }

            set
            {
                _TestPattern = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Integer MultiRoiOffsetY
        {
            get
            {
                return _MultiRoiOffsetY;
            }

            set
            {
                _MultiRoiOffsetY = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Integer MultiRoiOffsetX
        {
            get
            {
                return _MultiRoiOffsetX;
            }

            set
            {
                _MultiRoiOffsetX = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Enumeration PixelColorFilter
        {
            get
            {
                return _PixelColorFilter;
            }

            set
            {
                _PixelColorFilter = value;
            }
        }
        /// <summary>
        /// WidthMax and HeightMax are Integer nodes stored apart from SensorWidth and SensorHeight;
        /// no relation among the four is enforced here.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Integer WidthMax
        {
            get
            {
                return _WidthMax;
            }

            set
            {
                _WidthMax = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Integer MultiRoiWindows
        {
            get
            {
                return _MultiRoiWindows;
            }

            set
            {
                _MultiRoiWindows = value;
            }
        }
        /// <summary>
        /// Enumeration; setting this property swaps the node reference and does not by itself
        /// change any image format on the camera.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Enumeration PixelFormat
        {
            get
            {
                return _PixelFormat;
            }

            set
            {
                _PixelFormat = value;
            }
        }
        /// <summary>
        /// Integer node returned as stored; the property keeps no running count of its own.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Integer CompressedFrameDropCount
        {
            get
            {
                return _CompressedFrameDropCount;
            }

            set
            {
                _CompressedFrameDropCount = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Enumeration CompressionSaturationPriority
        {
            get
            {
                return _CompressionSaturationPriority;
            }

            set
            {
                _CompressionSaturationPriority = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Integer BinningVertical
        {
            get
            {
                return _BinningVertical;
            }

            set
            {
                _BinningVertical = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Integer MultiRoiHeight
        {
            get
            {
                return _MultiRoiHeight;
            }

            set
            {
                _MultiRoiHeight = value;
            }
        }
        /// <summary>
        /// Integer node distinct from the MultiRoiConfigurationInvalidReason Enumeration; the two
        /// are not kept consistent by these accessors.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Integer MultiRoiConfigurationInvalidReasonAll
        {
            get
            {
                return _MultiRoiConfigurationInvalidReasonAll;
            }

            set
            {
                _MultiRoiConfigurationInvalidReasonAll = value;
            }
        }
        /// <summary>
        /// MultiRoiFeatureEnable and MultiRoiEnable are two different BoolNode fields; setting
        /// either property leaves the other's node untouched.
        /// </summary>
        public virtual SpinnakerNET.GenApi.BoolNode MultiRoiFeatureEnable
        {
            get
            {
                return _MultiRoiFeatureEnable;
            }

            set
            {
                _MultiRoiFeatureEnable = value;
            }
        }
        public virtual SpinnakerNET.GenApi.BoolNode AdaptiveCompressionEnable
        {
            get
            {
                return _AdaptiveCompressionEnable;
            }

            set
            {
                _AdaptiveCompressionEnable = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Enumeration AdcBitDepth
        {
            get
            {
                return _AdcBitDepth;
            }

            set
            {
                _AdcBitDepth = value;
            }
        }
        /// <summary>
        /// ComponentActiveCount is not derived from ComponentEnable; both accessors return their
        /// own stored nodes.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Integer ComponentActiveCount
        {
            get
            {
                return _ComponentActiveCount;
            }

            set
            {
                _ComponentActiveCount = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Integer HeightMax
        {
            get
            {
                return _HeightMax;
            }

            set
            {
                _HeightMax = value;
            }
        }
        /// <summary>
        /// ComponentSelector's node is not consulted by ComponentEnable or ComponentDestination,
        /// whose getters read only their own fields.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Enumeration ComponentSelector
        {
            get
            {
                return _ComponentSelector;
            }

            set
            {
                _ComponentSelector = value;
            }
        }
        public virtual SpinnakerNET.GenApi.BoolNode MultiRoiEnable
        {
            get
            {
                return _MultiRoiEnable;
            }

            set
            {
                _MultiRoiEnable = value;
            }
        }
        /// <summary>
        /// DecimationHorizontal and DecimationVertical, like the binning pair, are independent
        /// Integer nodes with their own mode Enumerations, and nothing here links them.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Integer DecimationHorizontal
        {
            get
            {
                return _DecimationHorizontal;
            }

            set
            {
                _DecimationHorizontal = value;
            }
        }
        /// <summary>
        /// PixelSize is an Enumeration stored independently of PixelFormat and AdcBitDepth, and the
        /// accessors derive none of them from another.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Enumeration PixelSize
        {
            get
            {
                return _PixelSize;
            }

            set
            {
                _PixelSize = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Integer SensorHeight
        {
            get
            {
                return _SensorHeight;
            }

            set
            {
                _SensorHeight = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Enumeration DecimationSelector
        {
            get
            {
                return _DecimationSelector;
            }

            set
            {
                _DecimationSelector = value;
            }
        }
        /// <summary>
        /// BoolNode whose setter replaces only the reference; the property applies no side effect.
        /// </summary>
        public virtual SpinnakerNET.GenApi.BoolNode IspEnable
        {
            get
            {
                return _IspEnable;
            }

            set
            {
                _IspEnable = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Enumeration DecimationHorizontalMode
        {
            get
            {
                return _DecimationHorizontalMode;
            }

            set
            {
                _DecimationHorizontalMode = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Enumeration ImageCompressionMode
        {
            get
            {
                return _ImageCompressionMode;
            }

            set
            {
                _ImageCompressionMode = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Integer DecimationVertical
        {
            get
            {
                return _DecimationVertical;
            }

            set
            {
                _DecimationVertical = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Enumeration BinningHorizontalMode
        {
            get
            {
                return _BinningHorizontalMode;
            }

            set
            {
                _BinningHorizontalMode = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Enumeration MultiRoiConfigurationInvalidReason
        {
            get
            {
                return _MultiRoiConfigurationInvalidReason;
            }

            set
            {
                _MultiRoiConfigurationInvalidReason = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Enumeration ComponentDestination
        {
            get
            {
                return _ComponentDestination;
            }

            set
            {
                _ComponentDestination = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Integer SensorWidth
        {
            get
            {
                return _SensorWidth;
            }

            set
            {
                _SensorWidth = value;
            }
        }
        public virtual SpinnakerNET.GenApi.BoolNode ComponentEnable
        {
            get
            {
                return _ComponentEnable;
            }

            set
            {
                _ComponentEnable = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Enumeration DecimationVerticalMode
        {
            get
            {
                return _DecimationVerticalMode;
            }

            set
            {
                _DecimationVerticalMode = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Enumeration BinningVerticalMode
        {
            get
            {
                return _BinningVerticalMode;
            }

            set
            {
                _BinningVerticalMode = value;
            }
        }
        /// <summary>
        /// The LensShading* members are separate fields, and none is read when another is got or
        /// set, so reading LensShadingCorrectionCalibrationStatus does not depend on the Command
        /// properties here.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Integer LensShadingCorrectionVersion
        {
            get
            {
                return _LensShadingCorrectionVersion;
            }

            set
            {
                _LensShadingCorrectionVersion = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Integer LensShadingCorrectionStepSize
        {
            get
            {
                return _LensShadingCorrectionStepSize;
            }

            set
            {
                _LensShadingCorrectionStepSize = value;
            }
        }
        /// <summary>
        /// Command node; the getter hands it over without executing it, so executing it is left to
        /// the caller.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Command LensShadingCorrectionCalibrationSetup
        {
            get
            {
                return _LensShadingCorrectionCalibrationSetup;
            }

            set
            {
                _LensShadingCorrectionCalibrationSetup = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Enumeration LensShadingCoefficientActiveSet
        {
            get
            {
                return _LensShadingCoefficientActiveSet;
            }

            set
            {
                _LensShadingCoefficientActiveSet = value;
            }
        }
        /// <summary>
        /// StringNode returned unchanged; the getter does not wait for or poll anything.
        /// </summary>
        public virtual SpinnakerNET.GenApi.StringNode LensShadingCorrectionCalibrationStatus
        {
            get
            {
                return _LensShadingCorrectionCalibrationStatus;
            }

            set
            {
                _LensShadingCorrectionCalibrationStatus = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Integer LensShadingCorrectionCalibrationGainLimit
        {
            get
            {
                return _LensShadingCorrectionCalibrationGainLimit;
            }

            set
            {
                _LensShadingCorrectionCalibrationGainLimit = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Enumeration LensShadingCorrectionMode
        {
            get
            {
                return _LensShadingCorrectionMode;
            }

            set
            {
                _LensShadingCorrectionMode = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Command LensShadingCorrectionCalibration
        {
            get
            {
                return _LensShadingCorrectionCalibration;
            }

            set
            {
                _LensShadingCorrectionCalibration = value;
            }
        }
        /// <summary>
        /// From here the LogicBlock* members are independent; LogicBlockSelector and
        /// LogicBlockLUTSelector are not consulted when the row, input or output nodes are
        /// returned.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Integer LogicBlockLUTRowIndex
        {
            get
            {
                return _LogicBlockLUTRowIndex;
            }

            set
            {
                _LogicBlockLUTRowIndex = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Enumeration LogicBlockSelector
        {
            get
            {
                return _LogicBlockSelector;
            }

            set
            {
                _LogicBlockSelector = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Enumeration LogicBlockLUTInputActivation
        {
            get
            {
                return _LogicBlockLUTInputActivation;
            }

            set
            {
                _LogicBlockLUTInputActivation = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Enumeration LogicBlockLUTInputSelector
        {
            get
            {
                return _LogicBlockLUTInputSelector;
            }

            set
            {
                _LogicBlockLUTInputSelector = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Enumeration LogicBlockLUTInputSource
        {
            get
            {
                return _LogicBlockLUTInputSource;
            }

            set
            {
                _LogicBlockLUTInputSource = value;
            }
        }
        public virtual SpinnakerNET.GenApi.BoolNode LogicBlockLUTOutputValue
        {
            get
            {
                return _LogicBlockLUTOutputValue;
            }

            set
            {
                _LogicBlockLUTOutputValue = value;
            }
        }
        /// <summary>
        /// Integer node held separately from the LogicBlockLUTOutputValue BoolNode; these accessors
        /// do not keep the two consistent.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Integer LogicBlockLUTOutputValueAll
        {
            get
            {
                return _LogicBlockLUTOutputValueAll;
            }

            set
            {
                _LogicBlockLUTOutputValueAll = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Enumeration LogicBlockLUTSelector
        {
            get
            {
                return _LogicBlockLUTSelector;
            }

            set
            {
                _LogicBlockLUTSelector = value;
            }
        }
        /// <summary>
        /// LUTIndex and LUTValue are separate Integer nodes; the getters check no index range and
        /// look up no value.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Integer LUTIndex
        {
            get
            {
                return _LUTIndex;
            }

            set
            {
                _LUTIndex = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Enumeration LUTSelector
        {
            get
            {
                return _LUTSelector;
            }

            set
            {
                _LUTSelector = value;
            }
        }
        public virtual SpinnakerNET.GenApi.BoolNode LUTEnable
        {
            get
            {
                return _LUTEnable;
            }

            set
            {
                _LUTEnable = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Integer LUTValue
        {
            get
            {
                return _LUTValue;
            }

            set
            {
                _LUTValue = value;
            }
        }
        /// <summary>
        /// The Scan3d* members are seven Float nodes plus one BoolNode, each kept in its own field;
        /// nothing here combines them into any derived quantity.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Float Scan3dInvalidDataValue
        {
            get
            {
                return _Scan3dInvalidDataValue;
            }

            set
            {
                _Scan3dInvalidDataValue = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Float Scan3dFocalLength
        {
            get
            {
                return _Scan3dFocalLength;
            }

            set
            {
                _Scan3dFocalLength = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Float Scan3dCoordinateOffset
        {
            get
            {
                return _Scan3dCoordinateOffset;
            }

            set
            {
                _Scan3dCoordinateOffset = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Float Scan3dBaseline
        {
            get
            {
                return _Scan3dBaseline;
            }

            set
            {
                _Scan3dBaseline = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Float Scan3dPrincipalPointU
        {
            get
            {
                return _Scan3dPrincipalPointU;
            }

            set
            {
                _Scan3dPrincipalPointU = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Float Scan3dPrincipalPointV
        {
            get
            {
                return _Scan3dPrincipalPointV;
            }

            set
            {
                _Scan3dPrincipalPointV = value;
            }
        }
        /// <summary>
        /// BoolNode stored apart from Scan3dInvalidDataValue; the flag's node is not consulted when
        /// that value's node is returned.
        /// </summary>
        public virtual SpinnakerNET.GenApi.BoolNode Scan3dInvalidDataFlag
        {
            get
            {
                return _Scan3dInvalidDataFlag;
            }

            set
            {
                _Scan3dInvalidDataFlag = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Float Scan3dCoordinateScale
        {
            get
            {
                return _Scan3dCoordinateScale;
            }

            set
            {
                _Scan3dCoordinateScale = value;
            }
        }
        /// <summary>
        /// SequencerPathSelector is typed Integer, not Enumeration, unlike every other
        /// selector-named property here, and the getter returns it as such.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Integer SequencerPathSelector
        {
            get
            {
                return _SequencerPathSelector;
            }

            set
            {
                _SequencerPathSelector = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Enumeration SequencerTriggerActivation
        {
            get
            {
                return _SequencerTriggerActivation;
            }

            set
            {
                _SequencerTriggerActivation = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Enumeration SequencerConfigurationMode
        {
            get
            {
                return _SequencerConfigurationMode;
            }

            set
            {
                _SequencerConfigurationMode = value;
            }
        }
        /// <summary>
        /// Integer node; the setter replaces the stored node and does not advance or select any
        /// sequencer set.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Integer SequencerSetNext
        {
            get
            {
                return _SequencerSetNext;
            }

            set
            {
                // The last plain field write; as with every setter here, no event or notification
                // follows the assignment.
                _SequencerSetNext = value;
            }
        }
    }
}
