/*
 * Private helpers of the VPU upload process: they list the stream files a VPU offers for upload,
 * work out upload parameters (unique ID, file and size lists, divided flag, record end time),
 * pre-read a bookmark file to extract classification data, wait for downloads while watching state
 * flags, cancel or register uploads, delete uploaded files on the VPU and switch it to idle. The
 * shared uploadInfo field links them: preReadBookmark creates it, and WaitUploading,
 * deleteContents and RegistarContentsList read it. StartWaitEvent must run before WaitUploading,
 * which always ends with FinishWaitEvent. The evstat, ipaddress and macaddress fields feed the
 * state checks and every log line.
 */
namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    using FESDK;
    using File = System.IO.File;
    using Lorvolin.PRIVATRA.ICV.BES;
    using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
    using Lorvolin.PRIVATRA.ICV.BES.Local;
    using Lorvolin.PRIVATRA.ICV.BES.Utility;
    using Lorvolin.PRIVATRA.ICV.COMMON;
    using Lorvolin.PRIVATRA.ICV.EventPathLib;
    using Lorvolin.PRIVATRA.ICV.NETWORK;
    using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
    using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;
    using Lorvolin.PRIVATRA.ICV.OFFLOAD;
    using Lorvolin.PRIVATRA.ICV.Utility;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    internal partial class BESRemoteUpdateVPU : BESRemoteUpdateBase
    {
        #region Local Class

        /// <summary>
        /// アップロード用プロセス
        /// </summary>
        private partial class VPUUploadUpdateProcess : BESRemoteUpdateBase.IUploadUpdateProcess
        {
            #region Method
            /// <summary>
            /// Downloads one bookmark file from the VPU into a fresh temp folder, waits for it,
            /// parses it and writes the results into ctrlDat. It returns false if the temp folder,
            /// download start, wait, file open or list extraction fails, or if parsing throws. It
            /// returns true only after classification names are merged. It replaces the shared
            /// uploadInfo field, so any earlier upload state held there is lost.
            /// </summary>
            private bool preReadBookmark(FEObject feobj, bool isMk3, string bmPath, long bmSize, string uniqID, bool isDivided,bool boPreRead, ref OffloadCtrlData ctrlDat)
            {
                // A null or empty result means no unique folder could be made; nothing has been
                // created, so it returns before the try that deletes the folder.
                string bmTmpDir = TempManager.GetUniqTempFolder(System.IO.Path.GetTempPath());
                if (string.IsNullOrEmpty(bmTmpDir))
                {
                    BesOutputLog.OutputUploadEventLog(string.Format(
                        "***[ClsChk] Can't create TmpDir. " +
                        "TmpDirBase={0}, bmVPUPath={1}, bmSize={2}, isDivided={3}",
                         System.IO.Path.GetTempPath(), bmPath, bmSize, isDivided),
                         true);
                    return false;
                }
                // The parser expects the bookmark at the temp folder plus the bookmark's file name
                // plus ".par"; for a bmPath ending in "abc.xml" it opens "<tmp>\abc.xml.par".
                string bmTmpFile = Path.Combine(bmTmpDir, Path.GetFileName(bmPath)) + ".par";
                try
                {
                    // Single-element lists keep the same shape as multi-file uploads, and
                    // WaitUploading takes these same arrays.
                    string[] filelist = new string[] { bmPath };
                    long[] sizelist = new long[] { bmSize };

                    // This must come before the download and the wait, because WaitUploading polls
                    // uploadInfo.eventFinish.
                    uploadInfo = new UploadDataInfo(
                        feobj.HardwareInformation,
                        filelist,
                        uniqID,
                        sizelist,
                        true,//onlyUpload = false,revert・download対応で渡すパラメータ→true
                        isDivided);

                    uploadInfo.dataInfo.opt = bmTmpDir; //PreReadの一時退避場所

                    // Pairs with the FinishWaitEvent call in WaitUploading's finally block.
                    uploadInfo.StartWaitEvent();
                    // The flag marks the pre-read download and is cleared once the wait has
                    // succeeded.
                    uploadInfo.dataInfo.bmFirstRead = true;

                    //「1ファイル目をプレダウンロードフォルダ(e:\tmp)：\\Transfer\e\tmp\20210212150600.par」
                    BesOutputLog.OutputUploadEventLog(
                        string.Format(
                        "***[ClsChk] PreRead Start. " +
                        "bmVPUPath={0}, bmTmpPath={1}, bmSize={2}, isDivided={3}",
                            bmPath, bmTmpDir, bmSize, isDivided), 
                        true);

                    //Exec PreRead
                    ErrorID.BesErrorID ret = feobj.StartDownloadingFromVPU(filelist, bmTmpDir, boPreRead);
                    //bmTmpDir=bookmarkファイルが配置されるテンポラリディレクトリのパス

                    if (!ErrorID.BesErrorUtl.IsSuccess(ret))
                    {
                        BesOutputLog.OutputUploadEventLog(
                            string.Format(
                                "***[ClsChk] PreRead Failer.(Skip contents.) ret={0}, " +
                                "bmVPUPath={1}, bmTmpPath={2}, bmSize={3}, isDivided={4}",
                                ret, bmPath, bmTmpDir, bmSize, isDivided),
                                false);
                        return false;
                    }
                    // WaitUploading returns false only when a finish request stopped the download
                    // successfully, so a stopped pre-read skips this content.
                    if (!WaitUploading(feobj, filelist, uniqID, sizelist, bmTmpDir))
                    {
                        BesOutputLog.OutputUploadEventLog(string.Format(
                            "***[ClsChk] PreRead Wait Failer.(Skip contents.) ret={0}, " +
                            "bmVPUPath={1}, bmTmpPath={2}, bmSize={3}, isDivided={4}",
                            ret, bmPath, bmTmpDir, bmSize, isDivided), 
                            false);
                        return false;
                    }
                    BesOutputLog.OutputUploadEventLog(
                        string.Format(
                            "***[ClsChk] PreRead Success. ret={0}, " +
                            "bmVPUPath={1}, bmTmpPath={2}, bmSize={3}, isDivided={4}",
                            ret, bmPath, bmTmpDir, bmSize, isDivided), 
                            true);

                    // Cleared before parsing, so later downloads through the same uploadInfo are
                    // not treated as the bookmark pre-read.
                    uploadInfo.dataInfo.bmFirstRead = false;

                    // 退避したBookmarkを解析して、必要な情報をバッファに保存する
                    ICV_XML_Parser parser = new ICV_XML_Parser();
                    // Parser exceptions are caught here and logged as a skip; the outer finally
                    // still deletes the temp folder.
                    try
                    {
                        // An open failure is treated as a possible parse error, and the content is
                        // skipped.
                        if (!parser.Open(bmTmpFile))
                        {
                            //OpenFail =解析エラーの可能性
                            BesOutputLog.OutputUploadEventLog(
                                string.Format("***[ClsChk] Bookmark Open Failer.(Skip contents.) bmTmpFile={0}",
                                bmTmpFile), false);
                            return false;
                        }

                        //1)MK3のみ:RecordEt抽出
                        if (isMk3)
                        {
                            // Only the MK3 path reads RecInfo; for other bookmarks
                            // ctrlDat.UtcRecET is left untouched.
                            RecInfo info = null;
                            if (!parser.GetRecInfo(out info))
                            {
                                BesOutputLog.OutputUploadEventLog(
                                    string.Format("***[ClsChk] GetRecInfo Failer.(Skip contents.) bmTmpFile={0}",
                                    bmTmpFile), false);
                                return false;
                            }
                            // A missing RecInfo or RecordET is not a failure: UtcRecET becomes
                            // DateTime.MinValue and extraction continues, whereas a failed
                            // GetRecInfo call aborts.
                            if (info == null || (!info.RecordET.HasValue))
                            {
                                BesOutputLog.OutputUploadEventLog(
                                    string.Format("***[ClsChk] RecInfo None.(RecET=MinValue) bmTmpFile={0}", 
                                    bmTmpFile), false);
                                ctrlDat.UtcRecET = DateTime.MinValue;
                            }
                            else
                            {
                                ctrlDat.UtcRecET = info.RecordET.Value;
                            }
                        }

                        //2)分類情報抽出
                        ClassifyList cls = null;
                        // A failed call aborts the pre-read, but a successful call with a null
                        // list leaves NumClassify and ClassifyNameList unchanged and still returns
                        // true.
                        if (!parser.GetClassifyList(out cls))
                        {
                            BesOutputLog.OutputUploadEventLog(
                                string.Format("***[ClsChk] GetClassifyList Failer.(Skip contents.) bmTmpFile={0}",
                                bmTmpFile), false);
                            return false;
                        }
                        // NumClassify counts every entry, duplicates included, while the name list
                        // below keeps each event type once; entries A, B, A give NumClassify 3 and
                        // add only A and B.
                        if(cls != null) ctrlDat.NumClassify = cls.Count;

                        BesOutputLog.OutputUploadEventLog(
                            string.Format("***[ClsChk] Classify Num={0}, bmTmpFile={1}", 
                            ctrlDat.NumClassify, bmTmpFile), true);
                        if(cls != null)
                        {
                            foreach (Classify cfy in cls.Values)
                            {
                                // The Contains check stops a name already in
                                // ctrlDat.ClassifyNameList, whether from this bookmark or an
                                // earlier one, from being added twice.
                                if (!ctrlDat.ClassifyNameList.Contains(cfy.EventType))
                                {
                                    ctrlDat.ClassifyNameList.Add(cfy.EventType);
                                }
                            }
                        }
                        return true;
                    }
                    catch (Exception ex)
                    {
                        BesOutputLog.OutputUploadEventLog(
                            string.Format("***[ClsChk] Error.(Skip contents.) bmTmpFile={0}, ex={1}",
                            bmTmpFile, ex.Message), false);
                        return false;
                    }
                }
                finally
                {
                    // Runs on every exit after the folder exists, including exceptions from
                    // UploadDataInfo or StartDownloadingFromVPU, which the outer try does not
                    // catch and which reach the caller.
                    DirFileUtil.DeleteDirectory(bmTmpDir);
                }
            }

            /// <summary>
            /// Builds matching lists of upload entries and their stream files from the VPU's URL
            /// list, sorted by date. A failed query sets httpErr and throws. A null list gives
            /// empty outputs and true. Otherwise it returns true with whatever was collected before
            /// upload mode ended.
            /// </summary>
            private bool getUploadFileList(FEObject feobj, out UploadList[] uploadList, out StreamFiles[] uploadStreamlist
                , out bool httpErr, ref bool updateTime)
            {
                // The outputs are set first, so a caller sees httpErr as false and the lists as
                // empty unless later steps change them; httpErr is written before the throw below,
                // so a caller that catches the exception can read it.
                httpErr = false;
                uploadList = new UploadList[0];
                uploadStreamlist = new StreamFiles[0];

                ResultCode code;
                StreamFiles[] streamFiles;
                if ((code = feobj.VPUControl.GetFileOperationInterface().GetUrlList(-1, out streamFiles, SortType.date)) != ResultCode.Success)
                {
                    httpErr = true;
                    throw new Exception(BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.GetURLList", ((int)code).ToString(), ipaddress, macaddress, evstat.GetStatus()));
                }

                if (streamFiles == null)
                {
                    return true;
                }

                List<UploadList> list = new List<UploadList>();
                List<StreamFiles> trgStreamlist = new List<StreamFiles>();

                for (int i = 0; i < streamFiles.Length; i++)
                {
                    // Upload mode is checked before each stream, and leaving it keeps the entries
                    // already gathered but clears updateTime. Example: with five streams and the
                    // mode ending before the third, two entries are returned and updateTime is
                    // false.
                    if (!evstat.CheckUploadMode())
                    {
                        updateTime = false;
                        break;
                    }
                    // A stream with no upload file list is skipped in both lists, so uploadList[i]
                    // and uploadStreamlist[i] always refer to the same stream.
                    string[] fileListForUpload = streamFiles[i].GetFileListForUpload();
                    if (fileListForUpload != null)
                    {
                        // TAA比較時にサイズ取得しないためnullを設定
                        // サイズをnullで後で取得する
                        long[] sizeList = null;
                        list.Add(new UploadList(fileListForUpload, sizeList));
                        trgStreamlist.Add(streamFiles[i]);

                    }
                }
                uploadList = list.ToArray();
                uploadStreamlist = trgStreamlist.ToArray();

                return true;
            }

            /// <summary>
            /// Same steps as getUploadFileList, except that each stream is gated by
            /// CheckUploadMode_ForOffload instead of CheckUploadMode.
            /// </summary>
            private bool getUploadFileList_ForOffload(FEObject feobj, out UploadList[] uploadList, out StreamFiles[] uploadStreamlist
                , out bool httpErr, ref bool updateTime)
            {
                httpErr = false;
                uploadList = new UploadList[0];
                uploadStreamlist = new StreamFiles[0];

                ResultCode code;
                StreamFiles[] streamFiles;
                if ((code = feobj.VPUControl.GetFileOperationInterface().GetUrlList(-1, out streamFiles, SortType.date)) != ResultCode.Success)
                {
                    httpErr = true;
                    throw new Exception(BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.GetURLList", ((int)code).ToString(), ipaddress, macaddress, evstat.GetStatus()));
                }

                if (streamFiles == null)
                {
                    return true;
                }

                List<UploadList> list = new List<UploadList>();
                List<StreamFiles> trgStreamlist = new List<StreamFiles>();

                for (int i = 0; i < streamFiles.Length; i++)
                {
                    // Leaving offload upload mode stops the scan, keeps the entries gathered so
                    // far and clears updateTime.
                    if (!evstat.CheckUploadMode_ForOffload())
                    {
                        updateTime = false;
                        break;
                    }
                    // Streams with a null file list are skipped in both outputs, which keeps the
                    // two arrays index-aligned.
                    string[] fileListForUpload = streamFiles[i].GetFileListForUpload();
                    if (fileListForUpload != null)
                    {
                        // TAA比較時にサイズ取得しないためnullを設定
                        // サイズをnullで後で取得する
                        long[] sizeList = null;
                        list.Add(new UploadList(fileListForUpload, sizeList));
                        trgStreamlist.Add(streamFiles[i]);

                    }
                }
                uploadList = list.ToArray();
                uploadStreamlist = trgStreamlist.ToArray();
                return true;
            }

            /// <summary>
            /// ダミーキーの取得
            /// </summary>
            /// <param name="vpuType"></param>
            /// <param name="streamFile"></param>
            /// <param name="size"></param>
            /// <returns></returns>
            private string getDummyId(VpuType vpuType, string streamFile, long size)
            {
                string key = string.Empty;
                // An ExternalHdd key comes from the stream path alone; any other VPU type also
                // passes the size, so the same path with a different size gives a different key.
                if (VpuType.ExternalHdd == vpuType)
                {
                    key = EventUtility.GetSameEventCheckKey(streamFile);
                }
                else
                {
                    key = BesFileChecker.GetDummyFileKey(streamFile, size, true);
                }
                return key;
            }

            /// <summary>
            /// アップロードのパラメータ取得
            /// </summary>
            /// <param name="feobj"></param>
            /// <param name="files"></param>
            /// <param name="filelist"></param>
            /// <param name="uniqID"></param>
            /// <returns></returns>
            private ResultCode getUploadParam(FEObject feobj, StreamFiles files, ref string[] filelist, ref long[] sizelist, out string uniqID, out bool onlyUpload,  out bool isDivided, out DateTime utcRecET)
            {
                utcRecET = DateTime.MinValue;
                // Version values of 4 and up take the Mk30 path, which may replace filelist and
                // sizelist and sets isDivided, and utcRecET stays MinValue there; lower versions
                // keep filelist, set isDivided to false and get utcRecET from the meta info.
                if (4 <= (int)feobj.VPUControl.GetVpuVersion())
                {
                    return this.getUploadParamMk30(feobj, files, ref filelist, ref sizelist, out uniqID, out onlyUpload, out isDivided);
                }

                isDivided = false;
                return this.getUploadParamMk20(feobj, files, sizelist, out uniqID, out onlyUpload, out utcRecET);
            }

            /// <summary>
            /// アップロードのパラメータ取得(Mk3.0以降)
            /// </summary>
            /// <param name="feobj"></param>
            /// <param name="files"></param>
            /// <param name="filelist"></param>
            /// <param name="sizelist"></param>
            /// <param name="uniqueId"></param>
            /// <param name="onlyUpload"></param>
            /// <param name="isDivided"></param>
            /// <returns></returns>
            private ResultCode getUploadParamMk30(FEObject feobj, StreamFiles files, ref string[] filelist, ref long[] sizelist, out string uniqueId, out bool onlyUpload, out bool isDivided)
            {
                uniqueId = null;
                onlyUpload = false;
                isDivided = false;

                StreamFiles truthFiles;
                // getLastBookmark supplies truthFiles, the stream set used to build the
                // parameters, and may update sizelist.
                ResultCode ret = getLastBookmark(files, feobj.VPUControl, ref sizelist, out truthFiles);
                // Both the plain success code and ChangedUploadBookmarkFilePath build parameters,
                // so a unique ID is still produced when the bookmark size read failed. Any other
                // code leaves uniqueId null, onlyUpload and isDivided false and filelist
                // unchanged, and is returned for the caller to handle.
                if (ResultCode.Success == ret
                    || ResultCode.ChangedUploadBookmarkFilePath == ret) //Bookmarkの読み出しでサイズ取得を失敗した場合、UniqIDを生成するように
                {
                    UploadParam param = UploadParamCreator.Create(truthFiles, sizelist, feobj.VPUControl);
                    filelist = param.FileList;
                    sizelist = param.SizeList;
                    uniqueId = param.UniqueId;
                    onlyUpload = param.OnlyUpload;
                    isDivided = param.IsDivided;
                }

                return ret;
            }

            /// <summary>
            /// アップロードのパラメータ取得(Mk2.5)
            /// </summary>
            /// <param name="feobj"></param>
            /// <param name="files"></param>
            /// <param name="sizelist"></param>
            /// <param name="uniqID"></param>
            /// <returns></returns>
            private ResultCode getUploadParamMk20(FEObject feobj, StreamFiles files, long[] sizelist, out string uniqID, out bool onlyUpload, out DateTime utcRecET)
            {
                // On the restoration-failure path GetUniqID returns true with a null ID, and on a
                // meta-info failure it returns false; both fall through to the dummy key below.
                if (!this.GetUniqID(feobj, files, sizelist, out uniqID, out onlyUpload, out utcRecET))
                {
                    uniqID = null;
                }
                // sizelist must hold at least one element here, because its first size feeds the
                // dummy key. Example: GetMetaInfo fails, so uniqID becomes a key built from
                // files.StreamFile and sizelist[0], onlyUpload stays false and utcRecET stays
                // MinValue.
                if (string.IsNullOrEmpty(uniqID))
                {
                    uniqID = this.getDummyId(feobj.VPUControl.GetVpuVersion(), files.StreamFile, sizelist[0]);
                }
                // Always reports success, because the dummy key ensures a non-empty ID whenever
                // the key helpers return one.
                return ResultCode.Success;
            }

            /// <summary>
            /// ユニークIDの取得
            /// </summary>
            /// <param name="feobj"></param>
            /// <param name="files"></param>
            /// <param name="sizelist"></param>
            /// <param name="uniqID"></param>
            /// <returns></returns>
            private bool GetUniqID(FEObject feobj, StreamFiles files, long[] sizelist, out string uniqID, out bool onlyUpload, out DateTime utcRecET)
            {
                // Defaults apply to every early return: no ID, a normal upload and MinValue as the
                // record end time.
                utcRecET = DateTime.MinValue;
                uniqID = null;
                onlyUpload = false;

                // A stream whose restoration failed gets no meta-info read; it is only flagged for
                // upload-only handling and left with a null ID.
                if(files.RestorationFailure)
                {
                    onlyUpload = true; //PreReadをさせない場合は復旧したファイルは正常にアップロードできない。
                    return true;
                }

                //取得
                MetaInfo metaInfo = new MetaInfo();

                // Only the MD5 key and the fields read below (record end time, time zone) are requested.
                metaInfo.Mask = MetaInfo.MD5_KEY1 | MetaInfo.RECORD_END_TIME | MetaInfo.TIME_ZONE;
                ResultCode getMetaInfoCode;

                // On failure the error is logged with the VPU's result code, and false is returned
                // with uniqID still null.
                if((getMetaInfoCode = feobj.VPUControl.GetFileOperationInterface().GetMetaInfo(files.StreamFile, ref metaInfo)) != ResultCode.Success)                {
                    //202110_モデル追加時は注意
                    LogForUpdateRecorder.OutputEventLog(EventType.ERROR, BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CannotGetHashCode", Path.GetFileName(files.StreamFile), getMetaInfoCode.ToString(), ipaddress, macaddress, evstat.GetStatus()), false);
                    return false;
                }
                // The first MD5 key from the meta info becomes the unique ID.
                uniqID = metaInfo.MD5Key1;

                // A base file name whose name part ends in "L", in either case, has its end time
                // converted to UTC using the meta-info time zone; for "EVT0001L.mp4" the
                // conversion runs, for "EVT0001.mp4" the raw value is used.
                if (System.IO.Path.GetFileNameWithoutExtension(files.BaseFile).ToUpper().EndsWith("L"))
                {
                    utcRecET = TimeZoneInfoEx.ConvertTimeToUtc(metaInfo.RecordEndTime, metaInfo.TimeZone);
                }
                else
                {
                    utcRecET = metaInfo.RecordEndTime;
                }
                return true;
            }

            /// <summary>
            /// ファイルサイズ順リストの取得
            /// </summary>
            /// <param name="feobj"></param>
            /// <param name="filelist"></param>
            /// <param name="sizelist"></param>
            /// <returns></returns>
            private bool GetSizeList(FEObject feobj, string[] filelist, out long[] sizelist)
            {
                // One size slot per file, in the same order; an empty filelist gives an empty
                // array and true.
                sizelist = new long[filelist.Length];
                ResultCode code;
                for (int i = 0; i < filelist.Length; i++)
                {
                    // The first failure is logged and ends the loop with false; slots after the
                    // failing file keep 0, so with three files and the second failing, sizelist[2]
                    // is 0.
                    if ((code = feobj.VPUControl.GetFileSize(filelist[i], out sizelist[i])) != ResultCode.Success)
                    {
                        LogForUpdateRecorder.OutputEventLog(EventType.ERROR, BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CannotGetFileSize", Path.GetFileName(filelist[i]), ((int)code).ToString(), ipaddress, macaddress, evstat.GetStatus()), false);
                        return false;
                    }
                }
                return true;
            }

            /// <summary>
            /// 削除対象の動画ファイルの削除
            /// 動画アップロード成功した対象のファイルを削除。
            /// ダウンロードをキャンセルしたイベント,ストリームの全ファイルを削除。
            /// </summary>
            /// <param name="feobj"></param>
            /// <param name="uplist"></param>
            /// <param name="targetList"></param>
            /// <param name="target"></param>
            private void deleteContents(FEObject feobj, UploadList[] uplist, UploadList targetList, StreamFiles target)
            {
                // Needs uploadInfo from the current upload. The target is marked deletable unless
                // the upload error says the contents were already deleted; the deletion itself is
                // decided by canDeleteContents.
                targetList.IsDeletable = (ULErrorID.CONTENTS_DELETED != uploadInfo.uploadErr);
                if (canDeleteContents(uplist, targetList, target))
                {
                    this.DeleteFilesInVPU(feobj, target);
                }
            }

            private bool canDeleteContents(UploadList[] uplist, UploadList targetList, StreamFiles target)
            {
                // For non-Mk2.5 streams the target's own deletable flag decides.
                if(!target.IsMk25Files)
                {
                    return targetList.IsDeletable;
                }

                // For Mk2.5 streams, deletion needs every upload entry whose first sent file's
                // folder event ID is among the delete paths to be deletable. Example: two matching
                // entries, one not deletable, gives false; no matching entries gives an empty
                // list, for which TrueForAll returns true.
                string[] delUrlLst = this.getDeleteUrl(target);
                var delEventIdList = delUrlLst.ToList().ConvertAll(path => path);
                return Array.FindAll(uplist, item =>
                {
                    // Entries with a null or empty SendList never match, so they cannot block
                    // deletion.
                    return item.SendList != null && item.SendList.Length != 0
                    && delEventIdList.Contains(EventUtility.GetFolderEventID(item.SendList[0]));
                }).ToList().TrueForAll(item => item.IsDeletable);
            }

            /// <summary>
            /// 削除対象リストを返却
            /// </summary>
            /// <param name="target"></param>
            /// <returns></returns>
            private string[] getDeleteUrl(StreamFiles target)
            {
                // Non-Mk2.5 streams delete only their base file.
                if (!target.IsMk25Files)
                {
                    return new string[] { target.BaseFile };
                }
                // Only a divided MK25_SUB stream deletes folders; any other Mk2.5 combination
                // falls back to the base file.
                if ((DividedType.Divided != target.DividedType)
                    || (RecType.MK25_SUB != target.RecType))
                {
                    return new string[] { target.BaseFile };
                }
                List<string> folderPaths = new List<string>();
                // Looks up the first RecType.Event folder and the first MK25_SUB folder and uses
                // the names as they stand; each path is added only if found, Event first, so the
                // result may be empty.
                EventFolderInfo subFolderInfo = target.FolderInfos.Find(item => { return RecType.Event == item.RecType; });
                EventFolderInfo mainFolderInfo = target.FolderInfos.Find(item => { return RecType.MK25_SUB == item.RecType; });
                if (subFolderInfo != null)
                {
                    folderPaths.Add(subFolderInfo.Path);
                }
                if (mainFolderInfo != null)
                {
                    folderPaths.Add(mainFolderInfo.Path);
                }
                return folderPaths.ToArray();
            }

            /// <summary>
            /// 動画の削除
            /// </summary>
            /// <param name="files"></param>
            private void DeleteFilesInVPU(FEObject feobj, StreamFiles files)
            {
                // This initial value is what gets logged if DeleteFile throws before returning a
                // code.
                ResultCode retCode = ResultCode.LockFailed_Other;         //LockErrorで初期化
                try
                {
                    // Any non-success code goes to the catch, which logs the code, so no error
                    // reaches the caller and nothing is returned.
                    if ((retCode = feobj.VPUControl.GetFileOperationInterface().DeleteFile(getDeleteUrl(files))) != ResultCode.Success)
                        throw new Exception();                      //Error Detected

                    LogForUpdateRecorder.OutputEventLog(EventType.INFORMATION, BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.DeleteVideoFile", Path.GetFileName(files.BaseFile), ipaddress, macaddress, evstat.GetStatus()), true);
                }
                catch
                {
                    LogForUpdateRecorder.OutputEventLog(EventType.ERROR, BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CannotDeleteVideoFile", Path.GetFileName(files.BaseFile), ((int)retCode).ToString(), ipaddress, macaddress, evstat.GetStatus()), false);
                }
            }

            /// <summary>
            /// アップロードエラー時の動画の削除
            /// </summary>
            /// <param name="files"></param>
            private ResultCode DeleteFilesInVPUforNonStream(FEObject feobj, UploadList files)
            {
                // This value is logged and returned if DeleteFile throws before assigning a code.
                ResultCode retCode = ResultCode.LockFailed_Other;         //LockErrorで初期化
                try
                {
                    string[] target = files.SendList;
                    // Deletes exactly the paths in the entry's SendList, unlike DeleteFilesInVPU,
                    // which deletes the folder or base-file paths from getDeleteUrl.
                    retCode = feobj.VPUControl.GetFileOperationInterface().DeleteFile(target);
                    // FileError is accepted along with success: it is logged as a deletion and
                    // returned to the caller as is.
                    if ((retCode != ResultCode.Success) && (retCode != ResultCode.FileError))
                        throw new Exception();                      //Error Detected

                    LogForUpdateRecorder.OutputEventLog(EventType.INFORMATION, BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.DeleteVideoFile", files.SendList[0], ipaddress, macaddress, evstat.GetStatus()), true);

                    return retCode;
                }
                catch
                {
                    LogForUpdateRecorder.OutputEventLog(EventType.ERROR, BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CannotDeleteVideoFile", files.SendList[0], ((int)retCode).ToString(), ipaddress, macaddress, evstat.GetStatus()), false);
                    return retCode;
                }
            }

            /// <summary>
            /// VPUのIDLEチェック
            /// </summary>
            /// <returns></returns>
            private bool ChgIDLEModeInFinishing(FEObject feobj)
            {
                // Returns false if the lid is open, FE config is active, FE is uploading, there is
                // no VPU control or the VPU is disconnected, checked in that order. It returns
                // true only when the change to idle mode succeeds. A failed mode change is logged
                // and thrown, and the catch turns it and any other exception into false.
                try
                {
                    if (evstat.IsLidOpen())
                    {
                        return false;
                    }
                    else if (evstat.IsFEConfig())
                    {
                        return false;
                    }
                    else if (evstat.IsFEUploading())
                    {
                        return false;
                    }
                    else if (feobj.VPUControl == null)
                    {
                        return false;
                    }
                    else if (feobj.VPUControl.GetMode() == InternalMode.DISCONNECT_MODE)
                    {
                        return false;
                    }
                    else
                    {
                        // IDLEモードへ変更する。
                        ResultCode code;
                        if ((code = feobj.VPUControl.ChangeMode(InternalMode.IDLE_MODE)) != ResultCode.Success)
                        {
                            LogForUpdateRecorder.OutputEventLog(EventType.ERROR, BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CannotChangeMode", InternalMode.IDLE_MODE.ToString(), ((int)code).ToString(), ipaddress, macaddress, evstat.GetStatus()), false);
                            throw new Exception("VPU Configuration : Error change mode");
                        }
                        return true;
                    }
                }
                catch
                {
                    return false;
                }
            }


            /// <summary>
            /// アップロード完了同期イベント
            /// </summary>
            /// <param name="feobj"></param>
            /// <param name="fileList"></param>
            /// <param name="uniqueID"></param>
            /// <param name="sizeList"></param>
            /// <param name="localpath"></param>
            private bool WaitUploading(FEObject feobj, string[] fileList, string uniqueID, long[] sizeList, string localpath)
            {
                // Starts true and is cleared only when a finish request stops the download
                // successfully, so the method returns false in that case alone.
                bool boIsCancel = true;
                LogForUpdateRecorder.OutputEventLog(EventType.DETAIL_INFORMATION, BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.StartDownloadVideoFile", ipaddress, macaddress, evstat.GetStatus()), true);
                try
                {
                    while (true)
                    {
                        // Polls the finish event in 100 ms slices, so the state checks below run
                        // about ten times a second until the event is signalled.
                        if (uploadInfo.eventFinish.WaitOne(100, false))
                        {
                            break;
                        }

                        // A pending error request from the CP sends the CompleteManualUpload
                        // command with "430" and is then cleared, so each request is answered
                        // once.
                        if (evstat.IsErrRequestUploadByCP())
                        {
                            // アップロード先が親機の場合はエラーを返す
                            feobj.VPUControl.ExtendCommand((int)ExtendCommandType.CompleteManualUpload, "430");
                            evstat.ClrErrRequestUploadByCP();
                            LogForUpdateRecorder.OutputEventLog(EventType.ERROR, BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.SendUploadResult", "430", ipaddress, macaddress, evstat.GetStatus()), true);
                        }

                        // WebAPIで、アップロードの結果を更新する
                        UpdateRegistTarget(feobj);

                        //アップロードの停止
                        if (!evstat.CheckUploadMode())
                        {
                            // This runs on every polling pass while upload mode is off, not just
                            // once.
                            this.CancelUploading(feobj.HardwareInformation, fileList, uniqueID, sizeList, localpath);
                        }

                        // After a successful stop the loop keeps polling until the finish event is
                        // signalled; if the stop fails, the loop breaks at once with the return
                        // value still true.
                        if (evstat.IsFinish())
                        {
                            if (ErrorID.BesErrorUtl.IsSuccess(feobj.StopDownloadingFromVPU()))
                            {
                                boIsCancel = false;
                            }
                            else
                            {
                                LogForUpdateRecorder.OutputEventLog(EventType.ERROR, BesOutputLog.StringList(new string[] { BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception", ipaddress, macaddress, evstat.GetStatus()), "Cannot stop downloading." }), false);
                                break;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogForUpdateRecorder.OutputEventLog(EventType.ERROR, BesOutputLog.StringList(new string[] { BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception", ipaddress, macaddress, evstat.GetStatus()), ex.Message }), false);
                }
                finally
                {
                    LogForUpdateRecorder.OutputEventLog(EventType.DETAIL_INFORMATION, BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.FinishDownloadVideoFile", ipaddress, macaddress, evstat.GetStatus()), true);

                    // Stops the download again and closes the wait on every exit, including after
                    // exceptions, which are logged but not rethrown.
                    feobj.StopDownloadingFromVPU();
                    uploadInfo.FinishWaitEvent();
                }
                return boIsCancel;
            }


            /// <summary>
            /// アップロード停止要求
            /// </summary>
            /// <param name="info"></param>
            /// <param name="fileList"></param>
            /// <param name="uniqueID"></param>
            /// <param name="sizeList"></param>
            /// <param name="localpath"></param>
            private void CancelUploading(HardwareInfo info, string[] fileList, string uniqueID, long[] sizeList, string localpath)
            {
                try
                {
                    // Builds a separate UpdateDataInfo from the same file, ID and size lists for
                    // the cancel request; a null uniqueID is passed on as its own flag, and
                    // savepath is set to the local download folder before cancelling.
                    UpdateDataInfo dataInfo = new UpdateDataInfo(null, info, fileList, uniqueID, sizeList, AddtoLibSrc.StreamData, uniqueID == null, false, uploadhandler);
                    dataInfo.savepath = localpath;
                    // Cancel failures are logged and swallowed, so WaitUploading keeps polling.
                    dataInfo.CancelRegisterFile(new UploadUpdateArgsOfContentsListForServer());
                }
                catch (Exception cancelex)
                {
                    LogForUpdateRecorder.OutputEventLog(EventType.ERROR, BesOutputLog.StringList(new string[] { BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception", ipaddress, macaddress, evstat.GetStatus()), cancelex.Message }), false);
                }
            }

            /// <summary>
            /// コンテンツリストの登録
            /// </summary>
            /// <returns></returns>
            private ULErrorID RegistarContentsList()
            {
                try
                {
                    // Without an uploadInfo from a prior step there is nothing to register, and
                    // the invalid-argument code is returned without a log line.
                    if (uploadInfo == null)
                    {
                        return ULErrorID.ARGUMENT_IS_INVALID;
                    }
                    ULErrorID ret = ULErrorID.ARGUMENT_IS_INVALID;
                    // Asynchronous integrity checking is turned on before registration.
                    uploadInfo.dataInfo.enableAsyncIntegrityCheck = true;
                    ret = uploadInfo.dataInfo.RegisterFileList(new UploadUpdateArgsOfContentsListForServer());
                    // Only a fresh success, not ALREADY_EXISTS, copies the save path into opt,
                    // replacing any earlier value such as the pre-read temp folder stored by
                    // preReadBookmark.
                    if((ULErrorUtl.IsSuccess(ret)) && ULErrorID.ALREADY_EXISTS != ret)
                    {
                        //ファイルリストの取得成功後に保存先情報を退避
                        uploadInfo.dataInfo.opt = uploadInfo.dataInfo.savepath;
                    }
                    return ret;
                }
                catch (Exception registex)
                {
                    // Exceptions are logged and mapped to Exception_ENCOUNTERED instead of being
                    // thrown to the caller.
                    LogForUpdateRecorder.OutputEventLog(EventType.ERROR, BesOutputLog.StringList(new string[] { BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception", ipaddress, macaddress, evstat.GetStatus()), registex.Message }), false);
                    return ULErrorID.Exception_ENCOUNTERED;
                }
            }

            #endregion

        }

        #endregion

    }
}
