using System;
using System.Collections.Generic;
using System.IO;

using Lorvolin.PRIVATRA.ICV.COMMON;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Utility;
using Lorvolin.PRIVATRA.ICV.Utility;
using Param = Lorvolin.PRIVATRA.ICV.BES.Extend.ImportParamInfo;
using Lorvolin.PRIVATRA.ICV.BES.Local;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    /// <summary>
    /// manual import manager.
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-constants")]
    internal class BESImport : BesDisposable, IManualImport
    {
        /// <summary>
        /// Upper bound on upload attempts when an operation handler is supplied. The loop
        /// decrements before each attempt, so 10 gives at most 10 calls to Start, and the warning
        /// is logged at most 9 times.
        /// </summary>
        private static int BWCmk4ICErrReTryMax = 10;

        /* setting file for metadata */
        /// <summary>Metadata file name.</summary>
        public const string TEMP_META_FILE = "tmpMetaFile.xml";

        /// <summary>Import file sending manager.</summary>
        protected BESUploadUpdate upload;

        /// <summary>
        /// Object Disposal
        /// </summary>
        /// <param name="disposing">Flag whether disposing</param>
        /// <returns>Result of process</returns>
        protected override bool Dispose(bool disposing)
        {
            // don't call DisposeAllDatabase
            if (disposing && (upload != null))
            {
                // Only the active upload is released here. Calling this again is harmless because
                // the field is cleared.
                upload.Dispose();
                upload = null;
            }
            return true;
        }

        /// <summary>
        /// Import Archive file.
        /// The valid file type is ".zip"(archive file contents are ".mp4", ".av#", ".av3", ".bwc4" or ".xml"), ".mp4", ".av", ".av3", ".av#", ".xml" or ".z".
        /// And, in last case, ".av3" must exists in a list of imported files.
        /// When the import file isn't the archive file, the creation of metadata files and bookmarks is performed in addition, and the metadata information is added to a bookmark.
        /// This function is non-blocking. <see cref="BesUploadAgent.Sending"/>
        /// <see cref="ProcStop"/> is used, when stopping the transfer.
        /// Definition of sending status is as follows.<br />
        /// Only when <c>completeType</c> is <c>Lorvolin.PRIVATRA.NETWORK.Base.EndKind.NormalEnd</c> is processed normally.<br /> when <c>CurByte/MaxByte</c> is <c>1/1</c>.
        /// </summary>
        /// <param name="info">Export information from the file on the server.</param>
        /// <param name="param">Import file information.</param>
        /// <param name="sending">Sending Status.</param>
        /// <param name="err">The error detail. It becomes 0 unless it is <c>Lorvolin.PRIVATRA.ICV.BES.ErrorID.BesErrorID.ErrorSuccess</c> or <c>Lorvolin.PRIVATRA.ICV.BES.ErrorID.BesErrorID.ErrorSuccessNotRelease</c></param>
        /// <returns>Result of process.</returns>
        public BesErrorID ImportFiles(ImportInfo info, ImportParamInfo param, ManagerSendingProgressHandler sending, out ULErrorID err)
        {
            return ImportFiles(info, param, sending, out err, null);
        }

        /// <summary>
        /// Import Archive file.
        /// The valid file type is ".zip"(archive file contents are ".mp4", ".av#", ".av3", ".bwc4" or ".xml"), ".mp4", ".av", ".av3", ".av#", ".xml" or ".z".
        /// And, in last case, ".av3" must exists in a list of imported files.
        /// When the import file isn't the archive file, the creation of metadata files and bookmarks is performed in addition, and the metadata information is added to a bookmark.
        /// This function is non-blocking. <see cref="BesUploadAgent.Sending"/>
        /// <see cref="ProcStop"/> is used, when stopping the transfer.
        /// Definition of sending status is as follows.<br />
        /// Only when <c>completeType</c> is <c>Lorvolin.PRIVATRA.NETWORK.Base.EndKind.NormalEnd</c> is processed normally.<br /> when <c>CurByte/MaxByte</c> is <c>1/1</c>.
        /// </summary>
        /// <param name="info">Export information from the file on the server.</param>
        /// <param name="param">Import file information.</param>
        /// <param name="sending">Sending Status.</param>
        /// <param name="err">The error detail. It becomes 0 unless it is <c>Lorvolin.PRIVATRA.ICV.BES.ErrorID.BesErrorID.ErrorSuccess</c> or <c>Lorvolin.PRIVATRA.ICV.BES.ErrorID.BesErrorID.ErrorSuccessNotRelease</c></param>
        /// <param name="aActXStrmOpeHandler">ActX-SDK Operation delegate. null is OK.</param>
        /// <returns>Result of process.</returns>
        public BesErrorID ImportFiles
            (ImportInfo info, ImportParamInfo param
            , ManagerSendingProgressHandler sending, out ULErrorID err
            , ActXStreamOperationDelegate aActXStrmOpeHandler)
        {
            // This throws if the object has already been disposed. It runs before any other work,
            // including setting the out parameter.
            this.ThrowDisposeExcept();

            err = 0;
            string[] files = null;
            long[] sizes = null;
            bool isBwcFileAVnotExisted = false;

            string tmpFolders = null;
            try
            {
                // Medata file creation.
                if (param.metaData != null)
                {
                    // Metadata generation is refused whenever any ".av" file is in the list. The
                    // check compares the extension exactly, so ".av3" and ".av#" files do not
                    // trigger it.
                    if (ExistsAVFileInList(param.filelist))
                    {
                        // .avファイルが見つかった時は、メタファイルのアップロードを禁止する。
                        return BesErrorID.ErrorGenericParam;
                    }

                    // 一時フォルダ作成
                    tmpFolders = TempManager.GetUniqTempFolder();

                    // CreateBookmarkFile replaces param.filelist and param.sizelist with new
                    // arrays that include the generated bookmark file. That is why files and sizes
                    // are read from param only after this step.
                    if (false == this.CreateBookmarkFile(tmpFolders
                        , ref param))
                    {
                        return BesErrorID.ErrorGenericParam;
                    }
                }
                else if (param.isMk25RecTypeRestFail
                      || IsMainRestorationFail(param.filelist))
                {
                    // This flag is only considered when no metadata was supplied. It is set either
                    // by the caller's restore-fail flag or by a first file whose extension is
                    // ".av#".
                    isBwcFileAVnotExisted = true;
                }

                files = param.filelist;
                sizes = param.sizelist;

                // A list holding two or more metadata files, or two or more bookmark files, is
                // rejected. It passes if it also contains an ".av3" or a "w/v/a.mp4" stream file,
                // or if the caller's restore-fail flag is set.
                if (this.Exists2MetaFilesOr2BookmarkFiles(files, aActXStrmOpeHandler)
                 && (false == this.ExistsAV3FileInList(files))
                 && (false == param.isMk25RecTypeRestFail))
                {
                    return BesErrorID.ErrorGenericParam;
                }

                // Check size.
                UploadUpdateArgsOfContentsListForClient args = new UploadUpdateArgsOfContentsListForClient();
                if (false == args.SetParamForUpload(param.info, param.uniqueID, files, sizes, param.src, isBwcFileAVnotExisted, param.isDivided))
                {
                    return BesErrorID.ErrorGenericParam;
                }

                // already started the sending processing.
                if (this.IsActive() == true)
                {
                    return BesErrorID.ErrorGenericBusy;
                }

                // Send a menu list file.
                try
                {
                    // Create object.
                    upload = new BESUploadUpdate(sending, aActXStrmOpeHandler);
                    // Import start
                    BesErrorID result = BesErrorID.ErrorVideoVerify ;
                    // Retries only happen when an operation handler is given, because the handler
                    // is also the only place the retry warning can be reported.
                    if (aActXStrmOpeHandler != null)
                    {
                        args.RetryCnt = BWCmk4ICErrReTryMax;
                        do
                        {
                            // The count is decremented before Start, so args carries the attempts
                            // still remaining after this one. On the last attempt upload.Start
                            // sees 0.
                            args.RetryCnt--;
                            result = upload.Start(info, args, out err);
                            // +[BWC4000-UP-ICErr]
                            // ContentsAddが、-14007:ICErr で失敗した時、ReTryを実施する。
                            if (result == BesErrorID.ErrorVideoVerify
                             && args.RetryCnt > 0)
                            {
                                var optPara = new ActXStreamOperationParam(ActXStreamOperationKind.Warning, param.uniqueID);
                                // The number reported is the attempt just made. With a maximum of
                                // 10 the first warning reads ReTry[1], when RetryCnt is 9, and the
                                // last reads ReTry[9]. No warning is logged for the tenth attempt
                                // because RetryCnt is 0 by then.
                                optPara.LogMsg = string.Format("[BWC4000-UP-ICErr] ReTry[{0}] for Key={1}", BWCmk4ICErrReTryMax - args.RetryCnt , param.uniqueID);
                                aActXStrmOpeHandler(optPara);
                            }
                            // -[BWC4000-UP-ICErr]
                            if (result != BesErrorID.ErrorVideoVerify)
                            {
                                break;

                            }
                        } while (args.RetryCnt > 0);
                    }
                    else
                    {
                        // Without a handler there is exactly one attempt, and RetryCnt is set to 0
                        // so the upload sees no attempts remaining.
                        args.RetryCnt = 0;
                        result = upload.Start(info, args, out err);
                    }
                    // If every attempt fails verification, the last ErrorVideoVerify result is
                    // returned.
                    return result;
                }
                catch (Exception)
                {
                    return BesErrorID.ErrorGenericElse;
                }
                finally
                {
                    // Release
                    upload.Dispose();
                    upload = null;
                }
            }
            catch (Exception)
            {
                return BesErrorID.ErrorGenericElse;
            }
            finally
            {
                // This runs on every return path, including early parameter failures. The
                // generated bookmark file therefore never outlives the call, and a null folder is
                // a no-op.
                this.DeleteTmpDirectory(tmpFolders);
            }
        }

        /// <summary>
        /// Import MP4 file.
        /// The valid file type is ".mp4", ".av", ".av3", ".av#", ".xml" or ".z".
        /// This function is non-blocking. 
        /// <see cref="BesUploadAgent.Sending"/>
        /// <see cref="ProcStop"/> is used, when stopping the transfer.
        /// Definition of sending status is as follows.<br />
        /// Only when <c>completeType</c> is <c>Lorvolin.PRIVATRA.NETWORK.Base.EndKind.NormalEnd</c> is processed normally.<br /> when <c>CurByte/MaxByte</c> is <c>1/1</c>.
        /// </summary>
        /// <param name="info">Export information from the file on the server.</param>
        /// <param name="param">Import file information.</param>
        /// <param name="sending">Sending Status.</param>
        /// <param name="err">The error detail. It becomes 0 unless it is <c>Lorvolin.PRIVATRA.ICV.BES.ErrorID.BesErrorID.ErrorSuccess</c> or <c>Lorvolin.PRIVATRA.ICV.BES.ErrorID.BesErrorID.ErrorSuccessNotRelease</c></param>
        /// <returns>Result of process.</returns>
        public BesErrorID ImportMP4Files(ImportInfo info, ImportParamInfo param, ManagerSendingProgressHandler sending, out ULErrorID err)
        {
            this.ThrowDisposeExcept();

            err = 0;
            string[] files = null;
            long[] sizes = null;
            // MP4 import always passes the "AV not existed" flag as true, and it never generates
            // metadata or bookmark files.
            bool isVrmAVnotExisted = true;

            string tmpFolders = null;
            try
            {
                files = param.filelist;
                sizes = param.sizelist;

                // Check size.
                UploadUpdateArgsOfContentsListForClient args = new UploadUpdateArgsOfContentsListForClient();
                if (false == args.SetParamForUploadByMP4(param.info, param.uniqueID, param.mp4baseContentsId, param.mp4requestId, files, sizes, isVrmAVnotExisted))
                {
                    return BesErrorID.ErrorGenericParam;
                }

                // already started the sending processing.
                if (this.IsActive() == true)
                {
                    return BesErrorID.ErrorGenericBusy;
                }

                // Send a menu list file.
                try
                {
                    // Create object.
                    upload = new BESUploadUpdate(sending);

                    // Import start.
                    return upload.Start(info, args, out err);
                }
                catch (Exception)
                {
                    return BesErrorID.ErrorGenericElse;
                }
                finally
                {
                    // Release
                    upload.Dispose();
                    upload = null;
                }
            }
            catch (Exception)
            {
                return BesErrorID.ErrorGenericElse;
            }
            finally
            {
                // tmpFolders is never assigned in this method, so this call always returns
                // immediately.
                this.DeleteTmpDirectory(tmpFolders);
            }
        }

        /// <summary>
        /// Import log file list.
        /// This function is non-blocking. 
        /// <see cref="BesUploadAgent.Sending"/>
        /// <see cref="ProcStop"/> is used, when stopping the transfer.
        /// Definition of sending status is as follows.<br />
        /// Only when <c>completeType</c> is <c>Lorvolin.PRIVATRA.NETWORK.Base.EndKind.NormalEnd</c> is processed normally.<br /> when <c>CurByte/MaxByte</c> is <c>1/1</c>.
        /// </summary>
        /// <param name="info">Export information from the file on the server.</param>
        /// <param name="param">Import file information.</param>
        /// <param name="sending">Sending Status.</param>
        /// <param name="err">The error detail. It becomes 0 unless it is <c>Lorvolin.PRIVATRA.ICV.BES.ErrorID.BesErrorID.ErrorSuccess</c> or <c>Lorvolin.PRIVATRA.ICV.BES.ErrorID.BesErrorID.ErrorSuccessNotRelease</c></param>
        /// <returns>Result of process.</returns>
        public BesErrorID ImportLogs(ImportInfo info, ImportLogParamInfo param, ManagerSendingProgressHandler sending, out ULErrorID err)
        {
            return ImportLogs(info, param, sending, out err, null);
        }

        /// <summary>
        /// Import log file list.
        /// This function is non-blocking. 
        /// <see cref="BesUploadAgent.Sending"/>
        /// <see cref="ProcStop"/> is used, when stopping the transfer.
        /// Definition of sending status is as follows.<br />
        /// Only when <c>completeType</c> is <c>Lorvolin.PRIVATRA.NETWORK.Base.EndKind.NormalEnd</c> is processed normally.<br /> when <c>CurByte/MaxByte</c> is <c>1/1</c>.
        /// </summary>
        /// <param name="info">Export information from the file on the server.</param>
        /// <param name="param">Import file information.</param>
        /// <param name="sending">Sending Status.</param>
        /// <param name="err">The error detail. It becomes 0 unless it is <c>Lorvolin.PRIVATRA.ICV.BES.ErrorID.BesErrorID.ErrorSuccess</c> or <c>Lorvolin.PRIVATRA.ICV.BES.ErrorID.BesErrorID.ErrorSuccessNotRelease</c></param>
        /// <param name="aActXStrmOpeHandler">ActX-SDK Operation delegate. null is OK.</param>
        /// <returns>Result of process.</returns>
        public BesErrorID ImportLogs
            (ImportInfo info, ImportLogParamInfo param
            , ManagerSendingProgressHandler sending, out ULErrorID err
            , ActXStreamOperationDelegate aActXStrmOpeHandler)
        {
            this.ThrowDisposeExcept();

            string[] files = null;
            long[] sizes = null;

            err = 0;
            try
            {
                // Relay
                if (this.createLogFileList(param, out files, out sizes) == false)
                {
                    return BesErrorID.ErrorGenericParam;
                }

                // parameter : the client's MAC address and type are required.
                if (param.info.macaddress == null || param.info.type == null)
                {
                    return BesErrorID.ErrorGenericParam;
                }

                UploadUpdateArgsOfLogListForClient args = new UploadUpdateArgsOfLogListForClient();
                if (false == args.SetParamForUpload(param.info, files, sizes))
                {
                    return BesErrorID.ErrorGenericParam;
                }

                // already started the sending processing.
                if (this.IsActive() == true)
                {
                    return BesErrorID.ErrorGenericBusy;
                }

                // Create a menu list file.
                try
                {
                    // Create object.
                    upload = new BESUploadUpdate(sending, aActXStrmOpeHandler);

                    return upload.Start(info, args, out err);
                }
                catch (Exception)
                {
                    return BesErrorID.ErrorGenericElse;
                }
                finally
                {
                    // Release.
                    upload.Dispose();
                    upload = null;
                }
            }
            catch (Exception)
            {
                return BesErrorID.ErrorGenericElse;
            }
        }

        /// <summary>
        /// Import Trash file list.
        /// This function is non-blocking. <see cref="BesUploadAgent.Sending"/>
        /// <see cref="ProcStop"/> is used, when stopping the transfer.
        /// Definition of sending status is as follows.<br />
        /// Only when <c>completeType</c> is <c>Lorvolin.PRIVATRA.NETWORK.Base.EndKind.NormalEnd</c> is processed normally.<br /> when <c>CurByte/MaxByte</c> is <c>1/1</c>.
        /// </summary>
        /// <param name="info">Export information from the file on the server.</param>
        /// <param name="param">Import file information.</param>
        /// <param name="sending">Sending Status.</param>
        /// <param name="err">The error detail. It becomes 0 unless it is <c>Lorvolin.PRIVATRA.ICV.BES.ErrorID.BesErrorID.ErrorSuccess</c> or <c>Lorvolin.PRIVATRA.ICV.BES.ErrorID.BesErrorID.ErrorSuccessNotRelease</c></param>
        /// <param name="aActXStrmOpeHandler">ActX-SDK Operation delegate. null is OK.</param>
        /// <returns>Result of process.</returns>
        public BesErrorID ImportTrashFiles
            (ImportInfo info, ImportTrashParamInfo param
            , ManagerSendingProgressHandler sending, out ULErrorID err
            , ActXStreamOperationDelegate aActXStrmOpeHandler)
        {
            this.ThrowDisposeExcept();

            string[] files = null;
            long[] sizes = null;

            err = 0;
            try
            {
                // Relay
                if (this.createTrashFileList(param, out files, out sizes) == false)
                {
                    return BesErrorID.ErrorGenericParam;
                }

                // parameter : the client's MAC address and type are required.
                if (param.info.macaddress == null || param.info.type == null)
                {
                    return BesErrorID.ErrorGenericParam;
                }

                UploadUpdateArgsOfTrashListForClient args = new UploadUpdateArgsOfTrashListForClient();
                if (false == args.SetParamForUpload(param.info, files, sizes))
                {
                    return BesErrorID.ErrorGenericParam;
                }

                // already started the sending processing.
                if (this.IsActive() == true)
                {
                    return BesErrorID.ErrorGenericBusy;
                }

                // Create a menu list file and Send.
                try
                {
                    // Create object.
                    upload = new BESUploadUpdate(sending, aActXStrmOpeHandler);

                    return upload.Start(info, args, out err);
                }
                catch (Exception)
                {
                    return BesErrorID.ErrorGenericElse;
                }
                finally
                {
                    // Release.
                    upload.Dispose();
                    upload = null;
                }
            }
            catch (Exception)
            {
                return BesErrorID.ErrorGenericElse;
            }
        }


        /// <summary>
        /// Cancel the importing process.
        /// This function is non-blocking. <see cref="BesUploadAgent.Sending"/>
        /// That the rise event of <c>sending</c> to deal with the cancel is awaited. 
        /// If the progress of the event is <c>Lorvolin.PRIVATRA.ICV.BES.ErrorID.BesErrorID.ErrorSuccessNotRelease</c> or <c>Lorvolin.PRIVATRA.ICV.BES.ErrorID.BesErrorID.ErrorSuccess</c>
        /// , then the process is canceled.
        /// </summary>
        /// <returns>Result of process.</returns>
        public BesErrorID ProcStop()
        {
            this.ThrowDisposeExcept();

            // Having no upload in progress counts as a successful stop, so calling this repeatedly
            // or while idle is harmless.
            if (this.upload == null)
            {
                return BesErrorID.ErrorSuccess;
            }

            try
            {
                // This only passes the request on. The actual cancellation is seen later through
                // the sending progress event.
                return this.upload.ProcStop();
            }
            catch
            {
                return BesErrorID.ErrorGenericElse;
            }
        }

        /// <summary>
        /// Confirm whether in sending.
        /// </summary>
        /// <returns>true : sending in progress, false : Not in sending.</returns>
        protected bool IsActive()
        {
            // Whether sending.
            if (this.upload != null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Only the first entry's extension is checked. An ".av#" file anywhere else in the list
        /// does not count. A null or empty list, or an exception from a path with invalid
        /// characters, gives false.
        /// </summary>
        private bool IsMainRestorationFail(string[] filelist)
        {
            try
            {
                if (filelist == null)
                {
                    // A missing list does not count as a restore failure.
                    return false;
                }
                if (filelist.Length == 0)
                {
                    return false;
                }

                if (Path.GetExtension(filelist[0]).ToLower().CompareTo(".av#") != 0)
                {
                    return false;
                }

                return true;

            }
            catch
            {
                return false;
            }

        }

        /// <summary>
        /// Confirm whether a <c>.av</c> file is included in filelist.
        /// </summary>
        /// <param name="filelist">Archive target file list</param>
        /// <returns>true : Included, false : Not included</returns>
        private bool ExistsAVFileInList(string[] filelist)
        {
            // An empty or missing list contains no ".av" file.
            if (filelist == null)
            {
                return false;
            }

            if (filelist.Length == 0)
            {
                return false;
            }

            foreach (string fileName in filelist)
            {
                // The result of this call is discarded and has no effect. Case folding comes from
                // lowering the extension on the next line.
                fileName.ToLower();
                string fileExt = Path.GetExtension(fileName).ToLower();
                if ((fileExt.CompareTo(".av") == 0))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Confirm whether the file list included <c>.av3</c> file.
        /// </summary>
        /// <param name="filelist">import target file list</param>
        /// <returns>true : yes, false : no.</returns>
        private bool ExistsAV3FileInList(string[] filelist)
        {
            // An empty or missing list contains no ".av3" or stream MP4 file.
            if (filelist == null)
            {
                return false;
            }

            if (filelist.Length == 0)
            {
                return false;
            }

            foreach (string path in filelist)
            {
                string path_lower = path.ToLower();
                string fileext = Path.GetExtension(path).ToLower();
                if (fileext.CompareTo(".av3") == 0)
                {
                    return true;
                }

                // Names ending in "w.mp4", "v.mp4" or "a.mp4" count as stream files, the same as
                // ".av3". The match is case-insensitive and covers the whole name, so "clipa.mp4"
                // also matches.
                if (path_lower.EndsWith("w.mp4")
                 || path_lower.EndsWith("v.mp4")
                 || path_lower.EndsWith("a.mp4"))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Confirm whether the meta file exists more than two files in file list, or whether the book mark file exists more than two files in file list.
        /// </summary>
        /// <param name="filelist">import target file list</param>
        /// <param name="actXStrmOpeHandler">ActX-SDK Operation delegate. null is OK.</param>
        /// <returns>true : there are two files, false : there are not two files.</returns>
        private bool Exists2MetaFilesOr2BookmarkFiles(string[] filelist, ActXStreamOperationDelegate actXStrmOpeHandler)
        {
            // An empty or missing list cannot contain duplicate metadata or bookmark files.
            if (filelist == null)
            {
                return false;
            }

            if (filelist.Length == 0)
            {
                return false;
            }

            int existCount_meta = 0;
            int existCount_bookmark = 0;

            foreach (string path in filelist)
            {
                string fileext = Path.GetExtension(path).ToLower();
                // Only ".xml" files are opened. One file can count toward both the metadata total
                // and the bookmark total.
                if (fileext.CompareTo(".xml") == 0)
                {
                    ICV_XML_Parser xml = new ICV_XML_Parser();
                    bool isOpened = false;
                    // When a handler is present, the XML text comes from the handler rather than
                    // from disk. If the handler returns false or empty text, the file is skipped
                    // and not counted.
                    if (actXStrmOpeHandler != null)
                    {
                        ActXStreamOperationParam param = new ActXStreamOperationParam(ActXStreamOperationKind.ReadXmlFile, path);
                        if (actXStrmOpeHandler(param)
                         && (string.IsNullOrEmpty(param.XmlText) == false))
                        {
                            isOpened = xml.Open(path, param.XmlText);
                        }
                    }
                    else
                    {
                        isOpened = xml.Open(path);
                    }
                    if (isOpened)
                    {
                        isOpened = xml.IsMetaFile();
                        if (isOpened)
                        {
                            existCount_meta++;
                        }

                        isOpened = xml.IsBookmarkFile();
                        if (isOpened)
                        {
                            existCount_bookmark++;
                        }
                    }
                }
            }

            // The threshold is two of the same kind. One metadata file plus one bookmark file does
            // not trigger rejection.
            if ((2 <= existCount_meta) || (2 <= existCount_bookmark))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Create a metadata file.
        /// </summary>
        /// <param name="tmpFolder">Temporary directory</param>
        /// <param name="param">Information on the file on the server to import.</param>
        /// <returns>Result of process.</returns>
        private bool CreateMetaFile(string tmpFolder, ref ImportParamInfo param)
        {
            bool result = false;

            try
            {
                // Create.
                MetaFileCreater metaCreate = new MetaFileCreater();
                XMLMetaData xmlMetaData;
                // Convert the parameters to XMLMetaData format.
                this.ConvertParameterToXMLMetaData(param.metaData, out xmlMetaData);

                // The metadata file always has the same fixed name inside the given temp folder.
                // Callers must pass a unique folder so parallel imports do not overwrite each
                // other.
                string tmpMetaFileName = Path.Combine(tmpFolder, TEMP_META_FILE);
                if (metaCreate.SaveNew(tmpMetaFileName, param.metaData, xmlMetaData) == false)
                {//.xml -> .ICVREC
                    return false;
                }

                //New information of metafile.
                FileInfo fi = new FileInfo(tmpMetaFileName);
                string metaPath = fi.FullName;
                long metaSize = fi.Length;

                //Linkage to Array
                //File
                List<string> listFname = new List<string>();
                // The caller's file entries keep their original order.
                int maxLen = param.filelist.Length;
                for (int idx = 0; idx < maxLen; idx++)
                {
                    listFname.Add(param.filelist[idx]);
                }
                // The generated metadata file is appended last, with its size appended at the same
                // index, so both arrays stay parallel.
                listFname.Add(metaPath);

                //Size
                List<long> listSize = new List<long>();
                maxLen = param.sizelist.Length;
                for (int idx = 0; idx < maxLen; idx++)
                {
                    listSize.Add(param.sizelist[idx]);
                }
                listSize.Add(metaSize);

                param.filelist = listFname.ToArray();
                param.sizelist = listSize.ToArray();

                result = true;
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Create a bookmark file.
        /// </summary>
        /// <param name="tmpFolder">Temporary directory</param>
        /// <param name="param">Information on the file on the server to import.</param>
        /// <returns>Result of process.</returns>
        private bool CreateBookmarkFile(string tmpFolder, ref ImportParamInfo param)
        {
            bool result = false;

            try
            {
                string basename = string.Empty;
                foreach (string file in param.filelist)
                {
                    // Both names are compared without regard to case. If nothing matches,
                    // basename stays empty.
                    if (Path.GetFileName(file).Equals(Path.GetFileName(param.metaData.filename), StringComparison.OrdinalIgnoreCase))
                    {
                        basename = Path.GetFileName(file);
                        break;
                    }
                }

                // Example: a matched "clip01.av3" gives "clip01m.xml". If nothing matched,
                // basename is empty and the file is named just "m.xml".
                string tmpMetaFileName = Path.GetFileNameWithoutExtension(basename) + "m.xml";
                tmpMetaFileName = Path.Combine(tmpFolder, tmpMetaFileName);

                // delete to force rewrite.
                if (File.Exists(tmpMetaFileName))
                {
                    File.Delete(tmpMetaFileName);
                }

                XMLBookmarkData bookmarks = new XMLBookmarkData();
                if ((param.metaData.classify != null) && (0 < param.metaData.classify.Count))
                {
                    bookmarks.bookmark = new List<XMLBookmarkData.XMLBookmark>();
                    for (int i = 0; i < param.metaData.classify.Count; i++)
                    {
                        // Classify
                        XMLBookmarkData.XMLBookmark bookmarkInfo = param.metaData.classify[i];
                        // Bookmarks without a timestamp get the current local time, formatted
                        // month-day-year with a 24-hour clock. The classify entries in param are
                        // changed in place.
                        if (string.IsNullOrEmpty(bookmarkInfo.ts))
                        {
                            bookmarkInfo.ts = System.DateTime.Now.ToString("MM-dd-yyyy HH:mm:ss");
                        }
                        bookmarks.bookmark.Add(bookmarkInfo);
                    }
                }

                if (!string.IsNullOrEmpty(param.metaData.casefileNumber))
                {
                    // The case number string is comma-separated and each part is trimmed. "A1, B2"
                    // gives "A1" and "B2". An empty part such as in "A1,,B2" still produces an
                    // entry with an empty number.
                    string[] caseNumbers = param.metaData.casefileNumber.Split(',');
                    List<XMLBookmarkData.XMLCaseFile> listCaseFile = new List<XMLBookmarkData.XMLCaseFile>();
                    for (int i = 0; i < caseNumbers.Length; i++)
                    {
                        XMLBookmarkData.XMLCaseFile caseFileInfo = new XMLBookmarkData.XMLCaseFile();
                        caseFileInfo.caseFileNum = caseNumbers[i].Trim();

                        listCaseFile.Add(caseFileInfo);
                    }
                    bookmarks.caseFile = listCaseFile;
                }

                // Meta information
                XMLBookmarkData.XMLMetaChanges metaInfo = new XMLBookmarkData.XMLMetaChanges();

                //Officer
                List<ContentsAddInfo.ContentsOfcrSet> officers = new List<ContentsAddInfo.ContentsOfcrSet>();

                var any = new ContentsAddInfo.ContentsOfcrSet();
                // Two officer entries are always written. A missing officer becomes an empty
                // entry, and param is given an empty OfficerName so later code can read it without
                // a null check.
                if (param.metaData.officer1 == null)
                {
                    param.metaData.officer1 = new Param.MetaData.OfficerName();
                }
                else
                {
                    any.oid = param.metaData.officer1.UserNumber;
                    any.first = param.metaData.officer1.FirstName;
                    any.middle = param.metaData.officer1.MiddleName;
                    any.last = param.metaData.officer1.LastName;
                }
                officers.Add(any);

                any = new ContentsAddInfo.ContentsOfcrSet();
                if (param.metaData.officer2 == null)
                {
                    param.metaData.officer2 = new Param.MetaData.OfficerName();
                }
                else
                {
                    any.oid = param.metaData.officer2.UserNumber;
                    any.first = param.metaData.officer2.FirstName;
                    any.middle = param.metaData.officer2.MiddleName;
                    any.last = param.metaData.officer2.LastName;
                }
                officers.Add(any);

                metaInfo.officer = officers;
                // fieldValues must hold at least five items, or this throws and the bookmark
                // creation returns false.
                metaInfo.field5 = param.metaData.fieldValues[4];
                metaInfo.field4 = param.metaData.fieldValues[3];
                metaInfo.field3 = param.metaData.fieldValues[2];
                metaInfo.field2 = param.metaData.fieldValues[1];
                metaInfo.field1 = param.metaData.fieldValues[0];
                metaInfo.fileName = basename;
                metaInfo.recordStart = CreateRecST(param.metaData);

                bookmarks.xmlMetaChanges = metaInfo;
                var rt = BesOutsideInfo.FWrapWriteXmlBookmark(null,
                                 tmpMetaFileName,
                                 bookmarks
                    , true
                );
                // Any writer result other than ErrorSuccess leaves result false, and param is left
                // unchanged.
                if (rt.Equals(BesErrorID.ErrorSuccess))
                {
                    //New information of Bookmark file.
                    FileInfo fi = new FileInfo(tmpMetaFileName);
                    string metaPath = fi.FullName;
                    long metaSize = fi.Length;

                    //Linkage to Array
                    //File
                    List<string> listFname = new List<string>();
                    int maxLen = param.filelist.Length;
                    int j = -1;
                    // A list entry with the same file name as the generated bookmark is dropped,
                    // and its index is stored in j. The new file then takes its place at the end.
                    for (int i = 0; i < maxLen; i++)
                    {
                        if (false == Path.GetFileName(metaPath).Equals(Path.GetFileName(param.filelist[i])))
                        {
                            listFname.Add(param.filelist[i]);
                        }
                        else
                        {
                            j = i;
                        }
                    }
                    listFname.Add(metaPath);

                    //Size
                    List<long> listSize = new List<long>();
                    maxLen = param.sizelist.Length;
                    // The size at index j is skipped so sizes stay aligned with the filtered file
                    // list. If more than one entry shares the name, only the last index is stored
                    // in j, and the two arrays stop matching.
                    for (int i = 0; i < maxLen; i++)
                    {
                        if (i != j)
                        {
                            listSize.Add(param.sizelist[i]);
                        }
                    }
                    listSize.Add(metaSize);

                    param.filelist = listFname.ToArray();
                    param.sizelist = listSize.ToArray();

                    // SUCCESS
                    result = true;
                }
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Concatenate from the parameter list to the file list.
        /// </summary>
        /// <param name="param">Labels import target file list information.</param>
        /// <param name="fileList">Create labels import target file list.</param>
        /// <param name="sizeList">Create labels import target file size list.</param>
        /// <returns>Result of process.</returns>
        private bool createLogFileList(ImportLogParamInfo param, out string[] fileList, out long[] sizeList)
        {
            fileList = null;
            sizeList = null;

            // A missing parameter object or either list makes the request invalid.
            if (param == null || param.filelist == null || param.sizelist == null)
            {
                return false;
            }

            // The size list must match the file list one to one.
            if (param.filelist.Length != param.sizelist.Length)
            {
                return false;
            }

            fileList = new string[param.filelist.Length];
            sizeList = new long[param.sizelist.Length];
            Array.Copy(param.filelist, fileList, param.filelist.Length);
            Array.Copy(param.sizelist, sizeList, param.sizelist.Length);

            return true;
        }

        /// <summary>
        /// Concatenate from the parameter list to the file list.
        /// </summary>
        /// <param name="param">Labels import target file list information.</param>
        /// <param name="fileList">Create labels import target file list.</param>
        /// <param name="sizeList">Create labels import target file size list.</param>
        /// <returns>Result of process.</returns>
        private bool createTrashFileList(ImportTrashParamInfo param, out string[] fileList, out long[] sizeList)
        {
            fileList = null;
            sizeList = null;

            // A missing parameter object or either list makes the request invalid.
            if (param == null || param.filelist == null || param.sizelist == null)
            {
                return false;
            }

            // The size list must match the file list one to one.
            if (param.filelist.Length != param.sizelist.Length)
            {
                return false;
            }

            fileList = new string[param.filelist.Length];
            sizeList = new long[param.sizelist.Length];
            Array.Copy(param.filelist, fileList, param.filelist.Length);
            Array.Copy(param.sizelist, sizeList, param.sizelist.Length);

            return true;
        }

        /// <summary>
        /// Convert the parameters to XMLMetaData format. 
        /// </summary>
        /// <param name="meta">/Information to be converted.</param>
        /// <param name="xml">Conversion results.</param>
        /// <returns>Always true.</returns>
        private bool ConvertParameterToXMLMetaData(Param.MetaData meta, out XMLMetaData xml)
        {
            xml = new XMLMetaData();

            //meta info
            XMLMetaData.XMLMetaFInfo fInfo = new XMLMetaData.XMLMetaFInfo();

            //Officer
            CreateOfficers(meta, ref fInfo.officer);

            //Recording Time
            fInfo.recST = CreateRecST(meta);

            //File name
            fInfo.fileName = DateTime.Now.Year.ToString().PadLeft(4, '0')
                           + DateTime.Now.Month.ToString().PadLeft(2, '0')
                           + DateTime.Now.Day.ToString().PadLeft(2, '0')
                           + "_" + DateTime.Now.Hour.ToString().PadLeft(2, '0')
                           + DateTime.Now.Minute.ToString().PadLeft(2, '0')
                           + DateTime.Now.Second.ToString().PadLeft(2, '0')
                           + "_" + DateTime.Now.Millisecond.ToString().PadLeft(3, '0');

            // This also needs at least five fieldValues. A shorter array throws, and
            // CreateMetaFile returns false.
            fInfo.field1 = meta.fieldValues[0];
            fInfo.field2 = meta.fieldValues[1];
            fInfo.field3 = meta.fieldValues[2];
            fInfo.field4 = meta.fieldValues[3];
            fInfo.field5 = meta.fieldValues[4];

            xml.fInfo = fInfo;

            XMLMetaData.XMLMetaVInfo vInfo = new XMLMetaData.XMLMetaVInfo();

            //Recorder
            vInfo.recorderSerial = Environment.MachineName;

            xml.vInfo = vInfo;

            return true;
        }

        /// <summary>
        /// Record the start time.
        /// </summary>
        /// <param name="meta">Metadat</param>
        /// <returns>Record the start time</returns>
        private string CreateRecST(Param.MetaData meta)
        {
            // Example: 3 Feb 2021 at 09:05:07 gives "2021/02/03,09:05:07". When no start time is
            // given, an empty string is written.
            if (true == meta.recStart.HasValue)
            {
                DateTime target = meta.recStart.Value;

                return target.Year.ToString().PadLeft(4, '0') + "/"
                     + target.Month.ToString().PadLeft(2, '0') + "/"
                     + target.Day.ToString().PadLeft(2, '0')
                     + "," + target.Hour.ToString().PadLeft(2, '0') + ":"
                     + target.Minute.ToString().PadLeft(2, '0') + ":"
                     + target.Second.ToString().PadLeft(2, '0');
            }
            return "";
        }

        /// <summary>
        /// Create the officer information for xml.
        /// </summary>
        /// <param name="meta">Metadata.</param>
        /// <param name="offices">XML format officer information.</param>
        private void CreateOfficers(Param.MetaData meta, ref List<XMLMetaData.XMLMetaOfficerInfo> offices)
        {
            // A null list is created here and handed back through ref. Officers are appended after
            // any entries already in the list.
            if (null == offices)
            {
                offices = new List<XMLMetaData.XMLMetaOfficerInfo>();
            }

            // Officers always come in a fixed order with attribute numbers "1" and "2", even when
            // both are empty.
            XMLMetaData.XMLMetaOfficerInfo officer = CreateOfficer(meta.officer1, "1");
            offices.Add(officer);

            officer = CreateOfficer(meta.officer2, "2");
            offices.Add(officer);
        }

        /// <summary>
        /// Create the officer information for xml.
        /// </summary>
        /// <param name="officer">Officer information.</param>
        /// <param name="attributeNo">Attribute value.</param>
        private XMLMetaData.XMLMetaOfficerInfo CreateOfficer(Param.MetaData.OfficerName officer, string attributeNo)
        {
            XMLMetaData.XMLMetaOfficerInfo result = new XMLMetaData.XMLMetaOfficerInfo();
            if (officer == null)
            {
                // A missing officer produces an entry that carries only its number. The other
                // fields are taken from a new, empty OfficerName.
                officer = new Param.MetaData.OfficerName();
            }

            result.no = attributeNo;
            result.first = officer.FirstName;
            result.middle = officer.MiddleName;
            result.last = officer.LastName;
            result.oid = officer.UserNumber;

            return result;
        }

        /// <summary>
        /// Delete a temporary directory.
        /// </summary>
        /// <param name="tmpFolder">Temporary directory</param>
        /// <returns>true : deleted or nothing to delete, false : failed.</returns>
        private bool DeleteTmpDirectory(string tmpFolder)
        {
            // Nothing is deleted when no temp folder was ever created.
            if (string.IsNullOrEmpty(tmpFolder))
            {
                return true;
            }

            try
            {
                if (Directory.Exists(tmpFolder))
                {
                    // The folder is deleted recursively. A failure is reported through the return
                    // value and never thrown.
                    Directory.Delete(tmpFolder, true);
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
    }
}
