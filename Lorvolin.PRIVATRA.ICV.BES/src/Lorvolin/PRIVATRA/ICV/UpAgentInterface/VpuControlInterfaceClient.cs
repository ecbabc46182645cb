/*
 * WCF client for the agent's VPU control service. The contract has two operations: Call, which
 * waits for a ResponseBase answer, and Send, which is one-way and returns nothing. Each public
 * method forwards its request under a fixed operation name. Most go through Call and hand back
 * ResponseBase, two cast the answer to a narrower type, and PowerOffChageStateActionEvent,
 * RegisterCallback and DisposeVpuControl go through Send. As with UploadControlClient, requests
 * travel as VpuControlRequest and resolve to their concrete classes through GetKnownTypes, and
 * port 0 takes the configured UpAgentPort.
 */
using System;
using System.ServiceModel;
using Lorvolin.PRIVATRA.ICV.UpAgentInterface.Data.Request;
using Lorvolin.PRIVATRA.ICV.UpAgentInterface.Data.Response;

namespace Lorvolin.PRIVATRA.ICV.UpAgentInterface
{
    /// <summary>
    /// The Upload Agent's VPU control service: one operation that runs the named recorder call.
    /// </summary>
    [ServiceContract(Namespace = UpAgentEndpoint.ContractNamespace)]
    [ServiceKnownType("GetKnownTypes", typeof(UpAgentEndpoint))]
    public interface IVpuControlInterface
    {
        /// <summary>
        /// Two-way: the caller blocks until the answer arrives or the binding's timeout expires.
        /// </summary>
        [OperationContract]
        ResponseBase Call(string method, VpuControlRequest request);

        /// <summary>
        /// One-way: no reply message exists, so the caller cannot learn whether the agent ran the
        /// call or failed at it. Only a local send failure can throw.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void Send(string method, VpuControlRequest request);
    }

    /// <summary>
    /// WCF client of the Upload Agent's VPU control service on the given host (net.tcp). Each
    /// public method is one recorder call; UpAgentCommunicationManager finds them by name.
    /// </summary>
    public class VpuControlInterfaceClient : ClientBase<IVpuControlInterface>
    {
        public VpuControlInterfaceClient(string host, int port)
            : base(UpAgentEndpoint.CreateBinding(), UpAgentEndpoint.CreateAddress(host, port, "VpuControl"))
        {
        }

        /// <summary>
        /// Channel exceptions are not caught. After a transport failure the client can no longer be
        /// used and must be aborted and replaced, as with UploadControlClient.
        /// </summary>
        private ResponseBase Call(string method, VpuControlRequest request)
        {
            return Channel.Call(method, request);
        }

        public ResponseBase ChangeMode(VpuControlRequest request)
        {
            return Call("ChangeMode", request);
        }

        public ResponseBase CheckAppFirmSize(VpuControlRequest request)
        {
            return Call("CheckAppFirmSize", request);
        }

        public ResponseBase CreateObject(VpuControlRequest request)
        {
            return Call("CreateObject", request);
        }

        public ResponseBase DeleteAppFirmInVpu(VpuControlRequest request)
        {
            return Call("DeleteAppFirmInVpu", request);
        }

        public ResponseBase DeleteFile(VpuControlRequest request)
        {
            return Call("DeleteFile", request);
        }

        public ResponseBase FESettingUpdate(VpuControlRequest request)
        {
            return Call("FESettingUpdate", request);
        }

        public ResponseBase GetCameraFirmInfo(VpuControlRequest request)
        {
            return Call("GetCameraFirmInfo", request);
        }

        public ResponseBase GetFileSize(VpuControlRequest request)
        {
            return Call("GetFileSize", request);
        }

        public ResponseBase GetLastBookmark(VpuControlRequest request)
        {
            return Call("GetLastBookmark", request);
        }

        public ResponseBase GetMetaInfo(VpuControlRequest request)
        {
            return Call("GetMetaInfo", request);
        }

        public ResponseBase GetSystemInfo(VpuControlRequest request)
        {
            return Call("GetSystemInfo", request);
        }

        public ResponseBase GetUrlList(VpuControlRequest request)
        {
            return Call("GetUrlList", request);
        }

        public ResponseBase LoadOfficerList(VpuControlRequest request)
        {
            return Call("LoadOfficerList", request);
        }

        public ResponseBase LockAppFirm(VpuControlRequest request)
        {
            return Call("LockAppFirm", request);
        }

        public ResponseBase RegisterCFNRule(VpuControlRequest request)
        {
            return Call("RegisterCFNRule", request);
        }

        public ResponseBase RegisterClassify(VpuControlRequest request)
        {
            return Call("RegisterClassify", request);
        }

        public ResponseBase SaveServiceLog(VpuControlRequest request)
        {
            return Call("SaveServiceLog", request);
        }

        public ResponseBase SendFileToVpu(VpuControlRequest request)
        {
            return Call("SendFileToVpu", request);
        }

        public ResponseBase SetAdminInfo(VpuControlRequest request)
        {
            return Call("SetAdminInfo", request);
        }

        public ResponseBase SetAudioMuteAllOff(VpuControlRequest request)
        {
            return Call("SetAudioMuteAllOff", request);
        }

        public ResponseBase SetCameraIRModeToInit(VpuControlRequest request)
        {
            return Call("SetCameraIRModeToInit", request);
        }

        public ResponseBase SetFieldName(VpuControlRequest request)
        {
            return Call("SetFieldName", request);
        }

        public ResponseBase SetFiveFieldsCoded(VpuControlRequest request)
        {
            return Call("SetFiveFieldsCoded", request);
        }

        public ResponseBase SetListFile(VpuControlRequest request)
        {
            return Call("SetListFile", request);
        }

        public ResponseBase SetListFileNoEncodeForAES(VpuControlRequest request)
        {
            return Call("SetListFileNoEncodeForAES", request);
        }

        public ResponseBase SetVpuUR(VpuControlRequest request)
        {
            return Call("SetVpuUR", request);
        }

        public ResponseBase StartImporting(VpuControlRequest request)
        {
            return Call("StartImporting", request);
        }

        public ResponseBase StartRemoteUpdate(VpuControlRequest request)
        {
            return Call("StartRemoteUpdate", request);
        }

        public ResponseBase UnLockAppFirm(VpuControlRequest request)
        {
            return Call("UnLockAppFirm", request);
        }

        public ResponseBase GetMode(VpuControlRequest request)
        {
            return Call("GetMode", request);
        }

        public ResponseBase GetVpuVersion(VpuControlRequest request)
        {
            return Call("GetVpuVersion", request);
        }

        public ResponseBase CalculateCapacity(VpuControlRequest request)
        {
            return Call("CalculateCapacity", request);
        }

        /// <summary>
        /// A direct cast: an answer of another ResponseBase type throws InvalidCastException, while
        /// a null answer passes through as null.
        /// </summary>
        public VpuControlResponse ExtendCommand(VpuControlRequest request)
        {
            return (VpuControlResponse)Call("ExtendCommand", request);
        }

        /// <summary>
        /// Uses the same cast as ExtendCommand. The string sent is GetOfficeInfo, independent of
        /// the GetOfficerInfoResponse type the answer is cast to.
        /// </summary>
        public GetOfficerInfoResponse GetOfficeInfo(VpuControlRequest request)
        {
            return (GetOfficerInfoResponse)Call("GetOfficeInfo", request);
        }

        /// <summary>
        /// Goes through Send, so it returns once the message is sent, with no ResponseBase and no
        /// ErrorId to check.
        /// </summary>
        public void PowerOffChageStateActionEvent(VpuControlRequest request)
        {
            Channel.Send("PowerOffChageStateActionEvent", request);
        }

        /// <summary>
        /// One-way like the call above, so a failed registration on the agent's side is not
        /// reported here.
        /// </summary>
        public void RegisterCallback(VpuControlRequest request)
        {
            Channel.Send("RegisterCallback", request);
        }

        /// <summary>
        /// One-way as well. The client stays open after this call, since ClientBase closes only
        /// through Close, Abort or Dispose.
        /// </summary>
        public void DisposeVpuControl(VpuControlRequest request)
        {
            Channel.Send("DisposeVpuControl", request);
        }
    }
}
