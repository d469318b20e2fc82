/*
 * Tests drive the running program through ProgramSession and check both its windows and the bytes
 * on disk. Each program test opens a session, copies the sample drive into the session's folder,
 * plugs it in and logs in. It then acts on the main window's controls on the UI thread through Do,
 * Get and Post, and checks the profile the window holds or the one saved in Login.xml.
 * SelectFolder and SelectFile walk the folder tree and file list. Chosen reads the profile's
 * chosen paths in sorted order, and Contents takes a byte snapshot of a folder so that states
 * before and after can be compared. Disposing the session closes the program and unplugs its
 * drives.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BusinessLogicUnit;
using BusinessLogicUnit.Entities.Administration;
using HedgehogDataEncryption.UserControls;
using Xunit;

namespace HedgehogDataEncryption.Tests
{
    /// <summary>
    /// Tests in this collection run one at a time, because they share the X display, the media
    /// folder and the working directory.
    /// </summary>
    [Collection("Program")]
    public class FileTests
    {
        /// <summary>
        /// These are paths relative to the sample drive, written with '/' so that they match the
        /// keys Contents builds from the file system's own paths.
        /// </summary>
        private static readonly string[] SampleFiles =
            { "readme.txt", "Documents/budget.csv", "Documents/Letters/letter.txt", "Pictures/captions.txt" };

        [Fact]
        public void FilesAndFoldersAreAddedAndRemoved()
        {
            using (ProgramSession program = new ProgramSession())
            {
                // LogIn returns the mount path under the media folder, and only after the
                // decryption that follows a login has ended.
                string drive = program.LogIn(program.CopySampleDrive());
                // With manual selection, the explorer's add and remove menu items change what the
                // profile holds.
                program.SetOptions(options => options.rbtnManualSelection.Checked = true);
                // Find searches all nested controls and fails unless exactly one control has the
                // name.
                FileExplorer explorer = ProgramSession.Find<FileExplorer>(program.Main, "fileExplorer1");

                SelectFolder(program, drive);
                ListViewItem readme = SelectFile(program, "readme.txt");
                DateTime written = File.GetLastWriteTime(drive + "/readme.txt");
                // The fourth column must show the file's last write time as a short date, a space
                // and a short time.
                Assert.Equal(written.ToShortDateString() + " " + written.ToShortTimeString(), program.Get(readme.ListView, () => readme.SubItems[3].Text));
                program.Do(explorer, explorer.addFileToolStripMenuItem.PerformClick);
                // A file at the drive's root is kept with a leading backslash, while files in
                // folders have none.
                Assert.Equal(new[] { "\\readme.txt" }, Chosen(program));

                SelectFolder(program, drive, "Documents");
                program.Do(explorer, explorer.addFolderToolStripMenuItem.PerformClick);
                // Adding the same folder twice still lists each file once, and the Letters
                // subfolder's file comes in with Documents.
                program.Do(explorer, explorer.addFolderToolStripMenuItem.PerformClick);
                Assert.Equal(new[] { "\\readme.txt", "Documents\\budget.csv", "Documents\\Letters\\letter.txt" }, Chosen(program));

                // Documents is still selected, so removing it drops both of its files and leaves
                // only readme.txt.
                program.Do(explorer, explorer.removeFolderToolStripMenuItem.PerformClick);
                SelectFolder(program, drive);
                SelectFile(program, "readme.txt");
                program.Do(explorer, explorer.removeFileToolStripMenuItem.PerformClick);
                Assert.Empty(Chosen(program));
            }
        }

        [Fact]
        public void AllFilesAreEncryptedAndDecryptedButTheProgramsOwn()
        {
            using (ProgramSession program = new ProgramSession())
            {
                string folder = program.CopySampleDrive();
                // A folder and file named like the program's own, plus Autorun.INF, must come
                // through encryption untouched.
                Directory.CreateDirectory(Path.Combine(folder, "hedgehogdata"));
                File.WriteAllText(Path.Combine(folder, "hedgehogdata", "BusinessLogicUnit.dll"), "program");
                File.WriteAllText(Path.Combine(folder, "Autorun.INF"), "[autorun]");
                // The snapshot is taken before login, so it holds the plain bytes.
                Dictionary<string, byte[]> original = Contents(folder);

                string drive = program.LogIn(folder);
                program.SetOptions(options => options.rbtnEncryptAllFiles.Checked = true);
                // This waits up to 30 seconds for the status label to read Drive Locked.
                program.ClickAndWaitForStatus("btnEncryptDrive", "Drive Locked");

                Dictionary<string, byte[]> encrypted = Contents(folder);
                // Indexing by the original names shows that encrypted files keep their paths and
                // only their bytes change.
                Assert.All(SampleFiles, file => Assert.NotEqual(original[file], encrypted[file]));
                Assert.Equal(original["Autorun.INF"], encrypted["Autorun.INF"]);
                Assert.Equal(original["hedgehogdata/BusinessLogicUnit.dll"], encrypted["hedgehogdata/BusinessLogicUnit.dll"]);
                Assert.True(program.SavedProfile().IsEncrypted);

                program.ClickAndWaitForStatus("btnDecryptDrive", "Drive Unlocked");
                // Comparing whole dictionaries also fails if encryption left any extra file
                // behind.
                Assert.Equal(original, Contents(folder));

                // Decrypted by itself when the drive is plugged in again and the user logs in.
                program.ClickAndWaitForStatus("btnEncryptDrive", "Drive Locked");
                ProgramSession.UnplugDrive(drive);
                // LogIn plugs the folder again under a fresh name, because a drive pulled out and
                // plugged in again under its old name within one poll would not be seen.
                program.LogIn(folder);
                Assert.Equal(original, Contents(folder));
            }
        }

        [Fact]
        public void ALockedFileIsLeftAsItIsAndNotCountedDone()
        {
            using (ProgramSession program = new ProgramSession())
            {
                string folder = program.CopySampleDrive();
                Dictionary<string, byte[]> original = Contents(folder);
                string drive = program.LogIn(folder);
                program.SetOptions(options => options.rbtnEncryptAllFiles.Checked = true);

                // Locked by another program, a file can't be read: it stays plain while the drive is
                // locked, and the decryption leaves it so.
                using (File.Open(drive + "/readme.txt", FileMode.Open, FileAccess.Read, FileShare.None))
                {
                    // The encryption still reaches Drive Locked while readme.txt can't be opened.
                    program.ClickAndWaitForStatus("btnEncryptDrive", "Drive Locked");
                }
                Assert.Equal(original["readme.txt"], Contents(folder)["readme.txt"]);
                program.ClickAndWaitForStatus("btnDecryptDrive", "Drive Unlocked");
                Assert.Equal(original, Contents(folder));

                // A file that can't be decrypted keeps the drive locked; the next decryption ends it.
                program.ClickAndWaitForStatus("btnEncryptDrive", "Drive Locked");
                using (File.Open(drive + "/Pictures/captions.txt", FileMode.Open, FileAccess.Read, FileShare.None))
                {
                    // Decryption ends with the status still reading Drive Locked while
                    // captions.txt is held open.
                    program.ClickAndWaitForStatus("btnDecryptDrive", "Drive Locked");
                }
                Assert.True(program.SavedProfile().IsEncrypted);
                // With the file released, a second decryption completes the job.
                program.ClickAndWaitForStatus("btnDecryptDrive", "Drive Unlocked");
                Assert.Equal(original, Contents(folder));
            }
        }

        [Fact]
        public void OptionsChooseOnlyTheCheckedFileTypes()
        {
            using (ProgramSession program = new ProgramSession())
            {
                program.LogIn(program.CopySampleDrive());
                program.SetOptions(options =>
                {
                    options.rbtnByFileTypes.Checked = true;
                    CheckedListBox types = ProgramSession.Find<CheckedListBox>(options, "clbxFileTypes");
                    // FindIndex returns -1 when no item is .csv, and SetItemChecked then throws,
                    // so a missing type fails here.
                    types.SetItemChecked(types.Items.Cast<FileTypeInfo>().ToList().FindIndex(type => type.FileType == ".csv"), true);
                    options.chbxDecryptOnConnection.Checked = false;
                    options.chbxLockToKnownMachines.Checked = false;
                });

                // Only the sample's one .csv file is chosen.
                Assert.Equal(new[] { "Documents\\budget.csv" }, Chosen(program));
                Login saved = program.SavedProfile();
                // The saved selection type is the enum member's name as text.
                Assert.Equal(Enumerations.SelectionType.FileType.ToString(), saved.FileSelectionType);
                Assert.False(saved.DecryptEncryptOnConnection);
                Assert.False(saved.GetIsLockedToKnownMachines());
            }
        }

        [Fact]
        public void OptionsOpenWithNoDrive()
        {
            using (ProgramSession program = new ProgramSession())
            {
                // No drive is plugged in and no one has logged in here.
                program.SetOptions(options => options.rbtnManualSelection.Checked = true);

                // The options are saved to Login.xml in the program folder even without a drive.
                program.WaitUntil(() => File.Exists(Path.Combine(program.ProgramFolder, "Login.xml")));
                Assert.Equal(Enumerations.SelectionType.ManualSelection.ToString(), program.Profile.FileSelectionType);
            }
        }

        [Fact]
        public void EstimateIsInSecondsMinutesHoursAndDays()
        {
            using (ProgramSession program = new ProgramSession())
            {
                string folder = program.CopySampleDrive();
                // Sparse files: 100 MB take 2 minutes at the profile's 873,426 bytes a second,
                // 10 GB more 3 hours and 100 GB more a day.
                long[] sizes = { 100L << 20, 10L << 30, 100L << 30 };
                for (int i = 0; i < sizes.Length; i++)
                {
                    // Each file sits in a folder of its own, so adding a folder adds exactly one
                    // file.
                    Directory.CreateDirectory(Path.Combine(folder, "Big" + i));
                    using (FileStream file = File.Create(Path.Combine(folder, "Big" + i, "data.bin")))
                    {
                        // SetLength sets the size without writing any data.
                        file.SetLength(sizes[i]);
                    }
                }
                string drive = program.LogIn(folder);
                program.SetOptions(options => options.rbtnManualSelection.Checked = true);
                FileExplorer explorer = ProgramSession.Find<FileExplorer>(program.Main, "fileExplorer1");
                Label estimate = ProgramSession.Find<Label>(program.Main, "lblTimeEstimate");

                string[] folders = { "Documents", "Big0", "Big1", "Big2" };
                // Selections add up. 104,857,600 bytes / 873,426 is about 120 s, shown as 2
                // Minutes. Adding 10 GB gives about 12,400 s, shown as 3 Hours. Adding 100 GB
                // gives about 135,000 s, or 1.6 days, shown as 1 Days, so the label shows the
                // whole count of the largest unit.
                string[] estimates = { "0 Seconds", "2 Minutes", "3 Hours", "1 Days" };
                for (int i = 0; i < folders.Length; i++)
                {
                    SelectFolder(program, drive, folders[i]);
                    program.Do(explorer, explorer.addFolderToolStripMenuItem.PerformClick);
                    Assert.Equal(estimates[i], program.Get(estimate, () => estimate.Text));
                }
            }
        }

        [Fact]
        public void MinimisesToTrayAndOffersToEncryptOnClosing()
        {
            using (ProgramSession program = new ProgramSession())
            {
                program.LogIn(program.CopySampleDrive());
                program.SetOptions(options => options.rbtnEncryptAllFiles.Checked = true);
                MainForm main = program.Main;
                // The tray icon is a private field, so it is read through reflection.
                NotifyIcon tray = (NotifyIcon)typeof(MainForm)
                    .GetField("ntiApplicationIcon", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(main);

                program.Do(main, ProgramSession.Find<Button>(main, "btnMinimizeToTray").PerformClick);
                Assert.False(main.Visible);
                Assert.True(tray.Visible);
                // Opening from the tray menu shows the hidden window again.
                program.Do(main, tray.ContextMenuStrip.Items["tsmOpen"].PerformClick);
                Assert.True(main.Visible);

                // Post is used because closing opens a message box, and Invoke would block until
                // that box was answered.
                program.Post(main, main.Close);
                Assert.Equal("Drive not encrypted. \nDo you want to encrypt data?", program.AnswerMessageBox());
                // HasExited turns true once the program's entry point returns.
                program.WaitUntil(() => program.HasExited);
            }
        }

        [Fact]
        public void FileInformationIsRelativeToTheDrive()
        {
            // This test starts no program; it plugs a folder and calls ConvertTo directly.
            string folder = Path.Combine(Path.GetTempPath(), "hh-convert-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(folder, "Docs", "Deep"));
            File.WriteAllText(Path.Combine(folder, "report.v2.txt"), "12345");
            File.WriteAllText(Path.Combine(folder, "Docs", "Deep", "noextension"), "1");
            string drive = ProgramSession.PlugDrive(folder);
            try
            {
                // The name is cut at its first dot, so report.v2.txt becomes report.ENC, and a
                // root file has an empty Directory.
                EncryptedFileInformation atRoot = EncryptedFileInformation.ConvertTo(drive + "/report.v2.txt");
                Assert.Equal("", atRoot.Directory);
                Assert.Equal("report.ENC", atRoot.EncryptedFileName);
                // The text "12345" is written as 5 bytes.
                Assert.Equal(5, atRoot.FileSize);

                // Doubled and mixed separators still give a Directory with no leading separator,
                // and a name without a dot just gets .ENC appended.
                EncryptedFileInformation deeper = EncryptedFileInformation.ConvertTo(drive + "\\\\Docs\\Deep\\noextension");
                Assert.Equal("Docs\\Deep", deeper.Directory);
                Assert.Equal("noextension", deeper.OriginalFileName);
                Assert.Equal("noextension.ENC", deeper.EncryptedFileName);
            }
            finally
            {
                // The drive is unplugged and the folder deleted even when an assertion fails.
                ProgramSession.UnplugDrive(drive);
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// Selects the drive's node in the tree and then each folder below it, as clicks do.
        /// </summary>
        private static void SelectFolder(ProgramSession program, string drive, params string[] folders)
        {
            TreeView tree = ProgramSession.Find<TreeView>(program.Main, "tvwFolderTree");
            program.Do(tree, () =>
            {
                // The drive's node is a child of the tree's first root node, and its text is the
                // mount path with a trailing backslash.
                TreeNode node = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(child => child.Text == drive + "\\");
                tree.SelectedNode = node;
                foreach (string folder in folders)
                {
                    // Single fails the test if no child, or more than one, has the folder's name.
                    node = node.Nodes.Cast<TreeNode>().Single(child => child.Text == folder);
                    tree.SelectedNode = node;
                }
            });
        }

        private static ListViewItem SelectFile(ProgramSession program, string name)
        {
            ListView files = ProgramSession.Find<ListView>(program.Main, "lvwFiles");
            // The list is read on the UI thread, and exactly one item must carry the name.
            ListViewItem file = program.Get(files, () => files.Items.Cast<ListViewItem>().Single(item => item.Text == name));
            program.Do(files, () => file.Selected = true);
            // The item is returned so that callers can read its columns.
            return file;
        }

        private static string[] Chosen(ProgramSession program)
        {
            // Sorting lets assertions ignore the order in which files were added.
            return program.Profile.EncryptedFilesInformation.GetOriginalFileNamePaths().OrderBy(path => path).ToArray();
        }

        private static Dictionary<string, byte[]> Contents(string folder)
        {
            // The +1 skips the separator after the folder, so keys are paths relative to it; each
            // call reads every byte, giving a snapshot.
            return Directory.GetFiles(folder, "*", SearchOption.AllDirectories)
                .ToDictionary(file => file.Substring(folder.Length + 1), File.ReadAllBytes);
        }
    }
}
