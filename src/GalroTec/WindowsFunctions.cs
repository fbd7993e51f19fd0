using System.Management;
using System.Security.Principal;
using System.Windows.Forms;
using System.Diagnostics;
using System.Security.Cryptography;

using Microsoft.VisualBasic;

namespace GalroTec
{
    /// <summary>
    /// Some user defined functions, for Windows only!!!
    /// </summary>
    public class WindowsFunctions
    {
        /// <summary>
        /// force to close the window
        /// </summary>
        /// <param name="windowName">windows process name</param>
        public static void CloseWindow(string windowName)
        {
            // Takes the process name without ".exe". CloseMainWindow only asks each main window to
            // close. Processes with no main window are unaffected, and none is killed.
            Process[] pArr = Process.GetProcessesByName(windowName);
            foreach (Process p in pArr)
                p.CloseMainWindow();
        }
    }
}
