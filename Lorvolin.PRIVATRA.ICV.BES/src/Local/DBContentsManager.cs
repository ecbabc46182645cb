/*
 * Finishes uploads of contents files into the local contents database. FinishUploadFile records
 * one arriving file, FinishUploadList closes a whole upload, and StopUploadList aborts one. For
 * divided events, bookmark files are renamed to a divided or full bookmark extension depending on
 * whether they carry GPS data. An unregistered failure upload can be merged into an earlier
 * incomplete entity found by a LIKE search on its unique ID, with its files copied into that
 * entity's folder. During that merge, existsDividedEvent reassigns the shared entityID and
 * savePath fields and calls InputUploading under a lock on uploadingTable; the finally blocks
 * later release the same-file key and call FinishUploading.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Security;
using System.Security.Principal;
using Lorvolin.PRIVATRA.ICV.BES.Utility;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using ULErr = Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID.ULErrorID;
using Lorvolin.PRIVATRA.ICV.COMMON;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using Lorvolin.PRIVATRA.ICV.EventPathLib;
using static Lorvolin.PRIVATRA.ICV.COMMON.ICV_XML_Parser;
using Lorvolin.PRIVATRA.ICV.Utility;
using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;


namespace Lorvolin.PRIVATRA.ICV.BES.Local
{
    internal partial class DBContentsManager
    {
		//checks event data or not
		#region  Bookmark event data file rename

        public ULErr FinishUploadFile(string file,
                    string uniqueID, long compsize,
                    ContentsFileStatus status,
                    AddtoLibSrc src,
		            bool onlyUpload, bool divided)
        {
			// Unregistered contents have no DB row to update, and a file without a unique ID is
			// only recorded once it reports Complete; both cases return success without touching
			// the database.
			if (!IsRegistered() || (string.IsNullOrEmpty(uniqueID) && ContentsFileStatus.Complete != status))
            {
                return ULErr.OK;
            }

            try
            {
				// The row is matched by bare file name ignoring case; a row with an empty key
				// matches any uniqueID, otherwise its key must equal uniqueID exactly.
				ContentsDetailInfo detail = getContentsDetailInformation(ContentsInfoLoad.RowIDInfo | ContentsInfoLoad.FileInfo);

                ContentsDetailInfo.ContentsFilesDetail fileDetail = detail.file.Find(
                    delegate(ContentsDetailInfo.ContentsFilesDetail item)
                    {
                        return item.fileName.Equals(Path.GetFileName(file), StringComparison.OrdinalIgnoreCase) &&
                               (string.IsNullOrEmpty(item.key) || uniqueID == item.key);
                    });

				ContentsDetailInfo.ContentsFilesDetail renameFileDetail = null;
				ContentsFileKind orginfilekind = ContentsFileKind.Nothing;
				// An entity and file that are both already Complete need no change, so a repeated
				// completion call does nothing.
				if (IsComplete(detail.entity.status) && fileDetail != null && IsComplete(fileDetail.status))
                {
                    return ULErr.OK;
                }

                // For divided uploads the bookmark is renamed before the DB update, so the stored
                // name carries the divided or full bookmark extension; checkFullBookmarkAndRename
                // may replace file, fileDetail and orginfilekind.
                if (divided
                        && Lorvolin.PRIVATRA.ICV.EventPathLib.EventFileInfo.IsEventBookmarkFile(RemoveUploadingExtention(file)))
                {
                    checkFullBookmarkAndRename(detail, ref fileDetail, ref renameFileDetail, ref orginfilekind, ref file);
                }

                // With no matching row, the file is added and AddFile is given the current row
                // names; orginfilekind is Bookmark only when a rename happened, otherwise Nothing.
                if (null == fileDetail)
                {
                    //Information not up
					string[] fileList =  detail.file.ConvertAll(delegate(ContentsDetailInfo.ContentsFilesDetail item)
                    {
                        return item.fileName;
                    }).ToArray();
					return AddFile(fileList, file, null, detail.entity.kind, orginfilekind, status, ConvertSource(src), true);
                }

                //let's update fileinfo
                if (renameFileDetail != null)
                {
                	// After a rename, both the old-name row and a row already holding the new name
                	// can exist; the new-name row is removed so only one row refers to the renamed
                	// file. A failed delete stops before the remaining row is updated.
                	ULErr err = deleteFileInfo(renameFileDetail.no);
                    if (!ULErrorUtl.IsSuccess(err))
                    {
                        return err;
                    }
                }

				// Only the bare file name is written, so any directory part of file never reaches
				// the DB; compsize is passed through as given.
				return setFileInfo(fileDetail.no, Path.GetFileName(file), null, status, compsize);
            }
            catch (Exception ex)
            {
				// Every exception, including a failed bookmark rename, is logged to the upload
				// event log and reported as ErrorDB.
				string[] messages = new string[]{
                    BesOutputLog.StringFormat(BESMessage.Instance.GetMessage("BERemoteClass_MngDB.ContentsListUpload.Exception"),
                    GetEntityIDString()), ex.Message};
				
                BesOutputLog.OutputUploadEventLog(
                    BesOutputLog.StringList(messages), false);

                return ULErr.ErrorDB;
            }
        }

		/// <summary>
		/// Parses the uploaded bookmark in the save folder; an empty GPS result selects the divided
		/// bookmark extension and any GPS value selects the full one. The renamed file keeps the
		/// uploading suffix, so name.xml plus the suffix becomes name, the chosen extension, then
		/// the suffix. A leftover file with the target name is deleted first so the rename cannot
		/// collide. A failed rename throws, so FinishUploadFile logs it and returns ErrorDB. On
		/// return, file holds the new name and filekind is Bookmark.
		/// </summary>
		private void checkFullBookmarkAndRename(ContentsDetailInfo detail, ref ContentsDetailInfo.ContentsFilesDetail fileDetail, ref ContentsDetailInfo.ContentsFilesDetail renameFileDetail,
												ref ContentsFileKind filekind, ref string file)
		{
			//Bookmarkfileexists?
			string outGps;
			List<string> bookmarkList;
			ICV_XML_Parser.GetHashInfoFromBookmark(Path.Combine(GetSavePath(), Path.GetFileName(file)),
					true, false, true, out outGps, out bookmarkList);

			string extention = string.IsNullOrEmpty(outGps)
							 ? FILE_EXTENTION_DIVIDED_BOOKMARK
							 : FILE_EXTENTION_FULL_BOOKMARK;

			string renameFile = Path.ChangeExtension(RemoveUploadingExtention(file), extention)
							  + FILE_EXTENTION_UPLOADING;
			DirFileUtil.DeleteFile(Path.Combine(GetSavePath(), Path.GetFileName(renameFile)));
			string ngReason = string.Empty;
			if (!DirFileUtil.RenameFile(Path.Combine(GetSavePath(), Path.GetFileName(file)),
					Path.Combine(GetSavePath(), Path.GetFileName(renameFile)), out ngReason))
			{
				throw new Exception(string.Format("Failed to rename.(.xml->{0}) ngReason={1}",
						extention, ngReason));
			}

			// Looks for a DB row already using the new name; if the old name had no row, that row
			// is adopted as fileDetail so the update targets it instead of adding a second row.
			renameFileDetail = detail.file.Find(
				delegate(ContentsDetailInfo.ContentsFilesDetail item)
				{
					return item.fileName.Equals(Path.GetFileName(renameFile), StringComparison.OrdinalIgnoreCase);
				});
			if (fileDetail == null && renameFileDetail != null)
			{

				fileDetail = renameFileDetail;
				renameFileDetail = null;
			}

			file = renameFile;
            filekind = ContentsFileKind.Bookmark;
		}
		#endregion

        /// <summary>
        /// Unregistered uploads only have a temporary folder, which is deleted; registered ones get
        /// UploadError on the entity and its files. Error is returned only when an exception was
        /// caught, because the try block returns on both other paths. The finally block runs on
        /// every path, releasing the same-file key for registered contents and calling
        /// FinishUploading on the save path.
        /// </summary>
        public ULErr StopUploadList()
        {
            try
            {
                if (!IsRegistered())
                {
                    //delete temporary file
                    DirFileUtil.DeleteDirectory(SavePath);
                    return ULErr.OK;
                }

                return this.SetStatus(ContentsStatus.UploadError, ContentsFileStatus.UploadError);
            }
            catch (Exception ex)
            {
				string[] messages = new string[]{
                        BesOutputLog.StringFormat(
                            BESMessage.Instance.GetMessage("BERemoteClass_MngDB.ContentsListUpload.Exception"),
                            GetEntityIDString()), ex.Message};
                BesOutputLog.OutputUploadEventLog(
                    BesOutputLog.StringList(messages), false);
            }
            finally
            {
                if (IsRegistered())
                {
                    bool isSameFileProccess;
                    string rtnMessage;
                    CleanupSameFileKey(entityID, out isSameFileProccess, out rtnMessage);
                }

                FinishUploading(GetSavePath());
            }
            return ULErr.Error;
        }

		/// <summary>
		/// errIC carries the integrity result separately from the returned code. When aRetryCtrl is
		/// positive and the check reports AntiVirusError, the contents are left in Upload status.
		/// In that case production registration and FinishUploading are skipped, leaving them to a
		/// later retry.
		/// </summary>
		public ULErr FinishUploadList(HardwareInfo? info,
		        string[] fileList, string uniqueID, string dummyUniqueID,
		        long[] sizeList, AddtoLibSrc src,
		        bool onlyUpload, bool divided,
		        IIntegrityChecker checker,
		        out ULErr errIC, int aRetryCtrl)
        {
            errIC = ULErr.OK;

            // err starts as ErrorDB so that a throw before any step sets it still reports failure
            // in the catch and finally blocks.
            ULErr err = ULErr.ErrorDB;
            bool bRetry = false;

            try
            {
                bool isUploading = CheckContentsUploading(fileList);
                ContentsKind contentsKind = GetContentsKind(fileList, isUploading);

                string newUniqueID = null;
                Dictionary<string, long> changeFileSizeList = new Dictionary<string, long>(StringComparer.OrdinalIgnoreCase);

                if (!IsRegistered())
                {
                    // Creates the DB entity and file rows, possibly merging into an earlier
                    // failure event; this may also fill newUniqueID and size changes.
                    err = finishUploadListForUnregistered(contentsKind, fileList, onlyUpload, divided,
                            isUploading, src, ref uniqueID, ref dummyUniqueID, ref newUniqueID, ref changeFileSizeList);
                    if (!ULErrorUtl.IsSuccess(err))
                    {
                        return err;
                    }
                }

                if (!onlyUpload)
                {
                    if (divided)
                    {
                        //Do combination examination of a division event after AddFile2Lib & UploadProcComplete
                        err = combineDividedEvent(ref fileList, ref sizeList, ref newUniqueID, ref onlyUpload);
                        // Discontinuous is copied into errIC so the caller sees it, and any result
                        // other than OK ends the upload before the integrity check.
                        if (ULErr.Discontinuous == err)
                        {
                            errIC = ULErr.Discontinuous;
                        }
                        if (ULErr.OK != err)
                        {
                            return err;
                        }
                        // combineDividedEvent may switch the upload to onlyUpload; the background
                        // hash creation is then aborted because no integrity check follows.
                        if (onlyUpload && checker != null)
                        {
                            checker.AbortAsyncHashCreate();
                        }
                    }
                }

				string bookmarkInfo = string.Empty;
				if (!onlyUpload)
				{
					// integrityCheck fills errIC, may overwrite err and newUniqueID, adds size
					// changes and returns the bookmark path in bookmarkInfo; for onlyUpload it is
					// skipped and bookmarkInfo stays empty.
					integrityCheck(checker, contentsKind, fileList, sizeList, isUploading,
							uniqueID, dummyUniqueID, ref newUniqueID, ref changeFileSizeList,
							ref errIC, ref err, out bookmarkInfo);
				}

                if (!onlyUpload && ULErrorUtl.IsSuccess(errIC)
						&& !string.IsNullOrEmpty(bookmarkInfo)
                        && (ContentsKind.Mk4Contents == contentsKind ||
                            ContentsKind.Mk3Contents == contentsKind ||
                            ContentsKind.Bwc2Contents == contentsKind ||
                            ContentsKind.Bwc4Contents == contentsKind))
                {
                    //Repair event period
                    long duration = 0;
					// RepairBookmark returns the repaired event duration. It is stored under the
					// bookmark's name in changeFileSizeList, but only when that exact file name,
					// compared case-sensitively, is among the uploaded files.
					if (Lorvolin.PRIVATRA.ICV.BES.Extend.ServiceForBEC.RepairBookmark(entityID, bookmarkInfo, out duration))
                    {
                        string bookmarkInfoName = Path.GetFileName(bookmarkInfo);
                        for (int i = 0; i < fileList.Length; i++)
                        {
                            if (Path.GetFileName(fileList[i]) == bookmarkInfoName)
                            {
                                changeFileSizeList.Add(bookmarkInfoName, duration);
                                break;
                            }
                        }
                    }
                }

                //"par" remove
                string ngReason = string.Empty;
                // A failed suffix removal throws so the catch logs it; err keeps the failure code
                // returned here.
                err = renameUploadingFiles(true, ref fileList, ref sizeList, out ngReason);
                if (!ULErrorUtl.IsSuccess(err))
                {
                    throw new Exception("Failed to rename.(remove .par) ngReason=" + ngReason);
                }
	            // A retry is only requested when retries remain and the integrity result is
	            // AntiVirusError.
	            if(aRetryCtrl > 0 && errIC == ULErr.AntiVirusError)
	            {
	                bRetry = true;
	            }

                // For sources other than MP4SVC, Av3 event contents with onlyUpload get Upload, a
                // successful check without onlyUpload gets UploadIntChk, and anything else gets
                // UploadError.
                ContentsStatus status;
                // MP4SVC uploads get UploadIntChk whatever errIC holds, and the retry override
                // below does not apply to them.
                if (info.HasValue && info.HasValue && info.Value.type == "MP4SVC")
				{
					status = ContentsStatus.UploadIntChk;
				}
				else
				{
                    //Processing Separated for Uploaded Contents from EventDB
                    status = (ContentsKindExtension.IsAv3EventContents(contentsKind) && onlyUpload) ? ContentsStatus.Upload :
                             (ULErrorUtl.IsSuccess(errIC) && !onlyUpload) ? ContentsStatus.UploadIntChk : ContentsStatus.UploadError;
					// A pending anti-virus retry overrides the table and sets Upload.
					if (bRetry == true)
					{
						status = ContentsStatus.Upload;
					}
				}
                String bookmarkTitle = null;
                if (ContentsKind.Mk3Contents == contentsKind ||
                    ContentsKind.MP4Contents == contentsKind)
                {
                    // A title is only set when newUniqueID exists: failure uploads derive it from
                    // the ID through getAv3FailureTitle, normal uploads from the files through
                    // GetAv3Title.
                    bookmarkTitle = (!string.IsNullOrEmpty(newUniqueID)) ?
                                    (onlyUpload) ? getAv3FailureTitle(fileList, newUniqueID) : GetAv3Title(fileList)
                                    : null;

                    // deleteDividedBookmarkFile may also adjust changeFileSizeList. Par is set
                    // before throwing, and the catch only replaces err when it still counts as
                    // success.
                    if (!deleteDividedBookmarkFile(fileList, ref changeFileSizeList))
                    {
                        err = ULErr.Par;
                        throw new Exception("Fail to delete av3 bookmark file.");
                    }
                }

                if (info.HasValue)
                {
                    if (info.Value.type == "BWCImportService"
                            || info.Value.type == "BWCUploadService"
                            || info.Value.type == "BWC")
                    {
                        // BWC sources update the entity's log before the status is written; a
                        // failure aborts through the catch.
                        err = UpdateLog(entityID);
                        if (!ULErrorUtl.IsSuccess(err))
                        {
                            throw new Exception("Cannot update log info.");
                        }
                    }
                }

                // Writes the chosen entity status together with newUniqueID, the bookmark title
                // and all collected size and duration changes in one call; its result becomes the
                // returned code.
                err = SetStatus(status, ContentsFileStatus.Nothing,
                    true, // no product integrate check 
                    newUniqueID, null,
                    bookmarkTitle, changeFileSizeList);
            }
            catch (Exception ex)
            {
				string[] messages = new string[]{
                        BesOutputLog.StringFormat(
                            BESMessage.Instance.GetMessage("BERemoteClass_MngDB.ContentsListUpload.Exception"),
                            GetEntityIDString()), ex.Message};
                BesOutputLog.OutputUploadEventLog(
                    BesOutputLog.StringList(messages), false);
                // A failure code already set by the failing step is kept; only a still-successful
                // err is turned into ErrorDB.
                if (ULErrorUtl.IsSuccess(err))
                {
                    err = ULErr.ErrorDB;
                }
            }
            finally
            {
                bool isSameFileProccess = false;
                if (IsRegistered())
                {
                    // For registered contents the async hash is aborted on every exit path,
                    // including success.
                    if (checker != null)
                    {
                        checker.AbortAsyncHashCreate();
                    }
                    string rtnMessage = string.Empty;
                    // bRetry is passed to the cleanup; a cleanup failure turns even a successful
                    // upload into ErrorDB.
                    if (!CleanupSameFileKey(entityID, out isSameFileProccess, out rtnMessage, bRetry))
                    {
                        err = ULErr.ErrorDB;
                    }
                }

                // Production registration runs only for a successful, non-Discontinuous upload
                // that is not a same-file duplicate and not awaiting an anti-virus retry.
                if (ULErrorUtl.IsSuccess(err) && ULErr.Discontinuous != err && !isSameFileProccess)
                {
                    if (bRetry == false)
                    {
                        //regist Production
                        RegistProcToAddXMLData(sysID, entityID, userID);
                    }
                }
                else if (!ULErrorUtl.IsSuccess(err))
                {
                    // On failure, renameUploadingFiles is called with false, the opposite flag of
                    // the earlier call that removed the uploading suffix.
                    string ngReason = string.Empty;
                    renameUploadingFiles(false, out ngReason);
                }
                // FinishUploading on the save path is skipped while an anti-virus retry is
                // pending.
                if (bRetry == false)
                {
                    FinishUploading(GetSavePath());
                }
            }
            return err;
        }

        #region FinishUploadList Helper

        /// <summary>
        /// Registers contents that were uploaded before they had a DB entity. A failure upload
        /// (onlyUpload and divided) is first merged into an earlier incomplete divided event. If
        /// the contents still do not count as registered, a new entity is created from the save
        /// path with a derived bookmark title, and every file in fileList is added as Complete.
        /// When they count as registered after the merge, the merge's result is returned unchanged.
        /// </summary>
        private ULErr finishUploadListForUnregistered(ContentsKind contentsKind,
                string[] fileList, bool onlyUpload, bool divided, bool isUploading,
                AddtoLibSrc src, ref string uniqueID, ref string dummyUniqueID, ref string newUniqueID,
                ref Dictionary<string, long> changeFileSizeList)
        {
            ULErr err = ULErr.ErrorDB;
            // When no unique ID was given, the dummy ID is promoted to uniqueID and cleared; an
            // empty result is then normalized to null.
            if (string.IsNullOrEmpty(uniqueID) && !string.IsNullOrEmpty(dummyUniqueID))
            {
                uniqueID = dummyUniqueID;
                dummyUniqueID = null;
            }
            uniqueID = string.IsNullOrEmpty(uniqueID) ? null : uniqueID;

            if (onlyUpload)
            {
                if (divided)
                {
                    err = combineDividedFailure(fileList, isUploading, uniqueID, ref newUniqueID, src, ref changeFileSizeList);
                    if (!ULErrorUtl.IsSuccess(err))
                    {
                        return err;
                    }
                }
            }

            // Checked again because combineDividedFailure, through existsDividedEvent, can
            // reassign entityID and savePath to an existing event.
            if (!IsRegistered())
            {
                int sysID;
                string savePath;
                // SplitPath derives sysID and the stored path from the full save path for InitDB.
                DBServerSettingManager.SplitPath(GetSavePath(), out sysID, out savePath);
                string bookmarkTitle = null;
                try
                {
            	    // Only WCAM and Av3 event contents get a title here; other kinds are created
            	    // with a null title.
            	    if (ContentsKind.WCAMContents == contentsKind)
            	    {
            		    bookmarkTitle = GetWcamTitle(fileList);
            	    }
						else if (ContentsKindExtension.IsAv3EventContents(contentsKind))
						{
							bookmarkTitle = getAv3FailureTitle(fileList, uniqueID);
						}
                } catch {
                    //newContentsDate, playTime, GPS purse failure, just to be null
                    bookmarkTitle = null;
                }
                err = InitDB(sysID, savePath, contentsKind, null, ContentsFileKind.Nothing, uniqueID, null, bookmarkTitle, ConvertSource(src));
                if (!ULErrorUtl.IsSuccess(err))
                {
                    return err;
                }
                // No existing file names are passed because the entity was just created;
                // isUploading is passed through as computed from fileList.
                err = AddFile(null, fileList, uniqueID, ContentsFileStatus.Complete, ConvertSource(src), isUploading);
                return err;
            }
            return err;
        }

        /// <summary>
        /// Builds a title from a failure unique ID by dropping its first and last characters, then
        /// appends the count of video files when there is more than one. Example: ID "xABCDx" with
        /// files ending .mp4, .av3.par and .mp4 gives "ABCD(3)"; with one such file it gives
        /// "ABCD". Null or empty IDs, and IDs of two characters or fewer, give null.
        /// </summary>
        private static string getAv3FailureTitle(string[] fileList, string uniqueID)
        {
            if (string.IsNullOrEmpty(uniqueID) || 2 >= uniqueID.Length)
            {
                return null;
            }
            string eventTitle = uniqueID.Substring(1, uniqueID.Length - 2);
            int fileCnt = fileList.Where(delegate(string item)
					{
						return item.EndsWith(".av3", StringComparison.OrdinalIgnoreCase)
							|| item.EndsWith(".av3.par", StringComparison.OrdinalIgnoreCase)
							|| item.EndsWith(".av#", StringComparison.OrdinalIgnoreCase)
							|| item.EndsWith(".av#.par", StringComparison.OrdinalIgnoreCase)
							|| item.EndsWith(".mp4", StringComparison.OrdinalIgnoreCase)
							|| item.EndsWith(".mp4.par", StringComparison.OrdinalIgnoreCase)
							|| item.EndsWith(".mp#", StringComparison.OrdinalIgnoreCase)
							|| item.EndsWith(".mp#.par", StringComparison.OrdinalIgnoreCase);
                    }).ToArray().Length;
            if ( 1 < fileCnt)
            {
                eventTitle += string.Format("({0})", fileCnt);
            }
            return eventTitle;
        }

        /// <summary>
        /// Merges a failure upload into an earlier incomplete divided event found by
        /// existsDividedEvent. After logging in to that event's drive, its divided bookmark, or
        /// failing that its full bookmark, is renamed back to the normal bookmark extension on disk
        /// and in the DB. The uploaded files are then copied from the temporary folder into the
        /// event's folder and added as Complete rows. On success newUniqueID takes uniqueID.
        /// </summary>
        private ULErr combineDividedFailure(string[] fileList, bool isUploading,
                string uniqueID, ref string newUniqueID, AddtoLibSrc src,
                ref Dictionary<string, long> changeFileSizeList)
        {
            ULErr err = ULErr.ErrorDB;
            string failureSavePath = null;
            try
            {
                ContentsDetailInfo detail;
                if (!existsDividedEvent(uniqueID, out failureSavePath, out detail, ref err))
                {
                    // No usable event was found, or the first candidate was already uploading;
                    // errors thrown inside the search reach the catch with the err it set.
                    return ULErr.ERR_OTHERS;
                }

                // Credentials come from the found event's first drive; GetSavePath() is evaluated
                // here after existsDividedEvent reassigned savePath.
                if (!BesErrorUtl.IsSuccess(BesUtil.FWrapLoginDrive(new WrapperParam(detail.drive[0]),
                        GetSavePath(), detail.drive[0].account, detail.drive[0].password, true, false)))
                {
                    err = ULErr.ErrorDB;
                    throw new Exception("Cannot login drive.");
                }

                //Rename of bookmark file
                ContentsDetailInfo.ContentsFilesDetail divided = detail.file.Find(delegate(ContentsDetailInfo.ContentsFilesDetail item)
                    {
                        return ContentsFileKind.Bookmark == item.kind
						    && (item.fileName.EndsWith(FILE_EXTENTION_DIVIDED_BOOKMARK) ||
						        item.fileName.EndsWith(FILE_EXTENTION_DIVIDED_BOOKMARK + FILE_EXTENTION_UPLOADING));
                    });
                ContentsDetailInfo.ContentsFilesDetail full = detail.file.Find(delegate(ContentsDetailInfo.ContentsFilesDetail item)
                    {
                        return ContentsFileKind.Bookmark == item.kind
						    && (item.fileName.EndsWith(FILE_EXTENTION_FULL_BOOKMARK) ||
						        item.fileName.EndsWith(FILE_EXTENTION_FULL_BOOKMARK + FILE_EXTENTION_UPLOADING));
                    });
                // A divided bookmark takes precedence over a full one, and only the matching
                // extension is replaced, so any uploading suffix on the name is kept.
                string extention = (null != divided) ? FILE_EXTENTION_DIVIDED_BOOKMARK : FILE_EXTENTION_FULL_BOOKMARK;
                ContentsDetailInfo.ContentsFilesDetail bookmarkFileInfo = (null != divided) ? divided : full;
                if (null != bookmarkFileInfo)
                {
                    string renameFile = bookmarkFileInfo.fileName.Replace(extention, FILE_EXTENTION_NORMAL_BOOKMARK);
                    string ngReason = string.Empty;
                    if (!DirFileUtil.RenameFile(Path.Combine(GetSavePath(), bookmarkFileInfo.fileName),
                            Path.Combine(GetSavePath(), renameFile), out ngReason))
                    {
                        err = ULErr.Par;
                        throw new Exception(string.Format("Failed to rename.({0}->.xml) ngReason={1}",
                                extention, ngReason));
                    }
                    // If the DB update fails, the disk rename is undone so the file and row names
                    // stay in step, and the merge stops with Error.
                    if (!ULErrorUtl.IsSuccess(setFileInfo(bookmarkFileInfo.no, renameFile, null, null, null)))
                    {
                        DirFileUtil.RenameFile(Path.Combine(GetSavePath(), renameFile),
                                Path.Combine(GetSavePath(), bookmarkFileInfo.fileName), out ngReason);
                        return ULErr.Error;
                    }
                    // The in-memory row is updated too, because these names are passed to AddFile
                    // below as the existing file list.
                    bookmarkFileInfo.fileName = renameFile;
                }


                //let's move the files
                bool moved = FWrapmoveDividedFailureFiles(new WrapperParam(detail.drive[0]),
                        failureSavePath, GetSavePath(), fileList, ref changeFileSizeList);
                // Files come from failureSavePath, the upload's own folder, and go into the
                // event's folder; a failed copy sets Par and throws.
                if (!moved)
                {
                    err = ULErr.Par;
                    throw new Exception("Cannot move divided failure files.");
                }

				//let's update fileinfo
                if (!ULErrorUtl.IsSuccess(this.AddFile(detail.file.ConvertAll<string>(
				delegate(ContentsDetailInfo.ContentsFilesDetail item)
                    {
                        return item.fileName;
                    }).ToArray(), fileList, null, ContentsFileStatus.Complete, ConvertSource(src), isUploading)))
                {
                    return ULErr.Error;
                }
                // Set only after every step succeeded, so a failed merge leaves newUniqueID
                // unchanged.
                newUniqueID = uniqueID;

                BesOutputLog.OutputUploadEventLog(BesOutputLog.StringFormat(
                        BESMessage.Instance.GetMessage("BERemoteClass_MngDB.ContentsListUpload.CombineDividedFailureEvents"),
                        "null", GetEntityIDString()), true);
                return ULErr.OK;
            }
            catch (Exception ex)
            {
                string[] messages = new string[]{
                        BesOutputLog.StringFormat(
                            BESMessage.Instance.GetMessage("BERemoteClass_MngDB.ContentsListUpload.Exception"),
                            GetEntityIDString()), ex.Message};
                BesOutputLog.OutputUploadEventLog(
                    BesOutputLog.StringList(messages), false);
                // err holds the code set before the throw, such as ErrorDB, Par or the converted
                // search error.
                return err;
            }
            finally
            {
                //A clean-up if it fails,
                //the absence of failure uploading event records will remain
                if (!string.IsNullOrEmpty(failureSavePath))
                {
                    // Runs on success and failure; the temporary folder is deleted and
                    // FinishUploading is called for it.
                    DirFileUtil.DeleteDirectory(failureSavePath);
                    FinishUploading(failureSavePath);
                }
            }
        }
        #region combineDividedFailure Helper

        //Within a network, search for a division event that matches uniqueID
        private bool existsDividedEvent(string failueUniqueID, out string failureSavePath,
                out ContentsDetailInfo detail, ref ULErr err)
        {
            // Searches for an incomplete divided event whose key resembles the failure ID. The
            // LIKE key drops the first character, keeps characters 1 to 23 and 25 of the ID, puts
            // 'e' at position 24 and matches any tail, so the ID needs at least 26 characters or
            // Substring throws. On a match, failureSavePath receives the current save path,
            // entityID and savePath switch to the event, and InputUploading is called.
            failureSavePath = null;
            detail = null;

            ContentsSearchKeyResult result;
            using (IContentsManager conMg = CreateBaseInstance.CreateContentsManager(true))
            {
                ContentsKeySearchParam keySearchParam = new ContentsKeySearchParam();

                keySearchParam.key = failueUniqueID.Substring(1, 23) + "e" + failueUniqueID.Substring(25, 1) + "%";
                keySearchParam.searchOption = ContentsKeySearchParam.ContentsKeySearchOption.SearchLike;

                DBErrorInfo info;
                if (!BesErrorUtl.IsSuccess(conMg.SearchKey(keySearchParam, out result, out info)))
                {
                    // The DB error is converted into err for the caller before throwing; the
                    // exception reaches combineDividedFailure's catch.
                    err = ConvertErr.Convert(BesErrorID.ErrorDB, info);
                    throw new Exception(ConvertErr.GetErrMessage("Cannot search entity info.(search divided event)", info, false));
                }
            }

            if (result.contInfo == null || result.contInfo.Count == 0)
            {
                return false;
            }

            foreach (ContentsIDInfo idInfo in result.contInfo)
            {
                // Only incomplete events whose drive path matches the ContentsInBox drive setting
                // are candidates.
                if (!IsComplete(idInfo.status))
                {
                    //let's get the save destination of the event
                    detail = GetContentsDetailInformation(idInfo.sysID, idInfo.entityID,
                            ContentsInfoLoad.RowIDInfo | ContentsInfoLoad.FileInfo | ContentsInfoLoad.DriveInfo);
                    if (DBServerSettingManager.IsMatchDrivePath(DriveAttribute.ContentsInBox, detail.drive[0].driveID,
                            detail.drive[0].fullPath.Replace(detail.drive[0].path, "")))
                    {
                        // The uploadingTable check and the InputUploading call happen under one
                        // lock on that table.
                        lock (uploadingTable)
                        {
                            if (!uploadingTable.ContainsKey(detail.drive[0].fullPath))
                            {
                                //judge whether a divided event
                                if (!detail.file.Exists(delegate(ContentsDetailInfo.ContentsFilesDetail item)
                                {
                                    return ContentsFileKind.Bookmark == item.kind;
                                }))
                                {
                                    // An entity without any bookmark row is not treated as a
                                    // divided event, and the search moves on to the next result.
                                    continue;
                                }

                                // GetSavePath() is read before entityID and savePath are
                                // reassigned and again after them, for InputUploading.
                                failureSavePath = GetSavePath();
                                entityID = detail.entityID;
                                savePath = detail.drive[0].fullPath;
                                InputUploading(GetSavePath());
                                return true;
                            }
                            // If the first matching folder is already uploading, the search stops
                            // with false rather than trying later results.
                            return false;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Same copy as FWrapmoveDividedFailureFiles, with a null wrapper parameter.
        /// </summary>
        private static bool moveDividedFailureFiles(string srcSavePath,	string dstSavePath, string[] fileList,
                ref Dictionary<string, long> changeFileSizeList)
        {
            return FWrapmoveDividedFailureFiles(null, srcSavePath, dstSavePath, fileList, ref changeFileSizeList);
        }

        #endregion

        /// <summary>
        /// Copies each file by name from srcSavePath to dstSavePath. An existing destination is
        /// replaced only when it is not larger than the upload, and a differing size is recorded.
        /// Example: a server file of 100 bytes and an upload of 150 is replaced and records 150,
        /// while a server file of 200 and an upload of 150 keeps the server copy. The first failed
        /// copy returns false, possibly after earlier files were already copied.
        /// </summary>
        private static bool FWrapmoveDividedFailureFiles(WrapperParam wparam,
                string srcSavePath, string dstSavePath, string[] fileList,
                ref Dictionary<string, long> changeFileSizeList)
        {
            // cancel and percent are shared by every copy in the loop.
            bool cancel = false;
            double percent = 0.0;
            foreach (string file in fileList)
            {
                string uploadingPath = Path.Combine(srcSavePath, Path.GetFileName(file));
                string dstPath = Path.Combine(dstSavePath, Path.GetFileName(file));
                if (File.Exists(dstPath))
                {
                    long uploadingSize = new FileInfo(uploadingPath).Length;
                    long serverSize = new FileInfo(dstPath).Length;
                    if (serverSize <= uploadingSize)
                    {
                        DirFileUtil.DeleteFile(dstPath);
                        if (!BesErrorUtl.IsSuccess(BesUtil.FWrapCopyFile(wparam, uploadingPath, dstPath, true, true,
                                ref cancel, ref percent)))
                        {
                            return false;
                        }
                        if (serverSize != uploadingSize)
                        {
                            // Dictionary.Add throws if the name already has an entry; keys from
                            // FinishUploadList compare ignoring case.
                            changeFileSizeList.Add(Path.GetFileName(dstPath), uploadingSize);
                        }
                    }
                }
                else if (!BesErrorUtl.IsSuccess(BesUtil.FWrapCopyFile(wparam, uploadingPath, dstPath, true, true,
                        ref cancel, ref percent)))
                {
                    return false;
                }
            }
            return true;
        }
        #endregion

    }//partial class DBContentsManager
}//namespace
