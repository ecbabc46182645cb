/*
 * Checks and prepares content files for download, and records added content information while the
 * content is locked. The download checks fill in missing drive credentials from the content's
 * drive records (updateAccount), log in to the folder holding the source file, and then test that
 * the file exists. They report failure through the shared ContentsEventArgs, not through a return
 * value. For merge downloads, createBookmarkFile loads any existing bookmark XML, gathers
 * user-input bookmarks of the other selected entities through getBookmarkDataForAVV and
 * mergeBookmarkClassify, and writes a temporary bookmark file when it has something to merge.
 * AddVideoInfo locks the entity, keeps the lock refreshed on a thread, applies case-file changes
 * and the new information, then restores files, releases any lock taken and builds the reply in
 * its finally block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.BES.Utility;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using System.Net;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    /// <summary>
    /// BES拡張サーバクラスです
    /// </summary>
    internal partial class ServiceForBEC : BesDisposable, IServiceForBEC
    {
        /// <summary>
        /// ダウンロードコンテンツの存在チェックを行います
        /// </summary>
        /// <param name="vManager">BES基本サーバのコンテンツマネージャー</param>
        /// <param name="pID">メッセージプロトコルID</param>
        /// <param name="param">コンテンツファイル取得用パラメータ</param>
        /// <param name="args">ダウンロードイベントメソッドの戻り値</param>
        protected void checkDownloadFile(ref IContentsManager vManager, ProcID pID, ref ContentsDownLoadFile param, ref ContentsEventArgs args)
        {
            #region パスアカウント不足分付与
            // Credentials are looked up only when both account and password are empty. If either
            // one is set, the values already in param are used as they are.
            if (string.IsNullOrEmpty(param.pathAccount) && string.IsNullOrEmpty(param.pathPassword))
            {
                // Only drive records are requested, because updateAccount needs nothing else from
                // the detail.
                ContentsGetInfomation vReq = new ContentsGetInfomation();
                vReq.sysID = param.sysID;
                vReq.entityID = param.entityID;
                vReq.load = ContentsInfoLoad.AllDrive;

                ContentsDetailInfo detail;
                DBErrorInfo vErrInfo;
                if (!BesErrorUtl.IsSuccess(vManager.GetContentsInformation(vReq, out detail, out vErrInfo)))
                {
                    // A failed lookup throws instead of setting args, so the caller has to catch
                    // it.
                    throw new Exception(Local.ConvertErr.GetErrMessage("Cannot get contents info.", vErrInfo, false));
                }

                // If no drive path is a prefix of srcFileName, param stays unchanged and the login
                // below runs with empty credentials.
                updateAccount(detail, ref param);
            }
            #endregion

            // Logs in to the folder that holds the source file, using whatever credentials param
            // now carries.
            if (!BesErrorUtl.IsSuccess(BesUtil.FWrapLoginDrive(new WrapperParam(param), Path.GetDirectoryName(param.srcFileName),
                param.pathAccount, param.pathPassword, param.decPassword, false)))
            {
                // An error ID set by an earlier step is kept. ContentsNoExistFile is used only
                // when none is set yet (value 0).
                args.ErrorErrID = (args.ErrorErrID != 0) ? args.ErrorErrID : DBErrorID.ContentsNoExistFile;
                args.IsSuccess = false;
                // The failure is written to the log here; the caller sees it only through
                // args.IsSuccess and args.ErrorErrID.
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.NoFilePath", param.srcFileName, pID), false);
                return;
            }

            // Existence is tested only after the login succeeds. When the file exists, args keeps
            // its earlier state.
            if (!BesUtil.MSAz_FileExists(new WrapperParam(param), param.srcFileName))
            {
                // The access-rule log for the missing path is written before the failure is
                // reported as NotFindFile.
                PermitChk.OutLog_AccessRules(param.srcFileName, null);
                args.ErrorErrID = DBErrorID.NotFindFile;
                args.IsSuccess = false;
            }
        }

        /// <summary>
        /// ダウンロードファイルの検索条件用XMLを作成する必要がある場合は、そのファイルを作成します
        /// </summary>
        /// <param name="vManager">BES基本サーバのコンテンツマネージャー</param>
        /// <param name="pID">メッセージプロトコルID</param>
        /// <param name="param">コンテンツファイル取得用パラメータ</param>
        /// <param name="args">ダウンロードイベントメソッドの戻り値</param>
        /// <param name="entityIDList">選択したentityIDのリスト</param>
        /// <param name="becAddress">BEC側のIPAddress</param>
        /// <param name="besClient">送信元のサーバ</param>
        protected void createBookmarkFile(ref IContentsManager vManager, ProcID pID, ref ContentsDownLoadFile param, ref ContentsEventArgs args, List<int> entityIDList, IPAddress becAddress, IBESClient besClient = null)
        {
            // Loads entity, bookmark, case file, drive, file and file-info records in one call,
            // because the entity kind, time zone, drive list and the merge below all come from
            // this one detail.
            ContentsDetailInfo detail;
            ContentsGetInfomation vReq = new ContentsGetInfomation();
            vReq.entityID = param.entityID;
            vReq.sysID = param.sysID;
            vReq.load = ContentsInfoLoad.Entity | ContentsInfoLoad.Book | ContentsInfoLoad.CaseFile | ContentsInfoLoad.AllDrive |
                ContentsInfoLoad.File | ContentsInfoLoad.FileInfo;
            DBErrorInfo vErrInfo;
            // A null detail, drive list or file list also counts as failure, even when the call
            // itself succeeded; in that case vErrInfo may carry no database error.
            if (!BesErrorUtl.IsSuccess(vManager.GetContentsInformation(vReq, out detail, out vErrInfo))
                || detail == null || detail.drive == null || detail.file == null)
            {
                throw new Exception(Local.ConvertErr.GetErrMessage("Cannot get contents info.", vErrInfo, false));
            }

            // isLocal decides whether bookmark times are read in local or server time, here and in
            // both merge helpers.
            bool isLocal = BesUtil.IsLocalTime(detail);

            #region パスアカウント不足分付与
            // Same fill-in rule as in checkDownloadFile, but it reuses the detail already loaded
            // instead of making a second lookup.
            if (string.IsNullOrEmpty(param.pathAccount) && string.IsNullOrEmpty(param.pathPassword))
            {
                updateAccount(detail, ref param);
            }
            #endregion

            #region ファイルが存在するかチェック
            // 動画参照用のドライブ情報でファイルの参照ができるかチェック
            if (args.IsSuccess && !MSAzDLFile(param, param.srcFileName, becAddress, besClient))
            {
                // This branch is reached only when args already reports success and the file
                // cannot be reached through MSAzDLFile.
                bool isExport = (param.downloadOption == ContentsDownLoadFile.DownloadOption.MergeBookmarkForExport);
                // Processing continues only for an export merge over Azure HTTPS whose target is
                // one of two cases: a merged bookmark (name ending in m.xml) of WCAM content, or a
                // bookmark or merged bookmark (b.xml or m.xml) of AV content. The name test
                // lowercases first, so "V01M.XML" also matches.
                if (!(((detail.entity.kind == ContentsKind.WCAMContents) && (param.protocol == (int)Protocol.MicrosoftAzureHttps) && isExport
                        && param.srcFileName.ToLower().EndsWith("m.xml"))   //WCAMの場合はDLしようとしているファイルがマージブックマーク
                    || ((detail.entity.kind == ContentsKind.AVContents) && (param.protocol == (int)Protocol.MicrosoftAzureHttps) && isExport
                        && (param.srcFileName.ToLower().EndsWith("b.xml") || param.srcFileName.ToLower().EndsWith("m.xml"))))) //AVViewの場合はDLしようとしているファイルがブックマークまたはマージブックマーク
                {
                    // Every other unreachable case ends the download here, before any login, with
                    // an exception that has no message.
                    throw new Exception();
                }
            }
            #endregion

            // Logs in to the source folder with the credentials filled in above; failure is
            // handled exactly as in checkDownloadFile.
            if (!BesErrorUtl.IsSuccess(BesUtil.FWrapLoginDrive(new WrapperParam(param), Path.GetDirectoryName(param.srcFileName),
                param.pathAccount, param.pathPassword, param.decPassword, false)))
            {
                // An earlier error ID is kept; ContentsNoExistFile is used only when none is set.
                args.ErrorErrID = (args.ErrorErrID != 0) ? args.ErrorErrID : DBErrorID.ContentsNoExistFile;
                args.IsSuccess = false;
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.NoFilePath", param.srcFileName, pID), false);
                return;
            }

            // Both branches below make sure mergedBookmark is an empty list. The helpers therefore
            // start from zero, and needCreate reflects only entries added in this call.
            XMLBookmarkData bookData = new XMLBookmarkData();
            bool needCreate = false;

            // When the bookmark file exists, its bookmarks and case files are parsed into bookData
            // and passed on with the merged entries to CreateTmpBookmarkFile.
            if (BesUtil.MSAz_FileExists(new WrapperParam(param), param.srcFileName))
            {
                if (!BesErrorUtl.IsSuccess(BesUtil.FWrapParseXmlBookmark(new WrapperParam(param), param.srcFileName,
                    param.pathAccount, param.pathPassword, isLocal, detail.fileInfo.timeZone, detail.fileInfo.timeZoneGmt, false, false, out bookData)))
                {
                    throw new Exception("Cannot parse bookmark file.");
                }

                // Merged bookmarks read from the existing file are discarded, so only those
                // gathered now are kept.
                bookData.mergedBookmark = new List<XMLBookmarkData.XMLMergedBookmark>();
            }
            else
            {
                // For a missing file, all three lists start empty, so the helpers and the creator
                // receive non-null lists.
                bookData.bookmark = new List<XMLBookmarkData.XMLBookmark>();
                bookData.caseFile = new List<XMLBookmarkData.XMLCaseFile>();
                bookData.mergedBookmark = new List<XMLBookmarkData.XMLMergedBookmark>();
            }

            // Only Merge and MergeBookmarkForExport gather bookmarks. For any other option
            // needCreate stays false, and the method falls through to the existence check.
            if (param.downloadOption == ContentsDownLoadFile.DownloadOption.Merge)
            {
                getBookmarkDataForAVV(ref vManager, detail, isLocal, entityIDList, ref bookData, out needCreate);
            }
            else if (param.downloadOption == ContentsDownLoadFile.DownloadOption.MergeBookmarkForExport)
            {
                BookmarkCreator.MergeExportBookmarkDataFromDB(ref vManager, detail, isLocal, entityIDList, ref bookData, out needCreate);
            }

            // For Merge, needCreate is true when at least one bookmark from another entity was
            // gathered.
            if (needCreate)
            {
                // 結合ブックマークをOutputPathでダウンロードブックマークを作成
                string bookFilePath = param.srcFileName;
                // For an export over Azure HTTPS, the file is written to the local folder returned
                // by MSAzGetLocalPath under the same name; for example, ".../v01m.xml" becomes
                // "<local folder>\v01m.xml". Otherwise it is written at srcFileName.
                if ((param.downloadOption == ContentsDownLoadFile.DownloadOption.MergeBookmarkForExport) && (param.protocol == (int)Protocol.MicrosoftAzureHttps))
                {
                    MSAzGetLocalPath(param.entityID, Path.GetDirectoryName(param.srcFileName), becAddress, out bookFilePath);
                    bookFilePath = Path.Combine(bookFilePath, Path.GetFileName(param.srcFileName));
                }

                // The multi-entity flag is true only when more than one entity was selected. The
                // returned path goes only into the local bookFilePath; param.srcFileName keeps its
                // value.
                if (!BesErrorUtl.IsSuccess(BookmarkCreator.CreateTmpBookmarkFile(bookData, bookFilePath,
                        isLocal, (1 < entityIDList.Count), (param.downloadOption == ContentsDownLoadFile.DownloadOption.MergeBookmarkForExport), out bookFilePath)))
                {
                    throw new Exception("Cannot write bookmark file.");
                }

                #region サーバ内で作成したファイルをDLするので、スタート・エンドバイトはクリアしておく
                // Both offsets are cleared together, because a byte range taken from the request
                // would refer to the old file, not to the one just written.
                param.startByte = 0L;
                param.endByte = 0L;
                #endregion
                // Returning here skips the existence check, since the file to send has just been
                // written.
                return;
            }
            else if (!BesUtil.MSAz_FileExists(new WrapperParam(param), param.srcFileName))
            {
                // Without a merge result, the download falls back to the existing file and fails
                // with NotFindFile when that file is absent.
                args.ErrorErrID = DBErrorID.NotFindFile;
                args.IsSuccess = false;
                return;
            }
        }

        /// <summary>
        /// コンテンツのドライブを依存して、当該コンテンツが存在する使用権限情報を付与します
        /// </summary>
        /// <param name="detail">コンテンツの内訳情報</param>
        /// <param name="param">コンテンツファイル取得用パラメータ</param>
        private static void updateAccount(ContentsDetailInfo detail, ref ContentsDownLoadFile param)
        {
            // A missing detail or drive list leaves param unchanged.
            if (detail == null || detail.drive == null) return;

            foreach (var drive in detail.drive)
            {
                // The first drive whose fullPath plus a separator starts srcFileName wins,
                // ignoring case. On Windows, fullPath "D:\Video" matches "d:\video\a\b.xml" but
                // not "D:\Video2\b.xml", because of the appended separator.
                if (param.srcFileName.StartsWith(drive.fullPath + Path.DirectorySeparatorChar,
                    StringComparison.OrdinalIgnoreCase))
                {
                    param.pathAccount = drive.account;
                    param.pathPassword = drive.password;
                    // All connection settings come from the one matched drive, so account,
                    // password, protocol, server address and timeouts always belong together.
                    param.decPassword = true;
                    param.protocol = (int)drive.protocol;
                    // A missing deletion method becomes the enum's default value (0).
                    param.deletetype = (int)drive.deletionMethod.GetValueOrDefault();
                    param.serveraddress = drive.serveraddress;
                    // A missing timeout becomes a new FileAccessTimeout instead of null.
                    param.filetimeout = (drive.filetimeout == null) ?
                        new FileAccessTimeout() : drive.filetimeout.Clone();
                    // Stops at the first match, so later drives with overlapping paths are never
                    // used.
                    return;
                }
            }
        }

        /// <summary>
        /// AVViewでのダウンロードで他映像を一つのブックマークファイルにまとめる際のブックマークを取得します
        /// </summary>
        /// <param name="detail">コンテンツの内訳情報</param>
        /// <param name="isLocal">ブックマークをローカルタイムで取得する場合はtrue、BESタイムで取得する場合はfalse</param>
        /// <param name="vManager">BES基本サーバのコンテンツマネージャー</param>
        /// <param name="entityIDList">選択したentityIDのリスト</param>
        /// <param name="bookData">ブックマーク情報が格納されたXML情報</param>
        /// <param name="needCreate">ブックマークファイルを作成する必要がある場合はtrue</param>
        protected void getBookmarkDataForAVV(ref IContentsManager vManager, ContentsDetailInfo detail,
            bool isLocal, List<int> entityIDList, ref XMLBookmarkData bookData, out bool needCreate)
        {
            needCreate = false;
            // position is false for entities listed before the current one and true for those
            // after it. With entityIDList [5, 7, 9] and detail.entityID 7, entity 5 is merged with
            // false, entity 9 with true, and 7 itself is skipped.
            bool position = false;

            foreach (int id in entityIDList)
            {
                if (detail.entityID == id)
                {
                    position = true;
                    continue;
                }
                ContentsDetailInfo tmp;
                ContentsGetInfomation vReq = new ContentsGetInfomation();
                vReq.entityID = id;
                vReq.sysID = detail.sysID;
                vReq.load = ContentsInfoLoad.Entity | ContentsInfoLoad.Book | ContentsInfoLoad.AllDrive |
                    ContentsInfoLoad.File | ContentsInfoLoad.FileInfo;
                DBErrorInfo vErrInfo;
                // Any failed lookup aborts the whole merge with an exception. Entities without
                // bookmark records are skipped silently.
                if (!BesErrorUtl.IsSuccess(vManager.GetContentsInformation(vReq, out tmp, out vErrInfo)))
                {
                    throw new Exception(Local.ConvertErr.GetErrMessage("Cannot get contents info.", vErrInfo, false));
                }
                if (tmp == null || tmp.book == null || tmp.book.Count == 0)
                {
                    continue;
                }

                #region ブックマーク要素をイベント種別・開始位置をもとにマージ
                {
                    // Every entity appends to the same bookData, so merged entries follow the
                    // order of entityIDList.
                    mergeBookmarkClassify(vManager, tmp, isLocal, position, ref bookData);
                }
                #endregion
            }

            // True only when at least one other entity contributed a bookmark; a list holding just
            // the current entity yields false.
            needCreate = (0 < bookData.mergedBookmark.Count);
        }

        /// <summary>
        /// AVViewでのダウンロードで他映像を一つのブックマークファイルにまとめる際のブックマークを取得します
        /// </summary>
        /// <param name="vManager">BES基本サーバのコンテンツマネージャー</param>
        /// <param name="detail">コンテンツの内訳情報</param>
        /// <param name="isLocal">ブックマークをローカルタイムで取得する場合はtrue、BESタイムで取得する場合はfalse</param>
        /// <param name="position">ブックマークの対象が先頭にあることを表す場合はtrue、先頭以外にある場合はfalse</param>
        /// <param name="bookData">ブックマーク情報が格納されたXML情報</param>
        private static void mergeBookmarkClassify(IContentsManager vManager, ContentsDetailInfo detail,
            bool isLocal, bool position, ref XMLBookmarkData bookData)
        {
            // Bookmarks come from database records when times are local or the entity is deleted;
            // otherwise they come from the entity's bookmark XML file.
            if (isLocal || ContentsStatus.Deleted == detail.entity.status)
            {
                // Only user-input bookmarks with a non-empty event type are merged.
                List<ContentsDetailInfo.ContentsBookDetail> vBooks = detail.book.FindAll(delegate (ContentsDetailInfo.ContentsBookDetail item)
                {
                    return (item.eventKind == ContentsEventKind.UserInput) && !string.IsNullOrEmpty(item.eventType);
                });
                bookData.mergedBookmark.AddRange(vBooks.ConvertAll<XMLBookmarkData.XMLMergedBookmark>(delegate (ContentsDetailInfo.ContentsBookDetail item)
                {
                    // The last argument is true only for a deleted entity read in server time; a
                    // deleted entity read in local time passes false.
                    return new XMLBookmarkData.XMLMergedBookmark(item, position, detail.entityID,
                        (!isLocal && ContentsStatus.Deleted == detail.entity.status));
                }));
            }
            else
            {
                string localXmlFilePath = null;
                string account = null;
                string password = null;
                // Only the first drive supplies both the credentials and the folder. The bookmark
                // file is the first file record of kind Bookmark.
                if ((detail.drive != null) && (0 < detail.drive.Count) && (detail.file != null) && (0 < detail.file.Count))
                {
                    account = detail.drive[0].account;
                    password = detail.drive[0].password;
                    var vFile = detail.file.Find(delegate (ContentsDetailInfo.ContentsFilesDetail item) { return item.kind == ContentsFileKind.Bookmark; });
                    if (vFile != null)
                    {
                        localXmlFilePath = Path.Combine(detail.drive[0].fullPath, vFile.fileName);
                    }
                }
                // With no drive, no file records or no bookmark file, nothing is added and no
                // error is reported.
                if (string.IsNullOrEmpty(localXmlFilePath))
                {
                    return;
                }
                XMLBookmarkData tmpBookData;
                if (!BesErrorUtl.IsSuccess(BesUtil.FWrapParseXmlBookmark(new WrapperParam(detail.drive[0]), localXmlFilePath,
                    account, password, isLocal, detail.fileInfo.timeZone, detail.fileInfo.timeZoneGmt, false, false, out tmpBookData)))
                {
                    // A parse failure is also ignored, so one unreadable file drops only that
                    // entity's bookmarks.
                    return;
                }

                // Same filter as the database branch, applied to the XML fields.
                List<XMLBookmarkData.XMLBookmark> books = tmpBookData.bookmark.FindAll(delegate (XMLBookmarkData.XMLBookmark item)
                {
                    return (item.bookType == ContentsEventKind.UserInput) && !string.IsNullOrEmpty(item.evType);
                });
                bookData.mergedBookmark.AddRange(books.ConvertAll<XMLBookmarkData.XMLMergedBookmark>(delegate (XMLBookmarkData.XMLBookmark item)
                {
                    // The last argument is the 1-based position in the full parsed list, counting
                    // filtered-out entries too. With parsed entries [system, user A, user B], A
                    // gets 2 and B gets 3.
                    return new XMLBookmarkData.XMLMergedBookmark(item, position, detail.entityID,
                        tmpBookData.bookmark.IndexOf(item) + 1/*リスト番号*/);
                }));
            }
        }

        /// <summary>
        /// コンテンツ情報を追加します
        /// </summary>
        /// <param name="vManager">BES基本サーバのコンテンツマネージャー</param>
        /// <param name="pID">メッセージプロトコルID</param>
        /// <param name="param">コンテンツ情報追加用パラメータ</param>
        /// <param name="retPack">送信パケット（呼び出し元で代入され実質擬似的に”戻り値”となります）</param>
        protected void AddVideoInfo(ref IContentsManager vManager, ProcID pID, ref ContentsAddInfo param, out SendDataPack retPack)
        {
            ContentsEventArgs vRes = new ContentsEventArgs(pID);
            DBErrorInfo vErrInfo = new DBErrorInfo();
            // bLock and copyStatus are filled by CaseFileMetaChanges and read by restoreOldFile in
            // finally. The drive lists start empty so restoreOldFile receives lists even when the
            // try block fails before that call.
            bool bLock = false;
            double copyStatus = 0.0;
            // Stays 0 until LockContents succeeds.
            long lockID = 0;
            List<ContentsDetailInfo.ContentsDriveDetail> vModDrive = new List<ContentsDetailInfo.ContentsDriveDetail>();
            List<ContentsDetailInfo.ContentsDriveDetail> vReDrive = new List<ContentsDetailInfo.ContentsDriveDetail>();
            vRes.End = true;

            // These checks build the packet themselves and return before the try block, so no
            // restore or unlock step runs.
            if (vManager == null)
            {
                vRes.IsSuccess = false;
                vRes.ErrorErrID = DBErrorID.ErrorInServer;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, vRes);
                return;
            }
            if (param == null || param.reqInfo == null)
            {
                vRes.IsSuccess = false;
                vRes.ErrorErrID = DBErrorID.InvalidParam;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, vRes);
                return;
            }

            try
            {
                bool vLink = param.mergeAllCaseFile;
                // Requests a FileDelete lock on the entity. linkLock follows mergeAllCaseFile, and
                // getLockedEntityIDList later reads which entities the lock covers.
                ContentsLock vLock = ContentsLock.UseNewLock(BesEnviroment.SystemID, param.reqInfo.entityID, ContentsLockKind.FileDelete, 300, false);
                vLock.NewLock.linkLock = vLink;

                // On failure the lock call's error is logged and returned in vRes; finally still
                // runs.
                if (!BesErrorUtl.IsSuccess(vManager.LockContents(vLock, out lockID, out vErrInfo)))
                {
                    BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(new string[] {
                        BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.LockedContents",
                        param.reqInfo.entityID, pID, vErrInfo.errID),
                        vErrInfo.err }),
                        false);
                    vRes.IsSuccess = false;
                    vRes.Error = vErrInfo;
                    return;
                }

                // The update lock needs lockID, so it is built only after the lock is taken. The
                // refreshing thread is started with it and kept in vRes.InnerData.
                vLock = ContentsLock.UseUpdateLock(lockID, 300);
                vRes.InnerData = new System.Threading.Thread(UpdateLocking);
                ((Thread)vRes.InnerData).Name = "Update Locking Thread (ServiceForBEC)";
                ((Thread)vRes.InnerData).Start(vLock);

                // A missing or empty entity list is treated as failure and reported with the error
                // from that lookup.
                List<int> vEntityList = getLockedEntityIDList(vManager, param.reqInfo.entityID, vLink, lockID, out vErrInfo);
                if (vEntityList == null || vEntityList.Count == 0)
                {
                    BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(new string[] {
                        BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.LockedContents",
                        param.reqInfo.entityID, pID, vErrInfo.errID),
                        vErrInfo.err }),
                        false);
                    vRes.IsSuccess = false;
                    vRes.Error = vErrInfo;
                    return;
                }

                List<ContentsAddInfo> retAdd;
                // Case-file changes run before AddInfo, using caseFileNumber when it is set and
                // caseFile otherwise. On a false result, finally still calls restoreOldFile with
                // the state this call left.
                if (!CaseFileMetaChanges(vManager, pID, vEntityList, param.caseFileNumber ?? param.caseFile, null,
                    param.mergeAllCaseFile, ref bLock, ref copyStatus, out vReDrive, out vModDrive, out retAdd, out vErrInfo))
                {
                    vRes.Error = vErrInfo;
                    vRes.IsSuccess = false;
                    return;
                }

                if (!BesErrorUtl.IsSuccess(vManager.AddInfo(param, out vErrInfo)))
                {
                    vRes.Error = vErrInfo;
                    vRes.IsSuccess = false;
                    BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(new string[] {
                        BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotAddContentsInfo", 
                        param.reqInfo.entityID, vErrInfo.errID), 
                        vErrInfo.err }), 
                        false);
                    return;
                }

                // Case files are merged only when merging was requested and the lock covers more
                // than one entity.
                if (param.mergeAllCaseFile && 1 < vEntityList.Count)
                {
                    ContentsGetLocked getLock = new ContentsGetLocked();
                    getLock.lockID = lockID;
                    if (!BesErrorUtl.IsSuccess(vManager.MergeCaseFile(getLock, out vErrInfo)))
                    {
                        vRes.Error = vErrInfo;
                        vRes.IsSuccess = false;
                        return;
                    }
                }

                // Extra records returned by CaseFileMetaChanges are added after the main one.
                // Their results are not checked, and vErrInfo is overwritten each time.
                foreach (ContentsAddInfo item in retAdd)
                {
                    vManager.AddInfo(item, out vErrInfo);
                }

                #region 旧ファイルの削除 (アーカイブで物理ファイルの有無の確認が取れていることが前提)
                // Reached only after every earlier step succeeded.
                removeOldFile(ref vReDrive, ref vModDrive);
                #endregion

                vRes.IsSuccess = true;
                vRes.UserData = null;
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CanAddContentsInfo",
                    param.reqInfo.entityID), true);
                return;
            }
            catch (Exception e)
            {
                // Any exception is reported as ErrorInServer, and its message is written both to
                // the event log and to the error log.
                vRes.IsSuccess = false;
                vRes.ErrorErrID = DBErrorID.ErrorInServer;
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(new string[] {
                    BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.Exception", pID), 
                    e.Message }), 
                    false);
                BesOutputLog.OutputError(e.Message);
            }
            finally
            {
                // This runs on every path, using the bLock and copyStatus state set by
                // CaseFileMetaChanges.
                restoreOldFile(ref vReDrive, ref vModDrive, ref bLock, ref copyStatus);

                // A lockID of 0 means no lock was taken, so there is nothing to unlock.
                if (lockID != 0)
                {
                    // The unlock result is not checked.
                    ContentsUnlock unLock = new ContentsUnlock();
                    unLock.lockID = lockID;
                    vManager.UnlockContents(unLock, out vErrInfo);
                }

                // retPack is built in finally, so every exit from the try block, including each
                // early return and the catch, sends vRes in whatever state it reached.
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, vRes);
            }
        }
    }
}
