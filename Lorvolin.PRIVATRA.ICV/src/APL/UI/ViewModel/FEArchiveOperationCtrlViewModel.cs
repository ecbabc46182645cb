/*
 * Keeps the archive-playback controls in step with the player state held in dataContainer and the
 * flags in FEUICommonData: it picks the mute icons for the monitor and camera audio channels, the
 * open/close images of the side tabs, the play-control images and their tooltips, and it reloads
 * the playback file list. Each setter writes view-model properties and then raises PropertyChanged
 * for them by name, because the WPF bindings only re-read a value when notified. SetButtonFace
 * must pick the button images before SetPlayCtrlToolTip runs, because the tooltips are chosen from
 * those image names. UpdatePlayFileList gets the URL list on the calling thread, then builds the
 * list on a pool thread with a wait cursor shown while it runs.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.APFW.Resource;
using Lorvolin.PRIVATRA.ICV.APFW.UI;
using Lorvolin.PRIVATRA.ICV.APL.UI;
using Lorvolin.PRIVATRA.ICV.FE;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.SDK;
using static Lorvolin.PRIVATRA.ICV.SDK.FEDef;

namespace Lorvolin.PRIVATRA.ICV.APL.UI.ViewModel
{
    public partial class FEArchiveOperationCtrlViewModel : ViewModelBase
    {
        /// <summary>
        /// オーディオミュート状態
        /// </summary>
        private void setAudioMuteStatus()
        {
            // モニター音声のミュート状態チェック
            for (int cn = 0; cn < AudioStatus.Length; cn++)
            {
                // アーカイブ再生かつ音声出力している場合
                if (dataContainer != null && audioOutputState[cn] == true && !String.IsNullOrEmpty(dataContainer.PlayingFile))
                {
                    // A monitor channel shows as unmuted only when all three hold: a data
                    // container exists, that channel's output flag is true, and a file is loaded;
                    // an empty PlayingFile means nothing is playing, so every channel falls back
                    // to audioOff.
                    AudioStatus[cn] = audioOn;
                }
                else
                {
                    AudioStatus[cn] = audioOff;
                }
            }

            //カメラ音声のミュート表示状態チェック
            CamAudioStatus[0] = audioOff;
            // All four camera icons are reset to audioOff first, so they stay off whenever the
            // version check below fails; these fixed indices assume CamAudioStatus has at least
            // four entries.
            CamAudioStatus[1] = audioOff;
            CamAudioStatus[2] = audioOff;
            CamAudioStatus[3] = audioOff;

            // V2.50
            if (dataContainer != null && (dataContainer.VpuVersion >= LiveInfoVpuVersion.Version4_00) && !FEUICommonData.isCallerBWCUSB)
            {
                // Both values stay null when audioCHInfo is missing; the null checks in the loop
                // then send every camera channel to audioOff.
                AudioAllocationInfoVer25 audioAllocationInfo = null;
                SwitchValue[] connection = null;
                if (audioCHInfo != null)
                {
                    // The as-cast yields null rather than throwing when AudioSetting is a
                    // different type, and that null again forces audioOff.
                    audioAllocationInfo = audioCHInfo.AudioSetting as AudioAllocationInfoVer25;
                    // This direct cast throws InvalidCastException if VideoSetting is not a
                    // VideoAllocationInfoVer25, so it relies on audioCHInfo always carrying that
                    // type once the VPU is at version 4.00 or later.
                    connection = ((VideoAllocationInfoVer25)audioCHInfo.VideoSetting).GetCameraConnection();
                }
                //カメラ音声のミュート表示状態チェック
                for (int cn = 0; cn < CamAudioStatus.Length; cn++)
                {
                    // ファイル名が取れているか確認
                    if (!String.IsNullOrEmpty(dataContainer.PlayingFile))
                    {
                        // In the AV viewer the camera connection setting is not consulted; only
                        // the audio selection and the record state decide whether the channel is
                        // eligible.
                        if (FEUICommonData.isAVViewer)
                        {
                            // モニター映像かつ音声出力している場合
                            if (audioAllocationInfo != null && audioAllocationInfo.CameraAudioSelect[cn] && audioCHInfo != null && audioCHInfo.RecStatCamAudio[cn]== SwitchValue.Off)
                            {
                                // Camera slot cn is read at index cn + 1 of connectingStatus, so
                                // CamAudioStatus[0] follows connectingStatus[1]. A connected
                                // camera gets the plain on/off icon and a disconnected one gets
                                // the disconnect variant, in each case chosen by
                                // camAudioOutputState[cn].
                                if (connectingStatus[cn + 1] == ConnectingStatus.ON)
                                {
                                    if (camAudioOutputState[cn])
                                    {
                                        CamAudioStatus[cn] = audioOn;
                                    }
                                    else
                                    {
                                        CamAudioStatus[cn] = audioOff;
                                    }
                                }
                                else
                                {
                                    if (camAudioOutputState[cn])
                                    {
                                        // Disconnected, but output is still switched on for this
                                        // camera, so the on-disconnect icon keeps the user's
                                        // choice visible.
                                        CamAudioStatus[cn] = audioOnDisconnect;
                                    }
                                    else
                                    {
                                        CamAudioStatus[cn] = audioOffDisconnect;
                                    }
                                }
                            }
                            else
                            {
                                CamAudioStatus[cn] = audioOff;
                            }
                    
                        }
                        else
                        {
                            // モニター映像かつ音声出力している場合
                            if (connection != null && connection[cn + 1] == SwitchValue.ON && audioAllocationInfo != null && audioAllocationInfo.CameraAudioSelect[cn] && audioCHInfo != null && audioCHInfo.RecStatCamAudio[cn] == SwitchValue.Off )
                            {
                                // Outside the AV viewer the camera must also be switched on in the
                                // connection table, again at index cn + 1. For example, with cn =
                                // 2 it needs connection[3] == ON, CameraAudioSelect[2] set and
                                // RecStatCamAudio[2] == Off before connectingStatus[3] picks
                                // between the connected and disconnect icons.
                                if (connectingStatus[cn + 1] == ConnectingStatus.ON)
                                {
                                    if (camAudioOutputState[cn])
                                    {
                                        CamAudioStatus[cn] = audioOn;
                                    }
                                    else
                                    {
                                        CamAudioStatus[cn] = audioOff;
                                    }
                                }
                                else
                                {
                                    if (camAudioOutputState[cn])
                                    {
                                        CamAudioStatus[cn] = audioOnDisconnect;
                                    }
                                    else
                                    {
                                        CamAudioStatus[cn] = audioOffDisconnect;
                                    }
                                }
                            }
                            else
                            {
                                // Any failed eligibility condition shows the camera as muted,
                                // whatever its output flag says.
                                CamAudioStatus[cn] = audioOff;
                            }
                        }
                    }
                    else
                    {
                        // No file is loaded, so there is no camera audio to show.
                        CamAudioStatus[cn] = audioOff;
                    }
                }
            }

            // Writing array elements raises no notification by itself, so the whole array
            // properties are announced once both arrays are final.
            RaisePropertyChanged("AudioStatus");
            RaisePropertyChanged("CamAudioStatus");
        }

        /// <summary>
        /// アーカイブ処理ボタン類のボタン設定
        /// </summary>
        public void SetButtonFace()
        {
            #region ButtonIcon
            // BWC USB mode shows every tab, so all five tab images are chosen here. The audio
            // image still depends on which viewer is running.
            if (IsBwcUsbModeVisible)
            {
                if (FEUICommonData.isAVViewer) // AvViewer
                {
                    if (VisibilityAudioTab == Visibility.Visible)
                    {
                        // The AV viewer uses the second-generation audio icons, while the capture
                        // viewer borrows the live-view V25 icons.
                        AudioImageName = "ArchiveOperationView_AudioOpen2";
                    }
                    else
                    {
                        AudioImageName = "ArchiveOperationView.AudioClose2";
                    }
                }
                else //CaptureViewer
                {
                    if (VisibilityAudioTab == Visibility.Visible)
                    {
                        AudioImageName = "LiveOperationView.AudioTabOpenV25";
                    }
                    else
                    {
                        AudioImageName = "LiveOperationView.AudioTabCloseV25";
                    }
                }

                if (VisibilityOptionTab == Visibility.Visible)
                {
                    OptionImageName = "ArchiveOperationView.OptionsOpen";
                }
                else
                {
                    OptionImageName = "ArchiveOperationView.OptionsClose";
                }

                if (VisibilityClassifyTab == Visibility.Visible)
                {
                    ByClassifyImageName = "ArchiveOperationView.ByClassifyTabOpen";
                }
                else
                {
                    ByClassifyImageName = "ArchiveOperationView.ByClassifyTabClose";
                }

                // CaseFile
                if (VisibilityCaseFileTab == Visibility.Visible)
                {
                    ByCFNImageName = "ArchiveOperationView.ByCaseFileTabOpen";
                }
                else
                {
                    ByCFNImageName = "ArchiveOperationView.ByCaseFileTabClose";
                }

                // Snapshot
                if (VisibilitySnapshotTab == Visibility.Visible)
                {
                    BySnapshotImageName = "ArchiveOperationView.SnapshotTabOpen";
                }
                else
                {
                    BySnapshotImageName = "ArchiveOperationView.SnapshotTabClose";
                }
            }
            else if (IsAVViewer)
            {
                // In the AV viewer, VPUs older than 4.00 get the first-generation audio icon and
                // no options image; this reads the shared container from FEUICommonData rather
                // than the dataContainer field.
                if (FEUICommonData.dataContainer.VpuVersion < LiveInfoVpuVersion.Version4_00)
                {
                    if (VisibilityAudioTab == Visibility.Visible)
                    {
                        AudioImageName = "ArchiveOperationView_AudioOpen";
                    }
                    else
                    {
                        AudioImageName = "ArchiveOperationView_AudioClose";
                    }
                }
                else
                {
                    if (VisibilityAudioTab == Visibility.Visible)
                    {
                        AudioImageName = "ArchiveOperationView_AudioOpen2";
                    }
                    else
                    {
                        AudioImageName = "ArchiveOperationView.AudioClose2";
                    }

                    if (VisibilityOptionTab == Visibility.Visible)
                    {
                        OptionImageName = "ArchiveOperationView.OptionsOpen";
                    }
                    else
                    {
                        OptionImageName = "ArchiveOperationView.OptionsClose";
                    }
                }
            }
            else
            {
                // Every other mode sets only the audio image here; the option and snapshot images
                // keep their earlier values.
                if (VisibilityAudioTab == Visibility.Visible)
                {
                    AudioImageName = "ArchiveOperationView_AudioOpen";
                }
                else
                {
                    AudioImageName = "ArchiveOperationView_AudioClose";
                }
            }

            // These two tab images are set in every mode, including again after the BWC USB
            // branch, so they always match the current tab visibility.
            if (VisibilityClassifyTab == Visibility.Visible)
            {
                ByClassifyImageName = "ArchiveOperationView.ByClassifyTabOpen";
            }
            else
            {
                ByClassifyImageName = "ArchiveOperationView.ByClassifyTabClose";
            }

            // CaseFile
            if (VisibilityCaseFileTab == Visibility.Visible)
            {
                ByCFNImageName = "ArchiveOperationView.ByCaseFileTabOpen";
            }
            else
            {
                ByCFNImageName = "ArchiveOperationView.ByCaseFileTabClose";
            }

            // Snapshot
            if (VisibilitySnapshotTab == Visibility.Visible)
            {
                // When the snapshot tab is open the play controls switch to fixed
                // view/previous/next images. The quick-replay, speed and background images are
                // left unchanged, and the tooltips are not refreshed.
                PlayPauseButtonImage = "ArchiveOperationView.View";
                PreviousFrameSkipButtonImage = "ArchiveOperationView_Previous";
                NextFrameSkipButtonImage = "ArchiveOperationView_Next";
            }
            else
            {
                // クイックリプレイ停止中
                QuickReplayButtonImage = "ArchiveOperationView_QuickReplay";

                // 再生/一時停止
                if (String.IsNullOrEmpty(dataContainer.PlayingFile))
                {
                    // With no file loaded, the neutral play/pause image is shown whatever
                    // PlayState holds.
                    PlayPauseButtonImage = "ArchiveOperationView.PlayPause";
                }
                else if (dataContainer.PlayState == PlayStateType.Pause)
                {
                    // The image names the current state, so a paused file shows the pause image
                    // and a playing file shows the play image; the tooltip step below then offers
                    // the opposite action.
                    PlayPauseButtonImage = "ArchiveOperationView_Pause";
                }
                else if (dataContainer.PlayState == PlayStateType.Play)
                {
                    PlayPauseButtonImage = "ArchiveOperationView_Play";
                }
                else if (dataContainer.PlayState == PlayStateType.SlowForward
                   || dataContainer.PlayState == PlayStateType.SlowRewind
                   || dataContainer.PlayState == PlayStateType.FastRewind
                   || dataContainer.PlayState == PlayStateType.FastForward)
                {
                    // During slow or fast playback the neutral image is shown, and the tooltip
                    // step works out the action from PlayState instead.
                    PlayPauseButtonImage = "ArchiveOperationView.PlayPause";
                }

                // 前フレーム/スキップ
                if (dataContainer.PlayState == PlayStateType.Pause
                    || dataContainer.PlayState == PlayStateType.SlowRewind
                    || dataContainer.PlayState == PlayStateType.SlowForward)
                {
                    // In paused and slow states the side buttons step one frame; in play and fast
                    // states they skip. For other states the images keep their previous values.
                    PreviousFrameSkipButtonImage = "ArchiveOperationView_FrameRewind";
                }
                else if (dataContainer.PlayState == PlayStateType.Play
                    || dataContainer.PlayState == PlayStateType.FastRewind
                    || dataContainer.PlayState == PlayStateType.FastForward)
                {
                    PreviousFrameSkipButtonImage = "ArchiveOperationView_Previous";
                }

                // 次フレーム/スキップ
                if (dataContainer.PlayState == PlayStateType.Pause
                    || dataContainer.PlayState == PlayStateType.SlowRewind
                    || dataContainer.PlayState == PlayStateType.SlowForward)
                {
                    NextFrameSkipButtonImage = "ArchiveOperationView_FrameForward";
                }
                else if (dataContainer.PlayState == PlayStateType.Play
                    || dataContainer.PlayState == PlayStateType.FastRewind
                    || dataContainer.PlayState == PlayStateType.FastForward)
                {
                    NextFrameSkipButtonImage = "ArchiveOperationView_Next";
                }

                // 巻戻し
                if (dataContainer.PlayState == PlayStateType.SlowRewind
                    && dataContainer.PlaySpeed == PlaySpeedType.quarter)
                {
                    // The rewind image is the first match in this chain. For example, FastForward
                    // at speed four fails the first two tests, then matches the FastForward test
                    // here in the third, giving FastRewind2. SlowRewind at quarter gives
                    // SlowRewind4. When no test matches, the previous image stays.
                    FastSlowRewindButtonImage = "ArchiveOperationView_SlowRewind4";
                }
                else if ((dataContainer.PlayState == PlayStateType.SlowRewind && dataContainer.PlaySpeed == PlaySpeedType.half)
                    || (dataContainer.PlaySpeed == PlaySpeedType.quarter)
                    || (dataContainer.PlayState == PlayStateType.SlowForward))
                {
                    // Any quarter speed not caught above, or any SlowForward state, falls to the
                    // half-speed slow-rewind image, so that is what the rewind button offers next.
                    FastSlowRewindButtonImage = "ArchiveOperationView_SlowRewind2";
                }
                else if ((dataContainer.PlaySpeed == PlaySpeedType.half)
                    || (dataContainer.PlayState == PlayStateType.FastRewind && dataContainer.PlaySpeed == PlaySpeedType.two)
                    || (dataContainer.PlayState == PlayStateType.FastForward))
                {
                    // Half speed that reached this test, FastRewind at two, or any FastForward
                    // state shows the double-speed fast-rewind image.
                    FastSlowRewindButtonImage = "ArchiveOperationView_FastRewind2";
                }
                else if (dataContainer.PlayState == PlayStateType.FastRewind && dataContainer.PlaySpeed == PlaySpeedType.four)
                {
                    FastSlowRewindButtonImage = "ArchiveOperationView_FastRewind4";
                }
                else if (dataContainer.PlayState == PlayStateType.FastRewind && dataContainer.PlaySpeed == PlaySpeedType.twenty)
                {
                    FastSlowRewindButtonImage = "ArchiveOperationView_FastRewind20";
                }
                // 早送り
                if (dataContainer.PlayState == PlayStateType.SlowForward && dataContainer.PlaySpeed == PlaySpeedType.quarter)
                {
                    // Mirrors the rewind chain. FastForward at speed four fails the first three
                    // tests and matches the fourth, giving FastForward4. SlowRewind at any speed
                    // other than quarter gives SlowForward2.
                    FastSlowForwardButtonImage = "ArchiveOperationView_SlowForward4";
                }
                else if ((dataContainer.PlayState == PlayStateType.SlowForward && dataContainer.PlaySpeed == PlaySpeedType.half)
                    || (dataContainer.PlaySpeed == PlaySpeedType.quarter)
                    || (dataContainer.PlayState == PlayStateType.SlowRewind))
                {
                    FastSlowForwardButtonImage = "ArchiveOperationView_SlowForward2";
                }
                else if ((dataContainer.PlaySpeed == PlaySpeedType.half)
                    || (dataContainer.PlayState == PlayStateType.FastForward && dataContainer.PlaySpeed == PlaySpeedType.two)
                    || (dataContainer.PlayState == PlayStateType.FastRewind))
                {
                    FastSlowForwardButtonImage = "ArchiveOperationView_FastForward2";
                }
                else if (dataContainer.PlayState == PlayStateType.FastForward && dataContainer.PlaySpeed == PlaySpeedType.four)
                {
                    FastSlowForwardButtonImage = "ArchiveOperationView_FastForward4";
                }
                else if (dataContainer.PlayState == PlayStateType.FastForward && dataContainer.PlaySpeed == PlaySpeedType.twenty)
                {
                    FastSlowForwardButtonImage = "ArchiveOperationView_FastForward20";
                }

                // ファイルリスト背景
                if (VisibilityClassifyTab == Visibility.Visible)
                {
                    // The background follows the first visible tab in the order classify, case
                    // file, snapshot; if none is visible, the previous background stays.
                    FileListBackgournd = classifyBackground;
                }
                else if (VisibilityCaseFileTab == Visibility.Visible)
                {
                    FileListBackgournd = cfnBackground;
                }
                else if (VisibilitySnapshotTab == Visibility.Visible)
                {
                    FileListBackgournd = snapshotBackground;
                }
                // Called only after every play-control image above is set, because it maps those
                // image names to tooltips.
                SetPlayCtrlToolTip();
            }
            #endregion

            // Every image property is announced, changed or not. The IsAVVEditable flags are not
            // set here but are announced so that bindings read them again with the new state.
            RaisePropertyChanged("AudioImageName");
            RaisePropertyChanged("OptionImageName");
            RaisePropertyChanged("ByClassifyImageName");
            RaisePropertyChanged("ByCFNImageName");
            RaisePropertyChanged("BySnapshotImageName");
            RaisePropertyChanged("QuickReplayButtonImage");
            RaisePropertyChanged("PlayPauseButtonImage");
            RaisePropertyChanged("PreviousFrameSkipButtonImage");
            RaisePropertyChanged("NextFrameSkipButtonImage");
            RaisePropertyChanged("FastSlowRewindButtonImage");
            RaisePropertyChanged("FastSlowForwardButtonImage");
            RaisePropertyChanged("FileListBackgournd");
            RaisePropertyChanged("IsAVVEditableSS");
            RaisePropertyChanged("IsAVVEditableBM");
            RaisePropertyChanged("IsAVVEditableCL");
        }

        /// <summary>
        /// ツールチップを設定
        /// </summary>
        private void SetToolTip()
        {
            // Loads localized text through ICVResource by key. This must run before any tooltip
            // that shows these strings is bound.
            SnapshotToolTip = ICVResource.GetString("IDS_TOOLTIP_SNAPSHOT");
            BookmarkToolTip = ICVResource.GetString("IDS_TOOLTIP_BOOKMARK");
            ClassifyToolTip = ICVResource.GetString("IDS_TOOLTIP_CLASSIFY");
            AudioTabToolTip = ICVResource.GetString("IDS_TOOLTIP_AUDIO");
            OptionTabToolTip = ICVResource.GetString("IDS_TOOLTIP_OPTIONS");
            OSDToolTip = ICVResource.GetString("IDS_TOOLTIP_OSD");
            StabilizeToolTip = ICVResource.GetString("IDS_TOOLTIP_STABILIZE");
            // 音声チャンネル状態
            audio1ToolTip = ICVResource.GetString("IDS_TOOLTIP_AUDIO_CH1");
            audio2ToolTip = ICVResource.GetString("IDS_TOOLTIP_AUDIO_CH2");
            audio3ToolTip = ICVResource.GetString("IDS_TOOLTIP_AUDIO_CH3");
            audio4ToolTip = ICVResource.GetString("IDS_TOOLTIP_AUDIO_CH4");

            // The camera audio tooltips use keys CH2 to CH5, matching the four camera slots at
            // offsets 1 to 4 used in setAudioMuteStatus.
            cameraAudio2ToolTip = ICVResource.GetString("IDS_TOOLTIP_CH2_AUDIO");
            cameraAudio3ToolTip = ICVResource.GetString("IDS_TOOLTIP_CH3_AUDIO");
            cameraAudio4ToolTip = ICVResource.GetString("IDS_TOOLTIP_CH4_AUDIO");
            cameraAudio5ToolTip = ICVResource.GetString("IDS_TOOLTIP_CH5_AUDIO");

            // ミュート状態
            muteToolTip = ICVResource.GetString("IDS_TOOLTIP_MUTE");
            // Both mute and unmute text are loaded, so a channel tooltip can switch between them
            // without another lookup.
            unmuteToolTip = ICVResource.GetString("IDS_TOOLTIP_UNMUTE");

            // 取り込み
            ImportButtonToolTip = ICVResource.GetString("IDS_TOOLTIP_IMPORT");

            // Upload
            UploadButtonToolTip = ICVResource.GetString("BWCArchiveOperationCtrl.Upload");
        }

        /// <summary>
        /// 再生ボタン類のツールチップ表示
        /// </summary>
        private void SetPlayCtrlToolTip()
        {
            // Play-control tooltips are only maintained in the AV viewer; elsewhere they keep
            // whatever values they already had.
            if (FEUICommonData.isAVViewer == true)
            {
                switch (PlayPauseButtonImage)
                {
                    case "ArchiveOperationView.PlayPause":
                        // The neutral image alone does not say which action applies, so PlayState
                        // decides. Pause, FastForward and FastRewind offer Play, and the slow
                        // states offer Pause.
                        if (dataContainer.PlayState == PlayStateType.Pause || dataContainer.PlayState == PlayStateType.FastForward || dataContainer.PlayState == PlayStateType.FastRewind)
                        {
                            PlayPauseButtonToolTip = ToolTipPlay;
                        }
                        else
                        {
                            PlayPauseButtonToolTip = ToolTipPause;
                        }
                        break;

                    // The pause image means playback is paused, so the tooltip offers Play. The
                    // play image below offers Pause for the same reason.
                    case "ArchiveOperationView_Pause":
                        PlayPauseButtonToolTip = ToolTipPlay;
                        break;

                    case "ArchiveOperationView_Play":
                        PlayPauseButtonToolTip = ToolTipPause;
                        break;
                }
                // Image names not listed in these switches leave the matching tooltip unchanged.
                // The strings must stay identical to those assigned in SetButtonFace.
                switch (PreviousFrameSkipButtonImage)
                {
                    case "ArchiveOperationView_FrameRewind":
                        PreviousFrameSkipButtonToolTip = ToolTipPreFrame;
                        break;

                    case "ArchiveOperationView_Previous":
                        PreviousFrameSkipButtonToolTip = ToolTipPreSkip;
                        break;
                }
                switch (NextFrameSkipButtonImage)
                {
                    case "ArchiveOperationView_FrameForward":
                        NextFrameSkipButtonToolTip = ToolTipNextFrame;
                        break;

                    case "ArchiveOperationView_Next":
                        NextFrameSkipButtonToolTip = ToolTipNextSkip;
                        break;
                }
                // Quick replay always shows the same tooltip, whatever its image.
                QuickReplayButtonToolTip = ToolTipQuickPlay;
                // Both slow-forward images share one tooltip and all three fast-forward images
                // share another; the speed shows only in the image.
                switch (FastSlowForwardButtonImage)
                {
                    case "ArchiveOperationView_SlowForward4":
                    case "ArchiveOperationView_SlowForward2":
                        FastSlowForwardButtonToolTip = ToolTipSlowFw;
                        break;

                    case "ArchiveOperationView_FastForward2":
                    case "ArchiveOperationView_FastForward4":
                    case "ArchiveOperationView_FastForward20":
                        FastSlowForwardButtonToolTip = ToolTipFastFw;
                        break;
                }
                switch (FastSlowRewindButtonImage)
                {
                    case "ArchiveOperationView_SlowRewind4":
                    case "ArchiveOperationView_SlowRewind2":
                        FastSlowRewindButtonToolTip = ToolTipSlowRw;
                        break;

                    case "ArchiveOperationView_FastRewind2":
                    case "ArchiveOperationView_FastRewind4":
                    case "ArchiveOperationView_FastRewind20":
                        FastSlowRewindButtonToolTip = ToolTipFastRw;
                        break;
                }
                // Only the six play-control tooltips are announced, matching the ones this method
                // can change.
                RaisePropertyChanged("QuickReplayButtonToolTip");
                RaisePropertyChanged("PlayPauseButtonToolTip");
                RaisePropertyChanged("PreviousFrameSkipButtonToolTip");
                RaisePropertyChanged("NextFrameSkipButtonToolTip");
                RaisePropertyChanged("FastSlowRewindButtonToolTip");
                RaisePropertyChanged("FastSlowForwardButtonToolTip");
            }
        }

        //----------------------------------------------------------------------------

        #region common method

        /// <summary>
        /// マウスカーソル
        /// </summary>
        /// <param name="cur">カーソル</param>
        private void _setCursor(Cursor cur)
        {
            // Without a main view there is nothing to set the cursor on, so the call does nothing.
            if (FEUICommonData.mainView == null)
            {
                return;
            }

            // From a non-UI thread the call re-queues itself on the dispatcher and returns at
            // once, so the cursor changes later and asynchronously, in the order the calls were
            // queued.
            if (Application.Current.Dispatcher.CheckAccess() == false)
            {
                Application.Current.Dispatcher.BeginInvoke(new Action(() => { _setCursor(cur); }));
                return;
            }
            // Reached only on the UI thread, where setting Cursor on the main view is allowed.
            FEUICommonData.mainView.Cursor = cur;
        }

        #endregion common method

        //----------------------------------------------------------------------------

        #region PlayFile

        /// <summary>
        /// ファイルリストの初期化
        /// </summary>
        public void ClearPlayFileList()
        {
            // Replaces both the backing list and the bound collection with empty ones rather than
            // clearing them; NumberOfPlaybackFiles is set to null, not zero.
            itemlist = new List<ListItem>();
            EventFileList = new ObservableCollection<ListItem>(itemlist);
            NumberOfPlaybackFiles = null;
        }

        /// <summary>
        /// ファイルリストを取得し、画面を更新する処理を呼び出し
        /// </summary>
        /// <returns>なし</returns>
        public void UpdatePlayFileList(bool cache, bool refreshSelectedItem)
        {
            // The AV viewer does not build this list unless it was opened from BWC USB.
            if (FEUICommonData.isAVViewer && (!FEUICommonData.isCallerBWCUSB))
            {
                return;
            }

            // The list is only refreshed while the SDK is in archive mode and the archive panel is
            // visible.
            if (dataContainer == null || dataContainer.GetSDKMode() != DisplayMode.ARCHIVE ||
                VisibilityArchive != Visibility.Visible)
            {
                return;
            }

            // The view functions are fetched lazily from FEUICommonData and kept; if they are
            // still unavailable, the refresh is skipped.
            if (viewFunctions == null)
            {
                viewFunctions = FEUICommonData.viewFunctions;
                if (viewFunctions == null)
                {
                    return;
                }
            }
            // A refresh goes ahead if any of LAN connection, BWC-only connection or BWC USB caller
            // applies; otherwise IsUpdatePlayList decides.
            if ((!FEUICommonData.bwcConnectInfo.IsConnectLAN) && (!FEUICommonData.bwcConnectInfo.IsConnectBWCOnly) && (!FEUICommonData.isCallerBWCUSB) && (!IsUpdatePlayList()))
            {
                return;
            }

            List<string> urlList = null;
            // With cache set, the list already held in dataContainer.FileList is reused instead of
            // asking the SDK; per the comment below, this is for every refresh except seeking.
            if (cache)
            {
                // シーク以外はキャッシュを残しておく
                if (dataContainer.VpuVersion >= LiveInfoVpuVersion.Version4_00)
                {
                    urlList = dataContainer.FileList;

                }
                else
                {
                    urlList = dataContainer.FileList;
                }
            }
            else
            {
                // SDKから直接取得
                if (dataContainer.VpuVersion >= LiveInfoVpuVersion.Version4_00)
                {
                    // Fetches a fresh list from the SDK on the calling thread, passing 60000 as
                    // the second argument; both VPU version branches make the same call.
                    viewFunctions.GetPlayFileList(out urlList, 60000);

                }
                else
                {
                    viewFunctions.GetPlayFileList(out urlList, 60000);
                }
            }


            // A null list from either source is logged and ends the refresh, so the current list
            // stays on screen.
            if (urlList == null)
            {
                ICVApplication.AppLogger.Error("urlList is null");
                return;
            }

            // The remaining work runs on a pool thread, so this method returns before the list is
            // rebuilt; urlList is captured by the lambda.
            Task.Run(() =>
            {
                // From the pool thread these cursor calls are queued onto the dispatcher by
                // _setCursor, so the wait cursor comes before the arrow.
                _setCursor(Cursors.Wait);

                // Builds the list from the URLs fetched above; the cache and refreshSelectedItem
                // flags are passed through unchanged.
                _updatePlayFileList_execute(cache, refreshSelectedItem, urlList);

                // The controls are enabled and shown again only after the list has been built, and
                // before the cursor returns to the arrow.
                this.EnableControl();

                this.ShowControl();

                _setCursor(Cursors.Arrow);
            });
        }
        #endregion PlayFile

        //----------------------------------------------------------------------------


    }
}
