/*
 * Builds and parses a tagged text record holding a name, a version, an update timestamp and,
 * optionally, a fourth value, each wrapped in XML-like opening and closing tags. CreateComment
 * joins the tagged fields into one string, and each Get method finds one field's tags in such a
 * string and cuts out the text between them. When reading fails, the Get methods return an empty
 * string or null instead of throwing. The timestamp is stored as a fixed 14-digit yyyyMMddHHmmss
 * string, so the writer and the date reader must keep that layout.
 */
using System;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-constants")]
    public class InstallComment
    {
        private const string nameDelimiter = "SoftName";
        private const string verDelimiter = "SoftVer";
        private const string dateDelimiter = "UpdateDate";
        private const string field5Delimiter = "Field5";

        /// <summary>
        /// Builds "&lt;tag&gt;" when start is true and "&lt;/tag&gt;" otherwise; for example,
        /// "SoftVer" gives "&lt;SoftVer&gt;" or "&lt;/SoftVer&gt;".
        /// </summary>
        static string GetDelimeter(string tag, bool start)
        {
            if (start)
            {
                return "<" + tag + ">";
            }
            else
            {
                return "</" + tag + ">";
            }
        }

        /// <summary>
        /// Produces the 14-digit yyyyMMddHHmmss form that GetUddateDate slices apart at fixed
        /// offsets, and the zero-padding keeps each part at a fixed width. A null date yields an
        /// empty string, so the date tags are written with nothing between them.
        /// </summary>
        static string CreateUpdateDateString(DateTime? dt)
        {
            string buff = "";
            if (dt != null)
            {
                buff += dt.Value.Year.ToString("d4");
                buff += dt.Value.Month.ToString("d2");
                buff += dt.Value.Day.ToString("d2");
                buff += dt.Value.Hour.ToString("d2");
                buff += dt.Value.Minute.ToString("d2");
                buff += dt.Value.Second.ToString("d2");
            }

            return buff;
        }

        /// <summary>
        /// Field values are inserted as given, so a value that contains a closing tag's text
        /// changes what the readers extract.
        /// </summary>
        public static string CreateComment(string name, string version, DateTime? dt)
        {
            return GetDelimeter(nameDelimiter, true) + name + GetDelimeter(nameDelimiter, false) +
                   GetDelimeter(verDelimiter, true) + version + GetDelimeter(verDelimiter, false) +
                   GetDelimeter(dateDelimiter, true) + CreateUpdateDateString(dt) + GetDelimeter(dateDelimiter, false); 
        }

        /// <summary>
        /// Uses the same layout as the three-field overload, with the Field5 tags appended last.
        /// </summary>
        public static string CreateComment(string name, string version, DateTime? dt, string field5)
        {
            return GetDelimeter(nameDelimiter, true) + name + GetDelimeter(nameDelimiter, false) +
                   GetDelimeter(verDelimiter, true) + version + GetDelimeter(verDelimiter, false) +
                   GetDelimeter(dateDelimiter, true) + CreateUpdateDateString(dt) + GetDelimeter(dateDelimiter, false) +
                   GetDelimeter(field5Delimiter, true) + field5 + GetDelimeter(field5Delimiter, false);
        }

        public static string GetSettingName(string comment)
        {
            try
            {
                // The start index is the first opening tag's position plus the tag's length (10
                // for "<SoftName>"), and the end is the last closing tag, so the text between
                // those two is returned. A null comment or a negative length makes a call throw,
                // and the catch turns that into an empty string.
                int nameStart = comment.IndexOf(GetDelimeter(nameDelimiter, true)) + GetDelimeter(nameDelimiter, true).Length;
                int nameEnd = comment.LastIndexOf(GetDelimeter(nameDelimiter, false));
                return comment.Substring(nameStart, nameEnd - nameStart);
            }
            catch
            {
                return string.Empty;
            }
        }

        public static string GetVersion(string comment)
        {
            try
            {
                int nameStart = comment.IndexOf(GetDelimeter(verDelimiter, true)) + GetDelimeter(verDelimiter, true).Length;
                int nameEnd = comment.LastIndexOf(GetDelimeter(verDelimiter, false));
                return comment.Substring(nameStart, nameEnd - nameStart);
            }
            catch
            {
                return string.Empty;
            }
        }

        public static DateTime? GetUddateDate(string comment)
        {
            try
            {
                int dateStart = comment.IndexOf(GetDelimeter(dateDelimiter, true)) + GetDelimeter(dateDelimiter, true).Length;
                int dateEnd = comment.LastIndexOf(GetDelimeter(dateDelimiter, false));
                string buffdate = comment.Substring(dateStart, dateEnd - dateStart);
                // Reads at offsets 0, 4, 6, 8, 10 and 12. A shorter or non-numeric value,
                // including the empty text written for a null date, throws, and the method then
                // returns null.
                int year = int.Parse(buffdate.Substring(0, 4));
                int month = int.Parse(buffdate.Substring(4, 2));
                int day = int.Parse(buffdate.Substring(6, 2));
                int hour = int.Parse(buffdate.Substring(8, 2));
                int min = int.Parse(buffdate.Substring(10, 2));
                int sec = int.Parse(buffdate.Substring(12, 2));
                return new DateTime(year, month, day, hour, min, sec);
            }
            catch
            {
                return null;
            }
        }

        public static string GetField5(string comment)
        {
            try
            {
                int dateStart = comment.IndexOf(GetDelimeter(field5Delimiter, true)) + GetDelimeter(field5Delimiter, true).Length;
                int dateEnd = comment.LastIndexOf(GetDelimeter(field5Delimiter, false));
                return comment.Substring(dateStart, dateEnd - dateStart);
            }
            catch
            {
                // Unlike the name and version readers, a failure here returns null rather than an
                // empty string.
                return null;
            }
        }
    }
}
