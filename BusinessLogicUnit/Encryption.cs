/*
 * Wraps the Hash, Symmetric and Asymmetric classes of EncryptionClassLibrary in string and
 * byte-array helpers. Hashing runs data and a salt through SHA512, and HashAuthenticate checks a
 * value by hashing it again. Overloads that take a password wrap it as the key and always use the
 * Rijndael provider. They return Base64 text, or raw bytes for the Test variants, and each decrypt
 * must match its encrypt's format. Asymmetric key pairs are exported as XML strings and passed
 * back in as keys. Random passwords come from a cryptographic generator.
 */
using EncryptionClassLibrary.Encryption;
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;


namespace BusinessLogicUnit
{
    public class Encryption
    {
        /// <summary>
        /// Static, so all instances share one generator; only RandomNumber reads from it.
        /// </summary>
        private static readonly RNGCryptoServiceProvider _random = new RNGCryptoServiceProvider();

        // Constructor calls the constructor of the base class (Object).
        public Encryption()
        {

        }

        /// <summary>
        /// SymmetricGenerateNewRandomKey sets SessionKey; nothing in this class assigns UserKey.
        /// </summary>
        public Data SessionKey { get; set; }
        public Data UserKey { get; set; }


        public static string GetHashedValue(string data, string salt_Value)
        {
            // The null check runs before any hashing, so a null argument throws a plain Exception
            // rather than failing inside Hash.
            if (data == null || salt_Value == null)
            {
                throw new Exception("Data or Salt_Value cannot be null");
            }

            string value = String.Empty;

            Hash hasher = new Hash(Hash.Provider.SHA512_Managed);

            Data hashedData = new Data(data);
            Data hashedSalt = new Data(salt_Value);
            hashedData = hasher.Calculate(hashedData, hashedSalt);

            // The result is the salted hash that Calculate returns, as hex.
            value = hashedData.ToHex();

            return value;
        }

        /// <summary>
        /// The stored value must be hex produced by GetHashedValue with the same salt, because ==
        /// compares the strings ordinally and is case-sensitive.
        /// </summary>
        public static bool HashAuthenticate(string data, string salt_Value, string hashed_Value)
        {
            string hash_of_data = GetHashedValue(data, salt_Value);

            if (hash_of_data == hashed_Value)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// The password text itself becomes the key Data, with no transformation in this method.
        /// </summary>
        public EncryptionClassLibrary.Encryption.Data SymmetricGenerateKey(string password)
        {
            return new Data(password);
        }

        /// <summary>
        /// Each call replaces SessionKey, so the caller must keep the returned key to decrypt
        /// anything encrypted with an earlier one.
        /// </summary>
        public Data SymmetricGenerateNewRandomKey()
        {
            string password = GetRandomPassword();

            SessionKey = new Data(password);

            return SessionKey;
        }

        public string SymmetricEncrypt(byte[] data, string password)
        {
            return SymmetricEncrypt(data, Symmetric.Provider.Rijndael, SymmetricGenerateKey(password));
        }

        /// <summary>
        /// The Test variants return raw cipher bytes, not Base64; they pair with
        /// SymmetricDecryptTest.
        /// </summary>
        public Byte[] SymmetricEncryptTest(byte[] data, string password)
        {
            return SymmetricEncryptTest(data, Symmetric.Provider.Rijndael, SymmetricGenerateKey(password));
        }

        public Byte[] SymmetricEncryptTest(byte[] data, Symmetric.Provider hash_Provider, Data session_Key)
        {
            Symmetric symmetric = new Symmetric(hash_Provider, true);

            Data cipherText = symmetric.Encrypt(new Data(data), session_Key);

            return cipherText.Bytes;
        }

        public string SymmetricEncrypt(string data, string password)
        {
            return SymmetricEncrypt(data, Symmetric.Provider.Rijndael, SymmetricGenerateKey(password));
        }

        /// <summary>
        /// The stream goes straight to Symmetric.Encrypt without being wrapped in Data first,
        /// unlike the other overloads.
        /// </summary>
        public string SymmetricEncrypt(System.IO.Stream data, Symmetric.Provider hash_Provider, Data session_Key)
        {
            Symmetric symmetric = new Symmetric(hash_Provider, true);

            Data cipherText = symmetric.Encrypt(data, session_Key);

            string result = cipherText.ToBase64();

            return result;
        }

        public string SymmetricEncrypt(byte[] data, Symmetric.Provider hash_Provider, Data session_Key)
        {
            Symmetric symmetric = new Symmetric(hash_Provider, true);

            Data cipherText = symmetric.Encrypt(new Data(data), session_Key);

            string result = cipherText.ToBase64();

            return result;
        }

        public string SymmetricEncrypt(string data, Symmetric.Provider hash_Provider, Data session_Key)
        {
            Symmetric symmetric = new Symmetric(hash_Provider, true);

            Data cipherText = symmetric.Encrypt(new Data(data), session_Key);

            string result = cipherText.ToBase64();

            return result;

        }


        /// <summary>
        /// Expects the Base64 text returned by the string-returning SymmetricEncrypt overloads,
        /// made with the same password.
        /// </summary>
        public string SymmetricDecrypt(string data, string password)
        {
            return SymmetricDecrypt(data, Symmetric.Provider.Rijndael, SymmetricGenerateKey(password));
        }

        /// <summary>
        /// Takes raw cipher bytes and returns the plaintext through Data.ToString.
        /// </summary>
        public string SymmetricDecrypt(byte[] data, string password)
        {
            return SymmetricDecrypt(data, Symmetric.Provider.Rijndael, SymmetricGenerateKey(password));
        }

        public Byte[] SymmetricDecryptTest(byte[] data, string password)
        {
            return SymmetricDecryptTest(data, Symmetric.Provider.Rijndael, SymmetricGenerateKey(password));
        }

        public Byte[] SymmetricDecryptTest(byte[] data, Symmetric.Provider hash_Provider, Data session_Key)
        {
            Symmetric symmetric = new Symmetric(hash_Provider, true);

            Data plainText = symmetric.Decrypt(new Data(data), session_Key);
            return plainText.Bytes;
        }

        public string SymmetricDecrypt(byte[] data, Symmetric.Provider hash_Provider, Data session_Key)
        {
            Symmetric symmetric = new Symmetric(hash_Provider, true);

            Data plainText = symmetric.Decrypt(new Data(data), session_Key);

            string result = plainText.ToString();

            return result;
        }

        /// <summary>
        /// The input is handed to Data through its Base64 property, matching the ToBase64 output of
        /// the encrypt overloads.
        /// </summary>
        public string SymmetricDecrypt(string base64_Encrypted_String, Symmetric.Provider hash_Provider, Data session_Key)
        {
            Data dataFromEncryptedString = new Data();
            dataFromEncryptedString.Base64 = base64_Encrypted_String;

            Symmetric symmetric = new Symmetric(hash_Provider, true);

            Data plainText = symmetric.Decrypt(dataFromEncryptedString, session_Key);



            string result = plainText.ToString();

            

            return result;
        }


        
        /// <summary>
        /// key_Size goes to the Asymmetric constructor. The returned KeyPair holds both keys as
        /// XML: the encrypt methods take the public one, and the decrypt methods take the private
        /// one.
        /// </summary>
        public KeyPair AsymmetricGenerateKeyPair(int key_Size)
        {
            KeyPair keyPair = new KeyPair();

            EncryptionClassLibrary.Encryption.Asymmetric asymmetric = new Asymmetric(key_Size);
            Asymmetric.PublicKey publicKey = new Asymmetric.PublicKey();
            Asymmetric.PrivateKey privateKey = new Asymmetric.PrivateKey();
            asymmetric.GenerateNewKeyset(publicKey, privateKey);

            keyPair.PrivateKey = privateKey.ToXml();
            keyPair.PublicKey = publicKey.ToXml();

            return keyPair;
        }

        /// <summary>
        /// Encrypts data bytes. Decrypted with a private key in PEM xml encoding.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="xml_key"></param>
        /// <returns></returns>
        public Byte[] AsymmetricEncryptBytes(string data, string xml_key)
        {
            // Built with the default constructor, since the key comes from xml_key.
            Asymmetric asymmetric = new Asymmetric();
            Data plainText = new Data(data);
            plainText = asymmetric.Encrypt(plainText, xml_key);
            return plainText.Bytes;
        }

        /// <summary>
        /// Decrypts data with a private key in PEM xml encoding.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="xml_Private_Key"></param>
        /// <returns></returns>
        public string AsymmetricDecrypt(Byte[] data, string xml_Private_Key)
        {
            // Expects the raw bytes from AsymmetricEncryptBytes, and reads the result back through
            // Data.Text.
            Data cipherText = new Data(data);
            Data plainText = new Data();
            Asymmetric asymmetric = new Asymmetric();
            plainText = asymmetric.Decrypt(cipherText, xml_Private_Key);


            string result = plainText.Text;
            return result;
        }

        public string AsymmetricEncryptString(string data, string xml_key)
        {
            // The ciphertext is returned as Base64. The string overload of AsymmetricDecrypt
            // reads it back from Base64.
            Asymmetric asymmetric = new Asymmetric();
            Data plainText = new Data(data);
            plainText = asymmetric.Encrypt(plainText, xml_key);
            return plainText.ToBase64();
        }

        public string AsymmetricDecrypt(string data, string xml_Private_Key)
        {
            Data cipherText = new Data();
            cipherText.Base64 = data;
            Data plainText = new Data();
            Asymmetric asymmetric = new Asymmetric();
            plainText = asymmetric.Decrypt(cipherText, xml_Private_Key);


            string result = plainText.Text;
            return result;
        }

        /// <summary>
        /// Gives four lowercase letters, a number from 1000 to 9998, then four uppercase letters.
        /// For example, letters "qwer", number 4821 and letters "ASDF" give "qwer4821ASDF".
        /// </summary>
        public string GetRandomPassword()
        {
            return GetRandomPassword(4, 1000, 9999);
        }

        public string GetRandomPassword(int number_Of_Digits, int min_Value, int max_Value)
        {
            System.Text.StringBuilder builder = new StringBuilder();
            try
            {

                builder.Append(RandomString(number_Of_Digits, true));
                // number_Of_Digits sets only the letter counts; the middle number has as many
                // digits as min_Value and max_Value allow.
                builder.Append(RandomNumber(min_Value, max_Value));
                builder.Append(RandomString(number_Of_Digits, false));


            }
            catch (Exception ex)
            {

            }


            return builder.ToString();
        }

        private string RandomString(int size, bool lowerCase)
        {
            System.Text.StringBuilder builder = new StringBuilder();
            char ch;
            for (int i = 0; i < size; i++)
            {
                // 65 to 90 are the codes of 'A' to 'Z'. The upper bound 91 is exclusive in
                // RandomNumber.
                ch = Convert.ToChar(RandomNumber(65, 91));
                builder.Append(ch);
            }
            if (lowerCase)
            {
                return builder.ToString().ToLower();
            }
            return builder.ToString();
        }

        private int RandomNumber(int min, int max)
        {
            // An empty or reversed range returns min instead of taking a modulus by zero or by a
            // negative number.
            if (max <= min)
            {
                return min;
            }

            byte[] buffer = new byte[4];
            _random.GetBytes(buffer);
            // Computed as a long so max - min cannot overflow int. For example, with 1000 and 9999
            // the range is 8999, and a random value of 12345 gives 1000 + 3346 = 4346.
            long range = (long)max - min;
            return (int)(min + BitConverter.ToUInt32(buffer, 0) % range);
        }
    }
}
