using System.Globalization;
using System.Windows;

namespace SpinnakerNET.GUI.WPFControls
{
    /// <summary>
    /// Asks for the loupe's width, height and zoom ratio; ShowDialog is true when the user
    /// confirmed valid numbers.
    /// </summary>
    internal partial class LoupeControl : Window
    {
        public LoupeControl(double width, double height, double aspectRatio)
        {
            InitializeComponent();
            LoupeWidth = width;
            LoupeHeight = height;
            LoupeAspectRatio = aspectRatio;
            widthBox.Text = width.ToString(CultureInfo.CurrentCulture);
            heightBox.Text = height.ToString(CultureInfo.CurrentCulture);
            ratioBox.Text = aspectRatio.ToString(CultureInfo.CurrentCulture);
        }

        public double LoupeWidth { get; private set; }

        public double LoupeHeight { get; private set; }

        /// <summary>The part of the image the loupe shows, as a fraction of the loupe's size.</summary>
        public double LoupeAspectRatio { get; private set; }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            double width, height, ratio;
            if (!double.TryParse(widthBox.Text, out width) || !double.TryParse(heightBox.Text, out height)
                || !double.TryParse(ratioBox.Text, out ratio) || width <= 0 || height <= 0 || ratio <= 0)
            {
                MessageBox.Show(this, "Enter positive numbers.", Title, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            LoupeWidth = width;
            LoupeHeight = height;
            LoupeAspectRatio = ratio;
            DialogResult = true;
        }
    }
}
