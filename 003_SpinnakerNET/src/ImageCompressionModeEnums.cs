/*
 * Compression modes Off = 0 and Lossless = 1; NUM_IMAGECOMPRESSIONMODE is 2, their count.
 */
namespace SpinnakerNET {
	public enum ImageCompressionModeEnums {
		Off,
		Lossless,
		NUM_IMAGECOMPRESSIONMODE
	}
}
