// 替身（stand-in）：WMI 的 ManagementObjectSearcher（System.Management）。Mono 没有实现 WMI，
// 这里回答本项目的 Win32_DiskDrive 查询：本机 /sys/block 下有设备的磁盘（loop、ram、zram 除外），
// PNPDeviceID 由磁盘的设备路径得出。
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace System.Management
{
    public class ManagementObjectSearcher
    {
        private readonly string queryString;

        public ManagementObjectSearcher(string queryString)
        {
            this.queryString = queryString;
        }

        public ManagementObjectCollection Get()
        {
            List<ManagementObject> disks = new List<ManagementObject>();
            // Only whether the query names Win32_DiskDrive is checked, and the rest of the WQL
            // text is ignored. Any other query gives an empty collection instead of being run.
            if (queryString.IndexOf("Win32_DiskDrive", StringComparison.OrdinalIgnoreCase) >= 0 && Directory.Exists("/sys/block"))
            {
                foreach (string dir in Directory.GetDirectories("/sys/block").OrderBy(d => d, StringComparer.Ordinal))
                {
                    string name = Path.GetFileName(dir);
                    if (name.StartsWith("loop") || name.StartsWith("ram") || name.StartsWith("zram") || !Directory.Exists(dir + "/device"))
                    {
                        continue;
                    }
                    disks.Add(new ManagementObject(DevicePath(dir).Replace("../", "").Replace('/', '\\').ToUpperInvariant()));
                }
            }
            return new ManagementObjectCollection(disks);
        }

        [DllImport("libc")]
        private static extern int readlink(string path, byte[] buffer, int size);

        /// <summary>
        /// /sys/block 下的链接指向的设备路径，如 ../devices/pci0000:00/0000:00:02.0/virtio1/block/vda
        /// </summary>
        private static string DevicePath(string dir)
        {
            byte[] buffer = new byte[4096];
            int length = readlink(dir, buffer, buffer.Length);
            return length > 0 ? Encoding.UTF8.GetString(buffer, 0, length) : "block/" + Path.GetFileName(dir);
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        private readonly List<ManagementObject> objects;

        internal ManagementObjectCollection(List<ManagementObject> objects)
        {
            this.objects = objects;
        }

        public IEnumerator GetEnumerator()
        {
            return objects.GetEnumerator();
        }
    }

    public class ManagementObject
    {
        private readonly string pnpDeviceID;

        internal ManagementObject(string pnpDeviceID)
        {
            this.pnpDeviceID = pnpDeviceID;
        }

        public object GetPropertyValue(string propertyName)
        {
            if (propertyName != "PNPDeviceID")
            {
                // System.Management throws ManagementException for an unknown property, not
                // ArgumentException as this stub does.
                throw new ArgumentException("未找到属性 " + propertyName);
            }
            return pnpDeviceID;
        }
    }
}
