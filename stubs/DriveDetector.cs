// Stand-in for DriveDetector, which on Windows takes the system's device notifications. Here a
// plugged USB drive is a folder mounted under the media folder that HEDGEHOG_MEDIA names: one
// watcher for the whole program polls those mounts, raises DeviceArrived and DeviceRemoved on every
// detector, and, as Windows does, sends WM_DEVICECHANGE to each of the program's open forms.
// Unmounting asks nobody first, so QueryRemove is never raised.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace BusinessLogicUnit
{
    public class DriveDetector
    {
        private const int WM_DEVICECHANGE = 0x0219;
        private const int DBT_DEVICEARRIVAL = 0x8000;
        private const int DBT_DEVICEREMOVECOMPLETE = 0x8004;

        private static readonly List<DriveDetector> _detectors = new List<DriveDetector>();
        private static readonly MethodInfo _wndProc =
            typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);
        private static System.Threading.Timer _watcher;
        private static List<string> _volumes;

        public DriveDetector()
        {
            lock (_detectors)
            {
                _detectors.Add(this);

                if (_watcher == null)
                {
                    _volumes = GetVolumes();
                    _watcher = new System.Threading.Timer(Watch, null, 250, 250);
                }
            }
        }

        public event DriveDetectorEventHandler DeviceArrived;
        public event DriveDetectorEventHandler DeviceRemoved;
        public event DriveDetectorEventHandler QueryRemove;

        /// <summary>
        /// Windows asks the program before a hooked drive goes; unmounting here never asks.
        /// </summary>
        public bool EnableQueryRemove(string file_On_Drive)
        {
            return true;
        }

        private static List<string> GetVolumes()
        {
            using (LogicalDriveManager.VolumeDeviceClass volumes = new LogicalDriveManager.VolumeDeviceClass())
            {
                return volumes.Devices.Cast<LogicalDriveManager.Volume>().Where(volume => volume.IsUsb)
                    .Select(volume => volume.LogicalDrive).ToList();
            }
        }

        private static void Watch(object state)
        {
            List<string> arrived, removed;
            DriveDetector[] detectors;

            lock (_detectors)
            {
                List<string> volumes = GetVolumes();
                arrived = volumes.Except(_volumes).ToList();
                removed = _volumes.Except(volumes).ToList();
                _volumes = volumes;
                detectors = _detectors.ToArray();
            }

            foreach (string drive in removed)
            {
                Notify(detectors, drive, DBT_DEVICEREMOVECOMPLETE);
            }
            foreach (string drive in arrived)
            {
                Notify(detectors, drive, DBT_DEVICEARRIVAL);
            }
        }

        private static void Notify(DriveDetector[] detectors, string drive, int device_Event)
        {
            foreach (DriveDetector detector in detectors)
            {
                DriveDetectorEventArgs e = new DriveDetectorEventArgs();
                e.Drive = drive;
                DriveDetectorEventHandler handler = device_Event == DBT_DEVICEARRIVAL ? detector.DeviceArrived : detector.DeviceRemoved;
                if (handler != null)
                {
                    handler(detector, e);
                }
            }

            Form[] forms;
            try
            {
                forms = Application.OpenForms.Cast<Form>().ToArray();
            }
            catch (InvalidOperationException)
            {
                return;
            }

            foreach (Form form in forms)
            {
                try
                {
                    form.BeginInvoke((MethodInvoker)delegate
                    {
                        // As on Windows, a window destroyed by then gets nothing.
                        if (!form.IsDisposed)
                        {
                            Message m = Message.Create(form.Handle, WM_DEVICECHANGE, (IntPtr)device_Event, IntPtr.Zero);
                            _wndProc.Invoke(form, new object[] { m });
                        }
                    });
                }
                catch (InvalidOperationException)
                {
                    // The form closed or has no window yet.
                }
            }
        }
    }
}
