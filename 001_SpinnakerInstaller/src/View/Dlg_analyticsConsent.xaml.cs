/*
 * A WPF user control whose layout and behaviour come entirely from its paired XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace SpinnakerInstaller.View
{
    /// <summary>
    /// Interaction logic for Dlg_analyticsConsent.xaml
    /// </summary>
    public partial class Dlg_analyticsConsent : System.Windows.Controls.UserControl
    {
        public Dlg_analyticsConsent()
        {
            // Builds the elements declared in the XAML before the control is used.
            InitializeComponent();
        }
    }
}
