/*
 * Shows and edits a GigE camera's IP settings through GenICam nodes, inside a WinForms user
 * control. Connect initializes the camera if needed and resolves node handles from the device node
 * map and the transport-layer node map. It then fills three address entry boxes and three
 * assignment check boxes, and subscribes to node updates so the display follows the camera. The
 * two buttons validate the entered address, mask and gateway and confirm with the user. One writes
 * them to persistent registers; the other writes force registers, deinitializes the camera and
 * executes the force command. The flags _initializing, _populatingCameras and _skipUpdate stop
 * handlers from writing back, or the display from refreshing, while the code itself changes
 * controls or registers.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace SpinnakerNET.GUI.WPFControls
{
    /// <summary>
    /// Designer-built layout fields come first; the camera, node handle and flag state used by the
    /// handlers follow the designer region.
    /// </summary>
    class MELREMEXDeviceControl : UserControl
    {
        private GroupBox groupBox4;
        private CheckBox checkBoxIpLLA;
        private CheckBox checkBoxIpDHCP;
        private CheckBox checkBoxIpPersistent;
        private GroupBox groupBox3;
        private Label label16;
        private Label label17;
        private Button buttonSetPersistentIpAddress;
        private Button buttonSetCurrentIPAddress;
        private Label label18;
        /// <summary>
        /// panel4, panel5 and panel6 are empty placeholders; populateIPControls adds the address,
        /// subnet and gateway entry controls to them, in that order.
        /// </summary>
        private Panel panel6;
        private Panel panel5;
        private Panel panel4;

        // Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent does not assign components, so this branch does nothing unless
            // components is set; only base.Dispose then runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
#region Component Designer generated code

        /// <summary>
        /// Builds the fixed layout. LLA starts disabled and the entry panels start empty, so the
        /// real state comes later from populateIPControls and UpdateControlStatus. Handlers are
        /// wired here, so setting Checked in code afterwards raises them; later code either
        /// detaches them or checks a flag first.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.checkBoxIpLLA = new System.Windows.Forms.CheckBox();
            this.checkBoxIpDHCP = new System.Windows.Forms.CheckBox();
            this.checkBoxIpPersistent = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.panel6 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.label16 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.label17 = new System.Windows.Forms.Label();
            this.buttonSetPersistentIpAddress = new System.Windows.Forms.Button();
            this.buttonSetCurrentIPAddress = new System.Windows.Forms.Button();
            this.label18 = new System.Windows.Forms.Label();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.checkBoxIpLLA);
            this.groupBox4.Controls.Add(this.checkBoxIpDHCP);
            this.groupBox4.Controls.Add(this.checkBoxIpPersistent);
            this.groupBox4.Location = new System.Drawing.Point(3, 153);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(335, 55);
            this.groupBox4.TabIndex = 48;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "IP Address Assignment Configuration";
            // 
            // checkBoxIpLLA
            // 
            this.checkBoxIpLLA.AutoSize = true;
            this.checkBoxIpLLA.Enabled = false;
            this.checkBoxIpLLA.Location = new System.Drawing.Point(8, 24);
            this.checkBoxIpLLA.Name = "checkBoxIpLLA";
            this.checkBoxIpLLA.Size = new System.Drawing.Size(45, 17);
            this.checkBoxIpLLA.TabIndex = 33;
            this.checkBoxIpLLA.Text = "LLA";
            this.checkBoxIpLLA.UseVisualStyleBackColor = true;
            this.checkBoxIpLLA.CheckedChanged += new System.EventHandler(this.checkBoxIpLLA_CheckedChanged);
            // 
            // checkBoxIpDHCP
            // 
            this.checkBoxIpDHCP.AutoSize = true;
            this.checkBoxIpDHCP.Location = new System.Drawing.Point(75, 24);
            this.checkBoxIpDHCP.Name = "checkBoxIpDHCP";
            this.checkBoxIpDHCP.Size = new System.Drawing.Size(56, 17);
            this.checkBoxIpDHCP.TabIndex = 35;
            this.checkBoxIpDHCP.Text = "DHCP";
            this.checkBoxIpDHCP.UseVisualStyleBackColor = true;
            this.checkBoxIpDHCP.CheckedChanged += new System.EventHandler(this.checkBoxIpDHCP_CheckedChanged);
            // 
            // checkBoxIpPersistent
            // 
            this.checkBoxIpPersistent.AutoSize = true;
            this.checkBoxIpPersistent.Location = new System.Drawing.Point(137, 24);
            this.checkBoxIpPersistent.Name = "checkBoxIpPersistent";
            this.checkBoxIpPersistent.Size = new System.Drawing.Size(85, 17);
            this.checkBoxIpPersistent.TabIndex = 36;
            this.checkBoxIpPersistent.Text = "Persistent IP";
            this.checkBoxIpPersistent.UseVisualStyleBackColor = true;
            this.checkBoxIpPersistent.CheckedChanged += new System.EventHandler(this.checkBoxIpPersistent_CheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.panel6);
            this.groupBox3.Controls.Add(this.panel5);
            this.groupBox3.Controls.Add(this.label16);
            this.groupBox3.Controls.Add(this.panel4);
            this.groupBox3.Controls.Add(this.label17);
            this.groupBox3.Controls.Add(this.buttonSetPersistentIpAddress);
            this.groupBox3.Controls.Add(this.buttonSetCurrentIPAddress);
            this.groupBox3.Controls.Add(this.label18);
            this.groupBox3.Location = new System.Drawing.Point(3, 3);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(335, 144);
            this.groupBox3.TabIndex = 47;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Persistent IP Configuration";
            // 
            // panel6
            // 
            this.panel6.Location = new System.Drawing.Point(96, 69);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(216, 25);
            this.panel6.TabIndex = 2;
            // 
            // panel5
            // 
            this.panel5.Location = new System.Drawing.Point(96, 43);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(216, 25);
            this.panel5.TabIndex = 1;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(8, 24);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(61, 13);
            this.label16.TabIndex = 14;
            this.label16.Text = "IP Address:";
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(96, 17);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(216, 25);
            this.panel4.TabIndex = 0;
            this.panel4.Leave += new System.EventHandler(this.panel4_Leave);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(8, 48);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(73, 13);
            this.label17.TabIndex = 16;
            this.label17.Text = "Subnet Mask:";
            // 
            // buttonSetPersistentIpAddress
            // 
            this.buttonSetPersistentIpAddress.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonSetPersistentIpAddress.Location = new System.Drawing.Point(179, 98);
            this.buttonSetPersistentIpAddress.Name = "buttonSetPersistentIpAddress";
            this.buttonSetPersistentIpAddress.Size = new System.Drawing.Size(138, 33);
            this.buttonSetPersistentIpAddress.TabIndex = 4;
            this.buttonSetPersistentIpAddress.Text = "Set Persistent\nIP Configuration";
            this.buttonSetPersistentIpAddress.UseVisualStyleBackColor = true;
            this.buttonSetPersistentIpAddress.Click += new System.EventHandler(this.buttonSetPersistentIpAddress_Click);
            // 
            // buttonSetCurrentIPAddress
            // 
            this.buttonSetCurrentIPAddress.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonSetCurrentIPAddress.Location = new System.Drawing.Point(15, 98);
            this.buttonSetCurrentIPAddress.Name = "buttonSetCurrentIPAddress";
            this.buttonSetCurrentIPAddress.Size = new System.Drawing.Size(138, 33);
            this.buttonSetCurrentIPAddress.TabIndex = 4;
            this.buttonSetCurrentIPAddress.Text = "Set Current IP Configuration";
            this.buttonSetCurrentIPAddress.UseVisualStyleBackColor = true;
            this.buttonSetCurrentIPAddress.Click += new System.EventHandler(this.buttonSetCurrentIPAddress_Click);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(8, 72);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(89, 13);
            this.label18.TabIndex = 38;
            this.label18.Text = "Default Gateway:";
            // 
            // MELREMEXDeviceControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox4);
            this.Name = "MELREMEXDeviceControl";
            this.Size = new System.Drawing.Size(341, 215);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);

        }

#endregion
        //////////////////////// END OF AUTOGENERATED DESIGNER CODE /////////////////////////////

        private bool m_isBad = false;
        /// <summary>
        /// WPF window that is closed after a successful current-IP change; the camera constructor
        /// leaves it null, so nothing is closed in that case.
        /// </summary>
        private System.Windows.Window _parentWindow;

        /// <summary>
        /// Assigned in Connect before Init is tried; cleared only when Connect's outer catch runs.
        /// </summary>
        private IManagedCamera _camera;

        /// <summary>
        /// Device node map, which holds the current-configuration and persistent nodes; set either
        /// from GetNodeMap or from the result of Init.
        /// </summary>
        private GenApi.INodeMap _nodeMap;
        /// <summary>
        /// Transport-layer device node map, which holds the force-IP registers, the current device
        /// address and the force command.
        /// </summary>
        private GenApi.INodeMap _TLNodeMap;

        /// <summary>
        /// Each entry control is read and written as a dotted string through IPAddressInString.
        /// </summary>
        private IPAddressControl _persistentIPAddressControl;
        private IPAddressControl _persistentSubnetControl;
        private IPAddressControl _persistentGatewayControl;

        /// <summary>
        /// Handles cached by RetrieveGeniCamGevData. They stay null if Connect never reaches the
        /// lookup, which is why reads and writes go through IsReadable and IsWriteable.
        /// </summary>
        private GenApi.IBool _GevCurrentIPConfigurationDHCP;
        private GenApi.IBool _GevCurrentIPConfigurationLLA;
        private GenApi.IBool _GevCurrentIPConfigurationPersistentIP;
        private GenApi.IInteger _GevPersistentIPAddress;
        private GenApi.IInteger _GevPersistentSubnetMask;
        private GenApi.IInteger _GevPersistentDefaultGateway;
        /// <summary>
        /// Force registers are only staged by writing them; they take effect when the
        /// GevDeviceForceIP command is executed in buttonSetCurrentIPAddress_Click.
        /// </summary>
        private GenApi.IInteger _GevForceIPAddress;
        private GenApi.IInteger _GevForceSubnetMask;
        private GenApi.IInteger _GevForceDefaultGateway;

        private log4net.ILog log; // Logging instance

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// True for the whole constructor, so panel4_Leave ignores focus changes while the control
        /// is being built.
        /// </summary>
        private bool _initializing = true;
        /// <summary>
        /// Set while Populate methods change controls, so the check box handlers return without
        /// writing back to the camera.
        /// </summary>
        private bool _populatingCameras = false;
        /// <summary>
        /// Set while a button writes registers. If a write raises Updated, UpdateControlStatus
        /// returns early instead of reloading the entry boxes from the camera before the remaining
        /// boxes are read.
        /// </summary>
        private bool _skipUpdate = false;

        /// <summary>
        /// True when this control called Init, or right before forcing an IP. Disconnect calls
        /// DeInit only when it is set.
        /// </summary>
        private bool _deinitRequired = false;

        public IManagedCamera Camera
        {
            get { return _camera; }
        }

        /// <summary>
        /// Used when hosted in a WPF window: no camera is connected here, and the node handles stay
        /// null until Connect is called.
        /// </summary>
        public MELREMEXDeviceControl(System.Windows.Window parentWindow)
        {
            _initializing = true;
            _parentWindow = parentWindow;

            // Get reference to logging instance
            log = log4net.LogManager.GetLogger(typeof(MELREMEXDeviceControl));

            // Must run before populateIPControls, because the panels it fills are created here.
            InitializeComponent(); // Required to initialize variables

            populateIPControls();

            _initializing = false;
        }

        ~MELREMEXDeviceControl()
        {

        }

        /// <summary>
        /// This constructor does not set the parent window.
        /// </summary>
        public MELREMEXDeviceControl(ManagedCamera camera, bool isBad)
        {
            // m_isBad is stored so that Disconnect later skips unsubscribing and deinitialization
            // for a camera flagged bad.
            log = log4net.LogManager.GetLogger(typeof(MELREMEXDeviceControl));
            _initializing = true;
            m_isBad = isBad;
            InitializeComponent(); // Required to initialize variables

            populateIPControls();
            // Runs after populateIPControls, because both Populate paths write into the entry
            // controls created there.
            Connect(camera, isBad);
            _initializing = false;
        }

        /// <summary>
        /// Creates the three entry controls and places each in its designer panel; the Populate
        /// methods and both buttons assume these exist.
        /// </summary>
        private void populateIPControls()
        {
            _persistentGatewayControl = new IPAddressControl();
            _persistentIPAddressControl = new IPAddressControl();
            _persistentSubnetControl = new IPAddressControl();

            panel4.Controls.Add(_persistentIPAddressControl);
            panel5.Controls.Add(_persistentSubnetControl);
            panel6.Controls.Add(_persistentGatewayControl);
        }

        /// <summary>
        /// Unsubscribes from node updates, then ends acquisition and deinitializes only a camera
        /// this control initialized or is forcing. Errors are logged at debug level rather than
        /// shown.
        /// </summary>
        public void Disconnect()
        {
            if (!m_isBad)
            {
                // UnregisterGeniCamCallbacks catches its own exceptions, such as on handles never
                // fetched, so the deinit step below still runs.
                UnregisterGeniCamCallbacks();
                //
                // Deinitialize the camera
                //
                try
                {
                    //
                    // Only deinitialize if we initialized it
                    //
                    if (_deinitRequired && _camera != null)
                    {
                        //
                        // Deinitialize the camera
                        //
                        if (_camera.IsStreaming()) _camera.EndAcquisition();
                        // Acquisition is ended first when the camera is streaming, then the camera
                        // is deinitialized.
                        _camera.DeInit();
                    }
                }
                catch (Exception e)
                {
                    // This is normal since we try to deinit the camera if the connection is dropped
                    log.Debug(string.Format("Problem disconnecting camera while changing IP config. {0}", e.Message));
                }
            }
        }

        /// <summary>
        /// A bad camera gets placeholder values only. Otherwise the camera is initialized or
        /// reused, node handles are resolved, and the display is filled and subscribed. If camera
        /// is null, the inner block is skipped and PopulateGoodCameraData runs with whatever
        /// handles are already cached. When none were fetched, RegisterGeniCamCallBacks throws on
        /// the first null handle, and the outer catch turns that into placeholder data with _camera
        /// cleared.
        /// </summary>
        public void Connect(IManagedCamera camera, bool isBad)
        {
            if (isBad)
            {
                PopulateBadCameraData();
                return;
            }

            try
            {
                if (camera != null)
                {
                    try
                    {
                        _camera = camera;
                        // Initialize the camera if it isn't already
                        if (_camera.IsInitialized())
                        {
                            // An already initialized camera is reused, and Disconnect will leave
                            // it initialized.
                            _deinitRequired = false;
                            _nodeMap = _camera.GetNodeMap();
                        }
                        else
                        {
                            // Init both initializes the camera and returns the device node map;
                            // recording the flag lets Disconnect undo it.
                            _deinitRequired = true;
                            _nodeMap = _camera.Init();
                        }
                            // Taken from the camera parameter, which is the same object just
                            // stored in _camera.
                            _TLNodeMap = camera.GetTLDeviceNodeMap();
                        // Failed lookups are swallowed inside, so they leave handles unset rather
                        // than reaching the catch below.
                        RetrieveGeniCamGevData();
                    }
                    catch (Exception)
                    {
                        // A failed Init or node map fetch shows placeholders but keeps the camera
                        // reference in _camera.
                        PopulateBadCameraData();
                        return;
                    }
                }

                PopulateGoodCameraData();
            }
            catch (Exception)
            {
                _camera = null;
                PopulateBadCameraData();
                return;
            }
        }

        /// <summary>
        /// Looks up six device-map nodes, then three transport-layer nodes. An exception stops the
        /// lookups at that point, and the remaining handles keep their previous values.
        /// </summary>
        private void RetrieveGeniCamGevData()
        {
            try
            {
                _GevCurrentIPConfigurationDHCP = _nodeMap.GetNode<GenApi.IBool>("GevCurrentIPConfigurationDHCP");
                _GevCurrentIPConfigurationLLA = _nodeMap.GetNode<GenApi.IBool>("GevCurrentIPConfigurationLLA");
                _GevCurrentIPConfigurationPersistentIP = _nodeMap.GetNode<GenApi.IBool>("GevCurrentIPConfigurationPersistentIP");
                _GevPersistentIPAddress = _nodeMap.GetNode<GenApi.IInteger>("GevPersistentIPAddress");
                _GevPersistentSubnetMask = _nodeMap.GetNode<GenApi.IInteger>("GevPersistentSubnetMask");
                _GevPersistentDefaultGateway = _nodeMap.GetNode<GenApi.IInteger>("GevPersistentDefaultGateway");
                _GevForceIPAddress = _TLNodeMap.GetNode<GenApi.IInteger>("GevDeviceForceIPAddress");
                _GevForceSubnetMask = _TLNodeMap.GetNode<GenApi.IInteger>("GevDeviceForceSubnetMask");
                _GevForceDefaultGateway = _TLNodeMap.GetNode<GenApi.IInteger>("GevDeviceForceGateway");
            }
            catch (Exception)
            {
                return;
            }
        }

        private void PopulateBadCameraData()
        {
            _populatingCameras = true;

            _persistentGatewayControl.IPAddressInString = System.Net.IPAddress.None.ToString();
            _persistentIPAddressControl.IPAddressInString = System.Net.IPAddress.None.ToString();
            _persistentSubnetControl.IPAddressInString = System.Net.IPAddress.None.ToString();

            checkBoxIpLLA.Enabled = false;
            checkBoxIpDHCP.Enabled = false;
            checkBoxIpPersistent.Enabled = false;

            _populatingCameras = false;
        }

        /// <summary>
        /// Refreshes the controls before subscribing, so the first display comes from a direct
        /// read. The flag keeps the check box handlers from writing the values back.
        /// </summary>
        private void PopulateGoodCameraData()
        {
            _populatingCameras = true;

            UpdateControlStatus();
            RegisterGeniCamCallBacks();

            _populatingCameras = false;
        }

        /// <summary>
        /// Null-safe readability test used before every node read in UpdateControlStatus.
        /// </summary>
        private bool IsReadable(GenApi.INode node)
        {
            return (node != null) && node.IsReadable;
        }

        /// <summary>
        /// Null-safe writability test used before every register write.
        /// </summary>
        private bool IsWriteable(GenApi.INode node)
        {
            return (node != null) && node.IsWritable;
        }

        /// <summary>
        /// Copies each readable node into its control, and enables the control only if the node is
        /// writable. The persistent-IP block comes last on purpose: it overrides the entry boxes'
        /// Enabled state. For example, if the persistent node reads false, both buttons and all
        /// three boxes are disabled even when the address nodes are writable.
        /// </summary>
        private void UpdateControlStatus()
        {
            // Skipped while a button handler is writing registers; see _skipUpdate.
            if (_skipUpdate) return;

            try
            {
                if (IsReadable(_GevPersistentDefaultGateway))
                {
                    _persistentGatewayControl.IPAddressInString = LongToIPV4String(_GevPersistentDefaultGateway.Value);
                    _persistentGatewayControl.Enabled = _GevPersistentDefaultGateway.IsWritable;
                }
                if (IsReadable(_GevPersistentIPAddress))
                {
                    _persistentIPAddressControl.IPAddressInString = LongToIPV4String(_GevPersistentIPAddress.Value);
                    _persistentIPAddressControl.Enabled = _GevPersistentIPAddress.IsWritable;
                }
                if (IsReadable(_GevPersistentSubnetMask))
                {
                    _persistentSubnetControl.IPAddressInString = LongToIPV4String(_GevPersistentSubnetMask.Value);
                    _persistentSubnetControl.Enabled = _GevPersistentSubnetMask.IsWritable;
                }
                if (IsReadable(_GevCurrentIPConfigurationLLA))
                {
                    // The handler is detached around the assignment, so syncing Checked from the
                    // camera does not write the same value back.
                    checkBoxIpLLA.CheckedChanged -= checkBoxIpLLA_CheckedChanged;
                    checkBoxIpLLA.Checked = _GevCurrentIPConfigurationLLA.Value;
                    checkBoxIpLLA.Enabled = _GevCurrentIPConfigurationLLA.IsWritable;
                    checkBoxIpLLA.CheckedChanged += checkBoxIpLLA_CheckedChanged;
                }
                if (IsReadable(_GevCurrentIPConfigurationDHCP))
                {
                    checkBoxIpDHCP.CheckedChanged -= checkBoxIpDHCP_CheckedChanged;
                    checkBoxIpDHCP.Checked = _GevCurrentIPConfigurationDHCP.Value;
                    checkBoxIpDHCP.Enabled = _GevCurrentIPConfigurationDHCP.IsWritable;
                    checkBoxIpDHCP.CheckedChanged += checkBoxIpDHCP_CheckedChanged;
                }
                if (IsReadable(_GevCurrentIPConfigurationPersistentIP))
                {
                    checkBoxIpPersistent.CheckedChanged -= checkBoxIpPersistent_CheckedChanged;
                    checkBoxIpPersistent.Checked = _GevCurrentIPConfigurationPersistentIP.Value;
                    checkBoxIpPersistent.Enabled = _GevCurrentIPConfigurationPersistentIP.IsWritable;
                    checkBoxIpPersistent.CheckedChanged += checkBoxIpPersistent_CheckedChanged;

                    // Both buttons require the persistent-IP option to be on and writable, even
                    // the current-IP button.
                    buttonSetPersistentIpAddress.Enabled = checkBoxIpPersistent.Enabled && checkBoxIpPersistent.Checked;
                    buttonSetCurrentIPAddress.Enabled = checkBoxIpPersistent.Enabled && checkBoxIpPersistent.Checked;
                    _persistentIPAddressControl.Enabled = buttonSetPersistentIpAddress.Enabled;
                    _persistentGatewayControl.Enabled = buttonSetPersistentIpAddress.Enabled;
                    _persistentSubnetControl.Enabled = buttonSetPersistentIpAddress.Enabled;
                }
            }
            catch (Exception)
            {
                // An exception leaves every control after the failing node at its previous state.
                return;
            }
        }

        /// <summary>
        /// There is no catch here, so a null handle throws to the caller; Connect's outer catch
        /// then shows placeholder data.
        /// </summary>
        private void RegisterGeniCamCallBacks()
        {
            _GevPersistentDefaultGateway.Updated += Node_Updated;
            _GevPersistentIPAddress.Updated += Node_Updated;
            _GevPersistentSubnetMask.Updated += Node_Updated;
            _GevCurrentIPConfigurationLLA.Updated += Node_Updated;
            _GevCurrentIPConfigurationDHCP.Updated += Node_Updated;
            _GevCurrentIPConfigurationPersistentIP.Updated += Node_Updated;
            
        }

        /// <summary>
        /// Each removal depends on the handle being non-null; the first failure ends the removals
        /// and is swallowed.
        /// </summary>
        private void UnregisterGeniCamCallbacks()
        {
            try
            {
                _GevPersistentDefaultGateway.Updated -= Node_Updated;
                _GevPersistentIPAddress.Updated -= Node_Updated;
                _GevPersistentSubnetMask.Updated -= Node_Updated;
                _GevCurrentIPConfigurationLLA.Updated -= Node_Updated;
                _GevCurrentIPConfigurationDHCP.Updated -= Node_Updated;
                _GevCurrentIPConfigurationPersistentIP.Updated -= Node_Updated;
            }
            catch (Exception)
            {
                
            }
        }

        /// <summary>
        /// Any of the six subscribed nodes changing refreshes every control, whichever node it was.
        /// </summary>
        private void Node_Updated(GenApi.INode node)
        {
            UpdateControlStatus();
        }

        /// <summary>
        /// Formats the IP address as a dotted string from a number.
        /// </summary>
        private string LongToIPV4String(long longIP)
        {
            string strIPAddress = string.Empty;

            for (int i = 0; i < 4; i++)
            {
                // Division is done in double through Math.Pow, and the cast to int truncates it to
                // the octet value.
                int num = (int)(longIP / Math.Pow(256, (3 - i)));
                longIP = longIP - (long)(num * Math.Pow(256, (3 - i)));
                if (i == 0)
                    strIPAddress = num.ToString();
                else
                    strIPAddress = strIPAddress + "." + num.ToString();
            }

            return strIPAddress;
        }

        /// <summary>
        /// Parses and formats the IP as a number string from a dotted string.
        /// </summary>
        string IPV4ToLongString(string ip)
        {
            string[] strs;
            double num = 0;

            // A null or empty input skips the loop and returns "0".
            if (!string.IsNullOrEmpty(ip))
            {
                strs = ip.Split('.');
                for (int i = strs.Length - 1; i >= 0; i--)
                {
                    num += ((int.Parse(strs[i]) % 256) * Math.Pow(256, (3 - i)));
                }
            }
            return ((long)num).ToString();
        }

        /// <summary>
        /// This function
        /// -Validates the persistent settings with IPAddressValidator
        /// -Writes the persistent settings to the camera
        /// </summary>
        private void buttonSetPersistentIpAddress_Click(object sender, EventArgs e)
        {
            // Disables the whole control during the dialogs and writes, so the user cannot click
            // again; each return below re-enables it.
            this.Enabled = false;
            string errorString = string.Empty;

            // Warn the user if the IP parameters are invalid
            IPConfiguration config =
                IPAddressValidator.ValidateIPConfig(
                    ipAddress: _persistentIPAddressControl.IPAddressInString,
                    netMask: _persistentSubnetControl.IPAddressInString,
                    gateway: _persistentGatewayControl.IPAddressInString,
                    errors: ref errorString);
            // Any validator message cancels the write; nothing is sent to the camera.
            if (errorString.Length > 0)
            {
                MessageBox.Show(
                    errorString,
                    @"Invalid entry", MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );
                this.Enabled = true;
                return;
            }

            // The prompt shows the validator's parsed values, while the writes below reparse the
            // raw entry text.
            string userPrompt =
                string.Format("Camera configuration settings\r\n" +
                               @"IP address: {0}" + "\r\n" +
                               @"Subnet mask: {1}" + "\r\n" +
                               @"Default gateway: {2}." + "\r\n" +
                               @"Do you want to proceed?", config.Address.ToString(), config.NetMask.ToString(), config.Gateway.ToString());
            DialogResult dlgResult = MessageBox.Show(userPrompt,
                                                     @"Confirm persistent IP settings for camera",
                                                     MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dlgResult == DialogResult.No)
            {
                this.Enabled = true;
                return;
            }

            bool bDoFinalInvoke = false;
            try
            {
                // Write the ip configuration to the camera
                try
                {
                    // Stops UpdateControlStatus from reloading the boxes if a write raises
                    // Updated, so the mask and gateway read below are still the user's input.
                    _skipUpdate = true;
                    string ipString = IPV4ToLongString(_persistentIPAddressControl.IPAddressInString);
                    long ipNumber;
                    long.TryParse(ipString, out ipNumber);
                    // A register that isn't writable is skipped without notice, and the success
                    // message below still shows.
                    if (IsWriteable(_GevPersistentIPAddress))
                    {
                        _GevPersistentIPAddress.Value = ipNumber;
                    }
                    string maskString = IPV4ToLongString(_persistentSubnetControl.IPAddressInString);
                    // ipNumber is reused for the mask and then the gateway.
                    long.TryParse(maskString, out ipNumber);
                    if (IsWriteable(_GevPersistentSubnetMask))
                    {
                        _GevPersistentSubnetMask.Value = ipNumber;
                    }
                    string gatewayString = IPV4ToLongString(_persistentGatewayControl.IPAddressInString);
                    long.TryParse(gatewayString, out ipNumber);
                    if (IsWriteable(_GevPersistentDefaultGateway))
                    {
                        _GevPersistentDefaultGateway.Value = ipNumber;
                    }

                }
                catch (Exception ex)
                {
                    MessageBox.Show(
                        string.Format("There was an error writing the persistent IP configuration to the camera. Error: {0}",
                                       ex.Message),
                        @"Error writing persistent IP configuration to camera", MessageBoxButtons.OK,
                        MessageBoxIcon.Error
                    );
                    // Marks failure, so only the re-enable runs and no success message is shown.
                    bDoFinalInvoke = true;
                }
            }
            finally
            {
                // Cleared even if the message box throws, so later node updates refresh the
                // display again.
                _skipUpdate = false;
            }

            if (bDoFinalInvoke)
            {
                this.Enabled = true;
            }
            else
            {
                MessageBox.Show(
                     @"Camera configuration was set successfully.",
                     @"Success writing persistent IP configuration to camera", MessageBoxButtons.OK,
                     MessageBoxIcon.Information
                 );
                this.Enabled = true;
            }


        }

        /// <summary>
        /// Validates the same three entry boxes and asks for confirmation, then compares the
        /// requested address with the camera's current GevDeviceIPAddress. If they differ, it
        /// stages the three force registers, deinitializes the camera through Disconnect, and
        /// executes GevDeviceForceIP. On success it closes the parent window if there is one. Every
        /// failure shows a message and re-enables the control without closing anything.
        /// </summary>
        private void buttonSetCurrentIPAddress_Click(object sender, EventArgs e)
        {
            this.Enabled = false;
            string errorString = string.Empty;

            // Warn the user if the IP parameters are invalid
            IPConfiguration config =
                IPAddressValidator.ValidateIPConfig(
                    ipAddress: _persistentIPAddressControl.IPAddressInString,
                    netMask: _persistentSubnetControl.IPAddressInString,
                    gateway: _persistentGatewayControl.IPAddressInString,
                    errors: ref errorString);
            if (errorString.Length > 0)
            {
                MessageBox.Show(
                    errorString,
                    @"Invalid entry", MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );
                this.Enabled = true;
                return;
            }

            string userPrompt =
                string.Format("Camera configuration settings\r\n" +
                              @"IP address: {0}" + "\r\n" +
                              @"Subnet mask: {1}" + "\r\n" +
                              @"Default gateway: {2}." + "\r\n" +
                              "\r\n" +
                              @"This action will deinitialize the camera" + "\r\n" +
                              "\r\n" +
                              @"Do you want to proceed?", config.Address.ToString(), config.NetMask.ToString(), config.Gateway.ToString());
            DialogResult dlgResult = MessageBox.Show(userPrompt,
                                                     @"Confirm IP settings for camera",
                                                     MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            // Anything other than Yes, including closing the dialog, cancels.
            if (dlgResult != DialogResult.Yes)
            {
                this.Enabled = true;
                return;
            }

            // Write the ip configuration to the force ip registers
            // If the current persistent settings are different from the desired current setting, the settings must be set

            bool bDoFinalInvoke = false;
            try
            {
                _skipUpdate = true;


                string ipString = IPV4ToLongString(_persistentIPAddressControl.IPAddressInString);
                // The current address is read from the transport-layer map without a null check; a
                // failure lands in the catch below.
                long currIPNumber = _TLNodeMap.GetNode<GenApi.IInteger>("GevDeviceIPAddress").Value;
                long ipNumber;
                long.TryParse(ipString, out ipNumber);

                // Only the address is compared. For example, changing just the mask while keeping
                // the same address stops here, and no force registers are written.
                if (currIPNumber != ipNumber)
                {
                    if (IsWriteable(_GevForceIPAddress))
                    {
                        _GevForceIPAddress.Value = ipNumber;
                    }
                    string maskString = IPV4ToLongString(_persistentSubnetControl.IPAddressInString);
                    long.TryParse(maskString, out ipNumber);
                    if (IsWriteable(_GevForceSubnetMask))
                    {
                        _GevForceSubnetMask.Value = ipNumber;
                    }
                    string gatewayString = IPV4ToLongString(_persistentGatewayControl.IPAddressInString);
                    long.TryParse(gatewayString, out ipNumber);
                    if (IsWriteable(_GevForceDefaultGateway))
                    {
                        _GevForceDefaultGateway.Value = ipNumber;
                    }
                }
                else
                {
                    // Ip is unchanged, show message, nothing changed
                    MessageBox.Show(
                        @"The new IP is the same as the current IP, no settings will be changed"
                    );
                    bDoFinalInvoke = true;
                }

                

            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    string.Format("There was an error writing the current IP configuration to the camera. Error: {0}",
                        ex.Message),
                    @"Error writing IP configuration to camera", MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );
                bDoFinalInvoke = true;
            }
            finally
            {
                _skipUpdate = false;
            }

            // Stops after an error or the unchanged-address case; the camera stays initialized and
            // no command runs.
            if (bDoFinalInvoke)
            {
                this.Enabled = true;
                return;
            }

            // The camera should be disconnected before the action command or else
            // the settings will not get applied
            try
            {
                // Forcing _deinitRequired true makes Disconnect deinitialize even a camera this
                // control found already initialized.
                if (_camera.IsInitialized())
                {
                    _deinitRequired = true;
                    Disconnect();
                }
            }
            catch (Exception ex)
            {
                dlgResult = MessageBox.Show(
                        string.Format("There was an error deinitializing the camera.\n" +
                                      "Error:{0}\n \n " +
                                      "Current IP configuration was not set.", ex.Message),
                                      @"Failed to Deinitialize the Camera", MessageBoxButtons.OK,
                        MessageBoxIcon.Error
                    );
                this.Enabled = true;
                return;
            }

            GenApi.ICommand forceIP;

            try
            {
                // The command node is fetched by name at this point rather than cached with the
                // other handles.
                forceIP = _TLNodeMap.GetNode<GenApi.ICommand>("GevDeviceForceIP");
            }
            catch
            {
                MessageBox.Show(
                        string.Format("There was an error getting the Gev Device Force IP node. " +
                                     "Current IP configuration was not set"), 
                                     @"Failed to get command node", MessageBoxButtons.OK,
                        MessageBoxIcon.Error
                    );
                this.Enabled = true;
                return;
            }

            try
            {
                // Executing the command applies the force registers staged above.
                forceIP.Execute();
                
            }
            catch
            {
                
                MessageBox.Show(
                        string.Format("There was an error setting the current IP configuration."), 
                                     @"Failed to set current IP configuration", MessageBoxButtons.OK,
                        MessageBoxIcon.Error
                    );
                this.Enabled = true;
                return;
            }

            MessageBox.Show(
                @"Camera configuration was set successfully.",
                @"Success writing IP configuration to camera", MessageBoxButtons.OK,
                MessageBoxIcon.Information
            );
            this.Enabled = true;
            // Only the WPF-hosted constructor sets _parentWindow, so the camera constructor's
            // control stays open.
            if (_parentWindow != null)
            {
                _parentWindow.Close();
            }
            
        }

        /// <summary>
        /// Writes LLA to the camera when the user toggles it. Write errors are ignored silently,
        /// unlike the DHCP and persistent handlers, which show a message.
        /// </summary>
        private void checkBoxIpLLA_CheckedChanged(object sender, EventArgs e)
        {
            // Returns when the change came from the Populate methods rather than from the user.
            if (_populatingCameras) return;

            if (IsWriteable(_GevCurrentIPConfigurationLLA))
            {
                // Ignore possible exceptions as causing the register to be unwritable and thus 
                // the setting it is bound to not be updated)
                try
                {
                    _GevCurrentIPConfigurationLLA.Value = checkBoxIpLLA.Checked;
                } catch (Exception)
                { }
            }
        }

        private void checkBoxIpDHCP_CheckedChanged(object sender, EventArgs e)
        {
            if (_populatingCameras) return;

            try
            {
                if (IsWriteable(_GevCurrentIPConfigurationDHCP))
                {
                    _GevCurrentIPConfigurationDHCP.Value = checkBoxIpDHCP.Checked;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    string.Format("There was an error writing the IP configuration to the camera. Error: {0}",
                        ex.Message),
                    @"Error writing IP configuration to camera", MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );
            }
        }

        /// <summary>
        /// Writes the persistent-IP option, then refreshes the controls at once. Turning it on
        /// enables both buttons and the entry boxes; turning it off disables them, without waiting
        /// for a node update.
        /// </summary>
        private void checkBoxIpPersistent_CheckedChanged(object sender, EventArgs e)
        {
            if (_populatingCameras) return;

            try
            {
                if (IsWriteable(_GevCurrentIPConfigurationPersistentIP))
                {
                    _GevCurrentIPConfigurationPersistentIP.Value = checkBoxIpPersistent.Checked;
                }
                // Called directly as well, because the display must follow the check box even if
                // no Updated event arrives.
                UpdateControlStatus();
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    string.Format("There was an error writing the IP configuration to the camera. Error: {0}",
                        ex.Message),
                    @"Error writing IP configuration to camera", MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );
            }
        }

        private void panel4_Leave(object sender, EventArgs e)
        {
            if (_initializing) return;

            if (_persistentSubnetControl.IPAddressInString == @"0.0.0.0")
            {
                _persistentSubnetControl.IPAddressInString = @"255.255.0.0";
            }
        }
    }
}
