using System.Xml.Serialization;
using System.Data.SqlClient;

namespace BusinessLogicUnit.Entities.Administration
{
    /// <summary>
    /// An XML-serializable list of Machine records. Its behaviour comes from the generic base.
    /// </summary>
    public class MachineCollection : XMLSerializerStreamCollection<MachineCollection, Machine>
    {
        public MachineCollection()
        { }
    }
}
