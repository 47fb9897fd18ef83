using System;
using System.Text;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Management;

namespace SpinnakerNET.GUI.WPFControls
{
    /// <summary>
    /// This class contains the IP address, subnet mask and default gateway
    /// of a network interface.
    /// </summary>
    internal class IPConfiguration
    {
        /// <summary>
        /// Holds the references as given; no checks are made on them.
        /// </summary>
        private IPAddress m_ipAddress;
        private IPAddress m_netMask;
        private IPAddress m_gateway;

        public IPConfiguration()
        {
            // Assign default IP address of 0.0.0.0
            byte[] ipBytes = new byte[4];
            m_ipAddress = new IPAddress(ipBytes);
            m_netMask = new IPAddress(ipBytes);
            m_gateway = new IPAddress(ipBytes);
        }
        public IPConfiguration(IPAddress ipAddress, IPAddress netMask, IPAddress gateway)
        {
            m_ipAddress = ipAddress;
            m_netMask = netMask;
            m_gateway = gateway;
        }
        public IPConfiguration(byte[] ipAddress, byte[] netMask, byte[] gateway)
        {
            // IPAddress(byte[]) accepts only 4- or 16-byte arrays and throws ArgumentException
            // otherwise.
            m_ipAddress = new IPAddress(ipAddress);
            m_netMask = new IPAddress(netMask);
            m_gateway = new IPAddress(gateway);
        }
        public IPAddress Address
        {
            get { return m_ipAddress; }
            set { m_ipAddress = value; }
        }
        public IPAddress NetMask
        {
            get { return m_netMask; }
            set { m_netMask = value; }
        }
        public IPAddress Gateway
        {
            get { return m_gateway; }
            set { m_gateway = value; }
        }
    }

    internal class IPAddressValidator
    {
        // Formats a mask as a dotted binary representation
        // where N.Q.D.W is the mask, N.0.0.0 to 0.0.0.W
        // are the bits, where N.Q.D are most significant
        // and W is the least significant bits.
        static string FormatMaskAsBinaryDotted(UInt32 mask)
        {
            string strMask;
            // GetBytes gives machine order. Reversing on little-endian puts the most significant
            // byte first. Example: 0xFFFFFF00 formats as 11111111.11111111.11111111.00000000.
            byte[] byMask = BitConverter.GetBytes(mask);

            if (BitConverter.IsLittleEndian)
                Array.Reverse(byMask);

            string[] dottedByte = new string[4];
            for (int i = 0; i < 4; i++)
            {
                dottedByte[i] = Convert.ToString(byMask[i], 2).PadLeft(8, '0');
            }
            strMask = String.Join(".", dottedByte);
            return strMask;
        }

        public static IPConfiguration ValidateIPConfig(
                string ipAddress, string netMask, string gateway, ref string errors)
        {
            // Check for unassigned IP 0.0.0.0;
            byte[] ipBytes = new byte[4];
            IPAddress unassigned = new IPAddress(ipBytes);
            IPConfiguration validConfig = new IPConfiguration();
            StringBuilder sb = new StringBuilder();

            // Check Enumerated  IP address
            IPAddress theIpAddress = new IPAddress(ipBytes);
            if (null == ipAddress || ipAddress.Equals(unassigned.ToString()))
            {
                sb.Append("Invalid IP address entered. Please enter a valid IPv4 address.\n");
            }
            else if (!(IPAddress.TryParse(ipAddress, out theIpAddress) &&
                (theIpAddress.AddressFamily == AddressFamily.InterNetwork)))
            {
                // TryParse also accepts IPv6 text, which the AddressFamily test rejects.
                sb.Append("Invalid IP address entered. Please enter a valid IPv4 address.\n");
            }

            // Check Subnet mask
            IPAddress subnet = new IPAddress(ipBytes);
            if (null == netMask)
            {
                sb.Append("Invalid subnet mask entered. Please enter a valid subnet mask.\n");
            }
            else if (!(IPAddress.TryParse(netMask, out subnet) &&
                (subnet.AddressFamily == AddressFamily.InterNetwork)))
            {
                sb.Append(
                    "Invalid subnet mask entered. Please enter a valid IPv4 address for the subnet mask.\n");
            }

            // Check default gateway
            IPAddress theGateway = new IPAddress(ipBytes);
            if ((gateway != null) && (!(IPAddress.TryParse(gateway, out theGateway) &&
                (theGateway.AddressFamily == AddressFamily.InterNetwork))))
            {
                sb.Append(
                    "Invalid default gateway IP address entered. " +
                    "Please enter a valid IPv4 address for the default gateway.\n");
            }

            // If any IP specific errors abort validation of subnet/gateway
            if (sb.Length > 0)
            {
                // Parse errors for all three fields are collected together. Every check after this
                // stops at the first failure and replaces errors rather than appending to it.
                errors = sb.ToString();
                return validConfig;
            }

            // Valid subnet must be 1+ contiguous bits (0 for host) followed by 0+ 0 bits (0 for network).
            // One way to detect it is to walk from least significant (LS) position to most significant (MS),
            // find contiguous 0 bits for the host, and from then, 1+ contiguous 1 bits for the network.
            // Finally, confirm the rest are 0's. Use binary AND with a mask.

            uint nBinarySubnet = (uint)IPAddress.NetworkToHostOrder((Int32)BitConverter.ToUInt32(subnet.GetAddressBytes(), 0));
            uint nBitmask = 1;
            uint nHostBits = 0;
            int nBitsLeft = 32;
            string strMaskDotted = Convert.ToString(nBinarySubnet, 2).PadLeft(32, '0');

            // Counts trailing zero bits. For 0xFFFFFF00 this gives 8 host bits and 24 bits left.
            // An all-zero mask uses all 32 and is rejected.
            while ((nBinarySubnet & nBitmask) == 0) // Get host bits (LS bits zero)
            {
                // Go to next right bit
                nBitmask <<= 1;
                nHostBits++;

                // Done if no bits left
                if ((--nBitsLeft) == 0)
                {
                    errors = string.Format(
                        "Invalid subnet mask entered. Missing network portion of mask. \nYou entered: " +
                        "{0}\nBinary: {1}\n", subnet, strMaskDotted);
                    return validConfig;
                }
            }

            // Get network bits
            uint nNetworkBits = 0;
            // Counts the run of ones that follows. For 0xFFFFFF00 it is 24 and ends with no bits
            // left.
            while ((nBinarySubnet & nBitmask) != 0)
            {
                // Go to next right bit
                nBitmask <<= 1;
                nNetworkBits++;

                // Done if no bits left
                if ((--nBitsLeft) == 0)
                    break;
            }
            if (nHostBits == 0)
            {
                errors = string.Format(
                    "Invalid subnet mask entered. Subnet mask must be a binary mask followed by contiguous 0's. " +
                    "\nYou entered: {0}\n(Binary): {1}\n", subnet, FormatMaskAsBinaryDotted(nBinarySubnet));
                return validConfig;
            }
            else if (nNetworkBits == 0)
            {
                errors = string.Format(
                    "Invalid subnet mask entered. Subnet mask must be a binary mask with contiguous 1's followed by " +
                    "contiguous 0's. \nYou entered: {0}\n(Binary): {1}\n", subnet, FormatMaskAsBinaryDotted(nBinarySubnet));
                return validConfig;
            }
            else if (nBitsLeft != 0)
            {
                errors = "Invalid subnet mask entered. Subnet mask must have contiguous 1's " +
                    "followed by contiguous 0's (no interleaved bits). " +
                    string.Format(
                    "\nYou entered: {0}\n(Binary): {1}\n",
                    subnet, FormatMaskAsBinaryDotted(nBinarySubnet));
                return validConfig;
            }

            // Check IP address is valid host
            uint nMask = (uint)~IPAddress.NetworkToHostOrder((Int32)BitConverter.ToUInt32(subnet.GetAddressBytes(), 0));
            uint ipHostBits = nMask & (uint)IPAddress.NetworkToHostOrder((Int32)BitConverter.ToUInt32(theIpAddress.GetAddressBytes(), 0));

            // All-zero host bits is the network address and all-one host bits is the broadcast
            // address. Neither can be assigned to the device.
            if (ipHostBits == 0)
            {
                errors = "Invalid IP address entered. Host portion cannot be zero.\n";
                return validConfig;
            }
            else if (ipHostBits == nMask)
            {
                errors = "Invalid IP address entered. Cannot use broadcast address for device.\n";
                return validConfig;
            }

            // If specified, check default gateway
            if (gateway != null && !gateway.Equals(unassigned.ToString()))
            {
                // Check gateway is on same network
                uint ipNetworkBits = ((uint)IPAddress.NetworkToHostOrder(
                    (Int32)BitConverter.ToUInt32(theIpAddress.GetAddressBytes(), 0))) & nBinarySubnet;
                uint gatewayNetworkBits = ((uint)IPAddress.NetworkToHostOrder(
                    (Int32)BitConverter.ToUInt32(theGateway.GetAddressBytes(), 0))) & nBinarySubnet;
                if (ipNetworkBits != gatewayNetworkBits)
                {
                    errors =
                        "Invalid default gateway address entered. Specified gateway is on a different subnet.\n";
                    return validConfig;
                }

                // Check validity of gateway
                uint gatewayHostBits = nMask & (uint)IPAddress.NetworkToHostOrder(
                    (Int32)BitConverter.ToUInt32(theGateway.GetAddressBytes(), 0));
                if (gatewayHostBits == 0)
                {
                    errors = "Invalid default gateway address entered. Host portion cannot be zero.\n";
                    return validConfig;
                }
                if (gatewayHostBits == nMask)
                {
                    errors = "Invalid default gateway address entered. Cannot use broadcast address for gateway.\n";
                    return validConfig;
                }
                // The network parts already match, so equal host bits mean the gateway and the
                // device address are the same.
                if (gatewayHostBits == ipHostBits)
                {
                    errors = "Invalid default gateway address entered. The default gateway address is the " +
                        "same as the IP address.\n";
                    return validConfig;
                }
            }

            // IP address and default gateway are valid
            validConfig = new IPConfiguration(theIpAddress, subnet, theGateway);
            return validConfig;
        }
    }
}
