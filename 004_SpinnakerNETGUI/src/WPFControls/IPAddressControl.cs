using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Net;

namespace SpinnakerNET.GUI.WPFControls
{
    internal partial class IPAddressControl : UserControl
    {
        /// <summary>
        /// Cached octets. The IPAddressInByte getter overwrites these from the box text.
        /// OnTextChange updates one only when its box holds a value from 0 to 255.
        /// </summary>
        private byte ip1 = 0;
        private byte ip2 = 0;
        private byte ip3 = 0;
        private byte ip4 = 0;

        public IPAddressControl()
        {
            InitializeComponent();
            this.txtIP1.Text.Trim();
            this.txtIP2.Text.Trim();
            this.txtIP3.Text.Trim();
            this.txtIP4.Text.Trim();
        }

        // get the ip address from the 4 textboxes
        public IPAddress IPAddressInByte
        {
            get
            {
                if (
                byte.TryParse(this.txtIP1.Text, out ip1) &&
                byte.TryParse(this.txtIP2.Text, out ip2) &&
                byte.TryParse(this.txtIP3.Text, out ip3) &&
                byte.TryParse(this.txtIP4.Text, out ip4))
                {
                    byte[] ip = { ip1, ip2, ip3, ip4 };
                    return new IPAddress(ip);
                }
                else
                {
                    return IPAddress.None;
                }                
            }
            // Only the first four address bytes are shown, so an IPv4 address is expected. Each
            // Text assignment raises OnTextChange, which refreshes the cached octet and may move
            // focus to the next box.
            set
            {
                IPAddress ipaddress = value;
                byte[] ip = ipaddress.GetAddressBytes();
                this.txtIP1.Text = ip[0].ToString();
                this.txtIP2.Text = ip[1].ToString();
                this.txtIP3.Text = ip[2].ToString();
                this.txtIP4.Text = ip[3].ToString();
            }
        }

        // get the ip address from the 4 textboxes
        public string IPAddressInString
        {
            get
            {
                return IPAddressInByte.ToString();
            }
            // The parts are not checked here. OnTextChange zeroes or clamps each one as it is
            // assigned. Any parts past the fourth are ignored.
            set
            {
                string ipaddress = value;
                try
                {
                    string[] ip = ipaddress.Split('.');
                    this.txtIP1.Text = ip[0];
                    this.txtIP2.Text = ip[1];
                    this.txtIP3.Text = ip[2];
                    this.txtIP4.Text = ip[3];
                }
                catch
                {
                    // Reached when the value is null or has fewer than four parts. Boxes filled
                    // before the failure are reset as well.
                    this.txtIP1.Text = "0";
                    this.txtIP2.Text = "0";
                    this.txtIP3.Text = "0";
                    this.txtIP4.Text = "0";
                }
            }
        }

        /// <summary>
        /// Shared TextChanged handler for all four boxes. Writing Text inside it raises TextChanged
        /// again, so the handler re-enters. The replacement texts "0" and "255" both pass on that
        /// second run, which ends the recursion.
        /// </summary>
        private void OnTextChange(object sender, EventArgs e)
        {
            int textBoxNum = 0;
            int val = 0;
            byte ipbyte = 0;

            // check from which textbox
            if (sender.Equals(txtIP1)) textBoxNum = 1;
            if (sender.Equals(txtIP2)) textBoxNum = 2;
            if (sender.Equals(txtIP3)) textBoxNum = 3;
            if (sender.Equals(txtIP4)) textBoxNum = 4;

            // Any other sender leaves textBoxNum at 0 and falls to default, which does nothing.
            switch (textBoxNum)
            {
                case 1:
                    // Empty text also fails int.TryParse, so clearing a box turns it into "0" at
                    // once. A negative entry such as "-5" parses, fails the val >= 0 test below,
                    // and stays in the box with the cached octet unchanged.
                    if (!int.TryParse(txtIP1.Text, out val))
                    {
                        // letters are not allowed in ip address
                        txtIP1.Text = "0";
                    }
                    else
                    {
                        // address can only have 3 numbers
                        if (txtIP1.Text.Length > 3)
                        {
                            txtIP1.Text.Remove(3);
                        }
                        // make sure there's no negative or null inputs
                        if (txtIP1.Text.Length > 0 && val >= 0)
                        {
                            // max value for each part of an ip address is 255
                            if (val > 255)
                            {
                                // Example: typing "300" becomes "255". The nested call then moves
                                // focus, and this call continues with the 3-character text and
                                // moves it again.
                                txtIP1.Text = "255";
                                val = 255;
                            }
                            // automatically shift focus to next textbox if 3 numbers are entered
                            if (txtIP1.Text.Length == 3)
                            {
                                // Any 3-character entry, including "007", jumps ahead. SelectAll
                                // makes the next keystroke replace the next box's content.
                                this.txtIP2.SelectAll();
                                this.txtIP2.Focus();
                            }
                            // On failure, byte.TryParse sets ipbyte to 0.
                            byte.TryParse(txtIP1.Text, out ipbyte);
                            ip1 = ipbyte;
                        }
                    }
                    break;
                case 2:
                    if (!int.TryParse(txtIP2.Text, out val))
                    {
                        // letters are not allowed in ip address
                        txtIP2.Text = "0";
                    }
                    else
                    {
                        // address can only have 3 numbers
                        if (txtIP2.Text.Length > 3)
                        {
                            txtIP2.Text.Remove(3);
                        }
                        // make sure there's no negative or null inputs
                        if (txtIP2.Text.Length > 0 && val >= 0)
                        {
                            // max value for each part of an ip address is 255
                            if (val > 255)
                            {
                                txtIP2.Text = "255";
                                val = 255;
                            }
                            // automatically shift focus to next textbox if 3 numbers are entered
                            if (txtIP2.Text.Length == 3)
                            {
                                this.txtIP3.SelectAll();
                                this.txtIP3.Focus();
                            }
                            byte.TryParse(txtIP2.Text, out ipbyte);
                            ip2 = ipbyte;
                        }
                    }
                    break;
                case 3:
                    if (!int.TryParse(txtIP3.Text, out val))
                    {
                        // letters are not allowed in ip address
                        txtIP3.Text = "0";
                    }
                    else
                    {
                        // address can only have 3 numbers
                        if (txtIP3.Text.Length > 3)
                        {
                            txtIP3.Text.Remove(3);
                        }
                        // make sure there's no negative or null inputs
                        if (txtIP3.Text.Length > 0 && val >= 0)
                        {
                            // max value for each part of an ip address is 255
                            if (val > 255)
                            {
                                txtIP3.Text = "255";
                                val = 255;
                            }
                            // automatically shift focus to next textbox if 3 numbers are entered
                            if (txtIP3.Text.Length == 3)
                            {
                                this.txtIP4.SelectAll();
                                this.txtIP4.Focus();
                            }
                            byte.TryParse(txtIP3.Text, out ipbyte);
                            ip3 = ipbyte;
                        }
                    }
                    break;
                case 4:
                    if (!int.TryParse(txtIP4.Text, out val))
                    {
                        // letters are not allowed in ip address
                        txtIP4.Text = "0";
                    }
                    else
                    {
                        // address can only have 3 numbers
                        if (txtIP4.Text.Length > 3)
                        {
                            txtIP4.Text.Remove(3);
                        }
                        // make sure there's no negative or null inputs
                        if (txtIP4.Text.Length > 0 && val >= 0)
                        {
                            // max value for each part of an ip address is 255
                            if (val > 255)
                            {
                                txtIP4.Text = "255";
                                val = 255;
                            }
                            // The last box has no next box, so there is no focus jump.
                            byte.TryParse(txtIP4.Text, out ipbyte);
                            ip4 = ipbyte;
                        }
                    }
                    break;
                default:
                    break;
            }
        }

    }
}
