/*
 * Declares an abstract receiver with default bodies for the IICVFEDVDBurnControllerAPI calls the
 * UI uses to drive DVD burning. These cover thumbnail download into a temporary area, size and
 * device queries, OSD preview setup, burn start, continue, stop and verify, progress reads, and
 * conversion of stream files to event data. Every virtual member writes an empty trace entry
 * through ICVApplication.AppLogger and then throws NotImplementedException, so none returns a
 * value or fills an out parameter. No fields are held, so settings passed to one member, such as
 * the OSD position or data list, are not visible to another. No call order is enforced, and
 * overriding supplies the behaviour.
 */
using System;
using System.Collections.Generic;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.FESDK;
using System.IO;
using Microsoft.Win32.SafeHandles;
using Lorvolin.PRIVATRA.ICV.APFW;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// WPFからのUI制御I/F
    /// </summary>
    public abstract class ICVFEDVDBurnControllerAPIImplBase : ICVAPIReceiver, IICVFEDVDBurnControllerAPI
    {
        ///////////////////////////////////////////////////////////
        // UI to FE                                              //
        ///////////////////////////////////////////////////////////

        #region File DVD controller インターフェース

        /// <summary>
        /// FE->VPU-FE IF Write to DVD Download Thumbnail Files
        /// </summary>
        /// <returns></returns>
        // 取得対象データ（縮小画像/ 低画質動画/ ピックアップ用ファイル/ Meta/ プログラム本体/ プログラム本体へ登録されている動画像）
        public virtual ResultCode VpuControl_DVDOpeIF_DownloadThumbnailFiles(int limitSize, string source,
            string destination, out string metaFile, out FEBase.MetaInfo metaInfo)
        {
            ICVApplication.AppLogger.Trace("");
            // limitSize, source and destination are not checked, and metaFile and metaInfo stay
            // unassigned because the exception leaves before any assignment.
            throw new NotImplementedException(); 
        }

        /// <summary>
        /// 必要な一時領域のサイズを取得する
        /// </summary>
        /// <returns></returns>
        public virtual long VpuControl_DVDOpeIF_NeedTemporarySize()
        {
            ICVApplication.AppLogger.Trace("");
            // No size is computed, so a caller cannot read zero from this default as meaning no
            // temporary space is needed.
            throw new NotImplementedException(); 
        }

        /// <summary>
        /// メディアの容量(バイト)を取得する
        /// </summary>
        /// <returns></returns>
        public virtual long VpuControl_DVDOpeIF_MediaByteSize()
        {
            ICVApplication.AppLogger.Trace("");
            // As with VpuControl_DVDOpeIF_NeedTemporarySize, the long result never exists, so no
            // capacity comparison can run on it.
            throw new NotImplementedException(); 
        }

        /// <summary>
        /// DVD-Rの容量を取得する
        /// </summary>
        /// <returns></returns>
        public virtual string VpuControl_DVDOpeIF_DVDSpan()
        {
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException(); 
        }

        /// <summary>
        /// デバイスのエラー状態を取得する
        /// </summary>
        /// <returns></returns>
        public virtual byte[] VpuControl_DVDOpeIF_DeviceError()
        {
            ICVApplication.AppLogger.Trace("");
            // No byte array is returned, not even an empty one, so callers get the exception
            // rather than a no-error result.
            throw new NotImplementedException(); 
        }

        /// <summary>
        /// プレビュー状態を解除する
        /// </summary>
        /// <returns></returns>
        public virtual ResultCode VpuControl_DVDOpeIF_StopOSD()
        {
            ICVApplication.AppLogger.Trace("");
            // No preview is running in this base, so StopOSD has no state to release.
            throw new NotImplementedException(); 
        }

        /// <summary>
        /// DVD-RにWriteされる映像(縮小映像)をPreviewするのに使用する
        /// </summary>
        /// <param name="info"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <returns></returns>
        public virtual ResultCode VpuControl_DVDOpeIF_StartOSDWH(FEBase.DVD.OSDInfo info, int width, int height)
        {
            ICVApplication.AppLogger.Trace("");
            // width and height are not range-checked, so zero or negative sizes fail the same as
            // valid ones.
            throw new NotImplementedException(); 
        }

        /// <summary>
        /// デバイス(DVD-R)にWriteされる映像の切替(パレードレーダー動画又は顔検知動画)
        /// </summary>
        /// <param name="select"></param>
        /// <param name="updateView"></param>
        /// <returns></returns>
        public virtual ResultCode VpuControl_DVDOpeIF_ChangeVideo(int select, bool updateView)
        {
            ICVApplication.AppLogger.Trace("");
            // select is not compared against any known choice, and updateView is not acted on
            // before the throw.
            throw new NotImplementedException(); 
        }

        /// <summary>
        /// デバイス(DVD-R)にWriteされる録画画像シーン(左側／右側)を選択する
        /// </summary>
        /// <param name="pos"></param>
        /// <param name="updateView"></param>
        /// <returns></returns>
        public virtual ResultCode VpuControl_DVDOpeIF_SetOsdPosition(Lorvolin.PRIVATRA.ICV.BES.Base.OSDPosition pos, bool updateView)
        {
            ICVApplication.AppLogger.Trace("");
            // pos is dropped, so a later VpuControl_DVDOpeIF_StartOSDWH call sees no position
            // stored by this base.
            throw new NotImplementedException(); 
        }

        /// <summary>
        /// デバイス(DVD-R)にWriteされる設定情報をセットする
        /// </summary>
        /// <param name="osddatalist"></param>
        /// <returns></returns>
        public virtual ResultCode VpuControl_DVDOpeIF_SetOsdDataInfo(List<Lorvolin.PRIVATRA.ICV.BES.Base.OSDDataInfo> osddatalist)
        {
            ICVApplication.AppLogger.Trace("");
            // osddatalist is not copied or kept, and a null or empty list ends in the same
            // exception.
            throw new NotImplementedException(); 
        }

        /// <summary>
        /// 選択したデバイス(DVD-R)にWriteを開始する
        /// </summary>
        /// <param name="settingDVD"></param>
        /// <returns></returns>
        public virtual ResultCode VpuControl_DVDOpeIF_StartBurn(FEBase.DVD.CurrentSetting settingDVD)
        {
            ICVApplication.AppLogger.Trace("");
            // settingDVD is ignored and no burn state starts here, so VpuControl_DVDOpeIF_StopBurn
            // has nothing to stop in this base.
            throw new NotImplementedException(); 
        }

        /// <summary>
        /// 書込処理の継続要求
        /// </summary>
        public virtual void VpuControl_DVDOpeIF_Continue()
        {
            ICVApplication.AppLogger.Trace("");
            // No pending burn is resumed, and the call fails after logging.
            throw new NotImplementedException();
        }

        /// <summary>
        /// 選択したデバイス(DVD-R)に対してのWrite処理を中止する
        /// </summary>
        /// <param name="forceStop"></param>
        /// <returns></returns>
        public virtual ResultCode VpuControl_DVDOpeIF_StopBurn(bool forceStop)
        {
            ICVApplication.AppLogger.Trace("");
            // forceStop true and false take the same path: trace, then exception.
            throw new NotImplementedException(); 
        }

        /// <summary>
        /// 選択したデバイス(DVD-R)のHashを作成し、突合実施を要求
        /// </summary>
        /// <param name="executeVerify"></param>
        public virtual void VpuControl_DVDOpeIF_StartVerify(bool executeVerify)
        {
            ICVApplication.AppLogger.Trace("");
            // Nothing reads executeVerify, so passing false skips nothing here and the call throws
            // either way.
            throw new NotImplementedException();
        }

        /// <summary>
        /// 次ディスクへの書込継続
        /// </summary>
        /// <param name="executeNextDisk"></param>
        public virtual void VpuControl_DVDOpeIF_ExecuteNextDisk(bool executeNextDisk)
        {
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// 書込継続
        /// </summary>
        /// <param name="executeBurnContinue"></param>
        public virtual void VpuControl_DVDOpeIF_ExecuteBurnContinue(bool executeBurnContinue)
        {
            ICVApplication.AppLogger.Trace("");
            // Like VpuControl_DVDOpeIF_ExecuteNextDisk, the bool answer is discarded and the
            // method throws.
            throw new NotImplementedException();
        }

        /// <summary>
        /// 一時フォルダを取得する
        /// </summary>
        /// <param name="temporary"></param>
        /// <returns></returns>
        public virtual ResultCode VpuControl_DVDOpeIF_GetTemporary(out string temporary)
        {
            ICVApplication.AppLogger.Trace("");
            // temporary is never set, so callers get no folder path from this default.
            throw new NotImplementedException(); 
        }

        /// <summary>
        /// デバイス(DVD-R)ドライブレタ―をＵＩ表示用の文字列を作成する
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public virtual string VpuControl_DVDOpeIF_DriveNameCreate(Lorvolin.PRIVATRA.ICV.BES.Base.DVDBurnDeviceInformation info)
        {
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException(); 
        }

        /// <summary>
        /// ドライブの挿抜イベント更新通知要求(OS内ドライブ復旧時にも使用)
        /// </summary>
        /// <param name="hwnd"></param>
        /// <param name="uMsg"></param>
        /// <param name="wParam"></param>
        /// <param name="lParam"></param>
        public virtual void VpuControl_DVDOpeIF_NotifyOwnerMessage(int hwnd, int uMsg, int wParam, int lParam)
        {
            ICVApplication.AppLogger.Trace("");
            // The four int values are not inspected, so any message, including one unrelated to
            // drive changes, raises the exception.
            throw new NotImplementedException();
        }

        /// <summary>
        /// マシンにつながっているDVD書込み可能デバイスのリストを取得する
        /// </summary>
        /// <returns></returns>
        public virtual ResultCode VpuControl_DVDOpeIF_EnumDeviceInfoList(out List<Lorvolin.PRIVATRA.ICV.BES.Base.DVDBurnDeviceInformation> infoList)
        {
            ICVApplication.AppLogger.Trace("");
            // infoList is never created, and no empty list is handed back when no devices exist.
            throw new NotImplementedException(); 
        }

        /// <summary>
        /// iCVに動画表示要求
        /// </summary>
        public virtual bool SetupPreviewMk25(int handle, int width, int height, string streamName, int channelNo, string[] metaFiles, int[] osddata)
        {
            ICVApplication.AppLogger.Trace("");
            // None of handle, streamName, channelNo, metaFiles or osddata is used, and the bool
            // result is never produced.
            throw new NotImplementedException();
        }

        /// <summary>
        ///  iCVに動画表示終了要求
        /// </summary>
        public virtual void CloseActiveX()
        {
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// 現在のファイルの進捗状況を取得
        /// </summary>
        /// <returns>０－１００の進捗</returns>
        public virtual int VpuControl_DVDOpeIF_GetCurrentFileProgress()
        {
            ICVApplication.AppLogger.Trace("");
            // Although the return is documented as 0 to 100, no value in that range is produced
            // here.
            throw new NotImplementedException();
        }

        /// <summary>
        /// トータルの進捗状況を取得
        /// </summary>
        /// <returns>０－１００の進捗</returns>
        public virtual int VpuControl_DVDOpeIF_GetTotalProgress()
        {
            ICVApplication.AppLogger.Trace("");
            // The total figure is not derived from VpuControl_DVDOpeIF_GetCurrentFileProgress
            // here, and both methods throw.
            throw new NotImplementedException();
        }

        /// <summary>
        /// ストリームファイル群からEventDataを作成して返します
        /// </summary>
        /// <param name="streamFiles"></param>
        /// <returns></returns>
        public virtual FEBase.EventData VpuControl_DVDFileOpeIF_ConvertStreamFilesToEventData(FEBase.StreamFiles streamFiles)
        {
            ICVApplication.AppLogger.Trace("");
            // streamFiles is not converted, and no EventData object, empty or otherwise, is
            // returned.
            throw new NotImplementedException();
        }

        /// <summary>
        /// 再生したいデータがプログラム本体(VPU-FE装置SSD)に
        /// あるかをチェックと、あった場合に鍵フォルダの同期を行う
        /// </summary>
        /// <param name="eventData"></param>
        public virtual bool VpuControl_DVDFileOpeIF_CheckVPUSSDFile(FEBase.EventData eventData)
        {
            ICVApplication.AppLogger.Trace("");
            // eventData is not checked against the SSD and no key folder is synchronised, since
            // the throw comes right after the trace.
            throw new NotImplementedException();
        }

        #endregion
        //End of DVD controller
    }
}
