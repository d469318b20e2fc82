// Stand-in for EncryptionClassLibrary.dll, the outside encryption library that BusinessLogicUnit
// calls and that no package registry serves. It holds only the members BusinessLogicUnit uses and
// does the real work with System.Security.Cryptography.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace EncryptionClassLibrary.Encryption
{
    /// <summary>
    /// A byte buffer that reads and writes as UTF-8 text, hex or Base64.
    /// </summary>
    public class Data
    {
        public Data()
        {
            Bytes = new byte[0];
        }

        public Data(string text)
        {
            Text = text;
        }

        public Data(byte[] bytes)
        {
            Bytes = bytes;
        }

        public byte[] Bytes { get; set; }

        public string Text
        {
            get { return Encoding.UTF8.GetString(Bytes); }
            set { Bytes = Encoding.UTF8.GetBytes(value); }
        }

        public string Base64
        {
            get { return Convert.ToBase64String(Bytes); }
            set { Bytes = Convert.FromBase64String(value); }
        }

        public string ToHex()
        {
            StringBuilder hex = new StringBuilder(Bytes.Length * 2);
            foreach (byte b in Bytes)
            {
                hex.Append(b.ToString("X2"));
            }
            return hex.ToString();
        }

        public string ToBase64()
        {
            return Base64;
        }

        public override string ToString()
        {
            return Text;
        }
    }

    public class Hash
    {
        public enum Provider
        {
            SHA512_Managed
        }

        public Hash(Provider provider)
        {
        }

        /// <summary>
        /// SHA-512 of the data followed by the salt.
        /// </summary>
        public Data Calculate(Data data, Data salt)
        {
            byte[] salted = new byte[data.Bytes.Length + salt.Bytes.Length];
            Buffer.BlockCopy(data.Bytes, 0, salted, 0, data.Bytes.Length);
            Buffer.BlockCopy(salt.Bytes, 0, salted, data.Bytes.Length, salt.Bytes.Length);

            using (SHA512Managed sha = new SHA512Managed())
            {
                return new Data(sha.ComputeHash(salted));
            }
        }
    }

    /// <summary>
    /// Rijndael (AES block size) with a 256-bit key taken from the SHA-256 of the key data, so a key
    /// of any length works. The random IV leads the ciphertext, so any instance decrypts it.
    /// </summary>
    public class Symmetric
    {
        public enum Provider
        {
            Rijndael
        }

        public Symmetric(Provider provider, bool use_Default_Initialization_Vector)
        {
        }

        public Data Encrypt(Data data, Data key)
        {
            return Encrypt(new MemoryStream(data.Bytes), key);
        }

        public Data Encrypt(Stream data, Data key)
        {
            using (RijndaelManaged rijndael = CreateAlgorithm(key))
            using (MemoryStream output = new MemoryStream())
            {
                rijndael.GenerateIV();
                output.Write(rijndael.IV, 0, rijndael.IV.Length);
                using (CryptoStream crypto = new CryptoStream(output, rijndael.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    data.CopyTo(crypto);
                }
                return new Data(output.ToArray());
            }
        }

        public Data Decrypt(Data data, Data key)
        {
            using (RijndaelManaged rijndael = CreateAlgorithm(key))
            {
                byte[] iv = new byte[rijndael.BlockSize / 8];
                Buffer.BlockCopy(data.Bytes, 0, iv, 0, iv.Length);
                rijndael.IV = iv;
                using (ICryptoTransform decryptor = rijndael.CreateDecryptor())
                {
                    return new Data(decryptor.TransformFinalBlock(data.Bytes, iv.Length, data.Bytes.Length - iv.Length));
                }
            }
        }

        private static RijndaelManaged CreateAlgorithm(Data key)
        {
            RijndaelManaged rijndael = new RijndaelManaged();
            using (SHA256Managed sha = new SHA256Managed())
            {
                rijndael.Key = sha.ComputeHash(key.Bytes);
            }
            return rijndael;
        }
    }

    /// <summary>
    /// RSA with OAEP padding; keys are the XML that RSA.ToXmlString writes.
    /// </summary>
    public class Asymmetric
    {
        private readonly int _keySize;

        public Asymmetric() : this(1024)
        {
        }

        public Asymmetric(int key_Size)
        {
            _keySize = key_Size;
        }

        /// <summary>
        /// Makes a new RSA key of the size this instance was made with.
        /// </summary>
        public void GenerateNewKeyset(PublicKey public_Key, PrivateKey private_Key)
        {
            using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(_keySize))
            {
                public_Key.Parameters = rsa.ExportParameters(false);
                private_Key.Parameters = rsa.ExportParameters(true);
            }
        }

        public Data Encrypt(Data data, string public_Key_Xml)
        {
            using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
            {
                rsa.FromXmlString(public_Key_Xml);
                return new Data(rsa.Encrypt(data.Bytes, true));
            }
        }

        public Data Decrypt(Data data, string private_Key_Xml)
        {
            using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
            {
                rsa.FromXmlString(private_Key_Xml);
                return new Data(rsa.Decrypt(data.Bytes, true));
            }
        }

        public class PublicKey
        {
            public RSAParameters Parameters;

            public string ToXml()
            {
                return KeyXml(Parameters, false);
            }
        }

        public class PrivateKey
        {
            public RSAParameters Parameters;

            public string ToXml()
            {
                return KeyXml(Parameters, true);
            }
        }

        private static string KeyXml(RSAParameters parameters, bool include_Private)
        {
            StringBuilder xml = new StringBuilder("<RSAKeyValue>");
            AppendElement(xml, "Modulus", parameters.Modulus);
            AppendElement(xml, "Exponent", parameters.Exponent);
            if (include_Private)
            {
                AppendElement(xml, "P", parameters.P);
                AppendElement(xml, "Q", parameters.Q);
                AppendElement(xml, "DP", parameters.DP);
                AppendElement(xml, "DQ", parameters.DQ);
                AppendElement(xml, "InverseQ", parameters.InverseQ);
                AppendElement(xml, "D", parameters.D);
            }
            return xml.Append("</RSAKeyValue>").ToString();
        }

        private static void AppendElement(StringBuilder xml, string name, byte[] value)
        {
            xml.Append("<" + name + ">");
            if (value != null)
            {
                xml.Append(Convert.ToBase64String(value));
            }
            xml.Append("</" + name + ">");
        }
    }
}
