/*
 * Typed collection of User entities built on XMLSerializerStreamCollection.
 */
using System.Xml.Serialization;
using System.Data.SqlClient;

namespace BusinessLogicUnit.Entities.Administration
{
    public class UserCollection : XMLSerializerStreamCollection<UserCollection, User>
    {
        public UserCollection()
        {
        }
    }
}
