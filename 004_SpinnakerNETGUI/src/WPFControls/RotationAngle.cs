using System.Xml.Serialization;

namespace SpinnakerNET.GUI.WPFControls
{
    /// <summary>
    /// Different rotation angle support. The integer value represents the states of the internal rotatez.
    /// </summary>
    public enum RotationAngle
    {
        /// <summary>
        /// XmlEnum makes the serialized form the degree text, while the numeric values stay 0 to 3.
        /// For example, _270 has value 3 but is written as "270".
        /// </summary>
        [XmlEnum(Name = "0")]
        _0,
        [XmlEnum(Name = "90")]
        _90,
        [XmlEnum(Name = "180")]
        _180,
        [XmlEnum(Name = "270")]
        _270
    };
}
