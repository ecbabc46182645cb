/*
 * Video-content handlers of ContentsManager that each take a ProcInfo by reference, clear
 * info.err.err, run the request through ExecuteSQL and map the outcome to a BesErrorID. On
 * success, and only when IsDBUse is set, several handlers read named values from the first output
 * row (info.output[0].data) or from the result rows (info.data) and place the converted result in
 * info.retData for the caller. DownloadFile, Verify and GotoArchiveContents work only when IsDBUse
 * is false and reject the call with DBErrorID.Nosupport otherwise. Verify changes the shared
 * Timeout property for a single request and restores it afterwards. Failures are written to
 * BesOutputLog before the error code is returned.
 */
using System;
using System.Linq;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Http;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Remoting.Channels.Tcp;
using System.Windows.Forms;
using System.Xml;
using System.IO;

using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.BES.Utility;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// 動画管理処理基底クラス
    /// </summary>
    partial class ContentsManager : BaseManager, IContentsManager
    {
        #region ダウンロードファイル
        /// <summary>
        /// ダウンロードファイル
        /// </summary>
        /// <param name="info">処理情報</param>
        /// <param name="localFile">ファイル名</param>
        /// <returns>エラーコード</returns>
        protected BesErrorID DownloadFile(ref ProcInfo info, string localFile)
        {
            // Clears any previous error text so that info.err reflects only this call, a step that
            // every handler here repeats first.
            info.err.err = null;
            FileStream fs = null;
            string dir;

            // DB使用区分
            if (IsDBUse)
            {
                // 使用しないプロセスは使用できない
                info.err.errID = DBErrorID.Nosupport;
                // The caller gets ErrorGenericSupport, and info.err.errID holds Nosupport as the
                // detailed reason.
                return BesErrorID.ErrorGenericSupport;
            }

            // ファイル名未指定
            if (string.IsNullOrEmpty(localFile))
            {
                // A null or empty path is rejected before any file system access.
                return BesErrorID.ErrorFileStandby;
            }

            // ファイル存在チェック
            if (File.Exists(localFile))
            {
                // An existing file is never overwritten; the caller must choose a new path or
                // remove the old file.
                return BesErrorID.ErrorFileCopyExists;
            }

            // Directory part of the target, created below when missing so that File.Create can
            // succeed.
            dir = Path.GetDirectoryName(localFile);

            // Creates an empty placeholder file at localFile; the request run below uses
            // info.retFile to name this location.
            try
            {
                // フォルダが無ければ作成
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }
                // ファイル作成
                fs = File.Create(localFile);
                // The handle is closed and cleared at once, so the finally block only has work to
                // do when File.Create or the close itself threw.
                fs.Close();
                fs.Dispose();
                fs = null;
            }
            catch (Exception err)
            {
                // Any IO or permission failure here ends the call before the request is sent.
                BesOutputLog.OutputError(err.Message);
                return BesErrorID.ErrorFileCreate;
            }
            finally
            {
                // Reached only when fs still holds an open stream after an exception; close errors
                // are swallowed so they cannot hide the error already being returned.
                if (fs != null)
                {
                    try
                    {
                        fs.Close();
                        fs.Dispose();
                    }
                    catch
                    {
                    }
                    fs = null;
                }
            }

            BesErrorID ret = BesErrorID.ErrorSuccess;

            // エラーの場合ファイルを削除する
            info.retFile = localFile;

            // The request runs only after the placeholder file exists.
            ret = ExecuteSQL(ref info);

            if (!BesErrorUtl.IsSuccess(ret))
            {
                try
                {
                    // A failed request must not leave an empty file behind, because the
                    // File.Exists check would then reject the next attempt with
                    // ErrorFileCopyExists.
                    File.Delete(localFile);
                }
                catch (Exception err)
                {
                    // A delete failure is only logged; the caller still receives the request's own
                    // error code.
                    BesOutputLog.OutputError(err.Message);
                }
                BesOutputLog.OutputError("Download file error");
                return ret;
            }

            return BesErrorID.ErrorSuccess;
        }
        #endregion

        #region ビデオ情報追加
        /// <summary>
        /// ビデオ情報追加
        /// </summary>
        /// <param name="info">処理情報</param>
        /// <returns>エラーコード</returns>
        protected BesErrorID AddVideoInfo(ref ProcInfo info)
        {
            // エラー情報初期化
            info.err.err = null;

            BesErrorID ret = BesErrorID.ErrorSuccess;

            // No further processing: the result is just the request outcome, with failures logged.
            ret = ExecuteSQL(ref info);

            if (!BesErrorUtl.IsSuccess(ret))
            {
                BesOutputLog.OutputError("Add information error");
                return ret;
            }

            return BesErrorID.ErrorSuccess;
        }
        #endregion

        #region ビデオ（ＭＰ４）付与管理
        /// <summary>
        /// ビデオ（ＭＰ４）付与管理
        /// </summary>
        /// <param name="info">処理情報</param>
        /// <returns>エラーコード</returns>
        protected BesErrorID AddVideoMP4Info(ref ProcInfo info)
        {
            // エラー情報初期化
            info.err.err = null;

            BesErrorID ret = BesErrorID.ErrorSuccess;

            // Runs the add request; the request ID is read only after it succeeds.
            ret = ExecuteSQL(ref info);

            if (!BesErrorUtl.IsSuccess(ret))
            {
                BesOutputLog.OutputError("Add information error");
                return ret;
            }

            if (IsDBUse)
            {
                // Requires the first output row to exist and to hold "@RequestID"; the raw value
                // is passed on unconverted as info.retData.
                info.retData = info.output[0].data["@RequestID"];
            }

            return BesErrorID.ErrorSuccess;
        }
        #endregion

        #region ビデオ情報変更
        /// <summary>
        /// ビデオ情報変更
        /// </summary>
        /// <param name="info">処理情報</param>
        /// <returns>エラーコード</returns>
        protected BesErrorID ChangeVideoInfo(ref ProcInfo info)
        {
            // エラー情報初期化
            info.err.err = null;

            BesErrorID ret = BesErrorID.ErrorSuccess;
            // Counts failed attempts. Trace: attempt 1 fails (count 1, sleep), attempt 2 fails
            // (count 2, sleep), attempt 3 fails (count 3, stop), so the request runs at most three
            // times with two one-second pauses.
            int retryCount = 0;

            while (true)
            {
                ret = ExecuteSQL(ref info);
                if (BesErrorUtl.IsSuccess(ret))
                {
                    // The first success ends the loop with no pause.
                    break;
                }
                retryCount++;
                if (retryCount >= 3)
                {
                    break;
                }
                // Each retry is recorded in the event log before the one-second pause.
                BesOutputLog.OutputElseEventLog(BesOutputLog.StringFormat("**** DB error occurred in ChangeVideoInfo. Retrying... ****"), false);
                System.Threading.Thread.Sleep(1000);
            }

            if (!BesErrorUtl.IsSuccess(ret))
            {
                // After three failures the last attempt's error code is returned, and no output
                // values are read.
                return ret;
            }

            // #12129 CanDeleteContentsInfoDetailログ出力処理追加 ----->
            if (IsDBUse && info.data != null &&
                !IsNullEmptyHashTable(ref info.output) &&
                info.output[0].data.Contains("@DelFileName") &&
                !(info.output[0].data["@DelFileName"] is DBNull))
            {
                // The value is known here to be present and not DBNull, so the cast to string
                // applies to the output parameter's actual value.
                var delFile = (string)info.output[0].data["@DelFileName"];
                if (!string.IsNullOrEmpty(delFile))
                {
                    // Requires info.obj to be a ContentsChangeInfo; any other type throws
                    // InvalidCastException at this point.
                    int entityID = ((ContentsChangeInfo)info.obj).reqInfo.entityID;

                    // An entity ID of 0 produces no log entry.
                    if (entityID != 0)
                    {
                        // Records the entity ID, the file name returned by the database and
                        // procUserID in the event log.
                        BesOutputLog.OutputElseEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CanDeleteContentsInfoDetail", entityID, delFile, procUserID ), true );
                    }
                }
            }
            // <#12129>------

            //CommonNoticServiceのためのChanegedStatus取得
            if (IsDBUse && !IsNullEmptyHashTable(ref info.output) && info.output[0].data.Contains("@ChangedStatus"))
            {
                // Null and DBNull both become null, so callers test a single value; any other
                // value is passed through as returned.
                info.retData = (info.output[0].data["@ChangedStatus"] == null || info.output[0].data["@ChangedStatus"].Equals(DBNull.Value)) ? null : info.output[0].data["@ChangedStatus"];
            }

            return BesErrorID.ErrorSuccess;
        }
        #endregion

        #region ケースファイル統合管理
        /// <summary>
        /// ケースファイル統合管理
        /// </summary>
        /// <param name="info">処理情報</param>
        /// <returns>エラーコード</returns>
        protected BesErrorID MergeCaseFile(ref ProcInfo info)
        {
            // エラー情報初期化
            info.err.err = null;

            BesErrorID ret = BesErrorID.ErrorSuccess;

            ret = ExecuteSQL(ref info);

            if (!BesErrorUtl.IsSuccess(ret))
            {
                BesOutputLog.OutputError("Merge error");
                return ret;
            }

            return BesErrorID.ErrorSuccess;
        }
        #endregion

        #region 再生検証
        /// <summary>
        /// 再生検証
        /// </summary>
        /// <param name="info">処理情報</param>
        /// <param name="verifyTimeoutMilliseconds">VerifyRequest処理タイムアウトデフォルト値採用の場合は0</param>
        /// <returns>エラーコード</returns>
        protected BesErrorID Verify(ref ProcInfo info, int verifyTimeoutMilliseconds)
        {
            // エラー情報初期化
            info.err.err = null;

            // DB使用区分
            if (IsDBUse)
            {
                // 使用しないプロセスは使用できない
                info.err.errID = DBErrorID.Nosupport;
                // Verification is available only when IsDBUse is false.
                return BesErrorID.ErrorGenericSupport;
            }

            if (!IsDBUse)
            {
                BesErrorID ret;
                // Saves the shared Timeout so that it can be restored after this single request.
                int timeoutMilliseconds = Timeout;
                try
                {
                    // Applies the caller's timeout to this request only; per the parameter
                    // description, 0 selects the default VerifyRequest timeout.
                    Timeout = verifyTimeoutMilliseconds;

                    // Runs under the temporary timeout set above.
                    ret = ExecuteSQL(ref info);
                    if (!BesErrorUtl.IsSuccess(ret))
                    {
                        BesOutputLog.OutputError("Verify request error");
                        // A timeout reported in info.err is turned into the more specific
                        // ErrorContentsVerifyTimeout; other failures keep the code from
                        // ExecuteSQL.
                        if (info.err.errID == DBErrorID.TimeOut)
                        {
                            ret = BesErrorID.ErrorContentsVerifyTimeout;
                        }
                        return ret;
                    }
                }
                finally
                {
                    // Runs on success, on error return and on exception, so later requests always
                    // go back to the previous Timeout.
                    Timeout = timeoutMilliseconds;
                }
            }

            return BesErrorID.ErrorSuccess;
        }
        #endregion

        #region 動画情報ロック
        /// <summary>
        /// 動画情報ロック
        /// </summary>
        /// <param name="info">処理情報</param>
        /// <returns>エラーコード</returns>
        protected BesErrorID LockContents(ref ProcInfo info)
        {
            // エラー情報初期化
            info.err.err = null;

            BesErrorID ret = BesErrorID.ErrorSuccess;
            // The cast runs before the request, so an info.obj that is not a ContentsLock throws
            // before anything is sent.
            ContentsLock conInfo = (ContentsLock)info.obj;

            // Runs the lock request; the read-only case is checked only after it succeeds.
            ret = ExecuteSQL(ref info);

            if (!BesErrorUtl.IsSuccess(ret))
            {
                BesOutputLog.OutputError("Lock request error");
                return ret;
            }

            // PLAYしか使えない
            if (info.err.errID == DBErrorID.ContentsLockReadOnly)
            {
                BesOutputLog.OutputError("Lock request PLAY only");
                // The request itself succeeded but the database granted only a read-only lock, so
                // ErrorSuccessPlayLock tells the caller that playback is allowed and changes are
                // not.
                ret = BesErrorID.ErrorSuccessPlayLock;
            }

            if (IsDBUse)
            {
                if (!IsNullEmptyHashTable(ref info.output) &&
                    info.output[0].data.Contains("@LockID"))
                {
                    // Prefers the lock ID from the output parameter, converted to a 64-bit
                    // integer.
                    info.retData = BesUtil.ConvertInt(info.output[0].data["@LockID"], 64);
                }
                else if (conInfo.UpdateLock != null)
                {
                    // Without "@LockID" in the output, the lock ID already held in the request's
                    // UpdateLock is returned.
                    info.retData = conInfo.UpdateLock.lockID;
                }
                else
                {
                    // Boxed as Int64 so that retData has the same type in all three branches.
                    info.retData = (Int64)0;
                }
            }

            return ret;
        }
        #endregion

        #region 動画情報ロック解除
        /// <summary>
        /// 動画情報ロック解除
        /// </summary>
        /// <param name="info">処理情報</param>
        /// <returns>エラーコード</returns>
        protected BesErrorID UnlockContents(ref ProcInfo info)
        {
            // エラー情報初期化
            info.err.err = null;

            // Unlocking adds nothing to retData; only the request outcome is returned.
            BesErrorID ret = ExecuteSQL(ref info);

            if (!BesErrorUtl.IsSuccess(ret))
            {
                BesOutputLog.OutputError("Unlock request error");
                return ret;
            }

            return BesErrorID.ErrorSuccess;
        }
        #endregion

        #region 動画ロック情報取得
        /// <summary>
        /// 動画ロック情報取得
        /// </summary>
        /// <param name="info">処理情報</param>
        /// <returns>エラーコード</returns>
        protected BesErrorID GetLockedContents(ref ProcInfo info)
        {
            // エラー情報初期化
            info.err.err = null;

            // Fetches the lock rows; they are read below only when IsDBUse is set.
            BesErrorID ret = ExecuteSQL(ref info);

            if (!BesErrorUtl.IsSuccess(ret))
            {
                BesOutputLog.OutputError("Get Locked Contents error");
                return ret;
            }

            // Filled only in the IsDBUse branch below; otherwise retData is left untouched.
            LockedContentsResult result = new LockedContentsResult();

            if (IsDBUse)
            {
                if (info.data == null)
                {
                    BesOutputLog.OutputError("Search error");
                    // A successful request with no row collection counts as a request error.
                    return BesErrorID.ErrorDBRequest;
                }

                // One LockedContents per row, in row order; an empty row set gives an empty result
                // that still succeeds.
                for (int i = 0; i < info.data.Count; i++)
                {
                    LockedContentsResult.LockedContents inf = new LockedContentsResult.LockedContents();

                    if (info.data[i].data.Contains("SystemID") &&
                        info.data[i].data["SystemID"] != null)
                    {
                        // A missing or null SystemID column leaves sysID at its default; the value
                        // is converted as 16-bit.
                        inf.sysID = (Int16)BesUtil.ConvertInt(info.data[i].data["SystemID"], 16);
                    }

                    if (info.data[i].data.Contains("EContentsID") &&
                        info.data[i].data["EContentsID"] != null)
                    {
                        // EContentsID is converted as a 32-bit value into entityID, and is left at
                        // its default when absent.
                        inf.entityID = (int)BesUtil.ConvertInt(info.data[i].data["EContentsID"], 32);
                    }

                    if (info.data[i].data.Contains("LockID") &&
                        info.data[i].data["LockID"] != null)
                    {
                        // LockID is converted as a 64-bit value, and is left at its default when
                        // absent.
                        inf.lockID = (Int64)BesUtil.ConvertInt(info.data[i].data["LockID"], 64);
                    }

                    result.contInfo.Add(inf);
                }
                info.retData = result;
            }

            return BesErrorID.ErrorSuccess;
        }
        #endregion

        #region エビデンス追加
        /// <summary>
        /// エビデンス追加
        /// </summary>
        /// <param name="info">処理情報</param>
        /// <returns>エラーコード</returns>
        protected BesErrorID AddEvidence(ref ProcInfo info)
        {
            // エラー情報初期化
            info.err.err = null;

            BesErrorID ret = BesErrorID.ErrorSuccess;

            // Runs the add request; the new evidence ID is read afterwards.
            ret = ExecuteSQL(ref info);

            if (!BesErrorUtl.IsSuccess(ret))
            {
                BesOutputLog.OutputError("Add error");
                return ret;
            }

            if (IsDBUse)
            {
                // A successful request whose output has no rows or no "@EvidenceID" key still
                // counts as a failed add.
                if (IsNullEmptyHashTable(ref info.output) ||
                    !info.output[0].data.Contains("@EvidenceID"))
                {
                    info.err.errID = DBErrorID.ContentsAddEvdErr;
                    return BesErrorID.ErrorAddEvidence;
                }
                // The raw output value becomes the return value.
                info.retData = info.output[0].data["@EvidenceID"];
            }

            return BesErrorID.ErrorSuccess;
        }
        #endregion

        #region 再生検証タイムアウト管理
        /// <summary>
        /// 再生検証タイムアウト管理
        /// </summary>
        /// <param name="info">処理情報</param>
        /// <returns>エラーコード</returns>
        protected BesErrorID GetVerifyTimeout(ref ProcInfo info)
        {
            // エラー情報初期化
            info.err.err = null;

            // The settings call below may set ret to a failure, but that result only chooses the
            // fallback value and is not returned.
            BesErrorID ret = BesErrorID.ErrorSuccess;

            if (IsDBUse)
            {
                //NetworkSettings.xmlから取得
                try
                {
                    ServerNetworkSetting Settings = new ServerNetworkSetting();
                    // In the IsDBUse case the timeout comes from the server network settings, and
                    // no SQL is run.
                    ret = CreateBaseInstance.CreateSettingsManager(true).GetServerNetworkSetting(out Settings, out info.err);

                    if ( BesErrorUtl.IsSuccess(ret) )
                    {
                        // Uses the configured BecVerifyTimeout when the settings were read
                        // successfully.
                        info.retData = Settings.BecVerifyTimeout;
                    }
                    else
                    {
                        // Fallback value when the settings could not be read.
                        info.retData = 300000;     //dafault
                    }
                }
                catch (Exception exp)
                {
                    // An exception records its message and InvalidRequest in info.err, and retData
                    // is left unset.
                    info.err.errID = DBErrorID.InvalidRequest;
                    info.err.err = exp.Message;
                }
            }
            else
            {
                // When IsDBUse is false, the request is sent through ExecuteSQL and retData is not
                // set here.
                ret = ExecuteSQL(ref info);

                if (!BesErrorUtl.IsSuccess(ret))
                {
                    BesOutputLog.OutputError("Search error");
                    return ret;
                }
            }

            return BesErrorID.ErrorSuccess;
        }
        #endregion

        #region エビデンス検索
        /// <summary>
        /// エビデンス検索
        /// </summary>
        /// <param name="info">処理情報</param>
        /// <returns>エラーコード</returns>
        protected BesErrorID SearchEvidence(ref ProcInfo info)
        {
            // エラー情報初期化
            info.err.err = null;

            BesErrorID ret = BesErrorID.ErrorSuccess;
            // Stays null unless GetEvidenceInfo produces results.
            EvidenceRuleSearchResult results = null;

            // Runs the search; its rows are converted below only when IsDBUse is set.
            ret = ExecuteSQL(ref info);

            if (!BesErrorUtl.IsSuccess(ret))
            {
                BesOutputLog.OutputError("Search error");
                return ret;
            }

            if (IsDBUse)
            {
                try
                {
                    // Converts the result rows in info.data into an EvidenceRuleSearchResult.
                    GetEvidenceInfo(ref info.data, out results);
                }
                catch (Exception exp)
                {
                    // A conversion failure is stored in info.err with ContentsSearchEvdErr.
                    info.err.errID = DBErrorID.ContentsSearchEvdErr;
                    info.err.err = exp.Message;
                }
                //EvidenceRuleMaxCountをCollectionに設定
                try
                {
                    int count;
                    // regMax is set only when the "EvidenceRuleMaxCount" setting can be read as an
                    // integer; otherwise it keeps the value GetEvidenceInfo gave it.
                    if (BesUtil.ReadMaxCountConfigIntValue("EvidenceRuleMaxCount", out count) == true)
                    {
                        results.regMax = count;
                    }
                }
                catch
                { }

                // The result object, with regMax applied when the setting was read, is returned
                // through retData.
                info.retData = results;
            }

            return BesErrorID.ErrorSuccess;
        }
        #endregion

        #region 動画情報付与情報取得
        /// <summary>
        /// 動画情報付与情報取得
        /// </summary>
        /// <param name="info">処理情報</param>
        /// <returns>エラーコード</returns>
        protected BesErrorID GetParameter(ref ProcInfo info)
        {
            // エラー情報
            info.err.err = null;

            BesErrorID ret = BesErrorID.ErrorSuccess;
            ContentsGetParamResult result = new ContentsGetParamResult();

            // Column names in the first result row. Each index pairs with the same index in
            // paramKind, so "Field3" at index 4 yields ParamKind.Field3; a new column must be
            // added at the same position in both arrays.
            string[] paramArray = { "Ofc1", "Ofc2", "Field1", "Field2", "Field3", "Field4", "Field5", "Classify", "CaseFile", "GPIO" };

            ContentsGetParam.ParamKind[] paramKind = {   
                                                      ContentsGetParam.ParamKind.Officer1Name,
                                                      ContentsGetParam.ParamKind.Officer2Name,
                                                      ContentsGetParam.ParamKind.Field1,
                                                      ContentsGetParam.ParamKind.Field2,
                                                      ContentsGetParam.ParamKind.Field3,
                                                      ContentsGetParam.ParamKind.Field4,
                                                      ContentsGetParam.ParamKind.Field5,
                                                      ContentsGetParam.ParamKind.ClassifyTag,
                                                      ContentsGetParam.ParamKind.CaseFileNumber,
                                                      ContentsGetParam.ParamKind.GPIO
                                                  };

            // Sends the request; the XML columns are parsed below only when IsDBUse is set.
            ret = ExecuteSQL(ref info);

            if (!BesErrorUtl.IsSuccess(ret))
            {
                BesOutputLog.OutputError("An error occurred when send the request On GetParameter method.");
                return ret;
            }

            if (IsDBUse)
            {
                if (info.data == null)
                {
                    BesOutputLog.OutputError("An error occurred during DB requesting, On GetParameter method.");
                    info.err.errID = DBErrorID.InvalidQuery;
                    // A successful request without a row collection is treated as a read failure
                    // with InvalidQuery.
                    return BesErrorID.ErrorDBRead;
                }

                ContentsGetParamResult.ContentsGetParamInfo contInfo;

                // Only the first row is read, and the loop is skipped when there are no rows. Each
                // column that is present and not null adds one ContentsGetParamInfo.
                for (int i = 0; info.data.Count > 0 && i < paramArray.Length; i++)
                {
                    if (info.data[0].data.Contains(paramArray[i]) &&
                        info.data[0].data[paramArray[i]] != null)
                    {
                        contInfo = new ContentsGetParamResult.ContentsGetParamInfo();
                        XmlDocument xmlDocument = new XmlDocument();
                        // The column value must be XML text; LoadXml throws on malformed content,
                        // and nothing here catches it.
                        xmlDocument.LoadXml(info.data[0].data[paramArray[i]].ToString());

                        //XMLタグを順次取得し、情報設定
                        foreach (XmlElement root in xmlDocument.ChildNodes)
                        {
                            foreach (XmlElement node1 in root)
                            {
                                // With several second-level elements, sysID, update and kind are
                                // overwritten by each, so the last one wins, while Item values
                                // from all of them build up in one parameter list.
                                contInfo.sysID = (Int16)BesUtil.ConvertInt(BesUtil.GetXmlAttrValue(node1.Attributes["SystemID"]), 16);
                                // The cast to DateTime assumes that ValD parses to a date.
                                contInfo.update = (DateTime)BesUtil.ParseDateTime(BesUtil.GetXmlAttrValue(node1.Attributes["ValD"]));
                                contInfo.kind = paramKind[i];

                                foreach (XmlElement node2 in node1)
                                {
                                    // Adds each Item attribute value, converted to a string, to
                                    // the list in document order.
                                    contInfo.parameter.Add(BesUtil.ConvertString(BesUtil.GetXmlAttrValue(node2.Attributes["Item"])));

                                }
                            }
                        }
                        // One entry per column that is present, added in paramArray order.
                        result.info.Add(contInfo);
                    }
                }
                // Columns that are missing or null add no entry, so the result can be empty and
                // still succeed.
                info.retData = result;
            }

            return BesErrorID.ErrorSuccess;
        }
        #endregion

        #region 付与情報再構築
        /// <summary>
        /// 動画情報付与情報再構築
        /// </summary>
        /// <param name="info">処理情報</param>
        /// <returns>エラーコード</returns>
        protected BesErrorID ReconstructParameter(ref ProcInfo info)
        {
            // エラー情報初期化
            info.err.err = null;

            BesErrorID ret = BesErrorID.ErrorSuccess;

            // Success or failure of the request is the whole result; no output is read.
            ret = ExecuteSQL(ref info);

            if (!BesErrorUtl.IsSuccess(ret))
            {
                BesOutputLog.OutputError("Reconstruct parameter error");
                return ret;
            }

            return BesErrorID.ErrorSuccess;
        }
        #endregion

        #region アーカイブ処理要求
        /// <summary>
        /// アーカイブ処理要求
        /// </summary>
        /// <param name="info">処理情報</param>
        /// <returns>エラーコード</returns>
        protected BesErrorID GotoArchiveContents(ref ProcInfo info)
        {
            // エラー情報
            info.err.err = null;

            if (IsDBUse)
            {
                // 使用しないプロセスは使用できない
                info.err.errID = DBErrorID.Nosupport;
                // Archive requests are available only when IsDBUse is false.
                return BesErrorID.ErrorGenericSupport;
            }

            if (!IsDBUse)
            {
                // Runs the archive request; nothing is returned beyond the error code.
                BesErrorID ret = ExecuteSQL(ref info);

                if (!BesErrorUtl.IsSuccess(ret))
                {
                    BesOutputLog.OutputError("Archive request error");
                    return ret;
                }
            }

            return BesErrorID.ErrorSuccess;
        }
        #endregion

        #region エビデンス検索ルール削除
        /// <summary>
        /// エビデンス検索ルール削除
        /// </summary>
        /// <param name="info">処理情報</param>
        /// <returns>処理結果</returns>
        protected BesErrorID DeleteEvidenceRule(ref ProcInfo info)
        {
            // エラー情報初期化
            info.err.err = null;

            // Deletion returns only the request outcome; no output is read.
            BesErrorID ret = BesErrorID.ErrorSuccess;

            // SQL実行
            ret = ExecuteSQL(ref info);

            // エラーチェック
            if (!BesErrorUtl.IsSuccess(ret))
            {
                // エラーログ出力
                BesOutputLog.OutputError("An error occurred during evidencerule deletion on DeviceEvidenceRUle mehotd.");
                return ret;
            }

            // 正常終了
            return BesErrorID.ErrorSuccess;
        }
        #endregion

        #region エビデンス検索ルール変更
        /// <summary>
        /// エビデンス検索ルール変更
        /// </summary>
        /// <param name="info">処理情報</param>
        /// <returns>処理結果</returns>
        protected BesErrorID ChangeEvidenceInfo(ref ProcInfo info)
        {
            // エラー情報初期化
            info.err.err = null;

            // The change returns only the request outcome; no output is read.
            BesErrorID ret = BesErrorID.ErrorSuccess;

            // SQL実行
            ret = ExecuteSQL(ref info);

            // エラーチェック
            if (!BesErrorUtl.IsSuccess(ret))
            {
                // エラーログ出力
                BesOutputLog.OutputError("An error occurred during evidencerule change on ChangeEvidenceRUle mehotd.");
                return ret;
            }

            // 正常終了
            return BesErrorID.ErrorSuccess;
        }
        #endregion

        #region フリーフィールド更新
        /// <summary>
        /// フリーフィールド更新
        /// </summary>
        /// <param name="info">処理情報</param>
        /// <returns>処理結果</returns>
        protected BesErrorID UpdateFreeFieldInfo(ref ProcInfo info)
        {
            // エラー情報初期化
            info.err.err = null;

            // The free-field update returns only the request outcome.
            BesErrorID ret = BesErrorID.ErrorSuccess;

            // SQL実行
            ret = ExecuteSQL(ref info);

            // エラーチェック
            if (!BesErrorUtl.IsSuccess(ret))
            {
                // エラーログ出力
                BesOutputLog.OutputError("An error occurred when update FreeField");
                return ret;
            }

            // 正常終了
            return BesErrorID.ErrorSuccess;
        }
        #endregion

        #region Officerフィールド更新
        /// <summary>
        /// Officerフィールド更新
        /// </summary>
        /// <param name="info">処理情報</param>
        /// <returns>処理結果</returns>
        protected BesErrorID UpdateOfficerFieldInfo(ref ProcInfo info)
        {
            // エラー情報初期化
            info.err.err = null;

            // The officer-field update returns only the request outcome.
            BesErrorID ret = BesErrorID.ErrorSuccess;

            // SQL実行
            ret = ExecuteSQL(ref info);

            // エラーチェック
            if (!BesErrorUtl.IsSuccess(ret))
            {
                // エラーログ出力
                BesOutputLog.OutputError("An error occurred when update OfficerField");
                return ret;
            }

            // 正常終了
            return BesErrorID.ErrorSuccess;
        }
        #endregion



        #region CheckClassifyUpdate
        /// <summary>
        /// CheckClassifyUpdate
        /// </summary>
        /// <param name="info">処理情報</param>
        /// <returns>処理結果</returns>
        protected BesErrorID CheckClassifyUpdate(ref ProcInfo info)
        {
            // エラー情報初期化
            info.err.err = null;

            // The check returns only the request outcome; any output stays in info for the caller.
            BesErrorID ret = BesErrorID.ErrorSuccess;

            // SQL実行
            ret = ExecuteSQL(ref info);

            // エラーチェック
            if (!BesErrorUtl.IsSuccess(ret))
            {
                // エラーログ出力
                BesOutputLog.OutputError("An error occurred when check Classify");
                return ret;
            }

            // 正常終了
            return BesErrorID.ErrorSuccess;
        }
        #endregion

    }
}
