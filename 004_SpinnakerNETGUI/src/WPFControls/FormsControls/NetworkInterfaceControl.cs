using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Windows.Forms;

namespace SpinnakerNET.GUI.WPFControls.FormsControls
{
    /// <summary>
    /// Shows the IP configuration of a network adapter: its name, MAC address, DHCP state,
    /// IPv4 addresses with their masks, and gateways. Changing the adapter's settings is left to
    /// the operating system's tools.
    /// </summary>
    internal class NetworkInterfaceControl : UserControl
    {
        private readonly TextBox _text = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };

        public NetworkInterfaceControl()
        {
            Controls.Add(_text);
        }

        /// <summary>Shows the adapter's configuration; null shows that no adapter was found.</summary>
        public void SetAdapter(NetworkInterface adapter)
        {
            if (adapter == null)
            {
                _text.Text = "The network adapter was not found.";
                return;
            }
            IPInterfaceProperties properties = adapter.GetIPProperties();
            IPv4InterfaceProperties ipv4 = properties.GetIPv4Properties();
            string lines = "Name: " + adapter.Name + "\r\n"
                + "Description: " + adapter.Description + "\r\n"
                + "MAC address: " + string.Join(":", adapter.GetPhysicalAddress().GetAddressBytes().Select(b => b.ToString("X2"))) + "\r\n"
                + "DHCP enabled: " + (ipv4 != null && ipv4.IsDhcpEnabled) + "\r\n";
            foreach (UnicastIPAddressInformation address in properties.UnicastAddresses.Where(a => a.Address.AddressFamily == AddressFamily.InterNetwork))
            {
                lines += "IP address: " + address.Address + " / " + address.IPv4Mask + "\r\n";
            }
            foreach (GatewayIPAddressInformation gateway in properties.GatewayAddresses)
            {
                lines += "Gateway: " + gateway.Address + "\r\n";
            }
            _text.Text = lines;
        }
    }
}
