/*
 * Exposes file listing, deletion, size and metadata queries, and file import for one target
 * address. Each call is forwarded to the shared UpAgentCommunicationManager singleton, together
 * with the address given at construction. These methods return the manager's ResultCode and out or
 * ref values unchanged, so callers see the manager's results directly. The firmware lock and
 * unlock calls throw NotSupportedException, and Dispose releases nothing. StopEventArgs carries a
 * single bool result with an event.
 */
using Lorvolin.PRIVATRA.ICV.FESDK;
using System;

namespace Lorvolin.PRIVATRA.ICV.BES.Communication
{
    /// <summary>
    /// インポート・ファイル操作 インタフェース
    /// </summary>
    partial class UpAgentFileOperationWrapper : IFileOperation, IMetaInformation, IExternalInput, ISnapShot, IVpuControl, IView, IDisposable
    {
        /// <summary>
        /// Set only by the constructor and passed as the last argument of every forwarding call, so
        /// one wrapper always talks to one address; the constructor does not check it, so a null
        /// address is forwarded as it is.
        /// </summary>
        string _ipAddress = null;

        public UpAgentFileOperationWrapper(string ipAddress)
        {
            _ipAddress = ipAddress;
        }

        #region ファイル操作用
        /// <summary>
        /// ソート指定付き
        /// </summary>
        public ResultCode GetUrlList(int slotNo, out StreamFiles[] list, SortType sort)
        {
            return UpAgentCommunicationManager.Instance.GetUrlList(slotNo, out list, sort, _ipAddress);
        }

        /// <summary>
        /// ファイルを削除する．
        /// </summary>
        /// <param name="urls">削除するファイルのパスのリスト</param>
        public ResultCode DeleteFile(string[] urls)
        {
            return UpAgentCommunicationManager.Instance.DeleteFile(urls, _ipAddress);
        }

        // 2012/05/7 ADD
        /// <summary>
        /// ファイルサイズを取得する
        /// </summary>
        /// <param name="url">URL</param>
        /// <param name="size">サイズ</param>
        /// <returns>成功/失敗</returns>
        public ResultCode GetFileSize(string url, out long size)
        {
            return UpAgentCommunicationManager.Instance.GetFileSize(url, out size, _ipAddress);
        }


        /// <summary>
        /// メタ情報を取得する
        /// </summary>
        /// <param name="url">URL</param>
        /// <param name="info">メタ情報</param>
        /// <returns>成功／失敗</returns>
        public ResultCode GetMetaInfo(string url, ref MetaInfo info)
        {
            return UpAgentCommunicationManager.Instance.GetMetaInfo(url, ref info, _ipAddress);
        }

        #endregion


        #region インポート用
        /// <summary>
        /// ファイルの取捨選択制御付きのファイル転送メソッド。
        /// </summary>
        /// <param name="url">取得するファイルパスの配列</param>
        /// <param name="localPaths">保存するPC上のパスの配列(ex."d:\temp\hoge.avi") 取得するファイル配列と同じ要素数にすること</param>
        /// <param name="handle">インポート管理用のオブジェクト</param>
        public ResultCode StartImporting(string[] url, string[] localPaths, out object handle)
        {
            // The wrapper neither checks that url and localPaths have the same length nor keeps
            // the handle, so the manager alone decides what a mismatch does, and the caller must
            // hold the handle.
            return UpAgentCommunicationManager.Instance.StartImporting(url, localPaths, out handle, _ipAddress);
        }

        /// <summary>
        /// ファイルの取捨選択制御付きのファイル転送メソッド（先行読込みオプション付き）
        /// </summary>
        /// <param name="url">取得するファイルパスの配列</param>
        /// <param name="localPaths">保存するPC上のパスの配列(ex."d:\temp\hoge.avi") 取得するファイル配列と同じ要素数にすること</param>
        /// <param name="handle">インポート管理用のオブジェクト</param>
        public ResultCode StartImporting(string[] url, string[] localPaths, bool boPreRead, out object handle)
        {
            // Same as the overload above, but boPreRead is passed to the manager's matching
            // overload.
            return UpAgentCommunicationManager.Instance.StartImporting(url, localPaths, boPreRead, out handle, _ipAddress);
        }
        #endregion

        /// <summary>
        /// The wrapper holds nothing but the address string, so disposing it releases nothing and
        /// leaves the shared manager untouched.
        /// </summary>
        public void Dispose()
        {
        }

        /// //add ファームウェアアップ機能の追加（ベンダ側要求） 2013/12/02
        #region VPU_FECP関連

        public ResultCode FECPFirmLock(string type)
        {
            // Callers get an exception here rather than a failing ResultCode, so they must catch
            // NotSupportedException.
            throw new NotSupportedException();
        }

        public ResultCode FECPFirmUnlock(string type)
        {
            throw new NotSupportedException();
        }
        #endregion VPU_FECP関連
    }

    /// <summary>
    /// archive閲覧画面の映像再生状況変更フラグ
    /// EventArgs
    /// </summary>
    public class StopEventArgs : EventArgs
    {
        /// <summary>
        /// No constructor sets this field, so it stays false until the code that raises the event
        /// assigns it.
        /// </summary>
        public bool result;

    }
}
