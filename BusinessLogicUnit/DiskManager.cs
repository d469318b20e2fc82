using System;
using System.Collections.Generic;
using System.Linq;

using System.IO;
using BusinessLogicUnit.Entities;
using System.Drawing;
using BusinessLogicUnit.Properties;


namespace BusinessLogicUnit
{
    /// <summary>
    /// Splits files by moving random byte runs aside and overwriting them in place. Rebuilds them
    /// by writing the saved runs back.
    /// </summary>
    public static class DiskManager
    {
        /// <summary>
        /// Rebuilds the file with the server data.
        /// </summary>
        /// <param name="server_Data"></param>
        /// <param name="encrypted_Drive_Data"></param>
        /// <returns></returns>
        public static byte[] RebuildFile(List<ByteSection> server_Data, byte[] encrypted_Drive_Data)
        {
            // Each section is copied back starting at Index.X. The array passed in is modified and
            // returned, so its length must match the one the sections were taken from.
            int index;
            foreach (ByteSection data in server_Data)
            {
                index = data.Index.X;
                foreach (byte b in data.Bytes)
                {
                    encrypted_Drive_Data[index] = b;
                    index++;
                }
            }

            return encrypted_Drive_Data;
        }

        public static List<SplitFile> GenerateSplitFile(double percent_To_Split_Out, int word_Size, List<string> paths, bool is_Excluded_Paths)
        {
            List<SplitFile> files = new List<SplitFile>();

            // When is_Excluded_Paths is true, no files are read and an empty list is returned.
            if (!is_Excluded_Paths)
            {
                foreach (string path in paths)
                {
                    files.Add(GetSplitFile(percent_To_Split_Out, word_Size, path));
                }
            }

            return files;
        }

        public static SplitFile GetSplitFile(double percent_To_Split_Out, int word_Size, string path)
        {
            SplitFile file = new SplitFile(path);
            byte[] original_file = FileToByteArray(path);


            // A count of bytes. For example, 0.05 of 10,000 bytes with word_Size 4 picks 125
            // sections, which cover 500 bytes.
            int number_Of_Bytes_To_Change = Convert.ToInt32(original_file.Length * percent_To_Split_Out);
            int file_byte_length = original_file.Length;

            List<ByteSection> selectedBytes = new List<ByteSection>();
            List<Point> points = new List<Point>();

            // With a zero count, or a file shorter than a word, ServerData and EncryptedDriveData
            // keep whatever the SplitFile constructor set.
            if (number_Of_Bytes_To_Change > 0 && file_byte_length >= word_Size)
            {

                Random r = new Random();
                // Marks the starts that an accepted section rules out, and counts those still free.
                bool[] takenStarts = new bool[file_byte_length - word_Size + 1];
                int freeStarts = takenStarts.Length;

                do
                {
                    // The start is kept at or below length - word_Size so the run ends inside the
                    // file. Math.Max keeps the bound passed to Next positive.
                    int randomValue = r.Next(Math.Max(1, file_byte_length - word_Size + 1));
                    // X is the first byte and Y is one past the last byte.
                    Point point = new Point(randomValue, randomValue + word_Size);
                    // A start that falls inside an earlier section is retried. The loop ends once
                    // the accepted sections cover the requested number of bytes, or once no start
                    // is left free.
                    if (WithinRange(points, point) == false)
                    {
                        points.Add(point);
                        for (int start = point.X; start <= point.Y && start < takenStarts.Length; start++)
                        {
                            if (!takenStarts[start])
                            {
                                takenStarts[start] = true;
                                freeStarts--;
                            }
                        }

                        ByteSection section = new ByteSection();
                        section.Bytes = new byte[word_Size];
                        section.Index = point;

                        for (int i = 0; i < word_Size; i++)
                        {
                            // The original bytes are saved before any overwrite.
                            section.Bytes[i] = original_file[randomValue + i];
                        }

                        selectedBytes.Add(section);
                    }

                }
                while (points.Count * word_Size < number_Of_Bytes_To_Change && freeStarts > 0);

                // Overwriting waits until every section is chosen, so overlapping sections still
                // saved original bytes, not filler.
                foreach (ByteSection section in selectedBytes)
                {
                    for (int i = section.Index.X; i < section.Index.Y; i++)
                    {
                        // Next(0, 255) yields 0 to 254.
                        original_file[i] = Convert.ToByte(r.Next(0, 255));
                    }
                }


                file.ServerData = selectedBytes;
                file.EncryptedDriveData = original_file;
            }

            return file;
        }

        /// <summary>
        /// Writes Text file to specific location.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="file_Path"></param>
        public static void WriteTextFile(string data, string file_Path)
        {
            // Replaces any existing file, and WriteLine appends a line break after the data.
            TextWriter tw = new StreamWriter(file_Path);
            tw.WriteLine(data);
            tw.Flush();
            tw.Close();
        }

        public static List<string> GetTopFolders(string initial_Directory)
        {
            List<string> paths = new List<string>();

            //Verify the initial folder is filled out
            if (initial_Directory == string.Empty)
            {
                // Only an empty string is caught here. A null value fails in DirectoryInfo
                // instead.
                throw new Exception(Resources.MessageExceptionInitialDirectoryEmpty);
            }


            DirectoryInfo root_Directory = new DirectoryInfo(initial_Directory);
            DirectoryInfo[] directories =
            root_Directory.GetDirectories();
            /* Note that directories only returns the first level of subdirectories. 
            If it was critical to get these, the DirectoryInfo class has an overridable member function, 
            GetDirectories(). Use this function to get DirectoryInfo objects for subdirectories, 
            then Directories[] for each object to get the sub-subdirectories, etc. */


            foreach (DirectoryInfo directory in directories)
            {
                // Only folder names are returned, not full paths.
                paths.Add(directory.Name);
            }

            return paths;
        }

        /// <summary>
        /// Returns a collection of full file name path according to the search pattern.
        /// </summary>
        /// <param name="initial_Directory"></param>
        /// <param name="search_Patterns"></param>
        /// <returns></returns>
        public static List<string> GetFiles(string initial_Directory, List<string> search_Patterns)
        {
            // Results are appended in pattern order, so a file matching two patterns appears
            // twice. Folders that cannot be read are skipped without error.
            List<string> paths = new List<string>();

            //Verify the initial folder is filled out
            if (initial_Directory == string.Empty)
            {
                throw new Exception(Resources.MessageExceptionInitialDirectoryEmpty);
            }

            DirectoryInfo root_Directory = new DirectoryInfo(initial_Directory);

            foreach (string search_Pattern in search_Patterns)
            {
                List<string> results = new List<string>();
                //Now find all the subdirectories under this directory.
                GetFiles(root_Directory, search_Pattern, ref results);

                foreach (string match in results)
                {
                    paths.Add(match);
                }
            }

            return paths;
        }

        public static List<string> GetFileTypes(string initial_Directory)
        {
            List<string> filetypes = new List<string>();

            List<string> search_patterns = new List<string>();
            search_patterns.Add("*.*");

            List<string> files = GetFiles(initial_Directory, search_patterns);
            string fileName;
            int fileExtensionIndex;

            string fileExtension;
            int fileExtensionLength;

            foreach (string file in files)
            {
                fileName = Path.GetFileName(file);

                // Files without a dot are skipped. "Report.PDF" yields ".pdf", and a name ending
                // in a dot yields ".".
                if ((fileExtensionIndex = fileName.LastIndexOf(".")) != -1)
                {
                    fileExtensionLength = fileName.Length - fileExtensionIndex;

                    fileExtension = fileName.Substring(fileExtensionIndex, fileExtensionLength);

                    // The check compares the lowercased value, so extensions that differ only in
                    // case are listed once.
                    if (!filetypes.Contains(fileExtension.ToLowerInvariant()))
                    {
                        filetypes.Add(fileExtension.ToLowerInvariant());
                    }
                }
            }

            return filetypes;
        }


        /// <summary>
        /// Saves a Byte stream to a file.
        /// </summary>
        /// <param name="stream"></param>
        public static void SaveStreamToFile(byte[] stream, string fileName)
        {
            // FileMode.Create replaces an existing file.
            FileStream writeStream = new FileStream(fileName, FileMode.Create);
            writeStream.Write(stream, 0, stream.Length);
            writeStream.Flush();
            writeStream.Close();
        }

        private static void GetFiles(System.IO.DirectoryInfo di, string searchPattern, ref List<string> result)
        {
            // The walk is depth-first. An exception stops the rest of that folder and its
            // subfolders, and whatever was collected so far is kept.
            try
            {
                //Find all the files in this directory that match the search pattern.
                foreach (System.IO.FileInfo fi in di.GetFiles(searchPattern))
                {
                    result.Add(fi.FullName);
                }
                //Now find all the subdirectories under this directory.
                foreach (System.IO.DirectoryInfo dir in di.GetDirectories())
                {
                    GetFiles(dir, searchPattern, ref result);
                }
            }
            catch (Exception)
            {
            }
        }

        public static Byte[] FileToByteArray(string fileName)
        {
            StreamReader readStream = new StreamReader(fileName);

            // StreamToByteArray closes the stream, which releases the file.
            byte[] streamAsArray = StreamToByteArray(readStream.BaseStream);

            return streamAsArray;
        }

        public static System.IO.Stream FileToStream(string fileName)
        {
            StreamReader readStream = new StreamReader(fileName);


            // The caller owns the returned stream and must close it.
            return readStream.BaseStream;
        }

        private static Byte[] StreamToByteArray(Stream stream)
        {
            // The length is cast to int, so the file must be under 2 GB.
            int length = (int)stream.Length;

            byte[] streamAsArray = new byte[length];

            // Read may return fewer bytes than asked, so it is called until the array is full.
            int offset = 0;
            int read;
            while (offset < length && (read = stream.Read(streamAsArray, offset, length - offset)) > 0)
            {
                offset += read;
            }

            stream.Close();

            return streamAsArray;
        }

        private static bool WithinRange(List<Point> points, Point comparison_Point)
        {
            foreach (Point point in points)
            {
                // Only the candidate's start is tested, against each stored X to Y, with both ends
                // inclusive.
                if (comparison_Point.X >= point.X && comparison_Point.X <= point.Y)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
