/*
 * Reference points Peak = 0 and Average = 1; NUM_LF_FF_REFERENCEPOINT is 2.
 */
namespace SpinnakerNET {
	public enum LF_FF_ReferencePointEnums {
		Peak,
		Average,
		NUM_LF_FF_REFERENCEPOINT
	}
}
