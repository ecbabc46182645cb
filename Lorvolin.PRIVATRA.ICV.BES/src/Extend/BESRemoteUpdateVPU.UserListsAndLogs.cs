/*
 * Fetches the officer list and the permission list from the server, applies them to the connected
 * VPU, sends the VPU's service logs back to the server, and picks the file-offload route for the
 * VPU generation. Each list method moves the shared evstat status to a working state and asks
 * VersionUpdate for an archive and checksum. It unpacks the archive into a unique temp folder,
 * passes the matching file to a version-specific transfer helper, and reports the outcome through
 * CompleteVersionUpdate. The checksum of the last applied list is kept in vpuUsrList or
 * vpuUsrPermissionList. UpdateUserList, UpdateUserPermissionList and UploadLogs reset evstat to
 * PreUpdating in a finally block and delete any temp folder they made. UploadFiles runs a
 * version-specific pre-step and goes on to _uploadFiles_Main, with the same OffloadCtrlManager,
 * only when that pre-step reports files to update.
 */
using System;
using System.Text;
using System.IO;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.NETWORK;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using Lorvolin.PRIVATRA.ICV.COMMON;
using Lorvolin.PRIVATRA.ICV.Utility;
using Lorvolin.PRIVATRA.ICV.OFFLOAD;
using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    /// <summary>
    /// リモートアップデートの実体クラス(VPU)
    /// </summary>
    internal partial class BESRemoteUpdateVPU : BESRemoteUpdateBase
    {
        /// <summary>
        /// ファイル転送からアップデートを行うクラス
        /// </summary>
        private partial class VPUUploadUpdateProcess : IUploadUpdateProcess
        {
            #region ■逆接続

            /// <summary>
            /// ユーザーリストの取得
            /// </summary>
            /// <param name="feobj">FEの使用を宣言</param>
            /// <returns></returns>
            private bool UpdateUserList(FEObject feobj)
            {
                // The status change acts as a gate. If evstat refuses the move to
                // UserListUpdating, nothing is fetched and false is returned before the try, so
                // the finally reset to PreUpdating does not run.
                if (!evstat.SetStatus(EventStatus.UpStatus.UserListUpdating))
                {
                    return false;
                }

                ResultCode ret = ResultCode.FailedRegisterOfficerList;

                // VersionUpdate fills listFilePath and checkSum. Both completion notices below
                // reuse them, so the server gets back the same archive path and checksum it
                // supplied.
                string listFilePath = null;
                string checkSum = null;
                try
                {
                    // 自身のハードウエア情報を更新
                    if (evstat.IsUpdateOfficerInfo)
                    {
                        // Refreshes the hardware information that is then passed into the
                        // VersionUpdate arguments. A failure is only logged, and the list update
                        // still goes on.
                        if (!BesErrorUtl.IsSuccess(feobj.UpdateHardwareInfo(null, null)))
                        {
                            BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception", ipaddress, macaddress, evstat.GetStatus()),
                                                                                      "Cannot update officer information."), false);
                        }
                    }

                    // バージョンアップデートして帰ってきた
                    if (VersionUpdate(new UploadUpdateArgsOfUserListForServer(feobj.HardwareInformation, null), out listFilePath, out checkSum))
                    {
                        // Reached only when VersionUpdate returns true. When it returns false, no
                        // temp folder is made, nothing is sent, and the method returns true.
                        string path = null;

                        // Any failure from unpacking, transfer or notices is logged here with its
                        // message. It is then rethrown to the outer catch, which records
                        // CannotUpdateUserList and returns false, while the finally below removes
                        // the temp folder.
                        try
                        {
                            // ユーザーリストユーザリスト一時フォルダ取得
                            path = TempManager.GetUniqTempFolder(Path.Combine(TempManager.GetTempPath(), "BES\\Up"));
                            // 受け取ったユーザーリストを一時フォルダに解凍する
                            MGZip.Decompress(listFilePath, path);
                            // ファイルチェック
                            string[] listfile;
                            // The VPU generation decides both the file name looked for and the
                            // transfer command used. VPU_Ver40 expects wofficerFE.txt, and any
                            // other value expects wofficer.txt.
                            VpuType vpuVersion = feobj.VPUControl.GetVpuVersion();
                            if (VpuType.VPU_Ver40 == vpuVersion)
                            {
                                listfile = Directory.GetFiles(path, "wofficerFE.txt");
                            }
                            else
                            {
                                listfile = Directory.GetFiles(path, "wofficer.txt");
                            }

                            // When the archive has no matching file, no transfer or completion
                            // notice happens and vpuUsrList is left unchanged, yet the method
                            // still returns true.
                            if (listfile != null && listfile.Length > 0)
                            {
                                // Skips the transfer when the checksum equals the one last
                                // applied. For example, if an earlier run stored "A" in vpuUsrList
                                // and the server again returns "A", only the NOSHORTVERSION log is
                                // written, but the refresh and completion notice below still run.
                                if (vpuUsrList != checkSum)
                                {
                                    // ユーザーリストユーザリスト転送を行う
                                    if (!uploadUserListVPU(feobj, out ret, listfile, vpuVersion))
                                    {
                                        // アップデート終了通知
                                        UploadUpdateArgsOfUserListForServer arg = new UploadUpdateArgsOfUserListForServer(feobj.HardwareInformation, listFilePath, checkSum, ULErrorID.UPDATDBFALSE);
                                        // The server is told of the failure with UPDATDBFALSE
                                        // before the throw, so the outer catch does not notify it
                                        // again.
                                        CompleteVersionUpdate(arg);
                                        // The empty-message exception only steers control through
                                        // the inner catch, which logs it and rethrows, to the
                                        // outer catch, which returns false. vpuUsrList is not
                                        // updated on this path.
                                        throw new Exception("");
                                    }
                                    // アップリーグに対してバージョン情報を更新
                                    LogForUpdateRecorder.OutputEventLog((int)(EventLogId.UpdateProcess), BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CanUpdateUserList", ipaddress, macaddress, evstat.GetStatus()), true);
                                }
                                else
                                {
                                    // Same checksum as last time: the entry carries NOSHORTVERSION
                                    // and nothing is sent to the VPU.
                                    BERemote.OutputUpdateLog(ICVResource.GetString("<RES>BERemoteClass_MngDB.UpdateUpload.UserList"),
                                      feobj.HardwareInformation, null, null, ULErrorID.NOSHORTVERSION, true, false);
                                }

                                // 自身のハードウエア情報を更新
                                if (evstat.IsUpdateOfficerInfo)
                                {
                                    // Hardware information is refreshed again after the transfer,
                                    // so the completion arguments built next carry the VPU's state
                                    // after the new list.
                                    if (!BesErrorUtl.IsSuccess(feobj.UpdateHardwareInfo(null, null)))
                                    {
                                        BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception", ipaddress, macaddress, evstat.GetStatus()),
                                                                                                  "Cannot update officer information."), false);
                                    }
                                }

                                // 終了通知
                                UploadUpdateArgsOfUserListForServer completeArg = new UploadUpdateArgsOfUserListForServer(feobj.HardwareInformation, listFilePath, checkSum, ULErrorID.NONE);
                                // Completion is reported with ULErrorID.NONE on both the
                                // transferred and the skipped path. Only after this call is the
                                // checksum stored in vpuUsrList.
                                CompleteVersionUpdate(completeArg);
                                // 正常終了
                                vpuUsrList = checkSum;
                            }
                        }
                        catch (Exception ex)
                        {
                            BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception", ipaddress, macaddress, evstat.GetStatus()),
                                                                                     ex.Message), false);
                            throw;
                        }
                        finally
                        {
                            // Runs on success and on failure. path is still null if
                            // GetUniqTempFolder itself threw.
                            DirFileUtil.DeleteDirectory(path);
                        }
                    }
                    return true;
                }
                catch
                {
                    if (ret == ResultCode.Success)
                    {
                        ret = ResultCode.FailedRegisterOfficerList;
                    }
                    // Exceptions from the first hardware refresh or from VersionUpdate arrive here
                    // directly, without the inner catch's message log. This entry only records the
                    // failure with the address pair and current status.
                    LogForUpdateRecorder.OutputEventLog((int)(EventLogId.UpdateProcess), BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CannotUpdateUserList", ipaddress, macaddress, evstat.GetStatus()), false);
                    return false;
                }
                finally
                {
                    // Once the try has been entered, the status always goes back to PreUpdating,
                    // whatever the outcome, so the next step can set its own status.
                    evstat.SetStatus(EventStatus.UpStatus.PreUpdating);
                }
            }
            /// <summary>
            /// ユーザーリストをVPUへ転送
            /// </summary>
            /// <param name="feobj">FEの使用を宣言</param>
            /// <param name="ret">FEの実行結果</param>
            /// <param name="list">ユーザーリストのパス</param>
            /// <returns></returns>
            private bool uploadUserListVPU(FEObject feobj, out ResultCode ret, string[] list, VpuType vpuversion)
            {
                // VPU_Ver40 takes the list in one call that registers it as FileType.WOFFICER for
                // all applications. Other versions need the file sent first and then loaded.
                if (VpuType.VPU_Ver40 == vpuversion)
                {
                    // Only list[0] is used. The caller reaches here only when the array holds at
                    // least one entry.
                    ret = feobj.VPUControl.GetConfigInterface().SetListFileNoEncodeForAES(list[0], AppliName.ALL_APPLI, FileType.WOFFICER, true);
                    if (ret != ResultCode.Success)
                    {
                        return false;
                    }
                }
                else
                {
                    // Two steps for other versions: the file is sent, and only if that returns
                    // Success is LoadOfficerList asked to load it.
                    ret = feobj.VPUControl.GetConfigInterface().SendFileToVpu(list[0], null);
                    if (ret != ResultCode.Success)
                    {
                        return false;
                    }

                    ret = feobj.VPUControl.GetConfigInterface().LoadOfficerList(true, true);
                }

                // On the Ver40 path ret is already Success at this point, so this check matters
                // for LoadOfficerList, whose ALREADY_REGISTERED result is counted as success.
                if (ret != ResultCode.Success && ret != ResultCode.ALREADY_REGISTERED)
                {
                    return false;
                }
                return true;
            }
            /// <summary>
            /// ユーザーリストをVPUへ転送
            /// </summary>
            /// <param name="feobj">FEの使用を宣言</param>
            /// <param name="ret">FEの実行結果</param>
            /// <param name="list">ユーザーリストのパス</param>
            /// <returns></returns>
            private bool uploadUserPermissionListVPU(FEObject feobj, out ResultCode ret, string[] list, VpuType vpuversion)
            {
                // ret starts as Success, so it holds a value on every return, including the branch
                // for other versions.
                ret = ResultCode.Success;
                // Only VPU_Ver40 exactly is handled here. The list is registered as
                // FileType.PERMISSION for all applications.
                if (VpuType.VPU_Ver40 == vpuversion)
                {
                    ret = feobj.VPUControl.GetConfigInterface().SetListFileNoEncodeForAES(list[0], AppliName.ALL_APPLI, FileType.PERMISSION, true);
                    if (ret != ResultCode.Success)
                    {
                        return false;
                    }
                }
                else
                {
                    // Any other version returns false with ret still Success.
                    return false;
                }

                if (ret != ResultCode.Success && ret != ResultCode.ALREADY_REGISTERED)
                {
                    return false;
                }
                return true;
            }

            /// <summary>
            /// ログを取得し、サーバへ送信する。
            /// </summary>
            /// <param name="feobj">FEの使用を宣言</param>
            /// <returns></returns>
            private bool UploadLogs(FEObject feobj)
            {
                // UploadLogStart returning false means no log upload is due. That counts as
                // success, and the status is not touched.
                if (!evstat.UploadLogStart())
                    return true;

                // Returns before the try, so neither the folder delete nor the status reset in the
                // finally runs when the status change is refused.
                if (!evstat.SetStatus(EventStatus.UpStatus.LogListUploading))
                    return false;

                ResultCode ret = ResultCode.FailedGetServiceLog;
                string sPath = null;

                try
                {
                    // The VPU's service logs go into a fresh unique folder under the BES\Up temp
                    // path, which the finally below deletes.
                    sPath = TempManager.GetUniqTempFolder(Path.Combine(TempManager.GetTempPath(), "BES\\Up"));

                    string sLogArcFile;
                    // The VPU saves its service logs into sPath. The files are then picked up by
                    // listing that folder.
                    ret = feobj.VPUControl.GetConfigInterface().SaveServiceLog(sPath, out sLogArcFile);
                    if (ret != ResultCode.Success)
                    {
                        // The message takes the numeric result code first, then the address pair
                        // and the status. The finally still deletes the folder and resets the
                        // status.
                        LogForUpdateRecorder.OutputEventLog((int)(EventLogId.UpdateProcess), BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CannotDownloadLog", ((int)ret).ToString(), ipaddress, macaddress, evstat.GetStatus()), false);
                        return false;
                    }

                    // Failures in this block, whether from listing, registering or sending, end in
                    // the empty catch below, so the method still returns true. Only a failed
                    // SaveServiceLog or an exception before this block gives false.
                    try
                    {
                        string[] FilePath = Directory.GetFiles(sPath); ;
                        if (null != FilePath)
                        {
                            // FileSize runs parallel to FilePath. FileSize[i] holds the byte
                            // length of FilePath[i], read before any file is moved, and is later
                            // sent in the matching RegisterFile call.
                            long[] FileSize = new long[FilePath.Length];
                            for (int idx = 0; idx < FilePath.Length; idx++)
                            {
                                FileInfo info = new FileInfo(FilePath[idx]);
                                FileSize[idx] = info.Length;
                            }

                            // 自身のハードウエア情報を更新
                            if (evstat.IsUpdateOfficerInfo)
                            {
                                // Refreshed before UpdateDataInfo is built, so the object receives
                                // the current hardware information. A failure is only logged.
                                if (!BesErrorUtl.IsSuccess(feobj.UpdateHardwareInfo(null, null)))
                                {
                                    BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception", ipaddress, macaddress, evstat.GetStatus()),
                                                                                              "Cannot update officer information."), false);
                                }
                            }

                            // ODIF carries the hardware information, the file paths and sizes,
                            // source FEBASE and the shared uploadhandler. Its calls run in this
                            // order: RegisterFileList, then for each file RequestFile,
                            // RegisterFile and IndexInc, then CompleteProc.
                            UpdateDataInfo ODIF = new UpdateDataInfo(null, feobj.HardwareInformation, FilePath, FileSize, AddtoLibSrc.FEBASE, uploadhandler);
                            // A failed list registration throws before any file is moved. It is
                            // outside the inner try, so StopRegisterFileList is not called for it,
                            // and the empty catch absorbs it.
                            if (!ULErrorUtl.IsSuccess(ODIF.RegisterFileList(new UploadUpdateArgsOfLogListForServer())))
                            {
                                throw new Exception("");
                            }

                            try
                            {
                                System.Exception ex = null;
                                string path=string.Empty;
                                // Each pass handles one file: request it, move it under
                                // ODIF.savepath, register it with its size, then advance ODIF's
                                // index so it stays in step with idx.
                                for (int idx = 0; idx < FilePath.Length; idx++)
                                {
                                    if (!ULErrorUtl.IsSuccess(ODIF.RequestFile(new UploadUpdateArgsOfLogListForServer())))
                                    {
                                        throw new Exception("");
                                    }
                                    // The destination keeps the original file name and uses
                                    // ODIF.savepath as read after RequestFile for this file.
                                    path = Path.Combine(ODIF.savepath, Path.GetFileName(FilePath[idx]));
                                    // A failed move is only logged with the returned exception's
                                    // message. The file is still registered with its size.
                                    if (!DirFileUtil.RenameDuplicateFile(FilePath[idx], path, 1, out ex))
                                    {
                                        BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESRemoteUpdateVPU.DirectConnectWithVPU.Exception", ipaddress, macaddress, evstat.GetStatus()),
                                            ex.Message), false);
                                    }
                                    if (!ULErrorUtl.IsSuccess(ODIF.RegisterFile(new UploadUpdateArgsOfLogListForServer(), FileSize[idx], ULErrorID.NONE)))
                                    {
                                        throw new Exception("");
                                    }
                                    ODIF.IndexInc();
                                }

                                // Closes the upload after every file is registered. With zero
                                // files the loop does nothing and only RegisterFileList and
                                // CompleteProc run.
                                if (!ULErrorUtl.IsSuccess(ODIF.CompleteProc(new UploadUpdateArgsOfLogListForServer())))
                                {
                                    throw new Exception("");
                                }
                            }
                            catch (Exception ex)
                            {
                                // Any failure after RegisterFileList is logged, the registration
                                // is cancelled with StopRegisterFileList, and a new exception
                                // leaves the block.
                                BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception", ipaddress, macaddress, evstat.GetStatus()),
                                                                                          ex.Message), false);
                                if (ret == ResultCode.Success)
                                {
                                    ret = ResultCode.FailedGetServiceLog;
                                }
                                ODIF.StopRegisterFileList(new UploadUpdateArgsOfLogListForServer());
                                throw new Exception("");
                            }

                            // The log upload is marked complete only when every file was
                            // registered and CompleteProc succeeded.
                            evstat.UploadLogComplete(true);
                        }
                    }
                    catch
                    {
                    }
                    // ログ転送の取得
                    return true;
                }
                catch
                {
                    if (ret == ResultCode.Success)
                    {
                        ret = ResultCode.FailedGetServiceLog;
                    }
                    return false;
                }
                finally
                {
                    // Runs on every path after the status change, including the false return after
                    // SaveServiceLog. sPath is still null if the folder could not be created.
                    DirFileUtil.DeleteDirectory(sPath);
                    evstat.SetStatus(EventStatus.UpStatus.PreUpdating);
                }
            }

            /// <summary>
            /// ユーザーリストの取得
            /// </summary>
            /// <param name="feobj">FEの使用を宣言</param>
            /// <returns></returns>
            private bool UpdateUserPermissionList(FEObject feobj)
            {
                // The version is read before the status gate, so an exception from GetVpuVersion
                // reaches the caller. Values below VPU_Ver40 return true at once, with no status
                // change.
                VpuType vpuVersion = feobj.VPUControl.GetVpuVersion();
                if (VpuType.VPU_Ver40 > vpuVersion)
                {
                    return true;
                }
                // Same gate as the officer list: a refused change returns false before the try,
                // with no finally reset.
                if (!evstat.SetStatus(EventStatus.UpStatus.UserListUpdating))
                {
                    return false;
                }

                ResultCode ret = ResultCode.FailedRegisterOfficerList;

                string listFilePath = null;
                string checkSum = null;
                try
                {
                    // 自身のハードウエア情報を更新
                    if (evstat.IsUpdateOfficerInfo)
                    {
                        // Refreshes the hardware information passed into the VersionUpdate
                        // arguments. A failure is only logged.
                        if (!BesErrorUtl.IsSuccess(feobj.UpdateHardwareInfo(null, null)))
                        {
                            BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception", ipaddress, macaddress, evstat.GetStatus()),
                                                                                      "Cannot update officer permission information."), false);
                        }
                    }

                    // バージョンアップデートして帰ってきた
                    if (VersionUpdate(new UploadUpdateArgsOfUserPermissionListForServer(feobj.HardwareInformation, null), out listFilePath, out checkSum))
                    {
                        // Reached only when VersionUpdate returns true. Otherwise no folder is
                        // made and the method returns true.
                        string path = null;

                        try
                        {
                            // ユーザーリストユーザリスト一時フォルダ取得
                            path = TempManager.GetUniqTempFolder(Path.Combine(TempManager.GetTempPath(), "BES\\Up"));
                            // 受け取ったユーザーリストを一時フォルダに解凍する
                            MGZip.Decompress(listFilePath, path);
                            // ファイルチェック
                            string[] listfile = Directory.GetFiles(path, "user04.xml");

                            // Unlike the officer list, there is no checksum comparison. Whenever
                            // user04.xml is present it is sent, and vpuUsrPermissionList is
                            // written only after a successful transfer and completion notice.
                            if (listfile != null && listfile.Length > 0)
                            {
                                // ユーザーリストユーザリスト転送を行う
                                if (!uploadUserPermissionListVPU(feobj, out ret, listfile, vpuVersion))
                                {
                                    // アップデート終了通知
                                    UploadUpdateArgsOfUserPermissionListForServer arg = new UploadUpdateArgsOfUserPermissionListForServer(feobj.HardwareInformation, listFilePath, checkSum, ULErrorID.UPDATDBFALSE);
                                    // The server is told UPDATDBFALSE before the throw. The outer
                                    // catch then logs CannotUpdateUserPermissionList and returns
                                    // false.
                                    CompleteVersionUpdate(arg);
                                    throw new Exception("");
                                }
                                // アップリーグに対してバージョン情報を更新
                                LogForUpdateRecorder.OutputEventLog((int)(EventLogId.UpdateProcess), BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CanUpdateUserPermissionList", ipaddress, macaddress, evstat.GetStatus()), true);

                                // 自身のハードウエア情報を更新
                                if (evstat.IsUpdateOfficerInfo)
                                {
                                    if (!BesErrorUtl.IsSuccess(feobj.UpdateHardwareInfo(null, null)))
                                    {
                                        BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception", ipaddress, macaddress, evstat.GetStatus()),
                                                                                                  "Cannot update officer information."), false);
                                    }
                                }

                                // 終了通知
                                UploadUpdateArgsOfUserPermissionListForServer completeArg = new UploadUpdateArgsOfUserPermissionListForServer(feobj.HardwareInformation, listFilePath, checkSum, ULErrorID.NONE);
                                // Reports success with ULErrorID.NONE before the checksum is
                                // stored.
                                CompleteVersionUpdate(completeArg);
                                // 正常終了
                                vpuUsrPermissionList = checkSum;
                            }
                        }
                        catch (Exception ex)
                        {
                            BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception", ipaddress, macaddress, evstat.GetStatus()),
                                                                                     ex.Message), false);
                            throw;
                        }
                        finally
                        {
                            // Removes the temp folder on both success and failure. path is null if
                            // creating it threw.
                            DirFileUtil.DeleteDirectory(path);
                        }
                    }
                    return true;
                }
                catch
                {
                    if (ret == ResultCode.Success)
                    {
                        ret = ResultCode.FailedRegisterOfficerList;
                    }
                    LogForUpdateRecorder.OutputEventLog((int)(EventLogId.UpdateProcess), BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CannotUpdateUserPermissionList", ipaddress, macaddress, evstat.GetStatus()), false);
                    return false;
                }
                finally
                {
                    // Once the try has been entered, the status always returns to PreUpdating.
                    evstat.SetStatus(EventStatus.UpStatus.PreUpdating);
                }
            }
            #endregion

            #region ■逆接続

            /// <summary>
            /// ファイルアップデートの前処理
            /// </summary>
            /// <param name="feobj">FEの宣言</param>
            /// <param name="updateTime">時間を更新したか否か</param>
            /// <returns></returns>
            private bool UploadFiles(FEObject feobj, out bool updateTime)
            {
                // updateTime is set first, so it holds false on the early returns where no
                // pre-step runs.
                updateTime = false;
                bool sts = false;

                // ファイルアップデート情報インスタンス取得
                OffloadCtrlManager offloadManager = new OffloadCtrlManager();

                // VPUバージョン判定
                VpuType vpuVersion = VpuType.VPU_UNKNOWN;
                try
                {
                    // A thrown GetVpuVersion is logged and ends the method with false, as does
                    // VPU_UNKNOWN below.
                    vpuVersion = feobj.VPUControl.GetVpuVersion();
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputUploadEventLog(String.Format("***[ClsChk] UploadFiles-GetVpuVersion Failer. ex={0}",
                                                                    new Object[] { ex.Message }), true);
                    return false;
                }

                if (vpuVersion == VpuType.VPU_UNKNOWN)
                {
                    BesOutputLog.OutputUploadEventLog(String.Format("***[ClsChk] UploadFiles-VpuVersion Unknown.",
                                                                    new Object[] { }), true);
                    return false;
                }

                // VPUバージョンごとに処理を分ける
                if (vpuVersion >= VpuType.VPU_Ver40)
                {
                    // VPU_Ver40 and any higher value use the V25 pre-step. Every lower known value
                    // uses the V20 pre-step, relying on the ordering of VpuType values.
                    try
                    {
                        bool isUpdateFile = false;

                        BesOutputLog.OutputUploadEventLog(String.Format("***[ClsChk] UploadFiles Pre Start. VpuType={0}", vpuVersion), true);

                        // 前処理
                        sts = _uploadFiles_ForOffload_V25(feobj, out updateTime, out isUpdateFile, ref offloadManager);
                        // When the pre-step reports nothing to update, the status moves to
                        // AfterUploading and the pre-step's sts is returned. The main step is
                        // skipped.
                        if (!isUpdateFile)
                        {
                            evstat.SetStatus(EventStatus.UpStatus.AfterUploading);

                            return sts;
                        }
                    }
                    catch
                    {
                        throw;
                    }
                    finally
                    {
                        // Logged whether the pre-step returned or threw, showing the version, sts
                        // and updateTime at that moment.
                        BesOutputLog.OutputUploadEventLog(String.Format("***[ClsChk] UploadFiles Pre End. VpuType={0}, sts={1}, updateTime={2}", vpuVersion, sts, updateTime), true);
                    }
                }
                else
                {
                    // Ver2.0系用処理

                    try
                    {
                        bool isUpdateFile = false;

                        BesOutputLog.OutputUploadEventLog(String.Format("***[ClsChk] UploadFiles Pre Start. VpuType={0}", vpuVersion), true);

                        // 前処理
                        sts = _uploadFiles_ForOffload_V20(feobj, out updateTime, out isUpdateFile, ref offloadManager);
                        // Same rule for older versions: with nothing to update, the status moves
                        // to AfterUploading and the V20 result is returned.
                        if (!isUpdateFile)
                        {
                            evstat.SetStatus(EventStatus.UpStatus.AfterUploading);

                            return sts;
                        }
                    }
                    catch
                    {
                        throw;
                    }
                    finally
                    {
                        BesOutputLog.OutputUploadEventLog(String.Format("***[ClsChk] UploadFiles Pre End. VpuType={0}, sts={1}, updateTime={2}", vpuVersion, sts, updateTime), true);
                    }
                }

                // 本処理
                try
                {
                    BesOutputLog.OutputUploadEventLog(String.Format("***[ClsChk] UploadFiles Main Start. VpuType={0}", vpuVersion), true);

                    // The main step receives by ref the same OffloadCtrlManager the pre-step
                    // filled. It assigns updateTime again, and its result becomes the method's
                    // result.
                    sts = _uploadFiles_Main(feobj, out updateTime, ref offloadManager);

                    return sts;
                }
                catch
                {
                    throw;
                }
                finally
                {
                    // Logged after the main step returns or throws, with its final sts and
                    // updateTime.
                    BesOutputLog.OutputUploadEventLog(String.Format("***[ClsChk] UploadFiles Main End. VpuType={0}, sts={1}, updateTime={2}", vpuVersion, sts, updateTime), true);
                }

            }

            #endregion
        }
    }
}
