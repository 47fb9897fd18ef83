/*
 * Lets the user edit a camera's region of interest (the OffsetX, OffsetY, Width and Height integer
 * nodes from a GenICam node map) by dragging a rectangle over a canvas sized to the sensor's
 * maximum image. After construction, Connect must run first: it looks up the nodes, draws the
 * current rectangle, tells the parent whether its max and center buttons apply, and only on
 * success subscribes Node_Updated to the nodes' Updated events. Mouse handlers move an edge, draw
 * a new rectangle or slide the whole rectangle, and write clamped values back to the nodes.
 * Node_Updated reads the maximum size and queues a redraw on the Dispatcher. The _skipCallBack
 * flag tells Node_Updated to ignore events while the control is writing nodes, and m_initializing
 * does the same during setup. UnInitializePage detaches the callbacks and drops every node
 * reference.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using SpinnakerNET;
using SpinnakerNET.GenApi;
using System.Windows.Threading;
using Action = System.Action;
using Cursors = System.Windows.Input.Cursors;
using Point = System.Windows.Point;

namespace SpinnakerNET.GUI.WPFControls
{
    internal partial class ROIControl : UserControl, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Handler for the status text; UpdateTextInCanvas calls it with the start and end corners
        /// as one string and the dimensions as the other.
        /// </summary>
        internal delegate void UpdateImageTextInformation(string position, string dimension);

        internal event UpdateImageTextInformation OnUpdateImageTextInformation;

        internal delegate void UpdateMaxImageSizeButton(bool status);

        /// <summary>
        /// Raised by UpdateParentMaxROIButton with true only when both the Width and Height nodes
        /// exist and are writable.
        /// </summary>
        internal event UpdateMaxImageSizeButton OnUpdateMaxImageSizeButton;

        internal delegate void UpdateCenterROIButton(bool status);

        /// <summary>
        /// Raised by UpdateParentCenterROIButton with true only when both offset nodes exist and
        /// are writable.
        /// </summary>
        internal event UpdateCenterROIButton OnUpdateCenterROIButton;

        /// <summary>
        /// Defaults to 400 through _maxHeight; raising PropertyChanged lets bindings on this
        /// control pick up a new value.
        /// </summary>
        public int MaxViewboxHeight
        {
            get { return _maxHeight; }
            set
            {
                _maxHeight = value;
                NotifyPropertyChanged("MaxViewboxHeight");
            }
        }

        public int LeftOffset
        {
            get
            {
                return _leftOffset;
            }
            // When OffsetX is read-only, the assigned value is discarded and the camera's current
            // offset is mirrored, so the drawn rectangle cannot move sideways. The setter reads
            // offsetXNode, so it needs the nodes from Connect.
            set
            {
                if (offsetXNode.IsWritable)
                {
                    _leftOffset = value;
                }
                else
                {
                    _leftOffset = (int)offsetXNode.Value;
                }
                NotifyPropertyChanged("LeftOffset");
                // BottomYOffset and BottomXOffset are derived from this value, so bindings to them
                // are notified too.
                NotifyPropertyChanged("BottomYOffset");
                NotifyPropertyChanged("BottomXOffset");
            }
        }

        public int TopOffset
        {
            get
            {
                return _topOffset;
            }
            // Same rule as LeftOffset, using OffsetY: a read-only node overrides the assigned
            // value.
            set
            {
                if (offsetYNode.IsWritable)
                {
                    _topOffset = value;
                }
                else
                {
                    _topOffset = (int)offsetYNode.Value;
                }
                NotifyPropertyChanged("TopOffset");
                NotifyPropertyChanged("BottomYOffset");
                NotifyPropertyChanged("BottomXOffset");
            }
        }

        public int RectWidth
        {
            get
            {
                return _width;
            }
            // Stores any value without a writability check; limits are applied only when
            // ClampValue runs as the value is written to the node.
            set
            {
                _width = value;

                NotifyPropertyChanged("RectWidth");
                NotifyPropertyChanged("BottomYOffset");
                NotifyPropertyChanged("BottomXOffset");
            }
        }

        public int RectHeight
        {
            get
            {
                return _height;
            }
            set
            {
                _height = value;
                NotifyPropertyChanged("RectHeight");
                NotifyPropertyChanged("BottomYOffset");
                NotifyPropertyChanged("BottomXOffset");
            }
        }

        /// <summary>
        /// Inclusive last row of the rectangle: top 50 and height 100 give 149.
        /// </summary>
        public int BottomYOffset
        {
            get
            {
                return _topOffset + _height - 1;
            }
        }

        /// <summary>
        /// Inclusive last column: left 100 and width 200 give 299.
        /// </summary>
        public int BottomXOffset
        {
            get
            {
                return _leftOffset + _width - 1;
            }
        }

        /// <summary>
        /// Does nothing when no one is subscribed to PropertyChanged.
        /// </summary>
        protected void NotifyPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Drag modes: imgCamera_MouseDown sets them and imgCamera_MouseUp clears them. MouseMove
        /// changes nothing but the cursor unless one is set.
        /// </summary>
        private bool _isLeftButtonDraggingRectEdge = false;
        private bool _isLeftButtonDraggingNewRect = false;
        private bool _isRightButtonDraggingNewRectPosition = false;
        /// <summary>
        /// Rectangle in canvas units. The canvas is sized to the maximum image, so these units
        /// equal sensor pixels.
        /// </summary>
        private int _leftOffset = 0;
        private int _topOffset = 0;
        private int _width = 0;
        private int _height = 0;

        /// <summary>
        /// Maximum sensor size, taken from WidthMax/HeightMax or from Width.Max/Height.Max. It
        /// sizes the canvas and limits edge drags.
        /// </summary>
        private int _maxImageWidth = 0;
        private int _maxImageHeight = 0;

        /// <summary>
        /// True only while InitializePage runs, so Node_Updated returns early.
        /// </summary>
        private bool m_initializing = false;

        private readonly static log4net.ILog log = log4net.LogManager.GetLogger(typeof(CustomImageControl));

        /// <summary>
        /// Result of DetectMouseOnRectangleEdge; Unknown means the pointer is not within 10 units
        /// of any edge.
        /// </summary>
        private enum RectangleEdge
        {
            Left = 0,
            Top = 1,
            Right = 2,
            Bottom = 3,
            Unknown = 4,
        }

        /// <summary>
        /// Left-button anchor. Edge drags overwrite it on each move to get step deltas; a
        /// new-rectangle drag keeps it as the fixed corner.
        /// </summary>
        Point startDrawingPoint;
        /// <summary>
        /// Right-button pointer position from the previous move, used to compute each step of a
        /// move drag.
        /// </summary>
        Point startDraggingPoint;
        /// <summary>
        /// Inclusive bottom-right corner saved when an edge drag starts; it stays fixed while the
        /// left or top edge moves.
        /// </summary>
        private Point rectRightBottom;
        private RectangleEdge _edge;

        private Integer imageHeightNode = null;
        private Integer imageWidthNode = null;
        private Integer offsetXNode = null;
        private Integer offsetYNode = null;

        private Integer maxImageWidthNode = null;
        private Integer maxImageHeightNode = null;
        private INodeMap nodeMap = null;
        private int _maxHeight = 400;
        /// <summary>
        /// While true, Node_Updated ignores node events. It is set around the control's own node
        /// writes so those writes do not trigger a redraw partway through a drag.
        /// </summary>
        bool _skipCallBack = false;

        /// <summary>
        /// Only stores the map and binds the control to itself; node lookups wait for Connect.
        /// </summary>
        public ROIControl(INodeMap map)
        {
            InitializeComponent();
            nodeMap = map;
            this.DataContext = this;
        }

        /// <summary>
        /// Returns false when a required node is missing (InitializeGenICamNodes throws) or any
        /// other setup step fails. Callbacks are registered only after setup succeeds.
        /// </summary>
        internal bool Connect()
        {
            try
            {
                InitializePage();
                UpdateParentMaxROIButton();
                UpdateParentCenterROIButton();
            }
            catch (Exception)
            {
                return false;
            }
            RegisterNodeCallbacks();
            return true;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
        }


        /// <summary>
        /// With no node map this returns without looking anything up. Connect then still succeeds,
        /// and RegisterNodeCallbacks skips the null nodes.
        /// </summary>
        private void InitializePage()
        {
            if (nodeMap == null)
            {
                return;
            }

            m_initializing = true;
            InitializeGenICamNodes();
            InitializeCaptureAreaDrawingArea();
            UpdateTextInCanvas();
            m_initializing = false;
        }

        /// <summary>
        /// Throws when any of the four core nodes is missing, so Connect reports failure.
        /// </summary>
        private void InitializeGenICamNodes()
        {
            imageWidthNode = nodeMap.GetNode<Integer>("Width");
            imageHeightNode = nodeMap.GetNode<Integer>("Height");
            offsetXNode = nodeMap.GetNode<Integer>("OffsetX");
            offsetYNode = nodeMap.GetNode<Integer>("OffsetY");

            if (imageWidthNode == null || imageHeightNode == null
                    || offsetXNode == null || offsetYNode == null)
            {
                throw new Exception("One or more features were not found");
            }

            // Some camera models do not have WidthMax and HeightMax
            // nodes, so we need to check.
            maxImageWidthNode = nodeMap.GetNode<Integer>("WidthMax");
            maxImageHeightNode = nodeMap.GetNode<Integer>("HeightMax");
            // Both max nodes must exist. Otherwise the Max limits of Width and Height serve as the
            // sensor size.
            if (maxImageHeightNode != null && maxImageWidthNode != null)
            {
                _maxImageWidth = (int)maxImageWidthNode.Value;
                _maxImageHeight = (int)maxImageHeightNode.Value;
            }
            else
            {
                _maxImageWidth = (int)imageWidthNode.Max;
                _maxImageHeight = (int)imageHeightNode.Max;
            }
        }

        /// <summary>
        /// Sizes the canvas to the camera's maximum image size and redraws the capture area rectangle.
        /// </summary>
        private void InitializeCaptureAreaDrawingArea()
        {
            // Sizing the image element in sensor pixels makes e.GetPosition(imgCamera) return
            // sensor coordinates directly.
            imgCamera.Height = _maxImageHeight;
            imgCamera.Width = _maxImageWidth;
            UpdateCaptureAreaRectangle();
        }

        /// <summary>
        /// Redraws using the cached maximum size; it does not re-read WidthMax or HeightMax.
        /// </summary>
        internal void Refresh()
        {
            InitializeCaptureAreaDrawingArea();
            UpdateTextInCanvas();
        }


        /// <summary>
        /// One handler serves all six nodes. An exception ends the loop early and leaves any
        /// subscriptions already added in place.
        /// </summary>
        private void RegisterNodeCallbacks()
        {
            try
            {
                // Register callbacks for relevant nodes
                if (imageWidthNode != null)
                {
                    imageWidthNode.Updated += Node_Updated;
                }

                if (imageHeightNode != null)
                {
                    imageHeightNode.Updated += Node_Updated;
                }

                if (offsetXNode != null)
                {
                    offsetXNode.Updated += Node_Updated;
                }

                if (offsetYNode != null)
                {
                    offsetYNode.Updated += Node_Updated;
                }

                if (maxImageWidthNode != null)
                {
                    maxImageWidthNode.Updated += Node_Updated;
                }

                if (maxImageHeightNode != null)
                {
                    maxImageHeightNode.Updated += Node_Updated;
                }
            }
            catch (Exception)
            {
                return;
            }
        }

        /// <summary>
        /// Reads the maximum size on the calling thread and queues all UI work on the control's
        /// Dispatcher. The guards below drop events caused by the control's own writes, by setup,
        /// or arriving while the control is hidden.
        /// </summary>
        private void Node_Updated(INode node)
        {
            if (_skipCallBack)
            {
                return;
            }

            if (m_initializing == true)
            {
                // If a node event callback occurs while the GUI is initializing
                // it can lead to exceptions.
                return;
            }

            // A change made while the control is hidden is shown only by a later event or a
            // Refresh.
            if (!this.IsVisible)
            {
                return;
            }

            try
            {
                // We do the rest in a try catch as there is sometimes an issue where
                // switching af/ae while this function is running leads to exceptions.
                _skipCallBack = true;
                // Prefers the HeightMax node's value and falls back to Height.Max, matching the
                // choice made in InitializeGenICamNodes.
                int localMaxImageHeight = (int)imageHeightNode.Max;
                if (maxImageHeightNode != null)
                {
                    localMaxImageHeight = (int)maxImageHeightNode.Value;
                }
                int localMaxImageWidth = (int)imageWidthNode.Max;
                if (maxImageWidthNode != null)
                {
                    localMaxImageWidth = (int)maxImageWidthNode.Value;
                }


                // BeginInvoke returns at once. The finally below clears _skipCallBack before the
                // queued redraw runs, so the flag only guards the reads above. The redraw changes
                // properties but writes no nodes.
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        // Check if maxwidth, maxheight values has changed
                        if ((_maxImageHeight != localMaxImageHeight) || (_maxImageWidth != localMaxImageWidth))
                        {
                            // save value to instance variable
                            _maxImageHeight = localMaxImageHeight;
                            _maxImageWidth = localMaxImageWidth;
                            // redraw capture area
                            InitializeCaptureAreaDrawingArea();
                        }
                        UpdateCaptureAreaRectangle();
                        UpdateTextInCanvas();
                        UpdateParentMaxROIButton();
                        UpdateParentCenterROIButton();
                    }
                    catch (Exception ex)
                    {
                        log.Debug(string.Format("Unable to redraw ROI control: {0}", ex.Message));
                        return;
                    }

                }), DispatcherPriority.Normal, null);

                // Only report the event if the feature is visible and readable
                try
                {
                    // Builds a log line with the feature name and, when it is readable, its
                    // integer value. Any failure while logging is ignored.
                    IInteger i = node as IInteger;
                    string desc = string.Format("Spinnaker Callback: Feature=\"{0}\"", node.Name);
                    if (node != null && node.IsReadable)
                    {
                        desc += string.Format(", Value=\"{0}\"", i.Value);
                    }
                    log.Debug(desc);
                }
                catch (Exception)
                {
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                _skipCallBack = false;
            }
        }


        /// <summary>
        /// Enables the parent's maximize action only when both size nodes can be written. Nothing
        /// happens without a subscriber.
        /// </summary>
        private void UpdateParentMaxROIButton()
        {
            if (OnUpdateMaxImageSizeButton != null)
            {
                if (imageWidthNode != null && imageHeightNode != null && imageHeightNode.IsWritable && imageWidthNode.IsWritable)
                {
                    OnUpdateMaxImageSizeButton(true);
                }
                else
                {
                    OnUpdateMaxImageSizeButton(false);
                }
            }
        }

        private void UpdateParentCenterROIButton()
        {
            if (OnUpdateCenterROIButton != null)
            {
                if (offsetXNode != null && offsetYNode != null && offsetYNode.IsWritable && offsetXNode.IsWritable)
                {
                    OnUpdateCenterROIButton(true);
                }
                else
                {
                    OnUpdateCenterROIButton(false);
                }
            }
        }

        /// <summary>
        /// Copies the camera's values into the bound properties; a node that cannot be read leaves
        /// its previous value. The stroke is light gray when OffsetX is read-only or OffsetY is
        /// missing, orange when only OffsetY is read-only, and red when both offsets are writable.
        /// </summary>
        private void UpdateCaptureAreaRectangle()
        {
            if (offsetXNode != null && offsetXNode.IsReadable)
            {
                LeftOffset = (int)offsetXNode.Value;
            }
            if (offsetYNode != null && offsetYNode.IsReadable)
            {
                TopOffset = (int)offsetYNode.Value;
            }
            if (imageWidthNode != null && imageWidthNode.IsReadable)
            {
                RectWidth = (int)imageWidthNode.Value;
            }
            if (imageHeightNode != null && imageHeightNode.IsReadable)
            {
                RectHeight = (int)imageHeightNode.Value;
            }

            if (offsetXNode == null || !offsetXNode.IsWritable || offsetYNode == null)
            {
                rectSelectArea.Stroke = Brushes.LightGray;
            }
            else if (!offsetYNode.IsWritable)
            {
                rectSelectArea.Stroke = Brushes.Orange;
            }
            else
            {
                rectSelectArea.Stroke = Brushes.Red;
            }
        }

        /// <summary>
        /// Mirror of RegisterNodeCallbacks; exceptions are swallowed the same way.
        /// </summary>
        private void UnregisterCallbacks()
        {
            try
            {
                // Unregister callbacks for relevant nodes
                if (imageWidthNode != null)
                {
                    imageWidthNode.Updated -= Node_Updated;
                }

                if (imageHeightNode != null)
                {
                    imageHeightNode.Updated -= Node_Updated;
                }

                if (offsetXNode != null)
                {
                    offsetXNode.Updated -= Node_Updated;
                }

                if (offsetYNode != null)
                {
                    offsetYNode.Updated -= Node_Updated;
                }

                if (maxImageWidthNode != null)
                {
                    maxImageWidthNode.Updated -= Node_Updated;
                }

                if (maxImageHeightNode != null)
                {
                    maxImageHeightNode.Updated -= Node_Updated;
                }
            }
            catch (Exception)
            {
                return;
            }
        }

        /// <summary>
        /// Callbacks are removed before the references are nulled, because removing them needs
        /// those references.
        /// </summary>
        internal void UnInitializePage()
        {
            UnregisterCallbacks();
            imageWidthNode = null;
            imageHeightNode = null;
            offsetXNode = null;
            offsetYNode = null;
            maxImageWidthNode = null;
            maxImageHeightNode = null;
            nodeMap = null;
        }

        /// <summary>
        /// Edge bands are 10 units on each side of an edge and exclude the corners. With left 100,
        /// top 50, width 200 and height 100: (95,80) is Left, (150,55) is Top, (305,80) is Right,
        /// (150,145) is Bottom, and (95,45) is Unknown. Checks run in that order and the first
        /// match wins.
        /// </summary>
        private RectangleEdge DetectMouseOnRectangleEdge(Point mouseLocation)
        {
            // Check on left of rectangle
            if (mouseLocation.X < (LeftOffset + 10) && mouseLocation.X > (LeftOffset - 10) && mouseLocation.Y < BottomYOffset && mouseLocation.Y > TopOffset)
            {
                return RectangleEdge.Left;
            }
            // Check on top of rectangle
            else if (mouseLocation.X > (LeftOffset) && mouseLocation.X < (LeftOffset + RectWidth) && mouseLocation.Y < (TopOffset + 10) && mouseLocation.Y > (TopOffset - 10))
            {
                return RectangleEdge.Top;
            }
            // Check on right of rectangle 
            else if (mouseLocation.X < (LeftOffset + RectWidth + 10) && mouseLocation.X > (LeftOffset + RectWidth - 10) && mouseLocation.Y > TopOffset && mouseLocation.Y < BottomYOffset)
            {
                return RectangleEdge.Right;
            }
            // Check on bottom of rectangle 
            else if (mouseLocation.X > LeftOffset && mouseLocation.X < (LeftOffset + RectWidth) && mouseLocation.Y < (BottomYOffset + 10) && mouseLocation.Y > (BottomYOffset - 10))
            {
                return RectangleEdge.Bottom;
            }
            return RectangleEdge.Unknown;
        }

        /// <summary>
        /// The left button needs writable Width and Height. It either grabs an edge or starts a new
        /// rectangle at the click point. Capturing the mouse keeps move events coming when the
        /// pointer leaves the image.
        /// </summary>
        private void imgCamera_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {

                if (!imageHeightNode.IsWritable || !imageWidthNode.IsWritable)
                {
                    return;
                }

                imgCamera.CaptureMouse();
                startDrawingPoint = e.GetPosition(imgCamera);

                _edge = DetectMouseOnRectangleEdge(startDrawingPoint);
                if (_edge != RectangleEdge.Unknown)
                {
                    _isLeftButtonDraggingRectEdge = true;
                    // The bottom-right corner stays fixed while the left or top edge is dragged.
                    rectRightBottom = new Point
                    {
                        X = BottomXOffset,
                        Y = (int)BottomYOffset
                    };
                    return;
                }
                else
                {
                    _isLeftButtonDraggingNewRect = true;
                    // A new rectangle starts at the click point with the nodes' minimum size; only
                    // the offsets are written here.
                    LeftOffset = (int)startDrawingPoint.X;
                    TopOffset = (int)startDrawingPoint.Y;
                    RectHeight = (int)imageHeightNode.Min;
                    RectWidth = (int)imageWidthNode.Min;
                    _skipCallBack = true;
                    UpdateImageOffsets();
                    _skipCallBack = false;
                }
            }
            else if (e.RightButton == MouseButtonState.Pressed)
            {
                // The right button needs writable offsets. Moving starts only when the press is
                // strictly inside the rectangle; otherwise the mouse is captured but nothing
                // moves.
                if (!offsetXNode.IsWritable || !offsetYNode.IsWritable)
                {
                    return;
                }

                imgCamera.CaptureMouse();
                startDraggingPoint = e.GetPosition(imgCamera);

                if (startDraggingPoint.X > _leftOffset && startDraggingPoint.X < BottomXOffset
                    && startDraggingPoint.Y > _topOffset && startDraggingPoint.Y < BottomYOffset)
                {
                    _isRightButtonDraggingNewRectPosition = true;
                }
                return;
            }
        }

        /// <summary>
        /// Cursor feedback runs on every move, even with no button held. The rest of the method
        /// acts only during a drag.
        /// </summary>
        private void imgCamera_MouseMove(object sender, MouseEventArgs e)
        {
            Point mouseLocation = e.GetPosition(imgCamera);
            RectangleEdge rectangleEdgeMouseOn = DetectMouseOnRectangleEdge(mouseLocation);
            if (rectangleEdgeMouseOn == RectangleEdge.Left || rectangleEdgeMouseOn == RectangleEdge.Right)
            {
                Mouse.OverrideCursor = Cursors.ScrollWE;
            }
            else if (rectangleEdgeMouseOn == RectangleEdge.Top || rectangleEdgeMouseOn == RectangleEdge.Bottom)
            {
                Mouse.OverrideCursor = Cursors.ScrollNS;
            }
            else
            {
                Mouse.OverrideCursor = null;
            }

            if (!_isLeftButtonDraggingNewRect && !_isLeftButtonDraggingRectEdge && !_isRightButtonDraggingNewRectPosition)
            {
                return;
            }

            // Node_Updated ignores events while this is set. The write helpers' finally blocks and
            // imgCamera_MouseUp reset it.
            _skipCallBack = true;
            if (_isLeftButtonDraggingRectEdge && e.LeftButton == MouseButtonState.Pressed)
            {
                // A (0,0) anchor is treated as unset: it is replaced by the current point and
                // nothing moves on this step.
                if (startDrawingPoint.X == 0 && startDrawingPoint.Y == 0)
                {
                    startDrawingPoint = mouseLocation;
                    return;
                }
                // Prevention from moving outside the camera view port
                if (mouseLocation.X < 0)
                {
                    mouseLocation.X = 0;
                }

                if (mouseLocation.X > _maxImageWidth)
                {
                    mouseLocation.X = _maxImageWidth;
                }

                if (mouseLocation.Y < 0)
                {
                    mouseLocation.Y = 0;
                }

                if (mouseLocation.Y > _maxImageHeight)
                {
                    mouseLocation.Y = _maxImageHeight;
                }
                // Step deltas since the previous move, used by the Right and Bottom cases: moving
                // from x=300 to x=312 adds 12 to the width.
                int deltaX = (int)(mouseLocation.X - startDrawingPoint.X);
                int deltaY = (int)(mouseLocation.Y - startDrawingPoint.Y);

                startDrawingPoint = mouseLocation;

                // re define left offset and top offset on the basis of left and top edge
                switch (_edge)
                {
                    case RectangleEdge.Left:
                        // Check to prevent from exceeding camera view port
                        if (mouseLocation.X < 0)
                        {
                            LeftOffset = (int)offsetXNode.Min;
                            return;
                        }

                        // if new offset of left edge and fixed edge on right is equal to width than move left edge
                        if (mouseLocation.X - rectRightBottom.X == imageWidthNode.Min)
                        {
                            LeftOffset = (int)(rectRightBottom.X + imageWidthNode.Min);
                            return;
                        }

                        // if dragging moves left edge passed right edge, than set left edge it to minimum width form  right edge

                        if (mouseLocation.X >= rectRightBottom.X)
                        {
                            LeftOffset = (int)(rectRightBottom.X - (int)imageWidthNode.Min);
                            return;
                        }

                        // The width is the fixed right edge minus the new left: right edge 299 and
                        // pointer 120 give left 120 and width 179.
                        LeftOffset = (int)mouseLocation.X;
                        _width = (int)rectRightBottom.X - _leftOffset;

                        // Keeps the right side inside the canvas; otherwise the width is raised to
                        // at least Width.Min.
                        if (_leftOffset + _width >= imgCamera.Width)
                        {
                            _width = (int)imgCamera.Width - _leftOffset;
                        }
                        else if ((_width) <= imageWidthNode.Min)
                        {
                            _width = (int)imageWidthNode.Min;
                        }
                        // Rounds the offset up to OffsetX's increment and into its range; the
                        // width is not recomputed after this.
                        _leftOffset = ClampValue(_leftOffset, offsetXNode);
                        RectWidth = _width;
                        LeftOffset = _leftOffset;
                        break;

                    case RectangleEdge.Top:
                        if (mouseLocation.Y < 0)
                        {
                            TopOffset = (int)offsetYNode.Min;
                            return;
                        }

                        //if new offset of top edge and fixed edge on bottom is equal to height than move top edge
                        if (mouseLocation.Y > imgCamera.Height - imageHeightNode.Min)
                        {
                            TopOffset = (int)(imgCamera.Height - imageHeightNode.Min);
                            return;
                        }

                        //if dragging moves top edge passed bottom edge, than set top edge it to minimum height form bottom edge
                        if (mouseLocation.Y >= rectRightBottom.Y)
                        {
                            TopOffset = (int)rectRightBottom.Y - (int)imageHeightNode.Min;
                            return;
                        }

                        TopOffset = (int)mouseLocation.Y;
                        // The height is the fixed bottom minus the new top, clipped to the canvas
                        // or raised to Height.Min below.
                        _height = (int)rectRightBottom.Y - _topOffset;

                        if (_height + TopOffset > imgCamera.Height)
                        {
                            _height = (int)imgCamera.Height - TopOffset;
                        }
                        else if (_height <= imageHeightNode.Min)
                        {
                            _height = (int)imageHeightNode.Min;
                        }
                        TopOffset = _topOffset;
                        RectHeight = _height;
                        // Top plus height equals the saved inclusive bottom unless a clamp changed
                        // the height; a mismatch is only logged.
                        if (TopOffset + RectHeight != rectRightBottom.Y)
                        {
                            log.Debug("Error during mouse move; Y does not match");
                        }
                        break;

                    case RectangleEdge.Right:
                        // Left 100, width 200, maximum 640 and deltaX +400 give width 600; because
                        // 100+600 >= 640, the width is cut to 540.
                        _width += deltaX;

                        if (LeftOffset + _width >= _maxImageWidth)
                        {
                            _width = _maxImageWidth - LeftOffset;
                        }
                        else if (RectWidth <= imageWidthNode.Min)
                        {
                            _width = (int)imageWidthNode.Min;
                        }
                        RectWidth = _width;
                        break;

                    case RectangleEdge.Bottom:
                        // Same as Right, using deltaY and the maximum image height.
                        _height += deltaY;
                        if (_height + TopOffset >= _maxImageHeight)
                        {
                            _height = _maxImageHeight - TopOffset;
                        }
                        else if (_height <= imageHeightNode.Min)
                        {
                            _height = (int)imageHeightNode.Min;
                        }
                        RectHeight = _height;

                        break;

                    default:
                        {
                            break;
                        }
                }

                // Offsets are written before the size. Each write is clamped with the node's
                // limits as they stand when it runs.
                UpdateImageOffsets();
                UpdateImageSize();
                UpdateTextInCanvas();
            }
            else
            {
                if (_isLeftButtonDraggingNewRect && e.LeftButton == MouseButtonState.Pressed)
                {
                    // The anchor and the pointer are opposite corners; the four cases below choose
                    // the top-left corner from the drag direction and clip to the canvas.
                    double width = Math.Abs(mouseLocation.X - startDrawingPoint.X);
                    double height = Math.Abs(mouseLocation.Y - startDrawingPoint.Y);

                    if (mouseLocation.X > startDrawingPoint.X && mouseLocation.Y > startDrawingPoint.Y)
                    {
                        //1. Scroll right bottom
                        LeftOffset = (int)startDrawingPoint.X;
                        TopOffset = (int)startDrawingPoint.Y;
                        Mouse.OverrideCursor = Cursors.ScrollSE;
                        if (width + LeftOffset > imgCamera.Width)
                        {
                            width = (int)imgCamera.Width - LeftOffset;
                        }
                        if (height + TopOffset > imgCamera.Height)
                        {
                            height = (int)imgCamera.Height - TopOffset;
                        }
                    }
                    else if (mouseLocation.X < startDrawingPoint.X && mouseLocation.Y > startDrawingPoint.Y)
                    {
                        //2. Scroll left bottom
                        LeftOffset = (int)mouseLocation.X;
                        TopOffset = (int)startDrawingPoint.Y;
                        Mouse.OverrideCursor = Cursors.ScrollSW;
                        if (height + TopOffset > imgCamera.Height)
                        {
                            height = (int)imgCamera.Height - TopOffset;
                        }
                        // A width larger than the anchor's X means the pointer went left of 0.
                        // Anchor X 30 and pointer -20 give width 50, which is cut to 30 with left
                        // pinned at 0.
                        if (width > startDrawingPoint.X)
                        {
                            width = (int)startDrawingPoint.X;
                            LeftOffset = 0;
                            TopOffset = (int)startDrawingPoint.Y;
                        }
                    }
                    else if (mouseLocation.X < startDrawingPoint.X && mouseLocation.Y < startDrawingPoint.Y)
                    {
                        //3. Scroll left top
                        LeftOffset = (int)mouseLocation.X;
                        TopOffset = (int)mouseLocation.Y;
                        Mouse.OverrideCursor = Cursors.ScrollNW;
                        if (width > startDrawingPoint.X)
                        {
                            width = (int)startDrawingPoint.X;
                            LeftOffset = 0;
                            TopOffset = (int)mouseLocation.Y >= 0 ? (int)mouseLocation.Y : 0;
                        }
                        // Same clipping at the top edge: the height stops at the anchor's Y and
                        // top is pinned at 0.
                        if (height > startDrawingPoint.Y)
                        {
                            height = (int)startDrawingPoint.Y;
                            LeftOffset = (int)mouseLocation.X >= 0 ? (int)mouseLocation.X : 0;
                            TopOffset = 0;
                        }
                    }
                    else if (mouseLocation.X > startDrawingPoint.X && mouseLocation.Y < startDrawingPoint.Y)
                    {
                        //4. Scroll right top
                        LeftOffset = (int)startDrawingPoint.X;
                        TopOffset = (int)(mouseLocation.Y);
                        Mouse.OverrideCursor = Cursors.ScrollNE;
                        if (width + LeftOffset > imgCamera.Width)
                        {
                            width = (int)imgCamera.Width - LeftOffset;
                        }
                        if (height > startDrawingPoint.Y)
                        {
                            height = (int)startDrawingPoint.Y;
                            LeftOffset = (int)(startDrawingPoint.X);
                            TopOffset = 0;
                        }
                    }

                    // If the pointer is level with the anchor on X or Y, no case matches. The
                    // offsets stay unchanged, the size becomes the distances (one of them 0), and
                    // ClampValue raises it to the node minimum when it is written.
                    RectWidth = (int)width;
                    RectHeight = (int)height;
                    UpdateImageOffsets();
                    UpdateImageSize();
                    UpdateTextInCanvas();
                }
                else if (e.RightButton == MouseButtonState.Pressed)
                {
                    if (_isRightButtonDraggingNewRectPosition)
                    {
                        if (startDraggingPoint.X == 0 && startDraggingPoint.Y == 0)
                        {
                            startDraggingPoint = mouseLocation;
                            return;
                        }
                        // Deltas from the previous point are cut so the rectangle stays inside the
                        // canvas: left 500, width 200, canvas 800 and deltaX +150 give deltaX 100
                        // and left 600.
                        int deltaX = (int)(mouseLocation.X - startDraggingPoint.X);
                        int deltaY = (int)(mouseLocation.Y - startDraggingPoint.Y);

                        // Prevention from moving outside the camera view port
                        if (startDraggingPoint.X + deltaX < 0)
                        {
                            deltaX = -(int)startDraggingPoint.X;
                        }
                        if (RectWidth + deltaX + LeftOffset > imgCamera.Width)
                        {
                            deltaX = (int)imgCamera.Width - RectWidth - LeftOffset;
                        }
                        if (startDraggingPoint.Y + deltaY < 0)
                        {
                            deltaY = -(int)startDraggingPoint.Y;
                        }
                        if (TopOffset + RectHeight + deltaY > imgCamera.Height)
                        {
                            deltaY = (int)imgCamera.Height - RectHeight - TopOffset;
                        }
                        // A floor at 0 covers any negative offset the checks above did not catch.
                        LeftOffset = (LeftOffset + deltaX) >= 0 ? LeftOffset + deltaX : 0;
                        TopOffset = (TopOffset + deltaY) >= 0 ? TopOffset + deltaY : 0;
                        // Stores the previous point for the next step, raised to 0 where it is
                        // negative.
                        startDraggingPoint = mouseLocation;
                        // Prevention from moving outside the camera view port
                        if (startDraggingPoint.X < 0)
                        {
                            startDraggingPoint.X = 0;
                        }
                        if (startDraggingPoint.Y < 0)
                        {
                            startDraggingPoint.Y = 0;
                        }
                        // A move drag writes only the offsets; the size stays unchanged.
                        UpdateImageOffsets();
                        UpdateTextInCanvas();
                    }
                }
                _skipCallBack = false;
            }
        }

        private void imgCamera_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Ends every drag mode, clears the cursor override and releases the capture taken in
            // MouseDown.
            _skipCallBack = false;
            if (_isLeftButtonDraggingNewRect)
            {
                _isLeftButtonDraggingNewRect = false;
            }
            if (_isRightButtonDraggingNewRectPosition || _isLeftButtonDraggingRectEdge)
            {
                _isRightButtonDraggingNewRectPosition = false;
                _isLeftButtonDraggingRectEdge = false;
            }
            Mouse.OverrideCursor = null;
            imgCamera.ReleaseMouseCapture();
        }

        private void imgCamera_MouseLeave(object sender, MouseEventArgs e)
        {
            // Only resets the cursor; a drag in progress continues because the mouse is captured.
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Writes each offset only when its node is writable. A rejected write is swallowed, and
        /// the properties keep the requested value until UpdateCaptureAreaRectangle re-reads the
        /// nodes.
        /// </summary>
        private void UpdateImageOffsets()
        {
            try
            {
                _skipCallBack = true;
                if (offsetXNode.IsWritable)
                {
                    offsetXNode.Value = (long)(ClampValue(LeftOffset, offsetXNode));
                }
                if (offsetYNode.IsWritable)
                {
                    offsetYNode.Value = (long)(ClampValue(TopOffset, offsetYNode));
                }
            }
            catch (Exception) { }
            finally { _skipCallBack = false; }
        }

        /// <summary>
        /// Width and height have separate try blocks, so a failed width write still lets the height
        /// be attempted.
        /// </summary>
        private void UpdateImageSize()
        {
            try
            {
                _skipCallBack = true;
                try
                {
                    long width = (long)(ClampValue(RectWidth, imageWidthNode));
                    imageWidthNode.Value = width;
                }
                catch (Exception) { }
                try
                {
                    long height = (long)(ClampValue(RectHeight, imageHeightNode));
                    imageHeightNode.Value = height;
                }
                catch (Exception) { }
            }
            catch (Exception) { }
            finally { _skipCallBack = false; }
        }

        /// <summary>
        /// A read-only node returns its current value. Otherwise the input is counted up to the
        /// next multiple of Increment (counted from 0, not from Min) and then limited to Min..Max.
        /// With Increment 4: 101 becomes 104, and 3 becomes 4, which Min 8 raises to 8.
        /// </summary>
        private int ClampValue(int inputVal, Integer node)
        {
            if (!node.IsWritable)
            {
                return (int)node.Value;
            }
            int minimum = (int)node.Increment;
            while (inputVal % minimum != 0)
            {
                inputVal++;
            }

            if (inputVal < node.Min)
            {
                return (int)node.Min;
            }
            if (inputVal > node.Max)
            {
                return (int)node.Max;
            }
            return inputVal;
        }

        /// <summary>
        /// Left 100, top 50, width 200 and height 100 show start (100,50), end columns and rows 299
        /// and 149, and dimensions 200 x 100.
        /// </summary>
        private void UpdateTextInCanvas()
        {
            // Show text information in page
            string startText = string.Format("Start: ({0},{1})", LeftOffset, TopOffset);
            string endText = string.Format("End:({0}.{1})", BottomXOffset, BottomYOffset);
            string dimensionText = string.Format("Dimensions: {0} x {1}", RectWidth, RectHeight);
            if (OnUpdateImageTextInformation != null)
            {
                OnUpdateImageTextInformation(startText + " " + endText, dimensionText);
            }
        }

        /// <summary>
        /// Centers using the cached size: canvas 1280x1024 with a 640x480 rectangle gives offsets
        /// 320 and 272. Each check skips its axis only when the rectangle is larger than the
        /// canvas.
        /// </summary>
        internal void SetCenterROI()
        {
            // Calculate center of capture screen          
            int tempX = ((int)imgCamera.Width - _width) / 2;
            if ((tempX + _width) <= imgCamera.Width)
            {
                LeftOffset = tempX;
            }
            int tempY = ((int)imgCamera.Height - _height) / 2;
            if ((tempY + _height) <= imgCamera.Height)
            {
                TopOffset = tempY;
            }
            UpdateImageOffsets();
            // Re-reads the nodes so the drawing shows any rounding ClampValue applied to the
            // written offsets.
            UpdateCaptureAreaRectangle();
            UpdateTextInCanvas();
        }

        internal void SetMaxROI()
        {
            try
            {
                // Callbacks are removed during these writes so the events they raise queue no
                // redraws. Offsets go to their minimum before Width and Height are set to the Max
                // they report at that moment.
                UnregisterCallbacks();
                if (offsetXNode.IsWritable)
                {
                    offsetXNode.Value = offsetXNode.Min;
                }
                if (offsetYNode.IsWritable)
                {
                    offsetYNode.Value = offsetYNode.Min;
                }
                if(imageWidthNode.IsWritable)
                {
                    imageWidthNode.Value = imageWidthNode.Max;
                }
                if (imageHeightNode.IsWritable)
                {
                    imageHeightNode.Value = imageHeightNode.Max;
                }
                UpdateCaptureAreaRectangle();
                UpdateTextInCanvas();
            }
            catch (Exception) { }
            finally
            {
                // Runs even when a write throws, so the control always listens to the nodes again.
                RegisterNodeCallbacks();
            }
        }
    }
}
