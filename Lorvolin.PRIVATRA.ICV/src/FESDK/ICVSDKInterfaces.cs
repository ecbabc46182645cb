/*
 * Declares, without implementation, the contracts that the front-end code uses to reach devices,
 * plus a few small setting enums. IBWCNet and IVPUNet handle connection and raw request/notify
 * traffic. IBECommunication handles upload and buffering. IFileOperation covers playback and
 * ILiveOperation covers live control, and both inherit IMetaInformation, IExternalInput and
 * ISnapShot. IConfig holds settings, and most of its operations return a ResultCode and pass data
 * back through out parameters. IFileTransferProgress is the progress view returned for upload and
 * import and inherited by IDVDBurn, and the IICVActiveXAPI and BWCScanInfo aliases bind those
 * names to the SDK namespace ahead of plain using imports.
 */
using System;
using System.Collections.Generic;
using Lorvolin.PRIVATRA.ICV.COMMON;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using ICVNetworkSDKInterface = Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using Lorvolin.PRIVATRA.ICV.SDK;
using IICVActiveXAPI = Lorvolin.PRIVATRA.ICV.SDK.IICVActiveXAPI;
using BWCScanInfo = Lorvolin.PRIVATRA.ICV.SDK.BWCScanInfo;
using System.Windows.Forms;
using Lorvolin.PRIVATRA.ICV.Authentication;
using Lorvolin.PRIVATRA.ICV.FESDK.DVD;
using System.ServiceModel;
using System.ServiceModel.Configuration;
using System.Security;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// Contract for a BWC link: search, register auth, connect, then query files and settings.
    /// Connect returns its VPUNetConnectRetCD directly, whereas IVPUNet.Connect returns a VpuType
    /// and passes that code back through an out parameter.
    /// </summary>
    public interface IBWCNet
    {
        /// <summary>
        /// Both network interfaces declare this same read-only property. They share no base
        /// interface, so a reference to one cannot reach the other's property.
        /// </summary>
        IICVActiveXAPI GetInCarVideoX { get; }
        void SetIsDispose(bool flg);
        /// <summary>
        /// SearchDevice returns nothing, so the scan result has to be read afterwards through
        /// GetSearchResult, which takes its own boNoLog switch.
        /// </summary>
        void SearchDevice(
            IoTAuthInfoCFG authInfo
            , string broadCastAddress
            , int piSearchTime
            , bool boNoLog
            );
        BWCScanInfo GetSearchResult(bool boNoLog);
        void RegisterAuth(
            IoTAuthInfoCFG authInfo
            );
        VPUNetConnectRetCD Connect(
            string ipAddress
            , IoTAuthInfoCFG authInfo
            );
        bool Disconnect();
        bool IsAliveBWC();
        /// <summary>
        /// The file, bookmark, open and settings queries below each take the target IP address as
        /// an argument.
        /// </summary>
        string[] GetFileList(string ipAddress);
        bool DownloadBookMarkFile(string ipAddress, string eventName, string filename);
        int FsOpen(
            string ipAddress
            , string eventName
            , string fileName
            , int openflag
            , string charset
            );
        BWCStreamSetting GetStreamSetting(string ipAddress);
        BWCTimeSetting GetTimeSetting(string ipAddress);
        ClassifyTagList GetClassifyTagList(string ipAddress);
        /// <summary>
        /// Because of params, callers may pass separate strings or one array. A call with no
        /// arguments yields an empty array, while an explicit null reaches the implementation as a
        /// null array. SendRequest returns a string array; SendNotify returns only a bool.
        /// </summary>
        string[] SendRequest(params string[] request);
        BWCmk4ConfigData GetConfigData(string ipAddress);
        bool SendNotify(params string[] notifyMessages);
        bool BWCNet_PIAlive(int aTOmsBEF, int aTOmsAFT, bool noLog);
    }

    /// <summary>
    /// Contract for the VPU link. Unlike IBWCNet, it carries connection settings as properties and
    /// remembers the last connected VpuType. It can also return BWC scan results and set a PI scan
    /// timeout.
    /// </summary>
    public interface IVPUNet
    {
        IICVActiveXAPI GetInCarVideoX { get; }
        VPUConnectRoute PrecedeVPUConnectRoute { get; set; }
        /// <summary>
        /// ConnectRetryInterval and ExitConnectLoop are set-only, so callers can change them but
        /// can never read the current value back through this interface.
        /// </summary>
        int ConnectRetryInterval { set; }
        bool ExitConnectLoop { set; }
        void SetIsDispose(bool flg);
        /// <summary>
        /// ipAddress is passed by ref, so the caller must assign it before the call and the
        /// implementation may overwrite the caller's variable. Both out parameters are definitely
        /// assigned on every normal return, giving two result codes beside the returned VpuType.
        /// </summary>
        VpuType Connect(
            IoTAuthInfoCFG authInfo
            , string evVersion
            , ref string ipAddress
            , int port
            , string systemName
            , ClientType client
            , out ResultCode resWaitNotify
            , out VPUNetConnectRetCD retDetail
            );
        BWCScanInfo GetBWCSearchResult();
        bool SetPIScanTimeoutToV25(int timeout);
        bool Disconnect();
        bool IsAlive();
        string[] SendRequest(params string[] request);
        bool SendNotify(params string[] notifyMessages);
        /// <summary>
        /// Together with SetIsDispose, three separately named members take the same kind of bool
        /// flag, so each can be set independently.
        /// </summary>
        void Request_SetIsDispose(bool flg);
        void Notify_SetIsDispose(bool flg);
        string GetFEIPAddress();
        /// <summary>
        /// Read-write, so callers can both set and read the last VpuType, unlike the two write-only
        /// properties above.
        /// </summary>
        VpuType LastConnectVPUType { get; set; }
    }

    /// <summary>
    /// Contract for file upload, buffering, streaming addresses and server polling settings. Upload
    /// progress is read through the IFileTransferProgress returned by GetProgress.
    /// </summary>
    public interface IBECommunication
    {
        ResultCode StartFileUpload(string ipAddress, int port);
        /// <summary>
        /// StartFileUpload has a form with only address and port and a form that also takes an
        /// explicit StreamFiles array. StopFileUpload likewise has a plain form and one that
        /// reports waitupload through an out bool.
        /// </summary>
        ResultCode StartFileUpload(StreamFiles[] list, string ipAddress, int port);
        ResultCode StopFileUpload();
        ResultCode StopFileUpload(out bool waitupload);
        ResultCode AutoUpload(bool isAuto, string ipAddress, string ipAddressTo);
        void SetUploadIPAddress(string ipAddress);
        string GetUploadIPAddress();
        ResultCode AutoUpdate(bool isAuto);
        void ResetUpdateUploadInterval(bool update, bool upload);
        /// <summary>
        /// Returns the same progress type that GetImportProgress hands out and IDVDBurn inherits,
        /// so one progress display can serve upload, import and disc burning.
        /// </summary>
        IFileTransferProgress GetProgress();
        bool IsFileUploading();
        ResultCode SetStreamingIPAddress(string[] ipAddress);
        ResultCode SetUploadBufferSize(int sendBufferSize, int appBufferSize);
        /// <summary>
        /// All buffering settings go in one call: two bools, a folder string and two integer
        /// limits. StopBuffering ends buffering separately.
        /// </summary>
        ResultCode SetBufferingInfo(bool UseHDDBuffering, string HDDBufferingFolder, int FreeSpaceThreshold, int BufferSpaceLimit, bool delete);
        /// <summary>
        /// Returns four arrays through out parameters in one call. bufStatus and upStatus are typed
        /// object[], so callers must cast their elements.
        /// </summary>
        ResultCode GetFileListInSd(out StreamFiles[] list, out object[] bufStatus, out object[] upStatus, out long[] sizes);
        ResultCode StopBuffering();
        ResultCode SetClassifyDialogDsp(bool isDspFlag);
        ResultCode SetPollingInfo(string serverIPAddressFrom, string serverIPAddressTo, int pollServerInterval, bool pollServerIsEnabled);
        bool CheckFilePath(string file);
        string GetFileKey(string file);
        bool GetVpuSwitch();
        void SetVpuSwitch(bool vpuswitch);
        void SetHavingServerForAuth(bool isExist);
        string GetVPUMacAddress();
        void UpdateFileList(bool isBackground);
        void SetUpdateVersionInfo(ConfigApplication.UpdateVersionInfo updateVersion);
    }

    /// <summary>
    /// Inherited by both IFileOperation and ILiveOperation. A class implementing both of those
    /// interfaces therefore supplies a single implementation of these members unless it implements
    /// them explicitly.
    /// </summary>
    public interface IExternalInput
    {
        ResultCode NotifyGPSInfo(bool enable);
        ResultCode NotifyRadarGunInfo(bool enable);
        ResultCode SetRadarGunSpeed(int target, int own);
        /// <summary>
        /// Both speeds come back through out parameters, so they are assigned even when the
        /// ResultCode signals failure. Check the result before using them.
        /// </summary>
        ResultCode GetRadarGunSpeed(out int target, out int own);
    }

    /// <summary>
    /// Playback contract: per-stream transport controls, seeking by DateTime, file selection and
    /// deletion by URL, metadata, importing and archive view switching. It shares its three base
    /// interfaces with ILiveOperation.
    /// </summary>
    public interface IFileOperation : IMetaInformation, IExternalInput, ISnapShot
    {
        ResultCode Play(int streamId);
        ResultCode Pause(int streamId);
        ResultCode Stop(int streamId);
        ResultCode NextFrame(int streamId);
        ResultCode PrevFrame(int streamId);
        /// <summary>
        /// The forward and backward play calls take a speed and a jumptime string; the slow
        /// variants below take only a speed.
        /// </summary>
        ResultCode ForwardPlay(int streamId, int speed, string jumptime);
        ResultCode BackwardPlay(int streamId, int speed, string jumptime);
        ResultCode SlowForwardPlay(int streamId, int speed);
        ResultCode SlowBackwardPlay(int streamId, int speed);
        /// <summary>
        /// Seek position is set and read as a DateTime per stream id, not as a frame number or byte
        /// offset.
        /// </summary>
        ResultCode SetSeek(int streamId, DateTime dateTime);
        ResultCode GetSeek(int streamId, out DateTime dateTime);
        ResultCode EventFileLock(string eventDir);
        ResultCode EventFileUnlock();
        ResultCode FECPFirmLock(string type);
        ResultCode FECPFirmUnlock(string type);
        bool IsPlaying();
        ResultCode ChangeArchiveCameraToSingle(int channelNumber);
        ResultCode ChangeArchiveCameraToDouble();
        ResultCode ChangeArchiveOneCamera(VideoWindowType type, int channelNumber);
        ResultCode GetConnectedCameraFromFile(out ConnectingStatus[] cameraStatus);
        bool SetPlayOSD(int agency, int unit, int shift, int area, int vehicleID, int officer1_ID, int officer1_Name,
           int officer2_ID, int officer2_Name, int camera_ID, int gPS_LAT, int gPS_LON, int gPS_SPD,
           int radar_OWN, int radar_TGT, int fiveFields, int fiveFields_BWC, int trigger,
           int timeStamp, int textLine, int strColor, int borderColor, int strPos, string strFont, int displayMode, int displayOrder);

        ResultCode SetStabilizationMode(int mode);
        ResultCode MicBFAngle(int instance_id, double dAngleH, double dAngleV, int directionNo);
        ResultCode SetNoiseReductionMode(int mode, int instance_id);
        ResultCode AudioMute(int audioInCh, AudioOutputMode mode);
        ResultCode GetUrlList(int slotNo, out string[] urlList);
        ResultCode GetUrlList(int slotNo, out StreamFiles[] list, SortType sort);
        ResultCode SetSelectFile(string url);
        ResultCode GetSelectFile(out string url);
        /// <summary>
        /// Deletion comes in array and single-URL forms, and FsDelete below also takes a single
        /// URL.
        /// </summary>
        ResultCode DeleteFile(string[] urls);
        ResultCode DeleteFile(string url);
        /// <summary>
        /// URLからFSファイルの削除を実施する
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        ResultCode FsDelete(string url);
        ResultCode SetSelectFile(string url, StreamFiles streamFiles);
        ResultCode GetPlayTimeInfo(out PlayTimeInfo playTimeInfo);
        /// <summary>
        /// info is passed by ref, so the caller must pass an assigned MetaInfo variable and the
        /// implementation may fill or replace it. The second overload adds anotherBookmark.
        /// </summary>
        ResultCode GetMetaInfo(string url, ref MetaInfo info);
        ResultCode GetMetaInfo(string url, ref MetaInfo info, string anotherBookmark);
        bool IsVpuVer30_30(string firmwareVersion);
        /// <summary>
        /// Every StartImporting overload returns an opaque handle typed object. StopImporting and
        /// GetImportProgress take that value, so callers must keep it for those calls.
        /// </summary>
        ResultCode StartImporting(string[] url, string localPath, out object handle);
        ResultCode StartImporting(string[] url, string[] localPaths, out object handle);
        ResultCode StartImporting(string[] url, string[] localPath, out object handle, long totalSize);
        ResultCode StartImporting(string[] url, string[] localPaths, bool boPreRead, out object handle);
        ResultCode StartFECPImporting(string url, string localPath, out object handle);
        ResultCode StopImporting(object handle);
        ResultCode StopExporting();
        ResultCode GetImportProgress(object handle, out IFileTransferProgress progress);
        /// <summary>
        /// IsImporting takes no handle, so it cannot distinguish one import from another and
        /// answers for the implementation as a whole.
        /// </summary>
        bool IsImporting();
        ResultCode GetFileOfficerInfo(out OfficerInfo info);
        string toVpuFilePath(string filePath);
        List<StreamFiles> ConvertUrlList25(List<string> urls);
        SSDUsage GetSSDUsage(int slot);
        void SetSSDUsage(int slot, SSDUsage usage);
        ResultCode GetBWCTimeInfo(out TimeInfo.TimeZoom timeinfo);
        ResultCode GetViewChannelId(out int[] channel);
        ResultCode GetOfficerListFromBookmark(string bm, out List<OfficerInfo> officerInfoList);
        string GetFEVerInVPU();
        string GetCPVerInVPU();
        /// <summary>
        /// 表示モードを切替える
        /// </summary>
        /// <param name="viewMode">1カメ or 2カメ or Dual or LiveSimple</param>
        /// <param name="movement">表示車載カメラ映像切替（PAS対応機種の場合のみ有効）</param>
        /// <param name="executionFlag">スマートトリガー時と同じ機能の切り替えとして扱う場合はTrue、設定変更の切り替えはFalse</param>
        /// <returns></returns>
        ResultCode ChangeArchiveViewAreaType(ViewAreaType viewMode, int movement, bool executionFlag);
    }

    /// <summary>
    /// Live contract: recording by stream id arrays; zoom, focus, exposure, IR and LED control by
    /// video channel; LPR settings; audio routing; and view switching. Most getters return a
    /// ResultCode and deliver the value through an out parameter.
    /// </summary>
    public interface ILiveOperation : IMetaInformation, IExternalInput, ISnapShot
    {
        ResultCode StartRecord(int[] streamId);
        /// <summary>
        /// Start and stop take arrays of stream ids, so several streams can be handled in one call.
        /// StopRecord adds a postRec flag.
        /// </summary>
        ResultCode StopRecord(int[] streamId, bool postRec);
        bool IsRecording();
        ResultCode ZoomIn(int videoCh);
        ResultCode ZoomOut(int videoCh);
        ResultCode ZoomStop(int videoCh);
        ResultCode AutoZoom(int videoCh);
        ResultCode GetBacklight(int videoCh, out bool sw);
        ResultCode SetBacklight(int videoCh, bool sw);
        ResultCode GetIR(int videoCh, out IROption option);
        ResultCode SetIR(int videoCh, IROption option);
        ResultCode GetCameraLED(int videoCh, out bool sw);
        ResultCode SetCameraLED(int videoCh, bool sw);
        ResultCode GetAutoExposure(int videoCh, out int aeShift);
        ResultCode SetAutoExposure(int videoCh, int aeShift);
        /// <summary>
        /// Focus has separate near and far start and stop calls, plus a general FocusStop and
        /// AutoFocus, all keyed by video channel.
        /// </summary>
        ResultCode NearFocus(int videoCh);
        ResultCode FarFocus(int videoCh);
        ResultCode NearFocusStop(int videoCh);
        ResultCode FarFocusStop(int videoCh);
        ResultCode FocusStop(int videoCh);
        ResultCode AutoFocus(int videoCh);
        ResultCode GetPresetSelection(int streamId, out int videoCh);
        ResultCode SetPresetSelection(int streamId, int videoCh);
        /// <summary>
        /// Zoom target and shutter speed are read and written per LPRModeType, so each mode has its
        /// own pair of values.
        /// </summary>
        ResultCode GetCameraZoomTarget(LPRModeType mode, out int magnification);
        ResultCode SetCameraZoomTarget(LPRModeType mode, int magnification);
        ResultCode GetCameraSutterSpeed(LPRModeType mode, out ShutterSpeedValue speed);
        ResultCode SetCameraSutterSpeed(LPRModeType mode, ShutterSpeedValue speed);
        ResultCode GetLPRMode(out LPRModeType mode);
        ResultCode SetLPRMode(LPRModeType mode);
        ResultCode GetStreamSelection(out int streamId);
        ResultCode SetStreamSelection(int streamId);
        ResultCode AudioTest(int audioInCh, bool sw);
        ResultCode GetRecordAudio(int audioInCh, out bool sw);
        ResultCode SetRecordAudio(int audioInCh, bool sw);
        ResultCode GetAudio2InSelect(out AudioInputSource audio2Select);
        ResultCode SetAudio2InSelect(AudioInputSource audio2Select);
        ResultCode GetImageEnhance(int streamId, out int ae);
        ResultCode SetImageEnhance( int streamId, int ae );
        ResultCode GetOfficerInfo(out OfficerInfo info);
        ResultCode ChangeLiveCameraToSimple(int channelNumber);
        ResultCode ChangeLiveCameraToSingle(int channelNumber);
        ResultCode ChangeLiveCameraToStandard(bool recordingStoppedInSimpleMode);
        ResultCode ChangeLiveOneCamera(VideoWindowType type, int channelNumber);
        ResultCode ChangeLiveTwoCameras(int mainChannelNumber, int subChannelNumber);
        ResultCode GetPhysicalConnectedCamera(out ConnectingStatus[] cameraStatus);
        bool IsMainCameraOn();
        ResultCode GetModeState(out int mode);
        ResultCode GetCameraRecordingStatus(out SwitchValue[] recordingStatus);
        void RestartCameraChannelStates();
        ResultCode StartRecordByStreaming(int channelId);
        ResultCode GetPhysicalConnectedCameraAudio(out ConnectingStatus[] cameraStatus);
        ResultCode StopRecordByStreaming();

        /// <summary>
        /// ChangeMode takes no arguments. The front and back LED calls below take no channel,
        /// unlike the per-channel SetCameraLED above.
        /// </summary>
        ResultCode ChangeMode();
        ResultCode SetFrontCameraLED(bool sw);
        ResultCode GetFrontCameraLED(out bool sw);
        ResultCode SetBackCameraLED(bool sw);
        ResultCode GetBackCameraLED(out bool sw);
        /// <summary>
        /// 表示モードを切替える
        /// </summary>
        /// <param name="viewMode">1カメ or 2カメ or Dual or LiveSimple</param>
        /// <param name="movement">表示車載カメラ映像切替（PAS対応機種の場合のみ有効）</param>
        /// <param name="executionFrag">スマートトリガー時と同じ機能の切り替えとして扱う場合はTrue、設定変更の切り替えはFalse</param>
        /// <returns></returns>
        ResultCode ChangeViewAreaType(ViewAreaType viewMode, int movement, bool executionFrag);
    }

    /// <summary>
    /// Metadata contract for bookmarks, classification, snapshots, case file numbers and user tags.
    /// Bookmarks and classifications are deleted by DateTime, and snapshots by DateTime plus frame.
    /// </summary>
    public interface IMetaInformation
    {
        ResultCode GetBookmarkList(out BookmarkList list);
        ResultCode SetBookmark(Bookmark mark);
        ResultCode DeleteBookmark(DateTime dateTime);
        ResultCode GetClassifyList(out ClassifyList list);
        /// <summary>
        /// The first SetClassify takes classify, force and url. The second inserts caseFileNumber
        /// before force. The third and fourth each append one string: wCamLink, then
        /// caseFileNumberID.
        /// </summary>
        ResultCode SetClassify(Classify classify, bool force, string url);
        ResultCode SetClassify(Classify classify, string caseFileNumber, bool force, string url);
        ResultCode SetClassify(Classify classify, string caseFileNumber, bool force, string url, string wCamLink);
        ResultCode SetClassify(Classify classify, string caseFileNumber, bool force, string url, string wCamLink, string caseFileNumberID);
        ResultCode DeleteClassify(DateTime dateTime);
        ResultCode GetSnapshotList(out SnapshotList list);
        ResultCode SetSnapshot(Snapshot snapshot);
        ResultCode DeleteSnapshot(DateTime dateTime, int frame);
        ResultCode GetCaseFileNumber(out string number);
        ResultCode GetWcamExists(out bool isExists);   // WCamの有無情報を取得可能
        /// <summary>
        /// Case file numbers and user tags come back as string-to-string dictionaries.
        /// AddCaseFileNumber takes the number together with an id string.
        /// </summary>
        ResultCode GetCaseFileNumberList(out Dictionary<string, string> numberList);
        ResultCode AddCaseFileNumber(string number, string caseFileNumberID);
        ResultCode SetCaseFileNumber(string number);
        ResultCode DeleteCaseFileNumber();
        ResultCode GetUserTagList(out Dictionary<string, string> list);
        ResultCode GetUserTag(string id, out string tag);
        ResultCode SetUserTag(string id, string tag);
        ResultCode DeleteUserTag(string id);
        ResultCode GetCardInfo(out CardInfo cardInfo);
        ResultCode GetCardInfoBWC(out CardInfo cardInfo);
        ResultCode GetClassifyCaseFileInfo(string filePath, out string classify, out string number);
        /// <summary>
        /// The longer overload adds boGetOfficer and an officer list. As an out value, the list is
        /// assigned on every normal return, possibly to null.
        /// </summary>
        ResultCode GetClassifyCaseFileInfo(string filePath, out string classify, out string number, bool boGetOfficer,  out List<OfficerInfo> officerInfoList);
    }

    /// <summary>
    /// Settings contract. Most settings come as a pair: a setter that takes an info object and a
    /// getter that returns one through an out parameter. It also covers media formatting, USB save
    /// and restore, registration of lists from objects or file paths, remote update and firmware
    /// locks.
    /// </summary>
    public interface IConfig
    {
        ResultCode SetConfigData(string tag);
        ResultCode GetConfigData(string tag, out string[] response);
        ResultCode SetTimeInfo(TimeInfo info);
        ResultCode GetTimeInfo(out TimeInfo info);
        ResultCode SetAdminInfo(AdminInfo info);
        ResultCode GetAdminInfo(out AdminInfo info);
        ResultCode SetPCSetInfo(PCSetInfo info);
        ResultCode GetPCSetInfo(out PCSetInfo info);
        ResultCode SetRecordInfo(RecordInfo info);
        ResultCode GetRecordInfo(out RecordInfo info);
        ResultCode SetAdminSetInfo(AdminSetInfo info);
        ResultCode GetAdminSetInfo(out AdminSetInfo info);
        ResultCode SetServerAddr(string ipAddress);
        ResultCode GetServerAddr(out string ipAddress);
        /// <summary>
        /// The AndFlagOffForAdmin variants have the same outputs as GetServerAddr and
        /// GetPollInterval; the signatures do not show how they differ.
        /// </summary>
        ResultCode GetServerAddrAndFlagOffForAdmin(out string ipAddress);
        ResultCode SetPollInterval(int pollInterval, bool pollEnabled);
        ResultCode GetPollInterval(out int pollInterval, out bool pollServerIsEnabled);
        ResultCode GetPollIntervalAndFlagOffForAdmin(out int pollInterval, out bool pollServerIsEnabled);
        ResultCode SetConfigApplicationInfo(ConfigApplication info);
        ResultCode SetFiveFieldsCoded(string[] fieldstate, string[] fielddefault);
        ResultCode GetFiveFieldsCoded(out string[] fieldstate, out string[] fielddefault);
        bool GetFieldValueFromFiveFieldText(out string[] fatr, out string[] fdef);
        ResultCode CreateFiveFieldTextFile(OfficerInfo info, string[] fatr, string[] fdef);
        ResultCode SetProgramedRecordInfo(ProgramedRecordInfo info);
        ResultCode GetProgramedRecordInfo(out ProgramedRecordInfo info);
        ResultCode SetGPIInfo(GPIInfo info);
        ResultCode GetGPIInfo(out GPIInfo info);
        ResultCode SetGPOInfo(GPOInfo info);
        ResultCode GetGPOInfo(out GPOInfo info);
        ResultCode SetOSDInfo(OSDInfo info);
        ResultCode GetOSDInfo(out OSDInfo info);
        ResultCode SetCameraInfo(CameraInfo info);
        ResultCode GetCameraInfo(out CameraInfo info);
        ResultCode SetRadarGunInfo(RadarGunInfo info);
        ResultCode GetRadarGunInfo(out RadarGunInfo info);
        ResultCode SetGPSInfo(GPSInfo info);
        ResultCode GetGPSInfo(out GPSInfo info);
        ResultCode SetSSDInfo(SSDInfo info);
        ResultCode GetSSDInfo(out SSDInfo info);
        ResultCode SetNetworkInfo(NetworkInfo info);
        /// <summary>
        /// Unlike SetNetworkInfo, the getter also takes a dhcp bool beside its out parameter.
        /// </summary>
        ResultCode GetNetworkInfo(out NetworkInfo info, bool dhcp);
        ResultCode SetOfficerInfo(OfficerInfo info);
        ResultCode SetDefaultInfo(DefaultInfo info);
        ResultCode GetDefaultInfo(out DefaultInfo info);
        ResultCode SetVideoAllocationInfo(VideoAllocationInfo info);
        ResultCode GetVideoAllocationInfo(out VideoAllocationInfo info);
        ResultCode SetAudioAllocationInfo(AudioAllocationInfo info);
        ResultCode GetAudioAllocationInfo(out AudioAllocationInfo info);
        ResultCode SetWLANInfo(WLANInfo info);
        ResultCode GetWLANInfo(out WLANInfo info);
        ResultCode GetSystemInfo(out SystemInfo info);
        ResultCode GetServiceInfo(out ServiceInfo info);
        ResultCode SynchronizeTime(bool ajustTimeZone);
        ResultCode DeleteAllFiles();
        /// <summary>
        /// FormatMedia returns a ResultCode. The following FullFormatMedia returns void and takes a
        /// timeoutms value, so its outcome does not come back through a return value.
        /// </summary>
        ResultCode FormatMedia(string slot);
        /// <summary>
        /// フルフォーマットを実行する
        /// </summary>
        /// <param name="slot"></param>
        /// <param name="timeoutms"></param>
        void FullFormatMedia(string slot, int timeoutms);
        ResultCode SaveConfigToUSB(string dstFolder, out string dstFilePath);
        ResultCode RestoreConfigFromUSB(string srcFilePath);
        ResultCode FactoryDefault();
        ResultCode ClearPersonalInformation();
        ResultCode DetectVideoChannel(out SwitchValue[] on_off);
        ResultCode RegisterAdmin();
        ResultCode ExportRecorderSettingForBE(object[] items, string dstFile);
        ResultCode RegisterRadarGun(string[] srcFilePath);
        ResultCode UpdateVPUFirmware(string srcFilePath);
        ResultCode SaveServiceLog(string dstFolder, out string dstFilePath);
        ResultCode DeleteServiceLog();
        /// <summary>
        /// Several file-based loaders share one shape: a source path goes in, and a parsed object
        /// plus an errMsg string come out through out parameters.
        /// </summary>
        ResultCode GetAdminInfo(string srcFilePath, out AdminInfo info, out string errMsg);
        ResultCode RegisterClassify(ClassifyTagList list);
        ResultCode RegisterClassify(string srcFilePath, out string errMsg);
        /// <summary>
        /// GetClassifyTagList has four overloads here: no path; path with errMsg; path with a
        /// DefaultClassifyTag and errMsg; and no path with a DefaultClassifyTag. RegisterClassify
        /// has matching object, file and default-tag forms.
        /// </summary>
        ResultCode GetClassifyTagList(out ClassifyTagList tagList);
        ResultCode GetClassifyTagList(string srcFilePath, out ClassifyTagList tagList, out string errMsg);
        ResultCode GetClassifyTagList(string srcFilePath, out ClassifyTagList tagList, out DefaultClassifyTag defaultClassify, out string errMsg);
        ResultCode GetCFNRuleFile(string path, out CFNRule rule, out string errMsg);
        ResultCode GetCFNRuleInfo(CFNRule rule, out List<Info> infoList, out string errMsg);
        ResultCode RegisterOfficer(OfficerNameList nameList);
        ResultCode RegisterOfficer(string srcFilePath, out string errMsg);
        ResultCode GetOfficerList(out OfficerNameList nameList);
        /// <summary>
        /// The file form of GetOfficerList also takes an int max alongside errMsg.
        /// </summary>
        ResultCode GetOfficerList(string srcFilePath, out OfficerNameList nameList, out string errMsg, int max);
        ResultCode LoadOfficerList(bool isDynamicUpdate);

        /// <summary>
        /// isDynamicUpdate：動的更新の場合はtrue（オフィサー情報変更イベント送信）
        /// forceIdle：trueの場合はアイドリング状態確認
        /// </summary>
        /// <param name="isDynamicUpdate"></param>
        /// <param name="forceIdle"></param>
        /// <returns></returns>
        ResultCode LoadOfficerList(bool isDynamicUpdate, bool forceIdle);
        ResultCode RegisterField(int fieldNo, FieldList fields);
        ResultCode RegisterField(int fieldNo, string path, out string errMsg);
        ResultCode GetFieldList(int fieldNo, out FieldList fields);
        ResultCode GetFieldList(int fieldNo, string path, out FieldList fields, out string errMsg);
        ResultCode SendFileToVpu(string path, string url);
        ResultCode RegisterConfigData();
        string GetConfigDirectory();
        ResultCode ForceDisableSetting(List<string> disableSettings);
        ResultCode GetLastErrorLog(out LastErrorLog[] lastError);
        void SetClassifyMaxCount(int maxCount);
        ResultCode SetListFile(string path, AppliName aplName, FileType fileType, bool keyFlag);
        ResultCode SetListFileNoEncodeForAES(string path, AppliName aplName, FileType fileType, bool keyFlag);
        ResultCode GetListFile(AppliName aplName, FileType fileType, bool keyFlag, out string localPath);
        ResultCode StartRemoteUpdate(string path, AppliName aplName, bool skipLidNotify);
        ResultCode FESettingUpdate(string path, AppliName aplName);
        /// <summary>
        /// The longer GetVpuInfo overload adds forceGet after the vpuGetFlag and feGetFlag
        /// switches.
        /// </summary>
        ResultCode GetVpuInfo(out VPUSettingData vpuData, bool vpuGetFlag, bool feGetFlag, bool forceGet);
        ResultCode GetVpuInfo(out VPUSettingData vpuData, bool vpuGetFlag, bool feGetFlag);
        ResultCode SetVpuInfo(object[] eachInfo, ConfigApplication configData);
        ResultCode SetConfigXML(string xmlData);
        ResultCode GetConfigXML(string desTag, out string getXmlData);
        ResultCode GetExtraConfigXML(string desTag, out string getXmlData);
        ResultCode SetExtraConfigXML(string xmlData);
        ResultCode SetAudioMuteAllOff(AudioAllocationInfo audioInfo);
        ResultCode SetCameraIRModeToInit(DefaultInfo defaultInfo);
        ResultCode RegisterClassify(ClassifyTagList list, DefaultClassifyTag defTag);
        ResultCode GetClassifyTagList(out ClassifyTagList tagList, out DefaultClassifyTag defTag);
        ResultCode GetDefaultClassifyTag(out DefaultClassifyTag defTag);
        /// <summary>
        /// DefaultClassifyTag and CFNRule are passed by ref to these calls, so the implementation
        /// may replace the caller's variable.
        /// </summary>
        ResultCode SetDefaultClassifyTag(ref DefaultClassifyTag defTag);
        ResultCode RegisterCFNRule(ref CFNRule rule, AppliName appname);
        ResultCode RegisterCFNRule(ref CFNRule rule);
        ResultCode GetCFNRuleFile(out CFNRule rule);
        ResultCode SetFieldName(string fieldnameFile);
        void SetDownloadListFileRetryMax(int max);
        ResultCode LockAppFirm(string ClientType);
        ResultCode UnLockAppFirm(string Type);
        ResultCode DeleteAppFirmInVpu();
        ResultCode CheckAppFirmSize(long FileSize);
        /// <summary>
        /// フォルダパスを指定し中のファイルの総計を返す
        /// </summary>
        /// <param name="FolderPath"></param>
        /// <returns></returns>
        long CalculateCapacity(string FolderPath);
        ResultCode GetCameraFirmInfo(out CameraFirmDetailInfo[] camInfo);
        void FinishedCamVup(CameraVersionUpFinishType FinishType);
        /// <summary>
        /// Returns a ushort, so the value is limited to 0 through 65535.
        /// </summary>
        ushort GetTimeCamVUP();
        void UpdateCamFirmware(string[] FilePath);
        ResultCode GetBWCFEInfo(out BWCFEInfo info);
        ResultCode SetBWCFEInfo(BWCFEInfo info);
        ResultCode GetBWCModeInfo(out BWCModeInfo info);
        ResultCode SetBWCModeInfo(BWCModeInfo info);
        ResultCode GetTriggerFilterInfo(out TriggerFilterInfo info);
        ResultCode SetTriggerFilterInfo(TriggerFilterInfo info);
        ResultCode GetPermissionRuleFile(out Permission permission);
        bool isPlainOfficerList(string localPath);
        /// <summary>
        /// UDEモード設定状態を取得する
        /// </summary>
        /// <param name="info">UDEモード情報</param>
        /// <returns>処理結果</returns>
        ResultCode GetUDEModeInfo(out UDEModeInfo info);
        /// <summary>
        /// UDEモード
        /// </summary>
        /// <param name="info">モード</param>
        /// <returns>処理結果</returns>
        ResultCode SetUDEModeInfo(UDEModeInfo info);
        /// <summary>
        /// モード切替（UDE専用）
        /// 撮影モード/再生モード
        /// </summary>
        /// <param name="mode">true:撮影モード/false:再生モード</param>
        /// <returns></returns>
        ResultCode SetModeUDE(bool mode);
        /// <summary>
        /// Takes a ResultCode as input instead of returning one.
        /// </summary>
        void VSDoFormatASyncResult(ResultCode result);
        ResultCode SetSSLInfo(SSLInfo info);
        ResultCode GetSSLInfo(out SSLInfo info);
    }

    public interface ISnapShot
    {
        ResultCode SnapShotFile(int streamId, string path, out DateTime dt, out int frame);
        /// <summary>
        /// Writes to a folder and takes six bool switches. It returns the timestamp, the main and
        /// sub channel numbers and the frame through out parameters.
        /// </summary>
        ResultCode SnapShotFileVer25(
            string folderPath,
            bool isStabilize,
            bool datetime,
            bool trigger,
            bool vehicleid,
            bool officerid,
            bool cameraid,
            out DateTime dt,
            out int mainChannel,
            out int subChannel,
            out int frame);
    }

    /// <summary>
    /// StartRestore and StopRestore return a ResultCode, but IsRestoring returns only a bool, so
    /// restore state is checked by calling it repeatedly.
    /// </summary>
    public interface IRestore
    {
        /// <summary>
        /// レストア開始
        /// </summary>
        /// <returns></returns>
        ResultCode StartRestore();

        /// <summary>
        /// レストア停止
        /// </summary>
        /// <returns></returns>
        ResultCode StopRestore();

        /// <summary>
        /// レストア進行確認
        /// </summary>
        /// <returns></returns>
        bool IsRestoring();
    }

    /// <summary>
    /// WorldTime is 0 and LocalTime is 1, so an unset FilenameRule reads as WorldTime.
    /// </summary>
    public enum FilenameRule { WorldTime, LocalTime }

    /// <summary>
    /// Disable is 0, so an unset ForceClassifyType reads as Disable; ByText is 4.
    /// </summary>
    public enum ForceClassifyType { Disable, Enable, Force, ByTag, ByText }

    /// <summary>
    /// The values are VideoRate 0, _15fps 1, _10fps 2, _5fps 3 and FR_30 4. Numeric order therefore
    /// does not follow frame rate, so comparing with less-than or greater-than does not rank rates.
    /// </summary>
    public enum FrameRate { VideoRate, _15fps, _10fps, _5fps, FR_30 }

    /// <summary>
    /// OPEN and LidOpen are aliases equal to Open (0), so there are only two distinct values. A
    /// switch cannot list both Open and OPEN as cases, and ToString on 0 may return any of the
    /// three names.
    /// </summary>
    public enum FrontLidState { Open, Close, OPEN = Open, LidOpen = Open }

    /// <summary>
    /// Nine values in declaration order, from Off as 0 to RecStreaming as 8, so an unassigned
    /// GPOSignal is Off.
    /// </summary>
    public enum GPOSignal
    {
        Off,
        Record,
        Error,
        RecordError,
        CTBRecord,
        CTBStop,
        CTBRecordStop,
        Streaming,
        RecStreaming
    }

    /// <summary>
    /// FE is 0 and STATIC is 1.
    /// </summary>
    public enum GPSTarget { FE, STATIC }

    /// <summary>
    /// World is 0 and Japanese is 1.
    /// </summary>
    public enum GeodeticSystem { World, Japanese }

    public enum IRLevelValue { Low, High }

    /// <summary>
    /// On is 0, so default(IROption) and any uninitialized IROption field mean On, not Off; Auto is
    /// 2.
    /// </summary>
    public enum IROption { On, Off, Auto }

    /// <summary>
    /// Progress view shared by upload, import and disc burning. It gives the current file with its
    /// offset and progress value, total progress, a file count with indexed access, remaining
    /// transfer time and a version string.
    /// </summary>
    public interface IFileTransferProgress
    {
        UploadUpdateID GetID();
        string GetCurrentFile();
        long GetCurrentFileOffset();
        int GetCurrentFileProgress();
        int GetTotalProgress();
        /// <summary>
        /// GetFile takes an index and GetFileNum returns a count, so the file list is read one
        /// entry at a time rather than returned as a collection.
        /// </summary>
        string GetFile(int idx);
        int GetFileNum();
        int GetRemainTransferTime();
        string GetVersion();
        int GetFileListProgressForUpload();
        string GetMainFileForUpload();
        int GetTransferCurrentFileIndex();
    }

    /// <summary>
    /// Disc burning contract. Because it extends IDisposable, the holder should call Dispose when
    /// finished. Because it extends IFileTransferProgress, burn progress is read through the same
    /// members as an upload.
    /// </summary>
    public interface IDVDBurn : IDisposable, IFileTransferProgress
    {
        bool IsActive { get; }
        bool IsBurning { get; }
        bool IsDVDActive { get; }
        ResultCode LastError { get; }
        byte[] deviceError { get; }
        long MediaByteSize { get; }
        long NeedTemporarySize { get; }
        TimeSpan DVDSpan { get; }
        /// <summary>
        /// BurnCountLimit and BurnCount are both read-write long properties.
        /// </summary>
        long BurnCountLimit { get; set; }
        long BurnCount { get; set; }
        void SetTestMode(int mode, string destinationPath);
        void StartVerify(bool executeVerify);
        void ExecuteNextDisk(bool executeNextDisk);
        void ExecuteBurnContinue(bool executeBurnContinue);
        ResultCode GetTemporary(out string temporary);
        /// <summary>
        /// StartOSDWH takes a width and height in addition to the OSDInfo that StartOSD takes. The
        /// DVD qualifier resolves to the type in the FESDK.DVD namespace, which need not be the
        /// OSDInfo used by IConfig.
        /// </summary>
        ResultCode StartOSDWH(DVD.OSDInfo info, int width, int height);
        ResultCode StartOSD(DVD.OSDInfo info);
        ResultCode StopOSD();
        ResultCode SetOsdDataInfo(List<Lorvolin.PRIVATRA.ICV.BES.Base.OSDDataInfo> osddatalist);
        ResultCode SetOsdPosition(Lorvolin.PRIVATRA.ICV.BES.Base.OSDPosition pos, bool updateView);
        ResultCode ChangeVideo(int select, bool updateView);
        ResultCode DownloadThumbnailFiles(int limitSize, string source, string destination, out string metaFile, out MetaInfo metaInfo);
        void NotifyOwnerMessage(int hwnd, int uMsg, int wParam, int lParam);
        string DriveNameCreate(Lorvolin.PRIVATRA.ICV.BES.Base.DVDBurnDeviceInformation info);
        ResultCode EnumDeviceInfoList(out List<Lorvolin.PRIVATRA.ICV.BES.Base.DVDBurnDeviceInformation> list);
        /// <summary>
        /// StartBurn takes a Windows Forms Control as sender along with the DVD.CurrentSetting;
        /// StopBurn takes a forceStop flag.
        /// </summary>
        ResultCode StartBurn(Control sender, DVD.CurrentSetting settingDVD);
        ResultCode StopBurn(bool forceStop);
        ResultCode SetErrorLanguage(int i);
        void Continue();
    }

    /// <summary>
    /// View contract: a brightness setter and size-change notices for the main and sub views.
    /// </summary>
    public interface IView
    {
        ResultCode SetBrightness(int brightness);
        /// <summary>
        /// 再生MainView画面サイズ変更通知
        /// </summary>
        /// <param name="width">横幅</param>
        /// <param name="height">縦幅</param>
        void MainView_Resize(int width, int height);
        /// <summary>
        /// 再生SubView画面サイズ変更通知
        /// </summary>
        /// <param name="width">横幅</param>
        /// <param name="height">縦幅</param>
        void SubView_Resize(int width, int height);
    }
}
