using SpinnakerNET;
using SpinnakerNET.GenApi;

namespace SpinnakerNET
{
    public partial class ManagedCamera : ManagedCameraBase, IManagedCamera
    {
        /// <summary>
        /// Every property in this class follows one pattern. The getter returns whatever node
        /// reference is stored in the matching underscore field. The setter overwrites that
        /// reference with no check. Neither accessor reads from or writes to the camera. A read of
        /// the device value happens only when the caller uses the returned node. Replacing the node
        /// only changes which object later callers receive; the setting on the device stays as it
        /// was.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Enumeration DevicePowerSupplySelector
        {
            // The getter returns the stored reference as it is. If the field was never assigned,
            // callers get the field's default. They should check for that before calling into the
            // node.
            get
            {
                // The local copy adds no behaviour. The getter returns exactly the field's current
                // reference.
                SpinnakerNET.GenApi.Enumeration T_out = _DevicePowerSupplySelector;

                return T_out;
            }

            // The setter accepts any value, null included, and overwrites the previous reference.
            // Nothing is released or detached here, so the old node object is simply no longer
            // reachable through this property.
            set
            {
                // Both accessors are virtual. A derived class can therefore add lazy lookup or
                // validation, and callers must not assume the plain field read shown here is what
                // runs.
                _DevicePowerSupplySelector = value;
            }
        }
        public virtual SpinnakerNET.GenApi.StringNode SensorDescription
        {
            get
            {
                SpinnakerNET.GenApi.StringNode T_out = _SensorDescription;

                return T_out;
            }

            set
            {
                _SensorDescription = value;
            }
        }
        public virtual SpinnakerNET.GenApi.StringNode DeviceModelName
        {
            get
            {
                SpinnakerNET.GenApi.StringNode T_out = _DeviceModelName;

                return T_out;
            }

            set
            {
                _DeviceModelName = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Integer DeviceTLVersionMajor
        {
            get
            {
                SpinnakerNET.GenApi.Integer T_out = _DeviceTLVersionMajor;

                return T_out;
            }

            set
            {
                _DeviceTLVersionMajor = value;
            }
        }
        /// <summary>
        /// Under GenICam selector rules, this enumeration picks which sensor or board the
        /// temperature reading refers to. Set the selector first and read the value afterwards.
        /// Reading in the other order returns the value for whichever entry was selected before.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Enumeration DeviceTemperatureSelector
        {
            get
            {
                SpinnakerNET.GenApi.Enumeration T_out = _DeviceTemperatureSelector;

                return T_out;
            }

            set
            {
                _DeviceTemperatureSelector = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Integer TimestampIncrement
        {
            get
            {
                SpinnakerNET.GenApi.Integer T_out = _TimestampIncrement;

                return T_out;
            }

            set
            {
                _TimestampIncrement = value;
            }
        }
        /// <summary>
        /// This is an integer node read through the common node API. No counting happens in this
        /// class.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Integer EnumerationCount
        {
            get
            {
                SpinnakerNET.GenApi.Integer T_out = _EnumerationCount;

                return T_out;
            }

            set
            {
                _EnumerationCount = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Float PowerSupplyCurrent
        {
            get
            {
                SpinnakerNET.GenApi.Float T_out = _PowerSupplyCurrent;

                return T_out;
            }

            set
            {
                _PowerSupplyCurrent = value;
            }
        }
        public virtual SpinnakerNET.GenApi.StringNode DeviceID
        {
            get
            {
                SpinnakerNET.GenApi.StringNode T_out = _DeviceID;

                return T_out;
            }

            set
            {
                _DeviceID = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Integer DeviceUptime
        {
            get
            {
                SpinnakerNET.GenApi.Integer T_out = _DeviceUptime;

                return T_out;
            }

            set
            {
                _DeviceUptime = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Integer DeviceLinkCurrentThroughput
        {
            get
            {
                SpinnakerNET.GenApi.Integer T_out = _DeviceLinkCurrentThroughput;

                return T_out;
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
                SpinnakerNET.GenApi.Integer T_out = _DeviceMaxThroughput;

                return T_out;
            }

            set
            {
                _DeviceMaxThroughput = value;
            }
        }
        /// <summary>
        /// This is a bandwidth reservation node. Its limits come from the node itself. This
        /// property does not clamp or convert the value.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Integer ControlPacketsReservedBandwidth
        {
            get
            {
                SpinnakerNET.GenApi.Integer T_out = _ControlPacketsReservedBandwidth;

                return T_out;
            }

            set
            {
                _ControlPacketsReservedBandwidth = value;
            }
        }
        /// <summary>
        /// This is a command node. Getting it does not trigger anything. The reset happens only
        /// when the caller executes the returned command. Replacing it here cannot undo an
        /// execution that has already started.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Command FactoryReset
        {
            get
            {
                SpinnakerNET.GenApi.Command T_out = _FactoryReset;

                return T_out;
            }

            set
            {
                _FactoryReset = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Enumeration DeviceSensorChroma
        {
            get
            {
                SpinnakerNET.GenApi.Enumeration T_out = _DeviceSensorChroma;

                return T_out;
            }

            set
            {
                _DeviceSensorChroma = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Float PowerSupplyVoltage
        {
            get
            {
                SpinnakerNET.GenApi.Float T_out = _PowerSupplyVoltage;

                return T_out;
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
                SpinnakerNET.GenApi.Enumeration T_out = _DeviceIndicatorMode;

                return T_out;
            }

            set
            {
                _DeviceIndicatorMode = value;
            }
        }
        /// <summary>
        /// This is a float node, so its unit and range come from the device description. No scaling
        /// is applied on this side.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Float DeviceLinkBandwidthReserve
        {
            get
            {
                SpinnakerNET.GenApi.Float T_out = _DeviceLinkBandwidthReserve;

                return T_out;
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
                SpinnakerNET.GenApi.Integer T_out = _DeviceGenCPVersionMinor;

                return T_out;
            }

            set
            {
                _DeviceGenCPVersionMinor = value;
            }
        }
        /// <summary>
        /// LineMode, LineInverter, LineFilterWidth, LineSource, LineFormat and LineStatus are all
        /// indexed by LineSelector under the GenICam selector convention. Each one acts on the
        /// currently selected line. Select the line before reading or writing any of them.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Enumeration LineMode
        {
            get
            {
                SpinnakerNET.GenApi.Enumeration T_out = _LineMode;

                return T_out;
            }

            set
            {
                _LineMode = value;
            }
        }
        /// <summary>
        /// This value is indexed by UserOutputSelector. Select the output first, otherwise the
        /// write lands on whichever output was last selected.
        /// </summary>
        public virtual SpinnakerNET.GenApi.BoolNode UserOutputValue
        {
            get
            {
                SpinnakerNET.GenApi.BoolNode T_out = _UserOutputValue;

                return T_out;
            }

            set
            {
                _UserOutputValue = value;
            }
        }
        /// <summary>
        /// ExternalVoltageValue and ExternalVoltageEnable are indexed by this selector. Set the
        /// selector before touching either of them.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Enumeration ExternalVoltageSelector
        {
            get
            {
                SpinnakerNET.GenApi.Enumeration T_out = _ExternalVoltageSelector;

                return T_out;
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
                SpinnakerNET.GenApi.Float T_out = _ExternalVoltageValue;

                return T_out;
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
                SpinnakerNET.GenApi.Enumeration T_out = _LineFormat;

                return T_out;
            }

            set
            {
                _LineFormat = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Enumeration ExposureActiveMode
        {
            get
            {
                SpinnakerNET.GenApi.Enumeration T_out = _ExposureActiveMode;

                return T_out;
            }

            set
            {
                _ExposureActiveMode = value;
            }
        }
        public virtual SpinnakerNET.GenApi.BoolNode LineInverter
        {
            get
            {
                SpinnakerNET.GenApi.BoolNode T_out = _LineInverter;

                return T_out;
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
                SpinnakerNET.GenApi.Float T_out = _LineFilterWidth;

                return T_out;
            }

            set
            {
                _LineFilterWidth = value;
            }
        }
        public virtual SpinnakerNET.GenApi.BoolNode V3_3Enable
        {
            get
            {
                SpinnakerNET.GenApi.BoolNode T_out = _V3_3Enable;

                return T_out;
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
                SpinnakerNET.GenApi.BoolNode T_out = _ExternalVoltageEnable;

                return T_out;
            }

            set
            {
                _ExternalVoltageEnable = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Enumeration LineSource
        {
            get
            {
                SpinnakerNET.GenApi.Enumeration T_out = _LineSource;

                return T_out;
            }

            set
            {
                _LineSource = value;
            }
        }
        /// <summary>
        /// This selector chooses which filter LineFilterWidth applies to. Keep the order: set the
        /// selector first, then the width.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Enumeration LineInputFilterSelector
        {
            get
            {
                SpinnakerNET.GenApi.Enumeration T_out = _LineInputFilterSelector;

                return T_out;
            }

            set
            {
                _LineInputFilterSelector = value;
            }
        }
        /// <summary>
        /// This is the aggregate form of UserOutputValue, with all outputs packed into one integer.
        /// Writing it and writing the single-output node both act on the same device state. Do not
        /// treat the two as independent.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Integer UserOutputValueAll
        {
            get
            {
                SpinnakerNET.GenApi.Integer T_out = _UserOutputValueAll;

                return T_out;
            }

            set
            {
                _UserOutputValueAll = value;
            }
        }
        public virtual SpinnakerNET.GenApi.BoolNode LineStatus
        {
            get
            {
                SpinnakerNET.GenApi.BoolNode T_out = _LineStatus;

                return T_out;
            }

            set
            {
                _LineStatus = value;
            }
        }
        /// <summary>
        /// This is the selector for every Line* node in this class. Changing it silently redirects
        /// all later line reads and writes.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Enumeration LineSelector
        {
            get
            {
                SpinnakerNET.GenApi.Enumeration T_out = _LineSelector;

                return T_out;
            }

            set
            {
                _LineSelector = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Enumeration UserOutputSelector
        {
            get
            {
                SpinnakerNET.GenApi.Enumeration T_out = _UserOutputSelector;

                return T_out;
            }

            set
            {
                _UserOutputSelector = value;
            }
        }
        /// <summary>
        /// These Event* integer nodes hold data tied to an event occurrence. Their contents are
        /// meaningful only after the matching event has been delivered, so read them from the event
        /// handler, not at arbitrary times.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Integer EventTest
        {
            get
            {
                SpinnakerNET.GenApi.Integer T_out = _EventTest;

                return T_out;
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
                SpinnakerNET.GenApi.Integer T_out = _EventTestTimestamp;

                return T_out;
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
                SpinnakerNET.GenApi.Integer T_out = _EventExposureEnd;

                return T_out;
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
                SpinnakerNET.GenApi.Integer T_out = _EventExposureEndTimestamp;

                return T_out;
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
                SpinnakerNET.GenApi.Integer T_out = _EventExposureEndFrameID;

                return T_out;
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
                SpinnakerNET.GenApi.Integer T_out = _EventError;

                return T_out;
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
                SpinnakerNET.GenApi.Integer T_out = _EventErrorTimestamp;

                return T_out;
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
                SpinnakerNET.GenApi.Integer T_out = _EventErrorFrameID;

                return T_out;
            }

            set
            {
                _EventErrorFrameID = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Integer EventErrorCode
        {
            get
            {
                SpinnakerNET.GenApi.Integer T_out = _EventErrorCode;

                return T_out;
            }

            set
            {
                _EventErrorCode = value;
            }
        }
        /// <summary>
        /// EventSelector picks which event EventNotification turns on or off. Select the event
        /// before writing the notification mode.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Enumeration EventSelector
        {
            get
            {
                SpinnakerNET.GenApi.Enumeration T_out = _EventSelector;

                return T_out;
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
                SpinnakerNET.GenApi.Integer T_out = _EventSerialPortReceive;

                return T_out;
            }

            set
            {
                _EventSerialPortReceive = value;
            }
        }
        /// <summary>
        /// The string data is paired with EventSerialDataLength. Use the length node to know how
        /// much of the string is valid. Do not rely on a terminator.
        /// </summary>
        public virtual SpinnakerNET.GenApi.StringNode EventSerialData
        {
            get
            {
                SpinnakerNET.GenApi.StringNode T_out = _EventSerialData;

                return T_out;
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
                SpinnakerNET.GenApi.Integer T_out = _EventSerialDataLength;

                return T_out;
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
                SpinnakerNET.GenApi.Integer T_out = _EventSerialPortReceiveTimestamp;

                return T_out;
            }

            set
            {
                _EventSerialPortReceiveTimestamp = value;
            }
        }
        /// <summary>
        /// This flag reports a receive overflow. When it is set, some serial data was dropped
        /// before the event was delivered.
        /// </summary>
        public virtual SpinnakerNET.GenApi.BoolNode EventSerialReceiveOverflow
        {
            get
            {
                SpinnakerNET.GenApi.BoolNode T_out = _EventSerialReceiveOverflow;

                return T_out;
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
                SpinnakerNET.GenApi.Enumeration T_out = _EventNotification;

                return T_out;
            }

            set
            {
                _EventNotification = value;
            }
        }
        /// <summary>
        /// FileAccessOffset and FileAccessLength set the window that the next FileOperationExecute
        /// reads or writes. Set both before executing. Executing first uses the previous window.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Integer FileAccessOffset
        {
            get
            {
                SpinnakerNET.GenApi.Integer T_out = _FileAccessOffset;

                return T_out;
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
                SpinnakerNET.GenApi.Integer T_out = _FileAccessLength;

                return T_out;
            }

            set
            {
                _FileAccessLength = value;
            }
        }
        /// <summary>
        /// Status and result are updated by the device after FileOperationExecute runs. Read them
        /// after executing, not before.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Enumeration FileOperationStatus
        {
            get
            {
                SpinnakerNET.GenApi.Enumeration T_out = _FileOperationStatus;

                return T_out;
            }

            set
            {
                _FileOperationStatus = value;
            }
        }
        /// <summary>
        /// Executing this command runs the operation chosen by FileOperationSelector on the file
        /// chosen by FileSelector, using FileOpenMode for opens. Set all three first.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Command FileOperationExecute
        {
            get
            {
                SpinnakerNET.GenApi.Command T_out = _FileOperationExecute;

                return T_out;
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
                SpinnakerNET.GenApi.Enumeration T_out = _FileOpenMode;

                return T_out;
            }

            set
            {
                _FileOpenMode = value;
            }
        }
        /// <summary>
        /// This holds the outcome of the last executed file operation, for example the number of
        /// bytes moved. A failed or partial operation shows up here and in FileOperationStatus. No
        /// exception is raised at this level.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Integer FileOperationResult
        {
            get
            {
                SpinnakerNET.GenApi.Integer T_out = _FileOperationResult;

                return T_out;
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
                SpinnakerNET.GenApi.Enumeration T_out = _FileOperationSelector;

                return T_out;
            }

            set
            {
                _FileOperationSelector = value;
            }
        }
        /// <summary>
        /// FileSelector indexes FileSize and the file operation nodes. Change it only when no file
        /// is open, or later operations target the wrong file.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Enumeration FileSelector
        {
            get
            {
                SpinnakerNET.GenApi.Enumeration T_out = _FileSelector;

                return T_out;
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
                SpinnakerNET.GenApi.Integer T_out = _FileSize;

                return T_out;
            }

            set
            {
                _FileSize = value;
            }
        }
        /// <summary>
        /// This selector chooses which gain BsiFlatFieldCorrectionGain acts on. Set it before
        /// reading or writing the gain.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Enumeration BsiFlatFieldCorrectionGainSelector
        {
            get
            {
                SpinnakerNET.GenApi.Enumeration T_out = _BsiFlatFieldCorrectionGainSelector;

                return T_out;
            }

            set
            {
                _BsiFlatFieldCorrectionGainSelector = value;
            }
        }
        /// <summary>
        /// While the auto mode is active, the device may overwrite BsiFlatFieldCorrectionGain. A
        /// manual write can then be replaced on the next adjustment.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Enumeration BsiFlatFieldCorrectionAuto
        {
            get
            {
                SpinnakerNET.GenApi.Enumeration T_out = _BsiFlatFieldCorrectionAuto;

                return T_out;
            }

            set
            {
                _BsiFlatFieldCorrectionAuto = value;
            }
        }
        /// <summary>
        /// Damping controls how quickly the auto mode moves the gain. It has an effect only while
        /// the auto mode is active.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Float BsiFlatFieldCorrectionAutoDamping
        {
            get
            {
                SpinnakerNET.GenApi.Float T_out = _BsiFlatFieldCorrectionAutoDamping;

                return T_out;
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
                SpinnakerNET.GenApi.Enumeration T_out = _FfcMode;

                return T_out;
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
                SpinnakerNET.GenApi.BoolNode T_out = _BsiFlatFieldCorrectionEnable;

                return T_out;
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
                SpinnakerNET.GenApi.Float T_out = _FfcUserGain;

                return T_out;
            }

            set
            {
                _FfcUserGain = value;
            }
        }
        /// <summary>
        /// This selects the column of the user flat-field table that FfcUserGain and FfcUserOffset
        /// refer to. Set the coordinate before each per-entry write.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Integer FfcUserTableXCoordinate
        {
            get
            {
                SpinnakerNET.GenApi.Integer T_out = _FfcUserTableXCoordinate;

                return T_out;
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
                SpinnakerNET.GenApi.Integer T_out = _FfcUserOffset;

                return T_out;
            }

            set
            {
                _FfcUserOffset = value;
            }
        }
        /// <summary>
        /// Edits to the user table entries are kept only once this command is executed.
        /// FfcUserTableReset goes the other way and discards them. Running the reset after edits
        /// but before the save loses those edits.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Command FfcUserTableSave
        {
            get
            {
                SpinnakerNET.GenApi.Command T_out = _FfcUserTableSave;

                return T_out;
            }

            set
            {
                _FfcUserTableSave = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Command FfcUserTableReset
        {
            get
            {
                SpinnakerNET.GenApi.Command T_out = _FfcUserTableReset;

                return T_out;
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
                SpinnakerNET.GenApi.Float T_out = _BsiFlatFieldCorrectionGain;

                return T_out;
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
                SpinnakerNET.GenApi.BoolNode T_out = _FfcEnable;

                return T_out;
            }

            set
            {
                _FfcEnable = value;
            }
        }
        /// <summary>
        /// BinningHorizontal, BinningVertical and their modes are indexed by this selector. Select
        /// first, then set.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Enumeration BinningSelector
        {
            get
            {
                SpinnakerNET.GenApi.Enumeration T_out = _BinningSelector;

                return T_out;
            }

            set
            {
                _BinningSelector = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Integer PixelDynamicRangeMin
        {
            get
            {
                SpinnakerNET.GenApi.Integer T_out = _PixelDynamicRangeMin;

                return T_out;
            }

            set
            {
                _PixelDynamicRangeMin = value;
            }
        }
        /// <summary>
        /// This is a device-side threshold. Nothing here enforces it on the host side.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Integer MaxDatarateThreshold
        {
            get
            {
                SpinnakerNET.GenApi.Integer T_out = _MaxDatarateThreshold;

                return T_out;
            }

            set
            {
                _MaxDatarateThreshold = value;
            }
        }
        /// <summary>
        /// MultiRoiWidth, MultiRoiHeight and both offsets apply to the region picked by
        /// MultiRoiSelector. An offset plus its size must fit within the sensor. Otherwise
        /// MultiRoiConfigurationInvalidReason reports the problem and this class does nothing about
        /// it.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Integer MultiRoiWidth
        {
            get
            {
                SpinnakerNET.GenApi.Integer T_out = _MultiRoiWidth;

                return T_out;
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
                SpinnakerNET.GenApi.Integer T_out = _PixelDynamicRangeMax;

                return T_out;
            }

            set
            {
                _PixelDynamicRangeMax = value;
            }
        }
        /// <summary>
        /// Binning reduces the image size. With a factor of 2 on a 2048-pixel-wide sensor, WidthMax
        /// becomes 1024, so read WidthMax again after changing binning.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Integer BinningHorizontal
        {
            get
            {
                SpinnakerNET.GenApi.Integer T_out = _BinningHorizontal;

                return T_out;
            }

            set
            {
                _BinningHorizontal = value;
            }
        }
        /// <summary>
        /// This selector chooses which generator stage TestPattern applies to. Set the selector
        /// first.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Enumeration TestPatternGeneratorSelector
        {
            get
            {
                SpinnakerNET.GenApi.Enumeration T_out = _TestPatternGeneratorSelector;

                return T_out;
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
                SpinnakerNET.GenApi.Enumeration T_out = _MultiRoiSelector;

                return T_out;
            }

            set
            {
                _MultiRoiSelector = value;
            }
        }
        public virtual SpinnakerNET.GenApi.BoolNode ReverseX
        {
            get
            {
                SpinnakerNET.GenApi.BoolNode T_out = _ReverseX;

                return T_out;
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
                SpinnakerNET.GenApi.BoolNode T_out = _ReverseY;

                return T_out;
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
                SpinnakerNET.GenApi.Enumeration T_out = _TestPattern;

                return T_out;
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
                SpinnakerNET.GenApi.Integer T_out = _MultiRoiOffsetY;

                return T_out;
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
                SpinnakerNET.GenApi.Integer T_out = _MultiRoiOffsetX;

                return T_out;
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
                SpinnakerNET.GenApi.Enumeration T_out = _PixelColorFilter;

                return T_out;
            }

            set
            {
                _PixelColorFilter = value;
            }
        }
        /// <summary>
        /// WidthMax and HeightMax depend on binning, decimation and the pixel format. A value read
        /// earlier can be out of date after any of those change.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Integer WidthMax
        {
            get
            {
                SpinnakerNET.GenApi.Integer T_out = _WidthMax;

                return T_out;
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
                SpinnakerNET.GenApi.Integer T_out = _MultiRoiWindows;

                return T_out;
            }

            set
            {
                _MultiRoiWindows = value;
            }
        }
        /// <summary>
        /// Changing the pixel format can change PixelSize, PixelDynamicRangeMin and
        /// PixelDynamicRangeMax, as well as the frame size. Read them again after writing this
        /// node.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Enumeration PixelFormat
        {
            get
            {
                SpinnakerNET.GenApi.Enumeration T_out = _PixelFormat;

                return T_out;
            }

            set
            {
                _PixelFormat = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Integer CompressedFrameDropCount
        {
            get
            {
                SpinnakerNET.GenApi.Integer T_out = _CompressedFrameDropCount;

                return T_out;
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
                SpinnakerNET.GenApi.Enumeration T_out = _CompressionSaturationPriority;

                return T_out;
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
                SpinnakerNET.GenApi.Integer T_out = _BinningVertical;

                return T_out;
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
                SpinnakerNET.GenApi.Integer T_out = _MultiRoiHeight;

                return T_out;
            }

            set
            {
                _MultiRoiHeight = value;
            }
        }
        /// <summary>
        /// This is the bitwise form of MultiRoiConfigurationInvalidReason, with one bit per reason.
        /// A value of zero means no reason is reported.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Integer MultiRoiConfigurationInvalidReasonAll
        {
            get
            {
                SpinnakerNET.GenApi.Integer T_out = _MultiRoiConfigurationInvalidReasonAll;

                return T_out;
            }

            set
            {
                _MultiRoiConfigurationInvalidReasonAll = value;
            }
        }
        /// <summary>
        /// MultiRoiFeatureEnable and MultiRoiEnable are separate nodes. Check both when diagnosing
        /// why a region has no effect.
        /// </summary>
        public virtual SpinnakerNET.GenApi.BoolNode MultiRoiFeatureEnable
        {
            get
            {
                SpinnakerNET.GenApi.BoolNode T_out = _MultiRoiFeatureEnable;

                return T_out;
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
                SpinnakerNET.GenApi.BoolNode T_out = _AdaptiveCompressionEnable;

                return T_out;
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
                SpinnakerNET.GenApi.Enumeration T_out = _AdcBitDepth;

                return T_out;
            }

            set
            {
                _AdcBitDepth = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Integer ComponentActiveCount
        {
            get
            {
                SpinnakerNET.GenApi.Integer T_out = _ComponentActiveCount;

                return T_out;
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
                SpinnakerNET.GenApi.Integer T_out = _HeightMax;

                return T_out;
            }

            set
            {
                _HeightMax = value;
            }
        }
        /// <summary>
        /// ComponentEnable and ComponentDestination are indexed by this selector.
        /// ComponentActiveCount reflects how many components are enabled.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Enumeration ComponentSelector
        {
            get
            {
                SpinnakerNET.GenApi.Enumeration T_out = _ComponentSelector;

                return T_out;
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
                SpinnakerNET.GenApi.BoolNode T_out = _MultiRoiEnable;

                return T_out;
            }

            set
            {
                _MultiRoiEnable = value;
            }
        }
        /// <summary>
        /// Decimation also shrinks the image. With a factor of 4 on 2048 rows, 512 rows remain. It
        /// is indexed by DecimationSelector, and the mode nodes choose how the skipped pixels are
        /// handled.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Integer DecimationHorizontal
        {
            get
            {
                SpinnakerNET.GenApi.Integer T_out = _DecimationHorizontal;

                return T_out;
            }

            set
            {
                _DecimationHorizontal = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Enumeration PixelSize
        {
            get
            {
                SpinnakerNET.GenApi.Enumeration T_out = _PixelSize;

                return T_out;
            }

            set
            {
                _PixelSize = value;
            }
        }
        /// <summary>
        /// SensorWidth and SensorHeight describe the physical sensor. They do not track the current
        /// region or binning.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Integer SensorHeight
        {
            get
            {
                SpinnakerNET.GenApi.Integer T_out = _SensorHeight;

                return T_out;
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
                SpinnakerNET.GenApi.Enumeration T_out = _DecimationSelector;

                return T_out;
            }

            set
            {
                _DecimationSelector = value;
            }
        }
        public virtual SpinnakerNET.GenApi.BoolNode IspEnable
        {
            get
            {
                SpinnakerNET.GenApi.BoolNode T_out = _IspEnable;

                return T_out;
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
                SpinnakerNET.GenApi.Enumeration T_out = _DecimationHorizontalMode;

                return T_out;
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
                SpinnakerNET.GenApi.Enumeration T_out = _ImageCompressionMode;

                return T_out;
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
                SpinnakerNET.GenApi.Integer T_out = _DecimationVertical;

                return T_out;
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
                SpinnakerNET.GenApi.Enumeration T_out = _BinningHorizontalMode;

                return T_out;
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
                SpinnakerNET.GenApi.Enumeration T_out = _MultiRoiConfigurationInvalidReason;

                return T_out;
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
                SpinnakerNET.GenApi.Enumeration T_out = _ComponentDestination;

                return T_out;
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
                SpinnakerNET.GenApi.Integer T_out = _SensorWidth;

                return T_out;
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
                SpinnakerNET.GenApi.BoolNode T_out = _ComponentEnable;

                return T_out;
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
                SpinnakerNET.GenApi.Enumeration T_out = _DecimationVerticalMode;

                return T_out;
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
                SpinnakerNET.GenApi.Enumeration T_out = _BinningVerticalMode;

                return T_out;
            }

            set
            {
                _BinningVerticalMode = value;
            }
        }
        /// <summary>
        /// Lens-shading calibration runs in this order: execute
        /// LensShadingCorrectionCalibrationSetup, set the gain limit and step size, execute
        /// LensShadingCorrectionCalibration, then read the status string. Reading the status before
        /// execution reports the previous run.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Integer LensShadingCorrectionVersion
        {
            get
            {
                SpinnakerNET.GenApi.Integer T_out = _LensShadingCorrectionVersion;

                return T_out;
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
                SpinnakerNET.GenApi.Integer T_out = _LensShadingCorrectionStepSize;

                return T_out;
            }

            set
            {
                _LensShadingCorrectionStepSize = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Command LensShadingCorrectionCalibrationSetup
        {
            get
            {
                SpinnakerNET.GenApi.Command T_out = _LensShadingCorrectionCalibrationSetup;

                return T_out;
            }

            set
            {
                _LensShadingCorrectionCalibrationSetup = value;
            }
        }
        /// <summary>
        /// This chooses which stored coefficient set the correction uses. Calibration results apply
        /// to the set that is active.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Enumeration LensShadingCoefficientActiveSet
        {
            get
            {
                SpinnakerNET.GenApi.Enumeration T_out = _LensShadingCoefficientActiveSet;

                return T_out;
            }

            set
            {
                _LensShadingCoefficientActiveSet = value;
            }
        }
        public virtual SpinnakerNET.GenApi.StringNode LensShadingCorrectionCalibrationStatus
        {
            get
            {
                SpinnakerNET.GenApi.StringNode T_out = _LensShadingCorrectionCalibrationStatus;

                return T_out;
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
                SpinnakerNET.GenApi.Integer T_out = _LensShadingCorrectionCalibrationGainLimit;

                return T_out;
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
                SpinnakerNET.GenApi.Enumeration T_out = _LensShadingCorrectionMode;

                return T_out;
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
                SpinnakerNET.GenApi.Command T_out = _LensShadingCorrectionCalibration;

                return T_out;
            }

            set
            {
                _LensShadingCorrectionCalibration = value;
            }
        }
        /// <summary>
        /// The row index, input selector and output value all refer to the logic block chosen by
        /// LogicBlockSelector and the LUT chosen by LogicBlockLUTSelector. Set both selectors
        /// first.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Integer LogicBlockLUTRowIndex
        {
            get
            {
                SpinnakerNET.GenApi.Integer T_out = _LogicBlockLUTRowIndex;

                return T_out;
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
                SpinnakerNET.GenApi.Enumeration T_out = _LogicBlockSelector;

                return T_out;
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
                SpinnakerNET.GenApi.Enumeration T_out = _LogicBlockLUTInputActivation;

                return T_out;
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
                SpinnakerNET.GenApi.Enumeration T_out = _LogicBlockLUTInputSelector;

                return T_out;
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
                SpinnakerNET.GenApi.Enumeration T_out = _LogicBlockLUTInputSource;

                return T_out;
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
                SpinnakerNET.GenApi.BoolNode T_out = _LogicBlockLUTOutputValue;

                return T_out;
            }

            set
            {
                _LogicBlockLUTOutputValue = value;
            }
        }
        /// <summary>
        /// This is the packed form of LogicBlockLUTOutputValue, one bit per row. For example, with
        /// rows 0 and 2 set, the value is 5.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Integer LogicBlockLUTOutputValueAll
        {
            get
            {
                SpinnakerNET.GenApi.Integer T_out = _LogicBlockLUTOutputValueAll;

                return T_out;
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
                SpinnakerNET.GenApi.Enumeration T_out = _LogicBlockLUTSelector;

                return T_out;
            }

            set
            {
                _LogicBlockLUTSelector = value;
            }
        }
        /// <summary>
        /// LUTValue reads and writes the entry at LUTIndex in the LUT chosen by LUTSelector. Set
        /// the index before each value access. Writing values in a loop means alternating index and
        /// value writes.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Integer LUTIndex
        {
            get
            {
                SpinnakerNET.GenApi.Integer T_out = _LUTIndex;

                return T_out;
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
                SpinnakerNET.GenApi.Enumeration T_out = _LUTSelector;

                return T_out;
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
                SpinnakerNET.GenApi.BoolNode T_out = _LUTEnable;

                return T_out;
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
                SpinnakerNET.GenApi.Integer T_out = _LUTValue;

                return T_out;
            }

            set
            {
                _LUTValue = value;
            }
        }
        /// <summary>
        /// Pixels equal to this value are invalid only when Scan3dInvalidDataFlag is true. When the
        /// flag is false, this value means nothing.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Float Scan3dInvalidDataValue
        {
            get
            {
                SpinnakerNET.GenApi.Float T_out = _Scan3dInvalidDataValue;

                return T_out;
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
                SpinnakerNET.GenApi.Float T_out = _Scan3dFocalLength;

                return T_out;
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
                SpinnakerNET.GenApi.Float T_out = _Scan3dCoordinateOffset;

                return T_out;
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
                SpinnakerNET.GenApi.Float T_out = _Scan3dBaseline;

                return T_out;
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
                SpinnakerNET.GenApi.Float T_out = _Scan3dPrincipalPointU;

                return T_out;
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
                SpinnakerNET.GenApi.Float T_out = _Scan3dPrincipalPointV;

                return T_out;
            }

            set
            {
                _Scan3dPrincipalPointV = value;
            }
        }
        public virtual SpinnakerNET.GenApi.BoolNode Scan3dInvalidDataFlag
        {
            get
            {
                SpinnakerNET.GenApi.BoolNode T_out = _Scan3dInvalidDataFlag;

                return T_out;
            }

            set
            {
                _Scan3dInvalidDataFlag = value;
            }
        }
        /// <summary>
        /// A raw coordinate converts to a physical one as raw times scale plus offset. For example,
        /// a raw value of 1000 with a scale of 0.05 and an offset of 10 gives 60.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Float Scan3dCoordinateScale
        {
            get
            {
                SpinnakerNET.GenApi.Float T_out = _Scan3dCoordinateScale;

                return T_out;
            }

            set
            {
                _Scan3dCoordinateScale = value;
            }
        }
        /// <summary>
        /// The sequencer nodes take effect only in configuration mode, which is set through
        /// SequencerConfigurationMode. SequencerPathSelector picks which path of the current set
        /// the trigger activation and SequencerSetNext describe.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Integer SequencerPathSelector
        {
            get
            {
                SpinnakerNET.GenApi.Integer T_out = _SequencerPathSelector;

                return T_out;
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
                SpinnakerNET.GenApi.Enumeration T_out = _SequencerTriggerActivation;

                return T_out;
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
                SpinnakerNET.GenApi.Enumeration T_out = _SequencerConfigurationMode;

                return T_out;
            }

            set
            {
                _SequencerConfigurationMode = value;
            }
        }
        public virtual SpinnakerNET.GenApi.Integer SequencerSetNext
        {
            get
            {
                SpinnakerNET.GenApi.Integer T_out = _SequencerSetNext;

                return T_out;
            }

            set
            {
                _SequencerSetNext = value;
            }
        }
    }
}
