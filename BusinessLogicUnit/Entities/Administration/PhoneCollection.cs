/*
 * Typed list of Phone items that can be written to and read from XML.
 */
namespace BusinessLogicUnit.Entities.Administration
{
    public class PhoneCollection : BusinessLogicUnit.XMLSerializerStreamCollection<PhoneCollection, Phone>
    {
        public PhoneCollection()
        { }
    }
}
