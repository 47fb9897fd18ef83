using System;
using System.Windows;

namespace SpinnakerNET.GUI.WPFControls
{
    /// <summary>
    /// The shading correction window: the camera's LensShadingCorrectionMode, with buttons that
    /// ask the host to start or stop streaming so that the correction can be seen.
    /// </summary>
    internal partial class ShadingControl : Window
    {
        /// <summary>Raised when the user asks to start streaming.</summary>
        public event EventHandler Start;

        /// <summary>Raised when the user asks to stop streaming.</summary>
        public event EventHandler Stop;

        public ShadingControl()
        {
            InitializeComponent();
        }

        /// <summary>Shows the camera's shading correction mode.</summary>
        public void Connect(IManagedCamera camera)
        {
            modeControl.Connect(camera.GetNodeMap(), "LensShadingCorrectionMode", "Shading correction");
        }

        private void StartButton_Click(object sender, RoutedEventArgs e)
        {
            Start?.Invoke(this, EventArgs.Empty);
        }

        private void StopButton_Click(object sender, RoutedEventArgs e)
        {
            Stop?.Invoke(this, EventArgs.Empty);
        }
    }
}
