using log4net;
using Microsoft.Win32;
using OpenTK;
using OpenTK.Graphics;
using System;
using System.Collections;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Data;
using Point = System.Windows.Point;
using Path = System.Windows.Shapes.Path;
using System.IO;
using Forms = System.Windows.Forms;
using Headers = Microsoft.Win32;
using Canvas = System.Windows.Controls.Canvas;
using ComboBox = System.Windows.Controls.ComboBox;
using System.Linq;
using SpinnakerNET.GenApi;
using System.Collections.ObjectModel;
using Visibility = System.Windows.Visibility;

namespace SpinnakerNET.GUI.WPFControls
{
    /// <summary>
    /// Interaction logic for LUTControl.xaml
    /// </summary>
    public sealed partial class LUTControl : BaseClass
    {
        /// <summary>
        /// Log object used when exceptions are thrown.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(LUTControl));

        private IInteger m_indexNode;
        private IInteger m_valueNode;
        private IBool m_enableNode;
        private IRegister m_lutValueAll;

        #region Property/Field Declarations and Initialization

        #region Properties

        private bool _LUTEnabled;
        public bool LUTEnabled
        {
            get { return _LUTEnabled; }
            set
            {
                _LUTEnabled = value;
                NotifyPropertyChanged("LUTEnabled");
            }
        }

        private int _xStart;

        public int XStart
        {
            get { return _xStart; }
            set
            {
                _xStart = value;
                NotifyPropertyChanged("XStart");
            }
        }

        private int _xMiddle;

        public int XMiddle
        {
            get { return _xMiddle; }
            set
            {
                _xMiddle = value;
                NotifyPropertyChanged("XMiddle");
            }
        }

        private int _xEnd;

        public int XEnd
        {
            get { return _xEnd; }
            set
            {
                _xEnd = value;
                NotifyPropertyChanged("XEnd");
            }
        }

        private int _yMiddle;

        public int YMiddle
        {
            get { return _yMiddle; }
            set
            {
                _yMiddle = value;
                NotifyPropertyChanged("YMiddle");
            }
        }

        private int _yEnd;

        public int YEnd
        {
            get { return _yEnd; }
            set
            {
                _yEnd = value;
                NotifyPropertyChanged("YEnd");
            }
        }

        private int _width = 2048;

        public int GraphWidth
        {
            get { return _width; }
            set
            {
                _width = value;
                NotifyPropertyChanged("GraphWidth");
            }
        }

        private int _height = 512;

        public int GraphHeight
        {
            get { return _height; }
            set
            {
                _height = value;
                NotifyPropertyChanged("GraphHeight");
            }
        }

        #region Points Binding

        /// <summary>
        /// Contains the points that make up the polyLine.
        /// </summary>
        private ObservableCollection<Point> _points = new ObservableCollection<Point>();

        /// <summary>
        /// This is the points that represent the graph. This property should be bound to the Polyline.Points dependency property
        /// </summary>
        public ObservableCollection<Point> Points
        {
            get { return _points; }
            set
            {
                _points = value;
                NotifyPropertyChanged("Points");
            }
        }
        #endregion
        #endregion
        #region Private Fields

        #region Constants
        private const float MinPointRange = 10;

        /// <summary>
        /// The number of partitions that should be put in the grid.
        /// </summary>
        private const uint NumGridPartitions = 4;
        #endregion
        #region Variables

        private bool _disposed = false;
        /// <summary>
        /// The OpenFileDialog Frame
        /// </summary>
        private OpenFileDialog m_openFileDialog;
        /// <summary>
        /// The SaveFileDialog Frame
        /// </summary>
        private SaveFileDialog m_saveFileDialog;
        /// <summary>
        /// An array that contains the LUT entry values.
        /// </summary>
        private uint[] m_lutEntries = null;
        #endregion
        #endregion
        private ArrayList m_keyPoints = new ArrayList();
        /// <summary>
        /// When user left button down a mouse and move the cursor, this value keeps the current
        /// path of the cursor movement. We can later on add point to key points array based on
        /// this property <p />
        /// currentSelectedPoint.X = mouse position point
        /// </summary>
        private System.Windows.Point m_currentSelectedPoint = new System.Windows.Point();
        // The range of current selected point. It is used to
        // indicate the allowable position of current selected point
        // when user drags the point around. It only applied on modifying a point
        // not when setting a new point
        private float m_pointRangeMax = 0;
        private float m_pointRangeMin = 0;
        /// <summary>
        /// User can modify a point under draggin mode. We want user to stop on a point for some time
        /// before we draglly modify that point. This variable indicate if need to modify a point nor not
        /// </summary>
        private bool m_isCurrentlyMovingPoint = false;
        /// <summary>
        /// The current drawing style of the curve.
        /// </summary>
        private LineStyle _lineStyle = LineStyle.Free;
        /// <summary>
        /// A reference to the points that have been painted onto the Canvas. So that they can be removed later on.
        /// </summary>
        private List<Ellipse> _paintedKeyPoints;

        /// <summary>
        /// The current selected key point positions in array m_keyPoints
        /// </summary>
        private int m_currentSelectedPointPosition;
        /// <summary>
        /// Stop free mode to update lut entry when user triggers save / load lut entry feature.
        /// </summary>
        private bool m_stopUpdateEntries = false;

        private bool _skipCallBack;

        public LUTControl()
        {
            this.DataContext = this;
            this.InitializeComponent();

            _paintedKeyPoints = new List<Ellipse>();
            SetupAxisLabels();
            ResetLUTEntries();
            UpdatePointsOnUI();

            m_openFileDialog = new OpenFileDialog();
            m_openFileDialog.FileName = "lutdata";
            m_openFileDialog.Filter = "Look up table data files (*.lut)|*.lut";

            m_saveFileDialog = new SaveFileDialog();
            m_saveFileDialog.Filter = "Look up table data files (*.lut)|*.lut";
        }

        ~LUTControl()
        {
            Disconnect();
        }

        internal
LUTControl(LUTControl originalControl)
        {
            this.DataContext = this;
            InitializeComponent();

            _paintedKeyPoints = new List<Ellipse>();

            m_openFileDialog = new OpenFileDialog();
            m_openFileDialog.FileName = "lutdata";
            m_openFileDialog.Filter = "Look up table data files (*.lut)|*.lut";

            m_saveFileDialog = new SaveFileDialog();
            m_saveFileDialog.Filter = "Look up table data files (*.lut)|*.lut";

            SetMapper(originalControl.GetMapper());
            Connect(
                originalControl.NodeMap,
                originalControl.GetNodeToControl(),
                originalControl.GetControlNameLabel());
            SetNameLabelBoldness(originalControl.NameLabelBoldness);
            SetVisibility(originalControl.Visibility);
            SetControlID(originalControl.ControlID);
            SetMin(originalControl.GetMin());
            SetMax(originalControl.GetMax());
            SetControlNameLabel(originalControl.ControlNameLabel);
            SetNameLabelVisibility(originalControl.GetNameLabelVisibility());
            SetNameLabelBoldness(originalControl.GetNameLabelBoldness());
            try
            {
                SetToolTip(originalControl.GetToolTip());
            }
            catch { } // Do not catch if no tooltip found.
            SetMaximumControlSize(originalControl.GetMaximumControlSize());
            SetMinimumControlSize(originalControl.GetMinimumControlSize());
            SetControlHeight(originalControl.GetControlHeight());
            SetControlWidth(originalControl.GetControlWidth());
            SetRefreshTime(originalControl.GetRefreshTime());
            SetMargin(originalControl.GetMargin());
        }

        /// <summary>
        /// Releases all managed or unmanaged resources.
        /// </summary>
        /// <param name="disposing">
        /// Determines if the managed or unmanaged resources should be disposed.
        /// </param>
        /// <remarks>
        /// This function should be extended when something needs to be disposed.
        /// </remarks>
        protected override void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                }

                Disconnect();

                _disposed = true;
            }

            base.Dispose(disposing);
        }

        #region Connection to camera
        /// <summary>
        /// Connect this control to the associated node in the camera.
        /// </summary>
        /// <param name="nodemap">The nodemap.</param>
        /// <param name="nodename">The node name to which this control is connected.</param>
        /// <param name="namelabel">The display label for the control.</param>
        /// <remarks>
        /// The derived classes should call the base class Disconnect method.
        /// </remarks>
        public override void Connect(INodeMap nodemap, string nodename, string namelabel = "")
        {
            if (nodemap == null)
                throw new Exception("NodeMap is null.");

            try
            {
                _nodeMap = nodemap;

                m_enableNode = nodemap.GetNode<IBool>("LUTEnable");
                if (m_enableNode == null)
                {
                    IsEnabled = false;
                    _featureAvailable = false;
                    return;
                }
                LUTEnabled = m_enableNode.Value;

                m_indexNode = nodemap.GetNode<IInteger>("LUTIndex");
                m_valueNode = nodemap.GetNode<IInteger>("LUTValue");

                m_lutValueAll = nodemap.GetNode<IRegister>("LUTValueAll");

                chkEnableLUT.Connect(nodemap, "LUTEnable");
                cboLUTBanks.Connect(nodemap, "LUTSelector");


                // m_enableNode was already checked for null above; here it is re-checked together
                // with the other nodes. Any missing node makes the catch below mark the feature
                // unavailable, and Connect then throws.
                if (m_enableNode == null ||
                   m_indexNode == null ||
                   m_valueNode == null ||
                   m_lutValueAll == null ||
                   !m_enableNode.IsImplemented ||
                   !m_enableNode.IsAvailable)
                    throw new Exception(String.Format("LUT is not supported by current device"));

                if (m_indexNode.IsAvailable && m_valueNode.IsAvailable)
                {
                    // The canvas is sized one unit per possible index and value. Example: LUTIndex
                    // 0..1023 and LUTValue 0..4095 give a 1024 x 4096 canvas, so a mouse position
                    // maps directly to an entry and a value.
                    GraphHeight = (int)m_valueNode.Max - (int)m_valueNode.Min + 1;
                    GraphWidth = (int)m_indexNode.Max - (int)m_indexNode.Min + 1;
                    SetupAxisLabels();
                }

                if (LUTEnabled)
                {
                    OnLoadFromCamera();
                }

                RegisterGeniCamCallbacks();

                _featureAvailable = true;
            }
            catch (Exception e)
            {
                log.Debug("LUT feature is not available.", e);
                _featureAvailable = false;
            }

            // Serial number and model are fetched even on failure, so the exception message below
            // can carry the device prefix.
            if (String.IsNullOrWhiteSpace(_serialNumber))
                _serialNumber = RetrieveSerialNumber(nodemap);

            if (String.IsNullOrWhiteSpace(_deviceModelName))
                _deviceModelName = RetrieveModelName(nodemap);

            if (!_featureAvailable)
            {
                log.Debug(String.Format("{0}LUT is not supported by current device.", FormattedSerialNumber));
                throw new Exception(String.Format("{0}LUT is not supported by current device.", FormattedSerialNumber));
            }

            // Set only after a successful connect; Disconnect does nothing unless this flag is
            // true.
            _callbackRegistered = true;

            RegisterInterfaceEvents();
        }

        /// <summary>
        /// Releases the associated node.
        /// </summary>
        public override void Disconnect()
        {
            if (_callbackRegistered)
            {
                UnregisterGeniCamCallbacks();
                chkEnableLUT.Disconnect();
                cboLUTBanks.Disconnect();
                base.Disconnect();
            }
        }

        /// <summary>
        /// Register the event handlers to the associated node.
        /// </summary>
        private void RegisterGeniCamCallbacks()
        {
            if (m_enableNode != null)
                m_enableNode.Updated += new NodeEventHandler(enableNode_Updated);
            if (m_valueNode != null)
                m_valueNode.Updated += new NodeEventHandler(m_valueNode_Updated);

            _callbackRegistered = true;
        }

        /// <summary>
        /// Unregister the event handlers from the associated node.
        /// </summary>
        private void UnregisterGeniCamCallbacks()
        {
            if (_callbackRegistered)
            {
                if (m_enableNode != null)
                    m_enableNode.Updated -= new NodeEventHandler(enableNode_Updated);
                if (m_valueNode != null)
                    m_valueNode.Updated -= new NodeEventHandler(m_valueNode_Updated);

                _callbackRegistered = false;
            }
        }

        /// <summary>
        /// Event when the LUT Value has been updated
        /// </summary>
        /// <param name="node"></param>
        void m_valueNode_Updated(INode node)
        {
            // _skipCallBack guards against re-entry. Writing nodes here or in SaveToCamera_Click
            // raises Updated again, and the handler must not react to its own writes.
            if (_skipCallBack) return;
            if (!IsVisible) return;

            try
            {
                _skipCallBack = true;

                int index = 0;
                int value = 0;

                if (m_indexNode != null && m_indexNode.IsReadable)
                {
                    // Both values stay 0 when a node is unreadable, so entry 0 may be overwritten
                    // with 0. UpdateLutEntries does not bounds-check the index; an out-of-range
                    // index throws and is swallowed by the catch below.
                    index = (int)m_indexNode.Value;
                }

                if (m_valueNode != null && m_valueNode.IsReadable)
                {
                    value = (int)m_valueNode.Value;
                }

                UpdateLutEntries(index, value);

            }
            catch (Exception) { } // Do not update control
            finally
            {
                _skipCallBack = false;
            }
        }

        /// <summary>
        /// Event when the LUT Selector has been updated
        /// </summary>
        /// <param name="node"></param>
        void selectorNode_Updated(INode node)
        {
            if (_skipCallBack) return;
            if (!IsVisible) return;

            try
            {
                _skipCallBack = true;

                OnLoadFromCamera();
            }
            catch (Exception e)
            {
                log.Debug(e);
            } // Do not update control
            finally
            {
                _skipCallBack = false;
            }
        }

        /// <summary>
        /// Event when the LUT enable set to true or false
        /// </summary>
        /// <param name="node"></param>
        void enableNode_Updated(INode node)
        {
            if (_skipCallBack) return;
            if (!IsVisible) return;

            try
            {
                _skipCallBack = true;
                if (m_enableNode != null)
                {
                    if (m_enableNode.IsReadable)
                    {
                        LUTEnabled = m_enableNode.Value;

                        // The LUT range can change when the enable state changes, so the canvas is
                        // resized and the table reloaded.
                        if (m_indexNode.IsAvailable && m_valueNode.IsAvailable)
                        {
                            GraphHeight = (int)m_valueNode.Max - (int)m_valueNode.Min + 1;
                            GraphWidth = (int)m_indexNode.Max - (int)m_indexNode.Min + 1;
                            SetupAxisLabels();

                            OnLoadFromCamera();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                log.Debug(e);
            } // Do not update control
            finally
            {
                _skipCallBack = false;
            }
        }

        /// <summary>
        /// Determines if the device is big endian or little endian.
        /// </summary>
        /// <returns>True if the device is big endian.</returns>
        private bool DetermineDeviceEndianness()
        {
            bool isBigEndian = true;

            bool success = false;
            
            // Test for USB node
            // If not little endian, then it's big endian
            try
            {
                // A U3V capability node only exists on USB3 Vision devices, whose registers are
                // little-endian. When the lookup succeeds without throwing, the answer is final
                // even if the node is absent, so the GigE check below only runs when this lookup
                // throws.
                Integer node = _nodeMap.GetNode<Integer>("U3VCPCapability");
                if (node != null)
                    isBigEndian = false;
                success = true;
            }
            catch (Exception e)
            {
                log.Debug(e);
            }

            if (success)
                return isBigEndian;

            // Only Endianness available for GigE devices
            // Get the value for the 'Standard' endianness
            // The display name contains the string whereas the symbolic does not
            // Therefore, we are looking for the value of the display name with  
            // 'standard' in it.
            try
            {
                Enumeration node = _nodeMap.GetNode<Enumeration>("DeviceRegistersEndianness");
                long standardEndian = 0;
                // The symbolic names carry no hint of byte order, so the entry whose display name
                // contains "standard" is taken as the big-endian value. If no entry matches,
                // standardEndian stays 0 and is compared as such.
                foreach (EnumEntry entry in node.Entries)
                {
                    if (entry.DisplayName.ToLower().Contains("standard"))
                        standardEndian = entry.Value;
                }
                
                if (node.Value == standardEndian)
                    isBigEndian = true;
                else
                    isBigEndian = false;

                success = true;
            }
            catch (Exception e)
            {
                log.Debug(e);
            }

            if (success)
                return isBigEndian;
            else
                throw new SpinnakerException("Cannot determine device endianness.");
        }

        private void OnLoadFromCamera()
        {
            try
            {
                if(m_valueNode == null || !m_valueNode.IsReadable || !m_indexNode.IsReadable)
                {
                    return;
                }

                // LUTValueAll is read as raw bytes and packed as 4-byte unsigned entries; any
                // trailing bytes beyond a multiple of 4 are dropped by the integer division.
                byte[] tempLutEntries = new byte[m_lutValueAll.Length];
                uint[] lutEntries = new uint[tempLutEntries.Length / 4];

                m_lutValueAll.Read(ref tempLutEntries);

                bool isBigEndian = DetermineDeviceEndianness();

                // The device reports big-endian registers, so each 4-byte group is reversed before
                // BitConverter, which reads in the host's little-endian order. Example: bytes 00
                // 00 01 02 become 02 01 00 00 and decode as 258.
                if (isBigEndian) 
                    SwapSingles(tempLutEntries);
                for (int i = 0; i < tempLutEntries.Length; i += 4)
                {
                    lutEntries[i / 4] = BitConverter.ToUInt32(tempLutEntries, i);
                }
                
                SetLutEntries(lutEntries);

                UpdatePointsOnUI();
                
                log.Logger.Log(null, log4net.Core.Level.Notice, "LUT data loaded from device", null);
            }
            catch (Exception ex)
            {
                log.Error("There was a problem loading LUT data from device.", ex);
            }
        }

        /// <summary>
        /// Swaps singles bytes in data. Data is assumed
        /// be multiple of singles in length.
        /// </summary>
        /// <param name="data">Data array.</param>
        private static unsafe void SwapSingles(byte[] data)
        {
            int length = data.Length / 4;

            // Reverse the byte order of each single.
            fixed (byte* ptrToFirstByte = data)
            {
                byte* ptr = ptrToFirstByte;

                // Each pass reverses one 4-byte group in place (b0 b1 b2 b3 becomes b3 b2 b1 b0)
                // and leaves ptr at the start of the next group. Bytes beyond the last full group
                // are left untouched.
                while (length-- > 0)
                {
                    byte b = *ptr;
                    ptr++;

                    byte b2 = *ptr;
                    *ptr = *(ptr + 1);
                    ptr++;
                    *ptr = b2;
                    ptr++;

                    *(ptr - 3) = *ptr;
                    *ptr = b;
                    ptr++;
                }
            }
        }

        internal void UpdateControlStatus()
        {
            try
            {
                IValue val = _nodeMap.GetNode<IBool>("LUTEnable");
                //Disable Feature if camera does not support it.	
            }
            catch (Exception)
            {
                IsEnabled = false;
            }

        }
        #endregion

        public override void SetToolTip(string tooltip)
        {
            ToolTip = tooltip;
        }

        public override void SetControlNameLabel(String nameLabel)
        {
        }

        public override void SetNameLabelVisibility(Visibility visibility)
        {
        }

        public override void SetRefreshTime(int seconds)
        {
        }

        public override void Refresh()
        {
        }

        public override String GetToolTip()
        {
            return this.ToolTip.ToString();
        }
        public override String GetControlNameLabel()
        {
            return String.Empty;
        }
        public override Visibility GetNameLabelVisibility()
        {
            return this.Visibility;
        }
        #endregion

        #region Graph Functionality

        /// <summary>
        /// Set up the starting point, mid point and end point of axis
        /// </summary>
        private void SetupAxisLabels()
        {
            XStart = 0;
            XMiddle = GraphWidth / 2 - 1;
            XEnd = GraphWidth - 1;

            YMiddle = GraphHeight / 2 - 1;
            YEnd = GraphHeight - 1;
        }

        private void SetLutEntries(uint[] entries)
        {
            // Copies exactly GraphWidth entries from the device buffer, so the buffer must hold at
            // least that many; a shorter one throws IndexOutOfRangeException, which
            // OnLoadFromCamera catches and logs. Loaded data always switches the editor back to
            // free style.
            m_lutEntries = new uint[_width];
            for (uint i = 0; i < m_lutEntries.Length; i++)
            {
                m_lutEntries[i] = entries[i];
            }
            _lineStyle = LineStyle.Free;
        }

        /// <summary>
        /// Initialize the lut entry values to default value.
        /// </summary>
        private void ResetLUTEntries()
        {
            if (_width == 0)
            {
                log.Debug("Problem resetting LUT entries. Width is zero.");
                return;
            }

            // Builds the identity-like default curve scaled to the canvas. Example: width 1024 and
            // height 4096 give a slope of 4, so entry 10 is 40.
            float yMAxByWidth = (float)(_height / (float)_width);

            m_lutEntries = new uint[_width];
            // The user surface size may vary from _width x _height so scale output.
            for (int i = 0; i < m_lutEntries.Length; i++)
            {
                uint y = (uint)(i * yMAxByWidth);
                if (y < 0) y = 0;
                // With the slope below, y never exceeds (_width-1)*height/width, so this clamp is
                // a guard only. A uint is never below zero, so the check above it has no effect.
                if (y > _height) y = (uint)_height;
                m_lutEntries[i] = y;
            }
        }

        /// <summary>
        /// Synchronize the display with lut entries.
        /// Also draw the key points on the screen.
        /// </summary>
        private void UpdatePointsOnUI()
        {
            if (m_lutEntries == null) return;

            ObservableCollection<Point> points = new ObservableCollection<Point>();

            for (int i = 0; i < m_lutEntries.Length; i++)
            {
                points.Add(new Point(i, m_lutEntries[i]));
            }

            Points = points;

            if (_lineStyle != LineStyle.Free)
            {
                DrawKeyPoints();
            }
            else
            {
                ClearKeyPoints();
            }
        }

        /// <summary>
        /// Initialize the display axis after the lut control is loaded.
        /// This to initialize the canvas on which we paint the lut Wave form.
        /// </summary>
        void Window_Loaded(object sender, RoutedEventArgs e)
        {
            GeometryGroup lineGroup = new GeometryGroup();

            lineGroup.Children.Add(
                new LineGeometry(
                    new Point(0, 0),
                    new Point(canGraph.Width, 0)));
            Path path = new Path();
            path.StrokeThickness = 1;
            path.Stroke = Brushes.Black;
            path.Data = lineGroup;
            canGraph.Children.Add(path);

            GeometryGroup lineGroup2 = new GeometryGroup();

            lineGroup2.Children.Add(
                new LineGeometry(
                    new Point(0, 0),
                    new Point(0, canGraph.Height)));

            Path path2 = new Path();
            path2.StrokeThickness = 1;
            path2.Stroke = Brushes.Black;
            path2.Data = lineGroup2;
            canGraph.Children.Add(path2);
        }

        /// <summary>
        /// Remove the key points on UI. We should call this method before calling DrawKeyPoints(). Otherwise,
        /// the old points may be left on the screen.
        /// </summary>
        private void ClearKeyPoints()
        {
            foreach (Ellipse e in _paintedKeyPoints)
            {
                try
                {
                    canGraph.Children.Remove(e);
                }
                catch { }
            }
            _paintedKeyPoints.Clear();
        }

        /// <summary>
        /// Draw the key points on the screen which is used to guide user to modify curve shape.
        /// </summary>
        private void DrawKeyPoints()
        {
            ClearKeyPoints();

            foreach (Point p in m_keyPoints)
            {
                var ellipsePoint = new Ellipse();
                ellipsePoint.Fill = Brushes.Red;
                ellipsePoint.StrokeThickness = 2;
                ellipsePoint.Stroke = Brushes.Red;
                ellipsePoint.Width = 10;
                ellipsePoint.Height = 10;

                // Set position
                Canvas.SetTop(ellipsePoint, _height - p.Y - ellipsePoint.Height / 2);
                Canvas.SetLeft(ellipsePoint, p.X - ellipsePoint.Width / 2);
                canGraph.Children.Add(ellipsePoint);
                _paintedKeyPoints.Add(ellipsePoint);
            }
        }

        /// <summary>
        /// Update the key points based on the given control point numbers and current LUT entries.
        /// </summary>
        /// <param name="numOfKeyPoints">The number of control points.</param>
        private void UpdateKeyPoints(uint numOfKeyPoints)
        {
            m_keyPoints.Clear();

            float yMax = _height;

            for (int i = 0; i < numOfKeyPoints; i++)
            {
                // Samples the current table at evenly spaced indices. Example: 9 key points over
                // 1024 entries sample indices 0, 127, 255 and so on up to 1023. When
                // numOfKeyPoints is 0, the loop does not run.
                float y = (float)(m_lutEntries[((m_lutEntries.Length - 1) * i) / (numOfKeyPoints - 1)]);

                // For a single key point, numOfKeyPoints - 1 is 0, and the division on the line
                // above has already thrown DivideByZeroException; this check is reached only for
                // other values.
                if (numOfKeyPoints - 1 == 0 || yMax == 0)
                {
                    log.Debug(string.Format("Invalid data for new key point. numOfkeypoints == {0}, outputMax == {1}", numOfKeyPoints, yMax));
                    continue;
                }
                
                m_keyPoints.Add(
                    new Point(
                        (i * (_width - 1)) / (numOfKeyPoints - 1),
                        _height - (y * _height / yMax)));
            }
        }

        private int FindClosestPoint(float x)
        {
            int closestIndex = 0;

            for (int i = 1; i < m_keyPoints.Count; i++)
            {
                var distance = System.Math.Abs(((Point)m_keyPoints[i]).X - x);
                var currentDistance = System.Math.Abs(((Point)m_keyPoints[closestIndex]).X - x);

                if (distance < currentDistance)
                {
                    closestIndex = i;
                }
            }

            return closestIndex;
        }

        private void UpdateLutEntries(int index, int value)
        {
            if (m_lutEntries != null)
            {
                m_lutEntries[index] = (uint)value;
                UpdatePointsOnUI();
            }
        }

        /// <summary>
        /// This is very straight forward based on what spinView does.
        /// </summary>
        private void UpdateLutEntries()
        {
            if (m_keyPoints.Count < 2)
            {
                if (m_lutEntries != null)
                {
                    // Array.Initialize does not zero a uint array, so with fewer than two key
                    // points the entries are left as they were.
                    m_lutEntries.Initialize();
                }
            }
            else if (_lineStyle == LineStyle.Linear)
            {
                int currentKeyPoint = 0;
                Point startKeyPoint = (Point)m_keyPoints[currentKeyPoint];
                Point endKeyPoint = (Point)m_keyPoints[currentKeyPoint + 1];

                for (int i = 0; i <= m_lutEntries.Length - 1; i++)
                {
                    // get x value
                    int xValue = (i * _width / m_lutEntries.Length);

                    if (xValue < startKeyPoint.X)
                    {
                        m_lutEntries[i] = 0;
                        continue;
                    }
                    else if (xValue > endKeyPoint.X)
                    {
                        currentKeyPoint++;

                        if (currentKeyPoint < m_keyPoints.Count - 1)
                        {
                            startKeyPoint = (Point)m_keyPoints[currentKeyPoint];
                            endKeyPoint = (Point)m_keyPoints[currentKeyPoint + 1];
                        }
                        else
                        {
                            // Entries beyond the last key point are forced to 0, as are entries
                            // before the first one above.
                            m_lutEntries[i] = 0;
                            continue;
                        }
                    }

                    float deltaY = -((float)startKeyPoint.Y - (float)endKeyPoint.Y);

                    if (startKeyPoint.X - endKeyPoint.X == 0)
                    {
                        log.Debug("startKeyPoint.X == endKeyPoint.X! Abortn updating LUT Entries.");
                        return;
                    }

                    // Slope from screen-space Y converted back to value space. Example: start (0,
                    // 4096) and end (100, 3096) in a 4096-high graph give a value of 0 at x 0
                    // rising to 1000 at x 100.
                    float yValue = (float)(xValue - startKeyPoint.X) * deltaY / (float)(startKeyPoint.X - endKeyPoint.X);

                    m_lutEntries[i] = (uint)((int)yValue + _height - (int)startKeyPoint.Y);
                }
            }
            else if (_lineStyle == LineStyle.Spline)
            {
                #region Interpolate
                int numOfPoints = m_keyPoints.Count;

                float[] x = new float[numOfPoints];
                float[] y = new float[numOfPoints];

                for (int i = 0; i < numOfPoints; i++)
                {
                    x[i] = (float)((Point)m_keyPoints[i]).X;
                    y[i] = (float)((Point)m_keyPoints[i]).Y;
                }

                // The tangents are computed from the Y values alone, so the spline assumes the key
                // points are ordered by X.
                float[] tangents = MathUtilities.GetTangentPoints(y, numOfPoints);

                for (float j = x[0]; j <= x[numOfPoints - 1]; j++)
                {
                    // Every whole j from the first key X to the last is written, so both ends must
                    // lie in 0.._width-1. A value below zero is raised to zero before the cast to
                    // uint, and the clamp loop below limits values greater than _height.
                    int lutEntryIndex = Convert.ToInt32(j);

                    float yvalue = MathUtilities.SplineFunction(
                        x,
                        y,
                        tangents,
                        j,
                        numOfPoints);

                    m_lutEntries[lutEntryIndex] = (uint)System.Math.Max(0, _height - (int)yvalue);
                }

                #endregion

                Point startPoint = (Point)m_keyPoints[0];
                Point endPoint = (Point)m_keyPoints[m_keyPoints.Count - 1];

                // Make all non key points 0 along the path
                for (int i = 0; i < m_lutEntries.Length; i++)
                {
                    int xValue = (i * _width / m_lutEntries.Length);

                    if ((xValue < startPoint.X) || (xValue > endPoint.X))
                    {
                        m_lutEntries[i] = 0;
                    }
                    else if (m_lutEntries[i] < 0)
                    {
                        m_lutEntries[i] = 0;
                    }
                    else if (m_lutEntries[i] > _height)
                    {
                        m_lutEntries[i] = (uint)_height;
                    }
                }
            }
            else
            {
                log.Error(string.Format("{0}. Unexpected drawing mode.", _lineStyle));
            }
        }
        #endregion

        private void canGraph_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            float x = (float)e.GetPosition(canGraph).X;
            float y = (float)e.GetPosition(canGraph).Y;

            // While in free style drawing, lutEntries get updated through OnMouse callbacks
            if (_lineStyle == LineStyle.Free)
            {
                UpdatePointsOnUI();
                return;
            }

            // Remove the closest point being updated
            if (m_isCurrentlyMovingPoint)
            {
                // A press near an existing key point picks it up: the point is removed now, and
                // the dragged copy is re-inserted on release.
                var pos = FindClosestPoint(x);
                m_currentSelectedPoint = (Point)m_keyPoints[pos];
                m_keyPoints.RemoveAt(pos);
            }

            // Find the right position of point in key point collections
            // Collections in C++ is ordered and we dont have this ability here.
            // so we will have to look for the right position here.
            int i;
            for (i = 0; i < m_keyPoints.Count; i++)
            {
                double temp = ((Point)m_keyPoints[i]).X;
                if (temp > x)
                {
                    break;
                }
            }

            m_currentSelectedPointPosition = i;

            // Get allowed position for current selected point

            // beyond the left boundary
            if (i == 0)
            {
                m_pointRangeMin = 0;
                // With no key points left (a single point was lifted), m_keyPoints[0] throws here.
                m_pointRangeMax = (float)((Point)m_keyPoints[0]).X;
            }
            // beyond the right boundary
            else if (i > m_keyPoints.Count - 1)
            {
                // The range is inclusive, so a point may share X with a neighbour. The linear pass
                // then sees a zero-width segment and stops updating.
                m_pointRangeMax = _width;
                m_pointRangeMin = (float)((Point)m_keyPoints[i - 1]).X;
            }
            // with a left & right boundaries 
            else
            {
                m_pointRangeMax = (float)((Point)m_keyPoints[i]).X;
                m_pointRangeMin = (float)((Point)m_keyPoints[i - 1]).X;
            }

            UpdatePointsOnUI();
        }

        private void canGraph_MouseMove(object sender, MouseEventArgs e)
        {
            float x = (float)e.GetPosition(canGraph).X;
            float y = (float)e.GetPosition(canGraph).Y;

            if (x > _width)
            {
                x = _width;
            }
            else if (x < 0)
            {
                x = 0;
            }

            if (y > _height)
            {
                y = _height;
            }
            else if (y < 0)
            {
                y = 0;
            }

            // Free drawing style
            if (_lineStyle == LineStyle.Free)
            {
                Mouse.OverrideCursor = null;

                if ((e.LeftButton == MouseButtonState.Pressed) && !m_stopUpdateEntries)
                {
                    try
                    {
                        // Add a point to lut entries
                        // Interpolate from last valid position, to the current mouse position
                        int endPosition = (int)x;
                        // Fills every index from the last mouse X up to, but not including, the
                        // current X with the current Y, so fast drags leave no gaps. The entry at
                        // the current X is written on the next move. When x is clamped to _width,
                        // the loop can write at index _width, which throws and is logged.
                        for (int pos = (int)m_currentSelectedPoint.X; pos != endPosition; )
                        {
                            // The canvas is flipped by ScaleY=-1, so the mouse Y already equals
                            // the LUT value without conversion.
                            m_lutEntries[pos] = (uint)y;
                            if (pos > endPosition)
                            {
                                --pos;
                            }
                            else
                            {
                                ++pos;
                            }
                        }

                        m_currentSelectedPoint.X = (float)x;

                        UpdatePointsOnUI();
                    }
                    catch (Exception ex)
                    {
                        log.Debug(ex);
                    }
                }
                else
                {
                    m_currentSelectedPoint.X = x;
                    // With the button up, this records the start for the next drag. It also clears
                    // the pause flag set by file load or save, so drawing resumes only after a
                    // move with the button released.
                    m_stopUpdateEntries = false;
                }

                return;
            }


            // ---modify a point without add a new point to collections---
            if (m_keyPoints.Count == 0)
            {
                log.Debug("Key points count == 0");
                return;
            }

            // Find if we are able to insert this point as a new Key point.
            var distance = System.Math.Abs(((Point)m_keyPoints[FindClosestPoint(x)]).X - x);
            if (distance < MinPointRange)
            {
                m_isCurrentlyMovingPoint = true;
                Mouse.OverrideCursor = Cursors.SizeAll;
            }
            else
            {
                m_isCurrentlyMovingPoint = false;


                Mouse.OverrideCursor = Cursors.Cross;
            }

            // Modify the left & right bound according to the left & right point of this point.
            if (m_currentSelectedPointPosition != -1)
            {
                // x is clamped to 0.._width above, so it is never -1; only the _width case takes
                // effect.
                if (x == -1)
                {
                    m_currentSelectedPoint.X = 0;
                }
                else if (x == _width)
                {
                    m_currentSelectedPoint.X = _width - 1;
                }
                else
                {
                    m_currentSelectedPoint.X = x;
                }

                m_currentSelectedPoint.Y = _height - y;

                // Add point to the collection so that we can draw line thru them
                if (m_currentSelectedPoint.X <= m_pointRangeMax && m_currentSelectedPoint.X >= m_pointRangeMin)
                {
                    // The dragged point is inserted temporarily to preview the curve, then
                    // removed, so m_keyPoints holds it only after the button is released.
                    m_keyPoints.Insert(m_currentSelectedPointPosition, m_currentSelectedPoint);

                    Mouse.OverrideCursor = Cursors.SizeAll;

                    UpdateLutEntries();

                    // Remove point as it is no longer required.
                    m_keyPoints.Remove(m_currentSelectedPoint);
                    UpdatePointsOnUI();
                }
                else
                {
                    // Update display
                    UpdateLutEntries();
                    UpdatePointsOnUI();
                }
            }
        }

        private void canGraph_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // In free mode lutEntries are updated though OnMouse callbacks
            if (_lineStyle == LineStyle.Free)
            {
                Mouse.OverrideCursor = null;
                UpdatePointsOnUI();
                return;
            }

            if (m_currentSelectedPointPosition != -1 &&
                m_currentSelectedPoint.X <= m_pointRangeMax &&
                m_currentSelectedPoint.X >= m_pointRangeMin)
            {
                if (m_currentSelectedPoint.Y < 0)
                {
                    m_currentSelectedPoint.Y = 0;
                }
                else if (m_currentSelectedPoint.Y > _height)
                {
                    m_currentSelectedPoint.Y = _height;
                }

                m_keyPoints.Insert(m_currentSelectedPointPosition, m_currentSelectedPoint);
            }

            m_currentSelectedPointPosition = -1;

            // With fewer than two key points the curve cannot be interpolated, so the key points
            // are re-sampled from the current table.
            if (m_keyPoints.Count < 2)
            {
                UpdateKeyPoints(2);
            }

            UpdateLutEntries();

            Mouse.OverrideCursor = null;

            UpdatePointsOnUI();
        }

        private void canGraph_MouseLeave(object sender, MouseEventArgs e)
        {
            Mouse.OverrideCursor = null;
        }

        #region Button Methods

        /// <summary>
        /// Change the line style of lut entry waveform.
        /// </summary>
        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox comboBox = sender as ComboBox;

            switch (comboBox.SelectedIndex)
            {

                case 0:
                    _lineStyle = LineStyle.Free;
                    UpdateKeyPoints(0);
                    break;

                case 1:
                    _lineStyle = LineStyle.Linear;
                    // Nine evenly spaced key points are taken from the current curve, so switching
                    // style keeps its shape roughly.
                    UpdateKeyPoints(9);
                    UpdateLutEntries();
                    break;

                case 2:
                    _lineStyle = LineStyle.Spline;
                    UpdateKeyPoints(9);
                    UpdateLutEntries();
                    break;
            }

            UpdatePointsOnUI();
        }

        /// <summary>
        /// Reset lut entries to default values
        /// </summary>
        private void ResetButton_Click(object sender, RoutedEventArgs e)
        {
            ResetLUTEntries();
            UpdatePointsOnUI();
            // Setting the index raises SelectionChanged only when the value changes; if it is
            // already 0, the handler that clears the key points does not run.
            cbo_linestyle.SelectedIndex = 0;
        }

        /// <summary>
        /// Save Lut entry array to file.
        /// </summary>
        private void SaveToFile_Click(object sender, RoutedEventArgs e)
        {
            String filename = "TempLUT";

            m_saveFileDialog.FileName = filename + ".lut";
            if (m_saveFileDialog.ShowDialog() == true)
            {
                m_stopUpdateEntries = true;
                StreamWriter streamWriter;
                try
                {
                    streamWriter = new StreamWriter(m_saveFileDialog.FileName);
                }
                catch (UnauthorizedAccessException)
                {
                    Forms.MessageBox.Show("Cannot open the file. The access is unauthorized. Please contact administrator for more information.\n",
                                 "Error Opening File", Forms.MessageBoxButtons.OK, Forms.MessageBoxIcon.Error);
                    return;
                }
                catch (System.Security.SecurityException)
                {
                    Forms.MessageBox.Show("Cannot open the file due to security policy.\n", "SecurityException",
                                 Forms.MessageBoxButtons.OK, Forms.MessageBoxIcon.Error);
                    return;
                }
                catch (ArgumentException)
                {
                    Forms.MessageBox.Show("Cannot open the file. Invalid file name or mode.\n",
                                 "ArgumentException", Forms.MessageBoxButtons.OK, Forms.MessageBoxIcon.Error);
                    return;
                }
                catch (IOException)
                {
                    Forms.MessageBox.Show("Cannot open the file. Read file data failed.\n",
                                 "IOException", Forms.MessageBoxButtons.OK, Forms.MessageBoxIcon.Error);
                    return;
                }



                if (m_lutEntries == null)
                {
                    Forms.MessageBox.Show("Cannot Read LUT Entry file. Read file data failed\n",
                                 "Read Data Fail", Forms.MessageBoxButtons.OK, Forms.MessageBoxIcon.Error);
                    return;
                }

                // Writes one "index,value" line per entry, the format LoadFromFile_Click expects.
                for (uint i = 0; i < m_lutEntries.Length; i++)
                {
                    try
                    {
                        String lineToWrite = String.Format("{0},{1}", i, m_lutEntries[i]);
                        streamWriter.WriteLine(lineToWrite);
                    }
                    catch (FormatException)
                    {
                        streamWriter.Close();
                        Forms.MessageBox.Show("There was an argument which does not meet the parameter specifications. Aborting file write.",
                                     "FormatException", Forms.MessageBoxButtons.OK, Forms.MessageBoxIcon.Error);
                        break;
                    }
                    catch (IOException)
                    {
                        streamWriter.Close();
                        Forms.MessageBox.Show("Error writing the current string to file. Aborting file write.",
                                     "IOException", Forms.MessageBoxButtons.OK, Forms.MessageBoxIcon.Error);
                        break;
                    }
                    catch (ArgumentNullException)
                    {
                        streamWriter.Close();
                        Forms.MessageBox.Show("Error writing to file. The current string is null. Aborting file write",
                                     "ArgumentNullException", Forms.MessageBoxButtons.OK, Forms.MessageBoxIcon.Error);
                        break;
                    }
                }
                streamWriter.Close();
            }
        }

        /// <summary>
        /// Load LUT entry data from file, which are previously saved, to LUT selector.
        /// </summary>
        private void LoadFromFile_Click(object sender, RoutedEventArgs e)
        {
            StreamReader streamReader;

            if (m_openFileDialog.ShowDialog() == true)
            {
                m_stopUpdateEntries = true;

                try
                {
                    streamReader = new StreamReader(m_openFileDialog.FileName);
                }
                catch (UnauthorizedAccessException)
                {
                    Forms.MessageBox.Show("Cannot open the file. The access is unauthorized.\n Please contact administrator for more information.\n",
                                 "UnauthorizedAccessException", Forms.MessageBoxButtons.OK, Forms.MessageBoxIcon.Error);
                    return;
                }
                catch (System.Security.SecurityException)
                {
                    Forms.MessageBox.Show("Cannot open the file due to security policy\n", "SecurityException",
                                 Forms.MessageBoxButtons.OK, Forms.MessageBoxIcon.Error);
                    return;
                }
                catch (ArgumentException)
                {
                    Forms.MessageBox.Show("Cannot open the file. Invalid file name or mode\n",
                                 "ArgumentException", Forms.MessageBoxButtons.OK, Forms.MessageBoxIcon.Error);
                    return;
                }
                catch (IOException)
                {
                    Forms.MessageBox.Show("Cannot open the file. Read file data failed\n",
                                 "IOException", Forms.MessageBoxButtons.OK, Forms.MessageBoxIcon.Error);
                    return;
                }


                // Reads exactly m_lutEntries.Length lines. Missing or unparsable lines give 0,
                // extra lines are ignored, and each line's index must equal its position.
                for (uint lutEntryIndex = 0; lutEntryIndex < m_lutEntries.Length; lutEntryIndex++)
                {
                    uint index = 0;
                    uint value = 0;
                    string line;
                    line = streamReader.ReadLine();

                    // This only runs after a dialog is confirmed; m_stopUpdateEntries keeps the
                    // mouse-up that follows the dialog's closing click from drawing a stray line.
                    if (line == null)
                    {
                        m_lutEntries[lutEntryIndex] = 0;
                        continue;
                    }
                    String[] textData = line.Split(',');

                    if (textData.Length != 2)
                    {
                        Forms.MessageBox.Show("Required format not found. Aborting file load.",
                                     "Error reading LUT data from file", Forms.MessageBoxButtons.OK, Forms.MessageBoxIcon.Error);
                        streamReader.Close();
                        return;
                    }


                    try
                    {
                        index = Convert.ToUInt32(textData[0]);
                        value = Convert.ToUInt32(textData[1]);
                    }
                    catch (Exception)
                    {
                        m_lutEntries[lutEntryIndex] = 0;
                        continue;
                    }

                    // Detect anomalies in data
                    if (index < 0 || index >= m_lutEntries.Length || index != lutEntryIndex)
                    {
                        Forms.DialogResult result = Forms.MessageBox.Show(
                            "LUT data appears to be invalid\r\n. Do you wish to abort file load.",
                            "Invalid LUT data detected",
                            Forms.MessageBoxButtons.YesNo,
                            Forms.MessageBoxIcon.Error);

                        if (result == Forms.DialogResult.No)
                        {
                            m_lutEntries[lutEntryIndex] = 0;   
                            continue;
                        }

                        streamReader.Close();
                        return;
                    }

                    m_lutEntries[lutEntryIndex] = value;
                }

                streamReader.Close();
                UpdatePointsOnUI();
                // Loaded data has no key points, so the editor returns to free style.
                cbo_linestyle.SelectedIndex = 0;
            }
        }

        private void LoadFromCamera_Click(object sender, RoutedEventArgs e)
        {
            OnLoadFromCamera();
        }

        private void SaveToCamera_Click(object sender, RoutedEventArgs e)
        {
            if (m_lutEntries == null) return;

            // Per-entry writes would otherwise raise m_valueNode_Updated once per index. The
            // callbacks are also detached, and re-attached in finally whether or not the write
            // succeeds.
            _skipCallBack = true;
            try
            {

                Mouse.OverrideCursor = Cursors.Wait;

                UnregisterGeniCamCallbacks();

                // Entries are written one at a time through LUTIndex and LUTValue, not through
                // LUTValueAll. Values that are out of range for the node throw and stop the loop,
                // leaving the device partly updated.
                for (uint i = 0; i < m_lutEntries.Length; i++)
                {
                    m_indexNode.Value = i;
                    m_valueNode.Value = m_lutEntries[i];
                }

                log.Logger.Log(null, log4net.Core.Level.Notice, "LUT data has been saved to device", null);
            }
            catch (SpinnakerException se)
            {
                log.Error("Problem setting LUT Value.", se);
            }
            catch (Exception ex)
            {
                log.Error("Problem setting LUT Value.", ex);
            }
            finally
            {
                RegisterGeniCamCallbacks();

                // Restore previous cursor.
                Mouse.OverrideCursor = null;
            }

            _skipCallBack = false;
        }

        #endregion
    }
}
