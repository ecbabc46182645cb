/*
 * Before an upload, these methods decide what to do with an event that was sent in divided parts,
 * and they merge such an event into a divided-failure event already stored on the server.
 * combineDividedEvent looks at the event's bookmark files. It renames a full or divided bookmark
 * to the normal bookmark name. It switches the upload to an existing failure event found by
 * existsUnprocessedDividedFailure. Otherwise it marks the event as an upload error.
 * CombineDividedFailure searches for a failure event with status IntegrityError, locks it, moves
 * the uploaded files into its directory, registers them, updates its status and deletes the
 * uploaded event's record. integrityCheck chooses a check by contents kind. The check helpers fill
 * a shared file-size change dictionary, which is emptied whenever a check fails.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.COMMON;
using Util = Lorvolin.PRIVATRA.ICV.BES.Utility;
using Lorvolin.PRIVATRA.ICV.Utility;
using Lorvolin.PRIVATRA.ICV.FESDK;

namespace Lorvolin.PRIVATRA.ICV.BES.Local
{
    using Utility = Lorvolin.PRIVATRA.ICV.BES.Base;

    internal partial class DBContentsManager  // BERemoteClass_MngDB.ContentsListUpload.cs
    {
        /// <summary>
        /// 分割送信エラーイベントの結合
        /// </summary>
        /// <param name="detail">アップロード対象のイベントの詳細情報</param>
        /// <param name="uniqueID">アップロード対象のイベントのユニークID</param>
        /// <param name="src">アップ元</param>
        /// <param name="userID">操作したユーザのユーザID</param>
        /// <param name="sysID">分割送信エラーイベントのシステムID出力</param>
        /// <param name="entityID">分割送信エラーイベントのエンティティID出力</param>
        /// <returns>エラーID</returns>
        public static ULErrorID CombineDividedFailure(
            Utility.ContentsDetailInfo detail,
            string uniqueID,
            Utility.AddtoLibSource src,
            int userID,
            out short sysID,
            out int entityID)
        {
            // Both outputs start at -1. Every early return and every exception therefore reports
            // -1, and only the success path below replaces them with the merged event's IDs.
            sysID = -1;
            entityID = -1;

            // Each failure branch sets a specific code before it throws. The catch below only
            // logs, so that code is what the final return reports. A throw from anywhere else
            // leaves SCREX_NG.
            ULErrorID ret = ULErrorID.SCREX_NG;
            Utility.IContentsManager cont = null;
            try
            {
                // The manager is shared by the search, the lock, the unlock and the delete below,
                // and the outer finally disposes it on every path.
                cont = Utility.CreateBaseInstance.CreateContentsManager(true);

                Utility.ContentsSearchKeyResult keyResult;
                Utility.ContentsKeySearchParam searchKeyParam = new Utility.ContentsKeySearchParam();
                // The unique ID is searched wrapped in parentheses.
                // existsUnprocessedDividedFailure builds its search key the same way.
                searchKeyParam.key = "(" + uniqueID + ")";
                searchKeyParam.searchOption = Utility.ContentsKeySearchParam.ContentsKeySearchOption.Normal;
                Utility.DBErrorInfo err;
                // A failed search converts the DB error into ret and then throws, so the message
                // is logged and the converted code is returned.
                if (!cont.SearchKey(searchKeyParam, out keyResult, out err).IsSuccess())
                {
                    ret = ConvertErr.Convert(BesErrorID.ErrorDB, err);
                    throw new Exception(ConvertErr.GetErrMessage("Cannot search entity info.(search divided event)", err, false));
                }

                // With no match the method returns SCREX_NO_ENTITY without logging. The finally
                // still disposes the manager.
                if ((keyResult.contInfo == null) || (keyResult.contInfo.Count == 0))
                {
                    ret = ULErrorID.SCREX_NO_ENTITY;
                    return ret;
                }
                // Only search hits whose status is IntegrityError are tried. The first one that
                // passes every check below is merged and the method returns, so at most one
                // failure event is combined per call.
                foreach (Utility.ContentsIDInfo fitem in keyResult.contInfo)
                {
                    if (Utility.ContentsStatus.IntegrityError != fitem.status)
                    {
                        continue;
                    }

                    // lock
                    long lockID;
                    // The lock is of kind FileDelete and lasts 1800 seconds. A lock failure
                    // throws, which ends the loop and skips any remaining candidates.
                    Utility.ContentsLock cLock = Utility.ContentsLock.UseNewLock(fitem.sysID, fitem.entityID, Utility.ContentsLockKind.FileDelete, 1800, false);   //30分
                    if (!cont.LockContents(cLock, out lockID, out err).IsSuccess())
                    {
                        ret = ULErrorID.SCREX_NG;
                        throw new Exception(ConvertErr.GetErrMessage("Cannot lock contents.(divided event)", err, true));
                    }
                    // The finally releases the lock on every exit from this block: continue,
                    // return and throw alike.
                    try
                    {
                        // 'fitem.entityID'が失敗したエンティティID
                        Utility.ContentsDetailInfo dInfo = GetContentsDetailInformation(
                            fitem.sysID,
                            fitem.entityID,
                            Utility.ContentsInfoLoad.EntityListToLoad |
                            Utility.ContentsInfoLoad.Directory);
                        // Only drive[0] is used, so an event with no drive entry throws here. The
                        // root passed in is fullPath with every occurrence of path removed. For
                        // example, fullPath "D:\data\ev1" with path "ev1" gives "D:\data\". A
                        // drive that does not match moves on to the next candidate.
                        if (!DBServerSettingManager.IsMatchDrivePath(Utility.DriveAttribute.Invalid, dInfo.drive[0].driveID, dInfo.drive[0].fullPath.Replace(dInfo.drive[0].path, "")))
                        {
                            continue;
                        }

                        // The status is read again from the detail loaded after locking, because
                        // the search result at 63 was taken before the lock.
                        if (Utility.ContentsStatus.IntegrityError != dInfo.entity.status)
                        {
                            continue;
                        }

                        // 分割エラーイベントのファイルが全てアップロード対象に含まれている場合は結合しない
                        if (!dInfo.file.Exists(
                            contitem => !detail.file.Exists(
                                item => item.fileName.Equals(
                                    contitem.fileName,
                                    StringComparison.OrdinalIgnoreCase))))
                        {
                            ret = ULErrorID.SCREX_NO_ENTITY;
                            return ret;
                        }

                        // ドライブのログイン
                        if (!Util.BesUtil.FWrapLoginDrive(
                            new Util.WrapperParam(dInfo.drive[0]),
                            dInfo.drive[0].fullPath.Replace(dInfo.drive[0].path, ""),
                            dInfo.drive[0].account, dInfo.drive[0].password, true, false).IsSuccess())
                        {
                            ret = ULErrorID.SCREX_NG;
                            throw new Exception("Cannot login drive.");
                        }
                        // After a successful login, a missing event directory is reported as
                        // SCREX_NO_ENTITY rather than as an error.
                        if (!Directory.Exists(dInfo.drive[0].fullPath))
                        {
                            ret = ULErrorID.SCREX_NO_ENTITY;
                            return ret;
                        }

                        // These names come from the uploaded event. The move fills changeFileSize,
                        // which SetStatus later receives.
                        string[] fileList = detail.file.ConvertAll<string>(item => item.fileName).ToArray();
                        Dictionary<string, long> changeFileSize = new Dictionary<string, long>();

                        // 分割失敗したファイルの移動
                        if (!FWrapmoveDividedFailureFiles(
                            new Util.WrapperParam(detail.drive[0], dInfo.drive[0]),
                            detail.drive[0].fullPath,
                            dInfo.drive[0].fullPath,
                            fileList,
                            ref changeFileSize))
                        {
                            ret = ULErrorID.SCREX_WRAP_COPYFILE_NG;
                            throw new Exception("Cannot move divided failure files.");
                        }

                        // ファイル情報登録
                        if (!AddFile(
                            dInfo.sysID,
                            dInfo.entityID,
                            dInfo.drive[0].fullPath,
                            userID,
                            dInfo.file.ConvertAll<string>(item => item.fileName).ToArray(),
                            fileList,
                            null,
                            Utility.ContentsFileStatus.Complete,
                            src,
                            false).IsSuccess())
                        {
                            ret = ULErrorID.SCREX_DB_SETPARAM_NG;
                            return ret;
                        }

                        // The title is built from the union of uploaded and existing names, with
                        // duplicates removed ignoring case and the first spelling kept. For
                        // example, {"a.xml","B.dat"} plus {"b.dat","c.dat"} gives
                        // {"a.xml","B.dat","c.dat"}.
                        List<string> filelist = new List<string>(fileList);
                        filelist.AddRange(dInfo.file.ConvertAll<string>((item => { return item.fileName; })));
                        filelist = filelist.Distinct(StringComparer.OrdinalIgnoreCase).ToList<string>();

                        // ステータス更新
                        SetStatus(dInfo.sysID,
                            dInfo.entityID,
                            userID,
                            Utility.ContentsStatus.IntegrityError,
                            Utility.ContentsFileStatus.Nothing,
                            false/*onlyAdminAttribute*/,
                            null, null,
                            getAv3FailureTitle(filelist.ToArray(), uniqueID),
                            changeFileSize);

                        // After the merge, the uploaded event's own record is deleted through the
                        // same manager. A failure returns SCREX_DB_SETPARAM_NG.
                        if (!DeleteContents(cont, detail.sysID, detail.entityID))
                        {
                            ret = ULErrorID.SCREX_DB_SETPARAM_NG;
                            return ret;
                        }

                        // This is the only place the outputs receive real IDs.
                        sysID = dInfo.sysID;
                        entityID = dInfo.entityID;

                        // The log line records both the uploaded entity and the entity it was
                        // merged into.
                        BesOutputLog.OutputUploadEventLog(BesOutputLog.StringFormat(
                            "<RES>BERemoteClass_MngDB.ContentsListUpload.CombineDividedFailureEvents",
                            GetEntityIDString(detail.entityID), GetEntityIDString(dInfo.entityID)), true);

                        return ULErrorID.SCREX_SUCCESS;
                    }
                    finally
                    {
                        // The unlock uses the lockID returned by LockContents at 73.
                        Utility.ContentsUnlock cUnlock = new Utility.ContentsUnlock();
                        cUnlock.lockID = lockID;
                        cont.UnlockContents(cUnlock, out err);
                    }
                }

                // This is reached when no hit has status IntegrityError, or when each one was
                // skipped by the drive check or the status recheck.
                return ULErrorID.SCREX_NO_ENTITY;
            }
            catch (Exception ex)
            {
                // Exceptions are swallowed here after logging the message together with the
                // uploaded entity ID.
                BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList(
                    BesOutputLog.StringFormat("<RES>BERemoteClass_MngDB.ContentsListUpload.Exception", GetEntityIDString(detail.entityID)),
                    ex.Message), false);
            }
            finally
            {
                if (cont != null)
                {
                    // The manager is disposed here on every path, including the returns inside the
                    // loop.
                    cont.Dispose();
                    cont = null;
                }
            }
            // This is reached only through the catch, so it returns the code set before the throw.
            return ret;
        }

        /// <summary>
        /// 分割送信エラーイベントの結合
        /// </summary>
        /// <param name="fileList">[in/out]アップ対象のファイル一覧</param>
        /// <param name="sizeList">各ファイルのサイズリスト（pworkはnull）</param>
        /// <param name="newUniqueID">[in/out]ユニークIDがnull(またはEmpty)時は分割送信時に共通のユニークIDを使用する</param>
        /// <param name="onlyUpload">[out]追加ファイルのアップロードのみ行うか</param>
        /// <returns>エラーID</returns>
        private ULErrorID combineDividedEvent(
            ref string[] fileList,
            ref long[] sizeList,
            ref string newUniqueID,
            ref bool onlyUpload)
        {
            // Exceptions are logged by the catch below and not rethrown. A throw that did not set
            // ret returns SCREX_NG.
            ULErrorID ret = ULErrorID.SCREX_NG;
            try
            {
                // フルブックマークファイルまたは分割ブックマークファイルは分割ブックマークファイルが先に存在する
                Utility.ContentsDetailInfo detail = this.getContentsDetailInformation(Utility.ContentsInfoLoad.Files);
                detail.file.Find(item => (Utility.ContentsFileKind.MetaFile == item.kind) && !string.IsNullOrEmpty(item.key));
                // The bookmark suffix matches here are case-sensitive. Find returns the first
                // matching file, or null.
                Utility.ContentsDetailInfo.ContentsFilesDetail dividedBookmark = detail.file.Find(
                    item => (Utility.ContentsFileKind.Bookmark == item.kind) &&
                        (item.fileName.EndsWith(FILE_EXTENTION_DIVIDED_BOOKMARK) ||
                          item.fileName.EndsWith(FILE_EXTENTION_DIVIDED_BOOKMARK + FILE_EXTENTION_UPLOADING)));
                // The full bookmark is found the same way, with the uploading suffix also
                // accepted.
                Utility.ContentsDetailInfo.ContentsFilesDetail fullBookmark = detail.file.Find(
                    item => (Utility.ContentsFileKind.Bookmark == item.kind) &&
                    (item.fileName.EndsWith(FILE_EXTENTION_FULL_BOOKMARK) ||
                        item.fileName.EndsWith(FILE_EXTENTION_FULL_BOOKMARK + FILE_EXTENTION_UPLOADING)));
                bool existsDividedBookmarkFile = (null == dividedBookmark) ? false : true;
                bool existsFullBookmarkFile = (null == fullBookmark) ? false : true;
                // An event with neither bookmark is not a divided send. It returns success and
                // leaves every ref argument unchanged.
                if (!existsDividedBookmarkFile && !existsFullBookmarkFile)
                {
                    return ULErrorID.SCREX_SUCCESS;   // 分割送信ではない場合はそのままにしておく
                }

                // A full bookmark is converted only when a divided bookmark is also present or
                // every file it lists is complete on disk. Otherwise control falls through to the
                // failure-event lookup below.
                if (existsFullBookmarkFile)
                {
                    // 分割ブックマークファイルが存在する場合、または全てのファイルが揃っている場合は通常のブックマークファイルに変更する。
                    if (existsDividedBookmarkFile ||
                        existsAllFilesInFullBookmarkFile(detail, fullBookmark.fileName))
                    {
                        // 拡張子を.x_2から.xmlに変更する
                        string destBookmark = fullBookmark.fileName.Replace(FILE_EXTENTION_FULL_BOOKMARK, FILE_EXTENTION_NORMAL_BOOKMARK);
                        // The rename happens in this event's save directory. Replace swaps every
                        // occurrence of the full-bookmark suffix in the name.
                        string ngReason = string.Empty;
                        if (!DirFileUtil.RenameFile(
                            Path.Combine(this.GetSavePath(), fullBookmark.fileName),
                            Path.Combine(this.GetSavePath(), destBookmark),
                            out ngReason))
                        {
                            ret = ULErrorID.SCREX_WRAP_COPYFILE_NG;
                            throw new Exception("Failed to rename.(.x_2->.xml) ngReason=" + ngReason);
                        }

                        // DBを更新
                        ULErrorID err = setFileInfo(fullBookmark.no, destBookmark, null);
                        // The refs are updated only after the DB update succeeds. fileList and
                        // sizeList are rebuilt from all of this event's files, with a null
                        // compSize counted as 0. The new unique ID is computed from the names with
                        // the uploading suffix removed.
                        if (err.IsSuccess())
                        {
                            // update parameter
                            fullBookmark.fileName = destBookmark;
                            fileList = detail.file.ConvertAll<string>(item => item.fileName).ToArray();
                            sizeList = detail.file.ConvertAll<long>(item => item.compSize.GetValueOrDefault()).ToArray();
                            newUniqueID = EventUtility.GetEventUniqueID(detail.file.ConvertAll<string>(item => RemoveUploadingExtention(item.fileName)).ToArray(), sizeList);
                        }
                        // The DB result is returned even on failure, with the file already
                        // renamed. onlyUpload is not touched on this path.
                        return err;
                    }
                }

                // 同一イベントの既にサーバにアップロードされた分割失敗エラーイベントのユニークIDを作成
                string failureUniqueID = this.getEventIDBaseString(fileList);
                // The base string's character at index 23 is replaced by "r" and the result is
                // wrapped in brackets. For example, "0123456789abcdefghijklmnop" becomes
                // "[0123456789abcdefghijklmrop]". A base shorter than 24 characters makes
                // Substring throw, which the catch turns into SCREX_NG.
                failureUniqueID = "[" + failureUniqueID.Substring(0, 23) + "r" + failureUniqueID.Substring(24) + "]";
                // A search error inside this call throws, and the catch below handles it.
                if (this.existsUnprocessedDividedFailure(failureUniqueID))
                {
                    // 分割失敗エラーイベントに追加ファイルのみアップロードする
                    onlyUpload = true;
                    // The upload is redirected to the failure event's ID, so only the added files
                    // are sent to it. onlyUpload stays true even if the rename below fails.
                    newUniqueID = failureUniqueID;
                    // The divided bookmark is preferred. The suffix chosen here always matches the
                    // bookmark picked on the next line.
                    string srcExtention = (null != dividedBookmark) ? FILE_EXTENTION_DIVIDED_BOOKMARK : FILE_EXTENTION_FULL_BOOKMARK;
                    Utility.ContentsDetailInfo.ContentsFilesDetail bookmark = dividedBookmark ?? fullBookmark;

                    // Replace changes every occurrence of the chosen suffix in the file name.
                    string destBookmark = bookmark.fileName.Replace(srcExtention, FILE_EXTENTION_NORMAL_BOOKMARK);
                    string ngReason = string.Empty;
                    if (!DirFileUtil.RenameFile(
                        Path.Combine(this.GetSavePath(), bookmark.fileName),
                        Path.Combine(this.GetSavePath(), destBookmark),
                        out ngReason))
                    {
                        ret = ULErrorID.SCREX_WRAP_COPYFILE_NG;
                        throw new Exception(string.Format("Failed to rename.({0}->.xml) ngReason={1}", srcExtention, ngReason));
                    }
                    // The result of the DB update becomes the method's result.
                    return this.setFileInfo(bookmark.no, destBookmark, null);
                }

                // 同じ送信エラーのイベントが他に無ければ送信エラーに設定し、アップロードは行わない
                this.SetStatus(Utility.ContentsStatus.UploadError, Utility.ContentsFileStatus.Nothing);
                ret = ULErrorID.SCREX_UPLOAD_ERROR;
            }
            catch (Exception ex)
            {
                // The log line identifies this entity, and ret keeps whatever was set before the
                // throw.
                BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList(
                    BesOutputLog.StringFormat("<RES>BERemoteClass_MngDB.ContentsListUpload.Exception", this.GetEntityIDString()),
                    ex.Message), false);
            }
            return ret;
        }

        /// <summary>
        /// 全てのファイルがブックマークファイルに存在する（対象は復元用と破損チェック用のみで十分）
        /// </summary>
        /// <param name="detail">エンティティ詳細情報</param>
        /// <param name="fullBookmarkFileName">FullBookmarkファイル名</param>
        private bool existsAllFilesInFullBookmarkFile(Utility.ContentsDetailInfo detail, string fullBookmarkFileName)
        {
            List<FileRecInfo> fbKindList;
            // If the full bookmark cannot be parsed, the answer is false, so the bookmark is left
            // unconverted.
            if (!ICV_XML_Parser.GetFileListFromBookmark(Path.Combine(GetSavePath(), fullBookmarkFileName), out fbKindList))
            {
                return false;
            }
            // Only meta entries of the bookmark are checked, and other entries are ignored. An
            // empty list yields true.
            foreach (FileRecInfo fbKindItem in fbKindList)
            {
                if (fbKindItem.IsMeta)
                {
                    // A meta file matches by its exact name or by that name plus the uploading
                    // suffix, compared case-sensitively.
                    Utility.ContentsDetailInfo.ContentsFilesDetail metaFile = detail.file.Find(item =>
                        (Utility.ContentsFileKind.MetaFile == item.kind) &&
                        (item.fileName.Equals(fbKindItem.FileName) || item.fileName.Equals(fbKindItem.FileName + FILE_EXTENTION_UPLOADING)));
                    // The meta file must be registered, in Complete status and present in the save
                    // directory. Any one missing gives false.
                    if (null == metaFile || (Utility.ContentsFileStatus.Complete != metaFile.status) ||
                        !File.Exists(Path.Combine(GetSavePath(), metaFile.fileName)))
                    {
                        // なぜか有るはずのメタファイルが無い？。
                        return false;
                    }
                    // メタファイルを開く
                    List<FileRecInfo> fmMmList;
                    // A meta file that cannot be parsed also gives false.
                    if (!ICV_XML_Parser.GetFileListFromMeta(Path.Combine(GetSavePath(), metaFile.fileName), out fmMmList))
                    {
                        return false;
                    }
                    // フルブックマークファイル内のデータ情報の存在チェック
                    foreach (FileRecInfo av3file in fmMmList)
                    {
                        // ファイルリストがファイルリストの中にあるかチェック
                        Utility.ContentsDetailInfo.ContentsFilesDetail file = detail.file.Find(item => Utility.ContentsFileKind.AvFile == item.kind &&
                            (item.fileName.Equals(av3file.FileName) || item.fileName.Equals(av3file.FileName + FILE_EXTENTION_UPLOADING)));
                        // Each AV file listed in the meta file must be registered as AvFile,
                        // Complete and on disk. The first one that is not ends the check with
                        // false.
                        if (null == file || (Utility.ContentsFileStatus.Complete != file.status) ||
                            !File.Exists(Path.Combine(GetSavePath(), file.fileName)))
                        {
                            return false;
                        }
                    }
                }
            }
            // This is reached only when every meta entry and every AV file it lists passed.
            return true;
        }

        /// <summary>
        /// 未処理（同時失敗を含む）の分割ブックマークファイルを持つ分割エラーイベントが残っているかチェック
        /// </summary>
        /// <param name="failureUniqueID">エラーイベントのユニークID</param>
        /// <returns>存在するか</returns>
        private bool existsUnprocessedDividedFailure(string failureUniqueID)
        {
            Utility.ContentsSearchKeyResult keyResult;
            // The manager is disposed as soon as the search finishes. Only the copied-out
            // keyResult is examined afterwards.
            using (Utility.IContentsManager cont = Utility.CreateBaseInstance.CreateContentsManager(true))
            {
                Utility.ContentsKeySearchParam searchKeyParam = new Utility.ContentsKeySearchParam();
                // The search key is the ID wrapped in parentheses, the same form
                // CombineDividedFailure uses.
                searchKeyParam.key = "(" + failureUniqueID + ")";
                searchKeyParam.searchOption = Utility.ContentsKeySearchParam.ContentsKeySearchOption.Normal;
                Utility.DBErrorInfo err;
                // A search failure throws, and the caller's catch handles it instead of treating
                // it as no match.
                if (!cont.SearchKey(searchKeyParam, out keyResult, out err).IsSuccess())
                {
                    throw new Exception(ConvertErr.GetErrMessage("Cannot search entity info.(search divided failure event)", err, false));
                }
            }
            // A null or empty result means no failure event exists.
            if ((keyResult.contInfo != null) && (0 < keyResult.contInfo.Count))
            {
                foreach (Utility.ContentsIDInfo fitem in keyResult.contInfo)
                {
                    // The first hit with status IntegrityError is enough. Hits with any other
                    // status are ignored.
                    if (Utility.ContentsStatus.IntegrityError == fitem.status)
                    {
                        return true;
                    }
                }
            }
            // This covers no hits, or hits whose status is never IntegrityError.
            return false;
        }

        /// <summary>
        /// 変更前の分割失敗エラーイベントの分割ブックマークファイルを削除
        /// </summary>
        /// <param name="fileList">アップロード対象ファイル一覧</param>
        /// <param name="changeFileSizeList">[out]変更するファイルサイズ</param>
        /// <returns>成功したか</returns>
        private bool deleteDividedBookmarkFile(
            string[] fileList,
            ref Dictionary<string, long> changeFileSizeList)
        {
            // The first name ending in the divided-bookmark suffix, with or without the uploading
            // suffix, is taken, compared ignoring case.
            string fileItem = fileList.FirstOrDefault<string>(item =>
                item.EndsWith(FILE_EXTENTION_DIVIDED_BOOKMARK, StringComparison.OrdinalIgnoreCase) ||
                item.EndsWith(FILE_EXTENTION_DIVIDED_BOOKMARK + FILE_EXTENTION_UPLOADING, StringComparison.OrdinalIgnoreCase));
            // The deleted file is the list name with the uploading suffix and any directory
            // removed, joined to the save path.
            if (!string.IsNullOrEmpty(fileItem))
            {
                // 送信エラーが以前の分割失敗ファイルのものと一致するので以前の分割失敗エラーイベントの分割ブックマークファイルを削除する
                if (!DirFileUtil.DeleteFile(Path.Combine(GetSavePath(), Path.GetFileName(RemoveUploadingExtention(fileItem)))))
                {
                    // A failed delete stops at once, and any earlier deletion in this call stays
                    // done.
                    return false;
                }
                // The size -1 is recorded under the name as listed, including the uploading
                // suffix. Dictionary.Add throws if that key is already present.
                changeFileSizeList.Add(Path.GetFileName(fileItem), -1);
            }
            // The full bookmark is handled the same way, so when both are listed, both are
            // deleted.
            fileItem = fileList.FirstOrDefault<string>(item =>
                item.EndsWith(FILE_EXTENTION_FULL_BOOKMARK, StringComparison.OrdinalIgnoreCase) ||
                item.EndsWith(FILE_EXTENTION_FULL_BOOKMARK + FILE_EXTENTION_UPLOADING, StringComparison.OrdinalIgnoreCase));
            if (!string.IsNullOrEmpty(fileItem))
            {
                if (!DirFileUtil.DeleteFile(Path.Combine(GetSavePath(), Path.GetFileName(RemoveUploadingExtention(fileItem)))))
                {
                    return false;
                }
                // The full bookmark's entry is also keyed by its listed name.
                changeFileSizeList.Add(Path.GetFileName(fileItem), -1);
            }

            // This also returns true when neither bookmark appears in the list.
            return true;
        }

        /// <summary>
        /// 完全性チェック
        /// </summary>
        /// <param name="checker">完全性チェッカインターフェイスのインスタンス</param>
        /// <param name="contentsKind">コンテンツの種類</param>
        /// <param name="fileList">ファイル一覧</param>
        /// <param name="sizeList">ファイルサイズ一覧</param>
        /// <param name="isUploading">アップロード中か</param>
        /// <param name="uniqueID">ユニークID：存在する場合は変更しない</param>
        /// <param name="dummyUniqueID">代わりのユニークID：uniqueIDとnewUniqueIDが無い場合に設定する</param>
        /// <param name="newUniqueID">存在しなかったユニークIDを設定する</param>
        /// <param name="changeFileSizeList">[out]変更が必要なファイルサイズリスト</param>
        /// <param name="errIC">[out]完全性チェック結果</param>
        /// <param name="ret">[out]エラー時のアップロード終了時のエラーID</param>
        /// <param name="bookmarkFileName">[out]使用したブックマークファイル名</param>
        private void integrityCheck(
            Utility.IIntegrityChecker checker,
            Utility.ContentsKind contentsKind,
            string[] fileList,
            long[] sizeList,
            bool isUploading,
            string uniqueID,
            string dummyUniqueID,            
            ref string newUniqueID,
            ref Dictionary<string, long> changeFileSizeList,
            ref ULErrorID errIC,
            ref ULErrorID ret,
            out string bookmarkFileName)
        {
            // Only the Av3 branch reports a bookmark name, so every other path leaves it empty.
            bookmarkFileName = string.Empty;

            // Kinds not listed in these branches leave errIC as the caller passed it. Only the AV
            // branch rewrites newUniqueID, and it resets it to null unless a tail ID is found.
            if (Utility.ContentsKind.WCAMContents == contentsKind)
            {
                // WCAM contents are checked against a title built from the file list, with this
                // entity's save path.
                errIC = IntegrityCheck(
                    checker,
                    this.entityID,
                    this.GetSavePath(),
                    fileList,
                    GetWcamTitle(fileList),
                    isUploading);
            }
            else if (Utility.ContentsKindExtension.IsAv3EventContents(contentsKind))
            {
                // Av3 event contents also return the bookmark file they used.
                errIC = IntegrityCheckAndSizeCheckForAv3(
                    checker,
                    contentsKind,
                    fileList, sizeList,
                    ref changeFileSizeList,
                    out bookmarkFileName);
            }
            else if (Utility.ContentsKind.AVContents == contentsKind)
            {
                // チェック用の改ざん検知ファイルが存在するかチェックし、あれば、xmlファイルサイズをチェック
                errIC = IntegrityCheckAndFileSizeCheck(
                    checker,
                    uniqueID,
                    sizeList,
                    out newUniqueID,
                    ref changeFileSizeList,
                    ref ret);
            }
            else if (Utility.ContentsKind.FixedSecurityContents == contentsKind)
            {
                // チェック用の改ざん検知ファイルが存在するかチェックし、あれば、データファイルとxmlファイルサイズをチェック
                errIC = IntegrityCheckAndSizeCheckForNonAV(
                    checker,
                    fileList, sizeList,
                    ref changeFileSizeList,
                    true);
            }
            else if (Utility.ContentsKind.ElseContents == contentsKind)
            {
                // チェック用の改ざん検知ファイルが存在するかチェックし、あれば、データファイルとxmlファイルサイズをチェック
                errIC = IntegrityCheckAndSizeCheckForNonAV(
                    checker,
                    fileList, sizeList,
                    ref changeFileSizeList,
                    false);
            }

            // ユニークIDが見つからないのでアップデータが処理できない、誘導認識できないイベントである可能性がある
            if (string.IsNullOrEmpty(uniqueID) && string.IsNullOrEmpty(newUniqueID) && !string.IsNullOrEmpty(dummyUniqueID))
            {
                // The dummy ID is used only when neither the given ID nor a newly found one
                // exists. For example, an AV event with no uniqueID and no tail ends up with
                // dummyUniqueID.
                newUniqueID = dummyUniqueID;
            }
        }

        /// <summary>
        /// 整合性チェック、既存のＡＶファイルのファイルサイズチェックもかねる
        /// </summary>
        /// <param name="checker">完全性チェッカインターフェイスのインスタンス</param>
        /// <param name="uniqueID">ユニークID：存在する場合は変更しない</param>
        /// <param name="sizeList">:rworkのファイルサイズリスト（pworkはnull）</param>
        /// <param name="newUniqueID">変更後のユニークID入力する初期値はnullでなければならない</param>
        /// <param name="changeFileSizeList">ファイルサイズを変更するときに追加する</param>
        /// <param name="ret">出力するエラー</param>
        private ULErrorID IntegrityCheckAndFileSizeCheck(
            Utility.IIntegrityChecker checker,
            string uniqueID,
            long[] sizeList,
            out string newUniqueID,
            ref Dictionary<string, long> changeFileSizeList,
            ref ULErrorID ret)
        {
            string sFile, xFile, mFile, key;
            // If the files cannot be located, ret is set and an exception is thrown, which this
            // method does not catch.
            if (!this.SearchFiles(out sFile, out mFile, out xFile, out key))
            {
                ret = ULErrorID.SCREX_NG;
                throw new Exception("Cannot get the contents information.");
            }

            // Without an sFile, the result is success with newUniqueID left null and no sizes
            // recorded.
            ULErrorID errIC = ULErrorID.SCREX_SUCCESS;
            // newUniqueID is cleared first, so a failed check never reports an ID.
            newUniqueID = null;
            if (!string.IsNullOrEmpty(sFile))
            {
                // 整合性チェック結果
                BesErrorID bErrIC;
                string tail;
                long checkfsize;
                // The check returns the tail ID and the expected file size used below.
                errIC = Integritycheck(
                    checker,
                    Utility.AddtoLibCheck.AllExFileSize,
                    this.sysID, 
                    this.entityID, 
                    sFile, 
                    xFile, 
                    mFile,
                    true, 
                    FILE_EXTENTION_UPLOADING, 
                    out tail, 
                    out checkfsize, 
                    out bErrIC);
                // Only sizeList[0] is compared, so the list needs at least one element. For
                // example, a registered size of 1000 against an expected size of 1000 passes on to
                // checkAvFileSize.
                if (errIC.IsSuccess())
                {
                    // ファイルの想定ファイルサイズが登録されたファイルサイズと異なる場合
                    if (sizeList[0] != checkfsize)
                    {
                        // On a size mismatch newUniqueID stays null and no size change is
                        // recorded.
                        errIC = ULErrorID.SCREX_FILESIZE_NG;
                    }
                    else
                    {
                        bool hasf2duSize;
                        // The result of checkAvFileSize replaces errIC. The tail ID below is still
                        // taken whatever that result is.
                        errIC = this.checkAvFileSize(sFile, sizeList[0], out hasf2duSize);
                        if (hasf2duSize)
                        {
                            // The key is the file name without its directory. Add throws if the
                            // name is already in the dictionary.
                            changeFileSizeList.Add(Path.GetFileName(sFile), sizeList[0]);
                        }

                        // 誘導認識用のユニークIDが見つからなかったので見つかったユニークIDで一致させる
                        if (string.IsNullOrEmpty(uniqueID) && !string.IsNullOrEmpty(tail))
                        {
                            // ユニークIDが見つからないのでアップデータが処理できない、誘導認識できないイベントになる
                            newUniqueID = tail;
                        }
                    }
                }
            }
            // The tail ID is reported only when the caller had no unique ID and the sizes matched.
            return errIC;
        }

        /// <summary>
        /// AV3ＳＤＫに対応する完全性チェックとサイズチェック
        /// </summary>
        /// <param name="checker">完全性チェッカインターフェイスのインスタンス</param>
        /// <param name="cKind">コンテンツの種類</param>
        /// <param name="fileList">アップ対象のファイル一覧（ブックマークファイルは不正の場合できないものが含まれるので渡さない）</param>
        /// <param name="sizeList">rworkのファイルサイズリスト（pworkはnull）</param>
        /// <param name="changeFileSizeList">サイズ変更が必要なファイルリストの出力</param>
        /// <param name="aBookmarkFileName">使用したブックマークファイル名の出力</param>
        private ULErrorID IntegrityCheckAndSizeCheckForAv3(
            Utility.IIntegrityChecker checker,
            Utility.ContentsKind cKind,
            string[] fileList,
            long[] sizeList,
            ref Dictionary<string, long> changeFileSizeList,
            out string aBookmarkFileName)
        {
            string[] destFileList = null;
            long[] destSizeList;
            string[] uploadFileList = null;
            string bookmarkFileName = null;
            string err = null;
            // The bookmark name is output only on the normal path at the end. The early returns
            // and throws leave it empty.
            aBookmarkFileName = string.Empty;

            // アップ対象のファイル一覧を検索キー取得用と検索キーファイルチェック用に分離する
            // ここでファイルの存在チェックも行う
            if (!this.parseFileList(fileList, sizeList, this.GetSavePath(), out destFileList, out uploadFileList, out bookmarkFileName, out destSizeList, out err))
            {
                // The exception is not caught here, so it reaches the caller.
                throw new Exception("parseFileList() No MetaFile");
            }

            // 整合性チェック
            ULErrorID errIC = ULErrorID.SCREX_SUCCESS;
            // When parseFileList reports a message in err while returning true, the check is
            // skipped and success is returned with no sizes recorded.
            if (err != null)
            {
                return errIC;
            }

            BesErrorID berrIC;
            long[] tailSizeList;
            // tailSizeList is read by the same index as destFileList and destSizeList in the loop
            // below.
            errIC = Integritycheck(
                checker, cKind, true,
                this.sysID, this.entityID, destFileList, uploadFileList, bookmarkFileName,
                true, FILE_EXTENTION_UPLOADING, out tailSizeList, out berrIC);

            // Each pass can overwrite errIC. A failure at one index stops the loop at the next
            // pass. For example, with three files and a mismatch at index 1, the loop breaks at
            // i=2 with SCREX_FILESIZE_NG.
            for (int i = 0; i < destFileList.Length; ++i)
            {
                if (!errIC.IsSuccess())
                {
                    break;
                }

                // The size from parseFileList is compared with the size the checker derived for
                // the same file.
                if (destSizeList[i] != tailSizeList[i])
                {
                    errIC = ULErrorID.SCREX_FILESIZE_NG;
                }
                else
                {
                    bool hasf2duSize;
                    errIC = this.checkAvFileSize(destFileList[i], destSizeList[i], out hasf2duSize);
                    if (hasf2duSize)
                    {
                        // Add throws if two listed files share a file name.
                        changeFileSizeList.Add(Path.GetFileName(destFileList[i]), destSizeList[i]);
                    }
                }
            }

            if (!errIC.IsSuccess())
            {
                // Any failure empties every recorded change, so callers get a complete list or an
                // empty one.
                changeFileSizeList.Clear();
            }

            // On success this is the bookmark file parseFileList picked.
            aBookmarkFileName = bookmarkFileName;
            return errIC;
        }

        /// <summary>
        /// 他社ＳＤＫ等に対応した整合性チェック
        /// </summary>
        /// <param name="checker">完全性チェッカインターフェイスのインスタンス</param>
        /// <param name="fileList">アップ対象のファイル一覧（ブックマークファイルは不正の場合できないものが含まれるので渡さない）</param>
        /// <param name="sizeList">rworkのファイルサイズリスト（pworkはnull）</param>
        /// <param name="changeFileSizeList">サイズ変更が必要なファイルリストの出力</param>
        /// <param name="isFixedSecurity">FixedSecurityコンテンツか</param>
        private ULErrorID IntegrityCheckAndSizeCheckForNonAV(
            Utility.IIntegrityChecker checker,
            string[] fileList,
            long[] sizeList,
            ref Dictionary<string, long> changeFileSizeList,
            bool isFixedSecurity)
        {
            string[] destFileList = null;
            long[] destSizeList;
            string bookmarkFileName = null;

            // アップ対象のファイル一覧を検索キー取得用と検索キーファイルチェック用に分離する
            // ここでファイルの存在チェックも行う
            this.parseFileList(fileList, sizeList, this.GetSavePath(), out destFileList, out bookmarkFileName, out destSizeList);

            // Only contents that are not FixedSecurity need hash information in their bookmark.
            if (!isFixedSecurity)
            {
                string ipsec, hmac;
                // ブックマークファイルを開く
                ICV_XML_Parser.GetOtherHashInfoFromBookmark(bookmarkFileName, out ipsec, out hmac);
                if (null == ipsec)
                {
                    // A bookmark without the ipsec value returns SCREX_NO_ENTITY before any check
                    // runs, with no sizes recorded.
                    return ULErrorID.SCREX_NO_ENTITY;
                }
            }

            BesErrorID tempErrIC;
            long[] tailSizeList;
            // The isFixedSecurity flag is passed through to the checker overload.
            ULErrorID errIC =
                Integritycheck(checker, true,
                    this.sysID, this.entityID, destFileList, bookmarkFileName,
                    true, FILE_EXTENTION_UPLOADING, out tailSizeList, out tempErrIC, isFixedSecurity);
            // The loop follows the same rules as the Av3 loop: errIC is overwritten per file and
            // the loop stops at the pass after the first failure.
            for (int i = 0; i < destFileList.Length; ++i)
            {
                if (!errIC.IsSuccess())
                {
                    break;
                }

                // The registered size is compared with the checker's size for the same index.
                if (destSizeList[i] != tailSizeList[i])
                {
                    errIC = ULErrorID.SCREX_FILESIZE_NG;
                }
                else
                {
                    bool hasf2duSize;
                    errIC = this.checkAvFileSize(destFileList[i], destSizeList[i], out hasf2duSize);
                    if (hasf2duSize)
                    {
                        // The key is the file name without its directory, and Add throws on a
                        // duplicate.
                        changeFileSizeList.Add(Path.GetFileName(destFileList[i]), destSizeList[i]);
                    }
                }
            }

            if (!errIC.IsSuccess())
            {
                // A failure discards all recorded size changes.
                changeFileSizeList.Clear();
            }
            // The result is success, SCREX_FILESIZE_NG, the checker's error or the result of
            // checkAvFileSize.
            return errIC;
        }
    }
}
