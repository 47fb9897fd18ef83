// Stand-in for the native library's pixel formats: the formats the stand-in cameras send and the
// converter writes, numbered as SpinnakerNET.PixelFormatEnums.
using System;

namespace Spinnaker
{
    /// <summary>The pixel formats the stand-in knows, with the wrapper's numbers.</summary>
    public enum PixelFormatEnums
    {
        Mono8 = 0,
        Mono16 = 1,
        RGB8Packed = 2,
        BayerGR8 = 3,
        BayerRG8 = 4,
        BayerGB8 = 5,
        BayerBG8 = 6,
        BayerRG16 = 8,
        BGR8 = 27,
        BGRa8 = 28,
        RGBa8 = 56,
        RGB8 = 63,
    }

    /// <summary>Layout of each known pixel format.</summary>
    public static class PixelFormats
    {
        /// <summary>True when the stand-in knows the format.</summary>
        public static bool IsKnown(int format) => Enum.IsDefined(typeof(PixelFormatEnums), format);

        /// <summary>Bits of one pixel.</summary>
        public static int BitsPerPixel(PixelFormatEnums format)
        {
            switch (format)
            {
                case PixelFormatEnums.Mono16:
                case PixelFormatEnums.BayerRG16: return 16;
                case PixelFormatEnums.RGB8Packed:
                case PixelFormatEnums.BGR8:
                case PixelFormatEnums.RGB8: return 24;
                case PixelFormatEnums.BGRa8:
                case PixelFormatEnums.RGBa8: return 32;
                default: return 8;
            }
        }

        /// <summary>Colour channels of one pixel (1 for mono and raw Bayer).</summary>
        public static int Channels(PixelFormatEnums format) => BitsPerPixel(format) / BytesPerChannel(format) / 8;

        /// <summary>Bytes of one channel value.</summary>
        public static int BytesPerChannel(PixelFormatEnums format) => format == PixelFormatEnums.Mono16 || format == PixelFormatEnums.BayerRG16 ? 2 : 1;

        /// <summary>True for raw Bayer formats.</summary>
        public static bool IsBayer(PixelFormatEnums format) => format.ToString().StartsWith("Bayer");

        /// <summary>Where red, green and blue lie in a pixel of a colour format.</summary>
        public static int[] RgbOffsets(PixelFormatEnums format) =>
            format == PixelFormatEnums.BGR8 || format == PixelFormatEnums.BGRa8 ? new[] { 2, 1, 0 } : new[] { 0, 1, 2 };

        /// <summary>Which colour (0 red, 1 green, 2 blue) the Bayer pixel at (x, y) holds.</summary>
        public static int BayerColor(PixelFormatEnums format, int x, int y)
        {
            // The 2 x 2 tile of each Bayer pattern, row by row.
            string tile = format.ToString().Contains("RG") ? "RGGB" : format.ToString().Contains("GR") ? "GRBG"
                : format.ToString().Contains("GB") ? "GBRG" : "BGGR";
            return "RGB".IndexOf(tile[(y & 1) * 2 + (x & 1)]);
        }
    }
}
