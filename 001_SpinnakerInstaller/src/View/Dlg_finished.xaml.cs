using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;

namespace SpinnakerInstaller.View
{
    /// <summary>
    /// Interaction logic for Dlg_finished.xaml
    /// </summary>
    public partial class Dlg_finished : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Burn variable holding the path of the engine's log file.
        /// </summary>
        private const string BurnBundleLogVariable = "WixBundleLog";

        public Dlg_finished()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Opens the engine's log in the program the shell associates with it. The link is shown
        /// only after a failure; without a log file it does nothing.
        /// </summary>
        private void LogLink_Click(object sender, RoutedEventArgs e)
        {
            var variables = SpinnakerBA.Model.Engine.StringVariables;
            try
            {
                if (variables.Contains(BurnBundleLogVariable))
                {
                    Process.Start(variables[BurnBundleLogVariable]);
                }
            }
            catch (System.ComponentModel.Win32Exception ex)
            {
                SpinnakerBA.Model.LogMessage("Could not open the log: " + ex.Message);
            }
        }
    }
}
