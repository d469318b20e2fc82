/*
 * Provides small helpers for administration screens. FileTypeInfo pairs a file type with a
 * selected flag, so a list of known types can be shown and toggled and then turned back into a
 * plain list of names. ByteSectionCollection is a concrete collection type over ByteSection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Windows.Forms;
using System.Xml.Serialization;
using BusinessLogicUnit.Entities.Administration;

namespace BusinessLogicUnit // Always in BusinessLogicUnit so that VS project reference is never injected into wrong namespace
{
    /// <summary>
    /// Being a struct, entries read from a List&lt;FileTypeInfo&gt; are copies, so changing
    /// IsSelected on one needs the element written back.
    /// </summary>
    public struct FileTypeInfo
    {
        /// <summary>
        /// Produces one entry per available type, in that order, selected when the type also
        /// appears in encryptable_Files. For available ["doc","txt"] and encryptable ["txt","pdf"],
        /// the result is doc unselected and txt selected; "pdf" is dropped.
        /// </summary>
        public static List<FileTypeInfo> ConvertTo(List<string> encryptable_Files, 
            List<string> available_File_Types)
        {
            List<FileTypeInfo> file_Statuses = new List<FileTypeInfo>();

            foreach (string file_Type in available_File_Types)
            {
                FileTypeInfo fileStatus = new FileTypeInfo();

                if (encryptable_Files.Contains(file_Type))
                {
                    fileStatus.FileType = file_Type;
                    fileStatus.IsSelected = true;

                    file_Statuses.Add(fileStatus);
                }
                else
                {
                    fileStatus.FileType = file_Type;
                    fileStatus.IsSelected = false;

                    file_Statuses.Add(fileStatus);
                }
            }

            return file_Statuses;
        }

        /// <summary>
        /// Reverses ConvertTo by returning the names of the selected entries in list order.
        /// </summary>
        public static List<string> GetActiveFileTypes(List<FileTypeInfo> file_Types)
        {
            List<string> selected_File_Types = new List<string>();

            foreach (FileTypeInfo file_Type in file_Types)
            {
                if (file_Type.IsSelected)
                {
                    selected_File_Types.Add(file_Type.FileType);
                }
            }

            return selected_File_Types;
        }

        public bool IsSelected;
        public string FileType;

        public override string ToString()
        {
            return this.FileType;
        }
    }

    /// <summary>
    /// Gives the generic collection base a concrete, parameterless-constructible type whose items
    /// are ByteSection.
    /// </summary>
    public class ByteSectionCollection : XMLSerializerStreamCollection<ByteSectionCollection, ByteSection>
    {
        public ByteSectionCollection()
            : base()
        {
        }
    }
}
