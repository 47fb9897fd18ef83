using System.Configuration;

namespace SpinView.Properties
{
    /// <summary>
    /// The user's settings of the program, kept by the settings store between runs.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>How many times SpinView started since the last feedback survey.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int numOpenedSinceLastSurvey
        {
            get { return (int)this["numOpenedSinceLastSurvey"]; }
            set { this["numOpenedSinceLastSurvey"] = value; }
        }

        /// <summary>True when the user asked not to see the survey again.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool noFutureSurveyPopup
        {
            get { return (bool)this["noFutureSurveyPopup"]; }
            set { this["noFutureSurveyPopup"] = value; }
        }
    }
}
