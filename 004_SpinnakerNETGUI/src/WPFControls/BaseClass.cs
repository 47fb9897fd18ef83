using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using log4net;
using SpinnakerNET.GenApi;
using Visibility = System.Windows.Visibility;

namespace SpinnakerNET.GUI.WPFControls
{
    /// <summary>
    /// Base class of all the camera control classes that are used to display camera controls.
    /// </summary>
    public abstract class BaseClass: UserControl, ICameraControl, INotifyPropertyChanged, IDisposable
    {
        internal IMapper _mapper;

        internal INodeMap _nodeMap;

        internal System.Type _nodeType = typeof(SpinnakerNET.GenApi.Integer);

        internal string _propertyToControl = string.Empty;

        internal int _refreshTime = 0;

        internal int _maxRefreshRateHz = 10;

        internal bool _initializing = false;

        internal bool _featureAvailable = false;

        internal string _controlID = string.Empty;

        /// <summary>
        /// _system and _infList are static, so every control in the process shares one
        /// ManagedSystem and one interface list.
        /// </summary>
        internal static IManagedSystem _system;

        internal static List <IManagedInterface> _infList;

        internal InterfaceEventListener _eventListener;

        internal bool _callbackRegistered = false;

        internal bool _interfaceEventRegistered = false;

        internal string _serialNumber;

        internal string _formattedSerialNumber;

        internal string _deviceModelName;

        internal bool _tooltipEnabled = true;

        internal IBool _boolNode;

        internal System.Windows.Forms.Timer _timer;

        internal CameraControlCollection _dependencyControlList;

        internal List<string> _dependencyStringList;

        private int _decimalPlaces = 2;

        private bool _disposed = false;

        internal bool _isEditable;

        internal string _tooltip;

        internal string _controlNameLabel = "Label";

        internal bool _nameLabelBoldness = false;

        internal Visibility _nameLabelVisibility = Visibility.Visible;

        internal PropertyGridInternal _propertyGridInternal;

        internal bool _isUpdating = false;

        public BaseClass()
        {
            // Every change to visible triggers Refresh, including the first display. Hidden
            // controls are not refreshed.
            this.IsVisibleChanged += new DependencyPropertyChangedEventHandler(BaseIsVisibleChanged);
        }

        // Override the Deconstructor
        ~BaseClass()
        {
            // Dispose(false) skips Disconnect, so from the finalizer only the interface event
            // handlers are released. Other managed objects may already be finalized at this point.
            UnregisterInterfaceEvents();
            Dispose(false);
        }

        /// <summary>
        /// Releases the resources held by the control view.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // After an explicit Dispose the finalizer no longer runs, so its
            // UnregisterInterfaceEvents call is not made on this path.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disconnects the control view from its node map when disposing.
        /// </summary>
        /// <param name="disposing">Whether the call comes from Dispose().</param>
        protected virtual void Dispose(bool disposing)
        {
            // The _disposed flag turns repeated Dispose calls into no-ops, so Disconnect runs at
            // most once per instance.
            if (!_disposed)
            {
                if (disposing)
                {
                    // Disconnect touches the mapper and the shared static interface list. It
                    // therefore runs only when called from Dispose(), never from the finalizer.
                    Disconnect();
                }
                _disposed = true;
            }
        }

        /// <summary>
        /// Must be overriden by a subclass; refreshes the camera control view.
        /// </summary>
        public abstract void Refresh();

        /// <summary>
        /// Must be overriden by a subclass; Connecting to a GenApi device node.
        /// </summary>
        /// <param name="nodemap">The node map of the corresponding camera.</param>
        /// <param name="nodename">Name of the node to connect to.</param>
        /// <param name="namelabel">Preferred name of the camera control UI.</param>
        public abstract void Connect(INodeMap nodemap, string nodename, string namelabel = "");

        /// <summary>
        /// Fires property changed notifications.
        /// </summary>
        /// <param name="propertyName">The name of the property that is changed.</param>
        public void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Event invoked when one of the properties are changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Serial number in a formatted string. Returns an empty string if the serial number is unavailable.
        /// </summary>
        protected string FormattedSerialNumber 
        {
            get
            {
                if (!string.IsNullOrEmpty(_serialNumber))
                {
                    // The trailing space lets the result prefix a log message directly. Serial
                    // "1234" with node Gain and value 5 gives "[SN:1234] Updating Gain. Value =
                    // 5". A missing serial adds no prefix.
                    _formattedSerialNumber = string.Format("[SN:{0}] ", _serialNumber);
                }
                else
                {
                    _formattedSerialNumber = "";
                }

                return _formattedSerialNumber;
            }
        }

        /// <summary>
        /// Number of decimal places displayed in a camera control view.
        /// </summary>
        public int DecimalPlaces
        {
            get
            {
                return _decimalPlaces;
            }
            set
            {
                // There is no range check here. The FormatNumericToString helpers treat zero and
                // negative counts alike and give whole numbers.
                _decimalPlaces = value;
            }
        }

        /// <summary>
        /// Returns if the control view is editable.
        /// </summary>
        public bool IsEditable 
        {
            get
            {
                return _isEditable;
            }
            set 
            {
                // IsNotEditable reads the same field, so both names are raised to keep bindings on
                // either property in step.
                _isEditable = value;
                NotifyPropertyChanged("IsNotEditable");
                NotifyPropertyChanged("IsEditable");
            }
        }

        /// <summary>
        /// Returns if the control is not editable.
        /// </summary>
        public bool IsNotEditable
        {
            get
            {
                // This is true only when the control is read-only and NodeIsMeantForControl
                // agrees. A subclass returning false therefore makes IsEditable and IsNotEditable
                // both read false.
                return (!_isEditable && NodeIsMeantForControl());
            }
            set
            {
                _isEditable = !value;
                NotifyPropertyChanged("IsEditable");
                NotifyPropertyChanged("IsNotEditable");
            }
        }

        /// <summary>
        /// Returns the node map connected to the control view.
        /// </summary>
        public virtual INodeMap NodeMap
        {
            get
            {
                return _nodeMap;
            }
        }

        /// <summary>
        /// Returns the node type of the node connected to the control view (IInteger, IFloat, IString, etc).
        /// </summary>
        public virtual System.Type GenICamNodeType 
        {
            get
            {
                return _nodeType;
            }
        }

        /// <summary>
        /// Name of the node connected to the control view.
        /// </summary>
        public virtual string PropertyToControl 
        {
            get 
            {
                return _propertyToControl;
            }
        }

        /// <summary>
        /// Can be either vertical or horizontal arrangement between children controls within a camera control.
        /// </summary>
        public virtual Orientation ContentOrientation
        {
            get
            {
                // The base getter always reports Horizontal, whatever was last assigned.
                return Orientation.Horizontal;
            }
            set
            {
                // To be implemented by a subclass with dependency controls.
            }
        }

        /// <summary>
        /// Label that serves as the displayed name of the control view.
        /// </summary>
        public virtual string ControlNameLabel
        {
            get
            {
                return _controlNameLabel;
            }
            set
            {
                _controlNameLabel = value;
                NotifyPropertyChanged("ControlNameLabel");
            }
        }

        /// <summary>
        /// The tooltip displayed when mouse cursor hovers over the control view.
        /// </summary>
        public virtual string ControlToolTip 
        {
            get 
            {
                return _tooltip;
            }
            set 
            {
                _tooltip = value;
                // A null or empty tooltip turns the tooltip off. ControlToolTipEnabled raises its
                // own change before ControlToolTip does.
                if (string.IsNullOrEmpty(_tooltip))
                {
                    ControlToolTipEnabled = false;
                }
                else
                {
                    ControlToolTipEnabled = true;
                }
                NotifyPropertyChanged("ControlToolTip");
            }
        }

        /// <summary>
        /// Whether the tooltip is enabled or not.
        /// </summary>
        public virtual bool ControlToolTipEnabled
        {
            get
            {
                return _tooltipEnabled;
            }
            set
            {
                _tooltipEnabled = value;
                NotifyPropertyChanged("ControlToolTipEnabled");
            }
        }

        /// <summary>
        /// Whether the name label boldness is turned on or not.
        /// </summary>
        public virtual bool NameLabelBoldness
        {
            get
            {
                return _nameLabelBoldness;
            }
            set
            {
                // Unlike the other setters, this one raises PropertyChanged only when the value
                // actually changes.
                if (_nameLabelBoldness != value)
                {
                    _nameLabelBoldness = value;
                    NotifyPropertyChanged("NameLabelBoldness");
                }
            }
        }

        /// <summary>
        /// Property that dictates whether to show or hide the name label of the control view.
        /// </summary>
        public virtual Visibility NameLabelVisibility
        {
            get
            {
                return _nameLabelVisibility;
            }
            set
            {
                _nameLabelVisibility = value;
                NotifyPropertyChanged("NameLabelVisibility");
            }
        }

        /// <summary>
        /// Whether or not the control is visible.
        /// </summary>
        public virtual Visibility ControlVisibility
        {
            get
            {
                return this.Visibility;
            }
            set
            {
                // Setting Visibility directly, rather than through this property, raises no
                // ControlVisibility change.
                this.Visibility = value;
                NotifyPropertyChanged("ControlVisibility");
            }
        }

        /// <summary>
        /// The minimum control size of the control view.
        /// </summary>
        public virtual Size MinControlSize
        {
            get
            {
                return new Size(this.MinWidth, this.MinHeight);
            }
            set
            {
                // Neither size setter raises PropertyChanged. Bindings see the change only through
                // MinWidth, MinHeight, MaxWidth and MaxHeight.
                this.MinWidth = value.Width;
                this.MinHeight = value.Height;
            }
        }

        /// <summary>
        /// The maximum control size of the control view.
        /// </summary>
        public virtual Size MaxControlSize
        {
            get
            {
                return new Size (this.MaxWidth, this.MaxHeight);
            }
            set
            {
                this.MaxWidth = value.Width;
                this.MaxHeight = value.Height;
            }
        }

        /// <summary>
        /// ID of the control that can be associated with the control view.
        /// </summary>
        public virtual string ControlID 
        {
            get
            {
                return _controlID;
            }
            set 
            {
                _controlID = value;
            }
        }

        /// <summary>
        /// Collection of string of the associated dependency controls.
        /// </summary>
        public virtual List<string> DependencyStringList
        {
            get
            {
                // The list is built once on first read and then cached. Later changes to
                // _dependencyControlList are not reflected. A first read while that list is null
                // caches an empty list.
                if (_dependencyStringList == null)
                {
                    _dependencyStringList = new List<string>();

                    if (_dependencyControlList == null)
                    {
                        return _dependencyStringList;
                    }

                    // Every entry must derive from BaseClass; any other element makes the foreach
                    // cast throw InvalidCastException.
                    foreach (BaseClass cc in _dependencyControlList)
                    {
                        _dependencyStringList.Add(cc.GetControlID());
                    }
                }
                return _dependencyStringList;
            }
        }

        /// <summary>
        /// Rate - in seconds - that the control view is refreshed.
        /// </summary>
        public virtual int RefreshTime 
        {
            get
            {
                return _refreshTime;
            }
            set
            {
                _refreshTime = value;
            }
        }

        /// <summary>
        /// Override to only refresh when visible to reduce processing load for hidden controls
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BaseIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Only a change to visible refreshes; becoming hidden does nothing.
            if (this.IsVisible == false)
            {
                return;
            }
            else this.Refresh();
        }

        /// <summary>
        /// Universal utility method to retrieve the serial number of a camera from a camera's node map; used internally
        /// and by classes that derive from CameraControl
        /// </summary>
        /// <param name="nodemap">GenICam node map containing serial number node</param>
        /// <returns>Serial number of camera that this is attached to</returns>
        public static string RetrieveSerialNumber(INodeMap nodemap)
        {
            string serialnumber = "";

            // Any failure returns an empty string instead of throwing. This covers a null node
            // map, a missing or unreadable node, or an exception from the SDK.
            try
            {
                StringReg serialnum = nodemap.GetNode<StringReg>("DeviceSerialNumber");
                if (serialnum != null && serialnum.IsReadable)
                {
                    serialnumber = serialnum.Value;
                }
            }
            catch
            {
            }

            return serialnumber;
        }

        /// <summary>
        /// Universal utility method to retrieve the model name of a camera from a camera's node map; used internally
        /// and by classes that derive from CameraControl
        /// </summary>
        /// <param name="nodemap">GenICam node map containing model name node</param>
        /// <returns>Model name of camera that this is attached to</returns>
        public static string RetrieveModelName(INodeMap nodemap)
        {
            string deviceModelName = "";

            // Same fallback as RetrieveSerialNumber: any failure returns an empty string.
            try
            {
                StringReg deviceModelNameNode = nodemap.GetNode<StringReg>("DeviceModelName");
                if (deviceModelNameNode != null && deviceModelNameNode.IsReadable)
                {
                    deviceModelName = deviceModelNameNode.Value;
                }
            }
            catch
            {
            }

            return deviceModelName;
        }

        /// <summary>
        /// Provides program internal method that evaluates if the node assigned to the control view is supposed to be associated 
        /// with the camera control. Subclasses can override this method to provide valid evaluations.
        /// </summary>
        /// <returns></returns>
        protected virtual bool NodeIsMeantForControl()
        {
            try
            {
                // The base version always returns true, so IsNotEditable reduces to !IsEditable
                // unless a subclass overrides this.
                return true;
            }
            catch (Exception)
            {
                return true;
            }
        }

        /// <summary>
        /// Sets the visibility of only the name label of the control view.
        /// </summary>
        /// <param name="visibility">Either visible or collapsed.</param>
        public virtual void SetNameLabelVisibility(Visibility visibility)
        {
            NameLabelVisibility = visibility;
        }

        /// <summary>
        /// Gets the visibility of the name label of the control view.
        /// </summary>
        /// <returns></returns>
        public virtual Visibility GetNameLabelVisibility()
        {
            return NameLabelVisibility;
        }

        /// <summary>
        /// Registers events such as device removal to help ensure the program exits cleanly when camera is unplugged.
        /// </summary>
        public virtual void RegisterInterfaceEvents()
        {
            // Stops the same control from attaching a second listener. The flag is set only after
            // every interface has accepted the listener.
            if (_interfaceEventRegistered)
            {
                // Event already registered
                return;
            }

            // Test the existence of "InterfaceID" node on the GenTL transport layer - while interface event handling is generic, 
            // "InterfaceID" node is specifically to USB3 Vision GenTL interface.
            try
            {
                if (_nodeMap != null)
                {
                    IString iString = _nodeMap.GetNode<IString>("InterfaceID");
                    if (iString != null)
                    {
                        // Finding the node ends here with _interfaceEventRegistered still false.
                        // This control then gets no device-removal callback, and a later call
                        // repeats the check.
                        return;
                    }
                }
            }
            catch (Exception)
            {
                // Driver power cycle event notification not enabled on GenTL transport layer.
            }

            try
            {
                // The serial number is cached because OnDeviceRemoval identifies the removed
                // camera by comparing serial numbers.
                if (string.IsNullOrEmpty(_serialNumber))
                {
                    _serialNumber = RetrieveSerialNumber(_nodeMap);
                }
            }
            catch (Exception)
            {
                return;
            }

            try
            {
                _eventListener = new InterfaceEventListener();
                // The handler is attached before the listener is registered on any interface, so
                // an early removal event already reaches OnDeviceRemoval.
                _eventListener.DeviceRemovalHandler += this.OnDeviceRemoval;

                if (_system == null)
                {
                    // Only the first registering control creates the shared system and interface
                    // list; later controls reuse them.
                    _system = new ManagedSystem();
                }

                if (_infList == null)
                {
                    _infList = _system.GetInterfaces();
                }

                try
                {
                    // Each control registers its own listener on every interface. If one
                    // registration throws, the flag stays false while the interfaces handled
                    // before it keep the listener.
                    foreach(IManagedInterface control in _infList)
                    {
                        control.RegisterEventHandler(_eventListener);
                    }
                    _interfaceEventRegistered = true;
                }
                catch (Exception)
                {
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Unregisters events such as device removal before control view is deconstructed.
        /// </summary>
        public virtual void UnregisterInterfaceEvents()
        {
            if (!_interfaceEventRegistered)
            {
                // Event not previously registered
                return;
            }

            try
            {
                // Handlers are removed from a fresh GetInterfaces() list rather than the cached
                // _infList. The registered flag is cleared only inside this branch.
                if (_callbackRegistered && (_eventListener != null) && (_system != null))
                {
                    // Remove camera event handler
                    foreach (IManagedInterface interf in _system.GetInterfaces())
                    {
                        interf.UnregisterEventHandler(_eventListener);
                    }

                    if (_eventListener != null)
                    {
                        _eventListener.DeviceRemovalHandler -= this.OnDeviceRemoval;
                        _eventListener = null;
                    }

                    _interfaceEventRegistered = false;
                }

                // Clearing the static _system affects every control, and the next
                // RegisterInterfaceEvents creates a new ManagedSystem. This happens even when the
                // branch above removed nothing.
                if (_system != null)
                {
                    _system = null;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// This function executes after device has been removed, allowing camera control UI to properly behave (appear inactive)
        /// after unexpectedly disconnecting from host system.
        /// </summary>
        /// <param name="camera">A copy of the handle to the camera (i.e. ManagedCameraX).</param>
        protected virtual void OnDeviceRemoval(IManagedCamera camera)
        {
            // Retrieve the string of the serial number from camera
            string deviceSerialNumber = camera.GetDeviceSerialNumber();

            // All controls listen on the same interfaces, so each one receives every removal. The
            // serial comparison limits the effect to this control's own camera.
            try
            {
                // Proceed to evaluate if the removed camera is one that the control class was connected to
                if (deviceSerialNumber == _serialNumber)
                {
                    // IsEnabled belongs to the UI thread, so it is changed through the Dispatcher.
                    // BeginInvoke queues the change without blocking the callback. Nothing here
                    // enables the control again.
                    this.Dispatcher.BeginInvoke(new System.Threading.ThreadStart(() =>
                    {
                        this.IsEnabled = false;
                    }));
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Sets the string to be displayed as the tooltip of the control view.
        /// </summary>
        /// <param name="tooltip">Desired string to be displayed as tooltips.</param>
        public virtual void SetToolTip(string tooltip)
        {
            ControlToolTip = tooltip;
        }

        /// <summary>
        /// Sets the string to be displayed as the name label of the control view.
        /// </summary>
        /// <param name="nameLabel">Desired string to be displayed as the name label.</param>
        public virtual void SetControlNameLabel(string nameLabel)
        {
            ControlNameLabel = nameLabel;
        }

        /// <summary>
        /// Sets the name label boldness of the control view.
        /// </summary>
        /// <param name="status">Desired boolean status of name label boldness.</param>
        public virtual void SetNameLabelBoldness(bool status)
        {
            NameLabelBoldness = status;
        }

        /// <summary>
        /// Internal method that sets the mapper during initialization.
        /// </summary>
        /// <param name="mapper">Mapper associated with the control view.</param>
        internal virtual void SetMapper(IMapper mapper)
        {
            _mapper = mapper;
        }

        /// <summary>
        /// Internal method that fetches the mapper associated with the control view.
        /// </summary>
        /// <returns></returns>
        internal virtual IMapper GetMapper()
        {
            return _mapper;
        }

        /// <summary>
        /// Gets the string of the name of the node connected to the control view.
        /// </summary>
        /// <returns></returns>
        public virtual string GetNodeToControl() 
        {
            return _propertyToControl;
        }

        /// <summary>
        /// Gets the name label boldness of the control view.
        /// </summary>
        /// <returns></returns>
        public virtual bool GetNameLabelBoldness()
        {
            return NameLabelBoldness;
        }

        /// <summary>
        /// Sets the margin between the control view and other UI elements.
        /// </summary>
        /// <param name="margin">The desired .NET WPF margin object.</param>
        public virtual void SetMargin(Thickness margin)
        {
            this.Margin = margin;
        }

        /// <summary>
        /// Gets the margin between the control view and other UI elements.
        /// </summary>
        /// <returns></returns>
        public virtual Thickness GetMargin()
        {
            return this.Margin;
        }

        /// <summary>
        /// Sets the visbility of the control view.
        /// </summary>
        /// <param name="visibility">Either visible or collapsed.</param>
        public virtual void SetVisibility(Visibility visibility)
        {
            ControlVisibility = visibility;
        }

        /// <summary>
        /// Sets the minimum control size of the control view.
        /// </summary>
        /// <param name="newSize">The .NET WPF size object that represents the desired min size.</param>
        public virtual void SetMinimumControlSize(Size newSize)
        {
            this.MinHeight = newSize.Height;
            this.MinWidth = newSize.Width;
        }

        /// <summary>
        /// Sets the maximum control size of the control view.
        /// </summary>
        /// <param name="newSize">The .NET WPF size object that represents the desired max size.</param>
        public virtual void SetMaximumControlSize(Size newSize)
        {
            this.MaxHeight = newSize.Height;
            this.MaxWidth = newSize.Width;
        }

        /// <summary>
        /// Sets the actual control size of the control view.
        /// </summary>
        /// <param name="newSize">The .NET WPF size object that represents the desired control size.</param>
        public virtual void SetControlSize(Size newSize)
        {
            this.Width = newSize.Width;
            this.Height = newSize.Height;
        }

        /// <summary>
        /// Sets the actual control width of the control view.
        /// </summary>
        /// <param name="width">Desired width (in double).</param>
        public virtual void SetControlWidth(double width)
        {
            this.Width = width;
        }

        /// <summary>
        /// Sets the actual control width of the control view.
        /// </summary>
        /// <param name="height">Desired height (in double).</param>
        public virtual void SetControlHeight(double height)
        {
            this.Height = height;
        }

        /// <summary>
        /// Sets the control ID associated with control view.
        /// </summary>
        /// <param name="id">The control's ID. In most cases it would simply be the node name.</param>
        public virtual void SetControlID(string id)
        {
            _controlID = id;
        }

        // <summary>
        /// This method must be overriden to execute to allow dependency controls to communicate with each other.
        /// </summary>
        /// <param name="min">Minimum value.</param>
        public virtual void SetMin(double min)
        {
        }


        // <summary>
        /// This method must be overriden to execute to allow dependency controls to communicate with each other.
        /// </summary>
        /// <param name="max">Maximum value.</param>
        public virtual void SetMax(double max)
        {
        }

        /// <summary>
        /// Rate - in seconds - that the control view is refreshed.
        /// </summary>
        /// <param name="seconds">Rate in seconds.</param>
        public virtual void SetRefreshTime(int seconds) 
        {
            _refreshTime = seconds;
        }

        /// <summary>
        /// Assign dependency controls to be added to a control's associated dependency control collection.
        /// </summary>
        /// <param name="controlList">The collection of controls to be assigned to the main control view.</param>
        public virtual void AssignDependencyControls(CameraControlCollection controlList)
        {
            // The list is accepted only when _dependencyStringList already has entries. Reading
            // DependencyStringList first, while no control list is set, caches an empty list, and
            // every later call then returns here.
            if ((this._dependencyStringList == null) || (this._dependencyStringList.Count == 0))
            {
                return;
            }

            try
            {
                this._dependencyControlList = controlList;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// This method must be overriden to execute to allow dependency controls to communicate with each other. 
        /// </summary>
        /// <returns>Minimum value, retrieved from a class that derives from camera control.</returns>
        public virtual double GetMin()
        {
            return 0;
        }

        /// <summary>
        /// This method must be overriden to execute to allow dependency controls to communicate with each other. 
        /// </summary>
        /// <returns>Maximum value, retrieved from a class that derives from camera control.</returns>
        public virtual double GetMax()
        {
            return 0;
        }

        /// <summary>
        /// Gets the tooltip that the control view currently carries.
        /// </summary>
        /// <returns>A string of the tooltip.</returns>
        public virtual string GetToolTip()
        {
            return _tooltip;
        }

        /// <summary>
        /// Gets the string of the control's name label.
        /// </summary>
        /// <returns>A string of the control's name label.</returns>
        public virtual string GetControlNameLabel()
        {
            return _controlNameLabel;
        }

        /// <summary>
        /// Gets the visibility of the control.
        /// </summary>
        /// <returns>Either visible or collapsed.</returns>
        public virtual Visibility GetVisibility()
        {
            return ControlVisibility;
        }

        /// <summary>
        /// Gets the minimum control size of the control.
        /// </summary>
        /// <returns>.NET WPF size object.</returns>
        public virtual Size GetMinimumControlSize()
        {
            return new Size(this.MinWidth, this.MinHeight);
        }

        /// <summary>
        /// Gets the maximum control size of the control.
        /// </summary>
        /// <returns>.NET WPF size object.</returns>
        public virtual Size GetMaximumControlSize()
        {
            return new Size(this.MaxWidth, this.MaxHeight);
        }

        /// <summary>
        /// Gets the actual control size of the control.
        /// </summary>
        /// <returns>.NET WPF size object.</returns>
        public virtual Size GetControlSize()
        {
            return new Size(this.Width, this.Height);
        }

        /// <summary>
        /// Gets the actual control width of the control.
        /// </summary>
        /// <returns>Width in double.</returns>
        public virtual double GetControlWidth()
        {
            return this.Width;
        }

        /// <summary>
        /// Gets the actual control height of the control.
        /// </summary>
        /// <returns>Height in double.</returns>
        public virtual double GetControlHeight()
        {
            return this.Height;
        }

        /// <summary>
        /// Gets the string of the control view's control ID.
        /// </summary>
        /// <returns>A string of the control's ID.</returns>
        public virtual string GetControlID()
        {
            return _controlID;
        }

        /// <summary>
        /// Rate - in seconds - that the control view is refreshed.
        /// </summary>
        /// <returns>Refresh rate in integer.</returns>
        public virtual int GetRefreshTime()
        {
            return _refreshTime;
        }

        /// <summary>
        /// Internal method that gets the associated dependency control's collection.
        /// </summary>
        /// <returns>Collection of camera controls that may be associated with the control view.</returns>
        internal virtual CameraControlCollection GetDependencyControls()
        {
            return _dependencyControlList;
        }

        /// <summary>
        /// Gets the feature availability of the node that is connected to the control view.
        /// </summary>
        /// <returns></returns>
        public virtual bool GetFeatureAvailability()
        {
            return _featureAvailable;
        }

        /// <summary>
        /// Disconnects to the associated node connected to the control view, as well as the node map.
        /// </summary>
        public virtual void Disconnect()
        {
            _nodeMap = null;
            if (_mapper != null)
            {
                _mapper.Disconnect();
                _mapper = null;
            }
            // _infList and _system are static, so disconnecting any one control disposes the
            // interfaces and drops the system for all controls. The next RegisterInterfaceEvents
            // builds both again.
            if (_infList != null)
            {
                foreach (var interf in _infList)
                {
                    interf.Dispose();
                }
                _infList = null;
            }
            _system = null;
        }


        /// <summary>
        /// Sets the number of decimal places that should be displayed by the camera control UI.
        /// </summary>
        public virtual void SetDecimalPlaces(int decimalPlaces)
        {
            DecimalPlaces = decimalPlaces;
        }

        /// <summary>
        /// Gets the number of decimal places that are displayed by the camera control UI.
        /// </summary>
        /// <returns>Number of decimal places.</returns>
        public virtual int GetDecimalPlaces()
        {
            return DecimalPlaces;
        }


        /// <summary>
        /// Method used internally to assign a reference of the PropertyGridInternal.
        /// </summary>
        /// <param name="propertyGrid">A reference of the parent property grid.</param>
        internal void SetPropertyGridInternal(PropertyGridInternal propertyGrid)
        {
            _propertyGridInternal = propertyGrid;
        }

        /// <summary>
        /// Method used to assign an event for the displayed lock icon (if any).
        /// </summary>
        public void LockIconButton_Click(object sender, RoutedEventArgs e)
        {
            if (_propertyGridInternal != null)
            {
                _propertyGridInternal.DisplayNodeLockInfo();
            }
        }

        /// <summary>
        /// ToString method that presents node name to control's ToString() method.
        /// </summary>
        /// <returns>String of the node name that is connected to the control.</returns>
        public override string ToString()
        {
            string output = String.Empty;
            // With a node name and a node map, the result is the name, a tab, then the value, e.g.
            // Gain, tab, 5.2. Otherwise it is only the name.
            if (this._propertyToControl != String.Empty && this._nodeMap != null)
            {
                if (_mapper != null)
                {
                    // The mapper path always uses 2 decimal places, not DecimalPlaces.
                    output = this._propertyToControl + "\t" + this._mapper.FormatNodeValueToString(this._propertyToControl, "", 2);
                }
                else
                {
                    // Without a mapper the raw node value text is used, with no decimal rounding.
                    output = this._propertyToControl + "\t" + FetchNodeValue(this._propertyToControl, this._nodeMap);
                }
            }
            else
            {
                if (this._propertyToControl != null)
                {
                    output = this._propertyToControl;
                }
            }

            return output;
        }

        /// <summary>
        /// Method selectively logs message based on node name.
        /// </summary>
        /// <param name="logger">a copy of the program's logger.</param>
        /// <param name="nodename">name of the node that the control is associated with.</param>
        /// <param name="logMessage">the string of the log message - usually is the serial number plus extra information</param>
        protected void LogNodeCallback(ILog logger, string nodename, string logMessage)
        {
            try
            {
                // Names containing "chunk" or "event", in any case, log at Info and all others at
                // Debug: "ChunkEnable" goes to Info, "Gain" to Debug. A null name throws inside
                // the try, and a fixed Debug message is logged instead.
                if (nodename.ToLower().Contains("chunk") || nodename.ToLower().Contains("event"))
                {
                    logger.Info(logMessage);
                }
                else
                {
                    logger.Debug(logMessage);
                }
            }
            catch (Exception)
            {
                logger.Debug("Unexpected log message format");
            }
        }

        /// <summary>
        /// Method logs node update with the log4net Notice log level.
        /// </summary>
        /// <param name="logger">a copy of the program's logger.</param>
        /// <param name="node">the node that the control view connected to.</param>
        /// <param name="newValue">new string value that should be updated on the node.</param>
        protected void LogNodeUpdateAction(ILog logger, INode node, string newValue)
        {
            // log4net's ILog has no Notice method, so the underlying ILogger logs at Level.Notice
            // directly.
            logger.Logger.Log(null,log4net.Core.Level.Notice, String.Format("{0}Updating {1}. Value = {2}", FormattedSerialNumber, node.Name, newValue), null);
        }

        /// <summary>
        /// Method to log events (currently unused).
        /// </summary>
        /// <param name="analytics">program's logger.</param>
        /// <param name="source">program's name.</param>
        /// <param name="action">event action.</param>
        /// <param name="value">event action's value.</param>
        /// <param name="cameraModelName">camera model name..</param>
        protected void AnalyticsEventLog(ILog analytics, string source, string action, string value, string cameraModelName = "")
        {
            // The anonymous object itself is the log message. Rendered through ToString, it reads
            // "{ SpinnakerNETGUI = SpinnakerNETGUI, Source = ..., Camera = ... }".
            var message = new { SpinnakerNETGUI = "SpinnakerNETGUI", Source = source, Action = action, Value = value, Camera = cameraModelName };
            analytics.Logger.Log(null, log4net.Core.Level.Notice, message, null);
        }

        /// <summary>
        /// Method to log node update event.
        /// </summary>
        /// <param name="analytics">program's logger.</param>
        /// <param name="node">the node that the control view connected to.</param> 
        /// <param name="newValue">new string value that should be updated on the node..</param>
        protected void AnalyticsNodeUpdateAction(ILog analytics, INode node, string newValue)
        {
            // Value joins the node name and new value with "=", e.g. "Gain=5". Camera comes from
            // _deviceModelName as stored on this control.
            var message = new { SpinnakerNETGUI = "SpinnakerNETGUI", Source = "FeatureTree", Action = "Update Node", Value = String.Format("{0}={1}", node.Name, newValue), Camera = _deviceModelName };
            analytics.Logger.Log(null, log4net.Core.Level.Notice, message, null);
        }

        /// <summary>
        /// Method to convert the current value stored on the node into its string representation.
        /// </summary>
        /// <param name="nodeName">the node that the control view connected to.</param> 
        /// <param name="map">the GenApi node map.</param>
        /// <returns>node's value in string.</returns>
        protected string FetchNodeValue(string nodeName, INodeMap map)
        {
            // A null or empty name, or a null map, returns an empty string before any node lookup.
            if (string.IsNullOrEmpty(nodeName) || map == null)
            {
                return string.Empty;
            }
            
            try
            {
                IValue value = map.GetNode<IValue>(nodeName);
                // Types are matched exactly with GetType(), so a node whose runtime type derives
                // from one of these classes falls through to an empty string. A missing node
                // leaves value null; the resulting exception is caught and also yields an empty
                // string.
                if (value.GetType() == typeof(StringReg))
                {
                    IString StringRegInterface = value.NodeMap.GetNode<IString>(value.Name);
                    return StringRegInterface.Value;
                }
                else if (value.GetType() == typeof(SpinnakerNET.GenApi.Category))
                {
                    ICategory CategoryInterface = value.NodeMap.GetNode<ICategory>(value.Name);
                    // A category carries no value, so its name is returned.
                    return CategoryInterface.Name;
                }
                else if (value.GetType() == typeof(SpinnakerNET.GenApi.Enumeration))
                {
                    IEnum EnumerationInterface = value.NodeMap.GetNode<IEnum>(value.Name);
                    return (string)EnumerationInterface.Value;
                }
                else if (value.GetType() == typeof(SpinnakerNET.GenApi.Float))
                {
                    IFloat FloatInterface = value.NodeMap.GetNode<IFloat>(value.Name);
                    // Float, Integer and Bool values use plain ToString with the current culture
                    // and ignore DecimalPlaces.
                    return FloatInterface.Value.ToString();
                }
                else if (value.GetType() == typeof(SpinnakerNET.GenApi.Integer))
                {
                    IInteger IntegerInterface = value.NodeMap.GetNode<IInteger>(value.Name);
                    return IntegerInterface.Value.ToString();
                }
                else if (value.GetType() == typeof(SpinnakerNET.GenApi.BoolNode))
                {
                    IBool BoolInterface = value.NodeMap.GetNode<IBool>(value.Name);
                    return BoolInterface.Value.ToString();
                }
                else if (value.GetType() == typeof(SpinnakerNET.GenApi.Command))
                {
                    ICommand CommandInterface = value.NodeMap.GetNode<ICommand>(value.Name);
                    // A command carries no value, so its tooltip text is returned.
                    return CommandInterface.ToolTip;
                }
                else
                {
                    return string.Empty;
                }
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// These build the format the same way as NumericFormatter. In the integer overloads the
        /// "#" places never show digits, so 42 with 3 places gives "42".
        /// </summary>
        protected static string FormatNumericToString(float input, int decimalPlaces)
        {
            string formatter = "0.";
            for (int i = 0; i < decimalPlaces; i++)
            {
                formatter += "#";
            }

            return input.ToString(formatter);
        }

        protected static string FormatNumericToString(int input, int decimalPlaces)
        {
            string formatter = "0.";
            for (int i = 0; i < decimalPlaces; i++)
            {
                formatter += "#";
            }

            return input.ToString(formatter);
        }

        protected static string FormatNumericToString(long input, int decimalPlaces)
        {
            string formatter = "0.";
            for (int i = 0; i < decimalPlaces; i++)
            {
                formatter += "#";
            }

            return input.ToString(formatter);
        }

        protected static string FormatNumericToString(uint input, int decimalPlaces)
        {
            string formatter = "0.";
            for (int i = 0; i < decimalPlaces; i++)
            {
                formatter += "#";
            }

            return input.ToString(formatter);
        }
    }

    /// <summary>
    /// GUI class that is not currently used.
    /// </summary>
    [ValueConversion(typeof(bool), typeof(System.Windows.FontWeights))]
    class LabelBoldnessConverter : DependencyObject, IValueConverter
    {
        public object Convert(object value, Type targetType, 
            object parameter, CultureInfo culture)
        {
            // A null or non-bool value falls into the catch and yields Normal weight.
            try
            {
                bool nameLabelBoldness = (bool)value;
                if (nameLabelBoldness)
                {
                    return System.Windows.FontWeights.Bold;
                }
                else
                {
                    return System.Windows.FontWeights.Normal;
                }
            }
            catch (Exception)
            {
                return System.Windows.FontWeights.Normal;
            }
        }

        public object ConvertBack(object value, Type targetTypes,
            object parameter, CultureInfo culture)
        {
            // Only one-way conversion is supported; ConvertBack always throws.
            throw new NotImplementedException();
        }
    }
}
