/*
 * Runs the streaming server's periodic background jobs on System.Timers timers: guest and sender
 * keep-alive timeouts, target-status and operator notifications to guests, and a
 * hardware-information check against the database. TimerProcess is the front end. Its setters
 * change state on entries of one static TargetList, locking each entry, and several of them force
 * an immediate status notification through the process list. Its Start builds one TimerProcessBase
 * subclass per job, all sharing that TargetList, in ProcessID order, so list indexes taken from
 * ProcessID must match the order of the Add calls. Each process runs timer ticks and forced runs
 * one at a time through its own lock, and the timeout processes report expiry asynchronously
 * through the handler given to Start.
 */
using System;
using System.Collections.Generic;
using System.Timers;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using System.Threading;
using System.Net;
using System.ServiceProcess;
using System.Management;
using Lorvolin.PRIVATRA.ICV.BES.Base;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    // ==============================================================================
    /// <summary>
    /// CDSサーバ 処理クラス
    /// </summary>
    // ==============================================================================
    partial class StreamingServer : BesDisposable, IStreamingServer
    {
        // == メソッド ==
        // 公開
        // ------------------------------------------------------------------------------
        /// <summary>
        /// タイマー実行プロセスのクラスです。
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-constants")]
        protected class TimerProcess
        {
            /// <summary>
            /// ゲスト側タイムアウトインターバル
            /// </summary>
            protected const int intervalTimeOutGuest = 30000; // 30sec.

            /// <summary>
            /// 送信側タイムアウトインターバル
            /// </summary>
            protected const int intervalTimeOutTarget = 30000; // 30sec.

            /// <summary>
            /// 受信状態通知インターバル
            /// </summary>
            protected const int intervalNotifyRecording = 15000; // 15sec.

            /// <summary>
            /// 操作者変更通知インターバル
            /// </summary>
            protected const int intervalNotifyOperationUser = 5000; // 5sec.

            /// <summary>
            /// 送信機器情報チェックインターバル
            /// </summary>
            protected const int intervalCheckTargetInformationInDB = 60000; // 60sec.
            /// <summary>
            /// DBのタイムアウト時間更新インターバル
            /// </summary>
            protected const int intervalUpdateDBTimeout = 60000; //60sec.

            /// <summary>
            /// ターゲ更新時間（秒）
            /// </summary>
            protected const int chkTargetInformationInDBTime = 180000; // 180sec.

            /// <summary>
            /// タイマープロセスのエントリを追加します。
            /// </summary>
            /// <param name="target">目標、</param>
            /// <param name="vpu">VPUフラグ</param>
            /// <param name="recVersion">受信バージョン</param>
            /// <param name="strmVideoOnlyWhileRec">映像のみ配信フラグ</param>
            /// <param name="strmAudioOnlyWhileRec">音声のみ配信フラグ</param>
            /// <param name="strmRemoteRec">送信側リモートレコードフラグ</param>
            /// <param name="strmRemoteRecStop">送信側リモート録画停止フラグ</param>
            /// <param name="bitrate">V-BitRate                      Kbps</param>
            /// <param name="resolution">解像度</param>
            /// <param name="framerate">映像のフレームレート            fps</param>
            /// <returns>BesErrorID</returns>
            public BesErrorID AddTarget(
                string target
                , bool vpu
                , string recVersion
                , bool strmVideoOnlyWhileRec
                , bool strmAudioOnlyWhileRec
                , bool strmRemoteRec
                , bool strmRemoteRecStop
                , StrmBitrate bitrate
                , StrmResolution resolution
                , StrmFramerate framerate
                )
            {
                // Removing first makes AddTarget act as a replace: an entry already registered
                // under this key is dropped before the new one is added. RemoveTarget's result is
                // ignored, so a target that was not present yet does not stop the add.
                this.RemoveTarget(target);

                // The returned code is whatever the shared TargetList reports for the add, so
                // success or failure is decided there and not in this wrapper.
                return TimerProcess.target.AddTarget(target, vpu, recVersion, strmVideoOnlyWhileRec,
                                   strmAudioOnlyWhileRec, strmRemoteRec, strmRemoteRecStop,
                                   bitrate, resolution, framerate);
            }

            /// <summary>
            /// タイマープロセスのエントリを削除します。
            /// </summary>
            /// <param name="target">目標</param>
            /// <returns></returns>
            public BesErrorID RemoveTarget(string target)
            {
                // Passes null as the second argument and returns the TargetList result unchanged;
                // callers such as AddTarget ignore it.
                return TimerProcess.target.RemoveTarget(target, null);
            }

            /// <summary>
            /// ゲストを追加しタイマープロセスのエントリを追加します
            /// </summary>
            /// <param name="target">目標</param>
            /// <param name="guest">対象外</param>
            /// <returns></returns>
            public BesErrorID AddGuest(string target, RequestElement guest)
            {
                // Same replace pattern as AddTarget: any existing entry for this guest under the
                // target is removed before it is added again, so repeated calls do not pile up
                // duplicates.
                this.RemoveGuest(target, guest);

                // The guest is attached to the target's entry in the shared static TargetList,
                // which is where TimerProcessTimeOutGuest and the notify processes later find it
                // through GetGuestList.
                return TimerProcess.target.AddGuest(target, guest, null);
            }

            /// <summary>
            /// ゲストを削除しタイマープロセスのエントリを削除します
            /// </summary>
            /// <param name="target">目標</param>
            /// <param name="guest">対象外</param>
            /// <returns></returns>
            public BesErrorID RemoveGuest(string target, RequestElement guest)
            {
                return TimerProcess.target.RemoveGuest(target, guest, null);
            }

            /// <summary>
            /// 再接続状態に設定します。
            /// </summary>
            /// <param name="target">目標</param>
            /// <param name="on">フラグ</param>
            /// <returns></returns>
            public BesErrorID ReConnecting(string target, bool on)
            {
                // One try covers the lookup, the status change and the forced notification, so any
                // failure along the way becomes ErrorGenericElse instead of an exception.
                try
                {
                    // If GetTarget yields null, the lock on the next line throws
                    // ArgumentNullException, which lands in the outer catch; unlike OperationUser
                    // there is no null check here.
                    TargetElement trg = TimerProcess.target.GetTarget(target);
                    // The entry is locked because the timer processes read the same TargetElement
                    // on thread-pool threads while this setter runs.
                    lock (trg)
                    {
                        // on sets the ReConnect state through the Status property; off clears only
                        // the ReConnect flag through StatusOff.
                        if (on)
                            trg.Status = StrmTargetStatus.ReConnect;
                        else
                            trg.StatusOff = StrmTargetStatus.ReConnect;
                    }

                    // Only switching reconnect on forces a notification. Switching it off waits
                    // for the next regular NotifyRecording tick, which comes within 15 seconds.
                    if (on)
                    {
                        // The inner try keeps a failed forced notification from turning the whole
                        // call into an error; the status change has already been applied. If Start
                        // has not run yet the list is empty, indexing throws
                        // ArgumentOutOfRangeException, and only this log line results.
                        try
                        {
                            // 直ちにクリティカルタイムオーバー(タイマー通知処理)を実行する
                            list[(int)ProcessID.NotifyRecording].ForceProcess();
                        }
                        catch
                        {
                            BesOutputLog.OutputStreamingEventLog("Cannot failed force process.", false);
                        }
                    }

                    // Success means the flag was updated. It does not depend on whether the forced
                    // notification was delivered.
                    return BesErrorID.ErrorSuccess;
                }
                catch (System.Exception e)
                {
                    // The exception message is logged as a parameter of a resource-keyed message,
                    // the same pattern used by every catch in this file.
                    BesOutputLog.OutputStreamingEventLog(
                        BesOutputLog.StringList
                        ("<RES>BESStreamingServer.Streaming.Exception", e.Message)
                        , false);
                    return BesErrorID.ErrorGenericElse;
                }
            }

            /// <summary>
            /// 送信側の録画状態を設定します。
            /// </summary>
            /// <param name="target">目標</param>
            /// <param name="on">フラグ</param>
            /// <returns></returns>
            public BesErrorID Recording(string target, bool on)
            {
                // Same shape as ReConnecting, but here the forced notification runs for both on
                // and off, so guests learn of a recording start or stop at once and not at the
                // next 15-second tick.
                try
                {
                    TargetElement trg = TimerProcess.target.GetTarget(target);
                    lock (trg)
                    {
                        // The Recording flag is set or cleared with StatusOn and StatusOff,
                        // leaving the other status flags as they are.
                        if (on)
                            trg.StatusOn = StrmTargetStatus.Recording;
                        else
                            trg.StatusOff = StrmTargetStatus.Recording;
                    }
                    // Calls the NotifyRecording process directly. Its ForceProcess takes that
                    // process's objLock, so it waits while a tick of the same process is running.
                    try
                    {
                        // 直ちにクリティカルタイムオーバー(タイマー通知処理)を実行する
                        list[(int)ProcessID.NotifyRecording].ForceProcess();
                    }
                    catch
                    {
                        BesOutputLog.OutputStreamingEventLog("Cannot failed force process.", false);
                    }
                    return BesErrorID.ErrorSuccess;
                }
                catch (System.Exception e)
                {
                    BesOutputLog.OutputStreamingEventLog(
                        BesOutputLog.StringList(
                        "<RES>BESStreamingServer.Streaming.Exception", e.Message), false);
                    return BesErrorID.ErrorGenericElse;
                }
            }

            /// <summary>
            /// ストレージ転送がビジー状態に設定します。
            /// </summary>
            /// <param name="target">目標</param>
            /// <param name="on">フラグ</param>
            /// <returns></returns>
            public BesErrorID TransferBusy(string target, bool on)
            {
                try
                {
                    // A missing target makes the lock below throw, and that becomes
                    // ErrorGenericElse.
                    TargetElement trg = TimerProcess.target.GetTarget(target);
                    lock (trg)
                    {
                        // Busy can only be raised while the target is connected; clearing it is
                        // always allowed, so a busy flag set earlier can still be removed after a
                        // disconnect.
                        if (on)
                        {
                            // 接続中のみオン
                            if (trg.Connected)
                                trg.StatusOn = StrmTargetStatus.TransferBusy;
                        }
                        else
                            trg.StatusOff = StrmTargetStatus.TransferBusy;
                    }
                    // The notification is forced even when the on request was ignored because the
                    // target was not connected; guests then receive the unchanged status.
                    try
                    {
                        // 直ちにクリティカルタイムオーバー(タイマー通知処理)を実行する
                        list[(int)ProcessID.NotifyRecording].ForceProcess();
                    }
                    catch
                    {
                        BesOutputLog.OutputStreamingEventLog("Cannot failed force process.", false);
                    }
                    return BesErrorID.ErrorSuccess;
                }
                catch (System.Exception e)
                {
                    BesOutputLog.OutputStreamingEventLog(
                        BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", e.Message), false);
                    return BesErrorID.ErrorGenericElse;
                }
            }

            /// <summary>
            /// カメラの信号消失状態を設定します。
            /// </summary>
            /// <param name="target">目標</param>
            /// <param name="on">フラグ </param>
            /// <returns></returns>
            public BesErrorID NoSignal(string target, bool on)
            {
                try
                {
                    // No forced notification follows in this setter, so the change reaches guests
                    // with the next regular NotifyRecording tick.
                    TargetElement trg = TimerProcess.target.GetTarget(target);
                    lock (trg)
                    {
                        // on sets NoSignal and off clears it. CameraSignal below does the same
                        // with the sense reversed.
                        if (on)
                            trg.StatusOn = StrmTargetStatus.NoSignal;
                        else
                            trg.StatusOff = StrmTargetStatus.NoSignal;

                        // タイマープロセスにて状態監視のために
                        // ここでは、ステータスリセットを行わない
                    }

                    return BesErrorID.ErrorSuccess;
                }
                catch (System.Exception e)
                {
                    BesOutputLog.OutputStreamingEventLog(
                        BesOutputLog.StringList(
                        "<RES>BESStreamingServer.Streaming.Exception", e.Message), false);
                    return BesErrorID.ErrorGenericElse;
                }
            }

            /// <summary>
            /// 送信側の操作情報を設定します。
            /// </summary>
            /// <param name="target">目標</param>
            /// <param name="ipaddress">IP アドレス</param>
            /// <param name="id">身分</param>
            /// <param name="number">システムモニター番号</param>
            /// <param name="time">操作時間</param>
            /// <returns></returns>
            public BesErrorID OperationUser(string target, string ipaddress, int id, string number, DateTime time)
            {
                try
                {
                    // This is the only setter that checks for null: an unknown target is skipped
                    // quietly and still reports ErrorSuccess.
                    TargetElement trg = TimerProcess.target.GetTarget(target);
                    if (null != trg)
                    {
                        lock (trg)
                        {
                            // Stores address, id, number and time on the entry.
                            // TimerProcessNotifyOperationUser reads these back every 5 seconds and
                            // sends them to the guests.
                            trg.SetOperationInfo(ipaddress, id, number, time);
                        }
                    }

                    return BesErrorID.ErrorSuccess;
                }
                catch (System.Exception e)
                {
                    BesOutputLog.OutputStreamingEventLog(
                        BesOutputLog.StringList(
                        "<RES>BESStreamingServer.Streaming.Exception", e.Message), false);
                    return BesErrorID.ErrorGenericElse;
                }
            }

            /// <summary>
            /// 送信機器との接続状態に設定します。
            /// </summary>
            /// <param name="target">目標</param>
            /// <returns></returns>
            public BesErrorID Connected(string target)
            {
                try
                {
                    // Connected only sets the Connect flag. Clearing it is left to other code
                    // through the TargetList entries. Several timer processes skip targets until
                    // this flag is on.
                    TargetElement trg = TimerProcess.target.GetTarget(target);
                    lock (trg)
                    {
                        trg.StatusOn = StrmTargetStatus.Connect;
                    }
                    return BesErrorID.ErrorSuccess;
                }
                catch (System.Exception e)
                {
                    BesOutputLog.OutputStreamingEventLog(
                        BesOutputLog.StringList(
                        "<RES>BESStreamingServer.Streaming.Exception", e.Message), false);
                    return BesErrorID.ErrorGenericElse;
                }
            }

            /// <summary>
            /// カメラ信号消失状態を設定します。
            /// </summary>
            /// <param name="target">目標</param>
            /// <param name="signal">カメラ信号受信状態</param>
            /// <returns></returns>
            public BesErrorID CameraSignal(string target, bool signal)
            {
                try
                {
                    // CameraSignal is the inverse of NoSignal: signal true means the camera feed
                    // is present, so NoSignal is cleared; false sets it.
                    TargetElement trg = TimerProcess.target.GetTarget(target);
                    lock (trg)
                    {
                        if (signal)
                            trg.StatusOff = StrmTargetStatus.NoSignal;
                        else
                            trg.StatusOn = StrmTargetStatus.NoSignal;
                    }
                    return BesErrorID.ErrorSuccess;
                }
                catch (System.Exception e)
                {
                    BesOutputLog.OutputStreamingEventLog(
                        BesOutputLog.StringList(
                        "<RES>BESStreamingServer.Streaming.Exception", e.Message), false);
                    return BesErrorID.ErrorGenericElse;
                }
            }

            /// <summary>
            /// ゲスト側の生存確認時間を更新します。
            /// </summary>
            /// <param name="target">目標</param>
            /// <param name="guest">対象外</param>
            /// <returns></returns>
            public BesErrorID UpdateKeepAliveTimeGuest(string target, string guest)
            {
                try
                {
                    // The guest is found by target and guest key. A null result makes the lock
                    // throw, and that is reported as ErrorGenericElse.
                    RequestElement req = TimerProcess.target.GetGuest(target, guest);
                    lock (req)
                    {
                        // Refreshing LastUpdate resets the guest's keep-alive window.
                        // TimerProcessTimeOutGuest compares now minus this value with the timeout
                        // passed to Start.
                        req.LastUpdate = DateTime.Now;
                    }
                    return BesErrorID.ErrorSuccess;
                }
                catch (System.Exception e)
                {
                    BesOutputLog.OutputStreamingEventLog(
                        BesOutputLog.StringList(
                        "<RES>BESStreamingServer.Streaming.Exception", e.Message), false);
                    return BesErrorID.ErrorGenericElse;
                }
            }

            /// <summary>
            /// 送信側の生存確認時間を更新します。
            /// </summary>
            /// <param name="target">目標</param>
            /// <returns></returns>
            public BesErrorID UpdateKeepAliveTimeTarget(string target)
            {
                try
                {
                    // Sender-side counterpart of UpdateKeepAliveTimeGuest; the refreshed
                    // LastUpdate is what TimerProcessTimeOutTarget.ChkTimeout measures against.
                    TargetElement trg = TimerProcess.target.GetTarget(target);
                    lock (trg)
                    {
                        trg.LastUpdate = DateTime.Now;
                    }
                    return BesErrorID.ErrorSuccess;
                }
                catch (System.Exception e)
                {
                    BesOutputLog.OutputStreamingEventLog(
                        BesOutputLog.StringList(
                        "<RES>BESStreamingServer.Streaming.Exception", e.Message), false);
                    return BesErrorID.ErrorGenericElse;
                }
            }

            /// <summary>
            /// タイマー実行プロセスの起動処理を行います。
            /// </summary>
            /// <param name="handler">イベントハンドラ</param>
            /// <param name="timeout">タイムアウトサイクル</param>
            /// <returns></returns>
            public BesErrorID Start(EventHandler handler, int timeout)
            {
                try
                {
                    // stopFlag guards the check-and-set of stop and the rebuild of the list, so
                    // two concurrent Start calls cannot both build a process list.
                    lock (this.stopFlag)
                    {
                        // A running instance refuses a second start with ErrorGenericBusy and
                        // leaves the existing processes untouched.
                        if (!this.stop)
                            return BesErrorID.ErrorGenericBusy;

                        // stop is cleared before the processes start so that, if one fails, the
                        // Stop call in the catch does not return early with ErrorGenericCntChg and
                        // does stop the processes already started.
                        this.stop = false;
                        // Clearing drops the processes of any earlier run; Stop leaves them in the
                        // list, so this is where they are discarded.
                        list.Clear();

                        // Both timeout processes get the caller's handler and timeout in
                        // milliseconds. The first argument is the shared static TargetList, so
                        // every process sees the same targets and guests.
                        list.Add(new TimerProcessTimeOutGuest(target, intervalTimeOutGuest, handler, timeout));
                        list.Add(new TimerProcessTimeOutTarget(target, intervalTimeOutTarget, handler, timeout));
                        // Must stay at index 2, which equals ProcessID.NotifyRecording; the
                        // setters above reach this process by that index for forced notifications.
                        list.Add(new TimerProcessNotifyRecording(target, intervalNotifyRecording));
                        list.Add(new TimerProcessNotifyOperationUser(target, intervalNotifyOperationUser));
                        // Runs every 60 seconds (intervalCheckTargetInformationInDB) and hands the
                        // 180000 ms value to the database check as its interval.
                        list.Add(new TimerProcessCheckTargetInformationInDB(target, intervalCheckTargetInformationInDB, chkTargetInformationInDBTime));

                        // Processes are started in list order; the first failure throws with its
                        // index, and later processes are never started.
                        for (int i = 0; i < list.Count; i++)
                        {
                            // A non-success code from TimerProcessBase.Start, such as
                            // ErrorGenericStandby after a timer setup exception, becomes an
                            // exception here so that all failures share the rollback in the catch.
                            if (!BesErrorUtl.IsSuccess(list[i].Start()))
                                throw new System.Exception("Cannot start timer process. / " + i.ToString());
                        }
                    }
                    return BesErrorID.ErrorSuccess;
                }
                catch (System.Exception e)
                {
                    BesOutputLog.OutputStreamingEventLog(
                        BesOutputLog.StringList(
                        "<RES>BESStreamingServer.Streaming.Exception", e.Message), false);

                    // Stop sees stop == false and calls Stop on every process in the list.
                    // Processes that never started return ErrorGenericCntChg from their own Stop,
                    // which is ignored.
                    this.Stop();
                    // A failed start reports ErrorGenericStandby, which is distinct from
                    // ErrorGenericBusy for an already running instance.
                    return BesErrorID.ErrorGenericStandby;
                }
            }

            /// <summary>
            /// タイマー実行プロセスの停止処理を行います。
            /// </summary>
            /// <returns></returns>
            public BesErrorID Stop()
            {
                try
                {
                    // An already stopped instance returns ErrorGenericCntChg without touching the
                    // list.
                    if (this.stop)
                        return BesErrorID.ErrorGenericCntChg;

                    lock (this.stopFlag)
                    {
                        // stop is set under the same lock that Start uses, so a concurrent Start
                        // either sees the running state or waits until all timers are stopped.
                        this.stop = true;
                        // Each process stops its own timer. The list keeps the stopped processes,
                        // so ForceProcess through the list index still runs a process body after
                        // Stop until the next Start clears the list.
                        for (int i = 0; i < list.Count; i++)
                        {
                            list[i].Stop();
                        }
                    }

                    return BesErrorID.ErrorSuccess;
                }
                catch (System.Exception e)
                {
                    BesOutputLog.OutputStreamingEventLog(
                        BesOutputLog.StringList(
                        "<RES>BESStreamingServer.Streaming.Exception", e.Message), false);
                    return BesErrorID.ErrorGenericElse;
                }
            }

            // == インスタンス変数 ==
            // 保護
            // ------------------------------------------------------------------------------
            // == メンバ == :           =型= = 説明 =

            /// <summary>
            /// ターゲット
            /// </summary>
            protected static TargetList target = new TargetList();

            /// <summary>
            /// プロセスリスト
            /// </summary>
            protected List<TimerProcessBase> list = new List<TimerProcessBase>();

            /// <summary>
            /// 停止フラグ
            /// </summary>
            protected bool stop = true;

            /// <summary>
            /// 停止時のロックオブジェクト
            /// </summary>
            protected object stopFlag = new object();

            /// <summary>
            /// プロセス定義
            /// </summary>
            protected enum ProcessID
            {
                /// <summary>
                /// ゲスト側のタイムアウト処理 1
                /// </summary>
                TimeOutGuest = 0,

                /// <summary>
                /// 送信側のタイムアウト処理 1
                /// </summary>
                TimeOutTarget,

                /// <summary>
                /// 受信状態の通知処理 1
                /// </summary>
                NotifyRecording,

                /// <summary>
                /// 操作者状態の通知処理 1
                /// </summary>
                NotifyOperationUser,

                /// <summary>
                /// ターゲット情報チェック処理
                /// </summary>
                CheckTargetInformationInDB,

                /// <summary>
                /// VOD、DBのタイムアウト時間更新処理
                /// </summary>
                UpdateDBTimeout,
            }
            // == メンバの終わり == 
        }

        /// <summary>
        /// タイマー実行基底プロセスのクラスです。
        /// </summary>
        protected class TimerProcessBase
        {
            // == メンバ == :           =型= = 説明 =
            /// <summary>
            /// ターゲットリスト
            /// </summary>
            protected TargetList target;

            /// <summary>
            /// タイマーオブジェクト
            /// </summary>
            protected System.Timers.Timer timer;

            /// <summary>
            /// 起動周期
            /// </summary>
            protected int interval = -1;

            /// <summary>
            /// 動作状態フラグ
            /// </summary>
            protected bool stop = true;

            /// <summary>
            /// 開始時に使用するロックオブジェクト
            /// </summary>
            protected object stopFlag = new object();

            /// <summary>
            /// 処理中に同時に処理しない為に使用するロックオブジェクト
            /// </summary>
            protected object objLock = new object();
            // == メンバの終わり == 
            // ==============================================================================
            /// <summary>
            /// TimerProcessBase クラスのインスタンス化
            /// </summary>
            public TimerProcessBase(TargetList target, int interval)
            {
                // Keeps a reference to the caller's TargetList, not a copy, so additions and
                // removals made through TimerProcess are visible to the next tick.
                this.target = target;

                // The interval is in milliseconds and is used only when Start creates the timer;
                // it defaults to -1 until the constructor sets it.
                this.interval = interval;
            }

            /// <summary>
            /// プロセスを開始します。
            /// </summary>
            public BesErrorID Start()
            {
                try
                {
                    // The check and the timer creation happen under stopFlag so that a concurrent
                    // Stop cannot dispose a timer that is only half set up.
                    lock (this.stopFlag)
                    {
                        // A process that is already running keeps its current timer and reports
                        // ErrorGenericBusy.
                        if (!this.stop)
                            return BesErrorID.ErrorGenericBusy;

                        this.stop = false;

                        // A new timer is created on each start because Stop disposes the old one
                        // and sets the field to null.
                        this.timer = new System.Timers.Timer();
                        // AutoReset true makes Elapsed fire on every interval until the timer is
                        // disabled, instead of only once.
                        this.timer.AutoReset = true;
                        // Elapsed runs on thread-pool threads, so ticks can overlap; TimerHandler
                        // serializes them with objLock.
                        this.timer.Elapsed += new System.Timers.ElapsedEventHandler(this.TimerHandler);
                        // System.Timers.Timer throws ArgumentException for an interval of zero or
                        // less, so a process built with a non-positive interval fails here and
                        // ends in the catch.
                        this.timer.Interval = interval;
                        // Enabling the timer starts the countdown; the first TimerProcess call
                        // comes one full interval later, not immediately.
                        this.timer.Enabled = true;
                    }
                    return BesErrorID.ErrorSuccess;
                }
                catch (System.Exception e)
                {
                    BesOutputLog.OutputStreamingEventLog(
                        BesOutputLog.StringList(
                        "<RES>BESStreamingServer.Streaming.Exception", e.Message), false);

                    // Cleans up a partly created timer; stop was already cleared, so Stop does not
                    // return early.
                    this.Stop();
                    return BesErrorID.ErrorGenericStandby;
                }
            }

            /// <summary>
            /// プロセスのをストます。
            /// </summary>
            public BesErrorID Stop()
            {
                try
                {
                    // The early return is outside the lock, so a second Stop on a stopped process
                    // costs no locking and returns ErrorGenericCntChg.
                    if (this.stop)
                        return BesErrorID.ErrorGenericCntChg;

                    // Taken before the timer is torn down so that Start and Stop never work on the
                    // timer field at the same time.
                    lock (this.stopFlag)
                    {
                        this.stop = true;
                        if (null != this.timer)
                        {
                            // Disabling first stops further Elapsed events from being queued. A
                            // tick already running keeps going, because teardown does not wait for
                            // objLock.
                            this.timer.Enabled = false;
                            this.timer.Close();
                            this.timer.Dispose();
                            this.timer = null;
                        }
                    }

                    return BesErrorID.ErrorSuccess;
                }
                catch (System.Exception e)
                {
                    BesOutputLog.OutputStreamingEventLog(
                        BesOutputLog.StringList(
                        "<RES>BESStreamingServer.Streaming.Exception", e.Message), false);
                    return BesErrorID.ErrorGenericElse;
                }
            }

            /// <summary>
            /// 強制的に処理を実行する
            /// </summary>
            public BesErrorID ForceProcess()
            {
                try
                {
                    // Uses the same objLock as TimerHandler, so a forced run waits for a running
                    // tick and the two never run TimerProcess at once. It does not check stop and
                    // runs even when the timer is stopped.
                    lock (this.objLock)
                    {
                        // 直ちにタイマーを実行する
                        this.TimerProcess();
                    }
                    // Success is returned after the body runs. The subclasses catch their own
                    // exceptions, so their failures show up only in the log.
                    return BesErrorID.ErrorSuccess;
                }
                catch (System.Exception e)
                {
                    BesOutputLog.OutputStreamingEventLog(
                        BesOutputLog.StringList(
                        "<RES>BESStreamingServer.Streaming.Exception", e.Message), false);
                    return BesErrorID.ErrorGenericElse;
                }
            }

            /// <summary>
            /// タイマー処理に入ります。
            /// </summary>
            /// <param name="sender">送信者</param>
            /// <param name="e">イベント</param>
            protected void TimerHandler(System.Object sender, System.Timers.ElapsedEventArgs e)
            {
                try
                {
                    // objLock makes overlapping Elapsed events run one after another on the same
                    // instance instead of in parallel.
                    lock (this.objLock)
                    {
                        this.TimerProcess();
                    }
                }
                catch (System.Exception e2)
                {
                    // The handler runs on a timer thread with no caller to report to, so the error
                    // is only logged and the timer keeps firing.
                    BesOutputLog.OutputStreamingEventLog(
                        BesOutputLog.StringList(
                        "<RES>BESStreamingServer.Streaming.Exception", e2.Message), false);
                }
            }

            /// <summary>
            /// タイマー処理を行う
            /// </summary>
            protected virtual void TimerProcess()
            {
                // The base body does nothing; each subclass overrides it with its periodic job, so
                // a plain TimerProcessBase just ticks idly.
                return;
            }
        }

        /// <summary>
        /// ゲスト側のタイムアウト処理プロセスのクラスです。(Type=0)
        /// </summary>
        protected class TimerProcessTimeOutGuest : TimerProcessBase
        {
            // == メンバ == :           =型= = 説明 =
            /// <summary>
            /// 生存確認時間
            /// </summary>
            protected TimeSpan sp;       // 生存確認時間

            /// <summary>
            /// イベントハンドラ
            /// </summary>
            protected EventHandler handler;
            // == メンバの終わり == 

            // ==============================================================================
            /// <summary>
            /// TimerProcessTimeOutGuest クラスのインスタンス化
            /// </summary>
            public TimerProcessTimeOutGuest(TargetList target, int interval, EventHandler handler, int timeout)
                : base(target, interval)
            {
                // The timeout is read as milliseconds: the constructor argument 30000 gives a
                // TimeSpan of 30 seconds.
                this.sp = new TimeSpan(0, 0, 0, 0, timeout);
                this.handler = handler;
            }

            /// <summary>
            /// 通知先とのコネクションを切断
            /// </summary>
            protected void EndNotifyCallback(IAsyncResult ar)
            {
                try
                {
                    // The handler delegate itself is passed as the async state in BeginInvoke, so
                    // it can be cast back here to call EndInvoke.
                    EventHandler cb = (EventHandler)ar.AsyncState;
                    // EndInvoke finishes the async call and rethrows any exception from the
                    // handler. The empty catch drops it because the callback runs on a pool thread
                    // with nowhere to report to.
                    cb.EndInvoke(ar);
                }
                catch { }
            }

            /// <summary>
            /// タイマー処理を行う
            /// </summary>
            protected override void TimerProcess()
            {
                try
                {
                    // A snapshot array of targets is taken, so loop indexes stay valid while other
                    // threads add or remove targets.
                    TargetElement[] arrayTrg = target.GetTargetList();
                    if (null == arrayTrg)
                        return;

                    for (int ti = 0; ti < arrayTrg.Length; ti++)
                    {
                        // The guest list is read before the connection check; both conditions only
                        // skip the target, so the order does not change the result.
                        RequestElement[] arrayReq = arrayTrg[ti].GetGuestList();
                        if (null == arrayReq)
                            continue;

                        // Guests of a disconnected target are not checked for timeout at all while
                        // the target stays disconnected.
                        if (!arrayTrg[ti].Connected)
                            continue;

                        for (int ri = 0; ri < arrayReq.Length; ri++)
                        {
                            // ChkTimeout returns false for an expired guest. That guest is
                            // reported on every tick, every 30 seconds, until some other code
                            // removes it or refreshes LastUpdate.
                            if (!ChkTimeout(arrayReq[ri]))
                            {
                                // The event carries the target's address in its parameter and the
                                // guest's address in wkParam.ipaddress, so the handler can tell
                                // which guest of which target timed out.
                                StreamingServer.EventHandlerArgs.ParamKeepAliveGuestTimeOut param = new StreamingServer.EventHandlerArgs.ParamKeepAliveGuestTimeOut();
                                param.target = arrayTrg[ti].IPAddress;
                                StreamingServer.EventHandlerArgs.Parameter wkParam = new StreamingServer.EventHandlerArgs.Parameter();
                                wkParam.type = StreamingServer.EventHandlerArgs.EventType.KeepAliveGuestTimeOut;
                                wkParam.ipaddress = arrayReq[ri].IPAddress;
                                wkParam.param = param;
                                // notify, tcp and outLog are all set to true; their effect is
                                // decided by whoever handles the event, not in this class.
                                wkParam.notify = true;
                                wkParam.tcp = true;
                                wkParam.outLog = true;

                                // 動き始めるだけ
                                handler.BeginInvoke(this, new StreamingServer.EventHandlerArgs(wkParam),
                                    new AsyncCallback(EndNotifyCallback), handler);
                            }
                        }
                    }
                }
                catch (System.Exception e)
                {
                    BesOutputLog.OutputStreamingEventLog(
                        BesOutputLog.StringList(
                        "<RES>BESStreamingServer.Streaming.Exception", e.Message), false);
                }
            }

            /// <summary>
            /// タイムアウトのチェックを行います。
            /// </summary>
            /// <param name="guest">対象外</param>
            /// <returns></returns>
            protected bool ChkTimeout(RequestElement guest)
            {
                try
                {
                    lock (guest)
                    {
                        DateTime now = DateTime.Now;
                        // Example with a 30 s timeout: LastUpdate 10:00:00, now 10:00:31 gives 31
                        // s > 30 s, so the guest has expired and false is returned. At exactly 30
                        // s it is still alive.
                        if ((now - guest.LastUpdate) > this.sp)
                        {
                            BesOutputLog.OutputStreamingEventLog(
                                "Time out guest. / " + guest.IPAddress + " " + now.ToString() +
                                " " + guest.LastUpdate.ToString(),
                                false);
                            return false;
                        }

                        // A LastUpdate of DateTime.MaxValue makes now minus LastUpdate negative,
                        // which never exceeds sp. The first check therefore replaces it with now,
                        // and the timeout window starts from that tick.
                        if (DateTime.MaxValue == guest.LastUpdate)
                        {
                            guest.LastUpdate = DateTime.Now;
                        }

                        return true;
                    }
                }
                catch (System.Exception e)
                {
                    BesOutputLog.OutputStreamingEventLog(
                        BesOutputLog.StringList(
                        "<RES>BESStreamingServer.Streaming.Exception", e.Message), false);
                    // On an exception the guest is treated as alive, so an error while checking
                    // never triggers a timeout event.
                    return true;
                }
            }
        }

        /// <summary>
        /// 送信側のタイムアウト処理プロセスのクラスです。(Type=1)
        /// </summary>
        protected class TimerProcessTimeOutTarget : TimerProcessBase
        {
            // == メンバ == :           =型= = 説明 =
            /// <summary>
            /// 生存確認時間
            /// </summary>
            protected TimeSpan sp;       // 生存確認時間
            /// <summary>
            /// イベントハンドラ
            /// </summary>
            protected EventHandler handler;
            // == メンバの終わり == 

            // ==============================================================================
            /// <summary>
            /// TimerProcessTimeOutTarget クラスのインスタンス化
            /// </summary>
            public TimerProcessTimeOutTarget(TargetList target, int interval, EventHandler handler, int timeout)
                : base(target, interval)
            {
                // Same conversion as the guest process: the timeout argument in milliseconds
                // becomes the keep-alive window, for example 30000 gives 30 seconds.
                this.sp = new TimeSpan(0, 0, 0, 0, timeout);
                this.handler = handler;
            }

            /// <summary>
            /// 通知先とのコネクションを切断
            /// </summary>
            protected void EndNotifyCallback(IAsyncResult ar)
            {
                try
                {
                    EventHandler cb = (EventHandler)ar.AsyncState;
                    cb.EndInvoke(ar);
                }
                catch { }
            }

            /// <summary>
            /// タイマー処理を行う
            /// </summary>
            protected override void TimerProcess()
            {
                try
                {
                    // A snapshot of targets, as in the guest process, so changes to the list do
                    // not disturb the loop.
                    TargetElement[] arrayTrg = target.GetTargetList();
                    if (null == arrayTrg)
                        return;

                    for (int i = 0; i < arrayTrg.Length; i++)
                    {
                        // Three cases skip a target: it is not connected, it is a VPU entry, or
                        // ChkTimeout says it is still alive. Only a connected non-VPU target that
                        // has expired goes on to raise an event.
                        if (!arrayTrg[i].Connected
                            || arrayTrg[i].VPU
                            || this.ChkTimeout(arrayTrg[i]))
                            continue;

                        // Unlike the guest event, no extra parameter object is sent; the expired
                        // target's address in param.ipaddress is the only payload.
                        StreamingServer.EventHandlerArgs.Parameter param = new StreamingServer.EventHandlerArgs.Parameter();
                        param.type = StreamingServer.EventHandlerArgs.EventType.KeepAliveTargetTimeOut;
                        param.ipaddress = arrayTrg[i].IPAddress;
                        param.param = null;
                        param.notify = true;
                        param.tcp = true;
                        param.outLog = true;

                        // 動き始めるだけ
                        handler.BeginInvoke(this, new StreamingServer.EventHandlerArgs(param),
                            new AsyncCallback(EndNotifyCallback), handler);
                    }
                }
                catch (System.Exception e)
                {
                    BesOutputLog.OutputStreamingEventLog(
                        BesOutputLog.StringList(
                        "<RES>BESStreamingServer.Streaming.Exception", e.Message), false);
                }
            }

            /// <summary>
            /// タイムアウトのチェックを行います。
            /// </summary>
            /// <param name="target">目標</param>
            /// <returns></returns>
            protected bool ChkTimeout(TargetElement target)
            {
                try
                {
                    lock (target)
                    {
                        DateTime now = DateTime.Now;
                        // Same rule as the guest check: expired only when the gap is strictly
                        // greater than sp, logged with both timestamps.
                        if ((now - target.LastUpdate) > this.sp)
                        {
                            BesOutputLog.OutputStreamingEventLog(
                                "Time out target. / " + target.IPAddress + " " + now.ToString() +
                                " " + target.LastUpdate.ToString(),
                                false);
                            return false;
                        }

                        // A MaxValue LastUpdate is turned into the current time on the first
                        // check, so the keep-alive window starts counting from that tick.
                        if (DateTime.MaxValue == target.LastUpdate)
                        {
                            target.LastUpdate = DateTime.Now;
                        }

                        return true;
                    }
                }
                catch (System.Exception e)
                {
                    BesOutputLog.OutputStreamingEventLog(
                        BesOutputLog.StringList(
                        "<RES>BESStreamingServer.Streaming.Exception", e.Message), false);
                    // A failed check counts as alive, so no timeout event is raised for this
                    // target on this tick.
                    return true;
                }
            }
        }

        /// <summary>
        /// 操作者状態の通知処理プロセスのクラスです。(Type=3)
        /// </summary>
        protected class TimerProcessNotifyOperationUser : TimerProcessBase
        {
            /// <summary>
            /// TimerProcessNotifyOperationUser クラスのインスタンス化
            /// </summary>
            public TimerProcessNotifyOperationUser(TargetList target, int interval)
                : base(target, interval)
            {
            }

            /// <summary>
            /// タイマー処理を行う
            /// </summary>
            protected override void TimerProcess()
            {
                try
                {
                    // Runs every 5 seconds (intervalNotifyOperationUser) over a snapshot of the
                    // targets.
                    TargetElement[] arrayTrg = target.GetTargetList();
                    if (null == arrayTrg)
                        return;

                    for (int ti = 0; ti < arrayTrg.Length; ti++)
                    {
                        // Only connected targets send operator updates; unlike NotifyRecording,
                        // reconnecting targets are skipped.
                        if (!arrayTrg[ti].Connected)
                            continue;

                        RequestElement[] arrayReq = arrayTrg[ti].GetGuestList();
                        if (null == arrayReq)
                            continue;

                        // 必要に応じて最終更新IDをクリア
                        arrayTrg[ti].ChkTimeOutOperationUser();

                        for (int ri = 0; ri < arrayReq.Length; ri++)
                        {
                            // The operator's address, id and number come from the values stored on
                            // the target through OperationUser.
                            StreamingNotify.ParamOperationUser param = new StreamingNotify.ParamOperationUser();
                            param.ipaddress = arrayTrg[ti].OperationUserIPAddress;
                            param.usrid = arrayTrg[ti].OperationUserID;
                            param.usrNum = arrayTrg[ti].OperationUserNumber;

                            StreamingNotify.Parameter wkParam = new StreamingNotify.Parameter();
                            wkParam.type = StreamingCmndType.ChgOperationUser;
                            wkParam.cmdParam = param;

                            // Each call passes the whole guest array together with the parameter,
                            // so the UDP fan-out to the guests is done inside SendChgStateByUDP.
                            StreamingServer.CommandReceive.SendChgStateByUDP(arrayReq, wkParam);
                        }
                    }
                }
                catch (System.Exception e2)
                {
                    BesOutputLog.OutputStreamingEventLog(
                        BesOutputLog.StringList(
                        "<RES>BESStreamingServer.Streaming.Exception", e2.Message), false);
                }
            }
        }

        /// <summary>
        /// 受信状態の通知処理プロセスのクラスです。(Type=2)
        /// </summary>
        protected class TimerProcessNotifyRecording : TimerProcessBase
        {
            /// <summary>
            /// TimerProcessNotifyRecording クラスのインスタンス化
            /// </summary>
            public TimerProcessNotifyRecording(TargetList target, int interval)
                : base(target, interval)
            {
            }

            /// <summary>
            /// タイマー処理を行う
            /// </summary>
            protected override void TimerProcess()
            {
                try
                {
                    // Runs every 15 seconds (intervalNotifyRecording) and also on demand through
                    // ForceProcess from the status setters.
                    TargetElement[] arrayTrg = target.GetTargetList();
                    if (null == arrayTrg)
                        return;

                    for (int ti = 0; ti < arrayTrg.Length; ti++)
                    {
                        // A target is included when it is connected or reconnecting, so guests
                        // keep receiving status, including the ReConnect state, while the link is
                        // being rebuilt.
                        if ((!arrayTrg[ti].Connected) && (!arrayTrg[ti].ReConnecting))
                            continue;

                        RequestElement[] arrayReq = arrayTrg[ti].GetGuestList();
                        if (null == arrayReq)
                            continue;

                        for (int ri = 0; ri < arrayReq.Length; ri++)
                        {
                            StreamingNotify.ParamTargetStatus param = new StreamingNotify.ParamTargetStatus();
                            // The status is read at message build time, so a forced run right
                            // after a setter sends the value just changed.
                            param.status = arrayTrg[ti].Status;

                            StreamingNotify.Parameter wkParam = new StreamingNotify.Parameter();
                            wkParam.type = StreamingCmndType.ChgTargetStatus;
                            wkParam.cmdParam = param;

                            // The ChgTargetStatus command goes over UDP, with the guest array
                            // handed to SendChgStateByUDP to reach the target's guests.
                            StreamingServer.CommandReceive.SendChgStateByUDP(arrayReq, wkParam);
                        }
                    }
                }
                catch (System.Exception e)
                {
                    BesOutputLog.OutputStreamingEventLog(
                        BesOutputLog.StringList(
                        "<RES>BESStreamingServer.Streaming.Exception", e.Message), false);
                }
            }
        }
        /// <summary>
        /// 送信機器情報チェック処理を行うプロセスのクラスです。(Type=4)
        /// </summary>
        protected class TimerProcessCheckTargetInformationInDB : TimerProcessBase
        {
            // == メンバ == :           =型= = 説明 =
            private int chkTargetInterval;      // チェックインターバル

            /// <summary>
            /// TimerProcessCheckTargetInformationInDB クラスのインスタンス化
            /// </summary>
            public TimerProcessCheckTargetInformationInDB(TargetList target, 
                int interval,
                int chkTargetInterval)
                    : base(target, interval)
            {
                // Holds the value passed to the database check, 180000 in Start. It is separate
                // from the timer interval, 60000, which only sets how often the check runs.
                this.chkTargetInterval = chkTargetInterval;
            }

            /// <summary>
            /// タイマー処理を行う
            /// </summary>
            protected override void TimerProcess()
            {
                try
                {
                    // Ignores the shared TargetList and works only on the database: each tick asks
                    // DBHardwareManager to check FrontEndStream hardware information using
                    // chkTargetInterval.
                    DBHardwareManager.CheckUpdateIntervalHardwareInfo( 
                        MachineType.FrontEndStream,
                        chkTargetInterval);
                }
                catch (System.Exception e)
                {
                    BesOutputLog.OutputStreamingEventLog(
                        BesOutputLog.StringList(
                        "<RES>BESStreamingServer.Streaming.Exception", e.Message), false);
                }
            }
        }

        /// <summary>
        /// VOD、DBのタイムアウト時間を更新するプロセスのクラスです。(Type=5)
        /// </summary>
        protected class TimerProcessUpdateDBTimeout : TimerProcessBase
        {
            /// <summary>
            /// TimerProcessUpdateDBTimeout クラスのインスタンス化
            /// </summary>
            public TimerProcessUpdateDBTimeout(TargetList target, int interval)
                : base(target, interval)
            {
            }

            /// <summary>
            /// タイマー処理を行う
            /// </summary>
            protected override void TimerProcess()
            {
                try
                {
                    // Each tick updates the database period time first for VPUStream and then for
                    // FrontEndStream, both with the same arguments.
                    DBHardwareManager.UpdatePeriodTime(MachineType.VPUStream,
                                                       2,
                                                       DebugCommand.PeriodTimeForVPUStreamingOnDB);

                    // An exception from the VPUStream update skips this FrontEndStream update for
                    // that tick, because both share one try.
                    DBHardwareManager.UpdatePeriodTime(MachineType.FrontEndStream,
                                                       2,
                                                       DebugCommand.PeriodTimeForVPUStreamingOnDB);

                }
                catch (System.Exception e)
                {
                    BesOutputLog.OutputStreamingEventLog(
                        BesOutputLog.StringList(
                        "<RES>BESStreamingServer.Streaming.Exception", e.Message), false);
                }
            }

        }

        /// <summary>
        /// 開始/終了のプロセスを行うクラスです。
        /// </summary>
        protected partial class OpenFinishProcess
        {
            /// <summary>
            /// The three sub-processes are created with this object and started together by Start.
            /// </summary>
            protected OpeningProcess open = new OpeningProcess();
            protected FinishingProcess finish = new FinishingProcess();
            protected ReConnectProcess reconnect = new ReConnectProcess();
            /// <summary>
            /// lockObj is declared here but is not used by the code shown in this class.
            /// </summary>
            protected object lockObj = new object();
            // == メンバの終わり == 

            // == メソッド ==
            // 公開
            // ------------------------------------------------------------------------------
            /// <summary>
            /// OpenFinishProcess クラスのインスタンス化
            /// </summary>
            public OpenFinishProcess()
            {
            }

            /// <summary>
            /// プロセス起動処理を行います
            /// </summary>
            /// <param name="handler">イベントハンドラ</param>
            /// <returns></returns>
            public BesErrorID Start(EventHandler handler)
            {
                // The three processes start in a fixed order, opening, finishing, then reconnect,
                // and the first one that fails stops the sequence, so later ones do not start.
                try
                {
                    //// 開始処理のプロセスを開始します。
                    if (!BesErrorUtl.IsSuccess(this.open.Start(handler)))
                        throw new System.Exception("Cannot start open process.");

                    //// 終了処理のプロセスを開始します。
                    if (!BesErrorUtl.IsSuccess(this.finish.Start(handler)))
                        throw new System.Exception("Cannot start finish process.");

                    //// 再接続処理のプロセスを開始します。
                    if (!BesErrorUtl.IsSuccess(this.reconnect.Start(handler)))
                        throw new System.Exception("Cannot start reconnect process.");

                    // ErrorSuccess only after all three starts have succeeded.
                    return BesErrorID.ErrorSuccess;
                }
                catch (System.Exception e)
                {
                    BesOutputLog.OutputStreamingEventLog(
                        BesOutputLog.StringList(
                        "<RES>BESStreamingServer.Streaming.Exception", e.Message), false);
                    // Any start failure is logged and reported as ErrorGenericCreate; the message
                    // of the thrown exception names which process failed.
                    return BesErrorID.ErrorGenericCreate;
                }
            }
        }

        // == メソッド の終わり == 
    }
    // ==============================================================================
}
