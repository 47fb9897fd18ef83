/*
 * A plain WPF user control; all it displays and binds is declared in its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace SpinnakerInstaller.View
{
    /// <summary>
    /// Interaction logic for Dlg_newerDetected.xaml
    /// </summary>
    public partial class Dlg_newerDetected : System.Windows.Controls.UserControl
    {
        public Dlg_newerDetected()
        {
            InitializeComponent();
        }
    }
}
