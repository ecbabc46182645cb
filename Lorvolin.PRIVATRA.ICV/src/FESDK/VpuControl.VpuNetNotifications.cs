/*
 * Takes the recorder's notices from ActiveX and answers the status, version, file and import calls
 * of the live control. A notice passes the skip list in VPUNet_Notify and is then queued for one
 * lazily started background thread. That thread hands each notice in arrival order to
 * VpuNet_Notify_Main, which passes it to the VPUNetStub whose events subscribeVpuNet wires to
 * VpuNet_NotifyChangeStatus and GUINotify. A null item in the queue stops the thread, and the next
 * notice starts a new one. getVpuVersion works out the firmware flags once per read, and the
 * import methods share importThread with those in the other part of the class.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.Authentication;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// カメラ操作クラス: the recorder's notices, its status and version, the file operations on the
    /// recorder (card, file list, meta data, size, delete, import) that the FE, the BES and the
    /// mode change tables call.
    /// </summary>
    public partial class VpuControl
    {
        /// <summary>VPUからの通知(ActiveXから届いた順に処理する)</summary>
        private readonly Queue<NotifyEventArgsPoolItem> notifyPool = new Queue<NotifyEventArgsPoolItem>();

        /// <summary>通知を処理するスレッド</summary>
        private Thread notifyThread;

        /// <summary>無視する通知(AddSkipNotify)</summary>
        private readonly List<string[]> skipNotify = new List<string[]>();

        /// <summary>VPUのバージョン(ファームウェア)を取得したか</summary>
        private bool isVpuVerGet;

        /// <summary>UDEモードか</summary>
        private bool isUDEMode;

        /// <summary>インポート(VPU→PC)</summary>
        private DownloadThread importThread;

        /// <summary>
        /// VPUNetStubの通知を受ける: VPUからの通知、通信タイムアウト、アイコン表示の変更。
        /// </summary>
        private void subscribeVpuNet()
        {
            // The cast throws if vpuNet is not a VPUNetStub. Stub timeouts reach the GUI as
            // NetTimeout, and indicator notices keep their own code and parameters.
            VPUNetStub stub = (VPUNetStub)vpuNet;
            stub.Notify += VpuNet_NotifyChangeStatus;
            stub.Timeout += (sender, e) => GUINotify(NotifyCode.NetTimeout);
            stub.IndicatorNotify += (code, prm) => GUINotify(code, prm);
        }

        /// <summary>
        /// The timeout is handed to the same stub that subscribeVpuNet listens to.
        /// </summary>
        public override void VPUNet_Timeout(string actXKey)
        {
            ((VPUNetStub)vpuNet).VPUNet_Timeout(actXKey);
        }

        public override void VPUNet_IndicatorNotify(string actXKey, NotifyCode code, object[] prm)
        {
            ((VPUNetStub)vpuNet).VPUNet_IndicatorNotify(actXKey, code, prm);
        }

        /// <summary>
        /// VPUからの通知: 無視するもの(AddSkipNotify)を除き、届いた順に通知スレッドで処理する。
        /// </summary>
        public override void VPUNet_Notify(string actXKey, NotifyEventArgs args)
        {
            lock (skipNotify)
            {
                // Every neighbouring pair of tokens is tested against the registered pairs, and
                // any match drops the whole notice. For example, with ("LID", x) registered, the
                // message ["STAT", "LID", x] matches at i = 1. A message shorter than two tokens
                // is never skipped.
                for (int i = 0; i + 1 < args.Message.Length; i++)
                {
                    if (skipNotify.Exists(skip => skip[0] == args.Message[i] && skip[1] == args.Message[i + 1]))
                    {
                        return;
                    }
                }
            }
            // Enqueueing, the pulse and the thread check share one lock with notifyThreadMain, so
            // a thread that is just exiting cannot leave a notice with no thread to handle it. The
            // thread is a background thread, so it does not keep the process alive.
            lock (notifyPool)
            {
                notifyPool.Enqueue(new NotifyEventArgsPoolItem(actXKey, args));
                Monitor.Pulse(notifyPool);
                if (notifyThread == null)
                {
                    notifyThread = new Thread(notifyThreadMain) { IsBackground = true, Name = "Notify Thread (VpuControl)" };
                    notifyThread.Start();
                }
            }
        }

        private void notifyThreadMain()
        {
            while (true)
            {
                NotifyEventArgsPoolItem item;
                lock (notifyPool)
                {
                    // The loop waits again if it wakes while the queue is empty. A null item is
                    // the stop signal from stopNotifyThread, and notifyThread is cleared under the
                    // same lock so that the next notice starts a new thread.
                    while (notifyPool.Count == 0)
                    {
                        Monitor.Wait(notifyPool);
                    }
                    item = notifyPool.Dequeue();
                    if (item == null)
                    {
                        notifyThread = null;
                        return;
                    }
                }
                // The handler runs outside the lock so new notices can be queued while it works.
                // Exceptions are logged and the loop goes on, so one bad notice does not stop
                // later ones.
                try
                {
                    VpuNet_Notify_Main(item._actXKey, item._args.Message);
                }
                catch (Exception e)
                {
                    ICVApplication.AppLogger.Error(e.ToString());
                }
            }
        }

        /// <summary>通知スレッドを終える(まだ届いていた通知は処理してから)</summary>
        private void stopNotifyThread()
        {
            lock (notifyPool)
            {
                // The stop signal is queued only while a thread exists; a null left in the queue
                // would otherwise make the next thread exit at once. Notices queued before the
                // signal are still handled first.
                if (notifyThread != null)
                {
                    notifyPool.Enqueue(null);
                    Monitor.Pulse(notifyPool);
                }
            }
        }

        /// <summary>通知をVPUNetStubの受信者へ渡す</summary>
        public override void VpuNet_Notify_Main(string actXKey, string[] message)
        {
            ((VPUNetStub)vpuNet).VPUNet_Notify(actXKey, new NotifyEventArgs(message));
        }

        /// <summary>
        /// VPUの状態通知: LIDの開閉を状態に反映し、GUIへ知らせる。
        /// </summary>
        public override void VpuNet_NotifyChangeStatus(object sender, NotifyEventArgs e)
        {
            // The value after the first "LID" token is parsed as the lid state. If there is no
            // "LID", it is the last token, or parsing fails, the status and the GUI are left
            // unchanged. Any parsed state other than Open clears the flag.
            int lid = Array.IndexOf(e.Message, "LID");
            FrontLidState state = FrontLidState.Close;
            if (lid >= 0 && lid + 1 < e.Message.Length && Utility.VPUStringToEnum(e.Message[lid + 1], ref state))
            {
                if (state == FrontLidState.Open)
                {
                    vpuStatus.SetMode(VPUStatus.Status.LidOpen);
                }
                else
                {
                    vpuStatus.ClearMode(VPUStatus.Status.LidOpen);
                }
                GUINotify(NotifyCode.UpdateFrontLidState, state);
            }
        }

        /// <summary>
        /// Pairs are only ever added here, and they apply to every later notice that VPUNet_Notify
        /// receives.
        /// </summary>
        public override void AddSkipNotify(string args1, string args2)
        {
            lock (skipNotify)
            {
                skipNotify.Add(new[] { args1, args2 });
            }
        }

        /// <summary>ActiveXからのVPU切断: 切断状態にしてGUIへ知らせる</summary>
        public override void VpuNet_Disconnect(string actXKey, bool isDialogShow)
        {
            // A second disconnect while already disconnected sends no further GUI notice; the
            // state is changed before the GUI is told.
            if (mode == InternalMode.DISCONNECT_MODE)
            {
                return;
            }
            setDisconnected();
            GUINotify(NotifyCode.Disconnect, isDialogShow);
        }

        public override ResultCode SetAuthInfo(IoTAuthInfoCFG authInfo)
        {
            // The info is only stored; Success is always returned.
            this.authInfo = authInfo;
            return ResultCode.Success;
        }

        #region 状態

        public override string IPAddress
        {
            get { return ipAddress; }
        }

        /// <summary>
        /// This follows the AutoUpload flag that ExtendCommand sets and clears.
        /// </summary>
        public override bool IsAutoUploading
        {
            get { return vpuStatus.IsAutoUpload(); }
        }

        public override bool IsDVDBurning()
        {
            return vpuStatus.IsDVDBurning();
        }

        public override bool IsRestoring()
        {
            return vpuStatus.IsRestore();
        }

        /// <summary>拡張コマンド: 自動アップロードの開始・終了を状態に反映する</summary>
        public override object ExtendCommand(int id, object param)
        {
            // Both auto upload commands return the Success code boxed as an int; all other ids are
            // handled by the base class.
            switch ((ExtendCommandType)id)
            {
                case ExtendCommandType.StartAutoUpload:
                    vpuStatus.SetMode(VPUStatus.Status.AutoUpload);
                    return (int)ResultCode.Success;
                case ExtendCommandType.EndAutoUpload:
                    vpuStatus.ClearMode(VPUStatus.Status.AutoUpload);
                    return (int)ResultCode.Success;
                default:
                    return base.ExtendCommand(id, param);
            }
        }

        public override bool GetVpuUR()
        {
            return isVpuUR;
        }

        public override void SetVpuUR(bool isVpuUR)
        {
            this.isVpuUR = isVpuUR;
        }

        /// <summary>記録中のアップロード設定(VPUの録画設定)</summary>
        public override SwitchValueDefaultOff GetUploadDuringRec()
        {
            // A null config or a failed read gives Off.
            RecordInfo info;
            if (config == null || config.GetRecordInfo(out info) != ResultCode.Success)
            {
                return SwitchValueDefaultOff.Off;
            }
            return info.UploadDuringRecord;
        }

        /// <summary>フォーマット中か(Config_V25のフォーマット開始から完了まで)</summary>
        public override bool IsFormatting { get; set; }

        /// <summary>バージョンアップ中の呼び出しか</summary>
        public override bool IsVersionUp { get; set; }

        /// <summary>通信ロック</summary>
        public override SDKLockType SDKLock { get; set; }

        public override bool IsUDEMode
        {
            get { return isUDEMode; }
            set { isUDEMode = value; }
        }

        /// <summary>
        /// 録画器の状態(VSGetRecorderStatus: RECORD=録画中, WRITE=録画後書込中, ほかは状態名)
        /// </summary>
        public override ResultCode GetRecorderStatus(out RecorderStatus recorderStatus)
        {
            // The out value starts as Unknown so it is set on failure, and the failure code is
            // logged and returned. Enum.IsDefined rejects numeric text such as "42", which
            // TryParse accepts as an undefined value, so that also becomes Unknown. Success is
            // returned even when the status is Unknown.
            recorderStatus = RecorderStatus.Unknown;
            string status;
            ResultCode result = requestCommand.VSGetRecorderStatus(out status);
            if (result != ResultCode.Success)
            {
                ICVApplication.AppLogger.Error(result.ToString());
                return result;
            }
            if (status == "RECORD")
            {
                recorderStatus = RecorderStatus.Recording;
            }
            else if (status == "WRITE")
            {
                recorderStatus = RecorderStatus.PostRecording;
            }
            else if (!Enum.TryParse(status, true, out recorderStatus) || !Enum.IsDefined(typeof(RecorderStatus), recorderStatus))
            {
                recorderStatus = RecorderStatus.Unknown;
            }
            return ResultCode.Success;
        }

        /// <summary>
        /// 接続したVPUのファームウェアのバージョンから、バージョン判定(IsVpuVer30_*等)の値を決める。
        /// </summary>
        private void getVpuVersion()
        {
            // The flag is cleared first so that on any early return Ver30_Detail answers Unknown.
            // config is read only when vpuVersion is at least Ver25.
            isVpuVerGet = false;
            SystemInfo info;
            if (vpuVersion < VpuType.Ver25 || config.GetSystemInfo(out info) != ResultCode.Success || string.IsNullOrEmpty(info.RecorderVersion))
            {
                return;
            }
            // Each flag is worked out from the same version string by the overload that takes it,
            // and isVpuVerGet is set only after all of them.
            string fw = info.RecorderVersion;
            isvpuVer30_30 = IsVpuVer30_30(fw);
            isvpuVer30_40 = IsVpuVer30_40(fw);
            isvpuVer30_50 = IsVpuVer30_50(fw);
            isvpuVer30_51 = IsVpuVer30_51(fw);
            isvpuVer30_60 = IsVpuVer30_60(fw);
            isvpuVer30_70 = IsVpuVer30_70(fw);
            isvpuVer30_80 = IsVpuVer30_80(fw);
            isvpuVer30_90 = IsVpuVer30_90(fw);
            isvpuVer30_100 = IsVpuVer30_100(fw);
            isvpuVer30_110 = IsVpuVer30_110(fw);
            isvpuVer30_120 = IsVpuVer30_120(fw);
            isvpuVer30_130 = IsVpuVer30_130(fw);
            isVPU4000 = IsVpu4000(fw);
            isvpuVer40_20 = IsVpuVer40_20(fw);
            isVpuVerGet = true;
        }

        public override bool IsVpuVerGet()
        {
            return isVpuVerGet;
        }

        /// <summary>カメラのファームウェア更新(CCGetVerupInfo)に対応するVPU(VPU2.5以降のシステム情報)か</summary>
        public override bool IsVpuSportCAMupdate(SystemInfo info)
        {
            // Only the type of the system info object is tested.
            return info is SystemInfoVer25;
        }

        /// <summary>設定の変換(DataOperation)を接続しているVPUのバージョンに合わせる</summary>
        public override void SetupDataOperationCmpV30Control()
        {
            ((Config_V25)config).SetVpuVersionForDataOperation();
        }

        #endregion

        #region ファイル

        public override ResultCode GetCardInfo(out CardInfo cardInfo)
        {
            return fe_GetCardInfo(out cardInfo);
        }

        public override ResultCode GetUrlList(int slotNo, out StreamFiles[] list, SortType sort)
        {
            return GetUrlList(slotNo, false, false, out list, sort);
        }

        public override ResultCode GetUrlList(int slotNo, bool restoration, bool restorationfailure, out StreamFiles[] list, SortType sort)
        {
            // Without timeInfo, a null time zone is passed on.
            string zone = timeInfo == null ? null : timeInfo.CurrentTimeZone.TimeDifference;
            return _getUrlListFromVPU(slotNo, restoration, restorationfailure, out list, sort, zone, ipAddress, isVpuBackgroundRec);
        }

        public override ResultCode GetUrlList(int slotNo, out string[] urlList)
        {
            return _getUrlListFromVPU(slotNo, out urlList, ipAddress, isVpuBackgroundRec);
        }

        /// <summary>
        /// デコード解像度: ライブ(0)はVPUの映像設定、再生・ダウンロードは再生中のファイルのメタ情報の、
        /// カメラの中で最も大きい解像度(VCF41P接続中はその解像度まで)。
        /// </summary>
        public override Resolution GetDecResolution(int mode, string anotherBookmarkFile)
        {
            // Mode 0 (live) uses the recorder's video settings and ignores the read's result code;
            // largestResolution gives 1280x720 when those settings are not the Ver25 kind, null
            // included. Other modes use the playing file's meta info through the base method.
            Resolution resolution;
            if (mode == 0)
            {
                VideoAllocationInfo video;
                config.GetVideoAllocationInfo(out video);
                resolution = largestResolution(video);
            }
            else
            {
                resolution = base.GetDecResolution(mode, anotherBookmarkFile);
            }
            if (isConnectVCF41P && resolution.IsLarge(VCF41PResolution))
            {
                resolution = VCF41PResolution;
            }
            return resolution;
        }

        public override ResultCode GetFileSize(string url, out long size)
        {
            // The size comes back as a double and is truncated to long; a negative value means
            // failure and is left in size.
            size = (long)inCarVideoX.FsGetSizeD(actXKey, ConvertInternalPathToInCarVideoXPath(url, false));
            if (size < 0)
            {
                ICVApplication.AppLogger.Error("{0} {1}", ResultCode.FailedGetFileSize, url);
                return ResultCode.FailedGetFileSize;
            }
            return ResultCode.Success;
        }

        /// <summary>VPU内のファイルを削除する(1つでも失敗すればFailedDeleteFile)</summary>
        public override ResultCode DeleteFile(string[] urls)
        {
            // Every url is tried even after a failure, and its cache entry is removed either way,
            // so the next GetMetaInfo for it reads the meta file again.
            ResultCode result = ResultCode.Success;
            foreach (string url in urls)
            {
                int status;
                if (!inCarVideoX.FsDelete(actXKey, ConvertInternalPathToInCarVideoXPath(url, false), out status))
                {
                    ICVApplication.AppLogger.Error("{0} {1} {2}", ResultCode.FailedDeleteFile, url, status);
                    result = ResultCode.FailedDeleteFile;
                }
                metaInfoCache.Delete(url);
            }
            return result;
        }

        /// <summary>イベント削除ロックを解除する(ロックのあるVPU2.5以降)</summary>
        public override ResultCode EventFileUnlock()
        {
            // As with EventFileLock, a recorder without Request_V25 gives Success with no command
            // sent.
            Request_V25 request = requestCommand as Request_V25;
            return request == null ? ResultCode.Success : request.VSDelEventUnlock();
        }

        #endregion

        #region インポート

        public override ResultCode StartImporting(string[] url, string[] localPath, out object handle, long totalSize)
        {
            // Any running import is stopped first. The handle is set before starting so the caller
            // gets it even when AsyncStart2 fails, and that result is returned, unlike the
            // boPreRead overload.
            StopImporting(null);
            importThread = new DownloadThread(this, inCarVideoX, actXKey, callback);
            handle = importThread;
            return importThread.AsyncStart2(url, localPath, totalSize);
        }

        public override bool IsImporting()
        {
            // False before the first import; afterwards this depends on whether the thread is
            // still running.
            return importThread != null && importThread.IsRun();
        }

        /// <summary>インポートを止める(handleは StartImporting の返したもの。nullなら実行中のもの)</summary>
        public override ResultCode StopImporting(object handle)
        {
            // A handle that is not a DownloadThread, null included, falls back to the current
            // import. Success is returned even when there is nothing to stop, and importThread is
            // kept.
            DownloadThread thread = (handle as DownloadThread) ?? importThread;
            if (thread != null)
            {
                thread.Stop();
            }
            return ResultCode.Success;
        }

        #endregion

        /// <summary>DVD書込み: オプション(IDVDBurn)を搭載していないときはnull</summary>
        public override IDVDBurn GetDvdOperationInterface()
        {
            // Always null on this control, so callers must check for null before burning a DVD.
            return null;
        }

        public override ILiveOperation GetLiveOperationInterface()
        {
            // The control itself serves as the live operation interface.
            return this;
        }
    }
}
