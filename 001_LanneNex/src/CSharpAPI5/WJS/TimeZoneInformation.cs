using System;
using System.Linq;

namespace CSharpAPI5.WJS.Utils
{
    /// <summary>
    /// The machine's time zones (over TimeZoneInfo), listed by id (on Windows the standard name)
    /// in a fixed order, so that an index into TimeZoneNames can be saved in the options. The
    /// machine's own zone (added when the system's list lacks it) goes by its standard name, as
    /// TimeZone.CurrentTimeZone gives it, so that the options find it.
    /// </summary>
    public class TimeZoneInformation
    {
        static readonly TimeZoneInfo[] zones = TimeZoneInfo.GetSystemTimeZones().Concat(TimeZoneInfo.GetSystemTimeZones().Any(z => z.Id == TimeZoneInfo.Local.Id) ? new TimeZoneInfo[0] : new[] { TimeZoneInfo.Local }).ToArray();

        public static readonly string[] TimeZoneNames = zones.Select(z => z.Id == TimeZoneInfo.Local.Id ? TimeZone.CurrentTimeZone.StandardName : z.Id).ToArray();

        readonly TimeZoneInfo zone;

        TimeZoneInformation(TimeZoneInfo zone)
        {
            this.zone = zone;
        }

        // One of its own per zone, in the form the clock's mask takes: "(UTC+05:30) Asia/Kolkata".
        public string DisplayName { get { return "(UTC" + (zone.BaseUtcOffset < TimeSpan.Zero ? "-" : "+") + zone.BaseUtcOffset.ToString("hh\\:mm") + ") " + zone.Id; } }

        public TimeZoneInfo Zone { get { return zone; } }

        public TimeSpan StandardOffset { get { return zone.BaseUtcOffset; } }

        // Finds a zone by its name in TimeZoneNames; an unknown name throws ArgumentException.
        public static TimeZoneInformation GetTimeZone(string name)
        {
            int i = Array.IndexOf(TimeZoneNames, name);
            if (i < 0) throw new ArgumentException("Unknown time zone: " + name);
            return new TimeZoneInformation(zones[i]);
        }
    }
}
