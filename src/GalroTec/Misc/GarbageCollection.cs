using System;
using System.Runtime.InteropServices;
using System.Diagnostics;

namespace GalroTec.Misc
{
    public class GarbageCollection
    {
        /// <summary>
        /// Set the process working as small as possible
        /// </summary>
        /// <param name="process">Processes's handle</param>
        /// <param name="minSize">Min work set size</param>
        /// <param name="maxSize">Max work set size</param>
        /// <returns></returns>
        [DllImport("kernel32.dll")]
        private static extern int SetProcessWorkingSetSize(IntPtr process,
                        IntPtr minSize, IntPtr maxSize);

        /// <summary>
        /// Finalizers are waited for after the collection, so their memory is freed before the
        /// working set is trimmed.
        /// </summary>
        public static void CollectAndWaitForPendingFinalizers(bool setProcessWorkingSetSize)
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();

            if (Environment.OSVersion.Platform == PlatformID.Win32NT && setProcessWorkingSetSize)
            {
                // You must use Win2K or later to use the SetProcessWorkingSetSize
                // function.
                SetProcessWorkingSetSize(Process.GetCurrentProcess().Handle, (IntPtr)(-1), (IntPtr)(-1));
            }
        }
    }
}
