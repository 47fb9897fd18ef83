/*
 * File formats are numbered 0 to 7, and FromFileExtension sits at -1, outside that range.
 */
namespace SpinnakerNET {
	public enum ImageFileFormat {
		FromFileExtension = -1,
		Pgm = 0,
		Ppm = 1,
		Bmp = 2,
		Jpeg = 3,
		Jpeg2000 = 4,
		Tiff = 5,
		Png = 6,
		Raw = 7
	}
}
