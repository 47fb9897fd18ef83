using SpinnakerNET.GenApi;

namespace SpinnakerNET
{
    public partial class ManagedCamera : ManagedCameraBase, IManagedCamera
    {
		/// <summary>
		///Restores the defect pixel configuration to the current set.
		/// </summary>
        public virtual  Command DefectPixelRestore { get; set; }

		/// <summary>
		///Restores the defect pixel configuration to factory default (CFG_FACTORY UserSet).
		/// </summary>
        public virtual  Command DefectPixelRestoreFactory { get; set; }

		/// <summary>
		///Enables LF+FF (Line Fixed Pattern Noise or Line Fixed Pattern Noise Correction). Since LF+FF is the combination of LF and FF, it is not possible to set both LF_FF_Correction and FFC_CORRECTION to true at the same time with the LUA script. In this sense, there is a script runtime control built for this parameter. It means that after you change the value of LF_FF_Correction while FFC_CORRECTION is true (or change the value of FFC_CORRECTION while LF_FF_Correction is true), you will receive the below error. Write failed: '0x00000007' '<invalid script error message>'
		/// </summary>
        public virtual  BoolNode LF_FF_Correction { get; set; }

		/// <summary>
		///Description: Selects and shows which of the Reference Point (where the 3x3 it calculated) is in use. mode: right_only: The system uses only the right 3x3 reference point that is shown in the Right 3x3 field. left_only: The system uses only the left 3x3 reference point that is shown in the Left 3x3 field. left_average: The system automatically chooses left_only when a right_only Reference Point does not exist ('right3x3' is 0) right_average: The system automatically chooses right_only when a left_only Reference Point does not exist ('left3x3' is 0).
		/// </summary>
        public virtual  Enumeration LF_FF_ReferencePoint { get; set; }

		/// <summary>
		///Selects how set search is performed (from where the system loads sets). Description: Selects a CorrectionSet upload method. The default setting is left_right_auto_detect. This is the recommended method for Linux systems.
		/// </summary>
        public virtual  Enumeration LF_FF_SetSelectionMode { get; set; }

		/// <summary>
		///Selects the corrections 'set'/'row'/'version' to use as an index in the current 'series'/'file'. This is the _w_x_h_p_ number; each series/file has 5 digits, so range is from 10000 to 65535.
		/// </summary>
        public virtual  Integer LF_FF_ManualSetSelector { get; set; }

		/// <summary>
		///Selects the ROI where the histogram will be calculated. Description: Selects whether to calibrate correction sets to an entire frame or to a Region of Interest (ROI) set by ManualSetSelector.
		/// </summary>
        public virtual  Enumeration LF_FF_CalibrationROI { get; set; }

		/// <summary>
		///Starts the calibration procedure (gets a new 3x3, forces the camera to use that 3x3, and then calibrates a new correction set for this 3x3 if you enable it to do so).
		/// </summary>
        public virtual  Command LF_FF_Calibrate { get; set; }

		/// <summary>
		///Resets the camera to the stored settings (back to a previously saved state). Restores the current set mapping from the selected file.
		/// </summary>
        public virtual  Command LF_FF_ResetCurrentSet { get; set; }

		/// <summary>
		///Description: Returns the status (at polling time) of the current calibration. mode: Valid values: idle: Waiting for input. measuring: Capturing the Region of Interest (ROI). calibrating: Performing calibration after ROI capture.
		/// </summary>
        public virtual  Enumeration LF_FF_CalibrationStatus { get; set; }

		/// <summary>
		///Starts sequence processing (actually runs the sequence set).
		/// </summary>
        public virtual  Command LF_FF_SequenceStartProgram { get; set; }

		/// <summary>
		///Gets and sets the size in 3-byte increments the of the stored Correction Set (the starting point for Sequence Set manipulations; no set for index zero).
		/// </summary>
        public virtual  Integer LF_FF_SequenceSet { get; set; }

		/// <summary>
		///Stops sequence processing/completes the sequence set.
		/// </summary>
        public virtual  Command LF_FF_SequenceStopProgram { get; set; }

		/// <summary>
		///Returns the current sequencer status (invalid, idle, busy error, or done). 0 = invalid: If user sets fewer set counts than set counts in the file or sets zero total sets. 1 = idle: When a load string call indicates set not loaded. 2 = busy: When you issue start when sequencing is already busy processing. 3 = error: When the Sequencer Set the System Selector Table indicates a set that is not loaded. 4 = done: When the system sequences all the sets and indicates that this sequencing process is completed.
		/// </summary>
        public virtual  Enumeration LF_FF_SequenceStatus { get; set; }

		/// <summary>
		///Indicates how many sets are in the corrections data file.
		/// </summary>
        public virtual  Integer LF_FF_SequenceTotal { get; set; }

		/// <summary>
		///Saves the sequence to the camera's user memory and forces the camera to power up to a set when the sequence ends.
		/// </summary>
        public virtual  Command LF_FF_SequenceSave { get; set; }

		/// <summary>
		///Loads the sequence in a data file. The user needs only to set LF_FF_SequenceSelector=0, which loads the set 65535 stored in the current file.
		/// </summary>
        public virtual  Command LF_FF_SequenceLoad { get; set; }

		/// <summary>
		///Clears the current sequence data (because the sequence is saved only at this point, it does not write to the device until you save it).
		/// </summary>
        public virtual  Command LF_FF_SequenceReset { get; set; }

		/// <summary>
		///Repeats the sequence (for demo or hard-coded operations - for power up mode the persistent user set is used).
		/// </summary>
        public virtual  BoolNode LF_FF_SequenceRepeat { get; set; }

		/// <summary>
		///Reads the current sequence rather than the set files.
		/// </summary>
        public virtual  Command LF_FF_SequenceReadCurrentSet { get; set; }

		/// <summary>
		///Gets and sets the sequencer selector.
		/// </summary>
        public virtual  Integer LF_FF_SequenceIndexSelector { get; set; }

		/// <summary>
		///Reads the sequence set in memory, not the set file. Once you set the Sequence to use (LF_FF_SequenceSet command), the camera displays the set ID.
		/// </summary>
        public virtual  Command LF_FF_SequenceReadSelectedIndex { get; set; }

		/// <summary>
		///Description: Enables LF+FF to acquire real-time view images. Enable this feature, reset the camera for real-time view images when this setting unavailable.
		/// </summary>
        public virtual  BoolNode LF_FF_ViewCorrection { get; set; }

		/// <summary>
		///Enables metadata in the FPGA header in the output stream.
		/// </summary>
        public virtual  BoolNode LF_FF_ViewMetaData { get; set; }

		/// <summary>
		///Initiated device data write operation. After executing this command, only the set data can be written to the device.
		/// </summary>
        public virtual  Command LF_FF_RawSetDataWriteStart { get; set; }

		/// <summary>
		///Initiates data device read operation. After executing this command, only the set data can be read to the device
		/// </summary>
        public virtual  Command LF_FF_RawSetDataReadStart { get; set; }

		/// <summary>
		///Ends a device's read/write operation to correct file.
		/// </summary>
        public virtual  Command LF_FF_RawSetDataEnd { get; set; }

		/// <summary>
		///Reads or writes raw set data to the device selected by RawSetDataWriteStart or RawSetDataReadStart.
		/// </summary>
        public virtual  Integer LF_FF_RawSetData { get; set; }

		/// <summary>
		///Size of the data to write to or to read from a device. The maximum around 500 bytes.
		/// </summary>
        public virtual  Integer LF_FF_RawSetDataTransferSize { get; set; }

		/// <summary>
		///Indicates a read or write status of RawSetData to the device.
		/// </summary>
        public virtual  Enumeration LF_FF_RawSetDataStatus { get; set; }

		/// <summary>
		///Sets the individual Lookup table (LUT) to read or write
		/// </summary>
        public virtual  Enumeration LUTSelection { get; set; }

		/// <summary>
		///Opens the selected LUT for reading or writing. This must be followed by a LUT_WriteEND or LUT_ReadEND command.
		/// </summary>
        public virtual  Command LUTStart { get; set; }

		/// <summary>
		///Saves the file contents that have been overwritten by LUT_Write commands.
		/// </summary>
        public virtual  Command LUTEnd { get; set; }

		/// <summary>
		///Set to Stopped until any read or write command is used.
		/// </summary>
        public virtual  Enumeration LUTStatus { get; set; }

		/// <summary>
		///Sets the factor by which to transform pixel values in the correctionGammaLock when Gamma Lock is enabled in a Camera Configuration User Set.
		/// </summary>
        public virtual  Float GammaFactor { get; set; }

		/// <summary>
		///Bit set to 1, when the user set is selected is locked.
		/// </summary>
        public virtual  BoolNode UserSetIsLocked { get; set; }

		/// <summary>
		///Restores user set selected into WorkSpace. This will overwrite any unsaved changes loaded into the WorkSpace. Will not aLloWork when already the selected set as MemCopy is started and no read/write can run at the same time.
		/// </summary>
        public virtual  Command UserSetRestoreCurrentSet { get; set; }

		/// <summary>
		///Updates the tables inside the camera.
		/// </summary>
        public virtual  Enumeration SoftwareUpdateStatus { get; set; }

		/// <summary>
		///Other modes.
		/// </summary>
        public virtual  BoolNode CFG_FACTORY { get; set; }

		/// <summary>
		///Other modes.
		/// </summary>
        public virtual  BoolNode CFG_COLOR { get; set; }

		/// <summary>
		///Other modes.
		/// </summary>
        public virtual  BoolNode CFG_LF_FFC { get; set; }

		/// <summary>
		///Other modes.
		/// </summary>
        public virtual  BoolNode CFG_GAMMA { get; set; }

		/// <summary>
		///Sets or gets the maximum of intervals at which you capture the image.
		/// </summary>
        public virtual  Integer AcquisitionFramePeriodRaw { get; set; }

		/// <summary>
		///Sets or gets the raw value of the exposure time in microseconds when exposureAuto is set to off.
		/// </summary>
        public virtual  Integer ExposureTimeRaw { get; set; }

		/// <summary>
		///Property reports and sets FPGA temperature in degrees Celsius.
		/// </summary>
        public virtual  Integer FPGATemperatureRaw { get; set; }

		/// <summary>
		///Reports a raw value calculated from SensorTemperature of the instantaneous sensor temperature in degrees Celsius.
		/// </summary>
        public virtual  Integer SensorTemperatureRaw { get; set; }

		/// <summary>
		///Raw Gain value.
		/// </summary>
        public virtual  Integer GainRaw { get; set; }

		/// <summary>
		///Sets the duration in time of the flash strobe pulse.
		/// </summary>
        public virtual  Integer FlashStrobeDurationRaw { get; set; }

		/// <summary>
		///Specifies the delay in time from a camera datasheet defined part of frame readout
		/// </summary>
        public virtual  Integer FlashStrobeDelayRaw { get; set; }

		/// <summary>
		///Sets the factor by which to transform pixel values in the correctionGammaLock when Gamma Lock is enabled in a Camera Configuration User Set.
		/// </summary>
        public virtual  Integer GammaFactorRaw { get; set; }

		/// <summary>
		///Locked when registers that change image parameters can not be set (eg width and height).
		/// </summary>
        public virtual  Integer WriteParamsLocked { get; set; }
    }
}
