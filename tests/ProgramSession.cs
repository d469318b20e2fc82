using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using BusinessLogicUnit.Entities.Administration;
using Xunit;

namespace HedgehogDataEncryption.Tests
{
    /// <summary>
    /// The tests that drive the program's forms run one at a time: they share the X display, the
    /// media folder and the working directory.
    /// </summary>
    [CollectionDefinition("Program")]
    public class ProgramCollection
    {
    }

    /// <summary>
    /// The one thread that runs forms in the tests. Mono's WindowsFormsSynchronizationContext posts
    /// to the first thread that made a form, so a BackgroundWorker started on any other UI thread
    /// never completes.
    /// </summary>
    public static class UiThread
    {
        private static readonly BlockingCollection<Action> _work = new BlockingCollection<Action>();

        static UiThread()
        {
            Thread thread = new Thread(() =>
            {
                WaitForDisplay();
                foreach (Action action in _work.GetConsumingEnumerable())
                {
                    action();
                }
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        [DllImport("libX11")]
        private static extern IntPtr XOpenDisplay(IntPtr name);

        /// <summary>
        /// Waits until the X server takes a connection, and keeps it. Windows Forms opens its
        /// display once, and a refused first connection fails every form of the run; here a
        /// connection made soon after another is at times refused (EAGAIN), so the one Windows
        /// Forms makes comes a while after this one and none is closed in between.
        /// </summary>
        private static void WaitForDisplay()
        {
            for (int attempt = 0; attempt < 50 && XOpenDisplay(IntPtr.Zero) == IntPtr.Zero; attempt++)
            {
                Thread.Sleep(100);
            }
            Thread.Sleep(500);
        }

        public static Task Start(Action action)
        {
            TaskCompletionSource<bool> done = new TaskCompletionSource<bool>();
            _work.Add(() =>
            {
                try
                {
                    action();
                    done.SetResult(true);
                }
                catch (Exception exception)
                {
                    done.SetException(exception);
                }
            });
            return done.Task;
        }
    }

    /// <summary>
    /// Runs the program as its Main does, on the tests' UI thread, in a program folder of its own,
    /// and lets a test plug drives and act on the forms.
    /// </summary>
    public sealed class ProgramSession : IDisposable
    {
        public static readonly string Media = Path.Combine(Path.GetTempPath(), "hedgehog-test-media");
        public static readonly string Checkout =
            Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));
        private static readonly string PlugScript = Path.Combine(Checkout, "stubs", "plug-drive.sh");

        private static int _drivesPlugged;
        private readonly Task _run;
        private readonly string _previousDirectory = Environment.CurrentDirectory;
        private readonly string _root = Path.Combine(Path.GetTempPath(), "hh-" + Guid.NewGuid().ToString("N"));

        static ProgramSession()
        {
            Environment.SetEnvironmentVariable("HEDGEHOG_MEDIA", Media);
        }

        public ProgramSession() : this(true)
        {
        }

        /// <summary>
        /// Starts the program; with wait_Shown, returns once its main window is shown.
        /// </summary>
        public ProgramSession(bool wait_Shown)
        {
            ProgramFolder = Directory.CreateDirectory(Path.Combine(_root, "program")).FullName;
            Environment.CurrentDirectory = ProgramFolder;

            _run = UiThread.Start(() => typeof(MainForm).Assembly.EntryPoint.Invoke(null, null));
            if (wait_Shown)
            {
                Main = WaitFor(() =>
                {
                    if (_run.IsFaulted)
                    {
                        throw _run.Exception;
                    }
                    return Application.OpenForms.OfType<MainForm>().FirstOrDefault(form => form.Visible);
                });
                // Returns once the window's Load has started watching the drives: under Mono the
                // window is shown, and takes an Invoke, before its Load has run.
                FieldInfo detector = typeof(MainForm).GetField("_driveDetector", BindingFlags.Instance | BindingFlags.NonPublic);
                WaitUntil(() => detector.GetValue(Main) != null);
            }
        }

        public MainForm Main { get; private set; }

        /// <summary>
        /// The folder the program runs in, where it keeps its profile.
        /// </summary>
        public string ProgramFolder { get; private set; }

        public bool HasExited
        {
            get { return _run.IsCompleted; }
        }

        /// <summary>
        /// Copies the sample drive to a folder of this session; returns the folder.
        /// </summary>
        public string CopySampleDrive()
        {
            string folder = Path.Combine(_root, "drive" + Interlocked.Increment(ref _drivesPlugged));
            CopyDirectory(Path.Combine(Path.GetDirectoryName(PlugScript), "sample-drive"), folder);
            return folder;
        }

        /// <summary>
        /// Plugs the folder in as a drive under the name given, else under a name not used before
        /// in this run, as a drive pulled out and plugged in again within one poll would not be
        /// seen; returns where it is mounted.
        /// </summary>
        public static string PlugDrive(string folder, string name = null)
        {
            name = name ?? "SAMPLE" + Interlocked.Increment(ref _drivesPlugged);
            Plug("plug", folder, name);
            return Path.Combine(Media, name);
        }

        public static void UnplugDrive(string drive)
        {
            Plug("unplug", Path.GetFileName(drive));
        }

        public string PlugSampleDrive()
        {
            return PlugDrive(CopySampleDrive());
        }

        /// <summary>
        /// Plugs the drive folder in, logs in with the sample account and waits for the explorer
        /// to list the drive and for the decryption that follows a login to end; returns where the
        /// drive is mounted.
        /// </summary>
        public string LogIn(string folder, string name = null)
        {
            string drive = PlugDrive(folder, name);
            AnswerLogin("demo", "hedgehog");
            TreeView tree = Find<TreeView>(Main, "tvwFolderTree");
            Label status = Find<Label>(Main, "lblProcess");
            WaitUntil(() => Get(tree, () => tree.Nodes[0].Nodes.Cast<TreeNode>().Any(node => node.Text == drive + "\\")) &&
                new[] { "No Files to Encrypt", "Drive Unlocked" }.Contains(Get(status, () => status.Text)));
            return drive;
        }

        public static bool IsPlugged(string drive)
        {
            return File.ReadAllLines("/proc/mounts").Any(line => line.Split(' ')[1] == drive);
        }

        public T WaitFor<T>(Func<T> probe, int seconds = 30) where T : class
        {
            return Wait(probe, seconds);
        }

        public void WaitUntil(Func<bool> condition, int seconds = 30)
        {
            WaitUntilTrue(condition, seconds);
        }

        public static void WaitUntilTrue(Func<bool> condition, int seconds = 30)
        {
            Wait(() => condition() ? "" : null, seconds);
        }

        private static T Wait<T>(Func<T> probe, int seconds) where T : class
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.Elapsed.TotalSeconds < seconds)
            {
                T found = probe();
                if (found != null)
                {
                    return found;
                }
                Thread.Sleep(100);
            }
            throw new TimeoutException("Waited " + seconds + " s in vain; open forms: " + string.Join(", ",
                Application.OpenForms.Cast<Form>().Select(form => form.GetType().Name + (form.Visible ? " shown" : " hidden") +
                    (form.GetType().Name == "MessageBoxForm" ? " \"" + MessageText(form) + "\"" : ""))));
        }

        /// <summary>
        /// Runs the action on the form's UI thread.
        /// </summary>
        public void Do(Control control, Action action)
        {
            control.Invoke(action);
        }

        /// <summary>
        /// Starts the action on the UI thread without waiting, for actions that open a dialog.
        /// </summary>
        public void Post(Control control, Action action)
        {
            control.BeginInvoke(action);
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// The drive's profile as the main window holds it.
        /// </summary>
        public Login Profile
        {
            get { return (Login)typeof(MainForm).GetField("_user", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Main); }
        }

        /// <summary>
        /// The profile as the program saved it, read on its UI thread, where it saves.
        /// </summary>
        public Login SavedProfile()
        {
            return Get(Main, () => Login.Load(Path.Combine(ProgramFolder, "Login.xml")));
        }

        /// <summary>
        /// Clicks the main window's button and waits until the status shows the text.
        /// </summary>
        public void ClickAndWaitForStatus(string button, string status)
        {
            Do(Main, () => Find<Button>(Main, button).PerformClick());
            Label label = Find<Label>(Main, "lblProcess");
            WaitUntil(() => Get(label, () => label.Text) == status);
        }

        /// <summary>
        /// Opens Options from the File menu, sets it and answers OK.
        /// </summary>
        public void SetOptions(Action<OptionsForm> set)
        {
            ToolStripMenuItem file = (ToolStripMenuItem)Main.MainMenuStrip.Items["fileToolStripMenuItem"];
            Post(Main, file.DropDownItems["optionsToolStripMenuItem"].PerformClick);
            OptionsForm options = WaitFor(() => Application.OpenForms.OfType<OptionsForm>().FirstOrDefault(form => form.Visible));
            Do(options, () =>
            {
                set(options);
                options.DialogResult = DialogResult.OK;
            });
            WaitUntil(() => !options.Visible);
            // Returns once the menu's handler has taken the options in.
            Do(Main, () => { });
        }

        public T Get<T>(Control control, Func<T> read)
        {
            return (T)control.Invoke(read);
        }

        /// <summary>
        /// Waits for a message box, answers it with OK and returns its text.
        /// </summary>
        public string AnswerMessageBox()
        {
            Form box = WaitFor(() => Application.OpenForms.Cast<Form>()
                .FirstOrDefault(form => form.GetType().Name == "MessageBoxForm" && form.Visible));
            string text = MessageText(box);
            Do(box, () => box.DialogResult = DialogResult.OK);
            WaitUntil(() => !box.Visible);
            return text;
        }

        private static string MessageText(Form box)
        {
            return (string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box);
        }

        /// <summary>
        /// Waits for the login dialog and answers it with OK and the given account, or with Cancel.
        /// </summary>
        public void AnswerLogin(string user_Name, string password)
        {
            LoginForm login = WaitFor(() => Application.OpenForms.OfType<LoginForm>().FirstOrDefault(form => form.Visible));
            Do(login, () =>
            {
                if (user_Name == null)
                {
                    login.DialogResult = DialogResult.Cancel;
                    return;
                }
                login.txtUserName.Text = user_Name;
                login.txtPassword.Text = password;
                login.DialogResult = DialogResult.OK;
            });
            WaitUntil(() => !login.Visible);
        }

        public void Dispose()
        {
            // Closes what a test left open: the dialogs first, as they hold the program's loop.
            Stopwatch watch = Stopwatch.StartNew();
            while (!HasExited && watch.Elapsed.TotalSeconds < 30)
            {
                try
                {
                    Form[] shown = Application.OpenForms.Cast<Form>().Where(form => form.Visible).ToArray();
                    Form[] dialogs = shown.Where(form => form.Modal).ToArray();
                    foreach (Form form in dialogs.Any() ? dialogs : shown)
                    {
                        form.BeginInvoke((MethodInvoker)delegate
                        {
                            if (form.Modal)
                            {
                                form.DialogResult = DialogResult.Cancel;
                            }
                            else
                            {
                                form.Close();
                            }
                        });
                    }
                    if (!shown.Any() && Main != null)
                    {
                        Main.BeginInvoke((MethodInvoker)Application.Exit);
                    }
                }
                catch (InvalidOperationException)
                {
                }
                _run.Wait(1000);
            }
            if (!HasExited)
            {
                throw new TimeoutException("The program did not close");
            }

            foreach (string mount in File.ReadAllLines("/proc/mounts").Select(line => line.Split(' ')[1]).Where(path => path.StartsWith(Media + "/")))
            {
                Plug("unplug", Path.GetFileName(mount));
            }
            Environment.CurrentDirectory = _previousDirectory;
            Directory.Delete(_root, true);
        }

        /// <summary>
        /// Runs the plug script, then waits until the drive watcher has seen the change. The
        /// program starts waiting for the next new drive at every device message it gets after a
        /// login, and that wait outlives its window; a late message would leave one behind to
        /// load the profile of a later test as well.
        /// </summary>
        private static void Plug(params string[] arguments)
        {
            using (Process plug = Process.Start(new ProcessStartInfo(PlugScript, string.Join(" ", arguments.Select(a => "\"" + a + "\""))) { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                plug.StandardOutput.ReadToEnd();
                plug.WaitForExit();
                Assert.Equal(0, plug.ExitCode);
            }
            Thread.Sleep(600);
        }

        private static void CopyDirectory(string source, string target)
        {
            Directory.CreateDirectory(target);
            foreach (string file in Directory.GetFiles(source))
            {
                File.Copy(file, Path.Combine(target, Path.GetFileName(file)));
            }
            foreach (string directory in Directory.GetDirectories(source))
            {
                CopyDirectory(directory, Path.Combine(target, Path.GetFileName(directory)));
            }
        }
    }
}
