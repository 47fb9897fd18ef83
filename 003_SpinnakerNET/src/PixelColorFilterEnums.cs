/*
 * None = 0, then four Bayer patterns valued 1 to 4; NUM_PIXELCOLORFILTER is 5.
 */
namespace SpinnakerNET {
	public enum PixelColorFilterEnums {
		None,
		BayerRG,
		BayerGB,
		BayerGR,
		BayerBG,
		NUM_PIXELCOLORFILTER
	}
}
