/*
 * Reads and writes bookmark, classification, snapshot and user-information entries for the current
 * recording, most of them kept in a bookmark XML file under a GENERAL root. Each public method
 * checks its arguments and the internal mode (live, archive or officer) first. Most writers then
 * route by caller: AVV and BWC over USB rewrite the file directly through the avv_ helpers, BWC
 * over LAN sends BWEditBookmark requests through the EV helpers, and other callers go to the fe_
 * methods. Readers load the same file and parse its SNAPSHOT and USERINFO children. Writer and
 * reader must agree on the snapshot layout, FRAME/MD5_Key or MSEC/Hash-Key, because snapshot times
 * are rebuilt from TS plus a millisecond offset.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security;
using System.Xml;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.COMMON;
using Lorvolin.PRIVATRA.ICV.SDK;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    public abstract partial class VpuControlBase : IVpuControl
    {
        /// <summary>
        /// Bookmark information is set in the current AV file being played.
        /// In live mode a recording must be running, in archive mode a file must be selected.
        /// </summary>
        /// <param name="bookmark">bookmark</param>
        /// <returns>result code</returns>
        public ResultCode SetBookmark(Bookmark bookmark)
        {
            // All argument and mode checks are in _setBookmarkCheck, so routing below runs only
            // with an active recording in live mode or a selected file in archive mode.
            ResultCode result = _setBookmarkCheck(bookmark);
            if (result != ResultCode.Success)
            {
                return result;
            }

            // The second argument is the event type; null makes this a plain bookmark rather than
            // a classification, and no BID is given.
            BookmarkTagInfo bmInfo = new BookmarkTagInfo(bookmark.TimeStamp, null, bookmark.Note, bookmark.VehicleId, bookmark.Area);
            if (FECtrlCommonData.isCallerAVV())
            {
                // AVV edits the startup bookmark file in place; false selects the bookmark form,
                // so EVENTTYPE is written empty.
                return avv_SetBookmarkTagInfo(false, FECtrlCommonData.startupPlayFiles.BookmarkFile, bmInfo);
            }
            else if (FECtrlCommonData.isCallerBWCUSB())
            {
                // For BWC the connection picks the writer: USB edits the file directly, LAN sends
                // an edit request to the camera, and any other status gives Error without writing.
                switch (FECtrlCommonData.bwcConnectInfo.Status)
                {
                    case BWCConnectInfo.ConnectType.ConnectUSB:
                        return avv_SetBookmarkTagInfo(false, FECtrlCommonData.startupPlayFiles.BookmarkFile, bmInfo);
                    case BWCConnectInfo.ConnectType.ConnectLAN:
                        return avv_SetBookmarkTagInfoEV(false, FECtrlCommonData.startupPlayFiles.BookmarkFile, bmInfo);
                    default:
                        return ResultCode.Error;
                }
            }
            else
            {
                // Other callers take the fe_ path with no case file number, force off, no URL, and
                // empty camera link and case ID.
                return fe_SetBookmarkTagInfo(bmInfo, null, false, null, string.Empty, string.Empty);
            }
        }

        /// <summary>Checks the bookmark input parameter and the current state.</summary>
        /// <param name="bookmark">Please specify the new bookmarked content.</param>
        /// <returns>Result code</returns>
        protected ResultCode _setBookmarkCheck(Bookmark bookmark)
        {
            // Empty strings pass these checks; only a null bookmark or a null Note, Area or
            // VehicleId is rejected.
            if (bookmark == null)
            {
                return ResultCode.InvalidArgument;
            }

            if (bookmark.Note == null || bookmark.Area == null || bookmark.VehicleId == null)
            {
                return ResultCode.InvalidArgument;
            }

            // Note may hold up to 3000 characters; 3001 gets its own result code rather than
            // InvalidArgument.
            if (bookmark.Note.Length > 3000)
            {
                ICVApplication.AppLogger.Error(bookmark.Note.Length.ToString());
                return ResultCode.NotBookmarkOperationForTooLongNote;
            }

            // The 50-character Area limit applies only from Ver30 on; older units accept any Area
            // length.
            if (vpuVersion >= VpuType.Ver30 && bookmark.Area.Length > 50)
            {
                ICVApplication.AppLogger.Error(bookmark.Area.Length.ToString());
                return ResultCode.InvalidArgument;
            }

            // Live mode needs an active recording and archive mode a selected file; every other
            // mode, officer mode included, is refused.
            if (GetMode() == InternalMode.LIVE_MODE)
            {
                if (!IsRecording())
                {
                    ICVApplication.AppLogger.Error(ResultCode.NotBookmarkOperationForNoRecPlayState.ToString());
                    return ResultCode.NotBookmarkOperationForNoRecPlayState;
                }
            }
            else if (GetMode() == InternalMode.ARCHIVE_MODE)
            {
                if (playingFilePath == null)
                {
                    ICVApplication.AppLogger.Debug(ResultCode.NotBookmarkOperationForNoSelectFile.ToString());
                    return ResultCode.NotBookmarkOperationForNoSelectFile;
                }
            }
            else
            {
                ICVApplication.AppLogger.Error(mode.ToString());
                return ResultCode.NotBookmarkOperationInCurrentMode;
            }

            return ResultCode.Success;
        }

        /// <summary>Notable event information is set in the current AV file being played.</summary>
        /// <param name="classify">Classification Information</param>
        /// <param name="force">forse flag</param>
        /// <param name="url">server url</param>
        /// <returns>result code</returns>
        public ResultCode SetClassify(Classify classify, bool force, string url)
        {
            // These overloads fill the missing arguments in turn with a null case file number, an
            // empty camera link and an empty case ID, all ending in the six-argument form.
            return SetClassify(classify, null, force, url);
        }

        /// <summary>Notable event information is set in the current AV file being played.</summary>
        /// <param name="classify">Classification Information</param>
        /// <param name="caseFileNumber">case file number</param>
        /// <param name="force">forse flag</param>
        /// <param name="url">server url</param>
        /// <returns>result code</returns>
        public ResultCode SetClassify(Classify classify, string caseFileNumber, bool force, string url)
        {
            return SetClassify(classify, caseFileNumber, force, url, string.Empty);
        }

        /// <summary>Notable event information is set in the current AV file being played.</summary>
        /// <param name="classify">Classification Information</param>
        /// <param name="caseFileNumber">case file number</param>
        /// <param name="force">forse flag</param>
        /// <param name="url">server url</param>
        /// <param name="wCamLink">camera link</param>
        /// <returns>result code</returns>
        public ResultCode SetClassify(Classify classify, string caseFileNumber, bool force, string url, string wCamLink)
        {
            return SetClassify(classify, caseFileNumber, force, url, wCamLink, string.Empty);
        }

        /// <summary>Notable event information is set in the current AV file being played.</summary>
        /// <param name="classify">Classification Information</param>
        /// <param name="caseFileNumber">case file number</param>
        /// <param name="force">forse flag</param>
        /// <param name="url">server url</param>
        /// <param name="wCamLink">camera link</param>
        /// <param name="caseFileNumberID">case file number ID</param>
        /// <returns>result code</returns>
        public ResultCode SetClassify(Classify classify, string caseFileNumber, bool force, string url, string wCamLink, string caseFileNumberID)
        {
            if (classify == null)
            {
                return ResultCode.InvalidArgument;
            }

            // All four strings must be non-null; of these four, only EventType gets a lower length
            // bound.
            if (classify.EventType == null || classify.Note == null || classify.Area == null || classify.VehicleId == null)
            {
                return ResultCode.InvalidArgument;
            }

            // EventType must be 1 to 99 characters. A blank one could not serve as a
            // classification, because avv_RemoveBookmarkNodes treats a node whose EVENTTYPE is
            // empty after trimming as a plain bookmark.
            if (classify.EventType.Length == 0 || classify.EventType.Length > 99)
            {
                ICVApplication.AppLogger.Error(classify.EventType.Length.ToString());
                return ResultCode.InvalidArgument;
            }

            if (classify.Note.Length > 3000)
            {
                ICVApplication.AppLogger.Error(classify.Note.Length.ToString());
                return ResultCode.NotClassifyOperationForTooLongNote;
            }

            if (vpuVersion >= VpuType.Ver30 && classify.Area.Length > 50)
            {
                ICVApplication.AppLogger.Error(classify.Area.Length.ToString());
                return ResultCode.InvalidArgument;
            }

            // Mode rules differ from bookmarks: live mode is refused unless force is set, and
            // officer mode passes without further checks.
            if (GetMode() == InternalMode.LIVE_MODE)
            {
                if (!force)
                {
                    ICVApplication.AppLogger.Error(mode.ToString());
                    return ResultCode.NotClassifyOperationInCurrentMode;
                }
            }
            else if (GetMode() == InternalMode.ARCHIVE_MODE)
            {
                if (playingFilePath == null)
                {
                    // In archive mode with no file selected, only Ver25 or later with force may
                    // continue; Ver20 with force still fails.
                    if (!(vpuVersion >= VpuType.Ver25 && force))
                    {
                        ICVApplication.AppLogger.Debug(ResultCode.NotClassifyOperationForNoSelectFile.ToString());
                        return ResultCode.NotClassifyOperationForNoSelectFile;
                    }
                }
            }
            else if (GetMode() != InternalMode.OFFICER_MODE)
            {
                // Any mode other than live, archive and officer needs force; unforced calls get
                // the bookmark-mode result code.
                if (!force)
                {
                    ICVApplication.AppLogger.Error(mode.ToString());
                    return ResultCode.NotBookmarkOperationInCurrentMode;
                }
            }

            // Unlike a bookmark, the classification record keeps EventType and carries BID, which
            // the AVV writer emits only when non-empty.
            BookmarkTagInfo classifyInfo = new BookmarkTagInfo(classify.TimeStamp, classify.EventType, classify.Note, classify.VehicleId, classify.Area, classify.BID);
            // force sends the call to fe_SetBookmarkTagInfo even for AVV or BWC callers. Only that
            // path receives case file number, URL, camera link and case ID; the file-based paths
            // take the record alone.
            if (!force && FECtrlCommonData.isCallerAVV())
            {
                return avv_SetBookmarkTagInfo(true, FECtrlCommonData.startupPlayFiles.BookmarkFile, classifyInfo);
            }
            else if (!force && FECtrlCommonData.isCallerBWCUSB())
            {
                // Same routing as SetBookmark, with true selecting the classification form so
                // EVENTTYPE is written.
                switch (FECtrlCommonData.bwcConnectInfo.Status)
                {
                    case BWCConnectInfo.ConnectType.ConnectUSB:
                        return avv_SetBookmarkTagInfo(true, FECtrlCommonData.startupPlayFiles.BookmarkFile, classifyInfo);
                    case BWCConnectInfo.ConnectType.ConnectLAN:
                        return avv_SetBookmarkTagInfoEV(true, FECtrlCommonData.startupPlayFiles.BookmarkFile, classifyInfo);
                    default:
                        return ResultCode.Error;
                }
            }
            else
            {
                return fe_SetBookmarkTagInfo(classifyInfo, caseFileNumber, force, url, wCamLink, caseFileNumberID);
            }
        }

        #region Snapshot Method

        /// <summary>Obtains information in all snapshots.</summary>
        /// <param name="snapshotList">information in all snapshots</param>
        /// <returns>Result code</returns>
        public ResultCode GetSnapshotList(out SnapshotList snapshotList)
        {
            ResultCode result = ResultCode.Success;
            snapshotList = null;

            // FE callers other than BWC over USB need a unit newer than Ver25 for snapshots;
            // DeleteSnapshot and SetSnapshot use the same gate.
            if (FECtrlCommonData.isCallerFE() && !FECtrlCommonData.isCallerBWCUSB() && vpuVersion <= VpuType.Ver25)
            {
                return ResultCode.NotSupportMethod;
            }
            // A BWC-only connection with an unknown unit is treated as Ver25. The field keeps this
            // value after the call, so later version checks on this instance also see Ver25.
            if (FECtrlCommonData.bwcConnectInfo.IsConnectBWCOnly && vpuVersion == VpuType.Unknown)
            {
                vpuVersion = VpuType.Ver25;
            }
            // Snapshots are read only in archive mode with a file selected.
            if (GetMode() != InternalMode.ARCHIVE_MODE)
            {
                ICVApplication.AppLogger.Error(mode.ToString());
                return ResultCode.NotSnapshotOperationInCurrentMode;
            }

            if (playingFilePath == null)
            {
                ICVApplication.AppLogger.Debug(ResultCode.NotSnapshotOperationForNoSelectFile.ToString());
                return ResultCode.NotSnapshotOperationForNoSelectFile;
            }

            // Resolves the bookmark XML that goes with the playing file; its SNAPSHOT nodes are
            // the data read below.
            string bookmarkFile;//ref arg
            result = GetBookmarkFile(playingFilePath, out bookmarkFile);
            if (result != ResultCode.Success)
            {
                ICVApplication.AppLogger.Error(result.ToString());
                return result;
            }

            MetaInfo meta = new MetaInfo();//ref arg
            meta.Mask = MetaInfo.TIME_ZONE;
            // The file's time zone must be present even when timestamps are not local time; a
            // Success with an empty TimeZone is reported as Error.
            result = GetMetaInfo(playingFilePath, ref meta);
            if (result != ResultCode.Success || string.IsNullOrEmpty(meta.TimeZone))
            {
                ICVApplication.AppLogger.Error(result.ToString());
                return result == ResultCode.Success ? ResultCode.Error : result;
            }

            int msecPerFrame = 0;
            // The frame length feeds the timestamp offset in the older FRAME layout; the newer
            // layout replaces it per node with MSEC.
            result = GetMSecPerFrame(out msecPerFrame);
            if (result != ResultCode.Success)
            {
                ICVApplication.AppLogger.Error(result.ToString());
                return result;
            }

            bool Islocaltime = false;
            // AVV and BWC USB files use a different local-time test from other callers.
            if (FECtrlCommonData.isCallerAVV() || FECtrlCommonData.isCallerBWCUSB())
            {
                Islocaltime = EventUtilityEx.IsLocalTimeEventFileAVV(playingFilePath);
            }
            else
            {
                Islocaltime = EventUtilityEx.IsLocalTimeEventFile(playingFilePath);
            }

            PlayTimeInfo timeinfo = null;
            TimeZoneInfo timezoneinfo = null;
            // Only local-time files need the play range and the time zone; otherwise timeinfo
            // stays null, and addSnapshot reads it only when a second candidate time is present.
            if (Islocaltime)
            {
                result = GetPlayTimeInfo(out timeinfo);
                if (result != ResultCode.Success)
                {
                    ICVApplication.AppLogger.Error(result.ToString());
                    return result;
                }

                // The zone name from metadata is turned into a TimeZoneInfo that getTimeStamp uses
                // to read TS.
                timezoneinfo = TimeZoneInfoEx.ConvertTimeZone(meta.TimeZone);
            }

            // Created before parsing, so a missing or malformed bookmark file still yields an
            // empty list with Success.
            snapshotList = new SnapshotList();

            XmlDocument xmlDoc = new XmlDocument();
            try
            {
                xmlDoc.Load(bookmarkFile);
                foreach (XmlNode snapshotNode in xmlDoc.SelectNodes("GENERAL/SNAPSHOT"))
                {
                    DateTime timeStamp;
                    DateTime timeStamp2;
                    // TS becomes one or two candidate times; addSnapshot treats timeStamp2 equal
                    // to DateTime.MinValue as having only one. A SNAPSHOT without TS, DESC or VID
                    // throws outside the inner try and ends in the general catch, which drops the
                    // whole list.
                    VpuControlCommon.getTimeStamp(snapshotNode.SelectSingleNode("TS").InnerText, Islocaltime, timezoneinfo, out timeStamp, out timeStamp2);

                    int frame = 0;
                    string key = "";

                    // Older layout (Ver30 or earlier, not BWC USB): FRAME counts frames of
                    // msecPerFrame. Newer layout: frame is fixed at 1 and MSEC replaces
                    // msecPerFrame, so the offset equals MSEC; for example MSEC 250 adds 250 ms.
                    // Missing or unparsable nodes are swallowed, leaving whatever was already
                    // assigned, such as frame 0 and an empty key.
                    try
                    {
                        if (vpuVersion <= VpuType.Ver30 && !FECtrlCommonData.isCallerBWCUSB())
                        {
                            frame = int.Parse(snapshotNode.SelectSingleNode("FRAME").InnerText);
                            key = snapshotNode.SelectSingleNode("MD5_Key").InnerText;
                        }
                        else
                        {
                            frame = 1;
                            msecPerFrame = int.Parse(snapshotNode.SelectSingleNode("MSEC").InnerText);
                            key = snapshotNode.SelectSingleNode("Hash-Key").InnerText;
                        }
                    }
                    catch
                    {
                    }

                    string note = snapshotNode.SelectSingleNode("DESC").InnerText;
                    string vid = snapshotNode.SelectSingleNode("VID").InnerText;

                    // ArgumentException raised while adding is logged with the timestamp and only
                    // that snapshot is skipped; the loop continues.
                    try
                    {
                        addSnapshot(snapshotList, timeStamp, timeStamp2, frame, key, note, vid, msecPerFrame, timeinfo);
                    }
                    catch (ArgumentException)
                    {
                        ICVApplication.AppLogger.Error(timeStamp.ToString());
                    }
                }
            }
            catch (XmlException)
            {
                // An unreadable XML file or an absent file is not an error; the list already
                // created is returned, empty when Load failed.
                result = ResultCode.Success;
            }
            catch (FileNotFoundException)
            {
                result = ResultCode.Success;
            }
            catch (Exception e)
            {
                // Any other failure discards the partial list, so callers see null with Error.
                snapshotList = null;
                ICVApplication.AppLogger.Error("ex={0}", e.Message);
                result = ResultCode.Error;
            }

            return result;
        }

        /// <summary>
        /// Adds one snapshot, or up to two when TS gave two candidate times. Each time is moved
        /// forward by frame × msecPerFrame; frame 3 at 33 ms adds 99 ms. With two candidates, each
        /// is kept only if it lies in the playing range, whose start is widened by half a frame (33
        /// / 2 = 16 ms by integer division), so both, one or neither may be added. A single
        /// candidate is added without any range check.
        /// </summary>
        private static void addSnapshot(SnapshotList snapshotList, DateTime timeStamp, DateTime timeStamp2, int frame, string key, string note, string vid, int msecPerFrame, PlayTimeInfo timeinfo)
        {
            timeStamp = timeStamp.AddMilliseconds(frame * msecPerFrame);
            if (DateTime.MinValue != timeStamp2)
            {
                timeStamp2 = timeStamp2.AddMilliseconds(frame * msecPerFrame);
                DateTime st = timeinfo.StartTime;
                st -= new TimeSpan(0, 0, 0, 0, msecPerFrame / 2);//0.5frame
                if (st <= timeStamp && timeStamp <= timeinfo.EndTime && st <= timeStamp2 && timeStamp2 <= timeinfo.EndTime)
                {
                    snapshotList.Add(timeStamp, new Snapshot(timeStamp, frame, key, note, vid));
                    snapshotList.Add(timeStamp2, new Snapshot(timeStamp2, frame, key, note, vid));
                }
                else if (st <= timeStamp && timeStamp <= timeinfo.EndTime)
                {
                    snapshotList.Add(timeStamp, new Snapshot(timeStamp, frame, key, note, vid));
                }
                else if (st <= timeStamp2 && timeStamp2 <= timeinfo.EndTime)
                {
                    snapshotList.Add(timeStamp2, new Snapshot(timeStamp2, frame, key, note, vid));
                }
            }
            else
            {
                snapshotList.Add(timeStamp, new Snapshot(timeStamp, frame, key, note, vid));
            }
        }

        // ms単位で返却
        private ResultCode GetMSecPerFrame(out int msec)
        {
            // Gives the frame length in milliseconds. msec is 33 before any query, so a caller
            // that ignores a failed result still sees 33.
            msec = 33;

            MetaInfo meta = new MetaInfo();
            meta.Mask = MetaInfo.INTERMITTENT_RECORD;
            // Intermittent recording is read first because on its own it decides the result,
            // whatever the quality.
            ResultCode result = GetMetaInfo(null, ref meta);
            if (result != ResultCode.Success)
            {
                return result;
            }

            bool intermittentRecord = meta.IntermittentRecord;
            RecordQualityValue quality = RecordQualityValue.Unknown;
            meta = new MetaInfo();
            // Quality comes from the record-rate metadata up to Ver25 and from the first channel's
            // video setting after that; it only changes the result for Ver20.
            if (vpuVersion <= VpuType.Ver25)
            {
                meta.Mask = MetaInfo.RECORD_RATE;
                result = GetMetaInfo(null, ref meta);
                if (result != ResultCode.Success)
                {
                    return result;
                }

                quality = meta.RecordRate;
            }
            else
            {
                meta.Mask = MetaInfo.VIDEO_SETTING | MetaInfo.VIDEO_CHANNEL;
                result = GetMetaInfo(null, ref meta);
                if (result != ResultCode.Success)
                {
                    return result;
                }

                quality = meta.VideoSetting.GetQuality(0);
            }

            // Intermittent recording gives 1000 ms, one frame per second. Otherwise Ver20 at
            // VGA_1Mbps gives 100 ms and every other case 33 ms.
            msec = 1000;
            if (!intermittentRecord)//インターバル記録以外は
            {
                msec = vpuVersion == VpuType.Ver20 && quality == RecordQualityValue.VGA_1Mbps ? 100 : 33;
            }

            return ResultCode.Success;
        }

        /// <summary>Delete snapshot in selected play.</summary>
        /// <param name="dateTime">time stamp</param>
        /// <param name="frame">image frame to remove</param>
        /// <returns>Result code</returns>
        public ResultCode DeleteSnapshot(DateTime dateTime, int frame)
        {
            // Same version gate as GetSnapshotList.
            if (FECtrlCommonData.isCallerFE() && !FECtrlCommonData.isCallerBWCUSB() && vpuVersion <= VpuType.Ver25)
            {
                return ResultCode.NotSupportMethod;
            }
            // The frame is limited by the length of its decimal text, two characters, which admits
            // -9 to 99; 100 and -10 are rejected.
            if (frame.ToString().Length > 2)
            {
                ICVApplication.AppLogger.Error(frame.ToString().Length.ToString());
                return ResultCode.InvalidArgument;
            }

            if (GetMode() != InternalMode.ARCHIVE_MODE)
            {
                ICVApplication.AppLogger.Error(mode.ToString());
                return ResultCode.NotSnapshotOperationInCurrentMode;
            }

            if (playingFilePath == null)
            {
                ICVApplication.AppLogger.Error(ResultCode.NotSnapshotOperationForNoSelectFile.ToString());
                return ResultCode.NotSnapshotOperationForNoSelectFile;
            }

            bool Islocaltime = false;
            if (FECtrlCommonData.isCallerAVV() || FECtrlCommonData.isCallerBWCUSB())
            {
                Islocaltime = EventUtilityEx.IsLocalTimeEventFileAVV(playingFilePath);
            }
            else
            {
                Islocaltime = EventUtilityEx.IsLocalTimeEventFile(playingFilePath);
            }

            // For local-time files the given time is treated as UTC and converted into the zone
            // from metadata before it is matched against TS.
            if (Islocaltime)
            {
                MetaInfo meta = new MetaInfo();//ref arg
                meta.Mask = MetaInfo.TIME_ZONE;
                ResultCode result = GetMetaInfo(null, ref meta);
                if (result != ResultCode.Success || string.IsNullOrEmpty(meta.TimeZone))
                {
                    ICVApplication.AppLogger.Error(result.ToString());
                    return result;
                }

                dateTime = TimeZoneInfoEx.ConvertTimeFromUtc(dateTime, meta.TimeZone);
            }

            // AVV and BWC callers, over USB or LAN alike, delete from the startup bookmark file;
            // this method sends no LAN request.
            if (FECtrlCommonData.isCallerAVV() || FECtrlCommonData.isCallerBWCUSB())
            {
                return avv_DeleteSnapshot(FECtrlCommonData.startupPlayFiles.BookmarkFile, dateTime, frame);
            }
            else
            {
                return fe_DeleteSnapshot(dateTime, frame);
            }
        }

        /// <summary>
        /// Create a snapshot.
        /// </summary>
        /// <param name="snapshot">snapshot</param>
        /// <returns>Result code</returns>
        public ResultCode SetSnapshot(Snapshot snapshot)
        {
            // Same version gate as the other snapshot methods.
            if (FECtrlCommonData.isCallerFE() && !FECtrlCommonData.isCallerBWCUSB() && vpuVersion <= VpuType.Ver25)
            {
                return ResultCode.NotSupportMethod;
            }

            if (snapshot == null)
            {
                return ResultCode.InvalidArgument;
            }

            // Md5key is required whatever the layout; the AVV writer stores it under MD5_Key or
            // Hash-Key.
            if (snapshot.Note == null || snapshot.Md5key == null || snapshot.VehicleId == null)
            {
                return ResultCode.InvalidArgument;
            }

            // Frame uses the same two-character rule as DeleteSnapshot, allowing -9 to 99.
            if (snapshot.Frame.ToString().Length > 2)
            {
                ICVApplication.AppLogger.Error(snapshot.Frame.ToString().Length.ToString());
                return ResultCode.InvalidArgument;
            }

            if (snapshot.Note.Length > 3000)
            {
                ICVApplication.AppLogger.Error(snapshot.Note.Length.ToString());
                return ResultCode.NotSnapshotOperationForTooLongNote;
            }

            // VehicleId is capped at 50 characters on every unit version, and the key at 64.
            if (snapshot.VehicleId.Length > 50)
            {
                ICVApplication.AppLogger.Error(snapshot.VehicleId.Length.ToString());
                return ResultCode.InvalidArgument;
            }

            if (snapshot.Md5key.Length > 64)
            {
                ICVApplication.AppLogger.Error(snapshot.Md5key.Length.ToString());
                return ResultCode.InvalidArgument;
            }

            // Mode rules match bookmarks: live needs a recording, archive needs a selected file,
            // other modes are refused.
            if (GetMode() == InternalMode.LIVE_MODE)
            {
                if (!IsRecording())
                {
                    ICVApplication.AppLogger.Error(ResultCode.NotSnapshotOperationForNoRecPlayState.ToString());
                    return ResultCode.NotSnapshotOperationForNoRecPlayState;
                }
            }
            else if (GetMode() == InternalMode.ARCHIVE_MODE)
            {
                if (playingFilePath == null)
                {
                    ICVApplication.AppLogger.Error(ResultCode.NotSnapshotOperationForNoSelectFile.ToString());
                    return ResultCode.NotSnapshotOperationForNoSelectFile;
                }
            }
            else
            {
                ICVApplication.AppLogger.Error(mode.ToString());
                return ResultCode.NotSnapshotOperationInCurrentMode;
            }

            if (FECtrlCommonData.isCallerAVV())
            {
                return avv_SetSnapshotTagInfo(FECtrlCommonData.startupPlayFiles.BookmarkFile, snapshot);
            }
            else if (FECtrlCommonData.isCallerBWCUSB())
            {
                // USB rewrites SNAPSHOT in the file; LAN sends only TS, the milliseconds and the
                // note to the camera.
                switch (FECtrlCommonData.bwcConnectInfo.Status)
                {
                    case BWCConnectInfo.ConnectType.ConnectUSB:
                        return avv_SetSnapshotTagInfo(FECtrlCommonData.startupPlayFiles.BookmarkFile, snapshot);
                    case BWCConnectInfo.ConnectType.ConnectLAN:
                        return avv_SetSnapshotTagInfoEV(FECtrlCommonData.startupPlayFiles.BookmarkFile, snapshot);
                    default:
                        return ResultCode.Error;
                }
            }
            else
            {
                return fe_SetSnapshotTagInfo(snapshot);
            }
        }
        #endregion

        #region UserInfo Method
        /// <summary>
        /// Retrieve user information.
        /// </summary>
        /// <param name="list">A list of user-defined</param>
        /// <returns>Result code</returns>
        public ResultCode GetUserTagList(out Dictionary<string, string> list)
        {
            // list stays null on every early return and becomes a dictionary only after the
            // bookmark file is resolved.
            list = null;

            // Unlike the snapshot gate, this one applies to every caller except BWC USB, AVV
            // included.
            if (vpuVersion <= VpuType.Ver25 && !FECtrlCommonData.isCallerBWCUSB())
            {
                return ResultCode.NotSupportMethod;
            }

            // User info is read only from the selected archive file.
            if (GetMode() != InternalMode.ARCHIVE_MODE)
            {
                ICVApplication.AppLogger.Error(mode.ToString());
                return ResultCode.NotUserInfoOperationInCurrentMode;
            }

            if (playingFilePath == null)
            {
                ICVApplication.AppLogger.Debug(ResultCode.NotUserInfoOperationForNoSelectFile.ToString());
                return ResultCode.NotUserInfoOperationForNoSelectFile;
            }

            string bookmarkFile;//ref arg
            ResultCode result = GetBookmarkFile(playingFilePath, out bookmarkFile);
            if (result != ResultCode.Success)
            {
                ICVApplication.AppLogger.Error(result.ToString());
                return result;
            }

            list = new Dictionary<string, string>();

            XmlDocument xmlDoc = new XmlDocument();
            try
            {
                xmlDoc.Load(bookmarkFile);

                // USERINFO nodes lacking INFO_ID or DATA, or with an empty INFO_ID, are skipped. A
                // repeated INFO_ID replaces the earlier value, so the last in document order wins:
                // A=1 then A=2 gives A=2.
                foreach (XmlNode node in xmlDoc.SelectNodes("GENERAL/USERINFO"))
                {
                    XmlNode idNode = node.SelectSingleNode("INFO_ID");
                    XmlNode tagNode = node.SelectSingleNode("DATA");
                    if (idNode != null && tagNode != null)
                    {
                        string id = idNode.InnerText;
                        string tag = tagNode.InnerText;

                        if (!string.IsNullOrEmpty(id))
                        {
                            try
                            {
                                if (!list.ContainsKey(id))
                                {
                                    list.Add(id, tag);
                                }
                                else
                                {
                                    list[id] = tag;
                                }
                            }
                            catch (ArgumentException)
                            {
                                ICVApplication.AppLogger.Error(id.ToString());
                            }
                        }
                    }
                }
            }
            catch (XmlException)
            {
                // A malformed or absent file gives Success with an empty dictionary, as
                // GetSnapshotList does.
                result = ResultCode.Success;
            }
            catch (FileNotFoundException)
            {
                result = ResultCode.Success;
            }
            catch (Exception e)
            {
                list = null;
                ICVApplication.AppLogger.Error("ex={0}", e.Message);
                result = ResultCode.Error;
            }

            return result;
        }

        /// <summary>
        /// 登録済みユーザー情報を取得する.
        /// </summary>
        /// <param name="id">ユーザーIDを指定する</param>
        /// <param name="tag">ユーザー登録情報を返す</param>
        /// <returns>処理結果</returns>
        public ResultCode GetUserTag(string id, out string tag)
        {
            tag = null;

            // Unlike the list and set methods, this Ver25 gate makes no exception for BWC USB.
            if (vpuVersion <= VpuType.Ver25)
            {
                return ResultCode.NotSupportMethod;
            }

            // id must be 1 to 128 characters, the same rule createUserInfoTag applies.
            if (string.IsNullOrEmpty(id) || id.Length > 128)
            {
                ICVApplication.AppLogger.Error(id);
                return ResultCode.InvalidArgument;
            }

            if (GetMode() != InternalMode.ARCHIVE_MODE)
            {
                ICVApplication.AppLogger.Error(mode.ToString());
                return ResultCode.NotUserInfoOperationInCurrentMode;
            }

            if (playingFilePath == null)
            {
                ICVApplication.AppLogger.Debug(ResultCode.NotUserInfoOperationForNoSelectFile.ToString());
                return ResultCode.NotUserInfoOperationForNoSelectFile;
            }

            string bookmarkFile;//ref arg
            ResultCode result = GetBookmarkFile(playingFilePath, out bookmarkFile);
            if (result != ResultCode.Success)
            {
                ICVApplication.AppLogger.Error(result.ToString());
                return result;
            }

            // tag becomes empty once the file is resolved, so a plain not-found result comes with
            // an empty string rather than null.
            tag = string.Empty;

            XmlDocument xmlDoc = new XmlDocument();
            try
            {
                xmlDoc.Load(bookmarkFile);

                // The first USERINFO whose INFO_ID equals id exactly, case-sensitive, returns
                // Success at once; GetUserTagList keeps the last one instead.
                foreach (XmlNode node in xmlDoc.SelectNodes("GENERAL/USERINFO"))
                {
                    if (node.SelectSingleNode("INFO_ID").InnerText == id)
                    {
                        tag = node.SelectSingleNode("DATA").InnerText;
                        return ResultCode.Success;
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception, such as a USERINFO without INFO_ID or DATA, is logged and tag is
                // reset to null; the method then reaches the not-found return.
                tag = null;
                ICVApplication.AppLogger.Error("ex={0}", e.Message);
                result = ResultCode.Error;
            }

            return ResultCode.NotFoundUserTag;
        }

        /// <summary>
        /// ユーザー情報を作成する.
        /// </summary>
        /// <param name="id">ユーザーIDを指定する</param>
        /// <param name="tag">ユーザー登録情報を返す</param>
        /// <returns>処理結果</returns>
        public ResultCode SetUserTag(string id, string tag)
        {
            // StartUp Phase1.5 + 対応では、機能をSupportしない
            if (vpuVersion <= VpuType.Ver25 && !FECtrlCommonData.isCallerBWCUSB())
            {
                return ResultCode.NotSupportMethod;
            }

            if (GetMode() != InternalMode.ARCHIVE_MODE)
            {
                ICVApplication.AppLogger.Error(mode.ToString());
                return ResultCode.NotUserInfoOperationInCurrentMode;
            }

            if (playingFilePath == null)
            {
                ICVApplication.AppLogger.Debug(ResultCode.NotUserInfoOperationForNoSelectFile.ToString());
                return ResultCode.NotUserInfoOperationForNoSelectFile;
            }

            string userInfoTag;//ref argument
            // createUserInfoTag checks id and the escaped size for every caller, but only the fe_
            // path sends the built string; the AVV and BWC writers take the raw id and tag.
            ResultCode result = createUserInfoTag(id, tag, out userInfoTag);
            if (result != ResultCode.Success || string.IsNullOrEmpty(userInfoTag))
            {
                return result;
            }

            // Routing mirrors SetSnapshot: AVV and BWC USB edit the file, BWC LAN sends a request,
            // and other statuses give Error.
            if (FECtrlCommonData.isCallerAVV())
            {
                result = avv_SetUserTagInfo(FECtrlCommonData.startupPlayFiles.BookmarkFile, id, tag);
            }
            else if (FECtrlCommonData.isCallerBWCUSB())
            {
                switch (FECtrlCommonData.bwcConnectInfo.Status)
                {
                    case BWCConnectInfo.ConnectType.ConnectUSB:
                        result = avv_SetUserTagInfo(FECtrlCommonData.startupPlayFiles.BookmarkFile, id, tag);
                        break;
                    case BWCConnectInfo.ConnectType.ConnectLAN:
                        result = avv_SetUserTagInfoEV(FECtrlCommonData.startupPlayFiles.BookmarkFile, id, tag);
                        break;
                    default:
                        result = ResultCode.Error;
                        break;
                }
            }
            else
            {
                result = fe_SetUserTagInfo(userInfoTag);
            }

            // Failures from any writer are logged before they are returned.
            if (result != ResultCode.Success)
            {
                ICVApplication.AppLogger.Error(result.ToString());
                return result;
            }

            return ResultCode.Success;
        }

        /// <summary>
        /// Builds a USERINFO fragment with an escaped INFO_ID and an optional DATA; a null or empty
        /// tag leaves DATA out. The wrapper tags take 53 characters with DATA (10+9+10+6+7+11),
        /// leaving 3447 for the escaped id and tag, and 40 without it.
        /// </summary>
        protected ResultCode createUserInfoTag(string id, string tag, out string userInfoTag)
        {
            userInfoTag = string.Empty;

            if (string.IsNullOrEmpty(id) || id.Length > 128)
            {
                ICVApplication.AppLogger.Error(id);
                return ResultCode.InvalidArgument;
            }

            string idUserTag = "";
            string tagUserTag = "";

            // SecurityElement.Escape replaces <, >, &, quote and apostrophe with entities, so the
            // values cannot break the markup.
            idUserTag = "<INFO_ID>" + SecurityElement.Escape(id) + "</INFO_ID>";

            if (!string.IsNullOrEmpty(tag))
            {
                tagUserTag = "<DATA>" + SecurityElement.Escape(tag) + "</DATA>";
            }

            string ret = "<USERINFO>" + idUserTag + tagUserTag + "</USERINFO>";

            // The limit is checked on the escaped text. One "&" grows to "&amp;", five characters,
            // so input near the limit can be rejected after escaping.
            if (ret.Length > 3500)
            {
                ICVApplication.AppLogger.Error(ret);
                return ResultCode.InvalidArgument;
            }

            userInfoTag = ret;
            return ResultCode.Success;
        }
        #endregion

        #region AVV / BWC ブックマークファイル書き込み
        // AVV と BWC(USB) は再生中のブックマークファイル(GENERAL 直下の BOOKMARK, SNAPSHOT, USERINFO)
        // を直接書き換える。BWC(LAN) は BWEditBookmark 要求でカメラ側のファイルを書き換える(…EV)。

        /// <summary>ブックマークファイルを開く(なければ GENERAL だけの文書)</summary>
        private static XmlDocument avv_LoadBookmarkFile(string bookmarkFile)
        {
            XmlDocument doc = new XmlDocument();
            if (File.Exists(bookmarkFile))
            {
                doc.Load(bookmarkFile);
            }
            else
            {
                // The new document lives only in memory; nothing reaches the disk until a caller
                // saves, so delete helpers that find nothing leave no file behind.
                doc.AppendChild(doc.CreateElement("GENERAL"));
            }
            return doc;
        }

        private static void avv_AddElement(XmlDocument doc, XmlElement parent, string tag, string text)
        {
            XmlElement element = doc.CreateElement(tag);
            // Null text becomes an empty element, so each child passed in is written even when its
            // value is missing.
            element.InnerText = text ?? string.Empty;
            parent.AppendChild(element);
        }

        /// <summary>ブックマーク(isClassify=true のときクラシファイ)を TS で置き換えて書き込む</summary>
        protected ResultCode avv_SetBookmarkTagInfo(bool isClassify, string bookmarkFile, BookmarkTagInfo info)
        {
            try
            {
                XmlDocument doc = avv_LoadBookmarkFile(bookmarkFile);
                XmlNode root = doc.SelectSingleNode("GENERAL");
                // Entries are matched by this formatted string, so two times that format alike
                // count as the same entry.
                string ts = Utility.ConvertDateTimeToString(info.TimeStamp);
                // An existing node of the same kind with the same TS is removed first, so a
                // timestamp holds at most one bookmark and one classification; a bookmark never
                // replaces a classification at the same time.
                avv_RemoveBookmarkNodes(root, isClassify, ts);

                XmlElement node = doc.CreateElement("BOOKMARK");
                avv_AddElement(doc, node, "VID", info.VehicleId);
                avv_AddElement(doc, node, "AREA", info.Area);
                avv_AddElement(doc, node, "TS", ts);
                // BID is written only when non-empty.
                if (!string.IsNullOrEmpty(info.BID))
                {
                    avv_AddElement(doc, node, "BID", info.BID);
                }
                // Bookmarks get an empty EVENTTYPE, which avv_RemoveBookmarkNodes uses to tell
                // them from classifications.
                avv_AddElement(doc, node, "EVENTTYPE", isClassify ? info.EventType : string.Empty);
                avv_AddElement(doc, node, "DESC", info.Note);
                root.AppendChild(node);
                // Save rewrites the whole file; any load, parse or save error is logged and
                // reported as FailedCreateBookmarkClassify.
                doc.Save(bookmarkFile);
                return ResultCode.Success;
            }
            catch (Exception e)
            {
                ICVApplication.AppLogger.Error(bookmarkFile, e);
                return ResultCode.FailedCreateBookmarkClassify;
            }
        }

        /// <summary>TS が一致するブックマーク(またはクラシファイ)を消す。消したものがなければ失敗</summary>
        protected ResultCode avv_DeleteBookmarkTagInfo(bool isClassify, string bookmarkFile, DateTime dateTime)
        {
            try
            {
                XmlDocument doc = avv_LoadBookmarkFile(bookmarkFile);
                // Nothing removed means failure and no save; a missing file ends here too, since
                // the in-memory document has no BOOKMARK nodes.
                if (avv_RemoveBookmarkNodes(doc.SelectSingleNode("GENERAL"), isClassify, Utility.ConvertDateTimeToString(dateTime)) == 0)
                {
                    return ResultCode.FailedDeleteBookmarkClassify;
                }
                doc.Save(bookmarkFile);
                return ResultCode.Success;
            }
            catch (Exception e)
            {
                ICVApplication.AppLogger.Error(bookmarkFile, e);
                return ResultCode.FailedDeleteBookmarkClassify;
            }
        }

        /// <summary>EVENTTYPE のあるものがクラシファイ、ないものがブックマーク</summary>
        private static int avv_RemoveBookmarkNodes(XmlNode root, bool isClassify, string ts)
        {
            int count = 0;
            foreach (XmlNode node in root.SelectNodes("BOOKMARK"))
            {
                XmlNode tsNode = node.SelectSingleNode("TS");
                XmlNode etNode = node.SelectSingleNode("EVENTTYPE");
                // A node counts as a classification only when EVENTTYPE exists and is non-empty
                // after UtilFunc.TrimAllSpace. Only nodes of the requested kind with the exact TS
                // string are removed, and the count tells the caller whether any matched.
                bool classify = etNode != null && !string.IsNullOrEmpty(UtilFunc.TrimAllSpace(etNode.InnerText));
                if (tsNode != null && tsNode.InnerText == ts && classify == isClassify)
                {
                    root.RemoveChild(node);
                    count++;
                }
            }
            return count;
        }

        /// <summary>スナップショットを TS で置き換えて書き込む</summary>
        protected ResultCode avv_SetSnapshotTagInfo(string bookmarkFile, Snapshot snapshot)
        {
            try
            {
                XmlDocument doc = avv_LoadBookmarkFile(bookmarkFile);
                XmlNode root = doc.SelectSingleNode("GENERAL");
                string ts = Utility.ConvertDateTimeToString(snapshot.TimeStamp);
                // Any SNAPSHOT with the same TS is replaced whatever its frame, so one timestamp
                // holds one snapshot in this file.
                foreach (XmlNode old in root.SelectNodes("SNAPSHOT"))
                {
                    XmlNode tsNode = old.SelectSingleNode("TS");
                    if (tsNode != null && tsNode.InnerText == ts)
                    {
                        root.RemoveChild(old);
                    }
                }

                // 読み出し側と同じく、Ver30 以前(BWC以外)は FRAME/MD5_Key、以降は MSEC/Hash-Key
                XmlElement node = doc.CreateElement("SNAPSHOT");
                avv_AddElement(doc, node, "VID", snapshot.VehicleId);
                avv_AddElement(doc, node, "TS", ts);
                if (vpuVersion <= VpuType.Ver30 && !FECtrlCommonData.isCallerBWCUSB())
                {
                    avv_AddElement(doc, node, "FRAME", snapshot.Frame.ToString());
                    avv_AddElement(doc, node, "DESC", snapshot.Note);
                    avv_AddElement(doc, node, "MD5_Key", snapshot.Md5key);
                }
                else
                {
                    // MSEC is the millisecond part padded to three digits, so 7 ms becomes 007;
                    // GetSnapshotList reads it with frame 1, adding those milliseconds to TS.
                    avv_AddElement(doc, node, "MSEC", String.Format("{0:000}", snapshot.TimeStamp.Millisecond));
                    avv_AddElement(doc, node, "DESC", snapshot.Note);
                    avv_AddElement(doc, node, "Hash-Key", snapshot.Md5key);
                }
                root.AppendChild(node);
                // Load, parse or save errors are logged and give FailedCreateSnapshot.
                doc.Save(bookmarkFile);
                return ResultCode.Success;
            }
            catch (Exception e)
            {
                ICVApplication.AppLogger.Error(bookmarkFile, e);
                return ResultCode.FailedCreateSnapshot;
            }
        }

        /// <summary>TS(とFRAMEがあればFRAME)が一致するスナップショットを消す</summary>
        protected ResultCode avv_DeleteSnapshot(string bookmarkFile, DateTime dateTime, int frame)
        {
            try
            {
                XmlDocument doc = avv_LoadBookmarkFile(bookmarkFile);
                XmlNode root = doc.SelectSingleNode("GENERAL");
                string ts = Utility.ConvertDateTimeToString(dateTime);
                int count = 0;
                foreach (XmlNode node in root.SelectNodes("SNAPSHOT"))
                {
                    XmlNode tsNode = node.SelectSingleNode("TS");
                    XmlNode frameNode = node.SelectSingleNode("FRAME");
                    // A node without FRAME, as in the MSEC layout, matches on TS alone; otherwise
                    // the FRAME text must equal frame's decimal text, so 05 in the file does not
                    // match 5.
                    if (tsNode != null && tsNode.InnerText == ts && (frameNode == null || frameNode.InnerText == frame.ToString()))
                    {
                        root.RemoveChild(node);
                        count++;
                    }
                }
                // As with bookmarks, no match means failure and the file is not saved.
                if (count == 0)
                {
                    return ResultCode.FailedDeleteSnapshot;
                }
                doc.Save(bookmarkFile);
                return ResultCode.Success;
            }
            catch (Exception e)
            {
                ICVApplication.AppLogger.Error(bookmarkFile, e);
                return ResultCode.FailedDeleteSnapshot;
            }
        }

        /// <summary>USERINFO(INFO_ID, DATA)を INFO_ID で置き換えて書き込む</summary>
        protected ResultCode avv_SetUserTagInfo(string bookmarkFile, string id, string tag)
        {
            try
            {
                XmlDocument doc = avv_LoadBookmarkFile(bookmarkFile);
                XmlNode root = doc.SelectSingleNode("GENERAL");
                // Entries with the same INFO_ID are removed first, so the file keeps one per id.
                foreach (XmlNode old in root.SelectNodes("USERINFO"))
                {
                    XmlNode idNode = old.SelectSingleNode("INFO_ID");
                    if (idNode != null && idNode.InnerText == id)
                    {
                        root.RemoveChild(old);
                    }
                }
                XmlElement node = doc.CreateElement("USERINFO");
                avv_AddElement(doc, node, "INFO_ID", id);
                // A null tag is written as an empty DATA element, while createUserInfoTag leaves
                // DATA out for the fe_ path.
                avv_AddElement(doc, node, "DATA", tag);
                root.AppendChild(node);
                doc.Save(bookmarkFile);
                return ResultCode.Success;
            }
            catch (Exception e)
            {
                ICVApplication.AppLogger.Error(bookmarkFile, e);
                return ResultCode.FailedCreateUserInfo;
            }
        }

        /// <summary>BWC(LAN): ブックマークファイルのあるイベントフォルダ名</summary>
        private static string avv_EventFolderName(string bookmarkFile)
        {
            // Takes the name of the folder holding the file: for A/B/C.xml this gives B.
            return Path.GetFileName(Path.GetDirectoryName(bookmarkFile));
        }

        /// <summary>
        /// LAN editing sends the folder, the TS string and text fields: classifications carry
        /// EventType and note, bookmarks only the note; vehicle ID, area and BID are not sent.
        /// </summary>
        protected ResultCode avv_SetBookmarkTagInfoEV(bool isClassify, string bookmarkFile, BookmarkTagInfo info)
        {
            string ts = Utility.ConvertDateTimeToString(info.TimeStamp);
            if (isClassify)
            {
                return FECtrlCommonData.bwcControl.BWEditBookmark_Classify(avv_EventFolderName(bookmarkFile), ts, info.EventType, info.Note);
            }
            return FECtrlCommonData.bwcControl.BWEditBookmark_Bookmark(avv_EventFolderName(bookmarkFile), ts, info.Note);
        }

        protected ResultCode avv_SetSnapshotTagInfoEV(string bookmarkFile, Snapshot snapshot)
        {
            // Snapshots over LAN send TS, the three-digit millisecond part and the note; vehicle
            // ID, frame and key are not sent.
            return FECtrlCommonData.bwcControl.BWEditBookmark_Snapshot(avv_EventFolderName(bookmarkFile),
                Utility.ConvertDateTimeToString(snapshot.TimeStamp), String.Format("{0:000}", snapshot.TimeStamp.Millisecond), snapshot.Note);
        }

        protected ResultCode avv_SetUserTagInfoEV(string bookmarkFile, string id, string tag)
        {
            // User info over LAN goes through the case-file-number edit request, with id and tag
            // passed unchanged.
            return FECtrlCommonData.bwcControl.BWEditBookmark_CaseFileNumber(avv_EventFolderName(bookmarkFile), id, tag);
        }
        #endregion
    }
}
