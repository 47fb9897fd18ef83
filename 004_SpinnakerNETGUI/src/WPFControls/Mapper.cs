/*
 * Picks which WPF control should display each GenICam node, and converts node values to and from
 * display strings. The constructor reads two rule sets from XML into lookup tables that later
 * calls share. One table maps a lowercased node name to an explicit representation. A
 * MultikeyDictionary maps a lowercased (node type, representation) pair to a ControlType.
 * DetermineControlTypeFromNodeName takes the node's type and representation, using the explicit
 * one when it exists, and looks up the pair, falling back to fixed per-type defaults. The
 * formatting and conversion methods use the explicit representation to render and parse values
 * such as IPv4 or MAC addresses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Net;
using System.Net.Sockets;

using SpinnakerNET.GenApi;

namespace SpinnakerNET.GUI.WPFControls
{
    /// <summary>
    /// Holds the parsed rule tables and the node map for the lifetime of one connection. The
    /// constructor fills the tables once, and Disconnect drops every reference.
    /// </summary>
    internal sealed class Mapper : IMapper
    {
        /// <summary>
        /// XMLDocument Node Named RuleSet
        /// </summary>
        XElement _xmlRoot;

        /// <summary>
        /// The INodeMap instance
        /// </summary>
        INodeMap _nodeMap;

        /// <summary>
        /// dictionary of nodename-representation pairs extracted 
        /// from the XML Document;
        /// </summary>
        Dictionary<string, string> _representationTypeTable = null;

        /// <summary>
        /// Dictionary of  control type[string(int/float...)] - detemination 
        /// rule[string(editbox or slider...)]
        /// </summary>
        Dictionary<string, ControlType> _controlTypeNodeRuleTable = null;

        /// <summary>
        /// two dimensional dictionary for 'type-representation' based lookup
        /// </summary>
        MultikeyDictionary<string, string, ControlType> _controlTypeManifestTable;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="mapSection">An xml document with "Maps" as the root node.  From this 
        /// we extract "RepresentationMap" and "ControlTypeMap</param>
        /// <param name="map">a GenICam node map</param>
        public Mapper(XElement mapSection, INodeMap map)
        {
            // The tables are created before the null check, so an instance built with null
            // arguments still answers lookups. IsFormatConversionRequired returns false, and
            // DetermineControlTypeFromNodeName returns undefined, because calling GetNode on the
            // null map throws and that exception is caught.
            _controlTypeNodeRuleTable = new Dictionary<string, ControlType>();
            _representationTypeTable = new Dictionary<string, string>();
            _controlTypeManifestTable = new MultikeyDictionary<string, string, ControlType>();
            // With either argument null, no parsing happens and _xmlRoot and _nodeMap stay null.
            if (mapSection == null || map == null)
            {
                return;
            }
            _xmlRoot = mapSection;
            _nodeMap = map;

            // Both parsers throw on a malformed rule, and the exception leaves the constructor, so
            // no instance exists with half-read tables.
            ParseRepresentationTypeMap();
            ParseControlTypeMap();
        }

        /// <summary>
        /// Disconnect the nodemap and have this instance cleanup all resources
        /// </summary>
        public void Disconnect()
        {
            // Every table and the node map become null here, so lookup and formatting methods must
            // not be called on this instance afterwards.
            _xmlRoot = null;
            _nodeMap = null;
            _controlTypeNodeRuleTable = null;
            _representationTypeTable = null;
            _controlTypeManifestTable = null;
        }

        /// <summary>
        /// The representation map lets node representation to be explicitly set (or changed) 
        /// This can help the GUI present the data in a more user friendly way
        /// </summary>
        internal void ParseRepresentationTypeMap()
        {
            // Requires _xmlRoot to contain a "Maps" child holding a "RepresentationTypeMap"
            // element. Only a missing "Rules" element is tolerated, and it leaves the
            // representation table empty.
            XElement root = _xmlRoot.Element("Maps");
            XElement representationMap = root.Element("RepresentationTypeMap");
            XElement representationTableRule = representationMap.Element("Rules");

            if (representationTableRule == null)
            {
                return;
            }
            var ruleList = representationTableRule.Elements("Rule");
            // The count is taken once, and each rule is then reached by position through
            // ElementAt.
            int count = ruleList.Count();
            for (int i = 0; i < count; i++)
            {
                string nodename = string.Empty;
                string representation = string.Empty;
                try
                {
                    // A missing attribute makes Attribute return null, so reading Value throws.
                    // The failure is reported as an InvalidOperationException that names the
                    // attribute.
                    nodename = ruleList.ElementAt(i).Attribute("NodeName").Value;
                }
                catch (Exception)
                {
                    throw new InvalidOperationException("Problem parsing NodeName attribute within RepresentationTypeMap");
                }
                try
                {
                    representation = ruleList.ElementAt(i).Attribute("Representation").Value;
                }
                catch (Exception)
                {
                    throw new InvalidOperationException("Problem parsing Representation attribute within RepresentationTypeMap");
                }

                try
                {
                    // A rule whose NodeName or Representation is empty is skipped without error.
                    // The key is lowercased so that lookups ignore case. The value keeps its XML
                    // spelling, because the formatting methods compare it case-sensitively against
                    // "IPV4Address", "MACAddress" and "Binary".
                    if (representation != string.Empty && nodename != string.Empty)
                    {
                        _representationTypeTable.Add(nodename.ToLower(), representation);
                    }
                }
                catch (Exception e)
                {
                    // A duplicate node name lands here. "Gain" and "gain" both become the key
                    // "gain", so the second Add throws ArgumentException, which is rethrown with
                    // its message.
                    throw new InvalidOperationException(string.Format("Problem parsing RepresentationTypeMap section. {0}", e.Message));
                }
            }
        }

        /// <summary>
        /// the control type map lets a control type be set based on nodetype (float/integer etc) and 
        /// node representation - linear/logarithmic/hexinteger and so on
        /// </summary>
        internal void ParseControlTypeMap()
        {
            // Expects the same layout as the representation map, under a "ControlTypeMap" element
            // inside "Maps". A missing "Rules" element leaves the control-type table empty.
            XElement root = _xmlRoot.Element("Maps");
            XElement controlMap = root.Element("ControlTypeMap");
            XElement controlMappingRule = controlMap.Element("Rules");

            if (controlMappingRule == null)
            {
                return;
            }
            var controlList = controlMappingRule.Elements("Rule");
            int count = controlList.Count();
            for (int i = 0; i < count; i++)
            {
                string nodetype = string.Empty;
                string representation = string.Empty;
                string controltype = string.Empty;
                ControlType controlTypeEnum = ControlType.undefined;
                // NodeType and Representation are each optional. A missing one stays an empty
                // string and becomes part of the key. For example, NodeType="Bool" with no
                // Representation is stored under ("bool",""). A Bool node matches that key,
                // because GetRepresentationStringFromNode returns "" for any node that is not a
                // Float or an Integer.
                try
                {
                    nodetype = controlList.ElementAt(i).Attribute("NodeType").Value;
                }
                catch (Exception)
                {
                }
                try
                {
                    representation = controlList.ElementAt(i).Attribute("Representation").Value;
                }
                catch (Exception)
                {
                }
                // A rule must name at least one of the two key parts. Otherwise it would only
                // match lookups whose key parts are both empty.
                if (nodetype == string.Empty && representation == string.Empty)
                {
                    throw new ArgumentException(string.Format("Missing ControlType and Representation at {0}", controlList.ElementAt(i).ToString()));
                }
                try
                {
                    // ControlType is mandatory. Its absence is reported with the zero-based rule
                    // index.
                    controltype = controlList.ElementAt(i).Attribute("ControlType").Value;
                }
                catch (Exception)
                {
                    throw new ArgumentException(string.Format("Missing ControlType attribute in rule # {0}", i));
                }

                try
                {
                    // Enum.Parse is case-sensitive in this overload, and the text is lowercased
                    // first, so it must match a lowercase ControlType member. For example,
                    // "EditBox" becomes "editbox" and parses to ControlType.editbox. Text naming
                    // no member throws, and the error is reported with the rule index.
                    controlTypeEnum = (ControlType)Enum.Parse(typeof(ControlType), controltype.ToLower());
                }
                catch (Exception)
                {
                    throw new ArgumentException(string.Format("Unknown control type in rule # {0}", i));
                }


                try
                {
                    // Both key parts are lowercased, matching how GetControlType builds its lookup
                    // key. When two rules share a pair, the first one wins and later ones are
                    // ignored without error, unlike duplicates in the representation map, which
                    // throw.
                    if (!_controlTypeManifestTable.ContainsKey(new KeyValuePair<string, string>(nodetype.ToLower(), representation.ToLower())))
                    {
                        _controlTypeManifestTable.Add(nodetype.ToLower(), representation.ToLower(), controlTypeEnum);
                    }
                }
                catch (Exception e)
                {
                    throw new InvalidOperationException(string.Format("Problem parsing RepresentationRule section. {0}", e.Message));
                }
            }
        }
        /// <summary>
        /// Driven from the control type table
        /// </summary>
        /// <param name="node">An object implementing IValue that represents a GenICam Node</param>
        /// <returns>A string which represents the node class in native GenICam form;
        /// this string is used to help determine the control type for the given node
        /// </returns>
        internal string GetNodeTypeStringFromGenICamNode(IValue node)
        {
            // The comparisons are on exact runtime types, so FloatReg, IntReg, StringNode or any
            // other class returns null. GetControlType lowercases the result, so "Enum" matches a
            // rule whose NodeType is "enum" in any letter case.
            if (node.GetType() == typeof(SpinnakerNET.GenApi.StringReg))
            {
                return "StringReg";
            }
            if (node.GetType() == typeof(SpinnakerNET.GenApi.Enumeration))
            {
                return "Enum";
            }
            if (node.GetType() == typeof(SpinnakerNET.GenApi.Float))
            {
                return "Float";
            }
            if (node.GetType() == typeof(SpinnakerNET.GenApi.Integer))
            {
                return "Integer";
            }
            if (node.GetType() == typeof(SpinnakerNET.GenApi.BoolNode))
            {
                return "Bool";
            }
            if (node.GetType() == typeof(SpinnakerNET.GenApi.Command))
            {
                return "Command";
            }
            return null;
        }
        /// <summary>
        /// Returns a string matching the native GenICam representation value of a given node
        /// Driven from the control type table
        /// </summary>
        /// <param name="nodename">the name of a  node within the node map</param>
        /// <returns>the GenICam native representation of the node; for instance linear, logarithmic, hex, or exponential</returns>
        internal string GetRepresentationStringFromNode(string nodename)
        {
            string representation = string.Empty;
            // Only Float and Integer nodes carry a representation here; every other node type
            // yields an empty string. The name must resolve to a node, which
            // DetermineControlTypeFromNodeName checks before calling.
            IValue node = _nodeMap.GetNode<IValue>(nodename);
            if (node.GetType() == typeof(SpinnakerNET.GenApi.Float))
            {
                try
                {
                    // The node is fetched again as IFloat to reach its Representation. The enum
                    // name is lowercased, so Logarithmic becomes "logarithmic", and any failure
                    // leaves the empty string.
                    IFloat val = node.NodeMap.GetNode<IFloat>(node.Name);
                    representation = val.Representation.ToString().ToLower();
                }
                catch (Exception)
                {
                }
            }
            else if (node.GetType() == typeof(SpinnakerNET.GenApi.Integer))
            {
                try
                {
                    // Same as the Float branch, reading the representation through IInteger.
                    IInteger val = node.NodeMap.GetNode<IInteger>(node.Name);
                    representation = val.Representation.ToString().ToLower();
                }
                catch (Exception)
                {
                }
            }
            return representation;
        }

        /// <summary>
        /// Given a Node Name - determine if the representation has been 
        /// explicitly specified in the XML document
        /// </summary>
        /// <param name="nodename">the nodename that might appear in the control type map</param>
        /// <returns>a string enumerated in the representation mapping (linear, logarithmic...)
        /// </returns>
        internal string FindExplicitlyDefinedRepresentationByNodeName(string nodename)
        {
            string representation = string.Empty;
            // TryGetValue sets the out value to null when the name is absent, so an unlisted node
            // returns null rather than an empty string.
            _representationTypeTable.TryGetValue(nodename.ToLower(), out representation);
            return representation;
        }
        /// <summary>
        /// Gets the control type from multi-dimension dictionary lookup 
        /// </summary>
        /// <param name="nodeType">a valid node type (integer/ float/bool...)</param>
        /// <param name="representationType">a valid representaion type (logarithmic/linear....)</param>
        /// <returns>a correct ControlType object</returns>
        internal ControlType GetControlType(string nodeType, string representationType)
        {
            // A null node type comes from a node class GetNodeTypeStringFromGenICamNode does not
            // list. It yields undefined so the caller can apply its per-type fallback.
            if (nodeType == null)
            {
                return ControlType.undefined;
            }
            ControlType ctype = ControlType.undefined;
            // Both parts are lowercased to match the keys built by ParseControlTypeMap, so
            // representationType must not be null. For example, a Float node with an explicit
            // "Logarithmic" entry is looked up as ("float","logarithmic").
            if (_controlTypeManifestTable.TryGetValue(new KeyValuePair<string, string>(nodeType.ToLower(), representationType.ToLower()), out ctype))
            {
                return ctype;
            }
            return ControlType.undefined;
        }

        /// <summary>
        /// API to provide node name, receive back the correct control type
        /// </summary>
        /// <param name="nodename">node name (from node.cs....)</param>
        /// <returns>a correct ControlType object</returns>
        public ControlType DetermineControlTypeFromNodeName(string nodename)
        {
            string representationType = string.Empty;
            string nodeType = string.Empty;
            ControlType controltype = ControlType.undefined;
            IValue node = null;
            // A name that throws in GetNode or resolves to null yields undefined instead of an
            // exception.
            try
            {
                node = _nodeMap.GetNode<IValue>(nodename);
            }
            catch (Exception)
            {
                return ControlType.undefined;
            }
            if (node == null)
            {
                return ControlType.undefined;
            }

            // The control type comes from the node's class together with its representation, in
            // that order.
            nodeType = GetNodeTypeStringFromGenICamNode(node);
            // An explicit entry from the RepresentationTypeMap overrides the representation the
            // device reports. The node is only asked when no entry exists, so representationType
            // is never null below.
            if (!_representationTypeTable.TryGetValue(nodename.ToLower(), out representationType))
            {
                representationType = GetRepresentationStringFromNode(nodename);
            }
            // A rule in the ControlTypeMap wins over every default that follows.
            controltype = GetControlType(nodeType, representationType);

            // With no matching rule, a default is chosen by exact node class. For example, a Float
            // reporting Logarithmic gets logslider, and one reporting Linear gets slider.
            if (controltype == ControlType.undefined)
            {
                if (node.GetType() == typeof(SpinnakerNET.GenApi.StringReg))
                {
                    controltype = ControlType.editbox;
                }
                else if (node.GetType() == typeof(SpinnakerNET.GenApi.Enumeration))
                {
                    controltype = ControlType.combobox;
                }
                else if (node.GetType() == typeof(SpinnakerNET.GenApi.Float))
                {
                    // A substring test, so any representation containing "logarithmic" in any case
                    // selects the log slider.
                    if (representationType.ToLower().Contains("logarithmic"))
                    {
                        controltype = ControlType.logslider;
                    }
                    else
                    {
                        controltype = ControlType.slider;
                    }
                }
                else if (node.GetType() == typeof(SpinnakerNET.GenApi.Integer))
                {
                    if (representationType.ToLower().Contains("logarithmic"))
                    {
                        controltype = ControlType.logslider;
                    }
                    else
                    {
                        controltype = ControlType.slider;
                    }
                }
                else if (node.GetType() == typeof(SpinnakerNET.GenApi.BoolNode))
                {
                    controltype = ControlType.checkbox;
                }
                else if (node.GetType() == typeof(SpinnakerNET.GenApi.Command))
                {
                    controltype = ControlType.button;
                }
                else
                {
                    // FloatReg, IntReg, StringNode and any other class land here, since the checks
                    // above compare exact types.
                    controltype = ControlType.editbox;
                }
            }
            return controltype;
        }

        /// <summary>
        /// API to determine if the node doesn't typically need 
        /// representation and formatting done via the GetValueAsString method
        /// </summary>
        /// <param name="nodeName">a valid nodename</param>
        /// <returns>true or false</returns>
        public bool IsFormatConversionRequired(string nodeName)
        {
            string ignoredOutputVariable = string.Empty;
            // Returns true exactly when the node is listed in the RepresentationTypeMap, whatever
            // representation it was given there.
            return (this._representationTypeTable.TryGetValue(nodeName.ToLower(), out ignoredOutputVariable));
        }

        /// <summary>
        /// Using the representation map and the nodetype determine  
        /// what the value (in string format) is.
        /// This method is required to be called whenever the node has an 
        /// explicit or non-standard representation masking its actual value.
        /// For example - an IP address stored as an int or a float
        /// </summary>
        /// <param name="nodeName">name of a possible node in the XML document</param>
        /// <param name="nodeType">current node type from the parent</param>
        /// <param name="nodeMap">the node map object</param>
        /// <param name="representation">representation type (linear, logarithmic, hex...)</param>
        /// <param name="enumIndex">index of enum iff type is enum</param>
        /// <param name="decimalPlaces">the number of decimal places to round the number to</param>
        /// <returns>a properly converted node value in string format</returns>
        public string FormatNodeValueToString(string nodeName,
                                                                                        Type nodeType,
                                                                                        INodeMap nodeMap,
                                                                                        string representation = "",
                                                                                        int enumIndex = 0,
                                                                                        int decimalPlaces = 2)
        {
            bool isRepresentationEnumerated = false;
            string representationType = string.Empty;
            string valueToString = string.Empty;
            // This overload reads values from the nodeMap argument and dispatches on the nodeType
            // argument, but explicit representations still come from this instance's table.
            isRepresentationEnumerated = this._representationTypeTable.TryGetValue(nodeName.ToLower(), out representationType);
            // typeof(string) is accepted as an alias for a string register.
            if (nodeType == typeof(SpinnakerNET.GenApi.StringReg) || nodeType == typeof(string))
            {
                try
                {
                    nodeType = typeof(SpinnakerNET.GenApi.StringReg);
                    IString val = nodeMap.GetNode<IString>(nodeName);
                    valueToString = val.Value;
                }
                catch (Exception)
                {
                }
            }
            else if (nodeType == typeof(SpinnakerNET.GenApi.StringNode))
            {
                try
                {
                    nodeType = typeof(SpinnakerNET.GenApi.StringNode);
                    IString val = nodeMap.GetNode<IString>(nodeName);
                    valueToString = val.Value;
                }
                catch (Exception)
                {
                }
            }
            else if (nodeType == typeof(SpinnakerNET.GenApi.Enumeration))
            {
                try
                {
                    nodeType = typeof(SpinnakerNET.GenApi.Enumeration);
                    IEnum val = nodeMap.GetNode<IEnum>(nodeName);
                    // Returns the symbolic name at position enumIndex, not the entry currently
                    // selected. An out-of-range index throws, which is caught and leaves an empty
                    // string.
                    valueToString = val.Symbolics[enumIndex];
                }
                catch (Exception)
                {
                }
            }
            else if (nodeType == typeof(SpinnakerNET.GenApi.Float) || nodeType == typeof(SpinnakerNET.GenApi.FloatReg))
            {
                try
                {
                    IFloat val = nodeMap.GetNode<IFloat>(nodeName);
                    // With an explicit representation, the float is cast to long, truncating
                    // toward zero, so 3.9 is treated as 3 before address or binary formatting.
                    if (isRepresentationEnumerated)
                    {
                        if (representationType == "IPV4Address")
                        {
                            valueToString = UtilityClass.LongToIPV4String((long)val.Value);
                        }
                        else if (representationType == "MACAddress")
                        {
                            valueToString = UtilityClass.LongToMacAddressString((long)val.Value);
                        }
                        else if (representationType == "Binary")
                        {
                            valueToString = UtilityClass.IntegerToBinaryString((long)val.Value);
                        }
                        else
                        {
                            // Any other explicit representation, such as "Linear", gets plain
                            // numeric formatting with the requested decimal places.
                            valueToString = NumericFormatter.FormatNumericToString(val.Value, decimalPlaces);
                        }
                    }
                    else
                    {
                        // Without an explicit entry, the device's own representation decides, and
                        // any name containing "hex" selects the "0x" form.
                        representationType = val.Representation.ToString();
                        if (representationType.ToLower().Contains("hex"))
                        {
                            valueToString = "0x" + val.Value.ToString("X");
                        }
                        else
                        {
                            valueToString = NumericFormatter.FormatNumericToString(val.Value, decimalPlaces);
                        }
                    }

                }
                catch (Exception)
                {
                }
            }
            else if (nodeType == typeof(SpinnakerNET.GenApi.Integer) || nodeType == typeof(SpinnakerNET.GenApi.IntReg))
            {
                try
                {
                    IInteger val = nodeMap.GetNode<IInteger>(nodeName);
                    if (isRepresentationEnumerated)
                    {
                        // The explicit representation is compared with exact case, so an XML value
                        // of "ipv4address" would fall through to the plain decimal output.
                        if (representationType == "IPV4Address")
                        {
                            valueToString = UtilityClass.LongToIPV4String(val.Value);
                        }
                        else if (representationType == "MACAddress")
                        {
                            valueToString = UtilityClass.LongToMacAddressString(val.Value);
                        }
                        else if (representationType == "Binary")
                        {
                            valueToString = UtilityClass.IntegerToBinaryString(val.Value);
                        }
                        else
                        {
                            valueToString = val.Value.ToString();
                        }
                    }
                    else
                    {
                        representationType = val.Representation.ToString();
                        if (representationType.ToLower().Contains("hex"))
                        {
                            // Hex output uses uppercase digits after "0x", so a value of 255
                            // becomes "0xFF".
                            valueToString = "0x" + val.Value.ToString("X");
                        }
                        else if (representationType.ToLower().Contains("ipv4address"))
                        {
                            valueToString = UtilityClass.LongToIPV4String(val.Value);
                        }
                        else if (representationType.ToLower().Contains("macaddress"))
                        {
                            valueToString = UtilityClass.LongToMacAddressString(val.Value);
                        }
                        else
                        {
                            valueToString = val.Value.ToString();
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            else if (nodeType == typeof(SpinnakerNET.GenApi.BoolNode))
            {
                try
                {
                    IBool val = nodeMap.GetNode<IBool>(nodeName);
                    // Gives "True" or "False" as produced by bool.ToString.
                    valueToString = val.Value.ToString();
                }
                catch (Exception)
                {
                }
            }
            else if (nodeType == typeof(SpinnakerNET.GenApi.Command))
            {
                try
                {
                    ICommand val = nodeMap.GetNode<ICommand>(nodeName);
                    // A command has no value, so its display name is shown.
                    valueToString = val.DisplayName;
                }
                catch (Exception)
                {
                }
            }
            else
            {
                // An unsupported node type throws, while any failure inside a supported branch is
                // swallowed and leaves an empty string as the result.
                throw new Exception("Unsupported node detected in FormatNodeValueToString()");
            }
            return valueToString;
        }
        /// <summary>
        ///  Using the representation map and the nodetype determine what the value (in string format) is.  
        /// This method is required to be called whenever the node has an explicit or
        /// non-standard representation masking its actual value.  For example - an  IP
        ///  address stored as an int or a float
        /// </summary>
        /// <param name="nodeName">name of a possible node in the XML document</param>
        /// <param name="representation">optional representation</param>
        /// <param name="decimalPlaces">the number of decimal places to round the number to</param>

        /// <returns></returns>
        public string FormatNodeValueToString(string nodeName,
                                                                                        string representation = "",
                                                                                        int decimalPlaces = 2)
        {
            bool isRepresentationEnumerated = false;
            string representationType = string.Empty;
            string valueToString = string.Empty;
            IValue node = null;
            try
            {
                // This overload resolves the node from this instance's map. A lookup failure
                // returns an empty string.
                node = _nodeMap.GetNode<IValue>(nodeName);
            }
            catch (Exception)
            {
                return string.Empty;
            }
            isRepresentationEnumerated = this._representationTypeTable.TryGetValue(nodeName.ToLower(), out representationType);
            // Dispatch is on the node's exact runtime class, the same way as in
            // DetermineControlTypeFromNodeName.
            if (node.GetType() == typeof(SpinnakerNET.GenApi.StringReg))
            {
                try
                {
                    IString val = node.NodeMap.GetNode<IString>(node.Name);
                    valueToString = val.Value;
                }
                catch (Exception)
                {
                }
            }
            else if (node.GetType() == typeof(SpinnakerNET.GenApi.StringNode))
            {
                try
                {
                    IString val = node.NodeMap.GetNode<IString>(node.Name);
                    valueToString = val.Value;
                }
                catch (Exception)
                {
                }
            }
            else if (node.GetType() == typeof(SpinnakerNET.GenApi.Enumeration))
            {
                try
                {
                    IEnum val = node.NodeMap.GetNode<IEnum>(node.Name);
                    // Returns the symbolic string of the entry currently selected, unlike the
                    // other overload, which indexes Symbolics.
                    valueToString = val.Value.String;
                }
                catch (Exception)
                {
                }
            }
            else if (node.GetType() == typeof(SpinnakerNET.GenApi.Float) || node.GetType() == typeof(SpinnakerNET.GenApi.FloatReg))
            {
                try
                {
                    IFloat val = node.NodeMap.GetNode<IFloat>(node.Name);
                    // Handles explicit representations the same way as the other overload,
                    // including truncating the float to long for address and binary forms.
                    if (isRepresentationEnumerated)
                    {
                        if (representationType == "IPV4Address")
                        {
                            valueToString = UtilityClass.LongToIPV4String((long)val.Value);
                        }
                        else if (representationType == "MACAddress")
                        {
                            valueToString = UtilityClass.LongToMacAddressString((long)val.Value);
                        }

                        else if (representationType == "Binary")
                        {
                            valueToString = UtilityClass.IntegerToBinaryString((long)val.Value);
                        }
                        else
                        {
                            valueToString = NumericFormatter.FormatNumericToString(val.Value, decimalPlaces);
                        }
                    }
                    else
                    {
                        representationType = val.Representation.ToString();
                        if (representationType.ToLower().Contains("hex"))
                        {
                            valueToString = "0x" + val.Value.ToString("X");
                        }
                        else
                        {
                            valueToString = NumericFormatter.FormatNumericToString(val.Value, decimalPlaces);
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            else if (node.GetType() == typeof(SpinnakerNET.GenApi.Integer) || node.GetType() == typeof(SpinnakerNET.GenApi.IntReg))
            {
                try
                {
                    IInteger val = node.NodeMap.GetNode<IInteger>(node.Name);
                    if (isRepresentationEnumerated)
                    {
                        if (representationType == "IPV4Address")
                        {
                            valueToString = UtilityClass.LongToIPV4String(val.Value);
                        }
                        else if (representationType == "MACAddress")
                        {
                            valueToString = UtilityClass.LongToMacAddressString(val.Value);
                        }
                        else if (representationType == "Binary")
                        {
                            valueToString = UtilityClass.IntegerToBinaryString(val.Value);
                        }
                        else
                        {
                            valueToString = val.Value.ToString();
                        }
                    }
                    else
                    {
                        // Without an explicit entry, only a hex device representation changes the
                        // output here. An integer whose device representation names an IPv4 or MAC
                        // address prints as plain decimal, unlike the other overload.
                        representationType = val.Representation.ToString();
                        if (representationType.ToLower().Contains("hex"))
                        {
                            valueToString = "0x" + val.Value.ToString("X");
                        }
                        else
                        {
                            valueToString = val.Value.ToString();
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            else if (node.GetType() == typeof(SpinnakerNET.GenApi.BoolNode))
            {
                try
                {
                    IBool val = node.NodeMap.GetNode<IBool>(node.Name);
                    valueToString = val.Value.ToString();
                }
                catch (Exception)
                {
                }
            }
            else if (node.GetType() == typeof(SpinnakerNET.GenApi.Command))
            {
                try
                {
                    ICommand val = node.NodeMap.GetNode<ICommand>(node.Name);
                    valueToString = val.DisplayName;
                }
                catch (Exception)
                {
                }
            }
            else
            {
                throw new Exception("Unsupported node detected in FormatNodeValueToString()");
            }

            return valueToString;
        }

        /// <summary>
        /// converts a user-input string to the correct format as required by the underlying device
        /// </summary>
        /// <param name="nodeName">the name of the node currently selected when the input was supplied</param>
        /// <param name="input">the string that the user supplied in string format </param>
        /// <returns></returns>
        public string ConvertStringToNodeFormat(string nodeName, string input)
        {
            bool isRepresentationEnumerated = false;
            string representationType = string.Empty;
            string valueToString = string.Empty;
            // Works in the opposite direction from FormatNodeValueToString: it turns user text
            // into the string form the node value is written from, using the same
            // explicit-representation lookup.
            isRepresentationEnumerated = this._representationTypeTable.TryGetValue(nodeName.ToLower(), out representationType);
            IValue node = null;
            try
            {
                // An unknown node name returns an empty string.
                node = _nodeMap.GetNode<IValue>(nodeName);
            }
            catch (Exception)
            {
                return string.Empty;
            }
            // String, register and enumeration nodes take the user's text unchanged.
            if (node.GetType() == typeof(SpinnakerNET.GenApi.StringReg))
            {
                try
                {
                    valueToString = input;
                }
                catch (Exception)
                {
                }
            }
            else if (node.GetType() == typeof(SpinnakerNET.GenApi.StringNode))
            {
                try
                {
                    valueToString = input;
                }
                catch (Exception)
                {
                }
            }
            else if (node.GetType() == typeof(SpinnakerNET.GenApi.Enumeration))
            {
                try
                {
                    valueToString = input;
                }
                catch (Exception)
                {
                }
            }
            else if (node.GetType() == typeof(SpinnakerNET.GenApi.Float) || node.GetType() == typeof(SpinnakerNET.GenApi.FloatReg))
            {
                try
                {
                    IFloat val = node.NodeMap.GetNode<IFloat>(node.Name);
                    if (isRepresentationEnumerated)
                    {
                        if (representationType == "IPV4Address")
                        {

                            IPAddress result;
                            if (IPAddress.TryParse(input, out result))
                            {
                                if (result.AddressFamily == AddressFamily.InterNetwork)
                                {
                                    valueToString = UtilityClass.IPV4ToLongString(input).ToString();
                                }
                                else
                                {
                                    valueToString = val.Value.ToString();
                                }
                            }
                            else
                            {
                                valueToString = val.Value.ToString();
                            }
                        }
                        else if (representationType == "MACAddress")
                        {
                            // MAC and binary text is converted by UtilityClass, and any exception
                            // it throws is caught below, leaving an empty string.
                            valueToString = UtilityClass.MacAddressToLongString(input);
                        }

                        else if (representationType == "Binary")
                        {
                            valueToString = UtilityClass.BinaryToIntegerString(input);
                        }
                        else if (representationType == "Linear" || representationType == "PureNumber")
                        {
                            valueToString = input;
                        }
                        else
                        {
                            valueToString = input;
                        }
                    }
                    else
                    {
                        representationType = val.Representation.ToString();
                        if (representationType.ToLower().Contains("hex"))
                        {
                            // The test is Contains, not StartsWith, so any input holding "0x"
                            // anywhere is passed through untouched, for example "0x1F".
                            if (!input.ToLower().Contains("0x"))
                            {
                                // Input without "0x" is read as hex and rewritten as "0x" followed
                                // by the hex digits. For example, "1F" becomes "0x1F". Input
                                // that is not valid hex throws, which is swallowed and leaves an
                                // empty string.
                                valueToString = Convert.ToInt64(input, 16).ToString("X");
                                valueToString = "0x" + valueToString;
                            }
                            else
                            {
                                valueToString = input;
                            }
                        }
                        else
                        {
                            valueToString = input;
                        }
                    }

                }
                catch (Exception)
                {
                }
            }
            else if (node.GetType() == typeof(SpinnakerNET.GenApi.Integer) || node.GetType() == typeof(SpinnakerNET.GenApi.IntReg))
            {
                try
                {
                    IInteger val = node.NodeMap.GetNode<IInteger>(node.Name);
                    if (isRepresentationEnumerated)
                    {
                        // Same IPv4 rule as the Float branch: IPv6 or unparsable text yields the
                        // current value.
                        if (representationType == "IPV4Address")
                        {

                            IPAddress result;
                            if (IPAddress.TryParse(input, out result))
                            {
                                if (result.AddressFamily == AddressFamily.InterNetwork)
                                {
                                    valueToString = UtilityClass.IPV4ToLongString(input);
                                }
                                else
                                {
                                    valueToString = val.Value.ToString();
                                }
                            }
                            else
                            {
                                valueToString = val.Value.ToString();
                            }
                        }
                        else if (representationType == "MACAddress")
                        {
                            valueToString = UtilityClass.MacAddressToLongString(input);
                        }

                        else if (representationType == "Binary")
                        {
                            valueToString = UtilityClass.BinaryToIntegerString(input);
                        }
                        else if (representationType == "Linear" || representationType == "PureNumber")
                        {
                            valueToString = input;
                        }
                        else
                        {
                            valueToString = input;
                        }
                    }
                    else
                    {
                        representationType = val.Representation.ToString();
                        if (representationType.ToLower().Contains("hex"))
                        {
                            // Same hex handling as the Float branch: "1F" becomes "0x1F", and text
                            // that is not hex leaves an empty string.
                            if (!input.ToLower().Contains("0x"))
                            {
                                valueToString = Convert.ToInt64(input, 16).ToString("X");
                                valueToString = "0x" + valueToString;
                            }
                            else
                            {
                                valueToString = input;
                            }
                        }
                        else
                        {
                            valueToString = input;
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            else if (node.GetType() == typeof(SpinnakerNET.GenApi.BoolNode))
            {
                try
                {
                    // The node is still fetched, so a failed lookup here leaves an empty string
                    // rather than the input.
                    IBool val = node.NodeMap.GetNode<IBool>(node.Name);
                    valueToString = input;
                }
                catch (Exception)
                {
                }
            }
            else if (node.GetType() == typeof(SpinnakerNET.GenApi.Command))
            {
                try
                {
                    // As for booleans, the input is returned only if the node can be fetched as
                    // ICommand.
                    ICommand val = node.NodeMap.GetNode<ICommand>(node.Name);
                    valueToString = input;
                }
                catch (Exception)
                {
                }
            }
            else
            {
                // Unsupported node types throw, whereas failures inside a supported branch return
                // an empty string.
                throw new Exception("Unsupported node detected in FormatNodeValueToString()");
            }

            return valueToString;

        }
    }
}
