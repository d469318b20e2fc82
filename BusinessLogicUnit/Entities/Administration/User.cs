/*
 * User entity holding names, user name, role, registration date, and collections of phones and
 * emails. Scalar properties map to both XML attributes and User table fields through DBField,
 * while the collections serialize as XML arrays only.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

using EncryptionClassLibrary.Encryption;
using DataAccessLayer;

namespace BusinessLogicUnit.Entities.Administration
{
    /// <summary>
    /// Xml Source Data Type of "User".
    /// </summary>
    [SourceDataTable("User", "DriveDataManager")]
    [XmlRootAttribute("User")]
    public class User : XMLSerializerStream<User>
    {
        public User() : this(string.Empty, string.Empty)
        {
        }

        public User(string first_Name, string last_Name)
        {
            FirstName = first_Name;
            LastName = last_Name;
            // Both collections start empty rather than null, so callers can add to them
            // immediately.
            Emails = new EmailCollection();
            // LastUpdateDate takes the local time at construction. RegistrationDate is never set
            // here, so it stays DateTime.MinValue until assigned.
            LastUpdateDate = DateTime.Now;
            UserName = string.Empty;
            Phones = new PhoneCollection();
        }


        [XmlAttribute("FirstName")]
        [DBField("FirstName")]
        public string FirstName { get; set; }

        [XmlAttribute("LastName")]
        [DBField("LastName")]
        public string LastName { get; set; }

        [XmlAttribute("RegistrationDate")]
        [DBField("RegistrationDate")]
        public DateTime RegistrationDate { get; set; }

        [XmlArrayItem("Phones", typeof(Phone))]
        public PhoneCollection Phones { get; set; }

        [XmlArrayItem("EmailAddresses", typeof(Email))]
        public EmailCollection Emails { get; set; }


        [XmlAttribute("UserName")]
        [DBField("UserName")]
        public string UserName { get; set; }


        /// <summary>
        /// The role enum is stored under the name Type, both in XML and in the database field.
        /// </summary>
        [XmlAttribute("Type")]
        [DBField("Type")]
        public Enumerations.UserRole Type { get; set; }


    }
}
