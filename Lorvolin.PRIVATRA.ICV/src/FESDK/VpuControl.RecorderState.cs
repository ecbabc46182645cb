/*
 * Answers the FE, BES and ActiveX calls on the live control from the recorder's settings (config),
 * its request and notify command objects, and the status flags kept in vpuStatus. The firmware
 * checks resolve to flags that getVpuVersion fills after connecting, and Ver30_Detail and
 * Ver40_Detail turn those flags into one detail value. GUINotify is overridden so that every radar
 * speed notice is also kept in RadarGunInfo before the notice goes on to the base class.
 * WindowLock and WindowUnlock share one flag so that an unlock restarts only the live view its
 * lock stopped. Imports started through StartImporting replace the shared importThread, while
 * FE/CP firmware imports are handed back to the caller only.
 */
using System;
using System.Linq;
using Lorvolin.PRIVATRA.ICV.APFW.Core;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// カメラ操作クラス: the members the FE, the BES and the ActiveX notices call on the live (VPU) control
    /// that answer from the recorder's replies, settings and state: the event and FE/CP firmware locks,
    /// the firmware revision checks, the upload and officer list modes, the recorder's date, the IR
    /// operation setting, the radar reading, and the notices of the video window.
    /// </summary>
    public partial class VpuControl
    {
        /// <summary>OfficerListの動的ダウンロードをするか</summary>
        private bool officerListDynamicUpdate;

        /// <summary>ライブ映像のメタ情報で届いた最新のレーダー速度</summary>
        private readonly COMMON.RadarGun radarGun = new COMMON.RadarGun();

        /// <summary>ウィンドウロックでライブを止めたか</summary>
        private bool isLiveStoppedByWindowLock;

        #region 録画器の状態・設定

        /// <summary>イベント削除ロックをかける(ロックのあるVPU2.5以降)</summary>
        public override ResultCode EventFileLock(string eventDir)
        {
            // When requestCommand is not a Request_V25 (or is null), no lock command is sent and
            // Success is returned, so callers go on as if the event were locked.
            Request_V25 request = requestCommand as Request_V25;
            return request == null ? ResultCode.Success : request.VSDelEventLock(eventDir);
        }

        /// <summary>5Fieldsの属性(VALIDATED等)を設定に持つVPUか: VPU設定からCoded5フィールドを読めるか</summary>
        public override bool IsVpuFiveFields()
        {
            string[] fieldstate, fielddefault;
            // Only the result code matters here; the two field arrays read out are dropped. A null
            // config gives false.
            return config != null && config.GetFiveFieldsCoded(out fieldstate, out fielddefault) == ResultCode.Success;
        }

        /// <summary>自動アップロードモード: BE通信の自動アップロード設定</summary>
        public override UploadType GetAutoUploadMode()
        {
            // A null beCommunication counts as Manual.
            return (beCommunication != null && beCommunication.IsAutoUpLoadMode()) ? UploadType.Auto : UploadType.Manual;
        }

        /// <summary>前面LIDが開いているか(VPUのLID通知)</summary>
        public override bool IsOpenFrontLid()
        {
            return vpuStatus.IsLidOpen();
        }

        /// <summary>
        /// The flag is false until SetOfficerListDynamicUpdate is called; nothing here reads the
        /// recorder.
        /// </summary>
        public override bool GetOfficerListDynamicUpdate()
        {
            return officerListDynamicUpdate;
        }

        public override void SetOfficerListDynamicUpdate(bool dynamic)
        {
            officerListDynamicUpdate = dynamic;
        }

        /// <summary>
        /// VPUver3.0.20以上か: the firmware boundaries of the revision checks start at 3.0.30, so a recorder
        /// is known to be past 3.0.20 from there.
        /// </summary>
        public override bool IsVpuVer30_20()
        {
            // Because IsVpuVer30_20 and IsVpuVer30_12 both answer as IsVpuVer30_30, in
            // Ver30_Detail they are false whenever the IsVpuVer30_30 check before them was false,
            // and the chain then ends at Ver30_10.
            return IsVpuVer30_30();
        }

        /// <summary>VPUver3.0.12以上か(IsVpuVer30_20と同じく3.0.30以上で分かる)</summary>
        public override bool IsVpuVer30_12()
        {
            return IsVpuVer30_20();
        }

        /// <summary>
        /// VPUバージョン判定: 新しい版から順に、接続したVPUのファームウェアが満たす版(バージョン未取得はUnknown)
        /// </summary>
        public override VpuVer30_Detail Ver30_Detail()
        {
            // isVpuVerGet is set only by getVpuVersion after a successful system info read, so
            // before connecting, or when that read fails, the result is Unknown.
            if (!isVpuVerGet) return VpuVer30_Detail.Unknown;
            // Checked from the newest version down and the first true check wins: a recorder for
            // which IsVpuVer30_70 is false and IsVpuVer30_60 is true falls through eight checks
            // and returns Ver30_60.
            if (IsVpuVer30_130()) return VpuVer30_Detail.Ver30_130;
            if (IsVpuVer30_120()) return VpuVer30_Detail.Ver30_120;
            if (IsVpuVer30_110()) return VpuVer30_Detail.Ver30_110;
            if (IsVpuVer30_100()) return VpuVer30_Detail.Ver30_100;
            if (IsVpuVer30_90()) return VpuVer30_Detail.Ver30_90;
            if (IsVpuVer30_80()) return VpuVer30_Detail.Ver30_80;
            if (IsVpuVer30_70()) return VpuVer30_Detail.Ver30_70;
            if (IsVpuVer30_60()) return VpuVer30_Detail.Ver30_60;
            if (IsVpuVer30_51()) return VpuVer30_Detail.Ver30_51;
            if (IsVpuVer30_50()) return VpuVer30_Detail.Ver30_50;
            if (IsVpuVer30_40()) return VpuVer30_Detail.Ver30_40;
            if (IsVpuVer30_30()) return VpuVer30_Detail.Ver30_30;
            if (IsVpuVer30_20()) return VpuVer30_Detail.Ver30_20;
            if (IsVpuVer30_12()) return VpuVer30_Detail.Ver30_12;
            return VpuVer30_Detail.Ver30_10;
        }

        /// <summary>VPUバージョン4系の詳細判定</summary>
        public override VpuVer40_Detail Ver40_Detail()
        {
            // The 4.0.20 check comes before IsVpu4000, so any VPU4000 that fails it reports
            // Ver40_10. Unlike Ver30_Detail, isVpuVerGet is not checked here.
            if (IsVpuVer40_20()) return VpuVer40_Detail.Ver40_20;
            if (IsVpu4000()) return VpuVer40_Detail.Ver40_10;
            return VpuVer40_Detail.Unknown;
        }

        /// <summary>UEMSモードか: VPU4000でUDEモードの設定がOFF</summary>
        public override bool IsUEMSMode()
        {
            UDEModeInfo info;
            // Short-circuiting means config is read only for a VPU4000. A failed read or a null
            // info gives false, and UEMS is true only when the UDE mode is read as off.
            return IsVpu4000() && config.GetUDEModeInfo(out info) == ResultCode.Success && info != null && !info.ModeUDE;
        }

        /// <summary>通信ロック(アップロード開始ロック等)を解除し、GUIへ知らせる</summary>
        public override ResultCode UnlockSDK()
        {
            // SDKLock is set before the notice so that a GUI handler that reads SDKLock already
            // sees Unlock.
            SDKLock = SDKLockType.Unlock;
            GUINotify(NotifyCode.ChangeSDKLock, SDKLock);
            return ResultCode.Success;
        }

        /// <summary>VPUの日時(SGGetSysDate)</summary>
        public override ResultCode GetVpuDateInfo(out DateTime? dt)
        {
            // dt is cleared first so the out value is set even when there is no notify command; in
            // that case CannotConnectToVPU is returned.
            dt = null;
            return notifyCommand == null ? ResultCode.CannotConnectToVPU : notifyCommand.SGGetSysDate(out dt);
        }

        /// <summary>カメラのIR操作をするか: VPUに置いたFEの設定(無ければその既定値のtrue)</summary>
        public override bool GetCameraIROperation()
        {
            VPUSettingData data;
            // True is the fallback whenever config is null, the read fails or the FE settings
            // block (ConfigApplication) is missing.
            if (config != null && config.GetVpuInfo(out data, false, true, false) == ResultCode.Success && data.ConfigApplication != null)
            {
                return data.ConfigApplication.CameraIROperation;
            }
            return true;
        }

        /// <summary>ターゲット速度とオウン速度(ライブ映像のメタ情報で届いた最新のもの。未受信は"---")</summary>
        public override COMMON.RadarGun RadarGunInfo
        {
            // The same instance is returned on every call and updated in place by GUINotify, so a
            // caller that keeps the reference sees later speeds.
            get { return radarGun; }
        }

        /// <summary>GUIへの通知: レーダー速度(オウン、ターゲットの順)はRadarGunInfoにも残す</summary>
        public override object GUINotify(NotifyCode code, params object[] param)
        {
            // Only notices with at least two parameters are kept, own speed first, then target.
            // For example, ("45", "60") sets Own "45" and Target "60", and a null or non-string
            // value becomes "---". The base GUINotify is called in every case, so the GUI still
            // gets the notice.
            if (code == NotifyCode.UpdateRadarGunInfo && param != null && param.Length >= 2)
            {
                radarGun.Own = param[0] as string ?? "---";
                radarGun.Target = param[1] as string ?? "---";
            }
            return base.GUINotify(code, param);
        }

        /// <summary>自動アップロード完了後ライブへ切り替えするかどうか</summary>
        public override bool ChgLiveAfterAutoUploading { get; set; }

        #endregion

        #region ファイル(FE/CPファームウェア、インポート)

        public override ResultCode FECPFirmLock(string type)
        {
            // Unlike EventFileLock, a recorder without Request_V25 gives NotSupportMethod here, so
            // the caller learns that no lock was taken.
            Request_V25 request = requestCommand as Request_V25;
            return request == null ? ResultCode.NotSupportMethod : request.UILockFECPFirm(type);
        }

        public override ResultCode FECPFirmUnlock(string type)
        {
            Request_V25 request = requestCommand as Request_V25;
            return request == null ? ResultCode.NotSupportMethod : request.UIUnLockFECPFirm(type);
        }

        /// <summary>VPU内のファイルを削除する</summary>
        public override ResultCode FsDelete(string url)
        {
            int status;
            // The internal path is converted for the ActiveX file call. On failure the ActiveX
            // status is logged and FailedDeleteFile is returned. Unlike DeleteFile, the meta info
            // cache is not touched.
            if (!inCarVideoX.FsDelete(actXKey, ConvertInternalPathToInCarVideoXPath(url, false), out status))
            {
                ICVApplication.AppLogger.Error("{0} {1} {2}", ResultCode.FailedDeleteFile, url, status);
                return ResultCode.FailedDeleteFile;
            }
            return ResultCode.Success;
        }

        /// <summary>FE/CPファームウェア(slot0のfecp-firm)のファイル一覧</summary>
        public override ResultCode GetFECPFirmUrlList(out string[] list)
        {
            // The list comes from slot 0, folder "fecp-firm", on this control's IP address.
            return _getUrlListFromVPU(0, "fecp-firm", out list, ipAddress, false, false);
        }

        /// <summary>FE/CPファームウェアをlocalPath配下へ取り込む(handleはDownloadThread)</summary>
        public override ResultCode StartFECPImporting(string url, string localPath, out object handle)
        {
            // A new DownloadThread is made for each call and is not kept in importThread, so
            // IsImporting does not see it and StopImporting(null) does not reach it. To stop it,
            // the caller has to pass this handle to StopImporting.
            DownloadThread thread = new DownloadThread(this, inCarVideoX, actXKey, callback);
            thread.AsyncStart(new string[] { url }, localPath);
            handle = thread;
            return ResultCode.Success;
        }

        /// <summary>BESのダウンロード: url[i]をlocalPaths[i]へ取り込む(先読みの指定はダウンロードに無い)</summary>
        public override ResultCode StartImporting(string[] url, string[] localPaths, bool boPreRead, out object handle)
        {
            // Any running import is stopped before importThread is replaced. Success is returned
            // as soon as the download is started, without waiting for it to finish.
            StopImporting(null);
            importThread = new DownloadThread(this, inCarVideoX, actXKey, callback);
            importThread.AsyncStart(url, localPaths);
            handle = importThread;
            return ResultCode.Success;
        }

        /// <summary>VPUのフォルダ(URL)にある、拡張子がextentionのファイル</summary>
        public override string[] GetFiles(string dir, string extention)
        {
            // A null list gives an empty array. For example, dir "a/b/", extention ".mp4" and the
            // list "x.MP4\ny.txt" give ["a/b/x.MP4"]: matching is case-insensitive on the end of
            // each name, and trailing slashes on dir are trimmed before one slash is added. An
            // empty extention matches every line, blank ones included.
            string fileList = inCarVideoX.FsGetURL(actXKey, dir + ":WT:filelist", "UTF-8");
            if (fileList == null)
            {
                return new string[0];
            }
            return fileList.Split('\n').Where(name => name.EndsWith(extention, StringComparison.OrdinalIgnoreCase))
                .Select(name => dir.TrimEnd('/') + "/" + name).ToArray();
        }

        /// <summary>ワンプレイの記録開始・終了(プレーヤーから得たもの)をメタ情報に残す</summary>
        public override void SetMetaInfo_OnePlayTime(string avFile, DateTime sTime, DateTime eTime)
        {
            // Only an entry already in the cache (filled by GetMetaInfo) is changed; otherwise
            // this does nothing. The cache holds the object itself, so later GetMetaInfo calls
            // return these times.
            MetaInfo mi = this.metaInfoCache.Find(avFile);
            if (mi == null)
            {
                return;
            }
            mi.RecordStartTime = sTime;
            mi.RecordEndTime = eTime;
        }

        #endregion

        #region ActiveXからの通知

        /// <summary>
        /// The Form_ handlers below pass the ActiveX window type on to the GUI unchanged.
        /// </summary>
        public override void Form_Click(int type)
        {
            GUINotify(NotifyCode.VideoWindow_Clicked, type);
        }

        public override void Form_DoubleClick(int type)
        {
            GUINotify(NotifyCode.VideoWindow_DoubleClicked, type);
        }

        /// <summary>ドロップ: 種別に続けてパス名</summary>
        public override void Form_DragDrop(int type, string[] path)
        {
            // The combined object[] becomes the params array itself, so the GUI gets the type at
            // index 0 and the paths after it. For example, type 1 with ["a", "b"] gives [1, "a",
            // "b"], and a null path gives just [1].
            GUINotify(NotifyCode.VideoWindow_DragDrop, new object[] { type }.Concat(path ?? new string[0]).ToArray());
        }

        public override void Form_MouseUp(int type)
        {
            GUINotify(NotifyCode.VideoWindow_MouseUp, type);
        }

        public override void Form_EscapeKeyPressed(int type)
        {
            GUINotify(NotifyCode.VideoWindow_EscapeKeyPressed, type);
        }

        public override void Form_AltF4KeyPressed(int type)
        {
            GUINotify(NotifyCode.VideoWindow_AltF4KeyPressed, type);
        }

        public override void ReCreateActiveX()
        {
            GUINotify(NotifyCode.ReCreateActiveX);
        }

        /// <summary>部分表示の位置(パノラマのクリック位置)をGUIへ知らせる</summary>
        public override void Send_PartialPosition(int movement)
        {
            // The movement value goes to the GUI as is.
            GUINotify(NotifyCode.SendPartialPosition, movement);
        }

        /// <summary>画面ロック: 再生中のライブを止める(ロック解除で再開する)</summary>
        public override void WindowLock()
        {
            if (isStartLive)
            {
                // The flag records whether this lock actually stopped the live view. If live was
                // not running, the flag is left as it was.
                isLiveStoppedByWindowLock = StopLive() == ResultCode.Success;
            }
        }

        public override void WindowUnlock()
        {
            if (isLiveStoppedByWindowLock)
            {
                // The flag is cleared before restarting so that a second unlock does nothing. Live
                // restarts only if the control is still in LIVE_MODE; after a mode change it stays
                // stopped.
                isLiveStoppedByWindowLock = false;
                if (mode == InternalMode.LIVE_MODE)
                {
                    StartLive();
                }
            }
        }

        /// <summary>ActiveXからのVPU切断(ハンドル付き): 切断状態にしてGUIへ知らせる</summary>
        public override void VpuNet_DisconnectEx(string actXKey)
        {
            // The dialog flag is always true on this path.
            VpuNet_Disconnect(actXKey, true);
        }

        #endregion
    }
}
