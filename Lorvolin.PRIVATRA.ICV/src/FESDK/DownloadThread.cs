/*
 * Copies a list of files from the device, reached through the IICVActiveXAPI file calls, to
 * destination paths on a background worker thread. It reports progress through the
 * IFileTransferProgress getters and a notification delegate. An AsyncStart overload records the
 * source and destination arrays and per-file sizes, then starts Run; Start does the same without
 * notifications and waits for the worker. Run walks the files in order, opens both ends, resumes
 * from a partly written destination or a listener-supplied offset, and moves data in chunks of at
 * most 4 MiB through inCarVideoX_FsWriteASync, which blocks until the static result callback posts
 * the matching result. Stop and StopForBES set threadEnd, which Run polls before each file and
 * each chunk, and then wait for the worker while pumping window messages. Fields such as
 * currentImportFileIndex, offset, currentFileProgress and remainTransferTime are written by the
 * worker and read by the progress getters without locking.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;

using Lorvolin.PRIVATRA.ICV.SDK;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{

    /// <summary>
    /// Each instance runs at most one worker at a time; a start call made while the worker is alive
    /// does not start another.
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-constants")]
    class DownloadThread : IFileTransferProgress, IDisposable
    {
        /// <summary>
        /// Largest byte count asked for in one asynchronous write request; Run trims it near
        /// DownloadedMaxSize.
        /// </summary>
        const int DownloadSize = 1024 * 1024 * 4;

        /// <summary>
        /// 2^32 bytes (4 GiB). Run never lets the per-file byte count reach this value, so a file
        /// stops at most one byte below it.
        /// </summary>
        const long DownloadedMaxSize = 4294967296L;

        /// <summary>
        /// Stop request that Run reads before each file and each chunk. It starts as true, a start
        /// call clears it, and Stop and StopForBES set it again.
        /// </summary>
        bool threadEnd = true;

        //スレッド変数
        Thread thread = null;

        /// <summary>
        /// Key passed as the first argument of every IICVActiveXAPI file call made here.
        /// </summary>
        string actXKey;

        /// <summary>
        /// Serves as both lock object and flag: Run clears execute under its lock at start, and
        /// Stop reads it under the same lock to decide whether to return without waiting.
        /// </summary>
        class CancelFlag
        {
            public bool execute;
        }

        CancelFlag cancelFlag = new CancelFlag();

        IICVActiveXAPI inCarVideoX;

        /// <summary>
        /// Re-entry guard for Stop. While Stop waits it pumps messages with Application.DoEvents,
        /// and a nested call returns at once instead of starting a second wait.
        /// </summary>
        volatile bool stopFlag;

        IVpuControl vpuControl = null;
        NotifyDelegate notifyDelegate = null;
        ICVLoggingForFE log = null;

        NotifyHandler notifyHandler = null;
        WindowDisposeHandler windowsDisposeHandler = null;
        /// <summary>
        /// ManagedThreadId of the thread that last called a start method. NotifyForce delivers only
        /// on that thread, and Stop's early return compares against it. WindowsDispose resets it to
        /// -1, which matches no managed thread id.
        /// </summary>
        int createThreadID = -1;

        public Thread ThreadObject
        {
            get { return thread; }
        }

        //ダウンロード先情報
        string[] sourceUrl;
        /// <summary>
        /// Parallel to sourceUrl: destPath[i] receives sourceUrl[i], and Run indexes it up to
        /// sourceUrl.Length, so it must be at least that long.
        /// </summary>
        string[] destPath;

        /// <summary>
        /// Per-file size in bytes, indexed like sourceUrl; -1 means not yet known, and Run then
        /// asks the device.
        /// </summary>
        long[] fileSize;
        /// <summary>
        /// Index of the file Run is on. After a full pass it equals sourceUrl.Length, which
        /// GetCurrentFile maps to an empty string and GetTotalProgress to 100.
        /// </summary>
        int currentImportFileIndex = 0;

        /// <summary>
        /// Estimated seconds left for the whole list, refreshed by Run at most every 500 ms.
        /// </summary>
        int remainTransferTime = 0;

        /// <summary>
        /// Percent of the current file done, 0 to 100.
        /// </summary>
        int currentFileProgress = 0;

        /// <summary>
        /// Byte position the current file resumed from. It is reset to 0 for each file and reported
        /// by GetCurrentFileOffset.
        /// </summary>
        long offset = 0L;

        /// <summary>
        /// Only stores its arguments; no thread starts until a start method is called.
        /// </summary>
        public DownloadThread(IVpuControl control, IICVActiveXAPI activex, string actXKey, NotifyDelegate notify)
        {
            this.actXKey = actXKey;
            vpuControl = control;
            inCarVideoX = activex;
            notifyDelegate = notify;
            log = FESDK.GetLogging();
            notifyHandler = Notify;
            windowsDisposeHandler = WindowsDispose;
            offset = 0L;
        }

        /// <summary>
        /// Start variant that takes the total byte count from the caller instead of querying each
        /// file. It leaves every fileSize entry at -1, so Run looks up each size when it reaches
        /// that file. If GetCardInfo fails, that code is logged and returned and no worker starts.
        /// When a worker is already alive it returns Success and leaves the file list unchanged.
        /// </summary>
        public ResultCode AsyncStart2(string[] urls, string[] path, long totalSize)
        {
            if (ClientType.Frontend == vpuControl.GetClientType())
                WindowsDispose();

            createThreadID = Thread.CurrentThread.ManagedThreadId;
            // Cleared before the alive check, so it is cleared even when a worker is already
            // running.
            threadEnd = false;

            if (thread == null || thread.IsAlive == false)
            {
                sourceUrl = urls;
                destPath = path;

                fileSize = new long[urls.Length];

                for (int i = 0; i < urls.Length; i++)
                    fileSize[i] = -1;

                CardInfo cardInfo;

                ResultCode rc = vpuControl.GetCardInfo(out cardInfo);
                if (ResultCode.Success != rc)
                {
                    log.OutputErrLogging(rc.ToString());
                    return rc;
                }

                // Used only for the remaining-time estimate in Run.
                totalFileLength = totalSize;

                //スレッドを生成する
                thread = new Thread(Run);

                thread.Name = "Download Thread (FESDK)";
                thread.IsBackground = true;
                thread.Start();
            }

            return ResultCode.Success;
        }

        /// <summary>
        /// Queries every file's size from the device before the worker starts and sums the sizes
        /// into totalFileLength, so the estimate covers the whole list. It does nothing when a
        /// worker is already alive and returns no status. Outcomes come later through notifications
        /// and DownloadResult.
        /// </summary>
        public void AsyncStart(string[] urls, string[] path)
        {
            if (ClientType.Frontend == vpuControl.GetClientType())
                WindowsDispose();

            createThreadID = Thread.CurrentThread.ManagedThreadId;
            if (thread == null || thread.IsAlive == false)
            {
                totalFileLength = 0;
                sourceUrl = urls;
                destPath = path;

                fileSize = new long[urls.Length];
                for (int i = 0; i < urls.Length; ++i)
                {
                    string newFilePath = null;

                    // A URL containing firm-download is sized as slot0/fecp-firm plus its last
                    // path segment; for example, a/firm-download/x.bin is sized as
                    // slot0/fecp-firm/x.bin. Run opens the converted source URL itself, not this
                    // mapped path.
                    if ((urls[i] != null) && (urls[i].Contains("firm-download")))
                    {
                        string[] urlTmp = urls[i].Split(new char[] { '/' });
                        string tmpSource = "slot0/fecp-firm/" + urlTmp[urlTmp.Length - 1];
                        newFilePath = vpuControl.ConvertInternalPathToInCarVideoXPath(tmpSource, false);
                    }
                    else
                    newFilePath = vpuControl.ConvertInternalPathToInCarVideoXPath((string)urls[i], false);
                    
                    // Run uses these sizes as stored; only a negative entry makes Run ask the
                    // device again.
                    fileSize[i] = (long)inCarVideoX.FsGetSizeD(actXKey, newFilePath);
                    totalFileLength += fileSize[i];
                }

                threadEnd = false;

                //スレッドを生成する
                thread = new Thread(Run);

                thread.Name = "Download Thread (FESDK)";
                thread.IsBackground = true;
                thread.Start();
            }
        }

        /// <summary>
        /// Each destination is the source string joined under path with Path.Combine; for example,
        /// out and x.bin give out\x.bin on Windows. A rooted source replaces the folder, as
        /// Path.Combine does.
        /// </summary>
        public void AsyncStart(string[] urls, string path)
        {
            var dstPath = new string[urls.Length];
            for (int i = 0; i < urls.Length; ++i)
                dstPath[i] = Path.Combine(path, urls[i]);
            AsyncStart(urls, dstPath);
        }

        /// <summary>
        /// Blocking form. It clears notifyDelegate for good, so this instance sends no further
        /// notifications and Run gets no resume offset from a listener. It then waits for the
        /// worker and returns its DownloadResult; if a worker was already alive, it waits for that
        /// one instead.
        /// </summary>
        public ResultCode Start(string[] url, string path)
        {
            notifyDelegate = null;
            AsyncStart(url, path);
            thread.Join();
            return downloadResult;
        }

        /// <summary>
        /// Same as the other Start, but with an explicit destination for each source.
        /// </summary>
        public ResultCode Start(string[] url, string[] path)
        {
            notifyDelegate = null;
            AsyncStart(url, path);
            thread.Join();
            return downloadResult;
        }

        /// <summary>
        /// Asks Run to end and blocks until the worker thread exits, pumping window messages every
        /// 1 ms so the calling UI thread keeps handling events. Run sees the request only between
        /// files or chunks, so the wait lasts at least until the current chunk request completes.
        /// Afterwards thread is null, so IsRun reports false and the next start creates a fresh
        /// worker.
        /// </summary>
        public void Stop()
        {
            if (stopFlag == true)
                return;

            stopFlag = true;
            threadEnd = true;

            // No worker was started, or an earlier Stop already cleared it.
            if (thread == null)
            {
                stopFlag = false;
                return;
            }

            lock (cancelFlag)
            {
                // Returns without waiting when execute is set and the caller is the thread that
                // started the transfer. threadEnd stays set, so Run still stops at its next check.
                if (cancelFlag.execute == true && createThreadID == Thread.CurrentThread.ManagedThreadId)
                {
                    stopFlag = false;
                    return;
                }
            }

            while (thread.IsAlive)
            {
                Application.DoEvents();
                Thread.Sleep(1);
            }

            stopFlag = false;
            thread = null;
        }

        /// <summary>
        /// Stops only when the key of the file now in transfer, from
        /// VideoFileTransferProgress.GetFileKey, equals file under string.Compare; otherwise it
        /// does nothing.
        /// </summary>
        public void Stop(string file)
        {
            if (string.Compare(VideoFileTransferProgress.GetFileKey(GetCurrentFile()), file) == 0)
            {
                Stop();
            }
        }

        /// <summary>
        /// Sets threadEnd and waits up to waitMS milliseconds for the worker, polling every 10 ms
        /// with message pumping; after that it aborts the thread. With no live worker, or after a
        /// timeout, it reports AlreadyStoppedDownloading through NotifyForce, which delivers only
        /// on the starting thread. Any exception is swallowed, and thread is left set.
        /// </summary>
        public void StopForBES(int waitMS)
        {
            try
            {
                threadEnd = true;

                if (thread == null || thread.IsAlive == false)
                {
                    NotifyForce(ResultCode.AlreadyStoppedDownloading);
                    return;
                }

                // TickCount and the elapsed difference are masked to non-negative, so the
                // difference stays right across both wraps.
                int tickCount = Environment.TickCount & int.MaxValue;
                while (true)
                {
                    if (thread == null)
                    {
                        break;
                    }
                    if (thread.IsAlive == false)
                    {
                        break;
                    }
                    // Example of a wrap: a start of int.MaxValue - 5 and a masked current value of
                    // 4 give (4 - (int.MaxValue - 5)) & int.MaxValue = 10 ms elapsed.
                    if (waitMS < (((Environment.TickCount & int.MaxValue) - tickCount) & int.MaxValue))
                    {
                        log.OutputErrLogging("");
                        thread.Abort();
                        NotifyForce(ResultCode.AlreadyStoppedDownloading);
                        break;
                    }
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
            }
            catch
            {
            }

            return;
        }

        public bool IsRun()
        {
            if (thread != null && thread.IsAlive)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Byte total for the whole list, set by a start call. Run copies it into a local
        /// countdown, so this field keeps the starting total for the estimate.
        /// </summary>
        long totalFileLength;

        /// <summary>
        /// Outcome of the last run: Success unless Run recorded a failure or abort. Read it after
        /// the worker ends.
        /// </summary>
        ResultCode downloadResult = ResultCode.Success;

        public ResultCode DownloadResult
        {
            get { return downloadResult; }
        }


        /// <summary>
        /// Destination opened with FsWriteOpen. Writes go through inCarVideoX_FsWriteASync by path;
        /// this class only keeps the path and Length and forwards seeks.
        /// </summary>
        public class DownloadFileStream
        {
            private IICVActiveXAPI inCarVideoX;
            private string actXKey;

            /// <summary>
            /// Filled with the value FsWriteOpen returns through its out parameter. Run treats a
            /// positive value as bytes already in the destination.
            /// </summary>
            public long Length;
            public string path = string.Empty;

            public DownloadFileStream(IICVActiveXAPI inCarVideoX, string actXKey, string path, long length)
            {
                this.inCarVideoX = inCarVideoX;
                this.actXKey = actXKey;
                this.path = path;
                Length = length;
            }

            /// <summary>
            /// Returns whatever FsWriteSeek returns; Run counts the seek as good only when that
            /// value equals the requested offset.
            /// </summary>
            public long Seek(long offset, SeekOrigin origin)
            {
                return inCarVideoX.FsWriteSeek(actXKey, path, offset, origin);
            }
        }

        /// <summary>
        /// Holds the byte count of one completed chunk.
        /// </summary>
        public class DownloadData
        {
            public int Length;
        }

        /// <summary>
        /// Worker body. It sends StartFileListTransfer, then StartFileTransfer, the copy and
        /// EndFileTransfer for each file, and finally CompleteFileTransfer. Once a file's inner try
        /// is entered, EndFileTransfer follows on every path, and CompleteFileTransfer is sent
        /// however Run ends. Any failure ends the whole list; later files are not attempted.
        /// </summary>
        private void Run()
        {
            // Local countdown of bytes left; this.totalFileLength keeps the starting total for the
            // estimate.
            long totalFileLength = this.totalFileLength;
            remainTransferTime = 0;
            downloadResult = ResultCode.Success;
            lock (cancelFlag)
            {
                cancelFlag.execute = false;
            }

            try
            {
                this.Notify(ResultCode.StartFileListTransfer);

                // Start time for the estimate, masked to non-negative as in StopForBES.
                int tickCount = Environment.TickCount & int.MaxValue;
                int remainTimeTickCount = tickCount;
                for (currentImportFileIndex = 0; currentImportFileIndex < sourceUrl.Length; currentImportFileIndex++)
                {
                    // Stop request checked before each file; a file aborted here gets no
                    // StartFileTransfer or EndFileTransfer.
                    if (threadEnd == true)
                    {
                        this.Notify(ResultCode.AbortFileTransfer, this);
                        downloadResult = ResultCode.AbortFileTransfer;
                        return;
                    }

                    DownloadFileStream outStream = null;
                    int fid = -1;
                    currentFileProgress = 0;

                    offset = 0L;

                    string inputPath = vpuControl.ConvertInternalPathToInCarVideoXPath(sourceUrl[currentImportFileIndex], false);

                    try
                    {
                        // The listener's return value is the resume offset: null or a boxed long.
                        // Any other type throws when unboxed below and ends the run as
                        // FailedFileTransfer.
                        object resumeOffset = this.Notify(ResultCode.StartFileTransfer);

                        string fw_filepath = destPath[currentImportFileIndex];

                        try
                        {
                            // Missing destination folders are created. An access error and any
                            // other error give different codes, and break ends the list after the
                            // finally below runs.
                            if (Directory.Exists(Path.GetDirectoryName(fw_filepath)) == false)
                            {
                                Directory.CreateDirectory(Path.GetDirectoryName(fw_filepath));
                            }
                        }
                        catch (System.UnauthorizedAccessException ex)
                        {
                            this.Notify(ResultCode.NoAccessAuthorityOutputFolder, sourceUrl[currentImportFileIndex], fileSize[currentImportFileIndex]);
                            log.OutputErrLogging(ex.Message + "[" + inputPath + "]");
                            downloadResult = ResultCode.NoAccessAuthorityOutputFolder;
                            break;
                        }
                        catch (System.Exception ex)
                        {
                            this.Notify(ResultCode.NotFoundOutputFolder, sourceUrl[currentImportFileIndex], fileSize[currentImportFileIndex]);
                            log.OutputErrLogging(ex.Message + "[" + inputPath + "]");
                            downloadResult = ResultCode.NotFoundOutputFolder;
                            break;
                        }

                        try
                        {
                            long id = 0;
                            // FsWriteOpen reports failure as nonzero; id becomes outStream.Length.
                            if (inCarVideoX.FsWriteOpen(actXKey, fw_filepath, out id) != 0)
                            {
                                this.Notify(ResultCode.NotFileOpenOrCreate, sourceUrl[currentImportFileIndex], fileSize[currentImportFileIndex]);
                                downloadResult = ResultCode.NotFileOpenOrCreate;
                                break;
                            }
                            outStream = new DownloadFileStream(inCarVideoX, actXKey, fw_filepath, id);
                        }
                        catch (Exception ex)
                        {
                            this.Notify(ResultCode.NotFileOpenOrCreate, sourceUrl[currentImportFileIndex], fileSize[currentImportFileIndex]);
                            log.OutputErrLogging(ex.Message + "[" + inputPath + "]");
                            downloadResult = ResultCode.NotFileOpenOrCreate;
                            break;
                        }

                        // Opens the source; -1 means failure. The destination just opened is then
                        // closed and deleted, the listener hears FileNotFoundInImporting, and
                        // DownloadResult becomes FailedFileTransfer.
                        fid = inCarVideoX.FsOpen(actXKey, inputPath, 5, "UTF-8");
                        if (fid == -1)
                        {
                            inCarVideoX.FsWriteClose(actXKey, fw_filepath);
                            try
                            {
                                System.IO.File.Delete(fw_filepath);
                            }
                            catch
                            {
                            }

                            this.Notify(ResultCode.FileNotFoundInImporting, sourceUrl[currentImportFileIndex], fileSize[currentImportFileIndex]);
                            log.OutputErrLogging("Error FsOpen[" + inputPath + "]");
                            downloadResult = ResultCode.FailedFileTransfer;
                            break;
                        }

                        // Sizes known from AsyncStart are used as they are. An entry of -1, as
                        // left by AsyncStart2, triggers a lookup here, and a negative answer ends
                        // the run.
                        long size = fileSize[currentImportFileIndex];
                        if (size < 0)
                        {
                            size = (long)inCarVideoX.FsGetSizeD(actXKey, inputPath);
                            if (size < 0)
                            {
                                inCarVideoX.FsWriteClose(actXKey, fw_filepath);
                                this.Notify(ResultCode.ConnectionErrorInImporting, sourceUrl[currentImportFileIndex], fileSize[currentImportFileIndex]);
                                log.OutputErrLogging("Error FsGetSizeD[" + inputPath + "]");
                                downloadResult = ResultCode.FailedFileTransfer;
                                return;
                            }
                        }

                        // A destination that already has data takes precedence. If its Length
                        // equals size, the file is skipped with progress 100, and continue still
                        // runs the finally, which sends EndFileTransfer. A different nonzero
                        // Length resumes there. Only an empty destination uses the listener's
                        // offset.
                        long downloaded = 0;
                        if (0 < outStream.Length)
                        {
                            if (size == outStream.Length)
                            {
                                currentFileProgress = 100;
                                continue;
                            }
                            else
                            {
                                offset = outStream.Length;
                            }
                        }
                        else
                        {
                            if (resumeOffset != null)
                            {
                                offset = (long)resumeOffset;
                            }
                        }

                        // Both ends are moved to offset before copying, but the destination is
                        // seeked only when it already had data, so a listener offset with an empty
                        // destination moves only the source. downloaded starts at offset, so
                        // progress counts resumed bytes.
                        if (0 < offset)
                        {
                            if (inCarVideoX.FsSeekD(actXKey, fid, offset, 0) != true)
                            {
                                inCarVideoX.FsWriteClose(actXKey, fw_filepath);
                                this.Notify(ResultCode.ConnectionErrorInImporting, sourceUrl[currentImportFileIndex], fileSize[currentImportFileIndex]);
                                log.OutputErrLogging("Error FsSeekD[" + inputPath + "]");
                                downloadResult = ResultCode.FailedFileTransfer;
                                return;
                            }
                            if ((0 < outStream.Length) && (offset != outStream.Seek(offset, SeekOrigin.Begin)))
                            {
                                inCarVideoX.FsWriteClose(actXKey, fw_filepath);
                                this.Notify(ResultCode.FailedFileTransfer, sourceUrl[currentImportFileIndex], fileSize[currentImportFileIndex]);
                                log.OutputErrLogging("Error Seek[" + inputPath + "]");
                                downloadResult = ResultCode.FailedFileTransfer;
                                return;
                            }
                            downloaded = offset;
                        }

                        // Copies until downloaded reaches size. A size of 0 skips the loop, so the
                        // percent division below never divides by zero.
                        while (downloaded < size)
                        {
                        if (threadEnd == true)
                        {
                        inCarVideoX.FsWriteClose(actXKey, fw_filepath);
                            this.Notify(ResultCode.AbortFileTransfer, this);
                            downloadResult = ResultCode.AbortFileTransfer;
                            return ;
                        }

                            int requestSize = DownloadSize;

                            if (downloaded + requestSize >= DownloadedMaxSize)
                            {
                                // Once downloaded reaches DownloadedMaxSize - 1 no byte is left to
                                // ask for, so a file of 4 GiB or more ends there as failed.
                                if (DownloadedMaxSize - 1 <= downloaded)
                                {
                                    inCarVideoX.FsWriteClose(actXKey, fw_filepath);
                                    this.Notify(ResultCode.FailedFileTransfer, sourceUrl[currentImportFileIndex], fileSize[currentImportFileIndex]);
                                    downloadResult = ResultCode.FailedFileTransfer;
                                    return;
                                }
                                // Example: with downloaded at 4 GiB - 1 MiB, adding 4 MiB passes
                                // the limit, so requestSize becomes 1 MiB - 1. downloaded then
                                // ends at 4 GiB - 1, where the check above fails the file if bytes
                                // remain.
                                requestSize = (int)(DownloadedMaxSize - downloaded - 1);
                            }

                            int dataLen = 0;
                            // Blocks until the device reports this chunk; dataLen is the number of
                            // bytes it moved. Only ConnectionErrorInImporting and
                            // FileWriteErrorInImporting stop the run; any other code counts as
                            // success and dataLen is added.
                            ResultCode dataRC = inCarVideoX_FsWriteASync(actXKey, fw_filepath, fid, requestSize, out dataLen);
                            if (dataRC == ResultCode.ConnectionErrorInImporting)
                            {
                                inCarVideoX.FsWriteClose(actXKey, fw_filepath);
                                this.Notify(ResultCode.ConnectionErrorInImporting, sourceUrl[currentImportFileIndex], fileSize[currentImportFileIndex]);
                                log.OutputErrLogging("Error FsRead[" + inputPath + "]");
                                downloadResult = ResultCode.FailedFileTransfer;
                                return ;
                            }
                            else if (dataRC == ResultCode.FileWriteErrorInImporting)
                            {
                                inCarVideoX.FsWriteClose(actXKey, fw_filepath);
                                this.Notify(ResultCode.FileWriteErrorInImporting, sourceUrl[currentImportFileIndex], fileSize[currentImportFileIndex]);
                                downloadResult = ResultCode.FailedFileTransfer;
                                return;
                            }

                            DownloadData data = new DownloadData();
                            data.Length = dataLen;

                            downloaded += data.Length;

                            // Floored at 0, so a total smaller than the bytes moved never goes
                            // negative in the estimate.
                            if (totalFileLength >= data.Length)
                                totalFileLength -= data.Length;
                            else
                                totalFileLength = 0;

                            int currentTickCount = Environment.TickCount & int.MaxValue;
                            // Refreshed only when more than 500 ms have passed since the last
                            // refresh.
                            if (currentTickCount - remainTimeTickCount > 500 && this.totalFileLength != totalFileLength)
                            {
                                // Remaining time is the bytes left times elapsed ms over bytes
                                // done, in seconds; e.g. 300 MB left after 100 MB in 20000 ms
                                // gives 300*20000/100/1000 = 60. It is not worked out while the
                                // total has not gone down since the start (a total of 0 given, or
                                // no bytes yet), where the divisor would be zero.
                                remainTransferTime = (int)(totalFileLength * (currentTickCount - tickCount) / (this.totalFileLength - totalFileLength) / 1000);
                                remainTimeTickCount = currentTickCount;
                            }

                            // Example: 30 MiB done of 120 MiB gives 25. The multiply is done in
                            // long, so files over 2 GiB do not overflow it.
                            currentFileProgress = (int)(downloaded * 100 / size);

                            //画面のスレッドを開ける
                            System.Threading.Thread.Sleep(1);
                        }


                    }
                    catch (Exception ex)
                    {
                        // Any exception in the file's steps, including a failed unboxing of the
                        // resume offset, ends the list as FailedFileTransfer.
                        this.Notify(ResultCode.FailedFileTransfer, sourceUrl[currentImportFileIndex], fileSize[currentImportFileIndex]);
                        log.OutputErrLogging(ex.Message + "[" + inputPath+ "]");
                        downloadResult = ResultCode.FailedFileTransfer;
                        return ;
                    }
                    finally
                    {
                        // Runs on every exit from the file's steps. It closes the destination
                        // (ignoring errors) and the source handle, then sends EndFileTransfer.
                        if (outStream != null)
                        {
                            try
                            {
                                inCarVideoX.FsWriteClose(actXKey, outStream.path);
                            }
                            catch
                            {
                            }
                        }

                        if (fid != -1)
                        {
                            inCarVideoX.FsClose(actXKey, fid);
                            fid = -1;
                        }
                        this.Notify(ResultCode.EndFileTransfer);
                    }
                }
            }
            catch (Exception ex)
            {
                this.Notify(ResultCode.FailedFileTransfer, this);
                log.OutputErrLogging(ex.Message);
                downloadResult = ResultCode.FailedFileTransfer;
            }
            finally
            {
                // Sent after success, abort or failure. WindowsDispose then clears createThreadID,
                // so NotifyForce delivers nothing until the next start call.
                this.Notify(ResultCode.CompleteFileTransfer, this);

                WindowsDispose();

            }

            return;
        }

        /// <summary>
        /// Forwards the arguments to notifyDelegate under NotifyCode.Importing and returns its
        /// result. With no delegate, empty arguments, or an exception from the listener, it returns
        /// null, which Run reads as no resume offset.
        /// </summary>
        private object Notify(params object[] param)
        {
            try
            {
                if (param == null)
                {
                    log.OutputErrLogging("");
                    return null;
                }
                if (param.Length == 0)
                {
                    log.OutputErrLogging("");
                    return null;
                }

                if (notifyDelegate != null)
                {
                    return notifyDelegate(NotifyCode.Importing, param);
                }
                
            }
            catch
            {
            }

            return null;
        }

        /// <summary>
        /// Like Notify, but it delivers only when called on the thread recorded in createThreadID.
        /// On any other thread, or after WindowsDispose, it returns null without calling the
        /// listener.
        /// </summary>
        private object NotifyForce(params object[] param)
        {
            try
            {
                if (param == null)
                {
                    log.OutputErrLogging("");
                    return null;
                }
                if (param.Length == 0)
                {
                    log.OutputErrLogging("");
                    return null;
                }

                if (createThreadID != Thread.CurrentThread.ManagedThreadId)
                {
                    return null;
                }

                if (notifyDelegate != null)
                {
                    return notifyDelegate(NotifyCode.Importing, param);
                }
            }
            catch
            {
            }

            return null;
        }

        /// <summary>
        /// Only resets createThreadID to -1. It is called when a Frontend client starts a transfer
        /// and when Run ends.
        /// </summary>
        private void WindowsDispose()
        {
            try
            {
                createThreadID = -1;
            }
            catch
            {
            }
        }

        #region IFileTransferProgress メンバ

        public UploadUpdateID GetID()
        {
            return UploadUpdateID.IMORTED_VIDEO_COUNT_NOTIFICATION;
        }

        /// <summary>
        /// Valid only after a start call has set sourceUrl. Returns an empty string once Run has
        /// passed the last file.
        /// </summary>
        public string GetCurrentFile()
        {
            if (currentImportFileIndex >= sourceUrl.Length)
                return "";

            return sourceUrl[currentImportFileIndex];
        }

        public long GetCurrentFileOffset()
        {
            return offset;
        }

        public int GetCurrentFileProgress()
        {
            return currentFileProgress;
        }

        /// <summary>
        /// Counts whole files only: with 5 files and index 2 it returns 2*100/5 = 40, and stays at
        /// 40 while the third file copies.
        /// </summary>
        public int GetTotalProgress()
        {
            if (sourceUrl.Length == 0)
                return 0;

            return (currentImportFileIndex * 100 / sourceUrl.Length);
        }

        public int GetRemainTransferTime()
        {
            return remainTransferTime;
        }

        /// <summary>
        /// Returns null for an index outside the list, including when no list is set.
        /// </summary>
        public string GetFile(int idx)
        {
            if (idx < 0 || GetFileNum() <= idx) return null;
            return sourceUrl[idx];
        }

        public int GetFileNum()
        {
            if (sourceUrl != null)
				return sourceUrl.Length;

            return 0;
        }

        public string GetVersion()
        {
            return null;
        }

        public int GetFileListProgressForUpload()
        {
            return 0;
        }

        public string GetMainFileForUpload()
        {
            return "";
        }

        /// <summary>
        /// Returns -1 outside the list. Inside it, entries from AsyncStart2 stay -1, because Run
        /// keeps looked-up sizes in a local variable.
        /// </summary>
        public long GetSize(int idx)
        {
            if (idx < 0 || GetFileNum() <= idx) return -1;
            return fileSize[idx];
        }

        public int GetTransferCurrentFileIndex()
        {
            return 0;
        }

        #endregion

        #region IDisposable メンバ

        /// <summary>
        /// Always stops the worker, waiting for it through Stop.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// With stop false, a running worker keeps going.
        /// </summary>
        public void Dispose(bool stop)
        {
            if (stop == true)
            {
                Stop();
            }
            vpuControl.GetClientType();
            return;
        }

        #endregion

        #region for large file

        /// <summary>
        /// Turns the device's asynchronous chunk write into a blocking call. It pauses 10 ms with
        /// message pumping, registers a wait item under a fresh callKey, starts the write, and
        /// waits on the item's monitor until inCarVideoX_FsWriteASyncResult marks it done. It then
        /// returns the posted result and byte count, and the entry is removed on every exit.
        /// </summary>
        ResultCode inCarVideoX_FsWriteASync(string actXKey, string path, int fid, int dwSize, out int dataLen)
        {
            ResultCode rc = ResultCode.Success;

            // 画面のスレッドを開けてあげる
            APFW.Util.WPFUtil.SleepWithDoEvents(10);

            // The key joins a millisecond timestamp, the source handle and the calling thread id
            // with _FID and _TID. Dictionary.Add below throws if the same key is already
            // registered.
            string callKey = string.Format("{0}_FID{1}_TID{2}",
                                            DateTime.Now.ToString("yyyyMMddHHmmssfff"),
                                            fid,
                                            Thread.CurrentThread.ManagedThreadId);

            try
            {
                var item = new FsWriteASyncItem(callKey, actXKey, path, fid, dwSize);

                lock (_lockObj_FsWriteASyncList)
                {
                    _lockObj_FsWriteASyncList.Add(callKey, item);
                }

                inCarVideoX.FsWriteASync(actXKey, path, fid, dwSize, callKey);

                lock (item)
                {
                    // 結果通知が送信されるまで待つ
                    while (!item.done) Monitor.Wait(item);

                    // The callback sets done before pulsing and this side tests done in a loop, so
                    // a result posted before this thread reaches Wait is still seen.
                    dataLen = item.dataLen;
                    rc = item.result;
                }

                return rc;
            }
            finally
            {
                lock (_lockObj_FsWriteASyncList)
                {
                    _lockObj_FsWriteASyncList.Remove(callKey);
                }
            }
        }

        /// <summary>
        /// Shared by all instances. It maps callKey to the waiting item and is itself the lock for
        /// every access.
        /// </summary>
        private static Dictionary<string, FsWriteASyncItem> _lockObj_FsWriteASyncList = new Dictionary<string, FsWriteASyncItem>();

        /// <summary>
        /// Public entry point for a finished write; it matches the result to its waiter by callKey,
        /// which must still be registered or the indexer throws KeyNotFoundException. It takes the
        /// list lock, then the item lock; Monitor.Wait in the waiter releases the item lock so this
        /// method can enter.
        /// </summary>
        public static void inCarVideoX_FsWriteASyncResult(string actXKey, string path, int fid, int dwSize, int dataLen, ResultCode result, string callKey)
        {
            lock (_lockObj_FsWriteASyncList)
            {
                var item = _lockObj_FsWriteASyncList[callKey];

                lock (item)
                {
                    item.dataLen = dataLen;
                    item.result = result;
                    item.done = true;
                    Monitor.Pulse(item);
                }
            }
        }

        /// <summary>
        /// One pending chunk request: the fixed request arguments plus result fields that the
        /// callback fills under the item's lock.
        /// </summary>
        private class FsWriteASyncItem
        {
            public string callKey { get; private set; }
            public string actXKey { get; private set; }
            public string path { get; private set; }
            public int fid { get; private set; }
            public int dwSize { get; private set; }

            public ResultCode result { get; set; }
            public int dataLen { get; set; }
            public bool done { get; set; }

            public FsWriteASyncItem(string callKey, string actXKey, string path, int fid, int dwSize)
            {
                this.callKey = callKey;
                this.actXKey = actXKey;
                this.path = path;
                this.fid = fid;
                this.dwSize = dwSize;
                this.result = ResultCode.Success;
                this.dataLen = 0;
            }
        }

        #endregion
    }
}
