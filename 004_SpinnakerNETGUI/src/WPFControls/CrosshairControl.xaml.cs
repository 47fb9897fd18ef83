/*
 * Backs a crosshair settings dialog whose properties hold the line length, stroke thickness and
 * X/Y offsets. The window is its own binding source and raises PropertyChanged whenever a property
 * is set. Text box edits are re-validated on each change, and the OK button is enabled only while
 * all three boxes parse. OK copies the text box and slider values into the properties and closes
 * with DialogResult true. Cancel closes with DialogResult false and leaves the properties
 * unchanged.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace SpinnakerNET.GUI.WPFControls
{
    /// <summary>
    /// Interaction logic for CrosshairControl.xaml
    /// </summary>
    public partial class CrosshairControl : Window, INotifyPropertyChanged
    {
        private int _offsetX;
        private int _offsetY;
        private uint _length;
        private uint _thickness;

        public CrosshairControl(uint length, uint thickness, int offsetX = 0, int offsetY = 0)
        {
            InitializeComponent();
            // The window is its own DataContext, so XAML bindings read these properties directly
            // and refresh on NotifyPropertyChanged.
            this.DataContext = this;

            // The values are assigned through the properties, not the fields, so that bound
            // controls receive a change notification for each initial value.
            OffsetX = offsetX;
            OffsetY = offsetY;

            LineLength = length;
            StrokeThickness = thickness;

            // Both handlers set Topmost to true, so the window is put back on top whether it gains
            // or loses focus.
            Activated += MainWindow_Activated;
            Deactivated += MainWindow_Deactivated;
        }

        private void MainWindow_Activated(object sender, EventArgs e)
        {
            this.Topmost = true;
        }

        private void MainWindow_Deactivated(object sender, EventArgs e)
        {
            this.Topmost = true;
        }

        #region Public Properties

        public int OffsetX
        {
            get { return this._offsetX; }
            set
            {
                this._offsetX = value;
                this.NotifyPropertyChanged("OffsetX");
            }
        }

        public int OffsetY
        {
            get { return this._offsetY; }
            set
            {
                this._offsetY = value;
                this.NotifyPropertyChanged("OffsetY");
            }
        }

        public uint LineLength
        {
            get { return this._length; }
            set
            {
                this._length = value;
                this.NotifyPropertyChanged("LineLength");
            }
        }

        public uint StrokeThickness
        {
            get { return this._thickness; }
            set
            {
                this._thickness = value;
                this.NotifyPropertyChanged("StrokeThickness");
            }
        }

        #endregion

        #region Textbox Input Validation

        /// <summary>
        /// The stroke thickness must parse as uint, and both offsets must parse as int. For
        /// example, "-1" for thickness fails because uint.TryParse rejects negatives, while "-1"
        /// for an offset passes. Line length is not checked because it comes from a slider.
        /// </summary>
        private bool IsTextAllowed()
        {
            var isFromTextBox = (uint.TryParse(m_txt_strokeThickness.Text, out var isFromTextBox_result));
            var xOffset = (int.TryParse(m_txt_xOffset.Text, out var xOffset_result));
            var yOffset = (int.TryParse(m_txt_yOffset.Text, out var yOffset_result));

            bool isAllowed = true;
            isAllowed &= isFromTextBox;
            isAllowed &= xOffset;
            isAllowed &= yOffset;

            return isAllowed;
        }

        /// <summary>
        /// Lets a caller ask whether the current text would parse without first pressing OK.
        /// </summary>
        public bool CanClose
        {
            get { return IsTextAllowed(); }
        }

        /// <summary>
        /// Re-checks all three boxes on every text change, so btn_ok is disabled whenever any box
        /// holds text that would fail to parse.
        /// </summary>
        private void txtChanged(object sender, TextChangedEventArgs e)
        {
            btn_ok.IsEnabled = IsTextAllowed();
        }

        #endregion

        #region IPropertyChange

        public void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        private void OnButtonClick(object sender, RoutedEventArgs e)
        {
            // The Parse calls throw on bad text, so this handler depends on btn_ok being disabled
            // by txtChanged whenever the text is invalid.
            this.StrokeThickness = uint.Parse(this.m_txt_strokeThickness.Text);
            // The slider value is a double, and the uint cast drops the fraction, so 12.9 becomes
            // 12.
            this.LineLength = (uint)this.m_slider_lineLength.Value;
            this.OffsetX = int.Parse(this.m_txt_xOffset.Text);
            this.OffsetY = int.Parse(this.m_txt_yOffset.Text);

            DialogResult = true;
            Close();
        }

        private void OnButtonCancelClick(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            Close();
        }
    }
}
