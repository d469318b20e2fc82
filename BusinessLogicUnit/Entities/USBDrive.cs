/*
 * Identifies a USB drive by its root directory and device ID, mapped to the USBDrive table.
 */
using DataAccessLayer;

namespace BusinessLogicUnit.Entities
{
    [SourceDataTable("USBDrive", "DriveDataManager")]
    public class USBDrive : BaseObject
    {
        public USBDrive()
            :
            this("", "")
        {
        }

        public USBDrive(string root_Directory, string device_ID)
        {
            this.DeviceID = device_ID;
            this.RootDirectory = root_Directory;
        }

        public string RootDirectory { set; get; }
        public string DeviceID { set; get; }

        /// <summary>
        /// Equal only when both RootDirectory and DeviceID match by case-sensitive string
        /// comparison. A null obj gives false, while a non-USBDrive object throws
        /// InvalidCastException.
        /// </summary>
        public override bool Equals(object obj)
        {
            USBDrive compareUSBDrive = (USBDrive)obj;

            if (compareUSBDrive != null)
            {
                if ((compareUSBDrive.RootDirectory == RootDirectory) 
                    && compareUSBDrive.DeviceID == DeviceID)
                    return true;
            }

            return false;
        }
    }
}
