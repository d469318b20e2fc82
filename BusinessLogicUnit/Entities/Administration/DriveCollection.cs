/*
 * Typed list of Drive items that can be written to and read from XML.
 */
namespace BusinessLogicUnit.Entities.Administration
{
    public class DriveCollection : BusinessLogicUnit.XMLSerializerStreamCollection<DriveCollection, Drive>
    {
        public DriveCollection()
        { }
    }
}
