/*
 * Copies values from Mk25VpuSettingLibrary setting objects into the shared _vpuSettingData, and
 * converts an array of info objects through per-type converters. Most setting converters ignore a
 * null input and return true, create the target section of _vpuSettingData on first use, and map
 * switch values through convertSwitchValue with the field's current value as the default, so one
 * section collects values from several calls. The top-level setting converters call their children
 * in a fixed order and discard the children's results. convertToVpu walks the info array twice:
 * first to find the video allocation and camera info, then to dispatch each element by runtime
 * type. It calls _setInitialValue only when both were found and every conversion succeeded.
 */
namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    using System;

    /// <summary>
    /// Provide methods to convert the setting value to vpu interface value.
    /// </summary>
    public partial class VPUSettingConvert
    {
        #region	BodyWornCamera settings to VPU

        /// <summary>
        /// Runs the officer check, VPU alarm, RegOn timer and BCH converters in that order and
        /// ignores their results, so this method returns true whether or not a child succeeded; a
        /// null setting changes nothing.
        /// </summary>
        private bool convertBodyWornCameraSettingsSetting(Mk25VpuSettingLibrary.BodyWornCameraSettingsSetting setting)
        {
            if (null == setting)
            {
                return true;
            }

            // Officer Check
            convertOfficerCheck(setting.OfficerCheck);

            // VPU Alarm
            convertVPUAlarmSetting(setting.VPUAlarm);

            // RegOn Timer
            convertRegOnTimerSetting(setting.RegOnTimer);

            // BCH
            convertBCHSetting(setting.BCH);

            return true;
        }
        /// <summary>
        /// Copies ModeA and ModeB as they are, without ToString, passing each field's current value
        /// as the default argument of convertSwitchValue.
        /// </summary>
        private bool convertOfficerCheck(Mk25VpuSettingLibrary.OfficerCheckSetting setting)
        {
            if (null == setting)
            {
                return true;
            }

            // The first converter to run creates BWCFEInfo; later converters reuse the same
            // instance, so values from the officer check, alarm, timer and BCH sections accumulate
            // in one object.
            if (null == _vpuSettingData.BWCFEInfo)
            {
                _vpuSettingData.BWCFEInfo = new BWCFEInfo();
            }

            _vpuSettingData.BWCFEInfo.OfficerCheckModeA = convertSwitchValue(setting.ModeA, _vpuSettingData.BWCFEInfo.OfficerCheckModeA);
            _vpuSettingData.BWCFEInfo.OfficerCheckModeB = convertSwitchValue(setting.ModeB, _vpuSettingData.BWCFEInfo.OfficerCheckModeB);

            return true;
        }
        private bool convertVPUAlarmSetting(Mk25VpuSettingLibrary.VPUAlarmSetting setting)
        {
            if (null == setting)
            {
                return true;
            }

            if (null == _vpuSettingData.BWCFEInfo)
            {
                _vpuSettingData.BWCFEInfo = new BWCFEInfo();
            }

            // Sw goes through ToString before mapping, unlike ModeA/ModeB above; the alarm field's
            // current value is the default.
            _vpuSettingData.BWCFEInfo.VPUAlarm = convertSwitchValue(setting.Sw.ToString(), _vpuSettingData.BWCFEInfo.VPUAlarm);

            return true;
        }
        /// <summary>
        /// The result is stored in RegOnTimer; the int overload below does the mapping, and an
        /// unmatched enum value leaves the field as it was.
        /// </summary>
        private bool convertRegOnTimerSetting(Mk25VpuSettingLibrary.RegOnTimerSetting setting)
        {
            if (null == setting)
            {
                return true;
            }

            if (null == _vpuSettingData.BWCFEInfo)
            {
                _vpuSettingData.BWCFEInfo = new BWCFEInfo();
            }

            _vpuSettingData.BWCFEInfo.RegOnTimer = convertRegOnTimerSetting(setting.Value, _vpuSettingData.BWCFEInfo.RegOnTimer);

            return true;
        }
        /// <summary>
        /// Maps the RegOnTimer enum to an int by minutes times 60, e.g. Reg3Min gives 180 and
        /// Reg10Min gives 600, with the single exception that Reg0Min gives 30 rather than 0. Any
        /// other value returns defaultValue, and callers pass the field's current value as that
        /// default.
        /// </summary>
        private int convertRegOnTimerSetting(Mk25VpuSettingLibrary.RegOnTimer value, int defaultValue)
        {
            switch (value)
            {
                case Mk25VpuSettingLibrary.RegOnTimer.Reg0Min:
                    return 30;

                case Mk25VpuSettingLibrary.RegOnTimer.Reg1Min:
                    return 60;

                case Mk25VpuSettingLibrary.RegOnTimer.Reg2Min:
                    return 120;

                case Mk25VpuSettingLibrary.RegOnTimer.Reg3Min:
                    return 180;

                case Mk25VpuSettingLibrary.RegOnTimer.Reg4Min:
                    return 240;

                case Mk25VpuSettingLibrary.RegOnTimer.Reg5Min:
                    return 300;

                case Mk25VpuSettingLibrary.RegOnTimer.Reg6Min:
                    return 360;

                case Mk25VpuSettingLibrary.RegOnTimer.Reg7Min:
                    return 420;

                case Mk25VpuSettingLibrary.RegOnTimer.Reg8Min:
                    return 480;

                case Mk25VpuSettingLibrary.RegOnTimer.Reg9Min:
                    return 540;

                case Mk25VpuSettingLibrary.RegOnTimer.Reg10Min:
                    return 600;

                default:
                    return defaultValue;
            }
        }
        /// <summary>
        /// Unlike its siblings, this method also returns true early when _vpuSettingData itself is
        /// null.
        /// </summary>
        private bool convertBCHSetting(Mk25VpuSettingLibrary.BCHSetting setting)
        {
            if (null == setting)
            {
                return true;
            }

            if (null == _vpuSettingData)
            {
                return true;
            }

            if (null == _vpuSettingData.BWCFEInfo)
            {
                _vpuSettingData.BWCFEInfo = new BWCFEInfo();
            }

            // Always appends exactly two entries to BCH, in slot order 0 then 1, so each list
            // position lines up with its source slot.
            for (int i = 0; i < 2; i++)
            {
                BCHInfo info = new BCHInfo();
                if (null != (setting[i]))
                {
                    // Id.Value.Value reads a value nested two levels deep; an exception thrown
                    // here is not caught in this method and reaches the caller.
                    info.ID = setting[i].Id.Value.Value;
                    info.Model = setting[i].Model.Value;
                    info.IP = setting[i].IP.Value;
                    info.MAC = setting[i].MAC.Value;
                }
                else
                {
                    // An empty slot still gets a placeholder entry (ID 0 and empty strings), so
                    // the list length and slot positions stay the same.
                    info.ID = 0;
                    info.Model = String.Empty;
                    info.IP = String.Empty;
                    info.MAC = String.Empty;
                }

                _vpuSettingData.BWCFEInfo.BCH.Add(info);
            }

            return true;
        }
        #endregion
        #region	TriggerFilter settings to VPU
        /// <summary>
        /// Calls convertRecStart and convertRecStop and ignores their results, so a failed trigger
        /// entry still leaves this method returning true.
        /// </summary>
        private bool convertTriggerFilterSettingsSetting(Mk25VpuSettingLibrary.TriggerFilterSettingsSetting setting)
        {
            if (null == setting)
            {
                return true;
            }

            // TriggerFilterInfo is created only here; convertRecStart and convertRecStop
            // dereference it without a null check, so they depend on this method running first.
            // The 30 and 26 match their loop bounds, which write slots 0 to 29 and 0 to 25; keep
            // these numbers in step.
            if (null == _vpuSettingData.TriggerFilterInfo)
            {
                _vpuSettingData.TriggerFilterInfo = new TriggerFilterInfo(30, 26);
            }

            convertRecStart(setting.RecStart);
            convertRecStop(setting.RecStop);

            return true;
        }
        private bool convertRecStart(Mk25VpuSettingLibrary.RecStartSetting setting)
        {
            if (null == setting)
            {
                // A missing RecStart clears the whole start list instead of leaving it unchanged,
                // which differs from the other converters in this file.
                _vpuSettingData.TriggerFilterInfo.RecordStartInfo = null;

                return true;
            }

            // Any exception in the loop makes this method return false, for example an
            // AttributeList shorter than 30 or an attribute name that convertRecStartAttr does not
            // know; slots written before the failure keep their new values.
            try
            {
                // Vpu側で定義しているサイズのみ取得
                for (int i = 0; i < 30; i++)
                {
                    // Slot i follows the i-th name in AttributeList. A name whose Action entry is
                    // null leaves slot i holding its previous value.
                    if (null != setting && null != setting.Action[setting.Action.AttributeList[i]])
                    {
                        TriggerFilterInfo.RecordInfo info = new TriggerFilterInfo.RecordInfo();
                        info.Event = convertRecStartAttr(setting.Action.AttributeList[i]);
                        // The default here is a fixed SwitchValue.Off, not the slot's current
                        // value, so an unrecognised switch value turns the trigger off.
                        info.Value = convertSwitchValue(setting.Action[setting.Action.AttributeList[i]].Value, SwitchValue.Off);
                        _vpuSettingData.TriggerFilterInfo.RecordStartInfo[i] = info;
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Same flow as convertRecStart, for the 26 stop slots: a null setting clears
        /// RecordStopInfo, and any exception in the loop returns false.
        /// </summary>
        private bool convertRecStop(Mk25VpuSettingLibrary.RecStopSetting setting)
        {
            if (null == setting)
            {
                _vpuSettingData.TriggerFilterInfo.RecordStopInfo = null;

                return true;
            }

            try
            {
                // Vpu側で定義しているサイズのみ取得
                for (int i = 0; i < 26; i++)
                {
                    if (null != setting && null != setting.Action[setting.Action.AttributeList[i]])
                    {
                        TriggerFilterInfo.StopInfo info = new TriggerFilterInfo.StopInfo();
                        info.Event = convertRecStopAttr(setting.Action.AttributeList[i]);
                        // As with start triggers, an unrecognised switch value becomes
                        // SwitchValue.Off.
                        info.Value = convertSwitchValue(setting.Action[setting.Action.AttributeList[i]].Value, SwitchValue.Off);
                        _vpuSettingData.TriggerFilterInfo.RecordStopInfo[i] = info;
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Matches the attribute name by exact, case-sensitive string equality, e.g. "g3" gives G3
        /// but "G3" throws. Any name not listed throws, and convertRecStart turns that into a false
        /// result.
        /// </summary>
        private TriggerRecordEvent convertRecStartAttr(string attr)
        {
            if ("rec" == attr)
                return TriggerRecordEvent.REC;
            if ("acc" == attr)
                return TriggerRecordEvent.ACC;
            if ("pc" == attr)
                return TriggerRecordEvent.PC;
            if ("be" == attr)
                return TriggerRecordEvent.BE;
            if ("cam" == attr)
                return TriggerRecordEvent.CAM;
            if ("camgtrig" == attr)
                return TriggerRecordEvent.CAMGTRIG;
            if ("g1" == attr)
                return TriggerRecordEvent.G1;
            if ("g2" == attr)
                return TriggerRecordEvent.G2;
            if ("g3" == attr)
                return TriggerRecordEvent.G3;
            if ("g4" == attr)
                return TriggerRecordEvent.G4;
            if ("g5" == attr)
                return TriggerRecordEvent.G5;
            if ("g6" == attr)
                return TriggerRecordEvent.G6;
            if ("g7" == attr)
                return TriggerRecordEvent.G7;
            if ("g8" == attr)
                return TriggerRecordEvent.G8;
            if ("g9" == attr)
                return TriggerRecordEvent.G9;
            if ("g10" == attr)
                return TriggerRecordEvent.G10;
            if ("g11" == attr)
                return TriggerRecordEvent.G11;
            if ("g12" == attr)
                return TriggerRecordEvent.G12;
            if ("g13" == attr)
                return TriggerRecordEvent.G13;
            if ("g14" == attr)
                return TriggerRecordEvent.G14;
            if ("g15" == attr)
                return TriggerRecordEvent.G15;
            if ("g16" == attr)
                return TriggerRecordEvent.G16;
            if ("gps" == attr)
                return TriggerRecordEvent.GPS;
            if ("radtgt1" == attr)
                return TriggerRecordEvent.RADARTGT1;
            if ("radtgt2" == attr)
                return TriggerRecordEvent.RADARTGT2;
            if ("radtgt3" == attr)
                return TriggerRecordEvent.RADARTGT3;
            if ("radtgt4" == attr)
                return TriggerRecordEvent.RADARTGT4;
            if ("radown" == attr)
                return TriggerRecordEvent.RADAROWN;
            if ("bbu" == attr)
                return TriggerRecordEvent.BBU;
            // "ext" also appears in the stop mapping, where it yields the stop enum's EXT.
            if ("ext" == attr)
                return TriggerRecordEvent.EXT;

            throw new Exception("Invalid input data");
        }
        /// <summary>
        /// Stop-side counterpart of convertRecStartAttr: exact, case-sensitive matching, and an
        /// exception for any unknown name, which convertRecStop reports as false.
        /// </summary>
        private TriggerStopEvent convertRecStopAttr(string attr)
        {
            if ("stop" == attr)
                return TriggerStopEvent.STOP;
            if ("stopcam" == attr)
                return TriggerStopEvent.STOPCAM;
            if ("stoppc" == attr)
                return TriggerStopEvent.STOPPC;
            if ("stopg1" == attr)
                return TriggerStopEvent.STOPG1;
            if ("stopg2" == attr)
                return TriggerStopEvent.STOPG2;
            if ("stopg3" == attr)
                return TriggerStopEvent.STOPG3;
            if ("stopg4" == attr)
                return TriggerStopEvent.STOPG4;
            if ("stopg5" == attr)
                return TriggerStopEvent.STOPG5;
            if ("stopg6" == attr)
                return TriggerStopEvent.STOPG6;
            if ("stopg7" == attr)
                return TriggerStopEvent.STOPG7;
            if ("stopg8" == attr)
                return TriggerStopEvent.STOPG8;
            if ("stopg9" == attr)
                return TriggerStopEvent.STOPG9;
            if ("stopg10" == attr)
                return TriggerStopEvent.STOPG10;
            if ("stopg11" == attr)
                return TriggerStopEvent.STOPG11;
            if ("stopg12" == attr)
                return TriggerStopEvent.STOPG12;
            if ("stopg13" == attr)
                return TriggerStopEvent.STOPG13;
            if ("stopg14" == attr)
                return TriggerStopEvent.STOPG14;
            if ("stopg15" == attr)
                return TriggerStopEvent.STOPG15;
            if ("stopg16" == attr)
                return TriggerStopEvent.STOPG16;
            if ("timer" == attr)
                return TriggerStopEvent.TIMER;
            if ("lidopen" == attr)
                return TriggerStopEvent.LIDOPEN;
            if ("term" == attr)
                return TriggerStopEvent.TERM;
            if ("evrothers" == attr)
                return TriggerStopEvent.EVROTHERS;
            if ("emerstop" == attr)
                return TriggerStopEvent.EMERSTOP;
            if ("ext" == attr)
                return TriggerStopEvent.EXT;
            if ("stopbe" == attr)
                return TriggerStopEvent.STOPBE;

            throw new Exception("Invalid input data");
        }
        #endregion
        #region	BodyWornCamera settings Ver.4.0 to VPU
        /// <summary>
        /// Runs seven converters in order and ignores their results. Its officer check and WLAN
        /// children write the same OfficerCheckMode, RegOnTimer and BCH fields as the older
        /// converters, so when both run on one data object the later one wins for those fields and
        /// BCH gets entries from both.
        /// </summary>
        private bool convertBodyWornCameraSettingsSettingVer40(Mk25VpuSettingLibrary.BodyWornCameraSettingsSettingVer40 setting)
        {
            if (null == setting)
            {
                return true;
            }

            // Simple Rec Start
            convertSimRecStartSettingVer40(setting.SimRecStart);

            // VPURelay
            convertVPURelaySettingVer40(setting.VPURelay);

            // Simple Rec Stop
            convertSimRecStopSettingVer40(setting.SimRecStop);

            // Rec Extend
            convertRecExtendSettingVer40(setting.RecExtend);

            // Officer Check
            convertOfficerCheckSettingVer40(setting.OfficerCheck);

            // WLAN
            convertWLANSettingVer40(setting.WLAN);

            // BLE
            convertBLESettingVer40(setting.BLE);

            return true;
        }
        private bool convertSimRecStartSettingVer40(Mk25VpuSettingLibrary.SimRecStartSettingVer40 setting)
        {
            if (null == setting)
            {
                return true;
            }

            if (null == _vpuSettingData.BWCFEInfo)
            {
                _vpuSettingData.BWCFEInfo = new BWCFEInfo();
            }

            // Sw is turned into text, then mapped; an unmatched value keeps the current
            // SimRecStart.
            _vpuSettingData.BWCFEInfo.SimRecStart = convertSwitchValue(setting.Sw.ToString(), _vpuSettingData.BWCFEInfo.SimRecStart);

            return true;
        }
        private bool convertVPURelaySettingVer40(Mk25VpuSettingLibrary.VPURelaySettingVer40 setting)
        {
            if (null == setting)
            {
                return true;
            }

            if (null == _vpuSettingData.BWCFEInfo)
            {
                _vpuSettingData.BWCFEInfo = new BWCFEInfo();
            }

            // Same pattern as SimRecStart, applied to the VPURelay field.
            _vpuSettingData.BWCFEInfo.VPURelay = convertSwitchValue(setting.Sw.ToString(), _vpuSettingData.BWCFEInfo.VPURelay);

            return true;
        }
        private bool convertSimRecStopSettingVer40(Mk25VpuSettingLibrary.SimRecStopSettingVer40 setting)
        {
            if (null == setting)
            {
                return true;
            }

            if (null == _vpuSettingData.BWCFEInfo)
            {
                _vpuSettingData.BWCFEInfo = new BWCFEInfo();
            }

            // Same pattern, applied to the SimRecStop field.
            _vpuSettingData.BWCFEInfo.SimRecStop = convertSwitchValue(setting.Sw.ToString(), _vpuSettingData.BWCFEInfo.SimRecStop);

            return true;
        }
        private bool convertRecExtendSettingVer40(Mk25VpuSettingLibrary.RecExtendSettingVer40 setting)
        {
            if (null == setting)
            {
                return true;
            }

            if (null == _vpuSettingData.BWCFEInfo)
            {
                _vpuSettingData.BWCFEInfo = new BWCFEInfo();
            }

            // Same pattern, applied to the RecExtend field.
            _vpuSettingData.BWCFEInfo.RecExtend = convertSwitchValue(setting.Sw.ToString(), _vpuSettingData.BWCFEInfo.RecExtend);

            return true;
        }
        private bool convertOfficerCheckSettingVer40(Mk25VpuSettingLibrary.OfficerCheckSettingVer40 setting)
        {
            if (null == setting)
            {
                return true;
            }

            if (null == _vpuSettingData.BWCFEInfo)
            {
                _vpuSettingData.BWCFEInfo = new BWCFEInfo();
            }

            // Writes the same two fields as convertOfficerCheck, with the current values as
            // defaults.
            _vpuSettingData.BWCFEInfo.OfficerCheckModeA = convertSwitchValue(setting.ModeA, _vpuSettingData.BWCFEInfo.OfficerCheckModeA);
            _vpuSettingData.BWCFEInfo.OfficerCheckModeB = convertSwitchValue(setting.ModeB, _vpuSettingData.BWCFEInfo.OfficerCheckModeB);

            return true;
        }
        /// <summary>
        /// Combines the RegOn timer and BCH handling of the older converters into one section;
        /// unlike convertBCHSetting, it indexes setting.BCH without first checking it for null.
        /// </summary>
        private bool convertWLANSettingVer40(Mk25VpuSettingLibrary.WLANSettingVer40 setting)
        {
            if (null == setting)
            {
                return true;
            }

            if (null == _vpuSettingData.BWCFEInfo)
            {
                _vpuSettingData.BWCFEInfo = new BWCFEInfo();
            }

            // RegOnTimer
            _vpuSettingData.BWCFEInfo.RegOnTimer = convertRegOnTimerSetting(setting.RegOnTimer, _vpuSettingData.BWCFEInfo.RegOnTimer);

            // BCH
            for (int i = 0; i < 2; i++)
            {
                BCHInfo info = new BCHInfo();
                // As in convertBCHSetting, both slots are always appended, with placeholders for
                // empty slots.
                if (null != (setting.BCH[i]))
                {
                    info.ID = setting.BCH[i].Id.Value.Value;
                    info.Model = setting.BCH[i].Model.Value;
                    info.IP = setting.BCH[i].IP.Value;
                    string mac = setting.BCH[i].MAC.Value;
                    // An all-zero MAC is stored as an empty string, so "00:00:00:00:00:00" and an
                    // empty slot look the same downstream, while any other text is copied as is.
                    info.MAC = ("00:00:00:00:00:00" == mac) ? String.Empty : mac;
                }
                else
                {
                    info.ID = 0;
                    info.Model = String.Empty;
                    info.IP = String.Empty;
                    info.MAC = String.Empty;
                }

                _vpuSettingData.BWCFEInfo.BCH.Add(info);
            }

            return true;
        }
        /// <summary>
        /// Creates BWCFEInfo and its BLE section on demand. The registration switch is updated only
        /// when present, while the timer is always overwritten. Registered devices are placed by
        /// their own Id rather than by their position in the source list.
        /// </summary>
        private bool convertBLESettingVer40(Mk25VpuSettingLibrary.BLESettingVer40 setting)
        {
            if (null == setting)
            {
                return true;
            }

            if (null == _vpuSettingData.BWCFEInfo)
            {
                _vpuSettingData.BWCFEInfo = new BWCFEInfo();
            }
            if (null == _vpuSettingData.BWCFEInfo.BLE)
            {
                _vpuSettingData.BWCFEInfo.BLE = new BWCFEInfo.BLEValue();
            }

            // BLE registration
            if (null != setting.BLEregistration)
            {
                // Skipped when BLEregistration is absent, so the current value stays.
                _vpuSettingData.BWCFEInfo.BLE.BLERegistration
                    = convertSwitchValue(setting.BLEregistration.Sw.Value, _vpuSettingData.BWCFEInfo.BLE.BLERegistration);
            }

            // BLE RegOn Timer
            _vpuSettingData.BWCFEInfo.BLE.BLERegOnTimer = convertEnumStringToInt(setting.BLERegOnTimer.ToString());

            // BLE Retention of pairing data
            _vpuSettingData.BWCFEInfo.BLE.RetentionOfPairingData
                = convertBleRetentionOfPairingData(setting.RetentionOfPairingData, _vpuSettingData.BWCFEInfo.BLE.RetentionOfPairingData);

            // BLE Registerd
            if (null != setting.BLEregisterd)
            {
                // Reads up to ten source entries. Each entry's Id is 1-based and picks its target
                // slot, so Id 3 fills slot 2. A missing Id becomes 0, giving index -1, and that
                // entry is skipped, as is any Id above 10. If two entries share an Id, the later
                // one overwrites the earlier. Slots that no entry names keep their old values.
                for (int i = 0; i < 10; i++)
                {
                    if (null != (setting.BLEregisterd[i]))
                    {
                        int index = (setting.BLEregisterd[i].Id.Value ?? 0) - 1;
                        if ((0 <= index) && (index < 10))
                        {
                            // Assumes each of the ten BLERegisterd slots already holds an object,
                            // since fields are set on the slot rather than assigning a new
                            // element.
                            _vpuSettingData.BWCFEInfo.BLE.BLERegisterd[index].Model = setting.BLEregisterd[i].Model.ToString();
                            string mac = setting.BLEregisterd[i].MACAddress.Value;
                            // All-zero MACs become empty strings, the same rule the WLAN BCH
                            // entries follow.
                            _vpuSettingData.BWCFEInfo.BLE.BLERegisterd[index].MACAddress = ("00:00:00:00:00:00" == mac) ? String.Empty : mac;
                            _vpuSettingData.BWCFEInfo.BLE.BLERegisterd[index].LastAccessDate = setting.BLEregisterd[i].LastAccessDate.ToString();
                            _vpuSettingData.BWCFEInfo.BLE.BLERegisterd[index].OfficerID = setting.BLEregisterd[i].OfficerID.ToString();
                            _vpuSettingData.BWCFEInfo.BLE.BLERegisterd[index].VehicleID = setting.BLEregisterd[i].VehicleID.ToString();
                        }
                    }
                }
            }

            return true;
        }
        #endregion
        #region	UDEMode settings to VPU
        /// <summary>
        /// Runs the DM, CM, proxy and notification converters in that order; their results are
        /// ignored and this method always returns true.
        /// </summary>
        private bool convertUEMS2SettingsSetting(Mk25VpuSettingLibrary.UEMS2SettingsSetting setting)
        {
            if (null == setting)
            {
                return true;
            }

            // DM Info
            convertDMInfoSetting(setting.DMInfo);

            // CM Info
            convertCMInfoSetting(setting.CMInfo);

            // Proxy
            convertProxySetting(setting.Proxy);

            // Notification
            convertNotificationSetting(setting.Notification);

            return true;
        }
        private bool convertDMInfoSetting(Mk25VpuSettingLibrary.DMInfoSetting setting)
        {
            if (null == setting)
            {
                return true;
            }

            if (null == _vpuSettingData.UDEModeInfo)
            {
                // UDEModeInfo is created by whichever of the four converters runs first. Its
                // DMInfo, CMInfo, Proxy and Notification parts are written without null checks, so
                // they must exist once it is constructed.
                _vpuSettingData.UDEModeInfo = new UDEModeInfo();
            }

            // Every DM field is overwritten on each call, with no default fallback. Port and
            // KeepAlive read a nested Value.Value, so an unset value there throws out of this
            // method.
            _vpuSettingData.UDEModeInfo.DMInfo.CustomerID = setting.CustomerID.ToString();
            _vpuSettingData.UDEModeInfo.DMInfo.Domain = setting.Domain.ToString();
            _vpuSettingData.UDEModeInfo.DMInfo.Port = setting.Port.Value.Value;
            _vpuSettingData.UDEModeInfo.DMInfo.KeepAlive = setting.KeepAlive.Value.Value;
            _vpuSettingData.UDEModeInfo.DMInfo.UserName = setting.UserName.ToString();
            _vpuSettingData.UDEModeInfo.DMInfo.Password = setting.Password.ToString();

            return true;
        }
        private bool convertCMInfoSetting(Mk25VpuSettingLibrary.CMInfoSetting setting)
        {
            if (null == setting)
            {
                return true;
            }

            if (null == _vpuSettingData.UDEModeInfo)
            {
                _vpuSettingData.UDEModeInfo = new UDEModeInfo();
            }

            // All three CM fields are overwritten; Port is read the same nested way as in the DM
            // section.
            _vpuSettingData.UDEModeInfo.CMInfo.Domain = setting.Domain.ToString();
            _vpuSettingData.UDEModeInfo.CMInfo.Port = setting.Port.Value.Value;
            _vpuSettingData.UDEModeInfo.CMInfo.UrlPath = setting.UrlPath.ToString();

            return true;
        }
        private bool convertProxySetting(Mk25VpuSettingLibrary.ProxySetting setting)
        {
            if (null == setting)
            {
                return true;
            }

            if (null == _vpuSettingData.UDEModeInfo)
            {
                _vpuSettingData.UDEModeInfo = new UDEModeInfo();
            }

            // UseProxy is true only when the setting's text exactly equals the class's ON value;
            // any other text, including different casing, gives false.
            _vpuSettingData.UDEModeInfo.Proxy.UseProxy = (ON == setting.UseProxy.ToString());
            _vpuSettingData.UDEModeInfo.Proxy.Url = setting.Url.ToString();
            _vpuSettingData.UDEModeInfo.Proxy.Port = setting.Port.Value.Value;

            return true;
        }
        private bool convertNotificationSetting(Mk25VpuSettingLibrary.NotificationSetting setting)
        {
            if (null == setting)
            {
                return true;
            }

            if (null == _vpuSettingData.UDEModeInfo)
            {
                _vpuSettingData.UDEModeInfo = new UDEModeInfo();
            }

            // Interval is read through the same nested Value.Value as the ports above.
            _vpuSettingData.UDEModeInfo.Notification.Interval = setting.Interval.Value.Value;

            return true;
        }
        #endregion

        #region	SSL settings to VPU
        /// <summary>
        /// Convert the SSL setting to VPU value.
        /// </summary>
        /// <param name="setting">Setting.</param>
        /// <returns>Convert result.</returns>
        private bool convertSSLSetting(Mk25VpuSettingLibrary.SSLSetting setting)
        {
            // Here a null setting returns false, unlike every other setting converter in this
            // file, which returns true.
            if (null == setting)
            {
                return false;
            }

            if (null == _vpuSettingData.SSLInfo)
            {
                _vpuSettingData.SSLInfo = new SSLInfo();
            }

            // Comparing with true means only an explicit true turns a check on; if Value is a
            // nullable bool, an unset value counts as false.
            _vpuSettingData.SSLInfo.boCertificateVerification = (true == setting.SwCertificateVerification.Value);
            _vpuSettingData.SSLInfo.boFqdnVerification = (true == setting.SwFqdnVerification.Value);
            _vpuSettingData.SSLInfo.boProhibitSelfSignedCertificates = (true == setting.SwProhibitSelfSignedCertificates.Value);

            return true;
        }
        #endregion

        /// <summary>
        /// コンバート
        /// </summary>
        /// <param name="infoList">設定情報</param>
        /// <returns>変換結果（正常：true、異常：false）</returns>
        private bool convertToVpu(object[] infoList)
        {
            // Any exception here, including the one foreach throws for a null infoList, is caught
            // below and becomes false.
            try
            {
                VideoAllocationInfoVer25 videoAllocationInfo = null;
                CameraInfoVer25 cameraInfo = null;

                // Detect the video allocation info and the camera info.
                foreach (object info in infoList)
                {
                    if (info is VideoAllocationInfoVer25)
                    {
                        videoAllocationInfo = (VideoAllocationInfoVer25)info;
                    }

                    if (info is CameraInfoVer25)
                    {
                        cameraInfo = (CameraInfoVer25)info;
                    }
                }

                // Elements are converted in array order. The first converter that returns false
                // ends the method immediately, so later elements stay unconverted and
                // _setInitialValue is not called.
                foreach (object info in infoList)
                {
                    // Starts as true so that null elements and types not matched by the chain
                    // below are skipped without failing the whole conversion.
                    bool result = true;

                    // ビデオアロケーション
                    if (info is VideoAllocationInfoVer25)
                    {
                        result = convertVideoAllocationInfoVer25((VideoAllocationInfoVer25)info);
                    }
                    // オーディオアロケーション
                    else if (info is AudioAllocationInfoVer25)
                    {
                        result = convertAudioAllocationInfoVer25((AudioAllocationInfoVer25)info);
                    }
                    // デフォルト
                    else if (info is DefaultInfoVer25)
                    {
                        result = convertDefaultInfoVer25((DefaultInfoVer25)info);
                    }
                    // カメラ
                    else if (info is CameraInfoVer25)
                    {
                        result = convertCameraInfoVer25((CameraInfoVer25)info);
                    }
                    // タイム
                    else if (info is TimeInfoVer25)
                    {
                        result = convertTimeInfoVer25((TimeInfoVer25)info);
                    }
                    // OSD
                    else if (info is OSDInfoVer25)
                    {
                        result = convertOSDInfoVer25((OSDInfoVer25)info);
                    }
                    // 管理者パスワード設定
                    else if (info is AdminSetInfoVer25)
                    {
                        result = convertAdminSetInfoVer25((AdminSetInfoVer25)info);
                    }
                    // config
                    else if (info is ConfigApplication)
                    {
                        result = convertConfigApplication((ConfigApplication)info);
                    }
                    // ネットワーク
                    else if (info is NetworkInfoVer25)
                    {
                        result = convertNetworkInfoVer25((NetworkInfoVer25)info);
                    }
                    // WLAN
                    else if (info is WLANInfoVer25)
                    {
                        result = convertWLANInfoVer25((WLANInfoVer25)info);
                    }
                    // RADARガン
                    else if (info is RadarGunInfoVer25)
                    {
                        result = convertRadarGunInfoVer25((RadarGunInfoVer25)info);
                    }
                    // GPS
                    else if (info is GPSInfoVer25)
                    {
                        result = convertGPSInfoVer25((GPSInfoVer25)info);
                    }
                    // record
                    else if (info is RecordInfoVer25)
                    {
                        result = convertRecordInfoVer25((RecordInfoVer25)info);
                    }
                    // GPO
                    else if (info is GPOInfoVer25)
                    {
                        result = convertGPOInfoVer25((GPOInfoVer25)info);
                    }
                    // GPI
                    else if (info is GPIInfoVer25)
                    {
                        result = convertGPIInfoVer25((GPIInfoVer25)info);
                    }
                    // PC設定
                    else if (info is PCSetInfoVer25)
                    {
                        result = convertPCSetInfoVer25((PCSetInfoVer25)info);
                    }
                    // 5FC
                    else if (info is Lorvolin.PRIVATRA.ICV.COMMON.OfficerInfo)
                    {
                        result = convertOfficerInfo((Lorvolin.PRIVATRA.ICV.COMMON.OfficerInfo)info);
                    }
                    else if (info is FiveFieldCodeInfo)
                    {
                        result = convertFiveFieldCodeInfo((FiveFieldCodeInfo)info);
                    }
                    // BodyWornCamera info
                    else if (info is BWCFEInfo)
                    {
                        result = convertBodyWornCameraInfo((BWCFEInfo)info);
                    }
                    //BWCmode info
                    else if (info is BWCModeInfo)
                    {
                        result = convertBWCModeInfo((BWCModeInfo)info);
                    }
                    // TriggerFilter info
                    else if (info is TriggerFilterInfo)
                    {
                        result = convertTriggerFilterInfo((TriggerFilterInfo)info);
                    }
                    // UDEMode info
                    else if (info is UDEModeInfo)
                    {
                        result = convertUDEModeInfo((UDEModeInfo)info);
                    }
                    // SSD info
                    else if (info is SSDInfo)
                    {
                        result = convertSSDInfo((SSDInfo)info);
                    }
                    // SSLInfo info
                    else if (info is SSLInfo)
                    {
                        result = convertSSLInfo((SSLInfo)info);
                    }
                    if (!result)
                    {
                        return false;
                    }
                }

                // Set initial value to VPU.
                if (null != videoAllocationInfo && null != cameraInfo)
                {
                    _setInitialValue(videoAllocationInfo, cameraInfo);
                }

                return true;
            }
            catch
            {
                // The exception details are discarded, so callers see only false, the same as a
                // converter returning false.
                return false;
            }
        }
    }
}
