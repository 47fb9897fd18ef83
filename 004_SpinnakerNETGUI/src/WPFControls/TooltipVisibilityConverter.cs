/*
 * Maps a tooltip binding value to Visibility, so a tooltip is hidden when its text is null, is not
 * a string, or is exactly "clear", and shown otherwise. Only one-way conversion is supported.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace SpinnakerNET.GUI.WPFControls
{
    public class TooltipVisibilityConverter : IValueConverter
    {
        private static object GetVisibility(object value)
        {
            // The "as" cast turns any non-string value into null, so such values also collapse.
            string tooltipText = value as string;

            if (tooltipText == null)
            {
                return Visibility.Collapsed;
            }

            // The comparison is ordinal and case-sensitive, so "Clear" remains visible.
            return tooltipText != "clear" ? Visibility.Visible : Visibility.Collapsed;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo language)
        {
            return TooltipVisibilityConverter.GetVisibility(value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo language)
        {
            // Throws because hidden or visible cannot be mapped back to tooltip text, so bindings
            // using this converter must be one-way.
            throw new NotSupportedException();
        }
    }
}
