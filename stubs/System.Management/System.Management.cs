// Stand-in for System.Management, the WMI client: Mono's throws NotImplementedException and WMI is a
// Windows service. It answers only the two WMI classes the program queries, from this host:
// Win32_LogicalDisk lists each mounted volume with Name and DriveType (2, removable, for a volume
// mounted under the media folder that HEDGEHOG_MEDIA names, default /media/hedgehog; 3 otherwise),
// and Win32_NetworkAdapterConfiguration lists each network interface with its MacAddress.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;

namespace System.Management
{
    public class ObjectQuery
    {
        public ObjectQuery(string query)
        {
            QueryString = query;
        }

        public string QueryString { get; private set; }
    }

    public class ManagementObject
    {
        private readonly Dictionary<string, object> _properties = new Dictionary<string, object>();

        /// <summary>
        /// A property that was never set gives null in this stub, unlike System.Management, whose
        /// indexer throws ManagementException for a property the class does not have.
        /// </summary>
        public object this[string propertyName]
        {
            get
            {
                object value;
                _properties.TryGetValue(propertyName, out value);
                return value;
            }
            set { _properties[propertyName] = value; }
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        private readonly List<ManagementObject> _objects;

        internal ManagementObjectCollection(List<ManagementObject> objects)
        {
            _objects = objects;
        }

        public IEnumerator GetEnumerator()
        {
            return _objects.GetEnumerator();
        }
    }

    public class ManagementObjectSearcher
    {
        private readonly ObjectQuery _query;

        public ManagementObjectSearcher(string queryString) : this(new ObjectQuery(queryString))
        {
        }

        public ManagementObjectSearcher(ObjectQuery query)
        {
            _query = query;
        }

        /// <summary>
        /// Answers "SELECT * FROM class" for the classes this host provides.
        /// </summary>
        public ManagementObjectCollection Get()
        {
            string[] words = _query.QueryString.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            int from = Array.FindIndex(words, word => word.Equals("FROM", StringComparison.OrdinalIgnoreCase));
            // Only the word after FROM is used, so a select list or WHERE clause is ignored,
            // unlike the real searcher, which evaluates the whole WQL query.
            return new ManagementClass(words[from + 1]).GetInstances();
        }
    }

    public class ManagementClass
    {
        private readonly string _className;

        public ManagementClass(string path)
        {
            _className = path;
        }

        public ManagementObjectCollection GetInstances()
        {
            List<ManagementObject> instances = new List<ManagementObject>();

            if (_className.Equals("Win32_LogicalDisk", StringComparison.OrdinalIgnoreCase))
            {
                string media = Environment.GetEnvironmentVariable("HEDGEHOG_MEDIA") ?? "/media/hedgehog";
                foreach (DriveInfo drive in DriveInfo.GetDrives())
                {
                    ManagementObject disk = new ManagementObject();
                    disk["Name"] = drive.Name;
                    disk["DriveType"] = Path.GetDirectoryName(drive.Name) == media.TrimEnd('/') ? 2 : 3;
                    instances.Add(disk);
                }
            }
            else if (_className.Equals("Win32_NetworkAdapterConfiguration", StringComparison.OrdinalIgnoreCase))
            {
                foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
                {
                    byte[] address = adapter.GetPhysicalAddress().GetAddressBytes();
                    ManagementObject configuration = new ManagementObject();
                    if (address.Any(b => b != 0))
                    {
                        configuration["MacAddress"] = string.Join(":", address.Select(b => b.ToString("X2")));
                    }
                    instances.Add(configuration);
                }
            }
            else
            {
                // The real GetInstances reports an unknown class with ManagementException, not
                // NotSupportedException.
                throw new NotSupportedException("Invalid class " + _className);
            }

            return new ManagementObjectCollection(instances);
        }
    }
}
