/*
 * Sets the Start value of the Windows MMCSS service in the registry from a command-line flag. Main
 * checks the argument count and administrator membership, then calls ConfigureSystemSettings,
 * which writes only when the stored value must change. Main catches and prints any exception from
 * that call.
 */
using System;
using System.Security.Principal;
using Microsoft.Win32;

namespace SpinnakerSystemConfig
{
    public class SpinnakerSystemConfig
    {
        private const string mmcssRegRoot = @"SYSTEM\CurrentControlSet\Services\MMCSS";
        private const string mmcssRegKeyName = "Start";

        public static void Main(string[] args)
        {
            // Exactly one argument is accepted; anything else prints an error and leaves the
            // registry untouched.
            if (args.Length != 1)
            {
                Console.WriteLine("ERROR: Failed to Configure the system settings due to invalid argument inputs...");
                return;
            }

            if (IsAdminRole())
            {
                try
                {
                    // Only "true", in any letter case, enables; any other text, such as "1" or
                    // "yes", disables.
                    ConfigureSystemSettings(args[0].ToLower().Equals("true"));

                    Console.WriteLine("Succeeded to configure the system settings.");
                }
                catch (Exception ex)
                {
                    Console.WriteLine("ERROR: Failed to configure the system settings due to " + ex.Message);
                }
            }
            else
            {
                Console.WriteLine("ERROR: Admin privilege is needed for system settings configuration.");
            }
        }

        static private Boolean IsAdminRole()
        {
            Boolean isAdmin = false;

            using (WindowsIdentity user = WindowsIdentity.GetCurrent())
            {
                isAdmin = (new WindowsPrincipal(user)).IsInRole(WindowsBuiltInRole.Administrator);
            }

            return isAdmin;
        }

        static private void ConfigureSystemSettings(Boolean enableGigEOptimization)
        {
            // If the key is missing this returns null and nothing is written, yet Main still
            // prints success.
            using (RegistryKey registryRoot = Registry.LocalMachine.OpenSubKey(mmcssRegRoot, true))
            {
                if (registryRoot != null)
                {
                    // If Start is absent this is null, and the Equals calls below then throw,
                    // which Main reports.
                    Object regValue = registryRoot.GetValue(mmcssRegKeyName);
                    if (enableGigEOptimization)
                    {
                        // Start value 4 is the disabled service start type; any other stored value
                        // is overwritten.
                        if (!regValue.Equals(4))
                        {
                            registryRoot.SetValue(mmcssRegKeyName, "4", RegistryValueKind.DWord);
                        }
                    }
                    else
                    {
                        if (regValue.Equals(4))
                        {
                            // Value 2 selects automatic start, whatever the value was before it
                            // became 4.
                            registryRoot.SetValue(mmcssRegKeyName, "2", RegistryValueKind.DWord);
                        }
                    }
                    registryRoot.Close();
                }
            }
        }
    }
}
