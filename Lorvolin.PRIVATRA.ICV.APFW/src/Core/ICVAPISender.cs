/*
 * Forwards interface calls from a stub class to another process, through the IICVProcessService
 * found for TargetProcessId. A derived stub first builds an ICVAPIMessage from a method's non-out
 * arguments and its ICVAPIAttribute with CreateMessageData. It then sends the message with SMsg
 * (JSON, with retry) or SMsgBinaryTwoWay (stream, no retry). CreateResponseOutParam turns returned
 * out-parameter strings back into objects. Both send methods first start the process service when
 * the context marks the target as a relation process and the service is not running yet, while
 * ChangeEndpointAddress stops and restarts it against a new host.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Lorvolin.PRIVATRA.ICV.APFW.Util;

namespace Lorvolin.PRIVATRA.ICV.APFW.Core
{
    /// <summary>
    /// APIの呼出し元側の基底クラスです。 
    /// </summary>
    [ICVApplicationSenderAPI()]
    public abstract class ICVAPISender
    {
        /// <summary>
        /// APIの呼び出し先プロセスIDの取得を行います。
        /// </summary>
        public String TargetProcessId { get; private set; }

        /// <summary>
        /// 構築(SMsgで使用する場合のみ)
        /// </summary>
        /// <param name="targetProcessId">プロセスID</param>
        public ICVAPISender(String targetProcessId)
        {
            // Stored once; every send and every endpoint change looks up the process service by
            // this id.
            this.TargetProcessId = targetProcessId;
        }


        /// <summary>
        /// APIの呼出し先のエンドポイントアドレスを変更します。
        /// </summary>
        /// <param name="host">接続先ホスト</param>
        public void ChangeEndpointAddress(string host)
        {
            // The service is fetched before the relation check but only touched when the target is
            // a relation process; for other ids this method does nothing.
            IICVProcessService process = ICVApplication.AppCtx.GetICVProcessService(this.TargetProcessId);
            if (ICVApplication.AppCtx.isRelationProcess(this.TargetProcessId))
            {
                // A running service is stopped first so that StartPS can bring it up again bound
                // to the new host.
                if (process.isProcessServiceStarted())
                {
                    process.StopPS();
                }
                bool bNTF = ICVProcessServiceManager.isUniqueIdNTF(TargetProcessId);
                // is_service is true for any AppKind other than SVC and CMD, and goes in as
                // StartPS's third argument next to the NTF flag derived from this id.
                bool is_service = ((ICVApplication.AppCtx.AppKind != ICVAppKind.SVC)) &&
                                  ((ICVApplication.AppCtx.AppKind != ICVAppKind.CMD));
                // Unlike the on-demand start in SMsg, this StartPS call also receives the host.
                process.StartPS(this.TargetProcessId, false, is_service, bNTF, host);
            }
        }

        /// <summary>
        /// API呼出し処理を行います。
        /// </summary>
        /// <param name="msgData">送信データ</param>
        /// <returns>レスポンスデータ（非同期の場合はnull）</returns>
        public ICVAPIResponse SMsg(ICVAPIMessage msgData)
        {
            ICVAPIResponse res = null;

            // GetInterfaces lists every interface the runtime stub type implements, including
            // inherited ones, so a stub with two interfaces is rejected here.
            var ar = this.GetType().GetInterfaces();
            if (ar.Length != 1)
            {
                throw new ArgumentException("Stub Class Interface is only one.");
            }
            // The interface's simple Name, without namespace, is sent with every request alongside
            // apiName and seqNo.
            String interfaceName = ar[0].Name;

            // Taken once per call, so every retry of this message reuses the same sequence number.
            var seqNo = ICVApplication.SendMessageSequentialNo;
            // isDisableLog suppresses only this send trace; the retry debug lines below are still
            // written.
            if (false == msgData.isDisableLog)
            {
                ICVApplication.AppLogger.Trace("S<{0}>-{1}", seqNo, msgData.apiName);
            }

            // The process service is started on demand, but only for relation processes that are
            // not already started; other targets are used as returned.
            IICVProcessService process = ICVApplication.AppCtx.GetICVProcessService(this.TargetProcessId);
            if (ICVApplication.AppCtx.isRelationProcess(this.TargetProcessId))
            {
                if (false == process.isProcessServiceStarted())
                {
                    bool bNTF = ICVProcessServiceManager.isUniqueIdNTF(TargetProcessId);
                    bool is_service = ((ICVApplication.AppCtx.AppKind != ICVAppKind.SVC)) &&
                                      ((ICVApplication.AppCtx.AppKind != ICVAppKind.CMD));
                    process.StartPS(this.TargetProcessId, false, is_service, bNTF);
                }
            }

            // sendRetryCount counts failed attempts; retryException keeps the first failure, which
            // is the one rethrown once a positive retry limit is reached.
            var sendRetryCount = (long)0;
            Exception retryException = null;
            while (true)
            {
                try
                {
                    // Serialized again on each attempt, so a serialization error is also caught
                    // and retried.
                    var inputMsg = DataContractUtil.toJSON<ICVAPIMessage>(msgData);
                    // SYNC waits for a JSON string reply and deserializes it; any other sync type
                    // is sent one-way and leaves res null.
                    if (msgData.msgSyncType == ICVAPIMessageSyncType.SYNC)
                    {
                        res = DataContractUtil.toClass<ICVAPIResponse>((String)process.SendReq(inputMsg, interfaceName, msgData.apiName, seqNo));
                    }
                    else
                    {
                        process.SendReqOneWay(inputMsg, interfaceName, msgData.apiName, seqNo);
                    }
                    // Leaving here is the only successful way out of the loop.
                    break;
                }
                catch (Exception ex)
                {
                    if (retryException == null)
                    {
                        retryException = ex;
                    }
                    // Logs on the first failure and then every 100th retry (counts 0, 100, 200,
                    // ...), so a long retry loop does not flood the log.
                    if ((sendRetryCount % 100) == 0)
                    {
                        ICVApplication.AppLogger.Debug("send request failed. retry start(cnt={0}) : S<{1}>-{2} ... ex={3}", sendRetryCount, seqNo, msgData.apiName, ex.GetType().Name);
                    }
                    // sendRetryNum 0 rethrows the current exception at once; a negative value
                    // retries without limit until the application stops; a positive N throws the
                    // first exception after N+1 attempts. Example with 3: failures at counts 0, 1
                    // and 2 raise the count to 3, and the fourth failure sees 3 >= 3 and throws.
                    if (msgData.sendRetryNum == 0)
                    {
                        // リトライなし
                        throw ex;
                    }
                    else if (msgData.sendRetryNum > 0 && sendRetryCount >= msgData.sendRetryNum)
                    {
                        throw retryException;
                    }
                    ++sendRetryCount;
                    // IsAppStopped is true once AppCtx is null; the loop then ends without
                    // throwing and SMsg returns null, even for a SYNC message.
                    if (true == ICVApplication.IsAppStopped)
                    {
                        break;
                    }
                    // Fixed 100 ms pause between attempts, so 100 retries take at least ten
                    // seconds.
                    System.Threading.Thread.Sleep(100);
                }
            }

            return res;
        }

        /// <summary>
        /// API呼出し(Binary双方向)処理を行います。
        /// </summary>
        /// <param name="msgData">送信データ</param>
        /// <returns>レスポンスデータ</returns>
        public Stream SMsgBinaryTwoWay(ICVAPIMessage msgData)
        {

            // Same single-interface rule, sequence number and on-demand start as SMsg, but with no
            // retry loop: any send exception reaches the caller, and msgSyncType is not consulted.
            var ar = this.GetType().GetInterfaces();
            if (ar.Length != 1)
            {
                throw new ArgumentException("Stub Class Interface is only one.");
            }
            String interfaceName = ar[0].Name;

            var seqNo = ICVApplication.SendMessageSequentialNo;
            if (false == msgData.isDisableLog)
            {
                ICVApplication.AppLogger.Trace("S<{0}>-{1}", seqNo, msgData.apiName);
            }

            IICVProcessService process = ICVApplication.AppCtx.GetICVProcessService(this.TargetProcessId);

            if (ICVApplication.AppCtx.isRelationProcess(this.TargetProcessId))
            {
                if (false == process.isProcessServiceStarted())
                {
                    bool bNTF = ICVProcessServiceManager.isUniqueIdNTF(TargetProcessId);
                    bool is_service = ((ICVApplication.AppCtx.AppKind != ICVAppKind.SVC)) &&
                                      ((ICVApplication.AppCtx.AppKind != ICVAppKind.CMD));
                    process.StartPS(this.TargetProcessId, false, is_service, bNTF);
                }
            }

            var inputMsg = DataContractUtil.toJSON<ICVAPIMessage>(msgData);
            return process.SendReqBinary(inputMsg, interfaceName, msgData.apiName, seqNo);
        }

        /// <summary>
        /// 送信データ作成処理を行います。
        /// </summary>
        /// <param name="msgPrms">メッセージパラメータ</param>
        /// <param name="methodInfo">メソッド情報</param>
        /// <returns>送信データ作成</returns>
        protected ICVAPIMessage CreateMessageData(object[] msgPrms, MethodInfo methodInfo)
        {
            // Both arguments are required; a method without ICVAPIAttribute is also reported as
            // ArgumentNullException, with the method name in the message.
            if ((msgPrms == null) || methodInfo == null)
            {
                throw new ArgumentNullException();
            }

            var attrs = (ICVAPIAttribute[])Attribute.GetCustomAttributes(methodInfo, typeof(ICVAPIAttribute));
            if (attrs == null || attrs.Length == 0)
            {
                throw new ArgumentNullException(String.Format("{0} ICVAPIAttribute is null.", methodInfo.Name));
            }

            // msgPrms must hold values only for the non-out parameters, in declaration order; out
            // parameters are skipped here and come back through CreateResponseOutParam.
            ParameterInfo[] paramArray = methodInfo.GetParameters();
            var paramInList = new List<ParameterInfo>();
            for (int n = 0; n < paramArray.Length; ++n)
            {
                if (false == paramArray[n].IsOut)
                {
                    paramInList.Add(paramArray[n]);
                }
            }

            var dataList = new List<string>();
            for (int i = 0; i < paramInList.Count; i++)
            {
                // Each value is serialized by its declared parameter type, not its runtime type; a
                // msgPrms shorter than the in-parameter list makes this indexing throw, while
                // extra trailing values are ignored.
                dataList.Add(DataContractUtil.toJSON(msgPrms[i], paramInList[i].ParameterType));
            }
            var dataArray = dataList.ToArray();

            ICVAPIMessage msgData = new ICVAPIMessage();

            msgData.ApiData = dataArray;
            // Only the first ICVAPIAttribute supplies sync type, API id, log switch and retry
            // count; apiName is the plain method name.
            msgData.msgSyncType = attrs[0].msgSyncType;
            msgData.ApiId = attrs[0].apiId;
            msgData.apiName = methodInfo.Name;
            msgData.isDisableLog = attrs[0].isDisableLog;
            msgData.sendRetryNum = attrs[0].sendRetryNum;

            return msgData;
        }

        /// <summary>
        /// 送信データ作成処理を行います。
        /// </summary>
        /// <param name="outPrms">レスポンスデータ</param>
        /// <param name="methodInfo">メソッド情報</param>
        /// <returns>メッセージArray（out parameter）</returns>
        protected object[] CreateResponseOutParam(
           string[] outPrms,
           MethodInfo methodInfo)
        {
            if ((outPrms == null) || methodInfo == null)
            {
                throw new ArgumentNullException();
            }

            ParameterInfo[] paramArray = methodInfo.GetParameters();
            var paramOutList = new List<ParameterInfo>();
            for (int i = 0; i < paramArray.Length; ++i)
            {
                if (paramArray[i].IsOut)
                {
                    paramOutList.Add(paramArray[i]);
                }
            }
            // The reply must carry exactly one string per out parameter; for example, a method
            // with two out parameters and a three-element array throws here.
            if (outPrms.Length != paramOutList.Count)
            {
                throw new ArgumentException(String.Format("{0} Parameter(out) is {1}. But outPrms is {2}.", methodInfo.Name, paramOutList.Count, outPrms.Length));
            }

            var outParamList = new List<object>();
            for (int n = 0; n < paramOutList.Count; ++n)
            {
                // An out parameter's type is the by-ref type, such as System.Int32&; stripping the
                // & and appending the type's assembly full name gives a name Type.GetType resolves
                // to the element type.
                var paramOutTp = Type.GetType(paramOutList[n].ParameterType.FullName.Replace("&", "") + "," + paramOutList[n].ParameterType.Assembly.FullName);
                outParamList.Add(DataContractUtil.toObject(outPrms[n], paramOutTp));
            }

            // Values come back in the declaration order of the out parameters.
            return outParamList.ToArray();
        }
    }
}
