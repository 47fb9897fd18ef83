/*
 * A control with two sliders that set the lower and upper threshold values, which are held as uint
 * properties that raise PropertyChanged when set. LowerString and UpperString format the sliders'
 * live values, either as a percentage or, when UpperTextValue is "90°", as an angle together with
 * the percentage. The ValueChanged handlers push a slider back so that the lower threshold stays
 * below the upper one.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

using SpinnakerNET;

namespace SpinnakerNET.GUI.WPFControls
{
    /** this range slider component sets the ranges of the lower and upper threshold 
     * values as RangeSliderLowerValue and RangeSliderUpperValue **/
    public partial class HeatmapRangeSlider : UserControl, INotifyPropertyChanged
    {
        private uint _lowerValue;
        private uint _upperValue;
        private string _upperTextValue;
        private string _lowerTextValue;

        public HeatmapRangeSlider()
        {
            InitializeComponent();
            // Markup bindings with no explicit source resolve against this control's own
            // properties.
            DataContext = this;
        }

        public uint RangeSliderLowerValue
        {
            get { return _lowerValue; }
            set
            {
                _lowerValue = value;
                NotifyPropertyChanged("RangeSliderLowerValue");
            }
        }

        public uint RangeSliderUpperValue
        {
            get { return _upperValue; }
            set
            {
                _upperValue = value;
                NotifyPropertyChanged("RangeSliderUpperValue");
            }
        }

        /// <summary>
        /// In angle mode, 0 to 100 maps linearly to -90 to 90 degrees, rounded to one decimal
        /// place; for example, 75 gives "45° (75%)". Any other UpperTextValue gives plain "75%".
        /// </summary>
        private string StringValue(double currentValue)
        {
            
            if (_upperTextValue == "90°")
            {
                return string.Format("{0}° ({1}%)", Math.Round((currentValue / 100.0) * 180.0 - 90.0, 1), currentValue);
            }
            else
                return string.Format("{0}%", currentValue.ToString());
        }

        /// <summary>
        /// This reads the slider's current value directly rather than _lowerValue.
        /// </summary>
        public string LowerString
        {
            get { return StringValue(LowerSlider.Value); }
        }


        public string UpperString
        {
            get { return StringValue(UpperSlider.Value); }
        }

        /// <summary>
        /// Besides being a label, this value selects the formatting mode used by StringValue.
        /// </summary>
        public string UpperTextValue
        {
            get { return _upperTextValue; }
            set
            {
                _upperTextValue = value;
                NotifyPropertyChanged("UpperTextValue");
            }
        }

        public string LowerTextValue
        {
            get { return _lowerTextValue; }
            set
            {
                _lowerTextValue = value;
                NotifyPropertyChanged("LowerTextValue");
            }
        }

        /// <summary>
        /// The check compares the stored threshold fields, not the slider values. When lower is at
        /// or above upper, the lower slider is set to one below the upper slider: with upper at 40,
        /// dragging lower to 40 puts it back at 39.
        /// </summary>
        private void LowerSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if(LowerSlider != null && UpperSlider != null)
            {
                if (RangeSliderLowerValue >= RangeSliderUpperValue)
                {
                    LowerSlider.Value = UpperSlider.Value - 1;
                }
            }
        }

        /// <summary>
        /// This mirrors the lower handler: with lower at 20, dragging upper to 20 moves it to 21.
        /// </summary>
        private void UpperSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if(LowerSlider != null && UpperSlider != null)
            {
                if (RangeSliderLowerValue >= RangeSliderUpperValue)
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
            if(PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
