/*
 * Changes a subset of the ChangeMode_V20_FE transitions; every other transition keeps the V20
 * behaviour. Each admin request here is sent as PC_ADMIN with a FORCE token. Archive as a target
 * is reached either by a PC_LIVE command with no StartLive or, from live, by stopping live alone.
 * ArchiveToLive only calls StartLive. The recording guards on the live, archive and upload
 * transitions are dropped by calling the V20 helper methods directly. Archive to admin, export and
 * DVD instead run StopUpload first.
 */
using Lorvolin.PRIVATRA.ICV.FESDK;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// モード変更クラス(V25)(FE)
    /// </summary>
    internal class ChangeMode_V25_FE : ChangeMode_V20_FE
    {
        /// <summary>
        /// インスタンス作成
        /// </summary>
        /// <param name="vpu"></param>
        public ChangeMode_V25_FE(IVpuControl vpu)
            : base(vpu)
        {
        }

        #region Admin

        /// <summary>
        /// 管理→アーカイブ
        /// </summary>
        /// <returns></returns>
        protected override ResultCode AdminToArchive()
        {
            // Requests PC_LIVE with no StartLive call, so the device mode changes here but live is
            // not started.
            return this.vpuControl.RequestCommand.UISetModeFE(new string[] { "PC_LIVE" });
        }

        /// <summary>
        /// 管理→管理
        /// </summary>
        /// <returns></returns>
        protected override ResultCode AdminToAdmin()
        {
            // The second token FORCE is appended to the admin request, as in every admin target in
            // this class.
            return this.vpuControl.RequestCommand.UISetModeFE(new string[] { "PC_ADMIN", "FORCE" });
        }

        /// <summary>
        /// 管理→ライブ
        /// </summary>
        /// <returns></returns>
        protected override ResultCode AdminToLive()
        {
            // モードをライブに変更
            ResultCode resultCode = this.vpuControl.RequestCommand.UISetModeFE(new string[] { "PC_LIVE" });
            // On failure the code is logged and returned, and ConfigToLiveFlag is left unchanged.
            if (resultCode != ResultCode.Success)
            {
                log.OutputErrLogging(resultCode.ToString());
                // モード変更に失敗
                return resultCode;
            }

            // The flag is set only after PC_LIVE has succeeded and before StartLive, so it is true
            // whenever StartLive runs on this path.
            this.vpuControl.ConfigToLiveFlag = true;

            // ライブ再開
            return this.vpuControl.StartLive();
        }

        #endregion

        #region  Archive

        /// <summary>
        /// アーカイブ→ライブ
        /// </summary>
        /// <returns></returns>
        protected override ResultCode ArchiveToLive()
        {
            // No mode command is sent, only StartLive, which fits the archive transitions in this
            // class that request PC_LIVE.
            return this.vpuControl.StartLive();
        }


        /// <summary>
        /// アーカイブ→アーカイブ
        /// </summary>
        /// <returns></returns>
        protected override ResultCode ArchiveToArchive()
        {
            // Archive to archive sends nothing and succeeds.
            return ResultCode.Success;
        }


        /// <summary>
        /// アーカイブ→アップロード
        /// </summary>
        /// <returns></returns>
        protected override ResultCode ArchiveToUpload()
        {
            // The V20 recording guard is skipped: the MANUAL or AUTO upload command is sent even
            // while recording.
            return ArchiveToUploadSub();
        }

        /// <summary>
        /// アーカイブ→管理
        /// </summary>
        /// <returns></returns>
        protected override ResultCode ArchiveToAdmin()
        {
            // Replaces the V20 recording check with StopUpload, whose refusal code ends the
            // transition.
            ResultCode resultCode = StopUpload();
            if (resultCode != ResultCode.Success)
            {
                return resultCode;
            }

            // 管理にモード変更する
            return this.vpuControl.RequestCommand.UISetModeFE(new string[] { "PC_ADMIN", "FORCE" });
        }


        /// <summary>
        /// アーカイブ→画像取出
        /// </summary>
        /// <returns></returns>
        protected override ResultCode ArchiveToExport()
        {
            // The upload must be stopped before the export command; the recording check from V20
            // is not applied.
            ResultCode resultCode = StopUpload();
            if (resultCode != ResultCode.Success)
            {
                return resultCode;
            }
            return ArchiveToExportSub();
        }

        /// <summary>
        /// アーカイブ→DVD
        /// </summary>
        /// <returns></returns>
        protected override ResultCode ArchiveToDVD()
        {
            // The same StopUpload precondition applies before DVD-BURN.
            ResultCode resultCode = StopUpload();
            if (resultCode != ResultCode.Success)
            {
                return resultCode;
            }
            return ArchiveToDVDSub();
        }

        #endregion

        #region Disconnect

        #region Disconnect to Other

        /// <summary>
        /// 切断→アーカイブ
        /// </summary>
        /// <returns></returns>  
        protected override ResultCode DisconnectToArchive()
        {
            // Disconnect to archive also uses PC_LIVE, with live not started.
            return this.vpuControl.RequestCommand.UISetModeFE(new string[] { "PC_LIVE" });
        }


        /// <summary>
        /// 切断→管理
        /// </summary>
        /// <returns></returns>
        protected override ResultCode DisconnectToAdmin()
        {
            // Disconnect to admin is sent as a forced admin request.
            return this.vpuControl.RequestCommand.UISetModeFE(new string[] { "PC_ADMIN", "FORCE" });
        }

        #endregion

        #endregion

        #region DVD
        /// <summary>
        /// DVD→ライブ
        /// </summary>
        /// <returns></returns>
        protected override ResultCode DVDToLive()
        {
            // Same as the inherited DVDToLive: PC_LIVE, then StartLive, with no burn check.
            return DVDToLiveSub();
        }

        /// <summary>
        /// DVD→アーカイブ
        /// </summary>
        /// <returns></returns>
        protected override ResultCode DVDToArchive()
        {
            // A burn in progress still blocks the switch; otherwise PC_LIVE is sent instead of
            // PC_ARCHIVE.
            if (this.vpuControl.IsDVDBurning())
            {
                return ResultCode.CannotModeChangeForDVDBurn;
            }

            // アーカイブにモード変更する
            return this.vpuControl.RequestCommand.UISetModeFE(new string[] { "PC_LIVE" });
        }


        /// <summary>
        /// DVD→アップロード
        /// </summary>
        /// <returns></returns>
        protected override ResultCode DVDToUpload()
        {
            // Same steps as the inherited DVD to upload: a burn check, then MANUAL or AUTO.
            return DVDToUploadSub();
        }


        /// <summary>
        /// DVD→管理
        /// </summary>
        /// <returns></returns>
        protected override ResultCode DVDToAdmin()
        {
            // A burn in progress blocks admin, and the admin request carries FORCE.
            if (this.vpuControl.IsDVDBurning())
            {
                return ResultCode.CannotModeChangeForDVDBurn;
            }
            // 管理にモード変更する
            return this.vpuControl.RequestCommand.UISetModeFE(new string[] { "PC_ADMIN", "FORCE" });
        }

        /// <summary>
        /// DVD→画像取出
        /// </summary>
        /// <returns></returns>
        protected override ResultCode DVDToExport()
        {
            // Same steps as the inherited DVD to export: a burn check, then EXPORT.
            return DVDToExportSub();
        }

        #endregion

        #region Export
        /// <summary>
        /// 画像取出→ライブ
        /// </summary>
        /// <returns></returns>
        protected override ResultCode ExportToLive()
        {
            // Same steps as the inherited export to live.
            return ExportToLiveSub();
        }


        /// <summary>
        /// 画像取出→アーカイブ
        /// </summary>
        /// <returns></returns>
        protected override ResultCode ExportToArchive()
        {
            // An import in progress blocks the change; otherwise PC_LIVE is sent for archive.
            if (this.vpuControl.IsImporting())
            {
                return ResultCode.CannotModeChangeForImporting;
            }
            return this.vpuControl.RequestCommand.UISetModeFE(new string[] { "PC_LIVE" });
        }


        /// <summary>
        /// 画像取出→アップロード
        /// </summary>
        /// <returns></returns>
        protected override ResultCode ExportToUpload()
        {
            // Same steps as the inherited export to upload.
            return ExportToUploadSub();
        }

        /// <summary>
        /// 画像取出→管理
        /// </summary>
        /// <returns></returns>
        protected override ResultCode ExportToAdmin()
        {
            // An import in progress blocks admin, and the request carries FORCE.
            if (this.vpuControl.IsImporting())
            {
                return ResultCode.CannotModeChangeForImporting;
            }
            // 管理にモード変更する
            return this.vpuControl.RequestCommand.UISetModeFE(new string[] { "PC_ADMIN", "FORCE" });
        }


        /// <summary>
        /// 画像取出→画像取出
        /// </summary>
        /// <returns></returns>
        protected override ResultCode ExportToExport()
        {
            return ResultCode.Success;
        }


        /// <summary>
        /// 画像取出→DVD
        /// </summary>
        /// <returns></returns>
        protected override ResultCode ExportToDVD()
        {
            // Same steps as the inherited export to DVD.
            return ExportToDVDSub();
        }
        #endregion

        #region Live
        /// <summary>
        /// ライブ→アーカイブ
        /// </summary>
        /// <returns></returns>
        protected override ResultCode LiveToArchive()
        {
            // ライブを停止する
            if (this.vpuControl.StopLive() != ResultCode.Success)
            {
                log.OutputErrLogging("");
                // アップロードは継続されているかもしれない。でも覚える必要は無い、続けさせてね。
            }
            // No mode command and no auto-upload stop request are made. Success is returned even
            // if StopLive failed, leaving the device in the mode it had during live.
            return ResultCode.Success;
        }


        /// <summary>
        /// ライブ→アップロード
        /// </summary>
        /// <returns></returns>
        protected override ResultCode LiveToUpload()
        {
            // ライブを停止する
            if (this.vpuControl.StopLive() != ResultCode.Success)
            {
                // There is no recording guard and no auto-upload stop request. LiveToUploadSub
                // then sends nothing if a periodic auto upload is already running.
                log.OutputErrLogging("");
            }

            // モード変更
            return LiveToUploadSub();
        }

        /// <summary>
        /// ライブ→管理
        /// </summary>
        /// <returns></returns>
        protected override ResultCode LiveToAdmin()
        {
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
            ResultCode resultCode = this.vpuControl.RequestCommand.UISetModeFE(new string[] { "PC_ADMIN", "FORCE" });
            // Same outcome handling as V20: Timeout counts as switched, and any other failure
            // restarts live.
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
        /// ライブ→画像取出
        /// </summary>
        /// <returns></returns>
        protected override ResultCode LiveToExport()
        {
            // ライブ→画像取出
            return LiveToExportSub();
        }


        /// <summary>
        /// ライブ→DVD
        /// </summary>
        /// <returns></returns>
        protected override ResultCode LiveToDVD()
        {
            // ライブ→DVD
            return LiveToDVDSub();
        }
        #endregion

        #region Upload

        /// <summary>
        /// アップロード→ライブ
        /// </summary>
        /// <returns></returns>
        protected override ResultCode UploadToLive()
        {
            // Calls the shared helper directly: stop the upload, send PC_LIVE, then StartLive.
            return UploadToLiveSub();
        }

        /// <summary>
        /// アップロード→アーカイブ
        /// </summary>
        /// <returns></returns>
        protected override ResultCode UploadToArchive()
        {

            // Ends in PC_LIVE without starting live, after the same StopUpload check.
            return UploadToLiveSub(false);
        }



        #region   アップロード→オフィサー


        /// <summary>
        /// アップロード→管理
        /// </summary>
        /// <returns></returns>
        protected override ResultCode UploadToAdmin()
        {

            // アップロードを停止する
            ResultCode resultCode = StopUpload();
            // A refusal from StopUpload is returned before the forced admin request.
            if (resultCode != ResultCode.Success)
            {
                return resultCode;
            }

            // 管理にモード変更する
            return this.vpuControl.RequestCommand.UISetModeFE(new string[] { "PC_ADMIN", "FORCE" });
        }


        /// <summary>
        /// アップロード→画像取出
        /// </summary>
        /// <returns></returns>
        protected override ResultCode UploadToExport()
        {
            // The V20 recording guard is skipped; the upload is still stopped before EXPORT.
            return UploadToExportSub();
        }


        /// <summary>
        /// アップロード→DVD
        /// </summary>
        /// <returns></returns>
        protected override ResultCode UploadToDVD()
        {
            // The V20 recording guard is skipped; the upload is still stopped before DVD-BURN.
            return UploadToDVDSub();
        }
        #endregion
        #endregion
    }
}
