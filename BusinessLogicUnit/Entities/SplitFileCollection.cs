/*
 * Typed list of SplitFile items that can be written to and read from XML.
 */
using DataAccessLayer;

namespace BusinessLogicUnit.Entities
{
    public class SplitFileCollection : XMLSerializerStreamCollection<SplitFileCollection, SplitFile>
    {
        public SplitFileCollection()
        { }
    }
}
