/*
 * Copies, moves and deletes files, and copies and deletes folders, for paths whose source or
 * destination may sit on a DataArchiver store, and logs each outcome to the disk event log. When
 * the protocol is DataArchiver, a method logs in with the server address, account and password
 * held in WrapperParam before touching files. For the Complete deletion type, each File.Delete is
 * placed between DAMCompDeleteFile_Pre and DAMCompDeleteFile. A SuccessOffline answer from either
 * call is kept in a local dcdb flag and becomes ErrorSuccessDelOfflineDA when the method otherwise
 * succeeds. The folder methods loop over the files directly in a folder through FWrapCopyFile or
 * FWrapDeleteFile, turn that code back into success for each file, and return it again at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Threading;

using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Msg = Lorvolin.PRIVATRA.ICV.BES.Local.BesOutputLog;

namespace Lorvolin.PRIVATRA.ICV.BES.Utility
{
    internal partial class BesUtil
    {
        // DataArchive method
        /// <summary>
        /// FileCopy sub function(non Login/Logout)
        /// </summary>
        /// <param name="src"></param>
        /// <param name="dest"></param>
        /// <param name="overwrite"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        private static BesErrorID DArcCopyFileNoCancel(WrapperParam wparam, string src, string dest, bool overwrite, bool move, ref double status)
        {
            // Copies or moves src to dest and reports progress in status as a percentage. It
            // returns ErrorSuccess, or ErrorSuccessDelOfflineDA when deleting an existing dest
            // under Complete deletion answered SuccessOffline. Failures inside the try return the
            // code already placed in ret, or ErrorFileWrite when none was set. status is reset
            // first so the caller does not see a value left over from an earlier file.
            status = 0;
            if (string.IsNullOrEmpty(src) || string.IsNullOrEmpty(dest))
            {
                BesOutputLog.OutputError("InvalidParam:FileCopy");
                return BesErrorID.ErrorGenericParam;
            }
            // The checks run in order, so a missing src returns ErrorFileStandby before dest is
            // looked at.
            if (!File.Exists(src))
            {
                BesOutputLog.OutputError("Not find src:FileCopy");
                return BesErrorID.ErrorFileStandby;
            }
            // With overwrite false, an existing dest fails here, so an existing file is only
            // replaced when overwrite is true.
            if (!overwrite && File.Exists(dest))
            {
                BesOutputLog.OutputError("Exists dest file :FileCopy");
                return BesErrorID.ErrorFileCopyExists;
            }
            // A case-insensitive match means src and dest name the same file, so success is
            // returned with nothing copied and status still 0. This check runs after the existence
            // checks: when the same path is given with overwrite false, File.Exists(dest) is true
            // and ErrorFileCopyExists is returned instead.
            if (string.Compare(src, dest, true) == 0)
            {
                return BesErrorID.ErrorSuccess;
            }

            // For a DataArchiver source, the server address and account must be non-empty and the
            // password non-null (it may be empty), and the login must succeed. Otherwise the
            // failure is logged and ErrorUserLoginOut is returned before any file is touched. A
            // new FileAccessTimeout is used when filetimeout is not set.
            if (wparam.protocol == Protocol.DataArchiver)
            {
                if (string.IsNullOrEmpty(wparam.serveraddress) || string.IsNullOrEmpty(wparam.account) || wparam.password == null)
                {
                    BesOutputLog.OutputDiskEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.CanMoveFile", src + "[DA login error]", dest), true);
                    return BesErrorID.ErrorUserLoginOut;
                }
                if (!DAMAccess.DAMLogin(new DAMAccess.DAMLoginInfo() {
                    Ipaddress = wparam.serveraddress,
                    AccountID = wparam.account,
                    password = wparam.password,
                    FATimeout = wparam.filetimeout != null ? wparam.filetimeout.Clone() : new FileAccessTimeout() }))
                {
                    BesOutputLog.OutputDiskEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.CanMoveFile", src + "[DA login error]", dest), true);
                    return BesErrorID.ErrorUserLoginOut;
                }
            }
            // A second login is made only when dest is on DataArchiver with Complete deletion and
            // its protocol, server, account or password differs from the source's. When all four
            // match, the source login above is used for the destination as well.
            if (wparam.destprotocol == Protocol.DataArchiver && wparam.destdeletetype == (int)DAMAccess.DAMDeletionType.Complete)
            {
                if (wparam.protocol != wparam.destprotocol ||
                    wparam.serveraddress != wparam.destserveraddress ||
                    wparam.account != wparam.destaccount ||
                    wparam.password != wparam.destpassword)
                {
                    if (string.IsNullOrEmpty(wparam.destserveraddress) || string.IsNullOrEmpty(wparam.destaccount) || wparam.destpassword == null)
                    {
                        BesOutputLog.OutputDiskEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.CanMoveFile", src, dest + "[DA login error]"), true);
                        return BesErrorID.ErrorUserLoginOut;
                    }
                    if (!DAMAccess.DAMLogin(new DAMAccess.DAMLoginInfo()
                    {
                        Ipaddress = wparam.destserveraddress,
                        AccountID = wparam.destaccount,
                        password = wparam.destpassword,
                        FATimeout = wparam.destfiletimeout != null ? wparam.destfiletimeout.Clone() : new FileAccessTimeout()
                    }))
                    {
                        BesOutputLog.OutputDiskEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.CanMoveFile", src, dest + "[DA login error]"), true);
                        return BesErrorID.ErrorUserLoginOut;
                    }
                }
            }

            // parentPathDir is read before the try so the finally block can remove a folder this
            // call created. bnist records that creation, and dcdb records any SuccessOffline
            // answer from the Complete deletion calls.
            var parentPathDir = Path.GetDirectoryName(dest);
            BesErrorID ret = BesErrorID.ErrorSuccess;
            bool bnist = false;
            bool dcdb = false;
            try
            {
                if (wparam.protocol == Protocol.DataArchiver)
                {
                    DAMAccess.DAMLoginInfo logininfo = new DAMAccess.DAMLoginInfo();
                    logininfo.Ipaddress = wparam.serveraddress;
                    logininfo.AccountID = wparam.account;
                    logininfo.password = wparam.password;
                    logininfo.FATimeout = wparam.filetimeout != null ? wparam.filetimeout.Clone() : new FileAccessTimeout();
                    List<string> csvpath = new List<string>();
                    List<DAMAccess.DAMonlineStatus> MigrationList = new List<DAMAccess.DAMonlineStatus>();
                    csvpath.Add(src);
                    // The online status is asked for the single source path. A null or empty
                    // result, or Offline or None for the first entry, ends the copy with
                    // ErrorFileinOfflineDA. This return sits inside the try, so the finally
                    // cleanup still runs.
                    MigrationList = DAMAccess.DAMGetOnlineStatus(logininfo, csvpath);
                    if (MigrationList == null || MigrationList.Count <= 0 ||
                        MigrationList[0] == DAMAccess.DAMonlineStatus.Offline || MigrationList[0] == DAMAccess.DAMonlineStatus.None)
                    {
                        BesOutputLog.OutputDiskEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.CanMoveFile", src + "[DA offline error]", dest), true);
                        return BesErrorID.ErrorFileinOfflineDA;
                    }
                }

                #region Checking directory
                // A dest with no directory part, such as a root like C:\ or a bare file name, has
                // no folder to write into. ret is set before the throw so the catch keeps
                // ErrorFileCreate and does not replace it with ErrorFileWrite.
                if (string.IsNullOrEmpty(parentPathDir))
                {
                    ret = BesErrorID.ErrorFileCreate;
                    throw new Exception("Not dest folder :FileCopy");
                }
                if (!Directory.Exists(parentPathDir))
                {
                    // bnist is set only when the folder is created here, so the finally block
                    // never removes a folder that existed before the call.
                    Directory.CreateDirectory(parentPathDir);
                    bnist = true;
                }
                #endregion
                
                // Overwrite
                if (File.Exists(dest))
                {
                    // For a DataArchiver dest with Complete deletion, the removal runs in a fixed
                    // order: DAMCompDeleteFile_Pre with the dest path, then File.Delete, then
                    // DAMCompDeleteFile with the same login info. SuccessOffline from either call
                    // sets dcdb. Any other error is logged but does not stop the copy.
                    if (wparam.destprotocol == Protocol.DataArchiver && wparam.destdeletetype == (int)DAMAccess.DAMDeletionType.Complete)
                    {
                        DAMAccess.DAMLoginInfo logininfo = new DAMAccess.DAMLoginInfo();
                        List<string> csvpath = new List<string>();
                        logininfo.Ipaddress = wparam.destserveraddress;
                        logininfo.AccountID = wparam.destaccount;
                        logininfo.password = wparam.destpassword;
                        logininfo.FATimeout = wparam.destfiletimeout != null ? wparam.destfiletimeout.Clone() : new FileAccessTimeout();
                        csvpath.Add(dest);
                        DAMAccess.DAMComError err = DAMAccess.DAMCompDeleteFile_Pre(logininfo, csvpath);
                        if (err == DAMAccess.DAMComError.SuccessOffline)
                        {
                            dcdb = true;
                        }
                        else if (err != DAMAccess.DAMComError.Success)
                        {
                            BesOutputLog.OutputDiskEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.CanMoveFile", src + "[Complete delete error]", dest), true);
                        }

                        // If File.Delete throws, control goes to the catch and the second
                        // DataArchiver call is not made.
                        File.Delete(dest);

                        err = DAMAccess.DAMCompDeleteFile(logininfo);
                        if(err == DAMAccess.DAMComError.SuccessOffline)
                        {
                            dcdb = true;
                        }
                        else if (err != DAMAccess.DAMComError.Success)
                        {
                            BesOutputLog.OutputDiskEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.CanMoveFile", src + "[Complete delete error]", dest), true);
                        }
                    }
                    else
                    {
                        File.Delete(dest);
                    }
                }

                // A move between paths with the same root is done as a rename through File.Move;
                // the root comparison ignores case, so C:\ and c:\ match. A move across roots, and
                // every copy, goes through the copy branch, which deletes src afterwards when
                // moving.
                if (move && string.Compare(Path.GetPathRoot(src), Path.GetPathRoot(dest), true) == 0)
                {
                    File.Move(src, dest);
                    status = 100.0;
                }
                else
                {
                    // The copy mode is fetched once from GetCopyMode and kept in isCopy for later
                    // calls. A value of false selects the buffered read/write loop; any other
                    // value selects File.Copy.
                    if (!isCopy.HasValue)
                    {
                        isCopy = GetCopyMode();
                    }

                    // numOfSleep counts chunks since the last pause. It starts at 1 so that the
                    // first pause comes after exactly specifiedNumOfSleep chunks.
                    int numOfSleep = 1;
                    if (isCopy == false)
                    {
                        #region Read/Write
                        long pos = 0;
                        int nReadBytes = 0;
                        FileStream rStm = null;
                        FileStream wStm = null;
                        try
                        {
                            // bufSize, waitTime and specifiedNumOfSleep use -1 to mean not yet
                            // loaded. Each is filled once from its getter and then reused by later
                            // copies.
                            if (-1 == bufSize)
                            {
                                bufSize = GetReadWriteBuffer();
                            }

                            if (-1 == waitTime)
                            {
                                waitTime = GetReadWriteWait();
                            }

                            if (-1 == specifiedNumOfSleep)
                            {
                                specifiedNumOfSleep = GetSpecifiedNumOfSleep();
                            }

                            // dest is opened with FileMode.Create, which truncates any file
                            // already there.
                            byte[] readBuf = new byte[bufSize];
                            rStm = File.Open(src, FileMode.Open, FileAccess.Read);
                            wStm = File.Open(dest, FileMode.Create, FileAccess.Write);
                            do
                            {
                                nReadBytes = rStm.Read(readBuf, 0, bufSize);
                                // A zero-byte read while pos is below Length aborts with
                                // ErrorFileRead. A zero-length source passes through once and
                                // writes nothing.
                                if (nReadBytes == 0 && pos < rStm.Length)
                                {
                                    ret = BesErrorID.ErrorFileRead;
                                    throw new System.Exception("ReadError:CopyFile");
                                }
                                wStm.Write(readBuf, 0, nReadBytes);
                                pos += nReadBytes;
                                // status is the share of source bytes written so far. For a
                                // 1000-byte file and a 256-byte buffer it goes 25.6, 51.2, 76.8,
                                // 100. For an empty source the division is 0/0 and gives NaN,
                                // which the later assignment of 100 replaces.
                                status = ((double)pos / (double)rStm.Length) * 100.0;

                                // When specifiedNumOfSleep is nonzero, the loop calls
                                // Thread.Sleep(waitTime) after every specifiedNumOfSleep chunks.
                                // With 3, it sleeps after chunks 3, 6, 9 and so on. A value of 0
                                // turns the pause off.
                                if (specifiedNumOfSleep != 0)
                                {
                                    if (numOfSleep >= specifiedNumOfSleep)
                                    {
                                        Thread.Sleep(waitTime);
                                        numOfSleep = 1;
                                    }
                                    else
                                    {
                                        numOfSleep++;
                                    }
                                }
                            } while (pos < rStm.Length);

                            // On the normal path the streams are closed and set to null here, so
                            // the finally block below only acts when an exception left one of them
                            // open.
                            if (rStm != null)
                            {
                                rStm.Close();
                                rStm.Dispose();
                                rStm = null;
                            }

                            if (wStm != null)
                            {
                                wStm.Close();
                                wStm.Dispose();
                                wStm = null;
                            }
                        }
                        finally
                        {
                            // Close errors in this block are swallowed so they do not replace the
                            // exception that brought control here.
                            if (rStm != null)
                            {
                                try
                                {
                                    rStm.Close();
                                    rStm.Dispose();
                                }
                                catch { }
                                rStm = null;
                            }
                            if (wStm != null)
                            {
                                try
                                {
                                    wStm.Close();
                                    wStm.Dispose();
                                }
                                catch { }
                                wStm = null;
                            }
                        }
                        #endregion
                    }
                    else
                    {
                        #region File.Copy
                        // The two-argument File.Copy does not overwrite; it depends on dest having
                        // been deleted above.
                        File.Copy(src, dest);
                        #endregion
                    }

                    // status is set to 100 for both copy branches, which also covers an empty
                    // source.
                    status = 100.0;

                    // For a move across roots, src is deleted through FWrapDeleteFile with
                    // tryForce true, and only after the copy is complete. If that delete fails,
                    // the exception sends control to the catch, which removes the new dest and
                    // reports the move as failed.
                    if (move && !BesErrorUtl.IsSuccess(FWrapDeleteFile(wparam, src, true)))
                    {
                        throw new System.Exception("DeleteError:CopyFile");
                    }
                    BesOutputLog.OutputDiskEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.CanMoveFile", src, dest), true);
                }
            }
            catch (Exception ex)
            {
                // On any exception, the access rules for src and dest are logged. Any file at dest
                // is deleted using the destination-side parameters from CreteFromDstParam. ret
                // keeps a code set earlier, such as ErrorFileCreate or ErrorFileRead, and
                // otherwise becomes ErrorFileWrite.
                PermitChk.OutLog_AccessRules(src, ex);
                PermitChk.OutLog_AccessRules(dest, null);

                BesOutputLog.OutputError(ex.Message);
                if (File.Exists(dest))
                {
                    FWrapDeleteFile(wparam.CreteFromDstParam(), dest, true);
                }
                if (ret == BesErrorID.ErrorSuccess)
                {
                    ret = BesErrorID.ErrorFileWrite;
                }

                BesOutputLog.OutputDiskEventLog(BesOutputLog.StringList(new string[] {
                            Msg.StringFormat("<RES>BESExtendServerClass.Basic.CannotMoveCopyFile", src, dest),
                            ex.Message }), false);
            }
            finally 
            {
                // This block runs after every path through the try, including the offline early
                // return. The dest folder is removed only if this call created it and it now holds
                // no files. Directory.GetFiles counts only files, so a folder that holds only
                // subfolders passes the check; Directory.Delete then throws, and that error is
                // ignored.
                try
                {
                    if (!string.IsNullOrEmpty(parentPathDir) &
                        bnist && Directory.Exists(parentPathDir) &&
                        Directory.GetFiles(parentPathDir).Length == 0)
                    {
                        Directory.Delete(parentPathDir);
                    }
                }
                catch { }

                try
                {
                    // The source folder check also runs for plain copies. It removes src's folder
                    // whenever that folder holds no files, for example after its last file has
                    // been moved out.
                    var srcPath = Path.GetDirectoryName(src);
                    if (!string.IsNullOrEmpty(srcPath) && Directory.Exists(srcPath) && Directory.GetFiles(srcPath).Length == 0)
                    {
                        Directory.Delete(srcPath);
                    }
                }
                catch { }
            }
            // ErrorSuccessDelOfflineDA replaces success only. A failure code is returned unchanged
            // even when dcdb was set.
            if (BesErrorUtl.IsSuccess(ret))
            {
                if (dcdb)
                {
                    ret = BesErrorID.ErrorSuccessDelOfflineDA;
                }
            }
            return ret;
        }
        
        /// <summary>
        /// CopyFolder sub function(non Login/Logout)
        /// </summary>
        /// <param name="src"></param>
        /// <param name="dest"></param>
        /// <param name="overwrite"></param>
        /// <param name="status"></param>
        /// <param name="fileCount"></param>
        /// <param name="errContinue">If error is occurred continue to process at next file</param>
        /// <param name="endFiles">End file list in the folder(Nullable)</param>
        /// <returns></returns>
        private static BesErrorID DArcCopyFolder(WrapperParam wparam,
            string src, string dest, bool overwrite, bool move,
            ref bool stop, bool errContinue, ref double status, ref int fileCount, ref List<string> endFiles)
        {
            // Copies or moves each file directly under src into dest through FWrapCopyFile and
            // records each success in endFiles; subfolders are not visited. status is passed to
            // each per-file copy, so it shows the progress of the file being processed. fileCount
            // is the number of files found.
            status = 0;
            // endFiles may be null. When given, it is cleared first so it lists only the files
            // finished by this call.
            if (endFiles != null)
            {
                endFiles.Clear();
            }
            if (string.IsNullOrEmpty(src) || string.IsNullOrEmpty(dest))
            {
                BesOutputLog.OutputError("InvalidParam:FolderCopy");
                return BesErrorID.ErrorGenericParam;
            }

            if (!Directory.Exists(src))
            {
                BesOutputLog.OutputError("Not find src:FolderCopy");
                return BesErrorID.ErrorFileStandby;
            }

            string[] files = Directory.GetFiles(src);
            BesErrorID berr;
            string buf;
            // Whether dest existed before the call decides whether an empty dest may be removed
            // when the loop stops early.
            bool existNoCopyDest = Directory.Exists(dest);
            bool dcdb = false;
            // When src holds no files, fileCount is 0, the loop is skipped and ErrorSuccess is
            // returned.
            fileCount = files.Length;
            foreach (string path in files)
            {
                buf = Path.Combine(dest, Path.GetFileName(path));

                berr = FWrapCopyFile(wparam, path, buf, overwrite, move, ref stop, ref status);
                // An offline DataArchiver success for one file is turned into ErrorSuccess here
                // and remembered in dcdb. The success test below sees a plain success, and the
                // folder result becomes ErrorSuccessDelOfflineDA if any file produced that code.
                if(berr== BesErrorID.ErrorSuccessDelOfflineDA)
                {
                    dcdb = true;
                    berr = BesErrorID.ErrorSuccess;
                }

                if (BesErrorUtl.IsSuccess(berr))
                {
                    if (endFiles != null)
                    {
                        // Each add is made under a lock on the list object itself.
                        lock (endFiles)
                        {
                            endFiles.Add(path);
                        }
                    }
                }
                else if (berr == BesErrorID.ErrorGenericCancel || (!BesErrorUtl.IsSuccess(berr) && !errContinue))
                {
                    #region Checking Directory
                    // ErrorGenericCancel always stops the loop. Any other failure stops it only
                    // when errContinue is false; with errContinue true, the failed file is skipped
                    // and the call can still return success. On stop, dest is removed only if this
                    // call created it and it holds no files; a failure to remove it is logged, and
                    // berr is returned.
                    try
                    {
                        if (!existNoCopyDest && Directory.Exists(dest) && Directory.GetFiles(dest).Length == 0)
                        {
                            Directory.Delete(dest);
                        }
                    }
                    catch (Exception e) { BesOutputLog.OutputDiskEventLog(e.Message, false); }
                    #endregion

                    return berr;
                }
            }
            // This is reached only when no file stopped the loop.
            if(dcdb)
            {
                return BesErrorID.ErrorSuccessDelOfflineDA;
            }
            return BesErrorID.ErrorSuccess;
        }
        
        /// <summary>
        /// Public delete of one file. It first logs in to the file's folder through
        /// FWrapLoginDrive. When the source protocol is DataArchiver with Complete deletion, it
        /// also makes a DataArchiver login. It then deletes through FWrapDeleteFile with tryForce.
        /// Login failures are returned unchanged, and any exception is logged and reported as
        /// ErrorFileDelete.
        /// </summary>
        public static BesErrorID DArcDeleteFile(WrapperParam wparam, string path, string account, string passwd, bool tryForce)
        {
            if (string.IsNullOrEmpty(path))
            {
                BesOutputLog.OutputError("Invalid param of path on DeleteFile method.");
                return BesErrorID.ErrorGenericParam;
            }

            try
            {
                BesErrorID login_res = FWrapLoginDrive(wparam, Path.GetDirectoryName(path), account, passwd, true, false);

                // Both this check and the next one return login_res unchanged, so
                // ErrorPathInvalidAccount and every other login failure reach the caller in the
                // same way.
                if (login_res == BesErrorID.ErrorPathInvalidAccount)
                {
                    return login_res;
                }

                if (!BesErrorUtl.IsSuccess(login_res))
                {
                    return login_res;
                }
                // The DataArchiver login runs before the delete, with the same checks on address,
                // account and null password as the copy path. Other protocols and deletion types
                // skip it.
                if (wparam.protocol == Protocol.DataArchiver && wparam.deletetype == (int)DAMAccess.DAMDeletionType.Complete)
                {
                    if (string.IsNullOrEmpty(wparam.serveraddress) || string.IsNullOrEmpty(wparam.account) || wparam.password == null)
                    {
                        BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.CannotDeleteFile", path + "[DA login error]"), false);
                        return BesErrorID.ErrorUserLoginOut;
                    }
                    if (!DAMAccess.DAMLogin(new DAMAccess.DAMLoginInfo() {
                        Ipaddress = wparam.serveraddress,
                        AccountID = wparam.account,
                        password = wparam.password,
                        FATimeout = wparam.filetimeout != null ? wparam.filetimeout.Clone() : new FileAccessTimeout() }))
                    {
                        BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.CannotDeleteFile", path + "[DA login error]"), false);
                        return BesErrorID.ErrorUserLoginOut;
                    }
                }

                return FWrapDeleteFile(wparam, path, tryForce);
            }
            catch (Exception ex)
            {
                BesOutputLog.OutputError(ex.Message);
                BesOutputLog.OutputDiskEventLog(BesOutputLog.StringList(new string[] {
                            Msg.StringFormat("<RES>BESExtendServerClass.Basic.CannotDeleteFile", path),
                            ex.Message }), false);
                return BesErrorID.ErrorFileDelete;
            }
        }

        /// <summary>
        /// DeleteFile sub function(non Login/Logout)
        /// </summary>
        /// <param name="path"></param>
        /// <param name="tryForce">read only to try delete or not</param>
        /// <returns></returns>
        private static BesErrorID DArcDeleteFile(WrapperParam wparam, string path, bool tryForce)
        {
            // Deletes one file without a drive login of its own. A missing file returns
            // ErrorNotFindFile. A read-only file returns ErrorFileReadOnly unless tryForce clears
            // the flag. A folder left with no files is removed afterwards.
            bool dcdb = false;
            if (string.IsNullOrEmpty(path))
            {
                BesOutputLog.OutputError("Invalid param of path on DeleteFile method.");
                return BesErrorID.ErrorGenericParam;
            }

            try
            {
                if (!File.Exists(path))
                {
                    return BesErrorID.ErrorNotFindFile;
                }

                FileAttributes atts = File.GetAttributes(path);
                if ((atts & FileAttributes.ReadOnly) != 0)
                {
                    // Readonly
                    if (!tryForce)
                    {
                        return BesErrorID.ErrorFileReadOnly;
                    }
                    else
                    {
                        // Only the ReadOnly bit is cleared; the other attributes are written back
                        // as they were.
                        atts &= ~FileAttributes.ReadOnly;
                        File.SetAttributes(path, atts);
                    }
                }

                // Under Complete deletion, File.Delete runs between DAMCompDeleteFile_Pre and
                // DAMCompDeleteFile. SuccessOffline from either call sets dcdb. Any other error is
                // logged, and the delete still goes ahead.
                if (wparam.protocol == Protocol.DataArchiver && wparam.deletetype == (int)DAMAccess.DAMDeletionType.Complete)
                {
                    DAMAccess.DAMLoginInfo logininfo = new DAMAccess.DAMLoginInfo();
                    List<string> csvpath = new List<string>();
                    logininfo.Ipaddress = wparam.serveraddress;
                    logininfo.AccountID = wparam.account;
                    logininfo.password = wparam.password;
                    logininfo.FATimeout = wparam.filetimeout != null ? wparam.filetimeout.Clone() : new FileAccessTimeout();
                    csvpath.Add(path);
                    DAMAccess.DAMComError err = DAMAccess.DAMCompDeleteFile_Pre(logininfo, csvpath);
                    if (err == DAMAccess.DAMComError.SuccessOffline)
                    {
                        dcdb = true;
                    }
                    else if (err != DAMAccess.DAMComError.Success)
                    {
                        BesOutputLog.OutputDiskEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.CanDeleteFile", path + "[Complete delete error]"), true);
                    }

                    File.Delete(path);

                    // The success entry is logged right after File.Delete and before the second
                    // DataArchiver call, so it is written even if that call then reports an error.
                    BesOutputLog.OutputDiskEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.CanDeleteFile", path), true);

                    err = DAMAccess.DAMCompDeleteFile(logininfo);
                    if (err == DAMAccess.DAMComError.SuccessOffline)
                    {
                        dcdb = true;
                    }
                    else if (err != DAMAccess.DAMComError.Success)
                    {
                        BesOutputLog.OutputDiskEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.CanDeleteFile", path + "[Complete delete error]"), true);
                    }
                }
                else
                {
                    File.Delete(path);

                    BesOutputLog.OutputDiskEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.CanDeleteFile", path), true);
                }

                #region If exits nothing file.delete upper folder

                // Removing the parent folder is best effort. Errors are swallowed so they never
                // turn a finished delete into a failure. A folder that still holds subfolders has
                // no files, passes the check, and makes Directory.Delete throw, so it is kept.
                try
                {
                    var dirPath = Path.GetDirectoryName(path);
                    if (!string.IsNullOrEmpty(dirPath) && Directory.Exists(dirPath) && Directory.GetFiles(dirPath).Length == 0)
                    {
                        Directory.Delete(dirPath);
                    } 
                }
                catch { }
                
                #endregion
            }
            catch (Exception ex)
            {
                BesOutputLog.OutputError(ex.Message);
                BesOutputLog.OutputDiskEventLog(BesOutputLog.StringList(new string[] {
                            Msg.StringFormat("<RES>BESExtendServerClass.Basic.CannotDeleteFile", path),
                            ex.Message }), false);
                return BesErrorID.ErrorFileDelete;
            }
            // dcdb is only reached on the success path; the catch returns ErrorFileDelete before
            // this point.
            if (dcdb)
            {
                return BesErrorID.ErrorSuccessDelOfflineDA;
            }
            return BesErrorID.ErrorSuccess;
        }
        
        /// <summary>
        /// DeleteFile sub function(non Login/Logout)
        /// </summary>
        /// <param name="path"></param>
        /// <param name="tryForce">read only to try delete or not</param>
        /// <returns></returns>
        private static BesErrorID DArcCheckDeleteFile(WrapperParam wparam, string path, string account, string passwd, bool tryForce)
        {
            // Checks whether path can be deleted without deleting it. It logs in, checks that the
            // file exists and whether it is read-only, picks a free name path-DelN, and, outside
            // DataArchiver Complete deletion, renames the file to that name and back. Any
            // exception in the attribute and rename steps returns ErrorFileDelete.
            if (string.IsNullOrEmpty(path))
            {
                BesOutputLog.OutputError("Invalid param of path on DeleteFile method.");
                return BesErrorID.ErrorGenericParam;
            }

            BesErrorID login_res = FWrapLoginDrive(wparam, Path.GetDirectoryName(path), account, passwd, true, false);

            if (login_res == BesErrorID.ErrorPathInvalidAccount)
            {
                return login_res;
            }

            if (!BesErrorUtl.IsSuccess(login_res))
            {
                return login_res;
            }

            // This existence check is outside the try, so a missing file returns ErrorNotFindFile
            // and not ErrorFileDelete.
            if (!File.Exists(path))
            {
                return BesErrorID.ErrorNotFindFile;
            }

            string tmpPath = null;
            int i = 0;
            try
            {
                FileAttributes atts = File.GetAttributes(path);
                if ((atts & FileAttributes.ReadOnly) != 0)
                {
                    // Readonly
                    if (!tryForce)
                    {
                        return BesErrorID.ErrorFileReadOnly;
                    }
                    else
                    {
                        // With tryForce, clearing the bit is a real change to the file, and it
                        // stays in place after this check returns.
                        atts &= ~FileAttributes.ReadOnly;
                        File.SetAttributes(path, atts);
                    }
                }

                // The loop tries path-Del0, path-Del1 and so on, and stops at the first name where
                // no file exists. For example, if a.txt-Del0 exists and a.txt-Del1 does not,
                // tmpPath is a.txt-Del1. The drive login is repeated before each try. A login
                // failure other than ErrorPathInvalidAccount also ends the loop, keeping the
                // current name.
                for (i = 0; i < Int32.MaxValue; i++)
                {
                    tmpPath = string.Format("{0}-Del{1}", path, i);
                    login_res = FWrapLoginDrive(wparam, Path.GetDirectoryName(path), account, passwd, true, false);

                    if (login_res == BesErrorID.ErrorPathInvalidAccount)
                    {
                        return login_res;
                    }
                    
                    if (!BesErrorUtl.IsSuccess(login_res) || !File.Exists(tmpPath)) {break;}
                }

                // The file is renamed to tmpPath and straight back, which tests whether it can be
                // moved and leaves it under its own name when both moves succeed. A throw from
                // either move returns ErrorFileDelete. For DataArchiver with Complete deletion,
                // the rename is skipped and only the earlier checks count.
                if (wparam.protocol != Protocol.DataArchiver || wparam.deletetype != (int)DAMAccess.DAMDeletionType.Complete)
                {
                    File.Move(path, tmpPath);
                    File.Move(tmpPath, path);
                }
            }
            catch
            {
                return BesErrorID.ErrorFileDelete;
            }

            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// DeleteFolder sub function(non Login/Logout)
        /// </summary>
        /// <param name="path"></param>
        /// <param name="account"></param>
        /// <param name="passwd"></param>
        /// <param name="tryForce">read only to try delete or not</param>
        /// <returns></returns>
        private static BesErrorID DArcDeleteFolder(WrapperParam wparam, 
            string path, string account, string passwd, bool tryForce)
        {
            // Deletes each file directly under path through FWrapDeleteFile, then removes path
            // itself if no files remain; subfolders are not entered. It stops at the first file
            // that fails and returns that code, so the remaining files are left in place.
            bool dcdb = false;
            try
            {
                if (string.IsNullOrEmpty(path))
                {
                    BesOutputLog.OutputError("Invalid param of path on DeleteFile method.");
                    return BesErrorID.ErrorGenericParam;
                }

                // A drive login is made only when an account is given. An empty account reads the
                // folder without one.
                if (!string.IsNullOrEmpty(account))
                {
                    BesErrorID login_res = FWrapLoginDrive(wparam, path, account, passwd, true, false);
                    
                    if (!BesErrorUtl.IsSuccess(login_res))
                    {
                        BesOutputLog.OutputError("Not find the path on DeleteFile method.");
                        return login_res;
                    }
                }

                // Directory.GetFiles throws for a missing folder, and the catch turns that into
                // ErrorPathDelete.
                string[] files = Directory.GetFiles(path);
                foreach (string filePath in files)
                {
                    BesErrorID res = FWrapDeleteFile(wparam, filePath, account, passwd, tryForce);
                    // An offline DataArchiver success is turned back into success for the check
                    // below, and dcdb carries it to the final return code.
                    if(res== BesErrorID.ErrorSuccessDelOfflineDA)
                    {
                        dcdb = true;
                        res = BesErrorID.ErrorSuccess;
                    }
                    if (!BesErrorUtl.IsSuccess(res))
                    {
                        return res;
                    }
                }

                // With tryForce, the read-only flag is first cleared on the folder itself.
                // Directory.Delete is not recursive, so a folder that still holds subfolders
                // throws, and the call returns ErrorPathDelete even though its files were deleted.
                if (Directory.Exists(path) && Directory.GetFiles(path).Length == 0)
                {
                    if (tryForce)
                    {
                        File.SetAttributes(path, File.GetAttributes(path) & ~FileAttributes.ReadOnly);
                    }
                    Directory.Delete(path);
                }
            }
            catch(Exception ex)
            {
                BesOutputLog.OutputError(ex.Message);
                return BesErrorID.ErrorPathDelete;
            }
            // ErrorSuccessDelOfflineDA is returned when any file's delete reported it and no later
            // step failed.
            if (dcdb)
            {
                return BesErrorID.ErrorSuccessDelOfflineDA;
            }
            return BesErrorID.ErrorSuccess;
        }
    }
}
