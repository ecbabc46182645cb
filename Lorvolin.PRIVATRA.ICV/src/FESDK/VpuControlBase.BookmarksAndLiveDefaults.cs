/*
 * Reads the bookmarks and classifies for the file now playing in the archive view, switches the
 * archive view area between panoramic and partial modes, and supplies default bodies for the
 * live-control members of IVpuControl. GetBookmarkList and GetClassifyList both call
 * GetBookmarkTagInfoList. That method checks for archive mode and a selected file, reads the
 * file's metadata and bookmark XML, and fills one time-keyed list through addBookmark; each caller
 * then keeps the entries whose EventType is empty or not empty. Delete calls go to an AVV or FE
 * path depending on the ActiveX keys. Archive view changes go through
 * inCarVideoX.SetCameraViewMode and update vcf41pMode_Archive and lastViewAreaType_Archive; the
 * camera-based dispatcher reads the last mode to choose the next one. Every live-control member
 * here throws NotSupportedException unless a derived class overrides it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Timers;
using System.Windows.Forms;
using System.Xml;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using static Lorvolin.PRIVATRA.ICV.APFW.Util.DrawUtil;
using Lorvolin.PRIVATRA.ICV.COMMON;
using Lorvolin.PRIVATRA.ICV.SDK;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// VPU制御クラスの基本クラス
    /// </summary>
    public abstract partial class VpuControlBase : IVpuControl
    {
        #region メソッド

        #endregion

        #region アーカイブ共通メソッド

        /// <summary>
        /// アーカイブ画面の表示チャンネルを取得します。
        /// </summary>
        /// <param name="channel">取得結果配列</param>
        public ResultCode GetViewChannelId(out int[] channel)
        {
            // The out value is the same array object that the field holds, so a caller that
            // changes its elements changes the stored archive view channels. If the field was
            // never set, channel is null and the result is still Success.
            channel = this.lastDoubleViewChannelsForArchive;
            return ResultCode.Success;
        }

        #region ブックマーク共通IF

        /// <summary>
        /// ブックマークファイルからログイン情報を取得する
        /// </summary>
        /// <param name="bm">ブックマークファイル</param>
        /// <param name="officerInfoList">ログイン情報リスト</param>
        /// <returns></returns>
        public ResultCode GetOfficerListFromBookmark(
            string bm, out List<OfficerInfo> officerInfoList)
        {
            // Assigned first so that every exit, including the FailedReadBookmark return, leaves a
            // defined out value; it changes only if the parser call below runs.
            officerInfoList = null;

            // ローカル一時フォルダを取得する
            string folder = VpuControlCommon.GetTempFolder();

            // ローカル一時フォルダをベースに、ブックマークのファイル名のローカルパスを作成する
            string localPath = System.IO.Path.Combine(folder, System.IO.Path.GetFileName(bm));

            // The local copy goes into the temp folder under the bookmark's file name alone, so
            // any directory part of bm is dropped and two bookmarks with the same name would share
            // one local path.
            try
            {
                // DownloadThread gets this controller, the ActiveX control and its key, and Start
                // takes parallel source and destination arrays with one entry each; the parser
                // opens localPath straight after Start and Dispose, so the copy has to be complete
                // by then.
                DownloadThread thread = new DownloadThread(this, this.inCarVideoX, this.actXKey, null);
                thread.Start(new string[] { bm }, new string[] { localPath });
                thread.Dispose();

                // The login entries are read with the Mk25 bookmark reader, calling Open, the
                // read, Close and Dispose in that order on a single parser instance.
                ICV_XML_Parser parser = new ICV_XML_Parser();
                parser.Open(localPath);
                parser.GetLoginInfoFromBookmarkMk25(out officerInfoList);
                parser.Close();
                parser.Dispose();
            }
            catch (Exception ex)
            {
                // Any download or parse exception is logged by message only and reported as
                // FailedReadBookmark; the finally block still runs before this return takes
                // effect.
                ICVApplication.AppLogger.Error("ex={0}", ex.Message);
                return ResultCode.FailedReadBookmark;
            }
            finally
            {
                // Deletes the whole temp folder recursively, not just the downloaded file, after
                // success and failure alike; a failed delete is swallowed so it never changes the
                // result code.
                try
                {
                    Directory.Delete(folder, true);
                }
                catch
                {
                    //remove error
                }
            }

            return ResultCode.Success;
        }

        /// <summary>
        /// 画像サイズに対応するスナップショット解像度を取得する
        /// </summary>
        /// <param name="size">画像サイズ</param>
        /// <returns>解像度</returns>
        private Resolution _getSnapshotResolution(ImageSize size)
        {
            // Matches exact width and height pairs, so 1280x720 and 1280x960 give different
            // members. Any size not listed, such as 800x600, and swapped pairs such as 1080x1920
            // fall through to Resolution.Nothing.
            if (size.width == 1920 && size.height == 1080)
            {
                return Resolution.Resolution_1920x1080;
            }
            if (size.width == 1280 && size.height == 720)
            {
                return Resolution.Resolution_1280x720;
            }
            if (size.width == 640 && size.height == 360)
            {
                return Resolution.Resolution_640x360;
            }
            if (size.width == 320 && size.height == 180)
            {
                return Resolution.Resolution_320x180;
            }
            if (size.width == 1600 && size.height == 1200)
            {
                return Resolution.Resolution_1600x1200;
            }
            if (size.width == 1280 && size.height == 960)
            {
                return Resolution.Resolution_1280x960;
            }
            if (size.width == 640 && size.height == 480)
            {
                return Resolution.Resolution_640x480;
            }
            return Resolution.Nothing;
        }

        /// <summary>
        /// BWC上のJPEGファイルのSOF0マーカーから画像サイズを取得する
        /// </summary>
        /// <param name="ipAddress">IPアドレス</param>
        /// <param name="eventName">イベント名</param>
        /// <param name="filename">ファイル名</param>
        /// <returns>画像サイズ（取得できない場合はnull）</returns>
        public static ImageSize? GetBwcJpegSize(string ipAddress, string eventName, string filename)
        {
            // Starting at 0 lets the finally block skip FsClose when FsOpen throws before a handle
            // is returned.
            int handle = 0;
            try
            {
                // Opens the file named by eventName and filename on the BWC through the shared
                // bwcControl, using the address stored in bwcConnectInfo.
                handle = FECtrlCommonData.bwcControl.FsOpen(
                    FECtrlCommonData.bwcConnectInfo.IPAddress, eventName, filename, 0, null);
                // FsOpen returns -1 when the file cannot be opened, and then no size can be read.
                if (handle == -1)
                {
                    return null;
                }

                // position holds the absolute offset of the next marker or field. Each read is
                // followed by FsSeek to position with origin 0, so the file pointer follows this
                // counter.
                int position = 0;
                byte[] buffer = null;
                // Walks the JPEG marker chain from the start of the file. Each pass reads a
                // two-byte marker, returns at SOF0, passes over SOI, and skips any other segment
                // by its length field; the loop ends only through a return or the break on a
                // failed seek.
                while (true)
                {
                    // マーカーを読み込む
                    if (!FECtrlCommonData.bwcControl.FsRead(handle, 2, out buffer) || buffer[0] != 0xFF)
                    {
                        // A failed read, or a first byte other than 0xFF, means the data at this
                        // offset is not a marker, so the size is unknown.
                        return null;
                    }

                    position += buffer.Length;
                    if (!FECtrlCommonData.bwcControl.FsSeek(handle, position, 0))
                    {
                        return null;
                    }

                    // SOF0: 画像サイズを取得する
                    if (buffer[1] == 0xC0)
                    {
                        // In SOF0 the marker is followed by a two-byte length, one precision byte,
                        // then the big-endian height and width. Reading 7 bytes puts the height in
                        // buffer[3..4] and the width in buffer[5..6].
                        if (!FECtrlCommonData.bwcControl.FsRead(handle, 7, out buffer))
                        {
                            return null;
                        }

                        // Bytes 0x04 0x38 give 4*256+56 = 1080 and 0x07 0x80 give 7*256+128 =
                        // 1920; the width field is passed first and the height second.
                        return new ImageSize(buffer[5] * 256 + buffer[6], buffer[3] * 256 + buffer[4]);
                    }

                    // SOI以外のセグメントは読み飛ばす
                    if (buffer[1] != 0xD8)
                    {
                        // Every marker other than SOI and SOF0 is treated as having a two-byte
                        // length after it. SOI has no length, so after SOI the loop reads the next
                        // marker right away.
                        if (!FECtrlCommonData.bwcControl.FsRead(handle, 2, out buffer))
                        {
                            return null;
                        }

                        position += buffer.Length;
                        // The length field counts its own two bytes, which were already added, so
                        // 2 is subtracted. At offset 4 with length bytes 0x00 0x10, position
                        // becomes 6 and then 6+16-2 = 20, the first byte after the 16-byte
                        // segment.
                        position += buffer[0] * 256 + buffer[1] - 2;
                        if (!FECtrlCommonData.bwcControl.FsSeek(handle, position, 0))
                        {
                            // If the seek past a segment fails, the loop ends and the method falls
                            // through to the null return below.
                            break;
                        }
                    }
                }

                return null;
            }
            catch
            {
                // Any exception thrown during the walk gives null instead of propagating to the
                // caller.
                return null;
            }
            finally
            {
                // Only positive handles are closed: 0 means FsOpen threw, and a -1 return is not
                // closed either.
                if (handle > 0)
                {
                    FECtrlCommonData.bwcControl.FsClose(handle);
                }
            }
        }

        /// <summary>
        /// ブックマークやクラシファイに関する情報を取得する。
        /// </summary>
        /// <param name="forClassify">
        /// true:クラシファイ、false:ブックマーク
        /// </param>
        /// <param name="bookmarkInfoList"></param>
        /// <returns></returns>
        private ResultCode GetBookmarkTagInfoList(
            bool forClassify, out BookmarkTagInfoList bookmarkInfoList)
        {
            // Builds one list of bookmarks and classifies for the playing file. forClassify
            // matters only for AVV and BWC USB callers, where it decides whether MERGED_BOOKMARK
            // entries are read.
            ResultCode rc = ResultCode.Success;
            // Stays null on every early return. It is also null on one Success return, when the
            // metadata has no time zone, so callers must handle a null list as well as a failing
            // code.
            bookmarkInfoList = null;

            InternalMode currentMode = this.GetMode();
            // The list is built only in ARCHIVE_MODE; any other mode returns
            // NotBookmarkOperationInCurrentMode before anything is read.
            if (currentMode != InternalMode.ARCHIVE_MODE)
            {
                ICVApplication.AppLogger.Debug(
                    "{0} {1}", ResultCode.NotBookmarkOperationInCurrentMode.ToString(), currentMode.ToString());
                return ResultCode.NotBookmarkOperationInCurrentMode;
            }

            // A null playingFilePath means no file is selected. An empty string passes this check
            // and is left to GetBookmarkFile.
            if (this.playingFilePath == null)
            {
                ICVApplication.AppLogger.Debug(ResultCode.NotBookmarkOperationForNoSelectFile.ToString());
                return ResultCode.NotBookmarkOperationForNoSelectFile;
            }

            string bookmarkFile;
            // Resolves the path of the bookmark XML that belongs to the playing file; if this
            // fails, its code is passed back unchanged.
            rc = this.GetBookmarkFile(this.playingFilePath, out bookmarkFile);
            if (rc != ResultCode.Success)
            {
                ICVApplication.AppLogger.Error(rc.ToString());
                return rc;
            }

            // Mask limits the request to the time zone field, although the code below also reads
            // IsBWC and FirmwareVersion from the same object.
            MetaInfo metaInfo = new MetaInfo();
            // タイムゾーン情報
            metaInfo.Mask = MetaInfo.TIME_ZONE;
            rc = GetMetaInfo(this.playingFilePath, ref metaInfo);
            // An empty time zone stops the build even when rc is Success, and in that case Success
            // is returned with a null list.
            if ((rc != ResultCode.Success) || string.IsNullOrEmpty(metaInfo.TimeZone))
            {
                ICVApplication.AppLogger.Error(rc.ToString());
                return rc;
            }

            //VPUバージョンチェック
            bool bCheckVPU_Version = false;
            // bCheckVPU_Version decides whether each entry's BID is read and added to its time
            // stamp. For AVV or BWC USB callers it is true for BWC USB, true for BWC recordings,
            // and otherwise follows the file's firmware check. For any other caller, both the
            // connected VPU and the file's firmware must pass IsVpuVer30_30.
            if (FECtrlCommonData.isCallerAVV() || FECtrlCommonData.isCallerBWCUSB())
            {
                if (FECtrlCommonData.isCallerBWCUSB())
                {
                    bCheckVPU_Version = true;
                }
                else if (metaInfo.IsBWC)
                {
                    bCheckVPU_Version = true;
                }
                else
                {
                    bCheckVPU_Version = this.IsVpuVer30_30(metaInfo.FirmwareVersion);
                }
            }
            else
            {
                bCheckVPU_Version = this.IsVpuVer30_30() && this.IsVpuVer30_30(metaInfo.FirmwareVersion);
            }

            //イベントファイルのDSCを取得
            bool bDSCTimeFlag = false;
            // bDSCTimeFlag selects local-time handling. AVV and BWC USB callers use the AVV form
            // of the event-file test; other callers use the standard form.
            if (FECtrlCommonData.isCallerAVV() || FECtrlCommonData.isCallerBWCUSB())
            {
                bDSCTimeFlag = EventUtilityEx.IsLocalTimeEventFileAVV(this.playingFilePath);
            }
            else
            {
                bDSCTimeFlag = EventUtilityEx.IsLocalTimeEventFile(this.playingFilePath);
            }

            PlayTimeInfo timeinfo = null;
            TimeZoneInfo avTimeZone = null;
            // In local time, the play range and the AV time zone are needed to convert and
            // range-check the time stamps. Otherwise an empty PlayTimeInfo is used and avTimeZone
            // stays null.
            if (bDSCTimeFlag)
            {
                rc = this.GetPlayTimeInfo(out timeinfo);
                if (rc != ResultCode.Success)
                {
                    ICVApplication.AppLogger.Error(rc.ToString());
                    return rc;
                }

                // 秒以下切り捨て.
                timeinfo.StartTime =
                    DateTime.Parse(string.Format("{0:yyyy/MM/dd HH:mm:ss}", timeinfo.StartTime));
                // StartTime was cut to whole seconds by formatting and reparsing, so 10:00:00.750
                // becomes 10:00:00 and an entry stamped 10:00:00 passes the StartTime <= test in
                // addBookmark. The metadata time zone string is then converted to a TimeZoneInfo
                // for getTimeStamp.
                avTimeZone = TimeZoneInfoEx.ConvertTimeZone(metaInfo.TimeZone);
            }
            else
            {
                timeinfo = new PlayTimeInfo();
            }

            // Created before the XML is loaded, so a bookmark file that is missing or cannot be
            // parsed still returns Success with an empty list.
            bookmarkInfoList = new BookmarkTagInfoList();

            XmlDocument doc = new XmlDocument();
            try
            {
                doc.Load(bookmarkFile);
                XmlNodeList nodeList = null;
                // AVV and BWC USB callers read BOOKMARK and MERGED_BOOKMARK elements under GENERAL
                // through an XPath union, in document order; other callers read BOOKMARK only.
                if (FECtrlCommonData.isCallerAVV() || FECtrlCommonData.isCallerBWCUSB())
                {
                    nodeList = doc.SelectNodes("GENERAL/BOOKMARK|GENERAL/MERGED_BOOKMARK");
                }
                else
                {
                    nodeList = doc.SelectNodes("GENERAL/BOOKMARK");
                }

                foreach (XmlNode node in nodeList)
                {
                    // AVV/BWC USBの場合、マージされたブックマークはクラシファイ取得時のみ対象とする
                    bool isMerged = node.Name == "MERGED_BOOKMARK";
                    // For callers that are neither AVV nor BWC USB, every node passes. For AVV or
                    // BWC USB callers, a node is skipped only when it is merged and bookmarks are
                    // wanted: forClassify false with MERGED_BOOKMARK gives !(true), so the node is
                    // dropped.
                    if ((!FECtrlCommonData.isCallerAVV() && !FECtrlCommonData.isCallerBWCUSB()) || !(!forClassify && isMerged))
                    {
                        // TimeStampを取り出す。
                        DateTime dateTime, dateTime2;
                        // TS, EVENTTYPE, DESC and VID are required. If one is absent,
                        // SelectSingleNode returns null, and the exception that follows ends the
                        // whole build in the general catch with a null list and Error. addBookmark
                        // treats a second stamp of DateTime.MinValue as no second stamp.
                        VpuControlCommon.getTimeStamp(node.SelectSingleNode("TS").InnerText,
                            bDSCTimeFlag, avTimeZone, out dateTime, out dateTime2);

                        // ブックマーク・クラシファイの各情報を取り出す
                        string eventType =
                            UtilFunc.TrimAllSpace(node.SelectSingleNode("EVENTTYPE").InnerText);
                        string note = node.SelectSingleNode("DESC").InnerText;
                        string vid = node.SelectSingleNode("VID").InnerText;

                        // AREA is read only for VPU Ver30 or later, and older VPUs get an empty
                        // area. On a newer VPU a node without AREA fails the same way as the other
                        // required children.
                        string area = this.vpuVersion >= VpuType.Ver30 ?
                            node.SelectSingleNode("AREA").InnerText : string.Empty;

                        // 1.08_側・1.06非対応側の切り分け.
                        string bid = string.Empty;
                        double bidMilliseconds = 0;
                        // When the version check passed, the BID text is read as a millisecond
                        // offset and added to the first stamp: TS 10:00:00 with BID 250 gives
                        // 10:00:00.250. An empty BID adds 0, while a BID that cannot be parsed is
                        // logged, leaves the stamp unchanged and keeps bid as the raw text.
                        if (bCheckVPU_Version)
                        {
                            try
                            {
                                if (node.SelectSingleNode("BID") != null)
                                {
                                    bid = node.SelectSingleNode("BID").InnerText;
                                    if (!string.IsNullOrEmpty(bid))
                                    {
                                        bidMilliseconds = double.Parse(bid);
                                    }

                                    dateTime = dateTime.AddMilliseconds(bidMilliseconds);
                                }
                            }
                            catch (Exception ex)
                            {
                                ICVApplication.AppLogger.Error("ex={0}", ex.Message);
                            }
                        }

                        // For an FE caller that is not BWC USB, the merged flag is forced to false
                        // before storing. If adding raises an ArgumentException, for example for a
                        // stamp already in the list, only this node's entry is dropped and logged,
                        // and the loop goes on.
                        try
                        {
                            if (FECtrlCommonData.isCallerFE() && !FECtrlCommonData.isCallerBWCUSB())
                            {
                                isMerged = false;
                            }

                            // ブックマーク・クラシファイリスト作成
                            addBookmark(bookmarkInfoList, dateTime, dateTime2, eventType, note, vid, area, timeinfo, bid, isMerged);
                        }
                        catch (System.ArgumentException)
                        {
                            //2重キー
                            ICVApplication.AppLogger.Error(dateTime.ToString());
                        }
                    }
                }
            }
            catch (XmlException)
            {
                // XML that cannot be parsed is not treated as an error; the empty list is returned
                // with Success.
                rc = ResultCode.Success;
            }
            catch (FileNotFoundException)
            {
                // A bookmark file that does not exist is handled the same way: no entries,
                // Success.
                rc = ResultCode.Success;
            }
            catch (Exception e)
            {
                // Any other failure, including an absent required child element, discards the
                // partial list, so callers see null with Error.
                bookmarkInfoList = null;
                ICVApplication.AppLogger.Error("ex={0}", e.Message);
                rc = ResultCode.Error;
            }

            return rc;
        }

        /// <summary>
        /// Adds one or two entries for a single XML node, each keyed by its own stamp and sharing
        /// every other field. With no second stamp (DateTime.MinValue), the first stamp is added
        /// without a range check. With two stamps, each is kept only if it lies within
        /// StartTime..EndTime inclusive: for 10:00:00 to 10:05:00, stamps 09:59:50 and 10:00:10
        /// keep only 10:00:10.
        /// </summary>
        static private void addBookmark(BookmarkTagInfoList bookmarkInfoList, DateTime timeStamp, DateTime timeStamp2,
            string eventType, string note, string vid, string area, PlayTimeInfo timeinfo, string bid, bool merged)
        {
            // 2つ目のタイムスタンプがある場合は再生範囲内のもののみ追加する
            if (DateTime.MinValue != timeStamp2)
            {
                // When both stamps are in range, both are added in order. If the second collides
                // with an existing key, the first has already been stored before the exception
                // reaches the caller's catch.
                if (timeinfo.StartTime <= timeStamp &&
                    timeStamp <= timeinfo.EndTime &&
                    timeinfo.StartTime <= timeStamp2 &&
                    timeStamp2 <= timeinfo.EndTime)
                {
                    bookmarkInfoList.Add(timeStamp,
                        new BookmarkTagInfo(timeStamp, eventType, note, vid, area, bid, merged));
                    bookmarkInfoList.Add(timeStamp2,
                        new BookmarkTagInfo(timeStamp2, eventType, note, vid, area, bid, merged));
                }
                else if (timeinfo.StartTime <= timeStamp && timeStamp <= timeinfo.EndTime)
                {
                    bookmarkInfoList.Add(timeStamp,
                        new BookmarkTagInfo(timeStamp, eventType, note, vid, area, bid, merged));
                }
                else if (timeinfo.StartTime <= timeStamp2 && timeStamp2 <= timeinfo.EndTime)
                {
                    bookmarkInfoList.Add(timeStamp2,
                        new BookmarkTagInfo(timeStamp2, eventType, note, vid, area, bid, merged));
                }
            }
            else
            {
                bookmarkInfoList.Add(timeStamp, new BookmarkTagInfo(timeStamp, eventType, note, vid, area, bid, merged));
            }
        }

        /// <summary>
        /// ブックマークのリストを取得する。
        /// </summary>
        /// <param name="bookmarkList"></param>
        /// <returns></returns>
        public ResultCode GetBookmarkList(out BookmarkList bookmarkList)
        {
            // Created before the build so the out value is never null; on failure the caller gets
            // an empty list along with the error code.
            bookmarkList = new BookmarkList();
            BookmarkTagInfoList bookmarkTagInfoList = null;

            // forClassify is false, so AVV and BWC USB callers never see merged entries in this
            // list.
            ResultCode rc = this.GetBookmarkTagInfoList(false, out bookmarkTagInfoList);
            if (rc != ResultCode.Success)
            {
                ICVApplication.AppLogger.Debug(rc.ToString());
                return rc;
            }

            // Covers the Success-with-null case from a metadata record without a time zone, which
            // ends as an empty list and Success.
            if (bookmarkTagInfoList != null)
            {
                // An entry with an empty EventType is a plain bookmark. Its stamp, note, vehicle
                // id and area are copied; the BID text and the merged flag are not carried into
                // Bookmark.
                foreach (BookmarkTagInfo bookmarkInfo in bookmarkTagInfoList.Values)
                {
                    // クラシファイではないもの
                    if (string.IsNullOrEmpty(bookmarkInfo.EventType))
                    {
                        // ブックマーククラスに必要な部分のみをBookmarkクラスにする
                        bookmarkList.Add(
                            bookmarkInfo.TimeStamp,
                            new Bookmark(
                                bookmarkInfo.TimeStamp,
                                bookmarkInfo.Note,
                                bookmarkInfo.VehicleId,
                                bookmarkInfo.Area
                                )
                            );
                    }
                }
            }

            return ResultCode.Success;
        }

        /// <summary>
        /// クラシファイのリストを取得する。
        /// </summary>
        /// <param name="classifyList">クラシファイの情報</param>
        /// <returns>実行結果</returns>
        public ResultCode GetClassifyList(out ClassifyList classifyList)
        {
            // Same contract as GetBookmarkList: the out list is always non-null, and it is empty
            // on failure or when the source list is null.
            classifyList = new ClassifyList();
            BookmarkTagInfoList bookmarkTagInfoList = null;

            // forClassify is true, which lets MERGED_BOOKMARK entries through for AVV and BWC USB
            // callers.
            ResultCode rc = this.GetBookmarkTagInfoList(true, out bookmarkTagInfoList);
            if (rc != ResultCode.Success)
            {
                ICVApplication.AppLogger.Debug(rc.ToString());
                return rc;
            }

            if (bookmarkTagInfoList != null)
            {
                // Any entry with a non-empty EventType is a classify. Unlike a bookmark, it keeps
                // the BID text and merged flag set during the build.
                foreach (BookmarkTagInfo bookmarkInfo in bookmarkTagInfoList.Values)
                {
                    // クラシファイ
                    if (!string.IsNullOrEmpty(bookmarkInfo.EventType))
                    {
                        // クラシファイクラスに必要な部分のみをClassifyクラスにする
                        classifyList.Add(
                            bookmarkInfo.TimeStamp,
                            new Classify(
                                bookmarkInfo.TimeStamp,
                                bookmarkInfo.EventType,
                                bookmarkInfo.Note,
                                bookmarkInfo.VehicleId,
                                bookmarkInfo.Area,
                                bookmarkInfo.BID,
                                bookmarkInfo.IsMerged
                                )
                            );
                    }
                }
            }

            return ResultCode.Success;
        }

        /// <summary>
        /// 現在再生中のビデオのブックマークを消去します
        /// </summary>
        /// <param name="dateTime">ブックマーク時間</param>
        /// <returns>結果コード</returns>
        public ResultCode DeleteBookmark(DateTime dateTime)
        {
            // Deleting has the same gates as reading: archive mode first, then a selected file.
            if (this.GetMode() != InternalMode.ARCHIVE_MODE)
            {
                ICVApplication.AppLogger.Error(this.mode.ToString());
                return ResultCode.NotBookmarkOperationInCurrentMode;
            }

            if (this.playingFilePath == null)
            {
                ICVApplication.AppLogger.Debug(ResultCode.NotBookmarkOperationForNoSelectFile.ToString());
                return ResultCode.NotBookmarkOperationForNoSelectFile;
            }

            // The AVV path is taken when a BWC ActiveX key is set or the ActiveX key starts with
            // AX_AVV; it works on the startup bookmark file, with false marking a bookmark.
            // Otherwise the FE path receives only the time.
            if (!string.IsNullOrEmpty(this.bwcActXKey) ||
                (!string.IsNullOrEmpty(this.actXKey) &&
                    this.actXKey.StartsWith("AX_AVV")))
            {
                // avv での動作
                return avv_DeleteBookmarkTagInfo(false,
                    FECtrlCommonData.startupPlayFiles.BookmarkFile,
                    dateTime
                    );
            }
            else
            {
                // FEの場合
                return fe_DeleteBookmarkTagInfo(dateTime);
            }
        }

        /// <summary>
        /// 現在再生中のビデオのクラシファイを消去します
        /// </summary>
        /// <param name="dateTime">ブックマーク時間</param>
        /// <returns>結果コード</returns>
        public ResultCode DeleteClassify(DateTime dateTime)
        {
            // Same gates as DeleteBookmark, but each refusal returns the classify-specific code.
            if (GetMode() != InternalMode.ARCHIVE_MODE)
            {
                ICVApplication.AppLogger.Error(this.mode.ToString());
                return ResultCode.NotClassifyOperationInCurrentMode;
            }

            if (this.playingFilePath == null)
            {
                ICVApplication.AppLogger.Debug(ResultCode.NotClassifyOperationForNoSelectFile.ToString());
                return ResultCode.NotClassifyOperationForNoSelectFile;
            }

            // Same routing as DeleteBookmark. The AVV call passes true to mark a classify, while
            // the FE call is identical to the bookmark case and carries no kind.
            if (!string.IsNullOrEmpty(this.bwcActXKey) ||
                (!string.IsNullOrEmpty(this.actXKey) &&
                    this.actXKey.StartsWith("AX_AVV")))
            {
                // avv での動作
                return avv_DeleteBookmarkTagInfo(true,
                    FECtrlCommonData.startupPlayFiles.BookmarkFile,
                    dateTime
                    );
            }
            else
            {
                // FEの場合
                return fe_DeleteBookmarkTagInfo(dateTime);
            }
        }

        #endregion //ブックマーク共通IF

        #endregion

        #region 動画ファイル再生時のカメラエリア切り替え処理

        /// <summary>
        /// アーカイブ画面の表示パターンを変更する
        /// </summary>
        /// <param name="viewMode">表示モード</param>
        /// <param name="movement">表示モードによって使用する引数で、詳細はデータ構造「UINT」を参照</param>
        /// <param name="executionFrag">実行フラグによって、直ちに呼び出すかしないか</param>
        /// <returns>結果コード</returns>
        public virtual ResultCode ChangeArchiveViewAreaType(ViewAreaType viewMode, int movement, bool executionFrag)
        {
            // Only VPUs newer than Ver30 can switch; Ver30 itself and older return NoSupport
            // without changing any state.
            if (this.vpuVersion <= VpuType.Ver30)
            {
                return ResultCode.NoSupport;
            }

            // Sends the request for the archive scroll key at the archive resolution. On success,
            // both vcf41pMode_Archive and lastViewAreaType_Archive take viewMode. The private
            // overload works differently: it keeps the last mode for Normal and records
            // Main_Partial for Sub_Partial.
            if (!this.inCarVideoX.SetCameraViewMode(
                this.actXKey,
                SCROLL_ARCHIVE_KEY,
                viewMode,
                movement,
                this.VCF41PResolution_Archive,
                executionFrag,
                true))
            {
                // A refused switch leaves both stored modes and the GUI unchanged and reports
                // Error.
                ResultCode ret = ResultCode.Error;
                ICVApplication.AppLogger.Error(ret.ToString());
                return ret;
            }

            // アーカイブ画面の表示モードを保存
            this.vcf41pMode_Archive = viewMode;
            // 最後に遷移した表示モードを保存
            this.lastViewAreaType_Archive = viewMode;

            // アーカイブ画面のコマモード／3分割モード切り替えを通知する
            this.GUINotify(NotifyCode.ChangeViewAreaType_Archive, viewMode);

            return ResultCode.Success;
        }

        /// <summary>
        /// チャンネルに対応したモードで画面遷移する（動画再生専用のメソッド）
        /// </summary>
        /// <param name="viewMode">画面表示モード</param>
        /// <param name="mainCamera">メインカメラの状態</param>
        /// <param name="subCamera">サブカメラの状態</param>
        private void SetCameraViewMode(ViewAreaType viewMode, int mainCamera, int subCamera)
        {
            // Picks the applied mode from the camera states and the requested mode. With
            // mainCamera 1 and subCamera 0: Normal returns to Panoramic at movement 0 if that was
            // the last mode, and goes to Main_Partial otherwise. Panoramic becomes Main_Partial at
            // movement 0, executed at once. Any other request becomes a deferred Main_Partial.
            if ((mainCamera == 1) && (subCamera == 0))
            {
                switch (viewMode)
                {
                    case ViewAreaType.Normal:
                        if (this.lastViewAreaType_Archive == ViewAreaType.Panoramic)
                        {
                            // Example: main 1, sub 0, Normal requested after Panoramic gives
                            // Panoramic again. The overload then records Panoramic as the last
                            // mode, so repeated Normal requests keep coming back to Panoramic.
                            this.SetCameraViewMode(
                                this.actXKey,
                                ViewAreaType.Panoramic,
                                0,
                                false
                                );
                        }
                        else
                        {
                            this.SetCameraViewMode(
                                this.actXKey,
                                ViewAreaType.Main_Partial,
                                null,
                                false
                                );
                        }
                        break;
                    case ViewAreaType.Panoramic:
                        this.SetCameraViewMode(
                            this.actXKey,
                            ViewAreaType.Main_Partial,
                            0,
                            true
                            );
                        break;
                    default:
                        this.SetCameraViewMode(
                            this.actXKey,
                            ViewAreaType.Main_Partial,
                            null,
                            false
                            );
                        break;
                }
            }
            else if ((mainCamera == 1) && (subCamera != 0))
            {
                // With mainCamera 1 and a non-zero subCamera, the result is always Main_Partial.
                // Movement 0 with immediate execution is used when Panoramic is requested or when
                // Normal follows Panoramic.
                switch (viewMode)
                {
                    case ViewAreaType.Normal:
                        if (this.lastViewAreaType_Archive == ViewAreaType.Panoramic)
                        {
                            this.SetCameraViewMode(
                                this.actXKey,
                                ViewAreaType.Main_Partial,
                                0,
                                true
                                );
                        }
                        else
                        {
                            this.SetCameraViewMode(
                                this.actXKey,
                                ViewAreaType.Main_Partial,
                                null,
                                false
                                );
                        }
                        break;
                    case ViewAreaType.Panoramic:
                        this.SetCameraViewMode(
                            this.actXKey, 
                            ViewAreaType.Main_Partial,
                            0,
                            true
                            );
                        break;
                    default:
                        this.SetCameraViewMode(
                            this.actXKey,
                            ViewAreaType.Main_Partial,
                            null,
                            false
                            );
                        break;
                }
            }
            else if (subCamera == 1)
            {
                // When only the sub camera is on (mainCamera not 1, subCamera 1), the result is
                // always Sub_Partial. Execution is immediate for a Panoramic request or for Normal
                // after Panoramic, and deferred otherwise.
                switch (viewMode)
                {
                    case ViewAreaType.Normal:
                        if (this.lastViewAreaType_Archive == ViewAreaType.Panoramic)
                        {
                            this.SetCameraViewMode(this.actXKey, ViewAreaType.Sub_Partial, null, true);
                        }
                        else
                        {
                            this.SetCameraViewMode(this.actXKey, ViewAreaType.Sub_Partial, null, false);
                        }
                        break;
                    case ViewAreaType.Panoramic:
                        this.SetCameraViewMode(this.actXKey, ViewAreaType.Sub_Partial, null, true);
                        break;
                    default:
                        this.SetCameraViewMode(this.actXKey, ViewAreaType.Sub_Partial, null, false);
                        break;
                }
            }
            else
            {
                // Any other pair, such as both cameras 0 or subCamera 2 without the main camera,
                // falls back to a deferred Normal.
                this.SetCameraViewMode(this.actXKey, ViewAreaType.Normal, null, false);
            }
        }

        /// <summary>
        /// アーカイブ画面の表示モードを設定し、変更を通知する
        /// </summary>
        /// <param name="key">アーカイブ画面表示用のキー</param>
        /// <param name="viewMode">画面表示モード</param>
        /// <param name="movement">移動量（未指定時はnull）</param>
        /// <param name="executionFrag">実行フラグによって、直ちに呼び出すかしないか</param>
        /// <returns>正常値はTRUE</returns>
        private bool SetCameraViewMode(string key, ViewAreaType viewMode, int? movement, bool executionFrag)
        {
            // Applies the mode for the given key on the archive scroll key. If this fails, nothing
            // is stored or notified and false is returned.
            bool result = this.inCarVideoX.SetCameraViewMode(
                key,
                SCROLL_ARCHIVE_KEY,
                viewMode,
                movement,
                this.VCF41PResolution_Archive,
                executionFrag,
                true);

            if (result == false)
            {
                return false;
            }

            // vcf41pMode_Archive always takes the applied mode, and the GUI is notified before the
            // last-mode bookkeeping below.
            this.vcf41pMode_Archive = viewMode;

            // アーカイブ画面のコマモード／3分割モード切り替えを通知する
            GUINotify(NotifyCode.ChangeViewAreaType_Archive, viewMode);

            // The dispatcher reads lastViewAreaType_Archive for Normal requests. Normal leaves it
            // unchanged, so a Panoramic history survives a switch to Normal. Sub_Partial records
            // Main_Partial, and every other mode, including Panoramic and Main_Partial, records
            // itself.
            switch (viewMode)
            {
                case ViewAreaType.Normal:
                case ViewAreaType.Sub_Partial:

                    // サブ部分表示の場合は最後のモードをメイン部分表示とする
                    if (viewMode == ViewAreaType.Sub_Partial)
                    {
                        this.lastViewAreaType_Archive = ViewAreaType.Main_Partial;
                    }

                    break;
                default:

                    this.lastViewAreaType_Archive = viewMode;

                    break;
            }

            return result;
        }

        /// <summary>
        /// アーカイブ画面の表示モードを取得する。
        /// </summary>
        public ViewAreaType Vcf41pMode
        {
            // An auto-property with its own storage; the methods in this file update
            // vcf41pMode_Archive and neither read nor write this property.
            get;
            set;
        }

        #endregion

        #region IVpuControl メンバ

        /// <summary>
        /// ライブ開始
        /// </summary>
        /// <returns>結果コード</returns>
        public virtual ResultCode StartLive()
        {
            // Every IVpuControl member from here to the end is a virtual default that throws
            // NotSupportedException. A caller reaching one on a controller that does not override
            // it gets the exception, not a ResultCode.
            throw new NotSupportedException();
        }

        /// <summary>
        /// ライブ終了
        /// </summary>
        /// <returns>結果コード</returns>
        public virtual ResultCode StopLive()
        {
            // Stopping live throws as well, so a derived class that supports live must override
            // both StartLive and StopLive.
            throw new NotSupportedException();
        }

        /// <summary>
        /// ライブIFの初期化
        /// </summary>
        /// <param name="ipAddress">IPアドレス（FEのIPアドレス）</param>
        /// <param name="rcvAudioPort">音声受信ポート</param>
        /// <param name="rcvVideoPort">映像受信ポート</param>
        /// <param name="rcvMetaPort">メタ受信ポート</param>
        /// <param name="sendAudioPort">音声送信ポート</param>
        /// <param name="sendVideoPort">映像送信ポート</param>
        /// <param name="sendMetaPort">メタ送信ポート</param>
        /// <param name="videoCh">映像入力チャンネル</param>
        /// <param name="audioCh">音声入力チャンネル</param>
        /// <param name="viaFE">
        /// true… FEを経由する。(録画時でも使用)
        /// false…FEを経由しない。
        /// </param>
        /// <returns>結果コード</returns>
        public virtual ResultCode InitLiveBE(string ipAddress, int rcvAudioPort, int rcvVideoPort, int rcvMetaPort,
            int sendAudioPort, int sendVideoPort, int sendMetaPort, int videoCh, int audioCh, bool viaFE)
        {
            // None of the ports, channels or the viaFE flag are checked or stored; the exception
            // is thrown before any argument is used.
            throw new NotSupportedException();
        }

        /// <summary>
        /// ライブIFの終了
        /// </summary>
        /// <returns>結果コード</returns>
        public virtual ResultCode ExitLiveBE()
        {
            // Also throws, so code that pairs InitLiveBE with ExitLiveBE needs overrides of both.
            throw new NotSupportedException();
        }

        /// <summary>
        /// 指定したチャンネルで録画開始
        /// </summary>
        /// <param name="channelId">チャンネル</param>
        /// <returns>結果コード</returns>
        public virtual ResultCode StartRecordByStreaming(int channelId)
        {
            // Starting a recording by channel throws and sets no recording state.
            throw new NotSupportedException();
        }

        /// <summary>
        /// 録画開始
        /// </summary>
        /// <param name="streamId">
        /// 使用していない
        /// </param>
        /// <returns>結果コード</returns>
        public virtual ResultCode StartRecord(int[] streamId)
        {
            // The streamId array is never read; the call throws straight away.
            throw new NotSupportedException();
        }

        /// <summary>
        /// 録画停止
        /// </summary>
        /// <param name="streamId">使用していない</param>
        /// <param name="postRec">使用していない</param>
        /// <returns>結果コード</returns>
        public virtual ResultCode StopRecord(int[] streamId, bool postRec)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// 録画実施中かどうか
        /// </summary>
        /// <returns>true:実行中, false: 実行していない</returns>
        public virtual bool IsRecording()
        {
            // No bool is returned from the base class, so a caller polling recording state must be
            // ready for NotSupportedException.
            throw new NotSupportedException();
        }

        /// <summary>
        /// ズームアップ (ライブモード)
        /// </summary>
        /// <param name="videoInCh">ビデオ入力チャンネル</param>
        /// <returns>結果コード</returns>
        public virtual ResultCode ZoomIn(int videoInCh)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// ズームダウン (ライブモード)
        /// </summary>
        /// <param name="videoInCh">ビデオ入力チャンネル</param>
        /// <returns>結果コード</returns>
        public virtual ResultCode ZoomOut(int videoInCh)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// ズーム停止 (ライブモード)
        /// </summary>
        /// <param name="videoInCh">ビデオ入力チャンネル</param>
        /// <returns>結果コード</returns>
        public virtual ResultCode ZoomStop(int videoInCh)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// (ライブモード)自動ズーム実行用パラメタ作成
        /// </summary>
        /// <param name="args">自動ズーム実行用パラメタ</param>
        /// <returns>結果コード</returns>
        public virtual ResultCode CreateAutoZoomParam(out string[] args)
        {
            // args is never assigned because the throw comes first, so a caller that catches the
            // exception has no parameter list to use.
            throw new NotSupportedException();
        }

        /// <summary>
        /// (ライブモード)自動ズーム実行
        /// </summary>
        /// <param name="videoInCh">ビデオ入力チャンネル</param>
        /// <returns>結果コード</returns>
        public virtual ResultCode AutoZoom(int videoInCh)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// 未対応
        /// </summary>
        /// <returns>結果コード</returns>
        public virtual ResultCode ChangeMode()
        {
            // Both this member and GetModeState are marked unsupported in their summaries and
            // throw here too.
            throw new NotSupportedException();
        }

        /// <summary>
        /// 未対応
        /// </summary>
        /// <param name="mode">現在のモード</param>
        /// <returns>結果コード</returns>
        public virtual ResultCode GetModeState(out int mode)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// (ライブモード)逆光補正取得
        /// </summary>
        /// <param name="videoInCh">ビデオ入力チャンネル</param>
        /// <param name="sw">逆光補正状態</param>
        /// <returns>結果コード</returns>
        public virtual ResultCode GetBacklight(int videoInCh, out bool sw)
        {
            // The out value is never assigned before the throw, so no default backlight state is
            // available.
            throw new NotSupportedException();
        }

        /// <summary>
        /// (ライブモード)逆光補正設定
        /// </summary>
        /// <param name="videoInCh">ビデオ入力チャンネル</param>
        /// <param name="sw">逆光補正状態</param>
        /// <returns>結果コード</returns>
        public virtual ResultCode SetBacklight(int videoInCh, bool sw)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// (ライブモード)赤外線状態取得
        /// </summary>
        /// <param name="videoInCh">ビデオ入力チャンネル</param>
        /// <param name="option">赤外線状態</param>
        /// <returns>結果コード</returns>
        public virtual ResultCode GetIR(int videoInCh, out IROption option)
        {
            // IR get and set both throw, and no IROption value is checked.
            throw new NotSupportedException();
        }

        /// <summary>
        /// (ライブモード)赤外線状態設定
        /// </summary>
        /// <param name="videoInCh">ビデオ入力チャンネル</param>
        /// <param name="option">赤外線状態</param>
        /// <returns>結果コード</returns>
        public virtual ResultCode SetIR(int videoInCh, IROption option)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// (ライブモード)カメラLED系状態取得
        /// </summary>
        /// <param name="videoInCh">ビデオ入力チャンネル</param>
        /// <param name="sw">LED系状態</param>
        /// <returns>結果コード</returns>
        public virtual ResultCode GetCameraLED(int videoInCh, out bool sw)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// カメラLED系状態設定
        /// </summary>
        /// <param name="videoInCh">ビデオ入力チャンネル</param>
        /// <param name="sw">LED系状態</param>
        /// <returns>結果コード</returns>
        public virtual ResultCode SetCameraLED(int videoInCh, bool sw)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// (ライブモード)前カメラLED系状態取得
        /// </summary>
        /// <param name="sw">LED系状態</param>
        /// <returns>結果コード</returns>
        public virtual ResultCode GetFrontCameraLED(out bool sw)
        {
            // The front and back LED accessors take no channel and throw in the same way as the
            // channel-based LED pair.
            throw new NotSupportedException();
        }

        /// <summary>
        /// 前カメラLED系状態設定
        /// </summary>
        /// <param name="sw">LED系状態</param>
        /// <returns>結果コード</returns>
        public virtual ResultCode SetFrontCameraLED(bool sw)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// 後カメラLED系状態取得
        /// </summary>
        /// <param name="sw">LED系状態</param>
        /// <returns>結果コード</returns>
        public virtual ResultCode GetBackCameraLED(out bool sw)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// 後カメラLED系状態設定
        /// </summary>
        /// <param name="sw">LED系状態</param>
        /// <returns>結果コード</returns>
        public virtual ResultCode SetBackCameraLED(bool sw)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// (ライブモード)露出取得する
        /// </summary>
        /// <param name="videoInCh">ビデオ入力チャンネル</param>
        /// <param name="aeShift">露出値</param>
        /// <returns>結果コード</returns>
        public virtual ResultCode GetAutoExposure(int videoInCh, out int aeShift)
        {
            // aeShift is neither range-checked nor stored; exposure get and set both throw.
            throw new NotSupportedException();
        }

        /// <summary>
        /// (ライブモード)露出設定する
        /// </summary>
        /// <param name="videoInCh">ビデオ入力チャンネル</param>
        /// <param name="aeShift">露出値</param>
        /// <returns>結果コード</returns>
        public virtual ResultCode SetAutoExposure(int videoInCh, int aeShift)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// (ライブモード)近点フォーカス
        /// </summary>
        /// <param name="videoInCh">ビデオ入力チャンネル</param>
        /// <returns>結果コード</returns>
        public virtual ResultCode NearFocus(int videoInCh)
        {
            // Focus moves, focus stops and AutoFocus below all share this throwing default.
            throw new NotSupportedException();
        }

        /// <summary>
        /// (ライブモード)遠点フォーカス
        /// </summary>
        /// <param name="videoInCh">ビデオ入力チャンネル</param>
        /// <returns>結果コード</returns>
        public virtual ResultCode FarFocus(int videoInCh)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// (ライブモード)近点フォーカス停止
        /// </summary>
        /// <param name="videoCh">ビデオ入力チャンネル</param>
        /// <returns>結果コード</returns>
        public virtual ResultCode NearFocusStop(int videoCh)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// (ライブモード)遠点フォーカス停止
        /// </summary>
        /// <param name="videoCh">ビデオ入力チャンネル</param>
        /// <returns>結果コード</returns>
        public virtual ResultCode FarFocusStop(int videoCh)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// (ライブモード)フォーカス停止
        /// </summary>
        /// <param name="videoCh">ビデオ入力チャンネル</param>
        /// <returns>結果コード</returns>
        public virtual ResultCode FocusStop(int videoCh)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// (ライブモード)自動フォーカス
        /// </summary>
        /// <param name="videoInCh">ビデオ入力チャンネル</param>
        /// <returns>結果コード</returns>
        public virtual ResultCode AutoFocus(int videoInCh)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// プリセット画面となるストリーム番号を取得する
        /// </summary>
        /// <param name="streamId">プリセット画面となるストリーム番号</param>
        /// <param name="videoInCh">ビデオ入力チャンネル</param>
        /// <returns></returns>
        public virtual ResultCode GetPresetSelection(int streamId, out int videoInCh)
        {
            // Preset selection get and set throw, and the stream number is not checked.
            throw new NotSupportedException();
        }

        /// <summary>
        /// プリセット画面となるストリーム番号を設定する
        /// </summary>
        /// <param name="streamId">プリセット画面となるストリーム番号</param>
        /// <param name="videoInCh">ビデオ入力チャンネル</param>
        /// <returns></returns>
        public virtual ResultCode SetPresetSelection(int streamId, int videoInCh)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// オーディオテスト
        /// </summary>
        /// <param name="audioInCh">オーディオ入力チャンネル</param>
        /// <param name="sw">true: ON, false: OFF</param>
        /// <returns>結果コード</returns>
        public virtual ResultCode AudioTest(int audioInCh, bool sw)
        {
            // The audio test and record-audio members throw without using the channel.
            throw new NotSupportedException();
        }

        /// <summary>
        /// 録音状態を取得する
        /// </summary>
        /// <param name="audioInCh">オーディオ入力チャンネル</param>
        /// <param name="sw">true: ON, false: OFF</param>
        /// <returns>結果コード</returns>
        public virtual ResultCode GetRecordAudio(int audioInCh, out bool sw)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// 録音状態の設定
        /// </summary>
        /// <param name="audioInCh">オーディオ入力チャンネル</param>
        /// <param name="sw">true: ON, false: OFF</param>
        /// <returns>結果コード</returns>
        public virtual ResultCode SetRecordAudio(int audioInCh, bool sw)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// オーディオ入力元の取得
        /// </summary>
        /// <param name="audio2Select">オーディオ入力元</param>
        /// <returns>結果コード</returns>
        public virtual ResultCode GetAudio2InSelect(out AudioInputSource audio2Select)
        {
            // Audio input source get and set both throw.
            throw new NotSupportedException();
        }

        /// <summary>
        /// オーディオ入力元の設定
        /// </summary>
        /// <param name="audio2Select">オーディオ入力元</param>
        /// <returns>結果コード</returns>
        public virtual ResultCode SetAudio2InSelect(AudioInputSource audio2Select)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// LPR ズーム撮影バランス調整（取得）
        /// </summary>
        /// <param name="mode">種別</param>
        /// <param name="magnification">バランス設定値</param>
        /// <returns>結果コード</returns>
        public virtual ResultCode GetCameraZoomTarget(LPRModeType mode, out int magnification)
        {
            // LPR zoom balance, shutter speed and LPR mode members all throw in the base class.
            throw new NotSupportedException();
        }

        /// <summary>
        /// LPR ズーム撮影バランス調整（設定）
        /// </summary>
        /// <param name="mode">種別</param>
        /// <param name="magnification">バランス設定値</param>
        /// <returns>結果コード</returns>
        public virtual ResultCode SetCameraZoomTarget(LPRModeType mode, int magnification)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// LPR カメラシャッター速度調整（取得）
        /// </summary>
        /// <param name="mode">種別</param>
        /// <param name="speed">シャッター速度設定値</param>
        /// <returns>結果コード</returns>
        public virtual ResultCode GetCameraSutterSpeed(LPRModeType mode, out ShutterSpeedValue speed)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// LPR カメラシャッター速度調整（設定）
        /// </summary>
        /// <param name="mode">種別</param>
        /// <param name="speed">シャッター速度設定値</param>
        /// <returns>結果コード</returns>
        public virtual ResultCode SetCameraSutterSpeed(LPRModeType mode, ShutterSpeedValue speed)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// 種別を取得
        /// </summary>
        /// <param name="mode">種別</param>
        /// <returns>結果コード</returns>
        public virtual ResultCode GetLPRMode(out LPRModeType mode)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// 種別を変更
        /// </summary>
        /// <param name="mode">種別</param>
        /// <returns>結果コード</returns>
        public virtual ResultCode SetLPRMode(LPRModeType mode)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// ストリームでモニターさせるファイルの取得
        /// </summary>
        /// <param name="streamId">ストリームID</param>
        /// <returns></returns>
        public virtual ResultCode GetStreamSelection(out int streamId)
        {
            // Stream selection throws; the stream numbers listed in the setter's summary are not
            // checked here.
            throw new NotSupportedException();
        }

        /// <summary>
        /// プリセット画面となるストリーム番号を選択する
        /// </summary>
        /// <param name="streamId">プリセット画面となるストリーム番号(1:前向カメラ／2:後向カメラ)</param>
        /// <returns></returns>
        public virtual ResultCode SetStreamSelection(int streamId)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// 露出調整用値取得
        /// </summary>
        /// <param name="streamId">ストリームID</param>
        /// <param name="aeShift">取得結果</param>
        /// <returns></returns>
        public virtual ResultCode GetImageEnhance(int streamId, out int aeShift)
        {
            // Image enhance get and set throw in the same way as the exposure members.
            throw new NotSupportedException();
        }

        /// <summary>
        /// 露出設定
        /// </summary>
        /// <param name="streamId">ストリームID</param>
        /// <param name="aeShift">設定値</param>
        /// <returns></returns>
        public virtual ResultCode SetImageEnhance(int streamId, int aeShift)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// 乗務員 ID 取得
        /// </summary>
        /// <param name="info">乗務員 ID 情報</param>
        /// <returns>結果コード</returns>
        public virtual ResultCode GetOfficerInfo(out OfficerInfo info)
        {
            // In this file, officer data is read only from bookmarks, through
            // GetOfficerListFromBookmark; this live accessor throws.
            throw new NotSupportedException();
        }

        /// <summary>
        /// BWCをシンプルモードに設定する。
        /// </summary>
        /// <param name="channelNumber">前カメラか後カメラかを示す。</param>
        /// <returns>結果コード</returns>
        public virtual ResultCode ChangeLiveCameraToSimple(int channelNumber)
        {
            // The changes to simple, single, one-camera, two-camera and standard BWC layouts all
            // throw, and no layout is remembered.
            throw new NotSupportedException();
        }

        /// <summary>
        /// BWCをシングルモードに設定する。
        /// </summary>
        /// <param name="channelNumber">前カメラ単体か後カメラ単体かを示す。</param>
        /// <returns>結果コード</returns>
        public virtual ResultCode ChangeLiveCameraToSingle(int channelNumber)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// BWCを指定モードに変更する。
        /// </summary>
        /// <param name="type">フルかサブかを示す。</param>
        /// <param name="channelNumber">前カメラか後カメラかを示す。</param>
        /// <returns>結果コード</returns>
        public virtual ResultCode ChangeLiveOneCamera(VideoWindowType type, int channelNumber)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// BWCのシンプルモードの2分割表示時のチャンネル変更(小表示側)
        /// </summary>
        /// <param name="mainChannelNumber">小表示側のチャンネル番号</param>
        /// <param name="subChannelNumber">大表示のチャンネル番号</param>
        /// <returns>実行結果</returns>
        public virtual ResultCode ChangeLiveTwoCameras(int mainChannelNumber, int subChannelNumber)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// BWCのスタンダードモードに戻す。
        /// </summary>
        /// <param name="recordingStoppedInSimpleMode">true: simpleから変更前に録画止めた, false: 止めてない</param>
        /// <returns>結果コード</returns>
        public virtual ResultCode ChangeLiveCameraToStandard(bool recordingStoppedInSimpleMode)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// カメラの接続有無情報を取得する。
        /// cameraStatus[0] はメインカメラ、cameraStatus[1] はサブカメラ
        /// となる。
        /// </summary>
        /// <param name="cameraStatus">カメラの接続有無</param>
        /// <returns>結果コード</returns>
        public virtual ResultCode GetPhysicalConnectedCamera(out ConnectingStatus[] cameraStatus)
        {
            // The two-slot array described in the summary is not created; the out array stays
            // unassigned because of the throw.
            throw new NotSupportedException();
        }

        /// <summary>
        /// カメラの音声端子の接続有無情報を取得する。
        /// cameraStatus[0] はメインカメラ、cameraStatus[1] はサブカメラ
        /// となる。
        /// </summary>
        /// <param name="cameraStatus">カメラの音声端子の接続有無</param>
        /// <returns>結果コード</returns>
        public virtual ResultCode GetPhysicalConnectedCameraAudio(out ConnectingStatus[] cameraStatus)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// メインカメラの電源ONかOFFを取得する。
        /// </summary>
        /// <returns>true: ON, false: OFF</returns>
        public virtual bool IsMainCameraOn()
        {
            // Throws instead of reporting the main camera as off.
            throw new NotSupportedException();
        }

        /// <summary>
        /// カメラ毎の録画状態のフラグを返す。
        /// recordingStatusの配列を
        /// recordingStatus[0] …前向き
        /// recordingStatus[1] …後向き
        /// という作りにしている。
        /// </summary>
        /// <param name="recordingStatus">録画状態</param>
        /// <returns>結果コード</returns>
        public virtual ResultCode GetCameraRecordingStatus(out SwitchValue[] recordingStatus)
        {
            // The per-camera recording flags are not produced, and the out array stays unassigned.
            throw new NotSupportedException();
        }

        /// <summary>
        /// ライブモード設定・解除フラグ
        /// </summary>
        public virtual bool ConfigToLiveFlag
        {
            // Both accessors throw, so even reading the flag fails unless a derived class
            // overrides it.
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        /// <summary>
        /// SDK初期化、終了時にカメラが接続されている場合の
        /// カメラ状態の初期化処理。
        /// </summary>
        /// <param name="isClearArchive">アーカイブ一覧情報クリア時にtrue</param>
        public virtual void InitCameraChannelStates(bool isClearArchive)
        {
            // Any call, with either value of isClearArchive, throws before touching camera state.
            throw new NotSupportedException();
        }

        /// <summary>
        /// 再生中動画変更時の、カメラの最小構成のステート情報再取得処理
        /// </summary>
        public virtual void RestartCameraChannelStates()
        {
            // Restarting camera channel states throws in the same way as InitCameraChannelStates.
            throw new NotSupportedException();
        }

        /// <summary>
        /// マイクミュート解除
        /// </summary>
        /// <param name="chNo"></param>
        /// <returns></returns>
        public virtual ResultCode SetAudioMuteOff(int chNo)
        {
            // Releasing mute throws without using chNo.
            throw new NotSupportedException();
        }

        /// <summary>
        /// (ライブモード)カメラIRON/IROFF状態設定
        /// </summary>
        /// <param name="initIROption">IRON/IROFFの状態</param>
        /// <returns>結果コード</returns>
        public virtual ResultCode SetCameraIRModeToInit(InitIROption initIROption)
        {
            // Setting the initial IR mode throws for every InitIROption value.
            throw new NotSupportedException();
        }

        /// <summary>
        /// 録画を終了する。
        /// </summary>
        /// <returns>結果コード</returns>
        public virtual ResultCode StopRecordByStreaming()
        {
            // The parameterless recording stop throws, like StartRecordByStreaming.
            throw new NotSupportedException();
        }

        /// <summary>
        /// 画面分割モードを変更（ライブモード時に使用）
        /// </summary>
        /// <param name="viewMode">表示形態</param>
        /// <param name="movement">詳細はデータ構造「ICVActiveX.UINT」を参照</param>
        /// <param name="executionFrag">
        /// 実行フラグ（true：直ちに変更,
        /// false：次のフレームから有効になるように変更）
        /// </param>
        /// <returns>結果コード</returns>
        public virtual ResultCode ChangeViewAreaType(ViewAreaType viewMode, int movement, bool executionFrag)
        {
            // This live counterpart of ChangeArchiveViewAreaType has no working default: archive
            // switching above works while this call throws.
            throw new NotSupportedException();
        }

        #endregion
    }
}
