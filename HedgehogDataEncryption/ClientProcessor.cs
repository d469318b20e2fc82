/*
 * Keeps client-side session settings (a session password and a machine encryption object that
 * callers assign after construction) and answers registration and mass-storage checks with fixed
 * results that do not depend on their arguments.
 */
using System.Web.Services;
using System.Web;
using System.Windows.Forms;

using HedgehogDataEncryption.FlashDriveService;

using BusinessLogicUnit.Entities.Administration;
using BusinessLogicUnit;

using Microsoft.Win32;

namespace HedgehogDataEncryption
{
    public class ClientProcessor
    {
        private const string REGISTRY_PATH           = "SOFTWARE\\EZSecure";
        private const string REGISTRY_USER_NAME      = "UserName";
        private const string REGISTRY_PASSWORD       = "Password";
        private const string REGISTRY_REMEMBER_ME    = "RememberMe";
        private const string LOGIN_PATH              = "Login.xml";
        public  string SessionPassword { get; set; }
        public  BusinessLogicUnit.Encryption DriveEncryption { get; set; }   // The encryption class for the machine

        public ClientProcessor()
        {
        }

        /// <summary>
        /// Reports success for any user and machine, including null ones, because the result is
        /// fixed at true.
        /// </summary>
        public bool RegisterUser(User user, Machine machine)
        {
            bool registered = true;
            return registered;
        }

        /// <summary>
        /// Returns false on every call, as it takes no device to inspect.
        /// </summary>
        public bool IsMassStorageDevice()
        {
            return false;
        }

        public void DriveRemoved(ref Login user, ref Machine machine, ref Drive drive)
        {
        }
    }
}
