// Stand-in for the native library's image file writer: RAW files are the buffer's bytes, PGM and
// PPM of 16-bit sources are written directly with 16-bit samples; the rest (PGM, PPM, BMP, PNG,
// JPEG, JPEG 2000 and TIFF) is encoded with 8 bits per channel by the served package Magick.NET-Q8.
using System;
using System.IO;
using System.Linq;
using System.Text;
using ImageMagick;

namespace Spinnaker
{
    /// <summary>File formats, numbered as SpinnakerNET.ImageFileFormat.</summary>
    public enum ImageFileFormat { FromFileExtension = -1, Pgm = 0, Ppm = 1, Bmp = 2, Jpeg = 3, Jpeg2000 = 4, Tiff = 5, Png = 6, Raw = 7 }

    /// <summary>TIFF compression methods, numbered as SpinnakerNET.TIFFCompressionMethod.</summary>
    public enum TIFFCompressionMethod { None = 1, PackBits = 2, Deflate = 3, AdobeDeflate = 4, CcittFax3 = 5, CcittFax4 = 6, Lzw = 7, Jpeg = 8 }

    /// <summary>Native PGM options; the wrapper writes binaryFile at offset 0.</summary>
    public struct PGMOption { public bool binaryFile; }

    /// <summary>Native PPM options; the wrapper writes binaryFile at offset 0.</summary>
    public struct PPMOption { public bool binaryFile; }

    /// <summary>Native BMP options; the wrapper writes indexedColor_8bit at offset 0.</summary>
    public struct BMPOption { public bool indexedColor_8bit; }

    /// <summary>Native JPEG 2000 options; the wrapper writes quality (1..512) at offset 0.</summary>
    public struct JPG2Option { public int quality; }

    /// <summary>Native TIFF options; the wrapper writes compression at offset 0.</summary>
    public struct TIFFOption { public TIFFCompressionMethod compression; }

    /// <summary>Native JPEG options.</summary>
    public struct JPEGOption { public bool progressive; public uint quality; }

    /// <summary>Native PNG options.</summary>
    public struct PNGOption { public bool interlaced; public uint compressionLevel; }

    /// <summary>
    /// Writes images to files.
    /// </summary>
    public static unsafe class ImageWriter
    {
        private static readonly string[] Extensions = { ".pgm", ".ppm", ".bmp", ".jpg", ".jp2", ".tiff", ".png", ".raw" };

        /// <summary>
        /// The format a file name's extension calls for (case-insensitive); .jpeg and .tif are
        /// accepted too.
        /// </summary>
        public static ImageFileFormat FormatOf(string fileName)
        {
            string extension = Path.GetExtension(fileName).ToLowerInvariant();
            int index = Array.IndexOf(Extensions, extension == ".jpeg" ? ".jpg" : extension == ".tif" ? ".tiff" : extension == ".j2k" ? ".jp2" : extension);
            if (index < 0)
                throw new NativeException(NativeException.ImageNotSupported, $"The file name '{fileName}' names no image file format.");
            return (ImageFileFormat)index;
        }

        public static void Save(NativeImage image, string fileName, PGMOption option) =>
            Write(image, fileName, ImageFileFormat.Pgm, magick => magick.Settings.Compression = option.binaryFile ? CompressionMethod.Undefined : CompressionMethod.NoCompression, option.binaryFile);

        public static void Save(NativeImage image, string fileName, PPMOption option) =>
            Write(image, fileName, ImageFileFormat.Ppm, magick => magick.Settings.Compression = option.binaryFile ? CompressionMethod.Undefined : CompressionMethod.NoCompression, option.binaryFile);

        public static void Save(NativeImage image, string fileName, BMPOption option) =>
            Write(image, fileName, ImageFileFormat.Bmp, magick =>
            {
                if (option.indexedColor_8bit)
                    magick.ColorType = ColorType.Palette;
            });

        public static void Save(NativeImage image, string fileName, JPEGOption option) =>
            Write(image, fileName, ImageFileFormat.Jpeg, magick =>
            {
                magick.Quality = Math.Min(option.quality, 100);
                if (option.progressive)
                    magick.Settings.Interlace = Interlace.Plane;
            });

        public static void Save(NativeImage image, string fileName, JPG2Option option) =>
            Write(image, fileName, ImageFileFormat.Jpeg2000, magick => magick.Quality = (uint)Math.Max(1, option.quality * 100 / 512));

        public static void Save(NativeImage image, string fileName, TIFFOption option) =>
            Write(image, fileName, ImageFileFormat.Tiff, magick => magick.Settings.Compression = TiffCompression(option.compression));

        public static void Save(NativeImage image, string fileName, PNGOption option) =>
            Write(image, fileName, ImageFileFormat.Png, magick =>
            {
                // The tens digit of a PNG quality is the zlib compression level.
                magick.Quality = Math.Min(option.compressionLevel, 9) * 10;
                if (option.interlaced)
                    magick.Settings.Interlace = Interlace.Png;
            });

        /// <summary>Writes the image in a format with default options, or by the file's extension.</summary>
        public static void Save(NativeImage image, string fileName, ImageFileFormat format)
        {
            if (format == ImageFileFormat.FromFileExtension)
                format = FormatOf(fileName);
            Write(image, fileName, format, magick => { });
        }

        private static CompressionMethod TiffCompression(TIFFCompressionMethod method)
        {
            switch (method)
            {
                case TIFFCompressionMethod.PackBits: return CompressionMethod.RLE;
                case TIFFCompressionMethod.Deflate:
                case TIFFCompressionMethod.AdobeDeflate: return CompressionMethod.Zip;
                case TIFFCompressionMethod.Lzw: return CompressionMethod.LZW;
                case TIFFCompressionMethod.Jpeg: return CompressionMethod.JPEG;
                // Fax compressions take black-and-white images only.
                default: return CompressionMethod.NoCompression;
            }
        }

        private static void Write(NativeImage image, string fileName, ImageFileFormat format, Action<MagickImage> settings, bool binary = true)
        {
            if (image.Data == IntPtr.Zero)
                throw new NativeException(NativeException.InvalidArgument, "The image has no data to save.");
            if (Path.GetExtension(fileName) == "")
                fileName += Extensions[(int)format];
            try
            {
                if (format == ImageFileFormat.Raw)
                {
                    var raw = new byte[image.ImageSize];
                    System.Runtime.InteropServices.Marshal.Copy(image.Data, raw, 0, raw.Length);
                    File.WriteAllBytes(fileName, raw);
                    return;
                }
                // PGM is grey; PPM is colour; the others keep grey images grey.
                bool grey = format == ImageFileFormat.Pgm
                    || (format != ImageFileFormat.Ppm && PixelFormats.Channels(image.PixelFormat) == 1 && !PixelFormats.IsBayer(image.PixelFormat));
                if ((format == ImageFileFormat.Pgm || format == ImageFileFormat.Ppm) && PixelFormats.BytesPerChannel(image.PixelFormat) == 2)
                {
                    WriteNetpbm16(image, fileName, grey, binary);
                    return;
                }
                using (var converted = new NativeImage())
                {
                    ImageConverter.Convert(image, converted, (int)(grey ? PixelFormatEnums.Mono8 : PixelFormatEnums.RGB8), true);
                    var pixels = new byte[converted.ImageSize];
                    System.Runtime.InteropServices.Marshal.Copy(converted.Data, pixels, 0, pixels.Length);
                    var read = new PixelReadSettings((uint)image.Width, (uint)image.Height, StorageType.Char, grey ? "I" : "RGB");
                    using (var magick = new MagickImage())
                    {
                        magick.ReadPixels(pixels, read);
                        magick.Format = new[] { MagickFormat.Pgm, MagickFormat.Ppm, MagickFormat.Bmp, MagickFormat.Jpeg, MagickFormat.Jp2, MagickFormat.Tiff, MagickFormat.Png }[(int)format];
                        settings(magick);
                        magick.Write(fileName);
                    }
                }
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is MagickException)
            {
                throw new NativeException(NativeException.IO, $"Could not write '{fileName}': {e.Message}");
            }
        }

        /// <summary>
        /// Writes a 16-bit source as PGM (grey) or PPM (RGB) with maxval 65535: binary samples
        /// take two bytes each, most significant first; plain ones are decimal numbers.
        /// </summary>
        private static void WriteNetpbm16(NativeImage image, string fileName, bool grey, bool binary)
        {
            var samples = new int[image.Width * image.Height * (grey ? 1 : 3)];
            var rgb = new int[3];
            for (int y = 0, i = 0; y < image.Height; y++)
                for (int x = 0; x < image.Width; x++)
                {
                    ImageConverter.ReadRgb16(image, x, y, true, rgb);
                    if (grey)
                        samples[i++] = ImageConverter.Grey(image, rgb);
                    else
                        for (int c = 0; c < 3; c++)
                            samples[i++] = rgb[c];
                }
            string header = $"P{(grey ? 2 : 3) + (binary ? 3 : 0)}\n{image.Width} {image.Height}\n65535\n";
            if (!binary)
            {
                File.WriteAllText(fileName, header + string.Join("\n", samples) + "\n");
                return;
            }
            byte[] data = Encoding.ASCII.GetBytes(header).Concat(samples.SelectMany(v => new[] { (byte)(v >> 8), (byte)v })).ToArray();
            File.WriteAllBytes(fileName, data);
        }
    }
}
