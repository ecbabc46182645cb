/*
 * WCF operations that a process service host exposes and ICVServiceInvokerHost implements: a
 * connection check, start and stop notices, request calls in reply, one-way and stream forms, and
 * a log-file-name notice.
 */
using System.IO;
using System.ServiceModel;

namespace Lorvolin.PRIVATRA.ICV.APFW.Core
{
    /// <summary>
    /// プロセス間通信(WCF)のサービスコントラクト
    /// </summary>
    [ServiceContract]
    public interface IICVServiceContract
    {
        [OperationContract]
        void ICVCheckConnection();

        [OperationContract]
        void ICVStartService(string uniqueID, string serviceAddress);

        [OperationContract]
        void ICVStopProcessService(string uniqueID, string serviceAddress);

        [OperationContract]
        ICVResponseData ICVServiceCall(ICVDataContract data);

        /// <summary>
        /// IsOneWay makes the call return once the message is sent, so the caller sees neither a
        /// result nor handler exceptions.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void ICVServiceCallOneWay(ICVDataContract data);

        [OperationContract]
        Stream ICVServieCallBynaryTwoWay(ICVDataContract data);

        [OperationContract]
        void ICVNotifyRollingLogFileName(string pSyncLogFileName);
    }
}
