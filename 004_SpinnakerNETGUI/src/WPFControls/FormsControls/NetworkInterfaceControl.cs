/*
 * A WinForms control that shows one network adapter's IPv4 settings and writes changed ones back
 * through WMI. SetAdapter fills the fields from the adapter's NetworkInterface properties and
 * remembers the adapter in _adapter. The Apply button then validates a static setting with
 * IPAddressValidator, finds the WMI configuration whose SettingID equals the adapter's Id, and
 * calls EnableDHCP, or EnableStatic followed by SetGateways. The button starts disabled and is
 * enabled only by SetAdapter with a non-null adapter, so SetAdapter must come first. Results,
 * validation errors and exceptions all end in message boxes; nothing is thrown to the caller.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Management;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Windows.Forms;

namespace SpinnakerNET.GUI.WPFControls.FormsControls
{
    /// <summary>
    /// Sets a network adapter's IPv4 configuration: DHCP, or a static address, subnet mask and
    /// default gateway, applied through the adapter's Win32_NetworkAdapterConfiguration.
    /// </summary>
    internal class NetworkInterfaceControl : UserControl
    {
        /// <summary>
        /// Fixed pixel layout: the three address boxes at x 115 line up with the captions the
        /// constructor adds at x 25, one row every 30 pixels.
        /// </summary>
        private readonly Label _name = new Label { Location = new Point(10, 10), Size = new Size(320, 20) };
        private readonly RadioButton _dhcp = new RadioButton { Text = "Obtain an IP address automatically (DHCP)", Location = new Point(10, 35), AutoSize = true };
        private readonly RadioButton _static = new RadioButton { Text = "Use the following IP address:", Location = new Point(10, 60), AutoSize = true, Checked = true };
        private readonly IPAddressControl _address = new IPAddressControl { Location = new Point(115, 85) };
        private readonly IPAddressControl _mask = new IPAddressControl { Location = new Point(115, 115) };
        private readonly IPAddressControl _gateway = new IPAddressControl { Location = new Point(115, 145) };
        /// <summary>
        /// Stays disabled until SetAdapter gets a non-null adapter, so Apply never runs with
        /// _adapter null.
        /// </summary>
        private readonly Button _apply = new Button { Text = "Apply", Location = new Point(255, 185), Enabled = false };
        /// <summary>
        /// The adapter last given to SetAdapter; Apply matches its Id against each WMI
        /// configuration's SettingID.
        /// </summary>
        private NetworkInterface _adapter;

        public NetworkInterfaceControl()
        {
            Size = new Size(340, 220);
            Controls.AddRange(new Control[] { _name, _dhcp, _static, _address, _mask, _gateway, _apply,
                new Label { Text = "IP address:", Location = new Point(25, 90), AutoSize = true },
                new Label { Text = "Subnet mask:", Location = new Point(25, 120), AutoSize = true },
                new Label { Text = "Default gateway:", Location = new Point(25, 150), AutoSize = true } });
            // Only _static needs a handler: the two radio buttons exclude each other, so checking
            // DHCP unchecks _static, fires this event and disables the three address boxes.
            _static.CheckedChanged += (sender, e) => _address.Enabled = _mask.Enabled = _gateway.Enabled = _static.Checked;
            _apply.Click += (sender, e) => Apply();
        }

        /// <summary>Shows the adapter's IPv4 settings; null shows that no adapter was found.</summary>
        public void SetAdapter(NetworkInterface adapter)
        {
            _adapter = adapter;
            _apply.Enabled = adapter != null;
            if (adapter == null)
            {
                _name.Text = "The network adapter was not found.";
                return;
            }
            IPInterfaceProperties properties = adapter.GetIPProperties();
            IPv4InterfaceProperties ipv4 = properties.GetIPv4Properties();
            // Takes the first IPv4 address and the first IPv4 gateway; IPv6 entries are skipped.
            UnicastIPAddressInformation address = properties.UnicastAddresses.FirstOrDefault(a => a.Address.AddressFamily == AddressFamily.InterNetwork);
            GatewayIPAddressInformation gateway = properties.GatewayAddresses.FirstOrDefault(g => g.Address.AddressFamily == AddressFamily.InterNetwork);
            _name.Text = adapter.Name + " (" + adapter.Description + ")";
            _dhcp.Checked = ipv4 != null && ipv4.IsDhcpEnabled;
            // Set explicitly so the address boxes are enabled or disabled to match the adapter's
            // current mode.
            _static.Checked = !_dhcp.Checked;
            _address.IPAddressInByte = address == null ? IPAddress.Any : address.Address;
            _mask.IPAddressInByte = address == null ? IPAddress.Any : address.IPv4Mask;
            _gateway.IPAddressInByte = gateway == null ? IPAddress.Any : gateway.Address;
        }

        /// <summary>
        /// Turns DHCP on, or sets the static address and mask and then the gateway (left out when
        /// 0.0.0.0), and shows the methods' result codes (0: done, 1: done after a restart).
        /// </summary>
        private void Apply()
        {
            string errors = null;
            // In DHCP mode nothing is validated and config stays null; the WMI branch below reads
            // null as the choice to enable DHCP.
            IPConfiguration config = _static.Checked
                ? IPAddressValidator.ValidateIPConfig(_address.IPAddressInString, _mask.IPAddressInString, _gateway.IPAddressInString, ref errors)
                : null;
            // Any error text from the validator stops here, before WMI is touched.
            if (errors != null)
            {
                MessageBox.Show(errors, "Adapter Configuration", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            try
            {
                using (ManagementClass configurations = new ManagementClass("Win32_NetworkAdapterConfiguration"))
                {
                    // Enumerates every adapter configuration and picks the one whose SettingID is
                    // the same string as NetworkInterface.Id.
                    ManagementObject configuration = configurations.GetInstances().Cast<ManagementObject>().FirstOrDefault(c => (string)c["SettingID"] == _adapter.Id);
                    string result;
                    if (configuration == null)
                    {
                        result = "The adapter's configuration was not found.";
                    }
                    else if (config == null)
                    {
                        // InvokeMethod returns the WMI method's return value, which is appended to
                        // the message as text.
                        result = "EnableDHCP returned " + configuration.InvokeMethod("EnableDHCP", null) + ".";
                    }
                    else
                    {
                        // EnableStatic takes arrays of addresses and masks; exactly one of each is
                        // passed here.
                        result = "EnableStatic returned " + configuration.InvokeMethod("EnableStatic",
                            new object[] { new[] { config.Address.ToString() }, new[] { config.NetMask.ToString() } }) + ".";
                        if (!config.Gateway.Equals(IPAddress.Any))
                        {
                            // The second array holds the metric for each gateway; the single
                            // gateway gets 1.
                            result += " SetGateways returned " + configuration.InvokeMethod("SetGateways",
                                new object[] { new[] { config.Gateway.ToString() }, new ushort[] { 1 } }) + ".";
                        }
                    }
                    MessageBox.Show(result, "Adapter Configuration");
                }
            }
            catch (Exception ex)
            {
                // Any exception from the WMI lookup or calls is shown here instead of being
                // thrown.
                MessageBox.Show(ex.Message, "Adapter Configuration", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
