/*
 * Values follow declaration order, not line numbers: Line4 is 2 and Line2 is 3. Zero is 20 and
 * NUM_LOGICBLOCKLUTINPUTSOURCE is 21.
 */
namespace SpinnakerNET {
	public enum LogicBlockLUTInputSourceEnums {
		Line0,
		Line1,
		Line4,
		Line2,
		Line5,
		Line3,
		UserOutput0,
		UserOutput1,
		UserOutput2,
		UserOutput3,
		Counter0Start,
		Counter1Start,
		Counter0End,
		Counter1End,
		LogicBlock0,
		LogicBlock1,
		ExposureStart,
		ExposureEnd,
		FrameTriggerWait,
		AcquisitionActive,
		Zero,
		NUM_LOGICBLOCKLUTINPUTSOURCE
	}
}
