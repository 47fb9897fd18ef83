using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using SpinnakerNET.GenApi;

namespace SpinnakerNET
{
    /// <summary>
    /// Main camera interface
    /// </summary>
    public interface IManagedCamera : SpinnakerNET.IManagedCameraBase, System.IDisposable
    {

        #region Methods

        /// <summary>
        /// Call Initialization
        /// </summary>
        /// <returns> Returns the nodeMap to be used with methods such as ManagedCamera.WriteNodeValue</returns>
        INodeMap Init();

        /// <summary>
        /// Call DeInit to de-initialize camera
        /// </summary>
        void DeInit();

        /// <summary>
        /// Use GetNativeCameraPtr to access underlying C++ CameraPtr object
        /// </summary>
        unsafe Spinnaker.CameraPtr* GetNativeCameraPtr();

        #endregion


        #region Attributes


        #region Categories

        /// <summary>
        /// Acquisition
        /// </summary>
        #endregion

        /// <summary>
        /// Defines the time in microseconds from the start of a frame to the start of the next frame when AcquisitionFrameRateControlling Mode is set to Programmable.
        /// </summary>
        Float AcquisitionLineRate { get; set; }

        /// <summary>
        /// Starts the Acquisition of the device. 
        /// </summary>
        Command AcquisitionStart { get; set; }

        /// <summary>
        /// Sets the operation mode of the Exposure.
        /// </summary>
        Enumeration ExposureMode { get; set; }

        /// <summary>
        /// Meant to check the resulting fps (as an example the emulator can ignore this).
        /// </summary>
        Float AcquisitionResultingFrameRate { get; set; }

        /// <summary>
        /// Executes the TriggerSoftware command
        /// </summary>
        Command TriggerSoftware { get; set; }

        /// <summary>
        /// Specifies the activation mode of the trigger.
        /// </summary>
        Enumeration TriggerActivation { get; set; }

        /// <summary>
        /// Selects the type of trigger to configure.
        /// </summary>
        Enumeration TriggerSelector { get; set; }

        /// <summary>
        /// Sets the acquisition mode of the device. It defines mainly the number of frames to capture during an acquisition and the way the acquisition stops.
        /// </summary>
        Enumeration AcquisitionMode { get; set; }

        /// <summary>
        /// Specifies the internal signal or physical input Line to use as the trigger source.
        /// </summary>
        Enumeration TriggerSource { get; set; }

        /// <summary>
        /// Sets the automatic exposure mode when ExposureMode is Timed.
        /// </summary>
        Enumeration ExposureAuto { get; set; }

        /// <summary>
        /// Specifies the maximum number of frames that the device can transmit in one buffered burst. 
        /// </summary>
        Integer BufferedBurstFrameCountMax { get; set; }

        /// <summary>
        /// Enable the AcquisitionFrameRate. Used in ExposureStart AcquisitionFrameRateControlling Mode, Programmable Mode and EPS Mode.
        /// </summary>
        BoolNode AcquisitionFrameRateEnable { get; set; }

        /// <summary>
        /// Executes the AcquisitionStop command
        /// </summary>
        Command AcquisitionStop { get; set; }

        /// <summary>
        /// Number of frames to acquire in MultiFrame Acquisition mode.
        /// </summary>
        Integer AcquisitionFrameCount { get; set; }

        /// <summary>
        /// Sets the exposure mode when Sensor supports multiple exposure modes.
        /// </summary>
        Enumeration SensorShutterMode { get; set; }

        /// <summary>
        /// Sets whether the device stops transmitting frames at the end of each burst.
        /// </summary>
        BoolNode BufferedBurstMode { get; set; }

        /// <summary>
        /// Specifies the type trigger overlap permitted.
        /// </summary>
        Enumeration TriggerOverlap { get; set; }

        /// <summary>
        /// Controls if the selected trigger is active.
        /// </summary>
        Enumeration TriggerMode { get; set; }

        /// <summary>
        /// Enable the AcquisitionFrameRate value to be saved to User Set
        /// </summary>
        BoolNode AcquisitionFrameRatePersistence { get; set; }

        /// <summary>
        /// Displays the calculated FrameRate which will actually be achieved by the combination of AcquisitionFrameRate, ExposureTime, TriggerRate, and other operational variables.
        /// </summary>
        Float AcquisitionTransferFrameRate { get; set; }

        /// <summary>
        /// Specifies the delay in microseconds (us) to apply after the trigger reception before activating it.
        /// </summary>
        Float TriggerDelay { get; set; }

        /// <summary>
        /// Sets the frame acquisition rate in Hertz when AcquisitionFrameRateControlling Mode is set to Programmable. 
        /// </summary>
        Float AcquisitionFrameRate { get; set; }

        /// <summary>
        /// Sets the desired max burst rate when AcquisitionBurstFrameCount is greater than 1.
        /// </summary>
        Integer AcquisitionBurstFrameCount { get; set; }

        #region Categories

        /// <summary>
        /// ActionControl
        /// </summary>
        #endregion

        /// <summary>
        /// The number of bytes necessary to format an Action Command message using the currently defined Action Control registers. Does not include any UDP/IP encapsulation.
        /// </summary>
        Integer ActionSignalSize { get; set; }

        /// <summary>
        /// Send an Action Signal
        /// </summary>
        Command ActionQueueEmpty { get; set; }

        /// <summary>
        /// Specifies the action group identifier for which the action signal is targeted.
        /// </summary>
        Integer ActionGroupKey { get; set; }

        /// <summary>
        /// Maximum size of the Action Command Queue.
        /// </summary>
        Integer ActionQueueSize { get; set; }

        /// <summary>
        /// Action device group membership mask
        /// </summary>
        Integer ActionGroupMask { get; set; }

        /// <summary>
        /// Specifies the action device identifier for which the action signal is targeted.
        /// </summary>
        Integer ActionDeviceKey { get; set; }

        /// <summary>
        /// Specifies the behaviour of Action Command mode handling.
        /// </summary>
        Enumeration ActionUnconditionalMode { get; set; }

        /// <summary>
        /// Specifies Action Signal to send.
        /// </summary>
        Enumeration ActionSelector { get; set; }

        #region Categories

        /// <summary>
        /// AnalogControl
        /// </summary>
        #endregion

        /// <summary>
        /// Controls whether the Analog Black Level correction is enabled.
        /// </summary>
        BoolNode BlackLevelClampingEnable { get; set; }

        /// <summary>
        /// Sets the current automatic white balancing mode. It is effective when the BalanceRatioSelector is in ratio input mode.
        /// </summary>
        Enumeration BalanceWhiteAuto { get; set; }

        /// <summary>
        /// Sets the sharpening threshold used in the sharpening correction.
        /// </summary>
        Float SharpeningThreshold { get; set; }

        /// <summary>
        /// Sets whether the automatic sharpening is enabled.Refer to the feature implementation for more details about the sharpening correction block.
        /// </summary>
        BoolNode SharpeningAuto { get; set; }

        /// <summary>
        /// Sets the value for the sharpening correction. Refer to the feature implementation for more details about the sharpening correction block.
        /// </summary>
        Float Sharpening { get; set; }

        /// <summary>
        /// Selects the R, G or B ratio to control when performing a manual white balance (BalanceWhiteAuto is Off).
        /// </summary>
        Enumeration BalanceRatioSelector { get; set; }

        /// <summary>
        /// Sets the hardware method used to increase the gain.
        /// </summary>
        Enumeration GainConversion { get; set; }

        /// <summary>
        /// Sets the raw black level to use when the FFC gain correction is enabled. It specifies the amount that will be subtracted from the signal after the digital gain application. Refer to the feature implementation for more details about the BlackLevel correction.
        /// </summary>
        Integer BlackLevelRaw { get; set; }

        /// <summary>
        /// Sets Gamma value to apply when the Gamma correction is enabled. Refer to the feature implementation for more details about the Gamma correction.
        /// </summary>
        Float Gamma { get; set; }

        /// <summary>
        /// Selects the gain automatic algorithm used when performing gain correction.
        /// </summary>
        Enumeration GainAuto { get; set; }

        /// <summary>
        /// Selects which Black Level is affected by all Black Level features.
        /// </summary>
        Enumeration BlackLevelSelector { get; set; }

        /// <summary>
        /// Enables the gamma correction.
        /// </summary>
        BoolNode GammaEnable { get; set; }

        /// <summary>
        /// Sets the analog balance ratio value to apply as defined by the BalanceRatioSelector. The sensor pixel colors information is divide by this number.
        /// </summary>
        Float BalanceRatio { get; set; }

        /// <summary>
        /// Select which gain to adjust. On color cameras, selecting AnalogAll is equivalent to modifying the White Balance.
        /// </summary>
        Enumeration GainSelector { get; set; }

        /// <summary>
        /// Sets the black level to be applied to the image.
        /// </summary>
        Float BlackLevel { get; set; }

        /// <summary>
        /// Enables the sharpening correction.
        /// </summary>
        BoolNode SharpeningEnable { get; set; }

        /// <summary>
        /// Sets the vertical offset used to define the auto exposure area (AAS) of interest.
        /// </summary>
        Integer AasRoiOffsetY { get; set; }

        /// <summary>
        /// Sets the horizontal offset used to define the auto exposure area (AAS) of interest.
        /// </summary>
        Integer AasRoiOffsetX { get; set; }

        /// <summary>
        /// Sets the auto exposure control priority.
        /// </summary>
        Enumeration AutoExposureControlPriority { get; set; }

        /// <summary>
        /// Sets the lower limit that the auto white balance ratio must not exceed.
        /// </summary>
        Float BalanceWhiteAutoLowerLimit { get; set; }

        /// <summary>
        /// Sets the damping of auto white balancing processing.
        /// </summary>
        Float BalanceWhiteAutoDamping { get; set; }

        /// <summary>
        /// Sets the height of the auto exposure area (AAS) of interest.
        /// </summary>
        Integer AasRoiHeight { get; set; }

        /// <summary>
        /// Sets the upper limit that the auto exposure grey value must not exceed.
        /// </summary>
        Float AutoExposureGreyValueUpperLimit { get; set; }

        /// <summary>
        /// Sets the target grey value for auto exposure.
        /// </summary>
        Float AutoExposureTargetGreyValue { get; set; }

        /// <summary>
        /// Sets the lower limit of the gain value that the auto exposure function must not exceed.
        /// </summary>
        Float AutoExposureGainLowerLimit { get; set; }

        /// <summary>
        /// Sets the lower limit that the automatic exposure grey value must not fall below.
        /// </summary>
        Float AutoExposureGreyValueLowerLimit { get; set; }

        /// <summary>
        /// Sets the automatic exposure metering mode.
        /// </summary>
        Enumeration AutoExposureMeteringMode { get; set; }

        /// <summary>
        /// Sets the upper limit of the exposure time value that the automatic exposure function must not exceed.
        /// </summary>
        Float AutoExposureExposureTimeUpperLimit { get; set; }

        /// <summary>
        /// Sets the upper limit of the gain value that the automatic exposure function must not exceed.
        /// </summary>
        Float AutoExposureGainUpperLimit { get; set; }

        /// <summary>
        /// Setups the damping of auto exposure control loop.
        /// </summary>
        Float AutoExposureControlLoopDamping { get; set; }

        /// <summary>
        /// Used to compensate the exposure level.
        /// </summary>
        Float AutoExposureEVCompensation { get; set; }

        /// <summary>
        /// Sets the lower limit of the exposure time value that the automatic exposure function must not fall below.
        /// </summary>
        Float AutoExposureExposureTimeLowerLimit { get; set; }

        /// <summary>
        /// Sets the current automatic white balancing profile mode.
        /// </summary>
        Enumeration BalanceWhiteAutoProfile { get; set; }

        /// <summary>
        /// Select the automatic functions algorithm to influence. Used to set the algorithm need to change CG parameter of camera.
        /// </summary>
        Enumeration AutoAlgorithmSelector { get; set; }

        /// <summary>
        /// Sets if the target grey value for auto exposure is manual or based on the lighting conditions.
        /// </summary>
        Enumeration AutoExposureTargetGreyValueAuto { get; set; }

        /// <summary>
        /// Enables auto exposure of interest.
        /// </summary>
        BoolNode AasRoiEnable { get; set; }

        /// <summary>
        /// Selects the auto exposure lighting mode. It is set according to the overall lighting conditions.
        /// </summary>
        Enumeration AutoExposureLightingMode { get; set; }

        /// <summary>
        /// Sets the width of the auto exposure area (AAS) of interest.
        /// </summary>
        Integer AasRoiWidth { get; set; }

        /// <summary>
        /// Sets the upper limit that the auto-white balance ratio must not exceed.
        /// </summary>
        Float BalanceWhiteAutoUpperLimit { get; set; }

        #region Categories

        /// <summary>
        /// ChunkDataControl
        /// </summary>
        #endregion

        /// <summary>
        /// Enabled if BlackLevel is active.
        /// </summary>
        Float ChunkBlackLevel { get; set; }

        /// <summary>
        /// FrameID of the image to which the chunk data is related
        /// </summary>
        Integer ChunkFrameID { get; set; }

        /// <summary>
        /// 
        ///         Represents the logical state of all lines at the time of chunk data generation.
        ///         A bit value of 0 indicates a low state.
        ///         A bit value of 1 indicates a high state.
        ///         The bit position of each single line inside the chunk data can be read from the respective LineStatusAll node, LineIndex bitfield.
        ///       
        /// </summary>
        Integer ChunkLineStatusAll { get; set; }

        /// <summary>
        /// Ready only register that contains the data that are stored in the reception buffer of the serial port just before the end of the image acquisition.
        /// </summary>
        StringNode ChunkSerialData { get; set; }

        /// <summary>
        /// Data rate of device in bytes per second on the interconnect at time of frame transmission.
        /// </summary>
        Integer ChunkCurrentDatarate { get; set; }

        /// <summary>
        /// Exposure time used to capture the image to which chunk data is related
        /// </summary>
        Float ChunkExposureTime { get; set; }

        /// <summary>
        /// Indicate whether the serial port reception overflow condition was set at the time when the frame id transmitted
        /// </summary>
        BoolNode ChunkSerialReceiveOverflow { get; set; }

        /// <summary>
        /// Timestamp of the chunk data
        /// </summary>
        Integer ChunkTimestamp { get; set; }

        /// <summary>
        /// Returns the status of chunk mode. Not to be confused with ChunkModeActive parameter which determines whether or not the chunks are appended to the image.
        /// </summary>
        BoolNode ChunkModeActive { get; set; }

        /// <summary>
        /// 
        ///         Represents the logical state of all lines at the end of the exposure of the current image.
        ///         A bit value of 0 indicates a low state.
        ///         A bit value of 1 indicates a high state.
        ///         The bit position of each single line inside the chunk data can be read from the respective LineStatusAll node, LineIndex bitfield.
        ///       
        /// </summary>
        Integer ChunkExposureEndLineStatusAll { get; set; }

        /// <summary>
        /// Selects which gain is affected by Gain features. On color cameras, selecting AnalogAll is equivalent to modifying the White Balance.
        /// </summary>
        Enumeration ChunkGainSelector { get; set; }

        /// <summary>
        /// Specifies the chunk to enable or to access.
        /// </summary>
        Enumeration ChunkSelector { get; set; }

        /// <summary>
        /// Selects which Black Level is affected by all Black Level features.
        /// </summary>
        Enumeration ChunkBlackLevelSelector { get; set; }

        /// <summary>
        /// Width of the chunk image
        /// </summary>
        Integer ChunkWidth { get; set; }

        /// <summary>
        /// Data of a captured frame as an image
        /// </summary>
        Integer ChunkImage { get; set; }

        /// <summary>
        /// Height of the chunk image
        /// </summary>
        Integer ChunkHeight { get; set; }

        /// <summary>
        /// Pixel format of the chunk image
        /// </summary>
        Enumeration ChunkPixelFormat { get; set; }

        /// <summary>
        /// Gain used to capture the image to which chunk data is related
        /// </summary>
        Float ChunkGain { get; set; }

        /// <summary>
        /// Index of the set active at the time of the image acquisition.
        /// </summary>
        Integer ChunkSequencerSetActive { get; set; }

        /// <summary>
        /// The compression ratio resulting from all types of enabled image compression. (Not compression saturation)
        /// </summary>
        Float ChunkCompressionRatio { get; set; }

        /// <summary>
        /// CRC of chunk image
        /// </summary>
        Integer ChunkCRC { get; set; }

        /// <summary>
        /// X offset of the chunk image
        /// </summary>
        Integer ChunkOffsetX { get; set; }

        /// <summary>
        /// Y offset of the chunk image
        /// </summary>
        Integer ChunkOffsetY { get; set; }

        /// <summary>
        /// Enables the selected chunk data
        /// </summary>
        BoolNode ChunkEnable { get; set; }

        /// <summary>
        /// Bitset of:
        ///         1 (LSB) = ADC saturation
        ///         2 = LUT saturation
        ///o3 (MSB) = FIFO saturation
        ///      
        /// </summary>
        Integer ChunkCompressionMode { get; set; }

        /// <summary>
        /// Size of the chunk serial data in bytes.
        /// </summary>
        Integer ChunkSerialDataLength { get; set; }

        #region Categories

        /// <summary>
        /// CLConfigurationControl
        /// </summary>
        #endregion

        /// <summary>
        /// Set the Framegrabber xml file from camera. The available value depend on the connected Framegrabber.
        /// </summary>
        Enumeration ClConfiguration { get; set; }

        /// <summary>
        /// Get the number of time slots present in Linescan camera. Indicates the number of exposures it has in its sensor with 1 frame. Dependent on the sensor.
        /// </summary>
        Enumeration ClTimeSlotsCount { get; set; }

        #region Categories

        /// <summary>
        /// ColorTransformationControl
        /// </summary>
        #endregion

        /// <summary>
        /// Value to use in the Color Transformation Selector. The value can be between -4 and 4.
        /// </summary>
        Float ColorTransformationValue { get; set; }

        /// <summary>
        /// Activates the Color Transformation Module. If it's false the value by default is R=1, G=0 and B=0.
        /// </summary>
        BoolNode ColorTransformationEnable { get; set; }

        /// <summary>
        /// Selects which of four available Color Transformation Modules to use with currently selected color transformation type.
        /// </summary>
        Enumeration ColorTransformationSelector { get; set; }

        /// <summary>
        /// Designate the light source for the RGB color model.
        /// </summary>
        Enumeration RgbTransformLightSource { get; set; }

        /// <summary>
        /// Sets the saturation value when the saturation is enabled.
        /// </summary>
        Float Saturation { get; set; }

        /// <summary>
        /// Enables to adjust a saturation value.
        /// </summary>
        BoolNode SaturationEnable { get; set; }

        /// <summary>
        /// Selects the matrix entry to be set or read.
        /// </summary>
        Enumeration ColorTransformationValueSelector { get; set; }

        #region Categories

        /// <summary>
        /// CounterAndTimerControl
        /// </summary>
        #endregion

        /// <summary>
        /// Returns the value of the counter when it was last reset by a reset event.
        /// </summary>
        Integer CounterValueAtReset { get; set; }

        /// <summary>
        /// Select the event source that trigger the counter.
        /// </summary>
        Enumeration CounterTriggerSource { get; set; }

        /// <summary>
        /// Selects the type of event that will trigger the counter.
        /// </summary>
        Enumeration CounterEventActivation { get; set; }

        /// <summary>
        /// Sets the duration (or number of events) before the CounterEnd event is generated.
        /// </summary>
        Integer CounterDuration { get; set; }

        /// <summary>
        /// Sets the Activation mode of the signal that will reset the given or currently selected Counter of the camera. These parameters are taken into account only if the CounterResetSource parameter is set to "Software" or "Line".
        /// </summary>
        Enumeration CounterResetActivation { get; set; }

        /// <summary>
        /// Sets the Activation mode of the signal that will trigger the currently selected Counter of the camera. Taken into account only if "None" is not selected for the CounterResetSource parameter.
        /// </summary>
        Enumeration CounterTriggerActivation { get; set; }

        /// <summary>
        /// Reads the current value of the counter or enables to set a new value to the counter.
        /// </summary>
        Integer CounterValue { get; set; }

        /// <summary>
        /// Select which Counter functionality is configured when other counters parameters are accessed.
        /// </summary>
        Enumeration CounterSelector { get; set; }

        /// <summary>
        /// Reads the current status of the counter.
        /// </summary>
        Enumeration CounterStatus { get; set; }

        /// <summary>
        /// Sets the number of events before the counter reaches the count required to generate a CounterStart event.
        /// </summary>
        Integer CounterDelay { get; set; }

        /// <summary>
        /// Select which kind of signal will reset the currently selected Counter.
        /// </summary>
        Enumeration CounterResetSource { get; set; }

        /// <summary>
        /// Selects the type of event that will be counted by the Counter (input signal, register access).
        /// </summary>
        Enumeration CounterEventSource { get; set; }

        #region Categories

        /// <summary>
        /// DefectsControl
        /// </summary>
        #endregion

        /// <summary>
        /// Defines the index for future defect table operations (SET/GET).
        /// </summary>
        Integer DefectTableIndex { get; set; }

        /// <summary>
        /// Reset the defect table back to factory settings.
        /// </summary>
        Command DefectTableFactoryRestore { get; set; }

        /// <summary>
        /// Set the vertical (y) coordinate of the defective pixel.
        /// </summary>
        Integer DefectTableCoordinateY { get; set; }

        /// <summary>
        /// Save defect tables to the device.
        /// </summary>
        Command DefectTableSave { get; set; }

        /// <summary>
        /// Selects the defect correction algorithm.
        /// </summary>
        Enumeration DefectCorrectionMode { get; set; }

        /// <summary>
        /// Set the horizontal (x) coordinate of the defective pixel.
        /// </summary>
        Integer DefectTableCoordinateX { get; set; }

        /// <summary>
        /// Quantity of pixels assigned to the camera.
        /// </summary>
        Integer DefectTablePixelCount { get; set; }

        /// <summary>
        /// Identifies the defect table corresponding to the selected sensor.
        /// </summary>
        Integer DefectTableSensor { get; set; }

        /// <summary>
        /// Controls the enable state of Static DSNU/PR Ram.
        /// </summary>
        BoolNode DefectCorrectStaticEnable { get; set; }

        /// <summary>
        /// Transfers the presently indexed defect from the camera.
        /// </summary>
        Command DefectTableApply { get; set; }

        #region Categories

        /// <summary>
        /// DeviceControl
        /// </summary>
        #endregion

        /// <summary>
        /// Retrieves the Latched timestamp value.
        /// </summary>
        Integer TimestampLatchValue { get; set; }

        /// <summary>
        /// Resets the timestamp counter.
        /// </summary>
        Command TimestampReset { get; set; }

        /// <summary>
        /// Device user id (defined by user).
        /// </summary>
        StringNode DeviceUserID { get; set; }

        /// <summary>
        /// Device temperature in degree Celsius.
        /// </summary>
        Float DeviceTemperature { get; set; }

        /// <summary>
        /// Maximum device reset time in milliseconds.
        /// </summary>
        Integer MaxDeviceResetTime { get; set; }

        /// <summary>
        /// Minor version of the Transport Layer specified in use.
        /// </summary>
        Integer DeviceTLVersionMinor { get; set; }

        /// <summary>
        /// Device serial number.
        /// </summary>
        StringNode DeviceSerialNumber { get; set; }

        /// <summary>
        /// Device vendor name.
        /// </summary>
        StringNode DeviceVendorName { get; set; }

        /// <summary>
        /// Indicates the endianess of the device configuration registers. Note, endianess of bootstrap registers, are always little endian.(ro)
        /// </summary>
        Enumeration DeviceRegistersEndianness { get; set; }

        /// <summary>
        /// Provides extended manufacturer information about the device. Corresponds to SBRM::GetDeviceManufacturerInfo which is generic but not accessible to GenApi.
        /// </summary>
        StringNode DeviceManufacturerInfo { get; set; }

        /// <summary>
        /// Report (and select) the link configuration of the device.
        /// </summary>
        Integer DeviceLinkSpeed { get; set; }

        /// <summary>
        /// Number of 100 nanosecond time units that the device has been powered, not resetting when re-established.
        /// </summary>
        Integer LinkUptime { get; set; }

        /// <summary>
        /// 
        ///             Indicates the number of event channels supported by the device.
        ///           
        /// </summary>
        Integer DeviceEventChannelCount { get; set; }

        /// <summary>
        /// Latches the current timestamp counter into TimestampLatchValue.
        /// </summary>
        Command TimestampLatch { get; set; }

        /// <summary>
        /// Identifier for 'pixel' scan type. Area scan is the scan type for area scan cameras. Line scan is the scan type for line scan cameras.
        /// </summary>
        Enumeration DeviceScanType { get; set; }

        /// <summary>
        /// This command will reset the device to a power up state.
        /// </summary>
        Command DeviceReset { get; set; }

        /// <summary>
        /// Character set used by the device
        /// </summary>
        Enumeration DeviceCharacterSet { get; set; }

        /// <summary>
        /// Controls the current device link throughput limit in bytes per second. If the feature is implemented, the write access values are rounded without error to the closest valid value. Refer to the camera user manual for a description of valid values.
        /// </summary>
        Integer DeviceLinkThroughputLimit { get; set; }

        /// <summary>
        /// Firmware version of the device.
        /// </summary>
        StringNode DeviceFirmwareVersion { get; set; }

        /// <summary>
        /// 
        ///             Indicates the number of stream channels supported by the device.
        ///           
        /// </summary>
        Integer DeviceStreamChannelCount { get; set; }

        /// <summary>
        /// Major version of the GenCP protocol status.
        /// </summary>
        Integer DeviceGenCPVersionMajor { get; set; }

        /// <summary>
        /// Type of Transport Layer used by the device to connect to the host.
        /// </summary>
        Enumeration DeviceTLType { get; set; }

        /// <summary>
        /// Version of the device.
        /// </summary>
        StringNode DeviceVersion { get; set; }

        /// <summary>
        /// Selects the (logical) power supply to control or read back.
        /// </summary>
        Enumeration DevicePowerSupplySelector { get; set; }

        /// <summary>
        /// Short sensor description
        /// </summary>
        StringNode SensorDescription { get; set; }

        /// <summary>
        /// Device model name.
        /// </summary>
        StringNode DeviceModelName { get; set; }

        /// <summary>
        /// Major version of the Transport Layer specified in use.
        /// </summary>
        Integer DeviceTLVersionMajor { get; set; }

        /// <summary>
        /// Line Selector for which Temperature is read when Value is read.
        /// </summary>
        Enumeration DeviceTemperatureSelector { get; set; }

        /// <summary>
        /// 
        ///             Links the value read stored in TimestampLatchValue with the timestamp counter theoretical increment between two events.
        ///          
        /// </summary>
        Integer TimestampIncrement { get; set; }

        /// <summary>
        /// Returns the number of values available for this enumeration.
        /// </summary>
        Integer EnumerationCount { get; set; }

        /// <summary>
        /// 
        ///             This parameters represents the power suppy value of the selected branch with the DevicePowerSupplySelector.
        ///           
        /// </summary>
        Float PowerSupplyCurrent { get; set; }

        /// <summary>
        /// Unique identifier of the device
        /// </summary>
        StringNode DeviceID { get; set; }

        /// <summary>
        /// 
        ///             Number of 100 nanosecond time units that the device has been powered since the power up of the device.
        ///           
        /// </summary>
        Integer DeviceUptime { get; set; }

        /// <summary>
        /// Reports the current device link throughput in bytes per second. This may take the reserved bandwidth for transmissions into account.
        /// </summary>
        Integer DeviceLinkCurrentThroughput { get; set; }

        /// <summary>
        /// 
        ///             This represents the maximum throughput of the device when AcquisitionFrameRateControlling Mode is OFF. All the parameters for control layers have no impact to this parameter value.
        ///           
        /// </summary>
        Integer DeviceMaxThroughput { get; set; }

        /// <summary>
        /// 
        ///             This parameter passes to the intereconnect layer the value of DeviceLinkBandwidthReserve to use.
        ///           
        /// </summary>
        Integer ControlPacketsReservedBandwidth { get; set; }

        /// <summary>
        /// Returns all user sets to factory state. Always available in Expert or Guru visibilities. Can't be changed if any of the TLParamsLocked is set.
        /// </summary>
        Command FactoryReset { get; set; }

        /// <summary>
        /// Indicates if the camera has a chroma sensor (color) or a luma sensor (monochrome).
        /// </summary>
        Enumeration DeviceSensorChroma { get; set; }

        /// <summary>
        /// 
        ///             This parameter is a Float feature.
        ///             This parameter represents the power suppy value of the selected branch with the DevicePowerSupplySelector.
        ///           
        /// </summary>
        Float PowerSupplyVoltage { get; set; }

        /// <summary>
        /// On camera that doesn't have indicator control (that can control the camera status indicator color), this value is always "Inactive".
        /// </summary>
        Enumeration DeviceIndicatorMode { get; set; }

        /// <summary>
        /// Represents the percentage out of the interconnect bandwidth that is reserved for transmissions. A value of zero means no reserve has been specified.
        /// </summary>
        Float DeviceLinkBandwidthReserve { get; set; }

        /// <summary>
        /// Minor version of the GenCP protocol status.
        /// </summary>
        Integer DeviceGenCPVersionMinor { get; set; }

        #region Categories

        /// <summary>
        /// DigitalIOControl
        /// </summary>
        #endregion

        /// <summary>
        /// Controls if the physical Line is used to Input or Output a signal.
        /// </summary>
        Enumeration LineMode { get; set; }

        /// <summary>
        /// Sets the value of the selected output bit.
        /// </summary>
        BoolNode UserOutputValue { get; set; }

        /// <summary>
        /// Selects the external power supply to configure.
        /// </summary>
        Enumeration ExternalVoltageSelector { get; set; }

        /// <summary>
        /// Specifies the External Power Supply Voltage.
        /// </summary>
        Float ExternalVoltageValue { get; set; }

        /// <summary>
        /// Electrical format of the Line.
        /// </summary>
        Enumeration LineFormat { get; set; }

        /// <summary>
        /// Specifies the exposure behaviour. When the trigger is set to AcquisitionStart in single frame mode, this option will discard frames during readout..
        /// </summary>
        Enumeration ExposureActiveMode { get; set; }

        /// <summary>
        /// Controls the inverter of the selected input or output Line.
        /// </summary>
        BoolNode LineInverter { get; set; }

        /// <summary>
        /// Specifies the duration (in seconds) of the input line debouncer.
        /// </summary>
        Float LineFilterWidth { get; set; }

        /// <summary>
        /// Enables the CXP 3.3V power.
        /// </summary>
        BoolNode V3_3Enable { get; set; }

        /// <summary>
        /// Enables the external power supply.
        /// </summary>
        BoolNode ExternalVoltageEnable { get; set; }

        /// <summary>
        /// Selects which internal acquisition or I/O control signal to output on the selected User Output line.
        /// </summary>
        Enumeration LineSource { get; set; }

        /// <summary>
        /// Specifies the behaviour of the digital input line filter. Filter could be Off, De-bounce (a stable high or low input level longer than a defined duration) or Level Stabilized (input signal need to be present a certain amount of time to be detected). Note that if the IO feature is implemented this feature might depend on the LineMode.
        /// </summary>
        Enumeration LineInputFilterSelector { get; set; }

        /// <summary>
        /// Sets the value of all selected output bits.
        /// </summary>
        Integer UserOutputValueAll { get; set; }

        /// <summary>
        /// Returns the current status of the selected input or output Line.
        /// </summary>
        BoolNode LineStatus { get; set; }

        /// <summary>
        /// Selects the physical line (or pin) of the external device connector to configure.
        /// </summary>
        Enumeration LineSelector { get; set; }

        /// <summary>
        /// Selects which bit of the User Output register is accessed using the UserOutputValue selector.
        /// </summary>
        Enumeration UserOutputSelector { get; set; }

        #region Categories

        /// <summary>
        /// EventControl
        /// </summary>
        #endregion

        /// <summary>
        /// Event identifier of the Test event.
        /// </summary>
        Integer EventTest { get; set; }

        /// <summary>
        /// Event timestamp of the Test event.
        /// </summary>
        Integer EventTestTimestamp { get; set; }

        /// <summary>
        /// Event identifier of the ExposureEnd event.
        /// </summary>
        Integer EventExposureEnd { get; set; }

        /// <summary>
        /// Event timestamp of the ExposureEnd event.
        /// </summary>
        Integer EventExposureEndTimestamp { get; set; }

        /// <summary>
        /// Event frame id of the ExposureEnd event.
        /// </summary>
        Integer EventExposureEndFrameID { get; set; }

        /// <summary>
        /// Event identifier of the Error event.
        /// </summary>
        Integer EventError { get; set; }

        /// <summary>
        /// Event timestamp of the Error event.
        /// </summary>
        Integer EventErrorTimestamp { get; set; }

        /// <summary>
        /// Event unique frame id of the Error event.
        /// </summary>
        Integer EventErrorFrameID { get; set; }

        /// <summary>
        /// Returns the error code of the last event error that occurred.
        /// </summary>
        Integer EventErrorCode { get; set; }

        /// <summary>
        /// Selects the events to handle.
        /// </summary>
        Enumeration EventSelector { get; set; }

        /// <summary>
        /// Event Identifier of the Serial Port Receive event.
        /// </summary>
        Integer EventSerialPortReceive { get; set; }

        /// <summary>
        /// Returns the data for the receive serial port event that just occurred.
        /// </summary>
        StringNode EventSerialData { get; set; }

        /// <summary>
        /// Returns the number of bytes that compose the serial event data.
        /// </summary>
        Integer EventSerialDataLength { get; set; }

        /// <summary>
        /// Event timestamp of the Serial Port Receive event.
        /// </summary>
        Integer EventSerialPortReceiveTimestamp { get; set; }

        /// <summary>
        /// Serial receive counter overflow status for receive serial port event that just occurred.
        /// </summary>
        BoolNode EventSerialReceiveOverflow { get; set; }

        /// <summary>
        /// 
        ///         Control if the event notification will be transmitted from device to host or not.
        ///         And in some case the recommended notification (Polling or Event)
        ///         for configurability, depending on the GenICam<sup>TM</sup> modules that are in used and implemented.
        ///       
        /// </summary>
        Enumeration EventNotification { get; set; }

        /// <summary>
        /// The file access index for read/write operation.
        /// </summary>
        Integer FileAccessOffset { get; set; }

        /// <summary>
        /// The file access length for read/write operation.
        /// </summary>
        Integer FileAccessLength { get; set; }

        /// <summary>
        /// The file operation execution status.
        /// </summary>
        Enumeration FileOperationStatus { get; set; }

        /// <summary>
        /// The file operation to be executed.
        /// </summary>
        Command FileOperationExecute { get; set; }

        /// <summary>
        /// The access mode of a selected file.
        /// </summary>
        Enumeration FileOpenMode { get; set; }

        /// <summary>
        /// The file operation result. For Read and write operation,
        ///         this value reports the number of successful read or written bytes starting from the requested offset.
        /// </summary>
        Integer FileOperationResult { get; set; }

        /// <summary>
        /// The target file operation.
        /// </summary>
        Enumeration FileOperationSelector { get; set; }

        /// <summary>
        /// Selects the target file in the device.
        /// </summary>
        Enumeration FileSelector { get; set; }

        /// <summary>
        /// Selects the target file size in Bytes.
        /// </summary>
        Integer FileSize { get; set; }

        /// <summary>
        /// Selects which gain is affected by the BSI Flat-field Correction. On color cameras, selecting AnalogAll is equivalent to modifying the White Balance.
        /// </summary>
        Enumeration BsiFlatFieldCorrectionGainSelector { get; set; }

        /// <summary>
        /// Sets the automatic mode for the BSI Flat-field Correction (FFC).
        /// </summary>
        Enumeration BsiFlatFieldCorrectionAuto { get; set; }

        /// <summary>
        /// Controls the BSI Flat-field Correction automatic damping processing.
        /// </summary>
        Float BsiFlatFieldCorrectionAutoDamping { get; set; }

        /// <summary>
        /// Controls the Flat-field Correction calibration mode.
        /// </summary>
        Enumeration FfcMode { get; set; }

        /// <summary>
        /// Enables the Scene Illumination InhomogeneityCorrection (SII).
        /// </summary>
        BoolNode BsiFlatFieldCorrectionEnable { get; set; }

        /// <summary>
        /// The amount of gain used for user table.
        /// </summary>
        Float FfcUserGain { get; set; }

        /// <summary>
        /// Horizontal start position for displaying a user table.
        /// </summary>
        Integer FfcUserTableXCoordinate { get; set; }

        /// <summary>
        /// The amount of offset used for user table.
        /// </summary>
        Integer FfcUserOffset { get; set; }

        /// <summary>
        /// Send message to SII Device to save the current user table.
        /// </summary>
        Command FfcUserTableSave { get; set; }

        /// <summary>
        /// Send message to SII Device to revert to factory table.
        /// </summary>
        Command FfcUserTableReset { get; set; }

        #region Categories

        /// <summary>
        /// FeatureAccessControl
        /// </summary>
        #endregion

        /// <summary>
        /// Sets the amount of gain to apply to the image.
        /// </summary>
        Float BsiFlatFieldCorrectionGain { get; set; }

        /// <summary>
        /// Enables the Device's Flat-field Correction (FFC) for the Sensor.
        /// </summary>
        BoolNode FfcEnable { get; set; }

        #region Categories

        /// <summary>
        /// FormatControl
        /// </summary>
        #endregion

        /// <summary>
        /// Selects the direction to Binning.
        /// </summary>
        Enumeration BinningSelector { get; set; }

        /// <summary>
        /// Returns the minimal black/white value. It represents the range used for count values in the histogram.
        /// </summary>
        Integer PixelDynamicRangeMin { get; set; }

        /// <summary>
        /// Threshold value of device Datarate must not exceed when compression mode is on.
        /// </summary>
        Integer MaxDatarateThreshold { get; set; }

        /// <summary>
        /// Specifies the Width for Multi-ROIs.
        /// </summary>
        Integer MultiRoiWidth { get; set; }

        /// <summary>
        /// Returns the maximal black/white value. It presents the range used for count values in the histogram.
        /// </summary>
        Integer PixelDynamicRangeMax { get; set; }

        /// <summary>
        /// Horizontal Binning factor.
        /// </summary>
        Integer BinningHorizontal { get; set; }

        /// <summary>
        /// Selects which internal Test Pattern Generator to control.
        /// </summary>
        Enumeration TestPatternGeneratorSelector { get; set; }

        /// <summary>
        /// Specifies the Multi-ROI region to be configured.
        /// </summary>
        Enumeration MultiRoiSelector { get; set; }

        /// <summary>
        /// Controls whether or not the camera reverses the readout of the x-axis.
        /// </summary>
        BoolNode ReverseX { get; set; }

        /// <summary>
        /// Controls whether or not the camera reverses the readout of the y-axis.
        /// </summary>
        BoolNode ReverseY { get; set; }

        /// <summary>
        /// Selects the type of test pattern that is generated by the device as image source.
        /// </summary>
        Enumeration TestPattern { get; set; }

        /// <summary>
        /// Offset Y of the region of interest for Multi ROI.
        /// </summary>
        Integer MultiRoiOffsetY { get; set; }

        /// <summary>
        /// Offset X of the region of interest for Multi ROI.
        /// </summary>
        Integer MultiRoiOffsetX { get; set; }

        /// <summary>
        /// Returns the type of filter that is properly placed over the pixels for the color acquisition. RGB and BGR return the same value. The same rule apply for RGBa and BGRa (a in this context stands for alpha).
        /// </summary>
        Enumeration PixelColorFilter { get; set; }

        /// <summary>
        /// Maximum width, in pixels, that can be specified to the device. It represents the maximum width of a sensor.
        /// </summary>
        Integer WidthMax { get; set; }

        /// <summary>
        /// Specifies number of Multi-ROI region.
        /// </summary>
        Integer MultiRoiWindows { get; set; }

        /// <summary>
        /// Format of the pixels of the image.
        /// </summary>
        Enumeration PixelFormat { get; set; }

        /// <summary>
        /// Controls the number of frames not output due to input into the compression unit not ready.
        /// </summary>
        Integer CompressedFrameDropCount { get; set; }

        /// <summary>
        /// Controls the policy regarding saturation when in lossy compression mode.
        /// </summary>
        Enumeration CompressionSaturationPriority { get; set; }

        /// <summary>
        /// Vertical Binning factor.
        /// </summary>
        Integer BinningVertical { get; set; }

        /// <summary>
        /// Specifies Height for Multi-ROIs region.
        /// </summary>
        Integer MultiRoiHeight { get; set; }

        /// <summary>
        /// Represents all errors in failureBits for the MultiROI
        /// </summary>
        Integer MultiRoiConfigurationInvalidReasonAll { get; set; }

        /// <summary>
        /// Enables multiple separate regions of interest in the sensor area.
        /// </summary>
        BoolNode MultiRoiFeatureEnable { get; set; }

        /// <summary>
        /// Controls the enable state of adaptive real time compression
        /// </summary>
        BoolNode AdaptiveCompressionEnable { get; set; }

        /// <summary>
        /// Sets the bitdepth of analog to digital converter for specific pixel format.
        /// </summary>
        Enumeration AdcBitDepth { get; set; }

        /// <summary>
        /// 
        ///         Returns all active components.
        ///         The value of this node is the bitmask of all enabled components. For example, value 5 provides two components enabled (bit0 and bit2).
        ///       
        /// </summary>
        Integer ComponentActiveCount { get; set; }

        /// <summary>
        /// Specifies the maximal height in pixels which can be selected.
        /// </summary>
        Integer HeightMax { get; set; }

        /// <summary>
        /// Selects the type of data component to output. This feature is very device specific, please refer to the device specification.
        /// </summary>
        Enumeration ComponentSelector { get; set; }

        /// <summary>
        /// Enables multiple separate regions of interest in the sensor area.
        /// </summary>
        BoolNode MultiRoiEnable { get; set; }

        /// <summary>
        /// Controls the amount of horizontal decimation.
        /// </summary>
        Integer DecimationHorizontal { get; set; }

        /// <summary>
        /// Returns the size in bits of a pixel of a pixel.
        /// </summary>
        Enumeration PixelSize { get; set; }

        /// <summary>
        /// Specifes height, in pixels, of the camera's sensor array. It defines the maximum height of the camera's sensor.
        /// </summary>
        Integer SensorHeight { get; set; }

        /// <summary>
        /// Selects the type of decimation to set.
        /// </summary>
        Enumeration DecimationSelector { get; set; }

        /// <summary>
        /// Enable/Disable Isp Black, Gain, Lut, Gamma.
        /// </summary>
        BoolNode IspEnable { get; set; }

        /// <summary>
        /// 
        ///         Sets the decimation mode of vertical decimation.
        ///         Sets how decimation is executed. For example with VerticalDecimation = 2 and values:
        ///             Discard: Line 1 and 3 are discarded and line 0, 2 are averaged.
        ///             Average: Average value of Line 0 and 1 and Average value value of Line 2 and 3 are averaged.
        ///       
        /// </summary>
        Enumeration DecimationHorizontalMode { get; set; }

        /// <summary>
        /// The type of ADPCM compression applied to the image. Zero values means no compression applied.
        /// </summary>
        Enumeration ImageCompressionMode { get; set; }

        /// <summary>
        /// Controls the amount of vertical decimation.
        /// </summary>
        Integer DecimationVertical { get; set; }

        /// <summary>
        /// Sets the decimation mode of horizontal decimation.
        /// </summary>
        Enumeration BinningHorizontalMode { get; set; }

        /// <summary>
        /// Display the reason why the MultiROI configure failed.
        /// </summary>
        Enumeration MultiRoiConfigurationInvalidReason { get; set; }

        /// <summary>
        /// 
        ///         Controls to which 'port' the current component is sent for processing.
        ///         while 'port' is typical implemented as a data stream.
        ///       
        /// </summary>
        Enumeration ComponentDestination { get; set; }

        /// <summary>
        /// Specifies the width, in pixels, of the camera's sensor array. It defines the maximum width of the camera's sensor.
        /// </summary>
        Integer SensorWidth { get; set; }

        /// <summary>
        /// Specifies whether or not the selected component will be processed.
        /// </summary>
        BoolNode ComponentEnable { get; set; }

        /// <summary>
        /// 
        ///         Sets the decimation mode of vertical decimation.
        ///         Sets how decimation is executed. For example with VerticalDecimation = 2 and values:
        ///             Discard: Line 1 and 3 are discarded and line 0, 2 are averaged.
        ///             Average: Average value of Line 0 and 1 and Average value value of Line 2 and 3 are averaged.
        ///       
        /// </summary>
        Enumeration DecimationVerticalMode { get; set; }

        /// <summary>
        /// Sets the decimation mode of vertical decimation.
        /// </summary>
        Enumeration BinningVerticalMode { get; set; }

        #region Categories

        /// <summary>
        /// LensShadingCorrectionControl
        /// </summary>
        #endregion

        /// <summary>
        /// Represents a version. V3.0 and V3.1 always have a step size of 32. Version "Off" is no corrections.
        /// </summary>
        Integer LensShadingCorrectionVersion { get; set; }

        /// <summary>
        /// Represents the step size used for the actual LSC version.
        /// </summary>
        Integer LensShadingCorrectionStepSize { get; set; }

        /// <summary>
        /// Initiates the calibration of the correction.
        /// </summary>
        Command LensShadingCorrectionCalibrationSetup { get; set; }

        /// <summary>
        /// Switches the output to the data instead of the image.
        /// </summary>
        Enumeration LensShadingCoefficientActiveSet { get; set; }

        /// <summary>
        /// Represents the current status of the calibration.
        /// </summary>
        StringNode LensShadingCorrectionCalibrationStatus { get; set; }

        /// <summary>
        /// Sets limit of the used analog gain.
        /// </summary>
        Integer LensShadingCorrectionCalibrationGainLimit { get; set; }

        /// <summary>
        /// Enables or disables the LSC.
        /// </summary>
        Enumeration LensShadingCorrectionMode { get; set; }

        /// <summary>
        /// Executes the calibration.
        /// </summary>
        Command LensShadingCorrectionCalibration { get; set; }

        #region Categories

        /// <summary>
        /// LogicBlockControl
        /// </summary>
        #endregion

        /// <summary>
        /// Selects the LUT row to read or write. Please refer to Table 7.1, and 7.2 for mode selection and value combination.
        /// </summary>
        Integer LogicBlockLUTRowIndex { get; set; }

        /// <summary>
        /// Selects the Logic Block (Camera Link) to configure.
        /// </summary>
        Enumeration LogicBlockSelector { get; set; }

        /// <summary>
        /// Sets the activation mode for the selected LUT input (bit). Please refer to Table 7.1, and 7.2 for mode selection and value combination.
        /// </summary>
        Enumeration LogicBlockLUTInputActivation { get; set; }

        /// <summary>
        /// Selects the Logic Block LUT input (bit) to configure. Please refer to Table 7.1, and 7.2 for mode selection and value combination.
        /// </summary>
        Enumeration LogicBlockLUTInputSelector { get; set; }

        /// <summary>
        /// Sets the source signal for the selected LUT input (bit).  Please refer to Table 7.1, and 7.2 for mode selection and value combination.
        /// </summary>
        Enumeration LogicBlockLUTInputSource { get; set; }

        /// <summary>
        /// Sets the value of the LUT bit selected by the LUTOutputSelector.  Please refer to Table 7.1, and 7.2 for mode selection and value combination.
        /// </summary>
        BoolNode LogicBlockLUTOutputValue { get; set; }

        /// <summary>
        /// Sets the value of the entire LUT row. Please refer to Table 7.1, and 7.2 for mode selection and value combination.
        /// </summary>
        Integer LogicBlockLUTOutputValueAll { get; set; }

        /// <summary>
        /// Selects the Logic Block LUT to configure.
        /// </summary>
        Enumeration LogicBlockLUTSelector { get; set; }

        #region Categories

        /// <summary>
        /// LUTControl
        /// </summary>
        #endregion

        /// <summary>
        /// Selects the location within the selected LUT where the values will be written. V3_1_SUBREG IN AND OUT ADDRESS;ADRESS;ADRESS V3_1_REG ADDRESS;ADRESS;ADRESS
        /// </summary>
        Integer LUTIndex { get; set; }

        /// <summary>
        /// Sets the LUT coefficients to access.
        /// </summary>
        Enumeration LUTSelector { get; set; }

        /// <summary>
        /// Activates the selected LUT.
        /// </summary>
        BoolNode LUTEnable { get; set; }

        /// <summary>
        /// Gets or sets the LUT index value. Please refer to the feature implementation for more details about the LUT working.
        /// </summary>
        Integer LUTValue { get; set; }

        #region Categories

        /// <summary>
        /// OutputScan3dHDRandDataPackingControl
        /// </summary>
        #endregion

        /// <summary>
        /// Sets value of invalid location is marked, e.g., disparity -1, or depth 0.
        /// </summary>
        Float Scan3dInvalidDataValue { get; set; }

        /// <summary>
        /// The focal length of the virtual image-forming camera.
        /// </summary>
        Float Scan3dFocalLength { get; set; }

        /// <summary>
        /// The offset on the coordinate system of the point cloud.
        ///         Joins with the x|y|z offset (translation) in CoordinateSystemTranslationValue inline data.
        /// </summary>
        Float Scan3dCoordinateOffset { get; set; }

        /// <summary>
        /// The baseline between the 3D point cloud and image sensor center. Unit in meter refer to Scan3dDistanceUnit. For virtual sensor applications, this can be set to 0 if the distance has already been measured between the object and the virtual image plane.
        /// </summary>
        Float Scan3dBaseline { get; set; }

        /// <summary>
        /// Principal point U coordinate, normalized to [0,1).
        /// </summary>
        Float Scan3dPrincipalPointU { get; set; }

        /// <summary>
        /// Principal point V coordinate, normalized to [0,1).
        /// </summary>
        Float Scan3dPrincipalPointV { get; set; }

        /// <summary>
        /// Marks the location (denoted by Scan3dInvalidDataValue) with no data. Sometimes called holes.
        /// </summary>
        BoolNode Scan3dInvalidDataFlag { get; set; }

        /// <summary>
        /// Scale of point cloud in the coordinate system. Controls the scale factor of points in x|y|z coordinates (camera coordinate system unless changed by Scan3dCoordinateSystemReference).
        /// </summary>
        Float Scan3dCoordinateScale { get; set; }

        #region Categories

        /// <summary>
        /// SequencerControl
        /// </summary>
        #endregion

        /// <summary>
        /// Index of the track processed by the selected sequencer set
        /// </summary>
        Integer SequencerPathSelector { get; set; }

        /// <summary>
        /// Specifies the activation mode of the sequencer trigger.
        /// </summary>
        Enumeration SequencerTriggerActivation { get; set; }

        /// <summary>
        /// Controls if the sequencer is configurable. When on, the sequencer is configurable and when off the sequencer is operating.
        /// </summary>
        Enumeration SequencerConfigurationMode { get; set; }

        /// <summary>
        /// Selects the next set to be used after the current set in the sequencer.
        /// </summary>
        Integer SequencerSetNext { get; set; }

        /// <summary>
        /// 
        ///         Selects the Sequencer Set that is made active by the SequencerSetLoad command.
        ///         SequencerSetLoad commands are only valid for the Sequencer Sets where it is implemented. Refer to
        ///         the camera user manual for the sets on which this command is valid.
        ///       
        /// </summary>
        Enumeration SequencerSetValid { get; set; }

        /// <summary>
        /// Selects the starting set in the sequence of sets.
        /// </summary>
        Integer SequencerSetStart { get; set; }

        /// <summary>
        /// Enables the sequencer.If the sequencer is in operation mode,setting this value to true will activate programmed sequences.
        /// </summary>
        Enumeration SequencerMode { get; set; }

        /// <summary>
        /// Returns a value indicating whether the sequencer configuration is valid. When wrong values are set for the number of sets, advance mode or the individual set parameters, the sequence is not valid.
        /// </summary>
        Enumeration SequencerConfigurationValid { get; set; }

        /// <summary>
        /// Controls or reads the sequence sets.
        /// </summary>
        Integer SequencerSetSelector { get; set; }

        /// <summary>
        /// 
        ///         Save the current sequencer set.
        ///         Refer to the camera's user manual for information on the other sets where the save operation is valid.
        ///       
        /// </summary>
        Command SequencerSetSave { get; set; }

        /// <summary>
        /// 
        ///         Loads a sequencer set into the current work space for reading or further modification.
        ///         The Sequencer Set selected becomes the source of the Features contained by the Set. For example, after executing
        ///         a SequenceSetLoad command with a Value of 4, you can read the Acquisition::gain in the current workspace as it existed when
        ///         Sequence Set 4 was saved.
        ///       
        /// </summary>
        Command SequencerSetLoad { get; set; }

        /// <summary>
        /// 
        ///         Specifies the input source that is used to trigger the next Set in the Sequencer.
        ///       
        /// </summary>
        Enumeration SequencerTriggerSource { get; set; }

        /// <summary>
        /// 
        ///         Enable the Sequencer Feature. Set to false to disable.
        ///       
        /// </summary>
        BoolNode SequencerFeatureEnable { get; set; }

        /// <summary>
        /// Operation that resets the sequencer configuration to factory settings.
        /// </summary>
        Command SequencerConfigurationReset { get; set; }

        #region Categories

        /// <summary>
        /// SerialPortControl
        /// </summary>
        #endregion

        /// <summary>
        /// Sets the number of stop bits when setting up the port.
        /// </summary>
        Enumeration SerialPortStopBits { get; set; }

        /// <summary>
        /// Returns the maximum number of characters that can be stored in the transmit serial port queue.
        /// </summary>
        Integer SerialTransmitQueueMaxCharacterCount { get; set; }

        /// <summary>
        /// Indicates the count of framing errors since the start of camera, connection establishment and event generation.
        /// </summary>
        Integer SerialReceiveFramingErrorCount { get; set; }

        /// <summary>
        /// Command causes clearing of the serial port receive queue.
        /// </summary>
        Command SerialReceiveQueueClear { get; set; }

        /// <summary>
        /// Returns the number of characters that currently reside in the transmit port queue.
        /// </summary>
        Integer SerialTransmitQueueCurrentCharacterCount { get; set; }

        /// <summary>
        /// Indicates the count of parity errors since the start of camera, connection establishment and event generation.
        /// </summary>
        Integer SerialReceiveParityErrorCount { get; set; }

        /// <summary>
        /// Sets the baud note of the device serial port.
        /// </summary>
        Enumeration SerialPortBaudRate { get; set; }

        /// <summary>
        /// Sets the number of bits of the data when setting up the port.
        /// </summary>
        Integer SerialPortDataBits { get; set; }

        /// <summary>
        /// Setup the parity (none:even:odd) of the serial port configuration.
        /// </summary>
        Enumeration SerialPortParity { get; set; }

        /// <summary>
        /// Returns the number of characters that currently reside in the receiving port queue.
        /// </summary>
        Integer SerialReceiveQueueCurrentCharacterCount { get; set; }

        /// <summary>
        /// Selects which serial port to control.
        /// </summary>
        Enumeration SerialPortSelector { get; set; }

        /// <summary>
        /// Select serial port transmits.
        /// </summary>
        Enumeration SerialPortSource { get; set; }

        /// <summary>
        /// Returns the maximum number of characters that can be stored in the receive serial port queue.
        /// </summary>
        Integer SerialReceiveQueueMaxCharacterCount { get; set; }

        /// <summary>
        /// 
        ///             Selects per stream channel which connection link it is with and selects per network interface how many stream channel are being used
        ///           
        /// </summary>
        Enumeration SourceSelector { get; set; }

        /// <summary>
        /// 
        ///             Sets per stream channel which connection link it is with and sets per network interface how many stream channel are being used
        ///           
        /// </summary>
        Integer SourceCount { get; set; }

        #region Categories

        /// <summary>
        /// StereoMatchingRealtimeControl
        /// </summary>
        #endregion

        /// <summary>
        /// Resolution of the disparity map: full depth resolution (8 bit fractional resolution) or integer only resolution.
        /// </summary>
        Enumeration StereoResolution { get; set; }

        /// <summary>
        /// Large penalty for a smoothness condition match or mismatch
        /// </summary>
        Integer LargePenalty { get; set; }

        /// <summary>
        /// Filters out matching results which are close to each other by a ratio of disparity matching costs.
        /// </summary>
        Integer UniquenessRatio { get; set; }

        /// <summary>
        /// Height of the returned disparity map.
        /// </summary>
        Integer StereoHeight { get; set; }

        /// <summary>
        /// Disparity matching is performed along the defined directions. More passes provide more disparity image features at the cost of computing cycles. There are four, eight, or sixteen possible passes.
        /// </summary>
        Integer NumDirections { get; set; }

        /// <summary>
        /// Width of the returned disparity map.
        /// </summary>
        Integer StereoWidth { get; set; }

        /// <summary>
        /// Horizontal size of sliding window where disparity computation is done.
        /// </summary>
        Integer WindowSizeH { get; set; }

        /// <summary>
        /// Vertical size of sliding window where disparity computation is done.
        /// </summary>
        Integer WindowSizeW { get; set; }

        /// <summary>
        /// DisparityRangeEnd = MinDisparity + TotalDisparity
        /// </summary>
        Integer TotalDisparity { get; set; }

        /// <summary>
        /// Small penalty for a smoothness condition match or mismatch.
        /// </summary>
        Integer SmallPenalty { get; set; }

        /// <summary>
        /// Minimum distance between the camera sensor and the scan target. If the value is represented in disparity, the minimum disparity is the distance.
        /// </summary>
        Float MinZ { get; set; }

        /// <summary>
        /// Maximum distance between the camera sensor and the scan target. This is a calibration constraint.
        /// </summary>
        Float MaxZ { get; set; }

        #region Categories

        /// <summary>
        /// TestControl
        /// </summary>
        #endregion

        /// <summary>
        /// 
        ///         An example of how a readable event stream test register can function. Each event response to TriggerEventTest command writes the
        ///         current clock.time to this register until this value is read.
        ///       
        /// </summary>
        Integer TestPendingAck { get; set; }

        /// <summary>
        /// This command is simply a slow execute to allow validation of the Command system.
        /// </summary>
        Command TriggerEventTest { get; set; }

        /// <summary>
        /// 
        ///         This register stores the XML manifest address used by 3rd party generic clients (GigE Vision device driver vendor dependant or
        ///         loosely gvbs based xml control) to store the location of the xml manifest file in memory.
        ///       
        /// </summary>
        Integer GuiXmlManifestAddress { get; set; }

        /// <summary>
        /// This register is to validate cleared pending write ack on Event channel. The command want to write value 0001 in this very register.
        /// </summary>
        Integer Test0001 { get; set; }

        /// <summary>
        /// Triggers a number of test stream register write events.
        /// </summary>
        Command TestEventGenerate { get; set; }

        #region Categories

        /// <summary>
        /// TransferControl
        /// </summary>
        #endregion

        /// <summary>
        /// Number of blocks transferred since TransferStart command.
        /// </summary>
        Integer TransferBlockCount { get; set; }

        /// <summary>
        /// 
        ///         Starts the streaming of data blocks on the data stream. This command is only effective when
        ///         TransferControlMode is not Automatic.
        ///       
        /// </summary>
        Command TransferStart { get; set; }

        /// <summary>
        /// Specifies the maximum number of blocks that can be queued in the transfer module of the device. This is the maximum number of valid blocks that can be transferred without overflowing the memory.
        /// </summary>
        Integer TransferQueueMaxBlockCount { get; set; }

        /// <summary>
        /// Specifies the number of blocks filled with data in the transfer module of the device. This is not the same as TransferQueueCurrentBlockCount, which is a count of filled from filled to transfered inside of control channel.
        /// </summary>
        Integer TransferQueueCurrentBlockCount { get; set; }

        /// <summary>
        /// Sets the queuing mode to be used by the transfer module.
        /// </summary>
        Enumeration TransferQueueMode { get; set; }

        /// <summary>
        /// 
        ///         Sets the transfer mode of operation.
        ///       
        /// </summary>
        Enumeration TransferOperationMode { get; set; }

        /// <summary>
        /// 
        ///         Stops the streaming of data blocks on the data stream.
        ///         This command is only effective when TransferControlMode is not Automatic.
        ///       
        /// </summary>
        Command TransferStop { get; set; }

        /// <summary>
        /// Specifies the count of overflows that have occurred in the transfer module since the counter was last reset.
        /// </summary>
        Integer TransferQueueOverflowCount { get; set; }

        /// <summary>
        /// 
        ///         Sets the control mode of the transfer.
        ///         When it is Automatic, queued blocks are streamed as soon as they are available.
        ///         When it is Controlled, an explicit command must be sent to the transfer control to initiate or stop the streaming.
        ///       
        /// </summary>
        Enumeration TransferControlMode { get; set; }

        #region Categories

        /// <summary>
        /// TransportLayerControl
        /// </summary>
        #endregion

        /// <summary>
        /// Indicates whether DHCP IP configuration scheme is used or not.
        /// </summary>
        BoolNode GevCurrentIPConfigurationDHCP { get; set; }

        /// <summary>
        /// Selects the physical interface to control.
        /// </summary>
        Integer GevInterfaceSelector { get; set; }

        /// <summary>
        /// Device PTP clock ID (EUI-64) for IEEE1588 device. GevIEEE1588ClockID has the same value as the PTP defaultDS.clockIdentity defined in IEEE 1588-2008 standard.
        /// </summary>
        Integer GevIEEE1588ClockId { get; set; }

        /// <summary>
        /// 
        ///         Inter-Packet Delay.
        ///         This represents the value, in ticks, to use to separate data packets on a stream channel. This value should be set using information retrieved from
        ///         the Subnet Mask. If both SCPD and SCPSPacketSize are set, this allows for a smooth flow of packets.
        ///         If you do not wish to use this, send a value of 0 and you will revert back to the default operation.
        ///         If the IEEE 1588 is used PTP (Precision Time Protocol), the tick represents 1&nbsp;ns. Otherwise, the tick represents the camera internal register clock. This depends on the camera hardware.
        ///       
        /// </summary>
        Integer GevSCPD { get; set; }

        /// <summary>
        /// Specifies the stream channel packet size, in bytes, to put on the wire.This can be used to set the MTU correctly. All devices on the same physical network should have the same MTU.
        /// </summary>
        Integer GevSCPSPacketSize { get; set; }

        /// <summary>
        /// Configures device streaming to be start immediately after power-on or reset, or require a stream enable command.
        /// </summary>
        BoolNode GevSCCFGUnconditionalStreaming { get; set; }

        /// <summary>
        /// Maximum amount of time (in microseconds) that the device will wait for the acknowledge from the host, before the packet is marked as unacknowledged.
        /// </summary>
        Integer GevMCTT { get; set; }

        /// <summary>
        /// 
        ///         Do not Fragment (DF bit) field in packet IP header.
        ///         This parameter configures the packet IP header for all packets farming image data (leader, data, trailer) on this stream channel.
        ///         If TRUE, the packet IP header for image data fragments has the DF bit set.
        ///         This means the data packet may not be fragmented between host and device and may therefore be silently discarded by the network infrastructure if the MTU size is too small.
        ///         If FALSE, the packet IP header for image data fragments has the DF bit cleared. The host may therefore fragment
        ///         packets between device and host and the packet will not be discarded by the network infrastructure.
        ///         The value of GevSCPSDoNotFragment is only applicable for packets transmitted.
        ///       
        /// </summary>
        BoolNode GevSCPSDoNotFragment { get; set; }

        /// <summary>
        /// Reports the subnet mask of the interface. Starting from the fastest interface, this setting should be used to determine the packet size and delay for the camera. The subnet mask of the last interface should be filled in last.Once set, all other interfaces should be set to the same subnet makes for proper camera behavior.
        /// </summary>
        Integer GevCurrentSubnetMask { get; set; }

        /// <summary>
        /// Reports the accuracy of the clock within the IEEE1588 device.
        /// </summary>
        Enumeration GevIEEE1588ClockAccuracy { get; set; }

        /// <summary>
        /// If the IEEE1588 support is selected, the status will report what the current configuration settings are and if the device has locked to a master clock.
        /// </summary>
        Enumeration GevIEEE1588Status { get; set; }

        /// <summary>
        /// Multicast Destination Address where it will receive data packets for this stream channel. This address must be setup according to the NIC's specification. Generally, these addresses must be in the range of 224 to 239. Refer to your NIC's user manual to determine if the 224.0.0.0-224.0.0.255 address should be avoided.
        /// </summary>
        Integer GevMCDA { get; set; }

        /// <summary>
        /// Index of the physical network interface channel that is used to transmit the selected stream channel. This feature can be used to select one of the subnets shared between multiple NIC cards.
        /// </summary>
        Integer GevSCPInterfaceIndex { get; set; }

        /// <summary>
        /// Indicates if Optional features are supported by the GVSP device protocol, which could be Exended Status Codes, Extended ID mode, Packet resend or Concatenation.
        /// </summary>
        BoolNode GevSupportedOption { get; set; }

        /// <summary>
        /// If the IEEE1588 support is selected, the mode can select between master or slave. If master mode is selected, the device will behave like a PTP Master device . If slave mode is selected, the device will behave as a PTP slave device and will lock to a PTP master device. (PTP: Precision Time Protocol)
        /// </summary>
        Enumeration GevIEEE1588Mode { get; set; }

        /// <summary>
        /// Returns the PCAP filter to automatically reserve for this port.
        /// </summary>
        Integer GevSCSP { get; set; }

        /// <summary>
        /// If the new extended protocol is supported, this feature will enable or disable IEEE1588 clock synchronization between the device and a host computer.
        /// </summary>
        BoolNode GevIEEE1588 { get; set; }

        /// <summary>
        /// The new extended protocol supports a setting that allows the device to transmit chunk data when using a third party framegrabber. By definition, the new framegrabber parser has to be implemented based on this definition.
        /// </summary>
        BoolNode GevSCCFGExtendedChunkData { get; set; }

        /// <summary>
        /// 
        ///         This represent GenCP defined Bootstrap Register called ExtendedStatusCodesSelector.
        ///         Allowed value:
        ///           Basic set of GenCP status codes.
        ///           Full set of GenCP status codes.
        ///       
        /// </summary>
        Enumeration GevGVCPExtendedStatusCodesSelector { get; set; }

        /// <summary>
        /// Controls the current heartbeat timeout in milliseconds. Increasing the heartbeat time-out can be useful in debugging sessions (i.e.: when entering a breakpoint) when you want to make sure that your device will not leave transmit mode if the exception packets do not make it to the device.
        /// </summary>
        Integer GevHeartbeatTimeout { get; set; }

        /// <summary>
        /// It stores the persistent current default gateway for the device. It is write only when the device is configured to use a persistent IP address.
        /// </summary>
        Integer GevPersistentDefaultGateway { get; set; }

        /// <summary>
        /// Controller Configuration Privilege. This represents the privilege status of the device of Control channel.
        /// </summary>
        Enumeration GevCCP { get; set; }

        /// <summary>
        /// The new extended protocol provides a way to announce the physical link capability prior to any configuration (since link configuration does not use DHCP nor persistent IP).
        /// </summary>
        Integer GevPhysicalLinkConfigurationCapability { get; set; }

        /// <summary>
        /// 
        ///         Destination IP Address for Transmission.
        ///         This value represents the destination address to send packets to. By default, this address will be the IP
        ///         address of the source of the ISP. It is possible to change this address after the reception of a packet from
        ///         another ip address.
        ///       
        /// </summary>
        Integer GevSCDA { get; set; }

        /// <summary>
        /// Used to turn off the heartbeat. This is a standard function of the GVCP.
        /// </summary>
        BoolNode GevGVCPHeartbeatDisable { get; set; }

        /// <summary>
        /// Device PTP parent clock ID (EUI-64) for IEEE1588 device. GevIEEE1588ParentClockID has the same value as the PTP parentDS.parentPortIdentity.clockIdentity defined in IEEE 1588-2008 standard.
        /// </summary>
        Integer GevIEEE1588ParentClockIdLatched { get; set; }

        /// <summary>
        /// Indicates how many physical network interface channels (i.e.: Ethernet) the device implements.
        /// </summary>
        Integer GevNumberOfInterfaces { get; set; }

        /// <summary>
        /// This represent the number of link that are currently used
        /// </summary>
        Integer GevNumberOfActiveLinks { get; set; }

        /// <summary>
        /// Frequency, in Herz, of the timestamp tick for timestamp of images
        /// </summary>
        Integer GevTimestampTickFrequency { get; set; }

        /// <summary>
        /// Reports the default gateway of the interface. Starting from the fastest interface, this setting should be used to determine the packet size and delay for the camera.The default gateway of the last interface should be filled in last.Once set, all other interfaces should be set to the same default gateva,y values for proper camera behavior.
        /// </summary>
        Integer GevCurrentDefaultGateway { get; set; }

        /// <summary>
        /// Selects the stream channel to control.
        /// </summary>
        Integer GevStreamChannelSelector { get; set; }

        /// <summary>
        /// Reports the IP address presently assigned to the device.
        /// </summary>
        Integer GevCurrentIPAddress { get; set; }

        /// <summary>
        /// Indicates whether the device should respond to incoming PAUSE frames.
        /// </summary>
        BoolNode GevPAUSEFrameReception { get; set; }

        /// <summary>
        /// 
        ///         Indicates if the Extended GVCP Error Status codes are supported by the device.
        ///         For some device, this node value can turn on the service to the IETM feature set.
        ///       
        /// </summary>
        BoolNode GevGVCPExtendedStatusCodes { get; set; }

        /// <summary>
        /// Multicast controller port number for this stream channel. This is the destination port number of the receiving port on the host computer.
        /// </summary>
        Integer GevMCSP { get; set; }

        /// <summary>
        /// Maximum amount of time (in milliseconds) that the device will wait to provide status on an executing command before responding with a pending acknowledge.
        /// </summary>
        Integer GevGVCPPendingTimeout { get; set; }

        /// <summary>
        /// If the IEEE1588 support is selected, the status will report what the current configuration settings are and if the device has locked to a master clock.
        /// </summary>
        Enumeration GevIEEE1588StatusLatched { get; set; }

        /// <summary>
        /// 
        ///         Location of the first XML file.
        ///         This holds the URL of the first XML file location.  Bootstrap Register DeviceXMLURL_0 XML file location #0.
        ///       
        /// </summary>
        StringNode GevFirstURL { get; set; }

        /// <summary>
        /// MAC address of the network interface. Can be read from ROM.
        /// </summary>
        Integer GevMACAddress { get; set; }

        /// <summary>
        /// Adapter persistent netmask.
        /// </summary>
        Integer GevPersistentSubnetMask { get; set; }

        /// <summary>
        /// Destination Port for Transmission.
        /// This feature represents the port value to send the packets to. By default, this port will be the source of the ISP. It is possible to change this address after reception of a packet from another ip address.
        /// </summary>
        Integer GevMCPHostPort { get; set; }

        /// <summary>
        /// Source port used by IP. This is the port that NIC card is transmitting on. This value is transmitted with each packet, so do not assume that the NIC's (filter Driver) port usage is fixed at this value. You must use this value for your destination port on the receiving end.
        /// </summary>
        Integer GevSCPHostPort { get; set; }

        /// <summary>
        /// 
        ///         Indicates if the last command has returned a Pending Ack.
        ///         This value is set to true if the camera has returned an acknowledge value.
        ///       
        /// </summary>
        BoolNode GevGVCPPendingAck { get; set; }

        /// <summary>
        /// Device persistent IP address to which command can be sent when the camera is set to run in this configuration.
        /// </summary>
        Integer GevPersistentIPAddress { get; set; }

        /// <summary>
        /// If the IEEE1588 feature is selected, the DataSet latching command will latch the current status flags to the LatchValue features so that polling is not required to monitor the status of the offset to the MasterDevice, and the ClockID
        /// </summary>
        Command GevIEEE1588DataSetLatch { get; set; }

        /// <summary>
        /// Latched value of the IEEE1588 timing offset between the local clock and the master clock, in ticks. A positive metric is in reference the need to slow down the local clock, while a negative metric is in reference to the need to speed up the metric of the local clock.
        /// </summary>
        Integer GevIEEE1588OffsetFromMasterLatched { get; set; }

        /// <summary>
        /// Multicast controller port number for this stream channel.
        /// </summary>
        Enumeration GevSCPDirection { get; set; }

        /// <summary>
        /// Indicates if the link local IP configuration scheme is used or not.
        /// </summary>
        BoolNode GevCurrentIPConfigurationLLA { get; set; }

        /// <summary>
        /// Indicates if the last used IP scheme was the persistent one.
        /// </summary>
        BoolNode GevCurrentIPConfigurationPersistentIP { get; set; }

        /// <summary>
        /// The new extended protocol capability supports a way to configure unicast/multicast
        /// </summary>
        Enumeration GevPhysicalLinkConfiguration { get; set; }

        /// <summary>
        /// Request to send a stream channel test packet. This will verify if the packet size and packet delay work.
        /// </summary>
        BoolNode GevSCPSFireTestPacket { get; set; }

        /// <summary>
        /// 
        ///         Location of the second XML file
        ///         This holds the URL of the second XML file location.  Bootstrap Register DeviceXMLURL_1 XML file location #1.
        ///       
        /// </summary>
        StringNode GevSecondURL { get; set; }

        /// <summary>
        /// 
        ///             Access to the different options supported by the device. These specified in the discover command.
        ///           
        /// </summary>
        Enumeration GevSupportedOptionSelector { get; set; }

        /// <summary>
        /// Multicast controller port number for this stream channel. This is the destination port number of the receiving port on the host computer.
        /// </summary>
        Integer GevMCRC { get; set; }

        /// <summary>
        /// Data payload is in Big-Endian format.
        /// </summary>
        BoolNode GevSCPSBigEndian { get; set; }

        #region Categories

        /// <summary>
        /// USB3VisionControl
        /// </summary>
        #endregion

        /// <summary>
        /// Maximum time, in milliseconds, the device can take to respond to a command on the control endpoint.
        /// </summary>
        Integer U3VMaxDeviceResponseTime { get; set; }

        /// <summary>
        /// Number of stream channels managed by the device, ranging from one to four
        /// </summary>
        Integer U3VNumberOfStreamChannels { get; set; }

        /// <summary>
        /// Boolean value indicating whether the IIDC 1394 protocol is accessible through the Image Data bulk endpoint.
        /// </summary>
        BoolNode U3VCPSIRMAvailable { get; set; }

        /// <summary>
        /// Actual speed to which the device is currently connected.
        /// </summary>
        Enumeration U3VCurrentSpeed { get; set; }

        /// <summary>
        /// Boolean value indicating whether the IIDC 2 protocol is accessible through the USB3 Vision control endpoint.
        /// </summary>
        BoolNode U3VCPIIDC2Available { get; set; }

        /// <summary>
        /// Holds the bitwise OR of all protocols natively supported by the device. More detailed capability registers indicate the available capabilities.
        /// </summary>
        Integer U3VCPCapability { get; set; }

        /// <summary>
        /// Defines which host application has currently opened the device. The bitwise mask indicating which host application (or units) is allowed to access the device's registers.
        /// </summary>
        Integer U3VAccessPrivilege { get; set; }

        /// <summary>
        /// Maximum number of bytes allowed in the payload of a transfer to the device's control endpoint. This number is a ceiling for the MaxCommandTransferLength parameter that the host must maintain.
        /// </summary>
        Integer U3VMaxAcknowledgeTransferLength { get; set; }

        /// <summary>
        /// Specifies the identifier of the USB3 Vision control endpoint. In most cases its default value of 0 need not be changed. Refer to the device user manual description of this parameter for more details.
        /// </summary>
        Integer U3VMessageChannelID { get; set; }

        /// <summary>
        /// Boolean value indicating whether the IEEE1394-2008 protocol is accessible through the control endpoint.
        /// </summary>
        BoolNode U3VCPEIRMAvailable { get; set; }

        /// <summary>
        /// Maximum number of bytes that can be accepted by the USB3 Vision control endpoint in a host initiated transfer.
        /// </summary>
        Integer U3VMaxCommandTransferLength { get; set; }

        /// <summary>
        /// Major version of the USB3 Vision control protocol defined in the U3V specification the device is compliant with.
        /// </summary>
        Integer U3VVersionMajor { get; set; }

        /// <summary>
        /// Minor version of the USB3 Vision control protocol defined in the U3V specification the device is compliant with.
        /// </summary>
        Integer U3VVersionMinor { get; set; }

        #region Categories

        /// <summary>
        /// USBUtilizationLoad
        /// </summary>
        #endregion

        /// <summary>
        /// Returns the current link error count.
        /// </summary>
        Integer LinkErrorCount { get; set; }

        /// <summary>
        /// Theoretical packet size to transmit if there were no error and no recovery mechanism.
        /// </summary>
        Integer PayloadSize { get; set; }

        /// <summary>
        /// Returns the current error packet resend requests count.
        /// </summary>
        Integer PacketResendRequestCount { get; set; }

        /// <summary>
        /// Returns the current link recovery count.
        /// </summary>
        Integer LinkRecoveryCount { get; set; }

        /// <summary>
        /// Returns the current Maximum transmission delay.
        /// </summary>
        Integer TransmissionDelayMax { get; set; }

        /// <summary>
        /// Returns the current count of pause frames received.
        /// </summary>
        Integer PauseFrameCount { get; set; }

        /// <summary>
        /// Calculated average delay once the last bit of the packet has been output on all interconnect links it uses to reach the device buffer memory.
        /// </summary>
        Integer TransmissionDelayAverage { get; set; }

        /// <summary>
        /// Returns a drop count of packets resend requests.
        /// </summary>
        Integer PacketResendRequestsDroppedCount { get; set; }

        /// <summary>
        /// Locked when transmission is in progress (ONLY for serial protocol).
        /// </summary>
        Integer TLParamsLocked { get; set; }

        /// <summary>
        /// Calculated delay once the last bit of the packet has been output on the last interconnect link it uses to reach the device buffer memory.
        /// </summary>
        Integer TransmissionDelay { get; set; }

        #region Categories

        /// <summary>
        /// UserSetControl
        /// </summary>
        #endregion

        /// <summary>
        /// Loads the factory settings to the device after restoring defaults.
        /// </summary>
        BoolNode UserSetFeatureEnable { get; set; }

        /// <summary>
        /// Save the current parameters to the user set into the device non-volatile memory for future device power-up.
        /// </summary>
        Command UserSetSave { get; set; }

        /// <summary>
        /// Selects the set of parameters to load, save or configure.
        /// </summary>
        Enumeration UserSetSelector { get; set; }

        /// <summary>
        /// Loads any one of the user sets into the work space. The user sets can then be accessed to read values or set values.
        /// </summary>
        Command UserSetLoad { get; set; }

        #region Categories

        /// <summary>
        /// _DeviceControl
        /// </summary>
        #endregion

        /// <summary>
        /// Type of the selected device.
        /// </summary>
        Enumeration DeviceType { get; set; }

        /// <summary>
        /// Family name of the selected device.
        /// </summary>
        StringNode DeviceFamilyName { get; set; }

        /// <summary>
        /// SFNC Major version number of the device.
        /// </summary>
        Integer DeviceSFNCVersionMajor { get; set; }

        /// <summary>
        /// SFNC Minor version number of the device.
        /// </summary>
        Integer DeviceSFNCVersionMinor { get; set; }

        /// <summary>
        /// SFNC Sub Minor version number of the device.
        /// </summary>
        Integer DeviceSFNCVersionSubMinor { get; set; }

        /// <summary>
        /// Controls the index to read from or write to in the manifest table.
        /// </summary>
        Integer DeviceManifestEntrySelector { get; set; }

        /// <summary>
        /// Represents the device XML description file major version.
        ///         This corresponds to SBRM::GetXMLVersionMajor.
        /// </summary>
        Integer DeviceManifestXMLMajorVersion { get; set; }

        /// <summary>
        /// Represents the device XML description file minor version.
        ///         This corresponds to SBRM::GetXMLVersionMinor.
        /// </summary>
        Integer DeviceManifestXMLMinorVersion { get; set; }

        /// <summary>
        /// Represents the device XML description file subminor version.
        ///         This corresponds to SBRM::GetXMLVersionSubMinor.
        ///       
        /// </summary>
        Integer DeviceManifestXMLSubMinorVersion { get; set; }

        /// <summary>
        /// Major version number of the device schema document.
        /// </summary>
        Integer DeviceManifestSchemaMajorVersion { get; set; }

        /// <summary>
        /// Minor version number of the device schema document.
        /// </summary>
        Integer DeviceManifestSchemaMinorVersion { get; set; }

        /// <summary>
        /// Returns the URL of the main XML file corresponding to the entry selected by DeviceManifestEntrySelector.
        ///         If the URL of the XML is stored in the device, the device specific URL is returned.
        ///         Otherwise a custom URL that points to notification server on the host side is provided.
        ///      
        /// </summary>
        StringNode DeviceManifestPrimaryURL { get; set; }

        /// <summary>
        /// Returns the URL of the secondary XML file corresponding to the entry selected by DeviceManifestEntrySelector.
        ///         If the URL of the XML is stored in the device, the device specific URL is returned.
        ///         Otherwise a custom URL that points to notification server on the host side is provided.
        ///      
        /// </summary>
        StringNode DeviceManifestSecondaryURL { get; set; }

        /// <summary>
        /// Subminor version of the Transport Layer.
        /// </summary>
        Integer DeviceTLVersionSubMinor { get; set; }

        /// <summary>
        /// 
        ///             Selects the index of a physical connection on the device.
        ///           
        /// </summary>
        Integer DeviceConnectionSelector { get; set; }

        /// <summary>
        /// 
        ///             Returns the speed of the selected connection in Mbps (Mega bits per second).
        ///           
        /// </summary>
        Integer DeviceConnectionSpeed { get; set; }

        /// <summary>
        /// 
        ///             Returns the current status of the device's physical connection.
        ///           
        /// </summary>
        Enumeration DeviceConnectionStatus { get; set; }

        /// <summary>
        /// 
        ///             Selects the device's link to control.
        ///           
        /// </summary>
        Integer DeviceLinkSelector { get; set; }

        /// <summary>
        /// 
        ///             Sets the mode for device link throughput limit control.
        ///           
        /// </summary>
        Enumeration DeviceLinkThroughputLimitMode { get; set; }

        /// <summary>
        /// 
        ///             Returns the maximum number of clients that the device can open a connection to simultaneously.
        ///           
        /// </summary>
        Integer DeviceLinkConnectionCount { get; set; }

        /// <summary>
        /// Status of link support for sending Heartbeat requests.
        /// </summary>
        Enumeration DeviceLinkHeartbeatMode { get; set; }

        /// <summary>
        /// Heartbeat timeout of link in seconds.
        /// </summary>
        Float DeviceLinkHeartbeatTimeout { get; set; }

        /// <summary>
        /// Specifies the command timeout of the link in seconds. If the device supports command timeouts, then after failing to receive a command before this time expires, commands sent to the device will be terminated by the device.
        /// </summary>
        Float DeviceLinkCommandTimeout { get; set; }

        /// <summary>
        /// 
        ///             Selects the stream channel to control.
        ///           
        /// </summary>
        Integer DeviceStreamChannelSelector { get; set; }

        /// <summary>
        /// Reports the type on data that will be transmitted on this stream channel.
        /// If for instance DeviceStreamChannelType is set to Ethernet,
        ///             then the StreamChannel polled will be the GigE Vision Extended chunk data. If the IEEE dictates to send a file, then a GigE Vision Chunk will be used and the content of the file will be marked with the GEV_PAYLOAD_TYPE_FILE.
        /// </summary>
        Enumeration DeviceStreamChannelType { get; set; }

        /// <summary>
        /// Link associated with selected stream channel (same selector as Device Control).
        /// </summary>
        Integer DeviceStreamChannelLink { get; set; }

        /// <summary>
        /// 
        ///             Endianess of multi-byte pixel data for this stream (GenDC extension).
        ///           
        /// </summary>
        Enumeration DeviceStreamChannelEndianness { get; set; }

        /// <summary>
        /// 
        ///             Specifies the stream channel packet size, in bytes, to put on the wire. Optional for non-network based transport layers
        ///             Optional in GigE Vision if GevSCPSPacketSize is available
        ///           
        /// </summary>
        Integer DeviceStreamChannelPacketSize { get; set; }

        /// <summary>
        /// Starts recording changes to feature values.
        /// </summary>
        Command DeviceFeaturePersistenceStart { get; set; }

        /// <summary>
        /// Stops recording changes to feature values.
        /// </summary>
        Command DeviceFeaturePersistenceEnd { get; set; }

        /// <summary>
        /// Starts recording changes to registers during streaming.
        /// </summary>
        Command DeviceRegistersStreamingStart { get; set; }

        /// <summary>
        /// Stops recording changes to registers during streaming.
        /// </summary>
        Command DeviceRegistersStreamingEnd { get; set; }

        /// <summary>
        /// Performs the register integrity check.
        /// </summary>
        Command DeviceRegistersCheck { get; set; }

        /// <summary>
        /// Indicates if the device is in a valid state and if recorded register values are complete and valid to reapply.
        /// </summary>
        BoolNode DeviceRegistersValid { get; set; }

        /// <summary>
        /// 
        ///             Selects which clock Value of the DeviceClockFrequency is retrieved or modified.
        ///           
        /// </summary>
        Enumeration DeviceClockSelector { get; set; }

        /// <summary>
        /// 
        ///             Returns the clock frequency of the currently selected clock selected by the DeviceClockSelector.
        ///           
        /// </summary>
        Float DeviceClockFrequency { get; set; }

        /// <summary>
        /// 
        ///             Selects the device's serial port to control.
        ///           
        /// </summary>
        Enumeration DeviceSerialPortSelector { get; set; }

        /// <summary>
        /// Reports on the current serial port baud rate.
        /// </summary>
        Enumeration DeviceSerialPortBaudRate { get; set; }

        #region Categories

        /// <summary>
        /// _SensorDigitizationTaps
        /// </summary>
        #endregion

        /// <summary>
        /// Number of taps for sensor digitization.(ie: each tap digitize a portion of the data).
        /// </summary>
        Integer Timestamp { get; set; }

        #region Categories

        /// <summary>
        /// _SensorTaps
        /// </summary>
        #endregion

        /// <summary>
        /// Number of video taps of the sensor.
        /// </summary>
        Enumeration SensorTaps { get; set; }

        /// <summary>
        /// Number of taps for sensor digitization. (Each tap digitizes a portion of the image).
        /// </summary>
        Enumeration SensorDigitizationTaps { get; set; }

        #region Categories

        /// <summary>
        /// ImageFormatControl
        /// </summary>
        #endregion

        /// <summary>
        /// Region to control.
        /// </summary>
        Enumeration RegionSelector { get; set; }

        /// <summary>
        /// Controls the acquisition mode of the currently selected region.
        /// </summary>
        Enumeration RegionMode { get; set; }

        /// <summary>
        /// Select the regions destination stream.
        /// </summary>
        Enumeration RegionDestination { get; set; }

        /// <summary>
        /// Type of the component to query for its width, height or pixel format.
        /// Controls which image part are you getting information for.
        /// </summary>
        Enumeration ImageComponentSelector { get; set; }

        /// <summary>
        /// Controls whether data of the selected component are send.
        /// </summary>
        BoolNode ImageComponentEnable { get; set; }

        /// <summary>
        /// Width of the raw image provided by the device (in pixels).
        /// </summary>
        Integer Width { get; set; }

        /// <summary>
        /// Height of the image provided by the device (in pixels).
        /// </summary>
        Integer Height { get; set; }

        /// <summary>
        /// Horizontal offset from the origin to the region of interest (in pixels).
        /// </summary>
        Integer OffsetX { get; set; }

        /// <summary>
        /// Vertical offset from the origin to the region of interest (in pixels).
        /// </summary>
        Integer OffsetY { get; set; }

        /// <summary>
        /// Distance between two lines, in bytes. The pitch must be a multiple of 4 (in bytes).
        /// </summary>
        Integer LinePitch { get; set; }

        /// <summary>
        /// Sets the way to access the pixel format information to request.
        /// </summary>
        Enumeration PixelFormatInfoSelector { get; set; }

        /// <summary>
        /// Gets the ID of the selected pixel format.
        /// </summary>
        Integer PixelFormatInfoID { get; set; }

        #region Categories

        /// <summary>
        /// ImageProcessingControl
        /// </summary>
        #endregion

        /// <summary>
        /// Sets the algorithm used for the deinterlacing.
        /// </summary>
        Enumeration Deinterlacing { get; set; }

        /// <summary>
        /// Controls the output format of the ADPCM encoding.
        /// </summary>
        Enumeration ImageCompressionRateOption { get; set; }

        /// <summary>
        /// Controls the quality of the image to be encoded when using the JPEG output mode, or the ADPCM compression setting.
        /// </summary>
        Integer ImageCompressionQuality { get; set; }

        /// <summary>
        /// 
        ///               Controls the target bitrate when using ADPCM compression.
        ///               The bitrate is computed from ImageCompressionRateOption.
        ///               The value is returned as an integer in Mbits/s(1,000,000 bits per second).
        ///             
        /// </summary>
        Float ImageCompressionBitrate { get; set; }

        /// <summary>
        /// 
        ///               Controls the chrominance compression of the JPEG encoded output.
        ///               In serial JPEG the choices are currently 4:2:2 or 4:1:1
        ///             
        /// </summary>
        Enumeration ImageCompressionJPEGFormatOption { get; set; }

        #region Categories

        /// <summary>
        /// AcquisitionControl
        /// </summary>
        #endregion

        /// <summary>
        /// Aborts the transfer of the frame(s).
        /// </summary>
        Command AcquisitionAbort { get; set; }

        /// <summary>
        /// Arm the camera for the expected acquisition.
        /// </summary>
        Command AcquisitionArm { get; set; }

        /// <summary>
        /// Selects the type of acquisition status to inquire.
        /// </summary>
        Enumeration AcquisitionStatusSelector { get; set; }

        /// <summary>
        /// Acquisition status of the device. True means that a frame is currently acquired.
        /// </summary>
        BoolNode AcquisitionStatus { get; set; }

        /// <summary>
        /// Defines the divisor to apply to the incoming trigger. May not apply to all trigger source. For example, it does apply to Line0.
        /// </summary>
        Integer TriggerDivider { get; set; }

        /// <summary>
        /// Defines the multiplier to apply to the incoming trigger. May not apply to all trigger source. For example, it does apply to Line0.
        /// </summary>
        Integer TriggerMultiplier { get; set; }

        /// <summary>
        /// Sets the operation mode of the Exposure (or shutter).
        /// </summary>
        Enumeration ExposureTimeMode { get; set; }

        /// <summary>
        /// 
        ///         Selects which exposure is affected by the ExposureTime feature.
        ///         With sensors that allow a high dynamic ranges mode, more than one exposure can be applied on each frame.
        ///         For monochrome cameras, selecting All will make the ExposureTime feature affect all exposures at the same manner, equivalent to other cameras without HDR mode.
        ///       
        /// </summary>
        Enumeration ExposureTimeSelector { get; set; }

        /// <summary>
        /// 
        ///         Exposure time (in microseconds) when ExposureMode is Timed and ExposureAuto is Off.
        ///         This controls the duration where the photosensitive cells are exposed to light.
        ///       
        /// </summary>
        Float ExposureTime { get; set; }

        /// <summary>
        /// 
        ///         Controls the selected gain as an absolute physical value. This is an amplification factor applied to the video signal.
        ///         This allow control in normalized dB units. Gain is specified as a positive non-zero value.
        ///         GETTER: Returns the current gain setting (Value Range: 0.0dB .. 10.0dB).
        ///         SETTER: Sets the current gain value. You can pass also value with building in automatic rounding up to the accepted number of significant digits.
        ///       
        /// </summary>
        Float Gain { get; set; }

        /// <summary>
        /// Sets the current automatic white balancing mode. It is effective when the BalanceRatioSelector is in ratio input mode.
        /// </summary>
        Enumeration GainAutoBalance { get; set; }

        /// <summary>
        /// Sets the mode for the automatic adjustment of the pixel black level.
        /// </summary>
        Enumeration BlackLevelAuto { get; set; }

        /// <summary>
        /// Sets the current mode for the auto black level balance between all channels.
        /// </summary>
        Enumeration BlackLevelAutoBalance { get; set; }

        /// <summary>
        /// Selects the amount of the clipping that will be applied.
        /// </summary>
        Enumeration WhiteClipSelector { get; set; }

        /// <summary>
        /// Sets the amount of the clip that can be applied.
        /// </summary>
        Float WhiteClip { get; set; }

        /// <summary>
        /// 
        ///         Sets the value of all entries in the selected LUT.
        ///                 Note: if the used value has more significant bits than the index of the LUT can
        ///                       represent, then the input parameter is bit-cropped accordingly. For instance
        ///                       when you write a 12 bit LUT value into a 10 bit index, the remaining 2
        ///                       LSB bits are cropped.
        ///       
        /// </summary>
        Register LUTValueAll { get; set; }

        /// <summary>
        /// Returns the current status of all lines at time of polling.
        /// </summary>
        Integer LineStatusAll { get; set; }

        /// <summary>
        /// Sets the value of all selected alphanumeric selectors.
        /// </summary>
        Integer UserOutputValueAllMask { get; set; }

        #region Categories

        /// <summary>
        /// Counter_and_time_d_.
        /// </summary>
        #endregion

        /// <summary>
        /// Resets the currently selected counter to its minimum value.
        /// </summary>
        Command CounterReset { get; set; }

        #region Categories

        /// <summary>
        /// Counter_and_time_g_.
        /// </summary>
        #endregion

        /// <summary>
        /// Selects which Timer to configure.
        /// </summary>
        Enumeration TimerSelector { get; set; }

        /// <summary>
        /// Sets the duration of the currently selected Timer.
        /// </summary>
        Float TimerDuration { get; set; }

        /// <summary>
        /// Sets the duration of the delay to apply at the reception of a trigger before starting the currently selected Timer.
        /// </summary>
        Float TimerDelay { get; set; }

        /// <summary>
        /// Resets the currently selected timer.
        /// </summary>
        Command TimerReset { get; set; }

        /// <summary>
        /// Reads the current value of the selected timer.
        /// </summary>
        Float TimerValue { get; set; }

        /// <summary>
        /// Reads the current status of the currently selected Timer.
        /// </summary>
        Enumeration TimerStatus { get; set; }

        /// <summary>
        /// Selects the source of the internal/external signal that will trigger the selected Timer.
        /// </summary>
        Enumeration TimerTriggerSource { get; set; }

        /// <summary>
        /// Sets the activation mode of the signal that will start the currently selected Timer.
        /// </summary>
        Enumeration TimerTriggerActivation { get; set; }

        #region Categories

        /// <summary>
        /// EncoderControl
        /// </summary>
        #endregion

        /// <summary>
        /// Selects which encoder to configure.
        /// </summary>
        Enumeration EncoderSelector { get; set; }

        /// <summary>
        /// Selects the first Encoder source signal.
        /// </summary>
        Enumeration EncoderSourceA { get; set; }

        /// <summary>
        /// Selects the second Encoder source signal.
        /// </summary>
        Enumeration EncoderSourceB { get; set; }

        /// <summary>
        /// Selects if the Encoder module counts the rising or falling edges of the source signal.
        /// </summary>
        Enumeration EncoderMode { get; set; }

        /// <summary>
        /// 
        ///         Defines the divisor to apply to the incoming encoder signals.
        ///         May not apply to all modules sources. For example, it does apply to Line0 and Line1.
        ///       
        /// </summary>
        Integer EncoderDivider { get; set; }

        /// <summary>
        /// Defines how the Encoder module computes the output signal on the selected line signal.
        /// </summary>
        Enumeration EncoderOutputMode { get; set; }

        /// <summary>
        /// Gets the current status of the currently selected Encoder.
        /// </summary>
        Enumeration EncoderStatus { get; set; }

        /// <summary>
        /// Sets the duration that the encoder will keep its last count value if it has stopped counting events.
        /// </summary>
        Float EncoderTimeout { get; set; }

        /// <summary>
        /// Selects which kind of signal will reset the currently selected Encoder.
        /// </summary>
        Enumeration EncoderResetSource { get; set; }

        /// <summary>
        /// 
        ///         Sets the activation mode of the signal that will reset the given or currently selected Encoder of the camera.
        ///         These parameters are taken into account only if the EncoderResetSource parameter is set to "Software" or "Line".
        ///       
        /// </summary>
        Enumeration EncoderResetActivation { get; set; }

        /// <summary>
        /// Resets the currently selected Encoder to its initial value.
        /// </summary>
        Command EncoderReset { get; set; }

        /// <summary>
        /// Reads the current value of the encoder.
        /// </summary>
        Integer EncoderValue { get; set; }

        /// <summary>
        /// Returns the value of the counter when it was last reset by a reset event.
        /// </summary>
        Integer EncoderValueAtReset { get; set; }

        #region Categories

        /// <summary>
        /// SoftwareSignal
        /// </summary>
        #endregion

        /// <summary>
        /// Select the software signal to send to all devices.
        /// </summary>
        Enumeration SoftwareSignalSelector { get; set; }

        /// <summary>
        /// Send a software signal pulse to all devices
        /// </summary>
        Command SoftwareSignalPulse { get; set; }

        /// <summary>
        /// Event identifier of the AcquisitionStart event.
        /// </summary>
        Integer EventAcquisitionTrigger { get; set; }

        /// <summary>
        /// Event timestamp of the AcquisitionStart event.
        /// </summary>
        Integer EventAcquisitionTriggerTimestamp { get; set; }

        /// <summary>
        /// Identifies uniquely the frame involved in the AcquisitionStart event.
        /// </summary>
        Integer EventAcquisitionTriggerFrameID { get; set; }

        /// <summary>
        /// Event identifier of the AcquisitionStart event.
        /// </summary>
        Integer EventAcquisitionStart { get; set; }

        /// <summary>
        /// Event timestamp of the AcquisitionStart event.
        /// </summary>
        Integer EventAcquisitionStartTimestamp { get; set; }

        /// <summary>
        /// Identifies uniquely the frame involved in the AcquisitionStart event.
        /// </summary>
        Integer EventAcquisitionStartFrameID { get; set; }

        /// <summary>
        /// Event identifier of the AcquisitionEnd event.
        /// </summary>
        Integer EventAcquisitionEnd { get; set; }

        /// <summary>
        /// Event timestamp of the AcquisitionEnd event.
        /// </summary>
        Integer EventAcquisitionEndTimestamp { get; set; }

        /// <summary>
        /// Identifies uniquely the frame involved in the AcquisitionEnd event.
        /// </summary>
        Integer EventAcquisitionEndFrameID { get; set; }

        /// <summary>
        /// Event identifier of the AcquisitionTransferStart event.
        /// </summary>
        Integer EventAcquisitionTransferStart { get; set; }

        /// <summary>
        /// Event timestamp of the AcquisitionTransferStart event.
        /// </summary>
        Integer EventAcquisitionTransferStartTimestamp { get; set; }

        /// <summary>
        /// Identifies uniquely the frame involved in the AcquisitionTransferStart event.
        /// </summary>
        Integer EventAcquisitionTransferStartFrameID { get; set; }

        /// <summary>
        /// Event identifier of the AcquisitionTransferEnd event.
        /// </summary>
        Integer EventAcquisitionTransferEnd { get; set; }

        /// <summary>
        /// Event timestamp of the AcquisitionTransferEnd event.
        /// </summary>
        Integer EventAcquisitionTransferEndTimestamp { get; set; }

        /// <summary>
        /// Identifies uniquely the frame involved in the AcquisitionTransferEnd event.
        /// </summary>
        Integer EventAcquisitionTransferEndFrameID { get; set; }

        /// <summary>
        /// Event identifier of the AcquisitionError event.
        /// </summary>
        Integer EventAcquisitionError { get; set; }

        /// <summary>
        /// Event timestamp of the AcquisitionError event.
        /// </summary>
        Integer EventAcquisitionErrorTimestamp { get; set; }

        /// <summary>
        /// Identifies uniquely the frame involved in the AcquisitionError event.
        /// </summary>
        Integer EventAcquisitionErrorFrameID { get; set; }

        /// <summary>
        /// Event identifier of the FrameTrigger event.
        /// </summary>
        Integer EventFrameTrigger { get; set; }

        /// <summary>
        /// Event timestamp of the FrameTrigger event.
        /// </summary>
        Integer EventFrameTriggerTimestamp { get; set; }

        /// <summary>
        /// Identifies uniquely the frame involved in the FrameTrigger event.
        /// </summary>
        Integer EventFrameTriggerFrameID { get; set; }

        /// <summary>
        /// Event identifier of the FrameStart event.
        /// </summary>
        Integer EventFrameStart { get; set; }

        /// <summary>
        /// Event timestamp of the FrameStart event.
        /// </summary>
        Integer EventFrameStartTimestamp { get; set; }

        /// <summary>
        /// Identifies uniquely the frame involved in the FrameStart event.
        /// </summary>
        Integer EventFrameStartFrameID { get; set; }

        /// <summary>
        /// Event identifier of the FrameEnd event.
        /// </summary>
        Integer EventFrameEnd { get; set; }

        /// <summary>
        /// Event timestamp of the FrameEnd event.
        /// </summary>
        Integer EventFrameEndTimestamp { get; set; }

        /// <summary>
        /// Identifies uniquely the frame involved in the FrameEnd event.
        /// </summary>
        Integer EventFrameEndFrameID { get; set; }

        /// <summary>
        /// Event identifier of the FrameBurstStart event.
        /// </summary>
        Integer EventFrameBurstStart { get; set; }

        /// <summary>
        /// Event timestamp of the FrameBurstStart event.
        /// </summary>
        Integer EventFrameBurstStartTimestamp { get; set; }

        /// <summary>
        /// Identifies uniquely the frame involved in the FrameBurstStart event.
        /// </summary>
        Integer EventFrameBurstStartFrameID { get; set; }

        /// <summary>
        /// Event identifier of the FrameBurstEnd event.
        /// </summary>
        Integer EventFrameBurstEnd { get; set; }

        /// <summary>
        /// Event timestamp of the FrameBurstEnd event.
        /// </summary>
        Integer EventFrameBurstEndTimestamp { get; set; }

        /// <summary>
        /// Identifies uniquely the frame involved in the FrameBurstEnd event.
        /// </summary>
        Integer EventFrameBurstEndFrameID { get; set; }

        /// <summary>
        /// Event identifier of the FrameTransferStart event.
        /// </summary>
        Integer EventFrameTransferStart { get; set; }

        /// <summary>
        /// Event timestamp of the FrameTransferStart event.
        /// </summary>
        Integer EventFrameTransferStartTimestamp { get; set; }

        /// <summary>
        /// Identifies uniquely the frame involved in the FrameTransferStart event.
        /// </summary>
        Integer EventFrameTransferStartFrameID { get; set; }

        /// <summary>
        /// Event identifier of the FrameTransferEnd event.
        /// </summary>
        Integer EventFrameTransferEnd { get; set; }

        /// <summary>
        /// Event timestamp of the FrameTransferEnd event.
        /// </summary>
        Integer EventFrameTransferEndTimestamp { get; set; }

        /// <summary>
        /// Identifies uniquely the frame involved in the FrameTransferEnd event.
        /// </summary>
        Integer EventFrameTransferEndFrameID { get; set; }

        /// <summary>
        /// Event identifier of the ExposureStart event.
        /// </summary>
        Integer EventExposureStart { get; set; }

        /// <summary>
        /// Event timestamp of the ExposureStart event.
        /// </summary>
        Integer EventExposureStartTimestamp { get; set; }

        /// <summary>
        /// Identifies uniquely the frame involved in the ExposureStart event.
        /// </summary>
        Integer EventExposureStartFrameID { get; set; }

        /// <summary>
        /// Event identifier of the Stream0TransferStart event.
        /// </summary>
        Integer EventStream0TransferStart { get; set; }

        /// <summary>
        /// Event timestamp of the Stream0TransferStart event.
        /// </summary>
        Integer EventStream0TransferStartTimestamp { get; set; }

        /// <summary>
        /// Identifies uniquely the frame involved in the Stream0TransferStart event.
        /// </summary>
        Integer EventStream0TransferStartFrameID { get; set; }

        /// <summary>
        /// Event identifier of the Stream0TransferEnd event.
        /// </summary>
        Integer EventStream0TransferEnd { get; set; }

        /// <summary>
        /// Event timestamp of the Stream0TransferEnd event.
        /// </summary>
        Integer EventStream0TransferEndTimestamp { get; set; }

        /// <summary>
        /// Identifies uniquely the frame involved in the Stream0TransferEnd event.
        /// </summary>
        Integer EventStream0TransferEndFrameID { get; set; }

        /// <summary>
        /// Event identifier of the Stream0TransferPause event.
        /// </summary>
        Integer EventStream0TransferPause { get; set; }

        /// <summary>
        /// Event timestamp of the Stream0TransferPause event.
        /// </summary>
        Integer EventStream0TransferPauseTimestamp { get; set; }

        /// <summary>
        /// Identifies uniquely the frame involved in the Stream0TransferPause event.
        /// </summary>
        Integer EventStream0TransferPauseFrameID { get; set; }

        /// <summary>
        /// Event identifier of the Stream0TransferResume event.
        /// </summary>
        Integer EventStream0TransferResume { get; set; }

        /// <summary>
        /// Event timestamp of the Stream0TransferResume event.
        /// </summary>
        Integer EventStream0TransferResumeTimestamp { get; set; }

        /// <summary>
        /// Identifies uniquely the frame involved in the Stream0TransferResume event.
        /// </summary>
        Integer EventStream0TransferResumeFrameID { get; set; }

        /// <summary>
        /// Event identifier of the Stream0TransferBlockStart event.
        /// </summary>
        Integer EventStream0TransferBlockStart { get; set; }

        /// <summary>
        /// Event timestamp of the Stream0TransferBlockStart event.
        /// </summary>
        Integer EventStream0TransferBlockStartTimestamp { get; set; }

        /// <summary>
        /// Identifies uniquely the frame involved in the Stream0TransferBlockStart event.
        /// </summary>
        Integer EventStream0TransferBlockStartFrameID { get; set; }

        /// <summary>
        /// Event identifier of the Stream0TransferBlockEnd event.
        /// </summary>
        Integer EventStream0TransferBlockEnd { get; set; }

        /// <summary>
        /// Event timestamp of the Stream0TransferBlockEnd event.
        /// </summary>
        Integer EventStream0TransferBlockEndTimestamp { get; set; }

        /// <summary>
        /// Identifies uniquely the frame involved in the Stream0TransferBlockEnd event.
        /// </summary>
        Integer EventStream0TransferBlockEndFrameID { get; set; }

        /// <summary>
        /// Event identifier of the Stream0TransferBlockTrigger event.
        /// </summary>
        Integer EventStream0TransferBlockTrigger { get; set; }

        /// <summary>
        /// Event timestamp of the Stream0TransferBlockTrigger event.
        /// </summary>
        Integer EventStream0TransferBlockTriggerTimestamp { get; set; }

        /// <summary>
        /// Identifies uniquely the frame involved in the Stream0TransferBlockTrigger event.
        /// </summary>
        Integer EventStream0TransferBlockTriggerFrameID { get; set; }

        /// <summary>
        /// Event identifier of the Stream0TransferBurstStart event.
        /// </summary>
        Integer EventStream0TransferBurstStart { get; set; }

        /// <summary>
        /// Event timestamp of the Stream0TransferBurstStart event.
        /// </summary>
        Integer EventStream0TransferBurstStartTimestamp { get; set; }

        /// <summary>
        /// Identifies uniquely the frame involved in the Stream0TransferBurstStart event.
        /// </summary>
        Integer EventStream0TransferBurstStartFrameID { get; set; }

        /// <summary>
        /// Event identifier of the Stream0TransferBurstEnd event.
        /// </summary>
        Integer EventStream0TransferBurstEnd { get; set; }

        /// <summary>
        /// Event timestamp of the Stream0TransferBurstEnd event.
        /// </summary>
        Integer EventStream0TransferBurstEndTimestamp { get; set; }

        /// <summary>
        /// Identifies uniquely the frame involved in the Stream0TransferBurstEnd event.
        /// </summary>
        Integer EventStream0TransferBurstEndFrameID { get; set; }

        /// <summary>
        /// Event identifier of the Stream0TransferBufferOverflow event.
        /// </summary>
        Integer EventStream0TransferOverflow { get; set; }

        /// <summary>
        /// Event timestamp of the Stream0TransferBufferOverflow event.
        /// </summary>
        Integer EventStream0TransferOverflowTimestamp { get; set; }

        /// <summary>
        /// Identifies uniquely the frame involved in the Stream0TransferBufferOverflow event.
        /// </summary>
        Integer EventStream0TransferOverflowFrameID { get; set; }

        /// <summary>
        /// 
        ///         Event identifier of the SequencerSetChange event (i.e. triggered when a sequencer set is loaded).
        ///         This event is triggered when a SequencerSetLoad is executed.
        ///       
        /// </summary>
        Integer EventSequencerSetChange { get; set; }

        /// <summary>
        /// 
        ///         Event timestamp of the SequencerSetChange event. This event marks the instant at which the
        ///         SequencerSetLoad is executed.
        ///       
        /// </summary>
        Integer EventSequencerSetChangeTimestamp { get; set; }

        /// <summary>
        /// Identifies uniquely the frame involved in the SequencerSetChange event.
        /// </summary>
        Integer EventSequencerSetChangeFrameID { get; set; }

        /// <summary>
        /// Event identifier of the Counter0Start event.
        /// </summary>
        Integer EventCounter0Start { get; set; }

        /// <summary>
        /// Event timestamp of the Counter0Start event.
        /// </summary>
        Integer EventCounter0StartTimestamp { get; set; }

        /// <summary>
        /// Identifies uniquely the frame involved in the Counter0Start event.
        /// </summary>
        Integer EventCounter0StartFrameID { get; set; }

        /// <summary>
        /// Event identifier of the Counter1Start event.
        /// </summary>
        Integer EventCounter1Start { get; set; }

        /// <summary>
        /// Event timestamp of the Counter1Start event.
        /// </summary>
        Integer EventCounter1StartTimestamp { get; set; }

        /// <summary>
        /// Identifies uniquely the frame involved in the Counter1Start event.
        /// </summary>
        Integer EventCounter1StartFrameID { get; set; }

        /// <summary>
        /// Event identifier of the Counter0End event.
        /// </summary>
        Integer EventCounter0End { get; set; }

        /// <summary>
        /// Event timestamp of the Counter0End event.
        /// </summary>
        Integer EventCounter0EndTimestamp { get; set; }

        /// <summary>
        /// Identifies uniquely the frame involved in the Counter0End event.
        /// </summary>
        Integer EventCounter0EndFrameID { get; set; }

        /// <summary>
        /// Event identifier of the Counter1End event.
        /// </summary>
        Integer EventCounter1End { get; set; }

        /// <summary>
        /// Event timestamp of the Counter1End event.
        /// </summary>
        Integer EventCounter1EndTimestamp { get; set; }

        /// <summary>
        /// Identifies uniquely the frame involved in the Counter1End event.
        /// </summary>
        Integer EventCounter1EndFrameID { get; set; }

        /// <summary>
        /// Event identifier of the Timer0Start event.
        /// </summary>
        Integer EventTimer0Start { get; set; }

        /// <summary>
        /// Event timestamp of the Timer0Start event.
        /// </summary>
        Integer EventTimer0StartTimestamp { get; set; }

        /// <summary>
        /// Identifies uniquely the frame involved in the TimerStart0 event.
        /// </summary>
        Integer EventTimer0StartFrameID { get; set; }

        /// <summary>
        /// Event identifier of the Timer1Start event.
        /// </summary>
        Integer EventTimer1Start { get; set; }

        /// <summary>
        /// Event timestamp of the Timer1Start event.
        /// </summary>
        Integer EventTimer1StartTimestamp { get; set; }

        /// <summary>
        /// Identifies uniquely the frame involved in the TimerStart1 event.
        /// </summary>
        Integer EventTimer1StartFrameID { get; set; }

        /// <summary>
        /// Event identifier of the Timer0End event.
        /// </summary>
        Integer EventTimer0End { get; set; }

        /// <summary>
        /// Event timestamp of the Timer0End event.
        /// </summary>
        Integer EventTimer0EndTimestamp { get; set; }

        /// <summary>
        /// Identifies uniquely the frame involved in the TimerEnd0 event.
        /// </summary>
        Integer EventTimer0EndFrameID { get; set; }

        /// <summary>
        /// Event identifier of the Timer1End event.
        /// </summary>
        Integer EventTimer1End { get; set; }

        /// <summary>
        /// Event timestamp of the Timer1End event.
        /// </summary>
        Integer EventTimer1EndTimestamp { get; set; }

        /// <summary>
        /// Identifies uniquely the frame involved in the TimerEnd1 event.
        /// </summary>
        Integer EventTimer1EndFrameID { get; set; }

        /// <summary>
        /// Event identifier of the EventEncoder0 event.
        /// </summary>
        Integer EventEncoder0Stopped { get; set; }

        /// <summary>
        /// Event timestamp of the EventEncoder0 event.
        /// </summary>
        Integer EventEncoder0StoppedTimestamp { get; set; }

        /// <summary>
        /// Identifies uniquely the frame involved in the EventEncoder0 event.
        /// </summary>
        Integer EventEncoder0StoppedFrameID { get; set; }

        /// <summary>
        /// Event identifier of the EventEncoder1 event.
        /// </summary>
        Integer EventEncoder1Stopped { get; set; }

        /// <summary>
        /// Event timestamp of the EventEncoder1 event.
        /// </summary>
        Integer EventEncoder1StoppedTimestamp { get; set; }

        /// <summary>
        /// Identifies uniquely the frame involved in the EventEncoder1 event.
        /// </summary>
        Integer EventEncoder1StoppedFrameID { get; set; }

        /// <summary>
        /// Event identifier of the EventEncoder0 event.
        /// </summary>
        Integer EventEncoder0Restarted { get; set; }

        /// <summary>
        /// Event timestamp of the EventEncoder0 event.
        /// </summary>
        Integer EventEncoder0RestartedTimestamp { get; set; }

        /// <summary>
        /// Identifies uniquely the frame involved in the EventEncoder0 event.
        /// </summary>
        Integer EventEncoder0RestartedFrameID { get; set; }

        /// <summary>
        /// Event identifier of the EventEncoder1 event.
        /// </summary>
        Integer EventEncoder1Restarted { get; set; }

        /// <summary>
        /// Event timestamp of the EventEncoder1 event.
        /// </summary>
        Integer EventEncoder1RestartedTimestamp { get; set; }

        /// <summary>
        /// Identifies uniquely the frame involved in the EventEncoder1 event.
        /// </summary>
        Integer EventEncoder1RestartedFrameID { get; set; }

        /// <summary>
        /// Event identifier of the EventLine0RisingEdge event.
        /// </summary>
        Integer EventLine0RisingEdge { get; set; }

        /// <summary>
        /// Event timestamp of the EventLine0RisingEdge event.
        /// </summary>
        Integer EventLine0RisingEdgeTimestamp { get; set; }

        /// <summary>
        /// Identifies uniquely the frame involved in the EventLine0RisingEdge event.
        /// </summary>
        Integer EventLine0RisingEdgeFrameID { get; set; }

        /// <summary>
        /// Event identifier of the EventLine1RisingEdge event.
        /// </summary>
        Integer EventLine1RisingEdge { get; set; }

        /// <summary>
        /// Event timestamp of the EventLine1RisingEdge event.
        /// </summary>
        Integer EventLine1RisingEdgeTimestamp { get; set; }

        /// <summary>
        /// Identifies uniquely the frame involved in the BSS_EventLine1RisingEdge event.
        /// </summary>
        Integer EventLine1RisingEdgeFrameID { get; set; }

        /// <summary>
        /// Event identifier of the EventLine0FallingEdge event.
        /// </summary>
        Integer EventLine0FallingEdge { get; set; }

        /// <summary>
        /// Event timestamp of the EventLine0FallingEdge event.
        /// </summary>
        Integer EventLine0FallingEdgeTimestamp { get; set; }

        /// <summary>
        /// Identifies uniquely the frame involved in the EventLine0FallingEdge event.
        /// </summary>
        Integer EventLine0FallingEdgeFrameID { get; set; }

        /// <summary>
        /// Event identifier of the EventLine1FallingEdge event.
        /// </summary>
        Integer EventLine1FallingEdge { get; set; }

        /// <summary>
        /// Event timestamp of the EventLine1FallingEdge event.
        /// </summary>
        Integer EventLine1FallingEdgeTimestamp { get; set; }

        /// <summary>
        /// Identifies uniquely the frame involved in the EventLine1FallingEdge event.
        /// </summary>
        Integer EventLine1FallingEdgeFrameID { get; set; }

        /// <summary>
        /// Event identifier of the EventLine0AnyEdge event.
        /// </summary>
        Integer EventLine0AnyEdge { get; set; }

        /// <summary>
        /// Event timestamp of the EventLine0AnyEdge event.
        /// </summary>
        Integer EventLine0AnyEdgeTimestamp { get; set; }

        /// <summary>
        /// Identifies uniquely the frame involved in the EventLine0AnyEdge event.
        /// </summary>
        Integer EventLine0AnyEdgeFrameID { get; set; }

        /// <summary>
        /// Event identifier of the EventLine1AnyEdge event.
        /// </summary>
        Integer EventLine1AnyEdge { get; set; }

        /// <summary>
        /// Event timestamp of the EventLine1AnyEdge event.
        /// </summary>
        Integer EventLine1AnyEdgeTimestamp { get; set; }

        /// <summary>
        /// Identifies uniquely the frame involved in the EventLine1AnyEdge event.
        /// </summary>
        Integer EventLine1AnyEdgeFrameID { get; set; }

        /// <summary>
        /// Event identifier of the EventLinkTrigger0 event.
        /// </summary>
        Integer EventLinkTrigger0 { get; set; }

        /// <summary>
        /// Event timestamp of the EventLinkTrigger0 event.
        /// </summary>
        Integer EventLinkTrigger0Timestamp { get; set; }

        /// <summary>
        /// Identifies uniquely the frame involved in the EventLinkTrigger0 event.
        /// </summary>
        Integer EventLinkTrigger0FrameID { get; set; }

        /// <summary>
        /// Event identifier of the EventLinkTrigger1 event.
        /// </summary>
        Integer EventLinkTrigger1 { get; set; }

        /// <summary>
        /// Event timestamp of the EventLinkTrigger1 event.
        /// </summary>
        Integer EventLinkTrigger1Timestamp { get; set; }

        /// <summary>
        /// Identifies uniquely the frame involved in the EventLinkTrigger1 event.
        /// </summary>
        Integer EventLinkTrigger1FrameID { get; set; }

        /// <summary>
        /// Event identifier of the EventActionLate event.
        /// </summary>
        Integer EventActionLate { get; set; }

        /// <summary>
        /// Event timestamp of the EventActionLate event.
        /// </summary>
        Integer EventActionLateTimestamp { get; set; }

        /// <summary>
        /// Identifies uniquely the frame involved in the EventActionLate event.
        /// </summary>
        Integer EventActionLateFrameID { get; set; }

        /// <summary>
        /// Event identifier of the EventLinkSpeedChange event.
        /// </summary>
        Integer EventLinkSpeedChange { get; set; }

        /// <summary>
        /// Event timestamp of the EventLinkSpeedChange event.
        /// </summary>
        Integer EventLinkSpeedChangeTimestamp { get; set; }

        /// <summary>
        /// Identifies uniquely the frame involved in the EventLinkSpeedChange event.
        /// </summary>
        Integer EventLinkSpeedChangeFrameID { get; set; }

        #region Categories

        /// <summary>
        /// UserSetControl
        /// </summary>
        #endregion

        /// <summary>
        /// Selects the user set loaded into the device upon start-up.
        /// </summary>
        Enumeration UserSetDefault { get; set; }

        #region Categories

        /// <summary>
        /// GEV__amp__ISP__amp__USB3_VisionControl
        /// </summary>
        #endregion

        /// <summary>
        /// Sets the index of the sequencer set selected.
        /// </summary>
        Integer SequencerSetActive { get; set; }

        #region Categories

        /// <summary>
        /// _GEV_transportLayerControl
        /// </summary>
        #endregion

        /// <summary>
        /// This features acts like a packet window for file access. Up to 512 (max) bytes could be easily written or read from the device at the specified index set by FileAccessOffset.
        /// </summary>
        Register FileAccessBuffer { get; set; }

        /// <summary>
        /// 
        ///         Selects the stream channel to control.
        ///       
        /// </summary>
        Enumeration TransferSelector { get; set; }

        /// <summary>
        /// Specifies how many transfer can be initiated when in burst mode.
        /// </summary>
        Integer TransferBurstCount { get; set; }

        /// <summary>
        /// This command will immediately wrap up all camera commands, flush all queues and reset all hardware and control queues to idle.
        /// </summary>
        Command TransferAbort { get; set; }

        /// <summary>
        /// Pause the streaming of data.
        /// </summary>
        Command TransferPause { get; set; }

        /// <summary>
        /// Resume the streaming of data.
        /// </summary>
        Command TransferResume { get; set; }

        /// <summary>
        /// Reports the list of triggers supported by the device. A trigger is an internal action that initiates the transfer of one part.
        /// </summary>
        Enumeration TransferTriggerSelector { get; set; }

        /// <summary>
        /// Selects the parameter to configure for the currently selected transfer trigger.
        /// </summary>
        Enumeration TransferTriggerMode { get; set; }

        /// <summary>
        /// Selects the source that will trigger when enabled.
        /// </summary>
        Enumeration TransferTriggerSource { get; set; }

        /// <summary>
        /// Selects the Activation mode for the enabled transfer trigger.
        /// </summary>
        Enumeration TransferTriggerActivation { get; set; }

        /// <summary>
        /// 
        ///         Provides a snapshot of the current stream channel state. If the TransferStatusSelector parameter is not available, the stream channel returns no status.
        ///       
        /// </summary>
        Enumeration TransferStatusSelector { get; set; }

        /// <summary>
        /// Status flag of the currently selected transfer.
        /// </summary>
        BoolNode TransferStatus { get; set; }

        /// <summary>
        /// Selects the device component to be transferred over the selected stream.
        /// </summary>
        Enumeration TransferComponentSelector { get; set; }

        /// <summary>
        /// Select stream away from regions.
        /// </summary>
        Integer TransferStreamChannel { get; set; }

        #region Categories

        /// <summary>
        /// _OutputScan3dHDRandDataPacking
        /// </summary>
        #endregion

        /// <summary>
        /// Sets the distance unit for the Point Cloud and Depth Map (SFNC 3.5).
        /// The unit of distance for Z,X,Y,and Scan3dBaseline.
        /// The 3rd party program and this camera must both be aware of the unit (translation metadata).
        ///       
        /// </summary>
        Enumeration Scan3dDistanceUnit { get; set; }

        /// <summary>
        /// Specifies the coordinate system used in the point cloud
        /// </summary>
        Enumeration Scan3dCoordinateSystem { get; set; }

        /// <summary>
        /// Enumeration of supported data types of the Motion Range.
        /// </summary>
        Enumeration Scan3dOutputMode { get; set; }

        /// <summary>
        /// 
        ///         Specifies the linkage between coordinate systems.
        ///         "Standard" uses "right-handed" rule. X points from the camera into the portion of space being observed.
        ///         "GenICam" convention uses "X" to represent the measured distance from Sensor > Detector in the image.
        ///       
        /// </summary>
        Enumeration Scan3dCoordinateSystemReference { get; set; }

        /// <summary>
        /// Specifies which coordinate axis is configured to set the desired transform and reference values for.
        /// </summary>
        Enumeration Scan3dCoordinateSelector { get; set; }

        /// <summary>
        /// Read-only. Returns the dynamic minimum value supported by the selected coordinate of the Motion Range
        /// (includes Scale and Offset).
        ///       
        /// </summary>
        Float Scan3dAxisMin { get; set; }

        /// <summary>
        /// Read-only. Returns the dynamic maximum value supported by the selected coordinate of the Motion Range
        /// (includes Scale and Offset).
        ///       
        /// </summary>
        Float Scan3dAxisMax { get; set; }

        /// <summary>
        /// 
        ///         Applies to active CoordinatePosition with matching CoordinateSelector (x,y,z), that is,
        ///         CoordinateSelector Z is controlled by Z equations and Z filter.
        ///       
        /// </summary>
        Enumeration Scan3dCoordinateTransformSelector { get; set; }

        /// <summary>
        /// Returns or sets coordinate transform values. The equations depend on the camera's geometry. Please refer technical manual for additional information.
        /// </summary>
        Float Scan3dTransformValue { get; set; }

        /// <summary>
        ///         Applies only to Normal (Scan3dCoordinateSelector Off). This entry is meaningful only when a transform / formula is entered.
        ///         Allows normalization when perpendicular alignment cannot be achieved between the 3D image sensor, the conveyor, and/or the moving stage.
        ///         Positive and negative numbers bring computed Z distance closer or farther away.
        ///         The closer to 1, the more influence it has. Sets a value from 1 to 1.1 to approach a known distance.
        ///       
        /// </summary>
        Enumeration Scan3dCoordinateReferenceSelector { get; set; }

        /// <summary>
        /// 
        ///         Allows to increase or reduce depth distance by additional scale factor to [-1.0 .. 0 .. 1.0] in terms of [X|Y|Z].
        ///         Returns the degree to which this Property currently factors into the computed point cloud position; matching value based on CoordinateSelector option.
        ///         The closer to 0, the less influence it has. Increasing the value beyond 1.0
        ///         adds a small heading skew (in terms of degrees) also to the computed distance.
        ///       
        /// </summary>
        Float Scan3dCoordinateReferenceValue { get; set; }

        #region Categories

        /// <summary>
        /// ChunkDataControl
        /// </summary>
        #endregion

        /// <summary>
        /// Selects the chunk data parameter to access.
        /// </summary>
        Integer ChunkPartSelector { get; set; }

        /// <summary>
        /// Specifies the ROI stream of the image related to the chunk data.
        /// </summary>
        Enumeration ChunkImageComponent { get; set; }

        /// <summary>
        /// Minimal sensor value.
        /// </summary>
        Integer ChunkPixelDynamicRangeMin { get; set; }

        /// <summary>
        /// Maximum sensor value.
        /// </summary>
        Integer ChunkPixelDynamicRangeMax { get; set; }

        /// <summary>
        /// Grabs value of counter.
        /// </summary>
        Integer ChunkTimestampLatchValue { get; set; }

        /// <summary>
        /// Specifies the desired chunk counter value.
        /// </summary>
        Enumeration ChunkCounterSelector { get; set; }

        /// <summary>
        /// Returns a purely chunk Data owned context.
        /// </summary>
        Integer ChunkCounterValue { get; set; }

        /// <summary>
        /// Specifies the chunk's Timer value.
        /// </summary>
        Enumeration ChunkTimerSelector { get; set; }

        /// <summary>
        /// Used to retrieve the read-only timer's value.
        /// </summary>
        Float ChunkTimerValue { get; set; }

        /// <summary>
        /// Specifies the desired chunk Encoder value.
        /// </summary>
        Enumeration ChunkEncoderSelector { get; set; }

        /// <summary>
        /// Specifies the chunk scan line.
        /// </summary>
        Integer ChunkScanLineSelector { get; set; }

        /// <summary>
        /// Returns a purely chunk Data owned context.
        /// </summary>
        Integer ChunkEncoderValue { get; set; }

        /// <summary>
        /// Returns the encoder status when the image has been acquired.
        /// </summary>
        Enumeration ChunkEncoderStatus { get; set; }

        /// <summary>
        /// Exposure time used to capture the image.
        /// </summary>
        Enumeration ChunkExposureTimeSelector { get; set; }

        /// <summary>
        /// The pitch of the line when implemented. Pitch is the distance between the first bytes of two consecutive lines expressed in Byte.
        /// </summary>
        Integer ChunkLinePitch { get; set; }

        /// <summary>
        /// Identifies the ID of the active image source (left|right on stereo devices, eg [0|1]).v
        /// </summary>
        Enumeration ChunkSourceID { get; set; }

        /// <summary>
        /// Identifies an ID of the ROI stream of the image enabled.
        /// </summary>
        Enumeration ChunkRegionID { get; set; }

        /// <summary>
        /// Identifies a unique ID of the camera's memory buffer related to displaying of a transferred image.
        /// </summary>
        Integer ChunkTransferBlockID { get; set; }

        /// <summary>
        /// Identifies the transfer stream where image came from.
        /// </summary>
        Enumeration ChunkTransferStreamID { get; set; }

        /// <summary>
        /// Number of already transferred blocks (temporarily kept in Transfer Queue) at the time related to the grabbed image.
        /// </summary>
        Integer ChunkTransferQueueCurrentBlockCount { get; set; }

        /// <summary>
        /// Stream Channel associated to the grabbed image.
        /// </summary>
        Integer ChunkStreamChannelID { get; set; }

        /// <summary>
        /// List of chunk distance translation unit specifications (segmented by stream bit).
        /// </summary>
        Enumeration ChunkScan3dDistanceUnit { get; set; }

        /// <summary>
        /// Grabs the operating mode of the module when the image was captured.
        /// </summary>
        Enumeration ChunkScan3dOutputMode { get; set; }

        /// <summary>
        /// Grabs the currently selected coordinate system at the time the image was captured.
        /// </summary>
        Enumeration ChunkScan3dCoordinateSystem { get; set; }

        /// <summary>
        /// Specifies joint relevance of the corresponding axis. GenICam mode active |on standard mode.
        /// </summary>
        Enumeration ChunkScan3dCoordinateSystemReference { get; set; }

        /// <summary>
        /// Specifies the active coordinate axis grabbed w/ chunk.
        /// </summary>
        Enumeration ChunkScan3dCoordinateSelector { get; set; }

        /// <summary>
        /// Grabs the z equation divisor (translation vector) on currently selected axis (CoordinateSelector).
        /// </summary>
        Float ChunkScan3dCoordinateScale { get; set; }

        /// <summary>
        /// 
        ///           Grabs the offset on the coordinate system of the point cloud. Joins with the X|Y|Z components (camera center) of the inline translation vector.
        ///         
        /// </summary>
        Float ChunkScan3dCoordinateOffset { get; set; }

        /// <summary>
        /// Used to indicate if a data point has a valid value or it might be a hole in captured data.
        /// </summary>
        BoolNode ChunkScan3dInvalidDataFlag { get; set; }

        /// <summary>
        /// 
        ///           Grabs the value of invalid location is marked,
        ///      such as -1 in disparity map or 0 in point cloud (Depth map). as defined in component_def[componentId].coordAUnit.
        ///      
        /// </summary>
        Float ChunkScan3dInvalidDataValue { get; set; }

        /// <summary>
        /// Grabs the minimum distance, the minimum Z.
        /// </summary>
        Float ChunkScan3dAxisMin { get; set; }

        /// <summary>
        /// Grabs the maximum distance, the maximum Z.
        /// </summary>
        Float ChunkScan3dAxisMax { get; set; }

        /// <summary>
        /// 
        ///         Grab the scaling coefficients for each of the three axis, the x, y and z coordinates. Equation.
        ///       
        /// </summary>
        Enumeration ChunkScan3dCoordinateTransformSelector { get; set; }

        /// <summary>
        /// Grabs the scaling coefficients for each of the three axis, the x, y and z coordinates. Controls inline metadata of the image translation vector [X|Y|Z] (in steps of 0.1) = Scan3dCoordinate [A|B|C].
        /// </summary>
        Float ChunkScan3dTransformValue { get; set; }

        /// <summary>
        /// 
        ///           Specifies the linkage between coordinate systems.
        ///           GenICam ref: X is position horizontal and the distance is range going toward and away from the sensor.
        ///           Right Handed ref: X is distance going into the camera, Z is range height and Y is position horizontal.
        ///           Left Handed ref: X is distance going into the camera, Z is position horizontal and Y is range height.
        ///         
        /// </summary>
        Enumeration ChunkScan3dCoordinateReferenceSelector { get; set; }

        /// <summary>
        /// 
        ///           Extends the effects of the translation vector on the computed distance (regardless of the configured heading).
        ///         
        /// </summary>
        Float ChunkScan3dCoordinateReferenceValue { get; set; }

        /// <summary>
        /// 
        ///           Grabs the focal length of the camera at the time the image was taken. Unpacks focal length from chunk into 4 bytes.
        ///         
        /// </summary>
        Float ChunkScan3dFocalLength { get; set; }

        /// <summary>
        /// 
        ///          Grab the baseline (distance between the 3D point cloud and image sensor center),
        ///          as defined in Coordinate_Scale_Factor[A|B|C]. Concerns geometry and offset distance from laser projector's reference point.
        ///          Unpacks focal length from chunk into 4 bytes.Concerns geometry disparity between projector laser and sensor.
        ///         
        /// </summary>
        Float ChunkScan3dBaseline { get; set; }

        /// <summary>
        /// Grabs the principal point U coordinate (horizontal).
        /// </summary>
        Float ChunkScan3dPrincipalPointU { get; set; }

        /// <summary>
        /// Grabs the principal point V coordinate (vertical).
        /// </summary>
        Float ChunkScan3dPrincipalPointV { get; set; }

        /// <summary>
        /// Represents the width of the disparity map.
        /// </summary>
        Integer ChunkStereoWidth { get; set; }

        /// <summary>
        /// Represents the height of the disparity map.
        /// </summary>
        Integer ChunkStereoHeight { get; set; }

        /// <summary>
        /// 
        ///         Represents the minimum distance between the camera sensor and the scan target.
        ///         If representated represented, the minimum disparity is distance.
        ///       
        /// </summary>
        Float ChunkMinZ { get; set; }

        /// <summary>
        /// Represents the maximum distance between the camera sensor and the scan target. A calibration constraint.
        /// </summary>
        Float ChunkMaxZ { get; set; }

        /// <summary>
        /// Returns the Small Penalty for a smoothness condition match or mismatch.
        /// </summary>
        Integer ChunkSmallPenalty { get; set; }

        /// <summary>
        /// Returns the large penalty for a smoothness condition match or mismatch.
        /// </summary>
        Integer ChunkLargePenalty { get; set; }

        /// <summary>
        /// 
        ///         Represents the Uniqueness ratio.
        ///         It filters out matching results that are too close to minimum disparity matching cost. It is used
        ///         to find the pairs from real matchings in highly correct with real applications.
        ///       
        /// </summary>
        Integer ChunkUniquenessRatio { get; set; }

        /// <summary>
        /// 
        ///         Depending on PixelType, the device sensor can choose a specific tap geometry to enhance the PixelFormat.
        ///         Example: Geometry_1X_1Y forces the camera to no-binning or no-decimation therefore the useful
        ///         resolution of the sensor is used.
        ///       
        /// </summary>
        Enumeration DeviceTapGeometry { get; set; }

        /// <summary>
        /// Indicates the current physical link configuration of the device
        /// </summary>
        Enumeration GevCurrentPhysicalLinkConfiguration { get; set; }

        /// <summary>
        /// 
        ///         Provides the count of active links being used for device data transmission.
        ///       
        /// </summary>
        Integer GevActiveLinkCount { get; set; }

        /// <summary>
        /// Controls if the device sends IEEE 802.3 'Pause frame' upon transmission link overload.
        /// </summary>
        BoolNode GevPAUSEFrameTransmission { get; set; }

        /// <summary>
        /// 
        ///         Indicates the device's IP configuration. You can select more than one.
        ///       
        /// </summary>
        Enumeration GevIPConfigurationStatus { get; set; }

        /// <summary>
        /// Delay (in seconds) before sending the discovery acknowlege to prevent flooding when many devices are on the network.
        /// </summary>
        Integer GevDiscoveryAckDelay { get; set; }

        /// <summary>
        /// 
        ///         If two GigE Vision Applications are present, the second application is required to provide a key in a write to the Device's GevPrimaryApplicationSwitchoverKey to "take over" control of the device.
        ///         If GevPrimaryApplicationSwitchoverKey already contains a non-zero entry, this register indicates Active Switchover is not supported.
        ///         The Device is required to return a Protocol Error.
        ///       
        /// </summary>
        Integer GevPrimaryApplicationSwitchoverKey { get; set; }

        /// <summary>
        /// Sets GigEVision Stream Protocol Extended ID Mode. When Auto (default) the device will switch to Extended ID mode when NbStreamChannelsMaxCount is greater than 512 and on for camera over 256 stream channels
        /// </summary>
        Enumeration GevGVSPExtendedIDMode { get; set; }

        /// <summary>
        /// 
        ///           Stores user defined UDP port that the host is listening on for control.
        ///           A write (to an existing value) or clearing of this register signals to the device
        ///           to stop sending the current message.
        ///        
        /// </summary>
        Integer GevPrimaryApplicationSocket { get; set; }

        /// <summary>
        /// 
        ///         This register stores the 32-bit IP address of the primary application.
        ///         This address is the origin of the most recent control protocol message.
        ///       
        /// </summary>
        Integer GevPrimaryApplicationIPAddress { get; set; }

        /// <summary>
        /// Controls stream channel resend destination if it is on android device
        /// </summary>
        BoolNode GevSCCFGPacketResendDestination { get; set; }

        /// <summary>
        /// Enables all-in transmission mode for the stream channel.
        /// </summary>
        BoolNode GevSCCFGAllInTransmission { get; set; }

        /// <summary>
        /// Returns the count of extra 'zones' or areas to be scanned in the field of view.
        /// </summary>
        Integer GevSCZoneCount { get; set; }

        /// <summary>
        /// Selects the Zone to access for the Direction entry.
        /// </summary>
        Integer GevSCZoneDirectionAll { get; set; }

        /// <summary>
        /// Returns a value indicating if the zone data is fixed or configurable.
        /// </summary>
        BoolNode GevSCZoneConfigurationLock { get; set; }

        /// <summary>
        /// Returns the count of PAUSE Frame control frames transmitted by the MAC.
        /// </summary>
        Integer aPAUSEMACCtrlFramesTransmitted { get; set; }

        /// <summary>
        /// 
        ///         A counter that on each instance of a MAC Control frame being received increments the associated counter ready to transmit
        ///         a PAUSE frame to the MAC Layer.
        ///       
        /// </summary>
        Integer aPAUSEMACCtrlFramesReceived { get; set; }

        #region Categories

        /// <summary>
        /// CxPConfigurationControl
        /// </summary>
        #endregion

        /// <summary>
        /// Set the CXP link configuration. The available value depend on the connected Framegrabber.
        /// </summary>
        Enumeration CxpLinkConfigurationStatus { get; set; }

        /// <summary>
        /// Set the preferred CXP link configuration. The available value depend on the connected Framegrabber. The setting bringup connect at Preferred setting if the camera is already connected.
        /// </summary>
        Enumeration CxpLinkConfigurationPreferred { get; set; }

        /// <summary>
        /// Set the CXP link configuration. The available value depend on the connected Framegrabber.
        /// </summary>
        Enumeration CxpLinkConfiguration { get; set; }

        /// <summary>
        /// Selects which physical connection to control.
        /// </summary>
        Integer CxpConnectionSelector { get; set; }

        /// <summary>
        /// Selects the connection test mode.
        /// </summary>
        Enumeration CxpConnectionTestMode { get; set; }

        /// <summary>
        /// Returns the error counter that increments whenever the test packet is received with an error.
        /// </summary>
        Integer CxpConnectionTestErrorCount { get; set; }

        /// <summary>
        /// Returns a count of the number of valid CXP test packet.
        /// </summary>
        Integer CxpConnectionTestPacketCount { get; set; }

        /// <summary>
        /// Automatic CXP power management.
        /// </summary>
        Command CxpPoCxpAuto { get; set; }

        /// <summary>
        /// Forces all available CXP connections PoCxP level to lowest.
        /// </summary>
        Command CxpPoCxpTurnOff { get; set; }

        /// <summary>
        /// Trips all available CXP connections PoCxP.
        /// </summary>
        Command CxpPoCxpTripReset { get; set; }

        /// <summary>
        /// Reports the power over CXP status.
        /// </summary>
        Enumeration CxpPoCxpStatus { get; set; }

        #region Categories

        /// <summary>
        /// ChunkDataControl
        /// </summary>
        #endregion

        /// <summary>
        /// Grabs the ID of the AI Chip in the overall sequence.
        /// </summary>
        Integer ChunkInferenceFrameId { get; set; }

        /// <summary>
        /// Grabs the classification result.
        /// </summary>
        Integer ChunkInferenceResult { get; set; }

        /// <summary>
        /// Grabs the confidence value.
        /// </summary>
        Float ChunkInferenceConfidence { get; set; }

        /// <summary>
        /// Grabs a bounding box of the pixel in the most recent inference process.
        /// </summary>
        Register ChunkInferenceBoundingBoxResult { get; set; }

        #region Categories

        /// <summary>
        /// _GVSPDescription
        /// </summary>
        #endregion

        /// <summary>
        /// 
        ///         Represent the Standard number.
        ///         Generic Bootstrap Register SBRM Major Version number value.
        ///       
        /// </summary>
        Integer Standard { get; set; }

        /// <summary>
        /// 
        ///         Represent the Standard revision number.
        ///         Generic Bootstrap Register SBRM Minor Version number value.
        ///       
        /// </summary>
        Integer Revision { get; set; }

        /// <summary>
        /// Defines XML manifest size.
        /// </summary>
        Integer XmlManifestSize { get; set; }

        /// <summary>
        /// Selects the address and depth of the XML manifest file.
        /// </summary>
        Integer XmlManifestSelector { get; set; }

        /// <summary>
        /// XML version.
        /// </summary>
        Integer XmlVersion { get; set; }

        /// <summary>
        /// XML schema version.
        /// </summary>
        Integer XmlSchemeVersion { get; set; }

        /// <summary>
        /// Used to point to the beginning of the XML inside the memory manifest of the camera.
        /// </summary>
        Integer XmlUrlAddress { get; set; }

        #region Categories

        /// <summary>
        /// _IIDC2
        /// </summary>
        #endregion

        /// <summary>
        /// Address of the IIDC 2.0 vendor command table.
        /// </summary>
        Integer Iidc2Address { get; set; }

        #region Categories

        /// <summary>
        /// _Q_A15177722
        /// </summary>
        #endregion

        /// <summary>
        /// Register to perform a soft reset of the camera.
        /// </summary>
        Integer ConnectionReset { get; set; }

        /// <summary>
        /// Returns the connection ID assigned by the device for its connection to the master.
        /// </summary>
        Integer DeviceConnectionID { get; set; }

        /// <summary>
        /// Returns the connection ID assigned by the device for its master connection.
        /// </summary>
        Integer MasterHostConnectionID { get; set; }

        /// <summary>
        /// Maximum packet size supported for transmit and receive (excluding GenCP CCP).
        /// </summary>
        Integer ControlPacketSizeMax { get; set; }

        /// <summary>
        /// Maximum packet size supported for stream channels.
        /// </summary>
        Integer StreamPacketSizeMax { get; set; }

        /// <summary>
        /// Sets the link configuration of the device.
        /// </summary>
        Enumeration ConnectionConfig { get; set; }

        /// <summary>
        /// Sets the default value of the Connection_Config register when device is reset (configuration id zero means bus-default)
        /// </summary>
        Enumeration ConnectionConfigDefault { get; set; }

        /// <summary>
        /// Sets the link test mode which is used to test the error free link if supported.
        /// </summary>
        Enumeration TestMode { get; set; }

        /// <summary>
        /// Indicates which type of error that will be receiving information of.
        /// </summary>
        Integer TestErrorCountSelector { get; set; }

        /// <summary>
        /// Returns the error counter that increments whenever the test packet is received with an error.
        /// </summary>
        Integer TestErrorCount { get; set; }

        /// <summary>
        /// Returns a count of all valid test packet received by the device, when test packets are enabled.
        /// </summary>
        Integer TestPacketCountTx { get; set; }

        /// <summary>
        /// Returns a count of all valid test packet received by the device, when test packets are enabled.
        /// </summary>
        Integer TestPacketCountRx { get; set; }

        /// <summary>
        /// Sets camera to generate the selected electrical compliancy test pattern.
        /// </summary>
        Enumeration ElectricalCompliancyTest { get; set; }

        #region Categories

        /// <summary>
        /// _Xncm_d_
        /// </summary>
        #endregion

        /// <summary>
        /// Defines the width of the image in pixels.
        /// </summary>
        Integer WidthAddress { get; set; }

        /// <summary>
        /// Defines the height of the image in pixels.
        /// </summary>
        Integer HeightAddress { get; set; }

        /// <summary>
        /// Defines the acquisitionMode as: 0 = nonlinescan, 1 = linescan continue, 2 = linescan once.
        /// </summary>
        Integer AcquisitionModeAddress { get; set; }

        /// <summary>
        /// Starts image acquisition.
        /// </summary>
        Integer AcquisitionStartAddress { get; set; }

        /// <summary>
        /// Stops image Acquisition.
        /// </summary>
        Integer AcquisitionStopAddress { get; set; }

        /// <summary>
        /// Defines the pixel format of the image.
        /// </summary>
        Integer PixelFormatAddress { get; set; }

        /// <summary>
        /// Defines the tap geometry of the image.
        /// </summary>
        Integer DeviceTapGeometryAddress { get; set; }

        /// <summary>
        /// Defines the stream id of the 1st image.
        /// </summary>
        Integer Image1StreamIDAddress { get; set; }

        /// <summary>
        /// Defines the stream id of the 2nd image.
        /// </summary>
        Integer Image2StreamIDAddress { get; set; }

        /// <summary>
        /// Activates upconnection of high-speed trigger.
        /// </summary>
        Integer HsUpconnection { get; set; }

        /// <summary>
        /// Results of last BIT ranked by main sensor revision.
        /// </summary>
        Integer BuiltInTest { get; set; }

        /// <summary>
        /// Reports and sets FPGA temperature in degrees Celsius.
        /// </summary>
        Float FPGATemperature { get; set; }

        /// <summary>
        /// Sensor temperature in degree Celsius.
        /// </summary>
        Float SensorTemperature { get; set; }

        /// <summary>
        /// Selects which test image is selected in the camera.
        /// </summary>
        Enumeration TestImageSelector { get; set; }

        #region Categories

        /// <summary>
        /// _Xnla_d_
        /// </summary>
        #endregion

        /// <summary>
        /// Constant video level of the test image.
        /// </summary>
        Integer TestImageVideoLevel { get; set; }

        /// <summary>
        /// Defines the stream ID of the first image.
        /// </summary>
        Integer Image1StreamID { get; set; }

        /// <summary>
        /// Defines the stream ID of the second image.
        /// </summary>
        Integer Image2StreamID { get; set; }

        #region Categories

        /// <summary>
        /// ___Alvium_g_
        /// </summary>
        #endregion

        /// <summary>
        /// Enables a crosshairs overlay in the center of image.
        /// </summary>
        BoolNode CrosshairOverlay { get; set; }

        /// <summary>
        /// Enables a three-digit frame counter overlay on the image.
        /// </summary>
        BoolNode FrameCounterOverlay { get; set; }

        /// <summary>
        /// Resets the frame counter that is displayed with the Frame counter overlay.
        /// </summary>
        Command FrameCounterReset { get; set; }

        /// <summary>
        /// Sets the programmable acquisition frame rate period in seconds.
        /// </summary>
        Float AcquisitionFramePeriod { get; set; }

        /// <summary>
        /// Maximum frame rate of the device if AcquisitionFramePeriodControlValue is decreased to zero.
        /// </summary>
        Command AcquisitionMaxFrameRate { get; set; }

        /// <summary>
        /// Set the delay in milliseconds from the active time to trigger an image acquisition.
        /// </summary>
        Integer TriggerDeglitch { get; set; }

        /// <summary>
        /// The interconnect utilization in kb/s on average over the option-provided moving window.
        /// </summary>
        Integer InterfaceUtilization { get; set; }

        /// <summary>
        /// Controls the flash strobe mode of the Alvium camera.
        /// </summary>
        Enumeration FlashStrobeMode { get; set; }

        /// <summary>
        /// Sets the duration in time of the flash strobe pulse.
        /// </summary>
        Float FlashStrobeDuration { get; set; }

        /// <summary>
        /// Specifies the delay in time from a camera datasheet defined `part of frame readout`.
        /// </summary>
        Float FlashStrobeDelay { get; set; }

        /// <summary>
        /// Specifies the active signal edge (rising/falling) when to trigger the flash strobe when not set to SensorControlled mode.
        /// </summary>
        Enumeration FlashStrobeActiveState { get; set; }

        /// <summary>
        /// Controls the type of gain algorithm used to amplify the sensor charge.
        /// </summary>
        Enumeration GainMode { get; set; }

        /// <summary>
        /// Configures the width of a region on the image sensor that is used to run white balancing algorithm.
        /// </summary>
        Integer WhiteBalanceWidth { get; set; }

        /// <summary>
        /// Configures the height of the region on the image sensor this is used to run white balancing algorithm.
        /// </summary>
        Integer WhiteBalanceHeight { get; set; }

        /// <summary>
        /// Sets horizontal offset for the region of interest that is used to run white balancing algorithm.
        /// </summary>
        Integer WhiteBalanceOffsetX { get; set; }

        /// <summary>
        /// Sets vertical offset for the region of interest that is used by white balancing algorithm.
        /// </summary>
        Integer WhiteBalanceOffsetY { get; set; }

        /// <summary>
        /// Starts the white balance calibration process using region that is set by offset and dimension settings override.
        /// </summary>
        Command WhiteBalanceCalibrate { get; set; }

        /// <summary>
        /// Reports the progress and success status of the white balance calibration on the camera. If this value indicates failure, the calibration is likely impacted due to poor frame content.
        /// </summary>
        Enumeration WhiteBalanceStatus { get; set; }

        /// <summary>
        /// Percentage complete of the current operation (calibration) in progress of the camera on BW variants of the camera.
        /// </summary>
        Integer WhiteBalanceStatusProgress { get; set; }

        /// <summary>
        /// Enables the use of sensitivity matching for the split ROI feature.
        /// </summary>
        BoolNode SensitivityMatching { get; set; }

        /// <summary>
        /// Sets the sensor bitdepth of the camera, which also affects maximum achievable framerate.
        /// </summary>
        Enumeration SensorBitDepth { get; set; }

        /// <summary>
        /// Activates cooling fan on the camera (camera must have built-in cooling fan), or reports state of the built in cooling fan.
        /// </summary>
        BoolNode FanEnabled { get; set; }

        /// <summary>
        /// Camera fan percentage controller pulse width modulation setting.
        /// </summary>
        Integer FanPercentage { get; set; }

        /// <summary>
        /// Instantaneous fan speed on the camera.
        /// </summary>
        Integer FanSpeed { get; set; }

        /// <summary>
        /// Fan type on the camera.
        /// </summary>
        Enumeration FanType { get; set; }

        /// <summary>
        /// Interface for the user-friendly camera parameter that maps to one or more variables under the hood.
        /// </summary>
        StringNode UserMode { get; set; }

        /// <summary>
        /// Executes the command that updates selected properties
        /// </summary>
        Command UserModeUpdate { get; set; }

        /// <summary>
        /// Feature selector.
        /// </summary>
        Integer AdvancedParameterSelector { get; set; }

        /// <summary>
        /// Overwrite value of the selected feature in advanced parameter selector.
        /// </summary>
        Integer AdvancedParameter { get; set; }

        /// <summary>
        /// Write all feature values that are non-zero of advanced parameter inside the camera.
        /// </summary>
        Command AdvancedParameterSave { get; set; }

        /// <summary>
        /// The currently active values (bitfield) of the current user set on the camera.
        /// </summary>
        Integer ConfigurationInfo { get; set; }

        /// <summary>
        /// The default values for modes of the camera on power up.
        /// </summary>
        Integer ConfigurationFactoryInfo { get; set; }

        /// <summary>
        /// Specifies how the regular access to the sensor is performed via 0x7001 vendor command.
        /// </summary>
        Enumeration SensorRegisterReadWriteMode { get; set; }

        /// <summary>
        /// Provides non-volatile registers that can be read from the image sensor.
        /// </summary>
        Integer SensorRegisterNonVolatileReadSelector { get; set; }

        /// <summary>
        /// Based on sensor type, points to the count of non-volatile registers.
        /// </summary>
        Integer SensorRegisterNonVolatileListSize { get; set; }

        /// <summary>
        /// Controls the sensor register address to which to read or write.
        /// </summary>
        Integer SensorRegisterAddress { get; set; }

        /// <summary>
        /// Controls the size of the sensor register for serial sensor access.
        /// </summary>
        Integer SensorRegisterSize { get; set; }

        /// <summary>
        /// Contains the data to read or write to the image sensor.
        /// </summary>
        Integer SensorRegisterData { get; set; }

        /// <summary>
        /// Sends the command to read from the image sensor register.
        /// </summary>
        Command SensorRegisterRead { get; set; }

        /// <summary>
        /// Command that allows writing to the image sensor register.
        /// </summary>
        Command SensorRegisterWrite { get; set; }

        /// <summary>
        /// Removes a sensor configuration.
        /// </summary>
        Command SensorRegisterRemove { get; set; }

        /// <summary>
        /// Removes all sensor configuration.
        /// </summary>
        Command SensorRegisterRemoveAll { get; set; }

        /// <summary>
        /// Controls the address to which to read or write on the FPGA via vendor command.
        /// </summary>
        Integer FPGA_RegisterAddress { get; set; }

        /// <summary>
        /// Controls the size of the FPGA register for vendor command access.
        /// </summary>
        Integer FPGA_RegisterSize { get; set; }

        /// <summary>
        /// Contains the data to read or write to the FPGA.
        /// </summary>
        Integer FPGA_RegisterData { get; set; }

        /// <summary>
        /// Sends a command to read from the FPGA register.
        /// </summary>
        Command FPGA_RegisterRead { get; set; }

        /// <summary>
        /// Command that allows writing to the FPGA register.
        /// </summary>
        Command FPGA_RegisterWrite { get; set; }

        /// <summary>
        /// A bit set to 1, when the user set that is selected is locked.
        /// </summary>
        BoolNode UserSetLock { get; set; }

        /// <summary>
        /// Saves current pixel defect configuration as factory default (CFG_FACTORY user set).
        /// </summary>
        Command DefectPixelSaveAsFactoryDefault { get; set; }

        /// <summary>
        /// Sends or gets data to or from the device.
        /// </summary>
        StringNode DeviceData { get; set; }

        /// <summary>
        /// Controls index for 'larger' data access in a bi-directional, single ported design.
        /// </summary>
        Integer DeviceDataIndex { get; set; }

        /// <summary>
        /// Resets the page access process to allow repeat transfers of the identical contents.
        /// </summary>
        Command DeviceDataRestart { get; set; }

        /// <summary>
        /// Selects to either write from the camera to a host or to read from the host to the camera.
        /// </summary>
        Enumeration DeviceDataRW_Select { get; set; }

        /// <summary>
        /// Executes permanent save operation initiated by DeviceDataSelector.
        /// </summary>
        Command DeviceDataFinalWrite { get; set; }

        /// <summary>
        /// Triggers the device to move to a transient state between WriteData and Idle states to allow initiating a permanent save operation.
        /// </summary>
        Enumeration DeviceDataStatus { get; set; }

        #region Categories

        /// <summary>
        /// ___BSI_d_
        /// </summary>
        #endregion

        /// <summary>
        /// Enables the defect pixel corrector.
        /// </summary>
        BoolNode DefectPixelCorrectionEnable { get; set; }

        #region Categories

        /// <summary>
        /// ___BSI_g_
        /// </summary>
        #endregion

        /// <summary>
        /// Test mode to review defects in the camera.
        /// </summary>
        Enumeration DefectPixelTestMode { get; set; }

        /// <summary>
        /// The maximum defect pixel limit allowed by a camera model.
        /// </summary>
        Integer MaxNumberOfDefects { get; set; }

        /// <summary>
        /// The total number of defect pixels detected on the camera.
        /// </summary>
        Integer DefectPixelTotal { get; set; }

        /// <summary>
        /// Index of the defect to query. The size of the list is based on the device's TotalNumberOfDefects feature.
        /// </summary>
        Integer DefectPixelSelect { get; set; }

        /// <summary>
        /// Reads the X coordinate of the selected defect pixel.
        /// </summary>
        Integer DefectPixelReadX { get; set; }

        /// <summary>
        /// Reads the Y coordinate of the selected defect pixel.
        /// </summary>
        Integer DefectPixelReadY { get; set; }

        /// <summary>
        /// Writes the X coordinate of a new defect pixel.
        /// </summary>
        Integer DefectPixelWriteX { get; set; }

        /// <summary>
        /// Writes the Y coordinate of a new defect pixel.
        /// </summary>
        Integer DefectPixelWriteY { get; set; }

        /// <summary>
        /// Adds a defect into the list of defect pixels on the camera.
        /// </summary>
        Command DefectPixelAdd { get; set; }

        /// <summary>
        /// Removes a defect pixel from the list of defect pixels on the camera.
        /// </summary>
        Command DefectPixelRemove { get; set; }

        /// <summary>
        /// Clears all defect pixels.
        /// </summary>
        Command DefectPixelClearAll { get; set; }

        /// <summary>
        /// Provides a status of the defect pixel operation when any of the set or remove commands are executed.
        /// </summary>
        Enumeration DefectPixelStatus { get; set; }

        /// <summary>
        /// Saves the defect pixel configuration to user set as a CFG_USER user set. Using the CFG_USER user set, the old CFG_USER is over-written.
        /// </summary>
        Command DefectPixelSave { get; set; }

        /// <summary>
        /// Restores the defect pixel configuration to the current set.
        /// </summary>
        Command DefectPixelRestore { get; set; }

        /// <summary>
        /// 
        ///         Restores the defect pixel configuration to factory default (CFG_FACTORY UserSet).
        ///       
        /// </summary>
        Command DefectPixelRestoreFactory { get; set; }

        #region Categories

        /// <summary>
        /// ___LF__FF_d_
        /// </summary>
        #endregion

        /// <summary>
        /// 
        ///         Enables LF+FF (Line Fixed Pattern Noise or Line Fixed Pattern Noise Correction).
        ///         Since LF+FF is the combination of LF and FF, it is not possible to set both LF_FF_Correction and FFC_CORRECTION to true at the same time with the LUA script.
        ///         In this sense, there is a script runtime control built for this parameter. It means that after you change the value of LF_FF_Correction while FFC_CORRECTION is true (or change the value of FFC_CORRECTION while LF_FF_Correction is true), you will receive the below error.
        ///         Write failed: '0x00000007' '<invalid script error message>'
        ///       
        /// </summary>
        BoolNode LF_FF_Correction { get; set; }

        /// <summary>
        /// 
        ///         Description: Selects and shows which of the Reference Point (where the 3x3 it calculated) is in use.
        ///         mode:
        ///             right_only: The system uses only the right 3x3 reference point that is shown in the Right 3x3 field.
        ///             left_only: The system uses only the left 3x3 reference point that is shown in the Left 3x3 field.
        ///             left_average: The system automatically chooses left_only when a right_only Reference Point does not exist ('right3x3' is 0)
        ///             right_average: The system automatically chooses right_only when a left_only Reference Point does not exist ('left3x3' is 0).
        ///       
        /// </summary>
        Enumeration LF_FF_ReferencePoint { get; set; }

        /// <summary>
        /// 
        ///         Selects how set search is performed (from where the system loads sets).
        ///         Description: Selects a CorrectionSet upload method. The default setting is left_right_auto_detect.
        ///         This is the recommended method for Linux systems.
        ///       
        /// </summary>
        Enumeration LF_FF_SetSelectionMode { get; set; }

        /// <summary>
        /// 
        ///          Selects the corrections 'set'/'row'/'version' to use as an index in the current 'series'/'file'.
        ///          This is the _w_x_h_p_ number; each series/file has 5 digits, so range is from 10000 to 65535.
        ///        
        /// </summary>
        Integer LF_FF_ManualSetSelector { get; set; }

        /// <summary>
        /// 
        ///         Selects the ROI where the histogram will be calculated.
        ///         Description: Selects whether to calibrate correction sets to an entire frame or to a Region of Interest (ROI) set by ManualSetSelector.
        ///       
        /// </summary>
        Enumeration LF_FF_CalibrationROI { get; set; }

        /// <summary>
        /// Starts the calibration procedure (gets a new 3x3, forces the camera to use that 3x3, and then calibrates a new correction set for this 3x3 if you enable it to do so).
        /// </summary>
        Command LF_FF_Calibrate { get; set; }

        /// <summary>
        /// 
        ///         Resets the camera to the stored settings (back to a previously saved state).
        ///         Restores the current set mapping from the selected file.
        ///       
        /// </summary>
        Command LF_FF_ResetCurrentSet { get; set; }

        /// <summary>
        /// 
        ///         Description: Returns the status (at polling time) of the current calibration.
        ///         mode: Valid values:
        ///             idle: Waiting for input.
        ///             measuring: Capturing the Region of Interest (ROI).
        ///             calibrating: Performing calibration after ROI capture.
        ///       
        /// </summary>
        Enumeration LF_FF_CalibrationStatus { get; set; }

        /// <summary>
        /// Starts sequence processing (actually runs the sequence set).
        /// </summary>
        Command LF_FF_SequenceStartProgram { get; set; }

        /// <summary>
        /// 
        ///         Gets and sets the size in 3-byte increments the of the stored Correction Set
        ///         (the starting point for Sequence Set manipulations; no set for index zero).
        ///       
        /// </summary>
        Integer LF_FF_SequenceSet { get; set; }

        /// <summary>
        /// Stops sequence processing/completes the sequence set.
        /// </summary>
        Command LF_FF_SequenceStopProgram { get; set; }

        /// <summary>
        /// 
        ///         Returns the current sequencer status (invalid, idle, busy error, or done).
        ///         0 = invalid: If user sets fewer set counts than set counts in the file or sets zero total sets.
        ///         1 = idle: When a load string call indicates  set not loaded.
        ///         2 = busy: When you issue start when sequencing is already busy processing.
        ///         3 = error: When the Sequencer Set the System Selector Table indicates a set that is not loaded.
        ///         4 = done: When the system sequences all the sets and indicates that this sequencing process is completed.
        ///       
        /// </summary>
        Enumeration LF_FF_SequenceStatus { get; set; }

        /// <summary>
        /// Indicates how many sets are in the corrections data file.
        /// </summary>
        Integer LF_FF_SequenceTotal { get; set; }

        /// <summary>
        /// 
        ///         Saves the sequence to the camera's user memory and forces the camera to power up to a set when the sequence ends.
        ///       
        /// </summary>
        Command LF_FF_SequenceSave { get; set; }

        /// <summary>
        /// 
        ///         Loads the sequence in a data file.
        ///         The user needs only to set LF_FF_SequenceSelector=0, which loads the set 65535 stored in the current file.
        ///       
        /// </summary>
        Command LF_FF_SequenceLoad { get; set; }

        /// <summary>
        /// 
        ///         Clears the current sequence data
        ///         (because the sequence is saved only at this point, it does not write to the device until you save it).
        ///       
        /// </summary>
        Command LF_FF_SequenceReset { get; set; }

        /// <summary>
        /// 
        ///         Repeats the sequence (for demo or hard-coded operations - for power up mode the persistent user set is used).
        ///       
        /// </summary>
        BoolNode LF_FF_SequenceRepeat { get; set; }

        /// <summary>
        /// Reads the current sequence rather than the set files.
        /// </summary>
        Command LF_FF_SequenceReadCurrentSet { get; set; }

        /// <summary>
        /// Gets and sets the sequencer selector.
        /// </summary>
        Integer LF_FF_SequenceIndexSelector { get; set; }

        /// <summary>
        /// 
        ///         Reads the sequence set in memory, not the set file.
        ///         Once you set the Sequence to use (LF_FF_SequenceSet command), the camera displays the set ID.
        ///       
        /// </summary>
        Command LF_FF_SequenceReadSelectedIndex { get; set; }

        /// <summary>
        /// 
        ///         Description: Enables LF+FF to acquire real-time view images.
        ///         Enable this feature, reset the camera for real-time view images when this setting unavailable.
        ///       
        /// </summary>
        BoolNode LF_FF_ViewCorrection { get; set; }

        /// <summary>
        /// Enables metadata in the FPGA header in the output stream.
        /// </summary>
        BoolNode LF_FF_ViewMetaData { get; set; }

        /// <summary>
        /// Initiated device data write operation. After executing this command, only the set data can be written to the device.
        /// </summary>
        Command LF_FF_RawSetDataWriteStart { get; set; }

        /// <summary>
        /// Initiates data device read operation. After executing this command, only the set data can be read to the device
        /// </summary>
        Command LF_FF_RawSetDataReadStart { get; set; }

        /// <summary>
        /// Ends a device's read/write operation to correct file.
        /// </summary>
        Command LF_FF_RawSetDataEnd { get; set; }

        /// <summary>
        /// Reads or writes raw set data to the device selected by RawSetDataWriteStart or RawSetDataReadStart.
        /// </summary>
        Integer LF_FF_RawSetData { get; set; }

        /// <summary>
        /// Size of the data to write to or to read from a device. The maximum around 500 bytes.
        /// </summary>
        Integer LF_FF_RawSetDataTransferSize { get; set; }

        /// <summary>
        /// Indicates a read or write status of RawSetData to the device.
        /// </summary>
        Enumeration LF_FF_RawSetDataStatus { get; set; }

        #region Categories

        /// <summary>
        /// ___Mura_d_
        /// </summary>
        #endregion

        /// <summary>
        /// Sets the individual Lookup table (LUT) to read or write
        /// </summary>
        Enumeration LUTSelection { get; set; }

        /// <summary>
        /// Opens the selected LUT for reading or writing. This must be followed by a LUT_WriteEND or LUT_ReadEND command.
        /// </summary>
        Command LUTStart { get; set; }

        /// <summary>
        /// Saves the file contents that have been overwritten by LUT_Write commands.
        /// </summary>
        Command LUTEnd { get; set; }

        /// <summary>
        /// Set to Stopped until any read or write command is used.
        /// </summary>
        Enumeration LUTStatus { get; set; }

        #region Categories

        #region Remarks

        /// <summary>
        ///  Remarks
        ///         Base - Aligns with Python SDK parameter: Gamma_Factor
        /// </summary>
        #endregion
        /// <summary>
        /// GammaFactorCategory
        /// </summary>
        #endregion

        /// <summary>
        /// Sets the factor by which to transform pixel values in the correctionGammaLock when Gamma Lock is enabled in a Camera Configuration User Set.
        /// </summary>
        Float GammaFactor { get; set; }

        #region Categories

        /// <summary>
        /// UserSetCategory
        /// </summary>
        #endregion

        /// <summary>
        /// Bit set to 1, when the user set is selected is locked.
        /// </summary>
        BoolNode UserSetIsLocked { get; set; }

        /// <summary>
        /// 
        ///         Restores user set selected into WorkSpace. This will overwrite any unsaved changes loaded into the
        ///         WorkSpace. Will not aLloWork when already the selected set as MemCopy is started and no read/write can
        ///         run at the same time.
        ///       
        /// </summary>
        Command UserSetRestoreCurrentSet { get; set; }

        /// <summary>
        /// Updates the tables inside the camera.
        /// </summary>
        Enumeration SoftwareUpdateStatus { get; set; }

        #region Categories

        #region Remarks

        /// <summary>
        ///  Remarks
        ///         Base - Aligns with Python SDK parameter: CFG_FACTORYName
        /// </summary>
        #endregion
        /// <summary>
        /// CFG_FACTORYName
        /// </summary>
        #endregion

        /// <summary>
        /// Other modes.
        /// </summary>
        BoolNode CFG_FACTORY { get; set; }

        #region Categories

        #region Remarks

        /// <summary>
        ///  Remarks
        ///         Base - Aligns with Python SDK parameter: CFG_COLORName
        /// </summary>
        #endregion
        /// <summary>
        /// CFG_COLORName
        /// </summary>
        #endregion

        /// <summary>
        /// Other modes.
        /// </summary>
        BoolNode CFG_COLOR { get; set; }

        #region Categories

        #region Remarks

        /// <summary>
        ///  Remarks
        ///         Base - Aligns with Python SDK parameter: CFG_LF_FFC
        /// </summary>
        #endregion
        /// <summary>
        /// CFG_LF_FFCName
        /// </summary>
        #endregion

        /// <summary>
        /// Other modes.
        /// </summary>
        BoolNode CFG_LF_FFC { get; set; }

        #region Categories

        #region Remarks

        /// <summary>
        ///  Remarks
        ///         Base - Aligns with Python SDK parameter: CFG_GAMMA
        /// </summary>
        #endregion
        /// <summary>
        /// CFG_GAMMAName
        /// </summary>
        #endregion

        /// <summary>
        /// Other modes.
        /// </summary>
        BoolNode CFG_GAMMA { get; set; }

        #region Categories

        #region Remarks

        /// <summary>
        ///  Remarks
        ///         Base - Aligns with Python SDK parameter: AcquisitionFramePeriodRaw
        /// </summary>
        #endregion
        /// <summary>
        /// AcquisitionFramePeriodRawCategory
        /// </summary>
        #endregion

        /// <summary>
        /// Sets or gets the maximum of intervals at which you capture the image.
        /// </summary>
        Integer AcquisitionFramePeriodRaw { get; set; }

        #region Categories

        #region Remarks

        /// <summary>
        ///  Remarks
        ///         Base - Aligns with Python SDK parameter: ExposureTimeRaw
        /// </summary>
        #endregion
        /// <summary>
        /// ExposureTimeRawCategory
        /// </summary>
        #endregion

        /// <summary>
        /// Sets or gets the raw value of the exposure time in microseconds when exposureAuto is set to off.
        /// </summary>
        Integer ExposureTimeRaw { get; set; }

        #region Categories

        #region Remarks

        /// <summary>
        ///  Remarks
        ///         Base - Aligns with Python SDK parameter: FPGATemperatureRaw
        /// </summary>
        #endregion
        /// <summary>
        /// FPGATemperatureRawCategory
        /// </summary>
        #endregion

        /// <summary>
        /// Property reports and sets FPGA temperature in degrees Celsius.
        /// </summary>
        Integer FPGATemperatureRaw { get; set; }

        #region Categories

        #region Remarks

        /// <summary>
        ///  Remarks
        ///         Base - Aligns with Python SDK parameter: SensorTemperatureRaw
        /// </summary>
        #endregion
        /// <summary>
        /// SensorTemperatureRawCategory
        /// </summary>
        #endregion

        /// <summary>
        /// Reports a raw value calculated from SensorTemperature of the instantaneous sensor temperature in degrees Celsius. 
        /// </summary>
        Integer SensorTemperatureRaw { get; set; }

        #region Categories

        #region Remarks

        /// <summary>
        ///  Remarks
        ///         Base - Aligns with Python SDK parameter: GainRaw
        /// </summary>
        #endregion
        /// <summary>
        /// GainRawCategory
        /// </summary>
        #endregion

        /// <summary>
        /// Raw Gain value.
        /// </summary>
        Integer GainRaw { get; set; }

        #region Categories

        #region Remarks

        /// <summary>
        ///  Remarks
        ///         Base - Aligns with Python SDK parameter: FlashStrobeDurationRaw
        /// </summary>
        #endregion
        /// <summary>
        /// FlashStrobeDurationRawCategory
        /// </summary>
        #endregion

        /// <summary>
        /// Sets the duration in time of the flash strobe pulse.
        /// </summary>
        Integer FlashStrobeDurationRaw { get; set; }

        #region Categories

        #region Remarks

        /// <summary>
        ///  Remarks
        ///         Base - Aligns with Python SDK parameter: FlashStrobeDelayRaw
        /// </summary>
        #endregion
        /// <summary>
        /// FlashStrobeDelayRawCategory
        /// </summary>
        #endregion

        /// <summary>
        /// Specifies the delay in time from a camera datasheet defined part of frame readout
        /// </summary>
        Integer FlashStrobeDelayRaw { get; set; }

        #region Categories

        #region Remarks

        /// <summary>
        ///  Remarks
        ///         Base - Aligns with Python SDK parameter: GammaFactorRaw
        /// </summary>
        #endregion
        /// <summary>
        /// GammaFactorRawCategory
        /// </summary>
        #endregion

        /// <summary>
        /// Sets the factor by which to transform pixel values in the correctionGammaLock when Gamma Lock is enabled in a Camera Configuration User Set.
        /// </summary>
        Integer GammaFactorRaw { get; set; }

        #region Categories

        /// <summary>
        /// WriteParamsLock
        /// </summary>
        #endregion

        /// <summary>
        /// Locked when registers that change image parameters can not be set (eg width and height).
        /// </summary>
        Integer WriteParamsLocked { get; set; }

        #endregion
    }
}
