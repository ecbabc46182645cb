/*
 * Rebuilds the live-view playback setup on the inCarVideoX control whenever the shown cameras
 * change, and reads camera connection, audio and recording state from the device. Each view switch
 * first checks the VPU version and whether live view is running, then works under channelListLock.
 * Under that lock it stops playback, removes the video windows of the camera entries, removes the
 * play modules, empties currentChannelList, adds camera, audio and type-2 play modules again,
 * attaches windows, opens RTP and restarts playback. The chosen channels are saved in
 * lastDoubleViewChannels or lastSingleViewChannel and sent to the GUI after the lock is released.
 * InitCameraChannelStates resets this shared state, and RestartCameraChannelStates wraps that
 * reset in a stop and restart of live view.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Windows;
using System.Security.AccessControl;
using System.Security.Principal;

using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.APFW.Log;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
#pragma warning disable SA1118
    public partial class VpuControl : VpuControlBase, IVpuControl
    {
        #region メソッド
        /// <summary>
        /// カメラ1画面表示
        /// </summary>
        /// <param name="type">ビデオウィンドウのタイプ（メイン or サブ）</param>
        /// <param name="channelNumber">カメラ番号（1～N）</param>
        /// <returns>処理結果</returns>
        public override ResultCode ChangeLiveOneCamera(VideoWindowType type, int channelNumber)
        {
            // Versions up to and including Ver12 are rejected before any state or device call is
            // touched, so nothing is stopped or cleared for them.
            if (this.vpuVersion <= VpuType.Ver12)
            {
                return ResultCode.NotSupportMethod;
            }

            // With live view not started, the request is accepted as a no-op: no modules change,
            // the saved channels stay as they were and the GUI gets no notification.
            if (!this.isStartLive)
            {
                return ResultCode.Success;
            }

            // Created outside the lock so the camera ids can be sent to the GUI after the lock is
            // released.
            VpuControlBase.ChannelWindowRelation mainCamera = new VpuControlBase.ChannelWindowRelation();
            VpuControlBase.ChannelWindowRelation subCamera = new VpuControlBase.ChannelWindowRelation();

            // Everything from stopping playback to saving the last channels runs under
            // channelListLock, so the other view switches and IsMainCameraOn never see the list
            // while it is being rebuilt.
            lock (this.channelListLock)
            {
                // 一旦全て停止する
                this.inCarVideoX.VSStop(this.actXKey);

                // いったんクリアする
                this.inCarVideoX.ClearImage(this.actXKey, 0);

                // Only camera entries own a video window; audio and type-2 entries in the same
                // list are skipped here and go away with RemovePlayModule below.
                foreach (VpuControlBase.ChannelWindowRelation relation in this.currentChannelList)
                {
                    if (relation.IsCamera)
                    {
                        // 映像ウィンドウ削除
                        this.inCarVideoX.RemoveVideoWindow(this.actXKey, relation.InstanceId);
                    }
                }

                // VPURVX再生モジュール削除
                this.inCarVideoX.RemovePlayModule(this.actXKey, 0);

                // 再生モジュール情報削除	
                this.currentChannelList.Clear();

                // Runs after the old modules are gone and before new ones are added, passing the
                // stored viewQuality, frameRate and transInterval, so each rebuild reuses the
                // current decode settings.
                VpuControlCommon.SetDecResolution(
                         0, this.inCarVideoX, this.actXKey, this.viewQuality, this.frameRate, this.transInterval, false, this);

                // The slot named by type gets channelNumber and the other slot keeps the last
                // two-camera channel, so the result is always two views. For any other type, both
                // records stay default and their instance ids are used below as they are.
                if (type == VideoWindowType.MAIN)
                {
                    // メインカメラ（前カメ）映像再生モジュール追加
                    mainCamera.InstanceId = this.inCarVideoX.AddPlayModule(this.actXKey, 0, channelNumber);
                    // The channel number is stored as given, with no range check; for example,
                    // type MAIN with channelNumber 3 and saved channels {1, 2} ends as main 3 and
                    // sub 2.
                    mainCamera.CameraId = channelNumber;
                    mainCamera.IsCamera = true;
                    mainCamera.IsCameraAudio = false;
                    this.inCarVideoX.SetBackColor(this.actXKey, mainCamera.InstanceId, 0);

                    // 映像ウィンドウ情報をリストに追加
                    this.currentChannelList.Add(mainCamera);

                    // サブカメ側映像再生モジュール追加
                    subCamera.InstanceId = this.inCarVideoX.AddPlayModule(this.actXKey, 0, this.lastDoubleViewChannels[1]);
                    // The sub slot reuses saved index 1; right after InitCameraChannelStates that
                    // value is 0, so the play module is requested for channel 0.
                    subCamera.CameraId = this.lastDoubleViewChannels[1];
                    subCamera.IsCamera = true;
                    subCamera.IsCameraAudio = false;
                    this.inCarVideoX.SetBackColor(this.actXKey, subCamera.InstanceId, 0);

                    // 映像ウィンドウ情報をリストに追加
                    this.currentChannelList.Add(subCamera);
                }
                else if (type == VideoWindowType.SUB)
                {
                    // メインカメラ（前カメ）映像再生モジュール追加
                    mainCamera.InstanceId = this.inCarVideoX.AddPlayModule(this.actXKey, 0, this.lastDoubleViewChannels[0]);
                    // Mirror of the MAIN case: saved index 0 fills the main slot; for example,
                    // type SUB with channelNumber 4 and saved channels {1, 2} ends as main 1 and
                    // sub 4.
                    mainCamera.CameraId = this.lastDoubleViewChannels[0];
                    mainCamera.IsCamera = true;
                    mainCamera.IsCameraAudio = false;
                    this.inCarVideoX.SetBackColor(this.actXKey, mainCamera.InstanceId, 0);

                    // 映像ウィンドウ情報をリストに追加
                    this.currentChannelList.Add(mainCamera);

                    // サブカメ側映像再生モジュール追加
                    subCamera.InstanceId = this.inCarVideoX.AddPlayModule(this.actXKey, 0, channelNumber);
                    subCamera.CameraId = channelNumber;
                    subCamera.IsCamera = true;
                    subCamera.IsCameraAudio = false;

                    this.inCarVideoX.SetBackColor(this.actXKey, subCamera.InstanceId, 0);

                    // 映像ウィンドウ情報をリストに追加
                    this.currentChannelList.Add(subCamera);
                }

                // Play module type 1 is audio; one module is added for each of channels 2 to 5.
                const int AUDIO_TYPE = 1;

                // The loop gives four audio entries, for channels 2, 3, 4 and 5; channel 1 gets no
                // audio module here.
                for (int i = 2; i <= 5; i++)
                {
                    VpuControlBase.ChannelWindowRelation audio = new VpuControlBase.ChannelWindowRelation();
                    audio.CameraId = i;
                    audio.IsCamera = false;
                    audio.IsCameraAudio = true;
                    // The instance id returned by the control is what links this entry to its
                    // module in the list.
                    audio.InstanceId = this.inCarVideoX.AddPlayModule(this.actXKey, AUDIO_TYPE, audio.CameraId);

                    this.currentChannelList.Add(audio);
                }

                // Play module type 2 is added for channels 1 to 3; these entries are neither
                // camera nor audio, so teardown removes no video window for them.
                const int CHAR_TYPE = 2;
                for (int i = 1; i <= 3; i++)
                {
                    VpuControlBase.ChannelWindowRelation charChannel = new VpuControlBase.ChannelWindowRelation();
                    charChannel.CameraId = i;
                    charChannel.IsCamera = false;
                    charChannel.IsCameraAudio = false;
                    charChannel.InstanceId = this.inCarVideoX.AddPlayModule(this.actXKey, CHAR_TYPE, charChannel.CameraId);

                    this.currentChannelList.Add(charChannel);
                }

                // The view mode last stored by ChangeViewAreaType is sent together with the new
                // pair, before the windows are attached.
                if (this.isConnectVCF41P == true)
                {
                    // Both ids are passed even when main and sub name the same channel.
                    this.SetCameraViewMode(Vcf41pMode, mainCamera.CameraId, subCamera.CameraId);
                }

                // メインカメラ（前カメ）映像ウィンドウ追加
                this.inCarVideoX.AddVideoWindow(
                    this.actXKey,
                    mainCamera.InstanceId,
                    this.mainView.Handle,
                    this.mainView.Width,
                    this.mainView.Height,
                    -1,
                    -1);

                // サブカメ側映像ウィンドウ追加
                this.inCarVideoX.AddVideoWindow(
                    this.actXKey,
                    subCamera.InstanceId,
                    this.subView.Handle,
                    this.subView.Width,
                    this.subView.Height,
                    -1,
                    -1);

                // Called with port 5030 and 32; a failure returns with the play modules already
                // added and the channel list already filled, and the last channels and view mode
                // are not saved.
                if (!this.inCarVideoX.OpenRTP3(this.actXKey, 5030, 32))
                {
                    // The lock statement releases channelListLock on this return; the GUI is not
                    // notified and lastDoubleViewChannels keeps its old pair.
                    ICVApplication.AppLogger.Error(ResultCode.FailedStartLive.ToString());
                    ////失敗ダイアログを出す
                    return ResultCode.FailedStartLive;
                }

                // 再生開始
                if (!this.inCarVideoX.VSStart(this.actXKey, 0))
                {
                    // Same outcome as an OpenRTP3 failure: modules and windows are in place, but
                    // playback was not started and the saved channels are unchanged.
                    ICVApplication.AppLogger.Error(ResultCode.FailedStartLive.ToString());
                    ////失敗ダイアログを出す
                    return ResultCode.FailedStartLive;
                }

                // 音声マンパ取得用
                this.inCarVideoX.SetAudioVolume(this.actXKey, 0, 0, 1);

                // 最後に表示したカメラチャンネルを恵比寿Xのコールバックイベント用に保存
                this.lastDoubleViewChannels[0] = mainCamera.CameraId;

                // 最後に表示したカメラチャンネルを恵比寿Xのコールバックイベント用に保存
                this.lastDoubleViewChannels[1] = subCamera.CameraId;

                // A one-camera change still records Double, because both slots end up filled; the
                // next standard switch then takes the saved-pair path.
                this.lastViewMode = LastStandardViewMode.Double;
            }

            // Notified after the lock is released, so the GUI callback does not run while the
            // channel list is locked.
            this.GUINotify(
                NotifyCode.ChangeCameraChannel, new object[] { mainCamera.CameraId, subCamera.CameraId });

            // Success is returned only after the GUI has been told the new pair.
            return ResultCode.Success;
        }

        /// <summary>
        /// カメラ2画面表示
        /// </summary>
        /// <param name="mainChannelNumber">メインカメラ（前カメ）カメラ番号（1～N）</param>
        /// <param name="subChannelNumber">サブカメラカメラ番号（1～N）</param>
        /// <returns>処理結果</returns>
        public override ResultCode ChangeLiveTwoCameras(int mainChannelNumber, int subChannelNumber)
        {
            // Same version gate as ChangeLiveOneCamera; both parameters are ignored when it
            // returns.
            if (this.vpuVersion <= VpuType.Ver12)
            {
                return ResultCode.NotSupportMethod;
            }

            // Not live yet means the pair is not stored either, so a later start does not remember
            // these channels.
            if (!this.isStartLive)
            {
                return ResultCode.Success;
            }

            // Both records are filled from the parameters exactly as given; equal main and sub
            // numbers give two modules for the same channel.
            VpuControlBase.ChannelWindowRelation mainCamera = new VpuControlBase.ChannelWindowRelation();
            VpuControlBase.ChannelWindowRelation subCamera = new VpuControlBase.ChannelWindowRelation();

            // The teardown and rebuild below follow the same order as in ChangeLiveOneCamera,
            // under the same lock.
            lock (this.channelListLock)
            {
                // 一旦全て停止する
                inCarVideoX.VSStop(this.actXKey);

                // いったんクリアする
                inCarVideoX.ClearImage(this.actXKey, 0);

                // Camera entries are the only ones with video windows, so only they need
                // RemoveVideoWindow before the play modules are removed.
                foreach (VpuControlBase.ChannelWindowRelation relation in this.currentChannelList)
                {
                    if (relation.IsCamera)
                    {
                        // 映像ウィンドウ削除
                        inCarVideoX.RemoveVideoWindow(this.actXKey, relation.InstanceId);
                    }

                }

                // VPURVX再生モジュール削除
                inCarVideoX.RemovePlayModule(this.actXKey, 0);

                // 再生モジュール情報削除	
                this.currentChannelList.Clear();

                // Decode settings are applied again before the new camera modules, just as in the
                // one-camera switch.
                VpuControlCommon.SetDecResolution(
                        0, this.inCarVideoX, this.actXKey, this.viewQuality, this.frameRate, this.transInterval, false, this);

                // メインカメラ（前カメ）映像再生モジュール追加
                mainCamera.InstanceId = this.inCarVideoX.AddPlayModule(this.actXKey, 0, mainChannelNumber);
                // For example, mainChannelNumber 1 and subChannelNumber 4 add camera modules for
                // channels 1 and 4 in that order, main first.
                mainCamera.CameraId = mainChannelNumber;
                mainCamera.IsCamera = true;
                mainCamera.IsCameraAudio = false;
                this.inCarVideoX.SetBackColor(this.actXKey, mainCamera.InstanceId, 0);

                // 映像ウィンドウ情報をリストに追加
                this.currentChannelList.Add(mainCamera);

                // サブカメ側映像再生モジュール追加
                subCamera.InstanceId = inCarVideoX.AddPlayModule(this.actXKey, 0, subChannelNumber);
                subCamera.CameraId = subChannelNumber;
                subCamera.IsCamera = true;
                subCamera.IsCameraAudio = false;
                this.inCarVideoX.SetBackColor(this.actXKey, subCamera.InstanceId, 0);

                // 映像ウィンドウ情報をリストに追加
                this.currentChannelList.Add(subCamera);

                // The audio and type-2 module sets are the same fixed channels as in the other
                // switches and do not depend on the chosen cameras.
                const int AUDIO_TYPE = 1;

                for (int i = 2; i <= 5; i++)
                {
                    VpuControlBase.ChannelWindowRelation audio = new VpuControlBase.ChannelWindowRelation();
                    audio.CameraId = i;
                    audio.IsCamera = false;
                    audio.IsCameraAudio = true;
                    audio.InstanceId = this.inCarVideoX.AddPlayModule(this.actXKey, AUDIO_TYPE, audio.CameraId);

                    this.currentChannelList.Add(audio);
                }

                const int CHAR_TYPE = 2;
                for (int i = 1; i <= 3; i++)
                {
                    VpuControlBase.ChannelWindowRelation charChannel = new VpuControlBase.ChannelWindowRelation();
                    charChannel.CameraId = i;
                    charChannel.IsCamera = false;
                    charChannel.IsCameraAudio = false;
                    charChannel.InstanceId = this.inCarVideoX.AddPlayModule(this.actXKey, CHAR_TYPE, charChannel.CameraId);

                    this.currentChannelList.Add(charChannel);
                }

                // The VCF41P view mode is sent only when that device is flagged as connected;
                // otherwise the call is skipped.
                if (this.isConnectVCF41P == true)
                {
                    this.SetCameraViewMode(Vcf41pMode, mainCamera.CameraId, subCamera.CameraId);
                }

                // メインカメラ（前カメ）映像ウィンドウ追加
                this.inCarVideoX.AddVideoWindow(
                    this.actXKey,
                    mainCamera.InstanceId,
                    this.mainView.Handle,
                    this.mainView.Width,
                    this.mainView.Height,
                    -1,
                    -1);

                // サブカメ側映像ウィンドウ追加
                this.inCarVideoX.AddVideoWindow(
                    this.actXKey,
                    subCamera.InstanceId,
                    this.subView.Handle,
                    this.subView.Width,
                    this.subView.Height,
                    -1,
                    -1);

                // Same port and second argument as the other switches; failure leaves the rebuilt
                // list in place and skips saving the pair.
                if (!this.inCarVideoX.OpenRTP3(this.actXKey, 5030, 32))
                {
                    ICVApplication.AppLogger.Error(ResultCode.FailedStartLive.ToString());
                    ////失敗ダイアログを出す
                    return ResultCode.FailedStartLive;
                }

                // 再生開始
                if (!this.inCarVideoX.VSStart(this.actXKey, 0))
                {
                    ICVApplication.AppLogger.Error(ResultCode.FailedStartLive.ToString());
                    ////失敗ダイアログを出す
                    return ResultCode.FailedStartLive;
                }

                // 音声マンパ取得用
                this.inCarVideoX.SetAudioVolume(this.actXKey, 0, 0, 1);

                // 最後に表示したカメラチャンネルを恵比寿Xのコールバックイベント用に保存
                this.lastDoubleViewChannels[0] = mainCamera.CameraId;

                // 最後に表示したカメラチャンネルを恵比寿Xのコールバックイベント用に保存
                this.lastDoubleViewChannels[1] = subCamera.CameraId;

                // The saved pair and Double mode let ChangeLiveOneCamera and
                // ChangeLiveCameraToStandard restore this pair later.
                this.lastViewMode = LastStandardViewMode.Double;
            }

            // The notification carries main then sub, matching the order of the saved channels.
            this.GUINotify(NotifyCode.ChangeCameraChannel, new object[] { mainCamera.CameraId, subCamera.CameraId });

            return ResultCode.Success;
        }

        /// <summary>
        /// カメラ1,2画面切替
        /// </summary>
        /// <param name="recordingStoppedInSimpleMode">シンプルモードで録画停止中か否か</param>
        /// <returns>処理結果</returns>
        public override ResultCode ChangeLiveCameraToStandard(bool recordingStoppedInSimpleMode)
        {
            // Same version gate as the other switches; the simple-mode flag and the call counter
            // stay unchanged when it returns.
            if (this.vpuVersion <= VpuType.Ver12)
            {
                return ResultCode.NotSupportMethod;
            }

            // With live view stopped, the counter is not incremented, so the first real call still
            // takes the first-call default path.
            if (!this.isStartLive)
            {
                return ResultCode.Success;
            }

            // An id of 0 means no camera for that slot; every branch below either sets or keeps
            // these values before the modules are added.
            int mainCameraId = 0;
            int subCameraId = 0;

            // The same lock covers the branch choice, the config reads and the rebuild, so a
            // config read failure returns with the lock released by the lock statement.
            lock (this.channelListLock)
            {
                //// 一旦全て停止する
                this.inCarVideoX.VSStop(this.actXKey);

                // いったんクリアする
                this.inCarVideoX.ClearImage(this.actXKey, 0);

                // Besides removing windows, this pass remembers a camera from the list being
                // replaced, which matters only for the simple-mode case noted below.
                foreach (VpuControlBase.ChannelWindowRelation relation in this.currentChannelList)
                {
                    if (relation.IsCamera)
                    {
                        // 映像ウィンドウ削除
                        this.inCarVideoX.RemoveVideoWindow(this.actXKey, relation.InstanceId);

                        // Keeps the first camera entry of the list being torn down; it is
                        // overwritten by every branch below except a simple-mode case that matches
                        // none of its conditions.
                        if (mainCameraId < 1)
                        {
                            mainCameraId = relation.CameraId;
                        }
                    }
                }

                // VPURVX再生モジュール削除
                this.inCarVideoX.RemovePlayModule(this.actXKey, 0);

                // 再生モジュール情報削除	
                this.currentChannelList.Clear();

                // Decode settings are applied before the channel choice, so they are in place
                // whatever branch is taken.
                VpuControlCommon.SetDecResolution(
                        0, this.inCarVideoX, this.actXKey, this.viewQuality, this.frameRate, this.transInterval, false, this);

                //// ターミナルの最終状態で2設定モード用の値を上書きするため、映像ウィンドウ表示前に設定する
                if (this.isSimple)
                {
                    // In simple mode the choice goes: settings defaults when recording was
                    // stopped, else the saved pair unless the last view was Single, else settings
                    // with fallback on the first call; otherwise the value kept during teardown
                    // stays as main.
                    if (recordingStoppedInSimpleMode == true)
                    {
                        VPUSettingData settingValue;
                        // A failure here returns after playback was stopped and the list emptied,
                        // with isSimple, the saved channels and the call counter left as they
                        // were.
                        ResultCode resultCode = (this.config as Config_V25).GetVpuInfo(out settingValue, false, true);
                        if (resultCode != ResultCode.Success)
                        {
                            ICVApplication.AppLogger.Error("Cannot get DefaultLiveView Settings.");
                            return ResultCode.FailedStartLive;
                        }

                        VideoAllocationInfo videoInfo = null;
                        if ((resultCode = this.config.GetVideoAllocationInfo(out videoInfo))
                            != ResultCode.Success)
                        {
                            ICVApplication.AppLogger.Error("Cannot get VideoAllocationInfo.");
                            return ResultCode.FailedStartLive;
                        }

                        // The connection array is indexed by channel minus one; it is also passed
                        // to validateDefaultLiveView, which receives the flags by reference.
                        SwitchValue[] masterCamera =
                                ((VideoAllocationInfoVer25)videoInfo).GetCameraConnection();

                        ConfigApplication.DefaultLiveViewSetting defaultLiveView = settingValue.ConfigApplication.DefaultLiveView;
                        // The flags are in channel order: index 0 is channel 1 (Front) and index 4
                        // is channel 5.
                        bool[] defaultLiveViewArray =
                                new bool[]
                                {
                                    defaultLiveView.Front,
                                    defaultLiveView.Other1,
                                    defaultLiveView.Other2,
                                    defaultLiveView.Other3,
                                    defaultLiveView.Other4
                                };

                        // The flags are read only after this call, so any change it makes by
                        // reference decides which channels are picked.
                        validateDefaultLiveView(ref defaultLiveViewArray, masterCamera);

                        int defaultMain = 0;
                        int defaultSub = 0;

                        // The loop reads five entries of LiveDisplayChannelOrder, one for each
                        // flag.
                        for (int i = 0; i < defaultLiveViewArray.Length; i++)
                        {
                            // LiveDisplayChannelOrder maps a display position to a 1-based
                            // channel, so the flag checked is the one for that channel, not for
                            // position i; for example, if position 0 maps to channel 3, channel 3
                            // is tried first.
                            int order = ConstDefine.LiveDisplayChannelOrder[i];
                            if (defaultLiveViewArray[order - 1])
                            {
                                if (defaultMain == 0)
                                {
                                    defaultMain = order;
                                }
                                else if (defaultSub == 0)
                                {
                                    defaultSub = order;
                                    // Stops at the second hit, so at most two channels are taken
                                    // even if more flags are set.
                                    break;
                                }
                            }
                        }

                        // This branch has no fallback to connected cameras; with one flag set, sub
                        // stays 0 and the view becomes single, and with none both are 0.
                        mainCameraId = defaultMain;
                        subCameraId = defaultSub;
                    }
                    else if (this.lastViewMode != LastStandardViewMode.Single)
                    {
                        // The saved pair is reused without checking it against the current
                        // connections.
                        mainCameraId = this.lastDoubleViewChannels[0];
                        subCameraId = this.lastDoubleViewChannels[1];
                    }
                    else if (this.callCountToStandard == 0)
                    {
                        int defaultMain = 0;
                        int defaultSub = 0;

                        VPUSettingData settingValue;
                        // Same failure handling as the simple-mode settings read: an early return
                        // with the list already empty.
                        ResultCode resultCode = (this.config as Config_V25).GetVpuInfo(out settingValue, false, true);
                        if (resultCode != ResultCode.Success)
                        {
                            ICVApplication.AppLogger.Error("Cannot get DefaultLiveView Settings.");
                            return ResultCode.FailedStartLive;
                        }

                        VideoAllocationInfo videoInfo = null;
                        if ((resultCode = this.config.GetVideoAllocationInfo(out videoInfo))
                            != ResultCode.Success)
                        {
                            ICVApplication.AppLogger.Error("Cannot get VideoAllocationInfo.");
                            return ResultCode.FailedStartLive;
                        }

                        // Read once and used both for validating the flags and for the fallback
                        // loop below.
                        SwitchValue[] masterCamera =
                                ((VideoAllocationInfoVer25)videoInfo).GetCameraConnection();

                        ConfigApplication.DefaultLiveViewSetting defaultLiveView = settingValue.ConfigApplication.DefaultLiveView;
                        bool[] defaultLiveViewArray =
                                new bool[]
                                {
                                    defaultLiveView.Front,
                                    defaultLiveView.Other1,
                                    defaultLiveView.Other2,
                                    defaultLiveView.Other3,
                                    defaultLiveView.Other4
                                };

                        validateDefaultLiveView(ref defaultLiveViewArray, masterCamera);

                        // Unlike the simple-mode branch, this loop walks the flags in channel
                        // number order, not display order; the result is reordered into display
                        // order further down.
                        for (int i = 0; i < defaultLiveViewArray.Length; i++)
                        {
                            if (defaultLiveViewArray[i])
                            {
                                if (defaultMain == 0)
                                {
                                    // i + 1 turns the index into a 1-based channel; for example,
                                    // flags {false, true, false, false, true} give defaultMain 2
                                    // and defaultSub 5.
                                    defaultMain = i + 1;
                                }
                                else if (defaultSub == 0)
                                {
                                    defaultSub = i + 1;
                                    break;
                                }
                            }
                        }

                        // Falls back to connected cameras when the settings give fewer than two;
                        // defaultMain != order keeps the same channel from filling both slots.
                        if (defaultMain == 0 || defaultSub == 0)
                        {
                            // The loop bound is the connection array length while the index is
                            // taken from LiveDisplayChannelOrder[i], so the order array must be at
                            // least that long.
                            for (int i = 0; i < masterCamera.Length; i++)
                            {
                                int order = ConstDefine.LiveDisplayChannelOrder[i];
                                // order - 1 turns the display order's 1-based channel into the
                                // connection array index.
                                if (masterCamera[order - 1] == SwitchValue.On)
                                {
                                    if (defaultMain == 0)
                                    {
                                        defaultMain = order;
                                    }
                                    else
                                    {
                                        if (defaultMain != order)
                                        {
                                            if (defaultSub == 0)
                                            {
                                                defaultSub = order;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // Reorders the two picks so that the one that comes first in
                        // LiveDisplayChannelOrder becomes main; for example, with picks 1 and 3
                        // and an order that lists 3 before 1, main is 3 and sub is 1. A pick that
                        // never appears in the order is dropped.
                        bool isFoundMain = false;
                        for (int i = 0; i < ConstDefine.LiveDisplayChannelOrder.Length; i++)
                        {
                            if (ConstDefine.LiveDisplayChannelOrder[i] == defaultMain)
                            {
                                if (!isFoundMain)
                                {
                                    // A zero pick can match here only if the order array contains
                                    // 0; otherwise it is never assigned.
                                    mainCameraId = defaultMain;
                                    isFoundMain = true;
                                }
                                else
                                {
                                    subCameraId = defaultMain;
                                    break;
                                }
                            }
                            else if (ConstDefine.LiveDisplayChannelOrder[i] == defaultSub)
                            {
                                if (!isFoundMain)
                                {
                                    mainCameraId = defaultSub;
                                    isFoundMain = true;
                                }
                                else
                                {
                                    subCameraId = defaultSub;
                                    break;
                                }
                            }
                            else
                            {
                                continue;
                            }
                        }
                    }
                }
                else if (this.beforeFirstShowFlag)
                {
                    // Set explicitly because the teardown pass above may have stored a camera in
                    // mainCameraId.
                    mainCameraId = 0;
                    subCameraId = 0;

                    VPUSettingData settingValue;
                    // A failure here returns before beforeFirstShowFlag is cleared.
                    ResultCode resultCode = (this.config as Config_V25).GetVpuInfo(out settingValue, false, true);
                    if (resultCode != ResultCode.Success)
                    {
                        ICVApplication.AppLogger.Error("Cannot get DefaultLiveView Settings.");
                        return ResultCode.FailedStartLive;
                    }

                    VideoAllocationInfo videoInfo = null;
                    if ((resultCode = this.config.GetVideoAllocationInfo(out videoInfo))
                        != ResultCode.Success)
                    {
                        ICVApplication.AppLogger.Error("Cannot get VideoAllocationInfo.");
                        return ResultCode.FailedStartLive;
                    }

                    SwitchValue[] masterCamera =
                            ((VideoAllocationInfoVer25)videoInfo).GetCameraConnection();

                    ConfigApplication.DefaultLiveViewSetting defaultLiveView = settingValue.ConfigApplication.DefaultLiveView;
                    bool[] defaultLiveViewArray =
                            new bool[]
                            {
                                defaultLiveView.Front,
                                defaultLiveView.Other1,
                                defaultLiveView.Other2,
                                defaultLiveView.Other3,
                                defaultLiveView.Other4
                            };

                    // As in the other settings paths, the flags are read only after validation.
                    validateDefaultLiveView(ref defaultLiveViewArray, masterCamera);

                    // First-show path: takes the first two enabled channels in display order
                    // directly, with no fallback to connected cameras, so either id may stay 0.
                    for (int i = 0; i < defaultLiveViewArray.Length; i++)
                    {
                        // Example: flags for channels 2 and 4 set and an order listing 4 before 2
                        // gives main 4 and sub 2.
                        int order = ConstDefine.LiveDisplayChannelOrder[i];
                        if (defaultLiveViewArray[order - 1])
                        {
                            if (mainCameraId == 0)
                            {
                                mainCameraId = order;
                            }
                            else if (subCameraId == 0)
                            {
                                subCameraId = order;
                                break;
                            }
                        }
                    }

                    // Cleared only after a successful read of the settings; on an early failure
                    // return it stays true and the next call retries this path.
                    this.beforeFirstShowFlag = false;
                }
                else if (this.lastDoubleViewChannels[0] == 0 && this.lastDoubleViewChannels[1] == 0)
                {
                    // Reached when not in simple mode, past the first show, and with no saved
                    // pair, which is the state after InitCameraChannelStates once the first show
                    // has run.
                    int defaultMain = 0;
                    int defaultSub = 0;

                    VPUSettingData settingValue;
                    // Same settings read and failure handling as the earlier default paths.
                    ResultCode resultCode = (this.config as Config_V25).GetVpuInfo(out settingValue, false, true);
                    if (resultCode != ResultCode.Success)
                    {
                        ICVApplication.AppLogger.Error("Cannot get DefaultLiveView Settings.");
                        return ResultCode.FailedStartLive;
                    }

                    VideoAllocationInfo videoInfo = null;
                    if ((resultCode = this.config.GetVideoAllocationInfo(out videoInfo))
                        != ResultCode.Success)
                    {
                        ICVApplication.AppLogger.Error("Cannot get VideoAllocationInfo.");
                        return ResultCode.FailedStartLive;
                    }

                    SwitchValue[] masterCamera =
                            ((VideoAllocationInfoVer25)videoInfo).GetCameraConnection();

                    ConfigApplication.DefaultLiveViewSetting defaultLiveView = settingValue.ConfigApplication.DefaultLiveView;
                    bool[] defaultLiveViewArray =
                            new bool[]
                            {
                                defaultLiveView.Front,
                                defaultLiveView.Other1,
                                defaultLiveView.Other2,
                                defaultLiveView.Other3,
                                defaultLiveView.Other4
                            };

                    validateDefaultLiveView(ref defaultLiveViewArray, masterCamera);

                    // Flags are taken in channel order here; the display-order reordering happens
                    // after the fallback below.
                    for (int i = 0; i < defaultLiveViewArray.Length; i++)
                    {
                        if (defaultLiveViewArray[i])
                        {
                            if (defaultMain == 0)
                            {
                                // For example, flags {true, false, true, false, false} give
                                // defaultMain 1 and defaultSub 3 before reordering.
                                defaultMain = i + 1;
                            }
                            else if (defaultSub == 0)
                            {
                                defaultSub = i + 1;
                                break;
                            }
                        }
                    }

                    // The fallback runs when fewer than two flags were found, filling only the
                    // missing slot from connected cameras in display order.
                    if (defaultMain == 0 || defaultSub == 0)
                    {
                        for (int i = 0; i < masterCamera.Length; i++)
                        {
                            int order = ConstDefine.LiveDisplayChannelOrder[i];
                            if (masterCamera[order - 1] == SwitchValue.On)
                            {
                                if (defaultMain == 0)
                                {
                                    defaultMain = order;
                                }
                                else
                                {
                                    // A channel already taken as main is skipped so the fallback
                                    // does not fill both slots with it.
                                    if (defaultMain != order)
                                    {
                                        if (defaultSub == 0)
                                        {
                                            defaultSub = order;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // The reordering makes the pick that appears first in LiveDisplayChannelOrder
                    // the main camera, as in the first-call path.
                    bool isFoundMain = false;
                    for (int i = 0; i < ConstDefine.LiveDisplayChannelOrder.Length; i++)
                    {
                        if (ConstDefine.LiveDisplayChannelOrder[i] == defaultMain)
                        {
                            if (!isFoundMain)
                            {
                                mainCameraId = defaultMain;
                                isFoundMain = true;
                            }
                            else
                            {
                                subCameraId = defaultMain;
                                break;
                            }
                        }
                        else if (ConstDefine.LiveDisplayChannelOrder[i] == defaultSub)
                        {
                            if (!isFoundMain)
                            {
                                mainCameraId = defaultSub;
                                isFoundMain = true;
                            }
                            else
                            {
                                subCameraId = defaultSub;
                                break;
                            }
                        }
                        else
                        {
                            continue;
                        }
                    }
                }
                else
                {
                    // Non-simple path with a saved pair: the pair is kept unless the current
                    // connections show a saved camera as off.
                    mainCameraId = this.lastDoubleViewChannels[0];
                    subCameraId = this.lastDoubleViewChannels[1];

                    VideoAllocationInfo videoInfo = null;
                    // Only the connection state is needed here; the default live-view settings are
                    // not read on this path.
                    if (this.config.GetVideoAllocationInfo(out videoInfo) != ResultCode.Success)
                    {
                        ICVApplication.AppLogger.Error("Cannot get VideoAllocationInfo.");
                        return ResultCode.FailedStartLive;
                    }

                    SwitchValue[] masterCamera =
                            ((VideoAllocationInfoVer25)videoInfo).GetCameraConnection();

                    // Both saved channels being zero can only be reached here if
                    // lastDoubleViewChannels was changed by other code after the check above.
                    if (mainCameraId == 0 && subCameraId == 0)
                    {
                        int connectedMain = 0;
                        int connectedSub = 0;

                        // Picks the first two connected cameras in display order; with a single
                        // connection, connectedSub stays 0.
                        for (int i = 0; i < masterCamera.Length; i++)
                        {
                            int order = ConstDefine.LiveDisplayChannelOrder[i];
                            if (masterCamera[order - 1] == SwitchValue.On)
                            {
                                if (connectedMain == 0)
                                {
                                    connectedMain = order;
                                }
                                else if (connectedSub == 0)
                                {
                                    connectedSub = order;
                                    break;
                                }
                            }
                        }

                        mainCameraId = connectedMain;
                        subCameraId = connectedSub;
                    }
                    else
                    {
                        // Channel ids are 1-based indexes into the connection array, so a nonzero
                        // id outside 1 to masterCamera.Length throws here; only one of the two
                        // saved ids may be zero on this path, and a zero id is treated as off.
                        bool isMainOff = mainCameraId == 0 || masterCamera[mainCameraId - 1] == SwitchValue.Off;
                        bool isSubOff = subCameraId == 0 || masterCamera[subCameraId - 1] == SwitchValue.Off;

                        // A replacement is searched only when at least one saved camera is off or
                        // missing; with both on, the saved pair is used as it is.
                        if (isMainOff || isSubOff)
                        {
                            int connectedMain = 0;
                            int connectedSub = 0;

                            for (int i = 0; i < masterCamera.Length; i++)
                            {
                                int order = ConstDefine.LiveDisplayChannelOrder[i];
                                if (masterCamera[order - 1] == SwitchValue.On)
                                {
                                    if (connectedMain == 0)
                                    {
                                        connectedMain = order;
                                    }
                                    else if (connectedSub == 0)
                                    {
                                        connectedSub = order;
                                        break;
                                    }
                                }
                            }

                            // When both saved cameras are off, the first two connected cameras in
                            // display order are used; either may be 0 if fewer than two are
                            // connected.
                            if (isMainOff && isSubOff)
                            {
                                // Both slots are replaced; for example, with cameras 2 and 5
                                // connected in that display order, main becomes 2 and sub 5.
                                mainCameraId = connectedMain;
                                subCameraId = connectedSub;
                            }
                            else if (isMainOff && !isSubOff)
                            {
                                // With the main camera off and the sub still on, the sub is
                                // promoted to main when only one connected camera exists, which
                                // leaves subCameraId 0 and results in single view.
                                if (connectedSub == 0)
                                {
                                    mainCameraId = subCameraId;
                                    subCameraId = 0;
                                }
                                else if (subCameraId == connectedMain)
                                {
                                    // The still-on sub already holds the first connected camera,
                                    // so main takes the second; for example, saved main 2 off, sub
                                    // 3 on and connected 3 then 4 give main 4, sub 3.
                                    mainCameraId = connectedSub;
                                }
                                else
                                {
                                    // Example: saved sub 3 with connected cameras 1 then 3 gives
                                    // main 1 and keeps sub 3.
                                    mainCameraId = connectedMain;
                                }
                            }
                            else if (!isMainOff && isSubOff)
                            {
                                // Same rule for a disconnected sub: take the first connected
                                // camera unless it is already main, then take the second;
                                // connectedSub may be 0, which gives single view.
                                if (mainCameraId == connectedMain)
                                {
                                    // Example: main 1 on, sub 4 off and connected 1 then 2 give
                                    // sub 2, because 1 is already main.
                                    subCameraId = connectedSub;
                                }
                                else
                                {
                                    // Example: main 2 on, sub 4 off and connected 1 then 2 give
                                    // sub 1.
                                    subCameraId = connectedMain;
                                }
                            }
                        }
                    }
                }

                // Same module types as in the other switches: 1 for the four audio entries, 2 for
                // the three type-2 entries.
                const int AUDIO_TYPE = 1;
                const int CHAR_TYPE = 2;

                VpuControlBase.ChannelWindowRelation mainRelation = null;
                VpuControlBase.ChannelWindowRelation subRelation = null;

                // A zero id means no camera for that slot; the main or sub module and window are
                // skipped, so the view can end up single or empty.
                if (mainCameraId != 0)
                {
                    // The relation is created only for a nonzero id, so a null relation below
                    // means that slot has no camera.
                    mainRelation = new VpuControlBase.ChannelWindowRelation();
                    mainRelation.InstanceId = inCarVideoX.AddPlayModule(this.actXKey, 0, mainCameraId);
                    mainRelation.CameraId = mainCameraId;
                    mainRelation.IsCamera = true;
                    mainRelation.IsCameraAudio = false;
                    this.inCarVideoX.SetBackColor(this.actXKey, mainRelation.InstanceId, 0);
                    this.currentChannelList.Add(mainRelation);
                }

                // Handled apart from main, so a sub camera can be added even when main is 0.
                if (subCameraId != 0)
                {
                    subRelation = new VpuControlBase.ChannelWindowRelation();
                    subRelation.InstanceId = inCarVideoX.AddPlayModule(this.actXKey, 0, subCameraId);
                    subRelation.CameraId = subCameraId;
                    subRelation.IsCamera = true;
                    subRelation.IsCameraAudio = false;
                    this.inCarVideoX.SetBackColor(this.actXKey, subRelation.InstanceId, 0);
                    this.currentChannelList.Add(subRelation);
                }

                // Audio and type-2 modules are added in every case, even when no camera slot was
                // filled.
                for (int i = 2; i <= 5; i++)
                {
                    VpuControlBase.ChannelWindowRelation audio = new VpuControlBase.ChannelWindowRelation();
                    audio.CameraId = i;
                    audio.IsCamera = false;
                    audio.IsCameraAudio = true;
                    audio.InstanceId = this.inCarVideoX.AddPlayModule(this.actXKey, AUDIO_TYPE, audio.CameraId);

                    this.currentChannelList.Add(audio);
                }

                // Like the other switches, channels 1 to 3 get type-2 modules, which are neither
                // camera nor audio.
                for (int i = 1; i <= 3; i++)
                {
                    VpuControlBase.ChannelWindowRelation charChannel = new VpuControlBase.ChannelWindowRelation();
                    charChannel.CameraId = i;
                    charChannel.IsCamera = false;
                    charChannel.IsCameraAudio = false;
                    charChannel.InstanceId = this.inCarVideoX.AddPlayModule(this.actXKey, CHAR_TYPE, charChannel.CameraId);

                    this.currentChannelList.Add(charChannel);
                }

                // Windows are attached only for slots that got a module, so an empty slot leaves
                // its view without a window.
                if (mainRelation != null)
                {
                    // メインカメラ（前カメ）映像ウィンドウ追加
                    this.inCarVideoX.AddVideoWindow(
                        this.actXKey,
                        mainRelation.InstanceId,
                        this.mainView.Handle,
                        this.mainView.Width,
                        this.mainView.Height,
                        -1,
                        -1);
                }

                // The sub window uses subView only when a sub camera was chosen; in single view
                // subView gets no window.
                if (subRelation != null)
                {
                    // サブカメ側映像ウィンドウ追加
                    this.inCarVideoX.AddVideoWindow(
                        this.actXKey,
                        subRelation.InstanceId,
                        this.subView.Handle,
                        this.subView.Width,
                        this.subView.Height,
                        -1,
                        -1);
                }

                // The view mode is sent only when a main camera exists; with no sub camera, 0 is
                // passed as the sub channel.
                if (this.isConnectVCF41P == true && mainRelation != null)
                {
                    // Single view sends 0 as the sub channel, so the device gets only the main
                    // camera id.
                    if (subRelation == null)
                    {
                        this.SetCameraViewMode(Vcf41pMode, mainRelation.CameraId, 0);
                    }
                    else
                    {
                        this.SetCameraViewMode(Vcf41pMode, mainRelation.CameraId, subRelation.CameraId);
                    }
                }

                // As in the other switches, a failure here returns before the view mode, saved
                // channels and isSimple are updated and before the counter is incremented.
                if (!this.inCarVideoX.OpenRTP3(this.actXKey, 5030, 32))
                {
                    ICVApplication.AppLogger.Error(ResultCode.FailedStartLive.ToString());
                    ////失敗ダイアログを出す
                    return ResultCode.FailedStartLive;
                }

                // 再生開始
                if (!this.inCarVideoX.VSStart(this.actXKey, 0))
                {
                    ICVApplication.AppLogger.Error(ResultCode.FailedStartLive.ToString());
                    ////失敗ダイアログを出す
                    return ResultCode.FailedStartLive;
                }

                // 音声マンパ取得用
                this.inCarVideoX.SetAudioVolume(this.actXKey, 0, 0, 1);

                // Whether the result is single or double view depends only on whether a sub camera
                // was chosen; a zero main with a nonzero sub is still recorded as double.
                if (subCameraId == 0)
                {
                    // 最後に表示したカメラチャンネルを恵比寿Xのコールバックイベント用に保存
                    this.lastSingleViewChannel = mainCameraId;

                    // The double-view pair is left as it was, so a later switch can still restore
                    // it through the saved-pair path.
                    this.lastViewMode = LastStandardViewMode.Single;
                }
                else
                {
                    // 最後に表示したカメラチャンネルを恵比寿Xのコールバックイベント用に保存
                    this.lastDoubleViewChannels[0] = mainCameraId;

                    // 最後に表示したカメラチャンネルを恵比寿Xのコールバックイベント用に保存
                    this.lastDoubleViewChannels[1] = subCameraId;

                    // Both ids are saved; this pair is what a later ChangeLiveOneCamera keeps for
                    // the slot it does not change.
                    this.lastViewMode = LastStandardViewMode.Double;
                }

                // Every successful return leaves simple mode; early failure returns leave isSimple
                // and callCountToStandard unchanged.
                this.isSimple = false;
            }

            // Counted outside the lock and only on success; a count of zero selects the first-call
            // default path above.
            this.callCountToStandard++;

            // A zero id in the notification means that slot shows no camera.
            this.GUINotify(NotifyCode.ChangeCameraChannel, new object[] { mainCameraId, subCameraId });

            return ResultCode.Success;
        }

        /// <summary>
        /// 物理接続カメラを取得
        /// </summary>
        /// <param name="cameraStatus">物理接続カメラ配列</param>
        /// <returns>処理結果</returns>
        public override ResultCode GetPhysicalConnectedCamera(out ConnectingStatus[] cameraStatus)
        {
            // Five entries, index i for camera i+1; on failure the array is returned all OFF
            // together with the error code.
            cameraStatus = new ConnectingStatus[5];

            // Filled by VSGetState; the camera table is read from index 5 of the returned array.
            string[] state = null;

            // 現在Inactiveなカメラ情報を取得
            if (this.requestCommand.VSGetState(out state) != ResultCode.Success)
            {
                // The failure is reported with the same FailedStartLive code the view switches
                // use.
                ICVApplication.AppLogger.Error(ResultCode.FailedStartLive.ToString());
                ////失敗ダイアログを出す
                return ResultCode.FailedStartLive;
            }

            // state[5] is read as one character per camera, so it must hold at least five
            // characters or Substring throws; camera i+1 is at position i.
            string cameraTable = state[5];

            // The loop always covers five cameras, whatever the length of the table string beyond
            // that.
            for (int i = 0; i < cameraStatus.Length; i++)
            {
                string cameraStatus1Bit = cameraTable.Substring(i, 1);

                // Both "1" and "3" count as physically connected here, while the audio variant
                // below accepts only "1"; any other character, including "0", maps to OFF.
                if ("1".Equals(cameraStatus1Bit) || "3".Equals(cameraStatus1Bit))
                {
                    // Example: a table "13010" gives ON, ON, OFF, ON, OFF here.
                    cameraStatus[i] = ConnectingStatus.ON;
                }
                else
                {
                    cameraStatus[i] = ConnectingStatus.OFF;
                }
            }

            return ResultCode.Success;
        }

        /// <summary>
        /// Reads the same device state as GetPhysicalConnectedCamera but counts only "1" as on; for
        /// example, a table "13010" gives ON, OFF, OFF, ON, OFF here, and on failure the five
        /// entries stay at their default value.
        /// </summary>
        public override ResultCode GetPhysicalConnectedCameraAudio(out ConnectingStatus[] cameraStatus)
        {
            // Allocated before the device call, so the out array exists even on the failure
            // return.
            cameraStatus = new ConnectingStatus[5];

            string[] state = null;

            // 現在Inactiveなカメラ情報を取得
            if (this.requestCommand.VSGetState(out state) != ResultCode.Success)
            {
                ICVApplication.AppLogger.Error(ResultCode.FailedStartLive.ToString());
                ////失敗ダイアログを出す
                return ResultCode.FailedStartLive;
            }

            // Same state string and index as the video connection check.
            string cameraTable = state[5];

            for (int i = 0; i < cameraStatus.Length; i++)
            {
                // The same state[5] string as the video check; position i is camera i+1, and it
                // must have at least five characters.
                string cameraStatus1Bit = cameraTable.Substring(i, 1);

                // "1"はレコード、"3"はレコードとスタンバイ録音ON
                if ("1".Equals(cameraStatus1Bit))
                {
                    cameraStatus[i] = ConnectingStatus.ON;
                }
                else
                {
                    cameraStatus[i] = ConnectingStatus.OFF;
                }
            }

            return ResultCode.Success;
        }

        /// <summary>
        /// メインカメラ（前カメ）が電源ON・電源ONであるか取得する
        /// LIVE/ARCHIVE両モードに対応
        /// </summary>
        /// <returns>true：電源ON・電源ON/false：電源OFF</returns>
        public override bool IsMainCameraOn()
        {
            // Takes the same lock as the view switches, so this never sees a list that is half
            // rebuilt.
            lock (this.channelListLock)
            {
                // The list holds camera, audio and type-2 entries; the IsCamera check matters
                // because the type-2 entry for channel 1 also has CameraId 1.
                foreach (VpuControlBase.ChannelWindowRelation relation in this.currentChannelList)
                {
                    if (relation.IsCamera == true && relation.CameraId == 1)
                    {
                        // Channel 1 counts as on in either slot, so a single view or a sub view
                        // showing camera 1 both return true.
                        return true;
                    }
                }

                // An empty list, as after InitCameraChannelStates or while live view is stopped,
                // gives false.
                return false;
            }
        }

        /// <summary>
        /// 接続中カメラの録画中/未録画を取得する
        /// </summary>
        /// <param name="recordingStatus">物理接続カメラ配列</param>
        /// <returns>処理結果</returns>
        public override ResultCode GetCameraRecordingStatus(out SwitchValue[] recordingStatus)
        {
            // Allocated up front so the out parameter is set on both the failure and the success
            // path.
            recordingStatus = new SwitchValue[5];

            string[] state = null;

            // 現在Inactiveなカメラ情報を取得
            if ((this.requestCommand as Request_V25).VSGetRecState(out state) != ResultCode.Success)
            {
                // Uses its own FailedGetRecorderStatus code, unlike the connection queries.
                ICVApplication.AppLogger.Error(ResultCode.FailedGetRecorderStatus.ToString());
                ////失敗ダイアログを出す
                return ResultCode.FailedGetRecorderStatus;
            }

            // Unlike the connection checks, this loop runs over the string's own length, so a
            // string longer than five characters throws on the sixth write into the five-element
            // array, and a shorter one leaves the remaining entries at their default value.
            string cameraTable = state[1];

            for (int i = 0; i < cameraTable.Length; i++)
            {
                string cameraStatus1Bit = cameraTable.Substring(i, 1);

                // Only "1" counts as recording; for example, "10100" gives On, Off, On, Off, Off.
                if ("1".Equals(cameraStatus1Bit))
                {
                    recordingStatus[i] = SwitchValue.On;
                }
                else
                {
                    recordingStatus[i] = SwitchValue.Off;
                }
            }

            return ResultCode.Success;
        }

        /// <summary>
        /// ライブ画面に遷移する前にコンフィグ画面を表示していたか
        /// </summary>
        public override bool ConfigToLiveFlag
        {
            get
            {
                // Plain backing field; InitCameraChannelStates resets it to false.
                return this.configToLiveFlag;
            }

            set
            {
                this.configToLiveFlag = value;
            }
        }

        /// <summary>
        /// LIVEで使用する恵比寿Xのインスタンスを初期化する
        /// </summary>
        /// <param name="isClearArchive">アーカイブ用格納変数のクリアを行うか</param>
        public override void InitCameraChannelStates(bool isClearArchive)
        {
            // Clearing simple mode sends the next standard switch down the non-simple branches.
            this.isSimple = false;
            // Init is neither Single nor Double, so it only matters where code compares against
            // those two values.
            this.lastViewMode = VpuControlBase.LastStandardViewMode.Init;
            // New zeroed arrays make the next standard switch take the defaults path, because both
            // saved channels are 0.
            this.lastDoubleViewChannels = new int[2];
            // With both saved channels at 0, the non-simple standard switch falls into the
            // settings-defaults path after the first show.
            this.lastSingleViewChannel = 0;
            this.lastSimpleChannel = 0;
            // Only the list is emptied; no RemoveVideoWindow or RemovePlayModule is called here,
            // so the next switch finds no camera windows to remove.
            this.currentChannelList.Clear();
            // The single-view area type returns to Panoramic, while Vcf41pMode is not reset here.
            this.lastSingleViewAreaType = ViewAreaType.Panoramic;

            // Archive state is reset only on request, so a live-only reset keeps archive channels
            // and event data.
            if (isClearArchive)
            {
                this.lastDoubleViewChannelsForArchive = new int[2];
                this.lastMainViewChannelForArchive = 0;
                this.lastSubViewChannelForArchive = 0;
                // A new five-element array whose entries all hold the enum's default value.
                this.lastConnections = new SwitchValue[5];
                this.lastArchiveViewMode = VpuControlBase.LastStandardViewMode.Double;
                lastViewAreaType_Archive = ViewAreaType.Panoramic;
                this.archiveChannelList.Clear();
                this.eventData = null;
            }

            this.configToLiveFlag = false;
            // Together with callCountToStandard = 0, this sends the next non-simple standard
            // switch through the settings-based defaults.
            this.beforeFirstShowFlag = true;

            // With the counter at 0, the first simple-mode standard switch after a Single view
            // takes the settings-with-fallback path.
            this.callCountToStandard = 0;
        }

        /// <summary>
        /// インスタンスを初期化して再起動する
        /// </summary>
        public override void RestartCameraChannelStates()
        {
            // Saves whether live was running, because isStartLive is set to false below before the
            // restart check.
            bool isLive = this.isStartLive;
            // Live view is stopped first so the reset below does not run while playback is active.
            if (isLive == true)
            {
                this.StopLive();
            }

            // Archive mode is finalized before the state is cleared, because
            // InitCameraChannelStates(true) empties the archive channel list.
            this.FinalizeArchiveMode();

            //// 状態初期化
            this.isStartLive = false;
            // Runs after isStartLive is cleared, so the live state and channel state are both in
            // their initial form before any restart.
            this.InitCameraChannelStates(true);

            if (isLive == true)
            {
                // Restarts only when live view was running before, so a stopped view stays stopped
                // after the reset.
                this.StartLive();
            }
        }

        /// <summary>
        /// カメラの録音をマイクON状態にする
        /// </summary>
        /// <param name="chNo">録音マイクカメラ番号</param>
        /// <returns>処理結果</returns>
        public override ResultCode SetAudioMuteOff(int chNo)
        {
            // Filled by GetRecordAudio; true means the microphone of that channel is already on.
            bool isAudio = false;

            // マイクの状態を取得を取得する
            ResultCode result = this.GetRecordAudio(chNo, out isAudio);
            if (result != ResultCode.Success)
            {
                ICVApplication.AppLogger.Error("GetRecordAudio error(chNo={0}, res={1})", chNo, result.ToString());
                // A read failure is logged and passed back unchanged, and no write is attempted.
                return result;
            }

            // 状態を変更
            if (isAudio == true)
            {
                // Nothing is written when the microphone is already on, so the call is idempotent.
                return ResultCode.Success;
            }

            // マイクの状態を変更する
            result = this.SetRecordAudio(chNo, true);
            if (result != ResultCode.Success)
            {
                ICVApplication.AppLogger.Error("SetRecordAudio error(chNo={0}, res={1})", chNo, result.ToString());
                // The write's own result code is returned, so a caller can tell a read failure
                // from a write failure only by the code.
                return result;
            }

            return ResultCode.Success;
        }

        /// <summary>
        /// IRモード(ON/OFF/AUTO)を指定したモードに変更する
        /// </summary>
        /// <param name="initIROption">ON/OFF/AUTO</param>
        /// <returns>処理結果</returns>
        public override ResultCode SetCameraIRModeToInit(InitIROption initIROption)
        {
            // Assigned by every switch case that does not return, so it is always set before the
            // compare below.
            IROption option;

            // IR設定項目列挙値とカメラ設定値列挙値の差を変換
            switch (initIROption)
            {
                // Last means keep the camera's current IR mode, so nothing is read or written.
                case InitIROption.Last:
                    return ResultCode.Success;

                case InitIROption.On:
                    option = IROption.On;
                    break;

                case InitIROption.Off:
                    option = IROption.Off;
                    break;

                case InitIROption.Auto:
                    option = IROption.Auto;
                    break;

                // Any value outside the four known options is logged at debug level and rejected
                // without a device call.
                default:
                    ICVApplication.AppLogger.Debug(
                        "SetCameraIRModeInit unknown parameter(initIROption={0})", initIROption);

                    return ResultCode.NotSupportMethod;
            }

            // 指定されたモードと異なるか確認
            IROption irOption;
            // Channel 0 is used for both the read and the write; the write is skipped when the
            // mode already matches.
            ResultCode result = this.GetIR(0, out irOption);
            if (result != ResultCode.Success)
            {
                ICVApplication.AppLogger.Error("GetIR error(res={0})", result.ToString());
                return result;
            }

            // Matching modes skip SetIR, so repeated calls with the same option cause only the
            // read.
            if (option == irOption)
            {
                return ResultCode.Success;
            }

            // The write uses the same channel 0 as the read above.
            result = this.SetIR(0, option);
            if (result != ResultCode.Success)
            {
                ICVApplication.AppLogger.Error("SetIR error(newIROption={0}, res={1})", option, result.ToString());
                return result;
            }

            return ResultCode.Success;
        }

        /// <summary>
        /// 現在のライブ映像の見え方を切り替える
        /// </summary>
        /// <param name="viewMode">見え方 [Panoramic/Original/Corner]</param>
        /// <param name="movement">パン/[パノラマ]方向、チルト/[路面]方向の移動位置</param>
        /// <returns>処理結果</returns>
        public override ResultCode ChangeViewAreaType(ViewAreaType viewMode, int movement, bool executionFrag)
        {
            // Only controls flagged by isvpuVer40_20 support this, and the rejection uses
            // NoSupport rather than NotSupportMethod.
            if (!isvpuVer40_20)
            {
                return ResultCode.NoSupport;
            }

            // The stored mode is updated only if the control accepts the change; on failure both
            // Vcf41pMode and lastSingleViewAreaType keep their old values.
            if (!this.inCarVideoX.SetCameraViewMode(actXKey, SCROLL_LIVE_KEY, viewMode, movement, VCF41PResolution, executionFrag, true))
            {
                // Failure is reported as the generic Error code, and no GUI notification is sent.
                ResultCode res = ResultCode.Error;
                ICVApplication.AppLogger.Error(res.ToString());
                return res;
            }

            // Later view switches pass Vcf41pMode to SetCameraViewMode, so the mode chosen here
            // carries over when the cameras change.
            this.Vcf41pMode = viewMode;
            // lastSingleViewAreaType is set to the same mode; InitCameraChannelStates later resets
            // it to Panoramic.
            lastSingleViewAreaType = viewMode;

            // The GUI is notified only after both stored values are updated.
            this.GUINotify(NotifyCode.ChangeViewAreaType, new object[] { viewMode });

            return ResultCode.Success;
        }
    #endregion
    }
}
