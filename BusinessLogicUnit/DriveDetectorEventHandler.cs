using System;
using System.Linq;

namespace BusinessLogicUnit
{
    // define event arguments for usage with hook up from USBDriveHardwareDetector
    public class DriveDetectorEventArgs : EventArgs
    {
        public bool Cancel;          // allow app to cancel drive query remove
        public string Drive;         // contains instance of the effected drive letter
        public string DeviceID;      // contains a specific device id to target
        public bool HookQueryRemove; // hook into the query remove in WM message, sent before insert or remove
                                     // only used with ExDInterface monitoring. USB events are hooked into directly.

        public DriveDetectorEventArgs()
        {
            // By default removal is allowed and the hook is off. Drive and DeviceID start empty
            // rather than null, so handlers can compare them without a null check.
            Cancel = false;
            Drive = "";
            DeviceID = "";
            HookQueryRemove = false;
        }
    }

    // define a delegate on the driveDetector events
    public delegate void DriveDetectorEventHandler(object sender, DriveDetectorEventArgs e);
}
