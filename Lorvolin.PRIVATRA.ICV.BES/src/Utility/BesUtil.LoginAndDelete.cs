/*
 * Connects to network shares through WNet calls and runs file, folder and drive operations that
 * first make sure their target path can be reached under the given account. _LoginDrive works out
 * the share root of a UNC path and can drop or reuse existing connections. When a LocalSystem
 * process is refused because the account has no domain, it retries with a LOCALHOST\ prefix and
 * records that mapping in ReLoginDriveDict, so later calls use the new account at once. The delete
 * helpers call LoginDrive on a path's directory before touching files, and DeleteFileList checks
 * every file with CheckDeleteFile before deleting any of them. GetDriveSize reads capacity from
 * DriveInfo for local roots and from GetDiskFreeSpaceEx after a login for UNC roots, while
 * MoveEntity gathers a content and its linked MP4 contents and hands their source-drive records
 * and the destination drive to a rollover process.
 */
using System;
using System.Security.Permissions;
using System.IO;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.BES.Logger;
using Lorvolin.PRIVATRA.ICV.BES.Extend;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using System.ServiceProcess;
using System.Collections.Generic;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using System.Text;
using System.Security.Principal;
using Lorvolin.PRIVATRA.ICV.COMMON;
using System.Linq;
using System.Reflection;

namespace Lorvolin.PRIVATRA.ICV.BES.Utility
{
    internal partial class BesUtil
    {
        /// <summary>
        /// ドライブにログインする。
        /// </summary>
        /// <param name="path">接続するディレクトリ（ドライブ名必須）</param>
        /// <param name="account">アカウント</param>
        /// <param name="passwd">パスワード</param>
        /// <param name="decPasswd">パスワードが暗号化されているかどうか</param>
        /// <param name="passClear">パスをクリアするかどうか</param>
        /// <param name="isForceConnect">ネットワークパスの強制接続するかどうか</param>
        /// <param name="reCall">再帰呼出か否か</param>
        /// <returns>掲載実行成否の返戻値。</returns>
        private static BesErrorID _LoginDrive(string path, string account, string passwd, bool decPasswd, bool passClear, bool isForceConnect, bool reCall)
        {
            // root is the unit the connection is made on: the \\server\share part of a UNC path,
            // or Path.GetPathRoot for anything else.
            string root;
            int sharePos;
            // isNetConnect marks a UNC path. Only such paths can get past the ErrorPathNoExists
            // return below and reach a WNet login.
            bool isNetConnect = false;
            if (string.IsNullOrEmpty(path))
            {
                return BesErrorID.ErrorGenericParam;
            }
            if (path.IndexOf(@"\\") == 0) // ネットワークドライブの可能性がある場合
            {
                isNetConnect = true;
                // Finds the backslash after the share name. For \\srv\share\dir\f.txt, IndexOf
                // from 2 gives 5, so the search starts at 6 and finds 11, and root becomes
                // \\srv\share.
                sharePos = path.IndexOf(@"\", path.IndexOf(@"\", 2) + 1);                
                // For \\srv\share the second search returns -1, and for \\srv it returns 0; both
                // are below 2, so the whole path is used as the root.
                if (sharePos >= 2)
                {
                    root = path.Substring(0, sharePos);
                } else {
                    root = path;
                }
            }
            else
            {
                root = Path.GetPathRoot(path);
            }

            // Forcibly drops any existing connection to root, so the login below starts without
            // stale credentials. The result of the cancel is ignored.
            if (passClear)
            {
                BESLogger.Instance.Warn("[ _LoginDrive - WNetCancelConnection2 ] Called. reCall={0}, passClear={1}, path={2}", reCall, passClear, path);

                WNetCancelConnection2(root, 0, true);
            }
            // Without a forced connect, a path that is already reachable needs no login, so
            // success is returned before any WNet call is made.
            if (!isForceConnect)
            {
                if (Directory.Exists(path))
                {
                    return BesErrorID.ErrorSuccess;
                }
            }
            // A local path that does not exist cannot be fixed by a login, so it fails here.
            if (!isNetConnect)
            {
                return BesErrorID.ErrorPathNoExists;
            }

            NETRESOURCE netResource = new NETRESOURCE();
            string localPasswd = passwd;

            int ret;
            string drive = Path.GetPathRoot(path);
            if (!isForceConnect)
            {
                // If the share root or drive root is reachable but the full path was not, the
                // connection already works and the path itself is missing, so a login would not
                // help.
                if (Directory.Exists(root) || (!String.IsNullOrEmpty(drive) && Directory.Exists(drive)))
                {
                    return BesErrorID.ErrorPathNoExists;
                }
            }

            // A login is tried only when an account or password was supplied, or when the path is
            // itself the share root (compared without case). Otherwise control goes to the
            // invalid-account branch at the end.
            if (account != null || localPasswd != null || string.Compare(path, root, true) == 0)
            {
                //ディレクトリの存在を確認し、存在しない場合はログインを試みる
                //ログインはドライブ単位で行うこと（サーバーはCIFS/SAMBAにて通信を行うため）
                //SAMBAがドライブ名単位としたので、ドライブ名単位とする

                if (decPasswd && localPasswd != null)
                {
                    // The password is decoded with BesEnviroment.PassKey only when decPasswd is
                    // set. passwd keeps its stored form for the dictionary key and for the
                    // recursive call.
                    localPasswd = StringConvert.DecodingString(localPasswd, BesEnviroment.PassKey);
                }
                netResource.dwScope = 0;
                netResource.dwType = 1;
                netResource.dwDisplayType = 0;
                netResource.dwUsage = 0;
                netResource.lpLocalName = null;
                // The connection is made to the share root, not to the full path. A null
                // lpLocalName connects without mapping a drive letter.
                netResource.lpRemoteName = root;
                netResource.lpProvider = "";

                string loginUser = account;
                // On a first call, an account that earlier needed the LOCALHOST\ retry is replaced
                // with the stored account, so the refused attempt is not repeated.
                if (!reCall)
                {
                    // 再ログイン用の情報確認
                    string key = CreateReLoginDriveDictKey(root, account, passwd);
                    if (ReLoginDriveDict.ContainsKey(key))
                    {
                        // 再ログイン用の情報が見つかった場合は、情報を元に再ログインを行う
                        loginUser = ReLoginDriveDict[key]._NewAccount;
                    }
                }
                // The call returns a Win32 error code, where 0 means success.
                ret = WNetAddConnection2(ref netResource, localPasswd, loginUser, 0);

                // A logon failure or an unreachable network path is reported as
                // ErrorPathInvalidAccount, after the system text for the code has been written to
                // the disk event log.
                if (ret == 1326 || ret == 53) /* ERROR_LOGON_FAILURE or ERROR_BAD_NETPATH*/
                {
                    StringBuilder stb = new StringBuilder(500);
                    // FormatMessage fills stb with the system's text for ret. That text is logged
                    // together with the path, the account and the raw code.
                    FormatMessage(0x1000, IntPtr.Zero, (uint)ret, 0, stb, stb.Capacity, IntPtr.Zero);

                    BesOutputLog.OutputDiskEventLog(BesOutputLog.StringList(
                        BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.InvalidPass", path, account, ret), stb.ToString()), false);

                    return BesErrorID.ErrorPathInvalidAccount;
                }
                else if (ret == 1312) // 認証形式違反の場合
                {
                    StringBuilder stb = new StringBuilder(500);
                    // The retry applies only when the process runs as LocalSystem and the account
                    // has neither a DOMAIN\ nor a user@domain part.
                    if (account != null && WindowsIdentity.GetCurrent().User.IsWellKnown(WellKnownSidType.LocalSystemSid) &&
                            account.Contains("\\") == false && account.Contains("@") == false)
                    {
                        // ユーザ情報にドメインが含まれていない場合
                        // SYSTEM情報で起動している場合はLOCALHOST指定でリトライする
                        string newAccount = @"LOCALHOST\" + account;

                        // This is always true here, because only UNC paths reach the login, so the
                        // retry forces a new connection.
                        bool retryNet = path.IndexOf(@"\\") == 0;
                        // The recursive call passes passClear=true, which drops the connection to
                        // root first. reCall=true skips the dictionary lookup, so newAccount is
                        // used as given. The raw passwd is passed so that it is decoded again
                        // inside the call.
                        BesErrorID retryRet = _LoginDrive(path, newAccount, passwd, decPasswd, true, retryNet, true);
                        if (!BesErrorUtl.IsSuccess(retryRet))
                        {
                            // ユーザ情報を変換しても失敗
                            FormatMessage(0x1000, IntPtr.Zero, (uint)ret, 0, stb, stb.Capacity, IntPtr.Zero);

                            BesOutputLog.OutputDiskEventLog(BesOutputLog.StringList(
                                BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.InvalidPass", path, account, ret), stb.ToString()), false);
                        }
                        else
                        {
                            // 再ログイン用の情報
                            string key = CreateReLoginDriveDictKey(root, account, passwd);
                            if (ReLoginDriveDict.ContainsKey(key))
                            {
                                ReLoginDriveDict.Remove(key);
                            }

                            ReLoginDriveDict.Add(key, new ReLoginDriveInfo(root, account, passwd, newAccount));
                        }

                        // The retry's result is returned unchanged, whether it succeeded or
                        // failed.
                        return retryRet;
                    }

                    FormatMessage(0x1000, IntPtr.Zero, (uint)ret, 0, stb, stb.Capacity, IntPtr.Zero);

                    BesOutputLog.OutputDiskEventLog(BesOutputLog.StringList(
                        BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.InvalidPass", path, account, ret), stb.ToString()), false);

                    return BesErrorID.ErrorNetConnect;
                }

                // Both 0 and a session credential conflict (a connection to that server already
                // exists with other credentials) fall through to the existence check, which
                // decides the result.
                if (ret != 1219 && ret != 0) /* not ERROR_SESSION_CREDENTIAL_CONFLICT */
                {
                    StringBuilder stb = new StringBuilder(500);
                    FormatMessage(0x1000, IntPtr.Zero, (uint)ret, 0, stb, stb.Capacity, IntPtr.Zero);

                    BesOutputLog.OutputDiskEventLog(BesOutputLog.StringList(
                        BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.InvalidPass", path, account, ret), stb.ToString()), false);

                    return BesErrorID.ErrorNetConnect;
                }
                else
                {
                    //フルパスが見れる場合はログイン成功扱いにする
                    //HD_SACでは、NetUserAdd()APIで作成したアカウントでのWNetAddConnection2() APIの成功を確認したので、
                    //これを通過できるのであれば、ログイン成功と判断しても問題ないと判断する。
                    if (!Directory.Exists(path))
                    {
                        BESLogger.Instance.Warn("[ _LoginDrive ] WNetAddConnection2={0} --> Directory.Exists(path) = false. path={1}", 
                                                        ret, path);
                        
                        return BesErrorID.ErrorPathNoExists;
                    }
                    return BesErrorID.ErrorSuccess;
                }
            }
            else
            {
                // This branch is reached with no account, no password and a path deeper than the
                // share root. It is logged with code 0 and reported as an invalid account.
                BesOutputLog.OutputDiskEventLog(
                    BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.InvalidPass", path, account, 0), false);

                return BesErrorID.ErrorPathInvalidAccount;
            }
        }

        /// <summary>
        /// ファイルを削除する。
        /// </summary>
        /// <param name="path">削除するファイル</param>
        /// <param name="account">アカウント</param>
        /// <param name="passwd">パスワード</param>
        /// <param name="tryForce">強制削除するかどうか</param>
        /// <returns>BesSuccess/BesErrorId</returns>
        private static BesErrorID DeleteFile(string path, string account, string passwd, bool tryForce)
        {
            if (String.IsNullOrEmpty(path))
            {
                BesOutputLog.OutputError("Invalid param of path on DeleteFile method.");
                return BesErrorID.ErrorGenericParam;
            }
            try
            {
                BesErrorID ret;

                // 対象パスJUDGEのためのログイン
                //ディレクトリの存在を確認し、存在しない場合はログインを試みる
                //ログインはドライブ単位で行うこと（サーバーはCIFS/SAMBAにて通信を行うため）

                ret = LoginDrive(Path.GetDirectoryName(path), account, passwd, true, false);
                if (ret == BesErrorID.ErrorPathInvalidAccount)
                {
                    return ret;
                }

                // Any other login failure also stops the delete before the file is touched.
                if (!BesErrorUtl.IsSuccess(ret))
                {
                    return ret;
                }

                // The actual removal is done by the overload without credentials.
                ret = DeleteFile(path, tryForce);

                return ret;
            }
            catch (Exception ex)
            {
                // Exceptions from the login or the delete are logged to the error log and the disk
                // event log, and are reported as ErrorFileDelete.
                BesOutputLog.OutputError(ex.Message);
                BesOutputLog.OutputDiskEventLog(BesOutputLog.StringList(
                    BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.CannotDeleteFile", path), ex.Message), false);
                return BesErrorID.ErrorFileDelete;
        }
        }

        /// <summary>
        /// ファイルを削除する。
        /// </summary>
        /// <param name="path">削除するファイル</param>
        /// <param name="tryForce">強制削除するかどうか</param>
        /// <returns>掲載実行成否の返戻値。</returns>
        private static BesErrorID DeleteFile(string path, bool tryForce)
        {
            if (string.IsNullOrEmpty(path))
            {
                BesOutputLog.OutputError("Invalid param of path on DeleteFile method.");
                return BesErrorID.ErrorGenericParam;
            }

            try
            {
                // A missing file is reported as ErrorNotFindFile, not as success, so deleting the
                // same file twice fails the second time.
                if (!File.Exists(path))
                {
                    return BesErrorID.ErrorNotFindFile;
                }
                FileAttributes attr = File.GetAttributes(path);
                // A read-only file is refused unless tryForce is set. With tryForce, only the
                // ReadOnly bit is cleared before File.Delete.
                if ((attr & FileAttributes.ReadOnly) != 0)
                {
                    if (!tryForce)
                    {
                        return BesErrorID.ErrorFileReadOnly;
                    }
                    // For example, ReadOnly|Archive becomes Archive; all other attribute bits are
                    // kept.
                    attr = attr & ~FileAttributes.ReadOnly;
                    File.SetAttributes(path, attr);
                }

                File.Delete(path);

                // The success entry is logged before the folder cleanup, so the cleanup cannot
                // change the result.
                BesOutputLog.OutputDiskEventLog(
                    BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.CanDeleteFile", path), true);

                try
                {
                    string dir = Path.GetDirectoryName(path);
                    // Only files are counted. Directory.Delete without recursion throws if
                    // subfolders remain, and the empty catch below absorbs that.
                    if (!String.IsNullOrEmpty(dir) && Directory.Exists(dir) && Directory.GetFiles(dir).Length == 0)
                    {
                        Directory.Delete(dir);
                    }
                }
                catch
                {
                }
            }
            catch (Exception ex)
            {
                BesOutputLog.OutputError(ex.Message);

                BesOutputLog.OutputDiskEventLog(BesOutputLog.StringList(
                    BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.CannotDeleteFile", path), ex.Message), false);
                return BesErrorID.ErrorFileDelete;
        }

            // This is reached only when the file was deleted; a failed cleanup of the empty parent
            // folder still ends here.
            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// ファイルを削除できるか確認する。
        /// </summary>
        /// <param name="path">削除するファイル</param>
        /// <param name="account">アカウント</param>
        /// <param name="passwd">パスワード</param>
        /// <param name="tryForce">強制削除するかどうか</param>
        /// <returns>BesSuccess/BesErrorId</returns>
        private static BesErrorID CheckDeleteFile(string path, string account, string passwd, bool tryForce)
        {
            if (String.IsNullOrEmpty(path))
            {
                BesOutputLog.OutputError("Invalid param of path on DeleteFile method.");
                return BesErrorID.ErrorGenericParam;
            }

            BesErrorID ret;

            // 対象パスJUDGEのためのログイン
            //ディレクトリの存在を確認し、存在しない場合はログインを試みる
            //ログインはドライブ単位で行うこと（サーバーはCIFS/SAMBAにて通信を行うため）

            ret = LoginDrive(Path.GetDirectoryName(path), account, passwd, true, false);
            if (ret == BesErrorID.ErrorPathInvalidAccount)
            {
                return ret;
            }

            if (!BesErrorUtl.IsSuccess(ret))
            {
                return ret;
            }

            if (!File.Exists(path))
            {
                return BesErrorID.ErrorNotFindFile;
            }

            // The file is checked for deletability without deleting it: it is renamed to an unused
            // temporary name and straight back. A locked or protected file makes File.Move throw,
            // which is reported as ErrorFileDelete.
            string tmpName = null;
            int i = 0;

            try
            {
                FileAttributes attr = File.GetAttributes(path);
                // With tryForce, the ReadOnly bit is cleared here even though this is only a
                // check, so the later DeleteFile no longer sees it.
                if ((attr & FileAttributes.ReadOnly) != 0)
                {
                    if (!tryForce)
                    {
                        return BesErrorID.ErrorFileReadOnly;
                    }
                    attr = attr & ~FileAttributes.ReadOnly;
                    File.SetAttributes(path, attr);
                }

                // Searches for a free temporary name. If a.txt-Del0 exists and a.txt-Del1 does
                // not, tmpName ends as a.txt-Del1. The directory login is repeated on every pass.
                for (i = 0; i < Int32.MaxValue; i++)
                {
                    tmpName = String.Format("{0}-Del{1}", path, i);

                    ret = LoginDrive(Path.GetDirectoryName(path), account, passwd, true, false);
                    if (ret == BesErrorID.ErrorPathInvalidAccount)
                    {
                        return ret;
                    }

                    if (!BesErrorUtl.IsSuccess(ret))
                    {
                        // On any other login failure the loop stops, leaving tmpName at the
                        // current candidate, which File.Move then uses.
                        break;
                    }

                    if (!File.Exists(tmpName))
                    {
                        break;
                    }
                }

                // The second move restores the original name. If it throws, the file stays under
                // the temporary name and ErrorFileDelete is returned.
                File.Move(path, tmpName);
                File.Move(tmpName, path);
            }
            catch
            {
                // Every exception, including one from GetAttributes or SetAttributes, becomes
                // ErrorFileDelete.
                return BesErrorID.ErrorFileDelete;
            }

            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// パスを削除する。
        /// </summary>
        /// <param name="path">削除するパス</param>
        /// <param name="tryForce">強制削除するかどうか</param>
        /// <param name="account">アカウント</param>
        /// <param name="passwd">パスワード</param>
        /// <returns>掲載実行成否の返戻値。</returns>
        private static BesErrorID DeleteFolder(string path, string account, string passwd, bool tryForce)
        {
            try
            {
                if (string.IsNullOrEmpty(path))
                {
                    BesOutputLog.OutputError("Invalid param of path on DeleteFile method.");
                    return BesErrorID.ErrorGenericParam;
                }
                BesErrorID err;

                // ドライブの認証が失敗する場合は、認証しなおさない。
                if (!String.IsNullOrEmpty(account))
                {
                    err = LoginDrive(path, account, passwd, true, false);
                    if (!BesErrorUtl.IsSuccess(err))
                    {
                        BesOutputLog.OutputError("Not find the path on DeleteFile method.");
                        return err;
                    }
                }

                // ファイルの削除
                foreach (string s in Directory.GetFiles(path))
                {
                    err = DeleteFile(s, account, passwd, tryForce);
                    if (!BesErrorUtl.IsSuccess(err))
                    {
                        return err;
                    }
                }

                // フォルダの削除
                if (Directory.Exists(path) && Directory.GetFiles(path).Length == 0)
                {
                    if (tryForce)
                    {
                        // File.SetAttributes also works on a directory path. Here it clears the
                        // folder's ReadOnly bit before removal.
                        File.SetAttributes(path, File.GetAttributes(path) & ~FileAttributes.ReadOnly);         
                    }
                    Directory.Delete(path);
                }
            }
            catch (Exception ex)
            {
                BesOutputLog.OutputError(ex.Message);
                // Any exception, including one from the per-file DeleteFile path, becomes
                // ErrorPathDelete after its message is logged.
                return BesErrorID.ErrorPathDelete;
            }

            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// ドライブ単位の削除リスト
        /// </summary>
        /// <param name="path">削除リスト</param>
        /// <param name="tryForce">強制削除するかどうか</param>
        /// <param name="account">アカウント</param>
        /// <param name="passwd">パスワード</param>
        /// <returns>掲載実行成否の返戻値。</returns>
        private static BesErrorID DeleteFileList(List<string> path, string account, string passwd, bool tryForce)
        {
            if (path == null)
            {
                return BesErrorID.ErrorGenericParam;
            }

            // 事前にログインできるかを確認する
            BesErrorID ret = BesErrorID.ErrorSuccess;
            // First pass: every file must pass CheckDeleteFile. The first failure is logged and
            // returned before any file is deleted. An empty list returns ErrorSuccess.
            foreach (string fileName in path)
            {
                ret = CheckDeleteFile(fileName, account, passwd, tryForce);
                if (!BesErrorUtl.IsSuccess(ret))
                {
                    BesOutputLog.OutputDiskEventLog(BesOutputLog.StringList(
                        BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.CannotDeleteFile", fileName)), false);
                    return ret;                
                }
            }

            // ファイルを削除する
            foreach (string fileName in path)
            {
                // Second pass: the loop keeps deleting after a failure. ret starts as
                // ErrorSuccess, because the first pass finished only when every check succeeded,
                // and becomes ErrorFileDelete if any delete fails.
                if (!BesErrorUtl.IsSuccess(DeleteFile(fileName, account, passwd, tryForce)))
                {
                    ret = BesErrorID.ErrorFileDelete;
                }
            }

            return ret;
        }


        /// <summary>
        /// ドライブの実容量を返却する
        /// </summary>
        /// <returns>掲載実行成否の返戻値。</returns>
        private static BesErrorID GetDriveSize(string drive, string account, string password, out ulong availableSize, out ulong diskSize, out ulong freeSize)
        {
            // All three sizes stay 0 on every error return.
            availableSize = 0;
            diskSize = 0;
            freeSize = 0;

            // ドライブが不明な場合は、エラー
            string dname = String.IsNullOrEmpty(drive) ? null :
                 Path.GetPathRoot(drive);

            if (String.IsNullOrEmpty(dname))
            {
                return BesErrorID.ErrorGenericParam;
            }

            // The root is normalised to end in exactly one backslash: C:\ becomes C: and then C:\
            // again, and \\srv\share becomes \\srv\share\.
            dname = dname.TrimEnd(new char[] { '\\' });
            dname += "\\";

            try
            {
                // Local roots are read through DriveInfo, and UNC roots go through a login and
                // GetDiskFreeSpaceEx.
                if (dname.IndexOf(@"\\") != 0)
                {
                    System.IO.DriveInfo info = new DriveInfo(dname);

                    // DriveInfo reports long values, which are cast to the ulong outputs.
                    availableSize = (ulong)info.AvailableFreeSpace;
                    diskSize = (ulong)info.TotalSize;
                    freeSize = (ulong)info.TotalFreeSpace;
                }
                else
                {
                    // ネットワーク上のドライブの場合はログイン
                    BesErrorID id = LoginDrive(dname, account, password, true, false);
                    // Only an invalid account aborts the query. Other login results go on to the
                    // size query, which fails on its own if the share cannot be reached.
                    if (id == BesErrorID.ErrorPathInvalidAccount)
                    {
                        return id;
                    }

                    // GetDiskFreeSpaceEx returns 0 on failure. It fills the space available to the
                    // caller, the total size and the total free space, in that order.
                    if (GetDiskFreeSpaceEx(dname, out availableSize, out diskSize, ref freeSize) == 0)
                    {
                        return BesErrorID.ErrorGenericElse;
                    }
                }
            }
            catch
            {
                // Any exception, such as DriveInfo on a drive that is not ready, becomes
                // ErrorGenericElse.
                return BesErrorID.ErrorGenericElse;
            }

            return BesErrorID.ErrorSuccess;
        }

        

        /// <summary>
        /// Searches the drives for sysID with a fixed attribute filter and returns the entry whose
        /// driveID matches. It returns null when the search fails, finds nothing, or has no entry
        /// with that driveID.
        /// </summary>
        private static DriveDetailInfo exchangeToDriveDetailInfo(Int16 sysID, int driveID, ServerSetting setting)
        {
            DriveSearchParam searchCond = new DriveSearchParam();
            searchCond.sysID = sysID;
            // The attribute filter is a fixed combination of DriveAttribute flags and is
            // passed as it is.
            searchCond.attribute = (DriveAttribute.Deleted | DriveAttribute.Unmanaged | DriveAttribute.Archive | DriveAttribute.Library);

            DriveSearchResult driveDetailInfo;
            DBErrorInfo errInfo;
            if (!BesErrorUtl.IsSuccess(setting.SearchDrive(searchCond, out driveDetailInfo, out errInfo)))
            {
                return null;
            }

            if (driveDetailInfo.info == null || driveDetailInfo.info.Count <= 0)
            {
                return null;
            }

            return driveDetailInfo.info.Find(item => item.driveID == driveID);
        }

        /// <summary>
        /// Moves a content and its linked MP4 contents from srcDriveId to dstDriveID by building
        /// the rollover inputs and running the rollover process.
        /// </summary>
        public static BesErrorID MoveEntity(int entityID, int srcDriveId, int dstDriveID,
                                            bool isAbnormalData, int? setUserID, ref bool stopFlag)
        {
            // Both contMng and setting are disposed in the finally block, on every exit path.
            IContentsManager contMng = CreateBaseInstance.CreateContentsManager(true);
            ServerSetting setting = new ServerSetting(true);

            try
            {
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.StartToAllocate", entityID), true);

                // ProcessUserID is set only when setUserID is given; otherwise contMng keeps its
                // own value.
                if (setUserID != null)
                {
                    // アロケートの場所を取得するため、エンティティIDに対するユーザIDを取得
                    contMng.ProcessUserID = (int)setUserID;
                }

                BesErrorID ret;
                DBErrorInfo errInfo;
                List<int> searchEntityIDList = new List<int>();
                List<ContentsDetailInfo> contList = new List<ContentsDetailInfo>();

                // コンテンツ辞書
                ContentsMP4SearchResult result = null;
                // Finds the MP4 contents tied to entityID whose queue status is one of the five
                // listed.
                ContentsMP4SearchParam param = new ContentsMP4SearchParam();
                param.contentsID = entityID;
                param.status = new List<QueueStatus>();
                param.status.Add(QueueStatus.REGISTERD);
                param.status.Add(QueueStatus.REDACT_COMPLETE);
                param.status.Add(QueueStatus.PUBLISH_RUN);
                param.status.Add(QueueStatus.PUBLISH_ERROR);
                param.status.Add(QueueStatus.PUBLISH_COMPLETE);

                ret = contMng.SearchMP4List(param, out result, out errInfo);
                if (!BesErrorUtl.IsSuccess(ret))
                {
                    BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(
                        BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotGetContInfoForAllocate", entityID, errInfo.errID),
                        errInfo.err), false);
                    return ret;
                }

                // ロールオーバのデータを作成
                ContentsDetailInfo mainContent;
                List<ContentsDetailInfo> subContentList;
                List<PhysicalAllocateDrive> subContentPhysicalAllocateDrive;
                ContentsDetailInfo.ContentsDriveDetail mainContentPhysicalAllocateDrive;
                DriveDetailInfo newDriveInfo;

                if (result != null && result.contInfo != null)
                {
                    foreach (ContentsMP4Info info in result.contInfo)
                    {
                        searchEntityIDList.Add(info.mp4contentsID);
                    }
                }
                // entityID is added last, so the list holds at least one id even when the MP4
                // search returns nothing.
                searchEntityIDList.Add(entityID);

                // ロールオーバ対象のデータをBEC経由で取得する
                foreach (int id in searchEntityIDList)
                {
                    ContentsGetInfomation param_c = new ContentsGetInfomation();
                    param_c.entityID = id;

                    param_c.load = ContentsInfoLoad.BES_SVRC_CLEAN | ContentsInfoLoad.BES_SVRC_READ | ContentsInfoLoad.BES_SVRC_EXTERNAL_STORAGE | ContentsInfoLoad.BES_SVRC_DRIVE_STORAGE;

                    ContentsDetailInfo contInfo;
                    ret = contMng.GetContentsInformation(param_c, out contInfo, out errInfo);
                    // If any single fetch fails, the whole move stops. The log names the main
                    // entityID even when a linked content failed.
                    if (!BesErrorUtl.IsSuccess(ret) || contInfo == null)
                    {
                        BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(
                            BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotGetContInfoForAllocate", entityID, errInfo.errID),
                            errInfo.err), false);
                        return ret;
                    }
                    contList.Add(contInfo);
                }

                // 移行対象データ（entityIDに合致するデータは移行データとして退避する）
                mainContent = contList.Find(p => p.entityID == entityID);
                subContentList = contList.FindAll(p => p.entityID != entityID);

                // 紐付きMP4データの移行パスを取得
                subContentPhysicalAllocateDrive = new List<PhysicalAllocateDrive>();

                foreach (ContentsDetailInfo subContent in subContentList)
                {
                    // Each linked content's record on the source drive becomes its physical
                    // allocation. Find gives null when a content has no record on srcDriveId.
                    ContentsDetailInfo.ContentsDriveDetail currentFile = subContent.drive.Find(item => item.driveID == srcDriveId);
                    subContentPhysicalAllocateDrive.Add(new PhysicalAllocateDrive(currentFile));
                }

                // 移行対象データの移行パスを取得
                mainContentPhysicalAllocateDrive = mainContent.drive.Find(item => item.driveID == srcDriveId);

                // 移行先の調査
                newDriveInfo = exchangeToDriveDetailInfo(0, dstDriveID, setting);

                // 移行パスをもとにロールオーバーを実行
                ret = RolloverFactory.CreateRolloverProcess(
                    entityID, mainContent, new PhysicalAllocateDrive(mainContentPhysicalAllocateDrive), new LogicalAllocateDrive(newDriveInfo), subContentList, subContentPhysicalAllocateDrive).Execute();

                // The rollover's Execute result is returned to the caller unchanged.
                return ret;
            }
            catch (Exception ex)
            {
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(
                    BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.Exception", System.Reflection.MethodBase.GetCurrentMethod().Name),
                    ex.Message), false);

                // Any exception is logged with this method's name and reported as
                // ErrorGenericElse.
                return BesErrorID.ErrorGenericElse;
            }
            finally
            {
                if (contMng != null)
                {
                    contMng.Dispose();
                    contMng = null;
                }

                if (setting != null)
                {
                    setting.Dispose();
                    setting = null;
                }
            }
        }
        #region DeleteFileList

        /// <summary>
        /// ファイルリストを削除する。
        /// </summary>
        /// <param name="entityID">エンティティID</param>
        /// <param name="tsUpdate">DBステータスを更新するか否か。</param>
        /// <param name="err">エラー</param>
        /// <returns>BesSuccess/BesErrorId</returns>
        private static BesErrorID DeleteFileList(int entityID, bool tsUpdate, out DBErrorInfo err)
        {
            // Forwards to the four-argument overload, passing false as its third argument.
            return DeleteFileList(entityID, tsUpdate, false, out err);
        }

        #endregion    
    
    }
}
