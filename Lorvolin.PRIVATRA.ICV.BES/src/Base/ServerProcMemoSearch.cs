/*
 * Search criteria; ID, item and number are nullable so each can be left unset, whereas the change
 * and delete requests require an ID.
 */
namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    ///  BESキュー保守情報検索機能のリクエスト
    /// </summary>
    internal class ServerProcMemoSearch 
    { 
        public long?    memoID; 
        public ServerProcMemoItem?  item; 
        public string   param1; 
        public string   param2; 
        public string   param3;
        public string   param4; 
        public string   param5; 
        public string   param6; 
        public long?    number;
    }
}
