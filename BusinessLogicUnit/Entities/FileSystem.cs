using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

using EncryptionClassLibrary.Encryption;
using DataAccessLayer;

namespace BusinessLogicUnit.Entities
{
    /// <summary>
    /// Xml Source Data Type of "FileSystem".
    /// </summary>
    [SourceDataTable("FileSystem", "DriveDataManager")]
    [XmlRootAttribute("FileSystem")]
    /// <summary>
    /// Class to Encrypt/Decrypt Based on Paths.
    /// </summary>
    public class FileSystem : XMLSerializerStream<FileSystem>
    {
        /// <summary>
        /// The parameterless form XmlSerializer needs: an empty root and an empty exclusion list.
        /// </summary>
        public FileSystem() : this("", new List<string>())
        {

        }

        /// <summary>
        /// Class to Encrypt/Decrypt Based on Paths.
        /// </summary>
        /// <param name="root_Directory"></param>
        public FileSystem(string root_Directory, List<string> excluded_File_Filter)
        {
            RootDirectory = root_Directory;
            ExcludedFileFilter = excluded_File_Filter;
        }

        /// <summary>
        /// File Paths with Encrypted files affected.
        /// </summary>
        [XmlArrayItem("FileSytemIndex", typeof(string))]
        public List<string> FileSytemIndex { get; set; }

        /// <summary>
        /// Each filter is written as an ExcludedFileFilter item element.
        /// </summary>
        [XmlArrayItem("ExcludedFileFilter", typeof(string))]
        public List<string> ExcludedFileFilter { get; set; }

        /// <summary>
        /// Folder Path given to the Encryption Service.
        /// </summary>
        [XmlAttribute("RootDirectory")]
        public string RootDirectory { get; set; }

        /// <summary>
        /// Files affected - Byte Data and Encrypted Data.
        /// </summary>
        [XmlIgnore]
        public SplitFileCollection Files { get; set; }

        /// <summary>
        /// Boolean indicating whether data is encrypted.
        /// </summary>
        [XmlAttribute("UseEncryption")]
        public bool UseEncryption { get; set; }


        [XmlAttribute("DriveSerialNumber")]
        public Int32 DriveSerialNumber { get; set; }

        /// <summary>
        /// Excluded from XML, so the key is never written with the record and is null after a load.
        /// </summary>
        [XmlIgnore]
        public Data SessionKey { get; set; }


    }
}
