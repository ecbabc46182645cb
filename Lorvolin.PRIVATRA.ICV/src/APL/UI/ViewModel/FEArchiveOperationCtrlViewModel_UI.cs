/*
 * Works out which archive playback controls may be used right now and publishes the result to the
 * view. The single method reads the play state, position and playlist from the data container, the
 * audio channel meta info held in audioCHInfo, the bookmark and snapshot timers, and the shared
 * state in FEUICommonData. From these it sets a long series of IsEnabled* flags. Change
 * notifications for all flags are raised together only after every flag is assigned, and the BWC
 * serial and IP text is refreshed last. Several groups are skipped under some conditions and then
 * keep their earlier values, yet they are still announced.
 */
using System;
using System.IO;
using System.Security;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Xml.Serialization;
using Lorvolin.PRIVATRA.ICV.APFW.Resource;
using Lorvolin.PRIVATRA.ICV.APFW.UI;
using Lorvolin.PRIVATRA.ICV.EventPathLib;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.SDK;
using static Lorvolin.PRIVATRA.ICV.SDK.AVVDef;
using static Lorvolin.PRIVATRA.ICV.SDK.FEDef;

namespace Lorvolin.PRIVATRA.ICV.APL.UI.ViewModel
{
    /// <summary>
    /// FEArchiveOperationCtrlViewModel.
    /// </summary>
    public partial class FEArchiveOperationCtrlViewModel : ViewModelBase
    {
        /// <summary>
        /// Recomputes every IsEnabled* flag from the play state, the playlist and the current
        /// position, then raises change events for all of them together. Does nothing while
        /// dataContainer is null.
        /// </summary>
        private void _enableControl()
        {
            // Only this instance field is checked here. The import, upload, stabilize and noise
            // reduction sections further down read FEUICommonData.dataContainer instead.
            if (this.dataContainer == null)
            {
                return;
            }

            ClassifyTagList classifyTags = this.dataContainer.ClassifyTags;
            PlayTimeInfo playTimeInfo = this.dataContainer.PlayingDateTimeInfo;
            long cutRangeTicks = 0;

            if (playTimeInfo != null)
            {
                // Ticks played since the start of the clip; it stays 0 when no time info is
                // present. Compared below against 50000000 ticks, which is 5 seconds.
                cutRangeTicks = this.playingTime.Ticks - playTimeInfo.StartTime.Ticks;
            }

            // One local is reused for every flag. It is reset to true before each group, and
            // within a group the first failing check in the if/else chain decides the result.
            bool isEnabled = true;

            // Classify and bookmark share the same checks, except that classify also needs at
            // least one classify tag. While the bookmark timer runs, both are off even during
            // normal playback.
            if (this.dataContainer.PlayState == PlayStateType.EndOfFile ||
                this.dataContainer.PlayState == PlayStateType.Idle)
            {
                isEnabled = false;
            }
            else if (string.IsNullOrEmpty(this.dataContainer.PlayingFile))
            {
                isEnabled = false;
            }
            else if (classifyTags == null || classifyTags.Count == 0)
            {
                isEnabled = false;
            }
            else if (this.bookmarkTimer != null && this.bookmarkTimer.IsEnabled == true) // Bug #4052
            {
                isEnabled = false;
            }

            this.IsEnabledClassify = isEnabled;

            isEnabled = true;
            if (this.dataContainer.PlayState == PlayStateType.EndOfFile ||
                this.dataContainer.PlayState == PlayStateType.Idle)
            {
                isEnabled = false;
            }
            else if (string.IsNullOrEmpty(this.dataContainer.PlayingFile))
            {
                isEnabled = false;
            }
            else if (this.bookmarkTimer != null && this.bookmarkTimer.IsEnabled == true) // Bug #4052
            {
                isEnabled = false;
            }

            this.IsEnabledBookmark = isEnabled;

            // Forward needs an item list, while rewind further down needs a playing file instead.
            // Below VPU 4 only exact equality counts, so a position one tick past EndTime still
            // leaves forward enabled.
            isEnabled = true;
            // Exact equality covers all VPUs. VPU 4 and later also disable at or past the end,
            // since their position can go beyond EndTime.
            if (playTimeInfo != null && this.playingTime.Ticks == playTimeInfo.EndTime.Ticks)
            {
                isEnabled = false;
            }
            else if (playTimeInfo != null && (int)dataContainer.VpuVersion >= 4 && this.playingTime.Ticks >= playTimeInfo.EndTime.Ticks)
            {
                isEnabled = false;
            }
            else if (this.isExistItemlist() == false)
            {
                isEnabled = false;
            }
            this.IsEnabledFastSlowForwardButton = isEnabled;

            isEnabled = true;
            // Mirrors the forward rules against StartTime. With playTimeInfo null both position
            // checks are skipped, and only the PlayingFile test can disable rewind.
            if (playTimeInfo != null && this.playingTime.Ticks == playTimeInfo.StartTime.Ticks)
            {
                isEnabled = false;
            }
            else if (playTimeInfo != null && (int)dataContainer.VpuVersion >= 4 && this.playingTime.Ticks <= playTimeInfo.StartTime.Ticks)
            {
                isEnabled = false;
            }
            else if (string.IsNullOrEmpty(dataContainer.PlayingFile))
            {
                isEnabled = false;
            }
            this.IsEnabledFastSlowRewindButton = isEnabled;

            // On the snapshot tab, frame skip moves through the item list rather than the video,
            // so only the list position matters.
            if (this.VisibilitySnapshotTab == Visibility.Visible)
            {
                isEnabled = true;
                // The last-item test runs first. An empty list reports false here only if it was
                // not already caught as the last item.
                if (this.nowSelectedItemIsLast())
                {
                    isEnabled = false;
                }
                else if (this.isExistItemlist() == false)
                {
                    isEnabled = false;
                }

                this.IsEnabledNextFrameSkipButton = isEnabled;
            }
            else
            {
                // This flag is true for Playing, EndOfFile and Idle, and false for Paused and the
                // fast states. Position limits are therefore checked only when isPaused is false.
                bool isPaused = false;
                if (this.dataContainer.PlayState == PlayStateType.Play || this.dataContainer.PlayState == PlayStateType.EndOfFile ||
                    this.dataContainer.PlayState == PlayStateType.Idle)
                {
                    isPaused = true;
                }

                isEnabled = true;
                // Traced: Paused exactly at EndTime is disabled by the first branch. Play on the
                // last item is disabled by the third. Paused in the middle of the last item stays
                // enabled, because the last-item test runs only when isPaused is true.
                if (isPaused == false && playTimeInfo != null && this.playingTime.Ticks == playTimeInfo.EndTime.Ticks)
                {
                    isEnabled = false;
                }
                else if (isPaused == false && playTimeInfo != null && (int)dataContainer.VpuVersion >= 4 && this.playingTime.Ticks >= playTimeInfo.EndTime.Ticks)
                {
                    isEnabled = false;
                }
                else if (isPaused && this.nowSelectedItemIsLast())
                {
                    isEnabled = false;
                }                
                else if (dataContainer.PlayState == PlayStateType.FastForward || dataContainer.PlayState == PlayStateType.FastRewind)
                {
                    isEnabled = false;
                }
                else if (this.isExistItemlist() == false)
                {
                    isEnabled = false;
                }                

                this.IsEnabledNextFrameSkipButton = isEnabled;
            }

            if (this.VisibilitySnapshotTab == Visibility.Visible)
            {
                isEnabled = true;
                // The snapshot tab disables backward stepping on the first playlist index, as
                // returned by GetFirstPlayListIndex.
                if (SelectedIndex == GetFirstPlayListIndex())
                {
                    isEnabled = false;
                }
                else if (this.isExistItemlist() == false)
                {
                    isEnabled = false;
                }

                this.IsEnabledPreviousFrameSkipButton = isEnabled;
            }
            else
            {
                // Same grouping of play states as for next frame skip: Play, EndOfFile and Idle
                // skip the StartTime limits.
                bool isPaused = false;
                if (dataContainer.PlayState == PlayStateType.Play || dataContainer.PlayState == PlayStateType.EndOfFile ||
                    dataContainer.PlayState == PlayStateType.Idle)
                {
                    isPaused = true;
                }

                isEnabled = true;
                if (isPaused == false && playTimeInfo != null && this.playingTime.Ticks == playTimeInfo.StartTime.Ticks)
                {
                    isEnabled = false;
                }
                else if (isPaused == false && playTimeInfo != null && (int)dataContainer.VpuVersion >= 4 && this.playingTime.Ticks <= playTimeInfo.StartTime.Ticks)
                {
                    isEnabled = false;
                }
                else if (dataContainer.PlayState == PlayStateType.Play && SelectedIndex == GetFirstPlayListIndex() && cutRangeTicks < 50000000L)  // Bug #1353
                {
                    isEnabled = false;
                }
                else
                {
                    // This else block handles every state not caught above, so the 5 s rule
                    // applies here to EndOfFile and Idle as well.
                    if ((dataContainer.PlayState == PlayStateType.EndOfFile ||
                        dataContainer.PlayState == PlayStateType.Idle) &&
                        SelectedIndex == GetFirstPlayListIndex())
                    {
                        // On the first item at end or idle, BWC, AVF and BWD viewer callers may
                        // still step back once past 5 s; all other callers may not.
                        if (FEUICommonData.isAVViewer == true &&
                            (FEUICommonData.avvPrm.AvvCaller == AVViewerCaller.BWC ||
                             FEUICommonData.avvPrm.AvvCaller == AVViewerCaller.AVF ||
                             FEUICommonData.avvPrm.AvvCaller == AVViewerCaller.BWD))
                        {
                            if (cutRangeTicks < 50000000L)
                            {
                                isEnabled = false;
                            }
                        }
                        else
                        {
                            isEnabled = false;
                        }
                    }
                    else if (dataContainer.PlayState == PlayStateType.FastForward || dataContainer.PlayState == PlayStateType.FastRewind)
                    {
                        isEnabled = false;
                    }
                    else if (string.IsNullOrEmpty(dataContainer.PlayingFile))
                    {
                        isEnabled = false;
                    }
                }

                this.IsEnabledPreviousFrameSkipButton = isEnabled;
            }

            // Order matters here. Once a USB BWC connection is found, only isCallerBWCUSB decides,
            // and the IsSelectedSnapshot test is never reached. So with a USB connection from
            // another caller, snapshot stays enabled even on a selected snapshot.
            isEnabled = true;
            if (dataContainer.PlayState == PlayStateType.EndOfFile ||
                dataContainer.PlayState == PlayStateType.Idle)
            {
                isEnabled = false;
            }
            else if (string.IsNullOrEmpty(dataContainer.PlayingFile))
            {
                isEnabled = false;
            }
            else if (this.snapshotTimer != null && this.snapshotTimer.IsEnabled == true)
            {
                isEnabled = false;
            }
            else if (FEUICommonData.bwcConnectInfo.IsConnectUSB)
            {
                if (FEUICommonData.isCallerBWCUSB)
                {
                    isEnabled = false;
                }
                else
                {
                    isEnabled = true;
                }
            }
            else if (this.IsSelectedSnapshot)
            {
                isEnabled = false;
            }

            this.IsEnabledSnapshot = isEnabled;

            isEnabled = true;

            // Quick replay and play/pause depend only on whether the item list has entries, not on
            // the play state.
            if (this.isExistItemlist() == false)
            {
                isEnabled = false;
            }

            this.IsEnabledQuickReplayButton = isEnabled;
            
            isEnabled = true;

            if (this.isExistItemlist() == false)
            {
                isEnabled = false;
            }

            this.IsEnabledPlayPauseButton = isEnabled;
            
            isEnabled = true;
            // The audio tab itself is never disabled by this method.
            this.IsEnabledAudioTab = isEnabled;
            // Starts true and is cleared by any main or camera channel that ends up enabled. When
            // it stays true, both mute-all buttons are disabled.
            bool muteAllFlag = true;

            // AudioMute
            if (this.isAudioMuteFreeze == false)
            {
                // Skipped entirely while isAudioMuteFreeze is true. The channel flags and mute-all
                // flags then keep their previous values, but are still raised below.
                for (int i = 0; this.IsEnabledAudioMute != null && i < this.IsEnabledAudioMute.Length; i++)
                {
                    isEnabled = true;
                    if (string.IsNullOrEmpty(this.dataContainer.PlayingFile))
                    {
                        isEnabled = false;
                    }
                    // add Separated ID4-3-2-47 start
                    else if (this.audioCHInfo != null && this.audioCHInfo.AudioSetting.GetAudioInput(i) == AudioInputSource.Off)
                    // add Separated ID4-3-2-47 end
                    {
                        isEnabled = false;
                    }
                    else if ((int)this.dataContainer.VpuVersion >= 4 || FEUICommonData.isCallerBWCUSB)
                    {
                        // VPU 4 or later and BWC USB need the recording status of the channel; a
                        // channel with no status entry is disabled.
                        if (this.audioCHInfo == null ||
                            this.audioCHInfo.RecStatAudio.Length <= i ||
                            this.audioCHInfo.RecStatAudio[i] == SwitchValue.ON)
                        {
                            isEnabled = false;
                        }
                    }

                    this.IsEnabledAudioMute[i] = isEnabled;

                    // ITN-030
                    if (isEnabled == true)
                    {
                        muteAllFlag = false;
                    }
                }


                // Unlike the audio-mute setup elsewhere, this block does not exclude BWC USB
                // callers. IsEnabledMuteAll and IsEnabledUnMuteAll are assigned only here, so
                // below VPU 4 they keep whatever value they had.
                if (this.dataContainer != null && (int)this.dataContainer.VpuVersion >= 4)
                {
                    AudioAllocationInfoVer25 audioSetting = null;
                    SwitchValue[] camStatus = null;
                    if (this.audioCHInfo != null)
                    {
                        // The as cast gives null for any other setting type, which then disables
                        // every camera channel at the CameraAudioSelect check. The VideoSetting
                        // cast is direct instead.
                        audioSetting = this.audioCHInfo.AudioSetting as AudioAllocationInfoVer25;
                        camStatus = ((VideoAllocationInfoVer25)(audioCHInfo.VideoSetting)).GetCameraConnection();
                    }
                    for (int i = 0; this.IsEnabledCamAudioMute != null && i < this.IsEnabledCamAudioMute.Length; i++)
                    {
                        isEnabled = true;
                        if (string.IsNullOrEmpty(this.dataContainer.PlayingFile))
                        {
                            isEnabled = false;
                        }
                        else
                        {
                            // Outside the viewer, a camera whose connection entry at i + 1 is ON,
                            // or whose connection data is missing, is disabled straight away and
                            // skips the checks below.
                            if (FEUICommonData.isAVViewer == false && (camStatus == null || camStatus[i + 1] == SwitchValue.ON))
                            {                                
                                    isEnabled = false;
                                    this.IsEnabledCamAudioMute[i] = isEnabled;
                                    continue;
                            }
                            // A camera channel needs its CameraAudioSelect entry set and a
                            // RecStatCamAudio entry that is not ON. A missing meta info object or
                            // status array disables it.
                            if (audioSetting == null || !audioSetting.CameraAudioSelect[i])
                            {
                                isEnabled = false;
                            }
                            // IF-005 V3.0
                            else if (this.audioCHInfo == null || this.audioCHInfo.RecStatCamAudio == null || this.audioCHInfo.RecStatCamAudio[i] == SwitchValue.ON)
                            {
                                isEnabled = false;
                            }
                        }
                        this.IsEnabledCamAudioMute[i] = isEnabled;

                        // ITN-030
                        if (isEnabled)
                        {
                            muteAllFlag = false;
                        }
                    }

                    // ITN-030
                    if (string.IsNullOrEmpty(this.dataContainer.PlayingFile))
                    {
                        this.IsEnabledMuteAll = false;
                    }
                    else if (muteAllFlag)
                    {
                        this.IsEnabledMuteAll = false;
                    }
                    else
                    {
                        // Even when channels can be muted, the button is enabled only while it is
                        // visible.
                        this.IsEnabledMuteAll = (VisibilityMuteAll == Visibility.Visible);
                    }

                    // ITN-030
                    if (string.IsNullOrEmpty(this.dataContainer.PlayingFile))
                    {
                        this.IsEnabledUnMuteAll = false;
                    }
                    else if (muteAllFlag)
                    {
                        this.IsEnabledUnMuteAll = false;
                    }
                    else
                    {
                        this.IsEnabledUnMuteAll = (VisibilityUnMuteAll == Visibility.Visible);
                    }
                }
            }

            // Import
            if (FEUICommonData.dataContainer.BwcUsbModeVisible && FEUICommonData.isAVViewer)
            {
                this.IsEnabledImport = (itemlist.Count > 0);
            }

            // Upload only available that on BwcUsbModeVisible & while NOT AVPlayer.
            if (FEUICommonData.dataContainer.BwcUsbModeVisible && !FEUICommonData.isAVViewer)
            {
                // Auto mode is checked only when VpuVersion is 2 or more. Either the application
                // setting or, with no VPU connected, the uploader service setting being Auto is
                // enough.
                bool auto = false;
                // Auto upload after closing is read from the application settings; when no VPU is
                // connected, the uploader service settings can also turn it on.
                if ((int)FEUICommonData.dataContainer.VpuVersion >= 2)
                {
                    if (FEUICommonData.dataContainer.ApplicationSettings.BWCAutoUploadMode == ConfigApplication.BwcUploadMode.Auto)
                    {
                        auto = true;
                    }

                    if (!FEUICommonData.isConnectVPU)
                    {
                        // Bug 178
                        var param = new BWCUploaderSrvSetting();
                        ICVUtil.readBWCUploaderSrvSetting(out param);
                        if (param.BWCUploadMode == ConfigApplication.BwcUploadMode.Auto)
                        {
                            auto = true;
                        }
                    }
                }

                // Bug 538
                if (auto)
                {
                    this.IsEnabledUpload = false;
                }
                else
                {
                    // Upload starts off and is turned on only when no BWC import has started, BWC
                    // info exists, its status is one of the four listed, and the item list is not
                    // empty. In auto mode it always stays off.
                    this.IsEnabledUpload = false;
                    if (!FEUICommonData.IsBWCImportStart)
                    {
                        if (FEUICommonData.feBwcInfo != null)
                        {
                                if (FEUICommonData.feBwcInfo.Status == BWCStatus.READY
                                || FEUICommonData.feBwcInfo.Status == BWCStatus.FDMM_UPLOAD_CONTINUATION
                                || FEUICommonData.feBwcInfo.Status == BWCStatus.FDMM_UPLOAD_ERROR
                                || FEUICommonData.feBwcInfo.Status == BWCStatus.BWC_CENTRAL_UPLOAD_DONE)
                            {
                                this.IsEnabledUpload = (itemlist.Count > 0);
                            }
                        }
                    }
                }                
            }

            // Stabilize
            this.IsEnabledStabilize = true;
            if (string.IsNullOrEmpty(FEUICommonData.dataContainer.PlayingFile))
            {
                this.IsEnabledStabilize = false;
            }
            else if (this.IsSelectedBWCEvent)
            {
                // Stabilization applies only to BWC events. A null answer, meaning unknown,
                // disables it just like false.
                System.Nullable<bool> ret = this.IsImageStabilization();
                if (ret == null)                
                {
                    this.IsEnabledStabilize = false;
                }
                else if (ret == false)
                {
                    this.IsEnabledStabilize = false;
                }
            }
            else
            {
                this.IsEnabledStabilize = false;
            }

            // Noise Reduction.
            if (string.IsNullOrEmpty(FEUICommonData.dataContainer.PlayingFile))
            {
                // Tried in order: no playing file, a USB BWC connection, then a viewer stream
                // whose extension equals ".av3". That last comparison is an ordinal string
                // equality, so it is case sensitive.
                this.IsEnabledNoiseReduction = false;
            }
            else if (FEUICommonData.bwcConnectInfo.IsConnectUSB)
            {
                this.IsEnabledNoiseReduction = false;
            }
            else if (FEUICommonData.isAVViewer &&
                ".av3" == Path.GetExtension(FEUICommonData.avvPlayFile.StreamFile))
            {
                this.IsEnabledNoiseReduction = false;
            }
            else
            {
                this.IsEnabledNoiseReduction = true;
                int tmpDirectionNo = 0;
                double tmpAngleH = 0;
                double tmpAngleV = 0;

                // Every beam angle entry has to parse, both direction and angles. The first
                // failure disables noise reduction, and the parsed values are thrown away. An
                // empty list keeps it enabled.
                foreach (var item in FEUICommonData.bfAngle)
                {
                    // Any one of the three fields failing to parse ends the loop and disables the
                    // feature for the whole list.
                    if (int.TryParse(item.DirectionNo, out tmpDirectionNo) == false)
                    {
                        this.IsEnabledNoiseReduction = false;
                        break;
                    }

                    if (double.TryParse(item.dAngleH, out tmpAngleH) == false)
                    {
                        this.IsEnabledNoiseReduction = false;
                        break;
                    }

                    if (double.TryParse(item.dAngleV, out tmpAngleV) == false)
                    {
                        this.IsEnabledNoiseReduction = false;
                        break;
                    }
                }
            }

            // Raised only after every flag is set, so bindings never see a mix of old and new
            // values. Every name is raised on each call, including flags this call left untouched.
            RaisePropertyChanged("IsEnabledClassify");
            RaisePropertyChanged("IsEnabledBookmark");
            RaisePropertyChanged("IsEnabledFastSlowForwardButton");
            RaisePropertyChanged("IsEnabledFastSlowRewindButton");
            RaisePropertyChanged("IsEnabledNextFrameSkipButton");
            RaisePropertyChanged("IsEnabledPreviousFrameSkipButton");
            RaisePropertyChanged("IsEnabledSnapshot");
            RaisePropertyChanged("IsEnabledQuickReplayButton");
            RaisePropertyChanged("IsEnabledPlayPauseButton");
            RaisePropertyChanged("IsEnabledAudioTab");
            // The per-channel arrays were changed element by element above, so this notification
            // is what tells bindings to read them again.
            RaisePropertyChanged("IsEnabledAudioMute");
            RaisePropertyChanged("IsEnabledCamAudioMute");
            RaisePropertyChanged("IsEnabledMuteAll");
            RaisePropertyChanged("IsEnabledUnMuteAll");
            RaisePropertyChanged("IsEnabledImport");
            RaisePropertyChanged("IsEnabledUpload");
            RaisePropertyChanged("IsEnabledStabilize");
            RaisePropertyChanged("IsEnabledNoiseReduction");

            // bwc connection information textbox
            if (this.VisibilityBWCSerialAndIPTextBox == Visibility.Visible)
            {
                string serialNumber = string.Empty;
                string ip = string.Empty;

                if(FEUICommonData.feBwcInfo != null)
                {
                    serialNumber = FEUICommonData.feBwcInfo.SerialNumber;
                    ip = FEUICommonData.feBwcInfo.IPAddress;

                    // for BWC (_MK4)
                    if(FEUICommonData.feBwcInfo.IsBWCmk4 && string.IsNullOrEmpty(ip))
                    {
                        if(FEUICommonData.bwcConnectInfo != null)
                        {
                            ip = FEUICommonData.bwcConnectInfo.IPAddress;
                        }
                    }
                }

                // Serial and IP are joined with one space. Example: serial "A1" with no IP gives
                // "A1 ", and with no BWC info at all the text is a single space.
                this.BWCSerialAndIPText = string.Format("{0} {1}", serialNumber, ip);
                RaisePropertyChanged("BWCSerialAndIPText");
            }
        }
    }
}
