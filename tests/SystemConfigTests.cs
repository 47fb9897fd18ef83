/*
 * Tests run the built SpinnakerSystemConfig.exe as a child process under mono and check both the
 * printed message and the MMCSS Start value it leaves behind. MONO_REGISTRY_PATH points mono's
 * registry at a temporary folder. The constructor seeds that folder with Start = 2 in the XML
 * layout mono reads, and Dispose deletes it. Run returns the trimmed standard output once the
 * process has exited. StartValue reads the first value element from the file again on every
 * access.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace SpinnakerTests
{
    /// <summary>Runs the built SpinnakerSystemConfig.exe under Mono on a private registry folder.</summary>
    public class SystemConfigTests : IDisposable
    {
        private readonly string _registry = Directory.CreateTempSubdirectory("spinreg").FullName;

        // Mono keeps HKLM\SYSTEM\CurrentControlSet\Services\MMCSS as lower-case folders.
        private string ValuesFile => Path.Combine(_registry, "LocalMachine", "system", "currentcontrolset", "services", "mmcss", "values.xml");

        public SystemConfigTests()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(ValuesFile));
            File.WriteAllText(ValuesFile, "<values><value name=\"Start\" type=\"int\">2</value></values>");
        }

        public void Dispose() => Directory.Delete(_registry, true);

        private string Run(params string[] args)
        {
            // The program is taken from its project's bin folder for this build configuration and
            // the net48 target.
            string exe = Path.Combine(Paths.Root, "006_SpinnakerSystemConfig", "bin", Paths.Configuration, "net48", "SpinnakerSystemConfig.exe");
            var info = new ProcessStartInfo("mono") { RedirectStandardOutput = true };
            info.ArgumentList.Add(exe);
            foreach (string a in args) info.ArgumentList.Add(a);
            // Only the child process sees this private registry.
            info.Environment["MONO_REGISTRY_PATH"] = _registry;
            using Process p = Process.Start(info);
            // All output is read before WaitForExit, so a full pipe cannot stall the child.
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return output.Trim();
        }

        private string StartValue => System.Xml.Linq.XDocument.Load(ValuesFile).Root.Element("value").Value;

        [Fact]
        public void TrueDisablesMmcssAndFalseRestoresIt()
        {
            Assert.Equal("Succeeded to configure the system settings.", Run("true"));
            // "true" sets Start to 4, and "FALSE", in any letter case, restores 2.
            Assert.Equal("4", StartValue);
            Assert.Equal("Succeeded to configure the system settings.", Run("FALSE"));
            Assert.Equal("2", StartValue);
        }

        [Fact]
        public void MissingArgumentChangesNothing()
        {
            Assert.StartsWith("ERROR: Failed to Configure the system settings due to invalid argument", Run());
            // With no argument, the error is printed and Start keeps the seeded 2.
            Assert.Equal("2", StartValue);
        }
    }
}
