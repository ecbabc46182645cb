using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.FESDK;
using static Lorvolin.PRIVATRA.ICV.SDK.FEBase;
using Lorvolin.PRIVATRA.ICV.COMMON;
using MetaInfo = Lorvolin.PRIVATRA.ICV.SDK.FEBase.MetaInfo;
using SnapshotList = Lorvolin.PRIVATRA.ICV.SDK.FEBase.SnapshotList;
using Snapshot = Lorvolin.PRIVATRA.ICV.SDK.FEBase.Snapshot;
using StreamFiles = Lorvolin.PRIVATRA.ICV.SDK.FEBase.StreamFiles;
using PlayTimeInfo = Lorvolin.PRIVATRA.ICV.SDK.FEBase.PlayTimeInfo;
using Bookmark = Lorvolin.PRIVATRA.ICV.COMMON.Bookmark;
using Classify = Lorvolin.PRIVATRA.ICV.COMMON.Classify;
using CardInfo = Lorvolin.PRIVATRA.ICV.FESDK.CardInfo;
using TimeInfo = Lorvolin.PRIVATRA.ICV.FESDK.TimeInfo;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// Interface for FE Controller API
    /// </summary>
    /// <remarks> 
    /// [Notes]                         None
    /// [type] public
    /// </remarks>
    [System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
    [ICVApplicationAPI()]
    public interface IICVFEFileControllerAPI
    {
        /// <summary>
        /// Get the Metainfo
        /// </summary>
        /// <param name="file"></param>
        /// <param name="info"></param>
        /// <param name="outInfo"></param>
        /// <returns></returns>
        [System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(0)]
        ResultCode VpuControl_FileOpeIF_GetMetaInfo(string file, MetaInfo info, out MetaInfo outInfo);
        /// <summary>
        /// Get the MetaInfo with BookMark
        /// </summary>
        /// <param name="file"></param>
        /// <param name="info"></param>
        /// <param name="anotherBookmark"></param>
        /// <param name="outInfo"></param>
        /// <returns></returns>
        [System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(1)]
        ResultCode VpuControl_FileOpeIF_GetMetaInfoWithBM(string file, MetaInfo info, string anotherBookmark, out MetaInfo outInfo);
        /// <summary>
        /// Identify whether the file is playing now.
        /// </summary>
        /// <returns></returns>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(2)]
        bool VpuControl_FileOpeIF_IsPlaying();
        /// <summary>
        /// Start Playing file.
        /// </summary>
        /// <returns>0 is normal. -1 is fail.</returns>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(3)]
        ResultCode VpuControl_FileOpeIF_Play(int streamId);
        /// <summary>
        /// Pause the playing file.
        /// </summary>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(4)]
        ResultCode VpuControl_FileOpeIF_Pause(int streamId);
        /// <summary>
        /// Stream Control Only for Playlist (PreviousFrame)
        /// </summary>
        /// <param name="streamId"></param>
        /// <returns></returns>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(5)]
        ResultCode VpuControl_FileOpeIF_PrevFrame(int streamId);
        /// <summary>
        /// Stream Control Only for Playlist (NextFrame)
        /// </summary>
        /// <param name="streamId"></param>
        /// <returns></returns>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(6)]
        ResultCode VpuControl_FileOpeIF_NextFrame(int streamId);
        /// <summary>
        /// Start backward Playing.
        /// </summary>
        /// <param name="streamId"></param>
        /// <param name="speed"></param>
        /// <param name="jumptime"></param>
        /// <returns>0 is normal. -1 is fail.</returns>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(7)]
        ResultCode VpuControl_FileOpeIF_BackwardPlay(int streamId, int speed, string jumptime);
        /// <summary>
        /// Start Forward Playing.
        /// </summary>
        /// <param name="streamId"></param>
        /// <param name="speed"></param>
        /// <param name="jumptime"></param>
        /// <returns>0 is normal. -1 is fail.</returns>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(8)]
        ResultCode VpuControl_FileOpeIF_ForwardPlay(int streamId, int speed, string jumptime);
        /// <summary>
        /// Start slow backward Playing.
        /// </summary>
        /// <param name="streamId"></param>
        /// <param name="speed"></param>
        /// <returns>0 is normal. -1 is fail.</returns>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(9)]
        ResultCode VpuControl_FileOpeIF_SlowBackwardPlay(int streamId, int speed);
        /// <summary>
        /// Start slow forward Playing.
        /// </summary>
        /// <param name="streamId"></param>
        /// <param name="speed"></param>
        /// <returns>0 is normal. -1 is fail.</returns>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(10)]
        ResultCode VpuControl_FileOpeIF_SlowForwardPlay(int streamId, int speed);
        /// <summary>
        /// Set the audio output mode of the playing file
        /// </summary>
        /// <param name="audioInCh">audio input channel</param>
        /// <param name="mode">audio output mode</param>
        /// <returns></returns>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(11)]
        ResultCode VpuControl_FileOpeIF_AudioMute(int audioInCh, AudioOutputMode mode);

        /// <summary>
        /// Method to confirm VPU version is over 3.0
        /// </summary>
        /// <param name="firmwareVersion"></param>
        /// <returns></returns>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(12)]
        bool VpuControl_FileOpeIF_IsVpuVer30_30(string firmwareVersion);

        /// <summary>
        /// Set the ICVBookmark
        /// </summary>
        /// <param name="bookmark">The Bookmark</param>
        /// <returns>0 is success. -1 is failure.</returns>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(13)]
        ResultCode VpuControl_FileOpeIF_SetBookmark(Bookmark bookmark);
        /// <summary>
        /// Set the time to SEEK
        /// </summary>
        /// <param name="streamId">StreamId</param>
        /// <param name="dt">DateTime</param>
        /// <returns>0 is success. -1 is failure.</returns>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(14)]
        ResultCode VpuControl_FileOpeIF_SetSeek(int streamId, string dt);
        /// <summary>
        /// Get the time for SEEK
        /// </summary>
        /// <param name="dt">DateTime</param>
        /// <returns>0 is success. -1 is failure.</returns>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(15)]
        ResultCode VpuControl_FileOpeIF_GetSeek(int streamId, out string dt);
        /// <summary>
        /// Get the ICVBookmark List
        /// </summary>
        /// <param name="list">The Bookmark List</param>
        /// <returns>0 is success. -1 is failure.</returns>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(16)]
        ResultCode VpuControl_FileOpeIF_GetBookmarkList(out BookmarkList list);
        /// <summary>
        /// Get the Classify List
        /// </summary>
        /// <param name="list">Classify List</param>
        /// <returns></returns>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(17)]
        ResultCode VpuControl_FileOpeIF_GetClassifyList(out ClassifyList list);
        /// <summary>
        /// Get the SnapShot List
        /// </summary>
        /// <param name="list">SnapShot List</param>
        /// <returns></returns>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(18)]
        ResultCode VpuControl_FileOpeIF_GetSnapshotList(out SnapshotList list);
        /// <summary>
        /// Delete BookMark
        /// </summary>
        /// <param name="dt">DateTime</param>
        /// <returns>0 is success. -1 is failure.</returns>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(19)]
        ResultCode VpuControl_FileOpeIF_DeleteBookmark(string dt);
        /// <summary>
        /// Delete Classify
        /// </summary>
        /// <param name="dt">DateTime</param>
        /// <returns>0 is success. -1 is failure.</returns>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(20)]
        ResultCode VpuControl_FileOpeIF_DeleteClassify(string dt);
        /// <summary>
        /// Setting Snapshot
        /// </summary>
        /// <param name="snapshot">Snapshot object</param>
        /// <returns>0 is success. -1 is failure.</returns>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(21)]
        ResultCode VpuControl_FileOpeIF_SetSnapshot(Snapshot snapshot);
        /// <summary>
        /// Setting Classify
        /// </summary>
        /// <param name="classify">Classify object</param>
        /// <param name="force"></param>
        /// <param name="url"></param>
        /// <returns></returns>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(22)]
        ResultCode VpuControl_FileOpeIF_SetClassify(Classify classify, bool force, string url);
        /// <summary>
        /// Get the Case File Number
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(23)]
        ResultCode VpuControl_FileOpeIF_GetCaseFileNumber(out string number);
        /// <summary>
        /// Get the Case File Number List
        /// </summary>
        /// <param name="numberList"></param>
        /// <returns></returns>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(24)]
        ResultCode VpuControl_FileOpeIF_GetCaseFileNumberList(out Dictionary<string, string> numberList);
        /// <summary>
        /// Delete case file number
        /// </summary>
        /// <returns></returns>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(25)]
        ResultCode VpuControl_FileOpeIF_DeleteCaseFileNumber();
        /// <summary>
        /// Setting Case File Number
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(26)]
        ResultCode VpuControl_FileOpeIF_SetCaseFileNumber(string number);
        /// <summary>
        /// Delete SnapShot
        /// </summary>
        /// <param name="dt">DateTime</param>
        /// <param name="frame">Frame Number</param>
        /// <returns>0 is success. -1 is failure.</returns>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(27)]
        ResultCode VpuControl_FileOpeIF_DeleteSnapshot(string dt, int frame);
        /// <summary>
        /// Setting Usertag
        /// </summary>
        /// <param name="tag">Usertag</param>
        /// <returns>0 is success. -1 is failure.</returns>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(28)]
        ResultCode VpuControl_FileOpeIF_SetUserTag(string id, string tag);
        /// <summary>
        /// Get the Wcam Cameraexists or not
        /// </summary>
        /// <param name="isExist">Exsitences of Wide Camera</param>
        /// <returns>0 is normal. -1 is fail.</returns>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(29)]
        ResultCode VpuControl_FileOpeIF_GetWcamExists(out bool isExist);
        /// <summary>
        /// Change the Archive camera to single.
        /// </summary>
        /// <param name="channelNumber">The channel number.</param>
        /// <returns>0 is normal. -1 is fail.</returns>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(30)]
        ResultCode VpuControl_FileOpeIF_ChangeArchiveCameraToSingle(int channelNumber);
        /// <summary>
        /// Change the Archive camera to double.
        /// </summary>
        /// <returns>0 is normal. -1 is fail.</returns>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(31)]
        ResultCode VpuControl_FileOpeIF_ChangeArchiveCameraToDouble();
        /// <summary>
        /// Change the Archive camera to multi.
        /// </summary>
        /// <returns>0 is normal. -1 is fail.</returns>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(32)]
        ResultCode VpuControl_FileOpeIF_ChangeArchiveOneCamera(VideoWindowType type, int channelNumber);
        /// <summary>
        /// Gets the connected camera information from file play.
        /// </summary>
        /// <param name="cameraStatus">The connected camera statuses.(If channel index is -1, the status is not connecting or not exist at all times)</param>
        /// <returns>0 is normal. -1 is fail.</returns>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(33)]
        ResultCode VpuControl_FileOpeIF_GetConnectedCameraFromFile(out ConnectingStatus[] cameraStatus);
        /// <summary>
        /// Gets the select file.
        /// </summary>
        /// <param name="url">The selected URL.</param>
        /// <returns>0 is normal. -1 is fail.</returns>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(34)]
        ResultCode VpuControl_FileOpeIF_GetSelectFile(out string url);
        /// <summary>
        /// Sets the select file.
        /// </summary>
        /// <param name="url">The URL.</param>
        /// <param name="streamFiles">The stream files.</param>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(35, MsgSyncType.SYNCED)]
        void VpuControl_FileOpeIF_SetSelectFile(string url, StreamFiles streamFiles);
        /// <summary>
        /// Gets the officer information.
        /// </summary>
        /// <param name="info">nfo.</param>
        /// <returns></returns>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(36)]
        ResultCode VpuControl_FileOpeIF_GetFileOfficerInfo(out FEBase.OfficerInfo info);
        /// <summary>
        /// Gets the play time information.
        /// </summary>
        /// <param name="playTimeInfo">The play time information.</param>
        /// <returns></returns>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(37)]
        ResultCode VpuControl_FileOpeIF_GetPlayTimeInfo(out PlayTimeInfo playTimeInfo);
        /// <summary>
        /// Lists the URLs for a single slot number. The slot numbering is the same one used by the
        /// SSD usage calls.
        /// </summary>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(38)]
        ResultCode VpuControl_FileOpeIF_GetUrlList(int slotNo, out string[] urlList);
        /// <summary>
        /// Sets the SSD usage for one slot. It returns void, so the caller gets no result code and
        /// must read the value back with GetSSDUsage to confirm it.
        /// </summary>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(39)]
        void VpuControl_FileOpeIF_SetSSDUsage(int slot, SSDUsage usage);
        /// <summary>
        /// Returns the SSDUsage value directly rather than through a ResultCode, so a failure
        /// cannot be told apart from a valid value.
        /// </summary>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(40)]
        SSDUsage VpuControl_FileOpeIF_GetSSDUsage(int slot);

        /// <summary>
        /// Fills in card information. GetCardInfoBWC returns the same CardInfo type from a separate
        /// entry point.
        /// </summary>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(41)]
        ResultCode VpuControl_FileOpeIF_GetCardInfo(out CardInfo cardInfo);

        /// <summary>
        /// Returns a plain bool with no ResultCode, so the caller cannot tell a failed query apart
        /// from a false answer.
        /// </summary>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(42)]
        bool VpuControl_FileOpeIF_IsImporting();

        #region Conver_URL

        /// <summary>
        /// Takes a list of URLs and returns a list of StreamFiles, the same type that SetSelectFile
        /// accepts. The output does not have to be one entry per input URL, so callers should not
        /// pair the two lists by index.
        /// </summary>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(43)]
        List<StreamFiles> VpuControl_FileOpeIF_ConvertUrlList25(List<string> urls);

        #endregion

        /// <summary>
        /// Looks up a file by path and returns both its classify string and its case-file number
        /// string in one result.
        /// </summary>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(44)]
        ResultCode VpuControl_FileOpeIF_GetClassifyCaseFileInfo(string filePath, out String classify, out String number);

        /// <summary>
        /// The parameter is named urls, but it takes a single string. The size is returned as a
        /// long.
        /// </summary>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(45)]
        ResultCode VpuControl_FileOpeIF_GetFileSize(string urls, out long size);

        /// <summary>
        /// The url and localPath arrays are two parallel arguments. totalSize is a long, like the
        /// size returned by GetFileSize, so it can hold totals beyond the int range. IsImporting
        /// reports whether an import is running, and StopImporting ends one.
        /// </summary>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(46)]
        ResultCode VpuControl_FileOpeIF_StartImporting(string[] url, string[] localPath, long totalSize);

        /// <summary>
        /// Ends the import that StartImporting began.
        /// </summary>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(47)]
        ResultCode VpuControl_FileOpeIF_StopImporting();

        /// <summary>
        /// Deletes the file at the given url.
        /// </summary>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(48)]
        ResultCode VpuControl_FileOpeIF_DeleteFile(string url);

        /// <summary>
        /// Takes a snapshot of the given stream into folderPath. The returned dt and frame have the
        /// same shape as the two arguments of DeleteSnapshot, so they can be kept and passed back
        /// later to delete this snapshot.
        /// </summary>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(49)]
        ResultCode VpuControl_FileOpeIF_SnapShotFile(int streamId, string folderPath,
                        out string dt,
                        out int frame);
        /// <summary>
        /// Writes a snapshot into folderPath. Each boolean chooses one setting for the capture:
        /// stabilisation, date and time, trigger, vehicle id, officer id and camera id. Unlike
        /// SnapShotFile, this method takes no stream id. Instead it returns the main and sub
        /// channel numbers as well as the date-time string and the frame number.
        /// </summary>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(50)]
        ResultCode VpuControl_FileOpeIF_SnapShotFileVer25(string folderPath, bool isStabilize, bool datetime, bool trigger, bool vehicleid, bool officerid, bool cameraid,
                        out string dt,
                        out int mainCh,
                        out int subCh,
                        out int frame);

        /// <summary>
        /// The output type is the TimeZoom type nested inside TimeInfo.
        /// </summary>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(51)]
        ResultCode VpuControl_FileOpeIF_GetBWCTimeInfo(out TimeInfo.TimeZoom info);

        /// <summary>
        /// Returns an array of channel ids. Its length depends on the current view and is not fixed
        /// by this signature.
        /// </summary>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(52)]
        ResultCode VpuControl_FileOpeIF_GetViewChannelId(out int[] channel);

        /// <summary>
        /// Same output type as GetCardInfo, read through its own entry point.
        /// </summary>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(53)]
        ResultCode VpuControl_FileOpeIF_GetCardInfoBWC(out CardInfo cardInfo);
        /// <summary>
        /// A single flag that turns stabilisation on or off. It takes no stream id.
        /// </summary>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(54)]
        ResultCode VpuControl_FileOpeIF_SetStabilizationMode(bool mode);

        /// <summary>
        /// The officer list here uses the OfficerInfo type from the COMMON namespace.
        /// GetFileOfficerInfo uses FEBase.OfficerInfo instead. Both types are spelled out in full
        /// because both namespaces are imported and the short name would be ambiguous.
        /// </summary>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(55)]
        ResultCode VpuControl_FileOpeIF_GetOfficerListFromBookmark(String bm, out List<Lorvolin.PRIVATRA.ICV.COMMON.OfficerInfo> officerInfoList);

        /// <summary>
        /// Takes horizontal and vertical angles as doubles, plus a direction number, for the given
        /// instance_id. Like SetNoiseReductionMode, it is addressed by instance rather than by
        /// stream id.
        /// </summary>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(56)]
        ResultCode VpuControl_FileOpeIF_MicBFAngle(int instance_id, double dAngleH, double dAngleV, int directionNo);
        /// --------------------------------  AS07 Start ----------------------------
        /// <summary>
        /// Sets the Noise reduction mode.
        /// </summary>
        /// <param name="mode">noise mode enable or disable.</param>
        /// <returns>0 is normal. -1 is fail.</returns>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(57)]
        ResultCode VpuControl_FileOpeIF_SetNoiseReductionMode(bool mode, int instance_id);

        /// <summary>
        /// Returns in one call the officer list that GetOfficerListFromBookmark gives, together
        /// with the classify and case-file strings for the same bookmark string.
        /// </summary>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(58)]
        ResultCode VpuControl_FileOpeIF_GetOfficerListWithClassifyCaseFileFromBM(String bm, out List<Lorvolin.PRIVATRA.ICV.COMMON.OfficerInfo> officerInfoList, out string classify, out string caseFile);

        /// <summary>
        /// Returns a version string directly. There is no ResultCode to report failure.
        /// </summary>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(59)]
        string VpuControl_FileOpeIF_GetFEVerInVPU();

        /// <summary>
        /// Returns a version string in the same way as GetFEVerInVPU.
        /// </summary>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(60)]
        string VpuControl_FileOpeIF_GetCPVerInVPU();
        /// <summary>
        /// Lock and unlock are a matched pair. The ICVAPI numbers continue in sequence through the
        /// whole interface. A new member should take the next unused number rather than reuse or
        /// renumber an existing one.
        /// </summary>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(61)]
        ResultCode VpuControl_FileOpeIF_FECPFirmLock();
        /// <summary>
        /// Reverses FECPFirmLock. It takes no arguments, so there is only a single lock state, not
        /// one per caller.
        /// </summary>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(62)]
        ResultCode VpuControl_FileOpeIF_FECPFirmUnLock();


        /// <summary>
        /// executionFrag is kept under this spelling because it is part of the interface signature.
        /// Renaming it changes the parameter name that callers using named arguments depend on.
        /// </summary>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(63)]
        ResultCode VpuControl_FileOpeIF_ChangeArchiveViewAreaType(ViewAreaType viewMode, int movement, bool executionFrag);
    }
}
