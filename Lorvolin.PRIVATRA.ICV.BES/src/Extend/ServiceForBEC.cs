/*
 * Runs the service that answers requests from BEC clients over TCP and, alongside it, a remote
 * update server whose results come back through UpdateHandler. Init creates both objects, and a
 * null clientCom means "not initialised", so Start can call Init again on its own. Start opens the
 * listener. Each accepted connection is wired to ReceiveTcpHandler, which passes every received
 * packet to BECRequestThread, and that method routes the packet by the kind bits of its ID.
 * procCount counts the requests still in flight and stopFlag refuses new ones, so Stop can wait
 * for running work before it closes everything.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;

using Lorvolin.PRIVATRA.ICV.NETWORK;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    /// <summary>
    ///  for BEC通信クラス
    /// </summary>
    partial class ServiceForBEC : BesDisposable, IServiceForBEC
    {
        /// <summary>
        /// TCP通信オブジェクト
        /// </summary>
        protected ITcpCom clientCom = null;
        /// <summary>
        /// リモートアップデートクラス for BEC
        /// </summary>
        protected IRemoteUpdateServForBEC remoteUpForBEC = null;
        /// <summary>
        /// BE情報
        /// </summary>
        protected ServiceForBECInfo info;
        /// <summary>
        /// 同時実行数
        /// </summary>
        protected int procCount = 0;
                                                                                
        protected BERemoteClassWCam wcam = null;        // <-V8.6 A
                                                                                        
        private const int RETENTION_MAX = 65535;

        #region << インターフェイス実装 >>
        /// <summary>
        /// サービス環境設定
        /// </summary>
        /// <param name="info">サービス情報</param>
        /// <returns>エラーコード</returns>
        public BesErrorID Init(ServiceForBECInfo info)
        {
            ThrowDisposeExcept();

            // Init does nothing once a connection object exists; it returns ErrorSuccessNoNeed and
            // keeps the existing objects and the info given by the earlier call.
            if (this.clientCom != null)
            {
                return BesErrorID.ErrorSuccessNoNeed;
            }
            // The settings are stored before anything is created, so Start can rerun Init with the
            // same values after Stop has cleared clientCom. They stay stored even when creation
            // fails.
            this.info = info;
            try
            {
                // 通信の初期化
                this.clientCom = CreateNetworkInstance.CreateTcpCom(info.hostName, info.portBEC);
                // リモートアップデートの初期化
                this.remoteUpForBEC = CreateServerInstance.CreateRemoteUpdateServerFocBEC();
                // A failed Init of the update server is turned into an exception so that the catch
                // below releases both objects the same way.
                if (!BesErrorUtl.IsSuccess(this.remoteUpForBEC.Init(info.hostName, info.portBEUpdate, info.portBEUpdateAdmin)))
                {
                    throw new Exception("Can not init remoteupdateForBEC");
                }
            }
            catch (Exception ex)
            {
                // The rollback releases and nulls whatever was created. This leaves clientCom
                // null, so a later Init or Start creates everything again instead of returning
                // ErrorSuccessNoNeed.
                if (this.clientCom != null)
                {
                    this.clientCom.Close();
                    this.clientCom.Dispose();
                    this.clientCom = null;
                }
                if (this.remoteUpForBEC != null)
                {
                    CreateServerInstance.Dispose(this.remoteUpForBEC);
                    this.remoteUpForBEC = null;
                }
                BesOutputLog.OutputError(ex.Message);
                return BesErrorID.ErrorGenericCreate;
            }
            return BesErrorID.ErrorSuccess;
        }

        
        // <v9.0 A-Start 
        /// <summary>
        /// アップデート処理ハンドラ
        /// </summary>
        /// <param name="sender">該当通信オブジェクト</param>
        /// <param name="e">アップデート結果情報</param>
        public void UpdateHandler(object sender, ref RemoteUpdateArgs e)
        {
            // Any exception here is swallowed, including a failed cast of e at the next line, so
            // the update server gets no signal back from this handler.
            try
            {
                var arg = (RemoteUpdateArgsForServer)e;
                DBHardwareManager man = null;
                string logSoftCode = null;
                // A database manager exists only for the two back-end hardware types. For any
                // other type, or when there is no hardware, man and logSoftCode stay null, and
                // only the success branch still acts by calling SetUpdateData.
                if(arg.Hardware.HasValue) {
                    if ("BackEndOperate" == arg.Hardware.Value.type) {
                        man = new DBHardwareManager(MachineType.BEOperate, Base.SoftwareID.BEOperate, arg.Hardware.Value, arg.Version);
                        logSoftCode = ICVResource.GetString("<RES>BERemoteClass_MngDB.UpdateUpload.BECOfficer");
                    }
                    else if ("BackEndAdmin" == arg.Hardware.Value.type) {
                        man = new DBHardwareManager(MachineType.BEAdmin, Base.SoftwareID.BEAdmin, arg.Hardware.Value, arg.Version);
                        logSoftCode = ICVResource.GetString("<RES>BERemoteClass_MngDB.UpdateUpload.BECAdmin");
                    }
                }
                // On success the update path and version are filled in only when the hardware
                // check passes; otherwise SetUpdateData receives null for both.
                if(arg.UpdateResult == ULErrorID.Success) {
                    string path = null;
                    string ver = null;
                    if (man != null && ULErrorUtl.IsSuccess(man.CheckHardwareInfo())) {
                        path = man.UpdateFile;
                        ver = man.Version;
                    }
                    if (arg.Hardware.HasValue) {
                        // ログ出力
                        BERemote.OutputUpdateLog(logSoftCode, arg.Hardware.Value, arg.Version, ver, ULErrorID.Success, true, false);
                    }
                    arg.SetUpdateData(path, ver);
                }
                else if (arg.UpdateResult == ULErrorID.MasterBinBlankFile) {
                    if (man != null) {
                        if (arg.Hardware.HasValue) {
                            // ソフト起動時処理の場合かつ、以下の条件の場合はログ出力する
                            // 指定パスが空ファイル：ただし、ver.binと Data.setのパスは除外する
                            BERemote.OutputUpdateLog(logSoftCode, arg.Hardware.Value, null, arg.Version, ULErrorID.Success, true, true);
                        }
                        BesOutputLog.OutputUpdateResult(man.Hardware.name ,man.Software, man.Version, ULErrorUtl.IsSuccess(arg.UpdateResult), (int)arg.UpdateResult);
                        man.UpdateResult(arg.UpdateResult, false);
                    }
                }
                else {
                    // For any other failure the result is always recorded on the manager. The log
                    // lines are written only while the manager reports that no update is in
                    // progress.
                    if (man != null) {
                        // 空ファイルでない場合はダウンロード失敗ログ出力
                        if (!man.IsUpdating())
                        {
                            if (arg.Hardware.HasValue) {
                                BERemote.OutputUpdateLog(logSoftCode, arg.Hardware.Value, null, arg.Version, ULErrorID.Success, true, true);
                            }
                            // 1.5.1.6 A 途中更新処理(アップデートエージェントの再起動などで更新中の場合に呼ばれることがあるが、ログを出力するのは./bin/ver.bin更新完了の前に任せる)
                            BesOutputLog.OutputUpdateResult(man.Hardware.name,man.Software, man.Version, ULErrorUtl.IsSuccess(arg.UpdateResult), (int)arg.UpdateResult);
                        }
                        man.UpdateResult(arg.UpdateResult, false);
                    }
                }
            }
            catch { }
        }
        // <v9.0 A-End

        /// <summary>
        /// サービス開始
        /// </summary>
        /// <param name="handler">イベント通知ハンドラ</param>
        /// <returns>エラーコード</returns>
        public BesErrorID Start(ServiceForBECHandler handler)
        {   
            ThrowDisposeExcept();

            // When clientCom is null (Init never ran, or Stop cleared it), Start reinitialises
            // from the stored info. A failure there is reported as a parameter error, not a
            // creation error.
            if (this.clientCom == null
                && !BesErrorUtl.IsSuccess(this.Init(this.info)))
            {
                BesOutputLog.OutputError("Invalid Parameter");
                return BesErrorID.ErrorGenericParam;
            }
            try
            {
                // stopFlag is cleared before the listener starts so the first packets are
                // accepted. The catch sets it again, but it leaves open the objects created by
                // Init; they are released only by Stop.
                this.stopFlag = false;
                // Listenスレッド開始
                if (!BesErrorUtl.IsSuccess(this.clientCom.StartListener(ListenerHandler, this)))
                {
                    throw new Exception("Listener error");
                }
                // UpdateHandler is registered here, so update results arrive only after Start has
                // succeeded.
                if (!BesErrorUtl.IsSuccess(this.remoteUpForBEC.Start(UpdateHandler)))
                {
                    throw new Exception("Can not start remoteupdateForBEC");
                }
            }
            catch (Exception ex)
            {
                this.stopFlag = true;
                BesOutputLog.OutputError(ex.Message);
                return BesErrorID.ErrorGenericCreate;
            }
            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// サービス停止
        /// </summary>
        /// <returns>エラーコード</returns>
        public BesErrorID Stop()
        {
            ThrowDisposeExcept();

            // The wait subtracts TickCount values, so it measures elapsed time even across the
            // counter's wrap. With 500 ms sleeps it polls at most about 20 times. After 10000 ms
            // it goes on closing while requests may still be running.
            int cur = Environment.TickCount;
            // stopFlag is set before the wait, so packets that arrive meanwhile are answered with
            // Nosupport instead of adding to procCount.
            this.stopFlag = true;
            // プロセス終了待ち（最大10秒）
            while (this.procCount > 0 && Environment.TickCount - cur < 10000)
            {
                Thread.Sleep(500);
            }
            // TCPのクローズ
            if (this.clientCom != null)
            {
                this.clientCom.Close();
                this.clientCom.Dispose();
                this.clientCom = null;
            }
            // リモートアップデートのクローズ
            if (this.remoteUpForBEC != null)
            {
                CreateServerInstance.Dispose(this.remoteUpForBEC);
                this.remoteUpForBEC = null;
            }
            // Stop always reports success, even when the wait ran out.
            return BesErrorID.ErrorSuccess;
        }

        protected override bool Dispose(bool disposing)
        {
            if (disposing)
            {
                // Disposing calls Stop only when disposing is true.
                Stop();
            }
            return true;
        }
        #endregion

        #region << TCPの受信処理 >>
        /// <summary>
        /// Listenerのハンドラメソッド
        /// </summary>
        /// <param name="sender">該当通信オブジェクト</param>
        /// <param name="e">Listen情報</param>
        protected void ListenerHandler(object sender, ListenerEventArgs e)
        {
            if (sender == null || e == null)
            {
                BesOutputLog.OutputError("ListenerHandler Invalid Parameter");
                return;
            }

            ITcpCom com = (ITcpCom)e.Com;
            // Every accepted connection is set up the same way before any data is read from it.
            com.BlockReceive = true;
            // Files that come with a request are saved in the temp folder (NetBase takes a
            // TempPath ending in "\\" as a folder).
            com.TempPath = Lorvolin.PRIVATRA.ICV.Utility.TempManager.GetTempPath() + "\\";
            // From here on, each packet and the end of the connection reach ReceiveTcpHandler.
            com.StartReceive(ReceiveTcpHandler);
        }

        // 受信スレッドを生成する呼び出し引数
        class ThreadArgs
        {
            public ITcpCom com;
            public ReceiveNetEventArgs e;
        }

        /// <summary>
        /// 受信時のハンドラメソッド
        /// </summary>
        /// <param name="sender">該当通信オブジェクト</param>
        /// <param name="e">受信情報</param>
        protected void ReceiveTcpHandler(object sender, ReceiveNetEventArgs e)
        {
            // The connection and the event are bundled into one object because Thread.Start passes
            // a single argument.
            ThreadArgs args = new ThreadArgs();
            args.com = (ITcpCom)sender;
            args.e = e;

            // A null event marks the end of the connection. Under the verifyList lock, any
            // asynchronous hash still running for this remote endpoint is aborted and removed, and
            // then the connection is closed and disposed.
            if (args.e == null)
            {
                IIntegrityChecker asyncHash;
                // ベリファイの中断
                // 自分がベリファイリストにあればもう不要なので消してあげましょ
                lock (this.verifyList)
                {
                    if (args.com.RemotePoint != null)
                    {
                        asyncHash = CreateBaseInstance.CreateIntegrityChecker();
                        if (this.verifyList.TryGetValue(args.com.RemotePoint, out asyncHash))
                        {
                            asyncHash.AbortAsyncHashCreate();
                            this.verifyList.Remove(args.com.RemotePoint);
                        }
                    }
                }
                args.com.Close();
                args.com.Dispose();
                return;
            }            
            // A packet with no data object is logged and gets no reply.
            if (args.e.DataPack == null)
            {
                BesOutputLog.OutputError("Invalid receive object");
                return;
            }
            if (!this.stopFlag)
            {
                // File-get requests run on their own thread. procCount is raised before the thread
                // starts, so Stop's wait already counts it; BECRequestThread lowers it in its
                // finally block.
                if ((args.e.DataPack.PackID & (int)ProcID.KindMask) == (int)ProcID.FileGetKind)
                {
                    // 受信処理を行うスレッドを作成
                    Thread t = new Thread(this.BECRequestThread);
                    t.Name = "BEC Request Thread (ServiceForBEC)";
                    Interlocked.Increment(ref this.procCount);
                    t.Start(args);
                    return;
                }
                // それ以外はここで処理する
                Interlocked.Increment(ref this.procCount);
                BECRequestThread(args);
            }
            else
            {
                // While stopping, the client still gets a final failed reply with Nosupport
                // instead of silence.
                SendDataPack pack = null;
                BaseEventArgs end_param = new BaseEventArgs();
                end_param.ProcID = (ProcID)args.e.DataPack.PackID;
                end_param.IsSuccess = false;
                end_param.End = true;
                end_param.ErrorErrID = DBErrorID.Nosupport;
                pack = new SendDataPack(SendDataPack.NORMAL_DATA, 1, end_param);
                args.com.SendData(ref pack, false, null);
            }
        }

        /// <summary>
        /// BECからのリクエストを処理するスレッド
        /// </summary>
        /// <param name="param">起動情報　類型:TreadArgs</param>
        protected void BECRequestThread(object param)
        {
            // All early returns are inside the try block, so the finally always lowers the
            // procCount that the caller raised, including for invalid arguments.
            try
            {
                if (param == null)
                {
                    BesOutputLog.OutputError("BECRequestThread Invalid Parameter");
                    return;
                }
                ThreadArgs args = (ThreadArgs)param;
                if (args.com == null)
                {
                    BesOutputLog.OutputError("ListenerHandler Invalid Parameter");
                    return;
                }

                if (args.e == null)
                {
                    args.com.Close();
                    args.com.Dispose();
                    return;
                }
                if (args.e.DataPack == null)
                {
                    BesOutputLog.OutputError("Invalid receive object");
                    return;
                }

                // Only the kind bits selected by KindMask pick the handler. The full ID is passed
                // on inside the packet so each Proc method can pick the exact operation.
                ProcID procID = (ProcID)args.e.DataPack.PackID;
                SendDataPack pack = args.e.DataPack;
                // 処理のIDにあわせて処理を分ける
                if ((procID & ProcID.KindMask) == ProcID.UserKind)
                {
                    // Each Proc method gets the packet and the connection by reference. Exceptions
                    // from them are only logged by the catch below, and no further reply is sent
                    // from here.
                    ProcUser(ref pack, ref args.com);
                }
                else if ((procID & ProcID.KindMask) == ProcID.ContentsKind)
                {
                    ProcVideo(ref pack, ref args.com, args.e.FilePath);
                }
                else if ((procID & ProcID.KindMask) == ProcID.GroupKind)
                {
                    ProcGroup(ref pack, ref args.com);
                }
                else if ((procID & ProcID.KindMask) == ProcID.CaseFileKind)
                {
                    ProcCaseFile(ref pack, ref args.com);
                }
                else if ((procID & ProcID.KindMask) == ProcID.Settingkind)
                {
                    ProcSetting(ref pack, ref args.com);
                }
                else if ((procID & ProcID.KindMask) == ProcID.LogKind)
                {
                    ProcLog(ref pack, ref args.com);
                }
                else if ((procID & ProcID.KindMask) == ProcID.MachineSetKind)
                {
                    ProcMachineSetting(ref pack, ref args.com, args.e.FilePath);
                }
                else if ((procID & ProcID.KindMask) == ProcID.FreeFieldKind)
                {
                    ProcFreeField(ref pack, ref args.com);
                }
                else if ((procID & ProcID.KindMask) == ProcID.ClassifyKind)
                {
                    ProcClassify(ref pack, ref args.com);
                }
                else if ((procID & ProcID.KindMask) == ProcID.WCamKind) // <v5.5.1_8.7
                {
                    ProcWCam(ref pack, ref args.com);
                }                                                                    
                else
                {
                    // サポートされていないIDならエラーで応答
                    SendDataPack errpack = null;
                    BaseEventArgs end_param = new BaseEventArgs();
                    end_param.ProcID = procID;
                    end_param.IsSuccess = false;
                    end_param.End = true;
                    end_param.ErrorErrID = DBErrorID.Nosupport;
                    errpack = new SendDataPack(SendDataPack.NORMAL_DATA, 1, end_param);
                    args.com.SendData(ref errpack, false, null);
                }
            }
            catch (Exception ex)
            {
                // The exception message is logged and the request ends; the finally still lowers
                // procCount.
                BesOutputLog.OutputError(ex.Message);
            }
            finally
            {
                Interlocked.Decrement(ref this.procCount);
            }
        }
        #endregion

        /// <summary>
        /// 分類情報技術仕様追加・更新・削除処理
        /// </summary>
        /// <param name="pack">受信データ</param>
        /// <param name="com">通信オブジェクト</param>
        protected void ProcClassify(ref SendDataPack pack, ref ITcpCom com)
        {
            // 引数が不正なら例外
            if (pack == null || com == null)
            {
                // This exception reaches BECRequestThread, which only logs it; no reply is sent
                // for a missing packet or connection.
                throw new Exception("Invalid param");
            }

            // 切り分け
            SendBECPack ssp = (SendBECPack)pack.DataObject;
            ProcID procID = (ProcID)pack.PackID;

            // 出来上がった応答
            SendDataPack ansPack = null;

            // The manager is created for every request and disposed in the finally block,
            // whichever branch runs.
            IClassifyManager manager = CreateBaseInstance.CreateClassifyManager(true);
            // ProcKey fills the upper 32 bits and ProcUser the lower 32. Casting ProcUser to uint
            // keeps it from touching the upper half. For example, ProcKey 3 and ProcUser 7 give 3
            // × 4294967296 + 7 = 12884901895.
            manager.ProcessUserID = (((long)ssp.ProcKey) << 32) | (uint)ssp.ProcUser;

            ClassifyEventArgs end_param = null;     // <v8.4 

            // 処理の振り分け
            try
            {
                if (procID == ProcID.ClassifyAdd)           // 1稼働状況一覧分類ハードウェア情報技術仕様追加要求
                {
                    // Each branch casts the payload to the type its request expects; a payload of
                    // another type throws and takes the error-reply path below.
                    ClassifySet param = (ClassifySet)ssp.DataObject;
                    AddClassify(manager, procID, ref param, out ansPack);
                }
                else if (procID == ProcID.ClassifyDel)      // 分類情報技術仕様削除要求
                {
                    ClassifyDel param = (ClassifyDel)ssp.DataObject;
                    DelClassify(manager, procID, ref param, out ansPack);
                }
                else if (procID == ProcID.ClassifyChangeInfo)   // 分類分類情報技術仕様 変更要求
                {
                    ClassifyChangeInfo param = (ClassifyChangeInfo)ssp.DataObject;
                    ChangeClassify(manager, procID, ref param, out ansPack);
                }
                else if (procID == ProcID.ClassifySearch)   // 分類情報技術仕様検索要求
                {
                    ClassifySearchParam param = (ClassifySearchParam)ssp.DataObject;
                    SearchClassify(manager, procID, ref param, out ansPack);
                }
                    
                else if (procID == ProcID.ClassifyPatternAdd)           // 1稼働状況一覧分類ハードウェア情報技術仕様追加要求
                {
                    ClassifyPatternSet param = (ClassifyPatternSet)ssp.DataObject;
                    AddClassifyPattern(manager, procID, ref param, out ansPack);
                }
                else if (procID == ProcID.ClassifyPatternDel)      // 分類情報技術仕様削除要求
                {
                    ClassifyPatternDel param = (ClassifyPatternDel)ssp.DataObject;
                    DelClassifyPattern(manager, procID, ref param, out ansPack);
                }
                else if (procID == ProcID.ClassifyPatternChangeInfo)   // 分類分類情報技術仕様 変更要求
                {
                    ClassifyPatternChangeInfo param = (ClassifyPatternChangeInfo)ssp.DataObject;
                    ChangeClassifyPattern(manager, procID, ref param, out ansPack);
                }
                else if (procID == ProcID.ClassifyPatternSearch)   // 分類情報技術仕様検索要求
                {
                    ClassifyPatternSearchParam param = (ClassifyPatternSearchParam)ssp.DataObject;
                    SearchClassifyPattern(manager, procID, ref param, out ansPack);
                }
                else if (procID == ProcID.ClassifyPatternBlngHW)        // ハードウェア情報登録（分類技術情報） 所属グループ更新要求
                {
                    ClassifyPatternBelongHW param = (ClassifyPatternBelongHW)ssp.DataObject;
                    BelongToClassifyForHW(manager, procID, ref param, out ansPack);
                }
                else if (procID == ProcID.ClassifyPatternBlngHWGroup)   // 分類技術情報 所属グループID登録更新
                {
                    ClassifyPatternBelongHWGroup param = (ClassifyPatternBelongHWGroup)ssp.DataObject;
                    BelongToClassifyForHWGroup(manager, procID, ref param, out ansPack);
                }
                else if (procID == ProcID.ClassifyFileSearch)   // <v5.4 A App※bat形式の判定クエリを クライアントからBEへ受け渡し。
                {
                    ClassifyFileSearch param = (ClassifyFileSearch)ssp.DataObject;      
                    ClassifyFileSearch(manager, procID, ref param, out ansPack);
                }
                else
                {
                    // サポートされていないIDならエラーで応答
                    end_param = new ClassifyEventArgs(procID);      // <v8.4 
                    end_param.End = true;
                    end_param.ErrorErrID = DBErrorID.Nosupport;
                    end_param.IsSuccess = false;

                    // Unlike the unsupported-kind reply in BECRequestThread, this one passes
                    // procID as the second SendDataPack argument instead of 1.
                    ansPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)procID, end_param);
                }
                // 応答を送る
                if (ansPack != null && SendResult(ref com, ref ansPack) != BesErrorID.ErrorSuccess)
                {
                    throw new Exception("Error to send result");
                }
            }
            catch (Exception ex)
            {
                // エラーなら中断して応答を送る
                end_param = new ClassifyEventArgs(procID);      // <v8.4
                end_param.End = true;
                end_param.ErrorErrID = DBErrorID.ErrorInServer;
                end_param.ErrorErr = ex.Message;
                end_param.IsSuccess = false;

                ansPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)procID, end_param);

                if (ansPack != null && SendResult(ref com, ref ansPack) != BesErrorID.ErrorSuccess)
                {
                    throw new Exception("Error to send result");
                }

                // The exception is thrown again with only its message, so BECRequestThread logs
                // it. If the error reply itself cannot be sent, the send exception at the line
                // above is thrown instead.
                throw new Exception(ex.Message);
            }
            finally
            {
                // The manager is released on every path, including after the exception thrown
                // again from the catch.
                manager.Dispose();
                manager = null;
            }
        }
    }
}
