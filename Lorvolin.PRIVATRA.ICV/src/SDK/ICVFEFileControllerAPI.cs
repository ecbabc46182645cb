using System;
using Lorvolin.PRIVATRA.ICV.APFW.Core;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// FE File Control Service’s API
    /// </summary>
    public enum ICVFEFileControllerAPI
    {
        /// <summary>
        /// Get meta information
        /// </summary>
        /// <param>none</param>
        /// <returns>Meta information (all metadata)</returns>
        _VpuControl_FileOpeIF_GetMetaInfo,

        /// <summary>
        /// Get meta information with bookmark information.
        /// </summary>
        /// <param> AVVDef.FileInfoRequest</param>
        /// <returns>Meta information (all metadata)</returns>
        _VpuControl_FileOpeIF_GetMetaInfoWithBM,

        /// <summary>
        /// Get playback status
        /// </summary>
        /// <param>None</param>
        /// <returns>true: Now Playing, false:Not playing</returns>
        _VpuControl_FileOpeIF_IsPlaying,

        /// <summary>
        /// Start playing video.
        /// </summary>
        /// <param>None</param>
        /// <returns>controller code</returns>
        _VpuControl_FileOpeIF_Play,

        /// <summary>
        /// Pause video playback.
        /// </summary>
        /// <param>None</param>
        /// <returns>controller code</returns>
        _VpuControl_FileOpeIF_Pause,

        /// <summary>
        /// Go to previous frame of current video.
        /// </summary>
        /// <param>None</param>
        /// <returns>controller code</returns>
        _VpuControl_FileOpeIF_PrevFrame,

        /// <summary>
        /// Go to next frame of current video.
        /// </summary>
        /// <param>None</param>
        /// <returns>controller code</returns>
        _VpuControl_FileOpeIF_NextFrame,

        /// <summary>
        /// Backward play
        /// </summary>
        /// <param>AVVDef.PlaySpeed</param>
        /// <returns>controller code</returns>
        _VpuControl_FileOpeIF_BackwardPlay,

        /// <summary>
        /// Forward play
        /// </summary>
        /// <param>AVVDef.PlaySpeed</param>
        /// <returns>controller code</returns>
        _VpuControl_FileOpeIF_ForwardPlay,

        /// <summary>
        /// Slow backward play
        /// </summary>
        /// <param>AVVDef.PlaySpeed</param>
        /// <returns>controller code</returns>
        _VpuControl_FileOpeIF_SlowBackwardPlay,

        /// <summary>
        /// Slow forward play
        /// </summary>
        /// <param>AVVDef.PlaySpeed</param>
        /// <returns>controller code</returns>
        _VpuControl_FileOpeIF_SlowForwardPlay,

        /// <summary>
        /// Mute audio.
        /// </summary>
        /// <param> AVVDef.AudioMute </param>
        /// <returns>controller code</returns>
        _VpuControl_FileOpeIF_AudioMute,

        /// <summary>
        /// Get VPU Version
        /// </summary>
        /// <param> None </param>
        /// <returns>true:Ver3.0-30, false:Except Ver3.0-30</returns>
        _VpuControl_FileOpeIF_IsVpuVer30_30,

        /// <summary>
        /// Set Bookmark
        /// </summary>
        /// <param> AVVDef.Bookmark </param>
        /// <returns>controller code</returns>
        _VpuControl_FileOpeIF_SetBookmark,

        /// <summary>
        /// Set Seek
        /// </summary>
        /// <param> jump_time </param>
        /// <returns>controller code</returns>
        _VpuControl_FileOpeIF_SetSeek,

        /// <summary>
        /// Get Seek
        /// </summary>
        /// <param> None </param>
        /// <returns>Seek:nullfalse, other:Seek value</returns>
        _VpuControl_FileOpeIF_GetSeek,

        /// <summary>
        /// Get bookmark list
        /// </summary>
        /// <param> num </param>
        /// <returns> controller code, AVVDef.FileOpeItem collection</returns>
        _VpuControl_FileOpeIF_GetBookmarkList,

        /// <summary>
        /// Get classify list
        /// </summary>
        /// <param> num </param>
        /// <returns>controller code, AVVDef.FileOpeItem collection</returns>
        _VpuControl_FileOpeIF_GetClassifyList,

        /// <summary>
        /// Get snapshot list
        /// </summary>
        /// <param> num </param>
        /// <returns>controller code,AVVDef.FileOpeItem collection</returns>
        _VpuControl_FileOpeIF_GetSnapshotList,

        /// <summary>
        /// Delete bookmark
        /// </summary>
        /// <param> AVVDef.Bookmark </param>
        /// <returns>controller code</returns>
        _VpuControl_FileOpeIF_DeleteBookmark,

        /// <summary>
        /// Delete classify
        /// </summary>
        /// <param> AVVDef.Bookmark </param>
        /// <returns>controller code</returns>
        _VpuControl_FileOpeIF_DeleteClassify,

        /// <summary>
        /// Set snapshot
        /// </summary>
        /// <param> AVVDef.SnapshotPrm</param>
        /// <returns>controller code</returns>
        _VpuControl_FileOpeIF_SetSnapshot,

        /// <summary>
        /// Set classify
        /// </summary>
        /// <param> AVVDef.ClassifyPrm</param>
        /// <returns>controller code</returns>
        _VpuControl_FileOpeIF_SetClassify,

        /// <summary>
        /// Get CaseFileNumber
        /// </summary>
        /// <param> None </param>
        /// <returns>AVVDef.CaseFileNumber</returns>
        _VpuControl_FileOpeIF_GetCaseFileNumber,

        /// <summary>
        /// Get CaseFileNumber list
        /// </summary>
        /// <param> num </param>
        /// <returns>AVVDef.FileOpeItem</returns>
        _VpuControl_FileOpeIF_GetCaseFileNumberList,

        /// <summary>
        /// Delete CaseFileNumber
        /// </summary>
        /// <param> AVVDef.CaseFileNumber </param>
        /// <returns>controller code</returns>
        _VpuControl_FileOpeIF_DeleteCaseFileNumber,

        /// <summary>
        /// Set CaseFileNumber
        /// </summary>
        /// <param> AVVDef.CaseFileNumberPrm</param>
        /// <returns>controller code</returns>
        _VpuControl_FileOpeIF_SetCaseFileNumber,

        /// <summary>
        /// Delete snapshot
        /// </summary>
        /// <param> AVVDef.Snapshot </param>
        /// <returns>controller code</returns>
        _VpuControl_FileOpeIF_DeleteSnapshot,

        /// <summary>
        /// Set User tag
        /// </summary>
        /// <param> AVVDef.UserTagPrm</param>
        /// <returns>controller code</returns>
        _VpuControl_FileOpeIF_SetUserTag,

        /// <summary>
        /// Get Wcam exist flag
        /// </summary>
        /// <param> None </param>
        /// <returns>Wcam exist flag (true: Wcam exist, false: Wcam non-exist)</returns>
        _VpuControl_FileOpeIF_GetWcamExists,

        /// <summary>
        /// Set single channel switching
        /// </summary>
        /// <param> AVVDef.ChannelInd </param>
        /// <returns>controller code</returns>
        _VpuControl_FileOpeIF_ChangeArchiveCameraToSingle,

        /// <summary>
        /// Set dual channel switching
        /// </summary>
        /// <param>None</param>
        /// <returns>controller code</returns>
        _VpuControl_FileOpeIF_ChangeArchiveCameraToDouble,

        /// <summary>
        /// Set one channel display
        /// </summary>
        /// <param>AVVDef.ChannelInd</param>
        /// <returns>controller code</returns>
        _VpuControl_FileOpeIF_ChangeArchiveOneCamera,

        /// <summary>
        /// Get the camera name while switching to archive camera.
        /// </summary>
        /// <param> None </param>
        /// <returns>The cameara name</returns>
        _VpuControl_FileOpeIF_GetConnectedCameraFromFile,

        /// <summary>
        /// Get original files of ELF files
        /// </summary>
        /// <param>AVVDef.SelectedFileIndex</param>
        /// <returns>FileInfo[]</returns>
        _VpuControl_FileOpeIF_GetSelectFile,

        /// <summary>
        /// Set original files to ELF files
        /// </summary>
        /// <param>AVVDef.SelectedFileIndex</param>
        /// <returns>None</returns>
        _VpuControl_FileOpeIF_SetSelectFile,

        /// <summary>
        /// Download an edited video and edit metadata archive.
        /// </summary>
        /// <param>path: path to download</param>
        /// <returns>the controller code</returns>
        _VpuControl_FileOpeIF_GetFileOfficerInfo,

        /// <summary>
        /// Get archive playing time.
        /// </summary>
        /// <param>None</param>
        /// <returns>(AVVDef.FileInfo)PlayTime collection</returns>
        _VpuControl_FileOpeIF_GetPlayTimeInfo,
        /// <summary>
        /// Get Url list with edited files and edited metadata files.
        /// </summary>
        /// <returns>None</returns>
        _VpuControl_FileOpeIF_GetUrlList,

        /// <summary>
        /// Set SSD usage
        /// </summary>
        /// <param> SSD </param>
        /// <returns>None</returns>
        _VpuControl_FileOpeIF_SetSSDUsage,

        /// <summary>
        /// Get SSD usage
        /// </summary>
        /// <param> None </param>
        /// <returns> SSD </returns>
        _VpuControl_FileOpeIF_GetSSDUsage,

        /// <summary>
        /// Get card information
        /// </summary>
        /// <param> None </param>
        /// <returns> CardInfoNtyObj CardInfo</returns>
        _VpuControl_FileOpeIF_GetCardInfo,

        /// <summary>
        /// Get whether the archive data is being imported.
        /// </summary>
        /// <param> None </param>
        /// <returns> true: importing, false:finished importing</returns>
        _VpuControl_FileOpeIF_IsImporting,
        /// <summary>
        /// Enable SDK to change the old get format list.
        /// </summary>
        /// <param> None </param>
        /// <returns> Old edited files and edited metadata files' url</returns>
        _VpuControl_FileOpeIF_ConvertUrlList25,

        /// <summary>
        /// Get ClassifyCaseFileInformation
        /// </summary>
        /// <param> None </param>
        /// <returns> AVVDef.FileOfficerInfo</returns>
        _VpuControl_FileOpeIF_GetClassifyCaseFileInfo,

        /// <summary>
        /// Get storage space size
        /// </summary>
        /// <param> None </param>
        /// <returns> List<sdkClasses.CardInfo> List of storage locations </returns>
        _VpuControl_FileOpeIF_GetFileSize,

        /// <summary>
        /// Start importing files.
        /// </summary>
        /// <param>if you want to importing then allow_importing needs to be true, else allow_importing needs to be false.</param>
        /// <returns> controller code</returns>
        _VpuControl_FileOpeIF_StartImporting,

        /// <summary>
        /// Stop importing files.
        /// </summary>
        /// <param>None</param>
        /// <returns> controller code</returns>
        _VpuControl_FileOpeIF_StopImporting,

        /// <summary>
        /// Delete archive data.
        /// </summary>
        /// <param> AVVDef.FileInfoRequest </param>
        /// <returns>controller code</returns>
        _VpuControl_FileOpeIF_DeleteFile,

        /// <summary>
        /// Snapshot archive images and videos.
        /// </summary>
        /// <param> path: the path where the file will be saved in the local pc.</param>
        /// <returns> real path of the local file, file size, timestamp</returns>
        _VpuControl_FileOpeIF_SnapShotFile,

        /// <summary>
        /// Snapshot archive images and videos.
        /// </summary>
        /// <param> path: the path where the file will be saved in the local pc, ID of file</param>
        /// <returns> real path of the local file, file size, timestamp</returns>
        _VpuControl_FileOpeIF_SnapShotFileVer25,

        /// <summary>
        /// Get BWC playback time
        /// </summary>
        /// <param> None </param>
        /// <returns> Playback time, BWC-available SDcard nums </returns>
        _VpuControl_FileOpeIF_GetBWCTimeInfo,

        /// <summary>
        /// Get channel ID while switching to archive camera.
        /// </summary>
        /// <param> None </param>
        /// <returns>The channel ID </returns>
        _VpuControl_FileOpeIF_GetViewChannelId,

        /// <summary>
        /// Members take implicit values in declaration order, so the number sent for each command
        /// is its position in this list. Inserting, removing or reordering a member shifts every
        /// command after it, and both ends must agree on the list. Add new commands at the end.
        /// This member gets storage card information like the one above, but for the body-worn
        /// camera.
        /// </summary>
        _VpuControl_FileOpeIF_GetCardInfoBWC,

        /// <summary>
        /// Set stabilization mode
        /// </summary>
        /// <param> AVVDef.StabilizationMode </param>
        /// <returns> controller code </returns>
        _VpuControl_FileOpeIF_SetStabilizationMode,

        /// <summary>
        /// Get AVVDef.OfficerList from Bookmark.
        /// </summary>
        /// <param> None </param>
        /// <returns> AVVDef.FileOfficerInfo </returns>
        _VpuControl_FileOpeIF_GetOfficerListFromBookmark,

        /// <summary>
        /// Set mic BFangle
        /// </summary>
        /// <param> AVVDef.MicBFangle </param>
        /// <returns> controller code </returns>
        _VpuControl_FileOpeIF_MicBFAngle,

        /// <summary>
        /// Set noiseReduction mode
        /// </summary>
        /// <param> AVVDef.NoiseReductionMode </param>
        /// <returns> controller code </returns>
        _VpuControl_FileOpeIF_SetNoiseReductionMode,

        /// <summary>
        /// Get AVVDef.OfficerList AND AVVDef.CaseFileNumberList AND AVVDef.ClassifyList
        /// </summary>
        /// <param> None </param>
        /// <returns> AVVDef.FileOfficerInfo </returns>
        _VpuControl_FileOpeIF_GetOfficerListWithClassifyCaseFileFromBM,

        /// <summary>
        /// Get FE Version
        /// </summary>
        /// <param> None </param>
        /// <returns> AVVDef.VpuVersion </returns>
        _VpuControl_FileOpeIF_GetFEVerInVPU,

        /// <summary>
        /// Get CP Version
        /// </summary>
        /// <param> None </param>
        /// <returns> AVVDef.VpuVersion </returns>
        _VpuControl_FileOpeIF_GetCPVerInVPU,

        /// <summary>
        /// FE1 FW version lock
        /// </summary>
        /// <param> None </param>
        /// <returns> ResultCode </returns>
        _VpuControl_FileOpeIF_FECPFirmLock,

        /// <summary>
        /// FE1 FW version unlock
        /// </summary>
        /// <param> None </param>
        /// <returns> ResultCode </returns>
        _VpuControl_FileOpeIF_FECPFirmUnLock,

        /// <summary>
        /// Change archive view area type
        /// </summary>
        /// <param> None </param>
        /// <returns> ResultCode </returns>
        _VpuControl_FileOpeIF_ChangeArchiveViewAreaType,
    }
}
