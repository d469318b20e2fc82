/*
 * Runs the library's calls in one pass, printing each result so that a false or an exception shows
 * which step failed. The order matters: the user must be registered before GetUser, the session
 * keys and password are stored for that user, and the key pair made for them is reused to encrypt
 * and decrypt the Login.
 */
using System;
using System.IO;
using System.Linq;
using BusinessLogicUnit;
using BusinessLogicUnit.Data;
using BusinessLogicUnit.Entities;
using BusinessLogicUnit.Entities.Administration;

namespace LibraryExample
{
    /// <summary>
    /// The library's jobs that no screen of the program reaches, through its public calls: the
    /// data layer against the SQL Server stand-in (python3 stubs/sqlserver.py), file splitting,
    /// and a key pair that encrypts a Login.
    /// </summary>
    static class Program
    {
        static void Main()
        {
            DataManager data = new DataManager();
            // The tick count makes the address different on every run, so each run registers a new
            // user.
            string email = "ann" + DateTime.Now.Ticks + "@example.com";
            Console.WriteLine("Register " + email + ": " + data.RegisterUser("Ann", "Smith", "Main St 1", "",
                "Town", "ST", "12345", email, email, "secret", "secret", "First pet?", "Rex", "Birth town?", "Oslo"));
            User user = data.GetUser(email);
            Console.WriteLine("Read back: user " + user.ID + ", " + user.FirstName + " " + user.LastName + ", " +
                user.Type + ", registered " + user.RegistrationDate);
            // Prints true only if the stored value matches the hash of "secret" computed with the
            // same second argument.
            Console.WriteLine("Stored password is the hash of the one given: " +
                Encryption.HashAuthenticate("secret", "Main St 1", data.GetUserPassword(email)));

            Encryption encryption = new Encryption();
            KeyPair keys = encryption.AsymmetricGenerateKeyPair(2048);
            data.InsertSessionKey(user, keys.PublicKey, keys.PrivateKey);
            data.SymetricPasswordUpdate(user, encryption.GetRandomPassword());
            Console.WriteLine("Session password: " + data.GetSymetricPassword(user));
            Console.WriteLine("Session keys read back: " + (data.GetExistingSessionKeys(user).PrivateKey == keys.PrivateKey));

            string path = Path.GetTempFileName();
            File.WriteAllText(path, "A file on the drive, of which a quarter is kept on the server.");
            SplitFile split = DiskManager.GetSplitFile(0.25, 4, path);
            // The rebuilt bytes are compared with the file on disk, so true means splitting and
            // rebuilding lost nothing.
            byte[] rebuilt = DiskManager.RebuildFile(split.ServerData, split.EncryptedDriveData);
            Console.WriteLine("Split into " + split.ServerData.Count + " server sections; rebuilt: " +
                rebuilt.SequenceEqual(File.ReadAllBytes(path)));
            // The temporary file is deleted only if every step above succeeds; an exception
            // earlier leaves it in the temp folder.
            File.Delete(path);

            Login login = new Login("demo", "hedgehog");
            login.EncryptEntity(keys.PublicKey);
            // Shows only the first 24 characters of the encrypted password; Substring throws if it
            // is shorter than that.
            Console.WriteLine("Login password encrypted: " + login.Password.Substring(0, 24) + "...");
            login.DecryptEntity(keys.PrivateKey);
            Console.WriteLine("Login password decrypted: " + login.Password);
        }
    }
}
