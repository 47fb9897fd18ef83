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

        /// <summary>The status-bar layout of the image view.</summary>
        internal static string StatusBarXml
        {
            get { return ReadText("StatusBar.xml"); }
        }

        private static System.Drawing.Bitmap s_logo;

        /// <summary>The image the view shows when no camera image is there.</summary>
        internal static System.Drawing.Bitmap logo
        {
            get
            {
                if (s_logo == null)
                {
                    using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("SpinnakerNET.GUI.Properties.logo.png"))
                    {
                        s_logo = new System.Drawing.Bitmap(stream);
                    }
                }
                return s_logo;
            }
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
