namespace Lorvolin.PRIVATRA.ICV.FESDK
{
	/// <summary>
	/// Change Mode control class for V20BE
	/// </summary>
	internal class ChangeMode_V20_BE : ChangeMode_V19
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="vpu"></param>
		public ChangeMode_V20_BE( IVpuControl vpu )
			: base(vpu)
		{
		}

		#region

		/// <summary>
		/// Processing for before Connection state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode DisconnectToDisconnect()
		{
			return ResultCode.Success;
		}

		/// <summary>
		/// Processing for before Live state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode DisconnectToLive()
		{
			// With the front lid open, this returns Success without sending any mode command, so
			// the unit is never asked to enter live view in that case.
			if (vpuControl.IsOpenFrontLid() == true) {
				return ResultCode.Success;
			}

			// The unit's result is returned as is on both paths. A failure is only logged here; no
			// disconnect or rollback follows.
			ResultCode code = vpuControl.RequestCommand.UISetModeBE( "PC_LIVE" );
			if (code != ResultCode.Success) {
				log.OutputErrLogging(code.ToString());
				return code;
			}

			return code;
		}

		/// <summary>
		/// Processing for before Archive state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode DisconnectToArchive()
		{
			// Archive, officer, restore, export and DVD are rejected from every source state in
			// this class. They log an empty message and return CannotModeChange without talking to
			// the unit.
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}

		/// <summary>
		/// Processing for before Upload state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode DisconnectToUpload()
		{
			// The unit is put into PC_IDLE before the card check, so a card failure leaves it in
			// idle rather than in the mode it was in before. If idle itself fails, the card is
			// never checked.
			ResultCode code = vpuControl.RequestCommand.UISetModeBE( "PC_IDLE" );
			if (code != ResultCode.Success) {
				log.OutputErrLogging("");
				return code;
			}

			// VideoNotFound is treated like Success, so manual upload mode is entered even when
			// the card holds no footage. Any other card result ends the attempt.
			code = vpuControl.CheckCard();
			switch ( code )
			{
			case ResultCode.Success:
			case ResultCode.VideoNotFound:
				// The "MANUAL" argument selects manual upload. Its result is returned unlogged,
				// unlike the card failure below.
				return vpuControl.RequestCommand.UISetModeBE( "PC_UPLOAD", "MANUAL" );

			default:
				log.OutputErrLogging(code.ToString());
				// The result of Disonnect is discarded. The caller always receives the card-check
				// code, so a failed card check reports the card problem, not the disconnect
				// outcome.
				vpuControl.RequestCommand.Disonnect();
				return code;
			}
		}

		/// <summary>
		/// Processing for before Officer state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode DisconnectToOfficer()
		{
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}

		/// <summary>
		/// Processing for before Restore state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode DisconnectToRestore()
		{
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}

		/// <summary>
		/// Processing for before Admin state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode DisconnectToAdmin()
		{
			return vpuControl.RequestCommand.UISetModeBE( "PC_ADMIN" );
		}

		/// <summary>
		/// Processing for before Idle state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode DisconnectToIdle()
		{
			return ResultCode.Success;
		}

		/// <summary>
		/// Processing for before Export state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode DisconnectToExport()
		{
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}

		/// <summary>
		/// Processing for before DVD state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode DisconnectToDVD()
		{
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}

		#endregion

		#region

		/// <summary>
		/// Processing for Live state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode LiveToDisconnect()
		{
			// This defers to the ChangeMode_V19 behaviour unchanged.
			return base.LiveToDisconnect();
		}

		/// <summary>
		/// Processing for Live state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode LiveToLive()
		{
			// Re-sending PC_LIVE while already live is allowed and goes to the unit. This differs
			// from UploadToUpload, which sends nothing.
			return vpuControl.RequestCommand.UISetModeBE( "PC_LIVE" );
		}

		/// <summary>
		/// Processing for Archive state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode LiveToArchive()
		{
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}

		/// <summary>
		/// Processing for Upload state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode LiveToUpload()
		{
			// Streaming blocks upload. The specific code lets the caller tell this apart from a
			// plain CannotModeChange, and nothing is logged.
			return ResultCode.CannotModeChangeForStreaming;
		}

		/// <summary>
		/// Processing for Officer state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode LiveToOfficer()
		{
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}

		/// <summary>
		/// Processing for Restore state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode LiveToRestore()
		{
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}

		/// <summary>
		/// Processing for Admin state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode LiveToAdmin()
		{
			// Admin is blocked while streaming, for the same reason and with the same unlogged
			// result as upload.
			return ResultCode.CannotModeChangeForStreaming;
		}

		/// <summary>
		/// Processing for Idle state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode LiveToIdle()
		{
			return vpuControl.RequestCommand.UISetModeBE( "PC_IDLE" );
		}

		/// <summary>
		/// Processing for Export state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode LiveToExport()
		{
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}

		/// <summary>
		/// Processing for DVD state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode LiveToDVD()
		{
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}

		#endregion

		#region

		/// <summary>
		/// Processing for Connection state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode ArchiveToDisconnect()
		{
			// Archive is never entered here, so every transition out of it is refused the same
			// way.
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}

		/// <summary>
		/// Processing for Live state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode ArchiveToLive()
		{
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}
		
		/// <summary>
		/// Processing for Archive state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode ArchiveToArchive()
		{
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}

		/// <summary>
		/// Processing for Upload state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode ArchiveToUpload()
		{
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}

		/// <summary>
		/// Processing for Officer state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode ArchiveToOfficer()
		{
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}

		/// <summary>
		/// Processing for Restore state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode ArchiveToRestore()
		{
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}

		/// <summary>
		/// Processing for Admin state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode ArchiveToAdmin()
		{
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}

		/// <summary>
		/// Processing for Idle state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode ArchiveToIdle()
		{
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}

		/// <summary>
		/// Processing for Export state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode ArchiveToExport()
		{
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}

		/// <summary>
		/// Processing for DVD state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode ArchiveToDVD()
		{
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}

		#endregion

		#region

		/// <summary>
		/// Processing for Connection state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode UploadToDisconnect()
		{
			// This defers to the ChangeMode_V19 behaviour unchanged.
			return base.UploadToDisconnect();
		}

		/// <summary>
		/// Processing for Live state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode UploadToLive()
		{
			// An import in progress blocks leaving upload mode. The check runs before any command,
			// so the unit's mode is untouched when it is refused.
			if (vpuControl.IsImporting()) {
				return ResultCode.CannotModeChangeForImporting;
			} else {
				// Upload goes to live via PC_IDLE. If idle fails, PC_LIVE is never sent. If
				// PC_LIVE fails, the unit is left in idle, not upload.
				ResultCode code = vpuControl.RequestCommand.UISetModeBE( "PC_IDLE" );
				if (code != ResultCode.Success) {
					log.OutputErrLogging(code.ToString());
					return code;
				}

				code = vpuControl.RequestCommand.UISetModeBE( "PC_LIVE" );
				if (code != ResultCode.Success) {
					log.OutputErrLogging(code.ToString());
					return code;
				}

				return code;
			}
		}

		/// <summary>
		/// Processing for Archive state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode UploadToArchive()
		{
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}

		/// <summary>
		/// Processing for Upload state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode UploadToUpload()
		{
			// Staying in upload sends nothing, so an upload in progress is not restarted.
			return ResultCode.Success;
		}

		/// <summary>
		/// Processing for Officer state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode UploadToOfficer()
		{
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}

		/// <summary>
		/// Processing for Restore state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode UploadToRestore()
		{
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}

		/// <summary>
		/// Processing for Admin state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode UploadToAdmin()
		{
			// The same import guard as UploadToLive applies before any command is sent.
			if (vpuControl.IsImporting()) {
				return ResultCode.CannotModeChangeForImporting;
			} else {
				// Admin is reached from upload only through PC_IDLE. A failed idle stops here with
				// the unit still in upload.
				ResultCode code = vpuControl.RequestCommand.UISetModeBE( "PC_IDLE" );
				if (code != ResultCode.Success) {
					log.OutputErrLogging(code.ToString());
					return code;
				}

				return vpuControl.RequestCommand.UISetModeBE( "PC_ADMIN" );
			}
		}

		/// <summary>
		/// Processing for Idle state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode UploadToIdle()
		{
			// Going to idle is refused during an import, just like the other exits from upload.
			if (vpuControl.IsImporting()) {
				return ResultCode.CannotModeChangeForImporting;
			} else {
				return vpuControl.RequestCommand.UISetModeBE( "PC_IDLE" );
			}
		}

		/// <summary>
		/// Processing for Export state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode UploadToExport()
		{
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}

		/// <summary>
		/// Processing for DVD state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode UploadToDVD()
		{
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}

		#endregion

		#region

		/// <summary>
		/// Processing for Connection state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode OfficerToDisconnect()
		{
			// Officer is never entered here, so every transition out of it is refused.
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}

		/// <summary>
		/// Processing for Live state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode OfficerToLive()
		{
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}

		/// <summary>
		/// Processing for Archive state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode OfficerToArchive()
		{
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}

		/// <summary>
		/// Processing for Upload state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode OfficerToUpload()
		{
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}

		/// <summary>
		/// Processing for Officer state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode OfficerToOfficer()
		{
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}

		/// <summary>
		/// Processing for Restore state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode OfficerToRestore()
		{
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}

		/// <summary>
		/// Processing for Admin state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode OfficerToAdmin()
		{
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}

		/// <summary>
		/// Processing for Export state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode OfficerToExport()
		{
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}

		/// <summary>
		/// Processing for DVD state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode OfficerToDVD()
		{
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}

		#endregion

		#region

		/// <summary>
		/// Processing for Connection state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode RestoreToDisconnect()
		{
			// Restore is never entered here, so every transition out of it is refused.
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}

		/// <summary>
		/// Processing for Live state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode RestoreToLive()
		{
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}

		/// <summary>
		/// Processing for Archive state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode RestoreToArchive()
		{
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}

		/// <summary>
		/// Processing for Upload state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode RestoreToUpload()
		{
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}

		/// <summary>
		/// Processing for Officer state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode RestoreToOfficer()
		{
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}

		/// <summary>
		/// Processing for Restore state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode RestoreToRestore()
		{
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}

		/// <summary>
		/// Processing for Admin state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode RestoreToAdmin()
		{
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}

		/// <summary>
		/// Processing for Idle state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode RestoreToIdle()
		{
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}

		/// <summary>
		/// Processing for Export state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode RestoreToExport()
		{
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}

		/// <summary>
		/// Processing for DVD state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode RestoreToDVD()
		{
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}

		#endregion

		#region

		/// <summary>
		/// Processing for Connection state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode AdminToDisconnect()
		{
			// This defers to the ChangeMode_V19 behaviour unchanged.
			return base.AdminToDisconnect();
		}

		/// <summary>
		/// Processing for Live state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode AdminToLive()
		{
			// Admin mode must go through idle first. Live and upload return
			// CannotModeChangeForAdminMode without logging.
			return ResultCode.CannotModeChangeForAdminMode;
		}

		/// <summary>
		/// Processing for Archive state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode AdminToArchive()
		{
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}

		/// <summary>
		/// Processing for Upload state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode AdminToUpload()
		{
			return ResultCode.CannotModeChangeForAdminMode;
		}

		/// <summary>
		/// Processing for Officer state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode AdminToOfficer()
		{
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}

		/// <summary>
		/// Processing for Restore state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode AdminToRestore()
		{
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}

		/// <summary>
		/// Processing for Admin state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode AdminToAdmin()
		{
			// Re-entering admin re-sends PC_ADMIN to the unit.
			return vpuControl.RequestCommand.UISetModeBE( "PC_ADMIN" );
		}

		/// <summary>
		/// Processing for Idle state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode AdminToIdle()
		{
			// Leaving admin for idle is still refused while an import is running.
			if (vpuControl.IsImporting()) {
				return ResultCode.CannotModeChangeForImporting;
			} else {
				return vpuControl.RequestCommand.UISetModeBE( "PC_IDLE" );
			}
		}

		/// <summary>
		/// Processing for Export state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode AdminToExport()
		{
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}

		/// <summary>
		/// Processing for DVD state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode AdminToDVD()
		{
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}


		#region ModeChange



		/// <summary>
		/// Processing for Idle state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode IdleToDisconnect()
		{
			// PIClose runs before Disonnect and its result is ignored. Only the disconnect result
			// reaches the caller.
			vpuControl.RequestCommand.PIClose();
			return vpuControl.RequestCommand.Disonnect();
		}
		

		/// <summary>
		/// Processing for Live state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode IdleToLive()
		{
			// A failure is logged and then returned. Both paths return the same code.
			ResultCode code = vpuControl.RequestCommand.UISetModeBE( "PC_LIVE" );
			if (code != ResultCode.Success) {
				log.OutputErrLogging(code.ToString());
				return code;
			}

			return code;
		}

		/// <summary>
		/// Protected override ResultCode IdleToArchive()
		/// </summary>
		/// <returns></returns>
		protected override ResultCode IdleToArchive()
		{
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}

		/// <summary>
		/// Processing for Upload state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode IdleToUpload()
		{
			// Unlike DisconnectToUpload, no PC_IDLE is sent first, since the unit is already idle.
			// A failed card check also does not disconnect; it only logs and returns the card
			// code.
			ResultCode code = vpuControl.CheckCard();
			switch ( code )
			{
			case ResultCode.Success:
			// Missing footage still allows manual upload mode.
			case ResultCode.VideoNotFound:
				return vpuControl.RequestCommand.UISetModeBE( "PC_UPLOAD", "MANUAL" );

			default:
				log.OutputErrLogging(code.ToString());
				return code;
			}
		}

		/// <summary>
		/// Processing for Officer state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode IdleToOfficer()
		{
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}

		/// <summary>
		/// Processing for Restore state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode IdleToRestore()
		{
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}

		/// <summary>
		/// Processing for Admin state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode IdleToAdmin()
		{
			// Admin is entered directly from idle with no import or streaming check.
			return vpuControl.RequestCommand.UISetModeBE( "PC_ADMIN" );
		}

		/// <summary>
		/// Processing for Idle state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode IdleToIdle()
		{
			// Re-sending PC_IDLE while idle is allowed and goes to the unit.
			return vpuControl.RequestCommand.UISetModeBE( "PC_IDLE" );
		}

		/// <summary>
		/// Processing for Export state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode IdleToExport()
		{
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}

		/// <summary>
		/// Processing for DVD state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode IdleToDVD()
		{
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}





		/// <summary>
		/// protected override ResultCode ExportToDisconnect()
		/// </summary>
		/// <returns></returns>
		protected override ResultCode ExportToDisconnect()
		{
			// Export is never entered here, so every transition out of it is refused.
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}

		/// <summary>
		/// Processing for Live state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode ExportToLive()
		{
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}

		/// <summary>
		/// Protected override ResultCode ExportToArchive()
		/// </summary>
		/// <returns></returns>
		protected override ResultCode ExportToArchive()
		{
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}

		/// <summary>
		/// Processing for Upload state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode ExportToUpload()
		{
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}

		/// <summary>
		/// Processing for Officer state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode ExportToOfficer()
		{
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}

		/// <summary>
		/// Processing for Restore state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode ExportToRestore()
		{
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}

		/// <summary>
		/// Processing for Admin state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode ExportToAdmin()
		{
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}

		/// <summary>
		/// Processing for Idle state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode ExportToIdle()
		{
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}

		/// <summary>
		/// Processing for Export state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode ExportToExport()
		{
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}

		/// <summary>
		/// Processing for DVD state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode ExportToDVD()
		{
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}

		#endregion

		#endregion

		#region DVD

		/// <summary>
		/// Processing for Connection state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode DVDToDisconnect()
		{
			// DVD is never entered here, so every transition out of it is refused.
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}

		/// <summary>
		/// Processing for Live state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode DVDToLive()
		{
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}

		/// <summary>
		/// Processing for Archive state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode DVDToArchive()
		{
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}

		/// <summary>
		/// Processing for Upload state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode DVDToUpload()
		{
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}

		/// <summary>
		/// Processing for Officer state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode DVDToOfficer()
		{
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}

		/// <summary>
		/// Processing for Restore state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode DVDToRestore()
		{
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}

		/// <summary>
		/// Processing for Admin state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode DVDToAdmin()
		{
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}

		/// <summary>
		/// Processing for Idle state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode DVDToIdle()
		{
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}

		/// <summary>
		/// Processing for Export state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode DVDToExport()
		{
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}

		/// <summary>
		/// Processing for DVD state
		/// </summary>
		/// <returns></returns>
		protected override ResultCode DVDToDVD()
		{
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}

		#endregion
	}
}
