/*
 * Copies classification tags and case-file numbers between related recordings so that each one's
 * bookmark XML and database records carry the same tags. ForceClassify starts a recursive walk:
 * forceClassify loads an entity, asks the classify manager for its tags, case files and related
 * IDs, and calls CreateClassify to write them into the related contents' bookmark files.
 * forceClassifyReverse then writes the other side's database tags back the opposite way.
 * WriteBookmarkForCreateClassify picks a writer by content kind and then registers the bookmark
 * file through UpdateMetaFile. One excludeMergeIDList object is shared by reference through the
 * whole recursion so that each entity is merged once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.Utility;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.BES.Logger;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    /// <summary>
    /// Holds no fields of its own; all working state lives in locals and in the lists passed by ref
    /// between the methods, and Dispose has nothing to release.
    /// </summary>
    class BESClassifyCheck : Lorvolin.PRIVATRA.ICV.BES.Local.BesDisposable
    {
        /// <summary>
        /// Logs the inputs, then runs WriteBookmarkForCreateClassify once per base content ID in
        /// list order. An empty baseContentsIdList skips the loop and returns ErrorSuccess.
        /// </summary>
        private BesErrorID CreateClassify(
            string dbgStr, 
            short sysId,
            ref List<int> baseContentsIdList, //対象とするタグ付けbovファイル
                ref WCamClassifyInfo wcamClassifyInfo, //タグ付け情報
                ref List<string> classifyList,      //タグ名称リスト
                ref List<ContentsDetailInfo.ContentsCaseFileDetail> caseFile,
                ref List<int> excludeMergeIDList,
                ref DBErrorInfo err)
        {
            StringBuilder debugStr = new StringBuilder();
            // The debug text is built only for the upload event log below. intListStr turns, for
            // example, [12,40] into "12,40".
            debugStr.Append(string.Format("baseContentsIdList=[{0}]",intListStr(ref baseContentsIdList)));
            debugStr.Append(string.Format(" wcamClassifyInfo=[{0}]", WCamClassifyInfo_ContentsIdListStr(ref wcamClassifyInfo)));
            debugStr.Append(string.Format(" classifyList=[{0}]", string.Join(",", classifyList.ToArray())));
            debugStr.Append(string.Format(" caseFile=[{0}]", CaseFileListStr(ref caseFile)));

            //BESエラーログにタグ名称を書き込むため、都度「BesOutputLog」を使用するので注意
            BesOutputLog.OutputUploadEventLog(string.Format("-------- CreateClassify : {0}", debugStr.ToString()), true);

            BesErrorID errId = BesErrorID.ErrorSuccess;

            //bmpファイル(bovファイル)の1件づつループで情報取得
            foreach (int baseContentsId in baseContentsIdList)
            {
                //bmpファイル単位に擬似パス分のブックマークを付与
                errId = WriteBookmarkForCreateClassify(sysId, baseContentsId, ref wcamClassifyInfo, ref classifyList, ref caseFile,ref excludeMergeIDList, ref err);
                // The first failing base ID ends the loop, so base IDs after it get no bookmarks
                // in this call.
                if (!BesErrorUtl.IsSuccess(errId))
                    return errId; //失敗ならネスト受けない
            }

            return errId;
        }


        /// <summary>
        /// Reads the base content once, then handles every classify target in wcamClassifyInfo. For
        /// each target it resolves the drive, writes the bookmark XML with the writer for its kind,
        /// and updates the Bookmark metadata. The value returned comes from the last drive lookup
        /// or metadata update, not from the writers.
        /// </summary>
        private BesErrorID WriteBookmarkForCreateClassify(
            short systemId,
            int baseContentsId, //ベースbovファイルのContentsId
            ref WCamClassifyInfo wcamClassifyInfo, //タグ付け情報
            ref List<string> classifyList,      //タグ名称リスト
            ref List<ContentsDetailInfo.ContentsCaseFileDetail> caseFile,
            ref List<int> excludeMergeIDList,
            ref DBErrorInfo err)
        {
            //引数の「baseContentsId」のコンテンツをインターフェースから取得する
            ContentsGetInfomation sendInfo = new ContentsGetInfomation();
            sendInfo.sysID = systemId;
            sendInfo.entityID = baseContentsId;
            // The base content's file info, officers and bookmarks become detailInfo in the
            // writers. The WCAM writer reads officer[1] and field1 to field4 from it, and both
            // writers log its entityID and file name.
            sendInfo.load = (ContentsInfoLoad.FileInfo | ContentsInfoLoad.Officer | ContentsInfoLoad.Book);

            ContentsDetailInfo fileInfo = new ContentsDetailInfo();
            BesErrorID errId = BesErrorID.ErrorSuccess;

            // The manager is disposed before the target loop starts; every later step creates and
            // disposes its own manager.
            using (IContentsManager iContentsManager = CreateBaseInstance.CreateContentsManager(true))
            {
                //ベースContentsIDで情報取得
                errId = iContentsManager.GetContentsInformation(sendInfo, out fileInfo, out err);

                if (!BesErrorUtl.IsSuccess(errId))
                    return errId; //ネスト受けない
            }

            // This list is local to one base content. It stops the same target ContentsId from
            // being written twice when classifyInfo lists it more than once.
            List<int> mergeIDList = new List<int>();

            //擬似パスの数分のループ
            for (int ind = 0; ind < wcamClassifyInfo.classifyInfo.Count; ind++)
            {
                // info is a reference, so when the WCAM writer fills in info.FileName for a new
                // bookmark file, the UpdateMetaFile step below sees the new name.
                WCamClassifyInfo.WCamClassifyData info = wcamClassifyInfo.classifyInfo[ind];

                int contentsId = info.ContentsId;
                // Holds the target entity's current noAutoDelete flag, so that SetNoAutoDelete
                // runs only when the flag is not already set.
                bool work_noAutoDelete = false;

                //取得したコンテンツのドライブからフルバスを取得し、[擬似パス]のフルパスの作成
                WrapperParam wparam = null;

                using (IContentsManager iContentsManager = CreateBaseInstance.CreateContentsManager(true))
                {
                    ContentsGetInfomation sendInfo2 = new ContentsGetInfomation();
                    sendInfo2.sysID = systemId;
                    sendInfo2.entityID = info.ContentsId;
                    // This lookup is for the target content, not the base, and loads only its
                    // drive and entity records.
                    sendInfo2.load = (ContentsInfoLoad)(ContentsInfoLoad.Drive | ContentsInfoLoad.Entity);
                    ContentsDetailInfo fileInfo2 = new ContentsDetailInfo();

                    //ベースContentsIDで情報取得
                    errId = iContentsManager.GetContentsInformation(sendInfo2, out fileInfo2, out err);
                    // A failed drive lookup returns at once and leaves the remaining targets of
                    // this base content unprocessed.
                    if (!BesErrorUtl.IsSuccess(errId))
                        return errId; //ネスト受けない

                    //ドライブ情報
                    if (fileInfo2 != null && fileInfo2.drive != null)
                    {
                        // Only the first drive is used. For the MicrosoftAzureHttps protocol the
                        // parameter is marked temporary with an empty name; the metadata step
                        // later requires tempfileflag, a tempfilename and an existing file before
                        // it updates anything.
                        wparam = new WrapperParam(fileInfo2.drive[0]);
                        if (wparam.protocol == Protocol.MicrosoftAzureHttps)
                        {
                            // Set WrapperParam Temporary
                            wparam.SetTemporary(true, "");
                        }
                    }

                    //取得したエンティティから「選定除外フラグ」を取得し、[work_noAutoDelete]にセット
                    if (fileInfo2 != null && fileInfo2.entity != null)
                    {
                        // If the entity record is missing, work_noAutoDelete stays false, so a
                        // failed write will still call SetNoAutoDelete.
                        work_noAutoDelete = fileInfo2.entity.noAutoDelete;
                    }
                }

                if (wparam == null)
                {
                    // When the target has no drive information, the default wrapper parameter is
                    // used for reading and writing its bookmark.
                    wparam = WrapperParam.Default;
                }

                // not found same ID, and able to create.
                if (!mergeIDList.Contains(contentsId) )
                {
                    mergeIDList.Add(contentsId);

                    // The initial error value matters when CopyKind matches none of the six listed
                    // kinds. No writer runs, the result counts as a failure, and the ID is removed
                    // and flagged below. The metadata update still follows.
                    BesErrorID work_errId = BesErrorID.ErrorGenericElse;

                    //タグ種類により、処理を変更（WCAMならbook、h.264ならAVドリレコなら両方を考慮）
                    switch (info.CopyKind)
                    {
                        //WCAMの場合：既存と同じ処理
                        case ContentsKind.WCAMContents:
                        case ContentsKind.Bwc2Contents:     // BWC
                        case ContentsKind.Bwc4Contents:     // BWC4
                            // The WCAM and BWC kinds share one writer, which can create a new
                            // bookmark file for WCAM and can also update officer and free-field
                            // data.
                            work_errId = WriteBookmarkClassifyChanges(wparam, info, classifyList, caseFile, fileInfo);
                            break;
                        case ContentsKind.AVContents: //h.264またはドリレコAV
                        case ContentsKind.Mk3Contents: //h.264 ( will be deprecated, maybe )
                        case ContentsKind.Mk4Contents: //h.265
                            // The AV, Mk3 and Mk4 kinds use the second writer, which needs an
                            // existing bookmark file and writes only tags and case files.
                            work_errId = WriteBookmarkClassifyChangesForVpuAV(wparam, info, classifyList, caseFile, fileInfo);
                            break;
                    }

                    if (!BesErrorUtl.IsSuccess(work_errId))
                    {
                        // Removing the ID on failure lets a later duplicate entry for the same
                        // content try the write again.
                        mergeIDList.Remove(contentsId);

                        if (!work_noAutoDelete)
                        {
                            // After a failed write the target is flagged noAutoDelete through
                            // ChangeInfo, unless the entity already carried the flag.
                            SetNoAutoDelete(contentsId);
                        }
                    }

                    // With no bookmark file name there is nothing to register, so the metadata
                    // update is skipped and errId is left unchanged. Other writer failures still
                    // continue into the update.
                    if( work_errId == BesErrorID.ErrorBookmarkFileNameEmpty )
                    {
                        continue;
                    }


                    #region UpdateMetaFile

                    var mfileData = new ContentsUpdateMetaFile();

                    mfileData.entityID = contentsId;
                    // For example, Path "D:\rec" and FileName "c1_m.xml" give "D:\rec\c1_m.xml".
                    // That is the file just written or created by the writer.
                    mfileData.localFile = System.IO.Path.Combine(info.Path, info.FileName);
                    mfileData.metaKind = ContentsMetaKind.Bookmark;
                    mfileData.noPermissionCheck = true;

                    bool b_temporary = false;
                    string bakup_localFile = "";
                    // For the MicrosoftAzureHttps protocol, the metadata update must use the
                    // temporary local copy. Without one, this target is skipped and errId keeps
                    // its earlier value.
                    if (wparam.protocol == Protocol.MicrosoftAzureHttps)
                    {
                        if ((wparam.tempfileflag == false) ||
                            (String.IsNullOrEmpty(wparam.tempfilename)) ||
                            (System.IO.File.Exists(wparam.tempfilename) == false) )
                        {
                            continue;
                        }
                        else
                        {
                            // localFile が wparam.tempfilename でないと mfileData.localFileに指定されたというようなエラーが出てしまう。
                            bakup_localFile = mfileData.localFile;
                            // The remote-style path is kept in bakup_localFile so it can be put
                            // back after the temporary file is removed.
                            mfileData.localFile = wparam.tempfilename;
                            b_temporary = true;
                        }
                    }

                    BesErrorID entityErrId = BesErrorID.ErrorSuccess;
                    using (var iContentsManager = CreateBaseInstance.CreateContentsManager(true))
                    {
                        // The manager is pointed at a fixed local database endpoint before
                        // UpdateMetaFile; permission checks are off through noPermissionCheck.
                        iContentsManager.SetDBInfo("127.0.0.1", 11220);
                        entityErrId = iContentsManager.UpdateMetaFile(mfileData, null, out err);
                    }

                    // Debug 
                    StringBuilder sbuf = new StringBuilder();
                    sbuf.Append(string.Format(" FileName=[{0}]", info.FileName ));
                    sbuf.Append(string.Format(" baseContentsId=[{0}]", baseContentsId));
                    sbuf.Append(string.Format(" wcamClassifyInfo.ContentsId=[{0}]", contentsId ));
                    sbuf.Append(string.Format(" classifyList=[{0}]", string.Join(",", classifyList.ToArray() )));
                    sbuf.Append(string.Format(" caseFile=[{0}]", CaseFileListStr(ref caseFile)));
                    // The status of the metadata update is logged together with the tag names and
                    // case-file numbers, whatever the outcome.
                    BesOutputLog.OutputUploadEventLog(string.Format("-------- UpdateMetaFile sts={0} : {1}", entityErrId, sbuf.ToString() ), true);

                    // Each metadata update is followed by a one-second pause, so a base content
                    // with five written targets spends about five seconds sleeping.
                    System.Threading.Thread.Sleep(1000);

                    if(b_temporary )
                    {
                        // The temporary file is deleted and any delete error is swallowed. The
                        // parameter's temporary state is cleared either way, provided the file
                        // still existed.
                        if (wparam.tempfileflag == true && !String.IsNullOrEmpty(wparam.tempfilename) && System.IO.File.Exists(wparam.tempfilename) )
                        {
                            try
                            {
                                System.IO.File.Delete(wparam.tempfilename);
                            }
                            catch
                            {
                            }
                            wparam.ClearTemporary();
                        }

                        mfileData.localFile = bakup_localFile;
                    }

                    // A successful update resets errId. InvalidFilePath in err leaves errId
                    // unchanged and the loop continues. ContentsChangeBookSpaceErr ends the loop
                    // with ErrorOutputCapacity. Any other database error ends it with the update's
                    // own error ID.
                    if (BesErrorUtl.IsSuccess(entityErrId))
                    {
                        errId = BesErrorID.ErrorSuccess;
                    }
                    else if(DBErrorID.InvalidFilePath != err.errID)
                    {
                        if(DBErrorID.ContentsChangeBookSpaceErr == err.errID )
                        {
                            errId = BesErrorID.ErrorOutputCapacity;
                            break;
                        }
                        errId = entityErrId;
                        break;
                    }
                    #endregion // UpdateMetaFile
                }       // not found same ID, and then able to create.
            }

            // Writer failures are not reflected here; only drive lookups and metadata updates set
            // the returned value.
            return errId;
        }

        /// <summary>
        /// Sets noAutoDelete to true on one entity through ChangeInfo. A failed result or an
        /// exception is written to both logs and never passed to the caller.
        /// </summary>
        private void SetNoAutoDelete( int aContentsId )
        {
            try
            {
                using (IContentsManager iContentsManager = CreateBaseInstance.CreateContentsManager(true))
                {
                    ContentsChangeInfo changeInfo = new ContentsChangeInfo();
                    changeInfo.reqInfo.entityID = aContentsId;
                    changeInfo.entity = new ContentsChangeInfo.ContentsEntityChangeInfo();
                    changeInfo.entity.optInfo.noAutoDelete = true;

                    DBErrorInfo err;

                    // err is filled by ChangeInfo and used only for the log text when the change
                    // fails.
                    var cntEntityErrId = iContentsManager.ChangeInfo(changeInfo, out err);
                    if (BesErrorUtl.IsSuccess(cntEntityErrId) == false)
                    {
                        var outLogStr = string.Format(
                            "SetNoAutoDelete - ChangeInfo : Can't set NoAutoDelete=false. ContentsID={0}, BesErrorID={1}, DBErrorInfo=[ id={2}, err={3} ]",
                            aContentsId, cntEntityErrId, err.errID, err.err );

                        BesOutputLog.OutputElseEventLog(outLogStr, false);
                        BESLogger.Instance.Error(outLogStr);
                    }
                }
            }
            catch (Exception ex)
            {
                var outLogStr = string.Format(
                    "SetNoAutoDelete - ChangeInfo : Can't set NoAutoDelete=false. ContentsID={0}, EX={1}",
                    aContentsId, ex.ToString() );

                BesOutputLog.OutputElseEventLog(outLogStr, false);
                BESLogger.Instance.Error(outLogStr);
            }
        }

        /// <summary>
        /// Releases nothing and reports true in every case.
        /// </summary>
        protected override bool Dispose(bool disposing)
        {
            return true;
        }

        /**
            * @brief 「mam_bookmark.xml」にタグデータを書き込む
            * @date 2016/01/28 スマートトランスポート情報テーブル対応
            * @param wparam smtオブジェクト情報
            * @param info タグオブジェクト情報
            * @param classifyList タグリスト
            * @param caseFile 映像カード情報
            * @param detailInfo 映像カード詳細情報
            * @retval エラー情報
            **/
        private BesErrorID WriteBookmarkClassifyChanges(
            WrapperParam wparam,
            WCamClassifyInfo.WCamClassifyData info,
            List<string> classifyList,
            List<ContentsDetailInfo.ContentsCaseFileDetail> caseFile,
            ContentsDetailInfo detailInfo)
        {
            XMLBookmarkData book;
            BesErrorID errId;

            // Collects officer and free-field values. They feed both the XML meta-change block and
            // the database updates later in this method.
            var check_officer = new ContentsInfoUpdate();

            // 映像カード番号データ
            //映像カードIDデータ
            List<ContentsAddInfo.ContentsCaseFileSet> setCaseFileID = new List<ContentsAddInfo.ContentsCaseFileSet>();
            //映像カードNoデータ
            List<ContentsAddInfo.ContentsCaseFileSet> setCaseFileNo = new List<ContentsAddInfo.ContentsCaseFileSet>();
            ContentsAddInfo caseFileInfo = new ContentsAddInfo();
            DBErrorInfo err = new DBErrorInfo();
            string fname;

            // Officer information for xml
            ContentsAddInfo.ContentsOfcrSet xml_officer = new ContentsAddInfo.ContentsOfcrSet();

            bool bNewFile = false;

            // With no bookmark file, only WCAM content gets a new one. BWC kinds and any other
            // kind log the details and return ErrorBookmarkFileNameEmpty, which makes the caller
            // skip its metadata update.
            if (String.IsNullOrEmpty(info.FileName))
            {
                if (info.CopyKind != ContentsKind.WCAMContents) //WCAMは存在する
                {
                    var strLog = string.Format("WriteBookmarkClassifyChanges : (Bookmark)FileName is empty.(Possibility FileKind<>3) --- Target[ ContentsID={0}, ContentsKind={1}, Path={2}, MetaName={3} ] from[ EntityID={4}, Name={5} ]",
                        info.ContentsId, info.CopyKind, info.Path, info.MetaName, detailInfo.entityID, detailInfo.fileInfo.fileName );
                    BesOutputLog.OutputElseEventLog(strLog, false);
                    BESLogger.Instance.Error(strLog);
                    return BesErrorID.ErrorBookmarkFileNameEmpty;
                }

                // create new file.
                book = new XMLBookmarkData();
                book.bookmark = new List<XMLBookmarkData.XMLBookmark>();

                // The new name comes from the meta file name, for example "rec01.xml" becomes
                // "rec01_m.xml". Replace changes every ".xml" in the name, and the assignment also
                // updates the caller's info.
                info.FileName = info.MetaName.Replace(".xml", "_m.xml");
                fname = System.IO.Path.Combine(info.Path, info.FileName);
                bNewFile = true;
            }
            else
            {
                // Make the file path from Drive info, Path and FileName
                fname = System.IO.Path.Combine(info.Path, info.FileName);

                //---------ブックマークXMLファイルの解析---------//
                errId = BesOutsideInfo.FWrapParseXmlBookmark(wparam, fname, wparam.account, wparam.password, true , null , null , out book );
                if (BesErrorUtl.IsSuccess(errId) == false)
                {
                    return errId;
                }
            }

            var ts = DateTime.Now;

            //---書き込みタグ取捨---//
            //タグリストのうち、書き込み済みのものを「書き込む」対象から削除
            var differenceList = classifyList.FindAll(item => !book.bookmark.Exists(bmitem => (ContentsBookmarkKind.Classify == bmitem.bookKind && item.Trim().Equals(bmitem.evType.Trim(), StringComparison.OrdinalIgnoreCase))));

            // To avoid missing entries except classify,all classify is empty. will be imported as internal log
            if (differenceList.Count > 0)
            {
                DateTime ts_log; // Use same time of all entries.

                //書き込むタグ情報を作成、追加
                int? bidCnt = null;
                ts_log = ts;
                // BWC content with a ClassifyTime stamps every new tag with that time and numbers
                // the bids from 1. All other cases use the current time and an empty bid.
                if (info.CopyKind == ContentsKind.Bwc2Contents || info.CopyKind == ContentsKind.Bwc4Contents)
                {
                    if (info.ClassifyTime != null)
                    {
                        ts_log = (DateTime)info.ClassifyTime;
                        bidCnt = 1;             // from 1 to count of tags.
                    }
                }

                // Convert local and UTC 
                var str_ts = ts_log.ToString("MM-dd-yyyy HH:mm:ss");
                // ConvertTimeToUtc treats a Local or Unspecified time as local, and the UTC text
                // uses the current culture's default format. The local text uses a fixed
                // month-day-year pattern.
                var str_utcTs = TimeZoneInfo.ConvertTimeToUtc(ts_log).ToString();

                //book.classifyを別に入れ替えることはしない（既にチェック済み）
                if (info.CopyKind != ContentsKind.Bwc2Contents && info.CopyKind != ContentsKind.Bwc4Contents)
                {
                    // For non-BWC content, existing Classify bookmarks whose evType is not in
                    // classifyList are dropped. This check is exact and case-sensitive with no
                    // trimming, so " Arrest" is dropped when the list holds "Arrest".
                    book.bookmark.RemoveAll(bmitem => ContentsBookmarkKind.Classify == bmitem.bookKind && !classifyList.Contains(bmitem.evType));
                }

                book.bookmark.AddRange(differenceList.ConvertAll<XMLBookmarkData.XMLBookmark>(item =>
                {
                    XMLBookmarkData.XMLBookmark tmp = new XMLBookmarkData.XMLBookmark();
                    tmp.field4 = info.Field4;
                    tmp.field5 = info.Field5;
                    tmp.ts = str_ts;
                    tmp.utcTs = str_utcTs;
                    // The post-increment gives the first new tag bid "1", the second "2", and so
                    // on. ConvertAll runs the lambda in list order.
                    tmp.bid = bidCnt == null ? string.Empty : bidCnt++.ToString();
                    tmp.evType = item;
                    tmp.desc = null;
                    tmp.frame = null;
                    tmp.md5Key = null;
                    tmp.bookType = ContentsEventKind.UserInput;
                    return tmp;
                }));
            } // 

            // use Officer#2 for Officer#1             
            check_officer.systemId = info.systemId;
            check_officer.entityID = info.ContentsId;
            check_officer.mainFile = info.FileName;    // main file

            check_officer.officer2old = string.Empty;
            check_officer.officer2firstold = string.Empty;
            check_officer.officer2lastold = string.Empty;
            check_officer.officer2middleold = string.Empty;
            check_officer.officer2new = detailInfo.officer[1].oid;
            check_officer.officer2firstnew = detailInfo.officer[1].first;
            check_officer.officer2lastnew = detailInfo.officer[1].last;
            check_officer.officer2middlenew = detailInfo.officer[1].middle;
            // Null officer values are changed to empty strings so the later equality checks treat
            // a missing officer the same as a blank one.
            if (check_officer.officer2new == null)
                check_officer.officer2new = string.Empty;
            if (check_officer.officer2firstnew == null)
                check_officer.officer2firstnew = string.Empty;
            if (check_officer.officer2lastnew == null)
                check_officer.officer2lastnew = string.Empty;
            if (check_officer.officer2middlenew == null)
                check_officer.officer2middlenew = string.Empty;

            // These information are used for xml 

            check_officer.field1old = string.Empty;
            // The base content's free fields 1 to 4 are the new values with empty old values.
            // Field 5 uses the target's own value on both sides.
            check_officer.field1new = detailInfo.fileInfo.field1;
            check_officer.field2old = string.Empty;
            check_officer.field2new = detailInfo.fileInfo.field2;
            check_officer.field3old = string.Empty;
            check_officer.field3new = detailInfo.fileInfo.field3;
            check_officer.field4old = string.Empty;
            check_officer.field4new = detailInfo.fileInfo.field4;

            // dummy for later use
            check_officer.field5old = info.Field5;
            check_officer.field5new = info.Field5;

            using (IContentsManager iContentsManager = CreateBaseInstance.CreateContentsManager(true))
            {
                // Create xml case-file 
                if (caseFile != null && caseFile.Count > 0)
                {   
                    // start xml bookmark
                    book.caseFile = new List<XMLBookmarkData.XMLCaseFile>();
                    
                    for (int idx = 0; idx < caseFile.Count; idx++)
                    {
                        setCaseFileID.Add(new ContentsAddInfo.ContentsCaseFileSet(caseFile[idx].caseFileID));
                        setCaseFileNo.Add(new ContentsAddInfo.ContentsCaseFileSet(caseFile[idx].number, caseFile[idx].name));

                        book.caseFile.Add(new XMLBookmarkData.XMLCaseFile() { caseFileNum = caseFile[idx].number });
                    }

                    caseFileInfo.reqInfo.entityID = info.ContentsId;
                    caseFileInfo.caseFile = setCaseFileID;
                    caseFileInfo.caseFileNumber = setCaseFileNo;
                    caseFileInfo.mergeAllCaseFile = true;

                    iContentsManager.AddInfo(caseFileInfo, out err);
                }

                //// For WCAM , Update Xml MetaData
                if (info.CopyKind != ContentsKind.Bwc2Contents && info.CopyKind != ContentsKind.Bwc4Contents)
                {
                    // get Officer from xml/DB
                    ContentsGetInfomation sendInfo = new ContentsGetInfomation();
                    sendInfo.sysID = info.systemId;
                    sendInfo.entityID = info.ContentsId;
                    sendInfo.load = ContentsInfoLoad.Officer;
                    ContentsDetailInfo fileInfo = new ContentsDetailInfo();

                    // The target's own officer #1 is read fresh and used as both the old and the
                    // new officer 1, so officer 1 itself is not changed.
                    iContentsManager.GetContentsInformation(sendInfo, out fileInfo, out err);

                    // Officer setting
                    check_officer.officer1old = fileInfo.officer[0].oid;
                    if (check_officer.officer1old == null)
                        check_officer.officer1old = string.Empty;

                    check_officer.officer1firstold = fileInfo.officer[0].first;
                    if (check_officer.officer1firstold == null)
                        check_officer.officer1firstold = string.Empty;

                    check_officer.officer1lastold = fileInfo.officer[0].last;
                    if (check_officer.officer1lastold == null)
                        check_officer.officer1lastold = string.Empty;

                    check_officer.officer1middleold = fileInfo.officer[0].middle;
                    if (check_officer.officer1middleold == null)
                        check_officer.officer1middleold = string.Empty;

                    check_officer.officer1new = fileInfo.officer[0].oid;
                    if (check_officer.officer1new == null)
                        check_officer.officer1new = string.Empty;

                    check_officer.officer1firstnew = fileInfo.officer[0].first;
                    if (check_officer.officer1firstnew == null)
                        check_officer.officer1firstnew = string.Empty;

                    check_officer.officer1lastnew = fileInfo.officer[0].last;
                    if (check_officer.officer1lastnew == null)
                        check_officer.officer1lastnew = string.Empty;

                    check_officer.officer1middlenew = fileInfo.officer[0].middle;
                    if (check_officer.officer1middlenew == null)
                        check_officer.officer1middlenew = string.Empty;

                    // Meta changes are written when any base free field is set, or when the base
                    // officer #2 exists and differs from the target's officer #1. For example,
                    // target officer 1 "A" and base officer 2 "B" trigger the update.
                    if(!string.IsNullOrEmpty(detailInfo.fileInfo.field1) ||
                            !string.IsNullOrEmpty(detailInfo.fileInfo.field2) ||
                            !string.IsNullOrEmpty(detailInfo.fileInfo.field3) ||
                            !string.IsNullOrEmpty(detailInfo.fileInfo.field4) ||
                            (!string.IsNullOrEmpty(detailInfo.officer[1].oid) && check_officer.officer1new != check_officer.officer2new ) 
                      )
                    {
                        // prepare bookmark.xml file
                        book.xmlMetaChanges.officer = new List<ContentsAddInfo.ContentsOfcrSet>();
                        book.xmlMetaChanges.field1 = check_officer.field1new;
                        book.xmlMetaChanges.field2 = check_officer.field2new;
                        book.xmlMetaChanges.field3 = check_officer.field3new;
                        book.xmlMetaChanges.field4 = check_officer.field4new;
                        book.xmlMetaChanges.field5 = check_officer.field5new;

                        // XML officer #1 is always the target's own officer 1, whatever its value.
                        xml_officer = new ContentsAddInfo.ContentsOfcrSet();
                        xml_officer.oid = check_officer.officer1new;
                        xml_officer.first = check_officer.officer1firstnew;
                        xml_officer.last = check_officer.officer1lastnew;
                        xml_officer.middle = check_officer.officer1middlenew;
                        book.xmlMetaChanges.officer.Add(xml_officer);              // #1

                        xml_officer = new ContentsAddInfo.ContentsOfcrSet();       // #2
                        // When base officer #2 equals the target's officer #1, XML officer #2 is
                        // written blank instead of repeating the same person.
                        if (check_officer.officer1new == check_officer.officer2new )
                        {
                            xml_officer.oid = string.Empty;
                            xml_officer.first = string.Empty;
                            xml_officer.last = string.Empty;
                            xml_officer.middle = string.Empty;
                        }
                        else
                        {
                            xml_officer.oid = check_officer.officer2new;
                            xml_officer.first = check_officer.officer2firstnew;
                            xml_officer.last = check_officer.officer2lastnew;
                            xml_officer.middle = check_officer.officer2middlenew;
                        }
                        book.xmlMetaChanges.officer.Add(xml_officer);

                        // update DB
                        if (fileInfo.officer[0].oid != detailInfo.officer[1].oid)
                        {
                            iContentsManager.UpdateOfficerField(check_officer, out err);
                        }

                        // Free fields are updated in the database whenever the meta-change block
                        // is written, even if only the officer changed.
                        iContentsManager.UpdateFreeField(check_officer, out err);

                        // metaChanges is cleared while xmlMetaChanges carries the new values for
                        // the file write.
                        book.metaChanges = null;
                    }
                }

            }

            // The file is written only when there is a new tag, at least one case file, or an
            // officer list set in the meta-change block above. This relies on book.xmlMetaChanges
            // being present.
            if (differenceList.Count > 0 || caseFile.Count > 0 || (book.xmlMetaChanges.officer != null))
            {
                var contentsKind = info.CopyKind;
                //書き込み処理
                bool bBackup = true;
                // WCAM always passes true as the fifth argument. BWC passes true only when this
                // call created the file; the fourth argument is false for every kind.
                if (info.CopyKind == ContentsKind.Bwc2Contents || info.CopyKind == ContentsKind.Bwc4Contents)
                {
                    bBackup = bNewFile;
                }

                errId = BesOutsideInfo.FWrapWriteXmlBookmark(wparam, fname, book, false, bBackup , contentsKind );

                if (!BesErrorUtl.IsSuccess(errId))
                {
                    return errId;
                }

                // A newly created bookmark file is added to the target entity as a completed file,
                // using its folder path and the full file name.
                if (bNewFile == true)
                {
                    List<string> targetFilePath = new List<string>();
                    targetFilePath.Add(fname);
                    var nosEntityAddFileErr = DBContentsManager.AddFile(info.systemId, info.ContentsId, info.Path, 0, null, targetFilePath.ToArray(),
                                                                null, ContentsFileStatus.Complete, AddtoLibSource.DirectoryDirect, false);
                }
            }
            //---mam_bookmark.smtの書き込み終了---//

            return BesErrorID.ErrorSuccess;
        }


        /**
           * @brief 「_b.xml」にタグデータを書き込む(h.264のタグ込みのbmp)
           * @date 2016/01/28 スマートトランスポート情報テーブル対応
           * @param wparam smtオブジェクト情報
           * @param info タグオブジェクト情報
           * @param classifyList タグリスト
           * @param caseFile 映像カード情報
           * @param detailInfo 映像カード詳細情報
           * @retval エラー情報
           */
        private BesErrorID WriteBookmarkClassifyChangesForVpuAV(
            WrapperParam wparam,
            WCamClassifyInfo.WCamClassifyData info,
            List<string> classifyList,
            List<ContentsDetailInfo.ContentsCaseFileDetail> caseFile,
            ContentsDetailInfo detailInfo)
        {

            XMLBookmarkData book;
            BesErrorID errId;

            // 映像カード番号データ
            //映像カードIDデータ
            List<ContentsAddInfo.ContentsCaseFileSet> setCaseFileID = new List<ContentsAddInfo.ContentsCaseFileSet>();
            //映像カードNoデータ
            List<ContentsAddInfo.ContentsCaseFileSet> setCaseFileNo = new List<ContentsAddInfo.ContentsCaseFileSet>();
            ContentsAddInfo caseFileInfo = new ContentsAddInfo();
            DBErrorInfo err = new DBErrorInfo();

            //---------ブックマークXMLファイルの解析---------//

            if (String.IsNullOrEmpty(info.FileName)) // not found bookmark file ?
            {
                // Include AV only.
                var strLog = string.Format("WriteBookmarkClassifyChangesForVpuAV : (Bookmark)FileName is empty.(Possibility FileKind<>3) --- Target[ ContentsID={0}, ContentsKind={1}, Path={2}, MetaName={3} ] from[ EntityID={4}, Name={5} ]",
                                                 info.ContentsId, info.CopyKind, info.Path, info.MetaName, detailInfo.entityID, detailInfo.fileInfo.fileName );
                BesOutputLog.OutputElseEventLog(strLog, false);
                BESLogger.Instance.Error(strLog);

                return BesErrorID.ErrorBookmarkFileNameEmpty;
            }

            // Make the file path from Drive info, Path and FileName
            string fname = System.IO.Path.Combine(info.Path, info.FileName);

            // The bookmark XML must parse before anything is added; a parse failure is returned
            // unchanged.
            errId = BesOutsideInfo.FWrapParseXmlBookmark(wparam, fname, wparam.account, wparam.password, true , null , null , out book );
            if (BesErrorUtl.IsSuccess(errId) == false)
            {
                return errId;
            }
            //---ブックマークXMLファイルの解析終了---//

            var ts = DateTime.Now; //現在時刻


            //---書き込みタグ取捨:タグリスト---//
            //タグリストのうち、mam_bookmarkに書き込み済みは除外する
            var differenceList = classifyList.FindAll(item => !book.bookmark.Exists(bmitem => (ContentsBookmarkKind.Classify == bmitem.bookKind && item.Trim().Equals(bmitem.evType.Trim(), StringComparison.OrdinalIgnoreCase))));

            /* To avoid missing entries except Classify, whole classify should not be exported */
            if (differenceList.Count > 0)
            {
                DateTime ts_log; // Use same time of all entries.

                //書き込むタグ情報を作成、追加
                int? bidCnt = null;
                ts_log = ts;

                string strMSec = null;
                //typeにより、ts情報を書き換える＜ここから＞
                if (info.CopyKind == ContentsKind.Mk3Contents || info.CopyKind == ContentsKind.Mk4Contents)
                {  

                    if (info.ClassifyTime != null)
                    {
                        ts_log = (DateTime)info.ClassifyTime;
                        bidCnt = 1;             // from 1 to count of tags.
                        strMSec = ts_log.ToString("fff");
                    }
                }

                // Convert local and UTC 
                var str_ts = ts_log.ToString("MM-dd-yyyy HH:mm:ss");
                var str_utcTs = TimeZoneInfo.ConvertTimeToUtc(ts_log).ToString();

                book.bookmark.AddRange(differenceList.ConvertAll<XMLBookmarkData.XMLBookmark>(item =>
                {
                    XMLBookmarkData.XMLBookmark tmp = new XMLBookmarkData.XMLBookmark();
                    // Free fields 4 and 5 are left null on these bookmarks, while the WCAM writer
                    // copies them from info.
                    tmp.field4 = null;
                    tmp.field5 = null;
                    tmp.ts = str_ts;
                    tmp.utcTs = str_utcTs;
                    tmp.bid = bidCnt == null ? string.Empty : bidCnt++.ToString();
                    tmp.evType = item;
                    tmp.desc = null;
                    tmp.frame = null;
                    tmp.msec = strMSec;
                    tmp.md5Key = null;
                    tmp.bookType = ContentsEventKind.UserInput;
                    return tmp;
                }));
            } // 
            
            // Case files are merged into the database and rebuild the XML list exactly as in the
            // WCAM writer.
            using (IContentsManager iContentsManager = CreateBaseInstance.CreateContentsManager(true))
            {

                //---書き込みタグ取捨:映像カード---//
                if (caseFile != null && caseFile.Count > 0) //映像カード
                {
                    // start xml bookmark
                    book.caseFile = new List<XMLBookmarkData.XMLCaseFile>();

                    for (int idx = 0; idx < caseFile.Count; idx++)
                    {
                        //映像カードIDを更新装備
                        setCaseFileID.Add(new ContentsAddInfo.ContentsCaseFileSet(caseFile[idx].caseFileID));
                        //映像カードNo更新装備
                        setCaseFileNo.Add(new ContentsAddInfo.ContentsCaseFileSet(caseFile[idx].number, caseFile[idx].name));

                        book.caseFile.Add(new XMLBookmarkData.XMLCaseFile() { caseFileNum = caseFile[idx].number });
                    }

                    caseFileInfo.reqInfo.entityID = info.ContentsId;
                    caseFileInfo.caseFile = setCaseFileID;
                    caseFileInfo.caseFileNumber = setCaseFileNo;
                    caseFileInfo.mergeAllCaseFile = true;

                    iContentsManager.AddInfo(caseFileInfo, out err);
                }
                //---書き込みタグ取捨:映像カード終了---//
            }
            //---書き込みタグ取捨:タグリスト・映像カード 終了---//


            if (differenceList.Count > 0 || caseFile.Count > 0)
            {
                var contentsKind = info.CopyKind;
                //書き込み処理
                bool bBackup = false;
                /* After 160906 */
                if (info.CopyKind != ContentsKind.Mk3Contents && info.CopyKind != ContentsKind.Mk4Contents && info.ClassifyTimeIsLocalCtrl)
                {
                    bBackup = true;
                }
                else { bBackup = false; }
                errId = BesOutsideInfo.FWrapWriteXmlBookmark(wparam, fname, book, bBackup , false , contentsKind );
                /* After 160906 */

                if (!BesErrorUtl.IsSuccess(errId))
                {
                    return errId;
                }
            }
            //---smtの書き込み終了---//

            return BesErrorID.ErrorSuccess;
        }


        /// <summary>
        /// Public entry point. It starts the recursion at depth 0 with fresh exclusion and recall
        /// lists and logs start and end with the final error ID.
        /// </summary>
        public BesErrorID ForceClassify(int entityID, out DBErrorInfo err)
        {
            BesOutputLog.OutputUploadEventLog(string.Format("######## ForceClassify( entityID = {0} ) Start", entityID), true);

            List<int> excludeMergeIDList = new List<int>();
            List<int> reCallIDList = new List<int>();
            BesErrorID errId = forceClassify(0, entityID, ref excludeMergeIDList, ref reCallIDList, out err);

            BesOutputLog.OutputUploadEventLog(string.Format("######## ForceClassify( entityID = {0} ) End. errId={1}", entityID, errId), true);

            return errId;
        }

        /// <summary>
        /// callCnt is the recursion depth; it only selects the log prefix. err is always assigned
        /// first, so every early return hands back a valid object.
        /// </summary>
        private BesErrorID forceClassify(int callCnt, int entityID, ref List<int> excludeMergeIDList, ref List<int> reCallIDList, out DBErrorInfo err)
        {
            err = new DBErrorInfo();
            string dbgStr = 0 == callCnt ? "##" : "  ##";

            string dbgStr_log = string.Format("{0}*forceClassify(entityID={1}, noIDs=[{2}], reCall=[{3}])", dbgStr, entityID, intListStr(ref excludeMergeIDList), intListStr(ref reCallIDList));

            /* Entity以下を取得 */
            ContentsDetailInfo info = null;
            // The entity, file info, drive, officers and file list are loaded using the
            // environment's system ID, not the entity's.
            ContentsInfoLoad load = ContentsInfoLoad.Entity | ContentsInfoLoad.FileInfo | ContentsInfoLoad.Drive | ContentsInfoLoad.Officer | ContentsInfoLoad.File;
            BesErrorID errId = GetContentsDetailInfo(entityID, load, out info, out err);
            if (!BesErrorUtl.IsSuccess(errId))
            {
                return errId;
            }
            // A missing detail or entity is not an error; the successful lookup result is returned
            // and nothing is written.
            if (null == info || null == info.entity)
            {
                return errId;
            }

            // Only the six recording kinds are processed; any other kind returns the lookup's
            // success unchanged.
            switch (info.entity.kind)
            {
                case ContentsKind.AVContents:
                case ContentsKind.WCAMContents:
                case ContentsKind.Mk3Contents:
                case ContentsKind.Bwc2Contents:
                case ContentsKind.Bwc4Contents:
                case ContentsKind.Mk4Contents:
                    break;
                default:
                    return errId;
            }

            /* タグ付け情報取得 */
            Lorvolin.PRIVATRA.ICV.BES.Base.WCamClassifyInfo wcamInfo = new Lorvolin.PRIVATRA.ICV.BES.Base.WCamClassifyInfo();
            Lorvolin.PRIVATRA.ICV.BES.Base.WCamClassifyInfo.WCamClassifyData wcamInfo_n = null;
            List<string> classifyList = new List<string>();
            List<ContentsDetailInfo.ContentsCaseFileDetail> caseFileList = new List<ContentsDetailInfo.ContentsCaseFileDetail>();

            List<int> baseIDList = new List<int>();

            // Needs officer[0] and both recording times. Casting a null recStart or recEnd throws
            // InvalidOperationException.
            ClassifyFileSearch wgetInfo = _createClassifyFileSearch(entityID, ref info);
            using (IClassifyManager iClassifyManager = Lorvolin.PRIVATRA.ICV.BES.Base.CreateBaseInstance.CreateClassifyManager(true))
            {

                // For AV kinds, the search fills the target list and the base list holds only this
                // entity. For WCAM and BWC, this entity is the single target and the search
                // returns the base IDs.
                switch (info.entity.kind)
                {
                    case ContentsKind.AVContents:           /* AVDriRec */
                    case ContentsKind.Mk3Contents:          /* h.264 ( will be deprecated, maybe )*/
                    case ContentsKind.Mk4Contents:          /* h.265 */
                        wcamInfo = new Lorvolin.PRIVATRA.ICV.BES.Base.WCamClassifyInfo();
                        errId = iClassifyManager.ClassifyWCamSearch(wgetInfo, out wcamInfo, out classifyList, out caseFileList, out err);
                        if (!BesErrorUtl.IsSuccess(errId))
                        {
                            return errId;
                        }
                        if (!baseIDList.Contains(wgetInfo.ContentsId))
                        {
                            baseIDList.Add(wgetInfo.ContentsId);
                        }
                        break;
                    case ContentsKind.WCAMContents:         /* WCAM */
                    case ContentsKind.Bwc2Contents:         /* BWC */
                    case ContentsKind.Bwc4Contents:         /* BWC4 */
                        wcamInfo_n = _createWCamClassifyData(entityID, false, ref info);
                        wcamInfo.classifyInfo.Add(wcamInfo_n);

                        if (info.entity.kind == ContentsKind.Bwc2Contents || info.entity.kind == ContentsKind.Bwc4Contents)
                        {
                            errId = iClassifyManager.ClassifyFileSearchForBWC(wgetInfo, out classifyList, out caseFileList, out baseIDList, out err);
                        }
                        else
                        {
                            errId = iClassifyManager.ClassifyFileSearch(wgetInfo, out classifyList, out caseFileList, out baseIDList, out err);
                        }
                        if (!BesErrorUtl.IsSuccess(errId))
                        {
                            return errId;
                        }
                        break;
                }
            }

            // Stops with the last search result when there are no base IDs, or when there are
            // neither targets nor case files. Tags alone without targets are therefore not
            // written.
            if (baseIDList.Count == 0 || (wcamInfo.classifyInfo.Count == 0 && caseFileList.Count == 0))
            {
                return errId;
            }

            /* Create classify for self */
            short thisSysId = ((wgetInfo)).systemId;
            // Writes the gathered tags and case files into every target's bookmark for each base
            // content; a failure here skips the reverse pass and the recursion.
            errId = CreateClassify(dbgStr_log, thisSysId, ref baseIDList, ref wcamInfo, ref classifyList, ref caseFileList, ref excludeMergeIDList, ref err);
            if (!BesErrorUtl.IsSuccess(errId))
            {
                return errId;
            }

            /* メモリ開放 */
            wcamInfo_n = null;
            classifyList = null;
            caseFileList = null;
            wgetInfo = null;

            /* Create classify for related */
            switch (info.entity.kind)
            {
                case ContentsKind.AVContents:           /* AVDriRec */
                case ContentsKind.Mk3Contents:          /* h.264 ( will be deprecated, maybe )*/
                case ContentsKind.Mk4Contents:          /* h.265 */
                    List<int> targetIDList = new List<int>();
                    targetIDList.Add(entityID);

                    foreach (Lorvolin.PRIVATRA.ICV.BES.Base.WCamClassifyInfo.WCamClassifyData classifyInfo in wcamInfo.classifyInfo)
                    {
                        int relatedEntityID = classifyInfo.ContentsId;
                        // For AV kinds, each related target is the source and this entity is the
                        // only destination.
                        errId = forceClassifyReverse(dbgStr, thisSysId, relatedEntityID, ref targetIDList, ref excludeMergeIDList, out err);
                        if (!BesErrorUtl.IsSuccess(errId))
                        {
                            return errId;
                        }
                    }
                    break;
                case ContentsKind.WCAMContents:         /* WCAM */
                case ContentsKind.Bwc2Contents:         /* BWC */
                case ContentsKind.Bwc4Contents:         /* BWC4 */
                    // For WCAM and BWC, this entity is the source and every base ID from the
                    // search becomes a destination.
                    errId = forceClassifyReverse(dbgStr, thisSysId, entityID, ref baseIDList, ref excludeMergeIDList, out err);
                    if (!BesErrorUtl.IsSuccess(errId))
                    {
                        return errId;
                    }
                    break;
            }


            /* To prevent second of the merge that has already been, add information to excludeMergeIDList */
            switch (info.entity.kind)
            {
                case ContentsKind.AVContents:           /* AVDriRec */
                case ContentsKind.Mk3Contents:          /* h.264 ( will be deprecated, maybe )*/
                case ContentsKind.Mk4Contents:          /* h.265 */
                    if (!excludeMergeIDList.Contains(entityID))
                    {
                        excludeMergeIDList.Add(entityID);
                    }

                    // reCallIDList_c2 is the same list object as excludeMergeIDList, so IDs added
                    // deeper in the recursion are seen by this loop. For example, if A leads to W
                    // and W leads back to A, A is already excluded and the cycle stops.
                    List<int> reCallIDList_c2 = excludeMergeIDList;
                    foreach (Lorvolin.PRIVATRA.ICV.BES.Base.WCamClassifyInfo.WCamClassifyData classifyInfo in wcamInfo.classifyInfo)
                    {
                        int relatedEntityID = classifyInfo.ContentsId;
                        if (!excludeMergeIDList.Contains(relatedEntityID))
                        {
                            List<int> reCall_n = new List<int>();
                            // Each related entity not yet merged is processed as a new starting
                            // point one level deeper. The first failure aborts the rest of the
                            // walk.
                            errId = forceClassify(callCnt + 1, relatedEntityID, ref reCallIDList_c2, ref reCall_n, out err);
                            if (!BesErrorUtl.IsSuccess(errId))
                            {
                                return errId;
                            }
                        }
                    }
                    break;
                case ContentsKind.WCAMContents:         /* WCAM */
                case ContentsKind.Bwc2Contents:     /* BWC */
                case ContentsKind.Bwc4Contents:     /* BWC4 */
                    if (!excludeMergeIDList.Contains(entityID))
                    {
                        excludeMergeIDList.Add(entityID);
                    }

                    // The same aliasing applies here. The base IDs from the search are walked
                    // instead of the targets.
                    List<int> reCallIDList_c3 = excludeMergeIDList;
                    foreach (int relatedEntityID in baseIDList)
                    {
                        if (!excludeMergeIDList.Contains(relatedEntityID))
                        {
                            List<int> reCall_n = new List<int>();
                            errId = forceClassify(callCnt + 1, relatedEntityID, ref reCallIDList_c3, ref reCall_n, out err);
                            if (!BesErrorUtl.IsSuccess(errId))
                            {
                                return errId;
                            }
                        }
                    }
                    break;
            }
            return errId;
        }

        /// <summary>
        /// Makes each ID in targetContentsIdList a destination, collects the Classify tags and case
        /// files stored for entityID, and runs CreateClassify with entityID as the only base.
        /// </summary>
        private BesErrorID forceClassifyReverse(string dbgStr, short sysId, int entityID, ref List<int> targetContentsIdList, ref List<int> excludeMergeIDList, out DBErrorInfo err)
        {
            err = new DBErrorInfo();
            string dbgStr_log = string.Format("{0}-forceClassifyReverse(entityID={1}, target=[{2}], exclude=[{3}])", dbgStr, entityID, intListStr(ref targetContentsIdList), intListStr(ref excludeMergeIDList));

            BesErrorID errId = BesErrorID.ErrorSuccess;
            Lorvolin.PRIVATRA.ICV.BES.Base.WCamClassifyInfo wcamInfo = new Lorvolin.PRIVATRA.ICV.BES.Base.WCamClassifyInfo();
            Lorvolin.PRIVATRA.ICV.BES.Base.WCamClassifyInfo.WCamClassifyData wcamInfo_n = null;
            List<string> classifyList = new List<string>();
            List<ContentsDetailInfo.ContentsCaseFileDetail> caseFileList = new List<ContentsDetailInfo.ContentsCaseFileDetail>();

            List<int> baseIDList = new List<int>();

            /* 取得した映像カードをリストに詰め込む */
            foreach (int targetEntityID in targetContentsIdList)
            {
                ContentsDetailInfo info = null;
                ContentsInfoLoad load = ContentsInfoLoad.Entity | ContentsInfoLoad.FileInfo | ContentsInfoLoad.Drive | ContentsInfoLoad.Officer | ContentsInfoLoad.File;
                errId = GetContentsDetailInfo(targetEntityID, load, out info, out err);
                if (!BesErrorUtl.IsSuccess(errId))
                {
                    return errId;
                }

                // A failed lookup returns at once; a null detail simply leaves that ID out of the
                // targets. info.entity is expected to be present.
                if (null != info)
                {
                    bool isLocalCtrl = false;
                    if (info.entity.kind == ContentsKind.AVContents)
                    {
                        foreach (ContentsDetailInfo.ContentsFilesDetail fileItem in info.file)
                        {
                            if (ContentsFileKind.AvFile == fileItem.kind)
                            {
                                // AV content counts as local-control when an AV file name,
                                // lowercased, contains "l.av" after its first character. For
                                // example, "Rec0001L.AV" matches, but a name that starts with
                                // "l.av" does not.
                                if (fileItem.fileName.ToLower().LastIndexOf("l.av") > 0)
                                {
                                    isLocalCtrl = true;
                                    break;
                                }
                            }
                        }
                    }
                    wcamInfo_n = _createWCamClassifyData(targetEntityID, isLocalCtrl, ref info);
                    wcamInfo.classifyInfo.Add(wcamInfo_n);
                }
            }

            //映像カードリストを映像カードの配列化
            ContentsDetailInfo info_n = null;
            // Only the bookmarks and case files of the source entity are loaded.
            ContentsInfoLoad n_load = ContentsInfoLoad.Book | ContentsInfoLoad.CaseFile;
            errId = GetContentsDetailInfo(entityID, n_load, out info_n, out err);
            if (!BesErrorUtl.IsSuccess(errId))
            {
                return errId;
            }
            if (null != info_n)
            {
                if (null != info_n.book)
                {
                    foreach (ContentsDetailInfo.ContentsBookDetail item in info_n.book)
                    {
                        // Only Classify bookmarks become tags; other bookmark kinds stored on the
                        // source are ignored.
                        if (item.bookKind == ContentsBookmarkKind.Classify)
                        {
                            classifyList.Add(item.eventType);
                        }
                    }
                }
                if (null != info_n.casefile)
                {
                    foreach (ContentsDetailInfo.ContentsCaseFileDetail item in info_n.casefile)
                    {
                        caseFileList.Add(item);
                    }
                }
            }

            // The source entity is the only base, so its file info and officers are what the WCAM
            // writer copies into each target.
            baseIDList.Add(entityID);

            errId = CreateClassify(dbgStr_log, sysId, ref baseIDList, ref wcamInfo, ref classifyList, ref caseFileList, ref excludeMergeIDList, ref err);

            BesErrorUtl.IsSuccess(errId);

            return errId;
        }

        /// <summary>
        /// Builds a classify target from an entity's file list. If several meta or bookmark files
        /// exist, the last of each kind wins. With no bookmark file, FileName stays empty.
        /// </summary>
        private WCamClassifyInfo.WCamClassifyData _createWCamClassifyData(int entityID, bool isLocalCtrl, ref ContentsDetailInfo detailInfo)
        {
            string metaName = string.Empty;
            string fileName = string.Empty;
            for (int indexFile = 0; indexFile < detailInfo.file.Count; indexFile++)
            {
                switch (detailInfo.file[indexFile].kind)
                {
                    case ContentsFileKind.MetaFile:     //メタ情報
                        metaName = detailInfo.file[indexFile].fileName;
                        break;
                    case ContentsFileKind.Bookmark:     //分類情報
                        fileName = detailInfo.file[indexFile].fileName;
                        break;
                }
            }
            WCamClassifyInfo.WCamClassifyData wcamInfo = new WCamClassifyInfo.WCamClassifyData();
            wcamInfo.systemId = detailInfo.sysID;
            wcamInfo.ContentsId = entityID;
            // The first drive's full path is the folder for both the bookmark file and the new
            // "_m.xml" name. The pre-start time becomes ClassifyTime.
            wcamInfo.Path = detailInfo.drive[0].fullPath;
            wcamInfo.MetaName = metaName; //一旦保留
            wcamInfo.FileName = fileName;
            wcamInfo.Field5 = detailInfo.fileInfo.field5;
            wcamInfo.ClassifyTime = detailInfo.fileInfo.preStart;
            wcamInfo.CopyKind = detailInfo.entity.kind;
            wcamInfo.ClassifyTimeIsLocalCtrl = isLocalCtrl;
            return wcamInfo;
        }

        /// <summary>
        /// Builds the search key from the entity's system, ID, officer 1 and recording period. Null
        /// recording times make the casts throw.
        /// </summary>
        private ClassifyFileSearch _createClassifyFileSearch(int entityID, ref ContentsDetailInfo detailInfo)
        {
            ClassifyFileSearch wgetInfo = new ClassifyFileSearch();
            wgetInfo.systemId = detailInfo.sysID;                   /* システムID */
            wgetInfo.ContentsId = entityID;                       /* Entity.ContentsID */
            wgetInfo.officerId = detailInfo.officer[0].oid;          /* Officer1のOfficerID */
            wgetInfo.recStDateTime = (DateTime)detailInfo.fileInfo.recStart;    /* 収録開始時刻 */
            wgetInfo.recEdDateTime = (DateTime)detailInfo.fileInfo.recEnd;      /* 収録終了時刻 */
            return wgetInfo;
        }

        /// <summary>
        /// Wraps one GetContentsInformation call. detail stays null unless the call succeeds, and
        /// the environment's system ID is always used.
        /// </summary>
        private BesErrorID GetContentsDetailInfo(int entityID, ContentsInfoLoad loadPrm, out ContentsDetailInfo detail, out DBErrorInfo err)
        {
            err = new DBErrorInfo();
            detail = null;
            using (IContentsManager iContentsManager = Lorvolin.PRIVATRA.ICV.BES.Base.CreateBaseInstance.CreateContentsManager(true))
            {
                ContentsGetInfomation sendInfo = new ContentsGetInfomation();
                sendInfo.sysID = BesEnviroment.SystemID;
                sendInfo.entityID = entityID;
                sendInfo.load = loadPrm;

                ContentsDetailInfo fileInfo = new ContentsDetailInfo();
                BesErrorID errId = iContentsManager.GetContentsInformation(sendInfo, out fileInfo, out err);
                if( BesErrorUtl.IsSuccess(errId))
                {
                    detail = fileInfo;
                }
                return errId;
            }
        }

        private string intListStr(ref List<int> aIntLst)
        {
            // Joins the integers with commas, for example [3,7] becomes "3,7"; an empty list gives
            // an empty string.
            return string.Join(",", aIntLst.ConvertAll<string>(val => { return val.ToString(); }).ToArray());
        }

        private string WCamClassifyInfo_ContentsIdListStr(ref WCamClassifyInfo wcamClassifyInfo)
        {
            // A null container, a null list or an empty list all give an empty string instead of
            // throwing.
            if (wcamClassifyInfo == null || wcamClassifyInfo.classifyInfo == null || wcamClassifyInfo.classifyInfo.Count == 0)
            {
                return string.Empty;
            }
            StringBuilder sb = new StringBuilder();
            foreach (WCamClassifyInfo.WCamClassifyData item in wcamClassifyInfo.classifyInfo)
            {
                // Separators are added only after the first appended text, so the result is a
                // plain comma-separated ID list.
                if (sb.Length != 0)
                {
                    sb.Append(",");
                }
                sb.Append(item.ContentsId);
            }
            return sb.ToString();
        }

        private string CaseFileListStr(ref List<ContentsDetailInfo.ContentsCaseFileDetail> caseFile)
        {
            // Case-file numbers are joined with commas for logging; null or empty input gives an
            // empty string.
            if (caseFile == null || caseFile.Count == 0)
            {
                return string.Empty;
            }
            StringBuilder sb = new StringBuilder();
            foreach (ContentsDetailInfo.ContentsCaseFileDetail item in caseFile)
            {
                // The comma check looks at the text built so far, so an empty first number leaves
                // no leading comma. For example, "", "B" gives "B".
                if (sb.Length != 0)
                {
                    sb.Append(",");
                }
                sb.Append(item.number);
            }
            return sb.ToString();
        }
    }
}
