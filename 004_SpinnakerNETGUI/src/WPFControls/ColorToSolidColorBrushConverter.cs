/*
 * Turns a bound WPF Color into a new SolidColorBrush for one-way bindings, and refuses conversion
 * in the other direction.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace SpinnakerNET.GUI.WPFControls
{
    [ValueConversion(typeof(Color), typeof(Brush))]
    public class ColorToSolidColorBrushConverter : IValueConverter
    {
        #region IValueConverter Members
        public object Convert(object value,
                              Type targetType,
                              object parameter,
                              CultureInfo culture)
        {
            // The cast throws if the value is null or is not a Color, and every call creates a new
            // brush.
            return new SolidColorBrush((Color)value);
        }

        public object ConvertBack(object value,
                                  Type targetType,
                                  object parameter,
                                  CultureInfo culture)
        {
            throw new NotSupportedException();
        }
        #endregion
    }
}
