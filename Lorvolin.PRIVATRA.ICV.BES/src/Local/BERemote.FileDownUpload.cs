/*
 * Routes server-side upload and update requests to the DB managers. FileDownUploadHandler reads
 * the args' notify, casts the args to the matching type and calls one handler. The log, trash and
 * contents handlers build a new manager for each step and switch on the transaction: start list,
 * start file, finish file, finish list, stop list or cancel file. They write the manager's result
 * back through the args' SetResult methods and log finishes and stops. VersionUpHandler and
 * CameraFirmwareHandler answer a version-up request with the package to send, and on a result step
 * they record and log the outcome. Any exception from a handler is caught here and written to the
 * upload event log, not passed to the caller.
 */
using System;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.Extend;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;

namespace Lorvolin.PRIVATRA.ICV.BES.Local
{
    /// <summary>
    /// Version that the update log shows for an SSD password update (a VPU config result that
    /// carries only the received password and no config version).
    /// </summary>
    internal static class SSDPasswordVersion
    {
        public const string Version = "SSDPassword";
    }

    internal partial class BERemote
    {
        #region upload,update handler

        /// <summary>
        /// Server side of every upload and update (FileUploadUpdateHandler): FE, VPU and BWC
        /// listeners, the auto add threads and the upload agents hand each request here. It is
        /// passed on by its notify to the DB manager of that kind, which fills in the answer.
        /// </summary>
        public static void FileDownUploadHandler(object sender, ref FileUploadUpdateArgs e)
        {
            try {
                if( e == null ) {
                    return;
                }
                // A notify with no case here returns with the args untouched. Each case casts the
                // args; if the object is of another type, the cast throws InvalidCastException,
                // which the catch below logs.
                switch( e.Notify ) {
                    case UploadUpdateNotify.RequestOfLogListForServer:
                        LogListHandler((UploadUpdateArgsOfLogListForServer)e);
                        break;
                    case UploadUpdateNotify.RequestOfTrashListForServer:
                        TrashListHandler((UploadUpdateArgsOfTrashListForServer)e);
                        break;
                    case UploadUpdateNotify.RequestOfContentsListForServer:
                        ContentsListHandler((UploadUpdateArgsOfContentsListForServer)e);
                        break;
                    case UploadUpdateNotify.RequestOfVPUFirmwareForServer:
                        // The ForServer notify is swapped for the plain notify, which is the one
                        // the update logs are written under.
                        VersionUpHandler((UploadUpdateArgsOfVersionUpForServer)e, SoftwareID.VPUFirmware, UploadUpdateNotify.RequestOfVPUFirmware);
                        break;
                    case UploadUpdateNotify.RequestOfVPUConfigForServer:
                        VersionUpHandler((UploadUpdateArgsOfVersionUpForServer)e, SoftwareID.VPUConfig, UploadUpdateNotify.RequestOfVPUConfig);
                        break;
                    case UploadUpdateNotify.RequestOfFEAppForServer:
                        VersionUpHandler((UploadUpdateArgsOfVersionUpForServer)e, SoftwareID.FE, UploadUpdateNotify.RequestOfFEApp);
                        break;
                    case UploadUpdateNotify.RequestOfCameraFirmwareForServer:
                        // Passed by ref because DBHardwareManager.CheckCameraInfo takes the args
                        // by ref; the other handlers get a cast reference.
                        CameraFirmwareHandler(ref e);
                        break;
                    case UploadUpdateNotify.RequestOfFieldNameForServer:
                        // These three pass SoftwareID.Nothing, so VersionUpHandler creates no
                        // manager: the request is logged and answered with the client's own
                        // version, and no result is recorded.
                        VersionUpHandler((UploadUpdateArgsOfVersionUpForServer)e, SoftwareID.Nothing, UploadUpdateNotify.RequestOfFieldName);
                        break;
                    case UploadUpdateNotify.RequestOfUserListForServer:
                        VersionUpHandler((UploadUpdateArgsOfVersionUpForServer)e, SoftwareID.Nothing, UploadUpdateNotify.RequestOfUserList);
                        break;
                    case UploadUpdateNotify.RequestOfUserPermissionListForServer:
                        VersionUpHandler((UploadUpdateArgsOfVersionUpForServer)e, SoftwareID.Nothing, UploadUpdateNotify.RequestOfUserPermissionList);
                        break;
                }
            } catch( Exception ex ) {
                BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList("<RES>BERemoteClass_MngDB.BERemote.Exception", ex.Message), false);
            }
        }

        /// <summary>
        /// Each call creates a new DBLogManager, so values such as SavePath come only from the call
        /// made in this same step.
        /// </summary>
        protected static void LogListHandler(UploadUpdateArgsOfLogListForServer args) {
            DBLogManager mng = new DBLogManager();
            ULErrorID err;
            switch( args.UploadUpdateTransaction ) {
                case UploadUpdateTrans.StartFileList:
                    err = mng.StartUploadList(args.Hardware, args.FileList, args.FileSizeList);
                    // The list start hands the save folder back to the client together with the
                    // result.
                    args.SetResultForStartingListofLogFile(err, mng.SavePath);
                    break;
                case UploadUpdateTrans.StartFile:
                    err = mng.StartUploadFile(args.Hardware, args.FileName, args.FileSize, args.Overwrite);
                    // SavePath and SaveFileName are copied into the args before the result setter
                    // runs.
                    args.SavePath = mng.SavePath;
                    args.SaveFileName = mng.SaveFileName;
                    args.SetResultForStartingLogFile(err);
                    break;
                case UploadUpdateTrans.FinishFile:
                    // The result set at InitForFinishingLogFile is the transfer's own result.
                    err = ULErrorUtl.IsSuccess(args.Result) ? mng.FinishUploadFile(args.Hardware, args.FileName, args.FileSize) : args.Result;
                    args.SetResultForFinishingLogFile(err);
                    OutputUploadFileLog(args.Notify, args.Hardware, args.FileName, args.FileSize, err);
                    break;
                case UploadUpdateTrans.FinishFileList:
                    err = mng.FinishUploadList(args.Hardware, args.FileList, args.FileSizeList);
                    args.SetResultForFinishingListofLogFile(err);
                    OutputUploadListLog(args.Notify, args.Hardware, err);
                    break;
                case UploadUpdateTrans.StopFileList:
                    err = mng.StopUploadList(args.Hardware, args.FileList, args.FileSizeList);
                    args.SetResultForStoppingListofLogFile(err);
                    // The log always records ERROR_UL_STOP for a stop; the manager's own result is
                    // only handed back to the client.
                    OutputUploadListLog(args.Notify, args.Hardware, ULErrorID.ERROR_UL_STOP);
                    break;
                case UploadUpdateTrans.CancelFile:
                    // Cancelling a log file does not touch the manager and always answers Success.
                    args.SetResultForCancelLogFile(ULErrorID.Success);
                    break;
            }
        }

        /// <summary>
        /// Same steps as LogListHandler, with DBTrashManager and the trash result setters.
        /// </summary>
        protected static void TrashListHandler(UploadUpdateArgsOfTrashListForServer args) {
            DBTrashManager mng = new DBTrashManager();
            ULErrorID err;
            switch( args.UploadUpdateTransaction ) {
                case UploadUpdateTrans.StartFileList:
                    err = mng.StartUploadList(args.Hardware, args.FileList, args.FileSizeList);
                    args.SetResultForStartingListofTrashFile(err, mng.SavePath);
                    break;
                case UploadUpdateTrans.StartFile:
                    err = mng.StartUploadFile(args.Hardware, args.FileName, args.FileSize, args.Overwrite);
                    args.SavePath = mng.SavePath;
                    args.SaveFileName = mng.SaveFileName;
                    args.SetResultForStartingTrashFile(err);
                    break;
                case UploadUpdateTrans.FinishFile:
                    // A failed transfer keeps its own result, and the manager is not called.
                    err = ULErrorUtl.IsSuccess(args.Result) ? mng.FinishUploadFile(args.Hardware, args.FileName, args.FileSize) : args.Result;
                    args.SetResultForFinishingTrashFile(err);
                    OutputUploadFileLog(args.Notify, args.Hardware, args.FileName, args.FileSize, err);
                    break;
                case UploadUpdateTrans.FinishFileList:
                    err = mng.FinishUploadList(args.Hardware, args.FileList, args.FileSizeList);
                    args.SetResultForFinishingListofTrashFile(err);
                    OutputUploadListLog(args.Notify, args.Hardware, err);
                    break;
                case UploadUpdateTrans.StopFileList:
                    err = mng.StopUploadList(args.Hardware, args.FileList, args.FileSizeList);
                    args.SetResultForStoppingListofTrashFile(err);
                    OutputUploadListLog(args.Notify, args.Hardware, ULErrorID.ERROR_UL_STOP);
                    break;
                case UploadUpdateTrans.CancelFile:
                    args.SetResultForCancelTrashFile(ULErrorID.Success);
                    break;
            }
        }

        protected static void ContentsListHandler(UploadUpdateArgsOfContentsListForServer args) {
            // The entity ID, user ID, save path and MP4 request ID were handed back at the list
            // start and come in again with every later step. The constructor trims a trailing
            // separator from the path.
            DBContentsManager mng = new DBContentsManager(args.EntityID, args.UserID, args.SavePath, args.MP4RequestID);
            ULErrorID err;
            switch( args.UploadUpdateTransaction ) {
                case UploadUpdateTrans.StartFileList:
                    err = mng.StartUploadList(args.Hardware, args.FileList, args.UniqueID, args.FileSizeList, args.DividedFlag);
                    args.SetResultForStartingListofContentsFile(err, mng.EntityID, mng.SavePath);
                    // A list start is logged only when it fails; a successful list is logged when
                    // it finishes or stops.
                    if( !ULErrorUtl.IsSuccess(err) ) {
                        OutputUploadListLog(args.Notify, args.Hardware, err);
                    }
                    break;
                case UploadUpdateTrans.StartFile:
                    long pos;
                    // pos is the length of the partial file already in the folder. For example, a
                    // 1000-byte file with 400 bytes saved gives pos 400, and capacity is checked
                    // for the remaining 600.
                    err = mng.StartUploadFile(args.FileName, args.FileSize, out pos);
                    args.SetResultForStartingContentsFile(err, pos);
                    break;
                case UploadUpdateTrans.FinishFile:
                    // A failed transfer is recorded on the file as an upload error.
                    err = mng.FinishUploadFile(args.FileName, args.UniqueID, args.FileSize,
                        ULErrorUtl.IsSuccess(args.Result) ? ContentsFileStatus.Complete : ContentsFileStatus.UploadError,
                        args.AddtoLibrarySource, args.OnlyUpload, args.DividedFlag);
                    // The manager is called even after a failed transfer so that it records
                    // UploadError, but the answer keeps the transfer's own failure.
                    err = ULErrorUtl.IsSuccess(args.Result) ? err : args.Result;
                    args.SetResultForFinishingContentsFile(err);
                    OutputUploadFileLog(args.Notify, args.Hardware, args.FileName, args.FileSize, err);
                    break;
                case UploadUpdateTrans.FinishFileList:
                    ULErrorID errIC;
                    // IntegrityCheckObject is cast with "as", so an object that is not an
                    // IIntegrityChecker reaches the manager as null. errIC is the separate
                    // integrity result, handed back beside err.
                    err = mng.FinishUploadList(args.Hardware, args.FileList, args.UniqueID, args.DummyUniqueID, args.FileSizeList,
                        args.AddtoLibrarySource, args.OnlyUpload, args.DividedFlag, args.IntegrityCheckObject as IIntegrityChecker, out errIC, args.RetryCtrl);
                    args.SetResultForFinishingListofContentsFile(err, errIC);
                    OutputUploadListLog(args.Notify, args.Hardware, err);
                    break;
                case UploadUpdateTrans.StopFileList:
                    err = mng.StopUploadList();
                    args.SetResultForStoppingListofContentsFile(err);
                    OutputUploadListLog(args.Notify, args.Hardware, ULErrorID.ERROR_UL_STOP);
                    break;
                case UploadUpdateTrans.CancelFile:
                    // Unlike log and trash files, a contents cancel is answered with the manager's
                    // own result.
                    args.SetResultForCancelContentsFile(mng.CancelUploadFile(args.FileName, args.UniqueID));
                    break;
            }
        }

        /// <summary>
        /// A version-up request is answered with the released package of the device's software
        /// (DBHardwareManager); its result is recorded and logged.
        /// </summary>
        protected static void VersionUpHandler(UploadUpdateArgsOfVersionUpForServer args, SoftwareID softID, UploadUpdateNotify logNotify) {
            // Without hardware info the request returns with no answer set.
            if( !args.Hardware.HasValue ) {
                return;
            }
            // SoftwareID.Nothing means there is no package to look up, so no manager is made.
            DBHardwareManager man = (SoftwareID.Nothing == softID) ? null :
                new DBHardwareManager(softID, args.Hardware.Value, args.Version);
            if( UploadUpdateTrans.RequestVersionUpModule == args.UploadUpdateTransaction ) {
                string file = null;
                string ver = null;
                // A file and a version are offered only when the manager's hardware check
                // succeeds.
                if( man != null && ULErrorUtl.IsSuccess(man.CheckHardwareInfo()) ) {
                    file = man.UpdateFile;
                    // The package version is used only when there is a file to send.
                    ver = string.IsNullOrEmpty(file) ? null : man.Version;
                }
                OutputStartUpdateLog(logNotify, args.Hardware, args.Version, ver);
                // With no file, the answer repeats the client's version. For example, a client at
                // "1.2" with no package gets SetUpdateData(null, "1.2").
                args.SetUpdateData(file, string.IsNullOrEmpty(file) ? args.Version : ver);
            } else if( UploadUpdateTrans.ResultUpdate == args.UploadUpdateTransaction ) {
                // The finish is logged before the null check, so field name and user list results
                // are logged even though they are not recorded.
                OutputFinishUpdateLog(logNotify, args.Hardware, args.Version, args.UpdateResult);
                if( man == null ) {
                    return;
                }
                man.UpdateResult(args.UpdateResult, false);
                // A result with SSDPwRcv set and no version is an SSD password update, and it is
                // written with the SSD password log.
                if( args.SSDPwRcv && string.IsNullOrEmpty(args.Version) ) {
                    OutputSSDPwUpdateResultExceptUpdating(man, args.UpdateResult, (int)args.UpdateResult);
                } else {
                    OutputUpdateResultExceptUpdating(man, args.UpdateResult, (int)args.UpdateResult);
                }
            }
        }

        /// <summary>
        /// Camera firmware: DBHardwareManager lists the packages for the cameras of the request
        /// (UpdateFirmInfo); each camera's result is recorded under its own software ID.
        /// </summary>
        protected static void CameraFirmwareHandler(ref FileUploadUpdateArgs e) {
            // A wrong args type throws here, and FileDownUploadHandler catches and logs it.
            UploadUpdateArgsOfCameraFirmwareForServer args = (UploadUpdateArgsOfCameraFirmwareForServer)e;
            if( !args.Hardware.HasValue ) {
                return;
            }
            DBHardwareManager man = new DBHardwareManager(SoftwareID.CameraFirmwareAll, args.Hardware.Value, args.Version);
            if( UploadUpdateTrans.RequestVersionUpModule == args.UploadUpdateTransaction ) {
                // CheckCameraInfo fills the args' UpdateFirmInfo with the packages for the
                // request's cameras.
                man.CheckCameraInfo(ref e);
                OutputStartUpdateLog(UploadUpdateNotify.RequestOfCameraFirmware, args.Hardware, args.Version,
                    args.UpdateFirmInfo.Count > 0 ? args.UpdateFirmInfo[0].CameraVersion : null);
            } else if( UploadUpdateTrans.ResultUpdate == args.UploadUpdateTransaction ) {
                // Each camera's result is recorded and logged under that camera's own software ID
                // and version.
                foreach( CameraFirmwareResult result in args.camUpdaterRslt ) {
                    man.UpdateResultEx((SoftwareID)result.CameraSoftwareID, result.CameraVersion, result.Result, false);
                    OutputFinishUpdateLog(UploadUpdateNotify.RequestOfCameraFirmware, args.Hardware, result.CameraVersion, result.Result);
                    OutputUpdateResultExceptUpdatingEx(man, (SoftwareID)result.CameraSoftwareID, result.CameraVersion, result.Result, (int)result.Result, false);
                }
            }
        }

        #endregion
    }
}
