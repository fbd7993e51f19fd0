/*
 * Samples total processor time across all CPUs through the Windows "Processor" performance
 * counter.
 */
using System.Diagnostics;

namespace GalroTec.Misc
{ 
    public class CpuUsage
    {
        private readonly PerformanceCounter _cpuCounter;

        public CpuUsage()
        {
            _cpuCounter = new PerformanceCounter("Processor",
                               "% Processor Time",
                               "_Total");
            // The first NextValue of this rate counter returns 0, so it is read once here so that
            // the next call reports usage since construction.
            _cpuCounter.NextValue();
        }

        /// <summary>
        /// 获得CPU使用率
        /// </summary>
        public double GetCpuUsagePercentage()
        {
            // Divides the percentage by 100, so 25 percent is returned as 0.25.
            double result = _cpuCounter.NextValue() / 100.0f;
            return result;
        }
    }
}
