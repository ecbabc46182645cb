/*
 * Handles machine-registration requests: each protected method takes an IMachineManager, a ProcID
 * and a request parameter, calls one manager operation, logs the outcome and returns a
 * SendDataPack of type MachineSettingRes wrapping a MachineSettingEventArgs. Every method sets End
 * to true and, when the manager is null, returns at once with ErrorInServer; most also reject a
 * null parameter with InvalidParam. On a failed manager call the DBErrorInfo goes into Error, and
 * on success UserData carries the search result or new ID where there is one. GetUpdateModules
 * also resolves a released software record to exactly one file on disk and puts that path in the
 * pack, and OffloadRuleMachineGroupSetUpdate writes one operation-log entry per qualifying group
 * after a successful update.
 */
using System;
using System.Text;
using System.Net.Sockets;
using System.IO;

using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using Lorvolin.PRIVATRA.ICV.BES;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.BES.Utility;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    partial class ServiceForBEC : BesDisposable, IServiceForBEC
    {
        /// <summary>
        /// Finds the released software record for this system and the requested softwareID and
        /// version, and requires that record's modulePath directory to hold exactly one file, whose
        /// path becomes the payload. Most failures throw inside the try so control jumps to the
        /// catch, which only logs; the reply is then built from whatever ret holds at that point.
        /// </summary>
        protected void GetUpdateModules(ref IMachineManager sSetting, ProcID pID, ref UpdateModuleParam param
            , ref ITcpCom com, out SendDataPack retPack)
        {
            MachineSettingEventArgs ret = new MachineSettingEventArgs(pID);
            DBErrorInfo dbError = new DBErrorInfo();

            // Set before the first return so the early null-manager reply carries it too.
            ret.End = true;
            if (sSetting == null)
            {
                ret.IsSuccess = false;
                ret.ErrorErrID = DBErrorID.ErrorInServer;
                retPack = new SendDataPack((int)ProcID.MachineSettingRes, (int)pID, ret);
                return;
            }

            SoftwareReleasedSearchParam releasedSearch = new SoftwareReleasedSearchParam();
            SoftwareReleasedSearchResult result;
            string updatePath = null;
            try
            {

                // Failure is preset here so that any exception, whether thrown below or raised by
                // the manager call or the Directory calls, still leaves ret failed with
                // ErrorInServer unless a later branch sets a more specific code.
                ret.IsSuccess = false;
                ret.ErrorErrID = DBErrorID.ErrorInServer;

                // Search key is the running system's ID plus the software and version the
                // requester asked for.
                releasedSearch.sysID = BesEnviroment.SystemID;
                releasedSearch.softwareID = param.softwareID;
                releasedSearch.version = param.version;

                // Short-circuit order matters: result.info is read only after the call reports
                // success. Anything but exactly one record fails; for example two matching release
                // entries give Count 2 and take this branch.
                if (!BesErrorUtl.IsSuccess(sSetting.SearchSoftwareReleased(releasedSearch, out result, out dbError))
                    || result.info == null || result.info.Count != 1)
                {
                    ret.IsSuccess = false;
                    ret.Error = dbError;
                    // The message is only written to the error log by the catch below; it is not
                    // rethrown and does not reach the requester.
                    throw new Exception("Get modules information error");
                }

                // modulePath must name an existing directory; a missing one is reported with
                // MachineReleasedFileNotFind rather than the generic server error.
                if (!Directory.Exists(result.info[0].modulePath))
                {
                    ret.IsSuccess = false;
                    ret.ErrorErrID = DBErrorID.MachineReleasedFileNotFind;
                    // The event-log entry names the missing path together with the error fields
                    // from the earlier search call.
                    BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotDownloadModuleNoFile"
                        , result.info[0].modulePath
                        , dbError.errID), dbError.err), false);
                    throw new Exception("No exists update modules");
                }

                // With no search pattern GetFiles lists only the top-level files of the directory;
                // files in subdirectories are not counted.
                string[] files = Directory.GetFiles(result.info[0].modulePath);
                // Example: an empty directory takes this branch and throws; one file "pkg.zip"
                // makes updatePath that full path; three files fall to the else branch.
                if (files.Length == 0)
                {
                    ret.IsSuccess = false;
                    ret.ErrorErrID = DBErrorID.MachineReleasedFileNotFind;
                    BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotDownloadModuleNoFile"
                        , result.info[0].modulePath
                        , dbError.errID), dbError.err), false);
                    throw new Exception("Not find update modules");
                }
                else if (files.Length == 1)
                {
                    // GetFiles returns full paths when given a full directory path, so this value
                    // can be handed to the pack as it is.
                    updatePath = files[0];
                    ret.IsSuccess = true;
                    // The release search result goes back to the requester alongside the file.
                    ret.UserData = result;
                }
                else
                {
                    // More than one file is treated as not found. No exception is thrown here, so
                    // unlike the other failures nothing reaches OutputError, only this event-log
                    // entry.
                    BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotDownloadModuleNoFile"
                        , result.info[0].modulePath
                        , dbError.errID), dbError.err), false);
                    ret.IsSuccess = false;
                    ret.ErrorErrID = DBErrorID.MachineReleasedFileNotFind;
                }
            }
            catch (Exception ex)
            {
                // Swallows every exception from the try block, including ones raised by the
                // manager or the file system; the outcome is decided solely by ret.IsSuccess
                // below.
                BesOutputLog.OutputError(ex.Message);                
            }

            // Only a success reply carries the file path; every failure path sends the plain
            // three-argument pack.
            if (ret.IsSuccess)
            {
                // Uses the overload that also takes the file path, with both trailing numeric
                // arguments passed as zero.
                retPack = new SendDataPack((int)ProcID.MachineSettingRes, (int)pID, ret, updatePath, 0, 0);

                BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CanDownloadInstall", updatePath), true);
            }
            else
            {
                retPack = new SendDataPack((int)ProcID.MachineSettingRes, (int)pID, ret);
            }

        }

        /// <summary>
        /// Registers a new machine; param.reqInfo must be present because the success log reads its
        /// name, and the new machine's ID is returned in UserData.
        /// </summary>
        protected void MachineSettingAdd(ref IMachineManager sSetting, ProcID pID, ref MachineSet param
            , out SendDataPack retPack)
        {
            MachineSettingEventArgs ret = new MachineSettingEventArgs(pID);
            DBErrorInfo dbError = new DBErrorInfo();
            // The initial zero is always replaced, since AddMachine assigns the out argument
            // before returning.
            int newMachineID = 0;

            ret.End = true;
            if (sSetting == null)
            {
                ret.IsSuccess = false;
                ret.ErrorErrID = DBErrorID.ErrorInServer;
                retPack = new SendDataPack((int)ProcID.MachineSettingRes, (int)pID, ret);
                return;
            }

            // Checked before calling the manager so an incomplete request never reaches
            // AddMachine.
            if (param == null || param.reqInfo == null)
            {
                ret.IsSuccess = false;
                ret.ErrorErrID = DBErrorID.InvalidParam;
                retPack = new SendDataPack((int)ProcID.MachineSettingRes, (int)pID, ret);
                return;
            }

            if (!BesErrorUtl.IsSuccess(sSetting.AddMachine(param, out newMachineID, out dbError)))
            {
                ret.Error = dbError;
                ret.IsSuccess = false;
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotAddMachine"
                    , dbError.errID), dbError.err), false);
            }
            else
            {
                ret.IsSuccess = true;
                // The newly assigned ID lets the requester refer to the machine it just created.
                ret.UserData = newMachineID;
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CanAddMachine",
                    param.reqInfo.name), true);
            }

            retPack = new SendDataPack((int)ProcID.MachineSettingRes, (int)pID, ret);
        }

        /// <summary>
        /// Searches machines; unlike the add and change handlers, param is passed to SearchMachine
        /// without a null check, so a null request is left to the manager to handle.
        /// </summary>
        protected void MachineSetSearch(ref IMachineManager sSetting, ProcID pID, ref MachineSearchParam param
            , out SendDataPack retPack)
        {
            MachineSettingEventArgs ret = new MachineSettingEventArgs(pID);
            DBErrorInfo dbError = new DBErrorInfo();

            ret.End = true;
            if (sSetting == null)
            {
                ret.IsSuccess = false;
                ret.ErrorErrID = DBErrorID.ErrorInServer;
                retPack = new SendDataPack((int)ProcID.MachineSettingRes, (int)pID, ret);
                return;
            }

            MachineSearchResult result;
            if (!BesErrorUtl.IsSuccess(sSetting.SearchMachine(param, out result, out dbError)))
            {
                ret.Error = dbError;
                ret.IsSuccess = false;
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotSearchMachine"
                    , dbError.errID), dbError.err), false);
            }
            else
            {
                ret.IsSuccess = true;
                // The whole search result goes back in UserData; no filtering or paging is done
                // here.
                ret.UserData = result;
            }

            retPack = new SendDataPack((int)ProcID.MachineSettingRes, (int)pID, ret);
        }

        /// <summary>
        /// Changes one or more machines; both outcomes are logged with the machine IDs taken from
        /// the request.
        /// </summary>
        protected void MachineInfoChange(ref IMachineManager sSetting, ProcID pID, ref MachineChangeInfo changeInfo
            , out SendDataPack retPack)
        {
            MachineSettingEventArgs ret = new MachineSettingEventArgs(pID);
            DBErrorInfo dbError = new DBErrorInfo();

            ret.End = true;
            if (sSetting == null)
            {
                ret.IsSuccess = false;
                ret.ErrorErrID = DBErrorID.ErrorInServer;

                retPack = new SendDataPack((int)ProcID.MachineSettingRes, (int)pID, ret);
                return;
            }

            // reqInfo is required because its machine ID fields are read for the log text below.
            if (changeInfo == null || changeInfo.reqInfo == null)
            {
                ret.IsSuccess = false;
                ret.ErrorErrID = DBErrorID.InvalidParam;
                retPack = new SendDataPack((int)ProcID.MachineSettingRes, (int)pID, ret);
                return;
            }

            // Built before the change so both outcomes can name the machines; a list [3, 7] gives
            // "3,7", while a null or empty list with machineID 5 gives "5".
            string id = getIdString(changeInfo.reqInfo.machineIdList, changeInfo.reqInfo.machineID);



            if (!BesErrorUtl.IsSuccess(sSetting.ChangeMachineInfo(changeInfo, out dbError)))
            {
                ret.Error = dbError;
                ret.IsSuccess = false;
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotChangeMachine"
                    , id
                    , dbError.errID), dbError.err), false);
            }
            else
            {
                ret.IsSuccess = true;

                BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CanChangeMachine"
                    , id), true);
            }

            retPack = new SendDataPack((int)ProcID.MachineSettingRes, (int)pID, ret);
        }

        /// <summary>
        /// Adds a machine group; the name is required because it appears in both log messages, and
        /// the new group ID is returned in UserData.
        /// </summary>
        protected void MachineGroupAdd(ref IMachineManager sSetting, ProcID pID, ref MachineGroupSet param
            , out SendDataPack retPack)
        {
            MachineSettingEventArgs ret = new MachineSettingEventArgs(pID);
            DBErrorInfo dbError = new DBErrorInfo();
            int newGroupID = 0;

            ret.End = true;
            if (sSetting == null)
            {
                ret.IsSuccess = false;
                ret.ErrorErrID = DBErrorID.ErrorInServer;
                retPack = new SendDataPack((int)ProcID.MachineSettingRes, (int)pID, ret);
                return;
            }

            if (param == null || param.name == null)
            {
                ret.IsSuccess = false;
                ret.ErrorErrID = DBErrorID.InvalidParam;
                retPack = new SendDataPack((int)ProcID.MachineSettingRes, (int)pID, ret);
                return;
            }

            if (!BesErrorUtl.IsSuccess(sSetting.AddMachineGroup(param, out newGroupID, out dbError)))
            {
                ret.Error = dbError;
                ret.IsSuccess = false;
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotAddMachineGroup"
                    , param.name
                    , dbError.errID), dbError.err), false);
            }
            else
            {
                ret.IsSuccess = true;
                ret.UserData = newGroupID;

                BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CanAddMachineGroup"
                    , param.name), true);
            }

            retPack = new SendDataPack((int)ProcID.MachineSettingRes, (int)pID, ret);
        }

        /// <summary>
        /// Searches machine groups; a null param is rejected here rather than passed on to the
        /// manager.
        /// </summary>
        protected void MachineGroupSetSearch(ref IMachineManager sSetting, ProcID pID, ref MachineGroupSearchParam param
            , out SendDataPack retPack)
        {
            MachineSettingEventArgs ret = new MachineSettingEventArgs(pID);
            DBErrorInfo dbError = new DBErrorInfo();

            ret.End = true;
            if (sSetting == null)
            {
                ret.IsSuccess = false;
                ret.ErrorErrID = DBErrorID.ErrorInServer;
                retPack = new SendDataPack((int)ProcID.MachineSettingRes, (int)pID, ret);
                return;
            }

            if (param == null)
            {
                ret.IsSuccess = false;
                ret.ErrorErrID = DBErrorID.InvalidParam;
                retPack = new SendDataPack((int)ProcID.MachineSettingRes, (int)pID, ret);
                return;
            }

            MachineGroupSearchResult result;
            if (!BesErrorUtl.IsSuccess(sSetting.SearchMachineGroup(param, out result, out dbError)))
            {
                ret.Error = dbError;
                ret.IsSuccess = false;
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotSearchMachineGroup"
                    , dbError.errID), dbError.err), false);
            }
            else
            {
                ret.IsSuccess = true;
                ret.UserData = result;
            }

            retPack = new SendDataPack((int)ProcID.MachineSettingRes, (int)pID, ret);
        }

        /// <summary>
        /// Searches groups with their offload-rule settings; the failure log reuses the plain
        /// group-search message key.
        /// </summary>
        protected void OffloadRuleMachineGroupSetSearch(ref IMachineManager sSetting, ProcID pID, ref OffloadRuleMachineGroupSearchParam param
            , out SendDataPack retPack)
        {
            MachineSettingEventArgs ret = new MachineSettingEventArgs(pID);
            DBErrorInfo dbError = new DBErrorInfo();

            ret.End = true;
            if (sSetting == null)
            {
                ret.IsSuccess = false;
                ret.ErrorErrID = DBErrorID.ErrorInServer;
                retPack = new SendDataPack((int)ProcID.MachineSettingRes, (int)pID, ret);
                return;
            }

            if (param == null)
            {
                ret.IsSuccess = false;
                ret.ErrorErrID = DBErrorID.InvalidParam;
                retPack = new SendDataPack((int)ProcID.MachineSettingRes, (int)pID, ret);
                return;
            }

            OffloadRuleMachineGroupSearchResult result;
            if (!BesErrorUtl.IsSuccess(sSetting.SearchOffloadRuleMachineGroup(param, out result, out dbError)))
            {
                ret.Error = dbError;
                ret.IsSuccess = false;
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotSearchMachineGroup"
                    , dbError.errID), dbError.err), false);
            }
            else
            {
                ret.IsSuccess = true;
                ret.UserData = result;
            }

            retPack = new SendDataPack((int)ProcID.MachineSettingRes, (int)pID, ret);
        }

        /// <summary>
        /// Updates offload rules for groups and, only after the database update succeeds, writes an
        /// operation-log entry for each updated group that qualifies.
        /// </summary>
        protected void OffloadRuleMachineGroupSetUpdate(ref IMachineManager sSetting, ProcID pID, ref OffloadRuleMachineGroupUpdateParam param
            , out SendDataPack retPack)
        {
            MachineSettingEventArgs ret = new MachineSettingEventArgs(pID);
            DBErrorInfo dbError = new DBErrorInfo();

            ret.End = true;
            if (sSetting == null)
            {
                ret.IsSuccess = false;
                ret.ErrorErrID = DBErrorID.ErrorInServer;
                retPack = new SendDataPack((int)ProcID.MachineSettingRes, (int)pID, ret);
                return;
            }

            if (param == null)
            {
                ret.IsSuccess = false;
                ret.ErrorErrID = DBErrorID.InvalidParam;
                retPack = new SendDataPack((int)ProcID.MachineSettingRes, (int)pID, ret);
                return;
            }

            // If the update fails, no per-group operation log is written; only the event-log entry
            // is.
            if (!BesErrorUtl.IsSuccess(sSetting.UpdateOffloadRuleMachineGroup(param, out dbError)))
            {
                ret.Error = dbError;
                ret.IsSuccess = false;
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotUpdateMachineGroup"
                    , dbError.errID), dbError.err), false);
            }
            else
            {
                ret.IsSuccess = true;

                const string recorder = "<RES>BESExtendServiceForBEC.OperationLog.OffloadRule.Type.Recorder";
                const string wpWACam = "<RES>BESExtendServiceForBEC.OperationLog.OffloadRule.Type.BodyWorn";
                // Each resource is a format template that receives the group name, producing the
                // target description used in the log entry.
                string strRecorder = ICVResource.GetString(recorder);
                string strWpWACam = ICVResource.GetString(wpWACam);
                foreach (OffloadRuleMachineGroupInfo info in param.infoList)
                {
                    string typeName = string.Empty;
                    // Only recorder and body-worn group types are logged; any other type hits
                    // continue and leaves no entry.
                    switch (info.machineType)
                    {
                        case MachineType.VPUSetting:
                            typeName = string.Format(strRecorder, info.groupName);
                            break;
                        case MachineType.BWCSetting:
                            typeName = string.Format(strWpWACam, info.groupName);
                            break;
                        default:
                            continue;
                    }
                    // An entry is written only when both values are present. Example: a VPUSetting
                    // group "North" with 30 and 10 gives typeName from the recorder template with
                    // "North" and paramA from the ParamA template with 30 and 10.
                    if (info.classifiedValue != null && info.unclassifiedValue != null)
                    {
                        const string paramA_ = "<RES>BESExtendServiceForBEC.OperationLog.OffloadRule.ParamA";
                        string paramA = string.Format(ICVResource.GetString(paramA_), info.classifiedValue, info.unclassifiedValue);
                        // The entry is attributed to the user ID held by the manager for the
                        // current request.
                        BesOutputLog.OutputOtherSettingForOffloadRule((int)sSetting.ProcessUserID, typeName, null, paramA, true, null);
                    }
                }
            }

            // The reply does not include the list of updated groups; it only reports success or
            // failure.
            retPack = new SendDataPack((int)ProcID.MachineSettingRes, (int)pID, ret);

        }

        /// <summary>
        /// Changes a machine group; both log messages identify the group by reqInfo.groupID, which
        /// is why reqInfo must be non-null.
        /// </summary>
        protected void MachineGroupInfoChange(ref IMachineManager sSetting, ProcID pID, ref MachineGroupChangeInfo changeInfo
            , out SendDataPack retPack)
        {
            MachineSettingEventArgs ret = new MachineSettingEventArgs(pID);
            DBErrorInfo dbError = new DBErrorInfo();

            ret.End = true;
            if (sSetting == null)
            {
                ret.IsSuccess = false;
                ret.ErrorErrID = DBErrorID.ErrorInServer;
                retPack = new SendDataPack((int)ProcID.MachineSettingRes, (int)pID, ret);
                return;
            }

            if (changeInfo == null || changeInfo.reqInfo == null)
            {
                ret.IsSuccess = false;
                ret.ErrorErrID = DBErrorID.InvalidParam;
                retPack = new SendDataPack((int)ProcID.MachineSettingRes, (int)pID, ret);
                return;
            }

            if (!BesErrorUtl.IsSuccess(sSetting.ChangeMachineGroupInfo(changeInfo, out dbError)))
            {
                ret.Error = dbError;
                ret.IsSuccess = false;
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotChangeMachineGroup"
                    , changeInfo.reqInfo.groupID
                    , dbError.errID), dbError.err), false);
            }
            else
            {
                ret.IsSuccess = true;

                BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CanChangeMachineGroup"
                    , changeInfo.reqInfo.groupID), true);
            }

            retPack = new SendDataPack((int)ProcID.MachineSettingRes, (int)pID, ret);
        }

        /// <summary>
        /// Registers a software entry; param.name appears in both log messages, and on success no
        /// ID or other data is returned.
        /// </summary>
        protected void SoftwareRegist(ref IMachineManager sSetting, ProcID pID, ref SoftwareSet param
            , out SendDataPack retPack)
        {
            MachineSettingEventArgs ret = new MachineSettingEventArgs(pID);
            DBErrorInfo dbError = new DBErrorInfo();

            ret.End = true;
            if (sSetting == null)
            {
                ret.IsSuccess = false;
                ret.ErrorErrID = DBErrorID.ErrorInServer;
                retPack = new SendDataPack((int)ProcID.MachineSettingRes, (int)pID, ret);
                return;
            }

            if (param == null)
            {
                ret.IsSuccess = false;
                ret.ErrorErrID = DBErrorID.InvalidParam;
                retPack = new SendDataPack((int)ProcID.MachineSettingRes, (int)pID, ret);
                return;
            }

            if (!BesErrorUtl.IsSuccess(sSetting.RegistSoftware(param, out dbError)))
            {
                ret.Error = dbError;
                ret.IsSuccess = false;
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotAddSoftware"
                    , param.name
                    , dbError.errID), dbError.err), false);
            }
            else
            {
                ret.IsSuccess = true;

                BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CanAddSoftware",
                    param.name), true);
            }

            retPack = new SendDataPack((int)ProcID.MachineSettingRes, (int)pID, ret);
        }

        /// <summary>
        /// Searches software; like MachineSetSearch it passes param to the manager without a null
        /// check.
        /// </summary>
        protected void SoftwareGet(ref IMachineManager sSetting, ProcID pID, ref SoftwareSearchParam param
            , out SendDataPack retPack)
        {
            MachineSettingEventArgs ret = new MachineSettingEventArgs(pID);
            DBErrorInfo dbError = new DBErrorInfo();

            ret.End = true;
            if (sSetting == null)
            {
                ret.IsSuccess = false;
                ret.ErrorErrID = DBErrorID.ErrorInServer;
                retPack = new SendDataPack((int)ProcID.MachineSettingRes, (int)pID, ret);
                return;
            }

            SoftwareSearchResult result;
            if (!BesErrorUtl.IsSuccess(sSetting.SearchSoftware(param, out result, out dbError)))
            {
                ret.Error = dbError;
                ret.IsSuccess = false;
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotSearchSoftware"
                    , dbError.errID), dbError.err), false);
            }
            else
            {
                ret.IsSuccess = true;
                ret.UserData = result;
            }

            retPack = new SendDataPack((int)ProcID.MachineSettingRes, (int)pID, ret);

        }

        /// <summary>
        /// The machine IDs of a change request as log text: the bulk list joined with commas, or
        /// the single machineID when there is no list.
        /// </summary>
        private static string getIdString(System.Collections.Generic.List<int> idList, int id)
        {
            // An empty list is treated like a null one, so a request that carries an empty bulk
            // list still logs the single machineID.
            if (idList == null || idList.Count == 0)
            {
                return id.ToString();
            }
            // Joins the integers with commas and no spaces, each written through its ToString.
            return string.Join(",", idList);
        }

    }
}
