/*
 * Switches the live camera view area and reports it to the GUI, and sends bookmark, snapshot,
 * user-info and case-file-number tags to the VPU through requestCommand. Each tag method picks the
 * live, playback or post command from GetMode() and vpuVersion. Tag payloads are small XML
 * fragments whose timestamp is first moved from UTC into local time when the live time setting or
 * the playing event file uses local time. Most tag methods then drop the affected file's entry
 * from bookmarkFileCache. Card status comes from VSGetCardInfo and is parsed into CardInfo, or
 * into CardInfoVer25 through ParseCardInfoV25 from Ver25 on, and any change in the restore flag is
 * pushed to the GUI.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.SDK;
using Lorvolin.PRIVATRA.ICV.COMMON;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// VPU制御クラスです
    /// </summary>
    public partial class VpuControl : VpuControlBase, IVpuControl
    {
        /// <summary>
        /// SetCameraViewMode
        /// </summary>
        /// <param name="viewMode">viewMode</param>
        /// <param name="mainCamera">mainCamera</param>
        /// <param name="subCamera">subCamera</param>
        private void SetCameraViewMode(ViewAreaType viewMode, int mainCamera, int subCamera)
        {
            // This branch is main camera only (main 1, sub 0) outside simple mode, the one case
            // where a Panoramic view is used. For example, viewMode Normal with
            // lastSingleViewAreaType Panoramic calls Panoramic with movement 0 and executionFrag
            // true.
            if ((mainCamera == 1) && (subCamera == 0) && (isSimple == false))
            {
                // A Normal request restores the last single-camera view that the third overload
                // remembered in lastSingleViewAreaType.
                if (viewMode == ViewAreaType.Normal)
                {
                    if (lastSingleViewAreaType == ViewAreaType.Panoramic)
                        SetCameraViewMode(actXKey, ViewAreaType.Panoramic, 0, true);
                    else
                        SetCameraViewMode(actXKey, ViewAreaType.Main_Partial, null, false);
                }
                else if (viewMode == ViewAreaType.Panoramic)
                    SetCameraViewMode(actXKey, ViewAreaType.Main_Partial, null, true);
                else
                    SetCameraViewMode(actXKey, ViewAreaType.Main_Partial, null, false);

            }
            else if (((mainCamera == 1) && (subCamera != 0)) || ((mainCamera == 1) && (isSimple == true)))
            {
                // This branch covers main with a sub camera, or main in simple mode. Only
                // Main_Partial is used here. A Panoramic request, or a remembered Panoramic view,
                // gives movement 0 and executionFrag true. Anything else gives null movement and
                // executionFrag false.
                if (viewMode == ViewAreaType.Normal)
                {
                    if (lastSingleViewAreaType == ViewAreaType.Panoramic)
                        SetCameraViewMode(actXKey, ViewAreaType.Main_Partial, 0, true);
                    else
                        SetCameraViewMode(actXKey, ViewAreaType.Main_Partial, null, false);
                }
                else if (viewMode == ViewAreaType.Panoramic)
                    SetCameraViewMode(actXKey, ViewAreaType.Main_Partial, 0, true);
                else
                    SetCameraViewMode(actXKey, ViewAreaType.Main_Partial, null, false);

            }
            else if (subCamera == 1)
            {
                // This branch is reached only when mainCamera is not 1, because the two branches
                // above cover every mainCamera 1 case. The view is always Sub_Partial, and
                // executionFrag is true only when Panoramic is requested or remembered.
                if (viewMode == ViewAreaType.Normal)
                {
                    if (lastSingleViewAreaType == ViewAreaType.Panoramic)
                        SetCameraViewMode(actXKey, ViewAreaType.Sub_Partial, null, true);
                    else
                        SetCameraViewMode(actXKey, ViewAreaType.Sub_Partial, null, false);
                }
                else if (viewMode == ViewAreaType.Panoramic)
                    SetCameraViewMode(actXKey, ViewAreaType.Sub_Partial, null, true);
                else
                    SetCameraViewMode(actXKey, ViewAreaType.Sub_Partial, null, false);
            }
            else
            {
                // Neither camera is selected, so the plain Normal view is set with no movement and
                // executionFrag false.
                SetCameraViewMode(actXKey, ViewAreaType.Normal, null, false);
            }
        }
        /// <summary>
        /// SetCameraViewModeVCF41P
        /// </summary>
        /// <param name="isConnectVCF41P">isConnectVCF41P</param>
        /// <param name="mainCameraId">mainCameraId</param>
        /// <param name="subCameraId">subCameraId</param>
        /// <param name="initMovement">initMovement</param>
        private void SetCameraViewMode(bool isConnectVCF41P, int mainCameraId, int subCameraId, bool initMovement)
        {
            // When connected, movement is 0 only if initMovement is set and null otherwise.
            // executionFrag is true in each of the three calls below.
            if (isConnectVCF41P)
            {
                int? move = null;

                if (initMovement) move = 0;

                // Main camera alone gets Panoramic, except in simple mode, where it gets
                // Main_Partial.
                if ((mainCameraId == 1) && (subCameraId == 0))
                {
                    if (isSimple == false)
                        SetCameraViewMode(actXKey, ViewAreaType.Panoramic, move, true);
                    else
                        SetCameraViewMode(actXKey, ViewAreaType.Main_Partial, move, true);
                }
                else if ((mainCameraId == 1) && (subCameraId != 0))
                    SetCameraViewMode(actXKey, ViewAreaType.Main_Partial, move, true);
                else if (subCameraId == 1)
                    SetCameraViewMode(actXKey, ViewAreaType.Sub_Partial, move, true);
                else
                {
                    // No camera matched. Nothing is sent to inCarVideoX; the stored Vcf41pMode is
                    // re-sent to the GUI unchanged.
                    GUINotify(NotifyCode.ChangeViewAreaType, new object[1] { Vcf41pMode });
                }
            }
            else
            {
                // The current Vcf41pMode is reported first, then Normal is set. If that call
                // succeeds, the third overload sends a second ChangeViewAreaType notice carrying
                // Normal.
                GUINotify(NotifyCode.ChangeViewAreaType, new object[1] { Vcf41pMode });
                SetCameraViewMode(actXKey, ViewAreaType.Normal, 0, false);
            }
        }

        /// <summary>
        /// 指定のライブ表示のViewModeを設定し、GUIへ通知する。
        /// </summary>
        /// <param name="key">key</param>
        /// <param name="viewMode">viewMode</param>
        /// <param name="movement">movement</param>
        /// <param name="executionFrag">executionFrag</param>
        /// <returns>true:成功、false:失敗</returns>
        private bool SetCameraViewMode(string key, ViewAreaType viewMode, int? movement, bool executionFrag)
        {
            // The call passes SCROLL_LIVE_KEY, VCF41PResolution and a trailing true. On failure it
            // returns false before any state or GUI change, so Vcf41pMode and
            // lastSingleViewAreaType keep their old values.
            if (!inCarVideoX.SetCameraViewMode(key, SCROLL_LIVE_KEY, viewMode, movement, VCF41PResolution, executionFrag, true))
            {
                return false;
            }
            // Vcf41pMode changes only after the device accepted the mode. It is the value the
            // second overload re-sends when it makes no change.
            Vcf41pMode = viewMode;

            GUINotify(NotifyCode.ChangeViewAreaType, new object[1] { viewMode });
            // Only single-camera views are remembered. Sub_Partial is stored as Main_Partial and
            // Normal leaves the value alone. After a Sub_Partial view, a later Normal request in
            // the first overload therefore takes the non-Panoramic path.
            if ((viewMode == ViewAreaType.Panoramic) || (viewMode == ViewAreaType.Main_Partial))
                lastSingleViewAreaType = viewMode;
            else if (viewMode == ViewAreaType.Sub_Partial)
                lastSingleViewAreaType = ViewAreaType.Main_Partial;
            return true;
        }
        /// <summary>
        /// 引数の defaultSettingのTRUEの各要素に、connectionsの値設定し、
        /// その後、 TRUEのconnectionsがONになっているか検査する。
        /// </summary>
        /// <param name="defaultSetting">defaultSetting</param>
        /// <param name="connections">connections</param>
        private void validateDefaultLiveView(ref bool[] defaultSetting, SwitchValue[] connections)
        {
            // Flags are only ever cleared, never set. If the array lengths differ, the array is
            // left unchanged. Example: {true, true} with a second connection of Off becomes {true,
            // false}.
            if (defaultSetting.Length == connections.Length)
            {
                for (int i = 0; i < defaultSetting.Length; i++)
                {
                    if ((defaultSetting[i] == true) && (connections[i] == SwitchValue.Off))
                    {
                        defaultSetting[i] = false;
                    }
                }
            }
        }

        #region implmentation

        /// <summary>
        /// VPUで配信中の録画を停止します。
        /// </summary>
        /// <returns>コマンド実施結果</returns>
        public override ResultCode StopRecordByStreaming()
        {
            // Only Ver25 and later send VSStopRec("STOPBE"), which relies on requestCommand being
            // a Request_V25 for those versions. Older versions return Success without sending a
            // command.
            if (vpuVersion >= VpuType.Ver25)
            {
                ResultCode result = (requestCommand as Request_V25).VSStopRec("STOPBE");
                if (result != ResultCode.Success)
                {
                    ICVApplication.AppLogger.Error(result.ToString());
                    return result;
                }
            }
            return ResultCode.Success;
        }

        /// <summary>
        /// VSDelBMPlay
        /// </summary>
        /// <param name="dateTime">dateTime</param>
        /// <returns>ResultCode</returns>
        protected override ResultCode fe_DeleteBookmarkTagInfo(DateTime dateTime)
        {
            ResultCode wRet;

            // sendBookmarkTagInfo converts the timestamp the same way when it creates a tag for a
            // local-time event file, so the TS sent here is in the same time base. A failed
            // metadata read or an empty time zone returns before any command is sent.
            if (EventUtilityEx.IsLocalTimeEventFile(playingFilePath))
            {
                MetaInfo metaInfo = new MetaInfo();
                metaInfo.Mask = MetaInfo.TIME_ZONE;
                wRet = GetMetaInfo(null, ref metaInfo);
                if (wRet != ResultCode.Success || string.IsNullOrEmpty(metaInfo.TimeZone))
                {
                    ICVApplication.AppLogger.Error(wRet.ToString());
                    return wRet;
                }
                dateTime = Lorvolin.PRIVATRA.ICV.COMMON.TimeZoneInfoEx.ConvertTimeFromUtc(dateTime, metaInfo.TimeZone);
            }

            // The path is captured so the finally block drops the cache entry of the file the
            // command targeted.
            string originalFilename = playingFilePath;
            string infoName = "<TS>" + Utility.ConvertDateTimeToString(dateTime) + "</TS>";
            // The file extension is cut off at the last '.', so "dir/clip.ext" becomes "dir/clip".
            // A path with no '.' gives index -1, and Substring then throws
            // ArgumentOutOfRangeException.
            string src = playingFilePath.Substring(0, playingFilePath.LastIndexOf('.'));
            try
            {
                wRet = requestCommand.VSDelBMPlay(infoName, src);
            }
            finally
            {
                // The cache entry is dropped whether the command returned or threw. Any exception
                // from Delete is swallowed, so it cannot replace the command's result or
                // exception.
                try
                {
                    bookmarkFileCache.Delete(originalFilename);
                }
                catch
                {
                    //何もしない。
                }
            }

            if (wRet != ResultCode.Success)
            {
                // A generic Error is reported as FailedDeleteBookmarkClassify. Every other failure
                // code is logged and returned unchanged.
                if (wRet == ResultCode.Error)
                {
                    wRet = ResultCode.FailedDeleteBookmarkClassify;
                }
                ICVApplication.AppLogger.Error(wRet.ToString());
                return wRet;
            }
            return ResultCode.Success;
        }

        /// <summary>
        /// VSSetBMPlay
        /// </summary>
        /// <param name="bookmark">bookmark</param>
        /// <param name="caseFileNumber">caseFileNumber</param>
        /// <param name="force">force</param>
        /// <returns>ResultCode</returns>
        protected override ResultCode fe_SetBookmarkTagInfo(BookmarkTagInfo bookmark, string caseFileNumber, bool force, string url, string wCamLink, string caseFileNumberID)
        {
            // Only Ver12, Ver19 and Ver20 are matched exactly. Every other version, including any
            // value between them, takes the V25 path.
            if (this.vpuVersion == VpuType.Ver12)
            {
                return this.SetBookmarkTagInfo_V12(bookmark);
            }
            else if (this.vpuVersion == VpuType.Ver19)
            {
                return this.SetBookmarkTagInfo_V19(bookmark, force, url);
            }
            else if (this.vpuVersion == VpuType.Ver20)
            {
                return this.SetBookmarkTagInfo_V20(bookmark, caseFileNumber, force, wCamLink);
            }
            else
            {
                return this.SetBookmarkTagInfo_V25(bookmark, caseFileNumber, force, wCamLink, caseFileNumberID);
            }
        }

        /// <summary>
        /// Ver12 tags carry no AREA element and always target the playing file.
        /// </summary>
        private ResultCode SetBookmarkTagInfo_V12(BookmarkTagInfo bookmark)
        {
            return sendBookmarkTagInfo(bookmark, false, null);
        }

        /// <summary>
        /// Passing url makes that path the bookmark target instead of playingFilePath.
        /// </summary>
        private ResultCode SetBookmarkTagInfo_V19(BookmarkTagInfo bookmark, bool force, string url)
        {
            return sendBookmarkTagInfo(bookmark, false, url);
        }

        private ResultCode SetBookmarkTagInfo_V20(BookmarkTagInfo bookmark, string caseFileNumber, bool force, string wCamLink)
        {
            // AREA is included. The case file number is sent only after the bookmark succeeded,
            // with an INFO_ID built by sendCaseFileNumber from the number itself.
            ResultCode wRet = sendBookmarkTagInfo(bookmark, true, null);
            if (wRet != ResultCode.Success)
            {
                return wRet;
            }
            return sendCaseFileNumber(caseFileNumber, null);
        }

        private ResultCode SetBookmarkTagInfo_V25(BookmarkTagInfo bookmark, string caseFileNumber, bool force, string wCamLink, string caseFileNumberID)
        {
            // This matches the Ver20 flow, except that the caller's caseFileNumberID is passed on
            // to be used as the INFO_ID.
            ResultCode wRet = sendBookmarkTagInfo(bookmark, true, null);
            if (wRet != ResultCode.Success)
            {
                return wRet;
            }
            return sendCaseFileNumber(caseFileNumber, caseFileNumberID);
        }

        /// <summary>
        /// BOOKMARK要素(VID, AREA, TS, BID, EVENTTYPE, DESC)を作り、ライブ中は VSSetBMLive、
        /// 再生ファイル(url指定時はurl)があれば VSSetBMPlay、なければ VSSetBMPost で送る。
        /// 時刻は VSSetSnapLive/VSDelBMPlay と同じく、ローカル時刻のファイル名規則・イベントファイルではローカル時刻にする。
        /// </summary>
        private ResultCode sendBookmarkTagInfo(BookmarkTagInfo bookmark, bool withArea, string url)
        {
            // A null bookmark returns InvalidArgument before any command is sent or any cache
            // entry is touched.
            if (bookmark == null) return ResultCode.InvalidArgument;

            ResultCode wRet;
            DateTime timeStamp = bookmark.TimeStamp;
            // A given url takes precedence over the playing file. If both are null, the non-live
            // path posts the tag with VSSetBMPost.
            string target = url ?? playingFilePath;
            // In live mode the configured filename rule decides the time base. A LocalTime rule
            // shifts the UTC timestamp by CurrentTimeZone.TimeDifference, while a null tInfo or
            // any other rule keeps UTC.
            if (GetMode() == InternalMode.LIVE_MODE)
            {
                TimeInfo tInfo = null;
                wRet = this.config.GetTimeInfo(out tInfo);
                if (wRet != ResultCode.Success)
                {
                    ICVApplication.AppLogger.Error(wRet.ToString());
                    return wRet;
                }
                if (tInfo != null && tInfo.TimeSelect == FilenameRule.LocalTime)
                {
                    timeStamp = Lorvolin.PRIVATRA.ICV.COMMON.TimeZoneInfoEx.ConvertTimeFromUtc(timeStamp, tInfo.CurrentTimeZone.TimeDifference);
                }
            }
            else if (target != null && EventUtilityEx.IsLocalTimeEventFile(target))
            {
                // Outside live mode, a local-time event file takes its time zone from
                // GetMetaInfo(null, …). A failed read or an empty time zone returns that code
                // before any command is sent.
                MetaInfo metaInfo = new MetaInfo();
                metaInfo.Mask = MetaInfo.TIME_ZONE;
                wRet = GetMetaInfo(null, ref metaInfo);
                if (wRet != ResultCode.Success || string.IsNullOrEmpty(metaInfo.TimeZone))
                {
                    ICVApplication.AppLogger.Error(wRet.ToString());
                    return wRet;
                }
                timeStamp = Lorvolin.PRIVATRA.ICV.COMMON.TimeZoneInfoEx.ConvertTimeFromUtc(timeStamp, metaInfo.TimeZone);
            }

            // Example: VID "V1", withArea false, an empty BID, EventType "E" and an empty Note
            // give <BOOKMARK><VID>V1</VID><TS>…</TS><EVENTTYPE>E</EVENTTYPE><DESC /></BOOKMARK>.
            // An empty BID is left out entirely, while the other empty fields become self-closing
            // elements.
            string tagInfo = "<BOOKMARK>" + xmlTag("VID", bookmark.VehicleId)
                + (withArea ? xmlTag("AREA", bookmark.Area) : string.Empty)
                + "<TS>" + Utility.ConvertDateTimeToString(timeStamp) + "</TS>"
                + (string.IsNullOrEmpty(bookmark.BID) ? string.Empty : xmlTag("BID", bookmark.BID))
                + xmlTag("EVENTTYPE", bookmark.EventType)
                + xmlTag("DESC", bookmark.Note) + "</BOOKMARK>";

            try
            {
                // The mode is read again, so the command matches the mode at send time rather than
                // the mode used for the time conversion.
                if (GetMode() == InternalMode.LIVE_MODE)
                {
                    wRet = requestCommand.VSSetBMLive(tagInfo);
                }
                else if (target == null)
                {
                    wRet = requestCommand.VSSetBMPost(tagInfo);
                }
                else
                {
                    // fe_SetSnapshotTagInfo と同じく、Ver25以降はフォルダ、それより前は拡張子なしのパスで指定する
                    string src = ConvertInternalPathToInCarVideoXPath(target, true);
                    // On the converted path, Ver25 and later cut at the last '/' to get the
                    // folder, and older versions cut at the last '.' to drop the extension. For
                    // "a/b/c.x" that gives "a/b" and "a/b/c".
                    src = src.Substring(0, src.LastIndexOf(vpuVersion >= VpuType.Ver25 ? '/' : '.'));
                    wRet = requestCommand.VSSetBMPlay(tagInfo, src);
                }
            }
            finally
            {
                try
                {
                    // The target's cache entry is dropped even when the command failed or threw.
                    // Any exception from Delete is ignored.
                    bookmarkFileCache.Delete(target);
                }
                catch
                {
                    //何もしない。
                }
            }

            if (wRet != ResultCode.Success)
            {
                // A generic Error becomes FailedCreateBookmarkClassify. The code is logged, and
                // the result is returned on both success and failure.
                if (wRet == ResultCode.Error)
                {
                    wRet = ResultCode.FailedCreateBookmarkClassify;
                }
                ICVApplication.AppLogger.Error(wRet.ToString());
            }
            return wRet;
        }

        /// <summary>
        /// 事件番号を USERINFO(INFO_ID は caseFileNumberID、なければ"CFN"+番号、DATA は番号)で送る。
        /// 再生中は再生ファイルへ(VSSetInfoPlay)、Ver25以降の再生外は VSSetInfoPost。
        /// </summary>
        private ResultCode sendCaseFileNumber(string caseFileNumber, string caseFileNumberID)
        {
            // An empty case number counts as success and sends nothing.
            if (string.IsNullOrEmpty(caseFileNumber))
            {
                return ResultCode.Success;
            }
            string userInfoTag;
            // The INFO_ID is caseFileNumberID when it is given, otherwise "CFN" plus the number,
            // so "123" becomes "CFN123". The number itself is the data.
            ResultCode wRet = createUserInfoTag(string.IsNullOrEmpty(caseFileNumberID) ? "CFN" + caseFileNumber : caseFileNumberID, caseFileNumber, out userInfoTag);
            if (wRet != ResultCode.Success)
            {
                return wRet;
            }
            // When an archive file is playing, the tag is written to that file. Otherwise only
            // Ver25 and later post it, and older versions return Success without sending it.
            if (GetMode() == InternalMode.ARCHIVE_MODE && playingFilePath != null)
            {
                return fe_SetUserTagInfo(userInfoTag);
            }
            if (vpuVersion >= VpuType.Ver25)
            {
                return fe_AddCaseFileNumber(userInfoTag);
            }
            return ResultCode.Success;
        }

        private static string xmlTag(string name, string value)
        {
            // Null or empty values become a self-closing element such as "<DESC />". Other values
            // are escaped with SecurityElement.Escape, so "a<b" becomes "<DESC>a&lt;b</DESC>".
            return string.IsNullOrEmpty(value) ? "<" + name + " />" : "<" + name + ">" + System.Security.SecurityElement.Escape(value) + "</" + name + ">";
        }

        /// <summary>
        /// VSDelSnapPlay
        /// </summary>
        /// <param name="dateTime">dateTime</param>
        /// <param name="frame">frame</param>
        /// <returns>ResultCode</returns>
        protected override ResultCode fe_DeleteSnapshot(DateTime dateTime, int frame)
        {
            // dateTime is sent as given, without the local-time conversion the bookmark methods
            // apply. The path is cut at '.' for every version, and no cache entry is dropped.
            string tagts = "<TS>" + Utility.ConvertDateTimeToString(dateTime) + "</TS>";
            string tagframe = "<FRAME>" + frame.ToString() + "</FRAME>";
            string src = playingFilePath.Substring(0, playingFilePath.LastIndexOf('.'));
            return requestCommand.VSDelSnapPlay(tagts + tagframe, src);
        }

        /// <summary>
        /// VSSetSnapPlay
        /// </summary>
        /// <param name="snapshot">snapshot</param>
        /// <returns>ResultCode</returns>
        protected override ResultCode fe_SetSnapshotTagInfo(Snapshot snapshot)
        {
            // Ver19 and earlier are rejected before the null check, so a null snapshot on those
            // versions still gets NotSupportMethod.
            if (vpuVersion <= VpuType.Ver19)
                return ResultCode.NotSupportMethod;
            if(snapshot == null) return ResultCode.InvalidArgument;

            ResultCode wRet;
            string tagvid = "";
            string tagframe = "";
            string tagdatetime = "";
            string tagnote = "";
            string taghash = "";
            string src = "";
            // Ver25 tags always carry a wildcard CH and an empty Hash-Key element. The older
            // format uses FRAME and MD5_Key instead.
            string ch = "<CH>*</CH>";
            string msec = "";
            string hashKey = "<Hash-Key />";

            // src is set only in archive mode, from the converted path: Ver25 and later keep the
            // folder, older versions drop the extension. In any other non-live mode src stays
            // empty and is still passed to VSSetSnapPlay.
            if (GetMode() == InternalMode.ARCHIVE_MODE)
            {
                if (vpuVersion >= VpuType.Ver25)
                {
                    src = ConvertInternalPathToInCarVideoXPath(playingFilePath, true);
                    src = src.Substring(0, src.LastIndexOf('/'));
                }
                else
                {
                    src = ConvertInternalPathToInCarVideoXPath(playingFilePath, true);
                    src = src.Substring(0, src.LastIndexOf('.'));
                }
            }
            if (string.IsNullOrEmpty(snapshot.VehicleId))
            {
                tagvid = "<VID />";
            }
            else
            {
                tagvid = "<VID>" + snapshot.VehicleId + "</VID>";
            }

            DateTime timeStamp = snapshot.TimeStamp;

            // Same time-base rule as sendBookmarkTagInfo. In live mode the configured LocalTime
            // rule converts the time, and in archive mode a local-time event file uses its
            // metadata time zone.
            if (GetMode() == InternalMode.LIVE_MODE)
            {
                TimeInfo tInfo = null;
                ResultCode result = this.config.GetTimeInfo(out tInfo);
                if (result != ResultCode.Success)
                {
                    ICVApplication.AppLogger.Error(result.ToString());
                    return result;
                }
                if (tInfo != null && tInfo.TimeSelect == FilenameRule.LocalTime)
                {
                    timeStamp = Lorvolin.PRIVATRA.ICV.COMMON.TimeZoneInfoEx.ConvertTimeFromUtc(snapshot.TimeStamp,
                            tInfo.CurrentTimeZone.TimeDifference);
                }
            }
            else if (GetMode() == InternalMode.ARCHIVE_MODE && EventUtilityEx.IsLocalTimeEventFile(playingFilePath))
            {
                MetaInfo metaInfo = new MetaInfo();
                metaInfo.Mask = MetaInfo.TIME_ZONE;
                wRet = GetMetaInfo(null, ref metaInfo);
                if (wRet != ResultCode.Success)
                {
                    ICVApplication.AppLogger.Error(wRet.ToString());
                    return wRet;
                }
                timeStamp = Lorvolin.PRIVATRA.ICV.COMMON.TimeZoneInfoEx.ConvertTimeFromUtc(snapshot.TimeStamp, metaInfo.TimeZone);
            }

            tagdatetime = "<TS>" + Utility.ConvertDateTimeToString(timeStamp) + "</TS>";
            // Ver25 adds milliseconds padded to three digits, so Millisecond 7 gives
            // <MSEC>007</MSEC>. Older versions send the frame number instead.
            if (vpuVersion >= VpuType.Ver25)
            {
                msec = "<MSEC>" + String.Format("{0:000}", timeStamp.Millisecond) + "</MSEC>";
            }
            if (vpuVersion < VpuType.Ver25)
            {
                tagframe = "<FRAME>" + snapshot.Frame.ToString() + "</FRAME>";
            }
            if (string.IsNullOrEmpty(snapshot.Note))
            {
                tagnote = "<DESC />";
            }
            else
            {
                tagnote = "<DESC>" + snapshot.Note + "</DESC>";
            }
            // Only tags before Ver25 carry an MD5_Key element.
            if (vpuVersion < VpuType.Ver25)
            {
                if (string.IsNullOrEmpty(snapshot.Md5key))
                {
                    taghash = @"<MD5_Key />";
                }
                else
                {
                    taghash = @"<MD5_Key>" + @"</MD5_Key>";
                }
            }

            string originalFilename = playingFilePath;
            string tagInfo = null;
            // Element order before Ver25 is VID, TS, FRAME, DESC, MD5_Key. From Ver25 on it is
            // VID, TS, MSEC, CH, DESC, Hash-Key.
            if (vpuVersion < VpuType.Ver25)
            {
                tagInfo = @"<SNAPSHOT>" + tagvid + tagdatetime + tagframe + tagnote + taghash + @"</SNAPSHOT>";
            }
            else
            {
                tagInfo = @"<SNAPSHOT>" + tagvid + tagdatetime + msec + ch + tagnote + hashKey + @"</SNAPSHOT>";
            }

            try
            {
                // Live snapshots need no file path. Any other mode writes to src. The playing
                // file's cache entry is dropped in finally, whatever the outcome.
                if (GetMode() == InternalMode.LIVE_MODE)
                {
                    wRet = requestCommand.VSSetSnapLive(tagInfo);
                }
                else
                {
                    wRet = requestCommand.VSSetSnapPlay(tagInfo, src);
                }
            }
            finally
            {
                try
                {
                    bookmarkFileCache.Delete(originalFilename);
                }
                catch
                {
                    //何もしない。
                }
            }

            // Failures are logged and returned as they are, with no remapping to a classify code.
            if (wRet != ResultCode.Success)
            {
                ICVApplication.AppLogger.Error(wRet.ToString());
                return wRet;
            }

            return ResultCode.Success;
        }

        /// <summary>
        /// VSSetInfoPlay
        /// </summary>
        /// <param name="userInfo">userInfo</param>
        /// <returns>ResultCode</returns>
        protected override ResultCode fe_SetUserTagInfo(string userInfo)
        {
            ResultCode wRet = ResultCode.Success;

            // The path is cut from playingFilePath directly, without
            // ConvertInternalPathToInCarVideoXPath: at '.' before Ver25 and at '/' from Ver25 on.
            // A failure returns at once without logging and leaves the cache entry in place.
            if (vpuVersion < VpuType.Ver25)
            {
                string src = playingFilePath.Substring(0, playingFilePath.LastIndexOf('.'));
                wRet = requestCommand.VSSetInfoPlay(userInfo, src);
                if (wRet != ResultCode.Success)
                {
                    return wRet;
                }
            }
            else
            {
                string src = playingFilePath.Substring(0, playingFilePath.LastIndexOf('/'));
                wRet = requestCommand.VSSetInfoPlay(userInfo, src);

                if (wRet != ResultCode.Success)
                {
                    return wRet;
                }
            }
            // The cache entry is dropped only after a successful write.
            bookmarkFileCache.Delete(playingFilePath);

            return ResultCode.Success;
        }

        /// <summary>
        /// VSDelInfoPlay
        /// </summary>
        /// <param name="id">id</param>
        /// <returns>ResultCode</returns>
        protected override ResultCode fe_DeleteUserTagInfo(string id)
        {
            // Before Ver25 the entry is removed with VSDelInfoPlay and a bare INFO_ID. From Ver25
            // on, VSSetInfoPlay is sent with a USERINFO holding only that INFO_ID, and the folder
            // path cut at '/'.
            if (vpuVersion < VpuType.Ver25)
            {
                string tagInfo = @"<INFO_ID>" + id + @"</INFO_ID>";
                string src = playingFilePath.Substring(0, playingFilePath.LastIndexOf('.'));
                ResultCode wRet = requestCommand.VSDelInfoPlay(tagInfo, src);
                if (wRet != ResultCode.Success)
                {
                    ICVApplication.AppLogger.Error(wRet.ToString());
                    return wRet;
                }
            }
            else
            {
                string tagInfo = @"<USERINFO><INFO_ID>" + id + @"</INFO_ID></USERINFO>";
                string src = playingFilePath.Substring(0, playingFilePath.LastIndexOf('/'));
                ResultCode wRet = requestCommand.VSSetInfoPlay(tagInfo, src);
                if (wRet != ResultCode.Success)
                {
                    ICVApplication.AppLogger.Error(wRet.ToString());
                    return wRet;
                }
            }
            // As in fe_SetUserTagInfo, the cache entry is dropped only after success.
            bookmarkFileCache.Delete(playingFilePath);
            return ResultCode.Success;
        }

        /// <summary>
        /// fe_AddCaseFileNumber
        /// </summary>
        /// <param name="userInfo">userInfo</param>
        /// <returns>ResultCode</returns>
        protected override ResultCode fe_AddCaseFileNumber(string userInfo)
        {
            // sendCaseFileNumber calls this only for Ver25 and later, where requestCommand is used
            // as a Request_V25.
            ResultCode wRet = (requestCommand as Request_V25).VSSetInfoPost(userInfo);
            return wRet;
        }

        /// <summary>
        /// VSGetCardInfo
        /// </summary>
        /// <param name="cardInfo">cardInfo</param>
        /// <returns>ResultCode</returns>
        protected override ResultCode fe_GetCardInfo(out CardInfo cardInfo)
        {
            // cardInfo is nulled first, so every early return leaves the out value null. When
            // disconnected, no command is sent.
            cardInfo = null;
            if (GetMode() == InternalMode.DISCONNECT_MODE)
            {
                return ResultCode.NoConnecting;
            }
            string[] data;
            ResultCode wRet = requestCommand.VSGetCardInfo(out data);
            if (wRet != ResultCode.Success)
            {
                ICVApplication.AppLogger.Error(wRet.ToString());
                return wRet;
            }
            string[] cardFields;
            // Ver12 replies have one extra leading item. Dropping it gives GetCardInfo the same
            // layout as later versions. Example: 10 Ver12 items become 9, data[1] to data[9].
            int listStartIndex = (vpuVersion == VpuType.Ver12) ? 1 : 0;
            cardFields = new string[data.Length - listStartIndex];
            for (int i = 0; i < data.Length - listStartIndex; i++)
            {
                cardFields[i] = data[i + listStartIndex];
            }

            cardInfo = GetCardInfo(cardFields);

            // A null result means the reply could not be parsed, and it is reported as FatalError.
            if (cardInfo == null)
            {
                ICVApplication.AppLogger.Error(wRet.ToString());
                return ResultCode.FatalError;
            }
            // For Ver12, any slot with a card type other than NONE enables the periodic timer.
            // With no card, the timer stops and a pending restore flag is cleared and sent to the
            // GUI once.
            if (vpuVersion == VpuType.Ver12)
            {
                bool isFormat = false;
                for (int i = 0; i < cardInfo.Card.Length; i++)
                {
                    if (cardInfo.Card[i] != CardInfo.CardType.NONE)
                    {
                        isFormat = true;
                        break;
                    }
                }
                timerWnd.ConstantlyTimer_Enabled = isFormat;
                if (!isFormat && isRestoreFile)
                {
                    isRestoreFile = false;
                    GUINotify(NotifyCode.NoticeRestoreFile, new object[] { isRestoreFile });
                }
            }

            // For Ver19 and later, the GUI is told only when NeedRestore differs from the stored
            // isRestoreFile.
            if (vpuVersion >= VpuType.Ver19)
            {
                if (cardInfo.NeedRestore != isRestoreFile)
                {
                    isRestoreFile = cardInfo.NeedRestore;
                    GUINotify(NotifyCode.NoticeRestoreFile, new object[] { isRestoreFile });
                }
            }
            return ResultCode.Success;
        }

        /// <summary>
        /// VSGetCardInfo の応答からカード情報を作る。
        /// 項目0は使わず、1:空き容量, 2:記録スロット, 3～:スロット毎の"種類,RW,フォーマット,総容量(KB),残容量(KB)"
        /// (スロット数はカンマを含む項目の数), 続いて登録件数, 残り時間, イベント記録カードのエラー状態。
        /// Ver25以降はParseCardInfoV25で読む。解析できなければnull
        /// </summary>
        private CardInfo GetCardInfo(string[] data)
        {
            // Slots are counted as the run of consecutive items from index 3 that contain a comma.
            // Example: ["x","100","1","a,b,c,1000,500","a,b,c,2000,0","5"] gives cardNo 2. No such
            // item returns null.
            int cardNo = 0;
            while (data.Length > 3 + cardNo && data[3 + cardNo].Contains(","))
            {
                cardNo++;
            }
            if (cardNo == 0)
            {
                return null;
            }

            // From Ver25 on, the other parser is used. Errors inside it are logged there, and the
            // partly filled info25 is still returned, not null.
            if (vpuVersion >= VpuType.Ver25)
            {
                CardInfoVer25 info25 = new CardInfoVer25(cardNo);
                ParseCardInfoV25(cardNo, info25, data);
                return info25;
            }

            CardInfo info = new CardInfo(cardNo);
            // These are declared once and passed by ref, so each slot starts from whatever the
            // previous slot left in them.
            var vCardType = CardInfo.CardType.NONE;
            var vReadWriteType = CardInfo.ReadWriteType.ReadWrite;
            var vFormatState = CardInfo.FormatState.Formatted;
            try
            {
                // Item 0 is skipped. Items 1 and 2 are free space and recording slot, followed by
                // one comma item per slot.
                int index = 1;
                info.FreeSpace = int.Parse(data[index++]);
                info.RecordingSlot = int.Parse(data[index++]);
                for (int i = 0; i < cardNo; i++)
                {
                    var buf = data[index++].Split(',');
                    Utility.VPUStringToEnum(buf[0], ref vCardType);
                    info.Card[i] = vCardType;
                    Utility.VPUStringToEnum(buf[1], ref vReadWriteType);
                    info.ReadWrite[i] = vReadWriteType;
                    Utility.VPUStringToEnum(buf[2], ref vFormatState);
                    info.Format[i] = vFormatState;
                    info.TotalCapacity[i] = long.Parse(buf[3]);
                    info.RemainCapacity[i] = long.Parse(buf[4]);
                    // A remaining size above the total is clamped to total minus 1 before the
                    // KB-to-byte step. Example: total 1000 and remain 1200 become 1024000 and
                    // 1022976 bytes.
                    if (info.TotalCapacity[i] < info.RemainCapacity[i])
                    {
                        info.RemainCapacity[i] = info.TotalCapacity[i] - 1;
                    }
                    //KBをByteに変換する
                    info.TotalCapacity[i] *= 1024;
                    info.RemainCapacity[i] *= 1024;
                }
                // The trailing items are optional and are read only while the reply still has
                // items.
                if (data.Length > index)
                {
                    info.EntryNumber = int.Parse(data[index++]);
                }
                if (data.Length > index)
                {
                    info.RemainMinutes = int.Parse(data[index++]);
                }
                if (data.Length > index)
                {
                    // 0001, 0003, 0005, 0007 はリストア要(ParseCardInfoV25と同じ)
                    int code;
                    // Bit 0 of the numeric code decides the flag. "0003" (3) sets it, "0002" (2)
                    // does not, and text that is not a number leaves it false.
                    info.NeedRestore = int.TryParse(data[index++], out code) && ((code & 0x1) == 1);
                }
            }
            catch (Exception e)
            {
                // Any parse or index error ends here, and fe_GetCardInfo turns the null into
                // FatalError.
                ICVApplication.AppLogger.Error(e.Message);
                return null;
            }
            return info;
        }

        private void ParseCardInfoV25(int cardNo, CardInfoVer25 cardInfo, string[] data)
        {
            // Callers reach this only for Ver25 and later. For other versions it returns and
            // leaves cardInfo unfilled.
            if (vpuVersion < VpuType.Ver25)
            {
                return;
            }

            var vCardType = CardInfo.CardType.NONE;
            var vReadWriteType = CardInfo.ReadWriteType.ReadWrite;
            var vFormatState = CardInfo.FormatState.Formatted;
            var vState = CardInfo.DetailCardState.Searched;
            var vType = CardInfoVer25.ValidMediaType.SSDWritable;

            // Each item is read only if the reply is long enough, so a short reply leaves later
            // fields at their defaults. A malformed item inside a slot still throws into the
            // catch.
            int index = 1;

            try
            {
                if (data.Length > index)
                {
                    cardInfo.FreeSpace = int.Parse(data[index++]);
                }

                if (data.Length > index)
                {
                    cardInfo.RecordingSlot = int.Parse(data[index++]);
                }

                for (int i = 0; i < cardNo; i++)
                {
                    if (data.Length > index)
                    {
                        var buf = data[index++].Split(',');
                        Utility.VPUStringToEnum(buf[0], ref vCardType);
                        cardInfo.Card[i] = vCardType;

                        Utility.VPUStringToEnum(buf[1], ref vReadWriteType);
                        cardInfo.ReadWrite[i] = vReadWriteType;

                        Utility.VPUStringToEnum(buf[2], ref vFormatState);
                        cardInfo.Format[i] = vFormatState;
                        // On isVPU4000 each slot item has an extra security status at position 3,
                        // which moves the capacities to positions 4 and 5. Any code other than US,
                        // UR or UL maps to Nothing.
                        if (isVPU4000)
                        {
                            switch (buf[3])
                            {
                                case "US":
                                    cardInfo.ErrorStatus[i] = CardInfo.SecurityErrorStatus.UnSupport;
                                    cardInfo.TotalCapacity[i] = long.Parse(buf[4]);
                                    cardInfo.RemainCapacity[i] = long.Parse(buf[5]);
                                    break;
                                case "UR":
                                    cardInfo.ErrorStatus[i] = CardInfo.SecurityErrorStatus.UnRegistrable;
                                    cardInfo.TotalCapacity[i] = long.Parse(buf[4]);
                                    cardInfo.RemainCapacity[i] = long.Parse(buf[5]);
                                    break;
                                case "UL":
                                    cardInfo.ErrorStatus[i] = CardInfo.SecurityErrorStatus.UnLockFail;
                                    cardInfo.TotalCapacity[i] = long.Parse(buf[4]);
                                    cardInfo.RemainCapacity[i] = long.Parse(buf[5]);
                                    break;
                                default:
                                    cardInfo.ErrorStatus[i] = CardInfo.SecurityErrorStatus.Nothing;
                                    cardInfo.TotalCapacity[i] = long.Parse(buf[4]);
                                    cardInfo.RemainCapacity[i] = long.Parse(buf[5]);
                                    break;
                            }
                        }
                        else
                        {
                            cardInfo.TotalCapacity[i] = long.Parse(buf[3]);
                            cardInfo.RemainCapacity[i] = long.Parse(buf[4]);
                        }
                        // Same clamp and KB-to-byte conversion as in GetCardInfo.
                        if (cardInfo.TotalCapacity[i] < cardInfo.RemainCapacity[i])
                        {
                            cardInfo.RemainCapacity[i] = (cardInfo.TotalCapacity[i] - 1);
                        }
                        //KBをByteに変換する
                        cardInfo.TotalCapacity[i] = cardInfo.TotalCapacity[i] * 1024;
                        cardInfo.RemainCapacity[i] = cardInfo.RemainCapacity[i] * 1024;
                    }
                }
                if (data.Length > index)
                {
                    cardInfo.EntryNumber = int.Parse(data[index++]);
                }

                if (data.Length > index)
                {
                    cardInfo.RemainMinutes = int.Parse(data[index++]);
                }

                if (data.Length > index)
                {
                    // Because format starts at 0 and only one code can match, "0001" to "0007"
                    // each map to their own number, 1 to 7, and any other text maps to 0.
                    // NeedRestore is then true for 1, 3, 5 and 7.
                    int format = 0;
                    string eventRecCardErrorStatus = data[index++];
                    if (eventRecCardErrorStatus == "0001")
                    {
                        format |= 0x1 << 0;
                    }
                    else if (eventRecCardErrorStatus == "0002")
                    {
                        format |= 0x1 << 1;
                    }
                    else if (eventRecCardErrorStatus == "0003")
                    {
                        format |= 0x3;
                    }
                    if (eventRecCardErrorStatus == "0004")
                    {
                        format = 4;
                    }
                    if (eventRecCardErrorStatus == "0005")
                    {
                        format = 5;
                    }
                    if (eventRecCardErrorStatus == "0006")
                    {
                        format += 6;
                    }
                    if (eventRecCardErrorStatus == "0007")
                    {
                        format += 7;
                    }
                    cardInfo.NeedRestore = ((format & 0x1) == 1);
                    cardInfo.EventRecCardErrorStatus = format;
                }

                if (data.Length > index)
                {
                    cardInfo.NumberOfPlaybackFiles = int.Parse(data[index++]);
                }

                if (data.Length > index)
                {
                    // The background free space and recording slot go into cardInfoCache, not
                    // cardInfo. The GUI gets a BackgroundRec notice each time the slot item is
                    // present.
                    cardInfoCache.FreeSpaceBG = int.Parse(data[index++]);
                }

                if (data.Length > index)
                {
                    cardInfoCache.RecordingSlotBG = int.Parse(data[index++]);
                    GUINotify(NotifyCode.BackgroundRec, new object[] { cardInfoCache.RecordingSlotBG });
                }

                // One item is skipped here without being read.
                index++;

                if (data.Length > index)
                {
                    cardInfo.TotalRecTimeBG = long.Parse(data[index++]);
                }

                if (data.Length > index)
                {
                    // Same code-to-number mapping as the event status above, but it does not touch
                    // NeedRestore.
                    int format = 0;
                    string backgroundRecCardErrorStatus = data[index++];
                    if (backgroundRecCardErrorStatus == "0001")
                    {
                        format |= 0x1 << 0;
                    }
                    else if (backgroundRecCardErrorStatus == "0002")
                    {
                        format |= 0x1 << 1;
                    }
                    else if (backgroundRecCardErrorStatus == "0003")
                    {
                        format |= 0x3;
                    }
                    if (backgroundRecCardErrorStatus == "0004")
                    {
                        format = 4;
                    }
                    if (backgroundRecCardErrorStatus == "0005")
                    {
                        format = 5;
                    }
                    if (backgroundRecCardErrorStatus == "0006")
                    {
                        format += 6;
                    }
                    if (backgroundRecCardErrorStatus == "0007")
                    {
                        format += 7;
                    }
                    cardInfo.BackgroundRecCardErrorStatus = format;
                }

                // One more item is skipped before the per-slot detail items.
                index++;

                for (int i = 0; i < cardNo; i++)
                {
                    if (data.Length > index)
                    {
                        // Detail item layout: kind ("1" means background, anything else event),
                        // occupied, replace-card flag, model name, serial number, state, and then
                        // two optional media types. Any slot after the first writes the Slot2
                        // fields.
                        var buf = data[index++].Split(',');

                        if ("1" == buf[0])
                        {
                            cardInfo.DetailCard[i] = CardInfo.DetailCardType.BackgroundRec;
                        }
                        else
                        {
                            cardInfo.DetailCard[i] = CardInfo.DetailCardType.EventRec;
                        }

                        if ("1" == buf[1])
                        {
                            cardInfo.Occupied[i] = true;
                        }
                        else
                        {
                            cardInfo.Occupied[i] = false;
                        }
                        if ("1" == buf[2])
                        {
                            cardInfo.NeedReplaceCard[i] = true;
                        }
                        else
                        {
                            cardInfo.NeedReplaceCard[i] = false;
                        }

                        if (i == 0)
                        {
                            cardInfo.Slot1ModelName = buf[3];
                            cardInfo.Slot1SerialNo = buf[4];
                        }
                        else
                        {
                            cardInfo.Slot2ModelName = buf[3];
                            cardInfo.Slot2SerialNo = buf[4];
                        }
                        Utility.VPUStringToEnum(buf[5], ref vState);
                        cardInfo.DetailState[i] = vState;

                        if (buf.Length >= 7)
                        {
                            Utility.VPUStringToEnum(buf[6], ref vType);
                            cardInfo.ValidMedia[i] = vType;
                        }
                        if (buf.Length >= 8)
                        {
                            Utility.VPUStringToEnum(buf[7], ref vType);
                            cardInfo.ValidMediaForGUI[i] = vType;
                        }
                    }
                    // The background copies are made for every slot, even when its detail item is
                    // missing. They copy the values already converted to bytes.
                    cardInfo.CardBG[i] = cardInfo.Card[i];
                    cardInfo.ReadWriteBG[i] = cardInfo.ReadWrite[i];
                    cardInfo.FormatBG[i] = cardInfo.Format[i];
                    cardInfo.TotalCapacityBG[i] = cardInfo.TotalCapacity[i];
                    cardInfo.RemainCapacityBG[i] = cardInfo.RemainCapacity[i];

                }

            }
            catch (Exception e)
            {
                ICVApplication.AppLogger.Error(e.Message);
                return;
            }

            // This summary is logged only after a full parse, because the catch returns early. It
            // reads slots 0 and 1.
            StringBuilder sb = new StringBuilder();
            sb.Append("BackgroundRecCardErrorStatus:" + cardInfo.BackgroundRecCardErrorStatus.ToString() + ",");
            sb.Append("Card:" + cardInfo.Card[0].ToString() + "/" + cardInfo.Card[1].ToString() + ",");
            sb.Append("CardBG:" + cardInfo.CardBG[0].ToString() + "/" + cardInfo.CardBG[1].ToString() + ",");
            sb.Append("DetailCard:" + cardInfo.DetailCard[0].ToString() + "/" + cardInfo.DetailCard[1].ToString() + ",");
            sb.Append("DetailFormat:" + cardInfo.DetailFormat[0].ToString() + "/" + cardInfo.DetailFormat[1].ToString() + ",");
            sb.Append("DetailState:" + cardInfo.DetailState[0].ToString() + "/" + cardInfo.DetailState[1].ToString() + ",");
            sb.Append("EntryNumber:" + cardInfo.EntryNumber.ToString() + ",");
            sb.Append("EventRecCardErrorStatus:" + cardInfo.EventRecCardErrorStatus.ToString() + ",");
            sb.Append("Format:" + cardInfo.Format[0].ToString() + "/" + cardInfo.Format[1].ToString() + ",");
            sb.Append("FormatBG:" + cardInfo.FormatBG[0].ToString() + "/" + cardInfo.FormatBG[1].ToString() + ",");
            sb.Append("FreeSpace:" + cardInfo.FreeSpace.ToString() + ",");
            sb.Append("FreeSpaceBG:" + cardInfo.FreeSpaceBG.ToString() + ",");
            sb.Append("MaxCard:" + cardInfo.MaxCard.ToString() + ",");
            sb.Append("NeedReplaceCard:" + cardInfo.NeedReplaceCard[0].ToString() + "/" + cardInfo.NeedReplaceCard[1].ToString() + ",");
            sb.Append("NeedRestore:" + cardInfo.NeedRestore.ToString() + ",");
            sb.Append("NumberOfPlaybackFiles:" + cardInfo.NumberOfPlaybackFiles.ToString() + ",");
            sb.Append("Occupied:" + cardInfo.Occupied[0].ToString() + "/" + cardInfo.Occupied[1].ToString() + ",");
            sb.Append("ReadWrite:" + cardInfo.ReadWrite[0].ToString() + "/" + cardInfo.ReadWrite[1].ToString() + ",");
            sb.Append("ReadWriteBG:" + cardInfo.ReadWriteBG[0].ToString() + "/" + cardInfo.ReadWriteBG[1].ToString() + ",");
            sb.Append("RecordingSlot:" + cardInfo.RecordingSlot.ToString() + ",");
            sb.Append("RecordingSlotBG:" + cardInfo.RecordingSlotBG.ToString() + ",");
            sb.Append("RemainCapacity:" + cardInfo.RemainCapacity[0].ToString() + "/" + cardInfo.RemainCapacity[1].ToString() + ",");
            sb.Append("RemainCapacityBG:" + cardInfo.RemainCapacityBG[0].ToString() + "/" + cardInfo.RemainCapacityBG[1].ToString() + ",");
            sb.Append("RemainMinutes:" + cardInfo.RemainMinutes.ToString() + ",");
            sb.Append("Slot1ModelName:" + cardInfo.Slot1ModelName + ",");
            sb.Append("Slot1SerialNo:" + cardInfo.Slot1SerialNo + ",");
            sb.Append("Slot2ModelName:" + cardInfo.Slot2ModelName + ",");
            sb.Append("Slot2SerialNo:" + cardInfo.Slot2SerialNo + ",");
            sb.Append("TotalCapacity:" + cardInfo.TotalCapacity[0].ToString() + "/" + cardInfo.TotalCapacity[1].ToString() + ",");
            sb.Append("TotalCapacityBG:" + cardInfo.TotalCapacityBG[0].ToString() + "/" + cardInfo.TotalCapacityBG[1].ToString() + ",");
            sb.Append("TotalRecTimeBG:" + cardInfo.TotalRecTimeBG.ToString());
            ICVApplication.AppLogger.Info(sb.ToString());

            return;
        }

        #endregion
    }
}
