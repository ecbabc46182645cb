/*
 * Wraps a contents manager to load a list of content details, check user permissions, download a
 * content's stream, meta and bookmark files (optionally verifying the stream first), and keep
 * content locks alive. SetContentsInfoList must succeed before downloads or permission checks,
 * since it creates the detail loader and permission checker that IsInit and ChkPermission require.
 * Downloads handle the three files in a fixed order through ManagerDownloadFile, which skips files
 * without names and can turn a missing file into success. Locks taken by ExecuteContentsLock are
 * recorded in LockInfo by entity ID; LockControlStart runs a Windows Forms timer that renews them
 * every 90 seconds, and LockControlFinish stops it and releases them all.
 */
using System;
using System.Collections.Generic;
using Lorvolin.PRIVATRA.ICV.SDK;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using System.Windows.Forms;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;

namespace Lorvolin.PRIVATRA.ICV.BEC.Operator
{
    public class DBVideoManager : IDisposable
    {
        /// <summary>
        /// Created in the constructor and set to null by Dispose; every download, verify and lock
        /// call goes through it, so after Dispose IsInit reports not initialized.
        /// </summary>
        private IContentsManager videoManager;
        /// <summary>
        /// True only while DownloadFile or DownloadFileWithVerify runs; their finally blocks reset
        /// it even on early returns or exceptions, so CancelDownloading calls ProcStop only during
        /// a download.
        /// </summary>
        private bool downloading;
        /// <summary>
        /// Replaced only when SetContentsInfoList fully succeeds; a failed reload keeps the
        /// previous loader.
        /// </summary>
        private ContentsDetailLoader contentsLoader;
        private Object objLock = new Object();
        private PermissionChecker prmCheck;
        #region lock info
        /// <summary>
        /// A struct held in a field, so calls such as LockInfo.Init() and LockInfo.Regist() change
        /// this field in place. Its Dic is null and its Interval is 0 until LockControlStart or a
        /// first Regist runs Init.
        /// </summary>
        private LockInfomations LockInfo;
        /// <summary>
        /// Error info captured by LockControlStart and passed by ref to renewals on each timer
        /// tick, so a renewal error replaces this field, not the caller's variable.
        /// </summary>
        private ShowErrorInfo LockTimerShowErrorInfo;
        #endregion
        public DBVideoManager()
        {
            videoManager = CreateBaseInstance.CreateContentsManager(true);
        }
        /// <summary>
        /// Builds a new detail loader for the list under the logged-in user and positions it on the
        /// first entry, then creates a fresh permission checker for the same user. Returns false
        /// without touching the stored loader when InitContentsInfoList fails; on an exception
        /// showErrorInfo is replaced and false is returned.
        /// </summary>
        public bool SetContentsInfoList(ref List<ContentsInfo> list, ref ShowErrorInfo showErrorInfo)
        {
            bool ret = false;
            try
            {
                ContentsDetailLoader loader = new ContentsDetailLoader(videoManager);
                loader.SetUserID(BECCtrlCommonData.LoginUserID);
                ret = loader.InitContentsInfoList(list);
                if (ret == false) return false;
                loader.First();

                // The loader and checker are stored only after initialization succeeded, so IsInit
                // stays false until a first successful call.
                contentsLoader = null;
                contentsLoader = loader;
                prmCheck = null;
                prmCheck = new PermissionChecker(BECCtrlCommonData.LoginUserID);
                ret = true;
            }

            catch (Exception e)
            {
                showErrorInfo = BECError_CTRL.CreateShowErrorInfo(e, "", showErrorInfo);
                ret = false;
            }
            return ret;
        }
        public void Dispose()
        {
            if (videoManager != null)
            {
                videoManager.Dispose();
                videoManager = null;
            }
        }
        /// <summary>
        /// Both the contents manager and the detail loader must exist; the download methods and
        /// ChkPermission refuse to run otherwise.
        /// </summary>
        private bool IsInit()
        {
            if (!IsCreateContentsManager()) return false;
            if (!IsCreateContentsDetailLoader()) return false;
            return true;

        }
        private bool IsCreateContentsManager()
        {
            if (videoManager == null) return false;
            return true;
        }
        private bool IsCreateContentsDetailLoader()
        {
            if (contentsLoader == null) return false;
            return true;
        }
        public ContentsDetailLoader Contents
        {
            get { return contentsLoader; }
        }
        /// <summary>
        /// Stops the manager's current transfer; it has no effect when no download method is
        /// running or after Dispose.
        /// </summary>
        public void CancelDownloading()
        {
            lock (objLock)
            {
                if (downloading == true)
                {
                    if (videoManager != null)
                    {
                        videoManager.ProcStop();
                    }
                }
            }
        }
        /// <summary>
        /// コンテンツ詳細情報の契約ユーザーの間にユーザーIDがあるかをセットする
        /// </summary>
        public void InitPermissionCheck(ContentsDetailInfo detail)
        {
            // prmCheck is created by SetContentsInfoList, so this must follow a successful call to
            // it.
            prmCheck.SetContentsIsUserPrmtDetail(detail.isUserPermission);
        }
        /// <summary>
        /// 権限チェック
        /// </summary>
        public bool ChkPermission(Permission type)
        {
            if (!IsInit()) return false;
            if (prmCheck == null) return false;

            // The checker's error details are discarded; callers see only the boolean.
            ShowErrorInfo info = null;
            return prmCheck.CheckUserPermission(type, out info);
        }
        /// <summary>
        /// Downloads stream, meta and bookmark in that order, each only if both its source and
        /// local names are set. Returns NOT_INIT before SetContentsInfoList, REQUIREFILL when none
        /// of the three is set, and otherwise the first failing result or the last result.
        /// param.dbErrInfo holds the error of the last attempted file.
        /// </summary>
        public BesErrorID DownloadFile(ref DownLoadParameter param)
        {
            if (!IsInit())
            {
                return BesErrorID.BES_SDK_ERR_DBM_NOT_INIT;
            }

            // Set after the init check, so a refused call never marks a download as running.
            downloading = true;
            BesErrorID ret;
            try
            {
                // The request is refused only when none of the three files is named; any single
                // one is enough.
                if (!param.CheckStreamFile() &&
                    !param.CheckMetaFile() &&
                    !param.CheckBookmark())
                {
                    return BesErrorID.BES_SDK_ERR_DBM_NOT_EXIST_REQUIREFILL;
                }
                ret = ManagerDownloadFile(param.CheckStreamFile(), param.CreateContentsDownLoadFileStream(), param.ProgressHandler, out param.dbErrInfo);
                if (!BesErrorUtl.IsSuccess(ret))
                {
                    return ret;
                }

                // The meta download uses the overload that also returns a local path, stored in
                // meta.azureTempPath; that path is set to null when no meta file is named.
                ret = ManagerDownloadFile(param.CheckMetaFile(), param.CreateContentsDownLoadFileMeta(), null, out param.dbErrInfo,
                    out param.meta.azureTempPath);
                if (!BesErrorUtl.IsSuccess(ret))
                {
                    return ret;
                }

                ret = ManagerDownloadFile(param.CheckBookmark(), param.CreateContentsDownLoadFileBookmark(), null, out param.dbErrInfo);
                if (!BesErrorUtl.IsSuccess(ret))
                {
                    return ret;
                }
            }
            finally
            {
                downloading = false;
            }

            return ret;
        }
        /// <summary>
        /// Returns None without calling the manager when existFile is false. A failed download
        /// whose error is ErrStorageDom_NotExists_TheDownloadFile becomes None when the file was
        /// built with IgnoreNotExists, which CreateNewContentsDownLoadFile sets for
        /// forExportBookmark entries; err still holds that error.
        /// </summary>
        private BesErrorID ManagerDownloadFile(bool existFile, ContentsDownLoadFile dlInfo, ManagerReceivingProgressHandler receiving, out DBErrorInfo err)
        {
            err = null;
            if (existFile == false) return BesErrorID.None;
            BesErrorID ret = videoManager.DownloadFile(dlInfo, receiving, out err);
            if (!BesErrorUtl.IsSuccess(ret))
            {
                if (DBErrorID.ErrStorageDom_NotExists_TheDownloadFile == err.errID)
                {
                    if (ContentsDownLoadFile.DownloadOption.IgnoreNotExists == dlInfo.downloadOption)
                    {
                        // ダウンロード失敗を許容する場合
                        ret = BesErrorID.None;
                    }
                }
            }
            return ret;
        }
        /// <summary>
        /// MSS-Azure新方式対応(帯域制限用のBES更新用ファイルパスを格納する必要があるので分ける)
        /// </summary>
        private BesErrorID ManagerDownloadFile(bool existFile, ContentsDownLoadFile dlInfo, ManagerReceivingProgressHandler receiving, out DBErrorInfo err, out string besLocalPathforAzure)
        {
            err = null;
            besLocalPathforAzure = null;
            if (existFile == false) return BesErrorID.None;
            BesErrorID ret = videoManager.DownloadFile(dlInfo, receiving, out err, out besLocalPathforAzure);
            if (!BesErrorUtl.IsSuccess(ret))
            {
                if (DBErrorID.ErrStorageDom_NotExists_TheDownloadFile == err.errID)
                {
                    if (ContentsDownLoadFile.DownloadOption.IgnoreNotExists == dlInfo.downloadOption)
                    {
                        // ダウンロード失敗を許容する場合
                        ret = BesErrorID.None;
                    }
                }
            }
            return ret;
        }
        /// <summary>
        /// Like DownloadFile, but it can verify the stream before downloading it, and
        /// param.unprocessed changes which outcomes stop the sequence. With unprocessed false any
        /// failure returns at once; with unprocessed true failures of later steps are ignored and
        /// the result is that of the bookmark step. The meta download here does not fill
        /// meta.azureTempPath.
        /// </summary>
        public BesErrorID DownloadFileWithVerify(ref DownLoadParameter param)
        {
            if (!IsInit()) {

                return BesErrorID.BES_SDK_ERR_DBM_NOT_INIT;
            }

            downloading = true;
            BesErrorID ret;
            try
            {
                if (!param.CheckStreamFile() && 
                    !param.CheckMetaFile() && 
                    !param.CheckBookmark())
                {
                    return BesErrorID.BES_SDK_ERR_DBM_NOT_EXIST_REQUIREFILL;
                }
                // ManagerDownloadFileWithVerify sets param.verifyErrID and decides whether the
                // stream is downloaded at all.
                if (param.doWorkVerify) {
                    ret = ManagerDownloadFileWithVerify(param.CheckStreamFile(), param.unprocessed,
                        param.CreateContentsDownLoadFileStream(), param.ProgressHandler, out param.verifyErrID, out param.verifyErrInfo, out param.dbErrInfo, param.azureDownloadedForVerify);
                    // With unprocessed set, a verification result of None ends the call here with
                    // ret, skipping meta and bookmark.
                    if (param.verifyErrID == BesErrorID.None && param.unprocessed)
                    {
                        return ret;
                    }
                    if (!BesErrorUtl.IsSuccess(ret) && !param.unprocessed)
                    {
                        return ret;
                    }
                }
                else {
                    ret = ManagerDownloadFile(param.CheckStreamFile(), param.CreateContentsDownLoadFileStream(), param.ProgressHandler, out param.dbErrInfo);
                    if (!BesErrorUtl.IsSuccess(ret) && !param.unprocessed)
                    {
                        return ret;
                    }
                }
                ret = ManagerDownloadFile(param.CheckMetaFile(), param.CreateContentsDownLoadFileMeta(), null, out param.dbErrInfo);
                if (!BesErrorUtl.IsSuccess(ret) && !param.unprocessed)
                {
                    return ret;
                }

                ret = ManagerDownloadFile(param.CheckBookmark(), param.CreateContentsDownLoadFileBookmark(), null, out param.dbErrInfo);
                if (!BesErrorUtl.IsSuccess(ret) && !param.unprocessed)
                {
                    return ret;
                }
            }
            finally
            {
                downloading = false;
            }

            return ret;
        }
        /// <summary>
        /// Verifies the stream entry with all five AddtoLibCheck flags set, then downloads it only
        /// when the verification outcome matches unprocessed: with unprocessed false a passing
        /// verification leads to the download, with unprocessed true a failing one does. Otherwise
        /// it returns the verify error (normal mode) or BES_SDK_ERR_VERIFY_FILE (unprocessed mode),
        /// with err set to the verify info.
        /// </summary>
        private BesErrorID ManagerDownloadFileWithVerify(bool existFile, bool unprocessed, ContentsDownLoadFile dlInfo, ManagerReceivingProgressHandler receiving, out BesErrorID verifyErrID, out DBErrorInfo verifyErrInfo, out DBErrorInfo err, bool azureDownloadedForVerify)
        {
            // verifyErrID starts as a failure code, so it stays BES_SDK_ERR_VERIFY_FILE when no
            // stream file is named and nothing is verified.
            verifyErrID = BesErrorID.BES_SDK_ERR_VERIFY_FILE;
            verifyErrInfo = null;
            err = null;
            if (existFile == false) return BesErrorID.None;

            BesErrorID ret;
            VideoVerify verify = new VideoVerify();
            verify.permitCheck = false;
            verify.check = AddtoLibCheck.Format | AddtoLibCheck.FileExistence | AddtoLibCheck.HashValue | AddtoLibCheck.Playback | AddtoLibCheck.BookmarkByManifest;
            verify.entityID = dlInfo.entityID;
            verify.azureDownloaded = azureDownloadedForVerify;
            // The initial 300000 is overwritten, because GetVerifyTimeout always assigns its out
            // parameter; a failure there returns before any verification.
            int timeoutMs = 300000;
            ret = videoManager.GetVerifyTimeout(out timeoutMs, out err);
            if (!BesErrorUtl.IsSuccess(ret))
            {
                return ret;
            }
            // The notify handler is called twice per verified stream, with the save path and
            // Verify, then Download; the non-verify path and the meta and bookmark downloads never
            // call it.
            if (this.downloadFileWithVerifyNotify != null)
            {
                this.downloadFileWithVerifyNotify(dlInfo.saveFilePath, DownloadFileWithVerify_ExecType.Verify);
            }
            verifyErrID = videoManager.Verify(verify, null, timeoutMs, out verifyErrInfo);
            // unprocessed inverts the check: a stream that passes verification is reported as a
            // verify failure and is not downloaded.
            if (unprocessed && BesErrorUtl.IsSuccess(verifyErrID))
            {
                err = verifyErrInfo;
                return BesErrorID.BES_SDK_ERR_VERIFY_FILE;
            }
            if (!unprocessed && !BesErrorUtl.IsSuccess(verifyErrID))
            {
                err = verifyErrInfo;
                return verifyErrID;
            }

            if (this.downloadFileWithVerifyNotify != null)
            {
                this.downloadFileWithVerifyNotify(dlInfo.saveFilePath, DownloadFileWithVerify_ExecType.Download);
            }
            // This download does not apply the IgnoreNotExists conversion done by
            // ManagerDownloadFile.
            ret = videoManager.DownloadFile(dlInfo, receiving, out err);
            return ret;
        }
        public delegate void DownloadFileWithVerifyNotifyHandler(string fileName, DownloadFileWithVerify_ExecType execType);
        public enum DownloadFileWithVerify_ExecType
        {
            Verify,
            Download
        }
        /// <summary>
        /// ダウンロードファイル検証通知
        /// </summary>
        public DownloadFileWithVerifyNotifyHandler downloadFileWithVerifyNotify { get; set; }
        /// <summary>
        /// Describes one content's three files and options; DownloadFile and DownloadFileWithVerify
        /// read it and write back its error fields.
        /// </summary>
        public class DownLoadParameter
        {
            public DBErrorInfo dbErrInfo;
            private ManagerReceivingProgressHandler progressHandler;
            public ManagerReceivingProgressHandler ProgressHandler
            {
                get { return this.progressHandler; }
                set { this.progressHandler = value; }
            }
            /// <summary>
            /// sourceFileName and localFileName must both be non-empty for the file to be
            /// downloaded; a non-empty tmpFileName replaces localFileName as the save path.
            /// </summary>
            public struct FilePathString
            {
                public string sourceFileName;
                public string localFileName;
                public string tmpFileName;
                public bool forExportBookmark;
                /// <summary>
                /// MSS-Azure新方式 対応
                /// </summary>
                public bool downloadAzureAV3;
                /// <summary>
                /// MSS-Azure新方式 帯域制限用ファイル更新指示用
                /// </summary>
                public string azureTempPath;
            }
            public FilePathString stream;
            public FilePathString meta;
            public FilePathString bookmark;
            public short sysID;
            public int entityID;
            public bool doWorkVerify;
            public DBErrorInfo verifyErrInfo;
            /// <summary>
            /// Starts as a failure code, so it reads as failed until a verification actually runs.
            /// </summary>
            public BesErrorID verifyErrID = BesErrorID.BES_SDK_ERR_VERIFY_FILE;
            public bool unprocessed;
            /// <summary>
            /// MSS-Azure新方式 Verify対応
            /// </summary>
            public bool azureDownloadedForVerify;
            /// <summary>
            /// MSS-Azure新方式 DL対応
            /// </summary>
            public bool azureDownloadedForDL;
            /// <summary>
            /// Copied into every ContentsDownLoadFile created afterwards, so call it before the
            /// Create methods.
            /// </summary>
            public void SetID(ContentsDetailInfo targetDetailInfo)
            {
                this.sysID = targetDetailInfo.sysID;
                this.entityID = targetDetailInfo.entityID;
            }
            public bool CheckStreamFile()
            {
                return CheckSettingFileName(this.stream);
            }
            public bool CheckMetaFile()
            {
                return CheckSettingFileName(this.meta);
            }
            public bool CheckBookmark()
            {
                return CheckSettingFileName(this.bookmark);
            }
            private bool CheckSettingFileName(FilePathString target)
            {
                if (String.IsNullOrEmpty(target.sourceFileName))
                {
                    return false;
                }
                if (String.IsNullOrEmpty(target.localFileName))
                {
                    return false;
                }
                return true;
            }
            public bool IsStreamTmp()
            {
                return !String.IsNullOrEmpty(this.stream.tmpFileName);
            }
            public WMVConvertParam wmvparam;
            public struct WMVConvertParam
            {
                public string sourceFileName;
                public string localFileName;
                public long startByte;
                public long endByte;
                /// <summary>
                /// A range of 0 to 0 counts as no range; if either bound is non-zero both are
                /// applied, for example startByte 0 and endByte 1000 gives a range ending at 1000.
                /// </summary>
                public bool HasParam()
                {
                    if (this.startByte == 0 &&
                        this.endByte == 0)
                    {
                        return false;
                    }
                    return true;
                }
            }
            public ContentsDownLoadFile CreateContentsDownLoadFileStream()
            {
                ContentsDownLoadFile file = CreateNewContentsDownLoadFile(this.stream);

                if (this.wmvparam.HasParam())
                {
                    file.startByte = this.wmvparam.startByte;
                    file.endByte = this.wmvparam.endByte;
                }
                return file;
            }
            public ContentsDownLoadFile CreateContentsDownLoadFileMeta()
            {
                return CreateNewContentsDownLoadFile(this.meta);
            }
            public ContentsDownLoadFile CreateContentsDownLoadFileBookmark()
            {
                return CreateNewContentsDownLoadFile(this.bookmark);
            }
            private ContentsDownLoadFile CreateNewContentsDownLoadFile(FilePathString target)
            {
                // forExportBookmark makes a missing file acceptable through IgnoreNotExists; every
                // other entry gets a null option, so a missing file stays an error. The Azure
                // download flag comes from the parameter-wide azureDownloadedForDL, the AV3 flag
                // from the entry.
                ContentsDownLoadFile file = new ContentsDownLoadFile()
                {
                    srcFileName = target.sourceFileName,
                    saveFilePath = (String.IsNullOrEmpty(target.tmpFileName)) ? target.localFileName : target.tmpFileName,
                    sysID = this.sysID,
                    entityID = this.entityID,
                    downloadOption = (target.forExportBookmark) ? ContentsDownLoadFile.DownloadOption.IgnoreNotExists : (ContentsDownLoadFile.DownloadOption?)null,
                    azureDownloaded = azureDownloadedForDL,
                    azureAV3Download = target.downloadAzureAV3,
                };
                return file;
            }
        }
        #region lockstatus
        /// <summary>
        /// Maps entity ID to the lock ID returned by the contents manager, one lock per entity;
        /// Interval is both the lock length passed to LockContents and the renewal period in
        /// seconds.
        /// </summary>
        private struct LockInfomations
        {
            public System.Collections.Generic.Dictionary<int, long> Dic;
            public int Interval;
            public System.Windows.Forms.Timer TimeLock;

            public bool IsTimer
            {
                get
                {
                    bool ret = false;
                    if (TimeLock != null)
                    {
                        ret = true;
                    }
                    return ret;
                }
            }

            /// <summary>
            /// Discards any existing registrations without unlocking them and resets Interval to
            /// 90.
            /// </summary>
            public void Init()
            {
                Dic = null;
                Dic = new Dictionary<int, long>();
                Interval = 90;
            }

            /// <summary>
            /// A second lock for the same entity overwrites the stored lock ID, so only the latest
            /// one is renewed or released.
            /// </summary>
            public void Regist(int entityID, long lockID)
            {
                if (Dic == null)
                {
                    Init();
                }
                if (Dic.ContainsKey(entityID))
                {
                    Dic[entityID] = lockID;
                }
                else
                {
                    Dic.Add(entityID, lockID);
                }
            }

            /// <summary>
            /// The key is removed, so the entity no longer shows up in Dic.Keys and Dic.Values
            /// afterwards.
            /// </summary>
            public void Remove(int entityID)
            {
                if (Dic == null) return;
                if (Dic.ContainsKey(entityID))
                {
                    Dic.Remove(entityID);
                }
            }
        }
        #endregion lockStatus
        /// <summary>
        /// Lock開始
        /// </summary>
        public void LockControlStart(ref ShowErrorInfo showErrorInfo)
        {
            this.LockTimerShowErrorInfo = showErrorInfo;
            // Init clears any lock IDs registered earlier, so locks taken before this call are no
            // longer renewed or released by this class.
            this.LockInfo.Init();
            this.LockInfo.TimeLock = new Timer();
            this.LockInfo.TimeLock.Tick += new EventHandler(LockTimer_Tick);
            this.LockInfo.TimeLock.Enabled = true;
            // Interval is in seconds, so with the default 90 the timer fires every 90000 ms; a
            // Windows Forms timer raises Tick on the thread running the message loop.
            this.LockInfo.TimeLock.Interval = this.LockInfo.Interval * 1000;
            this.LockInfo.TimeLock.Start();
        }
        /// <summary>
        /// Lock終了
        /// </summary>
        public void LockControlFinish(ref ShowErrorInfo showErrorInfo)
        {
            // Unlocks even when the timer was never started; if Dic is still null, TargetUnLockAll
            // catches the resulting exception and returns false.
            if (this.LockInfo.IsTimer)
            {
                this.LockInfo.TimeLock.Stop();
            }
            TargetUnLockAll(ref showErrorInfo);
        }
        /// <summary>
        /// ロック対象を全てロック解除
        /// </summary>
        private bool TargetUnLockAll(ref ShowErrorInfo showErrorInfo)
        {
            bool isSuccess = false;
            try
            {
                if (this.LockInfo.IsTimer)
                {
                    this.LockInfo.TimeLock.Stop();
                }
                bool isError = false;
                lock (this.LockInfo.Dic)
                {
                    int count = this.LockInfo.Dic.Count;

                    // Keys are copied first because each successful unlock removes its entry from
                    // Dic, and changing a Dictionary while enumerating it throws.
                    List<int> entityIDList = new List<int>();
                    foreach (int entiryID in this.LockInfo.Dic.Keys)
                    {
                        entityIDList.Add(entiryID);
                    }

                    // Failures do not stop the loop; failed entries stay in Dic and the method
                    // returns false.
                    foreach (int targetEntityID in entityIDList)
                    {
                        if (!ExecuteContentsUnLock(targetEntityID, ref showErrorInfo))
                        {
                            isError = true;
                        }
                    }
                }
                if (isError)
                {
                    return false;
                }
                isSuccess = true;
            }
            catch
            {
                isSuccess = false;
            }
            return isSuccess;
        }
        /// <summary>
        /// ロック対象のロック更新
        /// </summary>
        private bool TargetLockUpdate(ref ShowErrorInfo showErrorInfo)
        {
            bool isSuccess = false;
            try
            {
                lock (this.LockInfo.Dic)
                {
                    int count = this.LockInfo.Dic.Count;
                    // Stops at the first failed renewal, so later locks are not renewed on that
                    // tick.
                    foreach (long targetKeyNo in this.LockInfo.Dic.Values)
                    {
                        if (!ExecuteContentsLockUpdate(targetKeyNo, ref showErrorInfo))
                        {
                            return false;
                        }
                    }
                }
                isSuccess = true;
            }
            catch
            {
                isSuccess = false;
            }
            return isSuccess;
        }
        /// <summary>
        /// コンテンツロック
        /// </summary>
        public bool ExecuteContentsLock(ref ContentsInfo info, ref ShowErrorInfo showErrorInfo)
        {
            BesErrorID ret;
            if (info == null) return false;
            bool isSuccess = false;
            try
            {
                ContentsLock lockInfo = null;

                // The lock length is LockInfo.Interval, which is 0 until Init has run.
                lockInfo = ContentsLock.UseNewLock(info.sysID, info.entityID, ContentsLockKind.ClusterViewContentsDetail, this.LockInfo.Interval, false);
                long lockID;
                DBErrorInfo errInfo;
                ret = this.videoManager.LockContents(lockInfo, out lockID, out errInfo);
                if (BesErrorUtl.IsSuccess(ret))
                {
                    isSuccess = true;
                }
                // Only a successful lock is registered, so failures leave Dic unchanged.
                if (isSuccess)
                {
                    this.LockInfo.Regist(info.entityID, lockID);
                }
            }
            catch (Exception e)
            {
                showErrorInfo = BECError_CTRL.CreateShowErrorInfo(e, "ErrMsg.ViewoPlay.EventError", showErrorInfo);
            }
            return isSuccess;
        }
        /// <summary>
        /// コンテンツロック解除
        /// </summary>
        public bool ExecuteContentsUnLock(ref ContentsInfo info, ref ShowErrorInfo showErrorInfo)
        {
            if (info == null) return false;
            return this.ExecuteContentsUnLock(info.entityID, ref showErrorInfo);
        }
        /// <summary>
        /// コンテンツロック解除
        /// コンテンツロック解除では情報が1対1なので、entityIDがDictionaryのキーになる
        /// </summary>
        public bool ExecuteContentsUnLock(int entityID, ref ShowErrorInfo showErrorInfo)
        {
            BesErrorID ret;
            bool isSuccess = false;
            // An entity with no recorded lock counts as unlocked and returns true; Dic must exist
            // here, because this check is outside the try.
            if (!this.LockInfo.Dic.ContainsKey(entityID)) return true;
            try
            {
                ContentsUnlock unLockInfo = new ContentsUnlock();
                unLockInfo.lockID = this.LockInfo.Dic[entityID];

                DBErrorInfo errInfo;
                ret = this.videoManager.UnlockContents(unLockInfo, out errInfo);
                if (BesErrorUtl.IsSuccess(ret))
                {
                    isSuccess = true;
                }
                if (isSuccess)
                {
                    // Removing only on success keeps the lock ID for a later attempt, for example
                    // by LockControlFinish.
                    this.LockInfo.Remove(entityID);
                }
            }
            catch (Exception e)
            {
                showErrorInfo = BECError_CTRL.CreateShowErrorInfo(e, "ErrMsg.ViewoPlay.EventError", showErrorInfo);
            }
            return isSuccess;
        }
        private bool ExecuteContentsLockUpdate(long lockID, ref ShowErrorInfo showErrorInfo)
        {
            BesErrorID ret;
            // Lock IDs of zero or less are never sent to the server and count as a failed update.
            if (0 >= lockID) return false;
            bool isSuccess = false;
            try
            {
                ContentsLock lockInfo = null;
                // Renews the existing lock by its ID for another Interval seconds; the lock ID the
                // manager returns is written only to the parameter, so Dic keeps the original ID.
                lockInfo = ContentsLock.UseUpdateLock(lockID, this.LockInfo.Interval);
                DBErrorInfo errInfo;
                ret = this.videoManager.LockContents(lockInfo, out lockID, out errInfo);
                if (BesErrorUtl.IsSuccess(ret))
                {
                    isSuccess = true;
                }
            }
            catch (Exception e)
            {
                showErrorInfo = BECError_CTRL.CreateShowErrorInfo(e, "ErrMsg.ViewoPlay.EventError", showErrorInfo);
            }
            return isSuccess;
        }
        /// <summary>
        /// Renews all registered locks on each tick; on failure only the timer is stopped, so the
        /// entries stay in Dic until they are unlocked.
        /// </summary>
        void LockTimer_Tick(object sender, EventArgs e)
        {
            // タイマースレッド内でダイアログを開くと新規スレッドがSTAでないため開けず、
            // エラーになるのを回避するためローカル変数にカレントスレッドの言語情報を退避する。
            // ダイアログ側の言語対応は、CommonDialog で行うため、ダイアログリソースには影響しない。
            ICVUtil.SetupThreadCultureInfo(System.Threading.Thread.CurrentThread);

            // 更新失敗した場合は、ロックを解除する処理を行い、timerのlockを解除する
            if (!this.TargetLockUpdate(ref this.LockTimerShowErrorInfo))
            {
                if (this.LockInfo.IsTimer)
                {
                    this.LockInfo.TimeLock.Stop();
                }
            }
        }
    }
}
