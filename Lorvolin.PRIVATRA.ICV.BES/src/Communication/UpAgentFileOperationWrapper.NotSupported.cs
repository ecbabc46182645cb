/*
 * Completes the recorder interfaces on the Upload Agent wrapper with members whose whole body is a
 * throw of NotSupportedException. No member reads or writes a field, so there is no shared state
 * and no call order to keep. The result is the same however often and in whatever order they are
 * called. Property getters and setters throw alike, methods with out parameters throw before
 * assigning them, and overloads such as the three DownloadFile methods all throw. None of these
 * members reports failure through a ResultCode, so a caller holding the wrapper through one of
 * these interfaces must avoid them or catch the exception.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Lorvolin.PRIVATRA.ICV.COMMON;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.SDK;
using static Lorvolin.PRIVATRA.ICV.SDK.FEDef;

namespace Lorvolin.PRIVATRA.ICV.BES.Communication
{
    /// <summary>
    /// The members of the recorder interfaces that the Upload Agent does not offer: as
    /// FECPFirmLock, callers get NotSupportedException.
    /// </summary>
    partial class UpAgentFileOperationWrapper
    {
        /// <summary>
        /// Both string arguments are ignored; the throw comes before any use of them, so null or
        /// empty values make no difference.
        /// </summary>
        public void AddSkipNotify(string args1, string args2)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// A get-only property that throws: even a null check on it raises the exception, so a
        /// caller cannot test it for null to detect missing support.
        /// </summary>
        public BECommunication BEComm
        {
            get { throw new NotSupportedException(); }
        }

        public void BWCSnapshopReDraw()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Declared to return a ResultCode, yet it never returns one; a caller that only checks the
        /// code for failure must catch instead.
        /// </summary>
        public ResultCode BWCUsbModeForFE_Start(string bwcActXKey)
        {
            throw new NotSupportedException();
        }

        public void BWCUsbModeForFE_Stop(string bwcActXKey)
        {
            throw new NotSupportedException();
        }

        public NotifyDelegate Callback
        {
            get { throw new NotSupportedException(); }
        }

        public ResultCode ChangeMode(InternalMode newMode)
        {
            throw new NotSupportedException();
        }

        public void ChangeModeOnlySDK(InternalMode newMode)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// No string comes back for any atr, empty or null.
        /// </summary>
        public string ChangeVpuString(string atr)
        {
            throw new NotSupportedException();
        }

        public ResultCode CheckCard()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Both accessors throw, so assigning the flag fails just as reading it does; no value is
        /// stored anywhere.
        /// </summary>
        public bool ChgLiveAfterAutoUploading
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        public void ClearFileCache_Meta_Bookmark()
        {
            throw new NotSupportedException();
        }

        public ResultCode ClearParing()
        {
            throw new NotSupportedException();
        }

        public bool ConfigToLiveFlag
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        public string ConvertInternalPathToInCarVideoXPath(string filePath, bool isShort)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The out array is never assigned, which C# allows because the method cannot return
        /// normally; the caller's variable keeps whatever it held before the call.
        /// </summary>
        public ResultCode CreateAutoZoomParam(out string[] args)
        {
            throw new NotSupportedException();
        }

        public ResultCode CreateFiveFieldTextFile(Lorvolin.PRIVATRA.ICV.COMMON.OfficerInfo info, string[] fatr, string[] fdef)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The three DownloadFile overloads throw alike, so switching between the byte range form
        /// and the URL forms gives no fallback.
        /// </summary>
        public byte[] DownloadFile(string source, long offset, int count)
        {
            throw new NotSupportedException();
        }

        public ResultCode DownloadFile(string url, string local)
        {
            throw new NotSupportedException();
        }

        public ResultCode DownloadFile(string url, string local, bool isPreventEvents)
        {
            throw new NotSupportedException();
        }

        public void DownloadFile_Close(int fid, string destination)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// DownloadFile_Open, _Read and _Close all throw, so no file id is ever handed out and
        /// there is nothing to close after a failed open.
        /// </summary>
        public int DownloadFile_Open(string source, string destination, out long length)
        {
            throw new NotSupportedException();
        }

        public bool DownloadFile_Read(int fid, int count, string destination, out int readLen)
        {
            throw new NotSupportedException();
        }

        public ResultCode ExitLiveBE()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Accepts any id and param but throws for every one; no id is routed anywhere.
        /// </summary>
        public object ExtendCommand(int id, object param)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The Form_ handlers take their arguments and throw; wiring one to a real form event would
        /// raise the exception on each event.
        /// </summary>
        public void Form_AltF4KeyPressed(int type)
        {
            throw new NotSupportedException();
        }

        public void Form_Click(int type)
        {
            throw new NotSupportedException();
        }

        public void Form_DoubleClick(int type)
        {
            throw new NotSupportedException();
        }

        public void Form_DragDrop(int type, string[] path)
        {
            throw new NotSupportedException();
        }

        public void Form_EscapeKeyPressed(int type)
        {
            throw new NotSupportedException();
        }

        public void Form_MouseUp(int type)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The params array may be empty or null; either way the method throws before looking at
        /// it.
        /// </summary>
        public object GUINotify(NotifyCode code, params object[] param)
        {
            throw new NotSupportedException();
        }

        public UploadType GetAutoUploadMode()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Each Get...Interface method throws rather than returning null, so callers cannot use a
        /// null check to learn that the interface is missing.
        /// </summary>
        public IBECommunication GetBECommunicationInterface()
        {
            throw new NotSupportedException();
        }

        public ResultCode GetBEServerAddress(out string address)
        {
            throw new NotSupportedException();
        }

        public void GetBWCLastErrorLog(out System.Collections.Generic.List<string> errorlog)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// bwcNetworkList is never set; no BWCNetworkList, empty or otherwise, comes back.
        /// </summary>
        public ResultCode GetBWCNetworkInfo(out Lorvolin.PRIVATRA.ICV.SDK.BWCNetworkList bwcNetworkList)
        {
            throw new NotSupportedException();
        }

        public Lorvolin.PRIVATRA.ICV.SDK.BWCScanInfo GetBWCSearchResult()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Twelve out flags, none assigned; no connection state is reported for any device.
        /// </summary>
        public ResultCode GetBWCState(out bool isConnectBwc1, out bool isConnectBwc2, out bool isConnectBLEBwc1, out bool isConnectBLEBwc2, out bool isConnectBLEBwc3, out bool isConnectBLEBwc4, out bool isConnectBLEBwc5, out bool isConnectBLEBwc6, out bool isConnectBLEBwc7, out bool isConnectBLEBwc8, out bool isConnectBLEBwc9, out bool isConnectBLEBwc10)
        {
            throw new NotSupportedException();
        }

        public bool GetCameraIROperation()
        {
            throw new NotSupportedException();
        }

        public ResultCode GetCardInfo(out CardInfo cardInfo)
        {
            throw new NotSupportedException();
        }

        public ClientType GetClientType()
        {
            throw new NotSupportedException();
        }

        public IConfig GetConfigInterface()
        {
            throw new NotSupportedException();
        }

        public Resolution GetDecResolution(int mode, string anotherBookmarkFile)
        {
            throw new NotSupportedException();
        }

        public IDVDBurn GetDvdOperationInterface()
        {
            throw new NotSupportedException();
        }

        public string GetExportUrl()
        {
            throw new NotSupportedException();
        }

        public ResultCode GetFECPFirmUrlList(out string[] list)
        {
            throw new NotSupportedException();
        }

        public string GetFECPUploadUrl()
        {
            throw new NotSupportedException();
        }

        public IFileOperation GetFileOperationInterface()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// dir and extention are ignored, and no empty array is returned in place of results.
        /// </summary>
        public string[] GetFiles(string dir, string extention)
        {
            throw new NotSupportedException();
        }

        public ResultCode GetFiveFieldName(out string[] fiveField)
        {
            throw new NotSupportedException();
        }

        public ResultCode GetFiveFieldName(string srcFilePath, out string[] fiveField)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Returns bool but yields neither true nor false; both out arrays stay unassigned.
        /// </summary>
        public bool GetFiveFiledValue(out string[] atrib, out string[] fdef)
        {
            throw new NotSupportedException();
        }

        public FrameRate GetFrameRate()
        {
            throw new NotSupportedException();
        }

        public string GetImportUrl()
        {
            throw new NotSupportedException();
        }

        public VpuType GetLastConnectVPUType()
        {
            throw new NotSupportedException();
        }

        public ILiveOperation GetLiveOperationInterface()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Does not look up anything for avFile; metaFile stays unassigned.
        /// </summary>
        public ResultCode GetMetaFile(string avFile, out string metaFile)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Throws rather than reporting a default InternalMode, so the current mode cannot be read
        /// here.
        /// </summary>
        public InternalMode GetMode()
        {
            throw new NotSupportedException();
        }

        public bool GetOfficerListDynamicUpdate()
        {
            throw new NotSupportedException();
        }

        public VPUConnectRoute GetPrecedeVPUConnectRoute()
        {
            throw new NotSupportedException();
        }

        public bool GetRecheckStop()
        {
            throw new NotSupportedException();
        }

        public ResultCode GetRecorderStatus(out RecorderStatus recorderStatus)
        {
            throw new NotSupportedException();
        }

        public bool GetRecvConfigAdmin()
        {
            throw new NotSupportedException();
        }

        public IRestore GetRestoreInterface()
        {
            throw new NotSupportedException();
        }

        public SwitchValueDefaultOff GetUploadDuringRec()
        {
            throw new NotSupportedException();
        }

        public ResultCode GetUrlList(int slotNo, bool restoration, bool restorationfailure, out StreamFiles[] list, SortType sort)
        {
            throw new NotSupportedException();
        }

        public ViewQuality GetViewQuality()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The nullable out DateTime is not even set to null; the exception ends the call before
        /// any assignment.
        /// </summary>
        public ResultCode GetVpuDateInfo(out DateTime? dt)
        {
            throw new NotSupportedException();
        }

        public bool GetVpuUR()
        {
            throw new NotSupportedException();
        }

        public VpuType GetVpuVersion()
        {
            throw new NotSupportedException();
        }

        public ResultCode GetWirelessDeviceInfo(out WLAN1Device wlan1Device, out WLAN2Device wlan2Device)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Reading IPAddress for a log line or a display throws too.
        /// </summary>
        public string IPAddress
        {
            get { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Each of the eight InCarVideoX_ handlers accepts its event arguments and throws; attached
        /// to an event source, it would raise the exception on every event.
        /// </summary>
        public void InCarVideoX_OnErrorMessage(string actXKey, int error_code, string message)
        {
            throw new NotSupportedException();
        }

        public void InCarVideoX_OnFlagsChanged(string actXKey, uint flags)
        {
            throw new NotSupportedException();
        }

        public void InCarVideoX_OnFrameReceived(string actXKey, string timestamp)
        {
            throw new NotSupportedException();
        }

        public void InCarVideoX_OnMetaData(string actXKey, string strElements)
        {
            throw new NotSupportedException();
        }

        public void InCarVideoX_OnReadFileEvent(string actXKey, int id, long totalFileNum, long readedFileNum, string strFileName)
        {
            throw new NotSupportedException();
        }

        public void InCarVideoX_OnTimeChangedMP4(string actXKey, string timestamp)
        {
            throw new NotSupportedException();
        }

        public void InCarVideoX_OnUTCChanged(string actXKey, string timestamp)
        {
            throw new NotSupportedException();
        }

        public void InCarVideoX_OnUpEvent(string actXKey, int id)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// None of the ten arguments is checked; invalid ports or an empty address give the same
        /// exception as valid ones.
        /// </summary>
        public ResultCode InitLiveBE(string ipAddress, int rcvAudioPort, int rcvVideoPort, int rcvMetaPort, int sendAudioPort, int sendVideoPort, int sendMetaPort, int videoCh, int audioCh, bool viaFE)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Status properties such as IsAutoUploading throw instead of reporting false, so a polling
        /// loop that reads them must catch each time.
        /// </summary>
        public bool IsAutoUploading
        {
            get { throw new NotSupportedException(); }
        }

        public bool IsDVDBurning()
        {
            throw new NotSupportedException();
        }

        public bool IsFormatting
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        public bool IsImporting()
        {
            throw new NotSupportedException();
        }

        public bool IsOpenFrontLid()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Throws on read rather than yielding any PowerOffChangeState value.
        /// </summary>
        public PowerOffChangeState IsPowerOffChangeState
        {
            get { throw new NotSupportedException(); }
        }

        public bool IsRecording()
        {
            throw new NotSupportedException();
        }

        public bool IsRestoring()
        {
            throw new NotSupportedException();
        }

        public bool IsStreaming
        {
            get { throw new NotSupportedException(); }
        }

        public bool IsUDEMode
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        public bool IsUEMSMode()
        {
            throw new NotSupportedException();
        }

        public bool IsVersionUp
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        /// <summary>
        /// IsVpu4000 and the version checks below never answer false; a version test on this
        /// wrapper ends in the exception, not in a no.
        /// </summary>
        public bool IsVpu4000()
        {
            throw new NotSupportedException();
        }

        public bool IsVpuBackgroundRec()
        {
            throw new NotSupportedException();
        }

        public bool IsVpuFiveFields()
        {
            throw new NotSupportedException();
        }

        public bool IsVpuServerAddr()
        {
            throw new NotSupportedException();
        }

        public bool IsVpuServerRang()
        {
            throw new NotSupportedException();
        }

        public bool IsVpuSportCAMupdate(SystemInfo info)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Each IsVpuVer30_ and IsVpuVer40_ check takes no argument and throws; the IsVpuVer30_30
        /// overload taking a firmware string further down throws as well.
        /// </summary>
        public bool IsVpuVer20_60()
        {
            throw new NotSupportedException();
        }

        public bool IsVpuVer30_100()
        {
            throw new NotSupportedException();
        }

        public bool IsVpuVer30_110()
        {
            throw new NotSupportedException();
        }

        public bool IsVpuVer30_12()
        {
            throw new NotSupportedException();
        }

        public bool IsVpuVer30_120()
        {
            throw new NotSupportedException();
        }

        public bool IsVpuVer30_130()
        {
            throw new NotSupportedException();
        }

        public bool IsVpuVer30_20()
        {
            throw new NotSupportedException();
        }

        public bool IsVpuVer30_30()
        {
            throw new NotSupportedException();
        }

        public bool IsVpuVer30_40()
        {
            throw new NotSupportedException();
        }

        public bool IsVpuVer30_50()
        {
            throw new NotSupportedException();
        }

        public bool IsVpuVer30_51()
        {
            throw new NotSupportedException();
        }

        public bool IsVpuVer30_60()
        {
            throw new NotSupportedException();
        }

        public bool IsVpuVer30_70()
        {
            throw new NotSupportedException();
        }

        public bool IsVpuVer30_80()
        {
            throw new NotSupportedException();
        }

        public bool IsVpuVer30_90()
        {
            throw new NotSupportedException();
        }

        public bool IsVpuVer40_20()
        {
            throw new NotSupportedException();
        }

        public bool IsVpuVerGet()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// MainViewInfo and SubViewInfo throw on read; neither gives a VideoViewInfo, not even a
        /// default one.
        /// </summary>
        public Lorvolin.PRIVATRA.ICV.SDK.FEDef.VideoViewInfo MainViewInfo
        {
            get { throw new NotSupportedException(); }
        }

        public Notify NotifyCommand
        {
            get { throw new NotSupportedException(); }
        }

        public Lorvolin.PRIVATRA.ICV.COMMON.RadarGun RadarGunInfo
        {
            get { throw new NotSupportedException(); }
        }

        public void ReCreateActiveX()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// authInfo is never read here or in SetAuthInfo; both throw.
        /// </summary>
        public ResultCode RegistAuthInfo(Lorvolin.PRIVATRA.ICV.Authentication.IoTAuthInfoCFG authInfo)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// No callback is kept, so the Callback property has nothing to give back; both throw.
        /// </summary>
        public void RegisterCallback(NotifyDelegate callback)
        {
            throw new NotSupportedException();
        }

        public Request RequestCommand
        {
            get { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Throws on get and set, so no lock type can be read or changed through the wrapper.
        /// </summary>
        public SDKLockType SDKLock
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        public void Send_PartialPosition(int movement)
        {
            throw new NotSupportedException();
        }

        public void SetArchiveModeDetail(ArchiveDetailMode archiveDetailMode)
        {
            throw new NotSupportedException();
        }

        public ResultCode SetAudioMuteOff(int chNo)
        {
            throw new NotSupportedException();
        }

        public ResultCode SetAuthInfo(Lorvolin.PRIVATRA.ICV.Authentication.IoTAuthInfoCFG authInfo)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Returns bool but throws for every timeout, zero and negative values included.
        /// </summary>
        public bool SetAutoPowerOffTimeout(int timeout)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Nothing is stored, and GetAutoUploadMode throws too, so there is no value to read back.
        /// </summary>
        public void SetAutoUploadMode(UploadType isAutoUploadMode)
        {
            throw new NotSupportedException();
        }

        public ResultCode SetCameraIRModeToInit(InitIROption newIROption)
        {
            throw new NotSupportedException();
        }

        public void SetCameraIROperation(bool info)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Throws for any interval, including zero; the same holds for SetExitConnectLoop below.
        /// </summary>
        public void SetConnectRetryInterval(int value)
        {
            throw new NotSupportedException();
        }

        public void SetExitConnectLoop(bool value)
        {
            throw new NotSupportedException();
        }

        public void SetFileShareName(string slot1, string slot2)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Does not pair with GetLastConnectVPUType: both throw, so a set-then-get round trip fails
        /// at the first call.
        /// </summary>
        public void SetLastConnectVPUType(VpuType value)
        {
            throw new NotSupportedException();
        }

        public void SetOfficerListDynamicUpdate(bool dynamic)
        {
            throw new NotSupportedException();
        }

        public void SetPrecedeVPUConnectRoute(VPUConnectRoute value)
        {
            throw new NotSupportedException();
        }

        public void SetRecheckStop(bool value)
        {
            throw new NotSupportedException();
        }

        public void SetRecvConfigAdmin(bool isRecvConfigAdmin)
        {
            throw new NotSupportedException();
        }

        public void SetTimeInfo(TimeInfo timeinfo)
        {
            throw new NotSupportedException();
        }

        public void SetViewQuality(ViewQuality quality, FrameRate frameRate, int transInterval)
        {
            throw new NotSupportedException();
        }

        public void SetViewQualityForAVV(ViewQuality quality)
        {
            throw new NotSupportedException();
        }

        public void SetVpuUR(bool isVpuUR)
        {
            throw new NotSupportedException();
        }

        public void SetupDataOperationCmpV30Control()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// StartLive and StopLive both throw, so a caller that always calls StopLive in a cleanup
        /// step must catch there as well.
        /// </summary>
        public ResultCode StartLive()
        {
            throw new NotSupportedException();
        }

        public ResultCode StopImporting(object handle)
        {
            throw new NotSupportedException();
        }

        public ResultCode StopLive()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// streamId may be null or empty; the throw comes first, so postRec has no effect.
        /// </summary>
        public ResultCode StopRecord(int[] streamId, bool postRec)
        {
            throw new NotSupportedException();
        }

        public Lorvolin.PRIVATRA.ICV.SDK.FEDef.VideoViewInfo SubViewInfo
        {
            get { throw new NotSupportedException(); }
        }

        /// <summary>
        /// The UDE upload lock and unlock calls do not form a pair here: each throws, so no lock is
        /// left to release.
        /// </summary>
        public ResultCode UILockUDEUpload()
        {
            throw new NotSupportedException();
        }

        public ResultCode UIUnlockUDEUpload()
        {
            throw new NotSupportedException();
        }

        public void UIUnlockUDEUploadSkip()
        {
            throw new NotSupportedException();
        }

        public ResultCode UnlockSDK()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// No upload is made from local to url; neither path is checked or touched.
        /// </summary>
        public ResultCode UploadFile(string local, string url)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The VPUNet_ and VpuNet_ handlers take their arguments and throw; a timeout or disconnect
        /// passed in is not handled.
        /// </summary>
        public void VPUNet_ConnectASync_Response(VpuType type, string ipAddress, ResultCode resWaitNotify, Lorvolin.PRIVATRA.ICV.SDK.VPUNetConnectRetCD retDetail)
        {
            throw new NotSupportedException();
        }

        public void VPUNet_IndicatorNotify(string actXKey, NotifyCode code, object[] prm)
        {
            throw new NotSupportedException();
        }

        public void VPUNet_Notify(string actXKey, NotifyEventArgs args)
        {
            throw new NotSupportedException();
        }

        public void VPUNet_Timeout(string actXKey)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Ver30_Detail and Ver40_Detail throw rather than return an empty detail object.
        /// </summary>
        public VpuVer30_Detail Ver30_Detail()
        {
            throw new NotSupportedException();
        }

        public VpuVer40_Detail Ver40_Detail()
        {
            throw new NotSupportedException();
        }

        public void VpuNet_Disconnect(string actXKey, bool isDialogShow)
        {
            throw new NotSupportedException();
        }

        public void VpuNet_DisconnectEx(string actXKey)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// WindowLock and WindowUnlock throw alike, so nothing is locked that would need undoing.
        /// </summary>
        public void WindowLock()
        {
            throw new NotSupportedException();
        }

        public void WindowUnlock()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Does not compare the firmware string with first, second and third; any inputs, null
        /// included, give the exception.
        /// </summary>
        public bool checkVPUVersion(string firmwareVersion, int first, int second, int third)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Width and height are ignored here and in SubView_Resize, zero or negative values
        /// included.
        /// </summary>
        public void MainView_Resize(int width, int height)
        {
            throw new NotSupportedException();
        }

        public ResultCode SetBrightness(int brightness)
        {
            throw new NotSupportedException();
        }

        public void SubView_Resize(int width, int height)
        {
            throw new NotSupportedException();
        }

        public ResultCode AudioMute(int audioInCh, AudioOutputMode mode)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// This and the other playback members (ForwardPlay, Play, Pause, NextFrame, PrevFrame,
        /// Stop and the slow plays) throw for every streamId, so no stream id is ever valid on this
        /// wrapper.
        /// </summary>
        public ResultCode BackwardPlay(int streamId, int speed, string jumptime)
        {
            throw new NotSupportedException();
        }

        public ResultCode ChangeArchiveCameraToDouble()
        {
            throw new NotSupportedException();
        }

        public ResultCode ChangeArchiveCameraToSingle(int channelNumber)
        {
            throw new NotSupportedException();
        }

        public ResultCode ChangeArchiveOneCamera(VideoWindowType type, int channelNumber)
        {
            throw new NotSupportedException();
        }

        public ResultCode ChangeArchiveViewAreaType(ViewAreaType viewMode, int movement, bool executionFlag)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Returns no list, not even an empty one, for any urls argument.
        /// </summary>
        public List<StreamFiles> ConvertUrlList25(List<string> urls)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// DeleteFile and FsDelete both throw, so no file at url is removed by either route.
        /// </summary>
        public ResultCode DeleteFile(string url)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// EventFileLock and EventFileUnlock throw alike; there is no lock to release after a
        /// failed lock call.
        /// </summary>
        public ResultCode EventFileLock(string eventDir)
        {
            throw new NotSupportedException();
        }

        public ResultCode EventFileUnlock()
        {
            throw new NotSupportedException();
        }

        public ResultCode ForwardPlay(int streamId, int speed, string jumptime)
        {
            throw new NotSupportedException();
        }

        public ResultCode FsDelete(string url)
        {
            throw new NotSupportedException();
        }

        public ResultCode GetBWCTimeInfo(out TimeInfo.TimeZoom timeinfo)
        {
            throw new NotSupportedException();
        }

        public string GetCPVerInVPU()
        {
            throw new NotSupportedException();
        }

        public ResultCode GetConnectedCameraFromFile(out ConnectingStatus[] cameraStatus)
        {
            throw new NotSupportedException();
        }

        public string GetFEVerInVPU()
        {
            throw new NotSupportedException();
        }

        public ResultCode GetFileOfficerInfo(out OfficerInfo info)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Cannot report on any handle, since StartImporting and StartFECPImporting throw and never
        /// hand one out.
        /// </summary>
        public ResultCode GetImportProgress(object handle, out IFileTransferProgress progress)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The ref MetaInfo is left as the caller passed it; nothing is read or written before the
        /// throw.
        /// </summary>
        public ResultCode GetMetaInfo(string url, ref MetaInfo info, string anotherBookmark)
        {
            throw new NotSupportedException();
        }

        public ResultCode GetOfficerListFromBookmark(string bm, out List<OfficerInfo> officerInfoList)
        {
            throw new NotSupportedException();
        }

        public ResultCode GetPlayTimeInfo(out PlayTimeInfo playTimeInfo)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// SetSSDUsage keeps nothing and this getter throws for any slot, so usage per slot is
        /// neither stored nor read.
        /// </summary>
        public SSDUsage GetSSDUsage(int slot)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The out DateTime stays unassigned, and SetSeek ignores its time; both throw for any
        /// stream id.
        /// </summary>
        public ResultCode GetSeek(int streamId, out DateTime dateTime)
        {
            throw new NotSupportedException();
        }

        public ResultCode GetSelectFile(out string url)
        {
            throw new NotSupportedException();
        }

        public ResultCode GetUrlList(int slotNo, out string[] urlList)
        {
            throw new NotSupportedException();
        }

        public ResultCode GetViewChannelId(out int[] channel)
        {
            throw new NotSupportedException();
        }

        public bool IsPlaying()
        {
            throw new NotSupportedException();
        }

        public bool IsVpuVer30_30(string firmwareVersion)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Both angles and the direction number are ignored; no range check is made before the
        /// throw.
        /// </summary>
        public ResultCode MicBFAngle(int instance_id, double dAngleH, double dAngleV, int directionNo)
        {
            throw new NotSupportedException();
        }

        public ResultCode NextFrame(int streamId)
        {
            throw new NotSupportedException();
        }

        public ResultCode Pause(int streamId)
        {
            throw new NotSupportedException();
        }

        public ResultCode Play(int streamId)
        {
            throw new NotSupportedException();
        }

        public ResultCode PrevFrame(int streamId)
        {
            throw new NotSupportedException();
        }

        public ResultCode SetNoiseReductionMode(int mode, int instance_id)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// All twenty-six OSD arguments are ignored, and the bool result is never produced.
        /// </summary>
        public bool SetPlayOSD(int agency, int unit, int shift, int area, int vehicleID, int officer1_ID, int officer1_Name, int officer2_ID, int officer2_Name, int camera_ID, int gPS_LAT, int gPS_LON, int gPS_SPD, int radar_OWN, int radar_TGT, int fiveFields, int fiveFields_BWC, int trigger, int timeStamp, int textLine, int strColor, int borderColor, int strPos, string strFont, int displayMode, int displayOrder)
        {
            throw new NotSupportedException();
        }

        public void SetSSDUsage(int slot, SSDUsage usage)
        {
            throw new NotSupportedException();
        }

        public ResultCode SetSeek(int streamId, DateTime dateTime)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Both SetSelectFile overloads throw, and GetSelectFile throws too, so no selected file is
        /// kept to read back.
        /// </summary>
        public ResultCode SetSelectFile(string url)
        {
            throw new NotSupportedException();
        }

        public ResultCode SetSelectFile(string url, StreamFiles streamFiles)
        {
            throw new NotSupportedException();
        }

        public ResultCode SetStabilizationMode(int mode)
        {
            throw new NotSupportedException();
        }

        public ResultCode SlowBackwardPlay(int streamId, int speed)
        {
            throw new NotSupportedException();
        }

        public ResultCode SlowForwardPlay(int streamId, int speed)
        {
            throw new NotSupportedException();
        }

        public ResultCode StartFECPImporting(string url, string localPath, out object handle)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The StartImporting overloads leave handle unassigned; StopImporting and
        /// GetImportProgress throw as well, so no import can be started, watched or stopped.
        /// </summary>
        public ResultCode StartImporting(string[] url, string localPath, out object handle)
        {
            throw new NotSupportedException();
        }

        public ResultCode StartImporting(string[] url, string[] localPath, out object handle, long totalSize)
        {
            throw new NotSupportedException();
        }

        public ResultCode Stop(int streamId)
        {
            throw new NotSupportedException();
        }

        public ResultCode StopExporting()
        {
            throw new NotSupportedException();
        }

        public string toVpuFilePath(string filePath)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The case file number, bookmark, classify, snapshot and user tag members below all throw;
        /// each Set has a Get or Delete partner that throws too, so nothing written can be read
        /// back or removed.
        /// </summary>
        public ResultCode AddCaseFileNumber(string number, string caseFileNumberID)
        {
            throw new NotSupportedException();
        }

        public ResultCode DeleteBookmark(DateTime dateTime)
        {
            throw new NotSupportedException();
        }

        public ResultCode DeleteCaseFileNumber()
        {
            throw new NotSupportedException();
        }

        public ResultCode DeleteClassify(DateTime dateTime)
        {
            throw new NotSupportedException();
        }

        public ResultCode DeleteSnapshot(DateTime dateTime, int frame)
        {
            throw new NotSupportedException();
        }

        public ResultCode DeleteUserTag(string id)
        {
            throw new NotSupportedException();
        }

        public ResultCode GetBookmarkList(out BookmarkList list)
        {
            throw new NotSupportedException();
        }

        public ResultCode GetCardInfoBWC(out CardInfo cardInfo)
        {
            throw new NotSupportedException();
        }

        public ResultCode GetCaseFileNumber(out string number)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The out dictionary stays unassigned rather than empty, as with GetUserTagList.
        /// </summary>
        public ResultCode GetCaseFileNumberList(out Dictionary<string, string> numberList)
        {
            throw new NotSupportedException();
        }

        public ResultCode GetClassifyCaseFileInfo(string filePath, out string classify, out string number)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Throws whether boGetOfficer is true or false, and officerInfoList is not set.
        /// </summary>
        public ResultCode GetClassifyCaseFileInfo(string filePath, out string classify, out string number, bool boGetOfficer, out List<OfficerInfo> officerInfoList)
        {
            throw new NotSupportedException();
        }

        public ResultCode GetClassifyList(out ClassifyList list)
        {
            throw new NotSupportedException();
        }

        public ResultCode GetSnapshotList(out SnapshotList list)
        {
            throw new NotSupportedException();
        }

        public ResultCode GetUserTag(string id, out string tag)
        {
            throw new NotSupportedException();
        }

        public ResultCode GetUserTagList(out Dictionary<string, string> list)
        {
            throw new NotSupportedException();
        }

        public ResultCode GetWcamExists(out bool isExists)
        {
            throw new NotSupportedException();
        }

        public ResultCode SetBookmark(Bookmark mark)
        {
            throw new NotSupportedException();
        }

        public ResultCode SetCaseFileNumber(string number)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The four SetClassify overloads differ only by the extra case file number, link and ID
        /// strings; all throw, so adding arguments does not change the outcome.
        /// </summary>
        public ResultCode SetClassify(Classify classify, bool force, string url)
        {
            throw new NotSupportedException();
        }

        public ResultCode SetClassify(Classify classify, string caseFileNumber, bool force, string url)
        {
            throw new NotSupportedException();
        }

        public ResultCode SetClassify(Classify classify, string caseFileNumber, bool force, string url, string wCamLink)
        {
            throw new NotSupportedException();
        }

        public ResultCode SetClassify(Classify classify, string caseFileNumber, bool force, string url, string wCamLink, string caseFileNumberID)
        {
            throw new NotSupportedException();
        }

        public ResultCode SetSnapshot(Snapshot snapshot)
        {
            throw new NotSupportedException();
        }

        public ResultCode SetUserTag(string id, string tag)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// SetRadarGunSpeed stores neither speed and this getter throws, so target and own are
        /// never reported back.
        /// </summary>
        public ResultCode GetRadarGunSpeed(out int target, out int own)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// NotifyGPSInfo and NotifyRadarGunInfo throw for enable true or false, so notifications
        /// can be neither turned on nor off here.
        /// </summary>
        public ResultCode NotifyGPSInfo(bool enable)
        {
            throw new NotSupportedException();
        }

        public ResultCode NotifyRadarGunInfo(bool enable)
        {
            throw new NotSupportedException();
        }

        public ResultCode SetRadarGunSpeed(int target, int own)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Neither snapshot call writes a file to path or folderPath; every out value, dt and frame
        /// included, stays unassigned.
        /// </summary>
        public ResultCode SnapShotFile(int streamId, string path, out DateTime dt, out int frame)
        {
            throw new NotSupportedException();
        }

        public ResultCode SnapShotFileVer25(string folderPath, bool isStabilize, bool datetime, bool trigger, bool vehicleid, bool officerid, bool cameraid, out DateTime dt, out int mainChannel, out int subChannel, out int frame)
        {
            throw new NotSupportedException();
        }
    }
}
