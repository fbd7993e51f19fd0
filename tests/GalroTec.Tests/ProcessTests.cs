/*
 * Runs GalroTec's process helpers against real Linux programs in a temp folder of each test's own,
 * which Dispose removes. Script writes an executable shell script there, Run starts a program and
 * waits for it to end, and WaitFor polls a condition every 50 ms for at most about 5 s, so checks
 * on processes that were started without waiting don't race them.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using GalroTec.Misc;
using Xunit;

namespace GalroTec.Tests
{
    public class ProcessTests : IDisposable
    {
        private readonly string _dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        private string Script(string name, string body)
        {
            string path = Path.Combine(_dir, name);
            File.WriteAllText(path, "#!/bin/sh\n" + body + "\n");
            Run("chmod", "+x " + path);
            return path;
        }

        private static void Run(string fileName, string arguments)
        {
            Process.Start(fileName, arguments).WaitForExit();
        }

        private static bool WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 100 && !condition(); i++)
            {
                Thread.Sleep(50);
            }
            return condition();
        }

        [Fact]
        public void CloseWindowEndsOnlyProcessesOfThatName()
        {
            // A random name no other process has, so CloseWindow can be shown to end only the copy
            // of sleep under that name while the plain sleep keeps running.
            string name = "gt" + Guid.NewGuid().ToString("N").Substring(0, 10);
            File.Copy("/bin/sleep", Path.Combine(_dir, name));
            Run("chmod", "+x " + Path.Combine(_dir, name));
            // Both sleep for 30 s, far past the 5 s wait below, so an exit in time can only come
            // from CloseWindow.
            Process mine = Process.Start(Path.Combine(_dir, name), "30");
            Process other = Process.Start("sleep", "30");
            WindowsFunctions.CloseWindow(name);
            Assert.True(mine.WaitForExit(5000));
            Assert.False(other.HasExited);
            other.Kill();
        }

        [Fact]
        public void AppDomainHelperStartsTheProgram()
        {
            // A new domain takes the default domain's folder, which under the test host lacks
            // GalroTec.dll, so a program of the test's own, beside a copy of it, makes the call.
            File.Copy(typeof(GoodValue).Assembly.Location, Path.Combine(_dir, "GalroTec.dll"));
            File.WriteAllText(Path.Combine(_dir, "Host.cs"),
                "class Host { static void Main(string[] a) { new GalroTec.Misc.AppDomainHelper(\"named\").StartProcess(a[0]); } }");
            // Compiles the host with mcs against the copied GalroTec.dll, so Host.exe finds that
            // assembly in its own folder when mono runs it.
            Run("mcs", string.Format("-r:{0}/GalroTec.dll -out:{0}/Host.exe {0}/Host.cs", _dir));
            string marker = Path.Combine(_dir, "started");
            // The script's path is the host's first argument, and the marker file appearing shows
            // that StartProcess ran it.
            Run("mono", Path.Combine(_dir, "Host.exe") + " " + Script("app.sh", "touch " + marker));
            Assert.True(WaitFor(() => File.Exists(marker)));
        }

        [Fact]
        public void HiddenProcessRunsCommandsInTheWorkingFolder()
        {
            // The first call passes a 5000 ms wait and the second omits it; each must be finished
            // writing before returning, since the file is read at once.
            HiddenProcess.StartAndWaitForExit(_dir, "sh", "-c \"echo one > waited\"", 5000);
            Assert.Equal("one", File.ReadAllText(Path.Combine(_dir, "waited")).Trim());
            HiddenProcess.StartAndWaitForExit(_dir, "sh", "-c \"echo two > waited\"");
            Assert.Equal("two", File.ReadAllText(Path.Combine(_dir, "waited")).Trim());
            // Start and StartWithWindow are not waited on, so their files are polled with WaitFor.
            HiddenProcess.Start(_dir, "sh", "-c \"touch hidden\"");
            HiddenProcess.StartWithWindow(_dir, "sh", "-c \"touch windowed\"");
            Assert.True(WaitFor(() => File.Exists(Path.Combine(_dir, "hidden")) && File.Exists(Path.Combine(_dir, "windowed"))));
        }

        [Fact]
        public void CpuUsageIsAFraction()
        {
            CpuUsage cpuUsage = new CpuUsage();
            Thread.Sleep(200);
            double usage = cpuUsage.GetCpuUsagePercentage();
            // The reading must be a fraction from 0 to 1, not a percentage.
            Assert.InRange(usage, 0, 1);
        }

        [Fact]
        public void LoadObjectCreatesTypesByNameInAnyCasing()
        {
            string assemblyFile = typeof(GoodValue).Assembly.Location;
            // Type names must match in any casing; an unknown type gives null, but a missing
            // assembly file is an ArgumentException.
            Assert.IsType<Dir>(LoadObject.CreateObject(assemblyFile, "GALROTEC.misc.DIR"));
            Assert.Null(LoadObject.CreateObject(assemblyFile, "GalroTec.NoSuchType"));
            Assert.Throws<ArgumentException>(() => LoadObject.CreateObject(Path.Combine(_dir, "missing.dll"), "GalroTec.Misc.Dir"));
        }
    }
}
