/*
 * Keeps, per machine, its network identity plus two "remember" choices, and turns those string
 * fields into salted hashes or asymmetric ciphertext in place. LoginMachine copies a Machine's
 * name, IP address, subnet mask and MAC addresses, and adds the RememberMe and RememberPassword
 * text. LoginMachineCollection applies the hashing and encryption to every entry and looks
 * machines up by Equals. Lookup through FindLoginMachine hashes the probe first, so it matches
 * only entries already held in hashed form.
 */
using System;
using DataAccessLayer;
using System.Xml;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Management;

namespace BusinessLogicUnit.Entities.Administration
{
    [SourceDataTable("FileSystem", "DriveDataManager")]
    [XmlRoot("LoginMachine")]
    public class LoginMachine : Machine, EntityEncryption
    {
        /// <summary>
        /// Used only for asymmetric encryption; hashing goes through the static
        /// Encryption.GetHashedValue.
        /// </summary>
        private Encryption _encryption;

        public LoginMachine()
            :
            this(new Machine(), false, false)
        {
        }

        /// <summary>
        /// The flags are kept as bool.ToString text ("True" or "False"), so hashing and encryption
        /// treat them like the other string fields.
        /// </summary>
        public LoginMachine(Machine machine, bool remember_Me, bool remember_Password) 
            : base(machine.Name, machine.IPAddress, false, machine.SubNetMask, machine.MACAddresses)
        {
            this.RememberMe = remember_Me.ToString();
            this.RememberPassword = remember_Password.ToString();

            this._encryption = new Encryption();

            return;
        }

        #region Properties

        [DBField("RememberMe")]
        [XmlAttribute("RememberMe")]
        public string RememberMe { set; get; }

        [XmlAttribute("RememberPassword")]
        [DBField("RememberPassword")]
        public string RememberPassword { set; get; }

        #endregion

        #region Methods

        public void HashProperties()
        {
            string name = base.Name;
            string ip_Address = base.IPAddress;

            base.IPAddress = Encryption.GetHashedValue(base.IPAddress, name);
            base.Name = Encryption.GetHashedValue(base.Name, ip_Address);
            this.RememberMe = Encryption.GetHashedValue(this.RememberMe, ip_Address);
            this.RememberPassword = Encryption.GetHashedValue(this.RememberPassword, ip_Address);
            base.SubNetMask = Encryption.GetHashedValue(base.SubNetMask, ip_Address);
            // Each MAC address is replaced in place; an empty list leaves nothing to hash.
            for (int cnt = 0; cnt < base.MACAddresses.Count; cnt++)
            {
                string macAddress = base.MACAddresses[cnt];
                base.MACAddresses[cnt] = Encryption.GetHashedValue(macAddress, ip_Address);
            }

            return;
        }

        #endregion

        #region EntityEncryption

        /// <summary>
        /// Unlike EncryptEntity, this leaves MACAddresses as they are and returns one encrypted
        /// byte array per address, in list order; an empty list gives an empty array.
        /// </summary>
        public byte[][] EncryptMACAddresses(string public_Key)
        {
            int macAddressCount = base.MACAddresses.Count;

            byte[][] encryptedMacAddressOut = new byte[macAddressCount][];

            for (int cnt = 0; cnt < base.MACAddresses.Count; cnt++)
            {
                string macAddress_To_Encrypt = base.MACAddresses[cnt];
                encryptedMacAddressOut[cnt] =
                    this._encryption.AsymmetricEncryptBytes(macAddress_To_Encrypt, public_Key);
            }

            return encryptedMacAddressOut;
        }

        /// <summary>
        /// Every field is overwritten with ciphertext, so calling this twice encrypts twice;
        /// DecryptEntity undoes one call when given the matching private key.
        /// </summary>
        public void EncryptEntity(string public_Key)
        {
            base.IPAddress = this._encryption.AsymmetricEncryptString(base.IPAddress, public_Key);
            base.Name = this._encryption.AsymmetricEncryptString(base.Name, public_Key);
            this.RememberMe = this._encryption.AsymmetricEncryptString(this.RememberMe, public_Key);
            this.RememberPassword = this._encryption.AsymmetricEncryptString(this.RememberPassword, public_Key);
            base.SubNetMask = this._encryption.AsymmetricEncryptString(base.SubNetMask, public_Key);

            for (int cnt = 0; cnt < base.MACAddresses.Count; cnt++)
            {
                string macAddress = base.MACAddresses[cnt];
                base.MACAddresses[cnt] = this._encryption.AsymmetricEncryptString(macAddress, public_Key);
            }

            return;
        }

        public void DecryptEntity(string private_Key)
        {
            base.IPAddress = _encryption.AsymmetricDecrypt(base.IPAddress, private_Key);
            base.Name = this._encryption.AsymmetricDecrypt(base.Name, private_Key);
            this.RememberMe = this._encryption.AsymmetricDecrypt(this.RememberMe, private_Key);
            this.RememberPassword = this._encryption.AsymmetricDecrypt(this.RememberPassword, private_Key);
            base.SubNetMask = this._encryption.AsymmetricDecrypt(base.SubNetMask, private_Key);

            for (int cnt = 0; cnt < base.MACAddresses.Count; cnt++)
            {
                base.MACAddresses[cnt] = this._encryption.AsymmetricDecrypt(
                    (base.MACAddresses[cnt]), private_Key);
            }

            return;
        }

        #endregion
    }

    public class LoginMachineCollection : XMLSerializerStreamCollection<LoginMachineCollection, LoginMachine>, EntityEncryption
    {
        private Encryption _encryption;

        public LoginMachineCollection()
        {
            this._encryption = new Encryption();
        }

        /// <summary>
        /// The caller's machine is hashed in place before comparing, so it holds hashed values
        /// afterwards. The first stored entry whose Equals accepts it is returned, else null.
        /// </summary>
        public LoginMachine FindLoginMachine(Machine machine)
        {
            machine.HashProperties();

            foreach (LoginMachine loginMachine in this)
            {
                if (loginMachine.Equals(machine))
                {
                    return loginMachine;
                }
            }

            return null;
        }

        /// <summary>
        /// The remember flags are dropped; each entry becomes a plain Machine built from its
        /// current name, address, mask and MAC list, hashed or not.
        /// </summary>
        public static MachineCollection Convert(LoginMachineCollection login_Machine_Collection)
        {
            MachineCollection machineCollection = new MachineCollection();

            foreach (LoginMachine loginMachine in login_Machine_Collection)
            {                
                machineCollection.Add(new Machine(loginMachine.Name, loginMachine.IPAddress,
                    false, loginMachine.SubNetMask, loginMachine.MACAddresses));
            }

            return machineCollection;
        }

        /// <summary>
        /// Compares without hashing, using the probe's own Equals, and returns the first match or
        /// null.
        /// </summary>
        public LoginMachine GetLoginMachine(Machine machine)
        {
            foreach (LoginMachine loginMachine in this)
            {
                if (machine.Equals(loginMachine))
                {
                    return loginMachine;
                }
            }

            return null;
        }

        #region Methods

        /// <summary>
        /// Entries already flagged IsHashed are skipped, so repeated calls do not hash them again.
        /// For the others, the two remember fields are hashed a second time, keyed by the now
        /// hashed IPAddress: RememberMe "True" becomes hash(hash("True", ip), hash(ip, name)).
        /// </summary>
        public void HashProperties()
        {
            foreach (LoginMachine loginMachine in this)
            {
                if (!loginMachine.IsHashed)
                {
                    loginMachine.HashProperties();

                    loginMachine.RememberMe = Encryption.GetHashedValue(loginMachine.RememberMe,
                        loginMachine.IPAddress);
                    loginMachine.RememberPassword = Encryption.GetHashedValue(loginMachine.RememberPassword,
                        loginMachine.IPAddress);

                    loginMachine.IsHashed = true;
                }
            }

            // The collection is flagged even when it is empty.
            IsHashed = true;
            return;
        }

        #endregion

        #region EntityEncryption

        /// <summary>
        /// Each entry is encrypted in place in index order; there is no flag here, so a second call
        /// encrypts again.
        /// </summary>
        public void EncryptEntity(string public_Key)
        {
            for (int cnt = 0; cnt < base.Count; cnt++)
            {
                base[cnt].EncryptEntity(public_Key);
            }

            return;
        }

        public void DecryptEntity(string private_Key)
        {
            for (int cnt = 0; cnt < base.Count; cnt++)
            {
                base[cnt].DecryptEntity(private_Key);
            }

            return;
        }

        #endregion
    }

    /// <summary>
    /// An XML-serializable list of Machine records. Its behaviour comes from the generic base.
    /// </summary>
    public class MachineCollection : XMLSerializerStreamCollection<MachineCollection, Machine>
    {
        public MachineCollection()
        { }
    }
}
