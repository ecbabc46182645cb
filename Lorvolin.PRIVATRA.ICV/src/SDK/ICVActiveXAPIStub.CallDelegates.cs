using System;
using System.Collections.Generic;
using System.IO;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.APFW;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Drawing = System.Drawing;
using Lorvolin.PRIVATRA.ICV.Authentication;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    public partial class ICVActiveXAPIStub : ICVAPISender, IICVActiveXAPI
    {
        #region -- Local Method --

        /// <summary>
        /// BWCNet_RegisterAuthの呼出に使用するデリゲート
        /// </summary>
        private delegate void BWCNet_RegisterAuthDelegate(IoTAuthInfoCFG authInfo);

        /// <summary>
        /// 認証付きのBWCのネットワークスキャン
        /// </summary>
        private delegate void BWCNet_SearchDeviceDelegate(IoTAuthInfoCFG authInfo, string broadCastAddress, int piSearchTime, bool boNoLog);

        /// <summary>
        /// BWCNet_SendNotifyの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate bool BWCNet_SendNotifyDelegate(string[] notifyMsg);

        /// <summary>
        /// BWCNet_SendRequestの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate string[] BWCNet_SendRequestDelegate(string[] request);

        /// <summary>
        /// BWCNet_SetIsDisposeの呼出に使用するデリゲート
        /// </summary>
        private delegate void BWCNet_SetIsDisposeDelegate(bool flg);

        /// <summary>
        /// BWCNotify_SGSetSysDateの呼出に使用するデリゲート
        /// </summary>
        /// <param name="client"></param>
        /// <param name="strTime"></param>
        /// <returns></returns>
        private delegate ResultCode BWCNotify_SGSetSysDateDelegate(ClientType client, string strTime);

        /// <summary>
        /// BWCNotify_xxFinishedRemoteUpdateの呼出に使用するデリゲート
        /// </summary>
        /// <param name="client"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        private delegate ResultCode BWCNotify_xxFinishedRemoteUpdateDelegate(ClientType client, string param);

        /// <summary>
        /// BWCRequest_BWSDFormatDelegateの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate ResultCode BWCRequest_BWSDFormatDelegate(Lorvolin.PRIVATRA.ICV.FESDK.ClientType client, bool boForce);

        /// <summary>
        /// BWCNotify_BWUploadProgress
        /// </summary>
        /// <returns></returns>
        private delegate ResultCode BWCRequest_BWUploadProgressDelegate(Lorvolin.PRIVATRA.ICV.FESDK.ClientType client, BWCmk4ProgressType type, int remain);

        /// <summary>
        /// BWCRequest_VSDeleteRecDataの呼出に使用するデリゲート
        /// </summary>
        /// <param name="client"></param>
        /// <param name="eventId"></param>
        /// <returns></returns>
        private delegate ResultCode BWCRequest_VSDeleteRecDataDelegate(ClientType client, string eventId);

        /// <summary>
        /// BWCSnapshotの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate bool BWCSnapshotDelegate(string actXKey, int instance_id, string url, string charset);

        /// <summary>
        /// ClearImageの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate bool ClearImageDelegate(string actXKey, int instance_id);

        /// <summary>
        /// Closeの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate bool CloseDelegate(string actXKey);

        /// <summary>
        /// CreateBWCNetの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate bool CreateBWCNetDelegate(ClientType clientType, string actXKey);
        /// <summary>
        /// CreateInstanceBWCの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate ResultCode CreateInstanceBWCDelegate(string actXKey, VpuType vputype, ScreenType screenType, bool force);

        /// <summary>
        /// CreateInstanceの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate ResultCode CreateInstanceDelegate(string actXKey, VpuType vputype, ScreenType screenType);

        /// <summary>
        /// CreateVUPNetの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate bool CreateVPUNetDelegate(ClientType clientType, string actXKey);
        /// <summary>
        /// DeleteMetaListの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate bool DeleteMetaListDelegate(string actXKey);
        /// <summary>
        /// DeletePlayListの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate bool DeletePlayListDelegate(string actXKey, int instance_id);
        /// <summary>
        /// EvConnectServerExの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate int EvConnectServerExDelegate(string actXKey, string ip, int port_no, string systemname);
        /// <summary>
        /// EvConnectServerEx_Authの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate int EvConnectServerEx_AuthDelegate(string actXKey, string ip, int port_no, string systemname, string rcode);
        /// <summary>
        /// EvDisconnectExの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate bool EvDisconnectExDelegate(string actXKey, int handle);
        /// <summary>
        /// EvDisconnectServerExの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate bool EvDisconnectServerExDelegate(string actXKey, int ihandle);
        /// <summary>
        /// EvGetChallengeCodeExの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate string EvGetChallengeCodeExDelegate(string actXKey);

        /// <summary>
        /// EvRegisterAuthExの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate int EvRegisterAuthExDelegate(string actXKey, string ip, int port_no, string systemname);

        /// <summary>
        /// EvScanAuthExの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate int EvScanAuthExDelegate(string actXKey, string ip, int port_no, string systemname);

        /// <summary>
        /// EvSendNotifyExの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate bool EvSendNotifyExDelegate(string actXKey, int ihandle, object[] vaArgs);

        /// <summary>
        /// EvSendRequestExの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate object EvSendRequestExDelegate(string actXKey, int ihandle, object[] vaArgs);

        /// <summary>
        /// EvSendResponseExの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate bool EvSendResponseExDelegate(string actXKey, int ihandle, int code, object[] vaArgs);
        /// <summary>
        /// FastBackwardの呼出に使用するデリゲート
        /// /
        /// <returns></returns>
        private delegate bool FastBackwardDelegate(string actXKey, int instanceId, int mode, string jumptime);
        /// <summary>
        /// FastForwardの呼出に使用するデリゲート
        /// /
        /// <returns></returns>
        private delegate bool FastForwardDelegate(string actXKey, int instanceId, int mode, string jumptime);
        /// <summary>
        /// FsCloseの呼出に使用するデリゲート
        /// /
        /// <returns></returns>
        private delegate void FsCloseDelegate(string actXKey, int fd);
        /// <summary>
        /// FsCloseExの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate void FsCloseExDelegate(string actXKey, int fd);
        /// <summary>
        /// FsDeleteの呼出に使用するデリゲート
        /// /
        /// <returns></returns>
        private delegate bool FsDeleteDelegate(string actXKey, string url, out int status);
        /// <summary>
        /// FsGetSizeDの呼出に使用するデリゲート
        /// /
        /// <returns></returns>
        private delegate double FsGetSizeDDelegate(string actXKey, string url);
        /// <summary>
        /// FsGetURLの呼出に使用するデリゲート
        /// /
        /// <returns></returns>
        private delegate string FsGetURLDelegate(string actXKey, string url, string carset);
        /// <summary>
        /// FsOpenの呼出に使用するデリゲート
        /// /
        /// <returns></returns>
        private delegate int FsOpenDelegate(string actXKey, string url, int openflag, string carset);
        /// <summary>
        /// FsReadの呼出に使用するデリゲート
        /// /
        /// <returns></returns>
        private delegate byte[] FsReadDelegate(string actXKey, int fd, int len);
        /// <summary>
        /// FsReadExの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate string FsReadExDelegate(string actXKey, int fd, int len, out int readLen);
        /// <summary>
        /// FsSeekDの呼出に使用するデリゲート
        /// /
        /// <returns></returns>
        private delegate bool FsSeekDDelegate(string actXKey, int fd, double offset, int whence);
        /// <summary>
        /// FsWriteASyncの呼出に使用するデリゲート
        /// /
        /// <returns></returns>
        private delegate void FsWriteASyncDelegate(string actXKey, string path, int fd, int len, string callKey);
        /// <summary>
        /// FsWriteCloseの呼出に使用するデリゲート
        /// /
        /// <returns></returns>
        private delegate ResultCode FsWriteCloseDelegate(string actXKey, string path);
        /// <summary>
        /// FsWriteの呼出に使用するデリゲート
        /// /
        /// <returns></returns>
        private delegate ResultCode FsWriteDelegate(string actXKey, string path, int fd, int len, out int dataLen);
        /// <summary>
        /// FsWriteOpenの呼出に使用するデリゲート
        /// /
        /// <returns></returns>
        private delegate ResultCode FsWriteOpenDelegate(string actXKey, string path, out long dataLen);
        /// <summary>
        /// FsWriteSeekの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate long FsWriteSeekDelegate(string actXKey, string path, long offset, SeekOrigin origin);
        /// <summary>
        /// GetAspectRatioの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate double GetAspectRatioDelegate(string actXKey);
        /// <summary>
        /// GetCameraViewModeの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate bool GetCameraViewModeDelegate(bool main, out ViewAreaType viewMode, out int movement);
        /// <summary>
        /// GetEndTimeの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate string GetEndTimeDelegate(string actXKey, int instanceId);
        /// <summary>
        /// GetEndTimeMP4の呼出に使用するデリゲート
        /// </summary>
        /// <param name="handle"></param>
        /// <param name="instance_id"></param>
        /// <returns></returns>
        private delegate string GetEndTimeMP4Delegate(string actXKey, int instance_id);
        /// <summary>
        /// GetFrameRateの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate double GetFrameRateDelegate(string actXKey, int ch);
        /// <summary>
        /// GetMetaListの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate string GetMetaListDelegate(string actXKey, int idNo);
        /// <summary>
        /// GetPlayListの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate string GetPlayListDelegate(string actXKey, int instanceId, int file_no);
        /// <summary>
        /// GetPlayTimeRangeの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate string GetPlayTimeRangeDelegate(string actXKey, int instanceId, int time_flg);
        /// <summary>
        /// GetPlayTimeRangeMP4の呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate string GetPlayTimeRangeMP4Delegate(string actXKey, int instance_id);
        /// <summary>
        /// GetSnapShotFrameNumberの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate int GetSnapShotFrameNumberDelegate(string actXKey, int instanceId);
        /// <summary>
        /// GetSnapShotTimeMP4の呼出に使用するデリゲート
        /// </summary>
        /// <param name="handle"></param>
        /// <param name="instance_id"></param>
        /// <returns></returns>
        private delegate string GetSnapShotTimeMP4Delegate(string actXKey, int instance_id);
        /// <summary>
        /// GetSnapshotTimeの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate string GetSnapshotTimeDelegate(string actXKey, int instanceId);
        /// <summary>
        /// GetStartTimeの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate string GetStartTimeDelegate(string actXKey, int instanceId);
        /// <summary>
        /// GetStartTimeMP4の呼出に使用するデリゲート
        /// </summary>
        /// <param name="handle"></param>
        /// <param name="instance_id"></param>
        /// <returns></returns>
        private delegate string GetStartTimeMP4Delegate(string actXKey, int instance_id);
        /// <summary>
        /// GetWindowHandleの呼出に使用するデリゲート
        /// </summary>
        /// <param name="mainHandle"></param>
        /// <param name="subHandle"></param>
        private delegate void GetWindowHandleDelegate(out int mainHandle, out int subHandle);
        /// <summary>
        /// GetWindowHandleMP4の呼出に使用するデリゲート
        /// </summary>
        /// <param name="mp4Handle"></param>
        private delegate void GetWindowHandleMP4Delegate(out int mp4Handle);
        /// <summary>
        /// GetXMLElementの呼出に使用するデリゲート
        /// /
        /// <returns></returns>
        private delegate string GetXMLElementDelegate(string actXKey, string url, string tag);
        /// <summary>
        /// HideWindowの呼出に使用するデリゲート
        /// </summary>
        /// <param name="handleId"></param>
        private delegate void HideWindowDelegate(int handleId);
        /// <summary>
        /// IsActiveの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate bool IsActiveDelegate(string actXKey, int instanceId);
        /// <summary>
        /// IsAliveの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate bool IsAliveDelegate(string actXKey);
        /// <summary>
        /// IsCreateInstanceの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate bool IsCreateInstanceDelegate(string actXKey, VpuType vputype);
        /// <summary>
        /// JudgeFileIsExistの呼出に使用するデリゲート
        /// /
        /// <returns></returns>
        private delegate bool JudgeFileIsExistDelegate(string actXKey, string aUrl, out bool judgeStatus);
        /// <summary>
        /// JudgeFileListIsExistの呼出に使用するデリゲート
        /// /
        /// <returns></returns>
        private delegate bool JudgeFileListIsExistDelegate(string actXKey, List<string> aUrlList, out List<bool> judgeStatusList);
        /// <summary>
        /// JudgeNameIsDirectoryの呼出に使用するデリゲート
        /// /
        /// <returns></returns>
        private delegate bool JudgeNameIsDirectoryDelegate(string actXKey, string aUrl, out bool judgeStatus);
        /// <summary>
        /// JudgeNameListIsDirectoryの呼出に使用するデリゲート
        /// /
        /// <returns></returns>
        private delegate bool JudgeNameListIsDirectoryDelegate(string actXKey, List<string> aUrlList, out List<bool> judgeStatusList);
        /// <summary>
        /// Jumpの呼出に使用するデリゲート
        /// </summary>
        /// <param name="iterActXKey"></param>
        /// <param name="instanceId"></param>
        /// <param name="utc_time"></param>
        /// <returns></returns>
        private delegate bool JumpDelegate(string actXKey, int instanceId, string utc_time);
        /// <summary>
        /// JumpMP4の呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate bool JumpMP4Delegate(string actXKey, int instance_id, string process_time);
        /// <summary>
        /// MicBFAngleの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate bool MicBFAngleDelegate(string actXKey, int instance_id, double dAngleH, double dAngleV, int directionNo);
        /// <summary>
        /// MoveWindowの呼出に使用するデリゲート
        /// </summary>
        /// <param name="handleId"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        private delegate void MoveWindowDelegate(int handleId, int x, int y, int width, int height);
        /// <summary>
        /// NextFrameの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate bool NextFrameDelegate(string actXKey, int instanceId);
        /// <summary>
        /// NoiseReductionModeの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate bool NoiseReductionModeDelegate(string actXKey, int instance_id, int effectMode);
        /// <summary>
        /// Notifyの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate ResultCode NotifyV25_NWGetNetworkExtraInfoDelegate(ClientType client, out string[] response);
        /// <summary>
        /// NotifyV25_NWGetNetworkInfoの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate ResultCode NotifyV25_NWGetNetworkInfoDelegate(ClientType client, out string[] response, out string[] response2);
        /// <summary>
        /// NotifyV25_SGGetSysDateの呼出に使用するデリゲート
        /// </summary>
        /// <param name="client"></param>
        /// <returns></returns>
        private delegate ResultCode NotifyV25_SGGetSysDateDelegate(ClientType client, out string[] param);
        /// <summary>
        /// NotifyV25_SGGetSystemInfoの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate ResultCode NotifyV25_SGGetSystemInfoDelegate(ClientType client, out string[] param);
        /// <summary>
        /// NotifyV25_SGSetSysDateの呼出に使用するデリゲート
        /// </summary>
        /// <param name="client"></param>
        /// <param name="strTime"></param>
        /// <returns></returns>
        private delegate ResultCode NotifyV25_SGSetSysDateDelegate(ClientType client, string strTime);

        /// <summary>
        /// NotifyV25_SGStartCAMVUPの呼出に使用するデリゲート
        /// </summary>
        /// <param name="client"></param>
        /// <param name="clientType"></param>
        /// <param name="ResClientType"></param>
        /// <returns></returns>
        private delegate ResultCode NotifyV25_SGStartCAMVUPDelegate(ClientType client, string clientType, out string ResClientType);

        /// <summary>
        /// NotifyV25_xxFinishedRemoteUpdateの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate ResultCode NotifyV25_xxFinishedRemoteUpdateDelegate(ClientType client, string param);

        /// <summary>
        /// NotifyV25_xxUpdatedExtraConfigの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate ResultCode NotifyV25_xxUpdatedExtraConfigDelegate(ClientType client, string param);
        /// <summary>
        /// NotifyV25_xxUpdatedXMLの呼出に使用するデリゲート
        /// </summary>
        /// <param name="client"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        private delegate ResultCode NotifyV25_xxUpdatedXMLDelegate(ClientType client, string param, out string arg1);

        /// <summary>
        /// Notifyの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate ResultCode Notify_NWGetNetworkInfoDelegate(ClientType client, out string[] response);
        /// <summary>
        /// Notify_SGCheckVUPModuleの呼出に使用するデリゲート
        /// </summary>
        /// <param name="client"></param>
        /// <param name="vpuVersion"></param>
        /// <param name="vupFile"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        private delegate ResultCode Notify_SGCheckVUPModuleDelegate(ClientType client, VpuType vpuVersion, string vupFile, out string[] param);

        /// <summary>
        /// Notify_SGDeleteLogの呼出に使用するデリゲート
        /// </summary>
        /// <param name="client"></param>
        /// <param name="vpuLogType"></param>
        /// <returns></returns>
        private delegate ResultCode Notify_SGDeleteLogDelegate(ClientType client, RecorderLogType vpuLogType);
        /// <summary>
        /// Notify_SGExportLogの呼出に使用するデリゲート
        /// </summary>
        /// <param name="client"></param>
        /// <param name="vpuLogType"></param>
        /// <param name="exportLogFile"></param>
        /// <returns></returns>
        private delegate ResultCode Notify_SGExportLogDelegate(ClientType client, ModuleReadDestination readDestType, RecorderLogType vpuLogType, out string exportLogFile);
        /// <summary>
        /// Notify_SGGetSystemInfoの呼出に使用するデリゲート
        /// </summary>
        private delegate ResultCode Notify_SGGetSystemInfoDelegate(ClientType client, VpuType vpuVersion, out string[] param);
        /// <summary>
        /// Notify_SGSambaVUPの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate ResultCode Notify_SGSambaVUPDelegate(ClientType client);
        /// <summary>
        /// Notify_SGStartVUPの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate ResultCode Notify_SGStartVUPDelegate(ClientType client, VpuType vpuVersion, string vupFile);
        /// <summary>
        /// Notify_SetIsDisposeの呼出に使用するデリゲート
        /// </summary>
        private delegate void Notify_SetIsDisposeDelegate(bool flg);
        /// <summary>
        /// Notify_UINetLoadAreaPCの呼出に使用するデリゲート
        /// </summary>
        private delegate ResultCode Notify_UINetLoadAreaPCDelegate(ClientType client);
        /// <summary>
        /// Notify_UINetLoadCopyPCの呼出に使用するデリゲート
        /// </summary>
        private delegate ResultCode Notify_UINetLoadCopyPCDelegate(ClientType client);
        /// <summary>
        /// Notify_UINetLoadOfficerPCの呼出に使用するデリゲート
        /// </summary>
        private delegate ResultCode Notify_UINetLoadOfficerPCDelegate(ClientType client);
        /// <summary>
        /// Notify_UINetLoadRGunPCの呼出に使用するデリゲート
        /// </summary>
        private delegate ResultCode Notify_UINetLoadRGunPCDelegate(ClientType client);
        /// <summary>
        /// Notify_UINetLoadShiftPCの呼出に使用するデリゲート
        /// </summary>
        private delegate ResultCode Notify_UINetLoadShiftPCDelegate(ClientType client);
        /// <summary>
        /// Notify_UINetLoadSourcePCの呼出に使用するデリゲート
        /// </summary>
        private delegate ResultCode Notify_UINetLoadSourcePCDelegate(ClientType client);
        /// <summary>
        /// Notify_UINetLoadVUPPCの呼出に使用するデリゲート
        /// </summary>
        private delegate ResultCode Notify_UINetLoadVUPPCDelegate(ClientType client, out string[] param);
        /// <summary>
        /// Notify_UINetStartVUPPCの呼出に使用するデリゲート
        /// </summary>
        private delegate ResultCode Notify_UINetStartVUPPCDelegate(Lorvolin.PRIVATRA.ICV.FESDK.ClientType client, out string[] param);

        /// <summary>
        /// Notify_VSSetBMxxxの呼出に使用するデリゲート
        /// </summary>
        /// <param name="client"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        private delegate ResultCode Notify_VSSetBMxxxDelegate(ClientType client, string[] param);
        /// <summary>
        /// Notify_WaitForPCStartedLiveDelegateの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate ResultCode Notify_WaitForPCStartedLiveDelegate(ClientType client, out string[] notifyParam);
        /// <summary>
        /// OpenRTP2の呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate bool OpenRTP2Delegate(string actXKey, int audio_port1, int audio_port2, int audio_port3, int audio_port4, int video_port1, int video_port2);
        /// <summary>
        /// OpenRTP3の呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate bool OpenRTP3Delegate(string actXKey, int port_no, int range);
        /// <summary>
        /// OpenRTPの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate bool OpenRTPDelegate(string actXKey, int audio_port1, int audio_port2, int video_port);
        /// <summary>
        /// OpenURLの呼出に使用するデリゲート
        /// /
        /// <returns></returns>
        private delegate bool OpenURLDelegate(string actXKey, string url, string timeoffset);
        /// <summary>
        /// Pauseの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate bool PauseDelegate(string actXKey, int instanceId);
        /// <summary>
        /// PlayByTimeの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate bool PlayByTimeDelegate(string actXKey, int instanceId, string utc_time);
        /// <summary>
        /// PlayByTimeMP4の呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate bool PlayByTimeMP4Delegate(string actXKey, int instance_id, string process_time);
        /// <summary>
        /// Playの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate bool PlayDelegate(string actXKey, int instanceId);
        /// <summary>
        /// PlayFlagsの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate int PlayFlagsDelegate(string actXKey, int instanceId);
        /// <summary>
        /// PlaySyncJumpの呼出に使用するデリゲート
        /// </summary>
        /// <param name="handle"></param>
        /// <param name="instanceId"></param>
        /// <param name="jumptime"></param>
        /// <returns></returns>
        private delegate bool PlaySyncJumpDelegate(string actXKey, int instanceId, string jumptime);
        /// <summary>
        /// PlaySyncJumpMP4の呼出に使用するデリゲート
        /// </summary>
        /// <param name="handle"></param>
        /// <param name="instance_id"></param>
        /// <param name="jump_time"></param>
        /// <returns></returns>
        private delegate bool PlaySyncJumpMP4Delegate(string actXKey, int instance_id, string jump_time);
        /// <summary>
        /// PlayTimeの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate string PlayTimeDelegate(string actXKey, int instanceId);
        /// <summary>
        /// PlayTimeMP4の呼出に使用するデリゲート
        /// </summary>
        /// <param name="handle"></param>
        /// <param name="instance_id"></param>
        /// <returns></returns>
        private delegate string PlayTimeMP4Delegate(string actXKey, int instance_id);
        /// <summary>
        /// PrevFrameの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate bool PrevFrameDelegate(string actXKey, int instanceId);
        /// <summary>
        /// ReadXmlFromFileの呼出に使用するデリゲート
        /// /
        /// <returns></returns>
        private delegate bool ReadXmlFromFileDelegate(string actXKey, string aUrl, out string xmlText);
        /// <summary>
        /// RedrawWindowの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate bool RedrawWindowDelegate(string actXKey, int handle);
        /// <summary>
        /// ReleaseInstanceAllの呼出に使用するデリゲート
        /// </summary>
        private delegate void ReleaseInstanceAllDelegate();
        /// <summary>
        /// ReleaseInstanceの呼出に使用するデリゲート
        /// </summary>
        private delegate void ReleaseInstanceBWCDelegate(string actXKey);
        /// <summary>
        /// ReleaseInstanceの呼出に使用するデリゲート
        /// </summary>
        private delegate void ReleaseInstanceDelegate(string actXKey);
        /// <summary>
        /// RemovePlayModuleの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate bool RemovePlayModuleDelegate(string actXKey, int instance_id);
        /// <summary>
        /// RemoveVideoWindowの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate bool RemoveVideoWindowDelegate(string actXKey, int instance_id);

        /// <summary>
        /// RequestV25_VSDeleteRecDataの呼出に使用するデリゲート
        /// </summary>
        /// <param name="client"></param>
        /// <param name="file"></param>
        /// <returns></returns>
        private delegate ResultCode RequestV25_VSDeleteRecDataDelegate(ClientType client, string file);
        /// <summary>
        /// RequestV25_VSDoFormatの呼出に使用するデリゲート
        /// </summary>
        /// <param name="client"></param>
        /// <param name="slot"></param>
        /// <returns></returns>
        private delegate ResultCode RequestV25_VSDoFormatDelegate(ClientType client, string slot);
        /// <summary>
        /// Request_SetIsDisposeの呼出に使用するデリゲート
        /// </summary>
        private delegate void Request_SetIsDisposeDelegate(bool flg);

        /// <summary>
        /// Request_UISetBookmarkPCの呼出に使用するデリゲート
        /// </summary>
        private delegate ResultCode Request_UISetBookmarkPCDelegate(ClientType client, string[] request);

        /// <summary>
        /// Request_VSCancelToRecoverの呼出に使用するデリゲート
        /// </summary>
        private delegate ResultCode Request_VSCancelToRecoverDelegate(ClientType client);

        /// <summary>
        /// Request_VSDeleteRecDataの呼出に使用するデリゲート
        /// </summary>
        /// <param name="client"></param>
        /// <param name="file"></param>
        /// <returns></returns>
        private delegate ResultCode Request_VSDeleteRecDataDelegate(ClientType client, VpuType vpuVersion, string file);
        /// <summary>
        /// Request_VSDoFormatASyncの呼出に使用するデリゲート
        /// </summary>
        private delegate void Request_VSDoFormatASyncDelegate(ClientType client, string slot, bool quick, int timeoutSec);
        /// <summary>
        /// Request_VSDoFormatの呼出に使用するデリゲート
        /// </summary>
        /// <param name="client"></param>
        /// <param name="slot"></param>
        /// <returns></returns>
        private delegate ResultCode Request_VSDoFormatDelegate(ClientType client, string slot);

        /// <summary>
        /// Request_VSDoP2FormatDelegateの呼出に使用するデリゲート
        /// </summary>
        /// <param name="client"></param>
        /// <param name="slot"></param>
        /// <param name="formatType"></param>
        /// <returns></returns>
        private delegate ResultCode Request_VSDoP2FormatDelegate(ClientType client, string slot, string formatType);

        /// <summary>
        /// SaveThumbnailの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate bool SaveThumbnailDelegate(string actXKey, int instanceId, string utc_time, string file_name, int format);
        /// <summary>
        /// SaveThumbnailMP4の呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate bool SaveThumbnailMP4Delegate(string actXKey, int instance_id, string process_time, string file_name, int format);
        /// <summary>
        /// SaveXMLの呼出に使用するデリゲート
        /// /
        /// <returns></returns>
        private delegate bool SaveXMLDelegate(string actXKey, string url, string filename);
        /// <summary>
        /// SelectAudioの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate bool SelectAudioDelegate(string actXKey, int channel, int mode);
        /// <summary>
        /// SetAspectRatioの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate bool SetAspectRatioDelegate(string actXKey, double ratio);
        /// <summary>
        /// SetAudioVolumeの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate bool SetAudioVolumeDelegate(string actXKey, int instance_id, int volume, int balance);
        /// <summary>
        /// SetBackColorの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate bool SetBackColorDelegate(string actXKey, int instanceId, int color);
        /// <summary>
        ///  SetCameraViewModeの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate bool SetCameraViewModeDelegate(string actXKey, string scrollKey, ViewAreaType viewMode, Int32? movement, Lorvolin.PRIVATRA.ICV.FESDK.Resolution resolution, bool executionFrag, bool viewExecutionFrag);

        /// <summary>
        /// SetIntermitentRecordの呼出に使用するデリゲート
        /// </summary>
        private delegate bool SetIntermittentRecordDelegate(string actXKey, bool isIntermittentRecord);
        /// <summary>
        /// SetMetaFileの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate bool SetMetaFileDelegate(string actXKey, string url, string charset);
        /// <summary>
        /// SetOnMetaEventLogEnableの呼出に使用するデリゲート
        /// </summary>
        private delegate void SetOnMetaEventLogEnabledDelegate(string actXKey, bool sw);
        /// <summary>
        /// SetOsdInfoの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate bool SetOsdInfoDelegate(string actXKey, string loginInfo, string streamSettings, string triggerSettings, string speedTriggerSettings, string timeSettings, string deviceInformation);
        /// <summary>
        /// SetParamの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate bool SetParamDelegate(string actXKey, string name, string value);
        /// <summary>
        /// SetParamsの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate bool SetParamsDelegate(string actXKey, List<SetParamData> aPrmList, bool boNoLog);
        /// <summary>
        /// SetPlayOSDの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate bool SetPlayOSDDelegate(string actXKey, int agency, int unit, int shift, int area, int vehicleID, int officer1_ID, int officer1_Name, int officer2_ID, int officer2_Name, int camera_ID, int gPS_LAT, int gPS_LON, int gPS_SPD, int radar_OWN, int radar_TGT, int fiveFields, int fiveFields_BWC, int trigger, int timeStamp, int textLine, int strColor, int borderColor, int strPos, string strFont, int displayMode, int displayOrder);
        /// <summary>
        /// SetPlayTimeRangeの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate bool SetPlayTimeRangeDelegate(string actXKey, int instanceId, string play_start, string play_end);
        /// <summary>
        /// SetPlayTimeRangeMP4の呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate bool SetPlayTimeRangeMP4Delegate(string actXKey, int instance_id, string play_end);
        /// <summary>
        /// SetRcvMetaBinaryの呼出に使用するデリゲート
        /// </summary>
        /// <param name="handle"></param>
        /// <param name="mode"></param>
        /// <returns></returns>
        private delegate bool SetRcvMetaBinaryDelegate(string actXKey, int mode);
        /// <summary>
        /// SetStreamFormatの呼出に使用するデリゲート
        /// </summary>
        /// <param name="handle"></param>
        /// <param name="instance_id"></param>
        /// <param name="format"></param>
        /// <returns></returns>
        private delegate bool SetStreamFormatDelegate(string actXKey, int instance_id, int format);
        /// <summary>
        /// SetVideoChannelの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate bool SetVideoChannelDelegate(string actXKey, int wd, int channel);
        /// <summary>
        /// SetVideoRectの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate bool SetVideoRectDelegate(string actXKey, int id, int width, int height, int left, int top);
        /// <summary>
        /// SetWindowIgnoreEventの呼出に使用するデリゲート
        /// </summary>
        /// <param name="isIgnoreEvent"></param>
        private delegate void SetWindowIgnoreEventDelegate(bool isIgnoreEvent);
        /// <summary>
        /// ShowWindowの呼出に使用するデリゲート
        /// </summary>
        /// <param name="handleId"></param>
        private delegate void ShowWindowDelegate(int handleId);
        /// <summary>
        /// SlowPlayの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate bool SlowPlayDelegate(string actXKey, int instanceId, int direction, int mode);
        /// <summary>
        /// SnapShotの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate bool SnapShotDelegate(string actXKey, int instanceId, string file_name, int format);
        /// <summary>
        /// Stopの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate bool StopDelegate(string actXKey, int instanceId);
        /// <summary>
        /// StreamingPortCloseの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate bool StreamingPortCloseDelegate(string actXKey, int instance_id);
        /// <summary>
        /// StreamingPortOpenの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate bool StreamingPortOpenDelegate(string actXKey, int instance_id, int port_no);
        /// <summary>
        /// UpGetStatusの呼出に使用するデリゲート
        /// /
        /// <returns></returns>
        private delegate int UpGetStatusDelegate(string actXKey, int id);
        /// <summary>
        /// UpStartの呼出に使用するデリゲート
        /// /
        /// <returns></returns>
        private delegate bool UpStartDelegate(string actXKey, int id, string requestUri, string filepath, int options);
        /// <summary>
        /// UpStopの呼出に使用するデリゲート
        /// /
        /// <returns></returns>
        private delegate bool UpStopDelegate(string actXKey, int id, int mode);
        /// <summary>
        /// VPUNet_ConnectASyncの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate void VPUNet_ConnectASyncDelegate(IoTAuthInfoCFG authInfo, string evVersion, string inIpAddress, int port, string systemName, ClientType client, bool isFirstCall);
        /// <summary>
        /// VPUNet_Connectの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate VpuType VPUNet_ConnectDelegate(string evVersion, string inIpAddress, int port, string systemName, Lorvolin.PRIVATRA.ICV.FESDK.ClientType client, out string outIpAddress);
        /// <summary>
        /// VPUNet_Disconnectの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate bool VPUNet_DisconnectDelegate();
        /// <summary>
        /// VPUNet_GetBWCSearchResultの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate BWCScanInfo VPUNet_GetBWCSearchResultDelegate();
        /// <summary>
        /// VPUNet_GetFEIPAddressの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate string VPUNet_GetFEIPAddressDelegate();
        /// <summary>
        /// VPUNet_GetLastConnectVPUTypeの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate VpuType VPUNet_GetLastConnectVPUTypeDelegate();
        /// <summary>
        /// VPUNet_GetPrecedeVPUConnectRouteの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate VPUConnectRoute VPUNet_GetPrecedeVPUConnectRouteDelegate();
        /// <summary>
        /// VPUNet_IsAliveの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate bool VPUNet_IsAliveDelegate();
        /// <summary>
        /// VPUNet_SendNotifyの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate bool VPUNet_SendNotifyDelegate(string[] msg);
        /// <summary>
        /// VPUNet_SendRequestの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate string[] VPUNet_SendRequestDelegate(string[] request);
        /// <summary>
        /// VPUNet_SetConnectRetryIntervalの呼出に使用するデリゲート
        /// </summary>
        /// <param name="interval"></param>
        private delegate void VPUNet_SetConnectRetryIntervalDelegate(int interval);
        /// <summary>
        /// VPUNet_SetExitConnectLoopの呼出に使用するデリゲート
        /// </summary>
        private delegate void VPUNet_SetExitConnectLoopDelegate(bool flg);
        /// <summary>
        /// VPUNet_SetIsDisposeの呼出に使用するデリゲート
        /// </summary>
        private delegate void VPUNet_SetIsDisposeDelegate(bool flg);
        /// <summary>
        /// VPUNet_SetLastConnectVPUTyepの呼出に使用するデリゲート
        /// </summary>
        /// <param name="lastVPUType"></param>
        private delegate void VPUNet_SetLastConnectVPUTypeDelegate(VpuType lastVPUType);

        /// <summary>
        /// VPUNet_SetPIScanTimeoutToV25の呼出に使用するデリゲート
        /// </summary>
        /// <param name="timeout"></param>
        /// <returns></returns>
        private delegate bool VPUNet_SetPIScanTimeoutToV25Delegate(int timeout);

        /// <summary>
        /// VPUNet_SetPrecedeVPUConnectRouteの呼出に使用するデリゲート
        /// </summary>
        private delegate void VPUNet_SetPrecedeVPUConnectRouteDelegate(VPUConnectRoute route);
        /// <summary>
        /// VSStartの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate bool VSStartDelegate(string actXKey, int appType);
        /// <summary>
        /// VSStopの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate bool VSStopDelegate(string actXKey);

        /// <summary>
        /// VpuEvControle_EVConnectServerAuthの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate long VpuEvControl_EVConnectServerAuthDelegate(string actXKey, string rcode);
        /// <summary>
        /// VpuEvControle_EVConnectServerの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate long VpuEvControl_EVConnectServerDelegate(string actXKey);
        /// <summary>
        /// VpuEvControle_EVDisconnectの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate bool VpuEvControl_EVDisconnectDelegate(string actXKey);
        /// <summary>
        /// VpuEvControle_EVDisconnectServerの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate bool VpuEvControl_EVDisconnectServerDelegate(string actXKey);
        /// <summary>
        /// VpuEvControle_EVGetChallengeCodeの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate string VpuEvControl_EVGetChallengeCodeDelegate(string actXKey);
        /// <summary>
        /// VpuEvControle_EVIsAliveの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate bool VpuEvControl_EVIsAliveDelegate(string actXKey);
        /// <summary>
        /// VpuEvControle_EVRegisterAuthの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate long VpuEvControl_EVRegisterAuthDelegate(string actXKey);
        /// <summary>
        /// VpuEvControle_EVScanAuthの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate long VpuEvControl_EVScanAuthDelegate(string actXKey);
        /// <summary>
        /// VpuEvControle_EVSendNotifyの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate bool VpuEvControl_EVSendNotifyDelegate(string actXKey, object[] vaArgs);
        /// <summary>
        /// VpuEvControle_EVSendRequestの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate object VpuEvControl_EVSendRequestDelegate(string actXKey, object[] vaArgs);
        /// <summary>
        /// VpuEvControle_GetPIOpenAddrの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate string VpuEvControl_GetPIOpenAddrDelegate(string actXKey);
        /// <summary>
        /// VpuEvControle_SetParamの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate bool VpuEvControl_SetParamDelegate(string actXKey, string name, string value);
        /// <summary>
        /// VpuEvControle_SetParamsの呼出に使用するデリゲート
        /// </summary>
        /// <returns></returns>
        private delegate bool VpuEvControl_SetParamsDelegate(string actXKey, List<SetParamData> aPrmList, bool boNoLog);
        #endregion
    }
}
