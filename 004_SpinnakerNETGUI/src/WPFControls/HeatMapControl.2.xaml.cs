using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace SpinnakerNET.GUI.WPFControls {
    /// <summary>
    /// Interaction logic for HeatMapControl.xaml
    /// </summary>
    public partial class HeatMapControl : Window, INotifyPropertyChanged {

        #region Member fields

        /// <summary>
        /// Lower bound color used for the heat map.
        /// </summary>
        private uint _lowerColor;

        /// <summary>
        /// Upper bound color used for the heat map.
        /// </summary>
        private uint _upperColor;
        
        /// <summary>
        /// Lower bound percentage of the heat map range.
        /// </summary>
        private uint _lowerROI;

        /// <summary>
        /// Upper bound percentage of the heat map range.
        /// </summary>
        private uint _upperROI;

        /// <summary>
        /// Title of the heat map range. It depends on value the polarization method. 
        /// </summary>
        private string _titleROI;

        /// <summary>
        /// Polarization method used to compute the polarized image.
        /// </summary>
        private PolarizationMethod _polarizationMethod;

        #endregion

        #region Constructors

        /// <summary>
        /// Parameterized Constructor of the HeatMapControl class.
        /// </summary>
        /// <param name="lowerColor"> Value of the lower bound of the heat map gradient. </param>
        /// <param name="upperColor"> Value of the upper bound of the heat map gradient. </param>
        /// <param name="lowerROI"> Value of the lower bound of the heat map range. </param>
        /// <param name="upperROI"> Value of the upper bound of the heat map range. </param>
        /// <param name="polarizationMethod"> Polarization method used to compute the polarized image. </param>
        internal HeatMapControl(uint lowerColor, uint upperColor, uint lowerROI, uint upperROI, PolarizationMethod polarizationMethod) {
            // Initialize all external and internal components of the window
            InitializeComponent();

            // Overwrite the binding to this window
            this.DataContext = this;

            // [Steps] of the color gradient slider
            LowerColor = lowerColor;
            // The properties keep the starting values for Reset. The sliders get the same values
            // below and hold the user's edits until the window closes.
            UpperColor = upperColor;

            // Set the range slider to match the camera settings
            LowerROI = lowerROI;
            UpperROI = upperROI;

            // Set the right labels for the range slider depending on the polarization algorithm
            PolarMethod = polarizationMethod;

            // Linking between two window element - there was an error when using the method above
            HeatMapGradient.LowerValue = lowerColor;
            HeatMapGradient.UpperValue = upperColor;
            HeatMapRange.LowerValue = lowerROI;
            HeatMapRange.UpperValue = upperROI;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Event called when the OK button is clicked
        /// </summary>
        /// <param name="sender"> Sender of the event </param>
        /// <param name="e"> Args of the event </param>
        private void OnButtonOkClick(object sender, RoutedEventArgs e) {
            // Close the Heat map window
            this.Close();
        }

        /// <summary>
        /// Reset the heat map gradient and range slider to the initial values
        /// </summary>
        /// <param name="sender"> Sender of the event </param>
        /// <param name="e"> Args of the event </param>
        private void OnButtonResetClick(object sender, RoutedEventArgs e) {
            // Reset heat map gradient slider to initial values
            this.HeatMapGradient.UpperValue = this.UpperColor;
            // Restores the property values. While the window is open these are still the
            // constructor's values, because they change only in Window_Closing.
            this.HeatMapGradient.LowerValue = this.LowerColor;

            // Reset heat map range slider to initial values
            this.HeatMapRange.UpperValue = this.UpperROI;
            this.HeatMapRange.LowerValue = this.LowerROI;
        }

        /// <summary>
        /// Event called when closing the window
        /// </summary>
        /// <param name="sender"> Sender of the event </param>
        /// <param name="e"> Args of the event </param>
        public void Window_Closing(object sender, CancelEventArgs e) {
            // Update the current color values when closing
            this.UpperColor = this.HeatMapGradient.UpperValue;
            // Runs on every close, whether by OK or the title bar, so the slider values always
            // become the properties the caller reads afterwards. No close path keeps the old
            // values.
            this.LowerColor = this.HeatMapGradient.LowerValue;

            // Update the current range values when closing
            this.UpperROI = this.HeatMapRange.UpperValue;
            this.LowerROI = this.HeatMapRange.LowerValue;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Property that allows to get or set the lower color value of the heat map gradient.
        /// </summary>
        internal uint LowerColor {
            get { return this._lowerColor; }
            set {
                this._lowerColor = value;
                this.NotifyPropertyChanged("LowerColor");
            }
        }

        /// <summary>
        /// Property that allows to get or set the upper color value of the heat map gradient.
        /// </summary>
        internal uint UpperColor {
            get { return this._upperColor; }
            set {
                this._upperColor = value;
                this.NotifyPropertyChanged("UpperColor");
            }
        }

        /// <summary>
        /// Property that allows to get or set the lower range value of the heat map range.
        /// </summary>
        internal uint LowerROI {
            get { return this._lowerROI; }
            set {
                this._lowerROI = value;
                this.NotifyPropertyChanged("LowerROI");
            }
        }

        /// <summary>
        /// Property that allows to get or set the upper range value of the heat map range.
        /// </summary>
        internal uint UpperROI {
            get { return this._upperROI; }
            set {
                this._upperROI = value;
                this.NotifyPropertyChanged("UpperROI");
            }
        }

        /// <summary>
        /// Property that allows to get or set the polarization method used for the heat map range.
        /// </summary>
        internal PolarizationMethod PolarMethod {
            get { return this._polarizationMethod; }
            set { 
                this._polarizationMethod = value;
                // Only the title and the end labels change; the slider values stay as they are.
                // AOP and AOP_FULL show -90° to 90°, the Stokes heat map shows % radiance, and
                // every other method, DOLP included, falls through to % linear polarization.
                this.NotifyPropertyChanged("PolarMethod");
                // Update the label of the heat map range according to the polarization method
                if (_polarizationMethod == PolarizationMethod.POLAR_AOP || _polarizationMethod == PolarizationMethod.POLAR_AOP_FULL)
                {
                    // Angles of polarization (-90 -> 0 -> 90)
                    this.TitleROI = "HeatMap Range (Angle of Polarization)";
                    this.HeatMapRange.LowerTextValue = "-90°";
                    this.HeatMapRange.UpperTextValue = "90°";
                }
                else if (_polarizationMethod == PolarizationMethod.POLAR_STOKES_HEATMAP) {
                    // Percentage of polarization (0 -> 100)
                    this.TitleROI = "HeatMap Range (% Radiance)";
                    this.HeatMapRange.LowerTextValue = "0%";
                    this.HeatMapRange.UpperTextValue = "100%";
                } else {
                    // Percentage of polarization (0 -> 100)
                    this.TitleROI = "HeatMap Range (% Linear Polarization)";
                    this.HeatMapRange.LowerTextValue = "0%";
                    this.HeatMapRange.UpperTextValue = "100%";
                }
            }
        }

        /// <summary>
        /// Property that allows to get or set the title range value of the heat map range.
        /// </summary>
        public string TitleROI {
            // This is the property the XAML binds to, through the DataContext set in the
            // constructor. It must raise PropertyChanged for the range title to follow
            // PolarMethod.
            get { return this._titleROI; }
            set {
                this._titleROI = value;
                this.NotifyPropertyChanged("TitleROI");
            }
        }

        /// <summary>
        /// Event called when the property of the class is changed
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Notify when the property is changed
        /// </summary>
        /// <param name="propertyName"> String representing  the name of the property that is changed </param>
        public void NotifyPropertyChanged(string propertyName) {
            if (PropertyChanged != null) {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
