/*
 * Plays back recorded video files held on this PC through a player API object addressed by a
 * string key, and supplies the comparers used to order stream file lists by the time encoded in
 * their paths. The constructor settles the player version and appends it to the key. ChangeMode
 * creates the player instance when leaving disconnect mode and calls FinalizeArchiveMode when
 * leaving archive mode. Playback, snapshot, officer and case-number calls first pass
 * checkArchiveFile, which needs archive mode and a selected file. Case numbers and classify data
 * are read from and written to bookmark XML files, and imports copy files on a background thread
 * that a shared volatile flag stops between files.
 */
using Microsoft.Win32;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.COMMON;
using static Lorvolin.PRIVATRA.ICV.COMMON.Utility;
using Lorvolin.PRIVATRA.ICV.EventPathLib;
using Lorvolin.PRIVATRA.ICV.SDK;
using Lorvolin.PRIVATRA.ICV.Utility;
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml;
using System.Collections;
using System.Collections.Generic;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// Holds the comparers. StreamFiles are ordered by a timestamp parsed from the parent folder
    /// name, plus a small millisecond offset taken from the file name so that files from the same
    /// second still differ. Plain strings are ordered with string.Compare. In every comparer, null
    /// or empty entries go last when ascending and first when descending.
    /// </summary>
    internal static class SortUtl
    {
        /// <summary>
        /// ファイル名から日時を取得。可読性護持のため、以下の条件を満たすことを想定する
        /// model.year>=2012 &&
        /// 1 &lt;= LM &lt;= 12 &&
        /// 1 &lt;= LD &lt;= DateTime.DaysInMonth(model.year, LM) &&
        /// 0 &lt;= LT &lt;= 23 &&
        /// 0 &lt;= LN &lt;= 59 &&
        /// 0 &lt;= LS &lt;= 59)
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="timeZone"></param>
        /// <param name="dt"></param>
        /// <returns></returns>
        private static ResultCode GetLocalTimeFromFilePath(string filePath, string timeZone, out DateTime dt)
        {
            // Any failure, such as a path too short for the fixed offsets, non-digit characters or
            // an impossible date part, ends in the catch and returns FatalError with a default dt.
            try
            {
                // The timestamp sits in the parent folder's name, not the file name, so the code
                // looks for the last '/' and then for the one before it.
                int pos = filePath.LastIndexOf('/');
                if (pos == -1)
                {
                    dt = default(DateTime);
                    return ResultCode.FatalError;
                }
                // The backward search starts at pos - 1, which skips the file name's own slash.
                // pos ends on the slash that opens the folder segment, and every offset below is
                // counted from it.
                pos = filePath.LastIndexOf('/', pos - 1);
                if (pos == -1)
                {
                    dt = default(DateTime);
                    return ResultCode.FatalError;
                }
                // Offsets from pos: characters 1-4 are the year, 5-6 the month, 7-8 the day, 9 is
                // skipped, 10-11 the hour, 12-13 the minute, 14-15 the second, and 16 is the
                // local-time flag. A folder named in the shape YYYYMMDD_hhmmssL parses into those
                // fields and carries the flag.
                int year = int.Parse(filePath.Substring(pos + 1, 4));
                int month = int.Parse(filePath.Substring(pos + 5, 2));
                int day = int.Parse(filePath.Substring(pos + 7, 2));
                int hour = int.Parse(filePath.Substring(pos + 10, 2));
                int min = int.Parse(filePath.Substring(pos + 12, 2));
                int sec = int.Parse(filePath.Substring(pos + 14, 2));

                // The offset is at most 100 + 100 + 10 = 210 ms, so it always stays inside the
                // millisecond range that DateTime accepts.
                int msec = GetAddMsecWhenSortDuplicationAVFile(filePath);

                // DateTime rejects impossible combinations, such as month 13 or day 31 in a 30-day
                // month. The exception lands in the catch and the method returns FatalError.
                dt = new DateTime(year, month, day, hour, min, sec, msec);

                // 'l'/'L' が付いていればローカル時刻表記なので変換しない
                if (filePath[pos + 16] != 'l' && filePath[pos + 16] != 'L')
                {
                    // Without the flag the folder time counts as UTC and is shifted into timeZone,
                    // so files named in UTC and files named in local time are compared on the same
                    // clock.
                    dt = TimeZoneInfoEx.ConvertTimeFromUtc(dt, timeZone);
                }
            }
            catch
            {
                dt = default(DateTime);
                return ResultCode.FatalError;
            }
            return ResultCode.Success;
        }

        /// <summary>
        /// 同時刻のファイルをソートで区別するために加算するミリ秒を返す。
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        private static int GetAddMsecWhenSortDuplicationAVFile(string url)
        {
            // The sum has three parts: 100 when the file name's 7th character is 'l', (d + 1) * 10
            // when its 8th character is a digit d, and n + 1 for the digit n right after the first
            // "slot" in the path. Example: a 7th character 'l', an 8th character '3' and "slot1"
            // give 100 + 40 + 2 = 142 ms.
            int calc = 0;
            // Lowercasing lets the 'l' test also match 'L', and lets "slot" match in any case.
            string path = url.ToLower();
            try
            {
                // idxSlash + 1 is the first character of the file name, so idxSlash + 7 and
                // idxSlash + 8 are its 7th and 8th characters.
                int idxSlash = path.LastIndexOf("/");

                // Only the 7th character is bounds-checked. A name too short for the 8th character
                // throws on the next test and ends in the catch.
                if (idxSlash + 7 < path.Length)
                {
                    if (path[idxSlash + 7] == 'l')
                    {
                        calc += (100);
                    }
                }

                if ('0' <= path[idxSlash + 8] && path[idxSlash + 8] <= '9')
                {
                    int day = path[idxSlash + 8] - '0';
                    // Digit 0 still adds 10, so a leading digit always changes the offset. Digits
                    // 0-9 add 10-100 ms.
                    calc += (day + 1) * 10;
                }

                // Only one character after "slot" is read, so slots 0-9 add 1-10 ms.
                int idxMount = path.IndexOf("slot") + 4;
                int slotNo = int.Parse(path.Substring(idxMount, 1));
                calc += (slotNo + 1	);
            }
            catch
            {
                // Any exception throws away the parts already added and returns 0, so a malformed
                // name sorts on its folder time alone.
                calc = 0;
            }
            return calc;
        }

        /// <summary>
        /// 昇順ソートの比較関数
        /// </summary>
        public class StreamsAscendingComparer : IComparer
        {
            /// <summary>
            /// The zone handed to TimeZoneInfoEx.ConvertTimeFromUtc for folders named in UTC. It is
            /// fixed for the life of the comparer.
            /// </summary>
            private string timeZone;
            public StreamsAscendingComparer(string timeZone)
            {
                this.timeZone = timeZone;
            }
            /// <summary>
            /// Called through the non-generic IComparer, so both arguments are cast to StreamFiles.
            /// An object of another type throws, and the catch reports the pair as equal.
            /// </summary>
            public int Compare(object x, object y)
            {
                try
                {
                    // A null or empty StreamFile sorts after every real file, and two of them
                    // count as equal.
                    if (string.IsNullOrEmpty(((StreamFiles)x).StreamFile) && string.IsNullOrEmpty(((StreamFiles)y).StreamFile)) return 0;
                    if (string.IsNullOrEmpty(((StreamFiles)x).StreamFile)) return 1;
                    if (string.IsNullOrEmpty(((StreamFiles)y).StreamFile)) return -1;

                    DateTime xt;
                    // A path whose time cannot be parsed throws here on purpose, so the catch
                    // treats that pair as equal rather than failing the whole sort.
                    if (SortUtl.GetLocalTimeFromFilePath(((StreamFiles)x).StreamFile, this.timeZone, out xt) != ResultCode.Success) throw new Exception();

                    DateTime yt;
                    if (SortUtl.GetLocalTimeFromFilePath(((StreamFiles)y).StreamFile, this.timeZone, out yt) != ResultCode.Success) throw new Exception();

                    if (xt == yt)
                    {
                        // For the same timestamp, offset included, the tie is broken
                        // case-insensitively on the file name without its extension.
                        return string.Compare(Path.GetFileNameWithoutExtension(((StreamFiles)x).StreamFile),
                                              Path.GetFileNameWithoutExtension(((StreamFiles)y).StreamFile), true);
                    }
                    else if (xt < yt)
                    {
                        return -1;
                    }
                    else
                    {
                        return 1;
                    }
                }
                catch
                {
                    // Every error, including a bad cast, becomes 0, so one malformed entry never
                    // makes the sort throw.
                    return 0;
                }
            }
        }
        /// <summary>
        /// 降順ソートの比較関数
        /// </summary>
        public class StreamsDescendingComparer : IComparer
        {
            private string timeZone;
            public StreamsDescendingComparer(string timeZone)
            {
                this.timeZone = timeZone;
            }
            public int Compare(object x, object y)
            {
                try
                {
                    // Same rules as the ascending comparer with the direction reversed. An empty
                    // StreamFile here sorts before real files.
                    if (string.IsNullOrEmpty(((StreamFiles)x).StreamFile) && string.IsNullOrEmpty(((StreamFiles)y).StreamFile)) return 0;
                    if (string.IsNullOrEmpty(((StreamFiles)x).StreamFile)) return -1;
                    if (string.IsNullOrEmpty(((StreamFiles)y).StreamFile)) return 1;

                    DateTime xt;
                    if (SortUtl.GetLocalTimeFromFilePath(((StreamFiles)x).StreamFile, this.timeZone, out xt) != ResultCode.Success) throw new Exception();

                    DateTime yt;
                    if (SortUtl.GetLocalTimeFromFilePath(((StreamFiles)y).StreamFile, this.timeZone, out yt) != ResultCode.Success) throw new Exception();

                    // Equal times return 0 with no file-name tie-break, unlike the ascending
                    // comparer, so entries with the same time keep whatever relative order the
                    // sort produces.
                    if (xt == yt)
                    { return 0; }
                    else if (xt < yt)
                    { return 1; }
                    else
                    { return -1; }
                }
                catch
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// 昇順ソートの比較関数
        /// </summary>
        public class StringAscendingComparer : IComparer
        {
            public int Compare(object x, object y)
            {
                // Null and empty count alike and sort last. Otherwise string.Compare decides under
                // the current culture.
                if (string.IsNullOrEmpty((string)x) && string.IsNullOrEmpty((string)y)) return 0;
                if (string.IsNullOrEmpty((string)x)) return 1;
                if (string.IsNullOrEmpty((string)y)) return -1;

                return string.Compare((string)x, (string)y);
            }
        }
        /// <summary>
        /// 降順ソートの比較関数
        /// </summary>
        public class StringDescendingComparer : IComparer
        {
            public int Compare(object x, object y)
            {
                // Empties sort first, and the arguments are swapped in string.Compare to reverse
                // the order.
                if (string.IsNullOrEmpty((string)x) && string.IsNullOrEmpty((string)y)) return 0;
                if (string.IsNullOrEmpty((string)x)) return -1;
                if (string.IsNullOrEmpty((string)y)) return 1;

                return string.Compare((string)y, (string)x);
            }
        }
    }

    /// <summary>
    /// Player control for files opened on this PC. One object moves between disconnect mode and
    /// archive mode and holds the player version, the suffixed key, the channel lists, the file
    /// caches and the import thread. Every player call goes through inCarVideoX, using either
    /// actXKey or the key returned by activeActXKey().
    /// </summary>
    public class VpuControlAVV : VpuControlBase, IVpuControl, IView, IDisposable, ILiveOperation, IMetaInformation, IExternalInput, ISnapShot, IFileOperation
    {
        /// <summary>取込み(コピー)を行うスレッド</summary>
        private Thread importThread;

        /// <summary>取込みの中止を指示されたか(次のファイルへ進む前に見る)</summary>
        private volatile bool stopImport;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="client"></param>
        /// <param name="playFiles"></param>
        /// <param name="actXApi"></param>
        /// <param name="actXKey"></param>
        /// <param name="viewInfoMain"></param>
        /// <param name="viewInfoSub"></param>
        /// <param name="res"></param>
        public VpuControlAVV(ClientType client,
                                out ResultCode res,
                                StreamFiles playFiles,
                                bool isBWC,
                                IICVActiveXAPI actXApi,
                                string actXKey,
                                FEDef.VideoViewInfo viewInfoMain,
                                FEDef.VideoViewInfo viewInfoSub)
        {
            // res starts as Success and only the outer catch changes it, to Error. No exception
            // escapes the constructor, so callers must check res before using the object.
            res = ResultCode.Success;
            try
            {
                this.clientType = client;
                log = FECommon.GetLogging();
                // A new object starts disconnected. The player instance is created later, by
                // ChangeMode.
                mode = InternalMode.DISCONNECT_MODE;

                string file = string.Empty;
                string metaFile = string.Empty;
                // A null playFiles leaves both paths empty, and those empty paths are what the
                // version check below receives.
                if (playFiles != null)
                {
                    file = playFiles.StreamFile;
                    metaFile = playFiles.MetaFile;
                }
                // Body-worn camera footage is detected from the caller's flag, from the file
                // itself, or from a name ending in "w.mp4"; the BWC USB caller opens a body-worn
                // camera's folder, with or without a start file.
                bool isBWCFromArduino = isBWC || FECtrlCommonData.isCallerBWCUSB() || AVVUtil.IsEventByInCarVideoXS(file);

                if (!string.IsNullOrEmpty(file) && file.EndsWith("w.mp4", System.StringComparison.InvariantCultureIgnoreCase))
                {
                    isBWCFromArduino = true;
                }

                if (isBWCFromArduino)
                {
                    // For body-worn camera playback the current and archive channel lists are
                    // replaced with new empty lists.
                    currentChannelList = new List<ChannelWindowRelation>();
                    this.archiveChannelList = new List<ChannelWindowRelation>();
                }
                this.mainView = viewInfoMain;
                this.subView = viewInfoSub;
                this.inCarVideoX = actXApi;
                this.actXKey = actXKey;

                // Dispose releases the meta info cache for every caller, but the two file caches
                // only for some callers.
                this.metaFileCache = new FileCache();
                this.bookmarkFileCache = new FileCache();
                this.metaInfoCache = new MetaInfoCache();

                if (isBWCFromArduino)
                {
                    // Body-worn camera footage skips version detection and always plays as Ver25.
                    vpuVersion = VpuType.Ver25;
                }
                else
                {
                    // Other files have their version judged from the stream and meta files through
                    // the player API. An Unknown result falls back to Ver12.
                    vpuVersion = VpuControlCommon.judgeVpuVersion(file, metaFile, actXApi, actXKey);
                    if (vpuVersion == VpuType.Unknown)
                    {
                        vpuVersion = VpuType.Ver12;
                    }
                }

                // From here on the key ends in "_" plus the version. ChangeMode,
                // FinalizeArchiveMode and the other calls that use this.actXKey all get the
                // suffixed form.
                this.actXKey = this.actXKey + "_" + vpuVersion;

                try
                {
                    // Inside the constructor, actXKey names the parameter, so this log shows the
                    // key without the version suffix. The empty catch keeps a logging failure from
                    // failing construction.
                    if (debugLog != null) debugLog.Debug($"=====VPUControl[{actXKey}]:Create=====");
                }
                catch
                {
                }
            }
            catch (Exception e)
            {
                // Nothing is logged if the failure came before log was assigned.
                if (log != null) ICVApplication.AppLogger.Error(e.Message);
                res = ResultCode.Error;
            }
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public override void Dispose()
        {
            // Archiveモードだった場合はその後始末
            if ((FECtrlCommonData.avvStartPrm != null) && (FECtrlCommonData.avvStartPrm.AvvCaller == AVVDef.AVViewerCaller.BEC_Live))
            {
                // Archive teardown runs here only when the viewer was started by the BEC_Live
                // caller. FinalizeArchiveMode itself returns at once unless mode is ARCHIVE_MODE.
                FinalizeArchiveMode();
            }

            // Set only after FinalizeArchiveMode, because that method does nothing once mode is no
            // longer ARCHIVE_MODE.
            mode = InternalMode.DISCONNECT_MODE;

            // AVV起動時はファイルキャッシュを削除
            if (FECtrlCommonData.avvStartPrm != null && (
                FECtrlCommonData.avvStartPrm.AvvCaller == AVVDef.AVViewerCaller.BEC_Mode ||
                FECtrlCommonData.avvStartPrm.AvvCaller == AVVDef.AVViewerCaller.BEC_Play))
            {
                // The meta and bookmark file caches are disposed only for the BEC_Mode and
                // BEC_Play callers. They are nulled so that ClearFileCache_Meta_Bookmark and a
                // second Dispose skip them.
                if (metaFileCache != null)
                {
                    metaFileCache.Dispose();
                    metaFileCache = null;
                }
                if (bookmarkFileCache != null)
                {
                    bookmarkFileCache.Dispose();
                    bookmarkFileCache = null;
                }
            }

            // メタファイルキャッシュの削除
            if (metaInfoCache != null)
            {
                // The meta info cache is released for every caller and nulled, so a repeated
                // Dispose does not touch it again.
                metaInfoCache.Dispose();
                metaInfoCache = null;
            }

            try
            {
                // The empty catch keeps a logging failure from escaping Dispose.
                if (debugLog != null) debugLog.Debug($"=====VPUControl[{actXKey}]:Dispose=====");
            }
            catch
            {
            }
        }

        /// <summary>
        /// モード切替。
        /// </summary>
        /// <param name="internalFlg"></param>
        /// <param name="newMode"></param>
        /// <returns></returns>
        internal override ResultCode ChangeMode(bool internalFlg, InternalMode newMode)
        {
            // Switching to the current mode does nothing and sends no notification.
            if (mode == newMode) { return ResultCode.Success; }
            if (mode == InternalMode.ARCHIVE_MODE)
            {
                // Leaving archive mode tears down playback first. Mode is still ARCHIVE here, so
                // the disconnect branch below is skipped.
                this.FinalizeArchiveMode();
            }

            //--------------------------
            // CreateInsatance
            //--------------------------
            if (mode == InternalMode.DISCONNECT_MODE)
            {
                InternalMode modeFrom = mode;

                // The player instance is created only when coming from DISCONNECT_MODE. On failure
                // the player's code is logged and returned, and mode stays unchanged.
                ResultCode res = inCarVideoX.CreateInstance(this.actXKey, vpuVersion, ScreenType.FE);

                if (res != ResultCode.Success)
                {
                    ICVApplication.AppLogger.Error(res.ToString());
                    return res;
                }

                inCarVideoX.SetParam(actXKey, "GetSessionPath", @"/GetSession");

                if (vpuVersion == VpuType.Ver25)
                {
                    // Ver25 players also get OnUTCChanged and OnReadFileEvent switched on and
                    // binary meta reception enabled. Older versions get only the session path.
                    inCarVideoX.SetParam(this.actXKey, "OnUTCChanged", "on");
                    inCarVideoX.SetRcvMetaBinary(this.actXKey, 1);
                    inCarVideoX.SetParam(this.actXKey, "OnReadFileEvent", "on");
                }

                // 時間情報を改めて読み取る。
                this.timeInfo = FECtrlCommonData.avvStartPrm.PrmBWCTimeInfo;

                // Connect is sent with the version only after the instance exists, before the
                // mode-change notice.
                GUINotify(NotifyCode.Connect, vpuVersion);
            }

            // モード切り替え
            InternalMode fromMode = mode;
            mode = newMode;
            if (newMode == InternalMode.DISCONNECT_MODE)
            {
                // Returning to disconnect mode clears the version and the time info through
                // InitState.
                this.InitState();
            }
            // Every real change, internal or not, is reported with the new mode and internalFlg.
            GUINotify(NotifyCode.ChangeInternalMode, mode, internalFlg);
            return ResultCode.Success;
        }

        private void InitState()
        {
            // Clears session state. The version reads Unknown until it is set again.
            this.vpuVersion = VpuType.Unknown;
            this.timeInfo = null;
        }
        #region IVIew Members

        /// <summary>
        /// メインビュー表示域変更通知
        /// </summary>
        /// <param name="width">幅</param>
        /// <param name="height">高さ</param>
        public override void MainView_Resize(int width, int height)
        {
            _mainView_Resize(true, width, height);
        }

        /// <summary>
        /// サブビュー表示域変更通知
        /// </summary>
        /// <param name="width">幅</param>
        /// <param name="height">高さ</param>
        public override void SubView_Resize(int width, int height)
        {
            _subView_Resize(true, width, height);
        }

        /// <summary>
        /// 指定リビジョン判定（VPUVer3.03）
        /// </summary>
        /// <returns></returns>
        public override bool IsVpuVer30_30()
        {
            // The overloads without arguments forward to the base class's AVV-specific checks, one
            // for each firmware revision.
            return _isIsVpuVer30_30ForAVV();
        }

        /// <summary>
        /// 指定リビジョン判定（VPUVer3.04）
        /// </summary>
        /// <returns></returns>
        public override bool IsVpuVer30_40()
        {
            return _isIsVpuVer30_40ForAVV();
        }

        /// <summary>
        /// 指定リビジョン判定（VPUVer3.05）
        /// </summary>
        /// <returns></returns>
        public override bool IsVpuVer30_50()
        {
            return _isIsVpuVer30_50ForAVV();
        }

        /// <summary>
        /// 指定リビジョン判定（VPUVer3.051）
        /// </summary>
        /// <returns></returns>
        public override bool IsVpuVer30_51()
        {
            return _isIsVpuVer30_51ForAVV();
        }

        /// <summary>
        /// 指定リビジョン判定（VPUVer3.06）
        /// </summary>
        /// <returns></returns>
        public override bool IsVpuVer30_60()
        {
            return _isIsVpuVer30_60ForAVV();
        }

        /// <summary>
        /// 指定リビジョン判定（VPUVer3.07）
        /// </summary>
        /// <returns></returns>
        public override bool IsVpuVer30_70()
        {
            return _isIsVpuVer30_70ForAVV();
        }

        /// <summary>
        /// 指定リビジョン判定（VPUVer3.08）
        /// </summary>
        /// <returns></returns>
        public override bool IsVpuVer30_80()
        {
            return _isIsVpuVer30_80ForAVV();
        }

        /// <summary>
        /// 指定リビジョン判定（VPUVer3.09）
        /// </summary>
        /// <returns></returns>
        public override bool IsVpuVer30_90()
        {
            return _isIsVpuVer30_90ForAVV();
        }

        /// <summary>
        /// 指定リビジョン判定（VPUVer3.10）
        /// </summary>
        /// <returns></returns>
        public override bool IsVpuVer30_100()
        {
            return _isIsVpuVer30_100ForAVV();
        }

        /// <summary>
        /// 指定リビジョン判定（VPUVer3.11）
        /// </summary>
        /// <returns></returns>
        public override bool IsVpuVer30_110()
        {
            return _isIsVpuVer30_110ForAVV();
        }

        /// <summary>
        /// 指定リビジョン判定（VPUVer3.12）
        /// </summary>
        /// <returns></returns>
        public override bool IsVpuVer30_120()
        {
            return _isIsVpuVer30_120ForAVV();
        }

        /// <summary>
        /// 指定リビジョン判定（VPUVer3.13）
        /// </summary>
        /// <returns></returns>
        public override bool IsVpuVer30_130()
        {
            return _isIsVpuVer30_130ForAVV();
        }

        /// <summary>
        /// VPUバージョン4.000かどうか
        /// </summary>
        /// <returns></returns>
        public override bool IsVpu4000()
        {
            return _isIsVpu4000ForAVV();
        }

        /// <summary>
        /// VPUバージョン4系の詳細判定
        /// </summary>
        /// <returns></returns>
        public override VpuVer40_Detail Ver40_Detail()
        {
            // Only Ver40_10 is reported for the 4.x line: a true IsVpu4000 maps to it, and
            // anything else maps to Unknown.
            if (IsVpu4000()) return VpuVer40_Detail.Ver40_10;    //VPUVer4.10

            return VpuVer40_Detail.Unknown;
        }

        /// <summary>
        /// VPUバージョン4.020かどうか
        /// </summary>
        /// <returns></returns>
        public override bool IsVpuVer40_20()
        {
            return _isIsVpuVer40_20ForAVV();
        }


        /// <summary>
        /// VPUバージョン判定
        /// </summary>
        /// <returns></returns>
        public override VpuVer30_Detail Ver30_Detail()
        {
            // Checked from newest to oldest, so the highest revision that matches wins even when
            // older checks would also pass. No match falls back to Ver30_10.
            if (IsVpuVer30_130()) return VpuVer30_Detail.Ver30_130;    //VPUVer3.130
            if (IsVpuVer30_120()) return VpuVer30_Detail.Ver30_120;    //VPUVer3.120
            if (IsVpuVer30_110()) return VpuVer30_Detail.Ver30_110;    //VPUVer3.110
            if (IsVpuVer30_100()) return VpuVer30_Detail.Ver30_100;    //VPUVer3.100
            if (IsVpuVer30_90()) return VpuVer30_Detail.Ver30_90;    //VPUVer3.90
            if (IsVpuVer30_80()) return VpuVer30_Detail.Ver30_80;    //VPUVer3.80
            if (IsVpuVer30_70()) return VpuVer30_Detail.Ver30_70;    //VPUVer3.70
            if (IsVpuVer30_60()) return VpuVer30_Detail.Ver30_60;    //VPUVer3.60
            if (IsVpuVer30_51()) return VpuVer30_Detail.Ver30_51;    //VPUVer3.51
            if (IsVpuVer30_50()) return VpuVer30_Detail.Ver30_50;    //VPUVer3.50
            if (IsVpuVer30_40()) return VpuVer30_Detail.Ver30_40;    //VPUVer3.40
            if (IsVpuVer30_30()) return VpuVer30_Detail.Ver30_30;    //VPUVer3.30
            if (IsVpuVer30_20()) return VpuVer30_Detail.Ver30_20;    //VPUVer3.20
            if (IsVpuVer30_12()) return VpuVer30_Detail.Ver30_12;    //VPUVer3.12
            

            return VpuVer30_Detail.Ver30_10;    //VPUVer3.10
        }
        #endregion

        public override void SetViewQualityForAVV(ViewQuality quality)
        {
            // Stored only. Nothing is sent to the player here, and GetViewQuality returns this
            // value.
            viewQuality = quality;
        }

        /// <summary>
        /// ※AVV専用です。
        /// BWCスナップショット再描画
        /// </summary>
        public override void BWCSnapshopReDraw()
        {
            // A redraw applies only to players of Ver25 or later, in archive mode, whose startup
            // file is a snapshot. Any other state returns without doing anything.
            if (vpuVersion < VpuType.Ver25)
            {
                return;
            }

            if (this.GetMode() != InternalMode.ARCHIVE_MODE)
            {
                return;
            }

            if (FECtrlCommonData.startupPlayFiles == null)
            {
                return;
            }

            if (!AVVUtil.IsSnapshot(FECtrlCommonData.startupPlayFiles.StreamFile))
            {
                return;
            }

            string filePath = FECtrlCommonData.startupPlayFiles.StreamFile;
            int id = -1;
            // The first camera channel found while holding channelListLock is used. With no camera
            // channel, id stays -1 and nothing is drawn.
            lock (channelListLock)
            {
                foreach (var channel in archiveChannelList)
                {
                    if (channel.IsCamera)
                    {
                        id = channel.InstanceId;
                        break;
                    }
                }
            }

            if (id != -1)
            {
                // The startup snapshot path is redrawn, not playingFilePath.
                inCarVideoX.BWCSnapshot(actXKey, id, filePath, "UTF-8");
            }
        }

        /// <summary>
        /// ※AVV専用です。
        /// 各キャッシュ情報をクリアする。
        /// </summary>
        public override void ClearFileCache_Meta_Bookmark()
        {
            // The null checks cover Dispose having already released these caches.
            if (this.metaFileCache != null)
            {
                this.metaFileCache.RemoveAll();
            }
            if (this.bookmarkFileCache != null)
            {
                this.bookmarkFileCache.RemoveAll();
            }
        }

        #region 録画再生・ファイル操作(AVV)

        /// <summary>
        /// 表示画質(SetViewQualityForAVVで指定されたもの)
        /// </summary>
        public override ViewQuality GetViewQuality()
        {
            return viewQuality;
        }

        /// <summary>
        /// コピーする対象のファイル: 選択して再生しているファイル
        /// </summary>
        public override ResultCode GetSelectFile(out string url)
        {
            // FinalizeArchiveMode clears playingFilePath, so after leaving archive mode this
            // reports that no file is selected.
            url = this.playingFilePath;
            return url == null ? ResultCode.NotPlayForNoSelectFile : ResultCode.Success;
        }

        /// <summary>
        /// アーカイブモードでファイルを選択しているか
        /// </summary>
        private ResultCode checkArchiveFile(ResultCode noArchive, ResultCode noFile)
        {
            // Each caller passes its own codes for "not in archive mode" and "no file". Mode is
            // checked first, so outside archive mode noArchive is returned even when a file path
            // is still set.
            if (GetMode() != InternalMode.ARCHIVE_MODE)
            {
                ICVApplication.AppLogger.Debug("{0} {1}", noArchive, mode);
                return noArchive;
            }
            if (this.playingFilePath == null)
            {
                ICVApplication.AppLogger.Debug(noFile.ToString());
                return noFile;
            }
            return ResultCode.Success;
        }

        /// <summary>
        /// 指定チャンネルの映像の再生モジュール(無ければnull)
        /// </summary>
        private ChannelWindowRelation cameraOf(int channel)
        {
            lock (channelListLock)
            {
                // Matches on CameraId, the channel number. Callers then address the player with
                // the returned InstanceId. null means that channel has no camera module.
                return archiveChannelList.Find(item => item.IsCamera && item.CameraId == channel);
            }
        }

        /// <summary>
        /// 再生(streamIdの再生モジュール、0は全再生モジュール)
        /// </summary>
        public override ResultCode Play(int streamId)
        {
            // Returns the check code when the object is not ready. A refusal from the player
            // becomes a plain Error and, unlike in playerCall, is not logged.
            ResultCode ret = checkArchiveFile(ResultCode.NotPlayForNoArchive, ResultCode.NotPlayForNoSelectFile);
            if (ret != ResultCode.Success)
            {
                return ret;
            }
            return inCarVideoX.Play(activeActXKey(), streamId) ? ResultCode.Success : ResultCode.Error;
        }

        /// <summary>
        /// 一時停止(streamIdの再生モジュール、0は全再生モジュール)
        /// </summary>
        public override ResultCode Pause(int streamId)
        {
            ResultCode ret = checkArchiveFile(ResultCode.NotPlayForNoArchive, ResultCode.NotPlayForNoSelectFile);
            if (ret != ResultCode.Success)
            {
                return ret;
            }
            // Same pattern as Play: check first, then map the player's bool to Success or Error.
            return inCarVideoX.Pause(activeActXKey(), streamId) ? ResultCode.Success : ResultCode.Error;
        }

        /// <summary>
        /// アーカイブモードでファイルを選択しているとき、プレーヤーを操作する(失敗はfailed)
        /// </summary>
        private ResultCode playerCall(ResultCode failed, Func<bool> call)
        {
            // Shared guard for frame stepping and fast and slow play. The lambda runs only after
            // checkArchiveFile succeeds. A false from the player is logged and turned into the
            // caller's failed code.
            ResultCode ret = checkArchiveFile(ResultCode.NotPlayForNoArchive, ResultCode.NotPlayForNoSelectFile);
            if (ret != ResultCode.Success)
            {
                return ret;
            }
            if (!call())
            {
                ICVApplication.AppLogger.Error(failed.ToString());
                return failed;
            }
            return ResultCode.Success;
        }

        /// <summary>
        /// コマ送り(streamIdの再生モジュール、0は全再生モジュール)
        /// </summary>
        public override ResultCode NextFrame(int streamId)
        {
            return playerCall(ResultCode.FailedNextFrame, () => inCarVideoX.NextFrame(activeActXKey(), streamId));
        }

        /// <summary>
        /// コマ戻し
        /// </summary>
        public override ResultCode PrevFrame(int streamId)
        {
            return playerCall(ResultCode.FailedPrevFrame, () => inCarVideoX.PrevFrame(activeActXKey(), streamId));
        }

        /// <summary>
        /// 早送り(speed倍。jumptimeがあればそこへ移ってから)
        /// </summary>
        public override ResultCode ForwardPlay(int streamId, int speed, string jumptime)
        {
            return playerCall(ResultCode.FailedForwardPlay, () => inCarVideoX.FastForward(activeActXKey(), streamId, speed, jumptime));
        }

        /// <summary>
        /// 早戻し(speed倍。jumptimeがあればそこへ移ってから)
        /// </summary>
        public override ResultCode BackwardPlay(int streamId, int speed, string jumptime)
        {
            return playerCall(ResultCode.FailedBackwardPlay, () => inCarVideoX.FastBackward(activeActXKey(), streamId, speed, jumptime));
        }

        /// <summary>
        /// スロー再生(1/speed倍、順方向)
        /// </summary>
        public override ResultCode SlowForwardPlay(int streamId, int speed)
        {
            // The third SlowPlay argument gives the direction: 0 here, 1 in SlowBackwardPlay.
            return playerCall(ResultCode.FailedSlowForwardPlay, () => inCarVideoX.SlowPlay(activeActXKey(), streamId, 0, speed));
        }

        /// <summary>
        /// スロー逆再生(1/speed倍、逆方向)
        /// </summary>
        public override ResultCode SlowBackwardPlay(int streamId, int speed)
        {
            return playerCall(ResultCode.FailedSlowBackwardPlay, () => inCarVideoX.SlowPlay(activeActXKey(), streamId, 1, speed));
        }

        /// <summary>
        /// メイン映像を再生しているか
        /// </summary>
        public override bool IsPlaying()
        {
            if (checkArchiveFile(ResultCode.NotPlayForNoArchive, ResultCode.NotPlayForNoSelectFile) != ResultCode.Success)
            {
                return false;
            }
            // Only the camera last shown in the main view counts. Without that camera the result
            // is false, as it is when the mode or selection check fails.
            ChannelWindowRelation main = cameraOf(this.lastMainViewChannelForArchive);
            return main != null && inCarVideoX.IsActive(activeActXKey(), main.InstanceId);
        }

        /// <summary>
        /// 再生しているファイルの記録開始・終了(アーカイブモードでファイルを選択しているとき)
        /// </summary>
        public override ResultCode GetPlayTimeInfo(out PlayTimeInfo playTimeInfo)
        {
            playTimeInfo = null;
            ResultCode ret = checkArchiveFile(ResultCode.NotTrackTimeForNoArchiveMode, ResultCode.NotTrackTimeForNoSelectFile);
            // playTimeInfo stays null when the check fails. Otherwise the base class fills it.
            return ret != ResultCode.Success ? ret : base.GetPlayTimeInfo(out playTimeInfo);
        }

        /// <summary>
        /// 再生位置のスナップショット(VPU3.0より前)。プレーヤーの画像をフォルダに保存し、
        /// VPU2.0以降は「日時-フレーム_Main.bmp」、それより前は「日時.bmp」の名前にする。
        /// </summary>
        public override ResultCode SnapShotFile(int streamId, string path, out DateTime dt, out int frame)
        {
            dt = new DateTime();
            frame = 0;
            ResultCode ret = checkArchiveFile(ResultCode.NotSnapshotOperationInCurrentMode, ResultCode.NotSnapshotOperationForNoSelectFile);
            if (ret != ResultCode.Success)
            {
                return ret;
            }
            // The player writes to a fixed temporary name inside path. The file is renamed once
            // the snapshot time is known.
            string tempFile = Path.Combine(path, "tmp_snapshot.bmp");
            // A failed capture and an unparsable snapshot time both give FailedCreateSnapshotFile,
            // and the temporary path is logged.
            if (!inCarVideoX.SnapShot(activeActXKey(), streamId, tempFile, 0) ||
                !DateTime.TryParse(inCarVideoX.GetSnapshotTime(activeActXKey(), streamId), out dt))
            {
                ICVApplication.AppLogger.Error(tempFile);
                return ResultCode.FailedCreateSnapshotFile;
            }
            frame = inCarVideoX.GetSnapShotFrameNumber(activeActXKey(), streamId);
            // Invariant culture keeps digits and separators the same on every machine locale.
            string name = dt.ToString("yyyy-MM-dd_HH-mm-ss", CultureInfo.InvariantCulture);
            // Ver20 and later add the frame, padded to at least two digits, plus "_Main": frame 7
            // gives "-07_Main.bmp". Earlier versions use the time alone.
            name = vpuVersion >= VpuType.Ver20 ? string.Format("{0}-{1:00}_Main.bmp", name, frame) : name + ".bmp";
            // No try surrounds this call, so a failure here, such as an existing file with the
            // target name, throws to the caller.
            File.Move(tempFile, Path.Combine(path, name));
            return ResultCode.Success;
        }

        /// <summary>
        /// 再生位置のスナップショット(VPU3.0以降)。メイン映像をtmp_snapshot_main.jpg、サブ映像をtmp_snapshot_sub.jpgに保存し、
        /// 撮影時刻(UTC)とフレーム、各映像のチャンネル(サブの保存に失敗すれば-1)を返す。
        /// </summary>
        public override ResultCode SnapShotFileVer25(string folderPath, bool isStabilize, bool datetime, bool trigger, bool vehicleid, bool officerid, bool cameraid, out DateTime dt, out int mainChannel, out int subChannel, out int frame)
        {
            // Every out value is zeroed first, so each early return leaves defined results.
            dt = new DateTime();
            mainChannel = 0;
            subChannel = 0;
            frame = 0;
            ResultCode ret = checkArchiveFile(ResultCode.NotSnapshotOperationInCurrentMode, ResultCode.NotSnapshotOperationForNoSelectFile);
            if (ret != ResultCode.Success)
            {
                return ret;
            }
            // The main snapshot comes from the camera last shown in the main view. A missing
            // camera, a failed capture and an unparsable time all give FailedCreateSnapshotFile.
            ChannelWindowRelation main = cameraOf(this.lastMainViewChannelForArchive);
            if (main == null || !inCarVideoX.SnapShot(activeActXKey(), main.InstanceId, Path.Combine(folderPath, "tmp_snapshot_main.jpg"), 2) ||
                !DateTime.TryParse(inCarVideoX.GetSnapshotTime(activeActXKey(), main.InstanceId), out dt))
            {
                ICVApplication.AppLogger.Error(ResultCode.FailedCreateSnapshotFile.ToString());
                return ResultCode.FailedCreateSnapshotFile;
            }
            // mainChannel and frame are set only once the main capture has succeeded.
            mainChannel = main.CameraId;
            frame = inCarVideoX.GetSnapShotFrameNumber(activeActXKey(), main.InstanceId);
            // The sub snapshot is optional. No sub camera leaves subChannel at 0, and a failed
            // capture sets it to -1. Neither case changes the Success result.
            ChannelWindowRelation sub = cameraOf(this.lastSubViewChannelForArchive);
            if (sub != null)
            {
                subChannel = inCarVideoX.SnapShot(activeActXKey(), sub.InstanceId, Path.Combine(folderPath, "tmp_snapshot_sub.jpg"), 2) ? sub.CameraId : -1;
            }
            return ResultCode.Success;
        }

        /// <summary>
        /// ファイルのサイズ(サーバーのファイルはプレーヤーから、それ以外はファイルシステムから)
        /// </summary>
        public override ResultCode GetFileSize(string url, out long size)
        {
            try
            {
                // EventUtilityEx.IsBEFilePath picks the source. Such paths are sized by the player
                // under activeActXKey(), and other paths by FileInfo on disk.
                size = EventUtilityEx.IsBEFilePath(url) ? (long)inCarVideoX.FsGetSizeD(activeActXKey(), url) : new FileInfo(url).Length;
            }
            catch (Exception e)
            {
                ICVApplication.AppLogger.Error(e.Message);
                // Any exception, such as a missing local file, gives -1. A negative size from the
                // player also ends in FailedGetFileSize.
                size = -1;
            }
            return size < 0 ? ResultCode.FailedGetFileSize : ResultCode.Success;
        }

        /// <summary>
        /// ファイルの取込み: url[i]をlocalPath[i]へ別スレッドでコピーし、開始・完了(または失敗)をImportingで通知する
        /// </summary>
        public override ResultCode StartImporting(string[] url, string[] localPath, out object handle, long totalSize)
        {
            // Cleared before the new thread starts, so a stop request left from an earlier import
            // does not end this one at its first file.
            this.stopImport = false;
            Thread thread = new Thread(() => importFiles(url, localPath));
            thread.Name = "Import Thread (AVV)";
            // A background thread, so an unfinished import does not keep the process running.
            thread.IsBackground = true;
            // Only the latest thread is remembered. IsImporting and StopImporting(null) both look
            // at it.
            this.importThread = thread;
            thread.Start();
            // The Thread object itself is the handle that StopImporting accepts.
            handle = thread;
            return ResultCode.Success;
        }

        private void importFiles(string[] url, string[] localPath)
        {
            // Notifications arrive in this order: StartFileListTransfer, then exactly one of
            // AbortFileTransfer, a per-file error code with the failing url, or
            // CompleteFileTransfer.
            notifyImporting(ResultCode.StartFileListTransfer);
            for (int i = 0; i < url.Length; i++)
            {
                // Checked before each file, so a stop takes effect between copies and never
                // interrupts one. A stop that arrives during the last copy still ends in
                // CompleteFileTransfer.
                if (this.stopImport)
                {
                    notifyImporting(ResultCode.AbortFileTransfer);
                    return;
                }
                try
                {
                    // The target folder is created first. CreateDirectory does nothing when the
                    // folder already exists.
                    Directory.CreateDirectory(Path.GetDirectoryName(localPath[i]));
                    // The true argument overwrites an existing local file of the same name.
                    File.Copy(url[i], localPath[i], true);
                }
                catch (Exception e)
                {
                    ICVApplication.AppLogger.Error("{0} {1}", url[i], e.Message);
                    // The code is chosen after the failure: if the source still exists the failure
                    // counts as a write error, otherwise as file not found. The first failure ends
                    // the whole import and leaves later files uncopied.
                    notifyImporting(File.Exists(url[i]) ? ResultCode.FileWriteErrorInImporting : ResultCode.FileNotFoundInImporting, url[i]);
                    return;
                }
            }
            notifyImporting(ResultCode.CompleteFileTransfer);
        }

        /// <summary>
        /// 取込みの経過の通知(取込みのスレッドから。通知先の失敗で取込みを止めない)
        /// </summary>
        private void notifyImporting(params object[] param)
        {
            try
            {
                // This runs on the import thread, so an exception from a receiver would otherwise
                // escape the thread's delegate, which has no handler of its own.
                GUINotify(NotifyCode.Importing, param);
            }
            catch (Exception e)
            {
                ICVApplication.AppLogger.Error(e);
            }
        }

        /// <summary>
        /// 取込み中か
        /// </summary>
        public override bool IsImporting()
        {
            // The field is read once into a local, so the null check and IsAlive see the same
            // thread.
            Thread thread = this.importThread;
            return thread != null && thread.IsAlive;
        }

        /// <summary>
        /// 取込みを止める(handleは StartImporting の返したもの。nullなら実行中のもの)。コピー中のファイルの後で止まる
        /// </summary>
        public override ResultCode StopImporting(object handle)
        {
            // A handle that is not a Thread is treated like null and falls back to the latest
            // import thread.
            Thread thread = (handle as Thread) ?? this.importThread;
            if (thread != null)
            {
                // The flag is shared by every import, so it stops whichever import loop is
                // running. Join then blocks the caller until the given thread ends, at most one
                // file copy and one notification later. The flag stays set until the next
                // StartImporting.
                this.stopImport = true;
                thread.Join();
            }
            return ResultCode.Success;
        }

        /// <summary>
        /// AVVの書出し(ファイルのコピー)を止める
        /// </summary>
        public override ResultCode StopExporting()
        {
            // Exports share this class's import thread and stop flag, so stopping an export stops
            // the running copy loop.
            return StopImporting(null);
        }

        /// <summary>
        /// ファイルの削除(サーバーのファイルはプレーヤーから、それ以外はファイルシステムから)
        /// </summary>
        public override ResultCode DeleteFile(string url)
        {
            bool deleted;
            try
            {
                int status;
                // Player-side paths are deleted through FsDelete, and local paths through
                // DirFileUtil.DeleteFile. Any exception counts as not deleted.
                deleted = EventUtilityEx.IsBEFilePath(url) ? inCarVideoX.FsDelete(activeActXKey(), url, out status) : DirFileUtil.DeleteFile(url);
            }
            catch (Exception e)
            {
                ICVApplication.AppLogger.Error("{0} {1}", url, e.Message);
                deleted = false;
            }
            if (!deleted)
            {
                return ResultCode.FailedDeleteFile;
            }
            // The cached meta info for url is dropped only after a successful delete, so a failed
            // delete leaves the cache as it was.
            this.metaInfoCache.Delete(url);
            return ResultCode.Success;
        }

        /// <summary>イベント削除ロック: PCのフォルダの記録には録画器の削除ロックがない(ロックのないVPUと同じくSuccess)</summary>
        public override ResultCode EventFileLock(string eventDir)
        {
            return ResultCode.Success;
        }

        public override ResultCode EventFileUnlock()
        {
            // Matches EventFileLock: with no lock taken, there is nothing to release.
            return ResultCode.Success;
        }

        #endregion

        #region 再生中のファイルの情報(AVV)

        /// <summary>事件番号のユーザー情報(ブックマークのUSERINFO)のINFO_IDの接頭辞</summary>
        private const string CaseFileNumberIdPrefix = "CFN";

        /// <summary>
        /// 再生中のファイルの記録者情報: メタ情報の警察特有情報(ブックマークにログイン情報があればそれ)
        /// </summary>
        public override ResultCode GetFileOfficerInfo(out OfficerInfo info)
        {
            info = null;
            ResultCode ret = checkArchiveFile(ResultCode.NotOfficerInfoOperationInCurrentMode, ResultCode.NotOfficerInfoOperationForNoSelectFile);
            if (ret != ResultCode.Success)
            {
                return ret;
            }
            MetaInfo meta = new MetaInfo();
            // The mask limits GetMetaInfo to the officer setting. A failure there is returned
            // unchanged.
            meta.Mask = MetaInfo.OFFICER_SETTING;
            ret = GetMetaInfo(null, ref meta);
            if (ret != ResultCode.Success)
            {
                return ret;
            }
            MetaInfo login = new MetaInfo();
            // The officer setting from the meta info seeds login, which is then passed by ref to
            // GetBookMarkOfficers. If no bookmark file is found this is not an error, and the meta
            // value is returned.
            login.OfficerSetting = meta.OfficerSetting;
            string bookmarkFile;
            if (GetBookmarkFile(this.playingFilePath, out bookmarkFile) == ResultCode.Success)
            {
                MetaParser.GetBookMarkOfficers(bookmarkFile, ref login);
            }
            info = login.OfficerSetting;
            return ResultCode.Success;
        }

        /// <summary>
        /// 再生中のファイルの事件番号(ブックマークの、INFO_IDが"CFN"で始まるユーザー情報)のINFO_IDと番号
        /// </summary>
        public override ResultCode GetCaseFileNumberList(out Dictionary<string, string> numberList)
        {
            numberList = null;
            string bookmarkFile = null;
            ResultCode ret = checkArchiveFile(ResultCode.NotUserInfoOperationInCurrentMode, ResultCode.NotUserInfoOperationForNoSelectFile);
            // The assignment in the condition runs only when the mode check passed, so ret holds
            // whichever check failed. numberList stays null in that case.
            if (ret != ResultCode.Success || (ret = GetBookmarkFile(this.playingFilePath, out bookmarkFile)) != ResultCode.Success)
            {
                return ret;
            }
            // ユーザー情報(GetUserTagList)のVPU版数の制限は事件番号にはかけず、ブックマークを直接読む
            numberList = new Dictionary<string, string>();
            // A malformed bookmark gives Success with an empty list. Only XmlException is caught,
            // so other errors, such as I/O failures, reach the caller.
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(bookmarkFile);
                // The path is relative to the document, so only USERINFO elements directly under
                // the root GENERAL element are read.
                foreach (XmlNode tag in doc.SelectNodes("GENERAL/USERINFO"))
                {
                    XmlNode idNode = tag.SelectSingleNode("INFO_ID");
                    XmlNode dataNode = tag.SelectSingleNode("DATA");
                    // The prefix match is ordinal, so an INFO_ID starting with "CFN" counts and
                    // one starting with "cfn" does not. Entries missing INFO_ID or DATA are
                    // skipped.
                    if (idNode != null && dataNode != null && idNode.InnerText.StartsWith(CaseFileNumberIdPrefix, StringComparison.Ordinal))
                    {
                        // The indexer lets a later entry with the same INFO_ID overwrite an
                        // earlier one instead of throwing.
                        numberList[idNode.InnerText] = dataNode.InnerText;
                    }
                }
            }
            catch (XmlException)
            {
            }
            return ResultCode.Success;
        }

        /// <summary>
        /// 再生中のファイルの事件番号(最初のもの。なければ空文字列)
        /// </summary>
        public override ResultCode GetCaseFileNumber(out string number)
        {
            Dictionary<string, string> numberList;
            ResultCode ret = GetCaseFileNumberList(out numberList);
            // ?? binds tighter than ?:, so number is null only when the list is null (a failed
            // check). Otherwise it is the first value, or an empty string when there are no case
            // numbers.
            number = numberList == null ? null : numberList.Values.FirstOrDefault() ?? string.Empty;
            return ret;
        }

        /// <summary>
        /// 事件番号を加える(INFO_IDはcaseFileNumberID、なければ"CFN"+番号。同じINFO_IDのものは置き換える)
        /// </summary>
        public override ResultCode AddCaseFileNumber(string number, string caseFileNumberID)
        {
            // Without an ID the number builds one: number 123 gives INFO_ID CFN123, so adding the
            // same number twice writes the same INFO_ID.
            return writeCaseFileNumber(string.IsNullOrEmpty(caseFileNumberID) ? CaseFileNumberIdPrefix + number : caseFileNumberID, number, false);
        }

        /// <summary>
        /// 事件番号をこの番号だけにする
        /// </summary>
        public override ResultCode SetCaseFileNumber(string number)
        {
            // removeAll clears every existing case-number entry before the single new one is
            // written.
            return writeCaseFileNumber(CaseFileNumberIdPrefix + number, number, true);
        }

        /// <summary>
        /// 事件番号をすべて消す
        /// </summary>
        public override ResultCode DeleteCaseFileNumber()
        {
            // A null id skips the write, so only the removal happens.
            return writeCaseFileNumber(null, null, true);
        }

        /// <summary>
        /// 再生中のファイルのブックマークの事件番号のユーザー情報を書き換える: removeAllならすべて消し、
        /// idがあればその番号を書く
        /// </summary>
        private ResultCode writeCaseFileNumber(string id, string number, bool removeAll)
        {
            Dictionary<string, string> numbers;
            // The current numbers are read first. Their INFO_IDs are what removeAll deletes, and
            // the read also performs the archive-mode and selected-file checks.
            ResultCode ret = GetCaseFileNumberList(out numbers);
            string userInfoTag, bookmarkFile = null;
            if (ret == ResultCode.Success && id != null)
            {
                // createUserInfoTag runs before any file is changed, so its failure leaves the
                // bookmark untouched.
                ret = createUserInfoTag(id, number, out userInfoTag);
            }
            // Same short-circuit pattern as GetCaseFileNumberList. Every failure up to the
            // bookmark lookup is logged and returned.
            if (ret != ResultCode.Success || (ret = GetBookmarkFile(this.playingFilePath, out bookmarkFile)) != ResultCode.Success)
            {
                ICVApplication.AppLogger.Error(ret.ToString());
                return ret;
            }
            // With no existing numbers the file is not loaded or rewritten at all.
            if (removeAll && numbers.Count > 0)
            {
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(bookmarkFile);
                    XmlNode root = doc.SelectSingleNode("GENERAL");
                    // Only USERINFO entries whose INFO_ID is in the list read above are removed.
                    // Other user info stays.
                    foreach (XmlNode tag in root.SelectNodes("USERINFO"))
                    {
                        XmlNode idNode = tag.SelectSingleNode("INFO_ID");
                        if (idNode != null && numbers.ContainsKey(idNode.InnerText))
                        {
                            root.RemoveChild(tag);
                        }
                    }
                    // Saved before the new entry is written, so avv_SetUserTagInfo works on the
                    // cleaned file.
                    doc.Save(bookmarkFile);
                }
                catch (Exception e)
                {
                    ICVApplication.AppLogger.Error(bookmarkFile, e);
                    // Any load, remove or save failure after the bookmark was found is reported as
                    // FailedCreateUserInfo.
                    return ResultCode.FailedCreateUserInfo;
                }
            }
            // The new entry is written only when id is set, and its result becomes the method's
            // result.
            return id == null ? ResultCode.Success : avv_SetUserTagInfo(bookmarkFile, id, number);
        }

        /// <summary>
        /// 再生中のファイルにウェアラブルカメラがリンクされているか(ブックマークにユーザー情報"WCAMEXISTS"がある)
        /// </summary>
        public override ResultCode GetWcamExists(out bool isExists)
        {
            Dictionary<string, string> tags;
            ResultCode ret = GetUserTagList(out tags);
            // Only the presence of the "WCAMEXISTS" key counts, not its value. isExists is false
            // whenever the tag list could not be read, and the failing code is still returned.
            isExists = ret == ResultCode.Success && tags.ContainsKey("WCAMEXISTS");
            return ret;
        }

        /// <summary>
        /// ファイル(ブックマーク、または映像ファイル)のクラシファイのイベント種別と事件番号(それぞれ","区切り)
        /// </summary>
        public override ResultCode GetClassifyCaseFileInfo(string filePath, out string classify, out string number)
        {
            List<OfficerInfo> officerInfoList;
            // Officer data is not requested, and the out list is discarded.
            return GetClassifyCaseFileInfo(filePath, out classify, out number, false, out officerInfoList);
        }

        /// <summary>
        /// ファイルのクラシファイのイベント種別と事件番号。boGetOfficerならブックマークのログイン情報も
        /// </summary>
        public override ResultCode GetClassifyCaseFileInfo(string filePath, out string classify, out string number, bool boGetOfficer, out List<OfficerInfo> officerInfoList)
        {
            classify = null;
            number = null;
            officerInfoList = null;
            string bookmarkFile = filePath;
            // A path ending in .xml, in any case, is taken as the bookmark itself. Any other path
            // goes through GetBookmarkFile, whose failure is returned.
            ResultCode ret = string.Equals(Path.GetExtension(filePath), ".xml", StringComparison.OrdinalIgnoreCase) ?
                ResultCode.Success : GetBookmarkFile(filePath, out bookmarkFile);
            if (ret != ResultCode.Success)
            {
                return ret;
            }
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(bookmarkFile);
                // EVENTTYPE values from both BOOKMARK and MERGED_BOOKMARK are trimmed, blanks are
                // dropped and duplicates removed in document order: "A", " A ", "" and "B" give
                // "A,B".
                classify = string.Join(",", doc.SelectNodes("GENERAL/BOOKMARK/EVENTTYPE|GENERAL/MERGED_BOOKMARK/EVENTTYPE").Cast<XmlNode>()
                    .Select(node => node.InnerText.Trim()).Where(type => type.Length > 0).Distinct());
                // Case numbers are not deduplicated, and a case-number entry without DATA adds an
                // empty item, so two such entries give ",".
                number = string.Join(",", doc.SelectNodes("GENERAL/USERINFO").Cast<XmlNode>()
                    .Where(node => node.SelectSingleNode("INFO_ID") != null && node.SelectSingleNode("INFO_ID").InnerText.StartsWith(CaseFileNumberIdPrefix, StringComparison.Ordinal))
                    .Select(node => node.SelectSingleNode("DATA") == null ? string.Empty : node.SelectSingleNode("DATA").InnerText));
            }
            catch (Exception e)
            {
                // Any failure while reading, not only XML errors, maps to FailedReadBookmark, and
                // classify and number stay null or half set.
                ICVApplication.AppLogger.Error(bookmarkFile, e);
                return ResultCode.FailedReadBookmark;
            }
            // Officers are read from the same bookmark file only when asked, and that result then
            // becomes the method's result.
            return boGetOfficer ? GetOfficerListFromBookmark(bookmarkFile, out officerInfoList) : ResultCode.Success;
        }

        /// <summary>
        /// カード情報: 再生するのはPCのファイルで、記録機のカードはない
        /// </summary>
        public override ResultCode GetCardInfo(out CardInfo cardInfo)
        {
            cardInfo = null;
            // cardInfo stays null for every call.
            return ResultCode.NotSupportMethod;
        }

        /// <summary>
        /// FEのBWC USBモードの開始: 以後の再生はBWC用のActiveXキーで行う
        /// </summary>
        public override ResultCode BWCUsbModeForFE_Start(string bwcActXKey)
        {
            // Stores the key only. Nothing is created or checked here.
            this.bwcActXKey = bwcActXKey;
            return ResultCode.Success;
        }

        /// <summary>
        /// FEのBWC USBモードの終了: そのキーを使っていれば元のActiveXキーに戻す
        /// </summary>
        public override void BWCUsbModeForFE_Stop(string bwcActXKey)
        {
            // A different key leaves the current one in place, so stopping a key that is not in
            // use has no effect.
            if (this.bwcActXKey == bwcActXKey)
            {
                this.bwcActXKey = null;
            }
        }

        #endregion

        #region (override) VpuControlBase

        /// <summary>
        /// AVV・BWC USB以外の呼出元(EVTER_BWC_USB等)の書き込みも、BWC USBと同じく起動時の記録のブックマークへ書く
        /// (イベント種別のないものがブックマーク、あるものがクラシファイ)
        /// </summary>
        protected override ResultCode fe_SetBookmarkTagInfo(BookmarkTagInfo bookmark, string caseFileNumber, bool force, string url, string wCamLink, string caseFileNumberID)
        {
            // The target is always the startup play files' bookmark. The first argument tells
            // avv_SetBookmarkTagInfo whether EventType is set.
            return avv_SetBookmarkTagInfo(bookmark.EventType != null, FECtrlCommonData.startupPlayFiles.BookmarkFile, bookmark);
        }

        protected override ResultCode fe_SetSnapshotTagInfo(Snapshot snapshot)
        {
            // Snapshots are written to the same startup bookmark file as bookmarks.
            return avv_SetSnapshotTagInfo(FECtrlCommonData.startupPlayFiles.BookmarkFile, snapshot);
        }

        protected override ResultCode fe_DeleteSnapshot(DateTime dateTime, int frame)
        {
            // Deletion targets that same startup bookmark file, found by time and frame.
            return avv_DeleteSnapshot(FECtrlCommonData.startupPlayFiles.BookmarkFile, dateTime, frame);
        }

        protected override ResultCode fe_SetUserTagInfo(string userInfo)
        {
            XmlDocument tag = new XmlDocument();
            // userInfo must be an XML fragment with a USERINFO root. Its INFO_ID is required, and
            // a missing DATA passes null as the value.
            tag.LoadXml(userInfo);
            return avv_SetUserTagInfo(FECtrlCommonData.startupPlayFiles.BookmarkFile, tag.SelectSingleNode("USERINFO/INFO_ID").InnerText, tag.SelectSingleNode("USERINFO/DATA")?.InnerText);
        }

        /// <summary>
        /// ※AVV専用です。
        /// AVV用のチャンネル切り替えで指定している再生リストの種類を返します。
        /// </summary>
        /// <returns>再生チャンネルの種類</returns>
        protected override EventPathLib.DataType[] _changeArchiveCameraToDoubleDataTypeList()
        {
            // Returned in the order listed. GetConnectedCameraFromFile builds its own list with
            // BE_IN_2 and BE_IN_3 the other way round.
            return new EventPathLib.DataType[] {	EventPathLib.DataType.BE_IN_1,
                                                    EventPathLib.DataType.SEI,
                                                    EventPathLib.DataType.BE_IN_3,
                                                    EventPathLib.DataType.BE_IN_2 };
        }

        /// <summary>
        /// ファイル名からEventFileInfoクラスを生成。
        /// ※AVV向けの実装を追加。
        /// </summary>
        /// <param name="avFile"></param>
        /// <returns></returns>
        protected override EventFileInfo _getEventFileInfo(string avFile)
        {
            // Player-side paths keep only the text after the last "%5c" marker before
            // EventFileInfo parses them. Local paths are passed whole.
            var bkm = EventUtilityEx.IsBEFilePath(avFile);
            if (bkm == true)
            {
                return new EventFileInfo(avFile.Substring(avFile.LastIndexOf("%5c") + 3));
            }
            return new EventFileInfo(avFile);
        }

        /// <summary>
        /// SecondaryPlayListを作る際に必要なComparison句の実装。
        /// ファイル名部分で比較する。
        /// </summary>
        /// <param name="fi1"></param>
        /// <param name="fi2"></param>
        /// <returns></returns>
        protected override int _playListSortComparison(string fi1, string fi2)
        {
            // Both sides are cut to the part after the last "%5c" (player paths) or the last '/'
            // (other paths), so files in different folders are compared by name alone.
            string localPath1 = null;
            string localPath2 = null;

            if (EventUtilityEx.IsBEFilePath(fi1))
            {
                localPath1 = fi1.Substring(fi1.LastIndexOf("%5c") + 3);
            }
            else
            {
                localPath1 = fi1.Substring(fi1.LastIndexOf('/') + 1);
            }

            if (EventUtilityEx.IsBEFilePath(fi2))
            {
                localPath2 = fi2.Substring(fi2.LastIndexOf("%5c") + 3);
            }
            else
            {
                localPath2 = fi2.Substring(fi2.LastIndexOf('/') + 1);
            }

            // CompareTo uses the current culture's ordering rules.
            return localPath1.CompareTo(localPath2);
        }

        /// <summary>
        /// 再生リストから映像が存在するカメラの状態を取得する。
        /// ※AVVは専用実装となります。
        /// </summary>
        /// <param name="cameraStatus"></param>
        /// <returns></returns>
        public override ResultCode GetConnectedCameraFromFile(out ConnectingStatus[] cameraStatus)
        {
            // Five slots: instance IDs 1 to 5 fill indices 0 to 4. A slot is ON when the play list
            // over the four data types has any entry, and OFF when it is null or empty. The result
            // is always Success.
            cameraStatus = new ConnectingStatus[5];

            for (int instanceID = 1; instanceID <= cameraStatus.Length; instanceID++)
            {
                var playList = getPlayList(new EventPathLib.DataType[] {	EventPathLib.DataType.BE_IN_1,
                                                                            EventPathLib.DataType.SEI,
                                                                            EventPathLib.DataType.BE_IN_2,
                                                                            EventPathLib.DataType.BE_IN_3 },
                                                instanceID);
                if (playList == null || playList.Count == 0)
                {
                    cameraStatus[instanceID - 1] = ConnectingStatus.OFF;
                }
                else
                {
                    cameraStatus[instanceID - 1] = ConnectingStatus.ON;
                }
            }

            return ResultCode.Success;
        }

        /// <summary>
        /// 指定チャンネルのミュートON/OFF
        /// </summary>
        /// <param name="audioInCh">入力チャンネル</param>
        /// <param name="mode">出力モード</param>
        public override ResultCode AudioMute(int audioInCh, AudioOutputMode mode)
        {
            // Forwards with force set to false.
            return AudioMute(audioInCh, mode, false);
        }

        /// <summary>
        /// 指定チャンネルのミュートON/OFF: the player takes the output mode of the channel through SelectAudio.
        /// </summary>
        /// <param name="audioInCh">入力チャンネル</param>
        /// <param name="mode">出力モード</param>
        /// <param name="force">強制: the player always takes the mode, so nothing more is done for it</param>
        public ResultCode AudioMute(int audioInCh, AudioOutputMode mode, bool force)
        {
            // Uses actXKey rather than activeActXKey(). A false from SelectAudio becomes Error.
            return inCarVideoX.SelectAudio(actXKey, audioInCh, (int)mode) ? ResultCode.Success : ResultCode.Error;
        }

        /// <summary>
        /// ファイル一覧情報を取得する。
        /// ※若干AVV専用となります。
        /// </summary>
        /// <param name="slotNo"></param>
        /// <param name="restoration"></param>
        /// <param name="restorationfailure"></param>
        /// <param name="list"></param>
        /// <param name="sort"></param>
        /// <returns></returns>
        public override ResultCode GetUrlList(int slotNo, bool restoration, bool restorationfailure, out StreamFiles[] list, SortType sort)
        {
            // タイムゾーンを取得
            string zone = _getTimeZoneForSortUrlListFromBWC();

            // The zone from _getTimeZoneForSortUrlListFromBWC is passed to _getUrlListFromBWC
            // together with the slot, the restoration flags and the sort type.
            return _getUrlListFromBWC(slotNo, restoration, restorationfailure, out list, sort, zone);
        }

        /// <summary>
        /// ※本メソッドは専用実装につき、AVV以外の動作を変更する場合はVpuControl.csも変更すること
        /// ファイルパス一覧情報を取得する。
        /// </summary>
        /// <param name="slotNo"></param>
        /// <param name="urlList"></param>
        /// <returns></returns>
        public override ResultCode GetUrlList(int slotNo, out string[] urlList)
        {
            return _getUrlListFromBWC(out urlList);
        }

        /// <summary>
        /// 再生するファイルを選択する。
        /// ※AVV専用内容となります。
        /// </summary>
        /// <param name="url"></param>
        /// <param name="streamFiles"></param>
        /// <returns></returns>
        public override ResultCode SetSelectFile(string url, StreamFiles streamFiles)
        {
            return _setSelectFile(true, url, streamFiles);
        }

        /// <summary>
        /// ローカルタイム表記で記録されているファイルか否か。
        /// ※AVVは専用実装に変更する。
        /// </summary>
        /// <param name="aFileName"></param>
        /// <returns></returns>
        protected override bool _isLocalTimeEventFile(string aFileName)
        {
            return EventUtilityEx.IsLocalTimeEventFileAVV(aFileName);
        }

        /// <summary>
        /// ※AVV専用です。
        /// アーカイブモードを終了処理。
        /// </summary>
        protected override void FinalizeArchiveMode()
        {
            // Does nothing outside archive mode. The method does not change mode itself:
            // ChangeMode and Dispose set it afterwards.
            if (mode != InternalMode.ARCHIVE_MODE) return;

            // Ver30 and older are torn down as one player with a separate sub-view window. Newer
            // players are torn down channel by channel.
            if (vpuVersion <= VpuType.Ver30)
            {
                if (subViewWindowDescriptor != -1)
                {
                    // -1 marks that there is no sub window. It is restored so that a later
                    // teardown skips the removal.
                    inCarVideoX.RemoveVideoWindow(actXKey, subViewWindowDescriptor);
                    subViewWindowDescriptor = -1;
                }
                // The flags mask is zeroed before Close.
                inCarVideoX.SetParam(actXKey, "OnFlagsMask", "0");
                inCarVideoX.Close(actXKey);
            }
            else
            {
                lock (channelListLock)
                {
                    // With an empty channel list every player call is skipped, including Close.
                    if (archiveChannelList.Count > 0)
                    {
                        // Stop with 0 addresses all modules before their play lists are deleted.
                        // Camera channels also have their image cleared and their window removed.
                        inCarVideoX.Stop(actXKey, 0);
                        foreach (ChannelWindowRelation channel in archiveChannelList)
                        {
                            inCarVideoX.DeletePlayList(actXKey, channel.InstanceId);
                            if (channel.IsCamera)
                            {
                                inCarVideoX.ClearImage(actXKey, channel.InstanceId);
                                inCarVideoX.RemoveVideoWindow(actXKey, channel.InstanceId);
                            }
                        }
                        // The play modules, the meta list and the session are removed last, after
                        // every channel, and the list is then emptied under the same lock.
                        inCarVideoX.RemovePlayModule(actXKey, 0);
                        inCarVideoX.DeleteMetaList(actXKey);
                        inCarVideoX.Close(actXKey);

                        archiveChannelList.Clear();
                    }
                }
                // All five connection states are reset for newer players whether or not any
                // channel existed.
                lastConnections[0] = SwitchValue.Off;
                lastConnections[1] = SwitchValue.Off;
                lastConnections[2] = SwitchValue.Off;
                lastConnections[3] = SwitchValue.Off;
                lastConnections[4] = SwitchValue.Off;

                this.eventData = null;
            }
            // Cleared for every version. With playingFilePath null, checkArchiveFile reports that
            // no file is selected until a new file is chosen.
            this.playingFilePath = null;
            this.playingTimeInfo = null;
            this.playingTime = null;
            slotPathNameV12[0] = null;
            slotPathNameV12[1] = null;
        }

        /// <summary>
        /// 録画開始、録画終了機能により設定されたメタ情報の設定。
        /// AVVVPU4.0仕様向け
        /// </summary>
        /// <param name="avFile"></param>
        /// <param name="sTime"></param>
        /// <param name="eTime"></param>
        public override void SetMetaInfo_OnePlayTime(string avFile, DateTime sTime, DateTime eTime)
        {
            // Only an entry already in the meta info cache is updated. A file that is not cached
            // is ignored without error.
            MetaInfo mi = this.metaInfoCache.Find(avFile);
            if (mi == null)
            {
                return;
            }

            mi.RecordStartTime = sTime;
            mi.RecordEndTime = eTime;
        }

        public override List<StreamFiles> ConvertUrlList25(List<string> urls)
        {
            return EventUtilityEx.getUrlList25forAVV(urls);
        }
        #endregion

        /// <summary>
        /// The firmware-string overloads forward to the base class's AVV checks, one for each
        /// revision, just as the overloads without arguments do.
        /// </summary>
        public override bool IsVpuVer30_30(string firmwareVersion)
        {
            return _isVpuVer30_30ForAVV(firmwareVersion);
        }

        public override bool IsVpuVer30_40(string firmwareVersion)
        {
            return _isVpuVer30_40ForAVV(firmwareVersion);
        }

        public override bool IsVpuVer30_50(string firmwareVersion)
        {
            return _isVpuVer30_50ForAVV(firmwareVersion);
        }

        public override bool IsVpuVer30_51(string firmwareVersion)
        {
            return _isVpuVer30_51ForAVV(firmwareVersion);
        }

        public override bool IsVpuVer30_60(string firmwareVersion)
        {
            return _isVpuVer30_60ForAVV(firmwareVersion);
        }

        public override bool IsVpuVer30_70(string firmwareVersion)
        {
            return _isVpuVer30_70ForAVV(firmwareVersion);
        }

        public override bool IsVpuVer30_80(string firmwareVersion)
        {
            return _isVpuVer30_80ForAVV(firmwareVersion);
        }

        public override bool IsVpuVer30_90(string firmwareVersion)
        {
            return _isVpuVer30_90ForAVV(firmwareVersion);
        }

        public override bool IsVpuVer30_100(string firmwareVersion)
        {
            return _isVpuVer30_100ForAVV(firmwareVersion);
        }

        public override bool IsVpuVer30_110(string firmwareVersion)
        {
            return _isVpuVer30_110ForAVV(firmwareVersion);
        }

        public override bool IsVpuVer30_120(string firmwareVersion)
        {
            return _isVpuVer30_120ForAVV(firmwareVersion);
        }

        public override bool IsVpuVer30_130(string firmwareVersion)
        {
            return _isVpuVer30_130ForAVV(firmwareVersion);
        }

        public override bool IsVpu4000(string firmwareVersion)
        {
            return _isVpu4000ForAVV(firmwareVersion);
        }

        public override bool IsVpuVer40_20(string firmwareVersion)
        {
            return _isVpuVer40_20ForAVV(firmwareVersion);
        }

        /// <summary>
        ///[_SetPlayOSD]
        ///</summary>
        ///<param name="agency">0~5</param>
        ///<param name="unit">0~5</param>
        ///<param name="shift">0~5</param>
        ///<param name="area">0~5</param>
        ///<param name="vehicleID">0~5</param>
        ///<param name="officer1_ID">0~2</param>
        ///<param name="officer1_Name">0~2</param>
        ///<param name="officer2_ID">0~2</param>
        ///<param name="officer2_Name">0~2</param>
        ///<param name="camera_ID">0~2</param>
        ///<param name="gPS_LAT">0~4</param>
        ///<param name="gPS_LON">0~4</param>
        ///<param name="gPS_SPD">0</param>
        ///<param name="radar_OWN">0~1</param>
        ///<param name="radar_TGT">0~1</param>
        ///<param name="fiveFields">0~1</param>
        ///<param name="fiveFields_BWC">0~1</param>
        ///<param name="trigger">0~2</param>
        ///<param name="timeStamp">0~2</param>
        ///<param name="textLine">1~n</param>
        ///<param name="strColor">0~7</param>
        ///<param name="borderColor">0~7</param>
        ///<param name="strPos">Left,Top,Right,Bottoｍ</param>
        ///<param name="strFont">Font Family</param>
        ///<param name="displayMode">AUTO, NORMAL, BWC</param>
        ///<param name="displayOrder">0~9</param>
        /// <returns></returns>
        public override bool SetPlayOSD(int agency, int unit, int shift, int area, int vehicleID, int officer1_ID, int officer1_Name, int officer2_ID, int officer2_Name, int camera_ID, int gPS_LAT, int gPS_LON, int gPS_SPD, int radar_OWN, int radar_TGT, int fiveFields, int fiveFields_BWC, int trigger, int timeStamp, int textLine, int strColor, int borderColor, int strPos, string strFont, int displayMode, int displayOrder)
        {
            // Passes every setting unchanged under actXKey. The player's bool is the result.
            return this.inCarVideoX.SetPlayOSD(this.actXKey, agency, unit, shift, area, vehicleID, officer1_ID, officer1_Name, officer2_ID, officer2_Name, camera_ID, gPS_LAT, gPS_LON, gPS_SPD, radar_OWN, radar_TGT, fiveFields, fiveFields_BWC, trigger, timeStamp, textLine, strColor, borderColor, strPos, strFont, displayMode, displayOrder);
        }

        public override ResultCode CheckEnterFunction()
        {
            // The only precondition checked is that the player API object exists.
            if (inCarVideoX == null) return ResultCode.NoInstance;

            return ResultCode.Success;
        }

        public override string ConvertInternalPathToInCarVideoXPath(string filePath, bool isShort)
        {
            // The long and short forms give the same result, since the AVV helper returns the path
            // as it is.
            return _convertInternalPathToInCarVideoXPathForAVV(filePath);
        }

        /// <summary>
        /// AVVの再生ファイルはローカルのファイルなので、パスをそのままInCarVideoXに渡す
        /// </summary>
        private string _convertInternalPathToInCarVideoXPathForAVV(string filePath)
        {
            return filePath;
        }

        /// <summary>
        /// 指定ファイルのメタファイル取得
        /// </summary>
        /// <param name="avFile"></param>
        /// <param name="metaFile"></param>
        /// <returns></returns>
        public override ResultCode GetMetaFile(string avFile, out string metaFile)
        {
            metaFile = null;

            // A null path is rejected before the cache is touched.
            if (avFile == null) return ResultCode.InvalidArgument;

            // まずキャッシュより探す。
            metaFile = metaFileCache.Find(avFile);
            // A cached entry counts only if its file still exists. A stale entry falls through to
            // a fresh lookup, which adds it again.
            if (metaFile != null && File.Exists(metaFile))
            {
                return ResultCode.Success;
            }

            bool copyFlag = false;
            string metaFileTemp = string.Empty;

            if (EventUtilityEx.IsBEFilePath(avFile) == true)
            {
                // Every player-side path maps to the startup play files' meta file, which is added
                // to the cache with copyFlag true.
                copyFlag = true;
                metaFileTemp = FECtrlCommonData.startupPlayFiles.MetaFile;
            }
            else if (EventFileInfo.IsEventFile(avFile))
            {
                // 記録機のイベントは同じフォルダにある同じイベントのメタファイル(分割されていれば同じ分割番号のもの)
                string dir = Path.GetDirectoryName(avFile);
                // A missing folder gives an empty candidate list instead of an exception from
                // GetFiles.
                List<string> metas = !Directory.Exists(dir) ? new List<string>() :
                    EventUtilityEx.getSameEventFileList(Mk25FileType.MetaFile, avFile, Directory.GetFiles(dir).ToList());
                int split = new EventFileInfo(avFile).Split;
                // Preference order: the meta file with the same split number as avFile, then the
                // first candidate, then null.
                metaFileTemp = metas.FirstOrDefault(meta => new EventFileInfo(meta).Split == split) ?? metas.FirstOrDefault();
            }
            else
            {
                // For any other file the meta name comes from the video name through
                // ReplaceVideoToMetaFileExtention.
                metaFileTemp = EventUtilityEx.ReplaceVideoToMetaFileExtention(avFile);
            }

            // Both a null name and a missing file return FailedReadMetaInfo. Only the null name is
            // logged as an error; the missing file is a debug message.
            if (metaFileTemp == null)
            {
                ICVApplication.AppLogger.Error(ResultCode.FailedReadMetaInfo.ToString());
                return ResultCode.FailedReadMetaInfo;
            }
            if (!File.Exists(metaFileTemp))
            {
                ICVApplication.AppLogger.Debug(string.Format("Not Found. {0}", metaFileTemp));
                return ResultCode.FailedReadMetaInfo;
            }

            // Only meta files that exist enter the cache.
            metaFileCache.Add(avFile, metaFileTemp, copyFlag);
            metaFile = metaFileTemp;
            return ResultCode.Success;
        }

        /// <summary>
        /// 指定ファイルのブックマークファイル取得
        /// </summary>
        /// <param name="avFile"></param>
        /// <param name="bookmarkFile"></param>
        /// <returns></returns>
        public override ResultCode GetBookmarkFile(string avFile, out string bookmarkFile)
        {
            return _getBookmarkFileForAVV(avFile, out bookmarkFile);
        }
        #region IEvent Members

        /// <summary>
        /// 5フィールドの表示用名取得
        /// </summary>
        /// <param name="fiveField"></param>
        /// <returns></returns>
        public override ResultCode GetFiveFieldName(out string[] fiveField)
        {
            // The array literal only fixes the length at five. Every label is then replaced with
            // AvvCfg Field1 to Field5, so the configured values are always returned, whatever they
            // hold.
            fiveField = new string[] { "Agency", "Unit", "Shift", "Area", "Vehicle ID" };

            fiveField[0] = FECtrlCommonData.avvStartPrm.AvvCfg.Field1;
            fiveField[1] = FECtrlCommonData.avvStartPrm.AvvCfg.Field2;
            fiveField[2] = FECtrlCommonData.avvStartPrm.AvvCfg.Field3;
            fiveField[3] = FECtrlCommonData.avvStartPrm.AvvCfg.Field4;
            fiveField[4] = FECtrlCommonData.avvStartPrm.AvvCfg.Field5;

            return ResultCode.Success;
        }
        #endregion
    }
}
