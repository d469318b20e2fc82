/*
 * Handles drive events from clients: attach, removal and removal request. Each event is identified
 * either by user, machine and file system or by serial number and user name. The instance holds a
 * session password, empty at start, and an Encryption object created up front. Both Authenticate
 * methods return true for any arguments. DriveAttached calls both and returns an empty string
 * whatever they return.
 */
using System;
using BusinessLogicUnit.Entities;
using BusinessLogicUnit.Entities.Administration;

namespace BusinessLogicUnit
{
    /// <summary>
    /// This class helps to provides a mechanism that can be called wether internally or via webservices to 
    /// process client requests from HedgeHog-Drive.
    /// </summary>
    public class ServerProcessor
    {
        /// <summary>
        /// The password starts empty rather than null, and a new instance never has a null
        /// DriveEncryption.
        /// </summary>
        public ServerProcessor()
        {
            SessionPassword = "";
            DriveEncryption = new Encryption();
        }

        /// <summary>
        /// Holds the session password for encryption and decryption of user's drive.
        /// </summary>
        public String SessionPassword { get; set; }

        /// <summary>
        /// encryption and decryption of user's drive.
        /// </summary>
        public Encryption DriveEncryption { get; set; }

        /// <param name="user">HedgeHog User</param>
        /// <param name="machine">HedgeHog Machine doing request</param>
        public Boolean AuthenticateUser(Login user, Machine machine)
        {
            return true;
        }

        /// <param name="user">DApplication using the software</param>
        /// <param name="file_System">Drivve to be validated</param>
        public Boolean AuthenticateDrive(Login user, FileSystem file_System)
        {
            return true;
        }

        /// <param name="user">A verified and secure string that contains the HedgeHog Drive's user</param>
        /// <param name="machine">A verified and secure string that contains the current machine working with</param>
        /// <param name="file_System">A verified and secure string that contains the file_System having issues</param>
        public String DriveAttached(Login user, Machine machine, FileSystem file_System)
        {
            // The user is checked before the drive.
            AuthenticateUser(user, machine);
            AuthenticateDrive(user, file_System);
            return "";
        }

        /// <summary>
        /// Both removal handlers take the serial number and user name and have empty bodies, so
        /// calling them has no effect.
        /// </summary>
        public void DriveRemoved(String serialNumber, String userName)
        {}

        public void DriveRemoveRequested(String serialNumber, String userName)
        { }
    }
}
