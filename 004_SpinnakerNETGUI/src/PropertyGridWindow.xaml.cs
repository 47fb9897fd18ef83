using SpinnakerNET;
using SpinnakerNET.GenApi;
using SpinnakerNET.GUI.WPFControls;
using System.ComponentModel;
using System.Windows;



namespace SpinnakerNET.GUI
{
    /// <summary>
    /// A configured window that hosts a property grid as a child within. User side
    /// implimentation around the property grid control.
    /// </summary>
    public partial class PropertyGridWindow : Window
    {
        private PropertyGridControl _propertyGrid = null;

        /// <summary>
        /// Constructor that configures the state of the window.
        /// </summary>
        public PropertyGridWindow()
        {
            InitializeComponent();
            this.Title = "Camera Property Grid";

            _propertyGrid = new PropertyGridControl();
            dockPanel.Children.Add(_propertyGrid);

            // Closing is cancelled so the window and its grid stay alive for reuse; the owner has
            // to end the application or hide the window some other way.
            this.Closing += PropertyGridWindow_Closing;
        }

        private void PropertyGridWindow_Closing(object sender, CancelEventArgs e)
        {
            // Hiding ends a modal ShowModal session, while the cancel keeps the window from being
            // destroyed, so it can be shown again later.
            Hide();
            // Because every close is cancelled, this window can never actually be closed through
            // Close(); any code that expects it to close will find it only hidden.
            e.Cancel = true;
        }

        /// <summary>
        /// Connects a node map to the property grid to be displayed.
        /// </summary>
        /// <param name="nodeMap">The node map to connect to the grid.</param>
        /// <returns>bool - True if the connection has been made, false otherwise.</returns>
        public bool Connect(INodeMap nodeMap)
        {
            if (_propertyGrid != null)
            {
                // The two Connect overloads feed the grid either a raw node map or a camera; which
                // node map a camera produces is decided inside the control.
                return _propertyGrid.Connect(nodeMap);
            }

            return false;
        }

        /// <summary>
        /// Gets wheter the control is connected.
        /// </summary>
        /// <returns>bool - True if connected, false otherwise.</returns>
        public bool IsConnected()
        {
            if (_propertyGrid != null)
            {
                return _propertyGrid.IsConnected();
            }

            return false;
        }

        /// <summary>
        /// Connects a camera to property grid to be displayed.
        /// </summary>
        /// <param name="camera">The camera to connect to.</param>
        /// <returns>bool - True on success, false otherwise.</returns>
        public bool Connect(IManagedCamera camera)
        {
            if (_propertyGrid != null)
            {
                return _propertyGrid.Connect(camera);
            }

            return false;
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
        /// Disconnects the hosted control
        /// </summary>
        public void Disconnect()
        {
            if (_propertyGrid != null)
            {
                // Disconnect is forwarded even if nothing is connected, unlike the image window,
                // which checks IsConnected first.
                _propertyGrid.Disconnect();
            }
        }

        /// <summary>
        /// Launches the configured window in modal dialog mode.
        /// </summary>
        public void ShowModal()
        {
            if (_propertyGrid == null)
            {
                return;
            }

            ShowDialog();
        }
        /// <summary>
        /// Refreshes the current set values within the property grid.
        /// </summary>
        public void RefreshFeatures()
        {
            // Refresh the property grid if it is set.
            if(_propertyGrid != null)
            {
                // This re-reads values already shown and does not connect anything; with no
                // connection, the outcome depends on the control.
                _propertyGrid.RefreshProperties();
            }
        }
    }
}
