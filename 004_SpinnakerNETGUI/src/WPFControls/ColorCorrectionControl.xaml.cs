using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using SpinnakerNET;
using System.Windows.Threading;
using System.Text.RegularExpressions;

namespace SpinnakerNET.GUI.WPFControls
{
    /// <summary>
    /// Raised by OnButtonApplyClick only after the probe conversion succeeded and _lastSetting was
    /// updated.
    /// </summary>
    public delegate void NotifyCCMAppliedDelegate();

    /// <summary>
    /// Interaction logic for ColorCorrectionControl.xaml
    /// </summary>
    public unsafe partial class ColorCorrectionControl : Window, System.ComponentModel.INotifyPropertyChanged
    {
        public ObservableCollection<ComboBoxItem> cbApplicationItems { get; set; }
        public ObservableCollection<ComboBoxItem> cbTypeItems { get; set; }
        public ObservableCollection<ComboBoxItem> cbSensorItems { get; set; }
        public ObservableCollection<ComboBoxItem> cbTemperatureItems { get; set; }

        private bool _settingsChanged;
        private CCMSettings _lastSetting;
        private string _currentCamSensor;

        private ComboBoxItem _selectedApplication;
        private ComboBoxItem _selectedSensor;
        private ComboBoxItem _selectedTemperature;

        public event NotifyCCMAppliedDelegate NotifyCCMAppliedEvent;

        public ComboBoxItem SelectedApplication
        {
            get { return _selectedApplication; }
            set
            {
                if (_selectedApplication != value)
                {
                    _selectedApplication = value;
                    NotifyPropertyChanged("SelectedApplication");
                }
            }
        }

        public ComboBoxItem SelectedSensor
        {
            get { return _selectedSensor; }
            set
            {
                if (_selectedSensor != value)
                {
                    _selectedSensor = value;
                    NotifyPropertyChanged("SelectedSensor");
                }
            }
        }

        public ComboBoxItem SelectedTemperature
        {
            get { return _selectedTemperature; }
            set
            {
                if (_selectedTemperature != value)
                {
                    _selectedTemperature = value;
                    NotifyPropertyChanged("SelectedTemperature");
                }
            }
        }

        private bool _ccmAvailable = false;
        public bool CCMAvailable
        {
            get
            {
                return _ccmAvailable;
            }
            set
            {
                if (_ccmAvailable != value)
                {
                    _ccmAvailable = value;
                    NotifyPropertyChanged("CCMAvailable");
                }
            }
        }

        private bool _ccmEnable = false;
        public bool CCMEnable
        {
            get
            {
                return _ccmEnable;
            }
            set
            {
                if (_ccmEnable != value)
                {
                    _ccmEnable = value;
                    NotifyPropertyChanged("CCMEnable");
                    // Toggling the enable box counts as a change, so Apply becomes available.
                    SettingsChanged = true;
                }
            }
        }

        private bool _profilePresetSelected = true;
        public bool ProfilePresetSelected
        {
            get
            {
                return _profilePresetSelected;
            }
            set
            {
                if (_profilePresetSelected != value)
                {
                    _profilePresetSelected = value;
                    NotifyPropertyChanged("ProfilePresetSelected");
                    NotifyPropertyChanged("ResetAvailable");
                }
            }
        }

        private bool _profileManualSelected = false;
        public bool ProfileManualSelected
        {
            get
            {
                return _profileManualSelected;
            }
            set
            {
                if (_profileManualSelected != value)
                {
                    _profileManualSelected = value;
                    NotifyPropertyChanged("ProfileManualSelected");
                    NotifyPropertyChanged("ResetAvailable");
                }
            }
        }

        private bool _colorEnabledSelected = true;
        public bool ColorEnabledSelected
        {
            get
            {
                return _colorEnabledSelected;
            }
            set
            {
                if (_colorEnabledSelected != value)
                {
                    _colorEnabledSelected = value;
                    NotifyPropertyChanged("ColorEnabledSelected");
                    SettingsChanged = true;
                }
            }
        }

        private bool _colorDisabledSelected = false;
        public bool ColorDisabledSelected
        {
            get
            {
                return _colorDisabledSelected;
            }
            set
            {
                if (_colorDisabledSelected != value)
                {
                    _colorDisabledSelected = value;
                    NotifyPropertyChanged("ColorDisabledSelected");
                    SettingsChanged = true;
                }
            }
        }

        private bool _typeLinearSelected = true;
        public bool TypeLinearSelected
        {
            get
            {
                return _typeLinearSelected;
            }
            set
            {
                if (_typeLinearSelected != value)
                {
                    _typeLinearSelected = value;
                    NotifyPropertyChanged("TypeLinearSelected");
                    SettingsChanged = true;
                }
            }
        }

        private bool _typeAdvancedSelected = false;
        public bool TypeAdvancedSelected
        {
            get
            {
                return _typeAdvancedSelected;
            }
            set
            {
                if (_typeAdvancedSelected != value)
                {
                    _typeAdvancedSelected = value;
                    NotifyPropertyChanged("TypeAdvancedSelected");
                    SettingsChanged = true;
                }
            }
        }

        /// <summary>
        /// True only in manual mode with LINEAR or ADVANCED chosen. Expects cb_manual_type to have
        /// a selection.
        /// </summary>
        public bool ResetAvailable
        {
            get
            {
                return _profileManualSelected &&
                    !((ComboBoxItem)cb_manual_type.SelectedItem).Content.Equals("CUSTOM");
            }
        }

        /// <summary>
        /// Raises the notification on every set, even when the value is unchanged. Apply and Reset
        /// Matrix bind their IsEnabled to this flag.
        /// </summary>
        public bool SettingsChanged
        {
            get { return _settingsChanged; }
            set
            {
                _settingsChanged = value;
                NotifyPropertyChanged("SettingsChanged");
            }
        }

        /// <summary>
        /// Accepts the text a box would hold after a keystroke. Empty or a lone "-" is allowed so a
        /// value can be cleared or a negative number started. Otherwise it takes up to six integer
        /// digits and an optional point with up to six decimals: "-12.5" and "3." pass, while
        /// "1234567" and "1.1234567" are refused.
        /// </summary>
        static readonly Regex ValidFloatRegex = new Regex(@"^-?$|^-?\d{1,6}(\.\d{0,6})?$");

        internal ColorCorrectionControl(CCMSettings currentSettings, IManagedCamera camera, bool ccmAvailable, bool ccmEnable)
        {
            //
            // Loading the .xaml components and setting the DataContext as itself
            //
            InitializeComponent();
            this.DataContext = this;
            cbApplicationItems = new ObservableCollection<ComboBoxItem>();
            cbTypeItems = new ObservableCollection<ComboBoxItem>();
            cbSensorItems = new ObservableCollection<ComboBoxItem>();
            cbTemperatureItems = new ObservableCollection<ComboBoxItem>();

            //
            // Getting current sensor so that it can be highlighted in the drop downs
            //
            _currentCamSensor = camera.SensorDescription != null ? camera.SensorDescription.ToString() : "";

            //
            // Loading drop down types that are known. Sensors will be parsed later.
            // Drop downs are populated with items from a previously set ManagedImageUtilityCCM.CCMSettings
            //
            for (int i = 0; i < 2; i++)
            {
                // Only the integer values 0 and 1 of CCMType are offered, in that order.
                CCMType type = (CCMType)i;
                cbTypeItems.Add(new ComboBoxItem { Content = type.ToString() });
            }

            //
            // Setting previous settings to determine if settings have changed when device is closed
            // Load current settings to the UI components
            //
            _lastSetting = new CCMSettings();
            _lastSetting.Application = currentSettings.Application;
            _lastSetting.Sensor = currentSettings.Sensor;
            _lastSetting.ColorTemperature = currentSettings.ColorTemperature;
            _lastSetting.ColorSpace = currentSettings.ColorSpace;
            _lastSetting.Type = currentSettings.Type;
            _lastSetting.CustomCCMCode = currentSettings.CustomCCMCode;

            //
            // Load static components from the CCMApplication enum.
            // Applications will never change based on context
            // Need to populate before other components to enable further logic
            //
            for (int i = 0; i < 2; i++)
            {
                CCMApplication app = (CCMApplication)i;
                cbApplicationItems.Add(new ComboBoxItem { Content = app.ToString() });
            }

            //
            // Set selected frame colorspace
            //
            SelectedApplication = cbApplicationItems[(int)_lastSetting.Application];

            // Both radio buttons come from the one ColorSpace value, so any other value leaves
            // both unchecked.
            ColorEnabledSelected = _lastSetting.ColorSpace == CCMColorSpace.COLOR;
            ColorDisabledSelected = _lastSetting.ColorSpace == CCMColorSpace.GRAYSCALE;

            //
            // Load saved CustomCode string
            // Check to see if a custom string exists to give prescience to manual entry
            //
            if (string.IsNullOrEmpty(_lastSetting.CustomCCMCode))
            {
                ProfilePresetSelected = true;
                ProfileManualSelected = false;
                // Index 0 is LINEAR and index 2 is CUSTOM, following the item order in the XAML.
                cb_manual_type.SelectedIndex = 0;
            }
            else
            {
                ProfilePresetSelected = false;
                ProfileManualSelected = true;
                cb_manual_type.SelectedIndex = 2;
                CustomCode.Text = _lastSetting.CustomCCMCode;
            }

            //
            // Parse through all sensors and configurations and attempt to color correct for those sensors using the current config
            // The dropdown should only be available for sensors that are available in the current configuration
            //
            PopulateSensorDropDown(_lastSetting);

            // Strips the " (Current Sensor)" suffix so the shown sensor parses back to its enum
            // name. Storing it in _lastSetting makes the temperature and type probes below use the
            // sensor actually selected.
            if (Enum.TryParse(SelectedSensor.Content.ToString().Replace(" (Current Sensor)", ""), out CCMSensor sensor))
            {
                _lastSetting.Sensor = sensor;
            }

            //
            // Parse through all temperatures for the initial CCMSettings and attempt to color correct for those temps using the current config
            // The dropdown should only be available for temps that are available in the current configuration
            //
            PopulateTemperatureDropDown(_lastSetting);

            //
            // Parse through all types for the initial CCMSettings and attempt to color correct for those types using the current config
            // The dropdown should only be available for types that are available in the current configuration
            //
            PopulateTypeSelection(_lastSetting);

            CCMAvailable = ccmAvailable;
            CCMEnable = ccmEnable;
            // The dialog starts with Apply and Reset Matrix enabled. The property setters above
            // may already have set this flag.
            SettingsChanged = true;

            // Both handlers set Topmost, so the dialog stays above other windows even after the
            // application loses focus.
            this.Activated += new EventHandler(MainWindow_Activated);
            this.Deactivated += new EventHandler(MainWindow_Deactivated);
        }
        private void MainWindow_Activated(object sender, EventArgs e)
        {
            // whenever window gets focus, make it topmost
            this.Topmost = true;
        }

        private void MainWindow_Deactivated(object sender, EventArgs e)
        {
            // user wants top level control gallery use even if app is deactivated.
            this.Topmost = true;
        }
        /// <summary>
        /// Returns _lastSetting, which after construction changes only in OnButtonApplyClick.
        /// </summary>
        public CCMSettings GetCurrentSettings()
        {
            return _lastSetting;
        }

        /// <summary>
        /// Handler for the window closing event. The window closes with no change.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        private void OnPreviewText(object sender, TextCompositionEventArgs e)
        {
            SettingsChanged = true;
        }

        public void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        private void OnButtonApplyClick(object sender, RoutedEventArgs e)
        {
            // In manual mode only Type and CustomCCMCode are set below. The other fields keep the
            // values of a new CCMSettings.
            CCMSettings currentSettings = new CCMSettings();

            //
            // populate currentSettings from UI
            //
            if (ProfilePresetSelected)
            {
                PopulateCurrentSettings(currentSettings);
                currentSettings.CustomCCMCode = "";
            }
            else
            {
                // If either CUSTOM, or AUTO/LINEAR/ADVANCED with sensor not recgonized
                // advanced profile should be used. Some DSP can only accept advanced
                // profile. The maximum number of parameters supported by the CCM is 24
                // and the maximum number that can be represented with a linear CCM is
                // 9 so the function CHAR_EncryptColorCorrectionMatrix() will automatically
                // up-sample to an advanced CCM if needed when applying a custom string.
                if (((ComboBoxItem)cb_manual_type.SelectedItem).Content.Equals("CUSTOM"))
                {
                    currentSettings.CustomCCMCode = CustomCode.Text;
                }
                else if (((ComboBoxItem)cb_manual_type.SelectedItem).Content.Equals("LINEAR"))
                {
                    currentSettings.Type = CCMType.LINEAR;
                    // Joins the 3x3 grid row by row. The reset identity gives
                    // "1.0,0.0,0.0,0.0,1.0,0.0,0.0,0.0,1.0".
                    string lincust =
                        linear00.Text + "," + linear01.Text + "," + linear02.Text + "," +
                        linear10.Text + "," + linear11.Text + "," + linear12.Text + "," +
                        linear20.Text + "," + linear21.Text + "," + linear22.Text;
                    currentSettings.CustomCCMCode = "";
                    currentSettings.CustomCCMCode = ManagedImageUtilityCCM.EncryptColorCorrectionMatrix(lincust);
                    // Writes the encoded code back into the Custom Code box so the produced string
                    // is visible to the user.
                    CustomCode.Text = currentSettings.CustomCCMCode;
                }
                else
                {
                    currentSettings.Type = CCMType.ADVANCED;
                    // Joins nine rows of three, 27 values in all, in the order adv00, adv01,
                    // adv02, adv10 and so on.
                    string advcust =
                        adv00.Text + "," + adv01.Text + "," + adv02.Text + "," +
                        adv10.Text + "," + adv11.Text + "," + adv12.Text + "," +
                        adv20.Text + "," + adv21.Text + "," + adv22.Text + "," +
                        adv30.Text + "," + adv31.Text + "," + adv32.Text + "," +
                        adv40.Text + "," + adv41.Text + "," + adv42.Text + "," +
                        adv50.Text + "," + adv51.Text + "," + adv52.Text + "," +
                        adv60.Text + "," + adv61.Text + "," + adv62.Text + "," +
                        adv70.Text + "," + adv71.Text + "," + adv72.Text + "," +
                        adv80.Text + "," + adv81.Text + "," + adv82.Text;
                    currentSettings.CustomCCMCode = "";
                    currentSettings.CustomCCMCode = ManagedImageUtilityCCM.EncryptColorCorrectionMatrix(advcust);
                    CustomCode.Text = currentSettings.CustomCCMCode;
                }
            }

            //
            // attempt to color correct an image to catch corner cases before changes are uploaded to device nodemap
            //
            try     // Just throw out a dummy image to validate the settings are correct
            {
                // A one-pixel BGR8 image is used only as a probe, and CreateColorCorrected
                // throwing means the combination is not supported. This runs before _lastSetting
                // is touched, so a rejected configuration leaves the stored settings unchanged.
                ManagedImage image = new ManagedImage(1, 1, 0, 0, PixelFormatEnums.BGR8, null);
                ManagedImageUtilityCCM.CreateColorCorrected(image, currentSettings);
            }
            catch (Exception errorMessage)
            {
                // change application parameter if sensor/config is not supported
                string messageBoxText = errorMessage.Message;
                string caption = "Unsupported configuration";
                MessageBoxButton button = MessageBoxButton.OK;
                MessageBoxImage icon = MessageBoxImage.Warning;
                // Shows the library's exception text and returns, which keeps the dialog open with
                // the user's edits.
                MessageBox.Show(messageBoxText, caption, button, icon, MessageBoxResult.Yes);
                return;
            }

            //
            // Setting previous settings to determine if settings have changed when device is closed
            // Load current settings to the UI components
            //
            _lastSetting.Application = currentSettings.Application;
            _lastSetting.Type = currentSettings.Type;
            _lastSetting.Sensor = currentSettings.Sensor;
            _lastSetting.ColorTemperature = currentSettings.ColorTemperature;
            _lastSetting.ColorSpace = currentSettings.ColorSpace;
            _lastSetting.CustomCCMCode = currentSettings.CustomCCMCode;

            //
            // Notifies main window that CCM was applied and sends settings
            //
            NotifyCCMAppliedEvent();
            // Disables Apply and Reset Matrix until the next edit.
            SettingsChanged = false;
        }

        private void OnButtonCancelClick(object sender, RoutedEventArgs e)
        {
            // Cancel rolls nothing back; _lastSetting keeps whatever was last applied.
            SettingsChanged = false;
            Close();
        }

        /// <summary>
        /// Reset Button Click
        /// Resets text fields but still requires button_apply to apply.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnButtonResetClick(object sender, RoutedEventArgs e)
        {
            //
            // Reset profile fields of custom mode based on selected linear/advanced based configuration
            //
            if (ProfileManualSelected)
            {
                if (((ComboBoxItem)cb_manual_type.SelectedItem).Content.Equals("LINEAR"))
                {
                    linear00.Text = "1.0";
                    linear01.Text = "0.0";
                    linear02.Text = "0.0";
                    linear10.Text = "0.0";
                    linear11.Text = "1.0";
                    linear12.Text = "0.0";
                    linear20.Text = "0.0";
                    linear21.Text = "0.0";
                    linear22.Text = "1.0";
                }
                else if (((ComboBoxItem)cb_manual_type.SelectedItem).Content.Equals("ADVANCED"))
                {
                    // Fills the nine rows as three stacked 3x3 identities, rows 0-2, 3-5 and 6-8.
                    adv00.Text = "1.0";
                    adv01.Text = "0.0";
                    adv02.Text = "0.0";
                    adv10.Text = "0.0";
                    adv11.Text = "1.0";
                    adv12.Text = "0.0";
                    adv20.Text = "0.0";
                    adv21.Text = "0.0";
                    adv22.Text = "1.0";
                    adv30.Text = "1.0";
                    adv31.Text = "0.0";
                    adv32.Text = "0.0";
                    adv40.Text = "0.0";
                    adv41.Text = "1.0";
                    adv42.Text = "0.0";
                    adv50.Text = "0.0";
                    adv51.Text = "0.0";
                    adv52.Text = "1.0";
                    adv60.Text = "1.0";
                    adv61.Text = "0.0";
                    adv62.Text = "0.0";
                    adv70.Text = "0.0";
                    adv71.Text = "1.0";
                    adv72.Text = "0.0";
                    adv80.Text = "0.0";
                    adv81.Text = "0.0";
                    adv82.Text = "1.0";
                }
            }
        }

        private void CustomCode_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            SettingsChanged = true;
        }

        private void FloatingPointTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox tb = sender as System.Windows.Controls.TextBox;
            if (tb != null)
            {
                string text = tb.Text;

                // if first character is negative symbol, do not attempt to process (let preview event handle). Otherwise crash occurs.
                if (text.Equals("-"))
                {
                    return;
                }

                float number;
                // Text that does not parse at all, for example after a paste, is emptied.
                // LostFocus later turns an empty box into "0.0".
                if (!float.TryParse(text, out number))
                {
                    tb.Text = "";
                }
            }
        }

        private void FloatingPointTextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            TextBox tb = (TextBox)sender;

            // The candidate is the current text with the typed characters inserted at the caret.
            // Marking the event handled drops the keystroke when that candidate would not match
            // ValidFloatRegex.
            string newText = tb.Text.Insert(tb.SelectionStart, e.Text);

            e.Handled = !ValidFloatRegex.IsMatch(newText);

            if (!e.Handled)
            {
                SettingsChanged = true;
            }
        }

        //
        // Drop all invalid entries when the text box loses focus and re-enter 0 if the entry is invalid.
        //
        private void FloatingPointTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            TextBox tb = (TextBox)sender;
            if (string.IsNullOrWhiteSpace(tb.Text))
            {
                // An emptied field is written back as "0.0" so it does not reach the comma list
                // built in OnButtonApplyClick as an empty entry.
                tb.Text = "0.0";
            }
            else
            {
                float text;
                if (float.TryParse(tb.Text, out text))
                {
                    // Normalizes a parsed entry to at least one and at most seven decimals, so "3"
                    // becomes "3.0" and "-0.50" becomes "-0.5".
                    tb.Text = text.ToString("0.0######");
                }
            }
        }

        private void FloatingPointTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // if enter button is pressed, move focus to next text box.
            if (e.Key == Key.Return)
            {
                TextBox tb = sender as TextBox;
                // if text box is empty when "enter" has been pressed, put a value of 0 on that text box
                if (string.IsNullOrWhiteSpace(tb.Text))
                {
                    tb.Text = "0.0";
                }
                // Moving focus on Enter fires LostFocus, which normalizes the value just entered.
                TraversalRequest tr = new TraversalRequest(FocusNavigationDirection.Next);
                tb.MoveFocus(tr);
            }
        }

        /// <summary>
        /// Any settings edit made by deleting text is recorded here, because those keys never reach
        /// FloatingPointTextBox_PreviewTextInput.
        /// </summary>
        private void FloatingPointTextBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            //Have to handle keydown for backspace and delete because these keys clear the TextBox but do not register as PreviewTextInput event

            // if backspace button is pressed, enable appy button.
            if (e.Key == Key.Back)
            {
                SettingsChanged = true;
            }
            // if delete button is pressed, enable appy button.
            else if (e.Key == Key.Delete)
            {
                SettingsChanged = true;
            }
        }

        private void PopulateCurrentSettings(CCMSettings currentSettings)
        {
            // A failed parse leaves the field at its current value in currentSettings.
            if (Enum.TryParse(SelectedApplication.Content.ToString(), out CCMApplication application))
            {
                currentSettings.Application = application;
            }

            if (Enum.TryParse(SelectedSensor.Content.ToString().Replace(" (Current Sensor)", ""), out CCMSensor sensor))
            {
                currentSettings.Sensor = sensor;
            }

            // Temperatures are shown with spaces in place of underscores, so the enum name is
            // restored before parsing.
            if (Enum.TryParse(SelectedTemperature.Content.ToString().Replace(" ", "_"), out CCMColorTemperature temp))
            {
                currentSettings.ColorTemperature = temp;
            }

            currentSettings.ColorSpace = ColorEnabledSelected ? CCMColorSpace.COLOR : CCMColorSpace.GRAYSCALE;
            currentSettings.Type = TypeLinearSelected ? CCMType.LINEAR : CCMType.ADVANCED;
        }

        /// <summary>
        /// Lists a sensor only if at least one of the 14 temperatures, with either matrix type,
        /// converts the probe image under the application in currentSettings. Selection priority is
        /// the sensor in currentSettings, then the camera's own sensor, then SENSOR_DEFAULT. A
        /// later item in the loop can only replace a pick of lower priority.
        /// </summary>
        private void PopulateSensorDropDown(CCMSettings currentSettings)
        {
            //
            // Reset dropdown components and re-enable dropdown
            //
            cb_sensor.IsEnabled = true;
            cbSensorItems.Clear();

            CCMSettings compSetting = new CCMSettings();
            compSetting.Application = currentSettings.Application;
            compSetting.Sensor = currentSettings.Sensor;
            compSetting.ColorTemperature = currentSettings.ColorTemperature;
            compSetting.Type = currentSettings.Type;

            bool settingsSensorSelected = false;
            bool cameraSensorSelected = false;

            //
            // Loop through all possible color correction combinations to see which are supported in the current configuration
            // If not supported, the exception is caught and not populated in the sensor dropdown
            //
            for (int s = 0; s < 28; s++)
            {
                bool sensorSupported = false;
                CCMSensor sensor = (CCMSensor)s;
                compSetting.Sensor = sensor;
                for (int t = 0; t < 14; t++)
                {
                    CCMColorTemperature temp = (CCMColorTemperature)t;
                    compSetting.ColorTemperature = temp;
                    for (int i = 0; i < 2; i++)
                    {
                        CCMType type = (CCMType)i;
                        compSetting.Type = type;
                        try
                        {
                            ManagedImage image = new ManagedImage(1, 1, 0, 0, PixelFormatEnums.BGR8, null);
                            ManagedImageUtilityCCM.CreateColorCorrected(image, compSetting);
                            sensorSupported = true;
                            // The first working combination is enough to list the sensor, so both
                            // inner loops stop here.
                            break;
                        }
                        catch (Exception)
                        {
                            //
                            // Do not add the value to the dropdown
                            //
                        }
                    }
                    if (sensorSupported)
                    {
                        break;
                    }
                }
                if (!sensorSupported)
                {
                    continue;
                }
                //
                // Ensure first sensor is selected
                //
                bool isCameraSensor = false;
                // The camera's sensor is recognized by a substring match of the enum name in its
                // description. Its item gets a " (Current Sensor)" suffix, which must be stripped
                // before the name is parsed back.
                if (!isCameraSensor && !string.IsNullOrEmpty(_currentCamSensor) && _currentCamSensor.Contains(sensor.ToString()))
                {
                    cbSensorItems.Add(new ComboBoxItem { Content = sensor.ToString() + " (Current Sensor)" });
                    isCameraSensor = true;
                }
                else
                {
                    cbSensorItems.Add(new ComboBoxItem { Content = sensor.ToString() });
                }
                // select first by default
                if (currentSettings.Sensor == sensor)
                {
                    SelectedSensor = cbSensorItems.Last();
                    settingsSensorSelected = true;
                }
                else if (isCameraSensor && !settingsSensorSelected)
                {
                    SelectedSensor = cbSensorItems.Last();
                    cameraSensorSelected = true;
                }
                else if (sensor == CCMSensor.SENSOR_DEFAULT && !settingsSensorSelected && !cameraSensorSelected)
                {
                    SelectedSensor = cbSensorItems.Last();
                }
            }
            //
            // Get last index after populating
            //
            if (cbSensorItems.Count == 0)
            {
                // No sensor passed a probe, so the sensor box is disabled.
                cb_sensor.IsEnabled = false;
            }
            // Falls back to the first listed sensor when no priority rule picked one.
            if (SelectedSensor == null)
            {
                SelectedSensor = cbSensorItems.First();
            }
        }

        /// <summary>
        /// Lists each temperature that converts with either matrix type for the sensor and
        /// application in currentSettings. The selection is the temperature in currentSettings if
        /// it is listed. Otherwise ClearView is chosen while no exact match has been seen, and
        /// failing that the first item.
        /// </summary>
        private void PopulateTemperatureDropDown(CCMSettings currentSettings)
        {
            //
            // Reset dropdown components and re-enable dropdown
            //
            cb_temp.IsEnabled = true;
            cbTemperatureItems.Clear();

            CCMSettings compSetting = new CCMSettings();
            compSetting.Sensor = currentSettings.Sensor;
            compSetting.Application = currentSettings.Application;
            compSetting.ColorTemperature = currentSettings.ColorTemperature;
            compSetting.Type = currentSettings.Type;

            bool selectionPending = true;

            //
            // Loop through all possible color correction combinations to see which are supported in the current configuration
            // If not supported, the exception is caught and not populated in the temp dropdown
            //
            for (int t = 0; t < 14; t++)
            {
                bool temperatureSupported = false;
                CCMColorTemperature temp = (CCMColorTemperature)t;
                compSetting.ColorTemperature = temp;
                for (int i = 0; i < 2; i++)
                {
                    CCMType type = (CCMType)i;
                    compSetting.Type = type;
                    try   // Just throw out a dummy image to validate the settings are correct
                    {
                        ManagedImage image = new ManagedImage(1, 1, 0, 0, PixelFormatEnums.BGR8, null);
                        ManagedImageUtilityCCM.CreateColorCorrected(image, compSetting);
                        temperatureSupported = true;
                    }
                    catch (Exception)
                    {

                    }
                }
                if (!temperatureSupported)
                {
                    continue;
                }
                // Underscores in enum names are shown as spaces. PopulateCurrentSettings turns
                // them back before parsing.
                cbTemperatureItems.Add(new ComboBoxItem { Content = temp.ToString().Replace("_", " ") });
                //
                // Ensure first color temperature is selected
                //
                if (selectionPending)
                {
                    if (currentSettings.ColorTemperature == temp)
                    {
                        SelectedTemperature = cbTemperatureItems.Last();
                        selectionPending = false;
                    }
                    else if (temp == CCMColorTemperature.ClearView)
                    {
                        SelectedTemperature = cbTemperatureItems.Last();
                    }
                }
            }
            //
            // Get last index after populating
            //
            if (cbTemperatureItems.Count == 0)
            {
                cb_temp.IsEnabled = false;
            }
            if (SelectedTemperature == null)
            {
                SelectedTemperature = cbTemperatureItems.First();
            }
        }

        /// <summary>
        /// Probes both matrix types for the current sensor, temperature and application. A type
        /// that fails has its radio button disabled and the other one selected. Among working types
        /// the one in currentSettings wins, with LINEAR as the fallback.
        /// </summary>
        private void PopulateTypeSelection(CCMSettings currentSettings)
        {
            buttonTypeLinear.IsEnabled = true;
            buttonTypeAdvanced.IsEnabled = true;

            CCMSettings compSetting = new CCMSettings();
            compSetting.Sensor = currentSettings.Sensor;
            compSetting.Application = currentSettings.Application;
            compSetting.ColorTemperature = currentSettings.ColorTemperature;
            compSetting.Type = currentSettings.Type;

            bool selectionPending = true;

            //
            // Loop through all possible color correction combinations to see which are supported in the current configuration
            // If not supported, the exception is caught and the type button is disabled
            //
            for (int i = 0; i < 2; i++)
            {
                CCMType type = (CCMType)i;
                compSetting.Type = type;
                try   // Just throw out a dummy image to validate the settings are correct
                {
                    ManagedImage image = new ManagedImage(1, 1, 0, 0, PixelFormatEnums.BGR8, null);
                    ManagedImageUtilityCCM.CreateColorCorrected(image, compSetting);
                }
                catch (Exception)
                {
                    if (type == CCMType.LINEAR)
                    {
                        buttonTypeLinear.IsEnabled = false;
                        TypeAdvancedSelected = true;
                    }
                    if (type == CCMType.ADVANCED)
                    {
                        buttonTypeAdvanced.IsEnabled = false;
                        TypeLinearSelected = true;
                    }
                    continue;
                }
                //
                // Ensure first type is selected, advanced is skiped as it should not be the default for auto
                //
                if (selectionPending)
                {
                    if (currentSettings.Type == type)
                    {
                        if (type == CCMType.LINEAR)
                        {
                            TypeLinearSelected = true;
                        }
                        if (type == CCMType.ADVANCED)
                        {
                            TypeAdvancedSelected = true;
                        }
                        selectionPending = false;
                    }
                    else if (type == CCMType.LINEAR)
                    {
                        TypeLinearSelected = true;
                    }
                }
            }
        }

        private void ComboBoxDropDownClosed(object sender, EventArgs e)
        {
            SettingsChanged = true;
            // ResetAvailable depends on the Matrix Profile choice, so it is re-read after that
            // dropdown closes.
            NotifyPropertyChanged("ResetAvailable");
        }

        /// <summary>
        /// Order matters because the sensor list depends on the application, temperatures depend on
        /// the sensor, and types depend on the temperature. Settings are re-read from the UI
        /// between steps so each probe uses the selection the previous step just made.
        /// </summary>
        private void ApplicationDropDownClosed(object sender, EventArgs e)
        {
            CCMSettings compSetting = new CCMSettings();
            PopulateCurrentSettings(compSetting);
            PopulateSensorDropDown(compSetting);

            PopulateCurrentSettings(compSetting);
            PopulateTemperatureDropDown(compSetting);

            PopulateCurrentSettings(compSetting);
            PopulateTypeSelection(compSetting);

            if (!CompareSettings(_lastSetting, compSetting))
            {
                SettingsChanged = true;
            }
        }

        /// <summary>
        /// Runs the same cascade as for the application but starts below the sensor, so the sensor
        /// list itself is kept.
        /// </summary>
        private void SensorDropDownClosed(object sender, EventArgs e)
        {
            CCMSettings compSetting = new CCMSettings();
            PopulateCurrentSettings(compSetting);
            PopulateTemperatureDropDown(compSetting);

            PopulateCurrentSettings(compSetting);
            PopulateTypeSelection(compSetting);

            if (!CompareSettings(_lastSetting, compSetting))
            {
                SettingsChanged = true;
            }
        }

        /// <summary>
        /// Only the matrix types depend on the temperature, so only they are probed again.
        /// </summary>
        private void TemperatureDropDownClosed(object sender, EventArgs e)
        {
            CCMSettings compSetting = new CCMSettings();
            PopulateCurrentSettings(compSetting);
            PopulateTypeSelection(compSetting);

            if (!CompareSettings(_lastSetting, compSetting))
            {
                SettingsChanged = true;
            }
        }

        /// <summary>
        /// Only application, sensor, temperature and type are compared. A difference in ColorSpace
        /// or CustomCCMCode still counts as equal.
        /// </summary>
        private bool CompareSettings(CCMSettings oldSettings, CCMSettings newSettings)
        {
            if (oldSettings.Application != newSettings.Application)
            {
                return false;
            }
            else if (oldSettings.Sensor != newSettings.Sensor)
            {
                return false;
            }
            else if (oldSettings.ColorTemperature != newSettings.ColorTemperature)
            {
                return false;
            }
            else if (oldSettings.Type != newSettings.Type)
            {
                return false;
            }

            return true;
        }
    }
}
