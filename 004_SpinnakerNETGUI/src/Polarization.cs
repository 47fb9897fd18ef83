using System;

namespace SpinnakerNET.GUI
{
    /// <summary>
    /// Turns the raw image of a polarization camera into the image of the chosen method. Each
    /// 2 x 2 block of the sensor holds four polarizer angles (90° and 45° on the first row,
    /// 135° and 0° on the second); over a colour sensor each angle plane is a Bayer image.
    /// </summary>
    internal class Polarization
    {
        public PolarizationMethod PolarizationMethod { get; set; } = PolarizationMethod.POLAR_QUAD;

        public PolarizationSupport PolarizationSupport { get; set; } = PolarizationSupport.POLARSUPPORT_NOT_AVAILABLE;

        /// <summary>
        /// A new Mono8 image (the caller disposes it) of the method: the raw image itself (off);
        /// the four angle planes as quadrants (quad); degree or angle of linear polarization at
        /// half size, or scaled back to full size; the Stokes parameters S0, S1, S2 side by side;
        /// or the darkest angle of each block (glare reduction).
        /// </summary>
        public unsafe IManagedImage GetPolarizationImage(IManagedImageProcessor processor, IManagedImage raw)
        {
            if (PolarizationMethod == PolarizationMethod.POLAR_OFF)
            {
                ManagedImage copy = new ManagedImage();
                copy.DeepCopy(raw);
                return copy;
            }
            int w = (int)raw.Width / 2, h = (int)raw.Height / 2;
            // Planes by angle: 0°, 45°, 90°, 135°, each at (dx, dy) of the block.
            int[][] positions = { new[] { 1, 1 }, new[] { 1, 0 }, new[] { 0, 0 }, new[] { 0, 1 } };
            byte[][] planes = new byte[4][];
            for (int a = 0; a < 4; a++)
            {
                planes[a] = Plane(processor, raw, positions[a][0], positions[a][1], w, h);
            }

            Func<int, double[]> stokes = i =>
            {
                double i0 = planes[0][i], i45 = planes[1][i], i90 = planes[2][i], i135 = planes[3][i];
                return new[] { (i0 + i45 + i90 + i135) / 2, i0 - i90, i45 - i135 };
            };
            Func<int, byte> dolp = i =>
            {
                double[] s = stokes(i);
                return (byte)Math.Round(s[0] == 0 ? 0 : Math.Min(1, Math.Sqrt(s[1] * s[1] + s[2] * s[2]) / s[0]) * 255);
            };
            Func<int, byte> aolp = i =>
            {
                double[] s = stokes(i);
                return (byte)Math.Round((0.5 * Math.Atan2(s[2], s[1]) + Math.PI / 2) / Math.PI * 255);
            };

            switch (PolarizationMethod)
            {
                case PolarizationMethod.POLAR_DOLP:
                    return Image(w, h, (x, y) => dolp(y * w + x));
                case PolarizationMethod.POLAR_AOLP:
                    return Image(w, h, (x, y) => aolp(y * w + x));
                case PolarizationMethod.POLAR_DOLP_SCALED:
                    return Image(w * 2, h * 2, (x, y) => dolp(y / 2 * w + x / 2));
                case PolarizationMethod.POLAR_AOLP_SCALED:
                    return Image(w * 2, h * 2, (x, y) => aolp(y / 2 * w + x / 2));
                case PolarizationMethod.POLAR_STOKES:
                    // S0 in 0..255; S1 and S2 from -255..255 shifted to 0..255.
                    return Image(w * 3, h, (x, y) =>
                    {
                        double[] s = stokes(y * w + x % w);
                        return (byte)Math.Round(x / w == 0 ? Math.Min(255, s[0] / 2) : (s[x / w] + 255) / 2);
                    });
                case PolarizationMethod.POLAR_GLARE_REDUCTION:
                    return Image(w, h, (x, y) => Math.Min(Math.Min(planes[0][y * w + x], planes[1][y * w + x]), Math.Min(planes[2][y * w + x], planes[3][y * w + x])));
                default:
                    // Quad: 0° top left, 45° top right, 90° bottom left, 135° bottom right.
                    return Image(w * 2, h * 2, (x, y) => planes[(y / h) * 2 + x / w][(y % h) * w + x % w]);
            }
        }

        /// <summary>
        /// The grey values of one angle: every second pixel from (dx, dy), demosaiced by the
        /// processor when the sensor is a colour one.
        /// </summary>
        private unsafe byte[] Plane(IManagedImageProcessor processor, IManagedImage raw, int dx, int dy, int w, int h)
        {
            int bytes = (int)raw.BitsPerPixel / 8;
            bool colour = PolarizationSupport == PolarizationSupport.POLARSUPPORT_COLOR;
            using (ManagedImage plane = new ManagedImage((uint)w, (uint)h, 0, 0, colour ? PixelFormatEnums.BayerRG8 : PixelFormatEnums.Mono8, null))
            {
                for (int y = 0; y < h; y++)
                {
                    for (int x = 0; x < w; x++)
                    {
                        // The high byte of 16-bit values.
                        plane.NativeData[y * w + x] = raw.NativeData[(y * 2 + dy) * raw.Stride + (x * 2 + dx) * bytes + bytes - 1];
                    }
                }
                using (IManagedImage grey = colour ? processor.Convert(plane, PixelFormatEnums.Mono8) : null)
                {
                    IManagedImage source = grey ?? plane;
                    byte[] values = new byte[w * h];
                    System.Runtime.InteropServices.Marshal.Copy(source.DataPtr, values, 0, values.Length);
                    return values;
                }
            }
        }

        private static unsafe IManagedImage Image(int width, int height, Func<int, int, byte> value)
        {
            ManagedImage image = new ManagedImage((uint)width, (uint)height, 0, 0, PixelFormatEnums.Mono8, null);
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    image.NativeData[y * width + x] = value(x, y);
                }
            }
            return image;
        }
    }
}
