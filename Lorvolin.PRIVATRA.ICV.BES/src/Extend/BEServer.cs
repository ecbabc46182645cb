/*
 * Runs the back-end server process. Init stores the configuration, after an optional license
 * check, and Start launches a background init thread that brings up either the full service set or
 * only the streaming server, depending on servInfo.modeStreaming. Both init threads first retry a
 * database connection and a back-worker login every 5 seconds while the shared active flag is
 * true, so clearing active is how Stop makes them give up. The start flag becomes true only when
 * startup completes and is what Startting reports. Services come from the CreateServerInstance
 * factories and go back through CreateServerInstance.Dispose, while the HTTP server runs as a
 * child process that a ProcessWatcher restarts whenever it exits.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Microsoft.Win32;
using System.IO;
using System.Diagnostics;
using System.Reflection;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.LOG;
using Lorvolin.PRIVATRA.ICV.BES.Utility;
using Lorvolin.PRIVATRA.ICV.COMMON;
using System.Windows.Forms;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    /// <summary>
    /// BE 서버
    /// </summary>
    class BEServer : BesDisposable, IBEServer
    {
        #region 인스턴스 멤버 변수 & 속성

        /// <summary>
        /// BEC를 위한 백 엔드 서버
        /// </summary>
#pragma warning disable 0649
        protected IServiceForBEC srvForBEC;
#pragma warning restore 0649

        /// <summary>
        /// Scheduler서버
        /// </summary>
#pragma warning disable 0649
        protected IScheduler srvScheduler;
#pragma warning restore 0649

        /// <summary>
        /// HTTP 서버
        /// </summary>
#pragma warning disable 0649
        protected System.Diagnostics.Process srvHttp;

        /// <summary>
        /// BESHttpServer 프로세스 감시기
        /// </summary>
        protected ProcessWatcher srvHttpWatcher;
#pragma warning restore 0649

        /// <summary>
        /// 스트리밍 서버
        /// </summary>
#pragma warning disable 0649
        protected IStreamingServer srvStreaming;
#pragma warning restore 0649

        /// <summary>
        /// AddLibrary 서버
        /// </summary>
        protected AddtoLibrary.IAddtoLibrary srvAddtoLib;

        /// <summary>
        /// 초기화 선언기
        /// </summary>
        protected bool start;

        /// <summary>
        /// BE서버 구성 정보
        /// </summary>
        protected ServerInfo servInfo;
        
        /// <summary>
        /// BE서버 원격관리정보 
        /// </summary>
        protected BERemote beRemote = null;

        /// <summary>
        /// 초기화 스레드
        /// </summary>
        protected System.Threading.Thread initThread = null;

        /// <summary>
        /// 스레드 동작중을 나타내는 플레그
        /// </summary>
        protected bool active = false;

        /// <summary>
        /// 서버프로세스 종료확인
        /// </summary>
        protected bool sessionEnd = false;

        /// <summary>
        /// 시작 중의 체크
        /// </summary>
        public bool Startting
        {
            get
            {
                ThrowDisposeExcept();

                // True only after an init thread reaches its completion point, and reset to false
                // at the end of every StopProc call.
                return start;
            }
        }

        /// <summary>
        /// BE서버 구성 정보
        /// </summary>
        public ServerInfo ServInfo
        {
            get
            {
                // Unlike Startting, this getter does no dispose check and simply returns whatever
                // Init last stored.
                return servInfo;
            }
        }
        #endregion
        #region 외부 공개 메서드
        /// <summary>
        /// 초기화(서버생성 단계에서).
        /// </summary>
        /// <returns></returns>
        public BesErrorID Init(ServerInfo info)
        {
            ThrowDisposeExcept();

            // 시작 중의 변경이기 때문에 Err처리
            if (Startting)
            {
                // Configuration cannot be swapped while running, so servInfo keeps its old value
                // and the caller gets an error code instead.
                BesOutputLog.OutputError("Cant Change information");
                return BesErrorID.ErrorGenericCntChg;
            }

            // 라이센스 확인
            if (info.checkLicense)
            {
                // A false license result is turned into an exception and rethrown, so Init ends
                // with an exception rather than an error code and servInfo is left unchanged;
                // exceptions raised inside CheckLicense propagate the same way.
                try
                {
                    if (!BesLicense.CheckLicense())
                    {
                        // 라이센스가 없는 경유
                        throw new Exception();
                    }
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
            // Stored only after every check passes; Start and Stop later read modeStreaming and
            // the ports from this value.
            servInfo = info;

            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// 서버프로세스 종료확인
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SystemEvents_SessionEnding(object sender, SessionEndingEventArgs e)
        {
            // Only a system shutdown sets the flag; a logoff or any other reason leaves sessionEnd
            // as it was.
            if (e.Reason == SessionEndReasons.SystemShutdown)
            {
                sessionEnd = true;
            }
        }

        /// <summary>
        /// 스타트
        /// </summary>
        /// <returns></returns>
        public BesErrorID Start()
        {
            ThrowDisposeExcept();

            // 개시중이라면 success
            if (Startting)
            {
                // A second Start after startup has completed is harmless and reports that nothing
                // was needed.
                return BesErrorID.ErrorSuccessNoNeed;
            }

            // 초기화 스레드가 동작중이라면 Busy에러.
            if (initThread != null && initThread.IsAlive)
            {
                // Covers the window between Start and completion, for example while the init
                // thread is still retrying an unreachable database.
                return BesErrorID.ErrorGenericBusy;
            }

            // ▼Performance Count
            // 셋업
            active = true;
            // active is already true here, which the init thread's retry loops need in order to
            // run; the averaging and event-log output thread started here are ended in StopProc.
            BesOutsideInfo.StartAveProcess(60000);
            ICVEventLog.StartOutputThread();

            // Streaming인지 여부로 분기
            if (!servInfo.modeStreaming)
            {
                // 통상 가동
                BES.Local.ICVActiveX.Init();

                // 초기화 스레드 개시(BES 가동)
                initThread = new Thread(new ThreadStart(InitThreadForBES));
                initThread.Name = "Init Thread for BES (BEServer)";
            }
            else
            {
                // 스트리밍 서버 가동
                // 초기화 스레드 개시(Streamingserver 가동)
                initThread = new Thread(new ThreadStart(InitThreadForStreaming));
                initThread.Name = "Init Thread for BEStreaming (BEServer)";
            }
            // Marked as a background thread so it does not keep the process alive on exit.
            initThread.IsBackground = true;
            initThread.Start();

            // Success means only that the init thread was launched; the real startup outcome shows
            // up in the logs and in Startting.
            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// 스톱
        /// </summary>
        /// <returns></returns>
        public BesErrorID Stop()
        {
            ThrowDisposeExcept();

            // Stopping is logged only in normal mode, while a finish message is logged for both
            // modes after StopProc.
            if (!servInfo.modeStreaming)
            {
                // 통상 가동

                // 로그에 출력
                BesOutputLog.OutputElseEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Startup.Stopping", Process.GetCurrentProcess().Id), true);
            }

            // 스톱 처리
            StopProc(true);

            if (!servInfo.modeStreaming)
            {

                // 로그에 출력
                BesOutputLog.OutputElseEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Startup.Finish", Process.GetCurrentProcess().Id), true);
            }
            else
            {
                // 스트리밍만 구축되어 있다면 Finish
                BesOutputLog.OutputElseEventLog("<RES>BESExtendServerClass.StrmStartup.Finish", true);
            }
            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// 스톱 처리
        /// </summary>
        protected void StopProc(bool threadStop)
        {
            // 초기화 스레드 마무리
            if (threadStop)
            {
                // active is cleared first so the retry loops and the streaming wait loop see it
                // and exit; the thread then gets 30 * 1000 ms to finish before it is aborted.
                active = false;
                if (initThread != null && initThread.IsAlive)
                {
                    if (!initThread.Join(30 * 1000)) initThread.Abort();
                }
                initThread = null;
            }

            // LogUninit
            ICVLoggingForBE.Uninit();

            // Each resource is released only if present, so StopProc also works after a partial
            // startup. The init threads call it with threadStop false, so a thread never waits on
            // itself.
            if (srvStreaming != null)
            {
                CreateServerInstance.Dispose(srvStreaming);
                srvStreaming = null;
            }

            // 서버기능을 개방
            // 백 엔드 서버 possess
            if (srvForBEC != null)
            {
                // Each server is stopped before CreateServerInstance.Dispose, which also clears
                // the factory's cached instance so the next create call builds a new one.
                srvForBEC.Stop();
                CreateServerInstance.Dispose(srvForBEC);
                srvForBEC = null;
            }

            // Scheduler서버 possess
            if (srvScheduler != null)
            {
                srvScheduler.Stop();
                CreateServerInstance.Dispose(srvScheduler);
                srvScheduler = null;
            }

            // HTTP Process possess
            if (srvHttp != null)
            {
                // stopHttpProcess unhooks the watcher before killing the process, so this kill
                // does not trigger the automatic restart.
                this.stopHttpProcess();
            }

            // AddLibrary Server
            if (srvAddtoLib != null)
            {
                srvAddtoLib.Stop();
                srvAddtoLib = null;
            }

            // 原格管理
            if (beRemote != null)
            {
                // Remote management is stopped and disposed last among the services started at the
                // end of InitThreadForBES.
                beRemote.Stop();
                beRemote.Dispose();
                beRemote = null;
            }

            // AutoAddLibrary
            autoAddLib.Stop();

            //AutoAddLibraryNonAV
            autoAddLibNonAV.Stop();

            // ActiveX를 사용한 객체 자동 해제(Module Proc)
            while (ICVActiveX.Uninit() > 0) { }

            // ▼Performance Count
            // Process주기적 감시종료
            BesOutsideInfo.EndAveProcess();
            // Ends the output thread that Start began; Start sets it up again on the next run.
            ICVEventLog.EndOutputThread();

            // Operation中断
            start = false;
        }
        #endregion
        #region 초기화 스레드
        /// <summary>
        /// BES 초기화 스레드
        /// </summary>
        protected void InitThreadForBES()
        {
            ServiceForBECInfo bInfo;
            ISetManager set = null;
            IDBAccess dbAccess = null;
            BesErrorID ret;
            IUserManager userMgr = null;

            // The steps follow a fixed order: settings, logging, database probe, back-worker
            // login, database update, then the services. Any exception jumps to the catch, which
            // undoes whatever was created.
            try
            {
                // 설정 정보 읽기
                set = CreateBaseInstance.CreateSetManager();
                set.OnlyHost = ServInfo.cnString;    // 설정 파일을 읽지 않기 위한 설정
                // The database timeout is applied only in this full mode; the streaming init
                // thread does not set it.
                set.OnlyTimeout = ServInfo.dbAccessTimeout;

                // DB접속
                ICVLoggingForBE.Server = true;
                // Logging is switched to server mode and initialized before the database loop,
                // whose failures it reports.
                ICVLoggingForBE.Init();

                dbAccess = CreateBaseInstance.CreateDBAccess(false);
                // Retries every 5 s until the open succeeds or Stop clears active. If the database
                // becomes reachable 12 s in, attempts at about 0, 5 and 10 s fail and the one at
                // about 15 s succeeds.
                do
                {
                    ret = dbAccess.Open(set.OnlyHost);
                    if (!BesErrorUtl.IsSuccess(ret))
                    {
                        BesOutputLog.OutputError("Can not connect DataBase");
                        Thread.Sleep(1000 * 5);
                    }
                } while (!BesErrorUtl.IsSuccess(ret) && active);
                // The connection serves only as a reachability probe and is closed right away;
                // later steps open their own.
                if (dbAccess != null)
                {
                    dbAccess.Close();
                    dbAccess.Dispose();
                    dbAccess = null;
                }
                // If Stop cleared active during the retries, the thread returns without setting
                // start, and the finally block releases the settings object.
                if (!active) return;

                // BEC로그인
                do
                {
                    // A fresh user manager is created on every attempt and disposed at the end of
                    // that same pass.
                    userMgr = CreateBaseInstance.CreateUserManager(true);

                    int userType = 0;
                    string tool = "";
                    DBErrorInfo err = new DBErrorInfo();

                    UserLogin user = new UserLogin();
                    user.loginName = BesEnviroment.BackWorkerName;
                    user.passwd = BesEnviroment.BackWorkerPass;
                    user.admin = false;
                    // The login reports the file version of this executing assembly.
                    user.version = System.Diagnostics.FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion;

                    userMgr.Logout(null);        // 로그만 출력을 위한 로그 아웃
                    ret = userMgr.Login(user, false,  out userType,out tool, out err);

                    if (!BesErrorUtl.IsSuccess(ret))
                    {
                        // The failure log carries the worker name, the error ID and the error text
                        // returned through err.
                        BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.FailedInLogin", BesEnviroment.BackWorkerName, err.errID), err.err), false);
                        Thread.Sleep(1000 * 5);
                    }
                    userMgr.Dispose();
                    userMgr = null;
                } while (!BesErrorUtl.IsSuccess(ret) && active);
                // Same early exit as above: a stop request during the login retries ends the
                // thread quietly.
                if (!active) return;

                // DBを更新する
                if (!UpdateDataBase.Update(set.OnlyHost))
                {
                    // A failed database update aborts startup through the catch, which calls
                    // StopProc(false) and logs the message.
                    throw new Exception("Can not update program of DB.");
                }

                /// サーバ作成
                /// BECの作成を行うサーバ

                bInfo.hostName            = string.Empty;
                // The BEC service receives only the port settings from servInfo, and its host name
                // is left empty.
                bInfo.portBEC             = servInfo.portBEC;
                bInfo.portBEUpdate        = servInfo.portBEUpdate;
                bInfo.portBEUpdateAdmin   = servInfo.portBEUpdateAdmin;

                // The factory returns its cached instance if one already exists.
                srvForBEC = CreateServerInstance.CreateServiceForBEC();

                // When active has been cleared, the Init and Start calls are skipped rather than
                // reported as failures.
                if (active && !BesErrorUtl.IsSuccess(srvForBEC.Init(bInfo)))
                {
                    throw new Exception("Can not start srvForBEC");
                }
                if (active && !BesErrorUtl.IsSuccess(srvForBEC.Start(null)))
                {
                    throw new Exception("Can not start srvForBEC");
                }

                /// Scheduler서버
                /// 스케쥴러로부터의 간섭을 접수하는 서버
                srvScheduler = CreateServerInstance.CreateScheduler();

                /// HTTP서버
                /// 
                this.startHttpProcess();


                // 스트리밍 서버 생성
                srvStreaming = CreateServerInstance.CreateStreamingServer();

                // AddLibrary 생성
                srvAddtoLib = AddtoLibrary.CreateInterface();

                //AzureTemp 폴더 설정
                AzureTempFolder.SetAzureTmp();

                // The scheduler is started only after the HTTP process, the streaming server and
                // the AddtoLibrary server have been created.
                if (active && !BesErrorUtl.IsSuccess(srvScheduler.Start()))
                {
                    throw new Exception("Can not start scheduler");
                }

                // A false result from IsSuccess on the AddtoLibrary start is treated as a fatal
                // startup error, like the scheduler above.
                if (active && !BesErrorUtl.IsSuccess(srvAddtoLib.Start()))
                {
                    throw new Exception("Can not start AddtoLibrary server");
                }

                // Remote management is initialized and started last, because both auto-add threads
                // below take its file handler.
                beRemote = new BERemote();
                beRemote.Init();
                beRemote.Start();

                //Axure AddLib
                autoAddLib.Start(BERemote.FileDownUploadHandler);
                // Both auto-add workers share the same BERemote file up/download handler.
                autoAddLibNonAV.Start(BERemote.FileDownUploadHandler);

                // 개시 완료
                start = true;

                // 로그에 개시완료 출력
                BesOutputLog.OutputElseEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Startup.Success", Process.GetCurrentProcess().Id, BesUtil.GetDesktopHeapSize()), true);
            }
            catch (Exception e)
            {
                // STOP
                StopProc(false);

                // 로그에 개시실패 출력
                System.Collections.Generic.List<String> strList = new System.Collections.Generic.List<string>();
                strList.Add("<RES>BESExtendServerClass.Startup.Fail");
                strList.Add(e.Message);

                // By this point StopProc(false) has already released what was created. The failure
                // is logged with the process ID and the exception message.
                BesOutputLog.OutputElseEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Startup.Fail", Process.GetCurrentProcess().Id), e.Message), false);

                BesOutputLog.OutputError(e.Message);
            }
            finally
            {
                // Runs on every exit path. dbAccess and userMgr are normally null by now, so these
                // branches matter only when an exception interrupted a retry loop.
                if (set != null)
                {
                    set.Dispose();
                    set = null;
                }
                if (dbAccess != null)
                {
                    dbAccess.Close();
                    dbAccess.Dispose();
                    dbAccess = null;
                }
                if (userMgr != null)
                {
                    userMgr.Dispose();
                    userMgr = null;
                }
            }
        }


        #region HTTP

        private void startHttpProcess()
        {
            // Does nothing while a process is already tracked.
            if (this.srvHttp != null) return;

            // Kills every running process with the helper's name first, so only the one started
            // below runs under that name.
            this.ghostHttpProcessKill();

            try
            {
                // Passes the HTTP port and this process's ID, for example "8080 1234" for port
                // 8080 and process 1234.
                string arg = string.Format(@"{0} {1}", this.ServInfo.portHttp, Process.GetCurrentProcess().Id);
                BesOutputLog.OutputHTTPEventLog(string.Format("BESHttpServer Starting... {0}", arg), true);

                // The executable is looked up in the same directory as this assembly and started
                // without a window or shell.
                ProcessStartInfo pi = new ProcessStartInfo()
                {
                    FileName = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "BESHttpServer.exe"),
                    Arguments = arg,
                    ErrorDialog = false,
                    CreateNoWindow = true,
                    RedirectStandardError = false,
                    RedirectStandardOutput = false,
                    UseShellExecute = false,
                };

                this.srvHttp = Process.Start(pi);
                // Waits 3 s and then checks the process is still alive, so a helper that dies
                // within 3 s counts as a failed start.
                Thread.Sleep(3000);

                if (this.srvHttp == null || this.srvHttp.HasExited)
                {
                    BesOutputLog.OutputHTTPEventLog(string.Format("BESHttpServer Start --- this.srvHttp = {0} : .HasExited ={1}", this.srvHttp, (this.srvHttp == null ? "-" : this.srvHttp.HasExited.ToString())), false);
                    // Disposes the dead or missing process before throwing, so the next call can
                    // try again.
                    this.stopHttpProcess();
                    throw new Exception("BESHttpServer Process.Start failer. ");
                }

                // 감시 시작
                this.srvHttpWatcher = new ProcessWatcher(this.srvHttp.Id);
                // Exit notifications go to _httpProcessWatcher_Exited, which restarts the helper.
                this.srvHttpWatcher.Exited += new EventHandler(_httpProcessWatcher_Exited);
                this.srvHttpWatcher.Start();
            }
            catch (Exception ex)
            {
                // Every failure here, including the one thrown above, is rewrapped with this
                // message, and InitThreadForBES turns it into a startup failure.
                throw new Exception(string.Format("Can not start HTTP server. ex={0}", ex.Message));
            }
        }

        private void stopHttpProcess()
        {
            // The handler is removed before the watcher is disposed, so tearing down does not
            // cause a restart.
            if (this.srvHttpWatcher != null)
            {
                this.srvHttpWatcher.Exited -= _httpProcessWatcher_Exited;
                this.srvHttpWatcher.Dispose();
                this.srvHttpWatcher = null;
            }

            try
            {
                // Errors from Kill, such as the process having already exited, are ignored; the
                // finally block still disposes and clears the reference.
                if (this.srvHttp != null) this.srvHttp.Kill();
            }
            catch
            {
            }
            finally
            {
                if (this.srvHttp != null) this.srvHttp.Dispose();
                this.srvHttp = null;
            }
        }

        /// <summary>
        /// Stops and disposes the old watcher and process, then launches a fresh helper with a new
        /// watcher. If the restart fails, startHttpProcess throws out of this handler.
        /// </summary>
        private void _httpProcessWatcher_Exited(object sender, EventArgs e)
        {
            this.stopHttpProcess();
            this.startHttpProcess();
        }

        /// <summary>
        /// Returns true even when individual kills fail; false only if listing the processes
        /// throws.
        /// </summary>
        private bool ghostHttpProcessKill()
        {
            try
            {
                Process[] pss = Process.GetProcessesByName("BESHttpServer");

                if (pss != null && pss.Length > 0)
                {
                    foreach (Process ps in pss)
                    {
                        try
                        {
                            ps.Kill();
                        }
                        catch
                        { }
                        finally
                        {
                            ps.Dispose();
                        }
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                BesOutputLog.OutputHTTPEventLog(string.Format("ghostHttpProcessKill() error. ex={0}", ex.Message), false);
                return false;
            }
        }
        #endregion

        /// <summary>
        /// 스트리밍 초기화 스레드
        /// </summary>
        protected void InitThreadForStreaming()
        {
            ISetManager set = null;
            IDBAccess dbAccess = null;
            BesErrorID ret;
            IUserManager userMgr = null;

            // Runs the same settings, database-probe and login steps as InitThreadForBES, but
            // without the database timeout or the database update.
            try
            {
                // 설정 정보 읽기
                set = CreateBaseInstance.CreateSetManager();
                set.OnlyHost = ServInfo.cnString;    // 설정 파일을 읽지 않기 위한 설정
                // DB접속
                ICVLoggingForBE.Server = true;
                ICVLoggingForBE.Init();

                dbAccess = CreateBaseInstance.CreateDBAccess(false);
                // Same 5 s retry as the full mode, ending when the open succeeds or active is
                // cleared.
                do
                {
                    ret = dbAccess.Open(set.OnlyHost);
                    if (!BesErrorUtl.IsSuccess(ret))
                    {
                        BesOutputLog.OutputError("Can not connect DataBase");
                        Thread.Sleep(1000 * 5);
                    }
                } while (!BesErrorUtl.IsSuccess(ret) && active);
                if (dbAccess != null)
                {
                    dbAccess.Close();
                    dbAccess.Dispose();
                    dbAccess = null;
                }
                if (!active) return;

                // BEC로그인
                do
                {
                    userMgr = CreateBaseInstance.CreateUserManager(true);

                    int userType;
                    string tool;
                    DBErrorInfo err;
                    UserLogin user = new UserLogin();
                    user.loginName = BesEnviroment.BackWorkerName;
                    user.passwd = BesEnviroment.BackWorkerPass;
                    user.admin = false;
                    user.version = System.Diagnostics.FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion;
                    userMgr.Logout(null);        // 로그만 출력을 위한 로그 아웃
                    ret = userMgr.Login(user, false, out userType, out tool, out err);

                    if (!BesErrorUtl.IsSuccess(ret))
                    {
                        BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.FailedInLogin", BesEnviroment.BackWorkerName, err.errID), err.err), false);
                        Thread.Sleep(1000 * 5);
                    }
                    userMgr.Dispose();
                    userMgr = null;
                } while (!BesErrorUtl.IsSuccess(ret) && active);
                if (!active) return;

                // 스트리밍 활성
                do
                {
                    // 스트리밍 서버 생성
                    srvStreaming = CreateServerInstance.CreateStreamingServer();
                    // Creation and start are retried with no delay while active. A failed start
                    // disposes the instance so the factory builds a new one on the next pass, and
                    // the loop also repeats if the factory returns null.
                    if (srvStreaming != null)
                    {
                        // 스트리밍 서버 초기화
                        if (!BesErrorUtl.IsSuccess(srvStreaming.Start()))
                        {
                            CreateServerInstance.Dispose(srvStreaming);
                            srvStreaming = null;
                        }
                        else
                        {
                            // 초기화 성공시에는 개시 완료
                            start = true;
                            break;
                        }
                    }
                } while (active);

                // On success the thread stays here as long as the server runs, pumping the Windows
                // message queue every 100 ms until Stop clears active; StopProc(false) then
                // releases the streaming server.
                if (start)
                {
                    // 로그에 출력
                    BesOutputLog.OutputElseEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.StrmStartup.Success",
                        BesUtil.GetDesktopHeapSize()), true);

                    while (active)
                    {
                        // The 100 ms sleep bounds how long a Stop waits for this loop to notice
                        // that active is false.
                        Thread.Sleep(100);
                        // 컨트롤에서 가로채기되는 이벤트을 처리하기 위해 호출
                        Application.DoEvents();
                    }
                }

                // Stop처리에 의해 정지 처리
                StopProc(false);
            }
            catch (Exception e)
            {
                // STOP
                StopProc(false);

                // 로그에 개시실패 출력
                BesOutputLog.OutputElseEventLog(BesOutputLog.StringList("<RES>BESExtendServerClass.StrmStartup.Fail", e.Message), false);
                // The failure is logged both to the event log, with the exception message, and to
                // the error log.
                BesOutputLog.OutputError(e.Message);

            }
            finally
            {

                // Releases the locals on every exit path, including the early returns after a stop
                // request.
                if (set != null)
                {
                    set.Dispose();
                    set = null;
                }
                if (dbAccess != null)
                {
                    dbAccess.Close();
                    dbAccess.Dispose();
                    dbAccess = null;
                }
                if (userMgr != null)
                {
                    userMgr.Dispose();
                    userMgr = null;
                }
            }
        }
        #endregion
#region override

        /// <summary>
        /// 파기 처리
        /// </summary>
        /// <param name="disposing"></param>
        protected override bool Dispose(bool disposing)
        {
            // Disposal reuses Stop, so it logs and tears everything down in the same way, and it
            // always reports success.
            if (disposing)
            {
                Stop();
            }
            return true;
        }
#endregion

        /// <summary>
        /// 컨텐츠 정보 조회 & 자동 추가 Library Thread
        /// </summary>
        protected AutoAddtoLibrary autoAddLib = new AutoAddtoLibrary();

        /// <summary>
        /// Both auto-add workers are created with the server and started only at the end of
        /// InitThreadForBES, but every StopProc call stops them.
        /// </summary>
        protected AutoAddtoLibraryNonAV autoAddLibNonAV = new AutoAddtoLibraryNonAV();

    }
}
