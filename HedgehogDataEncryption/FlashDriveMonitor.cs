/*
 * Watches for flash drives and runs machine identification, encryption and decryption on
 * background workers. The constructor builds every collaborator, fills the file-type pattern list
 * and the relative path list, attaches the worker handlers and subscribes to the drive detector's
 * arrival, removal and query-remove events. Only then does it start the identification worker,
 * whose result replaces the placeholder machine and has its properties hashed. The encryption and
 * decryption workers are not started here: a caller runs them with an EncryptionArguments value
 * carrying a password and a file collection, and their progress goes to MyForm's progress bar.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using BusinessLogicUnit;
using BusinessLogicUnit.Entities;
using BusinessLogicUnit.Entities.Administration;

using HedgehogDataEncryption.FlashDriveService;

namespace HedgehogDataEncryption
{
    public class FlashDriveMonitor
    {
        private const string LOGIN_PATH                                               = "Login.xml";
        private const int    MAX_NUMBER_OF_TRIES                                      = 25;
        private List<string> _hedgehogFiles                                           = null;

        private System.ComponentModel.BackgroundWorker _backgroundWorker              = null;
        /// <summary>
        /// Public so callers can start it with RunWorkerAsync and an EncryptionArguments value; its
        /// handlers are attached in InitializeBackgroundWorkers.
        /// </summary>
        public  System.ComponentModel.BackgroundWorker _backgroundWorkerEncrypt       = null;
        private System.ComponentModel.BackgroundWorker _backgroundWorkerDecrypt       = null;
        public  string                                 _randomPassword                = string.Empty;
        private string                                 _rootDirectory                 = string.Empty;
        private Machine                                _currentMachine                = null;
        private SplitFile                              _splitFile                     = null;
        private List<USBDrive>                         _usbDrives                     = new List<USBDrive>();
        private List<string>                           _fileTypes                     = new List<string>();
        private string                                 _sessionKey                    = "";
        private string                                 _hashTrue                      = "";
        private string                                 _hashFalse                     = "";

        public EncryptedFileInformationCollection      _encryptedFiles                = null;
        private Login                                  _user                          = null;
        
        /// <summary>
        /// Set to true only by the encryption worker's completion handler and not cleared anywhere
        /// in this class, so once any encryption run ends it stays true.
        /// </summary>
        private bool                                   _isFinished                    = false;

        private Encryption                             _encryption                    = null;

        private byte[]                                 _userName                      = null;
        private byte[]                                 _password                      = null;
        private byte[]                                 _symmetricKeyPassword          = null;

        private byte[]                                 _machineName                   = null;
        private byte[][]                               _macaddresses                  = null;

        private FlashDriveProcessor                    _driveService                  = null;
        private DriveDetector                          _driveDetector                 = null;
        private ClientProcessor                        _clientDriveProcessor          = null;

        public FlashDriveMonitor()
        {
            _backgroundWorker                          = new System.ComponentModel.BackgroundWorker();
            _backgroundWorkerDecrypt                   = new System.ComponentModel.BackgroundWorker();
            _backgroundWorkerEncrypt                   = new System.ComponentModel.BackgroundWorker();
            _usbDrives                                 = new List<USBDrive>();
            _fileTypes                                 = new List<string>();
            _splitFile                                 = new SplitFile();
            _hedgehogFiles                             = new List<string>();
            _encryptedFiles                            = new EncryptedFileInformationCollection();

            InitializeFileTypes();
            InitializeHedgehogFiles();
            // Must run before RunWorkerAsync below: with no DoWork handler attached, the
            // identification worker would finish with a null Result, the completion handler's cast
            // would give null, and HashProperties would throw.
            InitializeBackgroundWorkers();

            _encryption                                = new Encryption();
            // Placeholder with unhashed properties until the identification worker completes and
            // replaces it.
            _currentMachine                            = new Machine();
            _driveService                              = new FlashDriveProcessor();
            _driveDetector                             = new DriveDetector();
            _clientDriveProcessor                      = new ClientProcessor();

            _driveDetector.DeviceArrived               += new DriveDetectorEventHandler(driveDetector_DeviceArrived);
            _driveDetector.DeviceRemoved               += new DriveDetectorEventHandler(driveDetector_DeviceRemoved);
            _driveDetector.QueryRemove                 += new DriveDetectorEventHandler(driveDetector_QueryRemove);
            // Starts identification asynchronously, so the constructor returns before machine data
            // is gathered; when the object is built on a Windows Forms UI thread, the completion
            // handler runs back on that thread.
            _backgroundWorker.RunWorkerAsync();
        }

        private void InitializeBackgroundWorkers()
        {
            _backgroundWorker.DoWork                   += new System.ComponentModel.DoWorkEventHandler(_backgroundWorker_DoWork);
            _backgroundWorker.RunWorkerCompleted       += new System.ComponentModel.RunWorkerCompletedEventHandler(_backgroundWorker_RunWorkerCompleted);

            _backgroundWorkerDecrypt.DoWork            += new System.ComponentModel.DoWorkEventHandler(_backgroundWorkerDecrypt_DoWork);
            // Without this flag, calling ReportProgress on the worker throws
            // InvalidOperationException.
            _backgroundWorkerDecrypt.WorkerReportsProgress = true;
            _backgroundWorkerDecrypt.RunWorkerCompleted+= new System.ComponentModel.RunWorkerCompletedEventHandler(_backgroundWorkerDecrypt_RunWorkerCompleted);
            _backgroundWorkerDecrypt.ProgressChanged   += new System.ComponentModel.ProgressChangedEventHandler(_backgroundWorkerDecrypt_ProgressChanged);
            
            _backgroundWorkerEncrypt.DoWork            += new System.ComponentModel.DoWorkEventHandler(_backgroundWorkerEncrypt_DoWork);
            _backgroundWorkerEncrypt.WorkerReportsProgress=true;
            _backgroundWorkerEncrypt.RunWorkerCompleted+= new System.ComponentModel.RunWorkerCompletedEventHandler(_backgroundWorkerEncrypt_RunWorkerCompleted);
            _backgroundWorkerEncrypt.ProgressChanged   += new System.ComponentModel.ProgressChangedEventHandler(_backgroundWorkerEncrypt_ProgressChanged);
        }

        /// <summary>
        /// Receives progress from both the encryption and decryption workers; it must be set before
        /// either worker reports progress, or the progress handlers throw NullReferenceException.
        /// </summary>
        public MainForm MyForm
        {
            get;
            set;
        }

        public MainForm EncryptionProgressForm
        {
            get;
            set;
        }

        public void driveDetector_QueryRemove(object sender, DriveDetectorEventArgs e)
        {
            // Cancels every query-remove request, whichever drive raised it.
            e.Cancel                                   = true;
        }

        public void driveDetector_DeviceRemoved(object sender, DriveDetectorEventArgs e)
        {
        }

        public void driveDetector_DeviceArrived(object sender, DriveDetectorEventArgs e)
        {
        }

        private void DecryptFileStream(string random_Password, EncryptedFileInformationCollection encrypted_Paths)
        {
            
        }

        private void EncryptFileStream(string random_Password, EncryptedFileInformationCollection encrypted_Paths)
        {
           
        }

        /// <summary>
        /// Uses ordinal, case-sensitive string equality, so "ab" and "AB" give false; two null
        /// strings count as equal, while null and an empty string do not.
        /// </summary>
        private bool HashValuesSame(string value_One, string value_Two)
        {
            if (value_One == value_Two)
            {
                return true;
            }
            return false;
        }

        private void InitializeFileTypes()
        {
            // A single wildcard pattern covering all files.
            _fileTypes.Add("*.*");
        }

        private void InitializeHedgehogFiles()
        {
            // Ten relative, backslash-separated paths, nine under the hedgehogdata folder plus
            // Autorun.inf at top level; they resolve only when combined with a root directory.
            _hedgehogFiles.Add("hedgehogdata\\BusinessLogicUnit.dll");
            _hedgehogFiles.Add("hedgehogdata\\BusinessLogicUnit");
            _hedgehogFiles.Add("hedgehogdata\\DriveManagerTest");
            _hedgehogFiles.Add("hedgehogdata\\DriveManagerTest.exe");
            _hedgehogFiles.Add("hedgehogdata\\DriveManagerTest.vshost");
            _hedgehogFiles.Add("hedgehogdata\\DriveManagerTest.vshost.exe");
            _hedgehogFiles.Add("hedgehogdata\\DriveManagerTest.vshost.exe.manifest");
            _hedgehogFiles.Add("hedgehogdata\\EncryptionClassLibrary.dll");
            _hedgehogFiles.Add("hedgehogdata\\Login.xml");
            _hedgehogFiles.Add("Autorun.inf");
        }

        private void _backgroundWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // If GetCurrentMachine threw, reading e.Result rethrows that error wrapped in a
            // TargetInvocationException, so HashProperties is reached only after a successful
            // lookup.
            _currentMachine                            = (Machine)e.Result;
            _currentMachine.HashProperties();
        }

        private void _backgroundWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Runs on a thread-pool thread, and the machine object reaches the completion handler
            // only through e.Result.
            e.Result                                   = MachineInformation.GetCurrentMachine();
        }

        private void _backgroundWorkerEncrypt_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            // ProgressPercentage must lie within the bar's Minimum to Maximum range (0 to 100 by
            // default), or setting Value throws ArgumentOutOfRangeException; the handler runs on
            // the thread that started the worker.
            MyForm.progressBar1.Value                  = e.ProgressPercentage;
        }

        private void _backgroundWorkerEncrypt_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            _isFinished                                = true;
        }

        private void _backgroundWorkerEncrypt_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // The worker must be started with an EncryptionArguments value: any other type fails
            // the cast, and a missing argument leaves arguments null, so reading Password throws.
            EncryptionArguments arguments              = (EncryptionArguments)e.Argument;
            EncryptFileStream(arguments.Password, arguments.FilePaths);
        }

        private void _backgroundWorkerDecrypt_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            // Follows the same range rule as the encryption progress handler, since both workers
            // drive the same bar.
            MyForm.progressBar1.Value                  = e.ProgressPercentage;
        }

        private void _backgroundWorkerDecrypt_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
        }

        private void _backgroundWorkerDecrypt_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Expects the same EncryptionArguments argument as the encryption worker.
            EncryptionArguments arguments = (EncryptionArguments)e.Argument;
            DecryptFileStream(arguments.Password, arguments.FilePaths);
        }
    }
}
