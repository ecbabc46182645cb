/*
 * Carries out each change from one operating mode to another by overriding the per-pair transition
 * methods of ChangeMode. It works through the inherited vpuControl and reports failures through
 * the inherited log. Most transitions follow one shape: first refuse with a specific
 * CannotModeChange code while the current activity (recording, uploading, restoring, importing or
 * DVD burning) is still running, then send VSSetMode with the target's mode string and return
 * either its failure code or Success. Entering Live also calls StartLive once STANDBY is accepted.
 * Leaving Live through VSSetMode calls StopLive first and may restart it on failure, while going
 * to Disconnect from most modes only stops running work. Successful switches out of Disconnect
 * also send the current UTC time through CASetData, and every transition into or out of Idle,
 * except Idle to Idle, is refused.
 */
using System;

namespace Lorvolin.PRIVATRA.ICV.FESDK {
	/// <summary>
	/// Declares no fields of its own, so each transition depends only on the device state that
	/// vpuControl reports at the moment it is called.
	/// </summary>
	internal class ChangeMode_V12 : ChangeMode {
		public ChangeMode_V12( IVpuControl vpu ) : base( vpu ) {
		}

		//状態遷移先メソッドの実装
		protected override ResultCode DisconnectToDisconnect() {
			// Staying disconnected needs no device command and no time stamp.
			return ResultCode.Success;
		}
		/// <summary>
		/// Keeps sending VSSetMode("STANDBY") for up to 30 seconds, because the device may answer
		/// OnWakeUp or other errors for a while. Once STANDBY is accepted, it sends the time stamp
		/// and returns whatever StartLive returns.
		/// </summary>
		protected override ResultCode DisconnectToLive() {
			string[] vsresult;
			ResultCode result = ResultCode.Error;
			// TickCount is a signed millisecond counter that wraps. Masking with Int32.MaxValue
			// keeps a non-negative 31-bit value, and the elapsed-time check below applies the same
			// mask.
			int BeginTimeUTC = Environment.TickCount & Int32.MaxValue;//widthは31ビット
			int EndTimeUTC;
			const int breakTime = 30000;

			while (true) {
				EndTimeUTC = Environment.TickCount & Int32.MaxValue;
				// Masking the difference keeps the elapsed time correct across a wrap. For
				// example, Begin = 2147483000 and End = 600 after the wrap gives 600 - 2147483000,
				// which is negative, and the mask turns it into 1248 ms, still within the 30000 ms
				// budget.
				if (((EndTimeUTC - BeginTimeUTC) & Int32.MaxValue) > breakTime) {
					// When the budget runs out, Timeout is logged, but the value returned is the
					// last code from VSSetMode, not ResultCode.Timeout. The first pass always sees
					// about 0 ms elapsed, so at least one request is always made.
					log.OutputErrLogging(ResultCode.Timeout.ToString());
					return result;
				}

				result = vpuControl.RequestCommand.VSSetMode("STANDBY", out vsresult);
				//成功するなら、ループを抜ける.
				if (result == ResultCode.Success) {
					break;
				}

				switch (result) {
				// A Timeout reported by VSSetMode ends the attempt at once and is returned without
				// logging, even if the 30-second budget is not used up.
				case ResultCode.Timeout:
					return result;
				// OnWakeUp is retried silently. Every other failure is logged on each pass and
				// then retried until success or the time budget ends.
				case ResultCode.OnWakeUp:
					break;
				default:
					log.OutputErrLogging(result.ToString());
					break;
				}

			}

			// The "TD," payload is the current UTC time in the .NET custom format MMddHHmmyy.ss:
			// month, day, hour and minute, then the two-digit year, a dot and the seconds. It is
			// sent only after the mode change has succeeded and before live starts.
			vpuControl.RequestCommand.CASetData("TD," + DateTime.UtcNow.ToString("MMddHHmmyy.ss"));
			return vpuControl.StartLive();
		}
		/// <summary>
		/// Makes a single PLAY attempt with no retry loop, unlike the Live and Officer targets. On
		/// failure it logs and returns the device code, and no time stamp is sent.
		/// </summary>
		protected override ResultCode DisconnectToArchive() {
			string[] vsresult;
			ResultCode result = vpuControl.RequestCommand.VSSetMode("PLAY", out vsresult);
			if (result != ResultCode.Success) {
				log.OutputErrLogging(result.ToString());
				return result;
			}
			vpuControl.RequestCommand.CASetData("TD," + DateTime.UtcNow.ToString("MMddHHmmyy.ss"));
			return ResultCode.Success;
		}
		/// <summary>
		/// Same steps as DisconnectToArchive. The Export and DVD targets from Disconnect also come
		/// through here.
		/// </summary>
		protected override ResultCode DisconnectToUpload() {
			string[] vsresult;
			ResultCode result = vpuControl.RequestCommand.VSSetMode("PLAY", out vsresult);
			if (result != ResultCode.Success) {
				log.OutputErrLogging(result.ToString());
				return result;
			}
			vpuControl.RequestCommand.CASetData("TD," + DateTime.UtcNow.ToString("MMddHHmmyy.ss"));
			return ResultCode.Success;
		}
		/// <summary>
		/// Uses the same 30-second retry loop as DisconnectToLive, with one difference: a Timeout
		/// from VSSetMode is not special here and is logged and retried like any other failure. On
		/// success it returns Success without starting live.
		/// </summary>
		protected override ResultCode DisconnectToOfficer() {
			string[] vsresult;
			ResultCode result = ResultCode.Error;
			int BeginTimeUTC = Environment.TickCount & Int32.MaxValue;//widthは31ビット
			int EndTimeUTC;
			const int breakTime = 30000;

			while (true) {
				EndTimeUTC = Environment.TickCount & Int32.MaxValue;
				if (((EndTimeUTC - BeginTimeUTC) & Int32.MaxValue) > breakTime) {
					log.OutputErrLogging(ResultCode.Timeout.ToString());
					// Returns the last failing code from VSSetMode while logging Timeout, as in
					// the Live path.
					return result;
				}

				result = vpuControl.RequestCommand.VSSetMode("STANDBY", out vsresult);
				//成功するなら、ループを抜ける.
				if (result == ResultCode.Success) {
					break;
				}

				switch (result) {
				case ResultCode.OnWakeUp:
					break;
				default:
					log.OutputErrLogging(result.ToString());
					break;
				}

			}

			vpuControl.RequestCommand.CASetData("TD," + DateTime.UtcNow.ToString("MMddHHmmyy.ss"));
			return ResultCode.Success;
		}
		/// <summary>
		/// Single RECOVER attempt. The time stamp is sent only if the device accepts the mode.
		/// </summary>
		protected override ResultCode DisconnectToRestore() {
			string[] vsresult;
			ResultCode result = vpuControl.RequestCommand.VSSetMode("RECOVER", out vsresult);
			if (result != ResultCode.Success) {
				log.OutputErrLogging(result.ToString());
				return result;
			}
			vpuControl.RequestCommand.CASetData("TD," + DateTime.UtcNow.ToString("MMddHHmmyy.ss"));
			return ResultCode.Success;
		}
		/// <summary>
		/// Single CONFIG attempt, with the same failure handling and time stamp as the other
		/// single-attempt targets.
		/// </summary>
		protected override ResultCode DisconnectToAdmin() {
			string[] vsresult;
			ResultCode result = vpuControl.RequestCommand.VSSetMode("CONFIG", out vsresult);
			if (result != ResultCode.Success) {
				log.OutputErrLogging(result.ToString());
				return result;
			}
			vpuControl.RequestCommand.CASetData("TD," + DateTime.UtcNow.ToString("MMddHHmmyy.ss"));
			return ResultCode.Success;
		}
		protected override ResultCode DisconnectToIdle() {
			// Idle can never be entered from Disconnect. The empty log call records the refusal
			// without detail.
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}

		protected override ResultCode DisconnectToExport() {
			// Export reuses the Upload transition, so it sends PLAY and the time stamp.
			return DisconnectToUpload();
		}

		protected override ResultCode DisconnectToDVD() {
			return DisconnectToUpload();
		}


		/// <summary>
		/// Only stops file uploads. Live is not stopped here, and no mode command is sent.
		/// </summary>
		protected override ResultCode LiveToDisconnect() {
			vpuControl.GetBECommunicationInterface().StopFileUpload();

			return ResultCode.Success;
		}
		protected override ResultCode LiveToLive() {
			//何もしない.
			return ResultCode.Success;
		}
		/// <summary>
		/// Unlike Upload, Restore and Admin, this target does not check IsRecording, so it proceeds
		/// even while recording is reported.
		/// </summary>
		protected override ResultCode LiveToArchive() {
			// Live must stop before the mode change. If StopLive fails, its code is returned and
			// nothing else is attempted.
			ResultCode result = vpuControl.StopLive();
			if (result != ResultCode.Success) {
				log.OutputErrLogging(result.ToString());
				return result;
			}

			string[] vsresult;
			result = vpuControl.RequestCommand.VSSetMode("PLAY", out vsresult);
			// Success returns at once. On a device Timeout, live stays stopped. On any other
			// failure, StartLive is called to go back to Live, its own result is not used, and the
			// VSSetMode code is still returned.
			switch (result) {
			case ResultCode.Success:
				return result;
			case ResultCode.Timeout:
				break;
			default:
				vpuControl.StartLive();
				break;
			}

			// Both failure paths reach this point, so the VSSetMode failure is always logged
			// before it is returned.
			log.OutputErrLogging(result.ToString());
			return result;
		}
		/// <summary>
		/// The recording check comes before StopLive, so a refused change leaves live running and
		/// writes no log entry.
		/// </summary>
		protected override ResultCode LiveToUpload() {
			if (vpuControl.IsRecording()) {
				return ResultCode.CannotModeChangeForRecording;		//変更不可
			}

			// From here the steps match LiveToArchive: stop live, send PLAY, and on a failure
			// other than Timeout restart live.
			ResultCode result = vpuControl.StopLive();
			if (result != ResultCode.Success) {
				log.OutputErrLogging(result.ToString());
				return result;
			}

			string[] vsresult;
			result = vpuControl.RequestCommand.VSSetMode("PLAY", out vsresult);
			switch (result) {
			case ResultCode.Success:
				return result;
			case ResultCode.Timeout:
				break;
			default:
				vpuControl.StartLive();
				break;
			}

			log.OutputErrLogging(result.ToString());
			return result;
		}
		/// <summary>
		/// Has no recording check. After StopLive it sends STANDBY and uses the same
		/// restart-on-failure rule as the other Live transitions.
		/// </summary>
		protected override ResultCode LiveToOfficer() {
			ResultCode result = vpuControl.StopLive();
			if (result != ResultCode.Success) {
				log.OutputErrLogging(result.ToString());
				return result;
			}

			string[] vsresult;
			result = vpuControl.RequestCommand.VSSetMode("STANDBY", out vsresult);
			switch (result) {
			case ResultCode.Success:
				return result;
			case ResultCode.Timeout:
				break;
			default:
				vpuControl.StartLive();
				break;
			}

			log.OutputErrLogging(result.ToString());
			return result;
		}
		/// <summary>
		/// Refused while recording. Otherwise it stops live and sends RECOVER, restarting live if
		/// the mode change fails with anything but Timeout.
		/// </summary>
		protected override ResultCode LiveToRestore() {
			if (vpuControl.IsRecording()) {
				return ResultCode.CannotModeChangeForRecording;		//変更不可
			}

			ResultCode result = vpuControl.StopLive();
			if (result != ResultCode.Success) {
				log.OutputErrLogging(result.ToString());
				return result;
			}

			string[] vsresult;
			result = vpuControl.RequestCommand.VSSetMode("RECOVER", out vsresult);
			switch (result) {
			case ResultCode.Success:
				return result;
			case ResultCode.Timeout:
				break;
			default:
				vpuControl.StartLive();
				break;
			}

			log.OutputErrLogging(result.ToString());
			return result;
		}
		/// <summary>
		/// Refused while recording. Otherwise it stops live and sends CONFIG, with the same restart
		/// rule.
		/// </summary>
		protected override ResultCode LiveToAdmin() {
			if (vpuControl.IsRecording()) {
				return ResultCode.CannotModeChangeForRecording;		//変更不可
			}

			ResultCode result = vpuControl.StopLive();
			if (result != ResultCode.Success) {
				log.OutputErrLogging(result.ToString());
				return result;
			}

			string[] vsresult;
			result = vpuControl.RequestCommand.VSSetMode("CONFIG", out vsresult);
			switch (result) {
			case ResultCode.Success:
				return result;
			case ResultCode.Timeout:
				break;
			default:
				vpuControl.StartLive();
				break;
			}

			log.OutputErrLogging(result.ToString());
			return result;
		}
		/// <summary>
		/// Idle is refused from every mode other than Idle.
		/// </summary>
		protected override ResultCode LiveToIdle() {
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}

		/// <summary>
		/// Export from Live reuses LiveToUpload, so the recording check and StopLive both apply to
		/// it.
		/// </summary>
		protected override ResultCode LiveToExport() {
			return LiveToUpload();
		}

		protected override ResultCode LiveToDVD() {
			return LiveToUpload();
		}

		/// <summary>
		/// Stops file uploads only. No mode command is sent.
		/// </summary>
		protected override ResultCode ArchiveToDisconnect() {
			vpuControl.GetBECommunicationInterface().StopFileUpload();

			return ResultCode.Success;
		}
		/// <summary>
		/// Sends STANDBY and then starts live, returning StartLive's result. There is no recording
		/// check on this path.
		/// </summary>
		protected override ResultCode ArchiveToLive() {
			string[] vsresult;
			ResultCode result = vpuControl.RequestCommand.VSSetMode("STANDBY", out vsresult);
			if (result != ResultCode.Success) {
				log.OutputErrLogging(result.ToString());
				return result;
			}

			return vpuControl.StartLive();
		}
		protected override ResultCode ArchiveToArchive() {
			return ResultCode.Success;
		}
		/// <summary>
		/// Refuses before sending anything while vpuControl reports recording. Otherwise it sends
		/// PLAY.
		/// </summary>
		protected override ResultCode ArchiveToUpload() {
			if (vpuControl.IsRecording()) {
				return ResultCode.CannotModeChangeForRecording;		//変更不可
			}

			string[] vsresult;
			ResultCode result = vpuControl.RequestCommand.VSSetMode("PLAY", out vsresult);
			if (result != ResultCode.Success) {
				log.OutputErrLogging(result.ToString());
				return result;
			}

			return ResultCode.Success;
		}
		/// <summary>
		/// Has no recording check. It only sends STANDBY and does not start live.
		/// </summary>
		protected override ResultCode ArchiveToOfficer() {
			string[] vsresult;
			ResultCode result = vpuControl.RequestCommand.VSSetMode("STANDBY", out vsresult);
			if (result != ResultCode.Success) {
				log.OutputErrLogging(result.ToString());
				return result;
			}
			return ResultCode.Success;
		}
		/// <summary>
		/// Refused while recording, otherwise it sends RECOVER.
		/// </summary>
		protected override ResultCode ArchiveToRestore() {
			if (vpuControl.IsRecording()) {
				return ResultCode.CannotModeChangeForRecording;		//変更不可
			}

			string[] vsresult;
			ResultCode result = vpuControl.RequestCommand.VSSetMode("RECOVER", out vsresult);
			if (result != ResultCode.Success) {
				log.OutputErrLogging(result.ToString());
				return result;
			}
			return ResultCode.Success;
		}
		/// <summary>
		/// Refused while recording, otherwise it sends CONFIG.
		/// </summary>
		protected override ResultCode ArchiveToAdmin() {
			if (vpuControl.IsRecording()) {
				return ResultCode.CannotModeChangeForRecording;		//変更不可
			}

			ResultCode result;
			string[] vsresult;
			result = vpuControl.RequestCommand.VSSetMode("CONFIG", out vsresult);
			if (result != ResultCode.Success) {
				log.OutputErrLogging(result.ToString());
				return result;
			}
			return ResultCode.Success;
		}
		protected override ResultCode ArchiveToIdle() {
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}
		/// <summary>
		/// Export and DVD from Archive both go through ArchiveToUpload and its recording check.
		/// </summary>
		protected override ResultCode ArchiveToExport() {
			return ArchiveToUpload();
		}
		protected override ResultCode ArchiveToDVD() {
			return ArchiveToUpload();
		}


		/// <summary>
		/// Stops any file upload unconditionally before reporting Success.
		/// </summary>
		protected override ResultCode UploadToDisconnect() {
			vpuControl.GetBECommunicationInterface().StopFileUpload();

			return ResultCode.Success;
		}
		/// <summary>
		/// An automatic upload is stopped first, so it does not block the change. If
		/// IsFileUploading still reports an upload afterwards, the change is refused. Reversing
		/// these two steps would let every automatic upload block leaving Upload.
		/// </summary>
		protected override ResultCode UploadToLive() {
			if (vpuControl.IsAutoUploading) {
				vpuControl.GetBECommunicationInterface().StopFileUpload();
			}

			if (vpuControl.GetBECommunicationInterface().IsFileUploading()) {
				return ResultCode.CannotModeChangeForUploading;		//変更不可
			}

			string[] vsresult;
			ResultCode result = vpuControl.RequestCommand.VSSetMode("STANDBY", out vsresult);
			if (result != ResultCode.Success) {
				log.OutputErrLogging(result.ToString());
				return result;
			}
			return vpuControl.StartLive();
		}
		protected override ResultCode UploadToArchive() {
			if (vpuControl.IsAutoUploading) {
				vpuControl.GetBECommunicationInterface().StopFileUpload();
			}

			if (vpuControl.GetBECommunicationInterface().IsFileUploading()) {
				return ResultCode.CannotModeChangeForUploading;		//変更不可
			}

			string[] vsresult;
			ResultCode result = vpuControl.RequestCommand.VSSetMode("PLAY", out vsresult);
			if (result != ResultCode.Success) {
				log.OutputErrLogging(result.ToString());
				return result;
			}
			return ResultCode.Success;
		}
		protected override ResultCode UploadToUpload() {
			//何もしない.
			return ResultCode.Success;
		}
		/// <summary>
		/// Same upload guard as UploadToLive, then STANDBY without starting live.
		/// </summary>
		protected override ResultCode UploadToOfficer() {
			if (vpuControl.IsAutoUploading) {
				vpuControl.GetBECommunicationInterface().StopFileUpload();
			}

			if (vpuControl.GetBECommunicationInterface().IsFileUploading()) {
				return ResultCode.CannotModeChangeForUploading;		//変更不可
			}

			string[] vsresult;
			ResultCode result = vpuControl.RequestCommand.VSSetMode("STANDBY", out vsresult);
			if (result != ResultCode.Success) {
				log.OutputErrLogging(result.ToString());
				return result;
			}
			return ResultCode.Success;
		}
		/// <summary>
		/// Same upload guard, then RECOVER.
		/// </summary>
		protected override ResultCode UploadToRestore() {
			if (vpuControl.IsAutoUploading) {
				vpuControl.GetBECommunicationInterface().StopFileUpload();
			}

			if (vpuControl.GetBECommunicationInterface().IsFileUploading()) {
				return ResultCode.CannotModeChangeForUploading;		//変更不可
			}

			string[] vsresult;
			ResultCode result = vpuControl.RequestCommand.VSSetMode("RECOVER", out vsresult);
			if (result != ResultCode.Success) {
				log.OutputErrLogging(result.ToString());
				return result;
			}
			return ResultCode.Success;
		}
		/// <summary>
		/// Same upload guard, then CONFIG.
		/// </summary>
		protected override ResultCode UploadToAdmin() {
			if (vpuControl.IsAutoUploading) {
				vpuControl.GetBECommunicationInterface().StopFileUpload();
			}

			if (vpuControl.GetBECommunicationInterface().IsFileUploading()) {
				return ResultCode.CannotModeChangeForUploading;		//変更不可
			}

			string[] vsresult;
			ResultCode result = vpuControl.RequestCommand.VSSetMode("CONFIG", out vsresult);
			if (result != ResultCode.Success) {
				log.OutputErrLogging(result.ToString());
				return result;
			}
			return ResultCode.Success;
		}
		protected override ResultCode UploadToIdle() {
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}

		/// <summary>
		/// Only the upload guard applies. No mode command is sent, so the device keeps whatever
		/// mode it is in.
		/// </summary>
		protected override ResultCode UploadToExport() {
			if (vpuControl.IsAutoUploading) {
				vpuControl.GetBECommunicationInterface().StopFileUpload();
			}

			if (vpuControl.GetBECommunicationInterface().IsFileUploading()) {
				return ResultCode.CannotModeChangeForUploading;		//変更不可
			}

			return ResultCode.Success;
		}

		/// <summary>
		/// Same as UploadToExport: the guard decides the result, and no device command is issued.
		/// </summary>
		protected override ResultCode UploadToDVD() {
			if (vpuControl.IsAutoUploading) {
				vpuControl.GetBECommunicationInterface().StopFileUpload();
			}

			if (vpuControl.GetBECommunicationInterface().IsFileUploading()) {
				return ResultCode.CannotModeChangeForUploading;		//変更不可
			}

			return ResultCode.Success;
		}

		/// <summary>
		/// Stops file uploads only.
		/// </summary>
		protected override ResultCode OfficerToDisconnect() {
			vpuControl.GetBECommunicationInterface().StopFileUpload();

			return ResultCode.Success;
		}
		/// <summary>
		/// Sends STANDBY and returns StartLive's result. There is no activity guard for this
		/// source.
		/// </summary>
		protected override ResultCode OfficerToLive() {
			string[] vsresult;
			ResultCode result = vpuControl.RequestCommand.VSSetMode("STANDBY", out vsresult);
			if (result != ResultCode.Success) {
				log.OutputErrLogging(result.ToString());
				return result;
			}

			return vpuControl.StartLive();
		}
		/// <summary>
		/// Sends PLAY with no guard. OfficerToUpload below does the same.
		/// </summary>
		protected override ResultCode OfficerToArchive() {
			string[] vsresult;
			ResultCode result = vpuControl.RequestCommand.VSSetMode("PLAY", out vsresult);
			if (result != ResultCode.Success) {
				log.OutputErrLogging(result.ToString());
				return result;
			}

			return ResultCode.Success;
		}
		protected override ResultCode OfficerToUpload() {
			string[] vsresult;
			ResultCode result = vpuControl.RequestCommand.VSSetMode("PLAY", out vsresult);
			if (result != ResultCode.Success) {
				log.OutputErrLogging(result.ToString());
				return result;
			}

			return ResultCode.Success;
		}
		protected override ResultCode OfficerToOfficer() {
			return ResultCode.Success;
		}
		/// <summary>
		/// Sends RECOVER with no guard.
		/// </summary>
		protected override ResultCode OfficerToRestore() {
			string[] vsresult;
			ResultCode result = vpuControl.RequestCommand.VSSetMode("RECOVER", out vsresult);
			if (result != ResultCode.Success) {
				log.OutputErrLogging(result.ToString());
				return result;
			}

			return ResultCode.Success;
		}
		/// <summary>
		/// Sends CONFIG with no guard.
		/// </summary>
		protected override ResultCode OfficerToAdmin() {
			string[] vsresult;
			ResultCode result = vpuControl.RequestCommand.VSSetMode("CONFIG", out vsresult);
			if (result != ResultCode.Success) {
				log.OutputErrLogging(result.ToString());
				return result;
			}

			return ResultCode.Success;
		}
		protected override ResultCode OfficerToIdle() {
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}

		/// <summary>
		/// Export and DVD from Officer reuse OfficerToUpload and send PLAY.
		/// </summary>
		protected override ResultCode OfficerToExport() {
			return OfficerToUpload();
		}

		protected override ResultCode OfficerToDVD() {
			return OfficerToUpload();
		}

		/// <summary>
		/// Stops file uploads only. Any restore that is running is not checked here.
		/// </summary>
		protected override ResultCode RestoreToDisconnect() {
			vpuControl.GetBECommunicationInterface().StopFileUpload();

			return ResultCode.Success;
		}
		/// <summary>
		/// Refused while IsRestoring reports true. The refusal uses the
		/// CannotModeChangeForRecording code, so callers cannot tell it apart from a recording
		/// refusal.
		/// </summary>
		protected override ResultCode RestoreToLive() {
			if (vpuControl.IsRestoring()) {
				return ResultCode.CannotModeChangeForRecording;		//変更不可
			}

			string[] vsresult;
			ResultCode result = vpuControl.RequestCommand.VSSetMode("STANDBY", out vsresult);
			if (result != ResultCode.Success) {
				log.OutputErrLogging(result.ToString());
				return result;
			}

			return vpuControl.StartLive();
		}
		/// <summary>
		/// Same restoring guard, then PLAY.
		/// </summary>
		protected override ResultCode RestoreToArchive() {
			if (vpuControl.IsRestoring()) {
				return ResultCode.CannotModeChangeForRecording;		//変更不可
			}
			string[] vsresult;
			ResultCode result = vpuControl.RequestCommand.VSSetMode("PLAY", out vsresult);
			if (result != ResultCode.Success) {
				log.OutputErrLogging(result.ToString());
				return result;
			}

			return ResultCode.Success;
		}
		/// <summary>
		/// Same restoring guard, then PLAY. Export and DVD from Restore come through here.
		/// </summary>
		protected override ResultCode RestoreToUpload() {
			if (vpuControl.IsRestoring()) {
				return ResultCode.CannotModeChangeForRecording;		//変更不可
			}

			string[] vsresult;
			ResultCode result = vpuControl.RequestCommand.VSSetMode("PLAY", out vsresult);
			if (result != ResultCode.Success) {
				log.OutputErrLogging(result.ToString());
				return result;
			}

			return ResultCode.Success;
		}
		/// <summary>
		/// Same restoring guard, then STANDBY without starting live.
		/// </summary>
		protected override ResultCode RestoreToOfficer() {
			if (vpuControl.IsRestoring()) {
				return ResultCode.CannotModeChangeForRecording;		//変更不可
			}

			string[] vsresult;
			ResultCode result = vpuControl.RequestCommand.VSSetMode("STANDBY", out vsresult);
			if (result != ResultCode.Success) {
				log.OutputErrLogging(result.ToString());
				return result;
			}

			return ResultCode.Success;
		}
		protected override ResultCode RestoreToRestore() {
			//取り込み中に取り込み完了ステータスになる場合があるが、何もしない.
			return ResultCode.Success;
		}
		/// <summary>
		/// Same restoring guard, then CONFIG.
		/// </summary>
		protected override ResultCode RestoreToAdmin() {
			if (vpuControl.IsRestoring()) {
				return ResultCode.CannotModeChangeForRecording;		//変更不可
			}

			string[] vsresult;
			ResultCode result = vpuControl.RequestCommand.VSSetMode("CONFIG", out vsresult);
			if (result != ResultCode.Success) {
				log.OutputErrLogging(result.ToString());
				return result;
			}

			return ResultCode.Success;
		}
		protected override ResultCode RestoreToIdle() {
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}

		protected override ResultCode RestoreToExport() {
			return RestoreToUpload();
		}

		protected override ResultCode RestoreToDVD() {
			return RestoreToUpload();
		}

		/// <summary>
		/// Stops file uploads only.
		/// </summary>
		protected override ResultCode AdminToDisconnect() {
			vpuControl.GetBECommunicationInterface().StopFileUpload();

			return ResultCode.Success;
		}
		/// <summary>
		/// Sends STANDBY and returns StartLive's result.
		/// </summary>
		protected override ResultCode AdminToLive() {
			string[] vsresult;
			ResultCode result = vpuControl.RequestCommand.VSSetMode("STANDBY", out vsresult);
			if (result != ResultCode.Success) {
				log.OutputErrLogging(result.ToString());
				return result;
			}

			return vpuControl.StartLive();
		}
		/// <summary>
		/// Sends PLAY with no guard. AdminToUpload is identical.
		/// </summary>
		protected override ResultCode AdminToArchive() {
			string[] vsresult;
			ResultCode result = vpuControl.RequestCommand.VSSetMode("PLAY", out vsresult);
			if (result != ResultCode.Success) {
				log.OutputErrLogging(result.ToString());
				return result;
			}

			return ResultCode.Success;
		}
		protected override ResultCode AdminToUpload() {
			string[] vsresult;
			ResultCode result = vpuControl.RequestCommand.VSSetMode("PLAY", out vsresult);
			if (result != ResultCode.Success) {
				log.OutputErrLogging(result.ToString());
				return result;
			}

			return ResultCode.Success;
		}
		/// <summary>
		/// Sends STANDBY and does not start live.
		/// </summary>
		protected override ResultCode AdminToOfficer() {
			string[] vsresult;
			ResultCode result = vpuControl.RequestCommand.VSSetMode("STANDBY", out vsresult);
			if (result != ResultCode.Success) {
				log.OutputErrLogging(result.ToString());
				return result;
			}
			return ResultCode.Success;
		}
		/// <summary>
		/// Sends RECOVER with no guard.
		/// </summary>
		protected override ResultCode AdminToRestore() {
			string[] vsresult;
			ResultCode result = vpuControl.RequestCommand.VSSetMode("RECOVER", out vsresult);
			if (result != ResultCode.Success) {
				log.OutputErrLogging(result.ToString());
				return result;
			}
			return ResultCode.Success;
		}
		protected override ResultCode AdminToAdmin() {
			return ResultCode.Success;
		}
		protected override ResultCode AdminToIdle() {
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}

		/// <summary>
		/// Export and DVD from Admin reuse AdminToUpload.
		/// </summary>
		protected override ResultCode AdminToExport() {
			return AdminToUpload();
		}

		protected override ResultCode AdminToDVD() {
			return AdminToUpload();
		}

		/// <summary>
		/// Idle has no way out: every target except Idle itself logs and returns CannotModeChange,
		/// and Export and DVD reach the same refusal through IdleToUpload.
		/// </summary>
		protected override ResultCode IdleToDisconnect() {
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}
		protected override ResultCode IdleToLive() {
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}
		protected override ResultCode IdleToArchive() {
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}
		protected override ResultCode IdleToUpload() {
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}
		protected override ResultCode IdleToOfficer() {
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}
		protected override ResultCode IdleToRestore() {
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}
		protected override ResultCode IdleToAdmin() {
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}
		protected override ResultCode IdleToIdle() {
			//何もしない.
			return ResultCode.Success;
		}

		protected override ResultCode IdleToExport() {
			return IdleToUpload();
		}

		protected override ResultCode IdleToDVD() {
			return IdleToUpload();
		}

		/// <summary>
		/// Stops importing by calling StopImporting(null) instead of stopping file uploads.
		/// </summary>
		protected override ResultCode ExportToDisconnect() {
			vpuControl.StopImporting(null);

			return ResultCode.Success;
		}
		/// <summary>
		/// Refused with CannotModeChangeForImporting while IsImporting reports true. Otherwise it
		/// sends STANDBY and starts live.
		/// </summary>
		protected override ResultCode ExportToLive() {
			if (vpuControl.IsImporting()) {
				return ResultCode.CannotModeChangeForImporting;		//変更不可
			}

			string[] vsresult;
			ResultCode result = vpuControl.RequestCommand.VSSetMode("STANDBY", out vsresult);
			if (result != ResultCode.Success) {
				log.OutputErrLogging(result.ToString());
				return result;
			}

			return vpuControl.StartLive();
		}
		/// <summary>
		/// Same importing guard, then PLAY.
		/// </summary>
		protected override ResultCode ExportToArchive() {
			if (vpuControl.IsImporting()) {
				return ResultCode.CannotModeChangeForImporting;		//変更不可
			}

			string[] vsresult;
			ResultCode result = vpuControl.RequestCommand.VSSetMode("PLAY", out vsresult);
			if (result != ResultCode.Success) {
				log.OutputErrLogging(result.ToString());
				return result;
			}

			return ResultCode.Success;
		}
		/// <summary>
		/// Only the importing guard applies, and no mode command is sent.
		/// </summary>
		protected override ResultCode ExportToUpload() {
			if (vpuControl.IsImporting()) {
				return ResultCode.CannotModeChangeForImporting;		//変更不可
			}

			return ResultCode.Success;
		}
		/// <summary>
		/// Same importing guard, then STANDBY without starting live.
		/// </summary>
		protected override ResultCode ExportToOfficer() {
			if (vpuControl.IsImporting()) {
				return ResultCode.CannotModeChangeForImporting;		//変更不可
			}

			string[] vsresult;
			ResultCode result = vpuControl.RequestCommand.VSSetMode("STANDBY", out vsresult);
			if (result != ResultCode.Success) {
				log.OutputErrLogging(result.ToString());
				return result;
			}
			return ResultCode.Success;
		}
		/// <summary>
		/// Same importing guard, then RECOVER.
		/// </summary>
		protected override ResultCode ExportToRestore() {
			if (vpuControl.IsImporting()) {
				return ResultCode.CannotModeChangeForImporting;		//変更不可
			}

			string[] vsresult;
			ResultCode result = vpuControl.RequestCommand.VSSetMode("RECOVER", out vsresult);
			if (result != ResultCode.Success) {
				log.OutputErrLogging(result.ToString());
				return result;
			}

			return ResultCode.Success;
		}
		/// <summary>
		/// Same importing guard, then CONFIG.
		/// </summary>
		protected override ResultCode ExportToAdmin() {
			if (vpuControl.IsImporting()) {
				return ResultCode.CannotModeChangeForImporting;		//変更不可
			}

			string[] vsresult;
			ResultCode result = vpuControl.RequestCommand.VSSetMode("CONFIG", out vsresult);
			if (result != ResultCode.Success) {
				log.OutputErrLogging(result.ToString());
				return result;
			}

			return ResultCode.Success;
		}
		protected override ResultCode ExportToIdle() {
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}

		/// <summary>
		/// Staying in Export skips the importing guard.
		/// </summary>
		protected override ResultCode ExportToExport() {
			return ResultCode.Success;
		}

		/// <summary>
		/// Only the importing guard applies, and no device command is sent.
		/// </summary>
		protected override ResultCode ExportToDVD() {
			if (vpuControl.IsImporting()) {
				return ResultCode.CannotModeChangeForImporting;		//変更不可
			}

			return ResultCode.Success;
		}

		protected override ResultCode DVDToDisconnect() {
			// DVD書き込み停止.
			if (vpuControl != null && vpuControl.GetDvdOperationInterface() != null) { // E230のようにオプション未搭載の時は、ここはNULLになる
				// Passes false to StopBurn, and the transition reports Success whether or not a
				// burn was running.
				vpuControl.GetDvdOperationInterface().StopBurn(false);
			}

			return ResultCode.Success;
		}
		/// <summary>
		/// Refused with CannotModeChangeForDVDBurn while IsDVDBurning reports true. Otherwise it
		/// sends STANDBY and starts live.
		/// </summary>
		protected override ResultCode DVDToLive() {
			if (vpuControl.IsDVDBurning()) {
				return ResultCode.CannotModeChangeForDVDBurn;		//変更不可
			}

			string[] vsresult;
			ResultCode result = vpuControl.RequestCommand.VSSetMode("STANDBY", out vsresult);
			if (result != ResultCode.Success) {
				log.OutputErrLogging(result.ToString());
				return result;
			}

			return vpuControl.StartLive();
		}
		/// <summary>
		/// Same burn guard, then PLAY.
		/// </summary>
		protected override ResultCode DVDToArchive() {
			if (vpuControl.IsDVDBurning()) {
				return ResultCode.CannotModeChangeForDVDBurn;		//変更不可
			}

			string[] vsresult;
			ResultCode result = vpuControl.RequestCommand.VSSetMode("PLAY", out vsresult);
			if (result != ResultCode.Success) {
				log.OutputErrLogging(result.ToString());
				return result;
			}

			return ResultCode.Success;
		}
		/// <summary>
		/// Only the burn guard applies, and no mode command is sent.
		/// </summary>
		protected override ResultCode DVDToUpload() {
			if (vpuControl.IsDVDBurning()) {
				return ResultCode.CannotModeChangeForDVDBurn;		//変更不可
			}

			return ResultCode.Success;
		}
		/// <summary>
		/// Same burn guard, then STANDBY without starting live.
		/// </summary>
		protected override ResultCode DVDToOfficer() {
			if (vpuControl.IsDVDBurning()) {
				return ResultCode.CannotModeChangeForDVDBurn;		//変更不可
			}

			string[] vsresult;
			ResultCode result = vpuControl.RequestCommand.VSSetMode("STANDBY", out vsresult);
			if (result != ResultCode.Success) {
				log.OutputErrLogging(result.ToString());
				return result;
			}
			return ResultCode.Success;
		}
		/// <summary>
		/// Same burn guard, then RECOVER.
		/// </summary>
		protected override ResultCode DVDToRestore() {
			if (vpuControl.IsDVDBurning()) {
				return ResultCode.CannotModeChangeForDVDBurn;		//変更不可
			}

			string[] vsresult;
			ResultCode result = vpuControl.RequestCommand.VSSetMode("RECOVER", out vsresult);
			if (result != ResultCode.Success) {
				log.OutputErrLogging(result.ToString());
				return result;
			}

			return ResultCode.Success;
		}
		/// <summary>
		/// Same burn guard, then CONFIG.
		/// </summary>
		protected override ResultCode DVDToAdmin() {
			if (vpuControl.IsDVDBurning()) {
				return ResultCode.CannotModeChangeForDVDBurn;		//変更不可
			}

			string[] vsresult;
			ResultCode result = vpuControl.RequestCommand.VSSetMode("CONFIG", out vsresult);
			if (result != ResultCode.Success) {
				log.OutputErrLogging(result.ToString());
				return result;
			}

			return ResultCode.Success;
		}
		protected override ResultCode DVDToIdle() {
			log.OutputErrLogging("");
			return ResultCode.CannotModeChange;
		}

		/// <summary>
		/// Only the burn guard applies, and no mode command is sent.
		/// </summary>
		protected override ResultCode DVDToExport() {
			if (vpuControl.IsDVDBurning()) {
				return ResultCode.CannotModeChangeForDVDBurn;		//変更不可
			}

			return ResultCode.Success;
		}

		/// <summary>
		/// Staying in DVD skips the burn guard.
		/// </summary>
		protected override ResultCode DVDToDVD() {
			return ResultCode.Success;
		}
	}
}
