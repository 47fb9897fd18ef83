// Stand-in for the native video writer (and the SpinVideo pointer that names it): writes RIFF AVI
// files of uncompressed BGR frames or of JPEG frames (MJPG, encoded by the served package
// Magick.NET), splitting the recording into files of a maximum size.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using ImageMagick;

namespace Spinnaker.Video
{
    /// <summary>Pointer target of the wrapper's video field; the pointer names a NativeVideo.</summary>
    public struct SpinVideo { }

    /// <summary>
    /// One recording: a sequence of AVI files with one video stream.
    /// </summary>
    public sealed class NativeVideo
    {
        private const uint KeyFrame = 0x10, HasIndex = 0x10;
        private readonly List<uint[]> m_index = new List<uint[]>();
        private long m_maximumBytes;
        private string m_baseName;
        private int m_width, m_height, m_quality, m_part;
        private float m_frameRate;
        private bool m_jpeg;
        private BinaryWriter m_file;
        private long m_moviStart, m_riffSizeAt, m_moviSizeAt, m_totalFramesAt, m_lengthAt;

        /// <summary>Splits the recording into files of at most that many MB; 0 means no limit.</summary>
        public void SetMaximumFileSize(uint megabytes)
        {
            m_maximumBytes = megabytes * 1024L * 1024L;
        }

        /// <summary>
        /// Starts a recording of frames of that size at that rate, in fileName plus ".avi":
        /// uncompressed when quality is 0, else JPEG frames of that quality.
        /// </summary>
        public void Open(string fileName, int width, int height, float frameRate, int quality)
        {
            if (m_file != null)
                throw new NativeException(NativeException.Busy, "A video file is already open.");
            if (width <= 0 || height <= 0 || frameRate <= 0)
                throw new NativeException(NativeException.InvalidParameter, $"A video of {width} x {height} at {frameRate} fps cannot be written.");
            m_baseName = fileName;
            m_width = width;
            m_height = height;
            m_frameRate = frameRate;
            m_quality = quality;
            m_jpeg = quality > 0;
            m_part = 0;
            StartFile();
        }

        /// <summary>Adds a frame of 24-bit BGR pixels; it must have the size the recording was opened with.</summary>
        public unsafe void Append(IntPtr bgr, int width, int height, int stride)
        {
            if (m_file == null)
                throw new NativeException(NativeException.NotInitialized, "No video file is open.");
            if (width != m_width || height != m_height)
                throw new NativeException(NativeException.InvalidParameter, $"A frame of {width} x {height} does not fit a video of {m_width} x {m_height}.");
            byte[] data = m_jpeg ? Jpeg((byte*)bgr, stride) : BottomUpRows((byte*)bgr, stride);
            long needed = m_file.BaseStream.Position + 8 + data.Length + 1 + 8 + 16 * (m_index.Count + 1);
            if (m_maximumBytes > 0 && m_index.Count > 0 && needed > m_maximumBytes)
            {
                FinishFile();
                m_part++;
                StartFile();
            }
            m_index.Add(new[] { (uint)(m_file.BaseStream.Position - m_moviStart), (uint)data.Length });
            m_file.Write(Encoding.ASCII.GetBytes(m_jpeg ? "00dc" : "00db"));
            m_file.Write(data.Length);
            m_file.Write(data);
            if (data.Length % 2 == 1)
                m_file.Write((byte)0);
        }

        /// <summary>Finishes the open file; without one it does nothing.</summary>
        public void Close()
        {
            if (m_file != null)
                FinishFile();
        }

        private unsafe byte[] BottomUpRows(byte* bgr, int stride)
        {
            int rowSize = (m_width * 3 + 3) & ~3;
            var data = new byte[rowSize * m_height];
            for (int y = 0; y < m_height; y++)
                for (int i = 0; i < m_width * 3; i++)
                    data[(m_height - 1 - y) * rowSize + i] = bgr[y * stride + i];
            return data;
        }

        private unsafe byte[] Jpeg(byte* bgr, int stride)
        {
            var pixels = new byte[m_width * 3 * m_height];
            for (int y = 0; y < m_height; y++)
                for (int i = 0; i < m_width * 3; i++)
                    pixels[y * m_width * 3 + i] = bgr[y * stride + i];
            using (var image = new MagickImage())
            {
                image.ReadPixels(pixels, new PixelReadSettings((uint)m_width, (uint)m_height, StorageType.Char, "BGR"));
                image.Quality = (uint)Math.Min(Math.Max(m_quality, 1), 100);
                return image.ToByteArray(MagickFormat.Jpeg);
            }
        }

        private void StartFile()
        {
            string name = m_baseName + (m_part == 0 ? "" : "-" + m_part.ToString("D4")) + ".avi";
            try
            {
                m_file = new BinaryWriter(File.Create(name));
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                throw new NativeException(NativeException.IO, $"Could not create '{name}': {e.Message}");
            }
            m_index.Clear();
            int frameSize = m_jpeg ? 0 : ((m_width * 3 + 3) & ~3) * m_height;
            BinaryWriter w = m_file;
            w.Write(Encoding.ASCII.GetBytes("RIFF"));
            m_riffSizeAt = w.BaseStream.Position;
            w.Write(0);
            w.Write(Encoding.ASCII.GetBytes("AVI LIST"));
            w.Write(4 + 8 + 56 + 12 + 8 + 56 + 8 + 40);
            w.Write(Encoding.ASCII.GetBytes("hdrlavih"));
            w.Write(56);
            w.Write((int)Math.Round(1000000 / m_frameRate));
            w.Write(0);
            w.Write(0);
            w.Write(HasIndex);
            m_totalFramesAt = w.BaseStream.Position;
            w.Write(0);
            w.Write(0);
            w.Write(1);
            w.Write(frameSize);
            w.Write(m_width);
            w.Write(m_height);
            w.Write(new byte[16]);
            w.Write(Encoding.ASCII.GetBytes("LIST"));
            w.Write(4 + 8 + 56 + 8 + 40);
            w.Write(Encoding.ASCII.GetBytes("strlstrh"));
            w.Write(56);
            w.Write(Encoding.ASCII.GetBytes(m_jpeg ? "vidsMJPG" : "vidsDIB "));
            w.Write(0);
            w.Write(0);
            w.Write(0);
            w.Write(1000);
            w.Write((int)Math.Round(m_frameRate * 1000));
            w.Write(0);
            m_lengthAt = w.BaseStream.Position;
            w.Write(0);
            w.Write(frameSize);
            w.Write(-1);
            w.Write(0);
            w.Write((short)0);
            w.Write((short)0);
            w.Write((short)m_width);
            w.Write((short)m_height);
            w.Write(Encoding.ASCII.GetBytes("strf"));
            w.Write(40);
            w.Write(40);
            w.Write(m_width);
            w.Write(m_height);
            w.Write((short)1);
            w.Write((short)24);
            w.Write(m_jpeg ? Encoding.ASCII.GetBytes("MJPG") : new byte[4]);
            w.Write(m_jpeg ? m_width * m_height * 3 : frameSize);
            w.Write(new byte[16]);
            w.Write(Encoding.ASCII.GetBytes("LIST"));
            m_moviSizeAt = w.BaseStream.Position;
            w.Write(0);
            m_moviStart = w.BaseStream.Position;
            w.Write(Encoding.ASCII.GetBytes("movi"));
        }

        private void FinishFile()
        {
            BinaryWriter w = m_file;
            long moviEnd = w.BaseStream.Position;
            w.Write(Encoding.ASCII.GetBytes("idx1"));
            w.Write(16 * m_index.Count);
            foreach (uint[] entry in m_index)
            {
                w.Write(Encoding.ASCII.GetBytes(m_jpeg ? "00dc" : "00db"));
                w.Write(KeyFrame);
                w.Write(entry[0]);
                w.Write(entry[1]);
            }
            long end = w.BaseStream.Position;
            foreach (long[] patch in new[] { new[] { m_riffSizeAt, end - 8 }, new[] { m_moviSizeAt, moviEnd - m_moviStart },
                new[] { m_totalFramesAt, m_index.Count }, new[] { m_lengthAt, m_index.Count } })
            {
                w.BaseStream.Position = patch[0];
                w.Write((uint)patch[1]);
            }
            w.Dispose();
            m_file = null;
        }
    }
}
