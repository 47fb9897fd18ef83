using System;
using System.ComponentModel;

namespace SpinnakerNET.GUI.WPFControls
{
    /// <summary>
    /// Interaction logic for HeatMapRangeSlider.xaml
    /// </summary>
    public partial class HeatMapRangeSlider : System.Windows.Controls.UserControl, INotifyPropertyChanged
    {
        private uint _lowerValue;
        private uint _upperValue;

        private string _upperTextValue;
        private string _lowerTextValue;

        /// <summary>
        /// Default Constructor
        /// </summary>
        public HeatMapRangeSlider()
        {
            InitializeComponent();

            // Makes this control the binding source, so the sliders' two-way Value bindings read
            // and write LowerValue and UpperValue on this instance.
            this.DataContext = this;
        }

        /// <summary>
        /// Gets or sets the current lower value of the HeatMap range
        /// </summary>
        /// <value>
        /// The lower value.
        /// </value>
        public uint LowerValue
        {
            get { return _lowerValue; }
            set
            {
                _lowerValue = value;
                NotifyPropertyChanged("LowerValue");
            }
        }
        /// <summary>
        /// Gets or sets the current upper value of the HeatMap range
        /// </summary>
        /// <value>
        /// The upper value.
        /// </value>
        public uint UpperValue
        {
            get { return _upperValue; }
            set
            {
                _upperValue = value;
                NotifyPropertyChanged("UpperValue");
            }
        }

        /// <summary>
        /// Formats a 0–100 slider value. When the upper title is exactly "90°", the percent is also
        /// shown as an angle mapped linearly onto -90° to 90°. For example, 25 gives "-45° (25%)"
        /// and 50 gives "0° (50%)". Any other title shows only the percent.
        /// </summary>
        private string StringValue(double currentValue)
        {
            if (_upperTextValue == "90°")
            {
                return string.Format("{0}° ({1}%)", Math.Round(currentValue / 100.0 * 180.0 - 90.0, 1), currentValue);
            }
            else
                return string.Format("{0}%", currentValue.ToString());
        }

        /// <summary>
        /// Gets HeatMap lower range string.
        /// </summary>
        /// <value>
        /// The lower string.
        /// </value>
        public string LowerString
        {
            // Reads the slider itself rather than the bound uint field.
            get { return StringValue(LowerSlider.Value); }
        }

        /// <summary>
        /// Gets the HeatMap upper range string.
        /// </summary>
        /// <value>
        /// The upper string.
        /// </value>
        public string UpperString
        {
            get { return StringValue(UpperSlider.Value); }
        }

        /// <summary>
        /// Gets the Upper Range Title
        /// </summary>
        /// <value>
        /// The Upper Range Title
        /// </value>
        public string UpperTextValue
        {
            get { return _upperTextValue; }
            set
            {
                _upperTextValue = value;
                NotifyPropertyChanged("UpperTextValue");
            }
        }
        /// <summary>
        /// Gets the Lower Range Title
        /// </summary>
        /// <value>
        /// The Lower Range Title
        /// </value>
        public string LowerTextValue
        {
            get { return _lowerTextValue; }
            set
            {
                _lowerTextValue = value;
                NotifyPropertyChanged("LowerTextValue");
            }
        }

        private void LowerSlider_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<double> e)
        {
            // Guards against ValueChanged being raised during InitializeComponent, before both
            // named sliders are assigned.
            if (LowerSlider != null && UpperSlider != null)
            {
                    // The library range is only updated while lower stays strictly below upper.
                    if (LowerValue < UpperValue)
                    {
                        ManagedImage.SetHeatMapRange(LowerValue, UpperValue);
                    }
                    else
                    {
                        // Otherwise the lower slider is pushed one step below the upper one. This
                        // assignment raises ValueChanged again and re-enters this handler.
                        LowerSlider.Value = UpperSlider.Value - 1;
                    }
            }
        }

        private void UpperSlider_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<double> e)
        {
            if (LowerSlider != null && UpperSlider != null)
            {
                // Same rule as the lower handler: lower must stay strictly below upper.
                if (LowerValue < UpperValue)
                {
                    ManagedImage.SetHeatMapRange(LowerValue, UpperValue);
                }
                else
                {
                    // Here the upper slider is moved one step above the lower one, which re-enters
                    // this handler.
                    UpperSlider.Value = LowerSlider.Value + 1;
                }
            }
        }

        /// <summary>
        /// Raises the PropertyChanged event.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        public void NotifyPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
