using System;
using Lorvolin.PRIVATRA.ICV.APFW.Core;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// FE Live Control Service’s API
    /// </summary>
    public enum ICVFELiveControllerAPI
    {
        /// <summary>
        /// Get recording status
        /// </summary>
        /// <param> None </param>
        /// <returns> Recording status (true: Recording, false: Aborting, Stop) </returns>
        _VpuControl_LiveOpeIF_IsRecording,

        /// <summary>
        /// Change the mode of auto zoom
        /// </summary>
        /// <param> AVVDef.FEAutoZoomMode </param>
        /// <returns> Result of auto zoom changing (controller code) </returns>
        _VpuControl_LiveOpeIF_AutoZoom,

        /// <summary>
        /// Zoom in
        /// </summary>
        /// <param> None </param>
        /// <returns> Result of zoom in (controller code) </returns>
        _VpuControl_LiveOpeIF_ZoomIn,

        /// <summary>
        /// Zoom out
        /// </summary>
        /// <param> None </param>
        /// <returns> Result of zoom out (controller code) </returns>
        _VpuControl_LiveOpeIF_ZoomOut,

        /// <summary>
        /// Stop zoom
        /// </summary>
        /// <param> None </param>
        /// <returns> Result of zoom stop (controller code)</returns>
        _VpuControl_LiveOpeIF_ZoomStop,

        /// <summary>
        /// Get status of focus(near)
        /// </summary>
        /// <param> None </param>
        /// <returns> Result of focus (controller code) </returns>
        _VpuControl_LiveOpeIF_NearFocus,

        /// <summary>
        /// Stop focus(near)
        /// </summary>
        /// <param> None </param>
        /// <returns> Result of focus (controller code) </returns>
        _VpuControl_LiveOpeIF_NearFocusStop,

        /// <summary>
        /// Get status of focus(far)
        /// </summary>
        /// <param> None </param>
        /// <returns> Result of focus (controller code) </returns>
        _VpuControl_LiveOpeIF_FarFocus,

        /// <summary>
        /// Stop focus(far)
        /// </summary>
        /// <param> None </param>
        /// <returns> Result of focus (controller code) </returns>
        _VpuControl_LiveOpeIF_FarFocusStop,
        /// <summary>
        /// Set auto focus
        /// </summary>
        /// <param> None </param>
        /// <returns> Result of auto focus (controller code) </returns>
        _VpuControl_LiveOpeIF_AutoFocus,

        /// <summary>
        /// Get back light status
        /// </summary>
        /// <param> None </param>
        /// <returns> Status of back light </returns>
        _VpuControl_LiveOpeIF_GetBacklight,

        /// <summary>
        /// Set back light
        /// </summary>
        /// <param> boolean </param>
        /// <returns> Result of set back light (controller code) </returns>
        _VpuControl_LiveOpeIF_SetBacklight,

        /// <summary>
        /// Get Infrared status
        /// </summary>
        /// <param> None </param>
        /// <returns> Status of the Infrared </returns>
        _VpuControl_LiveOpeIF_GetIR,

        /// <summary>
        /// Set infrared
        /// </summary>
        /// <param> boolean </param>
        /// <returns> Result of set infrared (controller code) </returns>
        _VpuControl_LiveOpeIF_SetIR,

        /// <summary>
        /// Get camera LED status
        /// </summary>
        /// <param> None </param>
        /// <returns> Status of camera LED (CameraLED)</returns>
        _VpuControl_LiveOpeIF_GetCameraLED,

        /// <summary>
        /// Set camera LED
        /// </summary>
        /// <param> boolean </param>
        /// <returns> Result of set camera LED (controller code) </returns>
        _VpuControl_LiveOpeIF_SetCameraLED,

        /// <summary>
        /// Get Front camera LED status
        /// </summary>
        /// <param> None </param>
        /// <returns> CameraLED </returns>
        _VpuControl_LiveOpeIF_GetFrontCameraLED,

        /// <summary>
        /// Set Front camera LED
        /// </summary>
        /// <param> boolean </param>
        /// <returns> controller code </returns>
        _VpuControl_LiveOpeIF_SetFrontCameraLED,

        /// <summary>
        /// Get Back camera LED status
        /// </summary>
        /// <param> None </param>
        /// <returns> CameraLED </returns>
        _VpuControl_LiveOpeIF_GetBackCameraLED,

        /// <summary>
        /// Set Back camera LED
        /// </summary>
        /// <param> boolean </param>
        /// <returns> controller code </returns>
        _VpuControl_LiveOpeIF_SetBackCameraLED,

        /// <summary>
        /// change to vehicle mode
        /// </summary>
        /// <param> None </param>
        /// <returns> controller code </returns>
        _VpuControl_LiveOpeIF_ChangeMode,

        /// <summary>
        /// Get interrupt prohibition status of the HuntingMode（manual/standby）
        /// </summary>
        /// <param> None </param>
        /// <returns> bool </returns>
        _VpuControl_LiveOpeIF_GetModeState,

        /// <summary>
        /// Get AutoExposure status
        /// </summary>
        /// <param> CameraNoVpu </param>
        /// <returns> AutoExposure.On:AutoExposure is enable, AutoExposure.Off:AutoExposure is disable </returns>
        _VpuControl_LiveOpeIF_GetAutoExposure,

        /// <summary>
        /// Set AutoExposure
        /// </summary>
        /// <param> AVVDef.AutoExposure,CameraNoVpu </param>
        /// <returns> Result </returns>
        _VpuControl_LiveOpeIF_SetAutoExposure,

        /// <summary>
        /// Get record audio status
        /// </summary>
        /// <param> Input audio 2> </param>
        /// <returns> RecordAudioSelect.On:input audio enable, RecordAudioSelect.Off:input audio disable </returns>
        _VpuControl_LiveOpeIF_GetRecordAudio,

        /// <summary>
        /// Turn on/off record audio
        /// </summary>
        /// <param> AVVDef.RecordAudioSelect(RecordAudioSelect.On or RecordAudioSelect.Off), camera int or Input audio 2(AudioIn2) </param>
        /// <returns> Result </returns>
        _VpuControl_LiveOpeIF_SetRecordAudio,

        /// <summary>
        /// AudioTest
        /// </summary>
        /// <param> Audiotest.On->start Audiotest, Audiotest.Off->End Audiotest</param>
        /// <returns> Result </returns>
        _VpuControl_LiveOpeIF_AudioTest,

        /// <summary>
        /// Only used by CP, set linkage selection of input audio2
        /// </summary>
        /// <param> Audio2InSelect,CameraNoCP, bool(bool的值不管怎么选，FE(VPU)默认给FE和PM发有去一下是不是LINK，这里发和c设置的一样) </param>
        /// <returns> Result </returns>
        _VpuControl_LiveOpeIF_SetAudio2InSelect,

        /// <summary>
        /// Only used by CP, set Get linkage selection of input audio2
        /// </summary>
        /// <param> None </param>
        /// <returns> CameraNoCP </returns>
        _VpuControl_LiveOpeIF_GetAudio2InSelect,

        /// <summary>
        /// Set SetImageEnhance to on/off.
        /// </summary>
        /// <param> N003.ON:turn on imageEnhance; N003.OFF: turn off imageEnhance</param>
        /// <returns> Result</returns>
        _VpuControl_LiveOpeIF_SetImageEnhance,

        /// <summary>
        /// Get the status of ImageEnhance.
        /// </summary>
        /// <param> sub 4or5</param>
        /// <returns> AVVDef.ImageEnhance, which camera to get</returns>
        _VpuControl_LiveOpeIF_GetImageEnhance,

        /// <summary>
        /// Set LPR mode.
        /// </summary>
        /// <param> AVVDef.LPRMode(AVVDef.Standard or AVVDef.LPR)</param>
        /// <returns> Result</returns>
        _VpuControl_LiveOpeIF_SetLPRMode,

        /// <summary>
        /// Get LPR mode
        /// </summary>
        /// <param> None</param>
        /// <returns> Result:AVVDef.LPRMode</returns>
        _VpuControl_LiveOpeIF_GetLPRMode,

        /// <summary>
        /// Set camera control related of sutter speed.
        /// </summary>
        /// <param> avVDef.CameraSutterSpeed mode,bool(is BWC?)</param>
        /// <returns> Result</returns>
        _VpuControl_LiveOpeIF_SetCameraSutterSpeed,

        /// <summary>
        /// Get camera control related of sutter speed.
        /// </summary>
        /// <param> bool(is BWC?)</param>
        /// <returns> Result:AVVDef.CameraSutterSpeed mode</returns>
        _VpuControl_LiveOpeIF_GetCameraSutterSpeed,

        /// <summary>
        /// Set camera control related to camera zoom target
        /// </summary>
        /// <param> BWCzoomTarget</param>
        /// <returns> Result</returns>
        _VpuControl_LiveOpeIF_SetCameraZoomTarget,

        /// <summary>
        /// Get camera control related to camera zoom target
        /// </summary>
        /// <param> None</param>
        /// <returns> Result</returns>
        _VpuControl_LiveOpeIF_GetCameraZoomTarget,

        /// <summary>
        /// Start recording
        /// </summary>
        /// <param> PM.Channel0-3</param>
        /// <returns> Result:ResultCode</returns>
        _VpuControl_LiveOpeIF_StartRecord,

        /// <summary>
        /// Stop recording
        /// </summary>
        /// <param> PM.Channel0-3</param>
        /// <returns> Result:ResultCode</returns>
        _VpuControl_LiveOpeIF_StopRecord,

        /// <summary>
        /// Set   
        /// </summary>
        /// <param> C012IndNameObj</param>
        /// <returns> Result:ResultCode</returns>
        _VpuControl_LiveOpeIF_SetPresetSelection,

        /// <summary>
        /// Add CaseFileNumber   
        /// </summary>
        /// <param> AVVDef.AddCaseFileNumber</param>
        /// <returns> Result:ResultCode</returns>
        _VpuControl_LiveOpeIF_AddCaseFileNumber,

        /// <summary>
        /// Set   
        /// </summary>
        /// <param> Bookmark</param>
        /// <returns> Result:ResultCode</returns>
        _VpuControl_LiveOpeIF_SetBookmark,

        /// <summary>
        /// Set   
        /// </summary>
        /// <param> SnapshotPrm</param>
        /// <returns> Result:ResultCode</returns>
        _VpuControl_LiveOpeIF_SetSnapshot,

        /// <summary>
        /// Set   
        /// </summary>
        /// <param> ClassifyPrm</param>
        /// <returns> Result:ResultCode</returns>
        _VpuControl_LiveOpeIF_SetClassify,

        /// <summary>
        /// Save live data as files   
        /// </summary>
        /// <param> SnapShotFileInfo</param>
        /// <returns> Result:Nullable<SnapShotFileObj></returns>
        _VpuControl_LiveOpeIF_SnapShotFile,

        /// <summary>
        /// Save live data as files   
        /// </summary>
        /// <param> SnapShotFileInfo</param>
        /// <returns> Result:Nullable<SnapShotFileObj></returns>
        _VpuControl_LiveOpeIF_SnapShotFileVer25,

        /// <summary>
        /// Switch camera to SINGLE video mode   
        /// </summary>
        /// <param> PM.Channel0-3</param>
        /// <returns> Result:ResultCode</returns>
        _VpuControl_LiveOpeIF_ChangeLiveCameraToSimple,

        /// <summary>
        /// Switch camera to SINGLE video mode   
        /// </summary>
        /// <param> PM.Channel0-3</param>
        /// <returns> Result:ResultCode</returns>
        _VpuControl_LiveOpeIF_ChangeLiveCameraToSingle,

        /// <summary>
        /// Switch camera to double video mode   
        /// </summary>
        /// <param> PM.Channel0-3</param>
        /// <returns> Result:ResultCode</returns>
        _VpuControl_LiveOpeIF_ChangeLiveCameraToStandard,

        /// <summary>
        /// Switch camera to video display mode   
        /// </summary>
        /// <param> PM.Channel0-3</param>
        /// <returns> Result:ResultCode</returns>
        _VpuControl_LiveOpeIF_ChangeLiveOneCamera,

        /// <summary>
        /// Switch camera to double video display mode   
        /// </summary>
        /// <param> PM.Channel0-3</param>
        /// <returns> Result:ResultCode</returns>
        _VpuControl_LiveOpeIF_ChangeLiveTwoCameras,

        /// <summary>
        /// Obtain the PM.CameraNo which is currently connected   
        /// </summary>
        /// <param> PM.Channel0-3</param>
        /// <returns> Result:ResultCode</returns>
        _VpuControl_LiveOpeIF_GetPhysicalConnectedCamera,

        /// <summary>
        /// Obtain camera recording status   
        /// </summary>
        /// <param> None</param>
        /// <returns> Result:LiveRecordingStatus</returns>
        _VpuControl_LiveOpeIF_GetCameraRecordingStatus,

        /// <summary>
        /// Enable/disable front camera   
        /// </summary>
        /// <param> ResultChannelStatesObj</param>
        /// <returns> Result:ResultCode</returns>
        _VpuControl_LiveOpeIF_RestartCameraChannelStates,
        /// <summary>
        /// Set camera view area type.
        /// </summary>
        /// <param> AVVDef.AreaTypeObj</param>
        /// <returns> Result:ResultCode</returns>
        _VpuControl_LiveOpeIF_ChangeViewAreaType,
    }
}
