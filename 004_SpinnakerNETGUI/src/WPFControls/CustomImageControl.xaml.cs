using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using SpinnakerNET;
using SpinnakerNET.GenApi;

namespace SpinnakerNET.GUI.WPFControls
{
    /// <summary>
    /// Interaction logic for CustomImageControl.xaml
    /// </summary>
    public partial class CustomImageControl : BaseClass
    {
        /// <summary>
        /// The ROI control object
        /// </summary>
        ROIControl _control;

        private System.Windows.Controls.TextBlock txt_position;
        private System.Windows.Controls.TextBlock txt_dimension;
        private System.Windows.Controls.StackPanel sp_text;
        private System.Windows.Controls.Button _maxRoi;
        private System.Windows.Controls.Button _centerRoi;

        private bool _disposed = false;

        /// <summary>
        /// Log4net object used to log debug/error information
        /// </summary>
        private readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(CustomImageControl));

        /// <summary>
        /// Constructor
        /// </summary>
        public CustomImageControl()
        {
            InitializeComponent();
        }

        ~CustomImageControl()
        {
            // The finalizer runs on the finalizer thread, not the UI thread. Disconnect swallows
            // every exception, so a failure during teardown cannot end the process from there.
            Disconnect();
        }

        /// <summary>
        /// Clone constructor used to replicate a custom image control element
        /// </summary>
        /// <param name="originalControl"></param>
        internal CustomImageControl(CustomImageControl originalControl)
        {
            InitializeComponent();
            this.SetMapper(originalControl.GetMapper());
            // Connect must run before the setters below, because it builds the ROI editor that the
            // size and refresh settings act on.
            this.Connect(originalControl.NodeMap, originalControl.GetNodeToControl(), originalControl.GetControlNameLabel());
            this.SetNameLabelBoldness(originalControl.NameLabelBoldness);
            this.SetVisibility(originalControl.Visibility);
            this.SetControlID(originalControl.ControlID);
            this.SetMin(originalControl.GetMin());
            this.SetMax(originalControl.GetMax());
            this.SetControlNameLabel(originalControl.ControlNameLabel);
            this.SetNameLabelVisibility(originalControl.GetNameLabelVisibility());
            this.SetNameLabelBoldness(originalControl.GetNameLabelBoldness());

            try
            {
                // A tooltip that cannot be copied is skipped so the rest of the clone can still be
                // set up.
                this.SetToolTip(originalControl.GetToolTip());
            }
            catch (Exception)
            {
                //skip if tooltip has issue
            }

            this.SetMaximumControlSize(originalControl.GetMaximumControlSize());
            this.SetMinimumControlSize(originalControl.GetMinimumControlSize());
            this.SetControlHeight(originalControl.GetControlHeight());
            this.SetControlWidth(originalControl.GetControlWidth());
            // Copying the refresh time starts a separate timer for this clone.
            this.SetRefreshTime(originalControl.GetRefreshTime());
            this.SetMargin(originalControl.GetMargin());
        }

        /// <summary>
        /// Clean up function to be used when control is getting unloaded
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    // Dispose managed resources.
                }

                // Dispose unmanaged resources.
                Disconnect();

                _disposed = true;
            }

            // The base class is disposed on every call, including repeated ones, while _disposed
            // guards only this class's own cleanup.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Connects control to camera object
        /// </summary>
        /// <param name="map"> Camera's INodeMap object </param>
        /// <param name="nodename"> Constant node name string used to identify node type </param>
        /// <param name="label"> Label to use when naming a control </param>
        public override void Connect(SpinnakerNET.GenApi.INodeMap map, string nodename, string label = "")
        {
            if (map == null)
            {
                // A null map is rejected before any field is assigned, so a failed call leaves the
                // control's existing state unchanged.
                throw new NullReferenceException("Nodemap object is null");
            }

            // Retrieve the camera serial number
            if (string.IsNullOrWhiteSpace(_serialNumber))
            {
                // The serial number is read only the first time. A later Connect with a different
                // map keeps the earlier serial number for log prefixes.
                _serialNumber = RetrieveSerialNumber(map);
            }

            _nodeMap = map;
            // Each call creates a new ROIControl and adds another set of children and another
            // LayoutUpdated handler to rootLayout. Connect is therefore expected to run once per
            // instance.
            _control = new ROIControl(map);

            _control.OnUpdateImageTextInformation += new ROIControl.UpdateImageTextInformation(OnUpdateImageTextInformation);
            _control.OnUpdateMaxImageSizeButton += new ROIControl.UpdateMaxImageSizeButton(OnUpdateMaxImageSizeButton);
            _control.OnUpdateCenterROIButton += new ROIControl.UpdateCenterROIButton(OnUpdateCenterROIButton);

            Grid.SetRow(_control, 1);
            // Add ROI control to row 1 in the rootLayout grid
            rootLayout.Children.Add(_control);

            // Draw border around ROI area
            Border border = new Border()
            { 
                BorderThickness = new Thickness() { Bottom = 0.5, Left = 0.5, Right = 0.5, Top = 0.5 }, 
                BorderBrush = new SolidColorBrush(Colors.Black) 
            };
            // The border goes in row 1 with the ROI editor and is added after it, so it is drawn
            // on top of the editor's edge.
            rootLayout.Children.Add(border);
            border.SetValue(Grid.RowProperty, 1);

            // Create a UniformGrid which contains the 2 buttons that are used to set the ROI to max / center
            System.Windows.Controls.Primitives.UniformGrid m_buttonGrid = new System.Windows.Controls.Primitives.UniformGrid();
            m_buttonGrid.Columns = 2;
            m_buttonGrid.Rows = 1;
            m_buttonGrid.Margin = new Thickness(3.0);

            _centerRoi = new Button() { Content = "Center ROI", ToolTip = "Move ROI to center of sensor", HorizontalAlignment = HorizontalAlignment.Stretch, Margin = new Thickness(10.0, 3.0, 10.0, 3.0) };
            _centerRoi.Click += new RoutedEventHandler(centerRoi_Click);

            _maxRoi = new Button() { Content = "Max Image Size", ToolTip = "Set ROI to maximum sensor size", HorizontalAlignment = HorizontalAlignment.Stretch, Margin = new Thickness(10.0, 3.0, 10.0, 3.0) };
            _maxRoi.Click += new RoutedEventHandler(maxRoi_Click);

            Grid.SetColumn(_centerRoi, 0);
            // Both buttons get column 0, but Grid.Column has no effect inside a UniformGrid. There
            // the order of Children decides placement, so Center ends up first and Max second.
            Grid.SetColumn(_maxRoi, 0);
            m_buttonGrid.Children.Add(_centerRoi);
            m_buttonGrid.Children.Add(_maxRoi);

            Grid.SetRow(m_buttonGrid, 2);

            // The m_roiRow (position) is set automatically in LayoutUpdatedHandler
            rootLayout.LayoutUpdated += new EventHandler(LayoutUpdatedHandler);

            // Add UniformGrid containing ROI buttons to row 2 in the rootLayout grid
            this.rootLayout.Children.Add(m_buttonGrid);

            txt_position = new System.Windows.Controls.TextBlock();
            txt_position.TextWrapping = System.Windows.TextWrapping.Wrap;
            txt_position.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            txt_position.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            txt_position.Background = null;
            txt_position.IsHitTestVisible = false;
            txt_position.Text = "Position";

            txt_dimension = new System.Windows.Controls.TextBlock();
            txt_dimension.TextWrapping = System.Windows.TextWrapping.Wrap;
            txt_dimension.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            txt_dimension.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            txt_dimension.Background = null;
            txt_dimension.IsHitTestVisible = false;
            txt_dimension.Text = "Dimension";

            sp_text = new System.Windows.Controls.StackPanel();
            sp_text.Orientation = System.Windows.Controls.Orientation.Vertical;
            sp_text.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            sp_text.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            sp_text.IsHitTestVisible = false;
            sp_text.Children.Add(txt_position);
            sp_text.Children.Add(txt_dimension);

            // Text panel showing the ROI position and dimension
            Grid.SetRow(sp_text, 1);
            // The text panel is added last in row 1, so it draws above the editor.
            // IsHitTestVisible is false on the panel and its text blocks so that mouse input
            // passes through to the editor underneath.
            rootLayout.Children.Add(sp_text);

            // The ROI control is connected only after the ROI editor, border, buttons and text
            // panel are in the grid and its three events are wired. Any updates it raises while
            // connecting therefore reach existing buttons and text blocks.
            bool initialized = _control.Connect();

            // On failure the feature is marked unavailable before throwing. Later calls to
            // SetCanvasMaximumHeight or GetCanvasMaximumHeight then throw instead of using a
            // half-connected control.
            if (initialized == false)
            {
                _featureAvailable = false;
                log.Error(String.Format("{0}There was a problem creating CustomImageControl.", FormattedSerialNumber));
                throw new Exception("There was a problem creating CustomImageControl");
            }

            _featureAvailable = true;
            RegisterInterfaceEvents();

            // Set width of control so that if incoming video format is in low resolution, the current command will not override width, thus enabling maximum ROI available minus offset.
            _control.Margin = new Thickness(3.0);
            // Before the first layout pass ActualWidth is 0, so the declared Width is used
            // instead. Width can itself be NaN when it was never set.
            this._control.Width = this.ActualWidth == 0 ? this.Width : this.ActualWidth;
        }

        private void OnUpdateCenterROIButton(bool status)
        {
            this._centerRoi.IsEnabled = status;
        }

        private void OnUpdateMaxImageSizeButton(bool status)
        {
            this._maxRoi.IsEnabled = status;
        }

        private void OnUpdateImageTextInformation(string position, string dimension)
        {
            // The text blocks are created partway through Connect, so an update that arrives
            // before then is ignored.
            if (txt_position != null && txt_dimension != null)
            {

                txt_position.Text = position;
                txt_dimension.Text = dimension;
            }
        }

        /// <summary>
        /// Disconnects the camera and destroys accompanying objects
        /// </summary>
        public override void Disconnect()
        {
            try
            {
                if (_control != null)
                {
                    this._control.UnInitializePage();
                    // The base class is disconnected only after the ROI editor has been
                    // uninitialized, and only if it was ever created.
                    base.Disconnect();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Set refresh time in seconds
        /// </summary>
        /// <param name="seconds"></param>
        public override void SetRefreshTime(int seconds)
        {
            _refreshTime = seconds;

            if (_refreshTime > 0)
            {
                try
                {
                    // Create timer object to update UI on a regular basis
                    _timer = new System.Windows.Forms.Timer();
                    // The value is passed to the Forms timer as milliseconds, even though it is
                    // named seconds. Example: 500 ticks twice a second. A zero or negative value
                    // turns refreshing off. Each positive call creates and starts another timer
                    // and does not stop the previous one.
                    _timer.Interval = _refreshTime;
                    _timer.Tick += new EventHandler(timer_Tick);
                    _timer.Start();
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Refreshes the image node's values.
        /// </summary>
        public override void Refresh()
        {
            _control.Refresh();
        }

        /// <summary>
        /// Event handler maximizes roi
        /// </summary>
        private void maxRoi_Click(object sender, RoutedEventArgs e)
        {
            if (_control != null)
            {
                _control.SetMaxROI();
            }
        }

        /// <summary>
        /// Event handler centers roi
        /// </summary>
        private void centerRoi_Click(object sender, RoutedEventArgs e)
        {
            if (_control != null)
            {

                _control.SetCenterROI();
            }
        }

        private void timer_Tick(object sender, System.EventArgs e)
        {
            try
            {
                // Exceptions from a refresh are swallowed, so one failed read does not stop the
                // timer or bring down the UI thread.
                Refresh();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Maximum height cannot go over this figure. 100 <= height
        /// </summary>
        /// <param name="maxHeight"></param>
        public void SetCanvasMaximumHeight(int maxHeight)
        {
            if (!_featureAvailable || _control == null)
            {
                throw new Exception("CustomImageControl not initialized.");
            }

            // As the summary above notes, the height is expected to be at least 100. This method
            // does not check it and passes the value straight to the ROI control.
            _control.MaxViewboxHeight = maxHeight;
        }

        /// <summary>
        /// Get canvas's maximum height
        /// </summary>
        /// <returns> canvas's maximum height </returns>
        public int GetCanvasMaximumHeight()
        {
            if (!_featureAvailable || _control == null)
            {
                throw new Exception("CustomImageControl not initialized.");
            }

            return _control.MaxViewboxHeight;
        }

        private void LayoutUpdatedHandler(object sender, EventArgs e)
        {
            //This function is called right away at run-time as well as when the layout
            //of this container control is updated (e.g. button position adjusted).
            //This function sets the size of the grid row holding the ROI GUI element
            //as to ensure the object is maximally sized while allowing space for the
            //buttons for setting the ROI. It sets the proportion as to compensate for
            //whether or not pixel binning for the camera is being enabled.

            //Get the intended height of the ROI element
            double controlHeight = GetControlHeight();

            //Take the intended height of the ROI element, and subtract the height
            //of the buttons to get the maximum possible height in pixels of the ROI element
            double roiRowHeightAbsolute = controlHeight - m_buttonRow.ActualHeight;

            //Need to adjust the row height based on what has already been set for the row
            if (controlHeight != 0 && !double.IsNaN(controlHeight) && m_roiRow.Height.Value != roiRowHeightAbsolute)
            {
                m_roiRow.Height = new GridLength(roiRowHeightAbsolute);
            }
            else if (this.ActualHeight > 0 && m_roiRow.Height.IsAuto)
            {
                //Needed for binning consideration
                Integer binningV = _nodeMap.GetNode<Integer>("BinningVertical");

                // Without a fixed control height, the ROI row takes the space left after the
                // button row, multiplied by the vertical binning value. Example: ActualHeight 300,
                // button row 40, binning 2 gives a row height of 520. This branch runs only while
                // the row is still Auto, so it sets the height once and is not applied again.
                roiRowHeightAbsolute = ((this.ActualHeight - m_buttonRow.ActualHeight) * (long)(binningV));
                m_roiRow.Height = new GridLength(roiRowHeightAbsolute);
            }
        }
    }
}
