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
        /// Writes a colour-corrected copy of the image into destImage with the custom code's
        /// matrix. The preset matrices of the sensors and lights are calibration data that is not
        /// here, so settings without a custom code throw SPINNAKER_ERR_NOT_AVAILABLE.
        /// </summary>
        public static void CreateColorCorrected(IManagedImage srcImage, IManagedImage destImage, CCMSettings settings)
        {
            if (string.IsNullOrEmpty(settings.CustomCCMCode))
            {
                throw new SpinnakerException("No preset colour correction matrix is available for sensor " + settings.Sensor + " at "
                    + settings.ColorTemperature + "; give a custom CCM code.", Error.SPINNAKER_ERR_NOT_AVAILABLE);
            }
            double[] matrix = Decode(settings.CustomCCMCode);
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
