/*
 * A single member, LUT1, at 0; NUM_LUTSELECTOR is 1, its count.
 */
namespace SpinnakerNET {
	public enum LUTSelectorEnums {
		LUT1,
		NUM_LUTSELECTOR
	}
}
