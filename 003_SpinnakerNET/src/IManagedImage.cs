/*
 * Declares the image contract. Pixel data is exposed four ways: native and private byte pointers,
 * an IntPtr and a managed byte array. It also covers geometry, payload and pixel format metadata,
 * status and CRC flags, conversion to GDI and WPF bitmap types, saving and statistics. It extends
 * IDisposable and also declares Release, so an implementer supplies both. Any user of the
 * interface needs System.Drawing and the WPF imaging assemblies.
 */
using System;
using System.Runtime.InteropServices;

using System.Drawing;
using System.Windows.Media.Imaging;
using System.Windows.Media;

namespace SpinnakerNET
{
    public interface IManagedImage : IDisposable
    {
        ManagedChunkData ChunkData { get; }

        /// <summary>
        /// Reading these pointer properties needs an unsafe context; DataPtr and ManagedData can be
        /// read from code compiled without unsafe.
        /// </summary>
        unsafe Byte* NativeData { get; }

        unsafe Byte* PrivateData { get; }

        IntPtr DataPtr { get; }

        Byte[] ManagedData { get; }
        
        UInt64 ID { get; }

        UInt64 StreamIndex { get; }

        UInt32 Width { get; }

        UInt32 Height { get; }

        UInt32 Stride { get; }

        UInt32 BitsPerPixel { get; }

        UInt32 OffsetX { get; }

        UInt32 OffsetY { get; }

        UInt32 XPadding { get; }

        UInt32 YPadding { get; }

        UInt64 FrameID { get; }

        ImagePayloadType ImagePayloadType { get; }

        UInt32 PayloadType { get; }

        UInt32 TLPayloadType { get; }

        UInt32 ValidPayloadSize { get; }
        
        UInt64 ChunkLayoutID { get; }

        UInt64 TimeStamp { get; }

        UInt64 TLPixelFormat { get; }

        Bitmap bitmap { get; }

        BitmapSource bitmapsource { get; }
        
        WriteableBitmap writeableBitmap { get; }

        String PixelFormatName { get; }

        PixelFormatEnums PixelFormat { get; }

        /// <summary>
        /// The U1 attribute sits on the getter's return value, so each of these bools crosses
        /// interop as a single byte.
        /// </summary>
        bool IsIncomplete { [return: MarshalAs(UnmanagedType.U1)] get; }

        UInt32 BufferSize { get; }

        ImageStatus ImageStatus { get; }
        
        bool HasChunkData { [return: MarshalAs(UnmanagedType.U1)] get; }

        bool HasCRC { [return: MarshalAs(UnmanagedType.U1)] get; }

        bool CheckCRC { [return: MarshalAs(UnmanagedType.U1)] get; }

        bool IsInUse { [return: MarshalAs(UnmanagedType.U1)] get; }

        UInt32 ImageSize { get; }

        ColorProcessingAlgorithm GetColorProcessing();

        void Release();

        UInt32 GetBufferSize();

        void DeepCopy(IManagedImage srcImage);

        /// <summary>
        /// Save overloads pick the format by the type of option object or by ImageFileFormat. With
        /// only a file name, the choice is left to the implementer.
        /// </summary>
        void Save(String fileName, BmpOption option);

        void Save(String fileName, Jpg2Option option);

        void Save(String fileName, JpegOption option);
                
        void Save(String fileName, TiffOption option);

        void Save(String fileName, PgmOption option);

        void Save(String fileName, PpmOption option);
        
        void Save(String fileName, PngOption option);

        void Save(String fileName, ImageFileFormat format);

        void Save(String fileName);

        void ConvertToBitmapSource(PixelFormatEnums format, IManagedImage destImage, ColorProcessingAlgorithm algorithm);

        void ConvertToBitmapSource(PixelFormatEnums format, IManagedImage destImage);

        void ConvertToWriteAbleBitmap(PixelFormatEnums format, IManagedImage destImage, ColorProcessingAlgorithm algorithm);

        void ConvertToWriteAbleBitmap(PixelFormatEnums format, IManagedImage destImage);

        void CalculateStatistics(ManagedImageStatistics statistics);

        /// <summary>
        /// This overload also takes a raw void* to pixel data and so needs unsafe code. The other
        /// overload takes only geometry and pixel format.
        /// </summary>
        unsafe void ResetImage(UInt32 width, UInt32 height, UInt32 offsetX, UInt32 offsetY, PixelFormatEnums pixelFormat, void* pData);
        
        void ResetImage(UInt32 width, UInt32 height, UInt32 offsetX, UInt32 offsetY, PixelFormatEnums pixelFormat);
    }
}
