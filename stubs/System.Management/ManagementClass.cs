// Stand-in for Windows' WMI (System.Management), which Mono does not implement: the Plug and
// Play entities are the serial devices in the working directory, each entry whose name starts
// with "COM" (a link to a serial device or pseudo-terminal), named "<link target> (<entry name>)".
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace System.Management
{
    /// <summary>WMI class (only Win32_PnPEntity is served)</summary>
    public class ManagementClass
    {
        [DllImport("libc", SetLastError = true)]
        private static extern int readlink(string path, byte[] buffer, int size);

        public ManagementClass(string path)
        {
        }

        /// <summary>Plug and Play entities of the serial devices in the working directory</summary>
        public ManagementObject[] GetInstances()
        {
            var devices = new List<ManagementObject>();
            foreach (string entry in Directory.GetFileSystemEntries(".", "COM*"))
            {
                var buffer = new byte[4096];
                int length = readlink(entry, buffer, buffer.Length);
                string target = length >= 0 ? Encoding.UTF8.GetString(buffer, 0, length) : Path.GetFullPath(entry);
                devices.Add(new ManagementObject(target + " (" + Path.GetFileName(entry) + ")"));
            }
            return devices.ToArray();
        }
    }

    /// <summary>WMI instance holding its Name</summary>
    public class ManagementObject
    {
        private readonly Dictionary<string, object> properties = new Dictionary<string, object>();

        public ManagementObject(string name)
        {
            properties["Name"] = name;
        }

        public object GetPropertyValue(string propertyName)
        {
            return properties[propertyName];
        }
    }
}
