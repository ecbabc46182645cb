/*
 * Owns and sequences the backend's remoting sub-objects for FE, VPU and BWC, together with an
 * XML-to-database module, a scan receiver and an upload detector. Init builds them in a fixed
 * order from the server network settings and tears down the partial set if any step fails. Start
 * runs Init, loads the allowed IP address ranges from the database, resets flags on VPU and BWC
 * machine records, starts each sub-object and then arms a 60-second timer. On each tick the timer
 * re-reads the ranges and restarts only the sub-objects whose list changed. Start, Stop, Dispose
 * and the timer tick all take objLock. The static helpers turn upload and update results into
 * event log entries.
 */
using System;
using System.Collections.Generic;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Extend;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Utility;
using Lorvolin.PRIVATRA.ICV.BES.License;
using System.Timers;

namespace Lorvolin.PRIVATRA.ICV.BES.Local
{
    internal partial class BERemote : BesDisposable {

        #region Initialize & Stop

        /// <summary>
        /// Creates the sub-objects but does not start them. It returns ErrorGenericBusy if the FE,
        /// VPU, BWC or XML objects already exist, and Start relies on that. Any failure inside the
        /// try block is turned into ErrorGenericCreate after the objects built so far are released.
        /// </summary>
        public BesErrorID Init() {
            ThrowDisposeExcept();

            // LogInCheck returns true as written, so this branch is not taken by the code shown.
            if( !LogInCheck() ) {
                return BesErrorID.ErrorGenericStandby;
            }

            // Only these four fields are checked here. The scan receiver and the upload detector
            // are replaced without a busy check.
            if( remoteFE != null ) {
                return BesErrorID.ErrorGenericBusy;
            }

            if( remoteVPU != null ) {
                return BesErrorID.ErrorGenericBusy;
            }

            if( remoteBWC != null ) {
                return BesErrorID.ErrorGenericBusy;
            }

            if( addDataToDB != null ) {
                return BesErrorID.ErrorGenericBusy;
            }

            ISettingsManager sm = null;
            try {
                // Delete past information
                DBHardwareManager.ClearMachineInfoAll(MachineType.FrontEndStream);
                DBHardwareManager.ClearMachineInfoAll(MachineType.VPUStream);

                // Load Settings
                DBErrorInfo errorInfo;
                ServerNetworkSetting NetworkSetting = new ServerNetworkSetting();
                // The settings manager is released in the finally block on every path, including
                // the successful return.
                sm = CreateBaseInstance.CreateSettingsManager(true);

                // A thrown exception here lands in the catch below, which logs its message and
                // returns ErrorGenericCreate.
                if( !BesErrorUtl.IsSuccess(sm.GetServerNetworkSetting(out NetworkSetting, out errorInfo)) ) {
                    throw new Exception(ConvertErr.GetErrMessage("Cannot get server network setting", errorInfo, false));
                }
                bool authInfo = BESRemoteUpdateBase.SetupNetworkConnectAuthInfo();
                // The log entry's success flag is the auth result itself, so a failure is logged
                // as an error before the throw.
                BesOutputLog.OutputUploadEventLog(string.Format("[AUTH] BERemoteClass-Init() : SetupNetworkConnectAuthInfo()={0}", authInfo), authInfo);
                if(!authInfo) {
                    throw new Exception("Cannot get Network Connection Authentication Infomation.");
                }

                // Remoting Object
                remoteFE = new BERemoteFE();
                // The FE object takes the broadcast port, search wait and idle period, upload
                // port, both buffer sizes and the file transfer handler. Any non-success result
                // aborts Init.
                if( !BesErrorUtl.IsSuccess(remoteFE.Init(
                    NetworkSetting.broadCastPort.Value, NetworkSetting.feSearchWait, NetworkSetting.feSearchIdlePeriod,
                    NetworkSetting.feUpPort.Value,
                    NetworkSetting.besReceiveBufferSize, NetworkSetting.besAppBufferSize, FileDownUploadHandler)) ) {
                    throw new Exception("Cannot initialize for FE");
                }

                remoteVPU = new BERemoteVPU();
                // VPU and BWC both receive remoteHandler, which accepts every request by returning
                // true.
                if( !BesErrorUtl.IsSuccess(remoteVPU.Init(
                    NetworkSetting.strmBeCtrlPort.Value, remoteHandler, FileDownUploadHandler)) ) {
                    throw new Exception("Cannot initialize for VPU");
                }

                remoteBWC = new BERemoteBwc();
                if (!BesErrorUtl.IsSuccess(remoteBWC.Init(remoteHandler, FileDownUploadHandler))) {
                    throw new Exception("Cannot initialize for BWC");
                }

                // The XML module is started here, unlike the remoting objects, so the cleanup
                // below stops it instead of disposing it.
                addDataToDB = AddXMLDataToDB.CreateInterface();
                if( !BesErrorUtl.IsSuccess(addDataToDB.Start()) ) {
                    throw new Exception("Cannot start the module for adding xml data.");
                }

                remoteScan = new BERemoteScan();
                // The scan receiver gets separate ports for FE and for recorder traffic.
                if( !BesErrorUtl.IsSuccess(remoteScan.Init(
                    NetworkSetting.beScanPortForFE.Value, NetworkSetting.beScanPortForRecorder.Value)) ) {
                    throw new Exception("Cannot initialize for BEScan");
                }

                // The detector is only constructed here. remoteStart is what starts it.
                uploadDetector = new BESUploadDetector();

                return BesErrorID.ErrorSuccess;
            } catch( Exception ex ) {
                BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList("<RES>BERemoteClass_MngDB.BERemote.InitFail", ex.Message), false);
                // Cleanup runs in creation order. Remoting objects are disposed, the other three
                // are stopped, and every field is set back to null so a later Init is not reported
                // as busy.
                if( remoteFE != null ) {
                    remoteFE.Dispose();
                    remoteFE = null;
                }

                if( remoteVPU != null ) {
                    remoteVPU.Dispose();
                    remoteVPU = null;
                }

                if( remoteBWC != null ) {
                    remoteBWC.Dispose();
                    remoteBWC = null;
                }

                if( addDataToDB != null ) {
                    addDataToDB.Stop();
                    addDataToDB = null;
                }

                if( remoteScan != null ) {
                    remoteScan.Stop();
                    remoteScan = null;
                }

                if( uploadDetector != null ) {
                    uploadDetector.Stop();
                    uploadDetector = null;
                }

                return BesErrorID.ErrorGenericCreate;
            } finally {
                if( sm != null ) {
                    sm.Dispose();
                    sm = null;
                }
            }
        }

        protected bool LogInCheck() {
            return true;
        }

        #endregion


        #region add .NET Remoting IP address rage

        /// <summary>
        /// Runs on each timer tick while objLock is held. A cleared list makes the next tick see a
        /// change and retry the restart: if the database holds 2 FE ranges and ipListFE was cleared
        /// to 0 entries, the counts differ and updateFE becomes true again. Exceptions are logged
        /// and go no further.
        /// </summary>
        protected void UpdateIPRange() {

            try {
                bool updateFE, updateVPU, updateBWC;
                // All three lists are refreshed and logged before any restart is attempted. A
                // failed restart clears its own list and every later list that was to be restarted.
                UpdateIPrange(out updateFE, out updateVPU, out updateBWC);


                if (updateFE) {
                    // FE restarts its broadcast with the new list, while VPU and BWC use ReStart.
                    if (!BesErrorUtl.IsSuccess(remoteFE.ReStartBroadCast(ipListFE))) {
                        ipListFE.Clear();
                        if (updateVPU) {
                            ipListVPU.Clear();
                        }
                        if (updateBWC) {
                            ipListBWC.Clear();
                        }
                        throw new Exception("Cannot restart the process of remoting FE.");
                    }
                }

                if (updateVPU) {
                    if (!BesErrorUtl.IsSuccess(remoteVPU.ReStart(ipListVPU))) {
                        ipListVPU.Clear();
                        if (updateBWC) {
                            ipListBWC.Clear();
                        }
                        throw new Exception("Cannot restart the process of remoting vpu.");
                    }
                }

                if (updateBWC) {
                    if (!BesErrorUtl.IsSuccess(remoteBWC.ReStart(ipListBWC))) {
                        ipListBWC.Clear();
                        throw new Exception("Cannot restart the process of remoting BWC.");
                    }
                }

            } catch( Exception ex ) {
                BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList("<RES>BERemoteClass_MngDB.BERemote.Exception", ex.Message), false);
            }
        }

        /// <summary>
        /// Runs the FE, VPU and BWC checks every time, in that order, so each list is refreshed
        /// even when an earlier one changed.
        /// </summary>
        protected void UpdateIPrange(out bool updateFE, out bool updateVPU, out bool updateBWC) {
            UpdateIPrangeFE(out updateFE);
            UpdateIPrangeVPU(out updateVPU);
            UpdateIPrangeBWC(out updateBWC);
        }

        /// <summary>
        /// Compares the stored FE list with the database list by count, then pair by pair with
        /// IsSame in order. The same ranges in a different order therefore count as a change. The
        /// field is replaced with the fresh list whether or not anything changed.
        /// </summary>
        protected void UpdateIPrangeFE(out bool updateFE) {
            updateFE = false;
            lock( ipListFE ) {
                List<IPAddressRange> newRange;
                DBServerSettingManager.GetIPAddrRange(IPMachineType.FE, out newRange);

                if( ipListFE.Count != newRange.Count ) {
                    updateFE = true;
                } else {
                    for( int i = 0; i < ipListFE.Count; i++ ) {
                        if( !ipListFE[i].IsSame(newRange[i]) ) {
                            updateFE = true;
                            break;
                        }
                    }
                }
                ipListFE = newRange;

                if( updateFE ) {
                    // The first slot holds the resource key and each following slot holds one
                    // range as "Start-End". With two ranges the array has 3 entries.
                    string[] lists = new string[1 + (ipListFE == null ? 0 : ipListFE.Count)];
                    lists[0] = "<RES>BERemoteClass_MngDB.BERemote.UpdateIPAddressForFE";

                    if( ipListFE != null ) {
                        for( int i = 0; i < ipListFE.Count; i++ ) {
                            lists[1 + i] = ipListFE[i].Start + "-" + ipListFE[i].End;
                        }
                    }

                    // A change of ranges is logged as a success entry, not as an error.
                    BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList(lists), true);
                }
            }
        }

        /// <summary>
        /// Works the same way as the FE check, using the VPU machine type and ipListVPU.
        /// </summary>
        protected void UpdateIPrangeVPU(out bool updateVPU) {
            updateVPU = false;
            lock( ipListVPU ) {
                List<IPAddressRange> newRange;
                DBServerSettingManager.GetIPAddrRange(IPMachineType.VPU, out newRange);

                if( ipListVPU.Count != newRange.Count ) {
                    updateVPU = true;
                } else {
                    for( int i = 0; i < ipListVPU.Count; i++ ) {
                        if( !ipListVPU[i].IsSame(newRange[i]) ) {
                            updateVPU = true;
                            break;
                        }
                    }
                }
                ipListVPU = newRange;

                if( updateVPU ) {
                    string[] lists = new string[1 + (ipListVPU == null ? 0 : ipListVPU.Count)];
                    lists[0] = "<RES>BERemoteClass_MngDB.BERemote.UpdateIPAddressForVPU";

                    if( ipListVPU != null ) {
                        for( int i = 0; i < ipListVPU.Count; i++ ) {
                            lists[1 + i] = ipListVPU[i].Start + "-" + ipListVPU[i].End;
                        }
                    }

                    BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList(lists), true);
                }
            }
        }

        /// <summary>
        /// Works the same way as the FE check, but reads the ranges stored under IPMachineType.BWC2
        /// into ipListBWC.
        /// </summary>
        protected void UpdateIPrangeBWC(out bool updateBWC) {
            updateBWC = false;
            lock (ipListBWC) {
                List<IPAddressRange> newRange;
                DBServerSettingManager.GetIPAddrRange(IPMachineType.BWC2, out newRange);

                if (ipListBWC.Count != newRange.Count) {
                    updateBWC = true;
                } else {
                    for (int i = 0; i < ipListBWC.Count; i++) {
                        if (!ipListBWC[i].IsSame(newRange[i])) {
                            updateBWC = true;
                            break;
                        }
                    }
                }
                ipListBWC = newRange;

                if (updateBWC) {
                    string[] lists = new string[1 + (ipListBWC == null ? 0 : ipListBWC.Count)];
                    lists[0] = "<RES>BERemoteClass_MngDB.BERemote.UpdateIPAddressForBWC";

                    if (ipListBWC != null) {
                        for (int i = 0; i < ipListBWC.Count; i++) {
                            lists[1 + i] = ipListBWC[i].Start + "-" + ipListBWC[i].End;
                        }
                    }

                    BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList(lists), true);
                }
            }
        }

        #endregion


        #region output upload,update log

        /// <summary>
        /// Passes -1 as the size.
        /// </summary>
        protected static void OutputUploadFileLog(UploadUpdateNotify notify, HardwareInfo? info, string file, ULErrorID err) {
            OutputUploadFileLog(notify, info, file, -1, err);
        }

        /// <summary>
        /// Writes an access-rule log entry for the file only when a contents, log or trash list
        /// request failed. Success, other notifications and a missing hardware value write nothing,
        /// and any exception is swallowed.
        /// </summary>
        protected static void OutputUploadFileLog(UploadUpdateNotify notify, HardwareInfo? info, string file, long size, ULErrorID err) {
            try {

                if( !info.HasValue ) {
                    return;
                }

                if( UploadUpdateNotify.RequestOfContentsListForServer == notify ) {
                    if( !ULErrorUtl.IsSuccess(err) ) {
                        // ADD:20150916 Access Permit Deny log(ICV CR865)
                        PermitChk.OutLog_AccessRules(file, null);
                    }
                } else if( UploadUpdateNotify.RequestOfLogListForServer == notify ) {
                    if( !ULErrorUtl.IsSuccess(err) ) {
                        // ADD:20150916 Access Permit Deny log(ICV CR865)
                        PermitChk.OutLog_AccessRules(file, null);
                    }
                } else if( UploadUpdateNotify.RequestOfTrashListForServer == notify ) {
                    if( !ULErrorUtl.IsSuccess(err) ) {
                        // ADD:20150916 Access Permit Deny log(ICV CR865)
                        PermitChk.OutLog_AccessRules(file, null);
                    }
                }
            } catch { }
        }

        /// <summary>
        /// Chooses a success or failure resource key for contents, log or trash list uploads. Name
        /// and MAC address are always passed; on failure the error code is appended as its ushort
        /// number. Other notifications return without logging.
        /// </summary>
        protected static void OutputUploadListLog(UploadUpdateNotify notify, HardwareInfo? info, ULErrorID err) {
            try {
                if( !info.HasValue ) {
                    return;
                }

                string key;
                string[] pars;

                if( UploadUpdateNotify.RequestOfContentsListForServer == notify ) {
                    if( ULErrorUtl.IsSuccess(err) ) {
                        key = "<RES>BERemoteClass_MngDB.ContentsListUpload.CanUploadContentsList";
                        pars = new string[] { info.Value.name, info.Value.macaddress };
                    } else {
                        key = "<RES>BERemoteClass_MngDB.ContentsListUpload.CannotUploadContentsList";
                        pars = new string[] { info.Value.name, info.Value.macaddress, ((ushort)err).ToString() };
                    }
                } else if( UploadUpdateNotify.RequestOfLogListForServer == notify ) {
                    if( ULErrorUtl.IsSuccess(err) ) {
                        key = "<RES>BERemoteClass_MngDB.LogListUpload.CanUploadLogList";
                        pars = new string[] { info.Value.name, info.Value.macaddress };
                    } else {
                        key = "<RES>BERemoteClass_MngDB.LogListUpload.CannotUploadLogList";
                        pars = new string[] { info.Value.name, info.Value.macaddress, ((ushort)err).ToString() };
                    }
                } else if( UploadUpdateNotify.RequestOfTrashListForServer == notify ) {
                    if( ULErrorUtl.IsSuccess(err) ) {
                        key = "<RES>BERemoteClass_MngDB.TrashListUpload.CanUploadTrashList";
                        pars = new string[] { info.Value.name, info.Value.macaddress };
                    } else {
                        key = "<RES>BERemoteClass_MngDB.TrashListUpload.CannotUploadTrashList";
                        pars = new string[] { info.Value.name, info.Value.macaddress, ((ushort)err).ToString() };
                    }
                } else {
                    return;
                }

                // The entry's success flag follows err, so failed uploads are logged as errors.
                BesOutputLog.OutputUploadEventLog(BesOutputLog.StringFormat(key, pars), ULErrorUtl.IsSuccess(err));
            } catch { }
        }

        /// <summary>
        /// A busy reply (ErrorUpdateOrDownloading) while the hardware still reports an update in
        /// progress writes no result. Every other outcome is logged with the manager's software and
        /// version.
        /// </summary>
        protected static void OutputUpdateResultExceptUpdating(DBHardwareManager hdMng, ULErrorID result, int? eID) {
            if( hdMng == null ) {
                return;
            }
            if( ULErrorID.ErrorUpdateOrDownloading == result && hdMng.IsUpdating() ) {
                return;
            }
            OutputUpdateResult(hdMng.Hardware.name, hdMng.Software, hdMng.Version, ULErrorUtl.IsSuccess(result), eID);
        }

        /// <summary>
        /// Logs with the SSD password version instead of the hardware's version and has no
        /// in-progress check.
        /// </summary>
        protected static void OutputSSDPwUpdateResultExceptUpdating(DBHardwareManager hdMng, ULErrorID result, int? eID) {
            if( hdMng == null ) {
                return;
            }
            OutputUpdateResult(hdMng.Hardware.name, hdMng.Software, SSDPasswordVersion.Version, ULErrorUtl.IsSuccess(result), eID);
        }

        /// <summary>
        /// Works like OutputUpdateResultExceptUpdating, but checks the in-progress state for the
        /// given software ID. force set to true logs the result even during a busy reply.
        /// </summary>
        protected static void OutputUpdateResultExceptUpdatingEx(DBHardwareManager hdMng, SoftwareID softID, string version, ULErrorID result, int? eID, bool force) {
            if( hdMng == null ) {
                return;
            }
            if( !force && ULErrorID.ErrorUpdateOrDownloading == result && hdMng.IsUpdatingEx(softID) ) {
                return;
            }
            OutputUpdateResult(hdMng.Hardware.name, softID, version, ULErrorUtl.IsSuccess(result), eID);
        }

        protected static void OutputUpdateResult(string name, SoftwareID id, string version, bool success, int? eID) {
            // An empty or null version writes no result entry at all.
            if( string.IsNullOrEmpty(version) ) {
                return;
            }

            BesOutputLog.OutputUpdateResult(name, id, version, success, eID);
        }

        /// <summary>
        /// Maps six update notifications to their localized labels and logs the start phase with
        /// success true. Any other notification, or a missing hardware value, logs nothing.
        /// </summary>
        protected static void OutputStartUpdateLog(UploadUpdateNotify notify, HardwareInfo? info, string version, string newverison) {
            try {

                if( !info.HasValue ) {
                    return;
                }

                if( UploadUpdateNotify.RequestOfFieldName == notify ) {
                    OutputUpdateLog(ICVResource.GetString("<RES>BERemoteClass_MngDB.UpdateUpload.FieldName"), info.Value, version, newverison, ULErrorID.Success, true, false);
                } else if( UploadUpdateNotify.RequestOfVPUFirmware == notify ) {
                    OutputUpdateLog(ICVResource.GetString("<RES>BERemoteClass_MngDB.UpdateUpload.VPUFirmware"), info.Value, version, newverison, ULErrorID.Success, true, false);
                } else if( UploadUpdateNotify.RequestOfVPUConfig == notify ) {
                    OutputUpdateLog(ICVResource.GetString("<RES>BERemoteClass_MngDB.UpdateUpload.VPUConfig"), info.Value, version, newverison, ULErrorID.Success, true, false);
                } else if( UploadUpdateNotify.RequestOfFEApp == notify ) {
                    OutputUpdateLog(ICVResource.GetString("<RES>BERemoteClass_MngDB.UpdateUpload.FEApp"), info.Value, version, newverison, ULErrorID.Success, true, false);
                } else if( UploadUpdateNotify.RequestOfUserList == notify ) {
                    OutputUpdateLog(ICVResource.GetString("<RES>BERemoteClass_MngDB.UpdateUpload.UserList"), info.Value, version, newverison, ULErrorID.Success, true, false);
                } else if( UploadUpdateNotify.RequestOfCameraFirmware == notify ) {
                    OutputUpdateLog(ICVResource.GetString("<RES>BERemoteClass_MngDB.UpdateUpload.CameraFirmware"), info.Value, version, newverison, ULErrorID.Success, true, false);
                }
            } catch { }
        }

        /// <summary>
        /// Logs the finish phase with no old version. The success flag is derived from err, so a
        /// failed update is logged as an error.
        /// </summary>
        protected static void OutputFinishUpdateLog(UploadUpdateNotify notify, HardwareInfo? info, string newverison, ULErrorID err) {
            try {

                if( !info.HasValue ) {
                    return;
                }

                if( UploadUpdateNotify.RequestOfFieldName == notify ) {
                    OutputUpdateLog(ICVResource.GetString("<RES>BERemoteClass_MngDB.UpdateUpload.FieldName"), info.Value, null, newverison, err, ULErrorUtl.IsSuccess(err), true);
                } else if( UploadUpdateNotify.RequestOfVPUFirmware == notify ) {
                    OutputUpdateLog(ICVResource.GetString("<RES>BERemoteClass_MngDB.UpdateUpload.VPUFirmware"), info.Value, null, newverison, err, ULErrorUtl.IsSuccess(err), true);
                } else if( UploadUpdateNotify.RequestOfVPUConfig == notify ) {
                    OutputUpdateLog(ICVResource.GetString("<RES>BERemoteClass_MngDB.UpdateUpload.VPUConfig"), info.Value, null, newverison, err, ULErrorUtl.IsSuccess(err), true);
                } else if( UploadUpdateNotify.RequestOfFEApp == notify ) {
                    OutputUpdateLog(ICVResource.GetString("<RES>BERemoteClass_MngDB.UpdateUpload.FEApp"), info.Value, null, newverison, err, ULErrorUtl.IsSuccess(err), true);
                } else if( UploadUpdateNotify.RequestOfUserList == notify ) {
                    OutputUpdateLog(ICVResource.GetString("<RES>BERemoteClass_MngDB.UpdateUpload.UserList"), info.Value, null, newverison, err, ULErrorUtl.IsSuccess(err), true);
                } else if( UploadUpdateNotify.RequestOfCameraFirmware == notify ) {
                    OutputUpdateLog(ICVResource.GetString("<RES>BERemoteClass_MngDB.UpdateUpload.CameraFirmware"), info.Value, null, newverison, err, ULErrorUtl.IsSuccess(err), true);
                }
            } catch { }
        }

        /// <summary>
        /// Start phase: a non-empty new version gives a StartUpdating entry with the old and new
        /// versions, and an empty one gives NoNeedUpdating. Finish phase: an empty new version
        /// writes nothing; otherwise the entry carries the error code as a ushort.
        /// </summary>
        public static void OutputUpdateLog(string update, HardwareInfo info, string version, string newverison, ULErrorID err, bool success, bool finish) {
            string key;
            string[] pars;
            if( !finish ) {
                if( !string.IsNullOrEmpty(newverison) ) {
                    key = "<RES>BERemoteClass_MngDB.UpdateUpload.StartUpdating";
                    pars = new string[] { update, version, newverison, info.name, info.macaddress };
                } else {
                    key = "<RES>BERemoteClass_MngDB.UpdateUpload.NoNeedUpdating";
                    pars = new string[] { update, info.name, info.macaddress };
                }

            } else {
                if( !string.IsNullOrEmpty(newverison) ) {
                    key = "<RES>BERemoteClass_MngDB.UpdateUpload.FinishUpdating";
                    pars = new string[] { update, newverison, info.name, info.macaddress, ((ushort)err).ToString() };

                } else {
                    return;
                }
            }

            BesOutputLog.OutputUploadEventLog(BesOutputLog.StringFormat(key, pars), success);
        }

        #endregion

        #region get status

        /// <summary>
        /// True when FE or VPU is active; BWC is not considered. For example, with remoteFE null
        /// and an active VPU this returns true.
        /// </summary>
        public bool IsActive {
            get {
                if( (remoteFE == null || !remoteFE.IsActive) &&
                    (remoteVPU == null || !remoteVPU.IsActive) ) {
                    return false;
                }
                return true;
            }
        }

        #endregion

        #region BesDisposable

        /// <summary>
        /// Stops the timer first, inside objLock, so no tick runs UpdateIPRange while the
        /// sub-objects are released. Each existing object is stopped, the remoting ones are also
        /// disposed, and all fields are nulled. Errors are swallowed and the result is always true.
        /// </summary>
        protected override bool Dispose(bool disposing) {
			try {
				lock (objLock) {
					StopDBCheckTimer();

					if (remoteFE != null) {
					    remoteFE.Stop();
						remoteFE.Dispose();
						remoteFE = null;
					}

					if (remoteVPU != null) {
					    remoteVPU.Stop();
						remoteVPU.Dispose();
						remoteVPU = null;
					}
					if (remoteBWC != null) {
					    remoteBWC.Stop();
						remoteBWC.Dispose();
						remoteBWC = null;
					}
					if (addDataToDB != null) {
					    addDataToDB.Stop();
						addDataToDB = null;
					}
					if (remoteScan != null) {
					    remoteScan.Stop();
						remoteScan = null;
					}
					if (uploadDetector != null) {
					    uploadDetector.Stop();
						uploadDetector = null;
					}
				}
			} catch { }

            return true;
        }

        /// <summary>
        /// Given to the VPU and BWC objects as their request callback. It accepts every request.
        /// </summary>
        public bool remoteHandler(Object sender, ref BERemoteArgs e) {
            try {
                return true;
            } catch {
                return false;
            }
        }

        /// <summary>
        /// The disposed check comes before the try, so on a disposed object its exception reaches
        /// the caller instead of becoming ErrorGenericCreate.
        /// </summary>
        public BesErrorID Start() {
            ThrowDisposeExcept();
            try {
                lock (objLock) {
                    // Any active FE, VPU or BWC object means startup already happened, so the call
                    // returns Busy without changing anything.
                    if( ( remoteFE != null && remoteFE.IsActive ) ||
                        ( remoteVPU != null && remoteVPU.IsActive ) ||
                        ( remoteBWC != null && remoteBWC.IsActive ) ) {
                        return BesErrorID.ErrorGenericBusy;
                    }

                    // Busy from Init means the sub-objects already exist, so startup goes on with
                    // them. Any other failure of Init is returned to the caller.
                    BesErrorID initResult = Init();
                    if( !BesErrorUtl.IsSuccess(initResult) && initResult != BesErrorID.ErrorGenericBusy ) {
                        return initResult;
                    }

                    bool updateFE, updateVPU, updateBWC;
                    // Loads the current lists before remoteStart hands them to the sub-objects.
                    // The change flags are not used here, and since the fields start empty, any
                    // stored range counts as a change.
                    UpdateIPrange(out updateFE, out updateVPU, out updateBWC);

                    // An empty search parameter is passed. For each VPU or BWC setting or firmware
                    // record, the process flag fields are reset. A failed change or a failed
                    // search is logged, but startup goes on.
                    IMachineManager mm = CreateBaseInstance.CreateMachineSetting(true);
                    MachineSearchParam param = new MachineSearchParam();
                    MachineSearchResult result = new MachineSearchResult();
                    DBErrorInfo errorInfo;
                    MachineChangeInfo changeParam = new MachineChangeInfo();
                    try {
                        if (BesErrorUtl.IsSuccess(mm.SearchMachine(param, out result, out errorInfo))
                            && result != null && result.info != null) {
                            foreach (MachineDetailInfo detail in result.info) {
                                if (detail.type == MachineType.VPUSetting ||
                                    detail.type == MachineType.VPUFirm ||
                                    detail.type == MachineType.BWCSetting ||
                                    detail.type == MachineType.BWCFirm)
                                {
                                    changeParam.reqInfo.machineID = detail.machineID;
                                    changeParam.optInfo.processFlagVTime = 0;
                                    changeParam.optInfo.delProcessFlag = 48;
                                    if (!BesErrorUtl.IsSuccess(mm.ChangeMachineInfo(changeParam, out errorInfo))) {
                                        BesOutputLog.OutputAddToLibEventLog(BesOutputLog.StringList("<RES>BERemoteClass.ErrorClearMachineResponseFlag", string.IsNullOrEmpty(errorInfo.err) ? string.Empty : errorInfo.err), false);
                                    }
                                }
                            }
                        } else {
                            BesOutputLog.OutputAddToLibEventLog(BesOutputLog.StringList("<RES>BERemoteClass.ErrorClearMachineResponseFlag", string.IsNullOrEmpty(errorInfo.err) ? string.Empty : errorInfo.err), false);
                        }

                        // Any failure inside remoteStart throws. Stop is then called under the
                        // same lock, which C# lock allows on the same thread, and
                        // ErrorGenericCreate is returned.
                        remoteStart();
                    } catch {
                        Stop();
                        return BesErrorID.ErrorGenericCreate;
                    } finally {
                        if (mm != null) {
                            mm.Dispose();
                            mm = null;
                        }
                    }
                    // The periodic range check is armed only after every sub-object has started.
                    StartDBCheckTimer();
                }

                return BesErrorID.ErrorSuccess;
            } catch {
                return BesErrorID.ErrorGenericCreate;
            }
        }

        /// <summary>
        /// Starts in this order: suppress controller, FE, VPU, BWC, scan receiver, scan info,
        /// upload detector. Any failed start throws an empty exception for Start to catch, leaving
        /// the later objects unstarted.
        /// </summary>
        protected void remoteStart() {
            // Initialize UploadSuppressController
            UploadSuppressController.Init();
            if( remoteFE != null && !BesErrorUtl.IsSuccess(remoteFE.Start(ipListFE)) ) {
                throw new System.Exception("");
            }
            if( remoteVPU != null && !BesErrorUtl.IsSuccess(remoteVPU.Start(ipListVPU)) ) {
                throw new System.Exception("");
            }
            if (remoteBWC != null) {
                // Without the wearable camera license the BWC object stays unstarted. A notice is
                // logged and startup continues.
                if (WearableCameraLicense.IsWearableCameraLicense()) {
                    if (!BesErrorUtl.IsSuccess(remoteBWC.Start(ipListBWC))) {
                        throw new System.Exception("");
                    }
                } else {
                    BesOutputLog.OutputUploadEventLog("<RES>BESExtendServerClass.Startup.WcamLicenseInvalid", true);
                }
            }
            if( remoteScan != null && !BesErrorUtl.IsSuccess(remoteScan.Start()) ) {
                throw new System.Exception("");
            }
            BEScanRecvInfo.Init();
            if( uploadDetector != null ) {
                uploadDetector.Start();
            }
        }

        /// <summary>
        /// Stops the timer before the disposed check, so even on a disposed object the timer is
        /// stopped before the exception is swallowed. The sub-objects are stopped but kept, so a
        /// later Start gets Busy from Init and starts the same instances. The XML module and upload
        /// detector are not stopped here.
        /// </summary>
        public void Stop() {
            try {
                lock (objLock) {
                    StopDBCheckTimer();
                    ThrowDisposeExcept();

                    if (remoteFE != null) {
                        remoteFE.Stop();
                    }
                    if (remoteVPU != null) {
                        remoteVPU.Stop();
                    }
                    if (remoteBWC != null) {
                        remoteBWC.Stop();
                    }
                    if (remoteScan != null) {
                        remoteScan.Stop();
                    }

                    // Resets the scan info, as remoteStart also does after starting the scan
                    // receiver.
                    BEScanRecvInfo.Init();
                }
            } catch {
            }
        }

        #endregion

        #region member

        /// <summary>
        /// Created by StartDBCheckTimer and set back to null by StopDBCheckTimer.
        /// </summary>
        protected Timer DBcheckTimer;
        /// <summary>
        /// Timer period in milliseconds: 60000 gives one range check per minute.
        /// </summary>
        protected int interval = 60000;
        /// <summary>
        /// The lists start empty, so the first refresh reports a change for every machine type that
        /// has stored ranges.
        /// </summary>
        protected List<IPAddressRange> ipListFE = new List<IPAddressRange>();
        protected List<IPAddressRange> ipListVPU = new List<IPAddressRange>();
        protected List<IPAddressRange> ipListBWC = new List<IPAddressRange>();

        /// <summary>
        /// Serializes Start, Stop, Dispose and the timer tick, so range restarts never overlap
        /// startup or shutdown.
        /// </summary>
        protected object objLock = new object();

        protected BERemoteFE remoteFE;
        protected BERemoteVPU remoteVPU;
        protected BERemoteBwc remoteBWC;
        protected AddXMLDataToDB.IAddXMLDataToDB addDataToDB;
        protected BERemoteScan remoteScan;
        protected BESUploadDetector uploadDetector;
        protected BESLicenseInfoManager licenseManager = BESLicenseInfoManager.Instance;

        /// <summary>
        /// Builds a new repeating timer on each call. System.Timers raises Elapsed on a thread-pool
        /// thread, and setting Enabled starts the countdown.
        /// </summary>
        protected void StartDBCheckTimer() {
            DBcheckTimer = new Timer();
            DBcheckTimer.AutoReset = true;
            DBcheckTimer.Elapsed += new ElapsedEventHandler(SetTimerHandler);

            DBcheckTimer.Interval = interval;
            DBcheckTimer.Enabled = true;
        }

        /// <summary>
        /// Disables, closes and disposes the timer and clears the field. Errors are ignored.
        /// </summary>
        protected void StopDBCheckTimer() {
            try {
                if (DBcheckTimer != null) {
                    DBcheckTimer.Enabled = false;
                    DBcheckTimer.Close();
                    DBcheckTimer.Dispose();
                    DBcheckTimer = null;
                }
            } catch { }
        }

        protected void SetTimerHandler(Object sender, ElapsedEventArgs e) {
            try {
				// Drops a tick that fires after the timer was disabled. If the field is already
				// null, the resulting exception is caught and the tick is skipped.
				if( ! DBcheckTimer.Enabled ) {
					return ;
				}
                lock (objLock) {
                    UpdateIPRange();
                }
            } catch { }
        }

        #endregion
    }


}
