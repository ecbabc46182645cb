/*
 * Reads a recorder unit's settings through vpuControl and copies them, converted to strings, into
 * a legacy hardware-info record passed by reference. SetVPULegacyInfo works in two phases that
 * both branch on GetVpuVersion: first it gathers the system, card and configuration objects, then
 * it maps them field by field into hdInfo_Legacy. For Ver20 each configuration block comes from
 * its own query, while for Ver25 all blocks come from one VPUSettingData and are downcast to their
 * Ver25 subtypes to reach extra fields. Helpers of this partial class, such as GetSDCardState,
 * GetResolutionStringMk3, BWCModeToStr and GetStreamingSettings, turn device values into legacy
 * codes. Every exception thrown in the fetch phase fires before any field of hdInfo_Legacy is
 * written. The #define DEBUG on this line sets the DEBUG symbol for this file only, so calls to
 * members marked Conditional("DEBUG") are kept here.
 */
#define DEBUG
using System;
using System.Linq;
using System.Windows;
using Lorvolin.PRIVATRA.ICV.BESDK;
using Lorvolin.PRIVATRA.ICV.BESDK.Nodes;
using System.Net;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using att = System.Reflection.ObfuscationAttribute;
using System.Xml;

using System.Management;



using System.IO;
using System.ServiceModel;

using System.Security.Cryptography;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    public partial class BECommunication : FEDisposable ,IBECommunication
    {
	/// <summary>
	/// Fills hdInfo_Legacy in place. The legacy record stores every value as a string, so enums and
	/// numbers are printed with ToString or mapped to small codes such as "0", "1" and "2". Fields
	/// that the chosen branch does not assign keep whatever the caller passed in. If GetVpuVersion
	/// returns neither Ver20 nor Ver25, only the system and card queries run and nothing is
	/// written.
	/// </summary>
	public void SetVPULegacyInfo(ref Lorvolin.PRIVATRA.ICV.NETWORK.Base.HardwareInfo_Legacy hdInfo_Legacy)
		{
			// Every settings object starts as null so that it can be tested later. In the Ver20
			// branch, serviceInfo and networkInfo stay null when their queries fail. wlanInfo and
			// bwcModeInfo are assigned only by the Ver25 branch.
			SystemInfo systemInfo = null;
            CardInfo cardInfo = null;
            CameraInfo cameraInfo = null;
            VideoAllocationInfo videoAllocationInfo = null;
            AudioAllocationInfo audioAllocationInfo = null;
            RecordInfo recordInfo = null;
            TimeInfo timeInfo = null;
            TriggerFilterInfo triggerFilterInfo = null;
            RadarGunInfo radarGunInfo = null;
            DefaultInfo defaultInfo = null;
			GPOInfo gpoInfo = null;
			NetworkInfo networkInfo = null;
			ServiceInfo serviceInfo = null;
			WLANInfo wlanInfo = null;
            BWCModeInfo bwcModeInfo = null;
            BWCFEInfo bwcfeInfo = null;

            // -----------------------------
            // Get Information
            // -----------------------------
            // Sytem
            IConfig config = vpuControl.GetConfigInterface();

            // config holds the configuration interface and is later passed to GetStreamingSettings
            // in the Ver25 branch. The system info read here supplies the serial number and
            // firmware fields for both versions, and for Ver25 it is also downcast to
            // SystemInfoVer25.
            vpuControl.GetConfigInterface().GetSystemInfo(out systemInfo);



            // File Operation
            vpuControl.GetFileOperationInterface().GetCardInfo(out cardInfo);

            // ret holds the result of the most recent query. Each if below assigns and tests it in
            // one expression, so an exception message ends with the code of the query that failed.
            // For example, a failed GetTimeInfo throws "VPU Configuration : Error get time
            // infomation. / " followed by that ResultCode's name.
            ResultCode ret = ResultCode.Success;

            // The fetch phase. The version is read again in the parse phase, so it must report the
            // same value throughout the call. Each parse branch dereferences objects that only the
            // matching fetch branch fills.
            if (vpuControl.GetVpuVersion() == VpuType.Ver20)
            {
                // Config
                //   - DefaultInfo
                //   - RecordInfo
                //   - TimeInfo
                //   - TriggerFilterInfo
                //   - VideoAllocationInfo
                //   - AudioAllocationInfo
                //   - RadarGunInfo
                // -----------------------
                if ((ret = vpuControl.GetConfigInterface().GetCameraInfo(out cameraInfo)) != ResultCode.Success)
                {
                    // A failed query aborts the whole update with a plain Exception that carries
                    // the ResultCode text. hdInfo_Legacy is still unchanged at this point, because
                    // the mapping starts only after all queries have run.
                    throw new Exception("VPU Configuration : Error get camera infomation. / " + ret.ToString());
                }
                if ((ret = vpuControl.GetConfigInterface().GetVideoAllocationInfo(out videoAllocationInfo)) != ResultCode.Success)
                {
                    throw new Exception("VPU Configuration : Error get video infomation. / " + ret.ToString());
                }
                if ((ret = vpuControl.GetConfigInterface().GetAudioAllocationInfo(out audioAllocationInfo)) != ResultCode.Success)
                {
                    throw new Exception("VPU Configuration : Error get audio infomation. / " + ret.ToString());
                }
                if ((ret = vpuControl.GetConfigInterface().GetTimeInfo(out timeInfo)) != ResultCode.Success)
                {
                    throw new Exception("VPU Configuration : Error get time infomation. / " + ret.ToString());
                }
                if ((ret = vpuControl.GetConfigInterface().GetRecordInfo(out recordInfo)) != ResultCode.Success)
                {
                    throw new Exception("VPU Configuration : Error get record infomation. / " + ret.ToString());
                }
                if ((ret = vpuControl.GetConfigInterface().GetTriggerFilterInfo(out triggerFilterInfo)) != ResultCode.Success)
                {
                    throw new Exception("VPU Configuration : Error get trigger filter infomation. / " + ret.ToString());
                }
                if ((ret = vpuControl.GetConfigInterface().GetRadarGunInfo(out radarGunInfo)) != ResultCode.Success)
                {
                    throw new Exception("VPU Configuration : Error get radar gun infomation. / " + ret.ToString());
                }
                if ((ret = vpuControl.GetConfigInterface().GetDefaultInfo(out defaultInfo)) != ResultCode.Success)
                {
                    throw new Exception("VPU Configuration : Error get default infomation. / " + ret.ToString());
                }
                if ((ret = vpuControl.GetConfigInterface().GetGPOInfo(out gpoInfo)) != ResultCode.Success)
                {
                    throw new Exception("VPU Configuration : Error get gpo infomation. / " + ret.ToString());
                }
				// A service info failure is logged, not thrown. serviceInfo then stays null, and
				// the Ver20 mapping keeps the caller's OperatingTime and FanOperatingTime.
				if ((ret = vpuControl.GetConfigInterface().GetServiceInfo(out serviceInfo)) != ResultCode.Success)
				{
                    ICVApplication.AppLogger.Error("VPU Configuration : Error get service infomation. / {0}", ret.ToString());
				}


				// A network info failure is handled the same way. A null networkInfo leaves both
				// LAN IP address fields as they were.
				if ((ret = vpuControl.GetConfigInterface().GetNetworkInfo(out networkInfo, true)) != ResultCode.Success)
				{
                    ICVApplication.AppLogger.Error("VPU Configuration : Error get network infomation. / {0}", ret.ToString());
				}

				// Unlike the two queries above, a failed BWCFE query throws, so the route mapping
				// later never runs after a BWCFE error.
				if ((ret = vpuControl.GetConfigInterface().GetBWCFEInfo(out bwcfeInfo)) != ResultCode.Success)
				{
					throw new Exception("VPU Configuration : Error get bwcfe infomation. / " + ret.ToString());
				}
			}
            else if (vpuControl.GetVpuVersion() == VpuType.Ver25)
            {

                // Ver25 returns every configuration block in one VPUSettingData object. Its
                // members are copied into the same locals the Ver20 branch fills, so the parse
                // phase reads them under one set of names.
                VPUSettingData vPUSettingData = null;

                vPUSettingData = null;
                // Any result other than Success throws before vPUSettingData is read, so its
                // members are accessed only after a successful call.
                if ((ret = vpuControl.GetConfigInterface().GetVpuInfo(out vPUSettingData, true, false)) != ResultCode.Success)
                {
                    throw new Exception("VPU Configuration : Error get Mk3 vpu infomation. / " + ret.ToString());
                }
                // Members are copied without null tests. The Ver25 mapping tests bwcModeInfo,
                // bwcfeInfo and triggerFilterInfo for null, but dereferences cameraInfo,
                // videoAllocationInfo, audioAllocationInfo, recordInfo, timeInfo, radarGunInfo,
                // gpoInfo and networkInfo directly.
                cameraInfo = vPUSettingData.CameraInfo;
                videoAllocationInfo = vPUSettingData.VideoAllocationInfo;
                audioAllocationInfo = vPUSettingData.AudioAllocationInfo;
                timeInfo = vPUSettingData.TimeInfo;
                recordInfo = vPUSettingData.RecordInfo;
                triggerFilterInfo = vPUSettingData.TriggerFilterInfo;
                radarGunInfo = vPUSettingData.RadarGunInfo;
                defaultInfo = vPUSettingData.DefaultInfo;
                gpoInfo = vPUSettingData.GPOInfo;
                serviceInfo = vPUSettingData.ServiceInfo;
                networkInfo = vPUSettingData.NetworkInfo;
                wlanInfo = vPUSettingData.WLANInfo;
                bwcModeInfo = vPUSettingData.BWCModeInfo;
                bwcfeInfo = vPUSettingData.BWCFEInfo;
            }



            // -----------------------------
            // Parse Vpuinformation Object
            // -----------------------------

			if (vpuControl.GetVpuVersion() == VpuType.Ver20)
            {
                // System
                //   - Part Number                                      ->   "AG-CPD20P"
                //   - Serial No.                                       ->   SystemInfo.RecorderSerialNumber
                //   - Firmware Version                                 ->   SystemInfo.RecorderVersion
                //   - Wired LAN IP Address                             ->   NetworkInfo.GetPortInfo.IPAddress
                //   - Wireless LAN IP Address                          ->   NetworkInfo.GetPortInfo.IPAddress
                //   - Operating Time                                   ->   ServiceInfo.RecorderOperatingTime
                //   - Fan Operating Time                               ->   ServiceInfo.FANOperatingTime
                hdInfo_Legacy.PartNumber = "AG-CPD20P";
				// Serial number and firmware version come straight from the system info. The part
				// number assigned just above is a fixed string for this version, not a value read
				// from the unit.
				hdInfo_Legacy.SerialNumber = systemInfo.RecorderSerialNumber;
                hdInfo_Legacy.FirmwareVersion = systemInfo.RecorderVersion;
				// When networkInfo was read, each address comes from a port's settings: Port1 for
				// the wired address and WlanPort for the wireless one. Otherwise the field is
				// assigned its own current value, so the caller's value stays.
				hdInfo_Legacy.WiredLanIPAddress = (networkInfo != null) ? networkInfo.GetPortInfo(NetworkPort.Port1).IPAddress : hdInfo_Legacy.WiredLanIPAddress;
				hdInfo_Legacy.WirelessLanIPAddress = (networkInfo != null) ? networkInfo.GetPortInfo(NetworkPort.WlanPort).IPAddress : hdInfo_Legacy.WirelessLanIPAddress;
                // Operating times are cast to ushort and printed as plain decimal integers.
                // Without serviceInfo, the existing strings are kept.
                hdInfo_Legacy.OperatingTime = (serviceInfo != null) ? ((ushort)serviceInfo.RecorderOperatingTime).ToString() : hdInfo_Legacy.OperatingTime;
                hdInfo_Legacy.FanOperatingTime = (serviceInfo != null) ? ((ushort)serviceInfo.FANOperatingTime).ToString() : hdInfo_Legacy.FanOperatingTime;

				// File Operation
				//   - Card  - SD1  -> CardInfo.Card
				//           - SD2  -> CardInfo.Card
				//           - SD3  -> CardInfo.Card
				//           - SD4  -> CardInfo.Card
				//           - SSD1 -> N/A
                if ((cardInfo.Card[0] == CardInfo.CardType.SD) || (cardInfo.Card[0] == CardInfo.CardType.SDHC)) {
                    // Free space is written only when slot 0 holds an SD or SDHC card; otherwise
                    // Card1FreeSpace keeps its incoming value. A zero capacity prints "0". A
                    // nonzero capacity is divided by 0x400 (1024) and truncated to uint, so
                    // 3,500,000 prints "3417".
                    if (cardInfo.RemainCapacity[0] == 0) {
                        hdInfo_Legacy.Card1FreeSpace = "0";
                    } else {
                        hdInfo_Legacy.Card1FreeSpace = ((uint)(cardInfo.RemainCapacity[0] / 0x400)).ToString();
                    }
                }
                // Card1 and Card2 both report the single EntryNumber of the card info, cast to
                // ushort. Card3 and Card4 get a fixed "0". Each status comes from GetSDCardState
                // with that slot's index, 0 to 3.
                hdInfo_Legacy.Card1RemainingEvents = ((ushort)cardInfo.EntryNumber).ToString();
                hdInfo_Legacy.Card1Status = GetSDCardState(cardInfo, 0).ToString();
                // Slots 1 to 3 repeat the slot-0 pattern with their own index into Card and
                // RemainCapacity. This branch reads index 3 of both arrays, so they need at least
                // four entries.
                if ((cardInfo.Card[1] == CardInfo.CardType.SD) || (cardInfo.Card[1] == CardInfo.CardType.SDHC)) {
                    if (cardInfo.RemainCapacity[1] == 0) {
                        hdInfo_Legacy.Card2FreeSpace = "0";
                    } else {
                        hdInfo_Legacy.Card2FreeSpace = ((uint)(cardInfo.RemainCapacity[1] / 0x400)).ToString();
                    }
                }
                hdInfo_Legacy.Card2RemainingEvents = ((ushort)cardInfo.EntryNumber).ToString();
                hdInfo_Legacy.Card2Status = GetSDCardState(cardInfo, 1).ToString();
                if ((cardInfo.Card[2] == CardInfo.CardType.SD) || (cardInfo.Card[2] == CardInfo.CardType.SDHC)) {
                    if (cardInfo.RemainCapacity[2] == 0) {
                        hdInfo_Legacy.Card3FreeSpace = "0";
                    } else {
                        hdInfo_Legacy.Card3FreeSpace = ((uint)(cardInfo.RemainCapacity[2] / 0x400)).ToString();
                    }
                }
                hdInfo_Legacy.Card3RemainingEvents = "0";
                hdInfo_Legacy.Card3Status = GetSDCardState(cardInfo, 2).ToString();
                if ((cardInfo.Card[3] == CardInfo.CardType.SD) || (cardInfo.Card[3] == CardInfo.CardType.SDHC)) {
                    if (cardInfo.RemainCapacity[3] == 0) {
                        hdInfo_Legacy.Card4FreeSpace = "0";
                    } else {
                        hdInfo_Legacy.Card4FreeSpace = ((uint)(cardInfo.RemainCapacity[3] / 0x400)).ToString();
                    }
                }
                hdInfo_Legacy.Card4RemainingEvents = "0";
                hdInfo_Legacy.Card4Status = GetSDCardState(cardInfo, 3).ToString();

				
				// VideoAllocationInfo
				//   - CAM1 - Enable              ->   VideoAllocationInfo.GetCameraConnection()[0]
				//          - Record Resolution   ->   VideoAllocationInfo.GetQuality(0)
				hdInfo_Legacy.CAM1Enabled = ((VideoAllocationInfo.VideoAllocationConnection)videoAllocationInfo.GetCameraConnection()[0] == 0 ? (byte)1 : (byte)0).ToString();
				// The enable flag above reverses the connection code: a connection value of 0
				// prints "1", and any other value prints "0". The recording resolution is
				// GetResolutionStringMk2 applied to the quality at camera index 0.
				hdInfo_Legacy.CAM1RecordingResolution = GetResolutionStringMk2(videoAllocationInfo.GetQuality(0));
                // This branch has no streaming settings for CAM1, so its streaming resolution is
                // set to null and its bitrate and frame rate to "0". The other cameras' streaming
                // fields keep their incoming values here.
                hdInfo_Legacy.CAM1StreamingResolution = null;
                hdInfo_Legacy.CAM1StreamingBitrate = "0";
                hdInfo_Legacy.CAM1StreamingFramerate = "0";

				//   - CAM2 - Enable
				//          - Record Resolution
				hdInfo_Legacy.CAM2Enabled = ((VideoAllocationInfo.VideoAllocationConnection)videoAllocationInfo.GetCameraConnection()[1] == 0 ? (byte)1 : (byte)0).ToString();
				// CAM2 gets an enable flag and a resolution. CAM3 to CAM6 below get only the
				// enable flag, from connection indices 2 to 5, so GetCameraConnection must return
				// at least six entries.
				hdInfo_Legacy.CAM2RecordingResolution = GetResolutionStringMk2(videoAllocationInfo.GetQuality(1));

				//   - CAM3 - Enable
				hdInfo_Legacy.CAM3Enabled = ((VideoAllocationInfo.VideoAllocationConnection)videoAllocationInfo.GetCameraConnection()[2] == 0 ? (byte)1 : (byte)0).ToString();

				//   - CAM4 - Enable
				hdInfo_Legacy.CAM4Enabled = ((VideoAllocationInfo.VideoAllocationConnection)videoAllocationInfo.GetCameraConnection()[3] == 0 ? (byte)1 : (byte)0).ToString();
				
				//   - CAM5 - Enable
				hdInfo_Legacy.CAM5Enabled = ((VideoAllocationInfo.VideoAllocationConnection)videoAllocationInfo.GetCameraConnection()[4] == 0 ? (byte)1 : (byte)0).ToString();

				//   - CAM6 - Enable
				hdInfo_Legacy.CAM6Enabled = ((VideoAllocationInfo.VideoAllocationConnection)videoAllocationInfo.GetCameraConnection()[5] == 0 ? (byte)1 : (byte)0).ToString();
				
				//   - Presets - Camera1 (PreSet1)   ->    GetPreset(0)
				//             - Camra2  (PreSet2)   ->    GetPreset(1)
				//             - Camra3  (PreSet3)   ->    GetPreset(2)
				hdInfo_Legacy.PresetSettings1 = GetPreset(videoAllocationInfo.GetPreset(0)).ToString();
				// Presets 1 to 3 read indices 0 to 2 of the video allocation. Each raw preset goes
				// through this class's own GetPreset overload, and that result is formatted with
				// ToString.
				hdInfo_Legacy.PresetSettings2 = GetPreset(videoAllocationInfo.GetPreset(1)).ToString();
				hdInfo_Legacy.PresetSettings3 = GetPreset(videoAllocationInfo.GetPreset(2)).ToString();

				
				// AudioAllocationInfo
				//   - Analog Audio 1 ->    GetAudioInput(0)
				//   - Analog Audio 2 ->    GetAudioInput(1)
				//   - Analog Audio 3 ->    GetAudioInput(2)
				//   - Analog Audio 4 ->    GetAudioInput(3)
				hdInfo_Legacy.AnalogAudio1Enabled = ((AudioInputSource)audioAllocationInfo.GetAudioInput(0) == AudioInputSource.WMic) ? "2" :
								   ((AudioInputSource)audioAllocationInfo.GetAudioInput(0) == AudioInputSource.Mic) ? "1" : "0";
				// Each analog input maps to a three-way code: WMic prints "2", Mic prints "1" and
				// any other source prints "0". GetAudioInput is called once for each comparison.
				// All four inputs are written in this branch.
				hdInfo_Legacy.AnalogAudio2Enabled = ((AudioInputSource)audioAllocationInfo.GetAudioInput(1) == AudioInputSource.WMic) ? "2" :
								   ((AudioInputSource)audioAllocationInfo.GetAudioInput(1) == AudioInputSource.Mic) ? "1" : "0";
				hdInfo_Legacy.AnalogAudio3Enabled = ((AudioInputSource)audioAllocationInfo.GetAudioInput(2) == AudioInputSource.WMic) ? "2" :
								   ((AudioInputSource)audioAllocationInfo.GetAudioInput(2) == AudioInputSource.Mic) ? "1" : "0";
                hdInfo_Legacy.AnalogAudio4Enabled = ((AudioInputSource)audioAllocationInfo.GetAudioInput(3) == AudioInputSource.WMic) ? "2" :
                                   ((AudioInputSource)audioAllocationInfo.GetAudioInput(3) == AudioInputSource.Mic) ? "1" : "0";

				// RecordInfo
				//   - Recording Mode                       ->    RecordInfo.BackgroundRecMod
				//   - Pre-record Duration of Video         ->    RecordInfo.VideoPreRecordTime
				//   - Pre-record Duration of Audio         ->    RecordInfo.AudioPreRecordTime
				//   - Post-record Duration of Video        ->    RecordInfo.VideoPostRecordTime
				//   - Post-record Duration of Audio        ->    RecordInfo.AudioPostRecordTime
				//   - Events during Conversation Enable    ->    RecordInfo.PowerOnRecord
                hdInfo_Legacy.RecordingMode = GetRecordingModeMk2(recordInfo).ToString();
                // RecordingChannels is taken from the default camera selection. Last prints "0";
                // any other value prints its numeric value plus one, so an underlying value of 2
                // prints "3". The +1 is added before the byte cast.
                hdInfo_Legacy.RecordingChannels = (defaultInfo.CameraSelection == InitCameraSelection.Last) ? "0" : ((byte)(defaultInfo.CameraSelection + 1)).ToString();
				// Background channels print the preset's numeric value unchanged, with LAST mapped
				// to "0". The recording mode above comes from GetRecordingModeMk2 applied to the
				// whole record info.
				hdInfo_Legacy.BackgroundRecordingChannels = (recordInfo.BackRecPreset == InitBackRecPreset.LAST) ? "0" : ((byte)(recordInfo.BackRecPreset)).ToString();
				// Pre- and post-record durations for video and audio are each cast to byte and
				// printed as numbers, with no unit conversion.
				hdInfo_Legacy.VideoPreRecTime = ((byte)recordInfo.VideoPreRecordTime).ToString();
				hdInfo_Legacy.AudioPreRecTime = ((byte)recordInfo.AudioPreRecordTime).ToString();
				hdInfo_Legacy.VideoPostRecTime = ((byte)recordInfo.VideoPostRecordTime).ToString();
				hdInfo_Legacy.AudioPostRecTime = ((byte)recordInfo.AudioPostRecordTime).ToString();
				// PowerOnRecord is reversed: an underlying value of 0 prints "1", and anything
				// else prints "0". LoopRec further down follows the same rule with EndlessRecord.
				hdInfo_Legacy.PowerOnRecording = ((byte)recordInfo.PowerOnRecord == 0) ? "1" : "0";
                
				// GPO
				hdInfo_Legacy.GPOOutput1 = ((byte)(gpoInfo.GetGPO(0).Signal)).ToString();
				// GPO outputs 1 to 3 are the Signal values at GPO indices 0 to 2, printed as byte
				// numbers. Below, RecordTime is printed as a ushort, and ForceClassify maps Force
				// to "0", Enable to "1" and any other value to "2".
				hdInfo_Legacy.GPOOutput2 = ((byte)(gpoInfo.GetGPO(1).Signal)).ToString();
				hdInfo_Legacy.GPOOutput3 = ((byte)(gpoInfo.GetGPO(2).Signal)).ToString();

				//Recoding Continue Time
				hdInfo_Legacy.RecordingContinueTime = ((ushort)recordInfo.RecordTime).ToString(); ;
                
				// Force Classify
				hdInfo_Legacy.ForceClassify = (recordInfo.ForceClassify == ForceClassifyType.Force) ? "0" : ((recordInfo.ForceClassify == ForceClassifyType.Enable) ? "1" : "2");
				
				// Route for SimulRecordInstruction
				if (bwcfeInfo != null)
				{
					// The simultaneous-record route is "CTB" only when VPUAlarm equals 0. It is
					// "OFF" for any other alarm value, and also when bwcfeInfo is null.
					hdInfo_Legacy.RouteForSimulRecordInstruction = (bwcfeInfo.VPUAlarm == 0) ? "CTB" : "OFF";
				}
				else
				{
					hdInfo_Legacy.RouteForSimulRecordInstruction = "OFF";
				}

				// Start Event Filter For SimulRecording
				if (triggerFilterInfo != null)
				{

					// The start and stop filters go through the Mk2 helpers, which take
					// RecordStartInfo and RecordStopInfo respectively. If triggerFilterInfo is
					// null, both fields print "0".
					hdInfo_Legacy.StartEventFilterForSimulRecording = GetStartEventFilterforSimultaneousRecordingMk2(triggerFilterInfo.RecordStartInfo).ToString();
				}
				else
				{
					hdInfo_Legacy.StartEventFilterForSimulRecording = "0"; 
				}

				// Stop Event Filter For SimulRecording
				if (triggerFilterInfo != null)
				{
					hdInfo_Legacy.StopEventFilterForSimulRecording = GetStopEventFilterforSimultaneousRecordingMk2(triggerFilterInfo.RecordStopInfo).ToString();
				}
				else
				{
					hdInfo_Legacy.StopEventFilterForSimulRecording = "0"; 
				}

              
                // Loop Rec
                hdInfo_Legacy.LoopRec = ((byte)recordInfo.EndlessRecord == 0) ? "1" : "0";

                
                // Rulue For File Name
                hdInfo_Legacy.RuleForFilename = ((byte)(timeInfo.TimeSelect)).ToString();
                
                //   - Videow Out 1 Output After Power On   ->    defaultInfo.Video1Output
                hdInfo_Legacy.VideoOut1OutputPowerON = GetVideoOut1OutputAfterPowerOn(defaultInfo).ToString();

                //   - Upload During Record                 ->    recordInfo.UploadDuringRecord
				hdInfo_Legacy.UploadDuringRecording = (recordInfo.UploadDuringRecord  == SwitchValueDefaultOff.On) ? "1" : "0";

                // TimeInfo
                //   - Timezone Short Name                  ->    timeInfo.CurrentTimeZone.ShortAreaName
                //   - Timezone Long Name                   ->    timeInfo.CurrentTimeZone.LongAreaName
                //   - Timezone Rule                        ->    timeInfo.CurrentTimeZone.TimeDifference
                hdInfo_Legacy.TimeZoneShortName = timeInfo.CurrentTimeZone.ShortAreaName;

                // Time zone names and TimeDifference are copied as they are, without conversion.
                // SpeedUnit below prints "KPH" only for SpeedUnit.KPH and "MPH" for any other
                // unit.
                hdInfo_Legacy.TimeZoneLongName = timeInfo.CurrentTimeZone.LongAreaName;

                hdInfo_Legacy.TimeZoneRule = timeInfo.CurrentTimeZone.TimeDifference;

                //  - Speed Unit                           ->    radarGunInfo.Unit
                hdInfo_Legacy.SpeedUnit = (radarGunInfo.Unit == SpeedUnit.KPH) ? "KPH" : "MPH";
				// Ends after the Ver20 fields are written. The block below is an else-if, so it
				// would not run for Ver20 in any case.
				return;
			}
			else if (vpuControl.GetVpuVersion() == VpuType.Ver25)
            {
                // System
                //   - Part Number                                      ->   SystemInfo.RecorderModelName
                //   - Serial No.                                       ->   SystemInfo.RecorderSerialNumber
                //   - Firmware Version                                 ->   SystemInfo.RecorderVersion
                //   - Wired LAN(Upload LAN) IP Address                 ->   SystemInfo.UploadLANIPaddress
                //   - Wireless LAN IP Address                          ->   SystemInfo.WirelessLANIPaddress
                //   - Operating Time                                   ->   SystemInfo.RecorderOperatingTime
                //   - Fan Operating Time                               ->   SystemInfo.FANOperatingTime
                SystemInfoVer25 systemInfoVer25 = (SystemInfoVer25)systemInfo;

                // In this version the part number is the model name the unit reports. The cast
                // above to SystemInfoVer25 throws InvalidCastException if GetSystemInfo produced
                // an object of a different type.
                hdInfo_Legacy.PartNumber = systemInfoVer25.RecorderModelName;
                hdInfo_Legacy.SerialNumber = systemInfoVer25.RecorderSerialNumber;
                hdInfo_Legacy.FirmwareVersion = systemInfoVer25.RecorderVersion;

                // If Port1 is set as a DHCP client, the wired address is the system info's upload
                // LAN address. For any other DHCP setting it is the address stored in the port
                // settings. The wireless address below follows the same rule with WlanPort and the
                // wireless LAN address.
                if (networkInfo.GetPortInfo(NetworkPort.Port1).DHCP == DHCPType.Client)
                {
                    hdInfo_Legacy.WiredLanIPAddress = systemInfoVer25.UploadLanIpaddress;
                }
                else
                {
                    hdInfo_Legacy.WiredLanIPAddress = networkInfo.GetPortInfo(NetworkPort.Port1).IPAddress;
                }

                // Wired LAN MAC Address;
                hdInfo_Legacy.WiredLanMACAddress = systemInfoVer25.UploadLanMacaddress; 

                if (networkInfo.GetPortInfo(NetworkPort.WlanPort).DHCP == DHCPType.Client)
                {
                    hdInfo_Legacy.WirelessLanIPAddress = systemInfoVer25.WirelessLanIpaddress;
                }
                else
                {
                    hdInfo_Legacy.WirelessLanIPAddress = networkInfo.GetPortInfo(NetworkPort.WlanPort).IPAddress;
                }

                // Wireless LAN MAC Address;
                hdInfo_Legacy.WirelessLanMACAddress = systemInfoVer25.WirelessLanMacaddress;

                // Operating times come from the system info in this version rather than from a
                // service info. They are cast to ushort before printing, as in Ver20.
                hdInfo_Legacy.OperatingTime = ((ushort)systemInfoVer25.RecorderOperatingTime).ToString();
                hdInfo_Legacy.FanOperatingTime = ((ushort)systemInfoVer25.FANOperatingTime).ToString();

                // File Operation
                //   - Card1                     ->   Card[0]
                //   - Card2                     ->   Card[1]
                CardInfoVer25 cardInfoVer25 = (CardInfoVer25)cardInfo;

                // Only an SSD in slot 0 updates Card1FreeSpace, using the same division by 1024 as
                // the SD path; for example, 1,048,576 prints "1024". The cast above to
                // CardInfoVer25 requires the card info to be of that type.
                if (cardInfoVer25.Card[0] == CardInfo.CardType.SSD)
                {
                    if (cardInfoVer25.RemainCapacity[0] == 0)
                    {
                        hdInfo_Legacy.Card1FreeSpace = "0";
                    }
                    else
                    {
                        hdInfo_Legacy.Card1FreeSpace = ((uint)(cardInfoVer25.RemainCapacity[0] / 1024)).ToString(); ;
                    }
                }

                // Card1 reports EntryNumber, and Card2 gets a fixed "0". Both statuses come from
                // GetSSDCardState. Card3 and Card4 fields are not written by this branch.
                hdInfo_Legacy.Card1RemainingEvents = ((ushort)cardInfoVer25.EntryNumber).ToString();
                hdInfo_Legacy.Card1Status = GetSSDCardState(cardInfoVer25, 0).ToString();

                if (cardInfoVer25.Card[1] == CardInfo.CardType.SSD)
                {
                    if (cardInfoVer25.RemainCapacity[1] == 0)
                    {
                        hdInfo_Legacy.Card2FreeSpace = "0";
                    }
                    else
                    {
                        hdInfo_Legacy.Card2FreeSpace = ((uint)(cardInfoVer25.RemainCapacity[1] / 1024)).ToString();
                    }
                }
                hdInfo_Legacy.Card2RemainingEvents = "0"; // Not available on Ver2.5
                hdInfo_Legacy.Card2Status = GetSSDCardState(cardInfoVer25, 1).ToString();

                // VideoAllocationInfo
                //   - Front Camera          ->   VideoAllocationInfo.CameraConnection
                //                                VideoAllocationInfo.FrontCameraModelName
                //                                VideoAllocationInfo.FrontCameraName
                //                                VideoAllocationInfo.AudioSelect
                VideoAllocationInfoVer25 videoAllocationInfoVer25 = (VideoAllocationInfoVer25)videoAllocationInfo;
                // The remaining blocks are downcast the same way. Each cast throws if the setting
                // data carried an object of the base type instead of the Ver25 subtype.
                AudioAllocationInfoVer25 audioAllocationInfoVer25 = (AudioAllocationInfoVer25)audioAllocationInfo;

                CameraInfoVer25 cameraInfoVer25 = (CameraInfoVer25)cameraInfo;
                RecordInfoVer25 recordInfoVer25 = (RecordInfoVer25)recordInfo;
                string strStreamingFrontCamera = null;
                string strStreamingOther1Camera = null;
                string strStreamingOther2Camera = null;
                string strStreamingOther3Camera = null;
                string strStreamingOther4Camera = null;
                UInt16 u16LiveBitrateFrontCamera = 0;
                UInt16 u16LiveBitrateOther1Camera = 0;
                UInt16 u16LiveBitrateOther2Camera = 0;
                UInt16 u16LiveBitrateOther3Camera = 0;
                UInt16 u16LiveBitrateOther4Camera = 0;
                byte u8LiveFramerateFrontCamera = 0;
                byte u8LiveFramerateOther1Camera = 0;
                byte u8LiveFramerateOther2Camera = 0;
                byte u8LiveFramerateOther3Camera = 0;
                byte u8LiveFramerateOther4Camera = 0;
                byte u8LiveMicFrontCamera = 0;
                byte u8LiveMicOther1Camera = 0;
                byte u8LiveMicOther2Camera = 0;
                byte u8LiveMicOther3Camera = 0;
                byte u8LiveMicOther4Camera = 0;
                XmlDocument xmlDocStreamSetting = null;

                // GetStreamingSettings reads, through config, the streaming resolution, bitrate,
                // frame rate and mic flag for the front camera and four other cameras. These fill
                // the CAMn streaming fields below: the front camera is CAM1, and Other1 to Other4
                // are CAM2 to CAM5.
                GetStreamingSettings(config, out strStreamingFrontCamera, out u16LiveBitrateFrontCamera, out u8LiveFramerateFrontCamera,
                                 out strStreamingOther1Camera, out u16LiveBitrateOther1Camera, out u8LiveFramerateOther1Camera,
                                 out strStreamingOther2Camera, out u16LiveBitrateOther2Camera, out u8LiveFramerateOther2Camera,
                                 out strStreamingOther3Camera, out u16LiveBitrateOther3Camera, out u8LiveFramerateOther3Camera,
                                 out strStreamingOther4Camera, out u16LiveBitrateOther4Camera, out u8LiveFramerateOther4Camera,
                                 out u8LiveMicFrontCamera, out u8LiveMicOther1Camera, out u8LiveMicOther2Camera, out u8LiveMicOther3Camera, out u8LiveMicOther4Camera,
                                 out xmlDocStreamSetting);
                // Uses the same reversed enable code as Ver20, so a connection value of 0 prints
                // "1". Here CAM1 is the front camera, and its model and camera names come from the
                // front-camera fields.
                hdInfo_Legacy.CAM1Enabled = ((VideoAllocationInfo.VideoAllocationConnection)videoAllocationInfoVer25.CameraConnection[0] == 0 ? (byte)1 : (byte)0).ToString();
                hdInfo_Legacy.CAM1ModelName = videoAllocationInfoVer25.FrontCameraModelName;
                hdInfo_Legacy.CAM1CameraName = videoAllocationInfoVer25.FrontCameraName;
                // The front camera's mic flag is fixed at "0". CAM2 to CAM5 take theirs from
                // CameraAudioSelect indices 0 to 3, so that array is offset by one against the
                // camera index.
                hdInfo_Legacy.CAM1MicEnabled = ((byte)0).ToString();
                hdInfo_Legacy.CAM1RecordingResolution = GetResolutionStringMk3(videoAllocationInfoVer25.ResolutionFrontCamera);
                // The bitrate helper's result is formatted with ToString. The recording image is
                // the CameraOutImgFront enum, converted to int and then byte so its number is
                // printed.
                hdInfo_Legacy.CAM1RecordingBitrate = GetBitrateStringMk3(videoAllocationInfoVer25.BitRateFrontCamera).ToString();
                hdInfo_Legacy.CAM1RecordingImage = ((byte)(int)cameraInfoVer25.CameraOutImgFront).ToString();
                hdInfo_Legacy.CAM1StreamingResolution = strStreamingFrontCamera;
                hdInfo_Legacy.CAM1StreamingBitrate = u16LiveBitrateFrontCamera.ToString();
                hdInfo_Legacy.CAM1StreamingFramerate = u8LiveFramerateFrontCamera.ToString();
                hdInfo_Legacy.CAM1StreamingMic = u8LiveMicFrontCamera.ToString();

                //   - Other Camera1         ->   VideoAllocationInfo.Other1CameraModelName
                //                                VideoAllocationInfo.Other1CameraName
                //                                VideoAllocationInfo.AudioSelect
                hdInfo_Legacy.CAM2Enabled = ((VideoAllocationInfo.VideoAllocationConnection)videoAllocationInfoVer25.CameraConnection[1] == 0 ? (byte)1 : (byte)0).ToString();
                hdInfo_Legacy.CAM2ModelName = videoAllocationInfoVer25.Other1CameraModelName;
                hdInfo_Legacy.CAM2CameraName = videoAllocationInfoVer25.Other1CameraName;
                hdInfo_Legacy.CAM2MicEnabled = (audioAllocationInfoVer25.CameraAudioSelect[0] == true ? (byte)1 : (byte)0).ToString();
                hdInfo_Legacy.CAM2RecordingResolution = GetResolutionStringMk3(videoAllocationInfoVer25.ResolutionOtherCamera1);
                hdInfo_Legacy.CAM2RecordingBitrate = GetBitrateStringMk3(videoAllocationInfoVer25.BitRateOtherCamera1).ToString();
                hdInfo_Legacy.CAM2RecordingImage = ((byte)(int)cameraInfoVer25.CameraOutImgOther1).ToString();
                hdInfo_Legacy.CAM2StreamingResolution = strStreamingOther1Camera;
                hdInfo_Legacy.CAM2StreamingBitrate = u16LiveBitrateOther1Camera.ToString();
                hdInfo_Legacy.CAM2StreamingFramerate = u8LiveFramerateOther1Camera.ToString();
                hdInfo_Legacy.CAM2StreamingMic = u8LiveMicOther1Camera.ToString();

                //   - Other Camera2         ->   VideoAllocationInfo.Other2CameraModelName
                //                                VideoAllocationInfo.Other2CameraName
                //                                VideoAllocationInfo.AudioSelect
                hdInfo_Legacy.CAM3Enabled = ((VideoAllocationInfo.VideoAllocationConnection)videoAllocationInfoVer25.CameraConnection[2] == 0 ? (byte)1 : (byte)0).ToString();
                hdInfo_Legacy.CAM3ModelName = videoAllocationInfoVer25.Other2CameraModelName;
                hdInfo_Legacy.CAM3CameraName = videoAllocationInfoVer25.Other2CameraName;
                hdInfo_Legacy.CAM3MicEnabled = (audioAllocationInfoVer25.CameraAudioSelect[1] == true ? (byte)1 : (byte)0).ToString();
                hdInfo_Legacy.CAM3RecordingResolution = GetResolutionStringMk3(videoAllocationInfoVer25.ResolutionOtherCamera2);
                hdInfo_Legacy.CAM3RecordingBitrate = GetBitrateStringMk3(videoAllocationInfoVer25.BitRateOtherCamera2).ToString();
                hdInfo_Legacy.CAM3RecordingImage = ((byte)(int)cameraInfoVer25.CameraOutImgOther2).ToString();
                hdInfo_Legacy.CAM3StreamingResolution = strStreamingOther2Camera;
                hdInfo_Legacy.CAM3StreamingBitrate = u16LiveBitrateOther2Camera.ToString();
                hdInfo_Legacy.CAM3StreamingFramerate = u8LiveFramerateOther2Camera.ToString();
                hdInfo_Legacy.CAM3StreamingMic = u8LiveMicOther2Camera.ToString();

                //   - Other Camera3       ->   VideoAllocationInfo.Other3CameraModelName
                //                              VideoAllocationInfo.Other3CameraName
                //                              VideoAllocationInfo.AudioSelect
                hdInfo_Legacy.CAM4Enabled = ((VideoAllocationInfo.VideoAllocationConnection)videoAllocationInfoVer25.CameraConnection[3] == 0 ? (byte)1 : (byte)0).ToString();
                hdInfo_Legacy.CAM4ModelName = videoAllocationInfoVer25.Other3CameraModelName;
                hdInfo_Legacy.CAM4CameraName = videoAllocationInfoVer25.Other3CameraName;
                hdInfo_Legacy.CAM4MicEnabled = (audioAllocationInfoVer25.CameraAudioSelect[2] == true ? (byte)1 : (byte)0).ToString();
                hdInfo_Legacy.CAM4RecordingResolution = GetResolutionStringMk3(videoAllocationInfoVer25.ResolutionOtherCamera3);
                hdInfo_Legacy.CAM4RecordingBitrate = GetBitrateStringMk3(videoAllocationInfoVer25.BitRateOtherCamera3).ToString();
                hdInfo_Legacy.CAM4RecordingImage = ((byte)(int)cameraInfoVer25.CameraOutImgOther3).ToString();
                hdInfo_Legacy.CAM4StreamingResolution = strStreamingOther3Camera;
                hdInfo_Legacy.CAM4StreamingBitrate = u16LiveBitrateOther3Camera.ToString();
                hdInfo_Legacy.CAM4StreamingFramerate = u8LiveFramerateOther3Camera.ToString();
                hdInfo_Legacy.CAM4StreamingMic = u8LiveMicOther3Camera.ToString();

                //   - Other Camera4       ->   VideoAllocationInfo.Other4CameraModelName
                //                              VideoAllocationInfo.Other4CameraName
                //                              VideoAllocationInfo.AudioSelect
                hdInfo_Legacy.CAM5Enabled = ((VideoAllocationInfo.VideoAllocationConnection)videoAllocationInfoVer25.CameraConnection[4] == 0 ? (byte)1 : (byte)0).ToString();
                hdInfo_Legacy.CAM5ModelName = videoAllocationInfoVer25.Other4CameraModelName;
                hdInfo_Legacy.CAM5CameraName = videoAllocationInfoVer25.Other4CameraName;
                hdInfo_Legacy.CAM5MicEnabled = (audioAllocationInfoVer25.CameraAudioSelect[3] == true ? (byte)1 : (byte)0).ToString();
                hdInfo_Legacy.CAM5RecordingResolution = GetResolutionStringMk3(videoAllocationInfoVer25.ResolutionOtherCamera4);
                hdInfo_Legacy.CAM5RecordingBitrate = GetBitrateStringMk3(videoAllocationInfoVer25.BitRateOtherCamera4).ToString();
                hdInfo_Legacy.CAM5RecordingImage = ((byte)(int)cameraInfoVer25.CameraOutImgOther4).ToString();
                hdInfo_Legacy.CAM5StreamingResolution = strStreamingOther4Camera;
                hdInfo_Legacy.CAM5StreamingBitrate = u16LiveBitrateOther4Camera.ToString();
                hdInfo_Legacy.CAM5StreamingFramerate = u8LiveFramerateOther4Camera.ToString();
                hdInfo_Legacy.CAM5StreamingMic = u8LiveMicOther4Camera.ToString();

                // AUDIO
                //   -   Analog Audio 1        ->  AudioSelect
                hdInfo_Legacy.AnalogAudio1Enabled = (audioAllocationInfoVer25.AudioSelect[0] == SwitchValue.Off) ? "0" : "1";
                // Ver25 reports the analog inputs as on/off switches, so the code is "0" for Off
                // and "1" otherwise, and no "2" code exists here. Only inputs 1 to 3 are written,
                // so AnalogAudio4Enabled keeps its incoming value.
                hdInfo_Legacy.AnalogAudio2Enabled = (audioAllocationInfoVer25.AudioSelect[1] == SwitchValue.Off) ? "0" : "1";
                hdInfo_Legacy.AnalogAudio3Enabled = (audioAllocationInfoVer25.AudioSelect[2] == SwitchValue.Off) ? "0" : "1";


				
				// RecordInfo
                //    - Background Mode          ->   BackgroundRecMod
                hdInfo_Legacy.RecordingMode = (recordInfoVer25.BackgroundRecMod == RecMode.Off) ? "0" : ((recordInfoVer25.BackgroundRecMod == RecMode.EventEvent) ? "1" : "2");

                //    - Background Channel       ->   BackRecPreset
                hdInfo_Legacy.RecordingChannels = GetRecordingChannelsMk3(recordInfoVer25).ToString();
                // RecordingMode above maps Off to "0", EventEvent to "1" and every other mode to
                // "2". Both channel fields come from Mk3 helpers that read the Ver25 record info.
                hdInfo_Legacy.BackgroundRecordingChannels = GetBackgroundRecordingChannelsMk3(recordInfoVer25).ToString();

                //   - Pre-record Duration of Video         ->    RecordInfo.VideoPreRecordTime
                //   - Pre-record Duration of Audio         ->    RecordInfo.AudioPreRecordTime
                //   - Post-record Duration of Video        ->    RecordInfo.VideoPostRecordTime
                //   - Post-record Duration of Audio        ->    RecordInfo.AudioPostRecordTime
                //   - Events during Conversation Enable    ->    RecordInfo.PowerOnRecord
                hdInfo_Legacy.VideoPreRecTime = ((byte)recordInfo.VideoPreRecordTime).ToString();
                // Pre- and post-record times and PowerOnRecord are read from the base record info
                // and converted exactly as in Ver20, including the reversed PowerOnRecord code.
                hdInfo_Legacy.AudioPreRecTime = ((byte)recordInfo.AudioPreRecordTime).ToString();
                hdInfo_Legacy.VideoPostRecTime = ((byte)recordInfo.VideoPostRecordTime).ToString();
                hdInfo_Legacy.AudioPostRecTime = ((byte)recordInfo.AudioPostRecordTime).ToString();
                hdInfo_Legacy.PowerOnRecording = ((byte)recordInfo.PowerOnRecord == 0) ? "1" : "0";


                // GPO
                hdInfo_Legacy.GPOOutput1 = ((byte)(gpoInfo.GetGPO(0).Signal)).ToString();
                // GPO outputs and RecordTime are mapped as in Ver20, using signals at indices 0 to
                // 2. ForceClassify below uses the same Force, Enable and other codes.
                hdInfo_Legacy.GPOOutput2 = ((byte)(gpoInfo.GetGPO(1).Signal)).ToString();
                hdInfo_Legacy.GPOOutput3 = ((byte)(gpoInfo.GetGPO(2).Signal)).ToString();

                //Recoding Continue Time
                hdInfo_Legacy.RecordingContinueTime = ((ushort)recordInfo.RecordTime).ToString(); ;

				// Force Classify
				hdInfo_Legacy.ForceClassify = (recordInfoVer25.ForceClassify == ForceClassifyType.Force) ? "0" : ((recordInfoVer25.ForceClassify == ForceClassifyType.Enable) ? "1" : "2");
				
				// Route for SimulRecordInstruction
                if ((bwcModeInfo != null) && (bwcfeInfo != null))
                {
					// When both BWC objects are present, BWCModeToStr combines the WLAN info, the
					// BWC mode and VPUAlarm into the route string. wlanInfo is cast to
					// WLANInfoVer25 first, and a null wlanInfo passes through that cast as null.
					// If either object is null, the route is "OFF".
					hdInfo_Legacy.RouteForSimulRecordInstruction = BWCModeToStr((WLANInfoVer25)wlanInfo, bwcModeInfo.BWCMode, bwcfeInfo.VPUAlarm);
				}
				else
				{
					hdInfo_Legacy.RouteForSimulRecordInstruction = "OFF";
				}
				// Start Event Filter For SimulRecording
				if (triggerFilterInfo != null)
                {
                    // The filters use the Mk3 helpers instead of the Mk2 ones. A null
                    // triggerFilterInfo gives "0" for both start and stop, as in Ver20.
                    hdInfo_Legacy.StartEventFilterForSimulRecording = GetStartEventFilterforSimultaneousRecordingMk3(triggerFilterInfo.RecordStartInfo).ToString();
                }
                else
                {
                    hdInfo_Legacy.StartEventFilterForSimulRecording = "0";
                }

                // Stop Event Filter For SimulRecording
                if (triggerFilterInfo != null)
                {
                    hdInfo_Legacy.StopEventFilterForSimulRecording = GetStopEventFilterforSimultaneousRecordingMk3(triggerFilterInfo.RecordStopInfo).ToString();
                }
                else
                {
                    hdInfo_Legacy.StopEventFilterForSimulRecording = "0";
                }

                
				// Timeinfo
                //    - Timezone Short Name
                //    - Timezone Long Name
                //    - Timezone Rule
                hdInfo_Legacy.TimeZoneShortName = timeInfo.CurrentTimeZone.ShortAreaName;
                hdInfo_Legacy.TimeZoneLongName = timeInfo.CurrentTimeZone.LongAreaName;
                // TimeDifference is copied without conversion. Next, an own-speed source of 0
                // prints "1" and any other source prints "2"; this is read after casting the radar
                // info to RadarGunInfoVer25, and the field is written only for Ver25.
                hdInfo_Legacy.TimeZoneRule = timeInfo.CurrentTimeZone.TimeDifference;

                //  - Device for Calculating Own Speed     ->    radarGunInfo.OwnSpeedSource
                hdInfo_Legacy.DeviceForCalculatingOwnSpeed = (((RadarGunInfoVer25)radarGunInfo).OwnSpeedSource == 0) ? "1" : "2";

                //  - Speed Unit                           ->    radarGunInfo.Unit
                hdInfo_Legacy.SpeedUnit = (radarGunInfo.Unit == SpeedUnit.KPH) ? "KPH" : "MPH";

            }
        }
    }
}
