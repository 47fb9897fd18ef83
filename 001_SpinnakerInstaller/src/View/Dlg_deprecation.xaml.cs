/*
 * A WPF user control with no code of its own; its XAML defines everything shown.
 */
using System.Windows;
using System.Windows.Controls;

namespace SpinnakerInstaller.View
{
    /// <summary>
    /// Interaction logic for Dlg_deprecation.xaml
    /// </summary>
    public partial class Dlg_deprecation : System.Windows.Controls.UserControl
    {
        public Dlg_deprecation()
        {
            InitializeComponent();
        }
    }
}
