/*
 * A control with two sliders that pick the lower and upper ends of a heatmap colour gradient, and
 * it passes that pair to the native heatmap utility. The slider positions live in static fields,
 * so all instances of the control share them. The colour properties turn a position into a
 * HeatmapColor, and while the reversed gradient is active they mirror it as 7 minus the position.
 * ToggleGradient swaps the displayed brush, changes the slider range and then sends the current
 * colours. The ValueChanged handlers keep the lower position strictly below the upper one.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace SpinnakerNET.GUI.WPFControls
{
    /**
     * This slider sets the normal or reversed color gradients 
     **/
    public partial class HeatmapGradientSlider : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// These hold raw slider positions, not colours; being static, they are shared by every
        /// instance of the control.
        /// </summary>
        private static uint _lowerSliderPosition;
        private static uint _upperSliderPosition;
        /// <summary>
        /// When true, each position maps to the colour 7 minus that position.
        /// </summary>
        bool _usingReversedColors;

        public HeatmapGradientSlider()
        {
            InitializeComponent();
            // Markup bindings with no explicit source resolve against this control's own
            // properties.
            DataContext = this;
            _usingReversedColors = false;
            // A range of 0 to 7 fits the non-reversed mapping, where the position equals the
            // colour value.
            LowerSlider.Maximum = 7;
            UpperSlider.Maximum = 7;
        }

        public void ToggleGradient(bool usingReversed)
        {
            // This changes the main gradient from 'default' to inverted.
            String resourceName = usingReversed ? "HeatmapBrushReversedInterior" : "HeatmapBrushNormal";
            // FindResource throws if the key is not found anywhere in the resource lookup chain.
            LinearGradientBrush brush = (LinearGradientBrush)FindResource(resourceName);
            // Replacing the dictionary entry lets dynamic references to this key pick up the new
            // brush.
            Resources["CurrentHeatmapBrush"] = brush;
            _usingReversedColors = usingReversed;

            if (usingReversed)
            {
                // The reversed range stops at 5, so positions 0 to 5 map to colours 7 down to 2.
                LowerSlider.Maximum = 5;
                UpperSlider.Maximum = 5;
            }
            else
            {
                LowerSlider.Maximum = 7;
                UpperSlider.Maximum = 7;
            }

            // This runs after the flag is set, so the colour getters already use the new mapping.
            UpdateNativeGradient();
        }

        /// <summary>
        /// If the check fails, nothing is sent and the native gradient keeps its previous colours.
        /// </summary>
        void UpdateNativeGradient()
        {
            // Require both sliders to pass the check.
            if (LowerSlider != null && UpperSlider != null && GradientSliderLowerValue < GradientSliderUpperValue)
            {
                // The colour properties apply the reversed mapping when it is in use.
                ManagedImageUtilityHeatmap.SetHeatmapColorGradient(GradientSliderLowerColor, GradientSliderUpperColor);
            }
        }
        /// <summary>
        /// One position field backs both the colour and the value, which is why the setter notifies
        /// both properties. For example, when reversed, position 2 reads as colour 5, and setting
        /// colour 5 stores position 2.
        /// </summary>
        public HeatmapColor GradientSliderLowerColor
        {
            get
            {
                uint color = 0;
                if (_usingReversedColors)
                {
                    color = 7 - _lowerSliderPosition;
                }
                else
                {
                    color = _lowerSliderPosition;
                }
                return (HeatmapColor)color;
            }
            set
            {
                if (_usingReversedColors)
                {
                    _lowerSliderPosition = (7 - (uint)value);
                }
                else
                {
                    _lowerSliderPosition = (uint)value;
                }
                NotifyPropertyChanged("GradientSliderLowerColor");
                NotifyPropertyChanged("GradientSliderLowerValue");
            }
        }

        /// <summary>
        /// This mirrors the lower colour property, with _upperSliderPosition as the backing field.
        /// </summary>
        public HeatmapColor GradientSliderUpperColor
        {
            get
            {
                uint color = 0;
                if (_usingReversedColors)
                {
                    color = 7 - _upperSliderPosition;
                }
                else
                {
                    color = _upperSliderPosition;
                }
                return (HeatmapColor)color;
            }
            set
            {
                if (_usingReversedColors)
                {
                    _upperSliderPosition = (7 - (uint)value);
                }
                else
                {
                    _upperSliderPosition = (uint)value;
                }
                NotifyPropertyChanged("GradientSliderUpperColor");
                NotifyPropertyChanged("GradientSliderUpperValue");
            }
        }

        /// <summary>
        /// Setting the raw position notifies only this property and not GradientSliderLowerColor.
        /// </summary>
        public uint GradientSliderLowerValue
        {
            get { return _lowerSliderPosition; }
            set
            {
                _lowerSliderPosition = value;
                NotifyPropertyChanged("GradientSliderLowerValue");
            }
        }

        public uint GradientSliderUpperValue
        {
            get { return _upperSliderPosition; }
            set
            {
                _upperSliderPosition = value;
                NotifyPropertyChanged("GradientSliderUpperValue");
            }
        }

        /// <summary>
        /// Returns the enum name for a colour, mirrored when reversed; for example, value 1 yields
        /// the name of value 6.
        /// </summary>
        private string StringValue(HeatmapColor colorEnum)
        {
            HeatmapColor reverseableValue;
            if (_usingReversedColors)
            {
                reverseableValue = (HeatmapColor)(7 - (int)colorEnum);
            }
            else
            {
                reverseableValue = colorEnum;
            }

            return reverseableValue.ToString();
        }

        /// <summary>
        /// The check reads the stored positions rather than the slider values. When lower is at or
        /// above upper, the lower slider is set to one below the upper slider: with upper at 4,
        /// dragging lower to 4 puts it back at 3.
        /// </summary>
        private void LowerSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (LowerSlider != null && UpperSlider != null)
            {
                if (GradientSliderLowerValue >= GradientSliderUpperValue)
                {
                    LowerSlider.Value = UpperSlider.Value - 1;
                }
            }
        }

        /// <summary>
        /// This mirrors the lower handler but moves the upper slider instead: with lower at 3,
        /// dragging upper to 3 puts it at 4.
        /// </summary>
        private void UpperSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (LowerSlider != null && UpperSlider != null)
            {
                if (GradientSliderLowerValue >= GradientSliderUpperValue)
                {
                    UpperSlider.Value = LowerSlider.Value + 1;
                }
            }
        }

        /// <summary>
        /// Does nothing when no handler is attached.
        /// </summary>
        public void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
