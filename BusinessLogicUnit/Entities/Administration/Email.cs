/*
 * Email address entity owned by a parent record, serialized as XML attributes and mapped to fields
 * of the Email data source through DBField.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Data.SqlClient;
using EncryptionClassLibrary.Encryption;
using DataAccessLayer;

namespace BusinessLogicUnit.Entities.Administration
{
    /// <summary>
    /// Xml Source Data Type of "Email".
    /// </summary>
    [SourceDataTable("Email", "DriveDataManager")]
    [XmlRootAttribute("Email")]
    public class Email : XMLSerializerStream<Email>
    {
        /// <summary>
        /// Every constructor chains to the four-argument one; the shorter ones pass -1 for any ID
        /// they don't take.
        /// </summary>
        public Email() : this(-1, -1, "", false)
        {
        }

        public Email(int parent_ID, string address, bool is_Primary)
            : this(-1, parent_ID, address, is_Primary)
        {

        }



        public Email(string address, bool is_Primary)
            : this(-1, -1, address, is_Primary)
        {

        }

        /// <summary>
        /// ID and ParentID are not declared here but are inherited from the base type.
        /// </summary>
        public Email(int id, int parent_ID, string address, bool is_Primary)
        {
            ID = id;
            ParentID = parent_ID;
            Address = address;
            IsPrimary = is_Primary;
        }


        [XmlAttribute("Address")]
        [DBField("Address")]
        public string Address { get; set; }

        [DBField("IsPrimary")]
        [XmlAttribute("IsPrimary")]
        public bool IsPrimary { get; set; }




    }
}
