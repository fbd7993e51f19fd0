using System.Diagnostics;

namespace GalroTec.Misc
{
    /// <summary>
    /// Starts external processes, without a window unless asked for one
    /// </summary>
    public class HiddenProcess
    {
        /// <summary>
        /// One lock is shared by all three start methods, so only one process is set up and started
        /// at a time. A waiting call holds the lock until the child exits or the timeout ends.
        /// </summary>
        private static object _syncObj = new object();

        /// <summary>
        /// Start a process without a window and wait for it to exit
        /// </summary>
        /// <param name="workingDir">working directory</param>
        /// <param name="executableName">executable to start</param>
        /// <param name="arguments">command line arguments</param>
        /// <param name="timeoutMilisecond">max time to wait</param>
        public static void StartAndWaitForExit(string workingDir, string executableName, string arguments, int timeoutMilisecond)
        {
            lock (_syncObj)
            {
                Process process = new Process();
                process.StartInfo.FileName = executableName;
                process.StartInfo.Arguments = arguments;
                process.StartInfo.CreateNoWindow = true;
                // CreateNoWindow only takes effect when UseShellExecute is false. The file is then
                // started directly, not opened through the shell.
                process.StartInfo.UseShellExecute = false;
                process.StartInfo.WorkingDirectory = workingDir;
                process.Start();
                // Returns once the timeout passes even if the process is still running. The
                // process is not stopped.
                process.WaitForExit(timeoutMilisecond);
                // Dispose releases this object's handle. The started process keeps running.
                process.Dispose();
            }
        }

        /// <summary>
        /// Start a process without a window and wait until it exits
        /// </summary>
        public static void StartAndWaitForExit(string workingDir, string executableName, string arguments)
        {
            // int.MaxValue milliseconds is about 24.8 days, used as a practically unbounded wait.
            StartAndWaitForExit(workingDir, executableName, arguments, int.MaxValue);
        }

        /// <summary>
        /// Start a process without a window
        /// </summary>
        public static void Start(string workingDir, string executableName, string arguments)
        {
            lock (_syncObj)
            {
                Process process = new Process();
                process.StartInfo.FileName = executableName;
                process.StartInfo.Arguments = arguments;
                process.StartInfo.CreateNoWindow = true;
                process.StartInfo.UseShellExecute = false;
                process.StartInfo.WorkingDirectory = workingDir;
                process.Start();
                process.Dispose();
            }
        }

        /// <summary>
        /// Start a process with its window
        /// </summary>
        public static void StartWithWindow(string workingDir, string executableName, string arguments)
        {
            lock (_syncObj)
            {
                Process process = new Process();
                process.StartInfo.FileName = executableName;
                process.StartInfo.Arguments = arguments;
                process.StartInfo.WorkingDirectory = workingDir;
                // CreateNoWindow is left at its default here, so the program can show its window.
                process.Start();
                process.Dispose();
            }
        }
    }
}
