/*
 * Answers whether the file being played back was recorded by firmware at or above a given VPU
 * revision, builds per-channel play lists from the loaded event, chooses display channels when a
 * file is selected for archive playback, and finds the bookmark file for a video file. Each ForFE
 * check returns a flag held on the instance. Each ForAVV check reads the firmware version from the
 * playing file's metadata on every call, and returns true at once for BWC USB callers.
 * _setSelectFile stores eventData, which getPlayList reads, and for BWC USB AVV calls it writes
 * startupPlayFiles, which the bookmark lookup uses for BE paths.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Lorvolin.PRIVATRA.ICV.EventPathLib;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.SDK;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// The rest of the playing-file revision checks, in the pattern of _isIsVpuVer30_30ForFE/ForAVV.
    /// </summary>
    public abstract partial class VpuControlBase
    {
        /// <summary>
        /// 録画再生中のファイルがVPUver3.0.51以上で作成されたファイルかどうかを返す
        /// </summary>
        protected bool _isIsVpuVer30_51ForAVV()
        {
            // A BWC USB caller passes the check without any metadata being read, so the result is
            // true even when playingFilePath has no readable metadata.
            if (FECtrlCommonData.isCallerBWCUSB())
            {
                return true;
            }

            MetaInfo info = new MetaInfo();
            // Metadata is read from playingFilePath on each call, so the answer follows whichever
            // file is playing at that moment.
            ResultCode res = GetMetaInfo(playingFilePath, ref info);
            // A failed read or an empty firmware version both give false after logging the result
            // code, so a file whose revision cannot be read is treated as older than 3.0.51.
            if (res != ResultCode.Success || string.IsNullOrEmpty(info.FirmwareVersion))
            {
                ICVApplication.AppLogger.Error(res.ToString());
                return false;
            }
            // The revision comparison itself is left to IsVpuVer30_51, which gets the raw firmware
            // version string.
            return IsVpuVer30_51(info.FirmwareVersion);
        }

        /// <summary>
        /// 録画再生時に、録画再生中のファイルがVPUver3.0.60以上で、作成されたファイルかどうかを返す
        /// </summary>
        protected bool _isIsVpuVer30_60ForFE()
        {
            // Unlike the AVV variant there is no file access and no BWC USB shortcut; the answer
            // is whatever isvpuVer30_60 currently holds.
            return this.isvpuVer30_60;
        }

        /// <summary>
        /// 録画再生中のファイルがVPUver3.0.60以上で作成されたファイルかどうかを返す
        /// </summary>
        protected bool _isIsVpuVer30_60ForAVV()
        {
            // Same BWC USB shortcut as the other AVV checks: true without touching the file.
            if (FECtrlCommonData.isCallerBWCUSB())
            {
                return true;
            }

            MetaInfo info = new MetaInfo();
            ResultCode res = GetMetaInfo(playingFilePath, ref info);
            // Read failure or missing version yields false; only a non-empty version reaches the
            // 3.0.60 comparison.
            if (res != ResultCode.Success || string.IsNullOrEmpty(info.FirmwareVersion))
            {
                ICVApplication.AppLogger.Error(res.ToString());
                return false;
            }
            return IsVpuVer30_60(info.FirmwareVersion);
        }

        /// <summary>
        /// 録画再生時に、録画再生中のファイルがVPUver3.0.70以上で、作成されたファイルかどうかを返す
        /// </summary>
        protected bool _isIsVpuVer30_70ForFE()
        {
            // Returns the stored isvpuVer30_70 flag without reading the file.
            return this.isvpuVer30_70;
        }

        /// <summary>
        /// 録画再生中のファイルがVPUver3.0.70以上で作成されたファイルかどうかを返す
        /// </summary>
        protected bool _isIsVpuVer30_70ForAVV()
        {
            if (FECtrlCommonData.isCallerBWCUSB())
            {
                return true;
            }

            MetaInfo info = new MetaInfo();
            ResultCode res = GetMetaInfo(playingFilePath, ref info);
            // Read failure or empty version gives false after logging.
            if (res != ResultCode.Success || string.IsNullOrEmpty(info.FirmwareVersion))
            {
                ICVApplication.AppLogger.Error(res.ToString());
                return false;
            }
            return IsVpuVer30_70(info.FirmwareVersion);
        }

        /// <summary>
        /// 録画再生時に、録画再生中のファイルがVPUver3.0.80以上で、作成されたファイルかどうかを返す
        /// </summary>
        protected bool _isIsVpuVer30_80ForFE()
        {
            // Returns the stored isvpuVer30_80 flag as is.
            return this.isvpuVer30_80;
        }

        /// <summary>
        /// 録画再生中のファイルがVPUver3.0.80以上で作成されたファイルかどうかを返す
        /// </summary>
        protected bool _isIsVpuVer30_80ForAVV()
        {
            if (FECtrlCommonData.isCallerBWCUSB())
            {
                return true;
            }

            MetaInfo info = new MetaInfo();
            ResultCode res = GetMetaInfo(playingFilePath, ref info);
            if (res != ResultCode.Success || string.IsNullOrEmpty(info.FirmwareVersion))
            {
                ICVApplication.AppLogger.Error(res.ToString());
                return false;
            }
            // Only a successfully read, non-empty version reaches IsVpuVer30_80.
            return IsVpuVer30_80(info.FirmwareVersion);
        }

        /// <summary>
        /// 録画再生時に、録画再生中のファイルがVPUver3.0.90以上で、作成されたファイルかどうかを返す
        /// </summary>
        protected bool _isIsVpuVer30_90ForFE()
        {
            // Returns the stored isvpuVer30_90 flag as is.
            return this.isvpuVer30_90;
        }

        /// <summary>
        /// 録画再生中のファイルがVPUver3.0.90以上で作成されたファイルかどうかを返す
        /// </summary>
        protected bool _isIsVpuVer30_90ForAVV()
        {
            if (FECtrlCommonData.isCallerBWCUSB())
            {
                return true;
            }

            MetaInfo info = new MetaInfo();
            ResultCode res = GetMetaInfo(playingFilePath, ref info);
            if (res != ResultCode.Success || string.IsNullOrEmpty(info.FirmwareVersion))
            {
                ICVApplication.AppLogger.Error(res.ToString());
                return false;
            }
            // Only a successfully read, non-empty version reaches IsVpuVer30_90.
            return IsVpuVer30_90(info.FirmwareVersion);
        }

        /// <summary>
        /// 録画再生時に、録画再生中のファイルがVPUver3.0.100以上で、作成されたファイルかどうかを返す
        /// </summary>
        protected bool _isIsVpuVer30_100ForFE()
        {
            // Returns the stored isvpuVer30_100 flag as is.
            return this.isvpuVer30_100;
        }

        /// <summary>
        /// 録画再生中のファイルがVPUver3.0.100以上で作成されたファイルかどうかを返す
        /// </summary>
        protected bool _isIsVpuVer30_100ForAVV()
        {
            if (FECtrlCommonData.isCallerBWCUSB())
            {
                return true;
            }

            MetaInfo info = new MetaInfo();
            ResultCode res = GetMetaInfo(playingFilePath, ref info);
            if (res != ResultCode.Success || string.IsNullOrEmpty(info.FirmwareVersion))
            {
                ICVApplication.AppLogger.Error(res.ToString());
                return false;
            }
            // Only a successfully read, non-empty version reaches IsVpuVer30_100.
            return IsVpuVer30_100(info.FirmwareVersion);
        }

        /// <summary>
        /// 録画再生時に、録画再生中のファイルがVPUver3.0.110以上で、作成されたファイルかどうかを返す
        /// </summary>
        protected bool _isIsVpuVer30_110ForFE()
        {
            // Returns the stored isvpuVer30_110 flag as is.
            return this.isvpuVer30_110;
        }

        /// <summary>
        /// 録画再生中のファイルがVPUver3.0.110以上で作成されたファイルかどうかを返す
        /// </summary>
        protected bool _isIsVpuVer30_110ForAVV()
        {
            if (FECtrlCommonData.isCallerBWCUSB())
            {
                return true;
            }

            MetaInfo info = new MetaInfo();
            ResultCode res = GetMetaInfo(playingFilePath, ref info);
            if (res != ResultCode.Success || string.IsNullOrEmpty(info.FirmwareVersion))
            {
                ICVApplication.AppLogger.Error(res.ToString());
                return false;
            }
            // Only a successfully read, non-empty version reaches IsVpuVer30_110.
            return IsVpuVer30_110(info.FirmwareVersion);
        }

        /// <summary>
        /// 録画再生時に、録画再生中のファイルがVPUver3.0.120以上で、作成されたファイルかどうかを返す
        /// </summary>
        protected bool _isIsVpuVer30_120ForFE()
        {
            // Returns the stored isvpuVer30_120 flag as is.
            return this.isvpuVer30_120;
        }

        /// <summary>
        /// 録画再生中のファイルがVPUver3.0.120以上で作成されたファイルかどうかを返す
        /// </summary>
        protected bool _isIsVpuVer30_120ForAVV()
        {
            if (FECtrlCommonData.isCallerBWCUSB())
            {
                return true;
            }

            MetaInfo info = new MetaInfo();
            ResultCode res = GetMetaInfo(playingFilePath, ref info);
            if (res != ResultCode.Success || string.IsNullOrEmpty(info.FirmwareVersion))
            {
                ICVApplication.AppLogger.Error(res.ToString());
                return false;
            }
            // Only a successfully read, non-empty version reaches IsVpuVer30_120.
            return IsVpuVer30_120(info.FirmwareVersion);
        }

        /// <summary>
        /// 録画再生時に、録画再生中のファイルがVPUver3.0.130以上で、作成されたファイルかどうかを返す
        /// </summary>
        protected bool _isIsVpuVer30_130ForFE()
        {
            // Returns the stored isvpuVer30_130 flag as is.
            return this.isvpuVer30_130;
        }

        /// <summary>
        /// 録画再生中のファイルがVPUver3.0.130以上で作成されたファイルかどうかを返す
        /// </summary>
        protected bool _isIsVpuVer30_130ForAVV()
        {
            if (FECtrlCommonData.isCallerBWCUSB())
            {
                return true;
            }

            MetaInfo info = new MetaInfo();
            ResultCode res = GetMetaInfo(playingFilePath, ref info);
            if (res != ResultCode.Success || string.IsNullOrEmpty(info.FirmwareVersion))
            {
                ICVApplication.AppLogger.Error(res.ToString());
                return false;
            }
            // Only a successfully read, non-empty version reaches IsVpuVer30_130.
            return IsVpuVer30_130(info.FirmwareVersion);
        }

        /// <summary>
        /// 録画再生時に、録画再生中のファイルがVPUver4.000以上で、作成されたファイルかどうかを返す
        /// </summary>
        protected bool _isIsVpu4000ForFE()
        {
            // Returns the stored isVPU4000 flag as is.
            return this.isVPU4000;
        }

        /// <summary>
        /// 録画再生中のファイルがVPUver4.000以上で作成されたファイルかどうかを返す
        /// </summary>
        protected bool _isIsVpu4000ForAVV()
        {
            if (FECtrlCommonData.isCallerBWCUSB())
            {
                return true;
            }

            MetaInfo info = new MetaInfo();
            ResultCode res = GetMetaInfo(playingFilePath, ref info);
            if (res != ResultCode.Success || string.IsNullOrEmpty(info.FirmwareVersion))
            {
                ICVApplication.AppLogger.Error(res.ToString());
                return false;
            }
            // Only a successfully read, non-empty version reaches IsVpu4000.
            return IsVpu4000(info.FirmwareVersion);
        }

        /// <summary>
        /// 録画再生時に、録画再生中のファイルがVPUver4.020以上で、作成されたファイルかどうかを返す
        /// </summary>
        protected bool _isIsVpuVer40_20ForFE()
        {
            // Returns the stored isvpuVer40_20 flag as is.
            return this.isvpuVer40_20;
        }

        /// <summary>
        /// 録画再生中のファイルがVPUver4.020以上で作成されたファイルかどうかを返す
        /// </summary>
        protected bool _isIsVpuVer40_20ForAVV()
        {
            if (FECtrlCommonData.isCallerBWCUSB())
            {
                return true;
            }

            MetaInfo info = new MetaInfo();
            ResultCode res = GetMetaInfo(playingFilePath, ref info);
            if (res != ResultCode.Success || string.IsNullOrEmpty(info.FirmwareVersion))
            {
                ICVApplication.AppLogger.Error(res.ToString());
                return false;
            }
            // Only a successfully read, non-empty version reaches IsVpuVer40_20.
            return IsVpuVer40_20(info.FirmwareVersion);
        }
        /// <summary>
        /// 再生中イベントのファイルから、指定種類・指定チャンネルの再生リストを作る(ファイル名順)
        /// </summary>
        protected List<string> getPlayList(EventPathLib.DataType[] types, int channel)
        {
            List<string> list = new List<string>();
            // With no event loaded or no Av3 paths the result is an empty list rather than null,
            // so callers can simply test Count.
            if (this.eventData == null || this.eventData.Av3FilePath == null)
            {
                return list;
            }
            foreach (string path in this.eventData.Av3FilePath)
            {
                // A path is kept only if both its channel matches and its data type is one of the
                // requested types; Array.IndexOf returns -1 for a type not in the array.
                EventFileInfo fi = _getEventFileInfo(path);
                if (fi.Channel == channel && Array.IndexOf(types, fi.DataType) >= 0)
                {
                    list.Add(path);
                }
            }
            // Sorting after filtering makes the order come from _playListSortComparison rather
            // than from the order of Av3FilePath.
            list.Sort(_playListSortComparison);
            return list;
        }

        /// <summary>
        /// VPU4000のイベントの、指定チャンネルのマイク音声の再生リスト
        /// </summary>
        protected List<string> getVPU4000MicAudioPlayList(int audioCh)
        {
            // A one-element type array restricts the result to MicAudio files of channel audioCh.
            return getPlayList(new EventPathLib.DataType[] { EventPathLib.DataType.MicAudio }, audioCh);
        }

        /// <summary>
        /// 再生するファイルを選択し、アーカイブ再生を組み立てる。シングル表示中ならそのチャンネルで、
        /// それ以外はファイルのあるチャンネルを表示順に2つ(メイン・サブ)選ぶ。
        /// </summary>
        /// <param name="avvCall">AVVからの呼出しか</param>
        /// <param name="url">再生するファイル</param>
        /// <param name="streamFiles">再生するイベントのファイル群</param>
        protected ResultCode _setSelectFile(bool avvCall, string url, StreamFiles streamFiles)
        {
            // Selection is refused outside archive mode; note the log shows the mode field, not
            // the GetMode() value just tested.
            if (GetMode() != InternalMode.ARCHIVE_MODE)
            {
                ICVApplication.AppLogger.Debug("{0} {1}", ResultCode.NotPlayForNoArchive.ToString(), mode.ToString());
                return ResultCode.NotPlayForNoArchive;
            }

            EventData data = EventDataGetter.ConvertStreamFilesToEventData(streamFiles, this);
            // A null conversion result means the event files could not be read; the method then
            // returns before eventData or playingStreamFiles are replaced.
            if (data == null)
            {
                // イベントのファイル(ブックマーク・メタ)が読めない
                ICVApplication.AppLogger.Error("{0} {1}", ResultCode.VideoNotFound, url);
                return ResultCode.VideoNotFound;
            }
            // eventData must be set before the channel loop below, because getPlayList reads
            // this.eventData to decide which channels hold files.
            this.eventData = data;
            this.playingStreamFiles = streamFiles;
            // Only AVV calls from a BWC USB caller update startupPlayFiles; the null test keeps
            // avvStartPrm from being dereferenced when it is absent.
            if (avvCall && (FECtrlCommonData.isCallerBWCUSB() || (FECtrlCommonData.avvStartPrm != null && FECtrlCommonData.avvStartPrm.isAvvBWCUSBCaller())))
            {
                // BWC USBの呼出元では、UIが選択ごとに登録する再生ファイル(avvPlayFile)と同じく、選択した記録に書き込む
                FECtrlCommonData.startupPlayFiles = streamFiles;
            }
            this.initEventFlag = true;

            // Zero stands for no channel; sub stays zero whenever fewer than two channels qualify.
            int main = 0;
            int sub = 0;
            // In single view with a remembered positive main channel, that channel is reused as is
            // and sub stays 0, without checking it for files.
            if (this.lastArchiveViewMode == LastStandardViewMode.Single && this.lastMainViewChannelForArchive > 0)
            {
                main = this.lastMainViewChannelForArchive;
            }
            else
            {
                int n = 0;
                // Walks the display order and takes the first two channels that have files; e.g.
                // order {3,1,2,4} with files only on 1 and 4 skips 3, sets main=1, skips 2, sets
                // sub=4, and stops with n=2.
                for (int i = 0; i < ConstDefine.LiveDisplayChannelOrder.Length && n < 2; ++i)
                {
                    int plgNum = ConstDefine.LiveDisplayChannelOrder[i];
                    List<string> playList = this.getPlayList(this._changeArchiveCameraToDoubleDataTypeList(), plgNum);
                    if (playList.Count == 0)
                        continue;   // ファイルを含んでいないCH.

                    if (n == 0)
                        main = plgNum;
                    else
                        sub = plgNum;
                    ++n;
                }
            }

            // On failure the remembered channels and the GUI are left unchanged, although
            // eventData and playingStreamFiles already point at the new event.
            ResultCode ret = this.ChangeArchiveCamera(main, sub, false, url, streamFiles);
            if (ret != ResultCode.Success)
            {
                ICVApplication.AppLogger.Error("ChangeArchiveCamera = {0}", ret);
                return ret;
            }

            // Remembered only after a successful switch; the single-view branch above reads
            // lastMainViewChannelForArchive on the next selection.
            this.lastMainViewChannelForArchive = main;
            this.lastSubViewChannelForArchive = sub;
            this.GUINotify(NotifyCode.ChangeArchiveCameraChannel, main, sub);
            return ResultCode.Success;
        }

        /// <summary>
        /// AVV: 映像ファイルに対応するブックマークファイルを探す(キャッシュ優先)。
        /// BEのパスなら起動時のブックマークファイルを写して使い、それ以外は拡張子を置き換える。
        /// </summary>
        protected ResultCode _getBookmarkFileForAVV(string avFile, out string bookmarkFile)
        {
            // bookmarkFile is assigned before any return, so every exit path leaves the out value
            // defined.
            bookmarkFile = null;

            if (avFile == null) return ResultCode.InvalidArgument;

            // A cache hit counts only if the cached file still exists; a stale entry falls through
            // to a fresh lookup.
            bookmarkFile = bookmarkFileCache.Find(avFile);
            if (bookmarkFile != null && File.Exists(bookmarkFile))
            {
                return ResultCode.Success;
            }

            // copyFlag goes into the cache entry and is true only for BE paths.
            bool copyFlag = false;
            string bookmarkFileTemp = string.Empty;
            if (EventUtilityEx.IsBEFilePath(avFile) == true)
            {
                copyFlag = true;
                // BE paths take the bookmark from startupPlayFiles, which _setSelectFile writes
                // for BWC USB AVV calls, so that selection must come first.
                bookmarkFileTemp = FECtrlCommonData.startupPlayFiles.BookmarkFile;
            }
            else if (EventFileInfo.IsEventFile(avFile))
            {
                // 記録機のイベントは同じフォルダにある同じイベントのブックマーク
                string dir = Path.GetDirectoryName(avFile);
                // A missing folder or no matching bookmark among its files both give null here.
                bookmarkFileTemp = !Directory.Exists(dir) ? null :
                    EventUtilityEx.getSameEventFileList(Mk25FileType.BookmarkFile, avFile, Directory.GetFiles(dir).ToList()).FirstOrDefault();
            }
            else
            {
                // Other files derive the bookmark path from the video path by swapping the
                // extension, without checking the file yet.
                bookmarkFileTemp = EventUtilityEx.ReplaceVideoToBookmarkFileExtention(avFile);
            }

            bookmarkFile = null;
            // Null means no candidate was found and is logged as an error, while a candidate that
            // does not exist below returns the same code but is logged only at debug level.
            if (bookmarkFileTemp == null)
            {
                ICVApplication.AppLogger.Error(ResultCode.FailedReadBookmark.ToString());
                return ResultCode.FailedReadBookmark;
            }
            if (!File.Exists(bookmarkFileTemp))
            {
                ICVApplication.AppLogger.Debug(string.Format("Not Found. {0}", bookmarkFileTemp));
                return ResultCode.FailedReadBookmark;
            }

            // Only existing files are cached, keyed by the video path, so a later call for the
            // same avFile is answered at the cache check above.
            bookmarkFileCache.Add(avFile, bookmarkFileTemp, copyFlag);
            bookmarkFile = bookmarkFileTemp;
            return ResultCode.Success;
        }

    }
}
