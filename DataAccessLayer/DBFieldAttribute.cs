using System;

namespace DataAccessLayer
{
    /// <summary>
    /// Names the column a property is stored in.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class DBFieldAttribute : Attribute
    {
        public DBFieldAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
