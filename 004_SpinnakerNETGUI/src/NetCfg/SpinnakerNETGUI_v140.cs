/*
 * Builds a camera GUI from an XML description and forwards log4net events to registered handlers.
 * ConnectGUILibrary takes the GUI XML from the caller, then from the camera, then from a local
 * file. It hands that XML to a parser that creates the controls and registers a device-removal
 * listener on every interface of a ManagedSystem. While the connected flag is set, the dialog and
 * control getters delegate to that parser, and removal of the camera whose serial number was read
 * at registration calls DisconnectGUILibrary to clear that state. COM identifiers and an ole32
 * CoCreateInstance import sit in separate namespaces alongside.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using log4net;
using log4net.Core;
using Microsoft.Win32;
using SpinnakerNET;
using SpinnakerNET.GenApi;
using SpinnakerNET.GUI.WPFControls;

namespace NetCfg
{
    /// <summary>
    /// The identifiers are public static Guid fields that are not readonly, so assigning one
    /// changes it for every user of the class.
    /// </summary>
    abstract class INetCfg_Guid
    {
        public static Guid CLSID_CNetCfg = new Guid("5B035261-40F9-11D1-AAEC-00805FC1270E");
        public static Guid IID_INetCfg = new Guid("C0E8AE93-306E-11D1-AACF-00805FC1270E");
        public static Guid IID_INetCfgClass = new Guid("C0E8AE97-306E-11D1-AACF-00805FC1270E");
        public static Guid IID_INetCfgClassSetup = new Guid("C0E8AE9D-306E-11D1-AACF-00805FC1270E");
        public static Guid IID_INetCfgLock = new Guid("C0E8AE9F-306E-11D1-AACF-00805FC1270E");
        public static Guid IID_INetLanConnectionUiInfo = new Guid("C08956A6-1CD3-11D1-B1C5-00805FC1270E");
        public static Guid IID_DevClassNetService = new Guid("4D36E974-E325-11CE-BFC1-08002BE10318");
        public static Guid IID_DevClassNet = new Guid("4D36E972-E325-11CE-BFC1-08002BE10318");
    }
}

/******************************************************************************
Class / Module:  Ole32Methods

Description:  This is a container class for the Ole32.dll methods. Also, it
declares a few of the contants that Ole32.dll uses.
******************************************************************************/
namespace COMInterop
{
    class Ole32Methods
    {
        /// <summary>
        /// This is the COM CLSCTX_INPROC_SERVER flag, which requests an in-process server; it is a
        /// mutable static, not a const.
        /// </summary>
        public static uint CLSCTX_INPROC_SERVER = 1;

        /// <summary>
        /// Returns an HRESULT as int, where a negative value means failure; the IUnknown
        /// marshalling wraps the returned interface pointer so the caller can cast
        /// rReturnedComObject to the requested interface.
        /// </summary>
        [DllImport("ole32.Dll")]
        public static extern int CoCreateInstance(
            ref Guid clsid,
            [MarshalAs(UnmanagedType.IUnknown)] object inner,
            uint context,
            ref Guid uuid,
            [MarshalAs(UnmanagedType.IUnknown)] out object rReturnedComObject);
    }
}

/* ------------------------------------------------------------------
 *    GUIFactory.cs
 *    Notes: This is a class that handles the 
 *           work for generating the corresponding
 *           GUI.
 *    ------------------------------------------------------------------ 
 */
namespace SpinnakerNET.GUI
{
    public sealed partial class GUIFactory :
        IGUIFactory,
        log4net.Appender.IAppender
    {
        #region Private Fields

        /// <summary>
        /// The path is relative, so it resolves against the current working directory at connect
        /// time; it is read only when neither the caller nor the camera supplies GUI XML.
        /// </summary>
        private String _path = "Input.XML";
        /// <summary>
        /// Gates all dialog and control getters; it is set true only at the end of a successful
        /// ConnectGUILibrary and cleared on failure or disconnect.
        /// </summary>
        private bool _connected = false;
        private WPFControls.IXMLParser _xmlParser = null;
        private GenApi.INodeMap _nodeMap = null;

        private IManagedCamera _camera = null;
        private IManagedSystem _system = null;
        private ManagedInterfaceList _infList = null;
        private InterfaceEventListener _eventListener = null;
        /// <summary>
        /// Compared in OnDeviceRemoval with each removed camera's serial number; it stays at its
        /// previous value if the DeviceSerialNumber node is missing or unreadable.
        /// </summary>
        private string _serialNumber = null;
        private bool _retrievedXmlFromCamera = false;

        /// <summary>
        /// The minimum log4net level that DoAppend forwards; Level.All lets every event through.
        /// </summary>
        private Level _level = Level.All;
        private List<ManagedLoggingEventHandler> _loggingHandlers = null;
        private String _appenderName = "GUIFactory";
        private bool _appenderRegistered = false;
        /// <summary>
        /// Lets RegisterInterfaceEvents and UnregisterInterfaceEvents run their bodies only when
        /// the other last completed.
        /// </summary>
        private bool _interfaceEventRegistered = false;

        #endregion Private Fields

        #region Internal Properties

        /// <summary>
        /// A parser assigned here before connecting is reused by ConnectGUILibrary, which casts it
        /// to the concrete XMLParser, so any other IXMLParser implementation fails there with
        /// InvalidCastException.
        /// </summary>
        internal WPFControls.IXMLParser XMLParser
        {
            get
            {
                return _xmlParser;
            }
            set
            {
                _xmlParser = value;
            }
        }

        internal IManagedCamera ManagedCameraInterface
        {
            get
            {
                return _camera;
            }
            set
            {
                _camera = value;
            }
        }

        internal IManagedSystem ManagedSystemInterface
        {
            get
            {
                return _system;
            }
            set
            {
                _system = value;
            }
        }

        internal string XMLPath
        {
            get
            {
                return _path;
            }
            set
            {
                _path = value;
            }
        }

        /// <summary>
        /// Writing this flag changes what the getters return without connecting; setting it true
        /// while no parser exists makes them throw NullReferenceException.
        /// </summary>
        internal bool ConnectionStatus
        {
            get
            {
                return _connected;
            }
            set
            {
                _connected = value;
            }
        }

        /// <summary>
        /// True only when the latest connect used XML supplied by the camera; false when the
        /// caller's string or the local file was used.
        /// </summary>
        internal bool RetrievedXMLFromCamera
        {
            get
            {
                return _retrievedXmlFromCamera;
            }
            set
            {
                _retrievedXmlFromCamera = value;
            }
        }


        #endregion Internal Properties

        #region Public Methods

        /// <summary>
        /// The handler list is created here, so DoAppend and the unregister methods never see it
        /// null.
        /// </summary>
        public GUIFactory()
        {
            _connected = false;
            _loggingHandlers = new List<ManagedLoggingEventHandler>();
        }

        ~GUIFactory()
        {
            // DisconnectGUILibrary unregisters too; after this call its own call returns at once.
            UnregisterInterfaceEvents();

            DisconnectGUILibrary();
        }

        /// <summary>
        /// A null camera returns false with no state changed. Any other failure clears _connected
        /// and rethrows, with _nodeMap and possibly _camera already replaced by the new camera's.
        /// </summary>
        public bool ConnectGUILibrary(IManagedCamera camera, string guiXmlString = "")
        {
            try
            {
                // test for a non-null camera object
                if (camera == null) return false;
                // The node map is fetched before _camera is assigned, so a throwing GetNodeMap
                // leaves _camera unchanged.
                _nodeMap = camera.GetNodeMap();

                _camera = camera;

                XElement rootNode = null;

                // A null or empty string means no caller XML. For example, "" goes to the camera's
                // GUI XML, and if the camera also returns "", the file at _path is loaded.
                if ((null != guiXmlString) && 
                    (0 < guiXmlString.Length))
                {
                    // Malformed caller XML makes Parse throw, which reaches the catch below.
                    rootNode = XElement.Parse(guiXmlString);
                    _retrievedXmlFromCamera = false;
                }
                else
                {
                    // try fetching from the camera and
                    // falls through on failure
                    _retrievedXmlFromCamera = false;
                    // The flag was cleared just before this call, so a throwing GetGuiXml leaves
                    // it false.
                    string xmlString = _camera.GetGuiXml();
                    if ((null != xmlString) &&
                        (0 < xmlString.Length))
                    {
                        rootNode = XElement.Parse(xmlString);
                        _retrievedXmlFromCamera = true;
                    }

                    // fetch from local disk
                    if (!_retrievedXmlFromCamera)
                    {
                        // Throws InvalidOperationException when the file is missing or unparsable,
                        // which fails the whole connect.
                        rootNode = FetchXMLFromLocal(rootNode);
                    }
                }

                // A parser already assigned through XMLParser is kept, now on this camera's node
                // map. The rootNode read above is then not passed to it.
                if (_xmlParser == null)
                {
                    _xmlParser = new XMLParser(_camera, _nodeMap, rootNode);
                }
                else
                {
                    ((GUI.XMLParser)_xmlParser).SetCamera(_camera, _nodeMap);
                }

                // Subscribed before CreateControls, so a completion raised while the controls are
                // being created still reaches GUICompletedEventCallback (once, on a kept parser too).
                _xmlParser.GUICompletedEventCallback -= GUICompletedEventCallback;
                _xmlParser.GUICompletedEventCallback += GUICompletedEventCallback;
                // Controls are created only once the parser holds this camera and its node map.
                _xmlParser.CreateControls();
                // Must follow the _nodeMap assignment because it reads the serial number from it;
                // it returns early if listeners are already registered.
                RegisterInterfaceEvents();
                // Set last, so the getters stay disabled unless every step above succeeded.
                _connected = true;
                return true;
            }
            catch
            {
                _connected = false;
                throw;
            }
        }

        /// <summary>
        /// The incoming element is ignored and overwritten. Every error, including the explicit
        /// FileNotFoundException, is rethrown as InvalidOperationException that carries only the
        /// inner message.
        /// </summary>
        private XElement FetchXMLFromLocal(XElement _xmlRoot)
        {
            try
            {
                if (false == File.Exists(_path))
                {
                    // The message includes the working directory because _path is relative by
                    // default.
                    throw new FileNotFoundException(
                        String.Format(
                            "XML file {0} can not be found. Current Working Directory is: {1}", 
                            _path, 
                            Directory.GetCurrentDirectory()));
                }

                _xmlRoot = XElement.Load(_path);
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException(
                    String.Format(
                        "Error Parsing XML! {0}Details: {1}", 
                        Environment.NewLine, 
                        ex.Message));
            }

            return _xmlRoot;
        }

        /// ---------------
        /// Method Name             : DisconnectGUILibrary
        ///
        /// Parameters (I/O)        : None
        ///
        /// Description             :      This method is used to unloaded XMLParser and initialize 
        ///                                the camera interface.
        /// ---------------------
        ///
        public void DisconnectGUILibrary()
        {
            // Cleared first, so the getters return null or 0 even if a later step throws.
            _connected = false;

            // Release the camera interface by setting it to null.
            _camera = null;

            // Unload xml
            if (_xmlParser != null)
                _xmlParser.Dispose();

            // Disposes camera list
            UnregisterInterfaceEvents();
            // Runs after UnregisterInterfaceEvents, because that method detaches the listener only
            // while _infList and _system are still non-null.
            if (null != _infList)
            {
                foreach (IManagedInterface @interface in _infList)
                {
                    @interface.Dispose();
                }
                // With the list and _system nulled, the next RegisterInterfaceEvents creates a new
                // ManagedSystem and fetches a fresh interface list.
                _infList = null;
            }

            // Disposes the system object
            _system = null;

            // Nulled after Dispose, so the next connect builds a new parser instead of reusing the
            // disposed one.
            _xmlParser = null;
        }

        public bool IsConnected()
        {
            return _connected;
        }

        #endregion Public Methods

        #region Callbacks, Events, Delegates

        /// <summary>
        /// Called by the parser on completion; relays to subscribers with _camera as it is at that
        /// moment.
        /// </summary>
        void GUICompletedEventCallback()
        {
            // Callback to user to inform that the camera is now ready!
            // Retrieve the camera object here and proceed to use 
            // it in the calling application.
            if (null != GUICreationCompletedEventCallback)
            {
                GUICreationCompletedEventCallback(_camera, this);
            }
        }

        public event GUICreationCompleted GUICreationCompletedEventCallback;
        /// <summary>
        /// Subscribers receive the factory itself, so they can query dialogs and controls from
        /// inside the callback.
        /// </summary>
        public delegate void GUICreationCompleted(IManagedCamera camera, GUIFactory guiFactory);

        #endregion Callbacks, Events, Delegates

        #region Interface Event and Listeners

        /// <summary>
        /// When already registered it returns at once, so _serialNumber is not reread for a newly
        /// connected camera.
        /// </summary>
        private void RegisterInterfaceEvents()
        {
            // Registers interface event - camera surprise removal
            if (_interfaceEventRegistered)
            {
                return;
            }

            // A new listener is made per registration; its removal handler is the only link back
            // to this factory.
            _eventListener = new InterfaceEventListener();
            _eventListener.DeviceRemovalHandler += OnDeviceRemoval;

            if (_system == null)
            {
                // Created lazily and reused until DisconnectGUILibrary clears it.
                _system = new ManagedSystem();
            }

            if (_infList == null)
            {
                _infList = _system.GetInterfaces();
            }

            try
            {
                // An interface that throws stops the loop and the exception is swallowed; the flag
                // then stays false, so the next call repeats registration with a new listener.
                foreach (IManagedInterface inf in _infList)
                {
                    inf.RegisterEventHandler(_eventListener);
                }
                _interfaceEventRegistered = true;
            }
            catch (Exception) { }

            // Obtain serial number to determine whether removed cameras are the connected camera

            try
            {
                // Failures here are swallowed too, leaving _serialNumber at its previous value.
                IString serialNumber = _nodeMap.GetNode<IString>("DeviceSerialNumber");
                if (serialNumber != null && serialNumber.IsReadable)
                {
                    _serialNumber = serialNumber.Value;
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// This method is used to unregister the interface event listener.
        /// </summary>
        private void UnregisterInterfaceEvents()
        {
            if (!_interfaceEventRegistered)
            {
                return;
            }

            try
            {
                // All three must be present; otherwise nothing is released and the flag stays
                // true, so a later call tries again.
                if ((_eventListener != null) && (_system != null) && (_infList != null))
                {
                    // Release InterfaceEventListener
                    try
                    {
                        // Errors from individual interfaces are swallowed, so the listener is
                        // still detached from OnDeviceRemoval and the flag is still cleared.
                        foreach (IManagedInterface inf in _infList)
                        {
                            inf.UnregisterEventHandler(_eventListener);
                        }
                    }
                    catch (Exception) { }
            
                    if (_eventListener != null)
                    {
                        _eventListener.DeviceRemovalHandler -= OnDeviceRemoval;
                        _eventListener = null;
                    }

                    _interfaceEventRegistered = false;
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// This Method is used to be called when a camera is removed
        /// </summary>
        private void OnDeviceRemoval(IManagedCamera camera)
        {
            // Read outside the try, so an exception from GetDeviceSerialNumber reaches whoever
            // raised the event; only disconnect errors are swallowed.
            String serialNumber = camera.GetDeviceSerialNumber();
            try
            {
                // DisconnectGUILibrary() if the connected camera is removed
                if (serialNumber == _serialNumber)
                {
                    // Removal of any camera whose serial number differs is ignored.
                    DisconnectGUILibrary();
                }
            }
            catch (Exception) { }
        }

        #endregion Interface Event and Listeners

        #region Interface Definition

        /// <summary>
        /// Each getter in this group builds a new instance per call, and the factory keeps no
        /// reference to it.
        /// </summary>
        public PropertyGridWindow GetPropertyGridWindow()
        {
            PropertyGridWindow window = new PropertyGridWindow();
            window.Title = "Camera Property Grid";
            return window;
        }

        public CameraSelectionWindow GetCameraSelectionWindow()
        {
            return new CameraSelectionWindow();
        }

        public ImageDrawingWindow GetImageDrawingWindow()
        {
            return new ImageDrawingWindow();
        }

        public UserControl GetCameraSelectionControl()
        {
            return new WPFControls.CameraSelectionControl();
        }

        public UserControl GetPropertyGridControl()
        {
            return new WPFControls.PropertyGridControl();
        }

        public UserControl GetImageDrawingControl()
        {
            return new WPFControls.ImageDrawingControl(false);
        }

        /// <summary>
        /// This and each dialog and control query below return 0 or null while not connected;
        /// otherwise they forward to the parser.
        /// </summary>
        public int GetNumOfDialogs()
        {
            if (!_connected) return 0;

            return _xmlParser.GetNumOfDialogs();
        }

        public List<string> GetDialogNameList()
        {
            if (!_connected) return null;

            return _xmlParser.GetDialogNameList();
        }

        public List<string> GetDialogRequiredNodes(String dialogName)
        {
            if (!_connected) return null;
            return _xmlParser.GetDialogRequiredNodes(dialogName);
        }

        public Window GetDialogByName(string dialogName)
        {
            if (!_connected) return null;

            return _xmlParser.GetDialogByName(dialogName);
        }

        public Window GetDialogByIndex(int index)
        {
            if (!_connected) return null;

            return _xmlParser.GetDialogByIndex(index);
        }

        public int GetNumOfControls()
        {
            if (!_connected) return 0;

            return _xmlParser.GetNumOfControls();
        }

        public List<string> GetControlNameList()
        {
            if (!_connected) return null;

            return _xmlParser.GetControlNameList();
        }

        public UserControl GetControlByName(string controlName)
        {
            if (!_connected) return null;

            return _xmlParser.GetControlByName(controlName);
        }

        public UserControl GetControlByIndex(int index)
        {
            if (!_connected) return null;

            return _xmlParser.GetControlByIndex(index);
        }

        /// <summary>
        /// Retrieve the list of controls by GenICam SFNC standard name.
        /// 
        /// It is possible to have number of controls referencing 
        /// the same interface name. This method returns all
        /// controls reference the same interface name.
        /// </summary>
        /// GenICam Standard Feature Naming Convention (SFNC) is defined in GenICamStandardFeatureNaming.xml 
        /// distributed together with GenICam. Whenever possible, the names defined in SFNC should be adopted 
        /// in all applications, to generate a consistent look-and-feel across different products.
        /// Ref GenICam 2.0 Standard Features Naming Convention Ver. 2.3
        /// Section 4.6 (GenApi\Interface2Widget), and 4.7 (GenApi\SFNCinterface2AbrWidget)
        /// <param name="SFNCName">The name of the interface in the GenICam Feature Naming Convention.</param>
        /// <returns>List of controls implementing the given interface in GenICam Feature Naming Convention.</returns>
        public List<UserControl> GetControlBySFNCName(string SFNCName)
        {
            if (!_connected) return null;

            return _xmlParser.GetControlByGenICamSFNCName(SFNCName);
        }


        #endregion Interface Definition

        #region Logging and Event Notification

        /// <summary>
        /// The appender name reported to log4net; it defaults to "GUIFactory".
        /// </summary>
        public String Name
        {
            get { return _appenderName; }
            set { _appenderName = value; }
        }

        /// <summary>
        /// log4net calls this for each event routed to this appender.
        /// </summary>
        public void DoAppend(LoggingEvent loggingEvent)
        {
            // sanity check
            if ((null == _loggingHandlers) ||
                (0 == _loggingHandlers.Count))
            {
                // With no handlers the event is dropped before any conversion work.
                return;
            }

            // Filter per log4net FilerLevel setting
            if (_level == Level.Off ||
                loggingEvent.Level < _level)
            {
                // log4net levels compare by rank. For example, a Warn event passes an Info
                // threshold because Warn ranks above Info, while a Debug event is dropped.
                return;
            }

            // A stack trace is built only from the event's exception; events without one pass
            // null.
            StackTrace trace = null;
            if (null != loggingEvent.ExceptionObject)
                trace = new StackTrace(loggingEvent.ExceptionObject);

            // Create event data
            ManagedLoggingEventData logEventData =
               new ManagedLoggingEventData(
               loggingEvent.MessageObject.ToString(),
               "SpinnakerNETGUI",
               ToSpinnakerLoggingLevel(loggingEvent.Level),
               loggingEvent.TimeStamp,
               loggingEvent.LoggerName,
               trace,
               loggingEvent.Domain,
               loggingEvent.ExceptionObject);

            // notify handlers
            foreach (ManagedLoggingEventHandler handler in _loggingHandlers)
            {
                // Handlers run in list order on the thread that logged; one that throws stops the
                // rest.
                handler.OnLogEvent(logEventData);
            }
        }

        /// <summary>
        /// Matching is by equality. Any level not listed, such as log4net's Trace or Emergency,
        /// falls through to LOG_LEVEL_NOTSET, as Level.All does.
        /// </summary>
        private ManagedLoggingLevel ToSpinnakerLoggingLevel(Level level)
        {
            if (level == Level.Off)
                return ManagedLoggingLevel.LOG_LEVEL_OFF;
            if (level == Level.Fatal)
                return ManagedLoggingLevel.LOG_LEVEL_FATAL;
            if (level == Level.Alert)
                return ManagedLoggingLevel.LOG_LEVEL_ALERT;
            if (level == Level.Critical)
                return ManagedLoggingLevel.LOG_LEVEL_CRIT;
            if (level == Level.Error)
                return ManagedLoggingLevel.LOG_LEVEL_ERROR;
            if (level == Level.Warn)
                return ManagedLoggingLevel.LOG_LEVEL_WARN;
            if (level == Level.Notice)
                return ManagedLoggingLevel.LOG_LEVEL_NOTICE;
            if (level == Level.Info)
                return ManagedLoggingLevel.LOG_LEVEL_INFO;
            if (level == Level.Debug)
                return ManagedLoggingLevel.LOG_LEVEL_DEBUG;
            if (level == Level.All)
                return ManagedLoggingLevel.LOG_LEVEL_NOTSET;
            return ManagedLoggingLevel.LOG_LEVEL_NOTSET;
        }

        /// <summary>
        /// A null handler throws SpinnakerException and one not in the list is ignored; for a
        /// handler added twice, one call removes only its first occurrence.
        /// </summary>
        public void UnregisterLoggingEventHandler(ManagedLoggingEventHandler handler)
        {
            if (null == handler)
            {
                throw new SpinnakerException("Handler is null");
            }
            if (_loggingHandlers.Contains(handler))
            {
                _loggingHandlers.Remove(handler);
            }
        }

        /// <summary>
        /// Removes every handler, after which DoAppend drops all events.
        /// </summary>
        public void UnregisterLoggingEventHandler()
        {
            _loggingHandlers.Clear();
        }

        /// <summary>
        /// Gives the same result as ToSpinnakerLoggingLevel applied to _level.
        /// </summary>
        public ManagedLoggingLevel GetLoggingEventPriority()
        {
            if (_level == Level.Off)
                return ManagedLoggingLevel.LOG_LEVEL_OFF;
            if (_level == Level.Fatal)
                return ManagedLoggingLevel.LOG_LEVEL_FATAL;
            if (_level == Level.Alert)
                return ManagedLoggingLevel.LOG_LEVEL_ALERT;
            if (_level == Level.Critical)
                return ManagedLoggingLevel.LOG_LEVEL_CRIT;
            if (_level == Level.Error)
                return ManagedLoggingLevel.LOG_LEVEL_ERROR;
            if (_level == Level.Warn)
                return ManagedLoggingLevel.LOG_LEVEL_WARN;
            if (_level == Level.Notice)
                return ManagedLoggingLevel.LOG_LEVEL_NOTICE;
            if (_level == Level.Info)
                return ManagedLoggingLevel.LOG_LEVEL_INFO;
            if (_level == Level.Debug)
                return ManagedLoggingLevel.LOG_LEVEL_DEBUG;
            if (_level == Level.All)
                return ManagedLoggingLevel.LOG_LEVEL_NOTSET;
            return ManagedLoggingLevel.LOG_LEVEL_NOTSET;
        }
        #endregion Logging and Event Notification

        #region File Access Progress

        /// <summary>
        /// Payload passed to the starting and finished handlers registered below.
        /// </summary>
        public class DeviceFileAccessEventArgs : System.EventArgs
        {
            public bool IsStarting { get; set; }
            public bool IsFinished { get; set; }
            public String FormattedCameraSerialNumber { get; set; }
            public String ErrorMessage { get; set; }
        }

        public delegate void DeviceFileAccessEventHandler(object sender, DeviceFileAccessEventArgs args);

        /// <summary>
        /// Casts to the concrete XMLParser. This throws InvalidCastException for
        /// another IXMLParser implementation and NullReferenceException when no parser exists, for
        /// example before connecting.
        /// </summary>
        public void RegisterFileAccessStartingEvent(DeviceFileAccessEventHandler handler)
        {
            ((GUI.XMLParser)_xmlParser).RegisterFileAccessStartingEvent(handler);
        }

        /// <summary>
        /// Uses the same cast as RegisterFileAccessStartingEvent, so it throws the same exceptions
        /// before connecting or for another parser type.
        /// </summary>
        public void RegisterFileAccessFinishedEvent(DeviceFileAccessEventHandler handler)
        {
            ((GUI.XMLParser)_xmlParser).RegisterFileAccessFinishedEvent(handler);
        }
        #endregion
    }
}
