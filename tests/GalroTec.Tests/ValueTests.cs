/*
 * Exercises the small helper types, one fact each, by feeding known inputs and checking exact
 * outputs, including the empty, malformed and failing cases. The facts share no state except the
 * thread culture, which one fact changes and restores in a finally block, and the static flag of
 * the nested finalizable class. The garbage-collection fact depends on a helper method creating
 * its object, so that no local in the test keeps it alive.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Threading;
using GalroTec.Comparers;
using GalroTec.Misc;
using GalroTec.Ranking;
using Xunit;

namespace GalroTec.Tests
{
    public class ValueTests
    {
        [Fact]
        public void CollectionsToText()
        {
            Dictionary<int, string> dictionary = new Dictionary<int, string> { { 1, "a" }, { 2, "b" } };
            Assert.Equal("1,2,3", CollectionToString.ArrayToString(new[] { 1, 2, 3 }, ","));
            Assert.Equal("a-b", CollectionToString.ListToString(new List<string> { "a", "b" }, "-"));
            // Dictionary entries are joined with a fixed "\r\n", whatever the platform.
            Assert.Equal("1=a\r\n2=b", CollectionToString.DictionaryToString(dictionary, "="));
            Assert.Equal("1,2", CollectionToString.DictionaryKeysToString<int, string>(dictionary.Keys, ","));
            Assert.Equal("a,b", CollectionToString.DictionaryValuesToString<int, string>(dictionary.Values, ","));
            SortedList<int, string> sorted = new SortedList<int, string> { { 2, "b" }, { 1, "a" } };
            // The sorted list is joined with Environment.NewLine and also ends with one, so here
            // the separator is a terminator.
            Assert.Equal("1|a" + Environment.NewLine + "2|b" + Environment.NewLine, CollectionToString.SortedListToString(sorted, "|"));

            Dictionary<int, string> empty = new Dictionary<int, string>();
            // Every joiner returns an empty string for an empty collection instead of throwing.
            Assert.Equal("", CollectionToString.ArrayToString(new int[0], ","));
            Assert.Equal("", CollectionToString.ListToString(new List<int>(), ","));
            Assert.Equal("", CollectionToString.DictionaryToString(empty, ","));
            Assert.Equal("", CollectionToString.DictionaryKeysToString<int, string>(empty.Keys, ","));
            Assert.Equal("", CollectionToString.DictionaryValuesToString<int, string>(empty.Values, ","));
            Assert.Equal("", CollectionToString.SortedListToString(new SortedList<int, int>(), ","));
            // A null list is reported as an ArgumentException.
            Assert.Throws<ArgumentException>(() => CollectionToString.ListToString<int>(null, ","));
        }

        [Fact]
        public void ComparersSortInTheirDirection()
        {
            // The duplicate 2.5 checks that ties keep a stable place in both directions.
            List<double> values = new List<double> { 2.5, -1, 7, 2.5 };
            values.Sort(new DoubleComparer(ComparerType.Asc));
            Assert.Equal(new[] { -1, 2.5, 2.5, 7 }, values);
            values.Sort(new DoubleComparer(ComparerType.Dsc));
            Assert.Equal(new[] { 7, 2.5, 2.5, -1 }, values);
            Assert.Equal(0, new DoubleComparer(ComparerType.Asc).Compare(1, 1));
            // For the equal pair 1 and 1, the E variants return nonzero where Asc returns 0.
            Assert.NotEqual(0, new DoubleComparer(ComparerType.AscE).Compare(1, 1));
            Assert.NotEqual(0, new DoubleComparer(ComparerType.DscE).Compare(1, 1));
            // DscE ranks 2 ahead of 1, so comparing 1 with 2 gives 1.
            Assert.Equal(1, new DoubleComparer(ComparerType.DscE).Compare(1, 2));
        }

        [Fact]
        public void DatesAndTimesParse()
        {
            // The integer is read as yyyyMMdd.
            Assert.Equal(new DateTime(2024, 1, 31), DateTimeConverter.ToDate(20240131));
            Assert.Equal(new DateTime(2024, 1, 31), DateTimeConverter.ToDate("2024-01-31"));
            // Slashes with single-digit month and day are accepted.
            Assert.Equal(new DateTime(2024, 1, 5), DateTimeConverter.ToDate("2024/1/5"));
            Assert.Equal(new TimeSpan(9, 30, 5), DateTimeConverter.ToTime("093005"));
            // Digits after the point are a fraction of a second, so ".5" is 500 ms and ".25" is
            // 250 ms.
            Assert.Equal(new TimeSpan(0, 9, 30, 5, 500), DateTimeConverter.ToTime("093005.5"));
            Assert.Equal(new TimeSpan(9, 30, 5), DateTimeConverter.ToTime("9:30:5"));
            Assert.Equal(new TimeSpan(0, 9, 30, 5, 250), DateTimeConverter.ToTime("9:30:5.25"));
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // de-DE writes decimals with a comma, so this checks that the dot is still read as the
            // fraction mark.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Assert.Equal(new TimeSpan(0, 9, 30, 5, 500), DateTimeConverter.ToTime("093005.5"));
            }
            finally
            {
                // Restored so later tests on this thread see their usual culture.
                Thread.CurrentThread.CurrentCulture = culture;
            }

            DateTime moment = new DateTime(2024, 1, 31, 9, 30, 5, 250);
            Assert.Equal(moment, DateTimeConverter.ToDateTime("2024-01-31", "9:30:5.25"));
            foreach (string format in new[] { DateTimeFormatType.Complete, DateTimeFormatType.Simple })
            {
                // Equality to the tick requires both formats to keep the 250 ms, or the parsed
                // value would differ.
                Assert.Equal(moment, DateTimeConverter.ToDateTime(moment.ToString(format, CultureInfo.InvariantCulture)));
            }
            // Rejected inputs: a missing day, seven digits, a time without seconds and a doubled
            // space, all as ArgumentException.
            Assert.Throws<ArgumentException>(() => DateTimeConverter.ToDate("2024-01"));
            Assert.Throws<ArgumentException>(() => DateTimeConverter.ToDate("2024131"));
            Assert.Throws<ArgumentException>(() => DateTimeConverter.ToTime("09:30"));
            Assert.Throws<ArgumentException>(() => DateTimeConverter.ToDateTime("2024-01-31  09:30:05"));
        }

        [Fact]
        public void FixedQueueKeepsTheLatest()
        {
            FixedQueue<int> queue = new FixedQueue<int>(3);
            // Reading FirstValue from an empty queue throws instead of returning a default.
            Assert.Throws<ArgumentException>(() => queue.FirstValue);
            queue.Add(1);
            queue.Add(2);
            Assert.False(queue.IsFull);
            queue.Add(3);
            // The fourth add pushes out the oldest value, 1, leaving 2, 3, 4 in insertion order.
            queue.Add(4);
            Assert.True(queue.IsFull);
            Assert.Equal(new[] { 2, 3, 4 }, queue.SampleSet);
            Assert.Equal(2, queue.FirstValue);
            Assert.Equal(4, queue.LastValue);
            // A capacity of zero is rejected.
            Assert.Throws<ArgumentException>(() => new FixedQueue<int>(0));
        }

        [Fact]
        public void RankingSortsByKey()
        {
            List<RankingObject<string>> list = new List<RankingObject<string>>
            {
                new RankingObject<string>(2, "b"), new RankingObject<string>(3, "c"), new RankingObject<string>(1, "a"),
            };
            // Sorting goes by the numeric key, so values b, c, a become a, b, c.
            list.Sort(new RankingObjectComparerAsc<string>());
            Assert.Equal("abc", string.Concat(list.Select(r => r.Value)));
            list.Sort(new RankingObjectComparerDsc<string>());
            Assert.Equal("cba", string.Concat(list.Select(r => r.Value)));
        }

        [Fact]
        public void VectorListKeepsVectors()
        {
            // Every vector in this list must have exactly two elements.
            VectorList<int> vectors = new VectorList<int>(2);
            vectors.Add(new[] { 1, 2 });
            vectors.AddRange(new[] { new[] { 3, 4 }, new[] { 5, 6 } });
            Assert.Equal(3, vectors.Count);
            Assert.Equal(new[] { 3, 4 }, vectors[1]);
            // A new array with equal contents is found at 2, so lookup compares elements, not
            // array instances.
            Assert.Equal(2, vectors.IndexOf(new[] { 5, 6 }));
            Assert.False(vectors.Contains(new[] { 1, 4 }));
            // Removes the vector at index 0, which is [1,2], and Reverse then leaves [5,6], [3,4].
            vectors.Remove(0);
            vectors.Reverse();
            Assert.Equal(new[] { 5, 6 }, vectors[0]);
            Assert.Equal(1, vectors.IndexOf(new[] { 3, 4 }));
            // A vector of the wrong width throws on both add and lookup.
            Assert.Throws<ArgumentException>(() => vectors.Add(new[] { 1, 2, 3 }));
            Assert.Throws<ArgumentException>(() => vectors.IndexOf(new[] { 1 }));

            object item = new object();
            VectorList<object> objects = new VectorList<object>(1);
            objects.Add(new[] { item });
            // Object elements are compared with their default Equals, so a fresh object misses
            // while the stored instance is found.
            Assert.Equal(-1, objects.IndexOf(new[] { new object() }));
            Assert.True(objects.Contains(new[] { item }));
        }

        [Fact]
        public void RegexPatternsMatchNamesAndPaths()
        {
            // Spaces, hyphens and dots are allowed in a name, but a slash is not.
            Assert.Matches(RegexPattern.BasicName, "my file-1.txt");
            Assert.DoesNotMatch(RegexPattern.BasicName, "a/b");
            Assert.Matches(RegexPattern.DriveName, "C:");
            Assert.DoesNotMatch(RegexPattern.DriveName, "CD:");
            // Backslash-separated names may contain spaces, while an empty segment from a doubled
            // backslash fails.
            Assert.Matches(RegexPattern.RalativeDir, @"dir\sub dir");
            Assert.DoesNotMatch(RegexPattern.RalativeDir, @"dir\\sub");
            Assert.Matches(RegexPattern.AbsoluteDir, @"D:\dir\sub");
            Assert.DoesNotMatch(RegexPattern.AbsoluteDir, @"dir\sub");
            // A long run of letters ending in a forward slash must be rejected within five
            // seconds, or RegexMatchTimeoutException fails the test.
            Assert.DoesNotMatch(new Regex(RegexPattern.AbsoluteDir, RegexOptions.None, TimeSpan.FromSeconds(5)), @"D:\dir\" + new string('a', 40) + "/");
            // Runs the class's own self-check, which passes as long as it doesn't throw.
            new RegexPattern().TestRegex();
        }

        [Fact]
        public void EncryptionRoundTrips()
        {
            string encrypted = SymmitricEncryption.EncryptString("Hello, world.", "pws");
            Assert.NotEqual("Hello, world.", encrypted);
            Assert.Equal("Hello, world.", SymmitricEncryption.DecryptString(encrypted, "pws"));
            // A wrong password and input that is not base64 both come out as
            // CryptographicException.
            Assert.Throws<CryptographicException>(() => SymmitricEncryption.DecryptString(encrypted, "wrong"));
            Assert.Throws<CryptographicException>(() => SymmitricEncryption.DecryptString("not base64!", "pws"));
            // Accented characters survive the round trip.
            Assert.Equal("Café ü", SymmitricEncryption.DecryptString(SymmitricEncryption.EncryptString("Café ü", "pws"), "pws"));
            byte[] data = { 0, 1, 2, 255, 128 };
            // The byte values 0, 128 and 255 survive the round trip unchanged.
            Assert.Equal(data, SymmitricEncryption.DecryptByteArray(SymmitricEncryption.EncryptByteArray(data, "pws"), "pws"));
            new SymmitricEncryption().TestSymmitricEncryption();
        }

        [Fact]
        public void TimeCounterGrows()
        {
            TimeCounter counter = new TimeCounter();
            Thread.Sleep(50);
            // The elapsed time is read from the DateTime's TimeOfDay, and the 40 ms bound allows
            // for coarse timers under the 50 ms sleep.
            DateTime first = counter.TimeElasped;
            Assert.True(first.TimeOfDay >= TimeSpan.FromMilliseconds(40));
            Thread.Sleep(20);
            Assert.True(counter.TimeElasped > first);
        }

        private class Finalized
        {
            /// <summary>
            /// Static, so the flag outlives the object that sets it.
            /// </summary>
            public static bool Done;
            ~Finalized() { Done = true; }
        }

        [Fact]
        public void GarbageCollectionRunsPendingFinalizers()
        {
            // The object is created in a separate method, so no local here keeps it reachable
            // during the collection.
            WeakReference reference = MakeGarbage();
            GarbageCollection.CollectAndWaitForPendingFinalizers(true);
            Assert.False(reference.IsAlive);
            // A dead reference plus a set flag shows that both the collection and the finalizer
            // ran before the call returned.
            Assert.True(Finalized.Done);
        }

        private static WeakReference MakeGarbage()
        {
            return new WeakReference(new Finalized());
        }
    }
}
