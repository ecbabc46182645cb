using System.Linq;
using System.Reflection;
using Lorvolin.PRIVATRA.ICV.SDK;
using static Lorvolin.PRIVATRA.ICV.FE.Error;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.APFW.Core;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// source of Control
    /// </summary>
    [Obfuscation(Exclude = false, Feature = "-rename")]
    [ICVApplicationAPI]
    public interface IICVAVVArchiveControllerAPI
    {
        /// <summary>
        /// Issue request to change UIService when AVVModel receive uiStaetupInfo notification from SDK.
        /// <param>AVVDef.AVViewerUIStartupInfo</param>
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(0, MsgSyncType.Async)]
        void AVViewer_ExecuteRequest(AVVDef.AVViewerUIStartupInfo info);
        /// <summary>
        /// Request for change to thenext state
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(1, MsgSyncType.Async)]
        void AVViewer_SettingAfter();
        /// <summary>
        /// Request for change to thenext state
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(2, MsgSyncType.Async)]
        void AVViewer_SetSDKModeASync(InternalMode mode);

        /// <summary>
        /// Reads the PC settings synchronously. The settings come back through the out parameter,
        /// which a synchronous call is needed for.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(3,MsgSyncType.Sync)]
        void ReadPcSettings(out AVVDef.PcSetting setting);
        /// <summary>
        /// Writes the PC settings. This is synchronous, so the caller waits until the write call
        /// returns.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(4,MsgSyncType.Sync)]
        void WritePcSettings(AVVDef.PcSetting setting);
        /// <summary>
        /// Call to the APF wrapper function of VpuControl_SetViewQualityForAVV
        /// </summary>
        /// <param> {ViewQuality} </param>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(5, MsgSyncType.Sync)]
        void VpuControl_SetViewQualityForAVV(ViewQuality quality);
        /// <summary>
        /// Counterpart of VpuControl_SetViewQualityForAVV. It returns the current view quality
        /// synchronously.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(6, MsgSyncType.Sync)]
        ViewQuality VpuControl_GetViewQuality();
        /// <summary>
        /// Call to the APF wrapper function of VpuControl_ChangeMode
        /// </summary>
        /// <param> {InternalMode} </param>
        /// <returns> {ResultCode} </returns>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(7, MsgSyncType.Sync)]
        ResultCode VpuControl_ChangeMode(InternalMode mode);
        /// <summary>
        /// Call VpuType of the return value of VpuControl_GetVpuVersion APF wrapper
        /// </summary>
        /// <returns> { VpuType } </returns>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(8, MsgSyncType.Sync)]
        VpuType VpuControl_GetVpuVersion();
        /// <summary>
        /// Call to the APF wrapper function of VpuControl_IsVpuVer30_30
        /// </summary>
        /// <returns> { bool } </returns>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(9, MsgSyncType.Sync)]
        bool VpuControl_IsVpuVer30_30();
        /// <summary>
        /// Call to the APF wrapper VpuControl_VideoViewMain_Resize
        /// </summary>
        /// <param name="width"> width </param>
        /// <param name="height">height</param>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(10, MsgSyncType.Sync)]
        void VpuControl_VideoViewMain_Resize(int width, int height);
        /// <summary>
        /// Call to the APF wrapper VpuControl_VideoViewSub_Resize
        /// </summary>
        /// <param name="width"> width </param>
        /// <param name="height">height</param>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(11, MsgSyncType.Sync)]
        void VpuControl_VideoViewSub_Resize(int width, int height);
        /// <summary>
        /// Call to the APF wrapper VpuControl_GetMode
        /// </summary>
        /// <returns> { InternalMode } </returns>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(12, MsgSyncType.Sync)]
        InternalMode VpuControl_GetMode();
        /// <summary>
        /// Sets the on-screen display fields for archive playback. Every argument is positional and
        /// all but strFont are int, so the compiler cannot catch two swapped values. Keep the order
        /// identical to MP4Viewer_SetPlayOSD.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(13, MsgSyncType.Sync)]
        bool VpuControl_SetPlayOSD(int agency, int unit, int shift, int area, int vehicleID, int officer1_ID, int officer1_Name, int officer2_ID, int officer2_Name, int camera_ID, int gPS_LAT, int gPS_LON, int gPS_SPD, int radar_OWN, int radar_TGT, int fiveFields, int fiveFields_BWC,
     int trigger, int timeStamp,int textLine,int strColor, int borderColor, int strPos, string strFont,int displayMode, int displayOrder);

        /// <summary>
        /// Request for pause avv play before exit
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(14, MsgSyncType.Sync)]
        bool AVViewer_UIStop();
        /// <summary>
        /// Request to redraw the BWC snapshot
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(15, MsgSyncType.Async)]
        void VpuControl_BWCSnapshopReDraw();
        /// <summary>
        /// Version check that returns a bool, in the same family as VpuControl_IsVpuVer30_30.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(16, MsgSyncType.Sync)]
        bool VpuControl_IsVpuVer30_40();
        /// <summary>
        /// Returns the main and sub video window handles through out parameters. Those are only
        /// possible because the call is synchronous.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(17, MsgSyncType.Sync)]
        void GetWindowHandle(out int mainHandle,out int subHandle);
        /// <summary>
        /// Hides the window whose handle id is given. The ids come from GetWindowHandle or
        /// MP4Viewer_GetWindowHandle.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(18, MsgSyncType.Sync)]
        void HideWindow(int handleId);
        /// <summary>
        /// Shows the window with the given handle id again. It reverses HideWindow.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(19, MsgSyncType.Sync)]
        void ShowWindow(int handleId);
        /// <summary>
        /// Moves and resizes the given window in one call, using position x, y and size width by
        /// height.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(20, MsgSyncType.Sync)]
        void MoveWindow(int handleId, int x, int y, int width, int height);
        /// <summary>
        /// Another version check, in the same family as VpuControl_IsVpuVer30_40.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(21, MsgSyncType.Sync)]
        bool VpuControl_IsVpuVer30_50();
        /// <summary>
        /// Switches whether the video windows ignore events. The flag stays in effect until the
        /// next call changes it.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(22, MsgSyncType.Sync)]
        void SetWindowIgnoreEvent(bool isIgnoreEvent);  

        /// <summary>
        /// Issue request to set param when IMP3ViewerModel receive setparam notification from SDK.
        /// <param>AVVDef.MP4ViewerUIStartupInfo</param>
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(23, MsgSyncType.Async)]
        void MP4Viewer_ExecuteSetParam(AVVDef.MP4ViewerUIStartupInfo info);

        /// <summary>
        /// Issue request to set playlist 
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(24, MsgSyncType.Async)]
        void MP4Viewer_ExecuteSetPlayList();

        /// <summary>
        /// Issue request to play or pause 
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(25, MsgSyncType.Async)]
        void MP4Viewer_ExecutePlayPause();

        /// <summary>
        /// Returns the MP4 viewer window handle through the out parameter. That handle is what
        /// HideWindow, ShowWindow and MoveWindow take.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(26, MsgSyncType.Sync)]
        void MP4Viewer_GetWindowHandle(out int mp4Handle);

        /// <summary>
        /// Resizes the MP4 video view. It is the MP4 counterpart of
        /// VpuControl_VideoViewMain_Resize.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(27, MsgSyncType.Sync)]
        void MP4Viewer_VideoView_Resize(int width, int height);

        /// <summary>
        /// Seeks the given player instance. The jump time is passed as a string, so its format must
        /// match what the player parses.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(28, MsgSyncType.Sync)]
        ResultCode MP4Viewer_SetSeek(int instance_id, string jump_time);

        /// <summary>
        /// Starts playback on the given instance and returns a ResultCode instead of throwing.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(29, MsgSyncType.Sync)]
        ResultCode MP4Viewer_Play(int instance_id);

        /// <summary>
        /// Starts playback at a time passed as a string, like the jump time in MP4Viewer_SetSeek.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(30, MsgSyncType.Sync)]
        ResultCode MP4Viewer_PlayByTime(int instance_id,string process_time);

        /// <summary>
        /// Takes no instance id, unlike the other MP4 playback calls.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(31, MsgSyncType.Sync)]
        bool MP4Viewer_IsPlaying();

        /// <summary>
        /// Pauses the given instance. Compare with MP4Viewer_UIStop, which pauses before exit.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(32, MsgSyncType.Sync)]
        ResultCode MP4Viewer_Pause(int instance_id);

        /// <summary>
        /// Steps the given instance back one frame.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(33, MsgSyncType.Sync)]
        ResultCode MP4Viewer_PrevFrame(int instance_id);

        /// <summary>
        /// Steps the given instance forward one frame.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(34, MsgSyncType.Sync)]
        ResultCode MP4Viewer_NextFrame(int instance_id);

        /// <summary>
        /// Plays backward at the given speed. The speed is a plain int with no range checked here.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(35, MsgSyncType.Sync)]
        ResultCode MP4Viewer_BackwardPlay(int instance_id, int speed);

        /// <summary>
        /// Plays forward at the given speed, with speed as in MP4Viewer_BackwardPlay.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(36, MsgSyncType.Sync)]
        ResultCode MP4Viewer_ForwardPlay(int instance_id, int speed);

        /// <summary>
        /// Slow backward play. It takes the same speed argument as the normal-speed call.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(37, MsgSyncType.Sync)]
        ResultCode MP4Viewer_SlowBackwardPlay(int instance_id, int speed);

        /// <summary>
        /// Slow forward play. It takes the same speed argument as the normal-speed call.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(38, MsgSyncType.Sync)]
        ResultCode MP4Viewer_SlowForwardPlay(int instance_id, int speed);

        /// <summary>
        /// Mutes or routes audio for one input channel. It takes no instance id.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(39, MsgSyncType.Sync)]
        ResultCode MP4Viewer_AudioMute(int audioInCh, AudioOutputMode mode);

        /// <summary>
        /// Request for pause mp4 play before exit
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(40, MsgSyncType.Sync)]
        bool MP4Viewer_UIStop();

        /// <summary>
        /// Sets the on-screen display for MP4 playback. The parameter list and order match
        /// VpuControl_SetPlayOSD, but this call returns a ResultCode instead of a bool.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(41, MsgSyncType.Sync)]
        ResultCode MP4Viewer_SetPlayOSD(int agency, int unit, int shift, int area, int vehicleID, int officer1_ID, int officer1_Name, int officer2_ID, int officer2_Name, int camera_ID, int gPS_LAT, int gPS_LON, int gPS_SPD, int radar_OWN, int radar_TGT, int fiveFields, int fiveFields_BWC,
     int trigger, int timeStamp, int textLine, int strColor, int borderColor, int strPos, string strFont, int displayMode, int displayOrder);
        /// <summary>
        /// Version check appended with the highest id. A new call should take the next unused id,
        /// 43.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(42, MsgSyncType.Sync)]
        bool VpuControl_IsVpuVer30_51();
    }

    /// <summary>
    /// Calls going back toward the UI side: start requests, results and notifications. Every call
    /// is asynchronous and returns void, so results arrive as arguments instead of return values.
    /// Ids start again at 0 and must stay unique within this interface.
    /// </summary>
    [Obfuscation(Exclude = false, Feature = "-rename")]
    [ICVApplicationAPI]
    public interface IICVAVVArchiveUIAPI
    {
        /// <summary>
        /// Issue request to Start AVViewer when AVVModel receive response from SDK about SetEvent.
        /// <param>AVVDef.AVViewerStartParam</param>
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(0, MsgSyncType.Async)]
        void AVViewer_Start(AVVDef.AVViewerStartParam prm);

        /// <summary>
        /// Issue response to state machine when AVVModel receive response from SDK about AVViewer Start command
        /// </summary>
        /// <param>ICVAPFW.ICVAPIProcResult</param>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(1, MsgSyncType.Async)]
        void AVViewer_ExecuteResponse(bool result,ErrorCode code);
        /// <summary>
        /// Issue response to state machine er
        /// </summary>
        /// <param>ICVAPFW.ICVAPIProcResult</param>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(2, MsgSyncType.Async)]
        void AVViewer_SettingAfterResponse();
        /// <summary>
        /// Issue response to state machine er
        /// </summary>
        /// <param>ICVAPFW.ICVAPIProcResult</param>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(3, MsgSyncType.Async)]
        void AVViewer_SetSDKModeASyncResult(ResultCode code);

        /// <summary>
        /// Issue response to state machine when AVVModel receive notify from SDK.
        /// </summary>
        /// <param>ICVAPFW.ICVAPIProcResult</param>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(4, MsgSyncType.Async)]
        void AVViewer_SDKNotifyCallback(NotifyCode code, object[] param);
        /// <summary>
        /// Issue response to state machine when ImageProcessingModel receive response from SDK about ImageProcessing Start command
        /// </summary>
        /// <param>ICVAPFW.ICVAPIProcResult</param>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(5, MsgSyncType.Async)]
        void MP4Viewer_ExecuteSetParamResponse(bool result, bool aspect43);
        
        /// <summary>
        /// Issue response to state machine when IMP3ViewerModel receive response from SDK about ImageProcessing Start command
        /// </summary>
        /// <param>ICVAPFW.ICVAPIProcResult</param>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(6, MsgSyncType.Async)]
        void MP4Viewer_ExecuteSetPlayListResponse(bool result);

        /// <summary>
        /// Issue response to state machine when IMP3ViewerModel receive response from SDK about ImageProcessing Start command
        /// </summary>
        /// <param>ICVAPFW.ICVAPIProcResult</param>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(7, MsgSyncType.Async)]
        void MP4Viewer_ExecutePlayPauseResponse(bool result);

        /// <summary>
        /// Issue endtime to QMLview
        /// </summary>
        /// <param>endtime</param>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(8, MsgSyncType.Async)]
        void MP4Viewer_NotifyEndTime(string endTime);
     }
}
