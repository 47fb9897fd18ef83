/*
 * Wraps a CameraSelectionInternal in a WPF user control, which is added to the children of the
 * `dock` element, and exposes part of its API. Click and double-click events from the inner
 * control are raised again with this control as the sender. The Register and Unregister methods
 * pass handlers straight through to the inner control. The DisplayAllAdapters value is stored
 * through the shared PersistentSettings instance in three steps: load, fetch, save. Two flags stop
 * that save while the constructor is running and while ApplySettings is pushing stored values back
 * in.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;

using SpinnakerNET;
using SpinnakerNET.GenApi;

using System.Windows.Forms.Integration;

namespace SpinnakerNET.GUI.WPFControls
{
  /// <summary>
  /// Interaction logic for CameraSelectionControl.xaml
  /// </summary>
  public partial class CameraSelectionControl : UserControl, IDisposable, ISettings
  {
    /// <summary>
    /// Lets Dispose(bool) run its cleanup once; later calls return early.
    /// </summary>
    private bool m_isDisposed = false;
    private CameraSelectionInternal _camSelCtrl = null;
    /// <summary>
    /// True only inside ApplySettings. The DisplayAllAdapters setter calls SaveSettings, and
    /// without this flag it would write back the value that is being loaded.
    /// </summary>
    private bool _applyingSettings = false;
    /// <summary>
    /// True while the constructor wires up the inner control. SaveSettings is skipped during that
    /// time, when _settings is still null.
    /// </summary>
    private bool _initializing = false;
    /// <summary>
    /// Holds PersistentSettings.Instance, assigned near the end of the constructor. SaveSettings
    /// loads, fills and saves this object.
    /// </summary>
    private PersistentSettings _settings;

    public event CameraSelectionWindow.DeviceDoubleClickedEventHandler OnDeviceDoubleClicked;
    public event CameraSelectionWindow.DeviceClickedEventHandler OnDeviceClicked;

    public bool DisplayAllAdapters
    {
      get
      {
        return _camSelCtrl.DisplayAllAdapters;
      }

      // Passes the value to the inner control, then tries to persist it. SaveSettings does nothing
      // during construction or ApplySettings.
      set
      {
        _camSelCtrl.DisplayAllAdapters = value;
        SaveSettings();
      }
    }


    public bool MultiDeviceSelection
    {
      get
      {

        return _camSelCtrl.MultiDeviceSelect;
      }

      // Passes the value to the inner control and calls SaveSettings. FetchSettings copies only
      // ShowAllAdapters into the settings.
      set
      {

        _camSelCtrl.MultiDeviceSelect = value;
        SaveSettings();
      }
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Standard dispose pattern. The inner control is disposed only when disposing is true, as it
    /// is from Dispose(). A second call leaves at the m_isDisposed check.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      if (m_isDisposed)
      {
        return;
      }

      if (disposing)
      {
        _camSelCtrl.Dispose();
      }

      m_isDisposed = true;
    }

    public CameraSelectionControl()
    {
      // Set before any handlers are attached, so a settings-changed event raised during setup does
      // not reach SaveSettings.
      _initializing = true;
      InitializeComponent();
      _camSelCtrl = new CameraSelectionInternal();
      _camSelCtrl.OnDeviceDoubleClicked += DeviceDoubleClicked;
      _camSelCtrl.OnDeviceClicked += DeviceClicked;
      // Changes reported by the inner control are persisted through SaveSettings, subject to the
      // same flags.
      _camSelCtrl.OnSettingsChanged += new Action(CamSelCtrl_OnSettingsChanged);
      dock.Children.Add(_camSelCtrl);
      // Assigned before _initializing is cleared, so _settings is set by the time SaveSettings can
      // run.
      _settings = PersistentSettings.Instance;
      _initializing = false;
    }

    public void RegisterStartStopContextMenuEvent(CameraSelectionWindow.DeviceStartStopEventHandler handler)
    {
      _camSelCtrl.RegisterStartStopContextMenuEvent(handler);
    }

    public void RegisterConfigureDeviceContextMenuEvent(CameraSelectionWindow.DeviceSelectedToConfigHandler handler)
    {
      _camSelCtrl.RegisterConfigureDeviceContextMenuEvent(handler);
    }

    /// <summary>
    /// Forwards to the inner control's RegisterOnDeviceDisconnectCommandExecutedEvent; the name
    /// differs from this method's.
    /// </summary>
    public void RegisterDisconnectDeviceMenuEvent(CameraSelectionWindow.DeviceDisconnectEventHandler handler)
    {
      _camSelCtrl.RegisterOnDeviceDisconnectCommandExecutedEvent(handler);
    }

    public void UnregisterStartStopContextMenuEvent(CameraSelectionWindow.DeviceStartStopEventHandler handler)
    {
      _camSelCtrl.UnregisterStartStopContextMenuEvent(handler);
    }

    public void UnregisterConfigureDeviceContextMenuEvent(CameraSelectionWindow.DeviceSelectedToConfigHandler handler)
    {
      _camSelCtrl.UnregisterConfigureDeviceContextMenuEvent(handler);
    }

    public void UnregisterDisconnectDeviceMenuEvent(CameraSelectionWindow.DeviceDisconnectEventHandler handler)
    {
      _camSelCtrl.UnregisterOnDeviceDisconnectCommandExecutedEvent(handler);
    }

    // Firmware Update Events
    public void RegisterFirmwareUpdateStartingEvent(CameraSelectionWindow.DeviceFirmwareUpdateEventHandler handler)
    {
      _camSelCtrl.RegisterFirmwareUpdateStartingEvent(handler);
    }

    public void RegisterFirmwareUpdateFinishedEvent(CameraSelectionWindow.DeviceFirmwareUpdateEventHandler handler)
    {
      _camSelCtrl.RegisterFirmwareUpdateFinishedEvent(handler);
    }

    public void UnregisterFirmwareUpdateStartingEvent(CameraSelectionWindow.DeviceFirmwareUpdateEventHandler handler)
    {
      _camSelCtrl.UnregisterFirmwareUpdateStartingEvent(handler);
    }

    public void UnregisterFirmwareUpdateFinishedEvent(CameraSelectionWindow.DeviceFirmwareUpdateEventHandler handler)
    {
      _camSelCtrl.UnregisterFirmwareUpdateFinishedEvent(handler);
    }

    // Driver Switch Events
    public void RegisterDriverSwitchStartingEvent(CameraSelectionWindow.DeviceDriverSwitchEventHandler handler)
    {
      _camSelCtrl.RegisterDriverSwitchStartingEvent(handler);
    }

    public void RegisterDriverSwitchFinishedEvent(CameraSelectionWindow.DeviceDriverSwitchEventHandler handler)
    {
      _camSelCtrl.RegisterDriverSwitchFinishedEvent(handler);
    }

    public void UnregisterDriverSwitchStartingEvent(CameraSelectionWindow.DeviceDriverSwitchEventHandler handler)
    {
      _camSelCtrl.UnregisterDriverSwitchStartingEvent(handler);
    }

    public void UnregisterDriverSwitchFinishedEvent(CameraSelectionWindow.DeviceDriverSwitchEventHandler handler)
    {
      _camSelCtrl.UnregisterDriverSwitchFinishedEvent(handler);
    }


    // IP Config Events
    public void RegisterIPConfigStartingEvent(CameraSelectionWindow.DeviceIPConfigEventHandler handler)
    {
      _camSelCtrl.RegisterIPConfigStartingEvent(handler);
    }

    public void RegisterIPConfigFinishedEvent(CameraSelectionWindow.DeviceIPConfigEventHandler handler)
    {
      _camSelCtrl.RegisterIPConfigFinishedEvent(handler);
    }

    public void UnregisterIPConfigStartingEvent(CameraSelectionWindow.DeviceIPConfigEventHandler handler)
    {
      _camSelCtrl.UnregisterIPConfigStartingEvent(handler);
    }

    public void UnregisterIPConfigFinishedEvent(CameraSelectionWindow.DeviceIPConfigEventHandler handler)
    {
      _camSelCtrl.UnregisterIPConfigFinishedEvent(handler);
    }

    /// <summary>
    /// Builds a new DeviceEventArgs by copying Camera, Interface, System, IsCamera and IsSystem.
    /// Subscribers then get this control as the sender instead of the inner control. Nothing
    /// happens if no one has subscribed.
    /// </summary>
    private void DeviceClicked(object sender, CameraSelectionWindow.DeviceEventArgs args)
    {
      if (OnDeviceClicked != null)
      {
        CameraSelectionWindow.DeviceEventArgs newArg = new CameraSelectionWindow.DeviceEventArgs();
        newArg.Camera = args.Camera;
        newArg.Interface = args.Interface;
        newArg.System = args.System;
        newArg.IsCamera = args.IsCamera;
        newArg.IsSystem = args.IsSystem;
        OnDeviceClicked(this, newArg);
      }
    }

    /// <summary>
    /// Handles double-clicks the same way DeviceClicked handles clicks: the same five fields are
    /// copied and OnDeviceDoubleClicked is raised with this control as sender.
    /// </summary>
    private void DeviceDoubleClicked(object sender, CameraSelectionWindow.DeviceEventArgs args)
    {
      if (OnDeviceDoubleClicked != null)
      {
        CameraSelectionWindow.DeviceEventArgs newArg = new CameraSelectionWindow.DeviceEventArgs();
        newArg.Camera = args.Camera;
        newArg.Interface = args.Interface;
        newArg.System = args.System;
        newArg.IsCamera = args.IsCamera;
        newArg.IsSystem = args.IsSystem;
        OnDeviceDoubleClicked(this, newArg);
      }
    }



    /// <summary>
    /// Unlike the other forwarding methods, this one checks _camSelCtrl for null. It passes false
    /// to RefreshCameraList.
    /// </summary>
    public void Refresh()
    {
      if (_camSelCtrl != null)
      {
        _camSelCtrl.RefreshCameraList(false);
      }
    }

    public void HideToolbar()
    {
      _camSelCtrl.SetToolBarVisibility(false);
    }

    public void ShowToolbar()
    {
      _camSelCtrl.SetToolBarVisibility(true);
    }

    /// <summary>
    /// Static, so it needs no control instance; it calls the static method of the same name on
    /// CameraSelectionInternal.
    /// </summary>
    public static Int64 GetInterfaceLinkSpeedFromCamera(StringNode camSerialNum)
    {
      return CameraSelectionInternal.GetInterfaceLinkSpeedFromCamera(camSerialNum);
    }

    public bool IsFirmwareUpdateInProgress()
    {
      return _camSelCtrl.IsFirmwareUpdateInProgress;
    }

    internal string GetDebugTimingInformation()
    {
      return _camSelCtrl.GetDebugTimingInformation();
    }

    #region ISettings member functions

    /// <summary>
    /// Applies the settings.
    /// </summary>
    /// <param name="settings">The settings.</param>
    public void ApplySettings(PersistentSettings settings)
    {
      // Applies only ShowAllAdapters. It goes through the DisplayAllAdapters property, so the
      // inner control is updated as well.
      try
      {
        // Set before the assignment so the setter's SaveSettings call is skipped. The finally
        // block clears it even when the assignment throws.
        _applyingSettings = true;
        DisplayAllAdapters = settings.CameraSelectionControlPersistentSettings.ShowAllAdapters;
      }
      catch (Exception ex)
      {
        // Errors are shown in a warning message box and not rethrown, so the caller carries on.
        System.Windows.Forms.MessageBox.Show(ex.Message, "Problem Applying Settings", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
      }
      finally
      {
        _applyingSettings = false;
      }
    }

    /// <summary>
    /// Fetches the settings.
    /// </summary>
    /// <param name="settings">The settings.</param>
    public void FetchSettings(PersistentSettings settings)
    {
      try
      {
        // Copies the inner control's current adapter flag into the given settings object. It is
        // the only value this control writes.
        settings.CameraSelectionControlPersistentSettings.ShowAllAdapters = DisplayAllAdapters;
      }
      catch (Exception ex)
      {
        System.Windows.Forms.MessageBox.Show(ex.Message, "Problem Fetching Settings", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
      }
    }

    /// <summary>
    /// Saves the settings.
    /// </summary>
    public void SaveSettings()
    {
      // Skips saving during construction and ApplySettings. Otherwise it runs on every
      // DisplayAllAdapters or MultiDeviceSelection set and on every settings-changed event.
      if ((_initializing == false) && (_applyingSettings == false))
      {
        // The order matters. The shared settings are loaded first, then FetchSettings overwrites
        // ShowAllAdapters in them, and then they are saved, so only that value changes compared
        // with what was loaded.
        _settings.LoadPersistentSettings();
        FetchSettings(_settings);
        _settings.SavePersistentSettings();
      }
    }

    /// <summary>
    /// Handler for the inner control's OnSettingsChanged event.
    /// </summary>
    private void CamSelCtrl_OnSettingsChanged()
    {
      this.SaveSettings();
    }
    #endregion
  }
}
