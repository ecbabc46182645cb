/*
 * Gathers static helpers shared across the BES layer. They read a product version from an MSI
 * package through Windows Installer COM automation, map nulls and sentinel values to replacements
 * for database use, and convert times between UTC and a region's local time. They also combine
 * Permission lists into allow and deny flag values and split 64-bit masks back into lists, and
 * collect local and network drive information for the server. The time methods use GetTimeDiff to
 * turn a region name into an offset string and fall back to the local or UTC zone when none is
 * found. GetServerDriveInfo handles the local drive request first and returns early if that set an
 * error, then reaches the network through SearchNetworkPC, GetShareFolder and GetDriveSize.
 */
using Lorvolin.PRIVATRA.ICV.COMMON;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;
using System.IO;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using System.Windows.Forms;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;

namespace Lorvolin.PRIVATRA.ICV.BES.Utility
{
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-constants")]
    internal partial class BesUtil
    {
        public const int BWC_FIRMWARE_UPDATE_BATTERY_VALUE_DEFALT = 30;

        private static bool? PollEnable;

        /// <summary>
        /// Same value as UserObjectInformationEnums.UOI_HEAPSIZE, kept as a plain int for the
        /// nIndex argument of GetUserObjectInformation.
        /// </summary>
        private const int UOI_HEAPSIZE = 5;
        private const int DEFAULT_CONLIMIT = 16;
        private const int MAX_CONLIMIT = 64;

        /// <summary>
        /// Frees a buffer that the NetApi functions allocated. SearchNetworkPC calls it in its
        /// finally block once it has read the SERVER_INFO_100 entries.
        /// </summary>
        [DllImport("netapi32", CharSet = CharSet.Auto)]
        static extern int NetApiBufferFree(IntPtr lpBuffer);

        /// <summary>
        /// Lists machines of the given server type in a domain. Level 100 fills bufptr with an
        /// array of SERVER_INFO_100 records, and prefmaxlen -1 asks for the whole list in one
        /// buffer.
        /// </summary>
        [DllImport("netapi32", CharSet = CharSet.Auto)]
        static extern int NetServerEnum(
            string servername,
            int level,
            out IntPtr bufptr,
            int prefmaxlen,
            out int entriesread,
            out int totalentries,
            int servertype,
            string domain,
            ref int resume_handle
        );

        /// <summary>
        /// Lists the shares on a server into a NetApi buffer, which must later be released with
        /// NetApiBufferFree.
        /// </summary>
        [DllImport("netapi32", CharSet = CharSet.Auto)]
        static extern int NetShareEnum(
            string servername,
            int level,
            out IntPtr bufptr,
            int prefmaxlen,
            out int entriesread,
            out int totalentries,
            ref int resume_handle
        );

        /// <summary>
        /// Connects to a network resource under an explicit user name and password. It returns a
        /// Win32 error code, with zero meaning success.
        /// </summary>
        [DllImport("mpr.dll", CharSet = CharSet.Unicode)]
        static extern int WNetAddConnection2(ref NETRESOURCE lpNetResource, string lpPassword, string lpUsername, int dwFlags);

        /// <summary>
        /// Removes a connection made by WNetAddConnection2. fForce decides whether open files block
        /// the disconnect.
        /// </summary>
        [DllImport("mpr.dll", CharSet = CharSet.Unicode)]
        static extern int WNetCancelConnection2(string lpName, uint dwFlags, bool fForce);

        /// <summary>
        /// Reads the bytes available to the caller, the total size and the total free bytes of the
        /// volume that holds dirName, which can be a UNC share path.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        static extern int GetDiskFreeSpaceEx(string dirName, out ulong available, out ulong total, ref ulong free);

        /// <summary>
        /// Turns a Win32 error code into its system message text in lpBuffer.
        /// </summary>
        [DllImport("kernel32.dll")]
        static extern uint FormatMessage(uint dwFlags, IntPtr lpSource, uint dwMessageId, uint dwLanguageId, StringBuilder lpBuffer, int nSize, IntPtr Arguments);

        /// <summary>
        /// Used with GetThreadDesktop and GetUserObjectInformation to read the desktop of the
        /// calling thread.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        static extern uint GetCurrentThreadId();

        [DllImport("user32.dll", SetLastError = true)]
        static extern IntPtr GetThreadDesktop(uint dwThreadId);

        /// <summary>
        /// With nIndex UOI_HEAPSIZE this reports the desktop heap size, in KB per the enum comment
        /// below.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        static extern bool GetUserObjectInformation(IntPtr hObj, int nIndex, out ulong pvInfo, uint nLength, out uint lpnLengthNeeded);

        /// <summary>GetUserObjectInformation の取得項目 (nIndex)</summary>
        enum UserObjectInformationEnums
        {
            /// <summary>デスクトップヒープのサイズ (KB)</summary>
            UOI_HEAPSIZE = 5,
        }

        /// <summary>
        /// Resolves an IPv4 address to a hardware address. pMacAddr must hold at least PhyAddrLen
        /// bytes, and PhyAddrLen is updated to the number of bytes written.
        /// </summary>
        [DllImport("iphlpapi.dll", ExactSpelling = true)]
        static extern int SendARP(int DestIP, int SrcIP, byte[] pMacAddr, ref int PhyAddrLen);

        /// <summary>
        /// 指定したフォルダのMSI上のバージョンを取得する
        /// </summary>
        /// <param name="path">
        /// フォルダのパス
        /// </param>
        /// <returns>
        /// x.x.x形式のMSIのバージョン、取得できなかった場合は空文字が戻る
        /// </returns>
        public static string GetMsiVersion(string path)
        {
            // A null or empty path is rejected before any COM object is created, so nothing needs
            // releasing.
            if (string.IsNullOrEmpty(path) == true)
            {
                return string.Empty;
            }

            WindowsInstaller.Installer installer = null;
            WindowsInstaller.Database database = null;
            WindowsInstaller.View view = null;
            WindowsInstaller.Record record = null;
            try
            {
                // The nested Installer type is cast to the Windows Installer automation interface.
                // The COM objects built from it are released in reverse order in the finally
                // block.
                installer = (WindowsInstaller.Installer)new BesUtil.Installer();
                if (installer == null)
                {
                    return string.Empty;
                }

                // The database is opened read-only, so reading the version never changes the
                // package.
                database = installer.OpenDatabase(path, WindowsInstaller.MsiOpenDatabaseMode.msiOpenDatabaseModeReadOnly);
                if (database == null)
                {
                    return string.Empty;
                }

                // SELECT * on the Property table returns the Property and Value columns, so the
                // Value column is field 2 of the fetched record.
                view = database.OpenView("SELECT * FROM Property WHERE Property='ProductVersion'");
                view.Execute(null);
                // Fetch returns null when no ProductVersion row exists, and that case yields an
                // empty string below.
                record = view.Fetch();

                view.Close();

                if (record == null)
                {
                    view.Close();
                    return string.Empty;
                }

                string version = record.get_StringData(2);
                return version.Insert(version.Length - 2, ".");
            }
            catch
            {
                return string.Empty;
            }
            finally
            {
                // Each COM wrapper is released here whether the method returned normally or
                // through the catch. ReleaseComObject drops the runtime's reference so the
                // Installer objects do not linger until finalization.
                if (record != null)
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(record);
                    record = null;
                }

                if (view != null)
                {
                    view.Close();
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(view);
                    view = null;
                }

                if (database != null)
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(database);
                    database = null;
                }

                if (installer != null)
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(installer);
                    installer = null;
                }
            }
        }

        /// <summary>
        /// 指定した日時がDBに対してNULLとなるかを判定する
        /// </summary>
        /// <param name="dt">NULL判定を行う日時</param>
        /// <returns>DBに対してNULLとなる場合はTrue、値をもつ場合はFalseが戻る</returns>
        public static bool IsDateNull(DateTime dt)
        {
            //----------------------------------------
            // Value Type
            //----------------------------------------
            if (dt.Equals(new DateTime()))
            {
                // new DateTime() is DateTime.MinValue, the value ParseDateTimeNoNull produces for
                // missing or unparsable input. DateTime equality compares ticks only, so Kind does
                // not affect the result.
                return true;
            }

            return false;
        }

        /// <summary>
        /// OracleでNULL値が取得できないので代替とする場合に使用する
        /// </summary>
        /// <param name="src">判定オブジェクト</param>
        /// <param name="whenNull"></param>
        /// <returns>オブジェクトがNULLの場合はwhenNull値、nullでない場合は元の値が戻る。</returns>
        public static object IsNull(object src, object whenNull)
        {
            if (src == null)
            {
                // Same behaviour as ObjectValue: a reference check only, with no sentinel
                // comparison.
                return whenNull;
            }
            else
            {
                return src;
            }
        }

        public static object IsNull(ValueType src, object whenNull, ValueType nullVal)
        {
            // The sentinel is compared by string form, so boxed values of different types still
            // match. For example an int 0 src with a long 0 nullVal gives "0" == "0", and whenNull
            // is returned.
            if (src == null || (nullVal != null && src.ToString() == nullVal.ToString()))
            {
                return whenNull;
            }
            else
            {
                return src;
            }
        }

        public static Int16 IsNull(Int16 src, Int16 whenNull, Int16 nullVal)
        {
            // Returns whenNull only when src equals the sentinel. The two tests always agree for
            // Int16.
            if (src == nullVal || src.Equals(nullVal)) return whenNull;

            return src;
        }

        public static Int16? IsNullEmpty(Nullable<Int16> src, Int16 whenEmpty, Int16 emptyVal)
        {
            // Unlike the two-argument overload, a null input stays null, and only the emptyVal
            // sentinel is replaced. For example src 0 with emptyVal 0 and whenEmpty -1 gives -1.
            if (src == null)
            {
                return null;
            }

            if (src.Value == emptyVal)
            {
                return whenEmpty;
            }

            return src;
        }

        /// <summary>
        /// A null or zero input gives whenEmpty.
        /// </summary>
        public static Int16 IsNullEmpty(Nullable<Int16> src, Int16 whenEmpty)
        {
            // Null and zero are treated alike, so the result is never null.
            if (src == null || src.Value == 0)
            {
                return whenEmpty;
            }

            return src.Value;
        }

        public static Int64 IsNull(Int64 src, Int64 whenNull, Int64 nullVal)
        {
            if (src == nullVal || src.Equals(nullVal)) return whenNull;

            return src;
        }

        public static Int64 IsNull(Nullable<Int64> src, Int64 whenNull, Int64 nullVal)
        {
            // Null and the sentinel both map to whenNull, so the cast below only runs on a real,
            // non-sentinel value.
            if (src == null || src == nullVal || src.Equals(nullVal)) 
            {
                return whenNull;
            }

            return (Int64)src;
        }

        public static object ObjectValue(object src, object retBase)
        {
            if (src == null)
            {
                return retBase;
            }
            return src;
        }

        public static Int16? BoolValue(bool? src)
        {
            if (src == null)
            {
                return null;
            }

            // Converts to the 1/0 Int16 form that is stored in place of booleans. Null is kept so
            // the column can stay empty.
            return (Int16)((src == true) ? 1 : 0);
        }

        public static Int16 BoolValue(bool src)
        {
            return (Int16)((src == true) ? 1 : 0);
        }

        public static string BoolString(bool? src)
        {
            if (src == null)
            {
                return null;
            }

            // Returns the string form of the same 1/0 encoding used by BoolValue.
            return ((src == false) ? "0" : "1");
        }

        public static bool IsBool(bool? src)
        {
            if (src == null) return false;
            // A null flag counts as false.
            return (bool)src;
        }

        /// <summary>
        /// 日付形式文字列を別形式の日付形式文字列に変換する
        /// </summary>
        /// <param name="utc">文字列以外のオブジェクトでも可能、ToStringメソッドで文字列変換されて処理される。</param>
        /// <param name="inputFomat">inputFormatの設定に渡すパラメーター</param>
        /// <param name="outFormat">文字列が戻る場合の指定フォーマット</param>
        /// <returns>変換が失敗した場合はstring.Empty</returns>
        public static string ConvertDateTimeFormat(string utc, DateTimeFormatInfo inputFomat, string outFormat)
        {
            string cnvDate = string.Empty;

            try
            {
                // DateTimeFormatInfo acts as the format provider, so the input is read with that
                // culture's patterns. A string that does not match throws and ends up in the
                // catch.
                DateTime dateTime = Convert.ToDateTime(utc, inputFomat);
                if (string.IsNullOrEmpty(outFormat))
                {
                    cnvDate = dateTime.ToString();
                }
                else
                {
                    // An invalid custom outFormat throws FormatException, which the catch turns
                    // into an empty string.
                    cnvDate = dateTime.ToString(outFormat);
                }
            }
            catch
            {
                return string.Empty;
            }

            return cnvDate;
        }

        public static string ConvertToLocalTime(string utc, string timeZone, string timeDiff)
        {
            // Parses with the current culture and formats with the default ToString pattern.
            return BesUtil.ConvertToLocalTime(utc, timeZone, timeDiff, null, null);
        }

        public static string ConvertToLocalTime(string utc, string timeZone, string timeDiff, DateTimeFormatInfo inputFormat, string outFormat)
        {
            if (string.IsNullOrEmpty(utc))
            {
                return string.Empty;
            }

            DateTime dtTmp;
            bool parseRet = false;
            if (inputFormat == null)
            {
                // With no inputFormat the string is parsed with the current culture.
                parseRet = DateTime.TryParse(utc, out dtTmp);
            }
            else
            {
                parseRet = DateTime.TryParse(utc, inputFormat, DateTimeStyles.None, out dtTmp);
            }

            if (parseRet == false)
            {
                return string.Empty;
            }

            // Offset lookup and the fallbacks are done by the DateTime overload. Null from it
            // means the conversion threw.
            DateTime? localTime = BesUtil.ConvertToLocalTime(dtTmp, timeZone, timeDiff);
            if (localTime == null)
            {
                return string.Empty;
            }

            try
            {
                if (string.IsNullOrEmpty(outFormat))
                {
                    return localTime.Value.ToString();
                }
                else
                {
                    return localTime.Value.ToString(outFormat);
                }
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// UTC から LOCALTIME へ変換する(ConvertTimeFromUtc
        /// </summary>
        /// <param name="dt">UTC</param>
        /// <param name="timeZone">地域情報※個別エリアから都市</param>
        /// <param name="timeDiff">時差情報</param>
        /// <returns></returns>
        public static DateTime? ConvertToLocalTime(DateTime dt, string timeZone, string timeDiff)
        {
            // Order of fallback: no region and no offset gives the machine's local zone. A region
            // alone is turned into an offset through GetTimeDiff. An unknown region also falls
            // back to local time. Only an offset string reaches TimeZoneInfoEx.
            try
            {
                //----------------------------------------
                // 地域と時差情報が不明 = ローカルタイムを取得
                //----------------------------------------
                if (string.IsNullOrEmpty(timeZone) && string.IsNullOrEmpty(timeDiff))
                {
                    // ConvertTimeFromUtc throws when dt.Kind is Local, for example after parsing a
                    // string that carried an offset. The catch then returns null.
                    return TimeZoneInfo.ConvertTimeFromUtc(dt, TimeZoneInfo.Local);
                }
                //----------------------------------------
                // 時差情報が不明: 地域から時差情報を取得
                //----------------------------------------
                if (string.IsNullOrEmpty(timeDiff))
                {
                    // GetTimeDiff returns null for an unrecognised region, and the next check
                    // handles that.
                    timeDiff = GetTimeDiff(timeZone); // 指定した地域から時差情報を取得
                }
                //----------------------------------------
                // 時差情報が不明: ローカルタイムを取得
                //----------------------------------------
                if (string.IsNullOrEmpty(timeDiff))
                {
                    return TimeZoneInfo.ConvertTimeFromUtc(dt, TimeZoneInfo.Local); // 地域と時差情報が不明
                }
                // An explicit timeDiff wins over timeZone, because GetTimeDiff is consulted only
                // when timeDiff is empty.
                return TimeZoneInfoEx.ConvertTimeFromUtc(dt, timeDiff);
            }
            catch
            {
                return null;
            }
        }

        // 地域と時差情報から UTC を取得(2016.08版コードより流用)
        public static string ConvertToUTC(string localtime, string timeZone, string timeDiff)
        {
            if (string.IsNullOrEmpty(localtime))
            {
                return string.Empty;
            }

            DateTime dt;
            // Parses with the current culture. An unparsable string gives an empty result, not an
            // exception.
            if (DateTime.TryParse(localtime, out dt) == false)
            {
                return string.Empty;
            }
            try
            {
                if (string.IsNullOrEmpty(timeZone) && string.IsNullOrEmpty(timeDiff)) // 地域と時差情報が不明
                {
                    // With UTC as the source zone the clock value is kept and only marked as UTC.
                    // So unlike ConvertToLocalTime, a missing region and offset leave the time
                    // unshifted, not treated as machine-local.
                    dt = TimeZoneInfo.ConvertTimeToUtc(dt, TimeZoneInfo.Utc);
                    return dt.ToString();
                }

                if (string.IsNullOrEmpty(timeDiff))
                {
                    timeDiff = GetTimeDiff(timeZone); // 指定した地域から時差情報を取得
                }

                if (string.IsNullOrEmpty(timeDiff))
                {
                    dt = TimeZoneInfo.ConvertTimeToUtc(dt, TimeZoneInfo.Utc); // 地域と時差情報が不明
                }
                else
                {
                    // The explicit or looked-up offset string decides how far the local time is
                    // shifted back to UTC.
                    dt = TimeZoneInfoEx.ConvertTimeToUtc(dt, timeDiff);
                }

                // Formatted with the current culture's default pattern, so callers that parse the
                // result again must use the same culture.
                return dt.ToString();
            }
            catch
            {
                return string.Empty;
            }
        }


        // 指定した地域から時差情報を取得
        public static string GetTimeDiff(string timeZone)
        {
            string ret = null;
            // This is only the initial value required by the ref argument. If StringToEnum fails,
            // the list search below is used.
            TimeInfo.TimeZoneValue sendVal = TimeInfo.TimeZoneValue.HawaiiStandardTime; //デフォルト値

            // First tries timeZone as a TimeZoneValue member name. On success the offset comes
            // from the TimeInfo configured with that zone.
            if (TimeInfo.StringToEnum<TimeInfo.TimeZoneValue>(timeZone, ref sendVal))
            {
                TimeInfo info = new TimeInfo
                {
                    TimeZone = sendVal
                };
                ret = info.CurrentTimeZone.TimeDifference;
            }
            else
            {
                TimeInfo info = new TimeInfo();
                // Otherwise the first entry whose long or short area name matches
                // case-insensitively supplies the offset. With no match ret stays null, which the
                // conversion methods treat as an unknown offset.
                foreach (TimeInfo.TimeZoom zoom in info.TimeZoneList)
                {
                    // 長い方の名称か短い方の名称が存在するかチェック
                    if (string.Compare(zoom.LongAreaName, timeZone, true) == 0 ||
                        string.Compare(zoom.ShortAreaName, timeZone, true) == 0)
                    {
                        ret = zoom.TimeDifference;
                        break;
                    }
                }
            }

            return ret;
        }

        public static bool? ConvertOnOff(string src)
        {
            // Null maps to false, not null, so this method never returns null even though its
            // return type allows it.
            if (src == null) 
            {
                return false;
            }

            // Only "ON" in any letter case is true. Every other string, including "1" or "TRUE",
            // is false.
            if (string.Compare(src, "ON", true) == 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public static string ConvertString(object src)
        {
            if (src == null)
            {
                return null;
            }

            // Null stays null here, while ConvertStringNoNull turns it into an empty string.
            return src.ToString();
        }

        public static string ConvertStringNoNull(object src) //for Xml Use
        {
            if (src == null)
            {
                return ("");
            }

            return src.ToString();
        }

        public static string ConvertStringForContents(object src, out bool replace)
        {
            replace = false;
            if (src == null)
            {
                return null;
            }

            string sTmp = src.ToString();
            // The ampersand and the less-than sign are each replaced with a space, so the length
            // is unchanged. For example "a<b&c" becomes "a b c" and replace is true.
            sTmp = sTmp.Replace("&", " ");
            sTmp = sTmp.Replace("<", " ");

            // replace is true only when at least one character was replaced. Null input returns
            // null with replace false.
            replace = sTmp.Equals(src.ToString()) ? false : true;

            return sTmp;
        }

        public static char? ConvertChar(object src)
        {
            char charVal;
            // char.TryParse accepts exactly one character, so "ab" and "" both give null.
            if (src == null || char.TryParse(src.ToString(), out charVal) == false)
            {
                return null;
            }

            return charVal;
        }

        public static object ConvertInt(object src, int baseValue)
        {
            if (src == null) return null;

            // baseValue selects the target type: 1 is bool, 8 is byte, 16 is short, 32 is int, 64
            // is long and 100 is decimal. Any other value, or a failed parse, returns null. The
            // result is boxed, so callers must unbox to the matching type.
            switch (baseValue)
            {
                case 1:
                    {
                        bool boolVal;
                        // For the bool case "true" or "false" in any letter case is accepted
                        // first. Any integer string is then read as nonzero means true, so "-5"
                        // gives true and "0" gives false.
                        if (bool.TryParse(src.ToString(), out boolVal)) 
                        {
                            return boolVal;
                        }
                        else 
                        {
                            int tInt;
                            if (int.TryParse(src.ToString(), out tInt))
                            {
                                boolVal = (tInt == 0) ? false : true;
                                return boolVal;
                            }
                        }
                    }
                    break;
                case 8:
                    {
                        byte byteVal;
                        // Range limits apply: "300" does not fit a byte, so the case breaks out
                        // and null is returned.
                        if (byte.TryParse(src.ToString(), out byteVal))
                        {
                            return byteVal;
                        }
                    }
                    break;
                case 16:
                    {
                        short srt16Val;
                        if (short.TryParse(src.ToString(), out srt16Val))
                        {
                            return srt16Val;
                        }
                    }
                    break;
                case 32:
                    {
                        int intVal;
                        if (int.TryParse(src.ToString(), out intVal))
                        {
                            return intVal;
                        }
                    }
                    break;
                case 64:
                    {
                        long longVal;
                        if (long.TryParse(src.ToString(), out longVal))
                        {
                            return longVal;
                        }
                    }
                    break;

                case 100:
                    {
                        decimal dVal;
                        if (decimal.TryParse(src.ToString(), out dVal))
                        {
                            return dVal;
                        }
                    }
                    break;
                default:
                    break;
            }

            return null;
        }

        /// <summary>
        /// IntNoNull専用
        /// 他では使用禁止
        /// </summary>
        /// <param name="src"></param>
        /// <param name="baseValue"></param>
        /// <returns></returns>
        public static object ConvertIntNoNull(object src, int baseValue)
        {
            if (src == null)
            {
                // Failure gives 0 instead of null.
                return 0;
            }

            switch (baseValue)
            {
                case 1:
                    {
                        bool boolVal;
                        if (bool.TryParse(src.ToString(), out boolVal))
                        {
                            return boolVal;
                        }
                        else
                        {
                            int tInt;
                            if (int.TryParse(src.ToString(), out tInt))
                            {
                                boolVal = (tInt == 0) ? false : true;
                                return boolVal;
                            }
                        }
                    }
                    break;
                case 8:
                    {
                        byte byteVal;
                        if (byte.TryParse(src.ToString(), out byteVal))
                        {
                            return byteVal;
                        }
                    }
                    break;
                case 16:
                    {
                        short srt16Val;
                        if (short.TryParse(src.ToString(), out srt16Val))
                        {
                            return srt16Val;
                        }
                    }
                    break;
                case 32:
                    {
                        int intVal;
                        if (int.TryParse(src.ToString(), out intVal))
                        {
                            return intVal;
                        }
                    }
                    break;
                case 64:
                    {
                        long longVal;
                        if (long.TryParse(src.ToString(), out longVal))
                        {
                            return longVal;
                        }
                    }
                    break;

                case 100:
                    {
                        decimal dVal;
                        if (decimal.TryParse(src.ToString(), out dVal))
                        {
                            return dVal;
                        }
                    }
                    break;
                default:
                    break;
            }

            // Both fallbacks return a boxed int 0 whatever baseValue is. A caller therefore cannot
            // unbox a failed 64 or 100 result directly as long or decimal.
            return 0;
        }

        public static string CreateDateString(DateTime? dt)
        {
            if (dt == null) return null;

            // The ':' before the milliseconds is the custom time separator, so like the other
            // colons it is replaced by the current culture's TimeSeparator. The hours use the
            // 24-hour clock.
            return ((DateTime)dt).ToString("yyyy-MM-dd HH:mm:ss:fff");
        }

        public static string CreateDateString(DateTime dt)
        {
            return dt.ToString("yyyy-MM-dd HH:mm:ss:fff");
        }

        public static DateTime? ParseDateTime(object ds)
        {
            DateTime date;
            if (ds == null) return null;
            // Null and unparsable values both give null. Parsing uses the current culture.
            if (DateTime.TryParse(ds.ToString(), out date)) return date;

            return null;
        }

        public static DateTime ParseDateTimeNoNull(object ds)
        {
            DateTime date;

            if ((ds == null) || (DateTime.TryParse(ds.ToString(), out date) == false))
            {
                // Returns DateTime.MinValue, which IsDateNull then reports as null.
                date = new DateTime();
                return date;
            }

            return date;
        }

        public static object GetPermissionSerial(List<Lorvolin.PRIVATRA.ICV.BES.Base.Permission> auth)
        {
            if (auth == null)
            {
                return null;
            }

            // Combines every entry without the SystemDeny bit into one flag value. A null list
            // gives null, and an empty list gives Permission.None.
            Lorvolin.PRIVATRA.ICV.BES.Base.Permission ret = Lorvolin.PRIVATRA.ICV.BES.Base.Permission.None;

            foreach (var p in auth)
            {
                if ((p & Lorvolin.PRIVATRA.ICV.BES.Base.Permission.SystemDeny) == 0)
                {
                    ret |= p;
                }
            }

            return ret;
        }

        public static object GetDenyPermissionSerial(List<Lorvolin.PRIVATRA.ICV.BES.Base.Permission> auth)
        {
            if (auth == null)
            {
                return null;
            }

            Lorvolin.PRIVATRA.ICV.BES.Base.Permission ret = Lorvolin.PRIVATRA.ICV.BES.Base.Permission.None;

            foreach (var p in auth)
            {
                if ((p & Lorvolin.PRIVATRA.ICV.BES.Base.Permission.SystemDeny) != 0)
                {
                    // Only entries carrying SystemDeny are used, and that bit is removed, so the
                    // result holds just the denied permission bits. This mirrors how
                    // SetPermissionList encodes denials.
                    ret |= p & ~Lorvolin.PRIVATRA.ICV.BES.Base.Permission.SystemDeny;
                }
            }

            return ret;
        }

        public static void SetPermissionList(long src, long deny, out List<Lorvolin.PRIVATRA.ICV.BES.Base.Permission> list)
        {
            list = new List<Lorvolin.PRIVATRA.ICV.BES.Base.Permission>();
            // When both masks are zero the list stays empty.
            if (src == 0 && deny == 0)
            {
                return;
            }

            // Walks all 64 bit positions from bit 0 upward. A bit set in deny becomes an entry of
            // that bit plus SystemDeny and takes precedence over the same bit in src. For example
            // src 5 (bits 0 and 2) with deny 4 (bit 2) gives Permission 1 and SystemDeny|4.
            // GetPermissionSerial and GetDenyPermissionSerial then recover 1 and 4.
            long mask = 0x0000000000000001;
            while (true)
            {
                if ((deny & mask) != 0)
                {

                    list.Add((Permission)((long)Permission.SystemDeny | mask));
                }
                else if ((src & mask) != 0)
                {
                    list.Add((Permission)mask);
                }

                // Int64.MinValue has only bit 63 set, so this stops after the last bit has been
                // handled. One more shift would give 0, and the loop would never end.
                if (mask == Int64.MinValue) // maks = 1 << 63
                {
                    break;
                }

                mask <<= 1;
            }
        }

        public static int? ConvertInt32Null(object value)
        {
            if (value == null) return null;

            // ConvertInt with 32 yields a boxed int or null, so this cast to int? cannot fail.
            int? int32Val = (int?)BesUtil.ConvertInt(value, 32);
            return int32Val;
        }

        /// <summary>
        /// Objectの値のみを比較する
        /// </summary>
        /// <param name="comp1"></param>
        /// <param name="comp2"></param>
        /// <returns></returns>
        public static bool IsChange(object comp1, object comp2)
        {
            // For object operands this is a reference comparison. Both null counts as unchanged,
            // but two boxed equal numbers are separate objects and are settled by the string
            // comparison below.
            if (comp1 == comp2)
            {
                return false;
            }
            // A difference in null-ness, or string forms that differ ignoring case, is a candidate
            // change. "ABC" against "abc" is therefore unchanged.
            if ((comp1 == null && comp2 != null) ||
               (comp1 != null && comp2 == null) ||
               (string.Compare(comp1.ToString(), comp2.ToString(), true)) != 0)
            {
                DateTime date1, date2;
                // Two strings in different date layouts that parse to the same DateTime are still
                // treated as unchanged.
                if (comp1 != null && comp2 != null &&
                     DateTime.TryParse(comp1.ToString(), out date1) &&
                     DateTime.TryParse(comp2.ToString(), out date2) &&
                     date1 == date2)
                {
                    return false;
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// ローカルドライブおよびネットワークドライブの情報を取得する。
        /// </summary>
        /// <param name="driveInfo">取得したドライブ情報を返却する引数</param>
        /// <param name="ignFolder">除外するルート配下のフォルダ</param>
        /// <param name="lDrive">ローカルドライブの検索条件。検索しない場合は null</param>
        /// <param name="nDrive">ネットワークドライブの検索条件。検索しない場合は null</param>
        /// <param name="err">検索中に失敗した場合のエラー詳細</param>
        /// <param name="noPassClear">フォルダ検索に渡す認証情報の扱い</param>
        /// <returns></returns>
        private static bool GetServerDriveInfo(
            out SrvDriveInfo driveInfo, List<string> ignFolder, LogicalDriveSearchParam.LogicalDrive lDrive,
            LogicalDriveSearchParam.NetworkDrive nDrive, out DBErrorInfo err, bool noPassClear)
        {
            driveInfo = new SrvDriveInfo();
            driveInfo.driveRoot = new List<SrvDriveRoot>();
            err = new DBErrorInfo();
            SrvDriveRoot driveRoot = null;

            // The local part accepts an empty start path or any path that does not begin with
            // "\\". A UNC start path here sets InvalidParam, and the check after this block
            // returns false before the network part runs.
            if (lDrive != null)
            {
                // ローカルストレージの検索指定がある場合
                if (string.IsNullOrEmpty(lDrive.startPath) == true ||
                    lDrive.startPath.IndexOf(@"\\") != 0)
                {
                    // スタートパスが指定されていない場合は、接続されているすべてのドライブを検索する
                    foreach (DriveInfo info in DriveInfo.GetDrives())
                    {
                        // Each drive is wrapped in its own try, so a drive that fails is logged
                        // and left out while the rest are still collected.
                        try
                        {
                            //検索ドライブチェック
                            if ((info.DriveType == DriveType.Fixed ||
                                 info.DriveType == DriveType.Network ||
                                 info.DriveType == DriveType.Removable) &&
                                info.IsReady == true &&
                                (string.IsNullOrEmpty(lDrive.startPath) || // スタートパスが指定されていい
                                 info.Name.Equals(Directory.GetDirectoryRoot(lDrive.startPath), StringComparison.OrdinalIgnoreCase))) // DriveLetter指定
                            {
                                driveRoot = new SrvDriveRoot();
                                driveRoot.driveInfo = new List<SrvDriveElement>();
                                driveRoot.baseInfo = new BaseDriveInfo();
                                driveRoot.baseInfo.availableFreeSpace = info.AvailableFreeSpace;
                                driveRoot.baseInfo.driveFormat = info.DriveFormat;
                                driveRoot.baseInfo.driveType = info.DriveType;
                                driveRoot.baseInfo.name = info.Name;
                                driveRoot.baseInfo.ready = info.IsReady;
                                driveRoot.baseInfo.totalFreeSpace = info.TotalFreeSpace;
                                driveRoot.baseInfo.totalSize = info.TotalSize;
                                driveRoot.baseInfo.volumeLabel = info.VolumeLabel;
                                // The margin is derived from the drive's total size by
                                // GetLibraryMarginBytes.
                                driveRoot.baseInfo.libraryMarginSize = GetLibraryMarginBytes(info.TotalSize);

                                // A hierarchy of 0 records only the drive itself. Null is passed
                                // on as null. A positive value is reduced by one for the folder
                                // search, so 2 becomes 1.
                                if (lDrive.hierarchy == null || lDrive.hierarchy > 0)
                                {
                                    // 配下フォルダのディレクトリ情報のみを取得
                                    if (string.IsNullOrEmpty(lDrive.startPath) == false) // スタートパス指定あり
                                    {
                                        SearchServerFolderInfo(
                                            ref driveRoot.driveInfo, lDrive.startPath, ignFolder,
                                            lDrive.hierarchy == null ? null : (int?)(lDrive.hierarchy - 1) // もう一つ下にいかないと取得できない
                                            , null, null,
                                            out err, noPassClear);
                                    }
                                    else // パス指定なし
                                    {
                                        SearchServerFolderInfo(
                                             ref driveRoot.driveInfo, info.Name, ignFolder,
                                             lDrive.hierarchy == null ? null : (int?)(lDrive.hierarchy - 1) // もう一つ下にいかないと取得できない
                                             , null, null,
                                             out err, noPassClear);
                                    }
                                }
                                // The drive is added even when no folder search ran. err keeps
                                // whatever the folder search last reported.
                                driveInfo.driveRoot.Add(driveRoot);
                            }
                        }
                        catch (Exception e)
                        {
                            BesOutputLog.OutputError(e.Message);
                        }
                    }
                }
                else // ネットワークストレージを指定している場合はエラー
                {
                    err.errID = DBErrorID.InvalidParam;
                }
            }
            if (err.errID != DBErrorID.NULL)
            {
                return false;
            }

            // The network part needs either no start path or a UNC path. A drive-letter path sets
            // InvalidParam.
            if (nDrive != null)
            {
                // ネットワークドライブの検索指定がある
                if (string.IsNullOrEmpty(nDrive.startPath) == true || nDrive.startPath.IndexOf(@"\\") == 0)
                {
                    // スタートパスが指定されていない場合は、ネットワークドライブをすべて検索する
                    string startPath = string.IsNullOrEmpty(nDrive.startPath) ? null : nDrive.startPath.TrimEnd('\\');
                    driveRoot = new SrvDriveRoot();
                    driveRoot.driveInfo = new List<SrvDriveElement>();
                    driveRoot.baseInfo = new BaseDriveInfo();
                    driveRoot.baseInfo.driveType = DriveType.Network;
                    driveRoot.baseInfo.ready = true;
                    if (string.IsNullOrEmpty(startPath))
                    {
                        // パス指定がない場合は、ネットワーク上のコンピュータを取得
                        SearchNetworkPC(ref driveRoot.driveInfo, out err);
                    }
                    else if (startPath.IndexOf(@"\\") == 0 && startPath.IndexOf(@"\", 2) < 0)
                    {
                        // サーバー名が指定されている場合は、サーバー上の共有フォルダを取得
                        driveRoot.baseInfo.name = startPath;
                        // The share listing is made with the request's account and password.
                        GetShareFolder(startPath, ref driveRoot.driveInfo, nDrive.account, nDrive.password, out err);
                    }
                    else if (startPath.IndexOf(@"\\") == 0 && startPath.IndexOf(@"\", 2) >= 0)
                    {
                        //ネットワークストレージのドライブサイズと、検索開始パスを取得
                        ulong freelpBytesAvailable;
                        ulong lptotalNumberOfBytes;
                        ulong lptotalNumberOfFreeBytes;

                        /* ドライブ容量情報取得 */
                        var result = GetDriveSize(startPath, nDrive.account, nDrive.password,
                            out freelpBytesAvailable, out lptotalNumberOfBytes, out lptotalNumberOfFreeBytes);

                        // アクセス拒否
                        if (result == BesErrorID.ErrorPathInvalidAccount)
                        {
                            err.errID = DBErrorID.PathInvalidAccount;
                        }
                        else
                        {
                            /* 初期化 */
                            driveRoot.baseInfo.name = Path.GetPathRoot(startPath);
                            driveRoot.baseInfo.availableFreeSpace = (long)freelpBytesAvailable;
                            driveRoot.baseInfo.totalSize = (long)lptotalNumberOfBytes;
                            driveRoot.baseInfo.totalFreeSpace = (long)lptotalNumberOfFreeBytes;
                            driveRoot.baseInfo.libraryMarginSize = GetLibraryMarginBytes((long)lptotalNumberOfBytes);

                            // 指定パス以下のフォルダを取得
                            SearchServerFolderInfo(ref driveRoot.driveInfo, startPath, null,
                                nDrive.hierarchy == null ? null : (int?)(nDrive.hierarchy - 1), // もう一つ下にいかないと取得できない
                                nDrive.account, nDrive.password,
                                out err, noPassClear);
                        }
                    }
                    else
                    {
                        // パス指定が不正
                        err.errID = DBErrorID.InvalidParam;
                    }

                    // The root is added even when err was set in one of the branches. The method
                    // still returns false in that case.
                    driveInfo.driveRoot.Add(driveRoot);
                }
                else // スタートパス指定でネットワークを指定した場合はエラー
                {
                    err.errID = DBErrorID.InvalidParam;
                }
            }
            if (err.errID != DBErrorID.NULL)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// ネットワーク上のコンピュータを検索する
        /// </summary>
        /// <param name="list">対象となるコンピュータリストを格納した引数</param>
        /// <param name="err">検索に失敗した場合のエラー詳細</param>
        /// <returns></returns>
        private static bool SearchNetworkPC(ref List<SrvDriveElement> list, out DBErrorInfo err)
        {
            err = new DBErrorInfo();
            if (list == null)
            {
                err.errID = DBErrorID.InvalidParam;
                return false;
            }

            IntPtr buff = IntPtr.Zero;
            int totalEntriesRead;
            int totalTotalEntries;
            // 3 combines the workstation and server type flags, so both kinds of machine are
            // listed. A null domain means the default domain, as the error text shows.
            int SV_TYPE_WORKSTATION_SERVER = 3;
            string SV_DOMAIN = null;
            int ResumeHandle0 = 0;
            int ret;
            bool isSucceeded = true;
            Type VarType = typeof(SERVER_INFO_100);
            int TypeSize = Marshal.SizeOf(VarType);


            try
            {
                // prefmaxlen -1 asks for all entries in one buffer, so ResumeHandle0 is never used
                // to continue.
                ret = NetServerEnum(null, 100, out buff, -1, out totalEntriesRead, out totalTotalEntries, SV_TYPE_WORKSTATION_SERVER, SV_DOMAIN, ref ResumeHandle0);
                // A nonzero status records NetworkPCGetErr, but the loop still adds whatever
                // entries were read and isSucceeded stays true. Callers therefore have to check
                // err as well as the return value.
                if (ret != 0)
                {
                    err.err = (string.IsNullOrEmpty(SV_DOMAIN) ? "default(null)" : SV_DOMAIN) + "(" + ret + ")";
                    err.errID = DBErrorID.NetworkPCGetErr;
                }

                for (int i = 0; i < totalEntriesRead; ++i)
                {
                    SrvDriveElement element = new SrvDriveElement();
                    // The entries lie back to back at TypeSize steps. Converting buff with ToInt64
                    // keeps the full address in both 32-bit and 64-bit processes.
                    SERVER_INFO_100 VarResult = (SERVER_INFO_100)Marshal.PtrToStructure(new IntPtr(buff.ToInt64() + ((long)i * TypeSize)), VarType);
                    // The leading "\\" turns each machine name into a UNC server path of the form
                    // GetServerDriveInfo passes to GetShareFolder.
                    element.name = @"\\" + Marshal.PtrToStringUni(VarResult.sv100_name);
                    list.Add(element);
                }
            }
            catch (Exception ex)
            {
                err.err = ex.Message;
                err.errID = DBErrorID.NetworkPCGetErr;
                isSucceeded = false;
            }
            finally
            {
                // The buffer is freed whether enumeration succeeded, reported an error or threw,
                // and only if NetServerEnum actually allocated it.
                if (buff != IntPtr.Zero)
                {
                    NetApiBufferFree(buff);
                }
            }

            return isSucceeded;
        }
    }
}
