/*
 * Turns a layout XML into WPF controls connected to one camera's node map. CreateControls releases
 * any earlier build, reads the root settings, creates a new Mapper and PollingManager, and walks
 * the Control elements in order. Each element goes from Create to Build, then to a container
 * builder or to CreateControl; container builders look for their children in _controls, which is
 * why children must come earlier. The dialogs are built next, each around a control from
 * GetControlByName, which builds a fresh copy when the control already has a parent. Dispose stops
 * polling and disconnects controls through their dispatchers; CreateControls calls it first, so a
 * parser can be rebuilt after SetCamera.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Xml.Linq;
using log4net;
using SpinnakerNET.GenApi;
using SpinnakerNET.GUI.WPFControls;
using Visibility = System.Windows.Visibility;

namespace SpinnakerNET.GUI
{
    /// <summary>
    /// Builds the controls and dialogs that a GUI layout XML names, for one camera.
    /// </summary>
    /// <remarks>
    /// The layout's root carries Debug_Flag, DecimalPlaces, Polling and PollingFrequency; under
    /// it, Maps (the node-to-control rules the Mapper reads), Controls (one Control element per
    /// control, in the order they are built: containers list their children, which must come
    /// earlier) and Dialogs (one window per Dialog, showing one control).
    /// </remarks>
    internal class XMLParser : IXMLParser
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(XMLParser));

        /// <summary>
        /// Replaced by SetCamera and used by the next CreateControls; SetCamera does not reconnect
        /// controls that are already built.
        /// </summary>
        private IManagedCamera _camera;
        private INodeMap _nodeMap;
        private readonly XElement _root;
        /// <summary>
        /// Recreated by every CreateControls; chooses the control type when an element has no
        /// usable Type.
        /// </summary>
        private Mapper _mapper;
        /// <summary>
        /// Root default for decimal places; a control's own DecimalPlaces attribute overrides it.
        /// </summary>
        private int _decimalPlaces = 2;
        private PollingManager _pollingManager;
        private bool _pollingEnabled;
        /// <summary>
        /// The built controls in document order; container builders search it for their children.
        /// </summary>
        private readonly CameraControlCollection _controls = new CameraControlCollection();
        /// <summary>
        /// ID to layout element, so that GetControlByName can build a second instance. A later
        /// element with the same ID replaces the earlier entry.
        /// </summary>
        private readonly Dictionary<string, XElement> _controlElements = new Dictionary<string, XElement>();
        /// <summary>
        /// Extra instances built by GetControlByName, kept so that Dispose and the file access
        /// registrations reach them as well.
        /// </summary>
        private readonly List<BaseClass> _copies = new List<BaseClass>();
        private readonly List<Window> _dialogs = new List<Window>();
        /// <summary>
        /// Dialog name to the text of its RequiredNode elements.
        /// </summary>
        private readonly Dictionary<string, List<string>> _dialogRequiredNodes = new Dictionary<string, List<string>>();
        /// <summary>
        /// Kept so that file access controls built later, in a rebuild or as copies, get the
        /// handlers registered so far.
        /// </summary>
        private readonly List<GUIFactory.DeviceFileAccessEventHandler> _fileAccessStartingHandlers = new List<GUIFactory.DeviceFileAccessEventHandler>();
        private readonly List<GUIFactory.DeviceFileAccessEventHandler> _fileAccessFinishedHandlers = new List<GUIFactory.DeviceFileAccessEventHandler>();

        /// <summary>
        /// While false, closing a dialog only hides it; Dispose sets it so that the dialogs can
        /// really close.
        /// </summary>
        private bool _disposed;

        /// <summary>Raised when the GUI has been built from the layout.</summary>
        public delegate void GUICreationCompleted();

        /// <summary>Raised, through the dispatcher, once CreateControls has built the GUI.</summary>
        public event GUICreationCompleted GUICompletedEventCallback;

        public XMLParser(IManagedCamera camera, INodeMap map, XElement root)
        {
            _camera = camera;
            _nodeMap = map;
            _root = root;
        }

        /// <summary>The camera and node map that the next CreateControls builds for.</summary>
        internal void SetCamera(IManagedCamera camera, INodeMap map)
        {
            _camera = camera;
            _nodeMap = map;
        }

        /// <summary>True when the layout asks to show features that are not there (as dummy controls).</summary>
        public bool DebugModeEnabled { get; private set; }

        /// <summary>
        /// The root's Debug_Flag attribute: true shows features that are not implemented. False
        /// when absent or not a boolean.
        /// </summary>
        public static bool CheckDebugFlag(XElement root)
        {
            bool debug;
            // Casting a missing attribute to string gives null, so TryParse fails and the result
            // is false. Example: "True" gives true, "1" gives false.
            return root != null && bool.TryParse((string)root.Attribute("Debug_Flag"), out debug) && debug;
        }

        /// <summary>The root's DecimalPlaces attribute; 2 when absent or not a number.</summary>
        public static int CheckDecimalPlaces(XElement root)
        {
            int places;
            // Example: "3" gives 3, while "three" or a missing attribute gives 2.
            return root != null && int.TryParse((string)root.Attribute("DecimalPlaces"), out places) ? places : 2;
        }

        private static string Attribute(XElement element, string name, string fallback = null)
        {
            XAttribute attribute = element.Attribute(name);
            // The fallback is used only when the attribute is absent; an empty attribute gives "".
            return attribute == null ? fallback : attribute.Value;
        }

        private static T Parse<T>(XElement element, string name, T fallback) where T : struct
        {
            string text = Attribute(element, name);
            T value;
            if (text == null)
            {
                return fallback;
            }
            // Enum names are matched ignoring case, so Orientation="horizontal" gives
            // Orientation.Horizontal.
            if (typeof(T).IsEnum)
            {
                return Enum.TryParse(text, true, out value) ? value : fallback;
            }
            try
            {
                // The invariant culture reads "1.5" the same on every machine; text that does not
                // convert falls through to the fallback, so Width="abc" gives NaN in Create.
                return (T)Convert.ChangeType(text, typeof(T), System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return fallback;
            }
        }

        /// <summary>
        /// Builds every control of the layout in document order, then the dialogs, and starts
        /// polling when the layout asks for it. GUIFactory keeps its parser, so a later call first
        /// lets go of the controls and dialogs built before.
        /// </summary>
        public void CreateControls()
        {
            // Releases the previous build first; Dispose sets _disposed, so it is cleared again to
            // make the new dialogs hide on close instead of closing.
            Dispose();
            _disposed = false;
            // _copies and _dialogs are already cleared by Dispose.
            _controls.Clear();
            _controlElements.Clear();
            _dialogRequiredNodes.Clear();
            DebugModeEnabled = CheckDebugFlag(_root);
            _decimalPlaces = CheckDecimalPlaces(_root);
            // Both are built on the current _nodeMap, which is how a SetCamera call takes effect;
            // Dispose has already stopped the previous polling manager.
            _mapper = new Mapper(_root, _nodeMap);
            _pollingManager = new PollingManager(_nodeMap);
            _pollingManager.SetPollingFrequency(Parse(_root, "PollingFrequency", 1000));

            XElement controls = _root.Element("Controls");
            // A layout without a Controls element builds no controls and is not an error.
            foreach (XElement element in controls == null ? Enumerable.Empty<XElement>() : controls.Elements("Control"))
            {
                string id = Attribute(element, "ID");
                if (string.IsNullOrEmpty(id))
                {
                    log.Warn("A layout control has no ID and is left out.");
                    continue;
                }
                // Recorded even when Create returns null, but GetControlByName only looks here for
                // IDs that are present in _controls.
                _controlElements[id] = element;
                // Containers find their children because earlier elements are already in
                // _controls.
                BaseClass control = Create(element);
                if (control != null)
                {
                    _controls.Add(control);
                }
            }
            _controls.CheckDuplicatedControlID();
            // Built after the controls because each dialog fetches its control by ID.
            CreateDialogHelpers();
            if (Parse(_root, "Polling", false))
            {
                EnablePolling();
            }
            // Queued on the calling thread's dispatcher, so the callback runs after CreateControls
            // returns, and only once that dispatcher processes its queue.
            Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() => GUICompletedEventCallback?.Invoke()));
        }

        /// <summary>
        /// Builds the control of a Control element; a control whose feature is missing is left
        /// out (null), or in debug mode shown as a dummy.
        /// </summary>
        private BaseClass Create(XElement element)
        {
            string id = Attribute(element, "ID");
            string node = Attribute(element, "Node", "");
            string label = Attribute(element, "Label", "");
            string typeName = Attribute(element, "Type");
            ControlType type;
            // The Type text is lowercased to match the lowercase ControlType names, so "Slider"
            // gives ControlType.slider; a missing or unknown Type lets the mapper decide from the
            // node name.
            if (typeName == null || !Enum.TryParse(typeName.ToLower(), out type))
            {
                type = _mapper.DetermineControlTypeFromNodeName(node);
            }
            try
            {
                // Build returns null when a container could not be populated.
                BaseClass control = Build(type, element, id, node, label);
                if (control == null)
                {
                    return DebugModeEnabled ? CreateDummyControl(id) : null;
                }
                string toolTip = Attribute(element, "ToolTip");
                if (toolTip != null)
                {
                    control.SetToolTip(toolTip);
                }
                // Decimal places are always set, from the element or the root default.
                control.SetDecimalPlaces(Parse(element, "DecimalPlaces", _decimalPlaces));
                // Each of these settings is applied only when its attribute is present, so the
                // control otherwise keeps its own default.
                if (element.Attribute("RefreshTime") != null)
                {
                    control.SetRefreshTime(Parse(element, "RefreshTime", 0));
                }
                if (element.Attribute("ShowLabel") != null)
                {
                    // ShowLabel="false" collapses the name label; an unparsable value counts as
                    // true.
                    control.SetNameLabelVisibility(Parse(element, "ShowLabel", true) ? Visibility.Visible : Visibility.Collapsed);
                }
                if (element.Attribute("Bold") != null)
                {
                    control.SetNameLabelBoldness(Parse(element, "Bold", false));
                }
                if (element.Attribute("Width") != null)
                {
                    control.SetControlWidth(Parse(element, "Width", double.NaN));
                }
                if (element.Attribute("Height") != null)
                {
                    control.SetControlHeight(Parse(element, "Height", double.NaN));
                }
                return control;
            }
            catch (Exception ex)
            {
                // An exception while building, connecting or configuring drops only this control
                // (or gives a dummy in debug mode); the rest of the layout is still built.
                log.Debug(string.Format("Control \"{0}\" is not supported: {1}", id, ex.Message));
                return DebugModeEnabled ? CreateDummyControl(id) : null;
            }
        }

        private BaseClass Build(ControlType type, XElement element, string id, string node, string label)
        {
            switch (type)
            {
                case ControlType.stackpanel:
                    return BuildStackPanel(element, id, label);
                case ControlType.tab:
                    return BuildTabs(element, id, label);
                case ControlType.table:
                    return BuildTable(element, id, label);
                case ControlType.selector:
                    // A selector connects through EnableNode and SelectorNode instead of the Node
                    // attribute.
                    SelectorControl selector = new SelectorControl();
                    Prepare(selector, id);
                    selector.Connect(Attribute(element, "EnableNode", ""), Attribute(element, "SelectorNode", ""), _nodeMap);
                    return selector;
                case ControlType.rangeslider:
                    RangeSliderControl range = new RangeSliderControl();
                    Prepare(range, id);
                    // A range slider edits two nodes, its lower and upper bound.
                    range.Connect(_nodeMap, Attribute(element, "LowerNode", ""), Attribute(element, "UpperNode", ""), label);
                    return range;
                case ControlType.console:
                    ConsoleControl console = new ConsoleControl();
                    Prepare(console, id);
                    // The console is connected to the camera, not the node map; its Tx and Rx node
                    // names are set after Connect.
                    console.Connect(_camera);
                    console.TxNodeName = Attribute(element, "TxNode", "");
                    console.RxNodeName = Attribute(element, "RxNode", "");
                    return console;
                default:
                    return CreateControl(type, id, node, label);
            }
        }

        /// <summary>
        /// The ID and mapper are set before Connect in every path that uses this method.
        /// </summary>
        private void Prepare(BaseClass control, string id)
        {
            control.SetControlID(id);
            control.SetMapper(_mapper);
        }

        /// <summary>Builds a control of one node (or of its fixed nodes) and connects it.</summary>
        private BaseClass CreateControl(ControlType type, string id, string node, string label)
        {
            BaseClass control;
            switch (type)
            {
                case ControlType.slider: control = new SliderControl(); break;
                case ControlType.checkbox: control = new CheckboxControl(); break;
                case ControlType.combobox: control = new ComboBoxControl(); break;
                case ControlType.label: control = new LabelControl(); break;
                case ControlType.button: control = new ButtonControl(); break;
                case ControlType.radiobutton: control = new RadioButtonControl(); break;
                case ControlType.logslider: control = new LogarithmicSliderControl(); break;
                case ControlType.lut: control = new LUTControl(); break;
                case ControlType.customimage: control = new CustomImageControl(); break;
                case ControlType.fileaccess: control = new FileAccessControl(); break;
                // Any other type, including those the mapper picks, becomes an edit box.
                default: control = new EditBoxControl(); break;
            }
            Prepare(control, id);
            control.Connect(_nodeMap, node, label);
            // A new file access control gets every handler registered so far; the Register methods
            // below cover controls that already exist.
            FileAccessControl fileAccess = control as FileAccessControl;
            if (fileAccess != null)
            {
                _fileAccessStartingHandlers.ForEach(fileAccess.RegisterFileAccessStartingEvent);
                _fileAccessFinishedHandlers.ForEach(fileAccess.RegisterFileAccessFinishedEvent);
            }
            return control;
        }

        private List<XElement> Children(XElement element)
        {
            // Descendants reaches Child elements at any depth, not only direct children.
            return element.Descendants("Child").ToList();
        }

        private List<string> RequiredChildren(IEnumerable<XElement> children)
        {
            // IDs of the children marked Essential="true"; an absent or unparsable Essential
            // counts as false.
            return children.Where(child => Parse(child, "Essential", false)).Select(child => Attribute(child, "ID")).ToList();
        }

        private BaseClass BuildStackPanel(XElement element, string id, string label)
        {
            List<XElement> children = Children(element);
            StackPanelContainer panel = new StackPanelContainer();
            panel.SetControlID(id);
            panel.Parser = this;
            panel.ControlNameLabel = label;
            panel.LayoutOrientation = Parse(element, "Orientation", Orientation.Vertical);
            panel.ShowBorder = Parse(element, "Border", false);
            panel.ChildrenStringList = children.Select(child => Attribute(child, "ID")).ToList();
            panel.RequiredChildren = RequiredChildren(children);
            // The alignment lists run parallel to ChildrenStringList: index i describes the same
            // child.
            panel.CellHorizontalAlignmentStringList = children.Select(child => Parse(child, "HorizontalAlignment", HorizontalAlignment.Stretch)).ToList();
            panel.CellVerticalAlignmentStringList = children.Select(child => Parse(child, "VerticalAlignment", VerticalAlignment.Stretch)).ToList();
            // Parsed as (populated || debug) ? panel : null, so population always runs and an
            // unpopulated panel is kept only in debug mode.
            return panel.PopulateStackPanel(_controls) || DebugModeEnabled ? panel : null;
        }

        private BaseClass BuildTabs(XElement element, string id, string label)
        {
            List<XElement> tabs = element.Elements("Tab").ToList();
            TabContainer container = new TabContainer();
            container.SetControlID(id);
            container.Parser = this;
            container.ControlNameLabel = label;
            container.TabOrientation = Parse(element, "TabPlacement", Dock.Left);
            container.TabNameList = tabs.Select(tab => Attribute(tab, "Name", "")).ToList();
            container.ChildrenStringList = new List<string>();
            container.ChildrenIndexList = new List<int>();
            // Child IDs and tab indexes go into two parallel lists; example: tab A holding x and y
            // and tab B holding z give ["x","y","z"] and [0,0,1].
            for (int i = 0; i < tabs.Count; i++)
            {
                foreach (XElement child in tabs[i].Elements("Child"))
                {
                    container.ChildrenStringList.Add(Attribute(child, "ID"));
                    container.ChildrenIndexList.Add(i);
                }
            }
            // Descendants reaches the Child elements under every Tab.
            container.RequiredChildren = RequiredChildren(element.Descendants("Child"));
            return container.PopulateTabContainer(_controls) || DebugModeEnabled ? container : null;
        }

        private BaseClass BuildTable(XElement element, string id, string label)
        {
            List<XElement> children = Children(element);
            TableContainer table = new TableContainer();
            table.SetControlID(id);
            table.Parser = this;
            table.ControlNameLabel = label;
            table.NumberOfRows = Parse(element, "Rows", 1);
            table.NumberOfColumns = Parse(element, "Columns", 1);
            table.ShowBorder = Parse(element, "Border", false);
            table.ShowGridLine = Parse(element, "GridLines", false);
            // The fallback is the table's current margin, so without the attribute its default
            // stays.
            table.ControlMargin = Parse(element, "Margin", table.ControlMargin);
            // ToDictionary throws on a repeated Index, and rows without Index all count as 0, so
            // two of them throw too; Create catches this and drops the table.
            table.RowHeights = element.Elements("Row").ToDictionary(row => Parse(row, "Index", 0), row => Attribute(row, "Height", "Auto"));
            table.ColumnWidths = element.Elements("Column").ToDictionary(column => Parse(column, "Index", 0), column => Attribute(column, "Width", "Auto"));
            table.ChildrenStringList = children.Select(child => Attribute(child, "ID")).ToList();
            // A child without Row or Column is placed at row 0, column 0, and spans one cell
            // unless RowSpan or ColumnSpan says otherwise.
            table.ChildrenPositionList = children.Select(child => new ItemPosition { rowIndex = Parse(child, "Row", 0), colIndex = Parse(child, "Column", 0) }).ToList();
            table.RowSpanList = children.Select(child => Parse(child, "RowSpan", 1)).ToList();
            table.ColumnSpanList = children.Select(child => Parse(child, "ColumnSpan", 1)).ToList();
            table.CellHorizontalAlignmentStringList = children.Select(child => Parse(child, "HorizontalAlignment", HorizontalAlignment.Stretch)).ToList();
            table.CellVerticalAlignmentStringList = children.Select(child => Parse(child, "VerticalAlignment", VerticalAlignment.Stretch)).ToList();
            table.RequiredChildren = RequiredChildren(children);
            return table.BuildTable(_controls) || DebugModeEnabled ? table : null;
        }

        /// <summary>One window per Dialog element, showing the control it names; closing hides it.</summary>
        public void CreateDialogHelpers()
        {
            XElement dialogs = _root.Element("Dialogs");
            foreach (XElement element in dialogs == null ? Enumerable.Empty<XElement>() : dialogs.Elements("Dialog"))
            {
                string name = Attribute(element, "Name", "");
                // Defaults to 400 by 600; the content may be a fresh copy of the control, or null
                // when the ID is unknown or the copy fails.
                Window window = new Window
                {
                    Title = name,
                    Width = Parse(element, "Width", 400.0),
                    Height = Parse(element, "Height", 600.0),
                    Content = GetControlByName(Attribute(element, "Control", "")),
                };
                // Until Dispose runs, closing is cancelled and the window hidden, so it can be
                // shown again.
                window.Closing += (sender, e) =>
                {
                    if (!_disposed)
                    {
                        e.Cancel = true;
                        window.Hide();
                    }
                };
                _dialogs.Add(window);
                // A repeated dialog name replaces the required nodes of the earlier one, while
                // GetDialogByName still returns the first window with that name.
                _dialogRequiredNodes[name] = element.Elements("RequiredNode").Select(required => required.Value).ToList();
            }
        }

        public Window GetDialogByName(string ControlID)
        {
            // The title is the Dialog element's Name, so this finds a dialog by that name; null
            // when none matches.
            return _dialogs.FirstOrDefault(dialog => dialog.Title == ControlID);
        }

        public Window GetDialogByIndex(int index)
        {
            // An out-of-range index gives null instead of throwing.
            return index >= 0 && index < _dialogs.Count ? _dialogs[index] : null;
        }

        public int GetNumOfDialogs()
        {
            return _dialogs.Count;
        }

        public List<string> GetDialogNameList()
        {
            return _dialogs.Select(dialog => dialog.Title).ToList();
        }

        /// <summary>The nodes a dialog needs, or null for an unknown dialog.</summary>
        public List<string> GetDialogRequiredNodes(string dialogName)
        {
            List<string> nodes;
            // A null name is looked up as "".
            return _dialogRequiredNodes.TryGetValue(dialogName ?? "", out nodes) ? nodes : null;
        }

        public int GetNumOfControls()
        {
            return _controls.Count;
        }

        public UserControl GetControlByIndex(int index)
        {
            return index >= 0 && index < _controls.Count ? _controls[index] : null;
        }

        /// <summary>The controls connected to the node of that (SFNC) name.</summary>
        public List<UserControl> GetControlByGenICamSFNCName(string SFNCName)
        {
            return _controls.FindControlByNodeName(SFNCName).Cast<UserControl>().ToList();
        }

        public List<string> GetControlNameList()
        {
            // IDs in document order; the copies made by GetControlByName are not listed.
            return _controls.Select(control => control.GetControlID()).ToList();
        }

        /// <summary>
        /// The control of that ID, or null. A control that already has a parent (it is placed in
        /// a container or a dialog) cannot be placed again, so a new one is built from its layout
        /// element.
        /// </summary>
        public BaseClass GetControlByName(string name)
        {
            BaseClass control = _controls.FirstOrDefault(c => c.GetControlID() == name);
            // Returns null for an unknown ID, and the stored control itself while it has no
            // parent.
            if (control == null || control.Parent == null)
            {
                return control;
            }
            // The ID was found in _controls, so its element is recorded; the copy is tracked so
            // that Dispose disconnects it.
            BaseClass copy = Create(_controlElements[name]);
            if (copy != null)
            {
                _copies.Add(copy);
            }
            return copy;
        }

        public BaseClass CreateControlBasedOnControlType(string value, ControlType controlType)
        {
            // The value serves as both the control ID and the node name, with an empty label.
            return CreateControl(controlType, value, value, "");
        }

        /// <summary>A caption standing in for a control whose feature is missing.</summary>
        public BaseClass CreateDummyControl(string controlID, bool isEssential = false)
        {
            LabelControl dummy = new LabelControl();
            dummy.SetControlID(controlID);
            // Connected to no node map; only the caption text is shown.
            dummy.Connect(null, "", controlID + (isEssential ? " (required, not available)" : " (not available)"));
            return dummy;
        }

        public bool GetPollingEnabled()
        {
            return _pollingEnabled;
        }

        public int GetPollingFrequency()
        {
            // 0 until the first CreateControls creates the polling manager.
            return _pollingManager == null ? 0 : _pollingManager.GetPollingFrequency();
        }

        public void SetPollingFrequency(int frequency)
        {
            // Needs CreateControls to have run, since that creates the polling manager.
            _pollingManager.SetPollingFrequency(frequency);
        }

        public void EnablePolling()
        {
            _pollingEnabled = true;
            _pollingManager.StartPolling();
        }

        public void DisablePolling()
        {
            _pollingEnabled = false;
            _pollingManager.StopPolling();
        }

        /// <summary>Registers the handler on every file access control, now and later.</summary>
        public void RegisterFileAccessStartingEvent(GUIFactory.DeviceFileAccessEventHandler handler)
        {
            _fileAccessStartingHandlers.Add(handler);
            AllControls().OfType<FileAccessControl>().ForEach(control => control.RegisterFileAccessStartingEvent(handler));
        }

        public void RegisterFileAccessFinishedEvent(GUIFactory.DeviceFileAccessEventHandler handler)
        {
            _fileAccessFinishedHandlers.Add(handler);
            AllControls().OfType<FileAccessControl>().ForEach(control => control.RegisterFileAccessFinishedEvent(handler));
        }

        private IEnumerable<BaseClass> AllControls()
        {
            // A snapshot, so the loops that use it are not affected by later changes to either
            // list.
            return _controls.Concat(_copies).ToList();
        }

        /// <summary>
        /// Stops polling, disconnects every control and closes the dialogs; it may run from the
        /// finalizer thread or an event thread, so the WPF objects are reached through their
        /// dispatcher without waiting.
        /// </summary>
        public void Dispose()
        {
            // Set first, so the dialogs' Closing handlers let them close.
            _disposed = true;
            if (_pollingManager != null)
            {
                _pollingManager.StopPolling();
            }
            foreach (BaseClass control in AllControls())
            {
                // Disconnect runs on the control's own dispatcher thread.
                OnOwnThread(control, control.Disconnect);
            }
            foreach (Window dialog in _dialogs)
            {
                OnOwnThread(dialog, () =>
                {
                    // Clearing the content detaches the control, since a WPF element can have only
                    // one logical parent.
                    dialog.Content = null;
                    dialog.Close();
                });
            }
            // The queued actions captured their objects, so clearing the lists here does not
            // affect them.
            _copies.Clear();
            _dialogs.Clear();
        }

        /// <summary>
        /// Runs the action at once on the object's own thread; from any other thread it is queued
        /// there without waiting, as PropertyGridControl.Dispose does.
        /// </summary>
        private static void OnOwnThread(DispatcherObject target, Action action)
        {
            if (target.Dispatcher.CheckAccess())
            {
                action();
            }
            else
            {
                // Background priority runs after input and rendering work; Dispose does not wait,
                // so it can return before these actions run.
                target.Dispatcher.BeginInvoke(action, DispatcherPriority.Background);
            }
        }
    }
}
