/*
 * Uploads a recording device's content sets to the server and reports the outcome back to the
 * device. It also holds helpers that gather offload-rule settings and apply them to one content
 * set. _uploadFiles_Main first puts the device into an auto or manual upload mode. It then
 * reorders the parallel uploadList/feFiles arrays by classification priority and uploads each set
 * in turn, skipping sets it cannot use and retrying when the server is busy. The finally block
 * then ends the upload mode according to the stop code chosen from the loop's flags. The per-set
 * upload state is kept in the uploadInfo field, which is replaced for each set and cleared at the
 * end.
 */
namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.ServiceProcess;

    using Lorvolin.PRIVATRA.ICV.FESDK;
    using Lorvolin.PRIVATRA.ICV.BES.Local;
    using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;
    using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
    using Lorvolin.PRIVATRA.ICV.BES.Utility;


    using Lorvolin.PRIVATRA.ICV.BES.Base;


    internal partial class BESRemoteUpdateVPU : BESRemoteUpdateBase
    {
        private partial class VPUUploadUpdateProcess : IUploadUpdateProcess
        {

            /// <summary>
            /// Returns false when the device will not switch mode or when retcode ends as anything
            /// but Success. Cases with nothing to upload return true. updateTime stays true only
            /// while the run was not skipped, cancelled or finished by the device. offloadCtrlMng
            /// supplies the upload sets, the rule info and the per-bookmark control entries keyed
            /// by file name.
            /// </summary>
            private Boolean _uploadFiles_Main(FEObject feobj, out bool updateTime, ref ICV.OFFLOAD.OffloadCtrlManager offloadCtrlMng)
            {
                ResultCode retcode;

                // Defaults to true; each early exit and each cancel branch below clears it.
                updateTime = true;
                var chgumode = true;
                // Starts as Error so an exception thrown before any device call is reported as a
                // failure. The catch block maps the last device code held here to a stop code, so
                // throws below must leave that code in retcode.
                retcode = ResultCode.Error;
                var upRetErr = false;
                var upBusyErr = false;
                var upPartialErr = false;
                // Null means no CompleteManualUpload is sent in manual mode; the finally block
                // then switches the device back to LIVE_MODE instead.
                String stopCode = null;
                // uploadList[i] and feFiles[i] describe the same content set, so both arrays are
                // always filtered and reordered together.
                var uploadList = (UploadList[])offloadCtrlMng.uplist;
                var feFiles = (StreamFiles[])offloadCtrlMng.list;

                try
                {
                    // Returning here still runs the finally block, which uses chgumode as set by
                    // this call.
                    if (!evstat.ChangeUploadMode(out chgumode))
                    {
                        return false;
                    }

                    // chgumode true takes the auto-upload path through ExtendCommand; false takes
                    // the manual path through ChangeMode.
                    if (chgumode)
                    {
                        //アップロードのみ
                        if (!evstat.IsEnableAutoUpload())
                        {
                            // Auto upload being disabled is not an error: the method reports
                            // success but asks the caller not to update the time.
                            updateTime = false;
                            return true;
                        }
                        // ExtendCommand returns an int, so it is cast back to ResultCode for the
                        // comparisons below.
                        retcode = (ResultCode)(feobj.VPUControl.ExtendCommand((int)ExtendCommandType.StartAutoUpload, null));
                        if (retcode != ResultCode.Success)
                        {
                            // NoTargetFile and NoVideoFile both mean there is nothing to upload;
                            // they differ only in log level and message.
                            if (ResultCode.NoTargetFile == retcode)
                            {
                                LogForUpdateRecorder.OutputEventLog(1, BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.NotNeedUpload", ((int)retcode).ToString(), ipaddress, macaddress, evstat.GetStatus()), true);
                                updateTime = false;
                                return true;
                            }
                            if (ResultCode.NoVideoFile == retcode)
                            {
                                LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.NoVideoFile", ((int)retcode).ToString(), ipaddress, macaddress, evstat.GetStatus()), true);
                                updateTime = false;
                                return true;
                            }
                            // The throw leaves the device's code in retcode, so the catch block
                            // picks 401, 407 or 499 from it.
                            throw new Exception(BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CannotChangeMode", "UPLOAD_AUTOMODE", ((int)retcode).ToString(), ipaddress, macaddress, evstat.GetStatus()));
                        }
                    }
                    else
                    {
                        retcode = feobj.VPUControl.ChangeMode(InternalMode.UPLOAD_MODE);
                        if (retcode != ResultCode.Success)
                        {
                            // A device without upload-mode support is logged as a cancel and
                            // treated as a successful, empty run.
                            if (ResultCode.NoSupport == retcode)
                            {
                                LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CancelDownloadVideoFile", ipaddress, macaddress, evstat.GetStatus()), true);
                                updateTime = false;
                                return true;
                            }
                            throw new Exception(BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CannotChangeMode", InternalMode.UPLOAD_MODE.ToString(), ((int)retcode).ToString(), ipaddress, macaddress, evstat.GetStatus()));
                        }
                    }
                    // Paired with the EndUploadReqAccOff command sent at the end of the finally
                    // block.
                    feobj.VPUControl.ExtendCommand((int)ExtendCommandType.StartUploadReqAccOff, null);

                    var chkInfo = (Lorvolin.PRIVATRA.ICV.BES.Base.OffloadRuleCheckInfo)offloadCtrlMng.chkInfo;
                    // -1 means no busy retry is in progress; the first busy reply sets it to 2,
                    // and it is counted down per retry.
                    var busyretry = -1;
                    // Counts only sets that uploaded without an integrity error; it is compared
                    // with the queued set count at the end.
                    var uploadedCount = 0;
                    var upContinue = false;
                    var orderedUploadList = new List<UploadList>();
                    var orderedFeFiles = new List<StreamFiles>();

                    // The first pass takes sets whose bookmark carries each classification, in
                    // classifyOrderList order. IsOrderChecked stops a set with several
                    // classifications from being queued twice. A bookmark that has no entry is
                    // skipped here and left to the second pass.
                    foreach (String classifyName in chkInfo.classifyOrderList)
                    {
                        for (int cnt = 0; cnt < uploadList.Length; cnt++)
                        {
                            var tmpDownList = uploadList[cnt];
                            var tmpFeFile = feFiles[cnt];
                            // The first entry of SendList is the bookmark file name and serves as
                            // the key into offloadCtrlDict. For example, with order ["A","B"],
                            // where set 0 has class B and set 1 has A, this pass queues set 1
                            // first and then set 0.
                            var bookmarkFileName = tmpDownList.SendList[0];

                            if (!offloadCtrlMng.offloadCtrlDict.ContainsKey(bookmarkFileName))
                            {
                                continue;
                            }
                            var offloadCtrlDat = offloadCtrlMng.offloadCtrlDict[bookmarkFileName];
                            if (!offloadCtrlDat.IsOrderChecked && offloadCtrlDat.ClassifyNameList.Contains(classifyName))
                            {
                                orderedUploadList.Add(tmpDownList);
                                orderedFeFiles.Add(tmpFeFile);
                                offloadCtrlDat.IsOrderChecked = true;
                            }
                        } // for ()
                    }

                    // Appends the sets not queued yet in their original order. Sets with no
                    // control entry are never queued, so they are never uploaded, but their device
                    // files may be deleted here.
                    for (int cnt = 0; cnt < uploadList.Length; cnt++)
                    {
                        var tmpDownList = uploadList[cnt];
                        var tmpFeFile = feFiles[cnt];
                        var bookmarkFileName = tmpDownList.SendList[0];

                        if (!offloadCtrlMng.offloadCtrlDict.ContainsKey(bookmarkFileName))
                        {
                            if (tmpFeFile.checkMk3NoUploadAndDeleteNonStreamEventForDelete(tmpDownList.SendList[0]))
                            {
                                // The delete result is only logged; the set is dropped either way.
                                var deleteResult = DeleteFilesInVPUforNonStream(feobj, tmpDownList);
                                BesOutputLog.OutputUploadEventLog(string.Format("### Delete non stream files contents.[BRUVPU-1] ({0}) DeleteStatus={1}", tmpDownList.SendList[0], deleteResult), true);
                            }
                        }
                        else
                        {
                            var offloadCtrlDat = offloadCtrlMng.offloadCtrlDict[bookmarkFileName];
                            if (!offloadCtrlDat.IsOrderChecked)
                            {
                                orderedUploadList.Add(tmpDownList);
                                orderedFeFiles.Add(tmpFeFile);
                                offloadCtrlDat.IsOrderChecked = true;
                            }
                        }
                    } // for ()

                    // From here the loop sees only queued sets, so feFiles.Length counts only sets
                    // that have a control entry, and the final stop code depends on that count.
                    uploadList = orderedUploadList.ToArray();
                    feFiles = orderedFeFiles.ToArray();

                    for (int cnt = 0; cnt < uploadList.Length; cnt++)
                    {
                        var tmpDownList = uploadList[cnt];
                        var tmpFeFile = feFiles[cnt];
                        String[] sendListAry = tmpDownList.SendList;
                        long[] sizeListAry = tmpDownList.SizeList;

                        // Checked before every set; leaving upload mode stops the loop and clears
                        // updateTime.
                        if (!evstat.CheckUploadMode())
                        {
                            updateTime = false;
                            break;
                        }

                        // Positive only while a busy retry is in progress; the logged code is the
                        // previous attempt's uploadErr, since uploadInfo still holds that set.
                        if (0 < busyretry)
                        {
                            String logStr = ((ushort)uploadInfo.uploadErr).ToString();
                            LogForUpdateRecorder.OutputEventLog(1, BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.RetryUploadVideoFileList", logStr, ipaddress, macaddress, evstat.GetStatus()), false);
                        }

                        // Refreshes the file sizes from the device; if this fails, the set is
                        // skipped with no log and without touching busyretry.
                        if (GetSizeList(feobj, sendListAry, out sizeListAry))
                        {
                            var sendList = new List<String>(sendListAry);
                            var sizeList = new List<long>(sizeListAry);

                            for (int i = 0; i < sendList.Count; i++)
                            {
                                // Files with a size of zero or less are removed from the set and
                                // from tmpFeFile. i-- re-checks the element that shifted into slot
                                // i; for example, sizes [10,0,0,5] end as [10,5].
                                if (0L >= sizeList[i])
                                {
                                    // The log line reads hardware information inside its own try,
                                    // so a failure there cannot stop the removal.
                                    try
                                    {
                                        String fileName = Path.GetFileName(sendList[i]);
                                        String hwName = feobj.HardwareInformation.name;
                                        String hwMacAddress = feobj.HardwareInformation.macaddress;
                                        String hwSerialNo = feobj.HardwareInformation.serialNo;
                                        BesOutputLog.OutputUploadEventLog(String.Format("Remove size 0 file from the contents list.(Name:{0} MacAddress:{1} SerialNo:{2} FileName:{3})", hwName, hwMacAddress, hwSerialNo, fileName), true);
                                    }
                                    catch
                                    {
                                    }
                                    tmpFeFile.RemoveFile(sendList[i]);
                                    sendList.RemoveAt(i);
                                    sizeList.RemoveAt(i);
                                    i--;
                                }
                            }

                            // The arrays are rebuilt only when something was removed; otherwise
                            // the GetSizeList output is used as it is.
                            if (sendListAry.Length != sendList.Count)
                            {
                                sendListAry = sendList.ToArray();
                                sizeListAry = sizeList.ToArray();
                            }

                            // Each skip below uses continue, so the set does not count toward
                            // uploadedCount and busyretry keeps its value.
                            if (!tmpFeFile.IsAvailableContents)
                            {
                                BesOutputLog.OutputUploadEventLog("Skip missing files contents. (" + tmpFeFile.BaseFile + ")", true);
                                continue;
                            }

                            // MK2 units need the Mk25 file layout; other units need a stream file
                            // path that passes CheckAVFilePath.
                            if (VpuType.UNIT_TYPE_MK2 == feobj.VPUControl.GetVpuVersion())
                            {
                                if (!tmpFeFile.IsMk25Files)
                                {
                                    BesOutputLog.OutputUploadEventLog("Skip unconformity contents. (" + tmpFeFile.BaseFile + ")", true);
                                    continue;
                                }
                            }
                            else
                            {
                                if (!BesFileChecker.CheckAVFilePath(tmpFeFile.StreamFile, true))
                                {
                                    BesOutputLog.OutputUploadEventLog("Skip illegal filename contents. (" + tmpFeFile.BaseFile + ")", true);
                                    continue;
                                }
                            }

                            if (tmpFeFile.Restoration)
                            {
                                BesOutputLog.OutputUploadEventLog("Skip repairing contents. (" + tmpFeFile.BaseFile + ")", true);
                                continue;
                            }

                            // Sets that no longer need upload are marked deletable.
                            // canDeleteContents sees the whole upload list before the device files
                            // are deleted, and the set is skipped either way.
                            if (tmpFeFile.checkMk3NoUploadAndDeleteNonStreamEventForDelete(tmpDownList.SendList[0]))
                            {
                                //アップロード不要となったタイミングで、delete対象のコンテンツを削除してください。

                                tmpDownList.IsDeletable = true;
                                if (canDeleteContents(uploadList, tmpDownList, tmpFeFile))
                                {
                                    BesOutputLog.OutputUploadEventLog(string.Format("### Delete non stream files contents.[BRUVPU-2] ({0})", tmpDownList.SendList[0]), true);
                                    this.DeleteFilesInVPU(feobj, tmpFeFile);
                                }

                                continue;
                            }


                            ULErrorID tmpULErrID = default(ULErrorID);

                            String savePath = null;
                            bool isDivided = false;
                            bool isEmergency = false;
                            DateTime utcRecET = DateTime.MinValue;

                            // Can rewrite sendListAry and sizeListAry through ref and supplies the
                            // save path and flags. FileUploadSkip_VCF41P is let through as if it
                            // were Success.
                            retcode = this.getUploadParam(feobj, tmpFeFile, ref sendListAry, ref sizeListAry, out savePath, out isDivided, out isEmergency, out utcRecET);
                            if (retcode == ResultCode.FoundDuplicatedIdEvents)
                            {
                                // 識別子が重複
                                LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.FoundDuplicatedIdentifier", (((sendListAry != null) && (sendListAry.Length > 0)) ? EventUtility.GetFolderEventID(sendListAry[0]) : savePath), ipaddress, macaddress), true);

                                // A duplicate identifier skips only this set and ends any busy
                                // retry series.
                                busyretry = -1;
                                continue;
                            }
                            else if (retcode != ResultCode.Success && retcode != ResultCode.FileUploadSkip_VCF41P)
                            {
                                // The throw keeps retcode, so the catch block picks the stop code
                                // from it and the method returns false.
                                throw new Exception(retcode.ToString());
                            }

                            // A failure to refresh officer information is only logged; the upload
                            // goes ahead.
                            if (evstat.IsUpdateOfficerInfo)
                            {
                                // 情報更新
                                var hwInfoUpdResult = feobj.UpdateHardwareInfo(null, null);
                                if (!BesErrorUtl.IsSuccess(hwInfoUpdResult))
                                {
                                    var logStr = BesOutputLog.StringList(
                                        BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception", ipaddress, macaddress, evstat.GetStatus()),
                                        "Cannot update officer information."
                                    );
                                    BesOutputLog.OutputUploadEventLog(logStr, false);
                                }
                            }

                            var bmFile = tmpDownList.SendList[0];

                            // Every queued set passed a ContainsKey check on this key in one of
                            // the ordering passes, so the lookup finds an entry.
                            var offloadCtrlDat = offloadCtrlMng.offloadCtrlDict[bmFile];
                            // Sets the offload rules did not approve are skipped here; busyretry
                            // is reset only inside this block.
                            if (offloadCtrlDat.OffloadUploadOK)
                            {
                                // The shared uploadInfo field is replaced for each set;
                                // RegistarContentsList and the result checks below read it.
                                uploadInfo = new UploadDataInfo(feobj.HardwareInformation, sendListAry, savePath, sizeListAry, isDivided, isEmergency);

                                tmpULErrID = RegistarContentsList();
                                // BESSERVER_NOT_CONNECTED passes IsSuccess but is excluded, so in
                                // that case the code is only stored as the set's result.
                                if (ULErrorUtl.IsSuccess(tmpULErrID) && ULErrorID.BESSERVER_NOT_CONNECTED != tmpULErrID)
                                {
                                    // The wait event is started before the device download starts;
                                    // WaitUploading then blocks until the set's transfer is done.
                                    uploadInfo.StartWaitEvent();

                                    String savefoldername = uploadInfo.dataInfo.savepath;

                                    // A failed download start marks a retryable error, records
                                    // Error and stops the contents list. The loop then goes on to
                                    // the result checks for this set.
                                    if (!BesErrorUtl.IsSuccess(feobj.StartDownloadingFromVPU(sendListAry, savefoldername, false)))
                                    {
                                        upRetErr = true;
                                        uploadInfo.SetResult(ResultCode.Error);
                                        StopContentsList();
                                    }
                                    else if (!WaitUploading(feobj, sendListAry, savePath, sizeListAry, savefoldername))
                                    {
                                        // WaitUploading returning false ends the whole loop
                                        // without logging this set's result.
                                        break;
                                    }
                                }
                                else
                                {
                                    uploadInfo.SetResult(tmpULErrID);
                                }

                                LogForUpdateRecorder.OutputEventLog(
                                    5, "<Result>" + Path.GetFileName(tmpFeFile.BaseFile)
                                    + " BES:" + uploadInfo.uploadErr.ToString() + " VPU:" + uploadInfo.downloadErr.ToString() + " IP address:"
                                    + ipaddress + " Mac address:" + macaddress + " State:" + evstat.GetStatus(), true
                                );

                                // An HTTP error marks the run for a false return but keeps going.
                                // A full disk sets upBusyErr and stops. Any other device error
                                // stops the loop.
                                if (FEObject.IsHttpError(uploadInfo.downloadErr))
                                {
                                    upRetErr = true;
                                }
                                else if (FEObject.IsHDDFullError(uploadInfo.downloadErr))
                                {
                                    upBusyErr = true;
                                    break;
                                }
                                else if (FEObject.IsError(uploadInfo.downloadErr))
                                {
                                    break;
                                }

                                // An integrity check error is not counted as uploaded; it only
                                // sets upContinue for the final stop code.
                                if (uploadInfo.IsSuccessUpload())
                                {
                                    if (uploadInfo.IsIntegrityCheckErr())
                                    {
                                        upContinue = true;
                                    }
                                    else
                                    {
                                        uploadedCount++;
                                        // Device-side contents are deleted only after a clean
                                        // upload.
                                        deleteContents(feobj, uploadList, tmpDownList, tmpFeFile);
                                    }
                                }
                                else if (uploadInfo.IsServerBusy())
                                {
                                    // Traced: the first busy reply sets 2, waits and retries; the
                                    // second sets 1, waits and retries; the third sets 0, so there
                                    // is no wait and the reset below moves on. That gives at most
                                    // three attempts per set.
                                    if (0 > busyretry)
                                    {
                                        busyretry = 2;
                                    }
                                    else if (0 < busyretry)
                                    {
                                        busyretry--;
                                    }

                                    if (0 < busyretry)
                                    {
                                        // Waits one minute, polling every 100 ms, and ends early
                                        // when upload mode ends. The retry still happens, and its
                                        // CheckUploadMode call then breaks the loop.
                                        DateTime pushTime = DateTime.Now;
                                        TimeSpan ts = new TimeSpan(0, 0, 1, 0);
                                        //retry interval 1min
                                        while ((DateTime.Now - pushTime) < ts)
                                        {
                                            if (!evstat.CheckUploadMode())
                                            {
                                                break;
                                            }
                                            System.Threading.Thread.Sleep(100);
                                        }
                                        // Decrementing the index before continue makes the for
                                        // loop repeat the same set.
                                        cnt--;
                                        continue;
                                    }
                                }

                                //reset
                                busyretry = -1;
                            }
                        }
                    }

                    // The branches below are checked in order, so cancel, stream stop and finish
                    // win over any upload error.
                    retcode = ResultCode.Success;

                    // Cancel keeps stopCode null, so a manual session ends by switching the device
                    // back to LIVE_MODE rather than by sending a result code.
                    if (evstat.IsUploadCancel() || evstat.IsRidOpen())
                    {
                        LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CancelDownloadVideoFile", ipaddress, macaddress, evstat.GetStatus()), true);
                        stopCode = null;
                        updateTime = false;
                    }
                    else if (this.stopForStrm)
                    {
                        LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CancelDownloadVideoFile", ipaddress, macaddress, evstat.GetStatus()) + " / For streaming", true);
                        stopCode = "448";
                        updateTime = false;
                    }
                    else if (evstat.IsFinish())
                    {
                        stopCode = "432";
                        updateTime = false;
                    }
                    else if (upBusyErr)
                    {
                        stopCode = "201";
                        retcode = ResultCode.Error;
                    }
                    else if (upContinue)
                    {
                        stopCode = "405";
                    }
                    else if (feFiles.Length == 0)
                    {
                        stopCode = "203";
                    }
                    else if (feFiles.Length <= uploadedCount)
                    {
                        if (upPartialErr)
                        {
                            stopCode = "202";
                        }
                        else
                        {
                            stopCode = "200";
                        }
                    }
                    else if (upRetErr)
                    {
                        stopCode = null;
                        retcode = ResultCode.Error;
                    }
                    else
                    {
                        // Some sets were neither uploaded nor marked with an error flag, for
                        // example skipped sets or a stopped loop.
                        stopCode = "499";
                        retcode = ResultCode.Error;
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions thrown by the mode switch, getUploadParam or the device calls are
                    // logged and turned into a stop code here.
                    LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception", ipaddress, macaddress, evstat.GetStatus()), ex.Message), false);

                    if (ResultCode.CannotConnectToVPU == retcode)
                    {
                        stopCode = "401";
                    }
                    else if (ResultCode.VPUTimeout == retcode)
                    {
                        stopCode = "407";
                    }
                    else
                    {
                        stopCode = "499";
                    }

                    // Keeps the catch path from ever returning true.
                    if (ResultCode.Success == retcode)
                    {
                        retcode = ResultCode.Error;
                    }
                }
                finally
                {
                    // Cleared whatever the outcome, so later calls never see this run's set.
                    uploadInfo = null;
                    try
                    {
                        // Auto mode ends with EndAutoUpload and the cancel flag. Manual mode with
                        // a stop code sends it to the device. Otherwise the device is returned to
                        // LIVE_MODE. Failures here are swallowed so the steps after this try still
                        // run.
                        if (chgumode)
                        {
                            feobj.VPUControl.ExtendCommand((int)ExtendCommandType.EndAutoUpload, evstat.IsUploadCancel());
                        }
                        else if (stopCode != null)
                        {
                            feobj.VPUControl.ExtendCommand((int)ExtendCommandType.CompleteManualUpload, stopCode);
                            LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.SendUploadResult", stopCode, ipaddress, macaddress, evstat.GetStatus()), true);
                        }
                        else
                        {
                            if (InternalMode.UPLOAD_MODE == feobj.VPUControl.GetMode())
                            {
                                ResultCode retcode2;
                                retcode2 = feobj.VPUControl.ChangeMode(InternalMode.LIVE_MODE);
                                if (retcode2 != ResultCode.Success)
                                {
                                    LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CannotChangeMode", InternalMode.LIVE_MODE.ToString(), ((int)retcode2).ToString(), ipaddress, macaddress, evstat.GetStatus()), false);
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                    // Runs outside the inner try, so an exception from these calls leaves the
                    // finally block.
                    if (evstat.IsErrRequestUploadByCP())
                    {
                        feobj.VPUControl.ExtendCommand((int)ExtendCommandType.CompleteManualUpload, "430");
                        evstat.ClrErrRequestUploadByCP();
                    }
                    evstat.SetStatus(EventStatus.UpStatus.AfterUploading);

                    feobj.VPUControl.ExtendCommand((int)ExtendCommandType.EndUploadReqAccOff, null);

                }

                // Only a Success retcode gives true; the catch path and the error stop codes all
                // give false.
                if (retcode != ResultCode.Success)
                {
                    return false;
                }
                return true;
            }

            // BookmarkFilename を根拠に、fesnListから一致するレコードのFileSizeを返却する。
            private long searchBookmarkFileSize(string bmFile, string[] sendlist, long[] sizelist)
            {
                // Stays -1 when the bookmark is not in the list. The loop does not break, so the
                // last match wins; for example, with sendlist [a,b,a] and sizes [1,2,3], the
                // result is 3.
                long result = -1;
                for (int i = 0; i < sendlist.Length; i++)
                {
                    if (sendlist[i].Equals(bmFile))
                    {
                        result = sizelist[i];
                    }
                }
                return result;
            }

            // 取得失敗=null、取得成功≠null
            private Lorvolin.PRIVATRA.ICV.BES.Base.OffloadRuleCheckInfo getOffloadRuleCheckInfo(string hardwareSerialNo)
            {
                // A null or empty serial throws; every other failure below returns null.
                if (String.IsNullOrEmpty(hardwareSerialNo))
                {
                    throw new ArgumentNullException();
                }

                OtherSetting otherSetting = null;
                DateTime besDateTime;
                Lorvolin.PRIVATRA.ICV.BES.Base.OffloadRuleCheckInfo chkInfo = null;

                // 共通オフロードルール設定
                using (ISettingsManager settingMng = CreateBaseInstance.CreateSettingsManager(true))
                {
                    DBErrorInfo dbInfo = null;
                    // On failure it returns null; the using block still disposes the settings
                    // manager.
                    BesErrorID ret = settingMng.GetOtherSetting(out otherSetting, out dbInfo);
                    if (!BesErrorUtl.IsSuccess(ret))
                    {
                        BesOutputLog.OutputUploadEventLog(String.Format("***[ClsChk] GetOtherSetting Failer. ret={0}", ret), false);
                        return null;
                    }

                    BesOutputLog.OutputUploadEventLog(String.Format("***[ClsChk] Get BES Info. {0}", otherSetting.toStringOffloadSetting()), true);
                }

                // The server time text is parsed with DateTime.TryParse; text it cannot parse
                // gives null.
                if (!DateTime.TryParse(otherSetting.besDateTimeUtcNow, out besDateTime))
                {
                    BesOutputLog.OutputUploadEventLog(String.Format("***[ClsChk] BESDateTime Parse Failer. val={0}, ", otherSetting.besDateTimeUtcNow), false);
                    return null;
                }
                // The check info starts from the parsed server time; the general settings are
                // applied next and the machine-group settings after them.
                chkInfo = new Lorvolin.PRIVATRA.ICV.BES.Base.OffloadRuleCheckInfo(besDateTime);
                chkInfo.setDefaultValue(otherSetting);

                // 機器別オフロードルール設定
                using (IMachineManager machMng = CreateBaseInstance.CreateMachineSetting(true))
                {
                    DBErrorInfo dbInfo = null;
                    OffloadRuleMachineGroupSearchResult machOffloadSetting;
                    OffloadRuleMachineGroupSearchParam srcParam = new OffloadRuleMachineGroupSearchParam();
                    srcParam.sysID = BesEnviroment.SystemID;
                    srcParam.serialNo = hardwareSerialNo;
                    // The search uses the system ID and this serial number; on failure it returns
                    // null.
                    BesErrorID ret = machMng.SearchOffloadRuleMachineGroup(srcParam, out machOffloadSetting, out dbInfo);
                    if (!BesErrorUtl.IsSuccess(ret))
                    {
                        BesOutputLog.OutputUploadEventLog(String.Format("***[ClsChk] GetOffloadInfo Failer. ret={0}", ret), false);
                        return null;
                    }

                    BesOutputLog.OutputUploadEventLog(String.Format("***[ClsChk] Get GetOffloadInfo. {0}", machOffloadSetting.toStringOffloadSetting()), true);
                    chkInfo.setGroupValue(machOffloadSetting);
                }

                // classify命名規則取得
                using (IClassifyManager classMng = CreateBaseInstance.CreateClassifyManager(true))
                {
                    DBErrorInfo dbinfo = null;
                    ClassifySearchResult result;
                    ClassifySearchParam classifySearchParam = new ClassifySearchParam();
                    classifySearchParam.sysID = BesEnviroment.SystemID;
                    // Fetches the classification list for the system ID; its info becomes the
                    // check info's classify order list.
                    var ret = classMng.SearchList(classifySearchParam, out result, out dbinfo);
                    if (!BesErrorUtl.IsSuccess(ret))
                    {
                        BesOutputLog.OutputUploadEventLog(String.Format("***[ClsChk] ClassifySearchList Failer. ret={0}", ret), false);
                        return null;
                    }
                    chkInfo.setClassifyOrderList(result.info);
                }

                return chkInfo;
            }

            /// <summary>
            /// Returns true when the set may be uploaded and false to skip it. A set with a
            /// bookmark file is read through preReadBookmark, which fills ctrlDat, and is then
            /// checked against the classification period. A set without one is allowed only in the
            /// cases below.
            /// </summary>
            private bool checkOffloadRule(FEObject feobj, Lorvolin.PRIVATRA.ICV.BES.Base.OffloadRuleCheckInfo chkInfo, StreamFiles target, string[] sendlist, long[] sizelist, string uniqID, bool isDivided, bool boPreRead, ref ICV.OFFLOAD.OffloadCtrlData ctrlDat)
            {
                // Mk3
                if (!String.IsNullOrEmpty(target.BookmarkFile))
                {
                    // When offload rules are not in effect, the stored record end time is cleared
                    // and the set is allowed.
                    if (!chkInfo.isExecOffload())
                    {
                        //オフロード終了時間はクリアする
                        ctrlDat.UtcRecET = DateTime.MinValue;
                        return true;
                    }
                    var mk25files = target.IsMk25Files;
                    string bookmarkfile = target.BookmarkFile;
                    // A size of -1 is passed on unchanged when the bookmark is not in sendlist.
                    long fileSize = searchBookmarkFileSize(bookmarkfile, sendlist, sizelist);
                    // preReadBookmark fills ctrlDat, including UtcRecET and NumClassify, which the
                    // period check below reads.
                    if (!preReadBookmark(feobj, mk25files, bookmarkfile, fileSize, uniqID, isDivided, boPreRead, ref ctrlDat))
                    {
                        //  失敗ログ出力済み
                        return false;
                    }
                    // クラス満了チェック
                    if (chkInfo.checkWithInPeriod(ctrlDat.UtcRecET, ctrlDat.NumClassify))
                    {
                        // Content still inside its classification period is skipped.
                        BesOutputLog.OutputUploadEventLog(String.Format("***[ClsChk] Within The Period.(Skip contents.) BaseFile={0}", target.BaseFile), true);
                        return false;
                    }

                }
                // Mk2
                else
                {
                    // 復元コンテンツの可能性大
                    if (target.IsMk25Files)
                    {
                        // Mk25 content without a bookmark is allowed only when its restoration
                        // failed; otherwise it is skipped.
                        if (target.RestorationFailure)
                        {
                            return true;
                        }

                        BesOutputLog.OutputUploadEventLog(String.Format("***[ClsChk] BookmarkFile None.(Skip contents.) BaseFile={0}", target.BaseFile), false);
                        return false;
                    }
                    // クラス満了チェック
                    if (chkInfo.checkWithInPeriod(ctrlDat.UtcRecET, 0))
                    {
                        // Without a bookmark there is no classification count, so 0 is passed with
                        // the UtcRecET that ctrlDat already holds.
                        BesOutputLog.OutputUploadEventLog(String.Format("***[ClsChk] Within The Period.(Skip contents.) BaseFile={0}", target.BaseFile), true);
                        return false;
                    }
                }

                return true;
            }

        } // End of Class VPUUploadUpdateProcess
    }
}
