/*
 * Rate options FixBitrate = 0 and FixQuality = 1; NUM_IMAGECOMPRESSIONRATEOPTION is 2, their
 * count.
 */
namespace SpinnakerNET {
	public enum ImageCompressionRateOptionEnums {
		FixBitrate,
		FixQuality,
		NUM_IMAGECOMPRESSIONRATEOPTION
	}
}
