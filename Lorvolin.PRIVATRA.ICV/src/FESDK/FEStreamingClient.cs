using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.Reflection;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using Lorvolin.PRIVATRA.ICV.COMMON;
using Lorvolin.PRIVATRA.ICV.NETWORK;
using Lorvolin.PRIVATRA.ICV.APFW.Core;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// Streaming利用(AVC)
    /// </summary>
    [System.Reflection.Obfuscation( Exclude = false, Feature = "-constants" )]
    partial class FEStreamingClient : FEDisposable
    {
        #region Variable

        /// <summary>
        /// Prefix placed in front of every AppLogger message from this class, so its lines can be
        /// picked out of the shared application log; OutputExdLogging writes the same text as a
        /// literal instead of reading this field.
        /// </summary>
        private static readonly String logHead = "<<Strm>>";                            //!< ログ識別子

        /// <summary>
        /// Source of every device operation used here: VPU control, port numbers, officer info and
        /// hardware info. It is supplied once by the constructor and never replaced.
        /// </summary>
        private BECommunication beCom = null;                                           //!< コマンド通信
        /// <summary>
        /// Listener created by Start(); a non-null value is what makes a second Start() return
        /// Error, and only Stop(true, …), reached from Dispose, closes it and sets it back to null.
        /// </summary>
        private ITcpCom tcpCom = null;                                                  //!< TCP通信キャンセル用
        private ReceiveDataHandler tcpReceiveDataHanderWrapper = null;                  //!< TCPコールバック
        /// <summary>
        /// Logger from FESDK.GetLogging(). Both timer handlers call it without a null check when
        /// CheckDispose(true) fails, while the Output*Logging helpers check for null first.
        /// </summary>
        private ICVLoggingForFE log = null;                                             //!< ログ(String)   

        /// <summary>
        /// Created lazily under keepAliveTimerLock and disposed and set to null on every stop. The
        /// handler disposes it on entry and creates a new one on exit, so each tick runs on a fresh
        /// timer instance.
        /// </summary>
        private System.Threading.Timer keepAliveTimer = null;                           //!< Keep aliveタイマ
        /// <summary>
        /// Re-arming registration timer: 5 s after construction, after a list change or while
        /// officer info is missing, then 45 s after each completed registration pass.
        /// </summary>
        private System.Timers.Timer registTargetTimer = null;                           //!< 定期的なIPアドレスの登録

        // タイムアウト定数
        private const int timerInitInterval = 5000;                                     //!< 初期化後の登録までのタイマ
        /// <summary>
        /// Period used after a completed registration pass. StartRegistTargetTimer ignores a
        /// request for the interval already running, so asking for 45000 again does not push the
        /// next tick back.
        /// </summary>
        private const int timerRegistInterval = 45000;                                 //!< 定期的な登録のタイマ

        /// <summary>
        /// Start(string, …) refuses a new target once reqList.ActiveNum has reached this count, so
        /// with 1 only one FE host receives the stream at a time.
        /// </summary>
        private const int strmMaxNum = 1;                                               //!< Streaming受信の最大数

        // 返信定数
        private const int resultCmdId = 1003;                                           //!< 返信識別子
        /// <summary>
        /// Result value placed in failure replies; success replies carry 0.
        /// </summary>
        private const int resultFailure = 0x100009;                                     //!< 失敗時の結果コード

        // リストと保護情報
        private RequestList reqList = new RequestList();                                //!< Live映像制御コマンド受信IPリスト
        /// <summary>
        /// Hosts that SetStreamingList removed from reqList, waiting for the next registration tick
        /// to send them UnRegistTarget before the list is cleared. A host named again in
        /// SetStreamingList is taken out of this list at once.
        /// </summary>
        private RequestList unreqList = new RequestList();                              //!< Live映像制御コマンド受信IPリスト

        /// <summary>
        /// Period in milliseconds of the keep-alive timer; the same value is used again each time
        /// the handler re-creates the timer.
        /// </summary>
        private int keepAliveInterval = 30 * 1000;                                      //!< Keep alive間隔(msec)
        /// <summary>
        /// Passed to ChkSendInterval as milliseconds: an active host whose last successful timed
        /// send is at least this old makes the keep-alive tick stop streaming without a close
        /// notice.
        /// </summary>
        private int keepAliveTimeOut = -1;                                              //!< Keep alive受信タイムアウト(msec)
        /// <summary>
        /// Guards creation, re-arming and disposal of keepAliveTimer, which happen both on the
        /// calling thread and on timer callback threads.
        /// </summary>
        private object keepAliveTimerLock = new object();                               //!< Keep aliveロックオブジェクト
        #endregion

        #region Property

        /// <summary>
        /// FrontへのStreaming送信可否
        /// </summary>
        /// <returns>送信可否(true:可能，false:不可能)</returns>
        public bool IsStreamingViaFE()
        {
            // True once the active counter of reqList is positive, that is after a successful
            // Open; NotifyCallback uses it to decide whether most state changes are forwarded at
            // all.
            return reqList.Active;
        }

        #endregion

        #region Initialize / Dispose

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FEStreamingClient(BECommunication beCom)
        {
            // リソース作成
            this.beCom = beCom;
            // Construction arms both timers but does not open the TCP listener; Start() must be
            // called before any command can arrive.
            tcpReceiveDataHanderWrapper = new ReceiveDataHandler(ReceiveHandler);
            // Must be set before either timer can fire, since both timer handlers call
            // log.OutputErrLogging without checking it for null.
            log = FESDK.GetLogging();

            // ログ
            ICVApplication.AppLogger.Info("{0} Initialize", logHead);

            // 登録
            StartRegistTargetTimer(timerInitInterval);
            // 死活開始
            StartKeepAliveTimer(keepAliveInterval);
        }

        /// <summary>
        /// Dispose
        /// </summary>
        protected override bool Dispose(bool disposing)
        {
            // Timers are stopped first so no new tick re-registers hosts or sends keep-alives
            // while the lists are torn down. Stop(true, false) then closes the listener, sends
            // UnRegistTarget to every reqList host, and exits live BE mode with a close notice if
            // a host was streaming.
            StopRegistTargetTimer();
            StopKeepAliveTimer();
            Stop( true, false );

            try
            {
                //終了通知

                ICVApplication.AppLogger.Info("{0} UdpClient Finish.", logHead);
                // RequestList.Dispose waits up to five minutes for pending asynchronous UDP sends,
                // closes the shared UDP sender and disposes every element; each element's Dispose
                // may wait up to 30 s for its send thread.
                reqList.Dispose();
                unreqList.Dispose();
                ICVApplication.AppLogger.Info("{0} Complete UdpClient Finish.", logHead);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error("{0} {1}", logHead, ex.Message);
            }

            ICVApplication.AppLogger.Info("{0} Exit", logHead);

            // Returns true even when disposing the lists threw; that error is only logged.
            return true;
        }

        #endregion
        #region リスト制御

        /// <summary>
        /// 送信対象の設定
        /// </summary>
        /// <param name="list">IPアドレスリスト</param>
        /// <returns>結果</returns>
        public ResultCode SetStreamingList(string[] list)
        {
            try
            {
                string[] formerList;
                // Set replaces reqList's contents with list: entries not in list are disposed and
                // returned in formerList, new hosts are added inactive, and hosts still listed
                // keep their element and active flag. Example: keys {A, B}, list {B, C} gives keys
                // {B, C} and formerList {A}. A null list makes Set return Error with formerList
                // null, and nothing changes in either list.
                ResultCode ret = reqList.Set(list, out formerList);

                // 登録を待たずに解除
                if (null != list && 0 < list.Length)
                {
                    // Each requested host is taken out of unreqList so a pending registration tick
                    // does not send UnRegistTarget to a host that is wanted again.
                    for (int xx = 0; xx < list.Length; ++xx)
                    {
                        unreqList.Clear(list[xx]);
                    }
                }

                if (null != formerList && 0 < formerList.Length)
                {
                    // Add is Set under another name, so unreqList is replaced by formerList rather
                    // than extended: hosts dropped by an earlier call and not yet unregistered are
                    // discarded. Start then marks every remaining entry active.
                    unreqList.Add(formerList);
                    unreqList.Start();
                }

                if (ResultCode.Success == ret)
                {
                    // The registration timer is moved back to the 5 s interval whenever any host
                    // was added or removed; if the 5 s timer is already running, its countdown is
                    // not restarted.
                    if ((null != list && 0 < list.Length) || (null != formerList && 0 < formerList.Length))
                    {
                        // 登録したので、タイマをかけ直す
                        StartRegistTargetTimer(timerInitInterval);
                    }
                }

                // The result of Set is returned; an exception from the unreqList steps is logged
                // and turned into Error.
                return ret;
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error("{0} {1}", logHead, ex.Message);
                return ResultCode.Error;
            }
        }

        /// <summary>
        /// 送信対象登録タイマ開始
        /// </summary>
        /// <param name="interval">間隔</param>
        private void StartRegistTargetTimer(int interval)
        {
            // A negative interval is ignored and leaves any running timer untouched.
            if (0 > interval)
            {
                return;
            }

            if (null != registTargetTimer)
            {
                // Same interval already running: the timer is kept, so repeated requests neither
                // restart nor delay it.
                if (interval == registTargetTimer.Interval)
                {
                    return;
                }
                // A different interval disposes the old timer and builds a new one, which restarts
                // the countdown from now.
                StopRegistTargetTimer();
            }

            ICVApplication.AppLogger.Info("{0} Start regist timer({1}).",
                logHead, interval.ToString());

            // The System.Timers timer keeps its default AutoReset, so it fires repeatedly at this
            // interval on a thread-pool thread until it is replaced or stopped.
            registTargetTimer = new System.Timers.Timer();
            registTargetTimer.Interval = interval;
            registTargetTimer.Elapsed += new System.Timers.ElapsedEventHandler(RegistTargetTimerHandler);
            registTargetTimer.Enabled = true;
        }

        /// <summary>
        /// 送信対象登録タイマ終了
        /// </summary>
        private void StopRegistTargetTimer()
        {
            // Returns at once when no timer exists; otherwise disposal exceptions are swallowed
            // and the field is always cleared.
            if (null == registTargetTimer)
            {
                return;
            }

            try
            {
                if (null != registTargetTimer)
                {
                    registTargetTimer.Enabled = false;
                    registTargetTimer.Stop();
                    registTargetTimer.Dispose();
                }
            }
            catch {}

            registTargetTimer = null;

        }

        /// <summary>
        /// Keep aliveタイマ開始
        /// </summary>
        /// <param name="interval">間隔</param>
        private void StartKeepAliveTimer(int interval)
        {
            // A negative interval is ignored and leaves the running timer, if any, in place.
            if (0 > interval)
            {
                return;
            }

            // Any existing timer is disposed first, so the block below normally creates a new one.
            StopKeepAliveTimer();
            ICVApplication.AppLogger.Info("{0} Start keep alive timer({1} / {2}).",
                logHead, interval.ToString(), keepAliveTimeOut.ToString());

            lock (keepAliveTimerLock)
            {
                if (null == keepAliveTimer)
                {
                    keepAliveTimer = new System.Threading.Timer(
                        new TimerCallback(KeepAliveTimerHandler));
                }
                // Change sets both due time and period to interval, making the timer periodic; the
                // handler still disposes and re-creates it on every tick.
                keepAliveTimer.Change(interval, interval);
            }
        }

        /// <summary>
        /// Keep aliveタイマ終了
        /// </summary>
        private void StopKeepAliveTimer()
        {
            try
            {
                lock (keepAliveTimerLock)
                {
                    if (keepAliveTimer != null)
                    {
                        keepAliveTimer.Dispose();
                        keepAliveTimer = null;
                    }
                }
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error("{0} {1}", logHead, ex.Message);
            }
        }

        /// <summary>
        /// 設定リストへの登録
        /// </summary>
        /// <param name="ipaddress">IPアドレス</param>
        /// <returns>結果</returns>
        private ResultCode Start(string ipaddress, int rcvPortA, int rcvPortV, int rcvPortM, int videoCh, int audioCh)
        {
            ResultCode ret = ResultCode.Error;

            try
            {
                // 同時配信not support
                if (strmMaxNum <= reqList.ActiveNum)
                {
                    return ResultCode.Error;
                }

                // Live BE映像配信開始
                bool rcvtarget = reqList.Active;
                // reqList.Start(ip) fails for a host that SetStreamingList never put into reqList;
                // the thrown exception is caught below and the Error code returned.
                if (ResultCode.Success != (ret = reqList.Start(ipaddress)))
                {
                    throw new Exception("Cannot add request list.");
                }

                if (false == rcvtarget)
                {
                    // InitLiveBE receives the device-side audio, video and meta receive ports from
                    // PortInformation together with the host's own audio, video and meta ports and
                    // the channels requested by the Open command.
                    if (ResultCode.Success != (ret = beCom.VPUControl.InitLiveBE(ipaddress, beCom.PortInformation.StreamingAudioRecieve, beCom.PortInformation.StreamingVideoRecieve, beCom.PortInformation.StreamingMetaRecieve, rcvPortA, rcvPortV, rcvPortM, videoCh, audioCh, true)))
                    {
                        throw new Exception("Cannot init live be.");
                    }
                    ICVApplication.AppLogger.Info("{0} Initialize to live be mode.", logHead);
                }

                // The Streaming status flag is set after every successful start; the Stop paths
                // clear it only when no host remains active.
                VpuControl.vpuStatus.SetMode(VPUStatus.Status.Streaming);

                return ResultCode.Success;
            }
            catch (Exception ex)
            {
                // The last ResultCode obtained is returned, so a failing InitLiveBE surfaces its
                // own code. The host may already be marked active at that point; CommandOpen's
                // failure path calls Stop(host) to clear the mark.
                ICVApplication.AppLogger.Error("{0} {1}:{2}", logHead, ex.Message, ret.ToString());
                return ret;
            }
        }

        /// <summary>
        /// 設定リストから削除
        /// </summary>
        /// <param name="ipaddress">IPアドレス</param>
        /// <returns>結果</returns>
        private ResultCode Stop(string ipaddress)
        {
            try
            {
                // Active is read before and after removing the host, so live BE mode is exited
                // only when this call turned the last active host off.
                bool rcvtarget = reqList.Active;
                // RequestList.Stop(ip) changes nothing for an unknown or already inactive host, so
                // a repeated Close leaves the counter and mode as they are.
                reqList.Stop(ipaddress);

                // Live BE映像配信終了
                if (true == rcvtarget)
                {
                    if (false == reqList.Active)
                    {
                        beCom.VPUControl.ExitLiveBE();
                        VpuControl.vpuStatus.ClearMode(VPUStatus.Status.Streaming);
                        ICVApplication.AppLogger.Info("{0} Exit to live be mode.", logHead);
                    }
                }
                return ResultCode.Success;
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error("{0} {1}", logHead, ex.Message);
                return ResultCode.Error;
            }
        }

        #endregion
        #region リクエスト受信制御

        /// <summary>
        /// コマンド受信開始(TCP)
        /// </summary>
        /// <returns>結果</returns>
        public ResultCode Start()
        {
            // One listener per instance: a second call while tcpCom is set returns Error without
            // touching the existing listener.
            if (null != tcpCom)
            {
                return ResultCode.Error;
            }

            ResultCode ret = ResultCode.Error;

            try
            {
                // The listener uses the streaming command receive port from PortInformation; its
                // handler is registered on the next step.
                tcpCom = CreateNetworkInstance.CreateTcpCom(null, beCom.PortInformation.StreamingRecieveCommand);

                //コールバックハンドラを設定
                if (NETWORK.ErrorID.NTErrorID.Success !=
                    tcpCom.StartListener(ListenerHandler, null))
                {
                    throw new Exception("Start receive error");
                }

                ret = ResultCode.Success;
                ICVApplication.AppLogger.Info("{0} Start", logHead);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error("{0} {1}", logHead, ex.Message);
            }

            return ret;
        }

        /// <summary>
        /// コマンド受信終了(TCP)
        /// </summary>
        /// <returns>結果</returns>
        public ResultCode Stop()
        {
            // Ends streaming but keeps the listener open and the host list intact; only Dispose
            // passes finish = true to close the listener.
            return Stop(false, false);
        }

        /// <summary>
        /// コマンド受信終了(TCP)
        /// </summary>
        /// <returns>結果</returns>
        private ResultCode Stop(bool finish, bool keepAliveError)
        {
            try
            {
                // finish closes the listener and sends UnRegistTarget by UDP to every reqList host
                // before the streaming state is reset.
                if (finish)
                {
                    if (null != tcpCom)
                    {
                        tcpCom.Close();
                        tcpCom.Dispose();
                        tcpCom = null;
                    }
                    UnRegistStreamingTarget(reqList);
                }

                // Live BE exit and the close notice happen only if some host was active. The
                // notice is a ChangeState message carrying ReqClose with result 0, queued
                // asynchronously by TCP to active hosts only.
                if (this.reqList.Active)
                {
                    // Live BE映像配信終了
                    beCom.VPUControl.ExitLiveBE();
                    VpuControl.vpuStatus.ClearMode(VPUStatus.Status.Streaming);
                    ICVApplication.AppLogger.Info("{0} Exit to live be mode.", logHead);

                    // When the keep-alive check failed, no close notice is sent and only a log
                    // line is written.
                    if (false == keepAliveError)
                    {
                        StreamingNotifyFE.ParamRequestClose param_request_close = new StreamingNotifyFE.ParamRequestClose();
                        param_request_close.result = 0;
                        StreamingNotifyFE.Parameter param = new StreamingNotifyFE.Parameter();
                        param.type = StreamingCmndTypeFE.ReqClose;
                        param.cmdParam = param_request_close;
                        param.result = 0;
                        this.reqList.SendData(beCom.PortInformation.StreamingSendCommand, StreamingCmndTypeFE.ChangeState, 0,
                            new StreamingNotifyFE(param), true, true, false, true);
                    }
                    else
                    {
                        ICVApplication.AppLogger.Info("{0} Time out keep alive.", logHead);
                    }
                }

                // All elements are marked inactive, SendTime reset to DateTime.MaxValue and the
                // counter zeroed; this must come after SendData, which selects hosts whose Active
                // flag is true. Hosts stay in reqList for later Open commands.
                reqList.Stop();
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error("{0} {1}", logHead, ex.Message);
            }

            // Always Success; failures along the way are only logged.
            return ResultCode.Success;
        }

        #region リスナ

        /// <summary>
        /// リスナーからのイベント処理
        /// </summary>
        /// <param name="sender">AnalyzedIfSenderオブジェクト</param>
        /// <param name="e">イベント引数オブジェクト</param>
        protected void ListenerHandler(Object sender, ListenerEventArgs e)
        {
            // Events without a connection object are ignored and no receive handler is attached.
            if (null == e || null == e.Com)
            {
                return;
            }
            //コールバックハンドラを設定
            e.Com.StartReceive(ReceiveHandler);
        }

        /// <summary>
        /// AVC専用コマンド
        /// </summary>
        /// <param name="host">送信元</param>
        /// <param name="type">コマンドタイプ</param>
        /// <param name="obj">コマンド定義オブジェクト</param>
        /// <param name="id">返信有無(-1:なし)</param>
        /// <param name="sendobj">送信オブジェクト</param>
        protected void ReceiveSystemCommand(string host, StreamingCmndTypeFE type, Object obj, out int id, out object sendobj)
        {
            // Defaults mean no reply: an unsupported type, or obj not matching the expected
            // command class, is logged and leaves id -1 and sendobj null.
            id = -1;
            sendobj = null;

            try
            {
                ICVApplication.AppLogger.Info("{0} Start system command. / {1}", logHead, type.ToString());

                if (StreamingCmndTypeFE.Open == type)
                {
                    // 映像配信開始
                    CommandOpen(host, (OpenStreamingFE)obj, out id, out sendobj);
                }
                else if (StreamingCmndTypeFE.Close == type)
                {
                    // 映像配信終了
                    CommandClose(host, (CloseStreamingFE)obj, out id, out sendobj);
                }
                else
                {
                    throw new Exception("No support command[" + type.ToString() + "].");
                }
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error("{0} {1}", logHead, ex.Message);
            }
            finally
            {
                ICVApplication.AppLogger.Info("{0} Finish system command. / {1}", logHead, type.ToString());
            }
        }

        /// <summary>
        /// Streamingステータス
        /// </summary>
        /// <param name="chkStatus">Streamingステータス</param>
        /// <returns>実行可/不可(true/false)</returns>
        protected bool ChkStreamingStatus(ref StreamingResultFE.ResultCheckStatus chkStatus)
        {
            // Recording only sets a flag and never blocks. The remaining checks run in a fixed
            // order, and the first blocking condition sets its flag and returns false, leaving
            // later flags untouched. Example: config registration and ACC off both true sets only
            // vpuconfig.
            if (VpuControl.vpuStatus.IsRecord())
            {
                chkStatus.recording = true;
            }

            if (VpuControl.vpuStatus.IsRegistConfig())
            {
                chkStatus.vpuconfig = true;
                return false;
            }

            if (VpuControl.vpuStatus.IsAccOff())
            {
                chkStatus.accoff = true;
                return false;
            }

            if (VpuControl.vpuStatus.IsLidOpen())
            {
                chkStatus.lidOpen = true;
                return false;
            }

            if (VpuControl.vpuStatus.IsAdmin())
            {
                chkStatus.adminMode = true;
                return false;
            }

            // Start sets the Streaming status, so a second Open while a host is streaming stops
            // here with streamingOther set.
            if (VpuControl.vpuStatus.IsStreaming())
            {
                chkStatus.streamingOther = true;
                return false;
            }

            if (VpuControl.vpuStatus.IsStreamingBE())
            {
                chkStatus.streamingBE = true;
                return false;
            }

            return true;
        }

        /// <summary>
        /// 配信前モード変更
        /// </summary>
        /// <returns>実行可/不可(true/false)</returns>
        protected ResultCode ModeChange()
        {
            // 中断可能なものは中断する
            if (InternalMode.UPLOAD_MODE == beCom.VPUControl.GetMode()
                && beCom.IsFileUploading())
            {
                beCom.StopFileUpload();
            }

            if (InternalMode.EXPORT_MODE == beCom.VPUControl.GetMode()
                && beCom.VPUControl.IsImporting())
            {
                beCom.VPUControl.StopImporting(null);
            }

            if (InternalMode.DVD_MODE == beCom.VPUControl.GetMode()
                && null != beCom.VPUControl.GetDvdOperationInterface()
                && !beCom.VPUControl.GetDvdOperationInterface().IsBurning)
            {
                beCom.VPUControl.GetDvdOperationInterface().StopBurn(false);
            }

            // Archive mode counts as success with no mode change at all; admin mode is refused
            // with its own result code.
            if (InternalMode.ARCHIVE_MODE == beCom.VPUControl.GetMode())
            {
                return ResultCode.Success;
            }

            if (InternalMode.ADMIN_MODE == beCom.VPUControl.GetMode())
            {
                return ResultCode.CannotModeChangeForAdminMode;
            }

            // When the SDK lock is held for an upload, unlocking it is the whole result and
            // ChangeMode is not called; otherwise the device is switched to live mode and
            // ChangeMode's result is returned.
            if (SDKLockType.Upload == beCom.VPUControl.SDKLock)
            {
                // ファイルが上がってきていてVPUへの操作が抑止されているので
                // ロックを解除する
                return beCom.VPUControl.UnlockSDK();
            }
            else
            {
                return beCom.VPUControl.ChangeMode(InternalMode.LIVE_MODE);
            }
        }

        /// <summary>
        /// OPENコマンド
        /// </summary>
        /// <param name="host">送信元</param>
        /// <param name="obj">コマンド定義オブジェクト</param>
        /// <param name="id">返信有無(-1:なし)</param>
        /// <param name="sendobj">送信オブジェクト</param>
        /// <returns>成否(true:成功，false:失敗)</returns>
        protected bool CommandOpen(string host, OpenStreamingFE obj, out int id, out object sendobj)
        {
            id = -1;
            sendobj = null;
            ResultCode ret = ResultCode.Error;
            StreamingResultFE.ParamOpen result;
            result = new StreamingResultFE.ParamOpen();

            // チェックスルー
            StreamingResultFE.ResultCheckStatus chkStat;
            // All flags start false; ChkStreamingStatus sets at most one blocking flag plus
            // recording, and the struct is sent back to the host in both the success and the
            // failure reply.
            chkStat = new StreamingResultFE.ResultCheckStatus();
            chkStat.streamingBE = false;
            chkStat.vpuconfig = false;
            chkStat.accoff = false;
            chkStat.lidOpen = false;
            chkStat.adminMode = false;
            chkStat.recording = false;
            chkStat.streamingOther = false;

            try
            {
                // The empty exception message means this refusal logs only the prefix, and the
                // reply carries the flags explaining it.
                if (false == ChkStreamingStatus(ref chkStat))
                {
                    throw new Exception("");
                }

                //　モード変更
                if (ResultCode.Success != (ret = ModeChange()))
                {
                    throw new Exception("Cannot change live mode for streaming.");
                }

                // Live BE映像配信開始
                if (ResultCode.Success != (ret = Start(host, obj.config.audioDataPort,
                    obj.config.videoDataPort, obj.config.metaDataPort, obj.config.videoCh, obj.config.audioCh)))
                {
                    throw new Exception("Cannot start streaming[" + host + "].");
                }

                // SetVPUInfo receives the hardware info by reference, and the resulting object
                // goes into the success reply as hdIndo.
                HardwareInfo tmpInfo = new HardwareInfo("FrontEndStreaming", Environment.MachineName, null);
                beCom.SetVPUInfo(ref tmpInfo);

                // Success reply: Open type, an empty ParamOpen, result 0, the status flags and the
                // hardware info.
                id = resultCmdId;
                StreamingResultFE.Parameter param = new StreamingResultFE.Parameter();
                param.type = StreamingCmndTypeFE.Open;
                param.cmdParam = result;
                param.result = 0;
                param.chkStat = chkStat;
                param.hdIndo = tmpInfo;
                sendobj = new StreamingResultFE(param);

                ICVApplication.AppLogger.Info("{0} Start streaming[{1}]. / {2} {3}",
                    logHead, host, obj.config.audioDataPort.ToString(), obj.config.videoDataPort.ToString());

                return true;
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error("{0} {1}", logHead, ex.Message);

                // 中止
                Stop(host);

                // The failure reply matches the success reply except for resultFailure and no
                // hardware info; Stop(host) above runs on every failure, including refusals before
                // Start was reached.
                id = resultCmdId;
                StreamingResultFE.Parameter param = new StreamingResultFE.Parameter();
                param.type = StreamingCmndTypeFE.Open;
                param.cmdParam = result;
                param.result = resultFailure;
                param.chkStat = chkStat;
                sendobj = new StreamingResultFE(param);

                return false;
            }
        }

        /// <summary>
        /// CLOSEコマンド
        /// </summary>
        /// <param name="host">送信元</param>
        /// <param name="obj">コマンド定義オブジェクト</param>
        /// <param name="id">返信有無(-1:なし)</param>
        /// <param name="sendobj">送信オブジェクト</param>
        /// <returns>成否(true:成功，false:失敗)</returns>
        protected bool CommandClose(string host, CloseStreamingFE obj, out int id, out object sendobj)
        {
            id = -1;
            sendobj = null;

            try
            {
                // The host is stopped before the reply is decided; Stop catches its own errors, so
                // the catch below is reached when reading obj.config throws.
                Stop(host);

                // A reply is built only when the host asked for one; otherwise id stays -1 and
                // sendobj null.
                if (true == obj.config.reply)
                {
                    id = resultCmdId;
                    StreamingResultFE.ParamClose result;
                    result = new StreamingResultFE.ParamClose();
                    StreamingResultFE.Parameter param = new StreamingResultFE.Parameter();
                    param.type = StreamingCmndTypeFE.Close;
                    param.cmdParam = result;
                    param.result = 0;
                    param.chkStat = null;
                    sendobj = new StreamingResultFE(param);
                }
                return true;
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error("{0} {1}", logHead, ex.Message);

                // The failure path always replies, whatever the reply flag was.
                id = resultCmdId;
                StreamingResultFE.ParamClose result;
                result = new StreamingResultFE.ParamClose();
                StreamingResultFE.Parameter param = new StreamingResultFE.Parameter();
                param.type = StreamingCmndTypeFE.Close;
                param.cmdParam = result;
                param.result = resultFailure;
                param.chkStat = null;
                sendobj = new StreamingResultFE(param);

                return false;
            }
        }

        /// <summary>
        /// 映像配信コマンド受信
        /// </summary>
        /// <param name="type">コマンドタイプ</param>
        /// <param name="obj">コマンド定義オブジェクト</param>
        /// <param name="id">返信有無(-1:なし)</param>
        /// <param name="sendobj">送信オブジェクト</param>
        protected void ReceiveCommand(StreamingCmndTypeFE type, Object obj, out int id, out object sendobj)
        {
            id = -1;
            sendobj = null;

            // cmdType stays empty if the cast fails, so the finish log line then shows no command
            // type.
            string cmdType = "";
            try
            {
                // obj must be a StreamingCommandFE; the handler is chosen by command.config.type,
                // and the type parameter is only echoed in the fallback reply below.
                StreamingCommandFE command = (StreamingCommandFE)obj;
                cmdType = GetCmdTypeString(command);
                ICVApplication.AppLogger.Info("{0} Start command. /  {1}", logHead, cmdType);

                if (StreamingCmndTypeFE.DirectCommand == command.config.type)
                {
                    // コマンド送信
                    CommandDirectCommand((StreamingCommandFE.ParamDirectCommand)command.config.cmdParam,
                        command.config.chkState, out id, out sendobj);
                }
                else if (StreamingCmndTypeFE.GetDefaultChannel == command.config.type)
                {
                    // デフォルトチャンネル情報取得
                    CommandGetDefaultChannel((StreamingCommandFE.ParamGetDefaultChannel)command.config.cmdParam,
                        out id, out sendobj);
                }
                else if (StreamingCmndTypeFE.GetEnableChannel == command.config.type)
                {
                    // 配信チャンネル情報取得
                    CommandGetEnableChannel((StreamingCommandFE.ParamGetEnableChannel)command.config.cmdParam,
                        out id, out sendobj);
                }
                else if (StreamingCmndTypeFE.GetEnableAudioChannel == command.config.type)
                {
                    // 配信音声チャンネル情報取得
                    CommandGetEnableAudioChannel((StreamingCommandFE.ParamGetEnableAudioChannel)command.config.cmdParam,
                        out id, out sendobj);
                }
                else if (StreamingCmndTypeFE.GetOfficerInfo == command.config.type)
                {
                    // 制服PC情報取得
                    CommandGetOfficerInfo((StreamingCommandFE.ParamGetOfficerInfo)command.config.cmdParam,
                        out id, out sendobj);
                }
                else if (StreamingCmndTypeFE.GetRadarGun == command.config.type)
                {
                    // RADARGUN情報取得
                    CommandGetRadarGun((StreamingCommandFE.ParamGetRadarGun)command.config.cmdParam,
                        out id, out sendobj);
                }
                else if (StreamingCmndTypeFE.DirectCommandXML == command.config.type)
                {
                    // XML付きコマンド送信
                    CommandDirectCommandXML((StreamingCommandFE.ParamDirectCommandXml)command.config.cmdParam,
                        command.config.chkState, out id, out sendobj);
                }
                else if (StreamingCmndTypeFE.GetGPIConfig == command.config.type)
                {
                    // GPIO情報取得
                    CommandGetGPIConfig((StreamingCommandFE.ParamGetGPIConfig)command.config.cmdParam,
                        out id, out sendobj);
                }
                else if (StreamingCmndTypeFE.GetCameraIROperation == command.config.type)
                {
                    // IR操作可能不能取得
                    CommandGetCameraIROperation((StreamingCommandFE.ParamGetCameraIROperation)command.config.cmdParam, out id, out sendobj);
                }
                else
                {
                    // Unknown sub-commands throw with an empty message so the fallback reply below
                    // is produced.
                    throw new Exception("");
                }
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error("{0} {1}", logHead, ex.Message);

                // エラーの場合はこちらで返信する
                if (null == sendobj)
                {
                    id = resultCmdId;
                    StreamingResultFE.ParamDirectCommand result;
                    result = new StreamingResultFE.ParamDirectCommand();
                    result.response = null;
                    StreamingResultFE.Parameter param = new StreamingResultFE.Parameter();
                    param.type = type;
                    param.cmdParam = result;
                    param.result = resultFailure;
                    param.chkStat = null;
                    sendobj = new StreamingResultFE(param);
                }
            }
            finally
            {
                ICVApplication.AppLogger.Info("{0} Finishcommand. / {1}", logHead, cmdType);
            }
        }

        /// <summary>
        /// 制御コマンド送信(XML付き)
        /// </summary>
        /// <param name="obj">コマンド定義オブジェクト</param>
        /// <param name="isChkStatus">ステータス確認の有/無</param>
        /// <param name="id">返信有無(-1:なし)</param>
        /// <param name="sendobj">送信オブジェクト</param>
        /// <returns>成否(true:成功，false:失敗)</returns>
        protected bool CommandDirectCommandXML(StreamingCommandFE.ParamDirectCommandXml obj, bool isChkStatus, out int id, out object sendobj)
        {
            id = -1;
            sendobj = null;
            ResultCode result;
            // Stays null when no status check was requested, so the reply's chkStat shows the host
            // whether a check ran.
            StreamingResultFE.ResultCheckStatus? chkStat = null;

            try
            {
                string[] response;

                // ステータスチェック
                if (isChkStatus)
                {
                    StreamingResultFE.ResultCheckStatus chkStatus;
                    chkStatus = new StreamingResultFE.ResultCheckStatus();
                    chkStatus.streamingBE = false;
                    chkStatus.vpuconfig = false;
                    chkStatus.accoff = false;
                    chkStatus.lidOpen = false;
                    chkStatus.adminMode = false;
                    chkStatus.recording = false;
                    chkStatus.streamingOther = false;
                    // chkStat is recorded before the result is tested, so a refused check still
                    // reports which condition blocked the command.
                    bool ok = ChkStreamingStatus(ref chkStatus);
                    chkStat = chkStatus;

                    if (false == ok)
                    {
                        throw new Exception("Error check streaming status.");
                    }
                }

                // The command is split on single spaces and the XML parameter added as one final
                // element, so spaces inside the XML are kept. Example: "A B" with xml X gives
                // ["A", "B", X]. ModifyCommand is not applied on this path.
                List<string> list = new List<string>();
                foreach (string parts in obj.command.Split(' '))
                {
                    list.Add(parts);
                }
                list.Add(obj.xmlParam);

                // The array overload is reached by casting RequestCommand to Request_V25; any
                // other implementation throws InvalidCastException, which ends in the failure
                // reply.
                if (ResultCode.Success != (result = ((Request_V25)(beCom.VPUControl.RequestCommand)).SendRequest(list.ToArray(), out response)))
                {
                    throw new Exception("Cannot request command to VPU.");
                }

                id = resultCmdId;
                StreamingResultFE.ParamDirectCommand param;
                param = new StreamingResultFE.ParamDirectCommand();
                param.response = response;
                StreamingResultFE.Parameter rslt = new StreamingResultFE.Parameter();
                // The reply type is DirectCommand, not DirectCommandXML, on both success and
                // failure.
                rslt.type = StreamingCmndTypeFE.DirectCommand;
                rslt.cmdParam = param;
                rslt.result = 0;
                rslt.chkStat = chkStat;
                sendobj = new StreamingResultFE(rslt);

                return true;
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error("{0} {1}", logHead, ex.Message);

                // エラーの場合はこちらで返信する
                id = resultCmdId;
                StreamingResultFE.ParamDirectCommand param;
                param = new StreamingResultFE.ParamDirectCommand();
                param.response = null;
                StreamingResultFE.Parameter rslt = new StreamingResultFE.Parameter();
                rslt.type = StreamingCmndTypeFE.DirectCommand;
                rslt.cmdParam = param;
                rslt.result = resultFailure;
                rslt.chkStat = chkStat;
                sendobj = new StreamingResultFE(rslt);

                return false;
            }
        }

        /// <summary>
        /// 制御コマンド送信
        /// </summary>
        /// <param name="obj">コマンド定義オブジェクト</param>
        /// <param name="isChkStatus">ステータスチェックの有/無</param>
        /// <param name="id">返信有無(-1:なし)</param>
        /// <param name="sendobj">送信オブジェクト</param>
        /// <returns>成否(true:成功，false:失敗)</returns>
        protected bool CommandDirectCommand(StreamingCommandFE.ParamDirectCommand obj,
            bool isChkStatus, out int id, out object sendobj)
        {
            id = -1;
            sendobj = null;
            ResultCode result;
            StreamingResultFE.ResultCheckStatus? chkStat = null;

            try
            {
                // ステータスチェック
                if (isChkStatus)
                {
                    StreamingResultFE.ResultCheckStatus chkStatus;
                    chkStatus = new StreamingResultFE.ResultCheckStatus();
                    chkStatus.streamingBE = false;
                    chkStatus.vpuconfig = false;
                    chkStatus.accoff = false;
                    chkStatus.lidOpen = false;
                    chkStatus.adminMode = false;
                    chkStatus.recording = false;
                    chkStatus.streamingOther = false;
                    bool ok = ChkStreamingStatus(ref chkStatus);
                    chkStat = chkStatus;

                    if (false == ok)
                    {
                        throw new Exception("Error check streaming status.");
                    }
                }

                // 追加変換
                string command = obj.command;
                // ModifyCommand may append parameters or rewrite port values; it works on a local
                // copy, so obj.command keeps the original text that the catch block tests.
                ModifyCommand(ref command);

                //コマンドのやりとり
                string[] response;
                // The string overload returns the VPU's response lines; a non-Success code becomes
                // the failure reply below.
                if (ResultCode.Success != (result = beCom.VPUControl.RequestCommand.SendRequest(command, out response)))
                {
                    throw new Exception("Cannot request command to VPU.");
                }

                id = resultCmdId;
                StreamingResultFE.ParamDirectCommand param;
                param = new StreamingResultFE.ParamDirectCommand();
                param.response = response;
                StreamingResultFE.Parameter rslt = new StreamingResultFE.Parameter();
                rslt.type = StreamingCmndTypeFE.DirectCommand;
                rslt.cmdParam = param;
                rslt.result = 0;
                rslt.chkStat = chkStat;
                sendobj = new StreamingResultFE(rslt);

                return true;
            }
            catch (Exception ex)
            {
                // On VPU5 or later, a failure of a command beginning with the record-start prefix
                // tested below is answered with result 0 and the single response "error" instead
                // of resultFailure, and the exception is not logged.
                StreamingResultFE.ParamDirectCommand param;
                StreamingResultFE.Parameter rslt;

                // 【警告暫定対策】VSStartRec BEに対するエラー戻りで、5.0では警告画面が出てしまうので応答を戻す
                if (beCom.VPUControl.GetVpuVersion() >= VpuType.VPU5
                    && obj.command != null
                    && obj.command.StartsWith("PIRequest VSStartRec BE"))
                {
                    // エラーの場合はこちらで返信する
                    id = resultCmdId;
                    param = new StreamingResultFE.ParamDirectCommand();
                    param.response = new string[] { "error" };
                    rslt = new StreamingResultFE.Parameter();
                    rslt.type = StreamingCmndTypeFE.DirectCommand;
                    rslt.cmdParam = param;
                    rslt.result = 0;
                    rslt.chkStat = chkStat;
                    sendobj = new StreamingResultFE(rslt);
                    return true;
                }

                ICVApplication.AppLogger.Error("{0} {1}", logHead, ex.Message);

                // エラーの場合はこちらで返信する
                id = resultCmdId;
                param = new StreamingResultFE.ParamDirectCommand();
                param.response = null;
                rslt = new StreamingResultFE.Parameter();
                rslt.type = StreamingCmndTypeFE.DirectCommand;
                rslt.cmdParam = param;
                rslt.result = resultFailure;
                rslt.chkStat = chkStat;
                sendobj = new StreamingResultFE(rslt);

                return false;
            }
        }
        /// <summary>
        /// 配信基本IDの取得
        /// </summary>
        /// <param name="obj">コマンド定義オブジェクト</param>
        /// <param name="id">返信有無(-1:なし)</param>
        /// <param name="sendobj">送信オブジェクト</param>
        /// <returns>成否(true:成功，false:失敗)</returns>
        protected bool CommandGetDefaultChannel(StreamingCommandFE.ParamGetDefaultChannel obj, out int id, out object sendobj)
        {
            id = -1;
            sendobj = null;

            try
            {
                int chMain;
                // -1 makes GetEnableChannel read the currently selected preset; null means that
                // lookup failed and leads to the failure reply with both channel values -1.
                int[] chs = GetEnableChannel(-1, out chMain);
                if (null == chs)
                {
                    throw new Exception("");
                }

                // The default channel is the smallest channel number in the list, or -1 if the
                // list is empty. Example: chs {3, 1, 2} moves main from -1 to 3, then to 1, and 2
                // leaves it at 1.
                int main = -1;
                for (int xx = 0; xx < chs.Length; xx++)
                {
                    if (0 > main || main > chs[xx])
                    {
                        main = chs[xx];
                    }
                }

                id = resultCmdId;
                StreamingResultFE.ParamGetDefaultChannel param = new StreamingResultFE.ParamGetDefaultChannel();
                param.ch = main;
                // chMain is the last connected main-stream camera found in the preset, which may
                // differ from the smallest channel in ch.
                param.chMain = chMain;
                StreamingResultFE.Parameter rslt = new StreamingResultFE.Parameter();
                rslt.type = StreamingCmndTypeFE.GetDefaultChannel;
                rslt.cmdParam = param;
                rslt.result = 0;
                rslt.chkStat = null;
                sendobj = new StreamingResultFE(rslt);

                return true;
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error("{0} {1}", logHead, ex.Message);

                // エラーの場合はこちらで返信する
                id = resultCmdId;
                StreamingResultFE.ParamGetDefaultChannel param = new StreamingResultFE.ParamGetDefaultChannel();
                param.ch = -1;
                param.chMain = -1;
                StreamingResultFE.Parameter rslt = new StreamingResultFE.Parameter();
                rslt.type = StreamingCmndTypeFE.GetDefaultChannel;
                rslt.cmdParam = param;
                rslt.result = resultFailure;
                rslt.chkStat = null;
                sendobj = new StreamingResultFE(rslt);

                return false;
            }
        }

        /// <summary>
        /// 配信チャンネルの取得
        /// </summary>
        /// <param name="obj">コマンド定義オブジェクト</param>
        /// <param name="id">返信有無(-1:なし)</param>
        /// <param name="sendobj">送信オブジェクト</param>
        /// <returns>成否(true:成功，false:失敗)</returns>
        protected bool CommandGetEnableChannel(StreamingCommandFE.ParamGetEnableChannel obj, out int id, out object sendobj)
        {
            id = -1;
            sendobj = null;

            try
            {
                id = resultCmdId;
                StreamingResultFE.ParamGetEnableChannel param;
                param = new StreamingResultFE.ParamGetEnableChannel();
                // GetEnableChannel catches its own errors and returns null with chMain -1, so a
                // failed lookup still produces a reply with result 0 and a null list.
                param.chlist = GetEnableChannel(-1, out param.chMain);
                StreamingResultFE.Parameter rslt = new StreamingResultFE.Parameter();
                rslt.type = StreamingCmndTypeFE.GetEnableChannel;
                rslt.cmdParam = param;
                rslt.result = 0;
                rslt.chkStat = null;
                sendobj = new StreamingResultFE(rslt);
                return true;
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error("{0} {1}", logHead, ex.Message);

                // エラーの場合はこちらで返信する
                id = resultCmdId;
                StreamingResultFE.ParamGetEnableChannel param;
                param = new StreamingResultFE.ParamGetEnableChannel();
                param.chlist = null;
                param.chMain = -1;
                StreamingResultFE.Parameter rslt = new StreamingResultFE.Parameter();
                rslt.type = StreamingCmndTypeFE.GetEnableChannel;
                rslt.cmdParam = param;
                rslt.result = resultFailure;
                rslt.chkStat = null;
                sendobj = new StreamingResultFE(rslt);

                return false;
            }
        }

        /// <summary>
        /// 配信音声チャンネルの取得
        /// </summary>
        /// <param name="obj">コマンド定義オブジェクト</param>
        /// <param name="id">返信有無(-1:なし)</param>
        /// <param name="sendobj">送信オブジェクト</param>
        /// <returns>成否(true:成功，false:失敗)</returns>
        protected bool CommandGetEnableAudioChannel(StreamingCommandFE.ParamGetEnableAudioChannel obj, out int id, out object sendobj)
        {
            id = -1;
            sendobj = null;

            try
            {
                id = resultCmdId;
                StreamingResultFE.ParamGetEnableAudioChannel param;
                param = new StreamingResultFE.ParamGetEnableAudioChannel();
                // GetEnableAudioChannel returns null on failure, and that null list is still sent
                // with result 0.
                param.chlist = GetEnableAudioChannel();
                StreamingResultFE.Parameter rslt = new StreamingResultFE.Parameter();
                rslt.type = StreamingCmndTypeFE.GetEnableAudioChannel;
                rslt.cmdParam = param;
                rslt.result = 0;
                rslt.chkStat = null;
                sendobj = new StreamingResultFE(rslt);
                return true;
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error("{0} {1}", logHead, ex.Message);

                // エラーの場合はこちらで返信する
                id = resultCmdId;
                StreamingResultFE.ParamGetEnableAudioChannel param;
                param = new StreamingResultFE.ParamGetEnableAudioChannel();
                param.chlist = null;
                StreamingResultFE.Parameter rslt = new StreamingResultFE.Parameter();
                rslt.type = StreamingCmndTypeFE.GetEnableAudioChannel;
                rslt.cmdParam = param;
                rslt.result = resultFailure;
                rslt.chkStat = null;
                sendobj = new StreamingResultFE(rslt);

                return false;
            }
        }

        /// <summary>
        /// 制服情報の取得
        /// </summary>
        /// <param name="obj">コマンド定義オブジェクト</param>
        /// <param name="id">返信有無(-1:なし)</param>
        /// <param name="sendobj">送信オブジェクト</param>
        /// <returns>成否(true:成功，false:失敗)</returns>
        protected bool CommandGetOfficerInfo(StreamingCommandFE.ParamGetOfficerInfo obj, out int id, out object sendobj)
        {
            id = -1;
            sendobj = null;

            try
            {
                id = resultCmdId;
                StreamingResultFE.ParamGetOfficerInfo param;
                param = new StreamingResultFE.ParamGetOfficerInfo();
                // GetOfficerInfo returns null on failure, which is still sent with result 0; the
                // failure reply below is only reached if building the reply throws.
                param.officerInfo = GetOfficerInfo();
                StreamingResultFE.Parameter rslt = new StreamingResultFE.Parameter();
                rslt.type = StreamingCmndTypeFE.GetOfficerInfo;
                rslt.cmdParam = param;
                rslt.result = 0;
                rslt.chkStat = null;
                sendobj = new StreamingResultFE(rslt);

                return true;
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error("{0} {1}", logHead, ex.Message);

                // エラーの場合はこちらで返信する
                id = resultCmdId;
                StreamingResultFE.ParamGetOfficerInfo param;
                param = new StreamingResultFE.ParamGetOfficerInfo();
                param.officerInfo = null;
                StreamingResultFE.Parameter rslt = new StreamingResultFE.Parameter();
                rslt.type = StreamingCmndTypeFE.GetOfficerInfo;
                rslt.cmdParam = param;
                rslt.result = resultFailure;
                rslt.chkStat = null;
                sendobj = new StreamingResultFE(rslt);

                return false;
            }
        }

        /// <summary>
        /// RADARGUN情報の取得
        /// </summary>
        /// <param name="obj">コマンド定義オブジェクト</param>
        /// <param name="id">返信有無(-1:なし)</param>
        /// <param name="sendobj">送信オブジェクト</param>
        /// <returns>成否(true:成功，false:失敗)</returns>
        protected bool CommandGetRadarGun(StreamingCommandFE.ParamGetRadarGun obj, out int id, out object sendobj)
        {
            id = -1;
            sendobj = null;

            try
            {
                // RadarGunInfo is read once so own and target come from the same object; a null
                // value makes the property reads throw and gives the failure reply with both
                // fields null.
                RadarGun info = beCom.VPUControl.RadarGunInfo;

                id = resultCmdId;
                StreamingResultFE.ParamGetRadarGun param;
                param = new StreamingResultFE.ParamGetRadarGun();

                param.own = info.Own;
                param.target = info.Target;

                StreamingResultFE.Parameter rslt = new StreamingResultFE.Parameter();
                rslt.type = StreamingCmndTypeFE.GetRadarGun;
                rslt.cmdParam = param;
                rslt.result = 0;
                rslt.chkStat = null;

                sendobj = new StreamingResultFE(rslt);

                return true;
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error("{0} {1}", logHead, ex.Message);

                // エラーの場合はこちらで返信する
                id = resultCmdId;
                StreamingResultFE.ParamGetRadarGun param;
                param = new StreamingResultFE.ParamGetRadarGun();
                param.own = null;
                param.target = null;

                StreamingResultFE.Parameter rslt = new StreamingResultFE.Parameter();
                rslt.type = StreamingCmndTypeFE.GetRadarGun;
                rslt.cmdParam = param;
                rslt.result = resultFailure;
                rslt.chkStat = null;
                sendobj = new StreamingResultFE(rslt);

                return false;
            }
        }

        /// <summary>
        /// GPIO情報の取得
        /// </summary>
        /// <param name="obj">コマンド定義オブジェクト</param>
        /// <param name="id">返信有無(-1:なし)</param>
        /// <param name="sendobj">送信オブジェクト</param>
        /// <returns>成否(true:成功，false:失敗)</returns>
        protected bool CommandGetGPIConfig(StreamingCommandFE.ParamGetGPIConfig obj, out int id, out object sendobj)
        {
            id = -1;
            sendobj = null;

            try
            {
                id = resultCmdId;
                StreamingResultFE.ParamGetGPIConfig param;
                param = new StreamingResultFE.ParamGetGPIConfig();
                // GetGPIConfig returns null on failure, which is still sent with result 0.
                param.gpiInfo = GetGPIConfig();
                StreamingResultFE.Parameter rslt = new StreamingResultFE.Parameter();
                rslt.type = StreamingCmndTypeFE.GetGPIConfig;
                rslt.cmdParam = param;
                rslt.result = 0;
                rslt.chkStat = null;
                sendobj = new StreamingResultFE(rslt);

                return true;
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error("{0} {1}", logHead, ex.Message);

                // エラーの場合はこちらで返信する
                id = resultCmdId;
                StreamingResultFE.ParamGetGPIConfig param;
                param = new StreamingResultFE.ParamGetGPIConfig();
                param.gpiInfo = null;
                StreamingResultFE.Parameter rslt = new StreamingResultFE.Parameter();
                rslt.type = StreamingCmndTypeFE.GetGPIConfig;
                rslt.cmdParam = param;
                rslt.result = resultFailure;
                rslt.chkStat = null;
                sendobj = new StreamingResultFE(rslt);

                return false;
            }
        }

        /// <summary>
        /// IR操作可能の取得
        /// </summary>
        /// <param name="obj">コマンド定義オブジェクト</param>
        /// <param name="id">返信有無(-1:なし)</param>
        /// <param name="sendobj">送信オブジェクト</param>
        /// <returns>成否(true:成功，false:失敗)</returns>
        protected bool CommandGetCameraIROperation(StreamingCommandFE.ParamGetCameraIROperation obj, out int id, out object sendobj)
        {
            id = -1;
            sendobj = null;

            try
            {
                id = resultCmdId;
                var param = new StreamingResultFE.ParamGetCameraIROPeration();
                param.cameraIROperation = beCom.VPUControl.GetCameraIROperation();
                var rslt = new StreamingResultFE.Parameter();
                rslt.type = StreamingCmndTypeFE.GetCameraIROperation;
                rslt.cmdParam = param;
                rslt.result = 0;
                rslt.chkStat = null;
                sendobj = new StreamingResultFE(rslt);

                return true;
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error("{0} {1}", logHead, ex.Message);

                // エラーの場合はこちらで返信する
                id = resultCmdId;
                var param = new StreamingResultFE.ParamGetCameraIROPeration();
                // The failure reply reports IR operation as possible (true) alongside
                // resultFailure.
                param.cameraIROperation = true;
                var rslt = new StreamingResultFE.Parameter();
                rslt.type = StreamingCmndTypeFE.GetCameraIROperation;
                rslt.cmdParam = param;
                rslt.result = resultFailure;
                rslt.chkStat = null;
                sendobj = new StreamingResultFE(rslt);

                return false;
            }
        }
        #endregion

        #region 一部コマンドの代理作動

        /// <summary>
        /// コマンドの変更
        /// </summary>
        /// <param name="cmd">コマンド文字列</param>
        protected void ModifyCommand(ref string cmd)
        {
            try
            {
                // Tokens come from splitting on single spaces; with fewer than two tokens the
                // command is sent unchanged, and the second token selects any rewrite.
                string[] cmds = cmd.Split(' ');
                if (null == cmds || 1 >= cmds.Length)
                {
                    return;
                }

                // For CCAutoZoom, each value from CreateAutoZoomParam is appended after a space.
                // Example: "P CCAutoZoom" with {"1", "2"} becomes "P CCAutoZoom 1 2".
                if ("CCAutoZoom" == cmds[1])
                {
                    // 画角の取得
                    string[] autozoomparam;
                    beCom.VPUControl.CreateAutoZoomParam(out autozoomparam );
                    if (null != autozoomparam)
                    {
                        for (int xx = 0; xx < autozoomparam.Length; xx++)
                        {
                            cmd += " " + autozoomparam[xx];
                        }
                    }
                }
                else if (beCom.VPUControl.GetVpuVersion() >= VpuType.VPU5
                    && "VSStartLiveBE" == cmds[1])
                {
                    // 【警告暫定対策】V50に対するコマンド置き換え
                    // (youplay無効化の為)
                    for (int xx = 3; xx < cmds.Length; xx += 2)
                    {
                        // From the fourth token on, tokens are read as name/value pairs: a value
                        // after a V name, or after an A or X name, becomes the device's video or
                        // audio receive port unless it is "0", and a value after an M name is
                        // always replaced by the meta port. Example: "P VSStartLiveBE h V 5000 A
                        // 0" with video port 6000 becomes "P VSStartLiveBE h V 6000 A 0". A name
                        // with no value after it throws, which is logged and leaves cmd unchanged.
                        if (cmds[xx].StartsWith("V"))
                        {
                            if (!cmds[xx + 1].Equals("0"))
                            {
                                cmds[xx + 1] = beCom.PortInformation.StreamingVideoRecieve.ToString();
                            }
                        }
                        else if (cmds[xx].StartsWith("A") || cmds[xx].StartsWith("X"))
                        {
                            if (!cmds[xx + 1].Equals("0"))
                            {
                                cmds[xx + 1] = beCom.PortInformation.StreamingAudioRecieve.ToString();
                            }
                        }
                        else if (cmds[xx].StartsWith("M"))
                        {
                            cmds[xx + 1] = beCom.PortInformation.StreamingMetaRecieve.ToString();
                        }
                    }
                    // The command is rebuilt from the tokens joined by single spaces, including
                    // any edited values.
                    cmd = cmds[0];
                    for (int xx = 1; xx < cmds.Length; xx++)
                    {
                        cmd += " " + cmds[xx];
                    }
                }
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error("{0} {1}", logHead, ex.Message);
            }
        }

        /// <summary>
        /// 利用可能チャンネルの取得
        /// </summary>
        protected int[] GetEnableChannel(int no, out int main)
        {
            main = -1;

            try
            {
                // A negative no means the preset currently selected, read with
                // GetPresetSelection(0, …); otherwise no is used directly as the preset number.
                int p = no;
                if (0 > no)
                {
                    if (ResultCode.Success != beCom.VPUControl.GetLiveOperationInterface().GetPresetSelection(0, out p))
                    {
                        throw new Exception("");
                    }
                }

                VideoAllocationInfo info;
                if (ResultCode.Success != beCom.VPUControl.GetConfigInterface().GetVideoAllocationInfo(out info))
                {
                    throw new Exception("");
                }

                List<int> list = new List<int>();
                // Presets are numbered from 1: preset p is read at index p - 1, and camera numbers
                // are likewise reduced by one before IsConnectCamera.
                VideoAllocationInfo.Preset preset = info.GetPreset(p - 1);

                // Main
                if (null != preset.MainStreamCamera)
                {
                    // Main-stream cameras are listed first; a camera is added once, only if its
                    // number is positive and it is connected, and main ends as the last one added.
                    // Example: main {2, 0, 3} with camera 3 disconnected gives list {2} and main
                    // 2.
                    for (int xx = 0; xx < preset.MainStreamCamera.Length; xx++)
                    {
                        if (!list.Contains(preset.MainStreamCamera[xx]) && 0 < preset.MainStreamCamera[xx]
                            && info.IsConnectCamera(preset.MainStreamCamera[xx] - 1))
                        {
                            main = preset.MainStreamCamera[xx];
                            list.Add(preset.MainStreamCamera[xx]);
                        }
                    }
                }
                // Sub
                if (null != preset.SubStreamCamera)
                {
                    // Sub-stream cameras are appended after the main ones, skipping duplicates.
                    // Example continued: sub {2, 4} with camera 4 connected gives list {2, 4}.
                    for (int xx = 0; xx < preset.SubStreamCamera.Length; xx++)
                    {
                        if (!list.Contains(preset.SubStreamCamera[xx]) && 0 < preset.SubStreamCamera[xx]
                            && info.IsConnectCamera(preset.SubStreamCamera[xx] - 1))
                        {
                            list.Add(preset.SubStreamCamera[xx]);
                        }
                    }
                }

                return list.ToArray();
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error("{0} {1}", logHead, ex.Message);
                return null;
            }
        }

        /// <summary>
        /// 利用可能音声チャンネルの取得
        /// </summary>
        protected int[] GetEnableAudioChannel()
        {
            try
            {
                AudioAllocationInfo info;
                if (ResultCode.Success != beCom.VPUControl.GetConfigInterface().GetAudioAllocationInfo(out info))
                {
                    throw new Exception("");
                }
                List<int> list = new List<int>();

                // Inputs are scanned from index 0 and reported from 1; every input not set to Off
                // is listed. Example: MaxChannel 3 with only index 1 Off gives {1, 3}.
                for (int xx = 0; xx < info.MaxChannel; xx++)
                {
                    if (false == (info.GetAudioInput(xx) == AudioInputSource.Off))
                    {
                        list.Add(xx + 1);
                    }
                }
                return list.ToArray();
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error("{0} {1}", logHead, ex.Message);
                // 取得できない
                return null;
            }
        }

        /// <summary>
        /// 制服情報の作成
        /// </summary>
        protected object GetOfficerInfo()
        {
            try
            {
                // ExtendCommand returns an object array whose first element is the ResultCode and
                // second the payload, which is converted with ICVObjectSerializerToBE; any cast,
                // index or result failure is logged and gives null.
                object[] ret = (object[])beCom.VPUControl.ExtendCommand((int)ExtendCommandType.GetOfficerInfo, null);
                if (ResultCode.Success != (ResultCode)ret[0])
                {
                    throw new Exception("");
                }
                return SDK.ICVBEUtil.ICVObjectSerializerToBE(ret[1]);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error("{0} {1}", logHead, ex.Message);
                return null;
            }
        }

        /// <summary>
        /// GPIO情報の作成
        /// </summary>
        protected object GetGPIConfig()
        {
            try
            {
                // Same array layout as GetOfficerInfo: result code first, payload second,
                // converted before being returned.
                object[] ret = (object[])beCom.VPUControl.ExtendCommand((int)ExtendCommandType.GetGPIConfig, null);
                if (ResultCode.Success != (ResultCode)ret[0])
                {
                    throw new Exception("");
                }
                return SDK.ICVBEUtil.ICVObjectSerializerToBE(ret[1]);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error("{0} {1}", logHead, ex.Message);
                return null;
            }
        }

        #region 送信対象登録
        /// <summary>
        /// 送信対象登録
        /// </summary>
        private void RegistStreamingTarget()
        {
            try
            {
                // The registration message carries this executable's file name and file version
                // and the hardware info passed through SetVPUInfo; uniqueID is left null.
                HardwareInfo tmpInfo = new HardwareInfo("FrontEndStreaming", Environment.MachineName, null);
                beCom.SetVPUInfo(ref tmpInfo);

                HardwareInfoEx.Parameter param = new HardwareInfoEx.Parameter();
                param.appName = Path.GetFileName(Application.ExecutablePath);
                param.appVersion = FileVersionInfo.GetVersionInfo(Application.ExecutablePath).FileVersion;
                param.uniqueID = null;
                param.hdInfo = tmpInfo;

                RegistStreamingFE.Parameter param2 = new RegistStreamingFE.Parameter();
                param2.info = new HardwareInfoEx(param);

                // Sent by UDP to every reqList host whether active or not, without touching
                // SendTime; errors are only logged.
                reqList.SendData(beCom.PortInformation.StreamingSendCommand,
                    StreamingCmndTypeFE.RegistTarget, 0, new RegistStreamingFE(param2), false, null, false, true);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error("{0} {1}", logHead, ex.Message);
            }
        }

        /// <summary>
        /// 送信対象登録可否の確認
        /// </summary>
        private bool ChkRegistTarget()
        {
            // Registration is skipped while ACC is off or the device is disconnected.
            if (VpuControl.vpuStatus.IsAccOff())
            {
                return false;
            }

            if (VpuControl.vpuStatus.IsDisconnect())
            {
                return false;
            }

            // HomeViewer非対応のシステム構成の場合は、登録しない
            if (VpuVer40_Detail.Ver40_20 <= beCom.VPUControl.Ver40_Detail())
            {
                SystemInfo info;
                if (ResultCode.Success != beCom.VPUControl.GetConfigInterface().GetSystemInfo(out info))
                {
                    return false;
                }

                if (((SystemInfoVer25)info).CameraHardwareInfo[0].cameraModel == "WV-VCF41P")
                {
                    return false;
                }
            }

            return true;
        }
        #endregion

        #endregion

        #region Timerハンドラ

        /// <summary>
        /// 出力先の登録タイマ
        /// </summary>
        /// <param name="sender">M2用Messageクラスオブジェクト</param>
        /// <param name="e">システムイベントクラスオブジェクト</param>
        private void RegistTargetTimerHandler(Object sender, EventArgs e)
        {
            try
            {
                // When CheckDispose(true) fails, the tick writes an empty error line and returns
                // without registering or re-arming.
                if (!CheckDispose(true))
                {
                    log.OutputErrLogging("");
                    return;
                }

                // Until beCom reports officer info set, nothing is sent and the timer is kept at,
                // or returned to, 5 s, so the handler polls until it is.
                if (!beCom.IsSetOfficerInfo())
                {
                    StartRegistTargetTimer(timerInitInterval);
                    return;
                }

                // 動いていなければ登録
                if (ChkRegistTarget())
                {
                    RegistStreamingTarget();
                }

                // 非利用IPは解除用のリストを使用
                UnRegistStreamingTarget(unreqList);

                // After UnRegistTarget went to every dropped host, unreqList's sender and elements
                // are disposed and its entries cleared, so each dropped host is told once; Dispose
                // can block up to five minutes waiting for pending UDP sends.
                unreqList.Dispose();
                unreqList.ClearAll();

                // Switching to 45 s replaces the 5 s timer; if 45 s is already running, it is kept
                // as is.
                StartRegistTargetTimer(timerRegistInterval);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error("{0} {1}", logHead, ex.Message);
            }
        }

        #endregion

        #region Keep aliveタイマハンドラ

        /// <summary>
        /// Keep aliveタイマ
        /// </summary>
        private void KeepAliveTimerHandler(object state)
        {
            try
            {
                if (!CheckDispose(true))
                {
                    log.OutputErrLogging("");
                    return;
                }

                // The timer is disposed for the length of the tick and re-created at the end; if
                // an exception escapes before that point, no new timer is created and keep-alives
                // stop until StartKeepAliveTimer runs again.
                StopKeepAliveTimer();
                if (reqList.Active)
                {
                    // KeepAlive is queued asynchronously by TCP to active hosts only; the async
                    // path reports Success as soon as the message is queued, so SendTime is
                    // refreshed at queue time rather than after delivery.
                    reqList.SendData(beCom.PortInformation.StreamingSendCommand,
                        StreamingCmndTypeFE.KeepAlive,
                        0, new StreamingKeepAliveFE(new StreamingKeepAliveFE.Parameter()),
                        true, true, true, false);

                    // A timeout ends streaming through Stop(false, true), which exits live BE mode
                    // and clears all active flags but sends no close notice.
                    if (ResultCode.Success !=
                        reqList.ChkSendInterval(keepAliveTimeOut))
                    {
                        Stop(false, true);
                    }
                }
                StartKeepAliveTimer(keepAliveInterval);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error("{0} {1}", logHead, ex.Message);
            }
        }

        #endregion

        #region 送信対象削除

        /// <summary>
        /// 削除対象通知
        /// </summary>
        private void UnRegistStreamingTarget(RequestList list)
        {
            try
            {
                // Builds the same hardware description as RegistStreamingTarget and sends
                // UnRegistTarget by UDP to every host in the given list, active or not, in a
                // single pass.
                HardwareInfo tmpInfo = new HardwareInfo("FrontEndStreaming", Environment.MachineName, null);
                beCom.SetVPUInfo(ref tmpInfo);

                HardwareInfoEx.Parameter param = new HardwareInfoEx.Parameter();
                param.appName = Path.GetFileName(Application.ExecutablePath);
                param.appVersion = FileVersionInfo.GetVersionInfo(Application.ExecutablePath).FileVersion;
                param.uniqueID = null;
                param.hdInfo = tmpInfo;

                UnRegistStreamingFE.Parameter param2 = new UnRegistStreamingFE.Parameter();
                param2.info = new HardwareInfoEx(param);

                // 一旦すべてを同時に削除
                list.SendData(beCom.PortInformation.StreamingSendCommand,
                    StreamingCmndTypeFE.UnRegistTarget,
                     0, new UnRegistStreamingFE(param2), false, null, false, true);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error("{0} {1}", logHead, ex.Message);
            }
        }

        #endregion
        #endregion

        /// <summary>
        /// 結果通知
        /// </summary>
        /// <param name="tcp">TCP通信(RequestListでUDPを使っていないから)</param>
        /// <param name="code">通知識別子</param>
        /// <param name="param">可変長パラメータ</param>
        /// <returns>戻り値(null)</returns>
        public Object NotifyCallback(bool tcp, NotifyCode code, params Object[] param)
        {
            object retobj = null;

            try
            {
                // Reconnect, Disconnect and AccOff each send UnRegistTarget to every reqList host
                // and then stop streaming with a close notice; the hosts stay in reqList, so the
                // registration timer announces to them again on later ticks.
                if (NotifyCode.Reconnect == code || NotifyCode.Disconnect == code)
                {
                    // FEとの通信が切断。万が一FEが再起動した場合に備えて、再度登録する

                    // 予約してあるものを削除
                    UnRegistStreamingTarget(reqList);

                    // 停止
                    Stop(false, false);
                    return retobj;
                }
                else if (NotifyCode.AccOff == code)
                {
                    // FEとの通信が切断。万が一FEが再起動した場合に備えて、再度登録する

                    // 予約してあるものを削除
                    UnRegistStreamingTarget(reqList);

                    // 停止
                    Stop(false, false);
                    return retobj;
                }
                else if (NotifyCode.AbnormalStopStreaming == code)
                {
                    // 強制停止
                    Stop(false, false);
                    return retobj;
                }
                else if (NotifyCode.AccOn == code)
                {
                    // IPアドレスリストだけクリアされている場合があるので明示的に配信
                    StartRegistTargetTimer(timerInitInterval);
                }
                else if (NotifyCode.UpdateFrontLidState == code)
                {
                    // Only LidOpen stops streaming, and every lid state returns without
                    // forwarding; param[0] must be a FrontLidState, otherwise the cast throws and
                    // is logged.
                    if ((FrontLidState)param[0] == FrontLidState.LidOpen)
                    {
                        // 念のため配信を終了する
                        Stop(false, false);
                    }
                    return retobj;
                }

                // Codes from here on are forwarded only while some host is active.
                if (!IsStreamingViaFE())
                {
                    return retobj;
                }

                // The default notice is ChgState carrying the numeric code and the raw parameter
                // array; the branches below may replace its type and payload.
                StreamingNotifyFE.Parameter param2;
                param2 = new StreamingNotifyFE.Parameter();
                StreamingNotifyFE.ParamState result;
                result = new StreamingNotifyFE.ParamState();
                result.code = (int)code;
                result.param = param;
                param2.type = StreamingCmndTypeFE.ChgState;
                param2.cmdParam = result;

                // 例外対応が必要なis??系プロパティがなくget以外を使って要求を守れない物
                if (NotifyCode.NotifyError == code)
                {
                }
                else if (NotifyCode.ChangeBackLightState == code)
                {
                }
                else if (NotifyCode.UpdateSetting == code)
                {
                    // For V-CH, param[1] is the new preset number: the enabled channel list for it
                    // replaces the payload as ChgEnableChannel, and a failed or empty lookup
                    // throws, so nothing is sent. Other setting names, matched or not, go out as
                    // plain ChgState.
                    if ("V-CH" == (string)param[0])
                    {
                        // 再度配信対象を作る
                        int ch = (int)param[1];
                        int main;
                        int[] chs = GetEnableChannel(ch, out main);
                        if (null == chs || chs.Length <= 0)
                        {
                            throw new Exception("");
                        }

                        StreamingNotifyFE.ParamEnableChannel param4 = new StreamingNotifyFE.ParamEnableChannel();
                        param4.chlist = chs;
                        param4.main = main;
                        param2.type = StreamingCmndTypeFE.ChgEnableChannel;
                        param2.cmdParam = param4;
                    }
                    else if ("IR" == (string)param[0])
                    {
                        // FE用にやる処理・なし
                    }
                    else if ("AE-Shift" == (string)param[0])
                    {
                        // FE用にやる処理・なし
                    }
                    else if ("Advanced-AE" == (string)param[0])
                    {
                        // FE用にやる処理・なし
                    }
                    else if ("S-Unit" == (string)param[0])
                    {
                        // FE用にやる処理・なし
                    }
                    else if (((string)param[0]).StartsWith("A-CH"))
                    {
                        // FE用にやる処理・なし
                    }
                    else if (((string)param[0]).StartsWith("A-CAM-CH"))
                    {
                        // FE用にやる処理・なし
                    }
                }
                else if (NotifyCode.UpdateGPSInfo == code)
                {
                    // 状態をそのまま通知
                }
                else if (NotifyCode.UpdateGPIOInfo == code)
                {
                    // 状態をそのまま通知
                }
                else if (NotifyCode.UpdateRadarGunInfo == code)
                {
                    // 状態をそのまま通知
                }
                else if (NotifyCode.Recording == code)
                {
                    // 状態をそのまま通知
                }
                else if (NotifyCode.ChangeModeState == code)
                {
                    // 状態をそのまま通知
                }
                else if (NotifyCode.RecordingCameraChanged == code)
                {
                    // 状態をそのまま通知
                }
                else if (NotifyCode.UpdateCameraStatus == code)
                {
                    // 状態をそのまま通知
                }
                else if (NotifyCode.ChangeLoginOfficer == code)
                {
                    // 一度置く
                    StartRegistTargetTimer(timerInitInterval);

                    // 制服情報を再取得
                    OfficerInfo officerInfo;
                    // ChangeLoginOfficer first returns the registration timer to 5 s, then sends
                    // the newly read officer info as ChgOfficerInfo; if reading it fails, no
                    // notice is sent.
                    if (ResultCode.Success != beCom.GetOfficerInfo(out officerInfo))
                    {
                        throw new Exception("");
                    }

                    StreamingNotifyFE.ParamOfficerInfo param4 = new StreamingNotifyFE.ParamOfficerInfo();
                    param4.officerInfo = officerInfo;

                    param2.type = StreamingCmndTypeFE.ChgOfficerInfo;
                    param2.cmdParam = param4;
                }
                else if (NotifyCode.UpdateStreamingCamStatusBE == code)
                {
                    // ステータス変更
                    ICVApplication.AppLogger.Info("{0} Notify the command. / {1}", logHead, code.ToString());
                }
                else
                {
                    // Codes not listed above, AccOn included, are dropped here. Listed codes reach
                    // the send below: a ChangeState message to active hosts only, by TCP or UDP
                    // according to tcp, queued asynchronously for TCP, without updating SendTime.
                    return retobj;
                }

                // 配信状況の変化を通知
                reqList.SendData(beCom.PortInformation.StreamingSendCommand,
                        StreamingCmndTypeFE.ChangeState, 0, new StreamingNotifyFE(param2),
                        tcp, true, false, true);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error("{0} {1}", logHead, ex.Message);
            }

            // Always returns null; every failure is only logged.
            return retobj;
        }

        #region ログ出力

        /// <summary>
        /// EXTLOG
        /// </summary>
        /// <param name="comment">コメント</param>
        protected void OutputExdLogging(String comment)
        {
            try
            {
                // Both logging helpers return silently when log is null and swallow any exception
                // from the logger.
                if (null == log)
                {
                    return;
                }
                log.OutputExtendLogging("<<Strm>>" + comment);
            }
            catch { }
        }

        /// <summary>
        /// ERRLOG
        /// </summary>
        /// <param name="comment">コメント</param>
        protected void OutputErrorLogging(String comment)
        {
            try
            {
                if (null != log)
                {
                    log.OutputErrLogging(comment);
                }
            }
            catch { }
        }

        #endregion
        // -------------------------------------------------
        private delegate ResultCode StopDelegate(bool finish, bool keepAliveError);

        /// <summary>
        /// 通知先
        /// </summary>
        protected class RequestList : IDisposable
        {
            /// <summary>
            /// Count of started elements, kept separately from the elements' own flags; the
            /// decrementing methods clamp it at zero, and Start(), Stop() and ClearAll set it
            /// outright.
            /// </summary>
            protected int active = 0;
            /// <summary>
            /// Maps each host address string to its RequestElement; every method of this class
            /// reads or changes it only while holding lock(request).
            /// </summary>
            protected Hashtable request = new Hashtable();
            /// <summary>
            /// Created lazily by SendData for the first UDP send and shared by all elements; closed
            /// and dropped after any failed UDP send so the next send creates a new one.
            /// </summary>
            protected IUdpCom udpSend;

            public void Dispose()
            {
                try
                {
                    if (null != udpSend)
                    {
                        // Waits, yielding with Sleep(0), until no asynchronous UDP sends are
                        // pending, giving up after five minutes; the TickCount difference stays
                        // correct across its wrap-around in unchecked arithmetic.
                        int tick = Environment.TickCount;
                        while (udpSend.AsyncDoingCount != 0)
                        {
                            if (Environment.TickCount - tick > 5 /* minute */* 60 * 1000)
                            {
                                break;
                            }
                            Thread.Sleep(0);
                        }

                        udpSend.Close();
                        udpSend.Dispose();
                        udpSend = null;
                    }
                    ClearAll();
                }
                catch { }
            }

            /// <summary>
            /// 稼働可能かどうかの取得
            /// </summary>
            public bool Active
            {
                get 
                {
                    // Only the counter is tested; the elements' own flags are not inspected.
                    if (0 >= active)
                    {
                        return false;
                    }
                    return true;
                }
            }

            /// <summary>
            /// 稼働数の取得
            /// </summary>
            public int ActiveNum
            {
                get
                {
                    return active;
                }
            }

            /// <summary>
            /// 通知開始(すべて)
            /// </summary>
            /// <returns>結果</returns>
            public ResultCode Start()
            {
                try
                {
                    lock (request)
                    {
                        // Every element is marked active and the counter set to the element count,
                        // for example three hosts give ActiveNum 3.
                        foreach (string key in request.Keys)
                        {
                            ((RequestElement)request[key]).Active = true;
                        }
                        active = request.Count;
                    }
                    return ResultCode.Success;
                }
                catch
                {
                    return ResultCode.Error;
                }
            }

            /// <summary>
            /// 通知開始数
            /// </summary>
            /// <param name="ipaddress">IPアドレス</param>
            /// <returns>結果</returns>
            public ResultCode Start(string ipaddress)
            {
                try
                {
                    lock (request)
                    {
                        // The counter rises even when the element was already active, so starting
                        // the same host twice counts it twice; an unknown host returns Error with
                        // nothing changed.
                        if (request.Contains(ipaddress))
                        {
                            ((RequestElement)request[ipaddress]).Active = true;
                        }
                        else
                        {
                            throw new Exception("Not regist streaming server.");
                        }
                        active++;
                    }
                    return ResultCode.Success;
                }
                catch
                {
                    return ResultCode.Error;
                }
            }

            /// <summary>
            /// 通知終了数
            /// </summary>
            /// <param name="ipaddress">IPアドレス</param>
            /// <returns>結果</returns>
            public ResultCode Stop(string ipaddress)
            {
                try
                {
                    lock (request)
                    {
                        // Only an existing, active element is changed; its SendTime goes back to
                        // MaxValue, so ChkSendInterval re-times it from its next check if it is
                        // started again.
                        if (request.Contains(ipaddress) && ((RequestElement)request[ipaddress]).Active)
                        {
                            ((RequestElement)request[ipaddress]).Active = false;
                            ((RequestElement)request[ipaddress]).SendTime = System.DateTime.MaxValue;
                            active--;
                            if (0 >= active)
                            {
                                active = 0;
                            }
                        }
                    }
                }
                catch { }

                return ResultCode.Success;
            }

            /// <summary>
            /// 通知すべて終了
            /// </summary>
            /// <returns>結果</returns>
            public ResultCode Stop()
            {
                try
                {
                    lock (request)
                    {
                        // Each element is deactivated and its SendTime reset; the elements stay in
                        // the table.
                        foreach (string key in request.Keys)
                        {
                            ((RequestElement)request[key]).Active = false;
                            ((RequestElement)request[key]).SendTime = System.DateTime.MaxValue;
                        }
                        active = 0;
                    }
                }
                catch { }

                return ResultCode.Success;
            }

            /// <summary>
            /// 登録
            /// </summary>
            /// <param name="list">登録対象リスト</param>
            /// <returns>結果</returns>
            public ResultCode Add(string[] list)
            {
                // Delegates to Set, so the contents are replaced rather than appended: entries
                // absent from list are disposed and removed, and the delete list is discarded.
                string[] delList;
                return Set(list, out delList);
            }

            /// <summary>
            /// 登録
            /// </summary>
            /// <param name="list">登録対象リスト</param>
            /// <param name="delList">削除対象リスト</param>
            /// <returns>結果</returns>
            public ResultCode Set(string[] list, out string[] delList)
            {
                // delList stays null when nothing was removed or on failure; it is never an empty
                // array.
                delList = null;

                try
                {
                    lock (request)
                    {
                        List<string> del = new List<string>();
                        int kept = 0;

                        // delListの作成とactive数の調整
                        foreach (string key in request.Keys)
                        {
                            // delList空間探し
                            bool found = false;
                            for (int xx = 0; xx < list.Length; xx++)
                            {
                                if (list[xx] == key)
                                {
                                    // 見つかったら既存のリスト→すでに配信中
                                    found = true;
                                    // A kept but inactive entry leaves the counter alone.
                                    if (!((RequestElement)request[key]).Active)
                                    {
                                        // 未配信の場合は何もしない
                                        break;
                                    }
                                    // 調整前に減算しておく(配信中は減算して、リストに残し、インクリメントすれば
                                    // ActiveNumは何も変わらないから
                                    active--;
                                    // A kept active entry is subtracted here and added back
                                    // through kept after the rebuild, so its share of the counter
                                    // is unchanged.
                                    kept++;
                                    break;
                                }
                            }

                            if (!found)
                            {
                                del.Add(key);
                            }
                        }

                        // Removed entries are disposed first, which may wait up to 30 s each for
                        // their send thread while the lock is held.
                        for (int xx = 0; xx < del.Count; xx++)
                        {
                            ((RequestElement)request[del[xx]]).Dispose();
                            request.Remove(del[xx]);
                        }

                        // 登録
                        for (int xx = 0; xx < list.Length; xx++)
                        {
                            // New hosts are added inactive; null or empty strings are skipped and
                            // a host already present keeps its element. Example: keys {A, B}, list
                            // {B, C, ""} gives keys {B, C} and delList {A}.
                            if (!string.IsNullOrEmpty(list[xx]) && !request.Contains(list[xx]))
                            {
                                request.Add(list[xx], new RequestElement(list[xx]));
                            }
                        }

                        active += kept;

                        // 削除リストに情報があったら保存
                        if (0 < del.Count)
                        {
                            delList = del.ToArray();
                        }
                    }
                    return ResultCode.Success;
                }
                catch
                {
                    delList = null;
                    return ResultCode.Error;
                }
            }

            /// <summary>
            /// 保持しているリストの数だけデータ送信
            /// </summary>
            /// <param name="port">送信先ポート</param>
            /// <param name="type">送信データ種類</param>
            /// <param name="code">コード</param>
            /// <param name="obj">送信データ</param>
            /// <param name="tcp">TCP接続か</param>
            /// <param name="active">active状態を指定(nullならすべて)</param>
            /// <param name="updateTime">UTC時刻を更新するか</param>
            /// <param name="async">非同期</param>
            /// <returns>結果</returns>
            public ResultCode SendData(int port, StreamingCmndTypeFE type,
                int code, object obj, bool tcp, Nullable<bool> active, bool updateTime, bool async)
            {
                try
                {
                    // 短時間に複数回呼ばれる場合があるのでコスト最小化のためハッシュ化
                    Hashtable hash;
                    lock (request)
                    {
                        // A shallow copy of the table is taken under the lock so the sends, which
                        // may open network connections, run without holding it; the elements
                        // themselves are shared with the live table.
                        hash = new Hashtable(request);
                    }

                    // An empty table counts as Success with nothing sent.
                    if (0 >= hash.Count)
                    {
                        return ResultCode.Success;
                    }

                    // 各ストリーミングサーバにコマンド発行
                    if (tcp)
                    {
                        // TCPによる送信
                        foreach (string key in hash.Keys)
                        {
                            // active null sends to every element; true or false sends only to
                            // elements whose flag matches.
                            if (null == active || active.Value == ((RequestElement)hash[key]).Active)
                            {
                                ResultCode ret;
                                if (!async)
                                {
                                    // The synchronous path opens a TCP connection per element per
                                    // message; the async path only queues the message on the
                                    // element's worker thread and reports Success.
                                    ret = ((RequestElement)hash[key]).SendDataTcp(port, type, code, obj);
                                }
                                else
                                {
                                    ret = ((RequestElement)hash[key]).AsyncSendDataTcp(port, type, code, obj);
                                }
                                // SendTime is refreshed only when updateTime is set and the send
                                // reported Success; ChkSendInterval measures timeouts from it.
                                if (updateTime && ResultCode.Success == ret)
                                {
                                    try
                                    {
                                        ((RequestElement)hash[key]).SendTime = System.DateTime.UtcNow;
                                    }
                                    catch { }
                                }
                            }
                        }
                    }
                    else
                    {
                        // UDPによる送信
                        foreach (string key in hash.Keys)
                        {
                            if (null == active || active.Value == ((RequestElement)hash[key]).Active)
                            {
                                if (null == udpSend)
                                {
                                    udpSend = CreateNetworkInstance.CreateUdpCom();
                                }

                                // udpSend is passed by reference; after a failure it is closed and
                                // set to null so the next matching element gets a new sender.
                                ResultCode ret = ((RequestElement)hash[key]).SendDataUdp(ref udpSend, port, type, code, obj);
                                if (ResultCode.Success != ret && null != udpSend)
                                {
                                    udpSend.Close();
                                    udpSend.Dispose();
                                    udpSend = null;
                                }

                                if (updateTime && ResultCode.Success == ret)
                                {
                                    try
                                    {
                                        ((RequestElement)hash[key]).SendTime = System.DateTime.UtcNow;
                                    }
                                    catch { }
                                }
                            }
                        }
                    }
                    hash.Clear();
                }
                catch { }
                // Always Success; failures of individual sends are not reported to the caller.
                return ResultCode.Success;
            }

            /// <summary>
            /// 通知先の取得
            /// </summary>
            /// <param name="activeOnly">Activeなものだけか</param>
            /// <returns>結果</returns>
            public List<string> GetList(bool activeOnly)
            {
                List<string> list = null;
                try
                {
                    lock (request)
                    {
                        // An empty table returns null rather than an empty list; with activeOnly,
                        // inactive entries are left out.
                        if (0 >= request.Count)
                        {
                            return null;
                        }

                        list = new List<string>();
                        foreach (string key in request.Keys)
                        {
                            if (!activeOnly)
                            {
                                list.Add(((RequestElement)request[key]).IPAddress);
                            }
                            else
                            {
                                if (((RequestElement)request[key]).Active)
                                {
                                    list.Add(((RequestElement)request[key]).IPAddress);
                                }
                            }
                        }
                    }
                }
                catch
                {
                    list = null;
                }
                return list;
            }

            /// <summary>
            /// keep aliveに時間がかかっていないかチェック
            /// </summary>
            /// <param name="timeout">タイムアウト時間</param>
            /// <returns>実行結果</returns>
            public ResultCode ChkSendInterval(int timeout)
            {
                try
                {
                    // timeout is taken as milliseconds.
                    TimeSpan interval = new TimeSpan(0, 0, 0, 0, timeout);
                    lock (request)
                    {
                        DateTime now = System.DateTime.UtcNow;
                        // An empty table counts as a timeout and returns Error.
                        if (0 >= request.Count)
                        {
                            throw new Exception("");
                        }
                        foreach (string key in request.Keys)
                        {
                            // Only active elements are tested; one that has had no timed send
                            // since it was last reset (SendTime MaxValue) gets the current time,
                            // so it is measured from this check onward.
                            if (((RequestElement)request[key]).Active)
                            {
                                //--- 無通知の場合は更新 ---//
                                if (System.DateTime.MaxValue == ((RequestElement)request[key]).SendTime)
                                {
                                    // 最初に継続動作しているものは無条件で更新される
                                    ((RequestElement)request[key]).SendTime = System.DateTime.UtcNow;
                                }

                                //--- タイムアウト判定 ---//
                                DateTime past = ((RequestElement)request[key]).SendTime;
                                // The first active element whose last send is at least timeout old
                                // makes the whole check fail. Example: timeout 60000 and a last
                                // send 61 s ago give Error.
                                if (interval <= (now - past))
                                {
                                    return ResultCode.Error;
                                }
                            }
                        }
                        return ResultCode.Success;
                    }
                }
                catch
                {
                    return ResultCode.Error;
                }
            }

            /// <summary>
            /// IPアドレスの削除
            /// </summary>
            /// <param name="ipaddress">IPアドレス</param>
            public void Clear(string ipaddress)
            {
                try
                {
                    lock (request)
                    {
                        if (request.Contains(ipaddress))
                        {
                            // An active element is deactivated, disposed and subtracted from the
                            // counter; an inactive one is removed from the table without Dispose.
                            if (((RequestElement)request[ipaddress]).Active)
                            {
                                ((RequestElement)request[ipaddress]).Active = false;
                                ((RequestElement)request[ipaddress]).Dispose();
                                active--;
                                if (0 >= active)
                                {
                                    active = 0;
                                }
                            }
                            request.Remove(ipaddress);
                        }
                    }
                }
                catch { }
            }

            /// <summary>
            /// 送信対象IPアドレスをすべてクリア
            /// </summary>
            public void ClearAll()
            {
                try
                {
                    lock (request)
                    {
                        // Every element is disposed, which may wait for each started send thread,
                        // before the table and the counter are reset.
                        foreach (string key in request.Keys)
                        {
                            // 内部オブジェクトの　Disposeを使う
                            ((RequestElement)request[key]).Dispose();
                        }
                        request.Clear();
                        active = 0;
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// 通知先
        /// </summary>
        protected class RequestElement : IDisposable
        {
            // スレッドのパラメータ
            private class ThreadParam
            {
                /// <summary>
                /// One queued asynchronous TCP send: the arguments later passed to SendDataTcp by
                /// the worker thread.
                /// </summary>
                public int port;
                public StreamingCmndTypeFE type;
                public int code;
                public Object obj;
            }

            /// <summary>
            /// Active and SendTime are read and written under lockObject because the keep-alive
            /// timer, the command handlers and the send paths touch them from different threads.
            /// </summary>
            public bool Active
            {
                get
                {
                    lock (lockObject)
                    {
                        return active;
                    }
                }
                set
                {
                    lock (lockObject)
                    {
                        active = value;
                    }
                }
            }

            public String IPAddress
            {
                get { return this.ipAddress; }
            }

            public System.DateTime SendTime
            {
                get
                {
                    lock (lockObject)
                    {
                        return sendtime;
                    }
                }
                set
                {
                    lock (lockObject)
                    {
                        sendtime = value;
                    }
                }
            }

            /// <summary>
            /// Checked before each enqueue: when more than 20 messages wait, the oldest is dropped
            /// and its type written to the error log, so at most 21 can be queued. Example: 21
            /// queued, the oldest is dropped and the new one added, leaving 21.
            /// </summary>
            private const int MAX_QUEUE = 20;
            /// <summary>
            /// Sender value placed in every SendDataPack built by this element, over TCP and UDP
            /// alike.
            /// </summary>
            private const int senderId = 1;                     //!< 送信元識別子
            private string ipAddress;
            private Object lockObject = new object();
            private bool active;
            private System.DateTime sendtime;
            /// <summary>
            /// Created in the constructor but started only by the first AsyncSendDataTcp call.
            /// </summary>
            private Thread thread = null;
            private Queue<ThreadParam> threadParams = new Queue<ThreadParam>();
            /// <summary>
            /// volatile so the worker loop sees Dispose's stop request without taking a lock.
            /// </summary>
            private volatile bool threadEnd = false;
            /// <summary>
            /// Once set by Dispose, AsyncSendDataTcp ignores further messages while still reporting
            /// Success.
            /// </summary>
            private bool isDispose = false;
            public RequestElement(string ipAddress)
            {
                this.ipAddress = ipAddress;
                active = false;
                // MaxValue marks "no timed send yet"; ChkSendInterval replaces it with the current
                // time on its first check of an active element.
                sendtime = System.DateTime.MaxValue;
                thread = new Thread(this._SendDataTcp);
                thread.Name = "Send Data Thread (FEStreamingClient)";
            }

            public ResultCode AsyncSendDataTcp(int port, StreamingCmndTypeFE type, int code, Object obj)
            {
                if (isDispose)
                {
                    return ResultCode.Success;
                }

                try
                {
                    // スレッドの状態管理しない。
                    if (!thread.IsAlive)
                    {
                        // The worker is started on the first asynchronous send; threadEnd is
                        // cleared first so its loop does not exit at once.
                        this.threadEnd = false;
                        this.thread.Start();
                    }

                    ThreadParam param = new ThreadParam();
                    param.port = port;
                    param.type = type;
                    param.code = code;
                    param.obj = obj;

                    // キューに入れだけ
                    lock (threadParams)
                    {
                        if (threadParams.Count > MAX_QUEUE)
                        {
                            ThreadParam outparam = threadParams.Dequeue();
                            FESDK.GetLogging().OutputErrLogging(outparam.type.ToString());
                        }
                        threadParams.Enqueue(param);
                    }
                }
                catch { }
                return ResultCode.Success;
            }

            private void _SendDataTcp()
            {
                try
                {
                    // Polls the queue, sleeping 1 ms when it is empty, and sends one message at a
                    // time in arrival order through SendDataTcp; each send's result is ignored,
                    // and any exception ends the thread.
                    while (true)
                    {
                        if (this.threadEnd)
                        {
                            return;
                        }

                        ThreadParam param;
                        bool empty;
                        lock (this.threadParams)
                        {
                            // The emptiness test and the dequeue take the lock separately, and the
                            // sleep happens outside the lock so enqueuing callers are not blocked.
                            empty = 0 >= threadParams.Count;
                        }
                        if (empty)
                        {
                            Thread.Sleep(1);
                            continue;
                        }

                        lock (this.threadParams)
                        {
                            param = threadParams.Dequeue();
                        }

                        SendDataTcp(param.port, param.type, param.code, param.obj);
                    }
                }
                catch { }
            }

            /// <summary>
            /// データ送信(TCP)
            /// </summary>
            /// <param name="port">送信先ポート</param>
            /// <param name="type">送信データ種類</param>
            /// <param name="code">コード</param>
            /// <param name="obj">送信データ</param>
            /// <returns>結果</returns>
            public ResultCode SendDataTcp(int port, StreamingCmndTypeFE type, int code, Object obj)
            {
                ITcpCom tcp = null;
                try
                {
                    SendDataPack tcpSendData = null;
                    //VPUコマンド送信用TCP
                    tcpSendData = new SendDataPack(senderId, (int)type, code, obj);

                    // A fresh TCP connection to this element's address is opened for every message
                    // and always closed in finally; a failed connect returns Error without
                    // sending.
                    tcp = CreateNetworkInstance.CreateTcpCom(IPAddress, port);
                    //コネクト
                    if (!Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID.NTErrorUtl.IsSuccess(tcp.Connect()))
                    {
                        throw new Exception("");
                    }
                    // Success here means the connection was made; the return value of SendData is
                    // not examined.
                    tcp.SendData(ref tcpSendData, false, null);

                    return ResultCode.Success;
                }
                catch
                {
                    return ResultCode.Error;
                }
                finally
                {
                    if (null != tcp)
                    {
                        tcp.Close();
                        tcp.Dispose();
                        tcp = null;
                    }
                }
            }

            /// <summary>
            /// データ送信(UDP)
            /// </summary>
            /// <param name="port">送信先ポート</param>
            /// <param name="type">送信データ種類</param>
            /// <param name="code">コード</param>
            /// <param name="obj">送信データ</param>
            /// <returns>結果</returns>
            public ResultCode SendDataUdp(ref IUdpCom udp, int port, StreamingCmndTypeFE type, int code, Object obj)
            {
                IUdpCom tmp = null;
                try
                {
                    SendDataPack sendData = null;
                    sendData = new SendDataPack(senderId, (int)type, code, obj);

                    // The caller's sender is used when given; otherwise a temporary one is created
                    // here, and the finally block disposes only such a temporary sender.
                    if (null == udp)
                    {
                        tmp = CreateNetworkInstance.CreateUdpCom();
                    }
                    else
                    {
                        tmp = udp;
                    }

                    // SendDataAsync returns before delivery, so Success means the send was
                    // started; RequestList.Dispose waits on AsyncDoingCount for such pending
                    // sends.
                    tmp.SendDataAsync(ref sendData, IPAddress, port);

                    return ResultCode.Success;
                }
                catch
                {
                    return ResultCode.Error;
                }
                finally
                {
                    //関数内で作成した場合のみ消滅する
                    if (null == udp && null != tmp)
                    {
                        tmp.Close();
                        tmp.Dispose();
                        tmp = null;
                    }
                }
            }

            /// <summary>
            /// isDispose is set first so new asynchronous sends are refused, then threadEnd lets
            /// the worker loop return. If the thread was never started, Join throws and the catch
            /// skips the rest; the queue is empty in that case because enqueuing always starts the
            /// thread first.
            /// </summary>
            public void Dispose()
            {
                // スレッドの防護がゆるいのでちゃんとやめる。
                try
                {
                    // 処理をキャンセル
                    this.isDispose = true;
                    // スレッドが終わるまで待つ
                    this.threadEnd = true;
                    // Waits up to 30 s; a send already in progress, including its TCP connect, can
                    // hold the worker past the stop request.
                    this.thread.Join(30 /* second */ * 1000);
                    this.threadParams.Clear();
                    this.threadEnd = false;
                }
                catch { }
            }
        }
    }
}
