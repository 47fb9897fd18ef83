/*
 * Feature selection dialog that stores the install view model it is given, so the dialog can reach
 * the shared install state.
 */
using System.Windows;
using System.Windows.Controls;

namespace SpinnakerInstaller.View
{
    /// <summary>
    /// Interaction logic for Dlg_featureSelection.xaml
    /// </summary>
    public partial class Dlg_featureSelection : System.Windows.Controls.UserControl
    {
        private ViewModel.InstallViewModel ivm;
        public Dlg_featureSelection(ViewModel.InstallViewModel ivm)
        {
            InitializeComponent();
            this.ivm = ivm;
        }
    }
}
