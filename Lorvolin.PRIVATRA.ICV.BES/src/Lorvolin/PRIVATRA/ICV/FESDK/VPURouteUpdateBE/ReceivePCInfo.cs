/*
 * Handles the receive side of a VPU route update by filling in the hooks of
 * VPURouteUpdate.CommonInfo. The hooks name the USER05 target file and its name pattern, the
 * PCInfo payload type and the RECEIVE process type. The merge override folds several PCInfo
 * payloads into one. onRead turns each PC entry into a MachineSet through DBHardwareManager and
 * writes the list in one UpdateMachineList call, under a lock shared by all instances. The
 * remaining callbacks only write upload event log entries tagged with the VPU's identifiers.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Json;

using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using BESDK.Utility;


namespace Lorvolin.PRIVATRA.ICV.FESDK.VPURouteUpdateBE
{
    class ReceivePCInfo : VPURouteUpdate.CommonInfo
    {
        /// <summary>
        /// Because it is static, this lock serializes machine-list updates across every
        /// ReceivePCInfo instance in the process.
        /// </summary>
        static object lockObj = new object();
        /// <summary>
        /// HardwareInfo is a value type (it is used as HardwareInfo?), so this field is this
        /// instance's own copy. convert(HardwareInfo) overwrites parts of it, and the log callbacks
        /// read it afterwards.
        /// </summary>
        private HardwareInfo vpuhdinfo;

        public ReceivePCInfo(IVpuControl control,HardwareInfo vpuhdinfo)
            : base(control)
        {
            this.vpuhdinfo = vpuhdinfo;
        }

        protected override Type getDataType()
        {
            return typeof(global::BESDK.Utility.PCInfo);
        }

        protected override VPURouteUpdate.ProcessType getProcessType()
        {
            return VPURouteUpdate.ProcessType.RECEIVE;
        }

        protected override string getTargetFileName()
        {
            return "USER05";
        }

        protected override string getTargetFileNamePattern()
        {
            // Matches names that contain "USER05_", then any 32 characters, then any one
            // character, then "TXT" at the very end. The pattern is not anchored at the start.
            return "USER05_.{32}.TXT$";
        }

        protected override void onError(Exception e)
        {
            BesOutputLog.OutputUploadEventLog(
                BesOutputLog.StringList(
                    BesOutputLog.StringFormat(
                        "<RES>BESRemoteUpdateBase.DirectConnectWithVPU.VPURouteUpdate.ReceivePC",
                            vpuhdinfo.ipaddress,
                            vpuhdinfo.macaddress,
                            vpuhdinfo.serialNo
                        ),
                    e.ToString()
                    ),
                false);
        }

        protected override void onComplete()
        {
            BesOutputLog.OutputUploadEventLog(
                BesOutputLog.StringList(
                    BesOutputLog.StringFormat(
                        "<RES>BESRemoteUpdateBase.DirectConnectWithVPU.VPURouteUpdate.CanReceivePC",
                            vpuhdinfo.ipaddress,
                            vpuhdinfo.macaddress,
                            vpuhdinfo.serialNo
                        )
                    ),
                true);
        }

        /// <summary>
        /// Upload and delete callbacks choose the Can or Cannot message by result, pass result
        /// through as the success flag and add the url to the identifiers.
        /// </summary>
        protected override void onUpload(string url, bool result)
        {
            if (result)
            {
                BesOutputLog.OutputUploadEventLog(
                    BesOutputLog.StringList(
                        BesOutputLog.StringFormat(
                            "<RES>BESRemoteUpdateBase.DirectConnectWithVPU.VPURouteUpdate.CanUploadFile",
                                vpuhdinfo.ipaddress,
                                vpuhdinfo.macaddress,
                                vpuhdinfo.serialNo,
                                url
                            )
                        ),
                    result);
            }
            else
            {
                BesOutputLog.OutputUploadEventLog(
                    BesOutputLog.StringList(
                        BesOutputLog.StringFormat(
                            "<RES>BESRemoteUpdateBase.DirectConnectWithVPU.VPURouteUpdate.CannotUploadFile",
                                vpuhdinfo.ipaddress,
                                vpuhdinfo.macaddress,
                                vpuhdinfo.serialNo,
                                url
                            )
                        ),
                    result);
            }
        }

        protected override void onDelete(string url, bool result)
        {
            if (result)
            {
                BesOutputLog.OutputUploadEventLog(
                    BesOutputLog.StringList(
                        BesOutputLog.StringFormat(
                            "<RES>BESRemoteUpdateBase.DirectConnectWithVPU.VPURouteUpdate.CanDeleteFile",
                                vpuhdinfo.ipaddress,
                                vpuhdinfo.macaddress,
                                vpuhdinfo.serialNo,
                                url
                            )
                        ),
                    result);
            }
            else
            {
                BesOutputLog.OutputUploadEventLog(
                        BesOutputLog.StringList(
                            BesOutputLog.StringFormat(
                                "<RES>BESRemoteUpdateBase.DirectConnectWithVPU.VPURouteUpdate.CannotDeleteFile",
                                    vpuhdinfo.ipaddress,
                                    vpuhdinfo.macaddress,
                                    vpuhdinfo.serialNo,
                                    url
                                )
                            ),
                        result);
            }
        }

        /// <summary>
        /// Returns false only when UpdateMachineList reports failure. The data argument must be a
        /// PCInfo, or the cast throws.
        /// </summary>
        protected override bool onRead(ref object data, string[] urls)
        {
            List<MachineSet> mcSetList = convert((global::BESDK.Utility.PCInfo)data);

            if (mcSetList.Count == 0)
            {
                //再送しても状況は変わらないので正常終了とする。
                return true;
            }

            // The machine manager is created, used and disposed entirely inside the lock, so no
            // two receivers update the list at once.
            lock (lockObj)
            {
                DBErrorInfo dbErrorInfo;
                // A database error returns false, so the sync reports the file as not handled.
                using (IMachineManager machines = CreateBaseInstance.CreateMachineSetting(true))
                {
                    if (!BesErrorUtl.IsSuccess(machines.UpdateMachineList(mcSetList, out dbErrorInfo)))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Flattens every Info entry of every PC element into one list, passing the element's Type
        /// to convertHardwareInfo and skipping entries that yield null. For example, elements with
        /// three and one entries, one of which yields null, give three MachineSets.
        /// </summary>
        private List<MachineSet> convert(PCInfo pcinfo)
        {
            List<MachineSet> mcSetList = new List<MachineSet>();

            foreach (global::BESDK.Utility.PCInfo.PCElement pcElement in pcinfo.PC)
            {
                foreach (global::BESDK.Utility.PCInfo.PCElement.InfoElement infoEle in pcElement.Info)
                {
                    HardwareInfo? fehdinfo = infoEle.convertHardwareInfo(pcElement.Type);
                    if (fehdinfo.HasValue)
                    {
                        MachineSet mc_set = convert(fehdinfo.Value);
                        mcSetList.Add(mc_set);
                    }
                }
            }

            return mcSetList;
        }

        private MachineSet convert(HardwareInfo fehdinfo)
        {
            // Writing into vpuhdinfo means DBHardwareManager sees the VPU's own ipaddress and
            // serialNo combined with this entry's version, MAC, name and type. The second MAC and
            // the upload time are cleared.
            vpuhdinfo.appVer = fehdinfo.version;
            vpuhdinfo.macaddress = fehdinfo.macaddress;
            vpuhdinfo.macaddress2 = null;
            vpuhdinfo.name = fehdinfo.name;
            vpuhdinfo.lastUploadDateTime = null;
            vpuhdinfo.type = fehdinfo.type;

            // Only an exact, case-sensitive "FrontEnd" selects VPU_FE; any other value, including
            // null, selects VPU_BE.
            DBHardwareManager DBHdManager = new DBHardwareManager(fehdinfo.type == "FrontEnd" ? SoftwareID.VPU_FE : SoftwareID.VPU_BE, vpuhdinfo, null);

            //必要な情報は、SetMachineSetにないようなので、ProcessFlagにDMSが画面起動させるための値を入れる。
            DBHdManager.ProcessFlag = (int)MasksType.IP_ADDRESS;

            MachineSet msSet = DBHdManager.GetMachineSet();

            // lastUploadDateTime must have a value, since .Value throws on null. It is treated as
            // UTC and shifted to TimeZoneInfo.Local, so 00:00 UTC becomes 09:00 on a machine set
            // to UTC+9.
            TimeZoneInfo jstZone = TimeZoneInfo.Local;
            DateTime localTime =
                          TimeZoneInfo.ConvertTimeFromUtc(fehdinfo.lastUploadDateTime.Value, jstZone);

            msSet.optInfo.lastUpdate = localTime;            

            return msSet;
        }

        /// <summary>
        /// Merges each later entry into the first in list order and returns that first object. The
        /// list needs at least one element, and a one-element list returns its only entry as it is.
        /// </summary>
        protected override object merge(List<object> datalist, string[] urls)
        {
            PCInfo data = (PCInfo)datalist[0];
            for (int i = 1; i < datalist.Count; i++)
            {
                data.merge((PCInfo)datalist[i]);
            }

            return data;
        }
    }
}
