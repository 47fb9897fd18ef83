/*
 * A dialog that edits one telemetry flag, kept as the Disabled element of privacy.xml in a
 * Spinnaker folder under common application data. Reading treats a missing file, an unreadable
 * file, a missing element or an unparsable value as disabled. The checkbox shows the inverse of
 * the stored flag. Saving rewrites the whole file and creates the folder if needed. Save errors
 * are shown in a message box and leave the window open.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.IO;
using System.Xml.Linq;

namespace SpinView
{
    public partial class PrivacyConfigWindow : Window
    {
        private static readonly string PrivacyConfigPath = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
            "Spinnaker",
            "privacy.xml");

        public PrivacyConfigWindow()
        {
            InitializeComponent();
            LoadCurrentSettings();
        }

        private void LoadCurrentSettings()
        {
            try
            {
                bool telemetryDisabled = ReadTelemetryDisabledSetting();
                // The file stores Disabled, so the checkbox is its negation: a stored "false"
                // shows as checked.
                EnableDataCollectionCheckBox.IsChecked = !telemetryDisabled;
            }
            catch (Exception)
            {
                // If we can't read the current setting, default to unchecked (telemetry disabled)
                EnableDataCollectionCheckBox.IsChecked = false;
            }
        }

        /// <summary>
        /// This is static and internal so other code can check the setting without opening the
        /// window.
        /// </summary>
        internal static bool ReadTelemetryDisabledSetting()
        {
            try
            {
                if (!File.Exists(PrivacyConfigPath))
                {
                    return true;
                }

                XDocument doc = XDocument.Load(PrivacyConfigPath);
                XElement disabledElement = doc.Root?.Element("Disabled");
                
                // bool.TryParse accepts "true" or "false" in any case; a value such as "yes" fails
                // and falls through to disabled.
                if (disabledElement != null && bool.TryParse(disabledElement.Value, out bool disabled))
                {
                    return disabled;
                }

                return true; // Default to disabled if we can't parse the value
            }
            catch
            {
                return true; // Default to disabled if we can't read the file
            }
        }

        private void SaveTelemetrySettings(bool enabled)
        {
            try
            {
                // Ensure directory exists
                string directory = Path.GetDirectoryName(PrivacyConfigPath);
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }

                // Create or update the privacy.xml file
                XDocument doc = new XDocument(
                    new XElement("PrivacyConfig",
                        new XElement("Disabled", (!enabled).ToString().ToLower())
                    )
                );

                // A fresh document replaces the file, so any other elements it held are dropped;
                // enabled true writes Disabled as "false".
                doc.Save(PrivacyConfigPath);
            }
            catch (Exception)
            {
                // The caller reports the error and keeps the window open.
                throw;
            }
        }

        private void SaveButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // An indeterminate checkbox (null) is saved as disabled.
                bool enableDataCollection = EnableDataCollectionCheckBox.IsChecked ?? false;
                SaveTelemetrySettings(enableDataCollection);
                
                // The new setting is only read at startup, hence the note.
                MessageBox.Show("Privacy settings have been saved successfully.\n\nNote: Changes will take effect the next time SpinView is started.", 
                    "Settings Saved", MessageBoxButton.OK, MessageBoxImage.Information);
                
                DialogResult = true;
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error saving privacy settings: {ex.Message}", "Error", 
                    MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // Cancel and the close command both return false, so the caller sees no change.
            DialogResult = false;
            this.Close();
        }

        private void CloseCommandBinding_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            DialogResult = false;
            this.Close();
        }
    }
}
