/*
 * Forwards the FE SDK's file-control calls to the file-operation interface of the shared
 * vpuControl held in FECtrlCommonData. Most methods write the arguments to the debug log, make one
 * call on that interface and return its result unchanged. Some convert between the FEBase types
 * the API exposes and the control's own types through FEBaseUtil, such as meta info, snapshot
 * lists, officer info, play time, stream files and times carried as strings. ConvertUrlList25 also
 * reads FECtrlCommonData.bwcConnectInfo to filter files by the logged-in officer. Only the two
 * SSD-usage methods check for a null vpuControl.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.APFW.Core;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// Implement of the ICVFEFileControllerAPI.
    /// </summary>
    public class ICVFEFileControllerAPIImpl : ICVFEFileControllerAPIImplBase
    {
        /// <summary>
        /// VpuControlのメタインフォメーション取得関数を呼び出します
        /// </summary>
        /// <param name="file">動画ファイルのフルパス</param>
        /// <param name="info">更新日時に指定した日付を入れることで日付指定の再生が可能。速度を指定することで再生速度指定の再生が可能</param>
        /// <param name="outInfo">動画ファイルのメタ情報</param>
        /// <returns>処理結果</returns>
        public override ResultCode VpuControl_FileOpeIF_GetMetaInfo(string file, FEBase.MetaInfo info, out FEBase.MetaInfo outInfo)
        {
            // Logs the path and the incoming meta info before any conversion, so the log holds the
            // caller's values even if the control call throws.
            ICVApplication.AppLogger.Debug("file={0}, info={1}", file, info);
            // The FEBase meta info is converted to the control's MetaInfo type because the
            // interface reads and writes that type through a ref argument.
            MetaInfo inCopy = FEBaseUtil.CnvFromMetaInfo(info);

            // The control reads the request fields from inCopy and writes the file's meta data
            // back into the same object. The result code is held rather than returned at once so
            // the filled copy can be converted first.
            ResultCode ret = FECtrlCommonData.vpuControl.GetFileOperationInterface().GetMetaInfo(file, ref inCopy);

            // outInfo is built from inCopy whatever ret holds. On a failure code the caller gets
            // whatever inCopy contains at that point, which may be only its own converted input,
            // so ret should be checked first.
            outInfo = FEBaseUtil.CnvToMetaInfo(inCopy);
            return ret;
        }

        /// <summary>
        /// VpuControlのメタインフォメーション取得関数を呼び出します
        /// </summary>
        /// <param name="file">動画ファイルのフルパス</param>
        /// <param name="info">更新日時に指定した日付を入れることで日付指定の再生が可能。速度を指定することで再生速度指定の再生が可能</param>
        /// <param name="anotherBookmark">別のビデオのブックマーク</param>
        /// <param name="outInfo">動画ファイルのメタ情報</param>
        /// <returns>処理結果</returns>
        public override ResultCode VpuControl_FileOpeIF_GetMetaInfoWithBM(string file, FEBase.MetaInfo info, string anotherBookmark, out FEBase.MetaInfo outInfo)
        {
            ICVApplication.AppLogger.Debug("file={0}, info={1}, anotherBookmark={2}", file, info, anotherBookmark);
            MetaInfo inCopy = FEBaseUtil.CnvFromMetaInfo(info);
            // Same round trip as VpuControl_FileOpeIF_GetMetaInfo, but the other video's bookmark
            // is passed as a third argument to the GetMetaInfo overload that takes it.
            ResultCode ret = FECtrlCommonData.vpuControl.GetFileOperationInterface().GetMetaInfo(file, ref inCopy, anotherBookmark);

            outInfo = FEBaseUtil.CnvToMetaInfo(inCopy);
            return ret;
        }

        /// <summary>
        /// VpuControlの再生中確認関数を呼び出します
        /// </summary>
        /// <returns></returns>
        public override bool VpuControl_FileOpeIF_IsPlaying()
        {
            // The empty message still records the call in the debug log. The playing state comes
            // straight from the interface without conversion.
            ICVApplication.AppLogger.Debug("");
            return FECtrlCommonData.vpuControl.GetFileOperationInterface().IsPlaying();
        }

        /// <summary>
        /// VpuControlの再生関数を呼び出します
        /// </summary>
        /// <param name="streamId"></param>
        /// <returns>処理結果</returns>
        public override ResultCode VpuControl_FileOpeIF_Play(int streamId)
        {
            ICVApplication.AppLogger.Debug("streamId={0}", streamId);
            // Play, Pause, PrevFrame and NextFrame share one pattern: log the stream id, hand it
            // unchanged to the file-operation interface and return its ResultCode as is.
            return FECtrlCommonData.vpuControl.GetFileOperationInterface().Play(streamId);
        }

        /// <summary>
        /// VpuControlのポーズ関数を呼び出します
        /// </summary>
        /// <param name="streamId"></param>
        /// <returns>処理結果</returns>
        public override ResultCode VpuControl_FileOpeIF_Pause(int streamId)
        {
            ICVApplication.AppLogger.Debug("streamId={0}", streamId);
            return FECtrlCommonData.vpuControl.GetFileOperationInterface().Pause(streamId);
        }

        /// <summary>
        /// VpuControlのコマ送りー関数を呼び出します
        /// </summary>
        /// <param name="streamId"></param>
        /// <returns>処理結果</returns>
        public override ResultCode VpuControl_FileOpeIF_PrevFrame(int streamId)
        {
            ICVApplication.AppLogger.Debug("streamId={0}", streamId);
            // Frame stepping backward goes through the same interface as NextFrame and takes only
            // the stream id.
            return FECtrlCommonData.vpuControl.GetFileOperationInterface().PrevFrame(streamId);
        }

        /// <summary>
        /// VpuControlのコマ送り+関数を呼び出します
        /// </summary>
        /// <param name="streamId"></param>
        /// <returns>処理結果</returns>
        public override ResultCode VpuControl_FileOpeIF_NextFrame(int streamId)
        {
            ICVApplication.AppLogger.Debug("streamId={0}", streamId);
            return FECtrlCommonData.vpuControl.GetFileOperationInterface().NextFrame(streamId);
        }

        /// <summary>
        /// VpuControlの逆再生開始関数を呼び出します
        /// </summary>
        /// <param name="streamId"></param>
        /// <param name="speed"></param>
        /// <param name="jumptime"></param>
        /// <returns>処理結果</returns>
        public override ResultCode VpuControl_FileOpeIF_BackwardPlay(int streamId, int speed, string jumptime)
        {
            ICVApplication.AppLogger.Debug("streamId={0}, speed={1}, jumptime={2}", streamId, speed, jumptime);
            // speed and jumptime are passed as given. jumptime stays a string here and is not
            // parsed, unlike SetSeek, which turns its time string into a DateTime first.
            return FECtrlCommonData.vpuControl.GetFileOperationInterface().BackwardPlay(streamId, speed, jumptime);
        }

        /// <summary>
        /// VpuControlの再生関数を呼び出します
        /// </summary>
        /// <param name="streamId"></param>
        /// <param name="speed"></param>
        /// <param name="jumptime"></param>
        /// <returns>処理結果</returns>
        public override ResultCode VpuControl_FileOpeIF_ForwardPlay(int streamId, int speed, string jumptime)
        {
            ICVApplication.AppLogger.Debug("streamId={0}, speed={1}, jumptime={2}", streamId, speed, jumptime);
            // Takes the same three arguments as BackwardPlay and forwards them in the same order,
            // so the two differ only in the interface method called.
            return FECtrlCommonData.vpuControl.GetFileOperationInterface().ForwardPlay(streamId, speed, jumptime);
        }

        /// <summary>
        /// VpuControlのスロー逆再生開始関数を呼び出します
        /// </summary>
        /// <param name="streamId"></param>
        /// <param name="speed"></param>
        /// <returns>処理結果</returns>
        public override ResultCode VpuControl_FileOpeIF_SlowBackwardPlay(int streamId, int speed)
        {
            ICVApplication.AppLogger.Debug("streamId={0}, speed={1}", streamId, speed);
            // The slow variants take no jump time, only the stream id and speed.
            return FECtrlCommonData.vpuControl.GetFileOperationInterface().SlowBackwardPlay(streamId, speed);
        }

        /// <summary>
        /// VpuControlのスロー再生開始関数を呼び出します
        /// </summary>
        /// <param name="streamId"></param>
        /// <param name="speed"></param>
        /// <returns>処理結果</returns>
        public override ResultCode VpuControl_FileOpeIF_SlowForwardPlay(int streamId, int speed)
        {
            ICVApplication.AppLogger.Debug("streamId={0}, speed={1}", streamId, speed);
            return FECtrlCommonData.vpuControl.GetFileOperationInterface().SlowForwardPlay(streamId, speed);
        }

        /// <summary>
        /// VpuControlのミュート設定関数を呼び出します
        /// </summary>
        /// <param name="audioInCh"></param>
        /// <param name="mode"></param>
        /// <returns>処理結果</returns>
        public override ResultCode VpuControl_FileOpeIF_AudioMute(int audioInCh, AudioOutputMode mode)
        {
            ICVApplication.AppLogger.Debug("audioInCh={0}, mode={1}", audioInCh, mode);
            // audioInCh and mode go to the interface as received; no range check on the channel is
            // made in this layer.
            return FECtrlCommonData.vpuControl.GetFileOperationInterface().AudioMute(audioInCh, mode);
        }

        /// <summary>
        /// VpuControlのVPU3.0バージョンか調べるか関数を呼び出します
        /// </summary>
        /// <param name="firmwareVersion"></param>
        /// <returns></returns>
        public override bool VpuControl_FileOpeIF_IsVpuVer30_30(string firmwareVersion)
        {
            ICVApplication.AppLogger.Debug("firmwareVersion={0}", firmwareVersion);
            // The version test is left entirely to the interface; this wrapper only logs the
            // firmware string it receives.
            return FECtrlCommonData.vpuControl.GetFileOperationInterface().IsVpuVer30_30(firmwareVersion);
        }

        /// <summary>
        /// VpuControlのブックマーク更新関数を呼び出します
        /// </summary>
        /// <param name="bookmark"></param>
        /// <returns>処理結果</returns>
        public override ResultCode VpuControl_FileOpeIF_SetBookmark(COMMON.Bookmark bookmark)
        {
            ICVApplication.AppLogger.Debug("bookmark={0}", bookmark);
            // The COMMON.Bookmark is passed through without conversion, unlike snapshots, which go
            // through FEBaseUtil.
            return FECtrlCommonData.vpuControl.GetFileOperationInterface().SetBookmark(bookmark);
        }

        /// <summary>
        /// VpuControlの再生位置設定関数を呼び出します
        /// </summary>
        /// <param name="streamId"></param>
        /// <param name="dt"></param>
        /// <returns>処理結果</returns>
        public override ResultCode VpuControl_FileOpeIF_SetSeek(int streamId, string dt)
        {
            ICVApplication.AppLogger.Debug("streamId={0}, dt={1}", streamId, dt);
            // A dt string that is not a time is refused before the seek is sent.
            DateTime? time = FEBaseUtil.CnvToDateTime(dt);
            if (time == null)
            {
                return ResultCode.InvalidArgument;
            }
            // time.Value cannot throw here because the null case has already returned
            // InvalidArgument.
            return FECtrlCommonData.vpuControl.GetFileOperationInterface().SetSeek(streamId, time.Value);
        }

        /// <summary>
        /// VpuControlの再生位置取得関数を呼び出します
        /// </summary>
        /// <param name="streamId"></param>
        /// <param name="dt"></param>
        /// <returns>処理結果</returns>
        public override ResultCode VpuControl_FileOpeIF_GetSeek(int streamId, out string dt)
        {
            ICVApplication.AppLogger.Debug("streamId={0}", streamId);
            DateTime outDt;
            // The interface reports the position as a DateTime, while this API gives it to callers
            // as a string.
            ResultCode ret = FECtrlCommonData.vpuControl.GetFileOperationInterface().GetSeek(streamId, out outDt);

            // dt is converted from outDt even when ret is not Success, so callers should check ret
            // before relying on dt.
            dt = FEBaseUtil.CnvFromDateTime(outDt);
            return ret;
        }

        /// <summary>
        /// VpuControlのブックマークリスト取得関数を呼び出します
        /// </summary>
        /// <param name="list"></param>
        /// <returns>処理結果</returns>
        public override ResultCode VpuControl_FileOpeIF_GetBookmarkList(out COMMON.BookmarkList list)
        {
            ICVApplication.AppLogger.Debug("");
            // Bookmark and classify lists are already COMMON types and are passed straight out.
            // Only the snapshot list needs a conversion step.
            return FECtrlCommonData.vpuControl.GetFileOperationInterface().GetBookmarkList(out list);
        }

        /// <summary>
        /// VpuControlの分類リスト取得関数を呼び出します
        /// </summary>
        /// <param name="list"></param>
        /// <returns>処理結果</returns>
        public override ResultCode VpuControl_FileOpeIF_GetClassifyList(out COMMON.ClassifyList list)
        {
            ICVApplication.AppLogger.Debug("");
            return FECtrlCommonData.vpuControl.GetFileOperationInterface().GetClassifyList(out list);
        }

        /// <summary>
        /// VpuControlのスナップショットリスト取得関数を呼び出します
        /// </summary>
        /// <param name="list"></param>
        /// <returns>処理結果</returns>
        public override ResultCode VpuControl_FileOpeIF_GetSnapshotList(out FEBase.SnapshotList list)
        {
            ICVApplication.AppLogger.Debug("");

            COMMON.SnapshotList lists;
            // The control fills a COMMON.SnapshotList, which is turned into the FEBase form. As in
            // the other converting wrappers, the conversion runs whatever ret holds.
            ResultCode ret = FECtrlCommonData.vpuControl.GetFileOperationInterface().GetSnapshotList(out lists);

            list = FEBaseUtil.CnvToSnapshotList(lists);
            return ret;
        }

        /// <summary>
        /// VpuControlのブックマーク削除関数を呼び出します
        /// </summary>
        /// <param name="dt">ブックマーク日時</param>
        /// <returns>処理結果</returns>
        public override ResultCode VpuControl_FileOpeIF_DeleteBookmark(string dt)
        {
            ICVApplication.AppLogger.Debug("dt={0}", dt);
            // Unlike SetSeek, the converted time is not checked for null. If CnvToDateTime returns
            // null, reading Value throws InvalidOperationException to the caller instead of
            // producing a ResultCode.
            return FECtrlCommonData.vpuControl.GetFileOperationInterface().DeleteBookmark(FEBaseUtil.CnvToDateTime(dt).Value);
        }

        /// <summary>
        /// VpuControlの分類削除関数を呼び出します
        /// </summary>
        /// <param name="dt">分類日時</param>
        /// <returns>処理結果</returns>
        public override ResultCode VpuControl_FileOpeIF_DeleteClassify(string dt)
        {
            ICVApplication.AppLogger.Debug("dt={0}", dt);
            // Reads Value from the converted time without a null check, the same way
            // DeleteBookmark does.
            return FECtrlCommonData.vpuControl.GetFileOperationInterface().DeleteClassify(FEBaseUtil.CnvToDateTime(dt).Value);
        }

        /// <summary>
        /// VpuControlのスナップショットを挿入する関数を呼び出します
        /// </summary>
        /// <param name="snapshot"></param>
        /// <returns>処理結果</returns>
        public override ResultCode VpuControl_FileOpeIF_SetSnapshot(FEBase.Snapshot snapshot)
        {
            ICVApplication.AppLogger.Debug("snapshot={0}", snapshot);
            // The FEBase snapshot is converted into the control's snapshot type before it is
            // handed over.
            return FECtrlCommonData.vpuControl.GetFileOperationInterface().SetSnapshot(FEBaseUtil.CnvFromSnapshot(snapshot));
        }

        /// <summary>
        /// VpuControlの分類を挿入する関数を呼び出します
        /// </summary>
        /// <param name="classify"></param>
        /// <param name="force"></param>
        /// <param name="url"></param>
        /// <returns>処理結果</returns>
        public override ResultCode VpuControl_FileOpeIF_SetClassify(COMMON.Classify classify, bool force, string url)
        {
            ICVApplication.AppLogger.Debug("classify={0}, force={1}, url={2}", classify, force, url);
            // classify, force and url are forwarded unchanged; this layer adds only the log line.
            return FECtrlCommonData.vpuControl.GetFileOperationInterface().SetClassify(classify, force, url);
        }

        /// <summary>
        /// VpuControlの事件番号取得関数を呼び出します
        /// </summary>
        /// <param name="number">戻り値の事件番号</param>
        /// <returns>処理結果</returns>
        public override ResultCode VpuControl_FileOpeIF_GetCaseFileNumber(out string number)
        {
            ICVApplication.AppLogger.Debug("");
            // Returns a single case file number; the list variant below gets a dictionary filled
            // by the control.
            return FECtrlCommonData.vpuControl.GetFileOperationInterface().GetCaseFileNumber(out number);
        }

        /// <summary>
        /// VpuControlの事件番号取得関数を呼び出します
        /// </summary>
        /// <param name="numberList">戻り値の事件番号リスト</param>
        /// <returns>処理結果</returns>
        public override ResultCode VpuControl_FileOpeIF_GetCaseFileNumberList(out Dictionary<string, string> numberList)
        {
            ICVApplication.AppLogger.Debug("");
            // The dictionary is created and filled by the interface; this wrapper neither copies
            // nor checks it.
            return FECtrlCommonData.vpuControl.GetFileOperationInterface().GetCaseFileNumberList(out numberList);
        }

        /// <summary>
        /// VpuControlの事件番号削除関数を呼び出します
        /// </summary>
        /// <returns>処理結果</returns>
        public override ResultCode VpuControl_FileOpeIF_DeleteCaseFileNumber()
        {
            ICVApplication.AppLogger.Debug("");
            // Deletion takes no argument, so whatever number the control holds is what it removes.
            return FECtrlCommonData.vpuControl.GetFileOperationInterface().DeleteCaseFileNumber();
        }

        /// <summary>
        /// VpuControlの事件番号設定関数を呼び出します
        /// </summary>
        /// <param name="number"></param>
        /// <returns>処理結果</returns>
        public override ResultCode VpuControl_FileOpeIF_SetCaseFileNumber(string number)
        {
            ICVApplication.AppLogger.Debug("number={0}", number);
            return FECtrlCommonData.vpuControl.GetFileOperationInterface().SetCaseFileNumber(number);
        }

        /// <summary>
        /// VpuControlのスナップショット削除関数を呼び出します
        /// </summary>
        /// <param name="dt">スナップショットの日時</param>
        /// <param name="frame">スナップショットのフレーム</param>
        /// <returns>処理結果</returns>
        public override ResultCode VpuControl_FileOpeIF_DeleteSnapshot(string dt, int frame)
        {
            ICVApplication.AppLogger.Debug("dt={0}, frame={1}", dt, frame);
            // Reads Value from the converted time without a null check, as DeleteBookmark does,
            // and passes the frame number along unchanged.
            return FECtrlCommonData.vpuControl.GetFileOperationInterface().DeleteSnapshot(FEBaseUtil.CnvToDateTime(dt).Value, frame);
        }

        /// <summary>
        /// VpuControlのユーザメモ付ける関数を呼び出します
        /// </summary>
        /// <param name="id">ユーザ名</param>
        /// <param name="tag">メモ</param>
        /// <returns>処理結果</returns>
        public override ResultCode VpuControl_FileOpeIF_SetUserTag(string id, string tag)
        {
            ICVApplication.AppLogger.Debug("id={0}, tag={1}", id, tag);
            // Both the id and the tag are written to the debug log in full before being forwarded.
            return FECtrlCommonData.vpuControl.GetFileOperationInterface().SetUserTag(id, tag);
        }

        /// <summary>
        /// VpuControlのWxAM有り無し取得関数を呼び出します
        /// </summary>
        /// <param name="isExist"></param>
        /// <returns>処理結果</returns>
        public override ResultCode VpuControl_FileOpeIF_GetWcamExists(out bool isExist)
        {
            ICVApplication.AppLogger.Debug("");
            // isExist is assigned by the interface's out parameter; this wrapper sets no default
            // of its own.
            return FECtrlCommonData.vpuControl.GetFileOperationInterface().GetWcamExists(out isExist);
        }

        /// <summary>
        /// VpuControlのWxAMシングルビューに変更する関数を呼び出します
        /// </summary>
        /// <param name="channelNumber"></param>
        /// <returns>処理結果</returns>
        public override ResultCode VpuControl_FileOpeIF_ChangeArchiveCameraToSingle(int channelNumber)
        {
            ICVApplication.AppLogger.Debug("channelNumber={0}", channelNumber);
            // The single, double and one-camera view changes all go straight to the interface;
            // channel numbers are not validated here.
            return FECtrlCommonData.vpuControl.GetFileOperationInterface().ChangeArchiveCameraToSingle(channelNumber);
        }

        /// <summary>
        /// VpuControlのWxAMダブルビューに変更する関数を呼び出します
        /// </summary>
        /// <returns>処理結果</returns>
        public override ResultCode VpuControl_FileOpeIF_ChangeArchiveCameraToDouble()
        {
            ICVApplication.AppLogger.Debug("");
            return FECtrlCommonData.vpuControl.GetFileOperationInterface().ChangeArchiveCameraToDouble();
        }

        /// <summary>
        /// VpuControlのアーカイブカメラ変更関数を呼び出します
        /// </summary>
        /// <param name="type"></param>
        /// <param name="channelNumber"></param>
        /// <returns>処理結果</returns>
        public override ResultCode VpuControl_FileOpeIF_ChangeArchiveOneCamera(VideoWindowType type, int channelNumber)
        {
            ICVApplication.AppLogger.Debug("type={0}, channelNumber={1}", type, channelNumber);
            // The window type and channel are logged and forwarded together in one call.
            return FECtrlCommonData.vpuControl.GetFileOperationInterface().ChangeArchiveOneCamera(type, channelNumber);
        }

        /// <summary>
        /// VpuControlの見ているファイルの接続カメラ状態取得を呼び出します
        /// </summary>
        /// <param name="cameraStatus"></param>
        /// <returns></returns>
        public override ResultCode VpuControl_FileOpeIF_GetConnectedCameraFromFile(out ConnectingStatus[] cameraStatus)
        {
            ICVApplication.AppLogger.Debug("");
            // The array of camera states is created by the interface and passed out unchanged.
            return FECtrlCommonData.vpuControl.GetFileOperationInterface().GetConnectedCameraFromFile(out cameraStatus);
        }

        /// <summary>
        /// VpuControlのコピーする対象のファイルを取得関数を呼び出します
        /// </summary>
        /// <param name="url"></param>
        /// <returns>処理結果</returns>
        public override ResultCode VpuControl_FileOpeIF_GetSelectFile(out string url)
        {
            ICVApplication.AppLogger.Debug("");
            // Returns the file last chosen for copying, as the control reports it.
            return FECtrlCommonData.vpuControl.GetFileOperationInterface().GetSelectFile(out url);
        }

        /// <summary>
        /// VpuControlのコピーする対象のファイルを設定関数を呼び出します
        /// </summary>
        /// <param name="url"></param>
        /// <param name="streamFiles"></param>
        public override void VpuControl_FileOpeIF_SetSelectFile(string url, FEBase.StreamFiles streamFiles)
        {
            ICVApplication.AppLogger.Debug("url={0}, streamFiles={1}", url, streamFiles);
            // The method returns void, so the control's result is not handed back to the caller.
            // It is reported to the GUI instead, through GUINotify with
            // NotifyCode.CpStreamFilesInfo.
            ResultCode ret =FECtrlCommonData.vpuControl.GetFileOperationInterface().SetSelectFile(url, FEBaseUtil.CnvFromStreamFiles(streamFiles));
            FECtrlCommonData.vpuControl.GUINotify(NotifyCode.CpStreamFilesInfo, ret);
        }

        /// <summary>
        /// VpuControlのファイルの記録者情報取得を呼び出します
        /// </summary>
        /// <param name="info"></param>
        /// <returns>処理結果</returns>
        public override ResultCode VpuControl_FileOpeIF_GetFileOfficerInfo(out FEBase.OfficerInfo info)
        {
            COMMON.OfficerInfo stuInfoResult;
            // From here on most wrappers skip the debug line the earlier ones write. The officer
            // info is converted from the COMMON type regardless of ret.
            ResultCode ret = FECtrlCommonData.vpuControl.GetFileOperationInterface().GetFileOfficerInfo(out stuInfoResult);

            info = FEBaseUtil.CnvToOfficerInfo(stuInfoResult);
            return ret;
        }

        /// <summary>
        /// VpuControlのGetPlayTimeInfoを呼び出します
        /// </summary>
        /// <param name="playTimeInfo"></param>
        /// <returns>処理結果</returns>
        public override ResultCode VpuControl_FileOpeIF_GetPlayTimeInfo(out FEBase.PlayTimeInfo playTimeInfo)
        {
            PlayTimeInfo infoOut;
            ResultCode ret = FECtrlCommonData.vpuControl.GetFileOperationInterface().GetPlayTimeInfo(out infoOut);

            // PlayTimeInfo is the control's own type; CnvToPlayTimeInfo maps it to the FEBase type
            // the caller receives, even when ret is a failure.
            playTimeInfo = FEBaseUtil.CnvToPlayTimeInfo(infoOut);
            return ret;
        }

        /// <summary>
        /// VpuControlのURLリストを取得関数を呼び出します
        /// </summary>
        /// <param name="slotNo"></param>
        /// <param name="urlList"></param>
        /// <returns></returns>
        public override ResultCode VpuControl_FileOpeIF_GetUrlList(int slotNo, out string[] urlList)
        {
            // ret starts as ApUnimplementedErr so the finally block has a value to log when
            // GetUrlList throws before ret is assigned.
            ResultCode ret = ResultCode.ApUnimplementedErr;
            try
            {
                ret = FECtrlCommonData.vpuControl.GetFileOperationInterface().GetUrlList(slotNo, out urlList);
            }
            // <b>throw the exception</b> to invoke caller.
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                // Runs on both the normal and the throwing path, so every call leaves one debug
                // line with the result code and the slot number.
                ICVApplication.AppLogger.Debug("{0} = VpuControl_FileOpeIF_GetUrlList(slotNo={1})", ret, slotNo);
            }
            return ret;
        }

        /// <summary>
        /// VpuControlのSSD使用率設定関数を呼び出します
        /// </summary>
        /// <param name="usage">SSDUsageのどれか</param>
        public override void VpuControl_FileOpeIF_SetSSDUsage(int slot, SSDUsage usage)
        {
            // When vpuControl is null the setting is dropped without any report, and the caller
            // cannot tell that it was not applied.
            if (FECtrlCommonData.vpuControl != null)
            {
                FECtrlCommonData.vpuControl.GetFileOperationInterface().SetSSDUsage(slot, usage);
            }
        }

        /// <summary>
        /// VpuControlのSSD使用率取得関数を呼び出します
        /// </summary>
        /// <returns>SSDUsageのどれか</returns>
        public override SSDUsage VpuControl_FileOpeIF_GetSSDUsage(int slot)
        {
            if (FECtrlCommonData.vpuControl != null)
            {
                // Guarded by the same null check as SetSSDUsage.
                return FECtrlCommonData.vpuControl.GetFileOperationInterface().GetSSDUsage(slot);
            }
            // SSDUsage.Blank is returned when vpuControl is null. Callers cannot tell this apart
            // from a real Blank reported by the control.
            return SSDUsage.Blank;
        }

        /// <summary>
        /// VpuControlのカード情報取得関数を呼び出します
        /// </summary>
        /// <returns>処理結果</returns>
        public override ResultCode VpuControl_FileOpeIF_GetCardInfo(out CardInfo cardInfo)
        {
            // Unlike the SSD usage methods, vpuControl is used here without a null check.
            return FECtrlCommonData.vpuControl.GetFileOperationInterface().GetCardInfo(out cardInfo);
        }

        /// <summary>
        /// VpuControlのImport中かどうかを確認します
        /// </summary>
        /// <returns>importingかどうか</returns>
        public override bool VpuControl_FileOpeIF_IsImporting() 
        {
            // Import state is asked of the interface on each call rather than cached here.
            return FECtrlCommonData.vpuControl.GetFileOperationInterface().IsImporting();
        }

        /// <summary>
        /// VpuControlのConvertUrlList25を呼び出します
        /// </summary>
        /// <param name="urls"></param>
        /// <returns></returns>
        public override List<FEBase.StreamFiles> VpuControl_FileOpeIF_ConvertUrlList25(List<string> urls)
        {
            // The result list is created up front, so an empty list, never null, is returned when
            // the control returns null or every file is filtered out.
            List<FEBase.StreamFiles> streamFilesList = new List<FEBase.StreamFiles>();
            List<FESDK.StreamFiles> list = FECtrlCommonData.vpuControl.GetFileOperationInterface().ConvertUrlList25(urls);
            if (list != null)
            {
                foreach (FESDK.StreamFiles file in list)
                {
                    // Filtering applies only when connected over LAN and logged in as an officer.
                    // In any other state every file from the control is converted and kept.
                    if (FECtrlCommonData.bwcConnectInfo.IsConnectLAN && FECtrlCommonData.bwcConnectInfo.LoginTypeStatus == BWCConnectInfo.LoginType.Officer)
                    {
                        List<COMMON.OfficerInfo> officerInfoList = null;
                        // The officer list for a file comes from its bookmark file through the
                        // public wrapper further down, which forwards to the same interface.
                        ResultCode ret = VpuControl_FileOpeIF_GetOfficerListFromBookmark(file.BookmarkFile, out officerInfoList);

                        // A file whose bookmark lookup fails or yields no list is logged and
                        // skipped, and the loop goes on to the next file rather than ending the
                        // conversion.
                        if (ret != ResultCode.Success || officerInfoList == null)
                        {
                            ICVApplication.AppLogger.Debug("{0} = VpuControl_FileOpeIF_GetOfficerListFromBookmark(bm={1}) failure.", ret, file.BookmarkFile);
                            continue;
                        }

                        // A file is kept only if some officer entry has a name whose Id equals the
                        // logged-in OfficerID. Example: with OfficerID A1, a file listing names A1
                        // and B2 is kept, and a file listing only B2 is skipped.
                        if (!officerInfoList.Exists(info => info.NameList.Exists(name => name.Id == FECtrlCommonData.bwcConnectInfo.OfficerID)))
                        {
                            continue;
                        }

                    }

                    // Only files that passed the filter are converted to FEBase.StreamFiles, in
                    // the order the control returned them.
                    streamFilesList.Add(FEBaseUtil.CnvToStreamFiles(file));
                }
            }
            return streamFilesList;
        }

        /// <summary>
        /// VpuControlのGetClassifyCaseFileInfoを呼び出します
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="classify"></param>
        /// <param name="number"></param>
        /// <returns></returns>
        public override ResultCode VpuControl_FileOpeIF_GetClassifyCaseFileInfo(string filePath, out string classify, out string number)
        {
            // Uses the short overload. GetOfficerListWithClassifyCaseFileFromBM calls the longer
            // one, which also returns the officer list.
            return FECtrlCommonData.vpuControl.GetFileOperationInterface().GetClassifyCaseFileInfo(filePath, out classify, out number);
        }

        /// <summary>
        /// VpuControlのGetFileSizeを呼び出します
        /// </summary>
        /// <param name="urls"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        public override ResultCode VpuControl_FileOpeIF_GetFileSize(string urls, out long size)
        {
            // File size is asked of vpuControl itself, not of its file-operation interface as in
            // the other wrappers.
            return FECtrlCommonData.vpuControl.GetFileSize(urls, out size);
        }

        /// <summary>
        /// VpuControlのStartImportingを呼び出します
        /// </summary>
        /// <param name="url"></param>
        /// <param name="localPath"></param>
        /// <param name="totalSize"></param>
        /// <returns></returns>
        public override ResultCode VpuControl_FileOpeIF_StartImporting(string[] url, string[] localPath, long totalSize)
        {
            object jobId;
            // The job id from the interface is not passed on to the caller, so this API returns
            // only the result code of the start.
            return FECtrlCommonData.vpuControl.GetFileOperationInterface().StartImporting(url, localPath, out jobId, totalSize);
        }

        /// <summary>
        /// VpuControlのStopExportingを呼び出します
        /// </summary>
        /// <returns></returns>
        public override ResultCode VpuControl_FileOpeIF_StopImporting()
        {
            return FECtrlCommonData.vpuControl.GetFileOperationInterface().StopExporting();
        }

        /// <summary>
        /// VpuControlのDeleteFileを呼び出します
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public override ResultCode VpuControl_FileOpeIF_DeleteFile(string url)
        {
            // The url is forwarded unchanged; deletion is carried out entirely by the interface.
            return FECtrlCommonData.vpuControl.GetFileOperationInterface().DeleteFile(url);
        }

        /// <summary>
        /// VpuControlのSnapShotFileを呼び出します
        /// </summary>
        /// <param name="streamId"></param>
        /// <param name="folderPath"></param>
        /// <param name="dt"></param>
        /// <param name="frame"></param>
        /// <returns></returns>
        public override ResultCode VpuControl_FileOpeIF_SnapShotFile(int streamId, string folderPath, out string dt, out int frame)
        {
            DateTime tmpDate = new DateTime();
            // The interface fills the time and the frame. Only the time is converted, to the
            // string form this API uses, and the frame is passed through as the control set it.
            ResultCode ret = FECtrlCommonData.vpuControl.GetFileOperationInterface().SnapShotFile(streamId, folderPath, out tmpDate, out frame);
            dt = FEBaseUtil.CnvFromDateTime(tmpDate);
            return ret;
        }

        /// <summary>
        /// VpuControlのSnapShotFileVer25を呼び出します
        /// </summary>
        /// <param name="folderPath"></param>
        /// <param name="dt"></param>
        /// <param name="mainCh"></param>
        /// <param name="subCh"></param>
        /// <param name="frame"></param>
        /// <returns></returns>
        public override ResultCode VpuControl_FileOpeIF_SnapShotFileVer25(string folderPath, bool isStabilize, bool datetime, bool trigger, bool vehicleid, bool officerid, bool cameraid, out string dt, out int mainCh, out int subCh, out int frame)
        {
            DateTime tmpDate = new DateTime();
            // The six overlay and stabilization flags are forwarded in their declared order.
            // mainCh, subCh and frame come back untouched, and only the time is turned into a
            // string.
            ResultCode ret = FECtrlCommonData.vpuControl.GetFileOperationInterface().SnapShotFileVer25(folderPath, isStabilize, datetime, trigger, vehicleid, officerid, cameraid, out tmpDate, out mainCh, out subCh, out frame);
            dt = FEBaseUtil.CnvFromDateTime(tmpDate);
            return ret;
        }

        /// <summary>
        /// VpuControlのGetBWCTimeInfoを呼び出します
        /// </summary>
        /// <param name="timeinfo"></param>
        /// <returns></returns>
        public override ResultCode VpuControl_FileOpeIF_GetBWCTimeInfo(out FESDK.TimeInfo.TimeZoom timeinfo)
        {
            // The TimeZoom value is returned as the control gives it, with no FEBase conversion.
            return FECtrlCommonData.vpuControl.GetFileOperationInterface().GetBWCTimeInfo(out timeinfo);
        }

        /// <summary>
        /// VpuControlのGetViewChannelIdを呼び出します
        /// </summary>
        /// <param name="channel"></param>
        /// <returns></returns>
        public override ResultCode VpuControl_FileOpeIF_GetViewChannelId(out int[] channel)
        {
            // The channel id array is filled by the interface and passed out without copying.
            return FECtrlCommonData.vpuControl.GetFileOperationInterface().GetViewChannelId(out channel);
        }

        /// <summary>
        /// VpuControlのGetCardInfoBWCを呼び出します
        /// </summary>
        /// <param name="cardInfo"></param>
        /// <returns></returns>
        public override ResultCode VpuControl_FileOpeIF_GetCardInfoBWC(out CardInfo cardInfo)
        {
            // Same out pattern as VpuControl_FileOpeIF_GetCardInfo, but it calls the BWC variant
            // of the card query.
            return FECtrlCommonData.vpuControl.GetFileOperationInterface().GetCardInfoBWC(out cardInfo);
        }

        /// <summary>
        /// VpuControlのSetStabilizationModeを呼び出します
        /// </summary>
        /// <returns></returns>
        public override ResultCode VpuControl_FileOpeIF_SetStabilizationMode(bool mode)
        {
            // The interface takes an int flag, so true becomes 1 and false becomes 0.
            return FECtrlCommonData.vpuControl.GetFileOperationInterface().SetStabilizationMode(mode ? 1 : 0);
        }

        /// <summary>
        /// VpuControlのGetOfficerListFromBookmarkを呼び出します
        /// </summary>
        /// <returns></returns>
        public override ResultCode VpuControl_FileOpeIF_GetOfficerListFromBookmark(string bm, out List<COMMON.OfficerInfo> officerInfoList)
        {
            // Also used by ConvertUrlList25 to decide which files the logged-in officer may see.
            return FECtrlCommonData.vpuControl.GetFileOperationInterface().GetOfficerListFromBookmark(bm, out officerInfoList);
        }

        /// <summary>
        /// VpuControlのMicBFAngleを呼び出します
        /// </summary>
        /// <returns></returns>
        public override ResultCode VpuControl_FileOpeIF_MicBFAngle(int instance_id, double dAngleH, double dAngleV, int directionNo)
        {
            // Both angles and the direction number pass through without any range check in this
            // layer.
            return FECtrlCommonData.vpuControl.GetFileOperationInterface().MicBFAngle(instance_id, dAngleH, dAngleV, directionNo);
        }
        /// <summary>
        /// VpuControlのSetNoiseReductionModeを呼び出します
        /// </summary>
        /// <returns></returns>
        public override ResultCode VpuControl_FileOpeIF_SetNoiseReductionMode(bool mode, int instance_id)
        {
            // Same bool-to-int mapping as SetStabilizationMode, with instance_id passed after the
            // mode.
            return FECtrlCommonData.vpuControl.GetFileOperationInterface().SetNoiseReductionMode(mode ? 1 : 0, instance_id);
        }
        /// <summary>
        /// VpuControlのGetOfficerListWithClassifyCaseFileFromBMを呼び出します
        /// </summary>
        /// <returns></returns>
        public override ResultCode VpuControl_FileOpeIF_GetOfficerListWithClassifyCaseFileFromBM(string bm, out List<COMMON.OfficerInfo> officerInfoList, out string classify, out string caseFile)
        {
            // Calls the GetClassifyCaseFileInfo overload with true and an officer-list out
            // argument, so one call fills the officers, the classify and the case file for the
            // bookmark.
            return FECtrlCommonData.vpuControl.GetFileOperationInterface().GetClassifyCaseFileInfo(bm, out classify, out caseFile, true, out officerInfoList);
        }

 
        /// <summary>
        /// VpuControlのGetFEVerInVPUを呼び出します
        /// </summary>
        /// <returns></returns>
        public override string VpuControl_FileOpeIF_GetFEVerInVPU()
        {
            // The version string is returned as the control reports it, without parsing.
            return FECtrlCommonData.vpuControl.GetFileOperationInterface().GetFEVerInVPU();
        }

        /// <summary>
        /// VpuControlのGetCPVerInVPUを呼び出します
        /// </summary>
        /// <returns></returns>
        public override string VpuControl_FileOpeIF_GetCPVerInVPU()
        {
            return FECtrlCommonData.vpuControl.GetFileOperationInterface().GetCPVerInVPU();
        }

        /// <summary>
        /// FECPFirmLock
        /// </summary>
        /// <returns></returns>
        public override ResultCode VpuControl_FileOpeIF_FECPFirmLock()
        {
            // FECPFirmLock and FECPFirmUnLock both pass the same fixed argument "FE" to the
            // interface.
            return FECtrlCommonData.vpuControl.GetFileOperationInterface().FECPFirmLock("FE");
        }


        /// <summary>
        /// FECPFirmUnLock
        /// </summary>
        /// <returns></returns>
        public override ResultCode VpuControl_FileOpeIF_FECPFirmUnLock()
        {
            // Passes the same "FE" argument as FECPFirmLock.
            return FECtrlCommonData.vpuControl.GetFileOperationInterface().FECPFirmUnlock("FE");
        }

        /// <summary>
        /// VpuControlのChangeArchiveViewAreaTypeを呼び出します
        /// </summary>
        /// <returns></returns>
        public override ResultCode VpuControl_FileOpeIF_ChangeArchiveViewAreaType(ViewAreaType viewMode, int movement, bool executionFrag)
        {
            // viewMode, movement and executionFrag are forwarded unchanged and the interface's
            // result is returned.
            return FECtrlCommonData.vpuControl.GetFileOperationInterface().ChangeArchiveViewAreaType(viewMode, movement, executionFrag);
        }

    }
}
