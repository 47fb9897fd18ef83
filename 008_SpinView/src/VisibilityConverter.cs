/*
 * Inverts a bool for binding: true becomes Hidden and false becomes Visible. ConvertBack returns
 * true for any value other than Visible, so both Hidden and Collapsed map to true.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using System.Windows;
using log4net;
using SpinnakerNET;
using SpinnakerNET.GUI;

namespace SpinView
{
    // Visibility <-> Visibility Converter
    [ValueConversion(typeof(Visibility), typeof(bool))]
    public class VisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (bool) value ? Visibility.Hidden : Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) 
        { 
            return (Visibility)value != Visibility.Visible; 
        }
    }
}
