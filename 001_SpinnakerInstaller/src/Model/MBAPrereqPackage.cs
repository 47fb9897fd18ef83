using System.Xml.Linq;

namespace SpinnakerInstaller.Model
{
    /// <summary>
    /// Defines the MBAPrereqPackage class, which provides the
    /// the package ID of the msi that is a prerequisite to be installed
    /// </summary>
    public class MBAPrereqPackage
    {
        public string PackageId
        {
            get;
            set;
        }
        /// <summary>
        /// MBAPrereqPackage constructor
        /// </summary>
        /// <param name="element">
        /// MBAPrereqPackage element from the ApplicationData XML
        /// </param>
        public MBAPrereqPackage(XElement element)
        {
            // PackageId is required. If the attribute is missing, Attribute returns null and
            // reading Value throws.
            PackageId = element.Attribute("PackageId").Value;
        }
    }
}
