using log4net;
using SpinnakerNET;
using SpinnakerNET.GenApi;
using SpinnakerNET.GUI.WPFControls;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace SpinnakerNET.GUI
{
    /// <summary>
    /// A modal camera selection window that also acts as non-modal camera selector within parent GUI window.
    /// When double clicking a device, the window will close and the modal select event will return the selected
    /// parameters. 
    /// </summary>
    public partial class CameraSelectionWindow : Window, IDisposable
    {
        /// <summary>
        /// A object of available arguments to populate on selected or modal window events.
        /// </summary>
        public class DeviceEventArgs : EventArgs
        {
            public bool IsCamera { get; set; }
            public bool IsSystem { get; set; }
            public IManagedCamera Camera { get; set; }
            public IManagedInterface Interface { get; set; }
            public IManagedSystem System { get; set; }
        }
        /// <summary>
        /// A object of available arguments to populate on firmware update started and finished events.
        /// </summary>
        public class FirmwareUpdateEventArgs : EventArgs
        {
            public bool IsStarting { get; set; }
            public bool IsFinished { get; set; }
            public IManagedCamera Camera { get; set; }
            public bool IsSuccessful { get; set; }
            public string ErrorMessage { get; set; }
        }
        /// <summary>
        /// A object of available arguments to populate on driver switch started and finished events.
        /// </summary>
        public class DriverSwitchEventArgs : EventArgs
        {
            public bool IsStarting { get; set; }
            public bool IsFinished { get; set; }
            public IManagedCamera Camera { get; set; }
            public string DriverName { get; set; }
            public string DriverProvider { get; set; }
            public DateTime DriverDate { get; set; }
            public string DriverVersion { get; set; }
            public string ErrorMessage { get; set; }
        }
        /// <summary>
        /// A object of available arguments to populate on ip config started and finished events.
        /// </summary>
        public class IPConfigEventArgs : EventArgs
        {
            public bool IsStarting { get; set; }
            public bool IsFinished { get; set; }
            public IManagedCamera Camera { get; set; }
        }
        /// <summary>
        /// The event that is raised when a single click event occurs on a camera or interface.
        /// This event is raised instead of the modal event.
        /// </summary>
        public event DeviceClickedEventHandler OnDeviceClicked;
        /// <summary>
        /// The function definition of the device clicked event signature.
        /// </summary>
        public delegate void DeviceClickedEventHandler(object sender, DeviceEventArgs args);
        /// <summary>
        /// The event that is raised when a double click event occurs on a camera or interface.
        /// This event is raised in addition to the modal event.
        /// </summary>
        public event DeviceDoubleClickedEventHandler OnDeviceDoubleClicked;
        /// <summary>
        /// The function definition of the device double clicked event signature.
        /// </summary>
        public delegate void DeviceDoubleClickedEventHandler(object sender, DeviceEventArgs args);
        /// <summary>
        /// The function definition of the disconnect device context menu event signature.
        /// </summary>
        public delegate void DeviceDisconnectEventHandler(object sender, DeviceEventArgs args);
        /// <summary>
        /// The function definition of the driver switch event signature.
        /// </summary>
        public delegate void DeviceDriverSwitchEventHandler(object sender, DriverSwitchEventArgs args);
        /// <summary>
        /// The function definition of the firmware update event signature.
        /// </summary>
        public delegate void DeviceFirmwareUpdateEventHandler(object sender, FirmwareUpdateEventArgs args);
        /// <summary>
        /// The function definition of the ip config event signature.
        /// </summary>
        public delegate void DeviceIPConfigEventHandler(object sender, IPConfigEventArgs args);
        /// <summary>
        /// The function definition of the configure device context menu event signature.
        /// </summary>
        public delegate void DeviceSelectedToConfigHandler(object sender, DeviceEventArgs args);
        /// <summary>
        /// The function definition of the start/stop context menu event signature.
        /// </summary>
        public delegate void DeviceStartStopEventHandler(object sender, DeviceEventArgs args);

        // Instance variable declaration
        private CameraSelectionControl _camSelCtrl = null;
        /// <summary>
        /// Holds the copy of the last double-clicked device; ShowModal resets it to null before
        /// showing, so a null result means the dialog closed without a double click.
        /// </summary>
        private DeviceEventArgs _clickedEventArgs = null;

        /// <summary>
        /// Constructs an instance of the dialog window and initializes the WPF component as a child of a grid.
        /// </summary>
        public CameraSelectionWindow()
        {
            InitializeComponent();
            // The hosted control is built here so every Register and Unregister call below can
            // forward to it; those methods assume it is not null.
            _camSelCtrl = new CameraSelectionControl();
            // Both control events are routed through private handlers so subscribers receive this
            // window as sender instead of the inner control.
            _camSelCtrl.OnDeviceDoubleClicked += DeviceDoubleClicked;
            _camSelCtrl.OnDeviceClicked += DeviceClicked;

            DockPanel dockPanel = new DockPanel();
            // The selection control is the only child, so with LastChildFill it takes the whole
            // client area of the window.
            dockPanel.LastChildFill = true;
            dockPanel.Children.Add(_camSelCtrl );

            // The window is built in code, so the panel is attached through AddChild rather than
            // declared in markup.
            AddChild(dockPanel);

            this.Title = "Camera Selection Window";
        }

        /// <summary>
        /// Destructor of the class releasing all resources associated.
        /// </summary>
        ~CameraSelectionWindow()
        {
            // The finalizer passes false, so the UI-thread control is not touched from the
            // finalizer thread.
            this.Dispose(false);
            this._camSelCtrl = null;
        }

        /// <summary>
        /// Public dispose funciton for direct system call.
        /// </summary>
        public void Dispose()
        {
            // Passing true disposes the hosted control; the finalizer passes false instead.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Frees all internal used memory resources inside the class.
        /// </summary>
        /// <param name="disposing">Wheteher to dispose manual resources or not.</param>
        protected virtual void Dispose(bool disposing)
        {
            // Repeated calls return here, so the hosted control is disposed at most once.
            if (this.m_isDisposed) return;

            if (disposing)
            {
                // This runs only when disposing is true and assumes _camSelCtrl is not null; once
                // the finalizer has cleared the field, this call must not run again.
                _camSelCtrl.Dispose();
            }

            // The flag is set after the control is disposed; if that call throws, the flag stays
            // false and a later call will try again.
            m_isDisposed = true;
        }
        /// <summary>
        /// A indicator flag if window should close after it has been used
        /// in the modal window event.
        /// </summary>
        private bool _keepWindowOpenAfterDoubleClickEvent = false;
        /// <summary>
        /// Set once by Dispose(bool) and never cleared, so the window cannot be disposed a second
        /// time.
        /// </summary>
        private bool m_isDisposed = false;

        /// <summary>
        /// Registers the function to the start/stop context menu event. Those functions are
        /// owned and mannaged by the GUI user. The camera selection control only handles
        /// UX obligations.
        /// </summary>
        /// <param name="handler">The function handle to register as callback.</param>
        public void RegisterStartStopContextMenuEvent(DeviceStartStopEventHandler handler)
        {
            // Context menu handlers are stored by the inner control, which raises them itself;
            // this window does not keep its own copy.
            _camSelCtrl.RegisterStartStopContextMenuEvent(handler);
        }
        /// <summary>
        /// Registers the function handle to the property grid context menu event.
        /// Those functions are owned and managed by the GUI user. The camera selection
        /// control only handles UX obligations.
        /// </summary>
        /// <param name="handler">The function handle to register as callback.</param>
        public void RegisterConfigureDeviceContextMenuEvent(DeviceSelectedToConfigHandler handler)
        {
            _camSelCtrl.RegisterConfigureDeviceContextMenuEvent(handler);
        }
        /// <summary>
        /// Registers the function handle to the disconnect device context menu event.
        /// Those functions are owned and mannaged by the GUI user. The camera selection
        /// control only handles UX obligations.
        /// </summary>
        /// <param name="handler">The function handle to register as callback.</param>
        public void RegisterDisconnectDeviceMenuEvent(DeviceDisconnectEventHandler handler)
        {
            _camSelCtrl.RegisterDisconnectDeviceMenuEvent(handler);
        }

        /// <summary>
        /// Callback to unregister from start/stop context menu event.
        /// </summary>
        /// <param name="handler">The function handle to unregister.</param>
        public void UnregisterStartStopContextMenuEvent(DeviceStartStopEventHandler handler)
        {
            _camSelCtrl.UnregisterStartStopContextMenuEvent(handler);
        }
        /// <summary>
        /// Callback to unregister from property grid window context menu event.
        /// </summary>
        /// <param name="handler">The function handle to unregister.</param>
        public void UnregisterConfigureDeviceContextMenuEvent(DeviceSelectedToConfigHandler handler)
        {
            _camSelCtrl.UnregisterConfigureDeviceContextMenuEvent(handler);
        }
        /// <summary>
        /// Callback to register with firmware update starting event.
        /// </summary>
        /// <param name="handler">The function handle to register as callback.</param>
        public void RegisterFirmwareUpdateStartingEvent(DeviceFirmwareUpdateEventHandler handler)
        {
            _camSelCtrl.RegisterFirmwareUpdateStartingEvent(handler);
        }
        /// <summary>
        /// Callback to register with firmware update finished event.
        /// </summary>
        /// <param name="handler">The function handle to register as callback.</param>
        public void RegisterFirmwareUpdateFinishedEvent(DeviceFirmwareUpdateEventHandler handler)
        {
            _camSelCtrl.RegisterFirmwareUpdateFinishedEvent(handler);
        }
        /// <summary>
        /// Callback to register with driver switch starting event.
        /// </summary>
        /// <param name="handler">The function handle to register as callback.</param>
        public void RegisterDriverSwitchStartingEvent(DeviceDriverSwitchEventHandler handler)
        {
            _camSelCtrl.RegisterDriverSwitchStartingEvent(handler);
        }
        /// <summary>
        /// Callback to register with driver switch finished event.
        /// </summary>
        /// <param name="handler">The function handle to register as callback.</param>
        public void RegisterDriverSwitchFinishedEvent(DeviceDriverSwitchEventHandler handler)
        {
            _camSelCtrl.RegisterDriverSwitchFinishedEvent(handler);
        }
        /// <summary>
        /// Callback to register with ip config starting event.
        /// </summary>
        /// <param name="handler">The function handle to register as callback.</param>
        public void RegisterIPConfigStartingEvent(DeviceIPConfigEventHandler handler)
        {
            _camSelCtrl.RegisterIPConfigStartingEvent(handler);
        }
        /// <summary>
        /// Callback to register with ip config finished event.
        /// </summary>
        /// <param name="handler">The function handle to register as callback.</param>
        public void RegisterIPConfigFinishedEvent(DeviceIPConfigEventHandler handler)
        {
            _camSelCtrl.RegisterIPConfigFinishedEvent(handler);
        }
        /// <summary>
        /// Callback to unregister from firmware update starting event.
        /// </summary>
        /// <param name="handler">The function handle to unregister.</param>
        public void UnregisterFirmwareUpdateStartingEvent(DeviceFirmwareUpdateEventHandler handler)
        {
            _camSelCtrl.UnregisterFirmwareUpdateStartingEvent(handler);
        }
        /// <summary>
        /// Callback to unregister from firmware updaet finished event.
        /// </summary>
        /// <param name="handler">The function handle to unregister.</param>
        public void UnregisterFirmwareUpdateFinishedEvent(DeviceFirmwareUpdateEventHandler handler)
        {
            _camSelCtrl.UnregisterFirmwareUpdateFinishedEvent(handler);
        }
        /// <summary>
        /// Callback to unregister from driver switch starting event.
        /// </summary>
        /// <param name="handler">The function handle to unregister.</param>
        public void UnregisterDriverSwitchStartingEvent(DeviceDriverSwitchEventHandler handler)
        {
            _camSelCtrl.UnregisterDriverSwitchStartingEvent(handler);
        }
        /// <summary>
        /// Callback to unregister from driver switch finished event.
        /// </summary>
        /// <param name="handler">The function handle to unregister.</param>
        public void UnregisterDriverSwitchFinishedEvent(DeviceDriverSwitchEventHandler handler)
        {
            _camSelCtrl.UnregisterDriverSwitchFinishedEvent(handler);
        }
        /// <summary>
        /// Callback to unregister from ip config starting event.
        /// </summary>
        /// <param name="handler">The function handle to unregister.</param>
        public void UnregisterIPConfigStartingEvent(DeviceIPConfigEventHandler handler)
        {
            _camSelCtrl.UnregisterIPConfigStartingEvent(handler);
        }
        /// <summary>
        /// Callback to unregister from ip config finished event.
        /// </summary>
        /// <param name="handler">The function handle to unregister.</param>
        public void UnregisterIPConfigFinishedEvent(DeviceIPConfigEventHandler handler)
        {
            _camSelCtrl.UnregisterIPConfigFinishedEvent(handler);
        }

        /// <summary>
        /// Callback to unregister from disconnect device window context menu event.
        /// </summary>
        /// <param name="handler">The function handle to unregister.</param>
        public void UnregisterDisconnectDeviceMenuEvent(DeviceDisconnectEventHandler handler)
        {
            _camSelCtrl.UnregisterDisconnectDeviceMenuEvent(handler);
        }

        /// <summary>
        /// Sets the title to all windows owned by this class.
        /// </summary>
        /// <param name="title">The title to set as the window caption.</param>
        public void SetTitle(string title)
        {
            this.Title = title;
        }

        /// <summary>
        /// Gets the current set title of all owned windows.
        /// </summary>
        /// <returns>string - Returns the current set window captions.</returns>
        public string GetTitle()
        {
            return this.Title;
        }

        /// <summary>
        /// Device clicked forwarding event that is used by the UI.
        /// </summary>
        /// <param name="sender">The object that has raised the event.</param>
        /// <param name="args">The device event arguments.</param>
        private void DeviceClicked(object sender, DeviceEventArgs args)
        {
            // With no subscriber, the click is dropped and no argument object is built.
            if (OnDeviceClicked != null)
            {
                // A fresh argument object is built so subscribers do not share or change the
                // instance raised by the inner control.
                DeviceEventArgs param = new DeviceEventArgs();
                param.Camera = args.Camera;
                param.Interface = args.Interface;
                param.System = args.System;
                param.IsCamera = args.IsCamera;
                param.IsSystem = args.IsSystem;

                OnDeviceClicked(this, param);
            }
        }

        /// <summary>
        /// Device double clicked forwarding event that is used by the UI.
        /// </summary>
        /// <param name="sender">The object that has raised the event.</param>
        /// <param name="args">The device event arguments.</param>
        private void DeviceDoubleClicked(object sender, DeviceEventArgs args)
        {
            // The copy is made even when no one subscribes, because ShowModal returns it through
            // _clickedEventArgs.
            DeviceEventArgs param = new DeviceEventArgs();
            param.Camera = args.Camera;
            param.Interface = args.Interface;
            param.System = args.System;
            param.IsCamera = args.IsCamera;
            param.IsSystem = args.IsSystem;

            // This is stored before subscribers run, so the value ShowModal returns does not
            // depend on whether a handler throws after this point.
            _clickedEventArgs = param;

            if (OnDeviceDoubleClicked != null)
            {
                OnDeviceDoubleClicked(this, param);
            }

            // Hide ends the ShowDialog loop without closing the window, so the same instance can
            // be shown again; when the window is kept open, the dialog stays up until the user
            // closes it.
            if (!_keepWindowOpenAfterDoubleClickEvent)
            {
                // Hide is used rather than Close because a closed WPF window cannot be shown
                // again.
                Hide();
            }
        }

        /// <summary>
        /// Nested call to event arguments object that is populated on window close event.
        /// </summary>
        /// <param name="KeepWindowAlive">Wheter to keep the window alive in hidden mode.</param>
        /// <returns>DeviceEventArgs - The event arguments of the device double clicked event.</returns>
        public DeviceEventArgs ShowModal(bool KeepWindowAlive)
        {
            // Clearing this first stops a result from an earlier session being returned when the
            // user closes without choosing a device.
            _clickedEventArgs = null;
            // This setting stays in effect after the call returns and also controls later double
            // clicks while the window is shown without a dialog.
            _keepWindowOpenAfterDoubleClickEvent = KeepWindowAlive;
            // ShowDialog blocks until the window is hidden or closed, so the result is read only
            // after the user has finished.
            ShowDialog();
            return _clickedEventArgs;
        }

        /// <summary>
        /// Called to refresh the camera selection window when camera system has 
        /// changed.
        /// </summary>
        public void Refresh()
        {
            // Refresh the camera selection control if it is set.
            if (_camSelCtrl != null)
            {
                _camSelCtrl.Refresh();
            }
        }
    }
}
