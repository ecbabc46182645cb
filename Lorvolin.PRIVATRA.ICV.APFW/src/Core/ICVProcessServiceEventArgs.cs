/*
 * Holds one received request for ICVServiceCallHandler subscribers. The host fills every request
 * field from ICVDataContract, and the handler sets ResponseData, which the host returns to the
 * caller as the reply object or as a stream.
 */
using System;

namespace Lorvolin.PRIVATRA.ICV.APFW.Core
{
    /// <summary>
    /// プロセスサービス呼び出し時のイベント引数
    /// </summary>
    public class ICVProcessServiceEventArgs : EventArgs
    {
        public string CallerUniqueID { get; set; }
        public string CallerServiceAddress { get; set; }
        public ICVDataType RequestType { get; set; }
        public object RequestData { get; set; }
        public string AppIFName { get; set; }
        public string AppAPIName { get; set; }
        public UInt64 MsgSeqNo { get; set; }
        /// <summary>呼び出し先の応答(ICVAPIResponseのJSON、またはStream)</summary>
        public object ResponseData { get; set; }
    }
}
