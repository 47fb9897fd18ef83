/*
 * Holds three unrelated helpers. CenteredUniformGrid is a WPF panel that lays its children out row
 * by row in a fixed number of columns, sizes each column and row to its widest and tallest member,
 * and centers the whole block and each child within its cell. SystemEventListener turns the
 * interface arrival and removal callbacks of its ManagedSystemEventHandler base into .NET events.
 * UtilityClass converts between dotted IPv4 strings and integers, formats 64-bit MAC values as hex
 * strings, and converts numbers to and from base-2 strings.
 */
using System;
using System.Net.NetworkInformation;
using System.Windows.Controls;
using System.Windows;

namespace SpinnakerNET.GUI
{
    /// <summary>
    /// A grid displaying its children in uniform sized cells and attempts to center everything.
    /// </summary>
    public class CenteredUniformGrid : Panel
    {
        /// <summary>
        /// Identifies the Columns dependency property.
        /// </summary>
        public static readonly DependencyProperty ColumnsProperty =
            DependencyProperty.Register(
                "Columns",
                typeof(int),
                typeof(CenteredUniformGrid),
                new FrameworkPropertyMetadata(0, FrameworkPropertyMetadataOptions.AffectsMeasure),
                new ValidateValueCallback(ValidateColumns));

        /// <summary>
        /// Identifies the FallbackCellWidth dependency property.
        /// </summary>
        public static readonly DependencyProperty FallbackCellWidthProperty =
            DependencyProperty.Register(
                "FallbackCellWidth",
                typeof(double),
                typeof(CenteredUniformGrid),
                new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsMeasure));

        /// <summary>
        /// Identifies the FallbackCellHeight dependency property.
        /// </summary>
        public static readonly DependencyProperty FallbackCellHeightProperty =
            DependencyProperty.Register(
                "FallbackCellHeight",
                typeof(double),
                typeof(CenteredUniformGrid),
                new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsMeasure));

        /// <summary>
        /// Gets or sets the number of columns to display.
        /// If 0, a single column is used.
        /// </summary>
        public int Columns
        {
            get => (int)GetValue(ColumnsProperty);
            set => SetValue(ColumnsProperty, value);
        }

        /// <summary>
        /// Opportunity to set the width used when panel has no children
        /// </summary>
        public double FallbackCellWidth
        {
            get => (double)GetValue(FallbackCellWidthProperty);
            set => SetValue(FallbackCellWidthProperty, value);
        }

        /// <summary>
        /// Opportunity to set the height used when panel has no children
        /// </summary>
        public double FallbackCellHeight
        {
            get => (double)GetValue(FallbackCellHeightProperty);
            set => SetValue(FallbackCellHeightProperty, value);
        }

        private static bool ValidateColumns(object value)
        {
            int iValue = (int)value;
            // Rejects negative column counts, so WPF throws an ArgumentException from SetValue
            // instead of storing the value; zero is allowed and the layout treats it as one
            // column.
            return iValue >= 0;
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            if (InternalChildren.Count == 0)
            {
                // With no children the panel asks for FallbackCellWidth by FallbackCellHeight,
                // both 0 by default.
                return new Size(FallbackCellWidth, FallbackCellHeight);
            }
            int columns = Columns;
            if (columns == 0)
            {
                columns = 1;
            }

            // Measure each child, allowing as much space as it wants.
            int rows = (int)Math.Ceiling(((double)InternalChildren.Count) / columns);
            Size inf = new Size(double.PositiveInfinity, double.PositiveInfinity);
            foreach (UIElement child in InternalChildren)
            {
                child.Measure(inf);
            }
            double totalwidth = 0;
            double totalheight = 0;
            // Requested width is the widest row's summed child widths, and requested height is the
            // sum of each row's tallest child. Example: five children and Columns = 2 give ceil(5
            // / 2) = 3 rows, the last holding only the fifth child.
            for (int y = 0; y < rows; y++)
            {
                double width = 0;
                double rheight = 0;
                for (int x = 0; x < columns; x++)
                {
                    int index = (y * columns) + x;
                    // Stops the final row early when the children run out before the column count
                    // is reached.
                    if (index >= InternalChildren.Count)
                    {
                        break;
                    }

                    UIElement child = InternalChildren[index];
                    width = width + child.DesiredSize.Width;
                    rheight = Math.Max(rheight, child.DesiredSize.Height);
                }

                totalwidth = Math.Max(totalwidth, width);
                totalheight = totalheight + rheight;
            }

            // availableSize is never consulted, so the panel may ask for more than it was offered.
            return new Size(totalwidth, totalheight);
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            if (InternalChildren.Count == 0)
            {
                return finalSize;
            }

            int columns = Columns;
            if (columns == 0)
            {
                columns = 1;
            }

            int rows = (int)Math.Ceiling(((double)InternalChildren.Count) / columns);
            // Here widths are kept per column: each column is as wide as its widest child across
            // all rows, so cells line up vertically.
            double[] rowHeights = new double[rows];
            double[] columnWidths = new double[columns];

            for (int y = 0; y < rows; y++)
            {
                for (int x = 0; x < columns; x++)
                {
                    int index = (y * columns) + x;
                    if (index >= InternalChildren.Count)
                    {
                        break;
                    }

                    UIElement child = InternalChildren[index];
                    rowHeights[y] = Math.Max(rowHeights[y], child.DesiredSize.Height);
                    columnWidths[x] = Math.Max(columnWidths[x], child.DesiredSize.Width);
                }
            }

            double totalRowsWidth = 0.0;
            double totalRowHeight = 0.0;
            foreach (double width in columnWidths)
            {
                totalRowsWidth = totalRowsWidth + width;
            }

            foreach (double height in rowHeights)
            {
                totalRowHeight = totalRowHeight + height;
            }

            // Offsets that center the block: with finalSize 300 wide and columns totalling 200,
            // left is (300 - 200) / 2 = 50. When finalSize is smaller than the block these become
            // negative and it overhangs both sides equally.
            double left = (finalSize.Width - totalRowsWidth) / 2;
            double top = (finalSize.Height - totalRowHeight) / 2;
            double top2 = top;
            for (int y = 0; y < rows; y++)
            {
                double left2 = left;
                for (int x = 0; x < columns; x++)
                {
                    int index = (y * columns) + x;
                    if (index >= InternalChildren.Count)
                    {
                        break;
                    }

                    UIElement child = InternalChildren[index];
                    double colWidth = columnWidths[x];
                    double rowHeight = rowHeights[y];

                    // center the child in the available space
                    double x2 = left2 + (colWidth - child.DesiredSize.Width) / 2.0;
                    double y2 = top2 + (rowHeight - child.DesiredSize.Height) / 2.0;

                    // Each child is arranged at its desired size, not stretched to fill its cell.
                    child.Arrange(new Rect(x2, y2, child.DesiredSize.Width, child.DesiredSize.Height));
                    // Advances to the next column's left edge; top2 advances by the row's height
                    // once the row is done.
                    left2 = left2 + colWidth;
                }

                top2 = top2 + rowHeights[y];
            }

            // Claims the whole final size even when the children occupy less.
            return finalSize;
        }
    }

    /// <summary>
    /// window event system listener
    /// </summary>
    public class SystemEventListener : ManagedSystemEventHandler
    {
        public delegate void InterfaceArrival(IManagedInterface iface);
        public delegate void InterfaceRemoval(IManagedInterface iface);

        public event InterfaceArrival InterfaceArrivalHandler;
        public event InterfaceRemoval InterfaceRemovalHandler;

        protected override void OnInterfaceArrival(IManagedInterface iface)
        {
            // Raises only when a handler is attached; with none, the callback from the base class
            // is ignored.
            if (InterfaceArrivalHandler != null)
            {
                InterfaceArrivalHandler(iface);
            }
        }
        protected override void OnInterfaceRemoval(IManagedInterface iface)
        {
            if (InterfaceRemovalHandler != null)
            {
                InterfaceRemovalHandler(iface);
            }
        }
    }

    /// <summary>
    /// some auxilliary functions
    /// </summary>
    internal static class UtilityClass
    {
        /// <summary>
        /// convert a long to an IP in a string format
        /// </summary>
        public static string LongToIP(long longIP)
        {
            string ip = string.Empty;
            for (int i = 0; i < 4; i++)
            {
                int num = (int)(longIP / Math.Pow(256, (3 - i)));
                longIP = longIP - (long)(num * Math.Pow(256, (3 - i)));
                if (i == 0)
                    ip = num.ToString();
                else
                    ip = ip + "." + num.ToString();
            }

            return ip;
        }

        /// <summary>
        /// convert an IP string to a long
        /// </summary>
        public static long IP2Long(string ip)
        {
            double num = 0;
            if (!string.IsNullOrEmpty(ip))
            {
                string[] ipBytes = ip.Split('.');
                for (int i = ipBytes.Length - 1; i >= 0; i--)
                {
                    // Each part is reduced modulo 256 and weighted by 256 to the power 3 - i, so
                    // the first part is the most significant; parts 1, 2, 3 and 4 sum to 16909060.
                    // A null or empty string yields 0, and a part that is not an integer makes
                    // int.Parse throw.
                    num += ((int.Parse(ipBytes[i]) % 256) * Math.Pow(256, (3 - i)));
                }
            }
            return (long)num;
        }

        /// <summary>
        /// convert a long MAC address to a MAC Address string
        /// </summary>
        public static string LongToMacAddressString(long macHex)
        {
            byte[] macAddressByte = BitConverter.GetBytes(macHex);
            // On a little-endian machine GetBytes puts the lowest byte first, so reversing puts
            // the most significant byte first for printing.
            Array.Reverse(macAddressByte);
            string macAddressString = BitConverter.ToString(macAddressByte).Replace("-", "::");
            if (macAddressString.StartsWith("00::00::"))
                macAddressString = macAddressString.Substring(8);
            return macAddressString;
        }

        public static string MacAddressToLongString(string macaddress)
        {
            // Strips every colon, so both single and doubled separators collapse to a bare hex
            // string.
            return macaddress.Replace(":", "");
        }

        public static string IntegerToBinaryString(long input)
        {
            // Base-2 text without leading zeros; a negative input prints its full 64-bit
            // two's-complement form.
            return Convert.ToString(input, 2);
        }

        public static string BinaryToIntegerString(string input)
        {
            // Parses at most 32 binary digits into an int. A 32-digit string starting with 1 comes
            // out negative, and longer or non-binary input makes Convert throw.
            return Convert.ToInt32(input, 2).ToString();
        }

        /// <summary>
        /// convert a long to an IP in a string format
        /// </summary>
        public static string LongToIPV4String(long longIP)
        {
            string ip = string.Empty;
            for (int i = 0; i < 4; i++)
            {
                // Same base-256 split as LongToIP, giving the dotted form with the most
                // significant part first.
                int num = (int)(longIP / Math.Pow(256, (3 - i)));
                longIP = longIP - (long)(num * Math.Pow(256, (3 - i)));
                if (i == 0)
                    ip = num.ToString();
                else
                    ip = ip + "." + num.ToString();
            }

            return ip;
        }


        /// <summary>
        /// convert an IP string to a long
        /// </summary>
        public static string IPV4ToLongString(string ip)
        {
            double num = 0;
            if (!string.IsNullOrEmpty(ip))
            {
                string[] ipBytes = ip.Split('.');
                for (int i = ipBytes.Length - 1; i >= 0; i--)
                {
                    num += ((int.Parse(ipBytes[i]) % 256) * Math.Pow(256, (3 - i)));
                }
            }
            // Same weighting as IP2Long, returned as decimal text instead of a number.
            return ((long)num).ToString();
        }
    }
}
