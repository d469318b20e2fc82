using System;
using System.Linq;
using System.Drawing;
using System.Collections.Generic;
using System.Xml.Serialization;

using DataAccessLayer;

/// <summary>
/// Replaced FileName class with the EncryptedFileInformation.cs class.
/// </summary>
namespace BusinessLogicUnit.Entities.Administration
{
    /// <summary>
    /// Row of the FileSystem table. One entry ties a directory to an original file name and its
    /// encrypted counterpart.
    /// </summary>
    [SourceDataTable("FileSystem", "DriveDataManager")]
    [XmlRoot("EncryptedFileInformation")]
    public class EncryptedFileInformation : XMLSerializerStream<EncryptedFileInformation>
    {
        //constructor
        public EncryptedFileInformation() : this("", "", "", -1) { }
        /// <summary>
        /// Parameter order is directory, original name, encrypted name, size. The parameterless
        /// form uses empty strings and a size of -1.
        /// </summary>
        public EncryptedFileInformation(string directory, string original_File_Name, string encrypted_File_Name, long file_Size)
        {
            this.Directory = directory;
            this.EncryptedFileName = encrypted_File_Name;
            this.FileSize = file_Size;
            this.OriginalFileName = original_File_Name;
        }

        [DBField("Directory")]
        [XmlAttribute("Directory")]
        public String Directory { get; set; }

        [XmlAttribute("OriginalFileName")]
        [DBField("OriginalFileName")]
        public String OriginalFileName { get; set; }

        [XmlAttribute("EncryptedFileName")]
        [DBField("EncryptedFileName")]
        public String EncryptedFileName { get; set; }

        [DBField("FileSize")]
        [XmlAttribute("FileSize")]
        public long FileSize { get; set; }

        /// <summary>
        /// Built from the parts and kept out of the XML, so only Directory and the names are
        /// stored. Directory holds no drive root, so "Docs" and "a.txt" give "Docs\a.txt". An empty
        /// Directory gives "\a.txt".
        /// </summary>
        [XmlIgnore]
        public string OriginalFilePath
        {
            get
            {
                return Directory + '\\' + OriginalFileName;
            }
        }

        [XmlIgnore]
        public string EncryptedFilePath
        {
            get
            {
                return Directory + '\\' + EncryptedFileName;
            }
        }

        /// <summary>
        /// Equality needs both combined paths to match. FileSize is ignored.
        /// </summary>
        public override bool Equals(object obj)
        {
            EncryptedFileInformation pfi = (EncryptedFileInformation)obj;
            if (pfi == null && obj != null) throw new Exception("Invalid object cast to type EncryptedFileInformation");
            if (pfi == null) return false;

            if (this.EncryptedFilePath == pfi.EncryptedFilePath && this.OriginalFilePath == pfi.OriginalFilePath) return true;
            return false;
        } //END EQUALS

        public override int GetHashCode()
        {
            // Made of the paths that Equals compares, so equal entries hash alike.
            return (OriginalFilePath + EncryptedFilePath).GetHashCode();
        }

        /// <summary>
        /// String conversion shows the original path, not the encrypted one.
        /// </summary>
        public override string ToString()
        {
            return OriginalFilePath;
        }

        /// <summary>
        /// Converts a filepath to an instance of EncryptedFileInformation.
        /// </summary>
        /// <param name="file_Path"></param>
        /// <returns></returns>
        public static EncryptedFileInformation ConvertTo(string file_Path)
        {
            //throw exception because it does not make sense to call the method with a string.Empty argument
            if (file_Path == String.Empty) throw new Exception("Filepath cannot be empty");

            //setup the objects to be used
            EncryptedFileInformation pfi = new EncryptedFileInformation();
            // The root of the volume that holds the file, the longest drive root that begins its
            // folder, is cut away: "E:\" of "E:\Docs\report.txt", or the mount point of a volume
            // mounted at "/media/usb" for "/media/usb/Docs/report.txt", so Directory becomes
            // "Docs", with backslashes between folders. For a file in the drive root the result is
            // empty and Directory keeps its default.
            string fileDirectory = System.IO.Path.GetDirectoryName(file_Path) + System.IO.Path.DirectorySeparatorChar;
            string driveLetter = System.IO.DriveInfo.GetDrives().Select(drive => drive.Name.TrimEnd('\\', '/') + System.IO.Path.DirectorySeparatorChar)
                .Where(fileDirectory.StartsWith).OrderByDescending(root => root.Length).First();
            string directory = fileDirectory.Substring(driveLetter.Length).TrimEnd(System.IO.Path.DirectorySeparatorChar)
                .Replace(System.IO.Path.DirectorySeparatorChar, '\\');
            string fileName = System.IO.Path.GetFileName(file_Path);
            // IndexOf finds the first dot, so everything after it counts as the extension:
            // "report.v2.txt" becomes "report.ENC". A name with no dot becomes "name.ENC".
            int indexOfDot = fileName.IndexOf(".");
            int lengthOfExtension = 0;
            string fileNameWithoutExtension = String.Empty;
            if (indexOfDot != -1)
            {
                lengthOfExtension = fileName.Length - indexOfDot;
                fileNameWithoutExtension = fileName.Substring(0, fileName.Length - lengthOfExtension);
            }
            else fileNameWithoutExtension = fileName;

            //store directory to EncryptedFileInformation if it is not empty
            if (directory != String.Empty) pfi.Directory = directory;

            //store encrypted file name
            pfi.EncryptedFileName = fileNameWithoutExtension + ".ENC";

            //grab the fileInfo for size from bytes
            System.IO.FileInfo fi = new System.IO.FileInfo(file_Path);

            //store size in EncryptedFileInformation
            pfi.FileSize = fi.Length;

            //store original file name in EncryptedFileInformation
            pfi.OriginalFileName = fileName;

            //return the parsed object
            return pfi;
        }
    }

    public class EncryptedFileInformationCollection : XMLSerializerStreamCollection<EncryptedFileInformationCollection,
        EncryptedFileInformation>
    {
        public EncryptedFileInformationCollection() : base() { }

        /// <summary>
        /// Gets the total amount of bytes from the file sizes of all files included in collection.
        /// </summary>
        public long GetTotalBytes()
        {
            //add file sizes from each file
            long totalBytes = 0;
            // An empty collection gives 0. Entries still at the default size of -1 reduce the
            // total.
            foreach (EncryptedFileInformation pfi in this)
            {
                totalBytes += pfi.FileSize;
            }

            //return total bytes amount
            return totalBytes;
        }

        /// <summary>
        /// Returns if the passed EncryptedFileInformation object exists in
        /// the current collection.
        /// Used in the encryption lock form to determine whether or not to
        /// encrypt or just update the loaded file in the UI and move on.
        /// </summary>
        /// <param name="file_Information"></param>
        /// <returns></returns>
        public bool Contains(EncryptedFileInformation file_Information)
        {
            // Only original paths are compared, unlike Equals, which also needs the encrypted path
            // to match. A null argument throws once the collection has an entry.
            foreach (EncryptedFileInformation pfi in this)
            {
                if (pfi.OriginalFilePath == file_Information.OriginalFilePath)
                {
                    return true;
                }
            } //END FOREACH

            return false;
        } //END CONTAINS

        /// <summary>
        /// Returns a list with a collection of OriginalFilePath.
        /// </summary>
        /// <returns></returns>
        public List<string> GetOriginalFileNamePaths()
        {
            List<string> originalPathsResult = new List<string>();
            foreach (EncryptedFileInformation pfi in this)
            {
                originalPathsResult.Add(pfi.OriginalFilePath);
            } //END FOREACH

            return originalPathsResult;
        } //END FUNCTION

        /// <summary>
        /// Returns a list with a collection of EncryptedFilePath.
        /// </summary>
        /// <returns></returns>
        public List<string> GetEncryptedFileNamePaths()
        {
            List<string> encryptedPathsResult = new List<string>();
            foreach (EncryptedFileInformation pfi in this)
            {
                encryptedPathsResult.Add(pfi.EncryptedFilePath);
            } //END FOREACH

            return encryptedPathsResult;
        } //END FUNCTION
    }
} // END NAMESPACE BusinessLogicUnit.Entities.Administration

namespace BusinessLogicUnit
{
    public struct ByteSection
    {
        public Point Index;
        public byte[] Bytes;
    }
} // END NAMESPACE BusinessLogicUnit
