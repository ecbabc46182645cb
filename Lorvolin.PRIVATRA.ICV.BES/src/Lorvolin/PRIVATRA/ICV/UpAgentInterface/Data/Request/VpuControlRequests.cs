/*
 * Request payloads for the VPU control service, each derived from VpuControlRequest and passed to
 * IVpuControlInterface.Call or Send as that base type. The method-name string picks the recorder
 * call, so nothing ties a request class to one operation at compile time. GetKnownTypes admits
 * these classes by their exact namespace. Members typed from the FESDK namespace, such as VpuType,
 * CFNRule or _StreamFiles, must serialize as well for a request to reach the agent.
 */
using System;
using System.Runtime.Serialization;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.UpAgentInterface.Data.Response;

namespace Lorvolin.PRIVATRA.ICV.UpAgentInterface.Data.Request
{
    /// <summary>
    /// Requests of the Upload Agent's VPU control service (VpuControlInterfaceClient). Every
    /// request names the recorder by its IP address.
    /// </summary>
    [Serializable]
    public class VpuControlRequest
    {
        public string IpAddress { get; set; }
    }

    [Serializable]
    public class CreateObjectRequest : VpuControlRequest
    {
        /// <summary>Window of the caller; it stays in this process.</summary>
        [IgnoreDataMember]
        public System.Windows.Forms.Control View { get; set; }
        /// <summary>
        /// Port is only request data; the port the client connects on is the one given to
        /// VpuControlInterfaceClient's constructor.
        /// </summary>
        public string EvVersion { get; set; }
        public string SystemName { get; set; }
        public int Port { get; set; }
        public int Reserve { get; set; }
        public VpuType VpuVersion { get; set; }
    }

    [Serializable]
    public class ChangeModeRequest : VpuControlRequest
    {
        public InternalMode NewMode { get; set; }
    }

    [Serializable]
    public class ExtendCommandRequest : VpuControlRequest
    {
        /// <summary>
        /// Param is typed object, so it is serialized by its runtime type. That type has to be a
        /// primitive or one the serializer knows, and GetKnownTypes adds only the Request and
        /// Response classes.
        /// </summary>
        public int Id { get; set; }
        public object Param { get; set; }
    }

    [Serializable]
    public class GetUrlListRequest : VpuControlRequest
    {
        public int SlotNo { get; set; }
        public SortType Sort { get; set; }
    }

    [Serializable]
    public class GetFileSizeRequest : VpuControlRequest
    {
        public string Url { get; set; }
    }

    [Serializable]
    public class GetMetaInfoRequest : VpuControlRequest
    {
        public string Url { get; set; }
        /// <summary>
        /// Info is copied into the message, so anything the agent fills in comes back only through
        /// the answer, never through this object.
        /// </summary>
        public MetaInfo Info { get; set; }
    }

    [Serializable]
    public class SaveServiceLogRequest : VpuControlRequest
    {
        public string DstFolder { get; set; }
    }

    [Serializable]
    public class SetListFileRequest : VpuControlRequest
    {
        public string Path { get; set; }
        public AppliName AplName { get; set; }
        public FileType Type { get; set; }
        public bool KeyFlag { get; set; }
    }

    [Serializable]
    public class RegisterCFNRuleRequest : VpuControlRequest
    {
        public CFNRule Rule { get; set; }
        public AppliName AppName { get; set; }
    }

    [Serializable]
    public class SetAdminInfoRequest : VpuControlRequest
    {
        public AdminInfo Info { get; set; }
    }

    [Serializable]
    public class SetVpuURRequest : VpuControlRequest
    {
        public bool IsVpuUR { get; set; }
    }

    [Serializable]
    public class SendFileToVpuRequest : VpuControlRequest
    {
        public string Path { get; set; }
        public string Url { get; set; }
    }

    [Serializable]
    public class RegisterClassifyRequest : VpuControlRequest
    {
        public ClassifyTagList List { get; set; }
        public DefaultClassifyTag DefaultTag { get; set; }
    }

    [Serializable]
    public class StartRemoteUpdateRequest : VpuControlRequest
    {
        public string Path { get; set; }
        public AppliName AplName { get; set; }
    }

    [Serializable]
    public class FESettingUpdateRequest : VpuControlRequest
    {
        public string Path { get; set; }
        public AppliName AplName { get; set; }
    }

    [Serializable]
    public class SetCameraIRModeToInitRequest : VpuControlRequest
    {
        public DefaultInfoVer25 DefaultInfo { get; set; }
    }

    [Serializable]
    public class SetFiveFieldsCodedRequest : VpuControlRequest
    {
        public string[] FieldState { get; set; }
        public string[] FieldDefault { get; set; }
    }

    [Serializable]
    public class LoadOfficerListRequest : VpuControlRequest
    {
        public bool IsDynamicUpdate { get; set; }
        public bool ForceIdle { get; set; }
    }

    [Serializable]
    public class SetAudioMuteAllOffRequest : VpuControlRequest
    {
        public _AudioAllocationInfo AudioInfo { get; set; }
    }

    [Serializable]
    public class SetFieldNameRequest : VpuControlRequest
    {
        public string FieldNameFile { get; set; }
    }

    [Serializable]
    public class LockAppFirmRequest : VpuControlRequest
    {
        public string ClientType { get; set; }
    }

    [Serializable]
    public class DeleteFileRequest : VpuControlRequest
    {
        /// <summary>
        /// An array, so one DeleteFile call can cover several files.
        /// </summary>
        public string[] Urls { get; set; }
    }

    [Serializable]
    public class StartImportingRequest : VpuControlRequest
    {
        /// <summary>
        /// Url and LocalPaths travel as separate arrays, so any pairing between them by index is
        /// kept by whoever fills and reads them.
        /// </summary>
        public string[] Url { get; set; }
        public string[] LocalPaths { get; set; }
        public bool boPreRead { get; set; }
    }

    [Serializable]
    public class GetLastBookmarkRequest : VpuControlRequest
    {
        /// <summary>
        /// Sizelist is sent beside UploadFiles. As with GetMetaInfoRequest, changes the agent makes
        /// to either never show up in the caller's copy.
        /// </summary>
        public _StreamFiles UploadFiles { get; set; }
        public long[] Sizelist { get; set; }
    }

    [Serializable]
    public class CheckAppFirmSizeRequest : VpuControlRequest
    {
        /// <summary>
        /// A long, so sizes beyond the int range fit.
        /// </summary>
        public long FileSize { get; set; }
    }

    [Serializable]
    public class CalculateCapacityRequest : VpuControlRequest
    {
        public string FolderPath { get; set; }
    }
}
