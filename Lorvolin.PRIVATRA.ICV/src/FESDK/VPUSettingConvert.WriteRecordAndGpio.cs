/*
 * Translates the Ver25 recording, GPO and GPI info objects into the shared _vpuSetting tree of
 * Mk25 library setting objects. The recording and GPO converters call createRecordingSetting,
 * create any missing sub-objects, and then overwrite fields in place. Values these two converters
 * do not touch survive from earlier work on _vpuSetting. The GPI converter instead builds fresh
 * trigger objects and replaces TriggerSettings and SpeedTriggerSettings whole. Several branches
 * depend on the number returned by Big.DataOperation.CmpV30Control, which decides whether slot
 * values are reset, camera-audio and front-camera audio-in fields are written, and how a combined
 * record/streaming output is set. Each converter returns true when it finishes; failures surface
 * as exceptions from Enum.Parse, indexing, casts or the channel-count check.
 */
using System;
using Big = Lorvolin.PRIVATRA.ICV.Mk25VpuSettingLibrary;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// VPUSetting Converter
    /// </summary>
    public partial class VPUSettingConvert    {
        #region private fanction

        /// <summary>
        /// Convert RecordInfoVer25 to VPUSetting recording setting
        /// </summary>
        /// <param name="info">RecordInfoVer25 object</param>
        /// <returns>true: Success</returns>
        private bool convertRecordInfoVer25(RecordInfoVer25 info)
        {

            // Everything below dereferences _vpuSetting.RecordingSettings, so that object must
            // exist once this call returns and before any sub-setting is checked.
            createRecordingSetting();

            // Need to create instance 27/11/2019
            if (null == _vpuSetting.RecordingSettings.PreRec)
            {
                // Sub-settings are created only when absent. An existing object is reused and only
                // has its fields overwritten, so any field this method does not assign keeps the
                // value it had before the call.
                _vpuSetting.RecordingSettings.PreRec = new Big.PreRecSetting();
            }
            // Need to create instance 27/11/2019
            if (null == _vpuSetting.RecordingSettings.PostRec)
            {
                _vpuSetting.RecordingSettings.PostRec = new Big.PostRecSetting();
            }
            // Need to create instance 02/11/2019
            if (null == _vpuSetting.RecordingSettings.RecContinueTime)
            {
                _vpuSetting.RecordingSettings.RecContinueTime = new Big.RecContinueTimeSetting();
            }
            // Need to create instance 29/10/2019
            if (null == _vpuSetting.RecordingSettings.BackgroundRecMode)
            {
                _vpuSetting.RecordingSettings.BackgroundRecMode = new Big.BackgroundRecModeSetting();
            }
            // Need to create instance 2019/11/10
            if (null == _vpuSetting.RecordingSettings.PowerOnRec)
            {
                _vpuSetting.RecordingSettings.PowerOnRec = new Big.PowerOnRecSetting();
            }
            // Need to create instance 2019/11/10
            if (null == _vpuSetting.RecordingSettings.RecOperation)
            {
                _vpuSetting.RecordingSettings.RecOperation = new Big.RecOperationSetting();
            }
            // Need to create instance 2019/11/10
            if (null == _vpuSetting.RecordingSettings.Classify)
            {
                _vpuSetting.RecordingSettings.Classify = new Big.ClassifySetting();
            }
            // Need to create instance 05/12/2019
            if (null == _vpuSetting.RecordingSettings.RecordByGsensor)
            {
                _vpuSetting.RecordingSettings.RecordByGsensor = new Big.RecordByGsensorSetting();
            }
            // Need to create instance 05/12/2019
            if (null == _vpuSetting.RecordingSettings.FCamOnlyRecStop)
            {
                _vpuSetting.RecordingSettings.FCamOnlyRecStop = new Big.FCamOnlyRecStopSetting();
            }
            
            // Make preRec setting
            _vpuSetting.RecordingSettings.PreRec.Video = (Big.RecVideo)Enum.Parse(typeof(Big.RecVideo), convertEnumString(info.VideoPreRecordTime));
            // Together with the PreRec.Video assignment above, the four pre/post-record times pass
            // through convertEnumString and Enum.Parse. Enum.Parse matches member names
            // case-sensitively and throws ArgumentException when nothing matches. Such an
            // exception leaves the method part-way, with the earlier fields already written.
            _vpuSetting.RecordingSettings.PostRec.Video = (Big.RecVideo)Enum.Parse(typeof(Big.RecVideo), convertEnumString(info.VideoPostRecordTime));
            _vpuSetting.RecordingSettings.PreRec.Audio = (Big.RecAudio)Enum.Parse(typeof(Big.RecAudio), convertEnumString(info.AudioPreRecordTime));
            _vpuSetting.RecordingSettings.PostRec.Audio = (Big.RecAudio)Enum.Parse(typeof(Big.RecAudio), convertEnumString(info.AudioPostRecordTime));

            // A RecordTime of 0 is never parsed and maps straight to ToRecordSwitchOn. Any other
            // value must convert to a valid Big.RecContinue member name.
            _vpuSetting.RecordingSettings.RecContinueTime.Value = (0 == info.RecordTime) ? Big.RecContinue.ToRecordSwitchOn : (Big.RecContinue)Enum.Parse(typeof(Big.RecContinue), convertEnumString(info.RecordTime));
            // This runs after the assignment above and can only overwrite its result. For example,
            // with CmpV30Control returning 5 and RecordTime equal to 0x5A0, the value ends as
            // ToRecordSwitchOn. From 8 upward the parsed value stays.
            if ((8 > Big.DataOperation.CmpV30Control()) && (0x5A0 == info.RecordTime)) // Compare in Hex
            {
                _vpuSetting.RecordingSettings.RecContinueTime.Value = Big.RecContinue.ToRecordSwitchOn;
            }

            // The slot comes from convertRecSlot and may be changed by the version check that
            // follows.
            _vpuSetting.RecordingSettings.BackgroundRecMode.Slot.Value = convertRecSlot(info.BackgroundRecMod);
            // Ver20 12/03/2019
            if (2 > Big.DataOperation.CmpV30Control())
            {
                // 12/03/2019
                // VpuVersion 1.5 and 1.8 do not support 30 minutes.
                if (3 == _vpuSetting.RecordingSettings.BackgroundRecMode.Slot.Value)
                {
                    // Example: convertRecSlot yielding 3 while CmpV30Control returns 1 leaves slot
                    // 0. Any other slot value, or a result of 2 or more, passes through unchanged.
                    _vpuSetting.RecordingSettings.BackgroundRecMode.Slot.Value = 0;
                }
            }

            // PowerOnRecord, like every on/off flag in this file, goes through convertOnOff before
            // SetValue.
            _vpuSetting.RecordingSettings.PowerOnRec.Sw.SetValue(convertOnOff(info.PowerOnRecord));

            // Camera index i maps to key "c(i+1)rec", so index 0 sets c1rec and index 4 sets
            // c5rec. RecChannelSelectCamera must therefore hold at least five entries and
            // RecChannelSelectAudio at least three; further entries are not read.
            _vpuSetting.RecordingSettings.RecOperation.Value["c1rec"].SetValue(convertOnOff(info.RecChannelSelectCamera[0]));
            _vpuSetting.RecordingSettings.RecOperation.Value["c2rec"].SetValue(convertOnOff(info.RecChannelSelectCamera[1]));
            _vpuSetting.RecordingSettings.RecOperation.Value["c3rec"].SetValue(convertOnOff(info.RecChannelSelectCamera[2]));
            _vpuSetting.RecordingSettings.RecOperation.Value["c4rec"].SetValue(convertOnOff(info.RecChannelSelectCamera[3]));
            _vpuSetting.RecordingSettings.RecOperation.Value["c5rec"].SetValue(convertOnOff(info.RecChannelSelectCamera[4]));
            _vpuSetting.RecordingSettings.RecOperation.Value["a1rec"].SetValue(convertOnOff(info.RecChannelSelectAudio[0]));
            _vpuSetting.RecordingSettings.RecOperation.Value["a2rec"].SetValue(convertOnOff(info.RecChannelSelectAudio[1]));
            _vpuSetting.RecordingSettings.RecOperation.Value["a3rec"].SetValue(convertOnOff(info.RecChannelSelectAudio[2]));

            // Background channels use the same key scheme and the same minimum sizes as the
            // recording channels above. They are written into BackgroundRecMode.Value instead of
            // RecOperation.Value.
            _vpuSetting.RecordingSettings.BackgroundRecMode.Value["c1rec"].SetValue(convertOnOff(info.BackgroundChannelSelectCamera[0]));
            _vpuSetting.RecordingSettings.BackgroundRecMode.Value["c2rec"].SetValue(convertOnOff(info.BackgroundChannelSelectCamera[1]));
            _vpuSetting.RecordingSettings.BackgroundRecMode.Value["c3rec"].SetValue(convertOnOff(info.BackgroundChannelSelectCamera[2]));
            _vpuSetting.RecordingSettings.BackgroundRecMode.Value["c4rec"].SetValue(convertOnOff(info.BackgroundChannelSelectCamera[3]));
            _vpuSetting.RecordingSettings.BackgroundRecMode.Value["c5rec"].SetValue(convertOnOff(info.BackgroundChannelSelectCamera[4]));
            _vpuSetting.RecordingSettings.BackgroundRecMode.Value["a1rec"].SetValue(convertOnOff(info.BackgroundChannelSelectAudio[0]));
            _vpuSetting.RecordingSettings.BackgroundRecMode.Value["a2rec"].SetValue(convertOnOff(info.BackgroundChannelSelectAudio[1]));
            _vpuSetting.RecordingSettings.BackgroundRecMode.Value["a3rec"].SetValue(convertOnOff(info.BackgroundChannelSelectAudio[2]));
            
            // 21/11/2019
            if ( 2 <= Big.DataOperation.CmpV30Control())
            {
                // Camera-audio keys start at "x2rec", so entry 0 of
                // BackgroundChannelSelectCameraAudio sets x2rec and entry 3 sets x5rec; four
                // entries are needed. When CmpV30Control returns below 2, the CAudioValue entries
                // are left as they were.
                _vpuSetting.RecordingSettings.BackgroundRecMode.CAudioValue["x2rec"].SetValue(convertOnOff(info.BackgroundChannelSelectCameraAudio[0]));
                _vpuSetting.RecordingSettings.BackgroundRecMode.CAudioValue["x3rec"].SetValue(convertOnOff(info.BackgroundChannelSelectCameraAudio[1]));
                _vpuSetting.RecordingSettings.BackgroundRecMode.CAudioValue["x4rec"].SetValue(convertOnOff(info.BackgroundChannelSelectCameraAudio[2]));
                _vpuSetting.RecordingSettings.BackgroundRecMode.CAudioValue["x5rec"].SetValue(convertOnOff(info.BackgroundChannelSelectCameraAudio[3]));
            }

            // Classify, G-sensor recording and the front-camera-only stop flag are written
            // whatever CmpV30Control returns.
            _vpuSetting.RecordingSettings.Classify.Value = convertRecClassify(info.ForceClassify);
            _vpuSetting.RecordingSettings.RecordByGsensor.Sw.SetValue(convertOnOff(info.RecordByGsensor));
            _vpuSetting.RecordingSettings.FCamOnlyRecStop.Sw.SetValue(convertOnOff(info.FCamOnlyRecStop));
            // Ver100
            if( 100 <= Big.DataOperation.CmpV30Control())
            {
                // FCamRecAudioIn is created and written only from a result of 100 upward. Below
                // that it is not touched and may remain null.
                if (null == _vpuSetting.RecordingSettings.FCamRecAudioIn)
                {
                    _vpuSetting.RecordingSettings.FCamRecAudioIn = new Big.FCamRecAudioInSetting();
                }
                // Main and Sub use the same Enum.Parse path as the pre/post-record times and throw
                // the same way on an unknown name.
                _vpuSetting.RecordingSettings.FCamRecAudioIn.Main = (Big.RecFCamRecAudioIn)Enum.Parse(typeof(Big.RecFCamRecAudioIn), convertEnumString(info.FCamRecAudioInMain));
                _vpuSetting.RecordingSettings.FCamRecAudioIn.Sub = (Big.RecFCamRecAudioIn)Enum.Parse(typeof(Big.RecFCamRecAudioIn), convertEnumString(info.FCamRecAudioInSub));
            }
            // The method either returns true or throws; no shown path returns false.
            return true;
        }
        
        /// <summary>
        /// Convert GPOInfoVer25 to VPUSetting recording setting
        /// </summary>
        /// <param name="info">GPOInfoVer25 object</param>
        /// <returns>true: Success</returns>
        private bool convertGPOInfoVer25(GPOInfoVer25 info)
        {
            // This has the same precondition as the recording converter: RecordingSettings must
            // exist after this call, because GPOSettings is read from it next.
            createRecordingSetting();


            // For null/Null reference.
            if(null == _vpuSetting.RecordingSettings.GPOSettings)
            {
                _vpuSetting.RecordingSettings.GPOSettings = new Big.GPOSettingsSetting();
            }
            // For null/Null reference.
            if ( null == _vpuSetting.RecordingSettings.GPOSettings.GPO )
            {
                _vpuSetting.RecordingSettings.GPOSettings.GPO = new Big.GPOSetting();
            }
            // Exactly three outputs are written, indices 0 to 2, so info.GetGPO must accept each
            // of those indices.
            for (int iGPO = 0; iGPO < 3; iGPO++)
            {
                // For null/Null reference.
                if ( null == _vpuSetting.RecordingSettings.GPOSettings.GPO[iGPO] )
                {
                    _vpuSetting.RecordingSettings.GPOSettings.GPO[iGPO] = new Big.GPOSetting.GPOValue();
                }

                // Ids are 1-based: iGPO 0 gets Id 1 and iGPO 2 gets Id 3.
                _vpuSetting.RecordingSettings.GPOSettings.GPO[iGPO].Id.Value = iGPO + 1;
                GPOSignal SigMode = info.GetGPO(iGPO).Signal;

                // Every branch writes all six flags, so a flag set by an earlier conversion does
                // not survive a change of signal. A signal matching none of the listed values
                // leaves all six flags as they were.
                if (GPOSignal.Off == SigMode)
                {
                    _vpuSetting.RecordingSettings.GPOSettings.GPO[iGPO].Rec.SetValue(OFF);
                    _vpuSetting.RecordingSettings.GPOSettings.GPO[iGPO].Error.SetValue(OFF);
                    _vpuSetting.RecordingSettings.GPOSettings.GPO[iGPO].CtbRec.SetValue(OFF);
                    _vpuSetting.RecordingSettings.GPOSettings.GPO[iGPO].CtbStop.SetValue(OFF);
                    _vpuSetting.RecordingSettings.GPOSettings.GPO[iGPO].CtbRecStop.SetValue(OFF);
                    _vpuSetting.RecordingSettings.GPOSettings.GPO[iGPO].Streaming.SetValue(OFF);
                }
                else if (GPOSignal.Record == SigMode)
                {
                    _vpuSetting.RecordingSettings.GPOSettings.GPO[iGPO].Rec.SetValue(ON);
                    _vpuSetting.RecordingSettings.GPOSettings.GPO[iGPO].Error.SetValue(OFF);
                    _vpuSetting.RecordingSettings.GPOSettings.GPO[iGPO].CtbRec.SetValue(OFF);
                    _vpuSetting.RecordingSettings.GPOSettings.GPO[iGPO].CtbStop.SetValue(OFF);
                    _vpuSetting.RecordingSettings.GPOSettings.GPO[iGPO].CtbRecStop.SetValue(OFF);
                    _vpuSetting.RecordingSettings.GPOSettings.GPO[iGPO].Streaming.SetValue(OFF);
                }
                else if (GPOSignal.Error == SigMode)
                {
                    _vpuSetting.RecordingSettings.GPOSettings.GPO[iGPO].Rec.SetValue(OFF);
                    _vpuSetting.RecordingSettings.GPOSettings.GPO[iGPO].Error.SetValue(ON);
                    _vpuSetting.RecordingSettings.GPOSettings.GPO[iGPO].CtbRec.SetValue(OFF);
                    _vpuSetting.RecordingSettings.GPOSettings.GPO[iGPO].CtbStop.SetValue(OFF);
                    _vpuSetting.RecordingSettings.GPOSettings.GPO[iGPO].CtbRecStop.SetValue(OFF);
                    _vpuSetting.RecordingSettings.GPOSettings.GPO[iGPO].Streaming.SetValue(OFF);
                }
                else if (GPOSignal.RecordError == SigMode)
                {
                    // Among the signals checked before RecStreaming, RecordError is the only one
                    // that turns two flags on, Rec and Error together.
                    _vpuSetting.RecordingSettings.GPOSettings.GPO[iGPO].Rec.SetValue(ON);
                    _vpuSetting.RecordingSettings.GPOSettings.GPO[iGPO].Error.SetValue(ON);
                    _vpuSetting.RecordingSettings.GPOSettings.GPO[iGPO].CtbRec.SetValue(OFF);
                    _vpuSetting.RecordingSettings.GPOSettings.GPO[iGPO].CtbStop.SetValue(OFF);
                    _vpuSetting.RecordingSettings.GPOSettings.GPO[iGPO].CtbRecStop.SetValue(OFF);
                    _vpuSetting.RecordingSettings.GPOSettings.GPO[iGPO].Streaming.SetValue(OFF);
                }
                else if (GPOSignal.CTBRecord == SigMode)
                {
                    _vpuSetting.RecordingSettings.GPOSettings.GPO[iGPO].Rec.SetValue(OFF);
                    _vpuSetting.RecordingSettings.GPOSettings.GPO[iGPO].Error.SetValue(OFF);
                    _vpuSetting.RecordingSettings.GPOSettings.GPO[iGPO].CtbRec.SetValue(ON);
                    _vpuSetting.RecordingSettings.GPOSettings.GPO[iGPO].CtbStop.SetValue(OFF);
                    _vpuSetting.RecordingSettings.GPOSettings.GPO[iGPO].CtbRecStop.SetValue(OFF);
                    _vpuSetting.RecordingSettings.GPOSettings.GPO[iGPO].Streaming.SetValue(OFF);
                }
                else if (GPOSignal.CTBStop == SigMode)
                {
                    _vpuSetting.RecordingSettings.GPOSettings.GPO[iGPO].Rec.SetValue(OFF);
                    _vpuSetting.RecordingSettings.GPOSettings.GPO[iGPO].Error.SetValue(OFF);
                    _vpuSetting.RecordingSettings.GPOSettings.GPO[iGPO].CtbRec.SetValue(OFF);
                    _vpuSetting.RecordingSettings.GPOSettings.GPO[iGPO].CtbStop.SetValue(ON);
                    _vpuSetting.RecordingSettings.GPOSettings.GPO[iGPO].CtbRecStop.SetValue(OFF);
                    _vpuSetting.RecordingSettings.GPOSettings.GPO[iGPO].Streaming.SetValue(OFF);
                }
                else if (GPOSignal.CTBRecordStop == SigMode)
                {
                    _vpuSetting.RecordingSettings.GPOSettings.GPO[iGPO].Rec.SetValue(OFF);
                    _vpuSetting.RecordingSettings.GPOSettings.GPO[iGPO].Error.SetValue(OFF);
                    _vpuSetting.RecordingSettings.GPOSettings.GPO[iGPO].CtbRec.SetValue(OFF);
                    _vpuSetting.RecordingSettings.GPOSettings.GPO[iGPO].CtbStop.SetValue(OFF);
                    _vpuSetting.RecordingSettings.GPOSettings.GPO[iGPO].CtbRecStop.SetValue(ON);
                    _vpuSetting.RecordingSettings.GPOSettings.GPO[iGPO].Streaming.SetValue(OFF);
                }
                else if (GPOSignal.Streaming == SigMode)
                {
                    _vpuSetting.RecordingSettings.GPOSettings.GPO[iGPO].Rec.SetValue(OFF);
                    _vpuSetting.RecordingSettings.GPOSettings.GPO[iGPO].Error.SetValue(OFF);
                    _vpuSetting.RecordingSettings.GPOSettings.GPO[iGPO].CtbRec.SetValue(OFF);
                    _vpuSetting.RecordingSettings.GPOSettings.GPO[iGPO].CtbStop.SetValue(OFF);
                    _vpuSetting.RecordingSettings.GPOSettings.GPO[iGPO].CtbRecStop.SetValue(OFF);
                    _vpuSetting.RecordingSettings.GPOSettings.GPO[iGPO].Streaming.SetValue(ON);
                }
                else if (GPOSignal.RecStreaming == SigMode)
                {
                    // RecStreaming turns Rec and Streaming on together only when CmpV30Control
                    // returns 9 or more.
                    if (9 <= Big.DataOperation.CmpV30Control())
                    {
                        _vpuSetting.RecordingSettings.GPOSettings.GPO[iGPO].Rec.SetValue(ON);
                        _vpuSetting.RecordingSettings.GPOSettings.GPO[iGPO].Error.SetValue(OFF);
                        _vpuSetting.RecordingSettings.GPOSettings.GPO[iGPO].CtbRec.SetValue(OFF);
                        _vpuSetting.RecordingSettings.GPOSettings.GPO[iGPO].CtbStop.SetValue(OFF);
                        _vpuSetting.RecordingSettings.GPOSettings.GPO[iGPO].CtbRecStop.SetValue(OFF);
                        _vpuSetting.RecordingSettings.GPOSettings.GPO[iGPO].Streaming.SetValue(ON);
                    }
                    else
                    {
                        // When CmpV30Control returns below 9, RecStreaming is written the same as
                        // Off, with all six flags cleared.
                        _vpuSetting.RecordingSettings.GPOSettings.GPO[iGPO].Rec.SetValue(OFF);
                        _vpuSetting.RecordingSettings.GPOSettings.GPO[iGPO].Error.SetValue(OFF);
                        _vpuSetting.RecordingSettings.GPOSettings.GPO[iGPO].CtbRec.SetValue(OFF);
                        _vpuSetting.RecordingSettings.GPOSettings.GPO[iGPO].CtbStop.SetValue(OFF);
                        _vpuSetting.RecordingSettings.GPOSettings.GPO[iGPO].CtbRecStop.SetValue(OFF);
                        _vpuSetting.RecordingSettings.GPOSettings.GPO[iGPO].Streaming.SetValue(OFF);
                    }
                }
            }
            // As with the recording converter, the result is true whenever the loop completes.
            return true;
        }

        /// <summary>
        /// Convert GPIInfoVer25 to VPUSetting recording setting
        /// </summary>
        /// <param name="info">GPIInfoVer25 object</param>
        /// <returns>true: Success</returns>
        private bool convertGPIInfoVer25(GPIInfoVer25 info)
        {

            // Unlike the recording and GPO converters, this replaces TriggerSettings with a newly
            // built object instead of updating the old one. If createTriggerSettings throws, the
            // assignment never happens and the previous TriggerSettings stays.
            _vpuSetting.TriggerSettings = createTriggerSettings(info);
            // This must follow the line above, because it reads the Sw flag of the new
            // TriggerSettings, which createTriggerSettings sets from info.Enable. The (bool) cast
            // assumes that value is a boolean.
            _vpuSetting.SpeedTriggerSettings = createSpeedTriggerSettings(info, (bool)_vpuSetting.TriggerSettings.Sw.Value);

            return true;
        }
        /// <summary>
        /// Create Trigger Settings
        /// </summary>
        private Big.TriggerSettingsSetting createTriggerSettings(GPIInfoVer25 info)
        {
            // All work happens on this local object, which reaches _vpuSetting only through the
            // caller's assignment.
            Big.TriggerSettingsSetting trigger = new Big.TriggerSettingsSetting();

            trigger.Sw.Value = info.Enable;
            // The check comes after Sw is set but before any GPI entry is built. A count of 17
            // throws, while 0 or a negative count passes and leaves the loop empty.
            if(info.MaxChannel > 16)
            {
                throw new ArgumentOutOfRangeException("Invalid channel count");
            }

            // This covers a freshly constructed TriggerSettingsSetting that has no GPI collection
            // yet.
            if (null == trigger.GPI)
            {
                trigger.GPI = new Big.GPISetting();
            }

            for (int iGPI = 0; iGPI < info.MaxChannel; iGPI++)
            {
                // The result of GetGPI is cast to GPIInfoVer25.GPIVer25, so an entry of another
                // runtime type throws InvalidCastException.
                GPIInfoVer25.GPIVer25 targetGPI = ((GPIInfoVer25.GPIVer25)info.GetGPI(iGPI));
                trigger.GPI[iGPI] = createGpiValue(targetGPI);
                // The Id is set after createGpiValue, so it replaces any Id that method assigned.
                // Numbering is 1-based: channel 0 gets Id 1 and channel 15 gets Id 16.
                trigger.GPI[iGPI].Id.Value = iGPI + 1;
            }
            // The returned object carries Sw and one GPI entry per channel up to MaxChannel. Speed
            // triggers are built separately by the caller from this object's Sw value.
            return trigger;
        }
        #endregion
    }
}
