/*
 * Answers and data objects of the body-worn camera service. Every answer derives from
 * UploadControlResponse and so carries two results: Result from ResponseBase for the WCF exchange,
 * and ControlResult for the operation on the camera. A caller checks both to tell a communication
 * failure from a camera-side one. IUploadControl.Call returns the base type, so the caller casts
 * to the concrete answer, for example InitializeResponse to reach HardwareInfo, HardwareStatus and
 * FormatStatus.
 */
using System;

namespace Lorvolin.PRIVATRA.ICV.UpAgentInterface.Data.Response
{
    /// <summary>
    /// Result of an Upload Agent operation on a body-worn camera.
    /// </summary>
    public enum UploadControlResult
    {
        /// <summary>
        /// Members after Success take successive values: CommunicationError is 1, NotSupport 2 and
        /// so on, up to DBCompleteError at 12. Inserting a member therefore shifts every value
        /// after it.
        /// </summary>
        Success = 0,
        CommunicationError,
        NotSupport,
        OtherError,
        DirectoryNotFound,
        DownloadCancel,
        RestartDelayOK,
        ServerFileReadError,
        BESInternalError,
        DBInitializeError,
        DBRequestFileError,
        DBRegisterFileError,
        DBCompleteError,
    }

    /// <summary>
    /// Answers of the Upload Agent's body-worn camera service.
    /// </summary>
    [Serializable]
    public class UploadControlResponse : ResponseBase
    {
        /// <summary>
        /// An enum defaults to 0, so an answer that never sets this reads as Success, just as an
        /// unset Result reads as WCF_COMM_OK.
        /// </summary>
        public UploadControlResult ControlResult { get; set; }
    }

    [Serializable]
    public class InitializeResponse : UploadControlResponse
    {
        public HardwareInfo HardwareInfo { get; set; }
        public HardwareStatus HardwareStatus { get; set; }
        public FormatStatus FormatStatus { get; set; }
    }

    [Serializable]
    public class GetUploadContentsListResponse : UploadControlResponse
    {
        /// <summary>
        /// Not initialized here, so it is null unless the answer carries a list; test for null as
        /// well as for zero length.
        /// </summary>
        public Contents[] ContentsList { get; set; }
    }

    [Serializable]
    public class UpdateContentsSizeResponse : UploadControlResponse
    {
        public Contents Contents { get; set; }
    }

    [Serializable]
    public class GetUnknownFileListResponse : UploadControlResponse
    {
        public string[] UnknownFileList { get; set; }
    }

    [Serializable]
    public class GetUnknownFileSizeResponse : UploadControlResponse
    {
        public long UnknownFileSize { get; set; }
    }

    /// <summary>
    /// Identity and settings of a body-worn camera, read at Initialize.
    /// </summary>
    [Serializable]
    public class HardwareInfo
    {
        public string MacAddress { get; set; }
        public string SerialNumber { get; set; }
        public string ModelName { get; set; }
        public string FirmwareVersion { get; set; }
        public string CameraId { get; set; }
        public string OfficerName { get; set; }
        public string AdministratorName { get; set; }
        /// <summary>
        /// Nullable, so an answer without this date can be told apart from DateTime.MinValue.
        /// </summary>
        public DateTime? LastUploadDateTime { get; set; }
        public string VideoBps { get; set; }
        public string AudioBps { get; set; }
        public string VideoResolution { get; set; }
        public string Field1 { get; set; }
        public string Field2 { get; set; }
        public string Field3 { get; set; }
        public string Field4 { get; set; }
        public string Field5 { get; set; }
        public string FieldName1 { get; set; }
        public string FieldName2 { get; set; }
        public string FieldName3 { get; set; }
        public string FieldName4 { get; set; }
        public string FieldName5 { get; set; }
        public string FieldDefault1 { get; set; }
        public string FieldDefault2 { get; set; }
        public string FieldDefault3 { get; set; }
        public string FieldDefault4 { get; set; }
        public string FieldDefault5 { get; set; }
        public string FieldState1 { get; set; }
        public string FieldState2 { get; set; }
        public string FieldState3 { get; set; }
        public string FieldState4 { get; set; }
        public string FieldState5 { get; set; }
    }

    /// <summary>
    /// Battery and storage state of a body-worn camera, read at Initialize.
    /// </summary>
    [Serializable]
    public class HardwareStatus
    {
        /// <summary>
        /// Every member except TimeAdjustment is nullable, so a missing reading stays null instead
        /// of reading as zero.
        /// </summary>
        public int? Charge { get; set; }
        public long? FreeSpace { get; set; }
        public int? Remain { get; set; }
        public string TimeAdjustment { get; set; }
        public long? TotalCapacity { get; set; }
    }

    /// <summary>
    /// Last SD format done on a body-worn camera.
    /// </summary>
    [Serializable]
    public class FormatStatus
    {
        public int? LastFormatResult { get; set; }
        public DateTime? LastFormatDateTime { get; set; }
        public string LastFormatVersion { get; set; }
    }

    public enum ContentsType
    {
        /// <summary>
        /// Video is 0, the enum default, so a Contents whose Type was never set reads as Video.
        /// </summary>
        Video = 0,
        Bookmark = 1,
    }

    /// <summary>
    /// One contents (recording) on a body-worn camera, with the files to upload.
    /// </summary>
    [Serializable]
    public class Contents
    {
        /// <summary>
        /// UpdateContentsSizeRequest and UploadEventArgs also carry a UniqueId string.
        /// </summary>
        public string UniqueId { get; set; }
        public ContentsType Type { get; set; }
        /// <summary>
        /// UploadFileList and UploadSizeList are separate arrays. UpdateContentsSizeResponse brings
        /// back a whole new Contents object rather than changing the one the caller sent.
        /// </summary>
        public string[] UploadFileList { get; set; }
        public long[] UploadSizeList { get; set; }
    }
}
