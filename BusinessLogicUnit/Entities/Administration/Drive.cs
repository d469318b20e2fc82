using System;
using System.Xml.Serialization;

using DataAccessLayer;

namespace BusinessLogicUnit.Entities.Administration
{
    /// <summary>
    /// Xml Source Data Type of "Drive". A row of the Drive table.
    /// </summary>
    [SourceDataTable("Drive", "DriveDataManager")]
    [XmlRootAttribute("Drive")]
    public class Drive : XMLSerializerStream<Drive>
    {
        public Drive()
        {
        }
    }
}
