using SpinnakerNET;
using SpinnakerNET.GenApi;
using SpinnakerNET.GUI.WPFControls;
using System.Windows;
using System.Windows.Controls;

namespace SpinnakerNET.GUI
{
    /// <summary>
    /// A configured window that creates a surface for drawing image data to.
    /// Provides a quick way to use the available image drawing control in a easy to consume
    /// manner.
    /// </summary>
    public partial class ImageDrawingWindow : Window
    {
        private ImageDrawingControl _imageDrawingControl = null;

        /// <summary>
        /// Constructor creates a surface and prepares it for displaying image data.
        /// </summary>
        public ImageDrawingWindow()
        {
            InitializeComponent();
            // The meaning of the false argument comes from ImageDrawingControl and is not set
            // anywhere in this class.
            _imageDrawingControl = new ImageDrawingControl(false);

            DockPanel dockPanel = new DockPanel();
            dockPanel.LastChildFill = true;
            dockPanel.Children.Add(_imageDrawingControl);

            AddChild(dockPanel);
            this.Title = "Image Drawing Window";
            // The window follows the size of the drawing surface rather than keeping a fixed size.
            SizeToContent = SizeToContent.WidthAndHeight;
        }

        /// <summary>
        /// Starts the connected camera and drawing image data.
        /// </summary>
        public void Start()
        {
            // Start, Stop, Snap and zoom do nothing when no camera is connected, and they report
            // nothing to the caller; callers that need to know should check IsConnected.
            if (_imageDrawingControl != null && _imageDrawingControl.IsConnected())
            {
                _imageDrawingControl.Start();
            }
        }

        /// <summary>
        /// Stops drawing of data and will stop the camera.
        /// </summary>
        public void Stop()
        {
            if (_imageDrawingControl != null && _imageDrawingControl.IsConnected())
            {
                _imageDrawingControl.Stop();
            }
        }

        /// <summary>
        /// Snaps one single image off of the connected camera.
        /// </summary>
        public void Snap()
        {
            if (_imageDrawingControl != null && _imageDrawingControl.IsConnected())
            {
                _imageDrawingControl.Snap();
            }
        }

        /// <summary>
        /// Connects a camera to this control.
        /// </summary>
        /// <param name="camera">The camera to connect.</param>
        /// <param name="parentInterface">The parent interface of the connected camera.</param>
        /// <returns>Bool - True on success, false otherwise</returns>
        public bool Connect(IManagedCamera camera, IManagedInterface parentInterface = null)
        {
            if (_imageDrawingControl != null)
            {
                // The node map argument is passed as null and the boolean as true; only the camera
                // and its optional parent interface can be set from this window.
                return _imageDrawingControl.Connect(camera, null, true, parentInterface);
            }

            // This is reached only if no drawing control exists; the constructor always creates
            // one, so in practice the result comes from the control.
            return false;
        }

        /// <summary>
        /// Disconnects a camera from this control.
        /// </summary>
        public void Disconnect()
        {
            if (_imageDrawingControl != null && _imageDrawingControl.IsConnected())
            {
                _imageDrawingControl.Disconnect();
            }
        }

        /// <summary>
        /// Gets if the camera is connected.
        /// </summary>
        /// <returns>bool - True if connected, false otherwise.</returns>
        public bool IsConnected()
        {
            if (_imageDrawingControl != null)
            {
                return _imageDrawingControl.IsConnected();
            }

            return false;
        }

        /// <summary>
        /// Gets if the camera is currently streaming.
        /// </summary>
        /// <returns>bool - True if streaming, false otherwise.</returns>
        public bool IsStreaming()
        {
            if (_imageDrawingControl != null)
            {
                return _imageDrawingControl.IsStreaming();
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
        ///  Launches the configured window in modal dialog mode.
        /// </summary>
        public void ShowModal()
        {
            // This guard keeps ShowDialog from running when the window has no drawing surface.
            if (_imageDrawingControl == null)
            {
                return;
            }

            ShowDialog();
        }

        /// <summary>
        /// The zoom request is silently ignored while no camera is connected, so it must be applied
        /// after Connect succeeds.
        /// </summary>
        public void SetZoomPercentage(double zoomPercentage)
        {
            if (_imageDrawingControl != null && _imageDrawingControl.IsConnected())
            {
                _imageDrawingControl.SetZoomPercentage(zoomPercentage);
            }
        }
    }
}
