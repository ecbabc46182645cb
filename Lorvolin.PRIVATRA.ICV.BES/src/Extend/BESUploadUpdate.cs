/*
 * Runs one upload session over TCP, in which the remote side asks for files and this side sends
 * them. Start connects, adjusts buffer sizes and the request parameters, and starts receiving with
 * ReceiveData as the packet callback. It then blocks in a one-second polling loop that forwards
 * progress and carries out a cancel flagged by ProcStop, until the connection closes. ReceiveData
 * filters packets through ChkObject and dispatches them. For log, contents and trash lists, the
 * peer must first ask for the list, which sets offeredFiles and the PrgInfo tracker, then ask for
 * individual files, then send a result. The callback and the polling loop share com, param,
 * progress, usercancel and lastErr, and lastErr decides the value Start returns.
 */
using System;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Extend;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using System.Runtime.InteropServices;
using System.Reflection;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    /// <summary>
    /// Runs at most one session at a time: while com is non-null, a second Start returns
    /// ErrorGenericBusy.
    /// </summary>
    [Obfuscation(Feature = "-constants", Exclude = false)]
    class BESUploadUpdate : BesDisposable
    {
        /// <summary>
        /// With this constructor the stream delegate stays null, so SendFile rejects any path that
        /// starts with "http".
        /// </summary>
        public BESUploadUpdate(ManagerSendingProgressHandler handler)
        {
            this.handler = handler;
        }
        /// <summary>
        /// The stream delegate is passed to CreateTcpCom and is also used by SendFile to check that
        /// "http" paths exist.
        /// </summary>
        public BESUploadUpdate(ManagerSendingProgressHandler handler, ActXStreamOperationDelegate aActXStrmOpeHandler)
        {
            this.handler = handler;
            actXStrmOpeHandler = aActXStrmOpeHandler;
        }

        /// <summary>
        /// A non-null com marks an active session, and Start sets it back to null when it finishes.
        /// </summary>
        protected ITcpCom com = null;
        protected object objLock = new object();
        /// <summary>
        /// Holds the caller's request arguments at first; each list handler swaps it for a new
        /// empty object of the same type after sending the list.
        /// </summary>
        protected object param = null;
        protected PrgInfo progress = null;
        /// <summary>
        /// Null means no outcome has been recorded yet; the receive callback writes it and Start
        /// reads it after the loop ends.
        /// </summary>
        protected ULErrorID? lastErr = null;
        protected ImportInfo info;
        protected ManagerSendingProgressHandler handler;
        /// <summary>
        /// Polling period of Start's wait loop, in milliseconds.
        /// </summary>
        protected const int prgInterval = 1000;
        protected bool usercancel = false;
        private ActXStreamOperationDelegate actXStrmOpeHandler;
        /// <summary>
        /// Names sent to the peer in the last list; only these may later be requested as files.
        /// </summary>
        private string[] offeredFiles = null;

        /// <summary>
        /// Matches the exact string through Array.IndexOf. It returns false when no list has been
        /// sent yet or the name is null or empty, so a file request that arrives before the list
        /// request is refused.
        /// </summary>
        private bool IsOfferedFile(string file)
        {
            if ((this.offeredFiles == null) || String.IsNullOrEmpty(file))
            {
                return false;
            }

            return Array.IndexOf(this.offeredFiles, file) >= 0;
        }

        /// <summary>
        /// Only raises the cancel flag; the running Start loop closes the connection on its next
        /// tick.
        /// </summary>
        protected override bool Dispose(bool disposing)
        {
            if (disposing)
            {
                this.ProcStop();
            }
            return true;
        }

        /// <summary>
        /// Blocks the caller until the connection closes. A recorded lastErr goes through
        /// ConvertError and is also returned in err; otherwise the result is ErrorGenericCancel
        /// after a cancel, else ErrorGenericElse. If connecting or starting to receive fails, err
        /// stays at its default.
        /// </summary>
        public BesErrorID Start(ImportInfo info, object param, out ULErrorID err)
        {
            // Every path below overwrites this value before returning.
            BesErrorID res = BesErrorID.ErrorGenericCancel;

            base.ThrowDisposeExcept();
            err = default(ULErrorID);

            if (this.IsActive())
            {
                return BesErrorID.ErrorGenericBusy;
            }

            this.info = info;
            this.param = param;
            this.usercancel = false;
            // Clearing the list stops names offered in a previous session from authorizing file
            // requests in this one.
            this.offeredFiles = null;

            try
            {
                this.com = CreateNetworkInstance.CreateTcpCom(info.host, info.port, actXStrmOpeHandler);

                // connection
                if (!NTErrorUtl.IsSuccess(this.com.Connect()))
                {
                    // A failed connect lands in the catch below, which yields ErrorGenericElse.
                    throw new Exception("");
                }

                // Both settings are given in KiB; for example, sendBufferSize 64 becomes 65536
                // bytes.
                this.com.SendBufferSize    = 1024 * info.sendBufferSize;
                this.com.DataSendUnitSize  = 1024 * info.dataSendUnitSize;

                // Must follow Connect, because filling in a missing MAC address reads
                // com.EndPoint.
                this.ModifyParameter();

                // Reset before receiving starts, so only packets from this session can set an
                // outcome.
                lastErr = null;

                // Received files are saved in the temp folder (a TempPath ending in "\\" is a folder).
                this.com.TempPath = Lorvolin.PRIVATRA.ICV.Utility.TempManager.GetTempPath() + "\\";
                // From here on ReceiveData may run at any time and change lastErr, param, progress
                // and offeredFiles.
                if (!NTErrorUtl.IsSuccess(this.com.StartReceive(new ReceiveDataHandler(ReceiveData))))
                {
                    throw new Exception("");
                }

                // wait
                for (; this.com.Connected; )
                {
                    // The loop ends only when the connection closes: by the peer, by ReceiveData
                    // on an error, or by the cancel branch below.
                    System.Threading.Thread.Sleep(prgInterval);

                    try
                    {
                        // Sends the cancel notice and then closes; closing makes Connected false,
                        // which ends the loop.
                        if (this.usercancel)
                        {
                            this.com.SendCancel();
                            this.com.Close();
                        }

                        if (this.progress != null)
                        {
                            int p = this.progress.GetProgress(this.com);

                            // Caps the value at 99 so that 100 is sent only after a successful
                            // result. For example, once SetFinish makes GetProgress return 100,
                            // the handler still sees 99 until the loop exits.
                            this.SendProgress((100 <= p) ? 99 : p);
                        }
                    }
                    catch { }
                }

                // Reports completion only if the peer's recorded result is a success and the user
                // did not cancel.
                if (!this.usercancel && (this.lastErr != null) && ULErrorUtl.IsSuccess(this.lastErr.Value))
                {
                    this.SendProgress(100);
                }

                // Setting com back to null makes IsActive false, so a new Start can run.
                this.com.Dispose();
                this.com = null;

                // A recorded outcome wins over a cancel; a cancel that comes after the peer's
                // result still returns the converted result.
                if (this.lastErr != null)
                {
                    err = this.lastErr.Value;
                    res = this.ConvertError(err);
                }
                else if (this.usercancel)
                {
                    res = BesErrorID.ErrorGenericCancel;
                }
                else
                {
                    res = BesErrorID.ErrorGenericElse;
                }
            }
            catch (Exception ex)
            {
                // Cleans up on any failure during setup or the loop; err keeps its default value.
                if (this.com != null)
                {
                    this.com.Close();
                    this.com.Dispose();
                    this.com = null;
                }

                res = BesErrorID.ErrorGenericElse;
            }

            return res;
        }

        /// <summary>
        /// Returns success at once; the effect shows only when Start's loop wakes, within about one
        /// polling interval.
        /// </summary>
        public BesErrorID ProcStop()
        {
            base.ThrowDisposeExcept();

            this.usercancel = true;

            return BesErrorID.ErrorSuccess;
        }

        private bool IsActive()
        {
            bool res = false;

            if (this.com != null)
            {
                res = true;
            }

            return res;
        }

        /// <summary>
        /// Result and ExeProc packets are always accepted. Any other packet is accepted only when
        /// its ID matches the Notify request in param; for example, a ContentsList packet during a
        /// RequestOfLogList session returns false and is ignored without error. If param cannot be
        /// cast to FileUploadUpdateArgs, every other packet is rejected.
        /// </summary>
        private bool ChkObject(ReceiveNetEventArgs e)
        {
            bool ret = false;
            UploadUpdateID uploadUpdateID;
            uploadUpdateID = (UploadUpdateID)e.DataPack.PackID;
            UploadUpdateID packID = uploadUpdateID;
            object dtObj = e.DataPack.DataObject;

            // common
            if (UploadUpdateID.Result == packID)
            {
                return true;
            }
            else if (UploadUpdateID.ExeProc == packID)
            {
                return true;
            }

            UploadUpdateNotify uNotifyN;
            FileUploadUpdateArgs args = null;

            try
            {
                args = (FileUploadUpdateArgs)this.param;
                uNotifyN = (UploadUpdateNotify)args.Notify;
            }
            catch
            {
                return false;
            }

            // notify
            if ((UploadUpdateID.LogList == packID) && (UploadUpdateNotify.RequestOfLogList == uNotifyN))
            {
                return true;
            }
            else if ((UploadUpdateID.ContentsList == packID) && (UploadUpdateNotify.RequestOfContentsList == uNotifyN))
            {
                return true;
            }
            else if ((UploadUpdateID.VPUConfig == packID) && (UploadUpdateNotify.RequestOfVPUConfig == uNotifyN))
            {
                return true;
            }
            else if ((UploadUpdateID.FieldName == packID) && (UploadUpdateNotify.RequestOfFieldName == uNotifyN))
            {
                return true;
            }
            else if ((UploadUpdateID.FEApp == packID) && (UploadUpdateNotify.RequestOfFEApp == uNotifyN))
            {
                return true;
            }
            else if ((UploadUpdateID.VPUFirmware == packID) && (UploadUpdateNotify.RequestOfVPUFirmware == uNotifyN))
            {
                return true;
            }
            else if ((UploadUpdateID.UserList == packID) && (UploadUpdateNotify.RequestOfUserList == uNotifyN))
            {
                return true;
            }
            else if ((UploadUpdateID.CameraFw == packID) && (UploadUpdateNotify.RequestOfCameraFirmware == uNotifyN))
            {
                return true;
            }
            else if ((UploadUpdateID.TrashList == packID) && (UploadUpdateNotify.RequestOfTrashList == uNotifyN))
            {
                return true;
            }

            return ret;
        }

        /// <summary>
        /// Receive callback for each incoming packet. A null argument stands for a failure, either
        /// passed in by SendFileResultHandler or raised by the network layer.
        /// </summary>
        private void ReceiveData(object sender, ReceiveNetEventArgs e)
        {
            try
            {
                if (e == null)
                {
                    // Keeps any outcome already recorded, such as the peer's result, and only
                    // fills in a disconnect if there is none.
                    if (this.lastErr == null)
                    {
                        this.lastErr = ULErrorID.ERR_DISCONNECT;
                    }
                    // Closing makes Start's wait loop end.
                    this.com.Close();
                    return;
                }

                // ErrorChk
                if (ArgsChecker.ArgsCheck(e, "Lorvolin.PRIVATRA.ICV.NETWORK.Base.ReceiveNetEventArgs") && !e.Success)
                {
                    // Unlike the null case, this overwrites any outcome recorded earlier.
                    this.lastErr = ULErrorID.ERR_DISCONNECT;
                    this.com.Close();
                    return;
                }

                // Packets that don't belong to the current request are dropped silently, and the
                // session continues.
                if (!this.ChkObject(e))
                {
                    return;
                }

                // Any exception from a handler, such as a bad cast, an unknown parameter type, a
                // name that wasn't offered or a missing file, records a disconnect unless an
                // outcome is already set, and then closes the connection.
                try
                {
                    if ((int)UploadUpdateID.Result == e.DataPack.PackID)
                    {
                        UploadPackOfResult packObj = (UploadPackOfResult)e.DataPack.DataObject;

                        this.ReceiveResult(packObj);
                    }
                    else if ((int)UploadUpdateID.ExeProc == e.DataPack.PackID)
                    {
                        UploadPackOfExeProcess packObj = (UploadPackOfExeProcess)e.DataPack.DataObject;

                        this.ReceiveExeProc(packObj);
                    }
                    else if ((int)UploadUpdateID.FieldName == e.DataPack.PackID)
                    {
                        UploadPackOfFieldName packObj = (UploadPackOfFieldName)e.DataPack.DataObject;

                        this.ReceiveServerInfo(packObj, e.DataPack.FilePath);
                    }
                    else if ((int)UploadUpdateID.VPUFirmware == e.DataPack.PackID)
                    {
                        UploadPackOfVPUFirmware packObj = (UploadPackOfVPUFirmware)e.DataPack.DataObject;

                        this.ReceiveVPUFirmware(packObj, e.DataPack.FilePath);
                    }
                    else if ((int)UploadUpdateID.VPUConfig == e.DataPack.PackID)
                    {
                        UploadPackOfVPUConfig packObj = (UploadPackOfVPUConfig)e.DataPack.DataObject;

                        this.ReceiveVPUConfig(packObj, e.DataPack.FilePath);
                    }
                    else if ((int)UploadUpdateID.FEApp == e.DataPack.PackID)
                    {
                        UploadPackOfFEApp packObj = (UploadPackOfFEApp)e.DataPack.DataObject;

                        this.ReceiveFEApplication(packObj, e.DataPack.FilePath);
                    }
                    else if ((int)UploadUpdateID.LogList == e.DataPack.PackID)
                    {
                        UploadPackOfLogList packObj = (UploadPackOfLogList)e.DataPack.DataObject;

                        this.ReceiveLogs(packObj, e.DataPack.FilePath);
                    }
                    else if ((int)UploadUpdateID.UserList == e.DataPack.PackID)
                    {
                        UploadPackOfUserList packObj = (UploadPackOfUserList)e.DataPack.DataObject;

                        this.ReceiveUserList(packObj, e.DataPack.FilePath);
                    }
                    else if ((int)UploadUpdateID.ContentsList == e.DataPack.PackID)
                    {
                        UploadPackOfContentsList packObj = (UploadPackOfContentsList)e.DataPack.DataObject;

                        this.ReceiveFiles(packObj, e.DataPack.FilePath);
                    }
                    else if ((int)UploadUpdateID.CameraFw == e.DataPack.PackID)
                    {
                        UploadPackOfCameraFirmware packObj = (UploadPackOfCameraFirmware)e.DataPack.DataObject;

                        this.ReceiveCAMFirmware(packObj, e.DataPack.FilePath);
                    }
                    else if ((int)UploadUpdateID.TrashList == e.DataPack.PackID)
                    {
                        UploadPackOfTrashList packObj = (UploadPackOfTrashList)e.DataPack.DataObject;

                        this.ReceiveTrash(packObj, e.DataPack.FilePath);
                    }
                    else
                    {
                        throw new Exception("");
                    }
                }
                catch (Exception ex)
                {
                    if (this.lastErr == null)
                    {
                        this.lastErr = ULErrorID.ERR_DISCONNECT;
                    }

                    if (this.com != null)
                    {
                        this.com.Close();
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Result packets pass ChkObject but change no state.
        /// </summary>
        private void ReceiveResult(UploadPackOfResult obj)
        {
        }

        /// <summary>
        /// Replies to the peer's request to run the process, with flags chosen by the full runtime
        /// type name of param. Contents sets two flags, and each other handled type sets one. A
        /// type not listed throws, and ReceiveData turns that into a disconnect.
        /// </summary>
        private void ReceiveExeProc(UploadPackOfExeProcess obj)
        {
            UploadUpdateInfo info = new UploadUpdateInfo(false);

            info.userID = this.info.userID;

            // Compares full type-name strings, so a subclass of one of these types matches none of
            // the branches.
            if (this.param.GetType().ToString() == "Lorvolin.PRIVATRA.ICV.NETWORK.Base.UploadUpdateArgsOfContentsListForClient")
            {
                info.upFile = true;
                info.upFileBEC = true;
            }
            else if (this.param.GetType().ToString() == "Lorvolin.PRIVATRA.ICV.NETWORK.Base.UploadUpdateArgsOfLogListForClient")
            {
                info.upLog = true;
            }
            else if (this.param.GetType().ToString() == "Lorvolin.PRIVATRA.ICV.NETWORK.Base.UploadUpdateArgsOfVPUFirmwareForClient")
            {
                info.upVPUFirm = true;
            }
            else if (this.param.GetType().ToString() == "Lorvolin.PRIVATRA.ICV.NETWORK.Base.UploadUpdateArgsOfVPUConfigForClient")
            {
                info.upVPUSetting = true;
            }
            else if (this.param.GetType().ToString() == "Lorvolin.PRIVATRA.ICV.NETWORK.Base.UploadUpdateArgsOfFEAppForClient")
            {
                info.upFE = true;
            }
            else if (this.param.GetType().ToString() == "Lorvolin.PRIVATRA.ICV.NETWORK.Base.UploadUpdateArgsOfCameraFirmwareForClient")
            {
                info.upCameraFirm = true;
            }
            else if (this.param.GetType().ToString() == "Lorvolin.PRIVATRA.ICV.NETWORK.Base.UploadUpdateArgsOfTrashListForClient")
            {
                info.upTrash = true;
            }
            else
            {
                throw new Exception("");
            }

            // Sent with bg false, so a failed send throws here instead of reporting through
            // SendFileResultHandler.
            this.SendData(
                UploadUpdateID.ExeProc,
                new UploadPackOfExeProcess(info), false);
        }

        /// <summary>
        /// Field name packets are accepted by ChkObject and consumed with no reply.
        /// </summary>
        private void ReceiveServerInfo(UploadPackOfFieldName obj, string file)
        {
        }

        private void ReceiveVPUFirmware(UploadPackOfVPUFirmware obj, string file)
        {
        }

        private void ReceiveVPUConfig(UploadPackOfVPUConfig obj, string file)
        {
        }

        private void ReceiveFEApplication(UploadPackOfFEApp obj, string file)
        {
        }

        /// <summary>
        /// Handles three phases in order: the list request, then one request per file, then the
        /// peer's result. The file and result phases rely on offeredFiles and progress, which only
        /// the list phase sets.
        /// </summary>
        private void ReceiveLogs(UploadPackOfLogList obj, string file)
        {
            if (obj.IsReqList())
            {
                // Stored before sending, so file requests that follow the list can be checked
                // against it.
                this.offeredFiles = ((UploadUpdateArgsOfLogListForClient)this.param).FileList;

                this.SendData(
                    UploadUpdateID.LogList,
                    new UploadPackOfLogList((UploadUpdateArgsOfLogListForClient)this.param), false);

                // Stops if an outcome was recorded while the list was being sent.
                if (this.lastErr != null)
                {
                    this.com.Close();
                    return;
                }

                // A tracker is built only when both names and sizes are present; without one,
                // Start's loop sends no progress.
                if (((UploadUpdateArgsOfLogListForClient)this.param).FileList != null
                    && ((UploadUpdateArgsOfLogListForClient)this.param).SizeList != null)
                {
                    this.progress = new PrgInfo(((UploadUpdateArgsOfLogListForClient)this.param).FileList, ((UploadUpdateArgsOfLogListForClient)this.param).SizeList, true);
                }

                // The replacement keeps the same runtime type, so later ExeProc type checks and
                // the casts in this handler still match.
                this.param = new UploadUpdateArgsOfLogListForClient();
            }
            else if (obj.IsReqFile())
            {
                // Only names from the list sent earlier are served; any other name throws and ends
                // the session through ReceiveData.
                if (!this.IsOfferedFile(obj.File))
                {
                    throw new Exception("No file");
                }

                this.com.ClearPrg();

                // Adds the previous file's full size to the finished total before switching to
                // this file.
                this.progress.SetCurrent(obj.File);

                // Log files are always sent from the start; the contents handler instead honours
                // the requested offset.
                this.SendFile(obj.File, 0);
            }
            else if (obj.IsSendResult())
            {
                // Makes GetProgress return 100, which Start's loop caps at 99.
                this.progress.SetFinish();

                // The peer's result becomes the session outcome, and it is acknowledged with
                // SUCCESS.
                this.lastErr = obj.Result;

                this.SendData(
                    UploadUpdateID.LogList,
                    new UploadPackOfLogList(ULErrorID.SUCCESS), false);
            }
            else
            {
                throw new Exception("");
            }
        }

        private void ReceiveUserList(UploadPackOfUserList obj, string file)
        {
        }

        /// <summary>
        /// Follows the same three phases as ReceiveLogs, but takes sizes from FileSizeList, resumes
        /// files at the requested FileOffset and records ResultIntegrityCheck as the outcome.
        /// </summary>
        private void ReceiveFiles(UploadPackOfContentsList obj, string file)
        {
            if (obj.IsReqList())
            {
                this.offeredFiles = ((UploadUpdateArgsOfContentsListForClient)this.param).FileList;

                this.SendData(
                    UploadUpdateID.ContentsList,
                    new UploadPackOfContentsList((UploadUpdateArgsOfContentsListForClient)this.param), false);

                if (this.lastErr != null)
                {
                    this.com.Close();
                    return;
                }

                if ((((UploadUpdateArgsOfContentsListForClient)this.param).FileList != null)
                    && ((UploadUpdateArgsOfContentsListForClient)this.param).FileSizeList != null)
                {
                    this.progress = new PrgInfo(((UploadUpdateArgsOfContentsListForClient)this.param).FileList, ((UploadUpdateArgsOfContentsListForClient)this.param).FileSizeList, true);
                }

                this.param = new UploadUpdateArgsOfContentsListForClient();
            }
            else if (obj.IsReqFile())
            {
                if (!this.IsOfferedFile(obj.File))
                {
                    throw new Exception("No file");
                }

                this.com.ClearPrg();

                this.progress.SetCurrent(obj.File);

                this.SendFile(obj.File, obj.FileOffset);
            }
            else if (obj.IsSendResult())
            {
                this.progress.SetFinish();

                this.lastErr = obj.ResultIntegrityCheck;

                this.SendData(
                    UploadUpdateID.ContentsList,
                    new UploadPackOfContentsList(ULErrorID.SUCCESS), false);
            }
            else
            {
                throw new Exception("");
            }
        }

        private void ReceiveCAMFirmware(UploadPackOfCameraFirmware obj,string file)
        {
        }

        /// <summary>
        /// Follows the same three phases as ReceiveLogs, with sizes from SizeList, files always
        /// sent from offset 0 and Result as the outcome.
        /// </summary>
        private void ReceiveTrash(UploadPackOfTrashList obj, string file)
        {
            if (obj.IsReqList())
            {
                this.offeredFiles = ((UploadUpdateArgsOfTrashListForClient)this.param).FileList;

                this.SendData(
                    UploadUpdateID.TrashList,
                    new UploadPackOfTrashList((UploadUpdateArgsOfTrashListForClient)this.param), false);

                if (this.lastErr != null)
                {
                    this.com.Close();
                    return;
                }

                if (((UploadUpdateArgsOfTrashListForClient)this.param).FileList != null
                    && ((UploadUpdateArgsOfTrashListForClient)this.param).SizeList != null)
                {
                    this.progress = new PrgInfo(((UploadUpdateArgsOfTrashListForClient)this.param).FileList, ((UploadUpdateArgsOfTrashListForClient)this.param).SizeList, true);
                }

                this.param = new UploadUpdateArgsOfTrashListForClient();

            }
            else if (obj.IsReqFile())
            {
                if (!this.IsOfferedFile(obj.File))
                {
                    throw new Exception("No file");
                }

                this.com.ClearPrg();

                this.progress.SetCurrent(obj.File);

                this.SendFile(obj.File, 0);
            }
            else if (obj.IsSendResult())
            {
                this.progress.SetFinish();

                this.lastErr = obj.Result;

                this.SendData(
                    UploadUpdateID.TrashList,
                    new UploadPackOfTrashList(ULErrorID.SUCCESS), false);

            }
            else
            {
                throw new Exception("");
            }
        }

        /// <summary>
        /// Completion callback for asynchronous sends. A failed send goes through the same path as
        /// a lost connection, ReceiveData(null).
        /// </summary>
        protected void SendFileResultHandler(object sender, SendResultArgs e)
        {
            try
            {
                if (!NTErrorUtl.IsSuccess(e.Result))
                {
                    this.ReceiveData(sender, null);
                }
            }
            catch { }
        }

        /// <summary>
        /// Checks that the file exists before queueing it. Paths starting with "http", which
        /// includes "https", are checked through the stream delegate's Exists operation; other
        /// paths are checked on the local file system. A missing delegate, a delegate failure or a
        /// missing file all throw "No file".
        /// </summary>
        protected void SendFile(string file, long offset)
        {
            if (String.IsNullOrEmpty(file))
            {
                throw new Exception("No file");
            }

            if (file.StartsWith("http"))
            {
                ActXStreamOperationParam fileParam = new ActXStreamOperationParam(ActXStreamOperationKind.Exists, file);
                if (actXStrmOpeHandler == null)
                {
                    throw new Exception("(Check Handler not found.) No file");
                }

                if (actXStrmOpeHandler(fileParam) == false)
                {
                    throw new Exception("(Check Handler error.) No file");
                }

                if (fileParam.Exists == false)
                {
                    throw new Exception("No file");
                }
            }
            else if (!System.IO.File.Exists(file))
            {
                throw new Exception("No file");
            }

            if ((this.com == null) || !this.com.Connected)
            {
                throw new Exception("No Connection");
            }

            // A negative offset is rejected; zero sends the whole file.
            if (0 > offset)
            {
                throw new Exception("Err Offset");
            }

            SendDataPack dtp = new SendDataPack(SendDataPack.NORMAL_DATA, 1, file, 0, offset);

            // Queued asynchronously; delivery failures arrive later through SendFileResultHandler.
            this.com.SendData(ref dtp, true, new SendResultHandler(this.SendFileResultHandler));
        }

        /// <summary>
        /// With bg true the send is asynchronous and reports through SendFileResultHandler; with bg
        /// false no handler is attached and a non-success return throws. Every call in this class
        /// passes false.
        /// </summary>
        protected void SendData(UploadUpdateID id, object obj, bool bg)
        {
            if ((this.com == null) || !this.com.Connected)
            {
                throw new Exception("No Connection");
            }

            SendDataPack dtp = new SendDataPack(SendDataPack.NORMAL_DATA, (int)id, obj);

            if (!NTErrorUtl.IsSuccess(
                this.com.SendData(ref dtp, bg, (bg ? new SendResultHandler(this.SendFileResultHandler) : null))))
            {
                throw new Exception("Send data Error");
            }
        }

        /// <summary>
        /// Completes the asynchronous handler call started in SendProgress; AsyncState carries the
        /// handler delegate that was passed there.
        /// </summary>
        protected void EndReceiveThread(System.IAsyncResult ar)
        {
            try
            {
                ((ManagerSendingProgressHandler)ar.AsyncState).EndInvoke(ar);
            }
            catch { }
        }

        /// <summary>
        /// Raises the progress event through BeginInvoke, so the handler runs on another thread and
        /// Start's loop is never held up by it.
        /// </summary>
        protected void SendProgress(int per)
        {
            if (this.handler != null)
            {
                ManagerProgressArgs pgarg = new ManagerProgressArgs();

                pgarg.Type = this.progress.ProgressType;
                pgarg.Progress = per;

                try
                {
                    this.handler.BeginInvoke(this, pgarg, new System.AsyncCallback(EndReceiveThread), this.handler);
                }
                catch { }
            }
        }

        /// <summary>
        /// Checks the categories in order and returns the first match; ERR_OUTPUTCAPACITY counts
        /// only if none of the earlier categories match, and any other code maps to
        /// ErrorGenericElse.
        /// </summary>
        protected BesErrorID ConvertError(ULErrorID ulErr )
        {
            BesErrorID bes = BesErrorID.ErrorGenericElse;

            if (ULErrorUtl.IsSuccess(ulErr))
            {
                bes = BesErrorID.ErrorSuccess;
            }
            else if (ULErrorUtl.IsDBError(ulErr))
            {
                bes = BesErrorID.ErrorDB;
            }
            else if (ULErrorUtl.IsNTError(ulErr))
            {
                bes = BesErrorID.ErrorNet;
            }
            else if (ULErrorUtl.IsICError(ulErr))
            {
                bes = BesErrorID.ErrorVideoVerify;
            }
            else if (ULErrorID.ERR_OUTPUTCAPACITY == ulErr)
            {
                bes = BesErrorID.ErrorOutputCapacity;
            }

            return bes;
        }
      

        /// <summary>
        /// For contents-list requests only, fills an empty hardware MAC address with the address of
        /// the connected peer, found through ARP. Any failure is swallowed and leaves param as it
        /// was.
        /// </summary>
        protected void ModifyParameter()
        {
            try
            {
                FileUploadUpdateArgs args = (FileUploadUpdateArgs)this.param;

                if (UploadUpdateNotify.RequestOfContentsList == args.Notify)
                {
                    UploadUpdateArgsOfContentsListForClient arg = (UploadUpdateArgsOfContentsListForClient)this.param;

                    if(String.IsNullOrEmpty(((UploadUpdateArgsOfHardware)arg).Hardware.Value.macaddress))
                    {
                        // Hardware.Value returns a copy of the struct, so the changed copy must be
                        // assigned back to Hardware.
                        HardwareInfo hwInfo = ((UploadUpdateArgsOfHardware)arg).Hardware.Value;
                        // GetMacAddress returns null on failure, and that null is stored as it is.
                        hwInfo.macaddress = GetMacAddress((((System.Net.IPEndPoint)this.com.EndPoint).Address.ToString()));
                        ((UploadUpdateArgsOfHardware)arg).Hardware = hwInfo;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Windows IP Helper call that returns 0 on success and fills pMacAddr; PhyAddrLen is
        /// passed in as the buffer size and updated on return.
        /// </summary>
        [DllImport("iphlpapi.dll", EntryPoint = "SendARP", ExactSpelling = true)]
        extern static int SendARP(Int32 DestIP, Int32 SrcIP, byte[] pMacAddr, ref Int32 PhyAddrLen); 
        /// <summary>
        /// This returns the six MAC bytes as hyphen-separated hex, for example "00-1A-2B-3C-4D-5E".
        /// It returns null if the address cannot be parsed or its MAC cannot be looked up.
        /// </summary>
        protected string GetMacAddress(string ipaddress)
        {
            try
            {
                System.Net.IPAddress ip = System.Net.IPAddress.Parse(ipaddress);
                byte[] bMac  = new byte[6];
                Int32 len = bMac.Length;
                // The address bytes are read into an Int32 in memory order, which keeps network
                // byte order. SrcIP 0 leaves the choice of source interface to the system.
                int rev = SendARP(BitConverter.ToInt32(ip.GetAddressBytes(), 0), 0, bMac, ref len);
                if (rev != 0 || bMac == null)
                {
                    throw new System.Exception("");
                }
                return BitConverter.ToString(bMac, 0, 6);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Tracks progress weighted by bytes across a list of files. For example, with sizes 100
        /// and 300 (total 400), the first file done and the second at SendPrg 50: 100 + 300*50/100
        /// = 250, so progress is 62.
        /// </summary>
        protected class PrgInfo
        {
            public PrgInfo(string[] files, long[] sizes, bool upload)
            {
                this.filelist = files;
                this.sizelist = sizes;
                this.upload = upload;
                // -1 means no file is current.
                this.curNo = -1;
                this.totalSize = 0;
                this.finishSize = 0;
                this.lastSize = 0;

                if (sizes != null)
                {
                    for (int i = 0; i < sizes.Length; i++)
                    {
                        this.totalSize += sizes[i];
                    }
                }
            }

            /// <summary>
            /// Counts the previous current file as finished, then finds the new name. The first
            /// match in filelist wins, and a name that isn't found leaves curNo at -1, so its bytes
            /// aren't counted until SetFinish. Calling this twice with the same file adds that
            /// file's size to the finished total twice.
            /// </summary>
            public void SetCurrent(string file)
            {
                if (this.filelist == null)
                {
                    return;
                }

                if ((0 <= this.curNo) && (this.sizelist != null))
                {
                    this.finishSize += this.sizelist[this.curNo];
                }

                this.curNo = -1;

                for (int i = 0; i < this.filelist.Length; i++)
                {
                    if (this.filelist[i] == file)
                    {
                        this.curNo = i;
                        return;
                    }
                }
            }

            /// <summary>
            /// Never returns less than the last value it reported. A null com gives 0. An empty or
            /// all-zero size list gives 100, because the finished check comes before the zero-total
            /// check.
            /// </summary>
            public int GetProgress(ITcpCom com)
            {
                if (com == null)
                {
                    return 0;
                }

                if (this.finishSize >= this.totalSize)
                {
                    return 100;
                }

                if (0 >= this.totalSize)
                {
                    return 0;
                }

                long set = 0;

                set += this.finishSize;

                if ((this.sizelist != null) && (0 <= this.curNo))
                {
                    // SendPrg is treated as a percentage of the current file; for example, a
                    // 300-byte file at 50 adds 150.
                    set += (this.sizelist[this.curNo] * com.SendPrg / 100);
                }

                // Holds the last reported value if the combined count drops, for example when the
                // per-file counter restarts.
                if (this.lastSize > set)
                {
                    set = this.lastSize;
                }

                this.lastSize = set;

                // Multiplies before dividing, in long arithmetic, so large byte totals don't
                // overflow and integer division doesn't round everything to zero.
                return (int)((this.lastSize * 100) / this.totalSize);
            }

            public void SetFinish()
            {
                this.finishSize = this.totalSize;
            }


            /// <summary>
            /// Every PrgInfo built in this class passes upload as true, so this reports Sending.
            /// </summary>
            public ManagerProgressArgs.ProgressType ProgressType
            {
                get
                {
                    if (this.upload == true)
                    {
                        return ManagerProgressArgs.ProgressType.Sending;
                    }
                    else
                    {
                        return ManagerProgressArgs.ProgressType.Receiving;
                    }
                }
            }

            protected long totalSize;
            protected long finishSize;
            /// <summary>
            /// Highest combined byte count reported so far; GetProgress uses it to keep progress
            /// from going backwards.
            /// </summary>
            protected long lastSize;
            protected int curNo;
            protected long[] sizelist;
            protected string[] filelist;
            protected bool upload = true;
        }
    }
}
