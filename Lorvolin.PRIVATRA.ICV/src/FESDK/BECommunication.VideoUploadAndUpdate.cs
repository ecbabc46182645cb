/*
 * Prepares the parameters for a back-end video upload request and manages the update files kept in
 * downloadFolder. RequestVideoFiles walks videoProgress one file list at a time. setUploadEvent
 * first skips clips it cannot use, then local paths are resolved from the HDD buffer or from a
 * fresh download into tmpFolder. Parameters then come from getUploadParamMk30 or
 * setUploadDataMk20, depending on the VPU version, and the request args are filled. Every
 * UpdateVersion.xml helper uses the same pattern: catch exceptions, log the parser's ErrorMsgList,
 * dispose it in finally. Finished application or firmware downloads are decompressed into a unique
 * temp folder and renamed into place, and the archive and temp folder are then deleted.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.IO;
using System.Xml;
using System.Security.Principal;
using System.Management;
using System.Windows.Forms;
using System.Security.AccessControl;
using System.Runtime.CompilerServices;


using Microsoft.Win32;

using AuthorScript;

using Lorvolin.PRIVATRA.ICV.APFW.Core;


using Lorvolin.PRIVATRA.ICV.NETWORK;
using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;

using Lorvolin.PRIVATRA.ICV.SDK;

using Lorvolin.PRIVATRA.ICV.Utility;


using System.CodeDom.Compiler;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    public partial class BECommunication : FEDisposable, IBECommunication
    {
        /// <summary>
        /// Finds the first file list that can be uploaded and writes its parameters into e. A list
        /// that fails or is skipped is reported through vpuControl.Callback and passed over with
        /// NextFileList. The method returns without filling e when the lists run out, when the
        /// transfer is inactive, or when recording blocks the upload. Any exception outside the
        /// inner loop is only logged.
        /// </summary>
        private void RequestVideoFiles(Lorvolin.PRIVATRA.ICV.NETWORK.Base.FileUploadUpdateArgs e)
        {
            try
            {
                // パラメーターチェック
                if (!(e is UploadUpdateArgsOfContentsListForClient))
                {
                    // The argument has the wrong type, so the request is logged and left unfilled.
                    ICVApplication.AppLogger.Error((e as FileUploadUpdateArgs).ToString());
                    return;
                }

                // These are declared outside the loop so that the catch block and the code after
                // the loop see the values from the latest attempt. status stays Unknown unless
                // setUploadDataMk20 assigned it.
                string deviceUniqueID = null;
                VideoFileTransferProgress.FileInformation sendfileinfo = null;
                string[] uploadfilelist = null;
                RecorderStatus status = RecorderStatus.Unknown;
                bool isDivided = false;
                string[] sendfilelist;
                long[] sendsizelist;
                bool onlyUpload = false;

                // Each pass handles one file list. The loop is left through break once a list is
                // ready, or through return when nothing remains.
                while (true)
                {
                    try
                    {
                        // Checked on every pass, so a transfer that has stopped ends the loop
                        // instead of advancing through more files.
                        if (videoTransfer == null || videoTransfer.IsActive() == false)
                        {
                            ICVApplication.AppLogger.Error("The forced end of RequestVideoFiles.");
                            return;
                        }

                        // setUploadEvent may advance videoProgress past skipped files, so the
                        // current file information is read only after this call.
                        setUploadEvent();

                        sendfileinfo = videoProgress.GetCurrentFileInformation();
                        uploadfilelist = videoProgress.GetUploadFileList();

                        if (sendfileinfo == null || uploadfilelist == null)
                        {
                            // アップロードするものが全くない。
                            // 何もせず終了
                            return;
                        }
                        if (this.bufferingThread.UseHDDBuffering)
                        {
                            // アップロード処理の前に再起動処理を実行して一時領域の最新化を行う
                            restartBuffering();

                            string hddbufferedfile;
                            // Only the first entry of the list is checked. Each failing list is
                            // marked Error, reported and skipped until a list passes or none are
                            // left.
                            while (!ChkBufferingCondition(uploadfilelist[0]))
                            {
                                // バッファリングで動画が損傷したので、次の動画へ
                                // UIを更新するために、通知を挙げる。
                                videoProgress.ChangeUploadState(uploadfilelist[0], VideoFileTransferProgress.FileInformation.UploadStatus.Error);
                                vpuControl.Callback.Invoke(NotifyCode.FileUpload, new object[] { ResultCode.FileUploadError, uploadfilelist[0] });

                                videoProgress.NextFileList();
                                sendfileinfo = videoProgress.GetCurrentFileInformation();
                                uploadfilelist = videoProgress.GetUploadFileList();
                                if (sendfileinfo == null || uploadfilelist == null)
                                {
                                    // もうアップロードするファイルはない
                                    return;
                                }
                            }

                            // sendfilelist runs parallel to uploadfilelist: index i holds the
                            // local copy of remote entry i.
                            sendfilelist = new string[uploadfilelist.Length];
                            for (int i = 0; i < uploadfilelist.Length; i++)
                            {
                                // When GetPath returns null, the else branch builds the expected
                                // buffer path so that no slot stays empty. For example,
                                // "DIR/0001.dat" becomes HddBufferingPath\DIR\0001.dat.
                                hddbufferedfile = bufferingThread.GetPath(uploadfilelist[i]);
                                if (hddbufferedfile != null)
                                {
                                    // return value success.
                                    sendfilelist[i] = hddbufferedfile;
                                }
                                else
                                {
                                    // rerurn value error.
                                    // sendfilelist must be set filepath somehow, even in error case.
                                    sendfilelist[i] = Path.Combine(this.bufferingThread.HddBufferingPath,
                                        uploadfilelist[i].Replace('/', '\\'));
                                }
                            }
                        }
                        else
                        {
                            // バッファリングはしない時
                            // アップロード中に再起動してしまった場合に
                            // 録画済み領域からの送信を行わないためにキャンセル
                            disableBuffering();
                            sendfilelist = new string[uploadfilelist.Length];
                            // hddBufferedFolder is pointed at tmpFolder, so the paths built below
                            // and the catch block's ForceSetCurrentFile use the same folder.
                            hddBufferedFolder = tmpFolder;

                            // A non-success result becomes an exception. The catch block reports
                            // FileUploadError, and the loop moves on to the next list.
                            if (downloadVideo.Init(uploadfilelist, hddBufferedFolder, videoTransfer) != ResultCode.Success)
                            {
                                throw new Exception("Cannot download files from VPU.");
                            }
                            for (int i = 0; i < uploadfilelist.Length; i++)
                            {
                                // Remote '/' separators become '\\' under the temp folder. For
                                // example, "A/b.dat" becomes tmpFolder\A\b.dat.
                                sendfilelist[i] = Path.Combine(hddBufferedFolder, uploadfilelist[i].Replace('/', '\\'));
                            }
                        }

                        // Ver25 VPUs get their parameters from getUploadParamMk30, which may
                        // replace uploadfilelist and the sizes. Other versions use
                        // setUploadDataMk20. In both cases sendfilelist keeps the paths built
                        // above.
                        if (VpuType.Ver25 == this.VPUControl.GetVpuVersion())
                        {
                            // 動画ファイルのコピーが終わってからアップロードするファイルのパラメータを設定する。

                            ResultCode rescode = this.getUploadParamMk30(sendfileinfo.Files, out uploadfilelist, out sendsizelist, out deviceUniqueID, out onlyUpload, out isDivided);
                            // Here uploadfilelist is the out value from getUploadParamMk30. On
                            // this code it still holds sendfileinfo.Files' original list, because
                            // filelist is overwritten only on success.
                            if (ResultCode.FoundDuplicatedIdEvents == rescode)
                            {
                                // 重複したUniqueIDのファイルを見つけたのでブックマーク先頭から整合性のあるファイルを探した --> 整合性のあるファイルがなかった
                                videoProgress.ChangeUploadState(uploadfilelist[0], VideoFileTransferProgress.FileInformation.UploadStatus.Error);
                                vpuControl.Callback.Invoke(NotifyCode.FileUpload, new object[] { rescode, uploadfilelist[0] });

                                // このファイル以下は、BEではアップロードしない。
                                uploadfilelist = null;
                            }
                            else if (ResultCode.Success != rescode && ResultCode.ChangedUploadBookmarkFilePath != rescode)
                            {
                                // Any other failure code aborts this list through the catch block
                                // below.
                                throw (new Exception(rescode.ToString()));
                            }
                            else if (ResultCode.ChangedUploadBookmarkFilePath == rescode && bufferingThread.UseHDDBuffering)
                            {
                                // Set buffer state after GetLastBookmark.
                                videoProgress.ChangeBufferState(uploadfilelist[uploadfilelist.Length - 1], VideoFileTransferProgress.FileInformation.HddBufferingStatus.No);
                            }
                        }
                        else
                        {
                            // This may set uploadfilelist to null or throw. status is filled only
                            // when the hash lookup failed, and the catch block reads it.
                            this.setUploadDataMk20(ref uploadfilelist, out deviceUniqueID, out sendsizelist, out onlyUpload, out status);
                        }

                        // A null list means this entry is not sent from here, so control falls
                        // through to NextFileList and the next list.
                        if (uploadfilelist != null)
                        {
                            break;
                        }
                    }
                    catch (Exception ex)
                    {
                        try
                        {
                            // The first entry is resolved under hddBufferedFolder and registered
                            // together with the first size from videoProgress.
                            if (uploadfilelist != null)
                            {
                                // 次に送信するべき動画ファイルを設定して、転送エラーが起きた際のリストから消去する
                                videoTransfer.ForceSetCurrentFile(Path.Combine(hddBufferedFolder, uploadfilelist[0]).Replace("/", "\\"), videoProgress.GetSizeList()[0]);
                            }

                            // status is Recording only when setUploadDataMk20 read it after a
                            // failed hash lookup. If uploads during recording are off, the method
                            // reports FileUploadForRecording and returns without advancing the
                            // list.
                            if (RecorderStatus.Recording == status)
                            {
                                if ((SwitchValueDefaultOff)this.vpuControl.GetUploadDuringRec() == SwitchValueDefaultOff.Off)
                                {
                                    vpuControl.Callback.Invoke(NotifyCode.FileUpload, new object[] { ResultCode.FileUploadForRecording, uploadfilelist[0] });
                                    return;
                                }
                            }

                            // Every other failure gets a generic error notice, and then the loop
                            // advances to the next list.
                            vpuControl.Callback.Invoke(NotifyCode.FileUpload, new object[] { ResultCode.FileUploadError, uploadfilelist[0] });
                        }
                        catch
                        {
                            // N/A
                        }
                        finally
                        {
                            // The original exception message is logged even when the notice itself
                            // threw.
                            ICVApplication.AppLogger.Error(ex.Message);
                        }
                    }
                    // This is reached only for a failed or skipped list. DoEvents processes
                    // pending Windows messages before the next pass.
                    videoProgress.NextFileList();
                    System.Windows.Forms.Application.DoEvents();
                }



                // Describes this machine as "FrontEnd", using the machine name and the video
                // transfer's MAC address. SetAppInfo and SetVPUInfo then add to it by ref.
                HardwareInfo fileUploadReceiverInfo = new HardwareInfo("FrontEnd",
                                                                       Environment.MachineName, videoTransfer.MacAddress);

                SetAppInfo(ref fileUploadReceiverInfo);
                SetVPUInfo(ref fileUploadReceiverInfo);

                // Set the file path on the FE client side
                (e as UploadUpdateArgsOfContentsListForClient).SetParamForUploadByStreaming(
                    fileUploadReceiverInfo,
                    deviceUniqueID,
                    sendfilelist,
                    sendsizelist,
                    AddtoLibSrc.ADDED_BY_FM_USER,
                    onlyUpload,
                    isDivided,
                    new SendStreamDataHandler(this.SendStreamDataHandler)
                );

                return;
            }
            catch
            {
                // Covers failures both before and after the loop, such as a null transfer or an
                // exception inside the parameter setter.
                ICVApplication.AppLogger.Error("Cannot set parameters for uploding video list.");
                return;
            }
        }

        /// <summary>
        /// Only in UEMS mode on Ver40_20 or later, this skips every leading file list whose
        /// bookmark metadata names a fixed front camera model. Each skipped list is marked Error
        /// and reported as FileUploadSkip_VCF41P.
        /// </summary>
        private void setUploadEvent()
        {
            if (VPUControl.IsUEMSMode() == false || VPUControl.Ver40_Detail() < VpuVer40_Detail.Ver40_20)
            {
                return;
            }

            while (true)
            {
                // Read again on every pass, because NextFileList moves the current position.
                VideoFileTransferProgress.FileInformation sendfileinfo = videoProgress.GetCurrentFileInformation();
                string[] uploadfilelist = videoProgress.GetUploadFileList();

                if (sendfileinfo == null || uploadfilelist == null)
                {
                    // アップロードするものが全くない。
                    // 何もせず終了
                    return;
                }

                MetaInfo info = new MetaInfo();
                info.Mask = MetaInfo.VIDEO_SETTING;
                StreamFiles files = sendfileinfo.Files;
                // Only the video setting is requested. If reading it fails, the method logs the
                // bookmark path and stops skipping, and RequestVideoFiles continues with the
                // current list.
                if (this.VPUControl.GetMetaInfo(files.BookmarkFile, ref info) != ResultCode.Success)
                {
                    ICVApplication.AppLogger.Error(files.BookmarkFile);
                    return;
                }

                // The model name is compared as an exact string. The cast assumes the video
                // setting is a VideoAllocationInfoVer25.
                if (((VideoAllocationInfoVer25)info.VideoSetting).FrontCameraModelName == "WV-VCF41P")
                {
                    videoProgress.ChangeUploadState(uploadfilelist[0], VideoFileTransferProgress.FileInformation.UploadStatus.Error);
                    vpuControl.Callback.Invoke(NotifyCode.FileUpload, new object[] { ResultCode.FileUploadSkip_VCF41P, uploadfilelist[0] });

                    // 編集できない動画なので、送信せずに次の動画へ。
                    videoProgress.NextFileList();
                }
                else
                {
                    // 送信対象が見つかった。無限ループ回避
                    break;
                }
            }

            return;
        }

        /// <summary>
        /// Builds the upload parameters for Ver25 VPUs. Sizes are looked up per file,
        /// GetLastBookmark may pick a different bookmark file set, and UploadParamCreator produces
        /// the final list, sizes, id and flags from that set.
        /// </summary>
        private ResultCode getUploadParamMk30(StreamFiles uploadFiles, out string[] filelist, out long[] sizelist, out string uniqueId, out bool onlyUpload, out bool isDivided)
        {
            // filelist starts as the unchanged list, so callers still have a value when
            // GetLastBookmark fails.
            filelist = uploadFiles.GetFileListForUpload();

            uniqueId = null;
            onlyUpload = false;
            isDivided = false;

            List<long> _sizeList = new List<long>();
            // Sizes are looked up by file name only, with the directory part dropped.
            foreach (string _file in uploadFiles.GetFileListForUpload())
                _sizeList.Add(videoProgress.GetFileSize(Path.GetFileName(_file)));

            sizelist = _sizeList.ToArray();

            // GetLastBookmark can adjust sizelist by ref and replace uploadFiles through its out
            // parameter.
            ResultCode rescode = LastBookmarkSelector.GetLastBookmark(uploadFiles, vpuControl, ref sizelist, out uploadFiles);
            if (ResultCode.Success == rescode || ResultCode.ChangedUploadBookmarkFilePath == rescode)
            {
                // Created from the possibly replaced uploadFiles, with the sizes gathered before
                // GetLastBookmark ran.
                UploadParam param = UploadParamCreator.Create(uploadFiles, _sizeList.ToArray(), vpuControl);

                filelist = param.FileList;
                sizelist = param.SizeList;
                uniqueId = param.UniqueId;
                onlyUpload = param.OnlyUpload;
                isDivided = param.IsDivided;
            }

            // GetLastBookmark's code is returned unchanged. For any code other than the two
            // accepted ones, the outs keep their initial values.
            return rescode;
        }

        /// <summary>
        /// Produces the hash key and sizes for non-Ver25 VPUs. videoProgress's restoration state
        /// picks one of three cases: a normal upload, a restoration, or a failed restoration.
        /// </summary>
        private void setUploadDataMk20(ref string[] sendlist, out string hash, out long[] sizeList, out bool onlyUpload, out RecorderStatus status)
        {
            hash = null;
            onlyUpload = false;
            status = RecorderStatus.Unknown;
            // Normal case: the MD5 key is read from the first file's metadata.
            if (videoProgress.IsRestorationFailure() == false && videoProgress.IsRestoration() == false)
            {
                MetaInfo info = new MetaInfo();
                info.Mask = MetaInfo.MD5_KEY1;

                // 取得
                if (this.vpuControl.GetMetaInfo(sendlist[0], ref info) != ResultCode.Success)
                {
                    // 録画中 かつ ストリーム送信権の取得が必要
                    if ((ResultCode.Success != this.vpuControl.GetRecorderStatus(out status)) ||
                        ((RecorderStatus.Recording == status) &&
                         ((SwitchValueDefaultOff)this.vpuControl.GetUploadDuringRec() == SwitchValueDefaultOff.Off)))
                    {
                        // Throws when the recorder status cannot be read, or when recording is in
                        // progress with upload during recording turned off.
                        throw new Exception("Cannot get the hashcode.");
                    }
                    else
                    {
                        // Any other lookup failure continues without a hash, and a dummy key is
                        // derived further down.
                        hash = null;
                    }
                }
                else
                {
                    hash = info.MD5Key1;
                }
            }
            else if (videoProgress.IsRestoration())
            {
                // Restoration: the caller's list is cleared through the ref parameter.
                sendlist = null;
            }
            else
            {
                // Failed restoration: the file is marked upload-only and gets no real hash.
                onlyUpload = true;
                hash = null;
            }

            if (string.IsNullOrEmpty(hash))
            {
                // A missing or empty hash is replaced by a dummy key built from the first file and
                // the first size in videoProgress.
                hash = VideoFileTransferProgress.GetDummyFileKey(sendlist[0], videoProgress.GetSizeList()[0]);
            }
            // Sizes always come from videoProgress, whichever case ran.
            sizeList = videoProgress.GetSizeList();
        }

        /// <summary>
        /// Fills a field-name update request with this machine's info, the field name file in
        /// downloadFolder, and its locally stored version.
        /// </summary>
        private void RequestFieldName(Lorvolin.PRIVATRA.ICV.NETWORK.Base.FileUploadUpdateArgs e)
        {
            try
            {
                UploadUpdateArgsOfFieldNameForClient fieldNameArgs = e as UploadUpdateArgsOfFieldNameForClient;
                if (fieldNameArgs == null)
                {
                    ICVApplication.AppLogger.Error((e as FileUploadUpdateArgs).ToString());
                    return;
                }

                // This path uses fileTransfer's MAC address, while the video path uses
                // videoTransfer's.
                HardwareInfo fileUploadReceiverInfo = new HardwareInfo("FrontEnd",
                                                                        Environment.MachineName, fileTransfer.MacAddress);

                SetAppInfo(ref fileUploadReceiverInfo);
                SetVPUInfo(ref fileUploadReceiverInfo);

                // ダウンロード済みバージョンを送る
                fieldNameArgs.SetParamForUpdate(fileUploadReceiverInfo, Path.Combine(downloadFolder, "5FieldName.fld"), GetUpdateFileVersion(UpdateVersion_Parser.ConfigType.Fields));
            }
            catch
            {
                ICVApplication.AppLogger.Error("Cannot set parameters for updating field name.");
                return;
            }
        }

        #region アップデート用

        /// <summary>
        /// Records a downloaded update's version in UpdateVersion.xml and sets its switch. Every
        /// failure is swallowed; only the parser's collected errors are logged.
        /// </summary>
        private void SetUpdateFileLocalVersion(UpdateVersion_Parser.ConfigType type, string version)
        {
            UpdateVersion_Parser updateparser = null;
            try
            {
                // バージョンアップファイルのバージョン番号
                updateparser = new UpdateVersion_Parser();
                updateparser.OpenNew(Path.Combine(downloadFolder, "UpdateVersion.xml"));
                updateparser.SetVersion(type, version);

                // ApplicationList and VPUConfigV19 start with the switch off, and every other type
                // starts on. AppliedConfigData turns a switch on later. GetUpdateFileLocalVersion
                // returns null while it is off.
                if (UpdateVersion_Parser.ConfigType.ApplicationList == type ||
                    UpdateVersion_Parser.ConfigType.VPUConfigV19 == type)
                {
                    updateparser.SetSwitch(type, false);
                }
                else
                {
                    updateparser.SetSwitch(type, true);
                }

                updateparser.Close();
            }
            catch
            {
            }
            finally
            {
                // The finally block logs the parser's collected errors even when nothing threw,
                // and disposes the parser on every path.
                if (updateparser != null)
                {
                    if (updateparser.ErrorMsgList.Count > 0)
                    {
                        foreach (Exception ex in updateparser.ErrorMsgList)
                        {
                            ICVApplication.AppLogger.Error("Exception has occurred in the XML file.", ex);
                        }
                    }

                    updateparser.Dispose();
                    updateparser = null;
                }
            }
        }

        /// <summary>
        /// Stores the "VPU" attribute switch on the UserList entry of UpdateVersion.xml. Failures
        /// are logged only through the parser's error list.
        /// </summary>
        public void SetVpuSwitch(bool vpuswitch)
        {
            UpdateVersion_Parser updateparser = null;
            try
            {
                // バージョンアップファイルのバージョン番号
                updateparser = new UpdateVersion_Parser();
                updateparser.OpenNew(Path.Combine(downloadFolder, "UpdateVersion.xml"));
                updateparser.SetAttributeSwitch(UpdateVersion_Parser.ConfigType.UserList, "VPU", vpuswitch);
                updateparser.Close();
            }
            catch
            {
            }
            finally
            {
                if (updateparser != null)
                {
                    if (updateparser.ErrorMsgList.Count > 0)
                    {
                        foreach (Exception ex in updateparser.ErrorMsgList)
                        {
                            ICVApplication.AppLogger.Error("Exception has occurred in the XML file.", ex);
                        }
                    }

                    updateparser.Dispose();
                    updateparser = null;
                }
            }
        }

        /// <summary>
        /// Reads the "VPU" attribute switch on the UserList entry. If the parser throws before the
        /// read, the result stays false.
        /// </summary>
        public bool GetVpuSwitch()
        {
            bool vpuswitch = false;
            UpdateVersion_Parser updateparser = null;
            try
            {
                // バージョンアップファイルのバージョン番号
                updateparser = new UpdateVersion_Parser();
                updateparser.OpenNew(Path.Combine(downloadFolder, "UpdateVersion.xml"));
                updateparser.GetAttributeSwitch(UpdateVersion_Parser.ConfigType.UserList, "VPU", true, out vpuswitch);

                updateparser.Close();
            }
            catch
            {
            }
            finally
            {
                if (updateparser != null)
                {
                    if (updateparser.ErrorMsgList.Count > 0)
                    {
                        foreach (Exception ex in updateparser.ErrorMsgList)
                        {
                            ICVApplication.AppLogger.Error("Exception has occurred in the XML file.", ex);
                        }
                    }

                    updateparser.Dispose();
                    updateparser = null;
                }
            }

            return vpuswitch;
        }

        /// <summary>
        /// UpdateVersion.xmlに記述されている、渡された引数のタグに含まれるスイッチ情報を変更する。
        /// </summary>
        /// <param name="type">ダウンロードしたフラグを変更したタグのConfigType</param>
        /// <returns>成功したらTrue、失敗したらFalse</returns>
        public bool AppliedConfigData(UpdateVersion_Parser.ConfigType type)
        {
            // A failed CheckDispose logs an empty message and reports failure.
            if (!this.CheckDispose(true))
            {
                ICVApplication.AppLogger.Error("");
                return false;
            }

            UpdateVersion_Parser updateparser = null;
            try
            {
                // Only Frontend clients change the file. Every other client type gets false.
                if (ClientType.Frontend != vpuControl.GetClientType())
                {
                    return false;
                }

                // バージョンアップファイルのバージョン番号
                updateparser = new UpdateVersion_Parser();
                updateparser.Open(Path.Combine(downloadFolder, "UpdateVersion.xml"));

                updateparser.SetSwitch(type, true);
                updateparser.Close();
                // True is returned only after Close completes without throwing.
                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                if (updateparser != null)
                {
                    if (updateparser.ErrorMsgList.Count > 0)
                    {
                        foreach (Exception ex in updateparser.ErrorMsgList)
                        {
                            ICVApplication.AppLogger.Error("Exception has occurred in the XML file.", ex);
                        }
                    }

                    updateparser.Dispose();
                    updateparser = null;
                }
            }
        }

        /// <summary>
        /// Returns false only when the type's version is recorded in UpdateVersion.xml and its
        /// switch is off. Missing package files, an empty version, a switch that is on, or any
        /// parser error all give true. For example, with a .crgz present and ApplicationList stored
        /// with version set and switch off, the result is false; after AppliedConfigData it is
        /// true.
        /// </summary>
        private bool IsUpdatingData(UpdateVersion_Parser.ConfigType type)
        {
            switch (type)
            {
                case UpdateVersion_Parser.ConfigType.ApplicationList:
                    {
                        // No .crgz package in downloadFolder gives true without reading the XML.
                        string[] files = Directory.GetFiles(downloadFolder, "*.crgz", SearchOption.TopDirectoryOnly);
                        if (files == null || 0 == files.Length)
                        {
                            return true;
                        }
                        break;
                    }
                case UpdateVersion_Parser.ConfigType.VPUConfigV19:
                    {
                        // Same rule for VPU config packages with the .c15 extension.
                        string[] files = Directory.GetFiles(downloadFolder, "*.c15", SearchOption.TopDirectoryOnly);
                        if (files == null || 0 == files.Length)
                        {
                            return true;
                        }
                        break;
                    }
                default:
                    break;
            }

            UpdateVersion_Parser updateparser = null;
            try
            {
                string version = null;
                updateparser = new UpdateVersion_Parser();
                updateparser.Open(Path.Combine(downloadFolder, "UpdateVersion.xml"));
                updateparser.GetVersion(type, out version);

                // The early return skips Close, but the finally block still logs and disposes.
                if (!string.IsNullOrEmpty(version))
                {
                    bool switchdata;
                    updateparser.GetSwitch(type, out switchdata);
                    if (false == switchdata)
                    {
                        return false;
                    }
                }

                updateparser.Close();
            }
            catch
            {
            }
            finally
            {
                if (updateparser != null)
                {
                    if (updateparser.ErrorMsgList.Count > 0)
                    {
                        foreach (Exception ex in updateparser.ErrorMsgList)
                        {
                            ICVApplication.AppLogger.Error("Exception has occurred in the XML file.", ex);
                        }
                    }

                    updateparser.Dispose();
                    updateparser = null;
                }
            }

            // Every path that does not return false above ends here, including a thrown exception.
            return true;
        }

        /// <summary>
        /// UpdateVersion.xmlに記述されているバージョン情報を取得する。
        /// </summary>
        /// <param name="type">バージョン情報取得対象の要素（DataOfUpdate/***）</param>
        private string GetUpdateFileLocalVersion(UpdateVersion_Parser.ConfigType type)
        {
            // Returns the stored version only while the type's switch is on. A switch that is off,
            // or any failure, gives null.
            string version = null;
            UpdateVersion_Parser updateparser = null;
            try
            {
                updateparser = new UpdateVersion_Parser();
                updateparser.Open(Path.Combine(downloadFolder, "UpdateVersion.xml"));
                updateparser.GetVersion(type, out version);

                if (!string.IsNullOrEmpty(version))
                {
                    bool switchdata;
                    updateparser.GetSwitch(type, out switchdata);
                    if (false == switchdata)
                    {
                        version = null;
                    }
                }

                updateparser.Close();
            }
            catch
            {
                version = null;
            }
            finally
            {
                if (updateparser != null)
                {
                    if (updateparser.ErrorMsgList.Count > 0)
                    {
                        foreach (Exception ex in updateparser.ErrorMsgList)
                        {
                            ICVApplication.AppLogger.Error("Exception has occurred in the XML file.", ex);
                        }
                    }

                    updateparser.Dispose();
                    updateparser = null;
                }
            }

            return version;
        }

        /// <summary>
        /// Moves srcfile into downloadFolder under version plus extention and grants the world SID
        /// full control. For example, version "0102" with ".crgz" gives downloadFolder\0102.crgz.
        /// Any failure, including a failure after the move, is logged and returns null.
        /// </summary>
        private string RenameFile(string srcfile, string version, string extention)
        {
            string srcToFEfile = null;
            try
            {
                srcToFEfile = Path.Combine(downloadFolder, version + extention);

                // 同名ファイルを削除
                if (File.Exists(srcToFEfile))
                {
                    DirFileUtil.DeleteFile(srcToFEfile);
                }

                // リネームして移動
                File.Move(srcfile, srcToFEfile);

                // ファイルアクセス権を変更しておく
                FileSecurity ac = File.GetAccessControl(srcToFEfile);

                // Grants full control to the well-known world SID on the moved file.
                FileSystemAccessRule ar = new FileSystemAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null), FileSystemRights.FullControl, AccessControlType.Allow);
                ac.AddAccessRule(ar);

                File.SetAccessControl(srcToFEfile, ac);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex.Message);
                srcToFEfile = null;
            }

            return srcToFEfile;
        }

        /// <summary>
        /// Deletes every file in downloadFolder with srcfile's extension, except srcfile itself.
        /// For example, srcfile downloadFolder\0102.crgz removes downloadFolder\0101.crgz. Each
        /// failure is ignored.
        /// </summary>
        private void DeleteOtherFile(string srcfile)
        {
            if (string.IsNullOrEmpty(srcfile))
            {
                return;
            }

            try
            {
                string[] files = Directory.GetFiles(downloadFolder, "*" + Path.GetExtension(srcfile));
                if (files != null)
                {
                    for (int i = 0; i < files.Length; i++)
                    {
                        // This is a case-insensitive comparison of whole paths, so srcfile is kept
                        // only if it is written the same way Directory.GetFiles returns it.
                        if (0 != string.Compare(srcfile, files[i], true))
                        {
                            try
                            {
                                //アクセスできないファイルがあった時のためにTryつけておくんじゃ。
                                DirFileUtil.DeleteFile(files[i]);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            catch
            {

            }
        }

        #endregion

        #region アップデート用(適用対応のため、仮追加)

        /// <summary>
        /// Acts only on NoError. It waits for the previous asynchronous run, then queues a new one
        /// with force set to true, a fresh temp folder, and the transferred file.
        /// </summary>
        private void ResultApplicationUpdate(ULErrorID errorId)
        {
            IFileTransferProgress procPrg = fileTransfer.GetProgress();
            if (errorId == ULErrorID.NoError)
            {
                // 前回の処理完了待ち
                if (null != resultApplicationUpdateAsync)
                {
                    // EndInvoke blocks until the earlier BeginInvoke has finished, so two runs are
                    // never in flight through this field.
                    resultApplicationUpdateDelegate.EndInvoke(resultApplicationUpdateAsync);
                }

                // The temp folder is unique, under a "BECom" folder in the temp path.
                resultApplicationUpdateAsync = resultApplicationUpdateDelegate.BeginInvoke(
                                                    true, TempManager.GetUniqTempFolder(Path.Combine(TempManager.GetTempPath(), "BECom")),
                                                    procPrg.GetCurrentFile(), null, null);
            }
        }

        /// <summary>
        /// Synchronized locks on this instance, so concurrent calls run one at a time. Returns
        /// false when a placed msi already exists without force, or when anything throws. The
        /// archive and temp folder are deleted in every case.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private bool _ResultApplicationUpdate(bool force, string tmp, string file)
        {
            bool ret = true;
            try
            {
                MGZip.Decompress(file, tmp);

                // MSIのセットアップファイルの情報
                string srcFERecorderFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Lorvolin\\ICV\\ICV_FE");

                // setup ネットワーク認証情報ファイルの配置 #34942
                DeploySetupNWAuthFile(tmp, srcFERecorderFolder, "VpuFEAuth.xml");
                // Both auth files are deployed before the msi check, so they are replaced even
                // when no msi gets placed.
                DeploySetupNWAuthFile(tmp, srcFERecorderFolder, "BwcFEAuth.xml");

                // ファイルの存在チェック
                string[] msifile = Directory.GetFiles(tmp, "*.msi");
                // Only the first extracted msi is used.
                if (msifile != null && msifile.Length != 0)
                {
                    // 強制でなければ、配置済みのmsiがある時は適用しない。
                    if (false == force)
                    {
                        // Without force, an msi already in place stops the update. The finally
                        // block still deletes the archive and the temp folder.
                        if (new FileInfo(Path.Combine(srcFERecorderFolder, "CC7CFEA18E6E.msi")).Exists)
                        {
                            return false;
                        }
                    }

                    // The new msi is moved in only when DirFileUtil.DeleteFile reports success.
                    // Otherwise nothing is placed and ret stays true.
                    if (DirFileUtil.DeleteFile(Path.Combine(srcFERecorderFolder, "CC7CFEA18E6E.msi")))
                    {
                        string dstTemp = Path.Combine(srcFERecorderFolder, "CC7CFEA18E6E.msi");
                        // If the target still exists, it is deleted again and the msi moved. On
                        // any failure the extracted msi is deleted instead.
                        if (File.Exists(dstTemp))
                        {
                            try
                            {
                                File.Delete(dstTemp);
                                RenameUpdateApplicationFile(msifile[0], dstTemp);

                            }
                            catch
                            {
                                File.Delete(msifile[0]);
                            }

                        }
                        else
                        {
                            RenameUpdateApplicationFile(msifile[0], dstTemp);
                        }
                    }
                }
            }
            catch
            {
                // Any exception, including from decompression or the move, makes the result false.
                ret = false;
            }
            finally
            {
                try
                {
                    // The transferred archive is removed whether or not the update was applied.
                    File.Delete(file);
                }
                catch
                {
                }

                // TMPフォルダのクリア
                try
                {
                    if (!string.IsNullOrEmpty(tmp))
                    {
                        Directory.Delete(tmp, true);
                    }
                }
                catch
                {
                }
            }

            return ret;
        }

        // setup ネットワーク認証情報ファイルの配置 #34942
        private void DeploySetupNWAuthFile(string aSourceFolder, string aTargetFolder, string aTargetNWAuthFileName)
        {
            string srcGeneral_GeneralNwinfo_Si = Path.Combine(aSourceFolder, aTargetNWAuthFileName);                // 処理対象 msi内のネットワーク情報ファイル
            string dstGeneral_GeneralNwinfo_Si = Path.Combine(aTargetFolder, aTargetNWAuthFileName);                // 処理対象 実行に配置するネットワーク情報ファイル

            try
            {
                // A failed delete only logs a warning. File.Move then throws if the destination
                // still exists, and the catch block below logs that.
                if (!DirFileUtil.DeleteFile(dstGeneral_GeneralNwinfo_Si))
                {
                    ICVApplication.AppLogger.Warn("Cannot Delete File. {0}", dstGeneral_GeneralNwinfo_Si);
                }

                // 展開前ファイル ネットワーク認証情報ファイルの存在チェック
                if (new FileInfo(srcGeneral_GeneralNwinfo_Si).Exists)
                {
                    RenameUpdateApplicationFile(srcGeneral_GeneralNwinfo_Si, dstGeneral_GeneralNwinfo_Si);
                }
            }
            catch (Exception aEx)
            {
                ICVApplication.AppLogger.Error("Deploy {0} error. src={1} dst={2} ex={3}", aTargetNWAuthFileName, aSourceFolder, aTargetFolder, aEx.Message);
            }
            finally
            {
                // After a successful move the source no longer exists, so this only cleans up
                // after a failure or a skipped move.
                DirFileUtil.DeleteFile(srcGeneral_GeneralNwinfo_Si);                                                // 展開元のネットワーク認証情報ファイルは削除する
            }
        }

        /// <summary>
        /// Moves the file and grants the world SID full control. Exceptions reach the caller.
        /// File.Move fails when the destination exists, so callers delete it first.
        /// </summary>
        private void RenameUpdateApplicationFile(string SourceFile, string DestinationFile)
        {
            // リネームして移動
            File.Move(SourceFile, DestinationFile);

            // 書込権限の付与
            FileSecurity ac = File.GetAccessControl(DestinationFile);

            FileSystemAccessRule ar = new FileSystemAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null), FileSystemRights.FullControl, AccessControlType.Allow);
            ac.AddAccessRule(ar);

            File.SetAccessControl(DestinationFile, ac);
        }

        /// <summary>
        /// On NoError, this decompresses the firmware archive, renames the binary to the
        /// transferred version and hands it to the VPU; the archive and temp folder are then
        /// removed. On IrregularEnd it only resets notifyFE. Other error IDs do nothing.
        /// </summary>
        private void ResultVPUFirmwareUpdate(ULErrorID errorId)
        {
            IFileTransferProgress procPrg = fileTransfer.GetProgress();
            if (errorId == ULErrorID.NoError)
            {
                string tmp = null;
                try
                {
                    tmp = TempManager.GetUniqTempFolder(Path.Combine(TempManager.GetTempPath(), "BECom"));

                    MGZip.Decompress(procPrg.GetCurrentFile(), tmp);

                    // バイナリファイルの存在チェック
                    string srcExt = vpuVersion == "4.0" ? ".vu4" : vpuVersion == "2.5" ? ".vu3" : ".vup";
                    string[] files = Directory.GetFiles(tmp, "*" + srcExt);
                    if (files != null && files.Length != 0)
                    {
                        // vpuFWのバージョン名を適用
                        string version = procPrg.GetVersion().Replace(".", "");
                        // The rename happens only when the first binary's name differs from the
                        // expected one, compared case-insensitively.
                        if (0 != string.Compare(Path.GetFileName(files[0]), version + srcExt, true))
                        {
                            // 同名ファイルを削除
                            DirFileUtil.DeleteFile(Path.Combine(Path.GetDirectoryName(files[0]), version + srcExt));

                            // リネームして移動
                            string vpufile = Path.Combine(Path.GetDirectoryName(files[0]), version + srcExt);
                            File.Move(files[0], vpufile);
                            files[0] = vpufile;

                            FileSecurity ac = File.GetAccessControl(vpufile);

                            FileSystemAccessRule ar = new FileSystemAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null), FileSystemRights.FullControl, AccessControlType.Allow);
                            ac.AddAccessRule(ar);

                            File.SetAccessControl(vpufile, ac);
                        }
                        
                        // The file is sent only while vpuControl.IsVersionUp is false. The archive
                        // and temp folder are deleted in finally either way.
                        if (!vpuControl.IsVersionUp)
                            vpuControl.GetConfigInterface().SendFileToVpu(files[0], null);
                    }
                }
                catch
                {
                }
                finally
                {
                    try
                    {
                        File.Delete(procPrg.GetCurrentFile());
                    }
                    catch
                    {
                    }

                    // TMPフォルダのクリア
                    try
                    {
                        if (!string.IsNullOrEmpty(tmp))
                        {
                            Directory.Delete(tmp, true);
                        }
                    }
                    catch
                    {
                    }
                }
            }
            else if (errorId == ULErrorID.IrregularEnd)
            {
                // Any exception from Reset is ignored.
                try
                {
                    notifyFE.Reset();
                }
                catch
                {
                }
            }
        }

        #endregion 

    }
}
