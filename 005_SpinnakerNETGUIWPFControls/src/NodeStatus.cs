/*
 * Takes a one-time snapshot of a GenApi node's metadata and current value into public fields for a
 * control to display. The constructor reads each property in its own try block, so one failing
 * read does not stop the others; each failure is logged and kept in ExceptionObject. It then
 * resets the value fields to defaults. Only for a readable node does it fill them, choosing by the
 * node's exact runtime type: float, integer, enumeration, string or boolean. Text formatting goes
 * through the optional mapper by node name, otherwise through a local fallback.
 */
using SpinnakerNET.GenApi;
using System;
using System.Diagnostics;

namespace SpinnakerNET.GUI.WPFControls
{
    partial class NodeStatus
    {
        public INode CurrentNode;
        public Type NodeType;
        public String NodeName;
        public String NodeDisplayName;
        public bool IsReadable;
        public bool IsWritable;
        public bool IsAvailable;
        public bool IsImplemented;
        public String Tooltip;
        public String Description;
        public double Min;
        public double Max;
        /// <summary>
        /// Integer readings are stored here as a double too, alongside float readings.
        /// </summary>
        public double CurrentValue;
        public String CurrentStringValue;
        public Boolean CurrentBooleanValue;
        public EnumValue CurrentEnumValue;
        public String Unit;
        /// <summary>
        /// Filled only for enumeration nodes, with the entries that are both implemented and
        /// available; for any other node it stays empty.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<ComboBoxControl.Entry> Entries;
        /// <summary>
        /// Holds only the most recent failure, because each catch overwrites it; a non-null value
        /// does not tell which read failed.
        /// </summary>
        public Exception ExceptionObject;
        public IMapper Mapper;
        /// <summary>
        /// Used for float formatting; the integer, string and boolean mapper calls pass 2 whatever
        /// this holds.
        /// </summary>
        public int DecimalPlaces;
        /// <summary>
        /// Reads the status of the given node
        /// </summary>
        /// <param name="node"></param>
        public NodeStatus(INode node, IMapper mapper = null, int decimalPlaces = 2)
        {
            this.CurrentNode = node;
            this.Mapper = mapper;
            this.DecimalPlaces = decimalPlaces;

            //getting type
            try
            {
                // For a null node, this read and every later one throws, so every flag ends up
                // false and the constructor returns early with the defaults below.
                this.NodeType = node.GetType();
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message);
                this.ExceptionObject = ex;
            }
            //getting name
            try
            {
                this.NodeName = node.Name;
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message);
                this.ExceptionObject = ex;
            }
            //getting display name
            try
            {
                this.NodeDisplayName = node.DisplayName;
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message);
                this.ExceptionObject = ex;
            }
            //check readable
            try
            {
                IsReadable = node.IsReadable;
            }
            catch (Exception ex)
            {
                this.IsReadable = false;
                Debug.WriteLine(ex.Message);
                this.ExceptionObject = ex;
            }
            //check writable
            try
            {
                IsWritable = node.IsWritable;
            }
            catch (Exception ex)
            {
                IsWritable = false;
                Debug.WriteLine(ex.Message);
                this.ExceptionObject = ex;
            }
            //check implemented
            try
            {
                IsImplemented = node.IsImplemented;
            }
            catch (Exception ex)
            {
                IsImplemented = false;
                Debug.WriteLine(ex.Message);
                this.ExceptionObject = ex;
            }
            //check available
            try
            {
                 IsAvailable = node.IsAvailable;
            }
            catch (Exception ex)
            {
                this.IsAvailable = false;
                Debug.WriteLine(ex.Message);
                this.ExceptionObject = ex;
            }
            //get tooltip
            try
            {
                 Tooltip = node.ToolTip;
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message);
                this.ExceptionObject = ex;
            }
            //get description
            try
            {
                 Description = node.Description;
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message);
                this.ExceptionObject = ex;
            }
            // Defaults are set after the metadata reads, so an unreadable or unsupported node
            // still exposes a zero range, empty text and an empty Entries collection rather than
            // nulls.
            this.Min = 0;
            this.Max = 0;
            this.CurrentValue = 0;
            this.CurrentStringValue = "";
            this.CurrentBooleanValue = false;
            this.Unit = "";
            this.CurrentEnumValue = null;
            Entries = new System.Collections.ObjectModel.ObservableCollection<ComboBoxControl.Entry>();

            if (!this.IsReadable)
            {
                return;
            }

            //getting others
            if (this.NodeType == typeof(Float) || this.NodeType == typeof(FloatReg))
            {
                IFloat floatNode = this.CurrentNode as IFloat;

                // Unit is read outside any try block, so an exception here leaves the constructor
                // instead of being recorded in ExceptionObject.
                this.Unit = floatNode.Unit;
                
               if (this.IsReadable)
                {
                    //get value, min and max
                    try
                    {
                        // Fields are assigned one at a time, so if Min or Max throws, the value
                        // and its text are kept while the range stays 0 to 0.
                        this.CurrentValue = floatNode.Value;
                        string str = "";
                        if (this.Mapper != null)
                            str = this.Mapper.FormatNodeValueToString(this.NodeName, "", DecimalPlaces);
                        else
                            str = NumericFormatter.FormatNumericToString(this.CurrentValue,DecimalPlaces);
                        this.CurrentStringValue = str;
                        this.Min = floatNode.Min;
                        this.Max = floatNode.Max;
                    }
                    catch (Exception ex)
                    {
                        Debug.WriteLine(ex.Message);
                        this.ExceptionObject = ex;
                    }
                }
            }
            else if (this.NodeType == typeof(Integer) || this.NodeType == typeof(IntReg) )
            {
                IInteger integerNode = this.CurrentNode as IInteger;
                if (this.IsReadable)
                {
                    //get value, min and max
                    try
                    {
                        this.CurrentValue = integerNode.Value;
                        if (this.Mapper != null)
                            this.CurrentStringValue = this.Mapper.FormatNodeValueToString(this.NodeName, "", 2);
                        else
                            this.CurrentStringValue = this.CurrentValue.ToString();
                        this.Min = integerNode.Min;
                        this.Max = integerNode.Max;
                    }
                    catch (Exception ex)
                    {
                        Debug.WriteLine(ex.Message);
                        this.ExceptionObject = ex;
                    }
                }
            }
            else if (this.NodeType == typeof(Enumeration))
            {
                IEnum enumNode = this.CurrentNode as IEnum;
                if (this.IsReadable)
                {
                    //get value and entries
                    try
                    {
                        this.CurrentEnumValue = enumNode.Value;
                        // This branch takes its text from the enum value's ToString and never
                        // consults the mapper, unlike the other branches.
                        this.CurrentStringValue = this.CurrentEnumValue.ToString();

                        // An entry that throws ends the loop but keeps the entries already added;
                        // entries that are unimplemented or unavailable are left out, so the list
                        // offers only currently available values.
                        for (int i = 0; i < enumNode.Entries.Length; i++)
                        {
                            if (enumNode.Entries[i].IsImplemented && enumNode.Entries[i].IsAvailable)
                            {
                                ComboBoxControl.Entry item = new ComboBoxControl.Entry(enumNode.Entries[i].DisplayName, enumNode.Entries[i].Value);
                                if(item!=null)
                                    this.Entries.Add(item);
                            }
                        }

                    }
                    catch (Exception ex)
                    {
                        Debug.WriteLine(ex.Message);
                        this.ExceptionObject = ex;
                    }
                }
            }
            else if (NodeType == typeof(StringNode) || this.NodeType == typeof(StringReg))
            {
                IString stringNode = this.CurrentNode as IString;
                if (IsReadable)
                {
                    try
                    {
                        // With a mapper, the node's raw string is not read here; the mapper's text
                        // is used instead.
                        if (this.Mapper != null)
                            this.CurrentStringValue = this.Mapper.FormatNodeValueToString(this.NodeName, "", 2);
                        else
                            this.CurrentStringValue = stringNode.Value;
                    }
                    catch (Exception ex)
                    {
                        Debug.WriteLine(ex.Message);
                        this.ExceptionObject = ex;
                    }
                }



            }
            else if (this.NodeType == typeof(BoolNode))
            {
                IBool boolNode = this.CurrentNode as IBool;
                if (IsReadable)
                {
                    try
                    {
                        this.CurrentBooleanValue = boolNode.Value;
                        if (this.Mapper != null)
                            this.CurrentStringValue = this.Mapper.FormatNodeValueToString(this.NodeName, "", 2);
                        else
                            this.CurrentStringValue = this.CurrentBooleanValue.ToString();
                    }
                    catch (Exception ex)
                    {
                        Debug.WriteLine(ex.Message);
                        this.ExceptionObject = ex;
                        return;
                    }
                }
              

            }
            else
            {
                //not supported		
            }
        }
    }
}
