/*
 * A WPF user control whose constructor only loads the content that its XAML declares.
 */
using System.Windows;
using System.Windows.Controls;

namespace SpinnakerInstaller.View
{
    /// <summary>
    /// Interaction logic for Dlg_welcome.xaml
    /// </summary>
    public partial class Dlg_welcome : System.Windows.Controls.UserControl
    {
        public Dlg_welcome()
        {
            InitializeComponent();
        }
    }
}
