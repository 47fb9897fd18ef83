/*
 * Bridges camera nodes and GUI controls: it picks a control kind for a node name and converts node
 * values to and from display strings.
 */
using System;
using SpinnakerNET.GenApi;

namespace SpinnakerNET.GUI.WPFControls
{
    /// <summary>
    /// Starts at zero and counts up, so undefined is seventeen.
    /// </summary>
    internal enum ControlType
    {
        tab = 0,
        table,
        stackpanel,
        slider,
        checkbox,
        editbox,
        combobox,
        label,
        lut,
        button,
        radiobutton,
        customimage,
        selector,
        rangeslider,
        logslider,
        console,
        fileaccess,
        undefined
    };

    /// <summary>
    /// Mapper interface is used to bridge NODE and Controls
    /// </summary>
    internal interface IMapper
    {
        void Disconnect();
        
        ControlType DetermineControlTypeFromNodeName(string nodename);
        bool IsFormatConversionRequired(string nodeName);
        /// <summary>
        /// The defaults give an empty representation, the first enum index and two decimal places.
        /// </summary>
        string FormatNodeValueToString(string nodeName, Type nodeType, INodeMap nodeMap, string representation = "", int enumIndex = 0, int decimalPlaces = 2);
        string FormatNodeValueToString(string nodeName, string representation = "", int decimalPlaces = 2);
        string ConvertStringToNodeFormat(string nodeName, string input);
    }
}
