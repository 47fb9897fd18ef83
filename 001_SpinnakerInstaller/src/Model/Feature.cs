/*
 * Holds one installable feature of an MSI package for the installer UI. It stores the owning
 * package id, name, title, description, size, and the current and requested Burn feature states.
 * Instances are built either from a package id alone or from an XML element whose attributes
 * supply every field.
 */
using System;
using System.Xml.Linq;

namespace SpinnakerInstaller.Model
{
    public class Feature
    {
        #region Properties

        private string parentPkgId;
        public string ParentPkgId
        {
            get { return parentPkgId; }
            set { parentPkgId = value; }
        }
        private string name;
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        private string title;
        public string Title
        {
            get { return title; }
            set { title = value; }
        }
        private string description;
        public string Description
        {
            get { return description; }
            set { description = value; }
        }
        private uint size;
        public uint Size
        {
            get { return size; }
            set { size = value; }
        }
        private Microsoft.Tools.WindowsInstallerXml.Bootstrapper.FeatureState currentState;
        public Microsoft.Tools.WindowsInstallerXml.Bootstrapper.FeatureState CurrentState
        {
            get { return currentState; }
            set { currentState = value; }
        }

        private Microsoft.Tools.WindowsInstallerXml.Bootstrapper.FeatureState requestedState;
        public Microsoft.Tools.WindowsInstallerXml.Bootstrapper.FeatureState RequestedState
        {
            get { return requestedState; }
            set { requestedState = value; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Only the owning package is set; every other field keeps its default value until it is
        /// assigned through the properties.
        /// </summary>
        public Feature(string parentPkgId)
        {
            this.parentPkgId = parentPkgId;
        }
        public Feature(XElement element)
        {   
            // Attribute returns null when an attribute is absent, so a missing Package, Feature,
            // Title, Description or Size attribute throws NullReferenceException here.
            this.parentPkgId = element.Attribute("Package").Value;
            this.name = element.Attribute("Feature").Value;
            this.title = element.Attribute("Title").Value;
            this.description = element.Attribute("Description").Value;
            // Convert.ToUInt32 throws for non-numeric text and for values outside 0 to 4294967295,
            // such as "-1".
            this.size = Convert.ToUInt32(element.Attribute("Size").Value);
            // A feature built from XML starts Absent with an Unknown request until these
            // properties are updated.
            this.currentState = Microsoft.Tools.WindowsInstallerXml.Bootstrapper.FeatureState.Absent;
            this.requestedState = Microsoft.Tools.WindowsInstallerXml.Bootstrapper.FeatureState.Unknown;

        }
        #endregion
    }

}
