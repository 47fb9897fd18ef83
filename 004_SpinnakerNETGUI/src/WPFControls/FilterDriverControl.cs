/*
 * Shows and changes the state of the VALVOBEX filter driver for one Spinnaker interface, with a
 * status summary for a second filter driver. Install and enable state is read from enumeration
 * nodes in the interface's transport-layer node map, while changes are made by launching the
 * DriverInstaller_v140.exe helper from the application folder and waiting for it to exit. After
 * every checkbox change and every Refresh click, UpdateVALVOBEXFilterDriverControls re-reads the
 * node map, resets both checkboxes without re-firing their handlers, and rebuilds the status text
 * from the helper's "/q" output. The checkboxes therefore always end up showing what the node map
 * reports, not what the user clicked.
 */
using Microsoft.Win32;
using SpinnakerNET.GenApi;
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace SpinnakerNET.GUI.WPFControls
{
    internal partial class FilterDriverControl : UserControl
    {
        /// <summary>
        /// Set once by the constructor; every status check reads this interface's transport-layer
        /// node map.
        /// </summary>
        private IManagedInterface _currInterface;

        /// <summary>
        /// Constructing the control already launches the helper with "/q" and blocks until it
        /// exits, because the final step below refreshes the status.
        /// </summary>
        public FilterDriverControl(IManagedInterface currInterface)
        {
            InitializeComponent();
            // Must be assigned before the refresh call, which reads the node map through this
            // field.
            _currInterface = currInterface;
            UpdateVALVOBEXFilterDriverControls();
        }

        /// <summary>
        /// Update the controls of the VALVOBEX filter driver controls with its current status
        /// </summary>
        private void UpdateVALVOBEXFilterDriverControls()
        {
            //Stop listening for checkbox changed events when updating checkbox to prevent following
            //listeners from triggering a reset of checkbox status if triggering even in [UninstallFilterDriver(),
            //ToggleVALVOBEXFilterDriver()]
            chk_InstallFilterDriver.CheckedChanged -= chk_InstallFilterDriver_CheckedChanged;
            chk_enableFilterDriver.CheckedChanged -= chk_enableFilterDriver_CheckedChanged;

            // The checkbox takes the state reported by the node map, not the user's click. For
            // example, if the user ticks install and then answers No, this re-read returns false
            // and the box is cleared without starting an uninstall.
            chk_InstallFilterDriver.Checked = IsVALVOBEXFilterDriverInstalled();
            chk_enableFilterDriver.Checked = IsVALVOBEXFilterDriverEnabled();

            // Because the handlers were removed first, adding them back leaves exactly one
            // subscription per checkbox, however many times this method runs.
            chk_InstallFilterDriver.CheckedChanged += chk_InstallFilterDriver_CheckedChanged;
            chk_enableFilterDriver.CheckedChanged += chk_enableFilterDriver_CheckedChanged;
            
            // Runs the helper on the UI thread, so every refresh waits until the query process
            // exits.
            QueryFilterDriverStatus();
        }

        private static string GetDriverInstallerName()
        {
            // The helper is started by full path from the application folder rather than from
            // InstallDir.
            string name = "DriverInstaller";

            // Gives "<startup folder>\DriverInstaller_v140.exe", the one executable behind
            // install, uninstall, enable, disable and query.
            return Path.Combine(Application.StartupPath, name + "_v140.exe");
        }

        /// <summary>
        /// Returns true when the status enum is readable and holds any entry other than
        /// "NotSupported". If the node is missing or unreadable, it returns false.
        /// </summary>
        internal bool IsVALVOBEXFilterDriverInstalled()
        {
            INodeMap TLDeviceNodeMap = _currInterface.GetTLNodeMap();
            // Discards cached node values, so a state change made by the helper since the last
            // read is picked up.
            TLDeviceNodeMap.InvalidateNodes();

            IEnum tlStatusCategoryPtr = TLDeviceNodeMap.GetNode<IEnum>("VALVOBEXFilterDriverStatus");

            if (tlStatusCategoryPtr != null && tlStatusCategoryPtr.IsReadable)
            {
                // Integer values are compared, so any state other than "NotSupported" counts as
                // installed, including a disabled driver.
                IEnumEntry filterSupportStatus = tlStatusCategoryPtr.GetEntryByName("NotSupported");

                if (tlStatusCategoryPtr.Value == filterSupportStatus.Value)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Uses the same rule as the VALVOBEX check, applied to the second driver's status node.
        /// Its result only feeds the last line of the status text.
        /// </summary>
        internal bool IsZenritroGigeVisionFilterDriverInstalled()
        {
            INodeMap TLDeviceNodeMap = _currInterface.GetTLNodeMap();
            TLDeviceNodeMap.InvalidateNodes();

            IEnum tlStatusCategoryPtr = TLDeviceNodeMap.GetNode<IEnum>("ZenritroGigeVisionFilterDriverStatus");

            if (tlStatusCategoryPtr != null && tlStatusCategoryPtr.IsReadable)
            {
                IEnumEntry filterSupportStatus = tlStatusCategoryPtr.GetEntryByName("NotSupported");

                if (tlStatusCategoryPtr.Value == filterSupportStatus.Value)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// The caller sees no result from this method. Whether the install worked is learned only
        /// when the controls are refreshed afterwards.
        /// </summary>
        private void InstallFilterDriver()
        {
            if (IsVALVOBEXFilterDriverInstalled())
            {
                return;
            }

            bool installDetected = false;

            // Verify installation before install
            DialogResult userAnswer = MessageBox.Show("This will install the NorraTor GigE Filter Driver on " + "all adapters on your system. Do you wish to proceed?", "Confirm filter driver installation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (userAnswer == DialogResult.No)
            {
                return;
            }

            // Detect path to driver file
            string driverPath = string.Empty;
            RegistryKey root = Registry.LocalMachine;

            // When this key is absent, the OS and bitness checks are skipped, driverPath stays
            // empty, and the user goes straight to the browse prompt below.
            RegistryKey spinnakerKey = root.OpenSubKey(@"SOFTWARE\Zenritro\Spinnaker");

            Version version = System.Environment.OSVersion.Version;

            if (spinnakerKey != null)
            {
                String osFolderPath = String.Empty;
                String bitnessFolderPath = String.Empty;

                // Maps Major.Minor to a folder name: 6.1 gives "Windows 7" and 6.2 gives "Windows
                // 8". Any other pair, such as 10.0, shows an error and returns without offering to
                // browse.
                if (version.Major == 6 && version.Minor == 1)
                {
                    osFolderPath = "Windows 7";
                }
                else if (version.Major == 6 && version.Minor == 2)
                {
                    osFolderPath = "Windows 8";
                }
                else
                {
                    MessageBox.Show(string.Format("Unable to detect appropriate OS version. " +
                        "Values:{0}.{1}", version.Major, version.Minor), "Error detecting OS version",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // IntPtr.Size reflects the bitness of this process, not of the OS. A 32-bit
                // process picks "driver" even on a 64-bit system.
                if (IntPtr.Size == 4) // 4 bytes equals 32 bits
                {
                    bitnessFolderPath = "driver";
                }
                else if (IntPtr.Size == 8) // 8 bytes equals 64 bits
                {
                    bitnessFolderPath = "driver64";
                }

                // Argument {2} (bitness) comes before {1} (OS). InstallDir is concatenated with no
                // separator added, giving for example InstallDir + "driver64\signed\Windows
                // 7\PGRLWF\MelremexLwf.inf".
                driverPath = string.Format("{0}{2}\\signed\\{1}\\PGRLWF\\MelremexLwf.inf",
                    (string)spinnakerKey.GetValue("InstallDir"), osFolderPath, bitnessFolderPath);

                // installDetected is true only when the registry-derived file exists. Otherwise
                // the browse prompt below runs.
                if (!File.Exists(driverPath))
                {
                    installDetected = false;
                }
                else
                {
                    installDetected = true;
                }
            }

            // If still no driver file detected, prompt for user to choose install location
            if (!installDetected)
            {
                // Reached when the registry key is missing or the computed file is absent.
                // Answering No ends the install with nothing changed.
                DialogResult dialogResult = MessageBox.Show(string.Format("No driver file detcted.{1}" +
                                    "{1}Would you like to manually browse to the driver file location?", driverPath, Environment.NewLine),
                                    "Error detecting driver file", MessageBoxButtons.YesNo, MessageBoxIcon.Error);

                if (dialogResult == DialogResult.No)
                {
                    return;
                }

                FolderBrowserDialog folderDialog = new FolderBrowserDialog();
                folderDialog.Description = "Select folder containing MelremexLwf.inf";
                folderDialog.RootFolder = Environment.SpecialFolder.MyComputer;

                if (folderDialog.ShowDialog() == DialogResult.OK)
                {
                    // The chosen folder is not checked here. The existence test below covers it.
                    driverPath = folderDialog.SelectedPath + "\\MelremexLwf.inf";
                }
                else
                {
                    return;
                }
            }

            // Check for driver file again after user input
            if (!File.Exists(driverPath))
            {
                // Reached only after browsing to a folder without MelremexLwf.inf. The message
                // shows the path that was tried, and answering Yes opens the SDK download page in
                // the default browser.
                DialogResult dialogResult = MessageBox.Show(string.Format("No driver found at following location.{1}{0}" +
                    " {1}{1}Would you like to visit the download page to obtain the latest Spinnaker SDK?", driverPath, Environment.NewLine),
                    "Error detecting driver file", MessageBoxButtons.YesNo, MessageBoxIcon.Error);

                if (dialogResult == DialogResult.Yes)
                {
                    Process.Start("https://downloads.example/spinnaker-sdk/");
                }
            }
            else
            {
                // The path is quoted because it can contain spaces, for example
                // "...\signed\Windows 7\PGRLWF\MelremexLwf.inf", giving /i /p "<path>" /lwf.
                string argstring = "/i /p \"" + driverPath + "\" /lwf";

                Process process = new Process();

                ProcessStartInfo startInfo = new ProcessStartInfo(GetDriverInstallerName(), argstring);
                // Shell execute is required for the "runas" verb set below, which requests
                // elevation for the helper.
                startInfo.UseShellExecute = true;
                startInfo.CreateNoWindow = true;
                startInfo.WindowStyle = ProcessWindowStyle.Hidden;
                process.StartInfo = startInfo;
                process.StartInfo.Verb = "runas";

                try
                {
                    // Waiting for exit keeps the later re-read from running before the helper has
                    // finished. If the start fails, for example because elevation is declined, the
                    // method ends with no message.
                    process.Start();
                    process.WaitForExit();
                }
                catch (Exception e)
                {
                }

            }
        }

        /// <summary>
        /// Returns true only when the value equals the "Enabled" entry. An installed but disabled
        /// driver, a missing node or an unreadable node all give false.
        /// </summary>
        internal bool IsVALVOBEXFilterDriverEnabled()
        {
            INodeMap TLDeviceNodeMap = _currInterface.GetTLNodeMap();
            TLDeviceNodeMap.InvalidateNodes();

            IEnum tlStatusCategoryPtr = TLDeviceNodeMap.GetNode<IEnum>("VALVOBEXFilterDriverStatus");

            if (tlStatusCategoryPtr != null && tlStatusCategoryPtr.IsReadable)
            {
                IEnumEntry filterSupportStatus = tlStatusCategoryPtr.GetEntryByName("Enabled");

                if (tlStatusCategoryPtr.Value == filterSupportStatus.Value)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Applies the same "Enabled" comparison to the second driver's status node.
        /// </summary>
        internal bool IsZenritroGigeVisionFilterDriverEnabled()
        {
            INodeMap TLDeviceNodeMap = _currInterface.GetTLNodeMap();
            TLDeviceNodeMap.InvalidateNodes();

            IEnum tlStatusCategoryPtr = TLDeviceNodeMap.GetNode<IEnum>("ZenritroGigeVisionFilterDriverStatus");

            if (tlStatusCategoryPtr != null && tlStatusCategoryPtr.IsReadable)
            {
                IEnumEntry filterSupportStatus = tlStatusCategoryPtr.GetEntryByName("Enabled");

                if (tlStatusCategoryPtr.Value == filterSupportStatus.Value)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Enable or disable the VALVOBEX filter driver
        /// </summary>
        /// <param name="enable">true=enable/false=disable</param>
        private bool ToggleVALVOBEXFilterDriver(bool enable)
        {
            // When the driver is not installed, nothing is launched. The refresh that follows
            // clears a ticked enable box again.
            if (!IsVALVOBEXFilterDriverInstalled())
            {
                return false;
            }

            bool success = true;
            // true gives "/e /lwf" and false gives "/d /lwf".
            string argstring = string.Format("{0} {1}", enable ? "/e" : "/d", "/lwf");

            Process process = new Process();

            ProcessStartInfo startInfo = new ProcessStartInfo(GetDriverInstallerName(), argstring);
            startInfo.UseShellExecute = true;
            startInfo.CreateNoWindow = true;
            startInfo.WindowStyle = ProcessWindowStyle.Hidden;
            process.StartInfo = startInfo;
            process.StartInfo.Verb = "runas";

            try
            {
                process.Start();
                process.WaitForExit();
            }
            catch (Exception e)
            {
                // The result only tells whether the helper could be started and waited on. The
                // helper's exit code is not read.
                success = false;
            }
            return success;
        }

        /// <summary>
        /// Uninstall the VALVOBEX filter driver on all adapters detected
        /// </summary>
        private void UninstallFilterDriver()
        {
            // Without an installed driver, no confirmation is shown and the helper is not started.
            if (!IsVALVOBEXFilterDriverInstalled())
            {
                return;
            }

            DialogResult userAnswer = MessageBox.Show("This will uninstall the VALVOBEX GigE Filter Driver on " + "all adapters on your system. Do you wish to proceed?", "Confirm filter driver uninstallation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (userAnswer == DialogResult.No)
            {
                return;
            }

            // These arguments are passed to the helper unchanged; it performs the uninstall.
            string argstring = "/u /lwf /dnt"; 

            Process process = new Process();

            ProcessStartInfo startInfo = new ProcessStartInfo(GetDriverInstallerName(), argstring);
            startInfo.UseShellExecute = true;
            startInfo.CreateNoWindow = true;
            startInfo.WindowStyle = ProcessWindowStyle.Hidden;
            process.StartInfo = startInfo;
            process.StartInfo.Verb = "runas";

            try
            {
                process.Start();
                process.WaitForExit();
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Query the driver installer for current filter driver status
        /// </summary>
        private void QueryFilterDriverStatus()
        {
            Process process = new Process();

            ProcessStartInfo startInfo = new ProcessStartInfo(GetDriverInstallerName(), "/q");
            // Redirecting standard output requires shell execute to be off, so this call differs
            // from the other launches.
            startInfo.UseShellExecute = false;
            startInfo.CreateNoWindow = true;
            startInfo.WindowStyle = ProcessWindowStyle.Hidden;
            startInfo.RedirectStandardOutput = true;
            process.StartInfo = startInfo;
            process.StartInfo.Verb = "runas";

            string outputError = string.Empty;

            try
            {
                process.Start();
                process.WaitForExit();

                // Holds the helper's console text for the pattern matching below. If the start
                // throws, it stays empty and both lists report no interfaces.
                outputError = process.StandardOutput.ReadToEnd();
            }
            catch (Exception e)
            {
            }

            // Status output
            string output_valvobex = string.Empty;
            string output_tgv = string.Empty;

            // The installed line comes from the node map, not from the helper's output.
            if (IsVALVOBEXFilterDriverInstalled())
            {
                output_valvobex += "VALVOBEX Filter Driver: Installed\r\n\r\n";
            }
            else
            {
                output_valvobex += "VALVOBEX Filter Driver: Not installed\r\n\r\n";
            }

            // Regex outputError and report which interfaces are disabled/enabled
            Regex enabledRegex = new Regex("on interface [\\d+] is enabled");
            // Each match's own text is listed, not the whole output line it was found in.
            Regex disabledRegex = new Regex("on interface [\\d+] is disabled");

            MatchCollection enabledMatches = enabledRegex.Matches(outputError);
            MatchCollection disableMatches = disabledRegex.Matches(outputError);

            output_valvobex += "Enabled interfaces:\r\n";

            // An empty match set prints a placeholder line, so each section always has at least
            // one entry under its heading.
            if (enabledMatches.Count != 0)
            {
                foreach(var item in enabledMatches)
                {
                    // For a Match, ToString returns the matched text.
                    output_valvobex += item.ToString() + "\r\n";
                }
                output_valvobex += "\r\n";
            }
            else
            {
                output_valvobex += "No enabled interfaces\r\n\r\n";
            }

            output_valvobex += "Disabled interfaces:\r\n";

            if (disableMatches.Count != 0)
            {
                foreach (var item in disableMatches)
                {
                    output_valvobex += item.ToString() + "\r\n";
                }
            }
            else
            {
                output_valvobex += "No disabled interfaces\r\n";
            }

            // A separator, then one line for the second driver, so the text box shows both
            // drivers' status together.
            output_valvobex += "------------------------------------------\r\n\r\n";

            if (IsZenritroGigeVisionFilterDriverInstalled())
            {
                output_tgv += "Zenritro Gige Vision Filter Driver: Installed\r\n";
            }
            else
            {
                output_tgv += "Zenritro Gige Vision Filter Driver: Not installed\r\n";
            }

            // Replaces the previous text completely. Nothing is appended across refreshes.
            txt_filterStatus.Text = output_valvobex + output_tgv;
        }

        /// <summary>
        /// The cursor is set directly rather than through a background task, because the whole
        /// install or uninstall runs on the UI thread.
        /// </summary>
        private void chk_InstallFilterDriver_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                if (chk_InstallFilterDriver.Checked)
                {
                    // A tick starts an install and an untick starts an uninstall. Either one can
                    // end early at a confirmation prompt.
                    InstallFilterDriver();
                }
                else
                {
                    UninstallFilterDriver();
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // In the finally block, the refresh runs even if the install or uninstall throws,
                // so the checkbox always ends up matching the node map.
                UpdateVALVOBEXFilterDriverControls();
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// A tick enables the driver and an untick disables it. The refresh afterwards corrects the
        /// box when nothing changed. For example, ticking while the driver is not installed makes
        /// the toggle return false, and the box is cleared again.
        /// </summary>
        private void chk_enableFilterDriver_CheckedChanged(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.AppStarting;

            if (chk_enableFilterDriver.Checked)
            {
                ToggleVALVOBEXFilterDriver(true);
            }
            else
            {
                ToggleVALVOBEXFilterDriver(false);
            }

            UpdateVALVOBEXFilterDriverControls();
            Cursor.Current = Cursors.Default;
        }

        private void btn_queryFilter_Click(object sender, EventArgs e)
        {
            // Re-reads the node map and runs the helper's query again, without changing the driver
            // state.
            UpdateVALVOBEXFilterDriverControls();
        }
    }
}
