using System;
using System.ComponentModel;

namespace SpinnakerNET.GUI.WPFControls
{
    /// <summary>
    /// Interaction logic for HeatMapGradientSlider.xaml
    /// </summary>
    public partial class HeatMapGradientSlider : System.Windows.Controls.UserControl, INotifyPropertyChanged
    {
        private uint _lowerValue;
        private uint _upperValue;

        /// <summary>
        /// Default Constructor
        /// </summary>
        public HeatMapGradientSlider()
        {
            InitializeComponent();

            // Makes this control the binding source for the two-way LowerValue and UpperValue
            // bindings in the XAML.
            this.DataContext = this;
        }

        /// <summary>
        /// Gets or sets the lower value.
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
        /// Gets or sets the upper value.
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
        /// Maps a HeatMapColor number to its name for display. Any value outside the listed colours
        /// gives "UNKNOWN".
        /// </summary>
        private string StringValue(uint colorEnum)
        {
            switch (colorEnum)
            {
                case (uint)HeatMapColor.HEATMAP_BLACK: return "HEATMAP_BLACK";
                case (uint)HeatMapColor.HEATMAP_BLUE: return "HEATMAP_BLUE";
                case (uint)HeatMapColor.HEATMAP_CYAN: return "HEATMAP_CYAN";
                case (uint)HeatMapColor.HEATMAP_GREEN: return "HEATMAP_GREEN";
                case (uint)HeatMapColor.HEATMAP_YELLOW: return "HEATMAP_YELLOW";
                case (uint)HeatMapColor.HEATMAP_RED: return "HEATMAP_RED";
                case (uint)HeatMapColor.HEATMAP_WHITE: return "HEATMAP_WHITE";
                default: return "UNKNOWN";
            }
        }

        /// <summary>
        /// Gets the lower string.
        /// </summary>
        /// <value>
        /// The lower string.
        /// </value>
        public string LowerString
        {
            // Uses the stored bound value, not the slider position.
            get { return StringValue(_lowerValue); }
        }

        /// <summary>
        /// Gets the upper string.
        /// </summary>
        /// <value>
        /// The upper string.
        /// </value>
        public string UpperString
        {
            get { return StringValue(_upperValue); }
        }

        private void LowerSlider_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<double> e)
        {
            // Guards against ValueChanged being raised during InitializeComponent, before both
            // named sliders are assigned.
            if (LowerSlider != null && UpperSlider != null)
            {
                // The gradient is only applied while the lower colour is strictly below the upper
                // one, so the two ends are never the same colour.
                if (LowerValue < UpperValue)
                {
                    // Slider positions (1–7, snapped to whole steps in the XAML) are cast straight
                    // to HeatMapColor, so a position is used directly as the enum's numeric value.
                    ManagedImage.SetHeatMapColorGradient((HeatMapColor)LowerValue, (HeatMapColor)UpperValue);
                }
                else
                {
                    // Otherwise the lower slider is moved one colour below the upper one, which
                    // re-enters this handler.
                    LowerSlider.Value = UpperSlider.Value - 1;
                }
            }
        }

        private void UpperSlider_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<double> e)
        {
            if (LowerSlider != null && UpperSlider != null)
            {
                if (LowerValue < UpperValue)
                {
                    ManagedImage.SetHeatMapColorGradient((HeatMapColor)LowerValue, (HeatMapColor)UpperValue);
                }
                else
                {
                    // Here the upper slider is moved one colour above the lower one, which
                    // re-enters this handler.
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
