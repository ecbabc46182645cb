using System;
using System.Globalization;
using System.Text.RegularExpressions;
using Microsoft.Win32;

namespace Lorvolin.PRIVATRA.ICV.COMMON
{
    /// <summary>
    /// Time conversions with the recorders' time difference text (TimeInfo.TimeZoom.TimeDifference,
    /// the TimeZone of meta files), written as POSIX does: "STD+08:00:00" is eight hours behind
    /// UTC; "STD+08:00:00DST+07:00:00_M03.2.0/02:00:00_M11.1.0/02:00:00" adds daylight saving
    /// time from the 2nd Sunday of March 02:00 to the 1st Sunday of November 02:00 (week 5 = the
    /// last one). Without a text the time zone set by SetTimeZone is used, else the machine's.
    /// </summary>
    public static class TimeZoneInfoEx
    {
        private static readonly Regex timeDiffFormat = new Regex(
            @"^STD(?<std>[+-]?\d{1,2}(:\d{2}){1,2})" +
            @"(DST(?<dst>[+-]?\d{1,2}(:\d{2}){1,2})" +
            @"_M(?<sm>\d{1,2})\.(?<sw>\d)\.(?<sd>\d)/(?<st>\d{1,2}(:\d{2}){1,2})" +
            @"_M(?<em>\d{1,2})\.(?<ew>\d)\.(?<ed>\d)/(?<et>\d{1,2}(:\d{2}){1,2}))?$",
            RegexOptions.IgnoreCase);

        private static TimeZoneInfo defaultTimeZone = null;

        /// <summary>
        /// Sets the time zone used when a conversion gets no time difference text; null or a
        /// text that does not parse goes back to the machine's time zone.
        /// </summary>
        public static void SetTimeZone(string timeDiff)
        {
            defaultTimeZone = string.IsNullOrEmpty(timeDiff) ? null : ConvertTimeZone(timeDiff);
        }

        /// <summary>
        /// The time zone of a time difference text; null when the text does not parse.
        /// </summary>
        public static TimeZoneInfo ConvertTimeZone(string timeDiff)
        {
            if (string.IsNullOrEmpty(timeDiff)) { return null; }
            Match m = timeDiffFormat.Match(timeDiff.Trim());
            if (!m.Success) { return null; }

            TimeSpan std = ParseOffset(m.Groups["std"].Value);
            TimeZoneInfo.AdjustmentRule[] rules = null;
            if (m.Groups["dst"].Success)
            {
                TimeSpan dst = ParseOffset(m.Groups["dst"].Value);
                TimeZoneInfo.TransitionTime start = Transition(m.Groups["sm"].Value, m.Groups["sw"].Value, m.Groups["sd"].Value, m.Groups["st"].Value);
                TimeZoneInfo.TransitionTime end = Transition(m.Groups["em"].Value, m.Groups["ew"].Value, m.Groups["ed"].Value, m.Groups["et"].Value);
                rules = new TimeZoneInfo.AdjustmentRule[]
                {
                    TimeZoneInfo.AdjustmentRule.CreateAdjustmentRule(DateTime.MinValue.Date, DateTime.MaxValue.Date, std - dst, start, end)
                };
            }
            // POSIX offsets count westwards: the UTC offset is the negated value.
            return TimeZoneInfo.CreateCustomTimeZone(timeDiff, -std, timeDiff, timeDiff, timeDiff, rules, rules == null);
        }

        public static DateTime ConvertTimeFromUtc(DateTime utc, string timeDiff)
        {
            return TimeZoneInfo.ConvertTimeFromUtc(DateTime.SpecifyKind(utc, DateTimeKind.Utc), GetTimeZone(timeDiff));
        }

        public static DateTime ConvertTimeToUtc(DateTime local, string timeDiff)
        {
            return TimeZoneInfo.ConvertTimeToUtc(DateTime.SpecifyKind(local, DateTimeKind.Unspecified), GetTimeZone(timeDiff));
        }

        /// <summary>
        /// Converts a local time that may fall in the hour repeated when daylight saving time
        /// ends: utc1 takes it as daylight time, utc2 as standard time, and isDSTDate tells
        /// whether the two differ. Outside that hour both are the one UTC time.
        /// </summary>
        public static void ConvertTimeToUtc(DateTime local, string timeDiff, out DateTime utc1, out DateTime utc2, out bool isDSTDate)
        {
            ConvertTimeToUtc(local, GetTimeZone(timeDiff), out utc1, out utc2, out isDSTDate);
        }

        public static void ConvertTimeToUtc(DateTime local, TimeZoneInfo tz, out DateTime utc1, out DateTime utc2, out bool isDSTDate)
        {
            DateTime time = DateTime.SpecifyKind(local, DateTimeKind.Unspecified);
            isDSTDate = tz.IsAmbiguousTime(time);
            if (isDSTDate)
            {
                TimeSpan[] offsets = tz.GetAmbiguousTimeOffsets(time);
                TimeSpan daylight = (offsets[0] > offsets[1]) ? offsets[0] : offsets[1];
                TimeSpan standard = (offsets[0] > offsets[1]) ? offsets[1] : offsets[0];
                utc1 = DateTime.SpecifyKind(time - daylight, DateTimeKind.Utc);
                utc2 = DateTime.SpecifyKind(time - standard, DateTimeKind.Utc);
            }
            else
            {
                utc1 = TimeZoneInfo.ConvertTimeToUtc(time, tz);
                utc2 = utc1;
            }
        }

        /// <summary>
        /// Whether automatic daylight saving time changes are switched off on this machine
        /// (Windows setting DynamicDaylightTimeDisabled); false where there is no such setting.
        /// </summary>
        public static bool GetDynamicDaylightTimeDisabled()
        {
            try
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Control\TimeZoneInformation"))
                {
                    object value = (key == null) ? null : key.GetValue("DynamicDaylightTimeDisabled");
                    return (value is int) && ((int)value != 0);
                }
            }
            catch
            {
                return false;
            }
        }

        private static TimeZoneInfo GetTimeZone(string timeDiff)
        {
            TimeZoneInfo tz = ConvertTimeZone(timeDiff);
            if (tz != null) { return tz; }
            return defaultTimeZone ?? TimeZoneInfo.Local;
        }

        private static TimeSpan ParseOffset(string text)
        {
            bool minus = text.StartsWith("-");
            TimeSpan value = ParseTime(text.TrimStart('+', '-'));
            return minus ? -value : value;
        }

        private static TimeSpan ParseTime(string text)
        {
            string[] parts = text.Split(':');
            int h = int.Parse(parts[0], CultureInfo.InvariantCulture);
            int m = (parts.Length > 1) ? int.Parse(parts[1], CultureInfo.InvariantCulture) : 0;
            int s = (parts.Length > 2) ? int.Parse(parts[2], CultureInfo.InvariantCulture) : 0;
            return new TimeSpan(h, m, s);
        }

        private static TimeZoneInfo.TransitionTime Transition(string month, string week, string day, string time)
        {
            TimeSpan at = ParseTime(time);
            DateTime timeOfDay = new DateTime(1, 1, 1) + at;
            return TimeZoneInfo.TransitionTime.CreateFloatingDateRule(timeOfDay,
                int.Parse(month, CultureInfo.InvariantCulture), int.Parse(week, CultureInfo.InvariantCulture),
                (DayOfWeek)int.Parse(day, CultureInfo.InvariantCulture));
        }
    }
}
