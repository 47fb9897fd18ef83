/*
 * Copies a file between disk and a camera through the GenICam file access nodes: download saves
 * the device file chosen in the selector to a path the user picks, and upload writes a disk file
 * into it. Connect must succeed first, because it fills the node fields that every transfer method
 * reads and decides which buttons and the flash check box can be used. Each button click swaps the
 * group box content for a progress bar, disables the control, raises the starting event and runs a
 * BackgroundWorker. Its DoWork opens the device file, moves data in chunks of FileAccessLength
 * bytes through the FileAccessBuffer register, then closes the file. The completion handler raises
 * the finished event and restores the panel, while TLParamsLocked updates enable or disable the
 * whole control.
 */
using log4net;
using SpinnakerNET;
using SpinnakerNET.GenApi;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using Visibility = System.Windows.Visibility;


namespace SpinnakerNET.GUI.WPFControls
{
    /// <summary>
    /// Logic for FileAccessControl.xaml
    /// used to control what file(s) to access, execute file operation and read/write file operation result.
    /// </summary>
    public partial class FileAccessControl : BaseClass
    {
        
        /// <summary>
        /// One logger is shared by every instance, so each message starts with
        /// FormattedSerialNumber to tell cameras apart in a single log.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(FileAccessControl));
        #region Nodes
        /// <summary>
        /// GenICam feature names looked up in Connect. A null result for any of the six core file
        /// nodes makes Connect treat the device as lacking file access.
        /// </summary>
        private const string _fileSelectorNodeName = "FileSelector";
        private const string _fileOpenModeNodeName = "FileOpenMode";
        private const string _fileAccessOffsetNodeName = "FileAccessOffset";
        private const string _fileAccessLengthNodeName = "FileAccessLength";
        private const string _fileOperationStatusNodeName = "FileOperationStatus";
        private const string _fileOperationResultNodeName = "FileOperationResult";
        private const string _fileSizeNodeName = "FileSize";
        private const string _fileOperationSelectorNodeName = "FileOperationSelector";
        private const string _fileOperationExecuteNodeName = "FileOperationExecute";
        private const string _fileAccessBufferNodeName = "FileAccessBuffer";
        private const string _fileWriteToFlashNodeName = "FileWriteToFlash";
        private const string _fileSystemCommandSelectorNodeName = "FileSystemCommand";
        private const string _fileSystemCommandExecuteNodeName = "FileSystemCommandExecute";
        /// <summary>
        /// The first name is a string node that supplies the default save name on download and
        /// receives the file name after upload. The second is the entry name inside FileSelector
        /// that turns that behaviour on.
        /// </summary>
        private const string _inferenceNetworkName = "InferenceNetworkName";
        private const string _inferenceFileSetName = "InferenceNetwork";

        // File Access Node objects
        private IEnum _fileSelectorNode;
        private IEnum _fileOpenModeNode;
        private IInteger _fileAccessOffsetNode;
        /// <summary>
        /// Serves as the chunk size for each read or write. On the last upload chunk it is lowered
        /// to the number of bytes still left.
        /// </summary>
        private IInteger _fileAccessLengthNode;
        private IEnum _fileOperationStatusNode;
        /// <summary>
        /// Holds how many bytes the last read or write actually moved. Download uses it to trim the
        /// buffer, and upload uses it to work out how much is left.
        /// </summary>
        private IInteger _fileOperationResultNode;
        private IInteger _fileSizeNode;
        private IEnum _fileOperationSelectorNode;
        private ICommand _fileOperationExecuteNode;
        /// <summary>
        /// The register that carries one chunk of file data each way. Its Length is the upper bound
        /// that FileAccessLength is raised to before a transfer.
        /// </summary>
        private IRegister _fileAccessBufferNode;
        /// <summary>
        /// Optional. When present, its writability sets the initial enabled state, and a value of 1
        /// later disables the control through TLParamsLocked_Updated.
        /// </summary>
        private IInteger _TLParamsLocked;
        // File Access Node objects for File System Commands.
        private IBool _fileWriteToFlashNode;  // Write to Flash
        private IEnum _fileSystemCommandSelectorNode;   // Select a System Command
        private ICommand _fileSystemCommandExecuteNode; // Execute an operation
        #endregion

        /// <summary>
        /// A new bar is built on each button click and updated by the progress handlers. While a
        /// transfer runs, the control is disabled, so only one bar is live at a time.
        /// </summary>
        private CircularProgressBar _circularProgressBar;

        /// <summary>
        /// Raised on the UI thread: the starting event from the click handlers before the worker
        /// runs, and the finished event from the completion handlers. Subscribers attach through
        /// the Register and Unregister methods below.
        /// </summary>
        private event GUIFactory.DeviceFileAccessEventHandler OnDeviceFileAccessStarting;
        private event GUIFactory.DeviceFileAccessEventHandler OnDeviceFileAccessFinished;

        #region Dependency props
        /// <summary>
        /// Starts collapsed, and Connect or a selector change makes it visible only when
        /// FileWriteToFlash is both readable and writable. The setter raises NotifyPropertyChanged
        /// so bound views follow.
        /// </summary>
        private System.Windows.Visibility isWriteToDDRAvailable = System.Windows.Visibility.Collapsed;
        public System.Windows.Visibility IsWriteToDDRAvailable
        {
            get { return isWriteToDDRAvailable; }
            set
            {
                isWriteToDDRAvailable = value;
                NotifyPropertyChanged("IsWriteToDDRAvailable");
            }
        }

        /// <summary>
        /// Set together with the visibility property, so the check box is enabled exactly when it
        /// is shown.
        /// </summary>
        private bool isWriteToDDREnabled = false;
        public bool IsWriteToDDREnabled
        {
            get { return isWriteToDDREnabled; }
            set
            {
                isWriteToDDREnabled = value;
                NotifyPropertyChanged("IsWriteToDDREnabled");
            }
        }
        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        public FileAccessControl()
        {
            // Initialize the control and its components.
            InitializeComponent();
        }

        /// <summary>
        /// Connects Control to device.
        /// </summary>
        /// <param name="nodemap">Device's nodemap.</param>
        /// <param name="nodeName">Feature name.</param>
        /// <param name="namelabel">Feature name's label.</param>
        public override void Connect(INodeMap nodemap, string nodename, string namelabel = "")
        {
            // A null nodemap is rejected before the try block, so it surfaces as an exception
            // rather than through the quiet unsupported path below.
            if (nodemap == null)
            {
                throw new Exception(
                    "NodeMap is null.");
            }

            // Check node availability.
            try
            {
                //
                // File Access Node Objects - GenICam required
                //
                _nodeMap = nodemap;
                _fileSelectorNode = nodemap.GetNode<IEnum>(_fileSelectorNodeName);
                _fileOpenModeNode = nodemap.GetNode<IEnum>(_fileOpenModeNodeName);
                _fileAccessOffsetNode = nodemap.GetNode<IInteger>(_fileAccessOffsetNodeName);
                _fileAccessLengthNode = nodemap.GetNode<IInteger>(_fileAccessLengthNodeName);
                _fileOperationStatusNode = nodemap.GetNode<IEnum>(_fileOperationStatusNodeName);
                _fileOperationResultNode = nodemap.GetNode<IInteger>(_fileOperationResultNodeName);
                _fileSizeNode = nodemap.GetNode<IInteger>(_fileSizeNodeName);
                _fileOperationSelectorNode = nodemap.GetNode<IEnum>(_fileOperationSelectorNodeName);
                _fileOperationExecuteNode = nodemap.GetNode<ICommand>(_fileOperationExecuteNodeName);
                _fileAccessBufferNode = nodemap.GetNode<IRegister>(_fileAccessBufferNodeName);
                //
                // FileAccess File System Command Node Objects - GenICam required for File System Commands.
                //
                _fileWriteToFlashNode = nodemap.GetNode<IBool>(_fileWriteToFlashNodeName);
                _fileSystemCommandSelectorNode = nodemap.GetNode<IEnum>(_fileSystemCommandSelectorNodeName);
                _fileSystemCommandExecuteNode = nodemap.GetNode<ICommand>(_fileSystemCommandExecuteNodeName);

                _TLParamsLocked = nodemap.GetNode<IInteger>("TLParamsLocked");

                // FileAccessOffset, FileAccessLength, FileOperationResult and FileSize are not
                // part of this check, yet the transfer workers read them directly.
                if (
                    _fileSelectorNode == null ||
                    _fileOpenModeNode == null ||
                    _fileOperationStatusNode == null ||
                    _fileOperationSelectorNode == null ||
                    _fileOperationExecuteNode == null ||
                    _fileAccessBufferNode == null)
                {
                    // This exception is caught by the bare catch at the end of this try, which
                    // only clears _featureAvailable. The caller instead receives the
                    // serial-prefixed exception thrown further down.
                    this.IsEnabled = false;
                    _featureAvailable = false;
                    throw new Exception(string.Format("FileAccess is not supported by current device"));
                }
                //
                // File Access Node objects GUI
                //   Control button state
                //   Define read/write control button visibility
                //
                if (_fileOpenModeNode != null &&
                    _fileOpenModeNode.IsReadable)
                {
                    // Upload needs the Write entry of FileOpenMode and download needs the Read
                    // entry. Each button is enabled only when its entry is readable on the device.
                    IEnumEntry uploadEntry = _fileOpenModeNode.GetEntryByName("Write");
                    if (uploadEntry.IsReadable)
                    {
                        btn_upload.IsEnabled = true;
                    }
                    else
                    {
                        btn_upload.IsEnabled = false;
                    }

                    IEnumEntry downloadEntry = _fileOpenModeNode.GetEntryByName("Read");
                    if (downloadEntry.IsReadable)
                    {
                        btn_download.IsEnabled = true;
                    }
                    else
                    {
                        btn_download.IsEnabled = false;
                    }
                }
                else
                {
                    btn_upload.IsEnabled = false;
                    btn_download.IsEnabled = false;
                }

                //
                // File System Command GUI
                //   Define file system command check box visibility
                //
                try
                {
                    // Both readable and writable are required because the check box handlers both
                    // read and set the node.
                    if (_fileWriteToFlashNode != null &&
                        _fileWriteToFlashNode.IsWritable &&
                        _fileWriteToFlashNode.IsReadable)
                    {
                        IsWriteToDDRAvailable = System.Windows.Visibility.Visible;
                        IsWriteToDDREnabled = true;
                        // The check box shows the opposite of FileWriteToFlash: checked means the
                        // data is not written to flash.
                        chk_writeToDDR.IsChecked = !_fileWriteToFlashNode.Value;
                    }
                    else
                    {
                        IsWriteToDDRAvailable = System.Windows.Visibility.Collapsed;
                        IsWriteToDDREnabled = false;
                    }
                }
                catch (SpinnakerException se)
                {
                    log.Error(FormattedSerialNumber + "There was a problem reading Write To Flash node.", se);
                    // Rethrowing lands in the outer bare catch, so a Write To Flash read failure
                    // also marks the whole feature as unavailable.
                    throw se;
                }
                //
                // Node Connect
                //
                cboFileSelector.Connect(nodemap, _fileSelectorNodeName);
                // The combo box hides its own label because the group box header carries the
                // control's name.
                cboFileSelector.NameLabelVisibility = Visibility.Collapsed;
                _featureAvailable = true;
            }
            catch
            {
                // Any failure in node lookup, button setup or selector connection ends here. The
                // exception is dropped and handled by the _featureAvailable check further down.
                _featureAvailable = false;
            }
            //
            // Retrieve Serial Number
            //
            if (string.IsNullOrWhiteSpace(_serialNumber))
            {
                // Serial number and model are fetched even when the feature is missing, so the
                // exception below still carries the serial prefix.
                _serialNumber = BaseClass.RetrieveSerialNumber(nodemap);
            }
            //
            // Retrieve Model Name
            //
            if (string.IsNullOrWhiteSpace(_deviceModelName))
            {
                _deviceModelName = BaseClass.RetrieveModelName(nodemap);
            }
            //
            // If feature not available, throw exception.
            //
            if (_featureAvailable == false)
            {
                // Runs after the node lookup failed. Returning here by exception means no event
                // handlers or GenICam callbacks get registered for an unsupported device.
                log.Debug(
                    FormattedSerialNumber +
                    "FileAccess is not supported by current device.");
                throw new Exception(
                    FormattedSerialNumber +
                    "FileAccess is not supported by current device.");
            }
            // Interface events and the TLParamsLocked callback are hooked only after all checks
            // pass, and Disconnect unhooks them.
            RegisterInterfaceEvents();

            RegisterGenICamCallbacks();

            //
            // Control Locking.
            //
            if (_TLParamsLocked != null)
            {
                // Sets only the initial state. Later changes come from TLParamsLocked_Updated,
                // which uses the node's value rather than its writability.
                IsEnabled = _TLParamsLocked.IsWritable;
            }
        }

        /// <summary>
        /// Disconnect the Control.
        /// </summary>
        public override void Disconnect()
        {
            // The combo box is disconnected and callbacks removed before base.Disconnect runs, so
            // no node callback fires into a control whose base state is being torn down.
            cboFileSelector.Disconnect();
            UnregisterGenICamCallbacks();
            UnregisterInterfaceEvents();
            base.Disconnect();
        }

       
        private void RegisterGenICamCallbacks()
        {
            if (_TLParamsLocked != null)
            {
                // The flag lets UnregisterGenICamCallbacks remove the handler only when it was
                // actually added.
                _TLParamsLocked.Updated += new NodeEventHandler(TLParamsLocked_Updated);
                _callbackRegistered = true;
            }
        }

        /// <summary>
        /// Register an event to indicate that a change of state is starting.
        /// </summary>
        /// <param name="handler">GUIFactory.DeviceFileAccessEventHandler</param>
        public void RegisterFileAccessStartingEvent(GUIFactory.DeviceFileAccessEventHandler handler)
        {
            // Multicast: registering the same handler twice makes it run twice per transfer, and
            // each Unregister call removes one of those copies.
            OnDeviceFileAccessStarting += handler;
        }

        /// <summary>
        /// Register an event to indicate that a change of state has finished.
        /// </summary>
        /// <param name="handler">GUIFactory.DeviceFileAccessEventHandler</param>
        public void RegisterFileAccessFinishedEvent(GUIFactory.DeviceFileAccessEventHandler handler)
        {
            OnDeviceFileAccessFinished += handler;
        }

        /// <summary>
        /// Un-register the event to indicate that a change of state has started.
        /// </summary>
        /// <param name="handler">GUIFactory.DeviceFileAccessEventHandler</param>
        public void UnregisterFileAccessStartingEvent(GUIFactory.DeviceFileAccessEventHandler handler)
        {
            OnDeviceFileAccessStarting -= handler;
        }

        /// <summary>
        /// Un-register the event to indicate that a change of state has finished.
        /// </summary>
        /// <param name="handler">GUIFactory.DeviceFileAccessEventHandler</param>
        public void UnregisterFileAccessFinishedEvent(GUIFactory.DeviceFileAccessEventHandler handler)
        {
            OnDeviceFileAccessFinished -= handler;
        }

        private void TLParamsLocked_Updated(SpinnakerNET.GenApi.INode node)
        {
            if (_TLParamsLocked.IsReadable)
            {
                // A value of 1 locks the control, and any other value unlocks it. When the node is
                // unreadable, the enabled state is left as it is.
                IsEnabled = _TLParamsLocked.Value == 1 ? false : true;
            }
        }

        private void UnregisterGenICamCallbacks()
        {
            // Clearing the flag makes a second Disconnect call do nothing here.
            if (_TLParamsLocked != null && _callbackRegistered)
            {
                _TLParamsLocked.Updated -= TLParamsLocked_Updated;
                _callbackRegistered = false;
            }
        }

        /// <summary>
        /// Refresh the Control.
        /// </summary>
        public override void Refresh()
        {
            cboFileSelector.Refresh();
        }

        /// <summary>
        /// Toggles Enumeration Node to target selection.
        /// </summary>
        /// <param name="node"></param>
        /// <param name="targetSelection"></param>
        private void ToggleEnumerationNode(IEnum node, string targetSelection)
        {
            // Chooses the entry whose DisplayName matches targetSelection, ignoring case. For
            // example "open" matches an entry shown as "Open".
            if (node == null)
            {
                throw new SpinnakerException(FormattedSerialNumber + "IEnum is null.");
            }
            if (string.IsNullOrEmpty(targetSelection))
            {
                throw new SpinnakerException(FormattedSerialNumber + "Input string is empty.");
            }

            // Only the first match is applied. If no entry matches, the node keeps its old value
            // without any error, and the following Execute runs whatever operation was already
            // selected.
            foreach (IEnumEntry enumEntry in node.Entries)
            {
                if (enumEntry.DisplayName.ToLower() == targetSelection.ToLower())
                {
                    node.Value = enumEntry.Value;
                    break;
                }
            }
        }

        /// <summary>
        /// Checks node status.
        /// </summary>
        /// <param name="node"></param>
        /// <param name="expected"></param>
        /// <returns></returns>
        private bool CheckNodeStatus(IEnum node, string expected)
        {
            // Returns true when the enumeration's current symbolic value equals expected, ignoring
            // case. A mismatch is logged at debug level and returns false.
            if (node == null)
            {
                throw new SpinnakerException(FormattedSerialNumber + "IEnum is null.");
            }
            if (string.IsNullOrEmpty(expected))
            {
                throw new SpinnakerException(FormattedSerialNumber + "Expected value string is empty.");
            }

            // Compares the symbolic string of the current entry, not its DisplayName, unlike
            // ToggleEnumerationNode.
            if (node.Value.String.ToLower() != expected.ToLower())
            {
                log.Debug(
                    FormattedSerialNumber +
                    node.DisplayName + "'s value didn't match " + expected + ".");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Wait until File Operation Execute done.
        /// </summary>
        /// <param name="Validate"></param>
        private void WaitUntilFileOperationExecuteDone(bool Validate)
        {
            // Polls every 2 ms and returns only once the device reports the execute command done.
            // The calling worker thread blocks until then.
            while (!( _fileOperationExecuteNode.IsDone(Validate)))
            {
                Thread.Sleep(2);
            }
        }

        /// <summary>
        /// Closes file for either read and write.
        /// </summary>
        private bool CloseFile()
        {
            // Each file operation follows the same steps: select the operation, execute it, wait
            // for completion, then check that FileOperationStatus reads "success". The bool result
            // tells the caller whether the device accepted it.
            log.Debug(
                FormattedSerialNumber +
                "Closing File Node.");
            ToggleEnumerationNode(_fileOperationSelectorNode, "close");
            _fileOperationExecuteNode.Execute();
            WaitUntilFileOperationExecuteDone(true);

            return CheckNodeStatus(_fileOperationStatusNode, "success");
        }

        /// <summary>
        /// Opens File and validates.
        /// </summary>
        private bool OpenFileToRead()
        {
            // The operation selector must be set to open and the mode to read before Execute,
            // because the device acts on whatever both nodes hold when the command runs.
            log.Debug(
                FormattedSerialNumber +
                "Opening FileNode to perform Read operation.");
            ToggleEnumerationNode(_fileOperationSelectorNode, "open");
            ToggleEnumerationNode(_fileOpenModeNode, "read");
            _fileOperationExecuteNode.Execute();
            WaitUntilFileOperationExecuteDone(true);
            return CheckNodeStatus(_fileOperationStatusNode, "success");
        }

        /// <summary>
        /// Opens File and validates.
        /// </summary>
        private bool OpenFileToWrite()
        {
            log.Debug(
                FormattedSerialNumber +
                "Opening FileNode to perform Write operation.");
            ToggleEnumerationNode(_fileOperationSelectorNode, "open");
            ToggleEnumerationNode(_fileOpenModeNode, "write");
            _fileOperationExecuteNode.Execute();
            WaitUntilFileOperationExecuteDone(true);
            return CheckNodeStatus(_fileOperationStatusNode, "success");
        }

        /// <summary>
        /// Execute read command and validate the operation status.
        /// </summary>
        private bool ExecuteReadCommand()
        {
            log.Debug(
                FormattedSerialNumber +
                "Executing Read Command.");
            // Reads one chunk of FileAccessLength bytes at the current FileAccessOffset into the
            // FileAccessBuffer register. The download loop calls this once per chunk.
            ToggleEnumerationNode(_fileOperationSelectorNode, "read");
            _fileOperationExecuteNode.Execute();
            WaitUntilFileOperationExecuteDone(true);
            return CheckNodeStatus(_fileOperationStatusNode, "success");
        }

        /// <summary>
        /// Execute write command and validate the operation status.
        /// </summary>
        private bool ExecuteWriteCommand()
        {
            log.Debug(
                FormattedSerialNumber +
                "Executing Write Command.");
            // Commits the bytes already written into FileAccessBuffer, so the upload loop writes
            // the buffer before calling this.
            ToggleEnumerationNode(_fileOperationSelectorNode, "write");
            _fileOperationExecuteNode.Execute();
            WaitUntilFileOperationExecuteDone(true);
            return CheckNodeStatus(_fileOperationStatusNode, "success");
        }

        /// <summary>
        /// Toggles to not write file to Flash.
        /// </summary>
        /// <param name="sender">Check box.</param>
        /// <param name="e"></param>
        private void WriteToDDR_Checked(object sender, RoutedEventArgs e)
        {
            // Checking the box turns FileWriteToFlash off. The check box is then set back from the
            // node, so it mirrors what the device actually accepted.
            try
            {
                // Disable Write To Flash
                // No DDR node available
                if (_fileWriteToFlashNode.Value)
                {
                    _fileWriteToFlashNode.Value = false;
                }
                // Setting IsChecked to the value it already has does not raise Checked again in
                // WPF, so this resync does not call the handler a second time.
                if (_fileWriteToFlashNode.IsReadable) { chk_writeToDDR.IsChecked = !_fileWriteToFlashNode.Value; }
            }
            catch (SpinnakerException se)
            {
                log.Error(FormattedSerialNumber + "There was a problem disabling Write To Flash node.", se);
                throw se;
            }
        }

        /// <summary>
        /// Toggles to write file to Flash.
        /// </summary>
        /// <param name="sender">Check box.</param>
        /// <param name="e"></param>
        private void WriteToDDR_Unchecked(object sender, RoutedEventArgs e)
        {
            // Unchecking turns FileWriteToFlash on, and the check box is then set back from the
            // node's value as in the checked handler.
            try
            {
                // Enable Write To Flash
                // No DDR node available
                if (!_fileWriteToFlashNode.Value)
                {
                    _fileWriteToFlashNode.Value = true;
                }
                if (_fileWriteToFlashNode.IsReadable) { chk_writeToDDR.IsChecked = !_fileWriteToFlashNode.Value; }
            }
            catch (SpinnakerException se)
            {
                log.Error(FormattedSerialNumber + "There was a problem enabling Write To Flash node.", se);
                throw se;
            }
        }

        /// <summary>
        /// Visibility for download/upload radio buttons updated on selection change
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboFileSelector_SelectionChange(object sender, RoutedEventArgs e)
        {
            // Repeats the button and check box setup from Connect, because the available open
            // modes and the flash node can change with the selected file.
            try
            {
                //
                // File Access Node objects GUI
                //   Control button state
                //   Define read/write control button visibility
                //
                if (_fileOpenModeNode != null &&
                    _fileOpenModeNode.IsReadable)
                {
                    IEnumEntry uploadEntry = _fileOpenModeNode.GetEntryByName("Write");
                    if (uploadEntry.IsReadable)
                    {
                        btn_upload.IsEnabled = true;
                    }
                    else
                    {
                        btn_upload.IsEnabled = false;
                    }

                    IEnumEntry downloadEntry = _fileOpenModeNode.GetEntryByName("Read");
                    if (downloadEntry.IsReadable)
                    {
                        btn_download.IsEnabled = true;
                    }
                    else
                    {
                        btn_download.IsEnabled = false;
                    }
                }
                else
                {
                    btn_upload.IsEnabled = false;
                    btn_download.IsEnabled = false;
                }

                //
                // File System Command GUI
                //   Define file system command check box visibility
                //
                if (_fileWriteToFlashNode != null &&
               _fileWriteToFlashNode.IsWritable &&
               _fileWriteToFlashNode.IsReadable)
                {
                    IsWriteToDDRAvailable = System.Windows.Visibility.Visible;
                    IsWriteToDDREnabled = true;
                    chk_writeToDDR.IsChecked = !_fileWriteToFlashNode.Value;
                }
                else
                {
                    IsWriteToDDRAvailable = System.Windows.Visibility.Collapsed;
                    IsWriteToDDREnabled = false;
                }
            }
            catch (SpinnakerException se)
            {
                log.Error(FormattedSerialNumber + "There was a problem reading Write To Flash node.", se);
                throw se;
            }
        }

        /// <summary>
        /// Downloads the selected file from the device to disk.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DownloadButton_Click(object sender, RoutedEventArgs e)
        {
            // Progress and completion handlers are attached before RunWorkerAsync, so the first
            // ReportProgress call already reaches the bar.
            var downloadWorker = new BackgroundWorker
            {
                WorkerReportsProgress = true,
            };
            downloadWorker.ProgressChanged += downloadWorker_ProgressChanged;
            downloadWorker.RunWorkerCompleted += downloadWorker_RunWorkerCompleted;

            _circularProgressBar = new CircularProgressBar
            {
                Value = 0.0,
                TopMessage = "Please wait...",
                BottomMessage = string.Format("Start download file on device SN: {0}", _serialNumber),
            };
            gpbox.Content = _circularProgressBar;
            // Disabling the control blocks a second transfer until the completion handler
            // re-enables it.
            IsEnabled = false;

            if (OnDeviceFileAccessStarting != null)
            {
                var args = new GUIFactory.DeviceFileAccessEventArgs
                {
                    IsStarting = true,
                    IsFinished = false,
                    FormattedCameraSerialNumber = this.FormattedSerialNumber,
                    ErrorMessage = ""
                };
                OnDeviceFileAccessStarting(this, args);
            }

            // DoWork is attached last, just before the worker starts. Because the worker was
            // created on the UI thread, ProgressChanged and RunWorkerCompleted are raised back on
            // that thread.
            downloadWorker.DoWork += downloadWorker_DoWork;
            downloadWorker.RunWorkerAsync();
        }

        private void downloadWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            #region Download File
            // The progress values are fixed milestones: 1 to 8 for setup, 10 to 90 for the chunk
            // loop, 90 for saving and 99 at the end. Cancelling the dialog returns early and the
            // completion handler still runs.
            BackgroundWorker worker = sender as BackgroundWorker;
            string[] progressUpdate = new string[2] { String.Empty, String.Empty };
            // Initial message
            worker.ReportProgress(1);
            // Called before the dialog opens, so the dialog can be pre-filled with the inference
            // network name when that file is selected. Otherwise the suggested name is empty.
            string fileName = CreateSaveFileNameAndExtension();
            try
            {
                #region Open File
                // Dialog for file selection
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.FileName = fileName;
                // Update User
                progressUpdate[0] = "Beginning File Download";
                progressUpdate[1] = "Opening file dialog for user";
                worker.ReportProgress(2, progressUpdate);
                // Open dialog for user
                if (!saveFileDialog.ShowDialog().Value) { return; } // Optioned to cancel or close dialog

                // Update User
                progressUpdate[0] = "Beginning File Download";
                progressUpdate[1] = string.Format("User selected file: {0}", saveFileDialog.FileName);
                worker.ReportProgress(3, progressUpdate);

                //
                // Read file from device.
                //   Open file
                //
                List<byte> fileData = new List<byte>();
                // Update User
                progressUpdate[0] = "Beginning File Download";
                progressUpdate[1] = string.Format("Attempting to open file for reading: {0}", saveFileDialog.FileName);
                worker.ReportProgress(4, progressUpdate);

                // Open file to read.
                if (!OpenFileToRead())
                {
                    // Close File
                    if (!CloseFile())
                    {
                        // If the first open fails, the file is closed and opened once more, which
                        // handles a device file left open by an earlier session. When the close
                        // also fails, the download stops with the current status text.
                        throw new SpinnakerException(
                            FormattedSerialNumber +
                            "Problem closing file node to open it later. Status = " +
                            _fileOperationStatusNode.Value.String);
                    }
                    // Try to open again.
                    if (!OpenFileToRead())
                    {
                        throw new SpinnakerException(
                            FormattedSerialNumber +
                            "Problem opening file node. Status = " +
                            _fileOperationStatusNode.Value.String);
                    }
                }
                #endregion

                #region Access Length and Offset
                // Store file access length
                // Update User
                progressUpdate[0] = "Beginning File Download";
                progressUpdate[1] = "Setting buffer size...";
                worker.ReportProgress(5, progressUpdate);
                // The download size comes from the device's FileSize node, not from the buffer,
                // and sets both the loop count and the progress text.
                var fileSize = _fileSizeNode.Value;
                log.Debug(FormattedSerialNumber + "File Size = " + fileSize);
                var fileAccessLength = _fileAccessLengthNode.Value;
                // 256 is used when the buffer node is missing or its Length cannot be read. The
                // empty catch keeps that default.
                long bufferLength = 256;
                try
                {
                    if (_fileAccessBufferNode != null)
                        bufferLength = _fileAccessBufferNode.Length;
                }
                catch
                {
                }
                // The chunk size is raised to the buffer length when it is smaller and writable.
                // It is then read back, since the device decides the value it keeps. A failed
                // write leaves the old length in use.
                if (fileAccessLength < bufferLength && _fileAccessLengthNode.IsWritable)
                {
                    try
                    {
                        _fileAccessLengthNode.Value = bufferLength;
                        fileAccessLength = _fileAccessLengthNode.Value;
                    }
                    catch (Exception ex)
                    {
                        log.Debug(FormattedSerialNumber + "Problem updating FileAccessNode", ex);
                    }
                }
                log.Debug(FormattedSerialNumber + "File Access Length = " + fileAccessLength);
                if (_fileAccessOffsetNode.IsReadable)
                {
                    log.Debug(FormattedSerialNumber + "File Access Offset = " + _fileAccessOffsetNode.Value);
                    // The offset is reset to 0 so reading starts at the beginning of the file
                    // whatever an earlier transfer left behind.
                    if (_fileAccessOffsetNode.Value != 0 && _fileAccessOffsetNode.IsWritable)
                    {
                        _fileAccessOffsetNode.Value = 0;
                        log.Debug(FormattedSerialNumber + "Set File Access Offset to " + _fileAccessOffsetNode.Value);
                    }
                }
                #endregion

                #region Download
                // Calculate iterations
                // Update User
                progressUpdate[0] = "Beginning File Download";
                progressUpdate[1] = "Computing read operations...";
                worker.ReportProgress(6, progressUpdate);
                // Rounds up, so a partial last chunk gets its own read. For example, fileSize 1000
                // with length 256 gives 1000/256 = 3 and a remainder of 232, so 4 reads.
                long expectedNumberReadOperations = fileSize / fileAccessLength + ((fileSize % fileAccessLength == 0) ? 0 : 1);
                log.Debug(FormattedSerialNumber + "Expected number of Read operations to perform: " + expectedNumberReadOperations);

                // Read binary
                // Update User
                progressUpdate[0] = "File Download In Progress";
                progressUpdate[1] = "Reading file data from device...";
                worker.ReportProgress(8, progressUpdate);
                for (long i = 0; i < expectedNumberReadOperations; i++)
                {
                    //
                    // Execute read command
                    //
                    ExecuteReadCommand();
                    // The byte count the device reports for this read. The buffer may hold more,
                    // and this value decides how much of it is kept.
                    long numBytesRes = _fileOperationResultNode.Value;
                    // Update User
                    progressUpdate[0] = "File Download In Progress";
                    progressUpdate[1] = String.Format("Reading - {0} / {1} bytes", fileData.Count, fileSize);
                    // Maps chunk index i into the 10 to 80 range. With 4 reads, i = 0..3 gives 10,
                    // 30, 50 and 70. Bytes read so far are shown before this chunk is added.
                    worker.ReportProgress((int)(10 + (80 * i / expectedNumberReadOperations)), progressUpdate);
                    log.Debug(FormattedSerialNumber + "Read " + numBytesRes + " bytes.");
                    //
                    // Read to File
                    //
                    log.Debug(FormattedSerialNumber + "File Access Buffer length: " + _fileAccessBufferNode.Length);
                    byte[] data = null;
                    // The register fills data with its whole length each time, independent of how
                    // many bytes the device reported as read.
                    _fileAccessBufferNode.Read(ref data);
                    List<byte> _datalist = new List<byte>(data);
                    // Work incase readlength is smaller than numBytesRes length
                    if (_datalist.Count > numBytesRes)
                    {
                        // Trims the buffer to the reported count. A 256 byte buffer with a result
                        // of 232 drops 24 bytes from index 232, so padding on the last chunk never
                        // reaches the saved file.
                        _datalist.RemoveRange((int)numBytesRes, (int)(_datalist.Count - (int)numBytesRes));
                        log.Debug(FormattedSerialNumber + "Valid data length: " + _datalist.Count);
                    }

                    fileData.AddRange(_datalist);
                    log.Debug(FormattedSerialNumber + "Total bytes Read: " + fileData.Count + " of " + fileSize);
                }
                #endregion

                #region Close File
                // Save output to file
                // - Update User
                progressUpdate[0] = "File Download Completing";
                progressUpdate[1] = "Saving file from device to disk...";
                worker.ReportProgress(90, progressUpdate);
                // The whole file is held in memory and written in one call after all reads finish,
                // so a failure mid-loop writes nothing to disk.
                File.WriteAllBytes(saveFileDialog.FileName, fileData.ToArray());

                // Close File
                if (!CloseFile())
                {
                    // A failed close after a successful save is only logged, and the download
                    // still counts as complete.
                    log.Debug(FormattedSerialNumber + "Problem closing file.");
                }
                #endregion
                worker.ReportProgress(99);
                // Logged at Notice level through the helper at the end of this class.
                Notice(log, String.Format("{0}File download complete: {1}", FormattedSerialNumber, saveFileDialog.FileName));
                return;
            }
            catch (SpinnakerException se)
            {
                log.Error(FormattedSerialNumber + "There was a problem downloading file from device.", se);
                throw se;
            }
            catch (Exception ex)
            {
                log.Error(FormattedSerialNumber + "There was a problem downloading file from device.", ex);
                // Errors other than SpinnakerException are wrapped with the serial prefix. Either
                // way the exception leaves DoWork, and the completion handler still restores the
                // UI.
                throw new SpinnakerException(FormattedSerialNumber + "There was a problem downloading file from device.", ex);
            }
            #endregion
        }

        /// <summary>
        /// Runs after every end of DoWork: success, a cancelled dialog or an exception. It always
        /// sends an empty ErrorMessage.
        /// </summary>
        private void downloadWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (OnDeviceFileAccessFinished != null)
            {
                var args = new GUIFactory.DeviceFileAccessEventArgs
                {
                    IsStarting = false,
                    IsFinished = true,
                    FormattedCameraSerialNumber = this.FormattedSerialNumber,
                    ErrorMessage = ""
                };
                OnDeviceFileAccessFinished(this, args);
            }
            IsEnabled = true;
            // Puts the original panel back in place of the progress bar created by the click
            // handler.
            gpbox.Content = StackPanel;
        }

        private void downloadWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // e.ProgressPercentage is an int representing the progress.
            // userToken can be used to give further detailed information about the progress,
            // like the last finished file, or the like. The Type of userToken is determined
            // by the programmer, as they are the ones who introced the userToken.
            int progressState = e.ProgressPercentage;
            // Milestone calls such as ReportProgress(1) pass no user state, so only the bar value
            // changes and the previous messages stay.
            string[] userToken = e.UserState as string[];
            // Update the UI
            _circularProgressBar.Value = progressState;
            if (userToken != null)
            {
                _circularProgressBar.TopMessage = userToken[0];
                _circularProgressBar.BottomMessage = userToken[1];
            }
        }

        /// <summary>
        /// Extracts the file name from the S String Node which can be saved to target device SD/flash memory.
        /// </summary>
        /// <returns> File name string.</returns>
        private string CreateSaveFileNameAndExtension()
        {
            // Returns the InferenceNetworkName string only when FileSelector currently points at
            // the InferenceNetwork entry. In every other case, including a missing, unreadable or
            // failing node, the result is the empty string.
            string saveFileName = "";
            IEnumEntry interfaceNetwork = _fileSelectorNode.GetEntryByName(_inferenceFileSetName);
            // The check compares the selector's integer value with the entry's value, so it works
            // even though the entry is looked up by name.
            if ((interfaceNetwork != null) && (_fileSelectorNode.Value.Int == interfaceNetwork.Value))
            {
                StringReg networkNameNode = null;
                try
                {
                    networkNameNode = NodeMap.GetNode<StringReg>(_inferenceNetworkName);
                    if (networkNameNode == null) { return saveFileName; }
                    if (!networkNameNode.IsReadable) { return saveFileName; }
                }
                catch (SpinnakerException se)
                {
                    log.Error(FormattedSerialNumber + "There was a problem accessing node Inference Network.", se);
                    return saveFileName;
                }
                try
                {
                    // A failure while reading the string is logged and ends in the empty name, so
                    // the save dialog simply opens without a suggestion.
                    return networkNameNode.Value;
                }
                catch (Exception e)
                {
                    log.Error(FormattedSerialNumber + "There was a problem reading or parsing value of node Inference Network.", e);
                    return saveFileName;
                }
            }
            else { return saveFileName; }
        }

        /// <summary>
        /// Uploads a file from disk to the selected file on the device.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UploadButton_Click(object sender, RoutedEventArgs e)
        {
            // Sets up the upload worker the same way as the download click, and the same rules
            // apply: handlers attached first, control disabled and the starting event raised
            // before the worker starts.
            var uploadWorker = new BackgroundWorker
            {
                WorkerReportsProgress = true,
            };
            uploadWorker.ProgressChanged += uploadWorker_ProgressChanged;
            uploadWorker.RunWorkerCompleted += uploadWorker_RunWorkerCompleted;
            
            _circularProgressBar = new CircularProgressBar
            {
                Value = 0.0,
                TopMessage = "Please wait...",
                BottomMessage = string.Format("Start upload file on device SN: {0}", _serialNumber),
            };
            gpbox.Content = _circularProgressBar;
            IsEnabled = false;

            if (OnDeviceFileAccessStarting != null)
            {
                var args = new GUIFactory.DeviceFileAccessEventArgs
                {
                    IsStarting = true,
                    IsFinished = false,
                    FormattedCameraSerialNumber = this.FormattedSerialNumber,
                    ErrorMessage = ""
                };
                OnDeviceFileAccessStarting(this, args);
            }
            
            uploadWorker.DoWork += uploadWorker_DoWork;
            uploadWorker.RunWorkerAsync();
        }

        private void uploadWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            #region Write to Flash
            // Reads the whole disk file into memory first, then opens the device file for writing
            // and sends it chunk by chunk. A cancelled dialog returns before the device is
            // touched.
            BackgroundWorker worker = sender as BackgroundWorker;
            string[] progressUpdate = new string[2] { String.Empty, String.Empty };
            // Initial message
            worker.ReportProgress(1);
            try
            {
                #region Open File
                // Dialog for file selection
                String fileName = "";
                OpenFileDialog openFileDialog = new OpenFileDialog();
                // Update User
                progressUpdate[0] = "Beginning File Upload";
                progressUpdate[1] = "Opening file dialog for user";
                worker.ReportProgress(2, progressUpdate);
                // Open dialog for user
                if (!openFileDialog.ShowDialog().Value) { return; } // Optioned to cancel or close dialog

                fileName = openFileDialog.FileName;
                // Update User
                progressUpdate[0] = "Beginning File Upload";
                progressUpdate[1] = string.Format("User selected file: {0}", fileName);
                worker.ReportProgress(3, progressUpdate);

                //
                // Read file to upload.
                //   Set file name to open
                //   Open file
                //
                if (string.IsNullOrEmpty(fileName)) // unlikely to happend
                {
                    throw new SpinnakerException(FormattedSerialNumber + "Problem opening file. File name is empty.");
                }
                // Any read error here, such as a missing or locked file, is wrapped into a
                // SpinnakerException by the outer catch.
                byte[] file = File.ReadAllBytes(fileName);
                // Update User
                progressUpdate[0] = "Beginning File Upload";
                progressUpdate[1] = string.Format("Loading bytes and checking data size for file: {0}", fileName);
                worker.ReportProgress(4, progressUpdate);
                // An empty file gives zero write operations further down, so the device file is
                // still opened and closed but receives no data.
                if (file.Length == 0)
                {
                    log.Debug(FormattedSerialNumber + "Empty file. No data will be written to camera.");
                }

                // Update User
                progressUpdate[0] = "Beginning File Upload";
                progressUpdate[1] = string.Format("Attempting to open file for writing: {0}", fileName);
                worker.ReportProgress(5, progressUpdate);

                // Open file to write.
                if (!OpenFileToWrite())
                {
                    // Close File
                    if (!CloseFile())
                    {
                        // Same close-and-retry handling as the download. The first failure message
                        // reads "opening" even though it comes from the close.
                        throw new SpinnakerException(
                            FormattedSerialNumber +
                            "Problem opening file node. Status = " +
                            _fileOperationStatusNode.Value.String);
                    }
                    // Try to open again.
                    if (!OpenFileToWrite())
                    {
                        throw new SpinnakerException(
                            FormattedSerialNumber +
                            "Problem opening file node. Status = " +
                            _fileOperationStatusNode.Value.String);
                    }
                }
                #endregion

                #region Access Length and Offset
                // Store file access length
                // Update User
                progressUpdate[0] = "Beginning File Upload";
                progressUpdate[1] = "Setting buffer size...";
                worker.ReportProgress(6, progressUpdate);
                long fileSize = file.Length;  // File Access Offset must be set to 0 before a write-to-flash operation is performed
                var fileAccessLength = _fileAccessLengthNode.Value;
                long bufferLength = 256;
                try
                {
                    if (_fileAccessBufferNode != null)
                        bufferLength = _fileAccessBufferNode.Length;
                }
                catch 
                {
                }
                // Chunk size set-up as for the download. The value read back becomes the size of
                // each full chunk written below.
                if (fileAccessLength < bufferLength && _fileAccessLengthNode.IsWritable)
                {
                    try
                    {
                        _fileAccessLengthNode.Value = bufferLength;
                        fileAccessLength = _fileAccessLengthNode.Value;
                    }
                    catch (Exception ex)
                    {
                        log.Debug(FormattedSerialNumber + "Problem updating FileAccessNode", ex);
                    }
                }
                if (_fileAccessOffsetNode.IsReadable)
                {
                    log.Debug(FormattedSerialNumber + "File Access Length = " + fileAccessLength);
                    log.Debug(FormattedSerialNumber + "File Access Offset = " + _fileAccessOffsetNode.Value);
                    if (_fileAccessOffsetNode.Value != 0 && _fileAccessOffsetNode.IsWritable)
                    {
                        _fileAccessOffsetNode.Value = 0;
                        log.Debug(FormattedSerialNumber + "Set File Access Offset to " + _fileAccessOffsetNode.Value);
                    }
                }
                #endregion

                #region Upload
                // Calculate iterations
                // Update User
                progressUpdate[0] = "Beginning File Upload";
                progressUpdate[1] = "Computing write operations...";
                worker.ReportProgress(7, progressUpdate);
                // Ceiling division as for the download. A 1000 byte file with length 256 needs 4
                // writes: three of 256 bytes and one of 232.
                long expectedNumberWriteOperations = fileSize / fileAccessLength + ((fileSize % fileAccessLength == 0) ? 0 : 1);
                log.Debug(FormattedSerialNumber + "Expected number of write operations to perform: " + expectedNumberWriteOperations);

                // Write binary to file
                int totalListRead = 0;
                // remainingDataLength follows the device's reported byte counts, while
                // totalListRead follows how far the source array has been copied.
                int remainingDataLength = (int)fileSize;
                int totalBytesWritten = 0;
                bool InsertPadding = false;
                int nPaddingLength = 0;
                // Update User
                progressUpdate[0] = "File Upload In Progress";
                progressUpdate[1] = "Writing file data to device...";
                worker.ReportProgress(8, progressUpdate);
                // Loop until there are no more bytes to be written.
                for (long i = 0; i < expectedNumberWriteOperations; i++)
                {
                    // Padding applies only to the last, short chunk, and rounds it up to a
                    // multiple of 4. For example, 230 bytes left gives 230 % 4 = 2, so 2 padding
                    // bytes.
                    if (fileAccessLength > remainingDataLength)
                    {
                        int leftover = remainingDataLength % 4;

                        if (leftover != 0)
                        {
                            InsertPadding = true;
                            nPaddingLength = 4 - leftover;
                        }
                    }

                    // A full chunk is fileAccessLength bytes. The short chunk is the remaining
                    // bytes plus padding, e.g. 230 + 2 = 232 bytes, of which the first 230 come
                    // from the file.
                    byte[] input = new byte[fileAccessLength <= remainingDataLength ? fileAccessLength : remainingDataLength + nPaddingLength];
                    Array.Copy(file, totalListRead, input, 0, fileAccessLength <= remainingDataLength ? (int)fileAccessLength : remainingDataLength);

                    if (InsertPadding)
                    {
                        for (int nIndex = 0; nIndex < nPaddingLength; nIndex++)
                        {
                            // The padding bytes after the real data are set to 0xFF. In the
                            // example, indexes 230 and 231 get 0xFF.
                            input[remainingDataLength + nIndex] = 0xFF;
                        }
                    }

                    // Advances the source position by the bytes copied, not counting padding, so
                    // the next chunk continues right after them.
                    totalListRead += fileAccessLength <= remainingDataLength ? (int)fileAccessLength : remainingDataLength;

                    _fileAccessBufferNode.Write(input);
                    if (fileAccessLength > remainingDataLength)
                    {
                        // Lowers FileAccessLength to the real remaining count after the padded
                        // buffer is written. In the example the write command then commits 230
                        // bytes rather than 232.
                        _fileAccessLengthNode.Value = remainingDataLength;
                    }
                    //
                    // Execute write command
                    //
                    ExecuteWriteCommand();
                    // The count the device reports for this write. It drives totalBytesWritten and
                    // therefore how many bytes the next step treats as still left.
                    long bytesWritten = _fileOperationResultNode.Value;
                    // Update User
                    progressUpdate[0] = "File Upload In Progress";
                    progressUpdate[1] = String.Format("Writing - {0} / {1} bytes", totalBytesWritten, fileSize);
                    worker.ReportProgress((int)(10 + (80 * i / expectedNumberWriteOperations)), progressUpdate);
                    log.Debug(FormattedSerialNumber + "Written " + bytesWritten + " bytes.");
                    if (_fileAccessOffsetNode.IsReadable)
                    {
                        log.Debug(FormattedSerialNumber + "File Access Offset: " + _fileAccessOffsetNode.Value);
                    }
                    totalBytesWritten += (int)bytesWritten;
                    log.Debug(FormattedSerialNumber + "Total bytes written: " + totalBytesWritten + " of " + fileSize);
                    // Recomputed from the device's counts, so a short write leaves more remaining.
                    // The loop count was fixed beforehand, though, and does not grow.
                    remainingDataLength = file.Length - totalBytesWritten;
                    log.Debug(FormattedSerialNumber + "Total bytes left to be written: " + remainingDataLength);
                }
                #endregion

                #region Close file
                // Update User
                progressUpdate[0] = "File Upload Completing";
                progressUpdate[1] = "Cleaning up after writing file to device...";
                worker.ReportProgress(90, progressUpdate);

                // If the inference network file was written - update the inference network name
                IEnumEntry interfaceNetwork = _fileSelectorNode.GetEntryByName(_inferenceFileSetName);
                // When the inference network entry is selected, its name node receives the
                // uploaded file's name before the file is closed.
                if ((interfaceNetwork != null) && (_fileSelectorNode.Value.Int == interfaceNetwork.Value))
                {
                    WriteToInterfaceNetworkNameNode(fileName);
                }

                // Close File
                if (!CloseFile())
                {
                    log.Debug(FormattedSerialNumber + "Problem closing file.");
                }
                #endregion
                worker.ReportProgress(99);
                Notice(log, String.Format("{0}File upload complete: {1}", FormattedSerialNumber, fileName));
                return;
            }
            catch (SpinnakerException se)
            {
                log.Error(FormattedSerialNumber + "There was a problem uploading file to device.", se);
                throw se;
            }
            catch (Exception ex)
            {
                log.Error(FormattedSerialNumber + "There was a problem uploading file to device.", ex);
                throw new SpinnakerException(FormattedSerialNumber + "There was a problem uploading file to device.", ex);
            }
            #endregion
        }

        /// <summary>
        /// Mirrors the download completion: always raises the finished event with an empty
        /// ErrorMessage, re-enables the control and restores the panel.
        /// </summary>
        private void uploadWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (OnDeviceFileAccessFinished != null)
            {
                var args = new GUIFactory.DeviceFileAccessEventArgs
                {
                    IsStarting = false,
                    IsFinished = true,
                    FormattedCameraSerialNumber = this.FormattedSerialNumber,
                    ErrorMessage = ""
                };
                OnDeviceFileAccessFinished(this, args);
            }
            IsEnabled = true;
            gpbox.Content = StackPanel;
        }

        private void uploadWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // e.ProgressPercentage is an int representing the progress.
            // userToken can be used to give further detailed information about the progress,
            // like the last finished file, or the like. The Type of userToken is determined
            // by the programmer, as they are the ones who introced the userToken.
            int progressState = e.ProgressPercentage;
            // As for downloads, an update without user state changes only the bar value.
            string[] userToken = e.UserState as string[];
            // Update the UI
            _circularProgressBar.Value = progressState;
            if (userToken != null)
            {
                _circularProgressBar.TopMessage = userToken[0];
                _circularProgressBar.BottomMessage = userToken[1];
            }
        }
        #region Application
        /// <summary>
        /// Writes the file name of the uploaded data to the Inference Network Name string node.
        /// </summary>
        /// <param name="fileName"> Open Dialog selected file location and file name. </param>
        private void WriteToInterfaceNetworkNameNode(string fileName)
        {
            // Failing to get the node ends the method quietly with only a log entry, because the
            // upload itself has already finished.
            StringReg networkNameNode = null;
            try
            {
                networkNameNode = NodeMap.GetNode<StringReg>(_inferenceNetworkName);
                if (!networkNameNode.IsWritable) { return; }
            }
            catch (SpinnakerException se)
            {
                log.Error(FormattedSerialNumber + "There was a problem accessing node Inference Network.", se);
                return;
            }
            catch (Exception e)
            {
                log.Error(FormattedSerialNumber + "There was a problem accessing node Inference Network..", e);
                return;
            }
            // location and model extension
            int index = fileName.LastIndexOf("\\");
            try
            {
                // Keeps only the text after the last backslash, e.g. "models\net.bin" becomes
                // "net.bin". With no backslash, index is -1 and the whole name is written.
                networkNameNode.Value = fileName.Substring(index + 1);
            }
            catch (Exception ex)
            {
                log.Error(FormattedSerialNumber + "There was a problem writing to node Inference Network.", ex);
            }
        }
        #endregion

        /// <summary>
        /// The header shows the label, and ControlNameLabel stores it for GetControlNameLabel and
        /// for SetNameLabelVisibility.
        /// </summary>
        public override void SetControlNameLabel(string nameLabel)
        {
            gpbox.Header = nameLabel;
            ControlNameLabel = nameLabel;
        }

        public override string GetControlNameLabel()
        {
            return ControlNameLabel;
        }

        public override void SetNameLabelVisibility(System.Windows.Visibility visibility)
        {
            // Hidden and Collapsed both clear the header by passing an empty string.
            // SetControlNameLabel also stores that empty string in ControlNameLabel, so a later
            // Visible call re-applies the stored value.
            switch (visibility)
            {
                case Visibility.Hidden:
                case Visibility.Collapsed:
                    SetControlNameLabel("");
                    break;
                default:
                    SetControlNameLabel(ControlNameLabel);
                    break;
            }
            NameLabelVisibility = visibility;
        }

        /// <summary>
        /// Notice level log with a more descriptive name than Info.
        /// </summary>
        /// <param name="log"></param>
        /// <param name="message"></param>
        /// <param name="ex"></param>
        public static void Notice(ILog log, object message, Exception ex = null)
        {
            // Passes null as the boundary type and logs at log4net's Notice level, which ranks
            // above Info. An optional exception is attached to the entry.
            log.Logger.Log(null, log4net.Core.Level.Notice, message, ex);
        }
    }
}
