using System.IO;

namespace SpinnakerTests
{
    /// <summary>Where the repository and the built projects are, seen from the test assembly.</summary>
    internal static class Paths
    {
        public static readonly string Root = FindRoot();

#if DEBUG
        public const string Configuration = "Debug";
#else
        public const string Configuration = "Release";
#endif

        private static string FindRoot()
        {
            var dir = new DirectoryInfo(System.AppContext.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "Directory.Build.props")))
                dir = dir.Parent;
            return dir.FullName;
        }
    }
}
