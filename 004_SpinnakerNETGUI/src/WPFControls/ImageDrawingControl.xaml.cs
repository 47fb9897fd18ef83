/*
 * Hosts a live camera image view: it wraps a DXImageDrawingWindow, forwards toolbar actions to it
 * through IDrawingControl, and fills a ViewerParser-built status bar with stream and cursor
 * figures that the window raises as events. The constructor builds the window and applies the
 * shared PersistentSettings. Connect binds a camera, decides from transport-layer nodes whether
 * Start may be offered, and runs the parser, whose completion callback finishes any deferred
 * settings and installs the status bar. Disconnect tears this down and drops the drawing window.
 * Settings flow both ways: ApplySettings pushes them into the window, and SaveSettings reads them
 * back and persists them when the window's settings change or the status-bar menu closes.
 */
using SpinnakerNET;
using SpinnakerNET.GenApi;
using SpinnakerNET.GUI.WPFControls;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using System.ComponentModel;
using System.Linq;
using log4net;
using System.Drawing;
using System.Threading;
using SpinnakerNET.GUI.Properties;
using SpinnakerNET.GUI;
using Visibility = System.Windows.Visibility;

namespace SpinnakerNET.GUI.WPFControls
{
    /// <summary>
    /// Interaction logic for ImageDrawingControl.xaml
    /// Execute the function start to begin displaying images and execute the function stop to end displaying images.
    /// </summary>
    public partial class ImageDrawingControl : BaseClass, INotifyPropertyChanged, ISettings
    {
        /// <summary>
        /// The concrete drawing window, created in the constructor and set to null in Disconnect.
        /// _drawingControl points to the same object through its interface, so the two become null
        /// together.
        /// </summary>
        private DXImageDrawingWindow _DXDrawingWindow;
        /// <summary>
        /// Interface view of _DXDrawingWindow, used for most calls. Handlers that call it are gated
        /// on _camera, and Disconnect clears both in the same step.
        /// </summary>
        private IDrawingControl _drawingControl;
        /// <summary>
        /// The connected camera: assigned in Connect, cleared in Disconnect, tested by most button
        /// handlers before they act, and returned by GetConnectedDevice.
        /// </summary>
        private IManagedCamera _camera;
        /// <summary>
        /// Builds the status bar from the embedded layout XML and is created in Connect. While it
        /// is null or busy, the status-bar part of ApplySettings is postponed and the stream and
        /// cursor updates do nothing.
        /// </summary>
        private ViewerParser _viewerParser;
        /// <summary>
        /// The shared PersistentSettings.Instance. It also holds the settings from a deferred
        /// ApplySettings call until the parser callback replays them.
        /// </summary>
        private PersistentSettings _settings;
        /// <summary>
        /// Red overlay label at the top left of the drawing area. It shows the window's error text
        /// and is collapsed when that text is empty.
        /// </summary>
        public System.Windows.Controls.Label _ErrorTextLabel;
        /// <summary>
        /// Obtained from the drawing window itself and layered above the image in m_drawingWindow.
        /// </summary>
        private InferenceTextControl _inferenceTextLabel;

        /// <summary>
        /// Set whether of not the camera supports multiple image streams.
        /// For internal use only.
        /// </summary>
        private bool _isMultiStreamCamera = false;
        /// <summary>
        /// Backing field for IsStereoCamera. Only the property setter raises the change
        /// notification, so assign through the property.
        /// </summary>
        private bool _isStereoCamera = false;
        /// <summary>
        /// Bindable flag that is false whenever no drawing window exists.
        /// DXDrawingWindow_PropertyChanged relays the window's change notifications for it.
        /// </summary>
        public bool ColorCorrectionAvailable
        {
            get
            {
                return _DXDrawingWindow != null && _DXDrawingWindow.ColorCorrectionAvailable; 
            }
        }

        /// <summary>
        /// Pushes stored display settings into the drawing window and, once the status bar exists,
        /// marks the saved status-bar items visible. The constructor calls it before Connect, when
        /// _viewerParser is null: the window part runs at once and the call is flagged for a
        /// replay. parser_UICreationCompletedEventCallback later calls it again to finish the
        /// status bar. If the parser is idle and Disconnect has discarded the window, nothing
        /// happens.
        /// </summary>
        public void ApplySettings(PersistentSettings settings)
        {
            // Defer applying this settings until after the viewer parser has initialized
            if ( _viewerParser != null && _viewerParser.IsBusy == true )
            {
                // A busy parser means its status-bar models are incomplete, so the settings are
                // kept in _settings and the completion callback replays this method.
                _delayApplyingSettings = true;
                _settings = settings;
            }
            else if( _DXDrawingWindow != null )
            {
                // Held true for the whole block so that SaveSettings returns early instead of
                // persisting a half-applied state. The window can trigger SaveSettings through
                // OnSettingsChanged while these properties change.
                _applyingSettings = true;

                // IsInitializingContextMenu is held true while the window's properties are set
                // from storage and cleared right after; keep every assignment between these two
                // lines.
                _DXDrawingWindow.IsInitializingContextMenu = true;
                _DXDrawingWindow.HoldImageEnable = settings.ImageDrawingWindowPersistentSettings.HoldLastImage;
                _DXDrawingWindow.CurrentColorProcessingMethod = settings.ImageDrawingWindowPersistentSettings.ColorProcessingAlgorithm;
                _DXDrawingWindow.StretchToFitEnable = settings.ImageDrawingWindowPersistentSettings.StretchToFit;
                _DXDrawingWindow.DrawImageEnable = settings.ImageDrawingWindowPersistentSettings.EnableDrawImage;
                _DXDrawingWindow.EnableCrosshairDraw = settings.ImageDrawingWindowPersistentSettings.EnableCrosshairDraw;
                // The stored string is what SolidColorBrush.ToString produced in FetchSettings,
                // for example "#FFFF0000", and BrushConverter turns it back into a brush. A string
                // the converter cannot parse throws out of this method.
                _DXDrawingWindow.CrosshairColorBrush =
                    (System.Windows.Media.SolidColorBrush)new System.Windows.Media.BrushConverter().ConvertFromString(settings.ImageDrawingWindowPersistentSettings.CrosshairColorStr);
                _DXDrawingWindow.CurrentRotationAngle = settings.ImageDrawingWindowPersistentSettings.RotationAngle;
                _DXDrawingWindow.CurrentDisparityProcessingMethod = settings.ImageDrawingWindowPersistentSettings.DisparityProcessingMethod;
                _DXDrawingWindow.IsInitializingContextMenu = false;

                // Without the parser the status bar cannot be updated. The call is therefore
                // marked for a replay, and _applyingSettings is released so later saves are not
                // blocked.
                if ( _viewerParser == null ) // no access to the status bar components
                {
                    _delayApplyingSettings = true;
                    _settings = settings;
                    _applyingSettings = false;
                }
                else // set status bar visibility
                {
                    // This only turns items on: a child whose Name is in SelectedItems becomes
                    // visible, and all others keep their current visibility. For example, a list
                    // naming two items shows those two and hides nothing.
                    foreach (ViewerParser.StatusbarHierarchicalModel viewerModel in _viewerParser.Models)
                    {
                        foreach (DynamicStatusBarViewModel viewerChild in viewerModel.Children)
                        {
                            if (settings.ImageDrawingWindowPersistentSettings.SelectedItems.Contains(viewerChild.Name))
                            {
                                viewerChild.IsVisible = true;
                            }
                        }
                    }
                    _applyingSettings = false;
                }
            }
        }

        /// <summary>
        /// Copies the drawing window's current display state into the given settings object, which
        /// the caller then saves. It requires _DXDrawingWindow to be non-null; SaveSettings checks
        /// this before calling.
        /// </summary>
        public void FetchSettings(PersistentSettings settings)
        {
            // retrieve the settings in the drawing window
            settings.ImageDrawingWindowPersistentSettings.HoldLastImage = _DXDrawingWindow.HoldImageEnable;
            settings.ImageDrawingWindowPersistentSettings.ColorProcessingAlgorithm = _DXDrawingWindow.CurrentColorProcessingMethod;
            settings.ImageDrawingWindowPersistentSettings.StretchToFit = _DXDrawingWindow.StretchToFitEnable;
            settings.ImageDrawingWindowPersistentSettings.EnableDrawImage = _DXDrawingWindow.DrawImageEnable;
            settings.ImageDrawingWindowPersistentSettings.EnableCrosshairDraw = _DXDrawingWindow.EnableCrosshairDraw;
            // The brush is stored in its string form so ApplySettings can rebuild it with
            // BrushConverter.
            settings.ImageDrawingWindowPersistentSettings.CrosshairColorStr = _DXDrawingWindow.CrosshairColorBrush.ToString();
            settings.ImageDrawingWindowPersistentSettings.RotationAngle = _DXDrawingWindow.CurrentRotationAngle;
            settings.ImageDrawingWindowPersistentSettings.ShowInferenceLabel = _DXDrawingWindow.ShowInferenceLabel;
            settings.ImageDrawingWindowPersistentSettings.SelectedImageName = _DXDrawingWindow.SelectedImageName;
            settings.ImageDrawingWindowPersistentSettings.ImageDisplayDarkMode = _DXDrawingWindow.ToggleDisplayBackground;
            settings.ImageDrawingWindowPersistentSettings.DisparityProcessingMethod = _DXDrawingWindow.CurrentDisparityProcessingMethod;
            // The status-bar selection is rebuilt from scratch: the list is cleared and every
            // visible child name is added once, with the Contains test dropping duplicates when
            // two models share a name. Without a parser, the stored list is kept as it was.
            if ( _viewerParser != null ) // have access to the status bar components
            {
                settings.ImageDrawingWindowPersistentSettings.SelectedItems.Clear();
                foreach (ViewerParser.StatusbarHierarchicalModel viewerModel in _viewerParser.Models)
                {
                    foreach (DynamicStatusBarViewModel viewerChild in viewerModel.Children)
                    {
                        if (viewerChild.IsVisible && !settings.ImageDrawingWindowPersistentSettings.SelectedItems.Contains(viewerChild.Name))
                        {
                            settings.ImageDrawingWindowPersistentSettings.SelectedItems.Add(viewerChild.Name);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Persists the window state: it loads the shared settings, overlays this control's values
        /// through FetchSettings, and saves. It is skipped during construction, while ApplySettings
        /// runs, and after Disconnect has dropped the window, so none of those moments writes to
        /// the store.
        /// </summary>
        public void SaveSettings()
        {
            if (_initializing || _applyingSettings || _DXDrawingWindow == null)
            {
                return;
            }

            // The order is load, fetch, save; FetchSettings replaces only the image-window part of
            // the loaded object before it is written back.
            _settings.LoadPersistentSettings();
            FetchSettings(_settings);
            _settings.SavePersistentSettings();
        }

        /// <summary>
        /// Subscribed in the constructor to the window's OnSettingsChanged, so a setting changed
        /// from the window's own menus is saved at once, subject to the guards in SaveSettings.
        /// </summary>
        private void DXDrawingWindow_OnSettingsChanged()
        {
            SaveSettings();
        }

        /// <summary>
        /// Forwards to the drawing control and is ignored once Disconnect has cleared it.
        /// </summary>
        public void SetZoomPercentage(double zoomPercentage)
        {
            if (_drawingControl != null)
            {
                _drawingControl.SetZoomPercentage(zoomPercentage);
            }
        }

        /// <summary>
        /// Set true by Start and doStart, set to BeginAcquisition by Connect, and set false by Stop
        /// and doStop; IsStreaming reports it.
        /// </summary>
        private bool _isGrabbingImages = false;
        /// <summary>
        /// Set only at the end of a successful Connect and cleared in Disconnect. Start, Stop and
        /// Snap do nothing while it is false, and a second Connect while it is true throws.
        /// </summary>
        private bool _isConnected = false;
        /// <summary>
        /// Set when the viewer parser throws during Connect; the completion callback then leaves
        /// the status bar untouched.
        /// </summary>
        private bool _useDefaultStatusBar = false;
        /// <summary>
        /// Makes the disposal bookkeeping run once; the base Dispose is still called each time.
        /// </summary>
        private bool _disposed = false;
        private bool _applyingSettings = false;
        /// <summary>
        /// Marks that ApplySettings ran before the status bar could take the settings.
        /// parser_UICreationCompletedEventCallback replays the call and clears this flag.
        /// </summary>
        private bool _delayApplyingSettings = false;
        /// <summary>
        /// Serializes Disconnect so that two callers cannot both pass the _isConnected test and
        /// tear down twice.
        /// </summary>
        private readonly Object _instanceLock = new Object();

        /// <summary>
        /// The image drawing control constructor
        /// </summary>
        /// <exception cref="SpinnakerException">Error occured in Spinnaker.  See description for details</exception>
        public ImageDrawingControl(bool streamOnlyMode = false)
        {
            // Keeps SaveSettings, doStart and the button handlers inert while the constructor
            // runs, including during the ApplySettings call near its end.
            _initializing = true;
            this.InitializeComponent();

            // Binding to the control itself lets the XAML reach properties such as IsStereoCamera
            // and ColorCorrectionAvailable.
            this.DataContext = this;

            // Stream-only mode hides the expander and the status bar; the rest of the setup is the
            // same.
            if (streamOnlyMode)
            {
                this.myExpander.Visibility = Visibility.Collapsed;
                this.m_statusbar.Visibility = Visibility.Collapsed;
            }

            // Instances of PersistentSettings are singletons, so there is only one instance of PersistentSettings in memory at any time.
            // This was programmed like this (rather than constructing a new instance of PersistentSettings) to make it easier for two ImageDrawingControls
            // to share the same instance of PersistentSettings.
            if (_settings == null)
            {
                _settings = PersistentSettings.Instance;
            }

            // make sure the draw window is registered for any cleanup here
            this.Dispatcher.ShutdownStarted += Dispatcher_ShutdownStarted;

            // set initial settings of the image drawing window

            if( _DXDrawingWindow == null )
            {
                // The window is given this control as its owner.
                _DXDrawingWindow = new DXImageDrawingWindow( this );

                // Trigger full settings update when a new setting is changed in DXDrawingWindow
                _DXDrawingWindow.OnSettingsChanged += DXDrawingWindow_OnSettingsChanged;
                // Property changes on the window are watched so that ColorCorrectionAvailable can
                // be raised again on this control.
                _DXDrawingWindow.PropertyChanged += DXDrawingWindow_PropertyChanged;
            }

            if ( _ErrorTextLabel == null )
            {
                // The label is created in code so it can share the drawing panel with the image
                // and sit above it.
                _ErrorTextLabel = new System.Windows.Controls.Label
                {
                    Foreground = System.Windows.Media.Brushes.Red,
                    FontSize = 20.0,
                    VerticalAlignment = System.Windows.VerticalAlignment.Top,
                    HorizontalAlignment = System.Windows.HorizontalAlignment.Left
                };
            }

            if ( _inferenceTextLabel == null )
            {
                _inferenceTextLabel = _DXDrawingWindow.GetInferenceLabel();
            }
            // Order sets stacking: in a WPF Panel later children draw above earlier ones, so the
            // error and inference labels appear on top of the image.
            m_drawingWindow.Children.Add(_DXDrawingWindow);
            m_drawingWindow.Children.Add(_ErrorTextLabel);
            m_drawingWindow.Children.Add(_inferenceTextLabel);
            // From here on the window is mostly addressed through IDrawingControl.
            _drawingControl = _DXDrawingWindow;

            // attach event callbacks for various events coming out of m_dxImageDrawingWindow
            _DXDrawingWindow.OnUpdateCursorInformation += OnUpdateCursorInformation;
            // Stream updates and error text feed OnUpdateStreamInformation and OnUpdateErrorText.
            // Cursor moves, hooked just above, feed OnUpdateCursorInformation.
            _DXDrawingWindow.OnUpdateStreamInformation += OnUpdateStreamInformation;
            _DXDrawingWindow.OnUpdateErrorText += OnUpdateErrorText;

            // Every toolbar button starts disabled and the error label hidden until Connect
            // enables them. DisableControls needs _drawingControl, which is set just above.
            DisableControls();

            // Applies the stored window settings now. The status-bar part is deferred because no
            // parser exists yet.
            ApplySettings(_settings);

            _initializing = false;
        }

        /// <summary>
        /// Records disposal once and then always passes on to the base implementation.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                }

                _disposed = true;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Refreshes every status-bar item from one stream update. Node-backed items in the gentl,
        /// genicam and stream namespaces are re-read from their node, but only when visible, and
        /// then skip the value mapping. viewerctrl items, and any namespace not listed, take a
        /// field from the update chosen by ItemType. Nothing happens before Connect has created the
        /// parser.
        /// </summary>
        private void OnUpdateStreamInformation(ImageStreamInformation information)
        {
            if (_viewerParser != null)
            {
                foreach (ViewerParser.StatusbarHierarchicalModel viewerModel in _viewerParser.Models)
                {
                    foreach (DynamicStatusBarViewModel viewerChild in viewerModel.Children)
                    {
                        switch (viewerChild.UINamespace)
                        {
                            case UINameSpace.gentl:
                            case UINameSpace.genicam:
                            case UINameSpace.stream:
                                if (viewerChild.IsVisible && viewerChild.GeniCamLabelControl != null)
                                {
                                    viewerChild.GeniCamLabelControl.InvalidateNode();
                                }
                                // continue skips the ItemType mapping below, because node-backed
                                // items take their value from the node rather than from the
                                // update.
                                continue;
                            case UINameSpace.viewerctrl:
                                // This break only leaves the inner switch, so viewerctrl items go
                                // on to the ItemType mapping.
                                break;
                        }

                        // Item types not listed here keep their last value.
                        switch (viewerChild.ItemType)
                        {
                            case DynamicStatusBarItemTypes.bpp:
                                viewerChild.Value = information.BPP;
                                break;
                            case DynamicStatusBarItemTypes.cursorposition:
                                viewerChild.Value = information.CursorPosition;
                                break;
                            case DynamicStatusBarItemTypes.depthvalue:
                                viewerChild.Value = information.DepthValue;
                                break;
                            case DynamicStatusBarItemTypes.displayfps:
                                // The displayed rate comes from ConvertedDisplayedFPS. The
                                // processed, received and leader rates each map to their own
                                // field.
                                viewerChild.Value = information.ConvertedDisplayedFPS;
                                break;
                            case DynamicStatusBarItemTypes.displaysize:
                                viewerChild.Value = information.DisplaySize;
                                break;
                            case DynamicStatusBarItemTypes.height:
                                viewerChild.Value = information.Height;
                                break;
                            case DynamicStatusBarItemTypes.millisecond:
                                viewerChild.Value = information.Milliseconds;
                                break;
                            case DynamicStatusBarItemTypes.pixelformat:
                                viewerChild.Value = information.PixelFormat;
                                break;
                            case DynamicStatusBarItemTypes.pixelvalue:
                                viewerChild.Value = information.PixelValue;
                                break;
                            case DynamicStatusBarItemTypes.processedfps:
                                viewerChild.Value = information.ProcessedFPS;
                                break;
                            case DynamicStatusBarItemTypes.receivedfps:
                                viewerChild.Value = information.ReceivedFPS;
                                break;
                            case DynamicStatusBarItemTypes.cameraleaderfps:
                                viewerChild.Value = information.CameraLeaderFPS;
                                break;
                            case DynamicStatusBarItemTypes.seconds:
                                viewerChild.Value = information.Seconds;
                                break;
                            case DynamicStatusBarItemTypes.width:
                                viewerChild.Value = information.Width;
                                break;
                            case DynamicStatusBarItemTypes.zoomlevel:
                                viewerChild.Value = information.ZoomLevel;
                                break;
                            case DynamicStatusBarItemTypes.frameid:
                                viewerChild.Value = information.FrameID;
                                break;
                            case DynamicStatusBarItemTypes.timestamp:
                                viewerChild.Value = information.Timestamp;
                                break;
                            case DynamicStatusBarItemTypes.compressionratio:
                                viewerChild.Value = information.CompressionRatio;
                                break;
                            case DynamicStatusBarItemTypes.streamindex:
                                viewerChild.Value = information.StreamIndex;
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Lighter update for mouse movement. Only position, depth, zoom level and pixel value are
        /// refreshed, for all items regardless of namespace or visibility.
        /// </summary>
        private void OnUpdateCursorInformation(ImageStreamInformation information)
        {
            if (_viewerParser != null)
            {
                foreach (ViewerParser.StatusbarHierarchicalModel viewerModel in _viewerParser.Models)
                {
                    foreach (DynamicStatusBarViewModel viewerChild in viewerModel.Children)
                    {
                        switch (viewerChild.ItemType)
                        {
                            case DynamicStatusBarItemTypes.cursorposition:
                                viewerChild.Value = information.CursorPosition;
                                break;
                            case DynamicStatusBarItemTypes.depthvalue:
                                viewerChild.Value = information.DepthValue;
                                break;
                            case DynamicStatusBarItemTypes.zoomlevel:
                                viewerChild.Value = information.ZoomLevel;
                                break;
                            case DynamicStatusBarItemTypes.pixelvalue:
                                viewerChild.Value = information.PixelValue;
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs the label update synchronously on the UI thread, so it can be raised from any
        /// thread and the caller waits until the label has changed. Empty text collapses the label
        /// but leaves its old content in place; any other text replaces the content and shows the
        /// label.
        /// </summary>
        private void OnUpdateErrorText(string errorText)
        {
            this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal,
            (ThreadStart)(() =>
            {
                // On the UI thread itself, Dispatcher.Invoke runs this delegate inline, which is
                // how DisableControls and doStop call it.
                if (errorText == string.Empty)
                {
                    _ErrorTextLabel.Visibility = Visibility.Collapsed;
                }
                else
                {
                    _ErrorTextLabel.Content = errorText;
                    _ErrorTextLabel.Visibility = Visibility.Visible;
                }
            }));
        }

        /// <summary>
        /// Resets the toolbar to its disconnected state and hides the error text. A checked loupe
        /// is toggled off first through _drawingControl, which must still be set, so Disconnect
        /// calls this before clearing that field.
        /// </summary>
        private void DisableControls()
        {
            if (btn_loupe_tool.IsChecked.Equals(true))
            {
                _drawingControl.ToggleLoupeTool();  // need to close window before it's disposed
                btn_loupe_tool.IsChecked = false;
            }

            // Snap and Start are disabled here too; Connect decides later whether the stream type
            // allows them.
            btn_Start.IsEnabled = false;
            btn_Snap.IsEnabled = false;
            btn_Stop.IsEnabled = false;
            btn_zoomin.IsEnabled = false;
            btn_zoomout.IsEnabled = false;
            btn_loupe_tool.IsEnabled = false;
            btn_Save.IsEnabled = false;
            btn_OptimizeFrameRate.IsEnabled = false;
            btn_Shading.IsEnabled = false;
            btn_Recorder.IsEnabled = false;
            btn_2D_view.IsEnabled = false;
            btn_3D_view.IsEnabled = false;

            // Uses the same path the window uses to clear its error text.
            OnUpdateErrorText(String.Empty);
        }

        /// <summary>
        /// On application shutdown the drawing control receives CleanUp. After Disconnect it is
        /// null and this does nothing.
        /// </summary>
        private void Dispatcher_ShutdownStarted(object sender, EventArgs e)
        {
            if (_drawingControl != null)
            {
                _drawingControl.CleanUp();
            }
        }

        /// <summary>
        /// Only ColorCorrectionAvailable is relayed; other window property changes are ignored.
        /// </summary>
        private void DXDrawingWindow_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ColorCorrectionAvailable")
            {
                NotifyPropertyChanged("ColorCorrectionAvailable");
            }
        }

        #region IDrawingControl Interface
        /// <summary>
        /// Setting camera. For internal use.
        /// </summary>
        /// <param name="camera">ManagedCamera object</param>
        /// <param name="map">NodeMap of the camera.  If not provided the connect function will attempt to retrieve it from the camera object.  Note: The node map must stay alive until after this openControl has been closed.</param>
        /// <param name="BeginAcquisition">If true, start to grab images immediately after a camera has been connected.</param>
        /// <returns>Return a boolean to indicated if the camera has been setting successfully.</returns>
        /// <exception cref="SpinnakerException">Error occured in Spinnaker.  See description for details</exception>
        public bool Connect(IManagedCamera camera, SpinnakerNET.GenApi.INodeMap map = null, bool BeginAcquisition = true, IManagedInterface parentInterface = null)
        {
            // Transport facts are gathered first and combined below into the Start decision.
            // Stream mode and type come from the camera's stream node map; filter-driver status
            // comes from the parent interface when one is given.
            bool isSGMode = false;
            bool isLWFMode = false;
            bool hasGigEStream = false;
            bool hasUSBStream = false;
            bool isCxpStream = false;
            bool isTLGVFilterDriverEnabled = false;
            bool isVALVOBEXFilterDriverConnected = false;
            // Without a parent interface both driver flags stay false, so a GigE stream can then
            // be unlocked only by the ZenritroGigeVision stream mode.
            if (parentInterface != null)
            {
                SpinnakerNET.GenApi.Enumeration valvobexStatusNode = parentInterface.GetTLNodeMap().GetNode<SpinnakerNET.GenApi.Enumeration>("VALVOBEXFilterDriverStatus");
                if (valvobexStatusNode != null && valvobexStatusNode.IsReadable)
                {
                    //Get 'Enabled' entry
                    IEnumEntry statusEntry = valvobexStatusNode.GetEntryByName("Enabled");
                    if (statusEntry != null && statusEntry.IsReadable)
                    {
                        // The driver counts as connected when the node's current integer value
                        // equals the value of its "Enabled" entry. An absent or unreadable node or
                        // entry leaves the flag false.
                        isVALVOBEXFilterDriverConnected = (valvobexStatusNode.Value.Int == statusEntry.Value);
                    }
                }

                SpinnakerNET.GenApi.Enumeration tlgvStatusNode = parentInterface.GetTLNodeMap().GetNode<SpinnakerNET.GenApi.Enumeration>("ZenritroGigeVisionFilterDriverStatus");
                if (tlgvStatusNode != null && tlgvStatusNode.IsReadable)
                {
                    //Get 'Enabled' entry
                    IEnumEntry statusEntry = tlgvStatusNode.GetEntryByName("Enabled");
                    if (statusEntry != null && statusEntry.IsReadable)
                    {
                        // Same comparison for the second driver status node.
                        isTLGVFilterDriverEnabled = (tlgvStatusNode.Value.Int == statusEntry.Value);
                    }
                }
            }

            SpinnakerNET.GenApi.INodeMap _streamNodeMap = camera.GetTLStreamNodeMap();

            SpinnakerNET.GenApi.Enumeration streamMode = _streamNodeMap.GetNode<SpinnakerNET.GenApi.Enumeration>("StreamMode");
            // The mode is compared through the node's string form. An absent or unreadable node
            // leaves both mode flags false.
            if (streamMode != null && streamMode.IsReadable)
            {
                //Simple GigE mode
                if (streamMode.ToString().Equals("LWF"))
                {
                    isLWFMode = true;
                }
                //TGevFilter mode
                if (streamMode.ToString().Equals("ZenritroGigeVision"))
                {
                    isSGMode = true;
                }
            }

            SpinnakerNET.GenApi.Enumeration streamType = _streamNodeMap.GetNode<SpinnakerNET.GenApi.Enumeration>("StreamType");
            // A recognised type sets one transport flag. An unknown type leaves all three false,
            // which keeps Start disabled.
            if (streamType != null && streamType.IsReadable)
            {
                if (streamType.ToString().Equals("USB3Vision"))
                {
                    //USB3 Vision Stream
                    hasUSBStream = true;
                }
                if (streamType.ToString().Equals("GigEVision"))
                {
                    //GigE Vision Stream
                    hasGigEStream = true;
                }
                // CXP accepts either spelling of the type name.
                if (streamType.ToString().Equals("CXP") || streamType.ToString().Equals("CoaXPress"))
                {
                    //CXP stream
                    isCxpStream = true;
                }
            }

            // A second Connect without Disconnect is rejected with an exception rather than a
            // false return.
            if (_isConnected)
            {
                // This shouldn't happen
                throw new System.InvalidOperationException("Already connected.");
            }
            else if (_drawingControl != null)
            {
                _camera = camera as SpinnakerNET.IManagedCamera;

                // The node map is taken once: an existing _nodeMap wins over the map argument, and
                // the camera's own map is used only when no map was passed.
                if (_nodeMap == null)
                {
                    if(map != null)
                    {
                        _nodeMap = map;
                    }
                    else
                    {
                        _nodeMap = _camera.GetNodeMap();
                    }
                }

                // Populate the Acquisition Mode dropdown
                try
                {
                    // A camera without a usable AcquisitionMode node makes this throw. The combo
                    // box and its separator are then hidden and Connect carries on.
                    cboAcqModeSelector.Connect(_nodeMap, "AcquisitionMode");
                    cboAcqModeSelector.lockIcon.Visibility = Visibility.Collapsed;
                    cboAcqModeSelector.VerticalAlignment = VerticalAlignment.Center;
                    cboAcqModeSelector.label.HorizontalAlignment = HorizontalAlignment.Center;
                }
                catch (Exception e)
                {
                    log.Debug("Problem connecting Acquisition Mode ComboBox control.", e);
                    cboAcqModeSelector.Visibility = Visibility.Collapsed;
                    cboSeparator.Visibility = Visibility.Collapsed;
                }

                // The serial number is fetched once; OnDeviceRemoval later compares it to
                // recognise this camera.
                if (string.IsNullOrWhiteSpace(_serialNumber))
                {
                    _serialNumber = RetrieveSerialNumber(_nodeMap);
                }

                // Stereo cameras save a list of images, so the Save tooltip is worded for that.
                if (ManagedImageUtilityStereo.IsStereoCamera(this._camera))
                {
                   btn_Save.ToolTip = "Save current image list to disk";
                }
                else
                {
                    btn_Save.ToolTip = "Save current image to disk";
                }

                // If the drawing control rejects the camera, the whole control is disabled and
                // Connect returns false before the parser starts, leaving _isConnected false.
                if (!_drawingControl.SetCamera(_camera, BeginAcquisition))
                {
                    System.Windows.Forms.MessageBox.Show("Error setting new camera object!", "ImageDrawingControl Error");
                    this.IsEnabled = false;
                    return false;
                }

                try
                {
                    if (camera == null)
                    {
                        return false;
                    }

                    // The status-bar layout comes from an XML resource embedded in the assembly.
                    XElement viewerUiElement = XElement.Parse(Properties.Resources.StatusBarXml);

                    log.Debug(FormattedSerialNumber + "Viewer Parser Starting");
                    _viewerParser = new ViewerParser(camera, _nodeMap, null, null, viewerUiElement);
                    // The completion callback is attached before ParserUI is called, so a
                    // completion raised during that call is still received.
                    _viewerParser.UICreationCompletedEventCallback += parser_UICreationCompletedEventCallback;
                    _viewerParser.ParserUI();
                }
                catch (Exception ex)
                {
                    log.Error(FormattedSerialNumber + "ImageDrawingControl ViewerParser Exception.", ex);
                    // A parser failure marks the default status bar and rethrows, so Connect fails
                    // without setting _isConnected.
                    _useDefaultStatusBar = true;
                    throw;
                }

                // Button states are first set from BeginAcquisition; the lines below then narrow
                // Start, Snap, Recorder and the view buttons.
                InitializeControls(BeginAcquisition);
                _isGrabbingImages = BeginAcquisition;
                _isConnected = true;

                // For the Start rule that follows: a GigE stream in LWF mode whose parent
                // interface reports the VALVOBEX driver as enabled gives isUnlocked true, so Start
                // is enabled when BeginAcquisition is false. The same stream without a parent
                // interface gives false, and Start stays disabled with the driver tooltip. USB3
                // and CXP streams enable Start regardless of the driver flags.
                RegisterInterfaceEvents();

                // Streaming is allowed over GigE only when the LWF stream mode runs with the
                // VALVOBEX driver enabled, or when the ZenritroGigeVision mode is in use. USB3 and
                // CXP streams need neither condition.
                bool isUnlocked = (isVALVOBEXFilterDriverConnected && isLWFMode) || isSGMode;
                // This narrows the Start state that InitializeControls set just above by the
                // transport check.
                btn_Start.IsEnabled = !BeginAcquisition && ( ( hasUSBStream || ( hasGigEStream && isUnlocked ) ) || isCxpStream );

                // Snap is shown only when the AcquisitionMode node offers a readable SingleFrame
                // entry. This check reads the camera's own node map, not _nodeMap.
                bool isSingleFrameAvailable = false;
                SpinnakerNET.GenApi.INodeMap nodeMap = camera.GetNodeMap();
                SpinnakerNET.GenApi.Enumeration acquisitionModeNode = nodeMap.GetNode<SpinnakerNET.GenApi.Enumeration>("AcquisitionMode");
                if (acquisitionModeNode != null && acquisitionModeNode.IsReadable)
                {
                    SpinnakerNET.GenApi.IEnumEntry singleFrameOption = acquisitionModeNode.GetEntryByName("SingleFrame");
                    if (singleFrameOption != null && singleFrameOption.IsReadable)
                    {
                        isSingleFrameAvailable = true;
                    }
                }

                if (isSingleFrameAvailable)
                {
                    btn_Snap.Visibility = Visibility.Visible;
                }
                else
                {
                    btn_Snap.Visibility = Visibility.Collapsed;
                }

                // Snap follows Start, so it is also blocked on a locked GigE stream or once
                // acquisition has begun.
                btn_Snap.IsEnabled = btn_Start.IsEnabled;

                string startTooltip = "Start Device Acquisition";
                string snapTooltip = "Single Image Acquisition";
                // Only a locked GigE stream gets the explanatory tooltips; other disabled cases
                // keep the default text.
                if ( hasGigEStream && !isUnlocked )
                {
                    startTooltip = "GigE Filter Driver needs to be installed to stream";
                    snapTooltip = "GigE Filter Driver needs to be installed to stream";
                }
                btn_Start.ToolTip = startTooltip;
                btn_Snap.ToolTip = snapTooltip;

                // For example, a camera reporting two data streams counts as multi-stream and has
                // the recorder disabled below.
                IsMultiStreamCamera = _camera.GetNumDataStreams() > 1;
                IsStereoCamera = ManagedImageUtilityStereo.IsStereoCamera(_camera);

                // Stereo cameras get the 3D button enabled and the 2D button disabled regardless
                // of BeginAcquisition. Other cameras keep the states InitializeControls set.
                if( IsStereoCamera )
                {
                    btn_2D_view.IsEnabled = false;
                    btn_3D_view.IsEnabled = true;
                }

                // Disable recording button for multi-stream cameras
                btn_Recorder.IsEnabled = !IsMultiStreamCamera;

                return true;
            }
            else
            {
                // Reached once Disconnect has cleared _drawingControl; this instance then reports
                // false instead of connecting.
                _isConnected = false;
                return false;
            }
        }

        /// <summary>
        /// Ticks the submenu item whose header equals subMenuItem under the top-level status-bar
        /// menu item headed contextMenuItem. Headers must match exactly, including trailing colons
        /// and spaces. The search stops after the first matching top-level item, unless an
        /// exception while scanning its children is swallowed, in which case the scan moves on.
        /// </summary>
        private void setCheckedEnableContextMenu(string contextMenuItem, string subMenuItem)
        {
            foreach (MenuItem menuItem in m_statusbar.ContextMenu.Items)
            {
                if ((string)menuItem.Header == contextMenuItem)
                {
                    try
                    {
                        foreach (MenuItem subMenuItem2 in menuItem.Items)
                        {
                            if ((string)subMenuItem2.Header != null && (string)subMenuItem2.Header == subMenuItem)
                            {
                                subMenuItem2.IsChecked = true;
                                break;
                            }
                        }
                        break;
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Runs once the parser has built the status bar. The deferred ApplySettings is replayed
        /// first, while the models exist, and then the status bar's items, context menu and closing
        /// handler are swapped in. With _useDefaultStatusBar set, only the log line runs.
        /// </summary>
        private void parser_UICreationCompletedEventCallback(WrapPanel panel)
        {
            if (!_useDefaultStatusBar)
            {
                // Apply settings after viewer parser is done initializing
                if (_delayApplyingSettings && _settings != null)
                {
                    ApplySettings(_settings);
                    // Cleared after the replay so that a later completion does not apply the
                    // settings again.
                    _delayApplyingSettings = false;
                }

                m_statusbar.Items.Clear();
                m_statusbar.ContextMenu = _viewerParser.Menu;
                m_statusbar.Items.Add(_viewerParser.Panel);
                // Closing the status-bar context menu saves the settings, which is how changes to
                // the visible items are stored.
                m_statusbar.ContextMenuClosing += ContextMenu_ContextMenuClosing;

                // force the compression ratio flag to be on since the image might be a jpeg
                if (_DXDrawingWindow != null && _DXDrawingWindow.UsingCompression == true)
                {
                    setCheckedEnableContextMenu("Image Info", "Compression Ratio: ");
                }
            }
            else // using the default status bar
            {
            }

            log.Debug(string.Format("{0}Viewer Parser Finished!", FormattedSerialNumber));
        }

        private void ContextMenu_ContextMenuClosing(object sender, ContextMenuEventArgs e)
        {
            SaveSettings();
        }

        /// <summary>
        /// Handles a removed device. If its serial number matches this control's camera, Disconnect
        /// is queued on the UI thread with BeginInvoke, so the caller does not wait. Before any
        /// Connect (_nodeMap null) it returns at once, and exceptions from the comparison or the
        /// queueing are swallowed.
        /// </summary>
        protected override void OnDeviceRemoval(IManagedCamera camera)
        {
            if (_nodeMap == null)
            {
                return;
            }

            string deviceSerialNumber = camera.GetDeviceSerialNumber();
            try
            {
                if (deviceSerialNumber == _serialNumber)
                {
                    this.Dispatcher.BeginInvoke((ThreadStart)(() =>
                    {
                        Disconnect();
                    }));
                }
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Start to display images.
        /// </summary>
        /// <exception cref="SpinnakerException">Error occured in Spinnaker.  See description for details</exception>
        public void Start()
        {
            // Runs the Start button's handler, analytics entry included; it is ignored until
            // Connect succeeds.
            if (_isConnected)
            {
                btn_Start_Click(this, null);
                _isGrabbingImages = true;
            }
        }

        /// <summary>
        /// Snap a single image.
        /// </summary>
        /// <exception cref="SpinnakerException">Error occured in Spinnaker.  See description for details</exception>
        public void Snap()
        {
            if (_isConnected)
            {
                // Snap is skipped unless its button is enabled, and Connect ties that state to the
                // Start rule for the stream type.
                if( btn_Snap.IsEnabled )
                {
                    btn_Snap_Click(this, null);
                }
            }
        }

        /// <summary>
        /// Stop to display images.
        /// </summary>
        /// <exception cref="SpinnakerException">Error occured in Spinnaker.  See description for details</exception>
        public void Stop()
        {
            if (_isConnected)
            {
                // Runs the Stop button's handler, analytics entry included; it is ignored when not
                // connected.
                btn_Stop_Click(this, null);
                _isGrabbingImages = false;
            }
        }

        /// <summary>
        /// Check is a camera is already connected, call start() after connect() if open directly.
        /// </summary>
        /// <returns>True if a camera is already connected.</returns>
        public bool IsConnected()
        {
            return _isConnected;
        }

        /// <summary>
        /// Check is it's still capturing images from device.
        /// </summary>
        /// <returns>True if still capturing.</returns>
        public bool IsStreaming()
        {
            return _isGrabbingImages;
        }

        /// <summary>
        /// Set/Get whether the current displayed camera is multi-stream capable.
        /// </summary>
        public bool IsMultiStreamCamera
        {
            get
            {
                return _isMultiStreamCamera;
            }
            set
            {
                _isMultiStreamCamera = value;
                // Raising the change lets bindings that depend on multi-stream support refresh.
                NotifyPropertyChanged("IsMultiStreamCamera");
            }
        }

        /// <summary>
        /// Set/Get whether the current displayed camera is a stereo camera.
        /// </summary>
        public bool IsStereoCamera
        {
            get
            {
                return _isStereoCamera;
            }
            set
            {
                _isStereoCamera = value;
                // Raising the change lets bindings that depend on the stereo state refresh.
                NotifyPropertyChanged("IsStereoCamera");
            }
        }

        /// <summary>
        /// Close the camera and release any resource related to this camera.
        /// </summary>
        public override void Disconnect()
        {
            lock (_instanceLock)
            {
                // A second or concurrent call finds _isConnected false here and returns.
                if (!_isConnected)
                {
                    return;
                }

                // The teardown runs synchronously on the UI thread because it touches controls,
                // and the lock stays held until it finishes.
                this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal,
                (ThreadStart)(() =>
                {
                    // Shutdown draw window
                    _drawingControl.Disconnect();

                    try
                    {
                        cboAcqModeSelector.Disconnect();
                    }
                    catch (Exception e)
                    {
                        log.Debug(e);
                    }

                    if (_viewerParser != null)
                    {
                        // The parser's own cleanup releases what it built for the status bar.
                        _viewerParser.Cleanup();
                    }

                    // DisableControls must run before _drawingControl is cleared below, because it
                    // may toggle the loupe through it.
                    DisableControls();
                    _isConnected = false;

                    // Remove any camera references
                    _camera = null;

                    // Remove drawingwindow
                    m_drawingWindow.Children.Clear();
                    // Both references are cleared together and the panel's children removed, so
                    // afterwards the control has no drawing window and a later Connect returns
                    // false.
                    _drawingControl = null;
                    _DXDrawingWindow = null;

                    // The base Disconnect runs last, still inside the UI-thread call.
                    base.Disconnect();
                }));
            }
        }

        /// <summary>
        /// This must be done before the form is visible. 
        /// </summary>
        /// <param name="GPURenderingEnabled">true to render with the GPU</param>
        public void SetRenderingMethod(bool GPURenderingEnabled)
        {
            // Has an effect only while a drawing control exists, so it is ignored after
            // Disconnect.
            if (_drawingControl != null)
            {
                _drawingControl.SetRenderingMethod(GPURenderingEnabled);
            }
        }

        #endregion //IDrawingControl Interface

        #region " Control event handlers "
        /// <summary>
        /// Initialize each control's status when openControl was intialized.
        /// </summary>
        /// <param name="BeginAcquisition">whether to attempt to start grabbing images</param>
        private void InitializeControls(bool BeginAcquisition)
        {
            // Baseline states: with BeginAcquisition true the streaming tools are enabled,
            // otherwise the start-side tools are. Save also needs the drawing control to hold an
            // image, and Shading follows the control's availability either way. Connect overrides
            // several of these right after.
            btn_Start.IsEnabled = !BeginAcquisition;
            btn_Snap.IsEnabled = !BeginAcquisition;
            btn_Stop.IsEnabled = BeginAcquisition;
            btn_zoomin.IsEnabled = BeginAcquisition;
            btn_zoomout.IsEnabled = BeginAcquisition;
            btn_loupe_tool.IsEnabled = BeginAcquisition;
            btn_Save.IsEnabled = BeginAcquisition && _drawingControl.GetImageHoldingStatus();
            btn_OptimizeFrameRate.IsEnabled = !BeginAcquisition;
            btn_Shading.IsEnabled = _drawingControl.GetShadingAvailability();
            btn_Recorder.IsEnabled = !BeginAcquisition;
            btn_2D_view.IsEnabled = !BeginAcquisition;
            btn_3D_view.IsEnabled = !BeginAcquisition;
        }

        /// <summary>
        /// Start displaying images
        /// </summary>
        public void doStart()
        {
            // Does nothing while the constructor runs.
            if( _initializing )
            {
                return;
            }

            try
            {
                // Button states change only after Start returns. If it throws, the catch sets the
                // stopped layout instead.
                _drawingControl.Start();

                _isGrabbingImages = true;
                btn_Snap.IsEnabled = false;
                btn_Start.IsEnabled = false;
                btn_Stop.IsEnabled = true;
                btn_Save.IsEnabled = true;
                btn_zoomin.IsEnabled = true;
                btn_zoomout.IsEnabled = true;
                // The loupe is offered only outside the 3D view.
                btn_loupe_tool.IsEnabled = !_DXDrawingWindow.Enable3DView;
                btn_OptimizeFrameRate.IsEnabled = false;
            }
            catch (Exception ex)
            {
                btn_Snap.IsEnabled = true;
                btn_Start.IsEnabled = true;
                btn_Stop.IsEnabled = false;
                btn_zoomin.IsEnabled = false;
                btn_zoomout.IsEnabled = false;
                btn_loupe_tool.IsEnabled = false;
                btn_Save.IsEnabled = false;
                btn_OptimizeFrameRate.IsEnabled = true;
                // Only an exception whose runtime type is exactly SpinnakerException is inspected;
                // derived types are rethrown. Of its codes, invalid buffer and out of memory are
                // shown to the user and swallowed, and all others are rethrown after the buttons
                // have been reset.
                if (ex.GetType() == typeof(SpinnakerNET.SpinnakerException))
                {
                    SpinnakerNET.SpinnakerException se = (SpinnakerNET.SpinnakerException)ex;
                    if (se.ErrorCode == Error.SPINNAKER_ERR_INVALID_BUFFER)
                    {
                        System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), "Invalid Buffer", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    }
                    else if (se.ErrorCode == Error.SPINNAKER_ERR_OUT_OF_MEMORY)
                    {
                        System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), "Out of Memory", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    }
                    else
                    {
                        throw;
                    }
                }
                else
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Execute when the start button is clicked
        /// </summary>
        /// <param name="sender">Button object</param>
        /// <param name="e">Routed event args</param>
        private void btn_Start_Click(object sender, RoutedEventArgs e)
        {
            doStart();

            // DeviceModelName is converted to its string for the analytics record; "N/A" is used
            // without a camera or when the node cannot be read.
            string deviceModelName = _camera == null || !_camera.DeviceModelName.IsReadable ? "N/A" : _camera.DeviceModelName;
            AnalyticsEventLog(analytics, AnalyticsEventCategory, "Play", "", deviceModelName);
        }


        /// <summary>
        /// Locks the toolbar while a single frame is taken (true) and restores it afterwards
        /// (false). With true, the Snap handler is detached and the button made unclickable, so the
        /// checked toggle cannot fire again. False reattaches the handler and unchecks the button.
        /// Each call removes or adds one subscription, so true and false calls need to pair up.
        /// </summary>
        public void setSnapState(bool isOn)
        {
            if (isOn)
            {
                btn_Snap.Checked -= btn_Snap_Click;
                btn_Snap.IsHitTestVisible = false;
                btn_Snap.IsEnabled = false;
                btn_Start.IsEnabled = false;
                btn_Stop.IsEnabled = true;
                btn_zoomin.IsEnabled = true;
                btn_zoomout.IsEnabled = true;
                btn_loupe_tool.IsEnabled = true;
                // Save stays off until the snap is released with setSnapState(false).
                btn_Save.IsEnabled = false;
                btn_OptimizeFrameRate.IsEnabled = false;
            }
            else
            {
                btn_Snap.Checked += btn_Snap_Click;
                btn_Snap.IsHitTestVisible = true;
                btn_Snap.IsEnabled = true;
                btn_Snap.IsChecked = false;
                btn_Start.IsEnabled = true;
                btn_Stop.IsEnabled = false;
                btn_Save.IsEnabled = true;
                btn_loupe_tool.IsEnabled = true;
                btn_OptimizeFrameRate.IsEnabled = true;
            }
        }

        /// <summary>
        /// Execute when the Snap button is clicked
        /// </summary>
        /// <param name="sender">Button object</param>
        /// <param name="e">Routed event args</param>
        private void btn_Snap_Click(object sender, RoutedEventArgs e)
        {
            // The IsEnabled test keeps a disabled button, or a call from Snap, from starting a
            // second capture.
            if (btn_Snap.IsEnabled)
            {
                // The toolbar is locked before Snap is requested, so the snapped state is in place
                // while the frame is acquired.
                setSnapState(true);
                _drawingControl.Snap();

                // The analytics event is recorded only when a snap was actually requested.
                string deviceModelName = _camera == null || !_camera.DeviceModelName.IsReadable ? "N/A" : _camera.DeviceModelName;
                AnalyticsEventLog(analytics, AnalyticsEventCategory, "Snap", "", deviceModelName);
            }
        }

        /// <summary>
        /// Stop displaying images
        /// </summary>
        public void doStop()
        {
            // Does nothing without a camera or during construction. The work is marshalled onto
            // the UI thread when needed. Both branches stop the drawing control, clear the error
            // text, set Save from whether an image is held, and toggle off an open loupe.
            if (_camera != null && !_initializing)
            {
                // Call to the streaming thread must come from the main thread otherwise conflicts can happen when saving images

                if (!this.Dispatcher.CheckAccess())
                {
                    this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal,
                    (ThreadStart)(() =>
                    {
                        // by letting this run on the drawing window thread, we don't clobber the DX settings from different threads
                        try
                        {
                            // The flag is cleared before Stop, so it already reads false if Stop
                            // throws.
                            _isGrabbingImages = false;
                            _drawingControl.Stop();
                            OnUpdateErrorText(String.Empty);

                            // Save remains available only when the drawing control reports that it
                            // is holding an image.
                            if (_drawingControl != null && _drawingControl.GetImageHoldingStatus())
                            {
                                btn_Save.IsEnabled = true;
                            }
                            else
                            {
                                btn_Save.IsEnabled = false;
                            }

                            if (btn_loupe_tool.IsChecked.Equals(true))
                            {
                                _drawingControl.ToggleLoupeTool();  // need to close window before it's disposed
                            }
                        }
                        catch (Exception ex)
                        {
                            // Failures are logged and swallowed, so doStop does not throw to its
                            // caller.
                            log.Debug(string.Format("doStop exception, camera not valid: {0}", ex));
                        }
                    }));
                }
                else // on the same thread
                {
                    try
                    {
                        _isGrabbingImages = false;
                        // This branch also tolerates a cleared drawing control when stopping.
                        if (_drawingControl != null)
                        {
                            _drawingControl.Stop();
                        }
                        OnUpdateErrorText(String.Empty);

                        if (_drawingControl != null && _drawingControl.GetImageHoldingStatus())
                        {
                            btn_Save.IsEnabled = true;
                        }
                        else
                        {
                            btn_Save.IsEnabled = false;
                        }

                        if (btn_loupe_tool.IsChecked.Equals(true))
                        {
                            _drawingControl.ToggleLoupeTool();  // need to close window before it's disposed
                        }
                    }
                    catch (Exception ex)
                    {
                        log.Debug(string.Format("doStop with dispatch exception: {0}", ex));
                    }
                }
            }
        }

        /// <summary>
        /// Execute when the stop button is clicked
        /// </summary>
        /// <param name="sender">Button object</param>
        /// <param name="e">Routed event args</param>
        private void btn_Stop_Click(object sender, RoutedEventArgs e)
        {
            doStop();

            string deviceModelName = _camera == null || !_camera.DeviceModelName.IsReadable ? "N/A" : _camera.DeviceModelName;
            // Stop's analytics event is logged even when doStop returned without doing anything.
            AnalyticsEventLog(analytics, AnalyticsEventCategory, "Stop", "", deviceModelName);
        }

        /// <summary>
        /// Execute when the Histogram button is clicked. 
        /// </summary>
        /// <param name="sender">Button object</param>
        /// <param name="e">Routed event args</param>
        private void btn_Histogram_Click(object sender, RoutedEventArgs e)
        {
            // The histogram toggles whenever a camera is set, whether or not it is streaming.
            if (_camera != null && !_initializing)
            {
                _drawingControl.ToggleHistogramWindow();

                // Here the model name is read through .Value and falls back to an empty string
                // rather than "N/A".
                AnalyticsEventLog(analytics, AnalyticsEventCategory, "Histogram Toggle", "", _camera.DeviceModelName.IsReadable ? _camera.DeviceModelName.Value : "");
            }
        }

        /// <summary>
        /// Execute when the Set Max Frame Rate button is clicked. 
        /// This triggers a set of other controls to try to achieve
        /// the maximum possible frame rate on the device given its
        /// speed and transmission link. This feature is a work in progress.
        /// </summary>
        /// <param name="sender">Button object</param>
        /// <param name="e">Routed event args</param>
        private void btn_OptimizeFrameRate_Click(object sender, RoutedEventArgs e)
        {
            // Rewrites camera settings for the highest frame rate once the user agrees. In order:
            // lowest ADC depth, largest packet size, BayerRG8 or Mono8, automatic gain, white
            // balance and exposure off, timed exposure, then an exposure time tuned until the
            // resulting frame rate meets the camera's reachable maximum. Most steps are guarded,
            // so a failure is logged and the next step runs.
            MessageBoxResult confirmResult = MessageBox.Show("This will overwrite these settings of the camera:" + Environment.NewLine +
                "ADC Bit Depth," + Environment.NewLine +
                "Acquisition FrameRate Enable," + Environment.NewLine +
                "Exposure Auto," + Environment.NewLine +
                "Exposure Mode," + Environment.NewLine +
                "Exposure Time," + Environment.NewLine +
                "Pixel Format," + Environment.NewLine +
                "SCPS Packet Size (if GigE)." + Environment.NewLine +
                "Gain Auto," + Environment.NewLine +
                "Balance White Auto," + Environment.NewLine +
                "" + Environment.NewLine +
                "Continue?",
                "Optimizing Frame Rate", MessageBoxButton.YesNo, MessageBoxImage.Information);
            if (confirmResult == MessageBoxResult.Yes)
            {

                // These checks come after the confirmation, so the user is asked even when no
                // camera is connected.
                if (_camera == null || _initializing)
                {
                    MessageBox.Show("The camera is initiliazing or does not exist.", "Aborting", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }

                if (!_camera.IsInitialized())
                {
                    MessageBox.Show("The camera is not initialized.", "Aborting", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }

                SpinnakerNET.GenApi.INodeMap nodeMap;
                try
                {
                    nodeMap = _camera.GetNodeMap();
                }
                catch
                {
                    MessageBox.Show("A problem occured while trying to get the node map from the camera", "Failed to Retrieve the NodeMap", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }

                string deviceModelName = _camera == null || !_camera.DeviceModelName.IsReadable ? "N/A" : _camera.DeviceModelName;
                // Analytics are recorded only after the camera and node map checks have passed.
                AnalyticsEventLog(analytics, AnalyticsEventCategory, "FPS Optimize", "", deviceModelName);

                // Sets the ADC bit depth to the lowest available value.
                string baseErrStr = FormattedSerialNumber + "Couldn't set {0} node to {1}";
                // The first entry of Symbolics is taken as the lowest depth. valueStr keeps
                // "Unknown value" for the log if reading that entry fails.
                if (_camera.AdcBitDepth != null && _camera.AdcBitDepth.IsReadable && _camera.AdcBitDepth.IsWritable)
                {
                    string[] adcBitDepthSymbolics = _camera.AdcBitDepth.Symbolics;
                    string valueStr = "Unknown value";
                    try
                    {
                        valueStr = _camera.AdcBitDepth.GetEntryByName(adcBitDepthSymbolics[0]).Value.ToString();   // get the lowest adc bit depth available
                        _camera.AdcBitDepth.Value = _camera.AdcBitDepth.GetEntryByName(adcBitDepthSymbolics[0]).Value;
                    }
                    catch
                    {
                        log.Debug(String.Format(baseErrStr, "AdcBitDepth", valueStr));
                    }
                }
                else
                {
                    log.Debug(String.Format(baseErrStr, "AdcBitDepth", "lowest available bit depth"));
                }
                uint packetSize = 0;
                // DiscoverMaxPacketSize supplies the largest usable packet size. The log reports 0
                // when discovery itself failed, since the catch covers both the discovery and the
                // write.
                if (_camera.GevSCPSPacketSize != null && _camera.GevSCPSPacketSize.IsWritable)
                {
                    // Set the packet size to the largest one the device can use.
                    try
                    {
                        packetSize = _camera.DiscoverMaxPacketSize();

                        _camera.GevSCPSPacketSize.Value = packetSize;
                    }
                    catch
                    {
                        log.Debug(String.Format(baseErrStr, "GevSCPSPacketSize", packetSize));
                    }
                }
                else
                {
                    log.Debug(String.Format(baseErrStr, "GevSCPSPacketSize", "max discoverable packet size"));
                }

                // Sets the Pixel Format with BayerRG8 and Mono8 being the preferred order.
                if (_camera.PixelFormat != null && _camera.PixelFormat.IsReadable && _camera.PixelFormat.IsWritable)
                {
                    SpinnakerNET.GenApi.EnumValue pixelFormatPreference;
                    string[] pixelFormatSymbolics = _camera.PixelFormat.Symbolics;
                    // BayerRG8 wins over Mono8 when both are listed; with neither, no write is
                    // attempted and only the log entry remains.
                    if (pixelFormatSymbolics.Contains("BayerRG8"))
                    {
                        pixelFormatPreference = _camera.PixelFormat.GetEntryByName("BayerRG8").Value;
                        // The String property is filled in so the write guard and the failure log
                        // can use the format name.
                        pixelFormatPreference.String = "BayerRG8";
                    }
                    else if (pixelFormatSymbolics.Contains("Mono8"))
                    {
                        pixelFormatPreference = _camera.PixelFormat.GetEntryByName("Mono8").Value;
                        pixelFormatPreference.String = "Mono8";
                    }
                    else
                    {
                        pixelFormatPreference = new SpinnakerNET.GenApi.EnumValue("");
                        log.Debug(FormattedSerialNumber + "BayerRG8 and Mono8 are not available pixel formats");
                    }

                    try
                    {
                        if (pixelFormatPreference.String != "")
                        {
                            _camera.PixelFormat.Value = pixelFormatPreference;
                        }
                    }
                    catch
                    {
                        log.Debug(String.Format(baseErrStr, "PixelFormat", pixelFormatPreference.String));
                    }
                }
                else
                {
                    log.Debug(String.Format(baseErrStr, "PixelFormat", "BayerRG8 or Mono8"));
                }

                // Try setting the Gain Auto mode to OFF.
                if (_camera.GainAuto != null && _camera.GainAuto.IsWritable)
                {
                    try
                    {
                        // "Off" is written by name through a new EnumValue; white balance,
                        // exposure auto and exposure mode use the same pattern.
                        SpinnakerNET.GenApi.EnumValue desiredGainAutoValue = new SpinnakerNET.GenApi.EnumValue("Off");
                        _camera.GainAuto.Value = desiredGainAutoValue;
                    }
                    catch
                    {
                        log.Debug(String.Format(baseErrStr, "GainAuto", "Off"));
                    }
                }
                else
                {
                    log.Debug(String.Format(baseErrStr, "GainAuto", "Off"));
                }

                // Try setting the Balance White Auto mode to OFF.
                if (_camera.BalanceWhiteAuto != null && _camera.BalanceWhiteAuto.IsWritable)
                {
                    SpinnakerNET.GenApi.EnumValue desiredValue = new SpinnakerNET.GenApi.EnumValue("Off");
                    try
                    {
                        _camera.BalanceWhiteAuto.Value = desiredValue;
                    }
                    catch
                    {
                        log.Debug(String.Format(baseErrStr, "BalanceWhiteAuto", "Off"));
                    }
                }
                else
                {
                    log.Debug(String.Format(baseErrStr, "BalanceWhiteAuto", "Off"));
                }

                // Try setting the Exposure Auto mode to OFF.
                if (_camera.ExposureAuto != null && _camera.ExposureAuto.IsWritable)
                {
                    SpinnakerNET.GenApi.EnumValue desiredValue = new SpinnakerNET.GenApi.EnumValue("Off");
                    try
                    {
                        _camera.ExposureAuto.Value = desiredValue;
                    }
                    catch
                    {
                        log.Debug(String.Format(baseErrStr, "ExposureAuto", "Off"));
                    }
                }
                else
                {
                    log.Debug(String.Format(baseErrStr, "ExposureAuto", "Off"));
                }

                // Try setting the Exposure Mode to Timed.
                if (_camera.ExposureMode != null && _camera.ExposureMode.IsWritable)
                {
                    SpinnakerNET.GenApi.EnumValue desiredValue = new SpinnakerNET.GenApi.EnumValue("Timed");
                    try
                    {
                        _camera.ExposureMode.Value = desiredValue;
                    }
                    catch 
                    { 
                        log.Debug(String.Format(baseErrStr, "ExposureMode", "Timed")); 
                    }
                }
                else
                {
                    log.Debug(String.Format(baseErrStr, "ExposureMode", "Timed"));
                }

                // Enable manual control of the overall frame rate if that is allowed.
                if (_camera.AcquisitionFrameRateEnable != null && _camera.AcquisitionFrameRateEnable.IsWritable)
                {
                    // Frame-rate control is enabled only for a moment: while it is on,
                    // AcquisitionFrameRate.Max is read as the target, and it is switched off again
                    // below.
                    try
                    {
                        _camera.AcquisitionFrameRateEnable.Value = true;
                    }
                    catch
                    {
                        log.Debug(String.Format(baseErrStr, "AcquisitionFrameRateEnable", "true"));
                    }
                }
                else
                {
                    log.Debug(String.Format(baseErrStr, "AcquisitionFrameRateEnable", "true"));
                }

                // desiredFrameRate stays 0 when the frame rate node cannot be read, and that skips
                // the exposure tuning at the end.
                double desiredFrameRate = 0;
                if (_camera.AcquisitionFrameRate != null && _camera.AcquisitionFrameRate.IsReadable)
                {
                    // Try to set the exposure time to the minimum so the frame rate can be set directly.
                    if (_camera.ExposureTime != null && _camera.ExposureTime.IsWritable)
                    {
                        // Exposure is dropped to its minimum before the maximum is read, so the
                        // maximum is not capped by a long exposure. This write has no try, so a
                        // failure here leaves the method.
                        _camera.ExposureTime.Value = _camera.ExposureTime.Min;

                    }

                    // Use AcquisitionFrameRate.Max as the desired frame rate if it is true that
                    // the ExposureTime requirements could be met.
                    desiredFrameRate = _camera.AcquisitionFrameRate.Max;
                }
                else
                {
                    log.Debug("AcquisitionFrameRate is not available or not readable for determining a desired frame rate");
                }

                if (_camera.AcquisitionFrameRateEnable != null && _camera.AcquisitionFrameRateEnable.IsWritable)
                {
                    try
                    {
                        // With frame-rate control off, the loop below compares the configured rate
                        // with the rate the camera reports as resulting.
                        _camera.AcquisitionFrameRateEnable.Value = false;
                    }
                    catch
                    {
                        log.Debug(String.Format(baseErrStr, "AcquisitionFrameRateEnable", "false"));
                    }
                }
                else
                {
                    log.Debug(String.Format(baseErrStr, "AcquisitionFrameRateEnable", "false"));
                }


                // Calculate and Set the exposure time to be as quick as possible.
                // The exposure time setting of the device could have a significant
                // impact on the actual received frame rate.
                if (_camera.ExposureTime != null && _camera.ExposureTime.IsWritable && desiredFrameRate != 0)
                {
                    // The first guess is one frame period: a maximum of 50 fps gives 1000000 / 50
                    // = 20000, one 50 fps frame period counted in millionths of a second.
                    double estExposureTime = 1000000 / desiredFrameRate;
                    try
                    {
                        _camera.ExposureTime.Value = estExposureTime;
                    }
                    catch
                    {
                        log.Debug(String.Format(baseErrStr, "ExposureTime", estExposureTime));
                    }
                    int matchFrameRateIterationCount = 0;
                    try
                    {
                        // Loops until the configured and resulting rates differ by less than 0.01
                        // fps, shrinking exposure by 4% each pass. If the camera accepts each
                        // value, 20000 becomes 19200, then 18432, and so on. After 101 reductions
                        // (about 0.016 of the start, near 324) the count exceeds 100 and exposure
                        // is set to its minimum instead.
                        while (Math.Abs(_camera.AcquisitionFrameRate - _camera.AcquisitionResultingFrameRate) >= 0.01)
                        {
                            if (matchFrameRateIterationCount > 100)
                            {
                                log.Debug(FormattedSerialNumber + "Too many iterations to increase Acquisition Resulting Frame Rate");
                                // Assume will go to the bare-min exposure limit and quit
                                _camera.ExposureTime.Value = _camera.ExposureTime.Min;
                                break;
                            }
                            
                            // Reduce the exposure time a bit.
                            estExposureTime = 0.96 * _camera.ExposureTime.Value;
                            _camera.ExposureTime.Value = estExposureTime;
                            matchFrameRateIterationCount++;
                        }

                    }
                    catch
                    {
                        // A read or write failure anywhere in the loop ends the tuning with a log
                        // entry.
                        log.Debug(String.Format(baseErrStr, "ExposureTime", "match AcquisitionFrameRate with AcquisitionResultingFrameRate"));
                    }
                }
                else
                {
                    log.Debug(String.Format(baseErrStr, "ExposureTime", "match AcquisitionFrameRate with AcquisitionResultingFrameRate"));
                }
            }
        }

        /// <summary>
        /// Toggles the recording window; Connect keeps this button disabled for multi-stream
        /// cameras.
        /// </summary>
        private void btn_Recorder_Click(object sender, RoutedEventArgs e)
        {
            if (_camera != null && !_initializing)
            {
                _drawingControl.ToggleRecordingWindow();

                string deviceModelName = _camera == null || !_camera.DeviceModelName.IsReadable ? "N/A" : _camera.DeviceModelName;
                AnalyticsEventLog(analytics, AnalyticsEventCategory, "Recording Toggle", "", deviceModelName);
            }
        }

        /// <summary>
        /// Execute when zoom in  button is clicked
        /// </summary>
        /// <param name="sender">Button object</param>
        /// <param name="e">Routed event args</param>
        private void btn_zoomIn_Click(object sender, RoutedEventArgs e)
        {
            // An active stretch-to-fit is turned off first through SetZoomStretchToFit, with true
            // for zoom in, and the matching context-menu entry is unchecked before the zoom step.
            if (_camera != null && !_initializing)
            {
                if (_DXDrawingWindow.StretchToFitEnable == true)
                {
                    _DXDrawingWindow.SetZoomStretchToFit(true);
                    _DXDrawingWindow.m_dp_contextmenu_stretch.IsChecked = false;
                }
                _drawingControl.ZoomIn();

                string deviceModelName = _camera == null || !_camera.DeviceModelName.IsReadable ? "N/A" : _camera.DeviceModelName;
                AnalyticsEventLog(analytics, AnalyticsEventCategory, "Zoom In", "", deviceModelName);
            }
        }

        /// <summary>
        /// Execute when zoom out button is clicked
        /// </summary>
        /// <param name="sender">Button object</param>
        /// <param name="e">Routed event args</param>
        private void btn_zoomOut_Click(object sender, RoutedEventArgs e)
        {
            // Mirrors zoom in, but passes false to SetZoomStretchToFit before the zoom step.
            if (_camera != null && !_initializing)
            {
                if (_DXDrawingWindow.StretchToFitEnable == true)
                {
                    _DXDrawingWindow.SetZoomStretchToFit(false);
                    _DXDrawingWindow.m_dp_contextmenu_stretch.IsChecked = false;
                }
                _drawingControl.ZoomOut();

                string deviceModelName = _camera == null || !_camera.DeviceModelName.IsReadable ? "N/A" : _camera.DeviceModelName;
                AnalyticsEventLog(analytics, AnalyticsEventCategory, "Zoom Out", "", deviceModelName);
            }
        }

        /// <summary>
        /// Execute when loupe button is clicked
        /// </summary>
        /// <param name="sender">Button object</param>
        /// <param name="e">Routed event args</param>
        private void btn_loupe_Click(object sender, RoutedEventArgs e)
        {
            // Toggles the loupe window; doStop and DisableControls also toggle it off when it is
            // checked.
            if (_camera != null && !_initializing)
            {
                _drawingControl.ToggleLoupeTool();

                string deviceModelName = _camera == null || !_camera.DeviceModelName.IsReadable ? "N/A" : _camera.DeviceModelName;
                AnalyticsEventLog(analytics, AnalyticsEventCategory, "Loupe Toggle", "", deviceModelName);
            }
        }

        /// <summary>
        /// Shows the toolbar's overflow grid only when items actually overflow, and in that case
        /// gives the main panel an 11-unit right margin to leave room for it. Template parts
        /// missing from the style are skipped.
        /// </summary>
        private void ToolBar_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            ToolBar toolBar = sender as ToolBar;
            FrameworkElement overflowGrid = toolBar.Template.FindName("OverflowGrid", toolBar) as FrameworkElement;
            if (overflowGrid != null)
            {
                overflowGrid.Visibility = toolBar.HasOverflowItems ? Visibility.Visible : Visibility.Collapsed;
            }

            FrameworkElement mainPanelBorder = toolBar.Template.FindName("MainPanelBorder", toolBar) as FrameworkElement;
            if (mainPanelBorder != null)
            {
                mainPanelBorder.Margin = toolBar.HasOverflowItems ? new Thickness(0, 0, 11, 0) : new Thickness();
            }

        }

        #endregion //"Control event handlers"

        #region BaseClass virtual function implementations

        /// <summary>
        /// Get a string that specifies the feature to control.
        /// </summary>
        /// <returns>The string describing the controlled feature.</returns>
        public override string GetNodeToControl()
        {
            // The control is not bound to a single GenICam node, so it reports an empty name.
            return string.Empty;
        }

        /// <summary>
        /// Associate the control with the feature.
        /// </summary>
        /// <param name="nodemap">The nodemap of the device.</param>
        /// <param name="nodename">The name of the node controlled, for control to node mapping.</param>
        /// <param name="namelabel">A label specific to the control, instead of using the default</param>
        public override void Connect(SpinnakerNET.GenApi.INodeMap nodemap, string nodename = "", string namelabel = "")
        {
            // Connecting by node map is not supported; callers must use the camera Connect
            // overload, which the message names.
            throw new NotImplementedException("See \"public bool Connect(ManagedCamera camera, IManagedInterface parentInterface, NodeMap map = null, bool BeginAcquisition = true)\"");
        }

        /// <summary>
        /// Modify display attributes of the base control's label.
        /// </summary>
        /// <param name="status">True - enable bold text, false - text is nonbold or visible.</param>
        public override void SetNameLabelBoldness(bool status)
        {
        }

        /// <summary>
        /// Change the control tool tip description.
        /// </summary>
        /// <param name="tooltip">String displayed when hovering over the base control.</param>
        public override void SetToolTip(string tooltip)
        {
        }

        /// <summary>
        /// Change the control label.
        /// </summary>
        /// <param name="nameLabel">String that identifies the control for the user.</param>
        public override void SetControlNameLabel(string nameLabel)
        {
        }


        /// <summary>
        /// Hide or Show the base control label.
        /// </summary>
        /// <param name="visibility">Visibility type to specify the visibility of the base control.</param>
        public override void SetNameLabelVisibility(Visibility visibility)
        {
        }


        /// <summary>
        /// Set how frequently the control updates given a configured NodeMap.
        /// </summary>
        /// <param name="seconds">Time in seconds for delay between value updates</param>
        public override void SetRefreshTime(int seconds)
        {
        }

        /// <summary>
        /// Update the control to reflect the current node value.
        /// </summary>
        public override void Refresh()
        {
        }

        public override string GetControlNameLabel()
        {
            // The control has no name label of its own, so the label text is empty.
            return string.Empty;
        }

        public override Visibility GetNameLabelVisibility()
        {
            // Reports the control's own Visibility as the label visibility.
            return this.Visibility;
        }

        public IManagedCamera GetConnectedDevice()
        {
            // Null before Connect and after Disconnect.
            return _camera;
        }

        #endregion //BaseClass virtual function implementations

        private void btn_Save_Click(object sender, RoutedEventArgs e)
        {
            if (_camera != null && !_initializing)
            {
                // In 3D view the save writes 3D data instead of an image, matching the tooltip set
                // by the view buttons.
                if (!_DXDrawingWindow.Enable3DView)
                {
                    _drawingControl.SaveImage();
                }
                else
                {
                    _drawingControl.Save3DData();
                }

                string deviceModelName = _camera == null || !_camera.DeviceModelName.IsReadable ? "N/A" : _camera.DeviceModelName;
                AnalyticsEventLog(analytics, AnalyticsEventCategory, "Save Image", "", deviceModelName);
            }
        }

        private void btn_Shading_Click(object sender, RoutedEventArgs e)
        {
            if (_camera != null && !_initializing)
            {
                // The shading and histogram windows are toggled together, so this button opens and
                // closes them as a pair.
                _drawingControl.ToggleShadingWindow();
                _drawingControl.ToggleHistogramWindow();

                string deviceModelName = _camera == null || !_camera.DeviceModelName.IsReadable ? "N/A" : _camera.DeviceModelName;
                AnalyticsEventLog(analytics, AnalyticsEventCategory, "Shading Toggle", "", deviceModelName);
            }
        }

        private void btn_ColorCorrection_Click(object sender, RoutedEventArgs e)
        {
            if (_camera != null && !_initializing)
            {
                // Toggles the color-correction window; ColorCorrectionAvailable is what the XAML
                // can bind to for this feature.
                _drawingControl.ToggleColorCorrectionWindow();

                string deviceModelName = _camera == null || !_camera.DeviceModelName.IsReadable ? "N/A" : _camera.DeviceModelName;
                AnalyticsEventLog(analytics, AnalyticsEventCategory, "Color Correction Toggle", "", deviceModelName);
            }
        }

        private void btn_2DView_Click(object sender, RoutedEventArgs e)
        {
            if (_camera != null && !_initializing)
            {
                // Switches back to 2D. The loupe returns only while streaming, the histogram
                // returns, and shading follows the control's availability.
                _drawingControl.ToggleViewDimension();
                if (IsStreaming())
                {
                    btn_loupe_tool.IsEnabled = true;
                }
                btn_Histogram.IsEnabled = true; // now available in 2D view
                btn_Shading.IsEnabled = _drawingControl.GetShadingAvailability();

                if (ManagedImageUtilityStereo.IsStereoCamera(this._camera))
                {
                    btn_Save.ToolTip = "Save current image list to disk";
                }
                else
                {
                    btn_Save.ToolTip = "Save current image to disk";
                }
                // Each view handler leaves exactly one of the two view buttons enabled: the one
                // for the other view.
                btn_2D_view.IsEnabled = false;
                btn_3D_view.IsEnabled = true;

                string deviceModelName = _camera == null || !_camera.DeviceModelName.IsReadable ? "N/A" : _camera.DeviceModelName;
                AnalyticsEventLog(analytics, AnalyticsEventCategory, "2D View enable", "", deviceModelName);
            }
        }

        private void btn_3DView_Click(object sender, RoutedEventArgs e)
        {

            if (_camera != null && !_initializing)
            {
                // Switches to 3D, where loupe, histogram and shading are unavailable and Save
                // writes 3D data.
                _drawingControl.ToggleViewDimension();
                btn_loupe_tool.IsEnabled = false;
                btn_Histogram.IsEnabled = false; // only can be enabled after stream starts
                btn_Shading.IsEnabled = false;
                btn_Save.ToolTip = "Save current 3D data to disk";
                btn_2D_view.IsEnabled = true;
                btn_3D_view.IsEnabled = false;

                string deviceModelName = _camera == null || !_camera.DeviceModelName.IsReadable ? "N/A" : _camera.DeviceModelName;
                AnalyticsEventLog(analytics, AnalyticsEventCategory, "3D View enable", "", deviceModelName);
            }
        }

        /// <summary>
        /// A callback provided to the GUI object (the ImageDrawingControl) in the SetCamera function.
        /// The callback is called every time the SDK completes an image processing cycle.
        /// The time at which the callback is called, and on what thread, is subject to change.
        /// </summary>
        /// <param name="image">Unmanaged image, which might be cropped, debayered, and bit depth adjusted for viewing.</param>
        public delegate void ImageGrabbedEvent(ref IManagedImage image);

        /// <summary>
        /// Class logger for diagnostics; analytics go to the separate logger named "Analytics".
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(ImageDrawingControl));
        private static readonly log4net.ILog analytics = log4net.LogManager.GetLogger("Analytics");
        /// <summary>
        /// Category passed with every analytics event from this control; the action name ("Play",
        /// "Stop", "Zoom In" and so on) varies per handler.
        /// </summary>
        private const String AnalyticsEventCategory = "ImageDrawingControl";
    }
}
