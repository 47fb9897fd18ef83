/*
 * A window edits the display settings for inference labels: a label file path, a minimum
 * confidence, and the font family, size, color and border color. The constructor loads the given
 * values into the fields and the controls. It then clears SettingsChanged, because filling the
 * controls can fire handlers that set it. Each control handler writes through an internal property
 * whose setter raises SettingsChanged when the new value differs from the stored one. The apply
 * button raises NotifyInferenceAppliedEvent with no arguments and then clears the flag, so
 * handlers must read the chosen values from this window's properties.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;


namespace SpinnakerNET.GUI.WPFControls
{
    /// <summary>
    /// Interaction logic for InferenceControl.xaml
    /// </summary>
    public partial class InferenceControl : Window, INotifyPropertyChanged
    {
        #region Fields

        // Text Control Initial Values
        private OpenFileDialog _openInferenceLabelDialog;
        /// <summary>
        /// These fields hold the current values that the property setters compare against to decide
        /// whether a change occurred.
        /// </summary>
        private string _inferenceLabelFilePath;
        private double _inferenceMinConfidence;
        private double _inferenceFontSize;
        private FontFamily _inferenceFontFamily;
        private Brush _inferenceFontColor;
        private Brush _inferenceBorderColor;

        private bool _settingsChanged;

        #endregion

        /// <summary>
        /// Holds the standard sizes plus any custom size, which is always inserted at the front.
        /// </summary>
        public ObservableCollection<double> FontSizes { get; private set; }
        /// <summary>
        /// GetColors returns a deferred LINQ query, so each enumeration repeats the reflection and
        /// builds new name/Color pairs.
        /// </summary>
        public IEnumerable<KeyValuePair<string, System.Windows.Media.Color>> NamedColors { get; private set; }

        #region Constructor

        internal InferenceControl(
            string labelPath,
            double minConfidence,
            FontFamily fontFamily,
            double fontSize,
            Brush fontColor,
            Brush borderColor)
        {
            InitializeComponent();
            DataContext = this;

            // One dialog instance is kept and reused by every Browse click.
            _openInferenceLabelDialog = new OpenFileDialog();
            _inferenceLabelFilePath = labelPath;
            // Setting Text can fire txt_fileName_TextChanged. For example, a null path becomes "",
            // which differs from null and sets the flag that is cleared below.
            txt_fileName.Text = _inferenceLabelFilePath;

            _inferenceMinConfidence = minConfidence;
            txt_minConfidence.Text = _inferenceMinConfidence.ToString();

            _inferenceFontFamily = fontFamily;
            fontFamilyComboBox.SelectedValue = _inferenceFontFamily;

            // Popuate initial dropdown list of available font sizes
            FontSizes = new ObservableCollection<double>();
            double[] arr = new double[16] { 8, 9, 10, 11, 12, 14, 16, 18, 20, 22, 24, 26, 28, 36, 48, 72 };
            foreach (double i in arr)
            {
                FontSizes.Add(i);
            }
            // A size missing from the list, such as 13, is inserted at index 0 so the selection
            // can match it. A size of 12 is already present and is not added again.
            if (!FontSizes.Contains(fontSize))
            {
                FontSizes.Insert(0, fontSize);
            }
            _inferenceFontSize = fontSize;
            fontSizeComboBox.SelectedValue = _inferenceFontSize;

            // Popuate initial dropdown list of available font colors
            NamedColors = GetColors();

            _inferenceFontColor = fontColor;
            // First throws if no named color equals the brush's color, and the cast throws for any
            // brush that is not a SolidColorBrush. When several names share one value, such as
            // Aqua and Cyan, whichever the query yields first is selected.
            fontColorComboBox.SelectedValue = NamedColors
                .Where(x => x.Value == ((SolidColorBrush)fontColor).Color)
                .First();

            _inferenceBorderColor = borderColor;
            borderColorComboBox.SelectedValue = NamedColors
                .Where(x => x.Value == ((SolidColorBrush)borderColor).Color)
                .First();

            // The flag is cleared last because filling the controls above can trigger selection
            // and text handlers that set it.
            SettingsChanged = false;


            //this is to ensure this form always stays on top instead of going to the background.
            Activated += MainWindow_Activated;
            Deactivated += MainWindow_Deactivated;
        }

        /// <summary>
        /// This is to ensure the form always stays on top of the window
        /// </summary>
        private void MainWindow_Activated(object sender, EventArgs e)
        {
            Topmost = true;
        }

        /// <summary>
        /// This is to ensure the form always stays on top of the window
        /// </summary>
        private void MainWindow_Deactivated(object sender, EventArgs e)
        {
            Topmost = true;
        }

        #endregion

        #region Properties

        public bool SettingsChanged
        {
            get { return _settingsChanged; }
            set
            {
                _settingsChanged = value;
                NotifyPropertyChanged("SettingsChanged");
            }
        }

        internal string InferenceLabelFilePath
        {
            get { return _inferenceLabelFilePath; }
            set
            {
                // Any differing value sets the flag, but setting the original value back does not
                // clear it. Only OnButtonClick and the constructor clear it.
                if (value != _inferenceLabelFilePath)
                {
                    SettingsChanged = true;
                }
                _inferenceLabelFilePath = value;
            }
        }

        internal double InferenceMinConfidence
        {
            get { return _inferenceMinConfidence; }
            set
            {
                if (value != _inferenceMinConfidence)
                {
                    SettingsChanged = true;
                }
                _inferenceMinConfidence = value;
            }
        }

        internal double InferenceFontSize
        {
            get { return _inferenceFontSize; }
            set
            {
                if (value != _inferenceFontSize)
                {
                    SettingsChanged = true;
                }
                _inferenceFontSize = value;
            }
        }

        internal FontFamily InferenceFontFamily
        {
            get { return _inferenceFontFamily; }
            set
            {
                if (value != _inferenceFontFamily)
                {
                    SettingsChanged = true;
                }
                _inferenceFontFamily = value;
            }
        }

        /// <summary>
        /// Brushes are compared by reference. The selection handler builds a new brush every time,
        /// so picking the same color again still counts as a change.
        /// </summary>
        internal Brush InferenceFontColor
        {
            get { return _inferenceFontColor; }
            set
            {
                if (value != _inferenceFontColor)
                {
                    SettingsChanged = true;
                }
                _inferenceFontColor = value;
            }
        }

        internal Brush InferenceBorderColor
        {
            get { return _inferenceBorderColor; }
            set
            {
                if (value != _inferenceBorderColor)
                {
                    SettingsChanged = true;
                }
                _inferenceBorderColor = value;
            }
        }

        /// <summary>
        /// Build a list of key/value pairs of dropdowns
        /// </summary>
        public static IEnumerable<KeyValuePair<string, System.Windows.Media.Color>> GetColors()
        {
            // Reads each static Color property of Colors through reflection and pairs the property
            // name with its value. GetValue receives null because the properties are static.
            var pars = from prop in typeof(Colors).GetProperties()
                       where typeof(System.Windows.Media.Color).IsAssignableFrom(prop.PropertyType)
                       select new KeyValuePair<string, System.Windows.Media.Color>
                          (prop.Name, (System.Windows.Media.Color)prop.GetValue(null, null));

            return pars;
        }

        #endregion
        #region Text Control Event Functions

        private void btn_Browse_Click(object sender, RoutedEventArgs e)
        {
            // ShowDialog returns a nullable bool. Cancelling or closing the dialog leaves the path
            // unchanged.
            if (_openInferenceLabelDialog.ShowDialog() != true)
            {
                return;
            }
            InferenceLabelFilePath = _openInferenceLabelDialog.FileName;
            // Writing the text fires TextChanged, which assigns the same path again with no
            // further effect.
            txt_fileName.Text = _inferenceLabelFilePath;
        }

        private void txt_fileName_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Every keystroke updates the path and can set the flag.
            InferenceLabelFilePath = txt_fileName.Text;
        }

        private void txt_minConfidence_TextChanged(object sender, TextChangedEventArgs e)
        {
            var cachedInferenceMinConfidence = _inferenceMinConfidence;
            try
            {
                InferenceMinConfidence = Convert.ToDouble(txt_minConfidence.Text);
            }
            catch (Exception)
            {
                txt_minConfidence.Text = cachedInferenceMinConfidence.ToString();
            }
        }

        private void OnButtonCancelClick(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void fontSizeComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectedValue is null while the user types a size that matches no item; that case is
            // handled on focus loss.
            if (fontSizeComboBox.SelectedValue != null)
            {
                InferenceFontSize = (double)fontSizeComboBox.SelectedValue;
            }
        }

        /// <summary>
        /// On focus loss, typed text that matches no item is parsed. For example, "13" is inserted
        /// at the top and selected, which also fires SelectionChanged. Non-numeric text is ignored
        /// and leaves the size unchanged.
        /// </summary>
        private void fontSizeComboBox_LostFocus(object sender, RoutedEventArgs e)
        {
            if (fontSizeComboBox.SelectedValue == null)
            {
                double fontSizeFromControl;
                if (!double.TryParse(fontSizeComboBox.Text, out fontSizeFromControl))
                {
                    return;
                }
                if (!FontSizes.Contains(fontSizeFromControl))
                {
                    FontSizes.Insert(0, fontSizeFromControl);
                    fontSizeComboBox.SelectedValue = fontSizeFromControl;
                }
                InferenceFontSize = fontSizeFromControl;
            }
        }

        private void fontFamilyComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (fontFamilyComboBox.SelectedValue != null)
            {
                InferenceFontFamily = (FontFamily)fontFamilyComboBox.SelectedValue;
            }
        }

        private void fontColorComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (fontColorComboBox.SelectedItem != null)
            {
                // Each item is one of the name/Color pairs from NamedColors, so only the Color
                // part is used.
                KeyValuePair<string, System.Windows.Media.Color> c = (KeyValuePair<string, System.Windows.Media.Color>)fontColorComboBox.SelectedItem;

                {
                    InferenceFontColor = new SolidColorBrush(c.Value);
                }
            }
        }

        private void OnButtonClick(object sender, RoutedEventArgs e)
        {
            // The flag is cleared after the event so that handlers raised during it still see
            // SettingsChanged as true.
            NotifyInferenceApplied();
            SettingsChanged = false;
        }
        #endregion

        public event NotifyInferenceAppliedDelegate NotifyInferenceAppliedEvent;

        /// <summary>
        /// The null check skips raising the event when no handler is attached.
        /// </summary>
        public void NotifyInferenceApplied()
        {
            if (NotifyInferenceAppliedEvent != null)
            {
                NotifyInferenceAppliedEvent();
            }
        }

        #region Rise Property Changed Events

        public event PropertyChangedEventHandler PropertyChanged;

        public void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        private void borderColorComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (borderColorComboBox.SelectedItem != null)
            {
                KeyValuePair<string, System.Windows.Media.Color> c = (KeyValuePair<string, System.Windows.Media.Color>)borderColorComboBox.SelectedItem;

                {
                    // As with the font color, a new brush is created for each selection, so
                    // reselecting a color still sets the flag.
                    InferenceBorderColor = new SolidColorBrush(c.Value);
                }
            }
        }
    }
}
