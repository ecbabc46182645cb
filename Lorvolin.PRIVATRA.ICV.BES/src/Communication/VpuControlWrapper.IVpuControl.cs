/*
 * Forwards every member to the single _vpuControl object: properties, handlers for view and
 * network events, and SDK operations alike, each passing its arguments in the same order and
 * returning the result unchanged. No member adds validation, caching, locking or error handling,
 * so null arguments, exceptions and result codes all come straight from _vpuControl. The only
 * state involved is that one reference, which each member reads at call time. Any order of calls,
 * such as opening a download before reading it or pairing a lock with its unlock, is left to the
 * caller and _vpuControl.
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
    /// The rest of IVpuControl and IView: each member hands the call to the SDK object.
    /// </summary>
    internal partial class VpuControlWrapper
    {
        public void AddSkipNotify(string args1, string args2)
        {
            _vpuControl.AddSkipNotify(args1, args2);
        }

        /// <summary>
        /// Read through on each access rather than cached, so callers get whatever BECommunication
        /// instance _vpuControl returns at that moment.
        /// </summary>
        public BECommunication BEComm
        {
            get { return _vpuControl.BEComm; }
        }

        public void BWCSnapshopReDraw()
        {
            _vpuControl.BWCSnapshopReDraw();
        }

        /// <summary>
        /// Start returns a ResultCode but the matching stop below returns void, so a caller can
        /// check only whether starting failed.
        /// </summary>
        public ResultCode BWCUsbModeForFE_Start(string bwcActXKey)
        {
            return _vpuControl.BWCUsbModeForFE_Start(bwcActXKey);
        }

        public void BWCUsbModeForFE_Stop(string bwcActXKey)
        {
            _vpuControl.BWCUsbModeForFE_Stop(bwcActXKey);
        }

        /// <summary>
        /// The delegate is handed back as-is, so invoking it runs the targets held by _vpuControl,
        /// not a copy taken here.
        /// </summary>
        public NotifyDelegate Callback
        {
            get { return _vpuControl.Callback; }
        }

        public void ChangeModeOnlySDK(InternalMode newMode)
        {
            _vpuControl.ChangeModeOnlySDK(newMode);
        }

        public string ChangeVpuString(string atr)
        {
            return _vpuControl.ChangeVpuString(atr);
        }

        public ResultCode CheckCard()
        {
            return _vpuControl.CheckCard();
        }

        /// <summary>
        /// Both accessors go to _vpuControl, so no copy of the flag lives in this class that could
        /// drift from the SDK's value; the same holds for the other read-write properties below.
        /// </summary>
        public bool ChgLiveAfterAutoUploading
        {
            get { return _vpuControl.ChgLiveAfterAutoUploading; }
            set { _vpuControl.ChgLiveAfterAutoUploading = value; }
        }

        public void ClearFileCache_Meta_Bookmark()
        {
            _vpuControl.ClearFileCache_Meta_Bookmark();
        }

        public ResultCode ClearParing()
        {
            return _vpuControl.ClearParing();
        }

        public bool ConfigToLiveFlag
        {
            get { return _vpuControl.ConfigToLiveFlag; }
            set { _vpuControl.ConfigToLiveFlag = value; }
        }

        public string ConvertInternalPathToInCarVideoXPath(string filePath, bool isShort)
        {
            return _vpuControl.ConvertInternalPathToInCarVideoXPath(filePath, isShort);
        }

        /// <summary>
        /// The inner call assigns args, which meets C#'s definite-assignment rule for the out
        /// parameter even when the ResultCode reports failure; what args holds in that case is up
        /// to _vpuControl.
        /// </summary>
        public ResultCode CreateAutoZoomParam(out string[] args)
        {
            return _vpuControl.CreateAutoZoomParam(out args);
        }

        public ResultCode CreateFiveFieldTextFile(Lorvolin.PRIVATRA.ICV.COMMON.OfficerInfo info, string[] fatr, string[] fdef)
        {
            return _vpuControl.CreateFiveFieldTextFile(info, fatr, fdef);
        }

        public ResultCode DeleteFile(string[] urls)
        {
            return _vpuControl.DeleteFile(urls);
        }

        /// <summary>
        /// Overloads are picked by argument types: DownloadFile(src, 0, 4096) binds here, because
        /// the int literal 0 widens to long, while DownloadFile(url, localPath) with two strings
        /// binds to the ResultCode version below.
        /// </summary>
        public byte[] DownloadFile(string source, long offset, int count)
        {
            return _vpuControl.DownloadFile(source, offset, count);
        }

        public ResultCode DownloadFile(string url, string local)
        {
            return _vpuControl.DownloadFile(url, local);
        }

        /// <summary>
        /// The fid is not checked or tracked here, so a stale or unknown handle goes straight to
        /// _vpuControl.
        /// </summary>
        public void DownloadFile_Close(int fid, string destination)
        {
            _vpuControl.DownloadFile_Close(fid, destination);
        }

        /// <summary>
        /// The returned int is the only handle this wrapper hands out for later reads and the
        /// close; length is filled by the inner call.
        /// </summary>
        public int DownloadFile_Open(string source, string destination, out long length)
        {
            return _vpuControl.DownloadFile_Open(source, destination, out length);
        }

        /// <summary>
        /// The bool result and readLen both come from _vpuControl; this method does not loop, so
        /// reading a whole file means calling it repeatedly with the same fid.
        /// </summary>
        public bool DownloadFile_Read(int fid, int count, string destination, out int readLen)
        {
            return _vpuControl.DownloadFile_Read(fid, count, destination, out readLen);
        }

        public ResultCode ExitLiveBE()
        {
            return _vpuControl.ExitLiveBE();
        }

        public void Form_AltF4KeyPressed(int type)
        {
            _vpuControl.Form_AltF4KeyPressed(type);
        }

        public void Form_Click(int type)
        {
            _vpuControl.Form_Click(type);
        }

        public void Form_DoubleClick(int type)
        {
            _vpuControl.Form_DoubleClick(type);
        }

        /// <summary>
        /// The path array is passed by reference, so changes _vpuControl makes to its elements are
        /// visible to the caller.
        /// </summary>
        public void Form_DragDrop(int type, string[] path)
        {
            _vpuControl.Form_DragDrop(type, path);
        }

        public void Form_EscapeKeyPressed(int type)
        {
            _vpuControl.Form_EscapeKeyPressed(type);
        }

        public void Form_MouseUp(int type)
        {
            _vpuControl.Form_MouseUp(type);
        }

        /// <summary>
        /// Because param is already an object[], passing it on binds it as the inner params array
        /// instead of wrapping it in a one-element array, so GUINotify(code, a, b) reaches
        /// _vpuControl with the two values a and b, GUINotify(code) with an empty array, and an
        /// explicit null array as null.
        /// </summary>
        public object GUINotify(NotifyCode code, params object[] param)
        {
            return _vpuControl.GUINotify(code, param);
        }

        /// <summary>
        /// The list instance is whatever _vpuControl assigns; no copy is made, so later changes to
        /// it by either side are shared.
        /// </summary>
        public void GetBWCLastErrorLog(out System.Collections.Generic.List<string> errorlog)
        {
            _vpuControl.GetBWCLastErrorLog(out errorlog);
        }

        public ResultCode GetBWCNetworkInfo(out Lorvolin.PRIVATRA.ICV.SDK.BWCNetworkList bwcNetworkList)
        {
            return _vpuControl.GetBWCNetworkInfo(out bwcNetworkList);
        }

        public Lorvolin.PRIVATRA.ICV.SDK.BWCScanInfo GetBWCSearchResult()
        {
            return _vpuControl.GetBWCSearchResult();
        }

        /// <summary>
        /// All twelve out parameters are bool and bound by position, so swapping any two here would
        /// still compile yet silently report one connection's state under another's name.
        /// </summary>
        public ResultCode GetBWCState(out bool isConnectBwc1, out bool isConnectBwc2, out bool isConnectBLEBwc1, out bool isConnectBLEBwc2, out bool isConnectBLEBwc3, out bool isConnectBLEBwc4, out bool isConnectBLEBwc5, out bool isConnectBLEBwc6, out bool isConnectBLEBwc7, out bool isConnectBLEBwc8, out bool isConnectBLEBwc9, out bool isConnectBLEBwc10)
        {
            return _vpuControl.GetBWCState(out isConnectBwc1, out isConnectBwc2, out isConnectBLEBwc1, out isConnectBLEBwc2, out isConnectBLEBwc3, out isConnectBLEBwc4, out isConnectBLEBwc5, out isConnectBLEBwc6, out isConnectBLEBwc7, out isConnectBLEBwc8, out isConnectBLEBwc9, out isConnectBLEBwc10);
        }

        public ResultCode GetCardInfo(out CardInfo cardInfo)
        {
            return _vpuControl.GetCardInfo(out cardInfo);
        }

        public ClientType GetClientType()
        {
            return _vpuControl.GetClientType();
        }

        public Resolution GetDecResolution(int mode, string anotherBookmarkFile)
        {
            return _vpuControl.GetDecResolution(mode, anotherBookmarkFile);
        }

        public string GetExportUrl()
        {
            return _vpuControl.GetExportUrl();
        }

        public string[] GetFiles(string dir, string extention)
        {
            return _vpuControl.GetFiles(dir, extention);
        }

        public ResultCode GetFiveFieldName(out string[] fiveField)
        {
            return _vpuControl.GetFiveFieldName(out fiveField);
        }

        /// <summary>
        /// This overload takes a source file path where the one above takes none; the compiler
        /// chooses by argument count, and each maps to the matching inner overload.
        /// </summary>
        public ResultCode GetFiveFieldName(string srcFilePath, out string[] fiveField)
        {
            return _vpuControl.GetFiveFieldName(srcFilePath, out fiveField);
        }

        public bool GetFiveFiledValue(out string[] atrib, out string[] fdef)
        {
            return _vpuControl.GetFiveFiledValue(out atrib, out fdef);
        }

        public string GetImportUrl()
        {
            return _vpuControl.GetImportUrl();
        }

        public VpuType GetLastConnectVPUType()
        {
            return _vpuControl.GetLastConnectVPUType();
        }

        public ResultCode GetMetaFile(string avFile, out string metaFile)
        {
            return _vpuControl.GetMetaFile(avFile, out metaFile);
        }

        /// <summary>
        /// As a ref parameter, info must be definitely assigned before the call; _vpuControl can
        /// read it and replace it, and the caller sees the replacement.
        /// </summary>
        public ResultCode GetMetaInfo(string avFile, ref MetaInfo info)
        {
            return _vpuControl.GetMetaInfo(avFile, ref info);
        }

        public bool GetOfficerListDynamicUpdate()
        {
            return _vpuControl.GetOfficerListDynamicUpdate();
        }

        public bool GetRecvConfigAdmin()
        {
            return _vpuControl.GetRecvConfigAdmin();
        }

        public ResultCode GetUrlList(int slotNo, bool restoration, bool restorationfailure, out StreamFiles[] list, SortType sort)
        {
            return _vpuControl.GetUrlList(slotNo, restoration, restorationfailure, out list, sort);
        }

        /// <summary>
        /// The shorter overload calls _vpuControl's shorter overload directly rather than the
        /// longer one with fixed flags, so any defaults for restoration and restorationfailure are
        /// decided by _vpuControl.
        /// </summary>
        public ResultCode GetUrlList(int slotNo, out StreamFiles[] list, SortType sort)
        {
            return _vpuControl.GetUrlList(slotNo, out list, sort);
        }

        public string IPAddress
        {
            get { return _vpuControl.IPAddress; }
        }

        /// <summary>
        /// The handlers from here down through VpuNet_DisconnectEx receive a key string as their
        /// first argument and pass it unchanged; nothing here matches a key to a control.
        /// </summary>
        public void InCarVideoX_OnErrorMessage(string actXKey, int error_code, string message)
        {
            _vpuControl.InCarVideoX_OnErrorMessage(actXKey, error_code, message);
        }

        public void InCarVideoX_OnFlagsChanged(string actXKey, uint flags)
        {
            _vpuControl.InCarVideoX_OnFlagsChanged(actXKey, flags);
        }

        public void InCarVideoX_OnFrameReceived(string actXKey, string timestamp)
        {
            _vpuControl.InCarVideoX_OnFrameReceived(actXKey, timestamp);
        }

        public void InCarVideoX_OnMetaData(string actXKey, string strElements)
        {
            _vpuControl.InCarVideoX_OnMetaData(actXKey, strElements);
        }

        public void InCarVideoX_OnReadFileEvent(string actXKey, int id, long totalFileNum, long readedFileNum, string strFileName)
        {
            _vpuControl.InCarVideoX_OnReadFileEvent(actXKey, id, totalFileNum, readedFileNum, strFileName);
        }

        public void InCarVideoX_OnTimeChangedMP4(string actXKey, string timestamp)
        {
            _vpuControl.InCarVideoX_OnTimeChangedMP4(actXKey, timestamp);
        }

        public void InCarVideoX_OnUTCChanged(string actXKey, string timestamp)
        {
            _vpuControl.InCarVideoX_OnUTCChanged(actXKey, timestamp);
        }

        public void InCarVideoX_OnUpEvent(string actXKey, int id)
        {
            _vpuControl.InCarVideoX_OnUpEvent(actXKey, id);
        }

        /// <summary>
        /// Ten parameters, eight of them int, are bound by position, so reordering ports or
        /// channels here would compile and silently route streams to the wrong numbers.
        /// </summary>
        public ResultCode InitLiveBE(string ipAddress, int rcvAudioPort, int rcvVideoPort, int rcvMetaPort, int sendAudioPort, int sendVideoPort, int sendMetaPort, int videoCh, int audioCh, bool viaFE)
        {
            return _vpuControl.InitLiveBE(ipAddress, rcvAudioPort, rcvVideoPort, rcvMetaPort, sendAudioPort, sendVideoPort, sendMetaPort, videoCh, audioCh, viaFE);
        }

        public bool IsAutoUploading
        {
            get { return _vpuControl.IsAutoUploading; }
        }

        public bool IsDVDBurning()
        {
            return _vpuControl.IsDVDBurning();
        }

        /// <summary>
        /// The setter is public and writes straight through, so any caller can change the
        /// formatting flag without going through an operation that performs formatting.
        /// </summary>
        public bool IsFormatting
        {
            get { return _vpuControl.IsFormatting; }
            set { _vpuControl.IsFormatting = value; }
        }

        public bool IsImporting()
        {
            return _vpuControl.IsImporting();
        }

        public PowerOffChangeState IsPowerOffChangeState
        {
            get { return _vpuControl.IsPowerOffChangeState; }
        }

        public bool IsRecording()
        {
            return _vpuControl.IsRecording();
        }

        public bool IsRestoring()
        {
            return _vpuControl.IsRestoring();
        }

        public bool IsStreaming
        {
            get { return _vpuControl.IsStreaming; }
        }

        public bool IsUDEMode
        {
            get { return _vpuControl.IsUDEMode; }
            set { _vpuControl.IsUDEMode = value; }
        }

        public bool IsUEMSMode()
        {
            return _vpuControl.IsUEMSMode();
        }

        public bool IsVersionUp
        {
            get { return _vpuControl.IsVersionUp; }
            set { _vpuControl.IsVersionUp = value; }
        }

        public bool IsVpuServerAddr()
        {
            return _vpuControl.IsVpuServerAddr();
        }

        /// <summary>
        /// The SystemInfo argument is forwarded as received; a null value is not stopped here.
        /// </summary>
        public bool IsVpuSportCAMupdate(SystemInfo info)
        {
            return _vpuControl.IsVpuSportCAMupdate(info);
        }

        public bool IsVpuVer40_20()
        {
            return _vpuControl.IsVpuVer40_20();
        }

        public Lorvolin.PRIVATRA.ICV.SDK.FEDef.VideoViewInfo MainViewInfo
        {
            get { return _vpuControl.MainViewInfo; }
        }

        public Notify NotifyCommand
        {
            get { return _vpuControl.NotifyCommand; }
        }

        public Lorvolin.PRIVATRA.ICV.COMMON.RadarGun RadarGunInfo
        {
            get { return _vpuControl.RadarGunInfo; }
        }

        public void ReCreateActiveX()
        {
            _vpuControl.ReCreateActiveX();
        }

        /// <summary>
        /// RegistAuthInfo and SetAuthInfo below take the same argument type and both return a
        /// ResultCode; each maps to its own inner member, so swapping their bodies would compile.
        /// </summary>
        public ResultCode RegistAuthInfo(Lorvolin.PRIVATRA.ICV.Authentication.IoTAuthInfoCFG authInfo)
        {
            return _vpuControl.RegistAuthInfo(authInfo);
        }

        public Request RequestCommand
        {
            get { return _vpuControl.RequestCommand; }
        }

        /// <summary>
        /// SDKLock both reads and writes the value held by _vpuControl, so setting it here affects
        /// every other user of that object.
        /// </summary>
        public SDKLockType SDKLock
        {
            get { return _vpuControl.SDKLock; }
            set { _vpuControl.SDKLock = value; }
        }

        public void Send_PartialPosition(int movement)
        {
            _vpuControl.Send_PartialPosition(movement);
        }

        public void SetArchiveModeDetail(ArchiveDetailMode archiveDetailMode)
        {
            _vpuControl.SetArchiveModeDetail(archiveDetailMode);
        }

        public ResultCode SetAuthInfo(Lorvolin.PRIVATRA.ICV.Authentication.IoTAuthInfoCFG authInfo)
        {
            return _vpuControl.SetAuthInfo(authInfo);
        }

        public void SetFileShareName(string slot1, string slot2)
        {
            _vpuControl.SetFileShareName(slot1, slot2);
        }

        public void SetLastConnectVPUType(VpuType value)
        {
            _vpuControl.SetLastConnectVPUType(value);
        }

        public void SetRecvConfigAdmin(bool isRecvConfigAdmin)
        {
            _vpuControl.SetRecvConfigAdmin(isRecvConfigAdmin);
        }

        public void SetTimeInfo(TimeInfo timeinfo)
        {
            _vpuControl.SetTimeInfo(timeinfo);
        }

        public void SetViewQualityForAVV(ViewQuality quality)
        {
            _vpuControl.SetViewQualityForAVV(quality);
        }

        public void SetupDataOperationCmpV30Control()
        {
            _vpuControl.SetupDataOperationCmpV30Control();
        }

        public ResultCode StartLive()
        {
            return _vpuControl.StartLive();
        }

        /// <summary>
        /// The handle is typed object and gets no type check here; whatever the caller holds is
        /// passed on for _vpuControl to interpret.
        /// </summary>
        public ResultCode StopImporting(object handle)
        {
            return _vpuControl.StopImporting(handle);
        }

        public ResultCode StopLive()
        {
            return _vpuControl.StopLive();
        }

        /// <summary>
        /// The streamId array is passed as the same reference; a null or empty array reaches
        /// _vpuControl unchanged, along with the postRec flag.
        /// </summary>
        public ResultCode StopRecord(int[] streamId, bool postRec)
        {
            return _vpuControl.StopRecord(streamId, postRec);
        }

        public Lorvolin.PRIVATRA.ICV.SDK.FEDef.VideoViewInfo SubViewInfo
        {
            get { return _vpuControl.SubViewInfo; }
        }

        /// <summary>
        /// No lock count is kept here, so unmatched or repeated calls to lock, unlock and the skip
        /// variant are passed on exactly as made.
        /// </summary>
        public ResultCode UILockUDEUpload()
        {
            return _vpuControl.UILockUDEUpload();
        }

        public ResultCode UIUnlockUDEUpload()
        {
            return _vpuControl.UIUnlockUDEUpload();
        }

        public void UIUnlockUDEUploadSkip()
        {
            _vpuControl.UIUnlockUDEUploadSkip();
        }

        public ResultCode UploadFile(string local, string url)
        {
            return _vpuControl.UploadFile(local, url);
        }

        /// <summary>
        /// Delivers the outcome of an asynchronous connect; resWaitNotify and retDetail are
        /// forwarded untouched, so interpreting both results is left to _vpuControl.
        /// </summary>
        public void VPUNet_ConnectASync_Response(VpuType type, string ipAddress, ResultCode resWaitNotify, Lorvolin.PRIVATRA.ICV.SDK.VPUNetConnectRetCD retDetail)
        {
            _vpuControl.VPUNet_ConnectASync_Response(type, ipAddress, resWaitNotify, retDetail);
        }

        public void VPUNet_IndicatorNotify(string actXKey, NotifyCode code, object[] prm)
        {
            _vpuControl.VPUNet_IndicatorNotify(actXKey, code, prm);
        }

        public void VPUNet_Notify(string actXKey, NotifyEventArgs args)
        {
            _vpuControl.VPUNet_Notify(actXKey, args);
        }

        public void VPUNet_Timeout(string actXKey)
        {
            _vpuControl.VPUNet_Timeout(actXKey);
        }

        /// <summary>
        /// isDialogShow is passed through as given; this method shows nothing itself.
        /// </summary>
        public void VpuNet_Disconnect(string actXKey, bool isDialogShow)
        {
            _vpuControl.VpuNet_Disconnect(actXKey, isDialogShow);
        }

        public void VpuNet_DisconnectEx(string actXKey)
        {
            _vpuControl.VpuNet_DisconnectEx(actXKey);
        }

        /// <summary>
        /// Like the upload lock above, the window lock keeps no count here, so each WindowLock call
        /// needs its own WindowUnlock issued by the caller.
        /// </summary>
        public void WindowLock()
        {
            _vpuControl.WindowLock();
        }

        public void WindowUnlock()
        {
            _vpuControl.WindowUnlock();
        }

        /// <summary>
        /// Width and height get no range check, so zero or negative sizes reach _vpuControl as
        /// given; SubView_Resize below behaves the same.
        /// </summary>
        public void MainView_Resize(int width, int height)
        {
            _vpuControl.MainView_Resize(width, height);
        }

        public void SubView_Resize(int width, int height)
        {
            _vpuControl.SubView_Resize(width, height);
        }
    }
}
