/*
 * Wraps a native image kept behind the handle m_pNativeImagePtr and exposes its attributes,
 * saving, display conversion and disposal. Nearly every getter reads through Native, which throws
 * once UnmanagedDispose has cleared the handle. Display conversions run a short-lived
 * ManagedImageProcessor into a destination image, and WPF or System.Drawing bitmaps are built from
 * that image's pixels. The demosaic algorithm travels in m_colorProcessing: the processor sets it
 * on its output, and DeepCopy carries it over. DeepCopy, ResetImage and Release also clear m_data
 * whenever they change the pixels.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Media.Imaging;
using NativeImage = Spinnaker.NativeImage;
using ImageWriter = Spinnaker.ImageWriter;
using Handles = Spinnaker.Handles;

namespace SpinnakerNET
{
    public partial class ManagedImage
    {
        /// <summary>The algorithm that demosaiced this image, when a processor made it.</summary>
        private ColorProcessingAlgorithm m_colorProcessing = ColorProcessingAlgorithm.NONE;

        /// <summary>
        /// Creates an empty image; DeepCopy, ResetImage or a processor gives it pixels.
        /// </summary>
        public unsafe ManagedImage()
        {
            // Registers an empty native image under a new handle, so Native resolves from the
            // start and DeepCopy, ResetImage or a processor can fill it.
            m_pNativeImagePtr = Handles.New<Spinnaker.ImagePtr>(new NativeImage());
        }

        /// <summary>
        /// Creates an image of the given size and format over the caller's memory, which it
        /// neither copies nor frees, or over a zeroed buffer of its own when data is null.
        /// </summary>
        public unsafe ManagedImage(UInt32 width, UInt32 height, UInt32 offsetX, UInt32 offsetY, PixelFormatEnums pixelFormat, void* data)
        {
            // The unsigned sizes are cast to int for the native constructor, and the pointer is
            // passed as an IntPtr, which is zero when data is null.
            NativeImage native = NativeCall.Run(() => new NativeImage((int)width, (int)height, (int)offsetX, (int)offsetY, (int)pixelFormat, (IntPtr)data));
            m_pNativeImagePtr = Handles.New<Spinnaker.ImagePtr>(native);
        }

        /// <summary>Wraps an image of the native library (a camera frame).</summary>
        internal unsafe ManagedImage(NativeImage native)
        {
            // The native image is taken as given, not copied, so disposing this ManagedImage
            // disposes that native image too, through UnmanagedDispose.
            m_pNativeImagePtr = Handles.New<Spinnaker.ImagePtr>(native);
        }

        ~ManagedImage()
        {
            Dispose(false);
        }

        /// <summary>The native image.</summary>
        internal unsafe NativeImage Native
        {
            get
            {
                // A null handle means UnmanagedDispose has run, and every property below that
                // reads Native throws INVALID_HANDLE here instead of resolving a freed handle.
                if (m_pNativeImagePtr == null)
                    throw new SpinnakerException("The image has been disposed.", Error.SPINNAKER_ERR_INVALID_HANDLE);
                return Handles.Get<NativeImage>(m_pNativeImagePtr);
            }
        }

        /// <summary>Chunk data of the frame; the stand-in cameras send their chunks through the camera's chunk nodes.</summary>
        public virtual ManagedChunkData ChunkData
        {
            get { return null; }
        }

        public virtual unsafe Byte* NativeData
        {
            // Same address as DataPtr, seen as a byte pointer. It points into the native image, so
            // it is tied to that image's lifetime and to Release.
            get { return (Byte*)Native.Data; }
        }

        /// <summary>User data attached to the buffer; none is attached here.</summary>
        public virtual unsafe Byte* PrivateData
        {
            get { return null; }
        }

        public virtual IntPtr DataPtr
        {
            get { return Native.Data; }
        }

        public virtual UInt64 ID
        {
            get { return Native.ID; }
        }

        public virtual UInt64 StreamIndex
        {
            get { return Native.StreamIndex; }
        }

        public virtual UInt32 Width
        {
            get { return (UInt32)Native.Width; }
        }

        public virtual UInt32 Height
        {
            get { return (UInt32)Native.Height; }
        }

        public virtual UInt32 Stride
        {
            get { return (UInt32)Native.Stride; }
        }

        public virtual UInt32 BitsPerPixel
        {
            get { return (UInt32)Native.BitsPerPixel; }
        }

        public virtual UInt32 OffsetX
        {
            get { return (UInt32)Native.OffsetX; }
        }

        public virtual UInt32 OffsetY
        {
            get { return (UInt32)Native.OffsetY; }
        }

        /// <summary>Padding after each line; the images here have none.</summary>
        public virtual UInt32 XPadding
        {
            get { return 0; }
        }

        /// <summary>Padding after the last line; the images here have none.</summary>
        public virtual UInt32 YPadding
        {
            get { return 0; }
        }

        public virtual UInt64 FrameID
        {
            get { return Native.FrameID; }
        }

        public virtual ImagePayloadType ImagePayloadType
        {
            get { return (ImagePayloadType)Native.PayloadType; }
        }

        public virtual UInt32 PayloadType
        {
            get { return (UInt32)Native.PayloadType; }
        }

        public virtual UInt32 TLPayloadType
        {
            // Reads the same native field as PayloadType and ImagePayloadType, so all three report
            // one value.
            get { return (UInt32)Native.PayloadType; }
        }

        public virtual UInt32 ValidPayloadSize
        {
            // Same value as ImageSize.
            get { return (UInt32)Native.ImageSize; }
        }

        public virtual UInt64 ChunkLayoutID
        {
            get { return 0; }
        }

        /// <summary>Time the frame was taken, in ns.</summary>
        public virtual UInt64 TimeStamp
        {
            get { return Native.TimeStamp; }
        }

        public virtual UInt64 TLPixelFormat
        {
            get { return (UInt64)Native.PixelFormat; }
        }

        public virtual String PixelFormatName
        {
            get { return PixelFormat.ToString(); }
        }

        public virtual PixelFormatEnums PixelFormat
        {
            // Native's format is cast through int into the managed enum, so PixelFormatName is
            // that enum's ToString, such as "Mono8".
            get { return (PixelFormatEnums)(int)Native.PixelFormat; }
        }

        public virtual bool IsIncomplete
        {
            // Any non-zero native status counts as incomplete; ImageStatus exposes the same status
            // value.
            get { return Native.Status != 0; }
        }

        public virtual UInt32 BufferSize
        {
            get { return (UInt32)Native.BufferSize; }
        }

        public virtual ImageStatus ImageStatus
        {
            get { return (ImageStatus)Native.Status; }
        }

        public virtual bool HasChunkData
        {
            get { return false; }
        }

        public virtual bool HasCRC
        {
            get { return false; }
        }

        /// <summary>True when the frame's CRC matches; frames without a CRC pass.</summary>
        public virtual bool CheckCRC
        {
            get { return true; }
        }

        public virtual bool IsInUse
        {
            get { return Native.InUse; }
        }

        public virtual UInt32 ImageSize
        {
            get { return (UInt32)Native.ImageSize; }
        }

        public virtual ColorProcessingAlgorithm GetColorProcessing()
        {
            // Stays NONE unless a processor's Convert or a DeepCopy has set it.
            return m_colorProcessing;
        }

        internal void SetColorProcessing(ColorProcessingAlgorithm algorithm)
        {
            m_colorProcessing = algorithm;
        }

        /// <summary>Gives the image's buffer back; its pixels are gone afterwards.</summary>
        public virtual void Release()
        {
            // Disposes the native image but keeps its handle registered, so UnmanagedDispose still
            // frees the handle later and Native does not throw afterwards.
            Native.Dispose();
            m_data = null;
        }

        public virtual UInt32 GetBufferSize()
        {
            return BufferSize;
        }

        /// <summary>Copies the pixels into this image's own memory, and every attribute.</summary>
        public virtual unsafe void DeepCopy(IManagedImage srcImage)
        {
            // The cast throws InvalidCastException for any IManagedImage that is not a
            // ManagedImage.
            ManagedImage source = (ManagedImage)srcImage;
            // An image released by op_Assign takes a new native image for the copy.
            if (m_pNativeImagePtr == null)
                m_pNativeImagePtr = Handles.New<Spinnaker.ImagePtr>(new NativeImage());
            // Reads source.Native, so a disposed source throws before anything is copied.
            NativeCall.Run(() => Native.DeepCopy(source.Native));
            m_colorProcessing = source.m_colorProcessing;
            m_data = null;
        }

        public virtual unsafe void Save(String fileName, BmpOption option)
        {
            Spinnaker.BMPOption native;
            Translate.ToNative(option, &native);
            // A local whose address was taken cannot be captured by a lambda in C#, so the
            // translated struct is copied into a plain local first; the other pointer-based Save
            // overloads do the same.
            Spinnaker.BMPOption written = native;
            NativeCall.Run(() => ImageWriter.Save(Native, fileName, written));
        }

        public virtual unsafe void Save(String fileName, Jpg2Option option)
        {
            Spinnaker.JPG2Option native;
            Translate.ToNative(option, &native);
            Spinnaker.JPG2Option written = native;
            NativeCall.Run(() => ImageWriter.Save(Native, fileName, written));
        }

        public virtual void Save(String fileName, JpegOption option)
        {
            // JPEG and PNG options are filled field by field here instead of through Translate.
            Spinnaker.JPEGOption native = new Spinnaker.JPEGOption { progressive = option.progressive, quality = option.quality };
            NativeCall.Run(() => ImageWriter.Save(Native, fileName, native));
        }

        public virtual unsafe void Save(String fileName, TiffOption option)
        {
            Spinnaker.TIFFOption native;
            Translate.ToNative(option, &native);
            Spinnaker.TIFFOption written = native;
            NativeCall.Run(() => ImageWriter.Save(Native, fileName, written));
        }

        public virtual unsafe void Save(String fileName, PgmOption option)
        {
            Spinnaker.PGMOption native;
            Translate.ToNative(option, &native);
            Spinnaker.PGMOption written = native;
            NativeCall.Run(() => ImageWriter.Save(Native, fileName, written));
        }

        public virtual unsafe void Save(String fileName, PpmOption option)
        {
            Spinnaker.PPMOption native;
            Translate.ToNative(option, &native);
            Spinnaker.PPMOption written = native;
            NativeCall.Run(() => ImageWriter.Save(Native, fileName, written));
        }

        public virtual void Save(String fileName, PngOption option)
        {
            Spinnaker.PNGOption native = new Spinnaker.PNGOption { interlaced = option.interlaced, compressionLevel = option.compressionLevel };
            NativeCall.Run(() => ImageWriter.Save(Native, fileName, native));
        }

        /// <summary>Saves in the given format with its default options.</summary>
        public virtual void Save(String fileName, ImageFileFormat format)
        {
            // Translate.translate maps the managed file-format enum to the native one, and the
            // writer then applies that format's default options.
            NativeCall.Run(() => ImageWriter.Save(Native, fileName, Translate.translate(format)));
        }

        /// <summary>Saves in the format that the file's extension names.</summary>
        public virtual void Save(String fileName)
        {
            Save(fileName, ImageFileFormat.FromFileExtension);
        }

        public virtual void ConvertToBitmapSource(PixelFormatEnums format, IManagedImage destImage, ColorProcessingAlgorithm algorithm)
        {
            ManagedImage dest = ConvertForDisplay(format, destImage, algorithm);
            // The conversion has already written destImage before WpfFormat is called, so an
            // unsupported format throws only after dest holds the converted pixels. The
            // BitmapSource is built at 96 dpi from dest's buffer, using ImageSize as its length,
            // and is stored on dest, not on this image.
            dest.m_bitmapsource = BitmapSource.Create((int)dest.Width, (int)dest.Height, 96, 96, WpfFormat(format), null,
                dest.DataPtr, (int)dest.ImageSize, (int)dest.Stride);
        }

        public virtual void ConvertToBitmapSource(PixelFormatEnums format, IManagedImage destImage)
        {
            // Uses HQ_LINEAR when no algorithm is given, the same default as
            // ManagedImageProcessor.
            ConvertToBitmapSource(format, destImage, ColorProcessingAlgorithm.HQ_LINEAR);
        }

        public virtual void ConvertToWriteAbleBitmap(PixelFormatEnums format, IManagedImage destImage, ColorProcessingAlgorithm algorithm)
        {
            ManagedImage dest = ConvertForDisplay(format, destImage, algorithm);
            // The WriteableBitmap is sized from dest, and WritePixels fills the whole frame from
            // dest's buffer with dest's stride.
            WriteableBitmap bitmap = new WriteableBitmap((int)dest.Width, (int)dest.Height, 96, 96, WpfFormat(format), null);
            bitmap.WritePixels(new System.Windows.Int32Rect(0, 0, (int)dest.Width, (int)dest.Height), dest.DataPtr, (int)dest.ImageSize, (int)dest.Stride);
            dest.m_writeablebitmap = bitmap;
        }

        public virtual void ConvertToWriteAbleBitmap(PixelFormatEnums format, IManagedImage destImage)
        {
            ConvertToWriteAbleBitmap(format, destImage, ColorProcessingAlgorithm.HQ_LINEAR);
        }

        /// <summary>
        /// The processor is disposed as soon as Convert returns, and Convert records the algorithm
        /// on destImage. destImage must be a ManagedImage because of the cast at the end.
        /// </summary>
        private ManagedImage ConvertForDisplay(PixelFormatEnums format, IManagedImage destImage, ColorProcessingAlgorithm algorithm)
        {
            using (ManagedImageProcessor processor = new ManagedImageProcessor())
            {
                processor.SetColorProcessing(algorithm);
                processor.Convert(this, destImage, format);
            }
            return (ManagedImage)destImage;
        }

        /// <summary>The WPF pixel format of the display formats.</summary>
        private static System.Windows.Media.PixelFormat WpfFormat(PixelFormatEnums format)
        {
            // Only these five formats map to a WPF format; any other format throws
            // IM_NOT_SUPPORTED.
            switch (format)
            {
                case PixelFormatEnums.Mono8: return System.Windows.Media.PixelFormats.Gray8;
                case PixelFormatEnums.Mono16: return System.Windows.Media.PixelFormats.Gray16;
                case PixelFormatEnums.RGB8: return System.Windows.Media.PixelFormats.Rgb24;
                case PixelFormatEnums.BGR8: return System.Windows.Media.PixelFormats.Bgr24;
                case PixelFormatEnums.BGRa8: return System.Windows.Media.PixelFormats.Bgra32;
                default: throw new SpinnakerException("Pixel format " + format + " cannot be shown.", Error.SPINNAKER_ERR_IM_NOT_SUPPORTED);
            }
        }

        public virtual void CalculateStatistics(ManagedImageStatistics statistics)
        {
            // The statistics object computes over this image's native data.
            NativeCall.Run(() => statistics.Native.Calculate(Native));
        }

        public virtual unsafe void ResetImage(UInt32 width, UInt32 height, UInt32 offsetX, UInt32 offsetY, PixelFormatEnums pixelFormat, void* pData)
        {
            // The pointer is turned into an IntPtr before the lambda, which passes it to the
            // native Reset; a null pointer becomes IntPtr.Zero, as in the overload below.
            IntPtr data = (IntPtr)pData;
            NativeCall.Run(() => Native.Reset((int)width, (int)height, (int)offsetX, (int)offsetY, (int)pixelFormat, data));
            m_data = null;
        }

        public virtual unsafe void ResetImage(UInt32 width, UInt32 height, UInt32 offsetX, UInt32 offsetY, PixelFormatEnums pixelFormat)
        {
            ResetImage(width, height, offsetX, offsetY, pixelFormat, null);
        }

        /// <summary>
        /// Makes the System.Drawing bitmap of the image: grey images as 8-bit indexed, the others
        /// as 24-bit BGR.
        /// </summary>
        private unsafe void UpdateBitmap()
        {
            // Only Mono8 is treated as grey; every other format, Mono16 included, is converted to
            // 24-bit BGR8.
            bool grey = PixelFormat == PixelFormatEnums.Mono8;
            using (ManagedImage shown = new ManagedImage())
            {
                // The converted pixels go into the temporary image shown, which the using block
                // disposes. The rows are copied out of it first, so m_bitmap does not depend on
                // it.
                ConvertForDisplay(grey ? PixelFormatEnums.Mono8 : PixelFormatEnums.BGR8, shown, ColorProcessingAlgorithm.HQ_LINEAR);
                // The bitmap takes this image's Width and Height, which shown is expected to share
                // after conversion.
                Bitmap bitmap = new Bitmap((int)Width, (int)Height, grey ? System.Drawing.Imaging.PixelFormat.Format8bppIndexed : System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                if (grey)
                {
                    ColorPalette palette = bitmap.Palette;
                    // An 8-bit indexed bitmap shows through its palette, so a grey ramp maps each
                    // index i to gray level i; for example, index 128 becomes (128,128,128).
                    for (int i = 0; i < 256; i++)
                        palette.Entries[i] = Color.FromArgb(i, i, i);
                    bitmap.Palette = palette;
                }
                BitmapData data = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.WriteOnly, bitmap.PixelFormat);
                // Rows are copied one at a time because the strides can differ. GDI+ rounds a
                // bitmap's stride up to a multiple of 4 bytes, so a 1001-pixel BGR8 row takes 3003
                // bytes but gets a 3004-byte stride.
                for (int y = 0; y < bitmap.Height; y++)
                    Buffer.MemoryCopy(shown.NativeData + y * shown.Stride, (byte*)data.Scan0 + y * data.Stride, data.Stride, shown.Stride);
                bitmap.UnlockBits(data);
                // The previous bitmap is disposed only after its replacement is fully built.
                if (m_bitmap != null)
                    m_bitmap.Dispose();
                m_bitmap = bitmap;
            }
        }

        private void ManagedDispose()
        {
            // The managed bitmap is freed first, then the native image through UnmanagedDispose.
            if (m_bitmap != null)
            {
                m_bitmap.Dispose();
                m_bitmap = null;
            }
            UnmanagedDispose();
        }

        /// <summary>Frees the native image; it may run more than once.</summary>
        private unsafe void UnmanagedDispose()
        {
            // The null check makes repeated calls do nothing. The native image is disposed while
            // its handle still resolves, then the handle is freed and cleared so Native throws
            // from then on.
            if (m_pNativeImagePtr != null)
            {
                Handles.Get<NativeImage>(m_pNativeImagePtr).Dispose();
                Handles.Free(m_pNativeImagePtr);
                m_pNativeImagePtr = null;
            }
        }
    }
}
