/*
 * Checks the integrity of content files and records file entries and status changes for one entity
 * in the contents database. The Integritycheck and IntegrityCheck methods pass the inputs to an
 * IIntegrityChecker, building a default one when none is given, and write event and verification
 * logs on failure. The instance AddFile, SetStatus and IsLockContents methods first require
 * entityID > 0, then pass the object's sysID, entityID, userID and save path to static versions.
 * Those static versions build ContentsAddInfo or ContentsChangeInfo requests and send them through
 * a contents manager that is created for each call and disposed in finally. Failures are logged
 * and returned as ULErrorID codes; only the argument and registration checks throw to the caller.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using UL = Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;
using BE = Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using System.Data.SqlTypes;
using Lorvolin.PRIVATRA.ICV.BES.Utility;
using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.Utility;

namespace Lorvolin.PRIVATRA.ICV.BES.Local
{

    /// <summary>
    /// SAP内部で使用する様に、既に検証メソッドとして定義されているメソッドに対して、検証メソッド内の変更を極力抑えるためのメソッド定義クラス
    /// ＊：内部で使用しているメソッドを列挙する目的もあります
    /// </summary>
    internal partial class DBContentsManager
    {

        #region public static メソッド
        /// <summary>
        /// 整合性チェックを実行します。
        /// </summary>
        public static UL.ULErrorID Integritycheck(IIntegrityChecker checker,
                ContentsKind cKind, bool checkSize,
                short sysID, int entityID,
                string[] stream, string[] meta, string bookmark,
                bool outputUserLog, string additionalFileExt, out long[] fileSize, out BE.BesErrorID detailErr)
        {

            // beRet starts as ErrorGenericElse so that an exception thrown before Check returns,
            // for example from SetInfo, is logged with that generic code rather than an unset
            // value.
            BE.BesErrorID beRet = BE.BesErrorID.ErrorGenericElse;
            // detailErr starts at ErrorSuccess so the catch block can tell whether the check
            // result already set it (ErrorGenericSupport) or some other exception arrived first.
            detailErr = BE.BesErrorID.ErrorSuccess;
            // fileSize stays null unless Check assigns it, so it is null whenever an exception
            // comes before Check.
            fileSize = null;

            try
            {
                if (checker == null)
                {
                    // A null checker is replaced by the factory default. The catch block later
                    // casts the checker to IntegrityChecker, so a caller-supplied checker of
                    // another type fails that cast when outputUserLog is true.
                    checker = CreateBaseInstance.CreateIntegrityChecker();
                }
                // The kind, stream, meta, bookmark and extension are given to the checker first.
                // Check then runs on them, takes checkSize and fills fileSize.
                checker.SetInfo(cKind, stream, meta, bookmark, additionalFileExt);
                beRet = checker.Check(checkSize, out fileSize);
                if (!BesErrorUtl.IsSuccess(beRet))
                {
                    detailErr = BE.BesErrorID.ErrorGenericSupport;
                    // A failed check is turned into an exception, so both kinds of failure share
                    // the catch block's logging and return path.
                    throw new Exception("Error check integrity check.");
                }
                return UL.ULErrorID.ErrorSuccess;
            }
            catch (Exception e)
            {
                // detailErr is overwritten only if it is still ErrorSuccess. A failed check
                // therefore keeps ErrorGenericSupport, and any other exception gets
                // ErrorGenericElse.
                if (detailErr == BE.BesErrorID.ErrorSuccess)
                {
                    detailErr = BE.BesErrorID.ErrorGenericElse;
                }
                // The exception text is logged on its own. The integrity-check entry below is
                // written whether or not a message exists.
                if (!string.IsNullOrEmpty(e.Message))
                {
                    // エラーメッセージ出力（EventLog）
                    BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList(
                        BesOutputLog.StringFormat("<RES>BERemoteClass_MngDB.ContentsListUpload.Exception", GetEntityIDString(entityID)), e.Message)
                        , false);
                }

                // The verification log uses the directory of meta[0], so this branch needs at
                // least one meta path.
                if (outputUserLog)
                {
                    // 検証結果ログの出力
                     BesOutputLog.OutputAV3VerifyResult(BesEnviroment.BackWorkerName, entityID, Path.GetDirectoryName(meta[0]), (IntegrityChecker)checker);
                }

                // エラーメッセージ出力（EventLog）
                BesOutputLog.OutputUploadEventLog(
                    BesOutputLog.StringFormat("<RES>BERemoteClass_MngDB.ContentsListUpload.IntegrityCheck", GetEntityIDString(entityID), ((int)beRet).ToString())
                    , false);

                // Failure is reported as ErrorSuccessIntegrityCheckError, a code distinct from
                // ErrorSuccess. The cause goes back separately through detailErr.
                return UL.ULErrorID.ErrorSuccessIntegrityCheckError;
            }
        }

        /// <summary>
        /// 整合性チェックを実行します。
        /// </summary>
        public static UL.ULErrorID Integritycheck(IIntegrityChecker checker, bool checkSize,
                short sysID, int entityID,
                string[] stream, string bookmark,
                bool outputUserLog, string additionalFileExt, out long[] fileSize, out BE.BesErrorID detailErr, bool isFixedSecurity)
        {

            // Same flow as the overload above, but for non-AV content: no ContentsKind or meta
            // list, and an isFixedSecurity flag passed to SetInfoNonAV.
            BE.BesErrorID beRet = BE.BesErrorID.ErrorGenericElse;
            detailErr = BE.BesErrorID.ErrorSuccess;
            fileSize = null;

            try
            {
                if (checker == null)
                {
                    checker = CreateBaseInstance.CreateIntegrityChecker();
                }
                // SetInfoNonAV and CheckNonAV are used as a pair here, in place of the SetInfo and
                // Check pair used by the AV overload.
                checker.SetInfoNonAV(stream, bookmark, isFixedSecurity, additionalFileExt);
                beRet = checker.CheckNonAV(checkSize, out fileSize);
                if (!BesErrorUtl.IsSuccess(beRet))
                {
                    detailErr = BE.BesErrorID.ErrorGenericSupport;
                    throw new Exception("Error check integrity check.");
                }
                return UL.ULErrorID.ErrorSuccess;
            }
            catch (Exception e)
            {
                // As in the AV overload, a failed check keeps ErrorGenericSupport and any other
                // exception sets ErrorGenericElse.
                if (detailErr == BE.BesErrorID.ErrorSuccess)
                {
                    detailErr = BE.BesErrorID.ErrorGenericElse;
                }
                if (!string.IsNullOrEmpty(e.Message))
                {
                    // エラーメッセージ出力（EventLog）
                    BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList(
                        BesOutputLog.StringFormat("<RES>BERemoteClass_MngDB.ContentsListUpload.Exception", GetEntityIDString(entityID)), e.Message)
                        , false);
                }

                // The non-AV verification log takes its directory from the bookmark path, not from
                // a meta file.
                if (outputUserLog)
                {
                    // 検証結果ログの出力
                    BesOutputLog.OutputNonAVVerifyResult(BesEnviroment.BackWorkerName, entityID, Path.GetDirectoryName(bookmark)
                                                         , (IntegrityChecker)checker);
                }

                // エラーメッセージ出力（EventLog）
                BesOutputLog.OutputUploadEventLog(
                    BesOutputLog.StringFormat("<RES>BERemoteClass_MngDB.ContentsListUpload.IntegrityCheck", GetEntityIDString(entityID), ((int)beRet).ToString())
                    , false);

                // The result code and its meaning are the same as in the AV overload.
                return UL.ULErrorID.ErrorSuccessIntegrityCheckError;
            }
        }

        /// <summary>
        /// 指定エンティティのファイルを検証します。
        /// </summary>
        public static UL.ULErrorID IntegrityCheck(
            IIntegrityChecker checker,
                int entityID,
                string savePath, string[] fileList,
                string title, bool isUploading) 
        {
            // ulRet starts as success and is changed only by a failed check or an exception.
            UL.ULErrorID ulRet = UL.ULErrorID.ErrorSuccess;
            // savePlayPath stays empty when the list has no WCAM files, and the log then gets an
            // empty directory.
            string savePlayPath = "";

            try
            {
                List<string> wcmFile = new List<string>();
                string metaFilePath = string.Empty;
                string bookmarkFilePath = string.Empty;

                // Each file is classified by its name inside savePath, and any directory part of
                // the input is dropped. For example, "x/y/a.meta" with savePath "S" is looked up
                // as "S/a.meta".
                foreach (string file in fileList)
                {
                    string saveFile = Path.Combine(savePath, Path.GetFileName(file));
                    ContentsFileKind fileKind = GetFileKind(saveFile, isUploading);

                    switch ((ContentsFileKind)fileKind)
                    {
                        // メタファイル
                        case ContentsFileKind.MetaFile:
                            // If several meta files are listed, the last one wins. The bookmark
                            // case below works the same way.
                            metaFilePath = saveFile;
                            break;
                        // ブックマークファイル
                        case ContentsFileKind.Bookmark:
                            bookmarkFilePath = saveFile;
                            break;
                        //WCMファイル
                        case ContentsFileKind.WCAMFile:
                            // Every WCAM file is kept in list order, because the checker receives
                            // all of them.
                            wcmFile.Add(saveFile);
                            break;
                        default:
                            break;
                    }
                }

                if (wcmFile.Count > 0)
                {
                    // The log directory is taken from the first WCAM file only.
                    savePlayPath = Path.GetDirectoryName(wcmFile[0]);
                }

                if (checker == null)
                {
                    checker = CreateBaseInstance.CreateIntegrityChecker();
                }
                // A missing meta or bookmark file reaches the checker as an empty string, not
                // null.
                BE.BesErrorID beRet = checker.Check(wcmFile, metaFilePath, bookmarkFilePath);
                if (!BesErrorUtl.IsSuccess(beRet))
                {
                    ulRet = UL.ULErrorID.ErrorSuccessIntegrityCheckError;
                }
            }
            catch (Exception)
            {
                ulRet = UL.ULErrorID.ErrorSuccessIntegrityCheckError; // Contentsの整合性が取れないと後でエラーになるのでここでチェックする
            }

            // The verification log records "1" for success and "0" for any failure, including
            // exceptions caught above.
            string result = "0";
            if (UL.ULErrorUtl.IsSuccess(ulRet))
            {
                result = "1";
            }

            // 検証結果ログの出力
            BesOutputLog.OutputWcamVerifyResult("@", entityID, savePlayPath, title, result, true);
            // The log call above runs on every path, so every call of this method leaves a
            // verification record.
            return ulRet;
        }

        #endregion public static メソッド

        #region private メソッド
        /// <summary>
        /// Returns false for a null or empty list, or when two entries share a file name. Names are
        /// compared on the file-name part only and ignore case, so "a/Clip.av" and "b/clip.AV"
        /// count as duplicates.
        /// </summary>
        private bool ChkFileList( string[] filelist ) {
            if( filelist == null || filelist.Length == 0 ) {
                return false;
            }

            for( int i = 0; i < filelist.Length; i++ ) {
                for( int j = i + 1; j < filelist.Length; j++ ) {
                    if( Path.GetFileName( filelist[i] ).ToLower() == Path.GetFileName( filelist[j] ).ToLower() ) {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// An entity counts as registered only when entityID is positive, so 0 and negative IDs
        /// both mean unregistered.
        /// </summary>
        private bool IsRegistered() {
            if (0 >= entityID) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Unlike SetStatus, this wrapper throws InvalidOperationException for an unregistered
        /// entity instead of returning a code.
        /// </summary>
        private UL.ULErrorID AddFile(
            string[] dbfilelist, string file, string fileKey,
            ContentsKind kind,
            ContentsFileKind filekind, ContentsFileStatus filestatus, AddtoLibSource src, bool isUploading) {

            if (!IsRegistered())
                throw new InvalidOperationException();

            return AddFile(sysID, entityID, userID, GetSavePath(), dbfilelist, file, fileKey, kind, filekind, filestatus, src, isUploading); 
        }

        // === static ===
        public static UL.ULErrorID AddFile(
            short sysID, int entityID, int userID, string path,
            string[] dbfilelist, string file, string fileKey,
            ContentsKind kind,
            ContentsFileKind filekind, ContentsFileStatus filestatus, AddtoLibSource src, bool isUploading) 
        {
            // An empty or null file name throws before the try block, so it is neither logged nor
            // turned into ErrorAddContents.
            if (string.IsNullOrEmpty(file))
                throw new ArgumentException();

            try {
                // A file already in dbfilelist counts as added. Success is returned and nothing is
                // written.
                if (ExistFile(dbfilelist, file)) {
                    return UL.ULErrorID.ErrorSuccess;
                }

                // A filekind of 0 makes the method derive the kind with GetFileKindEx from the
                // content kind, the existing list and the file's copy under path.
                if (filekind == 0) {
                    filekind = GetFileKindEx(kind, dbfilelist, new string[] { file }, Path.Combine(path, Path.GetFileName(file)), isUploading);
                }

                // ファイル情報
                Base.ContentsAddInfo.ContentsFileSet addFile = new Base.ContentsAddInfo.ContentsFileSet();
                addFile.kind = filekind;
                addFile.key = fileKey;
                addFile.fileName = Path.GetFileName(file);
                addFile.status = filestatus;
                addFile.regStart = DateTime.Now;
                // regEnd is set only when the given status counts as complete; otherwise it stays
                // null.
                addFile.regEnd = (IsComplete(filestatus) ?
                    (DateTime?)DateTime.Now : null);
                addFile.regSource = src;
                // The size is read from the file's copy under path, not from the path given in
                // file.
                addFile.compSize = DirFileUtil.GetFileSize(Path.Combine(path, Path.GetFileName(file)));
                // コンテンツ情報
                Base.ContentsAddInfo addInfo = new Base.ContentsAddInfo();
                // Add List
                addInfo.file = new List<Base.ContentsAddInfo.ContentsFileSet>();

                // コンテンツ登録
                addInfo.reqInfo.entityID = entityID;
                // autoLink is turned off for this add request.
                addInfo.reqInfo.autoLink = false;

                addInfo.file.Add(addFile);

                BE.BesErrorID beRet;
                Base.DBErrorInfo dbEI;

                // コンテンツ情報登録
                IContentsManager mngCnt = CreateBaseInstance.CreateContentsManager(true);
                // The inner try/finally disposes the manager even when AddInfo throws. The
                // exception then still reaches the outer catch.
                try {
                    // ProcessUserID is set only for a positive userID; otherwise the manager keeps
                    // its own value.
                    if (0 < userID) {
                        mngCnt.ProcessUserID = userID;
                    }
                    beRet = mngCnt.AddInfo(addInfo, out dbEI);
                } finally {
                    if (mngCnt != null) {
                        mngCnt.Dispose();
                        mngCnt = null;
                    }
                }
                if (!BesErrorUtl.IsSuccess(beRet)) {
                    // A failed AddInfo becomes an exception whose message includes the database
                    // error details, so it is logged in the catch block below.
                    throw new Exception(Local.ConvertErr.GetErrMessage(
                        "Cannot add files to entity info.", dbEI, false));
                }

                return UL.ULErrorID.ErrorSuccess;
            } catch (Exception e) {
                // エラーメッセージ出力（EventLog）
                BesOutputLog.OutputUploadEventLog(
                    BesOutputLog.StringList(
                         BesOutputLog.StringFormat("<RES>BERemoteClass_MngDB.ContentsListUpload.Exception", GetEntityIDString(entityID)), e.Message)
                        , false);

                // Every failure, from the database or from file access, collapses into
                // ErrorAddContents. The detail is available only in the event log.
                return UL.ULErrorID.ErrorAddContents;
            }
        }

        /// <summary>
        /// The static overload takes path before userID, which is the reverse of the single-file
        /// overload, so arguments must be passed in that order.
        /// </summary>
        private UL.ULErrorID AddFile(
            string[] dbfilelist, string[] fileList, string uniqueID,
            ContentsFileStatus filestatus, AddtoLibSource src, bool isUploading)
        {

            if (!IsRegistered())
                throw new InvalidOperationException();

            return AddFile(sysID, entityID, GetSavePath(), userID, dbfilelist, fileList, uniqueID, filestatus, src, isUploading);
        }

        // === static ===
        public static UL.ULErrorID AddFile(
            short sysID, int entityID, string path, int userID,
            string[] dbfilelist, string[] fileList, string uniqueID,
            ContentsFileStatus filestatus, AddtoLibSource src, bool isUploading) 
        {

            // The manager is declared outside the try so that finally can dispose it on success,
            // on failure and on early return.
            IContentsManager mngCnt = null;

            try {
                // コンテンツ情報
                Base.ContentsAddInfo addInfo = new Base.ContentsAddInfo();
                // Add List
                addInfo.file = new List<Base.ContentsAddInfo.ContentsFileSet>();

                // コンテンツ登録
                addInfo.reqInfo.entityID = entityID;
                addInfo.reqInfo.autoLink = false;

                addInfo.reqInfo.fileClear = false;
                addInfo.reqInfo.bookClear = false;
                addInfo.reqInfo.officerClear = false;
                addInfo.reqInfo.eventsClear = false;
                addInfo.reqInfo.fileinfoClear = false;
                addInfo.reqInfo.gpioClear = false;
                addInfo.reqInfo.caseFileClear = false;
                addInfo.reqInfo.driveClear = false;


                // return ファイルオブジェクト格納
                ContentsKind cKind = ContentsKind.Nothing;

                // 再撮、復旧コンテンツ用
                string contentsAvNormalBookmarkName = string.Empty;

                // Files already in dbfilelist are skipped. If all are skipped, no request is sent
                // and the method still returns success.
                for (int i = 0; i < fileList.Length; i++) {
                    // 登録済みファイルは除く
                    if (ExistFile(dbfilelist, fileList[i])) {
                        continue;
                    }

                    if (cKind == ContentsKind.Nothing) {
                        // コンテンツの種類を判断
                        cKind = GetContentsKind(dbfilelist, fileList, isUploading);
                    }

                    // 再撮、復旧コンテンツの場合、AVファイルのBoorkmarkファイルは存在しない為、処理しない
                    if (cKind == ContentsKind.AVContents) {
                        // ファイル名作成
                        string saveFile = Path.Combine(path, Path.GetFileName(fileList[i]));
                        // ファイルがアップロード中(.par)ならインポート処理で行わないファイルかどうかをチェック
                        bool isSecure;
                        // GetFileKind also reports through isSecure, which the bookmark-skip test
                        // below uses.
                        ContentsFileKind cFileKind = GetFileKind(saveFile, isUploading, out isSecure);
    
                        // 再撮、復旧AVファイルのブックマークファイル名取得
                        if( cFileKind == ContentsFileKind.AvFile ) {
                            // The expected bookmark name comes from the lowercased AV file name.
                            // The ".av" extension is cut off, plus the uploading extension while
                            // uploading, and the normal bookmark extension is appended. For
                            // example, "Clip01.av" with isUploading false gives "clip01" followed
                            // by FILE_EXTENTION_NORMAL_BOOKMARK. The Substring call needs a name
                            // at least as long as that extension.
                            string tmpFilePath = Path.GetFileName(fileList[i]).ToLower();
                            string ext = ".av" + (isUploading ? FILE_EXTENTION_UPLOADING : "");

                            contentsAvNormalBookmarkName =
                                tmpFilePath.Substring( 0, tmpFilePath.Length - ext.Length )
                                + FILE_EXTENTION_NORMAL_BOOKMARK
                                + (isUploading ? FILE_EXTENTION_UPLOADING : "");
                        }

                        // ブックマークファイルであり(avファイルのブックマークファイル名と同じ)、セキュアであり、その他ファイルであったら処理しない
                        // （再撮、復旧AVファイルのコンテンツにOpenPlayerを入れていた場合OpenPlayerのブックマークファイルは処理しない）
                        if (isSecure && cFileKind == ContentsFileKind.ElseFile && !string.IsNullOrEmpty(contentsAvNormalBookmarkName)) {
                            // The match ignores case, because both sides are lowercased.
                            if (Path.GetFileName(fileList[i]).ToLower() == contentsAvNormalBookmarkName) {
                                // 当該ファイル削除
                                DirFileUtil.DeleteFile(fileList[i]);
                                continue;
                            }
                        }
                    }
                    
                    // ファイル情報
                    Base.ContentsAddInfo.ContentsFileSet addFile = new Base.ContentsAddInfo.ContentsFileSet();
                    // Each file's kind is derived again here with the list overload of
                    // GetFileKindEx. The classification above is used only for the bookmark skip.
                    addFile.kind = GetFileKindEx(dbfilelist, fileList,
                        Path.Combine(path, Path.GetFileName(fileList[i])), isUploading);
                    // Only index 0 carries uniqueID. If the first file was skipped as already
                    // registered, no file in this request gets the key.
                    addFile.key = (i == 0 ? uniqueID : (string)null);
                    addFile.fileName = Path.GetFileName(fileList[i]);
                    addFile.status = filestatus;
                    addFile.regStart = System.DateTime.Now;
                    addFile.regEnd = (IsComplete(filestatus) ?
                        (DateTime?)DateTime.Now : null);
                    addFile.regSource = src;
                    // As in the single-file overload, the size comes from the copy under path.
                    addFile.compSize = DirFileUtil.GetFileSize(Path.Combine(path, Path.GetFileName(fileList[i])));

                    addInfo.file.Add(addFile);
                }

                // The manager is created only when there is something to add, so an all-registered
                // list never touches the database.
                if (0 < addInfo.file.Count) {
                    BE.BesErrorID beRet;
                    Base.DBErrorInfo dbEI;

                    // コンテンツ情報登録
                    mngCnt = CreateBaseInstance.CreateContentsManager( true );
                    if (0 < userID) {
                        mngCnt.ProcessUserID = userID;
                    }
                    beRet = mngCnt.AddInfo(addInfo, out dbEI);

                    if (!BesErrorUtl.IsSuccess(beRet)) {
                        throw new Exception(Local.ConvertErr.GetErrMessage(
                            "Cannot add files to entity info.", dbEI, false));
                    }
                   
                }

                // Success is returned whether one file or none was added.
                return UL.ULErrorID.ErrorSuccess;
            } catch (Exception e) {
                // エラーメッセージ出力（EventLog）
                BesOutputLog.OutputUploadEventLog(
                    BesOutputLog.StringList(
                         BesOutputLog.StringFormat("<RES>BERemoteClass_MngDB.ContentsListUpload.Exception", GetEntityIDString(entityID)), e.Message)
                        , false);

                return UL.ULErrorID.ErrorAddContents;
            }
            finally
            {
                if (mngCnt != null)
                {
                    mngCnt.Dispose();
                    mngCnt = null;
                }
            }
        }

        /// <summary>
        /// This shortcut changes only entity and file status. It passes no name restore, key,
        /// title, divided key or size changes.
        /// </summary>
        private UL.ULErrorID SetStatus(
            ContentsStatus status, ContentsFileStatus filestatus) 
        {
            return this.SetStatus( status, filestatus, false, null, null, null, null );
        }

        private UL.ULErrorID SetStatus(
            ContentsStatus status, ContentsFileStatus filestatus,
            bool isRestoreOrgName, string uniqueID, string dividedUniqueID, string title, Dictionary<string, long> changeFileSizeList )
        {

            // An unregistered entity is skipped and success is returned, so callers may call this
            // before registration without an error.
            if (!IsRegistered()) {
                return UL.ULErrorID.ErrorSuccess;
            }

            return SetStatus(sysID, entityID, userID, status, filestatus, isRestoreOrgName, uniqueID, dividedUniqueID, title, changeFileSizeList);
        }
    
        private static UL.ULErrorID SetStatus(
            short sysID, int entityID, int userID, ContentsStatus status, ContentsFileStatus filestatus, bool isRestoreOrgName, string uniqueID, string dividedUniqueID, string title, Dictionary<string, long> changeFileSizeList)
        {

            IContentsManager mngCnt = null;
            // retVal stays ErrorUnknown for exceptions that occur before any database error is
            // converted. A failed read replaces it with the converted database error.
            UL.ULErrorID retVal = UL.ULErrorID.ErrorUnknown;

            try
            {
                mngCnt = CreateBaseInstance.CreateContentsManager( true );

                ContentsInfoLoad infoLoad = ContentsInfoLoad.Entity;
                // File details are loaded only when some file-level change is requested. Without
                // them cinfo.file is not used below.
                if (filestatus != ContentsFileStatus.Nothing || isRestoreOrgName || !string.IsNullOrEmpty(uniqueID) || changeFileSizeList != null)
                {  // ファイルのステータス、ファイル名、key、容量に指定があれば
                    infoLoad |= ContentsInfoLoad.Files;  // ファイル情報取得
                }
                Base.ContentsGetInfomation getInfo = new Base.ContentsGetInfomation();
                getInfo.sysID = sysID;
                getInfo.entityID = entityID;
                getInfo.load = infoLoad;

                Base.DBErrorInfo dbEI;
                Base.ContentsDetailInfo cinfo;
                if (!BesErrorUtl.IsSuccess(mngCnt.GetContentsInformation(getInfo, out cinfo, out dbEI)))
                {
                    retVal = Local.ConvertErr.Convert(BesErrorID.ErrorDB, dbEI);
                    throw new Exception(Local.ConvertErr.GetErrMessage(
                        "Cannot get contents info.", dbEI, false));
                }

                Base.ContentsChangeInfo changeInfo = new Base.ContentsChangeInfo();

                changeInfo.reqInfo.entityID = entityID;
                changeInfo.reqInfo.autoLink = false;

                Base.ContentsChangeInfo.ContentsEntityChangeInfo entity =
                    new Base.ContentsChangeInfo.ContentsEntityChangeInfo();

                // The entity status is left unchanged once the stored status counts as complete.
                if( !IsComplete( cinfo.entity.status ) ) { // 既に完了となっているならステータスは変更しない
                    entity.optInfo.status = status;
                }

                // The title goes to note for AV3 event contents and to title for all other kinds.
                if (cinfo.entity.kind.IsAv3EventContents())
                {
                    entity.optInfo.note = title;
                }
                else
                {
                    entity.optInfo.title = title;
                }
                // key1 is always set to dividedUniqueID, including when it is null.
                entity.optInfo.key1 = dividedUniqueID;
                
                changeInfo.entity = entity;

                // Any of the three upload statuses adds parameter 1, holding the user ID as a
                // string.
                if ((ContentsStatus.UploadNoIntChk == status) ||
                    (ContentsStatus.UploadIntChk == status) ||
                    (ContentsStatus.UploadIntChkErr == status))
                {
                    Base.ContentsChangeInfo.ContentsParameterChangeInfo param = new Base.ContentsChangeInfo.ContentsParameterChangeInfo();
                    param.reqInfo.no = 1;
                    param.optInfo.param1 = userID.ToString(); // userID が0の処理はない

                    changeInfo.parameter = new List<Base.ContentsChangeInfo.ContentsParameterChangeInfo>();
                    changeInfo.parameter.Add(param);
                }

                // File changes are attached only when file details were loaded and returned.
                if (cinfo.file != null) {
                    changeInfo.file = createFileChangeInfoList(cinfo.file, filestatus, isRestoreOrgName, uniqueID, changeFileSizeList);
                }

                BE.BesErrorID beRet = mngCnt.ChangeInfo(changeInfo, out dbEI);
                // A failed ChangeInfo returns the converted database error directly, without the
                // event-log entry that the catch block writes.
                if (!BesErrorUtl.IsSuccess(beRet)) {
                    return Local.ConvertErr.Convert(BesErrorID.ErrorDB, dbEI);
                }

                return UL.ULErrorID.ErrorSuccess;
            }
            catch (Exception e)
            {
                // エラーメッセージ出力（EventLog）
                BesOutputLog.OutputUploadEventLog(
                    BesOutputLog.StringList(
                         BesOutputLog.StringFormat("<RES>BERemoteClass_MngDB.ContentsListUpload.Exception", GetEntityIDString(entityID)), e.Message)
                        , false);

                return retVal;
            }
            finally
            {
                if (mngCnt != null)
                {
                    mngCnt.Dispose();
                    mngCnt = null;
                }
            }
        }

        /// <summary>
        /// Builds change entries only for files with at least one requested change. It returns null
        /// when none qualify, so no file list is attached to the request.
        /// </summary>
        private static List<Base.ContentsChangeInfo.ContentsFileChangeInfo> createFileChangeInfoList(
            List<Base.ContentsDetailInfo.ContentsFilesDetail> files,
            ContentsFileStatus filestatus,
            bool isRestoreOrgName,
            string uniqueID,
            Dictionary<string, long> changeFileSizeList
            ) {

            if (files == null) {
                return null;
            }

            List<Base.ContentsChangeInfo.ContentsFileChangeInfo> changeFileList = new List<Base.ContentsChangeInfo.ContentsFileChangeInfo>();

            for (int i = 0; i < files.Count; i++) {
                Base.ContentsDetailInfo.ContentsFilesDetail fileInfo = files[i];

                Base.ContentsChangeInfo.ContentsFileChangeInfo fileinfo =
                    new Base.ContentsChangeInfo.ContentsFileChangeInfo();

                // ファイルのNoはリストの順番から取得したものを使用する。
                fileinfo.reqInfo.no = fileInfo.no;

                // 変更リスト対象のファイルかどうか
                bool isChangeFile = false;

                // A file's status is changed only when a new status is given and its stored status
                // does not count as complete.
                if ((ContentsFileStatus.Nothing != filestatus) &&
                        (!IsComplete(fileInfo.status))) { // 完了となっているステータスは変更しない

                    fileinfo.optIndo.status = filestatus;
                    isChangeFile = true;
                }
                if (isRestoreOrgName) {
                    // Restoring the name sets fileName to the stored name with the uploading
                    // extension removed, by RemoveUploadingExtention.
                    fileinfo.optIndo.fileName = RemoveUploadingExtention(fileInfo.fileName);
                    isChangeFile = true;
                }
                // The key goes only to the first file in the loaded list, regardless of its name.
                if (!string.IsNullOrEmpty(uniqueID) && i == 0) {
                    fileinfo.optIndo.key = uniqueID;
                    isChangeFile = true;
                }
                // Sizes are matched by the stored file name. A negative value marks the file for
                // deletion and any other value sets compSize. For example, {"a.av": -1} deletes
                // a.av, and {"a.av": 2048} sets its compSize to 2048.
                if( (changeFileSizeList != null) && (changeFileSizeList.ContainsKey( fileInfo.fileName )) ) {
                    // changeFileSizeListの値がマイナスだったら削除
                    if( changeFileSizeList[fileInfo.fileName] < 0 ) {
                        fileinfo.reqInfo.delete = true;
                    }
                    else {
                        fileinfo.optIndo.compSize = changeFileSizeList[fileInfo.fileName];
                    }
                    isChangeFile = true;
                }
                {
                    // 変更がなかったら追加しない
                    if (isChangeFile) {
                        changeFileList.Add(fileinfo);
                    }
                }
            }

            // An empty list is returned as null, the same as when no files were given.
            if (0 >= changeFileList.Count) {
                return null;
            }

            return changeFileList;
        }

        /// <summary>
        /// Returns true when a full-access lock on the entity cannot be taken, with any exception
        /// counted the same way. Returns false when the lock call succeeds or the entity is
        /// unregistered.
        /// </summary>
        private bool IsLockContents() {
            if (!IsRegistered()) {
                return false;
            }

            IContentsManager mngCnt = null;

            try {
                ContentsLock lockInfo = ContentsLock.UseNewLock(sysID, entityID,
                    ContentsLockKind.AllFileAccess, 0, true);

                mngCnt = CreateBaseInstance.CreateContentsManager( true );
                Base.DBErrorInfo dbEI;
                long cookie;
                if (!BesErrorUtl.IsSuccess(mngCnt.LockContents(lockInfo, out cookie, out dbEI))) {
                    throw new Exception(Local.ConvertErr.GetErrMessage(
                        "Cannot get lock contents.", dbEI, false));
                }
                // Success of LockContents means the contents are reported as not locked.
                return false;
            } catch (Exception e) {
                // エラーメッセージ出力（EventLog）
                BesOutputLog.OutputUploadEventLog(
                    BesOutputLog.StringList(
                         BesOutputLog.StringFormat("<RES>BERemoteClass_MngDB.ContentsListUpload.Exception", this.GetEntityIDString()), e.Message)
                        , false);

                // Every exception here, including a failure to create the manager, is reported as
                // locked after being logged.
                return true;
            }
            finally
            {
                if (mngCnt != null)
                {
                    mngCnt.Dispose();
                    mngCnt = null;
                }
            }
        }


        #endregion private メソッド
    }
}
