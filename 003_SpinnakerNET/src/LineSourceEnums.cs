/*
 * Values follow declaration order, so Line4 is 8 (after UserOutput3), not 4; Off is 20 and
 * NUM_LINESOURCE is 21.
 */
namespace SpinnakerNET {
	public enum LineSourceEnums {
		Line0,
		Line1,
		Line2,
		Line3,
		UserOutput0,
		UserOutput1,
		UserOutput2,
		UserOutput3,
		Line4,
		Line5,
		Counter0Active,
		Counter1Active,
		LogicBlock0,
		LogicBlock1,
		ExposureActive,
		FrameTriggerWait,
		AllPixel,
		AnyPixel,
		PPSSignal,
		SerialPort0,
		Off,
		NUM_LINESOURCE
	}
}
