using System;
using System.Collections.Generic;
using System.Linq;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.Authentication;
using Lorvolin.PRIVATRA.ICV.COMMON;
using Lorvolin.PRIVATRA.ICV.EventPathLib;
using Lorvolin.PRIVATRA.ICV.SDK;
using static Lorvolin.PRIVATRA.ICV.SDK.FEDef;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// 派生クラス(VpuControl, VpuControlAVV)が対応しない操作の既定動作(NotSupportedExceptionをThrowする)と、
    /// 両方に共通のメタ情報の読出し
    /// </summary>
    public abstract partial class VpuControlBase
    {
        public virtual VpuVer30_Detail Ver30_Detail()
        {
            throw new NotSupportedException();
        }

        public virtual VpuVer40_Detail Ver40_Detail()
        {
            throw new NotSupportedException();
        }

        public virtual bool IsVpuVerGet()
        {
            throw new NotSupportedException();
        }

        public virtual ResultCode GetVpuDateInfo(out DateTime? dt)
        {
            throw new NotSupportedException();
        }

        public virtual ViewQuality GetViewQuality()
        {
            throw new NotSupportedException();
        }

        public virtual void SetViewQuality(ViewQuality quality, FrameRate frameRate, int transInterval)
        {
            throw new NotSupportedException();
        }

        public virtual void SetViewQualityForAVV(ViewQuality quality)
        {
            throw new NotSupportedException();
        }

        public virtual FrameRate GetFrameRate()
        {
            throw new NotSupportedException();
        }

        public virtual bool GetCameraIROperation()
        {
            throw new NotSupportedException();
        }

        public virtual void SetCameraIROperation(bool info)
        {
            throw new NotSupportedException();
        }

        public virtual ResultCode GetWirelessDeviceInfo(out WLAN1Device wlan1Device, out WLAN2Device wlan2Device)
        {
            throw new NotSupportedException();
        }

        public virtual ResultCode GetBEServerAddress(out string address)
        {
            throw new NotSupportedException();
        }

        public virtual void SetRecheckStop(bool value)
        {
            throw new NotSupportedException();
        }

        public virtual bool GetRecheckStop()
        {
            throw new NotSupportedException();
        }

        public virtual ResultCode CheckCard()
        {
            throw new NotSupportedException();
        }

        public virtual bool IsDVDBurning()
        {
            throw new NotSupportedException();
        }

        public virtual ResultCode DownloadFile(string url, string local)
        {
            throw new NotSupportedException();
        }

        public virtual ResultCode DownloadFile(string url, string local, bool isPreventEvents)
        {
            throw new NotSupportedException();
        }

        public virtual byte[] DownloadFile(string source, long offset, int count)
        {
            throw new NotSupportedException();
        }

        public virtual ResultCode GetMetaInfo(string avFile, ref MetaInfo info)
        {
            return GetMetaInfo(avFile, ref info, null);
        }

        public virtual int DownloadFile_Open(string source, string destination, out long length)
        {
            throw new NotSupportedException();
        }

        public virtual bool DownloadFile_Read(int fid, int count, string destination, out int readLen)
        {
            throw new NotSupportedException();
        }

        public virtual void DownloadFile_Close(int fid, string destination)
        {
            throw new NotSupportedException();
        }

        public virtual ResultCode GetFileSize(string url, out long size)
        {
            throw new NotSupportedException();
        }

        public virtual ResultCode GetUrlList(int slotNo, out StreamFiles[] list, SortType sort)
        {
            throw new NotSupportedException();
        }

        public virtual ResultCode GetUrlList(int slotNo, bool restoration, bool restorationfailure, out StreamFiles[] list, SortType sort)
        {
            throw new NotSupportedException();
        }

        public virtual ResultCode GetCardInfo(out CardInfo cardInfo)
        {
            throw new NotSupportedException();
        }

        public virtual bool IsVpuSportCAMupdate(SystemInfo info)
        {
            throw new NotSupportedException();
        }

        public virtual string GetImportUrl()
        {
            throw new NotSupportedException();
        }

        public virtual ResultCode DeleteFile(string[] urls)
        {
            throw new NotSupportedException();
        }

        public virtual bool IsImporting()
        {
            throw new NotSupportedException();
        }

        public virtual bool IsRestoring()
        {
            throw new NotSupportedException();
        }

        public virtual ResultCode StopImporting(object handle)
        {
            throw new NotSupportedException();
        }

        public virtual ResultCode GetFiveFieldName(string srcFilePath, out string[] fiveField)
        {
            throw new NotSupportedException();
        }

        public virtual string[] GetFiles(string dir, string extention)
        {
            throw new NotSupportedException();
        }

        public virtual ResultCode CreateFiveFieldTextFile(OfficerInfo info, string[] fatr, string[] fdef)
        {
            throw new NotSupportedException();
        }

        public virtual bool GetFiveFiledValue(out string[] atrib, out string[] fdef)
        {
            throw new NotSupportedException();
        }

        public virtual string ChangeVpuString(string atr)
        {
            throw new NotSupportedException();
        }

        public virtual ResultCode UploadFile(string local, string url)
        {
            throw new NotSupportedException();
        }

        public virtual string GetExportUrl()
        {
            throw new NotSupportedException();
        }

        public virtual void SetupDataOperationCmpV30Control()
        {
            throw new NotSupportedException();
        }

        public virtual void BWCSnapshopReDraw()
        {
            throw new NotSupportedException();
        }

        public virtual void ClearFileCache_Meta_Bookmark()
        {
            throw new NotSupportedException();
        }

        public virtual void GetBWCLastErrorLog(out List<string> errorlog)
        {
            throw new NotSupportedException();
        }

        public virtual ResultCode BWCUsbModeForFE_Start(string bwcActXKey)
        {
            throw new NotSupportedException();
        }

        public virtual void BWCUsbModeForFE_Stop(string bwcActXKey)
        {
            throw new NotSupportedException();
        }

        public virtual ResultCode GetBWCState(out bool isConnectBwc1, out bool isConnectBwc2, out bool isConnectBLEBwc1, out bool isConnectBLEBwc2, out bool isConnectBLEBwc3, out bool isConnectBLEBwc4, out bool isConnectBLEBwc5, out bool isConnectBLEBwc6, out bool isConnectBLEBwc7, out bool isConnectBLEBwc8, out bool isConnectBLEBwc9, out bool isConnectBLEBwc10)
        {
            throw new NotSupportedException();
        }

        public virtual void VPUNet_Timeout(string actXKey)
        {
            throw new NotSupportedException();
        }

        public virtual void VPUNet_Notify(string actXKey, NotifyEventArgs args)
        {
            throw new NotSupportedException();
        }

        public virtual void VPUNet_IndicatorNotify(string actXKey, NotifyCode code, object[] prm)
        {
            throw new NotSupportedException();
        }

        public virtual void VPUNet_ConnectASync_Response(VpuType type, string ipAddress, ResultCode resWaitNotify, VPUNetConnectRetCD retDetail)
        {
            throw new NotSupportedException();
        }

        public virtual BWCScanInfo GetBWCSearchResult()
        {
            throw new NotSupportedException();
        }

        public virtual void Form_Click(int type)
        {
            throw new NotSupportedException();
        }

        public virtual void Form_DoubleClick(int type)
        {
            throw new NotSupportedException();
        }

        public virtual void Form_DragDrop(int type, string[] path)
        {
            throw new NotSupportedException();
        }

        public virtual void Form_MouseUp(int type)
        {
            throw new NotSupportedException();
        }

        public virtual void Form_EscapeKeyPressed(int type)
        {
            throw new NotSupportedException();
        }

        public virtual void Form_AltF4KeyPressed(int type)
        {
            throw new NotSupportedException();
        }

        public virtual void ReCreateActiveX()
        {
            throw new NotSupportedException();
        }

        public virtual void WindowLock()
        {
            throw new NotSupportedException();
        }

        public virtual void WindowUnlock()
        {
            throw new NotSupportedException();
        }

        public virtual ResultCode RegistAuthInfo(IoTAuthInfoCFG authInfo)
        {
            throw new NotSupportedException();
        }

        public virtual ResultCode SetAuthInfo(IoTAuthInfoCFG authInfo)
        {
            throw new NotSupportedException();
        }

        public virtual void SetLastConnectVPUType(VpuType value)
        {
            throw new NotSupportedException();
        }

        public virtual VpuType GetLastConnectVPUType()
        {
            throw new NotSupportedException();
        }

        public virtual ResultCode ClearParing()
        {
            throw new NotSupportedException();
        }

        public virtual ResultCode GetBWCNetworkInfo(out BWCNetworkList bwcNetworkList)
        {
            throw new NotSupportedException();
        }

        public virtual void AddSkipNotify(string args1, string args2)
        {
            throw new NotSupportedException();
        }

        public virtual ResultCode GetFECPFirmUrlList(out string[] list)
        {
            throw new NotSupportedException();
        }

        public virtual string GetFECPUploadUrl()
        {
            throw new NotSupportedException();
        }

        public virtual bool IsUEMSMode()
        {
            throw new NotSupportedException();
        }

        public virtual void Send_PartialPosition(int movement)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// デコード解像度: 再生中のファイルのメタ情報の、カメラの中で最も大きい解像度
        /// </summary>
        public virtual Resolution GetDecResolution(int mode, string anotherBookmarkFile)
        {
            MetaInfo meta = new MetaInfo();
            meta.Mask = MetaInfo.VIDEO_SETTING;
            return largestResolution(GetMetaInfo(null, ref meta, anotherBookmarkFile) == ResultCode.Success ? meta.VideoSetting : null);
        }

        /// <summary>
        /// 映像設定のカメラの中で最も大きい解像度(VPU2.5以降の設定でなければ1280x720)
        /// </summary>
        protected static Resolution largestResolution(VideoAllocationInfo video)
        {
            VideoAllocationInfoVer25 video25 = video as VideoAllocationInfoVer25;
            if (video25 == null)
            {
                return Resolution.Resolution_1280x720;
            }
            return new[] { video25.ResolutionFrontCamera, video25.ResolutionOtherCamera1, video25.ResolutionOtherCamera2, video25.ResolutionOtherCamera3, video25.ResolutionOtherCamera4 }
                .Aggregate((largest, camera) => largest.IsLarge(camera) ? camera : largest);
        }

        public virtual bool IsUDEMode
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        public virtual ResultCode UILockUDEUpload()
        {
            throw new NotSupportedException();
        }

        public virtual ResultCode UIUnlockUDEUpload()
        {
            throw new NotSupportedException();
        }

        public virtual void SetArchiveModeDetail(ArchiveDetailMode archiveDetailMode)
        {
            throw new NotSupportedException();
        }

        public virtual void UIUnlockUDEUploadSkip()
        {
            throw new NotSupportedException();
        }

        public virtual ResultCode Play(int streamId)
        {
            throw new NotSupportedException();
        }

        public virtual ResultCode Pause(int streamId)
        {
            throw new NotSupportedException();
        }

        public virtual ResultCode Stop(int streamId)
        {
            throw new NotSupportedException();
        }

        public virtual ResultCode NextFrame(int streamId)
        {
            throw new NotSupportedException();
        }

        public virtual ResultCode PrevFrame(int streamId)
        {
            throw new NotSupportedException();
        }

        public virtual ResultCode ForwardPlay(int streamId, int speed, string jumptime)
        {
            throw new NotSupportedException();
        }

        public virtual ResultCode BackwardPlay(int streamId, int speed, string jumptime)
        {
            throw new NotSupportedException();
        }

        public virtual ResultCode SlowForwardPlay(int streamId, int speed)
        {
            throw new NotSupportedException();
        }

        public virtual ResultCode SlowBackwardPlay(int streamId, int speed)
        {
            throw new NotSupportedException();
        }

        public virtual bool IsPlaying()
        {
            throw new NotSupportedException();
        }

        public virtual ResultCode GetConnectedCameraFromFile(out ConnectingStatus[] cameraStatus)
        {
            throw new NotSupportedException();
        }

        public virtual ResultCode AudioMute(int audioInCh, AudioOutputMode mode)
        {
            throw new NotSupportedException();
        }

        public virtual ResultCode GetUrlList(int slotNo, out string[] urlList)
        {
            throw new NotSupportedException();
        }

        public virtual ResultCode SetSelectFile(string url)
        {
            throw new NotSupportedException();
        }

        public virtual ResultCode GetSelectFile(out string url)
        {
            throw new NotSupportedException();
        }

        public virtual ResultCode DeleteFile(string url)
        {
            throw new NotSupportedException();
        }

        public virtual ResultCode FsDelete(string url)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// 再生中のファイルの記録開始・終了(メタ情報)
        /// </summary>
        public virtual ResultCode GetPlayTimeInfo(out PlayTimeInfo playTimeInfo)
        {
            playTimeInfo = null;
            MetaInfo meta = new MetaInfo();
            meta.Mask = MetaInfo.RECORD_START_TIME | MetaInfo.RECORD_END_TIME;
            ResultCode ret = GetMetaInfo(null, ref meta);
            if (ret != ResultCode.Success)
            {
                return ret;
            }
            playTimeInfo = new PlayTimeInfo();
            playTimeInfo.StartTime = meta.RecordStartTime;
            playTimeInfo.EndTime = meta.RecordEndTime;
            playTimeInfo.Duration = meta.RecordEndTime - meta.RecordStartTime;
            this.playingTimeInfo = playTimeInfo;
            return ResultCode.Success;
        }

        /// <summary>
        /// 指定ファイル(nullは再生中のファイル)のメタ情報。メタファイル(GetMetaFile)を解析してファイルごとにキャッシュする。
        /// </summary>
        public virtual ResultCode GetMetaInfo(string url, ref MetaInfo info, string anotherBookmark)
        {
            string avFile = url ?? this.playingFilePath;
            if (avFile == null)
            {
                return ResultCode.NotPlayForNoSelectFile;
            }
            MetaInfo meta = this.metaInfoCache.Find(avFile);
            if (meta == null)
            {
                string metaFile;
                ResultCode ret = GetMetaFile(avFile, out metaFile);
                if (ret != ResultCode.Success)
                {
                    return ret;
                }
                string name = EventUtilityEx.GetFileNameFromFilePath(avFile);
                meta = new MetaInfo();
                meta.IsBWC = EventFileInfo.IsBwc2FileName(name) || EventFileInfo.IsBwc4FileName(name);
                ret = MetaParser.MetaFile(metaFile, ref meta);
                if (ret != ResultCode.Success)
                {
                    ICVApplication.AppLogger.Error("{0} {1}", ret, metaFile);
                    return ret;
                }
                // マイク音声の記録状態: メタの音声入力設定で入力のあるもの(OFF・未設定以外)を記録している
                AudioAllocationInfo audio = meta.AudioSetting;
                if (audio != null)
                {
                    meta.RecStatAudio = Enumerable.Range(0, audio.MaxChannel).Select(ch =>
                        audio.GetAudioInput(ch) == AudioInputSource.Off || audio.GetAudioInput(ch) == AudioInputSource.Unknown ? SwitchValue.Off : SwitchValue.On).ToArray();
                }
                this.metaInfoCache.Add(avFile, meta);
            }
            meta.Mask = info == null ? 0 : info.Mask;
            info = meta;
            return ResultCode.Success;
        }

        public virtual ResultCode StartImporting(string[] url, string localPath, out object handle)
        {
            throw new NotSupportedException();
        }

        public virtual ResultCode StartImporting(string[] url, string[] localPaths, out object handle)
        {
            throw new NotSupportedException();
        }

        public virtual ResultCode StartImporting(string[] url, string[] localPath, out object handle, long totalSize)
        {
            throw new NotSupportedException();
        }

        public virtual ResultCode StartImporting(string[] url, string[] localPaths, bool boPreRead, out object handle)
        {
            throw new NotSupportedException();
        }

        public virtual ResultCode StartFECPImporting(string url, string localPath, out object handle)
        {
            throw new NotSupportedException();
        }

        public virtual ResultCode StopExporting()
        {
            throw new NotSupportedException();
        }

        public virtual ResultCode GetImportProgress(object handle, out IFileTransferProgress progress)
        {
            throw new NotSupportedException();
        }

        public virtual ResultCode GetFileOfficerInfo(out OfficerInfo info)
        {
            throw new NotSupportedException();
        }

        public virtual string GetFEVerInVPU()
        {
            throw new NotSupportedException();
        }

        public virtual string GetCPVerInVPU()
        {
            throw new NotSupportedException();
        }

        public virtual ResultCode GetCaseFileNumber(out string number)
        {
            throw new NotSupportedException();
        }

        public virtual ResultCode GetWcamExists(out bool isExists)
        {
            throw new NotSupportedException();
        }

        public virtual ResultCode GetCaseFileNumberList(out Dictionary<string, string> numberList)
        {
            throw new NotSupportedException();
        }

        public virtual ResultCode AddCaseFileNumber(string number, string caseFileNumberID)
        {
            throw new NotSupportedException();
        }

        public virtual ResultCode SetCaseFileNumber(string number)
        {
            throw new NotSupportedException();
        }

        public virtual ResultCode DeleteCaseFileNumber()
        {
            throw new NotSupportedException();
        }

        public virtual ResultCode DeleteUserTag(string id)
        {
            throw new NotSupportedException();
        }

        public virtual ResultCode GetCardInfoBWC(out CardInfo cardInfo)
        {
            throw new NotSupportedException();
        }

        public virtual ResultCode GetClassifyCaseFileInfo(string filePath, out string classify, out string number)
        {
            throw new NotSupportedException();
        }

        public virtual ResultCode GetClassifyCaseFileInfo(string filePath, out string classify, out string number, bool boGetOfficer, out List<OfficerInfo> officerInfoList)
        {
            throw new NotSupportedException();
        }

        public virtual ResultCode NotifyGPSInfo(bool enable)
        {
            throw new NotSupportedException();
        }

        public virtual ResultCode NotifyRadarGunInfo(bool enable)
        {
            throw new NotSupportedException();
        }

        public virtual ResultCode SetRadarGunSpeed(int target, int own)
        {
            throw new NotSupportedException();
        }

        public virtual ResultCode GetRadarGunSpeed(out int target, out int own)
        {
            throw new NotSupportedException();
        }

        public virtual ResultCode SnapShotFile(int streamId, string path, out DateTime dt, out int frame)
        {
            throw new NotSupportedException();
        }

        public virtual ResultCode SnapShotFileVer25(string folderPath, bool isStabilize, bool datetime, bool trigger, bool vehicleid, bool officerid, bool cameraid, out DateTime dt, out int mainChannel, out int subChannel, out int frame)
        {
            throw new NotSupportedException();
        }

        public virtual ResultCode StartRestore()
        {
            throw new NotSupportedException();
        }

        public virtual ResultCode StopRestore()
        {
            throw new NotSupportedException();
        }

        protected virtual ResultCode fe_DeleteBookmarkTagInfo(DateTime dateTime)
        {
            throw new NotSupportedException();
        }

        protected virtual ResultCode fe_SetBookmarkTagInfo(BookmarkTagInfo bookmark, string caseFileNumber, bool force, string url, string wCamLink, string caseFileNumberID)
        {
            throw new NotSupportedException();
        }

        protected virtual ResultCode fe_DeleteSnapshot(DateTime dateTime, int frame)
        {
            throw new NotSupportedException();
        }

        protected virtual ResultCode fe_SetSnapshotTagInfo(Snapshot snapshot)
        {
            throw new NotSupportedException();
        }

        protected virtual ResultCode fe_SetUserTagInfo(string userInfo)
        {
            throw new NotSupportedException();
        }

        protected virtual ResultCode fe_DeleteUserTagInfo(string id)
        {
            throw new NotSupportedException();
        }

        protected virtual ResultCode fe_AddCaseFileNumber(string userInfo)
        {
            throw new NotSupportedException();
        }

        protected virtual ResultCode fe_GetCardInfo(out CardInfo cardInfo)
        {
            throw new NotSupportedException();
        }

        public virtual void SetMetaInfo_OnePlayTime(string avFile, DateTime sTime, DateTime eTime)
        {
            throw new NotSupportedException();
        }
    }
}
