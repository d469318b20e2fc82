/*
 * Declares the contract for entities that encrypt with a public key, decrypt with a private key,
 * and hash their properties.
 */
namespace BusinessLogicUnit
{
    public interface EntityEncryption
    {
        void EncryptEntity(string public_Key);

        void DecryptEntity(string private_Key);

        bool IsHashed { get; set; }

        void HashProperties();

    } //END INTERFACE EntityEncryption

    public struct KeyPair
    {
        public string PublicKey;
        public string PrivateKey;
    }
} //END NAMESPACE BusinessLogicUnit
