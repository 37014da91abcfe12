// Stand-in for WMI (System.Management), a Windows host service that this machine lacks. It holds only
// the members the tree calls and answers every query with no instances, as a machine with no Windows
// Installer products and no Windows services does; it makes up no values.
using System.Collections;
using System.Collections.Generic;

namespace System.Management
{
    public class SelectQuery
    {
        public SelectQuery(string queryString)
        {
        }
    }

    public class ManagementObjectSearcher : IDisposable
    {
        public ManagementObjectSearcher(string queryString) : this(new SelectQuery(queryString))
        {
        }

        public ManagementObjectSearcher(SelectQuery query)
        {
        }

        /// <summary>No WMI provider answers here, so every query finds no instances.</summary>
        public ManagementObjectCollection Get()
        {
            return new ManagementObjectCollection(new ManagementObject[0]);
        }

        public void Dispose()
        {
        }
    }

    public class ManagementObjectCollection : IEnumerable<ManagementObject>, IDisposable
    {
        private readonly IList<ManagementObject> instances;

        internal ManagementObjectCollection(IList<ManagementObject> instances)
        {
            this.instances = instances;
        }

        public IEnumerator<ManagementObject> GetEnumerator()
        {
            return instances.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Dispose()
        {
        }
    }

    public class ManagementObject : IDisposable
    {
        public PropertyDataCollection Properties { get; } = new PropertyDataCollection();

        public object this[string propertyName]
        {
            get { return Properties[propertyName].Value; }
        }

        /// <summary>No provider runs here to carry out a method.</summary>
        public object InvokeMethod(string methodName, object[] args)
        {
            throw new NotSupportedException("No WMI provider on this machine runs " + methodName + ".");
        }

        public void Dispose()
        {
        }
    }

    public class ManagementClass : ManagementObject
    {
        public ManagementClass(string path)
        {
        }

        /// <summary>No provider answers here, so the class has no instances.</summary>
        public ManagementObjectCollection GetInstances()
        {
            return new ManagementObjectCollection(new ManagementObject[0]);
        }
    }

    public class PropertyDataCollection
    {
        private readonly Dictionary<string, PropertyData> properties = new Dictionary<string, PropertyData>(StringComparer.OrdinalIgnoreCase);

        public PropertyData this[string propertyName]
        {
            get { return properties[propertyName]; }
        }
    }

    public class PropertyData
    {
        public object Value { get; set; }
    }
}
