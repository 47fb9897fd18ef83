/*
 * Shows a fixed-size window listing identifying properties of one camera or one interface, read
 * from a GenICam node map. The constructor builds a Mapper from the GUI XML, creates the XAML
 * controls, and then adds one LabelControl for each listed node that exists, is available and has
 * non-empty content. The controls in controlContainer are shared by the rest of the class.
 * ToString turns them into the text the copy button puts on the clipboard, and closing the window
 * disconnects and disposes them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using SpinnakerNET.GenApi;
using SpinnakerNET.GUI;

namespace SpinnakerNET.GUI.WPFControls
{
    /// <summary>
    /// Interaction logic for DevicePropertyWindow.xaml
    /// </summary>
    internal partial class DevicePropertyWindow : Window
    {
        /// <summary>
        /// Holds the constructor argument; PopulateWindow is given the argument directly and does
        /// not read this field.
        /// </summary>
        private bool _isCamera = false;
        INodeMap _map = null;

        /// <summary>
        /// Built once from the GUI XML and the node map, then handed to every LabelControl that
        /// PopulateWindow creates.
        /// </summary>
        private Mapper _mapper = null;

        /// <summary>
        /// Node names shown when the window describes a camera, in display order; a name absent
        /// from the node map is skipped.
        /// </summary>
        private List<string> _devItemList = new List<string> {"DeviceDisplayName",
                                                              "DeviceModelName",
                                                              "DeviceID",
                                                              "DeviceType",
                                                              "DeviceVendorName",
                                                              "DeviceInstanceId",
                                                              "GevDeviceIPAddress",
                                                              "GevDeviceSubnetMask",
                                                              "GevDeviceMACAddress",
                                                              "DeviceCurrentSpeed",
                                                              "DeviceLinkSpeed",
                                                              "DeviceAccessStatus",
                                                              "DeviceVersion",
                                                              "DeviceDriverVersion",
                                                              "DevicePortId"
        };

        /// <summary>
        /// Node names shown when the window describes an interface, in display order; missing nodes
        /// are skipped the same way.
        /// </summary>
        private List<string> _interfaceItemList = new List<string> {"InterfaceDisplayName",
                                                                     "InterfaceType",
                                                                     "InterfaceID",
                                                                     "GevInterfaceSubnetIPAddress",
                                                                     "GevInterfaceSubnetMask",
                                                                     "GevInterfaceMACAddress"
        };

        /// <summary>
        /// Initializes a new instance of the DevicePropertyWindow class.
        /// </summary>
        public DevicePropertyWindow(INodeMap map, bool isCamera)
        {
            _map = map;
            _isCamera = isCamera;
            // The mapper must exist before PopulateWindow runs, because every control it creates
            // receives it.
            _mapper = new Mapper(LoadGuiXml(), _map);

            // Creates controlContainer from the XAML; PopulateWindow has to run after this or it
            // would add rows to a null container.
            InitializeComponent();

            PopulateWindow(isCamera);

            // The handler is attached after population so that every control created above is
            // released when the window closes.
            this.Closing += this.DevicePropertyWindow_Closing;
        }

        /// <summary>
        /// Queues the cleanup with BeginInvoke at Normal priority, so it runs after the Closing
        /// handlers have returned rather than inside the event.
        /// </summary>
        private void DevicePropertyWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {   
            Dispatcher.BeginInvoke(new Action(()=>
            {
                if (controlContainer != null && controlContainer.Children.Count > 0)
                {
                   foreach(var child in controlContainer.Children)
                    {
                        if (child is LabelControl)
                        {
                            // A failure on one control is swallowed, so the remaining children are
                            // still disconnected and disposed.
                            try
                            {
                                var child2 = child as LabelControl;
                                child2.Disconnect();
                                child2.Dispose();
                            }
                            catch { }
                        }
                    }
                }
            }), System.Windows.Threading.DispatcherPriority.Normal, null);
        }


        /// <summary>
        /// Returns the root element of the GUI description. It uses Input.XML, resolved against the
        /// current working directory, if that file exists and loads; otherwise it uses the embedded
        /// DefaultInput resource. Any exception while reading the custom file, such as malformed
        /// XML, a DTD or an access error, triggers the fallback. A parse error in the default
        /// resource is not caught here.
        /// </summary>
        private XElement LoadGuiXml()
        {
            XElement xelem = null;

            if (File.Exists("Input.XML"))
            {
                //Try to load the custom UI XML file.
                bool loadYourXMLSuccess = true;
                try
                {
                    // DTD processing is prohibited and no resolver is set, so a file containing a
                    // DOCTYPE throws and falls back to the default instead of being processed.
                    var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
                    using (var reader = XmlReader.Create("Input.XML", settings))
                    {
                        xelem = XElement.Load(reader);
                    }
                }
                catch (Exception)
                {
                    loadYourXMLSuccess = false;
                }

                //If the custom UI XML file load file, instead load the defult UI XML file.
                if (!loadYourXMLSuccess)
                {
                    xelem = XElement.Parse(Properties.Resources.DefaultInput);
                }
            }

            //If the custom UI XML file was never found then use the default UI XML file.
            else
            {
                xelem = XElement.Parse(Properties.Resources.DefaultInput);
            }

            return xelem;
        }

        /// <summary>
        /// Chooses the camera or interface name list and adds one row per usable node. The window
        /// is then sized to whatever rows were added.
        /// </summary>
        private void PopulateWindow(bool isCamera)
        {
            var itemList = isCamera ? _devItemList : _interfaceItemList;

            if (itemList == null)
                return;


            foreach (var name in itemList)
            {
                // Each name gets its own try block, so a node that throws during lookup,
                // connection or reading only drops that one row.
                try{ 
                    INode node = _map.GetNode<INode>(name);
                    if (node == null)
                        continue;

                    LabelControl ctrl = new LabelControl();
                    ctrl.SetMapper(_mapper);
                    ctrl.Connect(_map, name, "");
                    ctrl.NameLabelBoldness = true;
                    // A row is added only when the feature is available and its content text is
                    // non-empty, so blank or unavailable values leave no empty line.
                    if (ctrl.GetFeatureAvailability() && ctrl.ContentLabel != string.Empty)
                        controlContainer.Children.Add(ctrl);
                 }
                catch(Exception) { }
            }

            // The window fits the rows that were actually added and afterwards cannot be resized.
            SizeToContent = SizeToContent.WidthAndHeight;
            ResizeMode = System.Windows.ResizeMode.NoResize;
        }

        /// <summary>
        /// Builds one line per row, in container order, from each LabelControl's own ToString; the
        /// foreach casts every child to LabelControl.
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            foreach (LabelControl child in controlContainer.Children)
            {
                builder.Append(child.ToString());
                builder.AppendLine();
            }
            return builder.ToString();
        }

        /// <summary>
        /// Copies exactly the text produced by ToString.
        /// </summary>
        private void copyBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // SetText can throw when another process holds the clipboard. That failure
                // is shown in a message box whose text starts with "Error copying text to
                // clipboard."
                System.Windows.Clipboard.SetText(this.ToString());
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, string.Format("Error copying text to clipboard. {0}", ex.Message));
            }
        }

    }
}
