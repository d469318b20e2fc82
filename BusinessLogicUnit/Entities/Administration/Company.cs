/*
 * Company entity with a name, an address and a point-of-contact user, e-mail and phone, marked
 * with the DataAccessLayer table and field attributes and with XML names. It gets XML
 * round-tripping and cloning from XMLSerializerStream.
 */
using System;
using DataAccessLayer;

namespace BusinessLogicUnit.Entities.Administration
{

    [System.Xml.Serialization.XmlRoot("Company")]
    [SourceDataTableAttribute("Company", "DriveDataManager")]
    public class Company : BusinessLogicUnit.XMLSerializerStream<Company>
    {
        /// <summary>
        /// XmlSerializer calls this constructor before reading elements, so any element missing
        /// from the XML leaves a non-null empty default in its place.
        /// </summary>
        public Company() : this("", new Address()) { }

        public Company(string name, Address address)
        {
            CompanyAddress = address;
            Name = name;
            // The contact user, e-mail and phone always start as new empty objects; only the name
            // and address come from the caller.
            PointOfContact = new User();
            PointOfContactEmail = new Email();
            PointOfContactPhone = new Phone();
        }

        [System.Xml.Serialization.XmlAttribute("Name")]
        [DBFieldAttribute("Name")]
        public String Name { get; set; }

        [System.Xml.Serialization.XmlElement("CompanyAddress")]
        [DBFieldAttribute("CompanyAddress")]
        public Address CompanyAddress { get; set; }

        [System.Xml.Serialization.XmlElement("PointOfContact")]
        [DBFieldAttribute("PointOfContact")]
        public User PointOfContact { get; set; }

        [System.Xml.Serialization.XmlElement("PointOfContactPhone")]
        [DBFieldAttribute("PointOfContactPhone")]
        public Phone PointOfContactPhone { get; set; }

        [System.Xml.Serialization.XmlElement("PointOfContactEmail")]
        [DBFieldAttribute("PointOfContactEmail")]
        public Email PointOfContactEmail { get; set; }
    }
}
