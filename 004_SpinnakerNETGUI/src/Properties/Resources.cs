using System.IO;
using System.Reflection;

namespace SpinnakerNET.GUI.Properties
{
    /// <summary>
    /// The assembly's embedded resources.
    /// </summary>
    internal static class Resources
    {
        /// <summary>The default GUI layout XML, used when neither the camera nor the working folder gives one.</summary>
        internal static string DefaultInput
        {
            get { return ReadText("DefaultInput.xml"); }
        }

        private static string ReadText(string name)
        {
            using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("SpinnakerNET.GUI.Properties." + name))
            using (StreamReader reader = new StreamReader(stream))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
