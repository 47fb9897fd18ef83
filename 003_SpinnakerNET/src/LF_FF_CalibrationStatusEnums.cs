/*
 * Calibration statuses run from LF_FF_CalibrateOK at 0 to LF_FF_GainClipped_Warning at 7;
 * NUM_LF_FF_CALIBRATIONSTATUS is 8.
 */
namespace SpinnakerNET {
	public enum LF_FF_CalibrationStatusEnums {
		LF_FF_CalibrateOK,
		LF_FF_CalibrationIdle,
		LF_FF_ImageTooDark,
		LF_FF_ImageTooBright,
		LF_FF_ImagePeakTooLow,
		LF_FF_ImagePeakTooHigh,
		LF_FF_CalibrationError,
		LF_FF_GainClipped_Warning,
		NUM_LF_FF_CALIBRATIONSTATUS
	}
}
