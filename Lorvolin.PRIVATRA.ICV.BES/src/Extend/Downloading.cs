/*
 * Runs one server-side update session with a connected client over an ITcpCom link. The session
 * steps through a set of phases: a process exchange first, then version updates (field names, VPU
 * firmware, camera firmware, FE application, user list, user permission list, VPU configuration)
 * and file list transfers (logs, trash, contents). Start runs the first phase with no payload, so
 * its handler sends an opening request pack. Each reply goes from ReceiveHandler to a background
 * thread running ReceiveMain, which holds rcvlock while PhaseProc passes the payload to the
 * current phase's handler. When a handler returns true, GetPhase picks the next enabled phase and
 * starts it the same way, or CompleteAllProc ends the session; any receive failure, failed send or
 * exception goes through ErrorProc, which records the failure for the current phase and then ends
 * the session.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

using Lorvolin.PRIVATRA.ICV.NETWORK;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;
using Lorvolin.PRIVATRA.ICV.COMMON;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.Utility;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
	#region 通信
	/// <summary>
	/// 通信部
	/// </summary>
	internal partial class Downloading
	{
		/// <summary>
		/// Carries the thread, the event sender and the received arguments into ReceiveMain, so the
		/// thread can remove itself from listThread when it ends.
		/// </summary>
		private class ThreadParam
		{
			public Thread th;
			public object sender;
			public ReceiveNetEventArgs e;
			public ThreadParam(Thread th, object sender, ReceiveNetEventArgs e)
			{
				this.th = th;
				this.sender = sender;
				this.e = e;
			}
		}
		
		#region メンバ
		/// <summary>
		/// Working state of the phase in progress. Each phase handler replaces it with a new
		/// UpdateDataInfo built from the client's pack, and the error, rename and completion paths
		/// read it afterwards.
		/// </summary>
		protected UpdateDataInfo data;
		/// <summary>
		/// Connection to the client. Stop sets it to null, after which SendData and SendFile throw
		/// "No Connection".
		/// </summary>
		protected ITcpCom com;
		/// <summary>
		/// Called when the session ends while active is still true; otherwise CompleteAllProc calls
		/// Stop instead.
		/// </summary>
		protected EndNotify Notify;
		/// <summary>
		/// Receives the final UploadUpdateResult from CompleteAllProc and is passed into every
		/// UpdateDataInfo the phases create.
		/// </summary>
		protected FileUploadUpdateHandler UpHandler;
		/// <summary>
		/// Set by DownloadExe and cleared by Stop; CompleteAllProc uses it to choose between
		/// calling Notify and calling Stop.
		/// </summary>
		protected bool active = false;
		/// <summary>
		/// Server-side update flags; IsPhaseProcess enables a phase when either these flags or
		/// infoClient ask for it.
		/// </summary>
		protected UploadUpdateInfo info;
		/// <summary>
		/// Phase currently being served; GetPhase advances it after each finished phase and
		/// CompleteAllProc resets it to Nothing.
		/// </summary>
		protected PhaseCode phase = PhaseCode.Nothing;

		/// <summary>
		/// Stays null until the process phase reply arrives. IsPhaseProcess reads it for every
		/// later phase, so phase checks must not run before PhaseExeProc has stored it.
		/// </summary>
		protected UploadUpdateInfo infoClient = null;	//paUpdateServiceからの情報

		/// <summary>
		/// Local and remote IP addresses of the connection as text, or null when the constructor
		/// could not read them.
		/// </summary>
		protected string endHost = null;
		protected string rmtHost = null;
		public string ClientHost { get { return rmtHost; } }

		protected string cambasepath;
		public string CAMBasePath { get { return cambasepath; } set { cambasepath = value; } }

		/// <summary>
		/// Held by ReceiveMain while one received message is handled, so messages are processed one
		/// at a time even though each arrives on its own thread.
		/// </summary>
		protected object rcvlock = new object();
		/// <summary>
		/// Receive threads still running, guarded by listlock; ReceiveHandler adds them and
		/// ReceiveMain removes each one when it ends.
		/// </summary>
		protected List<Thread> listThread = new List<Thread>();
		protected object listlock = new object();
		#endregion

		#region 外部I/F
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public Downloading(ITcpCom com, UploadUpdateInfo info)
		{
			this.com = com;
			this.com.DelFile = false;
			this.info = info;

			// A failed cast or lookup is swallowed and the host stays null; log lines built from
			// ClientHost then show an empty host.
			try { endHost = ((System.Net.IPEndPoint)com.EndPoint).Address.ToString(); } catch { ; }
			try { rmtHost = ((System.Net.IPEndPoint)com.RemotePoint).Address.ToString(); } catch { ; }
		}

		/// <summary>
		/// ダウンロード処理開始
		/// </summary>
		public void Start(EndNotify notify, FileUploadUpdateHandler handler)
		{
			// Without a connection only an error is logged; Notify is not called and no phase
			// starts.
			if (null == com)
			{
				BesOutputLog.OutputError("com error");
				return;
			}

			// Both callbacks are stored before DownloadExe runs, because the first phase can
			// already reach Notify.
			Notify = notify;
			UpHandler = handler;

			DownloadExe();
		}

		/// <summary>
		/// ダウンロード処理中断
		/// </summary>
		public void Stop()
		{
			// With active cleared, a later CompleteAllProc calls Stop again instead of Notify.
			active = false;
			
			// Turns off the asynchronous integrity check that RegisterContentsList enables on the
			// current data.
			if (null != data) data.enableAsyncIntegrityCheck = false;

			// The connection is closed, disposed and dropped only while it is still connected; a
			// disconnected com is left assigned.
			if ((null != com) && com.Connected)
			{
				com.Close();
				com.Dispose();
				com = null;
			}
		}

		/// <summary>
		/// ダウンロード処理実行
		/// </summary>
		protected void DownloadExe()
		{
			// active is set before the connection check, so the early return below still calls
			// Notify when one is set.
			active = true;

			if ((null == com) || !com.Connected)
			{
				if (active && (null != Notify)) Notify(this);
				return;
			}

			ReceiveNetEventArgs e = null;
			// Receiving starts before the first request is sent, so the client's first reply
			// reaches ReceiveHandler.
			com.StartReceive(new ReceiveDataHandler(ReceiveHandler));

			// Starting from Nothing, GetPhase tests ExeProc first and returns it when its value is
			// above Nothing.
			phase = GetPhase(PhaseCode.Nothing);
			// No phase to run: the owner is notified at once and nothing is sent.
			if (PhaseCode.Nothing >= phase)
			{
				if (null != Notify) Notify(this);
				return;
			}

			// With e null, PhaseProc hands the handler a null pack, which makes it send that
			// phase's opening request and return false to wait for the reply.
			PhaseProc(ref e, phase);
		}
		#endregion

		#region 送信処理
		/// <summary>
		/// 送信処理呼び出し
		/// </summary>
		protected void SendData(UploadUpdateID id, object obj, bool bg)
		{
			// Throws when the connection is gone. Most callers run inside ReceiveMain, whose catch
			// turns the exception into ErrorProc for the current phase.
			if ((null == com) || !com.Connected) throw new Exception("No Connection");

			SendDataPack pack = new SendDataPack(1, (int)id, obj);
			// With bg set, the send runs in the background and SendFileResultHandler gets its
			// outcome; otherwise no completion handler is given and a failed result code is raised
			// here as an exception.
			if (!BesErrorUtl.IsSuccess(com.SendData(ref pack, bg, bg ? SendFileResultHandler : (SendResultHandler)null))) throw new Exception("Send data Error");
		}

		/// <summary>
		/// データ送信完了
		/// </summary>
		protected void SendFileResultHandler(object sender, SendResultArgs e)
		{
			try
			{
				// A failed background send is handled like a lost connection: ReceiveHandler is
				// called with null arguments, and ReceiveMain then fails the current phase through
				// ErrorProc.
				if (!NTErrorUtl.IsSuccess(e.Result))
				{
					ReceiveHandler(sender, null);
				}
			}
			catch { ; }
		}

		/// <summary>
		/// ファイル送信処理呼び出し
		/// </summary>
		protected void SendFile(UploadUpdateID id, object obj, string file)
		{
			// The file must exist before the send is queued; a missing file raises an exception
			// rather than sending an error pack.
			if ((string.IsNullOrEmpty(file)) || (!File.Exists(file))) throw new Exception("No file");
			if ((null == com) || !com.Connected) throw new Exception("No Connection");

			SendDataPack pack = new SendDataPack(1, (int)id, obj, file, 0, 0);
			// The send always runs in the background, so its outcome is seen only through
			// SendFileResultHandler; the return value is not checked here.
			com.SendData(ref pack, true, SendFileResultHandler);
		}
		#endregion

		#region フェーズ制御
		/// <summary>
		/// フェーズ取得
		/// </summary>
		private PhaseCode GetPhase(PhaseCode basePhase)
		{
			// Candidates are tested in this order, and the first whose enum value is above
			// basePhase and that IsPhaseProcess enables is returned. ExeProc needs no enable
			// check, so it can be chosen while infoClient is still null.
			if (PhaseCode.ExeProc > basePhase)										{ return PhaseCode.ExeProc; }
			if ((PhaseCode.FieldName > basePhase)			&& IsPhaseProcess(PhaseCode.FieldName))					{ return PhaseCode.FieldName; }
			if ((PhaseCode.VPUFirmware > basePhase)			&& IsPhaseProcess(PhaseCode.VPUFirmware))				{ return PhaseCode.VPUFirmware; }
			if ((PhaseCode.CameraFw > basePhase)			&& IsPhaseProcess(PhaseCode.CameraFw))					{ return PhaseCode.CameraFw; }
			if ((PhaseCode.FEApp > basePhase)				&& IsPhaseProcess(PhaseCode.FEApp))						{ return PhaseCode.FEApp; }
			if ((PhaseCode.UserList > basePhase)			&& IsPhaseProcess(PhaseCode.UserList))					{ return PhaseCode.UserList; }
			if ((PhaseCode.UserPermissionList > basePhase)	&& IsPhaseProcess(PhaseCode.UserPermissionList))		{ return PhaseCode.UserPermissionList; }
			if ((PhaseCode.LogList > basePhase)				&& IsPhaseProcess(PhaseCode.LogList))					{ return PhaseCode.LogList; }
			if ((PhaseCode.TrashList > basePhase)			&& IsPhaseProcess(PhaseCode.TrashList))					{ return PhaseCode.TrashList; }
			if ((PhaseCode.VPUConfig > basePhase)			&& IsPhaseProcess(PhaseCode.VPUConfig))					{ return PhaseCode.VPUConfig; }
			if ((PhaseCode.ContentsList > basePhase)		&& IsPhaseProcess(PhaseCode.ContentsList))				{ return PhaseCode.ContentsList; }
			// No enabled phase remains above basePhase; ReceiveMain then ends the session with
			// success through CompleteAllProc.
			return PhaseCode.Nothing;
		}

		/// <summary>
		/// 処理中判定
		/// </summary>
		public bool IsUploading { get { return IsPhaseProcess(PhaseCode.ContentsList); } }

		/// <summary>
		/// フェーズ処理対象判定
		/// </summary>
		private bool IsPhaseProcess(PhaseCode phase)
		{
			// Because && binds tighter than ||, each rule reads (!server && !client) ||
			// !canUpdateConnection. A phase runs when either side asks for it and, for most
			// phases, the connection flag allows it; e.g. upVPUFirm false on both sides returns
			// false whatever the connection flag is.
			if (PhaseCode.FieldName == phase)
			{
				if (!info.upFieldName && !infoClient.upFieldName || !FileDownloadUpdate.canUpdateConnection) return false;
			}
			else if (PhaseCode.VPUFirmware == phase)
			{
				if (!info.upVPUFirm && !infoClient.upVPUFirm || !FileDownloadUpdate.canUpdateConnection) return false;
			}
			else if (PhaseCode.CameraFw == phase)
			{
				if (!info.upCameraFirm && !infoClient.upCameraFirm || !FileDownloadUpdate.canUpdateConnection) return false;
			}
			else if (PhaseCode.VPUConfig == phase)
			{
				if (!info.upVPUSetting && !infoClient.upVPUSetting || !FileDownloadUpdate.canUpdateConnection) return false;
			}
			else if (PhaseCode.FEApp == phase)
			{
				// The FE application phase ignores canUpdateConnection and depends only on the two
				// flags.
				if (!info.upFE && !infoClient.upFE) return false;
			}
			else if (PhaseCode.UserList == phase)
			{
				if (!info.upUserList && !infoClient.upUserList || !FileDownloadUpdate.canUpdateConnection) return false;
			}
			else if (PhaseCode.UserPermissionList == phase)
			{
				if (!info.upUserPermissionList && !infoClient.upUserPermissionList || !FileDownloadUpdate.canUpdateConnection) return false;
			}
			else if (PhaseCode.LogList == phase)
			{
				if (!info.upLog && !infoClient.upLog || !FileDownloadUpdate.canUpdateConnection) return false;
			}
			else if (PhaseCode.TrashList == phase)
			{
				if (!info.upTrash && !infoClient.upTrash || !FileDownloadUpdate.canUpdateConnection) return false;
			}
			else if (PhaseCode.ContentsList == phase)
			{
				// Contents are skipped when neither side asks for files, or when
				// canUploadConnection is false and the client has not set upFileBEC.
				if (!info.upFile && !infoClient.upFile || !FileDownloadUpdate.canUploadConnection && !infoClient.upFileBEC) return false;
			}
			// Phases with no rule above, such as ExeProc, are treated as enabled.
			return true;
		}

		/// <summary>
		/// COM情報取得(ファイルパス)
		/// </summary>
		private string GetTempPath()
		{
			// Returns the folder for received files: TempPath when a folder is set, otherwise the
			// directory of TempFile with one trailing separator, so a TempFile of C:\w\a.bin gives
			// C:\w\.
			if (null == com) { return null; }
			if (com.IsSetFolder())
			{
				return com.TempPath;
			}
			else
			{
				string folder = Path.GetDirectoryName(com.TempFile);
				if (folder.EndsWith(Path.DirectorySeparatorChar.ToString()))
				{
					return folder;
				}
				else
				{
					return folder + Path.DirectorySeparatorChar.ToString();
				}
			}
		}

		/// <summary>
		/// COM情報設定(フォルダ)
		/// </summary>
		private bool SetTempDirPath(string path)
		{
			// Returns false instead of throwing on a missing connection, an empty path or a setter
			// exception; callers turn false into ErrorMasterCreate.
			if (null == com) { return false; }
			if (string.IsNullOrEmpty(path)) { return false; }
			if (!path.EndsWith("\\"))
			{
				// TempPath is kept with a trailing "\\" (NetBase's folder mark), so received files
				// land inside the folder and not beside it.
				path += "\\";
			}

			try
			{
				com.TempPath = path;
			}
			catch { return false; }

			return true;
		}

		/// <summary>
		/// COM情報設定(ファイル)
		/// </summary>
		private bool SetTempFilePath(string path)
		{
			// Points the connection at one exact file, so the next received file is written to
			// that path; fails in the same cases as SetTempDirPath.
			if (null == com) { return false; }
			if (string.IsNullOrEmpty(path)) { return false; }

			try
			{
				com.TempFile = path;
			}
			catch
			{
				return false;
			}
			return true;
		}

		#region Contents管理テーブル通信処理
		
		/// <summary>
		/// Contents管理テーブルリスト通信エラー応答処理
		/// </summary>
		private void RegisterContentsFileForError(string file, long size, ULErrorID err)
		{
			try
			{
				// Registers the failure against data's current file name and unique ID; any
				// exception is swallowed so ErrorProc can still end the session. The size is
				// passed on as given, while the log and trash versions measure the file when it is
				// negative.
				RegisterContentsFile(file, size, err, data.GetFile(), data.GetUniqueID());
			}
			catch { ; }
		}

		/// <summary>
		/// Contents管理テーブルリスト転送処理
		/// </summary>
		private void RegisterContentsList()
		{
			ULErrorID result = ULErrorID.Success;

			// Turned on for the contents list transfer and turned off again by Stop.
			data.enableAsyncIntegrityCheck = true;

			//登録処理呼び出し
			result = data.RegisterFileList(new UploadUpdateArgsOfContentsListForServer());


			//登録処理結果確認
			if (ULErrorUtl.IsSuccess(result) && (ULErrorID.NonUpdatedPack != result))
			{
				//ファイル一時待ちパス設定
				if (!SetTempDirPath(data.savepath))
				{
					// When the receive folder cannot be set, the list registration just made is
					// stopped before ErrorMasterCreate is reported.
					data.StopRegisterFileList(new UploadUpdateArgsOfContentsListForServer());
					result = ULErrorID.ErrorMasterCreate;
				}
			}

			//登録処理結果確認
			if (ULErrorUtl.IsSuccess(result) && (ULErrorID.NonUpdatedPack != result))
			{
				//ファイル送信要求
				RequestContentsFile();
			}
			else
			{
				// NonUpdatedPack is excluded explicitly, so it never leads to a file request.
				// Errors other than NonUpdatedPack and SameSendFile set forceStop, so the client's
				// next result pack ends the phase instead of being answered.
				if ((ULErrorID.NonUpdatedPack != result) && (ULErrorID.SameSendFile != result)) { data.forceStop = true; }
				SendData(UploadUpdateID.ContentsList, new UploadPackOfContentsList(result), false);
			}
		}

		/// <summary>
		/// Contents管理テーブルファイル要求処理
		/// </summary>
		private void RequestContentsFile()
		{
			// Asks data for the next entry that needs a transfer; an entry answered with
			// NonUpdatedPack is skipped by moving the index on.
			ULErrorID result = ULErrorID.Success;

			do
			{
				//要求呼び出し
				result = data.RequestFile(new UploadUpdateArgsOfContentsListForServer());

				//未更新確認
				if (ULErrorID.NonUpdatedPack != result) { break; }
				data.IndexInc();
			} while (!data.IsFinished());

			// When skipping reached the end of the list, the list is completed instead of
			// requesting a file; e.g. three entries all answered NonUpdatedPack run IndexInc three
			// times and CompleteContentsList sends the final result.
			if (data.IsFinished())
			{
				CompleteContentsList();
				return;
			}

			//要求結果確認
			if (ULErrorUtl.IsSuccess(result))
			{
				//次ファイルセット	直接ファイル名を指定して、受信ダウンロードさせる
				string newFile = Path.Combine(data.savepath, Path.GetFileName(data.GetFile()));
				// Received data is written straight to the final name under savepath. When
				// data.pos is zero or below any file already there is deleted first; a positive
				// pos keeps it, and the request below carries pos to the client.
				if (data.pos <= 0) { DirFileUtil.DeleteFile(newFile); }

				// A file path that cannot be set becomes ErrorMasterCreate, reported below with
				// size -1.
				if (!SetTempFilePath(newFile))
				{
					result = ULErrorID.ErrorMasterCreate;
				}

				//次ファイルセット結果確認
				if (!ULErrorUtl.IsSuccess(result))
				{
					// RegisterContentsFileForError registers the failure and sends the error pack,
					// so nothing more is sent here.
					RegisterContentsFileForError(newFile, -1, result);
					return;
				}
			}

			//ファイル要求結果確認
			if (ULErrorUtl.IsSuccess(result))
			{
				//ファイル要求コマンド送信
				string file = DBContentsManager.RemoveUploadingExtention(data.GetFile());
				// The request names the file without the uploading extension that
				// DBContentsManager strips, and carries the start position and expected size.
				SendData(UploadUpdateID.ContentsList, new UploadPackOfContentsList(file, data.pos, data.GetSize()), false);
			}
			else
			{
				//ファイル要求エラー通知
				SendData(UploadUpdateID.ContentsList, new UploadPackOfContentsList(result), false);
			}
		}

		/// <summary>
		/// Contents管理テーブルリスト登録処理
		/// </summary>
		private bool RegisterContentsFile(string file, long size, ULErrorID err, string rename, string uniqueID)
		{
			// The received file is moved to the name held in rename when the two names differ
			// ignoring case. File.Move throws if that target already exists, and the exception
			// leaves this method before any registration.
			string newFile = file;
			if (!string.IsNullOrEmpty(file) && !string.IsNullOrEmpty(rename)
					&& (string.Compare(Path.GetFileName(file), Path.GetFileName(rename), true) != 0))
			{
				newFile = Path.Combine(Path.GetDirectoryName(file), Path.GetFileName(rename));
				File.Move(file, newFile);
			}

			// Returns true only when both the registration and the incoming err succeed. Otherwise
			// one error pack is sent, preferring the registration's own error; e.g. err
			// RecvCmdError with a successful registration sends RecvCmdError.
			ULErrorID result = ULErrorID.Success;
			
			//登録処理呼び出し
			result = data.RegisterFile(new UploadUpdateArgsOfContentsListForServer(), size, err);

			//登録処理結果確認
			if (ULErrorUtl.IsSuccess(result) && ULErrorUtl.IsSuccess(err))
			{
				return true;
			}
			else
			{
				//エラー通知
				if (ULErrorUtl.IsSuccess(result)) { result = err; }
				SendData(UploadUpdateID.ContentsList, new UploadPackOfContentsList(result), false);
				return false;
			}
		}

		/// <summary>
		/// Contents管理テーブルリスト完了処理
		/// </summary>
		private void CompleteContentsList()
		{
			ULErrorID result = ULErrorID.Success;

			// The completion result is sent to the client whether it is success or an error.
			result = data.CompleteProc(new UploadUpdateArgsOfContentsListForServer());

			SendData(UploadUpdateID.ContentsList, new UploadPackOfContentsList(result), false);
		}
		#endregion

		#region ログ管理テーブル通信処理

		/// <summary>
		/// ログ管理テーブルリスト通信エラー応答処理
		/// </summary>
		private void RegisterLogFileForError(string file, long size, ULErrorID err)
		{
			try
			{
				// A negative size means unknown, so it is taken from the file on disk, or 0 when
				// the file is missing; any exception in this helper is swallowed.
				if (0 > size)
				{
					if (File.Exists(file))
					{
						FileInfo info = new FileInfo(file);
						size = info.Length;
					}
					else
					{
						size = 0;
					}
				}

				// The received file is renamed to data's current file name before the failure is
				// registered.
				RegisterLogFile(file, size, err, data.GetFile());
			}
			catch { }
		}

		/// <summary>
		/// ログ管理テーブルリスト転送処理
		/// </summary>
		private void RegisterLogList()
		{
			// Same flow as RegisterContentsList, but the integrity check is not enabled and a
			// folder failure sets forceStop directly.
			ULErrorID result = ULErrorID.Success;

			//登録処理呼び出し
			result = data.RegisterFileList(new UploadUpdateArgsOfLogListForServer());

			//登録処理結果確認
			if (ULErrorUtl.IsSuccess(result))
			{
				//ファイル一時待ちパス設定
				if (!SetTempDirPath(data.savepath))
				{
					data.StopRegisterFileList(new UploadUpdateArgsOfLogListForServer());
					data.forceStop = true;
					result = ULErrorID.ErrorMasterCreate;
				}
			}

			//登録処理結果確認
			if (ULErrorUtl.IsSuccess(result) && (ULErrorID.NonUpdatedPack != result))
			{
				//ファイル送信要求
				RequestLogFile();
			}
			else
			{
				// Any result other than NonUpdatedPack sets forceStop, so the client's next result
				// pack ends the phase.
				if (ULErrorID.NonUpdatedPack != result) { data.forceStop = true; }

				SendData(UploadUpdateID.LogList, new UploadPackOfLogList(result), false);
			}
		}

		/// <summary>
		/// ログ管理テーブルファイル要求処理
		/// </summary>
		private void RequestLogFile()
		{
			// Same skip loop as RequestContentsFile; the log list sets the receive folder rather
			// than an exact file path, and the request carries only data's file name.
			ULErrorID result = ULErrorID.Success;

			do
			{
				//要求呼び出し
				result = data.RequestFile(new UploadUpdateArgsOfLogListForServer());

				//未更新確認
				if (ULErrorID.NonUpdatedPack != result) { break; }
				data.IndexInc();
			} while (!data.IsFinished());

			if (data.IsFinished())
			{
				CompleteLogList();
				return;
			}

			//要求結果確認
			if (ULErrorUtl.IsSuccess(result))
			{
				//次ファイルセット
				string newFile = Path.Combine(data.savepath, Path.GetFileName(data.GetFile()));
				//直接ファイル名を指定して、受信ダウンロードさせる

				//データフォルダ作成
				if (!SetTempDirPath(data.savepath))
				{
					result = ULErrorID.ErrorMasterCreate;
				}

				//次ファイルセット結果確認
				if (!ULErrorUtl.IsSuccess(result))
				{
					// Size -1 makes RegisterLogFileForError measure any file already at newFile
					// before registering the failure.
					RegisterLogFileForError(newFile, -1, result);
					return;
				}
			}

			//ファイル要求結果確認
			if (ULErrorUtl.IsSuccess(result))
			{
				//ファイル要求コマンド送信
				SendData(UploadUpdateID.LogList, new UploadPackOfLogList(data.GetFile()), false);
			}
			else
			{
				//ファイル要求エラー通知
				SendData(UploadUpdateID.LogList, new UploadPackOfLogList(result), false);
			}
		}

		/// <summary>
		/// ログ管理テーブルリスト登録処理
		/// </summary>
		private bool RegisterLogFile(string file, long size, ULErrorID err, string rename)
		{
			// Renames through DirFileUtil.RenameDuplicateFile when the received name differs from
			// rename ignoring case; the exception it reports is rethrown, so a failed rename skips
			// registration.
			if (string.Compare(Path.GetFileName(file), Path.GetFileName(rename), true) != 0)
			{
				string tmpFile = Path.Combine(Path.GetDirectoryName(file), Path.GetFileName(rename));
				Exception ex = null;
				if (!DirFileUtil.RenameDuplicateFile(file, tmpFile, 1, out ex))
				{
					throw ex;
				}
			}

			// Same result rule as RegisterContentsFile: true only when both registration and err
			// succeed, otherwise one error pack is sent.
			ULErrorID result = ULErrorID.Success;

			//登録処理呼び出し
			result = data.RegisterFile(new UploadUpdateArgsOfLogListForServer(), size, err);

			//登録処理結果確認
			if (ULErrorUtl.IsSuccess(result) && ULErrorUtl.IsSuccess(err))
			{
				return true;
			}
			else
			{
				//エラー通知
				if (ULErrorUtl.IsSuccess(result)) { result = err; }
				SendData(UploadUpdateID.LogList, new UploadPackOfLogList(result), false);
				return false;
			}
		}

		/// <summary>
		/// ログ管理テーブルリスト完了処理
		/// </summary>
		private void CompleteLogList()
		{
			ULErrorID result = ULErrorID.Success;

			result = data.CompleteProc(new UploadUpdateArgsOfLogListForServer());

			SendData(UploadUpdateID.LogList, new UploadPackOfLogList(result), false);
		}
		#endregion

		#region ゴミ箱管理テーブル通信処理

		/// <summary>
		/// ゴミ箱管理テーブルリスト転送処理
		/// </summary>
		private void RegisterTrashList()
		{
			// Mirrors RegisterLogList for the trash list, with the trash argument and pack types.
			ULErrorID result = ULErrorID.Success;

			//登録処理呼び出し
			result = data.RegisterFileList(new UploadUpdateArgsOfTrashListForServer());

			//登録処理結果確認
			if (ULErrorUtl.IsSuccess(result))
			{
				//ファイル一時待ちパス設定
				if (!SetTempDirPath(data.savepath))
				{
					data.StopRegisterFileList(new UploadUpdateArgsOfTrashListForServer());
					data.forceStop = true;
					result = ULErrorID.ErrorMasterCreate;
				}
			}

			//登録処理結果確認
			if (ULErrorUtl.IsSuccess(result) && (ULErrorID.NonUpdatedPack != result))
			{
				//ファイル送信要求
				RequestTrashFile();
			}
			else
			{
				if (ULErrorID.NonUpdatedPack != result) { data.forceStop = true; }
				SendData(UploadUpdateID.TrashList, new UploadPackOfTrashList(result), false);
			}
		}

		/// <summary>
		/// ゴミ箱管理テーブルファイル要求処理
		/// </summary>
		private void RequestTrashFile()
		{
			// Mirrors RequestLogFile for the trash list.
			ULErrorID result = ULErrorID.Success;

			do
			{
				//要求呼び出し
				result = data.RequestFile(new UploadUpdateArgsOfTrashListForServer());

				//未更新確認
				if (ULErrorID.NonUpdatedPack != result) { break; }
				data.IndexInc();
			} while (!data.IsFinished());

			if (data.IsFinished())
			{
				CompleteTrashList();
				return;
			}

			//要求結果確認
			if (ULErrorUtl.IsSuccess(result))
			{
				//次ファイルセット
				string newFile = Path.Combine(data.savepath, Path.GetFileName(data.GetFile()));
				//直接ファイル名を指定して、受信ダウンロードさせる

				//データフォルダ作成
				if (!SetTempDirPath(data.savepath))
				{
					result = ULErrorID.ErrorMasterCreate;
				}

				//次ファイルセット結果確認
				if (!ULErrorUtl.IsSuccess(result))
				{
					RegisterTrashFileForError(newFile, -1, result);
					return;
				}
			}

			//ファイル要求結果確認
			if (ULErrorUtl.IsSuccess(result))
			{
				//ファイル要求コマンド送信
				SendData(UploadUpdateID.TrashList, new UploadPackOfTrashList(data.GetFile()), false);
			}
			else
			{
				//ファイル要求エラー通知
				SendData(UploadUpdateID.TrashList, new UploadPackOfTrashList(result), false);
			}
		}

		/// <summary>
		/// ゴミ箱管理テーブルリスト登録処理
		/// </summary>
		private bool RegisterTrashFile(string file, long size, ULErrorID err, string rename)
		{
			// Same rename and registration rule as RegisterLogFile.
			if (string.Compare(Path.GetFileName(file), Path.GetFileName(rename), true) != 0)
			{
				string tmpFile = Path.Combine(Path.GetDirectoryName(file), Path.GetFileName(rename));
				Exception ex = null;
				if (!DirFileUtil.RenameDuplicateFile(file, tmpFile, 1, out ex))
				{
					throw ex;
				}
			}

			ULErrorID result = ULErrorID.Success;

			//登録処理呼び出し
			result = data.RegisterFile(new UploadUpdateArgsOfTrashListForServer(), size, err);

			//登録処理結果確認
			if (ULErrorUtl.IsSuccess(result) && ULErrorUtl.IsSuccess(err))
			{
				return true;
			}
			else
			{
				//エラー通知
				if (ULErrorUtl.IsSuccess(result)) { result = err; }
				SendData(UploadUpdateID.TrashList, new UploadPackOfTrashList(result), false);
				return false;
			}
		}

		/// <summary>
		/// ゴミ箱管理テーブルリスト完了処理
		/// </summary>
		private void CompleteTrashList()
		{
			ULErrorID result = ULErrorID.Success;

			result = data.CompleteProc(new UploadUpdateArgsOfTrashListForServer());

			SendData(UploadUpdateID.TrashList, new UploadPackOfTrashList(result), false);
		}

		/// <summary>
		/// ゴミ箱管理テーブルリスト通信エラー応答処理
		/// </summary>
		private void RegisterTrashFileForError(string file, long size, ULErrorID err)
		{
			try
			{
				// A negative size is replaced by the file's length on disk, or 0 when it is
				// absent, before the failure is registered.
				if (0 > size)
				{
					if (File.Exists(file))
					{
						FileInfo info = new FileInfo(file);
						size = info.Length;
					}
					else
					{
						size = 0;
					}
				}

				RegisterTrashFile(file, size, err, data.GetFile());
			}
			catch { }
		}
		#endregion

		#region 全体通信処理

		/// <summary>
		/// 全体が完了したときの処理
		/// </summary>
		private void CompleteAllProc(ULErrorID result)
		{
			// With phase reset, a reply arriving later makes PhaseProc return false and changes
			// nothing.
			phase = PhaseCode.Nothing;

			// クライアントに結果通知
			try
			{
				// A failed send of the final result is ignored so the handler and notify steps
				// below still run.
				SendData(UploadUpdateID.Result, new UploadPackOfResult(result), false);
			}
			catch { ; }
			// UpHandler gets the same result code sent to the client; then Notify runs when the
			// session is still active, otherwise Stop closes the connection.
			if (null != UpHandler)
			{
				FileUploadUpdateArgs args = new UploadUpdateResult(result);
				UpHandler(this, ref args);
			}

			// BESからの結果も通知するか
			if (active && (null != Notify)) Notify(this);
			else Stop();
		}


		#endregion
		#endregion

		#region 通信主処理
		/// <summary>
		/// 受信ハンドラ
		/// </summary>
		protected void ReceiveHandler(object sender, ReceiveNetEventArgs e)
		{
			try
			{
				// Each received message, and each failed background send, gets its own background
				// thread so the network callback returns at once; rcvlock in ReceiveMain keeps
				// their handling one at a time.
				Thread th = new Thread(new ParameterizedThreadStart(ReceiveMain));	//受信処理は別スレッドで行う
				th.Name = "Receive Thread (Downloading)";
				th.IsBackground = true;
				th.Start(new ThreadParam(th, sender, e));
				// The thread is recorded under listlock after it has started.
				lock (listlock)
				{
					listThread.Add(th);
				}
			}
			catch (Exception ex)
			{
				// A thread that cannot be created is only logged; that message is then not
				// handled.
				BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList("<RES>FileDownload.UpdateUpload.Exception", ex.Message), false);
			}
		}

		/// <summary>
		/// 通信受信完了(スレッド処理)
		/// </summary>
		protected void ReceiveMain(object param)
		{
			// The arguments are read before the try, so the catch below can still pass e.FilePath
			// to ErrorProc.
			ReceiveNetEventArgs e = ((ThreadParam)param).e;
			try
			{
				lock (rcvlock)
				{
					// Null arguments, such as those from SendFileResultHandler after a failed
					// send, are logged as a disconnect and fail the current phase with data's
					// current file and size -1.
					if (null == e)
					{
						BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList("<RES>FileDownload.UpdateUpload.Exception", "Disconnect:" + ClientHost), false);
						ErrorProc(phase, (null != data) ? data.GetFile() : null, -1);
						return;
					}
					else
					{

						//受信結果確認
						if (ArgsChecker.ArgsCheck(e, "Lorvolin.PRIVATRA.ICV.NETWORK.Base.ReceiveNetEventArgs") && !e.Success)
						{
							// クライアント通信ネットワークエラー
							BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList("<RES>FileDownload.UpdateUpload.Exception", "Error network:" + ClientHost), false);
							// A failed receive is reported as RecvCmdError, or as RecvCmdTimeout
							// when the pack's ID is -100; the timeout code makes ErrorProc wait
							// before ending the session.
							ULErrorID err = ULErrorID.RecvCmdError;
							if ((null != e.DataPack) && (-100 == e.DataPack.PackID))
							{
								err = ULErrorID.RecvCmdTimeout;
							}
							ErrorProc(phase, e.FilePath, e.Size, err);
							return;
						}

						//返却object確認
						if (!ArgsChecker.ArgsCheck(e, "Lorvolin.PRIVATRA.ICV.NETWORK.Base.UploadPackOfExeProcess")
							&& !ArgsChecker.ArgsCheck(e, "Lorvolin.PRIVATRA.ICV.NETWORK.Base.UploadPackOfFieldName")
							&& !ArgsChecker.ArgsCheck(e, "Lorvolin.PRIVATRA.ICV.NETWORK.Base.UploadPackOfContentsList")
							&& !ArgsChecker.ArgsCheck(e, "Lorvolin.PRIVATRA.ICV.NETWORK.Base.UploadPackOfLogList")
							&& !ArgsChecker.ArgsCheck(e, "Lorvolin.PRIVATRA.ICV.NETWORK.Base.UploadPackOfUserList")
							&& !ArgsChecker.ArgsCheck(e, "Lorvolin.PRIVATRA.ICV.NETWORK.Base.UploadPackOfVPUFirmware")
							&& !ArgsChecker.ArgsCheck(e, "Lorvolin.PRIVATRA.ICV.NETWORK.Base.UploadPackOfVPUConfig")
							&& !ArgsChecker.ArgsCheck(e, "Lorvolin.PRIVATRA.ICV.NETWORK.Base.UploadPackOfFEApp")
							&& !ArgsChecker.ArgsCheck(e, "Lorvolin.PRIVATRA.ICV.NETWORK.Base.UploadPackOfCameraFirmware")
							&& !ArgsChecker.ArgsCheck(e, "Lorvolin.PRIVATRA.ICV.NETWORK.Base.UploadPackOfUserPermissionList")
							&& !ArgsChecker.ArgsCheck(e, "Lorvolin.PRIVATRA.ICV.NETWORK.Base.UploadPackOfTrashList"))
						{
							// A payload of none of the expected pack types is logged and dropped;
							// the phase stays unchanged and nothing is sent back.
							BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList("<RES>FileDownload.UpdateUpload.Exception", "Invalid send object:" + ClientHost), false);
							return;
						}

						// True from PhaseProc means the current phase is done, and GetPhase moves
						// to the next enabled phase after it.
						if (PhaseProc(ref e, phase))
						{
							phase = GetPhase(phase);

							if (PhaseCode.Nothing < phase)			//順送りしてコケずに終わったら次を送る
							{
								ReceiveNetEventArgs e2 = null;		//受信した情報は無くていい
								// The next phase starts with no payload, so its handler sends that
								// phase's opening request.
								PhaseProc(ref e2, phase);
							}
							else
							{
								// No phase is left, so the session ends with success.
								CompleteAllProc(ULErrorID.Success);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Exceptions from a handler are logged and turned into ErrorProc for the current
				// phase; when e is null that call throws and the exception is swallowed.
				BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList("<RES>FileDownload.UpdateUpload.Exception", ex.Message), false);
				BesOutputLog.OutputError(ex.Message);
				try
				{
					ErrorProc(phase, e.FilePath, -1);
				}
				catch { ; }
			}
			finally
			{
				try
				{
					// Runs on every exit, so listThread holds only threads still working.
					lock (listlock)
					{
						listThread.Remove(((ThreadParam)param).th);
					}
				}
				catch { ; }
			}
		}

		/// <summary>
		/// フェーズ処理振り分け
		/// </summary>
		private bool PhaseProc(ref ReceiveNetEventArgs netArg, PhaseCode phaseValue)
		{
			// With no argument, obj and file are null and size is 0. A pack that passed the type
			// check in ReceiveMain but belongs to another phase fails its cast below with
			// InvalidCastException, which ReceiveMain catches.
			object obj = ((null != netArg) && (null != netArg.DataPack)) ? netArg.DataPack.DataObject : null;
			string file = (null != netArg) ? netArg.FilePath : null;
			long size = (null != netArg) ? netArg.Size : 0;
			bool ret = false;

			if (PhaseCode.ExeProc == phaseValue)
			{
				ret = PhaseExeProc((UploadPackOfExeProcess)obj, file, size);
			}
			else if (PhaseCode.FieldName == phaseValue)
			{
				ret = PhaseUpdateFieldName((UploadPackOfFieldName)obj, file, size);
			}
			else if (PhaseCode.VPUFirmware == phaseValue)
			{
				ret = PhaseUpdateVPUFirmware((UploadPackOfVPUFirmware)obj, file, size);
			}
			else if (PhaseCode.CameraFw == phaseValue)
			{
				ret = PhaseUpdateCamerafirm((UploadPackOfCameraFirmware)obj, file, size);
			}
			else if (PhaseCode.VPUConfig == phaseValue)
			{
				ret = PhaseUpdateVPUConfig((UploadPackOfVPUConfig)obj, file, size);
			}
			else if (PhaseCode.FEApp == phaseValue)
			{
				ret = PhaseUpdateFEApplication((UploadPackOfFEApp)obj, file, size);
			}
			else if (PhaseCode.UserList == phaseValue)
			{
				ret = PhaseUpdateUserList((UploadPackOfUserList)obj, file, size);
			}
			else if (PhaseCode.LogList == phaseValue)
			{
				ret = PhaseUploadLogList((UploadPackOfLogList)obj, file, size);
			}
			else if (PhaseCode.ContentsList == phaseValue)
			{
				ret = PhaseUploadContentsList((UploadPackOfContentsList)obj, file, size);
			}
			else if (PhaseCode.UserPermissionList == phaseValue)
			{
				ret = PhaseUpdateUserPermissionList((UploadPackOfUserPermissionList)obj, file, size);
			}
			else if (PhaseCode.TrashList == phaseValue)
			{
				ret = PhaseUploadTrashList((UploadPackOfTrashList)obj, file, size);
			}

			// Phase values without a branch, such as Nothing, return false and leave the phase
			// unchanged.
			return ret;
		}

		/// <summary>
		/// フェーズ異常時の後処理
		/// </summary>
		private void ErrorProc(PhaseCode phaseValue, string file, long size)
		{
			// Used when no specific failure code is known; the failure is recorded as
			// RecvCmdError.
			ErrorProc(phaseValue, file, size, ULErrorID.RecvCmdError);
		}
		private void ErrorProc(PhaseCode phaseValue, string file, long size, ULErrorID err)
		{
			// Records the failure of the given phase, then the finally block always ends the
			// session through CompleteAllProc, even when recording throws or the phase is ExeProc.
			try
			{
				// 工程終了失敗処理
				if (PhaseCode.ExeProc == phaseValue)
				{
					//クライアント側の異常
					return;
				}

				// ファームウェアバージョン情報管理テーブル
				else if (PhaseCode.FieldName == phaseValue)
				{
					// Version phases register the failure with data's hardware info, module and
					// new version, carrying err; these calls need data from the current phase.
					data.RegistVersionUpModule(new UploadUpdateArgsOfFieldNameForServer(data.GetHardwareInfo().Value, data.GetModule(), data.GetNewVersion(), err));
				}

				// VPUファームウェア通信エラー送信
				else if (PhaseCode.VPUFirmware == phaseValue)
				{
					data.RegistVersionUpModule(new UploadUpdateArgsOfVPUFirmwareForServer(data.GetHardwareInfo().Value, data.GetNewVersion(), err));
				}

				else if (PhaseCode.CameraFw == phaseValue)
				{
					// The camera phase registers an empty result pack instead of err, then removes
					// the compression work folder.
					UploadUpdateArgsOfCameraFirmwareForServer argsServ = new UploadUpdateArgsOfCameraFirmwareForServer(data.GetHardwareInfo().Value);
					UploadPackOfCameraFirmware result = new UploadPackOfCameraFirmware();

					data.RegistVersionUpModuleForCAM(argsServ, result);
					deleteCamWork();
				}

				// VPU設定ファイル通信エラー送信
				else if (PhaseCode.VPUConfig == phaseValue)
				{
					data.RegistVersionUpModule(new UploadUpdateArgsOfVPUConfigForServer(data.GetHardwareInfo().Value, data.GetModule(), data.GetNewVersion(), err));
				}

				// FEアプリケーション通信エラー送信
				else if (PhaseCode.FEApp == phaseValue)
				{
					data.RegistVersionUpModule(new UploadUpdateArgsOfFEAppForServer(data.GetHardwareInfo().Value, data.GetNewVersion(), err));
				}

				// ユーザリスト通信エラー送信
				else if (PhaseCode.UserList == phaseValue)
				{
					data.RegistVersionUpModule(new UploadUpdateArgsOfUserListForServer(data.GetHardwareInfo().Value, data.GetModule(), data.GetNewVersion(), err));
				}

				// ログ情報管理テーブル通信エラー送信
				else if (PhaseCode.LogList == phaseValue)
				{
					// List phases use their ForError helpers, which register the file with err and
					// send the error pack to the client.
					RegisterLogFileForError(file, size, err);
				}

				// ゴミ箱情報管理テーブル通信エラー送信
				else if (PhaseCode.TrashList == phaseValue)
				{
					RegisterTrashFileForError(file, size, err);
				}

				// Contents情報管理テーブル通信エラー送信
				else if (PhaseCode.ContentsList == phaseValue)
				{
					RegisterContentsFileForError(file, size, err);
				}
			}
			finally
			{
				// Only a receive timeout waits 3000 ms before the final result is sent and the
				// session ends.
				if (ULErrorID.RecvCmdTimeout == err)
				{
					// 接続のリトライができなかったときだけは、処理終わったのでちょっとスリープ
					Thread.Sleep(3000);
				}
				CompleteAllProc(err);
			}
		}

		/// <summary>
		/// 工程終了処理
		/// </summary>
		/// <returns>true..更新不要フェーズ／false..更新必要フェーズ</returns>
		private bool PhaseExeProc(UploadPackOfExeProcess obj, string file, long size)
		{
			bool ret = false;

			// With no pack the opening request is sent and false waits for the reply. The reply's
			// UpInfo goes into infoClient, which every later phase check needs, and the enabled
			// items are logged before the phase finishes.
			if (null == obj)
			{
				SendData(UploadUpdateID.ExeProc, new UploadPackOfExeProcess(), false);
				return ret;
			}
			else
			{
				infoClient = obj.UpInfo;

				ret = true;

				OutputUpdateItemsLog();
			}
			return ret;
		}

		/// <summary>
		/// ファームウェアバージョン情報管理テーブル通信
		/// </summary>
		private bool PhaseUpdateFieldName(UploadPackOfFieldName obj, string file, long size)
		{
			bool ret = false;

			// Version phases share three steps: no pack sends the request; a pack asking for an
			// update builds data and sends the update through VersionUpdate, returning false to
			// wait; a later pack without an update request registers the client's result and
			// finishes the phase.
			if (null == obj)
			{
				SendData(UploadUpdateID.FieldName, new UploadPackOfFieldName(), false);
			}
			else if (obj.IsUpdate())
			{
				// The data built here is what the result branch below registers against.
				data = new UpdateDataInfo(obj, infoClient.userID, UpHandler);	//情報取得
				VersionUpdate(new UploadUpdateArgsOfFieldNameForServer(data.GetHardwareInfo().Value, data.GetVersion()));
			}
			else
			{
				data.RegistVersionUpModule(new UploadUpdateArgsOfFieldNameForServer(data.GetHardwareInfo().Value, data.GetModule(), data.GetNewVersion(), obj.Result));
				ret = true;
			}

			return ret;
		}

		/// <summary>
		/// VPUファームウェア通信
		/// </summary>
		private bool PhaseUpdateVPUFirmware(UploadPackOfVPUFirmware obj, string file, long size)
		{
			bool ret = false;

			if (null == obj)
			{
				SendData(UploadUpdateID.VPUFirmware, new UploadPackOfVPUFirmware(), false);
			}
			else if (obj.IsUpdate())
			{
				// Same three-step flow as the field name phase, for VPU firmware.
				data = new UpdateDataInfo(obj, infoClient.userID, UpHandler);	//情報取得
				VersionUpdate(new UploadUpdateArgsOfVPUFirmwareForServer(data.GetHardwareInfo().Value, data.GetVersion()));
			}
			else
			{
				data.RegistVersionUpModule(new UploadUpdateArgsOfVPUFirmwareForServer(data.GetHardwareInfo().Value, data.GetNewVersion(), obj.Result));
				ret = true;
			}

			return ret;
		}

		/// <summary>
		/// カメラファームウェア通信
		/// </summary>
		private bool PhaseUpdateCamerafirm(UploadPackOfCameraFirmware obj, string file, long size)
		{
			bool ret = false;

			if (null == obj)
			{
				SendData(UploadUpdateID.CameraFw, new UploadPackOfCameraFirmware(), false);
			}
			else if (obj.IsUpdate() && IsUpdateForCam(obj))
			{
				// The camera update is sent only when the pack asks for it and IsUpdateForCam
				// accepts it; VersionUpdateForCAM then builds and sends the archive.
				data = new UpdateDataInfo(obj, infoClient.userID, UpHandler);	//情報取得
				VersionUpdateForCAM(new UploadUpdateArgsOfCameraFirmwareForServer(data.GetHardwareInfo().Value, data.GetVersion()));
			}
			else if (obj.IsUpdate())
			{
				// An update request rejected by IsUpdateForCam finishes the phase at once without
				// registering anything.
				ret = true;
			}
			else
			{
				// The client's result is registered together with its pack, and the work folder
				// left by CompressCameraFirm is removed.
				UploadUpdateArgsOfCameraFirmwareForServer argsServ = new UploadUpdateArgsOfCameraFirmwareForServer(data.GetHardwareInfo().Value, data.GetNewVersion(), obj.Result);

				data.RegistVersionUpModuleForCAM(argsServ, obj);
				deleteCamWork();

				ret = true;
			}

			return ret;
		}

		/// <summary>
		/// VPU設定ファイル通信
		/// </summary>
		private bool PhaseUpdateVPUConfig(UploadPackOfVPUConfig obj, string file, long size)
		{
			bool ret = false;

			if (null == obj)
			{
				SendData(UploadUpdateID.VPUConfig, new UploadPackOfVPUConfig(), false);
			}
			else if (obj.IsUpdate())
			{
				data = new UpdateDataInfo(obj, infoClient.userID, UpHandler);	//情報取得
				// The VPU configuration request also carries the hardware status info and the
				// pack's SSDPwRcv value.
				VersionUpdate(new UploadUpdateArgsOfVPUConfigForServer(data.GetHardwareInfo().Value, data.GetVersion(), data.GetHardwareStatusInfo(), obj.SSDPwRcv));
			}
			else
			{
				// The result goes through the VPU configuration variant of the registration call,
				// which takes SSDPwRcv separately as well.
				data.RegistVPUConfigVersionUpModule(new UploadUpdateArgsOfVPUConfigForServer(data.GetHardwareInfo().Value, data.GetModule(), data.GetNewVersion(), obj.Result, obj.SSDPwRcv),
													obj.SSDPwRcv);
				ret = true;
			}
			return ret;
		}

		/// <summary>
		/// FEアプリケーション通信
		/// </summary>
		private bool PhaseUpdateFEApplication(UploadPackOfFEApp obj, string file, long size)
		{
			bool ret = false;

			if (null == obj)
			{
				SendData(UploadUpdateID.FEApp, new UploadPackOfFEApp(), false);
			}
			else if (obj.IsUpdate())
			{
				data = new UpdateDataInfo(obj, infoClient.userID, UpHandler);	//情報取得
				// The FE application request also carries the client's remote address.
				VersionUpdate(new UploadUpdateArgsOfFEAppForServer(data.GetHardwareInfo().Value, data.GetVersion(), this.rmtHost));
			}
			else
			{
				data.RegistVersionUpModule(new UploadUpdateArgsOfFEAppForServer(data.GetHardwareInfo().Value, data.GetNewVersion(), obj.Result));
				ret = true;
			}
			return ret;
		}

		/// <summary>
		/// ログ情報管理テーブル通信
		/// </summary>
		private bool PhaseUploadLogList(UploadPackOfLogList obj, string file, long size)
		{
			bool ret = false;

			// Log phase cases, in order: a received file is registered, then the next file is
			// requested or the list completed; a result pack or no pack ends the phase when
			// forceStop is set or else is answered with an empty pack; a pack with a file list
			// starts a new list; an empty list ends the phase.
			if (!string.IsNullOrEmpty(file))
			{
				// When registration fails, the error pack has already been sent and the index does
				// not move.
				if (RegisterLogFile(file, size, ULErrorID.Success, data.GetRenameFile()))	//リネームは元ファイル情報
				{
					data.IndexInc();
					if (data.IsFinished())
					{
						CompleteLogList();
					}
					else
					{
						RequestLogFile();
					}
				}
			}
			else if ((null == obj) || obj.IsSendResult())
			{
				//変な結果返してたら強制的に終了する
				if ((null != data) && data.IsForceStop())
				{
					// forceStop was set after a list or folder error, so the client's result ends
					// this phase.
					ret = true;	//受信中断
				}
				else
				{
					//ログ送信(結果通知のみなので省略)
					SendData(UploadUpdateID.LogList, new UploadPackOfLogList(), false);
				}
			}
			else if ((null != obj.FileList) && (0 < obj.FileList.Length))
			{
				//情報取得
				data = new UpdateDataInfo(obj, infoClient.userID, UpHandler);	

				//ログ登録リスト取得
				RegisterLogList();
			}
			else
			{
				//ファイル送信パスのトップに登録ファイルが無い場合は、結果通知してから即座に正常終了
				ret = true;
			}

			return ret;
		}

		/// <summary>
		/// ユーザリスト通信
		/// </summary>
		private bool PhaseUpdateUserList(UploadPackOfUserList obj, string file, long size)
		{
			bool ret = false;

			if (null == obj)
			{
				SendData(UploadUpdateID.UserList, new UploadPackOfUserList(), false);
			}
			else if (obj.IsUpdate())
			{
				data = new UpdateDataInfo(obj, infoClient.userID, UpHandler);	//情報取得
				VersionUpdate(new UploadUpdateArgsOfUserListForServer(data.GetHardwareInfo().Value, data.GetVersion()));
			}
			else
			{
				data.RegistVersionUpModule(new UploadUpdateArgsOfUserListForServer(data.GetHardwareInfo().Value, data.GetModule(), data.GetNewVersion(), obj.Result));
				ret = true;
			}
			return ret;
		}

		/// <summary>
		/// ユーザ操作権限情報通信
		/// </summary>
		private bool PhaseUpdateUserPermissionList(UploadPackOfUserPermissionList obj, string file, long size)
		{
			bool ret = false;

			if (null == obj)
			{
				SendData(UploadUpdateID.UserPermissionList, new UploadPackOfUserPermissionList(), false);
			}
			else if (obj.IsUpdate())
			{
				data = new UpdateDataInfo(obj, infoClient.userID, UpHandler);	//情報取得
				VersionUpdate(new UploadUpdateArgsOfUserPermissionListForServer(data.GetHardwareInfo().Value, data.GetVersion()));
			}
			else
			{
				// The result goes through the user permission list variant of the registration
				// call.
				data.RegistVersionUpModuleForUserPermissionList(new UploadUpdateArgsOfUserPermissionListForServer(data.GetHardwareInfo().Value, data.GetModule(), data.GetNewVersion(), obj.Result));
				ret = true;
			}
			return ret;
		}

		/// <summary>
		/// Contents情報
		/// </summary>
		private bool PhaseUploadContentsList(UploadPackOfContentsList obj, string file, long size)
		{
			bool ret = false;

			if (!string.IsNullOrEmpty(file))
			{
				// Same flow as the log phase, but the received file is renamed to data.GetFile()
				// and the unique ID is passed along.
				if (RegisterContentsFile(file, size, ULErrorID.Success, data.GetFile(), data.GetUniqueID()))	//リネームは元ファイル名
				{
					data.IndexInc();
					if (data.IsFinished())
					{
						CompleteContentsList();
					}
					else
					{
						RequestContentsFile();
					}
				}
			}
			else if ((null == obj) || obj.IsSendResult())
			{
				//変な結果返してたら強制的に終了する
				if ((null != data) && data.IsForceStop())
				{
					ret = true;	//受信中断
				}
				else
				{
					//Contentsリスト送信(結果通知のみなので省略)
					SendData(UploadUpdateID.ContentsList, new UploadPackOfContentsList(), false);
				}
			}
			else if ((null != obj.FileList) && (0 < obj.FileList.Length))
			{
				//一応元ファイルがなくても、ダウンロード途中は登録リストの設定ぐらいはする（登録リストがない間にファイル管理テーブル更新でエラーする）
				if ((null != data) && !data.IsComplete())
				{
					// When a new list arrives while the earlier contents data has not completed,
					// that earlier registration is stopped before data is replaced.
					data.StopRegisterFileList(new UploadUpdateArgsOfContentsListForServer());
				}

				//Contents登録リスト取得
				data = new UpdateDataInfo(obj, infoClient.userID, UpHandler, ".par");

				//リトライ回数指定
				if (0 < obj.RetryCnt) { data.RetryCtrl = obj.RetryCnt; }

				// A positive RetryCnt from the client has already replaced data's retry count
				// before the list is registered; only the contents data is created with the ".par"
				// argument.
				RegisterContentsList();
			}
			else
			{
				//ファイル送信パスのトップに登録ファイルが無い場合は、結果通知してから即座に正常終了
				ret = true;
			}

			return ret;
		}

		/// <summary>
		/// ゴミ箱情報管理テーブル通信
		/// </summary>
		private bool PhaseUploadTrashList(UploadPackOfTrashList obj, string file, long size)
		{
			bool ret = false;

			if (!string.IsNullOrEmpty(file))
			{
				// The trash phase mirrors the log phase and renames to data.GetRenameFile().
				if (RegisterTrashFile(file, size, ULErrorID.Success, data.GetRenameFile()))	//リネームは元ファイル情報
				{
					data.IndexInc();
					if (data.IsFinished())
					{
						CompleteTrashList();
					}
					else
					{
						RequestTrashFile();
					}
				}
			}
			else if ((null == obj) || obj.IsSendResult())
			{
				//変な結果返してたら強制的に終了する
				if ((null != data) && data.IsForceStop())
				{
					ret = true;	//受信中断
				}
				else
				{
					//ゴミ箱送信(結果通知のみなので省略)
					SendData(UploadUpdateID.TrashList, new UploadPackOfTrashList(), false);
				}
			}
			else if ((null != obj.FileList) && (0 < obj.FileList.Length))
			{
				//情報取得
				data = new UpdateDataInfo(obj, infoClient.userID, UpHandler);	

				//ゴミ箱登録リスト取得
				RegisterTrashList();
			}
			else
			{
				//ファイル送信パスのトップに登録ファイルが無い場合は、結果通知してから即座に正常終了
				ret = true;
			}

			return ret;
		}
		#endregion

		#region ツール
		/// <summary>
		/// BES Event Log に、クライアントの転送情報の有効/無効の出力
		/// </summary>
		protected void OutputUpdateItemsLog()
		{
			try
			{
				// Builds one event log entry marking nine phases as "Check" or "NoCheck" from
				// IsPhaseProcess; any exception is swallowed.
				string mesRes = BesOutputLog.StringFormat("<RES>FileDownload.UpdateUpload.UpdatingAndUplodingItems", ClientHost);
				string[] status = new string[]{
					PhaseCode.ContentsList.ToString()		+ (IsPhaseProcess(PhaseCode.ContentsList) ? ": Check" : ": NoCheck"),
					PhaseCode.LogList.ToString()			+ (IsPhaseProcess(PhaseCode.LogList) ? ": Check" : ": NoCheck"),
					PhaseCode.UserList.ToString()			+ (IsPhaseProcess(PhaseCode.UserList) ? ": Check" : ": NoCheck"),
					PhaseCode.VPUFirmware.ToString()		+ (IsPhaseProcess(PhaseCode.VPUFirmware) ? ": Check" : ": NoCheck"),
					PhaseCode.VPUConfig.ToString()			+ (IsPhaseProcess(PhaseCode.VPUConfig) ? ": Check" : ": NoCheck"),
					PhaseCode.FEApp.ToString()				+ (IsPhaseProcess(PhaseCode.FEApp) ? ": Check" : ": NoCheck"),
					PhaseCode.FieldName.ToString()			+ (IsPhaseProcess(PhaseCode.FieldName) ? ": Check" : ": NoCheck"),
					PhaseCode.CameraFw.ToString()			+ (IsPhaseProcess(PhaseCode.CameraFw) ? ": Check" : ": NoCheck"),
					PhaseCode.UserPermissionList.ToString()	+ (IsPhaseProcess(PhaseCode.UserPermissionList) ? ": Check" : ": NoCheck")
				};

				// The nine status strings follow the formatted header in array order.
				BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList(mesRes, status[0], status[1], status[2], status[3], status[4], status[5], status[6], status[7], status[8]), true);
			}
			catch { ; }
		}
		/// <summary>
		/// BES Event Log に、Sample のみ or Exception＋Sample の出力
		/// </summary>
		/// <param name="mesRes">mesRes</param>
		/// <param name="ex">Exception</param>
		/// <param name="success">true:再送信あり / false:再送信無し</param>
		protected void OutputEventLog(string mesRes, Exception ex, bool success)
		{
			// Only the exception's message is logged, so ex must not be null.
			BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList(mesRes, ex.Message), success);
		}
		/// <summary>
		/// BES Event Log に、Sample のみ or Exception＋Sample の出力
		/// </summary>
		/// <param name="mesRes">mesRes</param>
		/// <param name="success">true:再送信あり / false:再送信無し</param>
		protected void OutputEventLog(string mesRes, bool success)
		{
			BesOutputLog.OutputUploadEventLog(mesRes, success);
		}
		#endregion

		#region バージョン更新
		/// <summary>
		/// バージョン更新送信処理呼び出し
		/// </summary>
		private void VersionUpdate(FileUploadUpdateArgs args)
		{
			// Update data in args is cleared before data.RequestVersionUpModule fills in what to
			// send.
			crearInfoDB(ref args);
			string file;
			string tmpdir;

			// On success tmpdir is the path sent as the file, while file is the name placed in the
			// pack.
			ULErrorID ret = data.RequestVersionUpModule(args, out file, out tmpdir);

			//送信結果確認
			UploadUpdateID id = UploadUpdateID.Nothing;
			object obj = null;
			// The request type in args.Notify picks the message ID and pack; a type not listed
			// here throws, which ReceiveMain turns into ErrorProc.
			if (UploadUpdateNotify.RequestOfVPUFirmware == args.Notify)
			{
				id = UploadUpdateID.VPUFirmware;
				obj = new UploadPackOfVPUFirmware(ret, file);
			}
			else if (UploadUpdateNotify.RequestOfVPUConfig == args.Notify)
			{
				id = UploadUpdateID.VPUConfig;
				obj = new UploadPackOfVPUConfig(ret, file);
			}
			else if (UploadUpdateNotify.RequestOfFEApp == args.Notify)
			{
				id = UploadUpdateID.FEApp;
				obj = new UploadPackOfFEApp(ret, file);
			}
			else if (UploadUpdateNotify.RequestOfUserList == args.Notify)
			{
				id = UploadUpdateID.UserList;
				obj = new UploadPackOfUserList(ret, file);
			}
			else if (UploadUpdateNotify.RequestOfFieldName == args.Notify)
			{
				id = UploadUpdateID.FieldName;
				obj = new UploadPackOfFieldName(ret, file);
			}
			else if (UploadUpdateNotify.RequestOfUserPermissionList == args.Notify)
			{
				id = UploadUpdateID.UserPermissionList;
				obj = new UploadPackOfUserPermissionList(ret, file);
			}
			else
			{
				throw new Exception("Send data Error");
			}

			// Only an exact Success sends the file; any other code is reported with a plain data
			// pack.
			if (ULErrorID.Success == ret)
			{
				//送信結果が正常
				SendFile(id, obj, tmpdir);
			}
			else
			{
				//送信結果がエラー
				SendData(id, obj, false);
			}
		}

		/// <summary>
		/// カメラファームウェアバージョン更新送信処理呼び出し
		/// </summary>
		/// <param name="args"></param>
		private void VersionUpdateForCAM(FileUploadUpdateArgs args)
		{
			String file = null;

			string tmpdir;

			// Without a handler on data nothing is built or sent, and the camera phase handler
			// returns false.
			if (null == this.data.handler)
			{
				return;
			}
			crearInfoDB(ref args);
			// After clearing, only the firmware entries the handler puts into args are compressed.
			this.data.handler(this, ref args);

			// tmpdir receives the archive path, which SendFile sends on success.
			ULErrorID ret = this.CompressCameraFirm(ref args, out tmpdir);

			//送信結果確認
			UploadUpdateID id = UploadUpdateID.Nothing;
			object obj = null;
			if (UploadUpdateNotify.RequestOfCameraFirmware == args.Notify)
			{
				id = UploadUpdateID.CameraFw;
				obj = new UploadPackOfCameraFirmware(ret, file);
			}
			else
			{
				throw new Exception("Send data Error for camera");
			}

			if (ULErrorID.Success == ret)
			{
				//送信結果が正常
				SendFile(id, obj, tmpdir);
			}
			else
			{
				//送信結果がエラー
				SendData(id, obj, false);
			}
		}

		/// <summary>
		/// カメラファームウェアファイル圧縮
		/// </summary>
		/// <param name="args">バージョン更新情報</param>
		/// <param name="file">作成した圧縮ファイル名</param>
		/// <returns>成否</returns>
		private ULErrorID CompressCameraFirm(ref FileUploadUpdateArgs args, out string file)
		{
			file = null;
			// NonUpdatedPack is returned when there are no firmware entries or when any step
			// throws; only a finished archive gives Success.
			ULErrorID ret = ULErrorID.NonUpdatedPack;
			// ここデータ検索して列挙してrootからの相対となるように置いて圧縮

			if (0 < ((UploadUpdateArgsOfCameraFirmwareForServer)args).UpdateFirmInfo.Count)
			{
				try
				{
					// A unique work folder under the temp path is kept in CAMBasePath so
					// deleteCamWork can remove it after the client reports its result or the phase
					// fails.
					this.CAMBasePath = TempManager.GetUniqTempFolder(Path.Combine(TempManager.GetTempPath(), "BESWork"));//model do not use for folder name
					string temppath = this.CAMBasePath;
					if (null != temppath)
					{
						string temppathSub = TempManager.GetUniqTempFolder(Path.Combine(temppath, "BESub"));
						if (null != temppathSub)
						{
							for (int intDefaultFWID = 0; intDefaultFWID < ((UploadUpdateArgsOfCameraFirmwareForServer)args).UpdateFirmInfo.Count; intDefaultFWID++)
							{
								UploadUpdateArgsOfCameraFirmwareForServer.CameraUpdateFirmInfo obj = ((UploadUpdateArgsOfCameraFirmwareForServer)args).UpdateFirmInfo[intDefaultFWID];
								// Each camera file is copied by file name into the work folder
								// root; two entries with the same file name make File.Copy throw,
								// which ends in NonUpdatedPack.
								File.Copy(obj.CameraFile, Path.Combine(temppath, Path.GetFileName(obj.CameraFile)));
							}

							// The archive path is assigned before compression, so it is set even
							// if MGZip.Compress throws; callers use it only on Success.
							file = Path.Combine(temppathSub, "UpdateCameraFirmwareFile.cvup");
							MGZip.Compress(temppath, file);

							ret = ULErrorID.Success;
						}
					}
				}
				catch { }
			}

			return ret;
		}

		/// <summary>
		/// DBから取得する更新データ (ダウンロードファイル、カメラ更新情報一覧) のクリア
		/// </summary>
		private void crearInfoDB(ref FileUploadUpdateArgs args)
		{
			// Version-up args get an empty file name while keeping Version, camera args lose their
			// firmware list, and args of other types are left as they are.
			UploadUpdateArgsOfVersionUpForServer upArgs = args as UploadUpdateArgsOfVersionUpForServer;
			if (null != upArgs)
			{
				// Version keeps the value the caller gave (the recorder's version).
				upArgs.SetUpdateData(string.Empty, upArgs.Version);
			}
			UploadUpdateArgsOfCameraFirmwareForServer camArgs = args as UploadUpdateArgsOfCameraFirmwareForServer;
			if (null != camArgs)
			{
				camArgs.ClearUpdateData();
			}
		}

		/// <summary>
		/// 一時作業フォルダ消去
		/// </summary>
		private void deleteCamWork()
		{
			try
			{
				// Removes the work folder recursively; failures are ignored and CAMBasePath keeps
				// its value.
				if (null != CAMBasePath)
				{
					Directory.Delete(CAMBasePath, true);
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// ファームウェアがカメラ対象かどうかの判定
		/// </summary>
		private bool IsUpdateForCam(UploadPackOfCameraFirmware obj)
		{
			bool ret = false;
			//VPUファームウェア更新指示
			if (this.info.upVPUFirm)//VPUファームウェア更新指示と重ならないようにする
			{
				// Declined whenever info.upVPUFirm is set.
				return ret;
			}

			//VPUバージョン確認
			string recversion = obj.Hardware.Value.recorderVersion;
			// Both the recorder version and the FE application version must pass; the FE check
			// runs only after the VPU check succeeds.
			ret = this.checkVPUVersionforCam(recversion);

			//FEバージョン確認
			if (ret)
			{
				string feversion = obj.Hardware.Value.appVer;
				ret = this.checkFEVersionforCam(feversion);
			}

			return ret;
		}

		#region Camera
		/// <summary>
		/// VPUバージョンによる更新対象かどうかの確認
		/// </summary>
		/// <param name="recversion">VPUバージョン</param>
		public bool checkVPUVersionforCam(string recversion)
		{
			// Returns true for recorder versions 5.4 and above: "4.9" fails at the major check,
			// "5.3.9" at the minor check, while "5.4.0" and "6.0" pass. Parts after the minor are
			// ignored, a non-numeric minor such as "6.x" gives false, and once the major is 5 or
			// more the string must have a minor part.
			bool ret = false;

			int major = 0;
			int minor = 0;

			string[] ver = recversion.Split('.');

			//メジャーバージョンを返却
			if (false == int.TryParse(ver[0], out major))
			{
				return ret;
			}
			if (5 > major)
			{
				return ret;
			}

			//マイナーバージョンを返却
			if (false == int.TryParse(ver[1], out minor))
			{
				return ret;
			}
			if ((5 == major) && (4 > minor))
			{
				return ret;
			}

			ret = true;
			return ret;
		}

		/// <summary>
		/// Returns true for FE versions 2.8.20 and above: "2.7.99" fails at the minor check,
		/// "2.8.19" at the maintenance check, while "2.8.20", "2.9.0" and "3.0.0" pass. Minor and
		/// maintenance are parsed even when the major alone decides, so a major of 2 or more needs
		/// three numeric parts; "3.a.0" gives false.
		/// </summary>
		public bool checkFEVersionforCam(string appversion)
		{
			bool ret = false;

			int major = 0;
			int minor = 0;
			int maintenance = 0;

			string[] ver = appversion.Split('.');

			//メジャーバージョンを返却
			if (false == int.TryParse(ver[0], out major))
			{
				return ret;
			}
			if (2 > major)
			{
				return ret;
			}

			//マイナーバージョンを返却
			if (false == int.TryParse(ver[1], out minor))
			{
				return ret;
			}
			if ((2 == major) && (8 > minor))
			{
				return ret;
			}

			//メンテナンスバージョンを返却
			if (false == int.TryParse(ver[2], out maintenance))
			{
				return ret;
			}
			if ((2 == major) && (8 == minor) && (20 > maintenance))
			{
				return ret;
			}

			ret = true;
			return ret;
		}
		#endregion
		#endregion
	}
	#endregion


}
