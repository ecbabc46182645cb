/*
 * Copies front-end info objects (officer login data, five-field codes, body-worn camera options,
 * BWC mode, trigger filters and UDE mode) into the shared _vpuSetting tree. Each converter first
 * calls a create* helper for its section. It then fills any null child node with a new instance
 * before writing, so existing nodes are reused and only the listed values are overwritten. Most
 * sections are written only when DataOperation.CmpV30Control() reaches a threshold (4, 7, 14 or
 * 100); below that they are left as they were. The bool converters return true on every path that
 * does not throw, and the trigger-filter path turns enum values into string keys that index Action
 * entries.
 */
using System;
using Lorvolin.PRIVATRA.ICV.COMMON;
using Lorvolin.PRIVATRA.ICV.Mk25VpuSettingLibrary;
using BWCMode_Enm = Lorvolin.PRIVATRA.ICV.Mk25VpuSettingLibrary.BWCMode;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    public partial class VPUSettingConvert
    {

        /// <summary>
        /// Fills LoginInfo.Login with a timestamp, up to two officers, five field values and, on
        /// newer targets, two authentication entries. Slots it does not reach keep whatever they
        /// held before the call.
        /// </summary>
        private void convertOfficerInfoToLoginInfo(OfficerInfo info)
        {
            // The lines below dereference _vpuSetting.LoginInfo without a null check, so they rely
            // on this call leaving it in place.
            createLoginInfoSetting();

            if (_vpuSetting.LoginInfo.Login == null)
            {
                _vpuSetting.LoginInfo.Login = new LoginSetting();
            }

            // Ts is taken from the first non-null of ShiftEnd, ShiftStart and TimeStamp, in that
            // order. If all three are null, Ts keeps its previous value.
            if (info.ShiftEnd != null)
            {
                _vpuSetting.LoginInfo.Login.Ts.SetValue(((DateTime)info.ShiftEnd).ToString("yyyy-MM-dd,HH:mm:ss"));
            }
            else if (info.ShiftStart != null)
            {
                _vpuSetting.LoginInfo.Login.Ts.SetValue(((DateTime)info.ShiftStart).ToString("yyyy-MM-dd,HH:mm:ss"));
            }
            else if (info.TimeStamp != null)
            {
                _vpuSetting.LoginInfo.Login.Ts.SetValue(((DateTime)info.TimeStamp).ToString("yyyy-MM-dd,HH:mm:ss"));
            }

            if (_vpuSetting.LoginInfo.Login.Officers == null)
            {
                _vpuSetting.LoginInfo.Login.Officers = new OfficersSetting();
            }

            if (_vpuSetting.LoginInfo.Login.Officers.Offcer == null)
            {
                _vpuSetting.LoginInfo.Login.Officers.Offcer = new OfficerSetting();
            }

            if (info.NameList != null)
            {
                // At most two officers are copied; names after the second are ignored.
                for (int officerNo = 0; officerNo < 2; officerNo++)
                {
                    // With a one-entry NameList, only slot 0 is written and slot 1 keeps its
                    // earlier contents rather than being cleared.
                    if (info.NameList.Count > officerNo)
                    {
                        if (_vpuSetting.LoginInfo.Login.Officers.Offcer[officerNo] == null)
                        {
                            _vpuSetting.LoginInfo.Login.Officers.Offcer[officerNo] = new OfficerSetting.OfficerValue();
                        }

                        // The officer's No goes into the slot's Id, while the officer's Id goes
                        // into OID.
                        _vpuSetting.LoginInfo.Login.Officers.Offcer[officerNo].Id.Value = info.NameList[officerNo].No;
                        _vpuSetting.LoginInfo.Login.Officers.Offcer[officerNo].First.SetValue(info.NameList[officerNo].FirstName);
                        _vpuSetting.LoginInfo.Login.Officers.Offcer[officerNo].Middle.SetValue(info.NameList[officerNo].MiddleName);
                        _vpuSetting.LoginInfo.Login.Officers.Offcer[officerNo].Last.SetValue(info.NameList[officerNo].LastName);
                        _vpuSetting.LoginInfo.Login.Officers.Offcer[officerNo].OID.SetValue(info.NameList[officerNo].Id);
                    }
                }
            }

            if (_vpuSetting.LoginInfo.Login.Field == null)
            {
                _vpuSetting.LoginInfo.Login.Field = new FieldSetting();
            }

            // All five field slots are always written with Ids 1 to 5, pairing zero-based
            // GetFieldValue(0..4) with one-based Ids.
            for (int fieldNo = 0; fieldNo < 5; fieldNo++)
            {
                if (_vpuSetting.LoginInfo.Login.Field[fieldNo] == null)
                {
                    _vpuSetting.LoginInfo.Login.Field[fieldNo] = new FieldSetting.FieldValue();
                }

                _vpuSetting.LoginInfo.Login.Field[fieldNo].Id.Value = fieldNo + 1;
                _vpuSetting.LoginInfo.Login.Field[fieldNo].Value.SetValue(info.GetFieldValue(fieldNo));
            }

            // Auth entries are written only when CmpV30Control() is at least 14. Slot 0 (Id 1)
            // always takes FrontEndAuth and slot 1 (Id 2) takes ServerAuth.
            if (DataOperation.CmpV30Control() >= 14)
            {
                if (_vpuSetting.LoginInfo.Login.Auth == null)
                {
                    _vpuSetting.LoginInfo.Login.Auth = new AuthSetting();
                }

                if (_vpuSetting.LoginInfo.Login.Auth[0] == null)
                {
                    _vpuSetting.LoginInfo.Login.Auth[0] = new AuthSetting.AuthValue();
                }

                _vpuSetting.LoginInfo.Login.Auth[0].Id.Value = 1;
                // Unlike the string fields above, which use SetValue, these are assigned directly
                // through .Value.
                _vpuSetting.LoginInfo.Login.Auth[0].AuthMode.Value = info.FrontEndAuth._authMode;
                _vpuSetting.LoginInfo.Login.Auth[0].AuthID.Value = info.FrontEndAuth._authID;
                _vpuSetting.LoginInfo.Login.Auth[0].AuthPW.Value = info.FrontEndAuth._authPW;

                if (_vpuSetting.LoginInfo.Login.Auth[1] == null)
                {
                    _vpuSetting.LoginInfo.Login.Auth[1] = new AuthSetting.AuthValue();
                }

                _vpuSetting.LoginInfo.Login.Auth[1].Id.Value = 2;
                _vpuSetting.LoginInfo.Login.Auth[1].AuthMode.Value = info.ServerAuth._authMode;
                _vpuSetting.LoginInfo.Login.Auth[1].AuthID.Value = info.ServerAuth._authID;
                _vpuSetting.LoginInfo.Login.Auth[1].AuthPW.Value = info.ServerAuth._authPW;

            }

        }


        /// <summary>
        /// Gives each of the five OSD entries the same layout: option 1 shows field5, option 2
        /// shows field4, with lengths from getOptionOsdLength and "@" as the separator mark.
        /// </summary>
        private void convertOfficerInfoToStreamSettings(OfficerInfo info)
        {
            createStreamSetting();

            if (_vpuSetting.StreamSettings.OSD == null)
            {
                _vpuSetting.StreamSettings.OSD = new OSDSetting();
            }

            for (int osdNo = 0; osdNo < 5; osdNo++)
            {
                if (_vpuSetting.StreamSettings.OSD[osdNo] == null)
                {
                    _vpuSetting.StreamSettings.OSD[osdNo] = new OSDSetting.OSDValue();
                }
                _vpuSetting.StreamSettings.OSD[osdNo].Id.Value = osdNo + 1;

                if (_vpuSetting.StreamSettings.OSD[osdNo].OptionOSD == null)
                {
                    _vpuSetting.StreamSettings.OSD[osdNo].OptionOSD = new OptionOSDSetting();
                }

                if (_vpuSetting.StreamSettings.OSD[osdNo].OptionOSD[0] == null)
                {
                    _vpuSetting.StreamSettings.OSD[osdNo].OptionOSD[0] = new OptionOSDSetting.OptionOSDValue();
                }

                if (_vpuSetting.StreamSettings.OSD[osdNo].OptionOSD[1] == null)
                {
                    _vpuSetting.StreamSettings.OSD[osdNo].OptionOSD[1] = new OptionOSDSetting.OptionOSDValue();
                }

                if (_vpuSetting.StreamSettings.OSD[osdNo].Separator == null)
                {
                    _vpuSetting.StreamSettings.OSD[osdNo].Separator = new SeparatorSetting();
                }

                // The lengths do not depend on osdNo, so every iteration computes and writes
                // identical values.
                int field5Length, field4Length;
                // GetFieldValue is zero-based, so index 4 is the fifth field and index 3 the
                // fourth. The fifth field is passed first to match the out parameter order.
                this.getOptionOsdLength(info.GetFieldValue(4), info.GetFieldValue(3), out field5Length, out field4Length);

                _vpuSetting.StreamSettings.OSD[osdNo].OptionOSD[0].Id.Value = 1;
                _vpuSetting.StreamSettings.OSD[osdNo].OptionOSD[0].Fieldid = OsdFieldid.field5;
                _vpuSetting.StreamSettings.OSD[osdNo].OptionOSD[0].Len.Value = field5Length;

                _vpuSetting.StreamSettings.OSD[osdNo].OptionOSD[1].Id.Value = 2;
                _vpuSetting.StreamSettings.OSD[osdNo].OptionOSD[1].Fieldid = OsdFieldid.field4;
                _vpuSetting.StreamSettings.OSD[osdNo].OptionOSD[1].Len.Value = field4Length;

                _vpuSetting.StreamSettings.OSD[osdNo].Separator.Mark.Value = "@";
            }
        }

		/// <summary>
		/// Splits a default budget of 5 characters for field5 and 4 for field4. A field shorter
		/// than its default shrinks to its own length, and a longer field may borrow the other
		/// field's unused room. A missing field lets the other one use a larger single cap.
		/// </summary>
		private void getOptionOsdLength(string field5Value, string field4Value, out int field5Length, out int field4Length)
		{
            field5Length = 5;
            field4Length = 4;
			int field5LeftLength = 0;
			int field4LeftLength = 0;

			// When both values fill their defaults, the lengths stay 5 and 4. For example, lengths
			// 7 and 6 still give 5 and 4.
			if( field5Value.Length >= 5 && field4Value.Length >= 4 )
			{
				return;
			}
			else if( string.IsNullOrEmpty(field5Value) && string.IsNullOrEmpty(field4Value) )
			{
				// With neither value present, both options get length zero.
				field5Length = 0;
				field4Length = 0;
				return;
			}
			else if( string.IsNullOrEmpty(field5Value) )
			{
                // Only field4 has text, so it may use up to 9 characters: a 12-character value
                // gives 9, and a 3-character value gives 3.
                int maxOptionLength = 9;
                field5Length = 0;
				field4Length = maxOptionLength < field4Value.Length ? maxOptionLength : field4Value.Length;
				return;
			}
			else if( string.IsNullOrEmpty(field4Value) )
			{
                // Only field5 has text, so its cap is 10 rather than 9: a 15-character value gives
                // 10, and a 6-character value gives 6.
                int fifthOptionLength = 10;
                field5Length = fifthOptionLength < field5Value.Length ? fifthOptionLength : field5Value.Length;
				field4Length = 0;
				return;
			}

			// From here both values are non-empty and at least one is shorter than its default, so
			// a short field's slot shrinks to its actual length.
			if( field5Value.Length < 5 )
			{
				field5Length = field5Value.Length;
			}

			if( field4Value.Length < 4 )
			{
				field4Length = field4Value.Length;
			}

            // A positive left length is unused room in that field's default slot. A negative one
            // is how far the value runs past its default.
            field5LeftLength = 5 - field5Value.Length;
            field4LeftLength = 4 - field4Value.Length;

			// Runs only when field5 is too long and field4 is too short, so at most one of this
			// block and the next can apply. For example, field5 of 7 and field4 of 2 give left
			// lengths of -2 and 2; the overflow of 2 fits, so field5Length becomes 7 and
			// field4Length stays 2.
			if( field5Value.Length > 5 && field4LeftLength > 0 )
			{
				if( ( field5LeftLength * -1 ) <= field4LeftLength )
				{
                    field5Length = field5Value.Length;
				}
				else
				{
                    // The overflow exceeds the spare room, so field5 grows only by what field4
                    // left. For example, field5 of 10 and field4 of 2 give 5 + 2 = 7, keeping the
                    // total at 9.
                    field5Length = field5Length + field4LeftLength;
				}
			}

			// This is the mirror case, where field4 borrows from field5. For example, field4 of 6
			// and field5 of 3 give left lengths of -2 and 2, so field4Length becomes 6. With
			// field4 of 9 and field5 of 3, it becomes 4 + 2 = 6.
			if( field4Value.Length > 4 && field5LeftLength > 0 )
			{
				if( ( field4LeftLength * -1 ) <= field5LeftLength )
				{
					field4Length = field4Value.Length;
				}
				else
				{
					field4Length = field4Length + field5LeftLength;
				}
			}

		}



        /// <summary>
        /// Writes five field definitions with Ids 1 to 5. Each state goes through convertFieldState
        /// and each default is copied as given.
        /// </summary>
        private bool convertFiveFieldCodeInfo(FiveFieldCodeInfo info)
        {
            createSystemSetting();

            if (_vpuSetting.SystemSettings.FieldDefinition == null)
            {
                _vpuSetting.SystemSettings.FieldDefinition = new FieldDefinitionSetting();
            }

            for (int fieldNo = 0; fieldNo < 5; fieldNo++)
            {
                if (_vpuSetting.SystemSettings.FieldDefinition[fieldNo] == null)
                {
                    _vpuSetting.SystemSettings.FieldDefinition[fieldNo] = new FieldDefinitionSetting.FieldDefinitionValue();
                }

                _vpuSetting.SystemSettings.FieldDefinition[fieldNo].Id.Value = fieldNo + 1;
                _vpuSetting.SystemSettings.FieldDefinition[fieldNo].FieldState = convertFieldState(info.GetFieldState(fieldNo));
                _vpuSetting.SystemSettings.FieldDefinition[fieldNo].FieldDefault.SetValue(info.GetFieldDefault(fieldNo));
            }

            return true;
        }


        /// <summary>
        /// The branches are exclusive. At 100 or above, only the Ver40 body-worn camera tree is
        /// written; from 4 to 99, only the older VPUAlarm switch; below 4, nothing.
        /// </summary>
        private bool convertBodyWornCameraInfo(BWCFEInfo info)
        {

            if (DataOperation.CmpV30Control() >= 100)
            {
                createBodyWornCameraSettingVer40();

                if (_vpuSetting.BodyWornCameraSettingsVer40.SimRecStart == null)
                {
                    _vpuSetting.BodyWornCameraSettingsVer40.SimRecStart = new SimRecStartSettingVer40();
                }

                if (_vpuSetting.BodyWornCameraSettingsVer40.VPURelay == null)
                {
                    _vpuSetting.BodyWornCameraSettingsVer40.VPURelay = new VPURelaySettingVer40();
                }

                if (_vpuSetting.BodyWornCameraSettingsVer40.SimRecStop == null)
                {
                    _vpuSetting.BodyWornCameraSettingsVer40.SimRecStop = new SimRecStopSettingVer40();
                }

                if (_vpuSetting.BodyWornCameraSettingsVer40.RecExtend == null)
                {
                    _vpuSetting.BodyWornCameraSettingsVer40.RecExtend = new RecExtendSettingVer40();
                }
                
                // Each boolean-like input goes through convertOnOff before being stored with
                // SetValue.
                _vpuSetting.BodyWornCameraSettingsVer40.SimRecStart.Sw.SetValue(convertOnOff(info.SimRecStart));
                _vpuSetting.BodyWornCameraSettingsVer40.VPURelay.Sw.SetValue(convertOnOff(info.VPURelay));
                _vpuSetting.BodyWornCameraSettingsVer40.SimRecStop.Sw.SetValue(convertOnOff(info.SimRecStop));
                _vpuSetting.BodyWornCameraSettingsVer40.RecExtend.Sw.SetValue(convertOnOff(info.RecExtend));

                // BLE is optional; when info.BLE is null, any existing BLE node is left unchanged.
                if (info.BLE != null)
                {
                    if (_vpuSetting.BodyWornCameraSettingsVer40.BLE == null)
                    {
                        _vpuSetting.BodyWornCameraSettingsVer40.BLE = new BLESettingVer40();
                    }

                    if (_vpuSetting.BodyWornCameraSettingsVer40.BLE.BLEregistration == null)
                    {
                        _vpuSetting.BodyWornCameraSettingsVer40.BLE.BLEregistration = new BLEregistrationSettingVer40();
                    }

                    _vpuSetting.BodyWornCameraSettingsVer40.BLE.BLEregistration.Sw.SetValue(convertOnOff(info.BLE.BLERegistration));
                    // The string from convertEnumString must match a BleRetentionOfPairingData
                    // member name, otherwise Enum.Parse throws an ArgumentException.
                    _vpuSetting.BodyWornCameraSettingsVer40.BLE.RetentionOfPairingData = (BleRetentionOfPairingData)Enum.Parse(typeof(BleRetentionOfPairingData), convertEnumString(info.BLE.RetentionOfPairingData));
                }

            }
            else if (DataOperation.CmpV30Control() >= 4)
            {

                // For targets from 4 to 99, only the VPUAlarm switch is written, into the
                // non-Ver40 BodyWornCameraSettings.
                createBodyWornCameraSetting();

                if (_vpuSetting.BodyWornCameraSettings.VPUAlarm == null)
                {
                    _vpuSetting.BodyWornCameraSettings.VPUAlarm = new VPUAlarmSetting();
                }
                _vpuSetting.BodyWornCameraSettings.VPUAlarm.Sw.SetValue(convertOnOff(info.VPUAlarm));

            }

            return true;
        }

        private bool convertBWCModeInfo(BWCModeInfo info)
        {

            // Below 7, the BWC mode is not written at all, but the method still reports true.
            if (DataOperation.CmpV30Control() >= 7)
            {
                createDeviceSetting();

                if (_vpuSetting.DeviceSettings.BWC == null)
                {
                    _vpuSetting.DeviceSettings.BWC = new BWCSetting();
                }

                // The input's BWCMode and the library's enum (aliased as BWCMode_Enm) are
                // different types. CTB maps to VT and every other input value maps to PC.
                _vpuSetting.DeviceSettings.BWC.Mode = info.BWCMode == BWCMode.CTB ? BWCMode_Enm.VT : BWCMode_Enm.PC;
            }

            return true;
        }

        private bool convertTriggerFilterInfo(TriggerFilterInfo info)
        {
            // Start filters are written before stop filters. A throw from the start mapping leaves
            // the stop filters unwritten.
            if (DataOperation.CmpV30Control() >= 7)
            {
                createTriggerFilterSetting();
                convertRecStartFilter(info.RecordStartInfo);
                convertRecStopFilter(info.RecordStopInfo);
            }

            return true;
        }

        /// <summary>
        /// A null array returns before RecStart is created, so the section keeps its previous
        /// state.
        /// </summary>
        private void convertRecStartFilter(TriggerFilterInfo.RecordInfo[] recinfo)
        {
            if (recinfo == null)
            {
                return;
            }

            if (_vpuSetting.TriggerFilterSettings.RecStart == null)
            {
                _vpuSetting.TriggerFilterSettings.RecStart = new RecStartSetting();
            }

            // Each entry sets one Action flag keyed by its event, so a repeated event ends with
            // the value of its last entry. An unmapped event throws partway through, leaving
            // earlier entries already written.
            foreach (TriggerFilterInfo.RecordInfo filterinfo in recinfo)
            {
                string key = convertRecStartEvent(filterinfo.Event);
                _vpuSetting.TriggerFilterSettings.RecStart.Action[key].Value = (filterinfo.Value == SwitchValue.ON); //ON=0, OFF=1
            }
        }

        /// <summary>
        /// Mirrors convertRecStartFilter for stop events, with keys from convertRecStopEvent.
        /// </summary>
        private void convertRecStopFilter(TriggerFilterInfo.StopInfo[] stopinfo)
        {
            if (stopinfo == null)
            {
                return;
            }

            if (_vpuSetting.TriggerFilterSettings.RecStop == null)
            {
                _vpuSetting.TriggerFilterSettings.RecStop = new RecStopSetting();
            }

            foreach (TriggerFilterInfo.StopInfo filterinfo in stopinfo)
            {
                string key = convertRecStopEvent(filterinfo.Event);
                _vpuSetting.TriggerFilterSettings.RecStop.Action[key].Value = (filterinfo.Value == SwitchValue.ON); //ON=0, OFF=1
            }
        }

        /// <summary>
        /// Writes UDE settings only when CmpV30Control() is at least 100. With ModeUDE off, only
        /// the switch is set and any UEMS2 data stays as it was.
        /// </summary>
        private bool convertUDEModeInfo(UDEModeInfo info)
        {
            if (DataOperation.CmpV30Control() >= 100)
            {
                createServerSetting();

                if (_vpuSetting.ServerSettings.UDE == null)
                {
                    _vpuSetting.ServerSettings.UDE = new UDESetting();
                }
                _vpuSetting.ServerSettings.UDE.Sw.SetValue(info.ModeUDE ? ON : OFF);

                if (info.ModeUDE == true)
                {
                    // These create calls must come before the helpers below, which dereference
                    // ProtocolSettings and UEMS2Settings directly.
                    createProtocolSetting();
                    createUEMS2Settings();

                    if (_vpuSetting.ProtocolSettings.SecureMode == null)
                    {
                        _vpuSetting.ProtocolSettings.SecureMode = new SecureModeSetting();
                    }
                    // Turning UDE on always forces SecureMode off.
                    _vpuSetting.ProtocolSettings.SecureMode.Sw.SetValue(OFF);

                    convertDMInfoFilter(info.DMInfo);
                    convertCMInfoFilter(info.CMInfo);
                    convertProxyFilter(info.Proxy);
                    convertNotificationFilter(info.Notification);
                }
            }
            return true;
        }

        /// <summary>
        /// Copies the device-management block. Numeric Port and KeepAlive are stored as their
        /// ToString text, because the setting values are set from strings.
        /// </summary>
        private void convertDMInfoFilter(UDEModeInfo.DMInfoValue dminfo)
        {
            if (dminfo == null)
            {
                return;
            }
            if (_vpuSetting.UEMS2Settings.DMInfo == null)
            {
                _vpuSetting.UEMS2Settings.DMInfo = new DMInfoSetting();
            }
            _vpuSetting.UEMS2Settings.DMInfo.CustomerID.SetValue(dminfo.CustomerID);
            _vpuSetting.UEMS2Settings.DMInfo.Domain.SetValue(dminfo.Domain);
            _vpuSetting.UEMS2Settings.DMInfo.Port.SetValue(dminfo.Port.ToString());
            _vpuSetting.UEMS2Settings.DMInfo.KeepAlive.SetValue(dminfo.KeepAlive.ToString());
            _vpuSetting.UEMS2Settings.DMInfo.UserName.SetValue(dminfo.UserName);
            _vpuSetting.UEMS2Settings.DMInfo.Password.SetValue(dminfo.Password);
        }

        /// <summary>
        /// Copies the CM block. A null input leaves any existing CMInfo node untouched.
        /// </summary>
        private void convertCMInfoFilter(UDEModeInfo.CMInfoValue cminfo)
        {
            if (cminfo == null)
            {
                return;
            }
            if (_vpuSetting.UEMS2Settings.CMInfo == null)
            {
                _vpuSetting.UEMS2Settings.CMInfo = new CMInfoSetting();
            }
            _vpuSetting.UEMS2Settings.CMInfo.Domain.SetValue(cminfo.Domain);
            _vpuSetting.UEMS2Settings.CMInfo.Port.SetValue(cminfo.Port.ToString());
            _vpuSetting.UEMS2Settings.CMInfo.UrlPath.SetValue(cminfo.UrlPath);
        }

        /// <summary>
        /// The UseProxy boolean is stored as the ON or OFF constant, and Port as its ToString text.
        /// </summary>
        private void convertProxyFilter(UDEModeInfo.ProxyValue proxy)
        {
            if (proxy == null)
            {
                return;
            }
            if (_vpuSetting.UEMS2Settings.Proxy == null)
            {
                _vpuSetting.UEMS2Settings.Proxy = new ProxySetting();
            }
            _vpuSetting.UEMS2Settings.Proxy.UseProxy.SetValue(proxy.UseProxy ? ON : OFF);
            _vpuSetting.UEMS2Settings.Proxy.Url.SetValue(proxy.Url);
            _vpuSetting.UEMS2Settings.Proxy.Port.SetValue(proxy.Port.ToString());
        }

        /// <summary>
        /// Only the interval is copied, as text.
        /// </summary>
        private void convertNotificationFilter(UDEModeInfo.NotificationValue notification)
        {
            if (notification == null)
            {
                return;
            }
            if (_vpuSetting.UEMS2Settings.Notification == null)
            {
                _vpuSetting.UEMS2Settings.Notification = new NotificationSetting();
            }
            _vpuSetting.UEMS2Settings.Notification.Interval.SetValue(notification.Interval.ToString());
        }

        /// <summary>
        /// Maps a start event to the lowercase key that indexes RecStart.Action. Most keys are the
        /// lowercase enum name, but the radar events shorten to "radtgt1" to "radtgt4" and
        /// "radown".
        /// </summary>
        private string convertRecStartEvent(TriggerRecordEvent ev)
        {
            if (ev == TriggerRecordEvent.REC)
            {
                return "rec";
            }
            else if (TriggerRecordEvent.ACC == ev)
            {
                return "acc";
            }
            else if (TriggerRecordEvent.PC == ev)
            {
                return "pc";
            }
            else if (TriggerRecordEvent.BE == ev)
            {
                return "be";
            }
            else if (TriggerRecordEvent.CAM == ev)
            {
                return "cam";
            }
            else if (TriggerRecordEvent.CAMGTRIG == ev)
            {
                return "camgtrig";
            }
            else if (TriggerRecordEvent.G1 == ev)
            {
                return "g1";
            }
            else if (TriggerRecordEvent.G2 == ev)
            {
                return "g2";
            }
            else if (TriggerRecordEvent.G3 == ev)
            {
                return "g3";
            }
            else if (TriggerRecordEvent.G4 == ev)
            {
                return "g4";
            }
            else if (TriggerRecordEvent.G5 == ev)
            {
                return "g5";
            }
            else if (TriggerRecordEvent.G6 == ev)
            {
                return "g6";
            }
            else if (TriggerRecordEvent.G7 == ev)
            {
                return "g7";
            }
            else if (TriggerRecordEvent.G8 == ev)
            {
                return "g8";
            }
            else if (TriggerRecordEvent.G9 == ev)
            {
                return "g9";
            }
            else if (TriggerRecordEvent.G10 == ev)
            {
                return "g10";
            }
            else if (TriggerRecordEvent.G11 == ev)
            {
                return "g11";
            }
            else if (TriggerRecordEvent.G12 == ev)
            {
                return "g12";
            }
            else if (TriggerRecordEvent.G13 == ev)
            {
                return "g13";
            }
            else if (TriggerRecordEvent.G14 == ev)
            {
                return "g14";
            }
            else if (TriggerRecordEvent.G15 == ev)
            {
                return "g15";
            }
            else if (TriggerRecordEvent.G16 == ev)
            {
                return "g16";
            }
            else if (TriggerRecordEvent.GPS == ev)
            {
                return "gps";
            }
            else if (TriggerRecordEvent.RADARTGT1 == ev)
            {
                return "radtgt1";
            }
            else if (TriggerRecordEvent.RADARTGT2 == ev)
            {
                return "radtgt2";
            }
            else if (TriggerRecordEvent.RADARTGT3 == ev)
            {
                return "radtgt3";
            }
            else if (TriggerRecordEvent.RADARTGT4 == ev)
            {
                return "radtgt4";
            }
            else if (TriggerRecordEvent.RADAROWN == ev)
            {
                return "radown";
            }
            else if (TriggerRecordEvent.BBU == ev)
            {
                return "bbu";
            }
            else if (TriggerRecordEvent.EXT == ev)
            {
                return "ext";
            }
            // Any enum value not listed above falls through to this generic exception, which
            // convertRecStartFilter does not catch.
            throw new Exception("Invalid input data");
        }
    }
}
