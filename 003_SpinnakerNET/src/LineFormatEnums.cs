/*
 * Seven line formats, from NoConnect = 0 to OpenDrain = 6; NUM_LINEFORMAT is 7.
 */
namespace SpinnakerNET {
	public enum LineFormatEnums {
		NoConnect,
		TriState,
		TTL,
		LVDS,
		RS422,
		OptoCoupled,
		OpenDrain,
		NUM_LINEFORMAT
	}
}
