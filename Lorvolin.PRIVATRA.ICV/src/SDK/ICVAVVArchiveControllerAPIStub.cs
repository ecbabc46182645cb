/*
 * Sends each call on the IICVAVVArchiveControllerAPI interface to another process as a message,
 * instead of doing the work locally. Every public method follows the same path. It traces the
 * call, gets its own MethodInfo through a private delegate with the same signature, and packs its
 * arguments by position into an object array. CreateMessageData turns that array into an
 * ICVAPIMessage, and SMsg from the ICVAPISender base sends it. Methods with a return value convert
 * the response's ApiReturn back with DataContractUtil.toObject, and methods with out parameters
 * rebuild them from ApiOutData with CreateResponseOutParam. Each method carries an ICVAPI
 * attribute with a number and a MsgSyncType; the numbers 0 to 42 each appear exactly once in this
 * class.
 */
using System;
using System.Reflection;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.APFW.Util;
using Lorvolin.PRIVATRA.ICV.FESDK;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// Proxy class of ICVAVVArchiveControllerAPI.
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class ICVAVVArchiveControllerAPIStub : ICVAPISender, IICVAVVArchiveControllerAPI
    {

        /// <summary>
        ///  コンストラクタ
        /// </summary>
        public ICVAVVArchiveControllerAPIStub(string processId) : base(processId)
        {
        }

        #region Delegate
        /// <summary>
        /// Each public method has one private delegate type with the same parameters and return
        /// type. Building that delegate over the method and reading its Method property gives the
        /// method's MethodInfo without looking it up by a name string. The delegate's signature
        /// must stay identical to its method's. If a method gains, loses or reorders a parameter,
        /// the delegate must change with it, or the construction inside the method body stops
        /// compiling.
        /// </summary>
        private delegate void AVViewer_ExecuteRequestDelegate(AVVDef.AVViewerUIStartupInfo info);
        /// <summary>
        /// The mode is a single InternalMode value, the same type that VpuControl_ChangeMode sends
        /// and VpuControl_GetMode returns.
        /// </summary>
        private delegate void AVViewer_SetSDKModeASyncDelegate(InternalMode mode);
        private delegate void AVViewer_SettingAfterDelegate();
        /// <summary>
        /// Returns bool, so the MethodInfo taken from it reports bool as ReturnType, and that is
        /// the type toObject is asked to produce.
        /// </summary>
        private delegate bool AVViewer_UIStopDelegate();
        /// <summary>
        /// Both parameters are declared out, as in GetWindowHandle, so the MethodInfo taken from
        /// this delegate describes them as out parameters. That MethodInfo is what
        /// CreateResponseOutParam later receives with the response data.
        /// </summary>
        private delegate void GetWindowHandleDelegate(out int mainHandle, out int subHandle);
        private delegate void HideWindowDelegate(int handleId);
        /// <summary>
        /// The second parameter is the AudioOutputMode enum, not an int, matching
        /// MP4Viewer_AudioMute exactly; a plain int here would not bind to that method.
        /// </summary>
        private delegate ResultCode MP4Viewer_AudioMuteDelegate(int audioInCh, AudioOutputMode mode);
        private delegate ResultCode MP4Viewer_BackwardPlayDelegate(int instance_id, int speed);
        private delegate void MP4Viewer_ExecutePlayPauseDelegate();
        private delegate void MP4Viewer_ExecuteSetParamDelegate(AVVDef.MP4ViewerUIStartupInfo info);
        private delegate void MP4Viewer_ExecuteSetPlayListDelegate();
        private delegate ResultCode MP4Viewer_ForwardPlayDelegate(int instance_id, int speed);
        /// <summary>
        /// This is a single out parameter, the one-handle counterpart of GetWindowHandleDelegate.
        /// </summary>
        private delegate void MP4Viewer_GetWindowHandleDelegate(out int mp4Handle);
        private delegate bool MP4Viewer_IsPlayingDelegate();
        private delegate ResultCode MP4Viewer_NextFrameDelegate(int instance_id);
        private delegate ResultCode MP4Viewer_PauseDelegate(int instance_id);
        private delegate ResultCode MP4Viewer_PlayByTimeDelegate(int instance_id, string process_time);
        private delegate ResultCode MP4Viewer_PlayDelegate(int instance_id);
        private delegate ResultCode MP4Viewer_PrevFrameDelegate(int instance_id);
        /// <summary>
        /// Mirrors all 26 parameters of MP4Viewer_SetPlayOSD: 25 ints plus strFont, which is the
        /// only string, in the method's exact order. The same order is used for the values placed
        /// in that method's inputParam array.
        /// </summary>
        private delegate ResultCode MP4Viewer_SetPlayOSDDelegate(int agency, int unit, int shift, int area,
            int vehicleID, int officer1_ID, int officer1_Name, int officer2_ID, int officer2_Name,
            int camera_ID, int gPS_LAT, int gPS_LON, int gPS_SPD, int radar_OWN, int radar_TGT, int fiveFields, int fiveFields_BWC, int trigger,
            int timeStamp, int textLine, int strColor, int borderColor, int strPos, string strFont, int displayMode, int displayOrder);
        private delegate ResultCode MP4Viewer_SetSeekDelegate(int instance_id, string jump_time);
        private delegate ResultCode MP4Viewer_SlowBackwardPlayDelegate(int instance_id, int speed);
        private delegate ResultCode MP4Viewer_SlowForwardPlayDelegate(int instance_id, int speed);
        private delegate bool MP4Viewer_UIStopDelegate();
        private delegate void MP4Viewer_VideoView_ResizeDelegate(int width, int height);
        private delegate void MoveWindowDelegate(int handleId, int x, int y, int width, int height);
        /// <summary>
        /// The out parameter here is a reference type, AVVDef.PcSetting, so its placeholder before
        /// sending is null rather than 0.
        /// </summary>
        private delegate void ReadPcSettingsDelegate(out AVVDef.PcSetting setting);
        private delegate void SetWindowIgnoreEventDelegate(bool isIgnoreEvent);
        private delegate void ShowWindowDelegate(int handleId);
        private delegate void VpuControl_BWCSnapshopReDrawDelegate();
        private delegate ResultCode VpuControl_ChangeModeDelegate(InternalMode mode);
        /// <summary>
        /// Returns InternalMode, so the reply for VpuControl_GetMode is converted to that enum
        /// type.
        /// </summary>
        private delegate InternalMode VpuControl_GetModeDelegate();
        private delegate ViewQuality VpuControl_GetViewQualityDelegate();
        private delegate VpuType VpuControl_GetVpuVersionDelegate();
        /// <summary>
        /// The four version-check delegates share one shape: no parameters, returns bool. They stay
        /// separate types because each is built over a different method.
        /// </summary>
        private delegate bool VpuControl_IsVpuVer30_30Delegate();
        private delegate bool VpuControl_IsVpuVer30_40Delegate();
        private delegate bool VpuControl_IsVpuVer30_50Delegate();
        private delegate bool VpuControl_IsVpuVer30_51Delegate();
        /// <summary>
        /// This has the same parameter list as the MP4Viewer OSD delegate but returns bool instead
        /// of ResultCode, matching VpuControl_SetPlayOSD. One delegate type cannot serve both
        /// methods, because a delegate must match its target's return type.
        /// </summary>
        private delegate bool VpuControl_SetPlayOSDDelegate(int agency, int unit, int shift, int area,
            int vehicleID, int officer1_ID, int officer1_Name, int officer2_ID, int officer2_Name,
            int camera_ID, int gPS_LAT, int gPS_LON, int gPS_SPD, int radar_OWN, int radar_TGT, int fiveFields, int fiveFields_BWC, int trigger,
            int timeStamp, int textLine, int strColor, int borderColor, int strPos, string strFont, int displayMode, int displayOrder);
        /// <summary>
        /// Takes a ViewQuality, the same enum that VpuControl_GetViewQuality returns.
        /// </summary>
        private delegate void VpuControl_SetViewQualityForAVVDelegate(ViewQuality quality);
        private delegate void VpuControl_VideoViewMain_ResizeDelegate(int width, int height);
        private delegate void VpuControl_VideoViewSub_ResizeDelegate(int width, int height);
        /// <summary>
        /// Takes the PcSetting by value, the input-side counterpart of ReadPcSettingsDelegate.
        /// </summary>
        private delegate void WritePcSettingsDelegate(AVVDef.PcSetting setting);
        #endregion

        #region IICVAVVArchiveControllerAPI メンバ
        /// <summary>
        /// AVVIEWERの起動パラメータをセット 非同期
        /// </summary>
        /// <param name="info">起動情報</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(0, MsgSyncType.ASYNC)]
        public void AVViewer_ExecuteRequest(AVVDef.AVViewerUIStartupInfo info)
        {
            // Trace runs first in every method, before any message is built, so the call is logged
            // even if building or sending the message throws afterwards.
            ICVApplication.AppLogger.Trace();
            // Builds the delegate over this method and reads Method to get the MethodInfo of
            // AVViewer_ExecuteRequest itself. CreateMessageData receives this MethodInfo together
            // with the arguments, so both must describe the same call.
            MethodInfo __method = new AVViewer_ExecuteRequestDelegate(this.AVViewer_ExecuteRequest).Method;
            // Arguments go in declaration order. info is the only one, and its content is not
            // checked here, so a null info is sent as it is.
            object[] inputParam = new object[] {
				info
			};

            // The message pairs the positional argument array with the MethodInfo, so nothing
            // beyond these two describes the call.
            ICVAPIMessage msgData = CreateMessageData(inputParam, __method);
            // This call is marked ASYNC with number 0. The value SMsg returns is not read, so the
            // caller learns nothing here about the outcome on the other side.
            SMsg(msgData);
        }

        /// <summary>
        /// 表示言語変更通知 非同期
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(1, MsgSyncType.ASYNC)]
        public void AVViewer_SettingAfter()
        {
            ICVApplication.AppLogger.Trace();
            // Each method builds a fresh delegate on every call, only to read its Method; nothing
            // is cached between calls.
            MethodInfo __method = new AVViewer_SettingAfterDelegate(this.AVViewer_SettingAfter).Method;
            // The method has no parameters, so the array is empty rather than null, matching the
            // zero parameters that __method reports.
            object[] inputParam = new object[] {
			};

            ICVAPIMessage msgData = CreateMessageData(inputParam, __method);
            // This is ASYNC number 1; as with the other fire-and-forget calls, the SMsg result is
            // discarded.
            SMsg(msgData);
        }

        /// <summary>
        /// ICVAVVから、AVVをシステムの起動モードに変更する通知を受けるメソッド
        /// </summary>
        /// <param name="mode">システムモード</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(2, MsgSyncType.ASYNC)]
        public void AVViewer_SetSDKModeASync(InternalMode mode)
        {
            ICVApplication.AppLogger.Trace();
            MethodInfo __method = new AVViewer_SetSDKModeASyncDelegate(this.AVViewer_SetSDKModeASync).Method;
            // The enum value is boxed into the array as an InternalMode.
            object[] inputParam = new object[] {
				mode
			};

            ICVAPIMessage msgData = CreateMessageData(inputParam, __method);
            // Marked ASYNC with number 2. VpuControl_ChangeMode, number 7, also sends an
            // InternalMode but is SYNC and returns a ResultCode.
            SMsg(msgData);
        }

        /// <summary>
        /// AVVIEWERが使用するPC設定を取得
        /// </summary>
        /// <param name="setting">設定値</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(3, MsgSyncType.SYNC)]
        public void ReadPcSettings(out AVVDef.PcSetting setting)
        {
            ICVApplication.AppLogger.Trace();
            // C# requires an out parameter to be definitely assigned before it can be read into
            // inputParam. It is therefore set to null first, and the message carries null in the
            // slot for setting.
            setting = null;
            MethodInfo __method = new ReadPcSettingsDelegate(this.ReadPcSettings).Method;
            object[] inputParam = new object[] {
				setting
			};

            ICVAPIMessage msgData = CreateMessageData(inputParam, __method);
            // Unlike the fire-and-forget calls, the response is kept, because the out value comes
            // back in its ApiOutData rather than in ApiReturn.
            ICVAPIResponse response = SMsg(msgData);
            // CreateResponseOutParam receives __method along with the returned data. Element 0 of
            // the result is the value for setting, the method's only out parameter.
            object[] outParam = CreateResponseOutParam(response.ApiOutData, __method);
            // This cast is a reference conversion. A null element leaves setting null, and an
            // element of any other type throws InvalidCastException.
            setting = (AVVDef.PcSetting)outParam[0];
        }

        /// <summary>
        /// AVVIEWERが使用するPC設定を変更
        /// </summary>
        /// <param name="setting">設定値</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(4, MsgSyncType.SYNC)]
        public void WritePcSettings(AVVDef.PcSetting setting)
        {
            ICVApplication.AppLogger.Trace();
            // WritePcSettings is the input-side counterpart of ReadPcSettings, numbers 4 and 3.
            MethodInfo __method = new WritePcSettingsDelegate(this.WritePcSettings).Method;
            object[] inputParam = new object[] {
				setting
			};

            ICVAPIMessage msgData = CreateMessageData(inputParam, __method);
            // This call is SYNC but void, so the SMsg response is discarded. Any failure on the
            // other side that does not surface as an exception from SMsg is not reported to the
            // caller.
            SMsg(msgData);
        }

        /// <summary>
        /// VpuControl_SetViewQualityForAVV
        /// </summary>
        /// <param name="quality">ListUpdate再生画質</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(5, MsgSyncType.SYNC)]
        public void VpuControl_SetViewQualityForAVV(ViewQuality quality)
        {
            ICVApplication.AppLogger.Trace();
            // quality is sent as given. This method does not read it back through
            // VpuControl_GetViewQuality to confirm it.
            MethodInfo __method = new VpuControl_SetViewQualityForAVVDelegate(this.VpuControl_SetViewQualityForAVV).Method;
            object[] inputParam = new object[] {
				quality
			};

            ICVAPIMessage msgData = CreateMessageData(inputParam, __method);
            // SYNC number 5; the response is not used.
            SMsg(msgData);
        }

        /// <summary>
        /// VpuControl_GetViewQuality
        /// </summary>
        /// <returns>画質</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(6, MsgSyncType.SYNC)]
        public ViewQuality VpuControl_GetViewQuality()
        {
            ICVApplication.AppLogger.Trace();
            // This SYNC call takes no arguments but returns a value, so the response is read
            // instead of discarded.
            MethodInfo __method = new VpuControl_GetViewQualityDelegate(this.VpuControl_GetViewQuality).Method;
            object[] inputParam = new object[] {
			};

            ICVAPIMessage msgData = CreateMessageData(inputParam, __method);
            // DataContractUtil.toObject converts ApiReturn into __method.ReturnType, here
            // ViewQuality, and the cast unboxes the result. If the converted value is null,
            // unboxing it to this value type throws NullReferenceException.
            return (ViewQuality)DataContractUtil.toObject(SMsg(msgData).ApiReturn, __method.ReturnType);
        }

        /// <summary>
        /// VPU_ChangeMode
        /// </summary>
        /// <returns>結果 ResultCodeを返します。</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(7, MsgSyncType.SYNC)]
        public ResultCode VpuControl_ChangeMode(InternalMode mode)
        {
            ICVApplication.AppLogger.Trace();
            // This is the SYNC mode change. Compare AVViewer_SetSDKModeASync, which sends the same
            // kind of InternalMode without waiting for a ResultCode.
            MethodInfo __method = new VpuControl_ChangeModeDelegate(this.VpuControl_ChangeMode).Method;
            object[] inputParam = new object[] {
				mode
			};

            ICVAPIMessage msgData = CreateMessageData(inputParam, __method);
            // The ResultCode is returned as the other side reported it, without being interpreted,
            // so the caller must check it.
            return (ResultCode)DataContractUtil.toObject(SMsg(msgData).ApiReturn, __method.ReturnType);
        }
        /// <summary>
        /// VPU_GetVpuVersion
        /// </summary>
        /// <returns>VPUタイプ</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(8, MsgSyncType.SYNC)]
        public VpuType VpuControl_GetVpuVersion()
        {
            ICVApplication.AppLogger.Trace();
            // Takes no arguments, so the message carries only the method identity.
            MethodInfo __method = new VpuControl_GetVpuVersionDelegate(this.VpuControl_GetVpuVersion).Method;
            object[] inputParam = new object[] {
			};

            ICVAPIMessage msgData = CreateMessageData(inputParam, __method);

            // The return type VpuType comes from __method.ReturnType, so the target type for
            // toObject always matches the declared return type of this method.
            return (VpuType)DataContractUtil.toObject(SMsg(msgData).ApiReturn, __method.ReturnType);
        }

        /// <summary>
        /// VpuControl_IsVpuVer30_30
        /// </summary>
        /// <returns>判定結果 </returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(9, MsgSyncType.SYNC)]
        public bool VpuControl_IsVpuVer30_30()
        {
            ICVApplication.AppLogger.Trace();
            // This version check is number 9. Its siblings are VpuControl_IsVpuVer30_40 (16),
            // VpuControl_IsVpuVer30_50 (21) and VpuControl_IsVpuVer30_51 (42), which differ only
            // in their delegate and number.
            MethodInfo __method = new VpuControl_IsVpuVer30_30Delegate(this.VpuControl_IsVpuVer30_30).Method;
            object[] inputParam = new object[] {
			};

            ICVAPIMessage msgData = CreateMessageData(inputParam, __method);
            // The result is unboxed to bool, so a null converted value throws instead of yielding
            // false.
            return (bool)DataContractUtil.toObject(SMsg(msgData).ApiReturn, __method.ReturnType);
        }

        /// <summary>
        /// VpuControl_VideoViewMain_Resize
        /// </summary>
        /// <param name="width">横幅</param>
        /// <param name="height">縦幅</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(10, MsgSyncType.SYNC)]
        public void VpuControl_VideoViewMain_Resize(int width, int height)
        {
            ICVApplication.AppLogger.Trace();
            MethodInfo __method = new VpuControl_VideoViewMain_ResizeDelegate(this.VpuControl_VideoViewMain_Resize).Method;
            // width then height, in declaration order. No range check is made here, so zero or
            // negative sizes are sent unchanged.
            object[] inputParam = new object[] {
				width,
				height
			};

            ICVAPIMessage msgData = CreateMessageData(inputParam, __method);
            // This is SYNC number 10 for the main view; the sub view uses number 11 with the same
            // argument layout.
            SMsg(msgData);
        }

        /// <summary>
        /// VpuControl_VideoViewSub_Resize
        /// </summary>
        /// <param name="width">横幅</param>
        /// <param name="height">縦幅</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(11, MsgSyncType.SYNC)]
        public void VpuControl_VideoViewSub_Resize(int width, int height)
        {
            ICVApplication.AppLogger.Trace();
            MethodInfo __method = new VpuControl_VideoViewSub_ResizeDelegate(this.VpuControl_VideoViewSub_Resize).Method;
            // Same layout as the main view resize, width then height, sent without validation.
            object[] inputParam = new object[] {
				width,
				height
			};

            ICVAPIMessage msgData = CreateMessageData(inputParam, __method);
            // The response is discarded, as for the main view.
            SMsg(msgData);
        }

        /// <summary>
        /// VpuControl_GetMode
        /// </summary>
        /// <returns>モード</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(12, MsgSyncType.SYNC)]
        public InternalMode VpuControl_GetMode()
        {
            ICVApplication.AppLogger.Trace();
            // Read-side counterpart of VpuControl_ChangeMode; this method sends nothing.
            MethodInfo __method = new VpuControl_GetModeDelegate(this.VpuControl_GetMode).Method;
            object[] inputParam = new object[] {
			};

            ICVAPIMessage msgData = CreateMessageData(inputParam, __method);
            // The result is converted to InternalMode through the method's own ReturnType.
            return (InternalMode)DataContractUtil.toObject(SMsg(msgData).ApiReturn, __method.ReturnType);
        }

        /// <summary>
        /// VpuControl_SetPlayOSD
        /// </summary>
        /// <param name="agency">機関名</param>
        /// <param name="unit">部隊名</param>
        /// <param name="shift">交番名</param>
        /// <param name="area">地域名</param>
        /// <param name="vehicleID">車両ＩＤ</param>
        /// <param name="officer1_ID">警官１ＩＤ</param>
        /// <param name="officer1_Name">警官１氏名</param>
        /// <param name="officer2_ID">警官２ＩＤ</param>
        /// <param name="officer2_Name">警官２氏名</param>
        /// <param name="camera_ID">記録機器番号</param>
        /// <param name="textLine">表示行数</param>
        /// <param name="timeStamp">表示タイムスタンプ状態</param>
        /// <param name="trigger">表示バックモード状態</param>
        /// <param name="fiveFields_BWC">5Fieldsデータ</param>
        /// <param name="fiveFields">5Fieldsデータ</param>
        /// <param name="radar_TGT">レーダー速度（対象車）</param>
        /// <param name="radar_OWN">レーダー速度（自車）</param>
        /// <param name="gPS_SPD">ＧＰＳ位置速度</param>
        /// <param name="gPS_LON">ＧＰＳ位置情報（Ｌｏｎ）</param>
        /// <param name="gPS_LAT">ＧＰＳ位置情報（Ｌａｔ）</param>
        /// /// <returns>結果</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(13, MsgSyncType.SYNC)]
        public bool VpuControl_SetPlayOSD(int agency, int unit, int shift, int area,
            int vehicleID, int officer1_ID, int officer1_Name, int officer2_ID, int officer2_Name,
            int camera_ID, int gPS_LAT, int gPS_LON, int gPS_SPD, int radar_OWN, int radar_TGT,
            int fiveFields, int fiveFields_BWC, int trigger, int timeStamp, int textLine, int strColor , int borderColor , int strPos , string strFont , int displayMode, int displayOrder)
        {
            ICVApplication.AppLogger.Trace();
            MethodInfo __method = new VpuControl_SetPlayOSDDelegate(this.VpuControl_SetPlayOSD).Method;
            // These are all 26 values in declaration order. CreateMessageData gets only this array
            // and the MethodInfo, so values are tied to parameters by position. Moving or dropping
            // one entry would pair every later value with the wrong parameter.
            object[] inputParam = new object[] {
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
			};

            // Only strFont is a reference type here; a null strFont goes into the message as null.
            ICVAPIMessage msgData = CreateMessageData(inputParam, __method);
            // Returns bool as number 13. The MP4Viewer variant, number 41, takes the same values
            // but returns a ResultCode.
            return (bool)DataContractUtil.toObject(SMsg(msgData).ApiReturn, __method.ReturnType);
        }

        /// <summary>
        /// AVVIEWERの停止
        /// </summary>
        /// /// <returns>結果</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(14, MsgSyncType.SYNC)]
        public bool AVViewer_UIStop()
        {
            ICVApplication.AppLogger.Trace();
            // This stops the AV viewer UI; MP4Viewer_UIStop, number 40, is the separate stop call
            // for the MP4 viewer.
            MethodInfo __method = new AVViewer_UIStopDelegate(this.AVViewer_UIStop).Method;
            object[] inputParam = new object[] {
			};

            ICVAPIMessage msgData = CreateMessageData(inputParam, __method);
            // The bool result is the other side's report. It is not compared with any state kept
            // here, because this class keeps none.
            return (bool)DataContractUtil.toObject(SMsg(msgData).ApiReturn, __method.ReturnType);
        }

        /// <summary>
        /// BWCの再生画像再描画
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(15, MsgSyncType.ASYNC)]
        public void VpuControl_BWCSnapshopReDraw()
        {
            ICVApplication.AppLogger.Trace();
            // The only ASYNC call outside the startup, settings-notice and MP4 viewer groups; it
            // takes no arguments.
            MethodInfo __method = new VpuControl_BWCSnapshopReDrawDelegate(this.VpuControl_BWCSnapshopReDraw).Method;
            object[] inputParam = new object[] {
            };

            ICVAPIMessage msgData = CreateMessageData(inputParam, __method);
            // Number 15; the SMsg result is discarded.
            SMsg(msgData);
        }

        #region ウィンドウ制御
        /// <summary>
        /// Windowハンドル取得
        /// </summary>
        /// <param name="mainHandle">メインハンドル</param>
        /// <param name="subHandle">サブハンドル</param>
        /// <returns>結果 mainHandle:メインウィンドウのハンドル / subHandle:サブウィンドウのハンドル</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(17, MsgSyncType.SYNC)]
        public void GetWindowHandle(out int mainHandle, out int subHandle)
        {
            ICVApplication.AppLogger.Trace();
            // Both out parameters are set to 0 so they can be read into inputParam. The message
            // therefore carries two zero placeholders.
            mainHandle = 0;
            subHandle = 0;
            MethodInfo __method = new GetWindowHandleDelegate(this.GetWindowHandle).Method;
            // The placeholders must be in the same order as the out parameters, so that each slot
            // lines up with the MethodInfo's parameter list.
            object[] inputParam = new object[] {
				mainHandle,
				subHandle
			};

            ICVAPIMessage msgData = CreateMessageData(inputParam, __method);
            // The response must be kept, because both handles come back in ApiOutData.
            ICVAPIResponse response = SMsg(msgData);
            // outParam holds one element per out parameter, in declaration order: index 0 is
            // mainHandle and index 1 is subHandle.
            object[] outParam = CreateResponseOutParam(response.ApiOutData, __method);
            // These casts unbox to Int32. A null element throws NullReferenceException, and a
            // boxed value of another type throws InvalidCastException, leaving the out parameters
            // at their placeholder values.
            mainHandle = (Int32)outParam[0];
            subHandle = (Int32)outParam[1];
        }

        /// <summary>
        /// ウィンドウを非表示にする
        /// </summary>
        /// <param name="handleId">制御するウィンドウのハンドル</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(18, MsgSyncType.SYNC)]
        public void HideWindow(int handleId)
        {
            ICVApplication.AppLogger.Trace();
            // handleId is sent as given. This method does not check that it is one of the handles
            // returned by GetWindowHandle.
            MethodInfo __method = new HideWindowDelegate(this.HideWindow).Method;
            object[] inputParam = new object[] {
				handleId
			};

            ICVAPIMessage msgData = CreateMessageData(inputParam, __method);
            // SYNC number 18; nothing is returned to the caller.
            SMsg(msgData);
        }

        /// <summary>
        /// ウィンドウを表示する
        /// </summary>
        /// <param name="handleId">制御するウィンドウのハンドル</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(19, MsgSyncType.SYNC)]
        public void ShowWindow(int handleId)
        {
            ICVApplication.AppLogger.Trace();
            // This is the counterpart of HideWindow, with the same single int argument.
            MethodInfo __method = new ShowWindowDelegate(this.ShowWindow).Method;
            object[] inputParam = new object[] {
				handleId
			};

            ICVAPIMessage msgData = CreateMessageData(inputParam, __method);
            // SYNC number 19; the response is discarded.
            SMsg(msgData);
        }

        /// <summary>
        /// ウィンドウを移動する
        /// </summary>
        /// <param name="handleId">制御するウィンドウのハンドル</param>
        /// <param name="x">移動先x座標</param>
        /// <param name="y">移動先y座標</param>
        /// <param name="width">幅</param>
        /// <param name="height">高さ</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(20, MsgSyncType.SYNC)]
        public void MoveWindow(int handleId, int x, int y, int width, int height)
        {
            ICVApplication.AppLogger.Trace();
            MethodInfo __method = new MoveWindowDelegate(this.MoveWindow).Method;
            // There are five values in the order handleId, x, y, width, height; swapping any two
            // would send, for example, a width as a coordinate.
            object[] inputParam = new object[] {
				handleId,
				x,
				y,
				width,
				height
			};

            ICVAPIMessage msgData = CreateMessageData(inputParam, __method);
            // SYNC number 20; no result or out value is read.
            SMsg(msgData);
        }
        #endregion

        /// <summary>
        /// VpuControl_IsVpuVer30_50
        /// </summary>
        /// <returns>判定結果</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(21, MsgSyncType.SYNC)]
        public bool VpuControl_IsVpuVer30_50()
        {
            ICVApplication.AppLogger.Trace();
            // This version check is number 21, one of the four identical-shape VPU version
            // queries.
            MethodInfo __method = new VpuControl_IsVpuVer30_50Delegate(this.VpuControl_IsVpuVer30_50).Method;
            object[] inputParam = new object[] {
			};

            ICVAPIMessage msgData = CreateMessageData(inputParam, __method);
            // The bool comes only from the converted ApiReturn; no fallback value is supplied if
            // the conversion fails.
            return (bool)DataContractUtil.toObject(SMsg(msgData).ApiReturn, __method.ReturnType);
        }

        /// <summary>
        /// AVV起動メインウィンドウIgnoreEventを設定
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(22, MsgSyncType.SYNC)]
        public void SetWindowIgnoreEvent(bool isIgnoreEvent)
        {
            ICVApplication.AppLogger.Trace();
            // The flag is boxed into a one-element array.
            MethodInfo __method = new SetWindowIgnoreEventDelegate(this.SetWindowIgnoreEvent).Method;
            object[] inputParam = new object[] {
				isIgnoreEvent
			};

            ICVAPIMessage msgData = CreateMessageData(inputParam, __method);
            // SYNC number 22; the response is discarded.
            SMsg(msgData);
        }

        #region MP4Viewer制御

        /// <summary>
        /// MP4Viewerの起動パラメータをセット 非同期
        /// </summary>
        /// <param name="info">起動情報</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(23, MsgSyncType.ASYNC)]
        public void MP4Viewer_ExecuteSetParam(AVVDef.MP4ViewerUIStartupInfo info)
        {
            ICVApplication.AppLogger.Trace();
            // This opens the ASYNC group for the MP4 viewer, numbers 23 to 25. It is the MP4
            // counterpart of AVViewer_ExecuteRequest and sends its startup info as given, null
            // included.
            MethodInfo __method = new MP4Viewer_ExecuteSetParamDelegate(this.MP4Viewer_ExecuteSetParam).Method;
            object[] inputParam = new object[] {
				info
			};

            ICVAPIMessage msgData = CreateMessageData(inputParam, __method);
            // The call does not wait for a result, so the caller cannot tell here whether the
            // parameters were accepted.
            SMsg(msgData);
        }

        /// <summary>
        /// リストアップデートしてMP4Viewerを表示する 非同期
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(24, MsgSyncType.ASYNC)]
        public void MP4Viewer_ExecuteSetPlayList()
        {
            ICVApplication.AppLogger.Trace();
            // Takes no arguments; whatever play list is used is not chosen here.
            MethodInfo __method = new MP4Viewer_ExecuteSetPlayListDelegate(this.MP4Viewer_ExecuteSetPlayList).Method;
            object[] inputParam = new object[] {
			};

            ICVAPIMessage msgData = CreateMessageData(inputParam, __method);
            // ASYNC number 24; the response is ignored.
            SMsg(msgData);
        }

        /// <summary>
        /// MP4Viewer 再生一時停止
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(25, MsgSyncType.ASYNC)]
        public void MP4Viewer_ExecutePlayPause()
        {
            ICVApplication.AppLogger.Trace();
            // ASYNC number 25. It sends no instance id, unlike MP4Viewer_Pause, which is SYNC and
            // names an instance.
            MethodInfo __method = new MP4Viewer_ExecutePlayPauseDelegate(this.MP4Viewer_ExecutePlayPause).Method;
            object[] inputParam = new object[] {
			};

            ICVAPIMessage msgData = CreateMessageData(inputParam, __method);
            // The SMsg result is discarded.
            SMsg(msgData);
        }

        /// <summary>
        /// デコードインスタンスハンドル取得
        /// </summary>
        /// <param name="mp4Handle">デコードインスタンスハンドル</param>
        /// <returns>結果 mp4Handle:デコードインスタンスハンドル</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(26, MsgSyncType.SYNC)]
        public void MP4Viewer_GetWindowHandle(out int mp4Handle)
        {
            ICVApplication.AppLogger.Trace();
            // The single out parameter is set to 0 so it can be read into the array; the message
            // carries that zero.
            mp4Handle = 0;
            MethodInfo __method = new MP4Viewer_GetWindowHandleDelegate(this.MP4Viewer_GetWindowHandle).Method;
            object[] inputParam = new object[] {
				mp4Handle
			};

            ICVAPIMessage msgData = CreateMessageData(inputParam, __method);
            // The response is kept because the handle arrives in ApiOutData.
            ICVAPIResponse response = SMsg(msgData);
            // Index 0 is the value for mp4Handle, the method's only out parameter.
            object[] outParam = CreateResponseOutParam(response.ApiOutData, __method);
            // Unboxing to Int32 throws if the element is null or of another type, leaving
            // mp4Handle at 0.
            mp4Handle = (Int32)outParam[0];
        }

        /// <summary>
        /// MP4Viewer ListUpdate タイムスタンプ表示　ビューリサイズ通知
        /// </summary>
        /// <param name="width">横サイズ</param>
        /// <param name="height">縦サイズ</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(27, MsgSyncType.SYNC)]
        public void MP4Viewer_VideoView_Resize(int width, int height)
        {
            ICVApplication.AppLogger.Trace();
            MethodInfo __method = new MP4Viewer_VideoView_ResizeDelegate(this.MP4Viewer_VideoView_Resize).Method;
            // width and height are sent unchecked, in that order.
            object[] inputParam = new object[] {
				width,
				height
			};

            ICVAPIMessage msgData = CreateMessageData(inputParam, __method);
            // SYNC number 27; the response is discarded.
            SMsg(msgData);
        }

        /// <summary>
        /// MP4Viewer ファイルをListUpdateする形でVPUにループ再生を要求
        /// </summary>
        /// <param name="instance_id">ListUpdate動画再生時にVPUに渡したAPIハンドル</param>
        /// <param name="jump_time">Listアップデート再生時に指定するジャンプ発生時間</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(28, MsgSyncType.SYNC)]
        public ResultCode MP4Viewer_SetSeek(int instance_id, string jump_time)
        {
            ICVApplication.AppLogger.Trace();
            MethodInfo __method = new MP4Viewer_SetSeekDelegate(this.MP4Viewer_SetSeek).Method;
            // instance_id and jump_time are sent by position. jump_time is a string that this
            // method does not parse or validate, so an empty, malformed or null value is sent
            // unchanged.
            object[] inputParam = new object[] {
				instance_id,
				jump_time
			};

            ICVAPIMessage msgData = CreateMessageData(inputParam, __method);
            // The ResultCode is the only sign of whether the seek was accepted.
            return (ResultCode)DataContractUtil.toObject(SMsg(msgData).ApiReturn, __method.ReturnType);
        }

        /// <summary>
        /// MP4Viewer 再生
        /// </summary>
        /// <param name="instance_id">対象デコードのハンドル</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(29, MsgSyncType.SYNC)]
        public ResultCode MP4Viewer_Play(int instance_id)
        {
            ICVApplication.AppLogger.Trace();
            MethodInfo __method = new MP4Viewer_PlayDelegate(this.MP4Viewer_Play).Method;
            // instance_id is sent as given. It is not checked against the handle from
            // MP4Viewer_GetWindowHandle.
            object[] inputParam = new object[] {
				instance_id
			};

            ICVAPIMessage msgData = CreateMessageData(inputParam, __method);
            // SYNC number 29, returning a ResultCode.
            return (ResultCode)DataContractUtil.toObject(SMsg(msgData).ApiReturn, __method.ReturnType);
        }

        /// <summary>
        /// MP4Viewer 時刻再生
        /// </summary>
        /// <param name="instance_id">対象デコードのハンドル</param>
        /// <param name="process_time">再生時刻</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(30, MsgSyncType.SYNC)]
        public ResultCode MP4Viewer_PlayByTime(int instance_id, string process_time)
        {
            ICVApplication.AppLogger.Trace();
            MethodInfo __method = new MP4Viewer_PlayByTimeDelegate(this.MP4Viewer_PlayByTime).Method;
            // process_time is a string, handled like jump_time in MP4Viewer_SetSeek: it is passed
            // through without parsing.
            object[] inputParam = new object[] {
				instance_id,
				process_time
			};

            ICVAPIMessage msgData = CreateMessageData(inputParam, __method);
            // SYNC number 30, returning a ResultCode.
            return (ResultCode)DataContractUtil.toObject(SMsg(msgData).ApiReturn, __method.ReturnType);
        }

        /// <summary>
        /// MP4Viewer  再生中かどうかチェック
        /// </summary>
        /// <returns>結果 true:再生中 false:再生中でない</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(31, MsgSyncType.SYNC)]
        public bool MP4Viewer_IsPlaying()
        {
            ICVApplication.AppLogger.Trace();
            // This is a query with no arguments and no instance id.
            MethodInfo __method = new MP4Viewer_IsPlayingDelegate(this.MP4Viewer_IsPlaying).Method;
            object[] inputParam = new object[] {
			};

            ICVAPIMessage msgData = CreateMessageData(inputParam, __method);
            // The bool is unboxed directly from the converted return value.
            return (bool)DataContractUtil.toObject(SMsg(msgData).ApiReturn, __method.ReturnType);
        }

        /// <summary>
        /// プレビュー MP4Viewer  画像制御(ポーズ)
        /// </summary>
        /// <param name="instance_id">デコードのインスタンスハンドル</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(32, MsgSyncType.SYNC)]
        public ResultCode MP4Viewer_Pause(int instance_id)
        {
            ICVApplication.AppLogger.Trace();
            MethodInfo __method = new MP4Viewer_PauseDelegate(this.MP4Viewer_Pause).Method;
            // instance_id is the only argument.
            object[] inputParam = new object[] {
				instance_id
			};

            ICVAPIMessage msgData = CreateMessageData(inputParam, __method);
            // SYNC number 32; the ResultCode comes back unchanged.
            return (ResultCode)DataContractUtil.toObject(SMsg(msgData).ApiReturn, __method.ReturnType);
        }

        /// <summary>
        /// プレビュー MP4Viewer  コマ戻し
        /// </summary>
        /// <param name="instance_id">デコードのインスタンスハンドル</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(33, MsgSyncType.SYNC)]
        public ResultCode MP4Viewer_PrevFrame(int instance_id)
        {
            ICVApplication.AppLogger.Trace();
            MethodInfo __method = new MP4Viewer_PrevFrameDelegate(this.MP4Viewer_PrevFrame).Method;
            // Steps back one frame for the given instance; this is the counterpart of
            // MP4Viewer_NextFrame, number 34.
            object[] inputParam = new object[] {
				instance_id
			};

            ICVAPIMessage msgData = CreateMessageData(inputParam, __method);
            // SYNC number 33, returning a ResultCode.
            return (ResultCode)DataContractUtil.toObject(SMsg(msgData).ApiReturn, __method.ReturnType);
        }

        /// <summary>
        /// プレビュー MP4Viewer  コマ送り
        /// </summary>
        /// <param name="instance_id">デコードのインスタンスハンドル</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(34, MsgSyncType.SYNC)]
        public ResultCode MP4Viewer_NextFrame(int instance_id)
        {
            ICVApplication.AppLogger.Trace();
            MethodInfo __method = new MP4Viewer_NextFrameDelegate(this.MP4Viewer_NextFrame).Method;
            // Same single-argument layout as MP4Viewer_PrevFrame.
            object[] inputParam = new object[] {
				instance_id
			};

            ICVAPIMessage msgData = CreateMessageData(inputParam, __method);
            // SYNC number 34.
            return (ResultCode)DataContractUtil.toObject(SMsg(msgData).ApiReturn, __method.ReturnType);
        }

        /// <summary>
        /// プレビュー MP4Viewer  画像制御(早戻し等　再生速度Step)
        /// </summary>
        /// <param name="instance_id">デコードのインスタンスハンドル</param>
        /// <param name="speed">再生速度</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(35, MsgSyncType.SYNC)]
        public ResultCode MP4Viewer_BackwardPlay(int instance_id, int speed)
        {
            ICVApplication.AppLogger.Trace();
            MethodInfo __method = new MP4Viewer_BackwardPlayDelegate(this.MP4Viewer_BackwardPlay).Method;
            // speed is sent as given. No range or sign check is made here, and the same holds for
            // the forward and slow variants.
            object[] inputParam = new object[] {
				instance_id,
				speed
			};

            ICVAPIMessage msgData = CreateMessageData(inputParam, __method);
            // SYNC number 35; the four speed-based play calls, numbers 35 to 38, share this layout
            // of instance_id then speed.
            return (ResultCode)DataContractUtil.toObject(SMsg(msgData).ApiReturn, __method.ReturnType);
        }

        /// <summary>
        /// プレビュー MP4Viewer  画像制御(早送り等　再生速度Step)
        /// </summary>
        /// <param name="instance_id">デコードのインスタンスハンドル</param>
        /// <param name="speed">再生速度</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(36, MsgSyncType.SYNC)]
        public ResultCode MP4Viewer_ForwardPlay(int instance_id, int speed)
        {
            ICVApplication.AppLogger.Trace();
            MethodInfo __method = new MP4Viewer_ForwardPlayDelegate(this.MP4Viewer_ForwardPlay).Method;
            // Same argument order as MP4Viewer_BackwardPlay.
            object[] inputParam = new object[] {
				instance_id,
				speed
			};

            ICVAPIMessage msgData = CreateMessageData(inputParam, __method);
            // SYNC number 36.
            return (ResultCode)DataContractUtil.toObject(SMsg(msgData).ApiReturn, __method.ReturnType);
        }

        /// <summary>
        /// プレビュー MP4Viewer  画像制御(低速　再生速度Step)
        /// </summary>
        /// <param name="instance_id">デコードのインスタンスハンドル</param>
        /// <param name="speed">再生速度</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(37, MsgSyncType.SYNC)]
        public ResultCode MP4Viewer_SlowBackwardPlay(int instance_id, int speed)
        {
            ICVApplication.AppLogger.Trace();
            MethodInfo __method = new MP4Viewer_SlowBackwardPlayDelegate(this.MP4Viewer_SlowBackwardPlay).Method;
            // instance_id then speed, unchecked.
            object[] inputParam = new object[] {
				instance_id,
				speed
			};

            ICVAPIMessage msgData = CreateMessageData(inputParam, __method);
            // SYNC number 37.
            return (ResultCode)DataContractUtil.toObject(SMsg(msgData).ApiReturn, __method.ReturnType);
        }

        /// <summary>
        /// プレビュー MP4Viewer  画像制御(低速　再生速度Step)
        /// </summary>
        /// <param name="instance_id">デコードのインスタンスハンドル</param>
        /// <param name="speed">再生速度</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(38, MsgSyncType.SYNC)]
        public ResultCode MP4Viewer_SlowForwardPlay(int instance_id, int speed)
        {
            ICVApplication.AppLogger.Trace();
            MethodInfo __method = new MP4Viewer_SlowForwardPlayDelegate(this.MP4Viewer_SlowForwardPlay).Method;
            // instance_id then speed, in the same layout as the other three speed calls.
            object[] inputParam = new object[] {
				instance_id,
				speed
			};

            ICVAPIMessage msgData = CreateMessageData(inputParam, __method);
            // SYNC number 38.
            return (ResultCode)DataContractUtil.toObject(SMsg(msgData).ApiReturn, __method.ReturnType);
        }

        /// <summary>
        /// プレビュー MP4Viewer  ミュート制御
        /// </summary>
        /// <param name="audioInCh">音声入力ch</param>
        /// <param name="mode">音声出力モード</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(39, MsgSyncType.SYNC)]
        public ResultCode MP4Viewer_AudioMute(int audioInCh, AudioOutputMode mode)
        {
            ICVApplication.AppLogger.Trace();
            MethodInfo __method = new MP4Viewer_AudioMuteDelegate(this.MP4Viewer_AudioMute).Method;
            // audioInCh is an int channel number and mode is an AudioOutputMode, both sent as
            // given.
            object[] inputParam = new object[] {
				audioInCh,
				mode
			};

            ICVAPIMessage msgData = CreateMessageData(inputParam, __method);
            // SYNC number 39, returning a ResultCode.
            return (ResultCode)DataContractUtil.toObject(SMsg(msgData).ApiReturn, __method.ReturnType);
        }

        /// <summary>
        /// MP4Viewerの終了
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(40, MsgSyncType.SYNC)]
        public bool MP4Viewer_UIStop()
        {
            ICVApplication.AppLogger.Trace();
            // This stops the MP4 viewer and is separate from AVViewer_UIStop.
            MethodInfo __method = new MP4Viewer_UIStopDelegate(this.MP4Viewer_UIStop).Method;
            object[] inputParam = new object[] {
			};

            ICVAPIMessage msgData = CreateMessageData(inputParam, __method);
            // SYNC number 40; the returned bool is passed to the caller unchanged.
            return (bool)DataContractUtil.toObject(SMsg(msgData).ApiReturn, __method.ReturnType);
        }

        /// <summary>
        /// MP4Viewer_SetPlayOSD
        /// </summary>
        /// <param name="agency">機関名</param>
        /// <param name="unit">部隊名</param>
        /// <param name="shift">交番名</param>
        /// <param name="area">地域名</param>
        /// <param name="vehicleID">車両ＩＤ</param>
        /// <param name="officer1_ID">警官１ＩＤ</param>
        /// <param name="officer1_Name">警官１氏名</param>
        /// <param name="officer2_ID">警官２ＩＤ</param>
        /// <param name="officer2_Name">警官２氏名</param>
        /// <param name="camera_ID">記録機器番号</param>
        /// <param name="textLine">表示行数</param>
        /// <param name="timeStamp">表示タイムスタンプ状態</param>
        /// <param name="trigger">表示バックモード状態</param>
        /// <param name="fiveFields_BWC">5Fieldsデータ</param>
        /// <param name="fiveFields">5Fieldsデータ</param>
        /// <param name="radar_TGT">レーダー速度（対象車）</param>
        /// <param name="radar_OWN">レーダー速度（自車）</param>
        /// <param name="gPS_SPD">ＧＰＳ位置速度</param>
        /// <param name="gPS_LON">ＧＰＳ位置情報（Ｌｏｎ）</param>
        /// <param name="gPS_LAT">ＧＰＳ位置情報（Ｌａｔ）</param>
        /// /// <returns>結果</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(41, MsgSyncType.SYNC)]
        public ResultCode MP4Viewer_SetPlayOSD(int agency, int unit, int shift, int area,
            int vehicleID, int officer1_ID, int officer1_Name, int officer2_ID, int officer2_Name,
            int camera_ID, int gPS_LAT, int gPS_LON, int gPS_SPD, int radar_OWN, int radar_TGT,
            int fiveFields, int fiveFields_BWC, int trigger, int timeStamp, int textLine, int strColor, int borderColor, int strPos, string strFont, int displayMode, int displayOrder)
        {
            ICVApplication.AppLogger.Trace();
            MethodInfo __method = new MP4Viewer_SetPlayOSDDelegate(this.MP4Viewer_SetPlayOSD).Method;
            // The same 26 values, in the same order, as in VpuControl_SetPlayOSD. Because the
            // array is positional, both lists must follow their own method's declaration order
            // exactly.
            object[] inputParam = new object[] {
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
			};

            // The message is built from this method's own MethodInfo, so it goes out under number
            // 41 rather than 13.
            ICVAPIMessage msgData = CreateMessageData(inputParam, __method);
            // The result is converted to ResultCode, not bool, because __method.ReturnType is
            // taken from this method.
            return (ResultCode)DataContractUtil.toObject(SMsg(msgData).ApiReturn, __method.ReturnType);
        }
        #endregion
        /// <summary>
        /// VpuControl_IsVpuVer30_51
        /// </summary>
        /// <returns>判定結果</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(42, MsgSyncType.SYNC)]
        public bool VpuControl_IsVpuVer30_51()
        {
            ICVApplication.AppLogger.Trace();
            // This version check is number 42, the highest number in the class.
            MethodInfo __method = new VpuControl_IsVpuVer30_51Delegate(this.VpuControl_IsVpuVer30_51).Method;
            object[] inputParam = new object[] {
			};

            ICVAPIMessage msgData = CreateMessageData(inputParam, __method);
            // The result is unboxed to bool like the other version checks.
            return (bool)DataContractUtil.toObject(SMsg(msgData).ApiReturn, __method.ReturnType);
        }
        #region VpuControl_IsVpuVer30_40
        /// <summary>
        /// VpuControl_IsVpuVer30_40
        /// </summary>
        /// <returns>判定結果 </returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(16, MsgSyncType.SYNC)]
        public bool VpuControl_IsVpuVer30_40()
        {
            ICVApplication.AppLogger.Trace();
            // Number 16 is declared here, after number 42. It fills the gap between numbers 15 and
            // 17, so the attribute number, not the position in the file, identifies the call.
            MethodInfo __method = new VpuControl_IsVpuVer30_40Delegate(this.VpuControl_IsVpuVer30_40).Method;
            object[] inputParam = new object[] {
			};

            ICVAPIMessage msgData = CreateMessageData(inputParam, __method);
            // The conversion and unboxing are identical to the other three version checks.
            return (bool)DataContractUtil.toObject(SMsg(msgData).ApiReturn, __method.ReturnType);
        }
        #endregion
        #endregion
    }
}
