/*
 * Eight image component selections valued 0 to 7; NUM_IMAGECOMPONENTSELECTOR is 8, their count.
 */
namespace SpinnakerNET {
	public enum ImageComponentSelectorEnums {
		Intensity,
		Color,
		Infrared,
		Ultraviolet,
		Range,
		Disparity,
		Confidence,
		Scatter,
		NUM_IMAGECOMPONENTSELECTOR
	}
}
