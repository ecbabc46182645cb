/*
 * Turns an exception or a message resource id into a ShowErrorInfo for a message box, and links it
 * onto an optional earlier ShowErrorInfo. The resource-id overloads wrap the id in a BECException.
 * Like the Exception overload, they end in the full builder, which passes the exception to
 * OutputErrorLog, gets text from GetErrorMessage, adds DB error detail when the exception carries
 * it, and looks up a caption. CreateSimpleShowErrorInfo is a shorter path that handles only
 * BECException and adds no DB detail. Both builders swallow any failure, so the caller gets null
 * or the stack node rather than an exception, and their finally blocks hang the new node on
 * stackShowErrorInfo.nextShowErrorInfo.
 */
using System;
using System.Text;

using Lorvolin.PRIVATRA.ICV.APFW.Resource;
using Lorvolin.PRIVATRA.ICV.SDK;
using Lorvolin.PRIVATRA.ICV.BES.Base;

namespace Lorvolin.PRIVATRA.ICV.BEC
{
    /// <summary>
    /// 기존 처리코드
    /// </summary>
    public class BECError_CTRL : BECError
    {
        /// <summary>
        /// Wraps resID in a BECException without DB data, so UseDBErrorInfo stays false and only
        /// the resource message is shown; the empty operateErrorResID passed on is replaced by
        /// resID in the full builder anyway.
        /// </summary>
        public static ShowErrorInfo CreateShowErrorInfo(string resID, ShowErrorInfo stackShowErrorInfo = null)
        {
            return CreateShowErrorInfo(new BECException(resID), "", stackShowErrorInfo);
        }

        /// <summary>
        /// Converts both enum values to strings with ToString before building the exception. The
        /// four-string BECException constructor marks it as carrying DB info, so the full builder
        /// appends the DB message and a numeric link suffix.
        /// </summary>
        public static ShowErrorInfo CreateShowErrorInfo(string resID, DBErrorInfo dbErrorID
            , BES.ErrorID.BesErrorID besErrorID, ShowErrorInfo stackShowErrorInfo = null)
        {
            return CreateShowErrorInfo(new BECException(resID, dbErrorID.err, dbErrorID.errID.ToString()
                , besErrorID.ToString()), "", stackShowErrorInfo);
        }

        /// <summary>
        /// Same as the overload above, for callers that already hold the values as strings;
        /// stackShowErrorInfo has no default here, so it must be passed, though null is accepted.
        /// </summary>
        public static ShowErrorInfo CreateShowErrorInfo(string resID, string strDBErrorInfoErr
                        , string strDBErrorInfoErrID, string strBesErrorID, ShowErrorInfo stackShowErrorInfo)
        {
            return CreateShowErrorInfo(new BECException(resID, strDBErrorInfoErr, strDBErrorInfoErrID
                , strBesErrorID), "", stackShowErrorInfo);
        }

        /// <summary>
        /// Fixes the box to an OK button and an Error icon with an empty form name, then defers to
        /// the full builder.
        /// </summary>
        public static ShowErrorInfo CreateShowErrorInfo(Exception except, string operateErrorResID, ShowErrorInfo stackShowErrorInfo)
        {
                return CreateShowErrorInfo(except
                    , operateErrorResID, ICVMsgBoxButtons.OK, ICVMsgBoxIcon.Error,  "", stackShowErrorInfo);
        }

        /// <summary>
        /// Returns the new node, or stackShowErrorInfo when building fails, or null when both are
        /// missing; every exception inside, including the one thrown when no message is found, ends
        /// in the catch. Example: with a stack node S and a successful build N, S.nextShowErrorInfo
        /// becomes N and N is returned, replacing whatever S.nextShowErrorInfo held before.
        /// </summary>
        public static ShowErrorInfo CreateShowErrorInfo(Exception except, string operateErrorResID
                    , ICVMsgBoxButtons button, ICVMsgBoxIcon icon, string formName, ShowErrorInfo stackShowErrorInfo)
        {
            ShowErrorInfo curShowErrorInfo = null;
            try
            {
                // Stays empty unless the exception is a BECException, and is passed as the last
                // argument of the ShowErrorInfo constructor.
                string strBesError = string.Empty;

                // エラーログ
                string errorId = OutputErrorLog(except);

                //Get exception info
                BECException becExcept = except as BECException;

                // A BECException's Message is the resource id it was built with, so it overrides
                // the operateErrorResID argument; for any other exception the argument is the only
                // id used.
                if (null != becExcept)
                {
                    operateErrorResID = becExcept.Message;
                    strBesError = becExcept.strBesErrorID;
                }


                string appMsg = "";
                string appMsgLink = "";
                string prompt = "";

                // The exception thrown here is caught below, so a missing message gives a null
                // result (or the stack node) instead of reaching the caller.
                if (GetErrorMessage(out appMsg, out appMsgLink, out prompt, operateErrorResID, formName) == false)
                {
                    throw new Exception(except.Message + " no message.");
                }

                if (becExcept != null && becExcept.UseDBErrorInfo == true)
                {
                    // アプリケーションはエラー情報に基づいてエラコードとメッセージを作成する仕
                    // エラーの内容は下記のかたち
                    // Message(エラーコード)
                    // 詳細エラー情報
                    appMsg = appMsg + "\n" + GetDBErrorMessage(becExcept.strDBErrorInfoErrID);
                    // The suffix is the numeric enum value, not its name. An id string that
                    // matches no entry in dberrorIDs converts to DBErrorID.Success, so appMsgLink
                    // then ends in "-" plus that member's number. A null id throws by this line at
                    // the latest and ends in the catch.
                    appMsgLink = appMsgLink + "-" + ((ushort)ConverDBErroID(becExcept.strDBErrorInfoErrID)).ToString();
                }
                // clean the prompt to get the caption string
                string strForLinkgetstring = prompt.Replace("\n", "");
                // The caption resource key is PreCaptionID followed by the newline-free prompt;
                // CreateSimpleShowErrorInfo uses the prompt without removing newlines.
                string tempAppMsgStr = ICVResource.GetString(BECError.PreCaptionID + strForLinkgetstring);

                // Applies only to the UserExceptLoginUser id, compared as the enum name string.
                // The fixed word fills placeholder {0} in the message; a message with a higher
                // placeholder such as {1} makes string.Format throw, which ends in a null result.
                if (becExcept != null && !string.IsNullOrEmpty(becExcept.strDBErrorInfoErrID) 
                    && becExcept.strDBErrorInfoErrID.Equals(DBErrorID.UserExceptLoginUser.ToString()))
                {
                        appMsg = string.Format(appMsg, "Arbitrator");// Do not change the error name here
                }

                // tempAppMsgStr is the caption and errorId is the value returned by
                // OutputErrorLog; button and icon come straight from the caller.
                curShowErrorInfo = new ShowErrorInfo(appMsg, tempAppMsgStr, appMsgLink, errorId, button, icon, strBesError);
            }
            catch (Exception)
            {
                curShowErrorInfo = null;
            }
            finally
            {
                // Runs after both success and failure; with no stack node, the result is returned
                // as is.
                if (stackShowErrorInfo != null)
                {
                    if (curShowErrorInfo == null)
                    {
                        curShowErrorInfo = stackShowErrorInfo;
                    }
                    else
                    {
                        stackShowErrorInfo.nextShowErrorInfo = curShowErrorInfo;
                    }
                }
            }

            return curShowErrorInfo;
        }

        /// <summary>
        /// Builds a node only for a BECException whose resource id yields a message; any other
        /// exception still goes through OutputErrorLog but yields no node of its own. The text is
        /// appendstring followed by the message, always with an OK button and a Hand icon, no form
        /// name, no DB detail and no BES id.
        /// </summary>
        public static ShowErrorInfo CreateSimpleShowErrorInfo(Exception except, string appendstring, ShowErrorInfo stackShowErrorInfo)
        {
            ShowErrorInfo curShowErrorInfo = null;
            try
            {

                // エラーログ
                string errorId = OutputErrorLog(except);

                if (except is BECException)
                {
                    string strResID = except.Message;

                    string appMsg = "";
                    string appMsgLink = "";
                    string prompt = "";

                    if (GetErrorMessage(out appMsg, out appMsgLink, out prompt, strResID, "") == true)
                    {
                        // Unlike the full builder, the prompt keeps any newlines when it forms the
                        // caption key.
                        string msgCaptionID = PreCaptionID + prompt;
                        string captionMsg = ICVResource.GetString(msgCaptionID);

                        curShowErrorInfo = new ShowErrorInfo(appendstring + appMsg, captionMsg, appMsgLink, errorId, ICVMsgBoxButtons.OK, ICVMsgBoxIcon.Hand);
                    }
                }
            }
            catch
            {
                curShowErrorInfo = null;
            }
            finally
            {
                // Same chaining as the full builder: on failure the stack node is returned, and on
                // success the stack node points to the new node, which is returned.
                if (stackShowErrorInfo != null)
                {
                    if (curShowErrorInfo == null)
                    {
                        curShowErrorInfo = stackShowErrorInfo;
                    }
                    else
                    {
                        stackShowErrorInfo.nextShowErrorInfo = curShowErrorInfo;
                    }
                }

            }

            return curShowErrorInfo;
        }

        /// <summary>
        /// エラーIDの文字列をDBErrorIDに変換する
        /// </summary>
        /// <param name="strErrorID"></param>
        private static DBErrorID ConverDBErroID(string strErrorID)
        {
            // Linear scan comparing strErrorID with each listed member's name; the first match is
            // returned, and Success is the fallback when nothing matches. Example: "SQLSyntax"
            // returns DBErrorID.SQLSyntax, while a name absent from dberrorIDs returns Success.
            DBErrorID dbErroID = DBErrorID.Success;
            foreach (DBErrorID d in dberrorIDs)
            {
                if (strErrorID.Equals(d.ToString()))
                {
                    dbErroID = d;
                    break;
                }
            }
            return dbErroID;
        }

        /// <summary>
        /// The members ConverDBErroID can recognise; a DBErrorID member left out of this array
        /// converts to Success, so a DB error id needs an entry here to get its own number in the
        /// link suffix.
        /// </summary>
        static DBErrorID[] dberrorIDs = {
            DBErrorID.Success, 
            DBErrorID.Unkown,
            DBErrorID.Unexpected, 
            DBErrorID.SQLExec, 
            DBErrorID.ConnectTimeout, 
            DBErrorID.UpdateMultiRecord, 
            DBErrorID.SQLSyntax, 
            DBErrorID.OverSize, 
            DBErrorID.AuthDiffHost, 
            DBErrorID.User, 
            DBErrorID.TransactionErrorTimeOut, 
            DBErrorID.TransactionErrorLocked, 
            DBErrorID.DBSchemaMiss, 
            DBErrorID.DBDataRowMiss, 
            DBErrorID.DBTransactionFail, 
            DBErrorID.RQDeadLockRetry, 
            DBErrorID.TimeTooOld, 
            DBErrorID.ServerNotReady, 
            DBErrorID.FullStorage, 
            DBErrorID.DBLoad, 
            DBErrorID.UserExceptLoginUser, 
            DBErrorID.SYNC_ERROR, 
            DBErrorID.SYNC_BUSY, 
            DBErrorID.SYNC_NOT_SET, 
            DBErrorID.SYNC_ERROR_CONFIG, 
            DBErrorID.SYNC_ERROR_SQL, 
            DBErrorID.SYNC_ERROR_DBCONNECT, 
            DBErrorID.SYNC_ERROR_TEST, 
            DBErrorID.DLL_INPUT_ERROR, 
            DBErrorID.DLL_PKG_ERROR, 
            DBErrorID.DLL_FILE_ERROR, 
            DBErrorID.DLL_SQL_PARSE_ERROR, 
            DBErrorID.DLL_SQL_DBRECORD_ERROR, 
            DBErrorID.DLL_SQL_OPTION_ERROR, 
            DBErrorID.DLL_SQL_PKG_ERROR, 
            DBErrorID.DLL_SQL_DBCONNECT_ERROR, 
            DBErrorID.DLL_SQL_DBUPDATE_ERROR, 
            DBErrorID.DLL_SQL_DBEXEC_ERROR, 
            DBErrorID.DLL_SQL_SQLFAIL, 
            DBErrorID.DLL_SQL_DBMERGEEXEC_ERROR, 
            DBErrorID.DLL_MAIL_ERROR, 
            DBErrorID.DLL_COMPRESSION_ERROR, 
            DBErrorID.DLL_UTILITY_ERROR, 
            DBErrorID.DLL_CONFIG_ERROR, 
            DBErrorID.DLL_PKHAN_ERROR, 
            DBErrorID.DLL_UPLOAD_ERROR, 
            DBErrorID.DLL_DOWNLOAD_ERROR, 
            DBErrorID.DLL_DOWNLOAD_ERROR_001, 
            DBErrorID.DLL_DOWNLOAD_ERROR_002, 
            DBErrorID.DLL_DOWNLOAD_ERROR_003, 
            DBErrorID.DLL_DOWNLOAD_ERROR_004, 
            DBErrorID.DLL_DOWNLOAD_ERROR_006, 
            DBErrorID.DLL_DOWNLOAD_ERROR_007, 
            DBErrorID.DLL_SOCKET_ERROR, 
            DBErrorID.DLL_SOCKET_ERROR_001, 
            DBErrorID.DLL_SOCKET_ERROR_002, 
            DBErrorID.DLL_SOCKET_ERROR_003, 
            DBErrorID.DLL_SOCKET_ERROR_005, 
            DBErrorID.DLL_SOCKET_ERROR_007, 
            DBErrorID.DLL_SOCKET_ERROR_008, 
            DBErrorID.DLL_SOCKET_ERROR_050, 
            DBErrorID.DLL_SOCKET_ERROR_051, 
            DBErrorID.DLL_SOCKET_ERROR_052, 
            DBErrorID.DLL_SOCKET_ERROR_053, 
            DBErrorID.DLL_SOCKET_ERROR_054, 
            DBErrorID.DLL_SOCKET_ERROR_055, 
            DBErrorID.DLL_SOCKET_ERROR_056, 
            DBErrorID.DLL_SOCKET_ERROR_GETCONTINUECONTENTS, 
            DBErrorID.DLL_SOCKET_ERROR_101, 
            DBErrorID.DLL_SOCKET_ERROR_102, 
            DBErrorID.DLL_SOCKET_ERROR_103, 
            DBErrorID.DLL_SOCKET_ERROR_104, 
            DBErrorID.DLL_SOCKET_ERROR_105, 
            DBErrorID.DLL_SOCKET_ERROR_106, 
            DBErrorID.DLL_SOCKET_ERROR_107, 
            DBErrorID.DLL_SOCKET_ERROR_150, 
            DBErrorID.DLL_SOCKET_ERROR_151, 
            DBErrorID.DLL_SOCKET_ERROR_152, 
            DBErrorID.DLL_SOCKET_ERROR_153, 
            DBErrorID.DLL_SOCKET_ERROR_155, 
            DBErrorID.DLL_SOCKET_ERROR_157, 
            DBErrorID.DLL_SOCKET_ERROR_200, 
            DBErrorID.DLL_SOCKET_ERROR_201, 
            DBErrorID.DLL_SOCKET_ERROR_202, 
            DBErrorID.DLL_SOCKET_ERROR_203, 
            DBErrorID.DLL_SOCKET_ERROR_204, 
            DBErrorID.DLL_SOCKET_ERROR_205, 
            DBErrorID.DLL_SOCKET_ERROR_206, 
            DBErrorID.DLL_SOCKET_ERROR_250, 
            DBErrorID.DLL_SOCKET_ERROR_251, 
            DBErrorID.DLL_SOCKET_ERROR_252, 
            DBErrorID.DLL_SOCKET_ERROR_254, 
            DBErrorID.DLL_SOCKET_ERROR_256, 
            DBErrorID.DLL_SOCKET_ERROR_300, 
            DBErrorID.DLL_SOCKET_ERROR_301, 
            DBErrorID.DLL_SOCKET_ERROR_302, 
            DBErrorID.DLL_SOCKET_ERROR_303, 
            DBErrorID.DLL_SOCKET_ERROR_304, 
            DBErrorID.DLL_SOCKET_ERROR_305, 
            DBErrorID.DLL_SOCKET_ERROR_306, 
            DBErrorID.DLL_SOCKET_ERROR_307, 
            DBErrorID.DLL_SOCKET_ERROR_350, 
            DBErrorID.DLL_SOCKET_ERROR_351, 
            DBErrorID.DLL_SOCKET_ERROR_352, 
            DBErrorID.DLL_SOCKET_ERROR_353, 
            DBErrorID.DLL_SOCKET_ERROR_354, 
            DBErrorID.DLL_SOCKET_ERROR_400, 
            DBErrorID.DLL_SOCKET_ERROR_401, 
            DBErrorID.DLL_SOCKET_ERROR_402, 
            DBErrorID.DLL_SOCKET_ERROR_403, 
            DBErrorID.DLL_SOCKET_ERROR_404, 
            DBErrorID.DLL_SOCKET_ERROR_405, 
            DBErrorID.DLL_SOCKET_ERROR_406, 
            DBErrorID.DLL_SOCKET_ERROR_450, 
            DBErrorID.DLL_SOCKET_ERROR_451, 
            DBErrorID.DLL_SOCKET_ERROR_452, 
            DBErrorID.DLL_SOCKET_ERROR_453, 
            DBErrorID.DLL_SOCKET_ERROR_454, 
            DBErrorID.DLL_SOCKET_ERROR_500, 
            DBErrorID.DLL_SOCKET_ERROR_501, 
            DBErrorID.DLL_SOCKET_ERROR_502, 
            DBErrorID.DLL_SOCKET_ERROR_550, 
            DBErrorID.DLL_SOCKET_ERROR_551, 
            DBErrorID.DLL_SOCKET_ERROR_552, 
            DBErrorID.DLL_SOCKET_ERROR_553, 
            DBErrorID.DLL_SOCKET_ERROR_554, 
            DBErrorID.DLL_SOCKET_ERROR_600, 
            DBErrorID.DLL_SOCKET_ERROR_601, 
            DBErrorID.DLL_SOCKET_ERROR_602, 
            DBErrorID.DLL_SOCKET_ERROR_603, 
            DBErrorID.DLL_SOCKET_ERROR_604, 
            DBErrorID.DLL_SOCKET_ERROR_605, 
            DBErrorID.DLL_SOCKET_ERROR_606, 
            DBErrorID.DLL_SOCKET_ERROR_650, 
            DBErrorID.DLL_SOCKET_ERROR_651, 
            DBErrorID.DLL_SOCKET_ERROR_652, 
            DBErrorID.DLL_SOCKET_ERROR_653, 
            DBErrorID.DLL_SOCKET_ERROR_654, 
            DBErrorID.DLL_SOCKET_ERROR_700, 
            DBErrorID.DLL_SOCKET_ERROR_701, 
            DBErrorID.DLL_SOCKET_ERROR_702, 
            DBErrorID.DLL_BES_ERROR, 
            DBErrorID.DLL_BES_ERROR_001, 
            DBErrorID.DLL_BES_ERROR_002, 
            DBErrorID.DLL_BES_ERROR_003, 
            DBErrorID.DLL_BES_ERROR_013, 
            DBErrorID.DLL_BES_ERROR_115, 
            DBErrorID.DLL_BES_ERROR_116, 
            DBErrorID.DLL_BES_ERROR_120, 
            DBErrorID.DLL_BES_ERROR_165, 
            DBErrorID.DLL_BES_ERROR_166, 
            DBErrorID.DLL_BES_ERROR_211, 
            DBErrorID.DLL_BES_ERROR_326, 
            DBErrorID.DLL_BES_ERROR_601, 
            DBErrorID.DLL_BES_ERROR_602, 
            DBErrorID.DLL_BES_ERROR_112, 
            DBErrorID.WRONG_VERSION, 
            DBErrorID.OLD_VERSION, 
            DBErrorID.DLL_BES_ERROR_604, 
            DBErrorID.DLL_BES_ERROR_603, 
            DBErrorID.DLL_BES_ERROR_605, 
            DBErrorID.DLL_BES_ERROR_222, 
            DBErrorID.DLL_BES_ERROR_223, 
            DBErrorID.DLL_BES_ERROR_117, 
            DBErrorID.DLL_BES_ERROR_905, 
            DBErrorID.DLL_BES_ERROR_906, 
            DBErrorID.DLL_BES_ERROR_907, 
            DBErrorID.DLL_BES_ERROR_908, 
            DBErrorID.DLL_BES_ERROR_909, 
            DBErrorID.DLL_BES_ERROR_910, 
            DBErrorID.DLL_BES_ERROR_911, 
            DBErrorID.DLL_BES_ERROR_912, 
            DBErrorID.DLL_BES_ERROR_913, 
            DBErrorID.DLL_BES_ERROR_914, 
            DBErrorID.DLL_BES_ERROR_915, 
            DBErrorID.M2MRESULTNODBENTITY, 
            DBErrorID.M2MRESULTINVALIDPARAM, 
            DBErrorID.M2MRESULTUNEXCEPTIONAL, 
            DBErrorID.M2MRESULTINPUTKEYIDNOTEXIST, 
            DBErrorID.M2MRESULTMATERIALCANNOTBEUPLOADED, 
            DBErrorID.M2MRESULTMATERIALCANNOTBEUPLOADEDPAGEERROR, 
            DBErrorID.M2MRESULTCALLCONVERDLLERROR, 
            DBErrorID.M2MRESULTMATERIALMUSTBEONLYONEPAGE, 
            DBErrorID.M2MRESULTTRANSACTIONTIMEOUT, 
            DBErrorID.M2MRESULTTRANSACTIONLOCKED, 
            DBErrorID.M2MRESULTTRANSACTIONDBEXCEPTION, 
            DBErrorID.DLL_UPLOAD_ERROR_DUPLICATEPATH, 
            DBErrorID.DLL_SOCKET_ERROR_207, 
            DBErrorID.DLL_SOCKET_ERROR_PATH_NOPAGE, 
            DBErrorID.DLL_BES_SYNC_ERROR, 
            DBErrorID.DLL_BES_SYNC_ERROR_001, 
            DBErrorID.DLL_BES_SYNC_ERROR_002, 
            DBErrorID.M2MRESULT_SYSTEMERROR_CONVERT_FAIL, 
            DBErrorID.M2MRESULT_EXECUTEERROR_EMIE_EXISTED_DATA, 
            DBErrorID.M2MRESULT_EXECUTEERROR_EMIE_DMIE_MIE_ID, 
            DBErrorID.M2MRESULT_EXECUTEERROR_MEMBERPOINTEREXIST, 
            DBErrorID.DLL_BES_ERROR_700, 
            DBErrorID.DLL_BES_ERROR_701, 
            DBErrorID.DLL_BES_ERROR_702 
        };
    }
}
