/*
 * Describes one file by path, name and directory, together with a list of ByteSection records and
 * a byte array of encrypted data. The constructors fill Directory and FileName from the path when
 * one is given. ServerData and the string members go to XML, while EncryptedDriveData is left out.
 */
using System;
using System.Collections.Generic;
using BusinessLogicUnit;
using System.Xml.Serialization;
using DataAccessLayer;

namespace BusinessLogicUnit.Entities
{
    [SourceDataTableAttribute("SplitFile", "DriveDataManager")]
    [XmlRoot("SplitFile")]
    public class SplitFile : XMLSerializerStream<SplitFile>
    {
        /// <summary>
        /// The default and path-only forms start with an empty ByteSection list and no encrypted
        /// data.
        /// </summary>
        public SplitFile() : this("", "", new List<ByteSection>(), null) { }

        public SplitFile(string path) : this("", path, new List<ByteSection>(), null) { }

        public SplitFile(string file_Name, string path, List<ByteSection> server_Data, byte[] encrypted_Drive_Data)
        {
            Path = path;
            _fileName = file_Name;
            _encryptedDriveData = encrypted_Drive_Data;

            // An empty path leaves Directory null and FileName as passed.
            if (path != String.Empty)
            {
                // System.IO.Path is written in full because the Path property hides that type name
                // inside this class; for example, C:\a\b.txt gives Directory C:\a and, when no
                // name is passed, FileName b.txt.
                Directory = System.IO.Path.GetDirectoryName(path);
                // The name given comes first; else it is the path's.
                if (file_Name == String.Empty) _fileName = System.IO.Path.GetFileName(path);
            }

            // The list passed in is kept rather than copied, so the caller and this object share
            // it; Clone shares it too, because ServerData is a property and not a public field.
            _serverData = server_Data;
        }

        private string _fileName;
        private List<ByteSection> _serverData;
        private Byte[] _encryptedDriveData;

        [System.Xml.Serialization.XmlAttribute("Directory")]
        public String Directory { get; set; }

        [System.Xml.Serialization.XmlAttribute("Path")]
        public String Path { get; set; }

        /// <summary>
        /// No constructor sets this, so it stays null until it is assigned.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("EncodedFileName")]
        public String EncodedFileName { get; set; }

        [System.Xml.Serialization.XmlAttribute("FileName")]
        public String FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }

        [System.Xml.Serialization.XmlElement("ServerData")]
        public List<ByteSection> ServerData
        {
            get { return _serverData; }
            set { _serverData = value; }
        }

        /// <summary>
        /// These bytes are never written to or read from XML, so a SplitFile that is saved and
        /// reloaded has null here.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public Byte[] EncryptedDriveData
        {
            get { return _encryptedDriveData; }
            set { _encryptedDriveData = value; }
        }
    }
}
