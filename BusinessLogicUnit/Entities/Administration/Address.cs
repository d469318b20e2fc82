/*
 * Models one row of the Address table as a plain object. All three constructors end in the
 * seven-argument one, which sets the base-class ID and ParentID and the five address properties.
 * Each property carries an XML attribute and a database field of the same name, so one object
 * serves both XML serialization and the data layer. AddressCollection adds nothing of its own and
 * takes its behavior from its generic base.
 */
using System;
using System.Linq;
using System.Xml.Serialization;

using DataAccessLayer;

/// <summary>
/// Represents a row of data from the Address data table.
/// </summary>
namespace BusinessLogicUnit.Entities.Administration
{
    [SourceDataTable("Address", "DriveDataManager")]
    [XmlRoot("Address")]
    public class Address : XMLSerializerStream<Address>
    {
        #region Constructor
        /// <summary>
        /// Parameterless form, which XmlSerializer requires, sets -1 for the id, parent id and zip
        /// code, and empty strings for the rest.
        /// </summary>
        public Address() : this(-1, -1, "", "", "", "", -1) { }
        /// <summary>
        /// Leaves out the id and passes -1 for it.
        /// </summary>
        public Address(int parent_ID, string address_One, string address_Two, string city,
            string state, int zip_Code) : this(-1, parent_ID, address_One, address_Two, city,
            state, zip_Code) { }
        public Address(int id, int parent_ID, string address_One, string address_Two, string city,
            string state, int zip_Code)
        {
            this.ID = id;
            this.ParentID = parent_ID;
            this.AddressOne = address_One;
            this.AddressTwo = address_Two;
            this.City = city;
            this.State = state;
            this.ZipCode = zip_Code;
        }
        #endregion //END CONSTRUCTOR

        [XmlAttribute("AddressOne")]
        [DBField("AddressOne")]
        public String AddressOne { get; set; }

        [DBField("AddressTwo")]
        [XmlAttribute("AddressTwo")]
        public String AddressTwo { get; set; }

        [XmlAttribute("City")]
        [DBField("City")]
        public String City { get; set; }

        [XmlAttribute("State")]
        [DBField("State")]
        public String State { get; set; }

        [DBField("ZipCode")]
        [XmlAttribute("ZipCode")]
        public int ZipCode { get; set; }
    } //END CLASS Address

    public class AddressCollection : XMLSerializerStreamCollection<AddressCollection, Address>
    {
        public AddressCollection() : base() { }
    }
} //END NAMESPACE BusinessLogicUnit.Entities.Administration
