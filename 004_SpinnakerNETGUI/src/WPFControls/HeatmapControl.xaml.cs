/*
 * A dialog window that edits the heatmap colors and the value range for a selected image. The
 * constructor copies the starting colors and the floor and ceiling percentages from the
 * HeatmapSettings object into its own properties and into the gradient and range sliders, then
 * subscribes to the sliders' PropertyChanged. Each slider change is written straight into the
 * settings and enables Reset. Reset pushes the properties, which still hold the starting values,
 * back into the sliders. Window_Closing copies the final slider positions into both the properties
 * and the settings.
 */
using System;
using System.Windows;
using System.ComponentModel;
using System.Windows.Controls;

namespace SpinnakerNET.GUI.WPFControls
{
    /// <summary>
    /// Interaction logic for HeatmapControl.xaml
    /// </summary>
    public partial class HeatmapControl : Window, INotifyPropertyChanged
    {
        #region Properties

        private HeatmapColor _lowerColor;
        private HeatmapColor _upperColor;
        private uint _lowerROI;
        private uint _upperROI;
        private string _titleROI;
        private PolarizationMethod _polarizationMethod;
        private string _selectedImageName;
        /// <summary>
        /// The slider handlers and Window_Closing write into this object, so it carries the user's
        /// choices out of the window.
        /// </summary>
        private readonly DXImageDrawingWindow.HeatmapSettings _settings;
        internal HeatmapControl(DXImageDrawingWindow.HeatmapSettings settings, PolarizationMethod polarizationMethod, string selectedImageName)
        {
            InitializeComponent();
            // Binding to itself lets the XAML bind to properties such as TitleROI.
            DataContext = this;
            _settings = settings;
            LowerColor = _settings.LowerColorEnum;
            UpperColor = _settings.UpperColorEnum;
            bool invert = false;
            // The comparison uses the enum values; for example, a lower color stored as 3 and an
            // upper color stored as 1 set invert to true.
            if (LowerColor > UpperColor)
            {
                invert = true;
            }
            // The gradient direction is set before the colors are handed to the slider.
            HeatmapGradient.ToggleGradient(invert);            
            LowerROI = _settings.PixelFloorPercent;
            UpperROI = _settings.PixelCeilingPercent;
            // Assigning PolarMethod also sets TitleROI and the range slider's end labels.
            PolarMethod = polarizationMethod;
            _selectedImageName = selectedImageName;
            HeatmapGradient.GradientSliderLowerColor = LowerColor;
            HeatmapGradient.GradientSliderUpperColor = UpperColor;
            // This subscription comes after the slider values are assigned, so those initial
            // assignments cannot reach onGradientSlider and cannot enable Reset.
            HeatmapGradient.PropertyChanged += onGradientSlider;
            HeatmapRange.RangeSliderLowerValue = LowerROI;
            HeatmapRange.RangeSliderUpperValue = UpperROI;
            HeatmapRange.PropertyChanged += onRangeSlider;
            // Reset starts disabled; only a slider change handler enables it.
            btn_reset.IsEnabled = false;          
            // The selected image name is appended in parentheses to the title defined in the XAML.
            Title = Title + " (" + _selectedImageName + ")";
            Activated += MainWindow_Activated;
            Deactivated += MainWindow_Deactivated;
        }
        /// <summary>
        /// Activation and deactivation both set Topmost to true, so the window stays above other
        /// windows after focus moves away.
        /// </summary>
        private void MainWindow_Activated(object sender, EventArgs e)
        {
            this.Topmost = true;
        }
        private void MainWindow_Deactivated(object sender, EventArgs e)
        {
            this.Topmost = true;
        }
        private void onGradientSlider(object sender, PropertyChangedEventArgs e)
        {
            // Color property must get saved during this event handler as the color is not directly bound to ViewModel
            btn_reset.IsEnabled = true;
            // Saving on every change means the settings already match the slider if the window
            // closes before Window_Closing copies them again.
            _settings.LowerColorEnum = HeatmapGradient.GradientSliderLowerColor;
            _settings.UpperColorEnum = HeatmapGradient.GradientSliderUpperColor;
        }
        private void onRangeSlider(object sender, PropertyChangedEventArgs e)
        {
            // ROI properties must get saved during this event handler as ROI is not directly bound to ViewModel
            btn_reset.IsEnabled = true;            
            // The floor and ceiling percentages are copied as a pair, so the settings always take
            // both ends from the same slider state.
            _settings.PixelFloorPercent = HeatmapRange.RangeSliderLowerValue;
            _settings.PixelCeilingPercent = HeatmapRange.RangeSliderUpperValue;
        }
        internal HeatmapColor LowerColor
        {
            get { return _lowerColor; }
            set
            {
                _lowerColor = value;
                NotifyPropertyChanged("LowerColor");
            }
        }
        internal HeatmapColor UpperColor
        {
            get { return _upperColor; }
            set
            {
                _upperColor = value;
                NotifyPropertyChanged("UpperColor");
            }
        }
        internal uint LowerROI
        {
            get { return _lowerROI; }
            set
            {
                _lowerROI = value;
                NotifyPropertyChanged("LowerROI");
            }
        }
        internal uint UpperROI
        {
            get { return _upperROI; }
            set
            {
                _upperROI = value;
                NotifyPropertyChanged("UpperROI");
            }
        }
        internal PolarizationMethod PolarMethod
        {
            get { return _polarizationMethod; }
            set
            {
                _polarizationMethod = value;
                NotifyPropertyChanged("PolarMethod");
                //Range Title Heading is based on polarization threshold method
                switch (_polarizationMethod)
                {
                    case PolarizationMethod.POLAR_AOLP:
                    case PolarizationMethod.POLAR_AOLP_SCALED:
                        TitleROI = "Heatmap Range (Angle of Polarization)";
                        HeatmapRange.LowerTextValue = "-90°";
                        HeatmapRange.UpperTextValue = "90°";
                        break;
                    case PolarizationMethod.POLAR_DOLP:
                    case PolarizationMethod.POLAR_DOLP_SCALED:
                        TitleROI = "Heatmap Range (% Linear Polarization)";
                        HeatmapRange.LowerTextValue = "0%";
                        HeatmapRange.UpperTextValue = "100%";
                        break;
                    default:   // Default for Radiance polarization
                        TitleROI = "Heatmap Range (% Radiance)";
                        HeatmapRange.LowerTextValue = "0%";
                        HeatmapRange.UpperTextValue = "100%";
                        break;
                }
            }
        }

        internal string SelectedImageName
        {
            get { return _selectedImageName; }
            set
            {
                _selectedImageName = value;
                NotifyPropertyChanged("SelectedImageName");
            }
        }

        public string TitleROI
        {
            get { return _titleROI; }
            set
            {
                _titleROI = value;
                NotifyPropertyChanged("TitleROI");
            }
        }

#endregion

#region Methods

        // OK button closes the window; the settings are saved in Window_Closing
        private void OnButtonOkClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        // Reset button will revert back to initial color and ROI values without closing this window
        private void OnButtonResetClick(object sender, RoutedEventArgs e)
        {
            // The properties are only assigned in the constructor and Window_Closing, so while the
            // window is open these are the starting values.
            HeatmapGradient.GradientSliderUpperColor = UpperColor;
            HeatmapGradient.GradientSliderLowerColor = LowerColor;
            HeatmapRange.RangeSliderUpperValue = UpperROI;
            HeatmapRange.RangeSliderLowerValue = LowerROI;
            // This is disabled last, so Reset ends up off even if the assignments above raised
            // slider change events that turned it on.
            btn_reset.IsEnabled = false;
        }

        // This function saves the position of the control's sliders upon exit.
        public void Window_Closing(object sender, CancelEventArgs e)
        {
            // The properties are refreshed first and then copied into the settings, so both hold
            // the same values after closing.
            UpperColor = HeatmapGradient.GradientSliderUpperColor;
            LowerColor = HeatmapGradient.GradientSliderLowerColor;
            UpperROI = HeatmapRange.RangeSliderUpperValue;
            LowerROI = HeatmapRange.RangeSliderLowerValue;
            _settings.LowerColorEnum = LowerColor;
            _settings.UpperColorEnum = UpperColor;
            _settings.PixelFloorPercent = LowerROI;
            _settings.PixelCeilingPercent = UpperROI;
        }
        #endregion

        #region INotifyPropertyChanged implementation

        public void NotifyPropertyChanged(string propertyName)
        {
            // The null-conditional invoke skips the call when there are no subscribers.
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        public event PropertyChangedEventHandler PropertyChanged; 

        #endregion
    }
}
