/*
 * Launches a child executable whose command line carries this node's identity and service
 * addresses, then stops it and reports how it exited. StartPS builds the argument string and calls
 * StartProcess, which creates the Process and subscribes onSubProcess_Exited. Requests go through
 * _svClient, which ICVProcessServiceManager attaches once the child's service reports in. StopPS
 * calls StopProcess, which, when a client exists, kills the child and stops the client, then polls
 * for exit before a final kill. When the child exits, the handler either lets the application's
 * startup interface absorb the exit, or raises OnSubProcessExitedHandler and marks the process as
 * aborted.
 */
using System;
using System.IO;
using System.Diagnostics;
using Lorvolin.PRIVATRA.ICV.APFW.Log;

namespace Lorvolin.PRIVATRA.ICV.APFW.Core
{
    /// <summary>
    /// プロセス起動クラス
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-constants")]
    class ICVProcessInvoker : IICVProcessService, ICloneable
    {
        /// <summary>
        /// With the 1000 ms interval below, StopProcess waits at most about 14 seconds: 15 checks
        /// with a sleep between each pair of checks and none after the last.
        /// </summary>
        const int STOP_PROCESS_WAIT_RETRY_MAX = 15;
        const int STOP_PROCESS_WAIT_RETRY_INTERVAL = 1000;

        /// <summary>
        /// Set by StartPS and passed to every exit callback, so the manager can find this invoker
        /// again by its key in procList.
        /// </summary>
        string UniqueID { get; set; }       // 制御対象プロセスを特定するための一意なＩＤ
        string ExeFileName { get; set; }    // 起動するＥＸＥファイルの絶対パス名
        string ExeFileArgs { get; set; }    // 起動するＥＸＥファイルへの引数

        /// <summary>
        /// Null before StartProcess, and again after StopProcess or an exit absorbed by the startup
        /// interface; while it is non-null, StartProcess will not launch a second child.
        /// </summary>
        Process _proc = null;

        string MyUniqueID { get; set; }
        string MyServiceAddress { get; set; }
        string MyServiceAddressNTF { get; set; }
        int Priority { get; set; }

        /// <summary>
        /// Assigned by ICVProcessServiceManager when the child's service announces itself. SendReq,
        /// SendReqOneWay and SendReqBinary dereference it without a check, so they can only be
        /// called after that announcement.
        /// </summary>
        internal ICVServiceInvokerClient _svClient { get; set; }

        /// <summary>
        /// Keeps the child's process id after _proc has been released, so StopProcess can still log
        /// it.
        /// </summary>
        int _procIDforLog = 0;
        /// <summary>
        /// Cleared by each StartProcess and set only in the exit handler's non-absorbed branch.
        /// </summary>
        bool isProcessAbortedFlag = false;

        int PortRangeIndex { get; set; }

        /// <summary>
        /// プロセスサービスアドレスの取得
        /// </summary>
        public string GetProcessServiceAddress()
        {
            // Returns null until the manager has attached a client.
            if (_svClient != null)
            {
                return _svClient.ServiceAddress;
            }
            return null;
        }

        /// <summary>
        /// プロセスクラスのログＩＦの取得、設定
        /// </summary>
        public IICVApfwLoggerInternal ApfwLogger { get; set; }

        /// <summary>
        /// Takes the logger from ICVApplication.AppCtx, so the application context must exist
        /// before any invoker is built; UniqueID and ExeFileArgs stay unset until StartPS runs.
        /// </summary>
        internal ICVProcessInvoker(string exeName, int priority, string myUniqueId, string myServiceAddress, string myServiceAddressNTF, int portRangeIndex)
        {
            ExeFileName = exeName;
            Priority = priority;
            MyUniqueID = myUniqueId;
            MyServiceAddress = myServiceAddress;
            MyServiceAddressNTF = myServiceAddressNTF;
            ApfwLogger = ICVApplication.AppCtx.AppLogger;
            PortRangeIndex = portRangeIndex;
        }

        /// <summary>
        /// 複製
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // Shallow copy: the clone shares _proc, _svClient and the current event subscribers
            // with this instance.
            return this.MemberwiseClone();
        }

        /// <summary>
        /// サービス呼び出し時（コールバック）用キュー
        /// </summary>
        public event ICVServiceCallHandler OnServiceCall;
        /// <summary>
        /// The manager uses this to deliver service calls and SubProcessExited notices to whoever
        /// subscribed to OnServiceCall.
        /// </summary>
        internal void CallOnServiceCall(ICVProcessServiceEventArgs args)
        {
            OnServiceCall(args);
        }

        /// <summary>
        /// プロセス起動
        /// </summary>
        /// <param name="uniqueID">制御対象プロセスを特定するための一意なＩＤ</param>
        public void StartPS(string uniqueID, bool isNTF)
        {
            UniqueID = uniqueID;

            // The cast requires the logger to be the concrete ICVApfwLogger. A null or empty log
            // name is sent as the literal text {null} in its place.
            string pSyncLogFileName = ((ICVApfwLogger)(this.ApfwLogger)).GetPSyncLogFileName();
            if (String.IsNullOrEmpty(pSyncLogFileName))
            {
                pSyncLogFileName = "{null}";
            }

            // Example: uniqueID P1, log C:\l\a.log, priority 2, range 0, MyUniqueID MAIN gives P1
            // "C:\l\a.log" 2 0 MAIN "addr" "addrNTF". Only the log name and both addresses are
            // quoted, so uniqueID and MyUniqueID must not contain spaces or the child sees shifted
            // arguments.
            ExeFileArgs = String.Format("{0} \"{1}\" {2} {3} {4} \"{5}\" \"{6}\"",
                uniqueID, pSyncLogFileName, Priority, PortRangeIndex, MyUniqueID, MyServiceAddress, MyServiceAddressNTF);

            StartProcess();
        }

        /// <summary>
        /// プロセス起動
        /// </summary>
        /// <param name="uniqueID">制御対象プロセスを特定するための一意なＩＤ</param>
        /// <param name="isConnectionCheckStart"></param>
        /// <param name="sendStartService"></param>
        /// <param name="isNTF"></param>
        public void StartPS(string uniqueID, bool isConnectionCheckStart, bool sendStartService, bool isNTF)
        {
            // Only the two-argument StartPS launches a process; this overload always throws.
            throw new NotSupportedException();
        }

        /// <summary>
        /// プロセス起動(リモートホスト指定。名前解決可能な場合・ホスト名、不可能な場合・IPアドレス)
        /// </summary>
        /// <param name="uniqueID">制御対象プロセスを特定するための一意なＩＤ</param>
        /// <param name="isConnectionCheckStart"></param>
        /// <param name="sendStartService"></param>
        /// <param name="isNTF"></param>
        /// <param name="host"></param>
        public void StartPS(string uniqueID, bool isConnectionCheckStart, bool sendStartService, bool isNTF, string host)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// プロセス停止
        /// </summary>
        public void StopPS()
        {
            StopProcess(false);
        }

        /// <summary>
        /// サービス呼び出し
        /// </summary>
        /// <param name="sendData">制御対象プロセスへの送信データ</param>
        /// <returns>制御対象プロセスからの戻りデータ</returns>
        public object SendReq(object sendData, String appIfname, string appApiName, UInt64 msgSeqNo)
        {
            return _svClient.SendRequest(sendData, appIfname, appApiName, msgSeqNo);
        }

        /// <summary>
        /// サービス呼び出し(ワンウェイ)
        /// </summary>
        /// <param name="sendData">制御対象プロセスへの送信データ</param>
        public void SendReqOneWay(object sendData, String appIfname, string appApiName, UInt64 msgSeqNo)
        {
            _svClient.SendRequestOneWay(sendData, appIfname, appApiName, msgSeqNo);
        }

        public Stream SendReqBinary(object sendData, String appIfname, string appApiName, UInt64 msgSeqNo)
        {
            // Uses the same request path as SendReq and casts the reply, so a non-null reply that
            // is not a Stream throws InvalidCastException.
            return (Stream)_svClient.SendRequest(sendData, appIfname, appApiName, msgSeqNo);
        }

        /// <summary>
        /// プロセスで起動したプロセスサービスに接続済か否か。
        /// </summary>
        public bool isProcessServiceStarted()
        {
            // True only when a client is attached and it reports a created channel.
            if ((_svClient != null) && _svClient.IsCreatedChannel())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// プロセスがクラッシュして、異常終了したか否か。
        /// </summary>
        public bool isProcessAborted()
        {
            return isProcessAbortedFlag;
        }

        internal void StartProcess()
        {
            // A second call while a child is held only logs a warning and returns.
            if (_proc != null)
            {
                ApfwLogger.Warn("StartProcess : Already started.");
                return;
            }
            ApfwLogger.Debug("StartProcess : exe={0}, args={1}", ExeFileName, ExeFileArgs);

            try
            {
                isProcessAbortedFlag = false;
                _proc = new System.Diagnostics.Process();
                _proc.StartInfo.FileName = ExeFileName;
                _proc.StartInfo.Arguments = ExeFileArgs;
                // Without EnableRaisingEvents the Process never raises Exited, so
                // onSubProcess_Exited would never run.
                _proc.EnableRaisingEvents = true;
                _proc.Exited += onSubProcess_Exited;

                //APFW CUI対応 Start sql20_029
                _proc.StartInfo.CreateNoWindow = true;
                // UseShellExecute false starts the executable directly, and CreateNoWindow keeps a
                // console child windowless; its streams are not redirected, so nothing here reads
                // the child's output.
                _proc.StartInfo.UseShellExecute = false;
                _proc.StartInfo.RedirectStandardError = false;
                _proc.StartInfo.RedirectStandardOutput = false;
                //APFW CUI対応 End sql20_029

                _proc.Start();
                _procIDforLog = _proc.Id;
            }
            catch (Exception ex)
            {
                // On failure the half-built process is killed if it is still running, _proc is
                // cleared so a later call can retry, and the exception goes on to the caller.
                ApfwLogger.Error(ex, "StartProcess : Failed. exMsg={0}", ex.Message);
                try
                {
                    if (!(_proc.HasExited))
                    {
                        _proc.Kill();
                    }
                }
                catch
                {
                    // Ignore
                }
                _proc = null;
                throw ex;
            }
        }

        /// <summary>
        /// noWait true skips the polling loop and goes straight to the final kill check.
        /// </summary>
        internal void StopProcess(bool noWait)
        {
            try
            {
                // When a client exists the child is killed before its service is stopped. If
                // either step throws, another kill is attempted, _proc is cleared, and the wait
                // loop below is skipped.
                if (_svClient != null)
                {
                    ApfwLogger.Info("StopAplProcess : Start. ID={0}", _procIDforLog);
                    if (_proc != null)
                    {
                        _proc.Kill();
                    }
                    _svClient.StopService(true);
                }
            }
            catch (Exception ex)
            {
                ApfwLogger.Trace("StopAplProcess : Failed.(StopService) exMsg={0}", ex.Message);
                try
                {
                    if (_proc != null)
                    {
                        _proc.Kill();
                    }
                }
                catch
                {
                    // Ignore
                }
                ApfwLogger.Trace("StopAplProcess : Failed.(StopService) >>>Killed.");
                _proc = null;
            }

            if (_proc != null)
            {
                bool isNeedToKill = true;
                if (!noWait)
                {
                    // Each pass reads HasExited and, once exited, ExitCode; if either throws, that
                    // pass counts as still running.
                    for (int retryCnt = 1; retryCnt <= STOP_PROCESS_WAIT_RETRY_MAX; retryCnt++)
                    {
                        bool isCurrentProcessExited = false;
                        int nowExitCode = 0;
                        try
                        {
                            if (_proc == null)
                            {
                                ApfwLogger.Trace("StopAplProcess : Waiting... {0}_(AlreadyStopped)", retryCnt);
                                isCurrentProcessExited = true;
                            }
                            else
                            {
                                isCurrentProcessExited = _proc.HasExited;
                                if (isCurrentProcessExited && (_proc != null))
                                {
                                    nowExitCode = _proc.ExitCode;
                                }
                            }
                        }
                        catch 
                        {
                            // Ignore
                        }
                        if (isCurrentProcessExited)
                        {
                            isNeedToKill = false;
                            ApfwLogger.Trace("StopAplProcess : Waiting... {0}_(HasExited={1}, ExitCode={2})", retryCnt, isCurrentProcessExited, nowExitCode);
                            break;
                        }
                        else
                        {
                            ApfwLogger.Trace("StopAplProcess : Waiting... {0}_(HasExited={1})", retryCnt, isCurrentProcessExited);
                            if (retryCnt < STOP_PROCESS_WAIT_RETRY_MAX)
                            {
                                System.Threading.Thread.Sleep(STOP_PROCESS_WAIT_RETRY_INTERVAL);
                            }
                        }
                    }
                }
                // Reached when noWait is set or all 15 checks found the process alive.
                if (isNeedToKill)
                {
                    try
                    {
                        if ((_proc != null) && !(_proc.HasExited))
                        {
                            ApfwLogger.Debug("StopAplProcess : Killed.");
                            if (_proc != null)
                            {
                                _proc.Kill();
                            }
                        }
                    }
                    catch
                    {
                        // Ignore
                    }
                }
            }
            // Cleared at the end so a later StartProcess can launch again.
            _proc = null;
        }

        /// <summary>
        /// プロセスが終了した時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void onSubProcess_Exited(object sender, EventArgs e)
        {
            // Unless the service is stopping normally, the startup interface's Pre hook is asked
            // first. If it returns true, _proc is cleared, the Main and Post hooks receive the
            // exit code, and the aborted flag stays false. Otherwise the exit is raised through
            // OnSubProcessExitedHandler and the process is flagged as aborted.
            Process proc = (Process)sender;
            if ((!ICVApplication.SvcNormalStop) && (ICVApplication.AppCtx != null)
                && (ICVApplication.AppCtx.FWAppStartupIF != null)
                && ICVApplication.AppCtx.FWAppStartupIF.OnSubProcessExitedPre(UniqueID, proc.ExitCode))
            {
                _proc = null;
                ICVApplication.AppCtx.FWAppStartupIF.OnSubProcessExitedMain(UniqueID, proc.ExitCode);
                ICVApplication.AppCtx.FWAppStartupIF.OnSubProcessExitedPost(UniqueID, proc.ExitCode);
                ApfwLogger.Debug("onSubProcess_Exited : (SubProcess[{0}])ExitCode={1} --> Skip Exit.", proc.Id, proc.ExitCode);
            }
            else
            {
                ApfwLogger.Debug("onSubProcess_Exited : (SubProcess[{0}])ExitCode={1}", proc.Id, proc.ExitCode);
                OnSubProcessExitedHandler(UniqueID, proc.ExitCode);
                isProcessAbortedFlag = true;
            }
        }

        /// <summary>
        /// ICVProcessServiceManager subscribes in CreateProcess and turns each raise into a
        /// SubProcessExited service call.
        /// </summary>
        internal event ICVSubProcessExitedHandler OnSubProcessExitedHandler;
    }
}
