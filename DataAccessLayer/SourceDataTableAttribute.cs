using System;

namespace DataAccessLayer
{
    /// <summary>
    /// Names the table an entity is read from and the data manager that reads it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class SourceDataTableAttribute : Attribute
    {
        public SourceDataTableAttribute(string table, string data_Manager)
        {
            Table = table;
            DataManager = data_Manager;
        }

        public string Table { get; private set; }

        public string DataManager { get; private set; }
    }
}
