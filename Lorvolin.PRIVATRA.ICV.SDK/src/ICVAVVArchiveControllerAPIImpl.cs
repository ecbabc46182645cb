/*
 * Exposes the archive viewer and VPU control operations of the SDK by overriding the members of
 * ICVAVVArchiveControllerAPIImplBase and forwarding each call, arguments unchanged, to one of two
 * objects. Viewer startup, settings, PC settings, snapshot windows and the MP4 viewer go to an
 * AVViewerCTRL that each instance creates in its constructor and keeps for its lifetime. Picture
 * quality, operating mode, VPU version checks, view resizing, playback OSD and BWC snapshot redraw
 * go to vpuControl, reached through FECtrlCommonData. This class does not create vpuControl, so it
 * must be set before those calls. Most methods log first, and results and out values come straight
 * from the callee.
 */
using Lorvolin.PRIVATRA.ICV.FESDK;

using AVVDef = Lorvolin.PRIVATRA.ICV.SDK.AVVDef;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// AVViewerコントローラの実装クラス
    /// </summary>
    public class ICVAVVArchiveControllerAPIImpl : ICVAVVArchiveControllerAPIImplBase
    {
        /// <summary>
        /// Viewer controller owned by this instance and assigned only in the constructor. Two
        /// controller instances therefore each drive their own AVViewerCTRL, while VPU calls go
        /// through FECtrlCommonData instead.
        /// </summary>
        private AVViewer.CTRL.AVViewerCTRL avvInstance { get; set; }

        /// <summary>
        /// Creates the viewer controller eagerly, so every method backed by avvInstance can
        /// dereference it without a null check. Any exception from the AVViewerCTRL constructor
        /// propagates out of this constructor.
        /// </summary>
        public ICVAVVArchiveControllerAPIImpl()
        {
            this.avvInstance = new AVViewer.CTRL.AVViewerCTRL();
        }

        /// <summary>
        /// AVViewer単体で起動します。
        /// </summary>
        /// <param name="info"></param>
        public override void AVViewer_ExecuteRequest(AVVDef.AVViewerUIStartupInfo info)
        {
            // The interpolated string calls info's ToString. A null info logs as "info=" and is
            // still passed on, leaving null handling to the viewer controller.
            APFW.Core.ICVApplication.AppLogger.Debug($"info={info}");
            this.avvInstance.AVViewer_ExecuteRequest(info);
        }

        /// <summary>
        /// 設定画面を起動します。
        /// </summary>
        public override void AVViewer_SettingAfter()
        {
            // Writes an empty Debug message only to record that the call happened, since there are
            // no arguments to show.
            APFW.Core.ICVApplication.AppLogger.Debug("");
            this.avvInstance.AVViewer_SettingAfter();
        }

        /// <summary>
        /// SDKの動作モードを変更します。
        /// </summary>
        /// <param name="mode">動作モード</param>
        public override void AVViewer_SetSDKModeASync(InternalMode mode)
        {
            // Unlike VpuControl_ChangeMode, which calls vpuControl and returns a ResultCode, this
            // mode change goes to the viewer controller and returns nothing, so the caller gets no
            // status from it here.
            APFW.Core.ICVApplication.AppLogger.Debug($"mode={mode}");
            this.avvInstance.AVViewer_SetSDKModeASync(mode);
        }

        /// <summary>
        /// PC設定値を読み込みます。
        /// </summary>
        /// <param name="setting">PC設定</param>
        public override void ReadPcSettings(out AVVDef.PcSetting setting)
        {
            // setting is an out parameter, so its value is whatever ReadPcSettings on the viewer
            // controller assigns. Only the call is logged, not the values read.
            APFW.Core.ICVApplication.AppLogger.Debug("");
            this.avvInstance.ReadPcSettings(out setting);
        }

        /// <summary>
        /// PC設定値を保存します。
        /// </summary>
        /// <param name="setting">PC設定</param>
        public override void WritePcSettings(AVVDef.PcSetting setting)
        {
            // Logs the settings object through its ToString before saving, then passes the same
            // reference on to the viewer controller.
            APFW.Core.ICVApplication.AppLogger.Debug($"setting={setting}");
            this.avvInstance.WritePcSettings(setting);
        }

        /// <summary>
        /// 画質指定でVPU制御SDK確保.
        /// </summary>
        /// <param name="quality">画質</param>
        public override void VpuControl_SetViewQualityForAVV(ViewQuality quality)
        {
            // Every VpuControl_ method in this class bypasses avvInstance and acts on vpuControl
            // from FECtrlCommonData. If that has not been set, these calls throw
            // NullReferenceException.
            APFW.Core.ICVApplication.AppLogger.Debug($"quality={quality}");
            FECtrlCommonData.vpuControl.SetViewQualityForAVV(quality);
        }

        /// <summary>
        /// VPUの制御SDKで設定されたVideoViewクラスの再生品質を取得.
        /// </summary>
        /// <returns></returns>
        public override ViewQuality VpuControl_GetViewQuality()
        {
            APFW.Core.ICVApplication.AppLogger.Debug("");
            // No quality value is cached in this class. It is read from vpuControl on each call.
            return FECtrlCommonData.vpuControl.GetViewQuality();
        }

        /// <summary>
        /// 動作モード変更.
        /// </summary>
        /// <param name="mode">動作モード</param>
        public override ResultCode VpuControl_ChangeMode(InternalMode mode)
        {
            APFW.Core.ICVApplication.AppLogger.Debug($"mode={mode}");
            // The ResultCode from vpuControl is returned as is. This class neither checks it nor
            // throws on failure, so callers must inspect it.
            return FECtrlCommonData.vpuControl.ChangeMode(mode);
        }

        /// <summary>
        /// VPUのバージョン情報取得.
        /// </summary>
        /// <returns></returns>
        public override VpuType VpuControl_GetVpuVersion()
        {
            APFW.Core.ICVApplication.AppLogger.Debug("");
            // Returns the VpuType reported by vpuControl. The IsVpuVer checks are separate calls
            // on vpuControl and are not derived from this value here.
            return FECtrlCommonData.vpuControl.GetVpuVersion();
        }

        /// <summary>
        /// VPUが30_30かどうか.
        /// </summary>
        /// <returns></returns>
        public override bool VpuControl_IsVpuVer30_30()
        {
            // Version checks log at Trace level, not Debug, so they stay silent unless Trace
            // logging is enabled. The answer itself comes from vpuControl.
            APFW.Core.ICVApplication.AppLogger.Trace("");
            return FECtrlCommonData.vpuControl.IsVpuVer30_30();
        }

        /// <summary>
        /// VideoViewMainサイズ更新.
        /// </summary>
        /// <param name="width">幅</param>
        /// <param name="height">高さ</param>
        public override void VpuControl_VideoViewMain_Resize(int width, int height)
        {
            // vpuControl is cast to IView to reach MainView_Resize. If the object does not
            // implement IView, the cast throws InvalidCastException before any resize happens.
            // Width and height are not checked, so zero or negative sizes reach the view as given.
            APFW.Core.ICVApplication.AppLogger.Debug($"main w={width}, h={height}");
            ((IView)FECtrlCommonData.vpuControl).MainView_Resize(width, height);
        }

        /// <summary>
        /// VideoViewSubサイズ更新.
        /// </summary>
        /// <param name="width">幅</param>
        /// <param name="height">高さ</param>
        public override void VpuControl_VideoViewSub_Resize(int width, int height)
        {
            // Uses the same IView cast and unchecked sizes as the main view resize. The two spaces
            // after "sub" line this log entry up with the "main w=" entry.
            APFW.Core.ICVApplication.AppLogger.Debug($"sub  w={width}, h={height}");
            ((IView)FECtrlCommonData.vpuControl).SubView_Resize(width, height);
        }

        /// <summary>
        /// 動作モード取得.
        /// </summary>
        /// <returns></returns>
        public override InternalMode VpuControl_GetMode()
        {
            // Has no log line, unlike VpuControl_ChangeMode, so reading the mode leaves nothing in
            // the log.
            return FECtrlCommonData.vpuControl.GetMode();
        }

        /// <summary>
        /// 再生中OSD設定.
        /// </summary>
        /// <param name="agency">機関名に該当する情報の重畳有り無し</param>
        /// <param name="unit">部署名に該当する情報の重畳有り無し</param>
        /// <param name="shift">シフト番号に該当する情報の重畳有り無し</param>
        /// <param name="area">管轄地域名に該当する情報の重畳有り無し</param>
        /// <param name="vehicleID">車両IDの重畳有り無し</param>
        /// <param name="officer1_ID">カメラ装着者情報：警官１IDの重畳有り無し</param>
        /// <param name="officer1_Name">カメラ装着者情報：警官１名の重畳有り無し</param>
        /// <param name="officer2_ID">カメラ装着者情報：警官２IDの重畳有り無し</param>
        /// <param name="officer2_Name">カメラ装着者情報：警官２名の重畳有り無し</param>
        /// <param name="camera_ID">録画機器ID名に該当する情報の重畳有り無し</param>
        /// <param name="gPS_LAT">GPS位置情報：緯度の重畳有り無し</param>
        /// <param name="gPS_LON">GPS位置情報：経度の重畳有り無し</param>
        /// <param name="gPS_SPD">GPS位置情報：速度の重畳有り無し</param>
        /// <param name="radar_OWN">OWNERレーダー情報の重畳有り無し</param>
        /// <param name="radar_TGT">TARGETレーダー情報の重畳有り無し</param>
        /// <param name="fiveFields">作戦行動名：管理番号の重畳有り無し</param>
        /// <param name="fiveFields_BWC">作戦行動名：BWC ID番号の重畳有り無し</param>
        /// <param name="trigger">録画トリガー（録画がどのきっかけで始まったか）情報の重畳有り無し</param>
        /// <param name="timeStamp">日時スタンプ情報の重畳有り無し</param>
        /// <param name="textLine">AVCM-VMSから指定可能なオリジナルOSD行の重畳有り無し</param>
        /// <param name="strColor">OSFT文字色の値</param>
        /// <param name="borderColor">OSDテキストの縁取り色の値</param>
        /// <param name="strPos">OSD文字の表示位置の値</param>
        /// <param name="strFont">使用NGフォント名</param>
        /// <param name="displayMode">表示形態</param>
        /// <param name="displayOrder">表示順序</param>
        public override bool VpuControl_SetPlayOSD(
            int agency,
            int unit,
            int shift,
            int area,
            int vehicleID,
            int officer1_ID,
            int officer1_Name,
            int officer2_ID,
            int officer2_Name,
            int camera_ID,
            int gPS_LAT,
            int gPS_LON,
            int gPS_SPD,
            int radar_OWN,
            int radar_TGT,
            int fiveFields,
            int fiveFields_BWC,
            int trigger,
            int timeStamp,
            int textLine,
            int strColor,
            int borderColor,
            int strPos,
            string strFont,
            int displayMode,
            int displayOrder
        )
        {
            // Writes only an empty Trace entry. None of the 26 OSD values are logged.
            APFW.Core.ICVApplication.AppLogger.Trace("");
            // The file operation interface is fetched from vpuControl on each call, and its bool
            // result is returned. All parameters except strFont are int, so the order must match
            // SetPlayOSD exactly. Swapping two flags, for example unit and shift, still compiles
            // and silently moves each setting into the other's field.
            return FECtrlCommonData.vpuControl.GetFileOperationInterface().SetPlayOSD(
                agency,
                unit,
                shift,
                area,
                vehicleID,
                officer1_ID,
                officer1_Name,
                officer2_ID,
                officer2_Name,
                camera_ID,
                gPS_LAT,
                gPS_LON,
                gPS_SPD,
                radar_OWN,
                radar_TGT,
                fiveFields,
                fiveFields_BWC,
                trigger,
                timeStamp,
                textLine,
                strColor,
                borderColor,
                strPos,
                strFont,
                displayMode,
                displayOrder
            );
        }

        /// <summary>
        /// AVVユーザインタフェース停止.
        /// </summary>
        /// <returns></returns>
        public override bool AVViewer_UIStop()
        {
            // Stops the viewer UI through the viewer controller and returns its bool unchanged. No
            // log entry is written.
            return this.avvInstance.AVViewer_UIStop();
        }

        /// <summary>
        /// スナップショットBWC映像メイン画面を再描画する.
        /// </summary>
        public override void VpuControl_BWCSnapshopReDraw()
        {
            // The redraw goes to vpuControl, not to the viewer controller that handles the
            // snapshot window calls below. Nothing is logged.
            FECtrlCommonData.vpuControl.BWCSnapshopReDraw();
        }

        /// <summary>
        /// VPUが30_40かどうか.
        /// </summary>
        /// <returns></returns>
        public override bool VpuControl_IsVpuVer30_40()
        {
            // Each version query is a separate call on vpuControl. This class does not compare
            // anything against VpuControl_GetVpuVersion itself.
            APFW.Core.ICVApplication.AppLogger.Trace("");
            return FECtrlCommonData.vpuControl.IsVpuVer30_40();
        }

        /// <summary>
        /// スナップショット画面のウィンドウハンドル取得.
        /// </summary>
        /// <param name="mainHandle"></param>
        /// <param name="subHandle"></param>
        public override void GetWindowHandle(out int mainHandle, out int subHandle)
        {
            // Both handles come back as out values assigned by the viewer controller. This method
            // and the window calls after it write no log.
            this.avvInstance.GetWindowHandle(out mainHandle, out subHandle);
        }

        /// <summary>
        /// スナップショット画面の非表示.
        /// </summary>
        /// <param name="handleId"></param>
        public override void HideWindow(int handleId)
        {
            // handleId is passed through without validation, so the viewer controller decides
            // which ids it accepts.
            this.avvInstance.HideWindow(handleId);
        }

        /// <summary>
        /// スナップショット画面の表示.
        /// </summary>
        /// <param name="handleId"></param>
        public override void ShowWindow(int handleId)
        {
            // Counterpart of HideWindow, taking the same kind of unvalidated handleId.
            this.avvInstance.ShowWindow(handleId);
        }

        /// <summary>
        /// スナップショット画面の位置変更.
        /// </summary>
        /// <param name="handleId"></param>
        public override void MoveWindow(int handleId, int x, int y, int width, int height)
        {
            // Position and size are forwarded as given. No bounds check or non-zero check is made
            // here.
            this.avvInstance.MoveWindow(handleId, x, y, width, height);
        }

        /// <summary>
        /// スナップショット画面のマウスイベントを無効とする.
        /// </summary>
        public override void SetWindowIgnoreEvent(bool isIgnoreEvent)
        {
            // The flag goes to the viewer controller unchanged. This class keeps no state about
            // whether events are being ignored.
            this.avvInstance.SetWindowIgnoreEvent(isIgnoreEvent);
        }

        /// <summary>
        /// MP4ファイルパラメータ設定.
        /// </summary>
        /// <param name="info">MP4ビューワ起動情報</param>
        public override void MP4Viewer_ExecuteSetParam(AVVDef.MP4ViewerUIStartupInfo info)
        {
            // Calls info.ToString() directly, so a null info throws NullReferenceException here
            // before the viewer controller is reached. AVViewer_ExecuteRequest behaves
            // differently, because interpolation logs null as empty text.
            APFW.Core.ICVApplication.AppLogger.Debug(info.ToString());
            this.avvInstance.MP4Viewer_ExecuteSetParam(info);
        }

        /// <summary>
        /// MP4ファイルプレイリストパラメータ設定.
        /// </summary>
        public override void MP4Viewer_ExecuteSetPlayList()
        {
            APFW.Core.ICVApplication.AppLogger.Debug("");
            // Takes no arguments, so any playlist data it uses must already be held by the viewer
            // controller.
            this.avvInstance.MP4Viewer_ExecuteSetPlayList();
        }

        /// <summary>
        /// MP4ファイルプレイビュー操作.
        /// </summary>
        public override void MP4Viewer_ExecutePlayPause()
        {
            APFW.Core.ICVApplication.AppLogger.Debug("");
            // Takes no instance id, unlike MP4Viewer_Play and MP4Viewer_Pause below, which each
            // name the instance they act on.
            this.avvInstance.MP4Viewer_ExecutePlayPause();
        }

        /// <summary>
        /// VideoView画面のウィンドウハンドル取得.
        /// </summary>
        /// <param name="mp4Handle"></param>
        public override void MP4Viewer_GetWindowHandle(out int mp4Handle)
        {
            // The handle is an out value assigned by the viewer controller. No log is written.
            this.avvInstance.MP4Viewer_GetWindowHandle(out mp4Handle);
        }

        /// <summary>
        /// VideoViewサイズ更新.
        /// </summary>
        public override void MP4Viewer_VideoView_Resize(int width, int height)
        {
            // The size goes to the viewer controller's MP4Viewer_VideoViewResize, not to the IView
            // resize on vpuControl used by the VpuControl_ resize methods.
            APFW.Core.ICVApplication.AppLogger.Debug($"w={width}, h={height}");
            this.avvInstance.MP4Viewer_VideoViewResize(width, height);
        }

        /// <summary>
        /// MP4ファイルのランダム再生開始.
        /// </summary>
        /// <param name="instance_id">インスタンスID</param>
        /// <param name="jump_time">ジャンプ先時刻</param>
        /// <returns></returns>
        public override ResultCode MP4Viewer_SetSeek(int instance_id, string jump_time)
        {
            // jump_time is a string passed through unparsed, so any checking of its format is left
            // to the viewer controller. The ResultCode is returned unchanged.
            APFW.Core.ICVApplication.AppLogger.Debug($"instance_id={instance_id}, jump_time={jump_time}");
            return this.avvInstance.MP4Viewer_SetSeek(instance_id, jump_time);
        }

        /// <summary>
        /// MP4ファイル順方向再生.
        /// </summary>
        /// <param name="instance_id">インスタンスID</param>
        /// <returns></returns>
        public override ResultCode MP4Viewer_Play(int instance_id)
        {
            APFW.Core.ICVApplication.AppLogger.Debug($"instance_id={instance_id}");
            // instance_id is logged and forwarded without any range check.
            return this.avvInstance.MP4Viewer_Play(instance_id);
        }

        /// <summary>
        /// のMP4ファイル順方向再生(指定時刻).
        /// </summary>
        /// <param name="instance_id">インスタンスID</param>
        /// <param name="process_time">再生開始時刻</param>
        /// <returns></returns>
        public override ResultCode MP4Viewer_PlayByTime(int instance_id, string process_time)
        {
            APFW.Core.ICVApplication.AppLogger.Debug($"instance_id={instance_id}, process_time={process_time}");
            // Works like MP4Viewer_Play but also forwards process_time, a string passed on
            // unparsed.
            return this.avvInstance.MP4Viewer_PlayByTime(instance_id, process_time);
        }

        /// <summary>
        /// 再生中判定.
        /// </summary>
        /// <returns></returns>
        public override bool MP4Viewer_IsPlaying()
        {
            APFW.Core.ICVApplication.AppLogger.Debug("");
            // Takes no instance id, so the answer comes from the viewer controller as a whole.
            return this.avvInstance.MP4Viewer_IsPlaying();
        }

        /// <summary>
        /// MP4ファイル一時停止.
        /// </summary>
        /// <param name="instance_id">インスタンスID</param>
        /// <returns></returns>
        public override ResultCode MP4Viewer_Pause(int instance_id)
        {
            APFW.Core.ICVApplication.AppLogger.Debug($"instance_id={instance_id}");
            // Forwards instance_id and returns the viewer controller's ResultCode without checking
            // it.
            return this.avvInstance.MP4Viewer_Pause(instance_id);
        }

        /// <summary>
        /// MP4ファイルのコマ送り再生(逆方向).
        /// </summary>
        /// <param name="instance_id">インスタンスID</param>
        /// <returns></returns>
        public override ResultCode MP4Viewer_PrevFrame(int instance_id)
        {
            APFW.Core.ICVApplication.AppLogger.Debug($"instance_id={instance_id}");
            // Reverse frame step, forwarded with the same unchecked instance_id and returned
            // ResultCode as the other MP4 calls.
            return this.avvInstance.MP4Viewer_PrevFrame(instance_id);
        }

        /// <summary>
        /// MP4ファイルコマ送り再生(順方向).
        /// </summary>
        /// <param name="instance_id">インスタンスID</param>
        /// <returns></returns>
        public override ResultCode MP4Viewer_NextFrame(int instance_id)
        {
            APFW.Core.ICVApplication.AppLogger.Debug($"instance_id={instance_id}");
            // Forward frame step, the counterpart of MP4Viewer_PrevFrame.
            return this.avvInstance.MP4Viewer_NextFrame(instance_id);
        }

        /// <summary>
        /// MP4ファイル逆方向再生.
        /// </summary>
        /// <param name="instance_id">インスタンスID</param>
        /// <param name="speed">再生速度</param>
        /// <returns></returns>
        public override ResultCode MP4Viewer_BackwardPlay(int instance_id, int speed)
        {
            APFW.Core.ICVApplication.AppLogger.Debug($"instance_id={instance_id}, speed={speed}");
            // speed is an int forwarded as given. Its units and valid range are defined by the
            // viewer controller, and a zero or negative value is not rejected here.
            return this.avvInstance.MP4Viewer_BackwardPlay(instance_id, speed);
        }

        /// <summary>
        /// Mp4ファイル順方向再生.
        /// </summary>
        /// <param name="instance_id">インスタンスID</param>
        /// <param name="speed">再生速度</param>
        /// <returns></returns>
        public override ResultCode MP4Viewer_ForwardPlay(int instance_id, int speed)
        {
            APFW.Core.ICVApplication.AppLogger.Debug($"instance_id={instance_id}, speed={speed}");
            // Same forwarding as MP4Viewer_BackwardPlay, with speed unchecked, but in the forward
            // direction.
            return this.avvInstance.MP4Viewer_ForwardPlay(instance_id, speed);
        }

        /// <summary>
        /// MP4ファイルスロー逆方向再生.
        /// </summary>
        /// <param name="instance_id">インスタンスID</param>
        /// <param name="speed">再生速度</param>
        /// <returns></returns>
        public override ResultCode MP4Viewer_SlowBackwardPlay(int instance_id, int speed)
        {
            APFW.Core.ICVApplication.AppLogger.Debug($"instance_id={instance_id}, speed={speed}");
            // Slow reverse play, forwarding speed unchecked just as the normal-speed methods do.
            return this.avvInstance.MP4Viewer_SlowBackwardPlay(instance_id, speed);
        }

        /// <summary>
        /// MP4ファイルスロー順方向再生.
        /// </summary>
        /// <param name="instance_id">インスタンスID</param>
        /// <param name="speed">再生速度</param>
        /// <returns></returns>
        public override ResultCode MP4Viewer_SlowForwardPlay(int instance_id, int speed)
        {
            APFW.Core.ICVApplication.AppLogger.Debug($"instance_id={instance_id}, speed={speed}");
            // Slow forward play, the counterpart of MP4Viewer_SlowBackwardPlay.
            return this.avvInstance.MP4Viewer_SlowForwardPlay(instance_id, speed);
        }

        /// <summary>
        /// MP4ファイルAUDIO制御.
        /// </summary>
        /// <param name="audioInCh">音声データの入力チャンネルを表す
        ///                   0：オリジナル音声（BESDK自動判定）
        ///                   1以上：入力チャンネルを直接指定
        /// </param>
        /// <param name="mode">チャンネル出力モード</param>
        public override ResultCode MP4Viewer_AudioMute(int audioInCh, AudioOutputMode mode)
        {
            APFW.Core.ICVApplication.AppLogger.Debug($"audioInCh={audioInCh}, mode={mode}");
            // Both values are logged and forwarded unchecked. A negative audioInCh, which falls
            // outside the 0 and 1-or-more cases in the parameter note, still reaches the viewer
            // controller.
            return this.avvInstance.MP4Viewer_AudioMute(audioInCh, mode);
        }

        /// <summary>
        /// MP4ユーザインタフェース停止.
        /// </summary>
        /// <returns></returns>
        public override bool MP4Viewer_UIStop()
        {
            // Stops the MP4 UI through the viewer controller and returns its bool. No log entry is
            // written.
            return this.avvInstance.MP4Viewer_UIStop();
        }

        /// <summary>
        /// MP4ファイルOSD設定.
        /// </summary>
        /// <param name="agency">機関名に該当する情報の重畳有り無し</param>
        /// <param name="unit">部署名に該当する情報の重畳有り無し</param>
        /// <param name="shift">シフト番号に該当する情報の重畳有り無し</param>
        /// <param name="area">管轄地域名に該当する情報の重畳有り無し</param>
        /// <param name="vehicleID">車両IDの重畳有り無し</param>
        /// <param name="officer1_ID">カメラ装着者情報：警官１IDの重畳有り無し</param>
        /// <param name="officer1_Name">カメラ装着者情報：警官１名の重畳有り無し</param>
        /// <param name="officer2_ID">カメラ装着者情報：警官２IDの重畳有り無し</param>
        /// <param name="officer2_Name">カメラ装着者情報：警官２名の重畳有り無し</param>
        /// <param name="camera_ID">録画機器ID名に該当する情報の重畳有り無し</param>
        /// <param name="gPS_LAT">GPS位置情報：緯度の重畳有り無し</param>
        /// <param name="gPS_LON">GPS位置情報：経度の重畳有り無し</param>
        /// <param name="gPS_SPD">GPS位置情報：速度の重畳有り無し</param>
        /// <param name="radar_OWN">OWNERレーダー情報の重畳有り無し</param>
        /// <param name="radar_TGT">TARGETレーダー情報の重畳有り無し</param>
        /// <param name="fiveFields">作戦行動名：管理番号の重畳有り無し</param>
        /// <param name="fiveFields_BWC">作戦行動名：BWC ID番号の重畳有り無し</param>
        /// <param name="trigger">録画トリガー（録画がどのきっかけで始まったか）情報の重畳有り無し</param>
        /// <param name="timeStamp">日時スタンプ情報の重畳有り無し</param>
        /// <param name="textLine">AVCM-VMSから指定可能なオリジナルOSD行の重畳有り無し</param>
        /// <param name="strColor">OSFT文字色の値</param>
        /// <param name="borderColor">OSDテキストの縁取り色の値</param>
        /// <param name="strPos">OSD文字の表示位置の値</param>
        /// <param name="strFont">使用NGフォント名</param>
        /// <param name="displayMode">表示形態</param>
        /// <param name="displayOrder">表示順序</param>
        public override ResultCode MP4Viewer_SetPlayOSD(
            int agency,
            int unit,
            int shift,
            int area,
            int vehicleID,
            int officer1_ID,
            int officer1_Name,
            int officer2_ID,
            int officer2_Name,
            int camera_ID,
            int gPS_LAT,
            int gPS_LON,
            int gPS_SPD,
            int radar_OWN,
            int radar_TGT,
            int fiveFields,
            int fiveFields_BWC,
            int trigger,
            int timeStamp,
            int textLine,
            int strColor,
            int borderColor,
            int strPos,
            string strFont,
            int displayMode,
            int displayOrder
        )
        {
            // Takes the same 26 OSD values as VpuControl_SetPlayOSD, but sends them to the viewer
            // controller and returns a ResultCode rather than a bool. Callers of the two methods
            // therefore check success differently.
            APFW.Core.ICVApplication.AppLogger.Trace("");
            // Arguments are forwarded by position again, so their order must match
            // MP4Viewer_SetPlayOSD on the viewer controller. Swapping two int flags compiles
            // without error.
            return this.avvInstance.MP4Viewer_SetPlayOSD(
                agency,
                unit,
                shift,
                area,
                vehicleID,
                officer1_ID,
                officer1_Name,
                officer2_ID,
                officer2_Name,
                camera_ID,
                gPS_LAT,
                gPS_LON,
                gPS_SPD,
                radar_OWN,
                radar_TGT,
                fiveFields,
                fiveFields_BWC,
                trigger,
                timeStamp,
                textLine,
                strColor,
                borderColor,
                strPos,
                strFont,
                displayMode,
                displayOrder
            );
        }

        /// <summary>
        /// VPUが30_50かどうか.
        /// </summary>
        /// <returns></returns>
        public override bool VpuControl_IsVpuVer30_50()
        {
            // Another single-version Trace-logged query answered by vpuControl.
            APFW.Core.ICVApplication.AppLogger.Trace("");
            return FECtrlCommonData.vpuControl.IsVpuVer30_50();
        }

        /// <summary>
        /// VPUが30_51かどうか.
        /// </summary>
        /// <returns></returns>
        public override bool VpuControl_IsVpuVer30_51()
        {
            // Same pattern as the other version checks: logs at Trace, then returns vpuControl's
            // answer unchanged.
            APFW.Core.ICVApplication.AppLogger.Trace("");
            return FECtrlCommonData.vpuControl.IsVpuVer30_51();
        }
    }
}
