/*
 * Typed collection of FileSystem entities built on XMLSerializerStreamCollection.
 */
namespace BusinessLogicUnit.Entities
{
    public class FileSystemCollection : XMLSerializerStreamCollection<FileSystemCollection, FileSystem>
    {
        public FileSystemCollection()
        { }
    }
}
