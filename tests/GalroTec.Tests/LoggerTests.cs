/*
 * Checks that Logger__ buffers lines per file name under LogDir until Save, writes only forced
 * lines while disabled, and appends at once with SaveLine. Logger__ is static, so Dispose clears
 * its buffer and re-enables it to keep one test's state out of the next.
 */
using System;
using System.IO;
using Xunit;

namespace GalroTec.Tests
{
    public class LoggerTests : IDisposable
    {
        private readonly DirectoryInfo _dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()));

        public void Dispose()
        {
            Logger__.Clear();
            Logger__.Enabled = true;
            _dir.Delete(true);
        }

        [Fact]
        public void WriteLineThenSaveWritesTheLogFile()
        {
            Logger__.LogDir = _dir;
            Logger__.WriteLine("write.log", "one");
            Logger__.WriteLine("write.log", "two");
            string path = Path.Combine(_dir.FullName, "write.log");
            Assert.False(File.Exists(path));
            Logger__.Save();
            // A second Save must not write the lines again, so Save is expected to empty its
            // buffer.
            Logger__.Save();
            Assert.Equal(new[] { "one", "two" }, File.ReadAllLines(path));
        }

        [Fact]
        public void DisabledLogWritesOnlyForcedLines()
        {
            Logger__.LogDir = _dir;
            Logger__.Enabled = false;
            Logger__.WriteLine("forced.log", "dropped");
            Logger__.ForceWriteLine("forced.log", "kept");
            Logger__.Save();
            Assert.Equal(new[] { "kept" }, File.ReadAllLines(Path.Combine(_dir.FullName, "forced.log")));
        }

        [Fact]
        public void SaveLineAppendsAtOnce()
        {
            string path = Path.Combine(_dir.FullName, "line.log");
            Logger__.SaveLine(path, "first");
            Logger__.SaveLine(path, "second");
            Assert.Equal(new[] { "first", "second" }, File.ReadAllLines(path));
        }
    }
}
