/*
 * Four JPEG format options valued 0 to 3; NUM_IMAGECOMPRESSIONJPEGFORMATOPTION is 4, their count.
 */
namespace SpinnakerNET {
	public enum ImageCompressionJPEGFormatOptionEnums {
		Lossless,
		BaselineStandard,
		BaselineOptimized,
		Progressive,
		NUM_IMAGECOMPRESSIONJPEGFORMATOPTION
	}
}
