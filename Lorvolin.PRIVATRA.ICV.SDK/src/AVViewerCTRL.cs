/*
 * Serves requests that come from the UI process. It keeps startup parameters in the static
 * FECtrlCommonData, creates the VPU control object through FESDK and relays that object's
 * notifications. It also passes window operations to the ActiveX process and drives MP4 playback
 * through the ActiveX API. Most request methods answer by calling a matching Response method on
 * the UI API rather than by returning a value. MP4 playback needs MP4Viewer_ExecuteSetParam before
 * MP4Viewer_ExecuteSetPlayList, and MP4Viewer_UIStop resets the module ID to -1. PC settings make
 * a round trip through an XML file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.APFW.Util;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.SDK;
using static Lorvolin.PRIVATRA.ICV.FE.Error;

namespace Lorvolin.PRIVATRA.ICV.AVViewer.CTRL
{
    /// <summary>
    /// AVViewerコントローラ
    /// UIプロセスからの要求を受けてVPU制御SDK(FECtrlCommonData.vpuControl)とActiveXプロセスを操作し、
    /// 結果と通知をUIプロセスへ返す。
    /// </summary>
    public class AVViewerCTRL
    {
        /// <summary>UIプロセスのID</summary>
        public const string UIProcessId = "UIProcess";

        /// <summary>ActiveXプロセスのID</summary>
        public const string ActiveXProcessId = "ActiveXProcess";

        /// <summary>PC設定ファイル</summary>
        public static string PcSettingFilePath { get; set; } = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Lorvolin", "ICV", "AVViewer", "PcSetting.xml");

        /// <summary>通知の値としてJSONの既知の型に登録した型</summary>
        private static readonly HashSet<Type> notifyTypes = new HashSet<Type>();

        /// <summary>MP4再生モジュールのインスタンスID</summary>
        private int mp4InstanceId = -1;

        /// <summary>
        /// Looked up through ICVApplication.GetApi on every access, so each call reaches whichever
        /// ActiveXProcess API is registered at that moment.
        /// </summary>
        private IICVActiveXAPI ActXApi
        {
            get { return ICVApplication.GetApi<IICVActiveXAPI>(ActiveXProcessId); }
        }

        /// <summary>
        /// Also looked up on every access; all Response, notify and result calls to the UI go
        /// through it.
        /// </summary>
        private IICVAVVArchiveUIAPI UIApi
        {
            get { return ICVApplication.GetApi<IICVAVVArchiveUIAPI>(UIProcessId); }
        }

        #region AVViewer

        /// <summary>
        /// AVViewer単体で起動します。
        /// 起動パラメータを共通データへ保持し、VPU制御SDKを作成してUIを起動し、UIへ結果を返す。
        /// </summary>
        public void AVViewer_ExecuteRequest(AVVDef.AVViewerUIStartupInfo info)
        {
            // info.AvvStartPrm may be null. In that case the proxy and buffering settings below
            // keep their previous values in FECtrlCommonData, while isOnePlay and avvStartPrm are
            // still overwritten.
            AVVDef.AVViewerStartParam prm = info.AvvStartPrm;
            FECtrlCommonData.isOnePlay = info.isOnePlay;
            FECtrlCommonData.avvStartPrm = prm;
            if (prm != null)
            {
                FECtrlCommonData.isUseAzureProxyServer = prm.isUseAzureProxyServer;
                FECtrlCommonData.azureProxyIP = prm.azureProxyIP;
                FECtrlCommonData.azureProxyPort = prm.azureProxyPort;
                FECtrlCommonData.bufferingOnOff = prm.bufferingOnOff;
                FECtrlCommonData.bufferingTime = prm.bufferingTime;
                FECtrlCommonData.bufferingOnOffNoAPS = prm.bufferingOnOffNoAPS;
                FECtrlCommonData.bufferingTimeNoAPS = prm.bufferingTimeNoAPS;
                // 呼出元の再生ファイルは起動パラメータでUIへ渡す
                prm.PrmPlayFiles = info.playFiles;
            }

            // A null list is not converted, so startupPlayFiles is cleared to null.
            StreamFiles playFiles = info.playFiles == null ? null : FEBaseUtil.CnvFromStreamFiles(info.playFiles);
            FECtrlCommonData.startupPlayFiles = playFiles;

            // UIがBWC USBとして扱う呼出元(USB_FE、USB_BEC)のフォルダもBWCの記録として開く
            IVpuControl vpuControl = Lorvolin.PRIVATRA.ICV.FESDK.FESDK.CreateObjectForAVV(this.ActXApi, info.mainViewInfo, info.subViewInfo,
                playFiles, AVVUtil.IsBWCEvent(playFiles) || (prm != null && prm.isAvvBWCUSBCaller()));
            // Only an object that was created gets the callback; SDKNotify then relays its
            // notifications to the UI.
            if (vpuControl != null)
            {
                vpuControl.RegisterCallback(this.SDKNotify);
            }
            // Stored even when null, so later requests can see that there is no SDK.
            // AVViewer_SettingAfter and AVViewer_SetSDKModeASync check for this, and
            // AVViewer_UIStop then returns true.
            FECtrlCommonData.vpuControl = vpuControl;

            // UIプロセスのビューワを呼出元の起動パラメータで開き(再生ウィンドウは作成済み)、結果を返す
            this.UIApi.AVViewer_Start(prm);
            // AVViewer_Start is sent before the result, so the UI viewer opens with prm even when
            // creation failed; the failure is then reported as ModuleError.
            this.UIApi.AVViewer_ExecuteResponse(vpuControl != null, vpuControl != null ? ErrorCode.Success : ErrorCode.ModuleError);
        }

        /// <summary>
        /// 設定画面の終了後、保存されたPC設定をVPU制御SDKへ反映してUIへ応答する。
        /// </summary>
        public void AVViewer_SettingAfter()
        {
            AVVDef.PcSetting setting;
            // ReadPcSettings never yields null, so the setting is used without a check.
            this.ReadPcSettings(out setting);
            FECtrlCommonData.bfAngle = setting.BFAngle;
            if (FECtrlCommonData.vpuControl != null)
            {
                // Only the view quality goes to the SDK; BFAngle is just stored in the common
                // data.
                FECtrlCommonData.vpuControl.SetViewQualityForAVV(setting.ViewQuality);
            }
            this.UIApi.AVViewer_SettingAfterResponse();
        }

        /// <summary>
        /// SDKの動作モードを変更し、結果をUIへ返す。
        /// </summary>
        public void AVViewer_SetSDKModeASync(InternalMode mode)
        {
            // Without an SDK object the UI receives Error, and ChangeMode is not called.
            ResultCode code = FECtrlCommonData.vpuControl == null ? ResultCode.Error : FECtrlCommonData.vpuControl.ChangeMode(mode);
            this.UIApi.AVViewer_SetSDKModeASyncResult(code);
        }

        /// <summary>
        /// PC設定値を読み込みます。ファイルが無い、または読めない場合は既定値。
        /// </summary>
        public void ReadPcSettings(out AVVDef.PcSetting setting)
        {
            // Reset first so that a missing file, a deserialization exception or a null result all
            // fall through to the default object below.
            setting = null;
            try
            {
                if (File.Exists(PcSettingFilePath))
                {
                    using (FileStream fs = new FileStream(PcSettingFilePath, FileMode.Open, FileAccess.Read))
                    {
                        setting = (AVVDef.PcSetting)new XmlSerializer(typeof(AVVDef.PcSetting)).Deserialize(fs);
                    }
                }
            }
            catch (Exception e)
            {
                // The error is logged and swallowed, so the caller cannot tell a read failure from
                // a missing file.
                ICVApplication.AppLogger.Error(e);
            }
            if (setting == null)
            {
                setting = new AVVDef.PcSetting();
            }
        }

        /// <summary>
        /// PC設定値を保存します。
        /// </summary>
        public void WritePcSettings(AVVDef.PcSetting setting)
        {
            try
            {
                // Creates the folder chain under CommonApplicationData on the first save; a folder
                // that already exists is not an error.
                Directory.CreateDirectory(Path.GetDirectoryName(PcSettingFilePath));
                // FileMode.Create replaces any previous file. Exceptions are only logged and not
                // rethrown, so callers get no failure signal.
                using (FileStream fs = new FileStream(PcSettingFilePath, FileMode.Create, FileAccess.Write))
                {
                    new XmlSerializer(typeof(AVVDef.PcSetting)).Serialize(fs, setting);
                }
            }
            catch (Exception e)
            {
                ICVApplication.AppLogger.Error(e);
            }
        }

        /// <summary>
        /// UIの終了。VPU制御SDKを切断・破棄する。
        /// </summary>
        public bool AVViewer_UIStop()
        {
            IVpuControl vpuControl = FECtrlCommonData.vpuControl;
            if (vpuControl == null)
            {
                // With nothing to disconnect, the stop counts as a success.
                return true;
            }
            // The disconnect is requested before DisposeObject. The result of the mode change, not
            // of the disposal, is returned, and the static reference is cleared even if the
            // disconnect failed.
            ResultCode code = vpuControl.ChangeMode(InternalMode.DISCONNECT_MODE);
            Lorvolin.PRIVATRA.ICV.FESDK.FESDK.DisposeObject();
            FECtrlCommonData.vpuControl = null;
            return code == ResultCode.Success;
        }

        /// <summary>
        /// VPU制御SDKからの通知をUIへ渡す。
        /// 通知の値(列挙値、配列など)はobject[]で送られるため、その型をJSONの既知の型に登録してから送る。
        /// </summary>
        private object SDKNotify(NotifyCode code, params object[] param)
        {
            // The lock serializes access to the static set. Because Add returns false for a type
            // already present, each runtime type is registered as a known type only once: two
            // notifications that both carry the same enum type register it on the first one.
            if (param != null)
            {
                lock (notifyTypes)
                {
                    foreach (object value in param)
                    {
                        if (value != null && notifyTypes.Add(value.GetType()))
                        {
                            DataContractUtil.AddKnownType(value.GetType());
                        }
                    }
                }
            }
            // Relayed after registration, so the serializer already knows the value types; the SDK
            // always receives null back.
            this.UIApi.AVViewer_SDKNotifyCallback(code, param);
            return null;
        }

        #endregion

        #region ActiveXウィンドウ

        public void GetWindowHandle(out int mainHandle, out int subHandle)
        {
            this.ActXApi.GetWindowHandle(out mainHandle, out subHandle);
        }

        public void HideWindow(int handleId)
        {
            this.ActXApi.HideWindow(handleId);
        }

        public void ShowWindow(int handleId)
        {
            this.ActXApi.ShowWindow(handleId);
        }

        public void MoveWindow(int handleId, int x, int y, int width, int height)
        {
            this.ActXApi.MoveWindow(handleId, x, y, width, height);
        }

        public void SetWindowIgnoreEvent(bool isIgnoreEvent)
        {
            this.ActXApi.SetWindowIgnoreEvent(isIgnoreEvent);
        }

        #endregion

        #region MP4Viewer

        /// <summary>
        /// MP4再生の準備。再生インスタンスと再生モジュールを作り、表示ウィンドウを割り当てる。
        /// </summary>
        public void MP4Viewer_ExecuteSetParam(AVVDef.MP4ViewerUIStartupInfo info)
        {
            FECtrlCommonData.mp4ViewerUIStartupInfo = info;
            FECtrlCommonData.mp4ViewerPlayFiles = CreateMP4PlayFiles(info.mp4SelInfo);

            IICVActiveXAPI actX = this.ActXApi;
            string key = AVVDef.MP4PlayActXKey;
            bool result = false;
            bool aspect43 = false;
            // The instance is created under the fixed key AVVDef.MP4PlayActXKey, which every MP4
            // method below passes to the ActiveX API.
            if (actX.CreateInstance(key, VpuType.Ver25, ScreenType.MP4) == ResultCode.Success)
            {
                // A negative ID means no module was added. It is still kept in mp4InstanceId,
                // which the other MP4 methods test with >= 0.
                this.mp4InstanceId = actX.AddPlayModule(key, 0, 1);
                if (this.mp4InstanceId >= 0 && info.viewInfo != null)
                {
                    // A missing viewInfo still counts as success if the module was added; only the
                    // window assignment is skipped.
                    actX.AddVideoWindow(key, this.mp4InstanceId, info.viewInfo.Handle, info.viewInfo.Width, info.viewInfo.Height, -1, -1);
                }
                result = this.mp4InstanceId >= 0;
                // 映像の縦横比が16:9より4:3に近ければ4:3
                double ratio = actX.GetAspectRatio(key);
                // Worked example: a ratio of 1.4 is 0.067 away from 4:3 and 0.378 away from 16:9,
                // so aspect43 is true. A non-positive ratio, or a failed instance creation, leaves
                // it false.
                aspect43 = ratio > 0 && Math.Abs(ratio - 4.0 / 3.0) < Math.Abs(ratio - 16.0 / 9.0);
            }
            this.UIApi.MP4Viewer_ExecuteSetParamResponse(result, aspect43);
        }

        /// <summary>
        /// MP4ファイルを再生リストへ登録し、再生の長さをUIへ通知する。
        /// </summary>
        public void MP4Viewer_ExecuteSetPlayList()
        {
            IICVActiveXAPI actX = this.ActXApi;
            string key = AVVDef.MP4PlayActXKey;
            AVVDef.MP4ViewerStreamFiles files = FECtrlCommonData.mp4ViewerPlayFiles;
            // startTime comes from the conversion info, may be null, and is passed with every
            // file.
            string startTime = (files != null && files.mp4Info != null) ? files.mp4Info.startTime : null;

            // Requires at least one MP4 file and a module from MP4Viewer_ExecuteSetParam;
            // otherwise nothing is sent to ActiveX and false is reported.
            bool result = files != null && files.mp4List.Count > 0 && this.mp4InstanceId >= 0;
            if (result)
            {
                // The old list is cleared first, so repeated calls replace it. Files are then
                // added with their list index as position. Adding stops at the first failure, and
                // the entries added before it stay in place.
                actX.DeletePlayList(key, this.mp4InstanceId);
                for (int i = 0; i < files.mp4List.Count; i++)
                {
                    if (!actX.AddPlayListMP4(key, this.mp4InstanceId, i, files.mp4List[i], startTime))
                    {
                        result = false;
                        break;
                    }
                }
            }
            this.UIApi.MP4Viewer_ExecuteSetPlayListResponse(result);
            // The end time is sent only after a successful list and only when startup info exists;
            // its text is the ToString of GetDuration's result.
            if (result && FECtrlCommonData.mp4ViewerUIStartupInfo != null)
            {
                // 再生の長さ(変換情報の開始～終了)を再生スライダーの終端として通知する
                this.UIApi.MP4Viewer_NotifyEndTime(FECtrlCommonData.mp4ViewerUIStartupInfo.GetDuration().ToString());
            }
        }

        /// <summary>
        /// 再生中なら一時停止、停止中なら再生する。
        /// </summary>
        public void MP4Viewer_ExecutePlayPause()
        {
            // Toggles on the module's IsActive state. With no module, IsPlaying is false, so Play
            // is tried and InstanceOf passes -1.
            ResultCode code = this.MP4Viewer_IsPlaying() ? this.MP4Viewer_Pause(this.mp4InstanceId) : this.MP4Viewer_Play(this.mp4InstanceId);
            this.UIApi.MP4Viewer_ExecutePlayPauseResponse(code == ResultCode.Success);
        }

        public void MP4Viewer_GetWindowHandle(out int mp4Handle)
        {
            this.ActXApi.GetWindowHandleMP4(out mp4Handle);
        }

        public void MP4Viewer_VideoViewResize(int width, int height)
        {
            // Uses the stored ID directly, so before MP4Viewer_ExecuteSetParam it passes -1.
            this.ActXApi.SetVideoRect(AVVDef.MP4PlayActXKey, this.mp4InstanceId, width, height, -1, -1);
        }

        public ResultCode MP4Viewer_SetSeek(int instance_id, string jump_time)
        {
            return ToResult(this.ActXApi.JumpMP4(AVVDef.MP4PlayActXKey, this.InstanceOf(instance_id), jump_time));
        }

        public ResultCode MP4Viewer_Play(int instance_id)
        {
            return ToResult(this.ActXApi.Play(AVVDef.MP4PlayActXKey, this.InstanceOf(instance_id)));
        }

        public ResultCode MP4Viewer_PlayByTime(int instance_id, string process_time)
        {
            return ToResult(this.ActXApi.PlayByTimeMP4(AVVDef.MP4PlayActXKey, this.InstanceOf(instance_id), process_time));
        }

        public bool MP4Viewer_IsPlaying()
        {
            return this.mp4InstanceId >= 0 && this.ActXApi.IsActive(AVVDef.MP4PlayActXKey, this.mp4InstanceId);
        }

        public ResultCode MP4Viewer_Pause(int instance_id)
        {
            return ToResult(this.ActXApi.Pause(AVVDef.MP4PlayActXKey, this.InstanceOf(instance_id)));
        }

        public ResultCode MP4Viewer_PrevFrame(int instance_id)
        {
            return ToResult(this.ActXApi.PrevFrame(AVVDef.MP4PlayActXKey, this.InstanceOf(instance_id)));
        }

        public ResultCode MP4Viewer_NextFrame(int instance_id)
        {
            return ToResult(this.ActXApi.NextFrame(AVVDef.MP4PlayActXKey, this.InstanceOf(instance_id)));
        }

        public ResultCode MP4Viewer_BackwardPlay(int instance_id, int speed)
        {
            int id = this.InstanceOf(instance_id);
            IICVActiveXAPI actX = this.ActXApi;
            // The current play time is read first and given as the starting position;
            // MP4Viewer_ForwardPlay does the same for FastForward.
            return ToResult(actX.FastBackward(AVVDef.MP4PlayActXKey, id, speed, actX.PlayTimeMP4(AVVDef.MP4PlayActXKey, id)));
        }

        public ResultCode MP4Viewer_ForwardPlay(int instance_id, int speed)
        {
            int id = this.InstanceOf(instance_id);
            IICVActiveXAPI actX = this.ActXApi;
            return ToResult(actX.FastForward(AVVDef.MP4PlayActXKey, id, speed, actX.PlayTimeMP4(AVVDef.MP4PlayActXKey, id)));
        }

        public ResultCode MP4Viewer_SlowBackwardPlay(int instance_id, int speed)
        {
            // direction 1:逆方向
            return ToResult(this.ActXApi.SlowPlay(AVVDef.MP4PlayActXKey, this.InstanceOf(instance_id), 1, speed));
        }

        public ResultCode MP4Viewer_SlowForwardPlay(int instance_id, int speed)
        {
            // direction 0:順方向
            return ToResult(this.ActXApi.SlowPlay(AVVDef.MP4PlayActXKey, this.InstanceOf(instance_id), 0, speed));
        }

        /// <summary>
        /// 音声出力の切替。Offは音量0でミュート、それ以外は出力モードをバランスに指定する。
        /// </summary>
        public ResultCode MP4Viewer_AudioMute(int audioInCh, AudioOutputMode mode)
        {
            // Any mode other than Off sets volume 100 and passes the mode as its integer value.
            // Since audioInCh goes through InstanceOf, it is ignored once a module exists.
            int volume = mode == AudioOutputMode.Off ? 0 : 100;
            return ToResult(this.ActXApi.SetAudioVolume(AVVDef.MP4PlayActXKey, this.InstanceOf(audioInCh), volume, (int)mode));
        }

        /// <summary>
        /// MP4再生の終了。再生を止めて再生インスタンスを解放する。
        /// </summary>
        public bool MP4Viewer_UIStop()
        {
            IICVActiveXAPI actX = this.ActXApi;
            bool result = true;
            if (this.mp4InstanceId >= 0)
            {
                // Stop's result becomes the return value; the result of RemovePlayModule is not
                // checked.
                result = actX.Stop(AVVDef.MP4PlayActXKey, this.mp4InstanceId);
                actX.RemovePlayModule(AVVDef.MP4PlayActXKey, this.mp4InstanceId);
                this.mp4InstanceId = -1;
            }
            // ReleaseInstance runs even when no module was added, so a failed
            // MP4Viewer_ExecuteSetParam is also released.
            actX.ReleaseInstance(AVVDef.MP4PlayActXKey);
            FECtrlCommonData.mp4ViewerPlayFiles = null;
            return result;
        }

        public ResultCode MP4Viewer_SetPlayOSD(int agency, int unit, int shift, int area, int vehicleID, int officer1_ID, int officer1_Name, int officer2_ID, int officer2_Name, int camera_ID, int gPS_LAT, int gPS_LON, int gPS_SPD, int radar_OWN, int radar_TGT, int fiveFields, int fiveFields_BWC,
            int trigger, int timeStamp, int textLine, int strColor, int borderColor, int strPos, string strFont, int displayMode, int displayOrder)
        {
            // Passes every display setting on unchanged under the MP4 key, with no instance ID.
            return ToResult(this.ActXApi.SetPlayOSD(AVVDef.MP4PlayActXKey, agency, unit, shift, area, vehicleID, officer1_ID, officer1_Name, officer2_ID, officer2_Name, camera_ID, gPS_LAT, gPS_LON, gPS_SPD, radar_OWN, radar_TGT, fiveFields, fiveFields_BWC,
                trigger, timeStamp, textLine, strColor, borderColor, strPos, strFont, displayMode, displayOrder));
        }

        /// <summary>
        /// UIの指定するストリーム番号(0始まり)を、作成した再生モジュールのインスタンスIDにする。
        /// </summary>
        private int InstanceOf(int instance_id)
        {
            // Once a module exists, the UI's number is ignored: with mp4InstanceId 3, both
            // InstanceOf(0) and InstanceOf(1) give 3. Before that, or after MP4Viewer_UIStop, the
            // UI's value is used as it is.
            return this.mp4InstanceId >= 0 ? this.mp4InstanceId : instance_id;
        }

        private static ResultCode ToResult(bool ok)
        {
            return ok ? ResultCode.Success : ResultCode.Error;
        }

        /// <summary>
        /// 変換情報のファイル一覧から、再生するMP4と字幕(VTT)のパスを作る。
        /// </summary>
        private static AVVDef.MP4ViewerStreamFiles CreateMP4PlayFiles(MP4ConvertInfo info)
        {
            AVVDef.MP4ViewerStreamFiles files = new AVVDef.MP4ViewerStreamFiles();
            // The conversion info is kept even when null, and MP4Viewer_ExecuteSetPlayList reads
            // startTime from it.
            files.mp4Info = info;
            if (info == null || info.files == null)
            {
                return files;
            }
            foreach (MP4FileInfo file in info.files)
            {
                // With path "dir" and filename "a.mp4" the entry is "dir\a.mp4"; with an empty
                // path the bare filename is used.
                string path = string.IsNullOrEmpty(info.path) ? file.filename : Path.Combine(info.path, file.filename);
                // Extension matching ignores case, so "A.MP4" counts. Files with other extensions
                // are dropped, and the list order follows info.files.
                if (file.filename.EndsWith(".mp4", StringComparison.OrdinalIgnoreCase))
                {
                    files.mp4List.Add(path);
                }
                else if (file.filename.EndsWith(".vtt", StringComparison.OrdinalIgnoreCase))
                {
                    files.vttList.Add(path);
                }
            }
            return files;
        }

        #endregion
    }
}
