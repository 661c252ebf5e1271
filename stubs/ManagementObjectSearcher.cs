// Stand-in for System.Management (Windows' device list, WMI), which Mono on Linux does not implement.
// It answers "select * from Win32_PnPEntity" with one entity per COMn entry of the current folder
// (the links that stubs/serial_device.py makes), named "<where the link points> (COMn)".
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;

namespace System.Management
{
    public class ManagementObjectSearcher : IDisposable
    {
        readonly string query;

        public ManagementObjectSearcher(string queryString)
        {
            query = queryString;
        }

        public List<ManagementObject> Get()
        {
            List<ManagementObject> entities = new List<ManagementObject>();
            if (!Regex.IsMatch(query, @"^select \* from Win32_PnPEntity$", RegexOptions.IgnoreCase))
            {
                throw new NotSupportedException(query);
            }
            foreach (string path in Directory.GetFileSystemEntries(Environment.CurrentDirectory, "COM*"))
            {
                string name = Path.GetFileName(path);
                if (Regex.IsMatch(name, @"^COM\d+$"))
                {
                    byte[] target = new byte[4096];
                    int length = readlink(path, target, target.Length);
                    entities.Add(new ManagementObject((length > 0 ? Encoding.UTF8.GetString(target, 0, length) : path) + " (" + name + ")"));
                }
            }
            return entities;
        }

        [DllImport("libc")]
        static extern int readlink(string path, byte[] buffer, int size);

        public void Dispose()
        {
        }
    }

    public class ManagementObject
    {
        public Dictionary<string, PropertyData> Properties { get; } = new Dictionary<string, PropertyData>();

        public ManagementObject(string name)
        {
            Properties["Name"] = new PropertyData { Value = name };
        }
    }

    public class PropertyData
    {
        public object Value { get; set; }
    }
}
