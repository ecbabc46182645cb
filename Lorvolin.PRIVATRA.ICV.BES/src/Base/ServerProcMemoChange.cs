/*
 * Holds a change request for one memo entry: reqInfo carries the required memo ID that picks the
 * entry, and optInfo carries the values to change. Both parts are created with the object, so
 * neither starts out null.
 */
namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    ///  BESキュー保守情報変更機能のリクエスト
    /// </summary>
    internal class ServerProcMemoChange 
    {
        /// <summary>
        /// 必須情報
        /// </summary>
        public class SearverProcMemoChangeReq
        {
            public long memoID; 
        }
        public SearverProcMemoChangeReq reqInfo = new SearverProcMemoChangeReq();

        /// <summary>
        ///  オプション情報
        /// </summary>
        public class SearverProcMemoChangeOpt
        { 
            public ServerProcMemoItem?  item;
            public string   param1;
            public string   param2;
            public string   param3;
            public string   param4;
            public string   param5;
            public string   param6;
            /// <summary>
            /// Nullable, so an unset number stays distinct from zero.
            /// </summary>
            public long?    number;
        }
        public SearverProcMemoChangeOpt optInfo = new SearverProcMemoChangeOpt();
    }
}
