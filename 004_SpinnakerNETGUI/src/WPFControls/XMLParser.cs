using System;
using System.Xml.Linq;

namespace SpinnakerNET.GUI
{
    /// <summary>
    /// Reads the GUI layout XML.
    /// </summary>
    internal partial class XMLParser
    {
        /// <summary>Raised when the GUI has been built from the layout.</summary>
        public delegate void GUICreationCompleted();

        /// <summary>
        /// The root's Debug_Flag attribute: true shows features that are not implemented. False
        /// when absent or not a boolean.
        /// </summary>
        public static bool CheckDebugFlag(XElement root)
        {
            bool debug;
            return root != null && bool.TryParse((string)root.Attribute("Debug_Flag"), out debug) && debug;
        }

        /// <summary>The root's DecimalPlaces attribute; 2 when absent or not a number.</summary>
        public static int CheckDecimalPlaces(XElement root)
        {
            int places;
            return root != null && int.TryParse((string)root.Attribute("DecimalPlaces"), out places) ? places : 2;
        }
    }
}
