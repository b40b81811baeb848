using System;
using System.Linq;

namespace CSharpAPI5.WJS.Utils
{
    /// <summary>
    /// The machine's time zones (over TimeZoneInfo), listed by id (on Windows the standard name)
    /// in a fixed order, so that an index into TimeZoneNames can be saved in the options.
    /// </summary>
    public class TimeZoneInformation
    {
        static readonly TimeZoneInfo[] zones = TimeZoneInfo.GetSystemTimeZones().ToArray();

        public static readonly string[] TimeZoneNames = zones.Select(z => z.Id).ToArray();

        readonly TimeZoneInfo zone;

        TimeZoneInformation(TimeZoneInfo zone)
        {
            this.zone = zone;
        }

        public string DisplayName { get { return zone.DisplayName; } }

        public TimeSpan StandardOffset { get { return zone.BaseUtcOffset; } }

        // Finds a zone by id, else by standard name; an unknown name throws ArgumentException.
        public static TimeZoneInformation GetTimeZone(string name)
        {
            TimeZoneInfo z = zones.FirstOrDefault(p => p.Id == name) ?? zones.FirstOrDefault(p => p.StandardName == name);
            if (z == null) throw new ArgumentException("Unknown time zone: " + name);
            return new TimeZoneInformation(z);
        }
    }
}
