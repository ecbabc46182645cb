/*
 * Builds drive listings for browsing and copies or moves single files, with extra steps when
 * either side uses the DataArchiver protocol. DArcGetServerDriveInfo fills one SrvDriveInfo from
 * local drives and then from a UNC network entry. It hands folder walks to SearchServerFolderInfo
 * and the FWrap helpers, and returns false once err is no longer Success. DArcCopyFile checks its
 * arguments and logs in to DataArchiver where needed. It then replaces any existing destination
 * and either renames the file or streams it in 51200-byte chunks, reporting progress through
 * status and checking stop before each chunk. Its finally block closes streams and removes folders
 * left with no files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Local;

namespace Lorvolin.PRIVATRA.ICV.BES.Utility
{
    internal partial class BesUtil
    {
        /// <summary>
        /// Returns true only when err.errID is Success after both parts run. The lDrive part runs
        /// first, and a failure there returns before nDrive is looked at. Entries already added to
        /// driveInfo.driveRoot stay in it when false is returned.
        /// </summary>
        private static bool DArcGetServerDriveInfo(out Lorvolin.PRIVATRA.ICV.BES.Base.SrvDriveInfo driveInfo, List<string> ignFolder, Lorvolin.PRIVATRA.ICV.BES.Base.LogicalDriveSearchParam.LogicalDrive lDrive, Lorvolin.PRIVATRA.ICV.BES.Base.LogicalDriveSearchParam.NetworkDrive nDrive, out Lorvolin.PRIVATRA.ICV.BES.Base.DBErrorInfo err)
        {
            driveInfo = new Lorvolin.PRIVATRA.ICV.BES.Base.SrvDriveInfo();
            driveInfo.driveRoot = new List<Lorvolin.PRIVATRA.ICV.BES.Base.SrvDriveRoot>();
            err = new Lorvolin.PRIVATRA.ICV.BES.Base.DBErrorInfo();
            Lorvolin.PRIVATRA.ICV.BES.Base.SrvDriveRoot driveRoot = null;
            if (lDrive != null)
            {
                // The local part accepts an empty startPath, which lists every usable drive, or a
                // path that does not begin with two backslashes. A UNC start path here is rejected
                // with InvalidParam below.
                if (string.IsNullOrEmpty(lDrive.startPath) || lDrive.startPath.IndexOf("\\\\") != 0)
                {
                    DriveInfo[] drives = System.IO.DriveInfo.GetDrives();
                    foreach (var drive in drives)
                    {
                        // The try wraps each drive on its own, so an exception from one drive is
                        // logged and the loop goes on to the next. err is overwritten by each
                        // folder search, so the last search run decides the check after the loop.
                        try
                        {
                            if (drive.DriveType == DriveType.Fixed || drive.DriveType == DriveType.Network || drive.DriveType == DriveType.Removable)
                            {
                                if (drive.IsReady)
                                {
                                    // With a start path only its drive is kept. For example,
                                    // "D:\data\x" gives the root "D:\", which matches drive.Name
                                    // "D:\" with case ignored.
                                    if (string.IsNullOrEmpty(lDrive.startPath) || drive.Name.Equals(Directory.GetDirectoryRoot(lDrive.startPath), StringComparison.OrdinalIgnoreCase))
                                    {
                                        driveRoot = new Lorvolin.PRIVATRA.ICV.BES.Base.SrvDriveRoot();
                                        driveRoot.driveInfo = new List<Lorvolin.PRIVATRA.ICV.BES.Base.SrvDriveElement>();
                                        driveRoot.baseInfo = new Lorvolin.PRIVATRA.ICV.BES.Base.BaseDriveInfo();
                                        driveRoot.baseInfo.availableFreeSpace = drive.AvailableFreeSpace;
                                        driveRoot.baseInfo.driveFormat = drive.DriveFormat;
                                        driveRoot.baseInfo.driveType = drive.DriveType;
                                        driveRoot.baseInfo.name = drive.Name;
                                        driveRoot.baseInfo.ready = drive.IsReady;
                                        driveRoot.baseInfo.totalFreeSpace = drive.TotalFreeSpace;
                                        driveRoot.baseInfo.totalSize = drive.TotalSize;
                                        driveRoot.baseInfo.volumeLabel = drive.VolumeLabel;
                                        // The margin is derived from the drive's total size by
                                        // GetLibraryMarginBytes and stored with the other size
                                        // figures.
                                        driveRoot.baseInfo.libraryMarginSize = GetLibraryMarginBytes(drive.TotalSize);
                                        // A null hierarchy searches with a null depth. A value of
                                        // 0 or less adds the drive with base info only. A value of
                                        // 3 passes 2, so each level down takes one off.
                                        if (!lDrive.hierarchy.HasValue || lDrive.hierarchy > 0)
                                        {
                                            // The search starts at the given folder when there is
                                            // one, otherwise at the drive root such as "C:\".
                                            if (!string.IsNullOrEmpty(lDrive.startPath))
                                            {
                                                SearchServerFolderInfo(ref driveRoot.driveInfo, lDrive.startPath, ignFolder, lDrive.hierarchy.HasValue ? lDrive.hierarchy - 1 : null, null, null, out err);
                                            }
                                            else
                                            {
                                                SearchServerFolderInfo(ref driveRoot.driveInfo, drive.Name, ignFolder, lDrive.hierarchy.HasValue ? lDrive.hierarchy - 1 : null, null, null, out err);
                                            }
                                        }
                                        Base.SrvDriveRoot driveRoot1 = driveRoot;
                                        driveInfo.driveRoot.Add(driveRoot1);
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Lorvolin.PRIVATRA.ICV.BES.Local.BesOutputLog.OutputError(ex.Message);
                        }
                    }
                }
                else
                {
                    if (lDrive != null)
                    {
                        err.errID = Lorvolin.PRIVATRA.ICV.BES.Base.DBErrorID.InvalidParam;
                    }
                }
            }
            // Stops before the network part so a local error is not overwritten by a later network
            // result.
            if (err.errID != Lorvolin.PRIVATRA.ICV.BES.Base.DBErrorID.Success)
            {
                return false;
            }
            if (nDrive != null)
            {
                // The network part needs an empty start path or one that begins with two
                // backslashes; anything else sets InvalidParam.
                if (string.IsNullOrEmpty(nDrive.startPath) || nDrive.startPath.IndexOf("\\\\") == 0)
                {
                    // Trailing backslashes are trimmed, so "\\srv\" becomes "\\srv" and falls into
                    // the server-only case below.
                    string rawPath = string.IsNullOrEmpty(nDrive.startPath) ? null : nDrive.startPath.TrimEnd('\\');
                    driveRoot = new Lorvolin.PRIVATRA.ICV.BES.Base.SrvDriveRoot();
                    driveRoot.driveInfo = new List<Lorvolin.PRIVATRA.ICV.BES.Base.SrvDriveElement>();
                    driveRoot.baseInfo = new Lorvolin.PRIVATRA.ICV.BES.Base.BaseDriveInfo();
                    // The network root is marked Network and ready without probing it; name and
                    // sizes are filled only in the branches that know them.
                    driveRoot.baseInfo.driveType = System.IO.DriveType.Network;
                    driveRoot.baseInfo.ready = true;
                    WrapperParam param = new WrapperParam(nDrive);
                    // The trimmed path picks the work: empty lists network PCs, "\\srv" with no
                    // further backslash lists shares, and "\\srv\share\dir" reads sizes and
                    // searches folders.
                    if (string.IsNullOrEmpty(rawPath))
                    {
                        FWrapSearchNetworkPC(param, ref driveRoot.driveInfo, out err);
                    }
                    else if (rawPath.IndexOf("\\\\") == 0 && rawPath.IndexOf("\\", 2) < 0)
                    {
                        driveRoot.baseInfo.name = rawPath;
                        FWrapGetShareFolder(param, rawPath, ref driveRoot.driveInfo, nDrive.account, nDrive.password, out err);
                    }
                    else if (rawPath.IndexOf("\\\\") == 0 && rawPath.IndexOf("\\", 2) >= 0)
                    {
                        ulong nAvailable;
                        ulong nTotal;
                        ulong nFree;
                        // The three sizes come back as unsigned values through out parameters,
                        // using the entry's account and password.
                        var res1 = FWrapGetDriveSize(param, rawPath, nDrive.account, nDrive.password, out nAvailable, out nTotal, out nFree);
                        // An invalid account becomes PathInvalidAccount and skips the folder
                        // search. Every other result goes on to fill the sizes.
                        if (Lorvolin.PRIVATRA.ICV.BES.ErrorID.BesErrorID.ErrorPathInvalidAccount == res1)
                        {
                            err.errID = Lorvolin.PRIVATRA.ICV.BES.Base.DBErrorID.PathInvalidAccount;
                        }
                        else
                        {
                            // For DataArchiver the full path is kept as the name. Otherwise
                            // Path.GetPathRoot reduces "\\srv\share\dir" to "\\srv\share".
                            if (param.protocol == Protocol.DataArchiver)
                            {
                                driveRoot.baseInfo.name = rawPath;
                            }
                            else
                            {
                                driveRoot.baseInfo.name = System.IO.Path.GetPathRoot(rawPath);
                            }
                            // Casts ulong to long for BaseDriveInfo, which holds signed sizes like
                            // the local drive branch.
                            driveRoot.baseInfo.availableFreeSpace = (long)nAvailable;
                            driveRoot.baseInfo.totalSize = (long)nTotal;
                            driveRoot.baseInfo.totalFreeSpace = (long)nFree;
                            driveRoot.baseInfo.libraryMarginSize = GetLibraryMarginBytes((long)nTotal);
                            // Depth is reduced by one, as for local drives; a null hierarchy is
                            // passed through as null.
                            FWrapSearchServerFolderInfo(param, ref driveRoot.driveInfo, rawPath, null, nDrive.hierarchy.HasValue ? nDrive.hierarchy - 1 : null, nDrive.account, nDrive.password, out err);
                        }
                    }
                    else
                    {
                        err.errID = Lorvolin.PRIVATRA.ICV.BES.Base.DBErrorID.InvalidParam;
                    }
                    // The network root is added even when err was set in the branches above.
                    driveInfo.driveRoot.Add(driveRoot);
                }
                else
                {
                    if (nDrive != null)
                    {
                        err.errID = Lorvolin.PRIVATRA.ICV.BES.Base.DBErrorID.InvalidParam;
                    }
                }
            }
            if (err.errID != Lorvolin.PRIVATRA.ICV.BES.Base.DBErrorID.Success)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Copies or moves src to dest and returns a BesErrorID. status runs from 0 to 100, and
        /// stop is read before each chunk to cancel.
        /// </summary>
        private static Lorvolin.PRIVATRA.ICV.BES.ErrorID.BesErrorID DArcCopyFile(WrapperParam wparam, string src, string dest, bool overwrite, bool move, ref bool stop, ref double status)
        {
            // status is reset first so an early return reports 0 progress.
            status = 0;
            if (string.IsNullOrEmpty(src) || string.IsNullOrEmpty(dest))
            {
                Lorvolin.PRIVATRA.ICV.BES.Local.BesOutputLog.OutputError("InvalidParam:FileCopy");
                return Lorvolin.PRIVATRA.ICV.BES.ErrorID.BesErrorID.ErrorGenericParam;
            }
            if (!File.Exists(src))
            {
                Lorvolin.PRIVATRA.ICV.BES.Local.BesOutputLog.OutputError("Not find src:FileCopy");
                return Lorvolin.PRIVATRA.ICV.BES.ErrorID.BesErrorID.ErrorFileStandby;
            }
            if (!overwrite && File.Exists(dest))
            {
                Lorvolin.PRIVATRA.ICV.BES.Local.BesOutputLog.OutputError("Exists dest file :FileCopy");
                return Lorvolin.PRIVATRA.ICV.BES.ErrorID.BesErrorID.ErrorFileCopyExists;
            }
            // The same path, ignoring case, counts as success with no I/O. This check comes after
            // the existence checks, so src equal to dest with overwrite false returns
            // ErrorFileCopyExists.
            if (String.Compare(src, dest, true) == 0)
            {
                return Lorvolin.PRIVATRA.ICV.BES.ErrorID.BesErrorID.ErrorSuccess;
            }

            // A DataArchiver source needs an address, an account and a non-null password, plus a
            // working login, before anything is touched.
            if (wparam.protocol == Protocol.DataArchiver)
            {
                if (string.IsNullOrEmpty(wparam.serveraddress) || string.IsNullOrEmpty(wparam.account) || wparam.password == null)
                {
                    Lorvolin.PRIVATRA.ICV.BES.Local.BesOutputLog.OutputDiskEventLog(Lorvolin.PRIVATRA.ICV.BES.Local.BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.CanMoveFile", src + "[DA login error]", dest), true);
                    return Lorvolin.PRIVATRA.ICV.BES.ErrorID.BesErrorID.ErrorUserLoginOut;
                }
                DAMAccess.DAMLoginInfo damInfo = new DAMAccess.DAMLoginInfo()
                {
                    Ipaddress = wparam.serveraddress,
                    AccountID = wparam.account,
                    password = wparam.password,
                    FATimeout = wparam.filetimeout != null ? wparam.filetimeout.Clone() : new FileAccessTimeout()
                };
                if (!DAMAccess.DAMLogin(damInfo))
                {
                    Lorvolin.PRIVATRA.ICV.BES.Local.BesOutputLog.OutputDiskEventLog(Lorvolin.PRIVATRA.ICV.BES.Local.BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.CanMoveFile", src + "[DA login error]", dest), true);
                    return Lorvolin.PRIVATRA.ICV.BES.ErrorID.BesErrorID.ErrorUserLoginOut;
                }
            }
            // A separate destination login is made only when the destination uses complete
            // deletion and its protocol, address, account or password differ from the source. When
            // they match, the source login is not repeated.
            if (wparam.destprotocol == Protocol.DataArchiver && wparam.destdeletetype == (int)DAMAccess.DAMDeletionType.Complete)
            {
                if (wparam.protocol != wparam.destprotocol || wparam.serveraddress != wparam.destserveraddress || wparam.account != wparam.destaccount || wparam.password != wparam.destpassword)
                {
                    if (string.IsNullOrEmpty(wparam.destserveraddress) || string.IsNullOrEmpty(wparam.destaccount) || wparam.destpassword == null)
                    {
                        Lorvolin.PRIVATRA.ICV.BES.Local.BesOutputLog.OutputDiskEventLog(Lorvolin.PRIVATRA.ICV.BES.Local.BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.CanMoveFile", src, dest + "[DA login error]"), true);
                        return Lorvolin.PRIVATRA.ICV.BES.ErrorID.BesErrorID.ErrorUserLoginOut;
                    }
                    DAMAccess.DAMLoginInfo damInfo = new DAMAccess.DAMLoginInfo()
                    {
                        Ipaddress = wparam.destserveraddress,
                        AccountID = wparam.destaccount,
                        password = wparam.destpassword,
                        FATimeout = wparam.destfiletimeout != null ? wparam.destfiletimeout.Clone() : new FileAccessTimeout()
                    };
                    if (!DAMAccess.DAMLogin(damInfo))
                    {
                        Lorvolin.PRIVATRA.ICV.BES.Local.BesOutputLog.OutputDiskEventLog(Lorvolin.PRIVATRA.ICV.BES.Local.BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.CanMoveFile", src, dest + "[DA login error]"), true);
                        return Lorvolin.PRIVATRA.ICV.BES.ErrorID.BesErrorID.ErrorUserLoginOut;
                    }
                }
            }

            string dirPath = null;
            Lorvolin.PRIVATRA.ICV.BES.ErrorID.BesErrorID res = Lorvolin.PRIVATRA.ICV.BES.ErrorID.BesErrorID.ErrorSuccess;
            bool mkdir = false;
            // The chunk size is 51200 bytes; the Read call below uses the same literal.
            Byte[] buffer = new Byte[51200];
            long pos = 0;
            int read = 0;
            FileStream rfs = null;
            FileStream wfs = null;
            // sc counts chunks between short pauses. It climbs 0 through 10, and on the next chunk
            // it is 11, which sleeps 1 ms and resets. So a pause comes on every 12th chunk, about
            // 614400 bytes.
            int sc = 0;
            // Set when complete deletion reports SuccessOffline; on success it turns the result
            // into ErrorSuccessDelOfflineDA.
            bool daOffline = false;
            try
            {
                if (wparam.protocol == Protocol.DataArchiver)
                {
                    DAMAccess.DAMLoginInfo damInfo = new DAMAccess.DAMLoginInfo()
                    {
                        Ipaddress = wparam.serveraddress,
                        AccountID = wparam.account,
                        password = wparam.password,
                        FATimeout = wparam.filetimeout != null ? wparam.filetimeout.Clone() : new FileAccessTimeout()
                    };
                    List<string> lstCheckPath = new List<string>();
                    lstCheckPath.Add(src);
                    List<DAMAccess.DAMonlineStatus> lstresult = new List<DAMAccess.DAMonlineStatus>();
                    // A null or empty result, Offline, or NoManaged for src returns
                    // ErrorFileinOfflineDA. That return is inside the try, so the finally block
                    // still runs.
                    lstresult = DAMAccess.DAMGetOnlineStatus(damInfo, lstCheckPath);
                    if (lstresult == null || lstresult.Count <= 0 ||
                        lstresult[0] == DAMAccess.DAMonlineStatus.Offline ||
                        lstresult[0] == DAMAccess.DAMonlineStatus.NoManaged)
                    {
                        Lorvolin.PRIVATRA.ICV.BES.Local.BesOutputLog.OutputDiskEventLog(Lorvolin.PRIVATRA.ICV.BES.Local.BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.CanMoveFile", src + "[DA offline error]", dest), true);
                        return Lorvolin.PRIVATRA.ICV.BES.ErrorID.BesErrorID.ErrorFileinOfflineDA;    // DAオフライン
                    }
                }
                // A destination with no folder part, such as a bare "file.txt", gives an empty
                // dirPath and ends as ErrorFileCreate.
                dirPath = Path.GetDirectoryName(dest);
                if (string.IsNullOrEmpty(dirPath))
                {
                    res = Lorvolin.PRIVATRA.ICV.BES.ErrorID.BesErrorID.ErrorFileCreate;
                    // res is set before each throw so the catch keeps this specific code instead
                    // of the default ErrorFileWrite.
                    throw new System.Exception("Not dest folder :FileCopy");
                }
                if (!Directory.Exists(dirPath))
                {
                    Directory.CreateDirectory(dirPath);
                    // Records that this call created the folder, so finally may remove it if it
                    // stays empty.
                    mkdir = true;
                }
                // An existing destination is reached here only when overwrite was allowed, and it
                // is removed before the new data is written.
                if (File.Exists(dest))
                {
                    if (wparam.destprotocol == Protocol.DataArchiver && wparam.destdeletetype == (int)DAMAccess.DAMDeletionType.Complete)
                    {
                        DAMAccess.DAMLoginInfo damInfo = new DAMAccess.DAMLoginInfo();
                        List<string> lstCheckPath = new List<string>();
                        damInfo.Ipaddress = wparam.destserveraddress;
                        damInfo.AccountID = wparam.destaccount;
                        damInfo.password = wparam.destpassword;
                        damInfo.FATimeout = wparam.destfiletimeout != null ? wparam.destfiletimeout.Clone() : new FileAccessTimeout(); ;
                        lstCheckPath.Add(dest);

                        // Complete deletion runs in two phases. The Pre call registers the path,
                        // the file is deleted, and DAMCompDeleteFile finishes with the same login
                        // info. A failure in either phase is logged but does not stop the copy.
                        DAMAccess.DAMComError delResult = DAMAccess.DAMCompDeleteFile_Pre(damInfo, lstCheckPath);
                        if (DAMAccess.DAMComError.SuccessOffline == delResult)
                        {
                            daOffline = true;
                        }
                        else if (DAMAccess.DAMComError.Success != delResult)
                        {
                            Lorvolin.PRIVATRA.ICV.BES.Local.BesOutputLog.OutputDiskEventLog(Lorvolin.PRIVATRA.ICV.BES.Local.BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.CanMoveFile", src + "[Complete delete error]", dest), true);
                        }
                        File.Delete(dest);
                        delResult = DAMAccess.DAMCompDeleteFile(damInfo);
                        if (DAMAccess.DAMComError.SuccessOffline == delResult)
                        {
                            daOffline = true;
                        }
                        else if (DAMAccess.DAMComError.Success != delResult)
                        {
                            Lorvolin.PRIVATRA.ICV.BES.Local.BesOutputLog.OutputDiskEventLog(Lorvolin.PRIVATRA.ICV.BES.Local.BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.CanMoveFile", src + "[Complete delete error]", dest), true);
                        }
                    }
                    else
                    {
                        File.Delete(dest);
                    }
                }
                // A move between paths whose roots match, ignoring case, is a plain File.Move.
                // Other moves and all copies stream the data and then delete the source.
                if (move && String.Compare(System.IO.Path.GetPathRoot(src), System.IO.Path.GetPathRoot(dest), true) == 0)
                {
                    File.Move(src, dest);
                    status = 100;
                }
                else
                {
                    rfs = File.Open(src, FileMode.Open, FileAccess.Read);
                    wfs = File.Open(dest, FileMode.Create, FileAccess.Write);
                    // The loop ends when stop is set or every byte is written. A zero-byte read
                    // before the end means the source ended early and gives ErrorFileRead.
                    while (!stop && pos < rfs.Length)
                    {
                        read = rfs.Read(buffer, 0, 51200);
                        if (read == 0)
                        {
                            res = Lorvolin.PRIVATRA.ICV.BES.ErrorID.BesErrorID.ErrorFileRead;
                            throw new System.Exception("ReadError:CopyFile");
                        }
                        wfs.Write(buffer, 0, read);
                        pos += read;
                        // Progress as a percentage, for example 102400 of 409600 bytes gives 25.
                        status = (double)pos / (double)rfs.Length * 100;
                        if (sc > 10)
                        {
                            System.Threading.Thread.Sleep(1);
                            sc = 0;
                        }
                        else
                        {
                            sc++;
                        }
                    }
                    // A cancel returns ErrorGenericCancel, and the catch deletes the partly
                    // written destination.
                    if (stop)
                    {
                        res = Lorvolin.PRIVATRA.ICV.BES.ErrorID.BesErrorID.ErrorGenericCancel;
                        throw new System.Exception("UserCancel:CopyFile");
                    }
                    status = 100;
                    // Both streams are closed before the source is deleted, so the delete below
                    // does not meet a handle this method still holds.
                    if (rfs != null)
                    {
                        rfs.Close();
                        rfs.Dispose();
                        rfs = null;
                    }
                    if (wfs != null)
                    {
                        wfs.Close();
                        wfs.Dispose();
                        wfs = null;
                    }
                    if (move)
                    {
                        // If the source cannot be deleted, the catch runs with res still
                        // ErrorSuccess. It returns ErrorFileWrite and deletes the copied
                        // destination, so src remains the only copy.
                        if (!BesErrorUtl.IsSuccess(FWrapDeleteFile(wparam, src, true)))
                        {
                            throw new System.Exception("DeleteError:CopyFile");
                        }
                    }
                    Lorvolin.PRIVATRA.ICV.BES.Local.BesOutputLog.OutputDiskEventLog(Lorvolin.PRIVATRA.ICV.BES.Local.BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.CanMoveFile", src, dest), true);
                }
            }
            catch (Exception e)
            {
                // Access rules are logged for src with the exception and for dest without it.
                PermitChk.OutLog_AccessRules(src, e);
                PermitChk.OutLog_AccessRules(dest, null);
                Lorvolin.PRIVATRA.ICV.BES.Local.BesOutputLog.OutputError(e.Message);
                if (rfs != null)
                {
                    try
                    {
                        rfs.Close();
                        rfs.Dispose();
                    }
                    catch { }
                    rfs = null;
                }
                if (wfs != null)
                {
                    try
                    {
                        wfs.Close();
                        wfs.Dispose();
                    }
                    catch { }
                    wfs = null;
                }
                // Whatever reached dest is removed using the destination-side settings from
                // CreteFromDstParam, not the source ones.
                if (File.Exists(dest))
                {
                    FWrapDeleteFile(wparam.CreteFromDstParam(), dest, true);
                }
                // A failure that did not set a specific code is reported as ErrorFileWrite.
                if (res == Lorvolin.PRIVATRA.ICV.BES.ErrorID.BesErrorID.ErrorSuccess)
                {
                    res = Lorvolin.PRIVATRA.ICV.BES.ErrorID.BesErrorID.ErrorFileWrite;
                }
                Lorvolin.PRIVATRA.ICV.BES.Local.BesOutputLog.OutputDiskEventLog(Lorvolin.PRIVATRA.ICV.BES.Local.BesOutputLog.StringList(Lorvolin.PRIVATRA.ICV.BES.Local.BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.CannotMoveCopyFile", src, dest), e.Message), false);
            }
            finally
            {
                // Closes any stream still open whichever way the try ended; close errors are
                // ignored.
                if (rfs != null)
                {
                    try
                    {
                        rfs.Close();
                        rfs.Dispose();
                    }
                    catch { }
                    rfs = null;
                }
                if (wfs != null)
                {
                    try
                    {
                        wfs.Close();
                        wfs.Dispose();
                    }
                    catch { }
                    wfs = null;
                }
                try
                {
                    // Removes the destination folder only if this call created it and it holds no
                    // files. Directory.Delete is not recursive, so a folder that still has
                    // subfolders throws, and the empty catch ignores it.
                    if (!string.IsNullOrEmpty(dirPath) && mkdir && Directory.Exists(dirPath) && Directory.GetFiles(dirPath).Length == 0)
                    {
                        Directory.Delete(dirPath);
                    }
                }
                catch { }
                try
                {
                    // Deletes the source's parent folder whenever it holds no files, for example
                    // after a move emptied it. This runs on every path through the method, and
                    // errors are ignored.
                    string parentPath = Path.GetDirectoryName(src);
                    if (!string.IsNullOrEmpty(parentPath) && Directory.Exists(parentPath) && Directory.GetFiles(parentPath).Length == 0)
                    {
                        Directory.Delete(parentPath);
                    }
                }
                catch { }
            }

            // The offline marker changes only a successful result, so failure codes are returned
            // unchanged.
            if (BesErrorUtl.IsSuccess(res))
            {
                if (daOffline)
                {
                    res = BesErrorID.ErrorSuccessDelOfflineDA;
                }
            }
            return res;
        }
    }
}
