using System;
using System.Collections;
using System.Collections.Specialized;

namespace CALRILOR.Public
{
    /// <summary>
    /// Turns guide timestamps that end in a US or GMT zone abbreviation into DateTime values.
    /// </summary>
    public class TimeZoneHelper
    {

        /// <summary>
        /// Returns the offset for a named timezone
        /// </summary>
        /// <param name="tzName"></param>
        public static TimeSpan OffsetOf(string tzName)
        {
            // Throws for an abbreviation not in the table, and also if Parse has not yet built the
            // table.
            return (TimeSpan)timeZones[tzName];
        }

        private static IDictionary timeZones;

        /// <summary>
        /// Interprets a datetime string with a trailing time zone abbreviation and converts
        /// it to a .NET datetime object
        /// </summary>
        /// <param name="dateTime">The date time.</param>
        /// <returns></returns>
        public static DateTime Parse(string dateTime)
        {
            // initialize if not done so already
            if (timeZones == null)
            {
                timeZones = new ListDictionary();
                timeZones.Add("EDT", new TimeSpan(-4, 0, 0));
                timeZones.Add("EST", new TimeSpan(-5, 0, 0));
                timeZones.Add("CDT", new TimeSpan(-5, 0, 0));
                timeZones.Add("CST", new TimeSpan(-6, 0, 0));
                timeZones.Add("MDT", new TimeSpan(-6, 0, 0));
                timeZones.Add("MST", new TimeSpan(-7, 0, 0));
                timeZones.Add("PDT", new TimeSpan(-7, 0, 0));
                timeZones.Add("PST", new TimeSpan(-8, 0, 0));
                timeZones.Add("GMT", new TimeSpan(0, 0, 0));
            }

            // first separate the time zone from the main string
            int lastSpace = dateTime.LastIndexOf(' ');
            // Expects "yyyyMMddHHmmss ZZZ", reading three letters after the last space, and gives
            // UTC. For example, "20050101183000 EST" gives 18:30 less -5 hours, which is 23:30.
            return DateTime.ParseExact(dateTime.Substring(0, lastSpace), "yyyyMMddHHmmss", null) -
                OffsetOf(dateTime.Substring(lastSpace + 1, 3));

        }
    }
}
