using System;

namespace DataAccessLayer
{
    /// <summary>
    /// Base of every entity: the columns that each table of the data layer has.
    /// </summary>
    public abstract class EntityBase<T>
    {
        public int ID { get; set; }

        /// <summary>
        /// The ID of the record this one belongs to, such as the user of an address.
        /// </summary>
        public int ParentID { get; set; }

        public DateTime LastUpdateDate { get; set; }
    }
}
