/*
 * Chooses the bitmaps for the archive view's panels and sets the mute mode of each audio channel
 * and camera audio channel through viewFunctions.SelectAudioMute. LoadAudioMetaInfo fills
 * audioCHInfo. InitAudioMute and SetAudioVolume then read audioCHInfo, the VPU version, the BWC
 * USB caller flag and the saved lastOutputState arrays to decide which channels are forced off and
 * which get back their last state. audioOutputState and camAudioOutputState hold the resulting
 * on/off state per channel and are shared by these methods. InitAudioMute ends by reloading
 * images, showing controls and refreshing the mute display, while SetAudioVolume only applies the
 * modes.
 */
using System.Security.RightsManagement;
using System.Windows;
using Lorvolin.PRIVATRA.ICV.APFW.Resource;
using Lorvolin.PRIVATRA.ICV.APFW.UI;
using Lorvolin.PRIVATRA.ICV.EventPathLib;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.SDK;
using static Lorvolin.PRIVATRA.ICV.SDK.AVVDef;
using static Lorvolin.PRIVATRA.ICV.SDK.FEDef;

namespace Lorvolin.PRIVATRA.ICV.APL.UI.ViewModel
{
    public partial class FEArchiveOperationCtrlViewModel : ViewModelBase
    {
        /// <summary>
        /// Fills the bitmap fields and bound panel properties from ICVResource, so calling it again
        /// picks up whatever image set the resource layer now serves.
        /// </summary>
        private void LoadImages()
        {
            classifyBackground = ICVResource.GetBitmapSource("ArchiveOperationView.ByClassifyTab_Back");
            cfnBackground = ICVResource.GetBitmapSource("ArchiveOperationView.ByCaseFileTab_Back");
            snapshotBackground = ICVResource.GetBitmapSource("ArchiveOperationView.SnapshotTab_Back");

            audioOn = ICVResource.GetBitmapSource("ArchiveOperationView_AudioIcon_On");
            audioOff = ICVResource.GetBitmapSource("ArchiveOperationView_AudioIcon_Off");
            audioOnDisconnect = ICVResource.GetBitmapSource("ArchiveOperationView.AudioIcon_DisconnectUnmute");
            audioOffDisconnect = ICVResource.GetBitmapSource("ArchiveOperationView.AudioIcon_Disconnect");

            // The BWC USB mode and a selected BWC event both get the base button image, whatever
            // the VPU version; only after those checks does VPU 4 or later get the second variant.
            if (IsBwcUsbModeVisible)
            {
                AudioMutePanel = ICVResource.GetBitmapSource("ArchiveOperationView_AudioButtonBase");
            }
            else if (IsSelectedBWCEvent)
            {
                AudioMutePanel = ICVResource.GetBitmapSource("ArchiveOperationView_AudioButtonBase");
            }
            else if ((int)FEUICommonData.dataContainer.VpuVersion >= 4)
            {
                AudioMutePanel = ICVResource.GetBitmapSource("ArchiveOperationView.AudioButtonBase2");
            }
            else
            {
                AudioMutePanel = ICVResource.GetBitmapSource("ArchiveOperationView_AudioButtonBase");
            }

            // The AV viewer gets one of two option button images, depending on BWC; every other
            // caller gets the tab background.
            if (IsAVViewer)
            {
                if (IsSelectedBWCEvent || FEUICommonData.isCallerBWCUSB)
                {
                    OptionPanel = ICVResource.GetBitmapSource("ArchiveOperationView.OptionsButtonBase2");
                }
                else
                {
                    OptionPanel = ICVResource.GetBitmapSource("ArchiveOperationView.OptionsButtonBase");
                }
            }
            else
            {
                OptionPanel = ICVResource.GetBitmapSource("ArchiveOperationView.OptionsTabBack");
            }


            // Reload Image
            RaisePropertyChanged("FileListBackgournd");
            // Raising these notifications makes bindings re-read the swapped bitmaps; the audio
            // icon fields are applied later by setAudioMuteStatus.
            RaisePropertyChanged("AudioMutePanel");
            RaisePropertyChanged("OptionPanel");
        }

        /// <summary>
        /// ChangeButtonImageDayNight
        /// </summary>
        public void ChangeButtonImageDayNight()
        {
            // Images must be reloaded first so that SetButtonFace and setAudioMuteStatus draw with
            // the new bitmaps.
            LoadImages();

            this.SetButtonFace(); // reload all image.
            this.setAudioMuteStatus();
        }

        private void LoadAudioMetaInfo()
        {
            audioCHInfo = new MetaInfo();
            // The mask starts at 2 and becomes 3 on VPU 4 or later, which also requests the part
            // flagged by bit 1.
            audioCHInfo.Mask = 2;
            if (dataContainer != null && (int)dataContainer.VpuVersion >= 4)
            {
                audioCHInfo.Mask |= 1;
            }
            // audioCHInfo is passed by ref and filled in place by the call.
            ResultCode result = FEUICommonData.viewFunctions.GetMetaInfo(ref audioCHInfo);
            if (result != ResultCode.Success)
            {
                // On failure audioCHInfo becomes null, so the paths that read it in InitAudioMute
                // and SetAudioVolume treat every channel as unusable and force it off.
                audioCHInfo = null;
                return;
            }
        }

        /// <summary>
        /// With reload true, the current states are re-applied unchanged. Otherwise each state is
        /// rebuilt from lastOutputState, subject to the device's audio settings and recording
        /// status.
        /// </summary>
        private void InitAudioMute(bool reload)
        {
            // True only when both of the first two channels were on; this value picks modes 1 and
            // 2 on VPU 2 or older.
            bool isAudioMute = this.lastOutputState[0] && this.lastOutputState[1];
            for (int i = 0; i < audioOutputState.Length; i++)
            {
                int lAudioMode = 0;

                if (reload)
                {
                    // Hidden channels are skipped entirely, so SelectAudioMute is not called for
                    // them and their state is left as it was.
                    if (this.VisibilityAudioMute[i] != Visibility.Visible)
                    {
                        continue;
                    }

                    if (this.audioOutputState[i])
                    {
                        lAudioMode = 3;
                    }
                }
                else
                {
                    if (this.VisibilityAudioMute[i] != Visibility.Visible)
                    {
                        continue;
                    }

                    // On VPU 2 or older without a BWC USB caller, the saved state is restored
                    // without consulting audioCHInfo. For example, if both channels were on,
                    // channel 0 gets mode 1 and channel 1 gets mode 2; if only channel 0 was on,
                    // it gets mode 3 and channel 1 gets mode 0.
                    if (this.dataContainer != null && (int)this.dataContainer.VpuVersion <= 2 && FEUICommonData.isCallerBWCUSB == false)
                    {
                        this.audioOutputState[i] = this.lastOutputState[i];
                        if (i == 0 && this.lastOutputState[i])
                        {
                            lAudioMode = (isAudioMute ? 1 : 3);
                        }
                        else if (i == 1 && this.lastOutputState[i])
                        {
                            lAudioMode = (isAudioMute ? 2 : 3);
                        }
                    }
                    else
                    {
                        // While a snapshot is selected, every visible channel is turned off with
                        // mode 0.
                        if (this.IsSelectedSnapshot)
                        {
                            this.audioOutputState[i] = false;
                        }
                        else
                        {
                            // add Separated ID4-3-2-47 start
                            bool isAudioCtrlAble = true;
                            if (this.audioCHInfo != null)
                            {
                                // The recording status is checked only on VPU 4 or later or for
                                // BWC USB, and only for indexes inside RecStatAudio. The channel
                                // stays controllable only when its entry is Off.
                                if (this.dataContainer != null && ((int)this.dataContainer.VpuVersion >= 4 || FEUICommonData.isCallerBWCUSB))
                                {
                                    // The array is read only when i is within its Length.
                                    if (i < this.audioCHInfo.RecStatAudio.Length) // Before VPU 3.5
                                    {
                                        isAudioCtrlAble = (this.audioCHInfo.RecStatAudio[i] != SwitchValue.Off ? false : true);
                                    }
                                }
                            }

                            // The channel is forced off if the meta info or its audio setting is
                            // missing, its input source is Off, or the status check above failed.
                            // Otherwise it gets its last state, with mode 3 when that state is on.
                            if (this.audioCHInfo == null || this.audioCHInfo.AudioSetting == null || this.audioCHInfo.AudioSetting.GetAudioInput(i) == AudioInputSource.Off || isAudioCtrlAble == false)
                            // add Separated ID4-3-2-47 end
                            {
                                this.audioOutputState[i] = false;
                            }
                            else
                            {
                                this.audioOutputState[i] = this.lastOutputState[i];
                                if (this.lastOutputState[i])
                                {
                                    lAudioMode = 3;
                                }
                            }
                        }                        
                    }
                }
                // Mode 0 is sent for every visible channel that ends up off.
                viewFunctions.SelectAudioMute(i, (AudioOutputMode)lAudioMode);
            }

            // Camera audio channels are handled only on VPU 4 or later without a BWC USB caller.
            // The casts assume the Ver25 allocation types, and a null audioCHInfo leaves all three
            // arrays null.
            if (this.dataContainer != null && (int)this.dataContainer.VpuVersion >= 4 && FEUICommonData.isCallerBWCUSB == false)
            {
               
                SwitchValue[] cameraConn = null;
                bool[] camSettings = null;
                SwitchValue[] camstatus = null;
                if (this.audioCHInfo != null)
                {
                    cameraConn = ((VideoAllocationInfoVer25)(audioCHInfo.VideoSetting)).GetCameraConnection();
                    camSettings = ((AudioAllocationInfoVer25)(audioCHInfo.AudioSetting)).CameraAudioSelect;
                    camstatus = this.audioCHInfo.RecStatCamAudio;
                }
                // Camera connection is read at i + 1, one slot above the camera audio index, while
                // the settings and status arrays use i.
                for (int i = 0; i < camAudioOutputState.Length; i++)
                {
                    int lAudioMode = 0;

                    // On reload the visibility is not checked and the connection is not consulted;
                    // the current camera state is simply re-sent.
                    if (reload)
                    {
                        if (this.camAudioOutputState[i])
                        {
                            lAudioMode = 3;
                        }
                    }
                    else
                    {
                        // A camera channel is forced off if settings or status are missing, its
                        // audio select is false, or its recording status is ON. Outside the AV
                        // viewer, it is also forced off when the connection array is missing or
                        // that camera is ON.
                        if ((FEUICommonData.isAVViewer == false && (cameraConn == null || (cameraConn != null && cameraConn[i + 1] == SwitchValue.ON)))
                            || (camSettings == null || (camSettings != null && camSettings[i] == false)
                            || (camstatus == null || (camstatus != null && camstatus[i] == SwitchValue.ON))))
                        {
                            this.camAudioOutputState[i] = false;
                        }
                        else
                        {
                            this.camAudioOutputState[i] = this.lastOutputStateCamAudio[i];
                            if (this.lastOutputStateCamAudio[i])
                            {
                                lAudioMode = 3;
                            }
                        }
                    }
                    // Camera channels are addressed after the regular channels, starting at
                    // CAM_AUDIO_INDEX_OTHER1.
                    viewFunctions.SelectAudioMute(i + CAM_AUDIO_INDEX_OTHER1, (AudioOutputMode)lAudioMode);
                }
            }


            // The images are reloaded because the mute and option panel images depend on the
            // current BWC selection and VPU version.
            this.LoadImages(); // Bug #1353 v3.0 D3
            
            
            this.ShowControl();

            this.setAudioMuteStatus();
        }

        /// <summary>
        /// Re-applies the non-reload rules of InitAudioMute to the visible channels, without the
        /// old-VPU or snapshot branches, and without reloading images or refreshing controls.
        /// </summary>
        private void SetAudioVolume()
        {
            for (int i = 0; i < audioOutputState.Length; i++)
            {
                int lAudioMode = 0;

                if (this.VisibilityAudioMute[i] != Visibility.Visible)
                {
                    continue;
                }

                bool isAudioCtrlAble = true;
                if (this.audioCHInfo != null)
                {
                    if (this.dataContainer != null && ((int)this.dataContainer.VpuVersion >= 4 || FEUICommonData.isCallerBWCUSB))
                    {
                        if (i < this.audioCHInfo.RecStatAudio.Length) // Before VPU 3.5
                        {
                            // As in InitAudioMute, a channel counts as controllable only when its
                            // recording status entry is Off.
                            isAudioCtrlAble = (this.audioCHInfo.RecStatAudio[i] != SwitchValue.Off ? false : true);
                        }
                    }
                }

                // This code is for checking whether we can use the currently selected audio input.
                if (this.audioCHInfo == null || this.audioCHInfo.AudioSetting == null || this.audioCHInfo.AudioSetting.GetAudioInput(i) == AudioInputSource.Off || isAudioCtrlAble == false)
                {
                    this.audioOutputState[i] = false;
                }
                else
                {
                    this.audioOutputState[i] = this.lastOutputState[i];
                    if (this.lastOutputState[i])
                    {
                        lAudioMode = 3;
                    }
                }

                viewFunctions.SelectAudioMute(i, (AudioOutputMode)lAudioMode);
            }

            // The camera audio part is skipped when there is no data container, on VPUs older than
            // 4, or for a BWC USB caller.
            if (this.dataContainer == null || (int)this.dataContainer.VpuVersion < 4 || FEUICommonData.isCallerBWCUSB == true)
            {
                return;
            }

            // #1473 Cannot use Audio Channels in Export window [2014-08-25]
            SwitchValue[] cameraConn = null;
            bool[] camSettings = null;
            SwitchValue[] camstatus = null;
            if (this.audioCHInfo != null)
            {
                cameraConn = ((VideoAllocationInfoVer25)(audioCHInfo.VideoSetting)).GetCameraConnection();
                camSettings = ((AudioAllocationInfoVer25)(audioCHInfo.AudioSetting)).CameraAudioSelect;
                camstatus = this.audioCHInfo.RecStatCamAudio;
            }

            for (int i = 0; i < camAudioOutputState.Length; i++)
            {
                int lAudioMode = 0;

                // These are the same conditions as the non-reload camera branch of InitAudioMute:
                // any missing array forces the channel off, and the connection check applies only
                // outside the AV viewer.
                if ((FEUICommonData.isAVViewer == false && (cameraConn == null || (cameraConn != null && cameraConn[i + 1] == SwitchValue.ON)))
                    || (camSettings == null || (camSettings != null && camSettings[i] == false)
                    || (camstatus == null || (camstatus != null && camstatus[i] == SwitchValue.ON))))
                {
                    this.camAudioOutputState[i] = false;
                }
                else
                {
                    this.camAudioOutputState[i] = this.lastOutputStateCamAudio[i];
                    if (this.lastOutputStateCamAudio[i])
                    {
                        lAudioMode = 3;
                    }
                }
                // Camera modes go to the index range that starts at CAM_AUDIO_INDEX_OTHER1, after
                // the regular channels.
                viewFunctions.SelectAudioMute(i + CAM_AUDIO_INDEX_OTHER1, (AudioOutputMode)lAudioMode);
            }
        }
    }
}
