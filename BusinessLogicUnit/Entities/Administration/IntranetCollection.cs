/*
 * Typed collection of Intranet entities built on XMLSerializerStreamCollection.
 */
namespace BusinessLogicUnit.Entities.Administration
{
    public class IntranetCollection : XMLSerializerStreamCollection<IntranetCollection, Intranet>
    {
        public IntranetCollection()
        { }
    }
}
