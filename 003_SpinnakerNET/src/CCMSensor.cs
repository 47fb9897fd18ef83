namespace SpinnakerNET
{
    /// <summary>
    /// The sensors colour correction knows; a camera's sensor is found by its name inside the
    /// camera's sensor description.
    /// </summary>
    public enum CCMSensor
    {
        IMX250 = 0,
        IMX252,
        IMX253,
        IMX255,
        IMX264,
        IMX265,
        IMX267,
        IMX273,
        IMX287,
        IMX304,
        IMX392,
        IMX420,
        IMX421,
        IMX422,
        IMX428,
        IMX429,
        IMX430,
        IMX540,
        IMX541,
        IMX542,
        IMX545,
        IMX546,
        IMX547,
        IMX548,
        IMX174,
        IMX183,
        IMX226,
        SENSOR_DEFAULT
    }
}
