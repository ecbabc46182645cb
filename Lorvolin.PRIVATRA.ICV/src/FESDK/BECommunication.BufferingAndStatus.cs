/*
 * Controls video HDD buffering, post-processes files received from the recorder, resolves local
 * version strings, cleans up transferred files, and copies recorder status into status reports. On
 * a file transfer, startOneFileTransferWithBuffering asks canContinueBuffering whether the
 * buffering thread's file can still serve the transfer; if not, it suspends buffering and starts a
 * direct download from the current offset, otherwise it restarts buffering. The sysInfo object and
 * the vpuVersion string are written by the periodic SetVPUInfo(SystemInfo, VpuType) under a lock
 * on sysInfo. The version lookups and the status methods read them under the same lock.
 */
namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    using System;
    using System.Collections;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Net;
    using System.Net.NetworkInformation;
    using System.Net.Sockets;
    using System.ServiceModel.Description;
    using System.Windows.Forms;
    using Lorvolin.PRIVATRA.ICV.APFW.Core;
    using Lorvolin.PRIVATRA.ICV.NETWORK;
    using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
    using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;
    using Lorvolin.PRIVATRA.ICV.SDK;
    using Lorvolin.PRIVATRA.ICV.Utility;

    /// <summary>
    /// BEとの通信を行うクラス
    /// 本クラスで実施する処理
    /// ・FEからの通信要求に対してBEに実行要求を行う
    /// 補足説明
    /// ・FE側1プロセス 対 BE側1プロセス で動作する場合、複数プロセスから要求が投げられるため
    /// 　本クラスのインスタンスも複数になりますが、FESDK.BECommunicationはシングルトンなため
    /// 　本クラス内にてBE通信ロック制御を行っています。
    /// ・FE側複数プロセス 対 BE側複数プロセス で動作する場合も
    /// 　本クラスのインスタンスは複数になりますが、FESDKはシングルトンで動作させるため
    /// 　本クラス内にてBE通信ロック制御を行っています
    /// </summary>
    public partial class BECommunication : FEDisposable, Lorvolin.PRIVATRA.ICV.FESDK.IBECommunication
    {
        /// <summary>
        /// ビデオを一つファイル転送する（スレッドを使用する）
        /// </summary>
        private void startOneFileTransferWithBuffering()
        {
            // The progress of videoTransfer supplies the byte offset that the direct download
            // resumes from.
            IFileTransferProgress fileProgress = this.videoTransfer.GetProgress();
            fileProgress.GetCurrentFile();
            // When buffering cannot continue, the transfer switches to a direct download of the
            // current file into the temporary folder.
            if (!this.canContinueBuffering())
            {
                // The progress holds a relative path with forward slashes, so they become
                // backslashes before combining; for example "cam1/a.mp4" becomes
                // tmpFolder\cam1\a.mp4.
                string curFile = this.videoProgress.GetCurrentFile().Replace('/', '\\');
                string uploadingPath = Path.Combine(this.tmpFolder, curFile);

                // Buffering is suspended and videoTransfer is pointed at the download path before
                // downloadVideo starts, so both do not write the same file.
                this.stopBuffering(uploadingPath);

                this.downloadVideo.Init(this.videoProgress.GetFileList(), this.tmpFolder, this.fileTransfer);
                // Resumes at the offset already reached by videoTransfer, so bytes already
                // transferred are not fetched again.
                this.downloadVideo.Start(uploadingPath, fileProgress.GetCurrentFileOffset());
            }
            else
            {
                // The buffered file is still usable, so the thread resumes and videoTransfer reads
                // through the HDD buffer again.
                this.restartBuffering();
            }
        }

        /// <summary>
        /// bufferingThreadから継続してファイルダウンロードできない理由がないかをチェックします。
        /// </summary>
        /// <returns>TRUE:bufferingThreadから継続可能/FALSE:bufferingThreadから継続不可</returns>
        private bool canContinueBuffering()
        {
            // A current file already marked as buffered on the HDD needs no further checks.
            if (this.videoProgress.GetCurrentFileBufferingStatus() ==
                    VideoFileTransferProgress.FileInformation.HddBufferingStatus.Yes)
            {
                return true;
            }
            // With no file in the buffering thread there is nothing to continue from.
            if (this.bufferingThread.CurrentFile == null)
            {
                return false;
            }
            VideoFileTransferProgress.FileInformation.UploadStatus status = this.videoProgress.GetContentsUploadStatus(this.bufferingThread.CurrentFile);
            // A file whose upload has finished is of no further use to the transfer.
            if (VideoFileTransferProgress.FileInformation.UploadStatus.Transferred == status)
            {
                return false;
            }
            // An upload that has not started can still be fed entirely from the buffer.
            if (VideoFileTransferProgress.FileInformation.UploadStatus.None == status)
            {
                return true;
            }

            int transferIndex = this.videoProgress.GetTransferCurrentFileIndex();
            int bufferIndex = this.videoProgress.GetFileIndex(this.bufferingThread.CurrentFile);
            // A buffered file earlier in the list than the one being transferred means the buffer
            // has fallen behind.
            if (bufferIndex < transferIndex)
            {
                return false;
            }
            else if (bufferIndex == transferIndex)
            {
                long transferOffset = this.videoTransfer.GetProgress().GetCurrentFileOffset();
                // At offset zero the transfer has read nothing yet, so any amount of buffered data
                // is usable.
                if (transferOffset == 0)
                {
                    return true;
                }
                else
                {
                    try
                    {
                        FileInfo info = new FileInfo(this.bufferingThread.CurrentFile);
                        // The buffered file must already hold at least as many bytes as were
                        // transferred; for example, offset 5000 with a 4000-byte file gives false.
                        if (!info.Exists || (info.Length < transferOffset))
                        {
                            return false;
                        }
                    }
                    catch
                    {
                        // Any failure to inspect the file counts as not continuable, so the caller
                        // falls back to direct download.
                        return false;
                    }
                }
            }

            // Reached when the buffered file is ahead of the transferred one, or is the same file
            // with enough bytes.
            return true;
        }

        /// <summary>
        /// ビデオダウンロード処理を中断する
        /// </summary>
        /// <param name="downloadingPath">ダウンロード中のファイルのパス</param>
        private void stopBuffering(string downloadingPath)
        {
            // Suspends rather than stops the thread, so restartBuffering can resume it later; the
            // two videoTransfer settings are changed together.
            this.bufferingThread.Suspend();
            this.videoTransfer.UseHddBuffering = false;
            this.videoTransfer.TmpUploadingPath = downloadingPath;
        }

        /// <summary>
        /// ビデオダウンロード処理を再開する
        /// </summary>
        private void restartBuffering()
        {
            // Undoes stopBuffering: it re-enables HDD buffering and clears the direct-download
            // path.
            this.bufferingThread.Restart(true);
            this.videoTransfer.UseHddBuffering = true;
            this.videoTransfer.TmpUploadingPath = null;
        }

        /// <summary>
        /// ビデオダウンロード処理を無効にする
        /// </summary>
        private void disableBuffering()
        {
            // Unlike stopBuffering, the buffering thread is left untouched and only videoTransfer
            // stops using it.
            this.videoTransfer.UseHddBuffering = false;
            this.videoTransfer.TmpUploadingPath = null;
        }

        /// <summary>
        /// 送信結果待合せ後の共通処理(フィールド文字列置換編集-FileTransfer)
        /// </summary>
        /// <param name="errorId">結果コード</param>
        private void ResultFieldName(ULErrorID errorId)
        {
            // The received archive is the current file of fileTransfer's progress; on any result
            // other than success nothing is done and the archive is left in place.
            IFileTransferProgress progress = this.fileTransfer.GetProgress();

            if (errorId == ULErrorID.ULERR_UL_OK)
            {
                string unzipDir = null;
                try
                {
                    //---解凍
                    unzipDir = TempManager.GetUniqTempFolder(
                                Path.Combine(
                                TempManager.GetTempPath(),
                                "BECom"));
                    // Extracts into a fresh unique folder under the temp path, so files left from
                    // an earlier extraction are not picked up.
                    MGZip.Decompress(progress.GetCurrentFile(), unzipDir);

                    string[] tmpFiles = Directory.GetFiles(unzipDir, "*.fld");
                    if (tmpFiles == null || tmpFiles.Length == 0)
                    {
                        // Returning here still runs the finally block, so the archive and the
                        // extraction folder are deleted even when no field file was found.
                        return;
                    }

                    //---リネーム前にバージョン記録
                    this.updateFieldName(tmpFiles[0], progress.GetVersion());
                    // Only the first .fld file is used. The version is recorded from the original
                    // file before the rename moves it.
                    string renmFn = this.RenameFile(tmpFiles[0], progress.GetVersion(), ".fld");

                    if (!string.IsNullOrEmpty(renmFn))
                    {
                        //---旧リネーム前ファイル削除
                        this.DeleteOtherFile(renmFn);

                        // The stored Fields version is updated only after a successful rename.
                        // This is the version that getUpdateLocalVersionFromFile later checks
                        // against <version>.fld in downloadFolder.
                        this.SetUpdateFileLocalVersion(UpdateVersion_Parser.ConfigType.Fields,
                            progress.GetVersion());
                    }
                }
                catch
                {
                    // Failures are swallowed. Cleanup still happens in finally, and the stored
                    // version stays at its previous value.
                    return;
                }
                finally 
                {
                    // The archive deletion and the folder deletion have separate try blocks, so a
                    // failure in the first does not skip the second.
                    try
                    {
                        //---圧縮ファイルは削除
                        string delZipFile = progress.GetCurrentFile();
                        File.Delete(delZipFile);
                    }
                    catch { }

                    try
                    {
                        //---解凍先は削除
                        if (!string.IsNullOrEmpty(unzipDir))
                        {
                            // unzipDir is null when getting the temp folder failed, and then there
                            // is nothing to remove.
                            Directory.Delete(unzipDir, true);
                        }
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// FEパス内の一覧指定ファイルリストを返します。
        /// 尚、サブフォルダ構造も含む
        /// </summary>
        /// <param name="path">検索パス</param>
        /// <param name="pattern">検索ファイル名(仕様 [search pattern]と等価)</param>
        /// <param name="subFolder">サブフォルダ構造</param>
        /// <param name="sort">ソート種別</param>
        /// <returns>取得したファイル名配列(フルパス)</returns>
        private string[] GetFileList(string path, string pattern, bool subFolder, SortType sort)
        {
            List<string> tmpFiles = new List<string>();

            // Directory.GetFiles throws if path does not exist; the exception reaches the caller.
            foreach (string fileName in Directory.GetFiles(path, pattern))
            {
                tmpFiles.Add(fileName);
            }

            // Without subfolders, only the files directly in path are listed, and the sort
            // parameter is still applied.
            if (subFolder)
            {
                // Each recursive call sorts its own result, and the combined list is sorted once
                // more below. With any other SortType, files of this folder come first in the
                // order found, then each subfolder's files.
                foreach (string subDir in Directory.GetDirectories(path))
                {
                    tmpFiles.AddRange(
                        this.GetFileList(subDir, pattern, subFolder, sort));
                }
            }

            string[] files = tmpFiles.ToArray();
            if (files != null
                && SortType.AscendingOrder == sort)
            {
                Array.Sort(files, (IComparer)new SortUtl.StringAscendingComparer());
            }
            else if (files != null
                && SortType.DescendingOrder == sort)
            {
                Array.Sort(files, (IComparer)new SortUtl.StringDescendingComparer());
            }

            return files;
        }

        /// <summary>
        /// ローカルメモリ上のファイルのバージョンを取得します
        /// </summary>
        /// <param name="type">取得対象ファイル配置フォルダ区分種別</param>
        /// <returns>
        /// バージョン
        /// 取得に失敗した場合は{string.Empty}を返します。
        /// </returns>
        private string GetUpdateFileVersion(UpdateVersion_Parser.ConfigType type)
        {
            // 要求パターン毎にBE通信プロセス、ローカルフォルダを参照し
            // バージョン情報を返却する

            // バージョン情報
            string version = "";

            // Only FEAppli and VPUFirmware produce a version here. The other listed types leave it
            // empty and fall through to the local lookup, and an unlisted type returns an empty
            // string at once.
            if (UpdateVersion_Parser.ConfigType.FEAppli == type)
            {
                // アプリケーション
                version = FileVersionInfo.GetVersionInfo(Application.ExecutablePath).FileVersion;
            }
            else if (UpdateVersion_Parser.ConfigType.VPUConfigSettingVpu2_0 == type)
            {
                // VPU 環境設定ファイル
                // 何も設定しない
            }
            else if ((UpdateVersion_Parser.ConfigType.VPUConfigV19 == type))
            {
                // VPU 環境設定ファイル(v1.9 フォーマット)
                // 何も設定しない
            }
            else if ((UpdateVersion_Parser.ConfigType.VPUFirmware == type))
            {
                // VPU 制御プログラム
                try
                {
                    // sysInfo is written by the status thread in SetVPUInfo, so it is read under
                    // the same lock.
                    lock (sysInfo)
                    {
                        version = sysInfo.RecorderVersion;
                    }
                }
                catch
                {
                    // nop
                }
            }
            else if (UpdateVersion_Parser.ConfigType.UserList == type)
            {
                // VPU ユーザーリスト
                // 何も設定しない
            }
            else if (UpdateVersion_Parser.ConfigType.Fields == type)
            {
                // フィールド文字列置換
                // 何も設定しない
            }
            else
            {
                return "";
            }

            // An empty version, for example before the recorder has reported one, falls back to
            // the locally recorded version.
            if (!string.IsNullOrEmpty(version))
            {
                return version;
            }

            return this.getUpdateLocalVersion(type);
        }

        /// <summary>
        /// ローカルフォルダ上のファイルのバージョンを取得します
        /// </summary>
        /// <param name="type">取得対象ファイル配置フォルダ区分種別</param>
        /// <returns>
        /// バージョン
        /// 取得に失敗した場合は{string.Empty}を返します。
        /// </returns>
        private string getUpdateLocalVersion(UpdateVersion_Parser.ConfigType type)
        {
            // 要求パターン毎には要求の取得は以下仕様とする
            // ーー向き先はVPUではなくFE(クライアント)フォルダを向く
            //・クライアント環境にあるファイルのバージョンの取得には
            // ・通信ライブラリフォルダ(ConfigDir)
            //   にあるクライアント配置ファイル名のファイルから取得する

            if (("2.5" == this.vpuVersion || "4.0" == this.vpuVersion)
                && (UpdateVersion_Parser.ConfigType.UserList == type
                || UpdateVersion_Parser.ConfigType.Fields == type))
            {
                // VPU2.5 / 4.0 のみローカルフォルダの参照が当てはまらないケース
                return this.getUpdateLocalVersionFromApplicationSettings(type);
            }

            // All other combinations use the version recorded locally, checked against the file in
            // downloadFolder.
            return this.getUpdateLocalVersionFromFile(type);
        }

        /// <summary>
        /// ローカルフォルダ上の設定ファイルを元にバージョンを取得します
        /// </summary>
        /// <param name="type">取得対象ファイル配置フォルダ区分種別</param>
        /// <returns>
        /// バージョン
        /// 取得に失敗した場合は{string.Empty}を返します。
        /// </returns>
        private string getUpdateLocalVersionFromApplicationSettings(UpdateVersion_Parser.ConfigType type)
        {
            // Returns the version properties for the two supported types; any other type gives
            // null rather than an empty string.
            switch (type)
            {
                case UpdateVersion_Parser.ConfigType.UserList:
                    return this.UserListVersion;
                case UpdateVersion_Parser.ConfigType.Fields:
                    return this.FieldNameVersion;
                default:
                    return null;
            }
        }

        /// <summary>
        /// ローカルフォルダ上のファイルのバージョンを取得します
        /// </summary>
        /// <param name="type">取得対象ファイル配置フォルダ区分種別</param>
        /// <returns>
        /// バージョン
        /// 取得に失敗した場合は{string.Empty}を返します。
        /// </returns>
        private string getUpdateLocalVersionFromFile(UpdateVersion_Parser.ConfigType type)
        {
            // The recorded version counts only if the matching file is present.
            string version = this.GetUpdateFileLocalVersion(type);
            if (!string.IsNullOrEmpty(version))
            {
                try
                {
                    if (UpdateVersion_Parser.ConfigType.UserList == type)
                    {
                        // For example, a recorded UserList version "12" is kept only if
                        // downloadFolder contains 12.usr. Types other than UserList and Fields are
                        // returned as recorded, without a file check.
                        if (!File.Exists(
                                Path.Combine(
                                    this.downloadFolder,
                                    version + ".usr")))
                        {
                            version = null;
                        }
                    }
                    else if (UpdateVersion_Parser.ConfigType.Fields == type)
                    {
                        if (!File.Exists(
                                Path.Combine(
                                    this.downloadFolder,
                                    version + ".fld")))
                        {
                            version = null;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An error while checking the file is logged, and null is returned as if no
                    // version were recorded.
                    ICVApplication.AppLogger.Error(ex.Message);
                    version = null;
                }
            }
            return version;
        }

        /// <summary>
        /// 送信結果待合せ後の共通処理(ログ収集ファイル削除-FileTransfer)
        /// </summary>
        /// <param name="progress">ログファイル収集処理中に受信する情報</param>
        /// <param name="delUrl">ログファイル収集後に指定したURLに削除要求するか(NETWORK.NWConst.DELETE_URL_LOGSET)</param>
        private void DeleteLogFile(IFileTransferProgress progress, bool delUrl)
        {
            // Each file of the progress is attempted in turn. Empty names are skipped, and a
            // failed deletion is only logged, so the remaining files are still deleted.
            for (int cnt = 0; cnt < progress.GetFileNum(); cnt++)
            {
                // 削除対象ファイル名を取得
                string FileName = progress.GetFile(cnt);
                if (!string.IsNullOrEmpty(FileName))
                {
                    // ファイル削除
                    if (!DirFileUtil.DeleteFile(FileName))
                    {
                        ICVApplication.AppLogger.Error(
                            "Cannot delete log file. / {0}", FileName);
                    }
                }
            }
        }

        /// <summary>
        /// 送信結果待合せ後の共通処理(不要ファイル削除-FileTransfer)
        /// </summary>
        /// <param name="progress">ログファイル収集処理中に受信する情報</param>
        /// <param name="delUrl">ログファイル収集後に指定したURLに削除要求するか(NETWORK.NWConst.DELETE_URL_LOGSET)</param>
        private void DeleteTrashFile(IFileTransferProgress progress, bool delUrl)
        {
            // Same loop as DeleteLogFile. Empty names are skipped and failures are logged without
            // stopping.
            for (int cnt = 0; cnt < progress.GetFileNum(); cnt++)
            {
                // 削除対象ファイル名を取得
                string FileName = progress.GetFile(cnt);
                if (!string.IsNullOrEmpty(FileName))
                {
                    // ファイル削除
                    if (!DirFileUtil.DeleteFile(FileName))
                    {
                        ICVApplication.AppLogger.Error(
                            "Cannot delete trash file. / {0}", FileName);
                    }
                }
            }
        }

        /// <summary>
        /// 送信結果待合せ後の共通処理(ビデオファイル削除-FileTransfer)
        /// </summary>
        /// <param name="progress">ビデオファイル送受信処理中に受信する情報</param>
        /// <param name="delUrl">ビデオファイル送信後の削除に使用するURL文字列</param>
        /// <param name="delLocal">ビデオファイル送信後ローカル端末上データ削除要求するか</param>
        /// <param name="delTemp">ビデオファイル送信後一時フォルダ削除要求するか(パス)</param>
        /// <returns>結果コード</returns>
        private ResultCode DeleteVideoFile(IFileTransferProgress progress, string delUrl, bool delLocal, string delTemp)
        {

            // A null progress means nothing was transferred, so nothing is deleted and the result
            // is success.
            if (progress == null)
            {
                return ResultCode.Success;
            }

            ResultCode result = ResultCode.Success;
            
            // ファイル削除
            if (!string.IsNullOrEmpty(delUrl))
            {
                try
                {
                    // The single URL is expanded by videoProgress into the list of URLs that the
                    // recorder is asked to delete.
                    string[] deleteUrlList = videoProgress.GetDeleteUrl(delUrl);
                    result = vpuControl.DeleteFile(deleteUrlList);
                }
                catch (Exception ex)
                {
                    ICVApplication.AppLogger.Error(ex);
                    // The error is kept as the result, but local and temporary deletion below
                    // still run. The returned code reflects only the remote deletion.
                    result = ResultCode.Error;
                }
            }

            // ローカルファイル削除
            if (delLocal)
            {
                // Each local file is also removed from the buffering thread's HDD list, so the
                // thread no longer treats a deleted file as buffered.
                for (int cnt = 0; cnt < progress.GetFileNum(); cnt++)
                {
                    // ファイル削除
                    DirFileUtil.DeleteFile(progress.GetFile(cnt));
                    // Hdd bufferingファイルリストから除外する
                    this.bufferingThread.RemoveHddFileList(progress.GetFile(cnt));
                }
            }

            // 一時フォルダ
            if (!string.IsNullOrEmpty(delTemp))
            {
                // Clears the contents of the temp subfolder that held delTemp. For example,
                // "cam1\a.mp4" clears tmpFolder\cam1, while a bare "a.mp4" gives an empty
                // directory name and so clears tmpFolder itself.
                DirFileUtil.DeleteDirectoryContents(
                    Path.Combine(this.tmpFolder,
                                Path.GetDirectoryName(delTemp)));

            }

            return result;
        }

        /// <summary>
        /// 一時フォルダのルートを取得する
        /// </summary>
        /// <returns>一時フォルダのルート</returns>
        private string GetTempFolderRoot()
        {
            // The root lies under the machine-wide application data folder, so every user's
            // process uses the same location.
            return Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                    "Lorvolin\\ICV\\Temp\\BECom");
        }

        /// <summary>
        /// FE Logフォルダのパスを取得
        /// </summary>
        /// <param name="create">FE Logフォルダを作り直すか</param>
        /// <returns>LogVUPフォルダを継承した一時フォルダパス</returns>
        private string GetVPULogFolder(bool create)
        {
            try
            {
                string LogPath = Path.Combine(this.tmpFolder, vpuLogFolderName);
                // With create set, an existing folder is deleted with its contents and recreated
                // empty.
                if (create)
                {
                    if (Directory.Exists(LogPath))
                    {
                        Directory.Delete(LogPath, true);
                    }
                    Directory.CreateDirectory(LogPath);
                }
                return LogPath;
            }
            catch
            {
                // Any file-system failure yields null, so callers must check the result before
                // using it as a path.
                return null;
            }
        }

        /// <summary>
        /// FE Logフォルダの存在確認
        /// </summary>
        /// <returns>
        /// [true]LogVUPフォルダ存在する。
        /// [false]LogVUPフォルダなし。
        /// </returns>
        private bool IsExistVPULogFolder()
        {
            try
            {
                string logPath = Path.Combine(this.tmpFolder, vpuLogFolderName);
                bool ret = Directory.Exists(logPath);

                return ret;
            }
            catch
            {
                // A failure while checking is reported the same as a missing folder.
                return false;
            }
        }

        /// <summary>
        /// ファイルのサイズを取得する
        /// </summary>
        /// <param name="list">ファイルパスの配列</param>
        /// <returns>バイト単位の配列</returns>
        private long[] GetFileSize(string[] list)
        {
            // Both a null and an empty list give null, not an empty array.
            if (list == null)
            {
                return null;
            }
            if (list.Length == 0)
            {
                return null;
            }

            long[] ret = new long[list.Length];
            for (int index = 0; index < list.Length; index++)
            {
                FileInfo info = new FileInfo(list[index]);

                // FileInfo.Length throws for a file that does not exist; the exception reaches the
                // caller.
                ret[index] = info.Length;
            }
            return ret;
        }


        /// <summary>
        /// HTTPストリーミングのスタート通知
        /// </summary>
        public void StartStreamingViaFE()
        {
            // When CheckDispose returns false, an empty error is logged and streaming is not
            // started.
            if (!CheckDispose(true))
            {
                ICVApplication.AppLogger.Error("");
                return;
            }

            StartStreamingViaFEMain();
        }

        /// <summary>
        /// HTTPストリーミングのストップ通知
        /// </summary>
        public void StopStreamingViaFE()
        {
            if (!CheckDispose(true))
            {
                ICVApplication.AppLogger.Error("");
                return;
            }

            // Stopping is skipped when no streaming object exists.
            if (this.streaming != null)
            {
                this.streaming.Stop();
            }
        }

        /// <summary>
        /// VPUからステータスを取得する
        /// スレッドで定期的に呼ばれる
        /// </summary>
        /// <param name="info">制御パネルからの取得情報</param>
        /// <param name="version">VPUバージョン</param>
        public void SetVPUInfo(SystemInfo info, VpuType version)
        {
            // This runs periodically on a status thread; when CheckDispose fails, nothing is
            // updated.
            if (!CheckDispose(true))
            {
                ICVApplication.AppLogger.Error("");
                return;
            }

            // BE通信ロックとは異なるロック制御
            lock (this.sysInfo)
            {
                // 各設定用更新データを保持
                this.sysInfo.RecorderVersion = info.RecorderVersion;
                this.sysInfo.MicrocontrollerVersion = info.MicrocontrollerVersion;
                this.sysInfo.RecorderMACAddress1 = info.RecorderMACAddress1;
                this.sysInfo.RecorderMACAddress2 = info.RecorderMACAddress2;
                this.sysInfo.BIOSCreationDate = info.BIOSCreationDate;
                this.sysInfo.ControlPanelVersion = info.ControlPanelVersion;
                this.sysInfo.SDControllerVersion = info.SDControllerVersion;
                this.sysInfo.RecorderSerialNumber = info.RecorderSerialNumber;
                this.sysInfo.RecorderModelName = info.RecorderModelName;

                // MACアドレスが取得できない場合があるので、設定要求が来たら取得する
                this.vpuMacAddress = this.sysInfo.RecorderMACAddress1;

                // Maps the recorder type to the version string used by getUpdateLocalVersion and
                // by status reports; any type not listed becomes "unknown".
                if (VpuType.Ver12 == version)
                {
                    this.vpuVersion = "1.2";
                }
                else if (VpuType.Ver19 == version)
                {
                    this.vpuVersion = "1.9";
                }
                else if (VpuType.Ver20 == version)
                {
                    this.vpuVersion = "2.0";
                }
                else if (VpuType.Ver25 == version)
                {
                    this.vpuVersion = "2.5";

                    // A Ver25 recorder is reported as "4.0" when its recorder version passes
                    // checkVPUVersion with 6, 0, 0.
                    if (COMMON.UtilFunc.checkVPUVersion(this.sysInfo.RecorderVersion, 6, 0, 0))
                    {
                        this.vpuVersion = "4.0";
                    }
                }
                else
                {
                    this.vpuVersion = "unknown";
                }
            }

            // 前回のログアップロード実行時間をリセットして、直ちに行うようにする
            this.lastLogUpload = DateTime.MinValue;
        }

        /// <summary>
        /// アプリケーションの情報を取得する
        /// ステータス通知用
        /// </summary>
        /// <param name="hdInfo">ハードウェア情報</param>
        public void SetAppInfo(ref HardwareInfo hdInfo)
        {
            //本メソッドはステータス通知などの理由で頻発しているがログの抑制は行わない方針とする
            //理由 : 本メソッド内にて廃止処理が無いか漏れなく改修する手間が掛かり、問題度が低いため

            if (!CheckDispose(false))
            {
                ICVApplication.AppLogger.Error("");
                return;
            }

            try
            {
                // A failure is only logged, so hdInfo can be left with the name set but not the
                // version.
                hdInfo.appName = FileVersionInfo.GetVersionInfo(Application.ExecutablePath).FileName;
                hdInfo.appVer = FileVersionInfo.GetVersionInfo(Application.ExecutablePath).FileVersion;
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(
                    "Cannot set application information. " +
                    "In the following, describe the exception string. -{0}", ex.Message);
            }
        }

        /// <summary>
        /// VPUの情報を取得する
        /// ステータス通知用
        /// </summary>
        /// <param name="hdInfo">ハードウェア情報</param>
        public void SetVPUInfo(ref HardwareInfo hdInfo)
        {
            // Status information collected here is discarded; only hdInfo reaches the caller.
            HardwareStatusInfo statusInfo = new HardwareStatusInfo();
            this.SetVPUInfo(ref hdInfo, ref statusInfo);
        }

        /// <summary>
        /// VPUの情報を取得する
        /// ステータス通知用
        /// </summary>
        /// <param name="hdInfo">ハードウェア情報</param>
        /// <param name="statusInfo">ステータス情報</param>
        public void SetVPUInfo(ref HardwareInfo hdInfo, ref HardwareStatusInfo statusInfo)
        {
            //本メソッドはステータス通知などの理由で頻発しているがログの抑制は行わない方針とする
            //理由 : 本メソッド内にて廃止処理が無いか漏れなく改修する手間が掛かり、問題度が低いため

            if (!CheckDispose(false))
            {
                ICVApplication.AppLogger.Error("");
                return;
            }

            try
            {
                // BE通信ロックとは異なるロック制御
                lock (this.sysInfo)
                {
                    hdInfo.version = this.vpuVersion;
                    hdInfo.modelname = this.sysInfo.RecorderModelName;
                    hdInfo.serialNo = this.sysInfo.RecorderSerialNumber;
                    hdInfo.ipaddress = this.vpuControl.IPAddress;
                    hdInfo.recorderVersion = this.sysInfo.RecorderVersion;
                    hdInfo.microconVersion = this.sysInfo.MicrocontrollerVersion;
                    hdInfo.ctrlpanelVersion = this.sysInfo.ControlPanelVersion;
                    hdInfo.sdctrlVersion = this.sysInfo.SDControllerVersion;
                    hdInfo.biosCreateDate = this.sysInfo.BIOSCreationDate;
                    // The second MAC address is filled in only when the caller has set the type to
                    // "VPU".
                    if ("VPU" == hdInfo.type)
                    {
                        hdInfo.macaddress2 = this.sysInfo.RecorderMACAddress2;
                    }
                }

                if (this.VPUControl.IsVpu4000())
                {
                    SSDInfo ssd;
                    // If the SSD query fails, the method returns at once. That skips the card
                    // status below and also the SetOfficerInfo call at the end.
                    if (ResultCode.Success != this.vpuControl.GetConfigInterface().GetSSDInfo(out ssd))
                    {
                        return;
                    }
                    if (ssd != null)
                    {
                        statusInfo.ssdPassword = ssd.SSDPassword;
                    }

                    CardInfo cardInfo;
                    if (this.vpuControl.GetCardInfo(out cardInfo) == ResultCode.Success)
                    {
                        // At most two slots are reported, and the loop stops early if either array
                        // is shorter than the slot index.
                        for (int index = 0; index < 2; index++)
                        {
                            if ((cardInfo.Card.Length <= index) || (cardInfo.ErrorStatus.Length <= index))
                            {
                                break;
                            }

                            // A slot without a card becomes Nonpresence, and a card with a
                            // security error becomes Inaccessibility; any other slot keeps
                            // Unconnected.
                            SSDStatus stat = SSDStatus.Unconnected;
                            if (cardInfo.Card[index] == CardInfo.CardType.NONE)
                            {
                                stat = SSDStatus.Nonpresence;
                            }
                            else if (cardInfo.ErrorStatus[index] != CardInfo.SecurityErrorStatus.Nothing)
                            {
                                stat = SSDStatus.Inaccessibility;
                            }

                            if (index == 0)
                            {
                                statusInfo.ssdStatus1 = stat;
                            }
                            else if (index == 1)
                            {
                                statusInfo.ssdStatus2 = stat;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown, so SetOfficerInfo still runs after them.
                ICVApplication.AppLogger.Error(
                    "Cannot set vpu info. " +
                    "In the following, describe the exception string. -{0}", ex.Message);
            }
            // Officer information is added after the recorder data, except when the SSD query
            // returned early.
            this.SetOfficerInfo(ref hdInfo);
        }
    }
}
