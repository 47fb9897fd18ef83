/*
 * Correction modes Off = 0 and Active = 1; NUM_LENSSHADINGCORRECTIONMODE is 2.
 */
namespace SpinnakerNET {
	public enum LensShadingCorrectionModeEnums {
		Off,
		Active,
		NUM_LENSSHADINGCORRECTIONMODE
	}
}
