/*
 * Typed collection of Login entities; its serialization behaviour comes from the generic
 * XMLSerializerStreamCollection base.
 */
using System.Xml.Serialization;
using System.Data.SqlClient;
using BusinessLogicUnit;
using System.Windows.Forms;
using EncryptionClassLibrary.Encryption;

namespace BusinessLogicUnit.Entities.Administration
{
    public class LoginCollection : XMLSerializerStreamCollection<LoginCollection, Login>
    {
        public LoginCollection()
        { }
    }
}
