/*
 * Takes a one-time snapshot of a GenApi node's state when constructed. General attributes are read
 * first; only if the node is readable does it go on to read the type-specific value, range, unit,
 * display string or enum entries. Each read sits in its own try block, so a failing read leaves
 * that field at its default and stores the exception in ExceptionObject. Only the last caught
 * exception is kept. Callers such as the button control's completed-worker handler check
 * ExceptionObject and drop the snapshot when it is set. Display strings come from the optional
 * mapper when given, otherwise from the numeric formatter or ToString.
 */
using SpinnakerNET.GenApi;
using System;

namespace SpinnakerNET.GUI.WPFControls
{
    internal class NodeStatus
    {
        /// <summary>
        /// The node passed in, kept so callers can reach it again after the snapshot is taken.
        /// </summary>
        public INode CurrentNode;

        // General Node
        public Type NodeType;
        public string NodeName;
        public string NodeDisplayName;
        public bool IsReadable = false;
        public bool IsWritable = false;
        public bool IsAvailable = false;
        public bool IsImplemented = false;
        public string Tooltip;
        public string Description;

        // IValue
        public double Min = 0;
        public double Max = 0;
        public double CurrentValue = 0;
        public string CurrentStringValue = "";
        public bool CurrentBooleanValue = false;
        /// <summary>
        /// Stays null unless the node is a readable Enumeration whose value read succeeds.
        /// </summary>
        public EnumValue CurrentEnumValue = null;

        // IFloat
        public string Unit = "";

        // IEnumeration
        public System.Collections.ObjectModel.ObservableCollection<ComboBoxControl.Entry> Entries = new System.Collections.ObjectModel.ObservableCollection<ComboBoxControl.Entry>();

        // Exception thrown in constructor when getting MELREMEX property status 
        public Exception ExceptionObject = null;

        /// <summary>
        /// When null, each branch falls back to its own formatting instead of asking the mapper to
        /// format the node by name.
        /// </summary>
        public IMapper Mapper;
        /// <summary>
        /// Only the float branch uses this; the integer, string and bool branches always pass 2 to
        /// the mapper.
        /// </summary>
        public int DecimalPlaces;
        public NodeStatus(INode node, IMapper mapper = null, int decimalPlaces = 2)
        {
            CurrentNode = node;
            Mapper = mapper;
            DecimalPlaces = decimalPlaces;

            // Node state
            try
            {
                // The runtime type is compared exactly against concrete node classes below, so a
                // node whose type matches none of them gets only the general fields. With a null
                // node every read here throws and is caught, so IsReadable stays false and the
                // constructor returns with all defaults and ExceptionObject set.
                NodeType = node.GetType();
            }
            catch (Exception ex)
            {
                ExceptionObject = ex;
            }
            try
            {
                NodeName = node.Name;
            }
            catch (Exception ex)
            {
                ExceptionObject = ex;
            }
            try
            {
                NodeDisplayName = node.DisplayName;
            }
            catch (Exception ex)
            {
                ExceptionObject = ex;
            }
            try
            {
                IsReadable = node.IsReadable;
            }
            catch (Exception ex)
            {
                // Forcing false on failure also makes the readable check below skip all value
                // parsing.
                IsReadable = false;
                ExceptionObject = ex;
            }
            try
            {
                IsWritable = node.IsWritable;
            }
            catch (Exception ex)
            {
                IsWritable = false;
                ExceptionObject = ex;
            }
            try
            {
                IsImplemented = node.IsImplemented;
            }
            catch (Exception ex)
            {
                IsImplemented = false;
                ExceptionObject = ex;
            }
            try
            {
                IsAvailable = node.IsAvailable;
            }
            catch (Exception ex)
            {
                IsAvailable = false;
                ExceptionObject = ex;
            }
            try
            {
                Tooltip = node.ToolTip;
            }
            catch (Exception ex)
            {
                ExceptionObject = ex;
            }
            try
            {
                Description = node.Description;
            }
            catch (Exception ex)
            {
                ExceptionObject = ex;
            }

            // Get Value if Readable 
            if (!IsReadable)
            {
                // Unreadable nodes keep Min and Max at 0, an empty CurrentStringValue and an empty
                // Entries collection.
                return;
            }

            // Parse node type specific properties
            if (NodeType == typeof(Float) || NodeType == typeof(FloatReg))
            {
                var floatPtr = node as IFloat;
                Unit = floatPtr.Unit;

                if (IsReadable)
                {
                    try
                    {
                        // The mapper is handed the node name and an empty string, not this value,
                        // so the display string comes from the mapper's own lookup while
                        // CurrentValue still holds the raw number.
                        CurrentValue = floatPtr.Value;

                        string formattedValue = "";
                        if (Mapper != null)
                        {
                            formattedValue = Mapper.FormatNodeValueToString(NodeName, "", DecimalPlaces);
                        }
                        else
                        {
                            // DecimalPlaces defaults to 2 when the caller passes none.
                            formattedValue = SpinnakerNET.GUI.NumericFormatter.FormatNumericToString(CurrentValue, DecimalPlaces);
                        }

                        CurrentStringValue = formattedValue;
                        // Min and Max are read after the value, so if the value or formatting
                        // throws they stay 0 alongside an empty string.
                        Min = floatPtr.Min;
                        Max = floatPtr.Max;
                    }
                    catch (Exception ex)
                    {
                        ExceptionObject = ex;
                    }
                }
            }
            else if (NodeType == typeof(Integer) || NodeType == typeof(IntReg))
            {
                var integerPtr = node as IInteger;

                if (IsReadable)
                {
                    try
                    {
                        // The integer is stored in the double field, so very large values may lose
                        // precision here.
                        CurrentValue = integerPtr.Value;

                        if (Mapper != null)
                        {
                            CurrentStringValue = Mapper.FormatNodeValueToString(NodeName, "", 2);
                        }
                        else
                        {
                            // Without a mapper the double is printed directly, e.g. a value of
                            // 1024 gives "1024".
                            CurrentStringValue = CurrentValue.ToString();
                        }

                        Min = integerPtr.Min;
                        Max = integerPtr.Max;
                    }
                    catch (Exception ex)
                    {
                        ExceptionObject = ex;
                    }
                }
            }
            else if (NodeType == typeof(Enumeration))
            {
                var enumPtr = node as IEnum;

                if (IsReadable)
                {
                    try
                    {
                        CurrentEnumValue = enumPtr.Value;
                        // The string form comes from the enum value object's ToString, whatever
                        // that returns.
                        CurrentStringValue = CurrentEnumValue.ToString();
                        // Only entries that are both implemented and available are listed; e.g.
                        // five entries with two unavailable yield three. Entries starts empty for
                        // each instance, so nothing carries over between snapshots.
                        for (int i = 0; i < enumPtr.Entries.Length; ++i)
                        {
                            if (enumPtr.Entries[i].IsImplemented && enumPtr.Entries[i].IsAvailable)
                            {
                                // Here we are adding the newly found node to the Entries collection
                                var newEntry = new ComboBoxControl.Entry(enumPtr.Entries[i].DisplayName, enumPtr.Entries[i].Value);
                                if (newEntry != null)
                                {
                                    Entries.Add(newEntry);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        ExceptionObject = ex;
                    }
                }
            }
            else if (NodeType == typeof(StringNode) || NodeType == typeof(StringReg))
            {
                var stringPtr = node as IString;

                if (IsReadable) 
                {
                    try
                    {
                        if (Mapper != null)
                        {
                            CurrentStringValue = Mapper.FormatNodeValueToString(NodeName, "", 2);
                        }
                        else
                        {
                            // Without a mapper the raw string value is stored unchanged.
                            CurrentStringValue = stringPtr.Value;
                        }
                    }
                    catch (Exception ex)
                    {
                        ExceptionObject = ex;
                    }
                }
            }
            else if (NodeType == typeof(BoolNode))
            {
                var boolPtr = node as IBool;

                if (IsReadable)
                {
                    try
                    {
                        CurrentBooleanValue = boolPtr.Value;
                        if (Mapper != null)
                        {
                            CurrentStringValue = Mapper.FormatNodeValueToString(NodeName, "", 2);
                        }
                        else
                        {
                            // Without a mapper this gives "True" or "False".
                            CurrentStringValue = CurrentBooleanValue.ToString();
                        }
                    }
                    catch (Exception ex)
                    {
                        ExceptionObject = ex;
                        return;
                    }
                }
            }
        }
    }
}
