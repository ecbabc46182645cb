/*
 * Moves a contents folder that failed its integrity check into the invalid-contents area and
 * updates its database record to match; it also manages the .par ending on files being uploaded.
 * FWrapMoveInvalidDirectory copies the folder to the invalid drive and then records the move
 * through ChangeInfo, using the record built by createUnverifiedChangeInfo. The source folder is
 * removed only after both steps succeed, and a failure after the copy removes the copy instead.
 * renameUploadingFiles adds or strips .par on each listed file. CtsUpInfo tracks a path with a
 * 24-hour window that starts when it is created.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Utility;
using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;
using Lorvolin.PRIVATRA.ICV.Utility;

namespace Lorvolin.PRIVATRA.ICV.BES.Local
{
	internal partial class DBContentsManager
	{
		/// <summary>
		/// Returns ULAccountSuccess, or ULStorageErrorFileMoveFailure on any failure.
		/// invalidFullPath receives the destination folder and copyerr receives the copy result,
		/// which becomes ErrorSuccess when no copy was needed because path already was the
		/// destination.
		/// </summary>
		public static ULErrorID FWrapMoveInvalidDirectory(WrapperParam wparam, short sysID, int entityID, string path, int userID, UnprocessedReason reason, out string invalidFullPath, out BesErrorID copyerr)
		{
			ULErrorID end = ULErrorID.ULAccountSuccess;
			DriveDetailInfo driveDetailInfo = null;
			// folderToDelete and wrapperParam name the folder the outer finally removes: the
			// source after success, or the new copy after a failure.
			string folderToDelete = string.Empty;
			int suffix = 1;
			WrapperParam wrapperParam = null;
			copyerr = BesErrorID.ErrorGenericElse;
			invalidFullPath = string.Empty;
			try
			{
				DBServerSettingManager.GetInvalidContentsPath(out driveDetailInfo);
				if (string.IsNullOrEmpty(driveDetailInfo.FullPath))
				{
					throw new Exception("Get invalid path error");
				}
				using (IContentsManager iContentsManager = CreateBaseInstance.CreateContentsManager(true))
				{
					ContentsDetailInfo contentsDetailInfo = null;
					DBErrorInfo dBErrorInfo = null;
					ContentsGetInfomation param = new ContentsGetInfomation
					{
						sysID = sysID,
						entityID = entityID,
						load = ContentsInfoLoad.Entity | ContentsInfoLoad.Drives | ContentsInfoLoad.Parameters | ContentsInfoLoad.Files,
					};
					if (!BesErrorUtl.IsSuccess(iContentsManager.GetContentsInformation(param, out contentsDetailInfo, out dBErrorInfo)) || contentsDetailInfo == null)
					{
						throw new Exception(ConvertErr.GetErrMessage("Cannot get the contents information", dBErrorInfo, false));
					}
					if (contentsDetailInfo.drive == null || contentsDetailInfo.drive.Count == 0)
					{
						throw new Exception("Cannot get the path information");
					}
					// The destination keeps the relative path of the contents' first drive entry
					// but places it under the invalid root.
					invalidFullPath = Path.Combine(driveDetailInfo.FullPath, contentsDetailInfo.drive[0].path);
					// When the folder already sits at the destination, the copy is skipped and
					// only the record is updated.
					if (!path.Equals(invalidFullPath, StringComparison.OrdinalIgnoreCase))
					{
						while (Directory.Exists(invalidFullPath))
						{
							// Each attempt rebuilds from the base name, so if abc and abc-1 exist
							// the loop picks abc-2; suffixes never stack as abc-1-2.
							invalidFullPath = string.Format("{0}-{1}", Path.Combine(driveDetailInfo.FullPath, contentsDetailInfo.drive[0].path), suffix++);
						}
						bool result = false;
						double ngSize = 0.0;
						int ngCount = 0;
						List<string> ngReason = null;
						// The copy writes to the invalid drive, so the wrapper's destination is
						// switched to that drive first.
						wparam.SetDstParam(driveDetailInfo);
						copyerr = BesUtil.FWrapCopyFolder(wparam, path, invalidFullPath, false, false, ref result, false, ref ngSize, ref ngCount, ref ngReason);
						if (!BesErrorUtl.IsSuccess(copyerr))
						{
							throw new Exception("Cannot move to the Unverified Folder from Contents Folder.");
						}
					}
					// A userID of zero or less leaves the manager's processing user unchanged.
					if (0 < userID)
					{
						iContentsManager.ProcessUserID = userID;
					}
					BesErrorID changeResult = BesErrorID.ErrorGenericElse;
					try
					{
						changeResult = iContentsManager.ChangeInfo(createUnverifiedChangeInfo(contentsDetailInfo, driveDetailInfo.driveID, reason), out dBErrorInfo);
						if (!BesErrorUtl.IsSuccess(changeResult))
						{
							throw new Exception(ConvertErr.GetErrMessage("Cannot change info.", dBErrorInfo, false));
						}
					}
					finally
					{
						// This runs even when ChangeInfo throws, but only a successful change sets
						// cleanup. If a copy was made, the source folder is queued for deletion
						// with the original drive's wrapper. If no copy was made, copyerr still
						// holds its ErrorGenericElse default and is reported as success instead.
						if (BesErrorUtl.IsSuccess(changeResult))
						{
							if (BesErrorUtl.IsSuccess(copyerr))
							{
								folderToDelete = path;
								wrapperParam = new WrapperParam(contentsDetailInfo.drive[0]);
							}
							else
							{
								copyerr = BesErrorID.ErrorSuccess;
							}
						}
					}
					end = ULErrorID.ULAccountSuccess;
					return end;
				}
			}
			catch (Exception ex)
			{
				// If nothing was queued yet, a failure removes the copy at invalidFullPath, so a
				// copied folder is not left behind when ChangeInfo fails. When the source already
				// was the destination, it is not deleted.
				if (string.IsNullOrEmpty(folderToDelete) && driveDetailInfo != null && !string.Equals(path, invalidFullPath, StringComparison.OrdinalIgnoreCase))
				{
					folderToDelete = invalidFullPath;
					wrapperParam = new WrapperParam(driveDetailInfo);
				}
				BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BERemoteClass_MngDB.ContentsListUpload.Exception", GetEntityIDString(entityID)), ex.Message), false);
				end = ULErrorID.ULStorageErrorFileMoveFailure;
				return end;
			}
			finally
			{
				// Deletion runs on both the success and the failure path after the return value is
				// fixed, and its outcome does not change the result.
				if (!string.IsNullOrEmpty(folderToDelete) && wrapperParam != null)
				{
					BesUtil.FWrapDeleteFolder(wrapperParam, folderToDelete, wrapperParam.account, wrapperParam.password, true);
				}
			}
		}

		/// <summary>
		/// Builds the change that marks the contents as IntegrityError, tags the first parameter
		/// with the reason, wraps keys in parentheses, and points the first drive entry at
		/// invalidDriveID without deleting it.
		/// </summary>
		private static ContentsChangeInfo createUnverifiedChangeInfo(ContentsDetailInfo detail, int invalidDriveID, UnprocessedReason reason)
		{
			ContentsChangeInfo contentsChangeInfo = new ContentsChangeInfo();
			contentsChangeInfo.reqInfo.entityID = detail.entityID;
			contentsChangeInfo.reqInfo.autoLink = false;
			contentsChangeInfo.entity = new ContentsChangeInfo.ContentsEntityChangeInfo();
			contentsChangeInfo.entity.optInfo.status = ContentsStatus.IntegrityError;
			if (detail.parameter != null && 0 < detail.parameter.Count)
			{
				if (contentsChangeInfo.parameter == null)
				{
					contentsChangeInfo.parameter = new List<ContentsChangeInfo.ContentsParameterChangeInfo>();
				}
				ContentsChangeInfo.ContentsParameterChangeInfo contentsParameterChangeInfo = new ContentsChangeInfo.ContentsParameterChangeInfo();
				contentsParameterChangeInfo.reqInfo.no = (short)detail.parameter[0].no;
				// The reason is stored as the text of its numeric value; a reason whose value is 3
				// becomes "3".
				contentsParameterChangeInfo.optInfo.param5 = ((int)reason).ToString();
				contentsChangeInfo.parameter.Add(contentsParameterChangeInfo);
			}
			if (detail.file != null && 0 < detail.file.Count)
			{
				for (int i = 0; i < detail.file.Count; i++)
				{
					// Keys that already start with "(" are skipped, so "abc" becomes "(abc)" once
					// and a repeated run does not wrap it again.
					if (!string.IsNullOrEmpty(detail.file[i].key) && !string.IsNullOrEmpty(detail.file[i].key) && !detail.file[i].key.StartsWith("("))
					{
						if (contentsChangeInfo.file == null)
						{
							contentsChangeInfo.file = new List<ContentsChangeInfo.ContentsFileChangeInfo>();
						}
						ContentsChangeInfo.ContentsFileChangeInfo contentsFileChangeInfo = new ContentsChangeInfo.ContentsFileChangeInfo();
						contentsFileChangeInfo.reqInfo.no = detail.file[i].no;
						contentsFileChangeInfo.optIndo.key = "(" + detail.file[i].key + ")";
						contentsChangeInfo.file.Add(contentsFileChangeInfo);
					}
				}
			}
			// Only Mk3 and Mk4 entities get key1 wrapped, and here without the "(" check used for
			// file keys.
			if (detail.entity != null && (ContentsKind.Mk3Contents == detail.entity.kind || ContentsKind.Mk4Contents == detail.entity.kind) && !string.IsNullOrEmpty(detail.entity.key1))
			{
				contentsChangeInfo.entity.optInfo.key1 = "(" + detail.entity.key1 + ")";
			}
			if (detail.drive != null && 0 < detail.drive.Count)
			{
				contentsChangeInfo.drive = new List<ContentsChangeInfo.ContentsDriveChangeInfo>();
				ContentsChangeInfo.ContentsDriveChangeInfo contentsDriveChangeInfo = new ContentsChangeInfo.ContentsDriveChangeInfo();
				contentsDriveChangeInfo.reqInfo.pathNo = detail.drive[0].pathNo;
				contentsDriveChangeInfo.reqInfo.delete = false;
				contentsDriveChangeInfo.optInfo.driveID = invalidDriveID;
				contentsChangeInfo.drive.Add(contentsDriveChangeInfo);
			}
			return contentsChangeInfo;
		}

		private static Hashtable uploadingTable = new Hashtable();

		/// <summary>
		/// Strips the .par ending that marks a file still being uploaded.
		/// </summary>
		public static string RemoveUploadingExtention(string filename)
		{
			return DirFileUtil.RemoveFileExtention(filename, ".par");
		}

		/// <summary>
		/// The match ignores case, and a null or empty name counts as not uploading.
		/// </summary>
		private static bool hasUploadingExtention(string filename)
		{
			if (!string.IsNullOrEmpty(filename))
			{
				return filename.EndsWith(".par", StringComparison.OrdinalIgnoreCase);
			}
			return false;
		}

		/// <summary>
		/// Calls the full overload when the file and size lists are not needed.
		/// </summary>
		private ULErrorID renameUploadingFiles(bool removeUploadingFileExt, out string ngReason)
		{
			string[] fileList = null;
			long[] sizeList = null;
			return renameUploadingFiles(removeUploadingFileExt, ref fileList, ref sizeList, out ngReason);
		}

		/// <summary>
		/// With removeUploadingFileExt true, .par is stripped from each listed file on disk; with
		/// false, .par is restored on files found under their plain name. A failure does not stop
		/// the loop: ngReason keeps the reason of the first failure, and the result becomes
		/// ULStorageErrorFileMoveFailure.
		/// </summary>
		private ULErrorID renameUploadingFiles(bool removeUploadingFileExt, ref string[] fileList, ref long[] sizeList, out string ngReason)
		{
			ngReason = string.Empty;
			if (!IsRegistered())
			{
				return ULErrorID.ULAccountErrorNotRegistered;
			}
			ULErrorID uLErrorID = ULErrorID.ULAccountSuccess;
			ContentsDetailInfo contentsDetailInformation = getContentsDetailInformation(ContentsInfoLoad.Files);
			foreach (ContentsDetailInfo.ContentsFilesDetail item in contentsDetailInformation.file)
			{
				string path = Path.Combine(GetSavePath(), item.fileName);
				string plainPath = RemoveUploadingExtention(path);
				// A name that RemoveUploadingExtention leaves unchanged has no .par ending and
				// needs no rename; a.dat.par becomes a.dat, but a.dat is skipped.
				if (string.Equals(path, plainPath, StringComparison.OrdinalIgnoreCase))
				{
					continue;
				}
				if (removeUploadingFileExt)
				{
					if (File.Exists(path))
					{
						string reason = string.Empty;
						if (!DirFileUtil.RenameFile(path, plainPath, out reason))
						{
							if (string.IsNullOrEmpty(ngReason))
							{
								ngReason = reason;
							}
							uLErrorID = ULErrorID.ULStorageErrorFileMoveFailure;
						}
					}
				}
				else if (File.Exists(plainPath))
				{
					string restoreReason = string.Empty;
					if (!DirFileUtil.RenameFile(plainPath, path, out restoreReason))
					{
						if (string.IsNullOrEmpty(ngReason))
						{
							ngReason = restoreReason;
						}
						uLErrorID = ULErrorID.ULStorageErrorFileMoveFailure;
					}
				}
			}
			// The lists hold the names as recorded, still with .par, and the compressed sizes,
			// with 0 where a size is missing.
			fileList = contentsDetailInformation.file.ConvertAll((ContentsDetailInfo.ContentsFilesDetail item) => item.fileName).ToArray();
			sizeList = contentsDetailInformation.file.ConvertAll((ContentsDetailInfo.ContentsFilesDetail item) => item.compSize.GetValueOrDefault()).ToArray();
			return uLErrorID;
		}

		/// <summary>
		/// Tracks one path with an active flag and the time the object was created.
		/// </summary>
		private class CtsUpInfo
		{
			private string path;

			/// <summary>
			/// 86400000 milliseconds is 24 hours.
			/// </summary>
			private const int interval = 86400000;

			private bool active;

			private DateTime uptime = DateTime.MinValue;

			public bool IsActive
			{
				get
				{
					return active;
				}
			}

			public bool Active
			{
				set
				{
					active = value;
				}
			}

			public CtsUpInfo(string path)
			{
				this.path = path;
				uptime = DateTime.Now;
			}

			public bool ChkInterval()
			{
				DateTime now = DateTime.Now;
				// True while at most 24 hours have passed since construction; only the constructor
				// sets uptime.
				return new TimeSpan(0, 0, 0, 0, interval) >= now - uptime;
			}
		}
	}
}
