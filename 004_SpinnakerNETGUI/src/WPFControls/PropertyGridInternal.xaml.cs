/*
 * Connects one or more node maps, builds a FeatureModel tree of rows with their editing controls,
 * and binds it to the tree view. Connect always calls Disconnect first, creates one PollingManager
 * per map, then calls Rebuild. Rebuild replaces _model and reapplies the current sort, visibility
 * and search. Sort and visibility changes rebuild the whole tree, while search settings only
 * recompute each row's IsShown and IsExpanded. Sort, visibility and polling changes raise
 * OnSettingsChanged afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using log4net;
using SpinnakerNET.GenApi;
using Visibility = SpinnakerNET.GenApi.Visibility;

namespace SpinnakerNET.GUI.WPFControls
{
    /// <summary>
    /// The property grid's tree: the features of one or more node maps, each with the control
    /// that edits it, sorted, filtered by visibility and search words, and polled.
    /// </summary>
    internal partial class PropertyGridInternal : UserControl
    {
        /// <summary>
        /// Logs only two failures: a keywords.xml that cannot be read, and a tree that throws while
        /// being built.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(PropertyGridInternal));

        private List<INodeMap> _nodeMaps;
        private bool _singleMap;
        /// <summary>
        /// These are set only by the camera overload of Connect and are copied into every
        /// FeatureModel that Rebuild creates.
        /// </summary>
        private string _guiXml = string.Empty;
        private string _serialNumber = string.Empty;
        private FeatureModel _model;
        /// <summary>
        /// Holds one manager per connected node map; Disconnect stops them all and empties the
        /// list.
        /// </summary>
        private readonly List<PollingManager> _pollingManagers = new List<PollingManager>();
        private SortMethods _sortMethod = SortMethods.XML;
        private Visibility _visibility = SpinnakerNET.GenApi.Visibility.Beginner;
        private bool _pollingEnabled;
        /// <summary>
        /// The polling period in milliseconds. Connect passes it to each new manager, so a value
        /// set before connecting still applies.
        /// </summary>
        private int _pollingFrequency = 5000;
        private string _keyWords = string.Empty;
        private bool _matchCase;
        private bool _searchDescriptionArea;
        private bool _searchWholeWords;
        /// <summary>
        /// Supplies alternative keywords for the typed search words; ApplySearch hands them to the
        /// model.
        /// </summary>
        private readonly KeywordDictionary _keywords = new KeywordDictionary();

        /// <summary>Raised after the sort method, visibility or polling changed, so that the owner saves them.</summary>
        public event Action OnSettingsChanged;

        public PropertyGridInternal()
        {
            InitializeComponent();
            // A failed load only logs a warning, so the control is still created and the search
            // works without alternative keywords.
            try
            {
                // keywords.xml holds a user's own search keywords and is normally absent.
                if (System.IO.File.Exists(_keywords.Path))
                {
                    _keywords.LoadKeywords();
                }
            }
            catch (Exception ex)
            {
                log.Warn("keywords.xml could not be read.", ex);
            }
        }

        /// <summary>Shows the camera's node map, laid out by the camera's GUI XML when it has one.</summary>
        public bool Connect(IManagedCamera camera)
        {
            _guiXml = camera.GetGuiXml();
            _serialNumber = camera.GetDeviceSerialNumber();
            return Connect(new List<INodeMap> { camera.GetNodeMap() }, true);
        }

        public bool Connect(INodeMap nodeMap)
        {
            return Connect(new List<INodeMap> { nodeMap }, true);
        }

        /// <summary>Shows several node maps in one tree.</summary>
        public bool Connect(List<INodeMap> nodeMaps)
        {
            return Connect(nodeMaps, false);
        }

        private bool Connect(List<INodeMap> nodeMaps, bool singleMap)
        {
            // Stops the old managers and detaches the old controls before the new maps replace
            // them; without this, the previous maps would still be polled.
            Disconnect();
            _nodeMaps = nodeMaps;
            _singleMap = singleMap;
            foreach (INodeMap map in nodeMaps)
            {
                PollingManager polling = new PollingManager(map);
                polling.SetPollingFrequency(_pollingFrequency);
                _pollingManagers.Add(polling);
            }
            // The new managers start only if polling is already enabled. Rebuild's result becomes
            // Connect's result.
            UpdatePolling();
            return Rebuild();
        }

        /// <summary>Stops polling and detaches every control from its node.</summary>
        public void Disconnect()
        {
            foreach (PollingManager polling in _pollingManagers)
            {
                // Each manager is stopped before the list is cleared, because once cleared it can
                // no longer be reached.
                polling.StopPolling();
            }
            _pollingManagers.Clear();
            ClearModel();
            _nodeMaps = null;
        }

        private void ClearModel()
        {
            // Unbinds the tree first, so it no longer shows rows whose controls are being
            // disconnected.
            tree.ItemsSource = null;
            if (_model != null && _model.AllControls != null)
            {
                foreach (ICameraControl control in _model.AllControls)
                {
                    control.Disconnect();
                }
            }
            _model = null;
        }

        /// <summary>Builds the tree anew in the current sort method and visibility; false when the layout cannot be read.</summary>
        private bool Rebuild()
        {
            // Before Connect or after Disconnect there are no maps, so a sort or visibility change
            // only stores the value and returns false.
            if (_nodeMaps == null)
            {
                return false;
            }
            ClearModel();
            FeatureModel model = new FeatureModel();
            model.GridInternal = this;
            model.GuiXml = _guiXml;
            model._serialNumber = _serialNumber;
            try
            {
                // Picks one of four builders: one map or a list, selector layout or not. For
                // example, a camera connection sorted by XML calls CreateModel(_nodeMaps[0],
                // _visibility).
                bool selectorBased = _sortMethod == SortMethods.SelectorBased;
                bool built = _singleMap
                    ? (selectorBased ? model.CreateSelectorModel(_nodeMaps[0], _visibility) : model.CreateModel(_nodeMaps[0], _visibility))
                    : (selectorBased ? model.CreateSelectorModel(_nodeMaps, _visibility) : model.CreateModel(_nodeMaps, _visibility));
                // On false or an exception, ClearModel has already set _model to null, so the tree
                // stays empty. ApplySearch, SetExpanded and RefreshProperties then do nothing.
                if (!built)
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                log.Error("The property grid could not be built.", ex);
                return false;
            }
            // Only alphabetical order reorders the rows after building; other sort methods keep
            // the builder's order.
            if (_sortMethod == SortMethods.Alphabetical)
            {
                SortAlphabetically(model.RootFeature);
            }
            _model = model;
            // _model must be assigned first because ApplySearch returns when it is null. This way,
            // the current search words filter the new rows before they are bound.
            ApplySearch();
            tree.ItemsSource = model.GetChildren(null);
            return true;
        }

        /// <summary>
        /// Copies the ordered children before Clear, because the order is taken from the collection
        /// being emptied. Each child's subtree is sorted before it is added back, by display name
        /// in current culture ignoring case.
        /// </summary>
        private static void SortAlphabetically(PropertyGridFeature feature)
        {
            List<PropertyGridFeature> sorted = feature.ChildFeatures.OrderBy(child => child.FeatureDisplayName, StringComparer.CurrentCultureIgnoreCase).ToList();
            feature.ChildFeatures.Clear();
            foreach (PropertyGridFeature child in sorted)
            {
                SortAlphabetically(child);
                feature.ChildFeatures.Add(child);
            }
        }

        public SortMethods CurrentSortMethod
        {
            get { return _sortMethod; }
            set
            {
                _sortMethod = value;
                // Rebuilds even when the value is unchanged, and raises OnSettingsChanged whether
                // or not the rebuild succeeded.
                Rebuild();
                OnSettingsChanged?.Invoke();
            }
        }

        public void SetSortMethod(SortMethods method)
        {
            CurrentSortMethod = method;
        }

        public void SetVisibility(Visibility visibility)
        {
            _visibility = visibility;
            Rebuild();
            OnSettingsChanged?.Invoke();
        }

        public Visibility GetVisibility()
        {
            return _visibility;
        }

        /// <summary>True while the node maps are polled, so that polled features (temperatures, counters) refresh.</summary>
        public bool PollingEnabled
        {
            get { return _pollingEnabled; }
            set
            {
                _pollingEnabled = value;
                UpdatePolling();
                OnSettingsChanged?.Invoke();
            }
        }

        public int GetPollingFrequency()
        {
            return _pollingFrequency;
        }

        /// <summary>
        /// Changes the managers now running and is remembered for later connections. This method
        /// does not check the range.
        /// </summary>
        public void SetPollingFrequency(int frequencyInMs)
        {
            _pollingFrequency = frequencyInMs;
            foreach (PollingManager polling in _pollingManagers)
            {
                polling.SetPollingFrequency(frequencyInMs);
            }
            OnSettingsChanged?.Invoke();
        }

        /// <summary>
        /// Applies the enabled flag to each manager: start when enabled, stop otherwise.
        /// </summary>
        private void UpdatePolling()
        {
            foreach (PollingManager polling in _pollingManagers)
            {
                if (_pollingEnabled)
                {
                    polling.StartPolling();
                }
                else
                {
                    polling.StopPolling();
                }
            }
        }

        /// <summary>
        /// These search flags are write-only; each setter reruns the search at once.
        /// </summary>
        public bool MatchCase
        {
            set { _matchCase = value; ApplySearch(); }
        }

        /// <summary>True to search the features' descriptions too.</summary>
        public bool SearchDescriptionArea
        {
            set { _searchDescriptionArea = value; ApplySearch(); }
        }

        public bool SearchWholeWords
        {
            set { _searchWholeWords = value; ApplySearch(); }
        }

        /// <summary>The search words: only features whose name (or description) holds one of them are shown.</summary>
        public string KeyWords
        {
            set
            {
                // Null is taken as no words, which shows every row.
                _keyWords = value ?? string.Empty;
                ApplySearch();
            }
        }

        /// <summary>
        /// Shows the rows that match the search words (and the categories above them); with no
        /// words every row is shown. The feature that keywords.xml names for the typed words counts too.
        /// </summary>
        private void ApplySearch()
        {
            if (_model == null)
            {
                return;
            }
            _model.KeyWords = _keyWords;
            _model.AlternativeKeywords = _keywords.SearchForKeywords(_keyWords);
            // Splits the model's FullKeyWords on spaces, dropping empty pieces, so "gain  auto"
            // gives ["gain", "auto"] and an all-space string gives none.
            string[] words = _model.FullKeyWords.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            // The root row itself is never tested; only the rows under it are.
            foreach (PropertyGridFeature feature in _model.RootFeature.ChildFeatures)
            {
                Show(feature, words);
            }
        }

        /// <summary>Marks a row and its children shown or hidden; true when anything under it matches.</summary>
        private bool Show(PropertyGridFeature feature, string[] words)
        {
            bool childShown = false;
            foreach (PropertyGridFeature child in feature.ChildFeatures)
            {
                // Uses |= instead of ||, so each child is visited and has its IsShown set even
                // after an earlier child matched.
                childShown |= Show(child, words);
            }
            // A row is shown when there are no words, a descendant is shown, or the row itself
            // matches. A matching category whose children all fail stays visible but with its
            // children hidden.
            bool shown = words.Length == 0 || childShown || Matches(feature, words);
            feature.IsShown = shown;
            // Expands the rows above matches while searching; clearing the search does not
            // collapse them again.
            if (words.Length > 0 && childShown)
            {
                feature.IsExpanded = true;
            }
            return shown;
        }

        private bool Matches(PropertyGridFeature feature, string[] words)
        {
            // The description is searched only when SearchDescriptionArea is set; the names are
            // always searched.
            string text = feature.FeatureDisplayName + " " + feature.FeatureName + (_searchDescriptionArea ? " " + feature.ToolTipString : "");
            RegexOptions options = _matchCase ? RegexOptions.None : RegexOptions.IgnoreCase;
            // Regex.Escape makes characters such as "." or "(" match literally. With whole words,
            // \bGain\b fails in "GainAuto" because no word boundary follows "Gain". One matching
            // word is enough.
            return words.Any(word => Regex.IsMatch(text, _searchWholeWords ? @"\b" + Regex.Escape(word) + @"\b" : Regex.Escape(word), options));
        }

        public void ExpandAll()
        {
            SetExpanded(true);
        }

        public void CollapseAll()
        {
            SetExpanded(false);
        }

        private void SetExpanded(bool expanded)
        {
            if (_model != null)
            {
                // Applies to each row the model returns, whether or not a search hides it.
                foreach (PropertyGridFeature feature in _model.GetAllChildren())
                {
                    feature.IsExpanded = expanded;
                }
            }
        }

        /// <summary>Reads every feature's value anew.</summary>
        public void RefreshProperties()
        {
            if (_model != null && _model.AllControls != null)
            {
                foreach (ICameraControl control in _model.AllControls)
                {
                    // Each control reads its value again, separately from the polling.
                    control.Refresh();
                }
            }
        }

        /// <summary>Tells the user why a feature cannot be changed now.</summary>
        public void DisplayNodeLockInfo()
        {
            // A fixed message with no owner window, shown whatever the feature is.
            MessageBox.Show("This feature is locked: it cannot be written in the camera's current state (for example while the camera is streaming).",
                "Feature locked", MessageBoxButton.OK, MessageBoxImage.Information);
        }
    }
}
