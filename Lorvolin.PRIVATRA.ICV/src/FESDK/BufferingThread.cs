/*
 * Runs a background worker that copies recorder files not yet buffered, as listed in a
 * VideoFileTransferProgress, into a local folder one at a time. It records each file's buffer
 * state and keeps a map from recorder path to local path. SetBufferingInfo configures the folder
 * and space limits and starts or wakes the worker. Suspend, Restart, BufferingNotify and Dispose
 * steer it through volatile flags and an auto-reset event, and the worker also rescans every
 * second. Before each file, free space and buffer size are checked, optionally deleting the oldest
 * local files. A failed check marks buffering as closed and ends the pass.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

using Lorvolin.PRIVATRA.ICV.SDK;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.Utility;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// HDDバッファリングスレッド
    /// 録画器のファイルリスト(VideoFileTransferProgress)のうち未バッファのファイルを
    /// バッファリングフォルダへダウンロードし、ファイル毎のバッファ状態を更新する。
    /// </summary>
    internal class BufferingThread : IDisposable
    {
        /// <summary>
        /// None between passes, Buffering once a file has been started in the current pass, End
        /// after Dispose.
        /// </summary>
        public enum BufferingThreadStatus
        {
            /// <summary>バッファリングしていない</summary>
            None,
            /// <summary>バッファリング中</summary>
            Buffering,
            /// <summary>スレッド終了</summary>
            End,
        }

        /// <summary>閾値・上限の単位(GB)</summary>
        private const long SpaceUnit = 1024L * 1024L * 1024L;

        /// <summary>
        /// Handed to each DownloadThread and used for callbacks and upload dispatch. The progress
        /// object supplies the file list and receives the per-file state changes.
        /// </summary>
        private IVpuControl vpuControl;
        private IICVActiveXAPI inCarVideoX;
        private string actXKey;
        private VideoFileTransferProgress videoProgress;
        private FileTransfer videoTransfer;

        private Thread thread;
        /// <summary>
        /// Auto-reset event: each Set wakes the worker once. Without a Set, the worker still wakes
        /// after the one-second timeout in Run.
        /// </summary>
        private AutoResetEvent wakeup = new AutoResetEvent(false);
        private object lockObj = new object();
        /// <summary>
        /// The running download, kept so that other threads can stop it. It is null between files.
        /// </summary>
        private DownloadThread download;
        /// <summary>
        /// Written by caller threads and read by the worker between steps. closing is set by the
        /// worker when a space check fails, and cleared by SetBufferingInfo or a forced Restart.
        /// </summary>
        private volatile bool threadEnd;
        private volatile bool suspended;
        private volatile bool closing;
        private volatile bool checkingHashKey;

        /// <summary>
        /// Free-space threshold and buffer limit are in GB and are multiplied by SpaceUnit. A limit
        /// of zero or less means no limit.
        /// </summary>
        private int freeSpaceThreshold;
        private int bufferSpaceLimit;
        private bool deleteOld;

        /// <summary>バッファ済みファイル(録画器パス→HDDパス)</summary>
        private Dictionary<string, string> hddFileList = new Dictionary<string, string>();

        public BufferingThread(IVpuControl control, IICVActiveXAPI activeX, string actXKey, VideoFileTransferProgress videoProgress, FileTransfer videoTransfer)
        {
            this.vpuControl = control;
            this.inCarVideoX = activeX;
            this.actXKey = actXKey;
            this.videoProgress = videoProgress;
            this.videoTransfer = videoTransfer;
            this.ThreadStatus = BufferingThreadStatus.None;
        }

        /// <summary>HDDバッファリングを使用するか</summary>
        public bool UseHDDBuffering { get; private set; }

        /// <summary>バッファリングフォルダ</summary>
        public string HddBufferingPath { get; private set; }

        /// <summary>バッファリング中の録画器ファイル</summary>
        public string CurrentFile { get; private set; }

        public BufferingThreadStatus ThreadStatus { get; private set; }

        /// <summary>
        /// バッファリング情報を設定し、使用する場合はスレッドを起動して(一時停止中なら再開して)バッファリングさせる
        /// </summary>
        public ResultCode SetBufferingInfo(bool useHDDBuffering, string hddBufferingFolder, int freeSpaceThreshold, int bufferSpaceLimit, bool delete)
        {
            // A folder is required only when buffering is switched on; switching it off with an
            // empty folder is accepted.
            if (useHDDBuffering && string.IsNullOrEmpty(hddBufferingFolder))
            {
                return ResultCode.InvalidArgument;
            }
            try
            {
                if (useHDDBuffering && !Directory.Exists(hddBufferingFolder))
                {
                    Directory.CreateDirectory(hddBufferingFolder);
                }
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return ResultCode.Error;
            }

            this.HddBufferingPath = hddBufferingFolder;
            this.freeSpaceThreshold = freeSpaceThreshold;
            this.bufferSpaceLimit = bufferSpaceLimit;
            this.deleteOld = delete;
            // Reconfiguring reopens buffering that earlier space checks had closed.
            this.closing = false;
            this.UseHDDBuffering = useHDDBuffering;

            if (useHDDBuffering)
            {
                // A thread is created only if none exists or the previous one has ended, so
                // repeated calls share one worker.
                if (this.thread == null || !this.thread.IsAlive)
                {
                    this.threadEnd = false;
                    this.thread = new Thread(Run);
                    this.thread.Name = "HDD Buffering Thread (FESDK)";
                    this.thread.IsBackground = true;
                    this.thread.Start();
                }
                // suspended is cleared before the event is set; otherwise the woken worker would
                // skip the pass.
                this.suspended = false;
                this.wakeup.Set();
            }
            else
            {
                // Switching buffering off only suspends: the current download is stopped, and the
                // thread stays alive, idling on the event.
                this.Suspend();
            }
            return ResultCode.Success;
        }

        /// <summary>
        /// 録画器ファイルのバッファ先パスを返す(バッファしていなければnull)
        /// </summary>
        public string GetPath(string file)
        {
            lock (this.lockObj)
            {
                string path;
                // Exact-key lookup with the dictionary's default comparer, unlike the
                // case-insensitive comparisons used elsewhere in this class.
                return this.hddFileList.TryGetValue(file, out path) ? path : null;
            }
        }

        /// <summary>バッファリングを一時停止する(ダウンロード中のファイルは中断)</summary>
        public void Suspend()
        {
            this.suspended = true;
            this.stopDownload();
        }

        /// <summary>バッファリングを再開する</summary>
        public void Restart(bool force)
        {
            if (force)
            {
                this.closing = false;
            }
            this.suspended = false;
            this.wakeup.Set();
        }

        /// <summary>
        /// アップロード状態の通知(FileUpload: true=アップロード受付, false=アップロード終了)。
        /// アップロード終了時はファイルリストが変わるため、バッファリングを再開させる
        /// </summary>
        public void BufferingNotify(NotifyCode code, params object[] param)
        {
            // Only a FileUpload notification whose first parameter is a boxed false (upload ended)
            // wakes the worker. false.Equals rejects null and non-bool values.
            if (NotifyCode.FileUpload == code && param != null && param.Length > 0 && false.Equals(param[0]))
            {
                this.wakeup.Set();
            }
        }

        /// <summary>全ファイルのバッファ状態を変更する</summary>
        public void ChangeBufferingStatusAll(VideoFileTransferProgress.FileInformation.HddBufferingStatus status)
        {
            foreach (VideoFileTransferProgress.FileInformation info in this.videoProgress.GetFileListAll())
            {
                this.videoProgress.ChangeBufferStateAll(info, status);
            }
        }

        /// <summary>バッファリングフォルダのファイルを全て削除する</summary>
        public void DeleteAllFiles(string hddBufferingFolder)
        {
            // Suspending first asks an active download to stop before the map and folder are
            // emptied. The worker stays suspended until Restart or SetBufferingInfo.
            this.Suspend();
            lock (this.lockObj)
            {
                this.hddFileList.Clear();
            }
            if (!string.IsNullOrEmpty(hddBufferingFolder) && Directory.Exists(hddBufferingFolder))
            {
                DirFileUtil.DeleteDirectoryContents(hddBufferingFolder);
            }
        }

        /// <summary>指定ファイルをダウンロード中ならその終了を待つ</summary>
        public void WaitForStopDownloadingFile(string file)
        {
            // The comparison ignores case. When CurrentFile is null, nothing is buffering and the
            // comparison never matches a non-null file.
            if (file != null && string.Compare(file, this.CurrentFile, true) == 0)
            {
                this.stopDownload();
            }
        }

        /// <summary>HDDパスのファイルをバッファ済みリストから外す</summary>
        public void RemoveHddFileList(string hddFile)
        {
            lock (this.lockObj)
            {
                // Keys are copied to a list first, because removing entries while enumerating the
                // dictionary would throw.
                foreach (string key in this.hddFileList.Where(item => string.Compare(item.Value, hddFile, true) == 0).Select(item => item.Key).ToList())
                {
                    this.hddFileList.Remove(key);
                }
            }
        }

        /// <summary>完了カスタムヘッダー部 / HashKeyチェックの終了を待つ</summary>
        public void WaitForStopCheckHashKey()
        {
            // Polls every 10 ms while the worker is verifying a downloaded file; returns at once
            // if no check is running.
            while (this.checkingHashKey)
            {
                Thread.Sleep(10);
            }
        }

        public bool IsFinishedCheckHashKey()
        {
            return !this.checkingHashKey;
        }

        /// <summary>空き容量・バッファ上限によりバッファリングを締め切ったか</summary>
        public bool IsClosingBuffering()
        {
            return this.closing;
        }

        public void Dispose()
        {
            // threadEnd is set before the wakeup so the worker leaves its loop instead of starting
            // another pass. Join waits at most 5 seconds.
            this.threadEnd = true;
            this.stopDownload();
            this.wakeup.Set();
            if (this.thread != null)
            {
                this.thread.Join(5000);
                this.thread = null;
            }
            this.ThreadStatus = BufferingThreadStatus.End;
        }

        private void stopDownload()
        {
            // The field is copied to a local because the worker may set it to null between the
            // check and the call.
            DownloadThread tmp = this.download;
            if (tmp != null)
            {
                tmp.Stop();
            }
        }

        private void Run()
        {
            while (!this.threadEnd)
            {
                // Returns on a Set or after at most 1 second, so the list is rescanned roughly
                // once a second even without notifications.
                this.wakeup.WaitOne(1000);
                if (this.threadEnd || this.suspended || !this.UseHDDBuffering)
                {
                    continue;
                }
                try
                {
                    this.bufferFiles();
                    // Buffering stays set only if a file was started in this pass, so pending
                    // uploads are dispatched only after a pass that downloaded something.
                    bool buffered = (this.ThreadStatus == BufferingThreadStatus.Buffering);
                    this.ThreadStatus = BufferingThreadStatus.None;
                    this.CurrentFile = null;

                    // バッファリング中に受けてスタックされたアップロード要求を、バッファリングを終えたところで振り分ける
                    BECommunication beComm = buffered ? this.vpuControl.BEComm : null;
                    if (beComm != null && beComm.uploadStack != null)
                    {
                        beComm.DispatchUpload(true);
                    }
                }
                catch (Exception ex)
                {
                    this.ThreadStatus = BufferingThreadStatus.None;
                    this.CurrentFile = null;
                    ICVApplication.AppLogger.Error(ex);
                }
            }
        }

        /// <summary>未バッファのファイルを順にダウンロードする</summary>
        private void bufferFiles()
        {
            foreach (VideoFileTransferProgress.FileInformation info in this.videoProgress.GetFileListAll())
            {
                // ToList takes a snapshot, so state changes made during the loop do not disturb
                // the enumeration.
                foreach (string file in info.HddBufStatusList.Where(item => item.Value == VideoFileTransferProgress.FileInformation.HddBufferingStatus.No).Select(item => item.Key).ToList())
                {
                    if (this.threadEnd || this.suspended || !this.UseHDDBuffering)
                    {
                        return;
                    }
                    // Checked before every file, so a pass can stop partway through the list.
                    if (!this.checkSpace())
                    {
                        this.closing = true;
                        return;
                    }
                    this.ThreadStatus = BufferingThreadStatus.Buffering;
                    this.CurrentFile = file;

                    string path = Path.Combine(this.HddBufferingPath, file);
                    this.download = new DownloadThread(this.vpuControl, this.inCarVideoX, this.actXKey, null);
                    ResultCode rc = this.download.Start(new string[] { file }, this.HddBufferingPath);
                    // Dispose and clearing follow Start directly, so the field is non-null only
                    // during that call.
                    this.download.Dispose();
                    this.download = null;
                    // After a suspend or shutdown, the file's state is not updated and stays No,
                    // so a later pass retries it.
                    if (this.suspended || this.threadEnd)
                    {
                        return;
                    }

                    // 完了カスタムヘッダー部 / HashKeyチェック: 録画器のサイズと一致するか
                    this.checkingHashKey = true;
                    VideoFileTransferProgress.FileInformation.HddBufferingStatus status = VideoFileTransferProgress.FileInformation.HddBufferingStatus.Error;
                    try
                    {
                        FileInfo fi = new FileInfo(path);
                        long size = info.GetFileSize(file);
                        // A negative recorder size skips the length comparison. Example: recorder
                        // size 1,048,576 and local length 1,048,000 give Error, and no map entry
                        // is added.
                        if (ResultCode.Success == rc && fi.Exists && (size < 0 || fi.Length == size))
                        {
                            status = VideoFileTransferProgress.FileInformation.HddBufferingStatus.Yes;
                            lock (this.lockObj)
                            {
                                this.hddFileList[file] = path;
                            }
                        }
                    }
                    finally
                    {
                        this.checkingHashKey = false;
                    }

                    // The callback fires only when the progress object reports that the state
                    // actually changed.
                    if (this.videoProgress.ChangeBufferState(file, status))
                    {
                        this.vpuControl.Callback(NotifyCode.FileUpload, ResultCode.ChangeBufferStatus, file, status);
                    }
                }
            }
        }

        /// <summary>空き容量閾値・バッファ上限(GB)を満たすか。上限超過時、削除指定なら古いものから削除する</summary>
        private bool checkSpace()
        {
            // The drive is taken from the full path, so a relative folder is resolved against the
            // current directory.
            DriveInfo drive = new DriveInfo(Path.GetPathRoot(Path.GetFullPath(this.HddBufferingPath)));
            // The int threshold is widened to long by SpaceUnit, so it does not overflow. Example:
            // threshold 10 requires 10,737,418,240 bytes free; with 8 GB free the pass closes.
            if (drive.AvailableFreeSpace < this.freeSpaceThreshold * SpaceUnit)
            {
                return false;
            }
            if (this.bufferSpaceLimit <= 0)
            {
                return true;
            }
            // Includes subfolders, ordered oldest last-write time first, so deletion removes the
            // oldest files.
            List<FileInfo> files = new DirectoryInfo(this.HddBufferingPath).GetFiles("*", SearchOption.AllDirectories).OrderBy(item => item.LastWriteTimeUtc).ToList();
            long used = files.Sum(item => item.Length);
            // Reaching the limit exactly counts as over it. Example: limit 2 GB with files of 1 GB
            // (oldest) and 1.5 GB: deleting the 1 GB file leaves 1.5 GB, and the check returns
            // true. With deleteOld off, it returns false instead.
            while (used >= this.bufferSpaceLimit * SpaceUnit)
            {
                if (!this.deleteOld || files.Count == 0)
                {
                    return false;
                }
                used -= files[0].Length;
                DirFileUtil.DeleteFile(files[0].FullName);
                // Drops map entries that point at the deleted file, so GetPath stops returning it.
                this.RemoveHddFileList(files[0].FullName);
                files.RemoveAt(0);
            }
            return true;
        }
    }
}
