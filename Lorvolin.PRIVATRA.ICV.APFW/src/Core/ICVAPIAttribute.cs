/*
 * Marks a method with its API identifier and send options, read back through get-only properties
 * that only the two constructors set.
 */
using System;

namespace Lorvolin.PRIVATRA.ICV.APFW.Core
{
    /// <summary>
    /// APIメソッドの属性定義クラスです。([ICVAPI(...)] と [ICVAPIAttribute(...)] の両方で指定する)
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class ICVAPIAttribute : Attribute
    {
        /// <param name="apiId">API ID</param>
        /// <param name="synctype">同期種別</param>
        /// <param name="isDisableLog">送信ログを出さない</param>
        public ICVAPIAttribute(long apiId, MsgSyncType synctype = MsgSyncType.SYNC, bool isDisableLog = false)
        {
            // SendRetryNum is not set on this path, so it stays 0.
            this.apiId = apiId;
            this.msgSyncType = synctype;
            this.isDisableLog = isDisableLog;
        }

        /// <param name="apiId">API ID</param>
        /// <param name="synctype">同期種別</param>
        /// <param name="sendRetryNum">送信リトライ回数(0:なし、負:停止まで)</param>
        public ICVAPIAttribute(long apiId, MsgSyncType synctype, long sendRetryNum)
            : this(apiId, synctype)
        {
            // The chain passes no isDisableLog, so it stays false; for example (7, SYNC, 3) gives
            // isDisableLog false and sendRetryNum 3.
            this.sendRetryNum = sendRetryNum;
        }

        public long apiId { get; private set; }
        public MsgSyncType msgSyncType { get; private set; }
        public bool isDisableLog { get; private set; }
        public long sendRetryNum { get; private set; }
    }
}
