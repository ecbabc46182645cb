/*
 * Scans recorders on configured address ranges and from BEScan announcements, and starts, resumes
 * and stops an upload and update session for each address. The abstract scanner owns one
 * background thread and one RecorderCtrl. Start and Stop toggle the active flag that each wait and
 * walk helper checks, and the derived class supplies the thread body. RecorderCtrl keeps a static
 * table of sessions keyed by address and holds back new sessions while the process is over a
 * handle limit. It probes each address over UDP before handing it to the derived execute step.
 * EventStatus keeps one recorder's status code and flags under a lock and guards each status
 * transition.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.BES.Utility;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using Lorvolin.PRIVATRA.ICV.Utility;
using Lorvolin.PRIVATRA.ICV.Authentication;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend {

    #region インターフェース定義(Local)
    #endregion

    #region 基底クラス

    /// <summary>
    /// VPUアップロードアップデート基底クラス
    /// </summary>
    abstract class BESRemoteUpdateBase : BesDisposable, IRemoteUpdateVPU {

        /// <summary>コネクタインターバル(60s)</summary>
        protected static int connectInterval = 60000;

        /// <summary>ハンドル制限</summary>
        protected static int HandleLimit = -1;

        /// <summary>アクティブフラグ</summary>
        protected bool active = false;

        /// <summary>IPアドレスリスト</summary>
        protected List<IPAddressRange> ipList = null;

        /// <summary>スレッド型アップロードアップデート</summary>
        protected Thread uploadThread = null;

        /// <summary>録画機制御クラス</summary>
        protected RecorderCtrl ctrl = null;

        /// <summary>録画機接続ポート番号</summary>
        protected int connectPort;

        /// <summary>BEScan受信情報サポーター</summary>
        protected BEScanRecvInfoSupporter _recvSupporter = null;
        
        /// <summary>停止要求フラグ</summary>
        protected static bool STOP_flag = false;

        /// <summary>VPUネットワーク接続時の認証情報</summary>
        private static IoTAuthInfoCFG _vpuAuthInfo = new IoTAuthInfoCFG();
        /// <summary>BWCネットワーク接続時の認証情報</summary>
        private static IoTAuthInfoCFG _bwcAuthInfo = new IoTAuthInfoCFG();


        #region 抽象メソッド

        /// <summary>
        /// 詳細初期化
        /// </summary>
        protected abstract void InitDetail();

        /// <summary>
        /// 録画機制御クラスのデリゲートメソッド
        /// </summary>
        /// <param name="connectPort">接続ポート</param>
        /// <returns>録画機制御クラスのインスタンス</returns>
        protected abstract RecorderCtrl getRecorderCtrl(int connectPort);

        /// <summary>
        /// 接続ポート設定処理
        /// </summary>
        /// <param name="port">接続ポート</param>
        protected abstract void setConnectPort(int port);

        /// <summary>
        /// スレッド名取得処理
        /// </summary>
        /// <returns>スレッド名</returns>
        protected abstract string getThreadName();

        /// <summary>
        /// アップロードアップデートスレッド
        /// </summary>
        protected abstract void UploadUpdateStartThread();

        #endregion


        #region スタティックメソッド

        /// <summary>
        /// Networkログインアカウントの取得処理
        /// </summary>
        /// <returns></returns>
        public static bool SetupNetworkConnectAuthInfo() {
            // If the read fails, or no setting is returned, the cached credentials keep their
            // previous values.
            PasswordSetting PWDSetInfo = null;
            // The server read happens before either cache lock is taken. A slow or failing
            // settings lookup therefore never holds up threads that only read the cached
            // credentials through the getters below.
            bool ret = GetNetworkConnectAuthInfo(out PWDSetInfo);
            if (ret && PWDSetInfo != null) {
                // Both cached credential objects are locked because callers read them from other
                // threads. The objects are never replaced, only their fields.
                lock (_vpuAuthInfo) {
                    // The VPU ID and password are written field by field into the existing object,
                    // whose IsInfoKind stays false as the static constructor set it. Callers that
                    // took a copy earlier keep the values they copied.
                    _vpuAuthInfo._authID = PWDSetInfo._vpuID;
                    _vpuAuthInfo._authPW = PWDSetInfo._vpuPW;
                }
                // BWC用の情報はここでは取得していないため、
                // パスワード設定の情報をBWC用にそのままコピーしておく
                lock (_bwcAuthInfo) {
                    // The BWC pair goes into the second cache the same way. Its IsInfoKind stays
                    // true, so a copy taken from it is still marked as BWC information.
                    _bwcAuthInfo._authID = PWDSetInfo._bwcID;
                    _bwcAuthInfo._authPW = PWDSetInfo._bwcPW;
                }
            }
            // The result reports only the policy read. A successful read that yields a null
            // setting returns true, while both caches keep their earlier values.
            return ret;
        }

        /// <summary>
        /// Returns a detached copy of the VPU credentials. The copy is built under the cache lock,
        /// so its ID and password come from the same SetupNetworkConnectAuthInfo call and never one
        /// from each of two updates.
        /// </summary>
        public static IoTAuthInfoCFG GetNetworkConnectAuthInfoVPU() {
            // This returns a copy, so callers cannot change the cached VPU credentials. IsInfoKind
            // false marks it as VPU information.
            IoTAuthInfoCFG authVal = new IoTAuthInfoCFG();
            lock (_vpuAuthInfo) {
                authVal._authID = _vpuAuthInfo._authID;
                authVal._authPW = _vpuAuthInfo._authPW;
            }
            // The kind flag is written after the lock is released. authVal is still local to this
            // call, so no other thread can see it half set.
            authVal.IsInfoKind = false;
            return authVal;
        }

        /// <summary>
        /// Answers from the shared VPU cache under its lock, so the test sees the state either
        /// before or after a concurrent update, never a mix of the two.
        /// </summary>
        public static bool IsEmptyNetworkConnectAuthInfoVPU() {
            lock (_vpuAuthInfo) {
                return _vpuAuthInfo.IsEmptyAuth;
            }
        }

        /// <summary>
        /// Counterpart of the VPU getter for the BWC cache. The two caches have separate locks, so
        /// reading this one never waits on the lock of the other.
        /// </summary>
        public static IoTAuthInfoCFG GetNetworkConnectAuthInfoBWC() {
            // This returns a copy of the BWC credentials. IsInfoKind true marks it as BWC
            // information.
            IoTAuthInfoCFG authVal = new IoTAuthInfoCFG();
            lock (_bwcAuthInfo) {
                authVal._authID = _bwcAuthInfo._authID;
                authVal._authPW = _bwcAuthInfo._authPW;
            }
            authVal.IsInfoKind = true;
            return authVal;
        }

        /// <summary>
        /// Same emptiness test as the VPU variant, taken under the BWC cache lock.
        /// </summary>
        public static bool IsEmptyNetworkConnectAuthInfoBWC() {
            lock (_bwcAuthInfo) {
                return _bwcAuthInfo.IsEmptyAuth;
            }
        }

        /// <summary>
        /// Runs once before any static member of the class is used, so both caches carry their kind
        /// flag by the first setup or read. Nothing else in this class changes the flag on the
        /// cached objects.
        /// </summary>
        static BESRemoteUpdateBase() {
            // VPU向きの接続情報（正式なIDPWなので、BWCやFEとの処理切り替え時の情報の混在を防ぐ）
            _vpuAuthInfo.IsInfoKind = false;
            // BWC向きの接続情報
            _bwcAuthInfo.IsInfoKind = true;

        }


        /// <summary>
        /// RecorderInfoCountを取得
        /// </summary>
        /// <param name="activeCount">アクティブの数</param>
        /// <param name="uploadingCount">アップロード中の数</param>
        /// <returns>すべての数</returns>
        public static int GetRecorderInfoTableCount(ref int activeCount, ref int uploadingCount) {
            // Forwards to the static RecorderCtrl table, which all controllers share. The total
            // and both counters therefore cover every session in the process, not only those of
            // this scanner.
            return RecorderCtrl.GetRecorderInfoTableCount(ref activeCount, ref uploadingCount);
        }

        /// <summary>
        /// Networkログインアカウントの取得処理
        /// </summary>
        /// <returns>
        /// true - 成功
        /// false - 失敗
        /// </returns>
        public static bool GetNetworkConnectAuthInfo( out PasswordSetting pwdSetInfo) {
            // The out value is cleared first, so the exception path leaves it null unless
            // GetPasswordPolicy had already assigned it before a later step threw.
            pwdSetInfo = null;

            try {
                // パスワードポリシー取得
                DBErrorInfo errInfo = null;
                // The password policy, which carries both the VPU and the BWC login, is read from
                // the server settings. Any failure or exception is logged and reported as false.
                using (ServerSetting server = new ServerSetting(true)) {
                    // ServerSetting is created with true and is disposed by the using block on
                    // every path out. That includes the early false return and an exception from
                    // GetPasswordPolicy.
                    BesErrorID beserr = server.GetPasswordPolicy(out pwdSetInfo, out errInfo);

                    // 取得失敗の場合
                    if (!BesErrorUtl.IsSuccess(beserr)) {

                        // The returned BesErrorID is appended to the text, so the upload event log
                        // records which error code the policy read produced.
                        BesOutputLog.OutputUploadEventLog("[AUTH] GetNetworkConnectAuthInfo - GetPasswordPolicy error. " + beserr, false);

                        return false;
                    }
                }

                // True means only that GetPasswordPolicy reported success. pwdSetInfo is not
                // tested here, which is why SetupNetworkConnectAuthInfo tests it for null itself.
                return true;

            }
            catch (Exception ex) {
                // Only the exception message is logged, not its type or stack. The out value may
                // hold a partial result, but SetupNetworkConnectAuthInfo sees false and does not
                // use it.
                BesOutputLog.OutputUploadEventLog("[AUTH] GetNetworkConnectAuthInfo error. ex=" + ex.Message, false);

                return false;
            }
        }
        #endregion

        #region パブリックプロパティ

        /// <summary>
        /// アクティブフラグプロパティ
        /// </summary>
        public bool IsActive {
            // active is written by Start and Stop and read by the loops of the worker helpers. It
            // is also passed by ref into RecorderCtrl.Start and uploadResume, so their long waits
            // notice a stop as soon as the flag is cleared.
            get { return active; }
        }
        #endregion

        #region インターフェース実装メソッド

        /// <summary>
        /// リソース解放処理
        /// </summary>
        /// <param name="disposing">IDisposableI/F経由の呼び出し</param>
        /// <returns>true - 解放をした/false - 解放をしないで呼び出ししてきた</returns>
        protected override bool Dispose(bool disposing) {
            // Returns true when release finished and false when Stop or the controller's Dispose
            // threw. The exception is logged under the generic key and is not rethrown, so
            // disposal does not pass an error on to its caller.
            try {
                // Only the disposing path releases anything. A call with false leaves the thread
                // and controller untouched and still returns true.
                if (disposing) { //IDispose経由で呼ばれてきた
                    // Stop clears active, joins or aborts the worker and disposes ctrl when the
                    // scanner is active. When the scanner is already inactive it returns at once,
                    // which is why ctrl is tested again just below.
                    Stop();

                    // A controller can outlive Stop when Start created it and then threw before
                    // active was set, for example when the range list passed in was null. This
                    // test releases that controller.
                    if (ctrl != null) {
                        ctrl.Dispose();
                        ctrl = null;
                    }

                }

            }
            catch (Exception ex) {
                LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringList("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception2", ex.Message), false);
                return false;
            }

            return true;
        }

        /// <summary>
        /// 初期化処理
        /// </summary>
        /// <param name="info">アップロードアップデート情報</param>
        /// <param name="remotehandler">リモートハンドラ</param>
        /// <param name="uploadhandler">アップロードハンドラ</param>
        /// <returns>
        /// BES_ERR_OK - 成功
        /// BES_ERR_FAIL_STANDBY - 初期化失敗
        /// </returns>
        public virtual BesErrorID Init(UploadUpdateInfoDirectRecorder info, BERemoteHandler remotehandler, FileUploadUpdateHandler uploadhandler) {
            base.ThrowDisposeExcept();

            try {
                // Only positive values override the defaults. connectInterval and the EventStatus
                // intervals are static, so they apply to every instance.
                if (0 < info.conInterval) {
                    // Example: conInterval 30000 makes each resumeWait pause about 30 s between
                    // passes. Zero or a negative value keeps the current setting, which is 60000
                    // unless an earlier Init changed it. The field is static, so the last Init
                    // applies to all scanners.
                    connectInterval = info.conInterval;
                }

                if (0 < info.uploadInterval) {
                    // CheckUploadInterval reads this for each EventStatus, so a new value changes
                    // the automatic upload spacing of all tracked recorders at once, including
                    // sessions already running.
                    EventStatus.intervalUpload = info.uploadInterval;
                }

                if (0 < info.updateInterval) {
                    // CheckUpdateInterval reads this, and UpdateStart consults it before an update
                    // may begin. Zero or negative values leave the previous spacing in place.
                    EventStatus.intervalUpdate = info.updateInterval;
                }

                if (0 < info.uploadlogInterval) {
                    // CheckUpLogInterval reads this through UploadLogStart. Before any Init it is
                    // one day, written as 24 * 60 * 60 * 1000 ms.
                    EventStatus.intervalUpLog = info.uploadlogInterval;
                }

                // Unlike the intervals, both auto flags are copied without a range test, so each
                // Init sets them outright. IsEnableAutoUpdate and IsEnableAutoUpload return these
                // values for every recorder.
                EventStatus.autoUpdate = info.autoUpdate;
                EventStatus.autoUpload = info.autoUpload;

                // InitDetail runs after the shared settings are stored, so the derived setup
                // already sees them. If it throws, those settings stay changed and Standby is
                // returned.
                InitDetail();

                return BesErrorID.ErrorSuccess;
            }
            catch (Exception ex) {
                LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringList("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception2", ex.Message), false);
                return BesErrorID.ErrorGenericStandby;
            }
        }

        /// <summary>
        /// 開始処理
        /// </summary>
        /// <param name="range">IPアドレスレンジのリスト</param>
        /// <param name="port">接続ポート</param>
        /// <returns>
        /// BES_ERR_OK - 成功
        /// BES_ERR_FAIL_BUSY - 既に動作中
        /// BES_ERR_FAIL_CREATE - 開始失敗
        /// </returns>
        public BesErrorID Start(List<IPAddressRange> range, int port) {
            base.ThrowDisposeExcept();

            // A second Start while active returns Busy and leaves the running thread and range
            // list unchanged.
            if (IsActive) {
                return BesErrorID.ErrorGenericBusy;
            }

            try {
                // The port goes to the derived class before the controller is requested, and
                // getRecorderCtrl is then called with the connectPort field.
                setConnectPort(port);

                // An existing controller is reused as it is, so a different port given to a later
                // Start does not reach it. Stop disposes and clears ctrl, so a start after a
                // normal stop builds a new controller with the current connectPort.
                if (ctrl == null) {
                    ctrl = getRecorderCtrl(connectPort);
                }

                // The range list is copied, so later changes to the caller's list do not affect
                // the running scan.
                ipList = new List<IPAddressRange>(range);

                // active must be set before the thread starts, because the worker loops run only
                // while IsActive is true.
                active = true;

                // A Thread object can be started only once, so a new one is created whenever the
                // field is null. Stop clears the field, which gives each run after a stop its own
                // thread.
                if (uploadThread == null) {
                    uploadThread = new Thread(new ThreadStart(UploadUpdateStartThread));
                    // The thread name comes from the derived class and is set right after
                    // creation. A thread name can be assigned only once, and this thread is new.
                    uploadThread.Name = getThreadName();
                }

                // IsAlive guards the Start call, because starting a thread that is already running
                // throws ThreadStateException. A live thread is left to continue with the new
                // range list and active flag.
                if (!uploadThread.IsAlive) {
                    // As a background thread, the worker does not keep the process alive once all
                    // foreground threads have ended.
                    uploadThread.IsBackground = true;
                    uploadThread.Start();
                }

                return BesErrorID.ErrorSuccess;
            }
            catch (Exception ex) {
                LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringList("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception2", ex.Message), false);
                // A failed start is rolled back through Stop, which clears active and releases the
                // thread and controller.
                Stop();
                // Create is returned whatever Stop reported, so this result does not show whether
                // the rollback itself succeeded.
                return BesErrorID.ErrorGenericCreate;
            }
        }

        /// <summary>
        /// 停止処理
        /// </summary>
        /// <returns>
        /// BES_ERR_OK - 成功
        /// BES_ERR_FAIL_ELSE - 内部エラー全般
        /// </returns>
        public BesErrorID Stop() {
            base.ThrowDisposeExcept();

            // Stopping an inactive scanner succeeds without doing anything. ctrl and uploadThread
            // are left as they are, and repeated calls change nothing.
            if (!IsActive) {
                return BesErrorID.ErrorSuccess;
            }

            // active is cleared first so the worker loops, which check IsActive, can finish during
            // the join.
            active = false;

            try {
                if (uploadThread != null) {
                    // The worker thread gets 10 s to exit on its own before it is aborted.
                    if (uploadThread.IsAlive && !uploadThread.Join(10000)) {
                        // Abort is reached only when Join has waited the full 10000 ms without the
                        // worker ending. It raises ThreadAbortException inside the worker at
                        // whatever point it has reached.
                        uploadThread.Abort();
                    }

                    uploadThread = null;
                    // GC.Collect forces a full garbage collection right after the thread reference
                    // is dropped, and this caller blocks while it runs.
                    GC.Collect();
                }
            }
            catch (Exception ex) {
                LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringList("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception2", ex.Message), false);
            }
            finally {
                // The finally clears the reference even when Join or Abort threw, so the next
                // Start creates a fresh thread.
                uploadThread = null;
            }

            try {
                if (ctrl != null) {
                    // ctrl.Stop walks the static session table shared by all controllers and stops
                    // each entry. When another stop is already in progress it returns NoNeed
                    // rather than throwing, so Success is returned here in that case too.
                    ctrl.Stop();
                }

                return BesErrorID.ErrorSuccess;
            }
            catch (Exception ex) {
                LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringList("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception2", ex.Message), false);
                // An exception from ctrl.Stop is reported as Else, although by this point active
                // is already false and the worker thread is gone.
                return BesErrorID.ErrorGenericElse;
            }
            finally {
                // The controller is disposed and cleared even when its Stop throws. The next Start
                // then creates a new one.
                if (ctrl != null) {
                    ctrl.Dispose();
                }

                ctrl = null;
            }
        }

        /// <summary>
        /// 指定録画機の停止処理
        /// </summary>
        /// <param name="address">IPアドレス</param>
        /// <returns>停止結果</returns>
        public BesErrorID Stop(string address) {
            // Forwards to the protected overload with forStreaming false. Through ctrl.Stop this
            // reaches StopMain with external true, so the session's Stop(true) is called.
            base.ThrowDisposeExcept();
            return Stop(address, false);
        }

        /// <summary>
        /// 指定録画機のストリーミング中停止処理
        /// </summary>
        /// <param name="address">IPアドレス</param>
        /// <returns>停止結果</returns>
        public BesErrorID StopForStreaming(string address) {
            // Same path with forStreaming true, which makes StopMain call the session's
            // StopForStreaming instead of Stop(external).
            base.ThrowDisposeExcept();
            return Stop(address, true);
        }

        /// <summary>
        /// 指定録画機の停止処理
        /// </summary>
        /// <param name="address">IPアドレス</param>
        /// <param name="forStreaming">ストリーミング中の停止かどうか</param>
        /// <returns>
        /// BES_ERR_OK - 成功
        /// BES_ERR_FAIL_ELSE - 内部エラー全般
        /// </returns>
        protected BesErrorID Stop(string address, bool forStreaming) {
            // Stopping one recorder is a no-op while the scanner is inactive.
            if (!IsActive) {
                return BesErrorID.ErrorSuccess;
            }

            try {
                // ret starts as Success, so a missing controller counts as nothing to stop.
                BesErrorID ret = BesErrorID.ErrorSuccess;

                if (ctrl != null) {
                    // ctrl.Stop removes the address from the shared table only when the session's
                    // own stop succeeds. Its result is passed back unchanged.
                    ret = ctrl.Stop(address, forStreaming);
                }

                return ret;
            }
            catch (Exception ex) {
                LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringList("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception2", ex.Message), false);
                return BesErrorID.ErrorGenericElse;
            }
        }
        #endregion

        #region 内部処理

        /// <summary>
        /// 録画機機能実行要求があるかどうか
        /// </summary>
        /// <returns>true - 要求あり/false - 要求なし</returns>
        protected virtual bool IsExistExecuteRecorderRequest() {
            // The base class never reports a pending function request. Unless a derived class
            // overrides this, BEScanSleep wakes early only for BEScan data.
            return false;
        }

        /// <summary>
        /// 録画機機能実行処理
        /// </summary>
        protected virtual void ExecuteRecorderFunction() {
        }

        /// <summary>
        /// ポーリング無効時の処理
        /// </summary>
        protected void notPollingProc() {
            // Without polling, only recorders announced by BEScan are handled. The loop stops when
            // inactive or when the connection limit is reached.
            while (_recvSupporter.HasNext()) {
                // JudgeConnectLimit false means no further connection may be opened now. The loop
                // stops before Next is called, so the remaining announcements stay in the
                // supporter for a later call.
                if (!IsActive || !UploadSuppressController.JudgeConnectLimit()) {
                    break;
                }

                // Only the Start of each announced range is used, so one announcement leads to one
                // Start call for one address.
                IPAddressRange range = _recvSupporter.Next();
                string ipaddress = range.Start;

                // isPolling false marks an out-of-polling BEScan call. If the process is over its
                // handle limit, Start returns Busy at once and the address enters the ignore
                // tally. active goes by ref so the call notices a stop.
                ctrl.Start(ipaddress, RecorderCtrl.CallType.BEScan, false, ref active, null);
            }
        }

        /// <summary>
        /// ポーリング処理
        /// </summary>
        /// <param name="list">IPアドレスのリスト</param>
        protected void pollingProc(ref List<string> list) {
            // list is passed by ref, and StartUploadUpdate removes each address it walks. After
            // the pass the list holds the entries that no range reached. A null list is allowed
            // and is passed over there.
            try {
                // Any exception inside a range pass is swallowed, so one bad range does not end
                // the worker thread.
                for (int i = 0; i < ipList.Count; i++) {
                    // Testing before each range lets Stop end a long pass at the next range
                    // boundary. StartUploadUpdate also tests between addresses.
                    if (!IsActive) {
                        break;
                    }

                    // Logged at level 1, so it appears whenever LogForUpdateRecorder.level is 1 or
                    // more, which includes the default 5.
                    LogForUpdateRecorder.OutputEventLog(1, BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.StartListUpdatingAndUploding",
                                                                                     ipList[i].Start, ipList[i].End), true);

                    // The boolean result, false for a range that fails the address check, is not
                    // used. The next range is tried either way.
                    StartUploadUpdate(ipList[i], ref list);
                }
            }
            catch {
            }
        }

        /// <summary>
        /// 再開処理と接続インターバルの待機
        /// </summary>
        /// <param name="isPollingEnable">ポーリング有効かどうか</param>
        protected void resumeWait(bool isPollingEnable) {
            // Sessions are resumed before the stopwatch starts, so time spent resuming does not
            // shorten the wait that follows. uploadResume also returns early once active turns
            // false.
            ctrl.uploadResume(ipList, ref active);

            Stopwatch watch = Stopwatch.StartNew();

            // This waits about connectInterval (60 s by default) between passes. BEScan arrivals
            // are still served during the wait.
            while (IsActive && (int)watch.ElapsedMilliseconds < connectInterval) {
                // remain is recomputed on each outer pass. Example: connectInterval 60000 with
                // 42000 ms elapsed gives 18000 ms for the next BEScanSleep.
                int remain = connectInterval - (int)watch.ElapsedMilliseconds;

                // BEScanSleep ends early when BEScan data or a function request appears. Arrivals
                // below are therefore handled within about 100 ms instead of at the end of the
                // interval.
                BEScanSleep(remain);

                // Queued announcements are drained here until none remain, the scanner stops or
                // the connection limit is reached.
                while (_recvSupporter.HasNext()) {
                    if (!IsActive) {
                        break;
                    }

                    // At the connection limit, waiting pauses 1 s unless 1 s or less remains. The
                    // loop then goes back to the outer wait.
                    if (!UploadSuppressController.JudgeConnectLimit()) {
                        if (remain <= 1000) {
                            break;
                        }

                        // The 1 s pause keeps the loop from spinning on the limit. The break then
                        // returns to the outer loop, which recomputes the remaining time and calls
                        // ExecuteRecorderFunction.
                        Thread.Sleep(1000);
                        break;
                    }

                    IPAddressRange range = _recvSupporter.Next();
                    string ipaddress = range.Start;

                    bool isPolling = true;

                    // A received recorder is treated as polling only when polling is enabled and
                    // at least one range is configured.
                    if (!isPollingEnable || ipList.Count == 0) {
                        isPolling = false;
                    }

                    // With isPolling true, a handle-limit overflow returns Busy without entering
                    // the ignore tally. With false, the refused address is counted as ignored.
                    ctrl.Start(ipaddress, RecorderCtrl.CallType.BEScan, isPolling, ref active, null);
                }

                // Function requests get a turn after every wake-up, whether it came from BEScan
                // data, a request or the end of a sleep.
                ExecuteRecorderFunction();
            }
        }

        /// <summary>
        /// BEScan受信か機能実行要求があるまで待機する
        /// </summary>
        /// <param name="msec">待機時間(msec)</param>
        protected void BEScanSleep(int msec) {
            // interrupted records that the polled wait ended on an event. It makes the final sleep
            // be skipped, so the caller reacts at once.
            bool interrupted = false;

            // For waits over 100 ms, this checks every 100 ms for BEScan data or a function
            // request and returns early when one appears. For example, 1000 ms polls for up to 900
            // ms, then sleeps the rest.
            if (100 < msec) {
                Stopwatch watch = Stopwatch.StartNew();

                // Polling stops 100 ms before the deadline, so the last 100 ms step cannot run
                // past it. The remainder is slept in one piece below.
                while (IsActive && watch.ElapsedMilliseconds < msec - 100) {
                    if (_recvSupporter.HasNext()) {
                        interrupted = true;
                        break;
                    }

                    if (IsExistExecuteRecorderRequest()) {
                        interrupted = true;
                        break;
                    }

                    // Each step costs 100 ms, so BEScan data or a request is noticed at most about
                    // 100 ms after it arrives.
                    Thread.Sleep(100);
                }

                if (!interrupted) {
                    // rest can be zero or negative after scheduler delays, and then no further
                    // sleep happens. A stop during the polled part also skips it.
                    int rest = msec - (int)watch.ElapsedMilliseconds;

                    if (0 < rest && IsActive) {
                        Thread.Sleep(rest);
                    }
                }
            }
            else if (0 < msec && IsActive) {
                // Waits of 100 ms or less are slept in one piece without checking for arrivals.
                // Zero, negative values and an inactive scanner return at once.
                Thread.Sleep(msec);
            }
        }

        /// <summary>
        /// IPアドレスレンジに対してアップロードアップデートを開始する
        /// </summary>
        /// <param name="ipRange">IPアドレスレンジ</param>
        /// <param name="list">IPアドレスのリスト</param>
        /// <returns>true - 実行した/false - IPアドレスレンジが不正</returns>
        protected bool StartUploadUpdate(IPAddressRange ipRange, ref List<string> list) {
            string errAddress;
            // CheckIPAddress gets local copies of Start and End by ref. Anything it writes back
            // does not affect the walk below, which uses the range's own values.
            string startAddress = ipRange.Start;
            string endAddress = ipRange.End;

            // Invalid start and end addresses make the whole range be skipped, returning false.
            if (!BesErrorUtl.IsSuccess(BesUtil.CheckIPAddress(ref startAddress, ref endAddress, out errAddress))) {
                return false;
            }

            // The walk starts at the raw Start text and ends when the text equals the raw End.
            // Both must share the textual form that NextIPAddress produces for the end to be
            // reached by equality.
            string ipaddress = ipRange.Start;
            // Limits the netstat and tasklist snapshot to one per call, even if several Start
            // calls return Else.
            bool isNetstatLogged = false;
            BesErrorID ret = BesErrorID.ErrorSuccess;

            // The body runs at least once, so a range whose Start equals End visits exactly one
            // address.
            do {
                // A stop is honoured before each address, after the BEScan backlog and after
                // function requests.
                if (!IsActive) {
                    break;
                }

                // The address is removed from the caller's list to mark it as visited in this
                // pass.
                if (list != null) {
                    list.Remove(ipaddress);
                }

                // BEScanで受信した録画機を優先する
                while (_recvSupporter.HasNext()) {
                    // At the connection limit the BEScan backlog is left for later, but the polled
                    // address below is still started.
                    if (!UploadSuppressController.JudgeConnectLimit()) {
                        break;
                    }

                    IPAddressRange recvRange = _recvSupporter.Next();
                    string recvAddress = recvRange.Start;

                    // Announced recorders are started with isPolling true here. A handle-limit
                    // overflow returns Busy for them without entering the ignore tally.
                    ret = ctrl.Start(recvAddress, RecorderCtrl.CallType.BEScan, true, ref active, null);

                    // The netstat and tasklist snapshot is written at most once per range pass, on
                    // the first internal error.
                    if (BesErrorID.ErrorGenericElse == ret && !isNetstatLogged) {
                        isNetstatLogged = true;
                        WriteNetstatLog();
                    }

                    // Tested after each announced recorder, because a single Start can block on
                    // its UDP probe retries or on its handle-limit wait.
                    if (!IsActive) {
                        break;
                    }
                }

                if (!IsActive) {
                    break;
                }

                // Function requests get a turn between the BEScan backlog and the next polled
                // address.
                ExecuteRecorderFunction();

                if (!IsActive) {
                    break;
                }

                // Polling callers are not turned away at the handle limit as BEScan ones are.
                // Start waits in 3 s steps until the handle count drops or active turns false.
                ret = ctrl.Start(ipaddress, RecorderCtrl.CallType.Polling, true, ref active, null);

                if (BesErrorID.ErrorGenericElse == ret && !isNetstatLogged) {
                    isNetstatLogged = true;
                    WriteNetstatLog();
                }
            } while (ipaddress != ipRange.End && BesErrorUtl.IsSuccess(BesUtil.NextIPAddress(ref ipaddress, ipRange.NetMask)));

            // True is returned for any range that passes the address check, even if the walk
            // stopped early on a stop request or a NextIPAddress failure.
            return true;
        }

        /// <summary>
        /// ネットワーク接続状態とタスク一覧をファイルへ出力する
        /// </summary>
        private void WriteNetstatLog() {
            // Any exception from starting a process, reading its output or writing a file is
            // swallowed, so a failed snapshot cannot end the caller's pass.
            try {
                string logDir = "C:\\ICV\\PIScan";

                // Output is written only if the log folder already exists. There is one file per
                // day, appended with a timestamp header.
                if (!Directory.Exists(logDir)) {
                    // A missing folder turns the snapshot off without notice. This method does not
                    // create the folder.
                    return;
                }

                DateTime now = DateTime.Now;

                // The local date, formatted yyyyMMdd, is part of each file name. One day's
                // snapshots share a file, and a new file begins at midnight.
                string netstatFile = string.Format("{0}_{1}.{2}", "PISCan_Netstat_Error", now.ToString("yyyyMMdd"), "txt");
                string tasklistFile = string.Format("{0}_{1}.{2}", "PISCan_Tasklist_Error", now.ToString("yyyyMMdd"), "txt");
                string netstatPath = Path.Combine(logDir, netstatFile);
                string tasklistPath = Path.Combine(logDir, tasklistFile);

                // -n prints numeric addresses and ports, -a all connections and listening ports,
                // -b the executable owning each one and -o its process ID.
                ProcessStartInfo netstatInfo = new ProcessStartInfo("netstat", "-nabo");
                // tasklist without arguments lists each process with its PID, which lets the PIDs
                // in the netstat output be matched to image names.
                ProcessStartInfo tasklistInfo = new ProcessStartInfo("tasklist");

                // Redirecting standard output needs UseShellExecute false. CreateNoWindow stops a
                // console window from appearing for the child.
                netstatInfo.RedirectStandardOutput = true;
                netstatInfo.UseShellExecute = false;
                netstatInfo.CreateNoWindow = true;

                Process netstat = Process.Start(netstatInfo);
                // Standard output is read to the end before waiting for exit, so the child cannot
                // block on a full pipe.
                string netstatOut = netstat.StandardOutput.ReadToEnd();
                netstat.WaitForExit();

                tasklistInfo.RedirectStandardOutput = true;
                tasklistInfo.UseShellExecute = false;
                tasklistInfo.CreateNoWindow = true;

                Process tasklist = Process.Start(tasklistInfo);
                // tasklist starts only after netstat has exited, so the two snapshots are taken
                // one after the other, not at the same instant.
                string tasklistOut = tasklist.StandardOutput.ReadToEnd();
                tasklist.WaitForExit();

                // The true argument opens the file for appending. A UTF-8 byte order mark is
                // written only when the file is new and empty.
                using (StreamWriter writer = new StreamWriter(netstatPath, true, Encoding.UTF8)) {
                    // Both headers use the same now value, so the matching netstat and tasklist
                    // entries carry identical timestamps.
                    writer.WriteLine(string.Format("******** {0} ********", now.ToString("MM/dd/yyyy HH:mm:ss.fff")));
                    writer.WriteLine(netstatOut);
                }

                using (StreamWriter writer = new StreamWriter(tasklistPath, true, Encoding.UTF8)) {
                    writer.WriteLine(string.Format("******** {0} ********", now.ToString("MM/dd/yyyy HH:mm:ss.fff")));
                    writer.WriteLine(tasklistOut);
                }
            }
            catch {
            }
        }
        #endregion

        /// <summary>
        /// ロギングクラス（ログ出力の起動判定も行う）
        /// </summary>
        /// <summary>Log levels of the kinds of events: errors are always written</summary>
        protected static class EventType
        {
            /// <summary>
            /// Level 0 passes whenever LogForUpdateRecorder.level is zero or more, because
            /// OutputEventLog drops only messages whose level is above the configured one.
            /// </summary>
            public const int ERROR = 0;
            /// <summary>
            /// Level 1 is the value pollingProc uses for its per-range start message.
            /// </summary>
            public const int INFORMATION = 1;
            /// <summary>
            /// Level 5 equals the default configured level, so detail messages are written until
            /// level is lowered below 5.
            /// </summary>
            public const int DETAIL_INFORMATION = 5;
        }

        /// <summary>Log levels of the update processes</summary>
        protected enum EventLogId
        {
            /// <summary>
            /// UpdateProcess has the same value as EventType.INFORMATION.
            /// </summary>
            UpdateProcess = 1,
        }

        /// <summary>
        /// Level-filtered logging in this file goes through these two static methods. They compare
        /// the caller's level with the static level and pass accepted messages to BesOutputLog.
        /// Callers use 0 for exceptions and state changes, 1 for range starts and 5 for interval
        /// and streaming refusals.
        /// </summary>
        protected class LogForUpdateRecorder {
            /// <summary>ログ出力レベル</summary>
            public static int level = 5;

            /// <summary>Log levels of the VPU update steps</summary>
            public enum BESLogRecorderVPULISTID
            {
                /// <summary>A step the update carries out (written at level 1 and above)</summary>
                ActionExecute = 1,
            }

            /// <summary>
            /// イベントログ出力（複数行）
            /// </summary>
            /// <param name="level">ログ出力レベル</param>
            /// <param name="mesRes">ログ内容</param>
            /// <param name="success">結果</param>
            public static void OutputEventLog(int level, List<string> mesRes, bool success) {
                // A message is written only when its level is at most the configured level. Level
                // 0 messages are always written. Level 5 passes only at the default setting.
                if (LogForUpdateRecorder.level < level) {
                    return;
                }
                BesOutputLog.OutputUploadEventLog(mesRes, success);
            }

            /// <summary>
            /// イベントログ出力（1行）
            /// </summary>
            /// <param name="level">ログ出力レベル</param>
            /// <param name="mesRes">ログ内容</param>
            /// <param name="success">結果</param>
            public static void OutputEventLog(int level, string mesRes, bool success) {
                // Same filter as the list overload, for a single message string.
                if (LogForUpdateRecorder.level < level) {
                    return;
                }
                BesOutputLog.OutputUploadEventLog(mesRes, success);
            }
        }

        /// <summary>
        /// 録画機ステータス管理クラス
        /// </summary>
        protected class EventStatus {
            /// <summary>
            /// 規定値判定用のMASK
            /// </summary>
            public enum StatMask : uint {
                /// <summary>ステータスコードMASK</summary>
                MaskStatus          = 0x0000007F,
                /// <summary>VPU起動完了MASK</summary>
                MaskVPUInit         = 0x00000080,
                /// <summary>FEアップロード中MASK</summary>
                MaskFEUp            = 0x00000100,
                /// <summary>FE設定モードMASK</summary>
                MaskFEConfig        = 0x00000200,
                /// <summary>前蓋公開中MASK</summary>
                MaskLidOpen         = 0x00000400,
                /// <summary>ACCオフ中MASK</summary>
                MaskAccOff          = 0x00000800,
                /// <summary>アップロードキャンセル実施中MASK</summary>
                MaskUploadCancel    = 0x00001000,
                /// <summary>アップデートキャンセル実施中MASK</summary>
                MaskUpdateCancel    = 0x00002000,
                /// <summary>ACCオフでのアップロード要求MASK</summary>
                MaskReqAccOff       = 0x00004000,
                /// <summary>手動アップロード要求MASK</summary>
                MaskReqCP           = 0x00008000,
                /// <summary>実行機からのアップデート要求MASK</summary>
                MaskReqBES          = 0x00010000,
                /// <summary>手動アップロードでエラーMASK</summary>
                MaskReqCPErr        = 0x00020000,
                /// <summary>
                /// GetStatus sets this from vpuconfig. It is the highest bit in use, so any
                /// combination of the masks stays below 0x80000.
                /// </summary>
                MaskVPUConfig       = 0x00040000,
            }

            /// <summary>
            /// ステータス定義
            /// </summary>
            /// <remarks>0x80-0xff - 録画機に渡す</remarks>
            public enum UpStatus {
                /// <summary>待機状態</summary>
                Waiting = 0,
                /// <summary>待機確認中</summary>
                PreWaiting,
                /// <summary>切断</summary>
                Finishing,
                /// <summary>アップデート開始</summary>
                PreUpdating,

                /// <summary>録画機ファームアップデート中</summary>
                VPUFirmwareUpdating,
                /// <summary>SG切り替え中</summary>
                VPUConfigUpdatinginIDLE,
                /// <summary>IDバックアップモード変更</summary>
                VPUConfigUpdatinginADMIN,
                /// <summary>アフィリエーション配信</summary>
                UserListUpdating,
                /// <summary>ログ一覧取得</summary>
                LogListUploading,

                /// <summary>自動アップロード確認中</summary>
                PreAutoUploading,
                /// <summary>ACCオフによる、自動アップロード確認中</summary>
                PreAutoUploadingByAccOff,
                /// <summary>自動アップロード中</summary>
                AutoUploading,
                /// <summary>手動アップロード確認中</summary>
                PreManualUploading,
                /// <summary>手動アップロード中</summary>
                ManualUploading,
                /// <summary>アフターアップロード</summary>
                AfterUploading,
                /// <summary>アップロードキャンセル中</summary>
                UploadCancel,

                /// <summary>録画機フィールドアップデート中</summary>
                FieldUpdating,
                /// <summary>録画機カメラファームアップデート中</summary>
                CameraFirmwareUpdating,
            };

            #region 共通変数

            /// <summary>自動アップデート許可</summary>
            public static bool autoUpdate = true;

            /// <summary>自動アップロード許可</summary>
            public static bool autoUpload = true;

            /// <summary>自動アップロードインターバル</summary>
            public static int intervalUpload = 120000;

            /// <summary>自動アップデートインターバル</summary>
            public static int intervalUpdate = 120000;

            /// <summary>自動イベントログアップロードインターバル</summary>
            public static int intervalUpLog = 24 * 60 * 60 * 1000;

            /// <summary>アップロード/アップデート実施の可/不可フラグ</summary>
            /// <remarks>
            /// true  - アップロード/アップデート実施可能
            /// false - アップロード/アップデート実施不可(設定値取得失敗)
            /// recorderInfoTable.item.CheckStateUpload で参照
            /// recorderInfoTable.item.CheckStateUpdate で参照
            /// </remarks>
            public static bool canUploadConnection = true;
            /// <summary>
            /// CheckStateUpdate reads this, so false blocks, for every recorder, each update
            /// transition that calls it. canUploadConnection plays the same role for uploads in
            /// CheckStateUpload.
            /// </summary>
            public static bool canUpdateConnection = true;

            #endregion

            /// <summary>lock対象オブジェクト</summary>
            public object lockObj = new object();

            /// <summary>IPアドレス</summary>
            public string ipaddress = string.Empty;

            /// <summary>MACアドレス</summary>
            public string macaddress = string.Empty;

            /// <summary>最終アップデート時刻</summary>
            public DateTime lastUpdate = DateTime.MinValue;

            /// <summary>最終アップロード時刻</summary>
            public DateTime lastUpload = DateTime.MinValue;

            /// <summary>最終イベントログアップロード時刻</summary>
            public DateTime lastUpLog = DateTime.MinValue;

            /// <summary>ステータス</summary>
            public UpStatus status = UpStatus.PreUpdating;

            /// <summary>無線LAN接続中</summary>
            public bool connectWLAN = false;
            
            /// <summary>管理者情報送信</summary>
            public bool upOfficerInfo = false;

            /// <summary>
            /// Plain accessor over the public registTarget field. SetAccOff and the
            /// IsUpdateOfficerInfo setter also write the field directly.
            /// </summary>
            public bool IsRegistTarget {
                get { return this.registTarget; }
                set { this.registTarget = value; }
            }
            public bool registTarget = false;

            /// <summary>
            /// Accessor over unregistTarget, which SetAccOff sets and clears together with
            /// registTarget.
            /// </summary>
            public bool IsUnRegistTarget {
                get { return this.unregistTarget; }
                set { this.unregistTarget = value; }
            }
            public bool unregistTarget = false;


            /// <summary>
            /// 管理者情報送信
            /// </summary>
            public bool IsUpdateOfficerInfo {
                get { return this.upOfficerInfo; }
                // The value is ignored until the VPU has finished starting. Setting it to true
                // also marks the recorder as a registration target.
                set {
                    // VPUの初期化が完了していない場合は設定しない
                    if (!this.vpuinit) {
                        // The write is dropped entirely, so a true value set before
                        // FinishVPUInitialize is lost rather than applied later.
                        return;
                    }
                    if (value) {
                        // Setting false does not clear registTarget. Only upOfficerInfo changes.
                        this.registTarget = true;
                    }
                    this.upOfficerInfo = value;
                }
            }

            /// <summary>VPU起動完了</summary>
            public bool vpuinit = false;
            
            /// <summary>アップロード中</summary>
            public bool feuploading = false;

            /// <summary>デフォルトモードで設定実施</summary>
            public bool feconfig = false;

            /// <summary>前蓋開</summary>
            public bool lidopen = false;

            /// <summary>ACCオフ</summary>
            public bool accoff = false;

            /// <summary>アップロードキャンセルフラグ</summary>
            public bool uploadcancel = false;

            /// <summary>アップデートキャンセルフラグ</summary>
            public bool updatecancel = false;

            /// <summary>ACCオフでのアップロード要求</summary>
            public bool reqUpdateAccOff = false;

            /// <summary>手動アップロード要求</summary>
            public bool reqUploadCP = false;

            /// <summary>実行機からのアップデート実行要求</summary>
            public bool reqUpdateUpload = false;

            /// <summary>手動アップロードでエラー</summary>
            public bool reqUpdateCPErr = false;

            /// <summary>VPU更新</summary>
            public bool vpuconfig = false;

            /// <summary>前回PIScanと通信できたか? </summary>
            public bool festreaming = false;

            /// <summary>IPAddressプロパティ</summary>
            public string IPAddress { set { this.ipaddress = value; } }

            /// <summary>MACAddressプロパティ</summary>
            public string MacAddress { set { this.macaddress = value; } }

            /// <summary>WirelessLANプロパティ</summary>
            public bool ConnectWirelessLAN {
                get { return this.connectWLAN; }
                set { this.connectWLAN = value; }
            }

            /// <summary>VPUConfigプロパティ</summary>
            public bool VPUConfig {
                get { return vpuconfig; }
                set { vpuconfig = value; }
            }

            /// <summary>FEStreamingプロパティ</summary>
            public bool FEStreaming {
                get { return this.festreaming; }
                set { this.festreaming = value; }
            }


            /// <summary>
            /// Kept apart from feconfig. SetFEConfig stores every requested value here, even after
            /// VPU start when the feconfig change itself is refused.
            /// </summary>
            private bool isFeConfigForSettingUpdate = false;
            /// <summary>FEConfigプロパティ</summary>
            public bool FEConfig { 
                // Read-only from outside. Only SetFEConfig writes the backing field.
                get { return this.isFeConfigForSettingUpdate; }
            }
            
            /// <summary>
            /// ステータス文字列を作る
            /// </summary>
            /// <returns>ステータスコード</returns>
            public string GetStatus() {
                try {
                    // Holding lockObj makes the code a snapshot of status and flags taken at one
                    // moment.
                    lock (this.lockObj) {
                        UInt32 val = 0;
                        // The status code fills the low 7 bits, and each flag ORs in its mask.
                        // AutoUploading (11) with vpuinit gives 11 | 0x80 = 139.
                        val += (UInt32)(this.status);
                        if (this.vpuinit) {
                            // Example with more flags: AutoUploading with vpuinit and lidopen
                            // gives 11 | 0x80 | 0x400 = 1163.
                            val |= (UInt32)StatMask.MaskVPUInit;
                        }

                        if (this.feuploading) {
                            val |= (UInt32)StatMask.MaskFEUp;
                        }

                        if (this.feconfig) {
                            val |= (UInt32)StatMask.MaskFEConfig;
                        }

                        if (this.lidopen) {
                            val |= (UInt32)StatMask.MaskLidOpen;
                        }

                        if (this.accoff) {
                            val |= (UInt32)StatMask.MaskAccOff;
                        }

                        if (this.uploadcancel) {
                            val |= (UInt32)StatMask.MaskUploadCancel;
                        }

                        if (this.updatecancel) {
                            val |= (UInt32)StatMask.MaskUpdateCancel;
                        }

                        if (this.reqUpdateAccOff) {
                            val |= (UInt32)StatMask.MaskReqAccOff;
                        }

                        if (this.reqUploadCP) {
                            val |= (UInt32)StatMask.MaskReqCP;
                        }

                        if (this.reqUpdateUpload) {
                            val |= (UInt32)StatMask.MaskReqBES;
                        }

                        if (this.reqUpdateCPErr) {
                            val |= (UInt32)StatMask.MaskReqCPErr;
                        }

                        if (this.vpuconfig) {
                            val |= (UInt32)StatMask.MaskVPUConfig;
                        }

                        // The value is returned as decimal text, not hexadecimal, so the example
                        // above yields "1163".
                        return val.ToString();
                    }
                }
                catch (Exception ex) {
                    // The exception log calls GetStatus again to show the state.
                    LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception",
                                                                                    this.ipaddress, this.macaddress, GetStatus()),
                                                                                    ex.Message), false);
                    return "";
                }
            }

            /// <summary>
            /// 前蓋公開中かどうか
            /// </summary>
            /// <returns>true - 前蓋公開中/false - そうでない</returns>
            public bool IsLidOpen() {
                // This and the other plain flag getters below read without lockObj, unlike the
                // status queries that take it.
                return this.lidopen;
            }

            /// <summary>
            /// アップロード中かどうか
            /// </summary>
            /// <returns>true - アップロード中/false - そうでない</returns>
            public bool IsFEUploading() {
                return this.feuploading;
            }

            /// <summary>
            /// FEモードかどうか
            /// </summary>
            /// <returns>true - FEモード/false - そうでない</returns>
            public bool IsFEConfig() {
                return this.feconfig;
            }

            /// <summary>
            /// アップロードをキャンセル中かどうか
            /// </summary>
            /// <returns>true - アップロードをキャンセル中/false - そうでない</returns>
            public bool IsUploadCancel() {
                return this.uploadcancel;
            }

            /// <summary>
            /// アップデートをキャンセル中かどうか
            /// </summary>
            /// <returns>true - アップデートをキャンセル中/false - そうでない</returns>
            public bool IsUpdateCancel() {
                return this.updatecancel;
            }

            /// <summary>
            /// 手動アップロードエラーかどうか
            /// </summary>
            /// <returns>true - 手動アップロードエラー/false - そうでない</returns>
            public bool IsErrRequestUploadByCP() {
                return this.reqUpdateCPErr;
            }

            /// <summary>
            /// VPU更新を行っているかどうか
            /// </summary>
            /// <returns>true - VPU更新を行っている/false - そうでない</returns>
            public bool IsVPUConfig() {
                return this.vpuconfig;
            }


            /// <summary>
            /// ACCオフかどうか
            /// </summary>
            /// <returns>true - ACCオフ/false - そうでない</returns>
            public bool IsACCOff() {
                return this.accoff;
            }

            /// <summary>
            /// 手動アップロードエラーフラグ
            /// </summary>
            public void ClrErrRequestUploadByCP() {
                try {
                    lock (this.lockObj) {
                        // Clears only the error bit that a refused RequestUploadByCP set.
                        // SetAfterUploading also clears it, along with the request flags.
                        this.reqUpdateCPErr = false;
                    }
                }
                catch (Exception ex) {
                    LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception",
                                                                                    this.ipaddress, this.macaddress, GetStatus()),
                                                                                    ex.Message), false);
                }
            }

            /// <summary>
            /// アップデート開始可能かどうか
            /// </summary>
            /// <returns>true - 開始可能/false - そうでない</returns>
            public bool UpdateStart() {
                try {
                    lock (this.lockObj) {
                        // The checks run in a fixed order. Refusals by state, by status or by the
                        // update checks are silent, while interval and streaming refusals are
                        // logged at level 5.
                        if (!CheckStateUpdate()) {
                            return false;
                        }

                        // Only PreUpdating may start an update. SetWaiting moves a recorder there
                        // when reqUpdateUpload is set and no manual or ACC-off request is pending.
                        if (EventStatus.UpStatus.PreUpdating != this.status) {
                            return false;
                        }

                        // インターバルが経過してなければ更新しない
                        if (!CheckUpdateInterval()) {
                            // Example: with intervalUpdate 120000 and the last update 90 s ago,
                            // the check fails and this line is logged at level 5.
                            LogForUpdateRecorder.OutputEventLog(5, "It is not enough interval to update. Last update:" + this.lastUpdate.ToString() + " IP address:" + this.ipaddress + " Mac address:" + this.macaddress + " State:" + GetStatus(),
                                                                   true);
                            return false;
                        }

                        // FEがストリーミングしてれば更新しない
                        if (this.festreaming) {
                            // festreaming is set through FEStreaming. A streaming FE blocks the
                            // update even when every other check passes.
                            LogForUpdateRecorder.OutputEventLog(5, "Cannot updating because fe is streaming.", true);
                            return false;
                        }

                        return true;
                    }
                }
                catch (Exception ex) {
                    LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception",
                                                                                    this.ipaddress, this.macaddress, GetStatus()),
                                                                                    ex.Message), false);
                    return false;
                }
            }

            /// <summary>
            /// アップデート開始可能かどうか
            /// </summary>
            /// <returns>true - 開始可能/false - そうでない</returns>
            public bool UploadLogStart() {
                try {
                    lock (this.lockObj) {
                        // Same gates as UpdateStart, but spaced by intervalUpLog from lastUpLog,
                        // so a log upload and an update are timed independently.
                        if (!CheckStateUpdate()) {
                            return false;
                        }

                        if (EventStatus.UpStatus.PreUpdating != this.status) {
                            return false;
                        }

                        // インターバルが経過してなければ更新しない
                        if (!CheckUpLogInterval()) {
                            LogForUpdateRecorder.OutputEventLog(5, "It is not enough interval to log upload. Last update:" + this.lastUpLog.ToString() + " IP address:" + this.ipaddress + " Mac address:" + this.macaddress + " State:" + GetStatus(),
                                                                   true);
                            return false;
                        }

                        // FEがストリーミングしてれば更新しない
                        if (this.festreaming) {
                            LogForUpdateRecorder.OutputEventLog(5, "Cannot updating because fe is streaming.", true);
                            return false;
                        }

                        return true;
                    }
                }
                catch (Exception ex) {
                    LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception",
                                                                                    this.ipaddress, this.macaddress, GetStatus()),
                                                                                    ex.Message), false);
                    return false;
                }
            }

            /// <summary>
            /// アップロード開始可能かどうか
            /// </summary>
            /// <returns>true - 開始可能/false - そうでない</returns>
            public bool UploadStart() {
                try {
                    lock (this.lockObj) {
                        if (!CheckStateUpload()) {
                            return false;
                        }

                        // Only the three Pre upload states allow an upload to begin. The running
                        // states AutoUploading and ManualUploading answer false here.
                        if (EventStatus.UpStatus.PreAutoUploading == this.status) {
                            return true;
                        }

                        if (EventStatus.UpStatus.PreAutoUploadingByAccOff == this.status) {
                            return true;
                        }

                        if (EventStatus.UpStatus.PreManualUploading == this.status) {
                            return true;
                        }
                    }

                    return false;
                }
                catch (Exception ex) {
                    LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception",
                                                                                    this.ipaddress, this.macaddress, GetStatus()),
                                                                                    ex.Message), false);
                    return false;
                }
            }

            /// <summary>
            /// アップロード完了
            /// </summary>
            /// <param name="updateTime">更新時間</param>
            public void UploadComplete(bool updateTime) {
                try {
                    lock (this.lockObj) {
                        // With false nothing is stored and nothing is logged, so the interval
                        // keeps running from the previous upload.
                        if (updateTime) {
                            // CheckUploadInterval measures from this time, so the next automatic
                            // upload waits intervalUpload from now.
                            this.lastUpload = DateTime.Now;

                            LogForUpdateRecorder.OutputEventLog(0,
                                                                BesOutputLog.StringFormat(
                                                                    "<RES>BESRemoteUpdateBase.DirectConnectWithVPU.UpdateUploadTime",
                                                                    this.lastUpload.ToString(), this.ipaddress,
                                                                    this.macaddress, GetStatus()), true);
                        }
                    }
                }
                catch (Exception ex) {
                    LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception",
                                                                                    this.ipaddress, this.macaddress, GetStatus()),
                                                                                    ex.Message), false);
                }
            }

            /// <summary>
            /// アップデート完了
            /// </summary>
            /// <param name="updateTime">更新時間</param>
            public void UpdateComplete(bool updateTime) {
                try {
                    lock (this.lockObj) {
                        if (updateTime) {
                            // Restarts the spacing that CheckUpdateInterval checks.
                            this.lastUpdate = DateTime.Now;

                            LogForUpdateRecorder.OutputEventLog(0,
                                                                BesOutputLog.StringFormat(
                                                                    "<RES>BESRemoteUpdateBase.DirectConnectWithVPU.UpdateUpdateTime",
                                                                    this.lastUpdate.ToString(), this.ipaddress,
                                                                    this.macaddress, GetStatus()), true);
                        }
                    }
                }
                catch (Exception ex) {
                    LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception",
                                                                                    this.ipaddress, this.macaddress, GetStatus()),
                                                                                    ex.Message), false);
                }
            }

            /// <summary>
            /// アップロードイベントログ完了
            /// </summary>
            /// <param name="updateTime">更新時間</param>
            public void UploadLogComplete(bool updateTime) {
                try {
                    lock (this.lockObj) {
                        if (updateTime) {
                            // Restarts the spacing that CheckUpLogInterval checks, one day by
                            // default.
                            this.lastUpLog = DateTime.Now;

                            LogForUpdateRecorder.OutputEventLog(0,
                                                                BesOutputLog.StringFormat(
                                                                    "<RES>BESRemoteUpdateBase.DirectConnectWithVPU.UpdateUpdateTime",
                                                                    this.lastUpLog.ToString(), this.ipaddress,
                                                                    this.macaddress, GetStatus()), true);
                        }
                    }
                }
                catch (Exception ex) {
                    LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception",
                                                                                    this.ipaddress, this.macaddress, GetStatus()),
                                                                                    ex.Message), false);
                }
            }


            /// <summary>
            /// 外部からの停止
            /// </summary>
            /// <returns>true - 外部からの停止時/false - そうでない</returns>
            public bool ExternalStop() {
                try {
                    lock (this.lockObj) {
                        // Always answers false. The lock only orders the call with other status
                        // changes.
                        return false;
                    }
                }
                catch (Exception ex) {
                    LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception",
                                                                                    this.ipaddress, this.macaddress, GetStatus()),
                                                                                    ex.Message), false);
                    return false;
                }
            }

            /// <summary>起動完了時の処理</summary>
            public void FinishVPUInitialize() {
                try {
                    lock (this.lockObj) {
                        // Once this is set, IsUpdateOfficerInfo writes take effect, and
                        // SetFEUploading(true) and SetFEConfig(true) no longer change their flags.
                        // Nothing in this class sets vpuinit back to false.
                        this.vpuinit = true;
                    }
                }
                catch (Exception ex) {
                    LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception",
                                                                                    this.ipaddress, this.macaddress, GetStatus()),
                                                                                    ex.Message), false);
                }
            }

            /// <summary>
            /// VPU以外の大量ファイルアップロードモードの設定／解除
            /// </summary>
            /// <param name="flag">true - VPU以外の大量ファイルアップロードモード/false - 解除</param>
            public void SetFEUploading(bool flag) {
                try {
                    lock (this.lockObj) {
                        // Turning the FE upload mode on is ignored once the VPU has started.
                        // Turning it off is always allowed.
                        if (flag && this.vpuinit) {
                            return;
                        }

                        // 現在の状態から変更なしの場合は抜ける
                        if (this.feuploading == flag) {
                            return;
                        }

                        // The change is logged before the flag is written, so GetStatus in the
                        // message still shows the old bits.
                        if (flag) {
                            LogForUpdateRecorder.OutputEventLog(0,
                                                                BesOutputLog.StringFormat(
                                                                    "<RES>BESRemoteUpdateBase.DirectConnectWithVPU.FEUploadModeOn",
                                                                    this.ipaddress, this.macaddress, GetStatus()), true);
                        }
                        else {
                            LogForUpdateRecorder.OutputEventLog(0,
                                                                BesOutputLog.StringFormat(
                                                                    "<RES>BESRemoteUpdateBase.DirectConnectWithVPU.FEUploadModeOff",
                                                                    this.ipaddress, this.macaddress, GetStatus()), true);
                        }

                        this.feuploading = flag;
                    }
                }
                catch (Exception ex) {
                    LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception",
                                                                                    this.ipaddress, this.macaddress, GetStatus()),
                                                                                    ex.Message), false);
                }
            }

            /// <summary>
            /// ADMIN/停車時管理者モードの設定／解除
            /// </summary>
            /// <param name="flag">true - ADMIN/設定/false - 解除</param>
            public void SetFEConfig(bool flag) {
                try {
                    lock (this.lockObj) {
                        // 設定更新用のFE設定モードは独自に保持する
                        this.isFeConfigForSettingUpdate = flag;

                        // After VPU start, a true request reaches only isFeConfigForSettingUpdate.
                        // feconfig and its status bit stay as they were.
                        if (flag && this.vpuinit) {
                            return;
                        }

                        // 現在の状態から変更なしの場合は抜ける
                        if (this.feconfig == flag) {
                            return;
                        }

                        // As in SetFEUploading, the message shows the status before the change.
                        if (flag) {
                            LogForUpdateRecorder.OutputEventLog(0,
                                                                BesOutputLog.StringFormat(
                                                                    "<RES>BESRemoteUpdateBase.DirectConnectWithVPU.FEAdminModeOn",
                                                                    this.ipaddress, this.macaddress, GetStatus()), true);
                        }
                        else {
                            LogForUpdateRecorder.OutputEventLog(0,
                                                                BesOutputLog.StringFormat(
                                                                    "<RES>BESRemoteUpdateBase.DirectConnectWithVPU.FEAdminModeOff",
                                                                    this.ipaddress, this.macaddress, GetStatus()), true);
                        }

                        this.feconfig = flag;
                    }
                }
                catch (Exception ex) {
                    LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception",
                                                                                    this.ipaddress, this.macaddress, GetStatus()),
                                                                                    ex.Message), false);
                }
            }

            /// <summary>
            /// アップロードキャンセルフラグセット
            /// </summary>
            void CancelUploadflag() {
                lock (this.lockObj) {
                    // Manual, automatic or pending manual uploads get the upload cancel flag.
                    // Admin config updates get the update cancel flag. Other states are left as
                    // they are.
                    if (UpStatus.ManualUploading == status) {
                        this.uploadcancel = true;
                        return;
                    }

                    if (UpStatus.AutoUploading == status) {
                        this.uploadcancel = true;
                        return;
                    }

                    if (EventStatus.UpStatus.PreManualUploading == status) {
                        this.uploadcancel = true;
                        return;
                    }

                    // On the update side only the admin config update reacts. Firmware, field,
                    // camera and IDLE config updates are left running.
                    if (UpStatus.VPUConfigUpdatinginADMIN == status) {
                        this.updatecancel = true;
                        return;
                    }
                }
            }

            /// <summary>
            /// アップロードキャンセル
            /// </summary>
            public void CancelUpload() {
                try {
                    // The flag is set under lockObj inside CancelUploadflag. The log line follows
                    // whether or not any flag changed.
                    CancelUploadflag();

                    BesOutputLog.OutputUploadEventLog("Cancel upload. (IPAddress:" + this.ipaddress + "MacAddress:" + this.macaddress + "Status:" + GetStatus(), true);

                }
                catch (Exception ex) {
                    LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception",
                                                                                    this.ipaddress, this.macaddress, GetStatus()),
                                                                                    ex.Message), false);
                }
            }

            /// <summary>
            /// FE, VPUドライブモードのキャンセル
            /// </summary>
            public void SetIDLEMode() {
                try {
                    // Unlike CancelUpload, the mode change is logged before the flags are touched.
                    // The same cancel rules then apply.
                    BesOutputLog.OutputUploadEventLog(BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.ChgModeIDLE",
                                                       this.ipaddress, this.macaddress, GetStatus()), true);
                    CancelUploadflag();

                }
                catch (Exception ex) {
                    LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception",
                                                                                    this.ipaddress, this.macaddress, GetStatus()),
                                                                                    ex.Message), false);
                }
            }

            public bool IsEnableAutoUpload() {
                // Returns the static flag set by Init, which is the same for every recorder.
                return autoUpload;
            }

            public bool IsEnableAutoUpdate() {
                // Returns the static autoUpdate flag in the same way.
                return autoUpdate;
            }


            #region アップロードアップデートモード管理

            public bool IsRidOpen() {
                // Returns lidopen, exactly as IsLidOpen does.
                return this.lidopen;
            }

            public bool ChangeUploadMode_ForOffload(out bool auto, out bool boNotEnoughIntervalToUpload) {
                // Defaults are auto true and no interval shortfall. Only the PreAutoUploading
                // branch can report a shortfall.
                auto = true;
                boNotEnoughIntervalToUpload = false;

                try {
                    lock (this.lockObj) {
                        // This decides without changing state, unlike ChangeUploadMode. A pending
                        // manual upload gives auto=false unless it was cancelled, and always
                        // returns false.
                        if (EventStatus.UpStatus.PreManualUploading == this.status) {
                            if (!this.uploadcancel) {
                                auto = false;
                            }

                            return false;
                        }

                        // An ACC-off request goes ahead with no interval check and no
                        // manual-request test.
                        if (EventStatus.UpStatus.PreAutoUploadingByAccOff == this.status) {
                            return true;
                        }

                        if (EventStatus.UpStatus.PreAutoUploading == this.status) {
                            // A manual request wins over a pending automatic upload, unless an
                            // upload cancel is set.
                            if (this.reqUploadCP && !this.uploadcancel) {
                                auto = false;
                                return false;
                            }

                            // The shortfall flag lets the caller tell an interval wait apart from
                            // the other false answers.
                            if (!CheckUploadInterval()) {
                                boNotEnoughIntervalToUpload = true;
                                LogForUpdateRecorder.OutputEventLog(5, "It is not enough interval to upload. Last upload:" + this.lastUpload.ToString() + " IP address:" + this.ipaddress + " Mac address:" + this.macaddress + " State:" + GetStatus(),
                                                                       true);
                                return false;
                            }

                            return true;
                        }
                    }

                    // Any other status, including the running upload states, answers false with
                    // auto still true.
                    return false;
                }
                catch (Exception ex) {
                    LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception",
                                                                                    this.ipaddress, this.macaddress,
                                                                                    GetStatus()), ex.Message), false);
                    return false;
                }

            }

            /// <summary>
            /// ステータスをアップロードへ移行するための判定処理
            /// </summary>
            /// <param name="auto">手動アップロード判定フラグ</param>
            /// <returns>true - モードをアップロードへ変更/false - アップロードモードへしない</returns>
            public bool ChangeUploadMode(out bool auto) {
                // State-changing counterpart of ChangeUploadMode_ForOffload. Each accepted case is
                // carried out through SetStatus, whose guard can still refuse it, and the guard's
                // answer becomes the result.
                auto = true;

                var ret = false;

                try {
                    lock (this.lockObj) {
                        if (EventStatus.UpStatus.PreManualUploading == this.status) {
                            if (!this.uploadcancel) {
                                // SetStatus(ManualUploading) refuses while an update cancel is
                                // pending or CheckStateUpload says no. auto is set false even
                                // then.
                                ret = SetStatus(UpStatus.ManualUploading);
                                auto = false;
                            }
                            else {
                                // A cancelled pending manual upload stays in PreManualUploading,
                                // with auto left true.
                                ret = false;
                            }
                        }
                        else if (EventStatus.UpStatus.PreAutoUploadingByAccOff == this.status) {
                            // ACC-off uploads run as AutoUploading, so IsUploading and
                            // CheckUploadMode treat them like automatic ones.
                            ret = SetStatus(UpStatus.AutoUploading);
                        }
                        else if (EventStatus.UpStatus.PreAutoUploading == this.status) {
                            if (this.reqUploadCP && !this.uploadcancel) {
                                ret = SetStatus(UpStatus.ManualUploading);
                                auto = false;
                            }
                            else if (!CheckUploadInterval()) {
                                // インターバルが経過してなければアップロードしない
                                LogForUpdateRecorder.OutputEventLog(5, "It is not enough interval to upload. Last upload:" + this.lastUpload.ToString() + " IP address:" + this.ipaddress + " Mac address:" + this.macaddress + " State:" + GetStatus(),
                                                                       true);
                                ret = false;
                            }
                            else {
                                // Example: intervalUpload 120000 and the last upload 3 min ago.
                                // The check passes, and the status becomes AutoUploading if
                                // CheckStateUpload agrees.
                                ret = SetStatus(UpStatus.AutoUploading);
                            }
                        }
                    }
                }
                catch (Exception ex) {
                    LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception",
                                                                                    this.ipaddress, this.macaddress,
                                                                                    GetStatus()), ex.Message), false);
                    ret = false;
                }

                return ret;
            }

            /// <summary>
            /// 強制的に切断する
            /// </summary>
            public void ChangeDisconnect() {
                try {
                    // The disconnect line is logged before the lock is taken, so it shows the
                    // status being left.
                    LogForUpdateRecorder.OutputEventLog(0,
                                                        BesOutputLog.StringFormat(
                                                            "<RES>BESRemoteUpdateBase.DirectConnectWithVPU.DisconnectVPU",
                                                            this.ipaddress, this.macaddress, GetStatus()), true);

                    lock (this.lockObj) {
                        // SetFinishing accepts from any status. Afterwards no other target can be
                        // reached through SetStatus, since each other guard either tests for
                        // Finishing or needs PreUpdating.
                        SetStatus(UpStatus.Finishing);
                    }
                }
                catch (Exception ex) {
                    LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception",
                                                                                    this.ipaddress, this.macaddress, GetStatus()),
                                                                                    ex.Message), false);
                }
            }

            /// <summary>
            /// 前蓋公開モードを設定／解除
            /// </summary>
            /// <param name="flag">true - 前蓋公開モードを設定/false - 前蓋公開モードを解除</param>
            public void SetLidOpen(bool flag) {
                try {
                    lock (this.lockObj) {
                        // Both directions are logged each time, even when the flag already had
                        // that value.
                        if (flag) {
                            LogForUpdateRecorder.OutputEventLog(0,
                                                                BesOutputLog.StringFormat(
                                                                    "<RES>BESRemoteUpdateBase.DirectConnectWithVPU.FrontLidOpen",
                                                                    this.ipaddress, this.macaddress, GetStatus()), true);
                        }
                        else {
                            LogForUpdateRecorder.OutputEventLog(0,
                                                                BesOutputLog.StringFormat(
                                                                    "<RES>BESRemoteUpdateBase.DirectConnectWithVPU.FrontLidClose",
                                                                    this.ipaddress, this.macaddress, GetStatus()), true);
                        }

                        // An open lid makes both CheckStateUpdate and CheckStateUpload refuse,
                        // which holds back updates and uploads alike.
                        this.lidopen = flag;
                    }
                }
                catch (Exception ex) {
                    LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception",
                                                                                    this.ipaddress, this.macaddress, GetStatus()),
                                                                                    ex.Message), false);
                }
            }

            /// <summary>
            /// ACCオフモードを設定／解除
            /// </summary>
            /// <param name="flag">true - ACCオフモードを設定/false - ACCオフモードを解除</param>
            public void SetAccOff(bool flag) {
                try {
                    lock (this.lockObj) {

                        // ACC off moves the recorder to the unregister side. ACC on moves it back
                        // and drops a pending ACC-off upload request.
                        if (flag) {
                            /* ACCオフ */

                            //処理対象外にする
                            this.unregistTarget = true;
                            this.registTarget = false;

                            LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringFormat(
                                                                      "<RES>BESRemoteUpdateBase.DirectConnectWithVPU.ACCOff",
                                                                      this.ipaddress, this.macaddress, GetStatus()), true);
                        }
                        else {
                            /* ACCオン */

                            //処理対象にする
                            this.unregistTarget = false;
                            this.registTarget = true;
                            // Clearing the request keeps SetWaiting from redirecting to
                            // PreAutoUploadingByAccOff after ACC is back on.
                            this.reqUpdateAccOff = false;

                            LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringFormat(
                                                                      "<RES>BESRemoteUpdateBase.DirectConnectWithVPU.ACCOn",
                                                                      this.ipaddress, this.macaddress, GetStatus()), true);
                        }

                        // accoff blocks updates through CheckStateUpdate. CheckStateUpload does
                        // not look at it, so it does not block uploads.
                        this.accoff = flag;
                    }
                }
                catch (Exception ex) {
                    LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception",
                                                                                    this.ipaddress, this.macaddress, GetStatus()),
                                                                                    ex.Message), false);
                }
            }

            /// <summary>
            /// ACCオフの手動アップロード要求
            /// </summary>
            public void RequestUploadByAccOff() {
                try {
                    lock (this.lockObj) {
                        // IsUploading takes lockObj again. Monitor locks are re-entrant for the
                        // same thread, so this nesting is allowed.
                        if (!IsUploading()) {
                            LogForUpdateRecorder.OutputEventLog(0,
                                                                BesOutputLog.StringFormat(
                                                                    "<RES>BESRemoteUpdateBase.DirectConnectWithVPU.StartUploadByACCOff",
                                                                    this.ipaddress, this.macaddress, GetStatus()), true);

                            // SetWaiting acts on this flag by moving the status to
                            // PreAutoUploadingByAccOff. While the flag is set, CheckStateUpload
                            // lets uploads proceed even with upload connections disabled.
                            this.reqUpdateAccOff = true;
                        }
                        else {
                            // The exception is caught just below, so an upload in progress only
                            // produces a log line. The request flag stays unset.
                            throw new Exception("Cannot process uploading by Acc Off, because this mode is uploading.");
                        }
                    }
                }
                catch (Exception ex) {
                    LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception",
                                                                                    this.ipaddress, this.macaddress, GetStatus()),
                                                                                    ex.Message), false);
                }
            }

            /// <summary>
            /// 手動アップロードコマンドによる要求
            /// </summary>
            public void RequestUploadByCP() {
                try {
                    lock (this.lockObj) {
                        // While uploading, a manual request is refused and the error flag is set,
                        // so the refusal shows in the status bits.
                        if (IsUploading()) {
                            LogForUpdateRecorder.OutputEventLog(0,
                                                                BesOutputLog.StringFormat(
                                                                    "<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CannotProcessManualUpload",
                                                                    this.ipaddress, this.macaddress, GetStatus()), false);

                            this.reqUpdateCPErr = true;
                            return;
                        }

                        LogForUpdateRecorder.OutputEventLog(0,
                                                            BesOutputLog.StringFormat(
                                                                "<RES>BESRemoteUpdateBase.DirectConnectWithVPU.StartManualUpload",
                                                                this.ipaddress, this.macaddress, GetStatus()), true);

                        // The flag makes SetWaiting redirect to PreManualUploading and turns a
                        // pending automatic upload into a manual one. Until SetAfterUploading
                        // clears it, it also blocks updates through CheckStateUpdate.
                        this.reqUploadCP = true;
                    }
                }
                catch (Exception ex) {
                    LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception",
                                                                                    this.ipaddress, this.macaddress, GetStatus()),
                                                                                    ex.Message), false);
                }
            }

            /// <summary>
            /// 実行機からのアップデート要求
            /// </summary>
            public void RequestUpdateUpload() {
                try {
                    lock (this.lockObj) {
                        // An update request is accepted only in Waiting. In other states it is
                        // logged at level 5 and dropped.
                        if (IsWaitMode()) {
                            // SetWaiting acts on this only when no manual or ACC-off request is
                            // pending. SetAfterUploading clears it.
                            this.reqUpdateUpload = true;
                        }
                        else {
                            LogForUpdateRecorder.OutputEventLog(5, "Ignore request update and upload, because this mode is not wait mode. IP address:" + this.ipaddress + " Mac address:" + this.macaddress + " State:" + GetStatus(),
                                                                   true);
                        }
                    }
                }
                catch (Exception ex) {
                    LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception",
                                                                                    this.ipaddress, this.macaddress, GetStatus()),
                                                                                    ex.Message), false);
                }
            }

            /// <summary>
            /// ネットワークタイムアウト
            /// </summary>
            public void SetVPUNetTimeOut() {
                // Only logs the timeout at level 0 with the current status. No flag or status
                // changes.
                LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringFormat(
                                                       "<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Timeout", this.ipaddress,
                                                       this.macaddress, GetStatus()), false);
            }

            /// <summary>
            /// カード情報変更
            /// </summary>
            /// <param name="contentsnum">コンテンツ数</param>
            public void UpdateCardInfo(int contentsnum) {
                try {
                    lock (this.lockObj) {
                        // contentsnum is logged whatever its value. A zero or negative count
                        // leaves lastUpload alone.
                        LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringFormat(
                                                               "<RES>BESRemoteUpdateBase.DirectConnectWithVPU.UpdateCardInfo", contentsnum,
                                                               this.ipaddress, this.macaddress, GetStatus()), true);

                        // New contents clear the last upload time, so the next interval check
                        // passes at once.
                        if (0 < contentsnum) {
                            // Example: an upload one minute ago with intervalUpload 120000. New
                            // contents let the next PreAutoUploading check pass without waiting
                            // out the remaining minute.
                            this.lastUpload = DateTime.MinValue;

                            LogForUpdateRecorder.OutputEventLog(0,
                                                                BesOutputLog.StringFormat(
                                                                    "<RES>BESRemoteUpdateBase.DirectConnectWithVPU.UpdateUploadTime",
                                                                    "<<Clear>>", this.ipaddress,
                                                                    this.macaddress, GetStatus()), true);
                        }
                    }
                }
                catch (Exception ex) {
                    LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception",
                                                                                    this.ipaddress, this.macaddress, GetStatus()),
                                                                                    ex.Message), false);
                }
            }

            /// <summary>
            /// 管理情報更新中
            /// </summary>
            /// <returns>true - 管理情報更新中/false - そうでない</returns>
            public bool IsUpdateVpuConfigAdmin() {
                try {
                    lock (this.lockObj) {
                        // True only while the admin config update runs. Every other status answers
                        // false.
                        if (EventStatus.UpStatus.VPUConfigUpdatinginADMIN == this.status) {
                            return true;
                        }

                        if (!CheckStateUpdate()) {
                            return false;
                        }

                        return false;
                    }
                }
                catch (Exception ex) {
                    LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception",
                                                                                    this.ipaddress, this.macaddress, GetStatus()),
                                                                                    ex.Message), false);
                    return false;
                }
            }

            /// <summary>
            /// アップロード中かどうか
            /// </summary>
            /// <returns>true - アップロード中である/false - そうでない</returns>
            public bool CheckUploadMode() {
                try {
                    lock (this.lockObj) {
                        if (!CheckStateUpload()) {
                            return false;
                        }

                        // A pending cancel moves the status to UploadCancel directly, bypassing
                        // SetStatus checks.
                        if (this.uploadcancel) {
                            this.status = UpStatus.UploadCancel;
                            return false;
                        }

                        // 手動アップロード中
                        if (UpStatus.ManualUploading == this.status) {
                            // Only the running states count. The Pre states answer false here,
                            // unlike CheckUploadMode_ForOffload, which accepts PreAutoUploading.
                            return true;
                        }

                        // 自動アップロード中
                        if (UpStatus.AutoUploading == this.status) {
                            return true;
                        }

                        return false;
                    }
                }
                catch (Exception ex) {
                    LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception",
                                                                                    this.ipaddress, this.macaddress, GetStatus()),
                                                                                    ex.Message), false);
                    return false;
                }
            }

            /// <summary>
            /// アップロード中かどうか
            /// </summary>
            /// <returns>true - アップロード中である/false - そうでない</returns>
            public bool CheckUploadMode_ForOffload() {
                try {
                    lock (this.lockObj) {
                        if (!CheckStateUpload()) {
                            return false;
                        }

                        // A pending cancel wins over the running state, as in CheckUploadMode.
                        if (this.uploadcancel) {
                            this.status = UpStatus.UploadCancel;
                            return false;
                        }

                        // 手動アップロード中
                        if (UpStatus.ManualUploading == this.status) {
                            return true;
                        }

                        // 自動アップロード中
                        if (UpStatus.AutoUploading == this.status) {
                            return true;
                        }

                        // 自動アップロード確認中
                        if (UpStatus.PreAutoUploading == this.status) {
                            // PreAutoUploading also counts here. PreManualUploading and
                            // PreAutoUploadingByAccOff still answer false.
                            return true;
                        }

                        return false;
                    }
                }
                catch (Exception ex) {
                    LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception",
                                                                                    this.ipaddress, this.macaddress, GetStatus()),
                                                                                    ex.Message), false);
                    return false;
                }
            }

            /// <summary>
            /// 待機モードかどうか
            /// </summary>
            /// <returns>true - 待機モードである/false - そうでない</returns>
            public bool IsWaitMode() {
                try {
                    lock (this.lockObj) {
                        // Exact match: PreWaiting does not count as waiting, so
                        // RequestUpdateUpload refuses it.
                        return (UpStatus.Waiting == this.status);
                    }
                }
                catch (Exception ex) {
                    LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception",
                                                                                    this.ipaddress, this.macaddress, GetStatus()),
                                                                                    ex.Message), false);
                    return false;
                }
            }

            /// <summary>
            /// 終了モードかどうか
            /// </summary>
            /// <returns>true - 終了モードの場合/false - そうでない場合</returns>
            public bool IsFinish() {
                try {
                    lock (this.lockObj) {
                        // Finishing is reached through ChangeDisconnect or SetStatus(Finishing).
                        return (UpStatus.Finishing == this.status);
                    }
                }
                catch (Exception ex) {
                    LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception",
                                                                                    this.ipaddress, this.macaddress, GetStatus()),
                                                                                    ex.Message), false);
                    return false;
                }
            }

            /// <summary>
            /// アップロードモードかどうか
            /// </summary>
            /// <returns>true - アップロードモードの場合/false - そうでない場合</returns>
            private bool IsUploading() {
                try {
                    lock (this.lockObj) {
                        // UploadCancel counts as uploading, so new manual or ACC-off requests are
                        // refused until it ends.
                        if (UpStatus.UploadCancel == this.status) {
                            return true;
                        }

                        if (UpStatus.AutoUploading == this.status) {
                            return true;
                        }

                        if (UpStatus.ManualUploading == this.status) {
                            return true;
                        }

                        // Pending states such as PreManualUploading do not count, so a second
                        // manual request is accepted while one is still pending.
                        return false;
                    }
                }
                catch (Exception ex) {
                    LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception",
                                                                                    this.ipaddress, this.macaddress, GetStatus()),
                                                                                    ex.Message), false);
                    return false;
                }
            }

            /// <summary>
            /// ステータスを移行する
            /// </summary>
            /// <param name="status">移行ステータス</param>
            /// <returns>true - 移行成功/false - 移行失敗</returns>
            public bool SetStatus(UpStatus status) {
                try {
                    lock (this.lockObj) {
                        bool success = false;

                        // PreAutoUploadingByAccOff and PreManualUploading have no case and fall to
                        // default, so SetStatus refuses them. Within this class only SetWaiting's
                        // direct writes set them.
                        switch (status) {
                            case UpStatus.Waiting:
                                success = SetWaiting();
                                break;

                            case UpStatus.PreWaiting:
                                success = SetPreWaiting();
                                break;

                            case UpStatus.Finishing:
                                success = SetFinishing();
                                break;

                            case UpStatus.PreUpdating:
                                success = SetPreUpdate();
                                break;

                            case UpStatus.FieldUpdating:
                                success = SetFieldUpdating();
                                break;

                            case UpStatus.VPUFirmwareUpdating:
                                success = SetVPUFirmwareUpdating();
                                break;

                            case UpStatus.VPUConfigUpdatinginIDLE:
                                success = SetVPUConfigUpdatinginIDLE();
                                break;

                            case UpStatus.VPUConfigUpdatinginADMIN:
                                success = SetVPUConfigUpdatinginADMIN();
                                break;

                            case UpStatus.UserListUpdating:
                                success = SetUserListUpdating();
                                break;

                            case UpStatus.LogListUploading:
                                success = SetLogListUploading();
                                break;

                            case UpStatus.PreAutoUploading:
                                success = SetPreAutoUploading();
                                break;

                            case UpStatus.AutoUploading:
                                success = SetAutoUploading();
                                break;

                            case UpStatus.ManualUploading:
                                success = SetManualUploading();
                                break;

                            case UpStatus.AfterUploading:
                                success = SetAfterUploading();
                                break;

                            case UpStatus.UploadCancel:
                                success = SetUploadCancel();
                                break;

                            case UpStatus.CameraFirmwareUpdating:
                                success = SetCameraFirmwareUpdating();
                                break;

                            default:
                                success = false;
                                break;
                        }

                        // The status is stored only when the transition check succeeds. Some
                        // checks, such as SetWaiting, change status themselves and return false,
                        // and that change stays.
                        if (success) {
                            var old = this.status;
                            this.status = status;

                            // Only a real change into Waiting is logged. Staying in Waiting is
                            // silent.
                            if (old != this.status &&
                                UpStatus.Waiting == this.status) {

                                LogForUpdateRecorder.OutputEventLog(0,
                                                                    BesOutputLog.StringFormat(
                                                                        "<RES>BESRemoteUpdateBase.DirectConnectWithVPU.WaitMode",
                                                                        this.ipaddress, this.macaddress,
                                                                        GetStatus()), true);
                            }
                        }

                        return success;
                    }
                }
                catch (Exception ex) {
                    LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception",
                                                                                    this.ipaddress, this.macaddress, GetStatus()),
                                                                                    ex.Message), false);
                    return false;
                }
            }

            #region private

            /// <summary>
            /// アップデート間隔をチェックする
            /// </summary>
            /// <returns>true - アップデート可能/false - アップデート不可</returns>
            bool CheckUpdateInterval() {
                // Local wall-clock time is used. A clock moved backwards shrinks the difference
                // and delays the next update until the clock passes lastUpdate plus the interval.
                var current = DateTime.Now;

                // TimeSpan from milliseconds. 120000 gives 2 min. lastUpdate starts at MinValue,
                // so the first check always passes.
                var interval = new TimeSpan(0, 0, 0, 0, intervalUpdate);

                if (interval <= (current - this.lastUpdate))
                {
                    return true;
                }

                return false;
            }

            /// <summary>
            /// アップロード間隔をチェックする
            /// </summary>
            /// <returns>true - アップロード可能/false - アップロード不可</returns>
            bool CheckUploadInterval() {
                // Measured from lastUpload, which UploadComplete sets and UpdateCardInfo resets to
                // MinValue.
                var current = DateTime.Now;

                // Example: intervalUpload 120000 gives a 2 min span. An upload 90 s ago fails the
                // check, and one 150 s ago passes.
                var interval = new TimeSpan(0, 0, 0, 0, intervalUpload);

                if (interval <= (current - this.lastUpload)) {
                    return true;
                }

                return false;
            }

            /// <summary>
            /// アップロード間隔をチェックする
            /// </summary>
            /// <returns>true - アップロード可能/false - アップロード不可</returns>
            bool CheckUpLogInterval() {
                var current = DateTime.Now;

                // The default 24*60*60*1000 ms is one day between event-log uploads.
                var interval = new TimeSpan(0, 0, 0, 0, intervalUpLog);

                // The comparison includes equality, so the upload is allowed exactly one interval
                // after lastUpLog.
                if (interval <= (current - this.lastUpLog)) {
                    return true;
                }

                return false;
            }

            /// <summary>
            /// アップデート状態チェック
            /// </summary>
            /// <returns>true - 可能/false</returns>
            bool CheckStateUpdate() {
                // Updates are blocked while finishing, with the lid open, with ACC off, with a
                // manual or ACC-off upload pending, or when update connections are disabled.
                if (UpStatus.Finishing == this.status) {
                    return false;
                }

                if (this.lidopen) {
                    return false;
                }

                if (this.accoff) {
                    return false;
                }

                if (this.reqUploadCP) {
                    return false;
                }

                if (this.reqUpdateAccOff) {
                    return false;
                }

                // アップロードアップデートの実施の可／不可チェック
                if (!canUpdateConnection) {
                    return false;
                }

                // This method takes no lock. Every caller in this class already holds lockObj,
                // either directly or through SetStatus.
                return true;
            }


            /// <summary>
            /// アップロード状態チェック
            /// </summary>
            /// <returns>true - 可能/false</returns>
            bool CheckStateUpload() {
                // Like the update check, this runs under the caller's lockObj and takes no lock of
                // its own.
                if (UpStatus.Finishing == this.status) {
                    return false;
                }

                // Unlike the update check, ACC off and pending requests do not block uploads here.
                // A pending manual or ACC-off request even keeps uploads allowed when upload
                // connections are disabled.
                if (this.lidopen) {
                    return false;
                }

                // With upload connections disabled and no manual or ACC-off request, the status
                // moves to AfterUploading. That clears all request and cancel flags, which is a
                // side effect of a check.
                if (!canUploadConnection && !this.reqUploadCP && !this.reqUpdateAccOff) {
                    // This nested SetStatus re-enters lockObj on the same thread, which Monitor
                    // allows.
                    SetStatus(UpStatus.AfterUploading);
                    return false;
                }

                return true;
            }

            /// <summary>
            /// ステータスを待機モードへ
            /// </summary>
            /// <returns>true - 成功/false - それ以外</returns>
            bool SetWaiting() {
                if (UpStatus.Finishing == this.status) {
                    return false;
                }

                // With the lid open, Waiting is accepted and pending requests are left for later.
                if (this.lidopen) {
                    return true;
                }

                // Pending requests take priority in this order: manual, ACC off, update. Status is
                // redirected and false is returned, so SetStatus keeps the redirected state.
                if (this.reqUploadCP) {
                    this.status = UpStatus.PreManualUploading;
                    return false;
                }

                if (this.reqUpdateAccOff) {
                    this.status = UpStatus.PreAutoUploadingByAccOff;
                    return false;
                }

                if (this.reqUpdateUpload) {
                    this.status = UpStatus.PreUpdating;
                    return false;
                }

                // With no lid open and no pending request, the move to Waiting is accepted as
                // asked.
                return true;
            }

            /// <summary>
            /// ステータスを待機モードへ(確認中)
            /// </summary>
            /// <returns>true - 成功/false - それ以外</returns>
            bool SetPreWaiting() {
                if (UpStatus.Finishing == this.status) {
                    return false;
                }

                return true;
            }

            /// <summary>
            /// ステータスを切断へ
            /// </summary>
            /// <returns>true - 成功/false - それ以外</returns>
            bool SetFinishing() {
                // Finishing is accepted from any status, including Finishing itself.
                return true;
            }

            /// <summary>
            /// ステータスをアップデートへ
            /// </summary>
            /// <returns>true - 成功/false - それ以外</returns>
            bool SetPreUpdate() {
                // Entering PreUpdating needs no particular current status, only passing the update
                // checks.
                if (!CheckStateUpdate()) {
                    return false;
                }

                return true;
            }

            /// <summary>
            /// ステータスをフィールドアップデートへ
            /// </summary>
            /// <returns>true - 成功/false - それ以外</returns>
            bool SetFieldUpdating() {
                // The update substates are entered only from PreUpdating. The firmware, config and
                // camera guards below use the same two checks.
                if (UpStatus.PreUpdating != this.status) {
                    return false;
                }

                if (!CheckStateUpdate()) {
                    return false;
                }
                return true;
            }

            /// <summary>
            /// ステータスをファームアップデートへ
            /// </summary>
            /// <returns>true - 成功/false - それ以外</returns>
            bool SetVPUFirmwareUpdating() {
                if (UpStatus.PreUpdating != this.status) {
                    return false;
                }

                if (!CheckStateUpdate()) {
                    return false;
                }
                return true;
            }

            /// <summary>
            /// ステータスをコンフィグアップデートへ(idle)
            /// </summary>
            /// <returns>true - 成功/false - それ以外</returns>
            bool SetVPUConfigUpdatinginIDLE() {
                if (UpStatus.PreUpdating != this.status) {
                    return false;
                }

                if (!CheckStateUpdate()) {
                    return false;
                }
                return true;
            }

            /// <summary>
            /// ステータスをコンフィグアップデートへ(admin)
            /// </summary>
            /// <returns>true - 成功/false - それ以外</returns>
            bool SetVPUConfigUpdatinginADMIN() {
                if (UpStatus.PreUpdating != this.status) {
                    return false;
                }

                if (!CheckStateUpdate()) {
                    return false;
                }

                // Entering the admin config update clears any earlier update cancel.
                this.updatecancel = false;
                return true;
            }

            /// <summary>
            /// ステータスをユーザ情報アップデートへ
            /// </summary>
            /// <returns>true - 成功/false - それ以外</returns>
            bool SetUserListUpdating() {
                // User list and log list updates may start from any status except Finishing, if
                // the update checks pass.
                if (UpStatus.Finishing == this.status) {
                    return false;
                }

                if (!CheckStateUpdate()) {
                    return false;
                }
                return true;
            }

            /// <summary>
            /// ステータスをログアップロードへ
            /// </summary>
            /// <returns>true - 成功/false - それ以外</returns>
            bool SetLogListUploading() {
                if (UpStatus.Finishing == this.status) {
                    return false;
                }

                if (!CheckStateUpdate()) {
                    return false;
                }
                return true;
            }

            /// <summary>
            /// ステータスをアップロードへ
            /// </summary>
            /// <returns>true - 成功/false - それ以外</returns>
            bool SetPreAutoUploading() {
                // A pending automatic upload cannot replace a pending ACC-off or manual one, and
                // it is not entered from PreWaiting or Finishing. No upload state check is made
                // here.
                if (UpStatus.Finishing == this.status) {
                    return false;
                }

                if (UpStatus.PreAutoUploadingByAccOff == this.status) {
                    return false;
                }

                if (UpStatus.PreManualUploading == this.status) {
                    return false;
                }

                if (UpStatus.PreWaiting == this.status) {
                    return false;
                }
                return true;
            }

            /// <summary>
            /// ステータスを自動アップロードへ
            /// </summary>
            /// <returns>true - 成功/false - それ以外</returns>
            bool SetAutoUploading() {
                if (UpStatus.Finishing == this.status) {
                    return false;
                }

                // If CheckStateUpload has redirected the status to AfterUploading, false is
                // returned. SetStatus then keeps that redirect instead of writing AutoUploading.
                if (!CheckStateUpload()) {
                    return false;
                }

                return true;
            }

            /// <summary>
            /// ステータスを手動アップロードへ
            /// </summary>
            /// <returns>true - 成功/false - それ以外</returns>
            bool SetManualUploading() {
                if (UpStatus.Finishing == this.status) {
                    return false;
                }

                if (!CheckStateUpload()) {
                    return false;
                }

                // A pending update cancel blocks the move to a manual upload.
                if (this.updatecancel) {
                    return false;
                }
                return true;
            }

            /// <summary>
            /// ステータスをアフターアップロードへ
            /// </summary>
            /// <returns>true - 成功/false - それ以外</returns>
            bool SetAfterUploading() {
                // The flags are cleared even when the transition is refused because the recorder
                // is finishing.
                this.uploadcancel = false;
                this.reqUpdateAccOff = false;
                this.reqUpdateUpload = false;
                this.reqUploadCP = false;
                this.reqUpdateCPErr = false;

                if (UpStatus.Finishing == this.status) {
                    return false;
                }

                return true;
            }

            /// <summary>
            /// ステータスをアップロードキャンセルへ
            /// </summary>
            /// <returns>true - 成功/false - それ以外</returns>
            bool SetUploadCancel() {
                // UploadCancel is accepted from any status other than Finishing.
                if (UpStatus.Finishing == this.status) {
                    return false;
                }

                return true;
            }

            /// <summary>
            /// Same PreUpdating-only rule as the other firmware updates.
            /// </summary>
            bool SetCameraFirmwareUpdating() {
                if (UpStatus.PreUpdating != this.status) {
                    return false;
                }

                if (!CheckStateUpdate()) {
                    return false;
                }
                return true;
            }
            #endregion
            #endregion
        }

        #region 内部クラスビルドイン

        /// <summary>
        /// 登録対象クラス
        /// </summary>
        protected class RegistTarget {
	        
			/// <summary>
			/// Each helper here wraps one DBHardwareManager call. Every overload that takes
			/// HardwareInfo? returns without touching the database when it has no value. This one
			/// carries the log-collection flag and period time and passes force unchanged.
			/// </summary>
			public static void RegisterHardwareInfo(MachineType type, HardwareInfo? info, bool? logCollection, int? addflag, int? delflag, int periodtime, bool force) {
			if (!info.HasValue)
			{
                return;
            }
			
		    // ProcessFlag and AddProcessFlag both get addflag. A null info does nothing.
		    new DBHardwareManager(type, SoftwareID.Nothing, info.Value, null){LogCollection=logCollection, ProcessFlag=addflag, AddProcessFlag=addflag, DeleteProcessFlag=delflag,PeriodTime=periodtime}.RegistHardwareInfo(null, force);
            }
			
			/// <summary>
			/// Variant with a flag validity time instead of a period. force is always false.
			/// </summary>
			public static void RegisterHardwareInfo(MachineType type, HardwareInfo? info, int? addflag, int? delflag , int flagValidTime) {
			if (!info.HasValue)
			{
                return;
            }
			
		    new DBHardwareManager(type, SoftwareID.Nothing, info.Value, null){ProcessFlag=addflag, AddProcessFlag=addflag, DeleteProcessFlag=delflag, ProcessFlagValidTime=flagValidTime}.RegistHardwareInfo(null, false);
			}

			/// <summary>
			/// Same as the previous overload, plus statusInfo handed to the DBHardwareManager
			/// constructor.
			/// </summary>
			public static void RegisterHardwareInfo(MachineType type, HardwareInfo? info, int? addflag, int? delflag, int flagValidTime, HardwareStatusInfo? statusInfo) {
                if (!info.HasValue) {
                    return;
                }

                new DBHardwareManager(type, SoftwareID.Nothing, info.Value, null, statusInfo) { ProcessFlag = addflag, AddProcessFlag = addflag, DeleteProcessFlag = delflag, ProcessFlagValidTime = flagValidTime }.RegistHardwareInfo(null, false);
            }

		/// <summary>
        /// ステータスとプロセスフラグを更新
        /// </summary>
        public static void RegisterHardwareStatusAndProcessFlag(MachineType type,HardwareInfo? info, HardwareStatus status, int? addflag, int? delflag , int flagValidTime, bool isUpdateLstUpload, bool updateSameSerial = false) {
            if (!info.HasValue) {
                return;
            }
            // status goes into the constructor's fourth argument here, where the overloads above
            // pass null.
            var dbm = new DBHardwareManager(type, SoftwareID.Nothing, info.Value, status, null);
            dbm.ProcessFlag = addflag;
            dbm.AddProcessFlag = addflag;
            dbm.DeleteProcessFlag = delflag;
            dbm.ProcessFlagValidTime = flagValidTime;
            DateTime? lastUpload;
            // The last upload time is sent only when requested. Otherwise null is passed.
            if (!isUpdateLstUpload){
                DateTime? time = null;
                lastUpload = time;
            } else {
                lastUpload = info.Value.lastUploadDateTime;
            }
            // The two false arguments are fixed. updateSameSerial is passed through and defaults
            // to false.
            dbm.RegistHardwareInfo(lastUpload, false, false, updateSameSerial);
        }

        
		/// <summary>
		/// Registers a status with no process flags.
		/// </summary>
		public static void RegisterHardwareInfo(MachineType type, HardwareInfo? info, HardwareStatus status ) {
			if (!info.HasValue){
                return;
            }
            // A null status means nothing is registered.
            if (status == null) {
                return;
            }

			var dbm = new DBHardwareManager(type, SoftwareID.Nothing, info.Value, status, null);
			dbm.RegistHardwareInfo(null, false);
		}

		//20170721 #10421
		/// <summary>
		/// アップロードに成功した機器のプロセスフラグ/処理時刻を自動削除日数経過後として処理時刻に登録。
    	/// </summary>
		public static void UpdateProcessFlagAutoDelete(MachineType type, HardwareInfo? info, int? addflag, int? delflag) {
			if (!info.HasValue) {
                return;
            }
            // This only updates the existing hardware record, with flags marked for automatic
            // deletion.
            new DBHardwareManager(type, SoftwareID.Nothing, info.Value, null) { AutoDeleteByProcessFlag = true, AddProcessFlag = addflag, DeleteProcessFlag = delflag}.UpdateOnlyHardwareInfo(null,false);
        }

        /// <summary>
        /// Adds and removes process flags in one UpdateProcessFlag call on the record built from
        /// info.
        /// </summary>
        public static void UpdateProcessFlag(MachineType type, HardwareInfo? info, int? addflag, int? delflag) {
            if (!info.HasValue) {
                return;
            }
            new DBHardwareManager(type, SoftwareID.Nothing, info.Value, null) { AddProcessFlag = addflag, DeleteProcessFlag = delflag }.UpdateProcessFlag(false);
        }

        public static void UpdateProcessFlag(MachineType type, string ipAddress, int? beforeProcessflag, int? processflag)
        {
            // A null or empty address does nothing.
            if (string.IsNullOrEmpty(ipAddress))
            {
                return;
            }

            IMachineManager db = null;
            try
            {
                db = CreateBaseInstance.CreateMachineSetting(true);
                MachineChangeInfo machineInfo = new MachineChangeInfo();
                // The row is selected by machine type and IP address, not by hardware info.
                machineInfo.reqInfo.type = type;
                machineInfo.optInfo.ipAddress = ipAddress;
                // The new flag is added and the previous one removed in the same update. Errors
                // are swallowed, and the database handle is always disposed.
                machineInfo.optInfo.addProcessFlag = processflag;
                machineInfo.optInfo.delProcessFlag = beforeProcessflag;
                DBErrorInfo errInfo;
                db.UpdateMachineListProcessFlag(machineInfo, out errInfo);

            }
            catch{
            }finally{
                if (db != null){
                    db.Dispose();
                    db = null;
                }
            }
        }
		
		/// <summary>
		/// BESに送信するHardwareInfo情報登録
		/// </summary>
		/// <param name="info">HardwareInfo情報</param>
		public static void RegisterHardwareInfo(MachineType type, HardwareInfo? info, bool force) {
			// Plain registration without flags. force is passed through.
			if (!info.HasValue){
                return;
            }

			var dbm = new DBHardwareManager(type, SoftwareID.Nothing, info.Value, null);
			dbm.RegistHardwareInfo(null, force);
		}

		/// <summary>
		/// BESに送信するHardwareInfo登録削除
		/// </summary>
		/// <param name="info">HardwareInfo情報</param>
		public static void UnRegisterHardwareInfo(MachineType type, HardwareInfo? info)  {
			// Removes the registration through UnRegistHardwareInfo.
			if (!info.HasValue){
                return;
            }

			var dbm = new DBHardwareManager(type, SoftwareID.Nothing, info.Value, null);
			dbm.UnRegistHardwareInfo();
		}
         
    }

        /// <summary>
        /// IPスキャンonRecieve文字列解析サポートクラス
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-constants")]
        protected abstract class CheckConnectToRecorder : IDisposable {

            /// <summary>
            /// 内部情報
            /// </summary>
            protected struct NetworkInformaition {
                /// <summary>
                /// Host-order 32-bit address built from the four octets, most significant first.
                /// </summary>
                public int ipaddress;
                /// <summary>
                /// Mask packed the same way. A 24-bit mask becomes 0xFFFFFF00, which as an int is
                /// -256.
                /// </summary>
                public int netmask;
            }

            /// <summary>
            /// TickCount of the last rebuild. -1 means never rebuilt, which GetNetworkInformation
            /// treats as due.
            /// </summary>
            protected int updateNetworkInfo = -1;
            /// <summary>
            /// Rebuild period for the interface table. Null means no periodic rebuild, and
            /// initialize then subscribes to address-change events instead.
            /// </summary>
            protected TimeSpan? interval;
            // BESScanUDP送信リトライ回数
            protected int sendNum = 1;
            // BESScanUDP送信リトライ待機時間(msec)
            protected int sendWait = 3000;
            // BESScan物理インターフェース情報
            protected System.Collections.Hashtable netInformation;
            // UDP受信ポート番号
            protected int port = 43211;
            // BESScan応答待ちのポーリング間隔(msec)
            protected const int waitInterval = 200;
            /// <summary>
            /// Pause after an exception in one send attempt, before the next retry.
            /// </summary>
            protected int sendErrorWait = 3000;
            /// <summary>
            /// Created lazily by checkConnect and closed by Dispose.
            /// </summary>
            protected UdpClient udp;

            /// <summary>
            /// The constructor sets nothing. Fields keep their declared defaults until initialize
            /// or checkConnect runs.
            /// </summary>
            public CheckConnectToRecorder() {

            }

            /// <summary>
            /// HandleLimit is a static of the outer class and is shared with the handle-count wait
            /// in RecorderCtrl.Start.
            /// </summary>
            protected void initialize() {
                // -1 means the handle limit has not been read yet. It is loaded once and shared by
                // every instance through the static field.
                if (-1 == HandleLimit) {
                    HandleLimit = BesUtil.GetConnectMaxHandle();
                }

                // The network-change handler is attached only when no refresh interval is set,
                // because interval-based refresh covers the other case.
                if (!this.interval.HasValue) {
                    //Add event handler for networkaddresschanged.

                    NetworkChange.NetworkAddressChanged += new NetworkAddressChangedEventHandler(ChangedNetworkAddressHandler);
                }
            }


            //This is a NetworkAddressChanged event handler.
            protected void ChangedNetworkAddressHandler(object sender, System.EventArgs e) {
                LogForUpdateRecorder.OutputEventLog(0, "Changed network setting.", true);
                // An address change forces a rebuild of the interface table regardless of the
                // interval.
                GetNetworkInformation(true);
            }

            /// <summary>
            /// Closing the UdpClient releases the bound receive port. Clearing the field makes a
            /// later checkConnect bind a new socket.
            /// </summary>
            public void Dispose() {
                try {
                    if (this.udp != null) {
                        this.udp.Close();
                    }
                }
                catch {
                }
                finally {
                    this.udp = null;
                }
            }

            /// <summary>
            /// Probing is on only with at least one send and a wait of zero or more. With sendWait
            /// below 200 a request is still sent, but no reply is polled for.
            /// </summary>
            protected bool IsCheckConnect() {
                if (0 >= this.sendNum) {
                    return false;
                }

                if (0 > this.sendWait) {
                    return false;
                }
                return true;
            }

            /// <summary>
            /// Decides whether the interface table is due for a rebuild and, if so, rebuilds it
            /// under its own lock. force skips the timing rules.
            /// </summary>
            protected bool GetNetworkInformation(bool force) {
                string oldver = string.Empty;
                string newver = string.Empty;

                try {
                    bool useNet = false;

                    if (force) {
                        useNet = true;
                    }
                    else if (this.netInformation == null) {
                        this.netInformation = new Hashtable();
                        useNet = true;
                    }
                    else if (!this.interval.HasValue) {
                        // Without an interval, the table is rebuilt only on first use or when the
                        // change handler forces it.
                        useNet = false;
                    }
                    else if (0 > this.updateNetworkInfo) {
                        // A negative stamp, such as the initial -1, makes the table due.
                        useNet = true;
                    }
                    else {
                        // The tick count is masked to a non-negative value before the elapsed time
                        // is computed. A negative difference, such as after a wrap, forces a
                        // refresh rather than waiting.
                        int diff = (Environment.TickCount & (int)Int32.MaxValue) - this.updateNetworkInfo;

                        if (0 <= diff) {
                            // Example: interval 5 min, masked tick 1000000 and stamp 600000 give
                            // diff 400000 ms, about 6.7 min, so the table is rebuilt.
                            if (new TimeSpan(0, 0, 0, 0, diff) >= this.interval.Value) {
                                useNet = true;
                            }
                        }
                        else {
                            useNet = true;
                        }
                    }

                    if (!useNet) {
                        // Not due: the existing table is kept and true is returned.
                        return true;
                    }

                    if (this.netInformation == null) {
                        this.netInformation = new Hashtable();
                    }

                    // Locking the Hashtable keeps a rebuild and any other user that also locks it
                    // from seeing each other's half-finished work.
                    lock (this.netInformation) {
                        // The old key list is collected only for the change log in finally.
                        foreach (string ver in this.netInformation.Keys) {
                            oldver += ver + " ";
                        }

                        this.netInformation.Clear();

                        foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces()) {
                            // Interfaces that are not up, loopback interfaces and those without IP
                            // properties are skipped.
                            if (OperationalStatus.Up != ni.OperationalStatus) {
                                continue;
                            }

                            if (NetworkInterfaceType.Loopback == ni.NetworkInterfaceType) {
                                continue;
                            }

                            IPInterfaceProperties prop = ni.GetIPProperties();

                            if (prop == null) {
                                continue;
                            }

                            foreach (UnicastIPAddressInformation addr in prop.UnicastAddresses) {
                                // An address whose IPv4Mask is null is skipped. One that
                                // SplitIPAddress cannot split into four octets is skipped below.
                                if (addr.IPv4Mask == null) {
                                    continue;
                                }

                                string ipaddress = addr.Address.ToString();
                                string netmask = addr.IPv4Mask.ToString();

                                byte ipuc1, ipuc2, ipuc3, ipuc4;
                                byte nmuc1, nmuc2, nmuc3, nmuc4;

                                // Keys are the address strings, so an address reported by two
                                // interfaces is stored only once, for the first interface seen.
                                if (this.netInformation.Contains(ipaddress)) {
                                    continue;
                                }

                                // ipaddress is passed by ref, so the key added below is the text
                                // as it stands after this call.
                                if (!BesErrorUtl.IsSuccess(BesUtil.SplitIPAddress(ref ipaddress, out ipuc1, out ipuc2, out ipuc3, out ipuc4))) {
                                    continue;
                                }

                                if (!BesErrorUtl.IsSuccess(BesUtil.SplitIPAddress(ref netmask, out nmuc1, out nmuc2, out nmuc3, out nmuc4))) {
                                    continue;
                                }

                                // An address a.b.c.d packs as (a<<24)|(b<<16)|(c<<8)|d. Any first
                                // octet of 128 or more makes the int negative.
                                int ipui44 = (ipuc1 << 24) | (ipuc2 << 16) | (ipuc3 << 8) | ipuc4;
                                int nmui44 = (nmuc1 << 24) | (nmuc2 << 16) | (nmuc3 << 8) | nmuc4;

                                NetworkInformaition netinfo = new NetworkInformaition();

                                netinfo.ipaddress = ipui44;
                                netinfo.netmask = nmui44;

                                this.netInformation.Add(ipaddress, netinfo);
                            }
                        }
                        foreach (string ver in this.netInformation.Keys) {
                            newver += ver + " ";
                        }

                        this.updateNetworkInfo = Environment.TickCount;
                    }

                    return true;
                }
                catch {
                    // On any failure the table is emptied rather than left half-filled, and false
                    // is returned.
                    if (this.netInformation != null) {
                        this.netInformation.Clear();
                    }

                    return false;
                }
                finally {
                    // A log line is written only when the set of local addresses differs from the
                    // previous scan.
                    if (oldver != newver) {
                        LogForUpdateRecorder.OutputEventLog(0, "Update lan card information. / " + newver, true);
                    }
                }
            }

            protected bool checkConnect(string ipaddress, string systemname, out VpuType vpuVersion, int connectport) {
                bool ret = false;

                vpuVersion = VpuType.Unknown;

                // When probing is disabled (sendNum <= 0 or sendWait < 0), every address is
                // reported as reachable without sending anything.
                if (!IsCheckConnect()) {
                    return true;
                }

                // Refreshes the interface table when its interval has passed. The result is not
                // used here.
                GetNetworkInformation(false);

                if (this.udp == null) {
                    // The socket is bound once to the fixed receive port with ReuseAddress set,
                    // and then reused for every probe until Dispose closes it.
                    this.udp = new UdpClient();

                    // ReuseAddress lets other sockets bind the same receive port at the same time.
                    this.udp.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                    this.udp.Client.Bind(new IPEndPoint(IPAddress.Any, this.port));
                }
                else {
                    // One stale datagram left in the socket is drained before sending. Otherwise
                    // an old reply could be read as the answer to this probe. Errors during the
                    // drain are ignored.
                    try {
                        if (0 != this.udp.Available) {
                            IPEndPoint ep = null;

                            // Only one queued datagram is discarded. Any others are filtered by
                            // the reply test below.
                            this.udp.Receive(ref ep);
                        }
                    }
                    catch {
                    }
                }

                // replied ends the retries after the first accepted reply, so at most sendNum
                // requests go out.
                bool replied = false;
                // BESScanUDP送信リトライ処理
                for (int i = 0; i < this.sendNum; i++) {
                    if (replied) {
                        break;
                    }
                    try {
                        // PIScanへPING送信用データを作成
                        string username_id = systemname;

                        // hashデータ生成
                        string strHash = username_id + "@0.0.0.0@<PISCAN_SHARED_KEY>";
                        //システム仕様 5.5.2 BWCから送信するBESSCANの仕様2
                        //UDPパケット送信処理のUploadClientEDの制御確認参考
                        byte[] utf8 = Encoding.Convert(Encoding.Unicode, Encoding.GetEncoding("shift_jis"), Encoding.Unicode.GetBytes(strHash));
                        // The UDP probe is built here. The hash input is the system name, a fixed
                        // address part and a fixed key string. It is converted to Shift_JIS before
                        // MD5, so changing the encoding changes the hash and recorders will no
                        // longer answer.
                        ICVMD5 md5 = new ICVMD5();
                        byte[] makedHash = md5.ComputeHash(utf8);
                        string passHash = String.Empty;
                        // Each hash byte becomes two lowercase hex digits, high nibble first. 0x3A
                        // gives "3a" and 0x05 gives "05", so a 16-byte MD5 always yields 32
                        // characters.
                        for (int j = 0; j < makedHash.Length; j++) {
                            passHash += Convert.ToString(makedHash[j] >> 4, 16);
                            passHash += Convert.ToString(makedHash[j] & 0x0F, 16);
                        }
                        // 送信データ作成
                        //システム仕様 5.5.2 BWCから送信するBESSCANの仕様2
                        //UDPパケット送信処理のUploadClientEDの制御確認参考
                        byte[] sjis_pISpingdata1 = System.Text.Encoding.Convert(Encoding.Unicode, Encoding.GetEncoding("shift_jis"), Encoding.Unicode.GetBytes("PIScan " + getVersionString() + " "));
                        // The hex digest is ASCII, so Shift_JIS encodes it byte for byte.
                        byte[] sjis_userdata = System.Text.Encoding.GetEncoding("shift_jis").GetBytes(passHash);
                        byte[] sjis_pISpingdata2 = System.Text.Encoding.Convert(Encoding.Unicode, Encoding.GetEncoding("shift_jis"), Encoding.Unicode.GetBytes(" PING"));
                        // The packet layout is "PIScan <version> " + hash + " PING", then space,
                        // CR, LF and NUL. The extra 4 bytes reserved here hold those trailing
                        // bytes, written at offsets total-4 to total-1.
                        utf8 = new byte[sjis_pISpingdata1.Length + sjis_userdata.Length + sjis_pISpingdata2.Length + 4];
                        sjis_pISpingdata1.CopyTo(utf8, 0);
                        sjis_userdata.CopyTo(utf8, sjis_pISpingdata1.Length);
                        sjis_pISpingdata2.CopyTo(utf8, sjis_pISpingdata1.Length + sjis_userdata.Length);
                        utf8[sjis_pISpingdata1.Length + sjis_userdata.Length + sjis_pISpingdata2.Length + 4 - 4] = (Byte)' ';
                        utf8[sjis_pISpingdata1.Length + sjis_userdata.Length + sjis_pISpingdata2.Length + 4 - 3] = (Byte)0x0D;
                        utf8[sjis_pISpingdata1.Length + sjis_userdata.Length + sjis_pISpingdata2.Length + 4 - 2] = (Byte)0x0A;
                        utf8[sjis_pISpingdata1.Length + sjis_userdata.Length + sjis_pISpingdata2.Length + 4 - 1] = (Byte)'\0';

                        // 送信
                        int send_size = this.udp.Send(utf8, utf8.Length, ipaddress, connectport);

                        // A zero-byte send skips the wait and goes to the next retry without the
                        // error pause.
                        if (0 >= send_size) {
                            continue;
                        }

                        Byte[] buff = null;
                        IPEndPoint sendEp = null;
                        // This waits for a reply in steps of waitInterval. With the defaults 3000
                        // / 200 that is 15 polls of 200 ms, about 3 s per send attempt.
                        for (int i2 = 0; i2 < this.sendWait / waitInterval; i2++) {

                            // Datagrams from any sender are read. The sender is not compared with
                            // ipaddress, so only the token test filters replies.
                            if (0 != udp.Available) {
                                buff = udp.Receive(ref sendEp);

                                if (0 != buff.Length) {
                                    // A reply counts only if its second space-separated token
                                    // starts with "ip=" (compared case-insensitively). The first
                                    // token goes to checkRcvData. Other datagrams are skipped and
                                    // the wait continues.
                                    string[] tokens = Encoding.GetEncoding("shift_jis").GetString(buff).Split(' ');

                                    if (2 <= tokens.Length) {
                                        // The compare covers only the first three characters and
                                        // ignores case, so a token starting with IP= also matches.
                                        if (0 == String.Compare("ip=", 0, tokens[1], 0, "ip=".Length, true)) {
                                            // replied is set even if checkRcvData leaves ret
                                            // false, so a reply it rejects still ends the retries.
                                            checkRcvData(tokens[0], ipaddress, ref ret, ref vpuVersion);
                                            replied = true;
                                            break;
                                        }
                                    }
                                }
                            }

                            // The sleep also follows a datagram that failed the test, so each poll
                            // reads at most one datagram.
                            System.Threading.Thread.Sleep(waitInterval);
                        }
                    }
                    catch (Exception) {
                        // Any failure while building, sending or receiving waits sendErrorWait ms
                        // and moves on to the next retry. It is not rethrown.
                        System.Threading.Thread.Sleep(this.sendErrorWait);
                    }
                }

                // ret is set only through checkRcvData. If no valid reply arrives within all
                // retries, a "no reply" line is logged for this address.
                if (!ret) {
                    LogForUpdateRecorder.OutputEventLog(0, "Not reply of PIScan. / " + ipaddress, true);
                }

                return ret;
            }

            /// <summary>
            /// Supplies the version text placed after "PIScan " in the request.
            /// </summary>
            protected abstract string getVersionString();

            /// <summary>
            /// Receives the first reply token and the probed address, with ret and vpuVersion
            /// passed by ref for it to set.
            /// </summary>
            protected abstract void checkRcvData(string param, string ipaddress, ref bool ret, ref VpuType vpuVersion);
        }

        /// <summary>
        /// 録画機制御クラス
        /// </summary>
        protected abstract class RecorderCtrl : IDisposable {

            /// <summary>
            /// 処理呼び出し元フラグ
            /// </summary>
            public enum CallType {
                /// <summary>なし</summary>
                non = 0,
                /// <summary>定期ポーリング</summary>
                Polling,
                /// <summary>BEScan</summary>
                BEScan,
                /// <summary>アップロード復帰</summary>
                Resume,
                /// <summary>外部実行</summary>
                ExecuteFunciton,
            }


            /// <summary>
            /// Tally of BEScan recorders turned away at the handle limit outside polling,
            /// summarised every 300 s.
            /// </summary>
            protected struct IgnoreInfo {
                public bool isIgnore;
                /// <summary>
                /// Counts every refusal, including repeats from one address.
                /// </summary>
                public int ignoreCount;
                public DateTime ignoreStartTime;
                /// <summary>
                /// Distinct refused addresses. The list is created on first use.
                /// </summary>
                public List<System.Net.IPAddress> ignoreIPAddress;
            }
            /// <summary>
            /// A struct field, so Start updates it in place through this.ignore. Changes made to a
            /// local copy would not persist.
            /// </summary>
            protected IgnoreInfo ignore;

            /// <summary>
            /// 録画機コネクタ
            /// </summary>
            protected CheckConnectToRecorder chkVPU;

            /// <summary>アップロードアップデートクラス管理テーブル</summary>
            protected static Dictionary<string, IUploadUpdateProcess> recorderInfoTable = new Dictionary<string, IUploadUpdateProcess>();

            /// <summary>ロックオブジェクト</summary>
            private static readonly object lockObject = new object();

            /// <summary>接続ポート番号</summary>
            private int _connectPort;

            /// <summary>
            /// 録画機への接続確認
            /// </summary>
            /// <param name="ipaddress">IPアドレス</param>
            /// <param name="systemname">システム名</param>
            /// <param name="connectPort">接続ポート</param>
            /// <returns>true - 接続できた/false - 接続できない</returns>
            protected abstract bool checkConnectVPU(string ipaddress, string systemname, int connectPort);

            /// <summary>
            /// アップロードアップデート実行
            /// </summary>
            /// <param name="ipaddress">IPアドレス</param>
            /// <param name="CallFlg">処理呼び出し元</param>
            /// <param name="execFuncInfo">実行機能情報</param>
            protected abstract void uploadUpdateExecute(string ipaddress, CallType CallFlg, ExecuteFunctionInfo execFuncInfo);

            /// <summary>
            /// 機器情報更新
            /// </summary>
            /// <param name="ip">IPアドレス</param>
            protected abstract void hardwareInfoUpdate(string ip);


            /// <summary>
            /// recorderInfoTableCountを取得
            /// </summary>
            /// <param name="activeCount">アクティブ数</param>
            /// <param name="uploadingCount">アップロード中数</param>
            /// <returns>すべて数</returns>
            public static int GetRecorderInfoTableCount(ref int activeCount, ref int uploadingCount) {
                // The ref counters are added to, not reset. Callers must pass them in as zero to
                // get counts for this call only.
                int count = 0;
                // Uses the same table lock as Start, StopMain and IsActive, so all counts reflect
                // one moment.
                lock (recorderInfoTable) {
                    foreach (IUploadUpdateProcess process in recorderInfoTable.Values) {
                        ++count;
                        if (process.IsActive) {
                            activeCount++;
                        }
                        if (process.IsUploading) {
                            uploadingCount++;
                        }
                    }
                }
                return count;
            }

            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="connectPort">接続ポート</param>
            public RecorderCtrl(int connectPort) {
                // The port is fixed for this controller's lifetime and is used for every
                // checkConnectVPU call.
                this._connectPort = connectPort;
            }

            #region インターフェース実装メソッド

            /// <summary>
            /// リソース解放処理
            /// </summary>
            public void Dispose() {
                // Disposing the connector closes its UDP socket. The session table is static and
                // is not cleared here.
                try {
                    if (this.chkVPU != null) {
                        this.chkVPU.Dispose();
                    }
                }
                catch {
                }
                finally {
                    this.chkVPU = null;
                }
            }

            #endregion

            /// <summary>
            /// RecorderCtrl 開始  
            /// </summary>
            /// <param name="ipaddress">IPアドレス</param>
            /// <param name="CallFlg">処理呼び出し元</param>
            /// <param name="isPolling">ポーリングインターバル中かどうか</param>
            /// <param name="isActive">アクティブ判定</param>
            /// <param name="execFuncInfo">実行機能情報(PIScanのみ)</param>
            /// <returns>
            /// BES_ERR_OK - すべてのデータ取得成功
            /// BES_ERR_FAIL_STANDBY - 録画機が待機できなかった
            /// BES_ERR_FAIL_CREATE - 録画機関連のメモリ確保失敗
            /// BES_ERR_FAIL_ELSE - 内部エラー全般
            /// </returns>
            public BesErrorID Start(string ipaddress, CallType CallFlg, bool isPolling, ref bool isActive, ExecuteFunctionInfo execFuncInfo) {
                try {
                    lock (recorderInfoTable) {
                        // A recorder already active is only resumed. Otherwise any inactive entry
                        // is stopped and removed first, so the table never keeps a stale process
                        // for the address.
                        if (this.IsActive(ipaddress)) {
                            return Resume(ipaddress);
                        }
                    }

                    // Any entry still present is inactive at this point. It is stopped with
                    // external false and removed if its stop succeeds.
                    this.StopMain(ipaddress, false, false);

                    // A Resume call never creates a new session. If the entry was not active it
                    // has now been removed, and the call ends here.
                    if (CallType.Resume == CallFlg) {
                        return BesErrorID.ErrorSuccess;
                    }

                    // retrycount drives two periodic actions in the wait loop below.
                    int retrycount = 0;

                    // isLogOut limits the first limit-over message to once per call. Later ones
                    // come every 100 retries.
                    bool isLogOut = false;

                    // This blocks while the process holds more handles than HandleLimit. It leaves
                    // early when isActive turns false or when the call comes from BEScan.
                    while (BESRemoteUpdateBase.HandleLimit < Process.GetCurrentProcess().HandleCount) {

                        // isActive is the caller's flag passed by ref, so a stop on the scanner
                        // ends this wait.
                        if (!isActive) {
                            return BesErrorID.ErrorSuccess;
                        }

                        if (!isPolling) {
                            if (this.ignore.isIgnore) {
                                // While not polling, skipped BEScan recorders are summarised after
                                // 300 s: the total skip count and the distinct addresses are
                                // logged, then the tally restarts.
                                if (300 <= (DateTime.Now - this.ignore.ignoreStartTime).TotalSeconds) {
                                    LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.IgnoredVPU",
                                                                                                   this.ignore.ignoreCount, this.ignore.ignoreIPAddress.Count,
                                                                                                   HandleLimit)), false);

                                    this.ignore.isIgnore = false;
                                    this.ignore.ignoreCount = 0;
                                    if(this.ignore.ignoreIPAddress != null) {
                                        this.ignore.ignoreIPAddress.Clear();
                                    }
                                }
                            }
                        }

                        // BEScan callers are never made to wait. They get Busy at once, and
                        // outside polling their address is recorded as ignored for the summary
                        // above.
                        if (CallType.BEScan == CallFlg) {
                            if (!isPolling) {
                                if (!this.ignore.isIgnore) {
                                    // The 300 s window starts at the first ignored recorder, not
                                    // at a fixed time.
                                    this.ignore.ignoreStartTime = DateTime.Now;
                                    this.ignore.isIgnore = true;
                                }
                                System.Net.IPAddress ipAdd;
                                // Address text that does not parse is still refused Busy but is
                                // not counted.
                                if (System.Net.IPAddress.TryParse(ipaddress, out ipAdd)) {
                                    if (this.ignore.ignoreIPAddress == null) {
                                        this.ignore.ignoreIPAddress = new List<System.Net.IPAddress>();
                                    }
                                    this.ignore.ignoreCount++;
                                    if (!this.ignore.ignoreIPAddress.Contains(ipAdd)) {
                                        this.ignore.ignoreIPAddress.Add(ipAdd);
                                    }
                                }
                            }

                            return BesErrorID.ErrorGenericBusy;
                        }

                        if (!isLogOut) {
                            isLogOut = true;

                            LogForUpdateRecorder.OutputEventLog(0,
                                                                BesOutputLog.StringList(
                                                                    BesOutputLog.StringFormat(
                                                                        "<RES>BESRemoteUpdateBase.DirectConnectWithVPU.LimitOverVPU",
                                                                        HandleLimit, ipaddress)),
                                                                false);
                        }

                        // Each retry waits 3 s. 20 retries is about 60 s, when active recorders
                        // are resumed. 100 retries is about 300 s, when the limit-over message is
                        // logged again and the counter restarts.
                        Thread.Sleep(3000);
                        retrycount++;

                        //event逹の関係で止まるので、Resumeを定期的に見に行きます。
                        if (retrycount % 20 == 0) {
                            lock (recorderInfoTable) {
                                // The table lock is held for the whole walk, so other Start, Stop
                                // and IsActive calls wait until it ends.
                                foreach (string key in recorderInfoTable.Keys) {
                                    if (!isActive) {
                                        return BesErrorID.ErrorSuccess;
                                    }

                                    if (recorderInfoTable[key].IsActive) {
                                        Resume(key);
                                    }
                                }
                            }
                            
                        }

                        if (100 <= retrycount) {
                            retrycount = 0;

                            LogForUpdateRecorder.OutputEventLog(0,
                                                                BesOutputLog.StringList(
                                                                    BesOutputLog.StringFormat(
                                                                        "<RES>BESRemoteUpdateBase.DirectConnectWithVPU.LimitOverVPU",
                                                                        HandleLimit, ipaddress)),
                                                                false);
                        }
                    }

                    // Once the handle count is under the limit, any pending ignore tally is
                    // discarded without being logged.
                    if (this.ignore.isIgnore) {
                        this.ignore.isIgnore = false;
                        this.ignore.ignoreCount = 0;
                        if (this.ignore.ignoreIPAddress != null) {
                            this.ignore.ignoreIPAddress.Clear();
                        }
                    }

                    // The system name is passed empty. An unreachable recorder still returns
                    // success, after reporting RecorderNotFound to a waiting function request and
                    // refreshing its hardware info.
                    if (!checkConnectVPU(ipaddress,"", this._connectPort)) {
                        if (execFuncInfo != null) {
                            execFuncInfo.Result = BesErrorID.ErrorExecFuncRecorderNotFound;
                            BESRemoteFunction.PutExecuteFunctionResult(execFuncInfo);
                        }
                        
                        hardwareInfoUpdate(ipaddress);

                        return BesErrorID.ErrorSuccess;
                    }

                    // Nothing is executed unless the upload agent process is running. This still
                    // counts as success.
                    if (!UpAgentProcessCheckUtil.IsExecUpAgent) {
                        return BesErrorID.ErrorSuccess;
                    }

                    // Hands the address, call type and request to the derived class for the
                    // session work.
                    uploadUpdateExecute(ipaddress, CallFlg, execFuncInfo);

                    return BesErrorID.ErrorSuccess;
                }
                catch (Exception ex) {
                    LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringList("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception2",
                                                                                    ex.Message), false);
                    // Any exception, including one from the probe or the derived step, becomes
                    // Else. StartUploadUpdate takes Else as its cue for the netstat snapshot.
                    return BesErrorID.ErrorGenericElse;
                }
            }

            /// <summary>
            /// RecorderCtrlを停止する
            /// </summary>
            /// <returns></returns>
            public BesErrorID Stop() {
                // STOP_flag is static. This makes a second Stop, from any instance, return NoNeed
                // while one is running. The flag is cleared only after every recorder has been
                // stopped.
                lock (lockObject) {
                    if (BESRemoteUpdateBase.STOP_flag) {
                        return BesErrorID.ErrorSuccessNoNeed;
                    }

                    BESRemoteUpdateBase.STOP_flag = true;
                }

                // Keys are copied under the lock so StopMain can remove entries while the list is
                // walked.
                List<string> recorderList = new List<string>();

                lock (recorderInfoTable) {
                    foreach (string key in recorderInfoTable.Keys) {
                        recorderList.Add(key);
                    }
                }

                for (int i = 0; i < recorderList.Count; i++) {
                    // external false is passed here, unlike the single-address Stop, which passes
                    // true.
                    StopMain(recorderList[i], false, false);
                    // Hardware info is refreshed for each address, even when its StopMain failed
                    // and the entry stayed.
                    hardwareInfoUpdate(recorderList[i]);
                }

                lock (lockObject) {
                    BESRemoteUpdateBase.STOP_flag = false;
                }

                // Success is returned even when some entries failed to stop.
                return BesErrorID.ErrorSuccess;
            }

            /// <summary>
            /// RecorderCtrlを停止する
            /// </summary>
            /// <param name="ipaddress">IPアドレス</param>
            /// <returns></returns>
            public BesErrorID Stop(string ipaddress, bool forStreaming) {
                BesErrorID retVal = StopMain(ipaddress, true, forStreaming);
                // The cancel line is logged whatever StopMain returned, including when the address
                // had no entry.
                LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CancelUpdatingAndUploding", ipaddress), true);
                return retVal;
            }



            /// <summary>
            /// RecorderCtrl停止処理
            /// </summary>
            /// <param name="ipaddress">IPアドレス</param>
            /// <param name="external">外部動作かどうか</param>
            /// <returns>
            /// BES_ERR_OK - 成功
            /// BES_ERR_FAIL_ELSE - 内部エラー全般
            /// </returns>
            public BesErrorID StopMain(string ipaddress, bool external, bool forStreaming) {
                try {
                    BesErrorID ret = BesErrorID.ErrorSuccess;

                    // A missing address is not an error: ret stays Success and nothing is logged.
                    lock (recorderInfoTable) {
                        if (recorderInfoTable.ContainsKey(ipaddress)) {
                            if (forStreaming) { 
                                ret = recorderInfoTable[ipaddress].StopForStreaming();
                            } else {
                                ret = recorderInfoTable[ipaddress].Stop(external);
                            }


                            // An entry is removed only when its own Stop succeeds. The log then
                            // reports how many processes of the same type are left.
                            if (BesErrorUtl.IsSuccess(ret)) {
                                // The MAC address and type are read before removal, for the
                                // disconnect line.
                                string macaddress = recorderInfoTable[ipaddress].Macaddress;

                                IUploadUpdateProcess vpu =
                                    recorderInfoTable[ipaddress] as IUploadUpdateProcess;

                                Type procType = vpu.GetType();

                                recorderInfoTable.Remove(ipaddress);

                                // Example: with three sessions of the stopped one's type before
                                // removal, the line reports 2.
                                int count =
                                    recorderInfoTable.Values.Count(item => item.GetType().Equals(procType));

                                // The text comes from the process's own DisconnectLogResource, so
                                // each session type logs its own message.
                                LogForUpdateRecorder.OutputEventLog(0,
                                                                    BesOutputLog.StringList(BesOutputLog.StringFormat(
                                                                                                vpu.
                                                                                                    DisconnectLogResource,
                                                                                                count,
                                                                                                macaddress)), true);
                            }
                        }
                    }

                    return ret;
                }
                catch (Exception ex) {
                    LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringList("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception2",
                                                                                    ex.Message), false);
                    return BesErrorID.ErrorGenericElse;
                }
            }

            /// <summary>
            /// RecorderCtrlがアクティブかどうかを取得する
            /// </summary>
            /// <param name="ipaddress">IPアドレス</param>
            /// <returns>
            /// true - アクティブが/falseアクティブでない
            /// </returns>
            public bool IsActive(string ipaddress) {
                lock (recorderInfoTable) {
                    // An address with no entry reads as inactive.
                    if (!recorderInfoTable.ContainsKey(ipaddress)) {
                        return false;
                    }

                    return recorderInfoTable[ipaddress].IsActive;
                }
            }

            /// <summary>
            /// 再開処理
            /// </summary>
            /// <param name="ipaddress">IPアドレス</param>
            /// <returns>
            /// BES_ERR_OK - 再開成功/BES_ERR_FAIL_STANDBY - 再開失敗</returns>
            protected BesErrorID Resume(string ipaddress) {
                lock (recorderInfoTable) {
                    // Standby is returned both for a missing entry and for an inactive one.
                    if (!this.IsActive(ipaddress)) {
                        return BesErrorID.ErrorGenericStandby;
                    }

                    return recorderInfoTable[ipaddress].Resume();
                }
            }

            /// <summary>
            /// RecorderCtrl再開処理
            /// </summary>
            /// <param name="ipAddressRange">IPアドレスレンジのリスト</param>
            /// <param name="isActive">アクティブフラグ</param>
            public void uploadResume(List<IPAddressRange> ipAddressRange, ref bool isActive) {
                // Whether polling is enabled decides, below, which entries are resumed here.
                bool isPolling = BesUtil.IsPollingEnable();

                // A copy of the table is taken so that Start, which takes the lock itself, can run
                // without holding it for the whole pass.
                Dictionary<string, IUploadUpdateProcess> tmpTable = null;

                lock (recorderInfoTable) {
                    tmpTable = new Dictionary<string, IUploadUpdateProcess>(recorderInfoTable);
                }

                // ポーリング無効時は全て再開する
                if (!isPolling) {
                    // Each table entry goes through Start with CallType.Resume, so inactive ones
                    // are dropped from the table here.
                    foreach (string key in tmpTable.Keys) {
                        if (!isActive) {
                            return;
                        }

                        // For a Resume call, Start returns before its handle-limit wait, so this
                        // pass never blocks on the handle count.
                        Start(key, CallType.Resume, isPolling, ref isActive, null);
                    }
                }
                else {
                    // With polling enabled, only entries whose address lies outside every
                    // configured range are resumed here. Addresses inside a range are reached by
                    // the polling pass.
                    List<string> list = new List<string>();

                    string key = String.Empty;

                    if (tmpTable.Keys != null) {
                        list = tmpTable.Keys.ToList();
                    }

                    for (int i = 0; i < list.Count; i++) {
                        if (!isActive) {
                            break;
                        }

                        key = list[i];
                        bool exist = false;

                        for (int j = 0; j < ipAddressRange.Count; j++) {
                            if (!isActive) {
                                break;
                            }

                            IPAddressRange ipRange = ipAddressRange[j];

                            string ipaddress = ipRange.Start;

                            // This walks each address of the range until it reaches End or
                            // NextIPAddress fails. Each walked address is compared with the key.
                            do {
                                if (!isActive) {
                                    break;
                                }

                                // Plain string equality is used, so the key must have the same
                                // text form that the walk produces.
                                lock (recorderInfoTable) {
                                    if (ipaddress == key) {
                                        exist = true;
                                        break;
                                    }
                                }
                            } while (ipaddress != ipRange.End && BesErrorUtl.IsSuccess(BesUtil.NextIPAddress(ref ipaddress, ipRange.NetMask)));

                            if (exist) {
                                break;
                            }
                        }

                        // Example: one range of ten addresses and an entry whose key lies outside
                        // it. The walk visits all ten without a match, and the entry is resumed
                        // here.
                        if (!exist) {
                            if (!isActive) {
                                break;
                            }

                            Start(key, CallType.Resume, isPolling, ref isActive, null);
                        }
                    }
                }
            }
        }

        #endregion //内部クラスビルドイン

        #region 抽象メソッド

        /// <summary>
        /// VPU制御クラスのインターフェース
        /// </summary>
        protected interface IUploadUpdateProcess {
            /// <summary>
            /// アクティブかどうか
            /// </summary>
            bool IsActive { get; }

            /// <summary>
            /// アップロード中かどうか
            /// </summary>
            bool IsUploading { get; }

            /// <summary>
            /// MACアドレス
            /// </summary>
            string Macaddress { get; }

            /// <summary>
            /// 開始処理
            /// </summary>
            /// <returns>
            /// BES_ERR_OK - 開始
            /// BES_ERR_FAIL_ELSE - 内部エラー全般
            /// </returns>
            BesErrorID Start();

            /// <summary>
            /// 停止処理
            /// </summary>
            /// <param name="externalStop">外部からの呼び出しかどうか</param>
            /// <returns>
            /// BES_ERR_OK - 停止
            /// BES_ERR_FAIL_ELSE - 内部エラー全般
            /// </returns>
            BesErrorID Stop(bool externalStop);

            /// <summary>
            /// ストリーミング中停止処理
            /// </summary>
            /// <returns>
            /// BES_ERR_OK - 停止
            /// BES_ERR_FAIL_ELSE - 内部エラー全般
            /// </returns>
            BesErrorID StopForStreaming();

            /// <summary>
            /// 再開処理
            /// </summary>
            /// <returns>
            /// BES_ERR_OK - 再開成功
            /// BES_ERR_FAIL_STANDBY - 再開できない
            /// BES_ERR_FAIL_CREATE - 録画機制御クラスの作成に失敗
            /// BES_ERR_FAIL_ELSE - 内部エラー全般
            /// </returns>
            BesErrorID Resume();

            /// <summary>
            /// 切断リソース文字列
            /// </summary>
            string DisconnectLogResource { get; }
        }
        #endregion
    }//BESRemoteUpdateBase
    #endregion
}
