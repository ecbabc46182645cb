/*
 * Holds the state of one upload or update exchange with a server and drives it through the
 * FileUploadUpdateHandler callback: the file and size lists, the unique ID, the current file
 * position, the save path and the stop and completion flags. Each constructor calls Clear and then
 * fills only the fields its kind of package uses. For file lists, RegisterFileList starts the list
 * and takes entityID and savepath from the handler. RequestFile and RegisterFile then start and
 * finish the file at fileIndex, IndexInc moves on until IsFinished, and CompleteProc,
 * StopRegisterFileList or CancelRegisterFile end or abandon the work. Each of these list steps
 * picks a typed args class by args.Notify, fills it, calls the handler and reads Result back; once
 * complete or forceStop is set, it returns ERROR_UL_STOP without calling the handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using Lorvolin.PRIVATRA.ICV.COMMON;
using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;
using Lorvolin.PRIVATRA.ICV.FESDK;

using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.Local;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    // File Update 情報
    internal class UpdateDataInfo
    {
        /// <summary>
        /// Nullable, so Clear can reset it to null; it is passed into every contents-list args
        /// initializer but not into the log or trash ones.
        /// </summary>
        public int? userID;                                 // ユーザーID
        public string[] fileList = null;                    // 登録ファイルリスト
        public string uniqueID = null;                      // Unique ID
        /// <summary>
        /// Receives a unique ID written in square brackets, which setUploadFileInfo moves here out
        /// of uniqueID; it is only handed on at list finish in CompleteProc.
        /// </summary>
        public string dummyUniqueID = null;                 // ダミーUnique ID
        public long[] sizeList = null;                      // ファイルサイズ
        public AddtoLibSrc src = AddtoLibSrc.Readgate;      // メディア取り込み元 
        /// <summary>
        /// Zero-based position into both fileList and sizeList; GetFile and GetSize read the entry
        /// here and give null or 0 when it is out of range.
        /// </summary>
        public int fileIndex = 0;                           // 登録ファイルの番号
        /// <summary>
        /// Assigned only in RegisterFileList from the handler's answer, then passed to file start,
        /// file finish, cancel, list finish and list stop, so RegisterFileList must run first or
        /// those calls see 0.
        /// </summary>
        public int entityID = 0;                            // コンテンツ登録ID
        public HardwareInfo? info;                          // 端末情報
        public string version;                              //動画処理のバージョン
        public HardwareStatusInfo? statusInfo;	            //フィールド名パッケージの場合、接続機器のステータス情報
        /// <summary>
        /// Written from the handler's args in several steps and, when not empty, always given a
        /// trailing directory separator before it is used again.
        /// </summary>
        public string savepath = null;                      // リビジョン response . savepath 
        /// <summary>
        /// Taken from the args' FileOffset after a contents file start in RequestFile.
        /// </summary>
        public long pos = 0;                                // リビジョン　response . file . offset
        public object opt = null;                           // DriverInfo Object
        public FileUploadUpdateHandler handler = null;      // FileUploadUpdateHandler
        /// <summary>
        /// Either this flag or complete makes IsComplete true, which turns every later list step
        /// into an immediate ERROR_UL_STOP.
        /// </summary>
        public bool forceStop = false;                      // 全アップロード強制停止フラグ
        /// <summary>
        /// Set by CompleteProc and StopRegisterFileList unconditionally and by the start and finish
        /// steps when their result is not a success.
        /// </summary>
        public bool complete = false;                       // アップロード完了 or アップロード強制停止フラグ
        public string newversion = null;                        //動画処理の更新バージョン
        public string upmodule = null;                      //動画処理バージョンアップモジュール
        public object upobject = null;                      //動画処理バージョンアップオブジェクト
        public bool onlyUpload = false;                     //BWC用ファイルのみ
        public bool dividedFlag = false;                    //divided upload
        /// <summary>
        /// Filled by RequestFile from SaveFileName on the log and trash paths and cleared at the
        /// start of RegisterFile; GetRenameFile prefers it over the listed file name.
        /// </summary>
        public string rename = null;                        //call back data save file name
        public bool bmFirstRead { get; set; }               //BMファイル先読みフラグ
        /// <summary>
        /// Passed only into the MP4SVC-type args initializers.
        /// </summary>
        public int mp4baseContentsId = 0;                       //Proxyの元になるコンテンツID
        /// <summary>
        /// Besides the MP4SVC args initializers, GetUniqueID uses this to build the MP4 key.
        /// </summary>
        public long mp4requestId = 0;                           //Proxyの元になるコンテンツID
        /// <summary>
        /// Backing field for enableAsyncIntegrityCheck; read it through the property so the checker
        /// is aborted when it turns off.
        /// </summary>
        private bool _enableAsyncIC = false;                     //非同期でハッシュを作成する
        /// <summary>
        /// Created lazily by startAsyncHashCreate, handed to the list finish in CompleteProc, and
        /// dropped when enableAsyncIntegrityCheck becomes false or a new list is registered.
        /// </summary>
        private IIntegrityChecker integrigyChecker = null;      //コンテンツのハッシュ

        /// <summary>
        /// Copied onto the contents-list args just before a non-MP4 list finish in CompleteProc.
        /// </summary>
        public int RetryCtrl { get; set; }

        /// <summary>
        /// Turning this off is also the way to stop and release a running hash, so Clear,
        /// CompleteProc, StopRegisterFileList and CancelRegisterFile all set it to false.
        /// </summary>
        public bool enableAsyncIntegrityCheck 
        {
            get {
                return this._enableAsyncIC;
            }
            set {
                // Reads onlyUpload at the moment of assignment: with onlyUpload true, assigning
                // true stores false, so RequestFile never starts hashing for such an instance.
                this._enableAsyncIC = (!onlyUpload)? value: false;
                // Runs on every assignment that ends up false, including a forced false from
                // onlyUpload, and only acts when a checker exists.
                if (false == this._enableAsyncIC && null != this.integrigyChecker) {
                    this.integrigyChecker.AbortAsyncHashCreate();               // 処理が残っていれば停止して
                    this.integrigyChecker = null;                               // 明示的にGCする
                }
            }
        }
        //---------------------------------------------
        // branches for each functions
        //---------------------------------------------
        // for upload contents & Library & Bwc2 & Mp4s & ts
        public UpdateDataInfo(int? userID,
                              HardwareInfo? info,
                              string[] fileList,
                              string uniqueID,
                              long[] sizeList,
                              AddtoLibSrc src,
                              bool onlyUpload,
                              bool divided,
                              FileUploadUpdateHandler handler)
            : this( userID, info, fileList, uniqueID, sizeList, src, onlyUpload, divided, handler, true )
        {
        }
        /// <summary>
        /// Main constructor for content lists; removeSizeZero decides whether entries with a size
        /// of zero or less are dropped from both lists.
        /// </summary>
        public UpdateDataInfo(int? userID,
                              HardwareInfo? info,
                              string[] fileList,
                              string uniqueID,
                              long[] sizeList,
                              AddtoLibSrc src,
                              bool onlyUpload,
                              bool divided,
                              FileUploadUpdateHandler handler,
                              bool removeSizeZero)
        {
            // Resets every field it covers, including the async hash flag through its property,
            // before the parameters are applied.
            Clear();
            this.userID = userID;
            this.info = info;
            // Both arrays are copied into lists, so a null fileList or sizeList throws
            // ArgumentNullException here; the caller's arrays are left unchanged.
            setUploadFileInfo(info, fileList, sizeList, uniqueID, removeSizeZero );
            this.src = src;
            this.onlyUpload = onlyUpload;
            this.dividedFlag = divided;
            this.handler = handler;
        }
        // for download Contents
        public UpdateDataInfo(int? userID,
                              HardwareInfo? info,
                              string[] fileList,
                              string uniqueID,
                              long[] sizeList,
                              AddtoLibSrc src,
                              bool onlyUpload,
                              bool divided,
                              FileUploadUpdateHandler handler,
                              string fileExt )
            : this( userID, info, fileList, uniqueID, sizeList, src, onlyUpload, divided, handler, fileExt, true ) {}
        /// <summary>
        /// Builds the same state as the ten-argument constructor and then appends fileExt to each
        /// file name that survived the zero-size filter.
        /// </summary>
        public UpdateDataInfo(int? userID,
                              HardwareInfo? info,
                              string[] fileList,
                              string uniqueID,
                              long[] sizeList,
                              AddtoLibSrc src,
                              bool onlyUpload,
                              bool divided,
                              FileUploadUpdateHandler handler,
                              string fileExt,
                              bool removeSizeZero)
            : this(userID, info, fileList, uniqueID, sizeList, src, onlyUpload, divided, handler, removeSizeZero ) {
            // Only names change, sizes do not: with fileExt ".part", ["a", "b"] becomes ["a.part",
            // "b.part"].
            this.fileList = Array.ConvertAll(this.fileList, item => item + fileExt);   // 拡張子アリのFileListに更新する
        }
        // for upload Failre Log
        public UpdateDataInfo(int? userID,
                              HardwareInfo? info,
                              string[] fileList,
                              long[] sizeList,
                              AddtoLibSrc src,
                              FileUploadUpdateHandler handler)
        {
            // Assigns the lists directly without setUploadFileInfo, so zero-size entries stay and
            // no unique ID or bracket handling takes place.
            Clear();
            this.userID = userID;
            this.info = info;
            this.fileList = fileList;
            this.sizeList = sizeList;
            this.src = src;
            this.handler = handler;
        }
        // for upload VersionUp Module / Module Config，
        public UpdateDataInfo(int? userID,
                              string[] fileList,
                              string version,
                              FileUploadUpdateHandler handler)
        {
            // No hardware info is set, so GetHardwareInfo returns null for this instance.
            Clear();
            this.userID = userID;
            this.fileList = fileList;
            this.version = version;
            this.handler = handler;
        }
        // for service check
        public UpdateDataInfo(int? userID,
                              HardwareInfo? info,
                              string version,
                              FileUploadUpdateHandler handler)
        {
            // No file list is set, so IsFinished returns true from the start.
            Clear();
            this.userID = userID;
            this.info = info;
            this.version = version;
            this.handler = handler;
        }

        //branches for each functions
        public UpdateDataInfo(UploadPackOfContentsList data,
                              int? userID,
                              FileUploadUpdateHandler handler)
        {
            // Zero-size removal is always applied for content packages, and the pack's Hardware is
            // logged when an entry is dropped.
            Clear();
            this.userID = userID;
            this.info = data.Hardware;
            this.setUploadFileInfo(data.Hardware, data.FileList, data.FileSizeList, data.UniqueID, true );
            this.src = data.AddtoLibrarySource;
            this.handler = handler;
            this.onlyUpload = data.OnlyUpload;
            this.dividedFlag = data.DividedFlag;
            // Both MP4 identifiers come from the pack and are used only on the MP4SVC paths and in
            // GetUniqueID.
            this.mp4baseContentsId = data.MP4BaseContentsID;
            this.mp4requestId = data.MP4RequestID;
        }
        public UpdateDataInfo(UploadPackOfContentsList data,
                              int? userID,
                              FileUploadUpdateHandler handler,
                              string fileExt)
            : this( data, userID, handler ) {
            // Runs after the three-argument constructor, so the extension goes only onto the
            // filtered names.
            this.fileList = Array.ConvertAll(this.fileList, item => item + fileExt);   // 拡張子アリのFileListに更新する
        }
        
        /// <summary>
        /// No size list is set, so GetSize returns 0 and the log-list initializers receive a null
        /// sizeList.
        /// </summary>
        public UpdateDataInfo(UploadPackOfLogList data,
                              int? userID,
                              FileUploadUpdateHandler handler)
        {
            Clear();
            this.userID = userID;
            this.fileList = data.FileList;
            this.info = data.Hardware;
            this.handler = handler;
        }
        
        /// <summary>
        /// Carries only hardware and version; there are no files, so IsFinished is true.
        /// </summary>
        public UpdateDataInfo(UploadPackOfVPUFirmware data,
                              int? userID,
                              FileUploadUpdateHandler handler)
        {
            Clear();
            this.userID = userID;
            this.info = data.Hardware;
            this.version = data.Version;
            this.handler = handler;
        }
        
        public UpdateDataInfo(UploadPackOfVPUConfig data,
                              int? userID,
                              FileUploadUpdateHandler handler)
        {
            Clear();
            this.userID = userID;
            this.info = data.Hardware;
            this.version = data.Version;
            this.handler = handler;
            // Only this constructor sets statusInfo; every other one leaves it at its default.
            this.statusInfo = data.HardwareStatus;
        }
        
        public UpdateDataInfo(UploadPackOfFEApp data,
                              int? userID,
                              FileUploadUpdateHandler handler)
        {
            Clear();
            this.userID = userID;
            this.info = data.Hardware;
            this.version = data.Version;
            this.handler = handler;
        }
        
        public UpdateDataInfo(UploadPackOfUserList data,
                              int? userID,
                              FileUploadUpdateHandler handler)
        {
            Clear();
            this.userID = userID;
            this.info = data.Hardware;
            this.version = data.Version;
            this.handler = handler;
        }

        public UpdateDataInfo(UploadPackOfFieldName data,
                              int? userID,
                              FileUploadUpdateHandler handler)
        {
            Clear();
            this.userID = userID;
            this.info = data.Hardware;
            this.version = data.Version;
            this.handler = handler;
        }

        public UpdateDataInfo(UploadPackOfCameraFirmware data,
                              int? userID,
                              FileUploadUpdateHandler handler)
        {
            Clear();
            this.userID = userID;
            this.info = data.Hardware;
            this.version = data.Version;
            this.handler = handler;
        }
        
        public UpdateDataInfo(UploadPackOfUserPermissionList data,
                              int? userID,
                              FileUploadUpdateHandler handler)
        {
            Clear();
            this.userID = userID;
            this.info = data.Hardware;
            this.version = data.Version;
            this.handler = handler;
        }
        
        /// <summary>
        /// Mirrors the log-list constructor: file names only, sizes left null.
        /// </summary>
        public UpdateDataInfo(UploadPackOfTrashList data,
                              int? userID,
                              FileUploadUpdateHandler handler)
        {
            Clear();
            this.userID = userID;
            this.fileList = data.FileList;
            this.info = data.Hardware;
            this.handler = handler;
        }
        
        //
        // ファイルリストの生成
        //
        private void setUploadFileInfo(HardwareInfo? hinfo, string[] fileList, long[] sizeList, string uniqueID, bool removeSizeZero)
        {
            // Uniqueを設定
            this.uniqueID = uniqueID;
            // Reset first so an ID without brackets never leaves an old bracketed value behind.
            this.dummyUniqueID = null;
            // A bracketed ID such as "[abc]" moves to dummyUniqueID and uniqueID becomes null, so
            // GetUniqueID returns null at index 0 and RequestFile does not start hashing; "abc"
            // stays in uniqueID.
            if( !string.IsNullOrEmpty(this.uniqueID) && this.uniqueID.StartsWith("[") && this.uniqueID.EndsWith("]") ) {
                this.dummyUniqueID = this.uniqueID;
                this.uniqueID = null;
            }
            List<string> fileList2 = new List<string>(fileList);
            List<long> sizeList2 = new List<long>(sizeList);
            // size 0のファイルを削除する
            if( removeSizeZero ) {
                // The two lists are walked by the same index, so each size must line up with the
                // file at that position.
                for( int idx = 0; idx < fileList2.Count; idx++ ) {
                    // Sizes of zero and also negative sizes are removed.
                    if( 0 >= sizeList2[idx] ) {
                        //ログを残す
                        try {
                            string f = Path.GetFileName(fileList2[idx]);
                            // HardwareInfo is nullable; when it is absent the log line carries
                            // empty strings.
                            string n = hinfo.HasValue ? hinfo.Value.name : string.Empty;
                            string m = hinfo.HasValue ? hinfo.Value.macaddress : string.Empty;
                            string s = hinfo.HasValue ? hinfo.Value.serialNo : string.Empty;
                            // Any exception from building or writing the log line is swallowed, so
                            // the entry is removed either way.
                            BesOutputLog.OutputUploadEventLog(string.Format("Remove size 0 file from the contents list.(Name:{0} MacAddress:{1} SerialNo:{2} FileName:{3})", n, m, s, f),true);
                        }
                        catch {
                        }

                        fileList2.RemoveAt(idx);
                        sizeList2.RemoveAt(idx);
                        // Stepping back rechecks the element that shifted into this slot: sizes
                        // [5, 0, 0, 7] remove index 1 twice and leave [5, 7].
                        idx--;
                    }
                }
            }
            // Replaces the fields with new arrays built from the filtered lists.
            this.fileList = fileList2.ToArray();
            this.sizeList = sizeList2.ToArray();
        }

        // データクリア
        public void Clear()
        {
            // statusInfo, dummyUniqueID, RetryCtrl, bmFirstRead and mp4requestId are not reset
            // here, so an instance reused after Clear keeps them.
            userID = null;
            fileList = null;
            uniqueID = null;
            sizeList = null;
            src = AddtoLibSrc.Readgate;
            fileIndex = 0;
            entityID = 0;
            info = null;
            version = null;
            savepath = null;
            pos = 0;
            opt = null;
            handler = null;
            forceStop = false;
            newversion = null;
            upmodule = null;
            upobject = null;
            onlyUpload = false;
            dividedFlag = false;
            complete = false;
            rename = null;
            // onlyUpload was set to false just above, so the setter stores false regardless and,
            // if a checker exists, aborts it and drops it.
            this.enableAsyncIntegrityCheck = false;     // クリア時に非同期ハッシュも初期化したいので、ここそしようしてね。
            this.mp4baseContentsId = 0;
        }

        // 端末情報の取得
        public HardwareInfo? GetHardwareInfo()
        {
            return info;
        }
        // ファイルリストの取得
        public string[] GetFileList()
        {
            return fileList;
        }
        // サイズリストの取得
        public long[] GetSizeList()
        {
            return sizeList;
        }
        // Uniqueの取得
        public string GetUniqueID()
        {
            // uniqueIDは、ファイルスタート時のみ使用する

            // UploadingDB用のUniqueIDを返す
            string filepath = GetFile();
            // Av3 event contents get a key built from the current file path and size at every
            // index, not only the first; the contents kind is judged from the whole list.
            if( !onlyUpload && DBContentsManager.GetContentsKind(this.fileList, true).IsAv3EventContents() && EventUtility.IsAv3File( DBContentsManager.RemoveUploadingExtention(filepath) ) ) {
                return DBContentsManager.GetAv3FileKeyString( filepath, GetSize() );
            }
            // MP4の時はMP4DBKeyを返す
            if( info != null && info.Value.type == "MP4SVC" && DBContentsManager.RemoveUploadingExtention(filepath).EndsWith(".mp4") ) {
                return DBContentsManager.GetMP4FileKeyString( filepath, this.mp4requestId );
            }

            // ファイルスタート時のみUniqueIDを返す
            if (fileIndex != 0)
            {
                return null;
            }

            // May also be null when the ID was bracketed and moved to dummyUniqueID.
            return uniqueID;
        }
        // 登録ファイルの取得
        public string GetFile()
        {
            // Returns null instead of throwing for a missing list or an index outside 0 to Length
            // - 1.
            if (fileList == null)
            {
                return null;
            }
            if (0 > fileIndex)
            {
                return null;
            }
            if (fileList.Length <= fileIndex)
            {
                return null;
            }
            return fileList[fileIndex];
        }
        //
        // 一時保存ファイル(savepath)から保存先にrename（移動）する時の、最終的なファイル名
        //   UL_Stop、UL_Cancel対応 のため追加 
        //
        public string GetRenameFile()
        {
            // Between RequestFile on a log or trash list and the next RegisterFile this gives the
            // server-chosen name; otherwise it falls back to the listed file.
            if( !string.IsNullOrEmpty(this.rename) ) {
                return this.rename;
            }
            return GetFile();
        }
        /// <summary>
        /// サイズの取得
        /// </summary>
        /// <returns></returns>
        public long GetSize()
        {
            // Returns 0 when there is no size list or the index is out of range, as for the log
            // and trash constructors that set no sizes.
            if (sizeList == null)
            {
                return 0;
            }
            if (0 > fileIndex)
            {
                return 0;
            }
            if (sizeList.Length <= fileIndex)
            {
                return 0;
            }
            return sizeList[fileIndex];
        }

        // branches for each functions
        public string GetVersion()
        {
            return version;
        }

        // バージョンアップ後バージョンの取得
        public string GetNewVersion()
        {
            return newversion;
        }
        
        public HardwareStatusInfo? GetHardwareStatusInfo()
        {
        	return statusInfo;
        }
        
        //動画処理バージョンアップモジュール取得
        public string GetModule()
        {
            return upmodule;
        }
        // 登録ファイルの番号のインクリメント
        public void IndexInc()
        {
            // Has no upper bound; with three files, the third call leaves fileIndex at 3, where
            // GetFile returns null and IsFinished returns true.
            fileIndex++;
        }

        // 登録ファイルの存在チェック
        public bool IsFinished()
        {
            // A missing file list counts as finished, which makes the version and service-check
            // instances finished from the start.
            if (fileList == null)
            {
                // ファイル情報が登録されていない場合はtrue
                return true;
            }

            if (fileList.Length > fileIndex)
            {
                // 登録ファイルが有る場合はfalse
                return false;
            }

            // 登録ファイルが無い場合はtrue
            return true;
        }

        // 全アップロード強制停止フラグチェック
        public bool IsForceStop()
        {
            return forceStop;
        }

        // アップロード完了チェック
        public bool IsComplete()
        {
            // Combines both stop flags; either one ends all further handler calls in the list
            // steps.
            if (complete)
            {
                return true;
            }

            if (forceStop)
            {
                return true;
            }

            return false;
        }

        //バージョンアップモジュールIndex取得要求
        public ULErrorID RequestVersionUpModule(FileUploadUpdateArgs args, out string version, out string file)
        {
            // Cleared first so every failure return leaves both outputs null.
            version = null;
            file = null;

            // Without a handler no request can be made, unlike the list steps, which treat a
            // missing handler as success.
            if (handler == null)
            {
                return ULErrorID.ERROR_FILE_UPDATE_ERROR;
            }

            // The handler receives args by ref and may replace it; the casts below therefore read
            // whatever object it left there.
            handler(this, ref args);

            // Casting throws InvalidCastException if args is not
            // UploadUpdateArgsOfVersionUpForServer; no catch here, so the exception reaches the
            // caller.
            if (!((UploadUpdateArgsOfVersionUpForServer)args).IsVersionUp())
            {
                return ULErrorID.ERROR_FILE_UPDATE_ERROR;
            }

            version = ((UploadUpdateArgsOfVersionUpForServer)args).Version;
            file = ((UploadUpdateArgsOfVersionUpForServer)args).DownloadFileName;

            // Stored so GetNewVersion and GetModule can return the values later.
            newversion = version;
            upmodule = file;
            return ULErrorID.ERROR_SUCCESS;
        }
 
        // branches for each functions
        public ULErrorID RegistVersionUpModule(FileUploadUpdateArgs args)
        {
            if (handler == null)
            {
                return ULErrorID.ERROR_FILE_UPDATE_ERROR;
            }
 
            // The version must be present before the handler is notified; an empty or null Version
            // ends with an error and no handler call.
            if (String.IsNullOrEmpty(((UploadUpdateArgsOfVersionUpForServer)args).Version))
            {
                return ULErrorID.ERROR_FILE_UPDATE_ERROR;
            }

            // ErrorUnknown as the update result is treated as failure and also stops before the
            // handler is notified.
            if ( ((UploadUpdateArgsOfVersionUpForServer)args).UpdateResult == ULErrorID.ErrorUnknown ) {
                
                return ULErrorID.ERROR_FILE_UPDATE_ERROR;
                
            }
            handler(this, ref args);

            // Success is returned once the handler was called, whatever the handler did with args.
            return ULErrorID.ERROR_SUCCESS;
        }

        //  VPU Additional Function
        public ULErrorID RegistVPUConfigVersionUpModule(FileUploadUpdateArgs args , bool ssdpwrcv)
        {
            if (handler == null)
            {
                return ULErrorID.ERROR_FILE_UPDATE_ERROR;
            }

            // ssdpwrcv lifts the version requirement: with Version "" and ssdpwrcv false this
            // fails, with ssdpwrcv true it goes on to the result check.
            if ( String.IsNullOrEmpty(((UploadUpdateArgsOfVersionUpForServer)args).Version) && !ssdpwrcv )
            {
                return ULErrorID.ERROR_FILE_UPDATE_ERROR;
            }

            if (((UploadUpdateArgsOfVersionUpForServer)args).UpdateResult == ULErrorID.ErrorUnknown)
            {

                return ULErrorID.ERROR_FILE_UPDATE_ERROR;

            }
            handler(this, ref args);

            return ULErrorID.ERROR_SUCCESS;
        }

        /// <summary>
        /// No checks beyond the handler: the args are passed on as they are.
        /// </summary>
        public ULErrorID RegistVersionUpModuleForUserPermissionList(FileUploadUpdateArgs args)
        {
            if (handler == null)
            {
                return ULErrorID.ERROR_FILE_UPDATE_ERROR;
            }
            handler(this, ref args);
            return ULErrorID.ERROR_SUCCESS;
        }

        public ULErrorID RegistVersionUpModuleForCAM(FileUploadUpdateArgs args, UploadPackOfCameraFirmware obj)
        {
            if (handler == null)
            {
                return ULErrorID.ERROR_FILE_UPDATE_ERROR;
            }

            // At least one camera result is required before anything is added to args.
            if (obj.camUpdaterRslt == null || obj.camUpdaterRslt.Count == 0)
            {
                return ULErrorID.ERROR_FILE_UPDATE_ERROR;
            }

            // Only the first entry's model and result are checked; later entries are added without
            // this test.
            if (obj.camUpdaterRslt[0].cameraModel == "" || obj.camUpdaterRslt[0].cameraModel == null || obj.camUpdaterRslt[0].Result == ULErrorID.ErrorUnknown)
            {
                return ULErrorID.ERROR_FILE_UPDATE_ERROR;
            }

            // Appends to the args' list, so entries already in it stay and are processed by the
            // next loop too.
            for (int l = 0; l < obj.camUpdaterRslt.Count; l++)
            {
                CameraFirmwareResult firmwareResult = obj.camUpdaterRslt[l];
                ((UploadUpdateArgsOfCameraFirmwareForServer)args).camUpdaterRslt.Add(firmwareResult);
            }

            // CameraFirmwareResult entries are changed in place through the list indexer, which
            // compiles only for a reference type, so these updates also show through
            // obj.camUpdaterRslt.
            for (int l = 0; l < ((UploadUpdateArgsOfCameraFirmwareForServer)args).camUpdaterRslt.Count; l++)
            {
                ((UploadUpdateArgsOfCameraFirmwareForServer)args).camUpdaterRslt[l].CameraSoftwareID = 0;

                CameraFirmwareResult camResult = ((UploadUpdateArgsOfCameraFirmwareForServer)args).camUpdaterRslt[l];

                string camFirmware = "";
                // On lookup failure the version is set to an empty string rather than left
                // unchanged.
                if(UtilFunc.GetCameraFirmVersion(camResult.cameraModel, out camFirmware))
                {
                    ((UploadUpdateArgsOfCameraFirmwareForServer)args).camUpdaterRslt[l].CameraVersion = camFirmware;
                }
                else
                {
                    ((UploadUpdateArgsOfCameraFirmwareForServer)args).camUpdaterRslt[l].CameraVersion = "";
                }

                int ret = 0;
                // The camera model name is fed to createSoftwareID as its file name; an unmatched
                // model keeps the ID at 0.
                if (createSoftwareID(camResult.cameraModel , out ret))
                {
                    ((UploadUpdateArgsOfCameraFirmwareForServer)args).camUpdaterRslt[l].CameraSoftwareID = ret;
                }
                else
                {
                    ((UploadUpdateArgsOfCameraFirmwareForServer)args).camUpdaterRslt[l].CameraSoftwareID = 0;
                }

            }


            if (((UploadUpdateArgsOfCameraFirmwareForServer)args).camUpdaterRslt.Count > 0)
            {
                // Called once with all results, after every entry has its version and software ID
                // filled.
                handler(this, ref args);
            }
            return ULErrorID.ERROR_SUCCESS;

        }

        public bool ComparePath(string src, string dst)
        {
            // Trailing separators are trimmed before a case-sensitive comparison, so "C:\a\" and
            // "C:\a" compare equal but "C:\A" and "C:\a" do not; a null argument throws.
            return string.Compare(src.TrimEnd(Path.DirectorySeparatorChar), dst.TrimEnd(Path.DirectorySeparatorChar)) == 0;
        }        
        public bool createSoftwareID(string filename, out int sftID)
        {
            // Default result is false with an ID of 0, which the caller treats the same as a match
            // whose ID is 0.
            bool ret = false;
            sftID = 0;

            // Empty or null names return false before Split is reached.
            if ("" == filename || filename == null)
            {
                return ret;
            }

            char[] sep = { '_', '.' };
            string[] table = { "VC30", "VC31", "VC32", "SF549", "SF335", "SF346", "SW115", "SW158", "GXE100", "VC35" };

            // Splits on both '_' and '.', so "VC31_x.bin" gives the parts "VC31", "x" and "bin".
            string[] ft = filename.Split(sep);

            for (int i = 0; i < table.Length; i++)
            {
                // Only the first part is compared, ignoring case, so "vc31_x" matches the second
                // table entry and yields 1004.
                if (ft[0].Equals(table[i], StringComparison.OrdinalIgnoreCase))
                {
                    switch (i)
                    {
                        case 0:
                            // A name with fewer than three parts, such as "VC30.bin", takes the
                            // else branch. The "img" match is case-sensitive,
                            // unlike the prefix match.
                            if (ft.Length > 2 && "img" == ft[2])
                            {
                                // For example, "VC30_x_img" gives the parts "VC30", "x", "img" and
                                // takes this branch.
                                sftID = 1002;
                            }
                            else
                            {
                                sftID = 1003;
                            }
                            break;
                        case 1:
                            sftID = 1004;
                            break;
                        case 2:
                            sftID = 1005;
                            break;
                        case 3:
                            sftID = 0;
                            break;
                        case 4:
                            sftID = 0;
                            break;
                        case 5:
                            sftID = 0;
                            break;
                        case 6:
                            sftID = 0;
                            break;
                        case 7:
                            sftID = 0;
                            break;
                        case 8:
                            sftID = 0;
                            break;
                        case 9:
                            sftID = 1006;
                            break;
                        default:
                            sftID = 0;
                            break;
                    }
                    // Any table match returns true, including the entries that map to an ID of 0.
                    ret = true;
                    break;
                }
            }
            return ret;
        }

        // 登録ファイルリストイベント登録
        public ULErrorID RegisterFileList(FileUploadUpdateArgs args)
        {
            // Start, Finish登録
            ULErrorID ret = ULErrorID.ERROR_SUCCESS;

            // No handler means nothing is sent and no state changes; the list start still counts
            // as successful.
            if (handler == null)
            {
                // ハンドラ未登録時はStartは成功扱い
                return ULErrorID.ERROR_SUCCESS;
            }

            // A list stopped or completed earlier is not restarted.
            if (IsComplete())
            {
                // UL強制停止時
                return ULErrorID.ERROR_UL_STOP;
            }

            try
            {
                if (UploadUpdateNotify.RequestOfContentsListForServer == args.Notify)
                {
                    //
                    // VIX
                    //
                    if ( this.GetHardwareInfo() != null && this.GetHardwareInfo().Value.type=="MP4SVC" ) {
                    	// Hardware of type MP4SVC uses the MP4 list initializer, which takes the
                    	// MP4 identifiers instead of src and dividedFlag.
                    	if( !((UploadUpdateArgsOfContentsListForServer)args).InitForStartingListofContentsMP4File(GetHardwareInfo(), userID, fileList, uniqueID, sizeList, this.mp4baseContentsId, this.mp4requestId, onlyUpload)) {
                    		// An initializer that refuses its data is turned into an exception so
                    		// the catch below sends a list stop.
                    		throw new Exception("");
                    	}
                    } else {
                    	if (!((UploadUpdateArgsOfContentsListForServer)args).InitForStartingListofContentsFile(GetHardwareInfo(), userID, fileList, uniqueID, sizeList, src, onlyUpload, dividedFlag)) {
                    		throw new Exception("");
                    	}
                    }
                    handler(this, ref args);
                    // Result, entity ID and save path are read from the args object the handler
                    // left behind.
                    ret = ((UploadUpdateArgsOfContentsListForServer)args).Result;
                    entityID = ((UploadUpdateArgsOfContentsListForServer)args).EntityID;
                    savepath = ((UploadUpdateArgsOfContentsListForServer)args).SavePath;
                    // Clears the reference so the first successful RequestFile of this list
                    // creates a new checker.
                    this.integrigyChecker = null;
                    if (!String.IsNullOrEmpty(savepath))
                    {
                        // For example "D:\save" becomes "D:\save\"; a path that already ends with
                        // the separator is kept as it is.
                        if (!savepath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                        {
                            this.savepath = savepath + Path.DirectorySeparatorChar;
                        }
                    }
                    #region フォルダを作成する（旧式）
                    // The folder is created even when Result is a failure, and errors from
                    // creating it are ignored.
                    try
                    {
                        string dir = savepath;
                        // フォルダが存在しない場合はフォルダを作成する
                        if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
                        {
                            Directory.CreateDirectory(dir);
                        }
                    }
                    catch
                    {
                    }
                    #endregion
                }
                else if (UploadUpdateNotify.RequestOfLogListForServer == args.Notify)
                {
                    // VIX
                    if (!((UploadUpdateArgsOfLogListForServer)args).InitForStartingListofLogFile(GetHardwareInfo(), fileList, sizeList))
                    {
                        // The log branch takes no entity ID from the handler, so entityID keeps
                        // its earlier value.
                        throw new Exception("");
                    }
                    handler(this, ref args);
                    ret = ((UploadUpdateArgsOfLogListForServer)args).Result;
                    savepath = ((UploadUpdateArgsOfLogListForServer)args).SavePath;
                    if (!String.IsNullOrEmpty(savepath))
                    {
                        if (!savepath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                        {
                            this.savepath = savepath + Path.DirectorySeparatorChar;
                        }
                    }
                }
                else if (UploadUpdateNotify.RequestOfTrashListForServer == args.Notify)
                {
                    // VIX
                    if (!((UploadUpdateArgsOfTrashListForServer)args).InitForStartingListofTrashFile(GetHardwareInfo(), fileList, sizeList))
                    {
                        throw new Exception("");
                    }
                    handler(this, ref args);
                    ret = ((UploadUpdateArgsOfTrashListForServer)args).Result;
                    savepath = ((UploadUpdateArgsOfTrashListForServer)args).SavePath;
                    if (!String.IsNullOrEmpty(savepath))
                    {
                        if (!savepath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                        {
                            this.savepath = savepath + Path.DirectorySeparatorChar;
                        }
                    }
                }
                else
                {
                    // 不明なデータの場合は失敗扱い
                    throw new Exception("");
                }
            }
            catch
            {
                // The catch also covers exceptions from the handler and from a cast that does not
                // match args.Notify; the stop is sent with the same args object.
                this.StopRegisterFileList(args);
                // The stop's own result is discarded: the caller always sees ERROR_UL_STOP here.
                ret = ULErrorID.ERROR_UL_STOP;
            }

            // アップロード完了としてfilelistの終了処理は実行しません」
            // （完了実行はサーバが行います）
            if (!ULErrorUtl.IsSuccess(ret))
            {
                // エラー時（filelist finishをしないので）一旦完了状態にしておく
                complete = true;
            }

            // 結果を返す
            return ret;
        }

        // no servercheck（HD3）  
        // ファイルスタート
        public ULErrorID RequestFile(FileUploadUpdateArgs args)
        {
            // リビジョン情報登録
            ULErrorID ret = ULErrorID.ERROR_SUCCESS;

            // Same gating as the other list steps: no handler counts as success, a stopped or
            // completed list returns ERROR_UL_STOP.
            if (handler == null)
            {
                // ハンドラ未登録時は成功扱い
                return ULErrorID.ERROR_SUCCESS;
            }

            if (IsComplete())
            {
                // UL強制停止時
                return ULErrorID.ERROR_UL_STOP;
            }

            try
            {
                if (UploadUpdateNotify.RequestOfContentsListForServer == args.Notify)
                {
                    //
                    // VIX
                    //
                    if ( this.GetHardwareInfo() != null && this.GetHardwareInfo().Value.type=="MP4SVC" ) {
                    	// The MP4 file start sends neither GetUniqueID nor src; the other branch
                    	// sends both.
                    	if (! ( (UploadUpdateArgsOfContentsListForServer)args).InitForStartingContentsMP4File(GetHardwareInfo(), userID, entityID, savepath, GetFile(), GetSize(), this.mp4baseContentsId, this.mp4requestId, onlyUpload ) ) {
                    		throw new Exception("");
                    	}
                    } else {
                    	// GetUniqueID is non-null only for the first file, unless the file is an
                    	// Av3 event or MP4 file, which get their own key.
                    	if (!((UploadUpdateArgsOfContentsListForServer)args).InitForStartingContentsFile(GetHardwareInfo(), userID, entityID, savepath, GetFile(), GetUniqueID(), GetSize(), src, onlyUpload, dividedFlag)) {
                    		throw new Exception("");
                    	}
                    }
                    handler(this, ref args);
                    ret = ((UploadUpdateArgsOfContentsListForServer)args).Result;                    
                    savepath = ((UploadUpdateArgsOfContentsListForServer)args).SavePath;
                    // The handler's offset is kept in pos after the file start.
                    pos = ((UploadUpdateArgsOfContentsListForServer)args).FileOffset;
                    // Hashing starts only for a successful start with a non-empty unique ID and
                    // the async flag on; a bracketed ID, moved out of uniqueID, never starts it.
                    if( ULErrorUtl.IsSuccess( ret ) && !String.IsNullOrEmpty( uniqueID ) && this.enableAsyncIntegrityCheck ) {
                        // Path.Combine inside startAsyncHashCreate adds a separator itself, so it
                        // does not need the normalization that follows.
                        this.startAsyncHashCreate();
                    }
                    if (!String.IsNullOrEmpty(savepath))
                    {
                        if (!savepath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                        {
                            this.savepath = savepath + Path.DirectorySeparatorChar;
                        }
                    }
                    // ファイルスタートに失敗している場合
                    if (!ULErrorUtl.IsSuccess(ret))
                    {
                        // ファイルリストストップを登録する
                        this.StopRegisterFileList(new UploadUpdateArgsOfContentsListForServer());
                    }
                }
                else if (UploadUpdateNotify.RequestOfLogListForServer == args.Notify)
                {
                    // VIX
                    if (!((UploadUpdateArgsOfLogListForServer)args).InitForStartingLogFile(GetHardwareInfo(), savepath, GetFile(), GetSize(), ("BWC" == GetHardwareInfo().Value.type)))
                    {
                        throw new Exception("");
                    }
                    handler(this, ref args);
                    ret = ((UploadUpdateArgsOfLogListForServer)args).Result;
                    savepath = ((UploadUpdateArgsOfLogListForServer)args).SavePath;
                    // The server-chosen final name is kept until RegisterFile clears it, for
                    // GetRenameFile.
                    rename = ((UploadUpdateArgsOfLogListForServer)args).SaveFileName; // UpdateLib3.1
                    if (!String.IsNullOrEmpty(savepath))
                    {
                        if (!savepath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                        {
                            this.savepath = savepath + Path.DirectorySeparatorChar;
                        }
                    }
                    // ファイルスタートに失敗している場合
                    if (!ULErrorUtl.IsSuccess(ret))
                    {
                        // ファイルリストストップを登録する
                        this.StopRegisterFileList(new UploadUpdateArgsOfLogListForServer());
                    }
                }
                else if (UploadUpdateNotify.RequestOfTrashListForServer == args.Notify)
                {
                    // VIX
                    if (!((UploadUpdateArgsOfTrashListForServer)args).InitForStartingTrashFile(GetHardwareInfo(), savepath, GetFile(), GetSize(), ("BWC" == GetHardwareInfo().Value.type)))
                    {
                        throw new Exception("");
                    }
                    handler(this, ref args);
                    ret = ((UploadUpdateArgsOfTrashListForServer)args).Result;
                    savepath = ((UploadUpdateArgsOfTrashListForServer)args).SavePath;
                    rename = ((UploadUpdateArgsOfTrashListForServer)args).SaveFileName; // UpdateLib3.1
                    if (!String.IsNullOrEmpty(savepath))
                    {
                        if (!savepath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                        {
                            this.savepath = savepath + Path.DirectorySeparatorChar;
                        }
                    }
                    // ファイルスタートに失敗している場合
                    if (!ULErrorUtl.IsSuccess(ret))
                    {
                        // ファイルリストストップを登録する
                        this.StopRegisterFileList(new UploadUpdateArgsOfTrashListForServer());
                    }
                }
                else
                {
                    // 不明なデータの場合は失敗扱い
                    throw new Exception("");
                }
            }
            catch
            {
                // After this stop the list is complete, so further steps return ERROR_UL_STOP.
                this.StopRegisterFileList(args);
                ret = ULErrorID.ERROR_UL_STOP;
            }

            // アップロード完了時はfinishを実行しません、
            // resumeを実行します。
            if (!ULErrorUtl.IsSuccess(ret))
            {
                // エラー時（finishをしないので）一旦完了状態にしておく
                complete = true;
            }

            // 結果を返す
            return ret;
        }
        private void startAsyncHashCreate()
        {
            // The checker and its Av3 file set are created only once per list; later files reuse
            // them.
            if( null == this.integrigyChecker ) {
                this.integrigyChecker = CreateBaseInstance.CreateIntegrityChecker();
                ContentsKind kind = DBContentsManager.GetContentsKind( this.fileList, true );
                // Av3Event
                if( kind.IsAv3EventContents() ) {
                    // Only the list entries that are Av3 files are registered, each under savepath
                    // with its own file name.
                    List<string> av3FileList = this.fileList.Where( item => DBContentsManager.IsAv3File(item) ).ToList();
                    
                    this.integrigyChecker.SetAsyncHashCreate( kind, av3FileList.ConvertAll( item => Path.Combine(this.savepath, Path.GetFileName(item)) ).ToArray() );
                }
            }
            // For example, savepath "D:\s\" and current file "E:\in\clip01" give "D:\s\clip01".
            string file = Path.Combine( this.savepath, Path.GetFileName(this.GetFile()) );
            this.integrigyChecker.StartAsyncHashCreate(file);
        }
        
        // branches for each functions
        public ULErrorID RegisterFile(FileUploadUpdateArgs args, long size, ULErrorID err)
        {
            // 結果登録
            ULErrorID ret = ULErrorID.ERROR_SUCCESS;
            // Cleared before any check, so even an early return leaves GetRenameFile falling back
            // to GetFile.
            rename = null;
            if (handler == null)
            {
                // ハンドラ未登録時は成功扱い
                return ULErrorID.ERROR_SUCCESS;
            }

            if (IsComplete())
            {
                // UL強制停止時
                return ULErrorID.ERROR_UL_STOP;
            }

            try
            {
                if (UploadUpdateNotify.RequestOfContentsListForServer == args.Notify)
                {
                    // VIX
                    if ( this.GetHardwareInfo() != null && this.GetHardwareInfo().Value.type=="MP4SVC" ) {
                    	// The MP4 finish uses GetSize from the list, while the other branch below
                    	// uses the size passed by the caller.
                    	if (!((UploadUpdateArgsOfContentsListForServer)args).InitForFinishingContentsMP4File(GetHardwareInfo(), userID, entityID, this.mp4baseContentsId, this.mp4requestId, savepath, GetFile(), GetUniqueID(), GetSize(), onlyUpload, err)) {
                    			throw new Exception("");
                    	}
                    } else {
                    	if (!((UploadUpdateArgsOfContentsListForServer)args).InitForFinishingContentsFile(GetHardwareInfo(), userID, entityID, savepath, GetFile(), GetUniqueID(), size, src, onlyUpload, dividedFlag, err)) {
                    		throw new Exception("");
                    	}
                    }
                    handler(this, ref args);
                    ret = ((UploadUpdateArgsOfContentsListForServer)args).Result;
                    // A failure from either the server's result or the caller's own err stops the
                    // whole list.
                    if (!ULErrorUtl.IsSuccess(ret) || !ULErrorUtl.IsSuccess(err))
                    {
                        // ファイルリストストップを登録する
                        this.StopRegisterFileList(new UploadUpdateArgsOfContentsListForServer());
                    }
                }
                else if (UploadUpdateNotify.RequestOfLogListForServer == args.Notify)
                {
                    // VIX
                    if (!((UploadUpdateArgsOfLogListForServer)args).InitForFinishingLogFile(GetHardwareInfo(), savepath, GetFile(), size, err))
                    {
                        throw new Exception("");
                    }
                    handler(this, ref args);
                    ret = ((UploadUpdateArgsOfLogListForServer)args).Result;
                    // Only the log and trash finishes take a new save path from the handler; the
                    // contents finish keeps the current one.
                    savepath = ((UploadUpdateArgsOfLogListForServer)args).SavePath;
                    if (!String.IsNullOrEmpty(savepath))
                    {
                        if (!savepath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                        {
                            this.savepath = savepath + Path.DirectorySeparatorChar;
                        }
                    }
                    if (!ULErrorUtl.IsSuccess(ret) || !ULErrorUtl.IsSuccess(err))
                    {
                        // ファイルリストストップを登録する
                        this.StopRegisterFileList(new UploadUpdateArgsOfLogListForServer());
                    }
                }
                else if (UploadUpdateNotify.RequestOfTrashListForServer == args.Notify)
                {
                    // VIX
                    if (!((UploadUpdateArgsOfTrashListForServer)args).InitForFinishingTrashFile(GetHardwareInfo(), savepath, GetFile(), size, err))
                    {
                        throw new Exception("");
                    }
                    handler(this, ref args);
                    ret = ((UploadUpdateArgsOfTrashListForServer)args).Result;
                    savepath = ((UploadUpdateArgsOfTrashListForServer)args).SavePath;
                    if (!String.IsNullOrEmpty(savepath))
                    {
                        if (!savepath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                        {
                            this.savepath = savepath + Path.DirectorySeparatorChar;
                        }
                    }
                    if (!ULErrorUtl.IsSuccess(ret) || !ULErrorUtl.IsSuccess(err))
                    {
                        this.StopRegisterFileList(new UploadUpdateArgsOfTrashListForServer());
                    }
                }
                else
                {
                    // 不明なデータの場合は失敗扱い
                    throw new Exception("");
                }
            }
            catch
            {
                // Any exception here stops the list and reports ERROR_UL_STOP whatever err was.
                this.StopRegisterFileList(args);
                ret = ULErrorID.ERROR_UL_STOP;
            }

            // エラー時（finishをしないので）一旦完了状態にしておく
            if (!ULErrorUtl.IsSuccess(ret))
            {
                // エラー時（finishをしないので）一旦完了状態にしておく
                complete = true;
            }

            // 結果を返す
            return ret;
        }

        // branches for each functions
        public ULErrorID CompleteProc(FileUploadUpdateArgs args)
        {
            // ULの完了処理を行う結果も加味して行う
            ULErrorID ret = ULErrorID.ERROR_SUCCESS;
            // Finishing the list follows the same gating as the other list steps.
            if (handler == null)
            {
                // ハンドラ未登録時は成功扱い
                return ULErrorID.ERROR_SUCCESS;
            }
            if (IsComplete())
            {
                // UL強制停止時
                return ULErrorID.ERROR_UL_STOP;
            }
            try
            {
                if (UploadUpdateNotify.RequestOfContentsListForServer == args.Notify)
                {
                    //
                    // VIX
                    //
                    if ( this.GetHardwareInfo() != null && this.GetHardwareInfo().Value.type=="MP4SVC" ) {
                    	if ( !((UploadUpdateArgsOfContentsListForServer)args).InitForFinishingListofMP4ContentsFile(GetHardwareInfo(), userID, entityID, this.mp4baseContentsId, this.mp4requestId, savepath, fileList, sizeList, onlyUpload)) {
                    		throw new Exception("");
                    	}
                    } else {
                    	// Only the list finish receives dummyUniqueID and the checker, so hashes
                    	// started during RequestFile are read here.
                    	if (!((UploadUpdateArgsOfContentsListForServer)args).InitForFinishingListofContentsFile(GetHardwareInfo(), userID, entityID, savepath, fileList, uniqueID, dummyUniqueID, sizeList, src, onlyUpload, dividedFlag, this.integrigyChecker)) {
                    		throw new Exception("");
                    	}
                    	((UploadUpdateArgsOfContentsListForServer)args).RetryCtrl = RetryCtrl;
                    }
                    handler(this, ref args);
                    ret = ((UploadUpdateArgsOfContentsListForServer)args).Result;
                    // A successful result is replaced by the integrity check result, so a failed
                    // check makes the completion fail; an unsuccessful Result is kept.
                    if (ULErrorUtl.IsSuccess(ret)) {
                        // Integrity Check
                        ret = ((UploadUpdateArgsOfContentsListForServer) args).IntegrityCheck;
                    }
                    // Turned off after the handler has used the checker, which aborts any leftover
                    // hashing and releases it.
                    this.enableAsyncIntegrityCheck = false;
                } else if (UploadUpdateNotify.RequestOfLogListForServer == args.Notify) {
                    // VIX
                    if (!((UploadUpdateArgsOfLogListForServer)args).InitForFinishingListofLogFile(GetHardwareInfo(), savepath, fileList, sizeList)) {
                        throw new Exception("");
                    }
                    handler(this, ref args);
                    ret = ((UploadUpdateArgsOfLogListForServer)args).Result;
                } else if (UploadUpdateNotify.RequestOfTrashListForServer == args.Notify) {
                    // VIX
                    if (!((UploadUpdateArgsOfTrashListForServer)args).InitForFinishingListofTrashFile(GetHardwareInfo(), savepath, fileList, sizeList)) {
                        throw new Exception("");
                    }
                    handler(this, ref args);
                    ret = ((UploadUpdateArgsOfTrashListForServer)args).Result;
                } else {
                    // 不明なデータの場合は失敗扱い
                    throw new Exception("");
                }
            }
            catch
            {
                // As in the other steps, the stop's own result is discarded in favour of
                // ERROR_UL_STOP.
                this.StopRegisterFileList(args);
                ret = ULErrorID.ERROR_UL_STOP;
            }
            // 固定
            complete = true;

            // 結果を返す
            return ret;
        }

        // ファイルリストストップイベント登録
        public ULErrorID StopRegisterFileList(FileUploadUpdateArgs args)
        {
            // リビジョン情報登録
            ULErrorID ret = ULErrorID.ERROR_SUCCESS;

            // No handler returns success without setting complete.
            if (handler == null)
            {
                // ハンドラ未登録時は成功扱い
                return ULErrorID.ERROR_SUCCESS;
            }

            // Once complete is set, a second stop is not sent; this also keeps the stops issued
            // from inside the other steps from repeating.
            if (IsComplete())
            {
                // UL強制停止時
                return ULErrorID.ERROR_UL_STOP;
            }

            try
            {
                if (UploadUpdateNotify.RequestOfContentsListForServer == args.Notify)
                {
                    //
                    // VIX
                    //
                    if ( this.GetHardwareInfo() != null && this.GetHardwareInfo().Value.type=="MP4SVC" ) {
                    	if (!((UploadUpdateArgsOfContentsListForServer)args).InitForStoppingListofMP4ContentsFile(GetHardwareInfo(), userID, this.mp4baseContentsId, this.mp4requestId, savepath, fileList, sizeList)) {
                    		throw new Exception("");
                    	}
                    } else {
                    	if (!((UploadUpdateArgsOfContentsListForServer)args).InitForStoppingListofContentsFile(GetHardwareInfo(), userID, entityID, savepath, fileList, uniqueID, sizeList, src, onlyUpload, dividedFlag)) {
                    		throw new Exception("");
                    	}
                    }
                    // Set before the handler call, so any running hash is aborted before the stop
                    // is sent.
                    enableAsyncIntegrityCheck = false;  // ここに担当が来た場合はいつでもfalseでいいはずなので。
                    handler(this, ref args);
                    ret = ((UploadUpdateArgsOfContentsListForServer)args).Result; 
                }
                else if (UploadUpdateNotify.RequestOfLogListForServer == args.Notify)
                {
                    // VIX
                    if (!((UploadUpdateArgsOfLogListForServer)args).InitForStoppingListofLogFile(GetHardwareInfo(), savepath, fileList, sizeList))
                    {
                        throw new Exception("");
                    }
                    handler(this, ref args);
                    ret = ((UploadUpdateArgsOfLogListForServer)args).Result;
                }
                else if (UploadUpdateNotify.RequestOfTrashListForServer == args.Notify)
                {
                    // VIX
                    if (!((UploadUpdateArgsOfTrashListForServer)args).InitForStoppingListofTrashFile(GetHardwareInfo(), savepath, fileList, sizeList))
                    {
                        throw new Exception("");
                    }
                    handler(this, ref args);
                    ret = ((UploadUpdateArgsOfTrashListForServer)args).Result;
                }
                else
                {
                    // 不明なデータの場合は失敗扱い
                    throw new Exception("");
                }
            }
            catch
            {
                // Unlike the other steps, failure here does not call the stop again; it only
                // reports ERROR_UL_STOP.
                ret = ULErrorID.ERROR_UL_STOP;
            }

            // 固定
            complete = true;

            // 結果を返す
            return ret;
        }

        // ファイルキャンセルイベント登録
        public ULErrorID CancelRegisterFile(FileUploadUpdateArgs args)
        {
            // リビジョン情報登録
            ULErrorID ret = ULErrorID.ERROR_SUCCESS;

            // A cancel touches only the current file and never sets complete, so later steps are
            // still allowed after it.
            if (handler == null)
            {
                // ハンドラ未登録時は成功扱い
                return ULErrorID.ERROR_SUCCESS;
            }

            if (IsComplete())
            {
                // UL強制停止時
                return ULErrorID.ERROR_UL_STOP;
            }

            try
            {
                if (UploadUpdateNotify.RequestOfContentsListForServer == args.Notify)
                {
                    // VIX
                    if (!((UploadUpdateArgsOfContentsListForServer)args).InitForCancelContentsFile(GetHardwareInfo(), userID, entityID, savepath, GetFile(), GetUniqueID()))
                    {
                        throw new Exception("");
                    }
                    // Cancelling a contents file ends hashing for the whole list, since the
                    // checker is dropped.
                    enableAsyncIntegrityCheck = false;  // ここに担当が来た場合はいつでもfalseでいいはずなので。
                    handler(this, ref args);
                    ret = ((UploadUpdateArgsOfContentsListForServer)args).Result;
                }
                else if (UploadUpdateNotify.RequestOfLogListForServer == args.Notify)
                {
                    // VIX
                    if (!((UploadUpdateArgsOfLogListForServer)args).InitForCancelofLogFile(GetHardwareInfo(), savepath, GetFile()))
                    {
                        throw new Exception("");
                    }
                    handler(this, ref args);
                    ret = ((UploadUpdateArgsOfLogListForServer)args).Result;
                }
                else if (UploadUpdateNotify.RequestOfTrashListForServer == args.Notify)
                {
                    // VIX
                    if (!((UploadUpdateArgsOfTrashListForServer)args).InitForCancelofTrashFile(GetHardwareInfo(), savepath, GetFile()))
                    {
                        throw new Exception("");
                    }
                    handler(this, ref args);
                    ret = ((UploadUpdateArgsOfTrashListForServer)args).Result;
                }
                else
                {
                    // 不明なデータの場合は失敗扱い
                    throw new Exception("");
                }
            }
            catch
            {
                // Failures only change the returned code; no stop is sent and complete stays as it
                // was.
                ret = ULErrorID.ERROR_UL_STOP;
            }

            // 結果を返す
            return ret;
        }
    }
}
