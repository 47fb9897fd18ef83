/*
 * Wraps the WiX Burn engine for the WPF installer UI. Each string property reads or writes one
 * named Burn bundle variable and returns null when that variable is not defined. The two directory
 * properties also expand bracketed variable references through the engine. Engine and Command are
 * looked up through the BootstrapperApplication passed to the constructor, so the model itself
 * keeps only the window handle, the planned action and FinalResult. Callers attach the view with
 * SetWindowHandle, call PlanAction with a LaunchAction and then ApplyAction, which hands the
 * stored handle to the engine.
 */
using System;
using System.Windows;
using System.Windows.Interop;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

namespace SpinnakerInstaller.Model
{
    /// <summary>
    /// Defines the BootstrapperApplicationModel class, which consumes the engine
    /// from the bootstrapper application and provides an interface to the XAML application.
    /// </summary>
    public class BootstrapperApplicationModel
    {

        #region Constants

        /// <summary>
        /// Each constant is the exact name of a Burn bundle variable and must match the name
        /// declared in the bundle authoring; if it does not, Contains reports false and the
        /// matching getter returns null.
        /// </summary>
        private const string BurnBundleInstallDirectoryVariable = "InstallFolder";
        private const string BurnBundleUninstallerDirectoryVariable = "UNINSTALLER_PATH";
        private const string BurnBundleInstallerPlatform = "BundlePlatform";
        private const string BurnBundleInstallerType = "InstallerType";
        private const string BurnBundleBundleKey = "BundleKey";
        private const string BurnBundleInstallerName = "InstallProductName";
        private const string BurnBundleRemoval = "Removal";
        private const string BurnBundleOperatingSystemName = "OperatingSystemName";
        private const string BurnBundleInstallDriverUsbCam3Signed = "InstallUSBCam3Signed";
        private const string BurnBundleUninstallDriverUsbCam3Signed = "UninstallUSBCam3Signed";
        private const string BurnBundleInstallDriverUsbCamSigned = "InstallUSBCamSigned";
        private const string BurnBundleUninstallDriverUsbCamSigned = "UninstallUSBCamSigned";
        private const string BurnBundleInstallDriverPGRLWFSigned = "InstallPGRLWFSigned";
        private const string BurnBundleUninstallDriverPGRLWFSigned = "UninstallPGRLWFSigned";
        private const string BurnBundleInstallSaperaKey = "InstallSaperaKey";
        private const string BurnBundleZenritroCommonComponentsFlag = "ZenritroCommonComponentsFlag";
        private const string BurnBundleGigeVisionInterfaceFlag = "GigeVisionInterfaceFlag";
        private const string BurnBundleGEVEnable = "EnableGEVInterfaces";
        private const string BurnBundleGEVAutoAssignIPEnable= "EnableGEVAutoAssignIP";

        #endregion  

        /// <summary>
        /// Parent window handle passed to Engine.Apply; it stays IntPtr.Zero until SetWindowHandle
        /// runs.
        /// </summary>
        private IntPtr hwnd;

        public string UninstallerDirectory
        {
            get
            {
                // Contains is checked first so an undefined variable yields null; a defined value
                // goes through FormatString, so a stored "[ProgramFilesFolder]App" comes back with
                // the bracketed reference replaced by the folder path.
                return (this.Engine.StringVariables.Contains(BurnBundleUninstallerDirectoryVariable) ?
                    this.Engine.FormatString(this.Engine.StringVariables[BurnBundleUninstallerDirectoryVariable]) : null);
            }

            set
            {
                // Stores the raw string; bracketed references in it are only expanded when the
                // value is read back through the getter.
                this.Engine.StringVariables[BurnBundleUninstallerDirectoryVariable] = value;
            }
        }
        public string InstallDirectory
        {

            get
            {
                // Same lookup as UninstallerDirectory, so reading right after a set can return a
                // different string than was written if the value contained variable references.
                return (this.Engine.StringVariables.Contains(BurnBundleInstallDirectoryVariable) ?
                        this.Engine.FormatString(this.Engine.StringVariables[BurnBundleInstallDirectoryVariable]) : null);

            }

            set
            {
                this.Engine.StringVariables[BurnBundleInstallDirectoryVariable] = value;
            }

        }

        /// <summary>
        /// Gets the platform of the bundle.
        /// </summary>
        public string InstallerPlatform
        {
            get
            {
                // Unlike the two directory properties, this and the other flag getters return the
                // stored text as is, without FormatString.
                return (this.Engine.StringVariables.Contains(BurnBundleInstallerPlatform) ? this.Engine.StringVariables[BurnBundleInstallerPlatform] : null);
            }
        }

        /// <summary>
        /// Read-only, like InstallerPlatform, InstallerName and BundleKey, so this model offers no
        /// way to change these values.
        /// </summary>
        public string InstallerType
        {
            get { 
                return (this.Engine.StringVariables.Contains(BurnBundleInstallerType) ? this.Engine.StringVariables[BurnBundleInstallerType] : null);
            }
        }

        public string InstallerName
        {
            get
            {
                return (this.Engine.StringVariables.Contains(BurnBundleInstallerName) ? this.Engine.StringVariables[BurnBundleInstallerName] : null);
            }
        }
        public string Removal
        {
            get
            {
                return (this.Engine.StringVariables.Contains(BurnBundleRemoval) ? this.Engine.StringVariables[BurnBundleRemoval] : null);

            }
            set
            {
                // Assigning through the indexer creates the Burn variable if it is absent or
                // overwrites it, so later reads through Engine see the new value.
                this.Engine.StringVariables[BurnBundleRemoval] = value;
            }
        }
        public string BundleKey {
            get
            {
                return (this.Engine.StringVariables.Contains(BurnBundleBundleKey) ? this.Engine.StringVariables[BurnBundleBundleKey] : null);

            }

        }
        public string OperatingSystemName
        {
            get
            {
                return (this.Engine.StringVariables.Contains(BurnBundleOperatingSystemName) ? this.Engine.StringVariables[BurnBundleOperatingSystemName] : null);

            }
            set
            {
                this.Engine.StringVariables[BurnBundleOperatingSystemName] = value;
            }

        }

        /// <summary>
        /// Driver install and uninstall flags come in pairs, but each one is a separate variable,
        /// and setting one leaves its partner unchanged.
        /// </summary>
        public string InstallUSBCam3Signed
        {
            get
            {
                return (this.Engine.StringVariables.Contains(BurnBundleInstallDriverUsbCam3Signed) ? this.Engine.StringVariables[BurnBundleInstallDriverUsbCam3Signed] : null);

            }
            set
            {
                this.Engine.StringVariables[BurnBundleInstallDriverUsbCam3Signed] = value;
            }

        }
        public string UninstallUSBCam3Signed
        {
            get
            {
                return (this.Engine.StringVariables.Contains(BurnBundleUninstallDriverUsbCam3Signed) ? this.Engine.StringVariables[BurnBundleUninstallDriverUsbCam3Signed] : null);

            }
            set
            {
                this.Engine.StringVariables[BurnBundleUninstallDriverUsbCam3Signed] = value;
            }

        }

        public string InstallSaperaKey
        {
            get
            {
                return (this.Engine.StringVariables.Contains(BurnBundleInstallSaperaKey) ? this.Engine.StringVariables[BurnBundleInstallSaperaKey] : null);

            }
            set
            {
                this.Engine.StringVariables[BurnBundleInstallSaperaKey] = value;
            }

        }

        public string ZenritroCommonComponentsFlag
        {
            get
            {
                return (this.Engine.StringVariables.Contains(BurnBundleZenritroCommonComponentsFlag) ? this.Engine.StringVariables[BurnBundleZenritroCommonComponentsFlag] : null);

            }
            set
            {
                this.Engine.StringVariables[BurnBundleZenritroCommonComponentsFlag] = value;
            }

        }

        public string GigeVisionInterfaceFlag
        {
            get
            {
                return (this.Engine.StringVariables.Contains(BurnBundleGigeVisionInterfaceFlag) ? this.Engine.StringVariables[BurnBundleGigeVisionInterfaceFlag] : null);

            }
            set
            {
                this.Engine.StringVariables[BurnBundleGigeVisionInterfaceFlag] = value;
            }

        }

        /// <summary>
        /// The GigE Vision enable flags are stored as strings like every other variable here, so
        /// callers choose the text form of the flag value.
        /// </summary>
        public string EnableGEVInterfaces
        {
            get
            {
                return (this.Engine.StringVariables.Contains(BurnBundleGEVEnable) ? this.Engine.StringVariables[BurnBundleGEVEnable] : null);

            }
            set
            {
                this.Engine.StringVariables[BurnBundleGEVEnable] = value;
            }

        }

        public string EnableGEVAutoAssignIP
        {
            get
            {
                return (this.Engine.StringVariables.Contains(BurnBundleGEVAutoAssignIPEnable) ? this.Engine.StringVariables[BurnBundleGEVAutoAssignIPEnable] : null);

            }
            set
            {
                this.Engine.StringVariables[BurnBundleGEVAutoAssignIPEnable] = value;
            }

        }

        public string InstallUSBCamSigned
        {
            get
            {
                return (this.Engine.StringVariables.Contains(BurnBundleInstallDriverUsbCamSigned) ? this.Engine.StringVariables[BurnBundleInstallDriverUsbCamSigned] : null);

            }
            set
            {
                this.Engine.StringVariables[BurnBundleInstallDriverUsbCamSigned] = value;
            }

        }
        public string UninstallUSBCamSigned
        {
            get
            {
                return (this.Engine.StringVariables.Contains(BurnBundleUninstallDriverUsbCamSigned) ? this.Engine.StringVariables[BurnBundleUninstallDriverUsbCamSigned] : null);

            }
            set
            {
                this.Engine.StringVariables[BurnBundleUninstallDriverUsbCamSigned] = value;
            }

        }

        public string InstallPGRLWFSigned
        {
            get
            {
                return (this.Engine.StringVariables.Contains(BurnBundleInstallDriverPGRLWFSigned) ? this.Engine.StringVariables[BurnBundleInstallDriverPGRLWFSigned] : null);

            }
            set
            {
                this.Engine.StringVariables[BurnBundleInstallDriverPGRLWFSigned] = value;
            }

        }
        public string UninstallPGRLWFSigned
        {
            get
            {
                return (this.Engine.StringVariables.Contains(BurnBundleUninstallDriverPGRLWFSigned) ? this.Engine.StringVariables[BurnBundleUninstallDriverPGRLWFSigned] : null);

            }
            set
            {
                this.Engine.StringVariables[BurnBundleUninstallDriverPGRLWFSigned] = value;
            }

        }

        /// <summary>
        /// Read from BootstrapperApplication on every access rather than cached.
        /// </summary>
        public Command Command
        {
            get { return BootstrapperApplication.Command; }
        }


        /// <summary>
        /// Every variable property goes through this getter, which dereferences the
        /// BootstrapperApplication set in the constructor each time it is read.
        /// </summary>
        public Engine Engine
        {
            get { return BootstrapperApplication.Engine; }
        }


        /// <summary>
        /// Gets or sets the BootstrapperApplicationModel launch operation.
        /// </summary>
        public LaunchAction PlannedAction { get; set; }
        

        /// <summary>
        /// Initializes a new instance of the BootstrapperApplicationModel class.
        /// </summary>
        /// <param name="bootstrapperApplication">Bootstrapper application for which the model is being constructed.</param>
        public BootstrapperApplicationModel(BootstrapperApplication bootstrapperApplication)
        {
            // Only the application reference is kept; Engine and Command are resolved through it
            // on demand.
            this.BootstrapperApplication = bootstrapperApplication;
            // A zero handle lets ApplyAction run even if no window has been attached yet.
            this.hwnd = IntPtr.Zero;
        }


        /// <summary>
        /// Gets the reference to the bootstrapper application.
        /// </summary>
        public BootstrapperApplication BootstrapperApplication { get; private set; }
        

        /// <summary>
        /// Gets or sets the final result for the setup.
        /// </summary>
        public Int32 FinalResult { get; set; }
        

        /// <summary>
        /// Sets the window handle for dialogs.
        /// </summary>
        /// <param name="view">Window element.</param>
        public void SetWindowHandle(Window view)
        {
            // WindowInteropHelper.Handle is IntPtr.Zero until the window's native handle has been
            // created, so calling this before the view exists leaves hwnd at zero.
            this.hwnd = new WindowInteropHelper(view).Handle;
        }
        

        /// <summary>
        /// Plans the given action.
        /// </summary>
        /// <param name="action">Action to execute in the plan.</param>
        public void PlanAction(LaunchAction action)
        {
            // The action is recorded before planning starts, so PlannedAction already holds it
            // while the engine plans.
            this.PlannedAction = action;
            // Plan only builds the engine's plan; nothing is installed or removed until
            // ApplyAction calls Apply.
            this.BootstrapperApplication.Engine.Plan(action);
        }

        
        /// <summary>
        /// Applies the current plan.
        /// </summary>
        public void ApplyAction()
        {
            // Uses whatever hwnd holds at this moment, so SetWindowHandle has to run first for the
            // engine to get the view as its parent window.
            this.BootstrapperApplication.Engine.Apply(this.hwnd);
        }
        

        /// <summary>
        /// Logs a message to the Engine.
        /// </summary>
        /// <param name="message">Message to log.</param>
        public void LogMessage(string message)
        {
            // Every message is written at LogLevel.Standard, because this method offers no way to
            // choose another level.
            this.BootstrapperApplication.Engine.Log(LogLevel.Standard, message);
        }
    }
}
