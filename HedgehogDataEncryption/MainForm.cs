/*
 * Watches for USB volumes to arrive, loads the saved login profile once a new drive appears,
 * checks the user against a remote service, and then encrypts or decrypts a chosen set of files on
 * that drive in place. A WM_DEVICECHANGE message starts _backgroundWorker. Its DoWork polls the
 * volume list until a new USB drive shows up, and its completion runs the login dialog on the UI
 * thread. Encryption and decryption each run on their own BackgroundWorker, which reports progress
 * per file. Their completion handlers set _user.IsEncrypted, refresh the buttons and save the
 * profile. _user is the shared state that nearly every handler reads, so a profile must be loaded
 * before those handlers run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using BusinessLogicUnit;
using BusinessLogicUnit.Entities;
using BusinessLogicUnit.Entities.Administration;
using HedgehogDataEncryption.FlashDriveService;

namespace HedgehogDataEncryption
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Number of rejected logins AuthenticateUser allows before it ejects the drive and closes
        /// the form. The check follows the increment, so with 10 the tenth rejection ejects.
        /// </summary>
        private const int MAX_TRY_COUNT = 10;
        private const int MAX_NUMBER_OF_TRIES = 25;
        /// <summary>
        /// Chooses between the live and test profile paths. LoginInformationSave and
        /// LoginInformationLoad both read it, so a profile is saved to the same place it was loaded
        /// from.
        /// </summary>
        private static bool IS_LIVE = true;

        private FlashDriveMonitor _flashDriveMonitor;
        private bool _isLoading;
        /// <summary>
        /// True from an Encrypt or Decrypt click until that worker completes. While it is set,
        /// closing the form hides it to the tray instead, and ManageEncryptButtons keeps both
        /// buttons disabled.
        /// </summary>
        private bool _isProcessingFiles;
        /// <summary>
        /// Set together with _compressionFileTotalCount when a job starts; that field holds
        /// GetTotalBytes of the file list handed to the worker.
        /// </summary>
        private DateTime _startTime;
        private long _compressionFileTotalCount;
        /// <summary>
        /// Paths of the application's own files, relative to the drive root, filled by
        /// InitializeHedgehogFiles. RemoveHedgehogDataFiles drops these from every encryption run.
        /// </summary>
        private List<string> _hedgehogFiles;
        /// <summary>
        /// Replaced by a fresh volume snapshot on each polling round in LoadItems and on each
        /// GetDevice call. The Dispose override releases whichever instance is current.
        /// </summary>
        private LogicalDriveManager.VolumeDeviceClass _volumeDeviceClass;
        /// <summary>
        /// Runs LoadItems off the UI thread after a device-change message. _loading keeps it from
        /// being started twice, because RunWorkerAsync throws while the worker is busy.
        /// </summary>
        private BackgroundWorker _backgroundWorker;
        public BackgroundWorker _backgroundWorkerEncrypt;
        private BackgroundWorker _backgroundWorkerDecrypt;
        private Machine _currentMachine;
        private SplitFile _splitFile;
        /// <summary>
        /// Drives authenticated in this session. AuthenticateUser adds a drive only when Contains
        /// finds no equal entry.
        /// </summary>
        private List<USBDrive> _usbDrives;
        /// <summary>
        /// Holds only "*.*", used as the search pattern when AuthenticateUser lists the drive's
        /// files.
        /// </summary>
        private List<string> _fileTypes;
        public List<string> _encryptedFiles;
        /// <summary>
        /// The loaded login profile: credentials, file-selection mode, selected file list,
        /// IsEncrypted flag and known machines. It is null until a profile loads, and the handlers
        /// below assume it is set.
        /// </summary>
        private Login _user;
        /// <summary>
        /// Set before _backgroundWorker starts and cleared only at the end of its completion
        /// handler. Device messages that arrive during the scan or the login dialog therefore start
        /// nothing.
        /// </summary>
        private bool _loading;
        /// <summary>
        /// USB drive letters from the last two polls. GetNewDevice reports the first current drive
        /// that is missing from the previous list.
        /// </summary>
        private List<string> _previousDrives;
        private List<string> _currentDrives;
        /// <summary>
        /// Written by LoadItems on the worker thread and read by the completion handler on the UI
        /// thread. Null at that point means LoadItems ejected the drive.
        /// </summary>
        private LogicalDriveManager.Device _newDevice;
        private BusinessLogicUnit.Encryption _encryption;
        private byte[] _userName;
        private byte[] _password;
        private byte[] _symmetricKeyPassword;
        private byte[] _machineName;
        private byte[][] _macaddresses;
        private FlashDriveProcessor _driveService;
        private DriveDetector _driveDetector;
        private ClientProcessor _clientDriveProcessor;
        /// <summary>
        /// Set to true only when the service response matches. AuthenticateUser copies it into
        /// IsAuthenticated.
        /// </summary>
        private bool _isValidUser;
        /// <summary>
        /// Set when a second instance is found at load, so LoginInformationSave shows no message if
        /// the save fails during that shutdown.
        /// </summary>
        private bool _isForcedClosing = false;
        private string _logicalDrive = string.Empty;
        /// <summary>
        /// Hashed random value from GenerateRandomPassword. A new one is made on every login
        /// attempt and sent to the service with the credentials.
        /// </summary>
        public string _randomPassword = string.Empty;
        private string _rootDirectory = string.Empty;
        private string _sessionKey = "";
        /// <summary>
        /// Expected service response, recomputed on each attempt as the hash of "true".
        /// </summary>
        private string _hashTrue = "";
        private string _hashFalse = "";

        /// <summary>
        /// Builds the controls only. Every other field is set in Form1_Load through
        /// InitializeMemberFields, so nothing here touches _user or the workers.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
        }

        public bool CanClose { get; set; }

        /// <summary>
        /// Copied from _isValidUser after the login loop succeeds. Form1_FormClosing checks it
        /// before offering to encrypt on exit, which also keeps a null _user from being read there.
        /// </summary>
        public bool IsAuthenticated { get; set; }

        /// <summary>
        /// Runs on the UI thread after LoadItems, which is why the login dialog and control updates
        /// happen here rather than in DoWork. A null _newDevice means the drive was already
        /// ejected, so no login is shown.
        /// </summary>
        private void _backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (_newDevice == null)
            {
                _loading = false;
                return;
            }

            LogicalDriveManager.Volume volume = (LogicalDriveManager.Volume)_newDevice;
            // Shows the login dialog; it may eject the drive and close the form, and it leaves
            // _isValidUser set for the branch below.
            AuthenticateUser(volume);

            if (_isValidUser)
            {
                // Refreshes the explorer's drive list so the new drive appears before the buttons
                // and labels are set from _user.
                fileExplorer1.PopulateDriveList();
                SetGUIElements();
            }
            else
            {
                // Closes the form, going through Form1_FormClosing.
                DisableAllControls();
            }

            // Cleared last, so device-change messages raised by the login or the eject do not
            // restart the scan.
            _loading = false;
        }

        /// <summary>
        /// Blocks the worker until a new USB drive is found. The fields it sets are read by the
        /// completion handler.
        /// </summary>
        private void _backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            LoadItems();
        }

        /// <summary>
        /// Runs on the UI thread. Values from 0 to 100 come from files done divided by total files.
        /// </summary>
        private void _backgroundWorkerEncrypt_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressBar1.Value = e.ProgressPercentage;
        }

        /// <summary>
        /// Marks the profile encrypted, then saves it so the next load offers Decrypt. Files that
        /// failed were already removed from the list by FileStreamSymetricEncrypt, so the estimate
        /// and buttons are recomputed from the list that is left.
        /// </summary>
        private void _backgroundWorkerEncrypt_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            _isProcessingFiles = false;
            lblProcess.Text = "Drive Locked";
            CompleteMessageEncryption();
            UpdateEncryptionEstimate();
            _user.IsEncrypted = true;
            progressBar1.Value = 0;
            ManageEncryptButtons();
            LoginInformationSave();
        }

        /// <summary>
        /// Runs on a pool thread with the arguments built by btnEncryptDrive_Click; a null file
        /// list ends the job at once.
        /// </summary>
        private void _backgroundWorkerEncrypt_DoWork(object sender, DoWorkEventArgs e)
        {
            EncryptionArguments arguments = (EncryptionArguments)e.Argument;

            if (arguments.FilePaths == null)
            {
                return;
            }

            // The password argument is the hashed _user.Password copied into the arguments by the
            // click handler.
            FileStreamSymetricEncrypt(arguments.LogicalDrive, arguments.Password, arguments.FilePaths);
        }

        private void _backgroundWorkerDecrypt_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressBar1.Value = e.ProgressPercentage;
        }

        /// <summary>
        /// e.Error holds the exception rethrown by FileStreamSymetricDecrypt. By then the list
        /// keeps only the files that were not decrypted, and the save below persists that list.
        /// </summary>
        private void _backgroundWorkerDecrypt_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            _isProcessingFiles = false;
            progressBar1.Value = 0;
            // A file that failed to decrypt keeps the drive locked.
            _user.IsEncrypted = e.Error != null;
            lblProcess.Text = "Drive Unlocked";
            CompleteMessageDecryption();
            LoginInformationSave();
            ManageEncryptButtons();
        }

        /// <summary>
        /// Passes the drive, hashed password and file list to FileStreamSymetricDecrypt. Any
        /// exception it rethrows reaches RunWorkerCompleted as e.Error.
        /// </summary>
        private void _backgroundWorkerDecrypt_DoWork(object sender, DoWorkEventArgs e)
        {
            EncryptionArguments arguments = (EncryptionArguments)e.Argument;
            FileStreamSymetricDecrypt(arguments.LogicalDrive, arguments.Password, arguments.FilePaths);
        }

        /// <summary>
        /// Close goes through Form1_FormClosing, which may cancel the close while a job runs or
        /// while selected files are still plain.
        /// </summary>
        private void tsmExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        public void driveDetector_QueryRemove(object sender, DriveDetectorEventArgs e)
        {
        }

        public void driveDetector_DeviceRemoved(object sender, DriveDetectorEventArgs e)
        {
        }

        public void driveDetector_DeviceArrived(object sender, DriveDetectorEventArgs e)
        {
        }

        /// <summary>
        /// Shows the options dialog for the current profile. On OK the returned profile replaces
        /// _user, and the file list is rebuilt for the chosen selection mode before the UI is
        /// refreshed and the profile saved.
        /// </summary>
        private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OptionsForm optionsForm = new OptionsForm();

            if (_user != null)
            {
                optionsForm.LoginInformation = _user;
            }

            // Before the dialog opens, extensions found on the drive are merged into
            // _user.FileTypes so they can be chosen in the dialog.
            if (_logicalDrive != string.Empty)
            {
                List<string> fileTypes = DiskManager.GetFileTypes(_logicalDrive);
                UpdateFileTypeList(fileTypes);
            }

            if (optionsForm.ShowDialog(this) == DialogResult.OK)
            {
                _user = optionsForm.LoginInformation;

                // When the mode changes while the files are plain, the old list no longer fits the
                // mode and is emptied. An encrypted drive keeps its list, because that list names
                // the files Decrypt must restore.
                if (optionsForm.FileSelectionTypeChanged && !_user.IsEncrypted)
                {
                    _user.EncryptedFilesInformation.Clear();
                }

                // EntireDrive and FileType build the list by scanning the drive, so manual adding
                // and removing in the explorer is turned off. Any other mode lets the user pick
                // files.
                if (Enumerations.ConvertToSelectionType(_user.FileSelectionType) == Enumerations.SelectionType.EntireDrive)
                {
                    fileExplorer1.FileFolderAdditionDisable();

                    if (_logicalDrive != string.Empty)
                    {
                        _user.EncryptedFilesInformation = GetAllFilesOnDrive(_logicalDrive);
                    }
                }
                else if (Enumerations.ConvertToSelectionType(_user.FileSelectionType) == Enumerations.SelectionType.FileType)
                {
                    fileExplorer1.FileFolderAdditionDisable();

                    if (_logicalDrive != string.Empty)
                    {
                        _user.EncryptedFilesInformation = GetFilesOnDrive(_logicalDrive, _user.FileTypes);
                    }
                }
                else
                {
                    fileExplorer1.FileFolderAdditionEnable();
                }

                UpdateEncryptionEstimate();
                SetGUIElements();
                LoginInformationSave();
            }
        }

        /// <summary>
        /// Adds each extension not already in the profile as unselected, comparing without regard
        /// to case; existing entries keep their selection. Example: with ".txt" present, ".TXT" is
        /// skipped, and a repeated ".doc" in the input is added once, since the second copy finds
        /// the first.
        /// </summary>
        private void UpdateFileTypeList(List<string> file_Type_List)
        {
            foreach (string fileType in file_Type_List)
            {
                bool found = false;

                foreach (FileTypeInfo existingType in _user.FileTypes)
                {
                    string newTypeUpper = fileType.ToUpperInvariant();
                    string existingTypeUpper = existingType.FileType.ToUpperInvariant();

                    if (newTypeUpper == existingTypeUpper)
                    {
                        found = true;
                    }
                }

                if (!found)
                {
                    FileTypeInfo fileTypeInfo = new FileTypeInfo();
                    fileTypeInfo.FileType = fileType;
                    fileTypeInfo.IsSelected = false;
                    _user.FileTypes.Add(fileTypeInfo);
                }
            }
        }

        /// <summary>
        /// Locks the UI, then starts the decrypt worker with the profile's hashed password, the
        /// drive letter and the selected file list.
        /// </summary>
        private void btnDecryptDrive_Click(object sender, EventArgs e)
        {
            _isProcessingFiles = true;
            lblProcess.Text = "Decrypting...";
            fileExplorer1.FileFolderAdditionDisable();
            EncryptButtonsDisable();

            EncryptionArguments arguments = new EncryptionArguments();
            arguments.Password = _user.Password;
            arguments.LogicalDrive = _logicalDrive;
            arguments.FilePaths = _user.EncryptedFilesInformation;

            // Byte total and start time are recorded when the job starts.
            _compressionFileTotalCount = arguments.FilePaths.GetTotalBytes();
            _startTime = DateTime.Now;
            _backgroundWorkerDecrypt.RunWorkerAsync(arguments);
        }

        /// <summary>
        /// For scan-based modes, rebuilds the file list right before encrypting, so files added to
        /// the drive since the last selection are included. In manual mode the list is used as the
        /// user chose it.
        /// </summary>
        private void btnEncryptDrive_Click(object sender, EventArgs e)
        {
            _isProcessingFiles = true;
            fileExplorer1.FileFolderAdditionDisable();
            lblProcess.Text = "Encrypting...";

            // With no drive letter there is nothing to encrypt, so the click ends here.
            if (_logicalDrive == string.Empty)
            {
                MessageBox.Show("No drive detected");
                return;
            }

            EncryptionArguments arguments = new EncryptionArguments();
            arguments.Password = _user.Password;
            arguments.LogicalDrive = _logicalDrive;

            if (_user.FileSelectionType == Enumerations.SelectionType.EntireDrive.ToString() && _logicalDrive != string.Empty)
            {
                _user.EncryptedFilesInformation = GetAllFilesOnDrive(_logicalDrive);
            }
            else if (_user.FileSelectionType == Enumerations.SelectionType.FileType.ToString() && _logicalDrive != string.Empty)
            {
                _user.EncryptedFilesInformation = GetFilesOnDrive(_logicalDrive, _user.FileTypes);
            }

            EncryptButtonsDisable();

            // The application's own files are dropped so the program and its config on the drive
            // are never encrypted. The filtered list is stored back in the profile before the
            // save.
            EncryptedFileInformationCollection filteredFiles = RemoveHedgehogDataFiles(_user.EncryptedFilesInformation);
            _user.EncryptedFilesInformation = filteredFiles;
            UpdateEncryptionEstimate();

            arguments.FilePaths = _user.EncryptedFilesInformation;
            _compressionFileTotalCount = arguments.FilePaths.GetTotalBytes();
            _startTime = DateTime.Now;
            // Saved before the worker starts, so the profile on disk already lists the files about
            // to be encrypted.
            LoginInformationSave();
            _backgroundWorkerEncrypt.RunWorkerAsync(arguments);
        }

        /// <summary>
        /// Any device-change message, for an arrival or a removal, starts a scan unless one is
        /// already running.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // WM_DEVICECHANGE
            if (m.Msg == 0x0219 && !_loading)
            {
                _loading = true;
                _backgroundWorker.RunWorkerAsync();
            }

            // The base call always runs, so the default handling of every message is kept.
            base.WndProc(ref m);
        }

        /// <summary>
        /// Polls every 100 ms until a USB drive appears that was missing from the previous poll,
        /// then loads the profile for it. Example: previous {E:}, current {E:, F:} gives F:. The
        /// first round compares against the empty list from InitializeMemberFields, so a drive
        /// already plugged in counts as new.
        /// </summary>
        private void LoadItems()
        {
            while (true)
            {
                _volumeDeviceClass = new LogicalDriveManager.VolumeDeviceClass();
                // The current list becomes the previous one before the new snapshot. When no
                // devices are listed, the current list is left as it was, so the next comparison
                // finds nothing new and polling goes on.
                _previousDrives = _currentDrives;

                if (_volumeDeviceClass.Devices.Count != 0)
                {
                    _currentDrives = GetCurrentDrives();
                }

                _newDevice = GetNewDevice();

                if (_newDevice != null)
                {
                    break;
                }

                Thread.Sleep(100);
            }

            LogicalDriveManager.Volume volume = (LogicalDriveManager.Volume)_newDevice;
            _logicalDrive = volume.LogicalDrive;
            // _logicalDrive is set here on the worker thread and read later by the UI handlers.
            LoginInformationLoad();

            // Ejects the drive when the profile is locked to known machines and this machine is
            // not among them. With no profile, IsInMachineHistory returns true, so the && stops
            // before _user is read.
            if (!IsInMachineHistory() && _newDevice != null && _user.IsLockedToKnownMachines.ToLowerInvariant() == "true")
            {
                _newDevice.Eject(true);
                // The drive is gone: no login is asked for it.
                _newDevice = null;
            }
        }

        /// <summary>
        /// Applies the profile to the UI. An empty file list overrides whatever
        /// ManageEncryptButtons chose, turning both buttons off and showing "No Files Selected".
        /// </summary>
        private void SetGUIElements()
        {
            UpdateEncryptionEstimate();
            ManageEncryptButtons();

            if (_user.FileSelectionType == Enumerations.SelectionType.EntireDrive.ToString() ||
                _user.FileSelectionType == Enumerations.SelectionType.FileType.ToString())
            {
                fileExplorer1.FileFolderAdditionDisable();
            }
            else
            {
                fileExplorer1.FileFolderAdditionEnable();
            }

            if (_user.EncryptedFilesInformation.Count == 0)
            {
                btnDecryptDrive.Enabled = false;
                btnEncryptDrive.Enabled = false;
                lblProcess.Text = "No Files Selected";
            }
        }

        /// <summary>
        /// True when there is no profile, or when the profile's machine list has an entry for the
        /// current machine as matched by FindLoginMachine.
        /// </summary>
        private bool IsInMachineHistory()
        {
            LoginMachine loginMachine = null;

            if (_user != null)
            {
                loginMachine = _user.Machines.FindLoginMachine(_currentMachine);
            }
            else
            {
                return true;
            }

            if (loginMachine != null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Three outcomes. A running job cancels the close and hides to the tray. An authenticated
        /// profile with selected but plain files asks whether to encrypt, and Yes cancels the close
        /// and starts encryption. Otherwise the profile is saved and the form closes.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_isProcessingFiles)
            {
                e.Cancel = true;
                btnMinimizeToTray_Click(this, null);
                ntiApplicationIcon.ShowBalloonTip(
                    2000,
                    BusinessLogicUnit.Properties.Resources.MessageHedgeHogDataTitle,
                    "Minimized to finish processing files",
                    ToolTipIcon.Info);
                return;
            }

            if (IsAuthenticated &&
                _user.EncryptedFilesInformation.Count != 0 &&
                !_user.IsEncrypted &&
                MessageBox.Show("Drive not encrypted. \nDo you want to encrypt data?", "Hedgehog Data Warning", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                e.Cancel = true;
                // The close stays cancelled, so the form stays open while encryption runs.
                btnEncryptDrive_Click(this, null);
                return;
            }

            LoginInformationSave();
        }

        /// <summary>
        /// Reads the current machine first, because logins and the machine lock compare against it.
        /// When another copy is running, the form closes before any field is set; the save in
        /// FormClosing then fails on a null _user and stays silent because _isForcedClosing is set.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            _currentMachine = MachineInformation.GetCurrentMachine();

            if (IsHedgehogDataRunning())
            {
                _isForcedClosing = true;
                MessageBox.Show(BusinessLogicUnit.Properties.Resources.MessageApplicationAlreadyOpen);
                exitToolStripMenuItem_Click(this, null);
                return;
            }

            InitializeMemberFields();
        }

        private void btnDisconnectDrive_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Closes the form through the normal FormClosing path.
        /// </summary>
        private void DisableAllControls()
        {
            Close();
        }

        /// <summary>
        /// Divides the selected bytes by the profile's BytesPerSecond and shows a truncated count
        /// of seconds up to 60, minutes up to 3600 s, hours up to 86400 s, and days beyond that.
        /// Example: 200,000,000 bytes at 1,000,000 per second is 200 s, shown as "3 Minutes". With
        /// a zero rate the label is not changed.
        /// </summary>
        private void UpdateEncryptionEstimate()
        {
            if (_user.BytesPerSecond != 0d)
            {
                double estimate = _user.EncryptedFilesInformation.GetTotalBytes() / _user.BytesPerSecond;

                if (estimate <= 60d)
                {
                    lblTimeEstimate.Text = Convert.ToString((int)estimate) + " Seconds";
                    return;
                }

                if (estimate >= 60d && estimate <= 3600d)
                {
                    estimate /= 60d;
                    lblTimeEstimate.Text = Convert.ToString((int)estimate) + " Minutes";
                    return;
                }

                if (estimate >= 3600d && estimate <= 86400d)
                {
                    estimate /= 3600d;
                    lblTimeEstimate.Text = Convert.ToString((int)estimate) + " Hours";
                    return;
                }

                if (estimate >= 86400d)
                {
                    estimate /= 86400d;
                    lblTimeEstimate.Text = Convert.ToString((int)estimate) + " Days";
                }
            }
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Minimizing hides the form from the taskbar and shows the tray icon; the icon's
        /// double-click handler reverses both.
        /// </summary>
        private void EncryptionManagerForm_Resize(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Minimized)
            {
                Hide();
                ntiApplicationIcon.Visible = true;
            }
        }

        private void ntiApplicationIcon_DoubleClick(object sender, EventArgs e)
        {
            ntiApplicationIcon.Visible = false;
            Show();
            WindowState = FormWindowState.Normal;
        }

        /// <summary>
        /// Hides the form without changing its window state and shows the tray icon.
        /// </summary>
        private void btnMinimizeToTray_Click(object sender, EventArgs e)
        {
            Hide();
            ntiApplicationIcon.Visible = true;
        }

        /// <summary>
        /// Shows the form again but, unlike the double-click handler, leaves the tray icon visible
        /// and the window state unchanged.
        /// </summary>
        private void tsmOpen_Click(object sender, EventArgs e)
        {
            Show();
        }

        /// <summary>
        /// Creates the workers before InitializeBackgroundWorkers wires their handlers, and hooks
        /// the explorer's menu items and context menus. It must finish before WndProc handles a
        /// device message, because WndProc uses _backgroundWorker.
        /// </summary>
        private void InitializeMemberFields()
        {
            // Both buttons stay off until a drive's profile is loaded and the user is
            // authenticated.
            EncryptButtonsDisable();
            _previousDrives = new List<string>();
            _currentDrives = new List<string>();
            _flashDriveMonitor = new FlashDriveMonitor();
            _volumeDeviceClass = new LogicalDriveManager.VolumeDeviceClass();
            _flashDriveMonitor.MyForm = this;
            CanClose = false;
            _compressionFileTotalCount = 0L;
            _backgroundWorker = new BackgroundWorker();
            _backgroundWorkerDecrypt = new BackgroundWorker();
            _backgroundWorkerEncrypt = new BackgroundWorker();
            _usbDrives = new List<USBDrive>();
            _fileTypes = new List<string>();
            _splitFile = new SplitFile();
            _hedgehogFiles = new List<string>();
            _encryptedFiles = new List<string>();

            InitializeFileTypes();
            InitializeHedgehogFiles();
            InitializeBackgroundWorkers();

            _encryption = new BusinessLogicUnit.Encryption();
            _driveService = new FlashDriveProcessor();
            _driveDetector = new DriveDetector();
            _clientDriveProcessor = new ClientProcessor();

            _driveDetector.DeviceArrived += new DriveDetectorEventHandler(driveDetector_DeviceArrived);
            _driveDetector.DeviceRemoved += new DriveDetectorEventHandler(driveDetector_DeviceRemoved);
            _driveDetector.QueryRemove += new DriveDetectorEventHandler(driveDetector_QueryRemove);

            fileExplorer1.addFileToolStripMenuItem.Click += new EventHandler(addFileToolStripMenuItem_Click);
            fileExplorer1.removeFileToolStripMenuItem.Click += new EventHandler(removeFileToolStripMenuItem_Click);
            fileExplorer1.addFolderToolStripMenuItem.Click += new EventHandler(addFolderToolStripMenuItem_Click);
            fileExplorer1.removeFolderToolStripMenuItem.Click += new EventHandler(removeFolderToolStripMenuItem_Click);
            fileExplorer1.cmsFileOptions.Opening += new CancelEventHandler(cmsFileOptions_Opening);
            fileExplorer1.cmsFolderOptions.Opening += new CancelEventHandler(cmsFolderOptions_Opening);
        }

        /// <summary>
        /// When the drive is encrypted or the mode scans the drive, adding and removing folders is
        /// turned off. Otherwise the explorer enables its items according to the current list.
        /// </summary>
        private void cmsFolderOptions_Opening(object sender, CancelEventArgs e)
        {
            if (_user.IsEncrypted ||
                _user.FileSelectionType == Enumerations.SelectionType.EntireDrive.ToString() ||
                _user.FileSelectionType == Enumerations.SelectionType.FileType.ToString())
            {
                fileExplorer1.FileFolderAdditionDisable();
                return;
            }

            fileExplorer1.EnableDisableFolderContextMenus(_user.EncryptedFilesInformation);
        }

        /// <summary>
        /// Same rule as the folder menu, applied to the file context menu.
        /// </summary>
        private void cmsFileOptions_Opening(object sender, CancelEventArgs e)
        {
            if (_user.IsEncrypted ||
                _user.FileSelectionType == Enumerations.SelectionType.EntireDrive.ToString() ||
                _user.FileSelectionType == Enumerations.SelectionType.FileType.ToString())
            {
                fileExplorer1.FileFolderAdditionDisable();
                return;
            }

            fileExplorer1.EnableDisableFileContextMenus(_user.EncryptedFilesInformation);
        }

        /// <summary>
        /// Each add or remove handler lets the explorer return the updated list for the selected
        /// item; true means remove and false means add. The result is stored in the profile, then
        /// the estimate and buttons are refreshed.
        /// </summary>
        private void removeFolderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _user.EncryptedFilesInformation = fileExplorer1.AddRemoveFolder(true, _user.EncryptedFilesInformation);
            UpdateEncryptionEstimate();
            ManageEncryptButtons();
        }

        private void addFolderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _user.EncryptedFilesInformation = fileExplorer1.AddRemoveFolder(false, _user.EncryptedFilesInformation);
            UpdateEncryptionEstimate();
            ManageEncryptButtons();
        }

        private void removeFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _user.EncryptedFilesInformation = fileExplorer1.AddRemoveFile(true, _user.EncryptedFilesInformation);
            UpdateEncryptionEstimate();
            ManageEncryptButtons();
        }

        private void addFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _user.EncryptedFilesInformation = fileExplorer1.AddRemoveFile(false, _user.EncryptedFilesInformation);
            UpdateEncryptionEstimate();
            ManageEncryptButtons();
        }

        /// <summary>
        /// A single pattern that matches every file.
        /// </summary>
        private void InitializeFileTypes()
        {
            _fileTypes.Add("*.*");
        }

        /// <summary>
        /// Paths relative to the drive root. RemoveHedgehogDataFiles compares them without regard
        /// to case, with or without a leading backslash.
        /// </summary>
        private void InitializeHedgehogFiles()
        {
            _hedgehogFiles.Add("Autorun.INF");
            _hedgehogFiles.Add("hedgehogdata\\BusinessLogicUnit.dll");
            _hedgehogFiles.Add("hedgehogdata\\DataAccessLayer.dll");
            _hedgehogFiles.Add("hedgehogdata\\EncryptionClassLibrary.dll");
            _hedgehogFiles.Add("hedgehogdata\\EncryptionClassLibrary.xml");
            _hedgehogFiles.Add("hedgehogdata\\HedgehogDataEncryption.exe");
            _hedgehogFiles.Add("hedgehogdata\\HedgehogDataEncryption.exe.config");
            _hedgehogFiles.Add("hedgehogdata\\HedgehogDataEncryption.vshost.exe");
            _hedgehogFiles.Add("hedgehogdata\\HedgehogDataEncryption.vshost.exe.config");
            _hedgehogFiles.Add("hedgehogdata\\HedgehogDataEncryption.vshost.exe.manifest");
            _hedgehogFiles.Add("hedgehogdata\\HedgehogDataEncryption.XmlSerializers.dll");
            _hedgehogFiles.Add("hedgehogdata\\LogicalDriveManager.dll");
            _hedgehogFiles.Add("hedgehogdata\\Binaries\\EncryptionClassLibrary.dll");
            _hedgehogFiles.Add("hedgehogdata\\Binaries\\EncryptionClassLibrary.xml");
        }

        /// <summary>
        /// Only the encrypt and decrypt workers report progress. ReportProgress throws on a worker
        /// whose WorkerReportsProgress is false.
        /// </summary>
        private void InitializeBackgroundWorkers()
        {
            _backgroundWorker.DoWork += new DoWorkEventHandler(_backgroundWorker_DoWork);
            _backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_backgroundWorker_RunWorkerCompleted);

            _backgroundWorkerDecrypt.DoWork += new DoWorkEventHandler(_backgroundWorkerDecrypt_DoWork);
            _backgroundWorkerDecrypt.WorkerReportsProgress = true;
            _backgroundWorkerDecrypt.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_backgroundWorkerDecrypt_RunWorkerCompleted);
            _backgroundWorkerDecrypt.ProgressChanged += new ProgressChangedEventHandler(_backgroundWorkerDecrypt_ProgressChanged);

            _backgroundWorkerEncrypt.DoWork += new DoWorkEventHandler(_backgroundWorkerEncrypt_DoWork);
            _backgroundWorkerEncrypt.WorkerReportsProgress = true;
            _backgroundWorkerEncrypt.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_backgroundWorkerEncrypt_RunWorkerCompleted);
            _backgroundWorkerEncrypt.ProgressChanged += new ProgressChangedEventHandler(_backgroundWorkerEncrypt_ProgressChanged);
        }

        /// <summary>
        /// Runs on the decrypt worker and does nothing when the profile is not marked encrypted.
        /// Each file is read whole, decrypted with the profile's hashed password and written back
        /// to the same path. Progress is files done over total; example: 4 files, after the third,
        /// 3/4 gives 75.
        /// </summary>
        private void FileStreamSymetricDecrypt(string logical_Drive, string random_Password, EncryptedFileInformationCollection encrypted_Paths)
        {
            double progress = 0d;
            double processedCount = 0d;
            // An empty list gives a total of 0, but the loop never runs, so no division by zero
            // happens.
            double totalCount = Convert.ToDouble(encrypted_Paths.Count);

            if (!_user.IsEncrypted)
            {
                return;
            }

            EncryptedFileInformationCollection decryptedFiles = new EncryptedFileInformationCollection();

            try
            {
                foreach (EncryptedFileInformation fileInformation in encrypted_Paths)
                {
                    string filePath = logical_Drive + "\\\\" + fileInformation.OriginalFilePath;
                    byte[] encryptedBytes = DiskManager.FileToByteArray(filePath);
                    byte[] decryptedBytes = _encryption.SymmetricDecryptTest(encryptedBytes, _user.Password);
                    DiskManager.SaveStreamToFile(decryptedBytes, filePath);
                    decryptedFiles.Add(fileInformation);

                    processedCount++;
                    progress = processedCount / totalCount;
                    _backgroundWorkerDecrypt.ReportProgress(Convert.ToInt32(progress * 100d));
                }
            }
            catch (Exception)
            {
                // The files already decrypted leave the list, which keeps those still encrypted for
                // the next decryption, and the error reaches the completion.
                foreach (EncryptedFileInformation decryptedFile in decryptedFiles)
                {
                    encrypted_Paths.Remove(decryptedFile);
                }
                throw;
            }
        }

        /// <summary>
        /// Runs on the encrypt worker and does nothing when the profile is already marked
        /// encrypted. Each file's failure is caught on its own, so one unreadable file does not
        /// stop the rest. Progress counts only successes; example: 4 files with one failure report
        /// 25, 50 and 75.
        /// </summary>
        private void FileStreamSymetricEncrypt(string logical_Drive, string random_Password, EncryptedFileInformationCollection encrypted_Paths)
        {
            double progress = 0d;
            double processedCount = 0d;
            double totalCount = Convert.ToDouble(encrypted_Paths.Count);

            if (_user.IsEncrypted)
            {
                return;
            }

            EncryptedFileInformationCollection failedFiles = new EncryptedFileInformationCollection();

            try
            {
                foreach (EncryptedFileInformation fileInformation in encrypted_Paths)
                {
                    try
                    {
                        string filePath = logical_Drive + "\\\\" + fileInformation.OriginalFilePath;
                        byte[] plainBytes = DiskManager.FileToByteArray(filePath);
                        byte[] encryptedBytes = _encryption.SymmetricEncryptTest(plainBytes, _user.Password);
                        DiskManager.SaveStreamToFile(encryptedBytes, filePath);

                        processedCount++;
                        progress = processedCount / totalCount;
                        _backgroundWorkerEncrypt.ReportProgress(Convert.ToInt32(progress * 100d));
                    }
                    catch (Exception)
                    {
                        failedFiles.Add(fileInformation);
                    }
                }

                // A file that stayed plain leaves the list of encrypted files, so it is not decrypted.
                foreach (EncryptedFileInformation failedFile in failedFiles)
                {
                    // Failed entries are removed after the loop ends, while the collection is no
                    // longer being enumerated.
                    encrypted_Paths.Remove(failedFile);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// A balloon appears only while the form is hidden in the tray; a visible form shows its
        /// status through the label instead.
        /// </summary>
        private void CompleteMessageEncryption()
        {
            if (!Visible)
            {
                ntiApplicationIcon.ShowBalloonTip(
                    2000,
                    BusinessLogicUnit.Properties.Resources.MessageHedgeHogDataTitle,
                    "Encryption Complete",
                    ToolTipIcon.Info);
            }
        }

        private void CompleteMessageDecryption()
        {
            if (!Visible)
            {
                ntiApplicationIcon.ShowBalloonTip(
                    2000,
                    BusinessLogicUnit.Properties.Resources.MessageHedgeHogDataTitle,
                    "Decryption Complete",
                    ToolTipIcon.Info);
            }
        }

        /// <summary>
        /// Every profile save goes through here, and a failing save never throws to the caller. A
        /// message is shown only outside a forced close and only when a profile exists.
        /// </summary>
        private void LoginInformationSave()
        {
            try
            {
                if (IS_LIVE)
                {
                    _user.Save(BusinessLogicUnit.Properties.Resources.LoginPathLive);
                }
                else
                {
                    _user.Save(BusinessLogicUnit.Properties.Resources.LoginPathTest);
                }
            }
            catch (Exception)
            {
                // With no drive loaded there is no profile to save.
                if (!_isForcedClosing && _user != null)
                {
                    MessageBox.Show(
                        BusinessLogicUnit.Properties.Resources.MessageFailedToSave,
                        BusinessLogicUnit.Properties.Resources.MessageExceptionHeader);
                }
            }
        }

        /// <summary>
        /// When the serializer returns null, a fresh profile is created and saved at once.
        /// BytesPerSecond is overwritten with a fixed rate on every load, so the estimate never
        /// uses a stored value. If the load throws, _user keeps whatever it held before.
        /// </summary>
        private void LoginInformationLoad()
        {
            try
            {
                if (IS_LIVE)
                {
                    _user = XMLSerializerStream<Login>.Load(BusinessLogicUnit.Properties.Resources.LoginPathLive);
                }
                else
                {
                    _user = XMLSerializerStream<Login>.Load(BusinessLogicUnit.Properties.Resources.LoginPathTest);
                }

                if (_user == null)
                {
                    _user = new Login();
                    LoginInformationSave();
                }

                _user.BytesPerSecond = 873426.0702264735;
            }
            catch (Exception)
            {
                MessageBox.Show("Failed to load user profile because drive not available.", "Hedgehog Data Exception");
            }
        }

        /// <summary>
        /// Only USB volumes count; each is recorded by its logical drive letter.
        /// </summary>
        private List<string> GetCurrentDrives()
        {
            List<string> drives = new List<string>();

            foreach (LogicalDriveManager.Volume volume in _volumeDeviceClass.Devices)
            {
                if (volume.IsUsb)
                {
                    drives.Add(volume.LogicalDrive);
                }
            }

            return drives;
        }

        /// <summary>
        /// Returns the device for the first current drive missing from the previous snapshot, or
        /// null when no drive is new. Removed drives are never reported. Example: previous {E:,
        /// F:}, current {E:} gives null.
        /// </summary>
        private LogicalDriveManager.Device GetNewDevice()
        {
            foreach (string currentDrive in _currentDrives)
            {
                bool found = false;

                foreach (string previousDrive in _previousDrives)
                {
                    if (currentDrive == previousDrive)
                    {
                        found = true;
                    }
                }

                if (!found)
                {
                    return GetDevice(currentDrive);
                }
            }

            return null;
        }

        /// <summary>
        /// A non-null string from Eject is shown as an error; a null device means nothing is
        /// ejected.
        /// </summary>
        private void DisconnectDrive(string drive)
        {
            LogicalDriveManager.Device device = GetDevice(drive);

            if (device == null)
            {
                return;
            }

            string ejectMessage = device.Eject(true);

            if (ejectMessage != null)
            {
                MessageBox.Show(this, ejectMessage, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Takes a fresh volume snapshot and stores it in _volumeDeviceClass, then returns the USB
        /// volume with that letter, or null when there is none.
        /// </summary>
        private LogicalDriveManager.Device GetDevice(string drive)
        {
            LogicalDriveManager.Device device = null;
            _volumeDeviceClass = new LogicalDriveManager.VolumeDeviceClass();

            foreach (LogicalDriveManager.Volume volume in _volumeDeviceClass.Devices)
            {
                if (volume.IsUsb && volume.LogicalDrive == drive)
                {
                    device = volume;
                    break;
                }
            }

            return device;
        }

        /// <summary>
        /// Runs on the UI thread from the scan completion. Finds or registers this machine in the
        /// profile, then loops on the login dialog. Each OK hashes the typed password with the user
        /// name and sends it, with a fresh random value, to the web service; a response equal to
        /// the hash of "true" accepts the login. Cancelling, MAX_TRY_COUNT rejections or a service
        /// error eject the drive and close the form.
        /// </summary>
        private void AuthenticateUser(LogicalDriveManager.Volume device)
        {
            if (_user == null)
            {
                _user = new Login();
            }

            LoginForm loginForm = new LoginForm();
            LoginMachine loginMachine = null;

            if (_user != null)
            {
                loginForm.UserLogin = _user;
                loginMachine = _user.Machines.FindLoginMachine(_currentMachine);
            }

            if (loginMachine != null)
            {
                loginForm.CurrentMachine = loginMachine;
            }
            else
            {
                // A machine not yet in the profile is added with both flags false before the
                // login.
                loginMachine = new LoginMachine(_currentMachine, false, false);
                loginForm.CurrentMachine = loginMachine;
                _user.AddMachine(loginMachine);
            }

            // The machine's stored RememberMe is compared with the same hashed "true" that the
            // service returns on success.
            string hashedRememberMe = BusinessLogicUnit.Encryption.GetHashedValue("true", "encryptedUserString");
            bool rememberMe = HashValuesSame(loginMachine.RememberMe, hashedRememberMe);
            bool loggedIn = false;
            int tryCount = 0;

            while (true)
            {
                // Any dialog result other than OK ends the login by ejecting the drive and closing
                // the form.
                if ((rememberMe && loggedIn) || DialogResult.OK != loginForm.ShowDialog(this))
                {
                    _newDevice.Eject(true);
                    DisableAllControls();
                    return;
                }

                _user = loginForm.UserLogin;
                _user.UpdateMachine(loginMachine);

                string hashedPassword = BusinessLogicUnit.Encryption.GetHashedValue(_user.Password, _user.UserName);
                // The typed password is replaced in the profile by its hash, keyed by the user
                // name, before it is sent or saved.
                _user.Password = hashedPassword;
                GenerateRandomPassword(_user.IsEncrypted);

                string response = string.Empty;

                try
                {
                    response = _driveService.AuthenticateUserSSL(
                        _user.UserName,
                        _user.Password,
                        _randomPassword,
                        loginMachine.Name,
                        null);

                    _hashTrue = BusinessLogicUnit.Encryption.GetHashedValue("true", "encryptedUserString");

                    if (_hashTrue == response)
                    {
                        // Adds the dialog's current machine only when ContainsMachine does not
                        // find it in the profile's list, so repeated logins do not duplicate it.
                        if (!Machine.ContainsMachine(loginForm.CurrentMachine, LoginMachineCollection.Convert(_user.Machines)))
                        {
                            _user.Machines.Add(loginForm.CurrentMachine);
                        }

                        _driveDetector.EnableQueryRemove(device.LogicalDrive);
                        _isValidUser = true;
                        break;
                    }

                    tryCount++;
                    MessageBox.Show("User Name/Password not valid", "Login Exception");
                    // After a rejection, the password is cleared from the profile before the
                    // dialog is shown again.
                    _user.Password = string.Empty;

                    // The tenth rejection makes the count equal MAX_TRY_COUNT, which ejects the
                    // drive.
                    if (tryCount >= MAX_TRY_COUNT)
                    {
                        MessageBox.Show("Login exceeded maximum number of tries. \nDrive has been deactived", "Login Exception");
                        _newDevice.Eject(true);
                        DisableAllControls();
                        return;
                    }
                }
                catch (Exception)
                {
                    // Any exception from the service call is treated as lost Internet access, and
                    // the drive is ejected.
                    MessageBox.Show(
                        "Failed to access the web. Drive has been removed.\nPlease make sure that you are connected to the Internet",
                        "Internet Access Exception");
                    _newDevice.Eject(true);
                    DisableAllControls();
                    return;
                }
            }

            IsAuthenticated = _isValidUser;

            if (_isValidUser)
            {
                SetSavedGUIElements();

                // A drive without a GUID gets one on its first successful login; the save below
                // persists it.
                if (_user.DriveGUID == string.Empty)
                {
                    _user.DriveGUID = Login.GenerateGUID();
                }

                USBDrive usbDrive = new USBDrive(device.LogicalDrive, _user.DriveGUID);

                if (!_usbDrives.Contains(usbDrive))
                {
                    _usbDrives.Add(usbDrive);
                }

                DiskManager.GetFiles(usbDrive.RootDirectory, _fileTypes);
                LoginInformationSave();

                // With DecryptEncryptOnConnection set, the drive is decrypted right after login
                // through the same path as the button. The worker returns early if the profile is
                // not marked encrypted.
                if (_user.DecryptEncryptOnConnection)
                {
                    btnDecryptDrive_Click(this, null);
                }
            }
        }

        private void SetSavedGUIElements()
        {
            _isLoading = false;
        }

        /// <summary>
        /// Draws a random value from _encryption and hashes it with the user name; the result is
        /// what AuthenticateUserSSL receives as the random password.
        /// </summary>
        private void GenerateRandomPassword(bool is_Encrypted)
        {
            string randomValue = _encryption.GetRandomPassword(15, 10000, 99999);
            _randomPassword = BusinessLogicUnit.Encryption.GetHashedValue(randomValue, _user.UserName);
        }

        /// <summary>
        /// Plain string equality; two null values compare equal.
        /// </summary>
        private bool HashValuesSame(string value_One, string value_Two)
        {
            if (value_One == value_Two)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Lists every file on the drive with the "*.*" pattern and converts each path with
        /// EncryptedFileInformation.ConvertTo into a new collection.
        /// </summary>
        private EncryptedFileInformationCollection GetAllFilesOnDrive(string logical_Drive)
        {
            EncryptedFileInformationCollection files = new EncryptedFileInformationCollection();
            List<string> fileTypes = new List<string>();
            fileTypes.Add("*.*");

            List<string> filePaths = DiskManager.GetFiles(logical_Drive, fileTypes);

            foreach (string filePath in filePaths)
            {
                EncryptedFileInformation fileInformation = EncryptedFileInformation.ConvertTo(filePath);
                files.Add(fileInformation);
            }

            return files;
        }

        /// <summary>
        /// Returns a new collection of the entries whose lowercased path equals no application
        /// file, with or without a leading backslash; the input is not changed. Example:
        /// "\HedgehogData\LogicalDriveManager.dll" is dropped, "\docs\a.dll" is kept.
        /// </summary>
        private EncryptedFileInformationCollection RemoveHedgehogDataFiles(EncryptedFileInformationCollection encrypted_Files)
        {
            EncryptedFileInformationCollection files = new EncryptedFileInformationCollection();

            foreach (EncryptedFileInformation fileInformation in encrypted_Files)
            {
                bool isApplicationFile = false;

                foreach (string hedgehogFile in _hedgehogFiles)
                {
                    string filePath = fileInformation.OriginalFilePath.ToLowerInvariant();
                    string rootedApplicationFile = "\\" + hedgehogFile.ToLowerInvariant();
                    string applicationFile = hedgehogFile.ToLowerInvariant();

                    if (filePath.Equals(rootedApplicationFile) || filePath.Equals(applicationFile))
                    {
                        isApplicationFile = true;
                        break;
                    }
                }

                if (!isApplicationFile)
                {
                    files.Add(fileInformation);
                }
            }

            return files;
        }

        /// <summary>
        /// Builds one search pattern per selected extension by prefixing "*", so ".docx" becomes
        /// "*.docx", then converts each matching path into the returned collection.
        /// </summary>
        private EncryptedFileInformationCollection GetFilesOnDrive(string logical_Drive, List<FileTypeInfo> file_Types)
        {
            EncryptedFileInformationCollection files = new EncryptedFileInformationCollection();
            List<string> searchPatterns = new List<string>();

            foreach (string fileType in FileTypeInfo.GetActiveFileTypes(file_Types))
            {
                searchPatterns.Add("*" + fileType);
            }

            List<string> filePaths = DiskManager.GetFiles(logical_Drive, searchPatterns);

            foreach (string filePath in filePaths)
            {
                EncryptedFileInformation fileInformation = EncryptedFileInformation.ConvertTo(filePath);
                files.Add(fileInformation);
            }

            return files;
        }

        private void EncryptButtonsDisable()
        {
            btnEncryptDrive.Enabled = false;
            btnDecryptDrive.Enabled = false;
        }

        /// <summary>
        /// Enables at most one button: Decrypt when the profile is encrypted, Encrypt when it is
        /// plain and has files selected, and neither while a job runs or when nothing is selected.
        /// The running-job case leaves the label untouched.
        /// </summary>
        private void ManageEncryptButtons()
        {
            if (_isProcessingFiles)
            {
                btnEncryptDrive.Enabled = false;
                btnDecryptDrive.Enabled = false;
                return;
            }

            if (_user.IsEncrypted)
            {
                btnEncryptDrive.Enabled = false;
                btnDecryptDrive.Enabled = true;
                lblProcess.Text = "Drive Locked";
                return;
            }

            if (!_user.IsEncrypted && _user.EncryptedFilesInformation.Count != 0)
            {
                btnEncryptDrive.Enabled = true;
                btnDecryptDrive.Enabled = false;
                lblProcess.Text = "Drive Unlocked";
                return;
            }

            btnEncryptDrive.Enabled = false;
            btnDecryptDrive.Enabled = false;
            lblProcess.Text = "No Files to Encrypt";
        }

        /// <summary>
        /// Counts processes whose name equals either the application name or the hosting-process
        /// name from the resources. The running copy normally counts itself, so a count above one
        /// means another copy is running; example: a count of 2 returns true.
        /// </summary>
        private bool IsHedgehogDataRunning()
        {
            Process[] processes = Process.GetProcesses();
            int instanceCount = 0;

            foreach (Process process in processes)
            {
                if (process.ProcessName == BusinessLogicUnit.Properties.Resources.ApplicationName)
                {
                    instanceCount++;
                }

                if (process.ProcessName == BusinessLogicUnit.Properties.Resources.ApplicationNameVhost)
                {
                    instanceCount++;
                }
            }

            if (instanceCount > 1)
            {
                return true;
            }

            return false;
        }
    }
}
