/*
 * Runs content-management requests against the data layer and turns what comes back into result
 * objects for the caller. Each handler takes a ProcInfo by ref and clears its error detail. Most
 * handlers then run ExecuteSQL on that ProcInfo, log and return the failing ID if it fails, and
 * otherwise, when IsDBUse is true, build a result from the returned rows in info.data or the
 * output parameters in info.output and store it in info.retData. SearchEntity merges several rows
 * for one content into a single ContentsInfo, and SearchKey retries its query up to three times.
 * UploadAttachFile is refused in DB mode and checks the local file before any query runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;

using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.BES.Utility;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// コンテンツ管理BES論理クラス
    /// </summary>
    partial class ContentsManager : BaseManager, IContentsManager
    {
        #region IContentsManager メンバ

        /// <summary>
        /// DA情報の取得
        /// </summary>
        /// <param name="info">GetDAInfomationREQ.DAProcInfo情報</param>
        protected Lorvolin.PRIVATRA.ICV.BES.ErrorID.BesErrorID GetDAInfomation(ref BaseManager.ProcInfo info)
        {
            // Clears the error detail carried on the ProcInfo before this request runs, so a value
            // left by an earlier use of the same struct is not read as this call's.
            info.err.err = null;

            BesErrorID ret = BesErrorID.ErrorSuccess;

            // The cast throws InvalidCastException before any query runs if info.obj holds
            // something other than a ContentsGetDAInfo.
            ContentsGetDAInfo getDAInfo = (ContentsGetDAInfo)info.obj;

            // ExecuteSQL takes the request from info and leaves its results in the same ProcInfo;
            // this handler adds nothing to info.retData, so the caller reads whatever ExecuteSQL
            // left there.
            ret = ExecuteSQL(ref info);
            if (BesErrorUtl.IsSuccess(ret) == false)
            {
                BesOutputLog.OutputError(
                    "An error occurred when send the request On GetDAInformation method.");
                // The ID from ExecuteSQL is passed back unchanged, so the caller sees the
                // data-layer code rather than a generic failure.
                return ret;
            }

            return BesErrorID.ErrorSuccess;
        }
        /// <summary>
        /// Sends the mail request by the same steps as GetDAInfomation: clear the error detail, run
        /// ExecuteSQL, log and return its ID on failure, and copy nothing into info.retData on
        /// success.
        /// </summary>
        protected Lorvolin.PRIVATRA.ICV.BES.ErrorID.BesErrorID SendMagazineMail(ref BaseManager.ProcInfo info)
        {
            info.err.err = null;

            BesErrorID ret = BesErrorID.ErrorSuccess;

            // The cast throws InvalidCastException if info.obj is not a ContentsSendMail, which
            // stops the request before ExecuteSQL is reached.
            ContentsSendMail ContentsSendMail = (ContentsSendMail)info.obj;

            ret = ExecuteSQL(ref info);
            if (BesErrorUtl.IsSuccess(ret) == false)
            {
                BesOutputLog.OutputError(
                    "An error occurred when send the request On GetDAInformation method.");
                return ret;
            }

            return BesErrorID.ErrorSuccess;
        }
        /// <summary>
        /// Azure一時FILE削除
        /// </summary>
        /// <param name="info">entityID</param>
        protected Lorvolin.PRIVATRA.ICV.BES.ErrorID.BesErrorID AzureTempFileDelete(ref BaseManager.ProcInfo info)
        {
            info.err.err = null;

            BesErrorID ret = BesErrorID.ErrorSuccess;

            // No cast of info.obj is made here, so the request object is not checked by this
            // handler before ExecuteSQL runs.
            ret = ExecuteSQL(ref info);

            if (BesErrorUtl.IsSuccess(ret) == false)
            {
                BesOutputLog.OutputError(
                    "Azure temp file delete error");
                return ret;
            }

            // Success means only that ExecuteSQL reported success; no result is placed in
            // info.retData.
            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// 新規登録
        /// </summary>
        /// <param name="info">ContentsRegist情報</param>
        protected Lorvolin.PRIVATRA.ICV.BES.ErrorID.BesErrorID AddEntity(ref BaseManager.ProcInfo info)
        {
            info.err.err = null;

            BesErrorID ret = BesErrorID.ErrorSuccess;
            
            // On success the new content's ID comes back as an output parameter, not as a result
            // row.
            ret = ExecuteSQL(ref info);

            if (BesErrorUtl.IsSuccess(ret) == false)
            {
                BesOutputLog.OutputError(
                    "Add error");
                return ret;
            }

            // The && chain short-circuits, so info.output[0] is read only after
            // IsNullEmptyHashTable returns false. If any condition fails, info.retData is left as
            // it was and success is still returned, so a caller cannot count on getting an ID.
            if ((IsDBUse == true) && (IsNullEmptyHashTable(ref info.output) == false) &&
                (info.output[0].data.Contains("@EContentID") == true))
            {
                // The value is stored as it came from the output collection, with no conversion to
                // int.
                info.retData = info.output[0].data["@EContentID"];
            }

            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// 削除
        /// </summary>
        /// <param name="info">ContentsDel情報</param>
        protected Lorvolin.PRIVATRA.ICV.BES.ErrorID.BesErrorID DelEntity(ref BaseManager.ProcInfo info)
        {
            info.err.err = null;

            BesErrorID ret = BesErrorID.ErrorSuccess;

            // On success the stored procedure may report, through the @DelFileName output
            // parameter, the name of a file tied to the deleted content.
            ret = ExecuteSQL(ref info);

            if (BesErrorUtl.IsSuccess(ret) == false)
            {
                BesOutputLog.OutputError(
                    "Delete error");
                return ret;
            }

            // Only DB mode with result data and output parameters present can reach the event-log
            // step; the delete itself has already succeeded by this point whatever the outcome
            // here.
            if (
                (IsDBUse == true) 
                && (info.data != null)
                && (IsNullEmptyHashTable(ref info.output) == false)
                && (info.output[0].data.Contains("@DelFileName") == true)
                )
            {
                var delFileName = info.output[0].data["@DelFileName"];
                // A SQL NULL output parameter arrives as DBNull, and the string cast below would
                // throw InvalidCastException on it, so that case is filtered out first.
                if(!(delFileName is System.DBNull))
                {
                    var str_delFileName = (string)delFileName;
                    if(!string.IsNullOrEmpty(str_delFileName))
                    {
                        // info.obj is cast to ContentsDel here. An entityID of 0 skips the log
                        // entry even when a file name was returned.
                        int entityID = ((ContentsDel)info.obj).entityID;
                        if(0 != entityID)
                        {
                            // Writes an event-log entry built from a resource format with the
                            // entity ID, the file name and procUserID. It only records the file
                            // name; this method does not remove any file.
                            BesOutputLog.OutputElseEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CanDeleteContentsInfoDetail", new object[] { entityID, str_delFileName, procUserID }), true);
                        }
                    }
                }
            }

            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// 検索
        /// </summary>
        /// <param name="info">ContentsSearchREQ情報</param>
        protected Lorvolin.PRIVATRA.ICV.BES.ErrorID.BesErrorID SearchEntity(ref BaseManager.ProcInfo info)
        {
            info.err.err = null;

            BesErrorID ret = BesErrorID.ErrorSuccess;

            ret = ExecuteSQL(ref info);

            if (BesErrorUtl.IsSuccess(ret) == false)
            {
                BesOutputLog.OutputError("Search error");
                return ret;
            }

            // Defaults are set before mode selection: hitCount 0, limitOver false and both lists
            // null. Outside DB mode these are never stored, and info.retData stays as it was.
            ContentsSearchResult retData = new ContentsSearchResult();
            retData.limitOver = false;
            retData.hitCount = 0;
            retData.contInfo = null;
            retData.contentsIDList = null;
            if (IsDBUse == true)
            {
                // A null info.data is reported as ErrorDBRequest even though ExecuteSQL returned
                // success.
                if (info.data == null)
                {
                    BesOutputLog.OutputError("Search error");
                    return BesErrorID.ErrorDBRequest;
                }

                // Two result shapes are told apart by the first row. If it has a non-null
                // onlyHitCount, only a count and a list of IDs are built; otherwise full
                // ContentsInfo records are built.
                if ((info.data.Count > 0) && (info.data[0].data.Contains("onlyHitCount") == true) &&
                    (info.data[0].data["onlyHitCount"] != null))
                {
                    // The total is taken from the first row only. For example, three rows with
                    // onlyHitCount 120 and ids 5, 9 and null give hitCount 120 and contentsIDList
                    // [5, 9].
                    retData.hitCount = (int)BesUtil.ConvertInt(info.data[0].data["onlyHitCount"], 32);
                    retData.contentsIDList = new List<int>();
                    for (int i = 0; i < info.data.Count; i++)
                    {
                        // Rows whose id is null add nothing to the list, so the list can be
                        // shorter than the row count.
                        if (info.data[i].data["id"] != null)
                        {
                            retData.contentsIDList.Add((int)BesUtil.ConvertInt(info.data[i].data["id"], 32));
                        }
                    }
                }
                else
                {
                    // One content can come back as several rows, for example one per classify tag
                    // or case file. The table merges them into one ContentsInfo keyed by SystemID
                    // and EContentsID, so SystemID 3 and EContentsID 1024 give the key "3-1024".
                    string hashKey;
                    Hashtable hash = new Hashtable();

                    retData.contInfo = new List<ContentsInfo>();
                    for (int i = 0; i < info.data.Count; i++)
                    {
                        hashKey = string.Format("{0}-{1}",
                            info.data[i].data["SystemID"], info.data[i].data["EContentsID"]);
                        ContentsInfo work;
                        // The first row for a key creates the record and appends it to contInfo,
                        // so the output keeps the order in which each content first appears in the
                        // rows.
                        if (hash.Contains(hashKey) == false)
                        {
                            work = new ContentsInfo();
                            work.sysID = (short)BesUtil.ConvertInt(info.data[i].data["SystemID"], 16);
                            work.entityID = (int)BesUtil.ConvertInt(info.data[i].data["EContentsID"], 32);

                            hash.Add(hashKey, work);
                            retData.contInfo.Add(work);
                        }
                        else
                        {
                            // A later row for the same key updates the existing record. Each
                            // scalar field below is overwritten by that row's value whenever the
                            // value is non-null.
                            work = (ContentsInfo)hash[hashKey];
                        }

                        //Conversion AttributeInfo.
                        if ((info.data[i].data.Contains("PreRecST") == true) &&
                            (info.data[i].data["PreRecST"] != null))
                        {
                            // ParseDateTime returns a nullable DateTime here, which is assigned as
                            // is.
                            work.recordPreST = BesUtil.ParseDateTime(info.data[i].data["PreRecST"]);
                        }
                        if ((info.data[i].data.Contains("RecST") == true) &&
                            (info.data[i].data["RecST"] != null))
                        {
                            work.recordST = BesUtil.ParseDateTime(info.data[i].data["RecST"]);
                        }
                        if ((info.data[i].data.Contains("RecET") == true) &&
                            (info.data[i].data["RecET"] != null))
                        {
                            work.recordED = BesUtil.ParseDateTime(info.data[i].data["RecET"]);
                        }
                        if ((info.data[i].data.Contains("RecDR") == true) &&
                            (info.data[i].data["RecDR"] != null))
                        {
                            work.recordDR = (int)BesUtil.ConvertInt(info.data[i].data["RecDR"], 32);
                        }
                        if ((info.data[i].data.Contains("RecRate") == true) &&
                            (info.data[i].data["RecRate"] != null))
                        {
                            work.recordRate = BesUtil.ConvertString(info.data[i].data["RecRate"]);
                        }
                        if ((info.data[i].data.Contains("RecInterval") == true) &&
                            (info.data[i].data["RecInterval"] != null))
                        {
                            // The bit-width argument 1 makes ConvertInt yield a value that is cast
                            // straight to bool.
                            work.recordInterval = (bool)BesUtil.ConvertInt(info.data[i].data["RecInterval"], 1);
                        }
                        if ((info.data[i].data.Contains("Ofc1Name") == true) &&
                            (info.data[i].data["Ofc1Name"] != null))
                        {
                            work.officer1 = BesUtil.ConvertString(info.data[i].data["Ofc1Name"]);
                        }
                        if ((info.data[i].data.Contains("Ofc2Name") == true) &&
                            (info.data[i].data["Ofc2Name"] != null))
                        {
                            work.officer2 = BesUtil.ConvertString(info.data[i].data["Ofc2Name"]);
                        }
                        if ((info.data[i].data.Contains("Field1") == true) &&
                            (info.data[i].data["Field1"] != null))
                        {
                            work.field1 = BesUtil.ConvertString(info.data[i].data["Field1"]);
                        }
                        if ((info.data[i].data.Contains("Field2") == true) &&
                            (info.data[i].data["Field2"] != null))
                        {
                            work.field2 = BesUtil.ConvertString(info.data[i].data["Field2"]);
                        }
                        if ((info.data[i].data.Contains("Field3") == true) &&
                            (info.data[i].data["Field3"] != null))
                        {
                            work.field3 = BesUtil.ConvertString(info.data[i].data["Field3"]);
                        }
                        if ((info.data[i].data.Contains("Field4") == true) &&
                            (info.data[i].data["Field4"] != null))
                        {
                            work.field4 = BesUtil.ConvertString(info.data[i].data["Field4"]);
                        }
                        if ((info.data[i].data.Contains("Field5") == true) &&
                            (info.data[i].data["Field5"] != null))
                        {
                            work.field5 = BesUtil.ConvertString(info.data[i].data["Field5"]);
                        }
                        if ((info.data[i].data.Contains("TZone") == true) &&
                            (info.data[i].data["TZone"] != null))
                        {
                            work.timeZone = BesUtil.ConvertString(info.data[i].data["TZone"]);
                        }
                        if ((info.data[i].data.Contains("TZone2") == true) &&
                            (info.data[i].data["TZone2"] != null))
                        {
                            work.timeZone2 = BesUtil.ConvertString(info.data[i].data["TZone2"]);
                        }
                        if ((info.data[i].data.Contains("TZoneGmt") == true) &&
                            (info.data[i].data["TZoneGmt"] != null))
                        {
                            work.timeZoneGmt = BesUtil.ConvertString(info.data[i].data["TZoneGmt"]);
                        }
                        if ((info.data[i].data.Contains("Path") == true) &&
                            (info.data[i].data["Path"] != null))
                        {
                            work.Path = BesUtil.ConvertString(info.data[i].data["Path"]);
                        }
                        if ((info.data[i].data.Contains("FileName") == true) &&
                            (info.data[i].data["FileName"] != null))
                        {
                            work.mainFile = BesUtil.ConvertString(info.data[i].data["FileName"]);
                        }
                        if ((info.data[i].data.Contains("PreEContentsID") == true) &&
                            (info.data[i].data["PreEContentsID"] != null))
                        {
                            // The nullable int cast lets these link fields stay null when their
                            // column never comes back non-null.
                            work.preEntityID = (int?)BesUtil.ConvertInt(info.data[i].data["PreEContentsID"], 32);
                        }
                        if ((info.data[i].data.Contains("NextEContentsID") == true) &&
                            (info.data[i].data["NextEContentsID"] != null))
                        {
                            work.nextEntityID = (int?)BesUtil.ConvertInt(info.data[i].data["NextEContentsID"], 32);
                        }
                        if ((info.data[i].data.Contains("LinkID") == true) &&
                            (info.data[i].data["LinkID"] != null))
                        {
                            work.linkID = (int?)BesUtil.ConvertInt(info.data[i].data["LinkID"], 32);
                        }
                        if ((info.data[i].data.Contains("LinkSortNo") == true) &&
                            (info.data[i].data["LinkSortNo"] != null))
                        {
                            work.linkSortNo = (int?)BesUtil.ConvertInt(info.data[i].data["LinkSortNo"], 32);
                        }
                        if ((info.data[i].data.Contains("Classify") == true) &&
                            (info.data[i].data["Classify"] != null))
                        {
                            string classify = BesUtil.ConvertString(info.data[i].data["Classify"]);
                            // Tags are gathered across all merged rows, and a tag that repeats in
                            // several rows is added only once.
                            if (work.classifyTag.Contains(classify) == false)
                            {
                                work.classifyTag.Add(classify);
                            }
                        }
                        if ((info.data[i].data.Contains("CaseFile") == true) &&
                            (info.data[i].data["CaseFile"] != null))
                        {
                            string caseFile = BesUtil.ConvertString(info.data[i].data["CaseFile"]);
                            // Case files are gathered like the classify tags: one entry per
                            // distinct name across the merged rows.
                            if (work.caseFile.Contains(caseFile) == false)
                            {
                                work.caseFile.Add(caseFile);
                            }
                        }
                        if ((info.data[i].data.Contains("ContentsKind") == true) &&
                            (info.data[i].data["ContentsKind"] != null))
                        {
                            // Casting to an enum does not check the range, so an unknown kind
                            // number is kept as a number.
                            work.kind = (ContentsKind)BesUtil.ConvertInt32Null(info.data[i].data["ContentsKind"]);
                        }
                        if ((info.data[i].data.Contains("MainVideo") == true) &&
                            (info.data[i].data["MainVideo"] != null))
                        {
                            work.mainVideo = (bool)BesUtil.ConvertInt(info.data[i].data["MainVideo"], 1);
                        }
                        if ((info.data[i].data.Contains("SubVideo") == true) &&
                            (info.data[i].data["SubVideo"] != null))
                        {
                            work.subVideo = (bool)BesUtil.ConvertInt(info.data[i].data["SubVideo"], 1);
                        }
                        if ((info.data[i].data.Contains("Note") == true) &&
                             (info.data[i].data["Note"] != null))
                        {
                            // Only the exact text "1" sets isDuplicated to true; any other
                            // non-null value sets it to false.
                            work.isDuplicated = (info.data[i].data["Note"].ToString().Equals("1"));
                        }
                        if ((info.data[i].data.Contains("Duration") == true) &&
                             (info.data[i].data["Duration"] != null))
                        {
                            // Duration arrives as one comma-separated string and is split into up
                            // to five totals by getDurationData.
                            getDurationData(info.data[i].data["Duration"].ToString().Split(','), ref work);
                        }
                        if ((info.data[i].data.Contains("InsertDate") == true) &&
                             (info.data[i].data["InsertDate"] != null))
                        {
                            // Unlike the other dates, .Value is taken here, so a value that
                            // ParseDateTime cannot turn into a date throws
                            // InvalidOperationException out of this method.
                            work.uploadStartTime = BesUtil.ParseDateTime(info.data[i].data["InsertDate"]).Value;
                        }
                        if ((info.data[i].data.Contains("VerNonAVAvail") == true) &&
                             (info.data[i].data["VerNonAVAvail"] != null))
                        {
                            // As with kind, the enum cast keeps any integer, known or not.
                            work.verifyNonAV =  (VerifyNonAV)BesUtil.ConvertInt32Null(info.data[i].data["VerNonAVAvail"]);
                        }
                        if ((info.data[i].data.Contains("Protocol") == true) &&
                            (info.data[i].data["Protocol"] != null))
                        {
                            work.protocol = (int?)BesUtil.ConvertInt(info.data[i].data["Protocol"], 32);
                        }
                        if ((info.data[i].data.Contains("DeleteType") == true) &&
                            (info.data[i].data["DeleteType"] != null))
                        {
                            work.deletetype = (int?)BesUtil.ConvertInt(info.data[i].data["DeleteType"], 32);
                        }
                        if ((info.data[i].data.Contains("MailAddress") == true) &&
                            (info.data[i].data["MailAddress"] != null))
                        {
                            work.mailaddress = BesUtil.ConvertString(info.data[i].data["MailAddress"]);
                        }
                        if ((info.data[i].data.Contains("recVersion") == true) &&
                            (info.data[i].data["recVersion"] != null))
                        {
                            work.recVersion = BesUtil.ConvertString(info.data[i].data["recVersion"]);
                        }
                        if ((info.data[i].data.Contains("RedactCnt") == true) &&
                            (info.data[i].data["RedactCnt"] != null))
                        {
                            work.redactCnt = (int)BesUtil.ConvertInt(info.data[i].data["RedactCnt"], 32);
                        }
                        if ((info.data[i].data.Contains("PublishCnt") == true) &&
                            (info.data[i].data["PublishCnt"] != null))
                        {
                            work.publishCnt = (int)BesUtil.ConvertInt(info.data[i].data["PublishCnt"], 32);
                        }
                        if ((info.data[i].data.Contains("ContentsStatus") == true) &&
                            (info.data[i].data["ContentsStatus"] != null))
                        {
                            work.contStatus = BesUtil.ConvertInt32Null(info.data[i].data["ContentsStatus"]);
                        }

                        //Setup Total Count.
                        if ((retData.hitCount == 0) &&
                            (info.data[i].data.Contains("ItemCount") == true) &&
                            (info.data[i].data["ItemCount"] != null))
                        {
                            retData.hitCount = (int)BesUtil.ConvertInt(info.data[i].data["ItemCount"], 32);
                        }
                    }
                }

                // A null maxLimit becomes 0, which turns the check off. With maxLimit 500, a
                // hitCount of 612 sets limitOver; 500 does not. This cast throws
                // InvalidCastException if info.obj is not a ContentsSearchParam.
                int maxLimit = ((ContentsSearchParam)info.obj).maxLimit ?? 0;
                if ((maxLimit > 0) && (retData.hitCount > maxLimit))
                {
                    retData.limitOver = true;
                }

                // The limit check runs for both result shapes, so in count-only mode limitOver is
                // judged against onlyHitCount.
                info.retData = retData;
            }

            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// 検索
        /// </summary>
        /// <param name="info">ContentsSearchREQ情報</param>
        protected Lorvolin.PRIVATRA.ICV.BES.ErrorID.BesErrorID SearchMP4Entity(ref BaseManager.ProcInfo info)
        {
            info.err.err = null;

            BesErrorID ret = BesErrorID.ErrorSuccess;

            ret = ExecuteSQL(ref info);

            if (BesErrorUtl.IsSuccess(ret) == false)
            {
                BesOutputLog.OutputError("Search error");
                return ret;
            }

            Hashtable hash = new Hashtable();
            ContentsMP4SearchResult retData = new ContentsMP4SearchResult();
            retData.contInfo = null;
            if (IsDBUse == true)
            {
                // As in SearchEntity, missing row data after a successful query is reported as
                // ErrorDBRequest.
                if (info.data == null)
                {
                    BesOutputLog.OutputError("Search error");
                    return BesErrorID.ErrorDBRequest;
                }

                // Each row becomes its own ContentsMP4Info; unlike SearchEntity, rows are not
                // merged by key.
                retData.contInfo = new List<ContentsMP4Info>();
                for (int i = 0; i < info.data.Count; i++)
                {
                    ContentsMP4Info work = new ContentsMP4Info();
                    // Every column is read without a Contains or null check, so each row must
                    // carry all of these columns for the conversions to succeed.
                    work.systemID = (int)BesUtil.ConvertInt(info.data[i].data["SystemID"], 32);
                    work.contentsID = (int)BesUtil.ConvertInt(info.data[i].data["EContentsID"], 32);
                    work.requestID = (long)BesUtil.ConvertInt(info.data[i].data["RequestID"], 64);
                    work.mp4contentsID = (int)BesUtil.ConvertInt(info.data[i].data["MP4EContentsID"], 32);
                    // The enum casts for status and audioMode keep any integer without checking
                    // its range.
                    work.status = (QueueStatus)BesUtil.ConvertInt(info.data[i].data["Status"], 32);
                    work.progress = (int)BesUtil.ConvertInt(info.data[i].data["Progress"], 32);
                    work.videoChannel = (int)BesUtil.ConvertInt(info.data[i].data["VideoChannel"], 32);
                    work.audioChannel = (int)BesUtil.ConvertInt(info.data[i].data["AudioChannel"], 32);
                    work.audioMode = (AudioMode)BesUtil.ConvertInt(info.data[i].data["AudioMode"], 32);
                    // Casting the nullable result to DateTime throws InvalidOperationException
                    // when ParseDateTime yields no value, and that exception leaves the method.
                    work.startTime = (DateTime)BesUtil.ParseDateTime(info.data[i].data["StartTime"]);
                    work.endTime = (DateTime)BesUtil.ParseDateTime(info.data[i].data["EndTime"]);
                    work.osdDataInfo = BesUtil.ConvertString(info.data[i].data["OSDDataInfo"]);
                    work.insertDate = (DateTime)BesUtil.ParseDateTime(info.data[i].data["InsertDate"]);
                    work.registNo = (int)BesUtil.ConvertInt(info.data[i].data["RegistNo"], 32);
                    work.macaddress = BesUtil.ConvertString(info.data[i].data["MacAddress"]);
                    // Only the "&lt" sequence is turned back into "<". Any other entity text in
                    // the OSD data is left as stored.
                    if (!string.IsNullOrEmpty(work.osdDataInfo))
                    {
                        work.osdDataInfo = work.osdDataInfo.Replace("&lt", "<");
                    }
                     retData.contInfo.Add(work);
                }

                // info.retData is set only in DB mode; an empty row set gives an empty list, not
                // null.
                info.retData = retData;
            }

            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// Publish情報の取得
        /// </summary>
        /// <param name="info">Contents情報</param>
        protected Lorvolin.PRIVATRA.ICV.BES.ErrorID.BesErrorID GetPublishRuleInfomation(ref BaseManager.ProcInfo info)
        {
            info.err.err = null;

            BesErrorID ret = BesErrorID.ErrorSuccess;

            // The cast throws InvalidCastException if info.obj is not a ContentsGetInfomation,
            // before the query runs.
            ContentsGetInfomation getInfo = (ContentsGetInfomation)info.obj;

            ret = ExecuteSQL(ref info);
            if (BesErrorUtl.IsSuccess(ret) == false)
            {
                BesOutputLog.OutputError(
                    "An error occurred when send the request On GetInformation method.");
                return ret;
            }

            if (IsDBUse == true)
            {
                // The list is created before the rows are checked, so in DB mode a null or empty
                // info.data still yields an empty list in info.retData rather than an error.
                List<ContentsPublishRuleInfoDetail> cpList = new List<ContentsPublishRuleInfoDetail>();

                if (info.data != null)
                {
                    if (info.data.Count > 0)
                    {
                        foreach (SQLReadData data in info.data)
                        {
                            ContentsPublishRuleInfoDetail cp = new ContentsPublishRuleInfoDetail();
                            // int.Parse on ToString throws NullReferenceException for a missing
                            // column and FormatException for non-numeric text. These leave the
                            // method as exceptions rather than as a BesErrorID.
                            cp.publishRuleID = int.Parse(data.data["PublishRuleID"].ToString());
                            cp.publishRuleName = data.data["PublishRuleName"].ToString();
                            cp.publishRulePriority = int.Parse(data.data["PublishRulePriority"].ToString());
                            cp.publishRuleRetention = int.Parse(data.data["PublishRuleRetention"].ToString());
                            cpList.Add(cp);
                        }
                    }
                }

                // Rules are returned in row order; no sorting by publishRulePriority is done here.
                info.retData = cpList;
            }
                return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// 拡張データの取得
        /// </summary>
        /// <param name="stArrayData">文字列配列</param>
        /// <param name="vInfo">ContentsInfo</param>
        private void getDurationData(string[] stArrayData, ref ContentsInfo vInfo)
        {
            // Five slots start at 0.0. Entries past the fifth are ignored, and a missing or
            // unparsable entry stays 0, since TryParse writes 0 when it fails.
            double[] dArrayData = new double[5];
            for (int i = 0; i < stArrayData.Length; i++)
            {
                if (i < dArrayData.Length)
                    double.TryParse(stArrayData[i], out dArrayData[i]);
                else
                    break;
            }
            // The five fields are always assigned, so a shorter Duration string resets the
            // remaining totals on the record to 0.
            vInfo.totalDurationSec1 = dArrayData[0];
            vInfo.totalDurationSec2 = dArrayData[1];
            vInfo.totalDurationSec3 = dArrayData[2];
            vInfo.totalDurationSec4 = dArrayData[3];
            vInfo.totalDurationSec5 = dArrayData[4];
        }

        //GetKeyInfomationForRecorder
        protected Lorvolin.PRIVATRA.ICV.BES.ErrorID.BesErrorID SearchKey(ref BaseManager.ProcInfo info)
        {
            info.err.err = null;

            BesErrorID ret = BesErrorID.ErrorSuccess;
            // The loop makes at most three attempts, with i at 0, 1 and 2. Success leaves the loop
            // at once; the third failure returns its ID.
            for (int i = 0;; i++)
            {
                // Each attempt reuses the same ProcInfo.
                ret = ExecuteSQL(ref info);

                if (BesErrorUtl.IsSuccess(ret) == true)
                {
                    break;
                }

                // The limit is checked before the sleep, so no wait follows the last failed
                // attempt. At most two one-second pauses are added in all.
                if (i >= 2)
                {
                    return ret;
                }
                // Each retry is written to the event log with its flag set to false.
                BesOutputLog.OutputElseEventLog(BesOutputLog.StringFormat("**** DB error occurred in SearchKey. Retrying... ****", new object[0]), false);
                System.Threading.Thread.Sleep(1000);
            }

            ContentsSearchKeyResult retData = new ContentsSearchKeyResult();
            retData.contInfo = null;
            if (IsDBUse == true)
            {
                // A null info.data after a successful query is reported as ErrorDBRequest; in that
                // case none of the retry attempts are repeated.
                if (info.data == null)
                {
                    BesOutputLog.OutputError("Search error");
                    return BesErrorID.ErrorDBRequest;
                }

                retData.contInfo = new List<ContentsIDInfo>();
                for (int i = 0; i < info.data.Count; i++)
                {
                    ContentsIDInfo work = new ContentsIDInfo();
                    // SystemID is narrowed to 16 bits to fit the short sysID field, as in
                    // SearchEntity.
                    work.sysID = (short)BesUtil.ConvertInt(info.data[i].data["SystemID"], 16);
                    work.entityID = (int)BesUtil.ConvertInt(info.data[i].data["EContentsID"], 32);
                    // The enum cast keeps any status number without checking its range.
                    work.status = (ContentsStatus)BesUtil.ConvertInt(info.data[i].data["ContentsStatus"], 32);
                    
                    retData.contInfo.Add(work);
                }

                // In DB mode each row gives one ContentsIDInfo; outside DB mode info.retData is
                // left as it was.
                info.retData = retData;
            }

            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// 添付ファイルの登録
        /// </summary>
        /// <param name="info">ContentsUpdateMetaFile情報</param>
        protected Lorvolin.PRIVATRA.ICV.BES.ErrorID.BesErrorID UploadAttachFile(ref BaseManager.ProcInfo info)
        {
            info.err.err = null;

            // DB mode is refused before the request is even cast, so info.fileObj is not set and
            // no query runs.
            if (IsDBUse == true)
            {
                // DBではサポートしない（AZureにファイルをアップロードするには、SDKの対応が必要）
                return ErrorID.BesErrorID.ErrorGenericSupport;
            }

            BesErrorID ret = BesErrorID.ErrorSuccess;

            // The cast throws InvalidCastException if info.obj is not a ContentsUpdateMetaFile.
            ContentsUpdateMetaFile updateMetaFile = (ContentsUpdateMetaFile)info.obj;

            // An empty or null localFile skips the file check and leaves info.fileObj as it was,
            // and the query still runs.
            if (!String.IsNullOrEmpty(updateMetaFile.localFile))
            {
                // File.Exists also returns false for an invalid path or one the process cannot
                // access, so those cases also end here with InvalidFilePath in info.err.errID and
                // ErrorPathNoExists returned.
                if (false == System.IO.File.Exists(updateMetaFile.localFile))
                {
                    info.err.errID = DBErrorID.InvalidFilePath;
                    return BesErrorID.ErrorPathNoExists;
                }
                // The checked path is handed to ExecuteSQL through info.fileObj.
                info.fileObj = updateMetaFile.localFile;
            }

            // The file check and ExecuteSQL are separate steps, so the file can still change
            // between them.
            ret = ExecuteSQL(ref info);

            if (BesErrorUtl.IsSuccess(ret) == false)
            {
                BesOutputLog.OutputError(
                    "Upload attach error");
                return ret;
            }

            return BesErrorID.ErrorSuccess;
        }
        #endregion
    }
}
