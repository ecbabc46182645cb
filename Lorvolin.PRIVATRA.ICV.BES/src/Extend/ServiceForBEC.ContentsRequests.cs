/*
 * Serves content requests from a connected client. ProcVideo reads the request ID from the
 * incoming pack, casts the inner payload to the type that request expects, and passes it to a
 * handler together with a content manager it creates for this call alone. Each handler fills an
 * out SendDataPack with a reply. ProcVideo then sends that reply over the connection, removes any
 * temporary folder the reply's file sits in, and disposes the manager. ContentsGetPermission
 * builds its reply by hand; the later handlers hand their manager call as a closure to
 * ManagerReply, which applies one shared null, success, failure and exception pattern.
 */
namespace Lorvolin.PRIVATRA.ICV.BES.Extend {
    using System;
    using System.IO;
    using System.Collections.Generic;
    using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
    using Lorvolin.PRIVATRA.ICV.BES.Local;
    using Lorvolin.PRIVATRA.ICV.BES.Base;
    using System.ServiceProcess;
    using System.Net.NetworkInformation;
    using Lorvolin.PRIVATRA.ICV.BES.Utility;
    using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
    using Lorvolin.PRIVATRA.ICV.Utility;


    internal partial class ServiceForBEC : BesDisposable, IServiceForBEC {

        /// <summary>
        /// 動画関連の通信処理
        /// </summary>
        /// <param name="pack"></param>
        /// <param name="com"></param>
        /// <param name="filePath"></param>
        protected void ProcVideo(ref SendDataPack pack, ref ITcpCom com, string filePath) {

            //パックデータストラクチャ
            const int DATASTRUCTURE = 1;

            // This check runs before the manager is created and outside the try, so a null
            // argument throws straight to the caller: no reply is sent and no cleanup is needed.
            if (pack == null || com == null) { throw new Exception("Invalid param"); }
            // A payload that is not a SendBECPack throws InvalidCastException here, before the
            // try, so the client gets no error reply.
            SendBECPack sendPack = (SendBECPack)pack.DataObject;
            ProcID procID = (ProcID)pack.PackID;

            ContentsEventArgs err;
            IContentsManager api;
            // Left null so the finally block can tell whether any handler or error path produced a
            // reply.
            SendDataPack retPack = null;

            api = CreateBaseInstance.CreateContentsManager(true);

            // Packs ProcKey into the upper 32 bits and ProcUser into the lower 32. The uint cast
            // stops a negative low value from filling the upper bits when it is widened to long.
            // Example: ProcKey 3 and ProcUser 7 give (3 << 32) | 7 = 12884901888 + 7 =
            // 12884901895.
            api.ProcessUserID = (((long)sendPack.ProcKey) << 32) | (uint)sendPack.ProcUser;

            try {
                // Each branch casts sendPack.DataObject to the type its request uses. If the
                // client sent a different type, the InvalidCastException is caught below and
                // answered as ErrorInServer.
                if (procID == ProcID.ContentsEntityAdd) {
                    ContentsEntitySet param = (ContentsEntitySet)sendPack.DataObject;
                    AddVideo(ref api, procID, ref param, out retPack);
                } else if (procID == ProcID.ContentsSearch) {
                    ContentsSearchParam param = (ContentsSearchParam)sendPack.DataObject;
                    SearchVideo(ref api, procID, ref param, out retPack);
                } else if (procID == ProcID.ContentsGetInfo) {
                    ContentsGetInfomation param = (ContentsGetInfomation)sendPack.DataObject;
                    GetContentsInfo(ref api, procID, ref param, ref com, out retPack);
                } else if (procID == ProcID.ContentsEntityDel) {
                    ContentsDel param = (ContentsDel)sendPack.DataObject;
                    DeleteVideo(ref api, procID, ref param, ref com, out retPack);
                } else if (procID == ProcID.ContentsChangeInfo) {
                    ContentsChangeInfo param = (ContentsChangeInfo)sendPack.DataObject;
                    ChangeVideoInfo(ref api, procID, ref param, out retPack);
                } else if (procID == ProcID.ContentsInfoAdd) {
                    ContentsAddInfo param = (ContentsAddInfo)sendPack.DataObject;
                    AddVideoInfo(ref api, procID, ref param, out retPack);
                } else if (procID == ProcID.ContentsMP4InfoAdd) {
                    //MP4対応にてパラメータにクライアントホストを渡す
                    ContentsAddInfo param = (ContentsAddInfo)sendPack.DataObject;
                    AddVideoMP4Info(ref api, procID, com.Host, ref param, out retPack);
                } else if (procID == ProcID.ContentsMP4ChangeInfo) {
                    ContentsChangeInfo param = (ContentsChangeInfo)sendPack.DataObject;
                    ChangeVideoMP4Info(ref api, procID, ref param, out retPack);
                } else if (procID == ProcID.ContentsMP4Search) {
                    ContentsMP4SearchParam param = (ContentsMP4SearchParam)sendPack.DataObject;
                    SearchVideoMP4Info(ref api, procID, ref param, out retPack);
                } else if (procID == ProcID.ContentsGetPublishRuleInfo) {
                    // This request carries no payload, so only the manager and the connection are
                    // passed on.
                    GetPublishInfo(ref api, procID, ref com, out retPack);
                } else if (procID == ProcID.ContentsPublishInfoAdd) {
                    ContentsPublishAddInfo param = (ContentsPublishAddInfo)sendPack.DataObject;
                    AddPublishInfo(ref api, procID, com.Host, ref param, out retPack);
                } else if (procID == ProcID.ContentsEvdAdd) {
                    EvidenceRuleSet ruleSet = (EvidenceRuleSet)sendPack.DataObject;
                    AddEvidenceRule(ref api, procID, ref ruleSet, out retPack);
                } else if (procID == ProcID.ContentsEvdSearch) {
                    EvidenceRuleSearchParam ruleSet = (EvidenceRuleSearchParam)sendPack.DataObject;
                    SearchEvidenceRule(ref api, procID, ref ruleSet, out retPack);
                } else if (procID == ProcID.ContentsGetParameter) {
                    ContentsGetParam param = (ContentsGetParam)sendPack.DataObject;
                    GetContentsParameter(ref api, procID, ref param, out retPack);
                } else if (procID == ProcID.ContentsDLFile) {
                    ContentsDownLoadFile param = (ContentsDownLoadFile)sendPack.DataObject;
                    SendDLFile(ref api, procID, ref com, ref param, out retPack);
                } else if (procID == ProcID.VideoVerify) {
                    VideoVerify param = (VideoVerify)sendPack.DataObject;
                    VideoVerify(ref api, procID, ref param, ref com, out retPack);
                } else if (procID == ProcID.ContentsLock) {
                    ContentsLock param = (ContentsLock)sendPack.DataObject;
                    LockContents(ref api, procID, ref param, out retPack);
                } else if (procID == ProcID.ContentsUnlock) {
                    ContentsUnlock param = (ContentsUnlock)sendPack.DataObject;
                    UnlockContents(ref api, procID, ref param, out retPack);
                } else if (procID == ProcID.ContentsGotoArchive) {
                    ContentsArchive param = (ContentsArchive)sendPack.DataObject;
                    GotoArchive(ref api, procID, ref param, ref com, out retPack);
                } else if (procID == ProcID.ContentsEvdDel) {
                    //動画エビデンススペック削除
                    EvidenceRuleDel param = (EvidenceRuleDel)sendPack.DataObject;
                    DeleteEvidenceRule(ref api, procID, ref param, out retPack);
                } else if (procID == ProcID.ContentsEvdChangeInfo) {
                    EvidenceRuleChangeInfo param = (EvidenceRuleChangeInfo)sendPack.DataObject;
                    ChangeEvidenceRule(ref api, procID, ref param, out retPack);
                } else if (procID == ProcID.ContentsFreeFieldChangeInfo) {
                    //フリーフィールドを変更する
                    ContentsInfoUpdate param = (ContentsInfoUpdate)sendPack.DataObject;
                    ContentsUpdateFreeField(ref api, procID, ref param, out retPack);
                } else if (procID == ProcID.ContentsOfficerFieldChangeInfo) {
                    //オフィサーフィールドを変更する
                    ContentsInfoUpdate param = (ContentsInfoUpdate)sendPack.DataObject;
                    ContentsUpdateOfficerField(ref api, procID, ref param, out retPack);
                } else if (procID == ProcID.ContentsRestoreArchive) {
                    ContentsArchive param = (ContentsArchive)sendPack.DataObject;
                    RestoreArchive(ref api, procID, ref param, ref com, out retPack);
                }
                else if (procID == ProcID.ContentsUPMeta) {
                    ContentsUpdateMetaFile param = (ContentsUpdateMetaFile)sendPack.DataObject;
                    // Only this request gets the filePath argument that ProcVideo receives.
                    UpdateMetaFile(ref api, procID, ref param, filePath, out retPack);
                } else if (procID == ProcID.ContentsGetPermission) {
                    //動画の参照権限取得、マルチダウンロード対応
                    List<GetContentsPermissionParam> param = (List<GetContentsPermissionParam>)sendPack.DataObject;
                    ContentsGetPermission(ref api, procID, ref param, out retPack);
                } else if (procID == ProcID.ContentsGetRetention) {
                    ContentsGetRetention param = (ContentsGetRetention)sendPack.DataObject;
                    // One request ID covers two queries: isNeedRemnant picks the remnant variant,
                    // otherwise the plain retention lookup runs.
                    if (param.isNeedRemnant){
                        GetContentsRetentionRemnant(ref api, procID, ref param, out retPack);
                    } else {
                        GetContentsRetention(ref api, procID, ref param, out retPack);
                    }
                } else if (procID == ProcID.ContentGetVerifyTimeout) {
                    // Takes neither a payload nor the connection; the handler only queries the
                    // manager.
                    GetVerifyTimeout(ref api, procID, out retPack);
                } else if (procID == ProcID.ContentsAllGet) {
                    //全動画一覧の取得
                    ContentsAllGetSearchParam param = (ContentsAllGetSearchParam)sendPack.DataObject;
                    GetAllContents(ref api, procID, ref param, out retPack);
                } else if (procID == ProcID.ContentsGetDAInfo) {
                    //動画バックアップ情報取得
                    ContentsGetDAInfo param = (ContentsGetDAInfo)sendPack.DataObject;
                    GetContentsDAInfo(ref api, procID, ref param, ref com, out retPack);
                } else if (procID == ProcID.ContentsSendMail) {
                    ContentsSendMail param = (ContentsSendMail)sendPack.DataObject;
                    SendDAContentsMail(ref api, procID, ref param, ref com, out retPack);
                } else if (procID == ProcID.ContentsAzureTempFileDelete) {
                    //一時ファイル削除
                    DeleteAzureTempFile(ref api, procID, ref com, out retPack);
                } else if (procID == ProcID.ContentEvidenceAtchSearch) {
                    //エビデンスファイル
                    ContentsEvidenceRuleAttach param = (ContentsEvidenceRuleAttach)sendPack.DataObject;
                    SearchContentsEvidenceRuleAttach(ref api, procID, ref param, out retPack);
                } else if (procID == ProcID.ContentsForLinkCaseFile) {
                    //動画一覧取得
                    var param = (GetCaseFileLinkContentsParam)sendPack.DataObject;
                    GetContentsForLinkCaseFile(ref api, procID, ref param, out retPack);
                } else {
                    //目的の命令が無い場合、エラー結果を返す
                    err = new ContentsEventArgs(procID);
                    err.End = true;
                    err.ErrorErrID = DBErrorID.Nosupport;
                    err.IsSuccess = false;
                    retPack = new SendDataPack(DATASTRUCTURE, (int)procID, err);
                }
                // A nonzero result from SendResult counts as a failed send. The exception it
                // raises lands in the catch below, which tries to send a second, error-shaped
                // reply on the same connection.
                if (retPack != null && SendResult(ref com, ref retPack) != 0) {
                    throw new Exception("Error to send result");
                }

            } catch (Exception ex) {
                // Any exception from a handler, a payload cast or the send is turned into an
                // ErrorInServer reply that carries the exception text.
                err = new ContentsEventArgs(procID);
                err.End = true;
                err.ErrorErrID = DBErrorID.ErrorInServer;
                err.ErrorErr = ex.Message;
                err.IsSuccess = false;
                retPack = new SendDataPack(DATASTRUCTURE, (int)procID, err);
                if (retPack != null && SendResult(ref com, ref retPack) != 0) {
                    throw new Exception("Error to send result");
                }
                // After the client has been told, the failure is raised again as a new exception
                // with the same message, so the caller also sees the call as failed.
                throw new Exception(ex.Message);
            } finally {
                //フォルダを作成した場合にはここで削除する
                try {
                    // Only files under the temp path are cleaned up, and files under the AzureDL
                    // and AzureThumbnail subfolders of the Azure temp path are kept. The whole
                    // containing directory is deleted, not just the file. If retPack is null, this
                    // member access throws, the empty catch absorbs it, and cleanup is skipped.
                    if (!string.IsNullOrEmpty(retPack.FilePath)
                        && retPack.FilePath.StartsWith(TempManager.GetTempPath())
                        && !retPack.FilePath.StartsWith(Path.Combine(AzureTempFolder.AzureTempPath, "AzureDL"))
                        && !retPack.FilePath.StartsWith(Path.Combine(AzureTempFolder.AzureTempPath, "AzureThumbnail"))) {
                        DirFileUtil.DeleteDirectory(Path.GetDirectoryName(retPack.FilePath));
                    }
                } catch {
                   //ここでは何もしない
                }

                // Runs on success and on failure, so the per-call manager is always released once
                // the try has been entered.
                api.Dispose();
                api = null;
            }
        }

        /// <summary>
        /// 参照権限情報一覧取得
        /// </summary>
        /// <param name="vManager"></param>
        /// <param name="pID"></param>
        /// <param name="param"></param>
        /// <param name="retPack"></param>
        protected void ContentsGetPermission(ref IContentsManager vManager, ProcID pID, ref List<GetContentsPermissionParam> param, out SendDataPack retPack) {
            // End is set before any check, so every reply from this method, success or failure, is
            // marked as the final one.
            ContentsEventArgs evt = new ContentsEventArgs(pID);
            DBErrorInfo error = new DBErrorInfo();
            evt.End = true;
            // The checks run in order: a missing manager is reported as ErrorInServer before the
            // parameter list is examined.
            if (vManager == null) {
                evt.IsSuccess = false;
                evt.ErrorErrID = DBErrorID.ErrorInServer;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, evt);
                return;
            }
            if (param == null) {
                evt.IsSuccess = false;
                evt.ErrorErrID = DBErrorID.InvalidParam;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, evt);
                return;
            }

            try {
                List<ContentsDetailInfo> list;
                // On success, the manager's detail list is returned to the client as UserData. On
                // failure, the DBErrorInfo that the manager filled replaces the placeholder
                // created above.
                if (BesErrorUtl.IsSuccess(vManager.GetContentsPermission(param, out list, out error))) {
                    evt.IsSuccess = true;
                    evt.UserData = list;
                } else {
                    evt.Error = error;
                    evt.IsSuccess = false;
                    // A failure reported by the manager is written to the event log with its error
                    // ID and text. This is logging that ManagerReply does not do.
                    BesOutputLog.OutputBECEventLog(
                        BesOutputLog.StringList(new string[] {
                        BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotGetContentsPermission", error.errID),
                        error.err
                        }), false);
                }

            } catch (Exception ex) {
                // An exception is reported to the client only as ErrorInServer. Its message goes
                // to both the event log and the error log.
                evt.IsSuccess = false;
                evt.ErrorErrID = DBErrorID.ErrorInServer;
                BesOutputLog.OutputBECEventLog(
                   BesOutputLog.StringList(new string[] {
                   BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.Exception", pID),
                   ex.Message
                   }), false);
                BesOutputLog.OutputError(ex.Message);
            }
            // Runs on every path except the two early returns, so retPack is always assigned as
            // the out parameter requires.
            retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, evt);
        }

        /// <summary>
        /// This is the shape of one manager call: it returns the status code and hands back the
        /// result as an object together with the DB error details, so ManagerReply can handle any
        /// result type the same way.
        /// </summary>
        private delegate BesErrorID ManagerRequest(out object result, out DBErrorInfo err);

        /// <summary>
        /// Runs one manager request and answers it in args the way GetVerifyTimeout does: the
        /// result in UserData on success, the manager's error otherwise.
        /// </summary>
        private static SendDataPack ManagerReply(BaseEventArgs args, object manager, ProcID pID, bool paramGiven, ManagerRequest request)
        {
            // End is set first, so the reply is marked final whichever path below is taken.
            args.End = true;
            if (manager == null || !paramGiven)
            {
                args.IsSuccess = false;
                // When the manager and the parameter are both missing, the manager check wins and
                // the reply says ErrorInServer.
                args.ErrorErrID = (manager == null) ? DBErrorID.ErrorInServer : DBErrorID.InvalidParam;
                return new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, args);
            }
            try
            {
                object result;
                DBErrorInfo dbRes;
                // The request is only invoked after both checks pass. A delegate that throws is
                // caught below instead of escaping to ProcVideo.
                if (BesErrorUtl.IsSuccess(request(out result, out dbRes)))
                {
                    args.IsSuccess = true;
                    // The result is stored as a plain object; the client receives whatever type
                    // the delegate assigned to it.
                    args.UserData = result;
                }
                else
                {
                    // On failure the client gets the delegate's DBErrorInfo as it stands. Unlike
                    // ContentsGetPermission, nothing is written to the event log here.
                    args.Error = dbRes;
                    args.IsSuccess = false;
                }
            }
            catch (Exception e)
            {
                args.IsSuccess = false;
                args.ErrorErrID = DBErrorID.ErrorInServer;
                // Only the exception message is logged, to the error log; the client sees just
                // ErrorInServer.
                BesOutputLog.OutputError(e.Message);
            }
            return new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, args);
        }

        /// <summary>全動画一覧の取得</summary>
        protected void GetAllContents(ref IContentsManager vManager, ProcID pID, ref ContentsAllGetSearchParam param, out SendDataPack retPack)
        {
            // The ref parameters are copied into locals because C# does not let an anonymous
            // method use a ref parameter. The closure reads these copies.
            IContentsManager api = vManager;
            ContentsAllGetSearchParam p = param;
            retPack = ManagerReply(new ContentsEventArgs(pID), api, pID, p != null, delegate (out object result, out DBErrorInfo err)
            {
                ContentsAllGetSearchParamResult r;
                // The typed out value is moved into the untyped result, so a successful reply
                // carries a ContentsAllGetSearchParamResult in UserData.
                BesErrorID ret = api.GetAllContents(p, out r, out err);
                result = r;
                return ret;
            });
        }

        /// <summary>動画バックアップ情報取得</summary>
        protected void GetContentsDAInfo(ref IContentsManager vManager, ProcID pID, ref ContentsGetDAInfo param, ref ITcpCom com, out SendDataPack retPack)
        {
            IContentsManager api = vManager;
            ContentsGetDAInfo p = param;
            retPack = ManagerReply(new ContentsEventArgs(pID), api, pID, p != null, delegate (out object result, out DBErrorInfo err)
            {
                ContentsGetDAInfo r;
                // The result has the same type as the parameter, so the reply hands back a filled
                // ContentsGetDAInfo.
                BesErrorID ret = api.GetContentsDAInformation(p, out r, out err);
                result = r;
                return ret;
            });
        }

        /// <summary>マガジン装填依頼メールの送信</summary>
        protected void SendDAContentsMail(ref IContentsManager vManager, ProcID pID, ref ContentsSendMail param, ref ITcpCom com, out SendDataPack retPack)
        {
            IContentsManager api = vManager;
            ContentsSendMail p = param;
            retPack = ManagerReply(new ContentsEventArgs(pID), api, pID, p != null, delegate (out object result, out DBErrorInfo err)
            {
                // Sending the mail produces no data, so a successful reply has null UserData.
                result = null;
                // SendMagazineMail returns only a status code. A fresh DBErrorInfo meets the out
                // requirement, and on failure the client receives this empty error object rather
                // than details from the manager.
                err = new DBErrorInfo();
                return api.SendMagazineMail(p);
            });
        }

        /// <summary>一時ファイル削除</summary>
        protected void DeleteAzureTempFile(ref IContentsManager vManager, ProcID pID, ref ITcpCom com, out SendDataPack retPack)
        {
            IContentsManager api = vManager;
            // This request has no parameter, so paramGiven is passed as true and only a null
            // manager can fail the pre-check.
            retPack = ManagerReply(new ContentsEventArgs(pID), api, pID, true, delegate (out object result, out DBErrorInfo err)
            {
                result = null;
                // Both the status code and the error details come from the delete call itself.
                return api.AzureTempFileDelete(out err);
            });
        }

        /// <summary>エビデンスファイル（暫定格納対象）の検索</summary>
        protected void SearchContentsEvidenceRuleAttach(ref IContentsManager vManager, ProcID pID, ref ContentsEvidenceRuleAttach param, out SendDataPack retPack)
        {
            IContentsManager api = vManager;
            ContentsEvidenceRuleAttach p = param;
            retPack = ManagerReply(new ContentsEventArgs(pID), api, pID, p != null, delegate (out object result, out DBErrorInfo err)
            {
                ContentsEvidenceRuleAttachResult r;
                // On success, UserData holds the ContentsEvidenceRuleAttachResult that the manager
                // filled.
                BesErrorID ret = api.SearchEvidenceRuleAttach(p, out r, out err);
                result = r;
                return ret;
            });
        }

        /// <summary>事件紐付け用動画一覧取得</summary>
        protected void GetContentsForLinkCaseFile(ref IContentsManager vManager, ProcID pID, ref GetCaseFileLinkContentsParam param, out SendDataPack retPack)
        {
            IContentsManager api = vManager;
            GetCaseFileLinkContentsParam p = param;
            retPack = ManagerReply(new ContentsEventArgs(pID), api, pID, p != null, delegate (out object result, out DBErrorInfo err)
            {
                CaseFileLinkContents r;
                // The reply carries the CaseFileLinkContents result on success and the manager's
                // DBErrorInfo on failure.
                BesErrorID ret = api.GetContentsForLinkCaseFile(p, out r, out err);
                result = r;
                return ret;
            });
        }
    }
}
