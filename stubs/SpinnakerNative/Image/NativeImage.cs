// Stand-in for the native image (and the ImagePtr that names it): a pixel buffer in unmanaged
// memory with the attributes a camera stamps on each frame.
using System;
using System.Runtime.InteropServices;

namespace Spinnaker
{
    /// <summary>Pointer target of the wrapper's image field; the pointer names a NativeImage.</summary>
    public struct ImagePtr { }

    /// <summary>
    /// Pointer target of the wrapper's chunk data field. The cameras here report their chunk
    /// values through their chunk nodes, so no chunk data object is handed out.
    /// </summary>
    public struct ChunkData { }

    /// <summary>
    /// One image: pixels in unmanaged memory, owned or borrowed from the caller.
    /// </summary>
    public sealed class NativeImage : IDisposable
    {
        private bool m_ownsData;

        /// <summary>
        /// An image of the given size and format over the caller's memory, or over a new zeroed
        /// buffer when data is zero.
        /// </summary>
        public NativeImage(int width, int height, int offsetX, int offsetY, int pixelFormat, IntPtr data)
        {
            Reset(width, height, offsetX, offsetY, pixelFormat, data);
        }

        /// <summary>An empty image (no pixels).</summary>
        public NativeImage()
        {
        }

        public int Width { get; private set; }
        public int Height { get; private set; }
        public int OffsetX { get; private set; }
        public int OffsetY { get; private set; }
        public PixelFormatEnums PixelFormat { get; private set; }
        public IntPtr Data { get; private set; }
        public int BitsPerPixel => PixelFormats.BitsPerPixel(PixelFormat);
        public int Stride => Width * BitsPerPixel / 8;
        public int ImageSize => Stride * Height;
        /// <summary>Size of the buffer behind Data.</summary>
        public int BufferSize { get; private set; }

        public ulong ID { get; set; }
        public ulong FrameID { get; set; }
        /// <summary>Time the frame was taken, in ns.</summary>
        public ulong TimeStamp { get; set; }
        public ulong StreamIndex { get; set; }
        public int PayloadType { get; set; }
        /// <summary>0 for a complete image, else the reason it is incomplete.</summary>
        public int Status { get; set; }
        /// <summary>Set while the image's buffer is lent to a client.</summary>
        public bool InUse { get; set; }

        /// <summary>
        /// Gives the image a new size and format, over the caller's memory or, when data is zero,
        /// over a zeroed buffer of its own.
        /// </summary>
        public void Reset(int width, int height, int offsetX, int offsetY, int pixelFormat, IntPtr data)
        {
            SetShape(width, height, offsetX, offsetY, pixelFormat);
            FreeData();
            if (data != IntPtr.Zero)
            {
                Data = data;
                BufferSize = ImageSize;
            }
            else
                Allocate();
        }

        /// <summary>
        /// Gives the image a new size and format over the buffer it has. Its own buffer is
        /// replaced when too small; the caller's memory is trusted to hold the new size, as it is
        /// for a native image.
        /// </summary>
        public void Reshape(int width, int height, int offsetX, int offsetY, int pixelFormat)
        {
            SetShape(width, height, offsetX, offsetY, pixelFormat);
            if (!m_ownsData && Data != IntPtr.Zero)
                BufferSize = ImageSize;
            else if (Data == IntPtr.Zero || BufferSize < ImageSize)
            {
                FreeData();
                Allocate();
            }
        }

        private void SetShape(int width, int height, int offsetX, int offsetY, int pixelFormat)
        {
            if (!PixelFormats.IsKnown(pixelFormat))
                throw new NativeException(NativeException.ImageNotSupported, $"Pixel format {pixelFormat} is not supported.");
            Width = width;
            Height = height;
            OffsetX = offsetX;
            OffsetY = offsetY;
            PixelFormat = (PixelFormatEnums)pixelFormat;
        }

        private void Allocate()
        {
            BufferSize = ImageSize;
            Data = Marshal.AllocHGlobal(Math.Max(BufferSize, 1));
            m_ownsData = true;
            Clear();
        }

        /// <summary>Fills the pixels with zeros.</summary>
        public unsafe void Clear()
        {
            for (int i = 0; i < ImageSize; i++)
                Pointer[i] = 0;
        }

        /// <summary>The first pixel.</summary>
        public unsafe byte* Pointer => (byte*)Data;

        /// <summary>Copies the pixels into the image's own memory, and every attribute.</summary>
        public void DeepCopy(NativeImage source)
        {
            if (source == this)
                return;
            // A copy always owns its memory; its own buffer is reused when large enough.
            if (!m_ownsData)
                FreeData();
            Reshape(source.Width, source.Height, source.OffsetX, source.OffsetY, (int)source.PixelFormat);
            unsafe
            {
                Buffer.MemoryCopy(source.Pointer, Pointer, ImageSize, source.ImageSize);
            }
            ID = source.ID;
            FrameID = source.FrameID;
            TimeStamp = source.TimeStamp;
            StreamIndex = source.StreamIndex;
            PayloadType = source.PayloadType;
            Status = source.Status;
        }

        private void FreeData()
        {
            if (m_ownsData && Data != IntPtr.Zero)
                Marshal.FreeHGlobal(Data);
            Data = IntPtr.Zero;
            BufferSize = 0;
            m_ownsData = false;
        }

        /// <summary>Frees the image's own buffer; borrowed memory is left to its owner.</summary>
        public void Dispose()
        {
            FreeData();
            Width = Height = 0;
            InUse = false;
            GC.SuppressFinalize(this);
        }

        ~NativeImage()
        {
            FreeData();
        }
    }
}
