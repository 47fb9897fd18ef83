/*
 * Ready-to-install dialog whose button lets the user pick an install folder and writes the chosen
 * path to the shared view model's InstallPath.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Forms;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

namespace SpinnakerInstaller.View
{
    /// <summary>
    /// Interaction logic for Dlg_verifyReady.xaml
    /// </summary>
    public partial class Dlg_verifyReady : System.Windows.Controls.UserControl
    {
        private ViewModel.InstallViewModel ivm;
        public Dlg_verifyReady(ViewModel.InstallViewModel ivm)
        {
            InitializeComponent();
            this.ivm = ivm;
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            // The using block disposes the Windows Forms dialog after the choice is read.
            using (FolderBrowserDialog folderDialog = new FolderBrowserDialog())
            {
                // Browsing starts at the folder given for ProgramFiles on a 64-bit OS and at
                // ProgramFilesX86 otherwise.
                folderDialog.SelectedPath = Environment.Is64BitOperatingSystem ? Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) : // C:\Program Files
                                                Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86); // C:\Program Files(x86)
                DialogResult dialogResult = folderDialog.ShowDialog();
                // Cancelling or closing the dialog leaves InstallPath unchanged.
                if (dialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    ivm.InstallPath = folderDialog.SelectedPath;
                }
            }
        }
    }
}
