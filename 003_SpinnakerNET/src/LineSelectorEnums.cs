/*
 * Line0 to Line5 take values 0 to 5, matching their numbers; NUM_LINESELECTOR is 6.
 */
namespace SpinnakerNET {
	public enum LineSelectorEnums {
		Line0,
		Line1,
		Line2,
		Line3,
		Line4,
		Line5,
		NUM_LINESELECTOR
	}
}
