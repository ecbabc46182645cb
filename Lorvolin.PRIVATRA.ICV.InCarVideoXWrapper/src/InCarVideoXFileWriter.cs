/*
 * Keeps one open write stream per destination path for data read out of the ActiveX control, so
 * several files can be written at the same time. Open must come before Write and Seek for a path;
 * both fail (Error or -1) while no stream is open for it. Close and Dispose release the streams.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Lorvolin.PRIVATRA.ICV.FESDK;

namespace Lorvolin.PRIVATRA.ICV.APL.ACTX
{
    /// <summary>
    /// ActiveXから読み出したデータのファイル書き込み(FsWriteOpen/FsWrite/FsWriteSeek/FsWriteClose)。
    /// 書き込み先はパスで識別する。
    /// </summary>
    internal class InCarVideoXFileWriter : IDisposable
    {
        /// <summary>
        /// Open streams, keyed by the path string exactly as callers pass it; with the default
        /// comparer, two spellings of one file (case, relative form) are separate entries.
        /// </summary>
        private Dictionary<string, FileStream> files = new Dictionary<string, FileStream>();

        /// <summary>
        /// 書き込み先を開く。dataLenは開いた書き込み先ファイルのサイズ(書き込み済みのバイト数)。
        /// </summary>
        public ResultCode Open(string path, out long dataLen)
        {
            dataLen = 0;
            try
            {
                // A stream already open for the same path is closed before the new one replaces
                // it; the Error that Close returns when none is open is ignored.
                this.Close(path);
                // OpenOrCreate keeps existing content and the position starts at 0, so a caller
                // that wants to continue after the existing bytes seeks to dataLen before writing.
                // FileShare.Read lets others read the file while it is written.
                FileStream fs = new FileStream(path, FileMode.OpenOrCreate, FileAccess.Write, FileShare.Read);
                this.files[path] = fs;
                dataLen = fs.Length;
                return ResultCode.Success;
            }
            catch (Exception)
            {
                return ResultCode.Error;
            }
        }

        public ResultCode Close(string path)
        {
            FileStream fs;
            if (!this.files.TryGetValue(path, out fs))
            {
                return ResultCode.Error;
            }
            this.files.Remove(path);
            fs.Close();
            return ResultCode.Success;
        }

        /// <summary>
        /// 読み出したデータを書き込む。dataLenは書き込んだバイト数。
        /// </summary>
        public ResultCode Write(string path, byte[] data, out int dataLen)
        {
            dataLen = 0;
            FileStream fs;
            if (data == null || !this.files.TryGetValue(path, out fs))
            {
                return ResultCode.Error;
            }
            try
            {
                fs.Write(data, 0, data.Length);
                // dataLen is the length of the data handed in, which can be less than the length
                // the caller asked of the control.
                dataLen = data.Length;
                return ResultCode.Success;
            }
            catch (Exception)
            {
                return ResultCode.Error;
            }
        }

        /// <summary>
        /// ファイルポインタを移動し、移動後の位置を返す(開いていない場合は-1)。
        /// </summary>
        public long Seek(string path, long offset, SeekOrigin origin)
        {
            FileStream fs;
            if (!this.files.TryGetValue(path, out fs))
            {
                return -1;
            }
            return fs.Seek(offset, origin);
        }

        public void Dispose()
        {
            foreach (FileStream fs in this.files.Values)
            {
                fs.Close();
            }
            this.files.Clear();
        }
    }
}
