/*
 * Coordinates uploads for the backend connection: it decides from recorder and buffering status
 * when to rebuild the video file list, pauses buffering and the hash-key check, and holds one
 * pending upload so it can be replayed later. StackUpload records the first upload type and the
 * latest arguments. DispatchUpload replays them through the auto-upload handler or
 * StartFileUploadMain, and clears the pending type only once the buffering thread has ended.
 * Nested helpers run a single-file download from a given position, limit UDP search notifications
 * per IP address, and filter file names. Other members copy camera hardware info, forward
 * route-update notifications and decrypt AES files in place through a temporary file.
 */
using System;
using System.Collections;
using System.Linq;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Net.Sockets;

using Lorvolin.PRIVATRA.ICV.SDK;
using Lorvolin.PRIVATRA.ICV.NETWORK;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.VPURouteUpdateFE;

using BESDK.Utility;
using Lorvolin.PRIVATRA.ICV.Encryptions;
using Lorvolin.PRIVATRA.ICV.Utility;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    using Marshal = System.Runtime.InteropServices.Marshal;

    public partial class BECommunication
        : FEDisposable
        , IBECommunication
    {
        public delegate bool ResultApplicationUpdateDelegater(bool force, string dir, string file);

        /// <summary>
        /// Rebuilds the file list only when the recorder state allows it. If any status query
        /// fails, the error is logged and the list is left untouched. In both branches the rebuild
        /// is skipped while a file upload or an auto upload is running, and isFinishedUpdateList
        /// takes the result of UpdateFileList.
        /// </summary>
        private void updateFileList()
        {
            ResultCode retcode = ResultCode.Success;

            // ステータス取得
            RecorderStatus recorderStatus;
            // The buffering thread's HDD flag becomes ON or OFF here and is passed to every
            // UpdateFileList call below.
            VideoFileTransferProgress.FileInformation.HddBufferingStatus vpuHDDBuffering = (bufferingThread.UseHDDBuffering == true)
                ? VideoFileTransferProgress.FileInformation.HddBufferingStatus.ON : VideoFileTransferProgress.FileInformation.HddBufferingStatus.OFF;

            retcode = vpuControl.GetRecorderStatus(out recorderStatus);
            if (ResultCode.Success != retcode)
            {
                ICVApplication.AppLogger.Error(retcode.ToString());
                return;
            }

            // Defaults to true. When upload during recording is off, a VPU at or below Ver25 in
            // live mode therefore returns early below without querying the buffering status.
            bool bufferingStatusOff = true;
            if (SwitchValueDefaultOff.On == vpuControl.GetUploadDuringRec())
            {
                string bufferingStatus = null;
                retcode = vpuControl.RequestCommand.VSGetBufferingStatus(out bufferingStatus);
                if (ResultCode.Success != retcode)
                {
                    ICVApplication.AppLogger.Error(retcode.ToString());
                    return;
                }

                // The match is exact and case-sensitive, so any other reply, including null,
                // counts as buffering being on.
                bufferingStatusOff = ("OFF" == bufferingStatus);
            }

            // The comparison means the VPU version is at or below Ver25 in enum order. For
            // example, with upload during recording off and a VPU newer than Ver25, control goes
            // to the sequential branch, which rebuilds only in the Upload state.
            if ((SwitchValueDefaultOff.On == vpuControl.GetUploadDuringRec()) ||
                (VpuType.Ver25 >= vpuControl.GetVpuVersion()))
            {
                // ライブモードで、HTCP_FS_UPLOAD_REMOTE == OFF の場合、ファイルリストを取得しない
                if ((InternalMode.LIVE_MODE == vpuControl.GetMode()) &&
                    bufferingStatusOff)
                {
                    return;
                }

                // ファイルリストを作成
                // 録画中、再生中フラグはライブモードによる録画再生中を表すため、ライブモードによる録画再生中のみファイル一覧作成を許可する。
                if (RecorderStatus.Live == recorderStatus ||
                    RecorderStatus.PostRecording == recorderStatus ||
                    RecorderStatus.Recording == recorderStatus)
                {
                    if (!IsFileUploading() && !vpuControl.IsAutoUploading)
                        isFinishedUpdateList = videoProgress.UpdateFileList(vpuControl, inCarVideoX, actXKey, vpuHDDBuffering);
                }
            }
            else
            {
                // シーケンシャルモードで、再生中フラグが有効な時、ファイルリストを作成
                if (RecorderStatus.Upload == recorderStatus &&
                    !IsFileUploading() && !vpuControl.IsAutoUploading)
                {
                    isFinishedUpdateList = videoProgress.UpdateFileList(vpuControl, inCarVideoX, actXKey, vpuHDDBuffering);
                }
            }
        }

        public enum SSDPasswordReceiveStatus
        {
            None,
            FirstReceive,
            ReReceive,
        }

        /// <summary>
        /// バッファリングを一時停止する
        /// </summary>
        /// <remarks>
        /// モニタ期間中に発生するタイマー処理に当たらないように、一時停止を行う。
        /// 以下の処理動作時に、バッファリングが一時動作すると
        /// 主にVPUファイルの操作で不都合が生じるので、事前に制御を行う。
        /// [HTCP_RESOURCE_RANGE]録画切り単位指定（時間単位指定）
        /// [HTCP_FS_IMPORT_FILES]ファイルインポート
        /// [HTCP_FS_DELETE_FILES]ファイル削除
        /// </remarks>
        public ResultCode StopBuffering()
        {
            // If CheckDispose(true) fails, an empty error is logged and Error is returned without
            // suspending anything.
            if (!CheckDispose(true))
            {
                ICVApplication.AppLogger.Error("");
                return ResultCode.Error;
            }

            // Suspension happens only for Frontend clients whose VPU reports UR. All other cases
            // also return Success, so the result does not show whether buffering was paused.
            if ((ClientType.Frontend == vpuControl.GetClientType()) &&
                 (vpuControl.GetVpuUR()))
            {
                bufferingThread.Suspend();
            }

            return ResultCode.Success;
        }

        /// <summary>
        /// 完了カスタムヘッダー部 / HashKeyチェック処理停止
        /// </summary>
        public void StopCheckHashKey()
        {
            if (!CheckDispose(true))
            {
                ICVApplication.AppLogger.Error("");
                return;
            }

            // Only Frontend clients with GetVpuUR true reach WaitForStopCheckHashKey. Otherwise
            // the method returns at once.
            if ((ClientType.Frontend == vpuControl.GetClientType()) &&
                 (vpuControl.GetVpuUR()))
            {
                bufferingThread.WaitForStopCheckHashKey();
            }
            return;
        }

        /// <summary>
        /// Uploadスタック処理
        /// FrontEndログ採り期間中のUpload要求を受けた場合、HTCP_STATEチェックを行った後にUpload処理をキューイングする。
        /// </summary>
        /// <param name="uploadStack"></param>
        /// <param name="param"></param>
        /// <remarks>
        /// 完了カスタムヘッダー部 / Hashキー取得処理防止のため、一旦ここに来ればFrontEndログ採りを抜けるのを待つ。
        /// なお、使用する際はUploadStack関連の処理及びuploadArgStackの値を使用する前に
        /// StopCheckHashKey()を呼び出す。
        /// </remarks>
        private void StackUpload(UploadType? uploadStack, params object[] param)
        {
            // Only the first stacked type is kept while one is pending. A later call leaves the
            // type as it is but replaces the arguments, so DispatchUpload pairs the first type
            // with the most recent arguments.
            if (this.uploadStack == null)
            {
                this.uploadStack = uploadStack;

                // チェック終了通知
                if (!bufferingThread.IsFinishedCheckHashKey())
                {
                    // The GUI gets true only when the first request is stacked and the hash-key
                    // check has not finished. DispatchUpload sends the matching false when asked
                    // to notify.
                    vpuControl.GUINotify(NotifyCode.FileUpload
                        , ResultCode.ChangeCheckHashKeyStatus
                        , true);
                }
            }

            uploadArgStack = new object[param.Length];
            // The array is kept by reference, and its layout must match what DispatchUpload casts:
            // sender and ReceiveNetEventArgs for Auto, or StreamFiles[], string and int for every
            // other type.
            uploadArgStack = param;
        }

        /// <summary>
        /// UploadStack処理振分
        /// 自動Uploadの場合は udpReceiveDataHanderWrapper を、それ以外は StartFileUploadMain を呼び出す。
        /// バッファリングが停止していればUploadStackを解除する。
        /// </summary>
        public void DispatchUpload(bool guiNotify)
        {
            // With nothing stacked there is no GUI notification and no replay.
            if (uploadStack == null)
            {
                return;
            }

            // Any exception from the replay, including a failed cast of the stacked arguments, is
            // logged and swallowed. In that case the stack is not cleared.
            try
            {
                if (guiNotify)
                {
                    vpuControl.GUINotify(NotifyCode.FileUpload
                    , ResultCode.ChangeCheckHashKeyStatus
                    , false);
                }

                // Unless the buffering thread has reached End after the replay, uploadStack stays
                // set, so a later DispatchUpload replays the same request again.
                if (UploadType.Auto == uploadStack)
                {
                    udpReceiveDataHanderWrapper(uploadArgStack[0], (ReceiveNetEventArgs)uploadArgStack[1]);
                }
                else
                {
                    StartFileUploadMain((StreamFiles[])uploadArgStack[0], (string)uploadArgStack[1], (int)uploadArgStack[2]);
                }

                // WaitForCheckedHashKeyEnd中にバッファリングが停止していたら (End == ThreadStatus)
                if (BufferingThread.BufferingThreadStatus.End == bufferingThread.ThreadStatus)
                {
                    // スタック解除
                    uploadStack = null;
                }
            }
            catch (Exception ee)
            {
                ICVApplication.AppLogger.Error(ee.ToString());
            }
        }

        /// <summary>
        /// Returns false without changing state when the buffering thread has no path for the file.
        /// Otherwise it checks the file against the directory of that path.
        /// </summary>
        private bool ChkBufferingCondition(string file)
        {
            string path = bufferingThread.GetPath(file);
            if (String.IsNullOrEmpty(path))
            {
                return false;
            }

            if (videoProgress.CheckBufferingStatus(file, Path.GetDirectoryName(path)))
            {
                return true;
            }
            else
            {
                // On a failed check the file is marked Error. The ChangeBufferStatus callback
                // fires only when ChangeBufferState returns true, and the method returns false
                // either way.
                if (videoProgress.ChangeBufferState(file, VideoFileTransferProgress.FileInformation.HddBufferingStatus.Error))
                {
                    vpuControl.Callback(NotifyCode.FileUpload
                        , ResultCode.ChangeBufferStatus
                        , file
                        , VideoFileTransferProgress.FileInformation.HddBufferingStatus.Error);
                }

                return false;
            }
        }

        public void ClearFileList()
        {
            // Only Frontend clients clear the list; for other client types this does nothing.
            if (ClientType.Frontend == vpuControl.GetClientType())
            {
                videoProgress.ClearFileList(true);
            }
        }

        public bool CheckFilePath(string file)
        {
            return VideoFileTransferProgress.CheckFilePath(file);
        }

        public string GetFileKey(string file)
        {
            return VideoFileTransferProgress.GetFileKey(file);
        }

        public void SetHavingServerForAuth(bool flag)
        {
            isHavingServerAddressForAuth = flag;
        }

        public string GetVPUMacAddress()
        {
            return vpuMacAddress;
        }

        private delegate void DownloadingVideoHandler(object sender, ReceiveNetEventArgs e);
        /// <summary>
        /// Runs at most one DownloadThread at a time. Init validates and stores the file list, the
        /// transfer object and the target directory. Start stops any previous download, finds the
        /// list entry by file name, deletes its local copy and downloads only that entry. The
        /// callback answers transfer-start notifications with the position given to Start.
        /// </summary>
        private class DownloadingVideo : IDisposable
        {
            private FileTransfer fileTransfer;
            private DownloadThread handle;
            private IVpuControl vpuControl;
            private Lorvolin.PRIVATRA.ICV.SDK.IICVActiveXAPI inCarVideoX;
            private string actXKey;
            private string[] list;
            private string localPath;
            private long pos;
            private NotifyDelegate NotifyDelegateWrapper;

            public DownloadingVideo(IVpuControl vpuControl
                , Lorvolin.PRIVATRA.ICV.SDK.IICVActiveXAPI inCarVideoX
                , string actXKey)
            {
                this.actXKey = actXKey;
                this.vpuControl = vpuControl;
                this.inCarVideoX = inCarVideoX;
                NotifyDelegateWrapper = new NotifyDelegate(cbVideoDownloading);
            }

            public void Dispose()
            {
                // Disposing only stops the current download. The stored list and transfer stay as
                // they are.
                Stop();
            }

            public object cbVideoDownloading(NotifyCode code, params object[] param)
            {
                // Stop clears handle first, so notifications arriving from a stopped or stopping
                // thread return null here.
                if (handle == null)
                    return null;

                object ret = null;
                if (code == NotifyCode.Importing &&
                    ResultCode.StartFileListTransfer != (ResultCode)param[0])
                {
                    // For Importing notifications other than StartFileListTransfer,
                    // StartFileTransfer returns the stored position as a boxed long, while End,
                    // Complete and Abort return null.
                    if (ResultCode.StartFileTransfer == (ResultCode)param[0])
                    {
                        ret = pos;
                    }
                    else if ((ResultCode.EndFileTransfer == (ResultCode)param[0]) ||
                             (ResultCode.CompleteFileTransfer == (ResultCode)param[0]) ||
                             (ResultCode.AbortFileTransfer == (ResultCode)param[0]))
                    {
                        return null;
                    }
                    else
                    {
                        // Any other Importing result stops the FileTransfer given to Init through
                        // StopChgLiveModeNotNotifyAbort(true). Non-Importing codes fall through
                        // and return null.
                        fileTransfer.StopChgLiveModeNotNotifyAbort(true);
                    }
                }

                return ret;
            }

            public ResultCode Init(string[] list
                , string localPath
                , FileTransfer fileTransfer)
            {
                // Returns InvalidArgument for a null or empty list, a null transfer, or a
                // directory that does not exist, and stores nothing in that case. Directory.Exists
                // returns false for null, so a null path is rejected too.
                if (list == null)
                    return ResultCode.InvalidArgument;
                if (list.Length == 0)
                    return ResultCode.InvalidArgument;
                if (fileTransfer == null)
                    return ResultCode.InvalidArgument;
                if (!Directory.Exists(localPath))
                    return ResultCode.InvalidArgument;
                this.list = list;
                this.fileTransfer = fileTransfer;
                this.localPath = localPath;
                return ResultCode.Success;
            }

            public ResultCode Start(string file, long pos)
            {
                // The previous download is stopped even if the lookup below then fails with
                // InvalidArgument.
                Stop();
                string find = null;
                if (list != null)
                {
                    foreach (string item in list)
                    {
                        // Only file names are compared, case-sensitively, and the first match
                        // wins. For example, "C:\in\A.av" matches the entry "cam1\A.av", and that
                        // entry is what gets deleted and downloaded.
                        if (String.Compare(Path.GetFileName(item), Path.GetFileName(file)) == 0)
                        {
                            find = item;
                            break;
                        }
                    }
                }
                if (String.IsNullOrEmpty(find))
                    return ResultCode.InvalidArgument;
                DirFileUtil.DeleteFile(Path.Combine(localPath, find));
                this.pos = pos;
                handle = new DownloadThread(vpuControl
                    , inCarVideoX
                    , actXKey
                    , cbVideoDownloading);

                // The download starts asynchronously with just the matched entry, and Start
                // returns Success without waiting for it.
                handle.AsyncStart(new string[] { find }, localPath);

                return ResultCode.Success;
            }

            public ResultCode Stop()
            {
                // handle is cleared before the old thread is stopped so its callbacks are ignored
                // during teardown. Errors from Stop or Dispose are swallowed, and the result is
                // always Success.
                DownloadThread tmp = handle;
                handle = null;
                try
                {
                    if (tmp != null)
                    {
                        tmp.Stop();
                        tmp.Dispose();
                    }
                    tmp = null;
                }
                catch
                {
                }
                return ResultCode.Success;
            }
        }

        private class AutoUploadThreadArgs
        {
            public object sender;
            public ReceiveNetEventArgs e;
        }

        private static class PredicteUtl
        {
            /// <summary>
            /// Shared static state: EqualString compares against whatever was last assigned here,
            /// for every caller.
            /// </summary>
            public static string CompareString;

            public static bool ExtructAVFiles(string str)
            {
                // True whenever ".av" occurs anywhere in the string, so "clip.avi" and "x.av.bak"
                // both pass.
                if (str.LastIndexOf(".av") == -1)
                {
                    return false;
                }
                return true;
            }

            public static bool EqualString(string str)
            {
                // Plain string equality, so a null argument matches only a null CompareString.
                if (!(str == CompareString))
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Sends a search notification over UDP to each IP address at most once per interval.
        /// lastDate maps each address to the tick count of its last successful send, and every
        /// access to it is locked on the table itself.
        /// </summary>
        private class UpdateSearchFE : IDisposable
        {
            private BECommunication beCom;

            private IUdpCom udp;
            private Hashtable lastDate = new Hashtable();
            private TimeSpan interval;
            private ICVLoggingForFE log;

            public UpdateSearchFE(BECommunication beCom, int interval)
            {
                this.beCom = beCom;
                log = FESDK.GetLogging();
                // The interval is taken in milliseconds.
                this.interval = new TimeSpan(0, 0, 0, 0, interval);
            }
            public void Dispose()
            {
                try
                {
                    if (udp != null)
                    {
                        udp.Close();
                        udp.Dispose();
                        udp = null;
                    }
                    Reset();
                    // After this, locking on the null table throws, so Reset silently does nothing
                    // and NotifyToBES returns Error.
                    lastDate = null;
                }
                catch { }
            }
            public void Reset()
            {
                try
                {
                    lock (lastDate)
                    {
                        lastDate.Clear();
                    }
                }
                catch { }
            }
            /// <summary>
            /// For an address seen for the first time, the stored value is null, so it sends at
            /// once. Example with a 5000 ms interval: last send at tick 1000, a call at 4000 gives
            /// a diff of 3000 and returns Success without sending, while a call at 7000 sends.
            /// </summary>
            public ResultCode NotifyToBES(string ipaddress)
            {
                try
                {
                    lock (lastDate)
                    {
                        if (!lastDate.Contains(ipaddress))
                            lastDate.Add(ipaddress, null);

                        TimeSpan? span = null;
                        if (lastDate[ipaddress] != null)
                        {
                            // Masking with Int32.MaxValue keeps ticks non-negative. After the
                            // counter wraps, now can be smaller than past, the diff is negative,
                            // span stays null and the notification is sent immediately.
                            int now = Environment.TickCount & Int32.MaxValue;
                            int past = (int)lastDate[ipaddress];
                            int diff = now - past;
                            if (diff >= 0)
                            {
                                span = new TimeSpan(0, 0, 0, 0, diff);
                            }
                        }

                        if (span == null || interval <= span)
                        {
                            if (udp == null)
                                udp = CreateNetworkInstance.CreateUdpCom();
                            // With ten or more sends still pending, it returns busy without
                            // recording a time, so the next call tries again.
                            if (udp.AsyncDoingCount >= 10)
                                return ResultCode.ErrorGenericBusy;
                            HardwareInfo hwinfo = new HardwareInfo("VPU", beCom.VPUMacAddress);
                            beCom.SetVPUInfo(ref hwinfo);
                            SendDataPack pack = new SendDataPack(1, 1, new UpdateSearchInfo { hdInfo = hwinfo, obj = null });
                            // A failed send throws into the catch below, which closes the UDP
                            // object and returns Error. The next call then creates a new one.
                            if (!(NTErrorUtl.IsSuccess(udp.SendDataAsync(ref pack, ipaddress, beCom.PortInformation.SearchFE))))
                                throw new Exception();
                            ICVApplication.AppLogger.Info("Notify for searching FE. / {0} {1}" , ipaddress, System.DateTime.Now.ToString());
                            // The timestamp is recorded only after the send call succeeded.
                            lastDate[ipaddress] = Environment.TickCount & Int32.MaxValue;
                        }
                    }
                    return ResultCode.Success;
                }
                catch
                {
                    if (udp != null)
                    {
                        udp.Close();
                        udp.Dispose();
                        udp = null;
                    }
                    return ResultCode.Error;
                }
            }
            protected void SendCallback(IAsyncResult ar)
            {
                try
                {
                    // Ends the asynchronous send on the UdpClient carried in AsyncState and closes
                    // that client, ignoring any error.
                    UdpClient u = (UdpClient)ar.AsyncState;
                    u.EndSend(ar);

                    u.Close();
                }
                catch { }
            }
        }

        public void StartVpuRouteUpdate(string feIpAddress)
        {
            // Each call replaces the previous updater. It passes the file version of the running
            // executable and the update-result delegate.
            vpuRouteUpdaterFE =
                new VPURouteUpdaterFE(vpuControl, feIpAddress, FileVersionInfo.GetVersionInfo(Application.ExecutablePath).FileVersion, resultApplicationUpdateDelegate);
            vpuRouteUpdaterFE.execute(true);
        }
        
        public void VpuRouteUpdateNotify(NotifyCode code, params object[] param)
        {
            // Notifications are dropped until StartVpuRouteUpdate has created an updater.
            if (vpuRouteUpdaterFE != null)
                vpuRouteUpdaterFE.ReceiveNotify(code, param);
        }

        public TargetInfo GetTargetInfo()
        {
            TargetInfo targetInfo = null;
            if (vpuRouteUpdaterFE != null)
                targetInfo = vpuRouteUpdaterFE.GetTargetInfo();
            return targetInfo;
        }

        public bool IsNotifyFE()
        {
            return (notifyFE != null);
        }

        public void SetUpdateVersionInfo(ConfigApplication.UpdateVersionInfo updateVersion)
        {
            this.updateVersion = updateVersion;
        }

        private ResultCode updateFieldName(string newfile, string newVersion)
        {
            // Applies only to exactly Ver25; every other version returns Success without any
            // change.
            if (VpuType.Ver25 != vpuControl.GetVpuVersion())
                return ResultCode.Success;
            ResultCode result = vpuControl.GetConfigInterface().SetFieldName(newfile);
            if (result != ResultCode.Success)
                return result;
            // The stored version changes only after SetFieldName succeeded, so a failure keeps the
            // old version.
            FieldNameVersion = newVersion;
            return ResultCode.Success;
        }


        /// <summary>
        /// 製品情報 設定処理
        /// </summary>
        public void SetCameraInfo(SystemInfoVer25 SInfo, ref HardwareInfo info)
        {
            // Bounded by the length of info's camera array, so SInfo must have at least that many
            // entries. Six fields are copied for each camera.
            for(int i = 0; i < info.cameraHardwareInfo.Length; i++)
            {
                info.cameraHardwareInfo[i].port = SInfo.CameraHardwareInfo[i].port;
                info.cameraHardwareInfo[i].cameraModel = SInfo.CameraHardwareInfo[i].cameraModel;
                info.cameraHardwareInfo[i].fw1Version = SInfo.CameraHardwareInfo[i].fw1Version;
                info.cameraHardwareInfo[i].fw2Version = SInfo.CameraHardwareInfo[i].fw2Version;
                info.cameraHardwareInfo[i].fw1Filename = SInfo.CameraHardwareInfo[i].fw1Filename;
                info.cameraHardwareInfo[i].fw2Filename = SInfo.CameraHardwareInfo[i].fw2Filename;
            }
        }

        public void clearCameraInfo(ref HardwareInfo info)
        {
            // Resets each entry to port 0 and empty strings, keeping the array length.
            for (int i = 0; i < info.cameraHardwareInfo.Length; i++)
            {
                info.cameraHardwareInfo[i].port = 0;
                info.cameraHardwareInfo[i].cameraModel = "";
                info.cameraHardwareInfo[i].fw1Version = "";
                info.cameraHardwareInfo[i].fw2Version = "";
                info.cameraHardwareInfo[i].fw1Filename = "";
                info.cameraHardwareInfo[i].fw2Filename = "";
            }
        }

        public bool IsLastFile()
        {
            // Returns false when there is no current file information.
            if (videoProgress.GetCurrentFileInformation() == null)
            {
                return false;
            }

            // True when the next index would run past the list. With three files, index 2 gives 3
            // <= 3 and returns true, while index 1 returns false.
            if (videoProgress.GetCurrentFileInformation().FileList.Count() <= videoProgress.GetTransferCurrentFileIndex() + 1)
            {
                return true;
            }
            return false;

        }

        /// <summary>
        /// AESファイル復号用関数
        /// </summary>
        private void DecodeAesFile(string filename)
        {
            // Files that the config reports as plain officer lists are left as they are.
            if (vpuControl.GetConfigInterface().isPlainOfficerList(filename))
                return;

            // The temporary name goes beside the original: "C:\d\list.csv" decodes to
            // "C:\d\listtmp.csv".
            string filename_tmp = Path.GetFileNameWithoutExtension(filename) + "tmp";
            string filenamedec = Path.Combine(Path.GetDirectoryName(filename), filename_tmp) + Path.GetExtension(filename);
            try
            {
                // A negative decode result is logged and thrown. On success the decrypted copy
                // overwrites the original.
                if (AesEncryption.DecodeAesFile(filename, filenamedec) < 0)
                {
                    ICVApplication.AppLogger.Error("Failed to Decode AES File. src: {0}, dest: {1}", filename, filenamedec);
                    throw new Exception();
                }
                DirFileUtil.CopyFile(filenamedec, filename, true);
            }
            finally
            {
                // The temporary file is deleted whether decoding succeeded or not, and any
                // exception still reaches the caller afterwards.
                if (File.Exists(filenamedec))
                {
                    DirFileUtil.DeleteFile(filenamedec);
                }
            }
        }
    }
}
