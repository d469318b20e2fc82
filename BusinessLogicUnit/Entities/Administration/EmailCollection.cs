/*
 * Typed collection of Email entities built on XMLSerializerStreamCollection.
 */
using System.Xml.Serialization;
using System.Data.SqlClient;


namespace BusinessLogicUnit.Entities.Administration
{
    public class EmailCollection : XMLSerializerStreamCollection<EmailCollection, Email>
    {
        public EmailCollection()
        { }
    }
}
