/*
 * Static helpers that turn a numeric node value into display text with at most a given number of
 * decimal places, with trailing zeros dropped.
 */
namespace SpinnakerNET.GUI.WPFControls
{
    class NumericFormatter
    {
        // Several convinient static methods to help control classes to format the string value fetched from the node.
        internal static string FormatNumericToString(float input, int decimalPlaces)
        {
            string formatter = "0.";
            // Builds the format "0." followed by one '#' per decimal place. For 2 places it is
            // "0.##", so 3.14159 shows as "3.14" and 2.50 as "2.5". The current culture supplies
            // the decimal separator.
            for (int i = 0; i < decimalPlaces; i++)
            {
                formatter += "#";
            }

            return input.ToString(formatter);
        }

        internal static string FormatNumericToString(double input, int decimalPlaces)
        {
            string formatter = "0.";
            for (int i = 0; i < decimalPlaces; i++)
            {
                formatter += "#";
            }

            return input.ToString(formatter);
        }

        /// <summary>
        /// Whole-number inputs have no fraction, so only the digits print. For example, 1200 with 2
        /// places gives "1200".
        /// </summary>
        internal static string FormatNumericToString(long input, int decimalPlaces)
        {
            string formatter = "0.";
            for (int i = 0; i < decimalPlaces; i++)
            {
                formatter += "#";
            }

            return input.ToString(formatter);
        }

        internal static string FormatNumericToString(uint input, int decimalPlaces)
        {
            string formatter = "0.";
            for (int i = 0; i < decimalPlaces; i++)
            {
                formatter += "#";
            }

            return input.ToString(formatter);
        }
    }
}
