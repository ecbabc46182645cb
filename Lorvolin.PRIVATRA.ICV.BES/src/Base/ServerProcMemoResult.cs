/*
 * Holds search results as a list of detail records, one per memo entry, each with its ID, item,
 * six string parameters, optional number and insert time.
 */
using System;
using System.Collections.Generic;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    ///  BESキュー保守情報検索機能のレスポンス
    /// </summary>
    internal class ServerProcMemoResult 
    {
        public class ServerProcMemoDetailInfo 
        { 
            public long         memoID; 
            public ServerProcMemoItem   item;
            public string       param1; 
            public string       param2; 
            public string       param3; 
            public string       param4; 
            public string       param5; 
            public string       param6; 
            public long?        number; 
            public DateTime     insertDate; 
        }

        /// <summary>
        /// Starts as an empty list rather than null.
        /// </summary>
        public List<ServerProcMemoDetailInfo>   info = new List<ServerProcMemoDetailInfo>();
    }
}
