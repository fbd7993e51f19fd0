/*
 * Writes diagnostic dumps of time zone conversions. For every enumerated zone, two methods step
 * hourly across a fixed multi-decade range, converting local to UTC or UTC to local, and write one
 * text file per zone. The third method lists each zone's index and display name in a single file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace GalroTec.Misc
{
    public class UtcCalculator
    {
        public void TestLocalToUtcCalculatorWorldClock()
        {
            WorldClock.TimeZoneInformation[] zoneArray = WorldClock.TimeZoneInformation.EnumZones();
            List<string> outputList = new List<string>();

            for (int i = 0; i < zoneArray.Length; i++)
            {
                WorldClock.TimeZoneInformation item = zoneArray[i];
                // Colons are swapped for spaces because the display name becomes a file name.
                string name = item.DisplayName.Replace(':', ' ');

                DateTime begin = new DateTime(1986, 1, 1), end = new DateTime(2021, 1, 1);
                // The hourly loop spans 12,784 days, so each zone file gets 306,816 lines.
                for(DateTime localTime = begin; localTime < end; localTime = localTime.AddHours(1))
                {
                    DateTime utcTimeFromBpcl = item.ToUniversalTime(localTime);
                    // Offset in minutes minus StandardBias: a 120-minute gap with a StandardBias
                    // of 60 records 60.
                    int dlsActiveInMinutes = (int)((localTime - utcTimeFromBpcl).TotalMinutes - item.StandardBias);
                    string resultString = string.Format("L:{0},U:{1},DLS:{2}", localTime.ToString(DateTimeFormatType.Complete),
                                     utcTimeFromBpcl.ToString(DateTimeFormatType.Complete), dlsActiveInMinutes);
                    outputList.Add(resultString);
                }
                // The path is relative to the working directory, and StreamWriter throws if the
                // LocalToUTC folder is missing.
                using (StreamWriter writer = new StreamWriter(string.Format("LocalToUTC\\{0}.txt", name)))
                {
                    foreach (string x in outputList)
                        writer.WriteLine(x);
                }

                // Clearing the list keeps each file limited to its own zone's lines.
                outputList.Clear();
            }
        }

        public void TestUtcToLocalCalculatorWorldClock()
        {
            WorldClock.TimeZoneInformation[] zoneArray = WorldClock.TimeZoneInformation.EnumZones();
            List<string> outputList = new List<string>();

            for (int i = 0; i < zoneArray.Length; i++)
            {
                WorldClock.TimeZoneInformation item = zoneArray[i];
                string name = item.DisplayName.Replace(':', ' ');
                DateTime begin = new DateTime(1986, 1, 1), end = new DateTime(2021, 1, 1);
                for (DateTime utcTime = begin; utcTime < end; utcTime = utcTime.AddHours(1))
                {
                    DateTime localTime = item.ToLocalTime(utcTime);
                    // Same derivation as in the local-to-UTC test, with the difference taken from
                    // the converted local time.
                    int dlsActiveInMinutes = (int)((localTime - utcTime).TotalMinutes - item.StandardBias);
                    string resultString = string.Format("U:{0},L:{1},DLS:{2}", utcTime.ToString(DateTimeFormatType.Complete),
                                     localTime.ToString(DateTimeFormatType.Complete), dlsActiveInMinutes);
                    outputList.Add(resultString);
                }
                using (StreamWriter writer = new StreamWriter(string.Format("UTCToLocal\\{0}.txt", name)))
                {
                    foreach (string x in outputList)
                        writer.WriteLine(x);
                }

                outputList.Clear();
            }
        }

        public void TestUtcToLocalCalculatorWorldClock2()
        {
            WorldClock.TimeZoneInformation[] zoneArray = WorldClock.TimeZoneInformation.EnumZones();
            SortedList<int, string> outputList = new SortedList<int, string>();

            for (int i = 0; i < zoneArray.Length;i++ )
            {
                WorldClock.TimeZoneInformation item = zoneArray[i];
                string name = item.DisplayName;
                // SortedList orders entries by Index and throws ArgumentException if two zones
                // share an Index.
                outputList.Add(item.Index, name);
            }
            string ret = CollectionToString.SortedListToString<int, string>(outputList, "|");
            // Written in one call, replacing any existing file of that name in the working
            // directory.
            using (StreamWriter writer = new StreamWriter("TimeZoneInfomationList.txt"))
            {
                writer.Write(ret);
            }
        }
    }
}
