/*
 * Phone number entity whose constructors all chain into the five-argument one. Any id, parent id
 * or area code not given is filled with -1.
 */
using System;
using DataAccessLayer;

namespace BusinessLogicUnit.Entities.Administration
{
    [SourceDataTableAttribute("Phone", "DriveDataManager")]
    [System.Xml.Serialization.XmlRoot("Phone")]
    public class Phone : BusinessLogicUnit.XMLSerializerStream<Phone>
    {
        /// <summary>
        /// Unlike the parameterless constructor, this short form marks the number as primary.
        /// </summary>
        public Phone(Int32 area_Code, String number) : this(-1, -1, area_Code, number, true) { }

        /// <summary>
        /// XmlSerializer uses this constructor; it leaves Number empty and IsPrimary false until
        /// attributes overwrite them.
        /// </summary>
        public Phone() : this(-1, -1, -1, "", false) { }

        public Phone(Int32 parent_ID, Int32 area_Code, String number, Boolean is_Primary) :
            this(-1, parent_ID, area_Code, number, is_Primary) { }

        public Phone(Int32 area_Code, String number, Boolean is_Primary) :
            this(-1, -1, area_Code, number, is_Primary) { }

        public Phone(Int32 id, Int32 parent_ID, Int32 area_Code, String number, Boolean is_Primary)
        {
            // ID and ParentID are assigned here but are not declared in this class.
            ID = id; ParentID = parent_ID; AreaCode = area_Code; Number = number; IsPrimary = is_Primary;
        }

        [System.Xml.Serialization.XmlAttribute("AreaCode")]
        [DBFieldAttribute("AreaCode")]
        public int AreaCode { get; set; }

        [System.Xml.Serialization.XmlAttribute("Number")]
        [DBFieldAttribute("Number")]
        public String Number { get; set; }

        [System.Xml.Serialization.XmlAttribute("IsPrimary")]
        [DBFieldAttribute("IsPrimary")]
        public Boolean IsPrimary { get; set; }
    }
}
