/*
 * Calibration ROI choices UserROI = 0 and SensorROI = 1; NUM_LF_FF_CALIBRATIONROI is 2.
 */
namespace SpinnakerNET {
	public enum LF_FF_CalibrationROIEnums {
		UserROI,
		SensorROI,
		NUM_LF_FF_CALIBRATIONROI
	}
}
