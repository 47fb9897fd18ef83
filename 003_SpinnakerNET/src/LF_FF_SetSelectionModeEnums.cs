/*
 * Selection modes Manual = 0 and Sequencer = 1; NUM_LF_FF_SETSELECTIONMODE is 2.
 */
namespace SpinnakerNET {
	public enum LF_FF_SetSelectionModeEnums {
		Manual,
		Sequencer,
		NUM_LF_FF_SETSELECTIONMODE
	}
}
