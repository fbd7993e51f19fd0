/*
 * Checks Wmi's memory and CPU figures against /proc/meminfo, QueryPerfCounter's timing, and
 * ConsoleCloseButtonRemover, which is observed through its own calls into libwin32.so.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using GalroTec.Misc;
using Xunit;

namespace GalroTec.Tests
{
    public class HostStandInTests
    {
        [Fact]
        public void WmiReadsMachineLoad()
        {
            Wmi wmi = new Wmi();
            string memTotal = File.ReadAllLines("/proc/meminfo").First(line => line.StartsWith("MemTotal:"));
            // Total RAM must equal the MemTotal figure exactly, with no change of unit.
            Assert.Equal(double.Parse(memTotal.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)[1]), wmi.GetTotalPhysicalRam());
            // Free RAM must lie strictly between zero and the total, while usage and CPU load are
            // fractions from 0 to 1, not percentages.
            Assert.InRange(wmi.GetTotalFreeRam(), 1, wmi.GetTotalPhysicalRam() - 1);
            Assert.InRange(wmi.GetPhysicalRamUsage(), 0, 1);
            Assert.InRange(wmi.GetCpuUsage(), 0, 1);
            wmi.Test();
        }

        [Fact]
        public void QueryPerfCounterMeasuresNanoseconds()
        {
            QueryPerfCounter counter = new QueryPerfCounter();
            counter.Start();
            Thread.Sleep(20);
            counter.Stop();
            double once = counter.Duration(1);
            Assert.True(once >= 20e6, once.ToString());
            // Duration(n) is expected to divide the time by n: 20 ms, taken as at least 20e6 ns,
            // gives about 5e6 for 4, compared to 3 decimal places.
            Assert.Equal(once / 4, counter.Duration(4), 3);
        }

        // The same functions as ConsoleCloseButtonRemover imports, straight from the stand-in.
        [DllImport("libwin32.so")]
        private static extern int DeleteMenu(IntPtr hMenu, int nPosition, int wFlags);
        [DllImport("libwin32.so")]
        private static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);
        [DllImport("libwin32.so")]
        private static extern IntPtr GetConsoleWindow();
        private const int SC_CLOSE = 0xF060;

        [Fact]
        public void ConsoleCloseButtonRemoverTakesCloseOutOfTheMenu()
        {
            ConsoleCloseButtonRemover.Apply();
            IntPtr menu = GetSystemMenu(GetConsoleWindow(), false);
            // After Apply the close item is already gone, so a second delete returns 0;
            // GetSystemMenu with true restores the menu, and then the delete succeeds.
            Assert.Equal(0, DeleteMenu(menu, SC_CLOSE, 0));
            GetSystemMenu(GetConsoleWindow(), true);
            Assert.NotEqual(0, DeleteMenu(menu, SC_CLOSE, 0));
        }
    }
}
