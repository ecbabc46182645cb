/*
 * Interface for starting and stopping a process service and sending it requests. SendReq waits for
 * a reply object, SendReqOneWay sends without one, and SendReqBinary returns a stream. Requests
 * received from the other side arrive through OnServiceCall.
 */
using System;
using System.IO;

namespace Lorvolin.PRIVATRA.ICV.APFW.Core
{
    /// <summary>
    /// プロセスサービスアクセスＩＦ (子プロセス起動、サービス接続)
    /// </summary>
    public interface IICVProcessService
    {
        event ICVServiceCallHandler OnServiceCall;

        void StartPS(string uniqueID, bool isNTF);
        void StartPS(string uniqueID, bool isConnectionCheckStart, bool sendStartService, bool isNTF);
        void StartPS(string uniqueID, bool isConnectionCheckStart, bool sendStartService, bool isNTF, string host);
        void StopPS();
        object SendReq(object sendData, String appIfname, string appApiName, UInt64 msgSeqNo);
        void SendReqOneWay(object sendData, String appIfname, string appApiName, UInt64 msgSeqNo);
        Stream SendReqBinary(object sendData, String appIfname, string appApiName, UInt64 msgSeqNo);
        bool isProcessServiceStarted();
        bool isProcessAborted();
    }
}
