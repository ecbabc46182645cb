/*
 * Registers and updates upload entries in a contents database and checks the storage they go to.
 * SearchID and SearchIDMP4 look up existing entries; InitDB creates a new entity;
 * UpdateDBDriveInfo re-registers an existing one; UpdateMP4DB and UpdateLog change MP4 and log
 * records. The shared entityID field is set by SearchID (on a match) and by InitDB.
 * UpdateDBDriveInfo, GetSavePath and the log helpers read it, so one of the first two has to run
 * before them. Each database step opens its own manager and disposes it in a finally block or a
 * using block. The static helpers work only on the values passed to them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

using Lorvolin.PRIVATRA.ICV.Utility;
using Lorvolin.PRIVATRA.ICV.COMMON;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Utility;


namespace Lorvolin.PRIVATRA.ICV.BES.Local
{
    partial class DBContentsManager
    {
        #region 情報取得

        /// <summary>
        /// Looks up an existing entity for uniqueID and, for AV3 uploads, also works out the
        /// divided ID. A complete entity ends the search with IntegrityCheckFailure or
        /// AlreadyImported. A match that is not complete stores the first match's entityID and
        /// returns NoAdvancedFileSys. No match also returns NoAdvancedFileSys but leaves entityID
        /// untouched, so only that field tells the two cases apart. A failing database search
        /// throws instead of returning a code.
        /// </summary>
        private ULErrorID SearchID(string uniqueID, string[] fileList, long[] sizeList, bool isAv3, bool divided, out string dividedUniqueID)
        {
            // The out value is set before the empty-ID check, so every return, including non-AV3
            // calls, hands back null unless the AV3 branch fills it.
            dividedUniqueID = null;
            if (string.IsNullOrEmpty(uniqueID))
            {
                return ULErrorID.ParameterError;
            }

            string[] targetFileList = null; //指定フォルダに存在するファイル
            if (isAv3)
            {
                // File names still being uploaded carry the uploading extension, so it is stripped
                // before EventUtility derives IDs from the names and sizes.
                targetFileList = fileList.ToList().ConvertAll<string>(item => { return RemoveUploadingExtention(item); }).ToArray();

                //分割IDの取得
                dividedUniqueID = (divided) ? uniqueID : EventUtility.GetDividedEventID(targetFileList, sizeList);
            }

            ContentsSearchKeyResult res = null;

            //エンティティー検索
            using (IContentsManager mng = CreateBaseInstance.CreateContentsManager(true))
            {
                ContentsKeySearchParam param = new ContentsKeySearchParam();
                param.key = uniqueID;
                // A divided ID is searched with the All option, and a plain event ID is searched
                // only against the unique ID.
                param.searchOption = (divided) ? ContentsKeySearchParam.ContentsKeySearchOption.All : ContentsKeySearchParam.ContentsKeySearchOption.uniqueID;

                DBErrorInfo dbErr;
                if (!BesErrorUtl.IsSuccess(mng.SearchKey(param, out res, out dbErr)))
                {
                    throw new Exception(ConvertErr.GetErrMessage("Cannot search entity info.", dbErr, false));
                }

                if (null == res.contInfo || res.contInfo.Count <= 0)
                {
                    // Only AV3 uploads get a second search. Non-AV3 lookups that find nothing go
                    // straight to the empty-result return below.
                    if (isAv3)
                    {
                        //分割ID、イベントIDのどちらでもなかった場合は、分割IDとイベントIDを逆にして検索をかける
                        param.key = (divided) ? EventUtility.GetEventUniqueID(targetFileList, sizeList) : dividedUniqueID;  //逆指定
                        // The option is swapped along with the key. When divided is true, the
                        // derived event unique ID is searched as a unique ID. Otherwise the
                        // derived divided ID is searched with All.
                        param.searchOption = (divided) ? ContentsKeySearchParam.ContentsKeySearchOption.uniqueID : ContentsKeySearchParam.ContentsKeySearchOption.All;
                        if (!BesErrorUtl.IsSuccess(mng.SearchKey(param, out res, out dbErr)))
                        {
                            throw new Exception(ConvertErr.GetErrMessage("Cannot search entity info.(search divided event)", dbErr, false));
                        }
                    }
                }
            }

            // This test covers both the first search and the AV3 retry. Whichever result res holds
            // last decides the outcome.
            if (null == res.contInfo || 0 == res.contInfo.Count)
            {
                return ULErrorID.NoAdvancedFileSys;
            }

            foreach (ContentsIDInfo entity in res.contInfo)
            {
                // Any one complete entity in the list ends the loop, even if other matches are
                // still uploading.
                if (DBContentsManager.IsComplete(entity.status))
                {
                    // IsComplete treats UploadIntChkErr as complete, since it is not among the
                    // four excluded statuses. That is why this status is checked here and reported
                    // separately from AlreadyImported.
                    if (ContentsStatus.UploadIntChkErr == entity.status)
                    {
                        //アップロード時の整合性エラーが発生したイベント
                        return ULErrorID.IntegrityCheckFailure;
                    }

                    BesOutputLog.OutputUploadEventLog(BesOutputLog.StringFormat("<RES>BERemoteClass_MngDB.ContentsListUpload.Complete", entity.entityID.ToString(), uniqueID), false);
                    return ULErrorID.AlreadyImported;
                }
            }

            // With no complete entity among the matches, the first one is reused, so later steps
            // update it instead of creating a new entity.
            entityID = res.contInfo[0].entityID;

            return ULErrorID.NoAdvancedFileSys;
        }

        /// <summary>
        /// Searches the MP4 list for one contents ID and request ID and fills result. If the
        /// database call fails it throws. An empty or null contInfo gives ParameterError, and any
        /// match gives NoAdvancedFileSys.
        /// </summary>
        private ULErrorID SearchIDMP4(int contentsID, long requestID, string[] fileList, long[] sizeList, out ContentsMP4SearchResult result)
        {
            result = new ContentsMP4SearchResult();

            using (IContentsManager mng = CreateBaseInstance.CreateContentsManager(true))
            {
                ContentsMP4SearchParam param = new ContentsMP4SearchParam();
                param.contentsID = contentsID;
                param.requestID = requestID;
                param.status = new List<QueueStatus>();
                // Every QueueStatus value is added, so the search does not filter by queue status.
                foreach (QueueStatus status in Enum.GetValues(typeof(QueueStatus)))
                {
                    param.status.Add(status);
                }

                DBErrorInfo dbErr;
                if (!BesErrorUtl.IsSuccess(mng.SearchMP4List(param, out result, out dbErr)))
                {
                    throw new Exception(ConvertErr.GetErrMessage("Cannot search mp4 info.", dbErr, false));
                }
            }

            // Result is never null here because it is created at the start, but the manager may
            // replace it through the out parameter.
            if (null == result.contInfo || result.contInfo.Count <= 0)
            {
                return ULErrorID.ParameterError;
            }

            return ULErrorID.NoAdvancedFileSys;
        }

        #endregion

        #region 登録

        /// <summary>
        /// Re-registers the entity held in entityID for a new upload in two database calls. The
        /// first call, ChangeInfo, sets the entity fields. The second call, AddInfo, wipes the
        /// entity's lists and adds one drive and at most one file. The first call must succeed, or
        /// the lists are never reset.
        /// </summary>
        private ULErrorID UpdateDBDriveInfo(int driveID, string path, ContentsKind kind, string file, ContentsFileKind filekind, string uniqueID, string dividedUniqueID, string title, AddtoLibSource src)
        {
            // Without registration nothing is written and NoLicense is returned.
            if (!IsRegistered())
            {
                return ULErrorID.NoLicense;
            }


            IContentsManager mng = null;
            DBErrorInfo dbErr;
            ULErrorID resID = ULErrorID.ParameterError;

            try
            {
                mng = CreateBaseInstance.CreateContentsManager(true);

                #region エンティティー情報変更(ステータスを変更するために実施)

                ContentsChangeInfo param = new ContentsChangeInfo();
                param.reqInfo.entityID = entityID;
                param.reqInfo.autoLink = false; //新規制御でAddInfoを呼ぶので内部で制御するとステータス管理できないのでAutoLinkはありえない

                ContentsChangeInfo.ContentsEntityChangeInfo entityChg = new ContentsChangeInfo.ContentsEntityChangeInfo();
                // The status goes back to Upload, so IsComplete reports false for this entity
                // until the status changes again.
                entityChg.optInfo.status = ContentsStatus.Upload;

                //アップロード時には削除フラグを必ずオフにしておく
                entityChg.optInfo.noAutoDelete = false;

                // AV3 event contents keep the title in the note field, and other kinds keep it in
                // title. InitDB uses the same split.
                if (ContentsKindExtension.IsAv3EventContents(kind))
                {
                    entityChg.optInfo.note = title;
                }
                else
                {
                    entityChg.optInfo.title = title;
                }

                //分割IDを登録しておく
                entityChg.optInfo.key1 = dividedUniqueID;

                param.entity = entityChg;

                // A failed change throws into the catch below, and AddInfo is then not attempted.
                if (!BesErrorUtl.IsSuccess(mng.ChangeInfo(param, out dbErr)))
                {
                    throw new Exception(ConvertErr.GetErrMessage("Cannot change entity info.", dbErr, false));
                }

                #endregion

                #region 新規制御のためにクリアして新規リストを登録し直す

                ContentsAddInfo addInfo = new ContentsAddInfo();

                //ユーザ処理関係
                addInfo.reqInfo.entityID = entityID;
                // Unlike the ChangeInfo call above, this call enables autoLink.
                addInfo.reqInfo.autoLink = true;

                // Every clear flag is set, so all of the entity's old lists are removed. Only what
                // is added here remains: one drive and, if file is given, one file.
                addInfo.reqInfo.fileClear = true;
                addInfo.reqInfo.bookClear = true;
                addInfo.reqInfo.officerClear = true;
                addInfo.reqInfo.eventsClear = true;
                addInfo.reqInfo.fileinfoClear = true;
                addInfo.reqInfo.gpioClear = true;
                addInfo.reqInfo.caseFileClear = true;
                addInfo.reqInfo.driveClear = true;
                addInfo.reqInfo.inputInfoClear = true;
                addInfo.reqInfo.streamInfoClear = true;
                addInfo.reqInfo.presetInfoClear = true;
                addInfo.reqInfo.parameterClear = true;

                ContentsAddInfo.ContentsDriveSet drv = new ContentsAddInfo.ContentsDriveSet();
                drv.driveID = driveID;
                drv.path = path;
                drv.invalid = false;

                addInfo.drive = new List<ContentsAddInfo.ContentsDriveSet>();
                addInfo.drive.Add(drv);

                // An empty or null file registers the drive alone. Otherwise only the file name
                // part is stored, e.g. "D:\in\a.av3" becomes "a.av3". It is stored with Uploading
                // status, a start time of now and compSize 0.
                if (!string.IsNullOrEmpty(file))
                {
                    ContentsAddInfo.ContentsFileSet fs = new ContentsAddInfo.ContentsFileSet();
                    fs.kind = filekind;
                    fs.key = uniqueID;
                    fs.fileName = Path.GetFileName(file);
                    fs.status = ContentsFileStatus.Uploading;
                    fs.regStart = System.DateTime.Now;
                    fs.regSource = src;
                    //初期値で0をいれておく
                    fs.compSize = 0;

                    addInfo.file = new List<ContentsAddInfo.ContentsFileSet>();
                    addInfo.file.Add(fs);
                }

                if (!BesErrorUtl.IsSuccess(mng.AddInfo(addInfo, out dbErr)))
                {
                    throw new Exception(ConvertErr.GetErrMessage("Cannot add drive info.", dbErr, false));
                }

                #endregion

                return ULErrorID.NoAdvancedFileSys;
            }
            catch (Exception ex)
            {
                // resID is never assigned anything else in this method, so every exception ends
                // with ParameterError and a log entry with the current entity ID.
                if (ULErrorUtl.IsSuccess(resID))
                {
                    resID = ULErrorID.ParameterError;
                }

                BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList(new string[] {
                    BesOutputLog.StringFormat("<RES>BERemoteClass_MngDB.ContentsListUpload.Exception", this.GetEntityIDString()),
                    ex.Message
                }), false);

                return resID;
            }
            finally
            {
                // The manager is disposed on every path, including the early return inside try.
                if (null != mng)
                {
                    mng.Dispose();
                    mng = null;
                }
            }
        }

        /// <summary>
        /// Creates a new entity in Upload status with one drive, an optional file and one parameter
        /// row. It then stores the new ID in entityID. Title placement and the file entry follow
        /// the same rules as UpdateDBDriveInfo. The field requestID is used only for MP4 contents.
        /// </summary>
        private ULErrorID InitDB(int driveID, string path, ContentsKind kind, string file, ContentsFileKind filekind, string uniqueID, string dividedUniqueID, string title, AddtoLibSource src)
        {
            IContentsManager mng = null;
            DBErrorInfo dbErr;
            ULErrorID resID = ULErrorID.ParameterError;

            try
            {
                int newEntityID;
                ContentsEntitySet entity = new ContentsEntitySet();
                entity.reqInfo.autoLink = false;

                entity.reqEntity.kind = kind;
                entity.reqEntity.status = ContentsStatus.Upload;

                if (ContentsKindExtension.IsAv3EventContents(kind))
                {
                    entity.reqEntity.note = title;
                }
                else
                {
                    entity.reqEntity.title = title;
                }

                entity.reqEntity.key1 = dividedUniqueID;

                // Only MP4 contents carry the request ID from the class field. Other kinds leave
                // it at its default.
                if (kind == ContentsKind.MP4Contents)
                {
                    entity.reqEntity.requestID = requestID;
                }

                ContentsEntitySet.ContentsDriveSet drv = new ContentsEntitySet.ContentsDriveSet();
                drv.driveID = driveID;
                drv.path = path;
                drv.invalid = false;

                entity.drive = new List<ContentsEntitySet.ContentsDriveSet>();
                entity.drive.Add(drv);

                if (!string.IsNullOrEmpty(file))
                {
                    ContentsEntitySet.ContentsFileSet fs = new ContentsEntitySet.ContentsFileSet();
                    fs.kind = filekind;
                    fs.key = uniqueID;
                    fs.fileName = Path.GetFileName(file);
                    fs.status = ContentsFileStatus.Uploading;
                    fs.regStart = System.DateTime.Now;
                    fs.regSource = src;
                    //初期値で0をいれておく
                    fs.compSize = 0;

                    entity.file = new List<ContentsEntitySet.ContentsFileSet>();
                    entity.file.Add(fs);
                }

                // A single parameter row is always added, with number 1 and the text "-1".
                ContentsEntitySet.ContentsParameterSet para = new ContentsEntitySet.ContentsParameterSet();
                para.no = 1;
                para.param1 = (-1).ToString();
                entity.parameter = new List<ContentsEntitySet.ContentsParameterSet>();
                entity.parameter.Add(para);

                mng = CreateBaseInstance.CreateContentsManager(true);
                // ProcessUserID is set only for a positive user ID. Zero or a negative value
                // leaves the manager's default.
                if (0 < this.userID)
                {
                    mng.ProcessUserID = this.userID;
                }
                if (!BesErrorUtl.IsSuccess(mng.Add(entity, out newEntityID, out dbErr)))
                {
                    // resID now holds the code converted from the database error, and that is what
                    // the catch returns unless ULErrorUtl counts it as success.
                    resID = ConvertErr.Convert(BesErrorID.ErrorNetConnect, dbErr);
                    throw new Exception(ConvertErr.GetErrMessage("Cannot add entity info.", dbErr, false));
                }
                // entityID changes only after a successful Add. A failure leaves the previous
                // value, which the catch log then prints.
                entityID = newEntityID;

                // contentslistuploadにログ登録

                try
                {
                    // This log is written only when a file entry was added. Its own try/catch
                    // keeps a logging failure from turning the successful Add into an error
                    // result.
                    if (null != entity.file && 0 < entity.file.Count)
                    {
                        BesOutputLog.OutputUploadEventLog(BesOutputLog.StringFormat("<RES>BERemoteClass_MngDB.ContentsListUpload.InitDB", entity.file[0].fileName), true);
                    }
                }
                catch
                {
                    // 処理成功時のログ出力なのでエラー出力しない
                }

                return ULErrorID.NoAdvancedFileSys;
            }
            catch (Exception ex)
            {
                // A code that ULErrorUtl counts as success is replaced with NoLicense, so the
                // caller does not get a success code for a failure. Exceptions before Add leave
                // ParameterError.
                if (ULErrorUtl.IsSuccess(resID))
                {
                    resID = ULErrorID.NoLicense;
                }

                BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList(new string[] {
                    BesOutputLog.StringFormat("<RES>BERemoteClass_MngDB.ContentsListUpload.Exception", this.GetEntityIDString()),
                    ex.Message
                }), false);

                return resID;
            }
            finally
            {
                if (null != mng)
                {
                    mng.Dispose();
                    mng = null;
                }
            }
        }

        /// <summary>
        /// Writes the status and progress from mp4info into the MP4 record for contentsid and
        /// requestid, using one ChangeInfo call. Failures map to error codes the same way as in
        /// InitDB.
        /// </summary>
        private ULErrorID UpdateMP4DB(int driveid, int contentsid, long requestid, string path, string file, ContentsMP4Info mp4info)
        {
            IContentsManager mng = null;
            DBErrorInfo dbErr;
            ULErrorID resID = ULErrorID.ParameterError;

            try
            {
                ContentsChangeInfo param = new ContentsChangeInfo();
                param.reqInfo = new ContentsChangeInfo.ContentsChangeInfoReq();
                // The entity ID in the request is the contents ID itself, not the class field
                // entityID.
                param.reqInfo.entityID = contentsid;

                ContentsChangeInfo.ContentsMP4ChangeInfo item = new ContentsChangeInfo.ContentsMP4ChangeInfo();
                item.contentsID = contentsid;
                item.requestID = requestid;
                item.path = path;
                // Only status and progress are copied from mp4info. The path comes from the
                // parameter.
                item.status = mp4info.status;
                item.progress = mp4info.progress;

                param.mp4Info = new List<ContentsChangeInfo.ContentsMP4ChangeInfo>();
                param.mp4Info.Add(item);

                mng = CreateBaseInstance.CreateContentsManager(true);
                if (0 < this.userID)
                {
                    mng.ProcessUserID = this.userID;
                }
                if (!BesErrorUtl.IsSuccess(mng.ChangeInfo(param, out dbErr)))
                {
                    resID = ConvertErr.Convert(BesErrorID.ErrorNetConnect, dbErr);
                    throw new Exception(ConvertErr.GetErrMessage("Cannot add mp4 info.", dbErr, false));
                }

                return ULErrorID.NoAdvancedFileSys;
            }
            catch (Exception ex)
            {
                if (ULErrorUtl.IsSuccess(resID))
                {
                    resID = ULErrorID.NoLicense;
                }

                BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList(new string[] {
                    BesOutputLog.StringFormat("<RES>BERemoteClass_MngDB.ContentsListUpload.Exception", this.GetEntityIDString()),
                    ex.Message
                }), false);

                return resID;
            }
            finally
            {
                if (null != mng)
                {
                    mng.Dispose();
                    mng = null;
                }
            }
        }


        /// <summary>
        /// Asks the log manager to change the contents ID tied to entityID and logs the old ID and
        /// the new ID. The parameter hides the field of the same name, so the database call and
        /// both log entries use the value passed in.
        /// </summary>
        private ULErrorID UpdateLog(int entityID)
        {
            ILogManager mng = null;
            DBErrorInfo dbErr;
            ULErrorID resID = ULErrorID.ParameterError;

            try
            {
                mng = CreateBaseInstance.CreateLogManager(true);
                int newContentsID;
                // newContentsID is only read after a successful call, for the log entry below.
                if (!BesErrorUtl.IsSuccess(mng.ChangeContentsID(entityID, out newContentsID, out dbErr)))
                {
                    resID = ConvertErr.Convert(BesErrorID.ErrorNetConnect, dbErr);
                    throw new Exception(ConvertErr.GetErrMessage("Cannot update log info.", dbErr, false));
                }
 
                // contentslistuploadにログ登録
                BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList(new string[] {
                    BesOutputLog.StringFormat("<RES>BERemoteClass_MngDB.ContentsListUpload.LogInfoContentsIdUpdated", entityID, newContentsID)
                }), true);

                return ULErrorID.NoAdvancedFileSys;
            }
            catch (Exception ex)
            {
                if (ULErrorUtl.IsSuccess(resID))
                {
                    resID = ULErrorID.NoLicense;
                }

                // The entity ID logged here is the parameter, not the field that
                // GetEntityIDString() without arguments reads.
                BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList(new string[] {
                    BesOutputLog.StringFormat("<RES>BERemoteClass_MngDB.ContentsListUpload.Exception", GetEntityIDString(entityID)),
                    ex.Message
                }), false);

                return resID;
            }
            finally
            {
                if (null != mng)
                {
                    mng.Dispose();
                    mng = null;
                }
            }
        }

        #endregion

        #region 保存先情報取得
        /// <summary>
        /// Returns the cached savePath, or fetches the drive of entityID, checks it, logs in to it
        /// and caches its fullPath. Any failure is logged and returns null. For an unfinished
        /// import on a drive that fails the path check, the entity's files are deleted from that
        /// drive first.
        /// </summary>
        private string GetSavePath()
        {
            // When not registered, the cached value is returned unchecked, and it may be null.
            if (!IsRegistered())
            {
                return savePath;
            }

            // A non-empty cached path skips the database, so only the first call per instance
            // reaches the checks below.
            if (!string.IsNullOrEmpty(savePath))
            {
                return savePath;
            }

            DBErrorInfo dbErr;
            IContentsManager mng = null;

            try
            {
                // 取得条件
                ContentsGetInfomation info = new ContentsGetInfomation();
                info.sysID = sysID;
                info.entityID = entityID;
                // ENTITY is needed for the status check, and DRIVE is needed for the path and
                // login data.
                info.load = ContentsInfoLoad.LIST | ContentsInfoLoad.DRIVE | ContentsInfoLoad.ENTITY;

                mng = CreateBaseInstance.CreateContentsManager(true);

                ContentsDetailInfo detail; //エンティティー情報と監査証跡情報
                if (!BesErrorUtl.IsSuccess(mng.GetContentsInformation(info, out detail, out dbErr)))
                {
                    throw new Exception("Get contents information.");
                }
                else if (null == detail.drive || 0 >= detail.drive.Count)
                {
                    // Only the first drive in the list is used from here on.
                    throw new Exception("Cannot find drive information.");
                }

                //インポートが途中の場合は保存場所を検証しない
                if (!IsComplete(detail.entity.status) &&
                    !DBServerSettingManager.IsMatchContentsPath(detail.drive[0].driveID, detail.drive[0].fullPath.Replace(detail.drive[0].path, "")))
                {
                    //フォルダ違いエラーが出たら、ストレージにあるファイルを削除して終了
                    if (null != detail.file)
                    {
                        // This block runs only when the import is unfinished and
                        // IsMatchContentsPath rejects the drive root. That root is fullPath with
                        // the relative path removed, e.g. fullPath "\\srv\share\ev1" and path
                        // "ev1" give "\\srv\share\". Each listed file is deleted from fullPath
                        // before the exception below.
                        for (int i = 0; i < detail.file.Count; i++)
                        {
                            BesUtil.FWrapDeleteFile(
                                new Lorvolin.PRIVATRA.ICV.BES.Utility.WrapperParam(detail.drive[0]), 
                                Path.Combine(detail.drive[0].fullPath, detail.file[i].fileName), 
                                detail.drive[0].account, 
                                detail.drive[0].password, true);
                        }
                    }

                    throw new Exception("Not match drive information.");
                }

                // The path is assigned through the SavePath property, and the lines below read the
                // savePath field.
                this.SavePath = detail.drive[0].fullPath;
                BesErrorID resID = BesUtil.FWrapLoginDrive(
                    new Lorvolin.PRIVATRA.ICV.BES.Utility.WrapperParam(detail.drive[0]), savePath, detail.drive[0].account, detail.drive[0].password, true, false);
                // A missing folder is not an error here. It is recreated, and the path is
                // returned.
                if (BesErrorID.ErrorPathNoExists == resID)
                {
                    //Mp4は親フォルダを削除しているため、作成しなおす
                    Directory.CreateDirectory(savePath);
                }
                else if (BesErrorID.Successful != resID)
                {
                    throw new Exception("Cannot login drive.");
                }

                return savePath;
            }
            catch (Exception ex)
            {
                BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList(new string[] {
                    BesOutputLog.StringFormat("<RES>BERemoteClass_MngDB.ContentsListUpload.Exception", this.GetEntityIDString()),
                    ex.Message
                }), false);
                // Null tells the caller that no usable path was found. The cache is left as the
                // code above set it.
                return null;
            }
            finally
            {
                if (null != mng)
                {
                    mng.Dispose();
                    mng = null;
                }
            }
        }
        #endregion

        #region エンティティ共有処理

        /// <summary>
        /// Sums the sizes, and a null list gives 0. For example, {100, 250} gives 350, and an empty
        /// array gives 0.
        /// </summary>
        private long GetTotalSize(long[] sizeList)
        {
            if (null == sizeList)
            {
                return 0;
            }

            long size = 0;

            foreach (long file in sizeList)
            {
                size += file;
            }

            return size;
        }

        /// <summary>
        /// Takes the drive ID from path, then tests whether free space is above that drive's
        /// warning size, with no extra upload size. A negative warning size falls back to the
        /// LimitSize setting inside ChkCapacity.
        /// </summary>
        private bool ChkWarningCapacity(string path)
        {
            int driveID;
            string relativePath;
            DBServerSettingManager.SplitPath(path, out driveID, out relativePath);

            long warningsize = DBServerSettingManager.GetWarnigSize(driveID);

            return ChkCapacity(path, 0, warningsize);
        }

        private bool ChkCapacity(string dir, long size)
        {
            return ChkCapacity(dir, size, -1);
        }

        /// <summary>
        /// Returns true only when size plus minsize is strictly below the drive's free space. For
        /// example, size 100, minsize 50 and 200 bytes free gives true, and 150 bytes free gives
        /// false.
        /// </summary>
        private bool ChkCapacity(string dir, long size, long minsize)
        {
            // Any negative minsize, such as the -1 from the two-argument overload, is replaced by
            // the LimitSize setting, which defaults to 0.
            if (0 > minsize)
            {
                minsize = ConfigUtil.GetConfigData("LimitSize", 0);
            }

            bool res = false;

            try
            {
                System.IO.DriveInfo drive = new System.IO.DriveInfo(dir);
                // Any exception, such as a path DriveInfo does not accept or a drive that is not
                // ready, leaves res false, so the check fails closed.
                res = (size + minsize < drive.AvailableFreeSpace);
            }
            catch (Exception)
            {
            }

            return res;
        }

        /// <summary>
        /// Maps the three network source values to the matching values here. Any other value
        /// becomes Nothing.
        /// </summary>
        private static AddtoLibSource ConvertSource(NETWORK.Base.AddtoLibSrc src)
        {
            if (NETWORK.Base.AddtoLibSrc.IngestArea == src)
            {
                return AddtoLibSource.IngestArea;
            }
            else if (NETWORK.Base.AddtoLibSrc.OutsideMedia == src)
            {
                return AddtoLibSource.OutsideMedia;
            }
            else if (NETWORK.Base.AddtoLibSrc.DirectoryDirect == src)
            {
                return AddtoLibSource.DirectoryDirect;
            }

            return AddtoLibSource.Nothing;
        }

        /// <summary>
        /// Formats the current field entityID, giving "UnKnown" while it is not positive.
        /// </summary>
        private string GetEntityIDString()
        {
            return GetEntityIDString(entityID);
        }

        //あるファイルが配列の中に存在するかどうかのチェック
        public static bool ExistFile(string[] list, string file)
        {
            // Compares file names only, ignoring folders and letter case. For example,
            // "C:\a\X.AV3" in the list matches "D:\b\x.av3". A null list or an exception from a
            // path call gives false.
            try
            {
                bool Contein = false;

                if (null != list)
                {
                    for (int i = 0; i < list.Length; ++i)
                    {
                        // The break stops at the first match, so duplicate names in the list do
                        // not matter.
                        if (0 == string.Compare(Path.GetFileName(list[i]), Path.GetFileName(file), true)) // 大文字小文字無視
                        {
                            Contein = true;
                            break;
                        }
                    }
                }
                return Contein;
            }
            catch (Exception)
            {
            }

            return false;
        }
        # endregion

        #region staticメソッド関連

        /// <summary>
        /// Zero and negative IDs, which are what the code has before an entity exists, print as
        /// "UnKnown".
        /// </summary>
        public static string GetEntityIDString(int entityID)
        {
            if (0 >= entityID)
            {
                return "UnKnown";
            }

            return entityID.ToString();
        }

        /// <summary>
        /// Only None, Upload, UploadError and Deleted count as incomplete. Every other status,
        /// including UploadIntChkErr, counts as complete.
        /// </summary>
        public static bool IsComplete(ContentsStatus status)
        {
            if (ContentsStatus.None == status || ContentsStatus.Upload == status ||
                ContentsStatus.UploadError == status || ContentsStatus.Deleted == status)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Of the file statuses, only Complete gives true.
        /// </summary>
        public static bool IsComplete(ContentsFileStatus status)
        {
            if (ContentsFileStatus.Complete != status)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reads the file name stored in the meta XML and compares it with the stream file, using
        /// IsMatchStreamFile. If the XML does not open, has no file info or throws, the result is
        /// false, and the parser is disposed in every case.
        /// </summary>
        public static bool IsMatchStreamFileInMetaFile(short sysID, int entityID, string meta, string stream, string additionalFileExt)
        {
            ICV_XML_Parser xml = null;
            try
            {
                xml = new ICV_XML_Parser();
                // A failed Open is turned into an exception so the catch gives the single false
                // result.
                if (false == xml.Open(meta))
                {
                    throw new Exception();
                }

                MetaFileInfo metaInfo;
                xml.GetFileInfo(out metaInfo);
                if (null == metaInfo)
                {
                    return false;
                }

                return DBContentsManager.IsMatchStreamFile(sysID, entityID, metaInfo.FileName, stream, additionalFileExt);
            }
            catch
            {
                return false;
            }
            finally
            {
                if (null != xml)
                {
                    xml.Dispose();
                    xml = null;
                }
            }
        }

        /// <summary>
        /// Builds the expected stream name from filename and compares it with the stream's file
        /// name, ignoring letter case. A mismatch is logged with both names. An empty input or an
        /// exception gives false.
        /// </summary>
        public static bool IsMatchStreamFile(short sysID, int entityID, string filename, string stream, string additionalFileExt)
        {
            try
            {
                if (string.IsNullOrEmpty(filename) ||
                    string.IsNullOrEmpty(stream))
                {
                    return false;
                }

                // ".av" is appended before the folder is stripped, and additionalFileExt is added
                // after that. For example, "dir\EV01" with "3" becomes "EV01.av3".
                filename = Path.GetFileName(filename + ".av");
                if (!string.IsNullOrEmpty(additionalFileExt))
                {
                    filename += additionalFileExt;
                }

                // Only the name part of stream is compared, so its folder does not matter.
                if (0 == string.Compare(filename, Path.GetFileName(stream), true))
                {
                    return true;
                }

                // The log shows the stream name first and the expected name second.
                BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList(new string[] {
                    BesOutputLog.StringFormat("<RES>BERemoteClass_MngDB.ContentsListUpload.Exception", DBContentsManager.GetEntityIDString(entityID)),
                    "Not match streamfile and filename in metafile." + 
                    "(" +Path.GetFileName(stream) + " / " + filename + ")"
                }), false);

                return false;
            }
            catch
            {
                return false;
            }
        }

        // AV3
        public static bool IsAv3File(string fileName)
        {
            //アップロード中の拡張子のみの可能性があるため、t必要に応じて「.par」を付与しておく
            string av3 = ".av3";
            // Each suffix is checked both bare and with the uploading extension appended, so files
            // still being uploaded are recognised too.
            string av3worm = string.Format("{0}{1}", av3, FILE_EXTENTION_UPLOADING);
            string mp4w = "w.mp4";
            string mp4wUp = string.Format("{0}{1}", mp4w, FILE_EXTENTION_UPLOADING);
            string mp4a = "a.mp4";
            string mp4v = "v.mp4";
            string mp4aUp = string.Format("{0}{1}", mp4a, FILE_EXTENTION_UPLOADING);
            string mp4vUp = string.Format("{0}{1}", mp4v, FILE_EXTENTION_UPLOADING);

            try
            {
                // The test is a suffix match that ignores letter case. "clipw.mp4" and "X.AV3"
                // give true, but "clip.mp4" gives false.
                if (fileName.EndsWith(av3, StringComparison.OrdinalIgnoreCase) ||
                    fileName.EndsWith(av3worm, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }

                if (fileName.EndsWith(mp4w, StringComparison.OrdinalIgnoreCase) ||
                    fileName.EndsWith(mp4wUp, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }

                if (fileName.EndsWith(mp4a, StringComparison.OrdinalIgnoreCase) ||
                    fileName.EndsWith(mp4aUp, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }

                if (fileName.EndsWith(mp4v, StringComparison.OrdinalIgnoreCase) ||
                    fileName.EndsWith(mp4vUp, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            catch
            {
            }

            // Reached when no suffix matches, or when fileName is null and EndsWith throws into
            // the empty catch.
            return false;
        }

        #endregion
    }
}
