/*
 * Handles machine-setting requests that arrive over a TCP connection and sends each result back
 * over the same connection. ProcMachineSetting creates one machine manager per request and stamps
 * it with the caller's process and user IDs. It then picks a handler by the pack's ProcID and
 * sends the SendDataPack that the handler puts in retPack. It disposes the manager whatever the
 * outcome. The delete handlers here validate their input, call one manager method, log the outcome
 * and wrap a MachineSettingEventArgs marked End. Released-software unregistration also renames,
 * then deletes or restores, module files around the database step, and reports progress over the
 * connection.
 */
using System;

using Lorvolin.PRIVATRA.ICV.EventPathLib;

using System.Windows.Forms;


using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.BES.Utility;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    internal partial class ServiceForBEC : BesDisposable, IServiceForBEC
    {
        /// <summary>
        /// Builds exactly one reply per request unless the send itself fails. The reply is either
        /// the handler's pack, a Nosupport reply for an unknown ID, or an ErrorInServer reply built
        /// from any exception. After sending an error reply it rethrows, so the caller always
        /// learns of the failure.
        /// </summary>
        protected void ProcMachineSetting(ref SendDataPack pack, ref ITcpCom com, string filePath)
        {
            // A null pack or com throws before the manager exists and before the try, so no reply
            // is attempted and nothing needs disposing.
            if (pack == null || com == null) throw new Exception("Invalid param");
            // A DataObject that is not a SendBECPack throws InvalidCastException here, outside the
            // try, so the client gets no error reply for it.
            SendBECPack sendpack = (SendBECPack)pack.DataObject;
            ProcID pID = (ProcID)pack.PackID;
            // A new manager is created for each request, and the finally block below disposes it
            // once the try has been entered.
            IMachineManager sSetting = CreateBaseInstance.CreateMachineSetting(true);
            SendDataPack retPack = null;
            MachineSettingEventArgs errArg = null;
            // Packs ProcKey into the high 32 bits and ProcUser into the low 32 bits. The uint cast
            // keeps ProcUser inside the low half. Example: ProcKey 2 and ProcUser 5 give 2 << 32 =
            // 8589934592, plus 5 = 8589934597.
            sSetting.ProcessUserID = ((long)sendpack.ProcKey << 32) + (uint)sendpack.ProcUser;
            try
            {
                // Each branch casts DataObject to the payload type its handler expects. A
                // mismatched payload throws InvalidCastException, which the catch below answers
                // with ErrorInServer.
                if (pID == ProcID.MachineSetAdd)
                {
                    MachineSet parm = (MachineSet)sendpack.DataObject;
                    MachineSettingAdd(ref sSetting, pID, ref parm, out retPack);
                }
                else if (pID == ProcID.MachineSetSearch)
                {
                    MachineSearchParam parm = (MachineSearchParam)sendpack.DataObject;
                    MachineSetSearch(ref sSetting, pID, ref parm, out retPack);
                }
                else if (pID == ProcID.MachineInfoChange)
                {
                    MachineChangeInfo parm = (MachineChangeInfo)sendpack.DataObject;
                    MachineInfoChange(ref sSetting, pID, ref parm, out retPack);
                }
                //Machine Group
                else if (pID == ProcID.MachineGroupSetAdd)
                {
                    MachineGroupSet parm = (MachineGroupSet)sendpack.DataObject;
                    MachineGroupAdd(ref sSetting, pID, ref parm, out retPack);
                }
                else if (pID == ProcID.MachineGroupSetSearch)
                {
                    MachineGroupSearchParam parm = (MachineGroupSearchParam)sendpack.DataObject;
                    MachineGroupSetSearch(ref sSetting, pID, ref parm, out retPack);
                }
                else if (pID == ProcID.MachineGroupInfoChange)
                {
                    MachineGroupChangeInfo parm = (MachineGroupChangeInfo)sendpack.DataObject;
                    MachineGroupInfoChange(ref sSetting, pID, ref parm, out retPack);
                }
                //Software
                else if (pID == ProcID.MachineSoftwareRegist)
                {
                    SoftwareSet parm = (SoftwareSet)sendpack.DataObject;
                    SoftwareRegist(ref sSetting, pID, ref parm, out retPack);
                }
                else if (pID == ProcID.SoftwareSearch)
                {
                    SoftwareSearchParam parm = (SoftwareSearchParam)sendpack.DataObject;
                    SoftwareGet(ref sSetting, pID, ref parm, out retPack);
                }
                else if (pID == ProcID.SoftwareInfoChange)
                {
                    SoftwareChangeInfo parm = (SoftwareChangeInfo)sendpack.DataObject;
                    SoftwareInfoChange(ref sSetting, pID, ref parm, out retPack);
                }
                //Software Released
                else if (pID == ProcID.MachineReleasedSoftwareRegist)
                {
                    SoftwareReleasedSet parm = (SoftwareReleasedSet)sendpack.DataObject;
                    // Unlike the plain database operations, the released-software registration and
                    // info-change handlers also receive filePath and the connection.
                    ReleasedSoftwareRegist(ref sSetting, filePath, pID, ref parm, ref com, out retPack);
                }
                else if (pID == ProcID.ReleasedSoftwareSearch)
                {
                    SoftwareReleasedSearchParam parm = (SoftwareReleasedSearchParam)sendpack.DataObject;
                    ReleasedSoftwareSearch(ref sSetting, pID, ref parm, out retPack);
                }
                else if (pID == ProcID.ReleasedSoftwareInfoChange)
                {
                    SoftwareReleasedChangeInfo parm = (SoftwareReleasedChangeInfo)sendpack.DataObject;
                    ReleasedSoftwareInfoChange(ref sSetting, filePath, pID, ref parm, ref com, out retPack);
                }
                //Machine Install
                else if (pID == ProcID.MachineInstallAdd)
                {
                    InstallSet parm = (InstallSet)sendpack.DataObject;
                    InstallAdd(ref sSetting, pID, ref parm, out retPack);
                }
                else if (pID == ProcID.InstallSearch)
                {
                    InstallSearchParam parm = (InstallSearchParam)sendpack.DataObject;
                    InstallSearch(ref sSetting, pID, ref parm, out retPack);
                }
                else if (pID == ProcID.InstallInfoChange)
                {
                    InstallChangeInfo parm = (InstallChangeInfo)sendpack.DataObject;
                    InstallInfoChange(ref sSetting, pID, ref parm, out retPack);
                }
                //Get Module
                else if (pID == ProcID.MachineReleasedSoftwareDLModule)
                {
                    UpdateModuleParam parm = (UpdateModuleParam)sendpack.DataObject;
                    GetUpdateModules(ref sSetting, pID, ref parm, ref com, out retPack);
                }
                //Delete
                else if (pID == ProcID.MachineSetDel)
                {
                    MachineDel parm = (MachineDel)sendpack.DataObject;
                    MachineDelete(ref sSetting, pID, ref parm, out retPack);
                }
                else if (pID == ProcID.MachineGroupDel)
                {
                    MachineGroupDel parm = (MachineGroupDel)sendpack.DataObject;
                    MachineGroupDelete(ref sSetting, pID, ref parm, out retPack);
                }
                else if (pID == ProcID.MachineSoftwareUnreg)
                {
                    SoftwareUnreg parm = (SoftwareUnreg)sendpack.DataObject;
                    SoftwareUnregist(ref sSetting, pID, ref parm, out retPack);
                }
                else if (pID == ProcID.MachineSoftwareReleasedUnreg)
                {
                    SoftwareReleasedUnreg parm = (SoftwareReleasedUnreg)sendpack.DataObject;
                    SoftwareReleasedUnregist(ref sSetting, pID, ref parm, ref com, out retPack);
                }
                else if (pID == ProcID.MachineInstallDel)
                {
                    InstallDel parm = (InstallDel)sendpack.DataObject;
                    InstallDelete(ref sSetting, pID, ref parm, out retPack);
                }
                //InnerTask用
                else if (pID == ProcID.InnerTaskSrvVer)
                {
                    // ProcServerVersion sends its own reply and leaves retPack null, so the send
                    // step after the chain is skipped for this ID.
                    ProcServerVersion(pID, ref sendpack, ref com);
                }
                //運用ルール設定関連
                else if (pID == ProcID.OffloadRuleMachineGroupSetSearch)
                {
                    OffloadRuleMachineGroupSearchParam parm = (OffloadRuleMachineGroupSearchParam)sendpack.DataObject;
                    OffloadRuleMachineGroupSetSearch(ref sSetting, pID, ref parm, out retPack);
                }
                else if (pID == ProcID.OffloadRuleMachineGroupSetUpdate)
                {
                    OffloadRuleMachineGroupUpdateParam parm = (OffloadRuleMachineGroupUpdateParam)sendpack.DataObject;
                    OffloadRuleMachineGroupSetUpdate(ref sSetting, pID, ref parm, out retPack);
                }
                else
                {
                    // An unrecognised ProcID is answered, not thrown, so the client still receives
                    // an End reply carrying Nosupport.
                    errArg = new MachineSettingEventArgs(pID);
                    errArg.End = true;
                    errArg.ErrorErrID = DBErrorID.Nosupport;
                    errArg.IsSuccess = false;
                    retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, errArg);
                }
                // A null retPack means the handler already replied. A failed send throws here, and
                // the catch then tries a second send carrying ErrorInServer.
                if ((retPack != null) && (SendResult(ref com, ref retPack) != BesErrorID.ErrorSuccess))
                {
                    throw new Exception("Error to send result");
                }
            }
            catch (Exception ex)
            {
                // Reached by a bad cast, a handler exception or a failed send. The exception
                // message is copied into ErrorErr so the client sees the reason alongside
                // ErrorInServer.
                errArg = new MachineSettingEventArgs(pID);
                errArg.End = true;
                errArg.ErrorErrID = DBErrorID.ErrorInServer;
                errArg.ErrorErr = ex.Message;
                errArg.IsSuccess = false;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, errArg);
                // If this error reply also fails to send, the "Error to send result" exception
                // replaces the original message for the caller.
                if ((retPack != null) && (SendResult(ref com, ref retPack) != BesErrorID.ErrorSuccess))
                {
                    throw new Exception("Error to send result");
                }
                // A new Exception carrying only the message is thrown, so the caller sees the
                // failure after the client has been told.
                throw new Exception(ex.Message);
            }
            finally
            {
                // Runs after the success path, after the error reply, and while either exception
                // propagates, so the per-request manager is released every time.
                sSetting.Dispose();
                sSetting = null;
            }
        }

        /// <summary>
        /// 機器インストールレコードの削除
        /// </summary>
        /// <param name="sSetting"></param>
        /// <param name="pID"></param>
        /// <param name="param"></param>        
        /// <param name="retPack"></param>
        protected void InstallDelete(ref IMachineManager sSetting, ProcID pID, ref InstallDel param, out SendDataPack retPack)
        {
            // retObj carries pID so the client can match the reply to its request. End is set
            // before validation, so even rejected requests are reported as finished.
            MachineSettingEventArgs retObj = new MachineSettingEventArgs(pID);

            // Overwritten by the manager call's out parameter before it is read.
            DBErrorInfo outErr = new DBErrorInfo();

            retObj.End = true;
            // A null manager counts as a server-side failure (ErrorInServer) and a null param as
            // bad client input (InvalidParam). Both return early without touching the store or the
            // event log.
            if (sSetting == null)
            {
                retObj.IsSuccess = false;
                retObj.ErrorErrID = DBErrorID.ErrorInServer;

                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, retObj);
                return;
            }

            if (param == null)
            {
                retObj.IsSuccess = false;
                retObj.ErrorErrID = DBErrorID.InvalidParam;

                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, retObj);
                return;
            }

            // BesErrorUtl.IsSuccess judges the manager's return code. On failure the whole outErr
            // goes into the reply, and its ID and text are logged with the machine and software
            // IDs. The log call gets false on this path and true on success.
            if (!BesErrorUtl.IsSuccess(sSetting.DelInstall(param, out outErr)))
            {
                retObj.Error = outErr;
                retObj.IsSuccess = false;

                BesOutputLog.OutputBECEventLog(
                    BesOutputLog.StringList(
                        BesOutputLog.StringFormat(
                        "<RES>BESExtendServerClass.ForBEC.CannotDeleteInstall",
                        param.machineID,
                        param.softwareID,
                        outErr.errID),
                        outErr.err), false);

            }
            else
            {
                retObj.IsSuccess = true;
                BesOutputLog.OutputBECEventLog(
                    BesOutputLog.StringFormat(
                    "<RES>BESExtendServerClass.ForBEC.CanDeleteInstall",
                    param.machineID,
                    param.softwareID),
                    true);

            }

            // Built after either branch. ProcMachineSetting sends it.
            retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, retObj);
        }

        /// <summary>
        /// リリース版ソフト登録削除
        /// </summary>
        /// <param name="sSetting"></param>
        /// <param name="pID"></param>
        /// <param name="param"></param>
        /// <param name="com"></param>
        /// <param name="retPack"></param>
        protected void SoftwareReleasedUnregist(
            ref IMachineManager sSetting,
            ProcID pID,
            ref SoftwareReleasedUnreg param,
            ref ITcpCom com,
            out SendDataPack retPack)
        {
            // Same validation shape as InstallDelete, but this handler also works on module files
            // on disk and streams progress over com before the final reply.
            MachineSettingEventArgs retObj = new MachineSettingEventArgs(pID);

            DBErrorInfo outErr = new DBErrorInfo();

            retObj.End = true;
            if (sSetting == null)
            {
                retObj.IsSuccess = false;
                retObj.ErrorErrID = DBErrorID.ErrorInServer;

                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, retObj);
                return;
            }

            if (param == null)
            {
                retObj.IsSuccess = false;
                retObj.ErrorErrID = DBErrorID.InvalidParam;

                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, retObj);
                return;
            }

            // The search finds the one stored release record for this software and version. Its
            // modulePath names the directory whose files must go.
            SoftwareReleasedSearchParam searchParam = new SoftwareReleasedSearchParam();

            SoftwareReleasedSearchResult searchResult;
            string[] fileNames;
            // Progress runs from 0 to 30 while files are renamed. After a successful database
            // removal it jumps to 50 and runs to 100 while files are deleted. After a failed
            // removal it runs from 30 to 80 while files are restored. Example with 4 files:
            // renames send 7, 15, 22 and 30.
            double progress = 0;

            // Limits the search to this server's system ID, so a release registered under another
            // system is not matched.
            searchParam.sysID = BesEnviroment.SystemID;
            searchParam.softwareID = param.softwareID;
            searchParam.version = param.version;

            //searchResultにファイルが存在するパスが保存されているので、ファイルを削除
            sSetting.SearchSoftwareReleased(searchParam, out searchResult, out outErr);
            // Exactly one matching record is required; zero or several leave everything untouched.
            // The search's own error is returned when it reported one, otherwise
            // MachineReleasedSoftNoExist.
            if (searchResult == null || searchResult.info == null || searchResult.info.Count != 1)
            {

                retObj.IsSuccess = false;
                if (outErr.errID != DBErrorID.Success)
                {
                    retObj.Error = outErr;
                }
                else
                {
                    retObj.ErrorErrID = DBErrorID.MachineReleasedSoftNoExist;
                }
            }
            else
            {
                // Set to true in advance. A rename failure below sets it back to false and blocks
                // the database step.
                retObj.IsSuccess = true;
                // An empty modulePath skips all file work, and only the database record is
                // removed.
                if (!string.IsNullOrEmpty(searchResult.info[0].modulePath))
                {
                    //登録先のファイルは .DelFを後につけてDLさせているため
                    // .DelFを付け変えることで削除させる。
                    fileNames = System.IO.Directory.GetFiles(searchResult.info[0].modulePath);
                    // Files are renamed to name + ".DelF" instead of being deleted, so the step
                    // can be undone if the database removal fails. Directory.GetFiles throws if
                    // the directory is missing, and ProcMachineSetting turns that into
                    // ErrorInServer.
                    foreach (string file_name in fileNames)
                    {
                        try
                        {
                            System.IO.File.Move(file_name, file_name + ".DelF");
                            // Each rename adds an equal share of 30. With 3 files the steps are
                            // 10, 20 and 30.
                            progress += (30.0 / fileNames.Length);
                            SendProgress(com, (int)progress, false);
                        }
                        catch (Exception ex)
                        {
                            BesOutputLog.OutputBECEventLog(
                                BesOutputLog.StringList(
                                    BesOutputLog.StringFormat(
                                    "<RES>BESExtendServerClass.ForBEC.CannotDeleteReleaseModule",
                                    param.softwareID,
                                    param.version,
                                    ex.Message),
                                    outErr.err,
                                    "Object file:" + file_name), false);

                            // This error ID replaces the result of the search. The logged
                            // outErr.err is whatever the search left in outErr.
                            retObj.ErrorErrID = DBErrorID.MachineReleasedFileDelErr;
                            retObj.IsSuccess = false;
                            // The first rename failure stops the loop. Files renamed before it
                            // are renamed back, files after it keep their names, and the
                            // database record is never touched because IsSuccess is now false.
                            foreach (string renamed in fileNames)
                            {
                                // The same array is walked in the same order, so every entry
                                // before the failed file is one that was renamed, and the failed
                                // file itself was not.
                                if (renamed == file_name) break;
                                try
                                {
                                    // A failed restore is only logged. That file keeps its ".DelF"
                                    // suffix.
                                    System.IO.File.Move(renamed + ".DelF", renamed);
                                }
                                catch (Exception rex)
                                {
                                    BesOutputLog.OutputError(rex.Message);
                                }
                            }
                            break;
                        }
                    }
                }
                // Snaps progress to exactly 30 even when there were no files or the fractional
                // steps summed slightly short.
                progress = 30;

                if (retObj.IsSuccess)
                {
                    // Sent even when no files were renamed, so the client always sees 30 before
                    // the database step.
                    SendProgress(com, (int)progress, false);
                    // Runs only when every file was renamed. On failure the record stays and the
                    // renamed files are restored below.
                    if (!BesErrorUtl.IsSuccess(sSetting.UnregistSoftwareReleased(param, null, out outErr)))
                    {
                        retObj.Error = outErr;
                        retObj.IsSuccess = false;

                        BesOutputLog.OutputBECEventLog(
                            BesOutputLog.StringList(
                                BesOutputLog.StringFormat(
                                "<RES>BESExtendServerClass.ForBEC.CannotDeleteSoftwareRelease",
                                param.softwareID,
                                param.version,
                                outErr.errID),
                                outErr.err), false);

                        //リリース版ソフト削除失敗のため、元の名前に戻す処理。
                        if (!string.IsNullOrEmpty(searchResult.info[0].modulePath))
                        {
                            // The directory is listed again, so the entries now carry the ".DelF"
                            // names produced by the rename loop.
                            fileNames = System.IO.Directory.GetFiles(searchResult.info[0].modulePath);
                            foreach (string file_name in fileNames)
                            {
                                // Only files carrying the suffix are renamed back. Other files are
                                // left as they are but still count toward progress.
                                if (file_name.IndexOf(".DelF") >= 0)
                                {
                                    try
                                    {

                                        // A failed restore is only logged, and the reply still
                                        // reports the database error.
                                        System.IO.File.Move(file_name, file_name.Replace(".DelF", ""));
                                    }
                                    catch (Exception ex)
                                    {
                                        BesOutputLog.OutputError(ex.Message);
                                    }
                                }
                                // Adds an equal share of 50 per listed file, ending near 80. No
                                // final 100 is sent on this path. Example with 4 files: 42, 55, 67
                                // and 80.
                                progress += (50.0 / fileNames.Length);
                                SendProgress(com, (int)progress, false);
                            }
                        }
                    }
                    else
                    {
                        // The record is gone at this point. Progress moves to 50 and the file
                        // deletions below carry it to 100.
                        progress = 50;
                        SendProgress(com, (int)progress, false);
                        retObj.IsSuccess = true;

                        //リリース版ソフト削除成功のため、モジュールファイルの削除
                        if (!string.IsNullOrEmpty(searchResult.info[0].modulePath))
                        {
                            fileNames = System.IO.Directory.GetFiles(searchResult.info[0].modulePath);
                            foreach (string file_name in fileNames)
                            {
                                // Only ".DelF" files are deleted. Any other file stays in the
                                // directory, and the non-recursive Directory.Delete below then
                                // throws because the directory is not empty. That exception is
                                // only logged.
                                if (file_name.IndexOf(".DelF") >= 0)
                                {
                                    try
                                    {
                                        // A failed delete is only logged. The reply still reports
                                        // success because the database record is already removed.
                                        System.IO.File.Delete(file_name);
                                    }
                                    catch (Exception ex)
                                    {
                                        BesOutputLog.OutputError(ex.Message);
                                    }
                                }

                                progress += 50.0 / fileNames.Length;
                                SendProgress(com, (int)progress, false);
                            }


                            try
                            {
                                // Non-recursive delete, so it succeeds only when every file above
                                // was removed.
                                System.IO.Directory.Delete(searchResult.info[0].modulePath);
                            }
                            catch (Exception ex)
                            {
                                BesOutputLog.OutputError(ex.Message);
                            }
                        }

                        // Sent explicitly, so the client ends at 100 even when rounding or an
                        // empty directory left progress lower.
                        SendProgress(com, 100, false);
                        BesOutputLog.OutputBECEventLog(
                            BesOutputLog.StringFormat(
                            "<RES>BESExtendServerClass.ForBEC.CanDeleteSoftwareRelease",
                            param.softwareID,
                            param.version),
                            true);
                    }
                }
            }

            // Reached on every path after validation. IsSuccess reflects the search, the renames
            // and the database removal, not the later file deletions.
            retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, retObj);
        }

        /// <summary>
        /// 機器登録ソフト登録削除
        /// </summary>
        /// <param name="sSetting"></param>
        /// <param name="pID"></param>
        /// <param name="param"></param>
        /// <param name="retPack"></param>
        protected void SoftwareUnregist(ref IMachineManager sSetting, ProcID pID, ref SoftwareUnreg param, out SendDataPack retPack)
        {
            // Same validation and reply shape as InstallDelete.
            MachineSettingEventArgs retObj = new MachineSettingEventArgs(pID);

            DBErrorInfo outErr = new DBErrorInfo();

            retObj.End = true;
            if (sSetting == null)
            {
                retObj.IsSuccess = false;
                retObj.ErrorErrID = DBErrorID.ErrorInServer;

                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, retObj);
                return;
            }

            if (param == null)
            {
                retObj.IsSuccess = false;
                retObj.ErrorErrID = DBErrorID.InvalidParam;

                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, retObj);
                return;
            }

            // Removes the software registration identified by softwareID. The log lines name only
            // that ID.
            if (!BesErrorUtl.IsSuccess(sSetting.UnregistSoftware(param, out outErr)))
            {
                retObj.Error = outErr;
                retObj.IsSuccess = false;

                BesOutputLog.OutputBECEventLog(
                    BesOutputLog.StringList(
                    BesOutputLog.StringFormat(
                    "<RES>BESExtendServerClass.ForBEC.CannotDeleteSoftware",
                    param.softwareID,
                    outErr.errID),
                    outErr.err), false);
            }
            else
            {
                // The success log entry gets true, matching the other delete handlers.
                retObj.IsSuccess = true;
                BesOutputLog.OutputBECEventLog(
                    BesOutputLog.StringFormat(
                    "<RES>BESExtendServerClass.ForBEC.CanDeleteSoftware",
                    param.softwareID),
                    true);
            }

            retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, retObj);
        }

        /// <summary>
        /// 機器グループ削除
        /// </summary>
        /// <param name="sSetting"></param>
        /// <param name="pID"></param>
        /// <param name="param"></param>
        /// <param name="retPack"></param>
        protected void MachineGroupDelete(ref IMachineManager sSetting, ProcID pID, ref MachineGroupDel param, out SendDataPack retPack)
        {
            // Same validation and reply shape as InstallDelete, applied to a machine group.
            MachineSettingEventArgs retObj = new MachineSettingEventArgs(pID);

            DBErrorInfo outErr = new DBErrorInfo();

            retObj.End = true;
            if (sSetting == null)
            {
                retObj.IsSuccess = false;
                retObj.ErrorErrID = DBErrorID.ErrorInServer;

                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, retObj);
                return;
            }

            if (param == null)
            {
                retObj.IsSuccess = false;
                retObj.ErrorErrID = DBErrorID.InvalidParam;

                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, retObj);
                return;
            }

            // The group is identified by groupID alone. Any dependent records are left to
            // DelMachineGroup.
            if (!BesErrorUtl.IsSuccess(sSetting.DelMachineGroup(param, out outErr)))
            {
                retObj.Error = outErr;
                retObj.IsSuccess = false;

                BesOutputLog.OutputBECEventLog(
                    BesOutputLog.StringList(
                    BesOutputLog.StringFormat(
                    "<RES>BESExtendServerClass.ForBEC.CannotDeleteMachineGroup",
                    param.groupID,
                    outErr.errID),
                    outErr.err), false);
            }
            else
            {
                // Success is taken from the manager's return code. outErr is not copied into the
                // reply on this path.
                retObj.IsSuccess = true;
                BesOutputLog.OutputBECEventLog(
                    BesOutputLog.StringFormat(
                    "<RES>BESExtendServerClass.ForBEC.CanDeleteMachineGroup",
                    param.groupID),
                    true);

            }

            retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, retObj);
        }

        /// <summary>
        /// 機器削除
        /// </summary>
        /// <param name="sSetting"></param>
        /// <param name="pID"></param>
        /// <param name="param"></param>
        /// <param name="retPack"></param>
        protected void MachineDelete(ref IMachineManager sSetting, ProcID pID, ref MachineDel param, out SendDataPack retPack)
        {
            // Same validation and reply shape as InstallDelete, applied to a single machine.
            MachineSettingEventArgs retObj = new MachineSettingEventArgs(pID);

            DBErrorInfo outErr = new DBErrorInfo();

            retObj.End = true;
            if (sSetting == null)
            {
                retObj.IsSuccess = false;
                retObj.ErrorErrID = DBErrorID.ErrorInServer;

                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, retObj);
                return;
            }

            if (param == null)
            {
                retObj.IsSuccess = false;
                retObj.ErrorErrID = DBErrorID.InvalidParam;

                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, retObj);
                return;
            }

            // The machine is identified by machineID alone. Failure details come back through
            // outErr.
            if (!BesErrorUtl.IsSuccess(sSetting.DelMachine(param, out outErr)))
            {
                retObj.Error = outErr;
                retObj.IsSuccess = false;

                BesOutputLog.OutputBECEventLog(
                    BesOutputLog.StringList(
                    BesOutputLog.StringFormat(
                    "<RES>BESExtendServerClass.ForBEC.CannotDeleteMachine",
                    param.machineID,
                    outErr.errID),
                    outErr.err), false);
            }
            else
            {
                // On success the reply carries only IsSuccess and End, with no error data.
                retObj.IsSuccess = true;
                BesOutputLog.OutputBECEventLog(
                    BesOutputLog.StringFormat(
                    "<RES>BESExtendServerClass.ForBEC.CanDeleteMachine",
                    param.machineID),
                    true);
            }

            retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, retObj);
        }

        /// <summary>
        /// Answers the request for the server's version (InnerTaskSrvVer) on com itself: the file
        /// version of this library in UserData.
        /// </summary>
        protected void ProcServerVersion(ProcID pID, ref SendBECPack pack, ref ITcpCom com)
        {
            // Uses plain BaseEventArgs, not MachineSettingEventArgs, and reports success
            // unconditionally.
            BaseEventArgs args = new BaseEventArgs();
            args.ProcID = pID;
            args.End = true;
            args.IsSuccess = true;
            // UserData is the file-version string of the assembly that contains this class, read
            // from its file on disk.
            args.UserData = System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).FileVersion;
            SendDataPack retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, args);
            // The result of SendResult is ignored here, so a failed send raises nothing.
            // ProcMachineSetting skips its own send because retPack stays null there.
            SendResult(ref com, ref retPack);
        }
    }
}
