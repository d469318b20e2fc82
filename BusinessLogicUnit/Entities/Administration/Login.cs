using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

using EncryptionClassLibrary.Encryption;
using DataAccessLayer;


namespace BusinessLogicUnit.Entities.Administration
{
    /// <summary>
    /// Xml Source Data Type of "Login".
    /// </summary>
    [SourceDataTable("FileSystem", "DriveDataManager")]
    [XmlRootAttribute("Login")]
    public class Login : XMLSerializerStream<Login>, EntityEncryption
    {

        /// <summary>
        /// The parameterless form XmlSerializer needs: an empty user name and an empty password.
        /// </summary>
        public Login()
            : this(string.Empty, string.Empty)
        {
        }

        public Login(string user_Name, string password)
        {
            UserName = user_Name;
            _updatedPassword = false;
            SetPassword(password);
            _encryption = new Encryption();
            IsEncrypted = false;
            Machines = new LoginMachineCollection();
            DriveGUID = "";
            DecryptEncryptOnConnection = true;
            // An empty string counts as locked in GetIsLockedToKnownMachines.
            IsLockedToKnownMachines = string.Empty;
            EncryptedFilesInformation = new EncryptedFileInformationCollection();
            CloseFormWhenFinished = false;
            // The enum is stored by member name, e.g. "EntireDrive".
            FileSelectionType = Enumerations.SelectionType.EntireDrive.ToString();
            FileTypes = new List<FileTypeInfo>();
            BytesPerSecond = 873426.070226473499477701;
        }

        /// <summary>
        /// Holds the text as given until HashProperties runs. After that it holds the hex hash.
        /// </summary>
        private string _password;
        private Encryption _encryption;
        private Boolean _updatedPassword;

        [XmlAttribute("UserName")]
        public string UserName { get; set; }

        //Hash Hash Value. Use SetPassword to set a Password
        [XmlIgnore()]
        public string Password
        {
            get
            {
                return _password;
            }
            set
            {
                _password = value;
            }
        }

        [XmlAttribute("IsLockedToKnownMachines")]
        public string IsLockedToKnownMachines { get; set; }


        public bool GetIsLockedToKnownMachines()
        {
            // Only "false", in any case, unlocks. Empty or any other text is treated as locked,
            // and null throws.
            if (IsLockedToKnownMachines.ToLowerInvariant() == "false")
            {
                return false;
            }

            return true;
        }


        public void SetIsLockedToKnownMachines(bool is_Locked_To_Known_Machines)
        {
            // bool.ToString writes "True" or "False", which the check above reads in any case.
            IsLockedToKnownMachines = is_Locked_To_Known_Machines.ToString();
        }


        /// <summary>
        /// Use SetPassword() method to generate a Hash Value and set it to the Password Property.
        /// </summary>
        public void SetPassword(string password)
        {
            if (_password != password)
            {
                _updatedPassword = true;
            }

            _password = password;
        }

        /// <summary>
        /// Once the drive is connected, some properties are required to decrypt the drive next boot.
        /// 
        /// Replaces the stored machine that equals the given machine.
        /// </summary>
        /// <param name="machine"></param>
        public void UpdateMachine(LoginMachine machine)
        {
            // Null is ignored, and so is a machine with no Equals match. Only the first match is
            // replaced.
            if (machine == null)
            {
                return;
            }

            for (int i = 0; i < Machines.Count; i++)
            {
                if (Machines[i].Equals(machine))
                {
                    Machines[i] = machine;
                    return;
                }
            }
        }

        public void AddMachine(LoginMachine machine)
        {
            Boolean exists = false;

            if (machine == null)
            {
                return;
            }

            // A machine is added only when no stored entry Equals it. Null is ignored.
            foreach (LoginMachine login in Machines)
            {
                if (login.Equals(machine))
                {
                    exists = true;
                    break;
                }
            }


            if (!exists)
            {
                Machines.Add(machine);
            }
        }

        [XmlArrayItem("Machines", typeof(LoginMachine))]
        public LoginMachineCollection Machines { get; set; }

        [XmlArrayItem("FileTypes", typeof(FileTypeInfo))]
        public List<FileTypeInfo> FileTypes { get; set; }

        /// <summary>
        /// SYMMETRIC Encrypted Private Key in Base64 format.
        /// </summary>
        [XmlAttribute("Key")]
        public string Key { get; set; }

        /// <summary>
        /// Global Unique Identifier of the Drive.
        /// </summary>
        [XmlAttribute("DriveGUID")]
        public string DriveGUID { get; set; }

        /// <summary>
        /// Boolean indicating whether the drive is encrypted.
        /// </summary>
        [XmlAttribute("IsEncrypted")]
        public Boolean IsEncrypted { get; set; }

        /// <summary>
        /// Boolean indicating whether to close the AES form when the encryption has been completed.
        /// </summary>
        [XmlAttribute("CloseFormWhenFinished")]
        public bool CloseFormWhenFinished { get; set; }

        /// <summary>
        /// Boolean indicating whether to decrypt if a drive is plugged into a persisted machine.
        /// Must be on a persistd machine.
        /// </summary>
        [XmlAttribute("DecryptEncryptOnConnection")]
        public bool DecryptEncryptOnConnection { get; set; }


        [XmlAttribute("BytesPerSecond")]
        public double BytesPerSecond { get; set; }

        [XmlAttribute("FileSelectionType")]
        public string FileSelectionType { get; set; }

        /// <summary>
        /// Files are considered spoofed if encrypted.
        /// </summary>
        [XmlArrayItem("EncryptedFilesInformation", typeof(EncryptedFileInformation))]
        public EncryptedFileInformationCollection EncryptedFilesInformation { get; set; }



        /// <summary>
        /// Hashes Hashable prioperties such as Password.
        /// </summary>
        public void HashProperties()
        {
            // UserName is the salt, so a changed user name no longer matches an old hash. IsHashed
            // stops a second call from hashing the hash.
            if (!IsHashed)
            {
                _password = Encryption.GetHashedValue(_password, UserName);

                IsHashed = true;
            }
        }

        public void EncryptEntity(string public_Key)
        {
            // Replaces Password with its ciphertext as Base64 text. DecryptEntity reverses this only
            // with the matching private key.
            Password = _encryption.AsymmetricEncryptString(Password, public_Key);
        }

        public void DecryptEntity(string private_Key)
        {
            Password = _encryption.AsymmetricDecrypt(Password, private_Key);
        }


        public override string GetXMLSerialization()
        {
            // When flagged, the password is hashed before the XML is produced and the flag is
            // cleared, so it is hashed once.
            if (_updatedPassword)
            {
                HashProperties();
                _updatedPassword = false;
            }
            return base.GetXMLSerialization();
        }

        public override void Save(string path)
        {
            if (_updatedPassword)
            {
                _updatedPassword = false;
            }
            base.Save(path);
        }




        public static string GenerateGUID()
        {
            // A new random GUID on every call, in the 36-character hyphenated form.
            return Guid.NewGuid().ToString();
        }
    }
}
