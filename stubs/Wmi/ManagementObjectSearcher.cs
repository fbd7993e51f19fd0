// Stand-in for WMI (System.Management) where Windows is not the host: only what GalroTec's Wmi
// calls, answering Win32_Processor and Win32_OperatingSystem from /proc/stat and /proc/meminfo.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace System.Management
{
    public class ManagementObjectSearcher
    {
        private readonly string _className;

        /// <summary>
        /// This stub ignores the scope and keeps only the word after FROM, so a WHERE clause
        /// filters nothing here, unlike WMI.
        /// </summary>
        public ManagementObjectSearcher(string scope, string queryString)
        {
            string[] words = queryString.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            _className = words[Array.FindIndex(words, w => w.Equals("FROM", StringComparison.OrdinalIgnoreCase)) + 1];
        }

        /// <summary>
        /// Returns a List, not a ManagementObjectCollection, and any class but these two yields an
        /// empty list.
        /// </summary>
        public List<ManagementObject> Get()
        {
            List<ManagementObject> result = new List<ManagementObject>();
            if (_className.Equals("Win32_Processor", StringComparison.OrdinalIgnoreCase))
            {
                Dictionary<string, long[]> before = ReadCpuTimes();
                Thread.Sleep(250);
                Dictionary<string, long[]> after = ReadCpuTimes();
                foreach (KeyValuePair<string, long[]> cpu in after)
                {
                    long busy = cpu.Value[0] - before[cpu.Key][0], total = cpu.Value[1] - before[cpu.Key][1];
                    ManagementObject processor = new ManagementObject();
                    // Values are a long here and strings for the memory sizes below, where WMI
                    // gives UInt16 and UInt64 values.
                    processor.Properties["LoadPercentage"] = total > 0 ? 100 * busy / total : 0;
                    result.Add(processor);
                }
            }
            else if (_className.Equals("Win32_OperatingSystem", StringComparison.OrdinalIgnoreCase))
            {
                Dictionary<string, string> memInfo = new Dictionary<string, string>();
                foreach (string line in File.ReadAllLines("/proc/meminfo"))
                {
                    string[] parts = line.Split(new[] { ':', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    memInfo[parts[0]] = parts[1];
                }
                ManagementObject system = new ManagementObject();
                system.Properties["TotalVisibleMemorySize"] = memInfo["MemTotal"];
                system.Properties["FreePhysicalMemory"] = memInfo["MemAvailable"];
                result.Add(system);
            }
            return result;
        }

        /// <summary>
        /// Busy and total jiffies of each "cpuN" line of /proc/stat; idle and iowait are not busy.
        /// </summary>
        private static Dictionary<string, long[]> ReadCpuTimes()
        {
            Dictionary<string, long[]> result = new Dictionary<string, long[]>();
            foreach (string line in File.ReadAllLines("/proc/stat"))
            {
                string[] parts = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts[0].StartsWith("cpu") && parts[0].Length > 3)
                {
                    long total = 0;
                    for (int i = 1; i < parts.Length && i <= 8; i++)
                    {
                        total += long.Parse(parts[i]);
                    }
                    long idle = long.Parse(parts[4]) + long.Parse(parts[5]);
                    result[parts[0]] = new[] { total - idle, total };
                }
            }
            return result;
        }
    }

    public class ManagementObject
    {
        private readonly Dictionary<string, object> _properties = new Dictionary<string, object>();

        internal Dictionary<string, object> Properties
        {
            get { return _properties; }
        }

        public object this[string propertyName]
        {
            get { return _properties[propertyName]; }
        }
    }
}
