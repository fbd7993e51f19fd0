/*
 * Builds a throwaway zone database holding only Berlin and Tokyo, points TZDIR at it, runs the
 * calculator's three table writers in a fresh temp folder, and checks the text files they leave
 * behind. The constructor does all of the setup, and Dispose undoes it in reverse. It puts back
 * the old current folder, drops TZDIR and clears cached zone data, so later code loads the system
 * zones again.
 */
using System;
using System.IO;
using System.Linq;
using GalroTec.Misc;
using Xunit;

// Several tests change the process's current folder and environment, so none run side by side.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GalroTec.Tests
{
    public class UtcCalculatorTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each fact gets its own uniquely named temp
        /// folder.
        /// </summary>
        private readonly string _dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
        private readonly string _oldCurrentDir = Environment.CurrentDirectory;

        public UtcCalculatorTests()
        {
            // Two zones instead of every zone keeps each method to seconds.
            string zoneDir = Path.Combine(_dir, "zoneinfo");
            foreach (string zone in new[] { "Europe/Berlin", "Asia/Tokyo" })
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(zoneDir, zone)));
                // Copies from the host's system zone database, so this needs a Unix machine with
                // /usr/share/zoneinfo, and File.Copy throws if a zone file is missing.
                File.Copy(Path.Combine("/usr/share/zoneinfo", zone), Path.Combine(zoneDir, zone));
            }
            // Lists exactly these two zones, one per line, as a tab-separated country code,
            // coordinates and zone id.
            File.WriteAllText(Path.Combine(zoneDir, "zone.tab"), "DE\t+5230+01322\tEurope/Berlin\nJP\t+353916+1394441\tAsia/Tokyo\n");
            Environment.SetEnvironmentVariable("TZDIR", zoneDir);
            // Drops zones already loaded, so the new TZDIR is read on the next lookup.
            TimeZoneInfo.ClearCachedData();
            // The output paths are relative, so every file lands inside the temp folder.
            Environment.CurrentDirectory = _dir;
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = _oldCurrentDir;
            Environment.SetEnvironmentVariable("TZDIR", null);
            TimeZoneInfo.ClearCachedData();
            Directory.Delete(_dir, true);
        }

        [Fact]
        public void WritesTheTimeZoneTables()
        {
            // Output goes into these two relative folders, which are created before the writers
            // run.
            Directory.CreateDirectory("LocalToUTC");
            Directory.CreateDirectory("UTCToLocal");
            UtcCalculator calculator = new UtcCalculator();
            calculator.TestLocalToUtcCalculatorWorldClock();
            calculator.TestUtcToLocalCalculatorWorldClock();
            calculator.TestUtcToLocalCalculatorWorldClock2();

            string[] berlin = File.ReadAllLines(Path.Combine("LocalToUTC", "(UTC+01 00) Berlin.txt"));
            Assert.Equal(306816, berlin.Length);
            // Berlin in July is on summer time, UTC+2 with a 60-minute shift, while in January it
            // is UTC+1 with none.
            Assert.Contains("L:2020-07-01 12:00:00,U:2020-07-01 10:00:00,DLS:60", berlin);
            Assert.Contains("L:2020-01-01 12:00:00,U:2020-01-01 11:00:00,DLS:0", berlin);
            // 02:00 on 2020-03-29 falls in Berlin's spring-forward gap, and this only checks that
            // the table has a line for it, not what it maps to.
            Assert.Contains(berlin, line => line.StartsWith("L:2020-03-29 02:00:00,"));
            string[] tokyo = File.ReadAllLines(Path.Combine("UTCToLocal", "(UTC+09 00) Tokyo.txt"));
            Assert.Contains("U:2020-07-01 12:00:00,L:2020-07-01 21:00:00,DLS:0", tokyo);
            // Tokyo has no daylight saving, so every line must end in DLS:0.
            Assert.DoesNotContain(tokyo, line => !line.EndsWith(",DLS:0"));
            Assert.Contains("U:2020-07-01 12:00:00,L:2020-07-01 14:00:00,DLS:60",
                File.ReadLines(Path.Combine("UTCToLocal", "(UTC+01 00) Berlin.txt")));
            // The second pipe-separated field keeps the colon of the display name, which the file
            // names above show as a space.
            Assert.Equal(new[] { "(UTC+01:00) Berlin", "(UTC+09:00) Tokyo" },
                File.ReadAllLines("TimeZoneInfomationList.txt").Select(line => line.Split('|')[1]).OrderBy(name => name));
        }
    }
}
