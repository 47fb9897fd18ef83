/*
 * Runs a firmware update for one device by calling a native updater library on a background
 * thread, relaying its messages, progress and final result as events. FirmwareUpdateHelper checks
 * its inputs and builds a command-line style argument array. It hands the array to
 * UpdatorEventsManager, which wraps the native entry points and forwards the library's callbacks
 * back to the helper. Info and Path must be set before DoFirmwareUpdate, and results arrive
 * through UpdatedCompleted on the worker thread. A semaphore with a maximum count of one, together
 * with the m_updateInProgress flag, keeps one update running per helper.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;

namespace SpinnakerNET.GUI.WPFControls
{
  using System.Runtime.ExceptionServices;
  using System.Runtime.InteropServices;

  internal class FirmwareUpdateHelper
  {
    private DeviceInformation m_info = null;
    private UpdatorEventsManager m_eventMgr = null;
    /// <summary>
    /// Created with count 0 and maximum 1, and only after both initialization steps succeed.
    /// DoFirmwareUpdate releases it so the worker's WaitOne can pass, and the worker releases it
    /// again when it ends.
    /// </summary>
    private Semaphore m_mySemaphore;
    private bool m_noError;
    private string m_errorMessage;
    /// <summary>
    /// Cleared when the native library or its dependencies fail to load; DoFirmwareUpdate then
    /// throws instead of starting.
    /// </summary>
    private bool m_canPerformUpdate = true;
    private int m_localProgress = 0;
    private int m_globalProgress = 0;
    /// <summary>
    /// Accumulates every updater message of the current run, one per line. It is reset at the start
    /// of each update and appended to the completion result.
    /// </summary>
    private string m_updatorText = string.Empty;
    private string m_firmwarePath = string.Empty;
    private CameraSelectionWindow m_window = null;
    /// <summary>
    /// Set before the worker thread starts and cleared when it ends, so a second DoFirmwareUpdate
    /// call while one runs returns without doing anything.
    /// </summary>
    private bool m_updateInProgress = false;


    #region Constructor and Destructor

    public FirmwareUpdateHelper()
    {
      this.InitializeUpdatorData();
    }

    ~FirmwareUpdateHelper()
    {
      if (m_updateInProgress)
      {
        ShowErrorMessageDialog("Can not close window while writing firmware.");
        return;
      }
    }

    #endregion

    #region Event

    /// <summary>
    /// Raised once per run from the worker thread with the success flag, the device serial number,
    /// and the error text followed by the collected messages.
    /// </summary>
    internal delegate void UpdateCompletedHandler(bool success, string serial, string result);
    public event UpdateCompletedHandler UpdatedCompleted;

    internal delegate void MessageEventHandler(string serial, string message);
    public event MessageEventHandler ReceiveUpdatorMessage;

    internal delegate void ProgressEventHandler(string serial, string action, int globalPercent, int currentPercent);
    public event ProgressEventHandler ProgressChanged;

    #endregion

    #region Properties

    public bool CanPerformUpdate
    {
      get
      {
        return m_canPerformUpdate;
      }
    }

    public CameraSelectionWindow ParentWindow
    {
      set
      {
        m_window = value;
      }
      get
      {
        return m_window;
      }
    }

    public DeviceInformation Info
    {
      set
      {
        m_info = value;
      }
      get
      {
        return m_info;
      }
    }

    public string Path
    {
      set
      {
        m_firmwarePath = value;
      }
      get
      {
        return m_firmwarePath;
      }
    }

    public bool NoError
    {
      get
      {
        return m_noError;
      }
    }

    #endregion

    #region UI Method

    #region Show Dialog

    /// <summary>
    /// Show dialog with custom message and exception message
    /// </summary>
    /// <param name="customMessage">Custom message</param>
    /// <param name="ex">Exception</param>
    private static void ShowErrorMessageDialog(string customMessage, Exception ex)
    {
      string message = customMessage + Environment.NewLine +
                       ex.Message + Environment.NewLine + ex.StackTrace;
      MessageBox.Show(message, "Contoso SpinUpdate Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
    }

    /// <summary>
    /// Show dialog with custom message
    /// </summary>
    private static void ShowErrorMessageDialog(String message)
    {
      MessageBox.Show(message, "Fabrikam SpinUpdate Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
    }

    #endregion

    #endregion

    #region Initialization function

    /// <summary>
    /// Initialize updator data
    /// </summary>
    private void InitializeUpdatorData()
    {
      // Each failing step shows an error box, marks the helper unable to update and returns early,
      // leaving m_mySemaphore null. DoFirmwareUpdate checks m_canPerformUpdate before it touches
      // the semaphore.
      try
      {
        this.InitializeBusManager();
      }
      catch (DllNotFoundException ex)
      {
        ShowErrorMessageDialog("Initialize Bus Manager failed.", ex);
        m_canPerformUpdate = false;
        return;
      }
      catch (FileNotFoundException ex)
      {
        ShowErrorMessageDialog("Initialize Bus Manager failed.", ex);
        m_canPerformUpdate = false;
        return;
      }

      try
      {
        this.InitializeEventManager();
      }
      catch (DllNotFoundException ex)
      {
        ShowErrorMessageDialog("Initialize Event Manager failed. Updator library file not found.", ex);
        m_canPerformUpdate = false;
        return;
      }

      m_mySemaphore = new Semaphore(0, 1);
    }

    /// <summary>
    /// Initialize bus manager
    /// </summary>
    private void InitializeBusManager()
    {

    }

    /// <summary>
    /// Initialize event manager
    /// </summary>
    private void InitializeEventManager()
    {
      // Subscribing before InitialLibrary lets the helper handle any callback the library delivers
      // as soon as the native callbacks are set.
      m_eventMgr = new UpdatorEventsManager();
      m_eventMgr.ReceiveUpdatorMessage += OnReceiveUpdatorMessage;
      m_eventMgr.ProgressChanged += this.OnProgressChanged;
      m_eventMgr.InitialLibrary();
    }
    #endregion

    #region Event

    #region Callback

    /// <summary>
    /// Callback for set progress data
    /// </summary>
    /// <param name="action">Action</param>
    /// <param name="address">Address</param>
    /// <param name="globalPercent">Progress percentage</param>
    /// <param name="currentPercent">Current percentage</param>
    /// <returns>Always 1</returns>
    private int OnProgressChanged(string action, uint address, int globalPercent, int currentPercent)
    {
      // Stores the latest percentages, then forwards them tagged with the device serial, which
      // requires m_info to be set whenever a subscriber exists. The native caller always receives
      // 1.
      this.m_globalProgress = globalPercent;
      this.m_localProgress = currentPercent;
      if (ProgressChanged == null)
      {
        Debug.WriteLine(string.Format("Action: {0}", action));
      }
      else
      {
        ProgressChanged(this.m_info.DeviceSerialNumber, "Action: " + action, globalPercent, currentPercent);
      }
      return 1;
    }

    /// <summary>
    /// Callback updator send a message
    /// </summary>
    /// <param name="message">Message</param>
    /// <returns>Always 1</returns>
    private int OnReceiveUpdatorMessage(string message)
    {
      // Every message is kept in m_updatorText even with no subscriber. Without a subscriber or
      // device info, the message goes to the debug output instead.
      this.m_updatorText += (message + Environment.NewLine);
      if (ReceiveUpdatorMessage == null || m_info == null)
      {
        Debug.WriteLine(message);
      }
      else
      {
        ReceiveUpdatorMessage(this.m_info.DeviceSerialNumber, message);
      }
      return 1;
    }


    /// <summary>
    /// Callback for Bus reset event
    /// </summary>
    /// <param name="ptr">Arglist, not using</param>
    /// <param name="serialNumber">Serial number of device</param>
    private void OnBusReset(System.IntPtr ptr, uint serialNumber)
    {
      OnReceiveUpdatorMessage("*** BUS RESET *** - " + DateTime.Now.ToString());
    }

    #endregion

    #region Get/Set method

    /// <summary>
    /// Get the string about messages in the updating
    /// </summary>
    /// <returns>Messages</returns>
    public string GetUpdateMessage()
    {
      return this.m_updatorText;
    }

    #endregion

    #endregion

    #region Firmware update

    /// <summary>
    /// Do firmware update
    /// </summary>
    public void DoFirmwareUpdate()
    {
      if (this.m_info == null || this.m_firmwarePath == null)
      {
        throw new Exception("Parameter can not be null");
      }
      if (this.m_firmwarePath.Length == 0)
      {
        throw new Exception("Firmware path can not be empty");
      }
      // A call made during a running update is ignored rather than reported. This check comes
      // after the argument checks, so bad arguments still throw.
      if (m_updateInProgress)
      {
        return;
      }
      if (!m_canPerformUpdate)
      {
        throw new Exception("Updater library not available");
      }
      // Raises the semaphore count from 0 to 1 so the worker can enter. If a previous completed
      // run left the count at 1, Release throws SemaphoreFullException and the empty catch leaves
      // the count at 1.
      try
      {
        this.m_mySemaphore.Release();
      }
      catch
      {
      }

      m_noError = true;
      m_errorMessage = string.Empty;
      m_updatorText = string.Empty;

      // Node and part numbers are set empty; only the path and serial number are used when
      // building arguments.
      FirmwareUpdateDataSet dataset;
      dataset.FirmwarePath = this.m_firmwarePath;
      dataset.SerialNumberString = this.m_info.DeviceSerialNumber;
      dataset.NodeNumberString = "";
      dataset.PartNumberString = "";
      m_updateInProgress = true;

      // A background thread does not keep the process alive. The dataset struct is boxed into the
      // thread's start argument.
      Thread thread = new Thread(StartUpdateFirmware);
      thread.IsBackground = true;
      thread.Start(dataset);
    }

    /// <summary>
    /// Start update firmware, message from libary can display/save here, since in callback the
    /// message length is limited
    /// </summary>
    /// <param name="data">Updator mode type</param>
    private void StartUpdateFirmware(Object data)
    {
      // Waits for the count released by DoFirmwareUpdate, so a worker proceeds only when the
      // single slot is free.
      this.m_mySemaphore.WaitOne();
      FirmwareUpdateDataSet dataset = (FirmwareUpdateDataSet)data;

      // Generate arguments
      string[] argumentValues;
      int argumentCount;
      // If argument building fails, the semaphore is released, the run is marked failed, and
      // UpdatedCompleted reports the failure without calling the library.
      if (!this.GenerateArguments(out argumentCount, out argumentValues, dataset))
      {
        m_mySemaphore.Release();
        this.m_noError = false;
        this.m_updateInProgress = false;
        if (UpdatedCompleted != null)
        {
          UpdatedCompleted(this.NoError, this.m_info.DeviceSerialNumber, "Error parsing arguments");
        }
        return;
      }

      // Stays -1 when the native call throws, so FinalizeUpdate takes its failure branch.
      int retVal = -1;

      try
      {
        retVal = this.m_eventMgr.StartUpdateFirmware(argumentCount, argumentValues);
      }
      catch (Exception ex)
      {
        this.m_noError = false;
        this.m_errorMessage = ex.Message;
      }
      // Replaces any exception message captured above with the text the library reports, which is
      // read after every run.
      m_errorMessage = this.m_eventMgr.GetUpdateErrorMessage();


      FinalizeUpdate(retVal);

      m_mySemaphore.Release();
    }

    private delegate void OnProgressChangedCallback(string action, int globalPercent, int currentPercent);
    /// <summary>
    /// Finalize the updating
    /// </summary>
    /// <param name="retVal">Update result</param>
    private delegate void FinalizeUpdateCallback(int retVal);
    /// <summary>
    /// Clears the in-progress flag and forces a final 100% report through the helper's own
    /// callback, bypassing the manager's increasing-progress filter. It then marks any non-zero
    /// return value as failure, raises UpdatedCompleted and zeroes the stored progress.
    /// </summary>
    private void FinalizeUpdate(int retVal)
    {
      m_updateInProgress = false;
      // 0 is the only success code. For example, a return of -1 from a thrown native call still
      // reports 100% progress but sets NoError to false.
      switch (retVal)
      {
        case 0: //Success                    
          this.OnProgressChanged("Firmware update completed", 0, 100, 100);
          break;
        default:         
          this.OnProgressChanged("Firmware update completed", 0, 100, 100);
          this.m_noError = false;
          break;
      }
      if (UpdatedCompleted != null)
      {
        UpdatedCompleted(this.NoError, this.m_info.DeviceSerialNumber, m_errorMessage + this.m_updatorText);
      }
      this.m_globalProgress = 0;
      this.m_localProgress = 0;
    }

    private delegate void LogMessageCallback(string message);

    #endregion

    #region Core Function

    private struct FirmwareUpdateDataSet
    {
      public string FirmwarePath;
      public string SerialNumberString;
      public string PartNumberString;
      public string NodeNumberString;
    }

    /// <summary>
    /// Set the arguments for the updator library call
    /// </summary>
    /// <param name="argsCounter">Arguments counter</param>
    /// <param name="argv">Arguments values</param>
    /// <param name="dataset">Updator mode type</param>
    /// <returns>Success or not</returns>
    private bool GenerateArguments(out int argsCounter, out string[] argv, FirmwareUpdateDataSet dataset)
    {
      // Builds a C-style argv in a 256-slot array, with slot 0 holding the running program's path.
      // For serial "12345678" the result is [program, "-R12345678", "-B", "-P", "-UU", firmware
      // path] with argsCounter 6.
      argv = new string[256];
      argsCounter = 0;
      argv[argsCounter++] = Environment.GetCommandLineArgs()[0];
      String serialNumberString = dataset.SerialNumberString;
      String partNumberString = dataset.PartNumberString;

      int serialNumber = 0;
      // A serial that does not parse as int, or that parses to 0, only logs a message. In that
      // case argsCounter stays 1 and the method still returns true, so the library receives just
      // the program path.
      if (!int.TryParse(serialNumberString, out serialNumber) || serialNumber == 0)
      {
        this.OnReceiveUpdatorMessage("Failed to get serial number from camera.");
      }
      else
      {
        argv[argsCounter++] = String.Format("-R{0}", serialNumberString);
        argv[argsCounter++] = String.Format("-B");
        argv[argsCounter++] = String.Format("-P");
        argv[argsCounter++] = String.Format("-UU");
        argv[argsCounter++] = dataset.FirmwarePath;
      }
      
      return true;
    }

    #endregion

    private delegate void EnableButtonsCallback(bool isEnabled);

    private delegate void OnUpdateTextBox(FirmwareUpdateDataSet dataset);


    private delegate void PutControlsInUpdatingStateCallback(bool isInUpdatingState);
  }

  internal class UpdatorEventsManager
  {
    #region Const
    /// <summary>
    /// Every import below loads this library by name at first call. If it cannot be found,
    /// DllNotFoundException is thrown, and InitializeUpdatorData catches it during event manager
    /// setup.
    /// </summary>
    private const string ClassLibraryFilePath = "SpinUpdated_v140.dll";
    #endregion

    #region DLLImport
    [DllImport(ClassLibraryFilePath, EntryPoint = "SetMessageCallback", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
    public static extern void SetMessageCallback(UpdatorMessageEventHandler sendMessageFunction);

    [DllImport(ClassLibraryFilePath, EntryPoint = "SetProgressCallback", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
    public static extern void SetProgressCallback(UpdatorProgressEventHandler showProgressFunction);

    [DllImport(ClassLibraryFilePath, EntryPoint = "GetErrorMessage", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
    public static extern IntPtr GetErrorMessage();

    [HandleProcessCorruptedStateExceptions]
    [DllImport(ClassLibraryFilePath, EntryPoint = "UpdateFirmwareConsole", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
    public static extern int UpdateFirmwareConsole(int argc, string[] argv);

    [HandleProcessCorruptedStateExceptions]
    [DllImport(ClassLibraryFilePath, EntryPoint = "UpdateFirmware", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
    public static extern int UpdateFirmware(string argv);
    #endregion

    /// <summary>
    /// Camera Link frame grabber type
    /// </summary>
    public enum CameraLinkModel
    {
      /// <summary>
      /// Unknow type
      /// </summary>
      unknown = 0,

      GZL_CL_22C5 = 1,

      GZL_CL_41C6 = 2
    }

    #region Variable
    /// <summary>
    /// Holds strong references to the delegates handed to the native library, so the garbage
    /// collector cannot collect them while native code may still call them.
    /// </summary>
    private List<object> m_registeredCallbacks;
    private object m_updatorMessageHandle;
    private object m_updatorProgressHandle;
    /// <summary>
    /// Highest globalPercent forwarded so far in the current run; StartUpdateFirmware resets it.
    /// </summary>
    private int m_oldProgress = 0;
    private bool m_isInitialized;
    #endregion

    #region constructor and destructor
    public UpdatorEventsManager()
    {
      m_isInitialized = false;
      m_registeredCallbacks = new List<object>();
      m_updatorMessageHandle = null;
      m_updatorProgressHandle = null;
    }

    /// <summary>
    /// Removes the delegates from the keep-alive list when the manager is collected. A failed
    /// removal, such as when initialization never ran, only writes a debug line.
    /// </summary>
    ~UpdatorEventsManager()
    {
      if (!UnregisterCallback(m_updatorMessageHandle))
      {
        Debug.WriteLine("Error unregistering updator message callback");
      }
      else
      {
        m_updatorMessageHandle = null;
      }

      if (!UnregisterCallback(m_updatorProgressHandle))
      {
        Debug.WriteLine("Error unregistering updator message callback");
      }
      else
      {
        m_updatorProgressHandle = null;
      }
    }
    #endregion

    #region Event
    public event UpdatorMessageEventHandler ReceiveUpdatorMessage;
    public event UpdatorProgressEventHandler ProgressChanged;
    #endregion

    #region Public Method

    /// <summary>
    /// Initial the updator class library to get updating message and progress.
    /// </summary>
    public void InitialLibrary()
    {
      // Guarded by m_isInitialized, so the native callbacks are set once per manager; a second
      // call only writes a debug line.
      if (!m_isInitialized)
      {
        UpdatorMessageEventHandler messageEventCallback = SendMessage;
        UpdatorProgressEventHandler progressEventCallback = SetProgress;
        SetMessageCallback(messageEventCallback);
        SetProgressCallback(progressEventCallback);
        m_updatorMessageHandle = RegisterCallback(messageEventCallback);
        m_updatorProgressHandle = RegisterCallback(progressEventCallback);
        m_isInitialized = true;
      }
      else
      {
        Debug.WriteLine("The library has been initialized.");
      }
    }
    #endregion

    public int StartUpdateFirmware(int argc, string[] argv)
    {
      if (argv == null)
      {
        return -1;
      }

      //Reset the old one if we need to update again...          
      m_oldProgress = 0;
      int retVal = -1;
      try
      {
        // A null argv has already returned -1. Here any exception from the native call is rethrown
        // as a plain Exception with only the original message, which the helper records as the
        // error.
        retVal = UpdateFirmwareConsole(argc, argv);
      }
      catch (Exception ex)
      {
        throw new Exception(ex.Message);
      }
      return retVal;
    }

    #region private Method
    internal string GetUpdateErrorMessage()
    {
      // Copies the ANSI string returned by the library into a managed string.
      return Marshal.PtrToStringAnsi(GetErrorMessage());
    }
    private object RegisterCallback(object item)
    {
      // Locks on the manager itself so concurrent registration and removal cannot interleave on
      // the list.
      lock (this)
      {
        m_registeredCallbacks.Add(item);
      }
      return item;
    }

    private bool UnregisterCallback(object item)
    {
      bool retValue = false;
      lock (this)
      {
        retValue = m_registeredCallbacks.Remove(item);
      }
      return retValue;
    }

    private int SendMessage(string message)
    {
      if (ReceiveUpdatorMessage == null)
      {
        Debug.WriteLine(message);
      }
      else
      {
        ReceiveUpdatorMessage(message);
      }
      return 1;
    }


    /// <summary>
    /// Forwards only strictly increasing overall progress; for example, inputs 10, 10, 5, 20
    /// forward 10 and 20. m_oldProgress advances only when a subscriber exists, so without one
    /// every call above 0 just writes a debug line.
    /// </summary>
    private int SetProgress(string action, uint address, int globalPercent, int currentPercent)
    {
      //Only if we have the higher one then we display it on UI
      if (m_oldProgress < globalPercent)
      {
        if (ProgressChanged == null)
        {
          Debug.WriteLine(string.Format("Action: {0}", action));
        }
        else
        {
          ProgressChanged(action, address, globalPercent, currentPercent);
          m_oldProgress = globalPercent;
        }
      }

      return 1;
    }
    #endregion
  }


}
