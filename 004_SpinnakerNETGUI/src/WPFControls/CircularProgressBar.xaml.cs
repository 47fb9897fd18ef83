using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace SpinnakerNET.GUI.WPFControls
{
    /// <summary>
    /// Interaction logic for CircularProgressBar.xaml
    /// </summary>
    internal partial class CircularProgressBar : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Both strings start empty, so the bound text blocks show nothing until a caller sets a
        /// message.
        /// </summary>
        private double _value = 0;
        private string _topMessage = "";
        private string _bottomMessage = "";

        public double Value
        {
            get { return _value; }
            set
            {
                // Change notification is raised on every assignment, even when the value is the
                // same.
                _value = value;
                //Updates the property and redraws
                OnPropertyChanged("Value");
            }
        }

        public string TopMessage
        {
            get { return _topMessage; }
            set
            {
                // The name passed below must match the binding path "TopMessage" in the XAML, or
                // the text never updates.
                _topMessage = value;
                //Updates the property and redraws
                OnPropertyChanged("TopMessage");
            }
        }

        public string BottomMessage
        {
            get { return _bottomMessage; }
            set
            {
                _bottomMessage = value;
                //Updates the property and redraws
                OnPropertyChanged("BottomMessage");
            }
        }

        public CircularProgressBar()
        {
            // This creates the named text blocks, so the Set methods below only work after
            // construction.
            InitializeComponent();
            //Important for the binding to work!
            this.DataContext = this;
        }

        /// <summary>
        /// Sets the visibility of the TopMessage textbox in the circular progress bar
        /// </summary>
        public void SetTopMessageBoxVisibility(Visibility visibility)
        {
            // Collapsed lets the Auto-height row shrink to zero; Hidden keeps the row's space.
            this.txt_TopMessage.Visibility = visibility;
        }

        /// <summary>
        /// Sets the visibility of the BottomMessage textbox in the circular progress bar
        /// </summary>
        public void SetBottomMessageBoxVisibility(Visibility visibility)
        {
            this.txt_BottomMessage.Visibility = visibility;
        }

        /// <summary>
        /// Sets the alignment of the TopMessage textbox within the textbox's coordinates
        /// </summary>
        public void SetTopMessageBoxAlignment(HorizontalAlignment alignment)
        {
            // Alignment applies within the grid row the text block occupies.
            this.txt_TopMessage.HorizontalAlignment = alignment;
        }

        /// <summary>
        /// Sets the alignment of the BottomMessage textbox within the textbox's coordinates
        /// </summary>
        public void SetBottomMessageBoxAlignment(HorizontalAlignment alignment)
        {
            this.txt_BottomMessage.HorizontalAlignment = alignment;
        }

        //INotifyPropertyChanged used to update the window
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string property)
        {
            // Stays null until a binding or listener subscribes.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }
    }
}
