/*
 * Request payloads for the body-worn camera service. Each class derives from UploadControlRequest
 * and is passed to IUploadControl.Call as that base type, while the method-name string, not the
 * class, selects the operation. UpAgentEndpoint.GetKnownTypes lists every non-abstract class whose
 * namespace is exactly this one, so a new request class placed here is serialized without further
 * registration. One placed in any other namespace, even a nested one, would not be.
 */
using System;
using Lorvolin.PRIVATRA.ICV.Authentication;
using Lorvolin.PRIVATRA.ICV.UpAgentInterface.Data.Response;

namespace Lorvolin.PRIVATRA.ICV.UpAgentInterface.Data.Request
{
    /// <summary>
    /// Requests of the Upload Agent's body-worn camera upload service (UploadControlClient).
    /// </summary>
    [Serializable]
    public class UploadControlRequest
    {
        /// <summary>
        /// Names the camera the call is for; the classes below that add no members send nothing
        /// else.
        /// </summary>
        public string IpAddress { get; set; }
    }

    [Serializable]
    public class InitializeRequest : UploadControlRequest
    {
        public IoTAuthInfoCFG AuthInfo { get; set; }
    }

    [Serializable]
    public class SetBWCInfoForSetOfficerRequest : UploadControlRequest
    {
        /// <summary>
        /// Each officer value is a separate optional string, and any left unset goes as null.
        /// </summary>
        public string OfficerID { get; set; }
        public string OfficerPassword { get; set; }
        public string Officer_FirstName { get; set; }
        public string Officer_MiddleName { get; set; }
        public string Officer_LastName { get; set; }
        public string Field1 { get; set; }
        public string Field2 { get; set; }
        public string Field3 { get; set; }
        public string Field4 { get; set; }
        public string Field5 { get; set; }
    }

    /// <summary>
    /// Adds no members, so it sends the same data as a bare UploadControlRequest and differs only
    /// in the type written to the message.
    /// </summary>
    [Serializable]
    public class SyncTimeRequest : UploadControlRequest
    {
    }

    [Serializable]
    public class UpdateFirmwareRequest : UploadControlRequest
    {
        public string FirmwareFilePath { get; set; }
    }

    [Serializable]
    public class DownloadAuditLogRequest : UploadControlRequest
    {
        public string SaveFolderPath { get; set; }
    }

    [Serializable]
    public class UpdateSettingRequest : UploadControlRequest
    {
        /// <summary>
        /// An array, so one call can name several setting files; left unset it is null, like every
        /// reference-typed property here.
        /// </summary>
        public string[] SettingFilePath { get; set; }
    }

    [Serializable]
    public class ReflectChangeRequest : UploadControlRequest
    {
    }

    [Serializable]
    public class BwcRestartRequest : UploadControlRequest
    {
    }

    [Serializable]
    public class GetUploadContentsListRequest : UploadControlRequest
    {
    }

    [Serializable]
    public class UpdateContentsSizeRequest : UploadControlRequest
    {
        public string UniqueId { get; set; }
    }

    [Serializable]
    public class GetUnknownFileListRequest : UploadControlRequest
    {
    }

    [Serializable]
    public class GetUnknownFileSizeRequest : UploadControlRequest
    {
        public string UnknownFilePath { get; set; }
    }

    [Serializable]
    public class DownloadUnknownFileRequest : UploadControlRequest
    {
        public string UnknownFilePath { get; set; }
        public string SaveFolderPath { get; set; }
    }

    [Serializable]
    public class DeleteUnknownFileRequest : UploadControlRequest
    {
        public string UnknownFilePath { get; set; }
    }

    [Serializable]
    public class DeleteUnknownEventRequest : UploadControlRequest
    {
        public string UnknownEventPath { get; set; }
    }

    [Serializable]
    public class FormatSDRequest : UploadControlRequest
    {
    }

    [Serializable]
    public class ContentsRequest : UploadControlRequest
    {
        public Contents Contents { get; set; }
    }

    /// <summary>
    /// Inherits Contents from ContentsRequest, so a download names its contents the same way and
    /// adds only where and under what in-progress extension to save.
    /// </summary>
    [Serializable]
    public class DownloadContentsRequest : ContentsRequest
    {
        public string SaveFolderPath { get; set; }
        /// <summary>Added to each file name while it is being received.</summary>
        public string FileExtension { get; set; }
    }

    [Serializable]
    public class UploadProgressRequest : UploadControlRequest
    {
        /// <summary>"LOG", "REMAIN" or "FINISH".</summary>
        public string Phase { get; set; }
        /// <summary>
        /// Phase is a plain string, so a value outside the three listed is not rejected by this
        /// class.
        /// </summary>
        public int Count { get; set; }
    }
}
