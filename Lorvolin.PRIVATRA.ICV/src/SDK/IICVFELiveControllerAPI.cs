/*
 * Declares the synchronous calls for live video control: recording state, zoom and focus motion,
 * lighting and LED switches, mode changes, exposure and audio settings, LPR camera parameters,
 * recording start and stop, metadata tagging, snapshots and live camera layout. Every member
 * carries an ICVAPI index together with MsgSyncType.Sync, and the indices run without gaps from 0
 * through 54 in declaration order. Apart from two members, each call returns a ResultCode and
 * hands back any read value through out parameters. Most calls name their target by a videoCh,
 * audioCh, streamId or channel number, while device-wide settings such as the front and back
 * camera LEDs, the mode and the LPR mode take none.
 */
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.FESDK;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// ライブ制御APIクラス(FE)機能からの制御用なので、アスペクト比/プリサイス情報の引数はない
    /// </summary>
    [ICVApplicationAPI]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public interface IICVFELiveControllerAPI
    {
        #region オペレーション系API
        /// <summary>
        /// Returns a bare bool instead of a ResultCode, so the recording answer is the whole result
        /// and there is no separate status code to check.
        /// </summary>
        [ICVAPI(0, MsgSyncType.Sync)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        bool VpuControl_LiveOpeIF_IsRecording();
        #endregion

        #region 映像制御系API
        /// <summary>
        /// AutoZoom takes only the channel and no target value, and no stop member is paired with
        /// it.
        /// </summary>
        [ICVAPI(1, MsgSyncType.Sync)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        ResultCode VpuControl_LiveOpeIF_AutoZoom(int videoCh);

        /// <summary>
        /// ZoomIn and ZoomOut share one stop member, ZoomStop, on the same videoCh, whereas each
        /// focus direction below has its own stop member.
        /// </summary>
        [ICVAPI(2, MsgSyncType.Sync)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        ResultCode VpuControl_LiveOpeIF_ZoomIn(int videoCh);

        [ICVAPI(3, MsgSyncType.Sync)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        ResultCode VpuControl_LiveOpeIF_ZoomOut(int videoCh);

        [ICVAPI(4, MsgSyncType.Sync)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        ResultCode VpuControl_LiveOpeIF_ZoomStop(int videoCh);

        /// <summary>
        /// NearFocus pairs with NearFocusStop and FarFocus with FarFocusStop; there is no shared
        /// focus stop.
        /// </summary>
        [ICVAPI(5, MsgSyncType.Sync)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        ResultCode VpuControl_LiveOpeIF_NearFocus(int videoCh);

        [ICVAPI(6, MsgSyncType.Sync)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        ResultCode VpuControl_LiveOpeIF_NearFocusStop(int videoCh);

        [ICVAPI(7, MsgSyncType.Sync)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        ResultCode VpuControl_LiveOpeIF_FarFocus(int videoCh);

        [ICVAPI(8, MsgSyncType.Sync)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        ResultCode VpuControl_LiveOpeIF_FarFocusStop(int videoCh);

        /// <summary>
        /// Like AutoZoom, AutoFocus takes only the channel and has no matching stop member.
        /// </summary>
        [ICVAPI(9, MsgSyncType.Sync)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        ResultCode VpuControl_LiveOpeIF_AutoFocus(int videoCh);

        /// <summary>
        /// Getters here report their value through an out parameter next to the ResultCode; C#
        /// obliges an implementation to assign it on every return path, so what it holds after a
        /// failure code is up to the implementation and callers check the code first.
        /// </summary>
        [ICVAPI(10, MsgSyncType.Sync)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        ResultCode VpuControl_LiveOpeIF_GetBacklight(int videoCh, out bool sw);

        /// <summary>
        /// Backlight, IR and camera LED settings are each a Get/Set pair addressed by videoCh, with
        /// the Set side taking the same type the Get side returns.
        /// </summary>
        [ICVAPI(11, MsgSyncType.Sync)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        ResultCode VpuControl_LiveOpeIF_SetBacklight(int videoCh, bool sw);

        /// <summary>
        /// IR is the one lighting setting here typed by the IROption enum instead of an on/off
        /// bool.
        /// </summary>
        [ICVAPI(12, MsgSyncType.Sync)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        ResultCode VpuControl_LiveOpeIF_GetIR(int videoCh, out IROption option);

        [ICVAPI(13, MsgSyncType.Sync)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        ResultCode VpuControl_LiveOpeIF_SetIR(int videoCh, IROption option);

        [ICVAPI(14, MsgSyncType.Sync)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        ResultCode VpuControl_LiveOpeIF_GetCameraLED(int videoCh, out bool sw);

        [ICVAPI(15, MsgSyncType.Sync)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        ResultCode VpuControl_LiveOpeIF_SetCameraLED(int videoCh, bool sw);

        /// <summary>
        /// The front and back camera LED pairs carry no channel argument, unlike the per-channel
        /// CameraLED pair above.
        /// </summary>
        [ICVAPI(16, MsgSyncType.Sync)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        ResultCode VpuControl_LiveOpeIF_GetFrontCameraLED(out bool sw);

        [ICVAPI(17, MsgSyncType.Sync)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        ResultCode VpuControl_LiveOpeIF_SetFrontCameraLED(bool sw);

        [ICVAPI(18, MsgSyncType.Sync)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        ResultCode VpuControl_LiveOpeIF_GetBackCameraLED(out bool sw);

        [ICVAPI(19, MsgSyncType.Sync)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        ResultCode VpuControl_LiveOpeIF_SetBackCameraLED(bool sw);

        #endregion

        #region モード制御系API

        /// <summary>
        /// ChangeMode takes no target mode; the resulting state can only be read back as a plain
        /// int through GetModeState.
        /// </summary>
        [ICVAPI(20, MsgSyncType.Sync)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        ResultCode VpuControl_LiveOpeIF_ChangeMode();

        [ICVAPI(21, MsgSyncType.Sync)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        ResultCode VpuControl_LiveOpeIF_GetModeState(out int mode);

        #endregion

        #region カメラステータス制御系API

        /// <summary>
        /// Auto exposure is exchanged as an int shift per videoCh, and no range for that int is
        /// declared in this signature.
        /// </summary>
        [ICVAPI(22, MsgSyncType.Sync)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        ResultCode VpuControl_LiveOpeIF_GetAutoExposure(int videoCh, out int aeShift);

        [ICVAPI(23, MsgSyncType.Sync)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        ResultCode VpuControl_LiveOpeIF_SetAutoExposure(int videoCh, int aeShift);

        /// <summary>
        /// Record-audio and audio-test calls are addressed by audioCh, a numbering separate from
        /// videoCh.
        /// </summary>
        [ICVAPI(24, MsgSyncType.Sync)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        ResultCode VpuControl_LiveOpeIF_GetRecordAudio(int audioCh, out bool sw);

        [ICVAPI(25, MsgSyncType.Sync)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        ResultCode VpuControl_LiveOpeIF_SetRecordAudio(int audioCh, bool sw);

        [ICVAPI(26, MsgSyncType.Sync)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        ResultCode VpuControl_LiveOpeIF_AudioTest(int audioCh, bool sw);

        /// <summary>
        /// The Audio2InSelect pair is device-wide and typed by AudioInputSource, with no channel
        /// argument.
        /// </summary>
        [ICVAPI(27, MsgSyncType.Sync)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        ResultCode VpuControl_LiveOpeIF_SetAudio2InSelect(AudioInputSource audio2Select);

        [ICVAPI(28, MsgSyncType.Sync)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        ResultCode VpuControl_LiveOpeIF_GetAudio2InSelect(out AudioInputSource audio2Select);

        /// <summary>
        /// Image enhance is keyed by streamId, not videoCh, and its value travels in a parameter
        /// named ae.
        /// </summary>
        [ICVAPI(29, MsgSyncType.Sync)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        ResultCode VpuControl_LiveOpeIF_SetImageEnhance(int streamId, int ae);

        [ICVAPI(30, MsgSyncType.Sync)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        ResultCode VpuControl_LiveOpeIF_GetImageEnhance(int streamId, out int ae);

        /// <summary>
        /// The LPR mode is set and read device-wide, with no channel or stream argument.
        /// </summary>
        [ICVAPI(31, MsgSyncType.Sync)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        ResultCode VpuControl_LiveOpeIF_SetLPRMode(LPRModeType lpr);

        [ICVAPI(32, MsgSyncType.Sync)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        ResultCode VpuControl_LiveOpeIF_GetLPRMode(out LPRModeType lpr);

        /// <summary>
        /// Shutter speed and zoom target take an LPRModeType as their key instead of a channel, so
        /// each value is read and written for a named LPR mode.
        /// </summary>
        [ICVAPI(33, MsgSyncType.Sync)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        ResultCode VpuControl_LiveOpeIF_SetCameraSutterSpeed(LPRModeType lpr, ShutterSpeedValue speed);

        [ICVAPI(34, MsgSyncType.Sync)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        ResultCode VpuControl_LiveOpeIF_GetCameraSutterSpeed(LPRModeType lpr, out ShutterSpeedValue speed);

        [ICVAPI(35, MsgSyncType.Sync)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        ResultCode VpuControl_LiveOpeIF_SetCameraZoomTarget(LPRModeType lpr, int zoom);

        [ICVAPI(36, MsgSyncType.Sync)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        ResultCode VpuControl_LiveOpeIF_GetCameraZoomTarget(LPRModeType lpr, out int zoom);

        /// <summary>
        /// StartRecord and StopRecord take an array of stream ids, so one call can name several
        /// streams; StopRecord adds a postRec flag.
        /// </summary>
        [ICVAPI(37, MsgSyncType.Sync)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        ResultCode VpuControl_LiveOpeIF_StartRecord(int[] streamId);

        [ICVAPI(38, MsgSyncType.Sync)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        ResultCode VpuControl_LiveOpeIF_StopRecord(int[] streamId, bool postRec);

        #endregion

        #region プリセット制御系API

        /// <summary>
        /// Preset selection links a streamId to a videoCh in a single call.
        /// </summary>
        [ICVAPI(39, MsgSyncType.Sync)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        ResultCode VpuControl_LiveOpeIF_SetPresetSelection(int streamId, int videoCh);

        #endregion

        #region メタ情報操作系API

        /// <summary>
        /// AddCaseFileNumber carries both the number text and a separate caseFileNumberID string;
        /// SetClassify below takes the same pair among its arguments.
        /// </summary>
        [ICVAPI(40, MsgSyncType.Sync)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        ResultCode VpuControl_LiveOpeIF_AddCaseFileNumber(string number, string caseFileNumberID);

        /// <summary>
        /// Bookmark, snapshot and classify data are passed as FEBase nested types rather than as
        /// loose fields.
        /// </summary>
        [ICVAPI(41, MsgSyncType.Sync)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        ResultCode VpuControl_LiveOpeIF_SetBookmark(FEBase.Bookmark mark);

        [ICVAPI(42, MsgSyncType.Sync)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        ResultCode VpuControl_LiveOpeIF_SetSnapshot(FEBase.Snapshot snapshot);

        /// <summary>
        /// Besides the FEBase.Classify value, SetClassify carries a force flag, a url and a
        /// wCamLink string.
        /// </summary>
        [ICVAPI(43, MsgSyncType.Sync)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        ResultCode VpuControl_LiveOpeIF_SetClassify(FEBase.Classify classify, string caseFileNumber, bool force, string url, string wCamLink, string caseFileNumberID);

        #endregion

        #region スナップショット系API
        /// <summary>
        /// Takes one streamId and a folderPath and returns the dt string and frame number through
        /// out parameters.
        /// </summary>
        [ICVAPI(44, MsgSyncType.Sync)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        ResultCode VpuControl_LiveOpeIF_SnapShotFile(int streamId, string folderPath, out string dt, out int frame);

        /// <summary>
        /// The Ver25 variant drops the streamId argument and instead reports mainCh and subCh
        /// alongside dt and frame.
        /// </summary>
        [ICVAPI(45, MsgSyncType.Sync)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        ResultCode VpuControl_LiveOpeIF_SnapShotFileVer25(string folderPath, out string dt, out int mainCh, out int subCh, out int frame);
        #endregion

        #region カメラ処理系API
        /// <summary>
        /// Simple and Single layouts are chosen by a channelNumber, while the switch back to
        /// Standard takes only a flag about recording having stopped in simple mode.
        /// </summary>
        [ICVAPI(46, MsgSyncType.Sync)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        ResultCode VpuControl_LiveOpeIF_ChangeLiveCameraToSimple(int channelNumber);

        [ICVAPI(47, MsgSyncType.Sync)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        ResultCode VpuControl_LiveOpeIF_ChangeLiveCameraToSingle(int channelNumber);

        [ICVAPI(48, MsgSyncType.Sync)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        ResultCode VpuControl_LiveOpeIF_ChangeLiveCameraToStandard(bool recordingStoppedInSimpleMode);

        /// <summary>
        /// ChangeLiveOneCamera adds a VideoWindowType beside the channel; ChangeLiveTwoCameras
        /// names a main and a sub channel.
        /// </summary>
        [ICVAPI(49, MsgSyncType.Sync)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        ResultCode VpuControl_LiveOpeIF_ChangeLiveOneCamera(VideoWindowType type, int channelNumber);

        [ICVAPI(50, MsgSyncType.Sync)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        ResultCode VpuControl_LiveOpeIF_ChangeLiveTwoCameras(int mainChannelNumber, int subChannelNumber);

        /// <summary>
        /// Both status queries return arrays through out parameters, and the array length is not
        /// fixed by either signature.
        /// </summary>
        [ICVAPI(51, MsgSyncType.Sync)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        ResultCode VpuControl_LiveOpeIF_GetPhysicalConnectedCamera(out ConnectingStatus[] cameraStatus);

        [ICVAPI(52, MsgSyncType.Sync)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        ResultCode VpuControl_LiveOpeIF_GetCameraRecordingStatus(out SwitchValue[] recordingStatus);

        /// <summary>
        /// Returns void, so a caller gets neither a ResultCode nor a value back from the restart.
        /// </summary>
        [ICVAPI(53, MsgSyncType.Sync)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        void VpuControl_LiveOpeIF_RestartCameraChannelStates();
        #endregion

        #region 準備中モードスキップ
        /// <summary>
        /// Combines the target ViewAreaType with an int movement and a bool executionFrag in one
        /// call.
        /// </summary>
        [ICVAPI(54, MsgSyncType.Sync)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        ResultCode VpuControl_LiveOpeIF_ChangeViewAreaType(ViewAreaType viewMode, int movement, bool executionFrag);
        #endregion
    }
}
