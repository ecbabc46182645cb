/*
 * Serves case-file requests that arrive as packs over a TCP connection, and also holds a group-add
 * handler. ProcCaseFile unwraps the request and creates a case-file manager that carries an ID
 * built from the request's key and user. It then routes by process ID to an add, change, get,
 * search or delete handler and sends the reply pack that handler built. Each handler follows one
 * shape: mark the event args final, reject a missing manager or parameter, call one manager
 * method, log the outcome, turn any exception into ErrorInServer, and leave a reply pack in its
 * out parameter. The get handler also walks the drive chains of every linked content to find the
 * largest retention, which it writes into the returned detail info.
 */
using System;
using System.Collections.Generic;

using System.Runtime.Remoting;
using System.Runtime.CompilerServices;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.NETWORK;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using Lorvolin.PRIVATRA.ICV.BES.Local;


namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    /** 
	 * @brief Classes for BEC.
	 * 
	 * Primary responsibility: BEC向けに通信I/Fを提供する。
	 */
    internal partial class ServiceForBEC : BesDisposable, Lorvolin.PRIVATRA.ICV.BES.Extend.IServiceForBEC
    {
        /// <summary>
        /// 処理対象からの入力情報
        /// </summary>
        /// <summary>
        /// 最大保持年限
        /// </summary>

        #region グループ
        /// <summary>
        /// グループ追加
        /// </summary>
        /// <param name="gManager">グループ管理クラス</param>
        /// <param name="pID">処理Id</param>
        /// <param name="param">送信データ</param>
        /// <param name="retPack">応答データ</param>
        protected void AddGroup(ref IGroupManager gManager, ProcID pID, ref GroupSet param, out SendDataPack retPack)
        {
            // The args object is the reply payload. Every exit below wraps this same instance in a
            // pack tagged with pID, so the flags set on it are what the client reads.
            GroupEventArgs e = new GroupEventArgs(pID);
            // Gives err a value before the call; Add replaces it through its out parameter.
            DBErrorInfo err = new DBErrorInfo();

            // Set before any branch, so every reply from this method, success or failure, is
            // marked as the last one for the request.
            e.End = true;

            // A missing manager is reported as a server-side fault rather than a bad request, and
            // the method returns before any logging.
            if (gManager == null)
            {
                e.IsSuccess = false;
                e.ErrorErrID = DBErrorID.ErrorInServer;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, e);
                return;
            }

            // reqInfo is checked as well because its name is used in both log messages below; a
            // null in either field gives InvalidParam.
            if (param == null || param.reqInfo == null)
            {
                e.IsSuccess = false;
                e.ErrorErrID = DBErrorID.InvalidParam;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, e);
                return;
            }

            try
            {
                int msgID;
                // Add reports its status as an error code that BesErrorUtl.IsSuccess interprets.
                // On failure the manager's error info is copied whole into the reply; on success
                // the message ID it produced goes back as UserData.
                if (!ErrorID.BesErrorUtl.IsSuccess(gManager.Add(param, out msgID, out err)))
                {
                    e.Error = err;
                    e.IsSuccess = false;
                    BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(new string[]
						{
							BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotAddGroup", new object[]{param.reqInfo.name, err.errID}),
							err.err
						}), false);
                }
                else
                {
                    e.IsSuccess = true;
                    e.UserData = msgID;
                    BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CanAddGroup", new object[] { param.reqInfo.name }), true);
                }
            }
            catch (Exception ex)
            {
                // Exceptions do not leave this method. They become an ErrorInServer reply and are
                // logged to both the BEC event log and the error log, but the exception text is
                // not put into the reply.
                e.IsSuccess = false;
                e.ErrorErrID = DBErrorID.ErrorInServer;
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(new string[]
					{
						BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.Exception", new object[]{pID}),
						ex.Message
					}), false);

                BesOutputLog.OutputError(ex.Message);
            }

            // Reached after both the result branch and the catch, so the out parameter is assigned
            // on every path that does not return early.
            retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, e);
        }
        #endregion

        #region 文書ファイル
        /// <summary>
        /// 文書ファイル処理
        /// </summary>
        /// <param name="pack">入力データ</param>
        /// <param name="com">コネクション情報</param>
        /// <returns></returns>
        protected void ProcCaseFile(ref SendDataPack pack, ref ITcpCom com)
        {
            // A null pack or connection is the only case that throws at once without sending any
            // reply.
            if (pack == null || com == null)
            {
                // パラメータが不正です
                throw new Exception("Invalid param");
            }

            // Both casts sit outside the try, so a payload that is not a SendBECPack fails to the
            // caller and no reply is sent.
            SendBECPack data = (SendBECPack)pack.DataObject;
            ProcID pID = (ProcID)pack.PackID;

            // One manager is created per request and disposed in the finally below. Its
            // ProcessUserID puts ProcKey in the high 32 bits and ProcUser in the low 32. For
            // example, ProcKey 2 and ProcUser 7 give (2 << 32) | 7 = 8589934599. The uint cast
            // lets a ProcUser of -1 fill only the low bits with 0xFFFFFFFF instead of
            // sign-extending over the key.
            var cManager = CreateBaseInstance.CreateCaseFileManager(true);

            // Starts null so the check after the switch can tell whether a reply exists. Every
            // branch of the switch assigns it.
            SendDataPack retPack = null;
            //ProcessUseridを設定（保存処理にて使用するため）
            cManager.ProcessUserID = (((long)data.ProcKey << 32) | ((uint)data.ProcUser));

            CaseFileEventArgs e = null;

            try
            {
                // Each case casts DataObject to the parameter type for its process ID. A
                // mismatched type throws InvalidCastException, which the catch turns into an
                // ErrorInServer reply.
                switch (pID)
                {
                    case ProcID.CaseFileAdd:
                        CaseFileSet addSet = (CaseFileSet)data.DataObject;
                        AddCaseFile(ref cManager, pID, ref addSet, out retPack);
                        break;

                    case ProcID.CaseFileChangeInfo:
                        CaseFileChangeInfo changeParam = (CaseFileChangeInfo)data.DataObject;
                        ChangeCaseFile(ref cManager, pID, ref changeParam, out retPack);
                        break;

                    case ProcID.CaseFileGetInformation:
                        CaseFileGetInformation getParam = (CaseFileGetInformation)data.DataObject;
                        GetCaseFile(ref cManager, pID, ref getParam, out retPack);
                        break;

                    case ProcID.CaseFileSearch:
                        CaseFileSearchParam param = (CaseFileSearchParam)data.DataObject;
                        SearchCaseFile(ref cManager, pID, ref param, out retPack);
                        break;

                    case ProcID.CaseFileDel:
                        CaseFileDel delParam = (CaseFileDel)data.DataObject;
                        DelCaseFile(ref cManager, pID, ref delParam, out retPack);
                        break;

                    // A process ID with no handler here gets a Nosupport reply rather than an
                    // exception.
                    default:
                        e = new CaseFileEventArgs(pID);
                        e.End = true;
                        e.ErrorErrID = DBErrorID.Nosupport;
                        e.IsSuccess = false;
                        retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, e);
                        break;
                }

                // SendResult signals success with 0. Any other value is turned into an exception,
                // so the catch below then tries to send an error reply in its place.
                if (retPack != null)
                {
                    // 応答データを送信する
                    if (SendResult(ref com, ref retPack) != 0)
                    {
                        // 応答データ送信に失敗しました
                        throw new Exception("Error to send result");
                    }
                }
            }
            catch (Exception ex)
            {
                // The handlers catch their own exceptions, so this block is reached mainly from a
                // failed cast or a failed send. Unlike the handlers' replies, this one also
                // carries the exception message in ErrorErr.
                e = new CaseFileEventArgs(pID);
                e.End = true;
                e.ErrorErrID = DBErrorID.ErrorInServer;
                e.ErrorErr = ex.Message;
                e.IsSuccess = false;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, e);
                // If this error reply cannot be sent either, that send exception leaves the
                // method. Otherwise a new plain Exception carrying only the original message is
                // thrown, so the caller learns of the failure even though the client got a reply.
                if (retPack != null)
                {
                    // 応答データを送信する
                    if (SendResult(ref com, ref retPack) != 0)
                    {
                        // 応答データ送信に失敗しました
                        throw new Exception("Error to send result");
                    }
                }

                // 自スレッド上で発生した例外の処理をここで実施する
                throw new Exception(ex.Message);
            }
            finally
            {
                // Runs after a normal finish or any throw above, so the per-request manager is
                // released once for each call that got past its creation.
                cManager.Dispose();
                cManager = null;
            }
        }

        /// <summary>
        /// Deletes one case file and replies with only the status; UserData is not set. Only param
        /// itself is null-checked, because caseFileID, the one field used, is read straight from
        /// it.
        /// </summary>
        protected void DelCaseFile(ref ICaseFileManager cManager, ProcID pID, ref CaseFileDel param, out SendDataPack retPack)
        {
            CaseFileEventArgs e = new CaseFileEventArgs(pID);
            DBErrorInfo err = new DBErrorInfo();

            e.End = true;

            // Same early-exit rules as the other handlers: no manager gives ErrorInServer, no
            // parameter gives InvalidParam.
            if (cManager == null)
            {
                e.IsSuccess = false;
                e.ErrorErrID = DBErrorID.ErrorInServer;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, e);
                return;
            }

            if (param == null)
            {
                e.IsSuccess = false;
                e.ErrorErrID = DBErrorID.InvalidParam;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, e);
                return;
            }

            try
            {
                // Success is logged with the case file ID. Failure copies the manager's error info
                // into the reply and logs its code and text.
                if (ErrorID.BesErrorUtl.IsSuccess(cManager.Del(param, out err)))
                {
                    e.IsSuccess = true;

                    BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CanDeleteCaseFile", new object[] { param.caseFileID }), true);
                }
                else
                {
                    e.Error = err;
                    e.IsSuccess = false;

                    BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(new string[]
						{
							BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotDeleteCaseFile", new object[]{param.caseFileID, err.errID}),
							err.err
						}), false);

                }
            }
            catch (Exception ex)
            {
                e.IsSuccess = false;
                e.ErrorErrID = DBErrorID.ErrorInServer;
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(new string[]
					{
						BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.Exception", new object[]{pID}),
						ex.Message
					}), false);

                BesOutputLog.OutputError(ex.Message);
            }

            retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, e);
        }

        /// <summary>
        /// 文書ファイル追加
        /// </summary>
        /// <param name="cManager">文書管理クラス</param>
        /// <param name="pID">処理Id</param>
        /// <param name="param">送信データ</param>
        /// <param name="retPack">応答データ</param>
        protected void AddCaseFile(ref ICaseFileManager cManager, ProcID pID, ref CaseFileSet param, out SendDataPack retPack)
        {
            // Same flow as AddGroup but against the case-file manager; reqInfo.number identifies
            // the file in both log lines.
            CaseFileEventArgs e = new CaseFileEventArgs(pID);
            DBErrorInfo err = new DBErrorInfo();

            e.End = true;

            if (cManager == null)
            {
                e.IsSuccess = false;
                e.ErrorErrID = DBErrorID.ErrorInServer;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, e);
                return;
            }

            if (param == null || param.reqInfo == null)
            {
                e.IsSuccess = false;
                e.ErrorErrID = DBErrorID.InvalidParam;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, e);
                return;
            }

            // Starts at 0 and is then filled through Add's out parameter. On success that value
            // goes back to the client as UserData.
            int msgID = 0;
            try
            {
                if (ErrorID.BesErrorUtl.IsSuccess(cManager.Add(param, out msgID, out err)))
                {
                    e.IsSuccess = true;
                    e.UserData = msgID;

                    BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CanAddCaseFile", new object[] { param.reqInfo.number }), true);
                }
                else
                {
                    e.Error = err;
                    e.IsSuccess = false;
                    BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(new string[]
						{
							BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotAddCaseFile", new object[]{param.reqInfo.number, err.errID}),
							err.err
						}), false);
                }
            }
            catch (Exception ex)
            {
                e.IsSuccess = false;
                e.ErrorErrID = DBErrorID.ErrorInServer;
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(new string[]
					{
						BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.Exception", new object[]{pID}),
						ex.Message
					}), false);

                BesOutputLog.OutputError(ex.Message);
            }

            retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, e);
        }

        /// <summary>
        /// 文書ファイル更新
        /// </summary>
        /// <param name="cManager">文書管理クラス</param>
        /// <param name="pID">処理Id</param>
        /// <param name="param">送信データ</param>
        /// <param name="retPack">応答データ</param>
        protected void ChangeCaseFile(ref ICaseFileManager cManager, ProcID pID, ref CaseFileChangeInfo param, out SendDataPack retPack)
        {
            CaseFileEventArgs e = new CaseFileEventArgs(pID);
            DBErrorInfo err = new DBErrorInfo();

            e.End = true;

            if (cManager == null)
            {
                e.IsSuccess = false;
                e.ErrorErrID = DBErrorID.ErrorInServer;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, e);
                return;
            }

            if (param == null || param.reqInfo == null)
            {
                e.IsSuccess = false;
                e.ErrorErrID = DBErrorID.InvalidParam;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, e);
                return;
            }

            try
            {
                // ChangeInfo returns no data, so a success reply carries only the flag.
                // reqInfo.caseFileID keys both log lines, which is why reqInfo must be non-null.
                if (ErrorID.BesErrorUtl.IsSuccess(cManager.ChangeInfo(param, out err)))
                {
                    e.IsSuccess = true;

                    BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CanChangeCaseFile", new object[] { param.reqInfo.caseFileID }), true);
                }
                else
                {
                    e.Error = err;
                    e.IsSuccess = false;
                    BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(new string[]
						{
							BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotChangeCaseFile", new object[]{param.reqInfo.caseFileID, err.errID}),
							err.err
						}), false);
                }
            }
            catch (Exception ex)
            {
                e.IsSuccess = false;
                e.ErrorErrID = DBErrorID.ErrorInServer;
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(new string[]
					{
						BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.Exception", new object[]{pID}),
						ex.Message
					}), false);

                BesOutputLog.OutputError(ex.Message);
            }

            retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, e);
        }

        /// <summary>
        /// 文書情報取得
        /// </summary>
        /// <param name="cManager">ケースファイル管理クラス</param>
        /// <param name="pID">処理ID</param>
        /// <param name="param">文書情報取得パラメータ</param>
        /// <param name="retPack">返却パック</param>
        protected void GetCaseFile(ref ICaseFileManager cManager, ProcID pID,
                                                          ref CaseFileGetInformation param, out SendDataPack retPack)
        {
            CaseFileEventArgs e = new CaseFileEventArgs(pID);
            DBErrorInfo err = new DBErrorInfo();

            e.End = true;

            if (cManager == null)
            {
                e.IsSuccess = false;
                e.ErrorErrID = DBErrorID.ErrorInServer;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, e);
                return;
            }

            // Only param is checked. Its sysID and caseFileID are reused below to query the linked
            // contents.
            if (param == null)
            {
                e.IsSuccess = false;
                e.ErrorErrID = DBErrorID.InvalidParam;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, e);
                return;
            }

            // Declared outside the try so the finally can dispose it on every path, including the
            // early returns inside the try. It stays null when the case-file lookup fails, and the
            // finally then skips it.
            ContentsManager cManager2 = null;
            try
            {
                CaseFileDetailInfo getInfo;
                // The case file's details are read first. The retention work runs only when this
                // lookup succeeds, and its result is written into getInfo before getInfo is
                // returned as UserData.
                if (ErrorID.BesErrorUtl.IsSuccess(cManager.GetCaseFileInformation(param, out getInfo, out err)))
                {
                    //保存期限を取得し、返却情報に格納

                    //1.ケースに関連づけられている証拠情報を取得
                    cManager2 = new ContentsManager(true);
                    GetCaseFileLinkContentsParam pa = new GetCaseFileLinkContentsParam();
                    CaseFileLinkContents caseFileLinkContents;
                    pa.sysID = param.sysID;
                    pa.caseFileID = param.caseFileID;

                    // If the linked contents cannot be listed, the request ends with that error
                    // and getInfo is not returned. The return inside the try still runs the
                    // finally.
                    if (!ErrorID.BesErrorUtl.IsSuccess(cManager2.GetContentsForLinkCaseFile(pa, out caseFileLinkContents, out err)))
                    {
                        e.Error = err;
                        e.IsSuccess = false;
                        BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(new string[]
                            {
                                BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotGetCaseFile", new object[]{param.caseFileID, err.errID}),
                                err.err
                            }), false);

                        retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, e);
                        return;
                    }

                    //2.証拠取得＋ドライブ情報取得＋保存期限算出
                    int tempMax = 0;

                    // tempMax holds the largest chain total seen across all linked contents. When
                    // the link list is empty it stays 0.
                    for (int i = 0; i < caseFileLinkContents.info.Count; i++)
                    {
                        // A content is loaded only when its ID differs from the entry just before
                        // it, so repeats are skipped only when they are adjacent. For example, IDs
                        // 4, 4, 9 load 4 and 9, but 4, 9, 4 load 4 twice.
                        if (i == 0 || caseFileLinkContents.info[i].eContentsID != caseFileLinkContents.info[i - 1].eContentsID)
                        {
                            ContentsDetailInfo getInfoEvidence;
                            ContentsGetInfomation clsInfo = new ContentsGetInfomation();
                            clsInfo.sysID = param.sysID;
                            clsInfo.entityID = caseFileLinkContents.info[i].eContentsID;
                            // Loading with Evidence makes the returned detail include the evidence
                            // list whose drives are walked below.
                            clsInfo.load = ContentsInfoLoad.Evidence;
                            // A failure on any one content aborts the whole request and discards
                            // the maximum gathered so far.
                            if (!ErrorID.BesErrorUtl.IsSuccess(cManager2.GetContentsInformation(clsInfo, out getInfoEvidence, out err)))
                            {
                                e.Error = err;
                                e.IsSuccess = false;
                                BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(new string[]
                                    {
                                        BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotGetCaseFile", new object[]{param.caseFileID, err.errID}),
                                        err.err
                                    }), false);

                                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, e);
                                return;
                            }

                            // Every drive of every evidence entry starts its own walk with a sum
                            // of 0 and a fresh visited list. Chains are measured independently and
                            // only the largest total is kept.
                            foreach (var maxRe in getInfoEvidence.evidence)
                            {
                                // Holds each drive's total by position j, but only the running
                                // maximum is used after the loop.
                                int[] totalRetention = new int[maxRe.drives.Count];
                                int j = 0;
                                foreach (var drive in maxRe.drives)
                                {
                                    List<int> tempIDs = new List<int>();
                                    // Example: a drive with retention 3 whose next drive has
                                    // retention 5 and no successor gives 8. If either drive is
                                    // unlimited, the result is RETENTION_MAX.
                                    totalRetention[j] = getTotalRetention(drive, 0, tempIDs, false); // driveに設定された保持期限算出(再帰呼出)

                                    if (tempMax < totalRetention[j])
                                    {
                                        tempMax = totalRetention[j]; // 複数証拠獲得した場合、保持期限最大値が証拠保持年限とする
                                    }

                                    j++;
                                }
                            }
                        }     
                    }
                    //3.ケースファイルの保存年限を返却情報に詰める
                    if (tempMax == RETENTION_MAX)
                    {
                        // ドライブ情報ごとにDandling Referenceなど期間設定不可の可能性がある場合(連結が切れていたり、削除されていた場合)、期限 = 0 をSETする
                        // 保存期限には65535yまでしか格納できないので、それ以上については画面や帳票NotApplicableと記載してください
                        tempMax = 0;
                    }

                    // When the largest total equals RETENTION_MAX, as it does when the longest
                    // chain is unlimited or loops, it has just been mapped to 0. A case file with
                    // no linked contents also reports 0.
                    getInfo.retention = tempMax;
                    e.IsSuccess = true;
                    e.UserData = getInfo;
                }
                else
                {
                    // The case-file lookup itself failed, so no retention is computed and the
                    // manager's error goes back to the client.
                    e.Error = err;
                    e.IsSuccess = false;
                    BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(new string[]
						{
							BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotGetCaseFile", new object[]{param.caseFileID, err.errID}),
							err.err
						}), false);
                }
            }
            catch (Exception ex)
            {
                // An exception anywhere in the lookup or the walk gives ErrorInServer without
                // returning any partial detail info.
                e.IsSuccess = false;
                e.ErrorErrID = DBErrorID.ErrorInServer;
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(new string[]
					{
						BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.Exception", new object[]{pID}),
						ex.Message
					}), false);

                BesOutputLog.OutputError(ex.Message);
            }
            finally
            {
                // Disposes the contents manager only when it was created, that is, only after the
                // case-file lookup succeeded.
                if (cManager2 != null)
                {
                    cManager2.Dispose();
                }
            }

            retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, e);
        }

        /// <summary>
        /// Walks a drive chain recursively. It adds each drive's retention to totalRetention and
        /// records each driveID in IDs, which is shared across the walk. The walk ends at a null
        /// next drive, a next drive named "(Deleted)", an unlimited drive, or a drive reached
        /// again; the last two set the result to RETENTION_MAX. Example: A(3) → B(5) → A. A gives
        /// 3, B brings the sum to 8, then A is found in IDs, so the call for A returns
        /// RETENTION_MAX.
        /// </summary>
        private int getTotalRetention(EvidenceRuleDetailInfo.EvidenceRuleDrive drive, int totalRetention, List<int> IDs, bool LastCheck)
        {
            // Recorded before the next drive is checked, so the starting drive already counts as
            // visited. A drive revisited with LastCheck true is added again, which does not change
            // later lookups.
            IDs.Add(drive.driveID);

            // 無期限またはループであれば最大値、そうでなければドライブ情報の保持期限を加算、最初はcurrentDrive retention = 0
            // 最初、ループを考慮してLastCheckがfalseであるが、初回はCheckが必要なため(getTotalRetention_RoopCheckで判定)
            // それ以後はLastCheckがその判定をして代入してくる
            if ((drive.unlimited) | (LastCheck))
            {
                // An unlimited drive, or one reached by closing a loop, replaces the sum built so
                // far with RETENTION_MAX. No later drive is added to it, because the recursion
                // below stops at an unlimited drive or once LastCheck is true.
                totalRetention = RETENTION_MAX;
            }
            else
            {
                totalRetention += drive.retention;
            }
           
            // ループでなく、かつ削除されていない次ドライブがある場合、再帰呼出
            if ((drive.nextDrive != null) && (drive.nextDrive.name != "(Deleted)") && (!LastCheck) && (!drive.unlimited))
            {
                // ループになるかどうかチェック
                LastCheck = getTotalRetention_RoopCheck(IDs, drive.nextDriveID);
                // ループになるならbool = true、ループにならないなら、bool = false
                totalRetention = getTotalRetention(drive.nextDrive, totalRetention, IDs, LastCheck);
            }

            // Each level assigns the recursive result to totalRetention before returning, so the
            // value from the deepest call reaches the caller unchanged.
            return totalRetention;
        }

        /// <summary>
        /// Linear search of the visited IDs. It returns true when newDrID was already walked, which
        /// is what marks a loop; each step of a chain scans the whole list once.
        /// </summary>
        private bool getTotalRetention_RoopCheck(List<int> IDs, int newDrID)
        {
            foreach (var id in IDs)
            {
                if (id == newDrID)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 文書ファイル検索
        /// </summary>
        /// <param name="cManager">文書管理クラス</param>
        /// <param name="pID">処理Id</param>
        /// <param name="param">送信データ</param>
        /// <param name="retPack">応答データ</param>
        protected void SearchCaseFile(ref ICaseFileManager cManager, ProcID pID, ref Base.CaseFileSearchParam param, out SendDataPack retPack)
        {
            CaseFileEventArgs e = new CaseFileEventArgs(pID);
            DBErrorInfo err = new DBErrorInfo();

            e.End = true;

            if (cManager == null)
            {
                e.IsSuccess = false;
                e.ErrorErrID = DBErrorID.ErrorInServer;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, e);
                return;
            }

            if (param == null)
            {
                e.IsSuccess = false;
                e.ErrorErrID = DBErrorID.InvalidParam;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, e);
                return;
            }

            try
            {
                CaseFileSearchResult result;
                // The search result is returned unchanged as UserData. Success is not logged, and
                // the failure log carries only the error code because a search has no single ID to
                // name.
                if (ErrorID.BesErrorUtl.IsSuccess(cManager.SearchList(param, out result, out err)))
                {
                    e.IsSuccess = true;
                    e.UserData = result;
                }
                else
                {
                    e.Error = err;
                    e.IsSuccess = false;
                    BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(new string[]
						{
							BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotSearchCaseFile", new object[]{err.errID}),
							err.err
						}), false);
                }
            }
            catch (Exception ex)
            {
                // As in the other handlers, an exception becomes an ErrorInServer reply with no
                // result data and is logged twice.
                e.IsSuccess = false;
                e.ErrorErrID = DBErrorID.ErrorInServer;
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(new string[]
					{
						BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.Exception", new object[]{pID}),
						ex.Message
					}), false);

                BesOutputLog.OutputError(ex.Message);
            }

            retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, e);
        }
        #endregion
    }
}
