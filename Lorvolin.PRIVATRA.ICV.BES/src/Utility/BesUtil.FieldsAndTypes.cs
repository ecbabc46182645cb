/*
 * Supplies a persistent identifier, a check of directories against folders in use, and shared
 * types for BesUtil. GetBesId returns the identifier kept in the settings manager and creates and
 * saves a new GUID the first time. The IsUsingFolder overloads all reach the list version. It
 * takes the active drive paths from IsExcludedFolder and compares each directory with them, both
 * directly and as the local folder behind its UNC share via ConvertLocalPath. Matches are removed
 * from the caller's list. The rest declares static state, the TimeInfo time-zone selector,
 * DataArchiverParam with lazily read settings, and interop structures for network resources and
 * server and share data.
 */
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Management;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Lorvolin.PRIVATRA.ICV.BES.Utility
{
    internal partial class BesUtil
    {
        /// <summary>
        /// A synchronized static method locks on the class, so concurrent first calls cannot each
        /// generate and store a different identifier.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static bool GetBesId(out string id, out BesErrorID ret)
        {
            ret = BesErrorID.ErrorSuccess;
            id = null;

            // The using block disposes the settings manager on every return path.
            using (ISettingsManager settingMgr = CreateBaseInstance.CreateSettingsManager(true))
            {
                OtherSetting otherSet;
                DBErrorInfo dbError;

                ret = settingMgr.GetOtherSetting(out otherSet, out dbError);
                if (false == BesErrorUtl.IsSuccess(ret))
                {
                    return false;
                }

                // A stored identifier is returned as is; a new one is created only when the field
                // is null or empty.
                if (false == String.IsNullOrEmpty(otherSet.besIdentifer))
                {
                    id = otherSet.besIdentifer;
                    return true;
                }

                // The record written back is a fresh OtherSetting holding only the new GUID and an
                // empty StreamingOSDInfo, so the other values that were read are not carried over.
                otherSet = new OtherSetting();
                otherSet.besIdentifer = System.Guid.NewGuid().ToString();
                otherSet.strmOSDInfo = new StreamingOSDInfo();
                ret = settingMgr.SetOtherSetting(otherSet, out dbError);
                if (false == BesErrorUtl.IsSuccess(ret))
                {
                    return false;
                }

                id = otherSet.besIdentifer;
            }
            return true;
        }

        /// <summary>
        /// The shorter overloads delegate to the list version; the single-directory one wraps dir
        /// in a new list, so the caller never sees its removals.
        /// </summary>
        public static bool IsUsingFolder(DirectoryInfo dir)
        {
            return IsUsingFolder(new List<DirectoryInfo>() { dir });
        }
        public static bool IsUsingFolder(List<DirectoryInfo> dirList)
        {
            List<DirectoryInfo> resultList;
            return IsUsingFolder(dirList, out resultList);
        }
        /// <summary>
        /// Returns true when any directory lies under a folder in use and removes those directories
        /// from the list. resultList is the same object as dirList, so the caller's list changes in
        /// place. If the in-use list cannot be read or is empty, the whole list is cleared and true
        /// is returned. Example: roots [D:\Rec] and dirs [D:\Rec\A, E:\X] leave [E:\X] and return
        /// true.
        /// </summary>
        public static bool IsUsingFolder(List<DirectoryInfo> dirList, out List<DirectoryInfo> resultList)
        {
            bool IsUsingFolder = false;
            resultList = dirList;

            List<string> excludeList;
            if (false == BesErrorUtl.IsSuccess(IsExcludedFolder(out excludeList))
                || excludeList.Count() == 0)
            {
                resultList.Clear();
                return true;
            }

            List<DirectoryInfo> removeDirList = new List<DirectoryInfo>();
            foreach (string excludeRoot in excludeList)
            {
                foreach (DirectoryInfo dir in dirList)
                {
                    // Matching is a case-sensitive prefix test on the full path; a match skips the
                    // UNC conversion below for that directory.
                    if ((dir.FullName.StartsWith(excludeRoot) && dir.FullName.Contains(excludeRoot)))
                    {
                        IsUsingFolder = true;
                        removeDirList.Add(dir);
                        continue;
                    }

                    // A UNC directory is also compared in its local form on the sharing host, so
                    // \\srv\rec\cam1 can match a root such as D:\Rec.
                    string convertFullName = ConvertLocalPath(dir.FullName);
                    if (false == String.IsNullOrEmpty(convertFullName)
                        && (convertFullName.StartsWith(excludeRoot) && convertFullName.Contains(excludeRoot)))
                    {
                        IsUsingFolder = true;
                        removeDirList.Add(dir);
                        continue;
                    }
                }
            }
            // Removal waits until both loops end so dirList is not changed while being enumerated;
            // a directory matched by several roots appears more than once in removeDirList, and
            // RemoveAll still removes it.
            resultList.RemoveAll(removeDirList.Contains);
            return IsUsingFolder;
        }

        /// <summary>
        /// 　BESで使用中のフォルダ取得
        /// </summary>
        /// <param name="excludeList">使用中のフォルダ取得(読み込み専用のドライブを除く)</param>
        private static BesErrorID IsExcludedFolder(out List<string> excludeList)
        {
            DBErrorInfo syserr;
            // ret starts as a drive-search error, so success is reported only after SearchDrive
            // has run and succeeded.
            BesErrorID ret = BesErrorID.ErrorSettingDriveSearch;

            const string CANNOT_GET_INFO = "<RES>BESExtendServerClass.Basic.CannotGetInformation";

            DriveSearchParam execParam = new DriveSearchParam();
            excludeList = new List<string>();

            ISettingsManager settingMgr = CreateBaseInstance.CreateSettingsManager(true);
            try
            {
                DriveSearchResult execResult;
                // Searches active drives under system ID 0 with a fixed attribute mask.
                execParam.attribute = (DriveAttribute)351;
                execParam.sysID = (short)0;
                execParam.status = DriveStatus.Active;

                ret = settingMgr.SearchDrive(execParam, out execResult, out syserr);
                // A successful search that finds no drives is also logged and returns its success
                // code with an empty list, which IsUsingFolder treats like a failure.
                if (false == BesErrorUtl.IsSuccess(ret) || execResult.info.Count == 0)
                {
                    //イベントログ出力
                    BesOutputLog.OutputElseEventLog(BesOutputLog.StringList(
                                                    BesOutputLog.StringFormat(CANNOT_GET_INFO, syserr.errID),
                                                    syserr.err), false);
                    return ret;
                }
                // Each drive contributes its own FullPath followed by the FullPath of each of its
                // sub-drives.
                for (int i = 0; i < execResult.info.Count; i++)
                {
                    excludeList.Add(execResult.info[i].FullPath);
                    for (int j = 0; j < execResult.info[i].SubDrives.Count; j++)
                    {
                        excludeList.Add(execResult.info[i].SubDrives[j].FullPath);
                    }
                }
            }
            finally
            {
                // Disposal sits in finally so the manager is released on the early return and on
                // exceptions.
                if (null != settingMgr)
                {
                    settingMgr.Dispose();
                }
            }
            return ret;
        }

        /// <summary>
        /// Turns a UNC path into the local folder on the sharing host: it asks that host's WMI
        /// Win32_Share class for the share's path and appends the remaining segments. E.g.
        /// \\srv\rec\cam1, with share rec at D:\Rec, gives D:\Rec\cam1. Fewer than two segments, or
        /// any exception such as an unreachable host, gives an empty string.
        /// </summary>
        private static string ConvertLocalPath(string uncPath)
        {
            try
            {
                // Removing every double backslash strips the UNC prefix before the path is split
                // into server, share and subfolders.
                uncPath = uncPath.Replace(@"\\", "");
                String[] result = uncPath.Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);
                if (result.Length < 2) return String.Empty;

                ManagementScope scope = new ManagementScope(@"\\" + result[0] + @"\root\cimv2");
                // Single quotes in the share name are escaped so the name stays inside the WQL
                // string literal.
                string shareName = result[1].Replace("'", "\\'");
                SelectQuery query = new SelectQuery("Select * From Win32_Share Where Name = '" + shareName + "'");
                ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, query);
                String localPath = String.Empty;
                // If several shares match, the last one's path is kept.
                foreach (ManagementObject share in searcher.Get())
                {
                    localPath = share["path"].ToString();
                }

                if (result.Length > 2)
                {
                    for (int i = 2; i < result.Length; i++)
                    {
                        // A separator is added only when the path does not already end with one,
                        // so a share at D:\ gives D:\cam1.
                        localPath = localPath.EndsWith(@"\") ? (localPath + result[i]) : (localPath + @"\" + result[i]);
                    }
                }
                return localPath;
            }
            catch (Exception)
            {
                return String.Empty;
            }
        }

        private static int bufSize = -1;
        private static int waitTime = -1;
        private static int specifiedNumOfSleep = -1;
        private static bool? isCopy = null;

        /// <summary>
        /// Dictionary is not thread-safe, so concurrent access to ReLoginDriveDict needs a lock
        /// such as LoginDriveLockObject.
        /// </summary>
        private static Dictionary<string, ReLoginDriveInfo> ReLoginDriveDict = new Dictionary<string, ReLoginDriveInfo>();
        private static Object LoginDriveLockObject = new Object();

        private static Object pollLock = new object();
        //仮ドライブ情報保管用クラス
        private class ReLoginDriveInfo
        {
            //ルートディレクトリ(c:\\test 等)
            internal string _Root { get; private set; }
            //"AFC"等
            internal string _Account { get; private set; }
            //"AFC"に対応する"password"等
            internal string _Passwd { get; private set; }
            //再ログインに使用されるユーザ“AFC”等
            internal string _NewAccount { get; private set; }

            /// <summary>
            /// Values are stored as given with no checks; the private setters leave each instance
            /// read-only after construction.
            /// </summary>
            internal ReLoginDriveInfo(string root, string account, string passwd, string newAccount)
            {
                _Root = root;
                _Account = account;
                _Passwd = passwd;
                _NewAccount = newAccount;
            }
        }


        private class TimeInfo
        {

            /// <summary>
            /// Finds the table row whose first entry equals the runtime type name of enumValue,
            /// then looks for target in the rest of that row; a hit at index n sets enumValue to n
            /// - 1. E.g. SystemV/PST8 sits at index 4 and gives 3, PacificStandardTime. A missing
            /// row or value returns false and leaves enumValue unchanged. The unboxing cast needs
            /// EnumType's underlying type to be int.
            /// </summary>
            public static bool StringToEnum<EnumType>(
                string target,
                ref EnumType enumValue)
            {

                for (int index_li = 0; index_li < table.Length; index_li++)
                {
                    if (table[index_li][0] == enumValue.GetType().Name)
                    {
                        for (int index_n = 1; index_n < table[index_li].Length; index_n++)
                        {
                            if (table[index_li][index_n] == target)
                            {
                                enumValue = (EnumType)(object)(index_n - 1);
                                return true;
                            }
                        }

                        // Only the first row with a matching name is searched; the loop does not
                        // go on to later rows.
                        return false;
                    }
                }

                return false;

            }

            /// <summary>
            /// Member order must stay in step with the table row and with the list built in the
            /// constructor, since indexes and enum values are used interchangeably.
            /// </summary>
            public enum TimeZoneValue
            {
                HawaiiStandardTime,
                YukonStandardTime,
                YukonDaylightSavingTime,
                PacificStandardTime,
                PacificDaylightSavingTime
                ,
                MountainStandardTime,
                MountainDaylightSavingTime,
                CentralStandardTime,
                CentralDaylightSavingTime,
                EasternStandardTime
                ,
                EasternDaylightSavingTime,
                AtlanticStandardTime,
                AtlanticDaylightSavingTime,
                AsiaTokyo
            }

            /// <summary>
            /// After the type name, the entries follow TimeZoneValue order, one for each of its 14
            /// members.
            /// </summary>
            private static string[][] table = 
                {
                    new string[]{
                            "TimeZoneValue",
                            "SystemV/HST10",
                            "SystemV/YST9",
                            "SystemV/YST9YDT",
                            "SystemV/PST8",
                            "SystemV/PST8PDT",
                            "SystemV/MST7",
                            "SystemV/MST7MDT",
                            "SystemV/CST6",
                            "SystemV/CST6CDT",
                            "SystemV/EST5",
                            "SystemV/EST5EDT",
                            "SystemV/AST4",
                            "SystemV/AST4ADT",
                            "Asia/Tokyo"          },
                };

            /// <summary>
            /// Holds a pair of display names and a time-difference string; every setter turns null
            /// into an empty string, so the properties never return null.
            /// </summary>
            public class TimeZoom
            {

                public string ShortAreaName
                {
                    get
                    {
                        return shortAreaName;
                    }
                    set
                    {
                        shortAreaName = (value == null) ? "" : value;
                    }

                }

                public string LongAreaName
                {
                    get
                    {
                        return longAreaName;
                    }
                    set
                    {
                        longAreaName = (value == null) ? "" : value;
                    }

                }

                public string TimeDifference
                {
                    get
                    {
                        return timeDifference;
                    }
                    set
                    {
                        timeDifference = (value == null) ? "" : value;
                    }

                }

                private string shortAreaName = "";
                private string longAreaName = "";
                private string timeDifference = "";

                public TimeZoom()
                {
                }

                /// <summary>
                /// Assigns through the properties so null arguments are stored as empty strings.
                /// </summary>
                public TimeZoom(string shortName, string longName, string td)
                {
                    ShortAreaName = shortName;
                    LongAreaName = longName;
                    TimeDifference = td;
                }

            }

            public enum FilenameRule
            {
                WorldTime = 0,
                LocalTime
            }

            /// <summary>
            /// selectTimeZoneIndex and timeZone are kept in step as an index and an enum value;
            /// both start at 0, Hawaii.
            /// </summary>
            private TimeZoom[] timeZoneList;
            private int selectTimeZoneIndex;
            private FilenameRule timeSelect;
            private TimeZoneValue timeZone;

            public TimeInfo()
            {
                // The 14 entries follow TimeZoneValue order, which lets CurrentTimeZone turn a
                // list index into an enum value by a cast.
                timeZoneList = new TimeZoom[14]{
                    new TimeZoom("Hawaii","Hawaii Standard Time", "STD+10:00:00"),
                    new TimeZoom("Yukon","Yukon Standard Time", "STD+09:00:00"),
                    new TimeZoom("Yukon DST","Yukon Daylight Saving Time", "STD+09:00:00DST+08:00:00_M03.2.0/02:00:00_M11.1.0/02:00:00"),
                    new TimeZoom("Pacific","Pacific Standard Time", "STD+08:00:00"),
                    new TimeZoom("Pacific DST","Pacific Daylight Saving Time", "STD+08:00:00DST+07:00:00_M03.2.0/02:00:00_M11.1.0/02:00:00"),
                    new TimeZoom("Mountain","Mountain Standard Time", "STD+07:00:00"),
                    new TimeZoom("Mountain DST","Mountain Daylight Saving Time", "STD+07:00:00DST+06:00:00_M03.2.0/02:00:00_M11.1.0/02:00:00"),
                    new TimeZoom("Central","Central Standard Time", "STD+06:00:00"),
                    new TimeZoom("Central DST","Central Daylight Saving Time", "STD+06:00:00DST+05:00:00_M03.2.0/02:00:00_M11.1.0/02:00:00"),
                    new TimeZoom("Eastern","Eastern Standard Time", "STD+05:00:00"),
                    new TimeZoom("Eastern DST","Eastern Daylight Saving Time", "STD+05:00:00DST+04:00:00_M03.2.0/02:00:00_M11.1.0/02:00:00"),
                    new TimeZoom("Atlantic","Atlantic Standard Time", "STD+04:00:00"),
                    new TimeZoom("Atlantic DST","Atlantic Daylight Saving Time", "STD+04:00:00DST+03:00:00_M03.2.0/02:00:00_M11.1.0/02:00:00"),
                    new TimeZoom("Asia Tokyo","Asia Tokyo", "STD-09:00:00")
                };
            }

            public TimeZoom[] TimeZoneList
            {
                // Replacing the list resets the selection to index 0 and Hawaii only when the list
                // is null or too short for the current index; otherwise the index is kept.
                set
                {
                    timeZoneList = value;

                    if ((null == timeZoneList)
                            ||
                            (timeZoneList.Length <= selectTimeZoneIndex)
                        )
                    {
                        selectTimeZoneIndex = 0;
                        timeZone = TimeZoneValue.HawaiiStandardTime;
                    }
                }
                get
                {
                    return timeZoneList;
                }
            }

            public TimeZoom CurrentTimeZone
            {
                get
                {
                    if (null == timeZoneList)
                    {
                        return null;
                    }

                    return timeZoneList[selectTimeZoneIndex];
                }
                // Selects the first list entry whose three strings all equal those of value; with
                // no match, or with no list, the selection is unchanged. value must not be null
                // when the list has entries.
                set
                {
                    if (null == timeZoneList)
                    {
                        return;
                    }

                    for (int loopCount = 0; loopCount < timeZoneList.Length; loopCount++)
                    {
                        if (
                            (timeZoneList[loopCount].LongAreaName == value.LongAreaName)
                            &&
                            (timeZoneList[loopCount].ShortAreaName == value.ShortAreaName)
                            &&
                            (timeZoneList[loopCount].TimeDifference == value.TimeDifference)
                            )
                        {
                            selectTimeZoneIndex = loopCount;
                            // The enum value comes from casting the index, so it is right only
                            // while the list order matches TimeZoneValue.
                            timeZone = (TimeZoneValue)(loopCount);
                            break;
                        }
                    }
                }
            }

            public TimeZoneValue TimeZone
            {
                set
                {
                    if (null == timeZoneList)
                    {
                        return;
                    };

                    // Values beyond the list length are ignored; e.g. AsiaTokyo, 13, needs a list
                    // of at least 14 entries.
                    if (timeZoneList.Length <= (int)value)
                    {
                        return;
                    }

                    timeZone = value;
                    selectTimeZoneIndex = (int)value;
                }
                get
                {
                    return timeZone;
                }
            }

            public FilenameRule TimeSelect
            {
                set
                {
                    timeSelect = value;
                }
                get
                {
                    return timeSelect;
                }

            }

        }

        /// <summary>
        /// Each getter reads its value once through BesUtil.ReadDataArchiverParamIntValue and
        /// caches it, or uses a default when the read fails: DeleteCount 5000, FilesInEvent 10,
        /// UpdateOfEvent 5. A negative value, whether set or read, counts as not loaded, so the
        /// next get reads again.
        /// </summary>
        public class DataArchiverParam
        {
            private int _deleteCount = -1;
            public int DeleteCount
            {
                get
                {
                    if (0 > this._deleteCount)
                    {
                        int deleteCount;
                        if (true == BesUtil.ReadDataArchiverParamIntValue("DeleteCount", out deleteCount))
                        {
                            this._deleteCount = deleteCount;
                        }
                        else
                        {
                            this._deleteCount = 5000;
                        }
                    }

                    return this._deleteCount;
                }
                set
                {
                    this._deleteCount = value;
                }
            }

            private int _filesinEvent = -1;
            public int FilesInEvent
            {
                get
                {
                    if (0 > this._filesinEvent)
                    {
                        int filesinEvent;
                        if (true == BesUtil.ReadDataArchiverParamIntValue("FilesInEvent", out filesinEvent))
                        {
                            this._filesinEvent = filesinEvent;
                        }
                        else
                        {
                            this._filesinEvent = 10;
                        }
                    }

                    return this._filesinEvent;
                }
                set
                {
                    this._filesinEvent = value;
                }
            }

            private int _updateofEvent = -1;
            public int UpdateOfEvent
            {
                get
                {
                    if (0 > this._updateofEvent)
                    {
                        int updateofEvent;
                        if (true == BesUtil.ReadDataArchiverParamIntValue("UpdateOfEvent", out updateofEvent))
                        {
                            this._updateofEvent = updateofEvent;
                        }
                        else
                        {
                            this._updateofEvent = 5;
                        }
                    }

                    return this._updateofEvent;
                }
                set
                {
                    this._updateofEvent = value;
                }
            }

        }

        #region LightMonitor構造体

        //common
        // 共通構造体パラメータ
        [StructLayout(LayoutKind.Sequential)]
        internal struct NETRESOURCE
        {
            /// <summary>
            /// Fields are marshalled by position, so their order and types must match the native
            /// NETRESOURCE layout: four integers, then four pointers to UTF-16 strings.
            /// </summary>
            public int dwScope;
            public int dwType;
            public int dwDisplayType;
            public int dwUsage;
            [MarshalAs(UnmanagedType.LPWStr)]
            public String lpLocalName;
            [MarshalAs(UnmanagedType.LPWStr)]
            public String lpRemoteName;
            [MarshalAs(UnmanagedType.LPWStr)]
            public String lpComment;
            [MarshalAs(UnmanagedType.LPWStr)]
            public String lpProvider;
        }

        /// <summary>
        /// Bit values for server-type masks. XENIX_SERVER and SERVER_UNIX share 0x800, so turning
        /// that value into text can give either name, and with no Flags attribute a combined mask
        /// prints as a number.
        /// </summary>
        enum ServerType : uint
        {
            SV_TYPE_WORKSTATION = 0x000001, // Windows NT ワークステーションまたは Windows 95 を実行しているすべてのコンピュータ。
            SV_TYPE_SERVER = 0x000002,  // Windows NT サーバーを実行しているすべてのコンピュータ。この引数を指定すると、ドメイン コントローラ (SV_TYPE_DOMAIN_CTRL または SV_TYPE_DOMAIN_BAKCTRL) を除くすべてのサーバーを含めるには不十分です。
            SV_TYPE_SQLSERVER = 0x000004,   // SQL サーバーのインスタンスを実行しているすべてのノード。
            SV_TYPE_DOMAIN_CTRL = 0x000008, // プライマリ ドメイン コントローラを実行しているすべての Windows NT 以降のコンピュータ。
            SV_TYPE_DOMAIN_BAKCTRL = 0x000010,   // バックアップ ドメイン コントローラを実行しているすべての Windows NT 以降のコンピュータ。
            SV_TYPE_TIME_SOURCE = 0x000020, // 信号を実行しているすべての Windows NT 時刻 プロトコルコンピュータ。 
            SV_TYPE_AFP = 0x000040, // ファイル サーバー用アップル プロトコル
            SV_TYPE_NOVELL = 0x000080,  // Novell サーバーのすべての Windows NT 以降のコンピュータ。
            SV_TYPE_DOMAIN_MEMBER = 0x000100,   // Windows NT サーバーであるすべてのドメイン メンバ サーバー。
            SV_TYPE_PRINTQ_SERVER = 0x000200,  // 共有印刷キューを実行しているすべての Windows NT 以降のコンピュータ。
            SV_TYPE_DIALIN_SERVER = 0x000400,  // リモート アクセス サーバーまたは稼働しているすべてのコンピュータとダイアルアップ ネットワーク サーバー サービス。
            SV_TYPE_XENIX_SERVER = 0x000800,   // Xenix サーバーのすべての Windows NT 以降のコンピュータ。
            SV_TYPE_SERVER_UNIX = 0x000800,
            SV_TYPE_NT = 0x001000,  // Windows NT ワークステーションまたはサーバーのすべての Windows NT 以降のコンピュータ。
            SV_TYPE_WFW = 0x002000, // Windows for Workgroups を実行しているすべてのコンピュータ。
            SV_TYPE_SERVER_MFPN = 0x004000, // ファイルとプリント サーバー用 Microsoft のクライアントを実行しているすべてのコンピュータ。
            SV_TYPE_SERVER_NT = 0x008000,   // Windows NT サーバーではなく、ドメイン メンバのサーバーまたはドメイン コントローラでないすべての Windows NT 以降のサーバー。
            SV_TYPE_POTENTIAL_BROWSER = 0x010000,   // 潜在的なブラウザを実行しているすべてのコンピュータ。
            SV_TYPE_BACKUP_BROWSER = 0x020000,  // バックアップ ブラウザを実行しているすべてのコンピュータ。
            SV_TYPE_MASTER_BROWSER = 0x040000,  // マスター ブラウザを実行しているすべてのコンピュータ。
            SV_TYPE_DOMAIN_MASTER = 0x080000,   // DomainAnnouncement を管理するすべてのコンピュータ。
            SV_TYPE_WINDOWS = 0x400000, // Windows を実行しているすべてのコンピュータ。
            SV_TYPE_CLUSTER_NT = 0x1000000,
            SV_TYPE_TERMINALSERVER = 0x2000000,
            SV_TYPE_CLUSTER_VS_NT = 0x4000000,
            SV_TYPE_DCE = 0x10000000,   // DCE を実行しているすべてのコンピュータ。
            SV_TYPE_ALTERNATE_XPORT = 0x20000000,
            SV_TYPE_LOCAL_LIST_ONLY = 0x40000000,
            SV_TYPE_DOMAIN_ENUM = 0x80000000,   // ドメイン コントローラを実行しているすべてのコンピュータ。
            SV_TYPE_ALL = 0xFFFFFFFF    // ネットワーク上で稼動する、すべてのサーバー。
        }


        // TYPE 1 のサーバー情報パラメータ (Lan Manager 2.0 以降)
        // SERVER_INFO_100
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct SERVER_INFO_100
        {
            /// <summary>
            /// sv100_name is a pointer, not a string: copy the text out, for example with
            /// Marshal.PtrToStringUni, while the native buffer it points into is still allocated.
            /// </summary>
            public uint sv100_platform_id;
            public IntPtr sv100_name;
        }

        // 共有情報パラメータ
        // Share
        [StructLayout(LayoutKind.Sequential)]
        private struct SHARE_INFO_1
        {
            /// <summary>
            /// The name and remark are native string pointers that need the same copying before
            /// their buffer is freed; shi1_type holds the raw type value.
            /// </summary>
            public System.IntPtr shi1_netname;
            public uint shi1_type;
            public System.IntPtr shi1_remark;
        }

        public class MSAz_FileInfo
        {
            /// <summary>
            /// Stays DateTime.MinValue until assigned.
            /// </summary>
            public DateTime CreationTime;
        }
        #endregion

    }

}
