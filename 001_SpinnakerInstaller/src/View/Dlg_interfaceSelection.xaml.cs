/*
 * Code-behind with no logic: the user control takes its elements and bindings from its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace SpinnakerInstaller.View
{
    /// <summary>
    /// Interaction logic for Dlg_interfaceSelection.xaml
    /// </summary>
    public partial class Dlg_interfaceSelection : System.Windows.Controls.UserControl
    {
        public Dlg_interfaceSelection()
        {
            // The generated loader that creates the markup's elements.
            InitializeComponent();
        }
    }
}
