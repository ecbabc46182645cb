/*
 * Defines the two sync kinds for API calls plus many alias names for each. Every alias equals SYNC
 * or ASYNC, so comparisons and switches see only the values 0 and 1. ICVAPIMessageSyncType exposes
 * the two values as constants.
 */
namespace Lorvolin.PRIVATRA.ICV.APFW.Core
{
    /// <summary>
    /// API呼び出しの同期種別。
    /// SYNC(=0)は応答を待ち戻り値とout値を受け取る。ASYNC(=1)は送信のみで応答を待たない。
    /// API定義ごとに書かれた名前はすべてこの2つの値の別名。
    /// </summary>
    public enum MsgSyncType
    {
        /// <summary>
        /// Several names share each value, so Enum.ToString and Enum.GetName can return any alias
        /// of 0 instead of SYNC; compare these values numerically.
        /// </summary>
        SYNC = 0,
        ASYNC = 1,

        // SYNC の別名
        Sync = SYNC,
        Synchronism = SYNC,
        Synchronous = SYNC,
        Synchronized = SYNC,
        SYNCHRONIZE = SYNC,
        SYNCED = SYNC,
        MSYNC = SYNC,
        SyncMsg = SYNC,
        SmsgSync = SYNC,
        SendSync = SYNC,
        SendWaitResp = SYNC,
        SEND_RECV = SYNC,
        Send = SYNC,
        Standard = SYNC,
        SignalMsg = SYNC,
        MST_WAIT = SYNC,
        WAIT_TWO_SIDE = SYNC,
        responseRequired = SYNC,
        SyncNoResponse = SYNC,
        MSG_END = SYNC,
        MT_10_BES_0 = SYNC,
        ASync0 = SYNC,

        // ASYNC の別名
        Async = ASYNC,
        ASync = ASYNC,
        Asynchronism = ASYNC,
        Asynchronous = ASYNC,
        Asynchronized = ASYNC,
        AsyncMsg = ASYNC,
        SmsgAsync = ASYNC,
        SendAsync = ASYNC,
        NOSYNC = ASYNC,
        SyncNoWait = ASYNC,
        MSG_SEND = ASYNC,
        MST_NOWAIT = ASYNC,
        NOWAIT_ONE_SIDE = ASYNC,
        MT_00_BES_1 = ASYNC,
        INV = ASYNC,
        ASync1 = ASYNC,
    }

    /// <summary>
    /// ICVAPIMessageの同期種別 (MsgSyncTypeと同じ値)
    /// </summary>
    public static class ICVAPIMessageSyncType
    {
        /// <summary>
        /// As const fields these are compile-time values and can be used in case labels and
        /// attribute arguments.
        /// </summary>
        public const MsgSyncType SYNC = MsgSyncType.SYNC;
        public const MsgSyncType ASYNC = MsgSyncType.ASYNC;
    }
}
