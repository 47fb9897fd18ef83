namespace SpinnakerNET
{
    /// <summary>
    /// Provides version information for Spinnaker
    /// </summary>
    public class LibraryVersion
    {
        private int majorValue;
        private int minorValue;
        private int typeValue;
        private int buildValue;

        /// <summary>
        /// Gets the major version.
        /// For v1.8.2.5, the major version is 1.
        /// </summary>
        public int major
        {
            // The property name is lower case and is used as it stands; renaming it would break
            // callers that bind to it.
            get
            {
                return majorValue;
            }
            set
            {
                majorValue = value;
            }
        }

        /// <summary>
        /// Gets the minor version.
        /// For v1.8.2.5, the minor version is 8.
        /// </summary>
        public int minor
        {
            get
            {
                return minorValue;
            }
            set
            {
                minorValue = value;
            }
        }

        /// <summary>
        /// Gets the type version.
        /// For v1.8.2.5, the type version is 2.
        /// </summary>
        public int type
        {
            get
            {
                return typeValue;
            }
            set
            {
                typeValue = value;
            }
        }

        /// <summary>
        /// Gets the build version.
        /// For v1.8.2.5, the build version is 5.
        /// </summary>
        public int build
        {
            get
            {
                return buildValue;
            }
            set
            {
                buildValue = value;
            }
        }
    }
}
