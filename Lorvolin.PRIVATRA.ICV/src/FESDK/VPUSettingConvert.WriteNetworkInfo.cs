/*
 * Copies version-25 network, wireless, radar gun, GPS and SSD data into the shared _vpuSetting
 * tree, one private convert method per source object. Each method first calls the class's create
 * helpers and then creates any null child object before writing to it. Existing objects are
 * reused, so fields a branch does not write keep their earlier values. Several branches compare
 * DataOperation.CmpV30Control() with 100: at 100 or more, port 0 goes to VpuBridge, the APLAN step
 * is skipped and the SSD password is written. Every method shown returns true, so a bad input
 * shows up as an exception from a cast or Enum.Parse, never as false.
 */
using System;
using System.Linq;
using System.Reflection;

using Lorvolin.PRIVATRA.ICV.Mk25VpuSettingLibrary;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// VPUの設定クラス変換クラス
    /// </summary>
    /// <remarks>
    /// VpuSettingFileCommonUtility : VPUSettingの各設定からLib内のVPUSettingクラスに情報を引き継ぐ
    /// </remarks>
    public partial class VPUSettingConvert
    {
        #region メソッド
        /// <summary>
        /// ネットワーク情報の取得
        /// </summary>
        /// <param name="info">ネットワークデータクラス</param>
        /// <returns></returns>
        /// <remarks>
        /// ネットワーク情報をVPUSettingクラスに格納する
        /// </remarks>
        private bool convertNetworkInfoVer25(NetworkInfoVer25 info)
        {
            // クラスのインスタンスが無い場合生成する
            createNetworkSetting();
            // Later code in this method dereferences _vpuSetting.NetworkSettings and
            // _vpuSetting.ProtocolSettings with no null check of its own, so both create calls
            // must run before any conversion step below.
            createProtocolSetting();

            // 設定クラスから必要な情報を取得する

            // ネットワークのコンバート
            NetworkInfoVer25.NetworkVer25 infoTmp = (NetworkInfoVer25.NetworkVer25)info.GetPortInfo(0);
            // Port 0 is written to exactly one target: VpuBridge when the control value is 100 or
            // more, PCLAN otherwise. The target that is not chosen is left as it was.
            if (DataOperation.CmpV30Control() >= 100)
            {
                // The bridge object is created only when absent. Switching modes does not clear
                // the other mode's child object: moving from STATIC to DHCP leaves an old Static
                // block in place.
                if (_vpuSetting.NetworkSettings.VpuBridge == null)
                {
                    _vpuSetting.NetworkSettings.VpuBridge = new VpuBridgeSetting();
                }

                // Three-way mapping: Server gives DHCP, Client gives DHCPClient, and any other
                // DHCPType value gives STATIC with the port's address fields copied.
                if (infoTmp.DHCP == DHCPType.Server)    // DHCPサーバ動作
                {
                    _vpuSetting.NetworkSettings.VpuBridge.Mode = VpuBridgeMode.DHCP;
                    if (_vpuSetting.NetworkSettings.VpuBridge.DHCP == null)
                    {
                        _vpuSetting.NetworkSettings.VpuBridge.DHCP = new DHCPSetting();
                    }
                    // The Selected enum is stored as its integer value, not its name.
                    _vpuSetting.NetworkSettings.VpuBridge.DHCP.Selected.Value = (int)infoTmp.Selected;
                }
                else if (infoTmp.DHCP == DHCPType.Client)   // DHCPクライアント動作
                {
                    _vpuSetting.NetworkSettings.VpuBridge.Mode = VpuBridgeMode.DHCPClient;
                }
                else    // 固定IPv4動作
                {
                    _vpuSetting.NetworkSettings.VpuBridge.Mode = VpuBridgeMode.STATIC;
                    if (_vpuSetting.NetworkSettings.VpuBridge.Static == null)
                    {
                        _vpuSetting.NetworkSettings.VpuBridge.Static = new StaticSetting();
                    }
                    if (_vpuSetting.NetworkSettings.VpuBridge.Static.Addr == null)
                    {
                        _vpuSetting.NetworkSettings.VpuBridge.Static.Addr = new AddrSetting();
                    }
                    // Only the STATIC branch copies IP, mask and gateway; the DHCP branches leave
                    // any stored address untouched.
                    _vpuSetting.NetworkSettings.VpuBridge.Static.Addr.IP.SetValue(infoTmp.IPAddress);
                    _vpuSetting.NetworkSettings.VpuBridge.Static.Addr.MASK.SetValue(infoTmp.SubnetMask);
                    _vpuSetting.NetworkSettings.VpuBridge.Static.Addr.GW.SetValue(infoTmp.DefaultGateway);
                }
            }
            else
            {
                // PCLAN has no client mode here, so a port 0 with DHCPType.Client falls into the
                // STATIC branch below and its address fields are copied.
                if (_vpuSetting.NetworkSettings.PCLAN == null)
                {
                    _vpuSetting.NetworkSettings.PCLAN = new PcLANSetting();
                }

                // Same Server test as the bridge branch. Every non-Server value, Client included,
                // selects PcLanMode.STATIC.
                if (infoTmp.DHCP == DHCPType.Server)    // DHCPサーバ動作
                {
                    _vpuSetting.NetworkSettings.PCLAN.Mode = PcLanMode.DHCP;
                    if (_vpuSetting.NetworkSettings.PCLAN.DHCP == null)
                    {
                        _vpuSetting.NetworkSettings.PCLAN.DHCP = new DHCPSetting();
                    }
                    _vpuSetting.NetworkSettings.PCLAN.DHCP.Selected.Value = (int)infoTmp.Selected;
                }
                else    // 固定IPv4動作
                {
                    _vpuSetting.NetworkSettings.PCLAN.Mode = PcLanMode.STATIC;
                    if (_vpuSetting.NetworkSettings.PCLAN.Static == null)
                    {
                        _vpuSetting.NetworkSettings.PCLAN.Static = new StaticSetting();
                    }
                    if (_vpuSetting.NetworkSettings.PCLAN.Static.Addr == null)
                    {
                        _vpuSetting.NetworkSettings.PCLAN.Static.Addr = new AddrSetting();
                    }
                    _vpuSetting.NetworkSettings.PCLAN.Static.Addr.IP.SetValue(infoTmp.IPAddress);
                    _vpuSetting.NetworkSettings.PCLAN.Static.Addr.MASK.SetValue(infoTmp.SubnetMask);
                    _vpuSetting.NetworkSettings.PCLAN.Static.Addr.GW.SetValue(infoTmp.DefaultGateway);
                }
            }


            // 配信LANのコンバート
            infoTmp = (NetworkInfoVer25.NetworkVer25)info.GetPortInfo(1);
            // Port 1 feeds UploadLAN, which is always converted regardless of the control value.
            if (_vpuSetting.NetworkSettings.UploadLAN == null)
            {
                _vpuSetting.NetworkSettings.UploadLAN = new UploadLANSetting();
            }

            // For this port the test is on Client, not Server: LanMode.DHCP means the port acts as
            // a DHCP client. Server and any other value both select STATIC.
            if (infoTmp.DHCP == DHCPType.Client)    // DHCPクライアント動作
            {
                _vpuSetting.NetworkSettings.UploadLAN.Mode = LanMode.DHCP;
            }
            else    // 固定IPv4動作
            {
                _vpuSetting.NetworkSettings.UploadLAN.Mode = LanMode.STATIC;
                if (_vpuSetting.NetworkSettings.UploadLAN.Static == null)
                {
                    _vpuSetting.NetworkSettings.UploadLAN.Static = new StaticSetting();
                }
                if (_vpuSetting.NetworkSettings.UploadLAN.Static.Addr == null)
                {
                    _vpuSetting.NetworkSettings.UploadLAN.Static.Addr = new AddrSetting();
                }
                _vpuSetting.NetworkSettings.UploadLAN.Static.Addr.IP.SetValue(infoTmp.IPAddress);
                _vpuSetting.NetworkSettings.UploadLAN.Static.Addr.MASK.SetValue(infoTmp.SubnetMask);
                _vpuSetting.NetworkSettings.UploadLAN.Static.Addr.GW.SetValue(infoTmp.DefaultGateway);
            }

            // 無線LAN1のコンバート
            infoTmp = (NetworkInfoVer25.NetworkVer25)info.GetPortInfo(2);
            // Port 2 feeds WirelessLAN with the same rule as UploadLAN: Client gives DHCP,
            // everything else gives STATIC with copied addresses.
            if (_vpuSetting.NetworkSettings.WirelessLAN == null)
            {
                _vpuSetting.NetworkSettings.WirelessLAN = new WirelessLANSetting();
            }

            if (infoTmp.DHCP == DHCPType.Client)    // DHCPクライアント動作
            {
                _vpuSetting.NetworkSettings.WirelessLAN.Mode = LanMode.DHCP;
            }
            else    // 固定IPv4動作
            {
                _vpuSetting.NetworkSettings.WirelessLAN.Mode = LanMode.STATIC;
                if (_vpuSetting.NetworkSettings.WirelessLAN.Static == null)
                {
                    _vpuSetting.NetworkSettings.WirelessLAN.Static = new StaticSetting();
                }
                if (_vpuSetting.NetworkSettings.WirelessLAN.Static.Addr == null)
                {
                    _vpuSetting.NetworkSettings.WirelessLAN.Static.Addr = new AddrSetting();
                }
                _vpuSetting.NetworkSettings.WirelessLAN.Static.Addr.IP.SetValue(infoTmp.IPAddress);
                _vpuSetting.NetworkSettings.WirelessLAN.Static.Addr.MASK.SetValue(infoTmp.SubnetMask);
                _vpuSetting.NetworkSettings.WirelessLAN.Static.Addr.GW.SetValue(infoTmp.DefaultGateway);
            }

            // APLAN is converted only below 100, the opposite of the VpuBridge condition above.
            if (DataOperation.CmpV30Control() < 100)
            {
                // 無線LAN2のコンバート
                infoTmp = (NetworkInfoVer25.NetworkVer25)info.GetPortInfo(3);
                // Port 3 has already been fetched and cast before this test. When IsSettedWLAN2 is
                // false, APLAN is neither created nor changed.
                if (info.IsSettedWLAN2)
                {
                    if (_vpuSetting.NetworkSettings.APLAN == null)
                    {
                        _vpuSetting.NetworkSettings.APLAN = new ApLANSetting();
                    }

                    // APLAN uses the Server test like PCLAN: Server gives DHCP with Selected
                    // stored, and every other value gives STATIC.
                    if (infoTmp.DHCP == DHCPType.Server)    // DHCPサーバ動作
                    {
                        _vpuSetting.NetworkSettings.APLAN.Mode = ApLanMode.DHCP;
                        if (_vpuSetting.NetworkSettings.APLAN.DHCP == null)
                        {
                            _vpuSetting.NetworkSettings.APLAN.DHCP = new DHCPSetting();
                        }
                        _vpuSetting.NetworkSettings.APLAN.DHCP.Selected.Value = (int)infoTmp.Selected;
                    }
                    else    // 固定IPv4動作
                    {
                        _vpuSetting.NetworkSettings.APLAN.Mode = ApLanMode.STATIC;
                        if (_vpuSetting.NetworkSettings.APLAN.Static == null)
                        {
                            _vpuSetting.NetworkSettings.APLAN.Static = new StaticSetting();
                        }
                        if (_vpuSetting.NetworkSettings.APLAN.Static.Addr == null)
                        {
                            _vpuSetting.NetworkSettings.APLAN.Static.Addr = new AddrSetting();
                        }
                        _vpuSetting.NetworkSettings.APLAN.Static.Addr.IP.SetValue(infoTmp.IPAddress);
                        _vpuSetting.NetworkSettings.APLAN.Static.Addr.MASK.SetValue(infoTmp.SubnetMask);
                        _vpuSetting.NetworkSettings.APLAN.Static.Addr.GW.SetValue(infoTmp.DefaultGateway);
                    }
                }
            }
            
            // プロトコルのコンバート
            if (_vpuSetting.ProtocolSettings.HTTP == null)
            {
                // This protocol step runs on every path after the port conversions. It relies on
                // createProtocolSetting having run at the top.
                _vpuSetting.ProtocolSettings.HTTP = new HTTPSetting();
            }
            if (_vpuSetting.ProtocolSettings.HTTP.HTTPPort == null)
            {
                _vpuSetting.ProtocolSettings.HTTP.HTTPPort = new HTTPPortValue();
            }
            // Both HTTP port values are copied straight from the info object, with no range check
            // here.
            _vpuSetting.ProtocolSettings.HTTP.HTTPPort.Media.Value = info.HTTPPortMedia;
            _vpuSetting.ProtocolSettings.HTTP.HTTPPort.RAM.Value = info.HTTPPortRAM;


            // Reaching here always yields true; a port object of the wrong type would already have
            // thrown InvalidCastException at a cast above.
            return true;
        }   // end of private bool convertNetworkInfoVer25(NetworkInfoVer25 info)


        
        /// <summary>
        /// 無線情報の取得
        /// </summary>
        /// <param name="info">無線データクラス</param>
        /// <returns></returns>
        /// <remarks>
        /// 無線情報をVPUSettingクラスに格納する
        /// </remarks>
        private bool convertWLANInfoVer25(WLANInfoVer25 info)
        {
            // クラスのインスタンスが無い場合生成する
            createWirelessSetting();

            // 設定クラスから必要な情報を取得する
            // 無線情報格納クラス生成
            if (_vpuSetting.WirelessSettings.Station == null)
            {
                // Station is created only when absent, so APConf entries from an earlier
                // conversion stay unless overwritten below.
                _vpuSetting.WirelessSettings.Station = new StationSetting();
            }

            // 無線アクセスポイント接続優先順位
            _vpuSetting.WirelessSettings.Station.Priority = convertStationPriority(info.ConnectionOrder);

            // アクセスポイント設定10個分ループ
            if (_vpuSetting.WirelessSettings.Station.APConf == null)
            {
                // APConf is created only when absent; the loop below then fills slots by index.
                _vpuSetting.WirelessSettings.Station.APConf = new APConfSetting();
            }
            // Exactly 10 slots, 0 to 9, are visited; source index ii always maps to APConf[ii]
            // with no compaction. A null source entry skips its slot and leaves whatever it held.
            for (int ii = 0; ii < 10; ii++)
            {
                WLANInfo.WLAN wlan = info.GetSetting(ii);
                if (wlan != null)
                {
                    // アクセスポイント設定生成
                    if (_vpuSetting.WirelessSettings.Station.APConf[ii] == null)
                    {
                        // A slot object is created only when missing; an existing one is reused
                        // and its fields overwritten.
                        _vpuSetting.WirelessSettings.Station.APConf[ii] = new APConfSetting.APConfValue();
                    }

                    // id
                    _vpuSetting.WirelessSettings.Station.APConf[ii].Id.Value = ii + 1;
                    // sw
                    _vpuSetting.WirelessSettings.Station.APConf[ii].Sw.Value = (WLANEncryptionType.Off == wlan.Encryption) ? false : true;
                    // ssid
                    _vpuSetting.WirelessSettings.Station.APConf[ii].SSID.SetValue(wlan.SSID);
                    // security
                    _vpuSetting.WirelessSettings.Station.APConf[ii].Security = convertSecurity(wlan.Encryption);
                    // key
                    _vpuSetting.WirelessSettings.Station.APConf[ii].Key.SetValue(wlan.NetworkID);
                    // index
                    _vpuSetting.WirelessSettings.Station.APConf[ii].Index.Value = wlan.IndexKey;
                    // apconfid
                    _vpuSetting.WirelessSettings.Station.APConf[ii].ApConfID.SetValue(wlan.Username);
                    // apconfpw
                    _vpuSetting.WirelessSettings.Station.APConf[ii].ApConfPW.SetValue(wlan.Password);

                }  // end of if (wlan != null)

            }   // end of for (int ii = 0; ii < 10; ii++)

            // The AP block is written only when IsSettedWLAN2 is true. Unlike the network method,
            // this test does not depend on the CmpV30Control value.
            if (info.IsSettedWLAN2)
            {
                // アクセスポイント格納クラス生成
                if (_vpuSetting.WirelessSettings.AP == null)
                {
                    // When AP is null it is created here, before its fields are set.
                    _vpuSetting.WirelessSettings.AP = new APSetting();
                }

                // The AP's switch comes from IsWLAN2APUse.
                _vpuSetting.WirelessSettings.AP.Sw.Value = info.IsWLAN2APUse;
                // The remaining AP fields come from WLAN2APSettings. Protocol, Band, BroadcastSSID
                // and Bonding go through their convert helpers; SSID, PSK and Country are copied
                // as strings.
                _vpuSetting.WirelessSettings.AP.Protocol = convertWLAN2ApProtocolSetting(info.WLAN2APSettings.Protocol);
                _vpuSetting.WirelessSettings.AP.SSID.SetValue(info.WLAN2APSettings.SSID);
                _vpuSetting.WirelessSettings.AP.PSK.SetValue(info.WLAN2APSettings.PSK);
                _vpuSetting.WirelessSettings.AP.Band = convertWLAN2ApBandSetting(info.WLAN2APSettings.Band);
                _vpuSetting.WirelessSettings.AP.BroadcastSSID = convertWLAN2ApBroadcastSSIDSetting(info.WLAN2APSettings.BroadcastSSID);
                _vpuSetting.WirelessSettings.AP.Bonding = convertWLAN2ApBondingSetting(info.WLAN2APSettings.Bonding);
                _vpuSetting.WirelessSettings.AP.Country.SetValue(info.WLAN2APSettings.Country);
            }


            return true;

        }   // end of private bool convertWLANInfoVer25(WLANInfoVer25 info)




        /// <summary>
        /// レーダ・ガン情報取得
        /// </summary>
        /// <param name="info">レーダ・ガンデータクラス</param>
        /// <returns></returns>
        /// <remarks>
        /// レーダ・ガン情報をVPUSettingクラスに格納する
        /// </remarks>
        private bool convertRadarGunInfoVer25(RadarGunInfoVer25 info)
        {
            // クラスのインスタンスが無い場合生成する
            createDeviceSetting();
            // Both device sections are needed: radar values go under DeviceSettings, while the
            // unit and own-select values go under DeviceInformation.
            createDeviceInfo();

            // 設定クラスから必要な情報を取得する
            
            // レーダ加算
            if (_vpuSetting.DeviceSettings.Radar == null)
            {
                _vpuSetting.DeviceSettings.Radar = new RadarSetting();
            }

            // The connection state is mapped to an on/off value by convertConnectStateOnOff.
            _vpuSetting.DeviceSettings.Radar.Sw.SetValue(convertConnectStateOnOff(info.Connect));
            string vendor = string.Empty;
            string model = string.Empty;
            // Model is split at its first comma: "AB,CD,EF" gives vendor "AB" and model "CD,EF".
            // With no comma, or a null or empty Model, both stay empty and still overwrite any
            // stored vendor and model.
            if (!string.IsNullOrEmpty(info.Model) && info.Model.Contains(','))
            {
                vendor = info.Model.Substring(0, info.Model.IndexOf(','));
                model = info.Model.Substring(info.Model.IndexOf(',') + 1);
            }
            _vpuSetting.DeviceSettings.Radar.RVendor.SetValue(vendor);
            _vpuSetting.DeviceSettings.Radar.RModel.SetValue(model);
            if (_vpuSetting.DeviceSettings.Radar.RProtocol == null)
            {
                _vpuSetting.DeviceSettings.Radar.RProtocol = new RProtocolSetting();
            }
          
            // Enum.Parse is case-sensitive here and throws ArgumentException if the converted
            // string names no member. The conversion then stops partway, after the earlier radar
            // fields were already written.
            _vpuSetting.DeviceSettings.Radar.RProtocol.Baudrate = (ProtocolBaudrate)Enum.Parse(typeof(ProtocolBaudrate), convertEnumString(info.BaudRate));
            _vpuSetting.DeviceSettings.Radar.RProtocol.Bit_length = (ProtocolBit_length)Enum.Parse(typeof(ProtocolBit_length), convertEnumString(info.BitLength));
            // The same parse rule applies to the stop bit; parity goes through
            // convertProtocolParity instead of Enum.Parse.
            _vpuSetting.DeviceSettings.Radar.RProtocol.Stop_bit = (ProtocolStop_bit)Enum.Parse(typeof(ProtocolStop_bit), convertEnumString(info.StopBit));   _vpuSetting.DeviceSettings.Radar.RProtocol.Parity = convertProtocolParity(info.Parity);

            // 表示単位
            if (_vpuSetting.DeviceInformation.SUnit == null)
            {
                _vpuSetting.DeviceInformation.SUnit = new SUnitSetting();
            }
            // The speed unit is stored through convertMphKph.
            _vpuSetting.DeviceInformation.SUnit.Value = convertMphKph(info.Unit);

            // 自VPU選択状態
            if (_vpuSetting.DeviceInformation.OwnSelect == null)
            {
                _vpuSetting.DeviceInformation.OwnSelect = new OwnSelectSetting();
            }
            // Which speed source this unit uses is stored through convertDevOwnSelect.
            _vpuSetting.DeviceInformation.OwnSelect.Value = convertDevOwnSelect(info.OwnSpeedSource);


            // The library list is written only when the entry assembly's full name does not start
            // with "ICV_FE" (any case) or when ModelListExport is true.
            if (Assembly.GetEntryAssembly().FullName.StartsWith("ICV_FE", StringComparison.OrdinalIgnoreCase) == false
                || ModelListExport)
            {
                // ライブラリ加算
                if (_vpuSetting.DeviceSettings.Radar.RLib == null)
                {
                    _vpuSetting.DeviceSettings.Radar.RLib = new RLibSetting();
                }

                // When RadarList is null, RLib is created if needed but none of its entries is
                // written.
                if (info.RadarList != null)
                {
                    // At most the first 25 source entries are examined, whatever their nulls. Null
                    // ones are skipped and jj compacts the rest: [A, null, B] gives RLib[0]=A with
                    // Id "1" and RLib[1]=B with Id "2". Slots at jj and above keep their earlier
                    // contents.
                    for (int ii = 0, jj = 0; (ii < info.RadarList.Length) && (ii < 25); ii++)
                    {
                        if (info.RadarList[ii] == null)
                        {
                            continue;
                        }
                        // Each written slot gets a fresh RLibValue, replacing any previous object
                        // at that index.
                        _vpuSetting.DeviceSettings.Radar.RLib[jj] = new RLibSetting.RLibValue();
                        _vpuSetting.DeviceSettings.Radar.RLib[jj].Id.SetValue((jj + 1).ToString());
                        _vpuSetting.DeviceSettings.Radar.RLib[jj].RVendor.SetValue(info.RadarList[ii].Vendor);
                        _vpuSetting.DeviceSettings.Radar.RLib[jj].RModel.SetValue(info.RadarList[ii].Model);
                        jj++;
                    }
                }
            }

            return true;

        }   // end of private bool convertRadarGunInfoVer25(RadarGunInfoVer25 info)




        /// <summary>
        /// GPS情報の取得
        /// </summary>
        /// <param name="info">GPSデータクラス</param>
        /// <returns></returns>
        /// <remarks>
        /// GPS情報をVPUSettingクラスに格納する
        /// </remarks>
        private bool convertGPSInfoVer25(GPSInfoVer25 info)
        {
            // クラスのインスタンスが無い場合生成する
            createDeviceSetting();

            // 設定クラスから必要な情報を取得する
            // GPS加算
            if (_vpuSetting.DeviceSettings.GPS == null)
            {
                _vpuSetting.DeviceSettings.GPS = new GPSSetting();
            }

            // The connection state maps to the GPS switch the same way as for the radar.
            _vpuSetting.DeviceSettings.GPS.Sw.SetValue(convertConnectStateOnOff(info.Connect));
           	// The collection time is parsed like the radar protocol values and throws the same way
           	// on an unmatched name.
           	_vpuSetting.DeviceSettings.GPS.GPeriod = (GpsPeriod)Enum.Parse(typeof(GpsPeriod),convertEnumString(info.CollectionTime));
          
            // 送信情報
            if (_vpuSetting.DeviceSettings.GPS.GSend == null)
            {
                _vpuSetting.DeviceSettings.GPS.GSend = new GSendSetting();
            }
            // Only SwitchValue.On gives ON; every other value gives OFF.
            _vpuSetting.DeviceSettings.GPS.GSend.Sw.SetValue((info.GpsSendSw == SwitchValue.On) ? ON : OFF);
            // Only GPSTarget.FE gives GPSSendMode.FE; any other target gives Other.
            _vpuSetting.DeviceSettings.GPS.GSend.Mode = (info.GpsSendTarget == GPSTarget.FE) ? GPSSendMode.FE : GPSSendMode.Other;  
            _vpuSetting.DeviceSettings.GPS.GSend.FE = info.FEIPAddress;
            // A null or empty address is stored as it is.
            if (string.IsNullOrEmpty(info.StaticIPAddress))
            {
                _vpuSetting.DeviceSettings.GPS.GSend.STATIC = info.StaticIPAddress;
            }
            else
            {
                _vpuSetting.DeviceSettings.GPS.GSend.STATIC = info.StaticIPAddress.Replace(".",string.Empty).Length == 0 ? string.Empty : info.StaticIPAddress;
            }
            // The port is copied as-is, with no range check here.
            _vpuSetting.DeviceSettings.GPS.GSend.Port = info.Port;


            return true;

        }   // end of private bool convertGPSInfoVer25(GPSInfoVer25 info)


        /// <summary>
        /// SSD情報の取得
        /// </summary>
        /// <param name="info">SSDデータクラス</param>
        /// <returns></returns>
        /// <remarks>
        /// SSD情報をVPUSettingクラスに格納する
        /// </remarks>
        private bool convertSSDInfo(SSDInfo info)
        {
            // Below 100 nothing is written and DeviceSettings is not even created, yet the method
            // still returns true.
            if (DataOperation.CmpV30Control() >= 100)
            {
                // クラスのインスタンスが無い場合生成する
                createDeviceSetting();

                // 設定クラスから必要な情報を取得する
                if (_vpuSetting.DeviceSettings.SSD == null)
                {
                    _vpuSetting.DeviceSettings.SSD = new SSDSetting();
                }

                // The SSD password is copied through SetValue with no check here.
                _vpuSetting.DeviceSettings.SSD.Pw.SetValue(info.SSDPassword);
            }
            return true;

        }   // end of private bool convertSSDInfo(SSDInfo info)
        #endregion

    }   // end of public class VPUSettingConvert
}   // end of namespace Lorvolin.PRIVATRA.ICV.FESDK
