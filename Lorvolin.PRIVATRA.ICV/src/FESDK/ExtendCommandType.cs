/*
 * Command ids grouped into blocks: upload at 0x1000, streaming at 0x2000, file operation at
 * 0x3000, set parameter at 0x4000, remote setting at 0x5000 and VPU stop at 0x6000. Each block is
 * bounded by a __Start marker and an __End marker one past its last command, so a value belongs to
 * a group when __Start <= value < __End.
 */
namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    using System.Runtime.CompilerServices;

    public enum ExtendCommandType
    {
        //********************************************************
        //拡張コマンドのFileUpload系
        //起動種別または開始種別の指定
        __StartUploadType = 0x1000,
        //自動起動で、起動する
        StartAutoUpload = __StartUploadType,
        //自動起動で、終了する
        EndAutoUpload = 0x1001,
        //手動起動で、完了する
        CompleteManualUpload = 0x1002,
        //ACCOFFのため、起動開始
        StartUploadReqAccOff = 0x1003,
        //ACCOFFのため、終了完了
        EndUploadReqAccOff = 0x1004,
        UpdateConfigFile = 0x1005,

        /// <summary>
        /// This marker is set explicitly to one past UpdateConfigFile (0x1005), so adding an upload
        /// command means raising it by hand.
        /// </summary>
        __EndUploadType = 0x1006,
        //********************************************************
        //********************************************************
        //拡張コマンドのストリーミング系
        //起動種別または開始種別の指定
        __StartStreamingType = 0x2000,
        /// <summary>
        /// Shares 0x2000 with its start marker. The members after it count up implicitly, from
        /// ExitLiveBE = 0x2001 to GetTargetLocale = 0x200B.
        /// </summary>
        InitLiveBE = __StartStreamingType,
        ExitLiveBE,
        SendRequest,
        GetRadarGun,
        GetGPIConfig,

        GetOfficerInfo,
        GetGPSConfig,
        GetRadarGunConfig,

        GetCameraMode,
        GetRecordingChannel,

        GetCamConnectState,
        GetTargetLocale,	// WTABLET-19026
        /// <summary>
        /// This marker is implicitly 0x200C, so it moves up on its own when a streaming command is
        /// inserted before it.
        /// </summary>
        __EndSteamingType,
        //********************************************************
        //********************************************************
        //拡張コマンドのファイル操作系
        //起動種別または開始種別の指定
        __StartFileOperationType = 0x3000,
        /// <summary>
        /// Starts at marker + 1, which is 0x3001, so unlike the upload and streaming blocks, the
        /// marker value 0x3000 is not itself a command.
        /// </summary>
        StopImportingJoin = __StartFileOperationType + 1,

        __EndFileOperationType,
        //********************************************************
        //********************************************************
        //拡張コマンドのUSB変換器設定系
        //起動種別または開始種別の指定
        __StartSetParameterType = 0x4000,

        SetParameter = __StartSetParameterType,

        SetParameterEV,

        __EndSetParameterType,
        //********************************************************
        //********************************************************
        //拡張コマンドのRemote Setting系
        //起動種別または開始種別の指定
        __StartRemoteSettingType = 0x5000,

        /// <summary>
        /// Also starts at marker + 1: SetNetworkSetting = 0x5001, StartRemoteUpdate = 0x5002,
        /// FinishRemoteUpdate = 0x5003, and the end marker is 0x5004.
        /// </summary>
        SetNetworkSetting = __StartRemoteSettingType + 1,

        StartRemoteUpdate,

        FinishRemoteUpdate,

        __EndRemoteSettingType,
        //********************************************************
        //********************************************************
        //拡張コマンドのVPU停止系
        //起動種別または開始種別の指定
        __StartStopVPUErrorType = 0x6000,
        /// <summary>
        /// 0x6001. The end marker follows implicitly at 0x6002.
        /// </summary>
        StopVPUError = __StartStopVPUErrorType + 1,

        __EndStopVPUErrorType,
        //********************************************************

    }
}
