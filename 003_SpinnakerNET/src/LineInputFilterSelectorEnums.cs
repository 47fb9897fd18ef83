/*
 * Filter selectors Deglitch = 0 and Debounce = 1; NUM_LINEINPUTFILTERSELECTOR is 2.
 */
namespace SpinnakerNET {
	public enum LineInputFilterSelectorEnums {
		Deglitch,
		Debounce,
		NUM_LINEINPUTFILTERSELECTOR
	}
}
