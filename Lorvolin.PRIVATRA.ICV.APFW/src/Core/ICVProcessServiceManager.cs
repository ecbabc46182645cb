/*
 * Manages this application's process-service endpoints: it builds the service addresses, hosts the
 * inbound services, creates invokers for child processes and clients for other services, and
 * routes incoming calls to them. createInstance derives the URL from the protocol, port and unique
 * ID, and stores the new manager in a static field that GetSvcInvHost reads. A Parent manager also
 * gets a second NTF endpoint. One of the StartProcessServiceHost methods then opens the hosts, and
 * their events look up the caller's ID first in procList and then in svcList. When a child's
 * service reports in, a Parent creates a client for it, registers the client in svcList and
 * attaches it to the matching invoker.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Lorvolin.PRIVATRA.ICV.APFW.Log;

namespace Lorvolin.PRIVATRA.ICV.APFW.Core
{
    /// <summary>
    /// プロセスサービス管理クラス
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-constants")]
    public class ICVProcessServiceManager
    {
        /// <summary>
        /// Overwritten by each createInstance call; GetSvcInvHost dereferences it, so
        /// createInstance must run first.
        /// </summary>
        static ICVProcessServiceManager _mng = null;

        // プロセス/サービスリスト
        internal Dictionary<String, ICVProcessInvoker> procList = new Dictionary<String, ICVProcessInvoker>();

        /// <summary>
        /// Service clients keyed by remote unique ID. CreateService adds to it and rejects a
        /// duplicate key, while the Parent start-service handler replaces any existing entry.
        /// Entries are removed when the remote service asks to stop or when its child exits.
        /// </summary>
        private Dictionary<String, ICVServiceInvokerClient> svcList = new Dictionary<String, ICVServiceInvokerClient>();

        // 起動制御スレッド用マニュアルリセットイベント
        public ManualResetEvent mre;

        /// <summary>
        /// Main inbound host at MyServiceAddress; either start method creates it on first use, and
        /// StopProcessServiceHost tears it down.
        /// </summary>
        private ICVServiceInvokerHost _svHost = null;

        /// <summary>
        /// Exists only on a Parent, at the NTF address; it forwards service calls and nothing else.
        /// </summary>
        private ICVServiceInvokerHost _svHostNTF = null;
        
        /// <summary>
        /// サービス呼び出しハンドラを取得
        /// </summary>
        internal static ICVServiceInvokerHost GetSvcInvHost()
        {
            return _mng._svHost;
        }

        // プロパティ
        //
        /// <summary>
        /// プロセスサービスの管理タイプを取得
        /// </summary>
        public ICVProcessServiceManagerType ManagerType { get; private set; }
        /// <summary>
        /// ユニークIDを取得
        /// </summary>
        public String MyUniqueID { get; private set; }

        /// <summary>
        /// サービスアドレスを取得
        /// </summary>
        public String MyServiceAddress { get; private set; }

        /// <summary>
        /// 証明書パスを取得
        /// </summary>
        public string CertficatePath { get; private set; }

        /// <summary>
        /// ユニークID(NTF用)を取得
        /// </summary>
        public String MyUniqueID_NTF { get; private set; }

        /// <summary>
        /// サービスアドレス(NTF用)を取得
        /// </summary>
        public String MyServiceAddress_NTF { get; private set; }
        /// <summary>
        /// プロセスサービスのログＩＦを取得・設定する。
        /// </summary>
        internal IICVApfwLoggerInternal ApfwLogger { get; set; }
 

        #region 生成

        /// <summary>
        /// プロセスサービスインスタンスの生成
        /// </summary>
        /// <param name="managerType">管理対象プロセス種別</param>
        private ICVProcessServiceManager(ICVProcessServiceManagerType managerType, String uniqueId, String wcfAddress, string uniqueIdNTF, String wcfAddressNTF, string certificatePath)
        {
            // Only a non-Command manager keeps a certificate path. A Command manager arrives from
            // createInstance with null addresses and IDs.
            if (managerType != ICVProcessServiceManagerType.Command)
            {
                MyServiceAddress = wcfAddress;
                MyUniqueID_NTF = uniqueIdNTF;
                MyServiceAddress_NTF = wcfAddressNTF;
                CertficatePath = certificatePath;
            }

            this.ManagerType = managerType;
            this.MyUniqueID = uniqueId;
            this.MyServiceAddress = wcfAddress;
            this.MyUniqueID_NTF = uniqueIdNTF;
            this.MyServiceAddress_NTF = wcfAddressNTF;

            // Starts unsignalled. StartProcessServiceHostByThread resets it before creating the
            // hosts and sets it afterwards, so another thread can wait on it for startup to
            // finish.
            this.mre = new System.Threading.ManualResetEvent(false);
            // Requires ICVApplication.AppCtx to exist when the manager is built.
            this.ApfwLogger = ICVApplication.AppCtx.AppLogger;
        }

        /// <summary>
        /// プロセスサービスインスタンスの生成
        /// </summary>
        /// <param name="managerType">管理対象プロセス種別</param>
        /// <param name="uniqueId">プロセスを特定するID</param>
        /// <param name="protocolType">プロトコルタイプ</param>
        /// <param name="port">追加アドレス(ここに追加される)</param>
        public static ICVProcessServiceManager createInstance(ICVProcessServiceManagerType managerType, ICVAppKind appKind, String uniqueId, String protocolType, String port, String ntfport, string certificatePath)
        {
            // An empty uniqueId throws ArgumentNullException. A Command manager needs no protocol
            // and gets no addresses.
            if (String.IsNullOrEmpty(uniqueId))
            {
                throw new ArgumentNullException();
            }

            if (managerType == ICVProcessServiceManagerType.Command)
            {
                _mng = new ICVProcessServiceManager(managerType, uniqueId, null, null, null, null);
                return _mng;
            }

            if (String.IsNullOrEmpty(protocolType))
            {
                throw new ArgumentNullException();
            }

            String url             = makeURLString(managerType, protocolType, port);

            String uniqueNTFSuffix = "";
            // Apps other than SVC get a fresh GUID suffix, so each run gets its own endpoint path;
            // an SVC keeps the bare ID as its path.
            if (appKind != ICVAppKind.SVC)
            {
                uniqueNTFSuffix = "_" + Guid.NewGuid().ToString();
            }

            String uniqueIdNTF    = null;
            String urlNTF         = null;

            if (managerType == ICVProcessServiceManagerType.Parent)
            {
                uniqueIdNTF = uniqueId.Trim() + "NTF";
                urlNTF      = replaceURLStringURLBase(url, uniqueIdNTF + uniqueNTFSuffix);
                if (!String.IsNullOrEmpty(port))
                {
                    // Replaces the text ':' + port so the NTF endpoint uses ntfport; a pipe URL
                    // has no port text and is left unchanged.
                    urlNTF  = urlNTF.Replace(":" + port , ":" + ntfport);
                }
            }

            url = replaceURLStringURLBase(url, uniqueId.Trim() + uniqueNTFSuffix);

            _mng = new ICVProcessServiceManager(managerType, uniqueId, url, uniqueIdNTF, urlNTF, certificatePath);
            return _mng;
        }

        /// <summary>
        /// Case-sensitive suffix test matching the NTF suffix appended in createInstance; null or
        /// empty returns false.
        /// </summary>
        public static bool isUniqueIdNTF(string id)
        {
            if (String.IsNullOrEmpty(id))
            {
                return false;
            }
            return id.EndsWith("NTF");
        }

        /// <summary>
        /// The trimmed protocolType must equal an ICVWCFProtocolType name exactly, or a generic
        /// Exception is thrown. For TCP, HTTP and HTTPS, a blank port throws ArgumentNullException
        /// unless the manager is Command, which gets port 80 when port is null or empty.
        /// </summary>
        internal static string makeURLString(ICVProcessServiceManagerType managerType, string protocolType, string port)
        {
            String url = null;

            // Named pipes carry no port, so the port argument is ignored here.
            if (protocolType.Trim().Equals(ICVWCFProtocolType.PIPE.ToString()))
            {
                url = "net.pipe://localhost/@urlbase@";
            }
            else if (protocolType.Trim().Equals(ICVWCFProtocolType.TCP.ToString()))
            {
                url = "net.tcp://localhost:@port@/@urlbase@";

                if (!String.IsNullOrEmpty(port) && !String.IsNullOrEmpty(port.Trim()))
                {
                    url = url.Replace("@port@", port.Trim());
                }
                else
                {
                    if (managerType == ICVProcessServiceManagerType.Command)
                    {
                        if (String.IsNullOrEmpty(port))
                        {
                            url = url.Replace("@port@", "80");
                        }
                        else
                        {
                            url = url.Replace("@port@", port.Trim());
                        }
                    }
                    else
                    {
                        throw new ArgumentNullException();
                    }
                }
            }
            else if (protocolType.Trim().Equals(ICVWCFProtocolType.HTTP.ToString()))
            {
                url = "http://localhost:@port@/@urlbase@";

                if (!String.IsNullOrEmpty(port) && !String.IsNullOrEmpty(port.Trim()))
                {
                    url = url.Replace("@port@", port.Trim());
                }
                else
                {
                    if (managerType == ICVProcessServiceManagerType.Command)
                    {
                        if (String.IsNullOrEmpty(port))
                        {
                            url = url.Replace("@port@", "80");
                        }
                        else
                        {
                            url = url.Replace("@port@", port.Trim());
                        }
                    }
                    else
                    {
                        throw new ArgumentNullException();
                    }
                }
            }
            else if (protocolType.Trim().Equals(ICVWCFProtocolType.HTTPS.ToString()))
            {
                url = "https://localhost:@port@/@urlbase@";

                if (!String.IsNullOrEmpty(port) && !String.IsNullOrEmpty(port.Trim()))
                {
                    url = url.Replace("@port@", port.Trim());
                }
                else
                {
                    if (managerType == ICVProcessServiceManagerType.Command)
                    {
                        if (String.IsNullOrEmpty(port))
                        {
                            url = url.Replace("@port@", "80");
                        }
                        else
                        {
                            url = url.Replace("@port@", port.Trim());
                        }
                    }
                    else
                    {
                        throw new ArgumentNullException();
                    }
                }
            }
            else
            {
                throw new Exception("Invalid protocol specified.");
            }

            return url;
        }

        internal static string replaceURLStringURLBase(string url, string repStr)
        {
            // Replaces every @urlbase@ occurrence; the URL still holds @port@ if the template had
            // one and no port was filled in.
            return url.Replace("@urlbase@", repStr);
        }

        #endregion

        #region プロセス管理

        #region サービスホストの起動、停止

        /// <summary>
        /// プロセスのサービスを起動（スレッドから呼び出し用）
        /// </summary>
        public void StartProcessServiceHostByThread(object prmMultiple)
        {
            // The object parameter matches the ParameterizedThreadStart signature; it must be a
            // boxed Boolean or the cast throws.
            Boolean boMultiple = (Boolean)prmMultiple;

            // If StartService throws, Set below is never reached and waiters on mre stay blocked.
            mre.Reset();

            // Hosts are created once. Calling this again while they exist only resets and sets
            // mre.
            if (_svHost == null)
            {
                _svHost = new ICVServiceInvokerHost(this.MyServiceAddress,this.CertficatePath);
                _svHost.OnICVStopProcessService += _svHost_OnICVStopProcessService;
                _svHost.OnICVStartService += _svHost_OnICVStartService;
                _svHost.OnICVServiceCall += _svHost_OnICVServiceCall;
                _svHost.OnICVNotifyRollingLogFileName += _svHost_OnICVNotifyRollingLogFileName;
                // The main host subscribes to four events; the NTF host below forwards only
                // service calls to the same router.
                _svHost.StartService(false, boMultiple);
            }

            if ((this.ManagerType == ICVProcessServiceManagerType.Parent) && 
                (_svHostNTF == null))
            {
                _svHostNTF = new ICVServiceInvokerHost(this.MyServiceAddress_NTF,this.CertficatePath);
                _svHostNTF.OnICVServiceCall += _svHost_OnICVServiceCall;
                _svHostNTF.StartService(true, boMultiple);
            }

            mre.Set();
        }

        /// <summary>
        /// プロセスのサービスを起動（直接呼び出し用）
        /// </summary>
        /// <param name="boMultiple">複数のプロセスから通信するか否か。</param>
        public void StartProcessServiceHostBySync(Boolean boMultiple)
        {
            // Same host setup as the thread version, but without touching mre, for callers that
            // start hosts on their own thread.
            if (_svHost == null)
            {
                _svHost = new ICVServiceInvokerHost(this.MyServiceAddress, this.CertficatePath);
                _svHost.OnICVStopProcessService += _svHost_OnICVStopProcessService;
                _svHost.OnICVStartService += _svHost_OnICVStartService;
                _svHost.OnICVServiceCall += _svHost_OnICVServiceCall;
                _svHost.OnICVNotifyRollingLogFileName += _svHost_OnICVNotifyRollingLogFileName;
                _svHost.StartService(false, boMultiple);
            }

            if ((this.ManagerType == ICVProcessServiceManagerType.Parent) &&
                (_svHostNTF == null))
            {
                _svHostNTF = new ICVServiceInvokerHost(this.MyServiceAddress_NTF, this.CertficatePath);
                _svHostNTF.OnICVServiceCall += _svHost_OnICVServiceCall;
                _svHostNTF.StartService(true, boMultiple);
            }
        }

        /// <summary>
        /// プロセスのサービスを停止
        /// </summary>
        public void StopProcessServiceHost()
        {
            // Handlers are detached before StopService. The fields are then nulled so a later
            // start method builds fresh hosts.
            if (_svHost != null)
            {
                _svHost.OnICVServiceCall -= _svHost_OnICVServiceCall;
                _svHost.OnICVStartService -= _svHost_OnICVStartService;
                _svHost.OnICVStopProcessService -= _svHost_OnICVStopProcessService;
                _svHost.OnICVNotifyRollingLogFileName -= _svHost_OnICVNotifyRollingLogFileName;
                _svHost.StopService();
                _svHost = null;
            }

            if (this.ManagerType == ICVProcessServiceManagerType.Parent)
            {
                if (_svHostNTF != null)
                {
                    _svHostNTF.OnICVServiceCall -= _svHost_OnICVServiceCall;
                    _svHostNTF.StopService();
                    _svHostNTF = null;
                }
            }
        }

        #endregion

        /// <summary>
        /// 子プロセスを生成
        /// </summary>
        /// <param name="exeName">起動対象プロセスのＥＸＥファイル名</param>
        /// <param name="priority">プロセス優先度(小さい値ほど優先度が高い)</param>
        /// <returns>プロセスサービスアクセスＩＦ</returns>
        public IICVProcessService CreateProcess(String exeName, int priority, int portRangeIndex)
        {
            // The invoker carries this manager's ID and both addresses, which end up on the
            // child's command line. The start-service and exit handlers find it only through
            // procList under its unique ID, so it must be registered there to receive callbacks.
            if (String.IsNullOrEmpty(exeName))
            {
                throw new ArgumentNullException();
            }

            ICVProcessInvoker proc = new ICVProcessInvoker(exeName, priority, this.MyUniqueID, this.MyServiceAddress, this.MyServiceAddress_NTF, portRangeIndex);
            proc.OnSubProcessExitedHandler += proc_OnSubProcessExitedHandler;
            return proc;
        }

        #endregion

        #region サービス管理

        /// <summary>
        /// プロセスサービスインスタンスの生成（GUIなどで使用）
        /// </summary>
        /// <param name="uniqueID">プロセスを特定するためのユニークID</param>
        /// <param name="serviceAddress">サービスアドレス</param>
        /// <returns>プロセスサービスアクセスＩＦ</returns>
        public IICVProcessService CreateService(String uniqueID, String serviceAddress)
        {
            // Both arguments must be non-empty, and uniqueID must not already be in svcList. The
            // client is registered under uniqueID so that calls from that ID are routed to it.
            if (String.IsNullOrEmpty(uniqueID))
            {
                throw new ArgumentNullException();
            }
            if (String.IsNullOrEmpty(serviceAddress))
            {
                throw new ArgumentNullException();
            }
            if (svcList.ContainsKey(uniqueID))
            {
                throw new ArgumentException("Already exist fromServiceAddress.");
            }

            ICVServiceInvokerClient svc = new ICVServiceInvokerClient(uniqueID, serviceAddress,this.MyUniqueID, this.MyServiceAddress);
            svcList.Add(uniqueID, svc);
            return svc;
        }
        #endregion

        #region サービスイベント

        /// <summary>
        /// サービス呼び出し時のイベント
        /// </summary>
        /// <param name="args">サービス呼び出し時のイベント引数</param>
        void _svHost_OnICVServiceCall(ICVProcessServiceEventArgs args)
        {
            // procList is checked before svcList, so an ID present in both goes to the invoker. An
            // unknown caller is handed to a new ICVApplicationHandlerParent when this manager's
            // address is HTTP(S); otherwise it is only logged.
            if (procList.ContainsKey(args.CallerUniqueID))
            {
                procList[args.CallerUniqueID].CallOnServiceCall(args);
            }
            else if (svcList.ContainsKey(args.CallerUniqueID))
            {
                svcList[args.CallerUniqueID].CallOnServiceCall(args);
            }
            else
            {
                if (this.MyServiceAddress.StartsWith("http") ||
                    this.MyServiceAddress.StartsWith("https"))
                {
                    ICVApplicationHandlerParent procsv = new ICVApplicationHandlerParent();
                    procsv._OnServiceCall(args);
                }
                else
                {
                    ApfwLogger.Warn("_svHost_OnICVServiceCall : Unknown Service. ID={0}, NAME={1}", args.CallerUniqueID, args.CallerServiceAddress);
                }
            }
            return;
        }

        /// <summary>
        /// プロセスサービス起動時のイベント
        /// </summary>
        /// <param name="uniqueID">プロセスを特定するためのユニークID</param>
        /// <param name="serviceAddress">サービスアドレス</param>
        void _svHost_OnICVStartService(String uniqueID, String serviceAddress)
        {
            // Only a Parent acts. For a known child, a new client replaces any svcList entry under
            // that ID, forwards its calls to the invoker, and becomes the invoker's _svClient
            // before StartService is called on it.
            if (this.ManagerType == ICVProcessServiceManagerType.Parent)
            {
                // 親プロセスのみ実施
                if (procList.ContainsKey(uniqueID))
                {
                    // 子プロセス起動情報からの起動時
                    ICVProcessInvoker proc = procList[uniqueID];

                    ICVServiceInvokerClient svc = new ICVServiceInvokerClient(uniqueID, serviceAddress, this.MyUniqueID,  this.MyServiceAddress);
                    svc.OnServiceCall += proc.CallOnServiceCall;
                    if (svcList.ContainsKey(uniqueID))
                    {
                        svcList.Remove(uniqueID);
                    }
                    svcList.Add(uniqueID, svc);
                    proc._svClient = svc;
                    proc._svClient.StartService(true, false, false);
                }
                else if (ICVApplication.AppCtx.AppKind == ICVAppKind.SVC)
                {
                    //GUI部は起動順序が不定のため、先にリクエストが来る事があるので、対処を入れるようにする
                    //子プロセスより親プロセスが遅く起動したとき対処
                    if (svcList.ContainsKey(uniqueID))
                    {
                        // In an SVC app, an existing client registered for this ID is stopped if
                        // it is connected and then pointed at the newly reported address. IDs
                        // found in neither list are ignored.
                        ICVServiceInvokerClient clientForGui = svcList[uniqueID];
                        if (clientForGui.isProcessServiceStarted())
                        {
                            clientForGui.StopPS();
                        }
                        clientForGui.ServiceAddress = serviceAddress;
                    }
                    //GUI部等で起動したサービスは監視しない。動的に変わるため
                }
            }
        }

        /// <summary>
        /// サービス停止要求を受信した時のイベント
        /// </summary>
        /// <param name="fromUniqueID">コールバック要求元の一意のID</param>
        /// <param name="fromServiceAddress">コールバック要求先のサービスアドレス</param>
        void _svHost_OnICVStopProcessService(String fromUniqueID, String fromServiceAddress)
        {
            try
            {
                // Tells the client registered under the sender's ID that a stop was requested,
                // then removes it from svcList. An unregistered ID throws KeyNotFoundException,
                // which the catch swallows.
                ICVProcessServiceEventArgs args = new ICVProcessServiceEventArgs();

                args.CallerUniqueID = fromUniqueID;
                args.CallerServiceAddress = fromServiceAddress;
                args.RequestType = ICVDataType.StopProcessService;
                args.RequestData = null;

                svcList[fromUniqueID].CallOnServiceCall(args);

                svcList.Remove(fromUniqueID);
            }
            catch
            {
                // Ignore
            }
        }

        /// <summary>
        /// 子プロセスが終了した時のイベント
        /// </summary>
        /// <param name="uniqueID">プロセスを特定するためのユニークID</param>
        /// <param name="exitCode">プロセスの終了コード</param>
        void proc_OnSubProcessExitedHandler(String uniqueID, int exitCode)
        {
            try
            {
                // Delivers a SubProcessExited call, with the exit code as RequestData, to the
                // invoker's subscribers, then removes the child's client from svcList while the
                // invoker stays in procList. A missing procList entry ends the method silently
                // through the catch.
                ICVProcessServiceEventArgs args = new ICVProcessServiceEventArgs();

                args.CallerUniqueID = uniqueID;
                args.CallerServiceAddress = procList[uniqueID].GetProcessServiceAddress();
                args.RequestType = ICVDataType.SubProcessExited;
                args.RequestData = exitCode;

                procList[uniqueID].CallOnServiceCall(args);

                svcList.Remove(uniqueID);
            }
            catch
            {
                // Ignore
            }
        }

        void _svHost_OnICVNotifyRollingLogFileName(string pSyncLogFileName)
        {
            // A Parent ignores the notice and a Command manager falls through both branches. A
            // Child stores the announced file name in ICVApfwLogManager and has its logger
            // re-apply its settings, which requires that logger to be an ICVApfwLogger.
            if (this.ManagerType == ICVProcessServiceManagerType.Parent)
            {
                // 親プロセスの場合は無視する
            }
            else if (this.ManagerType == ICVProcessServiceManagerType.Child)
            {
                ICVApfwLogManager.PSyncLogFileName = pSyncLogFileName;
                ((ICVApfwLogger)this.ApfwLogger).PSyncActivateOptions();
            }
        }

        #endregion
    }
}
