// Stand-in for LogicalDriveManager.dll, the Windows library that lists a machine's volumes and
// ejects USB devices. As on Windows, every mounted volume is listed; a plugged USB drive is a
// folder mounted under the media folder that HEDGEHOG_MEDIA names (default /media/hedgehog): those
// mounts are the USB volumes, and ejecting one unmounts it.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace LogicalDriveManager
{
    public class Device
    {
        internal Device(string mount_Point)
        {
            MountPoint = mount_Point;
        }

        internal string MountPoint { get; private set; }

        /// <summary>
        /// Unmounts the volume. Returns null when it is gone, else the reason it is not.
        /// </summary>
        public string Eject(bool allow_UI)
        {
            ProcessStartInfo unmount = new ProcessStartInfo("umount", "\"" + MountPoint + "\"");
            unmount.UseShellExecute = false;
            unmount.RedirectStandardError = true;

            using (Process process = Process.Start(unmount))
            {
                string error = process.StandardError.ReadToEnd();
                process.WaitForExit();
                return process.ExitCode == 0 ? null : error.Trim();
            }
        }
    }

    public class Volume : Device
    {
        internal Volume(string mount_Point, bool is_Usb) : base(mount_Point)
        {
            IsUsb = is_Usb;
        }

        public string LogicalDrive
        {
            get { return MountPoint; }
        }

        public bool IsUsb { get; private set; }
    }

    /// <summary>
    /// The volumes mounted when it is made; those under the media folder are USB.
    /// </summary>
    public class VolumeDeviceClass : IDisposable
    {
        public VolumeDeviceClass()
        {
            string media = (Environment.GetEnvironmentVariable("HEDGEHOG_MEDIA") ?? "/media/hedgehog").TrimEnd('/');
            Devices = new List<Device>();

            foreach (DriveInfo drive in DriveInfo.GetDrives())
            {
                Devices.Add(new Volume(drive.Name, Path.GetDirectoryName(drive.Name) == media));
            }
        }

        public List<Device> Devices { get; private set; }

        public void Dispose()
        {
        }
    }
}
