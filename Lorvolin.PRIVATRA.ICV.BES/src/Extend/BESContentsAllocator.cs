/*
 * Reallocates one contents record's files across storage drives, then deletes the record where the
 * plan calls for it. AllocateContents first asks BESContentsAllocatorParts which logical drives
 * need copies and which physical drives become deletable. It then copies the files of the record
 * and of its linked MP4 records, writes the new drive rows and change flags to the database,
 * removes leftover file copies and, when the plan says so, deletes the record. copyFilesToAllocate
 * does the per-drive copying: it picks a destination with getAvailableDriveToAllocate, skips
 * folders that already hold the contents, checks Data Archiver deletion quotas and may move the
 * copy into an existing archive folder. GetAvailableSrcPath orders the existing drives to choose
 * the copy source, while createCopyDriveList and the getAllocatedDrive overloads walk drive trees
 * to find targets that already hold the contents.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
	/// <summary>
	/// Every member is static, so all working state lives in locals and in the ref and out
	/// parameters passed between the helpers.
	/// </summary>
	internal class BESContentsAllocator
	{
		/// <summary>
		/// AllocateContents
		/// </summary>
		/// <param name="raMode">Reallocate mode</param>
		/// <param name="datDrive">Aggregated contents storage status when change</param>
		/// <param name="raResInfo">Improved resume result information</param>
		/// <param name="srcEntityID">Contents ID</param>
		/// <param name="newDrive">Newly added drive</param>
		/// <param name="evidenceID">Evidence ID</param>
		/// <param name="existDrive">Existing drive</param>
		/// <param name="stopFlag">Stop flag</param>
		/// <param name="status">Copy progress status</param>
		/// <returns>Processing result</returns>
		public static ErrorID.BesErrorID AllocateContents
		(
			Base.ReallocateMode raMode,
			List<Utility.LogicalAllocateDrive> datDrive,
			ref AllocateContentsResponseInfo raResInfo,
			int srcEntityID,
			List<Utility.LogicalAllocateDrive> newDrive,
			List<int> evidenceID,
			List<Utility.LogicalAllocateDrive> existDrive,
			ref bool stopFlag,
			ref double status,
			ref int copyCount,
			ref int copyMax,
			Base.ContentsStatus contStatus,
			bool? noAutoDelete,
			int? setUserID,
			bool changeDrive,
			bool isAbnormalData,

											  bool isRestore = false,
			bool isMP4Regist = false
		)
		{
			// The progress outputs are reset first, so every early return leaves them at zero
			// rather than at whatever the caller passed in.
			copyCount = 0;
			status = 0.0;
			copyMax = 0;

			// Both managers live across the delete and add phases. The delete phase's finally
			// disposes them only when that phase exits before reaching the add phase; otherwise
			// the add phase's finally disposes them.
			Base.IContentsManager csManager = Base.CreateBaseInstance.CreateContentsManager(true);
			Base.ServerSetting settingMngr = new Base.ServerSetting(true);

			Base.ServerProcMemoSet itemServerProcMemoAdd = null;
			long memoID = 0;

			Base.ContentsGetInfomation searchInfo = new Base.ContentsGetInfomation();
			Base.ContentsDetailInfo detailInfo;

			Dictionary<int, Base.ContentsDetailInfo> dictContDetailInfo = new Dictionary<int, Base.ContentsDetailInfo>();

			// ret starts as a generic error, so any path that never assigns it reports failure.
			ErrorID.BesErrorID ret = ErrorID.BesErrorID.ErrorGenericElse;

			Base.DBErrorInfo dbErrInfo;
			var availableCopyDrives = new List<Utility.LogicalAllocateDrive>();
			var copyFromDrives = new List<Utility.LogicalAllocateDrive>();
			var notExistsCopyDrives = new List<Utility.PhysicalAllocateDrive>();
			var copyList = new List<Base.ServerProcMemoSet>();
			Utility.PhysicalAllocateDrive srcDrive = null;
			Base.ContentsAddInfo conAddInfo = new Base.ContentsAddInfo();
			Base.ContentsChangeInfo conChangeInfo = null;
			Base.ContentsAddInfo.ContentsDriveSet conDriveSet = null;

			List<Base.ContentsDetailInfo.ContentsDriveDetail> notTarget = new List<Base.ContentsDetailInfo.ContentsDriveDetail>();
			List<Utility.PhysicalAllocateDrive> allocatedSrcDrive = new List<Utility.PhysicalAllocateDrive>();
			List<int> addTargetMP4ContID = new List<int>();
			List<int> addTargetID = new List<int>();
			BESContentsAllocatorParts parts = null;
			// del marks that the record is to be removed after a successful add. It is cleared
			// whenever the plan is rebuilt into a copy action.
			bool del = false;
			// reachedAdd tells the delete phase's finally whether the managers are still needed by
			// the add phase.
			bool reachedAdd = false;
			// copyDrives, extraCopyDrives and delDrives are filled while planning and read again
			// by the add phase to build the copy and deletion lists.
			var copyDrives = new List<Utility.LogicalAllocateDrive>();
			var extraCopyDrives = new List<Utility.LogicalAllocateDrive>();
			var delDrives = new List<Utility.PhysicalAllocateDrive>();

			if (raResInfo != null)
			{
				// The called ID is recorded before any check, so the caller sees it even when the
				// method fails early or finds nothing to do.
				raResInfo.AddCallContensID(srcEntityID);
			}
			// ----- Delete -----
			#region Allocate Delete
			if (raMode != Base.ReallocateMode.RegistMP4)
			{
				// This planning phase is skipped for RegistMP4. The three plan lists then stay
				// empty, and the add phase takes its targets from newDrive and existDrive instead.
				try
				{
					if (setUserID != null)
					{
						csManager.ProcessUserID = (int)setUserID;
					}
					dbErrInfo = new Base.DBErrorInfo();
					parts = new BESContentsAllocatorParts();

					ret = parts.Init(raMode, srcEntityID);
					if (!ErrorID.BesErrorUtl.IsSuccess(ret))
					{
						Local.BesOutputLog.OutputBECEventLog(
							Local.BesOutputLog.StringList(
								Local.BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotGetContInfoForAllocate", srcEntityID, dbErrInfo.errID),
								dbErrInfo.err),
							false);
						return ret;
					}

					searchInfo.entityID = srcEntityID;
					// Info, drives, files and parameters are all loaded because the plan needs the
					// entity flags and the current drive rows.
					searchInfo.load = (Base.ContentsInfoLoad.CONT_INFO | Base.ContentsInfoLoad.CONT_DRIVE | Base.ContentsInfoLoad.CONT_FILE | Base.ContentsInfoLoad.CONT_PARAMETER);
					ret = csManager.GetContentsInformation(searchInfo, out detailInfo, out dbErrInfo);
					if (!ErrorID.BesErrorUtl.IsSuccess(ret) || detailInfo == null || detailInfo.entity == null)
					{
						Local.BesOutputLog.OutputBECEventLog(
							Local.BesOutputLog.StringList(
								Local.BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotGetContInfoForAllocate", srcEntityID, dbErrInfo.errID),
								dbErrInfo.err),
							false);
						return ret;
					}

					// For abnormal data the plan is fixed without parts.Execute. Every newDrive
					// entry becomes a copy target, and each current drive that no target matches
					// through Contains is queued for deletion.
					if (isAbnormalData)
					{
						copyDrives.AddRange(newDrive);
						foreach (Base.ContentsDetailInfo.ContentsDriveDetail drive in detailInfo.drive)
						{
							if (!copyDrives.Exists(item => item.Contains(drive.driveID)))
							{
								delDrives.Add(new Utility.PhysicalAllocateDrive(drive));
							}
						}
					}
					else
					{
						// Execute fills copyDrives, delDrives and extraCopyDrives from the
						// record's current drives and the aggregated storage status in datDrive.
						ret = parts.Execute(srcEntityID, detailInfo, datDrive, isAbnormalData, ref copyDrives, ref delDrives, ref extraCopyDrives);

						if (!ErrorID.BesErrorUtl.IsSuccess(ret))
						{
							Local.BesOutputLog.OutputBECEventLog(
								Local.BesOutputLog.StringList(
									Local.BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotGetContInfoForAllocate", srcEntityID, dbErrInfo.errID),
									dbErrInfo.err),
								false);
							return ret;
						}
					}

					// The plan is reduced to one verdict. NoAction ends the call successfully with
					// nothing changed, GoDelete schedules removal of the record, and GoAction or
					// any other value proceeds to copying.
					var judgeType = parts.GetReallocateJudgeType(detailInfo.entity.noAutoDelete, ref copyDrives, ref delDrives, ref extraCopyDrives);
					switch (judgeType)
					{
						case Base.ReallocateJudgeType.NoAction:
							return ErrorID.BesErrorID.ErrorSuccess;

						case Base.ReallocateJudgeType.GoDelete:
							del = true;
							break;
						case Base.ReallocateJudgeType.GoAction:
							break;
						default:
							break;
					}

					// Deletion process control
					if (del && raMode == Base.ReallocateMode.Regist)
					{
						// In Regist mode a delete verdict is never carried out directly:
						// DriveRecompose rebuilds the plan and it becomes a copy action. If the
						// rebuild fails, the run is logged as skipped and still reported as
						// success.
						ret = parts.DriveRecompose(srcEntityID, detailInfo, datDrive, ref copyDrives, ref delDrives, ref extraCopyDrives);
						if (!ErrorID.BesErrorUtl.IsSuccess(ret))
						{
							// When actually re-checking in re-allocation, if the conditions are not met, skip the processing.
							Local.BesOutputLog.OutputScheduleEventLog(
								Local.BesOutputLog.StringFormat("<RES>BESExtendServerClass.Schedule.SkippedRetentionOverProcess", srcEntityID, ScheduleCode.AutoMoveContents),
								true);
							return ErrorID.BesErrorID.ErrorSuccess;
						}

						judgeType = Base.ReallocateJudgeType.GoAction;
						del = false;
					}
					if (del)
					{
						// use_util is set only for Regist or ReSaveSecondDone records whose status
						// is UploadComp, and it is passed on to the rollover check.
						var use_util = false;
						if (raMode == Base.ReallocateMode.Regist || raMode == Base.ReallocateMode.ReSaveSecondDone)
						{
							if (detailInfo.entity.status == Base.ContentsStatus.UploadComp)
							{
								use_util = true;
							}
						}

						// When the record cannot be rolled over, deletion is dropped in favour of
						// a recomposed copy plan, with the same skip-as-success rule on failure.
						// Otherwise del stays true, and the record is deleted only after the add
						// phase succeeds.
						if (!parts.CanRolloverContents(srcEntityID, use_util))
						{
							ret = parts.DriveRecompose(srcEntityID, detailInfo, datDrive, ref copyDrives, ref delDrives, ref extraCopyDrives);
							if (!ErrorID.BesErrorUtl.IsSuccess(ret))
							{
								Local.BesOutputLog.OutputScheduleEventLog(
									Local.BesOutputLog.StringFormat("<RES>BESExtendServerClass.Schedule.SkippedRetentionOverProcess", srcEntityID, ScheduleCode.AutoMoveContents),
										   true);
								return ErrorID.BesErrorID.ErrorSuccess;
							}

							judgeType = Base.ReallocateJudgeType.GoAction;
							del = false;
						}
					}
					// This flag is set last. Every return above therefore lets the finally dispose
					// the managers, while falling through keeps them open for the add phase.
					reachedAdd = true;
				}
				catch (Exception ex)
				{
					// Because reachedAdd is still false here, the finally below disposes both
					// managers before this error result reaches the caller.
					Local.BesOutputLog.OutputBECEventLog(string.Format("[RA] ReAllocateContents - Exception occured. ex={0}", ex.ToString()), false);
					return ErrorID.BesErrorID.ErrorGenericElse;
				}
				finally
				{
					if (!reachedAdd)
					{
						csManager.Dispose();
						settingMngr.Dispose();
					}
				}
			}
			#endregion
			// ----- Add -----
			#region Allocate Add
			try
			{
				Local.BesOutputLog.OutputBECEventLog(Local.BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.StartToAllocate", srcEntityID), true);
				if (setUserID != null)
				{
					csManager.ProcessUserID = (int)setUserID;
				}

				// detailInfo is reset because the loop below reloads it for each target record.
				detailInfo = null;

				#region Search MP4 ID
				// Unless the call registers an MP4 record itself, the MP4 records linked to the
				// source in the listed queue states are collected, so they are reallocated
				// together with it.
				if (!isMP4Regist)
				{
					Base.ContentsMP4SearchResult searchMp4List = null;
					Base.ContentsMP4SearchParam searchMp4Param = new Base.ContentsMP4SearchParam();
					searchMp4Param.contentsID = srcEntityID;
					searchMp4Param.status = new List<Base.QueueStatus>();
					searchMp4Param.status.Add(Base.QueueStatus.REGISTERD);
					searchMp4Param.status.Add(Base.QueueStatus.REDACT_COMPLETE);
					searchMp4Param.status.Add(Base.QueueStatus.PUBLISH_RUN);
					searchMp4Param.status.Add(Base.QueueStatus.PUBLISH_ERROR);
					searchMp4Param.status.Add(Base.QueueStatus.PUBLISH_COMPLETE);
					ret = csManager.SearchMP4List(searchMp4Param, out searchMp4List, out dbErrInfo);
					if (!ErrorID.BesErrorUtl.IsSuccess(ret))
					{
						Local.BesOutputLog.OutputBECEventLog(
							Local.BesOutputLog.StringList(
								Local.BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotGetContInfoForAllocate", srcEntityID, dbErrInfo.errID),
							dbErrInfo.err),
							false);
						return ret;
					}

					if (searchMp4List != null && searchMp4List.contInfo != null)
					{
						foreach (var mp4cont in searchMp4List.contInfo)
						{
							addTargetMP4ContID.Add(mp4cont.mp4contentsID);
						}
					}
				}
				#endregion Search MP4 ID
				if (raResInfo != null)
				{
					raResInfo.AddExecuteContensID(srcEntityID);

					raResInfo.AddMP4ContentsID(srcEntityID, addTargetMP4ContID);
				}

				// The linked MP4 IDs go first and the source ID last, so after the loop detailInfo
				// is left holding the last target processed, normally the source record.
				addTargetID.AddRange(addTargetMP4ContID);
				addTargetID.Add(srcEntityID);

				foreach (var targetID in addTargetID)
				{
					searchInfo.entityID = targetID;
					searchInfo.load = (Base.ContentsInfoLoad.CONT_INFO | Base.ContentsInfoLoad.CONT_DRIVE | Base.ContentsInfoLoad.CONT_FILE | Base.ContentsInfoLoad.CONT_PARAMETER);
					// A failed load of any target aborts the whole call. The log names the source
					// ID, not the failing target.
					ret = csManager.GetContentsInformation(searchInfo, out detailInfo, out dbErrInfo);
					if (!ErrorID.BesErrorUtl.IsSuccess(ret) || detailInfo == null)
					{
						Local.BesOutputLog.OutputBECEventLog(
							Local.BesOutputLog.StringList(
								Local.BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotGetContInfoForAllocate", srcEntityID, dbErrInfo.errID),
								dbErrInfo.err),
							false);
						return ret;
					}

					if (detailInfo.drive == null)
					{
						// A missing drive list is replaced with an empty one, so the FindAll and
						// RemoveAll calls below need no null checks.
						detailInfo.drive = new List<Base.ContentsDetailInfo.ContentsDriveDetail>();
					}

					// changeFlag is true only when the first parameter row has param6 equal to
					// "1". For example, an empty parameter list or a param6 of "0" both give
					// false.
					bool changeFlag = (detailInfo.parameter == null || 0 >= detailInfo.parameter.Count || ("1" != detailInfo.parameter[0].param6)) ? false : true;

					if (changeDrive)
					{
						// Targets are processed only when changeDrive is set and the call is a
						// restore or changeFlag is false. A skipped target gets no drive rows and
						// no entry in dictContDetailInfo.
						if (isRestore || !changeFlag)
						{
							// Invalid drive rows are set aside and removed from the working list,
							// then re-appended flagged invalid at the end. Unmanaged rows are kept
							// in nullDrives so they can be carried over unchanged.
							notTarget = detailInfo.drive.FindAll(item => item.invalid == true);
							detailInfo.drive.RemoveAll(item => item.invalid == true);
							List<Base.ContentsDetailInfo.ContentsDriveDetail> nullDrives = detailInfo.drive.FindAll(item => Base.DriveAttribute.Unmanaged == item.attr);

							if (raMode != Base.ReallocateMode.RegistMP4)
							{
								// The copy targets are the union of copyDrives and
								// extraCopyDrives, deduplicated by drive ID through
								// DriveIdComparer.
								availableCopyDrives.Clear();
								availableCopyDrives.AddRange(copyDrives);
								availableCopyDrives.AddRange(extraCopyDrives);
								availableCopyDrives = availableCopyDrives.Distinct(new Utility.LogicalAllocateDrive.DriveIdComparer()).ToList();

								if (detailInfo.entity.kind == Base.ContentsKind.MP4Contents)
								{
									// MP4 records get their own deletion list from
									// SetDelDriveForMP4, which may also narrow availableCopyDrives
									// for this record.
									ret = parts.SetDelDriveForMP4(targetID, detailInfo, ref availableCopyDrives, ref delDrives, ref notExistsCopyDrives);

									if (!ErrorID.BesErrorUtl.IsSuccess(ret))
									{
										Local.BesOutputLog.OutputBECEventLog(
											Local.BesOutputLog.StringList(
											Local.BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotGetContInfoForAllocate", targetID, dbErrInfo.errID),
											dbErrInfo.err),
										false);
										return ret;
									}
								}

								else
								{
									// Non-MP4 records reuse the planned delete list directly.
									// notExistsCopyDrives accumulates across all targets.
									notExistsCopyDrives.AddRange(delDrives);
								}
							}
							else
							{
								// In RegistMP4 the targets are newDrive plus existDrive. Every
								// managed current drive that no target contains is listed for
								// deletion of its files.
								availableCopyDrives.AddRange(newDrive);
								availableCopyDrives.AddRange(existDrive);

								availableCopyDrives = availableCopyDrives.Distinct(new Utility.LogicalAllocateDrive.DriveIdComparer()).ToList();

								foreach (Base.ContentsDetailInfo.ContentsDriveDetail drive in detailInfo.drive)
								{
									if (Base.DriveAttribute.Unmanaged == drive.attr)
									{
										continue;
									}

									if (!availableCopyDrives.Exists(a => a.Contains(drive.driveID)))
									{
										notExistsCopyDrives.Add(new Utility.PhysicalAllocateDrive(drive));
									}
								}
							}

							// On restore every target is treated as needing a copy, and
							// allocatedSrcDrive comes back empty. Otherwise createCopyDriveList
							// drops targets whose tree already holds the record and returns those
							// hits in allocatedSrcDrive.
							if (isRestore)
							{
								copyFromDrives = createCopyDriveList_FromArchive(availableCopyDrives, detailInfo.drive, out allocatedSrcDrive, ref notExistsCopyDrives);
							}
							else
							{
								copyFromDrives = createCopyDriveList(availableCopyDrives, detailInfo.drive, out allocatedSrcDrive, ref notExistsCopyDrives);
							}

							// The copy source is chosen from the record's own current drives,
							// after the invalid rows were removed.
							ret = GetAvailableSrcPath(targetID, detailInfo, out srcDrive);
							if (!ErrorID.BesErrorUtl.IsSuccess(ret))
							{
								return ret;
							}

							try
							{
								// copyMax is the number of file copies expected for this target.
								// For example, 3 files to 2 drives gives 6; copyCount reports how
								// many were done.
								copyMax = detailInfo.file.Count * copyFromDrives.Count;
								ret = copyFilesToAllocate(settingMngr, detailInfo, srcDrive, copyFromDrives, isAbnormalData, ref allocatedSrcDrive, ref copyList, ref stopFlag, ref status, out copyCount);
								if (!ErrorID.BesErrorUtl.IsSuccess(ret))
								{
									// On a copy failure, updateDBFailedCopy stamps the current
									// drive rows with a new update time before the error is
									// returned.
									updateDBFailedCopy(csManager, srcEntityID, detailInfo);

									return ret;
								}
							}
							catch
							{
								updateDBFailedCopy(csManager, srcEntityID, detailInfo);

								return ret;
							}

							// driveClear asks AddInfo to replace the drive rows. conAddInfo is
							// shared by all targets, so reqInfo.entityID ends as the last
							// processed target, while each row carries its own contentsID.
							conAddInfo.reqInfo.driveClear = true;
							conAddInfo.reqInfo.entityID = targetID;
							if (conAddInfo.drive == null)
							{
								conAddInfo.drive = new List<Base.ContentsAddInfo.ContentsDriveSet>();
							}
							// Each drive now holding a copy becomes a row. Its update date comes
							// from getUpdateDate, which keeps the existing row's date for that
							// drive ID, or the current time if there is none.
							foreach (var drive in allocatedSrcDrive)
							{
								conDriveSet = new Base.ContentsAddInfo.ContentsDriveSet();

								conDriveSet.driveID = drive.driveID;
								conDriveSet.path = drive.path;

								conDriveSet.updateDate = getUpdateDate(drive, detailInfo);

								conDriveSet.contentsID = targetID;
								conAddInfo.drive.Add(conDriveSet);
							}
							// Unmanaged drives are carried over only when no row for the same
							// drive ID was already added.
							foreach (var drive in nullDrives)
							{
								if (!conAddInfo.drive.Exists(d => d.driveID == drive.driveID))
								{
									conDriveSet = new Base.ContentsAddInfo.ContentsDriveSet();

									conDriveSet.driveID = drive.driveID;
									conDriveSet.path = drive.path;
									conDriveSet.updateDate = drive.updateDate;

									conDriveSet.contentsID = targetID;
									conAddInfo.drive.Add(conDriveSet);
								}
							}

							// The rows are sorted by ascending drive ID; the comparison subtracts
							// one ID from the other.
							conAddInfo.drive.Sort(delegate (Base.ContentsAddInfo.ContentsDriveSet a, Base.ContentsAddInfo.ContentsDriveSet b) { return a.driveID - b.driveID; });

							// Invalid rows set aside at the start are appended after the sort,
							// flagged invalid and keeping their original path and date.
							foreach (var invalidDrive in notTarget)
							{
								conDriveSet = new Base.ContentsAddInfo.ContentsDriveSet();
								conDriveSet.driveID = invalidDrive.driveID;
								conDriveSet.path = invalidDrive.path;
								conDriveSet.invalid = true;
								conDriveSet.updateDate = invalidDrive.updateDate;
								conDriveSet.contentsID = targetID;
								conAddInfo.drive.Add(conDriveSet);
							}

							// Each processed target is keyed by ID. The failure rollback and the
							// construction of the deletion memo below look their details up here.
							dictContDetailInfo.Add(targetID, detailInfo);
						}
					}
				}

				// ret is reset so that, if AddInfo throws, the finally sees a failure and keeps
				// the copy memo list as gathered during copying.
				ret = ErrorID.BesErrorID.ErrorGenericElse;

				try
				{
					// A single AddInfo call writes the drive rows of every target together.
					ret = csManager.AddInfo(conAddInfo, out dbErrInfo);
					if (!ErrorID.BesErrorUtl.IsSuccess(ret))
					{
						updateDBFailedCopy(csManager, srcEntityID, dictContDetailInfo[srcEntityID]);

						Local.BesOutputLog.OutputBECEventLog(
							Local.BesOutputLog.StringList(
								Local.BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotWriteForAllocate", srcEntityID, dbErrInfo.errID),
								dbErrInfo.err),
							false);
						return ret;
					}
				}
				catch
				{
					updateDBFailedCopy(csManager, srcEntityID, dictContDetailInfo[srcEntityID]);
					return ret;
				}
				finally
				{
					// Only after a successful write is copyList rebuilt. The items gathered while
					// copying are discarded and replaced with one CopyFile item per file on each
					// drive in notExistsCopyDrives, and the outer finally deletes the files those
					// items name. On failure the gathered items remain instead.
					if (ErrorID.BesErrorUtl.IsSuccess(ret))
					{
						copyList.Clear();

						if (detailInfo.file != null)
						{
							foreach (var drive in notExistsCopyDrives)
							{
								// File names come from the detail of the record that owns the
								// drive, looked up through contentsID. param1 is the full file
								// path, param2 and param3 are the drive credentials, and param4 is
								// the current time as text.
								foreach (var file in dictContDetailInfo[drive.contentsID].file)
								{
									itemServerProcMemoAdd = new Base.ServerProcMemoSet();
									itemServerProcMemoAdd.item = Base.ServerProcMemoItem.CopyFile;
									itemServerProcMemoAdd.param1 = Path.Combine(drive.fullPath, file.fileName);
									itemServerProcMemoAdd.param2 = drive.account;
									itemServerProcMemoAdd.param3 = drive.password;
									itemServerProcMemoAdd.param4 = DateTime.Now.ToString();
									memoID = 0;

									itemServerProcMemoAdd.driveID = drive.driveID;
									itemServerProcMemoAdd.protocol = drive.protocol;
									itemServerProcMemoAdd.deletetype = drive.deletetype;
									itemServerProcMemoAdd.serveraddress = drive.serveraddress;
									// The timeout settings are cloned, so the memo item does not
									// share the drive's object.
									itemServerProcMemoAdd.filetimeout = (drive.filetimeout != null ? (Base.FileAccessTimeout)drive.filetimeout.Clone() : new Base.FileAccessTimeout());

									copyList.Add(itemServerProcMemoAdd);
								}
							}
						}
					}
				}

				// The change written for the source record sets noAutoDelete and the evidence rule
				// IDs. Its log mode is Init on restore and None otherwise.
				conChangeInfo = new Base.ContentsChangeInfo();

				conChangeInfo.entity = new Base.ContentsChangeInfo.ContentsEntityChangeInfo();

				conChangeInfo.entity.optInfo.noAutoDelete = noAutoDelete;
				conChangeInfo.reqInfo.entityID = srcEntityID;

				conChangeInfo.permission = new Base.ContentsChangeInfo.ContentsPermissionChangeInfo();

				conChangeInfo.permission.optInfo.fromEvidenceRule = evidenceID;

				conChangeInfo.reqInfo.logAdd = (isRestore ? Base.ContentsChangeInfo.ContentsChangeInfoReq.LogAddParam.Init : Base.ContentsChangeInfo.ContentsChangeInfoReq.LogAddParam.None);

				// For abnormal data, the key1 of Mk3 and Mk4 records and each file key are wrapped
				// in parentheses unless already wrapped. For example, "A12" becomes "(A12)" and
				// "(A12)" stays as it is.
				if (isAbnormalData)
				{
					detailInfo = dictContDetailInfo[srcEntityID];
					if (detailInfo.entity != null && !String.IsNullOrEmpty(detailInfo.entity.key1))
					{
						if (detailInfo.entity.kind == Base.ContentsKind.Mk3Contents || detailInfo.entity.kind == Base.ContentsKind.Mk4Contents)
						{
							if (!IsCheckParentheses(detailInfo.entity.key1))
							{
								conChangeInfo.entity.optInfo.key1 = "(" + detailInfo.entity.key1 + ")";
							}
						}
					}
					if (detailInfo.file != null && detailInfo.file.Count > 0)
					{
						conChangeInfo.file = updateFileKeyforAbnormalData(detailInfo.file);
					}
				}

				Base.ContentsChangeInfo.ContentsParameterChangeInfo ai = null;

				// When no parameter change exists, one entry with number 1 is created. For
				// abnormal data it gets param2 "1", param3 "0" and param5 set to the
				// ABNORMAL_DATA_RESTORE_COMP code; otherwise only param2 is set, to "0".
				if (conChangeInfo.parameter == null || conChangeInfo.parameter.Count <= 0)
				{
					ai = new Base.ContentsChangeInfo.ContentsParameterChangeInfo();

					conChangeInfo.parameter = new List<Base.ContentsChangeInfo.ContentsParameterChangeInfo>();
					conChangeInfo.parameter.Add(ai);
					conChangeInfo.parameter[0].reqInfo.no = 1;

					if (isAbnormalData)
					{
						conChangeInfo.parameter[0].optInfo.param2 = "1";
						conChangeInfo.parameter[0].optInfo.param3 = "0";
						conChangeInfo.parameter[0].optInfo.param5 = ((int)AllocateRetryWeb.ABNORMAL_DATA_RESTORE_COMP).ToString();
					}
					else
					{
						conChangeInfo.parameter[0].optInfo.param2 = "0";
					}
				}
				// When registering an MP4 record, its own queue entry is looked up in the listed
				// states. If the result list exists but does not contain this record, the call
				// ends successfully without writing the change.
				if (isMP4Regist)
				{
					Base.ContentsMP4Info mp4Info = null;
					Base.ContentsMP4SearchResult searchMp4List = null;
					Base.ContentsMP4SearchParam searchMp4Param = new Base.ContentsMP4SearchParam();
					searchMp4Param.mp4contentsID = srcEntityID;
					searchMp4Param.status = new List<Base.QueueStatus>();
					searchMp4Param.status.Add(Base.QueueStatus.VTT_COMPLETE);
					searchMp4Param.status.Add(Base.QueueStatus.REDACT_RUN);
					searchMp4Param.status.Add(Base.QueueStatus.REDACT_CANCEL);
					searchMp4Param.status.Add(Base.QueueStatus.REDACT_ERROR);
					ret = csManager.SearchMP4List(searchMp4Param, out searchMp4List, out dbErrInfo);
					if (!ErrorID.BesErrorUtl.IsSuccess(ret))
					{
						Local.BesOutputLog.OutputBECEventLog(
							Local.BesOutputLog.StringList(
								Local.BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotGetContInfoForAllocate", srcEntityID, dbErrInfo.errID),
							dbErrInfo.err),
							false);
						return ret;
					}

					if (searchMp4List != null && searchMp4List.contInfo != null)
					{
						mp4Info = searchMp4List.contInfo.Find(p => p.mp4contentsID == srcEntityID);
						if (mp4Info == null)
						{
							ret = ErrorID.BesErrorID.ErrorSuccess;
							return ret;
						}
					}

					conChangeInfo.mp4Info = new List<Base.ContentsChangeInfo.ContentsMP4ChangeInfo>();
					Base.ContentsChangeInfo.ContentsMP4ChangeInfo conInfo = new Base.ContentsChangeInfo.ContentsMP4ChangeInfo();

					// VTT_COMPLETE advances to CLIP_RUN. The redact states REDACT_RUN,
					// REDACT_CANCEL and REDACT_ERROR become REDACT_COMPLETE.
					conInfo.status = (mp4Info.status == Base.QueueStatus.VTT_COMPLETE) ? Base.QueueStatus.CLIP_RUN : Base.QueueStatus.REDACT_COMPLETE;
					conChangeInfo.mp4Info.Add(conInfo);

					conChangeInfo.mp4History = new List<Base.ContentsChangeInfo.ContentsMP4ChangeHistoryInfo>();
					Base.ContentsChangeInfo.ContentsMP4ChangeHistoryInfo conInfo_history = new Base.ContentsChangeInfo.ContentsMP4ChangeHistoryInfo();
					conInfo_history.contentsID = mp4Info.contentsID;
					conInfo_history.requestID = mp4Info.requestID;
					// The history entry records a redact re-ingest for the redact states and a
					// clip finish for VTT_COMPLETE. The redact counter is incremented while the
					// publish counter is left alone.
					if (mp4Info.status == Base.QueueStatus.REDACT_RUN ||
						mp4Info.status == Base.QueueStatus.REDACT_CANCEL ||
						mp4Info.status == Base.QueueStatus.REDACT_ERROR)
					{
						conInfo_history.service	= Base.MP4HistorySvcKind.Redact;
						conInfo_history.actionRedact = Base.MP4HistoryActionRedactKind.ReIngest;
					}
					else
					{
						conInfo_history.service = Base.MP4HistorySvcKind.Clip;
						conInfo_history.actionClip = Base.MP4HistoryActionClipKind.Finish;
					}
					conChangeInfo.mp4History.Add(conInfo_history);

					conChangeInfo.redactcntInfo = new List<Base.ContentsChangeInfo.ContentsRedactPublishCntChangeInfo>();
					Base.ContentsChangeInfo.ContentsRedactPublishCntChangeInfo redactItem = new Base.ContentsChangeInfo.ContentsRedactPublishCntChangeInfo();
					redactItem.incrementRedact = true;
					redactItem.incrementPublish = false;
					conChangeInfo.redactcntInfo.Add(redactItem);
				}

				// If the change write fails, an AllocateError memo naming the source ID is added
				// before returning. The finally below still runs its file cleanup.
				ret = csManager.ChangeInfo(conChangeInfo, out dbErrInfo);
				if (!ErrorID.BesErrorUtl.IsSuccess(ret))
				{
					Local.BesOutputLog.OutputBECEventLog(
						Local.BesOutputLog.StringList(
							Local.BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotWriteForAllocate", srcEntityID, dbErrInfo.errID),
							dbErrInfo.err),
						false);

					itemServerProcMemoAdd = new Base.ServerProcMemoSet();
					itemServerProcMemoAdd.item = Base.ServerProcMemoItem.AllocateError;
					itemServerProcMemoAdd.number = srcEntityID;
					settingMngr.AddServerProcMemo(itemServerProcMemoAdd, out memoID, out dbErrInfo);

					return ret;
				}
				// The finish log is written only when evidenceID is given, with each evidence ID
				// on its own line.
				if (evidenceID != null)
				{
					string evidences = string.Empty;
					foreach (var evidence in evidenceID)
					{
						evidences += evidence.ToString() + Environment.NewLine;
					}
					Local.BesOutputLog.OutputBECEventLog(
						Local.BesOutputLog.StringList(
							Local.BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.FinishToAllocate", srcEntityID),
							evidences),
						true);
				}
			}
			catch (Exception ex)
			{
				// del is cleared so that the finally never deletes the record after an exception.
				del = false;

				Local.BesOutputLog.OutputBECEventLog(
					Local.BesOutputLog.StringList(
						Local.BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.Exception", "AllocateContents"),
						ex.Message),
					false);
				ret = ErrorID.BesErrorID.ErrorGenericElse;
				return ret;
			}
			finally
			{
				// This finally runs on every exit from the add phase, early returns included. It
				// reloads the source's drive and MP4 drive rows, then deletes each file in
				// copyList unless that file's folder is one of those registered folders.
				Base.ContentsDetailInfo resultInfo = null;
				Base.ContentsGetInfomation paramGet = new Base.ContentsGetInfomation();
				paramGet.entityID = srcEntityID;
				paramGet.load = (Base.ContentsInfoLoad.CONT_INFO | Base.ContentsInfoLoad.CONT_DRIVE | Base.ContentsInfoLoad.CONT_MP4_DRIVE);
				if (!ErrorID.BesErrorUtl.IsSuccess(csManager.GetContentsInformation(paramGet, out resultInfo, out dbErrInfo))
					|| resultInfo == null)
				{
					Local.BesOutputLog.OutputBECEventLog(
						Local.BesOutputLog.StringList(
							Local.BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotGetContInfoForAllocate", srcEntityID, dbErrInfo.errID),
							dbErrInfo.err),
						false);
					// When the reload fails, resultInfo is null and every file in copyList is
					// deleted without the folder check.
					resultInfo = null;
				}

				foreach (var item in copyList)
				{
					if (resultInfo != null && resultInfo.drive != null && !String.IsNullOrEmpty(item.param1))
					{
						bool findDrive = false;
						foreach (var drive in resultInfo.drive)
						{
							// The comparison ignores case and a trailing backslash. For example, a
							// drive path "D:\lib\c1\" matches param1 "D:\lib\c1\a.mp4" because its
							// directory is "D:\lib\c1", so that file is kept.
							if (String.Compare(drive.fullPath.TrimEnd('\\'), Path.GetDirectoryName(item.param1), true) == 0)
							{
								findDrive = true;
								break;
							}
						}
						if (findDrive)
						{
							continue;
						}

						if (resultInfo.mp4drive != null)
						{
							foreach (var drive in resultInfo.mp4drive)
							{
								if (String.Compare(drive.fullPath.TrimEnd('\\'), Path.GetDirectoryName(item.param1), true) == 0)
								{
									findDrive = true;
									break;
								}
							}
							if (findDrive)
							{
								continue;
							}
						}
					}

					// When a delete fails because the file sits offline in a Data Archiver, a
					// magazine load request for that file and drive is queued.
					ErrorID.BesErrorID ret2 = Utility.BesUtil.FWrapDeleteFile(new Utility.WrapperParam(item), item.param1, item.param2, item.param3, true);
					if (!ErrorID.BesErrorUtl.IsSuccess(ret2))
					{
						if (ErrorID.BesErrorID.ErrorFileinOfflineDA == ret2)
						{
							DataArchiverNotifyManager.Instance.EnQueue(new MagazineLoadRequestItem(item.param1, item.driveID));
						}
					}
				}

				// The record is deleted only when the add phase ended successfully and the plan
				// still called for deletion. A successful delete is reported through raResInfo; a
				// failed one is logged as a schedule event.
				if (ErrorID.BesErrorUtl.IsSuccess(ret) & del)
				{
					Base.ContentsDel parameter = new Base.ContentsDel();
					parameter.entityID = srcEntityID;

					if (ErrorID.BesErrorUtl.IsSuccess(csManager.Del(parameter, null, out dbErrInfo)))
					{
						if (raResInfo != null)
						{
							raResInfo.AddDeletedContensID(srcEntityID);
						}
					}
					else
					{
						Local.BesOutputLog.OutputScheduleEventLog(
							Local.BesOutputLog.StringList(
								Local.BesOutputLog.StringFormat("<RES>BESExtendServerClass.Schedule.CannotDeleteContents", srcEntityID, ScheduleCode.InvalidVideoDelete, dbErrInfo.errID),
								dbErrInfo.err),
							false);
					}
				}

				// The managers are disposed and nulled here, whether the add phase was reached
				// directly or after planning.
				if (csManager != null)
				{
					csManager.Dispose();
					csManager = null;
				}
				if (settingMngr != null)
				{
					settingMngr.Dispose();
					settingMngr = null;
				}
			}
			#endregion

			// The success result is reached only after the finally above has finished its cleanup.
			return ErrorID.BesErrorID.ErrorSuccess;
		}

		private static void updateDBFailedCopy(Base.IContentsManager manager, int srcEntityID, Base.ContentsDetailInfo detail)
		{
			// driveが無ければ何もしない
			if (detail.drive == null || detail.drive.Count == 0) return;

			Base.ContentsChangeInfo info = new Base.ContentsChangeInfo();
			info.entity = new Base.ContentsChangeInfo.ContentsEntityChangeInfo();
			info.reqInfo.entityID = srcEntityID;

			// The entity status is written back unchanged, and each drive row, addressed by its
			// pathNo, gets the current time as its update date.
			info.entity.optInfo.status = detail.entity.status;

			info.drive = new List<Base.ContentsChangeInfo.ContentsDriveChangeInfo>();

			foreach (var drive in detail.drive)
			{
				Base.ContentsChangeInfo.ContentsDriveChangeInfo targetDrive = new Base.ContentsChangeInfo.ContentsDriveChangeInfo();
				targetDrive.reqInfo.pathNo = drive.pathNo;
				targetDrive.optInfo.driveID = drive.driveID;
				targetDrive.optInfo.updateDate = DateTime.Now;

				info.drive.Add(targetDrive);
			}

			Base.DBErrorInfo dbErrInfo;

			manager.ChangeInfo(info, out dbErrInfo);
		}

		/// <summary>
		/// Chooses the copy source. Managed drives are grouped Library first, then Archive, then
		/// the rest; within each group they are ordered by protocol: File, DataArchiver, Azure
		/// HTTPS, S3 HTTPS, S3 HTTP. The ordered list goes to FWrapcreateSourceDrive. For example,
		/// [S3 HTTPS Library, File Archive, File Library] becomes [File Library, S3 HTTPS Library,
		/// File Archive].
		/// </summary>
		public static ErrorID.BesErrorID GetAvailableSrcPath(int srcEntityID, Base.ContentsDetailInfo detail, out Utility.PhysicalAllocateDrive srcPath)
		{
			List<Base.ContentsDetailInfo.ContentsDriveDetail> srcCopyFromDrive = new List<Base.ContentsDetailInfo.ContentsDriveDetail>();
			srcCopyFromDrive.AddRange(detail.drive);

			srcCopyFromDrive.RemoveAll(item => Base.DriveAttribute.Unmanaged == item.attr);

			// With one drive or none there is nothing to order, so the list is passed on as it is.
			if (1 < srcCopyFromDrive.Count)
			{
				// 優先順位を考慮した順に並び替える
				List<Base.ContentsDetailInfo.ContentsDriveDetail> priorityLibraryDrive = new List<Base.ContentsDetailInfo.ContentsDriveDetail>();
				List<Base.ContentsDetailInfo.ContentsDriveDetail> priorityArchiveDrive = new List<Base.ContentsDetailInfo.ContentsDriveDetail>();
				List<Base.ContentsDetailInfo.ContentsDriveDetail> priorityDeleteDrive = new List<Base.ContentsDetailInfo.ContentsDriveDetail>();

				// Priority 0 falls to the default case and so handles the File protocol first.
				for (int priority = 0; priority < 5; priority++)
				{
					if (0 < srcCopyFromDrive.Count)
					{
						Base.Protocol protocol;
						bool find = false;

						switch (priority)
						{
							case 1: protocol = Base.Protocol.DataArchiver; break;
							case 2: protocol = Base.Protocol.MicrosoftAzureHttps; break;
							case 3: protocol = Base.Protocol.AmazonS3Https; break;
							case 4: protocol = Base.Protocol.AmazonS3Http; break;
							default:
								protocol = Base.Protocol.File;
								break;
						}

						foreach (Base.ContentsDetailInfo.ContentsDriveDetail drive in srcCopyFromDrive)
						{
							if (drive.protocol == protocol)
							{
								if (Base.DriveAttribute.Library == drive.attr)
								{
									priorityLibraryDrive.Add(drive);
								}
								else if (Base.DriveAttribute.Archive == drive.attr)
								{
									priorityArchiveDrive.Add(drive);
								}
								else
								{
									priorityDeleteDrive.Add(drive);
								}

								find = true;
							}
						}

						if (find)
						{
							srcCopyFromDrive.RemoveAll(item => item.protocol == protocol);
						}
					}
				}

				// Drives whose protocol is none of the five go to the last group, behind any
				// non-Library, non-Archive drives already there.
				if (0 < srcCopyFromDrive.Count)
				{
					priorityDeleteDrive.AddRange(srcCopyFromDrive);
					srcCopyFromDrive.Clear();
				}

				if (0 < priorityLibraryDrive.Count)
				{
					srcCopyFromDrive.AddRange(priorityLibraryDrive);
				}
				if (0 < priorityArchiveDrive.Count)
				{
					srcCopyFromDrive.AddRange(priorityArchiveDrive);
				}
				if (0 < priorityDeleteDrive.Count)
				{
					srcCopyFromDrive.AddRange(priorityDeleteDrive);
				}
			}

			srcPath = Utility.BesUtil.FWrapcreateSourceDrive(srcCopyFromDrive);

			// When no source can be made, the access rules of every candidate folder are logged
			// and ErrorPathNoExists is returned.
			if (null == srcPath)
			{
				foreach (Base.ContentsDetailInfo.ContentsDriveDetail oldDrive in srcCopyFromDrive)
				{
					Utility.PermitChk.OutLog_AccessRules(oldDrive.fullPath, null);
				}

				Local.BesOutputLog.OutputBECEventLog(
					Local.BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.NotExistDriveForAllocate", srcEntityID, Base.DBErrorID.Nothing),
					false);
				return ErrorID.BesErrorID.ErrorPathNoExists;
			}

			return ErrorID.BesErrorID.ErrorSuccess;
		}

		/// <summary>
		/// Copies the record to one logical drive with its own settings manager, starting from an
		/// empty allocated list and discarding the progress and memo outputs. The destination
		/// actually used is returned through dstDrive.
		/// </summary>
		public static ErrorID.BesErrorID CopyContents(Base.ContentsDetailInfo detail, Utility.PhysicalAllocateDrive srcDrive, Utility.LogicalAllocateDrive copyDrive, out Utility.PhysicalAllocateDrive dstDrive)
		{
			using (Base.ServerSetting settingMngr = new Base.ServerSetting(true))
			{
				List<Utility.PhysicalAllocateDrive> copyList = new List<Utility.PhysicalAllocateDrive>();
				List<Base.ServerProcMemoSet> trashList = new List<Base.ServerProcMemoSet>();
				bool stopFlag = false;
				double status = 0.0;
				int copyCount;

				return copyFilesToAllocate(settingMngr, detail, srcDrive, new List<Utility.LogicalAllocateDrive> { copyDrive }, false, ref copyList, ref trashList, ref stopFlag, ref status, out copyCount, out dstDrive);
			}
		}

		private static List<Utility.LogicalAllocateDrive> createCopyDriveList(List<Utility.LogicalAllocateDrive> registDrive, List<Base.ContentsDetailInfo.ContentsDriveDetail> exists, out List<Utility.PhysicalAllocateDrive> allocatedDrive, ref List<Utility.PhysicalAllocateDrive> delDrive)
		{
			// Targets with no hit anywhere in their tree are returned as needing copies. Hits are
			// collected into allocatedDrive, deduplicated by drive ID, and removed from delDrive
			// so occupied drives are not cleaned up.
			allocatedDrive = new List<Utility.PhysicalAllocateDrive>();
			List<Utility.PhysicalAllocateDrive> allocatedDriveTemp = new List<Utility.PhysicalAllocateDrive>();
			List<Utility.LogicalAllocateDrive> copyDrive = new List<Utility.LogicalAllocateDrive>();

			foreach (Utility.LogicalAllocateDrive drive in registDrive)
			{
				List<Utility.PhysicalAllocateDrive> allocatedDriveTree = new List<Utility.PhysicalAllocateDrive>();
				List<int> checkedDriveIdList = new List<int>();

				// A fresh visited list per target lets the walk stop on repeated drive IDs along
				// the NextDrive chain.
				if (!getAllocatedDrive(drive, exists, checkedDriveIdList, ref allocatedDriveTree, ref delDrive))
				{
					copyDrive.Add(drive);
				}
				else
				{
					if (0 < allocatedDriveTree.Count)
					{
						allocatedDriveTemp.AddRange(allocatedDriveTree);
					}
				}
			}

			// delDriveにあるものがallocatedDriveにあったら消す
			delDrive.RemoveAll(d => allocatedDriveTemp.Exists(a => d.driveID == a.driveID));
			// Distinct keeps the first hit for each drive ID.
			allocatedDrive.AddRange(allocatedDriveTemp.Distinct(new Utility.PhysicalAllocateDrive.DriveIdComparer()));

			return copyDrive;
		}
		private static List<Utility.LogicalAllocateDrive> createCopyDriveList_FromArchive(List<Utility.LogicalAllocateDrive> registDrive, List<Base.ContentsDetailInfo.ContentsDriveDetail> exists, out List<Utility.PhysicalAllocateDrive> allocatedDrive, ref List<Utility.PhysicalAllocateDrive> delDrive)
		{
			// For restores, every target is returned as a copy target, allocatedDrive stays empty
			// and delDrive is left untouched.
			allocatedDrive = new List<Utility.PhysicalAllocateDrive>();
			List<Utility.PhysicalAllocateDrive> allocatedDriveTemp = new List<Utility.PhysicalAllocateDrive>();
			List<Utility.LogicalAllocateDrive> copyDrive = new List<Utility.LogicalAllocateDrive>();

			foreach (Utility.LogicalAllocateDrive drive in registDrive)
			{
				copyDrive.Add(drive);
			}

			return copyDrive;
		}

		/// <summary>
		/// Obtain the allocation destination drive
		/// </summary>
		/// <param name="allocatedDriveTree">Allocation destination drive information</param>
		private static List<Utility.PhysicalAllocateDrive> getAllocatedTreeDrive(List<Utility.PhysicalAllocateDrive> allocatedDriveTree, ref List<Utility.PhysicalAllocateDrive> delDrive)
		{
			// The highest-priority hit is kept first. When it is Library or Archive, every other
			// managed hit is moved to delDrive and dropped; otherwise the remaining hits follow
			// it.
			List<Utility.PhysicalAllocateDrive> filtered = new List<Utility.PhysicalAllocateDrive>();
			List<Utility.PhysicalAllocateDrive> deleting = new List<Utility.PhysicalAllocateDrive>();

			Utility.PhysicalAllocateDrive highestDrive = getHighestPriorityAllocatedDrive(allocatedDriveTree);

			if (Base.DriveAttribute.Library == highestDrive.attr || Base.DriveAttribute.Archive == highestDrive.attr)
			{
				deleting.AddRange(allocatedDriveTree.FindAll(item => Base.DriveAttribute.Unmanaged != item.attr && item.driveID != highestDrive.driveID));
				delDrive.AddRange(deleting);
			}
			filtered.Add(highestDrive);
			filtered.AddRange(allocatedDriveTree.FindAll(item => !deleting.Contains(item) && item.driveID != highestDrive.driveID));

			return filtered;
		}

		private static Utility.PhysicalAllocateDrive getHighestPriorityAllocatedDrive(List<Utility.PhysicalAllocateDrive> allocatedDriveTree)
		{
			// The first Library hit wins, then the first Archive hit, then the first Deleted hit,
			// otherwise the first entry of the list.
			if (allocatedDriveTree.Exists(item => Base.DriveAttribute.Library == item.attr))
			{
				return allocatedDriveTree.First(item => Base.DriveAttribute.Library == item.attr);
			}

			if (allocatedDriveTree.Exists(item => Base.DriveAttribute.Archive == item.attr))
			{
				return allocatedDriveTree.First(item => Base.DriveAttribute.Archive == item.attr);
			}
			if (allocatedDriveTree.Exists(item => Base.DriveAttribute.Deleted == item.attr))
			{
				return allocatedDriveTree.First(item => Base.DriveAttribute.Deleted == item.attr);
			}
			return allocatedDriveTree[0];
		}

		/// <summary>
		/// Check if drive is allocated
		/// </summary>
		private static bool getAllocatedDrive(Utility.LogicalAllocateDrive drive, List<Base.ContentsDetailInfo.ContentsDriveDetail> exists, List<int> checkedDriveIdList, ref List<Utility.PhysicalAllocateDrive> allocatedDrive, ref List<Utility.PhysicalAllocateDrive> delDrive)
		{
			// A null drive or an already visited drive ID ends the walk, which also stops a cycle
			// in the NextDrive chain.
			if (null == drive || checkedDriveIdList.Contains(drive.driveID))
			{
				return false;
			}
			checkedDriveIdList.Add(drive.driveID);

			bool hit = getAllocatedDrive(drive, exists, ref allocatedDrive);

			// Narrow down to the highest storage priority
			drive.SubDrives.Sort(new Utility.LogicalAllocateDrive.PriorityComparer());
			// The sort reorders drive.SubDrives in place. The first hit among the drive and its
			// sub drives stays in allocatedDrive, and each later sub-drive hit is moved to
			// delDrive. For example, if the drive misses and subs A and B both hit, A is kept and
			// B is queued for deletion.
			foreach (var sub in drive.SubDrives)
			{
				if (getAllocatedDrive(sub, exists, ref allocatedDrive))
				{
					if (hit)
					{
						Utility.PhysicalAllocateDrive objDrive = allocatedDrive.Find(item => item.driveID == sub.driveID);
						allocatedDrive.Remove(objDrive);
						delDrive.Add(objDrive);
					}
					hit = true;
				}
			}

			// The walk continues along NextDrive. The result is true if this node or anything
			// later in the chain holds the record.
			bool hitFollowDrive = getAllocatedDrive(drive.NextDrive, exists, checkedDriveIdList, ref allocatedDrive, ref delDrive);

			return (hit || hitFollowDrive);
		}

		private static bool getAllocatedDrive(Utility.LogicalAllocateDrive drive, List<Base.ContentsDetailInfo.ContentsDriveDetail> exists, ref List<Utility.PhysicalAllocateDrive> allocatedDrive)
		{
			// A hit needs an exact drive ID match and adds a physical drive built from the
			// existing row.
			Base.ContentsDetailInfo.ContentsDriveDetail hit = exists.Find(item => item.driveID == drive.driveID);
			if (null != hit)
			{
				allocatedDrive.Add(new Utility.PhysicalAllocateDrive(hit));
				return true;
			}
			return false;
		}

		private static Utility.PhysicalAllocateDrive createSourceDrive(List<Base.ContentsDetailInfo.ContentsDriveDetail> exists)
		{
			List<Base.ContentsDetailInfo.ContentsDriveDetail> srcCopyFromDrive = exists.OrderBy(item => Base.DriveAttributeExtension.Priority(item.attr)).ToList<Base.ContentsDetailInfo.ContentsDriveDetail>();

			// Returns a drive built from the first row in the given order whose FWrapLoginDrive
			// check succeeds, or null when none does.
			foreach (Base.ContentsDetailInfo.ContentsDriveDetail drive in exists)
			{
				ErrorID.BesErrorID retVerify = Utility.BesUtil.FWrapLoginDrive(new Utility.WrapperParam(drive), drive.fullPath, drive.account, drive.password, true, false);

				if (!ErrorID.BesErrorUtl.IsSuccess(retVerify))
				{
					continue;
				}

				return new Utility.PhysicalAllocateDrive(drive);
			}

			return null;
		}

		private static ErrorID.BesErrorID copyFilesToAllocate(Base.ServerSetting setting, Base.ContentsDetailInfo detail, Utility.PhysicalAllocateDrive src, List<Utility.LogicalAllocateDrive> copyDrive, bool isAbnormalData, ref List<Utility.PhysicalAllocateDrive> allocatedDrive, ref List<Base.ServerProcMemoSet> copyList, ref bool stopFlag, ref double status, out int copyCount)
		{
			// This overload drops the last destination for callers that only need the status,
			// count and allocated list.
			Utility.PhysicalAllocateDrive dstDrive;
			return copyFilesToAllocate(setting, detail, src, copyDrive, isAbnormalData, ref allocatedDrive, ref copyList, ref stopFlag, ref status, out copyCount, out dstDrive);
		}

		private static ErrorID.BesErrorID copyFilesToAllocate(Base.ServerSetting setting, Base.ContentsDetailInfo detail, Utility.PhysicalAllocateDrive src, List<Utility.LogicalAllocateDrive> copyDrive, bool isAbnormalData, ref List<Utility.PhysicalAllocateDrive> allocatedDrive, ref List<Base.ServerProcMemoSet> copyList, ref bool stopFlag, ref double status, out int copyCount, out Utility.PhysicalAllocateDrive dstDrive)
		{
			// Each target logical drive is handled in turn: pick a physical destination, skip the
			// copy if the contents already sit there, check the Data Archiver quota, create a
			// unique folder and copy the files. If an Archive or Unmanaged folder of the record
			// was found beside it, the new copy is then moved into that old folder. Every
			// destination reached is appended to allocatedDrive, and the first failure returns at
			// once.
			ErrorID.BesErrorID ret = ErrorID.BesErrorID.ErrorGenericElse;
			copyCount = 0;
			dstDrive = null;

			foreach (Utility.LogicalAllocateDrive drive in copyDrive)
			{
				string tempCopyFolder = String.Empty;
				string bookmarkOldPath = string.Empty;
				try
				{
					// Abnormal data and Deleted-attribute targets skip the free-space search, and
					// the destination is built straight from the logical drive.
					if (isAbnormalData || Base.DriveAttribute.Deleted == drive.attr)
					{
						dstDrive = new Utility.PhysicalAllocateDrive(detail.entityID, drive);
						ret = ErrorID.BesErrorID.ErrorSuccess;
					}
					else
					{
						// Check if you can add files
						ret = getAvailableDriveToAllocate(detail, drive, out dstDrive);
					}

					if (!ErrorID.BesErrorUtl.IsSuccess(ret))
					{
						return ret;
					}

					bool hitDriveInAllocatedDrive = false;

					bool archiveFlag = false;
					Base.DriveAttribute oldDriveAttr = Base.DriveAttribute.Invalid;
					string oldDriveFullPath = String.Empty;
					string oldDriveRelativePath = String.Empty;

					// If you already allocate the same folder, you do not copy
					foreach (Utility.PhysicalAllocateDrive allocated in allocatedDrive)
					{
						// Full paths are compared case-insensitively.
						if (String.Compare(dstDrive.fullPath, allocated.fullPath, true) == 0)
						{
							hitDriveInAllocatedDrive = true;
							break;
						}
					}

					// Check the existence of the drive at the copy destination
					if (!hitDriveInAllocatedDrive && String.Compare(src.fullPath, Path.Combine(dstDrive.fullPath, src.path), true) == 0)
					{
						// When the source folder equals destination root plus source relative
						// path, the contents are already in place.
						hitDriveInAllocatedDrive = true;
					}

					// The new folder is the destination root plus the source's relative path. For
					// example, root "E:\lib" and path "grp\c1" give "E:\lib\grp\c1" with parent
					// "E:\lib\grp".
					string newDriveFullPath = Path.Combine(dstDrive.fullPath, src.path);
					string newDrivePath = Directory.GetParent(newDriveFullPath).ToString();

					// Folders under that parent are matched against the record's drive rows. A
					// match with an Archive or Unmanaged row is remembered for the move-back
					// below; a match with a Library row means the contents are already stored
					// here, so the copy is skipped and the search stops.
					if (Utility.BesUtil.MSAz_DirectoryExists(new Utility.WrapperParam(dstDrive), newDrivePath))
					{
						List<string> directories = new List<string>(Utility.BesUtil.MSAz_DirectoryGetDirectories(new Utility.WrapperParam(dstDrive), newDrivePath));

						foreach (string s in directories.ToList())
						{
							if (!s.StartsWith(Path.GetDirectoryName(newDriveFullPath), StringComparison.CurrentCultureIgnoreCase))
							{
								directories.Remove(s);
							}
						}

						foreach (var oldDrive in detail.drive)
						{
							foreach (string newDriveDirectory in directories)
							{
								string pathToNewDriveDirectory = Path.Combine(newDrivePath, newDriveDirectory);
								if (String.Compare(pathToNewDriveDirectory, oldDrive.fullPath, true) == 0)
								{
									if (oldDrive.attr == Base.DriveAttribute.Archive || oldDrive.attr == Base.DriveAttribute.Unmanaged)
									{
										oldDriveAttr = oldDrive.attr;
										archiveFlag = true;
										oldDriveFullPath = pathToNewDriveDirectory;
										oldDriveRelativePath = oldDrive.path;
										break;
									}
									else if (oldDrive.attr == Base.DriveAttribute.Library)
									{
										oldDriveAttr = oldDrive.attr;
										archiveFlag = false;
										hitDriveInAllocatedDrive = true;
										break;
									}
								}
							}

							if (oldDriveAttr == Base.DriveAttribute.Library)
							{
								break;
							}
						}
					}

					if (hitDriveInAllocatedDrive)
					{
						// For a skipped copy, the relative path is recomputed against the
						// destination root before the drive is recorded.
						Utility.BesUtil.ParsePath(newDriveFullPath, dstDrive.fullPath, out dstDrive.path);
						allocatedDrive.Add(dstDrive);
						continue;
					}

					if (dstDrive.protocol == Base.Protocol.DataArchiver && dstDrive.deletetype == Base.DeletionMethod.Complete)
					{
						// For a Data Archiver with Complete deletion, a login needs a server
						// address, an account and a non-null password.
						if (string.IsNullOrEmpty(dstDrive.serveraddress) || string.IsNullOrEmpty(dstDrive.account) || dstDrive.password == null)
						{
							return ErrorID.BesErrorID.ErrorUserLoginOut;
						}

						Utility.DAMAccess.DAMLoginInfo damlogininfo = new Utility.DAMAccess.DAMLoginInfo();
						damlogininfo.Ipaddress = dstDrive.serveraddress;
						damlogininfo.AccountID = dstDrive.account;
						damlogininfo.password = dstDrive.password;
						damlogininfo.FATimeout = (dstDrive.filetimeout != null ? (Base.FileAccessTimeout)dstDrive.filetimeout.Clone() : new Base.FileAccessTimeout());

						if (!Utility.DAMAccess.DAMLogin(damlogininfo))
						{
							return ErrorID.BesErrorID.ErrorUserLoginOut;
						}

						Utility.DAMAccess.DAMVolumeInfo damvolinfo;
						string volumepath = dstDrive.fullPath;
						Utility.DAMAccess.DAMComError damError = Utility.DAMAccess.DAMGetVolumeInfo(damlogininfo, volumepath, out damvolinfo);

						// The volume lookup must give Success, SuccessOffline or SuccessNoHit; any
						// other result is reported as library full.
						if (Utility.DAMAccess.DAMComError.SuccessNoHit != damError && (Utility.DAMAccess.DAMComError.Success != damError && Utility.DAMAccess.DAMComError.SuccessOffline != damError))
						{
							return ErrorID.BesErrorID.ErrorFileLibraryFull;
						}

						Utility.BesUtil.DataArchiverParam param = new Utility.BesUtil.DataArchiverParam();

						// The deletions already used count each started group of FilesInEvent
						// registered files as one event, plus unregistered events, each times
						// UpdateOfEvent, plus the deletions done. For example, with DeleteCount
						// 100, FilesInEvent 10, UpdateOfEvent 2, 20 done, 25 registered files and
						// 1 unregistered event: 20 + (2 + 1 + 1) × 2 = 28, so 72 remain and the
						// copy proceeds.
						int remainingDeleteCount = param.DeleteCount - (damvolinfo.erase_num_done + (damvolinfo.erase_regist_files / param.FilesInEvent + ((damvolinfo.erase_regist_files % param.FilesInEvent) > 0 ? 1 : 0) + damvolinfo.erase_unregist_events) * param.UpdateOfEvent);

						if (remainingDeleteCount < param.UpdateOfEvent)
						{
							return ErrorID.BesErrorID.ErrorFileLibraryFull;
						}
					}


					// Deleted targets create no folder and copy no files.
					if (Base.DriveAttribute.Deleted != drive.attr)
					{
						// The unique folder name may differ from the planned one, so the relative
						// path is recomputed from the name actually created.
						ret = Utility.BesUtil.FWrapCreateUniqFolderName(new Utility.WrapperParam(dstDrive), newDriveFullPath, dstDrive.account, dstDrive.password, out newDriveFullPath);
						if (!ErrorID.BesErrorUtl.IsSuccess(ret))
						{
							Local.BesOutputLog.OutputBECEventLog(
								Local.BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotCopyForAllocate", src.fullPath, newDriveFullPath),
								false);
							return ret;
						}

						Utility.BesUtil.ParsePath(newDriveFullPath, dstDrive.fullPath, out dstDrive.path);
						// Files are copied from the last index down to index 0. Moving the
						// metafile or bookmark to the front therefore makes it the last file
						// copied.
						if (Base.ContentsKind.WCAMContents == detail.entity.kind)
						{
							moveTargetFileToFirst(ref detail, Base.ContentsFileKind.MetaFile);
						}
						else if (Base.ContentsKind.Mk3Contents == detail.entity.kind ||
							Base.ContentsKind.Bwc2Contents == detail.entity.kind ||
							Base.ContentsKind.Mk4Contents == detail.entity.kind ||
							Base.ContentsKind.Bwc4Contents == detail.entity.kind)
						{
							moveTargetFileToFirst(ref detail, Base.ContentsFileKind.Bookmark);
						}

						// A bookmark is rebuilt only when copying from Archive to Library for
						// non-MP4 records.
						bool copyBookmark = (Base.DriveAttribute.Archive == src.attr && Base.DriveAttribute.Library == dstDrive.attr && Base.ContentsKind.MP4Contents != detail.entity.kind);

						tempCopyFolder = Lorvolin.PRIVATRA.ICV.Utility.TempManager.GetUniqTempFolder(Lorvolin.PRIVATRA.ICV.Utility.TempManager.GetTempPath());

						for (int idx = detail.file.Count - 1; 0 <= idx; idx--)
						{
							Base.ContentsDetailInfo.ContentsFilesDetail file = detail.file[idx];
							// Copy Bookmark
							if (copyBookmark && Base.ContentsFileKind.Bookmark == file.kind)
							{
								// The original bookmark goes to the temp folder instead of the
								// destination, and its path is kept in case no new bookmark is
								// needed.
								bookmarkOldPath = Path.Combine(src.fullPath, file.fileName);
								ret = Utility.BesUtil.FWrapCopyFile(new Utility.WrapperParam(src), Path.Combine(src.fullPath, file.fileName), Path.Combine(tempCopyFolder, file.fileName), true, false, ref stopFlag, ref status);
							}
							else
							{
								ret = Utility.BesUtil.FWrapcopyContentsFile(new Utility.WrapperParam(src, dstDrive), setting, Path.Combine(src.fullPath, file.fileName), Path.Combine(newDriveFullPath, file.fileName), dstDrive, ref copyList, ref stopFlag, ref status);

								// A missing thumbnail is tolerated; only a log entry is written.
								if (file.kind == Base.ContentsFileKind.Thumbnail && ret == ErrorID.BesErrorID.ErrorFileStandby)
								{
									Local.BesOutputLog.OutputBECEventLog(
										string.Format("The thumbnail file does not exist but copy processing will continue. [{0}]", Path.Combine(src.fullPath, file.fileName)),
										false);
									ret = ErrorID.BesErrorID.ErrorSuccess;
								}
							}
							if (!ErrorID.BesErrorUtl.IsSuccess(ret))
							{
								// A source file offline in a Data Archiver queues a magazine load
								// request before the error returns.
								if (ErrorID.BesErrorID.ErrorFileinOfflineDA == ret)
								{
									DataArchiverNotifyManager.Instance.EnQueue(new MagazineLoadRequestItem(Path.Combine(src.fullPath, file.fileName), src.driveID));
								}
								return ret;
							}
							// copyCount counts copied files, and status is reset to 0 for the next
							// file.
							copyCount++;
							status = 0.0;
						}

						if (copyBookmark)
						{
							using (Base.IContentsManager contManager = Base.CreateBaseInstance.CreateContentsManager(true))
							{
								Utility.PhysicalAllocateDrive tempDrive = new Utility.PhysicalAllocateDrive(tempCopyFolder);

								string bookmarkFileName = string.Empty;
								// The bookmark is regenerated from the database into the temp
								// folder. A fresh file is copied from there. On
								// ErrorSuccessNoNeed, the original archive bookmark is copied
								// instead, under the returned name.
								ret = Utility.BookmarkCreator.CreateBookmarkFromDB(detail, src, new List<Utility.PhysicalAllocateDrive>() { tempDrive }, contManager, out bookmarkFileName);

								if (ErrorID.BesErrorUtl.IsSuccess(ret))
								{
									if (ErrorID.BesErrorID.ErrorSuccessNoNeed != ret)
									{
										double tempCopyStatus = 0.0;
										ret = Utility.BesUtil.FWrapcopyContentsFile(new Utility.WrapperParam(tempDrive, dstDrive), setting, Path.Combine(tempDrive.fullPath, bookmarkFileName), Path.Combine(newDriveFullPath, bookmarkFileName), dstDrive, ref copyList, ref stopFlag, ref tempCopyStatus);
									}
									else if (!string.IsNullOrEmpty(bookmarkOldPath))
									{
										double archiveCopyStatus = 0.0;
										ret = Utility.BesUtil.FWrapcopyContentsFile(new Utility.WrapperParam(src, dstDrive), setting, bookmarkOldPath, Path.Combine(newDriveFullPath, bookmarkFileName), dstDrive, ref copyList, ref stopFlag, ref archiveCopyStatus);
									}
								}
								if (!ErrorID.BesErrorUtl.IsSuccess(ret))
								{
									return ret;
								}
							}
						}
					}

					// The old archive folder is deleted, and after a short pause the new copy is
					// copied into its path. A failure or exception is retried once after one
					// second with one option changed; a second failure returns. The new folder is
					// then removed, and the destination takes the old relative path.
					if (archiveFlag)
					{
						Utility.PhysicalAllocateDrive allocateOlodFolderDrive = new Utility.PhysicalAllocateDrive(oldDriveFullPath);
						double moveStatus = 0.0;
						int retryCount = 0;
						List<string> notFindList = new List<string>();
						Utility.BesUtil.FWrapDeleteFolder(new Utility.WrapperParam(allocateOlodFolderDrive), oldDriveFullPath, allocateOlodFolderDrive.account, allocateOlodFolderDrive.password, true);

						try
						{
							System.Threading.Thread.Sleep(100);
							ret = Utility.BesUtil.FWrapCopyFolder(
								new Utility.WrapperParam(allocateOlodFolderDrive, allocateOlodFolderDrive),
								newDriveFullPath,
								oldDriveFullPath,
								true,
								true,
								ref stopFlag,
								true,
								ref moveStatus,
								ref retryCount,
								ref notFindList
								);
						}
						catch
						{
							ret = ErrorID.BesErrorID.ErrorFileWrite;
						}

						if (!ErrorID.BesErrorUtl.IsSuccess(ret))
						{
							System.Threading.Thread.Sleep(1000);
							ret = Utility.BesUtil.FWrapCopyFolder(new Utility.WrapperParam(allocateOlodFolderDrive, allocateOlodFolderDrive), newDriveFullPath, oldDriveFullPath, true, false, ref stopFlag, true, ref moveStatus, ref retryCount, ref notFindList);

							if (!ErrorID.BesErrorUtl.IsSuccess(ret))
							{
								return ret;
							}
						}

						Utility.BesUtil.FWrapDeleteFolder(new Utility.WrapperParam(allocateOlodFolderDrive), newDriveFullPath, allocateOlodFolderDrive.account, allocateOlodFolderDrive.password, true);
						dstDrive.path = oldDriveRelativePath;
						allocatedDrive.Add(dstDrive);
						continue;
					}

					allocatedDrive.Add(dstDrive);

				}
				catch
				{
					// Any exception during this target's work is reported as a write error.
					return ErrorID.BesErrorID.ErrorFileWrite;
				}
				finally
				{
					// The temp folder is removed after every target, whether the copy succeeded or
					// not.
					if (!string.IsNullOrEmpty(tempCopyFolder))
					{
						var tempDrive = new Utility.PhysicalAllocateDrive(tempCopyFolder);
						Utility.BesUtil.FWrapDeleteFolder(new Utility.WrapperParam(tempDrive), tempCopyFolder, tempDrive.account, tempDrive.password, true);
					}
				}
			}

			return ErrorID.BesErrorID.ErrorSuccess;
		}

		private static void moveTargetFileToFirst(ref Base.ContentsDetailInfo detail, Base.ContentsFileKind targetContentsFileKind)
		{
			// The scan runs from the end, so the last file of the given kind is moved to index 0.
			// Nothing changes when no file matches or when that file is already first.
			Base.ContentsDetailInfo.ContentsFilesDetail targetContentsFile = null;
			for (int idx = detail.file.Count - 1; 0 <= idx; idx--)
			{
				if (targetContentsFileKind == detail.file[idx].kind)
				{
					if (0 == idx)
					{
						break;
					}

					targetContentsFile = detail.file[idx];
					detail.file.RemoveAt(idx);
					detail.file.Insert(0, targetContentsFile);

					return;
				}
			}
		}

		/// <summary>
		/// Get copy destination drive
		/// </summary>
		/// <param name="detail">Original contents details</param>
		/// <param name="parentDrive">Allocatable drive information</param>
		/// <param name="availableDrive">Copy destination drive information</param>
		public static ErrorID.BesErrorID getAvailableDriveToAllocate(Base.ContentsDetailInfo detail, Utility.LogicalAllocateDrive parentDrive, out Utility.PhysicalAllocateDrive availableDrive)
		{
			// The parent drive is used when it has room for the total compressed size plus a
			// margin derived from its free space. Otherwise its valid sub drives are tried in
			// priority order, and library full is returned when none has room.
			availableDrive = null;

			ulong totalFileSize = getTotalFileSize(detail);

			UInt64 driveSize;
			UInt64 freeSpaceSize;
			UInt64 birFreeSpaceSize;
			Utility.BesUtil.FWrapGetDriveSize(new Utility.WrapperParam(parentDrive), parentDrive.fullPath, parentDrive.account, parentDrive.password, out driveSize, out freeSpaceSize, out birFreeSpaceSize);
			ulong marginBytes = (ulong)Utility.BesUtil.GetLibraryMarginBytes((long)freeSpaceSize);
			if (parentDrive.HasAvailableFreeSpace(totalFileSize, marginBytes))
			{
				availableDrive = new Utility.PhysicalAllocateDrive(detail.entityID, parentDrive);
				return ErrorID.BesErrorID.ErrorSuccess;
			}

			List<Utility.LogicalAllocateDrive> subDrives = new List<Utility.LogicalAllocateDrive>();
			subDrives.AddRange(parentDrive.SubDrives);

			// Check the life and death of the drive
			using (Base.ISettingsManager mngr = Base.CreateBaseInstance.CreateSettingsManager(true))
			{
				Base.DBErrorInfo dbError = new Base.DBErrorInfo();
				Base.DriveSearchResult drives = new Base.DriveSearchResult();

				Base.DriveSearchParam addTargetParam = new Base.DriveSearchParam();
				addTargetParam.sysID = 0;
				addTargetParam.attribute = (Base.DriveAttribute.Simple | Base.DriveAttribute.Library);

				// A failed search is only logged. drives.info then may hold no entries, and every
				// sub drive counts as invalid.
				if (!ErrorID.BesErrorUtl.IsSuccess(mngr.SearchDrive(addTargetParam, out drives, out dbError)))
				{
					Local.BesOutputLog.OutputError("Invalid drive info on Allocate");
				}

				List<Base.DriveDetailInfo> includeSubDrives = new List<Base.DriveDetailInfo>();

				if (drives.info != null)
				{
					foreach (Base.DriveDetailInfo drvInfo in drives.info)
					{
						if (drvInfo.SubDrives != null)
						{
							includeSubDrives.AddRange(drvInfo.SubDrives);
						}
					}
				}

				// A sub drive that is not listed as Valid is dropped. If the parent has just one
				// sub drive, library full is returned at once.
				foreach (Utility.LogicalAllocateDrive sub in parentDrive.SubDrives)
				{
					bool exist = false; ;
					foreach (Base.DriveDetailInfo drvInfo in includeSubDrives)
					{
						if (drvInfo.driveID == sub.driveID && drvInfo.status == Base.DriveStatus.Valid)
						{
							exist = true;
							break;
						}
					}
					if (!exist)
					{
						if (parentDrive.SubDrives.Count() == 1)
						{
							Local.BesOutputLog.OutputBECEventLog(
								Local.BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotAllocateLibraryFull", detail.entityID, parentDrive.fullPath),
								false);
							return ErrorID.BesErrorID.ErrorFileLibraryFull;
						}
						subDrives.Remove(sub);
					}
					exist = false;
				}
			}

			subDrives.Sort(new Utility.LogicalAllocateDrive.PriorityComparer());

			foreach (Utility.LogicalAllocateDrive drive in subDrives)
			{
				Utility.BesUtil.FWrapGetDriveSize(new Utility.WrapperParam(drive), drive.fullPath, drive.account, drive.password, out driveSize, out freeSpaceSize, out birFreeSpaceSize);
				marginBytes = (ulong)Utility.BesUtil.GetLibraryMarginBytes((long)freeSpaceSize);

				if (drive.HasAvailableFreeSpace(totalFileSize, marginBytes))
				{
					availableDrive = new Utility.PhysicalAllocateDrive(detail.entityID, drive);
					return ErrorID.BesErrorID.ErrorSuccess;
				}
			}

			Local.BesOutputLog.OutputBECEventLog(
				Local.BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotAllocateLibraryFull", detail.entityID, parentDrive.fullPath),
				false);
			return ErrorID.BesErrorID.ErrorFileLibraryFull;
		}

		private static ulong getTotalFileSize(Base.ContentsDetailInfo detail)
		{
			// Files without a compressed size count as zero. For example, sizes 100, none and 50
			// give 150.
			long totalFileSize = 0;
			foreach (Base.ContentsDetailInfo.ContentsFilesDetail file in detail.file)
			{
				totalFileSize += (file.compSize.HasValue ? file.compSize.Value : 0);
			}
			return (ulong)totalFileSize;
		}

		private static DateTime getUpdateDate(Utility.PhysicalAllocateDrive drive, Base.ContentsDetailInfo detail)
		{
			// The existing row's date is kept for the same drive ID; if the drive is new or has no
			// date, the current time is used.
			Base.ContentsDetailInfo.ContentsDriveDetail exists = detail.drive.Find(item => item.driveID == drive.driveID);
			if (exists == null)
			{
				return DateTime.Now;
			}

			return exists.updateDate ?? DateTime.Now;
		}

		/// <summary>
		/// Key column update list creation (anomaly data recovery)
		/// </summary>
		/// <param name="detailFiles">Contents file information</param>
		/// <returns>Key string information</returns>
		private static List<Base.ContentsChangeInfo.ContentsFileChangeInfo> updateFileKeyforAbnormalData(List<Base.ContentsDetailInfo.ContentsFilesDetail> detailFiles)
		{
			// Only files with a non-empty key not yet in parentheses get an entry, addressed by
			// the file number.
			List<Base.ContentsChangeInfo.ContentsFileChangeInfo> conInfoKeys = new List<Base.ContentsChangeInfo.ContentsFileChangeInfo>();
			foreach (var file in detailFiles)
			{
				if (!String.IsNullOrEmpty(file.key) && !IsCheckParentheses(file.key))
				{
					Base.ContentsChangeInfo.ContentsFileChangeInfo conInfoKey = new Base.ContentsChangeInfo.ContentsFileChangeInfo();
					conInfoKey.reqInfo.no = file.no;
					conInfoKey.optIndo.key = "(" + file.key + ")";
					conInfoKeys.Add(conInfoKey);
				}
			}

			return conInfoKeys;
		}

		/// <summary>
		/// Check Parentheses
		/// </summary>
		/// <param name="key">key</param>
		/// <returns>Determination result</returns>
		private static bool IsCheckParentheses(string key)
		{
			// Both ends must match. For example, "()" and "(x)" give true, while "(x" and "x)"
			// give false.
			if (key.StartsWith("(") && key.EndsWith(")"))
			{
				return true;
			}

			return false;
		}
	}
}
