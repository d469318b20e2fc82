/*
 * Typed list of Company items that can be written to and read from XML.
 */
namespace BusinessLogicUnit.Entities.Administration
{
    public class CompanyCollection : BusinessLogicUnit.XMLSerializerStreamCollection<CompanyCollection, Company>
    {
        public CompanyCollection()
        { }
    }
}
