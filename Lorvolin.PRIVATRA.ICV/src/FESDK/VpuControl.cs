/*
 * Drives live viewing, streaming to a back end, recording and a set of camera settings for a
 * vehicle video unit, and picks a different call sequence for each unit version held in
 * vpuVersion. Live view goes through the inCarVideoX player component keyed by actXKey: StartLive
 * opens RTP reception, attaches play modules or video windows to mainView and subView and starts
 * playback, and StopLive releases them in roughly the reverse order. The channel lists
 * currentChannelList and archiveChannelList are touched here only under channelListLock, and
 * StartRecord reads the camera entries that StartLive put there. Remote operations go through
 * requestCommand, cast to Request_V25 for the XML and multi-channel calls, or through config on
 * older versions. Results come back as ResultCode values, and failures are logged.
 */
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using System.Linq;
using System.Collections.Concurrent;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// カメラ操作クラス
    /// </summary>
    public partial class VpuControl : VpuControlBase, IVpuControl
    {
        /// <summary>
        /// When the camera settings report this value as the auto-zoom end position,
        /// CreateAutoZoomParam sends "LAST" instead of a number. Any other value is sent as its
        /// decimal text.
        /// </summary>
        private const int AutoZoomSavedPosition = -22;

        /// <summary>
        /// ライブ開始
        /// </summary>
        /// <returns></returns>
        public override ResultCode StartLive()
        {
            // Picks one of three start sequences by vpuVersion: up to Ver12, exactly Ver20, and
            // every newer version. A failing step logs and returns early with isStartLive still
            // false, so a later call runs the whole sequence again.
            ResultCode result;
			// Returning Success when already live makes repeated calls harmless; in this listing
			// only StopLive clears isStartLive.
			if (isStartLive)
			{
				return ResultCode.Success;
			}

            //Ver1.6
            if (vpuVersion <= VpuType.Ver12)
            {
                //VS開始
                result = requestCommand.VSStartLive();
                // On these older units the unit is asked to start streaming before the local
                // player opens, so a failure here leaves nothing local to release.
                if (result != ResultCode.Success)
                {
                    ICVApplication.AppLogger.Error(result.ToString());
                    return result;
                }

                //画像再生用コンポーネントの鍵を入手
                if (inCarVideoX.OpenRTP(actXKey, 5000, 5002, 5004) == false)
                {
					// OpenRTP returns only a bool, so its failure is reported as the generic
					// FailedStartLive.
					ICVApplication.AppLogger.Error(ResultCode.FailedStartLive.ToString());
					return ResultCode.FailedStartLive;
                }

                //音声チャネルを選択
                inCarVideoX.SelectAudio(actXKey, 0, 0);
                inCarVideoX.SelectAudio(actXKey, 1, 0);

                //ビューを設定
                mainViewWindowDescriptor = inCarVideoX.AddVideoWindow(actXKey, 0, mainView.Handle, 0, 0, 0, 0);
                // mainViewWindowDescriptor now holds the descriptor from AddVideoWindow. StopLive
                // removes that window and resets it to -1, the value the Ver20 path tests to mean
                // no window.
                inCarVideoX.SetVideoChannel(actXKey, 0, 0);
                inCarVideoX.SetVideoChannel(actXKey, mainViewWindowDescriptor, 0);

                //画像再生開始
                if (inCarVideoX.Play(actXKey, -1) == false)
                {
					ICVApplication.AppLogger.Error(ResultCode.FailedStartLive.ToString());
					return ResultCode.FailedStartLive;
                }
                // isStartLive is set only after Play succeeds, so a failure at any earlier step
                // leaves the flag false.
                isStartLive = true;
                return ResultCode.Success;
            }
            else if (vpuVersion == VpuType.Ver20)
            {
                //サムネイルの#EVENT（meta data）を毎秒送信させるため。
                this.inCarVideoX.SetParam(actXKey, "OnUTCChanged", "on");

                //画像再生用コンポーネントの鍵を入手
                if (inCarVideoX.OpenRTP2(actXKey, 5020, 5022, 5024, 5026, 5004, 5006) == false)
                {
                    ICVApplication.AppLogger.Error(ResultCode.FailedStartLive.ToString());
                    return ResultCode.FailedStartLive;
                }

                // A sub window left from an earlier start is removed first, so subView has at most
                // one window attached from this path.
                if (subViewWindowDescriptor != -1)
                {
                    inCarVideoX.RemoveVideoWindow(actXKey, subViewWindowDescriptor);
                }

                //ビューを設定
                subViewWindowDescriptor = inCarVideoX.AddVideoWindow(actXKey, 1, subView.Handle, 0, 0, 0, 0);
                // The sub view is bound to component channel 1 through the descriptor just
                // returned.
                inCarVideoX.SetVideoChannel(actXKey, subViewWindowDescriptor, 1);

                // These checks only log; a -1 descriptor does not stop the start. The main check
                // reports whatever descriptor is currently stored in mainViewWindowDescriptor.
                if (mainViewWindowDescriptor == -1)
                {
                    ICVApplication.AppLogger.Error("StartLive[Main] failed.");
                }
                else
                {
                    ICVApplication.AppLogger.Error("StartLive[Main] succeeded. " + mainViewWindowDescriptor.ToString());
                }

                if (subViewWindowDescriptor == -1)
                {
                    ICVApplication.AppLogger.Error("StartLive[Sub] failed.");
                }
                else
                {
                    ICVApplication.AppLogger.Error("StartLive[Sub] succeeded. " + subViewWindowDescriptor.ToString());
                }
                //音声チャネルを選択
                inCarVideoX.SelectAudio(actXKey, 0, 0);
                inCarVideoX.SelectAudio(actXKey, 1, 0);
                //VCF41接続時ノイズ
                inCarVideoX.SelectAudio(actXKey, 2, 0);
                inCarVideoX.SelectAudio(actXKey, 3, 0);

				if (inCarVideoX.Play(actXKey, -1) == false)
				{
					ICVApplication.AppLogger.Error(ResultCode.FailedStartLive.ToString());
					return ResultCode.FailedStartLive;
				}
                // Meta event logging is switched off once playback runs; StopLive on this version
                // switches it back on.
                inCarVideoX.SetOnMetaEventLogEnabled(actXKey, false);
            }
            else
            {
				// mainCh and subCh are 1-based video input numbers, where 0 means no channel. They
				// decide which play modules and windows are created below, and they are sent to
				// the GUI at the end.
				int mainCh = 0;
                int subCh = 0;
                // The lock covers all teardown and rebuilding of currentChannelList and
                // archiveChannelList. StartRecord and StopLive take the same lock, so they do not
                // see a half-built list.
                lock (channelListLock)
                {
                    //既に、再生モジュール(archive)が作成されている場合は、削除する。
                    if (archiveChannelList.Count > 0)
                    {
                        // Archive playback that is still set up is torn down first. The steps are:
                        // stop, delete each play list, clear and remove the camera windows, remove
                        // play module 0, drop the meta list, close the component, release the
                        // event file lock and empty the list. Live modules then start from a
                        // closed component.
                        this.inCarVideoX.Stop(actXKey, 0);
                        foreach (var item in archiveChannelList)
                        {
                            this.inCarVideoX.DeletePlayList(actXKey, item.InstanceId);
                            if (item.IsCamera)
                            {
                                this.inCarVideoX.ClearImage(actXKey, item.InstanceId);
                                this.inCarVideoX.RemoveVideoWindow(actXKey, item.InstanceId);
                            }
                        }
                        this.inCarVideoX.RemovePlayModule(actXKey, 0);
                        this.inCarVideoX.DeleteMetaList(actXKey);

                        this.inCarVideoX.Close(actXKey);
                        //ロックファイル削除
                        EventFileUnlock();
                        archiveChannelList.Clear();
                    }

                    // The live modules from a previous start are removed next and
                    // currentChannelList is emptied, so the list rebuilt below holds only this
                    // start's entries.
                    this.inCarVideoX.ClearImage(actXKey, 0);

                    //既存の再生モジュールのビューを削除する。
                    foreach (var item in currentChannelList)
                    {
                        if (item.IsCamera)
                        {
                            this.inCarVideoX.RemoveVideoWindow(actXKey, item.InstanceId);
                        }
                    }

                    this.inCarVideoX.RemovePlayModule(actXKey, 0);
                    currentChannelList.Clear();

                    //go live
                    VpuControlCommon.SetDecResolution(
                        0,
                        this.inCarVideoX,
                        actXKey,
                        viewQuality,
                        frameRate,
                        transInterval,
                        false,
                        this);
                    // When isVPU4000 is set, the device type parameter is written after the
                    // decoder resolution; other units skip this step.
                    if (isVPU4000)//Ver30はこちらで設定
                    {
                        this.inCarVideoX.SetParam(actXKey, "DeviceType", "3");
                    }

					Config_V25 configV25 = this.config as Config_V25;

					VideoAllocationInfo videoAllocationInfo = null;
                    // Without allocation info the camera connection states are unknown, so the
                    // start fails with FailedStartLive.
                    result = this.config.GetVideoAllocationInfo(out videoAllocationInfo);
                    if (result != ResultCode.Success)
                    {
                        ICVApplication.AppLogger.Error("Cannot get VideoAllocationInfo.");
                        return ResultCode.FailedStartLive;
                    }
                    // videoInChannelArray holds one On/Off entry per video input, indexed by the
                    // input number minus one. Every channel choice below is checked against it.
                    SwitchValue[] videoInChannelArray = ((VideoAllocationInfoVer25)videoAllocationInfo).GetCameraConnection();
                    if (isvpuVer40_20)
                    {
                        // On isvpuVer40_20 units, a front camera whose model name matches this
                        // string sets isConnectVCF41P and stores its resolution. That flag later
                        // selects the partial or panoramic view area for input 1.
                        if (((VideoAllocationInfoVer25)videoAllocationInfo).FrontCameraModelName == "WV-VCF41P")
                        {
                            this.isConnectVCF41P = true;
                            this.VCF41PResolution = ((VideoAllocationInfoVer25)videoAllocationInfo).ResolutionFrontCamera;
                        }
                        else
                        {
                            this.isConnectVCF41P = false;
                        }
                    }
                    // configToLiveFlag forces the configured default live view for one start. It
                    // is cleared below, so the next start restores the last used view instead.
                    if (configToLiveFlag)
                    {
                        VPUSettingData vpuData;
                        result = configV25.GetVpuInfo(out vpuData, false, true);
                        if (result != ResultCode.Success)
                        {
                            ICVApplication.AppLogger.Error("Cannot get DefaultLiveView Settings.");
                            return ResultCode.FailedStartLive;
                        }

                        ConfigApplication.DefaultLiveViewSetting dlvChannels = vpuData.ConfigApplication.DefaultLiveView;
                        // The five flags are ordered Front, Other1 to Other4, so index 0 is input
                        // 1 and index 4 is input 5, which matches the videoInCh - 1 lookup below.
                        bool[] defaultViewSetting = new bool[] {
                            dlvChannels.Front,
                            dlvChannels.Other1,
                            dlvChannels.Other2,
                            dlvChannels.Other3,
                            dlvChannels.Other4};
                        // The array is passed by ref, so validateDefaultLiveView can rewrite flags
                        // from the connection states before channels are chosen.
                        validateDefaultLiveView(ref defaultViewSetting, videoInChannelArray);

                        // Inputs are visited in ConstDefine.LiveDisplayChannelOrder, not in
                        // numeric order. The first enabled input becomes main, the second becomes
                        // sub, and the loop then stops. For example, if the order begins 1, 2, 3
                        // and only inputs 1 and 3 are enabled, mainCh is 1 and subCh is 3. With a
                        // single enabled input, subCh stays 0.
                        for (int i = 0; i < defaultViewSetting.Length; i++)
                        {
                            int videoInCh = ConstDefine.LiveDisplayChannelOrder[i];
                            if (defaultViewSetting[videoInCh - 1])
                            {
                                if (mainCh == 0)
                                {
                                    mainCh = videoInCh;
                                }
                                else if (subCh == 0)
                                {
                                    subCh = videoInCh;
                                    break;
                                }
                            }
                        }
                        configToLiveFlag = false;
                        // The view mode is applied with the chosen pair before any play module
                        // exists. The last argument is true here, while the restore of a double
                        // view below passes false.
                        SetCameraViewMode(this.isConnectVCF41P, mainCh, subCh, true);
                    }
                    else
                    {
                        // 前回の表示モードに基づいて、ライブビュー開始時チャンネルを決定
                        if (lastViewMode == LastStandardViewMode.Double) // DoubleビューからライブOFFの場合
                        {
                            // Restoring a double view needs both stored channels to be 1-based and
                            // nonzero, since each one minus one indexes videoInChannelArray.
                            mainCh = this.lastDoubleViewChannels[0];
                            subCh = this.lastDoubleViewChannels[1];

                            // An Off state on either stored channel triggers the replacement
                            // below. If both are On, the stored pair is used unchanged.
                            bool mainOff = (videoInChannelArray[mainCh - 1] == SwitchValue.Off);
                            bool subOff = (videoInChannelArray[subCh - 1] == SwitchValue.Off);

                            if (mainOff || subOff)
                            {
                                // newMainCh and newSubCh are the first two inputs that are On, in
                                // display order. They are used only to replace stored channels
                                // whose camera is now Off.
                                int newMainCh = 0;
                                int newSubCh = 0;
                                for (int i = 0; i < videoInChannelArray.Length; ++i)
                                {
                                    int videoInCh = ConstDefine.LiveDisplayChannelOrder[i];
                                    if (videoInChannelArray[videoInCh - 1] == SwitchValue.On)
                                    {
                                        if (newMainCh == 0)
                                        {
                                            newMainCh = videoInCh;
                                        }
                                        else if (newSubCh == 0)
                                        {
                                            newSubCh = videoInCh;
                                            break;
                                        }
                                    }
                                }

                                // When both stored channels are Off, the pair is replaced
                                // outright. Either one may end up 0 if fewer than two inputs are
                                // On.
                                if (mainOff && subOff)
                                {
                                    mainCh = newMainCh;
                                    subCh = newSubCh;
                                }
                                else if (mainOff && !subOff)
                                {
                                    // Only main is Off. If there is no second On input, the only
                                    // On input is the stored sub, so it is promoted to main and
                                    // the view becomes single. Otherwise main takes the first On
                                    // input that is not the sub. With stored (1, 3) and inputs 2
                                    // and 3 On in that order, the pair becomes (2, 3). With inputs
                                    // 3 and 4 On, newMainCh equals the sub, so main becomes 4.
                                    if (newSubCh == 0)
                                    {
                                        mainCh = subCh;
                                        subCh = 0;
                                    }
                                    else if (subCh == newMainCh)
                                    {
                                        mainCh = newSubCh;
                                    }
                                    else
                                    {
                                        mainCh = newMainCh;
                                    }
                                }
                                else if (!mainOff && subOff)
                                {
                                    // Only sub is Off, so sub takes the first On input that is not
                                    // main. If main is the first On input, sub becomes the second
                                    // one, which is 0 when none exists and leaves a single view.
                                    // Otherwise sub becomes the first On input.
                                    if (mainCh == newMainCh)
                                    {
                                        subCh = newSubCh;
                                    }
                                    else
                                    {
                                        subCh = newMainCh;
                                    }
                                }
                            }

                            this.SetCameraViewMode(this.isConnectVCF41P, mainCh, subCh, false); // 前回のサブカメラもライブビューで開始
                        }
                        else if (lastViewMode == LastStandardViewMode.Single)
                        {
                            // A single view restores lastSingleViewChannel. If isSimple is set,
                            // lastSimpleChannel wins instead, and isSimple is cleared so this
                            // override applies to one start only.
                            mainCh = lastSingleViewChannel;
                            subCh = 0;

                            if (isSimple) {
                              mainCh = lastSimpleChannel;
                              // Input 1 with the flagged front camera gets a special view area.
                              // From the simple view it uses Main_Partial. On a plain restore it
                              // uses Main_Partial only if that was the last area, and Panoramic
                              // with argument 0 otherwise. All other cases use Normal.
                              if (isConnectVCF41P && mainCh == 1) {
                                this.SetCameraViewMode(actXKey, ViewAreaType.Main_Partial, null, true);
                              } else {
                                this.SetCameraViewMode(actXKey, ViewAreaType.Normal, null, true);
                              }
                              isSimple = false;
                            }else{
                              if (isConnectVCF41P && mainCh == 1)
                              {
                                  if (lastSingleViewAreaType == ViewAreaType.Main_Partial)
                                  {
                                      this.SetCameraViewMode(actXKey, ViewAreaType.Main_Partial, null, true);
                                  }
                                  else
                                  {
                                      this.SetCameraViewMode(actXKey, ViewAreaType.Panoramic, 0, true);
                                  }
                              }
                              else
                              {
                                  this.SetCameraViewMode(actXKey, ViewAreaType.Normal, null, true);
                              }
                            }
                        }
                        else
                        {
                            // With no recorded view mode, the configured default live view is read
                            // and chosen the same way as above. Here, however, no view mode call
                            // is made and configToLiveFlag is left as it is.
                            VPUSettingData vpuData;
                            result = configV25.GetVpuInfo(out vpuData, false, true);
                            if (result != ResultCode.Success)
                            {
                                ICVApplication.AppLogger.Error("Cannot get DefaultLiveView Settings.");
                                return ResultCode.FailedStartLive;
                            }

                            ConfigApplication.DefaultLiveViewSetting dlvChannels = vpuData.ConfigApplication.DefaultLiveView;
                            bool[] defaultViewSetting = new bool[] {
                                dlvChannels.Front,
                                dlvChannels.Other1,
                                dlvChannels.Other2,
                                dlvChannels.Other3,
                                dlvChannels.Other4};
                            validateDefaultLiveView(ref defaultViewSetting, videoInChannelArray);

                            for (int i = 0; i < defaultViewSetting.Length; i++)
                            {
                                int videoInCh = ConstDefine.LiveDisplayChannelOrder[i];
                                if (defaultViewSetting[videoInCh - 1])
                                {
                                    if (mainCh == 0)
                                    {
                                        mainCh = videoInCh;
                                    }
                                    else if (subCh == 0)
                                    {
                                        subCh = videoInCh;
                                        break;
                                    }
                                }
                            }
                        }

                    }
                    // Play modules with windows are created only for nonzero channels, so with
                    // both channels at 0 no camera output is bound. Each entry's InstanceId is the
                    // component handle later used to remove its window. StartRecord reads these
                    // camera entries in list order, main first.
                    ChannelWindowRelation channelMainCamera = null;
                    ChannelWindowRelation channelSubCamera = null;
                    //メイン・サブのカメラに再生モジュールをアサインする。
                    if(mainCh != 0){
                        channelMainCamera = new ChannelWindowRelation();
                        channelMainCamera.InstanceId = this.inCarVideoX.AddPlayModule(actXKey, 0, mainCh);
                        channelMainCamera.CameraId = mainCh;
                        channelMainCamera.IsCamera = true;
                        channelMainCamera.IsCameraAudio = false;
                        currentChannelList.Add(channelMainCamera);
                        this.inCarVideoX.SetBackColor(actXKey, channelMainCamera.InstanceId, 0);
                    }
                    if (subCh != 0)
                    {
                        channelSubCamera = new ChannelWindowRelation();
                        channelSubCamera.InstanceId = this.inCarVideoX.AddPlayModule(actXKey, 0, subCh);
                        channelSubCamera.CameraId = subCh;
                        channelSubCamera.IsCamera = true;
                        channelSubCamera.IsCameraAudio = false;
                        currentChannelList.Add(channelSubCamera);
                        this.inCarVideoX.SetBackColor(actXKey, channelSubCamera.InstanceId, 0);
                    }
                    //音声切り替え用チャネルを作成する
                    for (int i = 2; i <= 5; i++)
                    {
                        // Four audio-only entries are added for inputs 2 to 5 through module type
                        // 1, then three entries for inputs 1 to 3 through type 2. All seven have
                        // IsCamera false, so teardown removes no windows for them and StartRecord
                        // skips them.
                        ChannelWindowRelation channelTemp = new ChannelWindowRelation();
                        channelTemp.CameraId = i;
                        channelTemp.IsCamera = false;
                        channelTemp.IsCameraAudio = true;
                        channelTemp.InstanceId = this.inCarVideoX.AddPlayModule(actXKey, 1, channelTemp.CameraId);
                        currentChannelList.Add(channelTemp);
                    }

                    for (int i = 1; i <= 3; i++)
                    {
                        ChannelWindowRelation channelTemp = new ChannelWindowRelation();
                        channelTemp.CameraId = i;
                        channelTemp.IsCamera = false;
                        channelTemp.IsCameraAudio = false;
                        channelTemp.InstanceId = this.inCarVideoX.AddPlayModule(actXKey, 2, channelTemp.CameraId);
                        currentChannelList.Add(channelTemp);
                    }
                    // Windows are attached only after every module exists. They are sized to the
                    // controls' current width and height, with -1 for the last two arguments.
                    if (channelMainCamera != null)
                    {
                        //Viewを設定する。
                        this.inCarVideoX.AddVideoWindow(actXKey, channelMainCamera.InstanceId, mainView.Handle, mainView.Width, mainView.Height, -1, -1);
                    }
                    if (channelSubCamera != null)
                    {
                        //Viewを設定する。
                        this.inCarVideoX.AddVideoWindow(actXKey, channelSubCamera.InstanceId, subView.Handle, subView.Width, subView.Height, -1, -1);
                    }

                    //プロトコル解析を行う画像再生用コンポーネントは入ってくる通信のポートを設定する
                    if (!this.inCarVideoX.OpenRTP3(actXKey, 5030, 32))
                    {
                        // OpenRTP3 and VSStart run after the modules and windows are in place. A
                        // failure here returns with currentChannelList already filled, and the
                        // next StartLive or StopLive empties it.
                        ICVApplication.AppLogger.Error(ResultCode.FailedStartLive.ToString());
                        return ResultCode.FailedStartLive;
                    }

                    //VSの開始(再生開始も行われる)
                    if (!inCarVideoX.VSStart(actXKey, 0))
                    {
                        ICVApplication.AppLogger.Error(ResultCode.FailedStartLive.ToString());
                        return ResultCode.FailedStartLive;
                    }

                    //初期のボリューム設定。
                    inCarVideoX.SetAudioVolume(actXKey, 0, 0, 1);

                    //ビュー情報の更新
                    if (subCh != 0)
                    {
                        // The chosen channels are stored as the last view, so the next start
                        // without configToLiveFlag restores them. When both are 0, nothing is
                        // stored and lastViewMode keeps its previous value.
                        this.lastDoubleViewChannels[0] = mainCh;
                        this.lastDoubleViewChannels[1] = subCh;
                        this.lastViewMode = LastStandardViewMode.Double;
                    }
                    else if (mainCh != 0)
                    {
                        this.lastSingleViewChannel = mainCh;
                        this.lastViewMode = LastStandardViewMode.Single;
                    }
                }
                this.inCarVideoX.SetOnMetaEventLogEnabled(actXKey, false);
                isStartLive = true;

                // The GUI receives the chosen main and sub inputs, with 0 for a missing one.
                GUINotify(NotifyCode.InitCameraChannel, new object[] { mainCh, subCh });
            }
            isStartLive = true;
            return ResultCode.Success;
        }

        /// <summary>
        /// ライブ停止
        /// </summary>
        /// <returns></returns>
        public override ResultCode StopLive()
        {
            //Ver1.6
            if (vpuVersion <= VpuType.Ver12)
            {
                //映像再生のメモリーを解放する。
                inCarVideoX.RemoveVideoWindow(actXKey, mainViewWindowDescriptor);
                // -1 is the no-window value that the other paths test, so the released descriptor
                // is not reused.
                mainViewWindowDescriptor = -1;

                //画像再生コンポーネントを閉じる
                inCarVideoX.Close(actXKey);
                // The unit is told to stop streaming after the local component closes. That
                // request's result becomes this method's result, and isStartLive is cleared either
                // way.
                ResultCode ret = requestCommand.VSStopLive();
                isStartLive = false;
                return ret;
            }
            else if (vpuVersion == VpuType.Ver20)
            {
                //映像再生のメモリーを解放する。
                if (subViewWindowDescriptor != -1)
                {
                    inCarVideoX.RemoveVideoWindow(actXKey, subViewWindowDescriptor);
                    subViewWindowDescriptor = -1;
                }

                // This turns off the UTC change events enabled in StartLive. Meta event logging is
                // re-enabled after the close, which reverses the start order.
                inCarVideoX.SetParam(actXKey, "OnUTCChanged", "off");

                //画像再生コンポーネントを閉じる
                inCarVideoX.Close(actXKey);

                inCarVideoX.SetOnMetaEventLogEnabled(actXKey, true);
            }
            else
            {
                // Under the same lock as StartLive, the unit stream stops first. Then the camera
                // entries' windows are removed, play module 0 is removed and the list is emptied,
                // before the component closes. Audio entries have no windows, so only IsCamera
                // items need RemoveVideoWindow.
                lock (this.channelListLock)
                {
                    this.inCarVideoX.VSStop(actXKey);

                    this.inCarVideoX.ClearImage(actXKey, 0);
                    //ビューから画像を削除する。
                    foreach (var item in currentChannelList)
                    {
                        if (item.IsCamera)
                        {
                            this.inCarVideoX.RemoveVideoWindow(actXKey, item.InstanceId);
                        }
                    }

                    this.inCarVideoX.RemovePlayModule(actXKey, 0);
                    currentChannelList.Clear();
                    this.inCarVideoX.Close(actXKey);
                }
                this.inCarVideoX.SetOnMetaEventLogEnabled(actXKey, true);
            }
            // For Ver20 and newer, Success is returned without checking any component call above.
            isStartLive = false;
            return ResultCode.Success;
        }

        /// <summary>
        /// BEへのライブ開始
        /// </summary>
        /// <param name="ipAddress"></param>
        /// <param name="rcvAudioPort"></param>
        /// <param name="rcvVideoPort"></param>
        /// <param name="sendAudioPort"></param>
        /// <param name="sendVideoPort"></param>
        /// <returns></returns>
        public override ResultCode InitLiveBE(string ipAddress, Int32 rcvAudioPort, Int32 rcvVideoPort, Int32 rcvMetaPort, Int32 sendAudioPort, Int32 sendVideoPort, Int32 sendMetaPort, Int32 videoCh, Int32 audioCh, bool viaFE)
        {
            // Only LIVE_MODE and ARCHIVE_MODE accept a back-end stream. Any other mode returns
            // Error before anything is sent.
            ResultCode result;
            switch (mode)
            {
                case InternalMode.LIVE_MODE:
                case InternalMode.ARCHIVE_MODE:
                    break;
                default:
                    return ResultCode.Error;
            }
            //ver2.0系
            if (vpuVersion == VpuType.Ver20)
            {
                //ver2.0はイメージ表示ポート番号をセット
                result = requestCommand.VSSetRTPPortBE(rcvVideoPort, rcvAudioPort);
                // Ver20 must first pass its video and audio receive ports to the unit. Versions
                // older than Ver20 are rejected with NotSupportMethod.
                if (result != ResultCode.Success)
                {
                    ICVApplication.AppLogger.Error(result.ToString());
                    return result;
                }
                
            }
            else if (vpuVersion < VpuType.Ver20)
            {
                return ResultCode.NotSupportMethod;
            }

            //要求送信
            if (vpuVersion > VpuType.Ver20)
            {
                //VS開始。
                AppliName appliName = AppliName.BE;
                // The request names FE as the application when viaFE is set, and BE otherwise.
                if (viaFE)
                {
                    appliName = AppliName.FE;
                }
                
                // contractList and portList are parallel: entry i of one pairs with entry i of the
                // other. Each has exactly three entries, for video, audio and meta, in that order.
                List<string> contractList = new List<string>();
                List<int> portList = new List<int>();
                if (videoCh > 0)
                {
                    // A positive videoCh gives "V0" plus its number; for example, 2 gives "V02"
                    // with rcvVideoPort. Otherwise "V01" is sent with port 0.
                    contractList.Add("V0" + videoCh.ToString());
                    portList.Add(rcvVideoPort);
                }
                else
                {
                    contractList.Add("V01");   //組分けによって変化するため
                    portList.Add(0);
                }

                if (audioCh > 0)
                {
                    // Audio numbers above 10 select the "X0" contract with 10 subtracted, so
                    // audioCh 12 gives "X02" while audioCh 3 gives "A03". Zero or a negative value
                    // gives "A01" with port 0.
                    if (audioCh > 10)
                    {
                        contractList.Add("X0" + (audioCh - 10).ToString());
                    }
                    else
                    {
                        contractList.Add("A0" + audioCh.ToString());
                    }
                    portList.Add(rcvAudioPort);
                }
                else
                {
                    contractList.Add("A01");   //組分けによって変化するため
                    portList.Add(0);
                }
                contractList.Add("M00");
                
                portList.Add(rcvMetaPort);
                result = ((Request_V25)requestCommand).VSStartLiveBE(appliName, contractList.ToArray(), portList.ToArray());
            }
            else
            {
                // Ver20 uses the single-flag start request instead of contract lists.
                result = requestCommand.VSStartLiveBE(viaFE);
            }
            if (result != ResultCode.Success)
            {
                ICVApplication.AppLogger.Error(result.ToString());
                return result;
            }
            // RTP forwarding from the receive ports to ipAddress starts only when both send ports
            // are positive. The meta forwarder is added only when rcvMetaPort is positive. Every
            // forwarder goes into listRTP so ExitLiveBE can stop it.
            if (0 < sendAudioPort && 0 < sendVideoPort)
            {
                RTPTransfer rtp = new RTPTransfer();
                rtp.Start(rcvAudioPort, ipAddress, sendAudioPort);
                listRTP.Add(rtp);
                rtp = new RTPTransfer();
                rtp.Start(rcvVideoPort, ipAddress, sendVideoPort);
                listRTP.Add(rtp);
                if( 0 < rcvMetaPort ){
                    rtp = new RTPTransfer();
                    rtp.Start(rcvMetaPort, ipAddress, sendMetaPort);
                    listRTP.Add(rtp);
                }
                ICVApplication.AppLogger.Error("Start to transfer rtp packet. / To : " + ipAddress + " Recieve(Audio) : " + rcvAudioPort + " Recieve(Video) : " + rcvVideoPort + " Recieve(Meta) : " + rcvMetaPort + " Send(Audio) : " + sendAudioPort + " Send(Video) : " + sendVideoPort + " Send(Meta) : " + sendMetaPort);
            }
            // The GUI is told that streaming started even when no forwarders were created.
            GUINotify(NotifyCode.Streaming, new object[] { true });
            return result;
        }

        /// <summary>
        /// BEへのライブ停止
        /// </summary>
        /// <returns></returns>
        public override ResultCode ExitLiveBE()
        {
            // Forwarders are stopped and listRTP is emptied before the stop request, so they are
            // released even if the unit rejects the stop.
            ResultCode result;
            for(int i=0;i<listRTP.Count;i++)
            {
                listRTP[i].Stop();
            }
            listRTP.Clear();
            //要求送信
            if ((result = requestCommand.VSStopLiveBE()) != ResultCode.Success)
            {
                ICVApplication.AppLogger.Error(result.ToString());
            }
			// A failed stop is only logged. The GUI is still told that streaming ended, any
			// exception from that notification is swallowed, and the stop request's result is
			// returned.
			try {
				GUINotify(NotifyCode.Streaming, new object[] { false });
			}
			catch {
			}

            return result;
        }
        #region Mark 1ch Recording
        /// <summary>
        /// ストリーミング録画開始
        /// </summary>
        /// <returns></returns>
        public override ResultCode StartRecordByStreaming(int channelId)
        {

            // From Ver25 a single input is recorded, named "V0" plus channelId, with true as the
            // first argument where StartRecord passes false. Older versions return Success without
            // sending a request.
            if (vpuVersion >= VpuType.Ver25)
            {
                //要求送信
                //指定チャンネルだけ録画（1チャンネル）
                ResultCode result = requestCommand.VSStartRec(true, new string[] { "V0" + channelId.ToString() });
                if (result != ResultCode.Success)
                {
                    ICVApplication.AppLogger.Error(result.ToString());
                    return result;
                }
            }
            return ResultCode.Success;
        }
        #endregion



        /// <summary>
        /// ストリーミング録画開始
        /// </summary>
        /// <returns></returns>
        public override ResultCode StartRecord(int[] streamId)
        {

            // On Ver12 a second start while isRecording is set returns Success and sends nothing.
            // In every other case, recording outside LIVE_MODE is refused with NotRecordForNoLive.
            if (isRecording && vpuVersion == VpuType.Ver12)
            {
                //Ver1.2  録画ループがないのでStart2回はできない
                return ResultCode.Success;
            }
            //ライブモード以外では録画禁止
            if (mode != InternalMode.LIVE_MODE)
            {
                ICVApplication.AppLogger.Error(mode.ToString());
                return ResultCode.NotRecordForNoLive;
            }

            ResultCode result;

            //ﾘｱﾙﾀｲﾑｱｯﾌﾟﾛｰﾄﾞの前に前回のﾌﾟﾚﾘﾝｸﾞを終了する。
            if ((!isVpuUR) || (isVpuUR && GetUploadDuringRec() == SwitchValueDefaultOff.Off))        //UR対応
                if (IsAutoUploading)                                         //UR対応  //disableのときは考慮不要
                {
                    result = beCommunication.StopFileUpload();
                    if (result != ResultCode.Success)
                    {
                        ICVApplication.AppLogger.Error(result.ToString());
                        return ResultCode.FailedStartRec;
                    }
                }

            if (vpuVersion >= VpuType.Ver25)
            {
                //要求送信
                //表示中のカメラチャンネルを録画（最大2チャンネル）
                List<string> channelList = new List<string>();
                lock (this.channelListLock)
                {
                    // At most the first two camera entries of currentChannelList are taken, in the
                    // order StartLive added them, so main comes before sub. With no camera entries
                    // an empty array is sent.
                    foreach (var item in currentChannelList)
                    {
                        if (item.IsCamera)
                        {
                            if(channelList.Count == 0){
                                channelList.Add("V0" + item.CameraId.ToString());
                            }
                            else
                            {
                                channelList.Add("V0" + item.CameraId.ToString());
                                break;
                            }
                        }
                    }
                }
                result = requestCommand.VSStartRec(false, channelList.ToArray());
                if (result != ResultCode.Success)
                {
                    ICVApplication.AppLogger.Error(result.ToString());
                    return result;
                }
            }
            else
            {
                //要求送信
                result = requestCommand.VSStartRec(false, null);
                if (result != ResultCode.Success)
                {
                    ICVApplication.AppLogger.Error(result.ToString());
                    return result;
                }
            }
            return ResultCode.Success;
        }

        /// <summary>
        /// ストリーミング録画停止
        /// </summary>
        /// <returns></returns>
        public override ResultCode StopRecord(int[] streamId, bool postRec)
        {
            // With postRec, the full stop request is sent. Without it, Ver25 reports Success with
            // no request, and other versions send VSStopWriting.
            ResultCode result = ResultCode.FailedStopRec;

            if (postRec)
            {
                result = requestCommand.VSStopRec();
            }
            else
            {
                if (VpuType.Ver25 == vpuVersion)
                {
                    //Ver2.5ではVS終了の時、録画終了する。
                    result = ResultCode.Success;
                }
                else
                {
                    result = requestCommand.VSStopWriting();
                }
            }

            if (result != ResultCode.Success)
            {
                ICVApplication.AppLogger.Error(result.ToString());
                return result;
            }
            return ResultCode.Success;
        }
        /// <summary>
        /// 録画状態を取得する
        /// </summary>
        /// <returns></returns>
        public override bool IsRecording()
        {
            return this.isRecording;
        }

        /// <summary>
        /// ズームイン
        /// </summary>
        /// <returns></returns>
        public override ResultCode ZoomIn(int videoInCh)
        {
            // The zoom requests carry only a direction word, IN, OUT or STOP; videoInCh is not
            // part of the request.
            return requestCommand.CCZoom("IN");
        }

        /// <summary>
        /// ズームアウト
        /// </summary>
        /// <returns></returns>
        public override ResultCode ZoomOut(int videoInCh)
        {
            return requestCommand.CCZoom("OUT");
        }

        /// <summary>
        /// ズームストップ
        /// </summary>
        /// <returns></returns>
        public override ResultCode ZoomStop(int videoInCh)        
        {
            return requestCommand.CCZoom("STOP");
        }
        /// <summary>
        /// オートズームのためのパラメータ作成
        /// </summary>
        /// <returns></returns>
        public override ResultCode CreateAutoZoomParam(out string[] args)        
        {
            //固定値
            if (vpuVersion <= VpuType.Ver20)
            {
                // Up to Ver20 the parameters are two "DEF" entries. Later versions add a third
                // entry, the end position from the camera info, with AutoZoomSavedPosition turned
                // into "LAST". If reading the camera info fails, args is already the three-entry
                // array with the third entry null, and the error is returned.
                args = new string[2];
                args[0] = "DEF";
                args[1] = "DEF";
            }
            else
            {
                args = new string[3];
                args[0] = "DEF";
                args[1] = "DEF";

                CameraInfo cameraInfo = null;
                ResultCode result = this.config.GetCameraInfo(out cameraInfo);
                if (result != ResultCode.Success)
                {
                    ICVApplication.AppLogger.Error(result.ToString());
                    return result;
                }
                if (cameraInfo.AutoZoomEndPosition == AutoZoomSavedPosition)
                {
                    args[2] = "LAST";
                }
                else
                {
                    args[2] = cameraInfo.AutoZoomEndPosition.ToString();
                }
            }
            return ResultCode.Success;
        }

        /// <summary>
        /// オートズーム開始
        /// </summary>
        /// <returns></returns>
        public override ResultCode AutoZoom(int videoInCh)
        {
            ResultCode result;
            //オートズームのためのパラメータ作成
            string[] args;
            // The command is sent only after the parameters are built; a config failure is logged
            // and returned unchanged.
            if ((result = CreateAutoZoomParam(out args)) != ResultCode.Success)
            {
                ICVApplication.AppLogger.Error(result.ToString());
                return result;
            }
            return requestCommand.CCAutoZoom(args);
        }

        /// <summary>
        /// モード切替
        /// </summary>
        /// <returns></returns>
        public override ResultCode ChangeMode()
        {
            return requestCommand.CCChangeMode();
        }
        /// <summary>
        /// Reads the NightView value of camera channel 1 as an integer. Before Ver25 it returns
        /// NotSupportMethod with mode left at 0.
        /// </summary>
        public override ResultCode GetModeState(out int mode)
        {
            mode = 0;
            if (vpuVersion < VpuType.Ver25)
            {
                return ResultCode.NotSupportMethod;
            }

            string response = null;
            // The query lists only the opening tags down to the wanted element, and the XPath
            // below follows the same path in the response.
            String strQuery = "<VPU><CameraSettings><CH id=\"1\"><NightView>";


            ResultCode result = ((Request_V25)requestCommand).CAGetXML(strQuery, out response);
            if (result == ResultCode.Success)
            {
                // A missing node, empty text or non-numeric value throws inside the try and is
                // reported as FailedGetConfig. A failed query returns its own result with mode
                // still 0.
                try
                {
                    XmlDocument reponseDoc = new XmlDocument();
                    reponseDoc.LoadXml(response);
                    XmlNode node = reponseDoc.SelectSingleNode("//VPU/CameraSettings/CH/NightView");
                    mode = Int32.Parse(node.FirstChild.Value);
                }
                catch (Exception ex)
                {
                    log.OutputExceptLog(ex);
                    return ResultCode.FailedGetConfig;
                }
            }

            return result;
        }
        /// <summary>
        /// バックライト補正取得
        /// </summary>
        /// <returns></returns>
        public override ResultCode GetBacklight(int videoInCh, out bool sw)
        {
            sw = false;
            string[] parameter;
            ResultCode result = requestCommand.CCBacklightSen(out parameter);
            if (result != ResultCode.Success)
            {
                ICVApplication.AppLogger.Error(result.ToString());
                return result;
            }
            // The response must have exactly three parts, or the call returns FatalError. The
            // switch is true only when the third part is exactly "ON".
            if (parameter.Length != 3)
            {
                ICVApplication.AppLogger.Error(parameter.Length.ToString());
                return ResultCode.FatalError;
            }
            sw = (parameter[2] == "ON");
            return ResultCode.Success;
        }

        /// <summary>
        /// バックライト補正設定
        /// </summary>
        /// <returns></returns>
        public override ResultCode SetBacklight(int videoInCh, bool sw)
        {
            ResultCode result = ResultCode.Error;
            //Ver1.2,2.0の場合
            if (vpuVersion < VpuType.Ver25)
            {
                // Before Ver25 the setting is written through config under the key "BL". From
                // Ver25 it goes as XML to channel 1, whatever videoInCh is. Only Ver12 raises the
                // UpdateSetting notification afterwards.
                SwitchValue inputValue = sw ? SwitchValue.On : SwitchValue.Off;
                result = config.SetConfig("BL", new SwitchValue[] { inputValue });
            }
            else
            {
                String strQuery = "<VPU><CameraSettings><CH id=\"1\"><BackLight>" + (sw ? "ON" : "OFF") + "</BackLight></CH></CameraSettings></VPU>";
                result = ((Request_V25)requestCommand).CASetXML(strQuery);
            }

            //設定反映
            if ((result == ResultCode.Success) && (vpuVersion == VpuType.Ver12))         //for ver1.2
            {
                //MainFormに通知
                GUINotify(NotifyCode.UpdateSetting, new object[] { "BL", sw });
            }
            return result;
        }

        /// <summary>
        /// IR取得
        /// </summary>
        /// <returns></returns>
        public override ResultCode GetIR(int videoInCh, out IROption option)
        {
            option = IROption.Off;
            if (vpuVersion < VpuType.Ver25)
            {
                // Before Ver25 the value comes from config key "IR", and that result is returned
                // directly.
                return config.GetConfig("IR", ref option);
            }

            option = IROption.Off;
            string response = null;
            String strQuery = "<VPU><CameraSettings><CH id=\"1\"><IR><mode>";


            ResultCode result = ((Request_V25)requestCommand).CAGetXML(strQuery,out response);
            if (result == ResultCode.Success)
            {
                try
                {
                    XmlDocument reponseDoc = new XmlDocument();
                    reponseDoc.LoadXml(response);
                    XmlNode node = reponseDoc.SelectSingleNode("//VPU/CameraSettings/CH/IR/mode");
                    // The mode text is converted with VPUStringToEnum, and a value it rejects
                    // gives FailedGetConfig. A missing node throws and also gives FailedGetConfig.
                    if (Utility.VPUStringToEnum(node.FirstChild.Value, ref option) == false)
                    {
                        ICVApplication.AppLogger.Error("GetIR response is invalid.");
                        return ResultCode.FailedGetConfig;
                    }
                }
                catch (Exception ex)
                {
                    log.OutputExceptLog(ex);
                    return ResultCode.FailedGetConfig;
                }
            }

            // From Ver25, a failed query returns its own code with option left Off.
            return result;
        }

        /// <summary>
        /// IR設定
        /// </summary>
        /// <returns></returns>
        public override ResultCode SetIR(int videoInCh, IROption option)
        {
            ResultCode result = ResultCode.Error;
            if (vpuVersion < VpuType.Ver25)
            {
                result = config.SetConfig("IR", new IROption[] { option });
            }
            else
            {
                String optionStr = null;
                // Only Auto, Off and On map to text. For any other option, optionStr stays null
                // and the mode element is sent empty.
                switch (option)
                {
                    case IROption.Auto:
                        {
                            optionStr = "AUTO";
                            break;
                        }
                    case IROption.Off:
                        {
                            optionStr = "OFF";
                            break;
                        }
                    case IROption.On:
                        {
                            optionStr = "ON";
                            break;
                        }
                }
                String strQuery = "<VPU><CameraSettings><CH id=\"1\"><IR><mode>" + optionStr + "</mode></IR></CH></CameraSettings></VPU>";
                result = ((Request_V25)requestCommand).CASetXML(strQuery);
            }

            //設定反映
            if ((result == ResultCode.Success) && (vpuVersion == VpuType.Ver12))         //for ver1.2
            {
                //MainFormに通知
                GUINotify(NotifyCode.UpdateSetting, new object[] { "IR", option });
            }
            return result;
        }

        /// <summary>
        /// CameraLED取得
        /// </summary>
        /// <returns></returns>
        public override ResultCode GetCameraLED(int videoInCh, out bool sw)
        {
            //先頭2枚(出力０、１)だけのONOFF
            SwitchValue value = SwitchValue.Off;
            // Any stored value other than Off reads as true. Get and set share the "C-LED" config
            // key, and neither uses videoInCh.
            ResultCode result = this.config.GetConfig("C-LED", ref value);
            sw = value == SwitchValue.Off ? false : true;
            return result;
        }

        /// <summary>
        /// CameraLED設定
        /// </summary>
        /// <returns></returns>
        public override ResultCode SetCameraLED(int videoInCh, bool sw)
        {
            //先頭2枚(出力０、１)だけのONOFF
            SwitchValue value = sw ? SwitchValue.On : SwitchValue.Off;
            ResultCode result = this.config.SetConfig("C-LED", new SwitchValue[] { value });

            //設定反映
            if ((result == ResultCode.Success) && (vpuVersion == VpuType.Ver12))         //for ver1.2
            {
                //MainFormに通知
                GUINotify(NotifyCode.UpdateSetting, new object[] { "C-LED", sw });
            }
            return result;
        }

        /// <summary>
        /// 前面カメラのカメラの撮影中であることを示すランプの状態を取得する
        /// </summary>
        /// <returns></returns>
        public override ResultCode GetFrontCameraLED(out bool sw)
        {
            sw = false;
            // Before Ver25 this returns NotSupportMethod. Otherwise it queries channel 1, and only
            // the exact text "ON" gives true. A missing node throws and is reported as
            // FailedGetConfig.
            if (vpuVersion < VpuType.Ver25)
            {
                return ResultCode.NotSupportMethod;
            }
            string response = null;
            String strQuery = "<VPU><CameraSettings><CH id=\"1\"><CameraRecLED><Front>";

            ResultCode result = ((Request_V25)requestCommand).CAGetXML(strQuery, out response);
            if (result == ResultCode.Success)
            {
                try
                {
                    XmlDocument reponseDoc = new XmlDocument();
                    reponseDoc.LoadXml(response);
                    XmlNode node = reponseDoc.SelectSingleNode("//VPU/CameraSettings/CH/CameraRecLED/Front");
                    if (node.FirstChild.Value == "ON")
                    {
                        sw = true;
                    }
                    else
                    {
                        sw = false;
                    }
                }
                catch (Exception ex)
                {
                    log.OutputExceptLog(ex);
                    return ResultCode.FailedGetConfig;
                }
            }

            return result;
        }

        /// <summary>
        /// 前面カメラのカメラの撮影中であることを示すランプを点消灯する(Ver3.0で実装)
        /// </summary>
        /// <param name="sw"></param>
        /// <returns></returns>
        public override ResultCode SetFrontCameraLED(bool sw)
        {
            if (vpuVersion < VpuType.Ver25)
            {
                return ResultCode.NotSupportMethod;
            }

            // The front LED is written as ON or OFF in one XML set request, and that request's
            // result is returned with no GUI notification.
            String value = sw ? "ON" : "OFF";
            String strQuery = "<VPU><CameraSettings><CH id=\"1\"><CameraRecLED><Front>" + value + "</Front></CameraRecLED></CH></CameraSettings></VPU>";
            return ((Request_V25)requestCommand).CASetXML(strQuery);
        }


        /// <summary>
        /// 後面カメラのカメラの撮影中であることを示すランプの状態を取得する
        /// </summary>
        /// <returns></returns>
        public override ResultCode GetBackCameraLED(out bool sw)
        {
            sw = false;
            if (vpuVersion < VpuType.Ver25)
            {
                return ResultCode.NotSupportMethod;
            }
            string response = null;
            String strQuery = "<VPU><CameraSettings><CH id=\"1\"><CameraRecLED><Back>";

            ResultCode result = ((Request_V25)requestCommand).CAGetXML(strQuery, out response);
            if (result == ResultCode.Success)
            {
                try
                {
                    XmlDocument reponseDoc = new XmlDocument();
                    reponseDoc.LoadXml(response);
                    // The back LED is read from the Back element under the same path as the front
                    // LED, with the same "ON" test and error handling.
                    XmlNode node = reponseDoc.SelectSingleNode("//VPU/CameraSettings/CH/CameraRecLED/Back");
                    if (node.FirstChild.Value == "ON")
                    {
                        sw = true;
                    }
                    else
                    {
                        sw = false;
                    }
                }
                catch (Exception ex)
                {
                    log.OutputExceptLog(ex);
                    return ResultCode.FailedGetConfig;
                }
            }

            return result;
        }        
    }
}
