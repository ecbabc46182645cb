/*
 * Routes file operations (upload, download, existence checks, delete, move, copy, file details and
 * directory queries) either to an Azure blob client or to System.IO. The choice is made from the
 * protocol and destprotocol fields of a WrapperParam. The same class also reads several settings
 * through ReadUploadConfig and falls back to defaults when they are missing. Every Azure path
 * first goes through MSAz_InitAzureClient, which may rewrite the path passed by ref and yields the
 * ContainerName string handed to the client; a null client counts as failure. Delete, move and
 * copy collect one error tag and throw it at the end, while the query methods swallow exceptions
 * and return fixed fallback values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using System.Net;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Result = Lorvolin.PRIVATRA.ICV.BES.Utility.HTTP_STATUS_CODE;

namespace Lorvolin.PRIVATRA.ICV.BES.Utility
{
    internal partial class BesUtil
    {
        /// <summary>
        /// Uploads a local file. It returns ErrorSuccess only when a client is built and PutBlob
        /// reports Result.SUCCESS. A null client, any other status, or an exception all map to
        /// ErrorFileWrite, so the caller cannot tell these cases apart.
        /// </summary>
        public static BesErrorID MSAz_PutBlob(WrapperParam wparam, string localFilePath, string azureFilePath)
        {
            try
            {
                string ContainerName;
                // azureFilePath is passed by ref, so MSAz_InitAzureClient may rewrite it. The out
                // ContainerName, not the raw path, is the target given to PutBlob.
                var azureclient = MSAz_InitAzureClient(wparam, ref azureFilePath, out ContainerName);
                if (azureclient == null)
                {
                    return BesErrorID.ErrorFileWrite;
                }
                if (azureclient.PutBlob(localFilePath, ContainerName) != Result.SUCCESS)
                {
                    return BesErrorID.ErrorFileWrite;
                }
            }
            catch
            {
                return BesErrorID.ErrorFileWrite;
            }
            return BesErrorID.ErrorSuccess;
        }
        /// <summary>
        /// Downloads one blob. A null client, a non-SUCCESS status and an exception all give
        /// ErrorFileRead; the optional besClient is passed straight through to the client's
        /// GetBlob.
        /// </summary>
        public static BesErrorID MSAz_GetBlob(WrapperParam wparam, string filePath, string outputFilePathByCaller, out string outputFilePath, IBESClient besClient = null)
        {
            // The out parameter must be assigned on every return path, so any failure leaves the
            // caller with an empty string instead of a path.
            outputFilePath = "";
            try
            {
                string ContainerName;
                var azureclient = MSAz_InitAzureClient(wparam, ref filePath, out ContainerName);
                if (azureclient == null)
                {
                    return BesErrorID.ErrorFileRead;
                }
                // outputFilePathByCaller is the requested local destination, and the client
                // reports the path it used through outputFilePath. FileMove and FileCopy pass null
                // here and read the resulting path back as a temporary file.
                if (azureclient.GetBlob(ContainerName, outputFilePathByCaller, out outputFilePath, besClient) != Result.SUCCESS)
                {
                    return BesErrorID.ErrorFileRead;
                }
            }
            catch
            {
                return BesErrorID.ErrorFileRead;
            }
            return BesErrorID.ErrorSuccess;
        }
        /// <summary>
        /// Downloads each listed blob into tmpfolder under its own file name, one MSAz_GetBlob call
        /// per entry, in list order.
        /// </summary>
        public static BesErrorID MSAz_GetBlobList(WrapperParam wparam, string tmpfolder, string[] filePathList, out string[] outputFilePathList)
        {
            outputFilePathList = null;
            try
            {
                // A null or empty list skips the loop, so the method returns ErrorSuccess while
                // outputFilePathList stays null.
                if (filePathList != null && filePathList.Length > 0)
                {
                    outputFilePathList = new string[filePathList.Length];
                    for (int i = 0; i < filePathList.Length; i++)
                    {
                        string filePath = filePathList[i];
                        // Keeps only the file name of the source, e.g. tmpfolder "C:\tmp" and
                        // entry "share\in\a.dat" give "C:\tmp\a.dat". Two entries with the same
                        // file name therefore target the same local path.
                        string outPutFilePath = System.IO.Path.Combine(tmpfolder, System.IO.Path.GetFileName(filePathList[i]));

                        string retOutPutFilePath;
                        // The loop stops at the first failed download. The array already assigned
                        // to the out parameter then holds paths for earlier entries and null from
                        // the failing one onward.
                        if (!BesErrorUtl.IsSuccess(MSAz_GetBlob(wparam, filePath, outPutFilePath, out retOutPutFilePath, null)))
                        {
                            return BesErrorID.ErrorFileRead;
                        }
                        // Stores the requested local path, not retOutPutFilePath as reported back
                        // by the client.
                        outputFilePathList[i] = outPutFilePath;
                    }
                }
            }
            catch
            {
                // Exceptions here, for example from Path.Combine given a null tmpfolder, yield
                // ErrorPathNoExists rather than ErrorFileRead.
                return BesErrorID.ErrorPathNoExists;
            }
            return BesErrorID.ErrorSuccess;
        }
        /// <summary>
        /// Azure reports true only when a listed blob matches exactly, and NFS and DataArchiver use
        /// File.Exists. Any other protocol reaches the final return and reports true, while
        /// exceptions give false.
        /// </summary>
        public static bool MSAz_FileExists(WrapperParam wparam, string path)
        {
            try
            {
                // Windows Azure
                if (wparam.protocol == Protocol.MicrosoftAzureHttps)
                {
                    string ContainerName;
                    var azureclient = MSAz_InitAzureClient(wparam, ref path, out ContainerName);
                    if (azureclient == null)
                    {
                        return false;
                    }
                    List<BlobInfo> list = null;
                    // ListBlobs is called with ContainerName and may return several entries, so
                    // the exact comparison below decides.
                    if (azureclient.ListBlobs(ContainerName, out list) != Result.SUCCESS)
                    {
                        return false;
                    }
                    if (list != null && list.Count > 0)
                    {
                        // Blob paths use forward slashes and ContainerName uses backslashes. A
                        // listed Path "in/a.txt" becomes "in\a.txt" and matches only a
                        // ContainerName of exactly "in\a.txt"; "in/a.txt.bak" in the same list
                        // does not count.
                        if (list.Exists(item => item.Path.Replace("/", "\\") == ContainerName))
                        {
                            return true;
                        }
                    }
                    return false;
                }
                else if (wparam.protocol == Protocol.NFS || wparam.protocol == Protocol.DataArchiver)
                {
                    return System.IO.File.Exists(path);
                }
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Deletes a blob or a local file depending on wparam.protocol. Failures are turned into
        /// one System.Exception at the end, and DataArchiver's complete-deletion bookkeeping
        /// failures are only logged.
        /// </summary>
        public static void MSAz_FileDelete(WrapperParam wparam, string path)
        {
            // Each branch records a failure tag here instead of throwing, so control always
            // reaches the single throw at the end of the method.
            string error = "";
            // Windows Azure
            if (wparam.protocol == Protocol.MicrosoftAzureHttps)
            {
                try
                {
                    string ContainerName;
                    var azureclient = MSAz_InitAzureClient(wparam, ref path, out ContainerName);
                    if (azureclient == null)
                    {
                        // A null client sets the tag, and the string check below then skips
                        // DeleteBlob instead of dereferencing null.
                        error = "FileDelete:AzureClient";
                    }
                    if (string.IsNullOrEmpty(error))
                    {
                        if (azureclient.DeleteBlob(ContainerName) != Result.SUCCESS)
                        {
                            error = "FileDelete:DeleteBlob";
                        }
                    }
                }
                catch
                {
                    error = "FileDelete:DeleteBlob";
                }
            }
            // DataArchiver
            else if (wparam.protocol == Protocol.DataArchiver)
            {
                // Login data comes from the WrapperParam fields. FATimeout takes Clone() of
                // filetimeout, or a new FileAccessTimeout when filetimeout is null.
                DAMAccess.DAMLoginInfo logininfo = new DAMAccess.DAMLoginInfo();
                List<string> filelist = new List<string>();
                logininfo.Ipaddress = wparam.serveraddress;
                logininfo.AccountID = wparam.account;
                logininfo.password = wparam.password;
                logininfo.FATimeout = wparam.filetimeout != null ? wparam.filetimeout.Clone() : new Base.FileAccessTimeout();
                filelist.Add(path);
                DAMAccess.DAMComError dam_ret = DAMAccess.DAMComError.Success;
                // The complete-deletion sequence runs only when deletetype equals
                // DAMDeletionType.Complete. It logs in, calls DAMCompDeleteFile_Pre with the
                // one-entry list before the local delete, and calls DAMCompDeleteFile after it.
                if (wparam.deletetype == (int)DAMAccess.DAMDeletionType.Complete)
                {
                    bool bLogin = DAMAccess.DAMLogin(logininfo);
                    if (!bLogin)
                    {
                        BesOutputLog.OutputDiskEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.CanDeleteFile", path + "[Complete delete error]"), true);
                        // Setting FailedNoLogin keeps dam_ret off Success, which later skips the
                        // DAMCompDeleteFile step.
                        dam_ret = DAMAccess.DAMComError.FailedNoLogin;
                    }
                    else
                    {
                        // The pre-step receives the list that holds only path; a non-success
                        // result is logged and also blocks the final step.
                        dam_ret = DAMAccess.DAMCompDeleteFile_Pre(logininfo, filelist);
                        if (dam_ret != DAMAccess.DAMComError.Success)
                        {
                            BesOutputLog.OutputDiskEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.CanDeleteFile", path + "[Complete delete error]"), true);
                        }
                    }
                }
                // The local file is deleted whatever the DAM steps returned. Only this delete can
                // make the DataArchiver branch throw.
                try
                {
                    File.Delete(path);
                }
                catch
                {
                    error = "FileDelete:File.Delete";
                }
                // 完全削除失敗しても処理は継続する
                if (wparam.deletetype == (int)DAMAccess.DAMDeletionType.Complete && string.IsNullOrEmpty(error) && dam_ret == DAMAccess.DAMComError.Success)
                {
                    // Reached only after a successful login, pre-step and local delete; a failure
                    // here is logged and never becomes an exception.
                    dam_ret = DAMAccess.DAMCompDeleteFile(logininfo);
                    if (dam_ret != DAMAccess.DAMComError.Success)
                    {
                        BesOutputLog.OutputDiskEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.CanDeleteFile", path + "[Complete delete error]"), true);
                    }
                }
            }
            // None
            else if (wparam.protocol == Protocol.NFS)
            {
                try
                {
                    // NFS removes only the local file, with no login or DAM calls.
                    File.Delete(path);
                }
                catch
                {
                    error = "FileDelete:File.Delete";
                }
            }
            // A protocol handled by none of the three branches leaves error empty, so the method
            // returns without doing anything.
            if (!string.IsNullOrEmpty(error))
            {
                // The message is the bare tag. For example, "FileDelete:DeleteBlob" is raised both
                // when DeleteBlob returned a non-success status and when something in the Azure
                // branch threw.
                throw new System.Exception(error);
            }
        }
        /// <summary>
        /// Moves a file across any pairing of Azure, NFS and DataArchiver. Azure to Azure on one
        /// server uses MoveBlob, and across servers it goes through a temporary download. Mixed
        /// pairs download or upload directly, and a local pair uses File.Move. The source is
        /// deleted only after the transfer step succeeds, and failures surface as one
        /// System.Exception carrying a tag.
        /// </summary>
        public static void MSAz_FileMove(WrapperParam wparam, string sourceFileName, string destFileName)
        {
            string error = "";
            // Windows Azure -> Windows Azure
            if (wparam.protocol == Protocol.MicrosoftAzureHttps && wparam.destprotocol == Protocol.MicrosoftAzureHttps)
            {
                string sourceContainerName;
                string sourceContainerpath;
                // Both paths must pass MSAz_SplitContainerName before anything is transferred.
                // These checks throw immediately, outside the error-tag handling, and since the
                // paths are passed by ref, later steps use whatever form the split leaves.
                if (!MSAz_SplitContainerName(ref sourceFileName, out sourceContainerpath, out sourceContainerName))
                {
                    throw new System.Exception("FileMove:SplitContainerName");
                }
                string destContainerpath;
                string destContainerName;
                if (!MSAz_SplitContainerName(ref destFileName, out destContainerpath, out destContainerName))
                {
                    throw new System.Exception("FileMove:SplitContainerName");
                }
                // An equal serveraddress on both sides lets one client move the blob with
                // MoveBlob. Different addresses require download, upload and source delete.
                if (wparam.serveraddress == wparam.destserveraddress)
                {
                    try
                    {
                        // The out sourceContainerName from MSAz_InitAzureClient replaces the value
                        // from the split above and is the one passed to MoveBlob.
                        var sourceazureclient = MSAz_InitAzureClient(wparam, ref sourceFileName, out sourceContainerName);
                        if (sourceazureclient == null)
                        {
                            error = "FileMove:AzureClient";
                        }
                        if (string.IsNullOrEmpty(error))
                        {
                            if (!MSAz_SplitContainerName(ref destFileName, out destContainerpath, out destContainerName))
                            {
                                error = "FileMove:SplitContainerName";
                            }
                        }
                        if (string.IsNullOrEmpty(error))
                        {
                            if (sourceazureclient.MoveBlob(sourceContainerName, destContainerName) != Result.SUCCESS)
                            {
                                error = "FileMove:MoveBlob";
                            }
                        }
                    }
                    catch
                    {
                        // Any exception in this branch is reported as FileMove:FileMove1,
                        // whichever step threw.
                        error = "FileMove:FileMove1";
                    }
                }
                else
                {
                    try
                    {
                        // Stays null unless GetBlob reports a local path; the cleanup at the end
                        // checks for that before deleting.
                        string TmpFile = null;
                        var sourceazureclient = MSAz_InitAzureClient(wparam, ref sourceFileName, out sourceContainerName);
                        if (sourceazureclient == null)
                        {
                            error = "FileMove:AzureClient";
                        }
                        if (string.IsNullOrEmpty(error))
                        {
                            // A null destination is passed, and the local path the client wrote to
                            // comes back in TmpFile for the upload below.
                            if (sourceazureclient.GetBlob(sourceContainerName, null, out TmpFile, null) != Result.SUCCESS)
                            {
                                error = "FileMove:GetBlob";
                            }
                        }
                        if (string.IsNullOrEmpty(error))
                        {
                            // The upload client is built from wparam.CreteFromDstParam() instead
                            // of wparam, while the download client above was built from wparam.
                            WrapperParam writeWparam = wparam.CreteFromDstParam();
                            var azurewriteclient = MSAz_InitAzureClient(writeWparam, ref destFileName, out destContainerName);
                            if (azurewriteclient == null)
                            {
                                error = "FileMove:AzureClient";
                            }
                            if (string.IsNullOrEmpty(error))
                            {
                                if (azurewriteclient.PutBlob(TmpFile, destContainerName) != Result.SUCCESS)
                                {
                                    error = "FileMove:PutBlob";
                                }
                            }
                        }
                        // The source is deleted only after a successful upload, so a failed
                        // transfer leaves the original blob. A failed delete is swallowed, and the
                        // move still reports success.
                        if (string.IsNullOrEmpty(error))
                        {
                            try
                            {
                                // wparam still carries the source protocol, so MSAz_FileDelete
                                // takes its Azure branch for the source path.
                                MSAz_FileDelete(wparam, sourceFileName);
                            }
                            catch
                            {
                                // BlobはWrite失敗したらファイルを残さないので問題なし
                            }
                        }
                        // The temporary download is removed whether or not the upload succeeded;
                        // failure to remove it is ignored.
                        if (!string.IsNullOrEmpty(TmpFile) && System.IO.File.Exists(TmpFile))
                        {
                            try
                            {
                                System.IO.File.Delete(TmpFile);
                            }
                            catch
                            {
                                // 無視
                            }
                        }
                    }
                    catch
                    {
                        // Exceptions from any step of the cross-server path, including the nested
                        // cleanup blocks' outer calls, are reported as FileMove:FileMove2.
                        error = "FileMove:FileMove2";
                    }
                }
            }
            else
            {
                // Windows Azure -> NFS or DataArchiver
                if (wparam.protocol == Protocol.MicrosoftAzureHttps && (wparam.destprotocol == Protocol.NFS || wparam.destprotocol == Protocol.DataArchiver))
                {
                    try
                    {
                        string ContainerName;
                        var azureclient = MSAz_InitAzureClient(wparam, ref sourceFileName, out ContainerName);
                        if (azureclient == null)
                        {
                            error = "FileMove:AzureClient";
                        }
                        string FilePath;
                        if (string.IsNullOrEmpty(error))
                        {
                            // The download target is destFileName itself, so the blob lands
                            // directly at the destination and the reported FilePath is not used.
                            if (azureclient.GetBlob(ContainerName, destFileName, out FilePath, null) != Result.SUCCESS)
                            {
                                error = "FileMove:GetBlob";
                            }
                        }
                        if (string.IsNullOrEmpty(error))
                        {
                            try
                            {
                                // Because this runs only after GetBlob succeeded, a failed
                                // download leaves the source blob untouched.
                                MSAz_FileDelete(wparam, sourceFileName);
                            }
                            catch
                            {
                                // BlobはGet後にすぐに削除を行うため、中途半端な状態でのこるなんことはない
                            }
                        }
                    }
                    catch
                    {
                        error = "FileMove:FileMove3";
                    }
                }
                // NFS or DataArchiver -> Windows Azure
                else if (wparam.protocol == Protocol.NFS || wparam.protocol == Protocol.DataArchiver)
                {
                    if (wparam.destprotocol == Protocol.MicrosoftAzureHttps)
                    {
                        try
                        {
                            string ContainerName;
                            // The destination client comes from CreteFromDstParam(), and PutBlob
                            // reads sourceFileName directly as a local file.
                            var azurewriteclient = MSAz_InitAzureClient(wparam.CreteFromDstParam(), ref destFileName, out ContainerName);
                            if (azurewriteclient == null)
                            {
                                error = "FileMove:AzureClient";
                            }
                            if (string.IsNullOrEmpty(error))
                            {
                                if (azurewriteclient.PutBlob(sourceFileName, ContainerName) != Result.SUCCESS)
                                {
                                    error = "FileMove:PutBlob";
                                }
                            }
                            if (string.IsNullOrEmpty(error))
                            {
                                try
                                {
                                    // wparam.protocol is NFS or DataArchiver here, so this delete
                                    // takes the local or DataArchiver branch of MSAz_FileDelete,
                                    // including its complete-deletion steps.
                                    MSAz_FileDelete(wparam, sourceFileName);
                                }
                                catch
                                {
                                    // BlobはWrite失敗したらファイルを残さないので問題なし
                                }
                            }
                        }
                        catch
                        {
                            error = "FileMove:FileMove4";
                        }
                    }
                    // NFS or DataArchiver-> NFS or DataArchiver
                    else if (wparam.destprotocol == Protocol.NFS || wparam.destprotocol == Protocol.DataArchiver)
                    {
                        // Same login setup as in MSAz_FileDelete, with the source file as the only
                        // list entry.
                        DAMAccess.DAMLoginInfo logininfo = new DAMAccess.DAMLoginInfo();
                        List<string> filelist = new List<string>();
                        logininfo.Ipaddress = wparam.serveraddress;
                        logininfo.AccountID = wparam.account;
                        logininfo.password = wparam.password;
                        logininfo.FATimeout = wparam.filetimeout != null ? wparam.filetimeout.Clone() : new Base.FileAccessTimeout();
                        filelist.Add(sourceFileName);
                        DAMAccess.DAMComError dam_ret = DAMAccess.DAMComError.Success;
                        // Unlike MSAz_FileDelete, these steps also require the source protocol to
                        // be DataArchiver, so an NFS source with deletetype Complete skips them.
                        if (wparam.protocol == Protocol.DataArchiver && wparam.deletetype == (int)DAMAccess.DAMDeletionType.Complete)
                        {
                            bool bLogin = DAMAccess.DAMLogin(logininfo);
                            if (!bLogin)
                            {
                                BesOutputLog.OutputDiskEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.CanDeleteFile", sourceFileName + "[Complete delete error]"), true);
                                dam_ret = DAMAccess.DAMComError.FailedNoLogin;
                            }
                            else
                            {
                                dam_ret = DAMAccess.DAMCompDeleteFile_Pre(logininfo, filelist);
                                if (dam_ret != DAMAccess.DAMComError.Success)
                                {
                                    BesOutputLog.OutputDiskEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.CanDeleteFile", sourceFileName + "[Complete delete error]"), true);
                                }
                            }
                        }
                        try
                        {
                            // File.Move throws when destFileName already exists, and that failure
                            // is recorded as FileMove:File.Move.
                            File.Move(sourceFileName, destFileName);
                        }
                        catch
                        {
                            error = "FileMove:File.Move";
                        }
                        // 完全削除失敗しても処理は継続する
                        if (wparam.protocol == Protocol.DataArchiver && wparam.deletetype == (int)DAMAccess.DAMDeletionType.Complete && string.IsNullOrEmpty(error) && dam_ret == DAMAccess.DAMComError.Success)
                        {
                            // Runs only when login, pre-step and move all succeeded; its failure
                            // is logged and does not undo or fail the move.
                            dam_ret = DAMAccess.DAMCompDeleteFile(logininfo);
                            if (dam_ret != DAMAccess.DAMComError.Success)
                            {
                                BesOutputLog.OutputDiskEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.CanDeleteFile", sourceFileName + "[Complete delete error]"), true);
                            }
                        }
                    }
                }
            }
            // Protocol pairs with no branch, such as an Azure source whose destprotocol is none of
            // the three handled values, reach here with no error and nothing moved.
            if (!string.IsNullOrEmpty(error))
            {
                throw new System.Exception(error);
            }
        }
        /// <summary>
        /// Copies a file across the same protocol pairings as MSAz_FileMove, through the same
        /// branch structure, but never deletes the source. Failures surface as one System.Exception
        /// carrying a FileCopy tag.
        /// </summary>
        public static void MSAz_FileCopy(WrapperParam wparam, string sourceFileName, string destFileName)
        {
            string error = "";
            // Windows Azure -> Windows Azure
            if (wparam.protocol == Protocol.MicrosoftAzureHttps && wparam.destprotocol == Protocol.MicrosoftAzureHttps)
            {
                string sourceContainerName;
                string sourceContainerpath;
                if (!MSAz_SplitContainerName(ref sourceFileName, out sourceContainerpath, out sourceContainerName))
                {
                    throw new System.Exception("FileCopy:SplitContainerName");
                }
                string destContainerpath;
                string destContainerName;
                if (!MSAz_SplitContainerName(ref destFileName, out destContainerpath, out destContainerName))
                {
                    throw new System.Exception("FileCopy:SplitContainerName");
                }
                // Same-server copies use CopyBlob on one client. Otherwise the blob is downloaded
                // to a temporary local file and uploaded with a client built from
                // CreteFromDstParam().
                if (wparam.serveraddress == wparam.destserveraddress)
                {
                    try
                    {
                        // The out sourceContainerName from this call overrides the split result
                        // above and is what CopyBlob receives.
                        var sourceazureclient = MSAz_InitAzureClient(wparam, ref sourceFileName, out sourceContainerName);
                        if (sourceazureclient == null)
                        {
                            error = "FileCopy:AzureClient";
                        }
                        if (string.IsNullOrEmpty(error))
                        {
                            if (!MSAz_SplitContainerName(ref destFileName, out destContainerpath, out destContainerName))
                            {
                                error = "FileCopy:SplitContainerName";
                            }
                        }
                        if (string.IsNullOrEmpty(error))
                        {
                            if (sourceazureclient.CopyBlob(sourceContainerName, destContainerName) != Result.SUCCESS)
                            {
                                error = "FileCopy:CopyBlob";
                            }
                        }
                    }
                    catch
                    {
                        error = "FileCopy:FileCopy1";
                    }
                }
                else
                {
                    try
                    {
                        string TmpFile = null;
                        var sourceazureclient = MSAz_InitAzureClient(wparam, ref sourceFileName, out sourceContainerName);
                        if (sourceazureclient == null)
                        {
                            error = "FileCopy:AzureClient";
                        }
                        if (string.IsNullOrEmpty(error))
                        {
                            // The null destination makes GetBlob report its local file through
                            // TmpFile, which the upload below reads.
                            if (sourceazureclient.GetBlob(sourceContainerName, null, out TmpFile, null) != Result.SUCCESS)
                            {
                                error = "FileCopy:GetBlob";
                            }
                        }
                        if (string.IsNullOrEmpty(error))
                        {
                            WrapperParam writeWparam = wparam.CreteFromDstParam();
                            var azurewriteclient = MSAz_InitAzureClient(writeWparam, ref destFileName, out destContainerName);
                            if (azurewriteclient == null)
                            {
                                error = "FileCopy:AzureClient";
                            }
                            if (string.IsNullOrEmpty(error))
                            {
                                // Uploads the temporary file to the destination server under the
                                // ContainerName derived from destFileName.
                                if (azurewriteclient.PutBlob(TmpFile, destContainerName) != Result.SUCCESS)
                                {
                                    error = "FileCopy:PutBlob";
                                }
                            }
                        }
                        // The temporary download is removed whatever the upload result; removal
                        // errors are ignored.
                        if (!string.IsNullOrEmpty(TmpFile) && System.IO.File.Exists(TmpFile))
                        {
                            try
                            {
                                System.IO.File.Delete(TmpFile);
                            }
                            catch
                            {
                                // 無視
                            }
                        }
                    }
                    catch
                    {
                        // Any exception in the cross-server copy is reported as
                        // FileCopy:FileCopy2, whichever step threw.
                        error = "FileCopy:FileCopy2";
                    }
                }
            }
            else
            {
                // Windows Azure -> NFS or DataArchiver
                if (wparam.protocol == Protocol.MicrosoftAzureHttps && (wparam.destprotocol == Protocol.NFS || wparam.destprotocol == Protocol.DataArchiver))
                {
                    try
                    {
                        string ContainerName;
                        var azureclient = MSAz_InitAzureClient(wparam, ref sourceFileName, out ContainerName);
                        if (azureclient == null)
                        {
                            error = "FileCopy:AzureClient";
                        }
                        string FilePath;
                        if (string.IsNullOrEmpty(error))
                        {
                            // The blob is written straight to destFileName, and FilePath is not
                            // read afterwards.
                            if (azureclient.GetBlob(ContainerName, destFileName, out FilePath, null) != Result.SUCCESS)
                            {
                                error = "FileCopy:GetBlob";
                            }
                        }
                    }
                    catch
                    {
                        error = "FileCopy:FileCopy3";
                    }
                }
                // NFS or DataArchiver -> Windows Azure
                else if (wparam.protocol == Protocol.NFS || wparam.protocol == Protocol.DataArchiver)
                {
                    if (wparam.destprotocol == Protocol.MicrosoftAzureHttps)
                    {
                        try
                        {
                            string ContainerName;
                            var azurewriteclient = MSAz_InitAzureClient(wparam.CreteFromDstParam(), ref destFileName, out ContainerName);
                            if (azurewriteclient == null)
                            {
                                error = "FileCopy:AzureClient";
                            }
                            if (string.IsNullOrEmpty(error))
                            {
                                // sourceFileName is uploaded from local storage unchanged and
                                // stays in place afterwards.
                                if (azurewriteclient.PutBlob(sourceFileName, ContainerName) != Result.SUCCESS)
                                {
                                    error = "FileCopy:PutBlob";
                                }
                            }
                        }
                        catch
                        {
                            error = "FileCopy:FileCopy4";
                        }
                    }
                    // NFS or DataArchiver-> NFS or DataArchiver
                    else if (wparam.destprotocol == Protocol.NFS || wparam.destprotocol == Protocol.DataArchiver)
                    {
                        try
                        {
                            // File.Copy without the overwrite flag throws when destFileName
                            // exists, which is reported as FileCopy:File.Copy. No DataArchiver
                            // steps are needed because nothing is deleted.
                            System.IO.File.Copy(sourceFileName, destFileName);
                        }
                        catch
                        {
                            error = "FileCopy:File.Copy";
                        }
                    }
                }
            }
            // Unmatched protocol pairs arrive here with no error and nothing copied.
            if (!string.IsNullOrEmpty(error))
            {
                throw new System.Exception(error);
            }
        }
        /// <summary>
        /// Only forwards to MSAz_FileExists, so it shares its fallbacks, including true for an
        /// unhandled protocol.
        /// </summary>
        public static bool MSAz_FileInfoExists(WrapperParam wparam, string path)
        {
            return MSAz_FileExists(wparam, path);
        }
        /// <summary>
        /// Returns the size in bytes of a blob or local file. Every failure, a missing match and an
        /// unhandled protocol all give 0, which looks the same as an empty file.
        /// </summary>
        public static long MSAz_FileInfoLength(WrapperParam wparam, string path)
        {
            // Windows Azure
            if (wparam.protocol == Protocol.MicrosoftAzureHttps)
            {
                try
                {
                    string ContainerName;
                    var azureclient = MSAz_InitAzureClient(wparam, ref path, out ContainerName);
                    if (azureclient == null)
                    {
                        return 0;
                    }
                    List<BlobInfo> list = null;
                    if (azureclient.ListBlobs(ContainerName, out list) != Result.SUCCESS)
                    {
                        return 0;
                    }
                    // A successful listing with no entries goes straight to the return 0 below.
                    if (list != null && list.Count > 0)
                    {
                        foreach (BlobInfo item in list)
                        {
                            // The first blob whose slash-converted Path equals ContainerName
                            // supplies the length.
                            if (item.Path.Replace("/", "\\") == ContainerName)
                            {
                                return item.Length;
                            }
                        }
                    }
                }
                catch
                {

                }
                return 0;
            }
            else if (wparam.protocol == Protocol.NFS || wparam.protocol == Protocol.DataArchiver)
            {
                try
                {
                    // FileInfo.Length throws for a missing file, so a missing local file also ends
                    // in 0.
                    System.IO.FileInfo fi = new System.IO.FileInfo(path);
                    return fi.Length;
                }
                catch
                {
                    // 無視
                }
            }
            return 0;
        }
        /// <summary>
        /// Fallbacks differ by branch. Azure failures give an empty string, while a local exception
        /// or an unhandled protocol returns the input path unchanged.
        /// </summary>
        public static string MSAz_FileInfoName(WrapperParam wparam, string path)
        {
            // Windows Azure
            if (wparam.protocol == Protocol.MicrosoftAzureHttps)
            {
                try
                {
                    string ContainerName;
                    var azureclient = MSAz_InitAzureClient(wparam, ref path, out ContainerName);
                    if (azureclient == null)
                    {
                        return "";
                    }
                    List<BlobInfo> list = null;
                    if (azureclient.ListBlobs(ContainerName, out list) != Result.SUCCESS)
                    {
                        return "";
                    }
                    if (list != null && list.Count > 0)
                    {
                        foreach (BlobInfo item in list)
                        {
                            if (item.Path.Replace("/", "\\") == ContainerName)
                            {
                                // The matching blob's FileName is returned, not its full Path.
                                return item.FileName;
                            }
                        }
                    }
                }
                catch
                {

                }
                return "";
            }
            else if (wparam.protocol == Protocol.NFS || wparam.protocol == Protocol.DataArchiver)
            {
                try
                {
                    System.IO.FileInfo fi = new System.IO.FileInfo(path);
                    // FileInfo.Name strips the directory part, e.g. "C:\in\a.txt" gives "a.txt".
                    return fi.Name;
                }
                catch
                {
                    // 無視
                }
            }
            return path;
        }
        /// <summary>
        /// Azure reports the matching blob's LastModifiedDate, while local files use
        /// FileInfo.CreationTime. Every failure returns DateTime.Now, so callers cannot tell a
        /// fallback from a real timestamp.
        /// </summary>
        public static DateTime MSAz_FileInfoCreationTime(WrapperParam wparam, string path)
        {
            // Windows Azure
            if (wparam.protocol == Protocol.MicrosoftAzureHttps)
            {
                try
                {
                    string ContainerName;
                    var azureclient = MSAz_InitAzureClient(wparam, ref path, out ContainerName);
                    if (azureclient == null)
                    {
                        return System.DateTime.Now;
                    }
                    List<BlobInfo> list = null;
                    if (azureclient.ListBlobs(ContainerName, out list) != Result.SUCCESS)
                    {
                        return System.DateTime.Now;
                    }
                    if (list != null && list.Count > 0)
                    {
                        foreach (BlobInfo item in list)
                        {
                            if (item.Path.Replace("/", "\\") == ContainerName)
                            {
                                return item.LastModifiedDate;
                            }
                        }
                    }
                }
                catch
                {

                }
                return System.DateTime.Now;
            }
            else if (wparam.protocol == Protocol.NFS || wparam.protocol == Protocol.DataArchiver)
            {
                try
                {
                    System.IO.FileInfo fi = new System.IO.FileInfo(path);
                    // FileInfo.CreationTime does not throw for a missing file; it yields the
                    // default file time of 1601 converted to local time.
                    return fi.CreationTime;
                }
                catch
                {
                    // 無視
                }
            }
            return System.DateTime.Now;
        }
        /// <summary>
        /// For Azure, a directory exists when any blob is listed under its name, and local
        /// protocols use Directory.Exists. Any other protocol, and an exception from
        /// Directory.Exists, return true.
        /// </summary>
        public static bool MSAz_DirectoryExists(WrapperParam wparam, string path)
        {
            // Windows Azure
            if (wparam.protocol == Protocol.MicrosoftAzureHttps)
            {
                try
                {
                    string ContainerName;
                    var azureclient = MSAz_InitAzureClient(wparam, ref path, out ContainerName);
                    if (azureclient == null)
                    {
                        return false;
                    }
                    // Forces exactly one trailing backslash, so "logs\2\\" and "logs\2" both
                    // become "logs\2\" before listing.
                    ContainerName = ContainerName.TrimEnd(new char[] { '\\' }) + "\\";
                    List<BlobInfo> list = null;
                    if (azureclient.ListBlobs(ContainerName, out list) != Result.SUCCESS)
                    {
                        return false;
                    }
                    // Any entry at all counts as existence; the list contents are not compared
                    // further.
                    if (list != null && list.Count > 0)
                    {
                        return true;
                    }
                }
                catch
                {

                }
                return false;
            }
            else if (wparam.protocol == Protocol.NFS || wparam.protocol == Protocol.DataArchiver)
            {
                try
                {
                    // Directory.Exists returns false for invalid paths instead of throwing, so the
                    // catch is rarely reached.
                    return System.IO.Directory.Exists(path);
                }
                catch
                {
                    // 無視
                }
            }
            return true;
        }
        /// <summary>
        /// For Azure, builds full paths by prefixing each listed blob with a part of serveraddress;
        /// local protocols use Directory.GetFiles. An empty listing returns null rather than an
        /// empty array, as do all failures and unhandled protocols.
        /// </summary>
        public static string[] MSAz_DirectoryGetFiles(WrapperParam wparam, string path)
        {
            // Windows Azure
            if (wparam.protocol == Protocol.MicrosoftAzureHttps)
            {
                try
                {
                    string ContainerName;
                    var azureclient = MSAz_InitAzureClient(wparam, ref path, out ContainerName);
                    if (azureclient == null)
                    {
                        return null;
                    }
                    // The same trailing-backslash normalisation as in MSAz_DirectoryExists is
                    // applied before listing.
                    ContainerName = ContainerName.TrimEnd(new char[] { '\\' }) + "\\";
                    List<BlobInfo> list = null;
                    if (azureclient.ListBlobs(ContainerName, out list) != Result.SUCCESS)
                    {
                        return null;
                    }
                    if (list != null && list.Count > 0)
                    {
                        string ContainerName2 = "";
                        string params_path3 = "";
                        string params_path4 = wparam.serveraddress;
                        // serveraddress is copied into params_path4 first because
                        // MSAz_SplitContainerPath takes it by ref, leaving wparam.serveraddress
                        // itself unchanged.
                        if (!MSAz_SplitContainerPath(ref params_path4, out params_path3, out ContainerName2))
                        {
                            return null;
                        }

                        string[] files = new string[list.Count];
                        for (int i = 0; i < list.Count; i++)
                        {
                            // Each listed Path gets the prefix and backslashes, e.g.
                            // ContainerName2 "box" with Path "in/a.txt" becomes "box\in\a.txt".
                            files[i] = ContainerName2 + "\\" + (list[i].Path).Replace("/", "\\");
                        }
                        return files;
                    }
                }
                catch
                {

                }
                return null;
            }
            else if (wparam.protocol == Protocol.NFS || wparam.protocol == Protocol.DataArchiver)
            {
                try
                {
                    // Directory.GetFiles returns only the files directly inside path, with full
                    // paths, and throws for a missing directory, which gives null.
                    return System.IO.Directory.GetFiles(path);
                }
                catch
                {
                    // 無視
                }
            }
            return null;
        }
        /// <summary>
        /// Lists subfolder names through GetSubFolderInfo for Azure or Directory.GetDirectories
        /// locally; any failure gives null.
        /// </summary>
        public static string[] MSAz_DirectoryGetDirectories(WrapperParam wparam, string path)
        {
            // Windows Azure
            if (wparam.protocol == Protocol.MicrosoftAzureHttps)
            {
                try
                {
                    string ContainerName;
                    var azureclient = MSAz_InitAzureClient(wparam, ref path, out ContainerName);
                    if (azureclient == null)
                    {
                        return null;
                    }
                    List<string> subfolder = null;
                    if (azureclient.GetSubFolderInfo(ContainerName, out subfolder) != Result.SUCCESS)
                    {
                        return null;
                    }
                    // A SUCCESS status with a null folder list still gives null, and exceptions in
                    // the Azure branch fall through to the final null.
                    return subfolder != null ? subfolder.ToArray() : null;
                }
                catch
                {

                }
            }
            else if (wparam.protocol == Protocol.NFS || wparam.protocol == Protocol.DataArchiver)
            {
                try
                {
                    return System.IO.Directory.GetDirectories(path);
                }
                catch
                {
                    // 無視
                }
            }
            return null;
        }
        /// <summary>
        /// For Azure only, returns the byte total of a folder, and the subfolder flag decides
        /// whether nested folders count. Any failure gives 0, and every other protocol gives 0
        /// without computing a local size.
        /// </summary>
        public static long MSAz_DirectoryGetFileSize(WrapperParam wparam, string path, bool subfolder)
        {
            // Windows Azure
            if (wparam.protocol == Protocol.MicrosoftAzureHttps)
            {
                try
                {
                    string ContainerName;
                    var azureclient = MSAz_InitAzureClient(wparam, ref path, out ContainerName);
                    if (azureclient == null)
                    {
                        return 0;
                    }
                    Int64 sz = 0;
                    // subfolder true selects GetAllFileSizeInFolder; false selects
                    // GetFileSizeInFolder.
                    if (subfolder)
                    {
                        if (azureclient.GetAllFileSizeInFolder(ContainerName, out sz) != Result.SUCCESS)
                        {
                            return 0;
                        }
                    }
                    else
                    {
                        if (azureclient.GetFileSizeInFolder(ContainerName, out sz) != Result.SUCCESS)
                        {
                            return 0;
                        }
                    }
                    return sz;
                }
                catch
                {

                }
            }
            return 0;
        }
        /// <summary>
        /// Parses the IPv4 text, passes its bytes as one Int32 to SendARP with a six-byte buffer,
        /// and formats that buffer with BitConverter.ToString as six hyphen-separated hex pairs
        /// such as "00-11-22-33-44-55". A parse failure or any other exception returns null.
        /// </summary>
        public static string GetMacAddress(string ipaddress)
        {
            try
            {
                IPAddress hostipaddress = IPAddress.Parse(ipaddress);
                Byte[] macAddr = new Byte[6];
                Int32 macLen = macAddr.Length;

                // BitConverter.ToInt32 reads the first four address bytes in machine byte order,
                // so the address bytes keep their network order in memory.
                SendARP(BitConverter.ToInt32(hostipaddress.GetAddressBytes(), 0), 0, macAddr, ref macLen);
                return BitConverter.ToString(macAddr, 0, 6);
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Reads ReallocateBaseDate from the Reallocate section and parses it into
        /// ReallocateBaseDateType, ignoring case.
        /// </summary>
        public static Lorvolin.PRIVATRA.ICV.BES.Base.ReallocateBaseDateType GetReallocateBaseDateType()
        {
            try
            {
                var value = ReadUploadConfig("Lorvolin.PRIVATRA.ICV.BES.ConfigFile.Reallocate", "ReallocateBaseDate");
                // Enum.Parse throws for null, empty or unknown names, and the catch turns each of
                // these into the logged RecordDate fallback.
                return (Lorvolin.PRIVATRA.ICV.BES.Base.ReallocateBaseDateType)System.Enum.Parse(typeof(Lorvolin.PRIVATRA.ICV.BES.Base.ReallocateBaseDateType), value, true);
            }
            catch (Exception ex)
            {
                BesOutputLog.OutputBECEventLog(string.Format("[RA] BesUtil.GetReallocateBaseDateType failer. ex={0}", ex.Message), false);

                return Lorvolin.PRIVATRA.ICV.BES.Base.ReallocateBaseDateType.RecordDate;
            }
        }
        /// <summary>
        /// Returns the SSD RetentionPeriod setting as an integer, or 0 when it cannot be read or
        /// parsed.
        /// </summary>
        public static int GetSSDPwRetentionPeriod()
        {
            int value = 0;
            try
            {
                // Text that is not an integer gives 0 without logging, and negative numbers pass
                // through because only parsing is checked.
                if (!Int32.TryParse(ReadUploadConfig("Lorvolin.PRIVATRA.ICV.BES.ConfigFile.SSD", "RetentionPeriod"), out value))
                {
                    return 0;
                }
                else
                {
                    return value;
                }
            }
            catch (Exception ex)
            {
                BesOutputLog.OutputBECEventLog(string.Format("[RA] BesUtil.GetSSDPwRetentionPeriod failer. ex={0}", ex.Message), false);

                return 0;
            }
        }
        /// <summary>
        /// Clamps the configured limit. Unparsable text or a value of 0 or less gives
        /// DEFAULT_CONLIMIT, and a value above MAX_CONLIMIT gives MAX_CONLIMIT. For example, "-5"
        /// gives the default, and one above MAX_CONLIMIT gives MAX_CONLIMIT.
        /// </summary>
        public static int GetConnectionLimit()
        {
            Int32 value = 0;
            try
            {
                if (!Int32.TryParse(ReadUploadConfig("Lorvolin.PRIVATRA.ICV.BES.ConfigFile.Azure", "ConnectionLimit"), out value))
                {
                    // 取得失敗した場合はデフォルト
                    return DEFAULT_CONLIMIT;
                }
                else if (value <= 0)
                {
                    // 0以下を指定した場合はデフォルト
                    value = DEFAULT_CONLIMIT;
                    return value;
                }
                else if (value > MAX_CONLIMIT)
                {
                    // Maxを超えた場合はMax
                    value = MAX_CONLIMIT;
                    return value;
                }
                else
                {
                    return value;
                }
            }
            catch (Exception ex)
            {
                // A read failure is logged and yields the same default as unparsable text.
                BesOutputLog.OutputBECEventLog(string.Format("BesUtil.ConnectionLimit failer. ex={0}", ex.Message), false);
                return DEFAULT_CONLIMIT;
            }
        }
        /// <summary>
        /// Returns the UseDMLib switch, true unless the setting parses as false.
        /// </summary>
        public static bool GetUseDMLib()
        {
            bool value = true;
            try
            {
                // Boolean.TryParse accepts only true or false, ignoring case and surrounding
                // whitespace. Anything else sets value to false, yet the method explicitly returns
                // the default true.
                if (!Boolean.TryParse(ReadUploadConfig("Lorvolin.PRIVATRA.ICV.BES.ConfigFile.Azure", "UseDMLib"), out value))
                {
                    // 取得失敗した場合はデフォルト
                    return true;
                }
                else
                {
                    return value;
                }
            }
            catch (Exception ex)
            {
                BesOutputLog.OutputBECEventLog(string.Format("BesUtil.GetUseDMLib failer. ex={0}", ex.Message), false);
                return true;
            }
        }
        /// <summary>
        /// Returns the Upload_VideoInbox_NG flag and treats everything except a parsable "false" as
        /// true.
        /// </summary>
        public static bool GetUploadVideoInboxNG()
        {
            // Unlike the other readers there is no try block, so an exception from
            // ReadUploadConfig reaches the caller.
            string value = ReadUploadConfig("Lorvolin.PRIVATRA.ICV.BES.ConfigFile.Upload", "Upload_VideoInbox_NG");
            
            if (string.IsNullOrEmpty(value))
            {
                // default:true
                return true;
            }
            else
            {
                bool parsedValue;
                // Null, empty or unparsable text all end in true, so only text that parses as
                // false turns the flag off.
                if (!bool.TryParse(value, out parsedValue))
                {
                    // default:true
                    return true;
                }
                else
                {
                    return parsedValue;
                }
            }
        }
    }
}
