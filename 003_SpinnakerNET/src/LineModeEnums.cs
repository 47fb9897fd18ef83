/*
 * Line modes Input = 0 and Output = 1; NUM_LINEMODE is 2, their count.
 */
namespace SpinnakerNET {
	public enum LineModeEnums {
		Input,
		Output,
		NUM_LINEMODE
	}
}
