/*
 * Copies camera, time zone, OSD, administration and application settings from their info objects
 * into the shared _vpuSetting tree. Each method first calls the create… helpers for the sections
 * it touches. It then adds any missing node with a fresh instance and overwrites field values, so
 * existing nodes are reused and a second call rewrites the same fields. Many enum fields are
 * filled by turning the source value into a name with convertEnumString and parsing it with
 * Enum.Parse, which throws when the name is not a member. DataOperation.CmpV30Control() gates
 * behaviour: below 2 it narrows flip, mirror and angle, and from 14 on it copies authentication id
 * and password.
 */
using System;
using System.Diagnostics;
using Lorvolin.PRIVATRA.ICV;
using Lorvolin.PRIVATRA.ICV.Mk25VpuSettingLibrary;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
	/// <summary>
	/// Classes for generating VPU settings
	/// </summary>
    public partial class VPUSettingConvert
    {

		/// <summary>
		/// Process for converting camera information
		/// </summary>
		/// <param name="info">Camera info</param>
        /// <returns>Conversion result</returns>
		/// <exception><cref>VpuSettingConvertException</cref></exception>
        /// <exception><cref>NullReferenceException</cref></exception>
        /// <exception><cref>InvalidCastException</cref></exception>
        /// <exception><cref>ArgumentNullException</cref></exception>
        /// <exception><cref>FormatException</cref></exception>
        /// <exception><cref>OverflowException</cref></exception>
        private bool convertCameraInfoVer25(CameraInfoVer25 info)
        {
            // The lines below read _vpuSetting.CameraSettings without a null check of their own,
            // so they depend on this call having left that section in place.
            createCamereSetting();

            //CH
            if (null == _vpuSetting.CameraSettings.CH)
            {
                _vpuSetting.CameraSettings.CH = new CHSetting();
            }
            //CH No.1(front camera)
            if (null == _vpuSetting.CameraSettings.CH[0])
            {
                _vpuSetting.CameraSettings.CH[0] = new CHSetting.CHValue();
            }
            // Channel index 0 is the front camera and always gets Id 1; the loop below gives
            // indices 1 to 4 the Ids 2 to 5.
            _vpuSetting.CameraSettings.CH[0].Id.Value = 1;
            if (null == _vpuSetting.CameraSettings.CH[0].IR)
            {
                _vpuSetting.CameraSettings.CH[0].IR = new IRSetting();
            }
            //IRLevel  for LEVEL0 ~ LEVEL3 
            _vpuSetting.CameraSettings.CH[0].IR.Level = convertIrLevel(info.IRLevel);
            //IRTime  for OFF / 4s / 8s / 12s / 16s / 20s / 24s / 28s / 32s / 36s
            _vpuSetting.CameraSettings.CH[0].IR.Time = (IrTime)Enum.Parse(typeof(IrTime), convertEnumString(info.IRTime));
            //AutoZoom
            if (null == _vpuSetting.CameraSettings.CH[0].AutoZoom)
            {
                _vpuSetting.CameraSettings.CH[0].AutoZoom = new AutoZoomSetting();
            }
            // Enum.Parse throws if the name from convertEnumString is not an AutoZoomMagnification
            // member, and that exception leaves the method with the earlier fields already
            // written.
            _vpuSetting.CameraSettings.CH[0].AutoZoom.Magnification = (AutoZoomMagnification)Enum.Parse(typeof(AutoZoomMagnification), convertEnumString(info.AutoZoomMagnification));
            //AutoZoomTime for OFF / 5s / 10s / 15s / 20s / 30s / 35s / 40s
            _vpuSetting.CameraSettings.CH[0].AutoZoom.Time = (AutoZoomTime)Enum.Parse(typeof(AutoZoomTime), convertEnumString(info.AutoZoomTime));
            //AutoZoomEndPosition for 端末情報0 / [80] / [90] / 端末情報10
            _vpuSetting.CameraSettings.CH[0].AutoZoom.Endposition = -22 == info.AutoZoomEndPosition ? EndpositionLast.EndpositionLast : (EndpositionLast)Enum.Parse(typeof(EndpositionLast), convertEnumString(info.AutoZoomEndPosition));
            //ZoomLimit for WIDE / NORMAL / OFF
            _vpuSetting.CameraSettings.CH[0].ZOOM = (ChZoom)Enum.Parse(typeof(ChZoom), convertEnumString(info.ZoomLimit));
            //AGC for OFF / 15 ~ 35 by 4
            _vpuSetting.CameraSettings.CH[0].AGC = convertChAgc(info.AGCLevel);
            //Reverse Setting for  通常 / 左右反転 / 上下反転 / 上下左右反転
            CameraOutputImage camOutImg = info.CameraOutImgFront;
            // When CmpV30Control() returns less than 2, Mirror and Flip_Mirror on the front camera
            // both become Normal. For example, Flip_Mirror loses its flip as well as its mirror,
            // while a plain Flip passes through unchanged.
            if (2 > DataOperation.CmpV30Control() /*ver2.4ﾊﾝﾄﾞﾙ*/)
            {
                //左右反転 or 上下左右反転の場合は通常反転とする
                if (CameraOutputImage.Mirror == info.CameraOutImgFront || CameraOutputImage.Flip_Mirror == info.CameraOutImgFront)
                {
                    camOutImg = CameraOutputImage.Normal;
                }
            }
            // Flip and Mirror are both derived from the one adjusted camOutImg value, so a
            // combined setting sets both switches.
            _vpuSetting.CameraSettings.CH[0].Flip.SetValue(convertFlipOnOff(camOutImg));
            _vpuSetting.CameraSettings.CH[0].Mirror.SetValue(convertMirrorOnOff(camOutImg));
            //Night Eye Direct for OFF / ON
            _vpuSetting.CameraSettings.CH[0].NightEye = info.NightEye ? NightEye.On : NightEye.Off;
            //Super dynamic for OFF / ON
            _vpuSetting.CameraSettings.CH[0].SuperDynamic = info.SuperDynamic ? SuperDynamic.On : SuperDynamic.Off;
            //Acceleration Sens.Level for OFF / LEVEL0 ~ LEVEL7
            if (null == _vpuSetting.CameraSettings.CH[0].Gsensor)
            {
                _vpuSetting.CameraSettings.CH[0].Gsensor = new GsensorSetting();
            }
            // As with the other Enum.Parse calls, a GsensorSensLevel that maps to no
            // GsensorThreshold name throws instead of falling back to a default.
            _vpuSetting.CameraSettings.CH[0].Gsensor.Threshold = (GsensorThreshold)Enum.Parse(typeof(GsensorThreshold), convertEnumString(info.GsensorSensLevel));
            //Acceleration Sens.Mode for ALL / IN
            _vpuSetting.CameraSettings.CH[0].Gsensor.Mode = info.GsensorSensMode % 2;
            //別ID,PW設定
            if (14 <= DataOperation.CmpV30Control())
            {
                // The front camera's id and password are copied only when CmpV30Control() is 14 or
                // more; otherwise AuthID and AuthPW keep whatever value they already had.
                _vpuSetting.CameraSettings.CH[0].AuthID.Value = info.FrontCameraAuth._authID;
                _vpuSetting.CameraSettings.CH[0].AuthPW.Value = info.FrontCameraAuth._authPW;
            }
            // Both starting values are overwritten by the switch on every pass, so they only serve
            // as initial values for the loop.
            CameraOutputImage camOutImgWk = CameraOutputImage.Normal;   //反転情報（汎用変数として使用）
            CameraFOV camAngl = CameraFOV._150;                    //画角情報（汎用変数として使用）
            //CH No.2-5
            for (int index = 1; index < 5; ++index)
            {
                if (null == _vpuSetting.CameraSettings.CH[index])
                {
                    _vpuSetting.CameraSettings.CH[index] = new CHSetting.CHValue();
                }
                // The switch keys on this Id, so indices 1 to 4 select Other1 to Other4 and FOV[0]
                // to FOV[3]. info.FOV therefore needs at least four entries, or an
                // IndexOutOfRangeException is thrown.
                _vpuSetting.CameraSettings.CH[index].Id.Value = index + 1;
                switch (_vpuSetting.CameraSettings.CH[index].Id.Value)
                {
                    case 2: //CAM2設定
                        camOutImgWk = info.CameraOutImgOther1;
                        camAngl = info.FOV[0];
                        break;
                    case 3:
                        camOutImgWk = info.CameraOutImgOther2;
                        camAngl = info.FOV[1];
                        break;
                    case 4:
                        camOutImgWk = info.CameraOutImgOther3;
                        camAngl = info.FOV[2];
                        break;
                    case 5:
                        camOutImgWk = info.CameraOutImgOther4;
                        camAngl = info.FOV[3];
                        break;
                    default:
                        camOutImgWk = CameraOutputImage.Normal;
                        camAngl = CameraFOV._150;
                        break;
                }
                // Below 2, any setting with a vertical flip is reduced per channel: Id 2 keeps
                // only Flip, and the other channels get Normal. For example, Flip_Mirror on index
                // 1 (Id 2) becomes Flip, and Flip on index 3 (Id 4) becomes Normal. Mirror alone
                // is left as it is.
                if (2 > DataOperation.CmpV30Control() /*ver2.4ﾊﾝﾄﾞﾙ*/)
                {
                    //上下反転 or 上下左右反転の場合は、CAM2は上下反転、それ以外は通常とする
                    if (CameraOutputImage.Flip == camOutImgWk || CameraOutputImage.Flip_Mirror == camOutImgWk)
                    {
                        camOutImgWk = (2 == _vpuSetting.CameraSettings.CH[index].Id.Value) ? CameraOutputImage.Flip : CameraOutputImage.Normal;
                    }
                }
                _vpuSetting.CameraSettings.CH[index].Flip.SetValue(convertFlipOnOff(camOutImgWk)); //上下反転設定
                _vpuSetting.CameraSettings.CH[index].Mirror.SetValue(convertMirrorOnOff(camOutImgWk)); // 左右反転設定
                //angle(画角) for 150° / 上級可変150° / オフ
                if (2 <= DataOperation.CmpV30Control())
                {
                    //Ver3.0 for 150° / 上級可変150° / オフ
                    _vpuSetting.CameraSettings.CH[index].Angle = (0 == index) ? ChAngle.FOV150 /*前カメラ*/ : convertAngleValue(camAngl);
                }
                else
                {
                    // Below 2, every rear channel gets FOV150 whatever info.FOV holds.
                    _vpuSetting.CameraSettings.CH[index].Angle = ChAngle.FOV150;
                }
            }

            //Other Camera Authentication
            if (14 <= DataOperation.CmpV30Control())
            {
                // CH[1] to CH[4] are certain to exist here because the loop above created any that
                // were missing. As for the front camera, this copy needs CmpV30Control() of 14 or
                // more.
                _vpuSetting.CameraSettings.CH[1].AuthID.Value = info.Other1CameraAuth._authID;
                _vpuSetting.CameraSettings.CH[1].AuthPW.Value = info.Other1CameraAuth._authPW;
                _vpuSetting.CameraSettings.CH[2].AuthID.Value = info.Other2CameraAuth._authID;
                _vpuSetting.CameraSettings.CH[2].AuthPW.Value = info.Other2CameraAuth._authPW;
                _vpuSetting.CameraSettings.CH[3].AuthID.Value = info.Other3CameraAuth._authID;
                _vpuSetting.CameraSettings.CH[3].AuthPW.Value = info.Other3CameraAuth._authPW;
                _vpuSetting.CameraSettings.CH[4].AuthID.Value = info.Other4CameraAuth._authID;
                _vpuSetting.CameraSettings.CH[4].AuthPW.Value = info.Other4CameraAuth._authPW;
            }
            // The method has no false path; a conversion error surfaces only as one of the
            // exceptions listed above.
            return true;
        }

		/// <summary>
		/// Process for converting time settings
		/// </summary>
		/// <param name="info">Time info</param>
        /// <returns>Conversion result</returns>
        private bool convertTimeInfoVer25(TimeInfoVer25 info)
        {
            // The time zone fields below go to _vpuSetting.TimeSettings, which this call is relied
            // on to provide.
            createTimeSetting();

            if (null == _vpuSetting.TimeSettings.TimeZone)
            {
                _vpuSetting.TimeSettings.TimeZone = new TimeZoneSetting();
            }
            //Short Area Name
            _vpuSetting.TimeSettings.TimeZone.ShortName.Value = info.CurrentTimeZone.ShortAreaName;
            //Long Area Name
            _vpuSetting.TimeSettings.TimeZone.LongName.Value = info.CurrentTimeZone.LongAreaName;
            //Time Difference
            _vpuSetting.TimeSettings.TimeZone.Rule.Value = info.CurrentTimeZone.TimeDifference;
            // The three zone values are copied as given, with no check or conversion.
            return true;
        }

		/// <summary>
		/// Process for converting OSD settings
		/// </summary>
		/// <param name="info">OSD info</param>
        /// <returns>Conversion result</returns>
        private bool convertOSDInfoVer25(OSDInfoVer25 info)
        {
            // Both sections are needed because the date style goes under TimeSettings while the
            // per-stream OSD entries go under StreamSettings.
            createTimeSetting();
            createStreamSetting();

            if (null == _vpuSetting.TimeSettings.Style)
            {
                _vpuSetting.TimeSettings.Style = new StyleSetting();
            }
            // Type is fixed to Date, and only the Value comes from info.DateStyle.
            _vpuSetting.TimeSettings.Style.Type = StyleType.Date;
            _vpuSetting.TimeSettings.Style.Value = convertDateStyle(info.DateStyle);

            if (null == _vpuSetting.StreamSettings.OSD)
            {
                _vpuSetting.StreamSettings.OSD = new OSDSetting();
            }
            // Five OSD entries get Ids 1 to 5, the same count as the camera channels above.
            for (int number = 0; number < 5; ++number)
            {
                if (null == _vpuSetting.StreamSettings.OSD[number])
                {
                    _vpuSetting.StreamSettings.OSD[number] = new OSDSetting.OSDValue();
                }
                _vpuSetting.StreamSettings.OSD[number].Id.Value = number + 1;
                _vpuSetting.StreamSettings.OSD[number].Master = OsdMaster.Master;
                // Every entry gets the same Master flag and display position; only the three
                // switches below differ between entries.
                _vpuSetting.StreamSettings.OSD[number].Pos = convertOsdPos(info.DisplayPosition);
                //Date
                _vpuSetting.StreamSettings.OSD[number].Date.SetValue(convertOnOff( (0 == number) ? info.OsdTimeFrontSwitch : info.OsdTimeOtherSwitch));
                //Trigger
                _vpuSetting.StreamSettings.OSD[number].Trigger.SetValue(convertOnOff((0 == number) ? info.OsdTriggerFrontSwitch : info.OsdTriggerOtherSwitch));
                //Field
                _vpuSetting.StreamSettings.OSD[number].Field.SetValue(convertOnOff((0 == number) ? info.OsdVehicleIDFrontSwitch : info.OsdVehicleIDOtherSwitch));
                if (null == _vpuSetting.StreamSettings.OSD[number].Separator)
                {
                    _vpuSetting.StreamSettings.OSD[number].Separator = new SeparatorSetting();
                }
                // Every entry gets "@" as its separator mark, whatever is in the info object.
                _vpuSetting.StreamSettings.OSD[number].Separator.Mark.SetValue("@");
            }
            return true;
        }

		/// <summary>
		/// Process for converting administration settings
		/// </summary>
		/// <param name="info">Administration setting info</param>
        /// <returns>Conversion result</returns>
        private bool convertAdminSetInfoVer25(AdminSetInfoVer25 info)
        {
            // Upload mode and key lock are written under SystemSettings and auto power-off under
            // RecordingSettings, so both sections are prepared first.
            createSystemSetting();
            createRecordingSetting();

            if (null == _vpuSetting.SystemSettings.UploadMode)
            {
                _vpuSetting.SystemSettings.UploadMode = new UploadModeSetting();
            }
            if (null == _vpuSetting.SystemSettings.KeyLock)
            {
                _vpuSetting.SystemSettings.KeyLock = new KeyLockSetting();
            }
            _vpuSetting.SystemSettings.UploadMode.Value = convertSystemUploadMode(info.UploadMode);
            _vpuSetting.SystemSettings.KeyLock.Value = convertSystemKeyLock(info.AdminLock);

            if (null == _vpuSetting.RecordingSettings.AutoPowerOff)
            {
                _vpuSetting.RecordingSettings.AutoPowerOff = new RecAutoPowerOffSetting();
            }
            // A PowerOffTime of -180 maps straight to the RecAutoPowerOff member without parsing.
            // Any other value is parsed by name and throws if no member matches.
            _vpuSetting.RecordingSettings.AutoPowerOff.Value = -180 == info.PowerOffTime ? 
                                                              RecAutoPowerOff.RecAutoPowerOff ://OFFの場合
                                                              (RecAutoPowerOff)Enum.Parse(typeof(RecAutoPowerOff), convertEnumString(info.PowerOffTime));
            return true;
        }

		/// <summary>
		/// Process for converting application settings
		/// </summary>
		/// <param name="info">Application setting info</param>
        /// <returns>Conversion result</returns>
        private bool convertConfigApplication(ConfigApplication info)
        {
            // This method writes to three sections, field definitions, the server range and the
            // polling switch, and prepares all three up front.
            createSystemSetting();
            createServerSetting();
            createProtocolSetting();

			//User Field Setting
			if( null == _vpuSetting.SystemSettings.FieldDefinition)
			{
				_vpuSetting.SystemSettings.FieldDefinition = new FieldDefinitionSetting(); 
			}
			// The loop reads indices 0 to 4 of FieldAttribute and FieldDefault, so each must hold
			// at least five entries.
			for (int index = 0; index < 5; ++index)
			{
				if (null == _vpuSetting.SystemSettings.FieldDefinition[index])
				{
					_vpuSetting.SystemSettings.FieldDefinition[index] = new FieldDefinitionSetting.FieldDefinitionValue(); 
				}
				_vpuSetting.SystemSettings.FieldDefinition[index].Id.Value  = index + 1;
				_vpuSetting.SystemSettings.FieldDefinition[index].FieldState = convertFieldState(info.FieldAttribute[index]);
				_vpuSetting.SystemSettings.FieldDefinition[index].FieldDefault.SetValue(info.FieldDefault[index]);
			}

            if (null == _vpuSetting.ServerSettings.BES)
            {
                _vpuSetting.ServerSettings.BES = new BESSetting();
            }
            if (null == _vpuSetting.ServerSettings.BES.IP)
            {
                _vpuSetting.ServerSettings.BES.IP = new BESIPSetting();
            }
            if (null == _vpuSetting.ServerSettings.BES.IP[0])
            {
                _vpuSetting.ServerSettings.BES.IP[0] = new BESIPSetting.BESIPValue();
            }
            // Only the first range entry is written, with Id 1.
            _vpuSetting.ServerSettings.BES.IP[0].Id.Value = 1;
            _vpuSetting.ServerSettings.BES.IP[0].START.SetValue(info.ServerIPAddress);
            // START takes the full ServerIPAddress, but END keeps only the text after the last dot
            // of ServerIPAddressTo; for example, a value ending in ".200" gives "200". With no
            // dot, LastIndexOf returns -1, the start becomes 0 and the whole string is kept. A
            // null value throws NullReferenceException.
            _vpuSetting.ServerSettings.BES.IP[0].END.SetValue(info.ServerIPAddressTo.Substring(info.ServerIPAddressTo.LastIndexOf('.') + 1));

            if (null == _vpuSetting.ProtocolSettings.BEScan)
            {
                _vpuSetting.ProtocolSettings.BEScan = new BEScanSetting();
            }
            if (null == _vpuSetting.ProtocolSettings.BEScan.BEScanPeriod)
            {
                _vpuSetting.ProtocolSettings.BEScan.BEScanPeriod = new BEScanPeriodSetting();
            }
            // The bool is first turned into a SwitchValue so the shared convertOnOff helper can be
            // reused.
            _vpuSetting.ProtocolSettings.BEScan.Sw.SetValue(convertOnOff(info.PollServerIsEnabled ? SwitchValue.SW_ON : SwitchValue.SW_OFF));
            // The interval is multiplied by 1000 before storing; an interval of 30 becomes 30000.
            // The same product goes to both UploadLAN and WirelessLAN, so the two periods cannot
            // differ.
            _vpuSetting.ProtocolSettings.BEScan.BEScanPeriod.UploadLAN.Value = info.PollServerInterval * 1000;
            _vpuSetting.ProtocolSettings.BEScan.BEScanPeriod.WirelessLAN.Value = info.PollServerInterval * 1000;
            return true;
        }


    }
}
