/*
 * Records generated Mono8 frames through ManagedSpinVideo into AVI files in a temporary folder,
 * then checks each file by parsing its bytes directly. Record opens a video with an option given
 * by the caller, appends frames and closes it. Read then finds the avih, strh, movi and idx1
 * chunks and reads the frame count, size, handler, frame rate, index length and first frame. The
 * last test calls open, append, close and dispose out of order and checks the errors.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using ImageMagick;
using SpinnakerNET;
using SpinnakerNET.Video;
using Xunit;

namespace SpinnakerTests
{
    /// <summary>Video recording to AVI files.</summary>
    public unsafe class VideoTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so every test writes into its own folder,
        /// which Dispose deletes recursively.
        /// </summary>
        private readonly string _folder = Directory.CreateTempSubdirectory("spinvideo").FullName;

        public void Dispose() => Directory.Delete(_folder, true);

        private static ManagedImage Frame(uint width, uint height, int n)
        {
            var image = new ManagedImage(width, height, 0, 0, PixelFormatEnums.Mono8, null);
            // Frame n holds byte i + 10n, wrapping at 256, so frames differ and a pixel's value
            // shows its position: in frame 0, pixel 40 reads 40.
            for (int i = 0; i < image.ImageSize; i++)
                image.NativeData[i] = (byte)(i + n * 10);
            return image;
        }

        /// <summary>What an AVI file's headers and index say.</summary>
        private record Avi(int TotalFrames, int Width, int Height, string Handler, double FrameRate, int IndexEntries, byte[] FirstFrame);

        private static Avi Read(string file)
        {
            byte[] data = File.ReadAllBytes(file);
            string Text(int at) => Encoding.ASCII.GetString(data, at, 4);
            int Int(int at) => BitConverter.ToInt32(data, at);
            Assert.Equal("RIFF", Text(0));
            Assert.Equal(data.Length - 8, Int(4));
            Assert.Equal("AVI ", Text(8));
            // The +8 skips each chunk's id and size. movi stays at its id, so the first frame
            // chunk's size is at movi+8 and its data starts at movi+12.
            int avih = FindText(data, "avih") + 8;
            int strh = FindText(data, "strh") + 8;
            int movi = FindText(data, "movi");
            int idx1 = FindText(data, "idx1");
            int firstSize = Int(movi + 8);
            // Offsets follow the AVI main and stream headers: total frames at 16, width at 32,
            // height at 36; handler at 4, scale at 20 and rate at 24, so a rate of 15 over a scale
            // of 2 reads as 7.5. Each idx1 entry is 16 bytes.
            return new Avi(Int(avih + 16), Int(avih + 32), Int(avih + 36), Text(strh + 4),
                (double)Int(strh + 24) / Int(strh + 20), Int(idx1 + 4) / 16, data.Skip(movi + 12).Take(firstSize).ToArray());
        }

        private static int FindText(byte[] data, string text)
        {
            byte[] pattern = Encoding.ASCII.GetBytes(text);
            // Returns the first match, or -1 if the text is absent.
            for (int i = 0; i + 4 <= data.Length; i++)
                if (data.Skip(i).Take(4).SequenceEqual(pattern))
                    return i;
            return -1;
        }

        private string Record(Action<ManagedSpinVideo, string> open, int frames, uint width = 8, uint height = 6)
        {
            string name = Path.Combine(_folder, "video");
            var video = new ManagedSpinVideo();
            // A limit of 0 keeps all frames in the single file whose name, plus .avi, is returned.
            video.SetMaximumFileSize(0);
            open(video, name);
            for (int n = 0; n < frames; n++)
            {
                using ManagedImage frame = Frame(width, height, n);
                video.Append(frame);
            }
            video.Close();
            return name + ".avi";
        }

        [Fact]
        public void UncompressedRecordingHoldsEveryFrameBottomUp()
        {
            string file = Record((v, name) => v.Open(name, new AviOption { frameRate = 25, width = 8, height = 6 }), 4);
            Avi avi = Read(file);
            Assert.Equal((4, 8, 6, "DIB ", 25.0, 4), (avi.TotalFrames, avi.Width, avi.Height, avi.Handler, avi.FrameRate, avi.IndexEntries));
            // 24-bit rows padded to 4 bytes, last image row first: pixel 40 of the grey frame 0.
            Assert.Equal(8 * 3 * 6, avi.FirstFrame.Length);
            Assert.Equal(new byte[] { 40, 40, 40 }, avi.FirstFrame.Take(3));
        }

        [Fact]
        public void MjpgAndH264RecordingsHoldJpegFrames()
        {
            string file = Record((v, name) => v.Open(name, new MJPGOption { frameRate = 7.5f, quality = 80, width = 16, height = 16 }), 3, 16, 16);
            Avi avi = Read(file);
            Assert.Equal((3, "MJPG", 7.5), (avi.TotalFrames, avi.Handler, avi.FrameRate));
            using (var jpeg = new MagickImage(avi.FirstFrame))
                Assert.Equal((16u, 16u, MagickFormat.Jpeg), (jpeg.Width, jpeg.Height, jpeg.Format));

            file = Record((v, name) => v.Open(name, new H264Option { frameRate = 30, bitrate = 500000, width = 16, height = 16 }), 2, 16, 16);
            // The H.264 option still writes frames tagged MJPG.
            Assert.Equal((2, "MJPG"), (Read(file).TotalFrames, Read(file).Handler));
        }

        [Fact]
        public void AMaximumFileSizeStartsNewFiles()
        {
            string name = Path.Combine(_folder, "split");
            var video = new ManagedSpinVideo();
            // A limit of 1 caps each file at 1 MB. Later files get the suffixes -0001 and -0002.
            video.SetMaximumFileSize(1);
            video.Open(name, new AviOption { frameRate = 30, width = 320, height = 240 });
            for (int n = 0; n < 10; n++)
            {
                using ManagedImage frame = Frame(320, 240, n);
                video.Append(frame);
            }
            video.Close();

            // 230 kB frames: four fit a 1 MB file.
            Assert.Equal(new[] { 4, 4, 2 }, new[] { "split.avi", "split-0001.avi", "split-0002.avi" }.Select(f => Read(Path.Combine(_folder, f)).TotalFrames));
            // Each 320x240 frame is 230,400 bytes at 24 bits. Four frames (921,600 bytes) plus
            // headers fit in 1,048,576 bytes; five would not.
            Assert.True(new FileInfo(Path.Combine(_folder, "split.avi")).Length <= 1024 * 1024);
        }

        [Fact]
        public void MisuseFails()
        {
            var video = new ManagedSpinVideo();
            using ManagedImage frame = Frame(8, 6, 0);
            // Closing before any Open does not throw.
            video.Close();
            Assert.Equal(Error.SPINNAKER_ERR_NOT_INITIALIZED, Assert.Throws<SpinnakerException>(() => video.Append(frame)).ErrorCode);
            video.Open(Path.Combine(_folder, "misuse"), new AviOption { width = 4, height = 6 });
            // The option's width of 4 does not match the 8-pixel frame.
            Assert.Equal(Error.SPINNAKER_ERR_INVALID_PARAMETER, Assert.Throws<SpinnakerException>(() => video.Append(frame)).ErrorCode);
            video.Close();
            Assert.Throws<SpinnakerException>(() => video.Append(frame));
            video.Dispose();
            // After Dispose, even Close throws, unlike the Close before Open above.
            Assert.Throws<SpinnakerException>(() => video.Close());
        }
    }
}
