using System.Reflection;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

[assembly: AssemblyTitle("SpinnakerInstaller")]
[assembly: AssemblyVersion("1.0.0.0")]

// Burn's managed host loads the assembly that BootstrapperCore.config names and creates the
// application type given here.
[assembly: BootstrapperApplication(typeof(SpinnakerInstaller.SpinnakerBA))]
