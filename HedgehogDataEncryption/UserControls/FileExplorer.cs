/*
 * Shows a tree rooted at a "My Computer" node whose children are the removable drives and, once
 * read, their folders, with the selected folder's files in a details list beside it. Folders are
 * read lazily: selecting a node clears its children and reads them again from disk, filling the
 * file list at the same time. Every tree path is turned into a real disk path by stripping the "My
 * Computer\" prefix from the node's FullPath. The public methods let a host compare the selected
 * folder or file against an EncryptedFileInformationCollection, switch the Add and Remove menu
 * items to match, and add or remove those entries in that collection.
 */
using System;
using System.Windows.Forms;
using System.Management;
using System.IO;
using System.Collections.Generic;
using BusinessLogicUnit;
using BusinessLogicUnit.Entities.Administration;

namespace HedgehogDataEncryption.UserControls
{
    public partial class FileExplorer : UserControl
    {
        
        #region const
        /// <summary>
        /// Every node's FullPath starts with the root text plus the tree's backslash separator, so
        /// removing this turns "My Computer\E:\" into the disk path "E:\".
        /// </summary>
        private const string NON_PATH_STRING = "My Computer\\";
        /// <summary>
        /// These match the DriveType codes that Win32_LogicalDisk reports; in PopulateDriveList
        /// only Removable leads to a drive node.
        /// </summary>
        private const int Removable = 2;
        private const int LocalDisk = 3;
        private const int Network = 4;
        private const int CD = 5;
        #endregion
        
        #region Contructors
        public FileExplorer()
        {
            // Must run first so the tree and list view exist before PopulateDriveList fills them;
            // the drive tree is therefore built in the constructor, not on Load.
            InitializeComponent();
            List<string> excluded_Drives = new List<string>();

            excluded_Drives.Add("C://");
            excluded_Drives.Add("D://");
            excluded_Drives.Add("C:\\");
            excluded_Drives.Add("D:\\");


            ExcludedDrives = excluded_Drives;

            // Gives EncryptedFileSystem a fresh empty collection before any drive is listed.
            InitializeMemberFields();
            PopulateDriveList();
        }
        #endregion

        #region Properties

        /// <summary>
        /// Kept for the host; the public menu and add/remove methods work on the collection passed
        /// to them, not on this field.
        /// </summary>
        private EncryptedFileInformationCollection encryptedFileSystem = null;
        public EncryptedFileInformationCollection EncryptedFileSystem
        {
            get { return encryptedFileSystem; }
            set { encryptedFileSystem = value; }
        }

        private List<string> excluded_Drives = null;
        public List<string> ExcludedDrives
        {
            get { return excluded_Drives; }
            set { excluded_Drives = value; }
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Switches whole context menus; the per-item Enabled flags set by the EnableDisable
        /// methods are separate and are kept as they are.
        /// </summary>
        public void FileFolderAdditionEnable()
        {
            this.cmsFileOptions.Enabled = true;
            this.cmsFolderOptions.Enabled = true;
        }
        public void FileFolderAdditionDisable()
        {
            this.cmsFileOptions.Enabled = false;
            this.cmsFolderOptions.Enabled = false;
        }
        /// <summary>
        /// Enables Remove and disables Add when every file that DiskManager.GetFiles returns for
        /// the selected folder is already in files, and does the reverse otherwise. An empty folder
        /// gives 0 == 0, so it also shows Remove. Without a selected node both items are left as
        /// they were.
        /// </summary>
        public void EnableDisableFolderContextMenus(EncryptedFileInformationCollection files)
        {
            bool is_Add = false;

            if (this.tvwFolderTree.SelectedNode == null) return;
            string full_Path = this.tvwFolderTree.SelectedNode.FullPath;

            full_Path = TrimNonPathInformation(full_Path);
            List<string> search_Pattern = new List<string> { "*.*" };

            List<string> directory_Files = DiskManager.GetFiles(full_Path, search_Pattern);
            int count = 0;
            foreach (string file in directory_Files)
            {
                EncryptedFileInformation efi = EncryptedFileInformation.ConvertTo(file);

                if (files.Contains(efi)) count++;
            }
            // For example, 3 files with 3 in the collection set is_Add and show only Remove; 3
            // files with 2 in the collection show only Add.
            if (count == directory_Files.Count)
            {
                is_Add = true;
            }

            if (!is_Add)
            {
                addFolderToolStripMenuItem.Enabled = true;
                removeFolderToolStripMenuItem.Enabled = false;
                return;
            }
            else
            {
                removeFolderToolStripMenuItem.Enabled = true;
                addFolderToolStripMenuItem.Enabled = false;
                return;
            }
        }
        /// <summary>
        /// Shows Remove as soon as one selected file is in files, otherwise Add; with MultiSelect
        /// off in the designer there is at most one selected item, and none gives Add. Without a
        /// selected node the path is empty, so "a.txt" becomes "\a.txt".
        /// </summary>
        public void EnableDisableFileContextMenus(EncryptedFileInformationCollection files)
        {
            bool is_Add = false;
            string path = string.Empty;
            if (this.tvwFolderTree.SelectedNode != null)
            {
                path = this.tvwFolderTree.SelectedNode.FullPath;
                path = TrimNonPathInformation(path);
            }
            foreach (ListViewItem item in this.lvwFiles.SelectedItems)
            {
                string full_Path = path + "\\" + item.Text;
                EncryptedFileInformation efi = EncryptedFileInformation.ConvertTo(full_Path);

                if (files.Contains(efi))
                {
                    is_Add = true;
                    break;
                }
            }
            if (is_Add)
            {
                addFileToolStripMenuItem.Enabled = false;
                removeFileToolStripMenuItem.Enabled = true;
                return;
            }
            else
            {
                addFileToolStripMenuItem.Enabled = true;
                removeFileToolStripMenuItem.Enabled = false;
                return;
            }
        }
        /// <summary>
        /// Requires a selected tree node, since SelectedNode is read without a check. It changes
        /// the passed collection and returns that same object. The Contains test before Add keeps a
        /// file from being entered twice.
        /// </summary>
        public EncryptedFileInformationCollection AddRemoveFolder(bool remove, EncryptedFileInformationCollection files)
        {
            string full_Path = this.tvwFolderTree.SelectedNode.FullPath;
            full_Path = TrimNonPathInformation(full_Path);
            List<string> search_Pattern = new List<string> { "*.*" };

            List<string> directory_Files = DiskManager.GetFiles(full_Path, search_Pattern);
            
            foreach (string file in directory_Files)
            {
                EncryptedFileInformation efi = EncryptedFileInformation.ConvertTo(file);

                // With remove false only missing files are added; with remove true only present
                // files are removed; every other case leaves the entry unchanged.
                if (!files.Contains(efi) && !remove)
                {
                    files.Add(efi);
                }
                else if (files.Contains(efi))
                {
                    if (remove)
                    {
                        files.Remove(efi);
                    }
                }                
            }
            return files;
        }
        public EncryptedFileInformationCollection AddRemoveFile(bool remove, EncryptedFileInformationCollection files)
        {
            // The path is built as in EnableDisableFileContextMenus, so the menu state and this
            // change refer to the same entries.
            string path = string.Empty;
            if (this.tvwFolderTree.SelectedNode != null)
            {
                path = this.tvwFolderTree.SelectedNode.FullPath;
                path = TrimNonPathInformation(path);
            }
            foreach (ListViewItem item in this.lvwFiles.SelectedItems)
            {

                string full_Path = path + "\\" + item.Text;
                EncryptedFileInformation efi = EncryptedFileInformation.ConvertTo(full_Path);

                if (!files.Contains(efi) && !remove)
                {
                    files.Add(efi);
                }
                else if (files.Contains(efi))
                {
                    if (remove)
                    {
                        files.Remove(efi);
                    }
                }
            }
            return files;
        }
        #endregion
        
        #region private methods
        private void FileExplorer_Load(object sender, EventArgs e)
        {
            
        }
        /// <summary>
        /// Returns the full paths of the selected list items, built as folder path + "\" + item
        /// text; an empty list when nothing is selected.
        /// </summary>
        private List<string> GetSelectedFiles()
        {
            List<string> selectedFiles = new List<string>();
            string path = string.Empty;
            if (this.tvwFolderTree.SelectedNode != null)
            {
                path = this.tvwFolderTree.SelectedNode.FullPath;
                path = TrimNonPathInformation(path);
            }
            foreach (ListViewItem item in this.lvwFiles.SelectedItems)
            {
                string full_Path = path + "\\" + item.Text;

                selectedFiles.Add(full_Path);
            }
            return selectedFiles;
        }
        private void clearSelectedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only OK replaces EncryptedFileSystem with a new empty collection; Cancel leaves it
            // unchanged.
            DialogResult result = MessageBox.Show("Do you want to clear all files?", "Action Confirmation", MessageBoxButtons.OKCancel);
            if (result == DialogResult.OK)
            {
                this.EncryptedFileSystem = new EncryptedFileInformationCollection();
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Rebuilds the tree from nothing: a root node with image 0, then one child per removable
        /// drive, and finally an emptied file list. The cursor shows a wait state during the WMI
        /// query.
        /// </summary>
        public void PopulateDriveList()
        {
            TreeNode nodeCurrent;

            int selected_Index = 0, expanded_Index = 0;


            this.Cursor = Cursors.WaitCursor;

            this.tvwFolderTree.Nodes.Clear();
            nodeCurrent = new TreeNode("My Computer", 0, 0);

            this.tvwFolderTree.Nodes.Add(nodeCurrent);
            TreeNodeCollection treeNodeCollection = nodeCurrent.Nodes;


            ManagementObjectCollection moCollection = GetDrives();

            foreach (ManagementObject mo in moCollection)
            {
                bool isAddDrive = false;
                // The WMI value is read through its string form and parsed to compare it with the
                // drive-type constants.
                int driveType = int.Parse(mo["DriveType"].ToString());
                        switch (driveType)
                        {
                            case Removable:
                                selected_Index = 2;
                                expanded_Index = 2;
                                isAddDrive = true;
                                break;
                            case LocalDisk:
                                selected_Index = 3;
                                expanded_Index = 3;
                                break;
                            case CD:
                                selected_Index = 7;
                                expanded_Index = 7;
                                break;
                            case Network:
                                selected_Index = 8;
                                expanded_Index = 8;
                                break;
                            default:
                                selected_Index = 0;
                                expanded_Index = 0;
                                break;
                        }
                // Only removable drives become nodes. A drive named "E:" gets the text "E:\", so
                // its trimmed FullPath is a drive root path.
                if (isAddDrive)
                {
                    nodeCurrent = new TreeNode(mo["Name"].ToString() + "\\", selected_Index, expanded_Index);
                    treeNodeCollection.Add(nodeCurrent);
                }
            }
            // No folder is selected after a rebuild, so the file pane is reset to empty columns.
            InitListView();
            this.Cursor = Cursors.Default;
        }
        private ManagementObjectCollection GetDrives()
        {
            // Returns every logical disk with all properties; PopulateDriveList does the
            // filtering.
            ObjectQuery oQuery = new ObjectQuery("SELECT * From Win32_LogicalDisk ");

            //Execute the query
            ManagementObjectSearcher oSearcher = new ManagementObjectSearcher(oQuery);

            //Get the result collection
            ManagementObjectCollection oReturnCollection = oSearcher.Get();
            return oReturnCollection;
        }

        /// <summary>
        /// ListView.Clear also removes columns, so the four columns are added again each call
        /// without duplicates; their order matches fileItems slots 0 to 3 in PopulateFiles.
        /// </summary>
        protected void InitListView()
        {
            this.lvwFiles.Clear();
            this.lvwFiles.Columns.Add("Name", 150, HorizontalAlignment.Left);
            this.lvwFiles.Columns.Add("Size", 75, HorizontalAlignment.Right);
            this.lvwFiles.Columns.Add("Created", 140, HorizontalAlignment.Left);
            this.lvwFiles.Columns.Add("Modified", 140, HorizontalAlignment.Left);
        }

        private void tvwFileTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            TreeNode node = e.Node;
            // Clearing first means reselecting a node reads its folders again instead of adding
            // duplicates.
            node.Nodes.Clear();
            // Only the root has SelectedImageIndex 0; drive nodes have 2 and folder nodes 1, so
            // they go to PopulateDirectory while the root rebuilds the whole tree.
            if (node.SelectedImageIndex == 0)
            {
                PopulateDriveList();

            }
            else
            {
                PopulateDirectory(node, node.Nodes);
            }
            this.Cursor = Cursors.Default;
        }

        private void PopulateDirectory(TreeNode nodeCurrent, TreeNodeCollection treeNodeCollection)
        {
            TreeNode node;

            int selectedIndex = 0;
            // The TreeNode constructor takes the image index and then the selected image index, so
            // folder nodes get ImageIndex 0 and SelectedImageIndex 1; the nonzero selected index
            // keeps them out of the root branch in the AfterSelect handler.
            int expandedIndex = 1;

            if (nodeCurrent.SelectedImageIndex != 0)
            {
                try
                {
                    if (!Directory.Exists(GetFullPath(nodeCurrent.FullPath)))
                    {
                        MessageBox.Show("Directory or path " + nodeCurrent.ToString() + " does not exist.");
                        return;
                    }

                    // PopulateFiles catches its own errors, so the file list is refreshed even
                    // when reading subfolders below then fails.
                    PopulateFiles(nodeCurrent);

 
                    string[] directories = Directory.GetDirectories(GetFullPath(nodeCurrent.FullPath));
                    string path = "";
                    string name = "";
                    // Passes the node text as the prefix to strip; the filtered list keeps the
                    // full directory paths.
                    directories = (RemoveHedgehogDataFolder(nodeCurrent.Text, directories)).ToArray();

                    foreach (string directory in directories)
                    {
                        path = directory;
                        name = GetPathName(path);
                        node = new TreeNode(name, selectedIndex, expandedIndex);
                        treeNodeCollection.Add(node);
                    }
                    
                }
                catch (IOException)
                {
                    MessageBox.Show("Error: Drive not ready or directory does not exist.");
                }
                catch (UnauthorizedAccessException)
                {
                    MessageBox.Show("Error: Drive or directory access denided.");
                }
                catch (Exception ex)
                {
                    // Any other failure shows the exception text, and the subfolders added before
                    // it stay in the tree.
                    MessageBox.Show("Error: " + ex);
                }
            }
        }

        /// <summary>
        /// Keeps every directory except one whose remaining text, after all occurrences of
        /// logical_Drive are removed, equals the data folder name ignoring case. With logical_Drive
        /// "E:\", "E:\HData" leaves "HData"; below a drive root the remainder still holds the drive
        /// prefix, so the names compared are not bare folder names.
        /// </summary>
        private List<string> RemoveHedgehogDataFolder(string logical_Drive, string[] directories)
        {
            List<string> directory_List = new List<string>();
            string directory_Name;
            foreach (string directory in directories) {

                directory_Name = directory.Replace(logical_Drive, "");
                if (directory_Name.ToLowerInvariant() != BusinessLogicUnit.Properties.Resources.HedgehogDataFolderName.ToLowerInvariant())
                {
                    directory_List.Add(directory);
                }
            }
            return directory_List;
        }

        protected void PopulateFiles(TreeNode nodeCurrent)
        {
            // One four-slot array is refilled for each file: name, size, created and modified,
            // matching the columns set in InitListView.
            string[] fileItems = new string[4];
            // Called before the checks so the list is emptied even when the path is missing or an
            // error stops the loop.
            InitListView();
            if (nodeCurrent.SelectedImageIndex != 0)
            {
                if (!Directory.Exists(GetFullPath(nodeCurrent.FullPath)))
                {
                    MessageBox.Show("Directory or path " + nodeCurrent.ToString() + " does not exist.");
                    return;
                }
                try
                {
                    string[] files = Directory.GetFiles(GetFullPath(nodeCurrent.FullPath));
                    string path = "";
                    DateTime dtCreated, dtModified;
                    long iSize = 0;
                    foreach (string file in files)
                    {
                        path = file;
                        FileInfo fi = new FileInfo(path);
                        iSize = fi.Length;
                        dtCreated = fi.CreationTime;
                        dtModified = fi.LastWriteTime;
                        fileItems[0] = GetPathName(path);
                        fileItems[1] = FormatSize(iSize);
                        fileItems[2] = FormatDate(dtCreated);
                        fileItems[3] = FormatDate(dtModified);

                        // Image index 0 is passed for every file item.
                        ListViewItem item = new ListViewItem(fileItems, 0);
                        this.lvwFiles.Items.Add(item);
                    }
                }
                catch (IOException)
                {
                    MessageBox.Show("Error: Drive not ready or directory does not exist.");
                }
                catch (UnauthorizedAccessException)
                {
                    MessageBox.Show("Error: Drive or directory access denided.");
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error: " + ex);
                }
            }
        }

        /// <summary>
        /// Same result as TrimNonPathInformation; Replace removes every occurrence of the prefix,
        /// not just the leading one.
        /// </summary>
        protected string GetFullPath(string stringPath)
        {
            string strPath = "";

            strPath = stringPath.Replace(NON_PATH_STRING, "");

            return strPath;
        }

        /// <summary>
        /// Returns the text after the last backslash or slash. A path ending in either gives an
        /// empty name.
        /// </summary>
        protected string GetPathName(string stringPath)
        {
            string strPath = stringPath;
            string[] strSplit = strPath.Split('\\', '/');
            int size = strSplit.Length;

            return strSplit[size - 1];
        }

        protected string FormatDate(DateTime dtDate)
        {
            string strDate = "";
            // Short date and short time in the current culture, joined by a space.
            strDate = dtDate.ToShortDateString() + " " + dtDate.ToShortTimeString();
            return strDate;
        }
        /// <summary>
        /// Reports whole kilobytes by integer division: 0 bytes gives "0 KB", 1 to 1023 bytes give
        /// "1 KB", 2047 bytes give "1 KB" and 5,000,000 bytes give 4882, shown as "4,882 KB".
        /// </summary>
        protected string FormatSize(long lSize)
        {
            string strSize = "";
            System.Globalization.NumberFormatInfo numberFormat = new System.Globalization.NumberFormatInfo();
            long iSize = 0;

            if (lSize < 1024)
            {
                if (lSize == 0)
                    strSize = "0";
                else
                    strSize = "1";
            }
            else
            {
                iSize = lSize / 1024;

                // A new NumberFormatInfo is culture-invariant, so "n" yields a comma group
                // separator and ".00"; removing ".00" leaves the whole number.
                strSize = iSize.ToString("n", numberFormat);
                strSize = strSize.Replace(".00", "");
            }
            return strSize + " KB";
        }
        #endregion

        /// <summary>
        /// Run by the constructor after ExcludedDrives is set, so both fields end up holding new
        /// empty collections.
        /// </summary>
        private void InitializeMemberFields()
        {
            this.EncryptedFileSystem = new EncryptedFileInformationCollection();
            this.ExcludedDrives = new List<string>();
        }
        #region Helper Methods
        /// <summary>
        /// Turns a node FullPath into a disk path, for example "My Computer\E:\" into "E:\".
        /// </summary>
        private string TrimNonPathInformation(string full_Path)
        {
            full_Path = full_Path.Replace(NON_PATH_STRING, string.Empty);
            return full_Path;
        }
        #endregion
    }
}
