/*
 * Carries one inter-process request over the WCF contract. ICVServiceInvokerHost copies every
 * member into an ICVProcessServiceEventArgs before raising its event, and a one-way failure is
 * logged with MsgSeqNo and AppAPIName.
 */
using System;
using System.Runtime.Serialization;

namespace Lorvolin.PRIVATRA.ICV.APFW.Core
{
    /// <summary>
    /// プロセスサービス呼び出しの要求データ
    /// </summary>
    [DataContract]
    public class ICVDataContract
    {
        [DataMember]
        public UInt64 MsgSeqNo { get; set; }
        [DataMember]
        public string CallerUniqueID { get; set; }
        [DataMember]
        public string CallerServiceAddress { get; set; }
        [DataMember]
        public ICVDataType RequestType { get; set; }
        /// <summary>ICVAPIMessageのJSON</summary>
        [DataMember]
        public object RequestData { get; set; }
        [DataMember]
        public string AppIFName { get; set; }
        [DataMember]
        public string AppAPIName { get; set; }
    }
}
