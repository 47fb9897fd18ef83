using System;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using SpinnakerInstaller.Model;
using SpinnakerInstaller.View;
using SpinnakerInstaller.ViewModel;
using System.Windows.Threading;
using System.Windows;

namespace SpinnakerInstaller
{
    // SpinnakerBA is the bootstrapper.
    // Everything starts here.
    //
    public class SpinnakerBA : BootstrapperApplication
    {
        /// <summary>
        /// Captured on the thread that runs Run, so other code can marshal UI work back to it and
        /// shut it down to end the pump.
        /// </summary>
        public static Dispatcher BootstrapperDispatcher { get; private set; }
        public static BootstrapperApplicationModel Model { get; private set; }
        
        protected override void Run()
        {
            this.Engine.Log(LogLevel.Verbose, "Running the Spinnaker BA.");

            try
            {
                // get current dispatcher
                BootstrapperDispatcher = Dispatcher.CurrentDispatcher;

                // The model and view model are built before Detect so they are in place when the
                // engine starts raising detection events.
                BootstrapperApplicationModel bootstrapperApplicationModel = new BootstrapperApplicationModel(this);
                Model = bootstrapperApplicationModel;
                InstallViewModel ivm = new InstallViewModel(bootstrapperApplicationModel);
                this.Engine.Detect();

                // For 'Display.Full' and 'Display.Passive', the install UI is created.
                // The SpinnakerBA requires the message pump/dispatcher for creating the install UI.
                if (bootstrapperApplicationModel.Command.Display == Display.Passive || bootstrapperApplicationModel.Command.Display == Display.Full)
                {
                    this.Engine.Log(LogLevel.Verbose, "Creating the Spinnaker Installer UI.");

                    RootView rootView = new RootView(ivm);
                    rootView.Show();
                    // The model gets the window handle once the window is shown and the handle exists.
                    bootstrapperApplicationModel.SetWindowHandle(rootView);
                }
                                                              
                // Start the dispatcher unless it is already shutting down
                if (BootstrapperDispatcher.HasShutdownStarted || BootstrapperDispatcher.HasShutdownFinished)
                {
                    this.Engine.Log(LogLevel.Verbose, "Dispatcher shut down, Spinnaker BA exiting.");
                    this.Engine.Quit(bootstrapperApplicationModel.FinalResult);
                }
                else
                {
                    // Blocks here pumping messages until the dispatcher is shut down; only then
                    // does Quit pass FinalResult to the engine.
                    Dispatcher.Run();

                    // This line is executed when dispatchers are shut down
                    this.Engine.Quit(bootstrapperApplicationModel.FinalResult);
                }
            }
            catch (Exception e)
            {
                // Any failure is logged and ends the engine with a fatal error (1603).
                this.Engine.Log(LogLevel.Verbose, "Exception in BA occurred: " + e.Message);
                this.Engine.Quit(1603);
            }
        }
    }
}
