/*
 * These private converters copy recording-related settings from input setting objects into the
 * shared _vpuSettingData field of this partial class. Each one returns early when its input is
 * null. Otherwise it creates the target sub-object (OSDInfo, AudioAllocationInfo, DefaultInfo,
 * AdminSetInfo, RecordInfo or GPOInfo) if it is still null, then assigns each target field through
 * a convert helper that also receives the field's current value. The composite converters
 * convertRecAudioSetting, convertRecordingSettingsSetting and convertCameraSettingsSetting call
 * child converters in a fixed order, and several children share one target sub-object. Every
 * bool-returning method here returns true on each path that completes, and the composite callers
 * ignore those results.
 */
using System;

using Lorvolin.PRIVATRA.ICV.Mk25VpuSettingLibrary;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// Convert class of vpuSettingData
    /// </summary>
    public partial class VPUSettingConvert
    {
        /// <summary>
        /// OSDSettingの変換
        /// </summary>
        /// <param name="setting">OSDSetting</param>
        /// <returns></returns>
        private bool convertOsdSetting(OSDSetting setting)
        {
            // A null input leaves OSDInfo untouched and does not create it, so a null section
            // never produces an empty OSDInfo.
            if (setting == null) return true;

            // OSDInfo is created only on first need, so an existing instance and any fields this
            // method does not write keep their values.
            if (_vpuSettingData.OSDInfo == null)
                _vpuSettingData.OSDInfo = new OSDInfoVer25();

            // Five entries are scanned, and each entry's Id value picks the group of fields it
            // writes; Ids other than 1 and 2 are ignored. If two entries carry the same Id, the
            // later index overwrites the earlier one's results. A null Id value compares unequal
            // to both 1 and 2 through lifted int? equality, so that entry is skipped.
            for(int i=0; i<5; ++i)
            {
                // ICVボタンの表示位置およびフロント表示有無設定
                if (1 == ((SettingValue<int?>)setting[i].Id).Value)
                {
                    // Only entries with Id 1 set DisplayPosition; convertDisplayPosition gets the
                    // entry's Pos together with the stored position.
                    _vpuSettingData.OSDInfo.DisplayPosition = convertDisplayPosition(setting[i].Pos, _vpuSettingData.OSDInfo.DisplayPosition);
                    // Date, Trigger and Field are passed to convertSwitchValue as strings through
                    // ToString(), and the results go to the Front switch fields.
                    _vpuSettingData.OSDInfo.OsdTimeFrontSwitch = convertSwitchValue(setting[i].Date.ToString(), _vpuSettingData.OSDInfo.OsdTimeFrontSwitch);
                    _vpuSettingData.OSDInfo.OsdTriggerFrontSwitch = convertSwitchValue(setting[i].Trigger.ToString(), _vpuSettingData.OSDInfo.OsdTriggerFrontSwitch);
                    _vpuSettingData.OSDInfo.OsdVehicleIDFrontSwitch = convertSwitchValue(setting[i].Field.ToString(), _vpuSettingData.OSDInfo.OsdVehicleIDFrontSwitch);
                }
                else if (2 == ((SettingValue<int?>)setting[i].Id).Value)
                {
                    // An entry with Id 2 writes the same three flags into the Other switch fields
                    // and leaves DisplayPosition alone.
                    _vpuSettingData.OSDInfo.OsdTimeOtherSwitch = convertSwitchValue(setting[i].Date.ToString(), _vpuSettingData.OSDInfo.OsdTimeOtherSwitch);
                    _vpuSettingData.OSDInfo.OsdTriggerOtherSwitch = convertSwitchValue(setting[i].Trigger.ToString(), _vpuSettingData.OSDInfo.OsdTriggerOtherSwitch);
                    _vpuSettingData.OSDInfo.OsdVehicleIDOtherSwitch = convertSwitchValue(setting[i].Field.ToString(), _vpuSettingData.OSDInfo.OsdVehicleIDOtherSwitch);
                }
            }

            return true;
        }

        /// <summary>
        /// AudioInSettingの変換
        /// </summary>
        /// <param name="setting">AudioInSetting</param>
        /// <returns></returns>
        private bool convertAudioInSetting(AudioInSetting setting)
        {
            // A null input returns before AudioAllocationInfo is created.
            if (setting == null) return true;
            if (_vpuSettingData.AudioAllocationInfo == null)
            {
                // A new instance is made only when none exists, so AudioSelect slots not matched
                // below keep their earlier values.
                _vpuSettingData.AudioAllocationInfo = new AudioAllocationInfoVer25();
            }

            // The AudioSelect slot is chosen by the entry's Id, not by its position i, so entries
            // may arrive in any order. For example, setting[0] with Id 3 writes AudioSelect[2].
            // Ids outside 1 to 3 change nothing.
            for (int i = 0; i < 3; ++i)
            {
                if (1 == ((SettingValue<int?>)setting[i].Id).Value)
                {
                    // Sw is converted through its string form, and the result replaces slot 0.
                    _vpuSettingData.AudioAllocationInfo.AudioSelect[0] = convertSwitchValue(setting[i].Sw.ToString(), _vpuSettingData.AudioAllocationInfo.AudioSelect[0]);
                }
                else if (2 == ((SettingValue<int?>)setting[i].Id).Value)
                {
                    _vpuSettingData.AudioAllocationInfo.AudioSelect[1] = convertSwitchValue(setting[i].Sw.ToString(), _vpuSettingData.AudioAllocationInfo.AudioSelect[1]);
                }
                else if (3 == ((SettingValue<int?>)setting[i].Id).Value)
                {
                    _vpuSettingData.AudioAllocationInfo.AudioSelect[2] = convertSwitchValue(setting[i].Sw.ToString(), _vpuSettingData.AudioAllocationInfo.AudioSelect[2]);
                }
            }

            return true;
        }

        /// <summary>
        /// RecAudioSettingの変換
        /// </summary>
        /// <param name="setting">RecAudioSetting</param>
        /// <returns></returns>
        private bool convertRecAudioSetting(RecAudioSetting setting)
        {
            // Two child converters both write DefaultInfo, and whichever receives a non-null input
            // first creates it. A null child section is skipped by that child's own check.
            if (setting == null) return true;
            convertRecACam(setting.RecACam);
            convertRecAAudio(setting.RecAAudio);
            return true;
        }

        /// <summary>
        /// RecACamSettingの変換
        /// </summary>
        /// <param name="setting">RecACamSetting</param>
        /// <returns></returns>
        private bool convertRecACam(RecACamSetting setting)
        {
            // A null input returns before DefaultInfo is created.
            if (setting == null) return true;
            if (_vpuSettingData.DefaultInfo == null)
            {
                // DefaultInfo is shared with convertRecAAudio, so it is created here only if that
                // method has not already done it.
                _vpuSettingData.DefaultInfo = new DefaultInfoVer25();
            }

            // Four entries are scanned, and null entries are skipped. Ids 2 to 5 map to
            // CameraRec[0] to CameraRec[3], offset by two: an entry with Id 2 writes CameraRec[0].
            // Id 1 and any other value are ignored.
            for (int i = 0; i < 4; ++i)
            {
                if (setting[i] == null) continue;
                // カメラ1～4の撮影初期値設定
                if (2 == ((SettingValue<int?>)setting[i].Id).Value)
                {
                    // CaLast goes to convertInitSwitchValue as it is, without ToString(), and the
                    // result replaces the stored camera default.
                    _vpuSettingData.DefaultInfo.CameraRec[0] = convertInitSwitchValue(setting[i].CaLast, _vpuSettingData.DefaultInfo.CameraRec[0]);
                }
                else if (3 == ((SettingValue<int?>)setting[i].Id).Value)
                {
                    _vpuSettingData.DefaultInfo.CameraRec[1] = convertInitSwitchValue(setting[i].CaLast, _vpuSettingData.DefaultInfo.CameraRec[1]);
                }
                else if (4 == ((SettingValue<int?>)setting[i].Id).Value)
                {
                    _vpuSettingData.DefaultInfo.CameraRec[2] = convertInitSwitchValue(setting[i].CaLast, _vpuSettingData.DefaultInfo.CameraRec[2]);
                }
                else if (5 == ((SettingValue<int?>)setting[i].Id).Value)
                {
                    _vpuSettingData.DefaultInfo.CameraRec[3] = convertInitSwitchValue(setting[i].CaLast, _vpuSettingData.DefaultInfo.CameraRec[3]);
                }
            }
            return true;
        }

        /// <summary>
        /// RecAAudioSettingの変換
        /// </summary>
        /// <param name="setting">RecAAudioSetting</param>
        /// <returns></returns>
        private bool convertRecAAudio(RecAAudioSetting setting)
        {
            // A null input leaves DefaultInfo as it is.
            if (setting == null) return true;
            if (_vpuSettingData.DefaultInfo == null)
            {
                _vpuSettingData.DefaultInfo = new DefaultInfoVer25();
            }

            // Three entries are scanned, and null entries are skipped. Unlike the camera mapping,
            // Ids 1 to 3 map to AudioRec[0] to AudioRec[2] with an offset of one, so Id 1 writes
            // AudioRec[0].
            for (int i = 0; i < 3; ++i)
            {
                if (setting[i] == null) continue;
                // 音声1～3の撮影初期値設定
                if (1 == ((SettingValue<int?>)setting[i].Id).Value)
                {
                    // The same convertInitSwitchValue helper as for cameras turns CaLast into the
                    // stored audio default.
                    _vpuSettingData.DefaultInfo.AudioRec[0] = convertInitSwitchValue(setting[i].CaLast, _vpuSettingData.DefaultInfo.AudioRec[0]);
                }
                else if (2 == ((SettingValue<int?>)setting[i].Id).Value)
                {
                    _vpuSettingData.DefaultInfo.AudioRec[1] = convertInitSwitchValue(setting[i].CaLast, _vpuSettingData.DefaultInfo.AudioRec[1]);
                }
                else if (3 == ((SettingValue<int?>)setting[i].Id).Value)
                {
                    _vpuSettingData.DefaultInfo.AudioRec[2] = convertInitSwitchValue(setting[i].CaLast, _vpuSettingData.DefaultInfo.AudioRec[2]);
                }
            }
            return true;
        }

        /// <summary>
        /// RecordingSettingsSettingの変換
        /// </summary>
        /// <param name="setting">RecordingSettingsSetting</param>
        /// <returns></returns>
        private bool convertRecordingSettingsSetting(RecordingSettingsSetting setting)
        {
            // The fourteen child converters run in this order. Most of them write RecordInfo, and
            // the first one that gets a non-null input creates it. AutoPowerOff writes
            // AdminSetInfo and GPOSettings writes GPOInfo. The PowerOnRestore and Scramble
            // converters have empty bodies, so those sections have no effect.
            if (setting == null) return true;
            convertRecAutoPowerOffSetting(setting.AutoPowerOff);
            convertPowerOnRecSetting(setting.PowerOnRec);
            convertPowerOnRestoreSetting(setting.PowerOnRestore);
            convertRecOperationSetting(setting.RecOperation);
            convertRecContinueTimeSetting(setting.RecContinueTime);
            convertPreRecSetting(setting.PreRec);
            convertPostRecSetting(setting.PostRec);
            convertBackgroundRecModeSetting(setting.BackgroundRecMode);
            convertScrambleSetting(setting.Scramble);
            convertGpoSetting(setting.GPOSettings);
            convertClassifySetting(setting.Classify);
            convertRecordByGsensorSetting(setting.RecordByGsensor);
            convertFCamOnlyRecStopSetting(setting.FCamOnlyRecStop);
            convertFCamRecAudioInSetting(setting.FCamRecAudioIn);
            return true;
        }

        /// <summary>
        /// RecAutoPowerOffSettingの変換
        /// </summary>
        /// <param name="setting">RecAutoPowerOffSetting</param>
        /// <returns></returns>
        private bool convertRecAutoPowerOffSetting(RecAutoPowerOffSetting setting)
        {
            // A null input returns before AdminSetInfo is created, and the stored PowerOffTime
            // stays as it is.
            if (setting == null) return true;
            if (_vpuSettingData.AdminSetInfo == null)
            {
                _vpuSettingData.AdminSetInfo = new AdminSetInfoVer25();
            }
            // 電源OFFまでの時間
            _vpuSettingData.AdminSetInfo.PowerOffTime = convertRecAutoPowerOff(setting.Value, _vpuSettingData.AdminSetInfo.PowerOffTime);
            return true;
        }

        /// <summary>
        /// PowerOnRecSettingの変換
        /// </summary>
        /// <param name="setting">PowerOnRecSetting</param>
        /// <returns></returns>
        private bool convertPowerOnRecSetting(PowerOnRecSetting setting)
        {
            // A null input skips this step, and RecordInfo is neither created nor changed.
            if (setting == null) return true;
            if (_vpuSettingData.RecordInfo == null)
            {
                _vpuSettingData.RecordInfo = new RecordInfoVer25();
            }
            // 起動時の撮影開始
            _vpuSettingData.RecordInfo.PowerOnRecord = convertSwitchValue(setting.Sw.ToString(), _vpuSettingData.RecordInfo.PowerOnRecord);
            return true;
        }

        /// <summary>
        /// PowerOnRestoreSettingの変換
        /// </summary>
        /// <param name="setting">PowerOnRestoreSetting</param>
        /// <returns></returns>
        private bool convertPowerOnRestoreSetting(PowerOnRestoreSetting setting)
        {
            // The body ignores its input even when it is non-null, so no target field is written
            // for this section.
            return true;
        }

        /// <summary>
        /// RecOperationSettingの変換
        /// </summary>
        /// <param name="setting">RecOperationSetting</param>
        /// <returns></returns>
        private bool convertRecOperationSetting(RecOperationSetting setting)
        {
            // A null input returns before RecordInfo is created.
            if (setting == null) return true;
            if (_vpuSettingData.RecordInfo == null)
            {
                _vpuSettingData.RecordInfo = new RecordInfoVer25();
            }

            // Flags are looked up in setting.Value by key and cast to SettingValue<bool?>, so they
            // reach convertSwitchValue as bool? values rather than strings. Each key's number is
            // one more than the array index: "c1rec" writes RecChannelSelectCamera[0] and "c5rec"
            // writes index 4.
            _vpuSettingData.RecordInfo.RecChannelSelectCamera[0] = convertSwitchValue(((SettingValue<bool?>)setting.Value["c1rec"]).Value, _vpuSettingData.RecordInfo.RecChannelSelectCamera[0]);
            _vpuSettingData.RecordInfo.RecChannelSelectCamera[1] = convertSwitchValue(((SettingValue<bool?>)setting.Value["c2rec"]).Value, _vpuSettingData.RecordInfo.RecChannelSelectCamera[1]);
            _vpuSettingData.RecordInfo.RecChannelSelectCamera[2] = convertSwitchValue(((SettingValue<bool?>)setting.Value["c3rec"]).Value, _vpuSettingData.RecordInfo.RecChannelSelectCamera[2]);
            _vpuSettingData.RecordInfo.RecChannelSelectCamera[3] = convertSwitchValue(((SettingValue<bool?>)setting.Value["c4rec"]).Value, _vpuSettingData.RecordInfo.RecChannelSelectCamera[3]);
            _vpuSettingData.RecordInfo.RecChannelSelectCamera[4] = convertSwitchValue(((SettingValue<bool?>)setting.Value["c5rec"]).Value, _vpuSettingData.RecordInfo.RecChannelSelectCamera[4]);
            // The audio keys "a1rec" to "a3rec" fill RecChannelSelectAudio[0] to [2] in the same
            // way.
            _vpuSettingData.RecordInfo.RecChannelSelectAudio[0] = convertSwitchValue(((SettingValue<bool?>)setting.Value["a1rec"]).Value, _vpuSettingData.RecordInfo.RecChannelSelectAudio[0]);
            _vpuSettingData.RecordInfo.RecChannelSelectAudio[1] = convertSwitchValue(((SettingValue<bool?>)setting.Value["a2rec"]).Value, _vpuSettingData.RecordInfo.RecChannelSelectAudio[1]);
            _vpuSettingData.RecordInfo.RecChannelSelectAudio[2] = convertSwitchValue(((SettingValue<bool?>)setting.Value["a3rec"]).Value, _vpuSettingData.RecordInfo.RecChannelSelectAudio[2]);
            return true;
        }

        /// <summary>
        /// RecContinueTimeSettingの変換
        /// </summary>
        /// <param name="setting">RecContinueTimeSetting</param>
        /// <returns></returns>
        private bool convertRecContinueTimeSetting(RecContinueTimeSetting setting)
        {
            // A null input leaves RecordTime and RecordInfo as they are.
            if (setting == null) return true;
            if (_vpuSettingData.RecordInfo == null)
            {
                _vpuSettingData.RecordInfo = new RecordInfoVer25();
            }
            // convertRecContinueTime receives the raw setting.Value and the stored RecordTime.
            _vpuSettingData.RecordInfo.RecordTime = convertRecContinueTime(setting.Value, _vpuSettingData.RecordInfo.RecordTime);
            return true;
        }

        /// <summary>
        /// PreRecSettingの変換
        /// </summary>
        /// <param name="setting">PreRecSetting</param>
        /// <returns></returns>
        private bool convertPreRecSetting(PreRecSetting setting)
        {
            // A null input returns before RecordInfo is created.
            if (setting == null) return true;
            if (_vpuSettingData.RecordInfo == null)
            {
                _vpuSettingData.RecordInfo = new RecordInfoVer25();
            }

            // Video and Audio are converted separately. convertRecSettingVideo and
            // convertRecSettingAudio are the same helpers that convertPostRecSetting uses for the
            // post-record times.
            _vpuSettingData.RecordInfo.VideoPreRecordTime = convertRecSettingVideo(setting.Video, _vpuSettingData.RecordInfo.VideoPreRecordTime);
            _vpuSettingData.RecordInfo.AudioPreRecordTime = convertRecSettingAudio(setting.Audio, _vpuSettingData.RecordInfo.AudioPreRecordTime);
            return true;
        }

        /// <summary>
        /// PostRecSettingの変換
        /// </summary>
        /// <param name="setting">PostRecSetting</param>
        private void convertPostRecSetting(PostRecSetting setting)
        {
            // This method returns void instead of bool, and a null input leaves RecordInfo
            // uncreated.
            if (setting == null) return;
            if (_vpuSettingData.RecordInfo == null)
            {
                _vpuSettingData.RecordInfo = new RecordInfoVer25();
            }

            // The post-record times are written through the same video and audio helpers as the
            // pre-record times above.
            _vpuSettingData.RecordInfo.VideoPostRecordTime = convertRecSettingVideo(setting.Video, _vpuSettingData.RecordInfo.VideoPostRecordTime);
            _vpuSettingData.RecordInfo.AudioPostRecordTime = convertRecSettingAudio(setting.Audio, _vpuSettingData.RecordInfo.AudioPostRecordTime);
        }

        /// <summary>
        /// BackgroundRecModeSettingの変換
        /// </summary>
        /// <param name="setting">BackgroundRecModeSetting</param>
        private void convertBackgroundRecModeSetting(BackgroundRecModeSetting setting)
        {
            // A null input returns before RecordInfo is created.
            if (setting == null) return;
            if (_vpuSettingData.RecordInfo == null)
            {
                _vpuSettingData.RecordInfo = new RecordInfoVer25();
            }

            // The background recording mode comes from Slot in string form through convertRecMode.
            _vpuSettingData.RecordInfo.BackgroundRecMod = convertRecMode(setting.Slot.ToString(), 
                                                                _vpuSettingData.RecordInfo.BackgroundRecMod);
            // The keys are the same "c1rec" to "c5rec" and "a1rec" to "a3rec" that
            // convertRecOperationSetting reads, but they write the Background arrays. The mapping
            // is the same: key number minus one gives the index.
            _vpuSettingData.RecordInfo.BackgroundChannelSelectCamera[0] = convertSwitchValue(((SettingValue<bool?>)setting.Value["c1rec"]).Value, 
                                                                _vpuSettingData.RecordInfo.BackgroundChannelSelectCamera[0]);
            _vpuSettingData.RecordInfo.BackgroundChannelSelectCamera[1] = convertSwitchValue(((SettingValue<bool?>)setting.Value["c2rec"]).Value, 
                                                                _vpuSettingData.RecordInfo.BackgroundChannelSelectCamera[1]);
            _vpuSettingData.RecordInfo.BackgroundChannelSelectCamera[2] = convertSwitchValue(((SettingValue<bool?>)setting.Value["c3rec"]).Value, 
                                                                _vpuSettingData.RecordInfo.BackgroundChannelSelectCamera[2]);
            _vpuSettingData.RecordInfo.BackgroundChannelSelectCamera[3] = convertSwitchValue(((SettingValue<bool?>)setting.Value["c4rec"]).Value, 
                                                                _vpuSettingData.RecordInfo.BackgroundChannelSelectCamera[3]);
            _vpuSettingData.RecordInfo.BackgroundChannelSelectCamera[4] = convertSwitchValue(((SettingValue<bool?>)setting.Value["c5rec"]).Value, 
                                                                _vpuSettingData.RecordInfo.BackgroundChannelSelectCamera[4]);
            _vpuSettingData.RecordInfo.BackgroundChannelSelectAudio[0] = convertSwitchValue(((SettingValue<bool?>)setting.Value["a1rec"]).Value, 
                                                                _vpuSettingData.RecordInfo.BackgroundChannelSelectAudio[0]);
            _vpuSettingData.RecordInfo.BackgroundChannelSelectAudio[1] = convertSwitchValue(((SettingValue<bool?>)setting.Value["a2rec"]).Value, 
                                                                _vpuSettingData.RecordInfo.BackgroundChannelSelectAudio[1]);
            _vpuSettingData.RecordInfo.BackgroundChannelSelectAudio[2] = convertSwitchValue(((SettingValue<bool?>)setting.Value["a3rec"]).Value, 
                                                                _vpuSettingData.RecordInfo.BackgroundChannelSelectAudio[2]);
            // Camera-audio flags come from a separate dictionary, CAudioValue, keyed "x2rec" to
            // "x5rec". These are offset by two, so "x2rec" writes
            // BackgroundChannelSelectCameraAudio[0] and "x5rec" writes index 3. No "x1rec" key is
            // read.
            _vpuSettingData.RecordInfo.BackgroundChannelSelectCameraAudio[0] = convertSwitchValue(((SettingValue<bool?>)setting.CAudioValue["x2rec"]).Value, 
                                                                _vpuSettingData.RecordInfo.BackgroundChannelSelectCameraAudio[0]);
            _vpuSettingData.RecordInfo.BackgroundChannelSelectCameraAudio[1] = convertSwitchValue(((SettingValue<bool?>)setting.CAudioValue["x3rec"]).Value, 
                                                                _vpuSettingData.RecordInfo.BackgroundChannelSelectCameraAudio[1]);
            _vpuSettingData.RecordInfo.BackgroundChannelSelectCameraAudio[2] = convertSwitchValue(((SettingValue<bool?>)setting.CAudioValue["x4rec"]).Value, 
                                                                _vpuSettingData.RecordInfo.BackgroundChannelSelectCameraAudio[2]);
            _vpuSettingData.RecordInfo.BackgroundChannelSelectCameraAudio[3] = convertSwitchValue(((SettingValue<bool?>)setting.CAudioValue["x5rec"]).Value, 
                                                                _vpuSettingData.RecordInfo.BackgroundChannelSelectCameraAudio[3]);
        }

        /// <summary>
        /// ScrambleSettingの変換
        /// </summary>
        /// <param name="setting">ScrambleSetting</param>
        /// <returns></returns>
        private bool convertScrambleSetting(ScrambleSetting setting)
        {
            // The body ignores its input, so scramble settings never reach _vpuSettingData.
            return true;
        }

        /// <summary>
        /// GPOSettingsSettingの変換
        /// </summary>
        /// <param name="setting">GPOSettingsSetting</param>
        /// <returns></returns>
        private bool convertGpoSetting(GPOSettingsSetting setting)
        {
            // A null input returns before GPOInfo is created.
            if (setting == null) return true;
            if (_vpuSettingData.GPOInfo == null)
            {
                _vpuSettingData.GPOInfo = new GPOInfoVer25();
            }

            // Three entries are read from setting.GPO, and each writes the GPO slot given by its
            // own Id minus one. For example, Id 1 writes GetGPO(0) and Id 3 writes GetGPO(2),
            // whatever the entry's position. A null Id value makes .Value throw
            // InvalidOperationException, so every entry must carry an Id.
            for (int i = 0; i < 3; ++i)
            {
                int index = ((SettingValue<int?>)setting.GPO[i].Id).Value.Value - 1;
                // convertGPOSignal receives the whole GPO entry, not a single field, together with
                // the slot's current Signal.
                _vpuSettingData.GPOInfo.GetGPO(index).Signal = convertGPOSignal(setting.GPO[i], _vpuSettingData.GPOInfo.GetGPO(index).Signal);
            }
            return true;
        }

        /// <summary>
        /// ClassifySettingの変換
        /// </summary>
        /// <param name="setting">ClassifySetting</param>
        private void convertClassifySetting(ClassifySetting setting)
        {
            // A null input returns without creating RecordInfo.
            if (setting == null) return;

            if (_vpuSettingData.RecordInfo == null)
            {
                _vpuSettingData.RecordInfo = new RecordInfoVer25();
            }
            // convertForceClassifyType converts the raw setting.Value, and the stored
            // ForceClassify is passed along with it.
            _vpuSettingData.RecordInfo.ForceClassify = convertForceClassifyType(setting.Value, _vpuSettingData.RecordInfo.ForceClassify);
        }

        /// <summary>
        /// RecordByGsensorSettingの変換
        /// </summary>
        /// <param name="setting">RecordByGsensorSetting</param>
        /// <returns></returns>
        private bool convertRecordByGsensorSetting(RecordByGsensorSetting setting)
        {
            // A null input leaves RecordInfo uncreated.
            if (setting == null) return true;
            if (_vpuSettingData.RecordInfo == null)
            {
                _vpuSettingData.RecordInfo = new RecordInfoVer25();
            }

            // The G-sensor switch is converted from the string form of Sw.
            _vpuSettingData.RecordInfo.RecordByGsensor = convertSwitchValue(setting.Sw.ToString(), _vpuSettingData.RecordInfo.RecordByGsensor);
            return true;
        }

        /// <summary>
        /// FCamOnlyRecStopSettingの変換
        /// </summary>
        /// <param name="setting">FCamOnlyRecStopSetting</param>
        private void convertFCamOnlyRecStopSetting(FCamOnlyRecStopSetting setting)
        {
            // A null input returns without touching RecordInfo.
            if (setting == null) return;

            if (_vpuSettingData.RecordInfo == null)
            {
                _vpuSettingData.RecordInfo = new RecordInfoVer25();
            }
            // FCamOnlyRecStop is converted from the string form of Sw, like the other
            // single-switch settings.
            _vpuSettingData.RecordInfo.FCamOnlyRecStop = convertSwitchValue(setting.Sw.ToString(), _vpuSettingData.RecordInfo.FCamOnlyRecStop);
        }

        /// <summary>
        /// FCamRecAudioInSettingの変換
        /// </summary>
        /// <param name="setting">FCamRecAudioInSetting</param>
        private void convertFCamRecAudioInSetting(FCamRecAudioInSetting setting)
        {
            // A null input returns before RecordInfo is created.
            if (setting == null) return;

            if (_vpuSettingData.RecordInfo == null)
            {
                _vpuSettingData.RecordInfo = new RecordInfoVer25();
            }

            // Main and Sub go through the same convertFCamRecAudioIn helper, and each is paired
            // with its own stored field.
            _vpuSettingData.RecordInfo.FCamRecAudioInMain = convertFCamRecAudioIn(setting.Main, _vpuSettingData.RecordInfo.FCamRecAudioInMain);
            _vpuSettingData.RecordInfo.FCamRecAudioInSub = convertFCamRecAudioIn(setting.Sub, _vpuSettingData.RecordInfo.FCamRecAudioInSub);

        }

        /// <summary>
        /// CameraSettingsSettingの変換
        /// </summary>
        /// <param name="setting">CameraSettingsSetting</param>
        /// <returns></returns>
        private bool convertCameraSettingsSetting(CameraSettingsSetting setting)
        {
            // Only the CH part of the camera settings is forwarded here, to convertChSetting.
            if (setting == null) return true;
            convertChSetting(setting.CH);
            return true;
        }

    }
}
