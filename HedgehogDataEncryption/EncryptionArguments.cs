using BusinessLogicUnit.Entities.Administration;

namespace HedgehogDataEncryption
{
    /// <summary>
    /// What the encrypt and decrypt workers are started with.
    /// </summary>
    public class EncryptionArguments
    {
        public string Password { get; set; }

        public string LogicalDrive { get; set; }

        public EncryptedFileInformationCollection FilePaths { get; set; }
    }
}
