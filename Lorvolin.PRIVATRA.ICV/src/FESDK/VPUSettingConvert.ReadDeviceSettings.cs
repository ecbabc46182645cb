/*
 * Maps a device-settings tree onto the shared _vpuSettingData model. Section converters for
 * wireless, device, device-information, trigger, speed-trigger and server settings each hand their
 * sub-settings to narrower converters. Most converters create the target sub-object of
 * _vpuSettingData when it is null, so a section can arrive without the others. Many fields keep
 * their current value when the incoming value is null, and helpers receive the current value as
 * their fallback. Trigger data depends on call order: convertGpiSetting tags GPI entries with
 * OWNREC or TGTREC, and setSpeedTriggerGpi later finds entries by that tag, so speed-trigger
 * values land only on entries that were tagged first.
 */
using System;
using System.Linq;
using Lorvolin.PRIVATRA.ICV.Mk25VpuSettingLibrary;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    public partial class VPUSettingConvert
    {
        private bool convertAPLANSetting(EVPortValue setting)
        {
            return true;
        }

        /// <summary>
        /// 基地局生存確認時間設定をマッピングする。
        /// </summary>
        /// <param name="setting">基地局生存確認時間設定</param>
        /// <returns>正常時：true、失敗時：false</returns>
        private bool convertAliveTimeSetting(Int32SettingValue setting)
        {
            return true;
        }

        /// <summary>
        /// WLAN1端末生存確認時間設定をマッピングする。
        /// </summary>
        /// <param name="setting">WLAN1端末生存確認時間設定</param>
        /// <returns>正常時：true、失敗時：false</returns>
        private bool convertWAliveTimeSetting(Int32SettingValue setting)
        {
            return true;
        }

        /// <summary>
        /// WLAN2端末生存確認時間設定をマッピングする。
        /// </summary>
        /// <param name="setting">WLAN2端末生存確認時間設定</param>
        /// <returns>正常時：true、失敗時：false</returns>
        private bool convertW2AliveTimeSetting(Int32SettingValue setting)
        {
            return true;
        }

        /// <summary>
        /// HTTPポート設定をマッピングする。
        /// </summary>
        /// <param name="setting">HTTPポート設定</param>
        private void convertHttpSetting(HTTPSetting setting)
        {
            // A null section returns at once and does not create NetworkInfo.
            if (null == setting)
            {
                return;
            }
            if (null == _vpuSettingData.NetworkInfo)
            {
                _vpuSettingData.NetworkInfo = new NetworkInfoVer25();
            }
            // The fallbacks below read the current ports from NetworkInfo, so a null incoming port
            // keeps the port already stored.
            NetworkInfoVer25 infoV25 = _vpuSettingData.NetworkInfo;
            // Media.Value is nullable: a value such as 8080 is cast to int and stored, and null
            // keeps the current HTTPPortMedia; RAM follows the same rule on the next line.
            infoV25.HTTPPortMedia = (null == setting.HTTPPort.Media.Value) ? _vpuSettingData.NetworkInfo.HTTPPortMedia : (int)setting.HTTPPort.Media.Value;
            infoV25.HTTPPortRAM = (null == setting.HTTPPort.RAM.Value) ? _vpuSettingData.NetworkInfo.HTTPPortRAM : (int)setting.HTTPPort.RAM.Value;
        }

        /// <summary>
        /// BEScanSetting設定をマッピングする。
        /// </summary>
        /// <param name="setting">BEScanSetting設定</param>
        /// <returns>正常時：true、失敗時：false</returns>
        private bool convertBeScanSetting(BEScanSetting setting)
        {
            // A missing section counts as success and changes nothing.
            if (null == setting)
            {
                return true;
            }

            if (null == _vpuSettingData.ConfigApplication)
            {
                _vpuSettingData.ConfigApplication = new ConfigApplication();
            }
            // Sw.Value is a nullable bool: true or false sets PollServerIsEnabled, and null keeps
            // the current flag.
            _vpuSettingData.ConfigApplication.PollServerIsEnabled = (null != setting.Sw.Value) ? setting.Sw.Value.Value : _vpuSettingData.ConfigApplication.PollServerIsEnabled;

            // The scan period is written into the same ConfigApplication, and its return value is
            // ignored. Its own null check means a missing period leaves PollServerInterval
            // unchanged.
            convertBEScanPeriod(setting.BEScanPeriod);

            return true;
        }

        /// <summary>
        /// SecureMode設定をマッピングする。
        /// </summary>
        /// <param name="setting">SecureMode設定</param>
        /// <returns>正常時：true、失敗時：false</returns>
        private bool convertSecureModeSetting(SecureModeSetting setting)
        {
            if (null == setting || null == setting.Sw)
            {
                return true;
            }

            if (null == _vpuSettingData.ConfigApplication)
            {
                _vpuSettingData.ConfigApplication = new ConfigApplication();
            }
            return true;
        }

        /// <summary>
        /// BEScanPeriod設定をマッピングする。
        /// </summary>
        /// <param name="setting">BEScanPeriod設定</param>
        /// <returns>正常時：true、失敗時：false</returns>
        private bool convertBEScanPeriod(BEScanPeriodSetting setting)
        {
            if (null == setting)
            {
                return true;
            }

            if (null == _vpuSettingData.ConfigApplication)
            {
                _vpuSettingData.ConfigApplication = new ConfigApplication();
            }
            // The incoming value is divided by 1000 and truncated to int, so 60000 gives 60 and
            // 1500 gives 1. A null UploadLAN keeps the current interval.
            _vpuSettingData.ConfigApplication.PollServerInterval
                = (null != setting.UploadLAN) ? (int)(setting.UploadLAN.Value / 1000) : _vpuSettingData.ConfigApplication.PollServerInterval;

            return true;
        }

        /// <summary>
        /// 無線LAN設定部信号をマッピングする。
        /// </summary>
        /// <param name="setting">無線LAN設定部信号設定</param>
        /// <returns>正常時：true、失敗時：false</returns>
        private bool convertWirelessSettingsSetting(WirelessSettingsSetting setting)
        {
            if (null == setting)
            {
                return true;
            }

            // Station (WLAN1) is mapped before AP (WLAN2). Each creates WLANInfo on demand, so
            // either one can be present without the other.
            convertStationSetting(setting.Station);
            convertAPSetting(setting.AP);
            return true;
        }

        /// <summary>
        /// WLAN1設定をマッピングする。
        /// </summary>
        /// <param name="setting">WLAN1設定</param>
        private void convertStationSetting(StationSetting setting)
        {
            if (null == setting)
            {
                return;
            }

            if (null == _vpuSettingData.WLANInfo)
            {
                _vpuSettingData.WLANInfo = new WLANInfoVer25();
            }
            // Priority is mapped through convertWLANConnectionOrder, which receives the current
            // order as its fallback.
            _vpuSettingData.WLANInfo.ConnectionOrder = convertWLANConnectionOrder(setting.Priority
                , _vpuSettingData.WLANInfo.ConnectionOrder);

            int index = 0;
            // Ten APConf entries are read. Each entry's 1-based Id, not the loop position, picks
            // the target slot, so an entry with Id 3 writes GetSetting(2).
            for (int i = 0; i < 10; ++i)
            {
                index = (int)setting.APConf[i].Id.Value.Value - 1;
                // Encryption is derived from the switch and the security setting together. The
                // slot's current encryption is passed as the fallback.
                _vpuSettingData.WLANInfo.GetSetting(index).Encryption = convertWLANSettingEncryption(
                       setting.APConf[i].Sw
                       , setting.APConf[i].Security
                       , _vpuSettingData.WLANInfo.GetSetting(index).Encryption);
                _vpuSettingData.WLANInfo.GetSetting(index).SSID = setting.APConf[i].SSID.Value;
                // Key, ApConfID and ApConfPW are converted with ToString, while SSID copies its
                // Value directly.
                _vpuSettingData.WLANInfo.GetSetting(index).NetworkID = setting.APConf[i].Key.ToString();
                // A null key index sets IndexKey to 1 instead of keeping the current value.
                _vpuSettingData.WLANInfo.GetSetting(index).IndexKey = (null != setting.APConf[i].Index.Value) ? (int)setting.APConf[i].Index.Value.Value : 1;
                _vpuSettingData.WLANInfo.GetSetting(index).Username = setting.APConf[i].ApConfID.ToString();
                _vpuSettingData.WLANInfo.GetSetting(index).Password = setting.APConf[i].ApConfPW.ToString();
            }
        }

        /// <summary>
        /// WLAN2設定をマッピングする。
        /// </summary>
        /// <param name="setting">WLAN2設定</param>
        private void convertAPSetting(APSetting setting)
        {
            if (null == setting)
            {
                return;
            }

            if (null == _vpuSettingData.WLANInfo)
            {
                _vpuSettingData.WLANInfo = new WLANInfoVer25();
            }
            // WLAN2APSettings is a nested object, so it gets its own lazy creation once WLANInfo
            // exists.
            if (null == _vpuSettingData.WLANInfo.WLAN2APSettings)
            {
                _vpuSettingData.WLANInfo.WLAN2APSettings = new WLANInfoVer25.WLAN2AP();
            }
            // A null switch keeps the current use flag. Protocol, band, broadcast-SSID and bonding
            // go through converters that fall back to their current values, while SSID, PSK and
            // Country are copied as-is.
            _vpuSettingData.WLANInfo.IsWLAN2APUse = (null != setting.Sw.Value) ? setting.Sw.Value.Value : _vpuSettingData.WLANInfo.IsWLAN2APUse;
            _vpuSettingData.WLANInfo.WLAN2APSettings.Protocol = convertWLAN2ApProtocolSetting(setting.Protocol, _vpuSettingData.WLANInfo.WLAN2APSettings.Protocol);
            _vpuSettingData.WLANInfo.WLAN2APSettings.SSID = setting.SSID.Value;
            _vpuSettingData.WLANInfo.WLAN2APSettings.PSK = setting.PSK.Value;
            _vpuSettingData.WLANInfo.WLAN2APSettings.Band = convertWLAN2ApBandSetting(setting.Band, _vpuSettingData.WLANInfo.WLAN2APSettings.Band);
            _vpuSettingData.WLANInfo.WLAN2APSettings.BroadcastSSID =
                convertWLAN2ApBroadcastSSIDSetting(setting.BroadcastSSID, _vpuSettingData.WLANInfo.WLAN2APSettings.BroadcastSSID);
            _vpuSettingData.WLANInfo.WLAN2APSettings.Bonding = convertWLAN2ApBondingSetting(setting.Bonding, _vpuSettingData.WLANInfo.WLAN2APSettings.Bonding);
            _vpuSettingData.WLANInfo.WLAN2APSettings.Country = setting.Country.Value;
            // WLAN2 is marked as set whenever a non-null AP section is processed, whatever its
            // individual values are.
            _vpuSettingData.WLANInfo.IsSettedWLAN2 = true;

        }

        /// <summary>
        /// 端末設定部信号をマッピングする。
        /// </summary>
        /// <param name="setting">端末設定部信号設定</param>
        /// <returns>正常時：true、失敗時：false</returns>
        private bool convertDeviceSettingsSetting(DeviceSettingsSetting setting)
        {

            if (null == setting)
            {
                return true;
            }
            
            // Radar, GPS, SSD and BWC are converted in this order. Their return values are not
            // checked, so this method returns true for any input.
            convertRadarSetting(setting.Radar);
            convertGpsSetting(setting.GPS);
            convertSSDSetting(setting.SSD);
            convertBwcSetting(setting.BWC);

            return true;
        }

        /// <summary>
        /// レーダー設定をマッピングする。
        /// </summary>
        /// <param name="setting">レーダー設定</param>
        /// <returns>正常時：true、失敗時：false</returns>
        private bool convertRadarSetting(RadarSetting setting)
        {
            if (null == setting)
            {
                return true;
            }

            if (null == _vpuSettingData.RadarGunInfo)
            {
                _vpuSettingData.RadarGunInfo = new RadarGunInfoVer25();
            }
            // The switch object is converted to its string form and passed to convertConnectState,
            // with the current Connect state as the fallback.
            _vpuSettingData.RadarGunInfo.Connect = convertConnectState(((Object)setting.Sw).ToString()
                    , _vpuSettingData.RadarGunInfo.Connect);
            // RProtocol and RLib write into RadarGunInfo, which the check above has already
            // created.
            convertRProtocol(setting.RProtocol);
            convertRUnit(setting.RUnit);
            // Model becomes the vendor, a comma, then the model whenever either part is non-empty.
            // For example, vendor "A" with an empty model gives "A,". When both parts are empty,
            // the current Model is kept.
            if (!String.IsNullOrEmpty(setting.RVendor.Value) || !String.IsNullOrEmpty(setting.RModel.Value))
            {
                _vpuSettingData.RadarGunInfo.Model = setting.RVendor.Value + "," + setting.RModel.Value;
            }
            convertRLib(setting.RLib);

            return true;
        }

        /// <summary>
        /// RS232C設定をマッピングする。
        /// </summary>
        /// <param name="setting">RS232C設定</param>
        /// <returns>正常時：true、失敗時：false</returns>
        private bool convertRProtocol(RProtocolSetting setting)
        {
            if (null == setting)
            {
                return true;
            }

            if (null == _vpuSettingData.RadarGunInfo)
            {
                _vpuSettingData.RadarGunInfo = new RadarGunInfoVer25();
            }
            // Each serial parameter helper receives the current RadarGunInfo value as its
            // fallback.
            _vpuSettingData.RadarGunInfo.BaudRate = convertBaudRate(setting.Baudrate
                , _vpuSettingData.RadarGunInfo.BaudRate);
            // The bit length falls back to the current BitLength value.
            _vpuSettingData.RadarGunInfo.BitLength = convertBitLength(setting.Bit_length
                , _vpuSettingData.RadarGunInfo.BitLength);
            _vpuSettingData.RadarGunInfo.StopBit = convertStopBit(setting.Stop_bit
                , _vpuSettingData.RadarGunInfo.StopBit);
            _vpuSettingData.RadarGunInfo.Parity = convertSerialParity(setting.Parity
                                                                    , _vpuSettingData.RadarGunInfo.Parity);

            return true;
        }

        /// <summary>
        /// 速度単位設定をマッピングする。
        /// </summary>
        /// <param name="setting">速度単位設定</param>
        /// <returns>正常時：true、失敗時：false</returns>
        private bool convertRUnit(MphKph setting)
        {
            return true;
        }

        /// <summary>
        /// RLib設定をマッピングする。
        /// </summary>
        /// <param name="setting">RLib設定</param>
        /// <returns>正常時：true、失敗時：false</returns>
        private bool convertRLib(RLibSetting setting)
        {
            if (null == setting)
            {
                return true;
            }

            // Up to 25 library entries are read. The entry's 1-based Id, not the loop position,
            // picks the slot, so Id 1 fills RadarList[0].
            for (int i = 0; (25 > i); ++i)
            {
                if (null == setting[i])
                {
                    continue;
                }

                // A null Id becomes -1, which the range check rejects. Any Id outside 1 to 25 is
                // rejected as well.
                int index = (null != setting[i].Id.Value) ? (int)(setting[i].Id.Value - 1) : -1;
                if (0 <= index && 25 > index)
                {
                    // RadarGunInfo itself is not created here; it is expected to exist from
                    // convertRadarSetting. Missing list slots are created on demand.
                    if (null == _vpuSettingData.RadarGunInfo.RadarList[index])
                    {
                        _vpuSettingData.RadarGunInfo.RadarList[index] = new RadarGunInfoVer25.RadarLib();
                    }
                    _vpuSettingData.RadarGunInfo.RadarList[index].Model = setting[i].RModel.Value;
                    _vpuSettingData.RadarGunInfo.RadarList[index].Vendor = setting[i].RVendor.Value;
                }
            }

            return true;
        }

        /// <summary>
        /// GPS設定をマッピングする。
        /// </summary>
        /// <param name="setting">GPS設定</param>
        private void convertGpsSetting(GPSSetting setting)
        {
            if (null == setting)
            {
                return;
            }

            if (null == _vpuSettingData.GPSInfo)
            {
                _vpuSettingData.GPSInfo = new GPSInfoVer25();
            }
            GPSInfoVer25 _gpsInfo = _vpuSettingData.GPSInfo;
            // Connect and CollectionTime fall back to their current values. The send block below
            // runs only when GSend is present.
            _gpsInfo.Connect = convertConnectState(((Object)setting.Sw).ToString(), _gpsInfo.Connect);
            _gpsInfo.CollectionTime = convertCollectionTime(setting.GPeriod, _gpsInfo.CollectionTime);
            if (null != setting.GSend)
            {
                // Only an explicit true turns sending on; false or null both give Off.
                _gpsInfo.GpsSendSw = (true == setting.GSend.Sw.Value) ? SwitchValue.On : SwitchValue.Off;
                // Any mode other than FE selects the STATIC target. Both addresses and the port
                // are copied whichever target is chosen.
                _gpsInfo.GpsSendTarget = (GPSSendMode.FE == setting.GSend.Mode) ? GPSTarget.FE : GPSTarget.STATIC;
                _gpsInfo.FEIPAddress = setting.GSend.FE;
                _gpsInfo.StaticIPAddress = setting.GSend.STATIC;
                _gpsInfo.Port = setting.GSend.Port;
            }
        }

        /// <summary>
        /// SSD設定をマッピングする。
        /// </summary>
        /// <param name="setting">SSD設定</param>
        /// <returns>正常時：true、失敗時：false</returns>
        private bool convertSSDSetting(SSDSetting setting)
        {
            // A null SSD setting returns false, but convertDeviceSettingsSetting ignores the
            // result.
            if (null == setting)
            {
                return false;
            }
            if (null == _vpuSettingData.SSDInfo)
            {
                _vpuSettingData.SSDInfo = new SSDInfo();
            }
            // The password is replaced only when Pw is present, so a missing Pw keeps the stored
            // password.
            if (null != setting.Pw)
            {
                _vpuSettingData.SSDInfo.SSDPassword = setting.Pw.Value;
            }
            return true;
        }

        /// <summary>
        /// BWC設定をマッピングする。
        /// </summary>
        /// <param name="setting">BWC設定</param>
        private void convertBwcSetting(BWCSetting setting)
        {
            if (null == setting)
            {
                return;
            }
            if (null == _vpuSettingData.BWCModeInfo)
            {
                _vpuSettingData.BWCModeInfo = new BWCModeInfo();
            }
            // Only Off maps to Off; every other incoming mode maps to On.
            _vpuSettingData.BWCModeInfo.BWCMode = (Mk25VpuSettingLibrary.BWCMode.Off == setting.Mode) ? BWCMode.Off : BWCMode.On;
        }

        /// <summary>
        /// 端末設定情報部信号をマッピングする。
        /// </summary>
        /// <param name="setting">端末設定情報部信号設定</param>
        /// <returns>正常時：true、失敗時：false</returns>
        private bool convertDeviceInfomationSetting(DeviceInformationSetting setting)
        {
            if (null == setting)
            {
                return true;
            }

            // ファームウェアバージョン設定変換は何もしない。

            // センサ選択
            convertSunitSetting(setting.SUnit);
            // The unit and the own-speed source both go into RadarGunInfo. Each converter creates
            // RadarGunInfo if it is absent and passes the current value as the fallback.
            convertOwnSelectSetting(setting.OwnSelect);

            // 自車レーダー設定変換
            convertRmodelSetting(setting.RModel);
            convertRspeedSetting(setting.RSpeed);

            // 他車レーダー設定変換
            convertRotherSetting(setting.ROther);

            return true;
        }

        /// <summary>
        /// 単位切替設定をマッピングする。
        /// </summary>
        /// <param name="setting">単位切替設定</param>
        /// <returns>正常時：true、失敗時：false</returns>
        private bool convertSunitSetting(SUnitSetting setting)
        {
            if (null == setting)
            {
                return true;
            }

            if (null == _vpuSettingData.RadarGunInfo)
            {
                _vpuSettingData.RadarGunInfo = new RadarGunInfoVer25();
            }
            _vpuSettingData.RadarGunInfo.Unit = convertSpeedUnit(setting.Value, _vpuSettingData.RadarGunInfo.Unit);

            return true;
        }

        /// <summary>
        /// センサ選択をマッピングする。
        /// </summary>
        /// <param name="setting">センサ選択設定</param>
        /// <returns>正常時：true、失敗時：false</returns>
        private bool convertOwnSelectSetting(OwnSelectSetting setting)
        {
            if (null == setting)
            {
                return true;
            }

            if (null == _vpuSettingData.RadarGunInfo)
            {
                _vpuSettingData.RadarGunInfo = new RadarGunInfoVer25();
            }
            _vpuSettingData.RadarGunInfo.OwnSpeedSource = convertSpeedSource(setting.Value, _vpuSettingData.RadarGunInfo.OwnSpeedSource);

            return true;
        }

        /// <summary>
        /// 自車レーダー電波モード設定をマッピングする。
        /// </summary>
        /// <param name="setting">自車レーダー電波モード設定時</param>
        /// <returns>正常時：true、失敗時：false</returns>
        private bool convertRmodelSetting(RModelSetting setting)
        {
         return true;
        }

        /// <summary>
        /// 自車レーダー速度信頼性切替設定をマッピングする。
        /// </summary>
        /// <param name="setting">自車レーダー速度信頼性切替設定時</param>
        /// <returns>正常時：true、失敗時：false</returns>
        private bool convertRspeedSetting(RSpeedSetting setting)
        {
            return true;
        }

        /// <summary>
        /// 他車レーダー設定をマッピングする。
        /// </summary>
        /// <param name="setting">他車レーダー設定時</param>
        /// <returns>正常時：true、失敗時：false</returns>
        private bool convertRotherSetting(ROtherSetting setting)
        {
            return true;
        }

        /// <summary>
        /// トリガー設定をマッピングする。
        /// </summary>
        /// <param name="setting">トリガー設定</param>
        /// <returns>正常時：true、失敗時：false</returns>
        private bool convertTriggerSettingsSetting(TriggerSettingsSetting setting)
        {
            if (null == setting)
            {
                return true;
            }
            if (null == _vpuSettingData.GPIInfo)
            {
                _vpuSettingData.GPIInfo = new GPIInfoVer25();
            }
            // A null switch disables GPI here, rather than keeping the current Enable flag.
            _vpuSettingData.GPIInfo.Enable = (null != setting.Sw.Value) ? setting.Sw.Value.Value : false;
            // GPIInfo is guaranteed to exist at this point, which convertGpiSetting needs for
            // MaxChannel and Information.
            convertGpiSetting(setting.GPI);
            return true;
        }

        /// <summary>
        /// GPI設定をマッピングする
        /// GPIは16本とする。
        /// </summary>
        /// <param name="setting">GPI設定</param>
        private void convertGpiSetting(GPISetting setting)
        {
            if (null == setting)
            {
                return;
            }
            else if (16 != _vpuSettingData.GPIInfo.MaxChannel)
            {
                // The mapping assumes exactly 16 channels. Any other MaxChannel throws
                // ArgumentException before any entry is written.
                throw new ArgumentException("Invalid channel count");
            }

            // Each of the 16 entries picks its slot from its 1-based Id, so Id 4 writes
            // Information[3]. Null entries and entries with a null Id are skipped.
            for (int i = 0; i < 16; ++i)
            {
                if (null == setting[i])
                {
                    continue;
                }
                int index = 0;
                if (null != setting[i].Id.Value)
                {
                    index = (int)setting[i].Id.Value - 1;
                    _vpuSettingData.GPIInfo.Information[index] = convertGpi(setting[i], _vpuSettingData.GPIInfo.Information[index]);
                    // An OWN or TGT reference trigger overrides what convertGpi produced.
                    // Detection becomes Speed and the action becomes OWNREC or TGTREC, which is
                    // the tag setSpeedTriggerGpi later searches for.
                    if (RefTrigger.OWN == setting[i].RefTrigger)//Own
                    {
                        _vpuSettingData.GPIInfo.Information[index].Detection = TriggerDetection.Speed;
                        _vpuSettingData.GPIInfo.Information[index].ActionInfo.Action = ActionType.OWNREC;
                        _vpuSettingData.GPIInfo.Information[index].Action = TriggerAction.OwnRec;
                    }
                    else if (RefTrigger.TGT == setting[i].RefTrigger)//Tgt
                    {
                        _vpuSettingData.GPIInfo.Information[index].Detection = TriggerDetection.Speed;
                        _vpuSettingData.GPIInfo.Information[index].ActionInfo.Action = ActionType.TGTREC;
                        _vpuSettingData.GPIInfo.Information[index].Action = TriggerAction.TargetRec;
                    }
                }
            }
        }

        /// <summary>
        /// GPI信号をマッピングする。
        /// </summary>
        /// <param name="setting">GPI信号設定</param>
        /// <param name="baseInfo">信号情報</param>
        /// <returns>マッピング結果</returns>
        private GPIInfoVer25.GPIVer25 convertGpi(GPISetting.GPIValue setting, GPIInfoVer25.GPIVer25 baseInfo)
        {
            if (null == setting)
            {
                return baseInfo;
            }

            // The result starts from baseInfo. ActionInfo is created when absent because the
            // action fields below are written into it.
            GPIInfoVer25.GPIVer25 result = baseInfo;
            if (null == result.ActionInfo)
            {
                result.ActionInfo = new ActionInfo();
            }
            result.Detection = convertTriggerDetection(setting.Ev, result.Detection);
            // A null name or icon becomes an empty string instead of keeping the old text.
            result.Name = (null == setting.Name.Value) ? String.Empty : setting.Name.Value;
            result.Printable = (null == setting.Icon.Value) ? string.Empty : setting.Icon.Value;
            result.ActionInfo.Action = convertActionType(setting.Action, result.ActionInfo.Action);
            // For GPIREC, the camera and audio flags are read and the action is refined. Any
            // camera switched Off gives GPIREC_TARGET; otherwise the result is GPIREC_ALL. For
            // example, On, On, Off, On, On yields GPIREC_TARGET. Audio flags do not affect this
            // choice.
            if (ActionType.GPIREC == result.ActionInfo.Action)
            {
                result.ActionInfo.CameraOnOff = getCameraOnOff(setting.Action);
                result.ActionInfo.AudioOnOff = getAudioOnOff(setting.Action);
                bool isOFF = false;
                foreach (SwitchValue value in result.ActionInfo.CameraOnOff)
                {
                    if (SwitchValue.Off == value)
                    {
                        isOFF = true;
                        break;
                    }
                }
                result.ActionInfo.Action = (isOFF) ? ActionType.GPIREC_TARGET : ActionType.GPIREC_ALL;
            }

            return result;
        }

        /// <summary>
        /// カメラ録画ON/OFFを取得する
        /// </summary>
        /// <param name="setting">取得元</param>
        /// <returns>on/off</returns>
        private SwitchValue[] getCameraOnOff(ActionSetting setting)
        {
            // Array position follows the key number, so c1rec is index 0 and c5rec is index 4.
            return new SwitchValue[]{
                convertSwitchValue(setting["c1rec"].Value),
                convertSwitchValue(setting["c2rec"].Value),
                convertSwitchValue(setting["c3rec"].Value),
                convertSwitchValue(setting["c4rec"].Value),
                convertSwitchValue(setting["c5rec"].Value),
            };
        }

        /// <summary>
        /// 音声録音ON/OFFを取得する
        /// </summary>
        /// <param name="setting">取得元</param>
        /// <returns>on/off</returns>
        private SwitchValue[] getAudioOnOff(ActionSetting setting)
        {
            // The three audio flags, a1rec to a3rec, sit at indexes 0 to 2.
            return new SwitchValue[] {
                convertSwitchValue(setting["a1rec"].Value),
                convertSwitchValue(setting["a2rec"].Value),
                convertSwitchValue(setting["a3rec"].Value),
            };
        }

        /// <summary>
        /// 速度トリガー設定をマッピングする。
        /// </summary>
        /// <param name="setting">設定元</param>
        /// <returns>成否</returns>
        private bool convertSpeedTriggerSettings(SpeedTriggerSettingsSetting setting)
        {
            if (null == setting)
            {
                return true;
            }

            // The own and target settings are located first, then each fills the GPI entry tagged
            // with the matching action. A setting that is not found stays null and is skipped by
            // setSpeedTriggerGpi.
            STriggerSetting ownSetting = null, tgtSetting = null;
            findOwnTgtSetting(setting, out ownSetting, out tgtSetting);
            setSpeedTriggerGpi(ownSetting, ActionType.OWNREC);
            setSpeedTriggerGpi(tgtSetting, ActionType.TGTREC);


            return true;
        }

        /// <summary>
        /// 速度トリガー設定情報をVPUに設定する。
        /// </summary>
        /// <param name="setting">設定元</param>
        /// <param name="type">種別</param>
        private void setSpeedTriggerGpi(STriggerSetting setting, ActionType type)
        {
            if (null == setting)
            {
                return;
            }
            else if (ActionType.OWNREC != type && ActionType.TGTREC != type)
            {
                // Only OWNREC and TGTREC are accepted; any other type writes nothing.
                return;
            }

            // The values go into the first GPI entry whose action equals type. If
            // convertGpiSetting tagged no entry with that action, nothing is written.
            GPIInfoVer25.GPIVer25 _targetgpoi
                = _vpuSettingData.GPIInfo.Information.FirstOrDefault(item => item.ActionInfo.Action == type);
            if (null == _targetgpoi)
            {
                return;
            }
            _targetgpoi.Name = (null == setting.Name.Value) ? String.Empty : setting.Name.Value;
            _targetgpoi.Printable = (null == setting.Icon.Value) ? string.Empty : setting.Icon.Value;
            // A null limit speed stores 0.
            _targetgpoi.DetectionSpeed = (null == setting.LimitSpeed.Value) ? 0 : setting.LimitSpeed.Value.Value;
            // The camera and audio flag arrays are replaced entirely from this trigger's action
            // setting.
            _targetgpoi.ActionInfo.CameraOnOff = getCameraOnOff(setting.Action);
            _targetgpoi.ActionInfo.AudioOnOff = getAudioOnOff(setting.Action);
        }

        /// <summary>
        /// 速度トリガー信号から自局用、被写体用の設定情報を捜し出す。
        /// </summary>
        /// <param name="setting">速度トリガー信号設定</param>
        /// <param name="ownSetting">自局用設定</param>
        /// <param name="tgtSetting">被写体車両用設定</param>
        private void findOwnTgtSetting(SpeedTriggerSettingsSetting setting, out STriggerSetting ownSetting, out STriggerSetting tgtSetting)
        {
            ownSetting = null;
            tgtSetting = null;
            // Five entries are scanned. Id 1 is taken as the own setting and Id 2 as the target
            // setting, and all other Ids are ignored. If an Id repeats, the later entry wins.
            for (int i = 0; i < 5; ++i)
            {
                if (null == setting[i])
                {
                    continue;
                }
                if (1 == setting[i].Id.Value)
                {
                    ownSetting = setting[i];
                }
                else if (2 == setting[i].Id.Value)
                {
                    tgtSetting = setting[i];
                }
            }
        }

        /// <summary>
        /// サーバー設定部信号をマッピングする。
        /// </summary>
        /// <param name="setting">サーバー設定部信号設定</param>
        /// <returns>正常時：true、失敗時：false</returns>
        private bool convertServerSettingsSetting(ServerSettingsSetting setting)
        {
            if (null == setting)
            {
                return true;
            }

            // The five server sub-sections are converted in this order, and their results are not
            // checked.
            convertDNSSetting(setting.DNS);
            convertNTPSetting(setting.NTP);
            convertBESSetting(setting.BES);
            convertUDESetting(setting.UDE);
            convertDNSWSetting(setting.DNSW);

            return true;
        }

        /// <summary>
        /// DNS設定をマッピングする
        /// </summary>
        /// <param name="setting">DNS設定</param>
        /// <returns>正常時：true、失敗時：false</returns>
        private bool convertDNSSetting(DNSSetting setting)
        {
            return true;
        }

        /// <summary>
        /// NTP設定をマッピングする
        /// </summary>
        /// <param name="setting">NTP設定</param>
        /// <returns>正常時：true、失敗時：false</returns>
        private bool convertNTPSetting(NTPSetting setting)
        {
            return true;
        }

        /// <summary>
        /// BES設定をマッピングする。
        /// </summary>
        /// <param name="setting">BES設定</param>
        /// <returns>正常時：true、失敗時：false</returns>
        private bool convertBESSetting(BESSetting setting)
        {
            if (null == setting)
            {
                return true;
            }

            if (null == _vpuSettingData.ConfigApplication)
            {
                _vpuSettingData.ConfigApplication = new ConfigApplication();
            }
            // Only an entry with Id 1 is used; if several entries carry Id 1, the last one wins.
            for (int i = 0; 5 > i; ++i)
            {
                if (null == setting.IP[i])
                {
                    continue;
                }
                if (1 == setting.IP[i].Id.Value)
                {
                    _vpuSettingData.ConfigApplication.ServerIPAddress = setting.IP[i].START.ToString();
                    // ServerIPAddressTo is rebuilt only when START produced a non-empty string;
                    // otherwise it keeps its previous value.
                    if (!String.IsNullOrEmpty(_vpuSettingData.ConfigApplication.ServerIPAddress))
                    {
                        string tmp = _vpuSettingData.ConfigApplication.ServerIPAddress;
                        // The range end keeps everything up to and including the last dot of START
                        // and appends END. For example, START "A.B.C.10" with END 20 gives
                        // "A.B.C.20". If START has no dot, LastIndexOf returns -1 and the result
                        // is END alone.
                        tmp = tmp.Substring(0, tmp.LastIndexOf('.') + 1) + setting.IP[i].END;
                        _vpuSettingData.ConfigApplication.ServerIPAddressTo = tmp;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// UDE設定をマッピングする。
        /// </summary>
        /// <param name="setting">UDE設定</param>
        /// <returns>正常時：true、失敗時：false</returns>
        private bool convertUDESetting(UDESetting setting)
        {
            // A missing section or a missing switch leaves UDEModeInfo untouched and still counts
            // as success.
            if (null == setting || null == setting.Sw)
            {
                return true;
            }

            if (null == _vpuSettingData.UDEModeInfo)
            {
                _vpuSettingData.UDEModeInfo = new UDEModeInfo();
            }
            // ModeUDE is true only when the switch value equals true; any other value gives false.
            _vpuSettingData.UDEModeInfo.ModeUDE = setting.Sw.Value.Equals(true);
            return true;
        }

        /// <summary>
        /// DNSW設定をマッピングする
        /// </summary>
        /// <param name="setting">DNSW設定</param>
        /// <returns>正常時：true、失敗時：false</returns>
        private bool convertDNSWSetting(DNSWSetting setting)
        {
            return true;
        }
    }
}
