/*
 * Runs a per-VPU worker thread that connects to a VPU at an IP address, registers it as an update
 * target, and then repeats an update-then-upload cycle until evstat reports it is finished.
 * UploadUpdateThread initializes the device connection and signals initEvent whether or not that
 * succeeds. It then registers the hardware and hands control to UploadUpdateThreadMain; after that
 * returns, it notifies remotehandler, resets process flags and disposes the connection. Each cycle
 * moves evstat through its statuses, and the update steps run in a fixed order between
 * StartRemoteUpdate and FinishRemoteUpdate commands. Field-name and firmware updates ask the
 * server through uploadhandler for a package, send it only when its version differs from the last
 * one handled, and report the result back through the same handler.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.IO;
using System.Net;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using Lorvolin.PRIVATRA.ICV.COMMON;
using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;
using ICVErrorID = Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using ICVUtility = Lorvolin.PRIVATRA.ICV.Utility;
using ICVNetwork = Lorvolin.PRIVATRA.ICV.NETWORK;
using Lorvolin.PRIVATRA.ICV.BES.Utility;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.Local;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    partial class BESRemoteUpdateVPU : BESRemoteUpdateBase
    {
        /// <summary>
        /// アップデート対象のアップデートプロセス
        /// Threadで動作させるので、ジェネリックは使わない
        /// </summary>
        partial class VPUUploadUpdateProcess : IUploadUpdateProcess
        {
            /// <summary>
            /// Static, so one handler is shared by every VPUUploadUpdateProcess. It is invoked with
            /// the device's IP address and hardware info once before the update loop starts and
            /// again during the thread's final cleanup. Both calls are skipped when it is null.
            /// </summary>
            public static BERemoteHandler remotehandler;
            /// <summary>
            /// Static handler shared by all instances, used both to ask the server for update
            /// packages and to report their results. Args are passed to it by ref, so it can fill
            /// them in or replace them. The version-update helpers call it without a null check, so
            /// it must be set before any update step runs.
            /// </summary>
            public static FileUploadUpdateHandler uploadhandler;

            /// <summary>
            /// Thread entry point; param must be a boxed FESDK.VpuType because it is cast directly.
            /// If the connection cannot be initialized, the method returns without entering the
            /// update loop.
            /// </summary>
            protected void UploadUpdateThread(object param)
            {
                FEObject feobj = null;
                FESDK.VpuType type = (FESDK.VpuType)param;

                try
                {
                    feobj = new FEObject(ipaddress, new FESDK.NotifyDelegate(this.NotifyCallback));

                    evstat.IPAddress = ipaddress;

                    // Init and then VPUInitialize must both succeed; either failure jumps to the
                    // catch, which discards the connection.
                    if (ICVErrorID.BesErrorUtl.IsSuccess(feobj.Init(type)) == false)
                    {
                        // The message is empty because the catch below ignores the exception and
                        // only cleans up.
                        throw new Exception("");
                    }

                    if (ICVErrorID.BesErrorUtl.IsSuccess(feobj.VPUInitialize()) == false)
                    {
                        throw new Exception("");
                    }

                    // The MAC address is read only after VPUInitialize and is stored so that every
                    // later log line can include it.
                    macaddress = feobj.HardwareInformation.macaddress;

                    evstat.MacAddress = macaddress;

                    evstat.FinishVPUInitialize();

                    // active becomes true only once initialization has fully completed.
                    active = true;
                }
                catch
                {
                    // Disposes the partly initialized connection and nulls it, so the failure path
                    // leaves no open device object.
                    if (feobj != null)
                    {
                        feobj.Dispose();
                        feobj = null;
                    }

                    try
                    {
                        HardwareInfo hwInfo = new HardwareInfo("VPUStreaming", null);

                        hwInfo.ipaddress = ipaddress;

                        // Hands the streaming entry, identified only by IP address, to
                        // UpdateProcessFlagAutoDelete with flag 1. This is the same call the
                        // normal run makes at its end when stopForStrm and stopExternal are both
                        // false.
                        RegistTarget.UpdateProcessFlagAutoDelete(MachineType.VPUStream, hwInfo, null, 1);
                    }
                    catch (Exception err)
                    {
                        LogForUpdateRecorder.OutputEventLog(0, String.Format("UpdateProcessFlagAutoDelete failed: {0}", err.Message), false);
                    }

                    // The finally below still runs after this return, so initEvent is also set on
                    // the failure path.
                    return;
                }
                finally
                {
                    try
                    {
                        // initEvent is set on success and failure alike, so anything waiting on it
                        // is released in both cases. Errors from Set are only logged.
                        if (initEvent != null)
                        {
                            initEvent.Set();
                        }
                    }
                    catch (Exception err)
                    {
                        LogForUpdateRecorder.OutputEventLog(0, String.Format("Initialization failed: {0}", err.Message), false);
                    }
                }

                try
                {
                    HardwareInfo hwInfo = feobj.HardwareInformation;

                    // Type and name are forced to "VPUStreaming" before the stream entry is
                    // registered. The boolean argument is true only when evstat reports no
                    // wireless LAN connection.
                    hwInfo.type = "VPUStreaming";
                    hwInfo.name = "VPUStreaming";

                    RegistTarget.RegisterHardwareInfo(MachineType.VPUStream, hwInfo, (evstat.ConnectWirelessLAN == false), 1, 2, 0, true);

                    HardwareInfo hwInfo_Up = feobj.HardwareInformation;
                    HardwareStatusInfo hwStatus = feobj.HardwareStatusInformation;

                    // The firmware and settings entries get the same values 32, 16 and 0; only the
                    // settings entry also receives the hardware status info.
                    RegistTarget.RegisterHardwareInfo(MachineType.VPUFirm, hwInfo_Up, 32, 16, 0);

                    RegistTarget.RegisterHardwareInfo(MachineType.VPUSetting, hwInfo_Up, 32, 16, 0, hwStatus);

                    if (remotehandler != null)
                    {
                        BERemoteArgs args = new BERemoteArgs(ipaddress, feobj.HardwareInformation);

                        remotehandler(this, ref args);
                    }

                    // Blocks until evstat reports finish. An exception escaping it is logged by
                    // the catch below and still leads to the cleanup in the finally.
                    UploadUpdateThreadMain(feobj);
                }
                catch (Exception ex)
                {
                    LogForUpdateRecorder.OutputEventLog
                    (
                        0,
                        BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception", ipaddress, macaddress, evstat.GetStatus()), ex.Message),
                        false
                    );
                }
                finally
                {
                    try
                    {
                        // Notifies remotehandler a second time at shutdown. It then passes 32 as
                        // the last argument for the firmware and settings entries, whereas each
                        // cycle start passes it as the third argument. For the front-end and
                        // control-panel entries, keyed by IP address, 32 goes in the third
                        // position.
                        if (remotehandler != null)
                        {
                            BERemoteArgs arg = new BERemoteArgs(ipaddress, feobj.HardwareInformation);

                            remotehandler(this, ref arg);
                        }

                        HardwareInfo hwInfo = feobj.HardwareInformation;

                        RegistTarget.UpdateProcessFlag(MachineType.VPUFirm, hwInfo, null, 32);

                        RegistTarget.UpdateProcessFlag(MachineType.VPUSetting, hwInfo, null, 32);

                        RegistTarget.UpdateProcessFlag(MachineType.FrontEnd, hwInfo.ipaddress, 32, null);

                        RegistTarget.UpdateProcessFlag(MachineType.ControlPanel, hwInfo.ipaddress, 32, null);
                    }
                    catch (Exception err)
                    {
                        LogForUpdateRecorder.OutputEventLog(0, String.Format("remotehandler failed: {0}", err.Message), false);
                    }

                    // The connection is disposed only after the handler and flag calls above,
                    // which read feobj.HardwareInformation.
                    if (feobj != null)
                    {
                        feobj.Dispose();
                        feobj = null;
                    }
                }

                // When stopForStrm is true, the streaming entry is left as it is. Otherwise
                // stopExternal chooses between removing it at once and handing it to auto-delete.
                if (stopForStrm == false)
                {
                    HardwareInfo hwInfo = new HardwareInfo("VPUStreaming", null);

                    hwInfo.ipaddress = ipaddress;

                    if (stopExternal == true)
                    {
                        LogForUpdateRecorder.OutputEventLog(0, "Unregister ip address of vpu streaming. / " + ipaddress, true);

                        RegistTarget.UnRegisterHardwareInfo(MachineType.VPUStream, hwInfo);
                    }
                    else
                    {
                        RegistTarget.UpdateProcessFlagAutoDelete(MachineType.VPUStream, hwInfo, null, 1);
                    }
                }

                // active is cleared only after all cleanup has run.
                active = false;
            }
            /// <summary>
            /// Applies a pending unregister or register request recorded in evstat; unregister
            /// takes priority when both are pending. Each flag is cleared only after its work
            /// succeeds. On an exception the flag stays set, so the request is retried on the next
            /// call from the cycle start or from the waiting loop.
            /// </summary>
            protected void UpdateRegistTarget(FEObject feobj)
            {
                try
                {
                    if (evstat.IsUnRegistTarget == true)
                    {
                        HardwareInfo hwInfo = new HardwareInfo("VPUStreaming", null);

                        hwInfo.ipaddress = ipaddress;

                        RegistTarget.UnRegisterHardwareInfo(MachineType.VPUStream, hwInfo);

                        evstat.IsUnRegistTarget = false;
                    }
                    else if (evstat.IsRegistTarget == true)
                    {
                        // If an officer-info refresh is requested and UpdateHardwareInfo fails,
                        // registration is abandoned for this call and both flags stay set.
                        if (evstat.IsUpdateOfficerInfo == true && ICVErrorID.BesErrorUtl.IsSuccess(feobj.UpdateHardwareInfo(null, null)) == false)
                        {
                            throw new Exception("Cannot update officer information.");
                        }

                        HardwareInfo hwInfo = feobj.HardwareInformation;

                        hwInfo.type = "VPUStreaming";
                        hwInfo.name = "VPUStreaming";

                        RegistTarget.RegisterHardwareInfo(MachineType.VPUStream, hwInfo, (evstat.ConnectWirelessLAN == false), 1, 2, 0, true);

                        evstat.IsUpdateOfficerInfo = false;
                        evstat.IsRegistTarget = false;
                    }
                }
                catch (Exception ex)
                {
                    LogForUpdateRecorder.OutputEventLog
                    (
                        0,
                        BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception", ipaddress, macaddress, evstat.GetStatus()), ex.Message),
                        false
                    );
                }
            }
            /// <summary>
            /// Runs passes of update, then upload, then wait until evstat.IsFinish returns true
            /// after a wait. tryCount counts consecutive failures to send StartRemoteUpdate and
            /// carries across passes.
            /// </summary>
            protected void UploadUpdateThreadMain(FEObject feobj)
            {
                uint tryCount = 0;

                while (true)
                {
                    LogForUpdateRecorder.OutputEventLog
                    (
                        0,
                        BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.StartUpdatingAndUploding", ipaddress, macaddress, evstat.GetStatus()),
                        true
                    );

                    // Pending registration changes are applied at the start of each pass, before
                    // the process flags below are set from the hardware info.
                    UpdateRegistTarget(feobj);

                    HardwareInfo hwInfo = feobj.HardwareInformation;

                    // Passes 32 as the third argument for the firmware and settings entries; the
                    // thread's final cleanup passes it as the fourth argument instead.
                    RegistTarget.UpdateProcessFlag(MachineType.VPUFirm, hwInfo, 32, null);

                    RegistTarget.UpdateProcessFlag(MachineType.VPUSetting, hwInfo, 32, null);

                    bool exception = false;
                    bool stopVPU = false;

                    try
                    {
                        bool update = false;

                        // When UpdateStart returns false, all update steps are skipped and
                        // UpdateComplete receives false.
                        if (evstat.UpdateStart() == true)
                        {
                            if ((FESDK.ResultCode)feobj.VPUControl.ExtendCommand((int)FESDK.ExtendCommandType.StartRemoteUpdate, null) != FESDK.ResultCode.Success)
                            {
                                // Only a failed start notify counts toward tryCount. For example,
                                // six failures in a row make tryCount 6, which passes the > 5
                                // check below and calls ChangeDisconnect; a single success resets
                                // it to 0.
                                ++tryCount;

                                throw new Exception("Cannot send update start notify.");
                            }

                            tryCount = 0;

                            // Set only after the device accepts the start command, so the finally
                            // sends FinishRemoteUpdate only after a start that succeeded.
                            stopVPU = true;

                            // Camera hardware info is read only on recorder version 5.4.0 or
                            // later.
                            if (UtilFunc.checkVPUVersion(feobj.HardwareInformation.recorderVersion, 5, 4, 0) && false == UpdateCameraHardwareInfo(feobj))
                            {
                                throw new Exception("Update camera firmware error");
                            }

                            // The steps run in this fixed order, and the first one that returns
                            // false throws, skipping the remaining steps and the upload phase.
                            // update becomes true only if every applicable step succeeds.
                            if (updateFieldName(feobj) == false)
                            {
                                throw new Exception("Update fields error");
                            }

                            if (UpdateFirmware(feobj) == false)
                            {
                                throw new Exception("Update firmware error");
                            }

                            // The camera firmware is sent after the VPU firmware and is gated on
                            // the same recorder version as the camera hardware info step.
                            if (UtilFunc.checkVPUVersion(feobj.HardwareInformation.recorderVersion, 5, 4, 0) && false == UpdateCameraFirmware(feobj))
                            {
                                throw new Exception("Update camera firmware error");
                            }

                            // The user list and permission list are sent only when the officer
                            // admin list update setting is enabled.
                            if (BesUtil.GetOfficerAdminListUpdateEnabled() == true)
                            {
                                if (UpdateUserList(feobj) == false)
                                {
                                    throw new Exception("Update userlist error");
                                }

                                if (UpdateUserPermissionList(feobj) == false)
                                {
                                    throw new Exception("Update userpermissionlist error");
                                }
                            }

                            if (UploadLogs(feobj) == false)
                            {
                                throw new Exception("Upload log error");
                            }

                            if (UpdateSettingFile(feobj) == false)
                            {
                                throw new Exception("Update setting error");
                            }

                            if (UpdateVPURoute(feobj) == false)
                            {
                                throw new Exception("Update VPURoute error");
                            }

                            update = true;
                        }

                        // Not reached when a step throws, so UpdateComplete is called only for a
                        // pass whose update phase raised no exception.
                        evstat.UpdateComplete(update);
                    }
                    catch (Exception ex)
                    {
                        exception = true;

                        LogForUpdateRecorder.OutputEventLog
                        (
                            0,
                            BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception", ipaddress, macaddress, evstat.GetStatus()), ex.Message),
                            false
                        );

                    }
                    finally
                    {
                        // Status moves to PreAutoUploading whether or not the update phase
                        // succeeded.
                        evstat.SetStatus(EventStatus.UpStatus.PreAutoUploading);

                        if (stopVPU == true)
                        {
                            // A failed finish notify is only logged; it does not set exception, so
                            // the upload phase still runs.
                            if ((FESDK.ResultCode)feobj.VPUControl.ExtendCommand((int)FESDK.ExtendCommandType.FinishRemoteUpdate, null) != FESDK.ResultCode.Success)
                            {
                                LogForUpdateRecorder.OutputEventLog
                                (
                                    0,
                                    BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception", ipaddress, macaddress, evstat.GetStatus()), "Cannot send update finish notify."),
                                    false
                                );
                            }
                        }
                    }

                    if (tryCount > 5)
                    {
                        evstat.ChangeDisconnect();
                    }

                    // Upload runs only when the update phase threw nothing. Otherwise the status
                    // goes straight through AfterUploading to PreWaiting.
                    if (exception == false)
                    {
                        try
                        {
                            bool uploadRes = false;

                            // IsUploading stays true for the whole upload phase, and the finally
                            // clears it even when UploadFiles throws.
                            IsUploading = true;

                            // When UploadStart returns false, UploadFiles is not called and
                            // UploadComplete receives false, because uploadRes keeps its initial
                            // value.
                            if (evstat.UploadStart() == true && UploadFiles(feobj, out uploadRes) == false)
                            {
                                throw new Exception("Upload files error");
                            }

                            evstat.UploadComplete(uploadRes);
                        }
                        catch (Exception ex)
                        {
                            LogForUpdateRecorder.OutputEventLog
                            (
                                0,
                                BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception", ipaddress, macaddress, evstat.GetStatus()), ex.Message),
                                false
                            );
                        }
                        finally
                        {
                            IsUploading = false;

                            evstat.SetStatus(EventStatus.UpStatus.PreWaiting);
                        }
                    }
                    else
                    {
                        evstat.SetStatus(EventStatus.UpStatus.AfterUploading);

                        evstat.SetStatus(EventStatus.UpStatus.PreWaiting);
                    }

                    try
                    {
                        // Polls every 100 ms for as long as SetStatus(Waiting) returns true.
                        // Pending registration requests are applied on each poll instead of
                        // waiting for the next pass.
                        while (evstat.SetStatus(EventStatus.UpStatus.Waiting) == true)
                        {
                            UpdateRegistTarget(feobj);

                            Thread.Sleep(100);
                        }

                        // This break is the only exit from the outer loop. An exception during the
                        // wait is logged, and a new pass starts.
                        if (evstat.IsFinish() == true)
                        {
                            break;
                        }
                    }
                    catch (Exception ex)
                    {
                        LogForUpdateRecorder.OutputEventLog
                        (
                            0,
                            BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception", ipaddress, macaddress, evstat.GetStatus()), ex.Message),
                            false
                        );
                    }
                }

                // DISCONNECT_MODE is sent only when evstat reports that the lid is not open.
                if (evstat.IsLidOpen() == false)
                {
                    feobj.VPUControl.ChangeMode(FESDK.InternalMode.DISCONNECT_MODE);
                }

                LogForUpdateRecorder.OutputEventLog
                (
                    0,
                    BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.FinishUpdatingAndUploding", ipaddress, macaddress, evstat.GetStatus()),
                    true
                );
            }

            /// <summary>
            /// Asks uploadhandler for camera firmware packages and collects the file path and
            /// version of each. It returns true only when the list is non-empty and every entry has
            /// a non-empty file and version, a nonzero software ID and a file that exists. The
            /// first bad entry stops the scan with false. For example, with entry A valid and entry
            /// B having software ID 0, file holds only A's path and the result is false.
            /// </summary>
            bool VersionUpdateCamera(FileUploadUpdateArgs args, out List<string> file, out List<string> version)
            {
                bool RetValue = false;

                file = new List<string>();
                version = new List<string>();

                uploadhandler(this, ref args);
                for (int i = 0; i < ((UploadUpdateArgsOfCameraFirmwareForServer)args).UpdateFirmInfo.Count; i++)
                {
                    String TempFile = ((UploadUpdateArgsOfCameraFirmwareForServer)args).UpdateFirmInfo[i].CameraFile;
                    String TempVersion = ((UploadUpdateArgsOfCameraFirmwareForServer)args).UpdateFirmInfo[i].CameraVersion;
                    int TempSoftwareID = ((UploadUpdateArgsOfCameraFirmwareForServer)args).UpdateFirmInfo[i].CameraSoftwareID;

                    // Reset for each entry, so an empty UpdateFirmInfo list leaves the result
                    // false.
                    RetValue = true;

                    if (String.IsNullOrEmpty(TempFile) || String.IsNullOrEmpty(TempVersion) || (TempSoftwareID == 0))
                    {
                        RetValue = false;
                        break;
                    }

                    if (File.Exists(TempFile) == false)
                    {
                        RetValue = false;
                        break;
                    }

                    file.Add(TempFile);
                    version.Add(TempVersion);
                }

                return RetValue;
            }
            /// <summary>
            /// Asks the server side (uploadhandler) for the version-up package of args. true when
            /// it offers one whose file exists; file and version are then its path and version.
            /// </summary>
            bool VersionUpdate(FileUploadUpdateArgs args, out string file, out string version)
            {
                uploadhandler(this, ref args);
                // The cast happens after the handler call because the handler can replace args
                // through ref. Any other type makes this cast throw InvalidCastException.
                UploadUpdateArgsOfVersionUpForServer upArgs = (UploadUpdateArgsOfVersionUpForServer)args;
                file = upArgs.DownloadFileName;
                version = upArgs.Version;
                return upArgs.IsVersionUp();
            }
            /// <summary>
            /// Reports a result-bearing args to the server handler; nothing is returned to the
            /// caller.
            /// </summary>
            void CompleteVersionUpdate(FileUploadUpdateArgs args)
            {
                uploadhandler(this, ref args);
            }
            /// <summary>
            /// Appends each camera result to the args' camUpdaterRslt before reporting. A null or
            /// empty result only skips the append; the handler is still called.
            /// </summary>
            void CompleteVersionUpdateCamera(FileUploadUpdateArgs args, List<CameraFirmwareResult> result)
            {
                if (result != null && 0 < result.Count)
                {
                    for (int nTemp = 0; nTemp < result.Count; nTemp++)
                    {
                        ((UploadUpdateArgsOfCameraFirmwareForServer)args).camUpdaterRslt.Add(result[nTemp]);
                    }
                }
                uploadhandler(this, ref args);
            }
            /// <summary>
            /// Refreshes officer info on the device only when evstat requests it. A failure is
            /// logged and does not stop the caller, and the request flag is not cleared here.
            /// </summary>
            private void updateOfficerInfo(ref FEObject feobj)
            {
                if (evstat.IsUpdateOfficerInfo == true && ICVErrorID.BesErrorUtl.IsSuccess(feobj.UpdateHardwareInfo(null, null)) == false)
                {
                    BesOutputLog.OutputUploadEventLog
                    (
                        BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception", ipaddress, macaddress, evstat.GetStatus()), "Cannot update officer information."),
                        false
                    );
                }
            }
            /// <summary>
            /// The field-name update applies only to hardware versions "2.5" and "4.0"; any other
            /// version returns true at once. It returns false when the FieldUpdating status is
            /// refused or an exception escapes. The early returns come before the try, so they skip
            /// the reset to PreUpdating.
            /// </summary>
            private bool updateFieldName(FEObject feobj)
            {
                if ("2.5" != feobj.HardwareInformation.version && "4.0" != feobj.HardwareInformation.version)
                {
                    return true;
                }

                if (evstat.SetStatus(EventStatus.UpStatus.FieldUpdating) == false)
                {
                    return false;
                }

                try
                {
                    updateOfficerInfo(ref feobj);

                    string file = null;
                    string version = null;

                    if (VersionUpdate(new UploadUpdateArgsOfFieldNameForServer(feobj.HardwareInformation, null), out file, out version) == true)
                    {
                        // The overload's return value is not checked. Its failures are logged and
                        // reported there, and this method still returns true.
                        updateFieldName(feobj, file, version);
                    }

                    return true;
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputUploadEventLog
                    (
                        BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CannotUpdateFieldName", ipaddress, macaddress, evstat.GetStatus()), ex.Message),
                        false
                    );

                    return false;
                }
                finally
                {
                    evstat.SetStatus(EventStatus.UpStatus.PreUpdating);
                }
            }
            /// <summary>
            /// Applies a field-name package. vpuFieldName holds the version last applied; a
            /// matching version skips the device write and logs Cancel, but Success is still
            /// reported to the server. It returns false when SetFieldName fails, after
            /// ResponseError_1003 has been reported, or when any other exception is thrown.
            /// </summary>
            private bool updateFieldName(FEObject feobj, string file, string version)
            {
                string tempFolder = null;

                try
                {
                    if (vpuFieldName != version)
                    {
                        tempFolder = ICVUtility.TempManager.GetUniqTempFolder(Path.Combine(ICVUtility.TempManager.GetTempPath(), "BES\\Up"));

                        MGZip.Decompress(file, tempFolder);

                        // Only the first *.fld file is used. If the archive contains none, nothing
                        // is sent to the device, yet Success is still reported.
                        string[] fieldFile = Directory.GetFiles(tempFolder, "*.fld");

                        if (fieldFile != null && fieldFile.Length > 0)
                        {
                            FESDK.ResultCode fesdk_res = feobj.VPUControl.GetConfigInterface().SetFieldName(fieldFile[0]);

                            if (fesdk_res != FESDK.ResultCode.Success)
                            {
                                CompleteVersionUpdate(new UploadUpdateArgsOfFieldNameForServer(feobj.HardwareInformation, file, version, ULErrorID.ResponseError_1003));

                                throw new Exception(string.Format("** SetFieldName({0}) res={1}", fieldFile[0], fesdk_res));
                            }

                            LogForUpdateRecorder.OutputEventLog
                            (
                                0,
                                BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CanUpdateFieldName", ipaddress, macaddress, evstat.GetStatus()),
                                true
                            );
                        }
                    }
                    else
                    {
                        BERemote.OutputUpdateLog(ICVResource.GetString("<RES>BERemoteClass_MngDB.UpdateUpload.FieldName"), feobj.HardwareInformation, null, null, ULErrorID.Cancel, true, false);
                    }

                    updateOfficerInfo(ref feobj);

                    CompleteVersionUpdate(new UploadUpdateArgsOfFieldNameForServer(feobj.HardwareInformation, file, version, ULErrorID.Success));

                    vpuFieldName = version;

                    return true;
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputUploadEventLog
                    (
                        BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception", ipaddress, macaddress, evstat.GetStatus()), ex.Message),
                        false
                    );

                    return false;
                }
                finally
                {
                    // The temp folder is removed on every exit; tempFolder is still null when the
                    // version matched.
                    ICVUtility.DirFileUtil.DeleteDirectory(tempFolder);
                }
            }
            /// <summary>
            /// Needs the VPUFirmwareUpdating status; if that is refused, it returns false without
            /// resetting the status. Errors while handling the package are caught by the inner
            /// catch, so a failed SendFileToVpu is reported as ResponseError_1003 and logged, but
            /// the method still returns true. The outer catch returns false only for exceptions
            /// outside that block, such as one from VersionUpdate.
            /// </summary>
            private bool UpdateFirmware(FEObject feobj)
            {
                if (evstat.SetStatus(EventStatus.UpStatus.VPUFirmwareUpdating) == false)
                {
                    return false;
                }

                FESDK.ResultCode fRet = FESDK.ResultCode.Error;
                string file = null;
                string version = null;

                try
                {
                    if (evstat.IsUpdateOfficerInfo == true && ICVErrorID.BesErrorUtl.IsSuccess(feobj.UpdateHardwareInfo(null, null)) == false)
                    {
                        BesOutputLog.OutputUploadEventLog
                        (
                            BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception", ipaddress, macaddress, evstat.GetStatus()), "Cannot update officer information."),
                            false
                        );
                    }

                    if (VersionUpdate(new UploadUpdateArgsOfVPUFirmwareForServer(feobj.HardwareInformation, feobj.HardwareInformation.recorderVersion, 32), out file, out version) == true)
                    {
                        string tempFolder = null;

                        try
                        {
                            tempFolder = ICVUtility.TempManager.GetUniqTempFolder(Path.Combine(ICVUtility.TempManager.GetTempPath(), "BES\\Up"));

                            MGZip.Decompress(file, tempFolder);

                            // Hardware version "4.0" selects *.vu4, "2.5" selects *.vu3, and any
                            // other version selects *.vup.
                            string extenstion = (feobj.HardwareInformation.version == "4.0") ?
                                ".vu4" : ((feobj.HardwareInformation.version == "2.5") ?
                                ".vu3" : ".vup");

                            string[] vupFile = Directory.GetFiles(tempFolder, "*" + extenstion);

                            // With no matching file, nothing is sent or reported and vpuFirmUpdate
                            // keeps its previous value.
                            if (vupFile != null && vupFile.Length > 0)
                            {
                                // vpuFirmUpdate holds the version last handled. A matching version
                                // skips SendFileToVpu and logs Cancel, but DataTransfder_5 is
                                // still reported below.
                                if (vpuFirmUpdate != version)
                                {
                                    if ((fRet = feobj.VPUControl.GetConfigInterface().SendFileToVpu(vupFile[0], null)) != FESDK.ResultCode.Success)
                                    {
                                        CompleteVersionUpdate(new UploadUpdateArgsOfVPUFirmwareForServer(feobj.HardwareInformation, version, ULErrorID.ResponseError_1003));

                                        throw new Exception("");
                                    }

                                    LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CanUpdateFirmware", version, ipaddress, macaddress, evstat.GetStatus()), true);
                                }
                                else
                                {
                                    BERemote.OutputUpdateLog(ICVResource.GetString("<RES>BERemoteClass_MngDB.UpdateUpload.VPUFirmware"), feobj.HardwareInformation, null, null, ULErrorID.Cancel, true, false);
                                }

                                if (evstat.IsUpdateOfficerInfo == true && ICVErrorID.BesErrorUtl.IsSuccess(feobj.UpdateHardwareInfo(null, null)) == false)
                                {
                                    BesOutputLog.OutputUploadEventLog
                                    (
                                        BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception", ipaddress, macaddress, evstat.GetStatus()), "Cannot update officer information."),
                                        false
                                    );
                                }

                                CompleteVersionUpdate(new UploadUpdateArgsOfVPUFirmwareForServer(feobj.HardwareInformation, version, ULErrorID.DataTransfder_5));

                                vpuFirmUpdate = version;
                            }
                        }
                        catch (Exception ex)
                        {
                            BesOutputLog.OutputUploadEventLog
                            (
                                BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception", ipaddress, macaddress, evstat.GetStatus()), ex.Message),
                                false
                            );
                        }
                        finally
                        {
                            ICVUtility.DirFileUtil.DeleteDirectory(tempFolder);
                        }
                    }

                    return true;
                }
                catch
                {
                    // fRet stays Error unless a send succeeded; forcing Error here means the
                    // logged code is never the Success value.
                    if (fRet == FESDK.ResultCode.Success)
                    {
                        fRet = FESDK.ResultCode.Error;
                    }

                    LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CannotUpdateFirmware", version, ((int)fRet).ToString(), ipaddress, macaddress, evstat.GetStatus()), false);

                    return false;
                }
                finally
                {
                    // The finally also runs after both returns inside the try, so the status
                    // always goes back to PreUpdating once the try has been entered.
                    evstat.SetStatus(EventStatus.UpStatus.PreUpdating);
                }
            }
        }
    }
}
