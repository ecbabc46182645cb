/*
 * Carries out each transition between the device modes (disconnect, live, archive, upload,
 * officer, restore, admin, idle, export and DVD) for this protocol level, one override of
 * ChangeMode_V19 per source and target pair, by sending mode tokens through
 * vpuControl.RequestCommand.UISetModeFE. A transition out of live stops any auto upload and then
 * live, sends the new mode, and calls StartLive again if the command fails with anything other
 * than Timeout. A transition out of upload first goes through StopUpload, which ends the
 * transition when a file upload is still running. Guards on IsRecording, IsImporting and
 * IsDVDBurning return their own result codes before any command is sent. Officer, restore and idle
 * transitions, and a few others, only log an empty error and return CannotModeChange; the
 * vpuControl and log members come from the base class.
 */
using Lorvolin.PRIVATRA.ICV.FESDK;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// モード変更クラス(V20)(FE)
    /// </summary>
    internal class ChangeMode_V20_FE : ChangeMode_V19
    {
        /// <summary>
        /// インスタンス作成
        /// </summary>
        /// <param name="vpu"></param>
        public ChangeMode_V20_FE(IVpuControl vpu)
            : base(vpu)
        {
        }



        #region   切断        

        /// <summary>
        /// 切断→切断
        /// </summary>
        /// <returns></returns>
        protected override ResultCode DisconnectToDisconnect()
        {
            // モード変更はしない
            return ResultCode.Success;
        }


        /// <summary>
        /// 切断→ライブ
        /// </summary>
        /// <returns></returns>
        protected override ResultCode DisconnectToLive()
        {
            // ライブを開始する
            ResultCode resultCode = this.vpuControl.StartLive();

            // The StartLive result is returned unchanged; unlike the other transitions into live,
            // no PC_LIVE mode command is sent first.
            return resultCode;
        }




        /// <summary>
        /// 切断→アーカイブ
        /// </summary>
        /// <returns></returns>  
        protected override ResultCode DisconnectToArchive()
        {
            // アーカイブにモード変更する
            ResultCode resultCode = this.vpuControl.RequestCommand.UISetModeFE(new string[] { "PC_ARCHIVE" });

            // UISetModeFE takes the target mode as an array of tokens. Archive is a single token,
            // while the upload family uses three: PC_UPLOAD, a MANUAL or AUTO flag, and a
            // sub-mode.
            return resultCode;
        }


        /// <summary>
        /// 切断→アップロード
        /// </summary>
        /// <returns></returns>
        protected override ResultCode DisconnectToUpload()
        {
            // アップロード(マニュアル)にモード変更する
            ResultCode resultCode = this.vpuControl.RequestCommand.UISetModeFE(new string[] { "PC_UPLOAD", "MANUAL", "UPLOAD" });

            // The manual form is sent here whatever GetAutoUploadMode returns, whereas
            // LiveToUploadSub and ArchiveToUploadSub choose between MANUAL and AUTO.
            return resultCode;
        }

        #region  オフィサー → ***

        /// <summary>
        /// 切断→オフィサー
        /// </summary>
        /// <returns></returns>
        protected override ResultCode DisconnectToOfficer()
        {
            // ここ来ることないんちゃう？？
            log.OutputErrLogging("");
            // Refuses without touching the device: an empty error line is logged and
            // CannotModeChange is returned. The officer, restore and idle transitions throughout
            // this class use this same code.
            return ResultCode.CannotModeChange;
        }


        /// <summary>
        /// 切断→リストア
        /// </summary>
        /// <returns></returns>
        protected override ResultCode DisconnectToRestore()
        {
            // ここ来ることないんちゃう？？
            log.OutputErrLogging("");
            return ResultCode.CannotModeChange;
        }
        #endregion


        #region  ～ → 切断
        /// <summary>
        /// 切断→管理
        /// </summary>
        /// <returns></returns>
        protected override ResultCode DisconnectToAdmin()
        {
            // 管理にモード変更する
            ResultCode resultCode = this.vpuControl.RequestCommand.UISetModeFE(new string[] { "PC_ADMIN" });

            // No recording, upload or live guard is applied, so the command's result is the result
            // of the transition.
            return resultCode;
        }


        /// <summary>
        /// 切断→アイドル
        /// </summary>
        /// <returns></returns>
        protected override ResultCode DisconnectToIdle()
        {
            //通常ありえない。アイドル関連はSV側で処理
            log.OutputErrLogging("");
            // Idle is refused as a target here, just as it is from every other source mode in this
            // class.
            return ResultCode.CannotModeChange;
        }


        /// <summary>
        /// 切断→画像取出
        /// </summary>
        /// <returns></returns>
        protected override ResultCode DisconnectToExport()
        {
            // 画像取り出しにモード変更する
            ResultCode resultCode = this.vpuControl.RequestCommand.UISetModeFE(new string[] { "PC_UPLOAD", "MANUAL", "EXPORT" });
            // Export and DVD share the PC_UPLOAD MANUAL form and differ only in the third token,
            // EXPORT or DVD-BURN.
            return resultCode;
        }


        /// <summary>
        /// 切断→DVD
        /// </summary>
        /// <returns></returns>
        protected override ResultCode DisconnectToDVD()
        {
            // DVDにモード変更する
            ResultCode resultCode = this.vpuControl.RequestCommand.UISetModeFE(new string[] { "PC_UPLOAD", "MANUAL", "DVD-BURN" });
            // The result code of the DVD-BURN request is returned as it stands.
            return resultCode;
        }
        #endregion
        #endregion


        #region   ライブ
        /// <summary>
        /// ライブ→切断
        /// </summary>
        /// <returns></returns>
        protected override ResultCode LiveToDisconnect()
        {
            // Delegates unchanged to ChangeMode_V19, so the live-to-disconnect behaviour is the
            // inherited one.
            return base.LiveToDisconnect();
        }


        /// <summary>
        /// ライブ→ライブ
        /// </summary>
        /// <returns></returns>
        protected override ResultCode LiveToLive()
        {
            // モードをライブに変更
            ResultCode resultCode = this.vpuControl.RequestCommand.UISetModeFE(new string[] { "PC_LIVE" });
            // Live is restarted only when the PC_LIVE command succeeds. Any other code, Timeout
            // included, is logged and returned without calling StartLive.
            if (resultCode != ResultCode.Success)
            {
                // The log line carries the enum name of the failing code, for example "Timeout".
                log.OutputErrLogging(resultCode.ToString());
                // モード変更に失敗は、ライブ停止している可能性があるので、停止しない
                return resultCode;
            }

            // ライブ再開
            return this.vpuControl.StartLive();
        }


        /// <summary>
        /// ライブ→アーカイブ
        /// </summary>
        /// <returns></returns>
        protected override ResultCode LiveToArchive()
        {
            // The auto-upload stop request is issued before StopLive, and its outcome is not
            // checked.
            if (this.vpuControl.IsAutoUploading)
                //自動アップロード中なら、停止要求
                this.vpuControl.GetBECommunicationInterface().StopFileUpload();

            // ライブを停止する
            if (this.vpuControl.StopLive() != ResultCode.Success)
            {
                // A failed StopLive is only logged; the archive command is still sent.
                log.OutputErrLogging("");
                // アップロードは継続されているかもしれない。でも覚える必要は無い、続けさせてね。
            }

            // モード変更
            ResultCode resultCode = this.vpuControl.RequestCommand.UISetModeFE(new string[] { "PC_ARCHIVE" });
            // Success and Timeout both leave live stopped, because a Timeout is treated as a
            // switch that completed with an unknown outcome. Any other code restarts live, and the
            // failure code is still returned to the caller, not the StartLive result.
            switch (resultCode)
            {
                case ResultCode.Success:
                    
                    break;

                case ResultCode.Timeout:
                    //結果不明だが、切り替え完了はしている。
                    break;

                default:
                    //失敗したなら、ライブ再開
                    this.vpuControl.StartLive();
                    // The StartLive result is discarded here; only the mode command's code is
                    // reported.
                    break;
            }
            return resultCode;
        }

        /// <summary>
        /// ライブ→アップロード
        /// </summary>
        /// <returns></returns>
        protected override ResultCode LiveToUpload()
        {
            // Recording blocks this change unless GetVpuUR() is true and GetUploadDuringRec() is
            // not Off. For example, with UR true and upload-during-recording Off, an active
            // recording gives CannotModeChangeForRecording. With UR true and it On, the recording
            // check is skipped entirely.
            if ((this.vpuControl.GetVpuUR() == false) ||
                ((this.vpuControl.GetVpuUR() == true) && (this.vpuControl.GetUploadDuringRec() == SwitchValueDefaultOff.Off)))
            {
                if (this.vpuControl.IsRecording())
                {
                    // Returns before StopLive, so live keeps running when the change is refused.
                    return ResultCode.CannotModeChangeForRecording;
                }
            }
            // ライブを停止する
            if (this.vpuControl.StopLive() != ResultCode.Success)
            {
                // A StopLive failure is only logged; the upload mode change still goes ahead.
                log.OutputErrLogging("");
            }

            // モード変更
            return LiveToUploadSub();
        }

        /// <summary>
        /// Also called by ChangeMode_V25_FE.LiveToUpload. The caller is expected to have stopped
        /// live already, because every failure path here calls StartLive.
        /// </summary>
        protected ResultCode LiveToUploadSub()
        {
            ResultCode resultCode;
            // GetAutoUploadMode is read twice, once in each condition, so the Manual and Periodic
            // tests are two separate calls.
            if (this.vpuControl.GetAutoUploadMode() == UploadType.Manual)
            {
                // アップロード(マニュアル)にモード変更
                resultCode = this.vpuControl.RequestCommand.UISetModeFE(new string[] { "PC_UPLOAD", "MANUAL", "UPLOAD" });
            }
            else if ((this.vpuControl.GetAutoUploadMode() == UploadType.Periodic) &&
                     (this.vpuControl.IsAutoUploading == false))
            {
                // アップロード(自動・かつ現在自動アップ中では無い→アップする必要が有る)にモード変更
                resultCode = this.vpuControl.RequestCommand.UISetModeFE(new string[] { "PC_UPLOAD", "AUTO" });
            }
            else
            {
                // No command is sent when the mode is Periodic and an auto upload is already
                // running, or for any mode value other than Manual or Periodic. Success is then
                // returned and live stays stopped.
                resultCode = ResultCode.Success;
            }

            // Same outcome handling as the other live transitions. Success, including the
            // no-command case, and Timeout leave live stopped; any other code restarts live.
            switch (resultCode)
            {
                case ResultCode.Success:
                   
                    break;

                case ResultCode.Timeout:
                    //結果不明だが、切り替え完了はしている。
                    break;

                // The restart result is ignored, and the original failure code is what gets
                // returned.
                default:
                    // ライブを開始する
                    this.vpuControl.StartLive();
                    break;
            }
            return resultCode;
        }
        #region   正規の動き以外

        /// <summary>
        /// ライブ→オフィサー
        /// </summary>
        /// <returns></returns>
        protected override ResultCode LiveToOfficer()
        {
            // 正規の動きからこない
            log.OutputErrLogging("");
            return ResultCode.CannotModeChange;
        }


        /// <summary>
        /// ライブ→リストア
        /// </summary>
        /// <returns></returns>
        protected override ResultCode LiveToRestore()
        {
            // 正規の動きからこない
            log.OutputErrLogging("");
            return ResultCode.CannotModeChange;
        }

        /// <summary>
        /// ライブ→管理
        /// </summary>
        /// <returns></returns>
        protected override ResultCode LiveToAdmin()
        {
            // Follows the same order as LiveToArchive: a stop request for any auto upload, then
            // StopLive, then the admin command.
            if (this.vpuControl.IsAutoUploading)
                //自動アップロード中なら、停止要求
                this.vpuControl.GetBECommunicationInterface().StopFileUpload();

            // ライブを停止する
            if (this.vpuControl.StopLive() != ResultCode.Success)
            {
                log.OutputErrLogging("");
                // アップロードは継続されているかもしれない。でも覚える必要は無い、続けさせてね。
            }

            // モード変更
            ResultCode resultCode = this.vpuControl.RequestCommand.UISetModeFE(new string[] { "PC_ADMIN" });
            // Timeout counts as a completed switch, so only other failure codes bring live back.
            switch (resultCode)
            {
                case ResultCode.Success:
                    
                    break;

                case ResultCode.Timeout:
                    //結果不明だが、切り替え完了はしている。
                    break;

                default:
                    //失敗したなら、ライブ再開
                    this.vpuControl.StartLive();
                    break;
            }
            return resultCode;
        }


        /// <summary>
        /// ライブ→アイドル
        /// </summary>
        /// <returns></returns>
        protected override ResultCode LiveToIdle()
        {
            // InitModeで別途処理
            log.OutputErrLogging("");
            return ResultCode.CannotModeChange;
        }
        #endregion


        /// <summary>
        /// ライブ→画像取出
        /// </summary>
        /// <returns></returns>
        protected override ResultCode LiveToExport()
        {
            // Recording always blocks export, with no exception for UR or upload-during-recording,
            // unlike LiveToUpload.
            if (this.vpuControl.IsRecording())
            {
                return ResultCode.CannotModeChangeForRecording;
            }
            return LiveToExportSub();
        }

        /// <summary>
        /// Performs the export switch with no recording guard; ChangeMode_V25_FE.LiveToExport calls
        /// it directly for that reason. The order is: a stop request for any auto upload, then
        /// StopLive, then the EXPORT command, and on a code other than Success or Timeout a
        /// StartLive.
        /// </summary>
        protected ResultCode LiveToExportSub()
        {
            if (this.vpuControl.IsAutoUploading)
                //自動アップロード中なら、停止要求
                this.vpuControl.GetBECommunicationInterface().StopFileUpload();

            // ライブを停止する
            if (this.vpuControl.StopLive() != ResultCode.Success)
            {
                log.OutputErrLogging("");
            }

            // 画像取り出しにモード変更する
            ResultCode resultCode = this.vpuControl.RequestCommand.UISetModeFE(new string[] { "PC_UPLOAD", "MANUAL", "EXPORT" });
            // As with the other live transitions, a failure other than Timeout restarts live,
            // while the command's code is what gets returned.
            switch (resultCode)
            {
                case ResultCode.Success:
                    // モード変更成功
                    break;

                case ResultCode.Timeout:
                    //結果不明だが、切り替え完了はしている。
                    break;

                default:
                    //失敗したなら、ライブ再開
                    this.vpuControl.StartLive();
                    break;
            }
            return resultCode;
        }


        /// <summary>
        /// ライブ→DVD
        /// </summary>
        /// <returns></returns>
        protected override ResultCode LiveToDVD()
        {
            // Recording always blocks the DVD change, just as it does export.
            if (this.vpuControl.IsRecording())
            {
                return ResultCode.CannotModeChangeForRecording;
            }
            return LiveToDVDSub();
        }
        /// <summary>
        /// Mirrors LiveToExportSub with DVD-BURN as the third token, and ChangeMode_V25_FE calls it
        /// without the recording guard.
        /// </summary>
        protected ResultCode LiveToDVDSub()
        {
            if (this.vpuControl.IsAutoUploading)
                //自動アップロード中なら、停止要求
                this.vpuControl.GetBECommunicationInterface().StopFileUpload();

            // ライブを停止する
            if (this.vpuControl.StopLive() != ResultCode.Success)
            {
                log.OutputErrLogging("");
            }

            // DVDにモード変更する
            ResultCode resultCode = this.vpuControl.RequestCommand.UISetModeFE(new string[] { "PC_UPLOAD", "MANUAL", "DVD-BURN" });
            // Timeout leaves live stopped. Any other failure restarts it.
            switch (resultCode)
            {
                case ResultCode.Success:
                    break;

                case ResultCode.Timeout:
                    //結果不明だが、切り替え完了はしている。
                    break;

                default:
                    //失敗したなら、ライブ再開
                    this.vpuControl.StartLive();
                    break;
            }
            return resultCode;
        }

        #endregion



        #region   アーカイブ
        /// <summary>
        /// アーカイブ→切断
        /// </summary>
        /// <returns></returns>
        protected override ResultCode ArchiveToDisconnect()
        {
            // Inherited behaviour is kept for archive to disconnect.
            return base.ArchiveToDisconnect();
        }


        /// <summary>
        /// アーカイブ→ライブ
        /// </summary>
        /// <returns></returns>
        protected override ResultCode ArchiveToLive()
        {
            // モードをライブに変更
            ResultCode resultCode = this.vpuControl.RequestCommand.UISetModeFE(new string[] { "PC_LIVE" });
            // Live is started only after PC_LIVE succeeds. A failure is logged and returned with
            // live not started.
            if (resultCode != ResultCode.Success)
            {
                log.OutputErrLogging(resultCode.ToString());
                // モード変更に失敗
                return resultCode;
            }

            // ライブ再開
            return this.vpuControl.StartLive();
        }


        /// <summary>
        /// アーカイブ→アーカイブ
        /// </summary>
        /// <returns></returns>
        protected override ResultCode ArchiveToArchive()
        {
            // アーカイブにモード変更する
            return this.vpuControl.RequestCommand.UISetModeFE(new string[] { "PC_ARCHIVE" });
        }


        /// <summary>
        /// アーカイブ→アップロード
        /// </summary>
        /// <returns></returns>
        protected override ResultCode ArchiveToUpload()
        {
            // Uses the same recording guard as LiveToUpload. Unlike that method, neither StopLive
            // nor the auto-upload stop request is called before the command.
            if ((this.vpuControl.GetVpuUR() == false) ||
                ((this.vpuControl.GetVpuUR() == true) && (this.vpuControl.GetUploadDuringRec() == SwitchValueDefaultOff.Off)))
            {
                if (this.vpuControl.IsRecording())
                {
                    return ResultCode.CannotModeChangeForRecording;
                }
            }
            // The guard is kept separate from the switch itself so that
            // ChangeMode_V25_FE.ArchiveToUpload can call the switch without it.
            return ArchiveToUploadSub();
        }

        /// <summary>
        /// Any mode other than Manual sends the AUTO form, even when an auto upload is already
        /// running. LiveToUploadSub skips the command in that case instead.
        /// </summary>
        protected ResultCode ArchiveToUploadSub()
        {
            if (this.vpuControl.GetAutoUploadMode() == UploadType.Manual)
            {
                // アップロード(マニュアル)にモード変更する
                return this.vpuControl.RequestCommand.UISetModeFE(new string[] { "PC_UPLOAD", "MANUAL", "UPLOAD" });
            }

            // アップロード(自動)にモード変更する
            return this.vpuControl.RequestCommand.UISetModeFE(new string[] { "PC_UPLOAD", "AUTO" });
        }


        #region   正規の動き以外

        /// <summary>
        /// アーカイブ→オフィサー
        /// </summary>
        /// <returns></returns>
        protected override ResultCode ArchiveToOfficer()
        {
            // 正規の動きからこない
            log.OutputErrLogging("");
            return ResultCode.CannotModeChange;
        }


        /// <summary>
        /// アーカイブ→リストア
        /// </summary>
        /// <returns></returns>
        protected override ResultCode ArchiveToRestore()
        {
            // 正規の動きからこない
            log.OutputErrLogging("");
            return ResultCode.CannotModeChange;
        }


        /// <summary>
        /// アーカイブ→管理
        /// </summary>
        /// <returns></returns>
        protected override ResultCode ArchiveToAdmin()
        {
            // Recording blocks admin from archive; the live transition to admin has no such check.
            if (this.vpuControl.IsRecording())
            {
                return ResultCode.CannotModeChangeForRecording;
            }

            // 管理にモード変更する
            return this.vpuControl.RequestCommand.UISetModeFE(new string[] { "PC_ADMIN" });
        }


        /// <summary>
        /// アーカイブ→アイドル
        /// </summary>
        /// <returns></returns>
        protected override ResultCode ArchiveToIdle()
        {
            // InitModeで別途処理
            log.OutputErrLogging("");
            return ResultCode.CannotModeChange;
        }
        #endregion


        /// <summary>
        /// アーカイブ→画像取出
        /// </summary>
        /// <returns></returns>
        protected override ResultCode ArchiveToExport()
        {
            // Recording always blocks export from archive, before any command is sent.
            if (this.vpuControl.IsRecording())
            {
                return ResultCode.CannotModeChangeForRecording;
            }
            return ArchiveToExportSub();
        }
        /// <summary>
        /// Sends the export command with no guard, and no live or upload handling because none is
        /// needed from archive here. ChangeMode_V25_FE runs StopUpload before calling it.
        /// </summary>
        protected ResultCode ArchiveToExportSub()
        {
            // 画像取り出しにモード変更する
            return this.vpuControl.RequestCommand.UISetModeFE(new string[] { "PC_UPLOAD", "MANUAL", "EXPORT" });
        }


        /// <summary>
        /// アーカイブ→DVD
        /// </summary>
        /// <returns></returns>
        protected override ResultCode ArchiveToDVD()
        {
            // Recording always blocks DVD from archive.
            if (this.vpuControl.IsRecording())
            {
                return ResultCode.CannotModeChangeForRecording;
            }
            return ArchiveToDVDSub();
        }
        /// <summary>
        /// Sends the DVD-BURN command with no guard, for use by the guarded wrapper here and by
        /// ChangeMode_V25_FE.
        /// </summary>
        protected ResultCode ArchiveToDVDSub()
        {
            // DVDにモード変更する
            return this.vpuControl.RequestCommand.UISetModeFE(new string[] { "PC_UPLOAD", "MANUAL", "DVD-BURN" });
        }
        #endregion



        #region   アップロード
        /// <summary>
        /// アップロード→切断
        /// </summary>
        /// <returns></returns>
        protected override ResultCode UploadToDisconnect()
        {
            // Inherited behaviour is kept for upload to disconnect.
            return base.UploadToDisconnect();
        }


        /// <summary>
        /// アップロード→ライブ
        /// </summary>
        /// <returns></returns>
        protected override ResultCode UploadToLive()
        {
            if ((this.vpuControl.GetVpuUR() == true) && (this.vpuControl.GetVpuUR() == true))
            {
                this.vpuControl.GetUploadDuringRec();
            }
            // The shared helper stops the upload, switches to PC_LIVE and restarts live.
            return UploadToLiveSub();
        }
        /// <summary>
        /// The parameterless form always asks for live to be restarted.
        /// </summary>
        protected ResultCode UploadToLiveSub()
        {
            return UploadToLiveSub(true);
        }
        /// <summary>
        /// With startLive false, the device ends in PC_LIVE without StartLive being called;
        /// ChangeMode_V25_FE.UploadToArchive uses it that way.
        /// </summary>
        protected ResultCode UploadToLiveSub(bool startLive)
        {
            // StopUpload runs first, and any non-Success code, such as
            // CannotModeChangeForUploading, ends the transition before a mode command is sent.
            ResultCode resultCode = StopUpload();
            if (resultCode != ResultCode.Success)
            {
                return resultCode;
            }

            // モードをライブに変更
            resultCode = this.vpuControl.RequestCommand.UISetModeFE(new string[] { "PC_LIVE" });
            // A failed PC_LIVE command is logged and returned with live not restarted.
            if (resultCode != ResultCode.Success)
            {
                log.OutputErrLogging(resultCode.ToString());
                return resultCode;
            }
            if (startLive)
            {
                // ライブ再開
                return this.vpuControl.StartLive();
            }
            else
            {
                // At this point resultCode can only be Success, because the failure branch above
                // has already returned.
                return resultCode;
            }
        }


        /// <summary>
        /// アップロード→アーカイブ
        /// </summary>
        /// <returns></returns>
        protected override ResultCode UploadToArchive()
        {
            if ((this.vpuControl.GetVpuUR() == true) && (this.vpuControl.GetVpuUR() == true))
            {
                this.vpuControl.GetUploadDuringRec();
            }
            // The upload must be stopped before the archive command; if it is still running, that
            // refusal code is returned instead.
            ResultCode resultCode = StopUpload();
            if (resultCode != ResultCode.Success)
            {
                return resultCode;
            }

            // アーカイブにモード変更する
            return this.vpuControl.RequestCommand.UISetModeFE(new string[] { "PC_ARCHIVE" });
        }


        /// <summary>
        /// アップロード→アップロード
        /// </summary>
        /// <returns></returns>
        protected override ResultCode UploadToUpload()
        {
            // モード変更しない
            return ResultCode.Success;
        }


        #region   アップロード→オフィサー

        /// <summary>
        /// アップロード→オフィサー
        /// </summary>
        /// <returns></returns>
        protected override ResultCode UploadToOfficer()
        {
            // 正規の動きからこない
            log.OutputErrLogging("");
            return ResultCode.CannotModeChange;
        }


        /// <summary>
        /// アップロード→リストア
        /// </summary>
        /// <returns></returns>
        protected override ResultCode UploadToRestore()
        {
            // 正規の動きからこない
            log.OutputErrLogging("");
            return ResultCode.CannotModeChange;
        }
        #endregion


        /// <summary>
        /// アップロード→管理
        /// </summary>
        /// <returns></returns>
        protected override ResultCode UploadToAdmin()
        {
            // The recording check only runs when GetVpuUR() is true and GetUploadDuringRec() is
            // anything other than Off. In every other case the transition goes on to stop the
            // upload even while recording.
            if (this.vpuControl.GetVpuUR())
            {
                if ((this.vpuControl.GetVpuUR() == false) || (this.vpuControl.GetUploadDuringRec() != SwitchValueDefaultOff.Off))
                {
                    if (this.vpuControl.IsRecording())
                    {
                        return ResultCode.CannotModeChangeForRecording;
                    }
                }
            }

            // アップロードを停止する
            ResultCode resultCode = StopUpload();
            // If the upload is still running after StopUpload, the admin command is not sent.
            if (resultCode != ResultCode.Success)
            {
                return resultCode;
            }

            // 管理にモード変更する
            return this.vpuControl.RequestCommand.UISetModeFE(new string[] { "PC_ADMIN" });
        }


        /// <summary>
        /// アップロード→アイドル
        /// </summary>
        /// <returns></returns>
        protected override ResultCode UploadToIdle()
        {
            //通常ありえない。アイドル関連はSV側で処理
            log.OutputErrLogging("");
            return ResultCode.CannotModeChange;
        }


        /// <summary>
        /// アップロード→画像取出
        /// </summary>
        /// <returns></returns>
        protected override ResultCode UploadToExport()
        {
            // Uses the same recording condition as UploadToAdmin: recording blocks export only
            // when UR is true and upload-during-recording is not Off.
            if (this.vpuControl.GetVpuUR())
            {
                if ((this.vpuControl.GetVpuUR() == false) || (this.vpuControl.GetUploadDuringRec() != SwitchValueDefaultOff.Off))
                {
                    if (this.vpuControl.IsRecording())
                    {
                        return ResultCode.CannotModeChangeForRecording;
                    }
                }
            }
            return UploadToExportSub();
        }
        /// <summary>
        /// This step carries no recording guard; it stops the upload, then requests EXPORT, and
        /// ChangeMode_V25_FE calls it directly.
        /// </summary>
        protected ResultCode UploadToExportSub()
        {
            // アップロードを停止する
            ResultCode resultCode = StopUpload();
            // CannotModeChangeForUploading from StopUpload is passed back to the caller unchanged.
            if (resultCode != ResultCode.Success)
            {
                return resultCode;
            }

            // 画像取り出しにモード変更する
            return this.vpuControl.RequestCommand.UISetModeFE(new string[] { "PC_UPLOAD", "MANUAL", "EXPORT" });
        }


        /// <summary>
        /// アップロード→DVD
        /// </summary>
        /// <returns></returns>
        protected override ResultCode UploadToDVD()
        {
            // Uses the same recording condition as UploadToAdmin and UploadToExport.
            if (this.vpuControl.GetVpuUR())
            {
                if ((this.vpuControl.GetVpuUR() == false) || (this.vpuControl.GetUploadDuringRec() != SwitchValueDefaultOff.Off))
                {
                    if (this.vpuControl.IsRecording())
                    {
                        return ResultCode.CannotModeChangeForRecording;
                    }
                }
            }
            return UploadToDVDSub();
        }
        /// <summary>
        /// Stops the upload, then requests DVD-BURN, with no recording guard.
        /// </summary>
        protected ResultCode UploadToDVDSub()
        {
            // アップロードを停止する
            ResultCode resultCode = StopUpload();
            if (resultCode != ResultCode.Success)
            {
                return resultCode;
            }

            // DVDにモード変更する
            return this.vpuControl.RequestCommand.UISetModeFE(new string[] { "PC_UPLOAD", "MANUAL", "DVD-BURN" });
        }
        #endregion

        #region   オフィサー
        /// <summary>
        /// オフィサー→切断
        /// </summary>
        /// <returns></returns>
        protected override ResultCode OfficerToDisconnect()
        {
            // ここ来ることないんちゃう？？
            log.OutputErrLogging("");
            // Every transition out of officer only logs an empty error and refuses, without
            // sending any command.
            return ResultCode.CannotModeChange;
        }


        /// <summary>
        /// オフィサー→ライブ
        /// </summary>
        /// <returns></returns>
        protected override ResultCode OfficerToLive()
        {
            // ここ来ることないんちゃう？？
            log.OutputErrLogging("");
            return ResultCode.CannotModeChange;
        }


        /// <summary>
        /// オフィサー→アーカイブ
        /// </summary>
        /// <returns></returns>
        protected override ResultCode OfficerToArchive()
        {
            // ここ来ることないんちゃう？？
            log.OutputErrLogging("");
            return ResultCode.CannotModeChange;
        }


        /// <summary>
        /// オフィサー→アップロード
        /// </summary>
        /// <returns></returns>
        protected override ResultCode OfficerToUpload()
        {
            // ここ来ることないんちゃう？？
            log.OutputErrLogging("");
            return ResultCode.CannotModeChange;
        }


        /// <summary>
        /// オフィサー→オフィサー
        /// </summary>
        /// <returns></returns>
        protected override ResultCode OfficerToOfficer()
        {
            // ここ来ることないんちゃう？？
            log.OutputErrLogging("");
            return ResultCode.CannotModeChange;
        }


        /// <summary>
        /// オフィサー→リストア
        /// </summary>
        /// <returns></returns>
        protected override ResultCode OfficerToRestore()
        {
            // ここ来ることないんちゃう？？
            log.OutputErrLogging("");
            return ResultCode.CannotModeChange;
        }


        /// <summary>
        /// オフィサー→管理
        /// </summary>
        /// <returns></returns>
        protected override ResultCode OfficerToAdmin()
        {
            // ここ来ることないんちゃう？？
            log.OutputErrLogging("");
            return ResultCode.CannotModeChange;
        }


        /// <summary>
        /// オフィサー→アイドル
        /// </summary>
        /// <returns></returns>
        protected override ResultCode OfficerToIdle()
        {
            //通常ありえない。アイドル関連はSV側で処理
            log.OutputErrLogging("");
            return ResultCode.CannotModeChange;
        }


        /// <summary>
        /// オフィサー→画像取出
        /// </summary>
        /// <returns></returns>
        protected override ResultCode OfficerToExport()
        {
            // ここ来ることないんちゃう？？
            log.OutputErrLogging("");
            return ResultCode.CannotModeChange;
        }


        /// <summary>
        /// オフィサー→DVD
        /// </summary>
        /// <returns></returns>
        protected override ResultCode OfficerToDVD()
        {
            // ここ来ることないんちゃう？？
            log.OutputErrLogging("");
            return ResultCode.CannotModeChange;
        }
        #endregion


        #region   リストア
        /// <summary>
        /// リストア→切断
        /// </summary>
        /// <returns></returns>
        protected override ResultCode RestoreToDisconnect()
        {
            // ここ来ることないんちゃう？？
            log.OutputErrLogging("");
            // Every transition out of restore refuses in the same way as the officer transitions.
            return ResultCode.CannotModeChange;
        }


        /// <summary>
        /// リストア→ライブ
        /// </summary>
        /// <returns></returns>
        protected override ResultCode RestoreToLive()
        {
            // ここ来ることないんちゃう？？
            log.OutputErrLogging("");
            return ResultCode.CannotModeChange;
        }


        /// <summary>
        /// リストア→アーカイブ
        /// </summary>
        /// <returns></returns>
        protected override ResultCode RestoreToArchive()
        {
            // ここ来ることないんちゃう？？
            log.OutputErrLogging("");
            return ResultCode.CannotModeChange;
        }


        /// <summary>
        /// リストア→アップロード
        /// </summary>
        /// <returns></returns>
        protected override ResultCode RestoreToUpload()
        {
            // ここ来ることないんちゃう？？
            log.OutputErrLogging("");
            return ResultCode.CannotModeChange;
        }


        /// <summary>
        /// リストア→オフィサー
        /// </summary>
        /// <returns></returns>
        protected override ResultCode RestoreToOfficer()
        {
            // ここ来ることないんちゃう？？
            log.OutputErrLogging("");
            return ResultCode.CannotModeChange;
        }


        /// <summary>
        /// リストア→リストア
        /// </summary>
        /// <returns></returns>
        protected override ResultCode RestoreToRestore()
        {
            // ここ来ることないんちゃう？？
            log.OutputErrLogging("");
            return ResultCode.CannotModeChange;
        }


        /// <summary>
        /// リストア→管理
        /// </summary>
        /// <returns></returns>
        protected override ResultCode RestoreToAdmin()
        {
            // ここ来ることないんちゃう？？
            log.OutputErrLogging("");
            return ResultCode.CannotModeChange;
        }


        /// <summary>
        /// リストア→アイドル
        /// </summary>
        /// <returns></returns>
        protected override ResultCode RestoreToIdle()
        {
            //通常ありえない。アイドル関連はSV側で処理
            log.OutputErrLogging("");
            return ResultCode.CannotModeChange;
        }


        /// <summary>
        /// リストア→画像取出
        /// </summary>
        /// <returns></returns>
        protected override ResultCode RestoreToExport()
        {
            // ここ来ることないんちゃう？？
            log.OutputErrLogging("");
            return ResultCode.CannotModeChange;
        }


        /// <summary>
        /// リストア→DVD
        /// </summary>
        /// <returns></returns>
        protected override ResultCode RestoreToDVD()
        {
            // ここ来ることないんちゃう？？
            log.OutputErrLogging("");
            return ResultCode.CannotModeChange;
        }
        #endregion


        #region   管理
        /// <summary>
        /// 管理→切断
        /// </summary>
        /// <returns></returns>
        protected override ResultCode AdminToDisconnect()
        {
            // Inherited behaviour is kept for admin to disconnect.
            return base.AdminToDisconnect();
        }


        /// <summary>
        /// 管理→ライブ
        /// </summary>
        /// <returns></returns>
        protected override ResultCode AdminToLive()
        {
            // モードをライブに変更
            ResultCode resultCode = this.vpuControl.RequestCommand.UISetModeFE(new string[] { "PC_LIVE" });
            // Live is started only after a successful PC_LIVE command; on failure the code is
            // logged and returned.
            if (resultCode != ResultCode.Success)
            {
                log.OutputErrLogging(resultCode.ToString());
                // モード変更に失敗
                return resultCode;
            }

            // ライブ再開
            return this.vpuControl.StartLive();
        }


        /// <summary>
        /// 管理→アーカイブ
        /// </summary>
        /// <returns></returns>
        protected override ResultCode AdminToArchive()
        {
            // アーカイブにモード変更する
            return this.vpuControl.RequestCommand.UISetModeFE(new string[] { "PC_ARCHIVE" });
        }


        /// <summary>
        /// 管理→アップロード
        /// </summary>
        /// <returns></returns>
        protected override ResultCode AdminToUpload()
        {
            // The upload switch from admin has no recording guard and calls neither StopLive nor
            // StopUpload. Manual sends the MANUAL UPLOAD form, and any other mode sends AUTO.
            if (this.vpuControl.GetAutoUploadMode() == UploadType.Manual)
            {
                // アップロード(マニュアル)にモード変更する
                return this.vpuControl.RequestCommand.UISetModeFE(new string[] { "PC_UPLOAD", "MANUAL", "UPLOAD" });
            }

            // アップロード(自動)にモード変更する
            return this.vpuControl.RequestCommand.UISetModeFE(new string[] { "PC_UPLOAD", "AUTO" });
        }


        /// <summary>
        /// 管理→オフィサー
        /// </summary>
        /// <returns></returns>
        protected override ResultCode AdminToOfficer()
        {
            // 管理にいる時に起動、処理はSV側で。
            log.OutputErrLogging("");
            // Officer and restore are refused even from admin, with the same empty log line.
            return ResultCode.CannotModeChange;
        }


        /// <summary>
        /// 管理→リストア
        /// </summary>
        /// <returns></returns>
        protected override ResultCode AdminToRestore()
        {
            // 管理にいる時に起動、処理はSV側で。
            log.OutputErrLogging("");
            return ResultCode.CannotModeChange;
        }


        /// <summary>
        /// 管理→管理
        /// </summary>
        /// <returns></returns>
        protected override ResultCode AdminToAdmin()
        {
            // 管理にモード変更する
            return this.vpuControl.RequestCommand.UISetModeFE(new string[] { "PC_ADMIN" });
        }


        /// <summary>
        /// 管理→アイドル
        /// </summary>
        /// <returns></returns>
        protected override ResultCode AdminToIdle()
        {
            //通常ありえない。アイドル関連はSV側で処理
            log.OutputErrLogging("");
            return ResultCode.CannotModeChange;
        }


        /// <summary>
        /// 管理→画像取出
        /// </summary>
        /// <returns></returns>
        protected override ResultCode AdminToExport()
        {
            // 画像取り出しにモード変更する
            return this.vpuControl.RequestCommand.UISetModeFE(new string[] { "PC_UPLOAD", "MANUAL", "EXPORT" });
        }


        /// <summary>
        /// 管理→DVD
        /// </summary>
        /// <returns></returns>
        protected override ResultCode AdminToDVD()
        {
            // DVDにモード変更する
            return this.vpuControl.RequestCommand.UISetModeFE(new string[] { "PC_UPLOAD", "MANUAL", "DVD-BURN" });
        }
        #endregion


        #region   アイドル
        /// <summary>
        /// アイドル→切断
        /// </summary>
        /// <returns></returns>
        protected override ResultCode IdleToDisconnect()
        {
            //通常ありえない。アイドル関連はSV側で処理
            log.OutputErrLogging("");
            // Every transition out of idle refuses with CannotModeChange.
            return ResultCode.CannotModeChange;
        }


        /// <summary>
        /// アイドル→ライブ
        /// </summary>
        /// <returns></returns>
        protected override ResultCode IdleToLive()
        {
            //通常ありえない。アイドル関連はSV側で処理
            log.OutputErrLogging("");
            return ResultCode.CannotModeChange;
        }


        /// <summary>
        /// アイドル→アーカイブ
        /// </summary>
        /// <returns></returns>
        protected override ResultCode IdleToArchive()
        {
            //通常ありえない。アイドル関連はSV側で処理
            log.OutputErrLogging("");
            return ResultCode.CannotModeChange;
        }


        /// <summary>
        /// アイドル→アップロード
        /// </summary>
        /// <returns></returns>
        protected override ResultCode IdleToUpload()
        {
            //通常ありえない。アイドル関連はSV側で処理
            log.OutputErrLogging("");
            return ResultCode.CannotModeChange;
        }


        /// <summary>
        /// アイドル→オフィサー
        /// </summary>
        /// <returns></returns>
        protected override ResultCode IdleToOfficer()
        {
            //通常ありえない。アイドル関連はSV側で処理
            log.OutputErrLogging("");
            return ResultCode.CannotModeChange;
        }


        /// <summary>
        /// アイドル→リストア
        /// </summary>
        /// <returns></returns>
        protected override ResultCode IdleToRestore()
        {
            //通常ありえない。アイドル関連はSV側で処理
            log.OutputErrLogging("");
            return ResultCode.CannotModeChange;
        }


        /// <summary>
        /// アイドル→管理
        /// </summary>
        /// <returns></returns>
        protected override ResultCode IdleToAdmin()
        {
            //通常ありえない。アイドル関連はSV側で処理
            log.OutputErrLogging("");
            return ResultCode.CannotModeChange;
        }


        /// <summary>
        /// アイドル→アイドル
        /// </summary>
        /// <returns></returns>
        protected override ResultCode IdleToIdle()
        {
            //通常ありえない。アイドル関連はSV側で処理
            log.OutputErrLogging("");
            return ResultCode.CannotModeChange;
        }


        /// <summary>
        /// アイドル→画像取出
        /// </summary>
        /// <returns></returns>
        protected override ResultCode IdleToExport()
        {
            //通常ありえない。アイドル関連はSV側で処理
            log.OutputErrLogging("");
            return ResultCode.CannotModeChange;
        }


        /// <summary>
        /// アイドル→DVD
        /// </summary>
        /// <returns></returns>
        protected override ResultCode IdleToDVD()
        {
            //通常ありえない。アイドル関連はSV側で処理
            log.OutputErrLogging("");
            return ResultCode.CannotModeChange;
        }
        #endregion


        #region   画像取出
        /// <summary>
        /// 画像取出→切断
        /// </summary>
        /// <returns></returns>
        protected override ResultCode ExportToDisconnect()
        {
            // Inherited behaviour is kept for export to disconnect.
            return base.ExportToDisconnect();
        }


        /// <summary>
        /// 画像取出→ライブ
        /// </summary>
        /// <returns></returns>
        protected override ResultCode ExportToLive()
        {
            // The work is done in ExportToLiveSub so that ChangeMode_V25_FE can call the same
            // steps.
            return ExportToLiveSub();
        }
        protected ResultCode ExportToLiveSub()
        {
            // An import in progress blocks the change before any command is sent.
            if (this.vpuControl.IsImporting())
            {
                return ResultCode.CannotModeChangeForImporting;
            }
            // モードをライブに変更
            ResultCode resultCode = this.vpuControl.RequestCommand.UISetModeFE(new string[] { "PC_LIVE" });
            if (resultCode != ResultCode.Success)
            {
                log.OutputErrLogging(resultCode.ToString());
                // モード変更に失敗
                return resultCode;
            }

            // ライブ再開
            return this.vpuControl.StartLive();
        }


        /// <summary>
        /// 画像取出→アーカイブ
        /// </summary>
        /// <returns></returns>
        protected override ResultCode ExportToArchive()
        {
            // An import in progress blocks archive; otherwise the archive command's result is
            // returned directly.
            if (this.vpuControl.IsImporting())
            {
                return ResultCode.CannotModeChangeForImporting;
            }
            return this.vpuControl.RequestCommand.UISetModeFE(new string[] { "PC_ARCHIVE" });
        }


        /// <summary>
        /// 画像取出→アップロード
        /// </summary>
        /// <returns></returns>
        protected override ResultCode ExportToUpload()
        {
            return ExportToUploadSub();
        }

        /// <summary>
        /// Checks for an import first, then picks the MANUAL UPLOAD form or AUTO the same way as
        /// ArchiveToUploadSub.
        /// </summary>
        protected ResultCode ExportToUploadSub()
        {
            if (this.vpuControl.IsImporting())
            {
                return ResultCode.CannotModeChangeForImporting;
            }
            if (this.vpuControl.GetAutoUploadMode() == UploadType.Manual)
            {
                // アップロード(マニュアル)にモード変更する
                return this.vpuControl.RequestCommand.UISetModeFE(new string[] { "PC_UPLOAD", "MANUAL", "UPLOAD" });
            }

            // アップロード(自動)にモード変更する
            return this.vpuControl.RequestCommand.UISetModeFE(new string[] { "PC_UPLOAD", "AUTO" });
        }


        /// <summary>
        /// 画像取出→オフィサー
        /// </summary>
        /// <returns></returns>
        protected override ResultCode ExportToOfficer()
        {
            // ここ来ることないんちゃう？？
            log.OutputErrLogging("");
            return ResultCode.CannotModeChange;
        }


        /// <summary>
        /// 画像取出→リストア
        /// </summary>
        /// <returns></returns>
        protected override ResultCode ExportToRestore()
        {
            // ここ来ることないんちゃう？？
            log.OutputErrLogging("");
            return ResultCode.CannotModeChange;
        }


        /// <summary>
        /// 画像取出→管理
        /// </summary>
        /// <returns></returns>
        protected override ResultCode ExportToAdmin()
        {
            // An import in progress blocks admin in the same way.
            if (this.vpuControl.IsImporting())
            {
                return ResultCode.CannotModeChangeForImporting;
            }
            // 管理にモード変更する
            return this.vpuControl.RequestCommand.UISetModeFE(new string[] { "PC_ADMIN" });
        }


        /// <summary>
        /// 画像取出→アイドル
        /// </summary>
        /// <returns></returns>
        protected override ResultCode ExportToIdle()
        {
            //通常ありえない。アイドル関連はSV側で処理
            log.OutputErrLogging("");
            return ResultCode.CannotModeChange;
        }


        /// <summary>
        /// 画像取出→画像取出
        /// </summary>
        /// <returns></returns>
        protected override ResultCode ExportToExport()
        {
            // Export to export needs no command and always succeeds.
            return ResultCode.Success;
        }


        /// <summary>
        /// 画像取出→DVD
        /// </summary>
        /// <returns></returns>
        protected override ResultCode ExportToDVD()
        {
            return ExportToDVDSub();
        }

        /// <summary>
        /// An import in progress blocks DVD; otherwise the DVD-BURN command is sent.
        /// </summary>
        protected ResultCode ExportToDVDSub()
        {
            if (this.vpuControl.IsImporting())
            {
                return ResultCode.CannotModeChangeForImporting;
            }
            // DVDにモード変更する
            return this.vpuControl.RequestCommand.UISetModeFE(new string[] { "PC_UPLOAD", "MANUAL", "DVD-BURN" });
        }
        #endregion


        #region   DVD
        /// <summary>
        /// DVD→切断
        /// </summary>
        /// <returns></returns>
        protected override ResultCode DVDToDisconnect()
        {
            return base.DVDToDisconnect();
        }


        /// <summary>
        /// DVD→ライブ
        /// </summary>
        /// <returns></returns>
        protected override ResultCode DVDToLive()
        {
            return DVDToLiveSub();
        }
        /// <summary>
        /// Unlike the other transitions out of DVD, no IsDVDBurning check comes before the PC_LIVE
        /// command.
        /// </summary>
        protected ResultCode DVDToLiveSub()
        {
            // モードをライブに変更
            ResultCode resultCode = this.vpuControl.RequestCommand.UISetModeFE(new string[] { "PC_LIVE" });
            if (resultCode != ResultCode.Success)
            {
                log.OutputErrLogging(resultCode.ToString());
                // モード変更に失敗
                return resultCode;
            }

            // ライブ再開
            return this.vpuControl.StartLive();
        }


        /// <summary>
        /// DVD→アーカイブ
        /// </summary>
        /// <returns></returns>
        protected override ResultCode DVDToArchive()
        {
            // A DVD burn in progress blocks the switch to archive.
            if (this.vpuControl.IsDVDBurning())
            {
                return ResultCode.CannotModeChangeForDVDBurn;
            }

            // アーカイブにモード変更する
            return this.vpuControl.RequestCommand.UISetModeFE(new string[] { "PC_ARCHIVE" });
        }


        /// <summary>
        /// DVD→アップロード
        /// </summary>
        /// <returns></returns>
        protected override ResultCode DVDToUpload()
        {
            return DVDToUploadSub();
        }
        protected ResultCode DVDToUploadSub()
        {
            // A burn in progress blocks the upload switch. After that, the choice between MANUAL
            // and AUTO works as in ArchiveToUploadSub.
            if (this.vpuControl.IsDVDBurning())
            {
                return ResultCode.CannotModeChangeForDVDBurn;
            }
            if (this.vpuControl.GetAutoUploadMode() == UploadType.Manual)
            {
                // アップロード(マニュアル)にモード変更する
                return this.vpuControl.RequestCommand.UISetModeFE(new string[] { "PC_UPLOAD", "MANUAL", "UPLOAD" });
            }

            // アップロード(自動)にモード変更する
            return this.vpuControl.RequestCommand.UISetModeFE(new string[] { "PC_UPLOAD", "AUTO" });
        }


        /// <summary>
        /// DVD→オフィサー
        /// </summary>
        /// <returns></returns>
        protected override ResultCode DVDToOfficer()
        {
            // ここ来ることないんちゃう？？
            log.OutputErrLogging("");
            return ResultCode.CannotModeChange;
        }


        /// <summary>
        /// DVD→リストア
        /// </summary>
        /// <returns></returns>
        protected override ResultCode DVDToRestore()
        {
            // ここ来ることないんちゃう？？
            log.OutputErrLogging("");
            return ResultCode.CannotModeChange;
        }


        /// <summary>
        /// DVD→管理
        /// </summary>
        /// <returns></returns>
        protected override ResultCode DVDToAdmin()
        {
            // A burn in progress blocks admin.
            if (this.vpuControl.IsDVDBurning())
            {
                return ResultCode.CannotModeChangeForDVDBurn;
            }
            // 管理にモード変更する
            return this.vpuControl.RequestCommand.UISetModeFE(new string[] { "PC_ADMIN" });
        }


        /// <summary>
        /// DVD→アイドル
        /// </summary>
        /// <returns></returns>
        protected override ResultCode DVDToIdle()
        {
            //通常ありえない。アイドル関連はSV側で処理
            log.OutputErrLogging("");
            return ResultCode.CannotModeChange;
        }


        /// <summary>
        /// DVD→画像取出
        /// </summary>
        /// <returns></returns>
        protected override ResultCode DVDToExport()
        {
            return DVDToExportSub();
        }
        protected ResultCode DVDToExportSub()
        {
            // A burn in progress blocks export.
            if (this.vpuControl.IsDVDBurning())
            {
                return ResultCode.CannotModeChangeForDVDBurn;
            }
            // 画像取り出しにモード変更する
            return this.vpuControl.RequestCommand.UISetModeFE(new string[] { "PC_UPLOAD", "MANUAL", "EXPORT" });
        }


        /// <summary>
        /// DVD→DVD
        /// </summary>
        /// <returns></returns>
        protected override ResultCode DVDToDVD()
        {
            // モード変更しない
            return ResultCode.Success;
        }
        #endregion

        /// <summary>
        /// 自動アップロード停止
        /// </summary>
        /// <returns></returns>
        protected ResultCode StopUpload()
        {
            // The stop request and StopLive are made only when an auto upload is flagged as
            // running. For example, if IsAutoUploading is false but IsFileUploading is true,
            // nothing is stopped and the method returns CannotModeChangeForUploading.
            if (this.vpuControl.IsAutoUploading)
            {
                this.vpuControl.GetBECommunicationInterface().StopFileUpload();

                // ライブを停止する
                if (this.vpuControl.StopLive() != ResultCode.Success)
                {
                    log.OutputErrLogging("");
                    // アップロードは継続されているかもしれない。でも覚える必要は無い、続けさせてね。
                }
            }

            // IsFileUploading is checked once, right after the stop request, so an upload that has
            // not finished stopping by then still refuses the transition.
            if (this.vpuControl.GetBECommunicationInterface().IsFileUploading())
            {
                return ResultCode.CannotModeChangeForUploading;
            }
            // Success means no file upload was reported, so the caller may go on with its mode
            // command.
            return ResultCode.Success;

        }

    }
}
