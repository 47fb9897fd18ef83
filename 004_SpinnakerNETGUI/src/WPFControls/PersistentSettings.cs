/*
 * Keeps one process-wide set of GUI preferences, split into five nested sections, and stores it as
 * XML in a machine-wide folder. Callers get the object through Instance, call
 * LoadPersistentSettings to read the file into it and SavePersistentSettings to write it back.
 * Both methods hold the instance's mutex and share static state: a deep-copied snapshot of the
 * values last loaded or saved, and the file's write time at the last load. Loading skips parsing
 * while that write time is unchanged, and saving writes only when some section's Equals reports a
 * difference from the snapshot.
 */
namespace SpinnakerNET.GUI.WPFControls
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Xml.Serialization;
    using log4net;

    using SpinnakerNET.GenApi;

    /// <summary>
    /// XmlSerializer writes this as the root element, and each nested section becomes a child
    /// element under the name given in its XmlElement attribute.
    /// </summary>
    [Serializable()]
    public class PersistentSettings
    {
        /// <summary>
        /// Load and save failures are caught and written here instead of being thrown to the
        /// caller.
        /// </summary>
        [XmlIgnore]
        private readonly ILog log = LogManager.GetLogger(typeof(PersistentSettings));

        /// <summary>
        /// The mutex is unnamed, so it only orders threads in this process that go through this
        /// same object.
        /// </summary>
        [XmlIgnore]
        private System.Threading.Mutex _FileIOGuard;
        private const System.String K_SettingsFileName = "SpinnakerNetGui.xml";
        /// <summary>
        /// Created lazily by Instance; null until first access.
        /// </summary>
        private static PersistentSettings instance       = null;
        [XmlIgnore]
        private static PersistentSettings _cachedSnapshot = null;   // last saved snapshot
        [XmlIgnore]
        private static DateTime _cachedSnapshotFileLastWritten = DateTime.MinValue; // last LastWriteTime we saved

        [XmlIgnore]
        private static DateTime _cachedSnapshotFile_LastLoaded = DateTime.MinValue; // last LastWriteTime we loaded

        [XmlIgnore]
        private static bool _isLoaded = false;


        /// <summary>
        /// Written out as the XMLVersion attribute; it stays 1.0 because the property setter
        /// ignores incoming values.
        /// </summary>
        private float _version = 1.0f;

        [XmlAttribute("XMLVersion")]
        public float Version
        {
            get
            {
                return _version;
            }
            // XmlSerializer writes only public properties that have both a getter and a setter, so
            // this empty setter lets Version appear in the file while any value read back is
            // discarded.
            set
            {
                //do nothing
            }
        }

        /// <summary>
        /// If a file yields a null section here, ApplyFrom replaces it with a fresh default
        /// section.
        /// </summary>
        [XmlElement("CameraSelectionControl")]
        public CameraSelectionControlSettings CameraSelectionControlPersistentSettings { get; set; }

        [XmlElement("PropertyTreeview")]
        public PropertyTreeViewSettings PropertyTreeViewPersistentSettings { get; set; }

        [XmlElement("ImageDrawingWindow")]
        public ImageDrawingWindowSettings ImageDrawingWindowPersistentSettings { get; set; }

        [XmlElement("LogViewWindow")]
        public LogViewSettings LogViewWindowPersistentSettings { get; set; }

        [XmlElement("General")]
        public GeneralSettings GeneralPersistentSettings { get; set; }

        /// <summary>
        /// Visibility flags for the camera selection control's adapter list and info messages;
        /// every flag defaults to true except ShowAllAdapters.
        /// </summary>
        [Serializable()]
        public class CameraSelectionControlSettings
        {
            private bool _showAllAdapters = false;
            private bool _showBbxInfo = true;
            private bool _showOryxInfo = true;
            private bool _showLinkSpeedWarning = true;
            private bool _showFireflyDLInfo = true;
            private bool _showHighLinkSpeedInfo = true;

            [XmlElement]
            public bool ShowAllAdapters
            {
                get
                {
                    return _showAllAdapters;
                }
                set
                {
                    _showAllAdapters = value;
                }
            }

            [XmlElement]
            public bool ShowBbxInfo
            {
                get
                {
                    return _showBbxInfo;
                }
                set
                {
                    _showBbxInfo = value;
                }
            }

            [XmlElement]
            public bool ShowOryxInfo
            {
                get
                {
                    return _showOryxInfo;
                }
                set
                {
                    _showOryxInfo = value;
                }
            }

            [XmlElement]
            public bool ShowLinkSpeedWarning
            {
                get
                {
                    return _showLinkSpeedWarning;
                }
                set
                {
                    _showLinkSpeedWarning = value;
                }
            }

            [XmlElement]
            public bool ShowFireflyDLInfo
            {
                get
                {
                    return _showFireflyDLInfo;
                }
                set
                {
                    _showFireflyDLInfo = value;
                }
            }

            [XmlElement]
            public bool ShowHighLinkSpeedInfo
            {
                get
                {
                    return _showHighLinkSpeedInfo;
                }
                set
                {
                    _showHighLinkSpeedInfo = value;
                }
            }

            /// <summary>
            /// Value equality over all six flags; DeepEquals relies on it to decide whether this
            /// section changed since the last snapshot.
            /// </summary>
            public override bool Equals(object obj)
            {
                var o = obj as CameraSelectionControlSettings;
                if (o == null) return false;
                return _showAllAdapters == o._showAllAdapters
                    && _showBbxInfo == o._showBbxInfo
                    && _showOryxInfo == o._showOryxInfo
                    && _showLinkSpeedWarning == o._showLinkSpeedWarning
                    && _showFireflyDLInfo == o._showFireflyDLInfo
                    && _showHighLinkSpeedInfo == o._showHighLinkSpeedInfo;
            }

            /// <summary>
            /// Each flag takes its own bit, so each combination of the six flags maps to a distinct
            /// value from 0 to 63. With the defaults, where only ShowAllAdapters is false, the hash
            /// is 2+4+8+16+32 = 62.
            /// </summary>
            public override int GetHashCode()
            {
                // small stable hash incorporating the fields
                return (_showAllAdapters ? 1 : 0)
                     | (_showBbxInfo ? 2 : 0)
                     | (_showOryxInfo ? 4 : 0)
                     | (_showLinkSpeedWarning ? 8 : 0)
                     | (_showFireflyDLInfo ? 16 : 0)
                     | (_showHighLinkSpeedInfo ? 32 : 0);
            }
        }

        /// <summary>
        /// Sort order, polling and feature visibility for the property tree view.
        /// </summary>
        [Serializable()]
        public class PropertyTreeViewSettings
        {
            /// <summary>
            /// XmlSerializer stores enum values by name; a name in the file that no longer matches
            /// a member makes the whole deserialization throw, which LoadPersistentSettings catches
            /// and logs while keeping the current values.
            /// </summary>
            private SortMethods     _treeViewSortMethod = SortMethods.XML;
            private bool            _pollingEnabled = true;    
            private Visibility      _visibility = Visibility.Guru;

            private int _pollingFrequency = 5000;

            [XmlElement]
            public SortMethods TreeViewSortMethod
            {
                get
                {
                    return _treeViewSortMethod;
                }
                set
                {
                    _treeViewSortMethod = value;
                }
            }

            [XmlElement]
            public bool PollingEnabled
            {
                get
                {
                    return _pollingEnabled;
                }
                set
                {
                    _pollingEnabled = value;
                }
            }

            [XmlElement]
            public int PollingFrequency
            {
                get
                {
                    return _pollingFrequency;
                }
                set
                {
                    _pollingFrequency = value;
                }
            }

            [XmlElement]
            public Visibility TreeViewVisibility
            {
                get
                {
                    return _visibility;
                }
                set
                {
                    _visibility = value;
                }
            }

            /// <summary>
            /// All four fields are compared, including PollingFrequency, so changing only the
            /// frequency still marks the settings as changed.
            /// </summary>
            public override bool Equals(object obj)
            {
                var o = obj as PropertyTreeViewSettings;
                if (o == null)
                {
                    return false;
                }
                return _treeViewSortMethod == o._treeViewSortMethod
                    && _pollingEnabled == o._pollingEnabled
                    && _visibility == o._visibility
                    && _pollingFrequency == o._pollingFrequency;
            }

            /// <summary>
            /// XORs the two enum values, the polling flag and the frequency; different settings can
            /// share a hash, and Equals then tells them apart.
            /// </summary>
            public override int GetHashCode()
            {
                return (int)_treeViewSortMethod ^ (_pollingEnabled ? 1 : 0) ^ (int)_visibility ^ _pollingFrequency;
            }
        }

        /// <summary>
        /// Display, crosshair, loupe, rotation, inference-label and image-saving options for the
        /// image drawing window.
        /// </summary>
        [Serializable()]
        public class ImageDrawingWindowSettings
        {
            private bool _holdLastImage = true;
            private ColorProcessingAlgorithm _colorProcessingMethod = ColorProcessingAlgorithm.HQ_LINEAR;
            private bool _stretchToFit = true;
            private bool _enableDrawImage = true;
            private bool _enableCrosshair = false;
            private string _crosshairColorStr = "Red";
            private int _crosshairOffsetX = 0;
            private int _crosshairOffsetY = 0;
            private uint _crosshairLineLength = 100;
            private uint _crosshairStrokeThickness = 4;
            private DisparityProcessingMethod _disparityProcessingMethod = DisparityProcessingMethod.NONE;
            private double _loupeZoomRatio = 0.3;
            private double _loupeWidth = 400;
            private double _loupeHeight = 400;
            private RotationAngle _rotationAngle = RotationAngle._0;
            /// <summary>
            /// Starts as an empty list rather than null, so Equals normally takes the
            /// count-and-sequence branch.
            /// </summary>
            private List<string> _selectedItems = new List<string>();

            private bool _showInferenceLabel = false;
            private string _inferenceLabelFilePath = "";
            private double _inferenceLabelMinConfidence = 90;
            private double _inferenceLabelFontSize = 20;
            private string _inferenceLabelFontFamily = "Global Sans Serif";
            private string _inferenceLabelFontColor = "Green";
            private string _inferenceLabelBorderColor = "Black";
            private bool _saveImageAsDisplayed = false;
            private string _selectedImageName = "All Images";
            private bool _imageDisplayDarkMode = false;

            /// <summary>
            /// Putting XmlElement on a list writes each entry as a repeated SelectedItems element
            /// with no wrapper element around them.
            /// </summary>
            [XmlElement]
            public List<string> SelectedItems
            {
                get
                {
                    return _selectedItems;
                }
                set
                {
                    _selectedItems = value;
                }
            }

            [XmlElement]
            public bool HoldLastImage
            {
                get
                {
                    return _holdLastImage;
                }
                set
                {
                    _holdLastImage = value;
                }
            }

            [XmlElement]
            public ColorProcessingAlgorithm ColorProcessingAlgorithm
            {
                get
                {
                    return _colorProcessingMethod;
                }
                set
                {
                    _colorProcessingMethod = value;
                }
            }

            [XmlElement]
            public bool StretchToFit
            {
                get
                {
                    return _stretchToFit;
                }
                set
                {
                    _stretchToFit = value;
                }
            }

            [XmlElement]
            public bool EnableDrawImage
            {
                get
                {
                    return _enableDrawImage;
                }
                set
                {
                    _enableDrawImage = value;
                }
            }

            [XmlElement]
            public bool EnableCrosshairDraw
            {
                get
                {
                    return _enableCrosshair;
                }
                set
                {
                    _enableCrosshair = value;
                }
            }

            [XmlElement]
            public string CrosshairColorStr
            {
                get
                {
                    return _crosshairColorStr;
                }
                set
                {
                    _crosshairColorStr = value;
                }
            }

            [XmlElement]
            public int CrosshairOffsetX
            {
                get
                {
                    return _crosshairOffsetX;
                }
                set
                {
                    _crosshairOffsetX = value;
                }
            }

            [XmlElement]
            public int CrosshairOffsetY
            {
                get
                {
                    return _crosshairOffsetY;
                }
                set
                {
                    _crosshairOffsetY = value;
                }
            }

            [XmlElement]
            public uint CrosshairLineLength
            {
                get
                {
                    return _crosshairLineLength;
                }
                set
                {
                    _crosshairLineLength = value;
                }
            }

            [XmlElement]
            public uint CrosshairStrokeThickness
            {
                get
                {
                    return _crosshairStrokeThickness;
                }
                set
                {
                    _crosshairStrokeThickness = value;
                }
            }

            [XmlElement]
            public DisparityProcessingMethod DisparityProcessingMethod
            {
                get
                {
                    return _disparityProcessingMethod;
                }
                set
                {
                    _disparityProcessingMethod = value;
                }
            }

            [XmlElement]
            public double LoupeHeight
            {
                get
                {
                    return _loupeHeight;
                }
                set
                {
                    _loupeHeight = value;
                }
            }

            [XmlElement]
            public double LoupeWidth
            {
                get
                {
                    return _loupeWidth;
                }
                set
                {
                    _loupeWidth = value;
                }
            }

            [XmlElement]
            public double LoupeZoomRatio
            {
                get
                {
                    return _loupeZoomRatio;
                }
                set
                {
                    _loupeZoomRatio = value;
                }
            }

            [XmlElement]
            public RotationAngle RotationAngle
            {
                get
                {
                    return _rotationAngle;
                }
                set
                {
                    _rotationAngle = value;
                }
            }

            [XmlElement]
            public string SelectedImageName
            {
                get
                {
                    return _selectedImageName;
                }
                set
                {
                    _selectedImageName = value;
                }
            }

            /// <summary>
            /// This property has no XmlElement attribute but is still written as an element,
            /// because XmlSerializer includes every public read/write property not marked
            /// XmlIgnore. The same holds for the other inference-label properties and
            /// ImageDisplayDarkMode.
            /// </summary>
            public bool ShowInferenceLabel
            {
                get
                {
                    return _showInferenceLabel;
                }
                set
                {
                    _showInferenceLabel = value;
                }
            }

            public string InferenceLabelFilePath
            {
                get
                {
                    return _inferenceLabelFilePath;
                }
                set
                {
                    _inferenceLabelFilePath = value;
                }
            }

            public double InferenceLabelMinConfidence
            {
                get
                {
                    return _inferenceLabelMinConfidence;
                }
                set
                {
                    _inferenceLabelMinConfidence = value;
                }
            }

            public double InferenceLabelFontSize
            {
                get
                {
                    return _inferenceLabelFontSize;
                }
                set
                {
                    _inferenceLabelFontSize = value;
                }
            }

            public string InferenceLabelFontFamily
            {
                get
                {
                    return _inferenceLabelFontFamily;
                }
                set
                {
                    _inferenceLabelFontFamily = value;
                }
            }

            public bool ImageDisplayDarkMode
            {
                get
                {
                    return _imageDisplayDarkMode;
                }
                set
                {
                    _imageDisplayDarkMode = value;
                }
            }

            public string InferenceLabelFontColor
            {
                get
                {
                    return _inferenceLabelFontColor;
                }
                set
                {
                    _inferenceLabelFontColor = value;
                }
            }

            public string InferenceLabelBorderColor
            {
                get
                {
                    return _inferenceLabelBorderColor;
                }
                set
                {
                    _inferenceLabelBorderColor = value;
                }
            }

            [XmlElement]
            public bool SaveImageAsDisplayed
            {
                get
                {
                    return _saveImageAsDisplayed;
                }
                set
                {
                    _saveImageAsDisplayed = value;
                }
            }

            /// <summary>
            /// Field-by-field value equality; strings and doubles compare exactly, with no
            /// tolerance.
            /// </summary>
            public override bool Equals(object obj)
            {
                var o = obj as ImageDrawingWindowSettings;
                if (o == null) return false;
                // SelectedItems count as equal when both lists are null, or both exist with the
                // same entries in the same order, so ["a","b"] and ["b","a"] differ.
                return _holdLastImage == o._holdLastImage
                    && _colorProcessingMethod == o._colorProcessingMethod
                    && _stretchToFit == o._stretchToFit
                    && _enableDrawImage == o._enableDrawImage
                    && _enableCrosshair == o._enableCrosshair
                    && _crosshairColorStr == o._crosshairColorStr
                    && _crosshairOffsetX == o._crosshairOffsetX
                    && _crosshairOffsetY == o._crosshairOffsetY
                    && _crosshairLineLength == o._crosshairLineLength
                    && _crosshairStrokeThickness == o._crosshairStrokeThickness
                    && _disparityProcessingMethod == o._disparityProcessingMethod
                    && _loupeZoomRatio == o._loupeZoomRatio
                    && _loupeWidth == o._loupeWidth
                    && _loupeHeight == o._loupeHeight
                    && _rotationAngle == o._rotationAngle
                    && _selectedImageName == o._selectedImageName
                    && _imageDisplayDarkMode == o._imageDisplayDarkMode
                    && _showInferenceLabel == o._showInferenceLabel
                    && _inferenceLabelFilePath == o._inferenceLabelFilePath
                    && _inferenceLabelMinConfidence == o._inferenceLabelMinConfidence
                    && _inferenceLabelFontSize == o._inferenceLabelFontSize
                    && _inferenceLabelFontFamily == o._inferenceLabelFontFamily
                    && _inferenceLabelFontColor == o._inferenceLabelFontColor
                    && _inferenceLabelBorderColor == o._inferenceLabelBorderColor
                    && _saveImageAsDisplayed == o._saveImageAsDisplayed
                    // compare selected items
                    && ((_selectedItems == null && o._selectedItems == null) ||
                        (_selectedItems != null && o._selectedItems != null
                         && _selectedItems.Count == o._selectedItems.Count
                         && _selectedItems.SequenceEqual(o._selectedItems)));
            }

            public override int GetHashCode()
            {
                return base.GetHashCode();
            }
        }

        /// <summary>
        /// Source filters, minimum priority, sort order, column visibility and display limits for
        /// the log view window.
        /// </summary>
        [Serializable()]
        public class LogViewSettings
        {
            private bool _showLibraryLog = false;
            private bool _showGenTLLog = false;
            private bool _showGUILog = true;
            /// <summary>
            /// Persisted under the property name MinimumPriority rather than the field name.
            /// </summary>
            private ManagedLoggingLevel _filterByPriority = ManagedLoggingLevel.LOG_LEVEL_NOTICE;
            private MessageSortMethod _messageSortMethod = MessageSortMethod.Timestamp;
            private bool _columnPriorityVisible = true;
            private bool _columnTimestampVisible = true;
            private bool _columnLoggerVisible = true;
            private bool _columnComponentVisible = true;
            private bool _columnMessageVisible = true;
            private bool _columnDetailsVisible = true;
            private bool _displayRowDetails = false;
            private bool _alternativeRowBackground = false;
            private bool _showStatusBar = true;
            private int _maximumNumberOfMessagesToDisplay = 1000;
            private int _refreshInterval = 1000;

            [XmlElement]
            public bool ShowLibraryLog
            {
                get
                {
                    return _showLibraryLog;
                }
                set
                {
                    _showLibraryLog = value;
                }
            }

            [XmlElement]
            public bool ShowGenTLLog
            {
                get
                {
                    return _showGenTLLog;
                }
                set
                {
                    _showGenTLLog = value;
                }
            }

            [XmlElement]
            public bool ShowGUILog
            {
                get
                {
                    return _showGUILog;
                }
                set
                {
                    _showGUILog = value;
                }
            }

            [XmlElement]
            public ManagedLoggingLevel MinimumPriority
            {
                get
                {
                    return _filterByPriority;
                }
                set
                {
                    _filterByPriority = value;
                }
            }

            [XmlElement]
            public MessageSortMethod SortMethod
            {
                get
                {
                    return _messageSortMethod;
                }

                set
                {
                    _messageSortMethod = value;
                }
            }

            [XmlElement]
            public bool ColumnPriorityVisible
            {
                get
                {
                    return _columnPriorityVisible;
                }

                set
                {
                    _columnPriorityVisible = value;
                }
            }

            [XmlElement]
            public bool ColumnTimestampVisible
            {
                get
                {
                    return _columnTimestampVisible;
                }

                set
                {
                    _columnTimestampVisible = value;
                }
            }

            [XmlElement]
            public bool ColumnLoggerVisible
            {
                get
                {
                    return _columnLoggerVisible;
                }

                set
                {
                    _columnLoggerVisible = value;
                }
            }

            [XmlElement]
            public bool ColumnComponentVisible
            {
                get
                {
                    return _columnComponentVisible;
                }

                set
                {
                    _columnComponentVisible = value;
                }
            }

            [XmlElement]
            public bool ColumnMessageVisible
            {
                get
                {
                    return _columnMessageVisible;
                }
                set
                {
                    _columnMessageVisible = value;
                }
            }

            [XmlElement]
            public bool ColumnDetailsVisible
            {
                get
                {
                    return _columnDetailsVisible;
                }
                set
                {
                    _columnDetailsVisible = value;
                }
            }

            [XmlElement]
            public bool DisplayRowDetails
            {
                get
                {
                    return _displayRowDetails;
                }
                set
                {
                    _displayRowDetails = value;
                }
            }

            [XmlElement]
            public bool AlternativeRowBackground
            {
                get
                {
                    return _alternativeRowBackground;
                }
                set
                {
                    _alternativeRowBackground = value;
                }
            }

            [XmlElement]
            public bool ShowStatusBar
            {
                get
                {
                    return _showStatusBar;
                }
                set
                {
                    _showStatusBar = value;
                }
            }

            [XmlElement]
            public int MessageDisplayCapacity
            {
                get
                {
                    return _maximumNumberOfMessagesToDisplay;
                }
                set
                {
                    _maximumNumberOfMessagesToDisplay = value;
                }
            }

            [XmlElement]
            public int RefreshInterval
            {
                get
                {
                    return _refreshInterval;
                }
                set
                {
                    _refreshInterval = value;
                }
            }

            /// <summary>
            /// Covers all sixteen fields, so any change in the log view marks the settings as
            /// changed on the next save.
            /// </summary>
            public override bool Equals(object obj)
            {
                var o = obj as LogViewSettings;
                if (o == null) return false;
                return _showLibraryLog == o._showLibraryLog
                    && _showGenTLLog == o._showGenTLLog
                    && _showGUILog == o._showGUILog
                    && _filterByPriority == o._filterByPriority
                    && _messageSortMethod == o._messageSortMethod
                    && _columnPriorityVisible == o._columnPriorityVisible
                    && _columnTimestampVisible == o._columnTimestampVisible
                    && _columnLoggerVisible == o._columnLoggerVisible
                    && _columnComponentVisible == o._columnComponentVisible
                    && _columnMessageVisible == o._columnMessageVisible
                    && _columnDetailsVisible == o._columnDetailsVisible
                    && _displayRowDetails == o._displayRowDetails
                    && _alternativeRowBackground == o._alternativeRowBackground
                    && _showStatusBar == o._showStatusBar
                    && _maximumNumberOfMessagesToDisplay == o._maximumNumberOfMessagesToDisplay
                    && _refreshInterval == o._refreshInterval;
            }

            public override int GetHashCode()
            {
                return base.GetHashCode();
            }
        }

        /// <summary>
        /// Holds the single GPU rendering switch.
        /// </summary>
        [Serializable()]
        public class GeneralSettings
        {
            private bool _enableGPURendering = false;

            [XmlElement]
            public bool EnableGPURendering
            {
                get
                {
                    return _enableGPURendering;
                }
                set
                {
                    _enableGPURendering = value;
                }
            }

            public override bool Equals(object obj)
            {
                var o = obj as GeneralSettings;
                if (o == null)
                {
                    return false;
                }
                return _enableGPURendering == o._enableGPURendering;
            }

            /// <summary>
            /// Returns 1 when GPU rendering is on and 0 when it is off, consistent with Equals.
            /// </summary>
            public override int GetHashCode()
            {
                return _enableGPURendering ? 1 : 0;
            }
        }

        /// <summary>
        /// Private, so other code reaches the shared object through Instance.
        /// </summary>
        private PersistentSettings() 
        {
            _FileIOGuard = new Mutex();

            // These defaults are what stays in effect when no settings file exists, since
            // LoadPersistentSettings then returns without changing anything.
            CameraSelectionControlPersistentSettings    = new CameraSelectionControlSettings();
            PropertyTreeViewPersistentSettings          = new PropertyTreeViewSettings();
            ImageDrawingWindowPersistentSettings        = new ImageDrawingWindowSettings();
            LogViewWindowPersistentSettings             = new LogViewSettings();
            GeneralPersistentSettings                   = new GeneralSettings();
        }

        /// <summary>
        /// Creates the one shared object on first access but does not read the disk, so callers
        /// must call LoadPersistentSettings themselves.
        /// </summary>
        public static PersistentSettings Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new PersistentSettings();
                }

                return instance;
            }
        }

        /// <summary>
        /// Builds the path from the machine-wide common application data folder plus a fixed
        /// Spinnaker\Shared subpath, so every user of the machine shares one file.
        /// </summary>
        private static string GetSettingsFilePath()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Spinnaker\\Shared\\SpinnakerNetGui.xml";
        }

        /// <summary>
        /// CreateDirectory also creates any missing parent folders; it runs before each save so
        /// opening the file does not fail on a fresh machine.
        /// </summary>
        private static void EnsureSettingsDirectory()
        {
            var dir = Path.GetDirectoryName(GetSettingsFilePath());
            if (!String.IsNullOrEmpty(dir) && !Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
        }

        // deep clone/copy helpers using XmlSerializer (safe, quick)
        private static PersistentSettings DeepClone(PersistentSettings source)
        {
            // Round-trips the object through the shared serializer in memory, so the copy holds
            // only what XmlSerializer writes: public read/write properties, with Version coming
            // back as 1.0.
            if (source == null) return null;
            using (var ms = new MemoryStream())
            {
                _serializer.Serialize(ms, source);
                // Rewinds the stream so Deserialize reads from the start of what Serialize just
                // wrote.
                ms.Position = 0;
                return (PersistentSettings)_serializer.Deserialize(ms);
            }
        }

        /// <summary>
        /// Returns true when both references are the same object or every section compares equal;
        /// the version check can differ only if _version is changed in code, since the Version
        /// setter ignores input.
        /// </summary>
        private static bool DeepEquals(PersistentSettings a, PersistentSettings b)
        {
            if (ReferenceEquals(a, b)) return true;
            if (a == null || b == null) return false;

            // Compare version and each subsection using their Equals implementations
            if (a._version != b._version) return false;

            // object.Equals treats two null sections as equal and one null section as different,
            // before calling the section's own Equals.
            if (!object.Equals(a.CameraSelectionControlPersistentSettings, b.CameraSelectionControlPersistentSettings)) return false;
            if (!object.Equals(a.PropertyTreeViewPersistentSettings, b.PropertyTreeViewPersistentSettings)) return false;
            if (!object.Equals(a.ImageDrawingWindowPersistentSettings, b.ImageDrawingWindowPersistentSettings)) return false;
            if (!object.Equals(a.LogViewWindowPersistentSettings, b.LogViewWindowPersistentSettings)) return false;
            if (!object.Equals(a.GeneralPersistentSettings, b.GeneralPersistentSettings)) return false;

            return true;
        }

        // apply loaded snapshot into current instance
        private void ApplyFrom(PersistentSettings other)
        {
            // Only the five sections are copied; _version, the mutex and the static cache stay as
            // they are.
            if (other == null) return;
            // Assigns the loaded section objects themselves rather than copies, so the instance
            // and the deserialized object share sections afterwards; a null section falls back to
            // defaults.
            this.CameraSelectionControlPersistentSettings = other.CameraSelectionControlPersistentSettings ?? new CameraSelectionControlSettings();
            this.PropertyTreeViewPersistentSettings = other.PropertyTreeViewPersistentSettings ?? new PropertyTreeViewSettings();
            this.ImageDrawingWindowPersistentSettings = other.ImageDrawingWindowPersistentSettings ?? new ImageDrawingWindowSettings();
            this.LogViewWindowPersistentSettings = other.LogViewWindowPersistentSettings ?? new LogViewSettings();
            this.GeneralPersistentSettings = other.GeneralPersistentSettings ?? new GeneralSettings();
        }

        // load from disk into the current instance, skipped if the file is unchanged since the last load
        public void LoadPersistentSettings()
        {
            // guard file IO
            _FileIOGuard.WaitOne();

            // Every exception in this block is logged as a warning and swallowed, so a corrupt or
            // unreadable file leaves the current values untouched.
            try
            {
                var path = GetSettingsFilePath();

                // With no file there is nothing to read: the current values stay and the cached
                // snapshot is left as it was.
                if (!File.Exists(path))
                {
                    _isLoaded = true;
                    return;
                }

                // UTC write time, compared exactly with the time stored at the previous load.
                var writeTime = File.GetLastWriteTimeUtc(path);

                // if cached snapshot is already the latest version, skip deserialization
                if (_isLoaded && _cachedSnapshot != null && _cachedSnapshotFile_LastLoaded == writeTime)
                {
                    // For example, two loads with no write in between see the same time, so the
                    // second one returns here. A save does not update the load time, so the first
                    // load after a save parses the file again.
                    return;
                }

                // deserialize into a temporary instance
                PersistentSettings loaded = null;
                // FileShare.Read lets other readers open the file at the same time but keeps
                // writers out until this stream closes.
                using (var fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    // The deserialized object is the source for both the live sections and the
                    // snapshot.
                    loaded = (PersistentSettings)_serializer.Deserialize(fs);
                }

                // apply loaded values into current instance (shallow assignment of subsection objects)
                ApplyFrom(loaded);

                // update cached snapshot with a deep clone of loaded values and timestamp
                _cachedSnapshot = DeepClone(loaded);
                // Reached only after a successful parse, so a failed load keeps the previous
                // timestamp and the next attempt parses again.
                _cachedSnapshotFile_LastLoaded = writeTime;
                _isLoaded = true;
            }
            catch (Exception eX)
            {
                log.Warn("Problem loading settings from file.", eX);
            }
            finally
            {
                // Released in finally so an early return or an exception never leaves the mutex
                // held.
                _FileIOGuard.ReleaseMutex();
            }
        }

        // Save if dirty (has changed since last snapshot)
        public void SavePersistentSettings()
        {
            // Takes the same mutex as LoadPersistentSettings, so a save and a load through this
            // object never overlap.
            _FileIOGuard.WaitOne();

            try
            {
                EnsureSettingsDirectory();
                string path = GetSettingsFilePath();

                bool dirty = false;
                // A null snapshot means nothing has been loaded or saved yet in this process, or
                // no file existed at load time, so the first save always writes.
                if (_cachedSnapshot == null)
                {
                    // If no snapshot exists yet, save (first save).
                    dirty = true;
                }
                else
                {
                    // check in-memory vs snapshot
                    bool equalsSnapshot = false;
                    // A comparison that throws is treated as a difference, so the file is
                    // rewritten.
                    try
                    {
                        equalsSnapshot = DeepEquals(this, _cachedSnapshot);
                    }
                    catch (Exception)
                    {
                        equalsSnapshot = false;
                    }

                    if (!equalsSnapshot)
                    {
                        dirty = true;
                    }
                }

                // For example, after a load with no changes, a save finds every section equal to
                // the snapshot and returns without touching the file, so its write time stays the
                // same.
                if (!dirty)
                {
                    // nothing to save
                    return;
                }

                // write the current values to file
                using (var fs = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    // FileMode.Create truncates an existing file, and FileShare.None keeps other
                    // openers out until the write finishes.
                    _serializer.Serialize(fs, this);
                }

                // update cached snapshot and timestamp
                _cachedSnapshot = DeepClone(this);
                // Read after the stream is closed, so the time reflects the finished write.
                _cachedSnapshotFileLastWritten = File.GetLastWriteTimeUtc(path);
                // Marks the settings as loaded even if no load ran, since the file now matches
                // memory.
                _isLoaded = true;
            }
            catch (Exception eX)
            {
                // Errors are logged and swallowed; the snapshot is updated only after a successful
                // write, so the next save tries again.
                log.Error("Problem saving settings to file.", eX);
            }
            finally
            {
                _FileIOGuard.ReleaseMutex();
            }
        }

        // reuse a single XmlSerializer
        [XmlIgnore]
        private static readonly XmlSerializer _serializer = new XmlSerializer(typeof(PersistentSettings));
    }
}
