/*
 * End-to-end tests that start the Windows Forms program through ProgramSession and drive it as a
 * user would: reading the folder tree, answering message boxes and login prompts, and plugging or
 * unplugging copies of a sample drive. Every class that starts the program belongs to the Program
 * collection, so xUnit runs them one after another rather than in parallel, and the single-copy
 * check and the shared program folder do not interfere. Each session sits in a using block so it
 * is disposed. The last class reads the host's network adapters from /sys/class/net to check
 * machine detection.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BusinessLogicUnit;
using BusinessLogicUnit.Entities.Administration;
using BusinessLogicUnit.Properties;
using Xunit;

namespace HedgehogDataEncryption.Tests
{
    [Collection("Program")]
    public class StartTests
    {
        [Fact]
        public void WindowOpensAndASecondCopyCloses()
        {
            using (ProgramSession program = new ProgramSession())
            {
                TreeView tree = ProgramSession.Find<TreeView>(program.Main, "tvwFolderTree");
                // Reads go through program.Get with the control, rather than touching the tree
                // directly.
                Assert.Equal("My Computer", program.Get(tree, () => tree.Nodes[0].Text));
            }

            // Two processes by the program's name, as start.sh names the program's process, stand
            // for copies already running; this one comes after them.
            string copies = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "hh-copies")).FullName;
            string copy = Path.Combine(copies, Resources.ApplicationName);
            // A copy of sleep under the program's name gives processes with that name that sit
            // idle for 60 seconds.
            File.Copy("/bin/sleep", copy, true);
            // The shell starts both copies in the background and exits at once, so WaitForExit
            // does not wait for them.
            Process.Start(new ProcessStartInfo("/bin/sh", "-c '" + copy + " 60 & " + copy + " 60 &'") { UseShellExecute = false }).WaitForExit();
            try
            {
                // The background starts take a moment, so the test waits until both are visible
                // before it starts the program.
                ProgramSession.WaitUntilTrue(() => Process.GetProcessesByName(Resources.ApplicationName).Length >= 2);
                using (ProgramSession program = new ProgramSession(false))
                {
                    // This copy is expected to show the already-open message and then exit once it
                    // is answered.
                    Assert.Equal(Resources.MessageApplicationAlreadyOpen, program.AnswerMessageBox());
                    program.WaitUntil(() => program.HasExited);
                }
            }
            finally
            {
                // Every process by the name is killed, sleep copies and any remaining program
                // alike, even after a failed assertion.
                foreach (Process running in Process.GetProcessesByName(Resources.ApplicationName))
                {
                    running.Kill();
                }
            }
        }
    }

    [Collection("Program")]
    public class DriveLoginTests
    {
        [Fact]
        public void PluggedDriveLogsInAndIsListed()
        {
            using (ProgramSession program = new ProgramSession())
            {
                // LogIn returns the drive path under which the copied sample folder was plugged.
                string drive = program.LogIn(program.CopySampleDrive());

                Assert.True(ProgramSession.IsPlugged(drive));
                Assert.Equal("demo", program.SavedProfile().UserName);
            }
        }

        [Fact]
        public void DrivePluggedInAgainAsksForTheLoginAgain()
        {
            using (ProgramSession program = new ProgramSession())
            {
                string folder = program.CopySampleDrive();
                string drive = program.LogIn(folder);
                TreeView tree = ProgramSession.Find<TreeView>(program.Main, "tvwFolderTree");
                TreeNode listed = program.Get(tree, () => tree.Nodes[0]);

                // Unplugging, then plugging the same folder under the drive's own name, brings the
                // login back.
                ProgramSession.UnplugDrive(drive);
                program.LogIn(folder, Path.GetFileName(drive));

                // The first node is replaced rather than edited, so a different object shows the
                // tree was rebuilt; the drive then appears under it with a trailing backslash.
                program.WaitUntil(() => program.Get(tree, () => tree.Nodes[0]) != listed);
                Assert.Contains(drive + "\\", program.Get(tree, () => tree.Nodes[0].Nodes.Cast<TreeNode>().Select(node => node.Text).ToArray()));
            }
        }

        [Fact]
        public void WrongPasswordIsRefusedAndCancelEjects()
        {
            using (ProgramSession program = new ProgramSession())
            {
                string drive = program.PlugSampleDrive();
                // A wrong password gets this literal text, not a resource string.
                program.AnswerLogin("demo", "wrong");
                Assert.Equal("User Name/Password not valid", program.AnswerMessageBox());

                // Null answers cancel the login, after which the drive is ejected and the program
                // exits.
                program.AnswerLogin(null, null);
                program.WaitUntil(() => program.HasExited && !ProgramSession.IsPlugged(drive));
            }
        }

        [Fact]
        public void ProfileLockedInOptionsEjectsTheDriveOnAnUnknownMachine()
        {
            using (ProgramSession program = new ProgramSession())
            {
                string profile = Path.Combine(program.ProgramFolder, "Login.xml");
                // Saving a locked profile in the program folder before plugging makes this machine
                // count as unknown.
                Login locked = new Login("demo", "");
                locked.SetIsLockedToKnownMachines(true);
                locked.Save(profile);

                string drive = program.PlugSampleDrive();
                // The drive is ejected without any login prompt.
                program.WaitUntil(() => !ProgramSession.IsPlugged(drive));

                // No login is asked for the drive ejected; the next drive, with the profile no
                // longer locked, is seen and asks for one.
                new Login("demo", "").Save(profile);
                string next = program.PlugSampleDrive();
                program.AnswerLogin(null, null);
                program.WaitUntil(() => program.HasExited && !ProgramSession.IsPlugged(next));
            }
        }

        [Fact]
        public void ProfileThatCannotBeSavedIsReported()
        {
            using (ProgramSession program = new ProgramSession())
            {
                // A folder in the place of the profile makes its save fail.
                Directory.CreateDirectory(Path.Combine(program.ProgramFolder, "Login.xml"));

                program.PlugSampleDrive();
                // The save failure message comes before the login prompt, which is then cancelled.
                Assert.Equal(Resources.MessageFailedToSave, program.AnswerMessageBox());
                program.AnswerLogin(null, null);
            }
        }
    }

    public class MachineInformationTests
    {
        [Fact]
        public void CurrentMachineHasThisMachinesNameAndMacAddresses()
        {
            // Expected MACs come from each adapter's address file, uppercased; addresses made only
            // of zeros and colons, such as loopback's, are dropped.
            string[] macAddresses = Directory.GetDirectories("/sys/class/net")
                .Select(adapter => File.ReadAllText(Path.Combine(adapter, "address")).Trim().ToUpperInvariant())
                .Where(address => address.Trim('0', ':') != "")
                .OrderBy(address => address).ToArray();

            Machine machine = MachineInformation.GetCurrentMachine();

            Assert.Equal(Environment.MachineName, machine.Name);
            Assert.NotEmpty(macAddresses);
            // Both lists are sorted because adapter order is not relied on.
            Assert.Equal(macAddresses, machine.MACAddresses.OrderBy(address => address).ToArray());
        }
    }
}
