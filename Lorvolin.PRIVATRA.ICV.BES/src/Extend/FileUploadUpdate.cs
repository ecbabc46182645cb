/*
 * Runs the client side of an upload/update exchange: it finds or is given a remote peer, opens a
 * TCP link to it, and answers that peer's requests with files, lists and results obtained from a
 * caller handler. Init creates a UDP receiver and stores which items may be uploaded. Start waits
 * for a broadcast and connects to its sender, while ManualStart connects to a given address. Once
 * connected, ReceiveData dispatches each pack by its ID, replies through SendData, SendFile or
 * SendStreamFile, and advances the progress that Progress reads; objLock guards the link and
 * progress state shared with Stop.
 */
namespace Lorvolin.PRIVATRA.ICV.BES.Extend {
    using System;
    using System.IO;
    using System.Windows.Forms;
    using Lorvolin.PRIVATRA.ICV.BES.Local;
    using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
    using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;

    /// <summary>
    /// Init, Start, ManualStart and Stop each call ThrowDisposeExcept before doing anything else.
    /// </summary>
    internal class FileUploadUpdate : BesDisposable, IFileUploadUpdate {
        /// <summary>
        /// TCP link to the remote peer; it stays null while unconnected, and every connect path
        /// first checks for null, so at most one link is open at a time.
        /// </summary>
        private ITcpCom com = null;
        /// <summary>
        /// UDP receiver for discovery broadcasts; it is set by Init and cleared by Stop or by a
        /// successful broadcast connect, and Init refuses a second call while it is set.
        /// </summary>
        private IUdpCom bc = null;
        /// <summary>
        /// UDP port given to Init; Start and ManualStart reuse it when they have to run Init again.
        /// </summary>
        private int port = 0;
        private UploadUpdateInfo setInfo = null;
        private FileUploadUpdateHandler UpHandler = null;
        private UploadUpdateProgress progress = null;
        /// <summary>
        /// ID of the last pack handled without error; a change of ID resets the stream state in
        /// ReceiveData and lets SetProgressInfo move to a new stage.
        /// </summary>
        private UploadUpdateID lastID = 0;
        /// <summary>
        /// Stream source returned by the handler for contents files; while non-null, contents file
        /// requests go through SendStreamFile instead of SendFile.
        /// </summary>
        private SendStreamDataHandler SendHandler = null;
        /// <summary>
        /// Next byte position in sendfile handed to SendHandler; each chunk moves it forward.
        /// </summary>
        private long sendpos = 0;
        /// <summary>
        /// Hidden control whose thread receives every UDP and TCP callback through Invoke.
        /// </summary>
        private Control dummyControl = null;
        /// <summary>
        /// The handlers are kept in fields so that the same delegate instance is registered with
        /// the com objects and re-invoked through dummyControl.
        /// </summary>
        private ReceiveDataHandler udpReceiveDataHanderWrapper = null;
        private ReceiveDataHandler tcpReceiveDataHanderWrapper = null;

        public UploadUpdateInfo SetInfo {
            get {
                return this.setInfo;
            }
        }
        public int Progress {
            get {
                return CalcProgress();
            }
        }

        /// <summary>
        /// Path chosen by the handler for the next incoming file; ReceiveData renames the received
        /// file to it.
        /// </summary>
        private string dwnFile = string.Empty;
        /// <summary>
        /// Count of contents-list requests that still go to the handler; it starts at 1, is set to
        /// the reported total, and drops by one per request.
        /// </summary>
        private int repeatNum = 1;
        private string sendfile = string.Empty;
        /// <summary>
        /// File list last offered to the peer; SendFile and SendStreamFile refuse any file not in
        /// it.
        /// </summary>
        private string[] offeredFiles = null;
        /// <summary>
        /// Serializes Stop, CalcProgress and the progress setters, so progress is never read from a
        /// com that is half closed.
        /// </summary>
        private object objLock = new object();

        public FileUploadUpdate() {
            this.udpReceiveDataHanderWrapper = BroadCastHandler;
            this.tcpReceiveDataHanderWrapper = ReceiveData;

            this.dummyControl = new Control();
            // Creating the handle here binds the control to the constructing thread; without a
            // handle InvokeRequired returns false and callbacks would run on network threads.
            this.dummyControl.CreateControl(); // Create control explicitly.
        }

        public NTErrorID Init(int port, UploadUpdateInfo info) {
            ThrowDisposeExcept();
            if(this.bc != null) {
                return NTErrorID.ERROR_NETWORK_DOUBLE_INSTRUCTION;
            }

            // At least one of the six upload flags must be set, otherwise nothing can be uploaded
            // and Init fails without creating the receiver.
            if(!(info.upVPUFirm || info.upVPUSetting || info.upFE || info.upLog || info.upUserList || info.upFile)) {
                return NTErrorID.ERROR_NETWORK_NO_UP_OBJ;
            }

            try {
                this.port = port;

                if(this.bc == null) {
                    this.bc = CreateNetworkInstance.CreateUdpCom();
                }

                this.setInfo = info;
            } catch(Exception e) {
                BesOutputLog.OutputError(e.Message);
                return NTErrorID.ERROR_NETWORK_SOCKET;
            }

            return NTErrorID.ERROR_NETWORK_NON;
        }

        public NTErrorID Start(FileUploadUpdateHandler handler) {
            ThrowDisposeExcept();
            if(handler == null) {
                BesOutputLog.OutputError("Invalid param");
                return NTErrorID.ERROR_NETWORK_INVALID_PARAM;
            }

            // After a Stop the receiver is gone, so Start recreates it with the port and info
            // stored by the earlier Init; calling Start before any Init gives no stored info to
            // use.
            if(this.bc == null && !NTErrorUtl.IsSuccess(Init(this.port, this.setInfo))) {
                BesOutputLog.OutputError("Invalid param");
                return NTErrorID.ERROR_NETWORK_INVALID_PARAM;
            }

            this.UpHandler = handler;
            // Each run gets fresh progress, and lastID is set to Nothing so that the first pack
            // resets the per-request state.
            this.progress = new UploadUpdateProgress(this.setInfo);
            this.lastID = UploadUpdateID.Nothing;

            try {
                if(!NTErrorUtl.IsSuccess(bc.StartReceive(port, this.udpReceiveDataHanderWrapper))) {
                    throw new System.Exception("Cant start udp receive");
                }
            } catch(System.Exception e) {
                // Stop closes the UDP receiver here, so a later Init is not rejected as a double
                // instruction.
                Stop();

                BesOutputLog.OutputError(e.Message);
                return NTErrorID.ERROR_NETWORK_INVALID_RECEIVE_START;
            }

            return NTErrorID.ERROR_NETWORK_NON;
        }

        public NTErrorID ManualStart(string address, int port, FileUploadUpdateHandler handler) {
            ThrowDisposeExcept();
            // Stop clears both links first, so the Init below is not rejected and com is null when
            // the connect branch checks it.
            Stop();

            if(handler == null) {
                BesOutputLog.OutputError("Invalid param");
                return NTErrorID.ERROR_NETWORK_INVALID_PARAM;
            }

            // Init also recreates the UDP receiver from the stored port, although nothing here
            // starts receiving on it.
            if(!NTErrorUtl.IsSuccess(Init(this.port, this.setInfo))) {
                BesOutputLog.OutputError("Invalid param");
                return NTErrorID.ERROR_NETWORK_INVALID_PARAM;
            }

            this.UpHandler = handler;
            this.progress = new UploadUpdateProgress(this.setInfo);
            this.lastID = UploadUpdateID.Nothing;

            FileUploadUpdateArgs e = null;
            if(this.com == null) {
                try {
                    // Unlike Start, the TCP port comes from this call's argument, not from the
                    // stored UDP port.
                    com = CreateNetworkInstance.CreateTcpCom(address, port);
                    if(!NTErrorUtl.IsSuccess(this.com.Connect())
                    || !NTErrorUtl.IsSuccess(this.com.StartReceive(this.tcpReceiveDataHanderWrapper))) {
                        throw new System.Exception("Connect error");
                    }

                    e = new FileUploadUpdateArgs(UploadUpdateNotify.StartForClient);
                    // The handler is told the session is open only after both Connect and
                    // StartReceive succeed.
                    UpHandler(this, ref e);
                } catch(System.Exception ex) {
                    Stop();

                    e = new UploadUpdateResult(ULErrorID.E_NETWORK_COM_TO_REMOTE_FAIL);
                    UpHandler(this, ref e);

                    BesOutputLog.OutputError(ex.Message);
                }
            }

            // A failed connect reaches the caller only through the handler as
            // E_NETWORK_COM_TO_REMOTE_FAIL; the return value is ERROR_NETWORK_NON either way.
            return NTErrorID.ERROR_NETWORK_NON; 
        }

        public void Stop() {
            ThrowDisposeExcept();
            lock(this.objLock) {
                // Both links are closed, disposed and set to null under the lock, so CalcProgress
                // sees either a usable com or null.
                if(this.com != null) {
                    this.com.Close();
                    this.com.Dispose();
                    this.com = null;
                }

                if(this.bc != null) {
                    this.bc.Close();
                    this.bc.Dispose();
                    this.bc = null;
                }
            }
        }

        protected void BroadCastHandler(object sender, ReceiveNetEventArgs e) {
            if(this.dummyControl.InvokeRequired) {
                // Invoke runs this same method again on dummyControl's thread and blocks the
                // network thread until it finishes.
                this.dummyControl.Invoke(this.udpReceiveDataHanderWrapper, new object[] { sender, e });
                return;
            }

            FileUploadUpdateArgs args = null;
            // A null event is treated as a lost link: everything is stopped and the handler gets a
            // connection failure, if a handler was set.
            if(e == null) {
                Stop();

                if(this.UpHandler != null) {
                    args = new UploadUpdateResult(ULErrorID.E_NETWORK_COM_TO_REMOTE_FAIL);
                    this.UpHandler(this, ref args);
                }
                return;
            }

            if(!ArgsChecker.ArgsCheck(e, "Lorvolin.PRIVATRA.ICV.NETWORK.Base.BroadCastInfo")) {
                BesOutputLog.OutputError("Invalid send object");
                return;
            }

            NETWORK.Base.BroadCastInfo obj = (NETWORK.Base.BroadCastInfo)e.DataPack.DataObject;

            // Only the first usable broadcast connects; later broadcasts arrive while com is set
            // and are ignored.
            if(this.com == null) {
                try {
                    this.com = CreateNetworkInstance.CreateTcpCom(e.Remote.Address.ToString(), obj.port);
                    if(!NTErrorUtl.IsSuccess(this.com.Connect())
                    || !NTErrorUtl.IsSuccess(this.com.StartReceive(this.tcpReceiveDataHanderWrapper))) {
                        throw new System.Exception("Connect error");
                    }

                    // 取得済みの情報のクローズ
                    if(this.bc != null) {
                        // After this, Start has to rebuild the receiver through its bc == null
                        // path before a new discovery can happen.
                        this.bc.Close();
                        this.bc.Dispose();
                        this.bc = null;
                    }

                    args = new FileUploadUpdateArgs(UploadUpdateNotify.StartForClient);
                    UpHandler(this, ref args);
                } catch(System.Exception ex) {
                    Stop();

                    args = new UploadUpdateResult(ULErrorID.E_NETWORK_COM_TO_REMOTE_FAIL);
                    UpHandler(this, ref args);

                    BesOutputLog.OutputError(ex.Message);
                }
            }
        }

        protected void ReceiveData(object sender, ReceiveNetEventArgs e) {
            if(this.dummyControl.InvokeRequired) {
                this.dummyControl.Invoke(this.tcpReceiveDataHanderWrapper, new object[] { sender, e });
                return;
            }

            // A null event stops both links and sends the handler a plain FileUploadUpdateArgs,
            // not an UploadUpdateResult.
            if(e == null) {
                Stop();

                if(this.UpHandler != null) {
                    FileUploadUpdateArgs _args = new FileUploadUpdateArgs();
                    this.UpHandler(this, ref _args);
                }
                return;
            }

            if(ArgsChecker.ArgsCheck(e, "Lorvolin.PRIVATRA.ICV.NETWORK.Base.ReceiveNetEventArgs")) {
                if(!e.Success) {
                    // A failed transfer leaves a partial file at FilePath, which is deleted before
                    // both links are stopped.
                    File.Delete(e.FilePath);

                    Stop();

                    if(this.UpHandler != null) {
                        FileUploadUpdateArgs _args = new UploadUpdateResult(ULErrorID.E_NETWORK_COM_TO_REMOTE_FAIL);
                        this.UpHandler(this, ref _args);
                    }
                    return;
                }
            }

            // Only these pack types are processed; any other type is logged and dropped without a
            // reply.
            if(!ArgsChecker.ArgsCheck(e, "Lorvolin.PRIVATRA.ICV.NETWORK.Base.UploadPackOfExeProcess")
            && !ArgsChecker.ArgsCheck(e, "Lorvolin.PRIVATRA.ICV.NETWORK.Base.UploadPackOfFieldName")
            && !ArgsChecker.ArgsCheck(e, "Lorvolin.PRIVATRA.ICV.NETWORK.Base.UploadPackOfContentsList")
            && !ArgsChecker.ArgsCheck(e, "Lorvolin.PRIVATRA.ICV.NETWORK.Base.UploadPackOfLogList")
            && !ArgsChecker.ArgsCheck(e, "Lorvolin.PRIVATRA.ICV.NETWORK.Base.UploadPackOfUserList")
            && !ArgsChecker.ArgsCheck(e, "Lorvolin.PRIVATRA.ICV.NETWORK.Base.UploadPackOfVPUFirmware")
            && !ArgsChecker.ArgsCheck(e, "Lorvolin.PRIVATRA.ICV.NETWORK.Base.UploadPackOfVPUConfig")
            && !ArgsChecker.ArgsCheck(e, "Lorvolin.PRIVATRA.ICV.NETWORK.Base.UploadPackOfFEApp")
            && !ArgsChecker.ArgsCheck(e, "Lorvolin.PRIVATRA.ICV.NETWORK.Base.UploadPackOfTrashList")
            && !ArgsChecker.ArgsCheck(e, "Lorvolin.PRIVATRA.ICV.NETWORK.Base.UploadPackOfResult")) {
                BesOutputLog.OutputError("Invalid send object");
                return;
            }

            // A non-empty FilePath means this event delivered a file, not a command pack.
            string recFile = e.FilePath;
            try {
                if(e.DataPack != null && e.DataPack.DataObject != null) {
                    // The do/while(false) block lets the file branch break out early and skip the
                    // lastID update at its end.
                    do {
                        if(!string.IsNullOrEmpty(recFile)) {
                            // The received file gets the handler's chosen name, and the ACK reuses
                            // the incoming pack ID with a firmware-type pack carrying
                            // CONTENTS_EXIT.
                            RenameFile(recFile, this.dwnFile);
                            SendData((UploadUpdateID)e.DataPack.PackID, new UploadPackOfVPUFirmware(ULErrorID.CONTENTS_EXIT), false);
                            break;
                        }

                        // A new request type drops any stream source, file and position left from
                        // the previous type and resets repeatNum to 1.
                        if(this.lastID != (UploadUpdateID)e.DataPack.PackID) {
                            this.SendHandler = null;
                            this.repeatNum = 1;
                            this.sendfile = string.Empty;
                            this.sendpos = 0;
                        }
                        
                        FileUploadUpdateArgs args = null;
                        // FieldName packs only advance progress and get no reply.
                        if((int)UploadUpdateID.FieldName == e.DataPack.PackID) {
                            SetProgressInfo((UploadUpdateID)e.DataPack.PackID, 1);
                        } else if((int)UploadUpdateID.ExeProc == e.DataPack.PackID) {
                            SetProgressInfo((UploadUpdateID)e.DataPack.PackID, 1);
                            // The reply to ExeProc is built from the UploadUpdateInfo given to
                            // Init.
                            SendData(UploadUpdateID.ExeProc, new UploadPackOfExeProcess(this.setInfo), false);
                        } else if((int)UploadUpdateID.VPUFirmware == e.DataPack.PackID) {         
                            // 前回のプロセスでエラーが発生した場合
                            UploadPackOfVPUFirmware obj = (UploadPackOfVPUFirmware)e.DataPack.DataObject;
                            if(obj.IsSendResult()) {
                                args = new UploadUpdateResult(obj.Result);
                                this.UpHandler(this, ref args);

                                // 通信処理の終了
                                SendData(UploadUpdateID.VPUFirmware, new UploadPackOfVPUFirmware(), false);
                            } else {
                                SetProgressInfo((UploadUpdateID)e.DataPack.PackID, 1);
                                args = new UploadUpdateArgsOfVPUFirmwareForClient();
                                this.UpHandler(this, ref args);

                                this.com.TempPath = Path.GetDirectoryName(((UploadUpdateArgsOfVPUFirmwareForClient)args).DownloadFileName) + "\\";
                                this.dwnFile = ((UploadUpdateArgsOfVPUFirmwareForClient)args).DownloadFileName;
                                SendData(UploadUpdateID.VPUFirmware, new UploadPackOfVPUFirmware((UploadUpdateArgsOfVPUFirmwareForClient)args), false);
                            }
                        } else if((int)UploadUpdateID.VPUConfig == e.DataPack.PackID) {
                            // 前回のプロセスでエラーが発生した場合
                            UploadPackOfVPUConfig obj = (UploadPackOfVPUConfig)e.DataPack.DataObject;
                            if(obj.IsSendResult()) {
                                args = new UploadUpdateResult(obj.Result);
                                this.UpHandler(this, ref args);

                                // 通信処理の終了
                                SendData(UploadUpdateID.VPUConfig, new UploadPackOfVPUConfig(), false);
                            } else {
                                // Same handshake as firmware: progress, a download name from the
                                // handler, then a reply built from those args.
                                SetProgressInfo((UploadUpdateID)e.DataPack.PackID, 1);
                                args = new UploadUpdateArgsOfVPUConfigForClient();
                                this.UpHandler(this, ref args);

                                this.com.TempPath = Path.GetDirectoryName(((UploadUpdateArgsOfVPUConfigForClient)args).DownloadFileName) + "\\";
                                this.dwnFile = ((UploadUpdateArgsOfVPUConfigForClient)args).DownloadFileName;
                                SendData(UploadUpdateID.VPUConfig, new UploadPackOfVPUConfig((UploadUpdateArgsOfVPUConfigForClient)args), false);
                            }
                        } else if((int)UploadUpdateID.FEApp == e.DataPack.PackID) {
                            // 前回のプロセスでエラーが発生した場合
                            UploadPackOfFEApp obj = (UploadPackOfFEApp)e.DataPack.DataObject;
                            if(obj.IsSendResult()) {
                                args = new UploadUpdateResult(obj.Result);
                                this.UpHandler(this, ref args);

                                // 通信処理の終了
                                SendData(UploadUpdateID.FEApp, new UploadPackOfFEApp(), false);
                            } else {
                                // Same handshake as firmware, for the FE application.
                                SetProgressInfo((UploadUpdateID)e.DataPack.PackID, 1);
                                args = new UploadUpdateArgsOfFEAppForClient();
                                this.UpHandler(this, ref args);

                                this.com.TempPath = Path.GetDirectoryName(((UploadUpdateArgsOfFEAppForClient)args).DownloadFileName) + "\\";
                                this.dwnFile = ((UploadUpdateArgsOfFEAppForClient)args).DownloadFileName;
                                SendData(UploadUpdateID.FEApp, new UploadPackOfFEApp((UploadUpdateArgsOfFEAppForClient)args), false);
                            }
                        } else if((int)UploadUpdateID.LogList == e.DataPack.PackID) {
                            UploadPackOfLogList obj = (UploadPackOfLogList)e.DataPack.DataObject;
                            // A list request asks the handler for the log files; the list is
                            // stored as offeredFiles before being sent, so later file requests can
                            // be checked against it.
                            if(obj.IsReqList()) {
                                args = new UploadUpdateArgsOfLogListForClient();
                                this.UpHandler(this, ref args);
                                this.offeredFiles = ((UploadUpdateArgsOfLogListForClient)args).FileList;
                                SendData(UploadUpdateID.LogList, new UploadPackOfLogList((UploadUpdateArgsOfLogListForClient)args), false);

                                // The progress stage is set after the reply, using the number of
                                // files in the list.
                                SetProgressInfo((UploadUpdateID)e.DataPack.PackID, ((UploadUpdateArgsOfLogListForClient)args).FileListNum);
                            } else if(obj.IsReqFile()) {
                                // Each requested log file counts as one step and is sent whole
                                // from offset 0.
                                NextProgressInfo();
                                this.SendFile(obj.File, 0);
                            } else if(obj.IsSendResult()) {
                                args = new UploadUpdateResult(obj.Result);
                                this.UpHandler(this, ref args);
                                // After passing the peer's result to the handler, LOG_EXIT ends
                                // the log exchange.
                                SendData(UploadUpdateID.LogList, new UploadPackOfLogList(ULErrorID.LOG_EXIT), false);
                            } else {
                                // An unknown subtype throws; the catch below only logs it, so no
                                // reply is sent.
                                throw new System.Exception("Err data");
                            }
                        } else if((int)UploadUpdateID.UserList == e.DataPack.PackID) {
                            // 前回のプロセスでエラーが発生した場合
                            UploadPackOfUserList obj = (UploadPackOfUserList)e.DataPack.DataObject;
                            if(obj.IsSendResult()) {
                                args = new UploadUpdateResult(obj.Result);
                                this.UpHandler(this, ref args);

                                // 通信処理の終了
                                SendData(UploadUpdateID.UserList, new UploadPackOfUserList(), false);
                            } else {
                                // Same handshake as firmware, for the user list.
                                SetProgressInfo((UploadUpdateID)e.DataPack.PackID, 1);
                                args = new UploadUpdateArgsOfUserListForClient();
                                this.UpHandler(this, ref args);

                                this.com.TempPath = Path.GetDirectoryName(((UploadUpdateArgsOfUserListForClient)args).DownloadFileName) + "\\";
                                this.dwnFile = ((UploadUpdateArgsOfUserListForClient)args).DownloadFileName;
                                SendData(UploadUpdateID.UserList, new UploadPackOfUserList((UploadUpdateArgsOfUserListForClient)args), false);
                            }
                        } else if((int)UploadUpdateID.ContentsList == e.DataPack.PackID) {
                            UploadPackOfContentsList data = (UploadPackOfContentsList)e.DataPack.DataObject;
                            if(data.IsReqList()) {
                                // Only the first list request in a run asks for the total;
                                // repeated ContentsList requests keep lastID equal to ContentsList
                                // and skip this.
                                if(this.lastID != UploadUpdateID.ContentsList) {
                                    args = new UploadUpdateArgsOfContentsListTotal();
                                    this.UpHandler(this, ref args);

                                    SetProgressInfo((UploadUpdateID)e.DataPack.PackID, ((UploadUpdateArgsOfContentsListTotal)args).FileListNum);

                                    this.repeatNum = ((UploadUpdateArgsOfContentsListTotal)args).FileListNum;
                                }

                                args = new UploadUpdateArgsOfContentsListForClient();
                                // With a total of 2: requests one and two call the handler
                                // (repeatNum 2 then 1 beforehand); the third sends default args
                                // without the handler and leaves repeatNum at -1.
                                if(0 < repeatNum) {
                                    this.UpHandler(this, ref args);
                                    // The stream source is kept for the file requests that follow
                                    // this list.
                                    this.SendHandler = ((UploadUpdateArgsOfContentsListForClient)args).SendHandler;
                                }
                                this.offeredFiles = ((UploadUpdateArgsOfContentsListForClient)args).FileList;
                                SendData(UploadUpdateID.ContentsList, new UploadPackOfContentsList((UploadUpdateArgsOfContentsListForClient)args), false);

                                --this.repeatNum;
                                if(0 <= repeatNum) {
                                    // Passing Nothing makes SetProgressInfo set a detail step
                                    // count from this batch's list size instead of moving to a new
                                    // stage.
                                    SetProgressInfo(UploadUpdateID.Nothing, ((UploadUpdateArgsOfContentsListForClient)args).FileListNum);
                                }
                            } else if(data.IsReqFile()) {
                                NextProgressInfo();
                                // With a stream source the peer's size and offset are honored;
                                // otherwise the file is sent from the requested offset.
                                if(this.SendHandler != null) {
                                    this.SendStreamFile(data.File, data.FileSize, data.FileOffset);
                                } else {
                                    this.SendFile(data.File, data.FileOffset);
                                }
                            } else if(data.IsSendResult()) {
                                // For contents the handler receives the peer's integrity-check
                                // result, not a general result.
                                args = new UploadUpdateResult(data.ResultIntegrityCheck);
                                this.UpHandler(this, ref args);
                                SendData(UploadUpdateID.ContentsList, new UploadPackOfContentsList(ULErrorID.CONTENTS_EXIT), false);
                            } else {
                                throw new System.Exception("Err data");
                            }
                        } else if((int)UploadUpdateID.TrashList == e.DataPack.PackID) {
                            // Trash list handling matches the log list, ending with
                            // CONTENTS_TL_EXIT instead.
                            UploadPackOfTrashList data = (UploadPackOfTrashList)e.DataPack.DataObject;
                            if(data.IsReqList()) {
                                args = new UploadUpdateArgsOfTrashListForClient();
                                this.UpHandler(this, ref args);
                                this.offeredFiles = ((UploadUpdateArgsOfTrashListForClient)args).FileList;
                                SendData(UploadUpdateID.TrashList, new UploadPackOfTrashList((UploadUpdateArgsOfTrashListForClient)args), false);

                                SetProgressInfo((UploadUpdateID)e.DataPack.PackID, ((UploadUpdateArgsOfTrashListForClient)args).FileListNum);
                            } else if(data.IsReqFile()) {
                                NextProgressInfo();
                                this.SendFile(data.File, 0);
                            } else if(data.IsSendResult()) {
                                args = new UploadUpdateResult(data.Result);
                                this.UpHandler(this, ref args);
                                SendData(UploadUpdateID.TrashList, new UploadPackOfTrashList(ULErrorID.CONTENTS_TL_EXIT), false);
                            } else {
                                throw new System.Exception("Err data");
                            }
                        } else {
                            // An unrecognized pack ID throws and, like every error below, is only
                            // logged.
                            throw new System.Exception("Err data");
                        }

                        // lastID advances only after a command pack is handled without error; file
                        // deliveries and exceptions leave it unchanged.
                        this.lastID = (UploadUpdateID)e.DataPack.PackID;
                    } while(false);
                } else {
                    throw new System.Exception("No data");
                }
            } catch(Exception ex) {
                // Errors here only go to the log: the handler is not notified and the link stays
                // open.
                BesOutputLog.OutputError(ex.Message);
            }
        }

        /// <summary>
        /// Called by com during SendStreamData to fill each chunk from the handler's stream source
        /// at the current position.
        /// </summary>
        protected void SendStreamFileHandler(object sender, ref SendDataArgs e) {
            SendStreamDataArgs args = new SendStreamDataArgs(this.sendfile, this.sendpos, e);
            this.SendHandler(this, ref args);

            // With sendpos 1000 and a handler that fills 4096 bytes, sendpos becomes 5096 and com
            // is told 4096 bytes are ready.
            this.sendpos += args.BufferAvailable;
            e.BufferAvailable = args.BufferAvailable;
        }

        /// <summary>
        /// Returns -1 when not connected or not started; otherwise it combines the link's receive
        /// and send counters with the current stage.
        /// </summary>
        protected int CalcProgress() {
            int ret = 0;
            lock(this.objLock) {
                if(this.com == null) {
                    return -1;
                }

                if(this.progress == null) {
                    return -1;
                }

                ret = this.progress.GetPosition(this.com.RecPrg, this.com.SendPrg);
            }
            return ret;
        }

        protected void RenameFile(string src, string dst) {
            if(string.IsNullOrEmpty(src) ||
                string.IsNullOrEmpty(dst)) {
                return;
            }

            // The directory is listed once, and only the directory of src is searched for name
            // clashes.
            string[] files = System.IO.Directory.GetFiles(System.IO.Path.GetDirectoryName(src));
            int suffix = 0;
            string org = dst;

            while(true) {
                bool isRepet = false;
                foreach(string file in files) {
                    // The listed paths and dst are compared as whole strings with case
                    // sensitivity, so names differing only in case are not treated as clashes.
                    if(string.Compare(file, dst, false/*case sensitive*/) == 0) {
                        isRepet = true;
                        break;
                    }
                }

                if(!isRepet) {
                    break;
                }

                dst = org;
                int index = dst.LastIndexOf('.');
                // The suffix goes before the last dot: with a0.bin taken, a.bin becomes a1.bin;
                // without a dot it goes before the last character, so abc becomes ab0c.
                dst = dst.Insert((index >= 0) ? index : dst.Length - 1, suffix.ToString());
                ++suffix;
            }

            // The move happens only once the candidate name matches no entry in the listing.
            File.Move(src, dst);
        }

        protected void SendStreamFile(string file, long datasize, long offset) {
            // The file must be named, among the last offered files, and present on disk; any
            // failure throws, and ReceiveData logs it.
            if(string.IsNullOrEmpty(file)
            || this.offeredFiles == null || Array.IndexOf(this.offeredFiles, file) < 0
            || !File.Exists(file)) {
                throw new System.Exception("No file");
            }

            if(this.com == null
            || !this.com.Connected) {
                throw new System.Exception("No Connection");
            }

            if(0 > offset) {
                throw new System.Exception("Err Offset");
            }

            this.sendfile = file;
            this.sendpos = offset;
            // com pulls the data through SendStreamFileHandler, which begins at the offset stored
            // just above.
            this.com.SendStreamData(datasize, this.SendStreamFileHandler, null);
        }

        protected void SendFile(string file, long offset) {
            if(string.IsNullOrEmpty(file)
            || this.offeredFiles == null || Array.IndexOf(this.offeredFiles, file) < 0
            || !File.Exists(file)) {
                throw new System.Exception("No file");
            }

            if(this.com == null
            || !this.com.Connected) {
                throw new System.Exception("No Connection");
            }

            if(0 > offset) {
                throw new System.Exception("Err Offset");
            }

            // The pack always carries the ContentsList ID, also when log or trash list requests
            // call this method.
            SendDataPack spack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)UploadUpdateID.ContentsList, file, 0/*obj*/, offset);
            this.com.SendData(ref spack, true, null);
       }

        /// <summary>
        /// Wraps obj in a normal data pack under id; bg is passed on to com.SendData.
        /// </summary>
        protected void SendData(UploadUpdateID id, object obj, bool bg) {
            if(this.com == null
            || !this.com.Connected) {
                throw new System.Exception("No Connection");
            }

            SendDataPack spack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)id, obj);
            // A failed send throws, so callers in ReceiveData stop processing the current pack and
            // only log the error.
            if(!NTErrorUtl.IsSuccess(this.com.SendData(ref spack, bg, null))) {
                throw new System.Exception("Send data Error");
            }
        }

        /// <summary>
        /// Moves the progress to the stage of id, or sets a detail step count when id is Nothing.
        /// </summary>
        protected void SetProgressInfo(UploadUpdateID id, int num) {
            lock(this.objLock) {
                // A repeat of the current ID is ignored, so repeated requests of one type do not
                // restart its stage.
                if(id == this.lastID) {
                    return;
                }

                // The link's progress counters are cleared so the new stage starts counting from
                // zero.
                com.ClearPrg();
                if(id == UploadUpdateID.Nothing) {
                    progress.SetDetailProc(num);
                } else {
                    progress.Next(id, this.lastID, num);
                }
            }
        }

        /// <summary>
        /// Moves one step within the current stage; ReceiveData calls it once per requested file.
        /// </summary>
        protected void NextProgressInfo() {
            lock(this.objLock) {
                progress.NextProc();
            }
        }

        protected override bool Dispose(bool disposing) {
            if(disposing) {
                // Only explicit disposal closes the links; the finalizer path leaves them alone.
                Stop();
            }

            return true;
        }
    }
}
