/*
 * Parses dates and times written either compactly (yyyyMMdd, HHmmss) or with separators into
 * DateTime and TimeSpan values. Each parser splits on its separator characters and picks a layout
 * by the number of parts, checking counts and lengths with GoodValue.Assert. The ToDateTime
 * overloads parse the date to midnight and add the parsed time of day to it.
 */
using System;

namespace GalroTec
{
    public class DateTimeConverter
    {
        /// <summary>
        /// Goes through the decimal text, so only an eight-digit integer in yyyyMMdd order passes
        /// the length check of the string overload.
        /// </summary>
        public static DateTime ToDate(int intDate)
        {
            string stringDate = intDate.ToString();
            DateTime result = ToDate(stringDate);
            return result;
        }

        public static DateTime ToDate(string stringDate)
        {
            // Splits on '-', '\', '/' and space, dropping empty pieces; one piece means the
            // compact form, and three mean year, month and day in that order.
            string[] strArr = stringDate.Split(@"-\/ ".ToCharArray(),
                StringSplitOptions.RemoveEmptyEntries);
            GoodValue.Assert(strArr.Length == 1 || strArr.Length == 3);
            DateTime result;
            if (strArr.Length == 1)
            {
                // Checks the whole input, not the piece, so the compact form must be exactly eight
                // characters with no separators around it.
                GoodValue.Assert(stringDate.Length == 8);
                result = new DateTime(
                    int.Parse(stringDate.Substring(0, 4)),
                    int.Parse(stringDate.Substring(4, 2)),
                    int.Parse(stringDate.Substring(6, 2)));
            }
            else
            {
                result = new DateTime(
                    int.Parse(strArr[0]),
                    int.Parse(strArr[1]),
                    int.Parse(strArr[2]));
            }
            return result;
        }

        public static TimeSpan ToTime(string stringTime)
        {
            // Splits on ':' and '.', so the part count tells the layout: 1 is HHmmss, 2 is HHmmss
            // plus a fraction, 3 is H:m:s, and 4 is H:m:s plus a fraction.
            string[] strArr = stringTime.Split(":.".ToCharArray(),
                StringSplitOptions.RemoveEmptyEntries);
            GoodValue.Assert(strArr.Length == 1 || strArr.Length == 2 ||
                strArr.Length == 3 || strArr.Length == 4);
            TimeSpan result;
            if (strArr.Length == 1)
            {
                GoodValue.Assert(strArr[0].Length == 6);
                result = new TimeSpan(
                    int.Parse(strArr[0].Substring(0, 2)),
                    int.Parse(strArr[0].Substring(2, 2)),
                    int.Parse(strArr[0].Substring(4, 2)));
            }
            else if (strArr.Length == 2)
            {
                GoodValue.Assert(strArr[0].Length == 6);
                // The fraction is read as a decimal with the invariant culture and truncated to
                // milliseconds, so ".5" gives 0.5 * 1000 = 500 and ".1239" gives 123.
                result = new TimeSpan(
                    0,
                    int.Parse(strArr[0].Substring(0, 2)),
                    int.Parse(strArr[0].Substring(2, 2)),
                    int.Parse(strArr[0].Substring(4, 2)),
                    (int)(double.Parse("0." + strArr[1], System.Globalization.CultureInfo.InvariantCulture) * 1000));
            }
            else if (strArr.Length == 3)
            {
                result = new TimeSpan(
                    0,
                    int.Parse(strArr[0]),
                    int.Parse(strArr[1]),
                    int.Parse(strArr[2]));
            }
            else
            {
                // The fourth part is padded with zeros and cut to three digits, so "5" gives 500
                // ms, "05" gives 50 and "1234" gives 123.
                result = new TimeSpan(
                    0,
                    int.Parse(strArr[0]),
                    int.Parse(strArr[1]),
                    int.Parse(strArr[2]),
                    int.Parse((strArr[3] + "000").Substring(0, 3)));
            }
            return result;
        }

        public static DateTime ToDateTime(string date, string time)
        {
            DateTime result = ToDate(date);
            TimeSpan t = ToTime(time);
            result = result.Add(t);
            return result;
        }

        public static DateTime ToDateTime(string dateTime)
        {
            // Splits on a single space with empty pieces kept, so the date and time must be
            // separated by exactly one space and the date itself cannot use spaces.
            string[] strArr = dateTime.Split(' ');
            GoodValue.Assert(strArr.Length == 2);
            DateTime result = ToDate(strArr[0]);
            TimeSpan t = ToTime(strArr[1]);
            result = result.Add(t);
            return result;     
        }
    }
}
