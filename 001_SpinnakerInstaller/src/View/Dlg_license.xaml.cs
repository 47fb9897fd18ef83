/*
 * License dialog that reads the license text from an RTF resource embedded in the running assembly
 * and loads it into the rich text box once the XAML is built.
 */
using System.Windows;
using System.Windows.Controls;
using System.Reflection;
using System.IO;


namespace SpinnakerInstaller.View
{
    /// <summary>
    /// Interaction logic for Dlg_license.xaml
    /// </summary>
    public partial class Dlg_license : System.Windows.Controls.UserControl
    {
        public Dlg_license()
        {
            InitializeComponent();

            Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("SpinnakerInstaller.View.Resources.eula_Spinnaker.rtf");
            LicenseRichText.Selection.Load(stream, DataFormats.Rtf);
        }
    }
}
