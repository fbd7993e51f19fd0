/*
 * Starts the given path with Process.Start; it is serializable so AppDomainHelper can create it
 * through another application domain.
 */
using System;
using System.Diagnostics;

namespace GalroTec.Misc
{
    [Serializable]
    public class ProcessStarter
    {
        public void Start(string appPath)
        {
            Process.Start(appPath);
        }
    }
}
