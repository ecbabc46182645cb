/*
 * Carries only the ID of the memo entry to delete.
 */
namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    ///  BESキュー保守情報削除機能のリクエスト
    /// </summary>
    internal class ServerProcMemoDel 
    {
        public long memoID;
    }
}
