/*
 * Implements the splash contract on a WPF window, running each text and progress update through
 * the window's dispatcher so that callers on other threads can report load status.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace SpinView
{
    public partial class SplashScreenWindow : ISplashScreen
    {
        public SplashScreenWindow()
        {
            try
            {
                InitializeComponent();
            }
            catch (Exception)
            {
                // ignored
            }
        }

        public void AddMessage(string message)
        {
            Dispatcher.Invoke(() =>
            {
                UpdateMessageTextBox.Text = message;
            });
        }

        public void SetProgress(uint progress)
        {
            Dispatcher.Invoke(() =>
            {
                ProgressBar.Value = progress;
            });
        }

        public void LoadComplete()
        {
            // Ends the window's dispatcher message loop instead of closing the window.
            Dispatcher.InvokeShutdown();
        }

        private void SplashScreenWindow_OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // A left click only hides the window and leaves its dispatcher running.
            Hide();
        }
    }
}
