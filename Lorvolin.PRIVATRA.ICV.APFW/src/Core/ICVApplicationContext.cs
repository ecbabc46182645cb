/*
 * Drives one application process from configuration to shutdown. ApfwAppStart reads appSettings,
 * sets the culture and logging, creates the startup class named in config and registers receiver
 * types. It then runs AppInit, starts the process-service host, links to the parent, children and
 * configured services, and blocks in AppMain. Incoming calls go through OnServiceCall, which
 * forwards user data to ICVApplicationHandlerParent and turns a parent's stop or exit notice into
 * AppExit. AppExit, CallAppTerm and ApfwAppTerm share lockObj and three flags, so AppTerm runs at
 * most once and only after AppMain has started.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceProcess;
using System.Threading;
using Lorvolin.PRIVATRA.ICV.APFW.Log;

namespace Lorvolin.PRIVATRA.ICV.APFW.Core
{
    /// <summary>
    /// アプリケーションコンテキスト。
    /// Configを読み、ロガーを設定し、Application Startup実装(ApplicatonClassTypeFullName)を生成して
    /// AppInit → プロセスサービス起動(親子プロセスの接続) → AppMain → AppTerm → 後処理 の順に実行します。
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-constants")]
    public class ICVApplicationContext
    {
        /// <summary>Application Startup実装DLLを置くフォルダ</summary>
        private const String FrameworkServicesFolder = "Framework.Services";
        /// <summary>子プロセスの停止通知後、終了を待つ時間</summary>
        private const int CHILD_STOP_WAIT_MS = 10000;

        /// <summary>
        /// Set by StartProcessService only when a protocol is configured or the type is Command.
        /// Otherwise it stays null, and ApfwAppTerm then skips all process-service shutdown.
        /// </summary>
        private ICVProcessServiceManager manager = null;
        /// <summary>ユニークID → プロセスサービス(親、親NTF、子、Configのサービス)</summary>
        private Dictionary<String, IICVProcessService> processServices = new Dictionary<String, IICVProcessService>();
        /// <summary>
        /// Holds one event per configured child, keyed by child ID. The event is set on
        /// SubProcessExited, so ApfwAppTerm can wait for that child after asking it to stop.
        /// </summary>
        private Dictionary<String, ManualResetEvent> childExited = new Dictionary<String, ManualResetEvent>();
        /// <summary>
        /// Caches the stub class found for each API interface type, so GetApiStub scans the
        /// assemblies only once per interface.
        /// </summary>
        private Dictionary<Type, Type> stubTypes = new Dictionary<Type, Type>();
        /// <summary>
        /// Captured after AppInit. When it is not null, AppExit posts AppTerm to it, so AppTerm
        /// runs on the same context as AppMain; otherwise a background thread is used.
        /// </summary>
        private SynchronizationContext appSyncContext = null;
        /// <summary>
        /// Guards isAppMainStarted, isAppTermCalled and isTerminated, which are touched by the
        /// AppMain thread, by service callbacks and by termination.
        /// </summary>
        private object lockObj = new object();
        private bool isAppMainStarted = false;
        private bool isAppTermCalled = false;
        private bool isTerminated = false;

        /// <summary>APFW Application Startup実装インスタンス</summary>
        public ICVFWAppBase FWAppStartupIF { get; private set; }
        /// <summary>フレームワークのロガー</summary>
        public IICVApfwLoggerInternal AppLogger { get; private set; }
        public ICVAppKind AppKind { get; private set; }
        public CultureInfo AppCultureInfo { get; private set; }
        /// <summary>親プロセスのユニークID(子プロセスとして起動されていない場合null)</summary>
        public String ParentProcessId { get; private set; }
        /// <summary>メッセージボックスを表示するプロセスか否か(子プロセスとして起動された場合false)</summary>
        public bool IsLastPriority { get; private set; }
        /// <summary>
        /// Parent unless config says otherwise. A configured Child falls back to Parent when
        /// started with fewer than eight command-line arguments.
        /// </summary>
        public ICVProcessServiceManagerType ManagerType { get; private set; }

        public ICVApplicationContext()
        {
            this.AppKind = ICVAppKind.GUI;
            this.AppCultureInfo = CultureInfo.CurrentCulture;
            // Becomes false only when the process runs as a child.
            this.IsLastPriority = true;
        }

        /// <summary>
        /// アプリケーション名(Config: AppName)
        /// </summary>
        public String AppName()
        {
            return ConfigurationManager.AppSettings["AppName"];
        }

        /// <summary>
        /// ファンクション制御(Config: Function.名前、未設定は有効)
        /// </summary>
        public bool IsFunctionEnabled(String functionName)
        {
            // A missing, empty or unparsable value counts as enabled, so only an explicit false
            // disables a function. For example, "False" returns false, while "no" returns true.
            String v = ConfigurationManager.AppSettings["Function." + functionName];
            bool enabled;
            if (String.IsNullOrEmpty(v) || !bool.TryParse(v.Trim(), out enabled))
            {
                return true;
            }
            return enabled;
        }

        public T GetFWAppStartupInstance<T>()
        {
            // Returns default(T) instead of throwing when there is no startup instance yet or it
            // does not implement T.
            if (this.FWAppStartupIF is T)
            {
                return (T)(object)this.FWAppStartupIF;
            }
            return default(T);
        }

        #region 起動

        /// <summary>
        /// フレームワークを起動し、AppMainが終わるまで実行します。
        /// </summary>
        /// <param name="isSvc">サービス実行</param>
        /// <param name="svc">[isSvc=true]サービスインスタンス</param>
        /// <returns>プロセス終了コード</returns>
        public ICVAppExitCode ApfwAppStart(bool isSvc, ServiceBase svc)
        {
            // The fallback, Environment.GetCommandLineArgs, puts the executable at index 0, which
            // matches the child argument layout where the unique ID is at index 1.
            String[] cmdArgs = ICVApplication.CmdArgs ?? Environment.GetCommandLineArgs();
            String appKind = ConfigurationManager.AppSettings["AppKind"];
            if (!String.IsNullOrEmpty(appKind))
            {
                // Enum.Parse throws on an unknown kind, so a misspelled AppKind stops startup
                // before logging is set up.
                this.AppKind = (ICVAppKind)Enum.Parse(typeof(ICVAppKind), appKind.Trim());
            }
            String culture = ConfigurationManager.AppSettings["AppCulture"];
            if (!String.IsNullOrEmpty(culture))
            {
                this.AppCultureInfo = CultureInfo.CreateSpecificCulture(culture.Trim());
            }
            // Sets both the formatting and the resource culture on the calling thread, which later
            // runs AppInit and AppMain.
            Thread.CurrentThread.CurrentCulture = this.AppCultureInfo;
            Thread.CurrentThread.CurrentUICulture = this.AppCultureInfo;

            // 子プロセス引数: exe uniqueID pSyncLog|{null} priority portRangeIndex parentUniqueID parentAddress parentAddressNTF
            String managerType = ConfigurationManager.AppSettings["ProcessServiceManagerType"];
            this.ManagerType = String.IsNullOrEmpty(managerType) ? ICVProcessServiceManagerType.Parent
                : (ICVProcessServiceManagerType)Enum.Parse(typeof(ICVProcessServiceManagerType), managerType.Trim());
            // Eight arguments are needed because indexes 1 through 7 are read below. With fewer,
            // the process runs on its own as a Parent.
            if (this.ManagerType == ICVProcessServiceManagerType.Child && cmdArgs.Length < 8)
            {
                // 親プロセスから起動されていない場合は単独で動く
                this.ManagerType = ICVProcessServiceManagerType.Parent;
            }
            String uniqueId = ConfigurationManager.AppSettings["ProcessServiceUniqueID"];
            String pSyncLogFileName = null;
            int portRangeIndex = 0;
            if (this.ManagerType == ICVProcessServiceManagerType.Child)
            {
                uniqueId = cmdArgs[1];
                // The parent's empty-file marker string is mapped to null, meaning no PSync log
                // file.
                pSyncLogFileName = (cmdArgs[2] == ICVApplication.PSyncLogFileNameEmptyString) ? null : cmdArgs[2];
                // If the index is not a number, it stays 0, so the ports are used exactly as
                // configured.
                int.TryParse(cmdArgs[4], out portRangeIndex);
                this.ParentProcessId = cmdArgs[5];
                this.IsLastPriority = false;
            }

            // ロガー
            String logConfig = ConfigurationManager.AppSettings["LogConfigPath"];
            // Logging is set up before anything that logs. LogAppId falls back to AppName, and a
            // missing LogConfigPath combines to the executable folder itself.
            ICVApfwLogManager.Setup(ConfigurationManager.AppSettings["LogAppId"] ?? AppName(),
                Path.Combine(ICVApplication.GetAppExecFilePath(), logConfig ?? ""), pSyncLogFileName);
            this.AppLogger = ICVApfwLogManager.GetLoggerInternal(ConfigurationManager.AppSettings["LoggerName"] ?? "ICVLog.APFW");
            // Published on ICVApplication so that classes such as ICVAPIReceiver log through the
            // same logger.
            ICVApplication.AppLogger = this.AppLogger;
            this.AppLogger.Info("ApfwAppStart : {0} ({1}, {2}, ID={3})", AppName(), this.AppKind, this.ManagerType, uniqueId);

            // Application Startup実装
            String appClassName = ConfigurationManager.AppSettings["ApplicatonClassTypeFullName"];
            Type appClass = FindType(appClassName);
            // FindType returns null for an empty name as well as for an unknown one, so a missing
            // ApplicatonClassTypeFullName also ends here.
            if (appClass == null)
            {
                throw new TypeLoadException(String.Format("ApplicatonClassTypeFullName({0}) is not found.", appClassName));
            }
            // The class needs a public parameterless constructor and must derive from
            // ICVFWAppBase; otherwise creation or the cast throws.
            this.FWAppStartupIF = (ICVFWAppBase)Activator.CreateInstance(appClass);
            // Receivers are registered before AppInit and before the host starts, so calls
            // arriving later can already be routed.
            RegisterReceivers(appClass.Assembly);

            ICVAppInitEventArgs initArgs = new ICVAppInitEventArgs();
            this.FWAppStartupIF.AppInit(initArgs);
            // On cancel, no process service is started and AppMain is never called; the exit code
            // chosen in AppInit is returned.
            if (initArgs.Cancel)
            {
                this.AppLogger.Info("ApfwAppStart : AppInit canceled. ExitCode={0}", initArgs.ExitCode);
                return initArgs.ExitCode;
            }
            // Captured on the thread calling ApfwAppStart. It is null on threads without a
            // synchronization context, such as a plain console thread.
            this.appSyncContext = SynchronizationContext.Current;

            StartProcessService(uniqueId, portRangeIndex, cmdArgs);

            // If a stop arrived during StartProcessService, CallAppTerm has already set
            // isAppTermCalled, so AppMain is skipped. Otherwise, setting isAppMainStarted under
            // the same lock makes sure a later CallAppTerm will call AppTerm.
            lock (this.lockObj)
            {
                if (this.isAppTermCalled)
                {
                    return ICVAppExitCode.Success;
                }
                this.isAppMainStarted = true;
            }
            // Success is returned whenever AppMain returns normally. An exception from AppMain
            // propagates to the caller.
            this.FWAppStartupIF.AppMain(new ICVAppEventArgs());
            this.AppLogger.Info("ApfwAppStart : AppMain returned.");
            return ICVAppExitCode.Success;
        }

        /// <summary>
        /// プロセスサービス(WCFホスト)を起動し、親プロセス・子プロセス・Configのサービスと接続します。
        /// </summary>
        private void StartProcessService(String uniqueId, int portRangeIndex, String[] cmdArgs)
        {
            String protocol = ConfigurationManager.AppSettings["ProcessServiceProtocol"];
            // A Command manager is always created, even without a protocol. Any other type with no
            // ProcessServiceProtocol skips all interprocess setup and leaves manager null.
            if (this.ManagerType != ICVProcessServiceManagerType.Command && String.IsNullOrEmpty(protocol))
            {
                // プロセスサービスを使わないアプリケーション
                return;
            }
            // Children shift both ports by their range index. For example, ProcessServicePort 8000
            // with index 2 gives 8002.
            String port = AddPort(ConfigurationManager.AppSettings["ProcessServicePort"], portRangeIndex);
            String ntfPort = AddPort(ConfigurationManager.AppSettings["ProcessServiceNTFPort"], portRangeIndex);
            this.manager = ICVProcessServiceManager.createInstance(this.ManagerType, this.AppKind, uniqueId, protocol, port, ntfPort,
                ConfigurationManager.AppSettings["CertificatePath"]);
            if (this.ManagerType != ICVProcessServiceManagerType.Command)
            {
                String multiple = ConfigurationManager.AppSettings["ProcessServiceMultiple"];
                // ProcessServiceMultiple defaults to true when unset, but a non-boolean value
                // makes bool.Parse throw.
                this.manager.StartProcessServiceHostBySync(String.IsNullOrEmpty(multiple) || bool.Parse(multiple));
            }

            if (this.ManagerType == ICVProcessServiceManagerType.Child)
            {
                // 親プロセスへ自分のアドレスを通知し、死活監視を始める
                IICVProcessService parent = this.manager.CreateService(this.ParentProcessId, cmdArgs[6]);
                AddProcessService(this.ParentProcessId, parent);
                // The NTF service is created only when the address contains "://".
                if (cmdArgs[7].Contains("://"))
                {
                    AddProcessService(this.ParentProcessId + "NTF", this.manager.CreateService(this.ParentProcessId + "NTF", cmdArgs[7]));
                }
                // Starts the connection to the parent once its entries are registered.
                parent.StartPS(this.ParentProcessId, true, true, false);
            }
            else if (this.ManagerType == ICVProcessServiceManagerType.Parent)
            {
                // Only a parent forwards log file rolls to its children, and ApfwAppTerm removes
                // this handler again.
                ICVApfwLogManager.OnRollingLogFileNameChanged += NotifyRollingLogFileName;
                // 子プロセス(Config: ChildProcesses = ID=EXE;ID=EXE...)、優先度は記述順
                String children = ConfigurationManager.AppSettings["ChildProcesses"] ?? "";
                int priority = 0;
                // Entries are ID=EXE pairs separated by ';', and empty entries are skipped. The
                // priority counts up from 0 in listed order, so "A=a.exe;B=b.exe" gives A priority
                // 0 and B priority 1.
                foreach (String child in children.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    String[] item = child.Split('=');
                    String childId = item[0].Trim();
                    String exe = Path.Combine(ICVApplication.GetAppExecFilePath(), item[1].Trim());
                    ICVProcessInvoker proc = (ICVProcessInvoker)this.manager.CreateProcess(exe, priority, priority);
                    // The child is recorded in procList, which NotifyRollingLogFileName and
                    // ApfwAppTerm iterate. It gets its exit event before StartPS, so an early
                    // SubProcessExited notice finds an event to set.
                    this.manager.procList[childId] = proc;
                    this.childExited[childId] = new ManualResetEvent(false);
                    AddProcessService(childId, proc);
                    proc.StartPS(childId, false);
                    priority++;
                }
            }

            // GUIなどから接続するサービス (Config: ICVService.ユニークID = アドレス)
            foreach (String key in ConfigurationManager.AppSettings.AllKeys.Where(k => k.StartsWith("ICVService.")))
            {
                // The key suffix becomes the service ID. For example, ICVService.Viewer registers
                // ID "Viewer" at the configured address.
                String serviceId = key.Substring("ICVService.".Length);
                AddProcessService(serviceId, this.manager.CreateService(serviceId, ConfigurationManager.AppSettings[key]));
            }
            // This flag is set only after every service is registered; the early return above for
            // a missing protocol leaves it unset.
            ICVApplication.isCommunicationStarted = true;
        }

        private static String AddPort(String port, int portRangeIndex)
        {
            int p;
            // The index is added only when the configured port is numeric. A null, empty or
            // non-numeric value is returned unchanged.
            if (!String.IsNullOrEmpty(port) && int.TryParse(port.Trim(), out p))
            {
                return (p + portRangeIndex).ToString();
            }
            return port;
        }

        private void AddProcessService(String id, IICVProcessService service)
        {
            // Subscribing here routes incoming requests from every parent, child and configured
            // service through OnServiceCall.
            service.OnServiceCall += OnServiceCall;
            // The processServices map is itself the lock for every access to it.
            lock (this.processServices)
            {
                this.processServices[id] = service;
            }
        }

        #endregion

        #region プロセスサービス

        public IICVProcessService GetICVProcessService(String processId)
        {
            lock (this.processServices)
            {
                IICVProcessService service;
                // A null ID throws the same ArgumentException as an unknown one.
                if (processId == null || !this.processServices.TryGetValue(processId, out service))
                {
                    throw new ArgumentException(String.Format("Process service({0}) is not found.", processId));
                }
                return service;
            }
        }

        /// <summary>
        /// 親プロセス、子プロセス、Configのサービスか否か(未接続ならSMsgが接続を開始する)
        /// </summary>
        public bool isRelationProcess(String processId)
        {
            lock (this.processServices)
            {
                return (processId != null) && this.processServices.ContainsKey(processId);
            }
        }

        /// <summary>
        /// 外部公開API(Stub)を取得します。インタフェースTだけを実装したICVAPISenderの派生クラスを探して生成します。
        /// </summary>
        public T GetApiStub<T>(String processId)
        {
            Type stubType;
            lock (this.stubTypes)
            {
                if (!this.stubTypes.TryGetValue(typeof(T), out stubType))
                {
                    // Searches T's own assembly first, then every loaded one, for a concrete
                    // ICVAPISender subclass that implements T and exactly one interface in total.
                    // The first match wins.
                    stubType = new[] { typeof(T).Assembly }.Concat(AppDomain.CurrentDomain.GetAssemblies())
                        .SelectMany(a => GetLoadableTypes(a))
                        .FirstOrDefault(t => IsConcreteSubclass(t, typeof(ICVAPISender)) && typeof(T).IsAssignableFrom(t)
                                            && t.GetInterfaces().Length == 1);
                    if (stubType == null)
                    {
                        throw new TypeLoadException(String.Format("Stub of {0} is not found.", typeof(T).FullName));
                    }
                    // Only the type is cached; a new stub instance is created on every call.
                    this.stubTypes[typeof(T)] = stubType;
                }
            }
            // The stub class needs a constructor that takes the process ID string.
            return (T)Activator.CreateInstance(stubType, processId);
        }

        /// <summary>
        /// プロセスサービスからの通知・呼び出し
        /// </summary>
        private void OnServiceCall(ICVProcessServiceEventArgs args)
        {
            // Request types not listed below are ignored.
            switch (args.RequestType)
            {
                case ICVDataType.UserData:
                    // A new handler is created per call, but its receiver maps are static, so
                    // receiver instances are shared.
                    new ICVApplicationHandlerParent()._OnServiceCall(args);
                    break;
                case ICVDataType.StopProcessService:
                case ICVDataType.MainProcessExited:
                    this.AppLogger.Info("OnServiceCall : {0} from {1}", args.RequestType, args.CallerUniqueID);
                    // Stop or exit notices from anyone other than the parent, such as a child, are
                    // only logged.
                    if (args.CallerUniqueID == this.ParentProcessId)
                    {
                        // 親プロセスの停止要求、または親プロセスの終了でアプリケーションを終える
                        AppExit();
                    }
                    break;
                case ICVDataType.SubProcessExited:
                    this.AppLogger.Info("OnServiceCall : SubProcessExited ID={0}, ExitCode={1}", args.CallerUniqueID, args.RequestData);
                    ManualResetEvent exited;
                    // Only children started by this process have an event; notices for other IDs
                    // are just logged.
                    if (this.childExited.TryGetValue(args.CallerUniqueID, out exited))
                    {
                        exited.Set();
                    }
                    break;
            }
        }

        /// <summary>
        /// PSyncログファイル名の変更を子プロセスへ通知する
        /// </summary>
        private void NotifyRollingLogFileName(String pSyncLogFileName)
        {
            // A failure for one child is logged at Debug level and does not stop the notification
            // of the rest.
            foreach (ICVProcessInvoker proc in this.manager.procList.Values)
            {
                try
                {
                    if (proc._svClient != null)
                    {
                        proc._svClient.NotifyRollingLogFileName(pSyncLogFileName);
                    }
                }
                catch (Exception ex)
                {
                    this.AppLogger.Debug(ex, "NotifyRollingLogFileName : Failed.");
                }
            }
        }

        /// <summary>
        /// 子プロセスを再起動します。
        /// </summary>
        public void ReStartChildProcess(String aChildProcessServiceID, int sleepMS)
        {
            // The cast throws if the ID belongs to a service that is not a child, such as the
            // parent.
            ICVProcessInvoker proc = (ICVProcessInvoker)GetICVProcessService(aChildProcessServiceID);
            proc.StopPS();
            // Blocks the calling thread for sleepMS between the stop and the restart.
            Thread.Sleep(sleepMS);
            proc.StartPS(aChildProcessServiceID, false);
        }

        /// <summary>
        /// 停止した子プロセスを再開します。
        /// </summary>
        public void ResumeChildProcess(String aChildProcessServiceID)
        {
            ((ICVProcessInvoker)GetICVProcessService(aChildProcessServiceID)).StartPS(aChildProcessServiceID, false);
        }

        #endregion

        #region 終了

        /// <summary>
        /// アプリケーションの終了を要求します(AppTermを呼び、AppMainを終わらせる)。
        /// </summary>
        public void AppExit()
        {
            this.AppLogger.Info("AppExit");
            // Posting returns at once, so AppExit never waits for AppTerm. Without a context, a
            // background thread runs it, and that thread does not keep the process alive.
            if (this.appSyncContext != null)
            {
                this.appSyncContext.Post(state => CallAppTerm(), null);
            }
            else
            {
                new Thread(CallAppTerm) { IsBackground = true }.Start();
            }
        }

        /// <summary>
        /// AppTermを1回だけ呼びます(AppMainが始まっていなければ始めずに終わる)。
        /// </summary>
        private void CallAppTerm()
        {
            // The first caller wins. isAppTermCalled is set even when AppMain has not started yet,
            // which makes ApfwAppStart skip AppMain later.
            lock (this.lockObj)
            {
                if (this.isAppTermCalled)
                {
                    return;
                }
                this.isAppTermCalled = true;
                if (!this.isAppMainStarted)
                {
                    return;
                }
            }
            try
            {
                // Called outside the lock, so a slow AppTerm does not hold up other threads
                // waiting on the flags. Its exceptions are logged and not rethrown.
                this.FWAppStartupIF.AppTerm(new ICVAppEventArgs());
            }
            catch (Exception ex)
            {
                this.AppLogger.Error(ex, "AppTerm : Failed.");
            }
        }

        /// <summary>
        /// フレームワークを終了します(AppTerm、子プロセスの停止、プロセスサービスの停止)。2回目以降の呼び出しは何もしません。
        /// </summary>
        public void ApfwAppTerm()
        {
            // Second and later calls return here.
            lock (this.lockObj)
            {
                if (this.isTerminated)
                {
                    return;
                }
                this.isTerminated = true;
            }
            // AppTerm is attempted first, so the application stops before its children and
            // services are torn down.
            CallAppTerm();
            if (this.manager != null)
            {
                ICVApfwLogManager.OnRollingLogFileNameChanged -= NotifyRollingLogFileName;
                // Children are stopped in procList order. Each child gets up to CHILD_STOP_WAIT_MS
                // (10 seconds) to report SubProcessExited before StopPS, and a failure for one
                // child is logged without ending the loop.
                foreach (KeyValuePair<String, ICVProcessInvoker> child in this.manager.procList)
                {
                    try
                    {
                        // 子プロセスへ停止を要求し、終了を待ってから停止する
                        if (child.Value._svClient != null && child.Value.isProcessServiceStarted())
                        {
                            child.Value._svClient.SendStopProcessService();
                            // WaitOne returns false on timeout, and StopPS runs anyway.
                            this.childExited[child.Key].WaitOne(CHILD_STOP_WAIT_MS);
                        }
                        child.Value.StopPS();
                    }
                    catch (Exception ex)
                    {
                        this.AppLogger.Debug(ex, "ApfwAppTerm : Stop child failed. ID={0}", child.Key);
                    }
                }
                // Only a child notifies its parent, and a failure to do so is logged at Debug
                // level.
                if (this.ParentProcessId != null)
                {
                    try
                    {
                        ((ICVServiceInvokerClient)GetICVProcessService(this.ParentProcessId)).SendStopProcessService();
                    }
                    catch (Exception ex)
                    {
                        this.AppLogger.Debug(ex, "ApfwAppTerm : Stop notice to parent failed.");
                    }
                }
                lock (this.processServices)
                {
                    // Only ICVServiceInvokerClient connections are stopped here; child invokers
                    // were already stopped in the loop above.
                    foreach (IICVProcessService service in this.processServices.Values.OfType<ICVServiceInvokerClient>())
                    {
                        service.StopPS();
                    }
                    this.processServices.Clear();
                }
                // The host is stopped last, after all outgoing notices have been sent.
                this.manager.StopProcessServiceHost();
                this.manager = null;
            }
            // AppLogger is still null if termination runs before ApfwAppStart has set up logging.
            if (this.AppLogger != null)
            {
                this.AppLogger.Info("ApfwAppTerm : End.");
            }
        }

        #endregion

        #region 型の検索

        /// <summary>
        /// 型を読み込み済アセンブリ、実行フォルダのアセンブリ、Framework.Servicesフォルダのアセンブリから探します。
        /// </summary>
        private static Type FindType(String fullName)
        {
            if (String.IsNullOrEmpty(fullName))
            {
                return null;
            }
            // Loaded assemblies are searched first, and files are loaded only if none of them has
            // the type.
            Type type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(fullName)).FirstOrDefault(t => t != null);
            if (type != null)
            {
                return type;
            }
            List<String> files = new List<String>();
            String baseDir = ICVApplication.GetAppExecFilePath();
            // DLLs in Framework.Services are tried before EXEs in the executable folder; DLLs in
            // the main folder are not searched.
            String servicesDir = Path.Combine(baseDir, FrameworkServicesFolder);
            if (Directory.Exists(servicesDir))
            {
                files.AddRange(Directory.GetFiles(servicesDir, "*.dll"));
            }
            files.AddRange(Directory.GetFiles(baseDir, "*.exe"));
            foreach (String file in files)
            {
                try
                {
                    // LoadFrom loads each file even when it does not hold the type. Files that are
                    // not .NET assemblies are skipped, while other load errors propagate.
                    type = Assembly.LoadFrom(file).GetType(fullName);
                    if (type != null)
                    {
                        return type;
                    }
                }
                catch (BadImageFormatException)
                {
                }
            }
            return null;
        }

        /// <summary>
        /// Skeleton(ICVAPIReceiverの派生クラス)を[ICVApplicationAPI]インタフェース名で登録します(生成は最初の呼び出し時)。
        /// アプリケーションのアセンブリが参照するアセンブリも読み込んで探します。
        /// </summary>
        private void RegisterReceivers(Assembly appAssembly)
        {
            // Referenced assemblies are loaded first so that their receivers show up in
            // GetAssemblies below; load failures are only logged.
            foreach (AssemblyName name in appAssembly.GetReferencedAssemblies())
            {
                try
                {
                    Assembly.Load(name);
                }
                catch (Exception ex)
                {
                    this.AppLogger.Debug("RegisterReceivers : {0} is not loaded. {1}", name.Name, ex.Message);
                }
            }
            foreach (Type t in AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => GetLoadableTypes(a)))
            {
                // A parameterless constructor is required because ICVApplicationHandlerParent
                // creates receivers with Activator.CreateInstance.
                if (!IsConcreteSubclass(t, typeof(ICVAPIReceiver)) || GetDefaultConstructor(t) == null)
                {
                    continue;
                }
                // Only interfaces marked [ICVApplicationAPI] become keys, by short Name without
                // namespace. If two receivers implement the same interface name, the first one
                // found keeps it.
                foreach (Type apiIf in t.GetInterfaces().Where(i => i.IsDefined(typeof(ICVApplicationAPIAttribute), false)))
                {
                    // ReceiverTypes is a static map shared with ICVApplicationHandlerParent, which
                    // reads it under the same lock.
                    lock (ICVApplicationHandlerParent.ReceiverTypes)
                    {
                        if (ICVApplicationHandlerParent.ReceiverTypes.ContainsKey(apiIf.Name))
                        {
                            continue;
                        }
                        ICVApplicationHandlerParent.ReceiverTypes[apiIf.Name] = t;
                    }
                    this.AppLogger.Debug("RegisterReceivers : {0} -> {1}", apiIf.Name, t.FullName);
                }
            }
        }

        /// <summary>
        /// baseTypeを継承した具象クラスか否か(型を読み込めないものはfalse)
        /// </summary>
        private static bool IsConcreteSubclass(Type t, Type baseType)
        {
            try
            {
                // IsSubclassOf excludes baseType itself, and any exception while resolving the
                // type counts as false.
                return !t.IsAbstract && t.IsSubclassOf(baseType);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 引数なしのコンストラクタ(型を読み込めないもの(実行環境に無いアセンブリの型をAPIが使う)はnull)
        /// </summary>
        private static ConstructorInfo GetDefaultConstructor(Type t)
        {
            try
            {
                // Only public instance constructors are found.
                return t.GetConstructor(Type.EmptyTypes);
            }
            catch (TypeLoadException)
            {
                return null;
            }
        }

        private static IEnumerable<Type> GetLoadableTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                // When some types fail to load, the loadable ones are still returned; any other
                // failure yields no types.
                return ex.Types.Where(t => t != null);
            }
            catch
            {
                return Type.EmptyTypes;
            }
        }

        #endregion
    }
}
