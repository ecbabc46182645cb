/*
 * Rebuilds archive playback on the shared inCarVideoX player so that a recorded event is shown on
 * a new main and sub camera pair, together with its microphone and camera audio tracks. Under
 * channelListLock, ChangeArchiveCamera first tears down every module listed in archiveChannelList.
 * It then may move the event file lock, adds one play module per video channel and per enabled
 * audio source, and records each module in archiveChannelList. After that it registers playlists
 * and a common time range and starts playback on a worker thread. archiveChannelList is the state
 * the calls share: whatever it holds when this method returns, including entries added before an
 * early failure return, is what the next call tears down. Snapshots skip the audio, playlist and
 * playback stages and get only video windows, plus a direct snapshot load when the caller is
 * BWCUSB.
 */
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.APFW.UI;
using Lorvolin.PRIVATRA.ICV.EventPathLib;
using Lorvolin.PRIVATRA.ICV.SDK;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Lorvolin.PRIVATRA.ICV.Encryptions;

namespace Lorvolin.PRIVATRA.ICV.FESDK {
    /// <summary>
    /// VpuControlクラスのベース実装。
    /// </summary>
    public abstract partial class VpuControlBase : IVpuControl
    {
        /// <summary>
        /// Returns Success, or FailedChangeCameraChannel or the failing GetMetaInfo result at the
        /// first step that fails. A mainChannel or subChannel of 0 or less leaves that view without
        /// a module. changeCamera true keeps the current play position and skips the event file
        /// lock step. url may be null, in which case playingFilePath supplies the folder to lock
        /// and playingFilePath itself is left unchanged.
        /// </summary>
        public ResultCode ChangeArchiveCamera(int mainChannel, int subChannel, bool changeCamera, string url, StreamFiles streamFiles)
        {
            // Event-kind flags derived from streamFiles; when streamFiles is null they stay false,
            // which selects the Voice data type for mic audio and the non-snapshot path.
            bool isBwc = false;
            bool isSnapshot = false;
            bool isMk4Bwc = false;
            // Play position of the first camera module before teardown; it stays empty when
            // nothing was loaded and is reused only when changeCamera is true.
            string lastPlayTime = "";
            // Relations for the main and sub video modules; each is added to archiveChannelList
            // only when its channel is positive and AddPlayModule succeeds.
            ChannelWindowRelation mainRelation = new ChannelWindowRelation();
            ChannelWindowRelation subRelation = new ChannelWindowRelation();

            if (streamFiles != null)
            {
                isBwc = AVVUtil.IsBWCEvent(streamFiles);
                isSnapshot = AVVUtil.IsSnapshot(streamFiles.StreamFile);
                isMk4Bwc = AVVUtil.IsBWCmk4Event(streamFiles);
                // isVPU4000Event is a field, not a local, and is assigned only here, so a call
                // with null streamFiles reuses the value left by an earlier call; both audio loops
                // below read it.
                isVPU4000Event = AVVUtil.IsVPU4000Event(streamFiles);
            }

            // Instance id of the first module successfully added below, in the order main video,
            // sub video, mic audio, camera audio; the OnePlay start and end time polling queries
            // the player through it.
            int instanceId = -1;
            // channelListLock is held for the whole rebuild, including every early return, which
            // the lock statement releases on exit.
            lock (channelListLock)
            {
                // Teardown runs when modules are listed or a camera change is requested; with an
                // empty list and changeCamera false, only DeleteMetaList and Close below are
                // issued.
                if (archiveChannelList.Count > 0 || changeCamera)
                {
                    // Pause comes first so the position read in the next loop is taken before Stop
                    // and before playlists and modules are removed.
                    this.inCarVideoX.Pause(activeActXKey(), 0);
                    // Only the first entry flagged IsCamera is queried, so with both views loaded
                    // the main view's time is kept, because main is appended to the list before
                    // sub.
                    foreach (ChannelWindowRelation cwr in archiveChannelList)
                    {
                        if (cwr.IsCamera)
                        {
                            lastPlayTime = this.inCarVideoX.PlayTime(activeActXKey(), cwr.InstanceId);
                            // Null, empty and "0" count as a failed read and are logged, but the
                            // value still stays in lastPlayTime and teardown continues.
                            if (lastPlayTime == null || lastPlayTime == "" || lastPlayTime == "0")
                            {
                                //Exception is not occurred. So use Core.
                                ICVApplication.AppLogger.Error("PlayTime Failed:{0}", new object[] { lastPlayTime });
                            }

                            break;
                        }
                    }
                    // Stop follows the position read; all cleanup below works on stopped modules.
                    this.inCarVideoX.Stop(activeActXKey(), 0);

                    // Every entry loses its playlist, but only video entries (IsCamera) have an
                    // image and a window to clear, since audio entries never get AddVideoWindow
                    // here.
                    foreach (ChannelWindowRelation cwr in archiveChannelList)
                    {
                        this.inCarVideoX.DeletePlayList(activeActXKey(), cwr.InstanceId);

                        if (cwr.IsCamera)
                        {
                            this.inCarVideoX.ClearImage(activeActXKey(), cwr.InstanceId);
                            this.inCarVideoX.RemoveVideoWindow(activeActXKey(), cwr.InstanceId);
                        }
                    }
                    // Play modules are removed in one call after all per-instance cleanup; the
                    // relation list itself is cleared later, after the file lock step.
                    this.inCarVideoX.RemovePlayModule(activeActXKey(), 0);
                }

                // Meta list removal and player close run on every call, even when the teardown
                // block was skipped.
                this.inCarVideoX.DeleteMetaList(activeActXKey());
                this.inCarVideoX.Close(activeActXKey());
                // The event file lock is moved only for FE callers that are not BWCUSB, and never
                // when changeCamera is true.
                if (FECtrlCommonData.isCallerFE() && !FECtrlCommonData.isCallerBWCUSB() && !changeCamera)
                {
                    // The existing lock is released only when archiveChannelList still holds
                    // modules from an earlier load; a failure aborts with the old modules already
                    // stopped.
                    if (archiveChannelList.Count > 0)
                    {
                        ResultCode res = EventFileUnlock();
                        if (res != Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.Success)
                        {
                            ICVApplication.AppLogger.Error("EventFileUnlock = {0}", new object[] { res });
                            return Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.FailedChangeCameraChannel;
                        }
                    }

                    if (!FECtrlCommonData.isCallerBWCUSB())
                    {
                        // Folder to lock is the directory part of url, or of playingFilePath when
                        // url is null. Example: "dir1/dir2/file" becomes "dir1/dir2".
                        string foldername = url;
                        if (url == null)
                        {
                            foldername = this.playingFilePath;
                        }
                        foldername = foldername.Substring(0, foldername.LastIndexOf('/'));

                        // streamFiles falls back to playingStreamFiles in the same way, so the
                        // bookmark check below looks at the same event as the folder path.
                        StreamFiles streamFile = streamFiles;
                        if (streamFiles == null)
                        {
                            streamFile = this.playingStreamFiles;
                        }
                        if (streamFile != null)
                        {
                            string anotherBookmarkFile = streamFile.AnotherBookmarkFile;
                            // When a second bookmark file is set, the first path segment is
                            // dropped as well: "dir1/dir2" becomes "dir2".
                            if (!string.IsNullOrEmpty(anotherBookmarkFile))
                            {
                                foldername = foldername.Substring(foldername.IndexOf('/') + 1);
                            }
                        }

                        // A failed lock returns before archiveChannelList is cleared, so the
                        // stopped relations stay listed and go through the next call's teardown
                        // again.
                        ResultCode res = EventFileLock(foldername);
                        if (res != Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.Success)
                        {
                            ICVApplication.AppLogger.Error("EventFileLock = {0}", new object[] { res });
                            return Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.FailedChangeCameraChannel;
                        }
                    }
                }
                // From here archiveChannelList is rebuilt from scratch; each relation is appended
                // as soon as its AddPlayModule succeeds.
                archiveChannelList.Clear();

                // playingFilePath changes only for a non-null url, so a later null-url call still
                // folds back to the last real path.
                if (url != null)
                {
                    this.playingFilePath = url;
                }

                // Decoder resolution is set before any module is added; the bookmark argument is
                // null when streamFiles is null.
                VpuControlCommon.SetDecResolution(1, this.inCarVideoX, activeActXKey(),
                                                        this.viewQuality, this.frameRate, this.transInterval, FECtrlCommonData.isCallerAVV(),
                                                        streamFiles != null ? streamFiles.AnotherBookmarkFile : null, this);
                // Only VPU4000 events write the DeviceType parameter here.
                if (isVPU4000Event)
                {
                    this.inCarVideoX.SetParam(this.activeActXKey(), "DeviceType", "3");
                }

                // Playback buffering in milliseconds; it stays 0 unless one of the two BEC
                // branches applies, and 0 is still written below.
                int playBufferingMs = 0;

                // Proxy case: BEC caller, isUseAzureProxyServer set, not a snapshot, and
                // bufferingOnOff equal to "ON" in any letter case. The time is used only within
                // 330 to 5000 inclusive, so 1000 gives 1000 while 200 or 6000 leave 0.
                if (FECtrlCommonData.isCallerBEC()
                    && FECtrlCommonData.isUseAzureProxyServer
                    && !isSnapshot
                    && "ON".Equals(FECtrlCommonData.bufferingOnOff, StringComparison.InvariantCultureIgnoreCase))
                {
                    if (FECtrlCommonData.bufferingTime >= 330 && FECtrlCommonData.bufferingTime <= 5000)
                    {
                        playBufferingMs = FECtrlCommonData.bufferingTime; // 再生バッファの指定 ms
                    }
                }
                else if (FECtrlCommonData.isCallerBEC()
                    && !FECtrlCommonData.isUseAzureProxyServer
                    && !isSnapshot
                    && "ON".Equals(FECtrlCommonData.bufferingOnOffNoAPS, StringComparison.InvariantCultureIgnoreCase)
                    && FECtrlCommonData.bufferingTimeNoAPS >= 330 && FECtrlCommonData.bufferingTimeNoAPS <= 5000)
                {
                    // Same rule for the no-proxy case with the NoAPS settings; here the range
                    // check is part of the branch condition, with the same 0 result when it fails.
                    playBufferingMs = FECtrlCommonData.bufferingTimeNoAPS;
                }

                // Written on every call, so non-BEC callers and snapshots explicitly get 0.
                this.inCarVideoX.SetParam(activeActXKey(), "PlayBufferInterval", playBufferingMs.ToString());

                // Playlists stay null for a channel of 0 or less; later steps read mainPlayList
                // and subPlayList only under the same channel test.
                List<String> mainPlayList = null;
                List<String> subPlayList = null;
                if (mainChannel > 0)
                {
                    // Video modules are created with kind 0; a negative id means failure and
                    // aborts with the relations added so far still listed.
                    mainRelation.InstanceId = this.inCarVideoX.AddPlayModule(activeActXKey(), 0, mainChannel);
                    if (mainRelation.InstanceId < 0)
                    {
                        ICVApplication.AppLogger.Error("AddPlayModule Failed(Main) Channel:{0}", new object[] { mainChannel.ToString() });
                        return Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.FailedChangeCameraChannel;
                    }
                    // Main is tried first, so whenever mainChannel is positive its instance
                    // becomes the reference id for time polling.
                    if (instanceId == -1)
                    {
                        instanceId = mainRelation.InstanceId;
                    }
                    mainRelation.CameraId = mainChannel;
                    mainRelation.IsCamera = true;
                    mainRelation.IsCameraAudio = false;
                    this.inCarVideoX.SetBackColor(activeActXKey(), mainRelation.InstanceId, 0);
                    archiveChannelList.Add(mainRelation);
                    // The main view also draws MovieLRF files, which the sub view's data type list
                    // does not include.
                    mainPlayList = this.getPlayList(new EventPathLib.DataType[] { EventPathLib.DataType.Movie, EventPathLib.DataType.MovieVU, EventPathLib.DataType.MovieSP, EventPathLib.DataType.MovieLRF }, mainChannel);
                }

                if (subChannel > 0)
                {
                    // Sub mirrors main: kind 0, abort on a negative id, and it becomes the polling
                    // reference only when no main module exists.
                    subRelation.InstanceId = this.inCarVideoX.AddPlayModule(activeActXKey(), 0, subChannel);
                    if (subRelation.InstanceId < 0)
                    {
                        ICVApplication.AppLogger.Error("AddPlayModule Failed(Sub) Channel:{0}", new object[] { subChannel.ToString() });
                        return Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.FailedChangeCameraChannel;
                    }
                    if (instanceId == -1)
                    {
                        instanceId = subRelation.InstanceId;
                    }
                    subRelation.CameraId = subChannel;
                    subRelation.IsCamera = true;
                    subRelation.IsCameraAudio = false;
                    this.inCarVideoX.SetBackColor(activeActXKey(), subRelation.InstanceId, 0);
                    archiveChannelList.Add(subRelation);
                    subPlayList = this.getPlayList(new EventPathLib.DataType[] { EventPathLib.DataType.Movie, EventPathLib.DataType.MovieVU, EventPathLib.DataType.MovieSP }, subChannel);
                }

                // initEventFlag gates a one-time read of the video settings that decides the
                // panoramic mode; on later calls the stored vcf41pMode_Archive is reapplied
                // instead.
                if (this.initEventFlag == true)
                {
                    MetaInfo meta = new MetaInfo();
                    meta.Mask = MetaInfo.VIDEO_SETTING;
                    // A failure returns the GetMetaInfo result itself and leaves initEventFlag
                    // set, so the next call reads the settings again.
                    ResultCode res = GetMetaInfo(url, ref meta, streamFiles != null ? streamFiles.AnotherBookmarkFile : null);
                    if (res != Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.Success)
                    {
                        ICVApplication.AppLogger.Error(url);
                        return res;
                    }

                    // Cleared before mode selection; only the case where channel 1 is on neither
                    // view sets it back.
                    this.initEventFlag = false;

                    // VideoSetting is cast to VideoAllocationInfoVer25, and its front camera model
                    // name is compared with this literal to decide whether panoramic view area
                    // handling applies; the front camera resolution is kept for the archive view.
                    if (((VideoAllocationInfoVer25)meta.VideoSetting).FrontCameraModelName == "WV-VCF41P")
                    {
                        //PanoramicViewArea機能のモード設定
                        this.isExistVCF41P = true;
                        this.vcf41pMode_Archive = ViewAreaType.Panoramic;
                        this.VCF41PResolution_Archive = ((VideoAllocationInfoVer25)meta.VideoSetting).ResolutionFrontCamera;

                        // The mode follows where channel 1 is shown: main 1 with sub 0 gives
                        // Panoramic, main 1 with any other sub gives Main_Partial, and sub 1 gives
                        // Sub_Partial. These calls pass actXKey directly rather than
                        // activeActXKey().
                        if (mainChannel == 1 && subChannel == 0)
                        {
                            //リサイズ状態関係なくアーカイブ画像であれば常にパノラマ全表示で表示する
                            //Panoramic全面
                            SetCameraViewMode(this.actXKey, ViewAreaType.Panoramic, 0, true);
                        }
                        else if (mainChannel == 1 && subChannel != 0)
                        {
                            //リサイズ状態関係なくアーカイブ画像であれば常にパノラマ部分表示で表示する
                            //Panoramic部分
                            SetCameraViewMode(this.actXKey, ViewAreaType.Main_Partial, 0, true);
                        }
                        else if (subChannel == 1)
                        {
                            //リサイズ状態関係なくアーカイブ画像であれば常にパノラマ部分表示で表示する
                            //Panoramic部分
                            SetCameraViewMode(this.actXKey, ViewAreaType.Sub_Partial, 0, true);
                        }
                        else
                        {
                            // When channel 1 is on neither view, Normal mode is applied and
                            // initEventFlag is restored, so a later call re-reads the settings and
                            // can pick a panoramic mode once channel 1 is shown.
                            this.vcf41pMode_Archive = ViewAreaType.Normal;
                            SetCameraViewMode(this.actXKey, this.vcf41pMode_Archive, 0, true);
                            this.initEventFlag = true;
                        }
                    }
                    else
                    {
                        // Any other front camera model marks panoramic handling as absent and
                        // applies Normal mode.
                        this.isExistVCF41P = false;
                        this.vcf41pMode_Archive = ViewAreaType.Normal;
                        SetCameraViewMode(this.actXKey, this.vcf41pMode_Archive, 0, true);
                    }
                }
                else if (isExistVCF41P)
                {
                    // Later calls with the panoramic model use the overload that takes the stored
                    // mode and both channel numbers.
                    SetCameraViewMode(this.vcf41pMode_Archive, mainChannel, subChannel);
                }
                else
                {
                    // Otherwise the mode is reset to Normal and only the GUI is notified, without
                    // a SetCameraViewMode call.
                    this.vcf41pMode_Archive = ViewAreaType.Normal;
                    GUINotify(NotifyCode.ChangeViewAreaType, new object[] { this.vcf41pMode_Archive });
                }

                // Mic audio inputs 1 to 3 and camera audio slots 1 to 4 each have a fixed playlist
                // and relation slot; a null playlist marks a slot that got no module and is
                // skipped in the registration and time range steps.
                List<String> mainAudioPlayList = null;
                List<String> subAudioPlayList = null;
                List<String> subAudioPlayList2 = null;
                ChannelWindowRelation mainAudioRelation = new ChannelWindowRelation();
                ChannelWindowRelation subAudioRelation = new ChannelWindowRelation();
                ChannelWindowRelation subAudioRelation2 = new ChannelWindowRelation();
                List<String> cameraAudioPlayList1 = null;
                List<String> cameraAudioPlayList2 = null;
                List<String> cameraAudioPlayList3 = null;
                List<String> cameraAudioPlayList4 = null;
                ChannelWindowRelation cameraAudioRelation1 = new ChannelWindowRelation();
                ChannelWindowRelation cameraAudioRelation2 = new ChannelWindowRelation();
                ChannelWindowRelation cameraAudioRelation3 = new ChannelWindowRelation();
                ChannelWindowRelation cameraAudioRelation4 = new ChannelWindowRelation();
                // Audio, playlists, time range and playback are set up only for movies; snapshots
                // go straight to the video windows.
                if (false == isSnapshot)
                {
                    // 音声リストの追加
                    MetaInfo metaInfo = new MetaInfo();
                    // Video settings, audio settings and video channel data are read in one call;
                    // this metaInfo feeds both audio loops.
                    metaInfo.Mask = MetaInfo.VIDEO_SETTING | MetaInfo.AUDIO_SETTING | MetaInfo.VIDEO_CHANNEL;

                    ResultCode res = GetMetaInfo(url, ref metaInfo, streamFiles != null ? streamFiles.AnotherBookmarkFile : null); //Server時のときの為
                    if (res != Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.Success)
                    {
                        ICVApplication.AppLogger.Error(url);
                        return res;
                    }

                    // audioCh runs from 1 to 3 and indexes the settings at audioCh - 1; an input
                    // gets a module only when both its input source and its recording status are
                    // not Off.
                    for (int audioCh = 1; audioCh <= 3; audioCh++)
                    {
                        if (metaInfo.AudioSetting.GetAudioInput(audioCh - 1) != AudioInputSource.Off &&
                            metaInfo.RecStatAudio[audioCh - 1] != SwitchValue.Off)
                        {
                            ChannelWindowRelation audioRelation = null;

                            if (this.isVPU4000Event)
                            {
                                // VPU4000: a status of exactly ON loads the mic playlist; any
                                // other non-Off status still gets a module, but with an empty
                                // playlist, so no files are registered for it.
                                if (metaInfo.RecStatAudio[audioCh - 1] == SwitchValue.ON)
                                {
                                    switch (audioCh)
                                    {
                                        case 1:
                                            mainAudioPlayList = getVPU4000MicAudioPlayList(audioCh);
                                            audioRelation = mainAudioRelation;
                                            break;

                                        case 2:
                                            subAudioPlayList = getVPU4000MicAudioPlayList(audioCh);
                                            audioRelation = subAudioRelation;
                                            break;

                                        case 3:
                                            subAudioPlayList2 = getVPU4000MicAudioPlayList(audioCh);
                                            audioRelation = subAudioRelation2;
                                            break;
                                    }
                                }
                                else
                                {
                                    switch (audioCh)
                                    {
                                        case 1:
                                            mainAudioPlayList = new List<string>();
                                            audioRelation = mainAudioRelation;
                                            break;

                                        case 2:
                                            subAudioPlayList = new List<string>();
                                            audioRelation = subAudioRelation;
                                            break;

                                        case 3:
                                            subAudioPlayList2 = new List<string>();
                                            audioRelation = subAudioRelation2;
                                            break;
                                    }
                                }
                            }
                            else
                            {
                                // Non-VPU4000 data type is MovieLRF for Mk4 BWC events, MovieVU
                                // for other BWC events and Voice otherwise; Mk4 is tested first,
                                // so it wins when both flags are set.
                                EventPathLib.DataType targetType = isMk4Bwc ? EventPathLib.DataType.MovieLRF
                                                        : (isBwc ? EventPathLib.DataType.MovieVU : EventPathLib.DataType.Voice);
                                if (audioCh == 1)
                                {
                                    mainAudioPlayList = this.getPlayList(new EventPathLib.DataType[] { targetType }, audioCh);
                                    audioRelation = mainAudioRelation;
                                }
                                else if (audioCh == 2)
                                {
                                    subAudioPlayList = this.getPlayList(new EventPathLib.DataType[] { targetType }, audioCh);
                                    audioRelation = subAudioRelation;
                                }
                                else
                                {
                                    subAudioPlayList2 = this.getPlayList(new EventPathLib.DataType[] { targetType }, audioCh);
                                    audioRelation = subAudioRelation2;
                                }
                            }

                            // Mic audio modules use kind 2 with the input number as channel and
                            // are flagged as neither camera nor camera audio, so teardown only
                            // deletes their playlists.
                            audioRelation.CameraId = audioCh;
                            audioRelation.IsCamera = false;
                            audioRelation.IsCameraAudio = false;
                            audioRelation.InstanceId = this.inCarVideoX.AddPlayModule(activeActXKey(), 2, audioRelation.CameraId);
                            if (audioRelation.InstanceId < 0)
                            {
                                ICVApplication.AppLogger.Error("AddPlayModule Failed Audio:{0}", new object[] { audioCh.ToString() });
                                return Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.FailedChangeCameraChannel;
                            }
                            // The relation is listed before SetAudioVolume, so a volume failure
                            // still leaves the module for the next teardown.
                            archiveChannelList.Add(audioRelation);

                            if (instanceId == -1)
                            {
                                instanceId = audioRelation.InstanceId;
                            }

                            if (!this.inCarVideoX.SetAudioVolume(activeActXKey(), audioRelation.InstanceId, 0, 1))
                            {
                                ICVApplication.AppLogger.Error("SetAudioVolume Failed Instance:{0}", new object[] { audioRelation.InstanceId.ToString() });
                                return Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.FailedChangeCameraChannel;
                            }
                        }
                    }

                    // Camera audio selection and per-camera connection status are read from the
                    // same metaInfo as the mic settings.
                    AudioAllocationInfoVer25 audioAllocation = null;
                    SwitchValue[] cameraConnections = null;
                    if (metaInfo != null)
                    {
                        audioAllocation = metaInfo.AudioSetting as AudioAllocationInfoVer25;
                        cameraConnections = ((VideoAllocationInfoVer25)metaInfo.VideoSetting).GetCameraConnection();
                    }

                    // Camera audio slots 1 to 4; the connection status is read at index i, while
                    // CameraAudioSelect and RecStatCamAudio are read at i - 1.
                    for (int i = 1; i <= 4; i++)
                    {
                        // CAMAUDIOは接続されておらずかつイベントビューワ利用時は再生No.1のカメラ音声が再生されないため、
                        // 接続されている場合のみカメラ音声を再生するようにする。(WithSnapShot)
                        if (!FECtrlCommonData.isCallerFE() || FECtrlCommonData.isCallerBWCUSB()
                            || (cameraConnections != null && cameraConnections[i] != SwitchValue.Off))
                        {
                            // A slot needs CameraAudioSelect true and a recording status other
                            // than Off; an audio setting that is not AudioAllocationInfoVer25
                            // leaves audioAllocation null and skips every slot.
                            if (audioAllocation != null && audioAllocation.CameraAudioSelect[i - 1] == true &&
                                metaInfo.RecStatCamAudio[i - 1] != SwitchValue.Off)
                            {
                                ChannelWindowRelation cameraAudioRelation = null;

                                // VPU4000 takes camera audio from Movie files and other events
                                // from CamAudio files; the playlist channel is i + 1, so slots 1
                                // to 4 read channels 2 to 5.
                                if (this.isVPU4000Event)
                                {
                                    if (i == 1)
                                    {
                                        cameraAudioPlayList1 = this.getPlayList(new EventPathLib.DataType[] { EventPathLib.DataType.Movie }, (i + 1));
                                        cameraAudioRelation = cameraAudioRelation1;
                                    }
                                    else if (i == 2)
                                    {
                                        cameraAudioPlayList2 = this.getPlayList(new EventPathLib.DataType[] { EventPathLib.DataType.Movie }, (i + 1));
                                        cameraAudioRelation = cameraAudioRelation2;
                                    }
                                    else if (i == 3)
                                    {
                                        cameraAudioPlayList3 = this.getPlayList(new EventPathLib.DataType[] { EventPathLib.DataType.Movie }, (i + 1));
                                        cameraAudioRelation = cameraAudioRelation3;
                                    }
                                    else
                                    {
                                        cameraAudioPlayList4 = this.getPlayList(new EventPathLib.DataType[] { EventPathLib.DataType.Movie }, (i + 1));
                                        cameraAudioRelation = cameraAudioRelation4;
                                    }
                                }
                                else
                                {
                                    if (i == 1)
                                    {
                                        cameraAudioPlayList1 = this.getPlayList(new EventPathLib.DataType[] { EventPathLib.DataType.CamAudio }, (i + 1));
                                        cameraAudioRelation = cameraAudioRelation1;
                                    }
                                    else if (i == 2)
                                    {
                                        cameraAudioPlayList2 = this.getPlayList(new EventPathLib.DataType[] { EventPathLib.DataType.CamAudio }, (i + 1));
                                        cameraAudioRelation = cameraAudioRelation2;
                                    }
                                    else if (i == 3)
                                    {
                                        cameraAudioPlayList3 = this.getPlayList(new EventPathLib.DataType[] { EventPathLib.DataType.CamAudio }, (i + 1));
                                        cameraAudioRelation = cameraAudioRelation3;
                                    }
                                    else
                                    {
                                        cameraAudioPlayList4 = this.getPlayList(new EventPathLib.DataType[] { EventPathLib.DataType.CamAudio }, (i + 1));
                                        cameraAudioRelation = cameraAudioRelation4;
                                    }
                                }
                                // Camera audio relations get CameraId i + 11 (slot 1 gives 12,
                                // slot 4 gives 15) and IsCameraAudio true, while the play module
                                // is created with kind 1 on channel i + 1 (slot 1 gives 2).
                                cameraAudioRelation.CameraId = (i + 11);
                                cameraAudioRelation.IsCamera = false;
                                cameraAudioRelation.IsCameraAudio = true;
                                cameraAudioRelation.InstanceId = this.inCarVideoX.AddPlayModule(activeActXKey(), 1, (i + 1));
                                if (cameraAudioRelation.InstanceId < 0)
                                {
                                    ICVApplication.AppLogger.Error("AddPlayModule Failed CamAudio:{0}", new object[] { (i + 1).ToString() });
                                    return Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.FailedChangeCameraChannel;
                                }
                                // As with mic audio, the relation is listed before its volume is
                                // set, so a later failure still leaves it for teardown.
                                archiveChannelList.Add(cameraAudioRelation);

                                if (instanceId == -1)
                                {
                                    instanceId = cameraAudioRelation.InstanceId;
                                }

                                if (!this.inCarVideoX.SetAudioVolume(activeActXKey(), cameraAudioRelation.InstanceId, 0, 1))
                                {
                                    ICVApplication.AppLogger.Error("SetAudioVolume Failed Instance:{0}", new object[] { cameraAudioRelation.InstanceId.ToString() });
                                    return Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.FailedChangeCameraChannel;
                                }
                            }
                        }
                    }

                    // Start position is the pre-teardown time on a camera change; otherwise it is
                    // filled with the record start time further down.
                    string specifiedTime = null;
                    if (changeCamera)
                    {
                        specifiedTime = lastPlayTime;
                    }

                    // Playlist file numbers restart at 1 for each module and count up per path in
                    // list order.
                    int playInstanceId = 1;

                    if (mainChannel > 0)
                    {
                        foreach (String path in mainPlayList)
                        {
                            // Each path is converted to the player's form before registration; the
                            // first file that fails aborts the rebuild.
                            String inCarPath = ConvertInternalPathToInCarVideoXPath(path, false);
                            if (!this.inCarVideoX.AddPlayList(activeActXKey(), mainRelation.InstanceId, playInstanceId, inCarPath, null))
                            {
                                ICVApplication.AppLogger.Error("AddPlayList Failed(Main) Instance:{0} FileNo:{1} url:{2}",
                                    new object[] { mainRelation.InstanceId.ToString(), playInstanceId.ToString(), inCarPath });
                                return Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.FailedChangeCameraChannel;
                            }
                            playInstanceId++;
                        }
                    }

                    if (subChannel > 0)
                    {
                        playInstanceId = 1;
                        foreach (String path in subPlayList)
                        {
                            String inCarPath = ConvertInternalPathToInCarVideoXPath(path, false);
                            if (!this.inCarVideoX.AddPlayList(activeActXKey(), subRelation.InstanceId, playInstanceId, inCarPath, null))
                            {
                                ICVApplication.AppLogger.Error("AddPlayList Failed(Sub) Instance:{0} FileNo:{1} url:{2}",
                                    new object[] { subRelation.InstanceId.ToString(), playInstanceId.ToString(), inCarPath });
                                return Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.FailedChangeCameraChannel;
                            }
                            playInstanceId++;
                        }
                    }

                    // Audio playlists are registered only for slots filled above; an empty VPU4000
                    // list registers nothing, but its module still gets a time range below.
                    if (mainAudioPlayList != null)
                    {
                        playInstanceId = 1;
                        foreach (String path in mainAudioPlayList)
                        {
                            String inCarPath = ConvertInternalPathToInCarVideoXPath(path, false);
                            if (!this.inCarVideoX.AddPlayList(activeActXKey(), mainAudioRelation.InstanceId, playInstanceId, inCarPath, null))
                            {
                                ICVApplication.AppLogger.Error("AddPlayList Failed(audio1) Instance:{0} FileNo:{1} url:{2}",
                                    new object[] { mainAudioRelation.InstanceId.ToString(), playInstanceId.ToString(), inCarPath });
                                return Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.FailedChangeCameraChannel;
                            }
                            playInstanceId++;
                        }
                    }

                    if (subAudioPlayList != null)
                    {
                        playInstanceId = 1;
                        foreach (String path in subAudioPlayList)
                        {
                            String inCarPath = ConvertInternalPathToInCarVideoXPath(path, false);
                            if (!this.inCarVideoX.AddPlayList(activeActXKey(), subAudioRelation.InstanceId, playInstanceId, inCarPath, null))
                            {
                                ICVApplication.AppLogger.Error("AddPlayList Failed(audio2) Instance:{0} FileNo:{1} url:{2}",
                                    new object[] { subAudioRelation.InstanceId.ToString(), playInstanceId.ToString(), inCarPath });
                                return Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.FailedChangeCameraChannel;
                            }
                            playInstanceId++;
                        }
                    }

                    if (subAudioPlayList2 != null)
                    {
                        playInstanceId = 1;
                        foreach (String path in subAudioPlayList2)
                        {
                            String inCarPath = ConvertInternalPathToInCarVideoXPath(path, false);
                            if (!this.inCarVideoX.AddPlayList(activeActXKey(), subAudioRelation2.InstanceId, playInstanceId, inCarPath, null))
                            {
                                ICVApplication.AppLogger.Error("AddPlayList Failed(audio3) Instance:{0} FileNo:{1} url:{2}",
                                    new object[] { subAudioRelation2.InstanceId.ToString(), playInstanceId.ToString(), inCarPath });
                                return Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.FailedChangeCameraChannel;
                            }
                            playInstanceId++;
                        }
                    }

                    if (cameraAudioPlayList1 != null)
                    {
                        playInstanceId = 1;
                        foreach (String path in cameraAudioPlayList1)
                        {
                            String inCarPath = ConvertInternalPathToInCarVideoXPath(path, false);
                            if (!this.inCarVideoX.AddPlayList(activeActXKey(), cameraAudioRelation1.InstanceId, playInstanceId, inCarPath, null))
                            {
                                ICVApplication.AppLogger.Error("AddPlayList Failed(camAudio1) Instance:{0} FileNo:{1} url:{2}",
                                    new object[] { cameraAudioRelation1.InstanceId.ToString(), playInstanceId.ToString(), inCarPath });
                                return Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.FailedChangeCameraChannel;
                            }
                            playInstanceId++;
                        }
                    }

                    if (cameraAudioPlayList2 != null)
                    {
                        playInstanceId = 1;
                        foreach (String path in cameraAudioPlayList2)
                        {
                            String inCarPath = ConvertInternalPathToInCarVideoXPath(path, false);
                            if (!this.inCarVideoX.AddPlayList(activeActXKey(), cameraAudioRelation2.InstanceId, playInstanceId, inCarPath, null))
                            {
                                ICVApplication.AppLogger.Error("AddPlayList Failed(camAudio2) Instance:{0} FileNo:{1} url:{2}",
                                    new object[] { cameraAudioRelation2.InstanceId.ToString(), playInstanceId.ToString(), inCarPath });
                                return Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.FailedChangeCameraChannel;
                            }
                            playInstanceId++;
                        }
                    }

                    if (cameraAudioPlayList3 != null)
                    {
                        playInstanceId = 1;
                        foreach (String path in cameraAudioPlayList3)
                        {
                            String inCarPath = ConvertInternalPathToInCarVideoXPath(path, false);
                            if (!this.inCarVideoX.AddPlayList(activeActXKey(), cameraAudioRelation3.InstanceId, playInstanceId, inCarPath, null))
                            {
                                ICVApplication.AppLogger.Error("AddPlayList Failed(camAudio3) Instance:{0} FileNo:{1} url:{2}",
                                    new object[] { cameraAudioRelation3.InstanceId.ToString(), playInstanceId.ToString(), inCarPath });
                                return Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.FailedChangeCameraChannel;
                            }
                            playInstanceId++;
                        }
                    }

                    if (cameraAudioPlayList4 != null)
                    {
                        playInstanceId = 1;
                        foreach (String path in cameraAudioPlayList4)
                        {
                            String inCarPath = ConvertInternalPathToInCarVideoXPath(path, false);
                            if (!this.inCarVideoX.AddPlayList(activeActXKey(), cameraAudioRelation4.InstanceId, playInstanceId, inCarPath, null))
                            {
                                ICVApplication.AppLogger.Error("AddPlayList Failed(camAudio4) Instance:{0} FileNo:{1} url:{2}",
                                    new object[] { cameraAudioRelation4.InstanceId.ToString(), playInstanceId.ToString(), inCarPath });
                                return Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.FailedChangeCameraChannel;
                            }
                            playInstanceId++;
                        }
                    }

                    // Meta files from eventData are registered only outside OnePlay mode, numbered
                    // from 1 and read as UTF-8.
                    if (!FECtrlCommonData.isOnePlay)
                    {
                        playInstanceId = 1;
                        foreach (String path in this.eventData.MetaFilePath)
                        {
                            String inCarPath = ConvertInternalPathToInCarVideoXPath(path, false);
                            if (!this.inCarVideoX.AddMetaList(activeActXKey(), playInstanceId, inCarPath, "UTF-8"))
                            {
                                ICVApplication.AppLogger.Error("AddMetaList Failed FileNo:{0} url:{1}", new object[] { playInstanceId.ToString(), inCarPath });
                                return Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.FailedChangeCameraChannel;
                            }
                            playInstanceId++;
                        }
                    }

                    // Record start and end come from the event metadata; this overload takes no
                    // bookmark argument.
                    MetaInfo recordTimeInfo = new MetaInfo();
                    recordTimeInfo.Mask = MetaInfo.RECORD_START_TIME | MetaInfo.RECORD_END_TIME;
                    res = GetMetaInfo(url, ref recordTimeInfo);
                    if (res != Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.Success)
                    {
                        ICVApplication.AppLogger.Error("GetMetaInfo = {0}", new object[] { res });
                        return res;
                    }

                    String startTime = "";
                    String endTime = "";
                    // In OnePlay mode, when both times are at zero ticks they are taken from the
                    // player instead: playback is started and paused, and the first added module
                    // is then polled until both values are non-empty and not "0".
                    if (FECtrlCommonData.isOnePlay)
                    {
                        if (recordTimeInfo.RecordStartTime.Ticks == 0)
                        {
                            if (recordTimeInfo.RecordEndTime.Ticks == 0)
                            {
                                this.inCarVideoX.Play(activeActXKey(), 0);
                                this.inCarVideoX.Pause(activeActXKey(), 0);

                                bool success = false;
                                // At most 10 attempts with a 500 ms sleep after each miss, about 5
                                // seconds in all; the strings must match yyyy/MM/dd HH:mm:ss:fff
                                // exactly or ParseExact throws.
                                for (int i = 0; i < 10; i++)
                                {
                                    string sTime = this.inCarVideoX.GetStartTime(activeActXKey(), instanceId);
                                    string eTime = this.inCarVideoX.GetEndTime(activeActXKey(), instanceId);
                                    if (!String.IsNullOrEmpty(sTime) && !sTime.Equals("0") &&
                                        !String.IsNullOrEmpty(eTime) && !eTime.Equals("0"))
                                    {
                                        success = true;
                                        DateTime theStartTime = DateTime.ParseExact(sTime,
                                                                                    "yyyy/MM/dd HH:mm:ss:fff",
                                                                                    DateTimeFormatInfo.InvariantInfo,
                                                                                    DateTimeStyles.AdjustToUniversal);

                                        DateTime theEndTime = DateTime.ParseExact(eTime,
                                                                                  "yyyy/MM/dd HH:mm:ss:fff",
                                                                                  DateTimeFormatInfo.InvariantInfo,
                                                                                  DateTimeStyles.AdjustToUniversal);
                                        // The parsed times are stored back into the metadata and
                                        // also replace the zero times used for the ranges below.
                                        SetMetaInfo_OnePlayTime(url, theStartTime, theEndTime);
                                        recordTimeInfo.RecordStartTime = theStartTime;
                                        recordTimeInfo.RecordEndTime = theEndTime;
                                        break;
                                    }
                                    Thread.Sleep(500);
                                }
                                // Having no valid times after the tenth attempt aborts the rebuild
                                // with the modules already added still listed.
                                if (!success)
                                {
                                    ICVApplication.AppLogger.Error("GetStartTime and GetEndTime Failed ActInsID:{0}", new object[] { instanceId });
                                    return Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.FailedChangeCameraChannel;
                                }
                            }
                        }
                    }

                    // Both times are converted to the player's string form once and shared by
                    // every module's range.
                    startTime = VpuControlCommon.toStringVpuStartEndTime(recordTimeInfo.RecordStartTime);
                    endTime = VpuControlCommon.toStringVpuStartEndTime(recordTimeInfo.RecordEndTime);

                    // Null when changeCamera is false, or when PlayTime returned null, in which
                    // case playback starts at the record start.
                    if (specifiedTime == null)
                    {
                        specifiedTime = startTime;
                    }

                    // Every module gets the same start and end range; a non-positive channel or a
                    // null playlist skips that module, and the first failure aborts.
                    if (mainChannel > 0 &&
                        !this.inCarVideoX.SetPlayTimeRange(activeActXKey(), mainRelation.InstanceId, startTime, endTime))
                    {
                        ICVApplication.AppLogger.Error("SetPlayTimeRange Failed(Main) Instance:{0} startTime:{1} endTime:{2}",
                            new object[] { mainRelation.InstanceId.ToString(), startTime, endTime });
                        return Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.FailedChangeCameraChannel;
                    }

                    if (subChannel > 0 &&
                        !this.inCarVideoX.SetPlayTimeRange(activeActXKey(), subRelation.InstanceId, startTime, endTime))
                    {
                        ICVApplication.AppLogger.Error("SetPlayTimeRange Failed(Sub) Instance:{0} startTime:{1} endTime:{2}",
                            new object[] { subRelation.InstanceId.ToString(), startTime, endTime });
                        return Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.FailedChangeCameraChannel;
                    }

                    if (mainAudioPlayList != null &&
                        !this.inCarVideoX.SetPlayTimeRange(activeActXKey(), mainAudioRelation.InstanceId, startTime, endTime))
                    {
                        ICVApplication.AppLogger.Error("SetPlayTimeRange Failed(audio1) Instance:{0} startTime:{1} endTime:{2}",
                            new object[] { mainAudioRelation.InstanceId.ToString(), startTime, endTime });
                        return Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.FailedChangeCameraChannel;
                    }
                    if (subAudioPlayList != null &&
                        !this.inCarVideoX.SetPlayTimeRange(activeActXKey(), subAudioRelation.InstanceId, startTime, endTime))
                    {
                        ICVApplication.AppLogger.Error("SetPlayTimeRange Failed(audio2) Instance:{0} startTime:{1} endTime:{2}",
                            new object[] { subAudioRelation.InstanceId.ToString(), startTime, endTime });
                        return Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.FailedChangeCameraChannel;
                    }
                    if (subAudioPlayList2 != null &&
                        !this.inCarVideoX.SetPlayTimeRange(activeActXKey(), subAudioRelation2.InstanceId, startTime, endTime))
                    {
                        ICVApplication.AppLogger.Error("SetPlayTimeRange Failed(audio3) Instance:{0} startTime:{1} endTime:{2}",
                            new object[] { subAudioRelation2.InstanceId.ToString(), startTime, endTime });
                        return Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.FailedChangeCameraChannel;
                    }

                    if (cameraAudioPlayList1 != null &&
                        !this.inCarVideoX.SetPlayTimeRange(activeActXKey(), cameraAudioRelation1.InstanceId, startTime, endTime))
                    {
                        ICVApplication.AppLogger.Error("SetPlayTimeRange Failed(camAudio1) Instance:{0} startTime:{1} endTime:{2}",
                            new object[] { cameraAudioRelation1.InstanceId.ToString(), startTime, endTime });
                        return Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.FailedChangeCameraChannel;
                    }
                    if (cameraAudioPlayList2 != null &&
                        !this.inCarVideoX.SetPlayTimeRange(activeActXKey(), cameraAudioRelation2.InstanceId, startTime, endTime))
                    {
                        ICVApplication.AppLogger.Error("SetPlayTimeRange Failed(camAudio2) Instance:{0} startTime:{1} endTime:{2}",
                            new object[] { cameraAudioRelation2.InstanceId.ToString(), startTime, endTime });
                        return Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.FailedChangeCameraChannel;
                    }
                    if (cameraAudioPlayList3 != null &&
                        !this.inCarVideoX.SetPlayTimeRange(activeActXKey(), cameraAudioRelation3.InstanceId, startTime, endTime))
                    {
                        ICVApplication.AppLogger.Error("SetPlayTimeRange Failed(camAudio3) Instance:{0} startTime:{1} endTime:{2}",
                            new object[] { cameraAudioRelation3.InstanceId.ToString(), startTime, endTime });
                        return Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.FailedChangeCameraChannel;
                    }
                    if (cameraAudioPlayList4 != null &&
                        !this.inCarVideoX.SetPlayTimeRange(activeActXKey(), cameraAudioRelation4.InstanceId, startTime, endTime))
                    {
                        ICVApplication.AppLogger.Error("SetPlayTimeRange Failed(camAudio4) Instance:{0} startTime:{1} endTime:{2}",
                            new object[] { cameraAudioRelation4.InstanceId.ToString(), startTime, endTime });
                        return Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.FailedChangeCameraChannel;
                    }

                    // PlayThread.Play starts playback at specifiedTime on a separate thread, which
                    // ICVUtil.SetupThreadCultureInfo prepares before Start.
                    System.Threading.Thread playThread = new System.Threading.Thread(new PlayThread(this.inCarVideoX, activeActXKey(), specifiedTime, this.log).Play);
                    ICVUtil.SetupThreadCultureInfo(playThread);
                    playThread.Start();

                    // Join(0) checks without blocking and DoEvents runs the Windows Forms message
                    // loop between checks, so this thread keeps handling messages until Play
                    // returns; the loop has no time limit.
                    bool joinResult = false;
                    while (joinResult == false)
                    {
                        joinResult = playThread.Join(0);
                        System.Windows.Forms.Application.DoEvents();
                    }
                }

                // Video windows are attached after playback starts, or for snapshots without any
                // playback; the view's handle and size are passed, and a return of -1 means
                // failure.
                if (mainChannel > 0 &&
                    this.inCarVideoX.AddVideoWindow(activeActXKey(), mainRelation.InstanceId, this.mainView.Handle, this.mainView.Width, this.mainView.Height, -1, -1) == -1)
                {
                    ICVApplication.AppLogger.Error("AddVideoWindow Failed(Main) Instance:{0}", new object[] { mainRelation.InstanceId.ToString() });
                    return Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.FailedChangeCameraChannel;
                }

                if (subChannel > 0 &&
                    this.inCarVideoX.AddVideoWindow(activeActXKey(), subRelation.InstanceId, this.subView.Handle, this.subView.Width, this.subView.Height, -1, -1) == -1)
                {
                    ICVApplication.AppLogger.Error("AddVideoWindow Failed(Sub) Instance:{0}", new object[] { subRelation.InstanceId.ToString() });
                    return Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.FailedChangeCameraChannel;
                }

                // BWCUSB snapshots load the first playlist entry directly into each view, passing
                // the raw path without the conversion used for playlists.
                if (isSnapshot && FECtrlCommonData.isCallerBWCUSB())
                {
                    if (mainChannel > 0 && mainPlayList != null && mainPlayList.Count > 0 && !this.inCarVideoX.BWCSnapshot(activeActXKey(), mainRelation.InstanceId, mainPlayList[0], "UTF-8"))
                    {
                        ICVApplication.AppLogger.Error("BWCSnapshot Failed(Main) Instance:{0}", new object[] { mainRelation.InstanceId });
                        return Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.FailedChangeCameraChannel;
                    }

                    if (subChannel > 0 && subPlayList != null && subPlayList.Count > 0 && !this.inCarVideoX.BWCSnapshot(activeActXKey(), subRelation.InstanceId, subPlayList[0], "UTF-8"))
                    {
                        ICVApplication.AppLogger.Error("BWCSnapshot Failed(Sub) Instance:{0}", new object[] { subRelation.InstanceId });
                        return Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.FailedChangeCameraChannel;
                    }
                }
            }
            // Reached only when every step succeeded; archiveChannelList now lists every module
            // this call added.
            return Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.Success;
        }
    }
}
