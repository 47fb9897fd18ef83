using SpinnakerNET.GUI.WinFormControls;
using System.Windows.Controls;

namespace SpinnakerNET.GUI.WPFControls
{
    /// <summary>
    /// Interaction logic for HistogramControl.xaml
    /// </summary>
    public partial class HistogramControl : UserControl
    {
        private HistogramControlInternal _internalControl;

        #region Constructor

        public HistogramControl()
        {
            InitializeComponent();

            // This is a Windows Forms control hosted in WPF through WindowsFormsHost.
            _internalControl = new HistogramControlInternal();
            _internalControl.Margin = new System.Windows.Forms.Padding(3);
            System.Windows.Forms.Integration.WindowsFormsHost formHost = new System.Windows.Forms.Integration.WindowsFormsHost();

            formHost.Child = _internalControl;
            formHost.Padding = new System.Windows.Thickness(30);
            Content = formHost;

            // A fixed size is set because the hosted WinForms content does not size this control
            // itself.
            this.Width = 740;
            this.Height = 600;

            //Have to cleanup the control before the dispatcher has finished closing due to Dispatcher.Invoke call in the control.
            //Dispatcher events are still accessible during the ShutDownStarted event.
            this.Dispatcher.ShutdownStarted += Dispatcher_ShutdownStarted;
        }

        private void Dispatcher_ShutdownStarted(object sender, System.EventArgs e)
        {
            // Every exception is swallowed, so a failed cleanup never stops the application from
            // shutting down.
            try
            {
                _internalControl.Cleanup();
            }
            catch (System.Exception)
            {
                //NullReferenceException can happen when closing onto another parent window.
                //Don't throw an unhandled exception here, since the user is just closing a window.
            }
        }

        #endregion

    }
}
