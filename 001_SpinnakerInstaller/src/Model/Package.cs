using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace SpinnakerInstaller.Model
{
    /// <summary>
    /// One bundle package with its detected and requested state. For an MSI, its features go in
    /// FeatureList. Neither constructor fills that list.
    /// </summary>
    public class Package
    {
        #region Properties

        // For all packages (MSIs and EXEs)
        private string id;
        public string Id
        {
            get { return id; }
            set { id = value; }
        }
        private string Name 
        { 
            get; 
            set; 
        }
        private string Description 
        {
            get; 
            set; }
        private System.Version Version 
        {
            get;
            set;
        }
        private Microsoft.Tools.WindowsInstallerXml.Bootstrapper.PackageState currentState;
        public Microsoft.Tools.WindowsInstallerXml.Bootstrapper.PackageState CurrentState
        {
            get { return currentState; }
            set { currentState = value; }
        }
        private Microsoft.Tools.WindowsInstallerXml.Bootstrapper.RequestState requestedState;
        public Microsoft.Tools.WindowsInstallerXml.Bootstrapper.RequestState RequestedState
        {
            get { return requestedState; }
            set { requestedState = value; }
        }

        // For MSIs only, not exes
        private uint installedSize {
            get;
            set;
        }
        private List<Feature> featureList;
        /// <summary>
        /// There is no setter, so the list instance never changes after construction. Callers add
        /// features to it in place.
        /// </summary>
        public List<Feature> FeatureList
        {
            get { return featureList; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Package constructor that creates a new empty Package object
        /// </summary>
        public Package()
        {
            // Only the list is created. Id stays null and both states keep their enum defaults.
            featureList = new List<Feature>();
        }

        /// <summary>
        /// Creates a new Package object based on information contained in the information element
        /// </summary>
        /// <param name="element">
        /// XML element containing information about a Msi Package, supplied from ApplicationData.XML
        /// </param>
        public Package(XElement element)
        {
            // Read from the same "Package" attribute that Feature uses for ParentPkgId, so the two
            // ids can be compared to group features.
            this.id = element.Attribute("Package").Value;
            this.Name = element.Attribute("DisplayName").Value;
            // InstalledSize must be present and fit a uint, or construction throws.
            this.installedSize = Convert.ToUInt32(element.Attribute("InstalledSize").Value);
            this.currentState = Microsoft.Tools.WindowsInstallerXml.Bootstrapper.PackageState.Absent;
            // The package starts as absent with no requested action.
            this.requestedState = Microsoft.Tools.WindowsInstallerXml.Bootstrapper.RequestState.None;
            featureList = new List<Feature>();
        }
        #endregion
    }
}
