// Stand-in for the client of the sign-in web service (FlashDriveService). It checks the user
// against the accounts file that HEDGEHOG_ACCOUNTS names (default accounts.txt beside the program;
// one "user:password" a line) and answers as the service does: the hash of "true" when the
// password sent is the account's password hashed with the user name, else the hash of "false".
using System;
using System.IO;
using System.Linq;
using BusinessLogicUnit;

namespace HedgehogDataEncryption.FlashDriveService
{
    public class FlashDriveProcessor
    {
        public string AuthenticateUserSSL(string userName, string password, string randomPassword,
            string machineName, byte[][] macAddresses)
        {
            string accounts = Environment.GetEnvironmentVariable("HEDGEHOG_ACCOUNTS") ??
                Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "accounts.txt");

            bool valid = File.ReadAllLines(accounts)
                .Where(line => !line.StartsWith("#"))
                .Select(line => line.Split(new[] { ':' }, 2))
                .Any(account => account.Length == 2 && account[0] == userName &&
                    Encryption.GetHashedValue(account[1], userName) == password);

            return Encryption.GetHashedValue(valid ? "true" : "false", "encryptedUserString");
        }
    }
}
