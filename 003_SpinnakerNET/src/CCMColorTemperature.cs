namespace SpinnakerNET
{
    /// <summary>
    /// The light the colour correction is tuned for; shown with spaces for the underscores.
    /// </summary>
    public enum CCMColorTemperature
    {
        HALOGEN_3200K = 0,
        FLUORESCENT_4000K,
        LED_4649K,
        DAYLIGHT_5000K,
        DAYLIGHT_5500K,
        DAYLIGHT_6500K,
        LED_2700K,
        LED_3000K,
        LED_4000K,
        LED_5000K,
        LED_5700K,
        LED_6500K,
        CLOUDY_7500K,
        ClearView
    }
}
