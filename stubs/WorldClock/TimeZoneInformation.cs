// Stand-in for the Windows time-zone library WorldClock (TimeZoneInformation), which no registry
// serves: only the members UtcCalculator calls, handing the work on to System.TimeZoneInfo.
using System;
using System.Collections.ObjectModel;

namespace WorldClock
{
    public class TimeZoneInformation
    {
        private readonly TimeZoneInfo _zone;
        private readonly int _index;

        private TimeZoneInformation(TimeZoneInfo zone, int index)
        {
            _zone = zone;
            _index = index;
        }

        /// <summary>
        /// Every zone the system lists, each with its place in the list as Index.
        /// </summary>
        public static TimeZoneInformation[] EnumZones()
        {
            ReadOnlyCollection<TimeZoneInfo> zones = TimeZoneInfo.GetSystemTimeZones();
            TimeZoneInformation[] result = new TimeZoneInformation[zones.Count];
            for (int i = 0; i < zones.Count; i++)
            {
                result[i] = new TimeZoneInformation(zones[i], i);
            }
            return result;
        }

        public int Index
        {
            get { return _index; }
        }

        /// <summary>
        /// The standard offset and the zone's own name, e.g. "(UTC+08:00) Shanghai"; it holds no '/'.
        /// </summary>
        public string DisplayName
        {
            get
            {
                TimeSpan offset = _zone.BaseUtcOffset;
                string name = _zone.Id.Substring(_zone.Id.LastIndexOf('/') + 1).Replace('_', ' ');
                return string.Format("(UTC{0}{1:hh\\:mm}) {2}", offset < TimeSpan.Zero ? "-" : "+", offset, name);
            }
        }

        /// <summary>
        /// The standard offset from UTC in minutes, east positive.
        /// </summary>
        public int StandardBias
        {
            get { return (int)_zone.BaseUtcOffset.TotalMinutes; }
        }

        /// <summary>
        /// Never throws: a local time skipped when daylight time begins takes the standard offset.
        /// </summary>
        public DateTime ToUniversalTime(DateTime local)
        {
            DateTime zoneTime = DateTime.SpecifyKind(local, DateTimeKind.Unspecified);
            return zoneTime - _zone.GetUtcOffset(zoneTime);
        }

        public DateTime ToLocalTime(DateTime utc)
        {
            return TimeZoneInfo.ConvertTimeFromUtc(DateTime.SpecifyKind(utc, DateTimeKind.Utc), _zone);
        }
    }
}
