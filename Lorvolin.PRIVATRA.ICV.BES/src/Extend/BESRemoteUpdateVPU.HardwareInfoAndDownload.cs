/*
 * Keeps the VPU's cached hardware record (hdInfo) and slot status (hdStatusInfo) current, and
 * passes download start and stop requests to a worker thread. Updates to either record run under
 * objLock and turn any exception into ErrorGenericElse. VPUInitialize runs a fixed sequence: admin
 * mode, system info, hardware and officer info, and then SSD and card status on VPU4000 units.
 * Download requests go through the shared param field: the caller stores an ImportParam, signals
 * downloadNotify, blocks on downloadReply, reads param.result, and then clears param. Two hidden
 * minimized forms run ControlThread and DownloadThread from their Load handlers and close once
 * those return.
 */
using System;
using System.Collections.Generic;
using System.ServiceProcess;
using System.IO;
using System.Threading;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;


namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    //****************************************************************************************
    //
    //  VPU
    //
    //****************************************************************************************
    /// <summary>
    /// VPU制御用クラス
    /// </summary>
    partial class BESRemoteUpdateVPU : BESRemoteUpdateBase
    {
        #region// Fielddefine


        private partial class FEObject : IDisposable
        {
            /// <summary>
            /// コネクションポート
            /// </summary>
            public static int connectport = 50840;

            /// <summary>
            /// 制御するVPUのFEバージョン
            /// </summary>
            public static string evversion = "Lorvolin.BE.5.28.000.0";

            /// <summary>
            /// 制御するVPUのFEバージョン(VPU2.0)
            /// </summary>
            public static string evversionVer20 = "Lorvolin.BE.4.28.000.0";

            /// <summary>
            /// ダウンロードパラメータ
            /// </summary>
            protected class ImportParam
            {
                /// <summary>
                /// StartDownloading keeps only each entry's file name and rebuilds it under
                /// localpath with ".par" appended.
                /// </summary>
                public string[] filelist;       // リモートパス
                public string localpath;        // ローカルパス
                /// <summary>
                /// True for a start request from the three-argument constructor and false for the
                /// stop request from the parameterless one, which lets the receiving side tell the
                /// two apart.
                /// </summary>
                public bool start = true;
                /// <summary>
                /// Written through SetResult and read by StartDownloadingFromVPU or
                /// StopDownloadingFromVPU once downloadReply has been signalled.
                /// </summary>
                public BesErrorID result;
                /// <summary>
                /// Passed unchanged to StartImporting.
                /// </summary>
                public bool boPreRead;

                /// <summary>
                /// ダウンロード時に利用される値を設定
                /// </summary>
                public ImportParam(string[] filelist, string localpath, bool boPreRead)
                {
                    this.filelist = filelist;
                    this.localpath = localpath;
                    this.start = true;
                    this.boPreRead = boPreRead;
                }

                /// <summary>
                /// ダウンロードスレッド停止
                /// </summary>
                public ImportParam()
                {
                    // A stop request carries no files or path, so only the start flag matters
                    // here.
                    this.filelist = null;
                    this.localpath = null;
                    this.start = false;
                }

                public void SetResult(BesErrorID result)
                {
                    this.result = result;
                }
            }

            /// <summary>
            /// Fills hdInfo from sysInfo and offInfo. Either argument may be null. A null offInfo
            /// is fetched from the controller. A null sysInfo is fetched only on VPU4_0, so on
            /// other types only the version, IP and officer fields change. Every failure, including
            /// a failed officer fetch, returns ErrorGenericElse.
            /// </summary>
            public BesErrorID UpdateHardwareInfo(FESDK.SystemInfo sysInfo, COMMON.OfficerInfo offInfo)
            {
                try
                {
                    lock (objLock)
                    {
                        ResultCode ret ;
                        if (offInfo == null)
                        {
                            // The extend command returns an object array whose element 0 is the
                            // result code and element 1 is the officer info. A non-success code
                            // throws and ends in the outer catch.
                            Object[] tmp = (Object[])ctrl.ExtendCommand((int)ExtendCommandType.GetOfficerInfo, null);
                            if ((ret = (ResultCode)tmp[0]) != ResultCode.Success)
                            {
                                throw new Exception("VPU Configuration : Error get officer infomation. / " + (int)ret);
                            }
                            offInfo = ((COMMON.OfficerInfo)tmp[1]);
                        }

                        // The display version does not follow the enum name: VPU1_0 shows "1.2",
                        // and VPU4_0 shows "2.5" or "4.0" depending on the recorder version. Any
                        // unlisted type shows "unknown".
                        FESDK.VpuType ver = VPUControl.GetVpuVersion();
                        if (FESDK.VpuType.VPU1_0 == ver)
                        {
                            hdInfo.version = "1.2";
                        }
                        else if (FESDK.VpuType.VPU1_9 == ver)
                        {
                            hdInfo.version = "1.9";
                        }
                        else if (FESDK.VpuType.VPU2_0 == ver)
                        {
                            hdInfo.version = "2.0";
                        }
                        else if (FESDK.VpuType.VPU4_0 == ver)
                        {
                            hdInfo.version = "2.5";

                            // If the fetch fails, the method returns before the IP, system and
                            // officer fields are refreshed, but hdInfo.version has already been
                            // set to "2.5".
                            if (sysInfo == null && VPUControl.GetConfigInterface().GetSystemInfo(out sysInfo) != ResultCode.Success)
                                return BesErrorID.ErrorGenericElse;

                            // version6.0から、VPU4.0もバージョン4.0で表示する。
                            if (COMMON.UtilFunc.checkVPUVersion(sysInfo.RecorderVersion, 6, 0, 0) == true)
                            {
                                hdInfo.version = "4.0";
                            }
                        }
                        else
                        {
                            hdInfo.version = "unknown";
                        }
                        // The IP address is copied on every call, whether or not system info is
                        // available.
                        hdInfo.ipaddress = ipaddress;

                        if (sysInfo != null)
                        {
                            hdInfo.modelname = sysInfo.RecorderModelName;
                            hdInfo.serialNo = sysInfo.RecorderSerialNumber;
                            hdInfo.macaddress = sysInfo.RecorderMACAddress1;
                            hdInfo.macaddress2 = sysInfo.RecorderMACAddress2;
                            hdInfo.recorderVersion = sysInfo.RecorderVersion;
                            hdInfo.microconVersion = sysInfo.MicrocontrollerVersion;
                            hdInfo.ctrlpanelVersion = sysInfo.ControlPanelVersion;
                            hdInfo.sdctrlVersion = sysInfo.SDControllerVersion;
                            hdInfo.biosCreateDate = sysInfo.BIOSCreationDate;
                            // Camera details are read from the SystemInfoVer25 form only at
                            // recorder version 5.4.0 or later. Below that, every camera slot is
                            // cleared, so stale camera data is not kept.
                            if (COMMON.UtilFunc.checkVPUVersion(hdInfo.recorderVersion, 5, 4, 0) == true)
                            {
                                // VPUカメラ機器情報は、5.4以上のみ取得
                                FESDK.SystemInfoVer25 sysInfoVer25 = sysInfo as FESDK.SystemInfoVer25;
                                if (sysInfoVer25.CameraHardwareInfo != null)
                                {
                                    // The loop is bounded by hdInfo's slot count, so extra source
                                    // entries are ignored. With 4 slots and 2 source entries,
                                    // slots 0–1 are overwritten and slots 2–3 keep their earlier
                                    // values.
                                    for (int cnt = 0; cnt < hdInfo.cameraHardwareInfo.Length; cnt++)
                                    {
                                        if (sysInfoVer25.CameraHardwareInfo.Length > cnt)
                                        {
                                            hdInfo.cameraHardwareInfo[cnt].port = sysInfoVer25.CameraHardwareInfo[cnt].port;
                                            hdInfo.cameraHardwareInfo[cnt].cameraModel = sysInfoVer25.CameraHardwareInfo[cnt].cameraModel;
                                            hdInfo.cameraHardwareInfo[cnt].fw1Version = sysInfoVer25.CameraHardwareInfo[cnt].fw1Version;
                                            hdInfo.cameraHardwareInfo[cnt].fw2Version = sysInfoVer25.CameraHardwareInfo[cnt].fw2Version;
                                            hdInfo.cameraHardwareInfo[cnt].fw1Filename = sysInfoVer25.CameraHardwareInfo[cnt].fw1Filename;
                                            hdInfo.cameraHardwareInfo[cnt].fw2Filename = sysInfoVer25.CameraHardwareInfo[cnt].fw2Filename;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Clearing gives port 0 and empty strings in every slot.
                                for (int cnt = 0; cnt < hdInfo.cameraHardwareInfo.Length; cnt++)
                                {
                                    hdInfo.cameraHardwareInfo[cnt].port = 0;
                                    hdInfo.cameraHardwareInfo[cnt].cameraModel = "";
                                    hdInfo.cameraHardwareInfo[cnt].fw1Version = "";
                                    hdInfo.cameraHardwareInfo[cnt].fw2Version = "";
                                    hdInfo.cameraHardwareInfo[cnt].fw1Filename = "";
                                    hdInfo.cameraHardwareInfo[cnt].fw2Filename = "";
                                }
                            }
                        }
                        if (offInfo != null)
                        {
                            // Each officer entry is stored as the comma-joined text from
                            // CombineOfficerName. It is null when NameList is null or has too few
                            // entries; with one name, officer2 becomes null.
                            hdInfo.officer1 = (offInfo.NameList != null) && (0 < offInfo.NameList.Count) ? CombineOfficerName(offInfo.NameList[0]) : null;
                            hdInfo.officer2 = (offInfo.NameList != null) && (1 < offInfo.NameList.Count) ? CombineOfficerName(offInfo.NameList[1]) : null;

                            // Fields 0 to 4 are copied as given by GetFieldValue for those
                            // indexes.
                            hdInfo.field1 = offInfo.GetFieldValue(0);
                            hdInfo.field2 = offInfo.GetFieldValue(1);
                            hdInfo.field3 = offInfo.GetFieldValue(2);
                            hdInfo.field4 = offInfo.GetFieldValue(3);
                            hdInfo.field5 = offInfo.GetFieldValue(4);
                        }
                    }
                    return BesErrorID.ErrorSuccess;
                }
                catch ( Exception )
                {
                    return BesErrorID.ErrorGenericElse;
                }
            }

            /// <summary>
            /// A null ssdInfo keeps the previous SSD password. cardInfo is dereferenced directly,
            /// so a null value throws and returns ErrorGenericElse.
            /// </summary>
            public BesErrorID UpdateHardwareStatusInfo(FESDK.SSDInfo ssdInfo, FESDK.CardInfo cardInfo)
            {
                try
                {
                    lock (objLock)
                    {
                        if (ssdInfo != null)
                        {
                            hdStatusInfo.ssdPassword = ssdInfo.SSDPassword;
                        }

                        // At most two slots are examined. The loop stops early when either Card or
                        // ErrorStatus is shorter; with one Card entry, only ssdStatus1 changes and
                        // ssdStatus2 keeps its old value.
                        for (int slotcount = 0; slotcount < 2; slotcount++)
                        {
                            if (cardInfo.Card.Length <= slotcount || cardInfo.ErrorStatus.Length <= slotcount)
                            {
                                break;
                            }
                            if (slotcount == 0)
                            {
                                // A slot with no card is NotInserted. A card with any security
                                // error other than Nothing is NotAvailable. Otherwise the slot is
                                // Available.
                                if (FESDK.CardInfo.CardType.None == cardInfo.Card[0])
                                {
                                    hdStatusInfo.ssdStatus1 = SSDStatus.NotInserted;
                                }
                                else if (FESDK.CardInfo.SecurityErrorStatus.Nothing != cardInfo.ErrorStatus[0])
                                {
                                    hdStatusInfo.ssdStatus1 = SSDStatus.NotAvailable;
                                }
                                else
                                {
                                    hdStatusInfo.ssdStatus1 = SSDStatus.Available;
                                }
                            }
                            else if (slotcount == 1)
                            {
                                if (FESDK.CardInfo.CardType.None == cardInfo.Card[1])
                                {
                                    hdStatusInfo.ssdStatus2 = SSDStatus.NotInserted;
                                }
                                else if (FESDK.CardInfo.SecurityErrorStatus.Nothing != cardInfo.ErrorStatus[1])
                                {
                                    hdStatusInfo.ssdStatus2 = SSDStatus.NotAvailable;
                                }
                                else
                                {
                                    hdStatusInfo.ssdStatus2 = SSDStatus.Available;
                                }
                            }
                        }
                    }
                    return BesErrorID.ErrorSuccess;
                }
                catch
                {
                    return BesErrorID.ErrorGenericElse;
                }
            }

            /// <summary>
            /// Copies camera entries by index. A null info changes nothing and still succeeds. If
            /// info has more entries than hdInfo has slots, the extra index throws after the
            /// earlier slots were copied, and the method returns ErrorGenericElse.
            /// </summary>
            public BesErrorID UpdateCameraHardwareInfo(CameraHardwareInfoNT[] info)
            {
                try
                {
                    lock (objLock)
                    {
                        if (info != null)
                        {
                            for (int cnt = 0; cnt < info.Length; cnt++)
                            {
                                hdInfo.cameraHardwareInfo[cnt].port = info[cnt].port;
                                hdInfo.cameraHardwareInfo[cnt].cameraModel = info[cnt].cameraModel;
                                hdInfo.cameraHardwareInfo[cnt].fw1Version = info[cnt].fw1Version;
                                hdInfo.cameraHardwareInfo[cnt].fw2Version = info[cnt].fw2Version;
                                hdInfo.cameraHardwareInfo[cnt].fw1Filename = info[cnt].fw1Filename;
                                hdInfo.cameraHardwareInfo[cnt].fw2Filename = info[cnt].fw2Filename;
                            }
                        }
                    }
                    return BesErrorID.ErrorSuccess;
                }
                catch
                {
                    return BesErrorID.ErrorGenericElse;
                }
            }

            /// <summary>
            /// The order matters. Admin mode comes first, and system info must include a recorder
            /// version before UpdateHardwareInfo runs version checks on it. Passing a null offInfo
            /// makes UpdateHardwareInfo fetch officer info itself.
            /// </summary>
            public BesErrorID VPUInitialize()
            {
                try
                {
                    // A failed mode change is fatal only when the controller reports
                    // DISCONNECT_MODE. Otherwise initialization goes on in the current mode.
                    if (ResultCode.Success != VPUControl.ChangeMode(InternalMode.ADMIN_MODE))
                    {
                        if (FESDK.InternalMode.DISCONNECT_MODE == ctrl.GetMode())
                        {
                            throw new Exception("VPU Configuration : Error change mode");
                        }
                    }

                    FESDK.SystemInfo sysInfo;
                    if (ResultCode.Success != VPUControl.GetConfigInterface().GetSystemInfo(out sysInfo))
                    {
                        throw new Exception("VPU Configuration : Error get system info.");
                    }

                    // An empty recorder version is treated as a failure.
                    if (String.IsNullOrEmpty(sysInfo.RecorderVersion))
                    {
                        throw new Exception("VPU Configuration : Error get recorder version.");
                    }

                    // The system info fetched above is passed in, so UpdateHardwareInfo does not
                    // request it again.
                    if (!BesErrorUtl.IsSuccess(UpdateHardwareInfo(sysInfo, null)))
                    {
                        throw new Exception("VPU Configuration : Error update officer info.");
                    }

                    // SSD and card status are gathered only when IsVpu4000 reports true. On other
                    // units hdStatusInfo is not touched here.
                    if (VPUControl.IsVpu4000())
                    {
                        FESDK.SSDInfo ssdInfo;
                        if (ResultCode.Success != VPUControl.GetConfigInterface().GetSSDInfo(out ssdInfo))
                        {
                            throw new Exception("VPU Configuration : Error get ssd info.");
                        }

                        FESDK.CardInfo cardInfo;
                        // GetCardInfo is reached by casting the file operation interface to
                        // IMetaInformation. If the interface does not implement it, the cast
                        // throws into the catch below.
                        FESDK.IMetaInformation mi = (FESDK.IMetaInformation)VPUControl.GetFileOperationInterface();
                        if (ResultCode.Success != mi.GetCardInfo(out cardInfo))
                        {
                            throw new Exception("VPU Configuration : Error get card info.");
                        }
                        if (!BesErrorUtl.IsSuccess(UpdateHardwareStatusInfo(ssdInfo, cardInfo)))
                        {
                            throw new Exception("VPU Configuration : Error update hardware status info.");
                        }
                    }

                    return BesErrorID.ErrorSuccess;
                }
                catch (Exception e)
                {
                    // Every failure step ends here. The exception message is logged, and the
                    // caller gets only ErrorGenericElse.
                    LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringList(new string[] { "<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception2", e.Message }), false);
                    return BesErrorID.ErrorGenericElse;
                }
            }

            /// <summary>
            /// Hands a start request to the thread waiting on downloadNotify and blocks until
            /// downloadReply is set. The result returned is whatever param.result holds at that
            /// point.
            /// </summary>
            public BesErrorID StartDownloadingFromVPU(string[] filelist, string localpath, bool boPreRead)
            {
                // エラー回避（start_downloadが連続発行された場合を想定）
                if (param != null)
                {
                    // A non-null param means a request is still pending. The caller gets
                    // ErrorGenericBusy, and neither wait handle is touched.
                    return BesErrorID.ErrorGenericBusy;
                }

                try
                {
                    // param must be stored before downloadNotify is set, so the woken thread finds
                    // the request.
                    param = new ImportParam(filelist, localpath, boPreRead);
                    downloadNotify.Set();

                    // WaitOne with no timeout blocks until the reply arrives. A false return is
                    // mapped to ErrorGenericElse through the catch.
                    if (!downloadReply.WaitOne())
                    {
                        throw new Exception("");
                    }
                    // The result is read here, before the finally block clears param.
                    return param.result;
                }
                catch (Exception)
                {
                    return BesErrorID.ErrorGenericElse;
                }
                finally
                {
                    // This runs on success and on failure: downloadReply is reset for the next
                    // handshake, and clearing param lets the next request pass the busy check.
                    downloadReply.Reset();
                    param = null;
                }
            }

            /// <summary>
            /// Same handshake as StartDownloadingFromVPU, but it sends the parameterless
            /// ImportParam, whose start flag is false.
            /// </summary>
            public BesErrorID StopDownloadingFromVPU()
            {
                // エラー回避（stop_downloadが連続発行された場合を想定）
                if (param != null)
                {
                    return BesErrorID.ErrorGenericBusy;
                }

                try
                {
                    param = new ImportParam();
                    downloadNotify.Set();

                    if (!downloadReply.WaitOne())
                    {
                        throw new Exception("");
                    }
                    return param.result;
                }
                catch (Exception)
                {
                    return BesErrorID.ErrorGenericElse;
                }
                finally
                {
                    downloadReply.Reset();
                    param = null;
                }
            }
            #region// Utility


            /// <summary>
            /// システム名を取得
            /// </summary>
            /// <returns>システム名</returns>
            private string GetSystemName()
            {
                // Returns the office name from the server network setting, "" when that name is
                // null, and null on any failure. The settings manager is always disposed in the
                // finally block.
                ISettingsManager settings = null;
                try
                {
                    settings = CreateBaseInstance.CreateSettingsManager(true);

                    DBErrorInfo dbinfo;

                    ServerNetworkSetting netsetting;
                    if (!BesErrorUtl.IsSuccess(settings.GetServerNetworkSetting(out netsetting, out dbinfo)))
                    {
                        // The empty exception only routes a failed lookup into the catch, which
                        // returns null.
                        throw new Exception("");
                    }
                    if (netsetting.officeName == null)
                    {
                        return "";
                    }
                    else
                    {
                        return netsetting.officeName;
                    }
                }
                catch
                {
                    return null;
                }
                finally
                {
                    if (settings != null)
                    {
                        settings.Dispose();
                        settings = null;
                    }
                }
            }

            /// <summary>
            /// オフィサー名の結合
            /// </summary>
            private string CombineOfficerName(COMMON.OfficerNameInfo info)
            {
                try
                {
                    // Starting from string.Empty keeps this a string concatenation, so null parts
                    // become empty. Id "7", "Ann", null, "Lee" gives "7,Ann,,Lee". A null info
                    // throws and returns null.
                    return string.Empty + info.Id + "," + info.FirstName + "," + info.MiddleName + "," + info.LastName;
                }
                catch
                {
                    return null;
                }
            }
            #endregion
            #region// Downloader

            /// <summary>
            /// Reads the shared param. Each remote path becomes a local file name; for example
            /// "/rec/a.mp4" with localpath "C:\dl" becomes "C:\dl\a.mp4.par". The import handle is
            /// kept in handleDownload for StopDownloading.
            /// </summary>
            private BesErrorID StartDownloading()
            {
                try
                {
                    ResultCode ret;
                    List<string> list = new List<string>();
                    foreach (string path in param.filelist)
                    {
                        list.Add(Path.Combine(param.localpath, Path.GetFileName(path) + ".par"));
                    }
                    if ((ret = VPUControl.GetFileOperationInterface().StartImporting(param.filelist, list.ToArray(), param.boPreRead, out handleDownload)) != ResultCode.Success)
                    {
                        // The message carries the result code, IP and MAC address. It is logged by
                        // the catch below, not passed to the caller.
                        throw new Exception(BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.DownloadVideoFile", ((Int32)ret).ToString(), hdInfo.ipaddress, hdInfo.macaddress));
                    }
                    return BesErrorID.ErrorSuccess;
                }
                catch (Exception e)
                {
                    LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringList(new string[] { BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception", hdInfo.ipaddress, hdInfo.macaddress, 0), e.Message }), false);
                    return BesErrorID.ErrorGenericElse;
                }
            }

            /// <summary>
            /// Sends the StopImportingJoin extend command with the handle saved by
            /// StartDownloading. The waiting message is logged first, and completion is logged only
            /// after the command reports success.
            /// </summary>
            private BesErrorID StopDownloading()
            {
                try
                {
                    LogForUpdateRecorder.OutputEventLog(2, BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.WaitDownloadVideoFileProcess", hdInfo.ipaddress, hdInfo.macaddress, 0), true);

                    ResultCode ret;
                    if ((ret = (ResultCode)VPUControl.ExtendCommand((int)ExtendCommandType.StopImportingJoin, handleDownload)) != ResultCode.Success)
                    {
                        throw new Exception(BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.DownloadVideoFile", ((Int32)ret).ToString(), hdInfo.ipaddress, hdInfo.macaddress));
                    }
                    LogForUpdateRecorder.OutputEventLog(5, "Complete the process for downloading.", true);
                    return BesErrorID.ErrorSuccess;
                }
                catch (Exception e)
                {
                    LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringList(new string[] { BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception", hdInfo.ipaddress, hdInfo.macaddress, 0), e.Message }), false);
                    return BesErrorID.ErrorGenericElse;
                }
            }


            #endregion

            #region//  ControlSite
            /// <summary>
            /// MMS制御専用フォーム
            /// VPUをMMSのサーバーとして動かさないと、コネクションイベントが発火しない。
            /// </summary>
            private class BESInitControlForm : System.Windows.Forms.Form
            {
                /// <summary>
                /// No components are created in InitializeComponent, so Dispose skips this
                /// container unless it is assigned elsewhere.
                /// </summary>
                private System.ComponentModel.IContainer components;

                private FEObject parentObj;
                private FESDK.VpuType version;

                protected override void Dispose(bool disposing)
                {
                    if (disposing && components != null)
                    {
                        components.Dispose();
                    }
                    base.Dispose(disposing);
                }

                /// <summary>
                /// With no parent, parentObj stays null, so the Load handler neither runs a thread
                /// body nor closes the form.
                /// </summary>
                public BESInitControlForm()
                {
                    InitializeComponent();
                }

                /// <summary>
                /// Stores the owner and VPU type that the Load handler passes to ControlThread.
                /// </summary>
                public BESInitControlForm(FEObject prnt, FESDK.VpuType ver)
                {
                    InitializeComponent();
                    // init
                    this.parentObj = prnt;
                    this.version = ver;
                }

                private void InitializeComponent()
                {
                    this.SuspendLayout();
                    // 
                    // BESInitControlForm
                    // 
                    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
                    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                    this.ClientSize = new System.Drawing.Size(284, 262);
                    this.Name = "BESInitControlForm";
                    this.ShowInTaskbar = false;
                    this.Text = "BESInitControlForm";
                    this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
                    this.Load += new System.EventHandler(this.BESInitControlForm_Load);
                    this.ResumeLayout(false);
                }

                /// <summary>
                /// ControlThread runs synchronously inside the Load event, on the form's thread.
                /// The form closes only after it returns or fails.
                /// </summary>
                private void BESInitControlForm_Load(object sender, System.EventArgs e)
                {
                    if (parentObj != null)
                    {
                        try
                        {
                            parentObj.ControlThread(version);
                        }
                        catch (Exception ex)
                        {
                            // A ThreadAbortException would be raised again at the end of the
                            // catch. ResetAbort cancels the abort, so the log entry and Close
                            // still run.
                            if (ex is ThreadAbortException)
                            {
                                Thread.ResetAbort();
                            }
                            LogForUpdateRecorder.OutputEventLog(0, string.Format("BESInitControlForm_Load failed: {0}", ex.Message), false);
                        }
                        // Closing the form also ends its role as the host for ControlThread.
                        this.Close();
                    }
                }
            }
            #endregion

            #region//  DownloadSite
            /// <summary>
            /// ダウンロード専用フォーム
            /// VPUをMMSのサーバーとして動かさないと、コネクションイベントが発火しない。
            /// </summary>
            private class BESInitDownloadForm : System.Windows.Forms.Form
            {
                /// <summary>
                /// Unused in the shown code, in the same way as in the control form; Dispose
                /// releases it only when it is set.
                /// </summary>
                private System.ComponentModel.IContainer components;

                private FEObject parentObj;
                private FESDK.VpuType version;

                protected override void Dispose(bool disposing)
                {
                    if (disposing && components != null)
                    {
                        components.Dispose();
                    }
                    base.Dispose(disposing);
                }

                public BESInitDownloadForm()
                {
                    InitializeComponent();
                }

                /// <summary>
                /// Stores the owner and VPU type that the Load handler passes to DownloadThread.
                /// </summary>
                public BESInitDownloadForm(FEObject prnt, FESDK.VpuType ver)
                {
                    InitializeComponent();
                    // init
                    this.parentObj = prnt;
                    this.version = ver;
                }

                private void InitializeComponent()
                {
                    this.SuspendLayout();
                    // 
                    // BESInitDownloadForm
                    // 
                    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
                    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                    this.ClientSize = new System.Drawing.Size(284, 262);
                    this.Name = "BESInitDownloadForm";
                    this.ShowInTaskbar = false;
                    this.Text = "BESInitDownloadForm";
                    this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
                    this.Load += new System.EventHandler(this.BESInitDownloadForm_Load);
                    this.ResumeLayout(false);
                }

                /// <summary>
                /// DownloadThread runs synchronously inside the Load event, so this form stays open
                /// for as long as that thread body is running.
                /// </summary>
                private void BESInitDownloadForm_Load(object sender, System.EventArgs e)
                {
                    if (parentObj != null)
                    {
                        try
                        {
                            parentObj.DownloadThread(version);
                        }
                        catch (Exception ex)
                        {
                            // ResetAbort cancels a pending thread abort, so the failure is logged
                            // and the form is closed instead of the abort continuing.
                            if (ex is ThreadAbortException)
                            {
                                Thread.ResetAbort();
                            }
                            LogForUpdateRecorder.OutputEventLog(0, string.Format("BESInitDownloadForm_Load failed: {0}", ex.Message), false);
                        }
                        // Runs after DownloadThread returns or fails, in the same way as the
                        // control form.
                        this.Close();
                    }
                }
            }

            #endregion

        }
        #endregion
    }
}
