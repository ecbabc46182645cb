/*
 * Server-side handlers for archive restore, evidence-rule change and deletion, free-field updates,
 * and bookmark file placement with commit and rollback. Each protected handler checks its manager
 * and parameter, calls the contents manager, logs the result and packs a ContentsEventArgs into a
 * SendDataPack for the caller. The bookmark helpers share two lists: copyBookmarkFileToAllDrive
 * fills oldFile with set-aside copies and copyFile with newly written files. removeOldFile then
 * keeps the new files and deletes the set-aside ones, while restoreOldFile deletes the new files
 * and copies the set-aside ones back. RestoreArchive locks the entity, starts a lock-refresh
 * thread and a restore thread, and polls the restore thread to report progress.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.BES.Utility;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
	internal partial class ServiceForBEC : BesDisposable, IServiceForBEC
	{
		/// <summary>
		/// Walks every Library drive in detail.drive and asks FWrapCreateUniqFileName for a name at
		/// bookName's path. When the returned name differs from newFilePath, the file now at
		/// newFilePath is first copied to that returned name and recorded in oldFile. Then bookPath
		/// is copied to newFilePath and recorded in copyFile. It stops at the first failure and
		/// returns that error with a DBErrorID in errID. Records from earlier drives stay in the
		/// lists so the caller can roll them back with restoreOldFile.
		/// </summary>
		private static BesErrorID copyBookmarkFileToAllDrive(ContentsDetailInfo detail, string bookPath, string bookName, ref List<ContentsDetailInfo.ContentsDriveDetail> oldFile, ref List<ContentsDetailInfo.ContentsDriveDetail> copyFile, ref bool stop, ref double status, out DBErrorID errID)
		{
			errID = DBErrorID.Nothing;

			foreach (ContentsDetailInfo.ContentsDriveDetail dRec in detail.drive)
			{
				// Drives with any other attribute are skipped, so with no Library drive both lists
				// stay empty and ErrorSuccess is returned.
				if (dRec.attr != DriveAttribute.Library)
				{
					continue;
				}
				string newFilePath = System.IO.Path.Combine(dRec.fullPath, bookName);
				string getFilePath;
				BesErrorID err;
				if (!BesErrorUtl.IsSuccess(err = BesUtil.FWrapCreateUniqFileName(new WrapperParam(dRec), newFilePath, dRec.account, dRec.password, out getFilePath)))
				{
					errID = DBErrorID.FileError;
					return err;
				}

				if (!BesErrorUtl.IsSuccess(err = BesUtil.FWrapCheckAvailableSpace(new WrapperParam(dRec), bookPath, dRec.fullPath, dRec.account, dRec.password)))
				{
					// Only ErrorOutputCapacity maps to ContentsChangeBookSpaceErr, and every other
					// space-check failure maps to FileWriteError. The wrapper's own error is
					// returned unchanged in both cases.
					errID = (BesErrorID.ErrorOutputCapacity == err) ? DBErrorID.ContentsChangeBookSpaceErr : DBErrorID.FileWriteError;
					return err;
				}
				ContentsDetailInfo.ContentsDriveDetail rec;
				// The comparison ignores case, so a returned name differing only in letter case
				// counts as the same path and no set-aside copy is made.
				if (!newFilePath.Equals(getFilePath, StringComparison.OrdinalIgnoreCase))
				{
					rec = new ContentsDetailInfo.ContentsDriveDetail();
					rec.fullPath = getFilePath;
					// fullPath is the set-aside location and path is the original one, which is
					// the pair restoreOldFile uses to copy the file back.
					rec.path = newFilePath;
					rec.account = dRec.account;
					rec.password = dRec.password;
					rec.protocol = dRec.protocol;
					rec.deletionMethod = dRec.deletionMethod;
					rec.serveraddress = dRec.serveraddress;
					// When the drive has no timeout, the record gets a new default
					// FileAccessTimeout instead of null.
					rec.filetimeout = (dRec.filetimeout != null) ? dRec.filetimeout.Clone() : new FileAccessTimeout();
					oldFile.Add(rec);

					// Both source and destination are on the same drive here, so the parameter is
					// built from dRec on both sides.
					if (!BesErrorUtl.IsSuccess(err = BesUtil.FWrapCopyFile(new WrapperParam(dRec, dRec), newFilePath, getFilePath, false, true, ref stop, ref status)))
					{
						errID = DBErrorID.FileError;
						return err;
					}
				}

				// The source is the local bookPath, so only the destination side is set from the
				// drive.
				WrapperParam param = WrapperParam.Default;
				param.SetDstParam(dRec);
				if (!BesErrorUtl.IsSuccess(err = BesUtil.FWrapCopyFile(param, bookPath, newFilePath, true, false, ref stop, ref status)))
				{
					errID = DBErrorID.FileError;
					return err;
				}

				// This record has no path because rollback only deletes the new file at fullPath.
				rec = new ContentsDetailInfo.ContentsDriveDetail();
				rec.fullPath = newFilePath;
				rec.account = dRec.account;
				rec.password = dRec.password;
				rec.protocol = dRec.protocol;
				rec.deletionMethod = dRec.deletionMethod;
				rec.serveraddress = dRec.serveraddress;
				rec.filetimeout = (dRec.filetimeout != null) ? dRec.filetimeout.Clone() : new FileAccessTimeout();
				copyFile.Add(rec);
			}
			return BesErrorID.ErrorSuccess;
		}

		/// <summary>
		/// Commit step: copyFile is cleared without touching its files, so the new bookmarks stay.
		/// Each set-aside file is deleted, and delete results are not checked. Both lists end
		/// empty.
		/// </summary>
		private static void removeOldFile(ref List<ContentsDetailInfo.ContentsDriveDetail> oldFile, ref List<ContentsDetailInfo.ContentsDriveDetail> copyFile)
		{
			copyFile.Clear();

			foreach (ContentsDetailInfo.ContentsDriveDetail rec in oldFile)
			{
				BesUtil.FWrapDeleteFile(new WrapperParam(rec), rec.fullPath, rec.account, rec.password, true);
			}
			oldFile.Clear();
		}
		/// <summary>
		/// Rollback step: the new files are deleted first, which frees the original paths. Each
		/// set-aside file is then copied from fullPath back to path. Return values are ignored, so
		/// a failing drive does not stop the others. Both lists end empty.
		/// </summary>
		private static void restoreOldFile(ref List<ContentsDetailInfo.ContentsDriveDetail> oldFile, ref List<ContentsDetailInfo.ContentsDriveDetail> copyFile, ref bool stop, ref double status)
		{
			foreach (ContentsDetailInfo.ContentsDriveDetail rec in copyFile)
			{
				BesUtil.FWrapDeleteFile(new WrapperParam(rec), rec.fullPath, rec.account, rec.password, true);
			}
			copyFile.Clear();

			foreach (ContentsDetailInfo.ContentsDriveDetail rec in oldFile)
			{
				BesUtil.FWrapCopyFile(new WrapperParam(rec,rec), rec.fullPath, rec.path, true, true, ref stop, ref status);
			}
			oldFile.Clear();
		}

		/// <summary>
		/// Sends bookmark and case-file changes for entityID, with AddInfo sent before ChangeInfo.
		/// It returns false with err from the first failing call, and true otherwise, including
		/// when nothing is sent. Example: with bookPath and bookName set and caseFileAssign false,
		/// a file entry is added, so addInfo.file is non-null and addInfo is still sent without
		/// case-file data. With changeInfo.book null, changeInfo is dropped.
		/// </summary>
		private static bool updateBookmarkChanges(IContentsManager vManager, int entityID, bool caseFileAssign, string bookPath, string bookName, ContentsAddInfo addInfo, ContentsChangeInfo changeInfo, out DBErrorInfo err)
		{
			err = new DBErrorInfo();
			if (!String.IsNullOrEmpty(bookPath) && !String.IsNullOrEmpty(bookName))
			{
				if (addInfo == null)
				{
					addInfo = new ContentsAddInfo();
				}
				if (addInfo.file == null)
				{
					addInfo.file = new List<ContentsAddInfo.ContentsFileSet>();
				}

				ContentsAddInfo.ContentsFileSet fileInfo = new ContentsAddInfo.ContentsFileSet();
				// The size is read from the local file at bookPath, so that file must exist when
				// this runs.
				fileInfo.compSize = new System.IO.FileInfo(bookPath).Length;
				fileInfo.fileName = bookName;
				fileInfo.kind = ContentsFileKind.Bookmark;
				fileInfo.regEnd = DateTime.Now;
				fileInfo.regStart = DateTime.Now;
				fileInfo.status = ContentsFileStatus.Complete;
				addInfo.file.Add(fileInfo);
			}
			
			if (!caseFileAssign)
			{
				if (addInfo != null)
				{
					// Without case-file assignment, every case-file field is cleared so that
					// neither request changes case-file data.
					addInfo.reqInfo.caseFileClear = false;
					addInfo.caseFile = null;
					addInfo.caseFileNumber = null;
					// An addInfo left with neither book nor file data is dropped so that AddInfo
					// is not called with nothing to add.
					if (addInfo.book == null && addInfo.file == null)
						addInfo = null;
				}
				if (changeInfo != null)
				{
					changeInfo.caseFile = null;
					if (changeInfo.book == null)
						changeInfo = null;
				}
			}

			if (addInfo != null)
			{
				// The entity ID in the request is always overwritten with the one passed in,
				// whatever the caller set.
				addInfo.reqInfo.entityID = entityID;
				if (!BesErrorUtl.IsSuccess(vManager.AddInfo(addInfo, out err))) return false;
			}

			if (changeInfo != null)
			{
				changeInfo.reqInfo.entityID = entityID;
				if (!BesErrorUtl.IsSuccess(vManager.ChangeInfo(changeInfo, out err))) return false;
			}
			return true;
		}

		/// --------------------------------------------------
		/// <summary>
		/// アーカイブ↓のリストア処理
		/// </summary>
		/// <param name="pID">処理ID</param>
		/// <param name="param">リストア情報</param>
		/// --------------------------------------------------
		protected void RestoreArchive(ref IContentsManager vManager, ProcID pID, ref ContentsArchive param, ref ITcpCom com, out SendDataPack retPack)
		{
			ContentsEventArgs e = new ContentsEventArgs(pID);
			DBErrorInfo err = new DBErrorInfo();

			// 完了
			e.End = true;

			// パラメータチェック
			if (vManager == null)
			{
				e.IsSuccess = false;
				e.ErrorErrID = DBErrorID.ErrorInServer;
				retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, e);
				return;
			}
			if (param == null)
			{
				e.IsSuccess = false;
				e.ErrorErrID = DBErrorID.InvalidParam;
				retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, e);
				return;
			}

			// ユーザー設定
			ServerSetting setting = new ServerSetting(true);

			// 内部変数
			ContentsGetInfomation req = new ContentsGetInfomation();
			ContentsDetailInfo detail;
			// The first lock request uses the FileDelete kind for param.entityID.
			ContentsLock lockInfo = ContentsLock.UseNewLock(BesEnviroment.SystemID, param.entityID, ContentsLockKind.FileDelete, 300, false);
			long entityID;
			Thread tUpdLock = null;
			Thread tRestore = null;
			RestoreArchiveInfo wrkInfo = new RestoreArchiveInfo();
			
			try
			{
				lockInfo.NewLock.mp4linkLock = true;	/// 変換エージェントからPL情報を更新させないよう常に待たせるフラグ設定

				// ロックする
				if (!BesErrorUtl.IsSuccess(vManager.LockContents(lockInfo, out entityID, out err)))
				{
					// ログ出力
					BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.LockedContents", param.entityID, pID, err.errID), err.err),false );
					e.IsSuccess = false;
					e.Error = err;
					retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, e);
					return;
				}

				// ロック更新スレッドの開始
				lockInfo = ContentsLock.UseUpdateLock(entityID, 300);
				e.InnerData = tUpdLock = new Thread(new ParameterizedThreadStart(UpdateLocking));
				tUpdLock.Name = "Update Locking Thread (ServiceForBEC)";
				tUpdLock.Start(lockInfo);

				// 更新対象のロックに成功したら詳細情報の取得
				req.sysID = BesEnviroment.SystemID;
				req.entityID = param.entityID;
				// Everything is loaded except thumbnails and evidence data.
				req.load = (ContentsInfoLoad.AllNoThumbnail & ~ContentsInfoLoad.Evidence);
				req.isUserPermissionUser = (int)vManager.ProcessUserID;
				// A successful call that returns no entity is treated as a failure.
				if (!BesErrorUtl.IsSuccess(vManager.GetContentsInformation(req, out detail, out err)) || detail.entity == null)
				{
					// ログ出力
					BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotGetContInfoForProcess", param.entityID, pID, err.errID), err.err),false );
					e.IsSuccess = false;
					e.Error = err;
					retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, e);
					return;
				}
				// Even with the lock held, the request is refused when the user lacks archive
				// permission.
				if (detail.isUserPermission.archive == false)
				{
					// ログ出力
					BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.NotPermission", vManager.ProcessUserID, pID), false);
					e.IsSuccess = false;
					e.Error.errID = DBErrorID.ContentsNoPermit;
					retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, e);
					return;
				}

				// 対象ファイルの情報に変化がないかどうかを調べる。
				if (detail.entity.status != ContentsStatus.Archive)
				{
					// ログ出力
					BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.NotMatchContStatus", pID), false);
					e.IsSuccess = false;
					e.Error.errID = DBErrorID.ContentsArcvStatusErr;
					retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, e);
					return;
				}

				// 引数を構築する
				ContentsChangeInfo changeInfo = new ContentsChangeInfo();
				changeInfo.reqInfo.entityID = param.entityID;
				changeInfo.parameter = new List<ContentsChangeInfo.ContentsParameterChangeInfo>();
				ContentsChangeInfo.ContentsParameterChangeInfo parameter = new ContentsChangeInfo.ContentsParameterChangeInfo();
				parameter.reqInfo.no = 1;
				parameter.optInfo.param6 = "0";
				changeInfo.parameter.Add(parameter);
				if (!BesErrorUtl.IsSuccess(vManager.ChangeInfo(changeInfo, out err)))
				{
					// ログ出力
					BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotRestoreArchive", param.entityID, err.errID), false);
					e.IsSuccess = false;
					e.Error.errID = DBErrorID.ContentsArcvStatusErr;
					retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, e);
					return;
				}
				// wrkInfo is shared with RestoreThread. This thread reads maxCount, curCount,
				// status, ret and err, which the restore thread fills.
				wrkInfo.entityID = param.entityID;
				wrkInfo.userID = (int)vManager.ProcessUserID;

				// 復正処理スレッドの開始
				tRestore = new Thread(new ParameterizedThreadStart(RestoreThread));
				tRestore.Name = "Restore Thread (ServiceForBEC)";
				tRestore.Start(wrkInfo);

				// 終了するまでループ
				while (tRestore.Join(300) == false)
				{
					double totalStatus;
					if (wrkInfo.maxCount != 0)
					{
						// Each of maxCount steps is worth 100/maxCount percent, with status
						// scaling the current step. Example: maxCount 4, curCount 1 and status 50
						// give 25 + 50 × 0.25 = 37.5, which is sent as 37. A zero maxCount reports
						// 0 instead of dividing by zero.
						totalStatus = (100.0 / wrkInfo.maxCount) * wrkInfo.curCount + wrkInfo.status * ((100.0 / wrkInfo.maxCount) / 100.0);
					}
					else
					{
						totalStatus = 0;
					}
					SendProgress(com, (int)totalStatus, false);
				}

				// ret and err are read only after Join has returned true, that is, after the
				// restore thread has ended.
				if (!BesErrorUtl.IsSuccess(wrkInfo.ret))
				{
					e.IsSuccess = false;
					e.Error = wrkInfo.err;
				}
				else
				{
					e.IsSuccess = true;
					SendProgress(com, 100, false);
				}
				// The finally block still runs after this return and after the catch, so retPack
				// always reflects the final state of e.
				return;
			}
			catch (Exception ex)
			{
				e.IsSuccess = false;
				e.ErrorErrID = DBErrorID.ErrorInServer;
				BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.Exception", pID), ex.Message),false );
				BesOutputLog.OutputError(ex.Message);
				return;
			}
			finally
			{
				// setting is only created and disposed here. The finally block then rebuilds
				// retPack, replacing the packs built on the early returns with an equal one from
				// the same e.
				if (setting != null)
				{
					setting.Dispose();
					setting = null;
				}

				// 送信用情報
				retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, e);
			}
		}
		/// --------------------------------------------------
		/// <summary>
		/// 証拠物設定規則登録↓の処理
		/// </summary>
		/// <param name="vManager">コンテンツマネージャ</param>
		/// <param name="pID">処理ID</param>
		/// <param name="param">設定情報</param>
		/// <param name="retPack">送信データ</param>
		/// --------------------------------------------------
		protected void ChangeEvidenceRule(ref IContentsManager vManager, ProcID pID, ref EvidenceRuleChangeInfo param, out SendDataPack retPack)
		{
			ContentsEventArgs e = new ContentsEventArgs(pID);
			DBErrorInfo err = new DBErrorInfo();
			
			// 完了
			e.End = true;

			// パラメータチェック
			if (vManager == null)
			{
				e.IsSuccess = false;
				e.ErrorErrID = DBErrorID.ErrorInServer;
				retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, e);
				return;
			}
			// reqInfo is checked here because the success and failure logs read
			// param.reqInfo.evidenceID.
			if (param == null || param.reqInfo == null)
			{
				e.IsSuccess = false;
				e.ErrorErrID = DBErrorID.InvalidParam;
				retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, e);
				return;
			}

			try
			{
				// 成功・失敗
				if (BesErrorUtl.IsSuccess(vManager.ChangeEvidenceRule(param, out err)))
				{
					e.IsSuccess = true;
					BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CanChangeEvidenceRule", param.reqInfo.evidenceID), true);

					// After a successful rule change, the scheduler reallocates evidence rules. A
					// null scheduler is skipped, and the change is still reported as success.
					IScheduler scheduler = CreateServerInstance.CreateScheduler();
					if (scheduler != null)
                    {
						scheduler.FirstAllocateEvidenceRule();
	                }
				}
				else
				{
					e.Error = err;
					e.IsSuccess = false;
					BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotChangeEvidenceRule", param.reqInfo.evidenceID, err.errID), err.err), false);
				}
			}
			catch (Exception ex)
			{
				e.IsSuccess = false;
				e.ErrorErrID = DBErrorID.ErrorInServer;
				BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.Exception", pID), ex.Message),false );
				BesOutputLog.OutputError(ex.Message);
			}

			// 送信用情報
			retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, e);
		}

		/// --------------------------------------------------
		/// <summary>
		/// 証拠物設定取り消し↓の処理
		/// </summary>
		/// <param name="vManager">コンテンツマネージャ</param>
		/// <param name="pID">処理ID</param>
		/// <param name="param">設定情報</param>
		/// <param name="retPack">送信データ</param>
		/// --------------------------------------------------
		protected void DeleteEvidenceRule(ref IContentsManager vManager, ProcID pID, ref EvidenceRuleDel param, out SendDataPack retPack)
		{
			ContentsEventArgs e = new ContentsEventArgs(pID);
			DBErrorInfo err = new DBErrorInfo();

			// 完了
			e.End = true;

			// パラメータチェック
			if (vManager == null)
			{
				e.IsSuccess = false;
				e.ErrorErrID = DBErrorID.ErrorInServer;
				retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, e);
				return;
			}
			if (param == null)
			{
				e.IsSuccess = false;
				e.ErrorErrID = DBErrorID.InvalidParam;
				retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, e);
				return;
			}

			try
			{
				// 成功・失敗
				if (BesErrorUtl.IsSuccess(vManager.DelEvidenceRule(param, out err)))
				{
					e.IsSuccess = true;
					BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CanDeleteEvidenceRule", param.evidenceID), true);

					// The same reallocation as in ChangeEvidenceRule follows a successful
					// deletion.
					IScheduler scheduler = CreateServerInstance.CreateScheduler();
					if (scheduler != null)
					{
						scheduler.FirstAllocateEvidenceRule();
					}
				}
				else
				{
					e.Error = err;
					e.IsSuccess = false;
					BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotDeleteEvidenceRule", param.evidenceID, err.errID), err.err), false);
				}
			}
			catch (Exception ex)
			{
				e.IsSuccess = false;
				e.ErrorErrID = DBErrorID.ErrorInServer;
				BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.Exception", pID), ex.Message),false );
				BesOutputLog.OutputError(ex.Message);
			}

			// 送信用情報
			retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, e);
		}

		/// --------------------------------------------------
		/// <summary>
		/// [機能] フリーフィールド更新
		/// [引数] コンテンツマネージャー
		/// </summary>
		/// --------------------------------------------------
		protected void ContentsUpdateFreeField(ref IContentsManager cManager, ProcID pID, ref ContentsInfoUpdate param, out SendDataPack retPack)
		{
			ContentsEventArgs e = new ContentsEventArgs(pID);
			DBErrorInfo err = new DBErrorInfo();

			// 完了
			e.End = true;

			// パラメータチェック
			if (cManager == null)
			{
				e.IsSuccess = false;
				e.ErrorErrID = DBErrorID.ErrorInServer;
				retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, e);
				return;
			}
			if (param == null)
			{
				e.IsSuccess = false;
				e.ErrorErrID = DBErrorID.InvalidParam;
				retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, e);
				return;
			}

			// 成功・失敗
			if (BesErrorUtl.IsSuccess(cManager.UpdateFreeField(param, out err)))
			{
				e.IsSuccess = true;
				BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CanChangeFreeField", param.entityID), true);
			}
			else
			{
				e.Error = err;
				e.IsSuccess = false;
				BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotChangeFreeField", param.entityID, err.errID), err.err), false);
			}

			// 送信用情報
			retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, e);
		}
	}
}
