/*
 * Groups machines and system users under an Intranet root element for XML serialization, tied to
 * the FileSystem data source.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.Data.SqlClient;
using EncryptionClassLibrary.Encryption;
using DataAccessLayer;

namespace BusinessLogicUnit.Entities.Administration
{
    /// <summary>
    /// Xml Source Data Type of "Intranet".
    /// </summary>
    [SourceDataTable("FileSystem", "DriveDataManager")]
    [XmlRootAttribute("Intranet")]
    public class Intranet : XMLSerializerStream<Intranet>
    {
        public Intranet()
            : this(new List<User>(), new MachineCollection())
        {

        }

        public Intranet(List<User> system_Users, MachineCollection machines)
        {
        }



        /// <summary>
        /// Each machine is written as an item element named Machines.
        /// </summary>
        [XmlArrayItem("Machines", typeof(Machine))]
        public MachineCollection Machines { get; set; }

        [XmlArrayItem("SystemUsers", typeof(User))]
        public UserCollection SystemUsers { get; set; }

    }
}
