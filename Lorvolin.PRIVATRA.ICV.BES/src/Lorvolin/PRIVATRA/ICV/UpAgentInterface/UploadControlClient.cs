/*
 * WCF client for the agent's body-worn camera service. The contract has a single two-way
 * operation, Call, which takes an operation name and a request. Each public method passes its own
 * fixed name string and the request through to it, so that string is the only thing telling the
 * agent what to run. Requests and answers cross as base types and are rebuilt as their concrete
 * classes through the types GetKnownTypes lists. A port of 0 in the constructor takes UpAgentPort
 * from the config.
 */
using System;
using System.ServiceModel;
using Lorvolin.PRIVATRA.ICV.UpAgentInterface.Data.Request;
using Lorvolin.PRIVATRA.ICV.UpAgentInterface.Data.Response;

namespace Lorvolin.PRIVATRA.ICV.UpAgentInterface
{
    /// <summary>
    /// The Upload Agent's body-worn camera service: one operation that runs the named call.
    /// </summary>
    [ServiceContract(Namespace = UpAgentEndpoint.ContractNamespace)]
    [ServiceKnownType("GetKnownTypes", typeof(UpAgentEndpoint))]
    public interface IUploadControl
    {
        [OperationContract]
        UploadControlResponse Call(string method, UploadControlRequest request);
    }

    /// <summary>
    /// WCF client of the Upload Agent's body-worn camera service on the given host (net.tcp).
    /// Each public method is one call; UpAgentCommunicationManager finds them by name.
    /// </summary>
    public class UploadControlClient : ClientBase<IUploadControl>
    {
        public UploadControlClient(string host, int port)
            : base(UpAgentEndpoint.CreateBinding(), UpAgentEndpoint.CreateAddress(host, port, "UploadControl"))
        {
        }

        /// <summary>
        /// ClientBase opens the channel on first use. Failures are not caught here: a
        /// CommunicationException or TimeoutException goes straight to the caller. After a
        /// transport failure the channel can no longer be used, so the client must be aborted and
        /// created anew.
        /// </summary>
        private UploadControlResponse Call(string method, UploadControlRequest request)
        {
            return Channel.Call(method, request);
        }

        /// <summary>
        /// To read HardwareInfo the caller casts the answer to InitializeResponse. A cast to a type
        /// the agent did not send throws InvalidCastException.
        /// </summary>
        public UploadControlResponse Initialize(UploadControlRequest request)
        {
            return Call("Initialize", request);
        }

        public UploadControlResponse Disconnect(UploadControlRequest request)
        {
            return Call("Disconnect", request);
        }

        public UploadControlResponse SetBWCInfoForSetOfficer(UploadControlRequest request)
        {
            return Call("SetBWCInfoForSetOfficer", request);
        }

        public UploadControlResponse SyncTime(UploadControlRequest request)
        {
            return Call("SyncTime", request);
        }

        public UploadControlResponse UpdateFirmware(UploadControlRequest request)
        {
            return Call("UpdateFirmware", request);
        }

        public UploadControlResponse DownloadAuditLog(UploadControlRequest request)
        {
            return Call("DownloadAuditLog", request);
        }

        public UploadControlResponse UpdateSetting(UploadControlRequest request)
        {
            return Call("UpdateSetting", request);
        }

        public UploadControlResponse ReflectChanges(UploadControlRequest request)
        {
            return Call("ReflectChanges", request);
        }

        public UploadControlResponse BwcRestart(UploadControlRequest request)
        {
            return Call("BwcRestart", request);
        }

        /// <summary>
        /// The caller casts the answer to GetUploadContentsListResponse to read ContentsList.
        /// </summary>
        public UploadControlResponse GetUploadContentsList(UploadControlRequest request)
        {
            return Call("GetUploadContentsList", request);
        }

        /// <summary>
        /// The answer's Contents is a new object built from the message, not the one sent in the
        /// request.
        /// </summary>
        public UploadControlResponse UpdateContentsSize(UploadControlRequest request)
        {
            return Call("UpdateContentsSize", request);
        }

        public UploadControlResponse GetUnknownFileList(UploadControlRequest request)
        {
            return Call("GetUnknownFileList", request);
        }

        public UploadControlResponse GetUnknownFileSize(UploadControlRequest request)
        {
            return Call("GetUnknownFileSize", request);
        }

        public UploadControlResponse StartDownloadUnknownFile(UploadControlRequest request)
        {
            return Call("StartDownloadUnknownFile", request);
        }

        public UploadControlResponse StopDownloadUnknownFile(UploadControlRequest request)
        {
            return Call("StopDownloadUnknownFile", request);
        }

        public UploadControlResponse DeleteUnknownFile(UploadControlRequest request)
        {
            return Call("DeleteUnknownFile", request);
        }

        public UploadControlResponse DeleteUnknownEvent(UploadControlRequest request)
        {
            return Call("DeleteUnknownEvent", request);
        }

        public UploadControlResponse FormatSD(UploadControlRequest request)
        {
            return Call("FormatSD", request);
        }

        public UploadControlResponse StartDownloadContents(UploadControlRequest request)
        {
            return Call("StartDownloadContents", request);
        }

        public UploadControlResponse StopDownloadContents(UploadControlRequest request)
        {
            return Call("StopDownloadContents", request);
        }

        public UploadControlResponse DeleteContents(UploadControlRequest request)
        {
            return Call("DeleteContents", request);
        }

        /// <summary>
        /// The Phase string of UploadProgressRequest goes to the agent unchanged; this client never
        /// reads it.
        /// </summary>
        public UploadControlResponse UploadProgress(UploadControlRequest request)
        {
            return Call("UploadProgress", request);
        }
    }
}
