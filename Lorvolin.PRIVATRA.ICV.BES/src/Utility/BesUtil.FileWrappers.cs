/*
 * Static helpers for the server side: resolving a case-file number to its database ID (optionally
 * creating the row), splitting a dotted IPv4 string into four bytes, reading polling flags from
 * the server network settings, summing drive capacities and grouping drives by e-mail, reading the
 * desktop heap size, and a set of FWrap methods that route file operations by the protocols in a
 * WrapperParam. Most routers send Microsoft Azure, and for some operations DataArchiver, to their
 * own handlers, and send every other protocol, or a null WrapperParam, to the plain
 * implementation. The only shared state is the cached PollEnable flag, guarded by pollLock and
 * reset by ClearPollEnable. Database and settings managers are created per call and disposed in a
 * finally block.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Management;
using System.Timers;
using System.Windows;
using System.Net;

using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.COMMON;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Microsoft.Azure.Storage.DataMovement;
using Microsoft.Azure.Storage.Blob;
using Microsoft.Azure.Storage;

namespace Lorvolin.PRIVATRA.ICV.BES.Utility
{
    internal partial class BesUtil
    {
        /// <summary>
        /// Looks up a case file by its number. On success casefileID is the first match's ID; when
        /// there is no match it is the ID returned by Add if create is true, or 0 if create is
        /// false, which still counts as success. An empty number gives ErrorGenericParam, a failed
        /// search or any exception gives ErrorGenericElse with ID 0, and a failed insert returns
        /// Add's own error code.
        /// </summary>
        protected static BesErrorID IsExistsCaseFile(string caseFileNumber, bool create, out int casefileID)
        {
            // Set first so that every early return, including the parameter check, leaves a
            // defined ID.
            casefileID = 0;

            if (string.IsNullOrEmpty(caseFileNumber))
            {
                return BesErrorID.ErrorGenericParam;
            }

            // Created before the try, so the finally block disposes it on every path that gets
            // past this line.
            ICaseFileManager caseManager = CreateBaseInstance.CreateCaseFileManager(true);
            CaseFileSearchParam param = new CaseFileSearchParam();
            
            try
            {
                // The number's LIKE wildcards are escaped, so it is compared whole and
                // case-insensitively. The first row returned is taken as the case file.
                param.number = UtilFunc.Wild(caseFileNumber, true, false);
                param.collate = StringCollate.GeneralCI;

                CaseFileSearchResult result = null;
                DBErrorInfo dbErrorInfo;
                BesErrorID besErrID;

                // A null result or a null info list is treated as a failed search; an empty list
                // is different and means the number was not found.
                besErrID = caseManager.SearchList(param, out result, out dbErrorInfo);
                if (!besErrID.IsSuccess() || result == null || result.info == null)
                {
                    return BesErrorID.ErrorGenericElse;
                }
                // Only a missing case file with create set is inserted; Add fills casefileID, and
                // because result.info stays empty the copy below does not overwrite it.
                if (create && result.info.Count == 0)
                {
                    CaseFileSet info = new CaseFileSet();
                    info.reqInfo.number = caseFileNumber;
                    // データベースに登録
                    besErrID = caseManager.Add(info, out casefileID, out dbErrorInfo);
                    if (!besErrID.IsSuccess())
                    {
                        // The log entry carries the case-file number, the database error ID and
                        // its text, and the method then returns Add's error rather than a generic
                        // one.
                        BesOutputLog.OutputElseEventLog
                            (BesOutputLog.StringList(
                                BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotAddCaseFile", caseFileNumber, dbErrorInfo.errID), dbErrorInfo.err), false);
                        return besErrID;
                    }
                }
                // When several rows match, only the first row's ID is used.
                if (result.info.Count != 0)
                {
                    casefileID = result.info[0].caseFileID;
                }
            }
            catch
            {
                // Any exception, including one from Add or from logging, resets the ID so callers
                // never see a half-set value.
                casefileID = 0;
                return BesErrorID.ErrorGenericElse;
            }
            finally
            {
                if (caseManager != null)
                {
                    caseManager.Dispose();
                    caseManager = null;
                }
            }
            return BesErrorID.ErrorSuccess;
        }

        /**
         *	@fn		SplitIPAddress
         *	@brief	IPアドレスを文字列分割
         *	@param	[ref] ipAddr 
         *	@param	[out] first  
         *	@param	[out] second 
         *	@param	[out] third  
         *	@param	[out] fourth 
         *	@return	成否
         */
        public static BesErrorID SplitIPAddress(
            ref string ipAddr, out byte first, out byte second, out byte third, out byte fourth)
        {
            // All four outputs start at 0; a later parse failure still leaves the octets parsed
            // before it set.
            first = 0;
            second = 0;
            third = 0;
            fourth = 0;
            
            if (string.IsNullOrEmpty(ipAddr))
            {
                return BesErrorID.ErrorGenericParam;
            }

            string[] octets;
            IPAddress address;
            // When the first parse succeeds, ipAddr is used as given and is not rewritten.
            if (!IPAddress.TryParse(ipAddr, out address))
            {
                // Fallback path: the string must have exactly four dot-separated parts before any
                // repair is tried.
                octets = ipAddr.Split('.');
                if (octets.Length != 4)
                {
                    return BesErrorID.ErrorGenericParam;
                }
                char[] ch = { '0' };
                ipAddr = string.Format("{0}.{1}.{2}.{3}",
                               string.IsNullOrEmpty(octets[0].TrimStart(ch)) ? "0" : octets[0].TrimStart(ch),
                               string.IsNullOrEmpty(octets[1].TrimStart(ch)) ? "0" : octets[1].TrimStart(ch),
                               string.IsNullOrEmpty(octets[2].TrimStart(ch)) ? "0" : octets[2].TrimStart(ch),
                               string.IsNullOrEmpty(octets[3].TrimStart(ch)) ? "0" : octets[3].TrimStart(ch));

                // The normalized text must itself parse, otherwise the input is rejected.
                if (!IPAddress.TryParse(ipAddr, out address))
                {
                    return BesErrorID.ErrorGenericParam;
                }
            }

            // Split again on whichever text is now in ipAddr; an address that parses without four
            // dotted parts, such as the IPv6 "::1", stops at the length check.
            octets = ipAddr.Split('.');

            if (octets == null || octets.Length != 4)
            {
                return BesErrorID.ErrorGenericParam;
            }

            // Parts are read first to fourth; byte.TryParse accepts only 0 to 255, and the first
            // part outside that range ends the method with ErrorGenericParam.
            if (!byte.TryParse(octets[0], out first))
            {
                return BesErrorID.ErrorGenericParam;
            }

            if (!byte.TryParse(octets[1], out second))
            {
                return BesErrorID.ErrorGenericParam;
            }

            if (!byte.TryParse(octets[2], out third))
            {
                return BesErrorID.ErrorGenericParam;
            }

            if (!byte.TryParse(octets[3], out fourth))
            {
                return BesErrorID.ErrorGenericParam;
            }

            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// Pollingを読むのは重い処理であり、かつ何回も読む必要が無いものであるため、BESの起動時に１度だけ実行するようにする。
        /// </summary>
        public static bool IsPollingEnable()
        {
            // The lock makes the check-and-fill of PollEnable atomic with respect to
            // ClearPollEnable and other callers, so concurrent first calls do not interleave a
            // partial read.
            lock (pollLock)
            {
                ISettingsManager settings = null;
                // True is the default returned when the settings cannot be read.
                bool ConstFuncRet = true;

                try
                {
                    // Once a value is cached, calls return it without touching the database until
                    // ClearPollEnable resets the cache.
                    if (PollEnable != null)
                    {
                        ConstFuncRet = (bool)PollEnable;

                        return ConstFuncRet;
                    }

                    settings = CreateBaseInstance.CreateSettingsManager(true);

                    ServerNetworkSetting setting;
                    DBErrorInfo err;

                    // A failed settings read is turned into an exception so the empty catch falls
                    // through to return true without caching anything; the next call tries the
                    // read again.
                    if (!settings.GetServerNetworkSetting(out setting, out err).IsSuccess())
                    {
                        throw new Exception("");
                    }

                    // An unset pollingSetting counts as enabled, the same as 1; any other value,
                    // for example 0 or 2, disables polling, and that result is cached too.
                    if (setting.pollingSetting == null)
                    {
                        PollEnable = true;

                        return ConstFuncRet;
                    }
                    if (setting.pollingSetting == 1)
                    {
                        PollEnable = true;

                        return ConstFuncRet;
                    }

                    PollEnable = false;

                    ConstFuncRet = false;

                    return ConstFuncRet;

                }
                catch
                {
                }
                finally
                {
                    // Also runs on the cached early return, where settings is still null and
                    // nothing is disposed.
                    if (settings != null)
                    {
                        settings.Dispose();
                        settings = null;
                    }
                }

                return ConstFuncRet;
            }
        }

        /// <summary>
        /// Clearing the cache makes the next IsPollingEnable call read the settings again; taking
        /// the same lock keeps this from landing in the middle of a fill.
        /// </summary>
        public static void ClearPollEnable()
        {
            lock (pollLock)
            {
                PollEnable = null;
            }
        }

        /// <summary>
        /// Unlike IsPollingEnable, this reads bwcPollingSetting on every call, without cache or
        /// lock, and defaults to false: an unset value, any value other than 1, and a failed read
        /// all give false.
        /// </summary>
        public static  bool IsPollingEnableBwc()
        {
            ISettingsManager settings = null;
            bool ConstFuncRet = false;

            try
            {
                settings = CreateBaseInstance.CreateSettingsManager(true);

                ServerNetworkSetting setting;

                DBErrorInfo err;

                if (!settings.GetServerNetworkSetting(out setting, out err).IsSuccess())
                {
                    throw new Exception("");
                }

                if (setting.bwcPollingSetting == null)
                {
                    return ConstFuncRet;
                }

                if (setting.bwcPollingSetting == 1)
                {
                    ConstFuncRet = true;

                    return ConstFuncRet;
                }

                ConstFuncRet = false;

                return ConstFuncRet;

            }
            catch
            {
            }
            finally
            {
                if (settings != null)
                {
                    settings.Dispose();
                    settings = null;
                }
            }

            return ConstFuncRet;
        }

        #region 参考用

        /**
         *	@fn		CheckAvailableSpace
         *	@brief	ドライブ空き容量確認
         *	@param	[in] srcFile
         *	@param	[in] dstPath
         *	@param	account    接続アカウント
         *	@param	password   接続パスワード
         *	@return	成否
         */
        private static BesErrorID CheckAvailableSpace(
            string srcFile, string dstPath, string account, string password)
        {
            // ファイル情報
            FileInfo srcInfo = new FileInfo(srcFile);
            // A missing source file is reported as ErrorFileRead before the destination is
            // touched.
            if (!srcInfo.Exists)
            {
                return BesErrorID.ErrorFileRead;
            }

            // ファイルサイズ取得
            long srcSize = srcInfo.Length;

            // 空容量取得
            ulong dstSize;
            ulong dstFreeSize;
            ulong dstUsedSize;
            // Only the root of dstPath is queried, for example "D:\" for "D:\dir\file" or
            // "\\srv\share" for a UNC path; a failed size query is reported as ErrorPathNoExists.
            if (GetDriveSize(
                    Path.GetPathRoot(dstPath), account, password, out dstSize, out dstUsedSize, out dstFreeSize)
                    .IsSuccess() == false)
            {
                return BesErrorID.ErrorPathNoExists;
            }

            // 容量判定
            if (0 < (long)dstSize - srcSize)
            {
                return BesErrorID.ErrorSuccess;
            }

            // Reached when the first size returned by GetDriveSize minus the source length is zero
            // or negative, so a 100-byte source against a reported 100 bytes gives
            // ErrorOutputCapacity.
            return BesErrorID.ErrorOutputCapacity;
        }

        #endregion

        /**
        *	@fn		GetDriveTotalAvailableSize
        *	@brief	ドライブ以下全サブドライブの総容量取得
        *	@param	[in]	driveInfo
        *	@param	[out]	totalAvailableSize
        *	@return	成否
        */
        public static BesErrorID GetDriveTotalAvailableSize(DriveDetailInfo drive, out ulong totalAvailableSize)
        {
            BesErrorID err = BesErrorID.ErrorGeneric;

            // 総容量取得
            ulong size = 0;
            totalAvailableSize = 0;
            // The main drive is queried first; if it fails, its error is returned with the total
            // still 0.
            err = GetDriveAvailableSize(drive, out size);
            if (!err.IsSuccess())
            {
                return err;
            }
            totalAvailableSize = size;

            {
                // サブドライブがある場合はさらに容量を調べる
                if (drive.SubDrives != null)
                {
                    // Each subdrive's size is added, so a main drive of 100 bytes with subdrives
                    // of 50 and 30 gives 180. The first failing subdrive, such as one in Disable
                    // status, ends the loop with its error and leaves the sum reached so far. Only
                    // this one level of SubDrives is visited, because GetDriveAvailableSize does
                    // not look at subdrives.
                    foreach (DriveDetailInfo item in drive.SubDrives)
                    {
                        // サブドライブ毎の容量取得
                        err = GetDriveAvailableSize(item, out size);
                        if (!err.IsSuccess())
                        {
                            return err;
                        }
                        totalAvailableSize += size;
                    }
                }
            }
            return BesErrorID.ErrorSuccess;
        }

        /**
        *	@fn		DistinctEmailToDriveDetailList
        *	@brief	メールアドレス毎にドライブ情報を分類
        *	@param	[in]	driveInfoList
        *	@return	メールアドレスとドライブ情報リストの対応
        */
        public static Dictionary<string, List<DriveDetailInfo>> DistinctEmailToDriveDetailList(List<DriveDetailInfo> driveInfoList)
        {
            Dictionary<string, List<DriveDetailInfo>> emailDrives = new Dictionary<string, List<DriveDetailInfo>>();

            // A null list throws here; within each group, drives keep their input order.
            foreach (DriveDetailInfo driveInfo in driveInfoList)
            {
                // Drives without an e-mail address are left out of the result entirely.
                if (string.IsNullOrEmpty(driveInfo.Email))
                {
                    continue;
                }

                // Keys use the dictionary's default case-sensitive string comparison, so "A@x" and
                // "a@x" form separate groups.
                if (emailDrives.ContainsKey(driveInfo.Email))
                {
                    emailDrives[driveInfo.Email].Add(driveInfo);
                }
                else
                {
                    List<DriveDetailInfo> drives = new List<DriveDetailInfo>();
                    drives.Add(driveInfo);
                    emailDrives.Add(driveInfo.Email, drives);
                }
            }

            return emailDrives;
        }

        /**
        *	@fn		GetDriveAvailableSize
        *	@brief	ドライブ容量取得
        *	@param	[in]	drive
        *	@param	[out]	availableSize
        *	@return	成否
        */
        public static BesErrorID GetDriveAvailableSize(DriveDetailInfo drive, out ulong availableSize)
        {
            availableSize = 0;

            // 接続情報のみドライブはfalse
            if (DriveStatus.Disable == drive.status)
            {
                // A drive in Disable status is rejected before any access, and availableSize stays
                // 0.
                return BesErrorID.ErrorGenericParam;
            }

            // 容量取得
            ulong diskSize, dummy2;
            // The first size output is the available space and the second is the disk size used
            // for the library margin; the third is discarded. The WrapperParam is built from the
            // drive itself.
            BesErrorID err = FWrapGetDriveSize(new WrapperParam(drive), drive.FullPath, drive.account,
                drive.password, out availableSize, out diskSize, out dummy2);
            if (!err.IsSuccess())
            {
                return err;
            }

            // ライブラリー形式のレーンですか？
            if (DriveAttributeExtension.IsLibraryTypeDrive(drive.attribute))
            {
                // Library-type drives keep back a margin computed from the total disk size,
                // clamped at zero: 500 bytes available with a 200-byte margin reports 300, and 100
                // available with the same margin reports 0.
                long margin = GetLibraryMarginBytes((long)diskSize);
                long sizeMargin = (long)availableSize - margin;
                availableSize = (ulong)((0 < sizeMargin) ? (sizeMargin) : (0));
            }

            // ドライブ容量格納
            return BesErrorID.ErrorSuccess;
        }
        #region 参考用

        /// <summary>
        /// Returns true when at least one listed file exists on at least one drive that can be
        /// logged into. Drives are tried in order; a failed login or an exception while checking
        /// moves on to the next drive. A null detail, drive list or file list gives false.
        /// </summary>
        private static bool CheckFileExistence(ContentsDetailInfo detail)
        {
            if (detail == null || detail.drive == null || detail.file == null)
            {
                return false;
            }

            foreach (ContentsDetailInfo.ContentsDriveDetail drive in detail.drive)
            {
                if (BesUtil.LoginDrive(drive.fullPath, drive.account, drive.password, true, false).IsSuccess())
                {
                    try
                    {
                        if (detail.file.Exists(
                            delegate(ContentsDetailInfo.ContentsFilesDetail item)
                            {
                                // Each file name is joined to the current drive's fullPath, so a
                                // file counts only on the drive being checked.
                                return File.Exists(Path.Combine(drive.fullPath, item.fileName));
                            }
                        )
                        )
                        {
                            return true;
                        }
                    }
                    catch
                    {
                    }
                }
            }
            return false;
        }

        #endregion
        #region windowsapi及び関連処理

        /// <summary>
        /// Returns the heap size that Windows reports for the desktop of the calling thread, or 0
        /// when the query fails or throws, so callers must treat 0 as unknown.
        /// </summary>
        public static ulong GetDesktopHeapSize()
        {
            ulong ret = 0;
            try
            {
                // デスクトップユーザーヒープサイズ取得
                // GetThreadDesktopパラメータの説明
                // A handle to the desktop containing the specified thread
                IntPtr hdesktop;
                hdesktop = GetThreadDesktop(GetCurrentThreadId());
                uint mregneed;
                // The buffer is the 8-byte ret itself; mregneed receives the length Windows needs
                // and is not used further.
                if (!GetUserObjectInformation(hdesktop, (int)UserObjectInformationEnums.UOI_HEAPSIZE, out ret, sizeof(ulong), out mregneed))
                {
                    ret = 0;
                }
            }
            catch
            {
                ret = 0;
            }
            return ret;
        }

        #endregion

        #region NEW_WRAPPER

        // GetServerDriveInfo
        public static bool FWrapGetServerDriveInfo(out SrvDriveInfo driveInfo, List<string> ignFolder,
            LogicalDriveSearchParam.LogicalDrive lDrive, LogicalDriveSearchParam.NetworkDrive nDrive, out DBErrorInfo err)
        {
            // Same as the full overload with noPassClear false.
            return FWrapGetServerDriveInfo(out driveInfo, ignFolder, lDrive, nDrive, out err, false);
        }

        /// <summary>
        /// Only DataArchiver is routed elsewhere; both S3 protocols, Azure, any other protocol and
        /// a null nDrive all reach GetServerDriveInfo, and noPassClear is forwarded only on that
        /// path.
        /// </summary>
        public static bool FWrapGetServerDriveInfo(out SrvDriveInfo driveInfo, List<string> ignFolder,
            LogicalDriveSearchParam.LogicalDrive lDrive, LogicalDriveSearchParam.NetworkDrive nDrive, out DBErrorInfo err,
            bool noPassClear)
        {
            if (null != nDrive)
            {
                switch (nDrive.protocol)
                {
                    case Protocol.AmazonS3Http:
                        // 何もしない
                        break;

                    case Protocol.AmazonS3Https:
                        // 何もしない
                        break;

                    case Protocol.MicrosoftAzureHttps:
                        // 何もしない
                        break;
                    case Protocol.DataArchiver:
                        return DArcGetServerDriveInfo(out driveInfo, ignFolder, lDrive, nDrive, out err);
                }
            }

            return GetServerDriveInfo(out driveInfo, ignFolder, lDrive, nDrive, out err, noPassClear);
        }

        // SearchNetworkPC
        public static bool FWrapSearchNetworkPC(WrapperParam wparam, ref List<Base.SrvDriveElement> list, out DBErrorInfo err)
        {
            // Every protocol, and a null wparam, ends in SearchNetworkPC; wparam itself is not
            // passed on.
            if (wparam != null)
            {
                switch (wparam.protocol)
                {
                    case Protocol.DataArchiver:
                        break;
                    case Protocol.AmazonS3Http:
                        // 何もしない
                        break;

                    case Protocol.AmazonS3Https:
                        // 何もしない
                        break;

                    case Protocol.MicrosoftAzureHttps:
                        // 何もしない
                        break;
                }
            }

            return SearchNetworkPC(ref list, out err);
        }

        // GetShareFolder
        public static bool FWrapGetShareFolder(WrapperParam wparam, string machineName,
            ref List<SrvDriveElement> list, string account, string password, out DBErrorInfo err)
        {
            // As with FWrapSearchNetworkPC, every case reaches GetShareFolder and wparam is not
            // forwarded.
            if (wparam != null)
            {
                switch (wparam.protocol)
                {
                    case Protocol.DataArchiver:
                        break;
                    case Protocol.AmazonS3Http:
                        // 何もしない
                        break;

                    case Protocol.AmazonS3Https:
                        // 何もしない
                        break;

                    case Protocol.MicrosoftAzureHttps:
                        // 何もしない
                        break;
                }
            }

            return GetShareFolder(machineName, ref list, account, password, out err);
        }

        // SearchServerFolderInfo
        public static bool FWrapSearchServerFolderInfo(WrapperParam wparam, ref List<SrvDriveElement> list,
            string startPath, List<string> ignFolder, int? hierarchy, string account, string password, out DBErrorInfo err)
        {
            // Every case, including a null wparam, reaches SearchServerFolderInfo with the same
            // arguments.
            if (wparam != null)
            {
                switch (wparam.protocol)
                {
                    case Protocol.DataArchiver:
                        break;
                    case Protocol.AmazonS3Http:
                        // 何もしない
                        break;

                    case Protocol.AmazonS3Https:
                        // 何もしない
                        break;

                    case Protocol.MicrosoftAzureHttps:
                        // 何もしない
                        break;
                }
            }

            return SearchServerFolderInfo(ref list, startPath, ignFolder, hierarchy, account, password, out err);
        }

        // CopyFile
        public static BesErrorID FWrapCopyFile(WrapperParam wparam, string src, string dest,
            bool overwrite, bool move, ref bool stop, ref double status)
        {
            // The order of these checks decides the handler. S3 on either side is tested first, so
            // an Azure source with an S3 destination goes to plain CopyFile. Azure on either side
            // wins over DataArchiver, so DataArchiver to Azure goes to MSAzCopyFile. A null wparam
            // also uses CopyFile. stop and status are passed by ref to the chosen copy.
            if (wparam == null || wparam.protocol == Protocol.AmazonS3Http || wparam.destprotocol == Protocol.AmazonS3Http
                               || wparam.protocol == Protocol.AmazonS3Https || wparam.destprotocol == Protocol.AmazonS3Https)
            {
                return CopyFile(src, dest, overwrite, move, ref stop, ref status);
            }
            else if (wparam.protocol == Protocol.MicrosoftAzureHttps || wparam.destprotocol == Protocol.MicrosoftAzureHttps)
            {
                return MSAzCopyFile(wparam, src, dest, overwrite, move, ref stop, ref status);
            }
            else if (wparam.protocol == Protocol.DataArchiver || wparam.destprotocol == Protocol.DataArchiver)
            {
                return DArcCopyFile(wparam, src, dest, overwrite, move, ref stop, ref status);
            }

            return CopyFile(src, dest, overwrite, move, ref stop, ref status);
        }
        /// <summary>
        /// Same priority as FWrapCopyFile: S3, then Azure, then DataArchiver, else plain; there is
        /// no stop flag here.
        /// </summary>
        public static BesErrorID FWrapCopyFileNoCancel(WrapperParam wparam, string src, string dest,
            bool overwrite, bool move, ref double status)
        {
            if (wparam == null || wparam.protocol == Protocol.AmazonS3Http || wparam.destprotocol == Protocol.AmazonS3Http
                               || wparam.protocol == Protocol.AmazonS3Https || wparam.destprotocol == Protocol.AmazonS3Https)
            {
                return CopyFileNoCancel(src, dest, overwrite, move, ref status);
            }
            else if (wparam.protocol == Protocol.MicrosoftAzureHttps || wparam.destprotocol == Protocol.MicrosoftAzureHttps)
            {
                return MSAzCopyFileNoCancel(wparam, src, dest, overwrite, move, ref status);
            }
            else if (wparam.protocol == Protocol.DataArchiver || wparam.destprotocol == Protocol.DataArchiver)
            {
                return DArcCopyFileNoCancel(wparam, src, dest, overwrite, move, ref status);
            }

            return CopyFileNoCancel(src, dest, overwrite, move, ref status);
        }

        // CopyFolder
        public static BesErrorID FWrapCopyFolder(WrapperParam wparam, string src, string dest,
            bool overwrite, bool move, ref bool stop, bool errContinue, ref double status, ref int fileCount,
            ref List<string> endFiles)
        {
            // Same priority as FWrapCopyFile; fileCount and endFiles are passed by ref to
            // whichever folder copy is chosen.
            if (wparam == null || wparam.protocol == Protocol.AmazonS3Http || wparam.destprotocol == Protocol.AmazonS3Http
                               || wparam.protocol == Protocol.AmazonS3Https || wparam.destprotocol == Protocol.AmazonS3Https)
            {
                return CopyFolder(src, dest, overwrite, move, ref stop, errContinue, ref status, ref fileCount, ref endFiles);
            }
            else if (wparam.protocol == Protocol.MicrosoftAzureHttps || wparam.destprotocol == Protocol.MicrosoftAzureHttps)
            {
                return MSAzCopyFolder(wparam, src, dest, overwrite, move, ref stop, errContinue, ref status, ref fileCount, ref endFiles);
            }
            else if (wparam.protocol == Protocol.DataArchiver || wparam.destprotocol == Protocol.DataArchiver)
            {
                return DArcCopyFolder(wparam, src, dest, overwrite, move, ref stop, errContinue, ref status, ref fileCount, ref endFiles);
            }

            return CopyFolder(src, dest, overwrite, move, ref stop, errContinue, ref status, ref fileCount, ref endFiles);
        }

        // GetFolderSize
        public static BesErrorID FWrapGetFolderSize(WrapperParam wparam, string path, bool subFolder,
            string account, string passwd, ref bool stop, out long size, List<string> withoutList)
        {
            // Only Azure gets its own handler, and withoutList is not passed to it, so exclusions
            // apply only on the GetFolderSize path.
            if (wparam != null)
            {
                switch (wparam.protocol)
                {
                    case Protocol.DataArchiver:
                        break;
                    case Protocol.AmazonS3Http:
                        break;

                    case Protocol.AmazonS3Https:
                        break;

                    case Protocol.MicrosoftAzureHttps:
                        return MSAzGetFolderSize(wparam, path, subFolder, account, passwd, ref stop, out size);
                }
            }
            return GetFolderSize(path, subFolder, account, passwd, ref stop, out size, withoutList);
        }

        // GetMinMaxFile
        public static BesErrorID FWrapGetMinMaxFile(WrapperParam wparam, string path, string regexFilter, string account,
            string passwd, bool subFolder, bool allTrace, bool min, ref bool stop, ref FileInfo file, List<string> withoutList)
        {
            // Only Azure is diverted; as with FWrapGetFolderSize, withoutList reaches only
            // GetMinMaxFile, and file is passed by ref to the chosen handler.
            if (wparam != null)
            {
                switch (wparam.protocol)
                {
                    case Protocol.DataArchiver:
                        break;
                    case Protocol.AmazonS3Http:
                        break;

                    case Protocol.AmazonS3Https:
                        break;

                    case Protocol.MicrosoftAzureHttps:
                        return MSAzGetMinMaxFile(wparam, path, regexFilter, account, passwd, subFolder, allTrace, min, ref stop, ref file);
                }
            }
            return GetMinMaxFile(path, regexFilter, account, passwd, subFolder, allTrace, min, ref stop, ref file, withoutList);
        }

        // CreateLocalFolder
        public static BesErrorID FWrapCreateLocalFolder(WrapperParam wparam, string path, string account,
            string passwd, bool isPasswdEncoded)
        {
            // Only Azure gets its own handler; isPasswdEncoded is forwarded to both paths.
            if (wparam != null)
            {
                switch (wparam.protocol)
                {
                    case Protocol.DataArchiver:
                        break;
                    case Protocol.AmazonS3Http:
                        break;

                    case Protocol.AmazonS3Https:
                        break;

                    case Protocol.MicrosoftAzureHttps:
                        return MSAzCreateLocalFolder(wparam, path, account, passwd, isPasswdEncoded);
                }
            }

            return CreateLocalFolder(path, account, passwd, isPasswdEncoded);
        }

        // LoginDrive
        public static BesErrorID FWrapLoginDrive(WrapperParam wparam, string path, string account,
            string passwd, bool decPasswd, bool passClear)
        {
            int b;
            // isForceConnect becomes true only when the path starts with "\\": "\\srv\share" gives
            // index 0, b = 1 and true, while "C:\data" or a path with "\\" further in gives false.
            // A null path throws here.
            if (path.IndexOf(@"\\") != 00000000)
            {
                b = 0;
            }
            else
            {
                b = 1;
            }
            bool a = (0 != b);
            return FWrapLoginDrive(wparam, path, account, passwd, decPasswd, passClear, a);
        }

        public static BesErrorID FWrapLoginDrive(WrapperParam wparam, string path, string account, string passwd,
            bool decPasswd, bool passClear, bool isForceConnect)
        {
            // Only Azure is diverted; DataArchiver, both S3 protocols and a null wparam use
            // LoginDrive with the same flags.
            if (wparam != null)
            {
                switch (wparam.protocol)
                {
                    case Protocol.DataArchiver:
                        break;
                    case Protocol.AmazonS3Http:
                        break;

                    case Protocol.AmazonS3Https:
                        break;

                    case Protocol.MicrosoftAzureHttps:
                        return MSAzLoginDrive(wparam, path, account, passwd, decPasswd, passClear, isForceConnect);
                }
            }

            return LoginDrive(path, account, passwd, decPasswd, passClear, isForceConnect);
        }

        // DeleteFile
        public static BesErrorID FWrapDeleteFile(WrapperParam wparam, string path, string account,
            string passwd, bool tryForce)
        {
            // Azure and DataArchiver have their own delete handlers; S3 and every other protocol
            // fall through to DeleteFile.
            if (wparam != null)
            {
                switch (wparam.protocol)
                {
                    case Protocol.MicrosoftAzureHttps:
                        return MSAzDeleteFile(wparam, path, account, passwd, tryForce);
                    case Protocol.DataArchiver:
                        return DArcDeleteFile(wparam, path, account, passwd, tryForce);
                }
            }

            return DeleteFile(path, account, passwd, tryForce);
        }
        /// <summary>
        /// Overload without credentials, with the same routing as the one above.
        /// </summary>
        public static BesErrorID FWrapDeleteFile(WrapperParam wparam, string path, bool tryForce)
        {
            if (wparam != null)
            {
                switch (wparam.protocol)
                {
                    case Protocol.MicrosoftAzureHttps:
                        return MSAzDeleteFile(wparam, path, tryForce);
                    case Protocol.DataArchiver:
                        return DArcDeleteFile(wparam, path, tryForce);
                }
            }

            return DeleteFile(path, tryForce);
        }
        // CheckDeleteFile
        public static BesErrorID FWrapCheckDeleteFile(WrapperParam wparam, string path, string account,
            string passwd, bool tryForce)
        {
            // Same routing as FWrapDeleteFile: Azure, then DataArchiver, else CheckDeleteFile.
            if (wparam != null)
            {
                switch (wparam.protocol)
                {
                    case Protocol.MicrosoftAzureHttps:
                        return MSAzCheckDeleteFile(wparam, path, account, passwd, tryForce);
                    case Protocol.DataArchiver:
                        return DArcCheckDeleteFile(wparam, path, account, passwd, tryForce);
                }
            }

            return CheckDeleteFile(path, account, passwd, tryForce);
        }

        // DeleteFolder
        public static BesErrorID FWrapDeleteFolder(WrapperParam wparam, string path, string account,
            string passwd, bool tryForce)
        {
            // Azure and DataArchiver use their own folder-delete handlers; all other cases use
            // DeleteFolder.
            if (wparam != null)
            {
                switch (wparam.protocol)
                {
                    case Protocol.MicrosoftAzureHttps:
                        return MSAzDeleteFolder(wparam, path, account, passwd, tryForce);
                    case Protocol.DataArchiver:
                        return DArcDeleteFolder(wparam, path, account, passwd, tryForce);
                }
            }

            return DeleteFolder(path, account, passwd, tryForce);
        }
        
        #endregion

    } // class BesUtil
} // namespace Lorvolin.PRIVATRA.ICV.BES.Utility
