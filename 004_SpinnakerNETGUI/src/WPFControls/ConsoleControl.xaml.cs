/*
 * A text console control that shows messages sent by a connected camera and writes what the user
 * types to one chosen camera node. Connect stores the camera and its node map. Checking the Rx box
 * enables device events on the camera and registers DeviceEventHandler instances, whose text
 * payloads are marshalled to the UI thread, appended to ConsoleOutput and, when logging is on,
 * written line by line through an EventLogger file writer. Checking the Tx box resolves a node by
 * name and caches it as an integer, float or string node. Pressing Return in the input box then
 * parses the text and writes it to that node. Disconnect, or dispatcher shutdown, unregisters
 * every handler before the camera reference is dropped.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Input;
using TextBox = System.Windows.Controls.TextBox;
using Button = System.Windows.Controls.Button;
using System.Collections.ObjectModel;
using log4net;
using SpinnakerNET;
using SpinnakerNET.GenApi;

namespace SpinnakerNET.GUI.WPFControls
{
    /// <summary>
    /// Interaction logic for ConsoleControl.xaml
    /// </summary>
    public sealed partial class ConsoleControl : BaseClass
    {
        /// <summary>Log to be used</summary>
        private readonly ILog log = LogManager.GetLogger(typeof(ConsoleControl));

        public ObservableCollection<Color> myColors;
        public ConsoleControl()
        {
            InitializeComponent();
            myColors = new ObservableCollection<Color>();
            // Fills the mycbo combo box with the names of System.Drawing.Color's public static
            // properties, which are its predefined named colors.
            foreach (PropertyInfo prop in typeof(System.Drawing.Color).GetProperties(BindingFlags.Public | BindingFlags.Static))
            {
                mycbo.Items.Add(prop.Name);
            }

            // Makes the control its own binding source, so XAML bindings resolve against
            // ConsoleInput, ConsoleOutput, LoggingEnabled and the other properties below.
            this.DataContext = this;
            Loaded += ConsoleControl_Loaded;

            // Both handler collections must exist before any Rx registration or UnregisterEvents
            // call, since neither of those checks them for null.
            _specificEventHandlers = new Dictionary<string, DeviceEventHandler>();
            _generalHandlers = new List<DeviceEventHandler>();

        }

        public string ConsoleInput
        {
            get { return consoleInput; }
            set
            {
                consoleInput = value;
                NotifyPropertyChanged("ConsoleInput");
            }
        }

        public ObservableCollection<string> ConsoleOutput
        {
            get { return consoleOutput; }
            set
            {
                consoleOutput = value;
                NotifyPropertyChanged("ConsoleOutput");
            }
        }

        public bool LoggingEnabled
        {
            get { return _enableLogging; }
            set
            {
                _enableLogging = value;
                NotifyPropertyChanged("LoggingEnabled");
                // LoggingNotEnabled is computed from the same field and has no setter, so its
                // change has to be announced here for bindings to it to refresh.
                NotifyPropertyChanged("LoggingNotEnabled");
            }
        }

        public bool LoggingNotEnabled
        {
            get { return !_enableLogging; }
        }

        public bool AutoScroll
        {
            get
            {
                return _autoScroll;
            }
            set
            {
                _autoScroll = value;
                NotifyPropertyChanged("AutoScroll");
            }
        }

        public bool EchoInput
        {
            get { return echoInput; }
            set
            {
                echoInput = value;
                NotifyPropertyChanged("EchoInput");
            }
        }

        public string TxNodeName
        {
            get
            {
                return _txNodeName;
            }
            set
            {
                _txNodeName = value;
                NotifyPropertyChanged("TxNodeName");
            }
        }

        public string RxNodeName
        {
            get
            {
                return _rxNodeName;
            }
            set
            {
                _rxNodeName = value;
                NotifyPropertyChanged("RxNodeName");
            }
        }

        /// <summary>
        /// Backing flag for LoggingEnabled; while true, OnMessageReceived and echoed input are also
        /// written through _eventLogger.
        /// </summary>
        private bool _enableLogging = false;

        /// <summary>
        /// File writer for the log; replaced whenever logging is re-enabled, and shut down on
        /// Disconnect.
        /// </summary>
        private EventLogger _eventLogger;

        private string consoleInput = string.Empty;

        private bool echoInput = false;

        private bool _autoScroll = true;

        private string _txNodeName = "";

        private string _rxNodeName = "";

        /// <summary>
        /// Camera set by Connect; null means not connected, which the Tx and Rx handlers and
        /// UnregisterEvents all test for.
        /// </summary>
        private IManagedCamera _camera;
        /// <summary>
        /// Untyped node last resolved by SetTxNode; its runtime type selects which of the three
        /// typed fields below is filled.
        /// </summary>
        private IValue _txNode;
        private IInteger _integerNode;
        private IFloat _floatNode;
        private IString _stringNode;

        /// <summary>
        /// Bound display buffer, seeded with one greeting line; Clear empties it and every echoed
        /// input or device message adds one entry.
        /// </summary>
        private ObservableCollection<string> consoleOutput = new ObservableCollection<string>()
        {
            "Welcome to SpinConsole Control"
        };

        /// <summary>
        /// Handlers registered for a named event, keyed by RxNodeName, so the same name cannot be
        /// registered twice.
        /// </summary>
        private Dictionary<string, DeviceEventHandler> _specificEventHandlers;
        /// <summary>
        /// Handlers registered for all events; the Rx click handler refuses to add a second one, so
        /// this holds zero or one entry.
        /// </summary>
        private List<DeviceEventHandler> _generalHandlers;

        /// <summary>
        /// Set once UnregisterEvents has run and cleared again by each new registration, so
        /// repeated unregister calls do nothing until handlers exist again.
        /// </summary>
        private bool _eventCleanedUp = false;

        /// <summary>
        /// Connect to a camera
        /// </summary>
        /// <param name="cam"></param>
        public void Connect(IManagedCamera cam)
        {
            _camera = cam;
            _nodeMap = _camera.GetNodeMap();

            // The serial number is read only when none is known yet, so reconnecting keeps the
            // first value; it later names the default log file.
            if (string.IsNullOrWhiteSpace(_serialNumber))
            {

                // Grab serial number from camera
                _serialNumber = RetrieveSerialNumber(_nodeMap);

            }


            // Unregister DeviceEventHandler when application is shut down
            Dispatcher.ShutdownStarted += new EventHandler(Dispatcher_ShutdownStarted);
        }

        /// <summary>
        /// UnregisterEvents runs first because it returns early once _camera is null; clearing the
        /// camera before it would leave the handlers registered on the device.
        /// </summary>
        public override void Disconnect()
        {
            UnregisterEvents();

            if (_eventLogger != null)
            {
                _eventLogger.ShutDownLogger();
            }

            _camera = null;
            _nodeMap = null;

        }

        /// <summary>
        /// Enable event on selected event type.
        /// </summary>
        /// <returns>true value if successfull, false value otherwise.</returns>
        private bool EnableEvent(string eventName)
        {
            // Retrieve enumeration node from nodemap
            IEnum iEventNotification = _nodeMap.GetNode<IEnum>("EventNotification");

            // Retrieve enumeration node from nodemap
            IEnum iEventSelector = _nodeMap.GetNode<IEnum>("EventSelector");

            // Walks every entry of EventSelector. Each accessible entry whose symbolic name passes
            // the filter is selected, and EventNotification is then set to On for it. An empty
            // eventName passes every entry, which enables every accessible event. Otherwise the
            // test is a substring match against eventName, so a name "AB" would match entries "A",
            // "B" and "AB".
            for (uint i = 0; i < iEventSelector.Entries.Length; ++i)
            {
                // Retrieve entry node from enumeration node
                EnumEntry iEventSelectorEntry = iEventSelector.Entries[i];

                // Skip if node is not accessible
                if (!CheckNodeAccessibility(iEventSelectorEntry))
                {
                    continue;
                }

                // Skip this node if not the one we want.
                if (!string.IsNullOrEmpty(eventName) && !eventName.Contains(iEventSelectorEntry.Symbolic))
                {
                    continue;
                }

                // Select entry to be enabled
                try
                {
                    // Selector writability is rechecked for each entry; a non-writable selector
                    // skips that entry rather than aborting the loop.
                    if (!iEventSelector.IsWritable)
                    {
                        continue;
                    }

                    // Set value from entry node as new value for enumeration node
                    iEventSelector.Value = iEventSelectorEntry.Value;

                    if (iEventNotification.IsWritable)
                    {
                        // Set value for On
                        iEventNotification.Value = (long)EventNotificationEnums.On;

                        // Each selected entry reports its outcome on standard output, not in the
                        // control's own ConsoleOutput.
                        Console.Out.WriteLine(iEventSelector.Value.String + " : enabled");
                    }
                    else
                    {
                        Console.Out.WriteLine(iEventSelector.Value.String + " : not writable");
                    }
                }
                catch (SpinnakerException ex)
                {
                    // Errors are reported per entry and the loop goes on with the next entry, so
                    // one failing event does not stop the others from being enabled.
                    Console.Out.WriteLine("Spinnaker Error: " + ex.Message);
                }
                catch (Exception ex)
                {
                    Console.Out.WriteLine("Error: " + ex.Message);

                }
            }
            // The result is true after the loop no matter how many entries were enabled or failed.
            return true;
        }

        /// <summary>
        /// Subscribed in Connect so device handlers are unregistered when the application's
        /// dispatcher begins shutting down.
        /// </summary>
        void Dispatcher_ShutdownStarted(object sender, EventArgs e)
        {
            Disconnect();
        }

        public override void Connect(INodeMap nodemap, string nodename, string label = "")
        {
            // Use the connect (IManagedCamera cam) to connect to devices
            throw new NotImplementedException("See Connect(IManagedCamera cam)");
        }

        public override void Refresh()
        {
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Uses the WinForms SaveFileDialog; the chosen path only goes into txt_logPath, and
            // the file itself is opened later by btn_enableLogging_Click.
            System.Windows.Forms.SaveFileDialog myDialog = new System.Windows.Forms.SaveFileDialog();
            myDialog.Filter = "Log file Path (*.txt,*.log)|*.txt;*.log";
            myDialog.Title = "Select log file to save";
            myDialog.DefaultExt = ".txt";
            System.Windows.Forms.DialogResult result = myDialog.ShowDialog();

            if (result != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            txt_logPath.Text = myDialog.FileName;
            LoggingEnabled = true;

        }

        private void btn_enableLogging_Click(object sender, RoutedEventArgs e)
        {
            // Only checking the button does anything here; unchecking leaves the current logger
            // open.
            if (btn_enableLogging.IsChecked.Value)
            {
                if (txt_logPath.Text.Length == 0)
                {
                    // With an empty path box, a default name is built from the serial number and
                    // the current time, for example a serial 12345 gives "SN12345_" followed by a
                    // 14-digit timestamp and ".txt", relative to the working directory.
                    string filename = @"SN" + _serialNumber + "_" + DateTime.Now.ToString("yyyyMMddhhmmss") + ".txt";
                    txt_logPath.Text = filename;
                }

                // Any earlier logger is closed before a new one is created, so two writers never
                // hold log files at once.
                if (_eventLogger != null)
                {
                    _eventLogger.ShutDownLogger();
                }

                try
                {
                    _eventLogger = new EventLogger(txt_logPath.Text);
                }
                catch (Exception e1)
                {
                    // If the file cannot be opened, the logger is cleared and the button unchecked
                    // so the UI does not show logging as active.
                    _eventLogger = null;
                    btn_enableLogging.IsChecked = false;

                    MessageBox.Show(e1.Message, "Error creating log file", MessageBoxButton.OK, MessageBoxImage.Error);
                }

            }
        }

        private void ConsoleControl_Loaded(object sender, RoutedEventArgs e)
        {
            // The key handler is attached on load and the input box focused, so typing goes
            // straight into the console.
            InputBlock.KeyDown += InputBlock_KeyDown;
            InputBlock.Focus();

        }

        private void InputBlock_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Return submits; other keys reach the text box normally.
            if (e.Key == Key.Return)
            {
                ConsoleInput = InputBlock.Text;
                // Exceptions from integer parsing or writes are rethrown by UpdateNodeValue and
                // logged here, so they do not escape the key handler.
                try
                {
                    UpdateNodeValue(ConsoleInput);
                }
                catch (Exception ex)
                {
                    log.Warn(ex.Message);
                }

                // ResetInput echoes and then clears ConsoleInput even when the write failed, so a
                // rejected value still shows in the output.
                ResetInput();
                InputBlock.Focus();
                // Marks the Return key as consumed so it is not processed again by the text box or
                // its parents.
                e.Handled = true;
            }
        }

        private void Clear_Click(object sender, RoutedEventArgs e)
        {
            Clear();
        }

        private void Copy_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Copy wraps any clipboard failure in a new exception; it is shown here as a
                // message box instead of propagating.
                Copy();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error copying text", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void chk_txNode_Click(object sender, RoutedEventArgs e)
        {
            if (chk_txNode.IsChecked.Value)
            {
                // The check reads the text box directly, while SetTxNode is given the bound
                // TxNodeName property.
                if (string.IsNullOrEmpty(txt_txNode.Text))
                {
                    MessageBox.Show("Please make sure a valid TxNode name was entered.", "Invalid TxNode",
                        MessageBoxButton.OK, MessageBoxImage.Warning);

                    chk_txNode.IsChecked = false;

                    e.Handled = true;

                    return;
                }

                // A node map exists only after Connect, so the lookup in SetTxNode needs a camera
                // first.
                if (_camera == null)
                {
                    MessageBox.Show("Please make sure a valid device was connected.", "Not Connected",
                        MessageBoxButton.OK, MessageBoxImage.Warning);

                    chk_txNode.IsChecked = false;

                    e.Handled = true;

                    return;
                }

                try
                {

                    // SetTxNode shows its own message on failure, so only the checkbox is reset
                    // here.
                    if (!SetTxNode(TxNodeName))
                    {
                        chk_txNode.IsChecked = false;
                        e.Handled = true;
                        return;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Problem registering event", MessageBoxButton.OK, MessageBoxImage.Error);

                    chk_txNode.IsChecked = false;
                    e.Handled = true;

                }


            }
        }

        private void chk_rxNode_Click(object sender, RoutedEventArgs e)
        {
            if (chk_rxNode.IsChecked.Value)
            {

                if (_camera == null)
                {
                    MessageBox.Show("Please make sure a valid device was connected.", "Not Connected",
                        MessageBoxButton.OK, MessageBoxImage.Warning);

                    chk_rxNode.IsChecked = false;

                    e.Handled = true;

                    return;
                }

                try
                {
                    //First check if node is available on device
                    if (!EnableEvent(RxNodeName))
                    {
                        MessageBox.Show(string.Format("There was a problem enabling {0} on device.", RxNodeName), "Error",
                            MessageBoxButton.OK, MessageBoxImage.Warning);

                        chk_rxNode.IsChecked = false;

                        e.Handled = true;

                        return;
                    }

                    // An empty RxNodeName means EnableEvent enabled all accessible events, so one
                    // handler is registered for all of them instead of one handler per name.
                    if (string.IsNullOrEmpty(RxNodeName))
                    {
                        //If we've already registered a general device event handler, let's short circuit here
                        if (_generalHandlers.Count == 1)
                        {
                            MessageBox.Show("There was already a general event handler registered.", "Error",
                                MessageBoxButton.OK, MessageBoxImage.Warning);

                            chk_rxNode.IsChecked = false;

                            e.Handled = true;

                            return;
                        }

                        //Here we only register one generic device event handler
                        DeviceEventHandler handler = new DeviceEventHandler();

                        handler.OnMessageReceived += OnMessageReceived;

                        // The handler is registered with the camera before it is stored, so a
                        // failed registration jumps to the catch and leaves the collection
                        // unchanged.
                        _camera.RegisterEventHandler(handler);

                        _generalHandlers.Add(handler);

                        // A new registration makes the next UnregisterEvents call do real work
                        // again.
                        _eventCleanedUp = false;

                    }
                    else
                    {
                        //Check if this device already had a registered handler
                        if (_specificEventHandlers.ContainsKey(RxNodeName))
                        {
                            MessageBox.Show(string.Format("{0} was already been monitored.", txt_rxNode.Text), "Error",
                                MessageBoxButton.OK, MessageBoxImage.Warning);

                            return;
                        }

                        //Create a device event handler and register it in the dev node
                        DeviceEventHandler handler = new DeviceEventHandler();

                        handler.OnMessageReceived += OnMessageReceived;

                        // The two-argument overload registers the handler for the named event
                        // only.
                        _camera.RegisterEventHandler(handler, RxNodeName);

                        _specificEventHandlers.Add(RxNodeName, handler);

                        _eventCleanedUp = false;

                    }

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Problem registering device event", MessageBoxButton.OK, MessageBoxImage.Warning);

                    chk_rxNode.IsChecked = false;
                    e.Handled = true;
                }

            }
            else
            {
                // Unchecking removes every registered handler, both general and specific, not only
                // the one for the current RxNodeName.
                UnregisterEvents();
            }

        }

        public void Clear()
        {
            ConsoleOutput.Clear();
        }

        public void Copy()
        {
            try
            {
                // Each output entry is followed by a line break, so two entries "a" and "b" copy
                // as "a", newline, "b", newline.
                StringBuilder sb = new StringBuilder();
                foreach (string s in ConsoleOutput)
                {
                    sb.Append(s);
                    sb.AppendLine();
                }

                System.Windows.Clipboard.SetText(sb.ToString());
            }
            catch (Exception ex)
            {
                // Only the message of the inner exception is kept in the new one.
                throw new Exception(string.Format("Error copying text to clipboard. {0}", ex.Message));
            }
        }

        internal void ResetInput()
        {
            // The typed text is added to the output with a ">" prefix, and logged the same way,
            // only when echo is on.
            if (EchoInput)
            {
                ConsoleOutput.Add(">" + ConsoleInput);

                if (LoggingEnabled)
                {
                    try
                    {
                        // A logger failure is only logged as a warning, so echoing keeps going
                        // when the file cannot be written.
                        _eventLogger.LogMessage(">" + ConsoleInput);
                    }
                    catch (Exception ex)
                    {
                        log.Warn("There was a problem logging console message to file.", ex);
                    }
                }

            }

            if (AutoScroll)
            {
                Scroller.ScrollToBottom();
            }

            // Clearing ConsoleInput raises a change notification, so bindings to it see the empty
            // value.
            ConsoleInput = string.Empty;
        }

        /// <summary>
        /// Function to write a new message on the buffer
        /// </summary>
        /// <param name="message">The message to display</param>
        internal void AppendMessage(string message)
        {
            // Changes the bound collection, so callers must already be on the UI thread; device
            // events get there through the dispatcher in DeviceEventHandler.
            ConsoleOutput.Add(message);

            if (AutoScroll)
            {
                Scroller.ScrollToBottom();
            }

        }

        /// <summary>
        /// This method handles the event as it arrives. 
        /// </summary>
        /// <param name="message">Event message</param>
        private void OnMessageReceived(string message)
        {

            // The log gets one line per line of the message, while the display gets the whole
            // message as one entry; "a\r\nb" logs as "a" and "b" but shows as a single entry.
            if (LoggingEnabled)
            {

                try
                {
                    // This code allows for multi-line messages to be logged as they are recieved. 
                    string[] multilinemessage = System.Text.RegularExpressions.Regex.Split(message, "\r\n|\r|\n");

                    foreach (string newstring in multilinemessage)
                    {
                        _eventLogger.LogMessage(newstring);
                    }

                }
                catch (Exception ex)
                {
                    log.Warn("There was a problem logging console message to file.", ex);
                }
            }

            AppendMessage(message);
        }

        /// <summary>
        /// Unregister event handlers.
        /// </summary>
        private void UnregisterEvents()
        {
            // Without a camera there is nothing to unregister from, and the collections are left
            // as they are.
            if (_camera == null)
            {
                return;
            }

            if (_eventCleanedUp)
            {
                return;
            }

            // Specific handlers are unregistered first, then the general ones. One exception ends
            // both loops, but the collections below are cleared anyway.
            try
            {
                foreach (DeviceEventHandler dh in _specificEventHandlers.Values)
                {
                    _camera.UnregisterEventHandler(dh);
                }

                foreach (DeviceEventHandler dh in _generalHandlers)
                {
                    _camera.UnregisterEventHandler(dh);
                }
            }
            catch (Exception)
            {
                //Quiet...expected exception occurs sometime when multiple calls to unregister are made
            }

            // The collections are emptied whether or not every unregister call succeeded, so the
            // same handler is never unregistered twice.
            _specificEventHandlers.Clear();

            _generalHandlers.Clear();

            _eventCleanedUp = true;
        }

        private void UpdateNodeValue(string input)
        {
            // The branch is chosen by the node type recorded in SetTxNode. The integer branch
            // throws its errors to the caller, while the string and float branches only log them.
            // A type that matches no branch means the input is ignored.
            if (_nodeType == typeof(Integer) || _nodeType == typeof(IntReg))
            {
                try
                {
                    if (_integerNode != null && _integerNode.IsWritable)
                    {
                        long parsedValue = 0;
                        // For example, input "42" writes 42. Input "4.2" fails the parse, so the
                        // exception below is wrapped again and then logged by the key handler.
                        if (long.TryParse(input, out parsedValue))
                        {
                            _integerNode.Value = parsedValue;
                        }
                        else
                        {
                            throw new Exception(string.Format("Node {0}: can't convert string {1} to long", _propertyToControl, input));
                        }
                    }
                    else
                    {
                        log.Debug(string.Format("{0} node is currently not writable.", _propertyToControl));
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception(string.Format("Problem updating node value. {0}", ex.Message));
                }
            }
            else if (_nodeType == typeof(StringNode) || _nodeType == typeof(StringReg))
            {
                try
                {
                    if (_stringNode != null && _stringNode.IsWritable)
                    {
                        _stringNode.Value = input;
                    }
                    else
                    {
                        log.Debug(string.Format("{1}{0} node is currently not writable.", _propertyToControl, FormattedSerialNumber));
                    }
                }
                catch (Exception ex)
                {
                    log.Warn(string.Format("{1}Problem updating node value. {0}", ex.Message, FormattedSerialNumber));
                }

            }
            else if (_nodeType == typeof(Float))
            {
                try
                {
                    if (_floatNode != null && _floatNode.IsWritable)
                    {
                        float parsedValue = 0;
                        // Uses float.TryParse with the current culture, so the decimal separator
                        // depends on system settings; the parsed value is widened when assigned to
                        // the node.
                        if (float.TryParse(input, out parsedValue))
                        {
                            _floatNode.Value = parsedValue;
                        }
                        else
                        {
                            log.Error(string.Format("Node {0}: can't convert string {1} to long", _propertyToControl, input));
                        }
                    }
                    else
                    {
                        log.Error(string.Format("{1}{0} node is currently not writable.", _propertyToControl, FormattedSerialNumber));
                    }

                }
                catch (Exception ex)
                {
                    log.Error(string.Format("Problem updating node value. {0}", ex.Message));
                }
            }
        }

        public bool SetTxNode(string nodeName)
        {
            // The node is fetched as a generic IValue first, and its concrete runtime type is then
            // used to decide which typed interface to fetch.
            _txNode = _nodeMap.GetNode<IValue>(nodeName);

            if (_txNode == null)
            {
                MessageBox.Show(string.Format("Feature \"{0}\" not found on device.", nodeName), "Error connecting to Tx Node",
                    MessageBoxButton.OK, MessageBoxImage.Error);

                return false;
            }

            // Get type of interface
            _propertyToControl = nodeName;
            // The name and type are stored before the type is checked, so after an unexpected type
            // UpdateNodeValue matches none of its branches.
            _nodeType = _txNode.GetType();

            // All three typed nodes are cleared so that input can only reach the node just
            // selected, never a node chosen earlier.
            _floatNode = null;
            _stringNode = null;
            _integerNode = null;

            // If this is a float control find it as a float node
            if (_nodeType == typeof(Float))
            {
                try
                {
                    // The cached typed nodes are cleared above, so the node for this name is
                    // fetched on each call.
                    if (_floatNode == null)
                    {
                        _floatNode = _nodeMap.GetNode<IFloat>(nodeName);
                    }

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Error connecting to Tx Node", MessageBoxButton.OK, MessageBoxImage.Error);
                    return false;
                }

            }

            else if (_nodeType == typeof(StringNode) || _nodeType == typeof(StringReg))
            {
                try
                {
                    if (_stringNode == null)
                    {
                        _stringNode = _nodeMap.GetNode<IString>(nodeName);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Error connecting to Tx Node", MessageBoxButton.OK, MessageBoxImage.Error);
                    return false;
                }

            }
            else if (_nodeType == typeof(Integer) || _nodeType == typeof(IntReg))
            {
                try
                {
                    if (_integerNode == null)
                    {
                        _integerNode = _nodeMap.GetNode<IInteger>(nodeName);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Error connecting to Tx Node", MessageBoxButton.OK, MessageBoxImage.Error);
                    return false;
                }

            }
            else
            {
                // Types outside Float, Integer, IntReg, StringNode and StringReg are rejected, and
                // all typed nodes stay null.
                Console.Out.WriteLine("Unexpected control type!");
                MessageBox.Show("Unexpected control type. Please choose another node.", "Error connecting to node",
                    MessageBoxButton.OK, MessageBoxImage.Error);

                return false;
            }

            return true;
        }

        /// <summary>
        /// Function to check if node is readable or writable and accessible
        /// </summary>
        /// <param name="node"></param>
        /// <returns>True for readable or writable node</returns>
        private bool CheckNodeAccessibility(INode node)
        {
            // A node that is neither readable nor writable counts as inaccessible, and EnableEvent
            // skips it.
            return (node.IsReadable || node.IsWritable);
        }

        /// <summary>
        /// Resize the ConsoleWindow when the size of user input block changes.
        /// </summary>
        private void InputBlock_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if (Scroller != null)
                {
                    // While the enabled state changes, the scroller's current rendered height is
                    // fixed as an explicit height.
                    Scroller.Height = Scroller.ActualHeight;
                }
            }
            catch (Exception)
            {
                // ignored
            }
        }

        private void InputBlock_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                // NaN returns the scroller's height to automatic sizing, so it can resize to fit
                // the space the input block leaves.
                Scroller.Height = double.NaN;
            }
            catch (Exception)
            {
                // ignored
            }
        }

    }

    /// <summary>
    /// Custom DeviceEvent Handler
    /// </summary>
    class DeviceEventHandler : ManagedDeviceEventHandler
    {
        public delegate void MessageReceived(string message);

        public event MessageReceived OnMessageReceived;

        /// <summary>
        /// Called with each device event. The payload is read as characters and, when the text is
        /// non-empty, passed on through OnMessageReceived. Reading the payload or dispatching can
        /// fail, and such errors are written to standard output only.
        /// </summary>
        protected override unsafe void OnDeviceEvent(string eventName)
        {
            try
            {
                int payloadSize = (int)GetEventPayloadDataSize();

                UnmanagedMemoryStream umi = new UnmanagedMemoryStream(GetDeviceEventPayloadData(), payloadSize);
                BinaryReader br = new BinaryReader(umi);

                // BinaryReader uses UTF-8 by default and ReadChars asks for payloadSize
                // characters, so single-byte text gives one character per payload byte.
                string message = new string(br.ReadChars(payloadSize));

                br.Close();

                if (!string.IsNullOrEmpty(message) && OnMessageReceived != null)
                {
                    // Subscribers are invoked on the application's dispatcher at Background
                    // priority, because they change ConsoleOutput, which the UI binds to.
                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        OnMessageReceived(message);
                    }), System.Windows.Threading.DispatcherPriority.Background, null);
                }
            }
            catch (Exception ex)
            {
                Console.Out.WriteLine(ex.Message);
            }
        }
    }

    /// <summary>
    /// Event logging class.
    /// </summary>
    class EventLogger
    {
        private StreamWriter _logger;

        private bool _closed = false;

        public EventLogger(string path)
        {
            // Opens the file in append mode, so enabling logging again on an existing path adds to
            // it instead of overwriting.
            _logger = new StreamWriter(path, true);
        }

        ~EventLogger()
        {
            _logger.Close();
        }

        public void ShutDownLogger()
        {
            // The flag makes repeat shutdowns no-ops; Disconnect and a new enable can both call
            // this on the same logger.
            if (_closed)
            {
                return;
            }

            _logger.Close();

            _closed = true;
        }

        public void LogMessage(string message)
        {
            _logger.WriteLine(message);

            // Flushing after each line keeps the file current while the application is still
            // running.
            _logger.Flush();
        }
    }
}
