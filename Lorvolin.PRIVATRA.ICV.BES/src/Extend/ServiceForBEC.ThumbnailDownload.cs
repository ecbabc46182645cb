/*
 * Serves client requests for a content's thumbnail and for downloading content files, answering
 * each with a SendDataPack that carries a ContentsEventArgs result and, on success, the path of a
 * local file to send. Both entry points check their input, take a content lock through the
 * contents manager, turn it into an update lock run by a named UpdateLocking thread kept in
 * args.InnerData, and then resolve the file path. GetThumbnail finds the thumbnail on the first
 * drive, copying it from Azure blob storage into a temp folder or generating it through
 * createThumbnailFile, which records a new file in the database through updateDBThumbnailFile.
 * SendDLFile uses getLockedEntityIDList to choose between building a bookmark file over several
 * locked contents and checking and fetching one file, and on Azure also fetches the AV files.
 * Exceptions inside the main work are caught and reported through args instead of escaping.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using System.IO;
using System.Net;
using Lorvolin.PRIVATRA.ICV.BES.Utility;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    /// <summary>
    /// BESサーバ BEC向けクラス
    /// </summary>
    internal partial class ServiceForBEC : BesDisposable, IServiceForBEC
    {
        #region Protect

        #region Thumbnail
        /// <summary>
        /// Client/Server用 サムネイル取得
        /// </summary>
        /// <param name="vManager">数値情報</param>
        /// <param name="pID">プロセスID</param>
        /// <param name="com">通信クラス</param>
        /// <param name="param">パラメータ</param>
        /// <param name="detail">コンテンツ情報</param>
        /// <param name="retPack">送信情報</param>
        /// <returns>true…正常 / false…異常</returns>
        protected bool GetThumbnail(ref IContentsManager vManager, ProcID pID, ref ITcpCom com, ref ContentsGetInfomation param, ref ContentsDetailInfo detail, out SendDataPack retPack)
        {
            ContentsEventArgs args = new ContentsEventArgs(pID);
            DBErrorInfo err = new DBErrorInfo();
            // Set before any early return, so every reply built by this method carries End = true
            // whether it succeeds or fails.
            args.End = true;

            // Checks run in a fixed order, each with its own error ID: a missing manager or lost
            // connection gives ErrorInServer, a missing request or detail gives InvalidParam, and
            // no drive gives InvalidFilePath. No lock has been taken yet on these paths.
            if (vManager == null || com == null || !com.Connected)
            {
                args.IsSuccess = false;
                args.ErrorErrID = DBErrorID.ErrorInServer;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, args);
                return false;
            }
            if (param == null || detail == null)
            {
                args.IsSuccess = false;
                args.ErrorErrID = DBErrorID.InvalidParam;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, args);
                return false;
            }
            // All later steps read only drive[0], so at least one drive entry is required.
            if (detail.drive == null || detail.drive.Count == 0)
            {
                args.IsSuccess = false;
                args.ErrorErrID = DBErrorID.InvalidFilePath;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, args);
                return false;
            }

            // The FileDownload lock on sysID and entityID must be obtained before any file is
            // touched; the code returned by LockContents is what the update lock below is built
            // from.
            ContentsLock lck = ContentsLock.UseNewLock(param.sysID, param.entityID, ContentsLockKind.FileDownload, 30, true);
            long updateLockCode;

            // Both start empty so the logging and failure paths always have a value; filePath is
            // attached to the reply only when args.IsSuccess is true.
            string filePath = string.Empty;
            string fileName = string.Empty;

            try
            {
                // When locking fails the manager's error is copied into args and no file work
                // runs; the failure reply is built after the try block.
                if (!BesErrorUtl.IsSuccess(vManager.LockContents(lck, out updateLockCode, out err)))
                {
                    BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.LockedContents", param.entityID, pID, err.errID), err.err), false);
                    args.IsSuccess = false;
                    args.Error = err;
                }
                else
                {
                    // After locking, the new-lock request is replaced by an update lock built from
                    // updateLockCode, and a named thread runs UpdateLocking with it; the thread is
                    // kept in args.InnerData, so it travels with args in the returned pack.
                    lck = ContentsLock.UseUpdateLock(updateLockCode, 30);
                    args.InnerData = new Thread(this.UpdateLocking)
                    {
                        Name = "Update Locking Thread (ServiceForBEC)"
                    };
                    ((Thread)args.InnerData).Start(lck);

                    #region サムネイル情報取得
                    // For Mk3, Bwc2, Mk4 and Bwc4 contents the thumbnail name comes from the file
                    // list entry of kind Thumbnail; all other kinds use the fixed
                    // BesEnviroment.ThumbnailName in the drive root.
                    if (ContentsKind.Mk3Contents == detail.entity.kind ||
                        ContentsKind.Bwc2Contents == detail.entity.kind ||
                        ContentsKind.Mk4Contents == detail.entity.kind ||
                        ContentsKind.Bwc4Contents == detail.entity.kind)
                    {
                        ContentsDetailInfo.ContentsFilesDetail thumb = detail.file.Find(item => ContentsFileKind.Thumbnail == item.kind);
                        // Example: drive root "D:\data\c1" and thumbnail entry "t.jpg" give
                        // "D:\data\c1\t.jpg". With no Thumbnail entry both values stay empty,
                        // which fails the Azure existence check or sends the local branch into
                        // createThumbnailFile.
                        filePath = thumb == null ? string.Empty : Path.Combine(detail.drive[0].fullPath, thumb.fileName);
                        fileName = thumb == null ? string.Empty : thumb.fileName;
                    }
                    else
                    {
                        filePath = Path.Combine(detail.drive[0].fullPath, BesEnviroment.ThumbnailName);
                        fileName = BesEnviroment.ThumbnailName;
                    }
                    #endregion


                    // ドライブへのログイン
                    if (!BesErrorUtl.IsSuccess(BesUtil.FWrapLoginDrive(new WrapperParam(detail.drive[0]), detail.drive[0].fullPath, detail.drive[0].account, detail.drive[0].password, true, false)))
                    {
                        // Keeps an error ID set earlier, otherwise uses ContentsNoExistFile; the
                        // log shows the drive root when no file path is known.
                        args.ErrorErrID = args.ErrorErrID != 0 ? args.ErrorErrID : DBErrorID.ContentsNoExistFile;
                        args.IsSuccess = false;
                        BesOutputLog.OutputBECEventLog(
                            BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.NoFilePath", string.IsNullOrEmpty(filePath) ? detail.drive[0].fullPath : filePath, pID)
                            , false);
                    }
                    else
                    {
                        // On Azure the thumbnail must exist as a blob; it is then cached locally
                        // and the local copy is what gets sent.
                        if (detail.drive[0].protocol == Protocol.MicrosoftAzureHttps)
                        {
                            // Azureの場合はブロブストレージからサムネイルを取得する

                            if (string.IsNullOrEmpty(filePath) ||
                                !BesUtil.MSAz_FileExists(new WrapperParam(detail.drive[0]), filePath))
                            {
                                args.ErrorErrID = DBErrorID.ContentsNoExistFile;
                                args.IsSuccess = false;
                                BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.NoFilePath",
                                        string.IsNullOrEmpty(filePath) ? detail.drive[0].fullPath : filePath
                                        , pID), false);
                            }
                            else
                            {
                                // Example: entityID 42 and fileName "t.jpg" give
                                // <AzureTempPath>\AzureThumbnail\42\t.jpg, so one entity's cached
                                // thumbnails share a folder.
                                string azureTempPath = Path.Combine(AzureTempFolder.AzureTempPath, "AzureThumbnail");
                                string folderName = Path.Combine(azureTempPath, detail.entityID.ToString());
                                string localSavePath = Path.Combine(folderName, fileName);
                                // 先にローカルにファイルがないか探してみる
                                if (string.IsNullOrEmpty(localSavePath) ||
                                    !File.Exists(localSavePath))
                                {
                                    // Directory.CreateDirectory also creates any missing parent
                                    // folders, such as AzureThumbnail itself.
                                    if (!Directory.Exists(folderName))
                                    {
                                        Directory.CreateDirectory(folderName);
                                    }

                                    string destFilePath;
                                    // The blob is downloaded only when no local copy exists yet; a
                                    // cached file is reused without contacting storage.
                                    if (!BesErrorUtl.IsSuccess(BesUtil.MSAz_GetBlob(new WrapperParam(detail.drive[0]), filePath, localSavePath
                                        , out destFilePath)))
                                    {
                                        args.ErrorErrID = DBErrorID.ContentsNoExistFile;
                                        args.IsSuccess = false;
                                        BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.NoFilePath",
                                                string.IsNullOrEmpty(filePath) ? detail.drive[0].fullPath : filePath
                                                , pID), false);
                                    }
                                }
                                // From here the local copy's path replaces the blob path; after a
                                // failed download args.IsSuccess is false, so the final reply does
                                // not carry it.
                                filePath = localSavePath;
                            }
                        }
                        else
                        { 
                            // On other protocols a missing thumbnail is generated;
                            // createThumbnailFile rewrites filePath through ref with the generated
                            // file's path when snapshot creation succeeds.
                            if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath))
                            {
                                if (!createThumbnailFile(vManager, detail, ref filePath))
                                {
                                    // Keeps any earlier error ID; filePath in the log may be empty
                                    // or already point at a generated file.
                                    args.ErrorErrID = args.ErrorErrID != 0 ? args.ErrorErrID : DBErrorID.ContentsNoExistFile;
                                    args.IsSuccess = false;
                                    BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.NoFilePath", filePath, pID), false);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception overrides an earlier error ID with ErrorInServer and is written to
                // both the event log and the error log.
                args.IsSuccess = false;
                args.ErrorErrID = DBErrorID.ErrorInServer;
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.Exception", pID), ex.Message), false);
                BesOutputLog.OutputError(ex.Message);
            }

            // Only a successful result attaches filePath to the reply; a failure reply carries
            // args alone.
            if (args.IsSuccess)
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, args, filePath, 0, 0);
            else
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, args);
            return args.IsSuccess;
        }

        /// <summary>
        /// サムネイル生成
        /// </summary>
        /// <param name="vManager">数値情報</param>
        /// <param name="detail">コンテンツ情報</param>
        /// <param name="thumbnailFilePath">生成パス</param>
        /// <returns>true…正常 / false…異常</returns>
        private bool createThumbnailFile(IContentsManager vManager, ContentsDetailInfo detail, ref string thumbnailFilePath)
        {
            // Splits the content's files by kind: AV and meta paths are joined with the drive
            // root, while a later Bookmark or Thumbnail entry overwrites an earlier one.
            // thumbnailFileNo stays null when no Thumbnail entry exists, which later selects
            // adding rather than changing the database row.
            var avList = new List<string>();
            var metaList = new List<string>();
            string bmkPath = string.Empty;
            string thumbnailFileName = string.Empty;
            int? thumbnailFileNo = null;
            if (detail.file != null)
            {
                foreach (var item in detail.file)
                {
                    if (ContentsFileKind.AvFile == item.kind)
                        avList.Add(Path.Combine(detail.drive[0].fullPath, item.fileName));
                    else if (ContentsFileKind.MetaFile == item.kind)
                        metaList.Add(Path.Combine(detail.drive[0].fullPath, item.fileName));
                    else if (ContentsFileKind.Bookmark == item.kind)
                        bmkPath = Path.Combine(detail.drive[0].fullPath, item.fileName);
                    else if (ContentsFileKind.Thumbnail == item.kind)
                    {
                        thumbnailFileName = item.fileName;
                        thumbnailFileNo = item.no;
                    }


                }
            }

            // A snapshot needs at least one AV and one meta file; returning here leaves
            // thumbnailFilePath unchanged.
            if (avList.Count == 0 || metaList.Count == 0)
                return false;

            CreateSnapshot createSnap;
            // Contents that are not AV3 event contents build the snapshot from the first AV and
            // meta file only; AV3 event contents pass every AV and meta file as arrays.
            if (!detail.entity.kind.IsAv3EventContents())
                createSnap = new CreateSnapshot(avList[0], metaList[0], bmkPath, detail.drive[0].fullPath);
            else
                createSnap = new CreateSnapshot(avList.ToArray(), metaList.ToArray(), bmkPath, detail.drive[0].fullPath);

            string path;
            // If creation fails, thumbnailFilePath is left as it was.
            if (!createSnap.Create(out path))
                return false;

            // Set before the database step, so on a later failure the caller logs the generated
            // path. The database is updated only when no thumbnail name was recorded or it differs
            // ignoring case; for example recorded "THUMB.JPG" and generated "thumb.jpg" need no
            // update.
            thumbnailFilePath = path;
            // DBに更新
            if (string.IsNullOrEmpty(thumbnailFileName) || !thumbnailFileName.Equals(Path.GetFileName(thumbnailFilePath), StringComparison.OrdinalIgnoreCase))
            {
                // Passes the existing file number, or null, so updateDBThumbnailFile knows whether
                // to add or change the row.
                var result = updateDBThumbnailFile(vManager, detail, thumbnailFileNo, thumbnailFilePath);
                if (!result)
                {
                    //DBと同期とれない場合は削除する
                    BesUtil.FWrapDeleteFile(new WrapperParam(detail.drive[0]), thumbnailFilePath, detail.drive[0].account, detail.drive[0].password, true);
                    // The generated file has already been deleted with the drive's credentials, so
                    // the drive does not keep a thumbnail the database does not list.
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// DBのサムネイルをUpdate
        /// </summary>
        /// <param name="vManager">数値情報</param>
        /// <param name="detail">コンテンツ情報</param>
        /// <param name="thumbnailFilePath">生成パス</param>
        /// <returns>true…正常 / false…異常</returns>
        private bool updateDBThumbnailFile(IContentsManager vManager, ContentsDetailInfo detail, int? thumbnailFileNo, string thumbnailFilePath)
        {
            // Any exception, such as FileInfo.Length throwing when the file does not exist, leads
            // to false.
            try
            {
                bool ret = false;
                DBErrorInfo e;
                // The file size is read from disk into the record, so the file must already exist
                // at thumbnailFilePath.
                FileInfo f = new FileInfo(thumbnailFilePath);
                // With no recorded thumbnail a new Thumbnail file row is added through AddInfo;
                // otherwise the row with that number is changed through ChangeInfo with delete set
                // to false. Both store only the file name, not its folder, with start and end set
                // to now and status Complete.
                if (!thumbnailFileNo.HasValue)
                {
                    ContentsAddInfo req = new ContentsAddInfo();
                    ContentsAddInfo.ContentsFileSet fs = new ContentsAddInfo.ContentsFileSet();
                    req.reqInfo.entityID = detail.entityID;
                    req.file = new List<ContentsAddInfo.ContentsFileSet>();
                    fs.compSize = f.Length;
                    fs.fileName = Path.GetFileName(thumbnailFilePath);
                    fs.kind = ContentsFileKind.Thumbnail;
                    fs.regStart = DateTime.Now;
                    fs.regEnd = DateTime.Now;
                    fs.regSource = AddtoLibSource.Nothing;
                    fs.status = ContentsFileStatus.Complete;
                    req.file.Add(fs);

                    // Only the success of the call decides the result; the returned error info is
                    // not passed on.
                    ret = BesErrorUtl.IsSuccess(vManager.AddInfo(req, out e));
                }
                else
                {
                    ContentsChangeInfo req = new ContentsChangeInfo();
                    req.reqInfo.entityID = detail.entityID;
                    req.file = new List<ContentsChangeInfo.ContentsFileChangeInfo>();
                    ContentsChangeInfo.ContentsFileChangeInfo fs = new ContentsChangeInfo.ContentsFileChangeInfo();
                    fs.reqInfo.no = thumbnailFileNo.Value;
                    fs.reqInfo.delete = false;
                    fs.optIndo.compSize = f.Length;
                    fs.optIndo.fileName = Path.GetFileName(thumbnailFilePath);
                    fs.optIndo.kind = ContentsFileKind.Thumbnail;
                    fs.optIndo.regStart = DateTime.Now;
                    fs.optIndo.regEnd = DateTime.Now;
                    fs.optIndo.regSource = AddtoLibSource.Nothing;
                    fs.optIndo.status = ContentsFileStatus.Complete;
                    req.file.Add(fs);

                    // Same fields as the add branch, but addressed by the existing row number.
                    ret = BesErrorUtl.IsSuccess(vManager.ChangeInfo(req, out e));
                }
                return ret;
            }
            catch
            {
            }
            return false;
        }
        #endregion

        #region DLFile
        /// <summary>
        /// コンテンツのファイルダウンロードのためのファイルパス取得
        /// </summary>
        /// <param name="vManager">IContentsManager</param>
        /// <param name="pID">ProcID</param>
        /// <param name="com">ITcpCom</param>
        /// <param name="param">ContentsDownLoadFile</param>
        /// <param name="retPack">戻りSendDataPack</param>
        /// <returns>true .. 正常 / false .. 異常</returns>
        protected bool SendDLFile(ref IContentsManager vManager, ProcID pID, ref ITcpCom com, ref ContentsDownLoadFile param, out SendDataPack retPack)
        {
            // Uses the same reply style as GetThumbnail; End is set before the early returns
            // below.
            ContentsEventArgs args = new ContentsEventArgs(pID);
            args.End = true;

            if (vManager == null || com == null || !com.Connected)
            {
                args.IsSuccess = false;
                args.ErrorErrID = DBErrorID.ErrorInServer;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, args);
                return false;
            }
            // A download needs a source file name; without it the request is rejected as
            // InvalidParam before any lock is taken.
            if (param == null || param.srcFileName == null)
            {
                args.IsSuccess = false;
                args.ErrorErrID = DBErrorID.InvalidParam;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, args);
                return false;
            }

            DBErrorInfo err = new DBErrorInfo();
            // Unlike GetThumbnail, the lock is made with 60 and false, and the update lock below
            // also uses 60.
            ContentsLock lck = ContentsLock.UseNewLock(param.sysID, param.entityID, ContentsLockKind.FileDownload, 60, false);
            long updateLockCode;
            // Link locking is on whenever a download option is given and is not Nothing; the same
            // flag is stored on the lock and later decides how getLockedEntityIDList finds the
            // locked contents.
            bool isLinkLock = (param.downloadOption.HasValue &&
                ContentsDownLoadFile.DownloadOption.Nothing != param.downloadOption);
            // Wraps the connection once; the same client is handed to both createBookmarkFile and
            // MSAzDLFile.
            IBESClient client = new TCPClient(com);
            try
            {
                lck.NewLock.linkLock = isLinkLock;
                // A lock failure returns from inside the try block with the manager's error in
                // args.
                if (!BesErrorUtl.IsSuccess(vManager.LockContents(lck, out updateLockCode, out err)))
                {
                    BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.LockedContents", param.entityID, pID, err.errID), err.err), false);
                    args.IsSuccess = false;
                    args.Error = err;

                    retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, args);
                    return false;
                }

                // Same update-lock thread pattern as GetThumbnail, kept in args.InnerData.
                lck = ContentsLock.UseUpdateLock(updateLockCode, 60);
                args.InnerData = new Thread(this.UpdateLocking)
                {
                    Name = "Update Locking Thread (ServiceForBEC)"
                };
                ((Thread)args.InnerData).Start(lck);

                // ロック情報取得
                var listEntity = getLockedEntityIDList(vManager, param.entityID, isLinkLock, updateLockCode, out err);
                // A null list means the lookup failed, and an empty list means the lock covers no
                // contents; both are reported with the error from the lookup.
                if (listEntity == null || listEntity.Count == 0)
                {
                    BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.LockedContents", param.entityID, pID, err.errID), err.err), false);
                    args.IsSuccess = false;
                    args.Error = err;

                    retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, args);
                    return false;
                }

                // Several locked contents, or the MergeForMKCont option, lead to building a
                // bookmark file for the client address; otherwise the single file is checked and
                // then transferred with MSAzDLFile.
                if (1 < listEntity.Count || ContentsDownLoadFile.DownloadOption.MergeForMKCont == param.downloadOption)
                    createBookmarkFile(ref vManager, pID, ref param, ref args, listEntity, ((IPEndPoint)com.RemotePoint).Address, client);
                else
                {
                    // checkDownloadFile reports through args; the transfer runs only when that
                    // check left args successful.
                    checkDownloadFile(ref vManager, pID, ref param, ref args);   // ファイルチェック

                    if (args.IsSuccess)
                    {
                        if (!MSAzDLFile(param, param.srcFileName, ((IPEndPoint)com.RemotePoint).Address, client))
                        {
                            // A failed transfer throws a plain exception so the catch block turns
                            // it into ErrorInServer.
                            throw new Exception();
                        }
                    }
                }


                // 以下、マージされていなくても確認する場合
                bool isAV = false;
                // Runs after both branches above. On Azure, MergeBookmarkForAVV selects the AV
                // set; failing that, the azureAV3Download flag selects the AV3 set. Other
                // protocols set neither flag.
                bool isAzAv = false;
                if (param.protocol == (ushort)Protocol.MicrosoftAzureHttps)
                {
                    if (param.downloadOption == ContentsDownLoadFile.DownloadOption.MergeBookmarkForAVV)
                    {
                        isAV = true;
                    }
                    else if (param.azureAV3Download)
                    {
                        isAzAv = true;
                    }
                }

                // The content record is read with Values loading, under the requesting user's ID,
                // to learn its kind and file list.
                if (isAV || isAzAv)
                {
                    // 先にコンテンツを取得しておく
                    ContentsGetInfomation getInfo = new ContentsGetInfomation();
                    getInfo.sysID = param.sysID;
                    getInfo.entityID = param.entityID;
                    getInfo.load = ContentsInfoLoad.Values;
                    getInfo.isUserPermissionUser = (int)vManager.ProcessUserID;
                    ContentsDetailInfo info;
                    if (!BesErrorUtl.IsSuccess(vManager.GetContentsInformation(getInfo, out info, out err)))
                    {
                        BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotGetContInfoForProcess", param.entityID, pID, err.errID), err.err), false);
                        args.IsSuccess = false;
                        args.Error = err;

                        retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, args);
                        return false;
                    }

                    // The AV set accepts AVContents plus Mk3, Bwc2, Mk4 and Bwc4; the AV3 set
                    // accepts only the latter four.
                    if ((isAV && (
                        info.entity.kind == ContentsKind.AVContents ||
                        info.entity.kind == ContentsKind.Mk3Contents ||
                        info.entity.kind == ContentsKind.Bwc2Contents ||
                        info.entity.kind == ContentsKind.Mk4Contents ||
                        info.entity.kind == ContentsKind.Bwc4Contents))
                        || (isAzAv && (
                        info.entity.kind == ContentsKind.Mk3Contents ||
                        info.entity.kind == ContentsKind.Bwc2Contents ||
                        info.entity.kind == ContentsKind.Mk4Contents ||
                        info.entity.kind == ContentsKind.Bwc4Contents)
                        ))
                    {
                        // AVV or AV3の場合はAVタイプのファイルもdownload
                        for (int i = 0; i < info.file.Count; i++)
                        {
                            // Example: srcFileName "c1/main.mp4" and AV file "a.av" give
                            // "c1/a.av"; each AV file is looked for beside the requested file.
                            if (info.file[i].kind == ContentsFileKind.AvFile)
                            {
                                // Any missing AV file fails the whole request, even when the main
                                // file was already transferred.
                                if (!BesUtil.MSAz_FileExists(new WrapperParam(param),
                                    Path.Combine(Path.GetDirectoryName(param.srcFileName), info.file[i].fileName)))
                                {
                                    // 一つでも、存在しない場合は、エラー
                                    throw new Exception();
                                }

                                // Each AV file is transferred to the same client; a failed
                                // transfer also fails the whole request.
                                if (!MSAzDLFile(param, Path.Combine(Path.GetDirectoryName(param.srcFileName), info.file[i].fileName), ((IPEndPoint)com.RemotePoint).Address,
                                    client))
                                {
                                    throw new Exception();
                                }
                            }

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including those thrown on purpose above, overrides the result
                // with ErrorInServer and is logged.
                args.IsSuccess = false;
                args.ErrorErrID = DBErrorID.ErrorInServer;
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.Exception", pID), ex.Message), false);
                BesOutputLog.OutputError(ex.Message);
            }

            // On Azure the reply points at the local copy: MSAzGetLocalPath gives the folder for
            // this entity, source folder and client address, which is also returned in
            // args.UserData, and the file name of srcFileName is joined to it.
            if (args.IsSuccess)
            {
                if (param.protocol == (ushort)Protocol.MicrosoftAzureHttps)
                {
                    string localPathCheck;
                    MSAzGetLocalPath(param.entityID, Path.GetDirectoryName(param.srcFileName), ((IPEndPoint)com.RemotePoint).Address,
                        out localPathCheck);
                    args.UserData = localPathCheck;
                
                   // BES内でダウンロードしたファイルをClientへと転送する
                    retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, args,
                    Path.Combine(localPathCheck, Path.GetFileName((param.srcFileName))),
                    0, param.startByte, param.endByte);
                }
                else
                {
                    // Other protocols send srcFileName itself; both success replies pass the
                    // requested startByte and endByte range.
                    retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, args, param.srcFileName, 0, param.startByte, param.endByte);
                }
            }
            else
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, args);
            return args.IsSuccess;
        }

        /// <summary>
        /// ロックされているコンテンツ情報一覧取得
        /// </summary>
        /// <param name="vManager">IContentsManager</param>
        /// <param name="entityID">コンテンツ情報ID</param>
        /// <param name="linklock">紐ずきコンテンツを含めるか</param>
        /// <param name="lockID">ロックID</param>
        /// <param name="err">エラー情報</param>
        /// <returns></returns>
        protected List<int> getLockedEntityIDList(IContentsManager vManager, int entityID, bool linklock, long lockID, out DBErrorInfo err)
        {
            // Starts with a fresh error object so the non-link path, which makes no manager call,
            // still returns one.
            err = new DBErrorInfo();

            List<int> result = new List<int>();
            // With link locking, every content held under lockID is returned; any failure or a
            // missing result gives null, which SendDLFile reports as an error. An empty contInfo
            // gives an empty list, which SendDLFile also rejects.
            if (linklock)
            {
                ContentsGetLocked lockInfo = new ContentsGetLocked();
                lockInfo.lockID = lockID;
                LockedContentsResult ret;
                if (!BesErrorUtl.IsSuccess(vManager.GetLockedContents(lockInfo, out ret, out err)) || ret == null || ret.contInfo == null)
                {
                    return null;
                }
                else
                {
                    foreach (var item in ret.contInfo)
                    {
                        result.Add(item.entityID);
                    }
                }
            }
            else
            {
                // Without link locking the list holds only the requested entity, so SendDLFile
                // takes the single-file path unless MergeForMKCont is set.
                result.Add(entityID);
            }
            return result;

        }

        #endregion

        #endregion
    }
}
