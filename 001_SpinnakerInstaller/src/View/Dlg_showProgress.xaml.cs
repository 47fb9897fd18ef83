/*
 * WPF user control without logic; its XAML markup supplies the content and every binding.
 */
using System.Windows;
using System.Windows.Controls;

namespace SpinnakerInstaller.View
{
    /// <summary>
    /// Interaction logic for Dlg_showProgress.xaml
    /// </summary>
    public partial class Dlg_showProgress : System.Windows.Controls.UserControl
    {
        public Dlg_showProgress()
        {
            InitializeComponent();
        }
    }
}
