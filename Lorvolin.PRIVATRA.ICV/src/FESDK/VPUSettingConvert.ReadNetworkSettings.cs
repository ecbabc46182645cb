/*
 * Converts the sections of a parsed device settings document into the shared _vpuSettingData
 * object: camera channels, time zone and date style, system options, network ports, Bluetooth and
 * protocol settings. Each section method returns early on a null section, creates the part of
 * _vpuSettingData it writes if that part is still null, then copies or converts values through
 * helper converters that mostly get the currently stored value as a second argument. Network
 * values land in port slots reached through NetworkInfo.GetPortInfo: 0 for PC LAN, 1 for upload
 * LAN, 2 for wireless and 3 for AP LAN, and the VPU bridge section writes into slots 0 and 3 again
 * after those. Every bool method returns true on all of its paths, and the callers in this file
 * ignore the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorvolin.PRIVATRA.ICV.Mk25VpuSettingLibrary;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    public partial class VPUSettingConvert
    {
        /// <summary>
        /// Cameraの情報の変換
        /// </summary>
        /// <param name="setting">対象の変換範囲</param>
        /// <returns>変換できたか否か</returns>
        private bool convertChSetting(CHSetting setting)
        {
            // A null channel section leaves all camera data as it is and still reports success,
            // matching the null handling of the other section converters.
            if (setting == null)
            {
                return true;
            }

            // DefaultInfo and CameraInfo are created before the loop because case 1 writes into
            // both, and the other cases read CameraInfo's arrays and auth objects.
            if (this._vpuSettingData.DefaultInfo == null)
            {
                this._vpuSettingData.DefaultInfo = new DefaultInfoVer25();
            }

            if (this._vpuSettingData.CameraInfo == null)
            {
                this._vpuSettingData.CameraInfo = new CameraInfoVer25();
            }

            // Walks five channel slots. An empty slot is skipped, so a document with only some
            // channels updates only the matching camera fields and keeps every other field at its
            // stored value.
            for (int i = 0; i < 5; i++)
            {
                if (setting[i] != null)
                {
                    // The channel's Id, not its slot position, picks which block of target fields
                    // is written. Each case then reads from a fixed slot: Id 1 reads setting[0],
                    // Id 2 reads setting[1], and so on up to Id 5 reading setting[4]. An Id
                    // outside 1 to 5 matches no case and is ignored.
                    switch (setting[i].Id.Value)
                    {
                        case 1:
                            // Only channel 1 feeds DefaultInfo and the shared camera options (IR,
                            // zoom, AGC, G-sensor). Each converter receives the stored value as
                            // its second argument next to the incoming one.
                            this._vpuSettingData.DefaultInfo.Backlight = this.convertInitSwitchValue(setting[0].BackLight.CaLast, this._vpuSettingData.DefaultInfo.Backlight);
                            this._vpuSettingData.DefaultInfo.NightViewMode = convertInitNightViewMode(setting[0].NightView.CaLast, this._vpuSettingData.DefaultInfo.NightViewMode);
                            this._vpuSettingData.DefaultInfo.IR = this.convertInitIROption(setting[0].IR.Mode.CaLast, this._vpuSettingData.DefaultInfo.IR);
                            this._vpuSettingData.DefaultInfo.FrontCameraLED = this.convertInitSwitchValue(setting[0].CameraRecLED.Front.CaLast, this._vpuSettingData.DefaultInfo.FrontCameraLED);
                            this._vpuSettingData.DefaultInfo.RearCameraLED = this.convertInitSwitchValue(setting[0].CameraRecLED.Back.CaLast, this._vpuSettingData.DefaultInfo.RearCameraLED);
                            this._vpuSettingData.DefaultInfo.AEShift = this.convertInitAEShift(setting[0].AE.CaLast, this._vpuSettingData.DefaultInfo.AEShift);
                            this._vpuSettingData.CameraInfo.IRLevel = this.convertIRLevelValue(setting[0].IR.Level, this._vpuSettingData.CameraInfo.IRLevel);
                            this._vpuSettingData.CameraInfo.IRTime = this.convertIRTime(setting[0].IR.Time, this._vpuSettingData.CameraInfo.IRTime);
                            this._vpuSettingData.CameraInfo.AutoZoomMagnification = this.convertAutoZoomMagnification(setting[0].AutoZoom.Magnification,this._vpuSettingData.CameraInfo.AutoZoomMagnification);
                            this._vpuSettingData.CameraInfo.AutoZoomEndPosition = this.convertAutoZoomEndPosition(setting[0].AutoZoom.Endposition, this._vpuSettingData.CameraInfo.AutoZoomEndPosition);
                            this._vpuSettingData.CameraInfo.AutoZoomTime = this.convertAutoZoomTime(setting[0].AutoZoom.Time, this._vpuSettingData.CameraInfo.AutoZoomTime);
                            this._vpuSettingData.CameraInfo.ZoomLimit = this.convertZoomLimit(setting[0].ZOOM, this._vpuSettingData.CameraInfo.ZoomLimit);
                            this._vpuSettingData.CameraInfo.AGCLevel = this.convertAGCLevelValue(setting[0].AGC, this._vpuSettingData.CameraInfo.AGCLevel);
                            // Mirror and Flip are passed as strings to one converter, which
                            // combines them into a single output image setting for the front
                            // camera.
                            this._vpuSettingData.CameraInfo.CameraOutImgFront = this.convertCameraOutImg(setting[0].Mirror.ToString(), setting[0].Flip.ToString(), this._vpuSettingData.CameraInfo.CameraOutImgFront);
                            // Uses the group's app name when the channel names a known camera
                            // group, otherwise the model string.
                            this._vpuSettingData.CameraInfo.FrontCameraModelName = this._getCameraModelNameForCameraInfo(setting[0]);
                            // Any NightEye or SuperDynamic value other than Off counts as enabled,
                            // so an unrecognised non-Off value also turns the flag on.
                            this._vpuSettingData.CameraInfo.NightEye = !(setting[0].NightEye == NightEye.Off);
                            this._vpuSettingData.CameraInfo.SuperDynamic = !(setting[0].SuperDynamic == SuperDynamic.Off);
                            // The G-sensor block is optional. Without it, both the sensitivity
                            // level and the mode keep their stored values.
                            if (setting[0].Gsensor != null)
                            {
                                this._vpuSettingData.CameraInfo.GsensorSensLevel = this.convertGsensorThreshold(setting[0].Gsensor.Threshold, this._vpuSettingData.CameraInfo.GsensorSensLevel);
                                // The mode is only overwritten while the stored mode is below 2.
                                // Once a mode of 2 or more is stored, later documents cannot
                                // change it through this path, although the threshold level is
                                // still updated.
                                if (this._vpuSettingData.CameraInfo.GsensorSensMode < 2)
                                {
                                    this._vpuSettingData.CameraInfo.GsensorSensMode = setting[0].Gsensor.Mode;
                                }
                            }
                            // Authentication values are copied as they stand into the front
                            // camera's auth object, with no conversion.
                            this._vpuSettingData.CameraInfo.FrontCameraAuth._authID = setting[0].AuthID.Value;
                            this._vpuSettingData.CameraInfo.FrontCameraAuth._authPW = setting[0].AuthPW.Value;
                            break;
                        case 2:
                            // Channels 2 to 5 share one pattern: output image orientation, model
                            // name, a field of view stored at FOV[Id - 2], and auth values. For
                            // example, Id 3 writes FOV[1] and the Other2 fields.
                            this._vpuSettingData.CameraInfo.CameraOutImgOther1 = this.convertCameraOutImg(setting[1].Mirror.ToString(), setting[1].Flip.ToString(), this._vpuSettingData.CameraInfo.CameraOutImgOther1);
                            this._vpuSettingData.CameraInfo.Other1CameraModelName = this._getCameraModelNameForCameraInfo(setting[1]);
                            this._vpuSettingData.CameraInfo.FOV[0] = this.convertCameraFOV(setting[1].Angle, this._vpuSettingData.CameraInfo.FOV[0]);
                            this._vpuSettingData.CameraInfo.Other1CameraAuth._authID = setting[1].AuthID.Value;
                            this._vpuSettingData.CameraInfo.Other1CameraAuth._authPW = setting[1].AuthPW.Value;
                            break;
                        case 3:
                            this._vpuSettingData.CameraInfo.CameraOutImgOther2 = this.convertCameraOutImg(setting[2].Mirror.ToString(), setting[2].Flip.ToString(), this._vpuSettingData.CameraInfo.CameraOutImgOther2);
                            this._vpuSettingData.CameraInfo.Other2CameraModelName = this._getCameraModelNameForCameraInfo(setting[2]);
                            this._vpuSettingData.CameraInfo.FOV[1] = this.convertCameraFOV(setting[2].Angle, this._vpuSettingData.CameraInfo.FOV[1]);
                            this._vpuSettingData.CameraInfo.Other2CameraAuth._authID = setting[2].AuthID.Value;
                            this._vpuSettingData.CameraInfo.Other2CameraAuth._authPW = setting[2].AuthPW.Value;
                            break;
                        case 4:
                            this._vpuSettingData.CameraInfo.CameraOutImgOther3 = this.convertCameraOutImg(setting[3].Mirror.ToString(), setting[3].Flip.ToString(), this._vpuSettingData.CameraInfo.CameraOutImgOther3);
                            this._vpuSettingData.CameraInfo.Other3CameraModelName = this._getCameraModelNameForCameraInfo(setting[3]);
                            this._vpuSettingData.CameraInfo.FOV[2] = this.convertCameraFOV(setting[3].Angle, this._vpuSettingData.CameraInfo.FOV[2]);
                            this._vpuSettingData.CameraInfo.Other3CameraAuth._authID = setting[3].AuthID.Value;
                            this._vpuSettingData.CameraInfo.Other3CameraAuth._authPW = setting[3].AuthPW.Value;
                            break;
                        case 5:
                            this._vpuSettingData.CameraInfo.CameraOutImgOther4 = this.convertCameraOutImg(setting[4].Mirror.ToString(), setting[4].Flip.ToString(), this._vpuSettingData.CameraInfo.CameraOutImgOther4);
                            this._vpuSettingData.CameraInfo.Other4CameraModelName = this._getCameraModelNameForCameraInfo(setting[4]);
                            this._vpuSettingData.CameraInfo.FOV[3] = this.convertCameraFOV(setting[4].Angle, this._vpuSettingData.CameraInfo.FOV[3]);
                            this._vpuSettingData.CameraInfo.Other4CameraAuth._authID = setting[4].AuthID.Value;
                            this._vpuSettingData.CameraInfo.Other4CameraAuth._authPW = setting[4].AuthPW.Value;
                            break;
                    }
                }
            }

            // Reached for any mix of present and missing channels, so the result does not tell the
            // caller whether anything was written.
            return true;
        }

        /// <summary>
        /// カメラモデル名を正規化する
        /// </summary>
        /// <param name="chVal"></param>
        /// <returns></returns>
        private string _getCameraModelNameForCameraInfo(CHSetting.CHValue chVal)
        {
            // Both conditions are needed: an empty group falls straight to the model name without
            // consulting CameraList, and a non-empty group that CameraList does not recognise also
            // falls back to the model.
            if (!string.IsNullOrEmpty(chVal.Group.Value) && CameraList.isCameraGroupName(chVal.Group.Value))
            {
                return CameraList.getCameraGroupAPPName(chVal.Group.Value);
            }
            else
            {
                // The model is turned into text with ToString, so the result depends on how the
                // Model value formats itself.
                return chVal.Model.ToString();
            }
        }

        /// <summary>
        /// TimeSetting要素の変換
        /// </summary>
        /// <param name="setting">対象の変換範囲</param>
        /// <returns>変換できたか否か</returns>
        private bool convertTimeSettingsSetting(TimeSettingsSetting setting)
        {
            // A missing time section changes neither the time zone data nor the date style.
            if (setting == null)
            {
                return true;
            }

            // Time zone and date style are independent, and each one handles its own null
            // sub-element.
            this.convertTimeZoneSetting(setting.TimeZone);

            this.convertStyleSetting(setting.Style);


            return true;
        }

        /// <summary>
        /// TimeZoneSetting要素の変換
        /// </summary>
        /// <param name="setting">対象の変換範囲</param>
        private void convertTimeZoneSetting(TimeZoneSetting setting)
        {
            if (setting == null)
            {
                return;
            }

            // TimeInfo is created on first use so that the zone list and the current zone have
            // somewhere to go.
            if (this._vpuSettingData.TimeInfo == null)
            {
                this._vpuSettingData.TimeInfo = new TimeInfoVer25();
            }

            // Builds a zone entry from the document's short name, long name and rule, and stores
            // the rule as the time difference.
            TimeInfo.TimeZoom timeZone = new TimeInfo.TimeZoom();
            timeZone.ShortAreaName = setting.ShortName.Value;
            timeZone.LongAreaName = setting.LongName.Value;
            timeZone.TimeDifference = setting.Rule.Value;

            // The list copy constructor needs TimeZoneList to be non-null. The copy lets an entry
            // be appended before the array is replaced as a whole.
            List<TimeInfo.TimeZoom> zonLst = new List<TimeInfo.TimeZoom>(this._vpuSettingData.TimeInfo.TimeZoneList);
            // A zone counts as a duplicate only when all three fields match exactly. For example,
            // the same names with a different rule value are added as a second entry.
            if (!zonLst.Exists(delegate(TimeInfo.TimeZoom item)
                {
                    return item.ShortAreaName == timeZone.ShortAreaName &&
                        item.LongAreaName == timeZone.LongAreaName &&
                        item.TimeDifference == timeZone.TimeDifference;
                }))
            {
                zonLst.Add(timeZone);
                // The array is reassigned only when something was added, so an existing duplicate
                // leaves the list untouched.
                this._vpuSettingData.TimeInfo.TimeZoneList = zonLst.ToArray();
            }
            // The current zone is always the newly built object, even when an equal entry is
            // already in the list, so it is a separate instance from that list entry.
            this._vpuSettingData.TimeInfo.CurrentTimeZone = timeZone;
        }

        /// <summary>
        /// StyleSetting要素の変換
        /// </summary>
        /// <param name="setting">対象の変換範囲</param>
        private void convertStyleSetting(StyleSetting setting)
        {
            if (setting == null)
            {
                return;
            }

            // OSDInfo is created on demand because the date style lives there.
            if (this._vpuSettingData.OSDInfo == null)
            {
                this._vpuSettingData.OSDInfo = new OSDInfoVer25();
            }

            // The date format style is converted with the stored style as the second argument.
            this._vpuSettingData.OSDInfo.DateStyle = this.convertDateTimeStyle(setting.Value, this._vpuSettingData.OSDInfo.DateStyle);
        }

        /// <summary>
        /// SystemSettingsSetting要素の変換
        /// </summary>
        /// <param name="setting">対象の変換範囲</param>
        /// <returns>変換できたか否か</returns>
        private bool convertSystemSettingsSetting(SystemSettingsSetting setting)
        {
            // A missing system section leaves admin, officer field, PC and related settings
            // unchanged.
            if (setting == null)
            {
                return true;
            }

            // アップロードモード取得
            this.convertUploadModeSetting(setting.UploadMode);
            // キーロック取得
            this.convertKeyLockSetting(setting.KeyLock);
            // フィールド定義取得
            this.convertFieldDefinitionSetting(setting.FieldDefinition);
            // 自動クリア取得
            this.convertAutoClearSetting(setting.AutoClear);
            // エラーログ格納
            this.convertErrorLogSetting(setting.ErrorLog);
            // システム名（＝登録管理名）を格納
            this.convertSystemNameSetting(setting.SystemName);

            // The sub-converters run in a fixed order, but each writes to separate targets, so the
            // order does not change the outcome.
            return true;
        }

        /// <summary>
        /// UploadModeSetting要素の変換
        /// </summary>
        /// <param name="setting">対象の変換範囲</param>
        private void convertUploadModeSetting(UploadModeSetting setting)
        {
            if (setting == null)
            {
                return;
            }

            // AdminSetInfo is shared with the key lock converter; whichever runs first creates it
            // and the other reuses it.
            if (this._vpuSettingData.AdminSetInfo == null)
            {
                this._vpuSettingData.AdminSetInfo = new AdminSetInfoVer25();
            }

            // The upload mode is converted with the stored upload mode as the second argument.
            this._vpuSettingData.AdminSetInfo.UploadMode = this.convertUploadType(setting.Value, this._vpuSettingData.AdminSetInfo.UploadMode);
        }

        /// <summary>
        /// KeyLockSetting要素の変換
        /// </summary>
        /// <param name="setting">対象の変換範囲</param>
        /// <returns>変換できたか否か</returns>
        private bool convertKeyLockSetting(KeyLockSetting setting)
        {
            // A null key lock element keeps the stored admin lock value.
            if (setting == null)
            {
                return true;
            }

            if (this._vpuSettingData.AdminSetInfo == null)
            {
                this._vpuSettingData.AdminSetInfo = new AdminSetInfoVer25();
            }

            // The key lock value maps to AdminLock; the stored value is passed as the converter's
            // second argument.
            this._vpuSettingData.AdminSetInfo.AdminLock = this.convertKeyLockValue(setting.Value, this._vpuSettingData.AdminSetInfo.AdminLock);

            return true;
        }




        /// <summary>
        /// FieldDefinitionSetting要素の変換
        /// </summary>
        /// <param name="setting">対象の変換範囲</param>
        /// <returns>変換できたか否か</returns>
        private bool convertFieldDefinitionSetting(FieldDefinitionSetting setting)
        {
            // A missing field definition leaves all five field names, attributes and defaults as
            // they are.
            if (setting == null)
            {
                return true;
            }

            // OfficerInfo, ConfigApplication and the two five-slot arrays are created as needed;
            // the loop below writes indexes 0 to 4 in each.
            if (this._vpuSettingData.OfficerInfo == null)
            {
                this._vpuSettingData.OfficerInfo = new Lorvolin.PRIVATRA.ICV.COMMON.OfficerInfo();
            }

            if (this._vpuSettingData.ConfigApplication == null)
            {
                this._vpuSettingData.ConfigApplication = new ConfigApplication();
            }

            if (this._vpuSettingData.FieldAttribute == null)
            {
                // Sized for five fields to match the loop and the Id range it expects.
                this._vpuSettingData.FieldAttribute = new string[5];
            }

            if (this._vpuSettingData.FieldDefault == null)
            {
                this._vpuSettingData.FieldDefault = new string[5];
            }

            // Unlike the camera and DHCP loops, this one reads all five slots with no null check
            // and no range check. Each slot must be present and carry an Id from 1 to 5, or the
            // lookup or the indexing throws.
            for (int i = 0; i < 5; i++)
            {
                // Id.Value.Value requires the Id to be set. The Id gives the target position, for
                // example a slot whose Id is 3 writes index 2.
                int fieldIndex = setting[i].Id.Value.Value - 1;
                this._vpuSettingData.OfficerInfo.SetFieldName(fieldIndex, setting[i].FieldName.ToString());
                // The UI attribute is converted first, and its new value is then passed as the
                // second argument when the stored attribute is derived on the next line, so these
                // two lines must stay in this order.
                this._vpuSettingData.ConfigApplication.FieldAttribute[fieldIndex] = this.convertFieldAttributeForUI(setting[i].FieldState, this._vpuSettingData.ConfigApplication.FieldAttribute[fieldIndex]);
                this._vpuSettingData.FieldAttribute[fieldIndex] = this.convertFieldAttribute(setting[i].FieldState, this._vpuSettingData.ConfigApplication.FieldAttribute[fieldIndex]);
                // The stored default is copied from the ConfigApplication value just written,
                // which keeps both copies equal.
                this._vpuSettingData.ConfigApplication.FieldDefault[fieldIndex] = setting[i].FieldDefault.ToString();
                this._vpuSettingData.FieldDefault[fieldIndex] = this._vpuSettingData.ConfigApplication.FieldDefault[fieldIndex];
            }
            return true;
        }

        /// <summary>
        /// AutoClearSetting要素の変換
        /// </summary>
        /// <param name="setting">対象の変換範囲</param>
        /// <returns>変換できたか否か</returns>
        private bool convertAutoClearSetting(AutoClearSetting setting)
        {
            if (setting == null)
            {
                return true;
            }

            // PCSetInfo is created on demand because the clear-user-info switch lives there.
            if (this._vpuSettingData.PCSetInfo == null)
            {
                this._vpuSettingData.PCSetInfo = new PCSetInfoVer25();
            }

            // The on/off switch is passed as text together with the stored ClearUserInfo value.
            this._vpuSettingData.PCSetInfo.ClearUserInfo = this.convertSwitchValue(setting.Sw.ToString(), this._vpuSettingData.PCSetInfo.ClearUserInfo);
            return true;
        }

        /// <summary>
        /// ErrorLogSetting要素の変換
        /// </summary>
        /// <param name="setting">対象の変換範囲</param>
        /// <returns>変換できたか否か</returns>
        private bool convertErrorLogSetting(ErrorLogSetting setting)
        {
            // Returns true for any input, including null, and leaves _vpuSettingData unchanged.
            return true;
        }

        /// <summary>
        /// SystemNameSetting要素の変換
        /// </summary>
        /// <param name="setting">対象の変換範囲</param>
        /// <returns>変換できたか否か</returns>
        private bool convertSystemNameSetting(SystemNameSetting setting)
        {
            // Returns true for any input, including null, and does not store the system name.
            return true;
        }

        /// <summary>
        /// NetworkSettingsSetting
        /// </summary>
        /// <param name="setting">対象の変換範囲</param>
        /// <returns>変換できたか否か</returns>
        private bool convertNetworkSettingsSetting(NetworkSettingsSetting setting)
        {
            // A missing network section leaves every port, the PD LAN and Bluetooth data
            // unchanged.
            if (setting == null)
            {
                return true;
            }

            // 静的IPアドレスの設定取得
            this.convertPcLanSetting(setting.PCLAN);

            // アップロード接続のIPアドレスの設定取得
            this.convertUploadLanSetting(setting.UploadLAN);

            // 無線の設定取得
            this.convertWirelessLanSetting(setting.WirelessLAN);

            // 無線APの設定取得
            this.convertApLanSetting(setting.APLAN);

            // Vpu Bridge DHCP Primaryの設定取得
            this.convertVpuBridgeSetting(setting.VpuBridge, 0);
            // Vpu Bridge DHCP Backupの設定取得
            this.convertVpuBridgeSetting(setting.VpuBridge, 3);

            // PD連携 LAN接続のIPアドレスの設定取得
            this.convertPdLanSetting(setting.VpuBridge);

            // BluetoothアドレスをVPUSetInfoにセット
            this.convertBluetoothSetting(setting.Bluetooth);

            // Order matters here: the VPU bridge runs after the PC LAN and AP LAN converters and
            // writes to the same slots 0 and 3, so when a bridge element is present its DHCP mode,
            // its selection, its DHCP addresses and any static address it carries replace what
            // those converters wrote.
            return true;
        }

        /// <summary>
        /// VpuBridgeSetting
        /// </summary>
        /// <param name="setting">対象の変換範囲</param>
        /// <param name="port">PortInfo番号</param>
        /// <returns>変換できたか否か</returns>
        private bool convertVpuBridgeSetting(VpuBridgeSetting setting, int port)
        {
            // With no bridge element, ports 0 and 3 keep the values set by the PC LAN and AP LAN
            // converters.
            if (setting == null)
            {
                return true;
            }

            
            // NetworkInfo may still be null if every earlier network sub-element was missing.
            if(this._vpuSettingData.NetworkInfo == null)
            {
                this._vpuSettingData.NetworkInfo = new NetworkInfoVer25();
            }


            // DHCPの場合のみ構成情報をUnit管理情報に格納
            this._vpuSettingData.NetworkInfo.GetPortInfo(port).DHCP = this.convertDHCPVpuBridgeSetting(setting.Mode,DHCPType.Server);

            // DHCP
            if (setting.DHCP != null)
            {
                ((NetworkInfoVer25.NetworkVer25)(this._vpuSettingData.NetworkInfo.GetPortInfo(port))).Selected = (setting.DHCP.Selected.Value == null ? ((NetworkInfoVer25.NetworkVer25)(this._vpuSettingData.NetworkInfo.GetPortInfo(port))).Selected : setting.DHCP.Selected.Value.Value);
                // Scans four DHCP entry slots. As in the camera loop, the entry's Id, not its slot
                // position, decides the target index.
                for (int i = 0; i < 4; i++)
                {
                    if (setting.DHCP[i] != null)
                    {
                        // A missing Id becomes 0 and then -1, so the range check below skips that
                        // entry. Ids 1 to 4 map to DHCPPort[0] to [3], for example Id 2 writes
                        // DHCPPort[1].
                        int typeNum = (setting.DHCP[i].Id.Value.GetValueOrDefault()) - 1;
                        // Ids outside 1 to 4 are dropped instead of causing an out-of-range write.
                        if (0 <= typeNum && typeNum < 4)
                        {
                            ((NetworkInfoVer25.NetworkVer25)(this._vpuSettingData.NetworkInfo.GetPortInfo(port))).DHCPPort[typeNum].IPAddress = setting.DHCP[i].IP.ToString();
                            ((NetworkInfoVer25.NetworkVer25)(this._vpuSettingData.NetworkInfo.GetPortInfo(port))).DHCPPort[typeNum].SubnetMask = setting.DHCP[i].MASK.ToString();
                            ((NetworkInfoVer25.NetworkVer25)(this._vpuSettingData.NetworkInfo.GetPortInfo(port))).DHCPPort[typeNum].DefaultGateway = setting.DHCP[i].GW.ToString();
                        }
                    }
                }
            }
            // Static
            if (setting.Static != null && setting.Static.Addr != null)
            {
                // A static address is written only when both Static and its Addr are present, and
                // it goes to the port's own fields rather than to a DHCP slot.
                this._vpuSettingData.NetworkInfo.GetPortInfo(port).IPAddress = setting.Static.Addr.IP.ToString();
                this._vpuSettingData.NetworkInfo.GetPortInfo(port).SubnetMask = setting.Static.Addr.MASK.ToString();
                this._vpuSettingData.NetworkInfo.GetPortInfo(port).DefaultGateway = setting.Static.Addr.GW.ToString();
            }

            return true;
        }

        /// <summary>
        /// PcLANSetting
        /// </summary>
        /// <param name="setting">対象の変換範囲</param>
        /// <returns>変換できたか否か</returns>
        private bool convertPcLanSetting(PcLANSetting setting)
        {
            // A missing PC LAN element leaves port 0 unchanged.
            if (setting == null)
            {
                return true;
            }

            // NetworkInfo is created here because this is the first network converter called.
            if (this._vpuSettingData.NetworkInfo == null)
            {
                this._vpuSettingData.NetworkInfo = new NetworkInfoVer25();
            }

            // DHCPの場合のみ構成情報をUnit管理情報に格納
            this._vpuSettingData.NetworkInfo.GetPortInfo(0).DHCP = this.convertDHCPPcLanSetting(setting.Mode, this._vpuSettingData.NetworkInfo.GetPortInfo(0).DHCP);

            // DHCP
            this.convertDHCPTagSetting(setting.DHCP, 0);

            // Static
            this.convertStaticTagSetting(setting.Static, 0);
            // The DHCP and static helpers below depend on NetworkInfo existing, which the check
            // above ensures for port 0.
            return true;
        }

        /// <summary>
        /// DHCPSetting
        /// </summary>
        /// <param name="setting">対象の変換範囲</param>
        /// <param name="portInfoNo">ポート番号</param>
        /// <returns>変換できたか否か</returns>
        private bool convertDHCPTagSetting(DHCPSetting setting, int portInfoNo)
        {
            // A missing DHCP element keeps the port's selection and all four DHCP address slots.
            if (setting == null)
            {
                return true;
            }

            ((NetworkInfoVer25.NetworkVer25)(this._vpuSettingData.NetworkInfo.GetPortInfo(portInfoNo))).Selected = (setting.Selected.Value == null ? ((NetworkInfoVer25.NetworkVer25)(this._vpuSettingData.NetworkInfo.GetPortInfo(portInfoNo))).Selected : setting.Selected.Value.Value);

            // Same Id-based mapping as the VPU bridge loop: empty slots are skipped, and a missing
            // or out-of-range Id is ignored.
            for (int i = 0; i < 4; i++)
            {
                if (setting[i] != null)
                {
                    // GetValueOrDefault turns a missing Id into -1 after the subtraction, which
                    // fails the range check.
                    int dhcpIndex = (setting[i].Id.Value.GetValueOrDefault()) - 1;
                    if (0 <= dhcpIndex && dhcpIndex < 4)
                    {
                        ((NetworkInfoVer25.NetworkVer25)(this._vpuSettingData.NetworkInfo.GetPortInfo(portInfoNo))).DHCPPort[dhcpIndex].IPAddress = setting[i].IP.ToString();
                        ((NetworkInfoVer25.NetworkVer25)(this._vpuSettingData.NetworkInfo.GetPortInfo(portInfoNo))).DHCPPort[dhcpIndex].SubnetMask = setting[i].MASK.ToString();
                        ((NetworkInfoVer25.NetworkVer25)(this._vpuSettingData.NetworkInfo.GetPortInfo(portInfoNo))).DHCPPort[dhcpIndex].DefaultGateway = setting[i].GW.ToString();
                    }
                }
            }
            // Callers must have created NetworkInfo first, because this method does not create it.
            return true;
        }

        /// <summary>
        /// StaticSetting
        /// </summary>
        /// <param name="setting">対象の変換範囲</param>
        /// <param name="portInfoNo">ポート番号</param>
        /// <returns>変換できたか否か</returns>
        private bool convertStaticTagSetting(StaticSetting setting, int portInfoNo)
        {
            // Both the element and its address are required, so a Static element without an Addr
            // changes nothing.
            if (setting == null || setting.Addr == null)
            {
                return true;
            }

            // Writes into the port's common fields, which the PC LAN and AP LAN converters share
            // through portInfoNo.
            this._vpuSettingData.NetworkInfo.GetPortInfo(portInfoNo).IPAddress = setting.Addr.IP.ToString();
            this._vpuSettingData.NetworkInfo.GetPortInfo(portInfoNo).SubnetMask = setting.Addr.MASK.ToString();
            this._vpuSettingData.NetworkInfo.GetPortInfo(portInfoNo).DefaultGateway = setting.Addr.GW.ToString();
            return true;
        }

        /// <summary>
        /// UploadLANSetting
        /// </summary>
        /// <param name="setting">対象の変換範囲</param>
        /// <returns>変換できたか否か</returns>
        private bool convertUploadLanSetting(UploadLANSetting setting)
        {
            // A missing upload LAN element leaves port 1 unchanged.
            if (setting == null)
            {
                return true;
            }

            // Creates NetworkInfo when the PC LAN element was missing and did not create it.
            if (this._vpuSettingData.NetworkInfo == null)
            {
                this._vpuSettingData.NetworkInfo = new NetworkInfoVer25();
            }

            // DHCPの場合のみ構成情報をUnit管理情報に格納
            this._vpuSettingData.NetworkInfo.GetPortInfo(1).DHCP = this.convertDHCPUploadSetting(setting.Mode, this._vpuSettingData.NetworkInfo.GetPortInfo(1).DHCP);

            // Static
            this.convertStaticTagUploadSetting(setting.Static);
            return true;
        }

        /// <summary>
        /// StaticSetting
        /// </summary>
        /// <param name="setting">対象の変換範囲</param>
        /// <returns>変換できたか否か</returns>
        private bool convertStaticTagUploadSetting(StaticSetting setting)
        {
            // Requires both the element and its address, like the shared static helper.
            if (setting == null || setting.Addr == null)
            {
                return true;
            }

            // Hard-wired to port 1; the wireless helper below is the same code for port 2.
            this._vpuSettingData.NetworkInfo.GetPortInfo(1).IPAddress = setting.Addr.IP.ToString();
            this._vpuSettingData.NetworkInfo.GetPortInfo(1).SubnetMask = setting.Addr.MASK.ToString();
            this._vpuSettingData.NetworkInfo.GetPortInfo(1).DefaultGateway = setting.Addr.GW.ToString();
            return true;
        }

        /// <summary>
        /// WirelessLANSetting
        /// </summary>
        /// <param name="setting">対象の変換範囲</param>
        /// <returns>変換できたか否か</returns>
        private bool convertWirelessLanSetting(WirelessLANSetting setting)
        {
            // A missing wireless element leaves port 2 unchanged.
            if (setting == null)
            {
                return true;
            }

            if (this._vpuSettingData.NetworkInfo == null)
            {
                this._vpuSettingData.NetworkInfo = new NetworkInfoVer25();
            }

            // DHCPの場合のみ構成情報をUnit管理情報に格納
            this._vpuSettingData.NetworkInfo.GetPortInfo(2).DHCP = this.convertDHCPUploadSetting(setting.Mode, this._vpuSettingData.NetworkInfo.GetPortInfo(2).DHCP);

            // Static
            this.convertStaticTagWirelessSetting(setting.Static);
            return true;
        }

        /// <summary>
        /// StaticSetting
        /// </summary>
        /// <param name="setting">対象の変換範囲</param>
        /// <returns>変換できたか否か</returns>
        private bool convertStaticTagWirelessSetting(StaticSetting setting)
        {
            // A Static element without an Addr changes nothing on port 2.
            if (setting == null || setting.Addr == null)
            {
                return true;
            }

            this._vpuSettingData.NetworkInfo.GetPortInfo(2).IPAddress = setting.Addr.IP.ToString();
            this._vpuSettingData.NetworkInfo.GetPortInfo(2).SubnetMask = setting.Addr.MASK.ToString();
            this._vpuSettingData.NetworkInfo.GetPortInfo(2).DefaultGateway = setting.Addr.GW.ToString();
            return true;
        }


        /// <summary>
        /// ApLANSetting
        /// </summary>
        /// <param name="setting">対象の変換範囲</param>
        /// <returns>変換できたか否か</returns>
        private bool convertApLanSetting(ApLANSetting setting)
        {
            // When the AP LAN element is missing but network data already exists, port 3 is reset
            // to the DHCP server type with selection 1 instead of being kept. If NetworkInfo is
            // still null, nothing is created.
            if (setting == null)
            {
                if (this._vpuSettingData.NetworkInfo != null)
                {
                    this._vpuSettingData.NetworkInfo.GetPortInfo(3).DHCP = DHCPType.Server;
                    ((NetworkInfoVer25.NetworkVer25)(this._vpuSettingData.NetworkInfo.GetPortInfo(3))).Selected = 1;
                }
                return true;
            }

            // Reached only when the AP element is present, so NetworkInfo is created here only on
            // that path.
            if (this._vpuSettingData.NetworkInfo == null)
            {
                this._vpuSettingData.NetworkInfo = new NetworkInfoVer25();
            }

            // DHCPの場合のみ構成情報をUnit管理情報に格納
            this._vpuSettingData.NetworkInfo.GetPortInfo(3).DHCP = this.convertDHCPApLanSetting(setting.Mode, this._vpuSettingData.NetworkInfo.GetPortInfo(3).DHCP);

            // DHCP
            this.convertDHCPTagSetting(setting.DHCP, 3);

            // Static
            this.convertStaticTagSetting(setting.Static, 3);

            // WLANの2系統設定有無
            this._vpuSettingData.NetworkInfo.IsSettedWLAN2 = true;

            return true;
        }

        /// <summary>
        /// VpuBridgeSetting
        /// </summary>
        /// <param name="setting">対象の変換範囲</param>
        /// <returns>変換できたか否か</returns>
        private bool convertPdLanSetting(VpuBridgeSetting setting)
        {
            // Reads the same VPU bridge element as the port 0 and 3 bridge conversions, but writes
            // to the separate PDLAN block.
            if (setting == null)
            {
                return true;
            }

            if (this._vpuSettingData.NetworkInfo == null)
            {
                this._vpuSettingData.NetworkInfo = new NetworkInfoVer25();
            }

            // PDLAN is created on demand. The code below assumes its DhcpAddr array and StaticAddr
            // object already exist.
            if (this._vpuSettingData.NetworkInfo.PDLAN == null)
            {
                this._vpuSettingData.NetworkInfo.PDLAN = new NetworkInfoVer25.PDLANInfo();
            }

            // DHCPの場合のみ構成情報をUnit管理情報に格納
            this._vpuSettingData.NetworkInfo.PDLAN.Mode = this.convertDHCPVpuBridgeSetting(setting.Mode, this._vpuSettingData.NetworkInfo.PDLAN.Mode);

            // DHCP
            if (setting.DHCP != null)
            {
                // A missing Selected value keeps the stored PDLAN selection.
                this._vpuSettingData.NetworkInfo.PDLAN.SelectedDhcp = (setting.DHCP.Selected.Value == null ? this._vpuSettingData.NetworkInfo.PDLAN.SelectedDhcp : setting.DHCP.Selected.Value.Value);
                for (int i = 0; i < 4; i++)
                {
                    if (setting.DHCP[i] != null)
                    {
                        // A missing Id becomes -1 and is skipped. Ids 1 to 4 map to DhcpAddr[0] to
                        // [3].
                        int typeNum = (setting.DHCP[i].Id.Value.GetValueOrDefault()) - 1;
                        if (0 <= typeNum && typeNum < 4)
                        {
                            this._vpuSettingData.NetworkInfo.PDLAN.DhcpAddr[typeNum].IPAddress = setting.DHCP[i].IP.ToString();
                            this._vpuSettingData.NetworkInfo.PDLAN.DhcpAddr[typeNum].SubnetMask = setting.DHCP[i].MASK.ToString();
                            this._vpuSettingData.NetworkInfo.PDLAN.DhcpAddr[typeNum].DefaultGateway = setting.DHCP[i].GW.ToString();
                        }
                    }
                }
            }
            // Static
            if (setting.Static != null && setting.Static.Addr != null)
            {
                // Requires both Static and Addr to be present, the same rule as the port static
                // helpers.
                this._vpuSettingData.NetworkInfo.PDLAN.StaticAddr.IPAddress = setting.Static.Addr.IP.ToString();
                this._vpuSettingData.NetworkInfo.PDLAN.StaticAddr.SubnetMask = setting.Static.Addr.MASK.ToString();
                this._vpuSettingData.NetworkInfo.PDLAN.StaticAddr.DefaultGateway = setting.Static.Addr.GW.ToString();
            }

            return true;
        }

        /// <summary>
        /// BluetoothSetting要素の変換
        /// </summary>
        /// <param name="setting"></param>
        /// <returns></returns>
        private bool convertBluetoothSetting(BluetoothSetting setting)
        {
            // A missing Bluetooth element keeps any stored address.
            if (setting == null)
            {
                return true;
            }
            if (this._vpuSettingData.NetworkInfo == null)
            {
                this._vpuSettingData.NetworkInfo = new NetworkInfoVer25();
            }
            // The Bluetooth sub-object is created on demand so that the address has somewhere to
            // go.
            if (this._vpuSettingData.NetworkInfo.Bluetooth == null)
            {
                this._vpuSettingData.NetworkInfo.Bluetooth = new NetworkInfoVer25.BluetoothInfo();
            }

            // The address is stored as its ToString text, without further conversion.
            this._vpuSettingData.NetworkInfo.Bluetooth.Address = setting.Address.ToString();
            return true;
        }



        /// <summary>
        /// ProtocolSettingsSetting要素の変換
        /// </summary>
        /// <param name="setting">対象の変換範囲</param>
        /// <returns>変換できたか否か</returns>
        private bool convertProtocolSettingsSetting(ProtocolSettingsSetting setting)
        {
            // A missing protocol section leaves the EV, HTTP, scan, secure mode and SSL data
            // unchanged.
            if (setting == null)
            {
                return true;
            }

            // EV設定を格納
            this.convertEvSetting(setting.EV);

            // HTTP設定を格納
            this.convertHttpSetting(setting.HTTP);

            // スキャン接続の設定を格納
            this.convertBeScanSetting(setting.BEScan);

            // セキュアモード設定を格納
            this.convertSecureModeSetting(setting.SecureMode);

            // SSL設定を格納
            this.convertSSLSetting(setting.SSL);

            return true;
        }

        /// <summary>
        /// EVSetting要素の変換
        /// </summary>
        /// <param name="setting">対象の変換範囲</param>
        /// <returns>変換できたか否か</returns>
        private bool convertEvSetting(EVSetting setting)
        {
            // A missing EV element skips the port and all three alive-time conversions.
            if (setting == null)
            {
                return true;
            }

            // EVポート設定を格納
            this.convertEvPortSetting(setting.EVPort);

            //EV通信生存監視時間設定を格納
            this.convertAliveTimeSetting(setting.AliveTime);

            //無線EV通信生存監視時間設定を格納
            this.convertWAliveTimeSetting(setting.WAliveTime);

            //AP液EV通信生存監視時間設定を格納
            this.convertW2AliveTimeSetting(setting.W2AliveTime);
            return true;
        }

        /// <summary>
        /// EVPortSetting要素の変換
        /// </summary>
        /// <param name="setting">対象の変換範囲</param>
        /// <returns>変換できたか否か</returns>
        private bool convertEvPortSetting(EVPortSetting setting)
        {
            // A missing EV port element changes nothing and still reports success.
            if (setting == null)
            {
                return true;
            }

            // PC-LANポートを格納
            this.convertPCLANSetting(setting.PCLAN);

            // アップロード接続ポートを格納
            this.convertUploadLANSetting(setting.UploadLAN);

            // 無線アップロード接続ポートを格納
            this.convertWirelessLanSetting(setting.WirelessLAN);

            // 無線AP-LANポートを格納
            this.convertAPLANSetting(setting.APLAN);

            return true;
        }

        /// <summary>
        /// EVPortValue要素の変換
        /// </summary>
        /// <param name="setting">対象の変換範囲</param>
        /// <returns>変換できたか否か</returns>
        private bool convertPCLANSetting(EVPortValue setting)
        {
            // Returns true for any input, including null, and leaves _vpuSettingData unchanged.
            return true;
        }

        /// <summary>
        /// EVPortValue要素の変換
        /// </summary>
        /// <param name="setting">対象の変換範囲</param>
        /// <returns>変換できたか否か</returns>
        private bool convertUploadLANSetting(EVPortValue setting)
        {
            // Returns true for any input and does not touch the upload LAN port data written by
            // convertUploadLanSetting.
            return true;
        }

        /// <summary>
        /// EVPortValue要素の変換
        /// </summary>
        /// <param name="setting">対象の変換範囲</param>
        /// <returns>変換できたか否か</returns>
        private bool convertWirelessLanSetting(EVPortValue setting)
        {
            // Returns true for any input. Because its name matches the WirelessLANSetting
            // overload, the call site's argument type selects between the two.
            return true;
        }

    }
}
