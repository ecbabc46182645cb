/*
 * Implements the device mode changes among the Disconnect, Live, Archive, Upload, Officer,
 * Restore, Admin, Idle, Export and DVD modes as ChangeMode overrides. There is one method for each
 * pair of source and target mode, and each returns a ResultCode. Most moves send a PC_ mode name
 * through vpuControl.RequestCommand.UISetModePC and pass the device's answer back. Most moves into
 * Live first request PC_LIVE and then call StartLive. Moves from Live to another working mode stop
 * live first and restart it if the device refuses for any reason other than a timeout. Guards
 * refuse a move while recording, uploading, restoring, importing or DVD burning. Every move into
 * or out of Idle is logged and refused.
 */
using System.Threading;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// Use VPU19 after.
    /// </summary>
    class ChangeMode_V19 : ChangeMode
    {
        /// <summary>
        /// Hands vpu to the ChangeMode base constructor; this class keeps no state of its own, so
        /// every override works only through vpuControl and log.
        /// </summary>
        public ChangeMode_V19(IVpuControl vpu)
            :base(vpu)
        {
        }

        #region DisConnect
        /// <summary>
        /// A move to the same mode returns Success without contacting the device. This holds for
        /// every mode except Idle, where even IdleToIdle is refused.
        /// </summary>
        protected override ResultCode DisconnectToDisconnect()
        {
            return ResultCode.Success;
        }
        /// <summary>
        /// Unlike moves into Live from the other connected modes, this sends no PC_LIVE request
        /// first; StartLive alone is the whole transition and its result is returned.
        /// </summary>
        protected override ResultCode DisconnectToLive()
        {
            return vpuControl.StartLive();
        }
        /// <summary>
        /// Each remaining move out of Disconnect sends its PC_ target name directly, with no guard,
        /// and returns the device's result unchanged.
        /// </summary>
        protected override ResultCode DisconnectToArchive()
        {
            return vpuControl.RequestCommand.UISetModePC("PC_ARCHIVE");
        }
        protected override ResultCode DisconnectToUpload()
        {
            return vpuControl.RequestCommand.UISetModePC("PC_UPLOAD");
        }
        protected override ResultCode DisconnectToOfficer()
        {
            return vpuControl.RequestCommand.UISetModePC("PC_OFFICER");
        }
        protected override ResultCode DisconnectToRestore()
        {
            return vpuControl.RequestCommand.UISetModePC("PC_RESTORE");
        }
        protected override ResultCode DisconnectToAdmin()
        {
            return vpuControl.RequestCommand.UISetModePC("PC_ADMIN");
        }
        protected override ResultCode DisconnectToIdle()
        {
            // Idle is never reachable as a target: the move logs with no message and returns
            // CannotModeChange without touching the device.
            log.OutputErrLogging();
            return ResultCode.CannotModeChange;
        }
        protected override ResultCode DisconnectToExport()
        {
            // Export and DVD are reached through the same PC_UPLOAD request as Upload, so any
            // change to DisconnectToUpload changes all three.
            return DisconnectToUpload();
        }
        protected override ResultCode DisconnectToDVD()
        {
            return DisconnectToUpload();
        }
        #endregion

        #region Live
        protected override ResultCode LiveToDisconnect()
        {
            // Teardown order is to stop any BE file upload, close PI, and then disconnect. Only
            // the result of Disonnect is returned; the results of the first two calls are ignored.
            // Archive, Officer, Restore and Admin use the same sequence, while Upload omits
            // PIClose.
            vpuControl.GetBECommunicationInterface().StopFileUpload();
            vpuControl.RequestCommand.PIClose();
            return vpuControl.RequestCommand.Disonnect();
        }
        protected override ResultCode LiveToLive()
        {
            return ResultCode.Success;
        }
        protected override ResultCode LiveToArchive()
        {

            // Unlike the Upload, Restore, Admin, Export and DVD moves from Live, Archive has no
            // recording guard. A StopLive failure is only logged, and the move goes on regardless.
            ResultCode result = vpuControl.StopLive();
            if (result != ResultCode.Success) log.OutputErrLogging(result.ToString());

            //自動UPのモードを見て終了するかを決める
            if (vpuControl.IsAutoUploading)
            {
                // A background upload is stopped only when the auto-upload flag reports one in
                // progress; a manual upload is left running.
                vpuControl.GetBECommunicationInterface().StopFileUpload();
            }
            
            result = vpuControl.RequestCommand.UISetModePC("PC_ARCHIVE");
            // Success and Timeout are returned as they are. Any other code restarts live so the
            // device stays usable in Live after a refused change, and then returns the failure;
            // the StartLive result is discarded. For example, if UISetModePC returns Unknown,
            // StartLive runs and Unknown is returned.
            switch (result)
            {
                case ResultCode.Success:
                    return result;
                case ResultCode.Timeout:
                    return result;
                default:
                    vpuControl.StartLive();
                    return result;
            }
        }
        protected override ResultCode LiveToUpload()
        {

            //録画中に走るとアカン
            if (vpuControl.IsRecording())
            {
                // The recording check runs before StopLive, so a refused move leaves live running
                // untouched.
                return ResultCode.CannotModeChangeForRecording;
            }
            
            ResultCode result = ResultCode.Unknown;

            result = vpuControl.StopLive();
            // A StopLive failure is logged but not returned; the steps below still run with live
            // possibly still active.
            if (result != ResultCode.Success) log.OutputErrLogging(result.ToString());

            //自動UPのモードを見て終了するかを決める
            if (vpuControl.GetAutoUploadMode() == 0)
            {
                // When GetAutoUploadMode() is 0, the method returns Success right after stopping
                // live. It sends no PC_UPLOAD request, does not check recorder status, and does
                // not restart live.
                return ResultCode.Success;
            }

            RecorderStatus status = RecorderStatus.Unknown;
            // If the recorder status query fails, the failure is logged and returned with live
            // already stopped. The switch below that restarts live is not reached on this path.
            result = vpuControl.GetRecorderStatus(out status);
            if (result != ResultCode.Success)
            {
                log.OutputErrLogging(result.ToString());
                return result;
            }
            if (status == RecorderStatus.PostRecording)
            {
                // A recorder still in PostRecording is stopped with the array {0, 1} and false
                // before the mode request. If that stop fails, the move ends here with live
                // stopped.
                result = vpuControl.StopRecord(new int[] { 0, 1 },false);
                if (result != ResultCode.Success)
                {
                    log.OutputErrLogging(result.ToString());
                    return result;
                }
            }
            // The same Success/Timeout/restart switch as LiveToArchive decides whether live is
            // brought back.
            result = vpuControl.RequestCommand.UISetModePC("PC_UPLOAD");
            switch (result)
            {
                case ResultCode.Success:
                    return result;
                case ResultCode.Timeout:
                    return result;
                default:
                    vpuControl.StartLive();
                    return result;
            }
        }
        protected override ResultCode LiveToOfficer()
        {
            
            // Officer follows the same steps as LiveToArchive: no recording guard, StopLive errors
            // only logged, auto upload stopped, then the restart-on-refusal switch.
            ResultCode result = vpuControl.StopLive();
            if (result != ResultCode.Success) log.OutputErrLogging(result.ToString());

            //自動UPのモードを見て終了するかを決める
            if (vpuControl.IsAutoUploading)
            {
                vpuControl.GetBECommunicationInterface().StopFileUpload();
            }

            result = vpuControl.RequestCommand.UISetModePC("PC_OFFICER");
            switch (result)
            {
                case ResultCode.Success:
                    return result;
                case ResultCode.Timeout:
                    return result;
                default:
                    vpuControl.StartLive();
                    return result;
            }
        }
        protected override ResultCode LiveToRestore()
        {

            // Restore is refused while recording, before live is stopped, so nothing changes on
            // refusal.
            if (vpuControl.IsRecording())
            {
                return ResultCode.CannotModeChangeForRecording;
            }
           
            ResultCode result = ResultCode.Unknown;

            result = vpuControl.StopLive();
            if (result != ResultCode.Success) log.OutputErrLogging(result.ToString());

            //自動UPのモードを見て終了するかを決める
            if (vpuControl.IsAutoUploading)
            {
                vpuControl.GetBECommunicationInterface().StopFileUpload();
            }

            result = vpuControl.RequestCommand.UISetModePC("PC_RESTORE");
            switch (result)
            {
                case ResultCode.Success:
                    return result;
                case ResultCode.Timeout:
                    return result;
                default:
                    vpuControl.StartLive();
                    return result;
            }
        }
        protected override ResultCode LiveToAdmin()
        {
           
            // Admin has the same shape as LiveToRestore: recording guard, stop live, stop auto
            // upload, then the restart-on-refusal switch.
            if (vpuControl.IsRecording())
            {
                return ResultCode.CannotModeChangeForRecording;
            }            
            
            ResultCode result = ResultCode.Unknown;

            result = vpuControl.StopLive();
            if (result != ResultCode.Success) log.OutputErrLogging(result.ToString());
             
            //自動UPのモードを見て終了するかを決める
            if (vpuControl.IsAutoUploading)
            {
                vpuControl.GetBECommunicationInterface().StopFileUpload();
            }

            result = vpuControl.RequestCommand.UISetModePC("PC_ADMIN");
            switch (result)
            {
                case ResultCode.Success:
                    return result;
                case ResultCode.Timeout:
                    return result;
                default:
                    vpuControl.StartLive();
                    return result;
            }
        }
        protected override ResultCode LiveToIdle()
        {
            log.OutputErrLogging();
            return ResultCode.CannotModeChange;
        }
        protected override ResultCode LiveToExport()
        {

            //録画中なら切替えできない
            if (vpuControl.IsRecording())
            {
                // Export combines the LiveToUpload and LiveToRestore paths. It stops auto upload
                // instead of taking the auto-upload-mode shortcut, then settles any PostRecording
                // state, and always asks the device for PC_UPLOAD.
                return ResultCode.CannotModeChangeForRecording;
            }

            ResultCode result = ResultCode.Unknown;

            result = vpuControl.StopLive();
            if (result != ResultCode.Success) log.OutputErrLogging(result.ToString());

            //自動UPのモードを見て終了するかを決める
            if (vpuControl.IsAutoUploading)
            {
                vpuControl.GetBECommunicationInterface().StopFileUpload();
            }

            // As in LiveToUpload, a failed status query or failed StopRecord returns early with
            // live stopped and no restart.
            RecorderStatus status = RecorderStatus.Unknown;
            result = vpuControl.GetRecorderStatus(out status);
            if (result != ResultCode.Success)
            {
                log.OutputErrLogging(result.ToString());
                return result;
            }
            if (status == RecorderStatus.PostRecording)
            {
                result = vpuControl.StopRecord(new int[] { 0, 1 },false);
                if (result != ResultCode.Success)
                {
                    log.OutputErrLogging(result.ToString());
                    return result;
                }
            }
            result = vpuControl.RequestCommand.UISetModePC("PC_UPLOAD");
            switch (result)
            {
                case ResultCode.Success:
                    return result;
                case ResultCode.Timeout:
                    return result;
                default:
                    vpuControl.StartLive();
                    return result;
            }
        }
        protected override ResultCode LiveToDVD()
        {

            //録画中なら切替えできない
            if (vpuControl.IsRecording())
            {
                // DVD runs exactly the same steps as LiveToExport and also asks for PC_UPLOAD, so
                // the two must be changed together.
                return ResultCode.CannotModeChangeForRecording;
            }

            ResultCode result = ResultCode.Unknown;

            result = vpuControl.StopLive();
            if (result != ResultCode.Success) log.OutputErrLogging(result.ToString()); 

            //自動UPのモードを見て終了するかを決める
            if (vpuControl.IsAutoUploading)
            {
                vpuControl.GetBECommunicationInterface().StopFileUpload();
            }

            RecorderStatus status = RecorderStatus.Unknown;
            result = vpuControl.GetRecorderStatus(out status);
            if (result != ResultCode.Success)
            {
                log.OutputErrLogging(result.ToString());
                return result;
            }
            if (status == RecorderStatus.PostRecording)
            {
                result = vpuControl.StopRecord(new int[] { 0, 1 },false);
                if (result != ResultCode.Success)
                {
                    log.OutputErrLogging(result.ToString());
                    return result;
                }
            }
            result = vpuControl.RequestCommand.UISetModePC("PC_UPLOAD");
            switch (result)
            {
                case ResultCode.Success:
                    return result;
                case ResultCode.Timeout:
                    return result;
                default:
                    vpuControl.StartLive();
                    return result;
            }
        }
        #endregion

        #region Archive
        protected override ResultCode ArchiveToDisconnect()
        {
            // Uses the same teardown order as LiveToDisconnect, and only the Disonnect result is
            // returned.
            vpuControl.GetBECommunicationInterface().StopFileUpload();
            vpuControl.RequestCommand.PIClose();
            return vpuControl.RequestCommand.Disonnect();
        }
        protected override ResultCode ArchiveToLive()
        {
            // The device must accept PC_LIVE before StartLive is called. On refusal, the error is
            // logged and returned, and live is not started.
            ResultCode result = vpuControl.RequestCommand.UISetModePC("PC_LIVE");
            if (result != ResultCode.Success)
            {
                log.OutputErrLogging(result.ToString());
                return result;
            }
            return  vpuControl.StartLive();
        }
        protected override ResultCode ArchiveToArchive()
        {
            return ResultCode.Success;
        }
        protected override ResultCode ArchiveToUpload()
        {

            // There is no live session to stop here. The move checks recording first, then settles
            // any PostRecording state, and the auto-upload mode then picks which PC_ name is sent.
            ResultCode result = ResultCode.Unknown;

            //録画中に走るとアカン
            if (vpuControl.IsRecording())
            {
                return ResultCode.CannotModeChangeForRecording;
            }

            RecorderStatus status = RecorderStatus.Unknown;
            result = vpuControl.GetRecorderStatus(out status);
            if (result != ResultCode.Success)
            {
                log.OutputErrLogging(result.ToString());
                return result;
            }
            if (status == RecorderStatus.PostRecording)
            {
                // As in the Live moves, a PostRecording recorder is stopped with {0, 1} and false,
                // and any failure ends the move.
                result = vpuControl.StopRecord(new int[] { 0, 1 },false);
                if (result != ResultCode.Success)
                {
                    log.OutputErrLogging(result.ToString());
                    return result;
                }
            }

            // UploadType.Manual sends PC_UPLOAD; every other auto-upload mode sends PC_LIVE.
            // StartLive is not called on the PC_LIVE branch, so the device's answer is all that is
            // returned.
            switch (vpuControl.GetAutoUploadMode())
            {
                case UploadType.Manual:
                    result = vpuControl.RequestCommand.UISetModePC("PC_UPLOAD");
                    break;
                default:
                    result = vpuControl.RequestCommand.UISetModePC("PC_LIVE");
                    break;
            }
            return result;
        }
        protected override ResultCode ArchiveToOfficer()
        {
            // Officer is reached from Archive with no recording guard.
            return vpuControl.RequestCommand.UISetModePC("PC_OFFICER");
        }
        protected override ResultCode ArchiveToRestore()
        {
            // Restore and Admin from Archive are both refused while recording, with no device
            // call.
            if (vpuControl.IsRecording())
            {
                return ResultCode.CannotModeChangeForRecording;
            }

            return vpuControl.RequestCommand.UISetModePC("PC_RESTORE");
        }
        protected override ResultCode ArchiveToAdmin()
        {
            if (vpuControl.IsRecording())
            {
                return ResultCode.CannotModeChangeForRecording;
            }
           
            return vpuControl.RequestCommand.UISetModePC("PC_ADMIN");
        }
        protected override ResultCode ArchiveToIdle()
        {
            log.OutputErrLogging();
            return ResultCode.CannotModeChange;
        }
        protected override ResultCode ArchiveToExport()
        {
            // Export and DVD from Archive take the same path as Upload, including the
            // auto-upload-mode choice between PC_UPLOAD and PC_LIVE.
            return ArchiveToUpload();
        }
        protected override ResultCode ArchiveToDVD()
        {
            return ArchiveToUpload();
        }
        #endregion

        #region Upload
        protected override ResultCode UploadToDisconnect()
        {
            // Stops the file upload and disconnects without closing PI, unlike the other teardown
            // moves; only the Disonnect result is returned.
            vpuControl.GetBECommunicationInterface().StopFileUpload();
            
            return vpuControl.RequestCommand.Disonnect();
        }
        protected override ResultCode UploadToLive()
        {
            //結果
            ResultCode result = ResultCode.Unknown;

            //アップロード中なら切替できない
            if (vpuControl.GetBECommunicationInterface().IsFileUploading())
            {
                // This is the only move out of Upload that does not first stop auto upload. Any
                // upload still running, auto or manual, makes it return
                // CannotModeChangeForUploading.
                return ResultCode.CannotModeChangeForUploading;
            }
            // PC_LIVE must be accepted before StartLive runs; a refusal is logged and returned.
            result = vpuControl.RequestCommand.UISetModePC("PC_LIVE");
            if (result != ResultCode.Success)
            {
                log.OutputErrLogging(result.ToString());
                return result;
            }

            return vpuControl.StartLive();
        }
        protected override ResultCode UploadToArchive()
        {
            //結果
            ResultCode result = ResultCode.Unknown;

            if (vpuControl.IsAutoUploading)
            {
                // Auto upload is stopped first. The IsFileUploading check below then refuses the
                // move if an upload still reports running, for example a manual upload that this
                // call does not stop.
                vpuControl.GetBECommunicationInterface().StopFileUpload();
            }

            //アップロード中なら切替できない
            if (vpuControl.GetBECommunicationInterface().IsFileUploading())
            {
                return ResultCode.CannotModeChangeForUploading;
            }

            result = vpuControl.RequestCommand.UISetModePC("PC_ARCHIVE");

            return result;
        }
        protected override ResultCode UploadToUpload()
        {
            // Staying in Upload succeeds without any device call, even if an upload is running.
            return ResultCode.Success ;
        }
        protected override ResultCode UploadToOfficer()
        {
            //結果
            ResultCode result = ResultCode.Unknown;

            if (vpuControl.IsAutoUploading)
            {
                // Officer, Restore and Admin from Upload all follow the same order: stop auto
                // upload, refuse if still uploading, then send the target PC_ name.
                vpuControl.GetBECommunicationInterface().StopFileUpload();
            }
            
            //アップロード中なら切替できない
            if (vpuControl.GetBECommunicationInterface().IsFileUploading())
            {
                return ResultCode.CannotModeChangeForUploading;
            }
            result = vpuControl.RequestCommand.UISetModePC("PC_OFFICER");

            return result;
        }
        protected override ResultCode UploadToRestore()
        {
            //結果
            ResultCode result = ResultCode.Unknown;

            if (vpuControl.IsAutoUploading)
            {
                vpuControl.GetBECommunicationInterface().StopFileUpload();
            }

            //アップロード中なら切替できない
            if (vpuControl.GetBECommunicationInterface().IsFileUploading())
            {
                return ResultCode.CannotModeChangeForUploading;
            }
            result = vpuControl.RequestCommand.UISetModePC("PC_RESTORE");

            return result;
        }
        protected override ResultCode UploadToAdmin()
        {
            //結果
            ResultCode result = ResultCode.Unknown;

            if (vpuControl.IsAutoUploading)
            {
                vpuControl.GetBECommunicationInterface().StopFileUpload();
            }

            //アップロード中なら切替できない
            if (vpuControl.GetBECommunicationInterface().IsFileUploading())
            {
                return ResultCode.CannotModeChangeForUploading;
            }
            result = vpuControl.RequestCommand.UISetModePC("PC_ADMIN");

            return result;
        }

        protected override ResultCode UploadToIdle()
        {
            log.OutputErrLogging();
            return ResultCode.CannotModeChange;
        }
        protected override ResultCode UploadToExport()
        {
            //結果
            ResultCode result = ResultCode.Unknown;

            if (vpuControl.IsAutoUploading)
            {
                // The same stop-then-check order as UploadToArchive guards Export.
                vpuControl.GetBECommunicationInterface().StopFileUpload();
            }

            //アップロード中なら切替できない
            if (vpuControl.GetBECommunicationInterface().IsFileUploading())
            {
                return ResultCode.CannotModeChangeForUploading;
            }
            // 自動UPを確認して、OFFなら、処理する
            if (vpuControl.GetAutoUploadMode() == 0)
            {
                // Only when GetAutoUploadMode() is 0 is PC_UPLOAD sent. For any other mode,
                // Success is returned without contacting the device.
                result = vpuControl.RequestCommand.UISetModePC("PC_UPLOAD");
            }
            else
            {
                result = ResultCode.Success;
            }
            return result;
        }
        protected override ResultCode UploadToDVD()
        {
            //結果
            ResultCode result = ResultCode.Unknown;

            if (vpuControl.IsAutoUploading)
            {
                // DVD from Upload repeats UploadToExport step for step, including the conditional
                // PC_UPLOAD request.
                vpuControl.GetBECommunicationInterface().StopFileUpload();
            }

            //アップロード中なら切替できない
            if (vpuControl.GetBECommunicationInterface().IsFileUploading())
            {
                return ResultCode.CannotModeChangeForUploading;
            }

            // 自動UPを確認して、OFFなら、処理する
            if (vpuControl.GetAutoUploadMode() == 0)
            {
                result = vpuControl.RequestCommand.UISetModePC("PC_UPLOAD");
            }
            else
            {
                result = ResultCode.Success;
            }
            return result;
        }
        #endregion

        #region Officer
        protected override ResultCode OfficerToDisconnect()
        {
            // Uses the same teardown order as LiveToDisconnect.
            vpuControl.GetBECommunicationInterface().StopFileUpload();
            vpuControl.RequestCommand.PIClose();
            return vpuControl.RequestCommand.Disonnect();
        }
        protected override ResultCode OfficerToLive()
        {
            // PC_LIVE is requested first, and StartLive runs only if the device accepts it.
            ResultCode result = vpuControl.RequestCommand.UISetModePC("PC_LIVE");
            if (result != ResultCode.Success)
            {
                log.OutputErrLogging(result.ToString());
                return result;
            }
            return vpuControl.StartLive();
        }
        protected override ResultCode OfficerToArchive()
        {
            // Moves out of Officer have no recording, upload or restore guards; each sends the
            // target PC_ name and returns the device's answer.
            return vpuControl.RequestCommand.UISetModePC("PC_ARCHIVE");
        }
        protected override ResultCode OfficerToUpload()
        {
            return vpuControl.RequestCommand.UISetModePC("PC_UPLOAD");
        }
        protected override ResultCode OfficerToOfficer()
        {
            return ResultCode.Success;
        }
        protected override ResultCode OfficerToRestore()
        {
            return vpuControl.RequestCommand.UISetModePC("PC_RESTORE");
        }
        protected override ResultCode OfficerToAdmin()
        {
            return vpuControl.RequestCommand.UISetModePC("PC_ADMIN");
        }
        protected override ResultCode OfficerToIdle()
        {
            log.OutputErrLogging();
            return ResultCode.CannotModeChange;
        }
        protected override ResultCode OfficerToExport()
        {
            // Export and DVD from Officer send PC_UPLOAD through OfficerToUpload.
            return OfficerToUpload();
        }
        protected override ResultCode OfficerToDVD()
        {
            return OfficerToUpload();
        }
        #endregion

        #region Restore
        protected override ResultCode RestoreToDisconnect()
        {
            // Teardown runs even while a restore is in progress; the IsRestoring guard is not
            // applied to Disconnect.
            vpuControl.GetBECommunicationInterface().StopFileUpload();
            vpuControl.RequestCommand.PIClose();

            return vpuControl.RequestCommand.Disonnect();
        }
        protected override ResultCode RestoreToLive()
        {
            // Every move out of Restore to a connected working mode is refused while IsRestoring
            // is true, before any device request.
            if (vpuControl.IsRestoring())
            {
                return ResultCode.CannotModeChangeForRestoring;
            }

            // After the guard, PC_LIVE must be accepted before StartLive is called; a refusal is
            // logged and returned.
            ResultCode result = vpuControl.RequestCommand.UISetModePC("PC_LIVE");
            if (result != ResultCode.Success)
            {
                log.OutputErrLogging(result.ToString());
                return result;
            }
            return vpuControl.StartLive();
        }
        protected override ResultCode RestoreToArchive()
        {
            if (vpuControl.IsRestoring())
            {
                return ResultCode.CannotModeChangeForRestoring;
            }

            return vpuControl.RequestCommand.UISetModePC("PC_ARCHIVE");
        }
        protected override ResultCode RestoreToUpload()
        {
            if (vpuControl.IsRestoring())
            {
                return ResultCode.CannotModeChangeForRestoring;
            }

            return vpuControl.RequestCommand.UISetModePC("PC_UPLOAD");
        }
        protected override ResultCode RestoreToOfficer()
        {
            if (vpuControl.IsRestoring())
            {
                return ResultCode.CannotModeChangeForRestoring;
            }

            return vpuControl.RequestCommand.UISetModePC("PC_OFFICER");
        }
        protected override ResultCode RestoreToRestore()
        {
            return ResultCode.Success;
        }
        protected override ResultCode RestoreToAdmin()
        {
            if (vpuControl.IsRestoring())
            {
                return ResultCode.CannotModeChangeForRestoring;
            }

            return vpuControl.RequestCommand.UISetModePC("PC_ADMIN");
        }
        protected override ResultCode RestoreToIdle()
        {
            log.OutputErrLogging();
            return ResultCode.CannotModeChange;
        }
        protected override ResultCode RestoreToExport()
        {
            // Export and DVD from Restore go through RestoreToUpload, so they share its restoring
            // guard and PC_UPLOAD request.
            return RestoreToUpload();
        }
        protected override ResultCode RestoreToDVD()
        {
            return RestoreToUpload();
        }
        #endregion

        #region Admin
        protected override ResultCode AdminToDisconnect()
        {
            // Uses the same teardown order as LiveToDisconnect.
            vpuControl.GetBECommunicationInterface().StopFileUpload();
            vpuControl.RequestCommand.PIClose();

            return vpuControl.RequestCommand.Disonnect();
        }
        protected override ResultCode AdminToLive()
        {
            // PC_LIVE first, then StartLive only on Success.
            ResultCode result = vpuControl.RequestCommand.UISetModePC("PC_LIVE");
            if (result != ResultCode.Success)
            {
                log.OutputErrLogging(result.ToString());
                return result;
            }

            return vpuControl.StartLive();
        }
        protected override ResultCode AdminToArchive()
        {
            // Moves out of Admin carry no guards; each sends the target PC_ name directly.
            return vpuControl.RequestCommand.UISetModePC("PC_ARCHIVE");
        }
        protected override ResultCode AdminToUpload()
        {
            return vpuControl.RequestCommand.UISetModePC("PC_UPLOAD");
        }
        protected override ResultCode AdminToOfficer()
        {
            return vpuControl.RequestCommand.UISetModePC("PC_OFFICER");
        }
        protected override ResultCode AdminToRestore()
        {

            return vpuControl.RequestCommand.UISetModePC("PC_RESTORE");
        }
        protected override ResultCode AdminToAdmin()
        {
            return ResultCode.Success;
        }
        protected override ResultCode AdminToIdle()
        {
            log.OutputErrLogging();
            return ResultCode.CannotModeChange;
        }
        protected override ResultCode AdminToExport()
        {
            // Export and DVD from Admin reuse the PC_UPLOAD request of AdminToUpload.
            return AdminToUpload();
        }
        protected override ResultCode AdminToDVD()
        {
            return AdminToUpload();
        }
        #endregion

        #region Idle
        protected override ResultCode IdleToDisconnect()
        {
            // No move leaves Idle. Every target, Disconnect and Idle included, is logged and
            // refused with CannotModeChange.
            log.OutputErrLogging();
            return ResultCode.CannotModeChange;
        }
        protected override ResultCode IdleToLive()
        {
            log.OutputErrLogging();
            return ResultCode.CannotModeChange;
        }
        protected override ResultCode IdleToArchive()
        {
            log.OutputErrLogging();
            return ResultCode.CannotModeChange;
        }
        protected override ResultCode IdleToUpload()
        {
            log.OutputErrLogging();
            return ResultCode.CannotModeChange;
        }
        protected override ResultCode IdleToOfficer()
        {
            log.OutputErrLogging();
            return ResultCode.CannotModeChange;
        }
        protected override ResultCode IdleToRestore()
        {
            log.OutputErrLogging();
            return ResultCode.CannotModeChange;
        }
        protected override ResultCode IdleToAdmin()
        {
            log.OutputErrLogging();
            return ResultCode.CannotModeChange;
        }
        protected override ResultCode IdleToIdle()
        {
            log.OutputErrLogging();
            return ResultCode.CannotModeChange;
        }
        protected override ResultCode IdleToExport()
        {
            log.OutputErrLogging();
            return ResultCode.CannotModeChange;
        }
        protected override ResultCode IdleToDVD()
        {
            log.OutputErrLogging();
            return ResultCode.CannotModeChange;
        }
        #endregion

        #region Export
        protected override ResultCode ExportToDisconnect()
        {
            // StopImporting is called with null, and its result is ignored; only the Disonnect
            // result is returned. This runs whether or not an import is in progress.
            vpuControl.StopImporting(null);
            return vpuControl.RequestCommand.Disonnect();
        }
        protected override ResultCode ExportToLive()
        {
            // All moves out of Export except Disconnect, Idle and Export itself are refused while
            // IsImporting is true.
            if (vpuControl.IsImporting())
            {
                return ResultCode.CannotModeChangeForImporting;
            }
           
            ResultCode result = vpuControl.RequestCommand.UISetModePC("PC_LIVE");
            if (result != ResultCode.Success)
            {
                log.OutputErrLogging(result.ToString());
                return result;
            }
            return vpuControl.StartLive();
        }
        protected override ResultCode ExportToArchive()
        {
            if (vpuControl.IsImporting())
            {
                return ResultCode.CannotModeChangeForImporting;
            }
           
            return vpuControl.RequestCommand.UISetModePC("PC_ARCHIVE");
        }
        protected override ResultCode ExportToUpload()
        {
            if (vpuControl.IsImporting())
            {
                return ResultCode.CannotModeChangeForImporting;
            }
            
            // Upload from Export sends no request to the device; after the import guard it returns
            // Success.
            return ResultCode.Success;
        }
        protected override ResultCode ExportToOfficer()
        {
            if (vpuControl.IsImporting())
            {
                return ResultCode.CannotModeChangeForImporting;
            }
            
            return vpuControl.RequestCommand.UISetModePC("PC_OFFICER");
        }
        protected override ResultCode ExportToRestore()
        {
            if (vpuControl.IsImporting())
            {
                return ResultCode.CannotModeChangeForImporting;
            }
            return vpuControl.RequestCommand.UISetModePC("PC_RESTORE");
        }
        protected override ResultCode ExportToAdmin()
        {
            if (vpuControl.IsImporting())
            {
                return ResultCode.CannotModeChangeForImporting;
            }
            return vpuControl.RequestCommand.UISetModePC("PC_ADMIN");
        }
        protected override ResultCode ExportToIdle()
        {
            log.OutputErrLogging();
            return ResultCode.CannotModeChange;
        }
        protected override ResultCode ExportToExport()
        {
            // Staying in Export succeeds without the import check.
            return ResultCode.Success;
        }
        protected override ResultCode ExportToDVD()
        {
            if (vpuControl.IsImporting())
            {
                return ResultCode.CannotModeChangeForImporting;
            }
            // DVD from Export also returns Success without a device request, once no import is
            // running.
            return ResultCode.Success;
        }
        #endregion

        #region DVD
        protected override ResultCode DVDToDisconnect()
        {
            // StopBurn(false) runs only when vpuControl and its DVD operation interface are both
            // non-null. The Disonnect call below runs in either case, and only its result is
            // returned.
            if (this.vpuControl!=null && this.vpuControl.GetDvdOperationInterface()!=null)
            {
                this.vpuControl.GetDvdOperationInterface().StopBurn(false);
            }
            return vpuControl.RequestCommand.Disonnect();
        }
        protected override ResultCode DVDToLive()
        {
            // Each move out of DVD to a connected working mode is refused while IsDVDBurning is
            // true.
            if (vpuControl.IsDVDBurning())
            {
                return ResultCode.CannotModeChangeForDVDBurn;
            }
            // PC_LIVE is requested first, and StartLive runs only if the device accepts it.
            ResultCode result = vpuControl.RequestCommand.UISetModePC("PC_LIVE");
            if (result != ResultCode.Success)
            {
                log.OutputErrLogging(result.ToString());
                return result;
            }
            return vpuControl.StartLive();
        }
        protected override ResultCode DVDToArchive()
        {
            if (vpuControl.IsDVDBurning())
            {
                return ResultCode.CannotModeChangeForDVDBurn;
            }
            return vpuControl.RequestCommand.UISetModePC("PC_ARCHIVE");
        }
        protected override ResultCode DVDToUpload()
        {
            if (vpuControl.IsDVDBurning())
            {
                return ResultCode.CannotModeChangeForDVDBurn;
            }
            // Upload and Export from DVD return Success without contacting the device once no burn
            // is running.
            return ResultCode.Success;
        }
        protected override ResultCode DVDToOfficer()
        {
            if (vpuControl.IsDVDBurning())
            {
                return ResultCode.CannotModeChangeForDVDBurn;
            }
            return vpuControl.RequestCommand.UISetModePC("PC_OFFICER");
        }
        protected override ResultCode DVDToRestore()
        {
            if (vpuControl.IsDVDBurning())
            {
                return ResultCode.CannotModeChangeForDVDBurn;
            }
            return vpuControl.RequestCommand.UISetModePC("PC_RESTORE");
        }
        protected override ResultCode DVDToAdmin()
        {
            if (vpuControl.IsDVDBurning())
            {
                return ResultCode.CannotModeChangeForDVDBurn;
            }
            return vpuControl.RequestCommand.UISetModePC("PC_ADMIN");
        }
        protected override ResultCode DVDToIdle()
        {
            log.OutputErrLogging();
            return ResultCode.CannotModeChange;
        }
        protected override ResultCode DVDToExport()
        {
            if (vpuControl.IsDVDBurning())
            {
                return ResultCode.CannotModeChangeForDVDBurn;
            }
            return ResultCode.Success;
        }
        protected override ResultCode DVDToDVD()
        {
            // Staying in DVD succeeds without the burning check.
            return ResultCode.Success;
        }
        #endregion

    }
}
