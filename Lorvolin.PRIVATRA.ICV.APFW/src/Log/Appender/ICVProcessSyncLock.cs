/*
 * Locking model for a log file shared by several processes. OpenFile only records the name and
 * append flag. Each AcquireLock opens the file, takes a one-byte region lock, seeks to the end and
 * hands the stream to log4net, and ReleaseLock flushes it, unlocks it and closes it.
 */
using System.IO;
using System.Text;
using System.Threading;
using log4net.Appender;

namespace Lorvolin.PRIVATRA.ICV.APFW.Log.Appender
{
    /// <summary>
    /// プロセス同期ログ(親子プロセスが同じファイルに出力する)のロック方式。
    /// 出力ごとにファイルを開いてロックし(他のプロセスの出力中は待つ)、ファイルの末尾に書いて閉じるので、
    /// どのプロセスも他のプロセスの行を上書きしない。
    /// </summary>
    public class ICVProcessSyncLock : FileAppender.LockingModelBase
    {
        /// <summary>ロックを待つ時間(ミリ秒)</summary>
        private const int LockWaitMs = 5000;

        private string fileName;
        /// <summary>
        /// Only the first open uses the configured flag. AcquireLock then sets it to true, so later
        /// opens never truncate lines already written.
        /// </summary>
        private bool append;
        /// <summary>
        /// Non-null only between AcquireLock and ReleaseLock; a second AcquireLock before release
        /// returns the same stream.
        /// </summary>
        private Stream stream;

        public override void OpenFile(string filename, bool append, Encoding encoding)
        {
            // Nothing is opened here; the name is kept for each later AcquireLock.
            this.fileName = filename;
            this.append = append;
        }

        /// <summary>
        /// Nothing to close, because the stream lives only while the lock is held.
        /// </summary>
        public override void CloseFile()
        {
        }

        public override void ActivateOptions()
        {
        }

        public override void OnClose()
        {
        }

        public override Stream AcquireLock()
        {
            if (this.stream == null)
            {
                using (CurrentAppender.SecurityContext.Impersonate(this))
                {
                    // FileShare.ReadWrite lets other processes hold the file open too; the byte
                    // lock, not the share mode, keeps their writes apart.
                    FileStream file = (FileStream)CreateStream(this.fileName, this.append, FileShare.ReadWrite);
                    this.append = true;
                    try
                    {
                        for (int waited = 0; ; waited++)
                        {
                            try
                            {
                                // Every process locks the same first byte as a shared token,
                                // wherever it writes.
                                file.Lock(0, 1);
                                break;
                            }
                            catch (IOException) when (waited < LockWaitMs)
                            {
                                // Retries while another process holds the byte. After 5000 retries
                                // the filter fails, the IOException leaves the loop, and the outer
                                // catch closes the file and rethrows.
                                Thread.Sleep(1);
                            }
                        }
                    }
                    catch
                    {
                        CloseStream(file);
                        throw;
                    }
                    // Seeking after the lock is taken means lines another process wrote during the
                    // wait are not overwritten.
                    file.Seek(0, SeekOrigin.End);
                    this.stream = file;
                }
            }
            return this.stream;
        }

        public override void ReleaseLock()
        {
            // Releasing without a held lock does nothing.
            if (this.stream == null)
            {
                return;
            }
            using (CurrentAppender.SecurityContext.Impersonate(this))
            {
                FileStream file = (FileStream)this.stream;
                // Cleared first, so if flush or close throws, the next AcquireLock still opens a
                // new stream.
                this.stream = null;
                // Flushing before unlocking puts buffered lines in the file before another process
                // can append after them.
                file.Flush();
                file.Unlock(0, 1);
                CloseStream(file);
            }
        }
    }
}
