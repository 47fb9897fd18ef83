using log4net;
using SpinnakerNET;
using SpinnakerNET.GUI;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Windows.Threading;

namespace SpinView
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary> 
    public partial class App : Application
    {
        /// <summary>
        /// Assigned on the splash thread before ResetSplashCreated is signalled, so it is set once
        /// OnStartup has passed its wait.
        /// </summary>
        static internal ISplashScreen splashScreen;

        /// <summary>
        /// Signals that the splash window exists; OnStartup blocks on it before loading the logging
        /// settings.
        /// </summary>
        ManualResetEvent ResetSplashCreated;
        Thread SplashThread;

        public App()
        {
            // The AppDomain handler sees exceptions from any thread. The dispatcher handler sees
            // those on the UI thread and can mark them handled.
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
            DispatcherUnhandledException += Application_DispatcherUnhandledException;
        }

        [HandleProcessCorruptedStateExceptions]
        void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            ShowCompactErrorDialog(e.ExceptionObject as Exception, "SpinnakerError");
        }

        /// <summary>
        /// Joins the message of the exception and of each inner exception, outermost first, one per
        /// line. A null exception gives an empty string.
        /// </summary>
        public static string GetAllExceptionMessages(Exception ex)
        {
            var errorMessages = new List<string>();
            for (var e = ex; e != null; e = e.InnerException)
            {
                errorMessages.Add(e.Message);
            }
            return string.Join(Environment.NewLine, errorMessages);
        }

        /// <summary>
        /// Reuses the internal Windows Forms grid error dialog through reflection. Each Find below
        /// expects the named control to exist; an empty result would throw when indexed.
        /// </summary>
        public void ShowCompactErrorDialog(Exception ex, string menuTitle)
        {
            string typeName = "System.Windows.Forms.PropertyGridInternal.GridErrorDlg";
            Type dialogType = typeof(System.Windows.Forms.Form).Assembly.GetType(typeName);
            // The dialog's constructor needs a PropertyGrid owner, so a new, unused one is passed.
            System.Windows.Forms.Form errorDialog = (System.Windows.Forms.Form)Activator.CreateInstance(dialogType, new object[] { new System.Windows.Forms.PropertyGrid() });
            // set text of GridErrorDlg window
            errorDialog.Text = menuTitle;
            // hide useless OK button
            var okButtons = errorDialog.Controls.Find("okBtn", true);
            okButtons[0].Visible = false;
            // change Cancel button text to OK
            var cancelButtons = errorDialog.Controls.Find("cancelBtn", true);
            // Copies the hidden OK button's caption, so the one remaining button reads OK.
            cancelButtons[0].Text = okButtons[0].Text;
            // add padding to main content area in GridErrorDlg to push down text
            var pictureBoxes = errorDialog.Controls.Find("pictureBox", true);
            ((System.Windows.Forms.PictureBox)pictureBoxes[0]).Padding = new System.Windows.Forms.Padding(0, 22, 0, 0);
            // show Exception message and stack trace
            // hide 'Details' button & set caption as 'Warning' if hardware trigger error is thrown
            if (ex as SpinnakerException != null && ((SpinnakerException)ex).ErrorCode == Error.SPINNAKER_ERR_NOT_IMPLEMENTED)
            {
                // Only a SpinnakerException with error code -1003 takes this path. Every other
                // exception, including non-Spinnaker ones, gets the error icon.
                var detailsButtons = errorDialog.Controls.Find("detailsBtn", true);
                detailsButtons[0].Visible = false;
                errorDialog.Text = "Application Warning";
            }
            // else show 'Error' icon
            else
            {
                ((System.Windows.Forms.PictureBox)pictureBoxes[0]).Image = System.Drawing.SystemIcons.Error.ToBitmap(); // icons are pretty small in compact form, so using .ToBitmap()
            }

            // Message shows every nested message, but Details shows only the outer stack trace.
            dialogType.GetProperty("Message").SetValue(errorDialog, GetAllExceptionMessages(ex), null);
            dialogType.GetProperty("Details").SetValue(errorDialog, ex.StackTrace, null);
            // finally show that bad boy and get out of here
            errorDialog.ShowDialog();
        }

        void Application_DispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            ShowCompactErrorDialog(e.Exception, "Application Exception");

            // Without this, WPF treats the exception as unhandled and the process terminates after
            // the dialog.
            e.Handled = true;
        }


        /// <summary>
        /// Creating a ManagedSystem tests whether the Spinnaker library loads. If it fails, the app
        /// exits before any splash or logging setup.
        /// </summary>
        protected override void OnStartup(StartupEventArgs e)
        {
            try
            {
                SpinnakerNET.ManagedSystem system = new SpinnakerNET.ManagedSystem(); //needed before log reading
                system.Dispose();
            }
            catch (Exception) //except any spinnaker related exceptions
            {
                // the program is exiting before setting up logging
                base.OnStartup(e);
                // Exit code 1 marks a failed start.
                this.Shutdown(1);
                return;
            }

            // show splash
            ResetSplashCreated = new ManualResetEvent(false);
            //Making a new STA thread
            SplashThread = new Thread(new ThreadStart(ShowSplash));
            //below two lines used to make a COM object(splash) that can be used by the main thread
            SplashThread.SetApartmentState(ApartmentState.STA);
            // A background thread, so the splash thread's dispatcher loop does not keep the
            // process alive.
            SplashThread.IsBackground = true;
            SplashThread.Name = "Splash Screen";

            //start the splash thread
            SplashThread.Start();
            //wait for resetsplash to signal which means wait till splash is created then move forward
            ResetSplashCreated.WaitOne();

            // From here on the splash window exists and splashScreen is set.
            try
            {
                // Check for a config file in the local folder first, otherwise use the embedded one
			if (File.Exists("SpinView_WPF.config"))
			{
				// A local config file takes precedence; the embedded one is used only when it is
				// absent.
				using (var stream = new StreamReader("SpinView_WPF.config"))
				{
				    log4net.Config.XmlConfigurator.Configure(stream.BaseStream);
				}
			}
			else
			{
                Assembly a = Assembly.GetExecutingAssembly();
                // The manifest resource name is the default namespace plus the file name. Renaming
                // either makes GetManifestResourceStream return null.
                string ResourceFile = "SpinView_WPF.SpinView_WPF.config";
                using (Stream stream = a.GetManifestResourceStream(ResourceFile))
                {
                    log4net.Config.XmlConfigurator.Configure(stream);
                }
  
			}

			// This configuration sets a global field in the logging context used for pretty printing values w/tab that otherwise would not align due to the differences in the variable names used in the same logging events                                                                 
			log4net.GlobalContext.Properties["tab"] = "\t"; // using tab instead of spaces makes the values align for both "Warnings: " , "Values: ", and "Defaults: "
		}
		catch(Exception)
		{ 	
		}

            // base.OnStartup raises the Startup event, so Application_Startup runs only after the
            // splash and logging setup.
            base.OnStartup(e);            
        }


        // SPLASH screen
        private void ShowSplash()
        {
            // Created on this STA thread, so the window belongs to this thread's dispatcher, not
            // the main one.
            SplashScreenWindow Splash = new SplashScreenWindow();
            splashScreen = (Splash as ISplashScreen);
            Splash.Show();
            // Must follow the assignment of splashScreen so the waiting main thread sees it set.
            ResetSplashCreated.Set(); //signalling the main thread to stop 
            //this will keep the splash thread alive
            System.Windows.Threading.Dispatcher.Run();
        }


        /// <summary>
        /// Handler for the Startup event declared in App.xaml; it is reached through
        /// base.OnStartup.
        /// </summary>
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            // Makes bindings format with the user's culture instead of WPF's en-US default.
            // OverrideMetadata throws if called twice for the same type.
            FrameworkElement.LanguageProperty.OverrideMetadata(
            typeof(FrameworkElement),
            new FrameworkPropertyMetadata(
            XmlLanguage.GetLanguage(System.Globalization.CultureInfo.CurrentCulture.IetfLanguageTag)));

            try 
            { 
                // On failure the error is shown and the main window is never created.
                SpinnakerNET.ManagedSystem system = new SpinnakerNET.ManagedSystem(); //needed before log reading
                system.Dispose();
            }
            catch (Exception except) 
            {
                // the program is exiting before setting up logging
                ShowCompactErrorDialog(except, "Startup Error"); 
                return; 
            } 

            new SpinView_WPF().Show();
        }
    }
}
