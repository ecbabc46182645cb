/*
 * Converts between time strings of the form hours:minutes:seconds.milliseconds and nullable
 * TimeSpan values. In either direction, null stands for an empty or unparsable input.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    ///　Mp4流用関数
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-constants")]
    public class MP4Util
    {
        /// <summary>
        /// 文字列をTimeSpanへ変換
        /// </summary>
        /// <param name="srcTs"></param>
        /// <returns></returns>
        public static TimeSpan? CnvToTimeSpan(string srcTs)
        {
            if (String.IsNullOrEmpty(srcTs))
            {
                return null;
            }
            try
            {
                // Splits on colons and dots, so "25:03:04.500" gives 25, 03, 04 and 500. Hours of
                // 24 or more roll over into days, so 25 becomes 1 day and 1 hour. The values then
                // fill the TimeSpan's days, hours, minutes, seconds and milliseconds in that
                // order. Fewer than four parts, or any part that is not a number, throws, and the
                // catch returns null.
                string[] tsTexts = Regex.Split(srcTs, ":|\\.");
                int tsHours = int.Parse(tsTexts[0]);
                int tsDays = tsHours / 24;
                int tsMinutes = tsHours % 24;
                int tsSeconds = int.Parse(tsTexts[1]);
                int tsMilliseconds = int.Parse(tsTexts[2]);
                int frame = int.Parse(tsTexts[3]);
                return new TimeSpan(tsDays, tsMinutes, tsSeconds, tsMilliseconds, frame);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// TimeSpanから文字列へ変換
        /// </summary>
        /// <param name="srcTs"></param>
        /// <returns></returns>
        public static string CnvFromTimeSpan(TimeSpan? srcTs)
        {
            if (srcTs == null)
            {
                return null;
            }
            TimeSpan ts = srcTs.Value;
            // Days are folded back into hours, so 1 day, 1 hour, 3 minutes, 4 seconds and 500
            // milliseconds gives "25:03:04.500", which CnvToTimeSpan reads back to the same value.
            // Any fraction below a millisecond is dropped.
            int tsHours = ts.Hours + ts.Days * 24;
            int tsMinutes = ts.Minutes;
            int tsSeconds = ts.Seconds;
            int tsMilliseconds = ts.Milliseconds;
            StringBuilder sb = new StringBuilder();
            sb.Append(tsHours.ToString("00"));
            sb.Append(":");
            sb.Append(tsMinutes.ToString("00"));
            sb.Append(":");
            sb.Append(tsSeconds.ToString("00"));
            sb.Append(".");
            sb.Append(tsMilliseconds.ToString("000"));

            return sb.ToString();
        }
    }
}
