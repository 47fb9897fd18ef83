/*
 * LUT selections ProgrammableLUT = 0 and Gamma = 1; NUM_LUTSELECTION is 2.
 */
namespace SpinnakerNET {
	public enum LUTSelectionEnums {
		ProgrammableLUT,
		Gamma,
		NUM_LUTSELECTION
	}
}
