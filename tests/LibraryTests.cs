/*
 * Unit tests for the business-logic and encryption libraries, each class checking one area against
 * fixed inputs: salted hashing, symmetric encryption by password and by session key, file
 * splitting and directory scans on a throwaway temp tree, machine matching by MAC addresses,
 * encrypted-file collections, and string, enum and date conversions. The classes share no state.
 * xUnit builds a new instance for every test, so DiskManagerTests builds its temp tree in its
 * constructor and deletes it in Dispose around each test. SymmetricEncryptionTests likewise gets a
 * fresh Encryption object each time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using BusinessLogicUnit;
using BusinessLogicUnit.Entities;
using BusinessLogicUnit.Entities.Administration;
using BusinessLogicUnit.Properties;
using EncryptionClassLibrary.Encryption;
using Xunit;

namespace HedgehogDataEncryption.Tests
{
    public class HashingTests
    {
        [Fact]
        public void HashedValueAuthenticatesOnlyItsValueAndSalt()
        {
            // The second argument acts as the salt; the pattern below expects 128 uppercase hex
            // digits, which is a 64-byte digest.
            string hash = Encryption.GetHashedValue("secret", "alice");

            Assert.Matches("^[0-9A-F]{128}$", hash);
            // The same value under another salt must give another hash, and authentication fails
            // when either the salt or the case of the value changes.
            Assert.NotEqual(Encryption.GetHashedValue("secret", "bob"), hash);
            Assert.True(Encryption.HashAuthenticate("secret", "alice", hash));
            Assert.False(Encryption.HashAuthenticate("secret", "bob", hash));
            Assert.False(Encryption.HashAuthenticate("Secret", "alice", hash));
            // A null value must surface as a plain Exception; Assert.Throws matches the exact
            // type, so a derived type such as ArgumentNullException would fail this check.
            Assert.Throws<Exception>(() => Encryption.GetHashedValue(null, "alice"));
        }
    }

    public class SymmetricEncryptionTests
    {
        private readonly Encryption _encryption = new Encryption();

        [Fact]
        public void PasswordRoundTripsTextAsBase64AndBytes()
        {
            string cipherText = _encryption.SymmetricEncrypt("plain text", "pw");
            // Decrypting with a new Encryption instance shows that the string plus the password is
            // all that is needed, with nothing carried over from the encrypting object.
            Assert.Equal("plain text", new Encryption().SymmetricDecrypt(cipherText, "pw"));

            // Bytes at both ends of the range, zero and 255 included, check that the byte API
            // round-trips data that is not text.
            byte[] plainBytes = { 0, 1, 2, 250, 255 };
            byte[] cipherBytes = _encryption.SymmetricEncryptTest(plainBytes, "pw");
            Assert.NotEqual(plainBytes, cipherBytes);
            Assert.Equal(plainBytes, _encryption.SymmetricDecryptTest(cipherBytes, "pw"));
        }

        [Fact]
        public void WrongPasswordDoesNotDecrypt()
        {
            string cipherText = _encryption.SymmetricEncrypt("plain text", "pw");
            // A wrong password may either throw CryptographicException or return other text; both
            // outcomes pass, and only a decryption back to the original text fails the test.
            try
            {
                Assert.NotEqual("plain text", _encryption.SymmetricDecrypt(cipherText, "other"));
            }
            catch (CryptographicException)
            {
            }
        }

        [Fact]
        public void RandomSessionKeyEncryptsStreams()
        {
            Data sessionKey = _encryption.SymmetricGenerateNewRandomKey();
            // Generating a key also stores it as the instance's SessionKey, the very object that
            // is returned.
            Assert.Same(sessionKey, _encryption.SessionKey);
            // Key text is four lowercase letters, four digits and four uppercase letters, in that
            // order.
            Assert.Matches("^[a-z]{4}[0-9]{4}[A-Z]{4}$", sessionKey.Text);

            // The stream holds the ASCII bytes of "AB", so decrypting with the same provider and
            // key must give back that text.
            string cipherText = _encryption.SymmetricEncrypt(new MemoryStream(new byte[] { 65, 66 }),
                Symmetric.Provider.Rijndael, sessionKey);
            Assert.Equal("AB", _encryption.SymmetricDecrypt(cipherText, Symmetric.Provider.Rijndael, sessionKey));
            // With length 15 and a number range of 10000 to 99999, the password is 15 lowercase
            // letters, a five-digit number and 15 uppercase letters.
            Assert.Matches("^[a-z]{15}[0-9]{5}[A-Z]{15}$", _encryption.GetRandomPassword(15, 10000, 99999));
        }
    }

    public class DiskManagerTests : IDisposable
    {
        /// <summary>
        /// A GUID in the folder name gives each test instance its own tree, so runs do not collide
        /// on files.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "hh-disk-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// The tree holds three .txt or .doc files at different depths, an uppercase .JPG and a
        /// file with no extension, under two top folders.
        /// </summary>
        public DiskManagerTests()
        {
            Directory.CreateDirectory(Path.Combine(_root, "Docs", "Deep"));
            Directory.CreateDirectory(Path.Combine(_root, "Pics"));
            File.WriteAllText(Path.Combine(_root, "readme.txt"), "r");
            File.WriteAllText(Path.Combine(_root, "Docs", "a.txt"), "a");
            File.WriteAllText(Path.Combine(_root, "Docs", "Deep", "b.doc"), "b");
            File.WriteAllText(Path.Combine(_root, "Pics", "photo.JPG"), "c");
            File.WriteAllText(Path.Combine(_root, "Pics", "noextension"), "d");
        }

        public void Dispose()
        {
            // The recursive delete also removes the files that tests add, such as split.bin,
            // note.txt and data.bin.
            Directory.Delete(_root, true);
        }

        [Fact]
        public void SplitFileRebuildsTheOriginalBytes()
        {
            byte[] original = new byte[4000];
            // The fixed seed keeps the 4000 bytes the same on every run.
            new Random(7).NextBytes(original);
            string path = Path.Combine(_root, "split.bin");
            DiskManager.SaveStreamToFile(original, path);

            // A quarter of 4000 bytes in four sections: the server part must hold at least 1000
            // bytes, and the drive part must differ from the original.
            SplitFile split = DiskManager.GetSplitFile(0.25, 4, path);

            Assert.Equal("split.bin", split.FileName);
            Assert.True(split.ServerData.Sum(section => section.Bytes.Length) >= 1000);
            Assert.NotEqual(original, split.EncryptedDriveData);
            // Only the two parts together restore every byte.
            Assert.Equal(original, DiskManager.RebuildFile(split.ServerData, split.EncryptedDriveData));
            // Passing true as the last argument yields no split files for this path.
            Assert.Empty(DiskManager.GenerateSplitFile(0.25, 4, new List<string> { path }, true));

            // No section may start within another or right after it, so sections of one byte at
            // random starts run out of starts well before nine tenths of the file.
            Task<SplitFile> most = Task.Run(() => DiskManager.GetSplitFile(0.9, 1, path));
            // The wait caps the test at ten seconds, so a split that never ends fails rather than
            // hanging the run.
            Assert.True(most.Wait(TimeSpan.FromSeconds(10)), "The split does not end");
            Assert.Equal(original, DiskManager.RebuildFile(most.Result.ServerData, most.Result.EncryptedDriveData));
        }

        [Fact]
        public void FilesTypesAndTopFoldersOfADirectory()
        {
            // The search goes into subfolders: readme.txt, Docs/a.txt and Docs/Deep/b.doc match,
            // while the .JPG and the extensionless file do not, giving 3.
            List<string> files = DiskManager.GetFiles(_root, new List<string> { "*.txt", "*.doc" });
            Assert.Equal(3, files.Count);
            Assert.Contains(Path.Combine(_root, "Docs", "Deep", "b.doc"), files);

            // Types come back as lowercased extensions, one per type, and the extensionless file
            // adds none; their order is not fixed, hence the sort.
            List<string> types = DiskManager.GetFileTypes(_root);
            Assert.Equal(new[] { ".doc", ".jpg", ".txt" }, types.OrderBy(t => t).ToArray());

            // Only the names of first-level folders come back, so neither Deep nor full paths
            // appear.
            Assert.Equal(new[] { "Docs", "Pics" }, DiskManager.GetTopFolders(_root).OrderBy(f => f).ToArray());
        }

        [Fact]
        public void EmptyDirectoryIsRefused()
        {
            // An empty start folder is refused with the resource message as a plain Exception.
            Exception files = Assert.Throws<Exception>(() => DiskManager.GetFiles("", new List<string> { "*.*" }));
            Assert.Equal(Resources.MessageExceptionInitialDirectoryEmpty, files.Message);
            Assert.Throws<Exception>(() => DiskManager.GetTopFolders(""));
        }

        [Fact]
        public void WrittenFilesReadBack()
        {
            string text = Path.Combine(_root, "note.txt");
            DiskManager.WriteTextFile("hello", text);
            // The text writer ends the content with a newline.
            Assert.Equal("hello" + Environment.NewLine, File.ReadAllText(text));

            string binary = Path.Combine(_root, "data.bin");
            DiskManager.SaveStreamToFile(new byte[] { 1, 2, 3 }, binary);
            Assert.Equal(new byte[] { 1, 2, 3 }, DiskManager.FileToByteArray(binary));
        }
    }

    public class MachineMatchingTests
    {
        /// <summary>
        /// Every test machine gets the name PC and an empty fourth argument, so only the address,
        /// the static flag and the MAC list vary.
        /// </summary>
        private static Machine NewMachine(string ip, bool is_Static, params string[] macs)
        {
            return new Machine("PC", ip, is_Static, "", macs.ToList());
        }

        [Fact]
        public void MachinesMatchOnAMajorityOfMacAddresses()
        {
            Machine known = NewMachine("10.0.0.1", false, "A", "B", "C");

            // When not static, two of three shared MACs make a match even with a different IP,
            // while one of three does not.
            Assert.True(known.Equals(NewMachine("10.0.0.2", false, "A", "B", "X")));
            Assert.False(known.Equals(NewMachine("10.0.0.1", false, "A", "X", "Y")));
            // Sharing one MAC out of two also falls short.
            Assert.False(NewMachine("10.0.0.1", false, "A", "B").Equals(NewMachine("10.0.0.1", false, "A")));
            // A different name fails even with an identical address and identical MACs.
            Assert.False(known.Equals(new Machine("OTHER", "10.0.0.1", false, "", new List<string> { "A", "B", "C" })));

            MachineCollection machines = new MachineCollection { known };
            // ContainsMachine finds the stored machine from one with the same MACs and a different
            // IP.
            Assert.True(Machine.ContainsMachine(NewMachine("10.0.0.9", false, "A", "B", "C"), machines));
        }

        [Fact]
        public void StaticAddressMustMatch()
        {
            // With the static flag set, the IP must match as well, even when the MACs are the
            // same.
            Assert.False(NewMachine("10.0.0.1", true, "A").Equals(NewMachine("10.0.0.2", true, "A")));
            Assert.True(NewMachine("10.0.0.1", true, "A").Equals(NewMachine("10.0.0.1", true, "A")));
        }
    }

    public class EncryptedFileCollectionTests
    {
        [Fact]
        public void TotalsContainsAndPathLists()
        {
            EncryptedFileInformationCollection files = new EncryptedFileInformationCollection
            {
                new EncryptedFileInformation("Docs", "a.txt", "a.ENC", 10),
                new EncryptedFileInformation("", "b.txt", "b.ENC", 5)
            };

            // Sizes add up: 10 + 5 = 15.
            Assert.Equal(15, files.GetTotalBytes());
            // Contains compares the folder and the original name only, so a different encrypted
            // name and size still match, while another folder does not.
            Assert.True(files.Contains(new EncryptedFileInformation("Docs", "a.txt", "other.ENC", 0)));
            Assert.False(files.Contains(new EncryptedFileInformation("Pics", "a.txt", "a.ENC", 10)));
            // Paths join folder and name with a backslash, so an empty folder leaves a leading
            // backslash.
            Assert.Equal(new[] { "Docs\\a.txt", "\\b.txt" }, files.GetOriginalFileNamePaths());
            Assert.Equal(new[] { "Docs\\a.ENC", "\\b.ENC" }, files.GetEncryptedFileNamePaths());
        }
    }

    public class ConversionTests
    {
        [Fact]
        public void EnumerationConvertersMatchWholeNamesInAnyCase()
        {
            // Conversion ignores case but needs the whole name; a prefix such as File gives
            // Unknown, and so does an empty string.
            Assert.Equal(Enumerations.SelectionType.FileType, Enumerations.ConvertToSelectionType("filetype"));
            Assert.Equal(Enumerations.SelectionType.Unknown, Enumerations.ConvertToSelectionType("File"));
            Assert.Equal(Enumerations.RegistrationResult.UserExists, Enumerations.ConvertToRegistrationResult("USEREXISTS"));
            Assert.Equal(Enumerations.RegistrationResult.Unknown, Enumerations.ConvertToRegistrationResult(""));
            Assert.Equal(Enumerations.UserRole.AdminEditorViewer, Enumerations.ConvertToUserRole("admineditorviewer"));
            Assert.Equal(Enumerations.UserRole.Unknown, Enumerations.ConvertToUserRole("Admin"));
        }

        [Fact]
        public void SqlStatementsAreWholeWords()
        {
            // Keywords count only as whole words in either case, so the "where" inside "somewhere"
            // does not match.
            Assert.False(Helper.ContainsSQLStatements("somewhere"));
            Assert.True(Helper.ContainsSQLStatements("select * from t"));
            Assert.True(Helper.ContainsSQLStatements("a WHERE b"));
        }

        [Fact]
        public void HelperConversions()
        {
            // Single quotes are doubled and the value is wrapped in quotes, while empty input
            // stays empty rather than becoming a quoted pair.
            Assert.Equal("'O''Brien'", Helper.GetDatabaseStringValue("O'Brien"));
            Assert.Equal("", Helper.GetDatabaseStringValue(""));
            // Dates become quoted yyyyMMdd strings.
            Assert.Equal("'20240305'", Helper.ConvertDateToSQLServerFormat(new DateTime(2024, 3, 5)));
            Assert.Equal(new DateTime(2024, 3, 5), Helper.ConvertStringToDateTime("2024-03-05"));
            // A boolean becomes a single byte, 1 or 0.
            Assert.Equal(new byte[] { 1 }, Helper.ConvertBoolTo(true));
            Assert.Equal(new byte[] { 0 }, Helper.ConvertBoolTo(false));
        }
    }
}
