/*
 * Handles the upload/update steps for one VPU and owns the FE object that holds the VPU control
 * connection. UploadDataInfo wraps an UpdateDataInfo together with the upload and download result
 * codes and a wait event. The request, register, complete and stop helpers all read the shared
 * uploadInfo field and return a ULErrorID; on an exception they log and return GenericErr.
 * FEObject.Init starts a control thread and then a download thread. The control thread creates the
 * VpuControlWrapper and idles until waitEnd is set. The download thread answers start/stop
 * requests passed through param, downloadNotify and downloadReply, and Exit stops both threads
 * before closing the events.
 */
using System;
using System.Windows.Forms;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Local;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    internal partial class BESRemoteUpdateVPU : BESRemoteUpdateBase

    {
        #region VPU upload/update Process
        private partial class VPUUploadUpdateProcess : IUploadUpdateProcess
        {
            #region UploadData info

            /// <summary>
            /// Holds the state of one upload: the data descriptor, the first non-zero upload
            /// result, the download result and an optional completion event.
            /// </summary>
            private class UploadDataInfo
            {
                public UpdateDataInfo dataInfo;
                public NETWORK.ErrorID.ULErrorID uploadErr;
                public FESDK.ResultCode downloadErr;
                public System.Threading.ManualResetEvent eventFinish;

                public UploadDataInfo(NETWORK.Base.HardwareInfo info, string[] fileList, string uniqueID, long[] sizeList, bool onlyUpload, bool divided)

                {
                    // The descriptor is built with a null first argument, the EXTERNAL library
                    // source and the ".par" extension, and uses the enclosing class's
                    // uploadhandler.
                    dataInfo = new UpdateDataInfo(null, info, fileList, uniqueID, sizeList, NETWORK.Base.AddtoLibSrc.EXTERNAL, onlyUpload, divided, uploadhandler, ".par");
                    // default(ULErrorID) is the zero value, so a new instance counts as not
                    // finished for IsFinishUpload.
                    uploadErr = default(NETWORK.ErrorID.ULErrorID);
                }

                /// <summary>
                /// Closes any earlier event before making a new unsignalled one, so repeated calls
                /// never leave an old event open.
                /// </summary>
                public void StartWaitEvent()
                {
                    FinishWaitEvent();
                    eventFinish = new System.Threading.ManualResetEvent(false);

                }

                /// <summary>
                /// Safe to call more than once, because the field is nulled after Close and the
                /// null check skips later calls.
                /// </summary>
                public void FinishWaitEvent()
                {
                    if (eventFinish != null)
                    {
                        eventFinish.Close();
                        eventFinish = null;
                    }

                }

                /// <summary>
                /// Once uploadErr is non-zero, later results are ignored and the first one is kept.
                /// For example, if ServerIsBusy arrives before another code, IsServerBusy stays
                /// true.
                /// </summary>
                public void SetResult(NETWORK.ErrorID.ULErrorID result)
                {
                    if (IsFinishUpload()) return;
                    uploadErr = result;
                }

                /// <summary>
                /// Unlike the upload overload, this one always overwrites, so the last download
                /// result wins.
                /// </summary>
                public void SetResult(FESDK.ResultCode result)
                {
                    downloadErr = result;
                }

                public bool IsSuccessNoNeed()
                {
                    return NETWORK.ErrorID.ULErrorID.NoNeedToSend == uploadErr;
                }

                public bool IsIntegrityCheckErr()
                {
                    return NETWORK.ErrorID.ULErrorID.IntegrityCheckRerr == uploadErr;
                }

                public bool IsServerBusy()
                {
                    return NETWORK.ErrorID.ULErrorID.ServerIsBusy == uploadErr;
                }
                /// <summary>
                /// An upload counts as finished when its result code is non-zero as a ushort,
                /// whether the code means success or failure.
                /// </summary>
                public bool IsFinishUpload()
                {
                    return (ushort)uploadErr == 0 ? false : true;
                }

                /// <summary>
                /// NoNeedToSend and IntegrityCheckRerr are both treated as success on their own.
                /// Any other code only counts as success if ULErrorUtl reports success and the
                /// download result is also Success.
                /// </summary>
                public bool IsSuccessUpload()
                {
                    if (IsSuccessNoNeed()) return true;
                    if (IsIntegrityCheckErr()) return true;
                    if (NETWORK.ErrorID.ULErrorUtl.IsSuccess(uploadErr) && FESDK.ResultCode.Success == downloadErr)
                    {
                        return true;
                    }

                    return false;
                }

                /// <summary>
                /// Returns true only for a non-zero upload result that IsSuccessUpload does not
                /// accept. An unfinished upload is therefore neither successful nor failed.
                /// </summary>
                public bool IsFailedUpload()
                {
                    if (IsSuccessUpload()) return false;
                    return (ushort)uploadErr == 0 ? false : true;
                }
            }


            #endregion

            #region UploadList info

            /// <summary>
            /// Pairs a list of file names with their sizes. IsDeletable is not set by the
            /// constructor, so it starts as false.
            /// </summary>
            private class UploadList
            {
                public string[] SendList;
                public long[] SizeList;
                public bool IsDeletable;

                public UploadList(string[] sendlist, long[] sizelist)
                {
                    SendList = sendlist;
                    SizeList = sizelist;
                }
            }

            #endregion



            #region upload process
            /// <summary>
            /// Asks the server for the contents file through the shared uploadInfo. When there is
            /// no upload, or it already has a result, it skips the request and reports Sucess.
            /// </summary>
            private NETWORK.ErrorID.ULErrorID RequestContentsFile()
            {
                try
                {

                    if (uploadInfo == null)
                    {
                        return NETWORK.ErrorID.ULErrorID.Sucess;
                    }

                    if (uploadInfo.IsFinishUpload())
                    {
                        return NETWORK.ErrorID.ULErrorID.Sucess;
                    }

                    return uploadInfo.dataInfo.RequestFile(new NETWORK.Base.UploadUpdateArgsOfContentsListForServer());

                }
                catch (System.Exception e)
                {
                    // The log line includes the enclosing class's ipaddress, macaddress and evstat
                    // status along with the exception text.
                    BesOutputLog.OutputUploadEventLog(
                    BesOutputLog.StringList(
                    BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception", new object[] { ipaddress, macaddress, evstat.GetStatus() }),
                    e.Message), false);
                    // A failed request also stops the file-list registration before GenericErr is
                    // returned, so the server side is not left mid-registration.
                    uploadInfo.dataInfo.StopRegisterFileList(new NETWORK.Base.UploadUpdateArgsOfContentsListForServer());
                    return NETWORK.ErrorID.ULErrorID.GenericErr;
                }

            }

            /// <summary>
            /// Checks the size of the local copy of the current file against the size the
            /// descriptor expects. It then registers the file with that size and the check result.
            /// </summary>
            private NETWORK.ErrorID.ULErrorID RegisterContentsFile()
            {
                try
                {
                    if (uploadInfo == null)
                    {
                        return NETWORK.ErrorID.ULErrorID.Sucess;
                    }

                    if (uploadInfo.IsFinishUpload())
                    {
                        return NETWORK.ErrorID.ULErrorID.Sucess;
                    }


                    NETWORK.ErrorID.ULErrorID result = NETWORK.ErrorID.ULErrorID.Sucess;

                    long size = 0;
                    // The local path is the opt value, used as a directory, joined with the file
                    // name of GetFile. A missing file leaves size at 0.
                    string name = System.IO.Path.GetFileName(uploadInfo.dataInfo.GetFile());
                    //#3039:過去コード不正確のため修正
                    if (System.IO.File.Exists(System.IO.Path.Combine((string)uploadInfo.dataInfo.opt, name)))
                    {
                        System.IO.FileInfo file = new System.IO.FileInfo(System.IO.Path.Combine((string)uploadInfo.dataInfo.opt, name));
                        size = file.Length;
                    }
                    // For example, if 1024 bytes are expected but the file is missing, size stays
                    // 0 and uploadConfirm becomes GenericErr.
                    NETWORK.ErrorID.ULErrorID uploadConfirm = (NETWORK.ErrorID.ULErrorID)(size == uploadInfo.dataInfo.GetSize() ? NETWORK.ErrorID.ULErrorID.Sucess : NETWORK.ErrorID.ULErrorID.GenericErr);
                    //#3039:過去コード不正確のため修正　///




                    result = uploadInfo.dataInfo.RegisterFile(new NETWORK.Base.UploadUpdateArgsOfContentsListForServer()
                    //#3039:過去コード不正確のため修正
                    , size, uploadConfirm); //#3039:過去コード不正確のため修正　///
                    // RegisterFile has already been called with the failing confirm code. The
                    // throw then routes to the catch, which logs the path with the expected and
                    // actual sizes, for instance ":1024:0", stops registration and returns
                    // GenericErr.
                    if (!NETWORK.ErrorID.ULErrorUtl.IsSuccess(uploadConfirm))
                    {
                        throw new Exception("Not match file size.[" + System.IO.Path.Combine((string)uploadInfo.dataInfo.opt, name) + ":" + uploadInfo.dataInfo.GetSize().ToString() + ":" + size.ToString() + "]");
                    }

                    return result;

                }
                catch (System.Exception e)
                {
                    BesOutputLog.OutputUploadEventLog(
                    BesOutputLog.StringList(
                    BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception", new object[] { ipaddress, macaddress, evstat.GetStatus() }),
                    e.Message), false);
                    uploadInfo.dataInfo.StopRegisterFileList(new NETWORK.Base.UploadUpdateArgsOfContentsListForServer());
                    return NETWORK.ErrorID.ULErrorID.GenericErr;
                }

            }

            /// <summary>
            /// Finishes the contents list through CompleteProc, but only when bmFirstRead is false.
            /// Otherwise it returns Sucess without calling it.
            /// </summary>
            private NETWORK.ErrorID.ULErrorID CompleteContentsList()
            {
                try
                {
                    if (uploadInfo == null)
                    {
                        return NETWORK.ErrorID.ULErrorID.Sucess;
                    }

                    if (uploadInfo.IsFinishUpload())
                    {
                        return NETWORK.ErrorID.ULErrorID.Sucess;
                    }

                    NETWORK.ErrorID.ULErrorID result = NETWORK.ErrorID.ULErrorID.Sucess;

                    if (!uploadInfo.dataInfo.bmFirstRead)
                    {
                        result = uploadInfo.dataInfo.CompleteProc(new NETWORK.Base.UploadUpdateArgsOfContentsListForServer());
                    }

                    return result;

                }
                catch (System.Exception e)
                {
                    // Unlike the request and register helpers, a failure here only logs and does
                    // not call StopRegisterFileList.
                    BesOutputLog.OutputUploadEventLog(
                    BesOutputLog.StringList(
                    BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception", new object[] { ipaddress, macaddress, evstat.GetStatus() }),
                    e.Message), false);
                    return NETWORK.ErrorID.ULErrorID.GenericErr;
                }

            }

            /// <summary>
            /// Ends the file-list registration explicitly. The same null and finished checks as the
            /// other helpers turn it into a no-op once the upload has a result.
            /// </summary>
            private NETWORK.ErrorID.ULErrorID StopContentsList()
            {
                try
                {
                    if (uploadInfo == null)
                    {
                        return NETWORK.ErrorID.ULErrorID.Sucess;
                    }

                    if (uploadInfo.IsFinishUpload())
                    {
                        return NETWORK.ErrorID.ULErrorID.Sucess;
                    }

                    return uploadInfo.dataInfo.StopRegisterFileList(new NETWORK.Base.UploadUpdateArgsOfContentsListForServer());

                }
                catch (System.Exception e)
                {
                    BesOutputLog.OutputUploadEventLog(
                    BesOutputLog.StringList(
                    BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception", new object[] { ipaddress, macaddress, evstat.GetStatus() }),
                    e.Message), false);
                    return NETWORK.ErrorID.ULErrorID.GenericErr;
                }

            }
            #endregion



            #region DownloadBookmark to send skeleton by fast
            /// <summary>
            /// Picks the bookmark lookup that matches the control type. A VpuControlWrapper gets
            /// its own overload along with this process's ipaddress, and any other IVpuControl goes
            /// through EventUtility. sizelist may be replaced through the ref parameter, and
            /// newFiles is always assigned by the chosen call.
            /// </summary>
            private FESDK.ResultCode getLastBookmark(FESDK.StreamFiles uploadFiles, FESDK.IVpuControl vpuControl, ref long[] sizelist, out FESDK.StreamFiles newFiles)
            {
                if (vpuControl is Communication.VpuControlWrapper)
                {
                    return ((Communication.VpuControlWrapper)vpuControl).GetLastBookmark(uploadFiles, vpuControl, ref sizelist, out newFiles, ipaddress);
                }
                else
                {
                    return FESDK.EventUtility.GetLastBookmark(uploadFiles, vpuControl, ref sizelist, out newFiles);
                }
            }
            #endregion

            #region
            /// <summary>
            /// A form that is minimized and kept off the taskbar; it serves only to run the
            /// upload/update work from its Load event.
            /// </summary>
            private class BESUploadUpdateForm : Form
            {
                System.ComponentModel.IContainer components;
                VPUUploadUpdateProcess parentObj = null;
                private FESDK.VpuType version;

                /// <summary>
                /// Disposes the component container only when called from Dispose rather than from
                /// a finalizer, then lets the base form release its own resources.
                /// </summary>
                protected override void Dispose(bool disposing)
                {
                    if (disposing && (components != null))
                    {
                        components.Dispose();
                    }
                    base.Dispose(disposing);
                }

                /// <summary>
                /// With this constructor parentObj stays null, so the Load handler does nothing and
                /// the form is not closed by it.
                /// </summary>
                public BESUploadUpdateForm()
                {
                    InitializeComponent();
                }

                public BESUploadUpdateForm(VPUUploadUpdateProcess prnt, FESDK.VpuType ver)
                {
                    InitializeComponent();
                    parentObj = prnt;

                    version = ver;

                }

                private void InitializeComponent()
                {
                    this.SuspendLayout();
                    // 
                    // BESUploadUpdateForm
                    // 
                    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
                    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                    this.ClientSize = new System.Drawing.Size(284, 262);
                    this.Name = "BESUploadUpdateForm";
                    this.ShowInTaskbar = false;
                    this.Text = "BESUploadUpdateForm";
                    this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
                    this.Load += new System.EventHandler(this.BESUploadUpdateForm_Load);
                    this.ResumeLayout(false);

                }

                /// <summary>
                /// Runs UploadUpdateThread synchronously on the form's own thread and then closes
                /// the form. When this is the form passed to Application.Run, closing it ends that
                /// message loop.
                /// </summary>
                void BESUploadUpdateForm_Load(object sender, EventArgs e)
                {
                    if (parentObj != null)
                    {
                        try
                        {
                            parentObj.UploadUpdateThread(version);
                        }
                        catch (System.Exception ex)
                        {

                            if (ex is System.Threading.ThreadAbortException)
                            {
                                // ResetAbort cancels a pending abort on this thread, so execution
                                // continues to the log and Close instead of unwinding out of the
                                // handler.
                                System.Threading.Thread.ResetAbort();
                            }

                            LogForUpdateRecorder.OutputEventLog(0, string.Format("BESUploadUpdateForm_Load failed: {0}", ex.Message), false);
                        }
                        Close();
                    }
                }
            }
            #endregion
        }
        #endregion

        #region FEObject
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-constants")]
        private partial class FEObject : IDisposable
        {
            private const string officerSeparate = ",";

            /// <summary>
            /// Returns ctrl without taking objLock, unlike the two hardware properties below. The
            /// value is null before the control thread creates it and after that thread disposes
            /// it.
            /// </summary>
            public Communication.VpuControlWrapper VPUControl
            {
                get { return ctrl; }
            }

            public NETWORK.Base.HardwareInfo HardwareInformation
            {
                get
                {
                    lock (objLock)
                    {
                        return hdInfo;
                    }
                }
            }

            public NETWORK.Base.HardwareStatusInfo HardwareStatusInformation
            {
                get
                {
                    lock (objLock)
                    {
                        return hdStatusInfo;
                    }
                }
            }

            /// <summary>
            /// Starts as a "VPU" HardwareInfo with a null second argument; the MAC address written
            /// into the logs is read from it.
            /// </summary>
            protected NETWORK.Base.HardwareInfo hdInfo = new NETWORK.Base.HardwareInfo("VPU", null);
            protected object objLock = new object();

            protected string ipaddress;
            protected Communication.VpuControlWrapper ctrl = null;
            protected System.Threading.Thread th = null;


            protected NETWORK.Base.HardwareStatusInfo hdStatusInfo;
            protected System.Threading.ManualResetEvent waitInit = null;
            protected System.Threading.ManualResetEvent waitEnd = null;
            /// <summary>
            /// The time, in milliseconds, that Exit waits for the control thread: 300000 ms, that
            /// is five minutes.
            /// </summary>
            protected const int waitFinish = 300000;
            protected FESDK.NotifyDelegate notifyHandler = null;
            protected object handleDownload = null;
            protected System.Threading.ManualResetEvent downloadNotify = null;
            protected System.Threading.ManualResetEvent downloadReply = null;
            /// <summary>
            /// The request object shared with the download thread. The caller fills it in, sets
            /// downloadNotify and waits on downloadReply for the result stored through SetResult.
            /// </summary>
            protected ImportParam param = null;
            protected System.Threading.Thread thDownload = null;

            /// <summary>
            /// Set by ControlThread once the control object exists, and cleared by Exit. The
            /// download thread keeps looping only while it is true, and Init refuses to start again
            /// while it is true.
            /// </summary>
            protected bool active = false;

            public FEObject(string ipaddress, FESDK.NotifyDelegate callback)
            {
                this.ipaddress = ipaddress;
                this.notifyHandler = callback;
            }

            /// <summary>
            /// Dispose is just Exit plus logging; Exit already catches its own exceptions, so this
            /// outer catch seldom fires.
            /// </summary>
            public void Dispose()
            {
                try
                {
                    Exit();
                }
                catch (System.Exception e)
                {
                    LogForUpdateRecorder.OutputEventLog(0,
                    BesOutputLog.StringList(
                    "<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception2",
                    "Error dispose[" + e.Message + "]."), false);
                }
            }

            /// <summary>
            /// Starts the control thread and blocks on waitInit until it signals, then starts the
            /// download thread. Calling it while active returns ErrorGenericBusy. If the control
            /// object could not be made, the throw below sends control to the catch, which logs,
            /// runs Exit and returns ErrorGenericElse.
            /// </summary>
            public BesErrorID Init(FESDK.VpuType vpuVersion)
            {
                try
                {
                    if (active == true)
                    {
                        return BesErrorID.ErrorGenericBusy;
                    }
                    // New events are created on every call, so each Init call starts from
                    // unsignalled handshake events.
                    this.waitInit = new System.Threading.ManualResetEvent(false);
                    this.waitEnd = new System.Threading.ManualResetEvent(false);
                    this.downloadNotify = new System.Threading.ManualResetEvent(false);
                    this.downloadReply = new System.Threading.ManualResetEvent(false);

                    this.th = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(ControlRun));
                    this.th.Name = "Control Thread (FEObject)";
                    this.th.IsBackground = true;
                    // The control thread is set to STA so it can host the Windows Forms message
                    // loop that non-VPU_40 versions use in ControlRun.
                    this.th.SetApartmentState(System.Threading.ApartmentState.STA);
                    this.th.Start(vpuVersion);
                    waitInit.WaitOne();

                    // active is only set to true after the control object is created and its
                    // callback registered. A false value here therefore means creation failed,
                    // even though waitInit was signalled.
                    if (active == false)
                    {
                        throw new Exception("Cannot initialize FE object.");
                    }

                    this.thDownload = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(DownloadRun));
                    this.thDownload.Name = "Download Control Thread (FEObject)";
                    this.thDownload.IsBackground = true;
                    this.thDownload.Start(vpuVersion);
                    waitInit.WaitOne();

                    return BesErrorID.ErrorSuccess;
                }
                catch (System.Exception e)
                {
                    LogForUpdateRecorder.OutputEventLog(0,
                    BesOutputLog.StringList(
                    "<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception2",
                    "Cannot finish[" + e.Message + "]."), false);
                    Exit();
                    return BesErrorID.ErrorGenericElse;
                }
            }

            /// <summary>
            /// VPU_40 runs ControlThread directly on this thread. Every other version runs a
            /// BESInitControlForm under its own message loop instead.
            /// </summary>
            private void ControlRun(Object vpuVersion)
            {
                FESDK.VpuType version = (FESDK.VpuType)vpuVersion;
                if (version == FESDK.VpuType.VPU_40)
                {
                    try
                    {
                        ControlThread(version);
                    }
                    catch (System.Exception)
                    {
                        // Signals waitInit if ControlThread throws, so Init is never left blocked.
                        if (this.waitInit != null)
                        {
                            this.waitInit.Set();
                        }
                    }
                }
                else
                {
                    using (BESInitControlForm form = new BESInitControlForm(this, version))
                    {
                        Application.Run(form);
                        form.Dispose();
                    }
                }
            }

            /// <summary>
            /// Chooses the loop the same way as ControlRun: VPU_40 calls DownloadThread directly,
            /// and other versions run a BESInitDownloadForm under Application.Run.
            /// </summary>
            private void DownloadRun(Object vpuVersion)
            {
                FESDK.VpuType version = (FESDK.VpuType)vpuVersion;
                if (version == FESDK.VpuType.VPU_40)
                {
                    try
                    {
                        DownloadThread(version);
                    }
                    catch (System.Exception)
                    {
                        if (this.waitInit != null)
                        {
                            this.waitInit.Set();
                        }
                    }
                }
                else
                {
                    using (BESInitDownloadForm form = new BESInitDownloadForm(this, version))
                    {
                        Application.Run(form);
                        form.Dispose();
                    }
                }
            }

            /// <summary>
            /// Only API_FAIL and API_CONNECT_LAN count as HTTP errors; every other code, Success
            /// included, returns false.
            /// </summary>
            public static bool IsHttpError(FESDK.ResultCode err)
            {
                if (FESDK.ResultCode.API_FAIL == err) return true;
                if (FESDK.ResultCode.API_CONNECT_LAN == err) return true;

                return false;
            }

            /// <summary>
            /// Only FileUploadCapacity counts as a full disk.
            /// </summary>
            public static bool IsHDDFullError(FESDK.ResultCode err)
            {
                if (FESDK.ResultCode.FileUploadCapacity == err) return true;

                return false;
            }

            /// <summary>
            /// Any code other than Success is an error, so IsHttpError and IsHDDFullError pick out
            /// subsets of it.
            /// </summary>
            public static bool IsError(FESDK.ResultCode err)
            {
                return FESDK.ResultCode.Success != err;
            }

            /// <summary>
            /// Shuts down in order: clear active so the download loop ends, wait for the download
            /// thread, signal waitEnd and wait up to waitFinish for the control thread, then close
            /// all four events. Closing the events last keeps them valid while both threads can
            /// still touch them.
            /// </summary>
            protected void Exit()
            {
                try
                {
                    // Clearing active first is what stops DownloadThread's while loop. The loop
                    // checks it about every 110 ms or after each message pump.
                    active = false;
                    if (this.thDownload != null)
                    {
                        if (this.thDownload.IsAlive == true)
                        {
                            // There is no timeout here; Exit waits for as long as the download
                            // thread runs.
                            while (this.thDownload.IsAlive)
                            {
                                System.Threading.Thread.Sleep(100);
                            }
                            this.thDownload.Join();
                        }
                    }

                    this.thDownload = null;


                    if (this.th != null)
                    {
                        if (this.th.IsAlive == true)
                        {
                            // Change signal.
                            this.waitEnd.Set();
                            // The control thread is polled every 100 ms. For example, it is given
                            // up on once 300000 ms have passed, checked after each sleep.
                            DateTime start = DateTime.Now;
                            TimeSpan finish = new TimeSpan(0, 0, 0, 0, waitFinish);
                            while (this.th.IsAlive)
                            {
                                System.Threading.Thread.Sleep(100);
                                if (finish <= (DateTime.Now - start))
                                {
                                    break;
                                }
                            }

                            if (this.th.IsAlive == true)
                            {
                                LogForUpdateRecorder.OutputEventLog(0,
                                BesOutputLog.StringList(
                                "<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception2",
                                "Cannot finish thread."), false);
                                // Aborting is the last resort once the control thread has not
                                // ended within waitFinish; the failure is logged first.
                                this.th.Abort();
                            }
                        }
                    }

                    this.th = null;

                    if (this.waitInit != null)
                    {
                        this.waitInit.Close();
                        this.waitInit = null;
                    }

                    if (this.waitEnd != null)
                    {
                        this.waitEnd.Close();
                        this.waitEnd = null;
                    }

                    if (this.downloadNotify != null)
                    {
                        this.downloadNotify.Close();
                        this.downloadNotify = null;
                    }

                    if (this.downloadReply != null)
                    {
                        this.downloadReply.Close();
                        this.downloadReply = null;
                    }
                }
                catch (System.Exception e)
                {
                    LogForUpdateRecorder.OutputEventLog(0,
                    BesOutputLog.StringList(
                    "<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception2",
                    "Cannot finish[" + e.Message + "]."), false);
                }
            }

            /// <summary>
            /// Creates the VpuControlWrapper and registers notifyHandler on it, sets active, and
            /// signals waitInit. It then keeps this thread alive until waitEnd is set, and disposes
            /// the control object on the way out.
            /// </summary>
            protected void ControlThread(Object param)
            {
                FESDK.VpuType version = (FESDK.VpuType)param;

                try
                {
                    // VPU_40 and later use the IoT authentication info and evversion. Older
                    // versions use evversionVer20 with no authentication argument. Both pass this
                    // object's system name, the IP address, connectport and -99.
                    if (version >= FESDK.VpuType.VPU_40)
                    {
                        Authentication.IoTAuthInfoCFG iotInfo = GetNetworkConnectAuthInfoVPU();
                        this.ctrl = Communication.VpuControlWrapper.Create(iotInfo, evversion, this.GetSystemName(), this.ipaddress, connectport, -99, version, true);
                    }
                    else
                    {
                        this.ctrl = Communication.VpuControlWrapper.Create(evversionVer20, this.GetSystemName(), this.ipaddress, connectport, -99, version);
                    }

                    this.ctrl.RegisterCallback(notifyHandler);
                    active = true;

                }
                catch (System.Exception e)
                {
                    LogForUpdateRecorder.OutputEventLog(0,
                     BesOutputLog.StringList(
                     BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CannotCreateObject", new object[] { this.ipaddress, this.HardwareInformation.macaddress }),
                     e.Message), false);

                    // A control object that was partly set up before the failure is disposed here,
                    // so ctrl is null whenever active is false.
                    if (this.ctrl != null)
                    {
                        this.ctrl.Dispose();
                        this.ctrl = null;
                    }
                    return;
                }
                finally
                {
                    try
                    {
                        // This finally runs on both the success path and the early return from the
                        // catch, so Init always wakes up. It then checks active to tell the two
                        // cases apart.
                        waitInit.Set();
                    }
                    catch (System.Exception e)
                    {
                        LogForUpdateRecorder.OutputEventLog(0, string.Format("ControlThread fainally failed: {0}", e.Message), false);
                    }
                }
                try
                {
                    // Response the HTTP event notify.
                    while (true)
                    {
                        // A null waitEnd, which Exit sets after closing it, ends the loop as well,
                        // so the thread cannot spin forever on a missing event.
                        if ((this.waitEnd == null) || (this.waitEnd.WaitOne(100, false) == true))
                        {
                            break;
                        }

                        // VPU_40 and later just sleep. Older versions pump window messages on this
                        // STA thread between polls.
                        if (version >= FESDK.VpuType.VPU_40)
                        {
                            System.Threading.Thread.Sleep(10);
                        }
                        else
                        {
                            Application.DoEvents();
                        }
                    }
                }
                catch (System.Exception e)
                {
                    LogForUpdateRecorder.OutputEventLog(0,
                    BesOutputLog.StringList(
                    "<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception2",
                    "Error the module for controling VPU[" + e.Message + "]."), false);
                    return;
                }
                finally
                {
                    // Runs whether the loop ended normally or by an exception. The control object
                    // is disposed between start and finish log entries, and ctrl is nulled even if
                    // Dispose throws.
                    if (this.ctrl != null)
                    {
                        try
                        {
                            LogForUpdateRecorder.OutputEventLog(2,
                            BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.TerminateVPUCtrlStart", new object[] { this.ipaddress, this.hdInfo.macaddress }), true);
                            this.ctrl.Dispose();
                            LogForUpdateRecorder.OutputEventLog(2,
                            BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.TerminateVPUCtrlFinish", new object[] { this.ipaddress, this.hdInfo.macaddress }), true);
                        }
                        catch (System.Exception e)
                        {
                            LogForUpdateRecorder.OutputEventLog(0,
                            BesOutputLog.StringList(
                            "<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception2",
                            "Cannot dispose process[" + e.Message + "]."), false);
                        }
                        this.ctrl = null;
                    }
                }
            }

            /// <summary>
            /// Serves one request at a time. When downloadNotify fires, it resets the event, runs
            /// StartDownloading or StopDownloading according to param.start, stores the result in
            /// param and sets downloadReply.
            /// </summary>
            protected void DownloadThread(Object param)
            {
                FESDK.VpuType version = (FESDK.VpuType)param;

                try
                {
                    while (active)
                    {
                        // Wait for event.
                        if (this.downloadNotify.WaitOne(100, false) == true)
                        {
                            // The reset comes before the work so that a later notify is not lost.
                            // The event is manual-reset and would otherwise stay signalled and
                            // repeat the request.
                            this.downloadNotify.Reset();

                            if (this.param.start == true)
                            {
                                this.param.SetResult(StartDownloading());
                            }
                            else
                            {
                                this.param.SetResult(StopDownloading());
                            }

                            this.downloadReply.Set();
                        }

                        // Between polls it yields the same way as ControlThread: it sleeps on
                        // VPU_40 and later and pumps messages on older versions.
                        if (version >= FESDK.VpuType.VPU_40)
                        {
                            System.Threading.Thread.Sleep(10);
                        }
                        else
                        {
                            Application.DoEvents();
                        }
                    }
                }
                catch (System.Exception e)
                {
                    // An exception ends the download thread for good. Requests sent after that get
                    // no reply on downloadReply.
                    LogForUpdateRecorder.OutputEventLog(0,
                    BesOutputLog.StringList(
                    "<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception2",
                    "Error the module for controling VPU[" + e.Message + "]."), false);
                    return;
                }
            }
        }
        #endregion
    }
}
