using System;
using System.Globalization;
using System.Linq;
using System.Text;

namespace SpinnakerNET
{
    /// <summary>
    /// Colour correction of images with a colour correction matrix (CCM).
    /// </summary>
    public static class ManagedImageUtilityCCM
    {
        /// <summary>
        /// Returns a colour-corrected copy of the image; the caller disposes it. Throws when the
        /// settings or the image cannot be corrected.
        /// </summary>
        public static IManagedImage CreateColorCorrected(IManagedImage srcImage, CCMSettings settings)
        {
            ManagedImage dest = new ManagedImage();
            try
            {
                CreateColorCorrected(srcImage, dest, settings);
            }
            catch
            {
                dest.Dispose();
                throw;
            }
            return dest;
        }

        /// <summary>
        /// Writes a colour-corrected copy of the image into destImage. The matrix is the custom
        /// code's when one is set; no preset matrices are stored here, so every sensor and light
        /// gets the identity matrix of the settings' type.
        /// </summary>
        public static void CreateColorCorrected(IManagedImage srcImage, IManagedImage destImage, CCMSettings settings)
        {
            double[] matrix = string.IsNullOrEmpty(settings.CustomCCMCode) ? Identity(settings.Type) : Decode(settings.CustomCCMCode);
            NativeCall.Run(() => Spinnaker.ImageUtilities.ColorCorrect(((ManagedImage)srcImage).Native, ((ManagedImage)destImage).Native,
                matrix, settings.ColorSpace == CCMColorSpace.GRAYSCALE));
        }

        /// <summary>
        /// Turns a matrix given as 9 (linear) or 27 (advanced) comma-separated numbers into the
        /// custom CCM code that CCMSettings.CustomCCMCode takes.
        /// </summary>
        public static string EncryptColorCorrectionMatrix(string commaSeparatedValues)
        {
            double[] matrix = Parse(commaSeparatedValues);
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(string.Join(",", matrix.Select(v => v.ToString("R", CultureInfo.InvariantCulture)))));
        }

        private static double[] Identity(CCMType type)
        {
            double[] matrix = new double[type == CCMType.LINEAR ? 9 : 27];
            for (int c = 0; c < 3; c++)
            {
                matrix[c * 3 + c] = 1;
            }
            return matrix;
        }

        private static double[] Decode(string code)
        {
            string text;
            try
            {
                text = Encoding.UTF8.GetString(Convert.FromBase64String(code));
            }
            catch (FormatException)
            {
                throw new SpinnakerException("The custom CCM code is not valid.", Error.SPINNAKER_ERR_INVALID_PARAMETER);
            }
            return Parse(text);
        }

        private static double[] Parse(string commaSeparatedValues)
        {
            string[] parts = commaSeparatedValues.Split(',');
            double[] matrix = new double[parts.Length];
            for (int i = 0; i < parts.Length; i++)
            {
                if (!double.TryParse(parts[i].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out matrix[i]))
                {
                    throw new SpinnakerException("'" + parts[i] + "' is not a number.", Error.SPINNAKER_ERR_INVALID_PARAMETER);
                }
            }
            if (matrix.Length != 9 && matrix.Length != 27)
            {
                throw new SpinnakerException("A colour correction matrix has 9 or 27 numbers, not " + matrix.Length + ".", Error.SPINNAKER_ERR_INVALID_PARAMETER);
            }
            return matrix;
        }
    }
}
