/*
 * Routes camera, focus, exposure, audio, LPR and stream requests to the connected VPU, choosing by
 * vpuVersion among the config key store (config.GetConfig/SetConfig), direct requestCommand calls,
 * and XML fragments sent through the Request_V25 form of requestCommand. Several settings return
 * NotSupportMethod for Ver12 or Ver25 before any I/O is done. On Ver12 some successful writes are
 * echoed to the GUI through GUINotify, and the AE shift is kept in aeShift_V12 so it can be read
 * back without asking the device. The two live-view switches rebuild the play modules and
 * currentChannelList under channelListLock, and AudioTest later searches that list for the
 * instance whose volume it changes.
 */
using System;
using System. Xml;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.COMMON;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    public partial class VpuControl : VpuControlBase, IVpuControl, IView, IDisposable, ILiveOperation, IMetaInformation, IExternalInput, ISnapShot, IFileOperation, IRestore
    {
        // @20160203 for BWC2 - 共通プロ対応（SetBackCameraLED()）
        public override ResultCode SetBackCameraLED(bool sw)
        {
            // Versions below Ver25 have no XML path for the LED, so no request is sent for them.
            if (vpuVersion < VpuType.Ver25)
            {
                return ResultCode.NotSupportMethod;
            }

            // The flag becomes the literal text placed inside the Back element, so true sends ON
            // and false sends OFF.
            string recLEDSet = sw ? "ON" : "OFF";
            // CA
            string xml = "<VPU><CameraSettings><CH id=\"1\"><CameraRecLED><Back>" + recLEDSet + "</Back></CameraRecLED></CH></CameraSettings></VPU>";

            // The fragment always addresses channel 1, whatever camera is live, and the result
            // code of the XML write is returned unchanged.
            return (requestCommand as Request_V25).CASetXML(xml);
        }

        // @20160203 for BWC2 - 共通プロ対応（GetAutoExposure()、SetAutoExposure()）
        public override ResultCode GetAutoExposure(int videoInCh, out int aeShift)
        {
            // Ver12 never asks the device for AE; it returns the value that SetAutoExposure last
            // stored after a successful write.
            if (vpuVersion == VpuType.Ver12)
            {
                aeShift = aeShift_V12;
                return ResultCode.Success;
            }

            // Zero is what the caller gets on every failure below, including a failed XML read or
            // a failed parse.
            aeShift = 0;
            // < 2.5
            if (vpuVersion < VpuType.Ver25)
            {
                // Versions between Ver12 and Ver25 keep the shift under the config key AE-Shift,
                // which SetAutoExposure writes for the same versions.
                return config.GetConfig("AE-Shift", ref aeShift);
            }
            else
            {
                string aeSet;
                // The request names only the AE element of channel 1; the reply is expected to be
                // a full VPU document holding that element.
                string xml = "<VPU><CameraSettings><CH id=\"1\"><AE>";
                // If the XML read fails, its code is returned as is and aeShift stays 0.
                ResultCode ret = (requestCommand as Request_V25).CAGetXML(xml, out aeSet);
                if (ret == ResultCode.Success)
                {
                    try
                    {
                        XmlDocument vpuXml = new XmlDocument();
                        vpuXml.LoadXml(aeSet);
                        // SelectSingleNode returns null when the element is absent, so the next
                        // line then throws and lands in the catch.
                        XmlNode searchResult = vpuXml.SelectSingleNode("//VPU/CameraSettings/CH/AE");
                        // The element's text must be a plain integer such as -1; anything else
                        // makes int.Parse throw, which is reported as FailedGetConfig.
                        aeShift = int.Parse(searchResult.FirstChild.Value);
                    }
                    catch (Exception ex)
                    {
                        log.OutputExceptLog(ex);
                        return ResultCode.FailedGetConfig;
                    }
                }
                return ret;
            }
        }

        /// <summary>
        /// AEシフト値を設定する。
        /// </summary>
        /// <param name="videoInCh">ビデオ入力チャネル</param>
        /// <param name="aeShift">AEシフト値</param>
        /// <return>ResultCode</return>
        public override ResultCode SetAutoExposure(int videoInCh, int aeShift)
        {
            // Only the five steps -2 to 2 are accepted on every version; for example 3 is logged
            // and rejected before anything is sent.
            if (aeShift < -2 || aeShift > 2)
            {
                ICVApplication.AppLogger.Error(aeShift.ToString());
                return ResultCode.InvalidArgument;
            }

            if (vpuVersion == VpuType.Ver12)
            {
                // Ver12 takes an absolute level instead of a shift, so each step maps to a fixed
                // value: -2 to 20, -1 to 30, 0 to 40, 1 to 60, 2 to 80.
                int ae = 40;
                switch (aeShift)
                {
                    case -2: ae = 20; break;
                    case -1: ae = 30; break;
                    case 0: ae = 40; break;
                    case 1: ae = 60; break;
                    case 2: ae = 80; break;
                }
                // The mapped level, for example 60 for a shift of +1, is sent with CCALCSet.
                ResultCode resultSet = requestCommand.CCALCSet(ae);
                if (resultSet == ResultCode.Success)
                {
                    // The shift itself, not the mapped level, is cached, because GetAutoExposure
                    // hands this field back as the AE shift on Ver12.
                    aeShift_V12 = aeShift;
                    // The GUI is told about the change under the same AE-Shift key that the config
                    // store uses on other versions.
                    GUINotify(NotifyCode.UpdateSetting, new object[] { "AE-Shift", aeShift });
                }
                return resultSet;
            }
            
            // < 2.5
            if (vpuVersion < VpuType.Ver25)
            {
                // For these versions the shift is stored as a one-element array under AE-Shift.
                return config.SetConfig("AE-Shift", new int[] { aeShift });
            }
            else
            {
                // CA
                string xml = "<VPU><CameraSettings><CH id=\"1\"><AE>" + aeShift.ToString() + "</AE></CH></CameraSettings></VPU>";
                // Version 2.5 and later write the shift straight into the AE element of channel 1,
                // for example <AE>-1</AE>.
                return (requestCommand as Request_V25).CASetXML(xml);
            }
        }

        // @20160203 for BWC2 - 共通プロ対応（NearFocus()、FarFocus()、NearFocusStop()、FarFocusStop()、FocusStop()、AutoFocus()）
        public override ResultCode NearFocus(int videoInCh)
        {
            // The channel argument is not used by any focus method; every one sends a single
            // CCFocus command to the device.
            return requestCommand.CCFocus("NEAR");
        }

        /// <summary>
        /// Sends FAR; the move continues until one of the STOP methods is called.
        /// </summary>
        public override ResultCode FarFocus(int videoInCh)
        {
            return requestCommand.CCFocus("FAR");
        }

        /// <summary>
        /// NearFocusStop, FarFocusStop and FocusStop all send the same STOP, so any of them ends a
        /// move in either direction.
        /// </summary>
        public override ResultCode NearFocusStop(int videoCh)
        {
            return requestCommand.CCFocus("STOP");
        }

        /// <summary>
        /// Identical to NearFocusStop; the direction is not passed to the device.
        /// </summary>
        public override ResultCode FarFocusStop(int videoCh)
        {
            return requestCommand.CCFocus("STOP");
        }

        /// <summary>
        /// Used when the caller does not know which direction is moving.
        /// </summary>
        public override ResultCode FocusStop(int videoCh)
        {
            return requestCommand.CCFocus("STOP");
        }

        /// <summary>
        /// Sends AF to hand focus back to the camera's automatic control.
        /// </summary>
        public override ResultCode AutoFocus(int videoInCh)
        {
            return requestCommand.CCFocus("AF");
        }

        /// <summary>
        /// プリセット選択を取得する。
        /// </summary>
        /// <param name="streamId">ストリームID</param>
        /// <param name="videoInCh">ビデオ入力チャネル</param>
        /// <return>ResultCode</return>
        public override ResultCode GetPresetSelection(int streamId, out int videoInCh)
        {
            // The default of 1 is what the caller gets if the read leaves the value untouched.
            videoInCh = 1;   // videoInCh=-1(プリセット未選択)は存在しない。無視する。
            // The preset is stored as the video channel under V-CH; streamId plays no part in the
            // lookup.
            ResultCode ret = config.GetConfig("V-CH", ref videoInCh);
            // A FatalError from the config read drops the connection through requestCommand before
            // the code is returned.
            if (ret == ResultCode.FatalError) requestCommand.Disonnect();
            return ret;
        }

        /// <summary>
        /// プリセットを選択する。
        /// </summary>
        /// <param name="streamId">ストリームID</param>
        /// <param name="videoInCh">ビデオ入力チャネル</param>
        /// <return>ResultCode</return>
        public override ResultCode SetPresetSelection(int streamId, int videoInCh)
        {
            // The write is the same for every version; streamId is not used.
            ResultCode ret = config.SetConfig<int>("V-CH", new int[] { videoInCh });
            // Only Ver12 echoes the new V-CH to the GUI, and only after the write succeeded.
            if (ret == ResultCode.Success && vpuVersion == VpuType.Ver12)
            {
                GUINotify(NotifyCode.UpdateSetting, new object[] { "V-CH", videoInCh });
            }
            return ret;
        }

        public override ResultCode AudioTest(int audioInCh, bool sw)
        {
            // The gate from CheckEnterFunction runs first, so a refused call returns its code
            // without validating the channel.
            ResultCode ret = CheckEnterFunction();
            if (ret != ResultCode.Success) return ret;

            // Outer bound shared by both branches: any channel outside 0 to 14 is rejected here.
            if (audioInCh < 0 || audioInCh > 14)
            {
                ICVApplication.AppLogger.Error(audioInCh.ToString());
                return ResultCode.InvalidArgument;
            }

            // V2.4以前
            if (vpuVersion < VpuType.Ver25)
            {
                // Before Ver25 only audio channels 0 to 3 exist.
                if (audioInCh > 3)
                {
                    ICVApplication.AppLogger.Error(audioInCh.ToString());
                    return ResultCode.InvalidArgument;
                }

                // 0 or 3
                int swInt = sw ? 3 : 0;
                // SelectAudio takes 3 to switch the test on and 0 to switch it off, for the given
                // channel.
                if (!inCarVideoX.SelectAudio(actXKey, audioInCh, swInt))
                {
                    ICVApplication.AppLogger.Error(ResultCode.FailedAutoTest.ToString());
                    return ResultCode.FailedAutoTest;
                }
            }
            // V2.5以降
            else
            {
                // ChA：0-2、ChB-C-D：11-13、CH1-音声-1：14、それ以外のときはエラー
                if ((audioInCh > 2 && audioInCh < 11) || audioInCh > 14)
                {
                    ICVApplication.AppLogger.Error(audioInCh.ToString());
                    return ResultCode.InvalidArgument;
                }

                // The lock keeps currentChannelList from being rebuilt by a live-view switch while
                // it is searched.
                lock (channelListLock)
                {
                    // If no entry matches, instance 0 is used; otherwise the last matching entry
                    // in the list wins.
                    int instanceId = 0;
                    foreach (ChannelWindowRelation relation in currentChannelList)
                    {
                        // Channels 0 to 2 select entries not flagged as camera audio, and channels
                        // 11 to 14 select entries flagged as camera audio.
                        bool isAudio = audioInCh <= 2 ? false : true;
                        // Channel numbers map to the CameraId values stored by the live-view
                        // switches: 0 to 2 become 1 to 3, and 11 to 14 become 2 to 5. For example
                        // 12 gives 12 - 10 + 1 = 3.
                        int cameraId = audioInCh <= 2 ? audioInCh + 1 : audioInCh - 10 + 1;
                        // Camera video entries are skipped, so only the audio-only and the
                        // non-audio play modules built by ChangeLiveCameraToSimple and
                        // ChangeLiveCameraToSingle can match.
                        if (!relation.IsCamera && relation.CameraId == cameraId && relation.IsCameraAudio == isAudio)
                        {
                            instanceId = relation.InstanceId;
                        }
                    }

                    // CH単位で設定。
                    int swInt = sw ? 80 : 0;
                    // The test works by raising the found instance's volume to 80, or dropping it
                    // to 0 when switching off.
                    if (!inCarVideoX.SetAudioVolume(actXKey, instanceId, swInt, 1))
                    {
                        ICVApplication.AppLogger.Error(ResultCode.FailedAutoTest.ToString());
                        return ResultCode.FailedAutoTest;
                    }
                }
            }
            return ResultCode.Success;
        }

        /// <summary>
        /// sw starts false, so every rejected or failed path reports recording as off.
        /// </summary>
        public override ResultCode GetRecordAudio(int audioInCh, out bool sw)
        {
            sw = false;
            // V1.2
            if (vpuVersion == VpuType.Ver12)
            {
                // Ver12 reports recording for audio channel 1 only.
                if (audioInCh != 1)
                {
                    ICVApplication.AppLogger.Error(audioInCh.ToString());
                    return ResultCode.InvalidArgument;
                }
                else
                {
                    string[] mode;
                    // VSGetAudioRec returns the device's recording modes as a string array.
                    ResultCode ret = requestCommand.VSGetAudioRec(out mode);
                    if (ret != ResultCode.Success)
                    {
                        ICVApplication.AppLogger.Error(ret.ToString());
                        return ret;
                    }
                    // The reply must have exactly four entries; anything else, including null, is
                    // reported as FailedGetAudioRec.
                    if (mode == null || mode.Length != 4)
                    {
                        ICVApplication.AppLogger.Error(ret.ToString());
                        return ResultCode.FailedGetAudioRec;
                    }
                    else
                    {
                        // With audioInCh fixed at 1, this reads entry 3 of the four, and only the
                        // exact text ON counts as on.
                        sw = mode[audioInCh + 2] == "ON";
                        return ResultCode.Success;
                    }
                }
            }
            // V1.9
            else if (vpuVersion == VpuType.Ver19)
            {
                // Ver19 also allows channel 1 only, then falls through to the config read below.
                if (audioInCh != 1)
                {
                    ICVApplication.AppLogger.Error(audioInCh.ToString());
                    return ResultCode.InvalidArgument;
                }
            }
            // V2.0
            else if (vpuVersion == VpuType.Ver20)
            {
                // Ver20 allows channels 0 to 3 and also falls through to the config read.
                if (audioInCh < 0 || audioInCh >= 4)
                {
                    ICVApplication.AppLogger.Error(audioInCh.ToString());
                    return ResultCode.InvalidArgument;
                }
            }
            // >= V2.5
            else
            {
                // A(0-2), B/C/D(11-13), CH1-Audio(14)
                if (audioInCh < 0 || (2 < audioInCh && audioInCh < 11) || 14 < audioInCh)
                {
                    // For the remaining versions only 0 to 2 and 11 to 14 are accepted, the same
                    // ranges AudioTest uses.
                    ICVApplication.AppLogger.Error(audioInCh.ToString());
                    return ResultCode.InvalidArgument;
                }
            }
            // < V2.5
            int ch = audioInCh + 1;
            // From here on the channel is one-based: audioInCh 1 becomes ch 2.
            if (vpuVersion < VpuType.Ver25)
            {
                // Config keys follow the one-based number, so audioInCh 1 reads A-CH2-REC.
                string key = "A-CH" + ch.ToString() + "-REC";
                SwitchValue val = SwitchValue.Off;
                ResultCode ret = config.GetConfig<SwitchValue>(key, ref val);
                // Any stored value other than Off counts as recording on.
                sw = val == SwitchValue.Off ? false : true;
            }
            // >= V2.5：GetXML()
            else
            {
                string aeSet;
                string xml = null;
                // One-based channels 1 to 3 are plain audio inputs; 12 to 15 are camera audio,
                // addressed as RecA-Cam ids 2 to 5.
                if (ch < 4)
                {
                    xml = "<VPU><StreamSettings><RecAudio><RecA-Audio id=\"" + ch.ToString() + "\">";
                }
                else
                {
                    // For example audioInCh 13 gives ch 14 and asks for RecA-Cam id 4.
                    xml = "<VPU><StreamSettings><RecAudio><RecA-Cam id=\"" + (ch - 10).ToString() + "\">";
                }

                ResultCode ret = (requestCommand as Request_V25).CAGetXML(xml, out aeSet);
                if (ret == ResultCode.Success)
                {
                    try
                    {
                        XmlDocument vpuXml = new XmlDocument();
                        vpuXml.LoadXml(aeSet);
                        XmlNode searchResult = null;
                        if (ch < 4)
                        {
                            // The XPath picks the element with the same id that was named in the
                            // request.
                            searchResult = vpuXml.SelectSingleNode("//VPU/StreamSettings/RecAudio/RecA-Audio[@id=" + ch.ToString() + "]");
                        }
                        else
                        {
                            searchResult = vpuXml.SelectSingleNode("//VPU/StreamSettings/RecAudio/RecA-Cam[@id=" + (ch - 10).ToString() + "]");
                        }

                        // Only the exact text ON sets sw; a missing element throws inside this try
                        // and is reported as FailedGetConfig.
                        if (searchResult.FirstChild.Value == "ON") sw = true;
                    }
                    catch (Exception ex)
                    {
                        log.OutputExceptLog(ex);
                        return ResultCode.FailedGetConfig;
                    }
                }
            }
            // Ver19, Ver20 and XML reads all end here once the branch above has finished.
            return ResultCode.Success;
        }

        public override ResultCode SetRecordAudio(int audioInCh, bool sw)
        {
            // Channels are one-based in this method, so the checks below compare ch and not
            // audioInCh; audioInCh 1 gives ch 2.
            int ch = audioInCh + 1;
            if (vpuVersion == VpuType.Ver12)
            {
                // Ver12 accepts only ch 2, that is audioInCh 1.
                if (ch != 2)
                {
                    ICVApplication.AppLogger.Error(audioInCh.ToString());
                    return ResultCode.InvalidArgument;
                }
                else
                {
                    // The device is addressed as A-CH2 and given ON or OFF.
                    ResultCode ret = requestCommand.VSSetAudioRec("A-CH" + ch.ToString(), sw ? "ON" : "OFF");
                    if (ret != ResultCode.Success)
                    {
                        ICVApplication.AppLogger.Error(ret.ToString());
                        return ret;
                    }
                    else
                    {
                        // The GUI gets the same key the config store uses, and control then goes
                        // on to the version check below instead of returning here.
                        GUINotify(NotifyCode.UpdateSetting, new object[] { "A-CH2-REC", sw });
                    }
                }
            }
            // V1.9
            else if (vpuVersion == VpuType.Ver19)
            {
                // Ver19 accepts only ch 2 and then writes through config below.
                if (ch != 2)
                {
                    ICVApplication.AppLogger.Error(audioInCh.ToString());
                    return ResultCode.InvalidArgument;
                }
            }
            // V2.0
            else if (vpuVersion == VpuType.Ver20)
            {
                // Ver20 accepts ch 1 to 4, that is audioInCh 0 to 3.
                if (ch < 1 || ch > 4)
                {
                    ICVApplication.AppLogger.Error(audioInCh.ToString());
                    return ResultCode.InvalidArgument;
                }
            }
            // A(1-3), B/C/D(12-14), Audio(15)
            else
            {
                // The remaining versions accept ch 1 to 3 and 12 to 15, matching audioInCh 0 to 2
                // and 11 to 14 in GetRecordAudio.
                if (ch < 1 || (3 < ch && ch < 12) || 15 < ch)
                {
                    ICVApplication.AppLogger.Error(audioInCh.ToString());
                    return ResultCode.InvalidArgument;
                }
            }

            // < V2.5
            if (vpuVersion < VpuType.Ver25)
            {
                // Same key pattern as GetRecordAudio, so a value written here is read back there,
                // for example A-CH2-REC.
                string key = "A-CH" + ch.ToString() + "-REC";
                // 0 or 1
                SwitchValue val = sw ? SwitchValue.On : SwitchValue.Off;
                // The switch is stored as a one-element array, On for true and Off for false.
                return config.SetConfig<SwitchValue>(key, new SwitchValue[] { val });
            }
            // >= V2.5
            else
            {
                // Audio
                if (ch < 4)
                {
                    // Plain audio inputs 1 to 3 are written under RecA-Audio with the same id as
                    // ch.
                    string xml = "<VPU><StreamSettings><RecAudio><RecA-Audio id=\"" + ch.ToString() + "\">" + (sw ? "ON" : "OFF") + "</RecA-Audio></RecAudio></StreamSettings></VPU>";
                    return (requestCommand as Request_V25).CASetXML(xml);
                }
                // Audio-Cam
                else
                {
                    // Camera audio uses ch - 10 as its id, so ch 14 writes RecA-Cam id 4, the
                    // element GetRecordAudio reads back.
                    string xml = "<VPU><StreamSettings><RecAudio><RecA-Cam id=\"" + (ch - 10).ToString() + "\">" + (sw ? "ON" : "OFF") + "</RecA-Cam></RecAudio></StreamSettings></VPU>";
                    return (requestCommand as Request_V25).CASetXML(xml);
                }
            }
        }

        /// <summary>
        /// Audio2入力ソースを取得する。
        /// </summary>
        /// <param name="audio2Select">Audio2入力ソース：in-Car、外部入力Auto</param>
        /// <return>ResultCode</return>
        public override ResultCode GetAudio2InSelect(out AudioInputSource audio2Select)
        {
            // Off is returned when the read fails before any value is taken.
            audio2Select = AudioInputSource.Off;
            // V1.x、V2.x
            if (vpuVersion <= VpuType.Ver20)
            {
                // Up to Ver20 the source is read from A-CH2, with InCarMic as the default if the
                // read leaves it untouched.
                audio2Select = AudioInputSource.InCarMic;
                return config.GetConfig<AudioInputSource>("A-CH2", ref audio2Select);
            }
            // V2.5
            else
            {
                // From Ver25 on every audio input's source sits in one four-entry array under
                // AudioIn.
                AudioInputSource[] audioSetting = new AudioInputSource[4];
                ResultCode ret = config.GetConfig<AudioInputSource>("AudioIn", ref audioSetting);
                if (ret != ResultCode.Success)
                {
                    ICVApplication.AppLogger.Error(ret.ToString());
                    return ret;
                }

                // Entry 1 of AudioIn is Audio2, the same entry SetAudio2InSelect changes.
                audio2Select = audioSetting[1];

                // Auto→in-carCH2をIn-carにセット
                if (audio2Select == AudioInputSource.Auto)
                {
                    // A stored Auto is replaced on the device with InCar, so this read can also
                    // write the setting.
                    ret = SetAudio2InSelect(AudioInputSource.InCar);
                    if (ret != ResultCode.Success)
                    {
                        ICVApplication.AppLogger.Error(ret.ToString());
                        return ret;
                    }
                    // The caller sees InCar only after that write has succeeded; on failure the
                    // write's code is returned.
                    audio2Select = AudioInputSource.InCar;
                }
                return ResultCode.Success;
            }
        }

        /// <summary>
        /// Audio選択を設定する。
        /// </summary>
        /// <param name="audio2Select">Audio2入力ソース</param>
        /// <return>ResultCode</return>
        public override ResultCode SetAudio2InSelect(AudioInputSource audio2Select)
        {
            // V12
            if (vpuVersion == VpuType.Ver12)
            {
                // Autoは無し
                if (audio2Select == AudioInputSource.Auto) return ResultCode.InvalidArgument;

                // The Ver12 write goes to A-CH2 and, on success, is echoed to the GUI under that
                // key.
                ResultCode ret = config.SetConfig<AudioInputSource>("A-CH2", new AudioInputSource[] { audio2Select });
                if (ret == ResultCode.Success)
                {
                    GUINotify(NotifyCode.UpdateSetting, new object[] { "A-CH2", audio2Select });
                }
                return ret;
            }
            // V19、20
            else if (vpuVersion == VpuType.Ver19 || vpuVersion == VpuType.Ver20)
            {
                // Ver19 and Ver20 use the same key without a GUI update, and Auto is not rejected
                // for them.
                return config.SetConfig<AudioInputSource>("A-CH2", new AudioInputSource[] { audio2Select });
            }

            // 2.5
            AudioInputSource[] audioSetting = new AudioInputSource[4];
            // The whole AudioIn array is read first so that the other three inputs are written
            // back unchanged.
            ResultCode result = config.GetConfig<AudioInputSource>("AudioIn", ref audioSetting);
            if (result != ResultCode.Success)
            {
                ICVApplication.AppLogger.Error(result.ToString());
                return result;
            }

            // Only Audio2, entry 1, is replaced; a read followed by this write keeps entries 0, 2
            // and 3 as they were.
            audioSetting[1] = audio2Select;     

            // The full four-entry array is written back in one call.
            result = config.SetConfig<AudioInputSource>("AudioIn", audioSetting);
            if (result != ResultCode.Success)
            {
                ICVApplication.AppLogger.Error(result.ToString());
                return result;
            }
            return ResultCode.Success;
        }

        /// <summary>
        /// カメラズーム目標値を取得する。
        /// </summary>
        /// <param name="mode">モード</param>
        /// <param name="magnification">倍率</param>
        /// <return>ResultCode</return>
        public override ResultCode GetCameraZoomTarget(LPRModeType mode, out int magnification)
        {
            // Zero is returned whenever the value is not supported or not read.
            magnification = 0;
            if (vpuVersion == VpuType.Ver12)
            {
                // Ver12 and Ver25 have no zoom target.
                return ResultCode.NotSupportMethod;
            }

            if (vpuVersion == VpuType.Ver25)
            {
                return ResultCode.NotSupportMethod;
            }

            // Patrol mode reads ZoomTarget; every other mode reads LPR-ZoomTarget.
            string key = mode == LPRModeType.Patrol ? "ZoomTarget" : "LPR-ZoomTarget";
            return config.GetConfig<int>(key, ref magnification);
        }

        /// <summary>
        /// カメラズーム目標値を設定する。
        /// </summary>
        /// <param name="mode">モード</param>
        /// <param name="magnification">倍率</param>
        /// <return>ResultCode</return>
        public override ResultCode SetCameraZoomTarget(LPRModeType mode, int magnification)
        {
            // Same version gates as GetCameraZoomTarget.
            if (vpuVersion == VpuType.Ver12)
            {
                return ResultCode.NotSupportMethod;
            }

            if (vpuVersion == VpuType.Ver25)  
            {
                return ResultCode.NotSupportMethod;
            }

            string key = mode == LPRModeType.Patrol ? "ZoomTarget" : "LPR-ZoomTarget";
            // The magnification is stored as given; no range is checked here.
            return config.SetConfig<int>(key, new int[] { magnification });
        }

        /// <summary>
        /// カメラシャッタースピードを取得する。
        /// </summary>
        /// <param name="mode">モード</param>
        /// <param name="speed">シャッタースピード</param>
        /// <return>ResultCode</return>
        public override ResultCode GetCameraSutterSpeed(LPRModeType mode, out ShutterSpeedValue speed)
        {
            // Auto is what the caller gets when the value is not supported.
            speed = ShutterSpeedValue.Auto;
            // V12
            if (vpuVersion == VpuType.Ver12)
            {
                return ResultCode.NotSupportMethod;
            }
            // V25
            if (vpuVersion == VpuType.Ver25)
            {
                return ResultCode.NotSupportMethod;
            }

            // Patrol uses Shutter and all other modes use LPR-Shutter, the keys
            // SetCameraSutterSpeed writes.
            string key = mode == LPRModeType.Patrol ? "Shutter" : "LPR-Shutter";
            return config.GetConfig<ShutterSpeedValue>(key, ref speed);
        }

        /// <summary>
        /// カメラシャッタースピードを設定する。
        /// </summary>
        /// <param name="mode">モード</param>
        /// <param name="speed">シャッタースピード</param>
        /// <return>ResultCode</return>
        public override ResultCode SetCameraSutterSpeed(LPRModeType mode, ShutterSpeedValue speed)
        {
            // V12
            if (vpuVersion == VpuType.Ver12)
            {
                // Same version gates as GetCameraSutterSpeed.
                return ResultCode.NotSupportMethod;
            }
            // V25
            if (vpuVersion == VpuType.Ver25)
            {
                return ResultCode.NotSupportMethod;
            }
            string key = mode == LPRModeType.Patrol ? "Shutter" : "LPR-Shutter";
            // The speed is written as a one-element array under the key chosen by mode.
            return config.SetConfig<ShutterSpeedValue>(key, new ShutterSpeedValue[] { speed });
        }

        /// <summary>
        /// LPR動作モードを取得する。
        /// </summary>
        /// <param name="mode">モード</param>
        /// <return>ResultCode</return>
        public override ResultCode GetLPRMode(out LPRModeType mode)
        {
            // Patrol is returned on unsupported versions.
            mode = LPRModeType.Patrol;
            if (vpuVersion == VpuType.Ver12)
            {
                return ResultCode.NotSupportMethod;
            }

            if (vpuVersion == VpuType.Ver25)  
            {
                return ResultCode.NotSupportMethod;
            }

            // Off is the default, so if the read leaves val untouched the mode still comes back as
            // Patrol.
            SwitchValue val = SwitchValue.Off;
            ResultCode ret = config.GetConfig<SwitchValue>("LPR-Mode", ref val);
            // LPR-Mode is a switch: Off means Patrol and On means LPR.
            mode = val == SwitchValue.Off ? LPRModeType.Patrol : LPRModeType.LPR;
            return ret;
        }

        /// <summary>
        /// モード設定を変更する。
        /// </summary>
        /// <param name="mode">モード</param>
        /// <return>ResultCode</return>
        public override ResultCode SetLPRMode(LPRModeType mode)
        {
            // V12
            if (vpuVersion == VpuType.Ver12)
            {
                return ResultCode.NotSupportMethod;
            }
            // V25
            if (vpuVersion == VpuType.Ver25)
            {
                return ResultCode.NotSupportMethod;
            }
            // The mode is stored as the same switch GetLPRMode decodes, Patrol as Off and any
            // other mode as On.
            SwitchValue val = mode == LPRModeType.Patrol ? SwitchValue.Off : SwitchValue.On;
            return config.SetConfig<SwitchValue>("LPR-Mode", new SwitchValue[] { val });
        }

        /// <summary>
        /// ストリームを取得する。
        /// </summary>
        /// <param name="streamId">ストリームID</param>
        /// <return>ResultCode</return>
        public override ResultCode GetStreamSelection(out int streamId)
        {
            // -1 is what the caller gets on unsupported versions and on a failed read.
            streamId = -1;
            // v1-2.4:取得不可
            if (vpuVersion <= VpuType.Ver20)
            {
                return ResultCode.NotSupportMethod;
            }
            // V25
            if (vpuVersion == VpuType.Ver25)
            {
                return ResultCode.NotSupportMethod;
            }
            // V-MS holds the stream as text, either MAIN or SUB as written by SetStreamSelection.
            string streamMode = "";
            ResultCode ret = config.GetConfig<string>("V-MS", ref streamMode);
            if (ret != ResultCode.Success)
            {
                ICVApplication.AppLogger.Error(ret.ToString());
                return ret;
            }
            // V-MS=MAIN 
            streamId = streamMode == "MAIN" ? 0 : 1;
            return ResultCode.Success;
        }

        /// <summary>
        /// ストリームを設定する。
        /// </summary>
        /// <param name="streamId">ストリームID</param>
        /// <return>ResultCode</return>
        public override ResultCode SetStreamSelection(int streamId)
        {
            // <= V20
            if (vpuVersion <= VpuType.Ver20)
            {
                return ResultCode.NotSupportMethod;
            }
            // V25
            if (vpuVersion == VpuType.Ver25)
            {
                return ResultCode.NotSupportMethod;
            }
            // V-MS=MAIN(0),SUB(1)
            if (streamId == 0)
            {
                // Stream 0 is stored as MAIN.
                return config.SetConfig<string>("V-MS", new string[] { "MAIN" });
            }
            else if (streamId == 1)
            {
                // Stream 1 is stored as SUB.
                return config.SetConfig<string>("V-MS", new string[] { "SUB" });
            }
            // Any stream number other than 0 or 1 is logged and rejected without a write.
            ICVApplication.AppLogger.Error(ResultCode.InvalidArgument.ToString());
            return ResultCode.InvalidArgument;
        }

        /// <summary>
        /// 高画質AEを取得する。
        /// </summary>
        /// <param name="streamId">ストリームID</param>
        /// <param name="aeShift">AEシフト値</param>
        /// <return>ResultCode</return>
        public override ResultCode GetImageEnhance(int streamId, out int aeShift)
        {
            // Zero is what the caller gets on unsupported versions.
            aeShift = 0;
            if (vpuVersion <= VpuType.Ver20)
            {
                return ResultCode.NotSupportMethod;
            }
            // The value is read from Advanced-AE; streamId is not used.
            return config.GetConfig<int>("Advanced-AE", ref aeShift);
        }

        /// <summary>
        /// 高画質AEを設定する。
        /// </summary>
        /// <param name="streamId">ストリームID</param>
        /// <param name="aeShift">AEシフト値</param>
        /// <return>ResultCode</return>
        public override ResultCode SetImageEnhance(int streamId, int aeShift)
        {
            // The version check comes before the range check, so an old device reports
            // NotSupportMethod even for an out-of-range value.
            if (vpuVersion <= VpuType.Ver20)
            {
                return ResultCode.NotSupportMethod;
            }

            // Same -2 to 2 range as SetAutoExposure.
            if (aeShift < -2 || aeShift > 2)
            {
                ICVApplication.AppLogger.Error(aeShift.ToString());
                return ResultCode.InvalidArgument;
            }
            // Stored as a one-element array under Advanced-AE.
            return config.SetConfig<int>("Advanced-AE", new int[] { aeShift });
        }

        /// <summary>
        /// 警察官情報を取得する。
        /// </summary>
        /// <param name="info">警察官情報</param>
        /// <return>ResultCode</return>
        public override ResultCode GetOfficerInfo(out COMMON.OfficerInfo info)
        {
            // Delegated as is to the config store.
            return config.GetOfficerInfo(out info);
        }

        public override ResultCode ChangeLiveCameraToSimple(int channelNumber)
        {
            // The live-view switches exist only from Ver25 on.
            if (vpuVersion < VpuType.Ver25)
            {
                return ResultCode.NotSupportMethod;
            }

            // With no live view running nothing is torn down or rebuilt, and Success is returned.
            if (!isStartLive)
            {
                return ResultCode.Success;
            }
            
            // The whole teardown and rebuild runs under channelListLock, so AudioTest never sees a
            // half-built currentChannelList.
            lock (channelListLock)
            {
                // 1.RECフォーマットを停止
                inCarVideoX.VSStop(actXKey);

                // 2.クリア
                inCarVideoX.ClearImage(actXKey, 0);

                // 3.削除
                // camera
                foreach (ChannelWindowRelation relation in currentChannelList)
                {
                    // Only camera entries own a video window; audio and other entries have none to
                    // remove.
                    if (relation.IsCamera)
                    {
                        inCarVideoX.RemoveVideoWindow(actXKey, relation.InstanceId);
                    }
                }
                // Play modules are removed with 0 here, and the list is emptied so it can be
                // refilled below.
                inCarVideoX.RemovePlayModule(actXKey, 0);
                currentChannelList.Clear();

                // Simple V2.5必要なサイズを指定
                VpuControlCommon.SetDecResolution(0, inCarVideoX, actXKey, viewQuality, frameRate, transInterval, false, this);

                // 4.再作成
                ChannelWindowRelation cameraRelationS = new ChannelWindowRelation();
                // The camera play module is added with 0 for the chosen channel, and its returned
                // instance id is what AudioTest and the video window refer to.
                cameraRelationS.InstanceId = inCarVideoX.AddPlayModule(actXKey, 0, channelNumber);
                cameraRelationS.CameraId = channelNumber;
                cameraRelationS.IsCamera = true;
                cameraRelationS.IsCameraAudio = false;
                inCarVideoX.SetBackColor(actXKey, cameraRelationS.InstanceId, 0);
            
                currentChannelList.Add(cameraRelationS);

                // Four audio play modules with 1 are added, one for each CameraId 2 to 5, and
                // flagged as camera audio; AudioTest maps channels 11 to 14 onto these.
                for (int camId = 2; camId <= 5; camId++)
                {
                    ChannelWindowRelation audioRelation = new ChannelWindowRelation();
                    audioRelation.CameraId = camId;
                    audioRelation.IsCamera = false;
                    audioRelation.IsCameraAudio = true;
                    audioRelation.InstanceId = inCarVideoX.AddPlayModule(actXKey, 1, audioRelation.CameraId);
                    currentChannelList.Add(audioRelation);
                }
                // Three more play modules with 2 are added with CameraId 1 to 3 and neither flag
                // set; AudioTest maps channels 0 to 2 onto these.
                for (int loginId = 1; loginId <= 3; loginId++)
                {
                    ChannelWindowRelation loginRelation = new ChannelWindowRelation();
                    loginRelation.CameraId = loginId;
                    loginRelation.IsCamera = false;
                    loginRelation.IsCameraAudio = false;
                    loginRelation.InstanceId = inCarVideoX.AddPlayModule(actXKey, 2, loginRelation.CameraId);
                    currentChannelList.Add(loginRelation);
                }

                // カメラ1で、HDカメラ接続の場合は、Panoramaにセット
                if (isConnectVCF41P && cameraRelationS.CameraId == 1)
                {
                    // When Vcf41pMode is Panoramic, channel 1 is shown as Main_Partial through the
                    // overload that takes actXKey; any other mode is passed on as it stands.
                    if (Vcf41pMode == ViewAreaType.Panoramic)
                    {
                        SetCameraViewMode(actXKey, ViewAreaType.Main_Partial, 0, true);
                    }
                    else
                    {
                        SetCameraViewMode(Vcf41pMode, cameraRelationS.CameraId, 0);
                    }
                }
                else
                {
                    // Any other channel, or no isConnectVCF41P connection, resets the view to
                    // Normal.
                    SetCameraViewMode(actXKey, ViewAreaType.Normal, null, false);
                }

                // The camera instance is drawn into mainView at its current width and height.
                inCarVideoX.AddVideoWindow(actXKey, cameraRelationS.InstanceId, this.mainView.Handle,
                    this.mainView.Width, this.mainView.Height, -1, -1);

                // 5.OpenRTP3
                if (!inCarVideoX.OpenRTP3(actXKey, 5030, 32))
                {
                    // On failure the method returns with the rebuilt list in place but without
                    // updating isSimple or lastSimpleChannel and without notifying the GUI.
                    ICVApplication.AppLogger.Error(ResultCode.FailedStartLive.ToString());
                    return ResultCode.FailedStartLive;
                }

                // 6.RECフォーマット開始
                if (!inCarVideoX.VSStart(actXKey, 0))
                {
                    // Same early return if VSStart fails.
                    ICVApplication.AppLogger.Error(ResultCode.FailedStartLive.ToString());
                    return ResultCode.FailedStartLive;
                }

                // 7.AudioVolume(CH1のMute解除)
                inCarVideoX.SetAudioVolume(actXKey, 0, 0, 1);

                // Simple画面状態
                isSimple = true;

                // 最後に表示したカメラchをメンバに保持
                lastSimpleChannel = channelNumber;

                // The first successful switch clears beforeFirstShowFlag; later calls leave it
                // false.
                if (beforeFirstShowFlag)
                {
                    beforeFirstShowFlag = false;
                }
            }
            // The GUI is told the new channel only after the lock is released, and only on
            // success.
            GUINotify(NotifyCode.ChangeCameraChannel, new object[] { channelNumber, 0 });
            return ResultCode.Success;
        }

        /// <summary>
        /// Follows the same teardown and rebuild as ChangeLiveCameraToSimple; the differences are
        /// the view-mode step and the state recorded at the end.
        /// </summary>
        public override ResultCode ChangeLiveCameraToSingle(int channelNumber)
        {
            if (vpuVersion < VpuType.Ver25)
            {
                return ResultCode.NotSupportMethod;
            }

            // As in the Simple switch, with no live view running this is a no-op that returns
            // Success.
            if (!isStartLive)
            {
                return ResultCode.Success;
            }

            // Holds channelListLock for the whole rebuild, as the Simple switch does.
            lock (channelListLock)
            {
                // 1.RECフォーマットを停止
                inCarVideoX.VSStop(actXKey);

                // 2.クリア
                inCarVideoX.ClearImage(actXKey, 0);

                // 3.削除
                // camera
                foreach (ChannelWindowRelation relation in currentChannelList)
                {
                    // Only camera entries have video windows to remove.
                    if (relation.IsCamera)
                    {
                        inCarVideoX.RemoveVideoWindow(actXKey, relation.InstanceId);
                    }
                }
                // All play modules for 0 go, and currentChannelList is emptied before being
                // refilled.
                inCarVideoX.RemovePlayModule(actXKey, 0);
                currentChannelList.Clear();

                // ヒアリングにより、ここに統一
                VpuControlCommon.SetDecResolution(0, inCarVideoX, actXKey, viewQuality, frameRate, transInterval, false, this);

                // 4.再作成
                ChannelWindowRelation cameraRelationS = new ChannelWindowRelation();
                // The new camera instance's id is the one later attached to mainView.
                cameraRelationS.InstanceId = inCarVideoX.AddPlayModule(actXKey, 0, channelNumber);
                cameraRelationS.CameraId = channelNumber;
                cameraRelationS.IsCamera = true;
                cameraRelationS.IsCameraAudio = false;
                inCarVideoX.SetBackColor(actXKey, cameraRelationS.InstanceId, 0);

                currentChannelList.Add(cameraRelationS);

                // Same four camera-audio modules, CameraId 2 to 5, that AudioTest searches for
                // channels 11 to 14.
                for (int camId = 2; camId <= 5; camId++)
                {
                    ChannelWindowRelation audioRelation = new ChannelWindowRelation();
                    audioRelation.CameraId = camId;
                    audioRelation.IsCamera = false;
                    audioRelation.IsCameraAudio = true;
                    audioRelation.InstanceId = inCarVideoX.AddPlayModule(actXKey, 1, audioRelation.CameraId);
                    currentChannelList.Add(audioRelation);
                }
                // Same three non-audio modules, CameraId 1 to 3, used by AudioTest for channels 0
                // to 2.
                for (int loginId = 1; loginId <= 3; loginId++)
                {
                    ChannelWindowRelation loginRelation = new ChannelWindowRelation();
                    loginRelation.CameraId = loginId;
                    loginRelation.IsCamera = false;
                    loginRelation.IsCameraAudio = false;
                    loginRelation.InstanceId = inCarVideoX.AddPlayModule(actXKey, 2, loginRelation.CameraId);
                    currentChannelList.Add(loginRelation);
                }

                // Unlike the Simple switch, the stored Vcf41pMode is applied to any channel, and
                // nothing resets the view when isConnectVCF41P is false.
                if (isConnectVCF41P)
                {
                    SetCameraViewMode(Vcf41pMode, cameraRelationS.CameraId, 0);
                }

                // The camera instance is drawn into mainView at its current size.
                inCarVideoX.AddVideoWindow(actXKey, cameraRelationS.InstanceId, this.mainView.Handle,
                    this.mainView.Width, this.mainView.Height, -1, -1);

                // 5.OpenRTP3
                if (!inCarVideoX.OpenRTP3(actXKey, 5030, 32))
                {
                    // A failed OpenRTP3 returns before lastSingleViewChannel and lastViewMode are
                    // updated.
                    ICVApplication.AppLogger.Error(ResultCode.FailedStartLive.ToString());
                    return ResultCode.FailedStartLive;
                }

                // 6.RECフォーマット開始
                if (!inCarVideoX.VSStart(actXKey, 0))
                {
                    // A failed VSStart returns the same way, leaving the rebuilt list but not the
                    // recorded view state.
                    ICVApplication.AppLogger.Error(ResultCode.FailedStartLive.ToString());
                    return ResultCode.FailedStartLive;
                }

                // 7.AudioVolume(CH1のMute解除)
                inCarVideoX.SetAudioVolume(actXKey, 0, 0, 1);

                // 最後に表示したカメラchをメンバに保持
                lastSingleViewChannel = cameraRelationS.CameraId;
                // singleViewChangeへ更新
                lastViewMode = LastStandardViewMode.Single;
            }
            // Only a successful switch notifies the GUI; isSimple and beforeFirstShowFlag are not
            // touched by this method.
            GUINotify(NotifyCode.ChangeCameraChannel, new object[] { channelNumber, 0 });
            return ResultCode.Success;
        }
    }
}
