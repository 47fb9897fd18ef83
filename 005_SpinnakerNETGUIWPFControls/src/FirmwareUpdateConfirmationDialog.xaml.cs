/*
 * Modal confirmation window that shows one device in a grid and lets the user pick a firmware
 * file. After it closes, callers read the choice through FilePath and Cancelled. Cancelled stays
 * true unless Start is pressed with a non-empty path.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;

using SpinnakerNET.GenApi;

namespace SpinnakerNET.GUI.WPFControls
{
  /// <summary>
  /// Interaction logic for FirmwareUpdateConfirmationDialog.xaml
  /// </summary>
  internal partial class FirmwareUpdateConfirmationDialog : Window
  {
    DeviceInformation _info;
    ObservableCollection<DeviceInformation> _infos = new ObservableCollection<DeviceInformation>();

    public FirmwareUpdateConfirmationDialog(DeviceInformation camInfo)
    {
      InitializeComponent();

      _info = camInfo;
      _infos.Add(_info);
      cameraGrid.Items.Add(_info);
    }

    private void btn_browse_Click(object sender, RoutedEventArgs e)
    {

      // Uses the WinForms file dialog. Only OK writes the chosen path into the text box, so
      // cancelling keeps any earlier path.
      System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog();
      dialog.Filter = "Firmware files (*.ez2,*.zim)|*.ez2;*.zim";
      dialog.Title = "Select firmware file";

      System.Windows.Forms.DialogResult result = dialog.ShowDialog();
      if (result != System.Windows.Forms.DialogResult.OK)
        return;

      this.txt_path.Text = dialog.FileName;

    }

    private void btn_start_Click(object sender, RoutedEventArgs e)
    {

      // An empty path asks whether to abort. Yes closes with Cancelled true; No returns and leaves
      // the window open for another try.
      if (txt_path.Text == null || txt_path.Text.Length == 0)
      {
        MessageBoxResult result = System.Windows.MessageBox.Show(
            string.Format("WARNING. {0}No firmware file specified!{0}Abort?", Environment.NewLine),
            string.Format("Firmware Update Notice "),
            System.Windows.MessageBoxButton.YesNo,
            System.Windows.MessageBoxImage.Asterisk);

        if (result != MessageBoxResult.Yes)
          return;

        _cancelled = true;
        Close();
        return;
      }
      _cancelled = false;
      Close();
    }

    public string FilePath
    {
      get
      {
        return this.txt_path.Text;
      }
    }

    /// <summary>
    /// Starts true, so closing the window any way other than a successful Start reads as cancelled.
    /// </summary>
    private bool _cancelled = true;
    public bool Cancelled
    {
      get
      {
        return _cancelled;
      }
    }

    private void btn_cancel_Click(object sender, RoutedEventArgs e)
    {
      _cancelled = true;
      Close();
    }
  }
}
