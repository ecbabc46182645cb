/*
 * Serves as the IDataContainer for archive playback: it keeps view settings, selects the file to
 * play on the device through the file controller API, and caches information read from that file.
 * The display and play-state setters store a value and then broadcast a matching event through
 * FEUICommonData, so listeners read the new value back from this object. Setting PlayingFile sends
 * a select-file request and blocks on setSelectFileLocker until SetSelectFileResult delivers the
 * result. FileList fetches the device's URL list on a background thread guarded by
 * urlListOnVpuLock, and the metadata getters fill a lazy cache that InitState and PlayingFile
 * clear. Most other members throw NotSupportedException or return fixed values, and some values
 * are deep-copied with CloneObject on the way in or out.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Diagnostics;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Security.Cryptography;
using System.Linq;
using System.Windows;
using Lorvolin.PRIVATRA.ICV.SDK;
using static Lorvolin.PRIVATRA.ICV.SDK.FEDef;
using Lorvolin.PRIVATRA.ICV.FE;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.APFW;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.COMMON;

namespace Lorvolin.PRIVATRA.ICV.AVViewer
{
    /// <summary>
    /// Implements IDataContainer for the archive viewer. Only the members with bodies below do real
    /// work; a caller that touches a member throwing NotSupportedException gets that exception, so
    /// code shared with other containers must not rely on those members here.
    /// </summary>
    public class AVVDataContainer : IDataContainer, IDisposable
    {
        #region Ext変数
        /// <summary>
        /// Supplied by the constructor and used for mode changes (VpuControl_ChangeMode) and
        /// version queries; it is never reassigned after construction.
        /// </summary>
        private IICVAVVArchiveControllerAPI ctrlApiBase { get; set; }  //AVVの制御用ApplicationのAPIオブジェクト
        /// <summary>
        /// Looked up by name in the constructor and used for every file operation in this class:
        /// card info, select-file, officer info, play time info and the URL list.
        /// </summary>
        private IICVFEFileControllerAPI ctrlApiFile { get; set; }      //ファイル制御用ApplicationのAPIオブジェクト
        //ビデオ画面サイズ
        private SDK.FEDef.VideoResolutionType videoResolition = SDK.FEDef.VideoResolutionType.QVGA;
        //ビデオ表示モード
        private SDK.FEDef.ViewModeType viewMode;
        //ビデオストリーム
        private SDK.FEDef.VideoStreamType videoStream;
        /// <summary>
        /// Remembers the stream chosen while the recording mode was 2ch or 5ch, so that the
        /// RecordingMode setter can restore it when the mode changes to anything other than 1ch or
        /// 4ch. InitState resets it to Main.
        /// </summary>
        private SDK.FEDef.VideoStreamType twoVideoStream;
        //記録画質
        private Lorvolin.PRIVATRA.ICV.FESDK.RecordingModeType recordingMode;
        //5Fフィールド設定可否フラグ
        private Boolean isNeedFiveFieldAttibute;
        //PC設定ウインドウ表示フラグ
        private Boolean pcSettingVisible;
        /// <summary>
        /// Five-element arrays whose entries start as null; FieldDefault and FieldAttribute hand
        /// out and replace the array itself, not a copy, so callers share it.
        /// </summary>
        private string[] fieldDefault = new string[5];
        private string[] fieldAttribute = new string[5];
        /// <summary>
        /// Passed as the extra argument of the SelectedPlayFile broadcast at the end of the
        /// PlayingFile setter; this class only reads it.
        /// </summary>
        public bool reloadSelectingPlayFile;
        #endregion

        #region インターフェイス
        /// <summary>
        /// Releases only the URL list fetch thread when it is still running; no other state is
        /// reset, and the container stays usable afterwards.
        /// </summary>
        public void Dispose()
        {
            if (this.updateUrlListThread != null && this.updateUrlListThread.IsAlive)
            {
                this.updateUrlListThread.Abort();
            }
        }

        /// <summary>
        /// ICVSDKからSetSelectFileの実行結果を通知するメソッド
        /// </summary>
        /// <param name="res"></param>
        public void SetSelectFileResult(Lorvolin.PRIVATRA.ICV.FESDK.ResultCode res)
        {
            // The result is stored before the lock is taken and the waiter is pulsed, so the
            // thread waiting in PlayingFile reads it once it wakes. A result that comes before
            // that thread waits is kept by setSelectFileReceived.
            this.setSelectFileResult = res;
            lock (this.setSelectFileLocker)
            {
                this.setSelectFileReceived = true;
                Monitor.Pulse(this.setSelectFileLocker);
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="ctrlApiBase">AVV制御用アプリケーションのAPIオブジェクト</param>
        public AVVDataContainer(IICVAVVArchiveControllerAPI ctrlApiBase)
        {
            // The properties, not the fields, are assigned here, so each initial value is also
            // broadcast with this container as sender during construction, even where the field
            // already holds that value, as videoResolition does with QVGA.
            this.ctrlApiFile = ICVApplication.GetApi<IICVFEFileControllerAPI>("ControllerProcess");
            this.ctrlApiBase = ctrlApiBase;
            this.VideoResolition = SDK.FEDef.VideoResolutionType.QVGA;
            this.ViewMode = SDK.FEDef.ViewModeType.Standard;
            this.VideoStream = SDK.FEDef.VideoStreamType.Main;
        }
        #endregion

        #region IDataContainer メンバ
        /// <summary>
        /// 未使用
        /// </summary>
        public object[] ObjectItems
        {
            // Both accessors throw, as do SetLastMemory and ResetSettings below; callers must not
            // use these with this container.
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }
        /// <summary>
        /// 未使用(データコンテナにロード時に前回値を保持する)
        /// </summary>
        public void SetLastMemory()
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// 未使用(VPUの設定を初期状態にする)
        /// </summary>
        public void ResetSettings()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// 画面表示ごとにメニューなどの状態を初期値に戻す処理
        /// </summary>
        public void InitState()
        {
            // Called for each screen display. It restores the remembered two-stream choice to Main
            // and empties the metadata cache, so the next metadata getter reads again from the
            // current play file.
            this.twoVideoStream = SDK.FEDef.VideoStreamType.Main;
            this._clearMetaInfoCache();
        }

        /// <summary>
        /// 表示設定
        /// </summary>
        public ViewModeType ViewMode
        {
            get { return viewMode; }
            set
            {
                this.viewMode = value;
                // The field is written before the broadcast so listeners that read ViewMode see
                // the new value. The broadcast is sent even when the value did not change; the
                // other broadcasting setters behave the same way.
                FEUICommonData.BroadCast(this, BroadcastEventType.ChangedViewMode);
            }
        }
        /// <summary>
        /// PC設定画面の表示設定
        /// </summary>
        public Boolean PcSettingVisible
        {
            get { return pcSettingVisible; }
            set
            {
                this.pcSettingVisible = value;
                FEUICommonData.BroadCast(this, BroadcastEventType.ChangedPcSettingVisible);
            }
        }
        /// <summary>
        /// BWCモードのUSB記録メニューの表示設定
        /// </summary>
        public Boolean BwcUsbModeVisible
        {
            get
            {
                // True only when avvPrm exists and the viewer was started by the USB_BEC caller; a
                // missing avvPrm is logged at debug level and treated as hidden.
                if (FEUICommonData.avvPrm == null)
                {
                    ICVApplication.AppLogger.Debug("FEUICommonData.avvPrm is null.");
                    return false;
                }

                //BEC起動のモードのみ表示
                if (FEUICommonData.avvPrm.AvvCaller != SDK.AVVDef.AVViewerCaller.USB_BEC)
                {
                    return false;
                }

                return true;
            }
            // Assignments are accepted and discarded; the value is always computed by the getter.
            set { }
        }
        /// <summary>
        /// 映像表示画面のサイズ
        /// </summary>
        public VideoResolutionType VideoResolition
        {
            get { return videoResolition; }
            set
            {
                this.videoResolition = value;
                FEUICommonData.BroadCast(this, BroadcastEventType.ChangedVideoResolution);
            }
        }
        /// <summary>
        /// 映像ストリーム設定（メイン、サブ、デュアル）
        /// </summary>
        public VideoStreamType VideoStream
        {
            get { return videoStream; }
            set
            {
                this.videoStream = value;
                FEUICommonData.BroadCast(this, BroadcastEventType.ChangedVideoStream);
            }
        }
        /// <summary>
        /// 記録画質設定
        /// </summary>
        public RecordingModeType RecordingMode
        {
            get { return recordingMode; }
            set
            {
                // Before switching, the current stream is saved if the old mode is 2ch or 5ch.
                // After the switch, 1ch forces Main, 4ch forces Sub and any other mode restores
                // the saved stream. Example: in 2ch the user picks Sub; changing to 1ch saves Sub
                // and shows Main; changing back to 2ch saves nothing (old mode 1ch) and restores
                // Sub.
                if (recordingMode == RecordingModeType.Record_2ch || recordingMode == RecordingModeType.Record_5ch)
                {
                    twoVideoStream = VideoStream;
                }
                recordingMode = value;
                // The mode broadcast is sent before the stream is adjusted, so listeners of
                // ChangedRecordingMode still see the previous stream; the stream assignment below
                // then sends its own ChangedVideoStream.
                FEUICommonData.BroadCast(this, BroadcastEventType.ChangedRecordingMode);

                if (recordingMode == RecordingModeType.Record_1ch)
                {
                    VideoStream = SDK.FEDef.VideoStreamType.Main;
                }
                else if (recordingMode == RecordingModeType.Record_4ch)
                {
                    VideoStream = SDK.FEDef.VideoStreamType.Sub;
                }
                else
                {
                    VideoStream = twoVideoStream;
                }
            }
        }
        /// <summary>
        /// 自動電源オフモード
        /// </summary>
        public bool AutoPowerOffMode
        {
            // Like many members of this class, both accessors throw NotSupportedException; this
            // container carries no such setting.
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }
        /// <summary>
        /// 自動転送モード
        /// </summary>
        public bool IsAutoUpload
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }
        /// <summary>
        /// 自動転送モード：ファイルリスト更新
        /// </summary>
        public bool IsUpdatedFileListViaAutoUpload
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }
        /// <summary>
        /// 管理者権限
        /// </summary>
        public LoginPermission IsAdmin
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }
        /// <summary>
        /// 制御権限
        /// </summary>
        public SDKLockType SDKLock
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }
        /// <summary>
        /// ナンバーリーダーのモード
        /// </summary>
        public LPRModeType LPRMode
        {
            get { throw new NotSupportedException(); }
        }
        /// <summary>
        /// ナンバーリーダーのシャッタースピード
        /// </summary>
        public ShutterSpeedValue LPRSutterSpeed
        {
            get { throw new NotSupportedException(); }
        }
        /// <summary>
        /// 指紋巡回のシャッタースピード
        /// </summary>
        public ShutterSpeedValue PatrolSutterSpeed
        {
            get { throw new NotSupportedException(); }
        }
        /// <summary>
        /// ナンバーリーダーのズームターゲット
        /// </summary>
        public int LPRZoomTarget
        {
            get { throw new NotSupportedException(); }
        }
        /// <summary>
        /// 指紋巡回のズームターゲット
        /// </summary>
        public int PatrolZoomTarget
        {
            get { throw new NotSupportedException(); }
        }
        /// <summary>
        /// 旧バージョンモード判定
        /// </summary>
        public bool OldMode
        {
            get { throw new NotSupportedException(); }
        }

        /// <summary>
        /// 現在のSDKモード
        /// </summary>
        private InternalMode sdkMode;
        /// <summary>
        /// Plain storage read by GetSDKMode. SetSDKMode below does not write it; within this class
        /// it changes only through this setter.
        /// </summary>
        public InternalMode SDKMode 
        {
            get { return sdkMode; }
            set { sdkMode = value; }
        }
        /// <summary>
        /// SDKモードを取得する
        /// </summary>
        public DisplayMode GetSDKMode()
        {
            // Converts the stored internal mode to the display mode used by SetSDKMode for its
            // comparisons.
            return ICVUtil.ConvertInternalModeToDisplayMode(this.SDKMode);
        }
        /// <summary>
        /// SDKモードを強制的に変更する
        /// </summary>
        public Lorvolin.PRIVATRA.ICV.FESDK.ResultCode SetSDKMode(DisplayMode mode, bool force)
        {
            // The forcing overload is unsupported; only the single-argument overload below changes
            // the mode.
            throw new NotSupportedException();
        }
        /// <summary>
        /// SDKモードを変更する
        /// </summary>
        public Lorvolin.PRIVATRA.ICV.FESDK.ResultCode SetSDKMode(DisplayMode mode)
        {
            // Returns Success without contacting the controller when the requested mode equals the
            // current one. Otherwise, when the current mode is ARCHIVE, the play file is cleared
            // first, and then the request is passed to the controller, whose result code is
            // returned unchanged.
            if (this.GetSDKMode() == mode)
            {
                return Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.Success;
            }

            if (this.GetSDKMode() == DisplayMode.ARCHIVE)
            {
                // This runs the whole PlayingFile setter, including the blocking wait for
                // SetSelectFileResult and the reset of play state and speed, before the mode
                // change is requested.
                this.PlayingFile = null;
            }

            InternalMode nextMode = ICVUtil.ConvertDisplayModeToInternalMode(mode);
            
            return this.ctrlApiBase.VpuControl_ChangeMode(nextMode);
        }
        /// <summary>
        /// VPUバージョンを取得する
        /// </summary>
        private VpuType vpuVersion;
        public VpuType VpuVersion
        {
            get { return vpuVersion; }
            set { vpuVersion = value; }
        }
        /// <summary>
        /// VPUバージョンを取得する
        /// </summary>
        public VpuType GetVpuVersion()
        {
            // Queries the controller on every call and stores the answer; the VpuVersion getter
            // alone only returns the last stored value, which is the enum default before the first
            // call.
            this.VpuVersion = this.ctrlApiBase.VpuControl_GetVpuVersion();
            return this.vpuVersion;
        }
        /// <summary>
        /// VPUバージョン3.0.12(INT-07845)(INT-11619)対応
        /// </summary>
        public bool IsVer30_12Check
        {
            get { throw new NotSupportedException(); }
        }
        /// <summary>
        /// バージョン3.0.20対応
        /// </summary>
        public bool IsVer30_20Check
        {
            get { throw new NotSupportedException(); }
        }
        /// <summary>
        /// バージョン3.0.30対応
        /// </summary>
        public bool IsVer30_30Check
        {
            get 
            {
                // These version checks ask the controller on every read; nothing is cached, so
                // each read is a controller call.
                return this.ctrlApiBase.VpuControl_IsVpuVer30_30();
            }
        }
        /// <summary>
        /// バージョン3.0.40対応
        /// </summary>
        public bool IsVer30_40Check
        {
            get
            {
                return this.ctrlApiBase.VpuControl_IsVpuVer30_40();
            }
        }
        /// <summary>
        /// バージョン3.0.50対応
        /// </summary>
        public bool IsVer30_50Check
        {
            get
            {
                return this.ctrlApiBase.VpuControl_IsVpuVer30_50();
            }
        }
        /// <summary>
        /// バージョン3.0.51対応
        /// </summary>
        public bool IsVer30_51Check
        {
            get
            {
                return this.ctrlApiBase.VpuControl_IsVpuVer30_51();
            }
        }
        /// <summary>
        /// バージョン3.0.60対応
        /// </summary>
        public bool IsVer30_60Check
        {
            get { throw new NotSupportedException(); }
        }
        /// <summary>
        /// バージョン3.0.70対応
        /// </summary>
        public bool IsVer30_70Check
        {
            get { throw new NotSupportedException(); }
        }
        /// <summary>
        /// バージョン3.0.80対応
        /// </summary>
        public bool IsVer30_80Check
        {
            get { throw new NotSupportedException(); }
        }
        /// <summary>
        /// バージョン3.0.90対応
        /// </summary>
        public bool IsVer30_90Check
        {
            get { throw new NotSupportedException(); }
        }
        /// <summary>
        /// バージョン3.0.100対応
        /// </summary>
        public bool IsVer30_100Check
        {
            get { throw new NotSupportedException(); }
        }
        /// <summary>
        /// バージョン3.0.110対応
        /// </summary>
        public bool IsVer30_110Check
        {
            get { throw new NotSupportedException(); }
        }
        /// <summary>
        /// バージョン3.0.120対応
        /// </summary>
        public bool IsVer30_120Check
        {
            get { throw new NotSupportedException(); }
        }
        /// <summary>
        /// バージョン3.0.130対応
        /// </summary>
        public bool IsVer30_130Check
        {
            get { throw new NotSupportedException(); }
        }
        /// <summary>
        /// バージョン取得
        /// </summary>
        public bool IsVpuVerGet
        {
            get { throw new NotSupportedException(); }
        }
        /// <summary>
        /// VPUバージョン3.0の詳細情報
        /// </summary>
        public VpuVer30_Detail Ver30_Detail
        {
            get { throw new NotSupportedException(); }
        }
        /// <summary>
        /// VPUバージョン4.0の詳細情報
        /// </summary>
        public VpuVer40_Detail Ver40_Detail
        {
            get { throw new NotSupportedException(); }
        }
        /// <summary>
        /// カード情報
        /// </summary>
        public CardInfo CardSlotInfo 
        {
            get
            {
                CardInfo cardInfo = null;
                // Asked from the file controller on every read. Any result other than Success
                // yields null, so callers must handle a null card info; assignments are ignored.
                Lorvolin.PRIVATRA.ICV.FESDK.ResultCode rescd = this.ctrlApiFile.VpuControl_FileOpeIF_GetCardInfoBWC(out cardInfo);
                if (rescd == Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.Success)
                {
                    return cardInfo;
                }
                else
                {
                    return null;
                }
            }
            set { }
        }

        /// <summary>
        /// 記録再開フラグ取得
        /// </summary>
        public bool IsNeedRestore
        {
            // Fixed values: this container never reports restoring, recording, importing,
            // uploading, DVD work or streaming, and the setters discard what they are given.
            get { return false; }//BWCのみ使用
            set { }//AVVのみ使用
        }
        /// <summary>
        /// 記録フラグを取得する
        /// </summary>
        public bool IsRecording
        {
            
            get { return false; }
        }
        /// <summary>
        /// インポートフラグを取得する
        /// </summary>
        public bool IsImporting
        {
            get { return false; }
        }
        /// <summary>
        /// BWCを取得する
        /// </summary>
        public bool IsBWCUploading
        {
            get { return false; }
        }
        /// <summary>
        /// 復旧処理中
        /// </summary>
        public bool IsRestoring
        {
           get { return false; }
        }
        /// <summary>
        /// ファイル転送中
        /// </summary>
        public bool IsUploading
        {
            get { return false; }
        }
        /// <summary>
        /// BWCDVD書込中フラグ
        /// </summary>
        public bool IsDVDBurning
        {
            get { return false; }
            set { }
        }
        //<summary>
        //BWCDVD作成フラグ
        //</summary>
        public bool IsDVDActive
        {
            get { return false; }
            set { }
        }
        //<summary>
        //BWCDVD中フラグ
        //</summary>
        public bool IsActiveDVD
        {
            get { return false; }
            set { }
        }
        /// <summary>
        /// 中止するまでSDKからのエラーを保持する
        /// </summary>
        public Lorvolin.PRIVATRA.ICV.FESDK.ResultCode DVDLastError
        {
            // Always reports Success, since no DVD work runs through this container.
            get { return Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.Success; }
        }
        /// <summary>
        /// 転送中
        /// </summary>
        public bool IsDVDTransferring
        {
            get { return false; }
        }
        /// <summary>
        /// 課題解決
        /// </summary>
        public bool IsStreaming
        {
            get { return false; }
            set { }
        }

        /// <summary>
        /// 現在の再生状態
        /// </summary>
        private SDK.FEDef.PlayStateType playState;
        public PlayStateType PlayState
        {
            get { return playState; }
            set
            {
                // Stored and broadcast as ChangedPlayState; the PlayingFile setter also resets it
                // to Pause when the file is cleared.
                this.playState = value;
                FEUICommonData.BroadCast(this, BroadcastEventType.ChangedPlayState);
            }
        }

        /// <summary>
        /// 現在の再生速度
        /// </summary>
        private SDK.FEDef.PlaySpeedType playSpeed = SDK.FEDef.PlaySpeedType.zero;
        public PlaySpeedType PlaySpeed
        {
            get { return playSpeed; }
            set
            {
                this.playSpeed = value;
                FEUICommonData.BroadCast(this, BroadcastEventType.ChangedPlaySpeed);
            }
        }
        /// <summary>
        /// ストリームファイル
        /// </summary>
        public StreamFiles StreamFiles
        {
            // Converted with FEBaseUtil.CnvToStreamFiles and sent together with the file name in
            // the PlayingFile setter, so it must be assigned before PlayingFile. Setting
            // PlayingFile to null also resets it to null.
            get; set;
        }

        /// <summary>
        /// 再生中のファイル名
        /// </summary>
        private string nowPlayingFile
        {
            // Backing store for PlayingFile; only the PlayingFile setter writes it.
            get; set;
        }
        public string PlayingFile
        {
            get
            {
                return this.nowPlayingFile;
            }
            set
            {
                // The name is stored first so listeners of SelectingPlayFile already see the new
                // file, and the metadata cache is emptied so the later getters read from the new
                // file rather than the old one.
                this.nowPlayingFile = value;
                AVVUtil.SetVideoAreaSizeToVPUControl();
                this._clearMetaInfoCache();

                // Listeners hear about the selection before the device call; the error flag is
                // cleared next so it only reflects the result of this selection.
                FEUICommonData.BroadCast(this, BroadcastEventType.SelectingPlayFile);
                // 開始時に False にリセットする(SDKからのイベントで設定される。
                FEUICommonData.IsSetSelectFileError = false;

                // For a null file the stream files are cleared before they are converted and sent,
                // so no stale stream files accompany a stop.
                if (value == null) { this.StreamFiles = null; }
                // 画面操作を不可にしてから処理する(INT-09241)
                Lorvolin.PRIVATRA.ICV.FESDK.ResultCode code = Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.Error;
                // The main window is disabled before the blocking call below, so no screen input
                // is taken while the setter waits for the device result.
                System.Windows.Application.Current.MainWindow.IsEnabled = false;  //操作不可画面をICV標準の描画要素の一番上に表示
                // The received flag is cleared under the lock before the request goes out;
                // SetSelectFileResult sets it again, so a result left over from an earlier
                // selection is not taken as the answer to this one.
                lock (setSelectFileLocker) { this.setSelectFileReceived = false; }
                ctrlApiFile.VpuControl_FileOpeIF_SetSelectFile(value, FEBaseUtil.CnvToStreamFiles(this.StreamFiles));
                //SDKからのイベントが上がるまで待つ(タイムアウトは無し)
                lock (setSelectFileLocker)
                {
                    // Waits in a loop that re-checks the flag, with no timeout: the setter does
                    // not return until SetSelectFileResult has been called. If the result arrived
                    // before the wait starts, the flag is already true and no wait happens.
                    while (!this.setSelectFileReceived) { Monitor.Wait(setSelectFileLocker); }
                    code = this.setSelectFileResult;
                }
                //現状VPUがWCEで動作しているので再生停止以外にはエラーでも常時成功する
                if (value != null && code != Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.Success)
                {
                    // Only a failure for a real file stops here: the code is logged, the error
                    // flag is raised, AVV_SetSelectFileError is broadcast and the officer and time
                    // info, the play state and the SelectedPlayFile broadcast are all skipped. For
                    // a null file any code is ignored and the setter continues.
                    ICVApplication.AppLogger.Error(code.ToString());
                    FEUICommonData.IsSetSelectFileError = true;
                    FEUICommonData.BroadCast(this, BroadcastEventType.AVV_SetSelectFileError);
                    return;
                }

                //現状VPUがWCEで動作しているので再生停止以外にはエラーでも常時成功する
                SDK.FEBase.OfficerInfo info;
                // The officer info is converted and stored whatever the result code; a failure is
                // only logged, so FileOfficerInfo then holds whatever the conversion made of the
                // returned value.
                code = ctrlApiFile.VpuControl_FileOpeIF_GetFileOfficerInfo(out info);
                this.fileOfficerInfo = FEBaseUtil.CnvFromOfficerInfo(info);
                if (code != Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.Success)
                {
                    ICVApplication.AppLogger.Error(code.ToString());
                }

                SDK.FEBase.PlayTimeInfo timeInfo = null;
                code = ctrlApiFile.VpuControl_FileOpeIF_GetPlayTimeInfo(out timeInfo);
                // timeInfo starts as null, and the converted value is stored even when the call
                // fails; a failure is only logged.
                this.playingDateTimeInfo = FEBaseUtil.CnvFromPlayTimeInfo(timeInfo);
                if (code != Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.Success)
                {
                    ICVApplication.AppLogger.Error(code.ToString());
                }

                // 再生ファイルが null の場合
                if (value == null)
                {
                    // Clearing the file also resets play state to Pause and speed to zero, each
                    // through its property so each sends its own broadcast.
                    this.PlayState = Lorvolin.PRIVATRA.ICV.SDK.FEDef.PlayStateType.Pause;
                    this.PlaySpeed = Lorvolin.PRIVATRA.ICV.SDK.FEDef.PlaySpeedType.zero;
                }

                // Sent last, after officer and time info are stored, so listeners of
                // SelectedPlayFile can read them.
                FEUICommonData.BroadCast(this, BroadcastEventType.SelectedPlayFile, reloadSelectingPlayFile);
            }
        }
        /// <summary>
        /// 現在の再生日時
        /// </summary>
        private Lorvolin.PRIVATRA.ICV.FESDK.PlayTimeInfo playingDateTimeInfo;
        public Lorvolin.PRIVATRA.ICV.FESDK.PlayTimeInfo PlayingDateTimeInfo
        {
            get
            {
                // With a null or empty file name the getter returns null even if an older value is
                // still stored; otherwise it returns the value read during the last selection.
                if (String.IsNullOrEmpty(this.PlayingFile)) { return null; }
                return this.playingDateTimeInfo;
            }
        }

        //VPU上のファイル
        private List<string> urlListOnVpu;
        /// <summary>
        /// Runs UpdateUrlList in the background; urlListOnVpuLock guards urlListOnVpu between that
        /// thread, the FileList accessors and the catch path.
        /// </summary>
        private Thread updateUrlListThread;
        private object urlListOnVpuLock = new object();
        /// <summary>
        /// VPU上のファイルリスト
        /// </summary>
        public List<string> FileList
        {
            // A null or empty cached list starts a fetch, but only when no fetch thread is alive.
            // The getter then joins the latest thread for at most 10000 ms and copies whatever
            // list is cached. Example: on the first call the list is null, a thread starts, and if
            // the fetch ends within 10 seconds its URLs are returned; if not, the list is still
            // null, an error is logged and an empty list is returned. A fetched list that is empty
            // makes every read fetch again.
            get
            {
                List<string> allFiles = new List<string>();

                bool needUpdate;
                lock (this.urlListOnVpuLock)
                {
                    needUpdate = this.urlListOnVpu == null || this.urlListOnVpu.Count == 0;
                }
                if (needUpdate)
                {
                    if (this.updateUrlListThread == null || !this.updateUrlListThread.IsAlive)
                    {
                        this.updateUrlListThread = new Thread(this.UpdateUrlList);
                        ICVUtil.SetupThreadCultureInfo(this.updateUrlListThread);
                        this.updateUrlListThread.IsBackground = true;
                        this.updateUrlListThread.Start();
                    }
                }

                // Reached only when the cached list was already non-empty and no fetch thread was
                // ever created, which can happen after the setter stored a list; an empty list is
                // then returned.
                if (this.updateUrlListThread == null)
                {
                    ICVApplication.AppLogger.Error("this.updateUrlListThread is null");
                    return allFiles;
                }

                this.updateUrlListThread.Join(10000);   //10秒までは待つ
                lock (this.urlListOnVpuLock)
                {
                    if (this.urlListOnVpu == null)
                    {
                        ICVApplication.AppLogger.Error("this.urlListOnVpu is null");
                        return allFiles;
                    }
                    allFiles.AddRange(this.urlListOnVpu);
                }

                // The result is a serialized deep copy, so callers cannot alter the cached list
                // through it.
                return this.CloneObject(allFiles);
            }
            // An error is logged for any non-null value, but the value is stored anyway; assigning
            // null empties the cache so the next read fetches again.
            set { if (value != null) { ICVApplication.AppLogger.Error("value is not null"); } lock (this.urlListOnVpuLock) { this.urlListOnVpu = value; } }
        }
        private void UpdateUrlList()
        {
            string[] allFiles;
            try
            {
                // The list replaces the cache only when the call returns without throwing. A null
                // array would make AddRange throw, which the catch below turns into a null cache.
                this.ctrlApiFile.VpuControl_FileOpeIF_GetUrlList(-1, out allFiles);
                lock (this.urlListOnVpuLock)
                {
                    this.urlListOnVpu = new List<string>();
                    this.urlListOnVpu.AddRange(allFiles);
                }
            }
            catch
            {
                // Any failure leaves the cache null, so FileList logs and returns an empty list
                // and the next read starts a new fetch.
                lock (this.urlListOnVpuLock)
                {
                    this.urlListOnVpu = null;
                }
                ICVApplication.AppLogger.Error("");
            }
        }

        /// <summary>
        /// Handshake between the PlayingFile setter and SetSelectFileResult: the flag marks that a
        /// result arrived, and the result starts as Error until the first callback.
        /// </summary>
        private object setSelectFileLocker = new object();
        private bool setSelectFileReceived;
        private Lorvolin.PRIVATRA.ICV.FESDK.ResultCode setSelectFileResult = Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.Error;

        /// <summary>
        /// デイナイト設定
        /// </summary>
        public SDK.FEDef.DayNightViewType DayNightView
        {
            // The getter always reports DayView, while assigning throws.
            get { return SDK.FEDef.DayNightViewType.DayView; }
            set { throw new NotSupportedException(); }
        }
        /// <summary>
        /// 装置の設定内容
        /// </summary>
        public Lorvolin.PRIVATRA.ICV.FESDK.ConfigApplication ApplicationSettings
        {
            // No application settings exist for this container; the getter returns null, so
            // callers must check for null.
            get { return null; }
            set { throw new NotSupportedException(); }
        }
        /// <summary>
        /// ログイン警察官情報
        /// </summary>
        public Lorvolin.PRIVATRA.ICV.COMMON.OfficerInfo LoginOfficerInfo
        {
            get { return null; }
            set { }
        }
        /// <summary>
        /// VPU上のファイルの警察官情報
        /// </summary>
        private Lorvolin.PRIVATRA.ICV.COMMON.OfficerInfo fileOfficerInfo;
        public Lorvolin.PRIVATRA.ICV.COMMON.OfficerInfo FileOfficerInfo
        {
            // Returns a deep copy of the officer info read during the last file selection, or null
            // when none was read.
            get { return this.CloneObject(fileOfficerInfo); }
        }


        /// <summary>
        /// Serializes calls to _setupMetaInfoCache; _clearMetaInfoCache does not take this lock.
        /// </summary>
        private object setupMetaInfoCacheLockObject = new object();
        /// <summary>
        /// 再生中のファイルから、必要な情報を取得してキャッシュに保存する
        /// </summary>
        private void _setupMetaInfoCache()
        {
            // Does nothing without a play file. For Mk25 files the bookmark file is read,
            // otherwise the stream file. Only fields that are still null are filled, so one
            // successful read populates every cached field at once and keeps values already
            // cached. A failing result or an exception leaves the fields null, and the next getter
            // tries again.
            if (FEUICommonData.avvPlayFile == null) { return; }
            lock (this.setupMetaInfoCacheLockObject)
            {
                //--
                string targetFile = string.Empty;
                if (FEUICommonData.avvPlayFile.IsMk25Files)
                {
                    targetFile = FEUICommonData.avvPlayFile.BookmarkFile;
                }
                else
                {
                    targetFile = FEUICommonData.avvPlayFile.StreamFile;
                }
                //--
                MetaInfo metaInfo = new MetaInfo();
                // The mask limits the read to the fields used below, as the existing comment says;
                // the number itself is passed to the reader unchanged.
                metaInfo.Mask = 278667L;  //必要な情報のみに絞り込みます
                try
                {
                    if (FEUICommonData.viewFunctions.GetMetaInfo(targetFile, ref metaInfo) == Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.Success)
                    {
                        if (this.bwcCameraId == null) { this.bwcCameraId = metaInfo.BwcCameraId; }
                        //--
                        if (this.metaVideoInfo == null) { this.metaVideoInfo = metaInfo.VideoSetting; }
                        if (this.metaAudioInfo == null) { this.metaAudioInfo = metaInfo.AudioSetting; }
                        if (this.metaTimeZone == null) { this.metaTimeZone = metaInfo.TimeZone; }
                        //--
                        if (this.metaGPIInfo == null)
                        {
                            // The GPI info comes from the Ver25 field for Mk25 files and from the
                            // regular GPI setting otherwise, matching the file choice above.
                            this.metaGPIInfo = FEUICommonData.avvPlayFile.IsMk25Files ? metaInfo.GPIInfoVer25 : metaInfo.GPISetting;
                        }
                        if (this.metaOSDInfo == null) { this.metaOSDInfo = metaInfo.OSDSetting; }
                        //--
                    }
                }
                catch (Exception ex)
                {
                    // Read errors are logged at debug level only; the getters then return null for
                    // the fields that stayed empty.
                    ICVApplication.AppLogger.Debug(ex);
                }
            }
        }
        /// <summary>
        /// メタ情報のキャッシュ変数を初期化する
        /// </summary>
        private void _clearMetaInfoCache()
        {
            // Empties every cached field, including metaTimeInfo, which _setupMetaInfoCache does
            // not fill but TimeSettings builds; after this each getter rebuilds its value on first
            // read.
            this.bwcCameraId = null;
            //--
            this.metaVideoInfo = null;
            this.metaAudioInfo = null;
            this.metaTimeZone = null;
            this.metaTimeInfo = null;
            this.metaGPIInfo = null;
            this.metaOSDInfo = null;
        }
        /// <summary>
        /// BWCカメラＩＤ
        /// </summary>
        private string bwcCameraId { get; set; }
        public string BwcCameraId
        {
            get
            {
                // Reads metadata only while the cached value is null; when the read fails this
                // returns null and the next read retries.
                if (this.bwcCameraId == null) { this._setupMetaInfoCache(); }
                return this.bwcCameraId;
            }
        }
        /// <summary>
        /// キャッシュ : 再生中ファイル中のビデオ情報
        /// </summary>
        private VideoAllocationInfo metaVideoInfo { get; set; }
        public VideoAllocationInfo VideoAllocationSettings
        {
            get
            {
                // Same lazy pattern as BwcCameraId; since one setup call fills all empty fields,
                // reading any one of these getters also caches the others.
                if (this.metaVideoInfo == null) { this._setupMetaInfoCache(); }
                return this.metaVideoInfo;
            }
            set { throw new NotSupportedException(); }
        }
        /// <summary>
        /// キャッシュ : 再生中ファイル中のオーディオ情報
        /// </summary>
        private AudioAllocationInfo metaAudioInfo { get; set; }
        public AudioAllocationInfo AudioAllocationSettings
        {
            get
            {
                // Lazy like the video info; assigning throws.
                if (this.metaAudioInfo == null) { this._setupMetaInfoCache(); }
                return this.metaAudioInfo;
            }
            set { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Time zone text from the file's metadata; TimeSettings may store an empty string here
        /// when the metadata gave none.
        /// </summary>
        private string metaTimeZone {get;set;}
        /// <summary>
        /// キャッシュ : 再生中ファイル中の日付情報
        /// </summary>
        private Lorvolin.PRIVATRA.ICV.FESDK.TimeInfo metaTimeInfo { get; set; }
        public Lorvolin.PRIVATRA.ICV.FESDK.TimeInfo TimeSettings
        {
            get
            {
                // Builds the time info once and caches it. When the zone text is missing, metadata
                // is read; if it is still missing, null is returned without a play file, otherwise
                // empty text is used. A TimeInfoVer25 is made for Mk25 files and a plain TimeInfo
                // otherwise, and its zone is set only when the text converts. The result stays
                // cached until _clearMetaInfoCache, even when the metadata read failed.
                if (this.metaTimeInfo == null)
                {
                    if (this.metaTimeZone == null)
                    {
                        this._setupMetaInfoCache();
                        if (this.metaTimeZone == null)
                        {
                            if (FEUICommonData.avvPlayFile == null) { return null; }
                            this.metaTimeZone = string.Empty;
                        }
                    }
                    Lorvolin.PRIVATRA.ICV.FESDK.TimeInfo info;
                    if (FEUICommonData.avvPlayFile.IsMk25Files)
                    {
                        info = new TimeInfoVer25();
                    }
                    else
                    {
                        info = new Lorvolin.PRIVATRA.ICV.FESDK.TimeInfo();
                    }
                    //--
                    string timeZoneText = this.metaTimeZone;
                    // Starting value for the ref argument; info.TimeZone is assigned only when the
                    // conversion reports success, otherwise it keeps the default set by the
                    // TimeInfo constructor.
                    TimeZoneValue timeZoneValue = TimeZoneValue.HawaiiStandardTime;
                    if (FESDK.Utility.VPUStringToEnum<TimeZoneValue>(timeZoneText, ref timeZoneValue))
                    {
                        info.TimeZone = timeZoneValue;
                    }
                    //--
                    this.metaTimeInfo = info;
                }
                return this.metaTimeInfo;
            }
            set { throw new NotSupportedException(); }
        }
        /// <summary>
        /// カメラ設定
        /// </summary>
        public CameraInfo CameraSettings
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }
        /// <summary>
        /// カメラ詳細設定
        /// </summary>
        public CameraInfo CameraModelSettings
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }
        /// <summary>
        /// 管理装置接続設定
        /// </summary>
        public AdminSetInfo AdminSetSettings
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }
        /// <summary>
        /// PC設定
        /// </summary>
        public PCSetInfo PCSettings
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }
        /// <summary>
        /// 記録設定
        /// </summary>
        public RecordInfo RecordSettings
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }
        /// <summary>
        /// プログラム記録設定
        /// </summary>
        public ProgramedRecordInfo ProgramedRecordSettings
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }
        /// <summary>
        /// レーダーガン設定
        /// </summary>
        public RadarGunInfo RadarGunSettings
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }
        /// <summary>
        /// GPS設定
        /// </summary>
        public GPSInfo GPSSettings
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        ////////////////////////////////////////////
        private GPIInfo metaGPIInfo { get; set; }
        // GPI設定
        public GPIInfo GPISettings
        {
            get
            {
                // Lazy like the other metadata getters; which GPI field is used depends on the
                // file type chosen in _setupMetaInfoCache.
                if (this.metaGPIInfo == null) { this._setupMetaInfoCache(); }
                return this.metaGPIInfo;
            }
            set { throw new NotSupportedException(); }
        }
        ////////////////////////////////////////////

        /// <summary>
        /// GPO設定
        /// </summary>
        public GPOInfo GPOSettings
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }
        //////////////////////////////////////////////////
        private OSDInfo metaOSDInfo { get; set; }
        /// <summary>
        /// OSD設定
        /// </summary>
        public OSDInfo OSDSettings
        {
            get
            {
                // Lazy like the other metadata getters; assigning throws.
                if (this.metaOSDInfo == null) { this._setupMetaInfoCache(); }
                return this.metaOSDInfo;
            }
            set { throw new NotSupportedException(); }
        }
        /// <summary>
        /// ネットワーク設定を取得する
        /// </summary>
        public Lorvolin.PRIVATRA.ICV.FESDK.ResultCode GetNetworkInfo(out NetworkInfo info, bool dhcp)
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// ネットワーク設定を設定する
        /// </summary>
        public Lorvolin.PRIVATRA.ICV.FESDK.ResultCode SetNetworkInfo(NetworkInfo info)
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// 管理
        /// </summary>
        public AdminInfo AdminSettings
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }
        /// <summary>
        /// WLAN設定
        /// </summary>
        public WLANInfo WLANSettings
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }
        /// <summary>
        /// システム情報
        /// </summary>
        public SystemInfo SystemInformation
        {
            get { throw new NotSupportedException(); }
        }
        /// <summary>
        /// デフォルト設定
        /// </summary>
        public DefaultInfo DefaultSettings
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }
        /// <summary>
        /// サービス情報
        /// </summary>
        public ServiceInfo ServiceInfomation
        {
            get { throw new NotSupportedException(); }
        }
        /// <summary>
        /// 分類タグ
        /// </summary>
        private Lorvolin.PRIVATRA.ICV.FESDK.ClassifyTagList classifyTagList;
        public Lorvolin.PRIVATRA.ICV.FESDK.ClassifyTagList ClassifyTags
        {
            // Copied in both directions, so neither the caller's object nor the returned one
            // shares state with the stored list.
            get { return this.CloneObject(classifyTagList); }
            set { classifyTagList = this.CloneObject(value); }
        }
        /// <summary>
        /// 既定の分類
        /// </summary>
        private Lorvolin.PRIVATRA.ICV.FESDK.DefaultClassifyTag defaultClassifyTag;
        public Lorvolin.PRIVATRA.ICV.FESDK.DefaultClassifyTag DefaultClassify
        {
            // Unlike ClassifyTags, this value and CFNRules below are stored and returned by
            // reference without copying.
            get { return defaultClassifyTag; }
            set { defaultClassifyTag = value; }
        }
        /// <summary>
        /// 事案番号
        /// </summary>
        private Lorvolin.PRIVATRA.ICV.FESDK.CFNRule caseFileNumberList;
    　　public　Lorvolin.PRIVATRA.ICV.FESDK.CFNRule CFNRules
        {
 　　　　　　get { return caseFileNumberList; }
            set { caseFileNumberList = value; }

        }
        /// <summary>
        /// 管理装置管理者情報
        /// </summary>
        public AdminInfo AdminList
        {
            get { throw new NotSupportedException(); }
        }

        /// <summary>
        /// BWCモードのBWC設定
        /// </summary>
        public BWCFEInfo BWCSettings
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }
        /// <summary>
        /// BWCモードのBWMode設定
        /// </summary>
        public BWCModeInfo BWCModeSettings
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }
        /// <summary>
        /// BWCモードのOVG設定
        /// </summary>
        public TriggerFilterInfo TriggerFilterSettings
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }
        /// <summary>
        /// 警察官リスト(装置に登録されている情報)
        /// </summary>
        public Lorvolin.PRIVATRA.ICV.COMMON.OfficerNameList OfficerList
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }
        /// <summary>
        /// 警察官リスト(VPUに登録されている情報)
        /// </summary>
        public Lorvolin.PRIVATRA.ICV.COMMON.OfficerNameList OfficerListFromVPU
        {
            get { throw new NotSupportedException(); }
        }

        /// <summary>
        /// 設定値とフィールド名リストを取得する
        /// </summary>
        /// <param name="fieldNo">フィールド番号</param>
        /// <returns>設定値とフィールド名リストインスタンス</returns>
        public Lorvolin.PRIVATRA.ICV.FESDK.FieldList GetFieldList(int fieldNo)
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// レーダーガン車速トリガー
        /// </summary>
        public int[] RadarGunSpeedTrigger
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        //エラー単位の状態は保持しておいて、各ウインドウの表示のときに、
        //このclass経由でError状態に張り替える

        /// <summary>
        /// システムコード
        /// </summary>
        public Lorvolin.PRIVATRA.ICV.FESDK.ResultCode SettingLastError
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        /// <summary>
        /// VPUから取得した設定データを取得する
        /// </summary>
        /// <typeparam name="SettingsType">取得データ型</typeparam>
        /// <param name="settings">設定値</param>
        /// <returns>設定値</returns>
        public SettingsType GetSettings<SettingsType>(ref SettingsType settings) where SettingsType : class, new()
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// VPUに新しい設定データを設定する
        /// </summary>
        /// <typeparam name="SettingsType">取得データ型</typeparam>
        /// <param name="newSettings">設定値</param>
        /// <param name="oldSettings">変更前設定値</param>
        /// <returns>設定値</returns>
        public SettingsType SetSettings<SettingsType>(SettingsType newSettings, SettingsType oldSettings) where SettingsType : class
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// オブジェクトのディープコピーを実装します。既に作成済みのものを流用
        /// </summary>
        /// <typeparam name="ObjectType">所望するオブジェクトの型</typeparam>
        /// <param name="obj">指定したインスタンス</param>
        /// <returns>利用する独自の制約付きコピーされたインスタンス</returns>
        public ObjectType CloneObject<ObjectType>(ObjectType obj) where ObjectType : class
        {
            // Null yields null, since ObjectType is a class. Otherwise the object is serialized
            // with BinaryFormatter into a memory stream and read back, giving a deep copy; every
            // type in the object graph must be serializable or Serialize throws. The stream
            // position is reset to zero so reading starts at the first byte written.
            if (obj == null) { return default(ObjectType); }
            using (MemoryStream stream = new MemoryStream())
            {
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Serialize(stream, obj);
                stream.Position = 0;
                return (ObjectType)formatter.Deserialize(stream);
            }
        }
        /// <summary>
        /// ポップアップメニューの利用状態を取得する
        /// </summary>
        public OperationKind[] GetOperationKind(string settingInfoName)
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// 装置と接続しているかの判定
        /// </summary>
        public Boolean isVpuUR
        {
            get { throw new NotSupportedException(); }
        }
        /// <summary>
        /// 管理装置IPアドレス必須項目判定
        /// </summary>
        public Boolean IsNeedServerIPAddress
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }
        /// <summary>
        /// 装置が5Fフレーム設定対応か判定
        /// </summary>
        public Boolean IsVpuFiveFields
        {
            get { throw new NotSupportedException(); }
        }
        /// <summary>
        /// 5Fフィールド設定可否判定
        /// </summary>
        public Boolean IsNeedFiveFieldAttibute
        {
            // Plain storage with no broadcast; nothing in this class reads it.
            get { return isNeedFiveFieldAttibute; }
            set { isNeedFiveFieldAttibute = value; }
        }
        /// <summary>
        /// 装置のField初期リストを取得する
        /// </summary>
        public string[] FieldDefault
        {
            // Returns the stored array itself, so changes a caller makes to its entries are seen
            // by every other caller.
            get { return fieldDefault; }
            set { fieldDefault = value; }
        }
        /// <summary>
        /// フィールド属性を取得する
        /// </summary>
        public string[] FieldAttribute
        {
            get { return fieldAttribute; }
            set { fieldAttribute = value; }
        }

        /// <summary>
        /// 背面録画
        /// </summary>
        public bool IsVpuBackgroundRec
        {
            get { throw new NotSupportedException(); }
        }
        /// <summary>
        /// VPUのバージョンがVer.2.0.60対応版か
        /// </summary>
        public bool IsVpuVer20_60
        {
            get { throw new NotSupportedException(); }
        }

        /// <summary>
        /// データコンテナを入れ替える
        /// </summary>
        public void ChangeVPUDataContainer(VpuType vpuVersion)
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// システム情報をクリアする
        /// </summary>
        public void ClearSystemInfo()
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// SSD利用状態取得
        /// </summary>
        public SSDUsage GetSSDUsage(int slot)
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// SSD利用状態設定
        /// </summary>
        public void SetSSDUsage(int slot, SSDUsage usage)
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// WLAN2モジュールが存在するかどうか
        /// </summary>
        public bool IsExistWLAN2Hardware
        {
            get { throw new NotSupportedException(); }
        }
        /// <summary>
        /// 権限設定
        /// </summary>
        public Lorvolin.PRIVATRA.ICV.FESDK.Permission Permission
        {
            get { throw new NotSupportedException(); }
        }
        /// <summary>
        /// 通信がエラーになったときにVPUにOld設定を送る
        /// もともとはメニュー選択時ステータスに値がセットされていないときに送る処理だったが、IF変更（INT-07373）
        /// </summary>
        public void SetFrontCameraInitMode(string initMode)
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// VPU4000かを返す
        /// </summary>
        public bool IsVPU4000
        {
            get { throw new NotSupportedException(); }
        }
        /// <summary>
        /// 装置内のFEバージョン取得
        /// </summary>
        public string GetFEVersionInVPU()
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// 装置内のCPバージョン取得
        /// </summary>
        public string GetCPVersionInVPU()
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// UDE設定
        /// </summary>
        public UDEModeInfo UDEModeSettings
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }
        /// <summary>
        /// SSD情報
        /// </summary>
        public SSDInfo SSDSettings
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }
        /// <summary>
        /// SSL情報
        /// </summary>
        public SSLInfo SSLSettings
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }
        /// <summary>
        /// VCF41.P対応検出結果
        /// </summary>
        public bool IsVCF41PAvailable
        {
            // Fixed at false; this container never reports the feature as available.
            get { return false; }
        }
        /// <summary>
        /// Expand対応モード
        /// </summary>
        public bool IsUEMSMode
        {
            get { throw new NotSupportedException(); }
        }
        /// <summary>
        /// UDE対応モード
        /// </summary>
        public bool IsUDEMode
        {
            get { throw new NotSupportedException(); }
        }
        #endregion
    }
}
