/*
 * Sends one client's notify commands to a recorder and turns the replies into ResultCode values
 * and typed objects. Most methods forward to a NotifyV25_ call on vpuNet.GetInCarVideoX, or send a
 * request array through vpuNet.SendNotify. SGGetSystemInfo checks the system-info reply and picks
 * one of two field layouts by the recorder version. It then fills a SystemInfoVer25 and caches a
 * clone in systemInfo. The network methods copy fixed reply positions into port slots of
 * NetworkInfoVer25, and the xx helpers let paired BE/FE methods share one call that differs only
 * by its command string.
 */
using System;
using Lorvolin.PRIVATRA.ICV.APFW.Core;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-constants")]
    public class Notify_V25 : Notify
    {
        public Notify_V25(IVPUNet net, ClientType ct) : base(net, ct) { }

        public override ResultCode SGGetSystemInfo(out SystemInfo info)
        {
            // info starts as the cached systemInfo, so any early return hands back whatever the
            // last successful call stored.
            info = systemInfo;

            string[] response2;
            ResultCode res = vpuNet.GetInCarVideoX.NotifyV25_SGGetSystemInfo(client, out response2);
            if (ResultCode.Success != res)
            {
                return res;
            }

            SystemInfoVer25 info2 = new SystemInfoVer25();

            // The shorter layout reads up to index 33, so at least 35 fields are required; a
            // shorter reply is logged by its length and reported as FatalError.
            if (response2.Length < 35)
            {
                ICVApplication.AppLogger.Error(response2.Length.ToString());
                return ResultCode.FatalError;
            }

            // PCからRecorderが正常に動作している
            if ("300" != response2[1])
            {
                ICVApplication.AppLogger.Error(response2[1]);
                return ResultCode.Error;
            }

            // Field 5 is the recorder version; its dot-separated parts go to checkVPUVersion with
            // 6, 0, 0, and a false result selects the shorter layout and its model name.
            if (VpuControlCommon.checkVPUVersion(response2[5].Split('.'), 6, 0, 0) == false)
            {
                info2.RecorderModelName = "WJ-VR30";
                analyzePCPutSystemInfoMk25(response2, info2);
            }
            else
            {
                // The longer layout reads up to index 73, so this branch alone needs 74 fields;
                // the 35-field check above does not cover it.
                if (response2.Length < 74)
                {
                    ICVApplication.AppLogger.Error(response2.Length.ToString());
                    return ResultCode.FatalError;
                }
                info2.RecorderModelName = "WJ-VPU4000";
                analyzePCPutSystemInfoMk40(response2, info2);
            }

            info = info2;
            // The clone made by Utility.CloneObject becomes the cache that the next call starts
            // from if it fails.
            systemInfo = Utility.CloneObject<SystemInfo>(info);

            return ResultCode.Success;
        }

        /// <summary>
        /// Returns Success without sending any request.
        /// </summary>
        public override ResultCode SGSambaVUP()
        {
            return ResultCode.Success;
        }

        /// <summary>
        /// Only a reply of exactly six fields is accepted; field 3 becomes the recorder version and
        /// field 4 the microcontroller version, and on a wrong count info stays null.
        /// </summary>
        protected override ResultCode GetVersionUpInfo(string[] param, out VersionUpInfo info)
        {
            info = null;
            if (param.Length != 6)
            {
                ICVApplication.AppLogger.Error(ResultCode.FatalError.ToString());
                return ResultCode.FatalError;
            }

            info = new VersionUpInfo();
            info.RecorderVersion = param[3];
            info.MicrocontrollerVersion = param[4];
            return ResultCode.Success;
        }

        protected override ResultCode CheckPCFinishedVUP(string[] param)
        {
            // The update counts as finished only when the reply has a second field equal to "300";
            // otherwise field 0 is logged and FailedVPUUpdating is returned.
            if (param.Length < 2 || param[1] != "300")
            {
                ICVApplication.AppLogger.Error(param[0]);
                return ResultCode.FailedVPUUpdating;
            }
            return ResultCode.Success;
        }

        /// <summary>
        /// These four UINetLoad overrides report Success without sending anything.
        /// </summary>
        public override ResultCode UINetLoadOfficerPC()
        {
            return ResultCode.Success;
        }

        public override ResultCode UINetLoadSourcePC()
        {
            return ResultCode.Success;
        }

        public override ResultCode UINetLoadShiftPC()
        {
            return ResultCode.Success;
        }

        public override ResultCode UINetLoadAreaPC()
        {
            return ResultCode.Success;
        }

        public override ResultCode VSAddBMLive(string bookmarkInfo)
        {
            return ResultCode.Success; // 対応しない
        }

        public override ResultCode VSAddBMPlay(string bookmarkInfo, string url)
        {
            return ResultCode.Success; // 対応しない
        }

        /// <summary>
        /// The six UpdatedXML methods differ only in the command string given to xxUpdatedXML; each
        /// string, including any leading asterisk, is passed on unchanged.
        /// </summary>
        public ResultCode BEUpdatedXML(out string arg1)
        {
            return xxUpdatedXML(out arg1, "BEUpdatedXML");
        }

        public ResultCode FEUpdatedXML(out string arg1)
        {
            return xxUpdatedXML(out arg1, "*FEUpdatedXML");
        }

        public ResultCode BEUpdatedExtraXML(out string arg1)
        {
            return xxUpdatedXML(out arg1, "BEUpdatedExtraXML");
        }

        public ResultCode FEUpdatedExtraXML(out string arg1)
        {
            return xxUpdatedXML(out arg1, "FEUpdatedExtraXML");
        }

        public ResultCode BEUpdatedListFile(out string arg1)
        {
            return xxUpdatedXML(out arg1, "*BEUpdatedListFile");
        }

        public ResultCode FEUpdatedListFile(out string arg1)
        {
            return xxUpdatedXML(out arg1, "*FEUpdatedListFile");
        }

        /// <summary>
        /// Shared body of the UpdatedXML methods: the command name and this client go to
        /// NotifyV25_xxUpdatedXML, which also supplies arg1.
        /// </summary>
        protected ResultCode xxUpdatedXML(out string arg1, string param)
        {
            return vpuNet.GetInCarVideoX.NotifyV25_xxUpdatedXML(client, param, out arg1);
        }

        public ResultCode BEUpdatedExtraConfig()
        {
            return xxUpdatedExtraConfig("BEUpdatedExtraConfig");
        }

        public ResultCode FEUpdatedExtraConfig()
        {
            return xxUpdatedExtraConfig("FEUpdatedExtraConfig");
        }

        /// <summary>
        /// Shared body of the two ExtraConfig methods; the result code comes straight from
        /// NotifyV25_xxUpdatedExtraConfig.
        /// </summary>
        protected ResultCode xxUpdatedExtraConfig(string param)
        {
            return vpuNet.GetInCarVideoX.NotifyV25_xxUpdatedExtraConfig(client, param);
        }

        /// <summary>
        /// Builds a *PINotify request from the enum names of the application and update type, and
        /// fails with FailedNotifySending if it cannot be sent.
        /// </summary>
        public ResultCode CAStartRemoteUpdate(AppliName aplName, UpdateType updtType)
        {
            string[] request = { "*PINotify", "CAStartRemoteUpdate", aplName.ToString(), updtType.ToString() };
            if (!vpuNet.SendNotify(request))
            {
                ICVApplication.AppLogger.Error(ResultCode.FailedNotifySending.ToString());
                return ResultCode.FailedNotifySending;
            }

            // Once the notify is sent, the result is that of the matching finished call: FE uses
            // FEFinishedRemoteUpdate, and any other AppliName value uses BEFinishedRemoteUpdate.
            return ((AppliName.FE == aplName) ? FEFinishedRemoteUpdate() : BEFinishedRemoteUpdate());
        }

        public ResultCode BEFinishedRemoteUpdate()
        {
            return xxFinishedRemoteUpdate("*BEFinishedRemoteUpdate");
        }

        public ResultCode FEFinishedRemoteUpdate()
        {
            return xxFinishedRemoteUpdate("*FEFinishedRemoteUpdate");
        }

        /// <summary>
        /// Shared body of both finished calls; the asterisk-prefixed command name selects FE or BE.
        /// </summary>
        protected ResultCode xxFinishedRemoteUpdate(string param)
        {
            return vpuNet.GetInCarVideoX.NotifyV25_xxFinishedRemoteUpdate(client, param);
        }

        public ResultCode SGSetSysDate(string strTime)
        {
            // A null or empty time string gets Error before any request; any other string goes
            // through unchanged, so its format is the caller's concern.
            if (string.IsNullOrEmpty(strTime))
            {
                return (ResultCode.Error);
            }
            return vpuNet.GetInCarVideoX.NotifyV25_SGSetSysDate(client, strTime);
        }

        public ResultCode UINotifyPC()
        {
            return ResultCode.Success; // 対応しない
        }

        /// <summary>
        /// Only the send is checked and no reply is read, so Success means only that the notify
        /// went out.
        /// </summary>
        public ResultCode UIReadyAccInterLockOff()
        {
            string[] request = { "*PINotify", "*UIReadyAccInterLockOff" };
            if (!vpuNet.SendNotify(request))
            {
                ICVApplication.AppLogger.Error(ResultCode.FailedNotifySending.ToString());
                return ResultCode.FailedNotifySending;
            }
            return ResultCode.Success;
        }

        /// <summary>
        /// Builds port info from the first reply array; the second array is fetched but not read
        /// here.
        /// </summary>
        public ResultCode NWGetNetworkInfo(out NetworkInfoVer25 info)
        {
            info = new NetworkInfoVer25();
            string[] response;
            string[] response2;
            ResultCode res = NWGetNetworkInfo(out response, out response2);

            if (ResultCode.Success != res)
            {
                return res;
            }
            
            // Each port takes three consecutive fields (IP, mask, gateway), with one field skipped
            // between groups: port 1 from 1–3, port 0 from 5–7 and port 2 from 9–11.
            info.GetPortInfo(1).IPAddress = response[1];      //Mgmt・IPアドレス
            info.GetPortInfo(1).SubnetMask = response[2];     //Mgmt・サブネットマスク
            info.GetPortInfo(1).DefaultGateway = response[3]; //Mgmt・デフォルトゲートウェイ
            info.GetPortInfo(0).IPAddress = response[5];      //Camera・IPアドレス
            info.GetPortInfo(0).SubnetMask = response[6];     //Camera・サブネットマスク
            info.GetPortInfo(0).DefaultGateway = response[7]; //Camera・デフォルトゲートウェイ
            info.GetPortInfo(2).IPAddress = response[9];      //Upload・IPアドレス
            info.GetPortInfo(2).SubnetMask = response[10];    //Upload・サブネットマスク
            info.GetPortInfo(2).DefaultGateway = response[11]; //Upload・デフォルトゲートウェイ
            // PDLAN is filled from fields 13–15 only when the reply has exactly 16 fields; any
            // other length leaves PDLAN as constructed.
            if (response.Length == 16) 
            {
                info.PDLAN.ClientAddr.IPAddress = response[13];      //PDLAN･IPアドレス
                info.PDLAN.ClientAddr.SubnetMask = response[14];     //PDLAN･サブネットマスク
                info.PDLAN.ClientAddr.DefaultGateway = response[15]; //PDLAN･デフォルトゲートウェイ
            }

            return res;
        }

        public ResultCode NWGetNetworkInfo(out string[] response, out string[] response2)
        {
            return vpuNet.GetInCarVideoX.NotifyV25_NWGetNetworkInfo(client, out response, out response2);
        }

        /// <summary>
        /// Only port 3 is filled, from reply fields 1 to 3; a failed call returns its code with
        /// info still the newly constructed object.
        /// </summary>
        public ResultCode NWGetNetworkExtraInfo(out NetworkInfoVer25 info)
        {
            info = new NetworkInfoVer25();
            string[] response;
            ResultCode res = NWGetNetworkExtraInfo(out response);

            if (ResultCode.Success != res)
            {
                return res;
            }

            info.GetPortInfo(3).IPAddress = response[1];      //Cable1・IPアドレス
            info.GetPortInfo(3).SubnetMask = response[2];     //Cable1・サブネットマスク
            info.GetPortInfo(3).DefaultGateway = response[3]; //Cable1・デフォルトゲートウェイ

            return ResultCode.Success;
        }

        public ResultCode NWGetNetworkExtraInfo(out string[] response)
        {
            return vpuNet.GetInCarVideoX.NotifyV25_NWGetNetworkExtraInfo(client, out response);
        }

        public override ResultCode SGGetSysDate(out System.Nullable<DateTime> curTime)
        {
            // curTime stays null unless the status in field 1 is "300" and field 2 parses.
            curTime = default(DateTime?);
            string[] response;
            ResultCode res = vpuNet.GetInCarVideoX.NotifyV25_SGGetSysDate(client, out response);
            if (ResultCode.Success != res)
            {
                ICVApplication.AppLogger.Error(res.ToString());
                return res;
            }
            ResultCode ret;
            if ("300" == response[1])
            {
                try
                {
                    // Field 2 must match month, day, hour, minute, two-digit year, a dot, then
                    // seconds, exactly; a null provider means current-culture format info, and a
                    // parse failure becomes Error instead of an exception.
                    curTime = DateTime.ParseExact(response[2], "MMddHHmmyy.ss", null);
                    ret = ResultCode.Success;
                }
                catch
                {
                    ret = ResultCode.Error;
                }
            }
            else
            {
                ICVApplication.AppLogger.Error(response[1]);
                return ResultCode.Error;
            }
            return ret;
        }

        /// <summary>
        /// Passes the client type string through and returns the recorder's client type in
        /// ResClientType.
        /// </summary>
        public ResultCode SGStartCAMVUP(string ClientType, out string ResClientType)
        {
            return vpuNet.GetInCarVideoX.NotifyV25_SGStartCAMVUP(client, ClientType, out ResClientType);
        }

        /// <summary>
        /// Shorter layout: the upload IP is field 12, and camera i takes firmware from 13 + 4i and
        /// IP from 16 + 4i, so camera 4 reads 29 and 32; the microcontroller version is field 33.
        /// </summary>
        private void analyzePCPutSystemInfoMk25(string[] param, SystemInfoVer25 info2)
        {
            int retvalue = 0;

            // Operating times in fields 2 and 3 are set only when they parse as integers;
            // otherwise those properties keep their existing values.
            if (int.TryParse(param[2], out retvalue) == true)
            {
                info2.RecorderOperatingTime = retvalue;
            }

            if (int.TryParse(param[3], out retvalue) == true)
            {
                info2.FANOperatingTime = retvalue;
            }

            info2.RecorderVersion = param[5];
            info2.RecorderSerialNumber = param[6];
            info2.RecorderMACAddress1 = param[7];
            info2.RecorderMACAddress2 = param[8];
            info2.UploadLanMacaddress = param[8];              // Upload lanモードがsetCSCInfoAuthorXmlで意図しないmodeになることを回避
            info2.UploadLanIpaddress = Utility.GetDisplayIpAddress(param[12]);
            info2.ServiceCameraInfo[0].FirmwareVersion = param[13];
            // Every IP field passes through Utility.GetDisplayIpAddress before it is stored.
            info2.ServiceCameraInfo[0].IpAddress = Utility.GetDisplayIpAddress(param[16]);
            info2.ServiceCameraInfo[1].FirmwareVersion = param[17];
            info2.ServiceCameraInfo[1].IpAddress = Utility.GetDisplayIpAddress(param[20]);
            info2.ServiceCameraInfo[2].FirmwareVersion = param[21];
            info2.ServiceCameraInfo[2].IpAddress = Utility.GetDisplayIpAddress(param[24]);
            info2.ServiceCameraInfo[3].FirmwareVersion = param[25];
            info2.ServiceCameraInfo[3].IpAddress = Utility.GetDisplayIpAddress(param[28]);
            info2.ServiceCameraInfo[4].FirmwareVersion = param[29];
            info2.ServiceCameraInfo[4].IpAddress = Utility.GetDisplayIpAddress(param[32]);

            info2.MicrocontrollerVersion = param[33];
        }

        /// <summary>
        /// Longer layout: fields 2 to 8 match the shorter one, but the upload IP is 13, camera i
        /// takes firmware from 16 + 4i and IP from 19 + 4i (camera 4: 32 and 35), and the
        /// microcontroller version is 36.
        /// </summary>
        private void analyzePCPutSystemInfoMk40(string[] param, SystemInfoVer25 info2)
        {
            int retvalue = 0;

            if (int.TryParse(param[2], out retvalue) == true)
            {
                info2.RecorderOperatingTime = retvalue;
            }

            if (int.TryParse(param[3], out retvalue) == true)
            {
                info2.FANOperatingTime = retvalue;
            }

            info2.RecorderVersion = param[5];
            info2.RecorderSerialNumber = param[6];
            info2.RecorderMACAddress1 = param[7];
            info2.RecorderMACAddress2 = param[8];
            info2.UploadLanMacaddress = param[8];              // Upload lanモードがsetCSCInfoAuthorXmlで意図しないmodeになることを回避
            info2.UploadLanIpaddress = Utility.GetDisplayIpAddress(param[13]);
            info2.ServiceCameraInfo[0].FirmwareVersion = param[16];
            info2.ServiceCameraInfo[0].IpAddress = Utility.GetDisplayIpAddress(param[19]);
            info2.ServiceCameraInfo[1].FirmwareVersion = param[20];
            info2.ServiceCameraInfo[1].IpAddress = Utility.GetDisplayIpAddress(param[23]);
            info2.ServiceCameraInfo[2].FirmwareVersion = param[24];
            info2.ServiceCameraInfo[2].IpAddress = Utility.GetDisplayIpAddress(param[27]);
            info2.ServiceCameraInfo[3].FirmwareVersion = param[28];
            info2.ServiceCameraInfo[3].IpAddress = Utility.GetDisplayIpAddress(param[31]);
            info2.ServiceCameraInfo[4].FirmwareVersion = param[32];
            info2.ServiceCameraInfo[4].IpAddress = Utility.GetDisplayIpAddress(param[35]);

            info2.MicrocontrollerVersion = param[36];
            // The two serial numbers sit four fields apart at 38 and 42.
            info2.BWC1SerialNumber      = param[38];
            info2.BWC2SerialNumber      = param[42];

            // The ten BLE serials come from every third field, 46 + 3k for k from 0 to 9, ending
            // at 73, the last index covered by the 74-field check.
            info2.BLEBWC1SerialNumber   = param[46];
            info2.BLEBWC2SerialNumber   = param[49];
            info2.BLEBWC3SerialNumber   = param[52];
            info2.BLEBWC4SerialNumber   = param[55];
            info2.BLEBWC5SerialNumber   = param[58];
            info2.BLEBWC6SerialNumber   = param[61];
            info2.BLEBWC7SerialNumber   = param[64];
            info2.BLEBWC8SerialNumber   = param[67];
            info2.BLEBWC9SerialNumber   = param[70];
            info2.BLEBWC10SerialNumber  = param[73];
        }
    }
}
