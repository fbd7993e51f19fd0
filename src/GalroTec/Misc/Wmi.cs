using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;

namespace GalroTec.Misc
{
    /// <summary>
    /// For reading current's windows machine
    /// </summary>
    public class Wmi
    {
        /// <summary>
        /// Get windows machine' CPU's usage
        /// </summary>
        /// <returns>CPU's usage</returns>
        public double GetCpuUsage()
        {
            // Holds one entry per processor returned by Win32_Processor.
            List<double> percentProcessingTimes = new List<double>();
            ManagementObjectSearcher win32_Proc = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_Processor");
            foreach (ManagementObject managementObject in win32_Proc.Get())
                percentProcessingTimes.Add(Double.Parse(managementObject["LoadPercentage"].ToString()));

            double sum = 100 * percentProcessingTimes.Count, cpuUsage = 0;
            for (int i = 0; i < percentProcessingTimes.Count; i++)
                cpuUsage += percentProcessingTimes[i];
            // Result is a fraction from 0 to 1, the mean LoadPercentage across processors. Two
            // CPUs at 30 and 50 give 80 / 200 = 0.4. With no processors returned, the result is 0
            // / 0, which is NaN.
            double ret = cpuUsage / sum;

            return ret;
        }

        /// <summary>
        /// Get total physical ram.
        /// </summary>
        /// <returns>total ram in KB.</returns>
        public double GetTotalPhysicalRam()
        {
            ManagementObjectSearcher win32_OperatingSystem = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_OperatingSystem");
            double total = 0;
            foreach (ManagementObject managementObject in win32_OperatingSystem.Get())
                // note: physically unit is KB, don't use byte unit
                total += Double.Parse(managementObject["TotalVisibleMemorySize"].ToString());
            return total; // KB
        }

        /// <summary>
        /// Get amonut of total free ram.
        /// </summary>
        /// <returns>total free ram</returns>
        public double GetTotalFreeRam()
        {
            ManagementObjectSearcher win32_OperatingSystem = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_OperatingSystem");
            double freeRam = 0;
            foreach (ManagementObject managementObject in win32_OperatingSystem.Get())
                // note: physically unit is KB, don't use byte unit
                freeRam += Double.Parse(managementObject["FreePhysicalMemory"].ToString());
            return freeRam; //KB
        }

        /// <summary>
        /// Get ram usage.
        /// </summary>
        /// <returns>ranm usage</returns>
        public double GetPhysicalRamUsage()
        {
            double total = GetTotalPhysicalRam();
            double freeRam = GetTotalFreeRam();
            // Both values are in KB, so the units cancel. For example, 8,000,000 total and
            // 2,000,000 free give 0.75.
            double ramUsage = (total - freeRam) / total; //  therefore ram usage is (total - freeRam) / total;

            return ramUsage;
        }

        /// <summary>
        /// For WMI testing
        /// </summary>
        public void Test()
        {
            double cpuUsage = GetCpuUsage();
            double ramUsage = GetPhysicalRamUsage();
        }
    }
}
