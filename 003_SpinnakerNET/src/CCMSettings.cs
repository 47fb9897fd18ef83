/*
 * Holds public option fields, each preset by the constructor to a fixed default, which callers may
 * overwrite before passing the settings on.
 */
namespace SpinnakerNET
{
    public class CCMSettings
    {
        public CCMApplication Application;
        public CCMType Type;
        public CCMSensor Sensor;
        public CCMColorTemperature ColorTemperature;
        public CCMColorSpace ColorSpace;
        public string CustomCCMCode;

        public CCMSettings()
        {
            Application = CCMApplication.MICROSCOPY;
            Type = CCMType.LINEAR;
            Sensor = CCMSensor.IMX250;
            ColorTemperature = CCMColorTemperature.LED_4649K;
            ColorSpace = CCMColorSpace.SRGB;
            // Empty rather than null, so string members can be used without a null check.
            CustomCCMCode = "";
        }
    }
}
