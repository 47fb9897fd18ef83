/*
 * Tests build images in memory and check pixel format conversion, Bayer demosaicing, conversion
 * into caller-owned memory, deep copies, statistics, saving to files, heatmaps and colour
 * correction. Make fills every byte of a new image from a function of the byte index. Bytes copies
 * an image's bytes into an array, so expected pixels can be compared as plain sequences. Saved
 * files go into a temporary folder made for each test instance, which Dispose deletes with its
 * contents. ImageMagick reads some files back to check size, pixels and encoding options. The
 * class is unsafe because it indexes images' native data pointers directly.
 */
using System;
using System.IO;
using System.Linq;
using ImageMagick;
using SpinnakerNET;
using Xunit;

namespace SpinnakerTests
{
    /// <summary>Images: creation, conversion, statistics and saving.</summary>
    public unsafe class ImageTests : IDisposable
    {
        /// <summary>
        /// Each test gets its own instance, so each test writes its files into its own folder.
        /// </summary>
        private readonly string _folder = Directory.CreateTempSubdirectory("spinimg").FullName;

        public void Dispose() => Directory.Delete(_folder, true);

        /// <summary>An image of the given format whose bytes are produced by the function of their index.</summary>
        private static ManagedImage Make(uint width, uint height, PixelFormatEnums format, Func<int, byte> value)
        {
            // The data argument is null, yet the loop below writes ImageSize bytes into
            // NativeData, so the image must provide its own buffer.
            var image = new ManagedImage(width, height, 0, 0, format, null);
            // The function receives byte indices, not pixel indices. In a three-channel format,
            // each channel byte gets its own value.
            for (int i = 0; i < image.ImageSize; i++)
                image.NativeData[i] = value(i);
            return image;
        }

        /// <summary>
        /// Exactly ImageSize bytes are copied from NativeData, in stored order.
        /// </summary>
        private static byte[] Bytes(IManagedImage image) => Enumerable.Range(0, (int)image.ImageSize).Select(i => image.NativeData[i]).ToArray();

        [Fact]
        public void Mono8ConvertsToBgr8AsGrey()
        {
            using ManagedImage mono = Make(4, 2, PixelFormatEnums.Mono8, i => (byte)(i * 30));
            using var processor = new ManagedImageProcessor();
            using IManagedImage bgr = processor.Convert(mono, PixelFormatEnums.BGR8);
            Assert.Equal(PixelFormatEnums.BGR8, bgr.PixelFormat);
            Assert.Equal(24u, bgr.BitsPerPixel);
            // BGR8 uses 3 bytes per pixel, so a 4-pixel row has a stride of 4 * 3 = 12.
            Assert.Equal(12u, bgr.Stride);
            // Bytes 9 to 11 are the last pixel of row 0. Its grey source byte is 3 * 30 = 90,
            // repeated in all three channels.
            Assert.Equal(new byte[] { 90, 90, 90 }, Bytes(bgr).Skip(9).Take(3));
        }

        [Fact]
        public void BayerIsDemosaicedOrShownAsGreyByTheAlgorithm()
        {
            // A 2 x 2 RGGB tile repeated: red 200, greens 100, blue 50.
            using ManagedImage bayer = Make(4, 4, PixelFormatEnums.BayerRG8, i =>
            {
                int x = i % 4, y = i / 4;
                // Even row and even column is red 200. Odd row and odd column is blue 50. The two
                // mixed positions are green 100.
                return (byte)((y % 2, x % 2) switch { (0, 0) => 200, (1, 1) => 50, _ => 100 });
            });
            using var processor = new ManagedImageProcessor();
            // A new processor starts with HQ_LINEAR as its colour processing.
            Assert.Equal(ColorProcessingAlgorithm.HQ_LINEAR, processor.GetColorProcessing());
            using IManagedImage bgr = processor.Convert(bayer, PixelFormatEnums.BGR8);
            // Pixel (1,1) is blue in the pattern; its red and green come from the neighbours.
            Assert.Equal(new byte[] { 50, 100, 200 }, Bytes(bgr).Skip(1 * 12 + 1 * 3).Take(3));

            processor.SetColorProcessing(ColorProcessingAlgorithm.NO_COLOR_PROCESSING);
            // This Convert overload writes into an existing image instead of returning a new one.
            using var grey = new ManagedImage();
            processor.Convert(bayer, grey, PixelFormatEnums.BGRa8);
            // With no colour processing, each raw Bayer byte is shown as grey. Pixel (0,0) is the
            // red sample 200, copied to B, G and R, with alpha 255.
            Assert.Equal(new byte[] { 200, 200, 200, 255 }, Bytes(grey).Take(4));
            // The output image records the algorithm that produced it.
            Assert.Equal(ColorProcessingAlgorithm.NO_COLOR_PROCESSING, grey.GetColorProcessing());
        }

        [Fact]
        public void ConvertWritesIntoTheCallersMemory()
        {
            // Two by two pixels at 4 bytes each leaves room for BGRa8, even though the target is
            // declared BGR8.
            byte[] backBuffer = new byte[2 * 2 * 4];
            using ManagedImage mono = Make(2, 2, PixelFormatEnums.Mono8, i => (byte)(i + 10));
            // fixed pins the array, so its address stays valid while the target image writes into
            // it.
            fixed (byte* memory = backBuffer)
            {
                using var target = new ManagedImage(2, 2, 0, 0, PixelFormatEnums.BGR8, memory);
                new ManagedImageProcessor().Convert(mono, target, PixelFormatEnums.BGRa8);
                // Converting to BGRa8 turns the target into a 32-bit image in the same memory.
                Assert.Equal(32u, target.BitsPerPixel);
            }
            // The check runs after the image is gone, through the array itself. Bytes 12 to 15 are
            // pixel 3: 3 + 10 = 13 in each colour, then alpha 255.
            Assert.Equal(new byte[] { 13, 13, 13, 255 }, backBuffer.Skip(12));
        }

        [Fact]
        public void UnsupportedConversionThrows()
        {
            using ManagedImage mono = Make(2, 2, PixelFormatEnums.Mono8, i => 1);
            var ex = Assert.Throws<SpinnakerException>(() => new ManagedImageProcessor().Convert(mono, PixelFormatEnums.Mono12p));
            // Mono8 to Mono12p is rejected with NOT_SUPPORTED.
            Assert.Equal(Error.SPINNAKER_ERR_IM_NOT_SUPPORTED, ex.ErrorCode);
        }

        [Fact]
        public void DeepCopyOwnsItsPixelsAndKeepsTheAttributes()
        {
            using ManagedImage source = Make(3, 1, PixelFormatEnums.Mono8, i => (byte)(i + 1));
            using var copy = new ManagedImage();
            // DeepCopy gives the copy its own pixels. Setting source byte 0 to 99 afterwards
            // leaves the copy at 1, 2, 3, with the width copied too.
            copy.DeepCopy(source);
            source.NativeData[0] = 99;
            Assert.Equal(new byte[] { 1, 2, 3 }, Bytes(copy));
            Assert.Equal(3u, copy.Width);

            using ManagedImage assigned = Make(1, 1, PixelFormatEnums.Mono8, i => 7);
            // op_Assign runs after the change, so it picks up 99. The 1 x 1 image takes on the
            // source's three bytes.
            assigned.op_Assign(source);
            Assert.Equal(new byte[] { 99, 2, 3 }, Bytes(assigned));
        }

        [Fact]
        public void StatisticsOfAKnownImage()
        {
            using ManagedImage mono = Make(4, 1, PixelFormatEnums.Mono8, i => new byte[] { 10, 20, 20, 50 }[i]);
            var stats = new ManagedImageStatistics();
            mono.CalculateStatistics(stats);
            // rangeMin starts at 9, so reading 0 afterwards shows that the call wrote it.
            uint rangeMin = 9, rangeMax = 0, min = 0, max = 0, distinct = 0;
            float mean = 0;
            var histogram = new int[256];
            stats.GetStatistics(StatisticsChannel.Grey, ref rangeMin, ref rangeMax, ref min, ref max, ref distinct, ref mean, histogram);
            // For 10, 20, 20, 50 the Mono8 range is 0 to 255, min 10, max 50, three distinct
            // values, and mean 100 / 4 = 25.
            Assert.Equal((0u, 255u, 10u, 50u, 3u, 25f), (rangeMin, rangeMax, min, max, distinct, mean));
            // Value 20 occurs twice.
            Assert.Equal(2, histogram[20]);
            stats.GetPixelValueRange(StatisticsChannel.Lightness, ref min, ref max);
            // For this mono image the Lightness channel has the same 10 to 50 range as Grey.
            Assert.Equal((10u, 50u), (min, max));
        }

        [Theory]
        [InlineData(".png", true)]
        [InlineData(".bmp", true)]
        [InlineData(".tiff", true)]
        [InlineData(".pgm", true)]
        [InlineData(".jpg", false)]
        [InlineData(".jp2", false)]
        public void SavedGreyImagesReadBackBySize(string extension, bool lossless)
        {
            using ManagedImage mono = Make(16, 8, PixelFormatEnums.Mono8, i => (byte)(i * 2));
            // The extension is upper-cased, so the format must be recognised whatever the letter
            // case.
            string file = Path.Combine(_folder, "frame" + extension.ToUpperInvariant());
            mono.Save(file);
            using var read = new MagickImage(file);
            Assert.Equal((16u, 8u), (read.Width, read.Height));
            // Every format must keep the 16 x 8 size. Only lossless ones compare pixels, taking
            // every third RGB byte (red), which must equal the grey source.
            if (lossless)
                Assert.Equal(Bytes(mono), read.GetPixels().ToByteArray(PixelMapping.RGB).Where((b, i) => i % 3 == 0));
        }

        [Fact]
        public void SaveWithOptionsAppendsTheExtensionAndHonoursThem()
        {
            using ManagedImage rgb = Make(4, 4, PixelFormatEnums.RGB8, i => (byte)(i * 5));
            // With no extension in the name, the option type decides the one appended: .ppm, .pgm,
            // .jpg, .tiff or .raw below.
            rgb.Save(Path.Combine(_folder, "text"), new PpmOption { binaryFile = false });
            // "P3" starts a text PPM file and "P5" a binary PGM. The RGB image is written as PGM
            // with default options.
            Assert.StartsWith("P3", File.ReadAllText(Path.Combine(_folder, "text.ppm")));
            rgb.Save(Path.Combine(_folder, "binary"), new PgmOption());
            Assert.StartsWith("P5", File.ReadAllText(Path.Combine(_folder, "binary.pgm")));
            rgb.Save(Path.Combine(_folder, "progressive"), new JpegOption { progressive = true, quality = 90 });
            using (var jpeg = new MagickImage(Path.Combine(_folder, "progressive.jpg")))
                Assert.Equal(Interlace.Jpeg, jpeg.Interlace);
            rgb.Save(Path.Combine(_folder, "lzw"), new TiffOption { compression = TIFFCompressionMethod.Lzw });
            using (var tiff = new MagickImage(Path.Combine(_folder, "lzw.tiff")))
                Assert.Equal(CompressionMethod.LZW, tiff.Compression);
            rgb.Save(Path.Combine(_folder, "frame"), ImageFileFormat.Raw);
            // Raw output holds only the pixel bytes, so the file equals Bytes(rgb).
            Assert.Equal(Bytes(rgb), File.ReadAllBytes(Path.Combine(_folder, "frame.raw")));

            var ex = Assert.Throws<SpinnakerException>(() => rgb.Save(Path.Combine(_folder, "frame.xyz")));
            // An extension with no known format fails with NOT_SUPPORTED.
            Assert.Equal(Error.SPINNAKER_ERR_IM_NOT_SUPPORTED, ex.ErrorCode);
        }

        [Fact]
        public void HeatmapRunsFromTheLowerToTheUpperColour()
        {
            using ManagedImage mono = Make(3, 1, PixelFormatEnums.Mono8, i => new byte[] { 0, 255, 7 }[i]);
            using IManagedImage heat = ManagedImageUtilityHeatmap.CreateHeatmap(mono, 0, 255, HeatmapColor.HEATMAP_BLUE, HeatmapColor.HEATMAP_RED, true, 7);
            // A Mono8 input here produces an RGB8 heatmap.
            Assert.Equal(PixelFormatEnums.RGB8, heat.PixelFormat);
            // Between blue and red, value 0 gives (0, 0, 255) and 255 gives (255, 0, 0). The third
            // value, 7, equals the last argument, and its pixel is expected black.
            Assert.Equal(new byte[] { 0, 0, 255, 255, 0, 0, 0, 0, 0 }, Bytes(heat));
        }

        [Fact]
        public void ColorCorrectionAppliesTheCustomMatrix()
        {
            using ManagedImage rgb = Make(1, 1, PixelFormatEnums.RGB8, i => new byte[] { 200, 100, 50 }[i]);
            // The matrix, read row by row, takes each output channel from the opposite input
            // channel, so 200, 100, 50 becomes 50, 100, 200.
            var settings = new CCMSettings
            {
                CustomCCMCode = ManagedImageUtilityCCM.EncryptColorCorrectionMatrix("0,0,1, 0,1,0, 1,0,0"),
            };
            using IManagedImage swapped = ManagedImageUtilityCCM.CreateColorCorrected(rgb, settings);
            Assert.Equal(new byte[] { 50, 100, 200 }, Bytes(swapped));
            // Three numbers instead of nine are refused.
            Assert.Throws<SpinnakerException>(() => ManagedImageUtilityCCM.EncryptColorCorrectionMatrix("1,2,3"));
            using ManagedImage mono = Make(1, 1, PixelFormatEnums.Mono8, i => 1);
            // A Mono8 image with default settings cannot be colour-corrected.
            Assert.Throws<SpinnakerException>(() => ManagedImageUtilityCCM.CreateColorCorrected(mono, new CCMSettings()));
        }
    }
}
